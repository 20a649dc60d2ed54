// Stand-in for the Salesforce Marketing Cloud SDK (Com.Salesforce.Marketingcloud.*): initialisation
// with its configuration, reported to a listener from AndroidDevice.MarketingCloudStatus, the push
// module and its registration (contact key, attributes), and push notification intents.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.StandIn;
using Com.Salesforce.Marketingcloud.Notifications;
using Com.Salesforce.Marketingcloud.Sfmcsdk;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push;

namespace Com.Salesforce.Marketingcloud
{
    public class InitializationStatus : Java.Lang.Object
    {
        readonly Status status;
        readonly int playServicesStatus;
        readonly bool messagingPermissionError;
        readonly bool sslProviderEnablementError;

        public InitializationStatus(Status status, int playServicesStatus, bool messagingPermissionError, bool sslProviderEnablementError)
        {
            this.status = status;
            this.playServicesStatus = playServicesStatus;
            this.messagingPermissionError = messagingPermissionError;
            this.sslProviderEnablementError = sslProviderEnablementError;
        }

        public enum Status
        {
            Success,
            CompletedWithDegradedFunctionality,
            Failed
        }

        public Status InvokeStatus() => status;
        public int PlayServicesStatus() => playServicesStatus;
        public bool MessagingPermissionError() => messagingPermissionError;
        public bool SslProviderEnablementError() => sslProviderEnablementError;
    }

    public class MarketingCloudConfig : Java.Lang.Object
    {
        public string ApplicationId { get; private set; }
        public string AccessToken { get; private set; }
        public string SenderId { get; private set; }
        public string MarketingCloudServerUrl { get; private set; }
        public string Mid { get; private set; }
        public NotificationCustomizationOptions NotificationCustomizationOptions { get; private set; }

        public static Builder InvokeBuilder() => new Builder();

        public class Builder : Java.Lang.Object
        {
            readonly MarketingCloudConfig config = new MarketingCloudConfig();

            public Builder SetApplicationId(string value) { config.ApplicationId = value; return this; }
            public Builder SetAccessToken(string value) { config.AccessToken = value; return this; }
            public Builder SetSenderId(string value) { config.SenderId = value; return this; }
            public Builder SetMarketingCloudServerUrl(string value) { config.MarketingCloudServerUrl = value; return this; }
            public Builder SetMid(string value) { config.Mid = value; return this; }
            public Builder SetNotificationCustomizationOptions(NotificationCustomizationOptions value) { config.NotificationCustomizationOptions = value; return this; }
            /// <summary>
            /// Build ignores the context and checks no field, returning the builder's own instance.
            /// The SDK's build rejects a configuration that lacks required values such as the
            /// application id and access token.
            /// </summary>
            public MarketingCloudConfig Build(Context context) => config;
        }
    }

    public static class MarketingCloudSdk
    {
        public interface IInitializationListener
        {
            void Complete(InitializationStatus status);
        }

