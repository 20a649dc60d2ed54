// Stand-in for the native app's start, as far as the local-games library needs it: registers the
// platform services above over the store folder and the install folder that the host's
// "LocalGamesPlatform" section names (relative to the host's folder).
using System.IO;
using Ace.Libraries;
using ElvaLor.Client.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Platform
{
    public static class LocalGamesPlatform
    {
        public static IServiceCollection AddLocalGamesPlatform(this IServiceCollection services, IConfigurationSectionProvider settings)
        {
            var folders = settings.GetSection<Folders>("LocalGamesPlatform");
            if (folders == null)
            {
                return services;
            }

            var installFolder = Path.Combine(AppContext.BaseDirectory, folders.InstallFolder);
            var locations = new LocalGameInstallLocationProvider(installFolder);
            services.AddSingleton<ILocalGameInstallLocationProvider>(locations);
            services.AddSingleton<IInstalledOnDemandResourceBundleProvider>(new InstalledOnDemandResourceBundleProvider(locations));
            services.AddSingleton<ILocalGameFileProviderFactory>(new LocalGameFileProviderFactory(installFolder));
            services.AddSingleton<IDownloadOnDemandResourceBundleActionServiceBroker>(new LocalStoreDownloadBroker(Path.Combine(AppContext.BaseDirectory, folders.StoreFolder), locations));
            return services;
        }

        private sealed class Folders
        {
            public string StoreFolder { get; set; }
            public string InstallFolder { get; set; }
        }
    }
}
