/*
 * Handles the Marketing Cloud SDK's initialization result, which the SDK delivers through
 * Complete. Success and failure are logged as info, and an unknown status is logged as a warning.
 * Completion with degraded functionality is inspected further. It either shows a Google Play
 * services notification the user can act on, or logs the messaging permission or SSL provider
 * cause.
 */
using System;
using Android.Content;
using Ace.Logging;
using Android.Gms.Common;
using Com.Salesforce.Marketingcloud;

namespace ElvaLor.Client.Launcher.Droid.Push
{
    public class MarketingCloudInitializationListener :
        Java.Lang.Object, MarketingCloudSdk.IInitializationListener
    {
        private const string INIT_FAILURE = "MarketingCloudSdk initialization failed";
        private const string MESSAGING_PERMISSION_ERROR = "Geofence and Beacon messages disabled." +
            "This should not happen";
        private const string SSL_ERROR = "Failed to update SSL providers";
        private const string UNKNOWN_STATUS_ERROR = "Unknown status";

        private readonly ILogger logger;
        /// <summary>
        /// Used only to show the Play services error notification.
        /// </summary>
        private readonly Context context;

        public MarketingCloudInitializationListener(ILogger logger, Context context)
        {
            this.logger = logger;
            this.context = context;
        }

        public void Complete(InitializationStatus status)
        {
            var statusEnum = status.InvokeStatus();
            if (statusEnum == InitializationStatus.Status.Success)
            {
                this.logger.Info("Successful initialization of MarketingCloudSdk", nameof(MarketingCloudInitializationListener));
            }
            else if (statusEnum == InitializationStatus.Status.Failed)
            {
                this.logger.Info(INIT_FAILURE, nameof(SalesforcePushNotificationsBroker));
            }
            else if (statusEnum == InitializationStatus.Status.CompletedWithDegradedFunctionality)
            {
                // Degraded means initialization finished with some features unavailable, so the
                // cause is examined rather than logged as a failure.
                this.HandleResolvableError(status);
            }
            else
            {
                this.logger.Warn(UNKNOWN_STATUS_ERROR, nameof(SalesforcePushNotificationsBroker));
            }
        }

        private void HandleResolvableError(InitializationStatus status)
        {
            // The checks are exclusive. A user-resolvable Play services status takes precedence,
            // and the permission and SSL causes are logged only when the status is not
            // user-resolvable.
            if (GoogleApiAvailability.Instance.IsUserResolvableError(status.PlayServicesStatus()))
            {
                GoogleApiAvailability.Instance.ShowErrorNotification(this.context, status.PlayServicesStatus());
            }
            else if (status.MessagingPermissionError())
            {
                this.logger.Error(MESSAGING_PERMISSION_ERROR, nameof(SalesforcePushNotificationsBroker));
            }
            else if (status.SslProviderEnablementError())
            {
                this.logger.Error(SSL_ERROR, nameof(SalesforcePushNotificationsBroker));
            }
        }
    }
}