        /// <summary>Initialises in the background: the listener hears the device's status on the main thread.</summary>
        public static void Init(Context context, MarketingCloudConfig config, IInitializationListener listener)
        {
            AndroidDevice.MarketingCloud = config;
            var status = AndroidDevice.MarketingCloudStatus;
            AndroidDevice.Post(() =>
            {
                listener.Complete(status);
                if (status.InvokeStatus() != InitializationStatus.Status.Failed)
                {
                    SFMCSdk.Ready(new SFMCSdk());
                }
            });
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Notifications
{
    public class NotificationMessage : Java.Lang.Object
    {
        readonly string url;

        public NotificationMessage(string url)
        {
            this.url = url;
        }

        public string Url() => url;
    }

    public class NotificationCustomizationOptions : Java.Lang.Object
    {
        public NotificationManager.INotificationLaunchIntentProvider LaunchIntentProvider { get; private set; }
        public NotificationManager.INotificationChannelIdProvider ChannelIdProvider { get; private set; }

        public static NotificationCustomizationOptions Create(NotificationManager.INotificationLaunchIntentProvider launchIntentProvider, NotificationManager.INotificationChannelIdProvider channelIdProvider)
        {
            return new NotificationCustomizationOptions { LaunchIntentProvider = launchIntentProvider, ChannelIdProvider = channelIdProvider };
        }
    }

    public static class NotificationManager
    {
        public const string DEFAULT_CHANNEL_ID = "com.salesforce.marketingcloud.DEFAULT_CHANNEL";

        public interface INotificationLaunchIntentProvider
        {
            PendingIntent GetNotificationPendingIntent(Context context, NotificationMessage notification);
        }

        public interface INotificationChannelIdProvider
        {
            string GetNotificationChannelId(Context context, NotificationMessage notification);
        }

        /// <summary>
        /// In this stub no channel is created on the device; only the id comes back. The SDK's
        /// method registers the default notification channel with the system before returning its
        /// id.
        /// </summary>
        public static string CreateDefaultNotificationChannel(Context context) => DEFAULT_CHANNEL_ID;

        /// <summary>Wraps the app's intent so the SDK records the open before handing it on.</summary>
        public static PendingIntent RedirectIntentForAnalytics(Context context, PendingIntent pendingIntent, NotificationMessage notification, bool autoCancel)
        {
            var redirect = new Intent(context, typeof(NotificationOpenActivity)).PutExtra("pending_intent", pendingIntent);
            return PendingIntent.GetActivity(context, pendingIntent.RequestCode, redirect, pendingIntent.Flags);
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Registration
{
    public interface IRegistrationManagerEditor
    {
        IRegistrationManagerEditor SetContactKey(string contactKey);
        IRegistrationManagerEditor SetAttribute(string key, string value);
        IRegistrationManagerEditor ClearAttribute(string key);
        IRegistrationManagerEditor ClearAttributes(string[] keys);
        bool Commit();
    }

    /// <summary>The device's registration with the Marketing Cloud; edits apply on Commit.</summary>
    public class RegistrationManager : Java.Lang.Object
    {
        public string ContactKey { get; private set; }
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();
        public int Commits { get; private set; }

        public IRegistrationManagerEditor Edit() => new Editor(this);

        class Editor : Java.Lang.Object, IRegistrationManagerEditor
        {
            readonly RegistrationManager manager;
            readonly List<Action> edits = new List<Action>();

            public Editor(RegistrationManager manager)
            {
                this.manager = manager;
            }

            public IRegistrationManagerEditor SetContactKey(string contactKey) => Add(() => manager.ContactKey = contactKey);
            public IRegistrationManagerEditor SetAttribute(string key, string value) => Add(() => manager.Attributes[key] = value);
            public IRegistrationManagerEditor ClearAttribute(string key) => Add(() => manager.Attributes.Remove(key));
            public IRegistrationManagerEditor ClearAttributes(string[] keys) => Add(() => Array.ForEach(keys, k => manager.Attributes.Remove(k)));

            public bool Commit()
            {
                edits.ForEach(e => e());
                manager.Commits++;
                return true;
            }

            IRegistrationManagerEditor Add(Action edit)
            {
                edits.Add(edit);
                return this;
            }
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk
{
    /// <summary>The SDK instance, handed to requests once it is initialised.</summary>
    public class SFMCSdk : Java.Lang.Object
    {
        static readonly List<Kotlin.Jvm.Functions.IFunction1> waiting = new List<Kotlin.Jvm.Functions.IFunction1>();
        static SFMCSdk instance;

        public static PushModuleInterface PushModule { get; private set; }

        public static void RequestSdk(Kotlin.Jvm.Functions.IFunction1 ready)
        {
            if (instance == null)
            {
                waiting.Add(ready);
            }
            else
            {
                AndroidDevice.Post(() => ready.Invoke(instance));
            }
        }

        public void Mp(IPushModuleReadyListener listener)
        {
            AndroidDevice.Post(() => listener.Ready(PushModule));
        }

        internal static void Reset()
        {
            instance = null;
            waiting.Clear();
        }

        internal static void Ready(SFMCSdk sdk)
        {
            instance = sdk;
            PushModule = new PushModuleInterface();
            waiting.ForEach(w => w.Invoke(sdk));
            waiting.Clear();
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules
{
    public interface IModuleInterface
    {
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push
{
    public class PushModuleInterface : Java.Lang.Object, IModuleInterface
    {
        public Com.Salesforce.Marketingcloud.Registration.RegistrationManager RegistrationManager { get; } = new Com.Salesforce.Marketingcloud.Registration.RegistrationManager();
    }

    public interface IPushModuleReadyListener
    {
        void Ready(PushModuleInterface module);
    }
}
