/*
 * Assembles a library manifest as a string-keyed dictionary: the constructor stores version,
 * library properties and exports, and Build adds the messaging, initialiser and action-services
 * sections before returning it.
 */
using System.Collections.Generic;
using Ace.Manifests;
using LibraryRegistration;
using Resources;

namespace Ace
{
    internal class ManifestBuilder
    {
        private readonly Dictionary<string, object> _result;

        public ManifestBuilder(string name, string version, object exports)
        {
            _result = new Dictionary<string, object>();
            _result[StringTable.ManifestVersionKey()] = StringTable.ManifestVersion();
            _result[StringTable.LibraryPropertiesKey()] = new LibraryManifestLibraryProperties(name, version);
            _result[StringTable.ExportsKey()] = exports;
        }

        [ScriptName(PreserveCase = true)]
        public Dictionary<string, object> Build()
        {
            // Build writes into the same dictionary on each call, so repeated calls overwrite
            // these three keys and return the same instance.
            _result[StringTable.MessagingSectionKey()] = global::ManifestSectionBuilder.BuildMessagingConfigurationSection();
            _result[StringTable.InitialiserSectionKey()] = InitialiserSectionBuilder.CreateInitialiser();
            _result[StringTable.ActionServicesSectionKey()] = ActionServicesSectionBuilder.CreateActionConfigurations();
            return _result;
        }
    }
}
