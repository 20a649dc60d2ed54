/*
 * Builds the list of action configurations for the manifest's action services section, one per
 * action this library exposes. Each entry pairs an action Name with a Performer string that equals
 * an alias registered in ActionServiceRegistrar, which is what links the action to a concrete
 * service class. Eight of the Names are also the targets of the messaging map in
 * ManifestSectionBuilder, so incoming message names route to them. Entries are built in separate
 * brace blocks of the same shape, in the same order as the registrations, and the method keeps no
 * state and returns a fresh list on each call.
 */
using Ace;
using Ace.Library.Build.CompilerServices.Attributes.Manifest;
using System.Collections.Generic;

namespace Bootstrap
{
    internal static class ActionServiceManifest
    {
        [ManifestSectionBuilderAttribute("ActionServices")]
        internal static object BuildActionServiceSection()
        {
            // The list is typed to ActionConfiguration but returned as object, so ManifestBuilder
            // stores it in its dictionary without depending on the element type.
            var sect = new List<Ace.ActionsIntents.Actions.ActionConfiguration>();

            //resourcebundles.actions.downloadondemandbundle

            {
                // Each block has its own braces so the same local name actionConfig can be
                // declared again in the next block; every entry is a new object, never shared with
                // another entry.
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                // Name is the Performer string plus a verb suffix, here .download; the messaging
                // map in ManifestSectionBuilder points at actions by this full form, while
                // Performer must equal a registrar alias.
                actionConfig.Name = "resourcebundles.actions.downloadondemandbundle.download";
                actionConfig.Performer = "resourcebundles.actions.downloadondemandbundle";

                // Every entry sets PlatformPerformer to null explicitly.
                actionConfig.PlatformPerformer = null;

                // Empty arrays rather than null are given for RequiredProperties and Validators,
                // and a new empty dictionary for DefaultProperties, so this action lists no
                // required inputs, validators or defaults; because each entry gets its own
                // dictionary, adding a default to one entry does not add it to the others.
                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                // Adding order sets list order; the entries follow the same order as the calls in
                // ActionServiceRegistrar.
                sect.Add(actionConfig);
            }

            //localgames.actions.getbundledgameurl

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                // This Name, under localgames.actions, differs from the messaging entry for the
                // same verb further down, which sits under
                // localgames.messaging.messages.processing and is the one the messaging map uses.
                actionConfig.Name = "localgames.actions.getbundledgameurl.get";
                actionConfig.Performer = "localgames.actions.getbundledgameurl";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }

