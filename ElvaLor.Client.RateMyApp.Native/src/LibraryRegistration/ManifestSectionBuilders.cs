/*
 * Supplies the initialiser and action-services manifest sections that ManifestBuilder.Build places
 * under their keys.
 */
using System;
using System.Collections.Generic;
using Ace.ActionsIntents.Actions;
using Ace.Libraries;
using Ace.Library.Build.CompilerServices.Attributes.Manifest;
using Resources;

namespace LibraryRegistration
{
    internal static class InitialiserSectionBuilder
    {
        [ManifestSectionBuilder("Initialiser")]
        internal static Action<ILibraryContext> CreateInitialiser()
        {
            // Returns the delegate rather than calling it, so container registration happens only
            // when the host invokes the initialiser.
            return LibraryInitialiser.Initialise;
        }
    }

    internal static class ActionServicesSectionBuilder
    {
        [ManifestSectionBuilder("ActionServices")]
        internal static object CreateActionConfigurations()
        {
            var actionConfigurations = new List<ActionConfiguration>()
            {
                BuildDefaultActionConfiguration(),
            };

            return actionConfigurations;
        }

        private static ActionConfiguration BuildDefaultActionConfiguration()
        {
            // The single action's Name matches the value the messaging map points to, and its
            // Performer matches the container alias; it requires no properties and has no
            // validators or defaults.
            return new ActionConfiguration()
            {
                Name = StringTable.ActionName(),
                Performer = StringTable.Performer(),
                PlatformPerformer = null,
                RequiredProperties = new string[0],
                Validators = new string[] {
                },
                DefaultProperties = new Dictionary<string, object>()
            };
        }
    }
}
