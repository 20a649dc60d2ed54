/*
 * Wires the library into the host. ManifestSections hands LibraryInitialiser.Initialise to the
 * manifest as its initialiser. When it runs, Initialise calls the empty registrar and then sets up
 * and initialises a WebServerLibraryActivator on the core context's container.
 */
namespace CeenBridge
{
    using Ace.Core;
    using Ace.Library.Build.CompilerServices.Attributes.Manifest;
    using Microsoft.Extensions.DependencyInjection;
    using ILibraryContext = Ace.Libraries.ILibraryContext;

    internal class LibraryInitialiser
    {
        /// <param name="context"></param>
        [Ace.Library.Build.CompilerServices.Attributes.RegisterLibraryInitialiser]
        public static void Initialise(ILibraryContext context)
        {
            EmptyServiceRegistrar.Register(context.CoreContext.Container);

            ILibraryActivator activator = new WebServerLibraryActivator();
            activator.SetContainer(context.CoreContext.Container);
            activator.Initialise();
        }
    }

    internal static class ManifestSections
    {
        [Ace.Library.Build.CompilerServices.Attributes.Manifest.ManifestSectionBuilder("Initialiser")]
        internal static System.Action<Ace.Libraries.ILibraryContext> CreateInitialiser()
        {
            return LibraryInitialiser.Initialise;
        }
    }
}
