// Stand-in for the native app's install locations of on-demand bundles: each bundle is a folder
// under one install folder, with its version file and, for a zipped bundle, "<bundle>.zip".
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvaLor.Client.Services;

namespace Platform
{
    public class LocalGameInstallLocationProvider : ILocalGameInstallLocationProvider
    {
        public const string VersionFileName = "version.txt";

        public LocalGameInstallLocationProvider(string installFolder)
        {
            InstallFolder = installFolder;
        }

        public string InstallFolder { get; }

        public string GetGameInstallDirectory(string bundleName)
        {
            return Path.Combine(InstallFolder, bundleName);
        }

        public string GetGameInstallFile(string bundleName)
        {
            return Path.Combine(GetGameInstallDirectory(bundleName), bundleName + ".zip");
        }

        /// <summary>The installed zip files of the bundle and its dependencies.</summary>
        public List<string> GetGameAllInstallFiles(string bundleName, List<string> bundleDependencies)
        {
            return new[] { bundleName }.Concat(bundleDependencies ?? new List<string>())
                .Select(GetGameInstallFile)
                .Where(File.Exists)
                .ToList();
        }

        public string GetGameVersionFileSubPath(string bundleName)
        {
            return VersionFileName;
        }
    }
}
