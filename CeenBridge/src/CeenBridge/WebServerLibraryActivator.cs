/*
 * Registers CeenWebServer and MimeTypeMap as singletons, so the ElvaLor web server and MIME map
 * interfaces resolve to this library's implementations.
 */
namespace CeenBridge
{
    using Ace;
    using Microsoft.Extensions.DependencyInjection;
    using IWebServer = ElvaLor.Client.Serving.IWebServer;

    internal sealed class WebServerLibraryActivator : AbstractLibraryActivator
    {
        protected override void BeforeInitialise(Microsoft.Extensions.DependencyInjection.IServiceCollection services)
        {
            // The base registrations run first, and the two singletons are added after them.
            base.BeforeInitialise(services);
            services.AddSingleton<IWebServer, CeenWebServer>();
            services.AddSingleton<ElvaLor.Client.Serving.IMimeTypeMap, MimeTypeMap>();
        }
    }
}
