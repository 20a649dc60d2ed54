/*
 * Library initialisation registers the rating request action service in the host's dependency
 * container.
 */
using Ace;
using Ace.Container;
using Ace.Library.Build.CompilerServices.Attributes;
using Ace.Libraries;
using Microsoft.Extensions.DependencyInjection;
using Resources;
using ElvaLor.Client.RateMyApp.Messaging;

namespace LibraryRegistration
{
    internal class LibraryInitialiser
    {
        [RegisterLibraryInitialiser]
        public static void Initialise(ILibraryContext context)
        {
            ContainerRegistration.RegisterServices(context.CoreContext.Container);
        }
    }

    internal static class ContainerRegistration
    {
        internal static void RegisterServices(IServiceCollection services)
        {
            // Registered as a singleton under the alias StringTable.Performer(), the same string
            // the action configuration uses as its Performer, which ties that action to this
            // service.
            services.AddAliasedWithLifetime(typeof(RequestAppRatingMessageProcessingActionService), typeof(RequestAppRatingMessageProcessingActionService), StringTable.Performer(), LifetimeScopeEnum.Singleton);
        }
    }
}