            //localgames.messaging.messages.processing.embeddedcontentclosed

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                // The nine entries from here through stoplocalgameserver share the
                // localgames.messaging.messages.processing prefix and match the nine services in
                // the Services.Messaging namespace of the registrar.
                actionConfig.Name = "localgames.messaging.messages.processing.embeddedcontentclosed.process";
                actionConfig.Performer = "localgames.messaging.messages.processing.embeddedcontentclosed";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //localgames.messaging.messages.processing.getbundledgames

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                // This Name must match exactly the value the messaging map gives for
                // GetBundledGamesMessageProcessingActionName; changing either string alone leaves
                // that message with no matching action Name.
                actionConfig.Name = "localgames.messaging.messages.processing.getbundledgames.process";
                actionConfig.Performer = "localgames.messaging.messages.processing.getbundledgames";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //localgames.messaging.messages.processing.getbundledgameurl

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                actionConfig.Name = "localgames.messaging.messages.processing.getbundledgameurl.process";
                actionConfig.Performer = "localgames.messaging.messages.processing.getbundledgameurl";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //localgames.messaging.messages.processing.installondemandresourcebundle

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                actionConfig.Name = "localgames.messaging.messages.processing.installondemandresourcebundle.process";
                actionConfig.Performer = "localgames.messaging.messages.processing.installondemandresourcebundle";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //localgames.messaging.messages.processing.isresourcebundleinstalled

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                actionConfig.Name = "localgames.messaging.messages.processing.isresourcebundleinstalled.process";
                actionConfig.Performer = "localgames.messaging.messages.processing.isresourcebundleinstalled";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //localgames.messaging.messages.processing.removeresourcebundle

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                actionConfig.Name = "localgames.messaging.messages.processing.removeresourcebundle.process";
                actionConfig.Performer = "localgames.messaging.messages.processing.removeresourcebundle";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //localgames.messaging.messages.processing.sendbundleinstallprogresschanged

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                // Unlike the other messaging-prefixed entries this one ends in .send instead of
                // .process and is not a value in the messaging map, so no incoming message name
                // routes to it through that map.
                actionConfig.Name = "localgames.messaging.messages.processing.sendbundleinstallprogresschanged.send";
                actionConfig.Performer = "localgames.messaging.messages.processing.sendbundleinstallprogresschanged";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //localgames.messaging.messages.processing.startlocalgameserver

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                actionConfig.Name = "localgames.messaging.messages.processing.startlocalgameserver.process";
                actionConfig.Performer = "localgames.messaging.messages.processing.startlocalgameserver";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //localgames.messaging.messages.processing.stoplocalgameserver

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                actionConfig.Name = "localgames.messaging.messages.processing.stoplocalgameserver.process";
                actionConfig.Performer = "localgames.messaging.messages.processing.stoplocalgameserver";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //resourcebundles.actions.removeondemandbundle

            {
                // Remove, retrieve and save, like download, sit under resourcebundles.actions and
                // resolve to service classes directly in ElvaLor.Client.Services rather than its
                // Messaging namespace.
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                // The verb suffix here is removeremovableresourcebundle rather than a single word,
                // so a caller performing this action must use that full Name.
                actionConfig.Name = "resourcebundles.actions.removeondemandbundle.removeremovableresourcebundle";
                actionConfig.Performer = "resourcebundles.actions.removeondemandbundle";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //resourcebundles.actions.retrieveondemandbundle

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                actionConfig.Name = "resourcebundles.actions.retrieveondemandbundle.retrieve";
                actionConfig.Performer = "resourcebundles.actions.retrieveondemandbundle";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //resourcebundles.actions.saveondemandbundle

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                actionConfig.Name = "resourcebundles.actions.saveondemandbundle.save";
                actionConfig.Performer = "resourcebundles.actions.saveondemandbundle";

                actionConfig.PlatformPerformer = null;

                actionConfig.RequiredProperties = new string[] { };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //localgames.actions.startlocalgameserver

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                // The two server actions under localgames.actions are the only entries in this
                // list with a required property.
                actionConfig.Name = "localgames.actions.startlocalgameserver.start";
                actionConfig.Performer = "localgames.actions.startlocalgameserver";

                actionConfig.PlatformPerformer = null;

                // RequiredProperties lists one property name, taken from the
                // GameCNameAttributeName constant; a caller performing this action is expected to
                // supply a value under that key.
                actionConfig.RequiredProperties = new string[] { Models.ActivatorConfigurator.GameCNameAttributeName };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }
            //localgames.actions.stoplocalgameserver

            {
                var actionConfig = new Ace.ActionsIntents.Actions.ActionConfiguration();
                actionConfig.Name = "localgames.actions.stoplocalgameserver.stop";
                actionConfig.Performer = "localgames.actions.stoplocalgameserver";

                actionConfig.PlatformPerformer = null;

                // Same single required property as the start action, so start and stop requests
                // carry the same key.
                actionConfig.RequiredProperties = new string[] { Models.ActivatorConfigurator.GameCNameAttributeName };
                actionConfig.Validators = new string[] { };
                actionConfig.DefaultProperties = new System.Collections.Generic.Dictionary<string, object>();

                sect.Add(actionConfig);
            }

            // Returns sixteen entries, one for each alias registered in ActionServiceRegistrar.
            return sect;
        }
    }
}
