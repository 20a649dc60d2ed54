using Ace;
using Ace.Configuration;
using Ace.Configuration.Native.ConfigurationStreamProvider;
using Ace.Configuration.Native.Sources;
using Android.App;
using Android.OS;
using ElvaLor.Client.Interfaces;
using ElvaLor.Client.Launcher.Droid.Brokers;
using ElvaLor.Client.Launcher.Droid.Providers;
using ElvaLor.Client.Module.Native.App;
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
        }
    }
}
