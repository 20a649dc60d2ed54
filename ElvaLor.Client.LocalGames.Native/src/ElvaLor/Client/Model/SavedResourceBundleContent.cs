using System.IO;

namespace ElvaLor.Client.Model
{
    /// <summary>
    /// A bundle's content saved in its install directory; disposing it releases the content,
    /// which removes the directory.
    /// </summary>
    public class SavedResourceBundleContent : ISavedResourceBundleContent
    {
        public SavedResourceBundleContent(string version, string installDirectory)
        {
            Version = version;
            InstallDirectory = installDirectory;
        }

        public string Version { get; }
        public string InstallDirectory { get; }

        public void Dispose()
        {
            if (Directory.Exists(InstallDirectory))
            {
                Directory.Delete(InstallDirectory, true);
            }
        }
    }
}
