using System.Collections.Generic;

namespace ElvaLor.Client.Model
{
    /// <summary>
    /// One bundle of the "ResourceBundles" configuration section.
    /// </summary>
    public class ResourceBundleConfiguration
    {
        public string BundleName { get; set; }
        public string Version { get; set; }
        public int SizeInBytes { get; set; }
        public List<string> BundleDependencies { get; set; }
    }
}
