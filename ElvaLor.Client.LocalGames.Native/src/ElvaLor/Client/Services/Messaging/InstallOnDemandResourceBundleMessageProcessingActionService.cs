/*
 * Handles the hosted app's request to install a bundle by name. ProcessMessage looks the bundle up
 * and answers at once when it is saved and up to date. Otherwise it stores the games' view data
 * the request carries and starts the retrieve action with the bundle name and the progress flag.
 * While that runs, the download progress notification mapped in SetNotificationMap is turned into
 * a send-progress action, but only for the requested bundle and only when the request asked for
 * progress.
 */
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using Ace.Core.Notifications;
using ElvaLor.Client.Model;
using ElvaLor.Client.Model.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Installs a bundle: keeps its games' view data, retrieves the bundle and, when asked, sends
    /// the download progress to the hosted app. An installed bundle answers at once.
    /// </summary>
    public class InstallOnDemandResourceBundleMessageProcessingActionService : ActionPerformingMessageProcessingActionService<InstallOnDemandResourceBundleRequestMessageModel>
    {
        readonly IResourceBundleProvider bundleProvider;
        readonly IBundledGameViewDataStore viewDataStore;

        public InstallOnDemandResourceBundleMessageProcessingActionService(IObjectSerialiser objectSerialiser, IResourceBundleProvider bundleProvider, IBundledGameViewDataStore viewDataStore, IActionPerformer actionPerformer)
            : base(objectSerialiser, actionPerformer)
        {
            this.bundleProvider = bundleProvider;
            this.viewDataStore = viewDataStore;
        }

        protected override void SetNotificationMap()
        {
            // Calling the base first keeps whatever notifications it maps; the progress handler is
            // added alongside them.
            base.SetNotificationMap();

            AddNotification(ActivatorConfigurator.ResourceBundleActionServiceBroker_DownloadProgressChangedNotificationType, DownloadProgressChanged_NotificationHandler);
        }

        protected override void ProcessMessage()
        {
            var bundle = bundleProvider.GetBundle(RequestBody?.BundleName);
            if (bundle == null)
            {
                SendErrorResponse(1101, "GetBundle");
                return;
            }

            // Both flags must hold: a saved but outdated bundle falls through and is retrieved
            // again, and the retrieve action releases the old content first.
            if (bundle.IsSaved && bundle.IsUpToDate)
            {
                SendSuccessResponse(null);
                return;
            }

            // View data is stored before retrieval starts, so it stays stored even if the
            // retrieval later fails; a missing list is treated as empty.
            foreach (var viewData in RequestBody.BundledGameViewData ?? new List<Logic.Model.BundledGameViewDataModel>())
            {
                viewDataStore.SetBundledGameData(viewData);
            }

            // The bundle's own name is passed, not the request's, and 1102 separates a failed
            // retrieval from the 1101 sent for an unknown bundle.
            PerformAction(ActivatorConfigurator.RetrieveOnDemandResourceBundleActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.PropertyNameInputBundleName] = bundle.BundleName,
                [ActivatorConfigurator.PropertyNameInputIsProgressReportRequested] = RequestBody.IsProgressReportRequested
            }, 1102);
        }

        void DownloadProgressChanged_NotificationHandler(INotification notification)
        {
            // Progress of other bundles, or progress nobody asked for, is not sent.
            if (notification.Type != RequestBody?.BundleName || !RequestBody.IsProgressReportRequested)
            {
                return;
            }

            // The notification's Type doubles as the bundle name and its Body as the percentage;
            // the send action turns a missing Body into 0.
            ActionPerformer.PerformAction(new ActionModel(ActivatorConfigurator.SendBundleInstallProgressChangedActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.PropertyNameInputBundleName] = notification.Type,
                [ActivatorConfigurator.PropertyNameInputProgressInPercentages] = notification.Body
            }));
        }
    }
}
