/*
 * Builds the Marketing Cloud configuration from the five push settings and the two notification
 * providers, then initialises the SDK with it.
 */
using Android.App;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Notifications;
using ElvaLor.Client.Push;

namespace ElvaLor.Client.Launcher.Droid.Push
{
    /// <summary>
    /// Initialises the Marketing Cloud SDK with the push settings and the notification providers;
    /// MarketingCloudInitializationListener logs the outcome to the device log.
    /// </summary>
    public class SalesforceInitializationBroker
    {
        public void Initialise(Application application, INativePushNotificationsConfigurationProvider configurationProvider,
            NotificationManager.INotificationLaunchIntentProvider launchIntentProvider,
            NotificationManager.INotificationChannelIdProvider channelIdProvider)
        {
            // Each setting is passed as read, with no checks; Build receives the application
            // context.
            var config = MarketingCloudConfig.InvokeBuilder()
                .SetApplicationId(configurationProvider.ApplicationId)
                .SetAccessToken(configurationProvider.AccessToken)
                .SetSenderId(configurationProvider.SenderId)
                .SetMarketingCloudServerUrl(configurationProvider.MarketingCloudServerUrl)
                .SetMid(configurationProvider.Mid)
                .SetNotificationCustomizationOptions(NotificationCustomizationOptions.Create(launchIntentProvider, channelIdProvider))
                .Build(application);

            // The listener gets a new AndroidLogger made here, not the logger registered in the
            // container.
            MarketingCloudSdk.Init(application, config, new MarketingCloudInitializationListener(new AndroidLogger(), application));
        }
    }
}
