/*
 * Supplies the ActionServices manifest section that ManifestBuilder.Build stores, returning a new,
 * empty ActionConfiguration list on each call.
 */
using System.Collections.Generic;
using Ace.ActionsIntents.Actions;
using Ace.Library.Build.CompilerServices.Attributes.Manifest;

namespace LibraryBootstrap
{
	internal static class ActionServicesManifest
	{
		[ManifestSectionBuilder("ActionServices")]
		internal static object CreateActionServices()
		{
			var actionServiceConfigurations = new List<ActionConfiguration>();
			return actionServiceConfigurations;
		}
	}
}
