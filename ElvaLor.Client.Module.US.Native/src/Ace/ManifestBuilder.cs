/*
 * Builds a library manifest as a string-keyed dictionary. The constructor stores the manifest
 * version, the name and version properties, and the exports. Build then adds the initialiser and
 * action-services sections, with every key taken from ResourceStrings.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LibraryBootstrap;
using Resources;

namespace Ace
{
	internal class ManifestBuilder
	{
		private readonly Dictionary<string, object> sections;

		public ManifestBuilder(string name, string version, object exports)
		{
			sections = new Dictionary<string, object>();
			sections[ResourceStrings.ManifestVersionKey()] = ResourceStrings.ManifestVersion();
			sections[ResourceStrings.LibraryPropertiesKey()] = new Ace.Manifests.LibraryManifestLibraryProperties(name, version);
			sections[ResourceStrings.ExportsKey()] = exports;
		}

		[ScriptName(PreserveCase = true)]
		public Dictionary<string, object> Build()
		{
			// Build fills and returns the same dictionary, so each call overwrites these two
			// entries.
			sections[ResourceStrings.InitialiserSectionKey()] = InitialiserManifest.CreateInitialiserSection();
			sections[ResourceStrings.ActionServicesSectionKey()] = ActionServicesManifest.CreateActionServices();
			return sections;
		}
	}
}
