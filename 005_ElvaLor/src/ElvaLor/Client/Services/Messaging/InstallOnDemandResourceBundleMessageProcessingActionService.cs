using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using Ace.Core.Notifications;
using ElvaLor.Client.Model;
using ElvaLor.Client.Model.Messaging;
using ElvaLor.Client.Native.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Installs a bundle: keeps its games' view data, retrieves the bundle and, when asked, sends
    /// the download progress to the hosted app. An installed bundle answers at once.
    /// </summary>
    public class InstallOnDemandResourceBundleMessageProcessingActionService : AbstractMessageProcessingActionService<InstallOnDemandResourceBundleRequestMessageModel>
    {
        readonly IResourceBundleProvider bundleProvider;
        readonly IBundledGameViewDataStore viewDataStore;
        readonly IActionPerformer actionPerformer;

        public InstallOnDemandResourceBundleMessageProcessingActionService(IObjectSerialiser objectSerialiser, IResourceBundleProvider bundleProvider, IBundledGameViewDataStore viewDataStore, IActionPerformer actionPerformer)
            : base(objectSerialiser)
        {
            this.bundleProvider = bundleProvider;
            this.viewDataStore = viewDataStore;
            this.actionPerformer = actionPerformer;
        }

        protected override void SetNotificationMap()
        {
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

            if (bundle.IsSaved && bundle.IsUpToDate)
            {
                SendSuccessResponse(null);
                return;
            }

            foreach (var viewData in RequestBody.BundledGameViewData ?? new List<Logic.Model.BundledGameViewDataModel>())
            {
                viewDataStore.SetBundledGameData(viewData);
            }

            var retrieve = new ActionModel(ActivatorConfigurator.RetrieveOnDemandResourceBundleActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.PropertyNameInputBundleName] = bundle.BundleName,
                [ActivatorConfigurator.PropertyNameInputIsProgressReportRequested] = RequestBody.IsProgressReportRequested
            });
            retrieve.SuccessAction = _ => SendSuccessResponse(null);
            retrieve.ErrorAction = a => SendErrorResponse(System.Convert.ToInt32(a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorCode) ?? 1102), (string)a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorMessage));
            actionPerformer.PerformAction(retrieve);
        }

        void DownloadProgressChanged_NotificationHandler(INotification notification)
        {
            // Progress of other bundles, or progress nobody asked for, is not sent.
            if (notification.Type != RequestBody?.BundleName || !RequestBody.IsProgressReportRequested)
            {
                return;
            }

            actionPerformer.PerformAction(new ActionModel(ActivatorConfigurator.SendBundleInstallProgressChangedActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.PropertyNameInputBundleName] = notification.Type,
                [ActivatorConfigurator.PropertyNameInputProgressInPercentages] = notification.Body
            }));
        }
    }
}
