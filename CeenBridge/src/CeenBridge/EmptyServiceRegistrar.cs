/*
 * Register leaves the given service collection unchanged; LibraryInitialiser calls it before
 * running the activator.
 */
namespace CeenBridge
{
    using Microsoft.Extensions.DependencyInjection;

    internal static class EmptyServiceRegistrar
    {
        internal static void Register(IServiceCollection services)
        {
        }
    }
}
