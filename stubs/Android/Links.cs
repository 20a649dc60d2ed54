// Stand-in for what brings links and pushes to the app: an intent's data and string extras
// (Android.Content), PendingIntent.Send, the system services a Context hands out, and the
// Marketing Cloud SDK's side of a push: the notification it shows with the app's providers and
// its activity that records a tap before firing the app's intent.
using Android.App;
using Android.Content;
using Android.OS;
using Com.Salesforce.Marketingcloud.Notifications;

namespace Android.Content
{
    public partial class Intent
    {
        public string DataString => Data?.ToString();

        public Intent SetData(Android.Net.Uri uri)
        {
            Data = uri;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return Extras.TryGetValue(name, out var value) ? value as string : null;
        }
    }

    public abstract partial class Context
    {
        public const string LocationService = "location";

        public Java.Lang.Object GetSystemService(string name)
        {
            return name == LocationService ? new Android.Locations.LocationManager() : null;
        }
    }
}

namespace Android.App
{
    public sealed partial class PendingIntent
    {
        /// <summary>Fires the intent, as the system does when the user taps what holds it.</summary>
        public void Send()
        {
            Android.StandIn.AndroidDevice.StartActivity(Intent);
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Notifications
{
    /// <summary>The SDK's activity behind a tapped notification: records the open, then fires the app's intent.</summary>
    public class NotificationOpenActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            ((PendingIntent)Intent.Extras["pending_intent"]).Send();
            Finish();
        }
    }
}

namespace Android.StandIn
{
    public static partial class AndroidDevice
    {
        /// <summary>
        /// A push with a URL arrives: the Marketing Cloud SDK shows a notification on the channel
        /// and with the launch intent the app's providers give; returns what a tap fires.
        /// </summary>
        public static PendingIntent ReceivePushNotification(string url)
        {
            var options = MarketingCloud.NotificationCustomizationOptions;
            var message = new NotificationMessage(url);
            Notifications.Add(options.ChannelIdProvider.GetNotificationChannelId(Application.Context, message) + ": " + url);
            return options.LaunchIntentProvider.GetNotificationPendingIntent(Application.Context, message);
        }
    }
}
