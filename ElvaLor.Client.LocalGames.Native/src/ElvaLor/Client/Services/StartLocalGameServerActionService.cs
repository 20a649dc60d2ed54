/*
 * Action that starts a local web server for a game. Start checks that the game exists (1104) and
 * that its bundle is saved (1105), stops any server already recorded for the game, picks a free
 * loopback port, and serves the game's HTTP modules and files on it. The scheme, host and port are
 * recorded in the local web server store together with the cancellation source whose token the
 * server was given. Failures raised while building or starting the server arrive as
 * LocalWebServerException and are reported as 1107 with its message.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model;
using ElvaLor.Client.Serving;
using ElvaLor.Client.Serving.Model;
using Microsoft.Extensions.FileProviders;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Serves a game's saved bundle on a free local port, through the game's HTTP modules (by
    /// alias) and then its files, and records the server's address for the game.
    /// </summary>
    public class StartLocalGameServerActionService : AbstractActionService
    {
        readonly ILocalGamesProvider gameStore;
        readonly IResourceBundleProvider bundleProvider;
        readonly ILocalGameInstallLocationProvider installLocationProvider;
        readonly ILocalGameFileProviderFactory fileProviderFactory;
        readonly IWebServer webServer;
        readonly LocalWebServerStore localWebServerStore;
        readonly IServiceProvider serviceProvider;

        public string GameCName
        {
            get
            {
                return Properties.GetString(ActivatorConfigurator.GameCNameAttributeName);
            }
        }

        public StartLocalGameServerActionService(ILocalGamesProvider gamesProvider, IResourceBundleProvider bundleProvider, ILocalGameInstallLocationProvider installLocationProvider, ILocalGameFileProviderFactory fileProviderFactory, IWebServer webServer, LocalWebServerStore localWebServerStore, IServiceProvider serviceProvider)
        {
            gameStore = gamesProvider;
            this.bundleProvider = bundleProvider;
            this.installLocationProvider = installLocationProvider;
            this.fileProviderFactory = fileProviderFactory;
            this.webServer = webServer;
            this.localWebServerStore = localWebServerStore;
            this.serviceProvider = serviceProvider;
        }

        protected override void Start()
        {
            var gameModel = gameStore.GetGame(GameCName);
            if (gameModel == null)
            {
                SendSystemError(1104, "GetGame");
                return;
            }

            var bundleModel = bundleProvider.GetBundle(gameModel.BundleName);
            if (bundleModel == null || !bundleModel.IsSaved)
            {
                SendSystemError(1105, "GetBundle");
                return;
            }

            // A server still running for the game is replaced.
            localWebServerStore.Stop(GameCName);
            try
            {
                // The source is handed to the store with the server's address rather than disposed
                // here; its token is the one passed to Serve.
                var serverLifetime = new CancellationTokenSource();
                var port = GetFreePort();
                // GetHttpModules and GetFileProvider run here, inside the try, so an alias that
                // does not resolve becomes a 1107 error before anything is served.
                webServer.Serve(new WebServerSettings
                {
                    HttpModules = GetHttpModules(gameModel),
                    FileProvider = GetFileProvider(gameModel, bundleModel),
                    Port = port
                }, serverLifetime.Token);

                // The recorded scheme and host are the fixed values from the Models configuration,
                // and the port is the one probed above.
                localWebServerStore.Add(GameCName, new LocalWebServerInfoModel
                {
                    Scheme = Models.ActivatorConfigurator.LocalGameServerScheme,
                    Host = Models.ActivatorConfigurator.LocalGameServerHost,
                    Port = port
                }, serverLifetime);
            }
            catch (LocalWebServerException e)
            {
                SendSystemError(1107, e.Message);
                return;
            }

            Success();
        }

        /// <summary>
        /// Zipped bundles are served from their install files, the others from their on-demand
        /// resources; both under the game's mount path.
        /// </summary>
        IFileProvider GetFileProvider(ILocalGameModel gameModel, IResourceBundle bundleModel)
        {
            // Install files are looked up for the bundle together with its dependencies; a null or
            // empty result selects the on-demand resources provider, and any files select the zip
            // provider.
            var installFiles = installLocationProvider.GetGameAllInstallFiles(bundleModel.BundleName, bundleModel.BundleDependencies);
            return installFiles != null && installFiles.Count > 0
                ? fileProviderFactory.GetZipResourcesFileProvider(gameModel.MountPath, installFiles)
                : fileProviderFactory.GetOnDemandResourcesFileProvider(gameModel.MountPath);
        }

        List<IHttpModule> GetHttpModules(ILocalGameModel gameModel)
        {
            var modules = new List<IHttpModule>();
            // Modules are resolved by alias and added in listed order; a game with no module list
            // gets none, and the first alias that does not resolve to an IHttpModule stops the
            // start.
            foreach (var moduleName in gameModel.HttpModules ?? new List<string>())
            {
                var module = serviceProvider.GetServiceByAlias(moduleName) as IHttpModule;
                if (module == null)
                {
                    throw new LocalWebServerException("No HTTP module " + moduleName);
                }

                modules.Add(module);
            }

            return modules;
        }

        static int GetFreePort()
        {
            try
            {
                // Binding port 0 on the loopback address lets the OS pick an unused port, which is
                // read back and then released by stopping the listener; socket errors become
                // LocalWebServerException so that Start reports them as 1107.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                var port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                return port;
            }
            catch (SocketException e)
            {
                throw new LocalWebServerException("No free port", e);
            }
        }

        /// <summary>
        /// Sets the output code and message and ends the action with Error; Start uses it for 1104,
        /// 1105 and 1107.
        /// </summary>
        void SendSystemError(int errorCode, string message)
        {
            Properties[ActivatorConfigurator.PropertyNameOutputErrorCode] = errorCode;
            Properties[ActivatorConfigurator.PropertyNameOutputErrorMessage] = message;

            Error();
        }
    }
}
