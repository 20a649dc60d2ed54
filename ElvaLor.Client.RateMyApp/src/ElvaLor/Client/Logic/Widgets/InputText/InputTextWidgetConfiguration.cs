/*
 * Configures a text input whose mediator and view are looked up by the aliases set in the
 * constructor, and whose changes go to the strategy named by OnChangeStrategy.
 */
using Ace.Widgets.Configuration;
using ElvaLor.Client.Logic.RateMyApp;

namespace ElvaLor.Client.Logic.Widgets.InputText {
    /// <summary>
    /// A text input; each change goes to the strategy registered under OnChangeStrategy.
    /// </summary>
    public sealed class InputTextWidgetConfiguration : WidgetConfiguration {
        protected override string WidgetName {
            get {
                return Token.INPUT_TEXT_WIDGET;
            }
        }

        /// <summary>
        /// Fixed to the feedback input strategy, so every input built from this configuration feeds
        /// the feedback form.
        /// </summary>
        public string OnChangeStrategy => Token.NEGATIVE_FEEDBACK_INPUT_STRATEGY;

        public InputTextWidgetConfiguration(string parentName)
            : base(parentName) {
            // The base class holds these aliases; the container later builds the mediator and view
            // they name.
            this.mediatorType = Token.TYPE_INPUT_TEXT_WIDGET_MEDIATOR;
            this.presenterType = Token.TYPE_INPUT_TEXT_WIDGET_PRESENTER_WEB;
        }
    }
}
