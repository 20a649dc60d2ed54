/*
 * Assembles a library manifest as a string-keyed dictionary: the constructor fills the version,
 * library-properties and exports entries, and Build adds the initialiser section before returning
 * the dictionary. All keys and the version text come from StringTable.
 */
namespace Ace
{
    using System.Collections.Generic;
    using Ace.Manifests;
    using global::CeenBridge;
    using global::Resources;

    internal class ManifestBuilder
    {
        private readonly Dictionary<string, object> _manifest;
        public ManifestBuilder(string name, string version, object exports)
        {
            _manifest = new Dictionary<string, object>();
            _manifest[StringTable.ManifestVersionKey()] = StringTable.ManifestVersion();
            _manifest[StringTable.LibraryPropertiesKey()] = new LibraryManifestLibraryProperties(name, version);
            _manifest[StringTable.ExportsKey()] = exports;
        }

        /// <summary>
        /// Build the manifest
        /// </summary>
        [System.ScriptNameAttribute(PreserveCase = true)]
        public Dictionary<string, object> Build()
        {
            // Each Build call sets the initialiser entry again and returns the same dictionary
            // instance, so callers of repeated builds share one mutable object.
            _manifest[StringTable.InitialiserSectionKey()] = ManifestSections.CreateInitialiser();
            return _manifest;
        }
    }
}
