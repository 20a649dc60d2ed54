/*
 * Runs when the library is initialised. Services are first registered into the core container, and
 * then a DefaultLibraryActivator is given that same container and initialised, so anything
 * ServiceRegistrar adds is already present when the activator starts.
 */
using System;

using Ace.Core;
using Ace.Library.Build.CompilerServices.Attributes;
using Ace.Libraries;

namespace App.Bootstrap
{
    class LibraryInitialiser
    {
        [RegisterLibraryInitialiser]
        public static void Initialise(ILibraryContext context)
        {
            ServiceRegistrar.RegisterServices(context.CoreContext.Container);
            
            //Configure Internal Activator
            ILibraryActivator internalLibraryActivator = new DefaultLibraryActivator();
            internalLibraryActivator.SetContainer(context.CoreContext.Container);
            internalLibraryActivator.Initialise();
        }
    }
}
