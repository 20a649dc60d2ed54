/*
 * Action that saves a downloaded bundle by name. An unknown bundle fails with 1101, and a bundle
 * that is already saved succeeds at once. Otherwise the store is told that saving has started, the
 * broker is asked for the saved content, and on success that content is assigned to the bundle.
 */
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Saves a downloaded bundle through the save broker; a bundle already saved succeeds at once,
    /// and a failed save leaves the bundle pending.
    /// </summary>
    public class SaveOnDemandResourceBundleActionService : AbstractActionService
    {
        readonly IResourceBundleStore resourceBundleStore;
        readonly ISaveOnDemandResourceBundleActionServiceBroker broker;

        public string BundleName
        {
            get
            {
                return Properties.GetString(ActivatorConfigurator.PropertyNameInputBundleName);
            }
        }

        public SaveOnDemandResourceBundleActionService(IResourceBundleStore bundleStore, ISaveOnDemandResourceBundleActionServiceBroker broker)
        {
            this.resourceBundleStore = bundleStore;
            this.broker = broker;
        }

        protected override void Start()
        {
            var resourceBundle = resourceBundleStore.GetBundle(BundleName);
            if (resourceBundle == null)
            {
                SendSystemError(1101, "GetBundle");
                return;
            }

            if (resourceBundle.IsSaved)
            {
                Success();
                return;
            }

            // Saving is marked as started before the broker runs, so a failed attempt is undone by
            // the removal below before the 1103 error is set.
            resourceBundleStore.StartBundleSaving(BundleName);
            if (!broker.TrySaveOnDemandResourceBundle(resourceBundle, out var savedContent))
            {
                resourceBundleStore.RemoveSavedBundleContent(BundleName);
                SendSystemError(1103, "TrySaveOnDemandResourceBundle");
                return;
            }

            resourceBundleStore.AssignSavedBundleContent(BundleName, savedContent);
            Success();
        }

        void SendSystemError(int errorCode, string message)
        {
            Properties[ActivatorConfigurator.PropertyNameOutputErrorCode] = errorCode;
            Properties[ActivatorConfigurator.PropertyNameOutputErrorMessage] = message;

            Error();
        }
    }
}
