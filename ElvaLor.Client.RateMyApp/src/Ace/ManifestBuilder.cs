/*
 * Assembles the library manifest as a string-keyed dictionary: the constructor fills in the
 * manifest version, library properties and exports, and Build adds the initialiser and
 * action-service sections, then returns that same dictionary.
 */
using System.Collections.Generic;
using Ace.Manifests;
using StringTables;

namespace Ace {
    internal class ManifestBuilder {
        private readonly Dictionary<string, object> manifest;

        public ManifestBuilder(string name, string version, object exports) {
            this.manifest = new Dictionary<string, object>();
            this.manifest[StringTable.ManifestVersionKey()] = StringTable.ManifestVersion();
            this.manifest[StringTable.LibraryPropertiesKey()] = new LibraryManifestLibraryProperties(name, version);
            this.manifest[StringTable.ExportsKey()] = exports;
        }

        [ScriptName(PreserveCase = true)]
        public Dictionary<string, object> Build() {
            // Build returns the live dictionary, so calling it again overwrites these two sections
            // on the same instance.
            this.manifest[StringTable.InitialiserSectionKey()] = Bootstrap.InitialiserManifest.CreateInitialiser();
            this.manifest[StringTable.ActionServicesSectionKey()] = Bootstrap.ActionServiceManifest.CreateActionServices();
            return this.manifest;
        }
    }
}
