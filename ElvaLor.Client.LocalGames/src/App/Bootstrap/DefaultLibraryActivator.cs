/*
 * Supplies the activator used at start-up; its BeforeInitialise hook adds nothing to the service
 * collection.
 */
using Ace;
using Microsoft.Extensions.DependencyInjection;

namespace App.Bootstrap
{
    internal class DefaultLibraryActivator: AbstractLibraryActivator
    {
        protected override void BeforeInitialise(IServiceCollection services)
        {
        }
    }
}
