/*
 * Wires the library into the host. InitialiserManifest hands LibraryRegistration.Initialise to the
 * manifest, and Initialise fills the core container in two passes: first the aliased single-use
 * services from RateMyAppServiceRegistrar, then the activator's singletons through
 * BeforeInitialise.
 */
using System;
using Ace;
using Ace.Core;
using Ace.Libraries;
using Ace.Library.Build.CompilerServices.Attributes;
using Ace.Library.Build.CompilerServices.Attributes.Manifest;
using Microsoft.Extensions.DependencyInjection;
using ElvaLor.Client.Logic.RateMyApp;
using ElvaLor.Client.Logic.RateMyApp.Strategies;
using ElvaLor.Client.Logic.Strategies;
using ElvaLor.Client.Logic.Helpers.LogicUtils;
using ElvaLor.Client.Logic.Helpers.WrapperVersion;

namespace Bootstrap {
    class RateMyAppLibraryActivator : AbstractLibraryActivator {
        protected override void BeforeInitialise(IServiceCollection services) {
services.AddSingleton(typeof(IRateMyAppRule), typeof(RateMyAppRule));
services.AddSingleton(typeof(IDateTimeProvider), typeof(DateTimeProvider));
services.AddSingleton(typeof(IWrapperVersionHelper), typeof(WrapperVersionHelper));
            // RateMyAppProxy is registered once under both interfaces it implements,
            // IRateMyAppProxy and IRateMyAppConditionProvider.
            services.AddSegregatedSingleton(typeof(RateMyAppProxy), new Type[] {
typeof(IRateMyAppProxy),
typeof(IRateMyAppConditionProvider),
});
            // The feedback strategy is listed under the negative-feedback interface, which
            // NegativeFeedbackWidgetMediator resolves, and under the simple input-text change
            // interface, and it also gets an alias token.
            services.AddSegregatedSingletonWithAlias(typeof(NegativeFeedbackInputStrategy), Token.NEGATIVE_FEEDBACK_INPUT_STRATEGY, new Type[] {
typeof(INegativeFeedbackInputStrategy),
typeof(ISimpleInputTextOnChangeStrategy),
});
        }
    }

    class LibraryRegistration {
        [RegisterLibraryInitialiser]
        public static void Initialise(ILibraryContext libraryContext) {
            RateMyAppServiceRegistrar.RegisterServices(libraryContext.CoreContext.Container);

            ILibraryActivator activator = new RateMyAppLibraryActivator();
            // The activator is given the container before Initialise is called; it is the same
            // container the registrar has just filled.
            activator.SetContainer(libraryContext.CoreContext.Container);
            activator.Initialise();
        }
    }

    static class InitialiserManifest {
        [ManifestSectionBuilder("Initialiser")]
        internal static Action<ILibraryContext> CreateInitialiser() {
            return LibraryRegistration.Initialise;
        }
    }
}
