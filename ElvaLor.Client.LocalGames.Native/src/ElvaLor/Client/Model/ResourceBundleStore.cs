/*
 * Holds bundles by name and forwards each state change to the named ResourceBundle. Initialise
 * registers every configured bundle and then, when the platform already holds one's content,
 * assigns it at once. The methods that change state silently ignore unknown or null names.
 */
using System.Collections.Generic;
using ElvaLor.Client.Services;

namespace ElvaLor.Client.Model
{
    /// <summary>
    /// Keeps every registered bundle and its state; a bundle the platform already holds starts
    /// as saved.
    /// </summary>
    public class ResourceBundleStore : IResourceBundleStore
    {
        readonly Dictionary<string, ResourceBundle> bundles = new Dictionary<string, ResourceBundle>();

        public void Initialise(List<ResourceBundleConfiguration> configurations, IInstalledOnDemandResourceBundleProvider installedBundleProvider)
        {
            // Null configurations register nothing.
            foreach (var configuration in configurations ?? new List<ResourceBundleConfiguration>())
            {
                // Missing dependencies become an empty list, so a bundle always gets a list
                // object.
                RegisterBundle(configuration.BundleName, configuration.Version, configuration.SizeInBytes, configuration.BundleDependencies ?? new List<string>());

                // Without an installed bundle provider every bundle stays unsaved.
                if (installedBundleProvider != null
                    && installedBundleProvider.TryRetrieveInstalledOnDemandResourceBundleContent(configuration.BundleName, out var savedContent))
                {
                    // Runs after RegisterBundle, because assigning only reaches a bundle that is
                    // already registered.
                    AssignSavedBundleContent(configuration.BundleName, savedContent);
                }
            }
        }

        public IResourceBundle GetBundle(string bundleName)
        {
            return Find(bundleName);
        }

        /// <summary>
        /// Registering a name again replaces the bundle, and its state along with it.
        /// </summary>
        public void RegisterBundle(string bundleName, string version, int sizeInBytes = 0, List<string> bundleDependencies = null)
        {
            bundles[bundleName] = new ResourceBundle(bundleName, version, sizeInBytes, bundleDependencies);
        }

        public void StartBundleDownload(string bundleName)
        {
            // The null-conditional call makes an unknown name a no-op; this holds for every state
            // method here.
            Find(bundleName)?.StartDownload();
        }

        public void OnDownloadFinished(string bundleName)
        {
            Find(bundleName)?.OnDownloadFinished();
        }

        public void OnDownloadFailed(string bundleName)
        {
            Find(bundleName)?.OnDownloadFailed();
        }

        public void StartBundleSaving(string bundleName)
        {
            Find(bundleName)?.StartSaving();
        }

        public void AssignSavedBundleContent(string bundleName, ISavedResourceBundleContent savedContent)
        {
            Find(bundleName)?.AssignSavedContent(savedContent);
        }

        public void RemoveSavedBundleContent(string bundleName)
        {
            Find(bundleName)?.RemoveSavedContent();
        }

        ResourceBundle Find(string bundleName)
        {
            // Null-safe, because dictionary lookups do not accept a null key.
            return bundleName != null && bundles.TryGetValue(bundleName, out var bundle) ? bundle : null;
        }
    }
}
