/*
 * Assembles the library's manifest as a string-keyed dictionary whose keys all come from
 * StringTable. The constructor stores the manifest version, a properties object built from name
 * and version, and the caller's exports. Build then adds the initialiser delegate and the action
 * services list, and returns the same dictionary it filled. Calling Build again overwrites those
 * last two entries with fresh values rather than adding new ones.
 */
namespace Ace
{
    class ManifestBuilder
    {
        readonly global::System.Collections.Generic.Dictionary<string, object> _manifestSectionData;

        public ManifestBuilder(string name, string version, object exports)
        {
            this._manifestSectionData = new global::System.Collections.Generic.Dictionary<string, object>();

            this._manifestSectionData[global::App.Strings.StringTable.GetManifestVersionKey()] = global::App.Strings.StringTable.GetManifestVersion();
            this._manifestSectionData[global::App.Strings.StringTable.GetPropertiesKey()] = new global::Ace.Manifests.LibraryManifestLibraryProperties(name, version);
            this._manifestSectionData[global::App.Strings.StringTable.GetExportsKey()] = exports;
        }

        [ScriptName(PreserveCase = true)]
        public global::System.Collections.Generic.Dictionary<string, object> Build()
        {
            this._manifestSectionData[global::App.Strings.StringTable.GetInitialiserKey()] = global::App.Bootstrap.InitialiserManifestSection.CreateInitialiserSection();
            this._manifestSectionData[global::App.Strings.StringTable.GetActionServicesKey()] = global::App.Bootstrap.ActionServicesManifestSection.CreateActionServices();

            return this._manifestSectionData;
        }
    }
}
