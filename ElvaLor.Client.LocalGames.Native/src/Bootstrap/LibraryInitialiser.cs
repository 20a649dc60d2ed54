/*
 * Sets up the library from its context: registers the aliased action services, then hands the same
 * container to a new activator and initialises it.
 */
using Ace;
using Ace.CompilerServices;
using Ace.Library.Build.CompilerServices.Attributes;
using Ace.Libraries;

namespace Bootstrap
{
    internal class LibraryInitialiser
    {
        [RegisterLibraryInitialiserAttribute]
        public static void Initialise(ILibraryContext context)
        {
            ActionServiceRegistrar.RegisterServices(context.CoreContext.Container);
            Ace.Core.ILibraryActivator activator = new ServicesLibraryActivator();
            activator.SetContainer(context.CoreContext.Container);
            activator.Initialise();
        }
    }
}
