// Stand-in for the native app's record of on-demand bundles already on the device: a bundle is
// installed when its install folder holds its version file.
using System.IO;
using ElvaLor.Client.Model;
using ElvaLor.Client.Services;

namespace Platform
{
    public class InstalledOnDemandResourceBundleProvider : IInstalledOnDemandResourceBundleProvider
    {
        private readonly ILocalGameInstallLocationProvider locations;

        public InstalledOnDemandResourceBundleProvider(ILocalGameInstallLocationProvider locations)
        {
            this.locations = locations;
        }

        public bool TryRetrieveInstalledOnDemandResourceBundleContent(string bundleName, out ISavedResourceBundleContent savedContent)
        {
            var directory = locations.GetGameInstallDirectory(bundleName);
            var versionFile = Path.Combine(directory, locations.GetGameVersionFileSubPath(bundleName));
            savedContent = File.Exists(versionFile) ? new SavedResourceBundleContent(File.ReadAllText(versionFile).Trim(), directory) : null;
            return savedContent != null;
        }
    }
}
