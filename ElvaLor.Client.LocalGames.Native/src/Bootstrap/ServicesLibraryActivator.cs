/*
 * Adds this library's stores and brokers to the container before initialisation and loads the two
 * bundle and game stores from configuration afterwards. Both overrides are hooks of
 * AbstractLibraryActivator, and each calls the base version first.
 */
using Ace;
using Ace.CompilerServices;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using ElvaLor.Client.Model;
using ElvaLor.Client.Services;

namespace Bootstrap
{
    internal sealed class ServicesLibraryActivator
        : AbstractLibraryActivator
    {
        protected override void BeforeInitialise(IServiceCollection services)
        {
            base.BeforeInitialise(services);
            // Each segregated singleton lists the interfaces it is exposed through;
            // ResourceBundleStore is given three, LocalGamesStore and LocalWebServerStore one
            // each.
            services.AddSegregatedSingleton(typeof(LocalGamesStore), new Type[] { typeof(ILocalGamesProvider) });
            services.AddSegregatedSingleton(typeof(ResourceBundleStore), new Type[] { typeof(IResourceBundleStore), typeof(IResourceBundleProvider), typeof(IResourceBundleRegister) });
            services.AddSingleton<ISaveOnDemandResourceBundleActionServiceBroker, SaveOnDemandResourceBundleActionServiceBroker>();
            services.AddSingleton<IBundledGameViewDataStore, BundledGameViewDataStore>();
            services.AddSegregatedSingleton(typeof(LocalWebServerStore), new Type[] { typeof(ElvaLor.Client.Serving.Model.ILocalWebServerInfoProvider) });
        }

        protected override void AfterInitialise(IServiceProvider serviceProvider)
        {
            base.AfterInitialise(serviceProvider);

            // GetService returns null when the type has no registration, in which case the
            // Initialise call below throws.
            var localGamesStore = serviceProvider.GetService<LocalGamesStore>();
            localGamesStore.Initialise(GetConfigurationSection<System.Collections.Generic.List<LocalGameModel>>("LocalGames"));

            var resourceBundleStore = serviceProvider.GetService<ResourceBundleStore>();
            // The ResourceBundles configuration list and the resolved installed-bundle provider
            // are passed together; the provider argument is null if nothing is registered for that
            // interface.
            resourceBundleStore.Initialise(
                GetConfigurationSection<System.Collections.Generic.List<ResourceBundleConfiguration>>("ResourceBundles"),
                serviceProvider.GetService<IInstalledOnDemandResourceBundleProvider>());
        }
    }
}
