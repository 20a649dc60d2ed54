/*
 * Hook for adding services to the library container before activation; RegisterServices adds
 * nothing.
 */
using Microsoft.Extensions.DependencyInjection;

namespace App.Bootstrap
{
    static class ServiceRegistrar
    {
        internal static void RegisterServices(IServiceCollection services)
        {
        }
    }
}
