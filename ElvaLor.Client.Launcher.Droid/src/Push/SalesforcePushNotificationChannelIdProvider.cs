/*
 * Gives the Marketing Cloud SDK the channel id for a notification.
 */
using Android.Content;
using Com.Salesforce.Marketingcloud.Notifications;

namespace ElvaLor.Client.Launcher.Droid.Push
{
    /// <summary>
    /// Shows every notification on the SDK's default channel.
    /// </summary>
    public class SalesforcePushNotificationChannelIdProvider : Java.Lang.Object, NotificationManager.INotificationChannelIdProvider
    {
        public string GetNotificationChannelId(Context context, NotificationMessage notification)
        {
            // The notification's content plays no part; the call's returned id is the channel that
            // every notification uses.
            return NotificationManager.CreateDefaultNotificationChannel(context);
        }
    }
}
