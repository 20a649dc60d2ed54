/*
 * Registers the sixteen action service classes in the library's service collection, each under the
 * alias string that one entry's Performer names in ActionServiceManifest. LibraryInitialiser calls
 * this on the core container before it creates and initialises the activator. The method takes the
 * collection as a parameter and keeps no state of its own, and the registrations follow the same
 * order as the manifest entries.
 */
using Ace;
using Ace.Container;
using Microsoft.Extensions.DependencyInjection;
using ElvaLor.Client.Services;

namespace Bootstrap
{
    internal static class ActionServiceRegistrar
    {
        /// <summary>
        /// Every call passes the same class as both type arguments and the Singleton lifetime
        /// value; only the class and the alias vary from call to call.
        /// </summary>
        internal static void RegisterServices(IServiceCollection services)
        {
            // The alias string must equal the Performer of the matching ActionServiceManifest
            // entry character for character; renaming it on one side only leaves that manifest
            // entry with no service registered under its Performer.
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.DownloadOnDemandResourceBundleActionService),
                typeof(ElvaLor.Client.Services.DownloadOnDemandResourceBundleActionService),
                "resourcebundles.actions.downloadondemandbundle",
                LifetimeScopeEnum.Singleton
            );
            // Alias for the non-messaging bundled game URL service; the messaging variant
            // registered below uses a different class and an alias under the messaging prefix.
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.GetBundledGameUrlActionService),
                typeof(ElvaLor.Client.Services.GetBundledGameUrlActionService),
                "localgames.actions.getbundledgameurl",
                LifetimeScopeEnum.Singleton
            );
            // The nine Services.Messaging classes from here through StopLocalGameServer share the
            // localgames.messaging.messages.processing alias prefix.
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.Messaging.EmbeddedContentClosedMessageProcessingActionService),
                typeof(ElvaLor.Client.Services.Messaging.EmbeddedContentClosedMessageProcessingActionService),
                "localgames.messaging.messages.processing.embeddedcontentclosed",
                LifetimeScopeEnum.Singleton
            );
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.Messaging.GetBundledGamesMessageProcessingActionService),
                typeof(ElvaLor.Client.Services.Messaging.GetBundledGamesMessageProcessingActionService),
                "localgames.messaging.messages.processing.getbundledgames",
                LifetimeScopeEnum.Singleton
            );
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.Messaging.GetBundledGameUrlMessageProcessingActionService),
                typeof(ElvaLor.Client.Services.Messaging.GetBundledGameUrlMessageProcessingActionService),
                "localgames.messaging.messages.processing.getbundledgameurl",
                LifetimeScopeEnum.Singleton
            );
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.Messaging.InstallOnDemandResourceBundleMessageProcessingActionService),
                typeof(ElvaLor.Client.Services.Messaging.InstallOnDemandResourceBundleMessageProcessingActionService),
                "localgames.messaging.messages.processing.installondemandresourcebundle",
                LifetimeScopeEnum.Singleton
            );
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.Messaging.IsResourceBundleInstalledMessageProcessingActionService),
                typeof(ElvaLor.Client.Services.Messaging.IsResourceBundleInstalledMessageProcessingActionService),
                "localgames.messaging.messages.processing.isresourcebundleinstalled",
                LifetimeScopeEnum.Singleton
            );
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.Messaging.RemoveResourceBundleMessageProcessingActionService),
                typeof(ElvaLor.Client.Services.Messaging.RemoveResourceBundleMessageProcessingActionService),
                "localgames.messaging.messages.processing.removeresourcebundle",
                LifetimeScopeEnum.Singleton
            );
            // This class name ends in MessageActionService, without Processing, yet its alias
            // still uses the processing prefix; the alias, not the class name, is what the
            // manifest's Performer has to match.
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.Messaging.SendBundleInstallProgressChangedMessageActionService),
                typeof(ElvaLor.Client.Services.Messaging.SendBundleInstallProgressChangedMessageActionService),
                "localgames.messaging.messages.processing.sendbundleinstallprogresschanged",
                LifetimeScopeEnum.Singleton
            );
            // Start and stop each have two registrations: this messaging one and a
            // localgames.actions one further down, with different classes and aliases.
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.Messaging.StartLocalGameServerMessageProcessingActionService),
                typeof(ElvaLor.Client.Services.Messaging.StartLocalGameServerMessageProcessingActionService),
                "localgames.messaging.messages.processing.startlocalgameserver",
                LifetimeScopeEnum.Singleton
            );
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.Messaging.StopLocalGameServerMessageProcessingActionService),
                typeof(ElvaLor.Client.Services.Messaging.StopLocalGameServerMessageProcessingActionService),
                "localgames.messaging.messages.processing.stoplocalgameserver",
                LifetimeScopeEnum.Singleton
            );
            // The remove, retrieve and save bundle services share the resourcebundles.actions
            // prefix with the download service at the top.
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.RemoveOnDemandResourceBundleActionService),
                typeof(ElvaLor.Client.Services.RemoveOnDemandResourceBundleActionService),
                "resourcebundles.actions.removeondemandbundle",
                LifetimeScopeEnum.Singleton
            );
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.RetrieveOnDemandResourceBundleActionService),
                typeof(ElvaLor.Client.Services.RetrieveOnDemandResourceBundleActionService),
                "resourcebundles.actions.retrieveondemandbundle",
                LifetimeScopeEnum.Singleton
            );
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.SaveOnDemandResourceBundleActionService),
                typeof(ElvaLor.Client.Services.SaveOnDemandResourceBundleActionService),
                "resourcebundles.actions.saveondemandbundle",
                LifetimeScopeEnum.Singleton
            );
            // The manifest entries whose Performer matches this alias and the stop alias below are
            // the only two that list a required property.
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.StartLocalGameServerActionService),
                typeof(ElvaLor.Client.Services.StartLocalGameServerActionService),
                "localgames.actions.startlocalgameserver",
                LifetimeScopeEnum.Singleton
            );
            // A new action service needs both a call here and a manifest entry whose Performer
            // equals its alias.
            services.AddAliasedWithLifetime
            (
                typeof(ElvaLor.Client.Services.StopLocalGameServerActionService),
                typeof(ElvaLor.Client.Services.StopLocalGameServerActionService),
                "localgames.actions.stoplocalgameserver",
                LifetimeScopeEnum.Singleton
            );
        }
    }
}
