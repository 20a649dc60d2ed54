/*
 * Handles the two choices on the rate-my-app prompt, rating the app in-app or giving feedback.
 * Each choice performs an action and sends tracking notifications, and the rate choice also sends
 * a formatted timestamp of the selection.
 */
using System.Collections.Generic;
using Ace.ActionsIntents.Actions;
using Ace.Core.Notifications;
using Ace.Library.Build.CompilerServices.Attributes;
using Ace.Widgets.Mediators;
using ElvaLor.Client.Logic.Helpers.LogicUtils;
using ElvaLor.Client.Logic.RateMyApp;
using ElvaLor.Client.Logic.RateMyApp.Analytics;
using ElvaLor.Client.Logic.RateMyApp.Enums;

namespace ElvaLor.Client.Logic.RateMyApp {
    [RegisterType("14S6JV")]
    public class RateMyAppWidgetMediator : WidgetMediator<RateMyAppWidgetConfiguration, IRateMyAppWidgetPresenter> {
        private readonly IActionPerformer actionPerformer;
        private readonly IDateTimeProvider dateTimeProvider;

        public RateMyAppWidgetMediator(
          IActionPerformer actionPerformer,   IDateTimeProvider dateTimeProvider) {
            this.actionPerformer = actionPerformer;
            this.dateTimeProvider = dateTimeProvider;
        }

        protected override void SetInteractionMap() {
            base.SetInteractionMap();

            this.AddInteraction(Token.LIBRARY_LOGIC_RATE_MY_APP_CHOOSE_OPTION_FEEDBACK_NOTIFICATION_KEY, OnChooseOptionFeedback);
            this.AddInteraction(Token.LIBRARY_LOGIC_RATE_MY_APP_CHOOSE_OPTION_RATE_APP_NOTIFICATION_KEY, OnChooseOptionRateApp);
        }

        private void OnChooseOptionRateApp(INotification notification) {
            // Only InApp is used here, so GetMethod always finds a mapping.
            var method = RateMyAppMethodEnum.InApp;
            // The notifications go out in this order: timestamp, then method, then the action,
            // then the Yes selection.
            SendInPlayerSelectionTimestamp();
            SendTrackingData(method);
            Dictionary<string, object> actionProperties = new Dictionary<string, object>();
            // The property holds the enum value itself, not its analytics string.
            actionProperties[Token.REQUEST_RATE_MY_APP_ACTION_METHOD_PROPERTY_KEY] = method;
            actionPerformer.PerformAction(new ActionModel(Token.REQUEST_RATE_MY_APP_ACTION_NAME, actionProperties));
            this.SendTrackingData(RateMyAppPlayerSelectionEnum.Yes);
        }

        private void OnChooseOptionFeedback(INotification notification) {
            // This action's performer is ShowRMAFeedbackActionService, which the manifest maps
            // from SHOW_RMA_FEEDBACK_ACTION_NAME.
            actionPerformer.PerformAction(new ActionModel(Token.SHOW_RMA_FEEDBACK_ACTION_NAME));
            this.SendTrackingData(RateMyAppPlayerSelectionEnum.No);
        }


        private void SendInPlayerSelectionTimestamp() {
            // Uses the provider's current time, formatted with a fixed format token rather than
            // the default date-time string.
            string nowString = DateTimeUtils.GetFormattedToString(dateTimeProvider.GetNow(), Token.RMA_IN_PLAYER_SELECTION_TIMESTAMP_FORMAT);
            SendNotification(Token.TRACK_RMA_IN_PLAYER_SELECTION_TIMESTAMP, nowString);
        }

        private void SendTrackingData(RateMyAppMethodEnum method) {
            string googleAnalyticsMethodValue = RateMyAppGoogleAnalyticsValueMapper.GetMethod(method);
            // A null mapping skips the method notification entirely.
            if (googleAnalyticsMethodValue != null) {
                SendNotification(Token.TRACK_RMA_METHOD, googleAnalyticsMethodValue);
            }
        }

        private void SendTrackingData(RateMyAppPlayerSelectionEnum playerSelection) {
            // The player selection is sent as the raw enum, unlike the feedback mediator, which
            // sends the mapped string.
            SendNotification(Token.TRACK_RMA_PLAYER_SELECTION, playerSelection);
        }
    }
}
