using Ace;
using Ace.Configuration;
using Ace.Configuration.Native.ConfigurationStreamProvider;
using Ace.Configuration.Native.Sources;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using AndroidX.Lifecycle;
using ElvaLor.Client.Bridges;
using ElvaLor.Client.Helpers;
using ElvaLor.Client.Interface;
using ElvaLor.Client.Interfaces;
using ElvaLor.Client.Launcher.Droid.Appsflyer;
using ElvaLor.Client.Launcher.Droid.Biometrics;
using ElvaLor.Client.Launcher.Droid.Bridges;
using ElvaLor.Client.Launcher.Droid.Brokers;
using ElvaLor.Client.Launcher.Droid.Helpers;
using ElvaLor.Client.Launcher.Droid.Observers;
using ElvaLor.Client.Launcher.Droid.Providers;
using ElvaLor.Client.Launcher.Droid.Push;
using ElvaLor.Client.Module.Native.App;
using ElvaLor.Client.Native.Xamarin;
using ElvaLor.Client.Push;
using ElvaLor.Client.Tracking;
using ElvaLor.Client.Values.Push;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms.Platform.Android;
using ILogger = Ace.Logging.ILogger;

namespace ElvaLor.Client.Launcher.Droid
{
    /// <summary>
    /// The launcher's screen: starts the Ace application with the launcher's services, then shows
    /// App, whose page holds the hosted web client.
    /// </summary>
    [Activity(Theme = "@style/ElvaLorTheme", Name = "main.MainActivity")]
    public class MainActivity : FormsAppCompatActivity
    {
        private const string APP_INFO_PATH = "AppInfo.json";
        private const string WEB_CLIENT_URL = "WebClientUrl";

        private static AppLifecycleObserver lifecycleObserver;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);

            var resourceProviderFactory = new ResourceStreamProviderFactory(typeof(MainActivity).Assembly);
            var configuration = new ApplicationConfiguration(new JsonConfigurationSource(resourceProviderFactory.CreateProvider(APP_INFO_PATH)));

            AceApplication.Start(configuration, services => AddLauncherServices(services, configuration));

            var logger = AceApplication.Services.GetRequiredServiceAsT<ILogger>();
            LoadApplication(new App(configuration.GetSection<string>(WEB_CLIENT_URL), logger));

            ObserveProcessLifecycle();
            HandleDeeplink(Intent);
        }

        /// <summary>
        /// The process lifecycle outlives this screen: the observer of an earlier screen's Ace
        /// application is replaced by this one's.
        /// </summary>
        private static void ObserveProcessLifecycle()
        {
            var lifecycle = ProcessLifecycleOwner.Get().Lifecycle;
            if (lifecycleObserver != null)
            {
                lifecycle.RemoveObserver(lifecycleObserver);
            }

            lifecycleObserver = AceApplication.Services.GetRequiredServiceAsT<AppLifecycleObserver>();
            lifecycle.AddObserver(lifecycleObserver);
        }

        /// <summary>
        /// The link the screen was started with: a tapped push notification's URL, or a VIEW
        /// intent's data.
        /// </summary>
        private static void HandleDeeplink(Intent intent)
        {
            var url = intent.GetStringExtra(SalesforcePushNotificationValueObject.DEEP_LINK_URL)
                ?? (intent.Action == Intent.ActionView ? intent.DataString : null);
            if (url != null)
            {
                AceApplication.Services.GetRequiredServiceAsT<IDeeplinkBroker>().HandleDeeplink(url);
            }
        }

        /// <summary>
        /// The launcher's services beside the Ace libraries' ones; the Ace host's logger is replaced
        /// by the device log.
        /// </summary>
        private static void AddLauncherServices(IServiceCollection services, IApplicationConfiguration configuration)
        {
            services.AddSingleton(configuration);
            services.AddSingleton<ILogger, AndroidLogger>();
            services.AddSingleton<IAndroidContextProvider, AndroidContextProvider>();
            services.AddSingleton<IMimeTypeProvider, MimeTypeProvider>();
            services.AddSegregatedSingleton(typeof(AndroidIntentBroker), new[] { typeof(IAndroidIntentBroker), typeof(IExternalApplicationBroker) });
            AddDeviceServices(services);
        }

        /// <summary>
        /// Deep links, push attributes, the lifecycle observer, biometrics, location, windows and
        /// AppsFlyer data.
        /// </summary>
        private static void AddDeviceServices(IServiceCollection services)
        {
            services.AddSingleton<IXamarinApplicationProvider, XamarinApplicationProvider>();
            services.AddSingleton<IDeeplinkBroker, DeeplinkBroker>();
            services.AddSingleton<INativePushPlayerAttributesBroker, SalesforcePlayerAttributesBroker>();
            services.AddSingleton<AppLifecycleObserver>();
            services.AddSingleton<IJavaExecutorProvider, JavaExecutorProvider>();
            services.AddSingleton<IMainThreadBridge, MainThreadBridge>();
            services.AddSingleton<IModalPromptQueue, ModalPromptQueue>();
            services.AddSingleton<IBiometricTranslationProvider, BiometricTranslationProvider>();
            services.AddSingleton<IBiometricAuthenticationAvailabilityProvider, BiometricAuthenticationAvailabilityProvider>();
            services.AddSingleton<IBiometricAuthenticationPerformer, BiometricAuthenticationPerformer>();
            services.AddSingleton(provider => (LocationManager)Application.Context.GetSystemService(Context.LocationService));
            services.AddSingleton<IAndroidWebViewLocationSettingsBroker, AndroidWebViewLocationSettingsBroker>();
            services.AddSingleton<IAndroidWebViewPermissionsBroker, AndroidWebViewPermissionBroker>();
            services.AddSingleton<IGeolocationSettingsBroker, GeolocationSettingsBroker>();
            services.AddSingleton<IMultiWindowModeBroker, MultiWindowModeBroker>();
            services.AddSingleton<BaseAppsFlyerDataProcessor, AppsFlyerDataProcessor>();
        }
    }
}
