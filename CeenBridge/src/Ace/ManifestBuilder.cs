namespace Ace
{
    using System.Collections.Generic;
    using Ace.Manifests;
    using global::CeenBridge;
    using global::Resources;

    /// <summary>
    /// Builds the dictionary handed to the host as this library's manifest, with keys and a fixed
    /// entry read from StringTable.
    /// </summary>
    internal class ManifestBuilder
    {
        private readonly Dictionary<string, object> _manifest;
        public ManifestBuilder(string name, string version, object exports)
        {
            _manifest = new Dictionary<string, object>();
            _manifest[StringTable.GetCachedText0()] = StringTable.GetCachedText1();
            _manifest[StringTable.GetCachedText2()] = new LibraryManifestLibraryProperties(name, version);
            _manifest[StringTable.GetCachedText3()] = exports;
        }

        /// <summary>
        /// Build the manifest
        /// </summary>
        [System.ScriptNameAttribute(PreserveCase = true)]
        public Dictionary<string, object> Build()
        {
            // The initialiser entry is only added here, so a manifest read before Build has no
            // initialiser.
            _manifest[StringTable.GetCachedText4()] = ManifestSections.CreateInitialiser();
            return _manifest;
        }
    }
}
