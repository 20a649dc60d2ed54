// Stand-in for the native app's on-demand bundle download from the app store: copies the
// bundle's folder (and its dependencies' folders) from a local store folder into their install
// folders, relaying progress, then the finished or failed interaction.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ace.Core.Interactions;
using ElvaLor.Client.Services;

namespace Platform
{
    public class LocalStoreDownloadBroker : IDownloadOnDemandResourceBundleActionServiceBroker
    {
        private readonly string storeFolder;
        private readonly ILocalGameInstallLocationProvider locations;
        private InteractionRelay relay = new InteractionRelay();

        public LocalStoreDownloadBroker(string storeFolder, ILocalGameInstallLocationProvider locations)
        {
            this.storeFolder = storeFolder;
            this.locations = locations;
        }

        public void SetInteractionRelay(InteractionRelay relay)
        {
            this.relay = relay;
        }

        public void StartDownload(string bundleName, bool reportProgress, List<string> bundleDependencies = null)
        {
            try
            {
                var copies = new[] { bundleName }.Concat(bundleDependencies ?? new List<string>())
                    .SelectMany(name => Directory.GetFiles(Path.Combine(storeFolder, name), "*", SearchOption.AllDirectories)
                        .Select(file => new KeyValuePair<string, string>(file, Path.Combine(locations.GetGameInstallDirectory(name), Path.GetRelativePath(Path.Combine(storeFolder, name), file)))))
                    .ToList();
                for (var i = 0; i < copies.Count; i++)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(copies[i].Value));
                    File.Copy(copies[i].Key, copies[i].Value, true);
                    if (reportProgress)
                    {
                        relay.Relay(Models.ActivatorConfigurator.Broker_DownloadProgressChangedInteractionType, 100d * (i + 1) / copies.Count);
                    }
                }
            }
            catch (IOException e)
            {
                relay.Relay(Models.ActivatorConfigurator.Broker_DownloadFailedInteractionType, e.Message);
                return;
            }

            relay.Relay(Models.ActivatorConfigurator.Broker_DownloadSuccesfullyFinishedInteractionType, new DownloadedBundle(bundleName));
        }

        public void Dispose()
        {
        }

        private sealed class DownloadedBundle : IResourceBundleContent
        {
            public DownloadedBundle(string bundleName)
            {
                BundleName = bundleName;
            }

            public string BundleName { get; }
        }
    }
}
