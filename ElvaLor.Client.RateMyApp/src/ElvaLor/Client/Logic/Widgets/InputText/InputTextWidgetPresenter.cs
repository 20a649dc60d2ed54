using Ace.Core.Interactions;
using Ace.Widgets.Presentation;
using ElvaLor.Client.Logic.RateMyApp;

namespace ElvaLor.Client.Logic.Widgets.InputText {
    /// <summary>
    /// The text input's plain view: typing replaces its text and relays it to the mediator.
    /// </summary>
    public sealed class InputTextWidgetPresenter : IWidgetPresenter, IInteractionObservable {
        private InteractionRelay interactionRelay;

        public string Text { get; private set; }

        public void SetInteractionRelay(InteractionRelay relay) {
            this.interactionRelay = relay;
        }

        public void Type(string text) {
            this.Text = text;
            this.interactionRelay?.Relay(Token.INPUT_TEXT_CHANGED_INTERACTION, text);
        }
    }
}
