/*
 * Action that releases a bundle's saved content by name: an unknown bundle fails with 1101 and
 * "GetBundle" in the output properties, and a known bundle has its saved content removed and
 * succeeds.
 */
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Releases a bundle's saved content, which leaves the bundle pending.
    /// </summary>
    public class RemoveOnDemandResourceBundleActionService : AbstractActionService
    {
        readonly IResourceBundleStore resourceBundleStore;

        public string BundleName
        {
            get
            {
                return Properties.GetString(ActivatorConfigurator.PropertyNameInputBundleName);
            }
        }

        public RemoveOnDemandResourceBundleActionService(IResourceBundleStore bundleStore)
        {
            this.resourceBundleStore = bundleStore;
        }

        protected override void Start()
        {
            // The check covers only unknown bundles; a known bundle with no saved content still
            // goes on to removal and success.
            if (resourceBundleStore.GetBundle(BundleName) == null)
            {
                Properties[ActivatorConfigurator.PropertyNameOutputErrorCode] = 1101;
                Properties[ActivatorConfigurator.PropertyNameOutputErrorMessage] = "GetBundle";
                Error();
                return;
            }

            resourceBundleStore.RemoveSavedBundleContent(BundleName);
            Success();
        }
    }
}
