/*
 * Runs a Ceen HTTP server from ElvaLor serving settings. Serve builds a ServerConfig and starts
 * listening on all interfaces at the configured port, using TLS when a certificate is set. Each
 * request is logged through CeenLoggerAdapter and offered to the settings' HTTP modules in their
 * order. A request no module handles is served as a file from the settings' file provider, with
 * its MIME type looked up by file extension.
 */
namespace CeenBridge
{
    using System;
    using System.IO;
    using System.Net;
    using System.Threading;
    using global::Ceen;
    using global::Ceen.Httpd;
    using global::Ceen.Httpd.Handler;
    using global::Resources;
    using Microsoft.Extensions.FileProviders;
    using ILogger = Ace.Logging.ILogger;
    using IMimeTypeMap = ElvaLor.Client.Serving.IMimeTypeMap;
    using IWebServer = ElvaLor.Client.Serving.IWebServer;
    using WebServerSettings = ElvaLor.Client.Serving.WebServerSettings;

    internal class CeenWebServer : IWebServer
    {
        private readonly ILogger _logger;
        private readonly IMimeTypeMap _mimeTypeMap;

        public CeenWebServer(ILogger logger, IMimeTypeMap mimeTypeMap)
        {
            _logger = logger;
            _mimeTypeMap = mimeTypeMap;
        }

        private ServerConfig CreateServerConfig(WebServerSettings settings)
        {
            var config = new ServerConfig();
            // Prepend the logger so it handles all request
            config.AddLogger(new CeenLoggerAdapter(StringTable.LoggerName(), _logger));

            // Modules are added as routes in list order, ahead of the file handler, so every
            // module sees a request before any file lookup.
            foreach (var module in settings.HttpModules)
            {
                config.AddRoute(new HttpModuleAdapter(module));
            }
            // Added last as the fallback route, with a zero CacheSeconds so no cache lifetime is
            // granted, and an empty SourceFolder.
            config.AddRoute(new FileHandler(new FileProviderVirtualFileSystem(settings.FileProvider), GetMimeType)
            {
                CacheSeconds = TimeSpan.Zero,
                SourceFolder = string.Empty
            });

            return config;
        }

        public void Serve(WebServerSettings settings, CancellationToken cancellationToken = default)
        {
            var config = this.CreateServerConfig(settings);
            config.SSLCertificate = settings.SslCertificate;
            // Limits each connection to a single request.
            config.KeepAliveMaxRequests = 1;
            // The task from ListenAsync is not awaited, so Serve returns once listening has been
            // started, and the cancellation token is what stops the server.
            HttpServer.ListenAsync(new IPEndPoint(IPAddress.Any, settings.Port), settings.SslCertificate != null, config, cancellationToken);
        }

        private string GetMimeType(global::Ceen.IHttpRequest request, string filename)
        {
            // The extension includes its leading dot, so "index.html" yields ".html" for the MIME
            // map.
            var extension = Path.GetExtension(filename);
            return _mimeTypeMap.GetMimeType(extension);
        }
    }
}
