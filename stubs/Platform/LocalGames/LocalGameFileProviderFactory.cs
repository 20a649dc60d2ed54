// Stand-in for the native app's file providers of installed games: on-demand resources are the
// install folder on disk; zipped bundles are read through ZipFileProvider.
using System.Collections.Generic;
using System.IO;
using ElvaLor.Client.Services;
using Microsoft.Extensions.FileProviders;

namespace Platform
{
    public class LocalGameFileProviderFactory : ILocalGameFileProviderFactory
    {
        private readonly string installFolder;

        public LocalGameFileProviderFactory(string installFolder)
        {
            this.installFolder = installFolder;
        }

        public IFileProvider GetOnDemandResourcesFileProvider(string mountPath)
        {
            return new PhysicalFileProvider(Path.GetFullPath(Path.Combine(installFolder, mountPath ?? string.Empty)));
        }

        public IFileProvider GetZipResourcesFileProvider(string mountPath, List<string> zipsPath)
        {
            return new ZipFileProvider(mountPath, zipsPath);
        }

        public IFileProvider GetZipResourcesFileProvider(string mountPath, string zipPath)
        {
            return new ZipFileProvider(mountPath, new List<string> { zipPath });
        }
    }
}
