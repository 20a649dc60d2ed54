/*
 * Sets up this library against the host's service container when it starts.
 */
using Ace.Libraries;

namespace LibraryBootstrap
{
	internal class LibraryInitialiser
	{
		[Ace.Library.Build.CompilerServices.Attributes.RegisterLibraryInitialiser]
		public static void Initialise(ILibraryContext context)
		{
			context.CoreContext.Container.RegisterServices();

			// RegisterServices has already run on the container by this point, and the activator
			// is handed that same container before Initialise is called.
			Ace.Core.ILibraryActivator libraryActivator = new AppLibraryActivator();
			libraryActivator.SetContainer(context.CoreContext.Container);
			libraryActivator.Initialise();
		}
	}
}
