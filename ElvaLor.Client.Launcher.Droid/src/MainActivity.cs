/*
 * Starts the app's shared Ace application and shows the web client, then routes Android's screen
 * callbacks to the services it registers. OnCreate initialises Xamarin, reads AppInfo.json into
 * the configuration and starts Ace with the launcher's registrations, then builds App with the
 * configured web client URL. After that, each callback (back, new intents, permission answers,
 * activity results, the page's permission, location and file requests) looks its broker up in
 * AceApplication.Services, so all of them depend on OnCreate having started Ace first. The file
 * chooser is the only flow whose state stays on the screen: the page's callback is held between
 * SelectFiles and OnActivityResult.
 */
using Ace;
using Ace.Configuration;
using Ace.Configuration.Native.ConfigurationStreamProvider;
using Ace.Configuration.Native.Sources;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Webkit;
using AndroidX.Lifecycle;
using ElvaLor.Client.Bridges;
using ElvaLor.Client.Helpers;
using ElvaLor.Client.Interface;
using ElvaLor.Client.Interfaces;
using ElvaLor.Client.Launcher.Droid.Appsflyer;
using ElvaLor.Client.Launcher.Droid.Biometrics;
using ElvaLor.Client.Launcher.Droid.Bridges;
using ElvaLor.Client.Launcher.Droid.Brokers;
using ElvaLor.Client.Launcher.Droid.Custom.HybridWebView;
using ElvaLor.Client.Launcher.Droid.Helpers;
using ElvaLor.Client.Launcher.Droid.Observers;
using ElvaLor.Client.Launcher.Droid.Providers;
using ElvaLor.Client.Launcher.Droid.Push;
using ElvaLor.Client.Launcher.Droid.Values;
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
    /// App, whose page holds the hosted web client. Single-task: a link or push tap while it runs
    /// reaches this screen through OnNewIntent, so one screen and one Ace application serve the run.
    /// </summary>
    [Activity(Theme = "@style/ElvaLorTheme", Name = "main.MainActivity", LaunchMode = LaunchMode.SingleTask)]
    public class MainActivity : FormsAppCompatActivity, IWebViewPermissionHandler, IWebViewFileSelectionHandler
    {
        /// <summary>
        /// Embedded resource, read from this assembly, that supplies the whole application
        /// configuration.
        /// </summary>
        private const string APP_INFO_PATH = "AppInfo.json";
        /// <summary>
        /// Configuration key whose string value is the web client address given to App.
        /// </summary>
        private const string WEB_CLIENT_URL = "WebClientUrl";

        /// <summary>
        /// The page's file chooser callback, until the chooser's result arrives.
        /// </summary>
        private IValueCallback filePathCallback;

        /// <summary>
        /// Static because the process lifecycle is shared by every screen instance; it keeps the
        /// observer that was last added so it can be removed later.
        /// </summary>
        private static AppLifecycleObserver lifecycleObserver;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Android requires the base call first; the Xamarin initialisers below then get this
            // screen and its saved state.
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);

            // The configuration comes from a resource compiled into this assembly, not from a file
            // on the device.
            var resourceProviderFactory = new ResourceStreamProviderFactory(typeof(MainActivity).Assembly);
            var configuration = new ApplicationConfiguration(new JsonConfigurationSource(resourceProviderFactory.CreateProvider(APP_INFO_PATH)));

            // Every later AceApplication.Services lookup relies on this call, which receives the
            // launcher's own registrations along with the configuration.
            AceApplication.Start(configuration, services => AddLauncherServices(services, configuration));

            var logger = AceApplication.Services.GetRequiredServiceAsT<ILogger>();
            // App is built only after Start, because its logger comes from the container.
            LoadApplication(new App(configuration.GetSection<string>(WEB_CLIENT_URL), logger));

            ObserveProcessLifecycle();
            // The intent that launched the screen may already carry a link; later ones arrive
            // through OnNewIntent.
            HandleDeeplink(Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // With single-task launch, a second link or push tap arrives here instead of creating
            // a new screen, so it goes through the same link handling as OnCreate.
            HandleDeeplink(intent);
        }

        /// <summary>
        /// Back goes back in the web client's history while it has one; else the screen closes.
        /// </summary>
        public override void OnBackPressed()
        {
            // Application.Current is the App loaded in OnCreate; GoBack returns false once the web
            // client has no history left, and then the default back handling runs.
            if (!((App)Xamarin.Forms.Application.Current).GoBack())
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// The process lifecycle outlives this screen: the observer of an earlier screen's Ace
        /// application is replaced by this one's.
        /// </summary>
        private static void ObserveProcessLifecycle()
        {
            var lifecycle = ProcessLifecycleOwner.Get().Lifecycle;
            // Null on the first screen of the process, so nothing is removed then.
            if (lifecycleObserver != null)
            {
                lifecycle.RemoveObserver(lifecycleObserver);
            }

            // The observer comes from the current container, so it belongs to the Ace application
            // this screen started.
            lifecycleObserver = AceApplication.Services.GetRequiredServiceAsT<AppLifecycleObserver>();
            lifecycle.AddObserver(lifecycleObserver);
        }

        /// <summary>
        /// The link the screen was started or brought back with: a tapped push notification's URL,
        /// or a VIEW intent's data.
        /// </summary>
        private static void HandleDeeplink(Intent intent)
        {
            // The push extra wins over the intent data: an intent with both yields the push URL,
            // and a VIEW intent with no data yields null, so nothing is handled.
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
            // The configuration object itself is registered, so services can ask for
            // IApplicationConfiguration.
            services.AddSingleton(configuration);
            services.AddSingleton<ILogger, AndroidLogger>();
            services.AddSingleton<IAndroidContextProvider, AndroidContextProvider>();
            services.AddSingleton<IMimeTypeProvider, MimeTypeProvider>();
            // One AndroidIntentBroker type is registered under both IAndroidIntentBroker and
            // IExternalApplicationBroker.
            services.AddSegregatedSingleton(typeof(AndroidIntentBroker), new[] { typeof(IAndroidIntentBroker), typeof(IExternalApplicationBroker) });
            services.AddSingleton<IAndroidWebViewPermissionsBroker, AndroidWebViewPermissionBroker>();
            services.AddSingleton<IAndroidWebViewLocationSettingsBroker, AndroidWebViewLocationSettingsBroker>();
            services.AddSingleton<IAndroidSystemClockBroker, AndroidSystemClockBroker>();
            // A factory is needed because the package manager and cache directory come from the
            // Android application context, not from the container.
            services.AddSingleton<IImageCaptureIntentProvider>(provider => new ImageCaptureIntentProvider(
                Application.Context.PackageManager, Application.Context.CacheDir,
                provider.GetRequiredService<IAndroidIntentBroker>(), provider.GetRequiredService<IAndroidSystemClockBroker>()));
            services.AddSingleton<IFileSelectionBroker, FileSelectionBroker>();
            AddDeviceServices(services);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // The broker gets this screen and the permission names only; the request code and
            // grant results are passed to the base call alone.
            AceApplication.Services.GetRequiredServiceAsT<IAndroidWebViewPermissionsBroker>().OnRequestPermissionsResult(this, permissions);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // The stored callback is required; a file selection result with no callback waiting
            // falls through to the location check.
            if (requestCode == AndroidRequestCodesValueObject.FILE_SELECTION && filePathCallback != null)
            {
                AceApplication.Services.GetRequiredServiceAsT<IFileSelectionBroker>().NotifyResult(resultCode, data, filePathCallback);
                // Cleared once the result is delivered, so a later result cannot answer the same
                // page request again.
                filePathCallback = null;
            }
            else if (requestCode == AndroidRequestCodesValueObject.CHECK_LOCATION_SETTINGS)
            {
                // The location settings dialog's outcome goes to the broker that started the
                // settings check.
                AceApplication.Services.GetRequiredServiceAsT<IAndroidWebViewLocationSettingsBroker>().OnLocationSettingsResolution(resultCode);
            }
        }

        public void OnPermissionRequest(PermissionRequest permissionRequest)
        {
            // A new PermissionRequestBroker is made for each page request and works it through the
            // shared permissions broker.
            new PermissionRequestBroker(permissionRequest).Process(AceApplication.Services.GetRequiredServiceAsT<IAndroidWebViewPermissionsBroker>());
        }

        /// <summary>
        /// The location permission first; once it is granted, the location settings check answers
        /// the page.
        /// </summary>
        public void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback)
        {
            // The first callback runs once the permission is granted; the second answers the page
            // with access denied and not retained.
            AceApplication.Services.GetRequiredServiceAsT<IAndroidWebViewPermissionsBroker>().RequestLocationPermission(
                () => AceApplication.Services.GetRequiredServiceAsT<IAndroidWebViewLocationSettingsBroker>().OnLocationAccessRequired(origin, callback),
                () => callback.Invoke(origin, false, false));
        }

        public void SelectFiles(IValueCallback filePathCallback, ISet<string> acceptedMimeTypes, bool allowMultiple)
        {
            var fileSelectionBroker = AceApplication.Services.GetRequiredServiceAsT<IFileSelectionBroker>();
            fileSelectionBroker.CreateFileSelectionIntents(acceptedMimeTypes, allowMultiple, out var openDocumentIntent, out var imageCaptureIntents);
            // Stored before the chooser starts, so OnActivityResult can find it; a second request
            // made before a result arrives replaces the first one's callback.
            this.filePathCallback = filePathCallback;
            // The chooser offers the document picker together with the image capture intents,
            // under the request code that OnActivityResult matches.
            StartActivityForResult(fileSelectionBroker.CreateIntentChooser(openDocumentIntent, imageCaptureIntents), AndroidRequestCodesValueObject.FILE_SELECTION);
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
            // Registered as its own concrete type, because ObserveProcessLifecycle resolves
            // AppLifecycleObserver directly.
            services.AddSingleton<AppLifecycleObserver>();
            services.AddSingleton<IJavaExecutorProvider, JavaExecutorProvider>();
            services.AddSingleton<IMainThreadBridge, MainThreadBridge>();
            // One shared queue, so prompts from any service are shown one after another.
            services.AddSingleton<IModalPromptQueue, ModalPromptQueue>();
            services.AddSingleton<IBiometricTranslationProvider, BiometricTranslationProvider>();
            services.AddSingleton<IBiometricAuthenticationAvailabilityProvider, BiometricAuthenticationAvailabilityProvider>();
            services.AddSingleton<IBiometricAuthenticationPerformer, BiometricAuthenticationPerformer>();
            // LocationManager is taken from the Android system service and cast, so consumers ask
            // for the concrete type.
            services.AddSingleton(provider => (LocationManager)Application.Context.GetSystemService(Context.LocationService));
            services.AddSingleton<IGeolocationSettingsBroker, GeolocationSettingsBroker>();
            services.AddSingleton<IMultiWindowModeBroker, MultiWindowModeBroker>();
            services.AddSingleton<BaseAppsFlyerDataProcessor, AppsFlyerDataProcessor>();
        }
    }
}
