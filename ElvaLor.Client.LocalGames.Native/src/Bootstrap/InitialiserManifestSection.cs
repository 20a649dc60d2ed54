/*
 * Returns LibraryInitialiser.Initialise as an uncalled delegate, which ManifestBuilder stores
 * under its initialiser key.
 */
using System;
using Ace.Library.Build.CompilerServices.Attributes.Manifest;
using Ace.Libraries;

namespace Bootstrap
{
    internal static class InitialiserManifestSection
    {
        [ManifestSectionBuilderAttribute("Initialiser")]
        internal static Action<ILibraryContext> GetInitialiserSection()
        {
            return LibraryInitialiser.Initialise;
        }
    }
}
