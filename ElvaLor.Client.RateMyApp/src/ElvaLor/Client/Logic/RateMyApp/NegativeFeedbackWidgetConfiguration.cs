/*
 * Configures the negative-feedback form widget, telling the widget framework which mediator and
 * presenter aliases to build for it under the widget name token.
 */
using Ace.Library.Build.CompilerServices.Attributes;
using Ace.Widgets.Configuration;
using ElvaLor.Client.Logic.RateMyApp;

namespace ElvaLor.Client.Logic.RateMyApp {
    [RegisterType("3dpBqg")]
    public sealed class NegativeFeedbackWidgetConfiguration : WidgetConfiguration, INegativeFeedbackWidgetConfiguration {
        private const string WIDGET_NAME = "RMANegativeFeedbackFormWidget";

        protected override string WidgetName {
            get {
                return Token.LIBRARY_LOGIC_RATE_MY_APP_FEEDBACK;
            }
        }

        public NegativeFeedbackWidgetConfiguration(string parentName)
            : base(parentName) {
            // RateMyAppServiceRegistrar registers both aliases, and the presenter alias resolves
            // to NegativeFeedbackWidgetPresenter.
            this.mediatorType = Token.TYPE_RMA_NEGATIVE_FEEDBACK_WIDGET_MEDIATOR;
            this.presenterType = Token.TYPE_RMA_NEGATIVE_FEEDBACK_WIDGET_PRESENTER_WEB;
        }
    }
}
