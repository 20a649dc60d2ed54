/*
 * Runs the download of one named resource bundle as an action: Start reads the bundle's state from
 * the store and either starts a download through the broker, waits on a download already under
 * way, succeeds at once or fails. The broker reports back through interactions, whose handlers
 * update the store, rebroadcast the result as a notification tagged with the bundle name and
 * finish the action. An action that found the bundle already downloading instead finishes when one
 * of those finish or failure notifications for its bundle arrives.
 */
using Ace;
using Ace.ActionsIntents.Actions;
using Ace.Core.Collections;
using Ace.Core.Notifications;
using Ace.Library.Build.CompilerServices.Attributes.Actions;
using ElvaLor.Client.Model;
using System;
using System.Collections.Generic;

namespace ElvaLor.Client.Services
{
    [RegisterActionService("DownloadOnDemandResourceBundleActionService", "7yRI2")]
    public class DownloadOnDemandResourceBundleActionService
        : AbstractActionService
    {
        IDownloadOnDemandResourceBundleActionServiceBroker broker;
        readonly IResourceBundleStore resourceBundleStore;

        /// <summary>
        /// Set only when Start finds the bundle already Downloading; the notification handlers
        /// ignore everything while it is false.
        /// </summary>
        bool isDownloadRequested;

        public string BundleName
        {
            get
            {
                return Properties.GetString(ActivatorConfigurator.PropertyNameInputBundleName);
            }
        }

        public bool IsProgressReportRequested
        {
            get
            {
                return Properties.GetBoolean(ActivatorConfigurator.PropertyNameInputIsProgressReportRequested);
            }
        }

        public DownloadOnDemandResourceBundleActionService(IDownloadOnDemandResourceBundleActionServiceBroker broker, IResourceBundleStore bundleStore)
        {
            this.broker = broker;
            this.resourceBundleStore = bundleStore;

            if (broker != null)
            {
                // The broker gets this action's interaction relay so it can raise the progress,
                // finish and failure interactions that SetInteractionMap maps to handlers.
                broker.SetInteractionRelay(InteractionRelay);
            }
        }

        protected override void Start()
        {
            var resourceBundle = resourceBundleStore.GetBundle(BundleName);
            if (resourceBundle == null)
            {
                Error();
                return;
            }

            switch (resourceBundle.State)
            {
                case ResourceBundleStateEnum.Pending:
                    {
                        StartDownload(resourceBundle.BundleDependencies);
                        break;
                    }
                case ResourceBundleStateEnum.Downloading:
                    {
                        isDownloadRequested = true;
                        break;
                    }
                case ResourceBundleStateEnum.Downloaded:
                    {
                        Success();
                        break;
                    }
                // Any other state leaves the action running with neither success nor error from
                // Start.
                default:
                    {
                        break;
                    }
            }
        }

        protected override void SetNotificationMap()
        {
            base.SetNotificationMap();

            // These are the same notification types this service sends on finish and failure,
            // which lets an action waiting in the Downloading case complete when a download of its
            // bundle started elsewhere ends.
            AddNotification(ActivatorConfigurator.ResourceBundleActionServiceBroker_DownloadSuccesfullyFinishedNotificationType, ResourceBundleActionServiceBroker_DownloadSuccesfullyFinishedNotificationType_NotificationHandler);
            AddNotification(ActivatorConfigurator.ResourceBundleActionServiceBroker_DownloadFailedNotificationType, ResourceBundleActionServiceBroker_DownloadFailedNotificationType_NotificationHandler);
        }

        protected override void SetInteractionMap()
        {
            base.SetInteractionMap();

            AddInteraction(ActivatorConfigurator.Broker_DownloadProgressChangedInteractionType, Broker_DownloadProgressChangedInteractionType_InteractionHandler);
            AddInteraction(ActivatorConfigurator.Broker_DownloadSuccesfullyFinishedInteractionType, Broker_DownloadSuccesfullyFinishedInteractionType_InteractionHandler);
            AddInteraction(ActivatorConfigurator.Broker_DownloadFailedInteractionType, Broker_DownloadFailedInteractionType_InteractionHandler);
        }

        void StartDownload(List<string> bundleDependencies)
        {
            // The store is told before the broker starts; if it marks the bundle Downloading, a
            // second Start for the same bundle takes the waiting branch instead of starting
            // another download.
            resourceBundleStore.StartBundleDownload(BundleName);

            broker.StartDownload(BundleName, IsProgressReportRequested, bundleDependencies);
        }

        void Broker_DownloadFailedInteractionType_InteractionHandler(Ace.Core.Notifications.INotification message)
        {
            // Order on failure: store updated, failure notification broadcast with the bundle
            // name, then Error.
            resourceBundleStore.OnDownloadFailed(BundleName);

            SendNotification(ActivatorConfigurator.ResourceBundleActionServiceBroker_DownloadFailedNotificationType, null, BundleName);

            Error();
        }

        void Broker_DownloadSuccesfullyFinishedInteractionType_InteractionHandler(Ace.Core.Notifications.INotification message)
        {
            // A Body of another type throws InvalidCastException here, before the store or any
            // listener hears of the finish; a null Body passes through as null content.
            var bundlContent = (IResourceBundleContent)message.Body;

            resourceBundleStore.OnDownloadFinished(BundleName);

            SendNotification(ActivatorConfigurator.ResourceBundleActionServiceBroker_DownloadSuccesfullyFinishedNotificationType, bundlContent, BundleName);

            Success();
        }

        void Broker_DownloadProgressChangedInteractionType_InteractionHandler(Ace.Core.Notifications.INotification message)
        {
            // Progress is only forwarded, tagged with the bundle name; it does not end the action.
            SendNotification(ActivatorConfigurator.ResourceBundleActionServiceBroker_DownloadProgressChangedNotificationType, message.Body, BundleName);
        }

        void ResourceBundleActionServiceBroker_DownloadSuccesfullyFinishedNotificationType_NotificationHandler(Ace.Core.Notifications.INotification notification)
        {
            // The flag limits this to actions that took the Downloading branch, and the Type must
            // equal BundleName, so results for other bundles are skipped.
            if (!isDownloadRequested || notification.Type != BundleName)
            {
                return;
            }

            Success();
        }

        void ResourceBundleActionServiceBroker_DownloadFailedNotificationType_NotificationHandler(Ace.Core.Notifications.INotification notification)
        {
            if (!isDownloadRequested || notification.Type != BundleName)
            {
                return;
            }

            Error();
        }
    }
}
