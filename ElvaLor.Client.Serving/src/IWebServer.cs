using System.Threading;

namespace ElvaLor.Client.Serving
{
    public interface IWebServer
    {
        /// <summary>
        /// Starts serving with the given settings; the server stops when the token is cancelled.
        /// </summary>
        void Serve(WebServerSettings settings, CancellationToken cancellationToken = default);
    }
}
