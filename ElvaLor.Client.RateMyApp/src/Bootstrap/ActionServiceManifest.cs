/*
 * Produces the action-services section of the manifest as a list of four action configurations,
 * each pairing an action name with a performer alias. The performer values are the same tokens
 * RateMyAppServiceRegistrar uses as aliases, so each action name leads to one registered service
 * class. ManifestBuilder.Build calls CreateActionServices directly.
 */
using System.Collections.Generic;
using Ace.Library.Build.CompilerServices.Attributes.Manifest;
using ElvaLor.Client.Logic.RateMyApp;
using StringTables;

namespace Bootstrap
{
    internal static class ActionServiceManifest
    {
        [ManifestSectionBuilder("ActionServices")]
        internal static object CreateActionServices()
        {
            // The four actions are added in a fixed order; none declares required properties,
            // validators or defaults, so callers may perform them with an empty property bag.
            var actions = new List<Ace.ActionsIntents.Actions.ActionConfiguration>();
            actions.Add(GetShowRMAFeedbackActionService());
            actions.Add(GetShowRMAFeedbackSuccesfullySentModalActionService());
            actions.Add(GetTrackApplicationVersionActionService());
            actions.Add(GetSendRMAFeedbackActionService());

            return actions;
        }

        private static Ace.ActionsIntents.Actions.ActionConfiguration GetTrackApplicationVersionActionService()
        {
            var actionConfiguration = new Ace.ActionsIntents.Actions.ActionConfiguration();
            // Its performer token is the alias RateMyAppServiceRegistrar gives
            // TrackApplicationVersionActionService.
            actionConfiguration.Name = Token.TRACK_APPLICATION_VERSION_ACTION_NAME;
            actionConfiguration.Performer = Token.TRACK_APPLICATION_VERSION_ACTION_PERFORMER;
            // No platform-specific performer is given, so only the shared Performer alias is
            // configured.
            actionConfiguration.PlatformPerformer = null;
            actionConfiguration.RequiredProperties = new string[]{};
            actionConfiguration.Validators = new string[]{};
            actionConfiguration.DefaultProperties = new Dictionary<string, object>();
            return actionConfiguration;
        }

        private static Ace.ActionsIntents.Actions.ActionConfiguration GetShowRMAFeedbackActionService()
        {
            var actionConfiguration = new Ace.ActionsIntents.Actions.ActionConfiguration();
            // RateMyAppWidgetMediator performs this action name when the player picks the feedback
            // option, and its performer resolves to ShowRMAFeedbackActionService.
            actionConfiguration.Name = Token.SHOW_RMA_FEEDBACK_ACTION_NAME;
            actionConfiguration.Performer = Token.SHOW_RMA_FEEDBACK_SERVICE_PERFORMER;
            actionConfiguration.PlatformPerformer = null;
            actionConfiguration.RequiredProperties = new string[]{};
            actionConfiguration.Validators = new string[]{};
            actionConfiguration.DefaultProperties = new Dictionary<string, object>();
            return actionConfiguration;
        }

        private static Ace.ActionsIntents.Actions.ActionConfiguration GetShowRMAFeedbackSuccesfullySentModalActionService()
        {
            var actionConfiguration = new Ace.ActionsIntents.Actions.ActionConfiguration();
            // NegativeFeedbackWidgetMediator performs this action name after the send action
            // succeeds, and the performer alias resolves to
            // ShowRMAFeedbackSuccesfullySentModalActionService.
            actionConfiguration.Name = Token.SHOW_RMA_FEEDBACK_SENT_MODAL_ACTION_NAME;
            actionConfiguration.Performer = Token.SHOW_RMA_FEEDBACK_SENT_MODAL_SERVICE_PERFORMER;
            actionConfiguration.PlatformPerformer = null;
            actionConfiguration.RequiredProperties = new string[]{};
            actionConfiguration.Validators = new string[]{};
            actionConfiguration.DefaultProperties = new Dictionary<string, object>();
            return actionConfiguration;
        }

        /// <summary>
        /// Maps the send-feedback action, which NegativeFeedbackWidgetMediator performs when the
        /// player sends the form.
        /// </summary>
        private static Ace.ActionsIntents.Actions.ActionConfiguration GetSendRMAFeedbackActionService()
        {
            var actionConfiguration = new Ace.ActionsIntents.Actions.ActionConfiguration();
            // The name comes from the same StringTable call the mediator uses when it builds its
            // ActionModel, so both sides always use the same action name.
            actionConfiguration.Name = StringTable.SendRMAFeedbackActionName();
            // This performer alias is the one registered for SendRMAFeedbackActionService.
            actionConfiguration.Performer = Token.SEND_RMA_FEEDBACK_SERVICE_PERFORMER;
            actionConfiguration.RequiredProperties = new string[]{};
            actionConfiguration.Validators = new string[]{};
            actionConfiguration.DefaultProperties = new Dictionary<string, object>();
            return actionConfiguration;
        }
    }
}
