/*
 * Holds the scheme, host and port that make up the local server's address.
 */
namespace ElvaLor.Client.Serving.Model
{
    public class LocalWebServerInfoModel
    {
        public string Scheme { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }
    }
}
