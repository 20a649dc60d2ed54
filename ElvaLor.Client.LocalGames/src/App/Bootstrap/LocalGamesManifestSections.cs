/*
 * Builds the two manifest sections that ManifestBuilder.Build adds. The initialiser section is a
 * delegate to LibraryInitialiser.Initialise that takes the library context. The action services
 * section is a new empty list on each call, so no action configurations are declared.
 */
using Ace.ActionsIntents.Actions;
using Ace.Library.Build.CompilerServices.Attributes.Manifest;
using System;
using System.Collections.Generic;

namespace App.Bootstrap
{
    #region Initialiser

    static class InitialiserManifestSection
    {
        [ManifestSectionBuilder("Initialiser")]
        internal static Action<Ace.Libraries.ILibraryContext> CreateInitialiserSection()
        {
            return LibraryInitialiser.Initialise;
        }
    }

    #endregion

    #region ActionServices

    static class ActionServicesManifestSection
    {
        [ManifestSectionBuilder("ActionServices")]
        internal static object CreateActionServices()
        {
            var services = new List<ActionConfiguration>();

            return services;
        }
    }

    #endregion
}
