/*
 * Starts the Android app by reading settings from a JSON resource and using them to set up App
 * Center and Salesforce push messaging. OnCreate builds one configuration from the embedded
 * AppInfo.json and hands it to each broker, App Center first and then Salesforce. The Salesforce
 * step also keeps the push configuration provider and the notification launch-intent and
 * channel-id providers in public properties. Other code that holds the application can then reach
 * the same instances the broker was given.
 */
using System;
using System.Reflection;
using Ace.Configuration;
using Ace.Configuration.Native.ConfigurationStreamProvider;
using Ace.Configuration.Native.Sources;
using Ace.Configuration.Values;
using Android.App;
using Android.Runtime;
using Com.Salesforce.Marketingcloud.Notifications;
using ElvaLor.Client.Appcenter;
using ElvaLor.Client.Launcher.Droid.Appcenter;
using ElvaLor.Client.Launcher.Droid.Brokers;
using ElvaLor.Client.Launcher.Droid.Push;
using ElvaLor.Client.Push;

namespace ElvaLor.Client.Launcher.Droid
{
    [Application(Debuggable = false)]
    public class WrapperApplication : Application
    {
        private const string APP_INFO_PATH = "AppInfo.json";

        public INativePushNotificationsConfigurationProvider PushNotificationsConfigurationProvider
        {
            get;
            private set;
        }

        public NotificationManager.INotificationLaunchIntentProvider SalesforcePushNotificationLaunchIntentProvider
        {
            get;
            private set;
        }

        public NotificationManager.INotificationChannelIdProvider SalesforcePushNotificationChannelIdProvider
        {
            get;
            private set;
        }

        /// <summary>
        /// Xamarin.Android calls this constructor when it wraps an existing Java instance, so this
        /// signature must be kept.
        /// </summary>
        public WrapperApplication(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // The configuration is read once here and shared by both brokers, so it has to exist
            // before either broker is initialised.
            var configuration = GetConfig();

            // Initialise brokers.
            InitialiseAppCenter(configuration);
            InitialiseSalesforce(configuration);
        }

        private IApplicationConfiguration GetConfig()
        {
            // Resources are looked up in the assembly that holds this class, so AppInfo.json must
            // be embedded in that assembly.
            var resourceProviderFactory = new ResourceStreamProviderFactory(Assembly.GetExecutingAssembly());

            var source = new JsonConfigurationSource(resourceProviderFactory.CreateProvider(APP_INFO_PATH));

            return new ApplicationConfiguration(source);
        }

        private void InitialiseAppCenter(IApplicationConfiguration applicationConfiguration)
        {
            IAppCenterConfigurationProvider configurationProvider = new AppCenterConfigurationProvider(applicationConfiguration);

            AppCenterBroker appCenterBroker = new AppCenterBroker();
            appCenterBroker.Initialise(configurationProvider);
        }

        private void InitialiseSalesforce(IApplicationConfiguration applicationConfiguration)
        {
            PushNotificationsConfigurationProvider = new SalesforcePushNotificationsConfigurationProvider(applicationConfiguration);

            SalesforceInitializationBroker initializationBroker = new SalesforceInitializationBroker();

            var launchIntentProvider = new SalesforcePushNotificationLaunchIntentProvider();
            var channelIdProvider = new SalesforcePushNotificationChannelIdProvider();

            // The properties are set before the broker receives this application, so they already
            // hold the providers if they are read during Initialise.
            this.SalesforcePushNotificationLaunchIntentProvider = launchIntentProvider;
            this.SalesforcePushNotificationChannelIdProvider = channelIdProvider;

            initializationBroker.Initialise(this, this.PushNotificationsConfigurationProvider,
                launchIntentProvider, channelIdProvider);
        }
    }
}
