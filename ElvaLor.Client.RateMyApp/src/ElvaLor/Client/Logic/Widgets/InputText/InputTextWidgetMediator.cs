/*
 * Routes each text change that the view relays to a strategy looked up from the container by the
 * configuration's alias, passing the full new text.
 */
using Ace.Core.Notifications;
using Ace.Widgets.Mediators;
using Ace.Widgets.Presentation;
using ElvaLor.Client.Logic.RateMyApp;
using ElvaLor.Client.Logic.Strategies;

namespace ElvaLor.Client.Logic.Widgets.InputText {
    /// <summary>
    /// Hands each text change from the view to the configured strategy.
    /// </summary>
    public sealed class InputTextWidgetMediator : WidgetMediator<InputTextWidgetConfiguration, IWidgetPresenter> {
        protected override void SetInteractionMap() {
            // Calling the base first keeps the interactions it maps.
            base.SetInteractionMap();

            this.AddInteraction(Token.INPUT_TEXT_CHANGED_INTERACTION, this.OnTextChanged);
        }

        private void OnTextChanged(INotification notification) {
            // Looked up on each change rather than held, so the strategy registered at that moment
            // gets the text; a service of another type throws InvalidCastException here.
            var strategy = (ISimpleInputTextOnChangeStrategy)this.Container.GetServiceByAlias(this.Configuration.OnChangeStrategy);
            // The body is the whole text as typed, e.g. "Slow" after a fifth letter, not the one
            // letter added.
            strategy.OnInputChange((string)notification.Body);
        }
    }
}
