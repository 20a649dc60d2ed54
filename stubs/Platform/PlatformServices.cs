// Registers the device-side stand-ins that the native app hands the libraries on a device.
using Ace.Libraries;
using ElvaLor.Client.Logic.Model.Config;
using ElvaLor.Client.Logic.Platform.Device;
using ElvaLor.Client.Logic.Platform.Storage;
using ElvaLor.Client.Logic.RateMyApp;
using Microsoft.Extensions.DependencyInjection;

namespace Platform
{
    public static class PlatformServices
    {
        public static IServiceCollection AddPlatformStandIns(this IServiceCollection services, IConfigurationSectionProvider settings)
        {
            var device = settings.GetSection<Device>("device") ?? new Device();
            var backend = settings.GetSection<OperatorBackend>("operatorBackend") ?? new OperatorBackend();
            services.AddSingleton(device);
            services.AddSingleton<IPlatformDevice>(device);
            services.AddSingleton<INativeWrapperConfigurationProvider>(device);
            services.AddSingleton<IPlatformStorage, LocalStorage>();
            services.AddSingleton(backend);
            services.AddSingleton<IRMAFeedbackBroker>(backend);
            if (device.HasRatingPrompt)
            {
                services.AddSingleton<StoreRatingPrompt>();
                services.AddSingleton<IAppRatingBroker>(sp => sp.GetRequiredService<StoreRatingPrompt>());
            }

            services.AddLocalGamesPlatform(settings);
            return services;
        }
    }
}
