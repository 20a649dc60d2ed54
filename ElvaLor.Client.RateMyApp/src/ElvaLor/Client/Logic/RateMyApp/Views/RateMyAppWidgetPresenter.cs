using Ace.Core.Interactions;

namespace ElvaLor.Client.Logic.RateMyApp.Views {
    /// <summary>
    /// The rating prompt's plain view: its two options relay the player's choice to the mediator.
    /// </summary>
    public sealed class RateMyAppWidgetPresenter : IRateMyAppWidgetPresenter {
        private InteractionRelay interactionRelay;

        public void SetInteractionRelay(InteractionRelay relay) {
            this.interactionRelay = relay;
        }

        public void ChooseRateApp() {
            this.interactionRelay?.Relay(Token.LIBRARY_LOGIC_RATE_MY_APP_CHOOSE_OPTION_RATE_APP_NOTIFICATION_KEY);
        }

        public void ChooseFeedback() {
            this.interactionRelay?.Relay(Token.LIBRARY_LOGIC_RATE_MY_APP_CHOOSE_OPTION_FEEDBACK_NOTIFICATION_KEY);
        }
    }
}
