/*
 * Supplies the Initialiser manifest section as a delegate to LibraryInitialiser.Initialise, so the
 * manifest holds the method to run rather than its result.
 */
using System;

using Ace.Libraries;
using Ace.Library.Build.CompilerServices.Attributes.Manifest;

namespace LibraryBootstrap
{
	internal static class InitialiserManifest
	{
		[Ace.Library.Build.CompilerServices.Attributes.Manifest.ManifestSectionBuilder("Initialiser")]
		internal static Action<ILibraryContext> CreateInitialiserSection()
		{
			return LibraryInitialiser.Initialise;
		}
	}
}
