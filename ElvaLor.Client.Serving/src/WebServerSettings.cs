using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.FileProviders;

namespace ElvaLor.Client.Serving
{
    public class WebServerSettings
    {
        /// <summary>
        /// Modules asked in list order before the files are served.
        /// </summary>
        public IList<IHttpModule> HttpModules { get; set; } = new List<IHttpModule>();

        public IFileProvider FileProvider { get; set; }

        /// <summary>
        /// Null serves plain HTTP.
        /// </summary>
        public X509Certificate SslCertificate { get; set; }

        public int Port { get; set; }
    }
}
