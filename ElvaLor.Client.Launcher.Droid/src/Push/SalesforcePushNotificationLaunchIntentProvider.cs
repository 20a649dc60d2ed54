/*
 * Builds the pending intent that opens MainActivity when a Marketing Cloud notification is tapped.
 * It passes the notification's URL as a deep-link extra and lets the SDK wrap the intent for open
 * tracking.
 */
using System;
using Android.App;
using Android.Content;
using Com.Salesforce.Marketingcloud.Notifications;
using ElvaLor.Client.Launcher.Droid.Brokers;
using ElvaLor.Client.Values.Push;
using NotificationManager = Com.Salesforce.Marketingcloud.Notifications.NotificationManager;

namespace ElvaLor.Client.Launcher.Droid.Push
{
    public class SalesforcePushNotificationLaunchIntentProvider : Java.Lang.Object, NotificationManager.INotificationLaunchIntentProvider
	{
		private readonly Lazy<AndroidIntentBroker> intentBroker = new Lazy<AndroidIntentBroker>();

		public PendingIntent GetNotificationPendingIntent(Context context, NotificationMessage notification)
		{
			// Random request codes make the pending intents of different notifications differ. As
			// a result, UpdateCurrent rarely replaces another notification's deep link.
			var requestCode = new Random().Next();
			var deepLinkUrl = notification.Url();
			
			var mainIntent = this.intentBroker.Value.CreateIntent(context, typeof(MainActivity));
			mainIntent.PutExtra(SalesforcePushNotificationValueObject.DEEP_LINK_URL, deepLinkUrl);
			var pendingIntent = this.intentBroker.Value.CreatePendingIntent(context, requestCode, mainIntent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Mutable);

			return NotificationManager.RedirectIntentForAnalytics(context, pendingIntent, notification, true);
		}
	}
}
