// Stand-in for the native app's start, as far as the local-games library needs it: registers the
// platform services above over a store folder and an install folder on this machine.
using ElvaLor.Client.Services;
using Microsoft.Extensions.DependencyInjection;

namespace LocalGames.Platform
{
    public static class LocalGamesPlatform
    {
        public static IServiceCollection AddLocalGamesPlatform(this IServiceCollection services, string storeFolder, string installFolder)
        {
            var locations = new LocalGameInstallLocationProvider(installFolder);
            services.AddSingleton<ILocalGameInstallLocationProvider>(locations);
            services.AddSingleton<IInstalledOnDemandResourceBundleProvider>(new InstalledOnDemandResourceBundleProvider(locations));
            services.AddSingleton<ILocalGameFileProviderFactory>(new LocalGameFileProviderFactory(installFolder));
            services.AddSingleton<IDownloadOnDemandResourceBundleActionServiceBroker>(new LocalStoreDownloadBroker(storeFolder, locations));
            return services;
        }
    }
}
