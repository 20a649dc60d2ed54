/*
 * Builds a bundle's saved content from its install directory and the version text stored inside
 * it. The version file path is the directory combined with the bundle's version-file sub-path. If
 * that file is absent, the method returns false with null content; otherwise the file's trimmed
 * text becomes the version, so "1.4\n" gives "1.4".
 */
using System.IO;
using ElvaLor.Client.Model;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Saves a downloaded bundle: its content is taken from the bundle's install directory, with
    /// the version its version file holds.
    /// </summary>
    public class SaveOnDemandResourceBundleActionServiceBroker : ISaveOnDemandResourceBundleActionServiceBroker
    {
        readonly ILocalGameInstallLocationProvider installLocationProvider;

        public SaveOnDemandResourceBundleActionServiceBroker(ILocalGameInstallLocationProvider installLocationProvider)
        {
            this.installLocationProvider = installLocationProvider;
        }

        public bool TrySaveOnDemandResourceBundle(IResourceBundle bundle, out ISavedResourceBundleContent savedContent)
        {
            savedContent = null;
            var installDirectory = installLocationProvider.GetGameInstallDirectory(bundle.BundleName);
            var versionFile = Path.Combine(installDirectory, installLocationProvider.GetGameVersionFileSubPath(bundle.BundleName));
            if (!File.Exists(versionFile))
            {
                return false;
            }

            savedContent = new SavedResourceBundleContent(File.ReadAllText(versionFile).Trim(), installDirectory);
            return true;
        }
    }
}
