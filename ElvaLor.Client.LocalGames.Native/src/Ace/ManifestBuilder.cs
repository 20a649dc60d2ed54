/*
 * Assembles the library manifest as a string-keyed dictionary: the constructor fills the version,
 * library and exports entries, and Build adds the messaging, initialiser and action service
 * sections from the static section builders.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Ace
{
    internal class ManifestBuilder
    {
        readonly Dictionary<string, object> manifest;
        public ManifestBuilder(string name, string version, object exports)
        {
            manifest = new Dictionary<string, object>();
            manifest["manifestVersion"] = "2018-03-03dot830dotBuild002dot80건";
            manifest["library"] = new Ace.Manifests.LibraryManifestLibraryProperties(name, version);
            manifest["exports"] = exports;
        }

        [ScriptName(PreserveCase = true)]
        public Dictionary<string, object> Build()
        {
            // Indexer assignment replaces existing keys, so calling Build again rebuilds these
            // three sections and returns the same dictionary instance.
            manifest["messaging"] = global::ManifestSectionBuilder.BuildMessagingConfigurationSection();
            manifest["initialiser"] = Bootstrap.InitialiserManifestSection.GetInitialiserSection();
            manifest["actionServices"] = Bootstrap.ActionServiceManifest.BuildActionServiceSection();

            return manifest;
        }
    }
}
