/*
 * Configures the rate-my-app prompt widget, naming its mediator and presenter by the aliases that
 * RateMyAppServiceRegistrar registers.
 */
using Ace.Library.Build.CompilerServices.Attributes;
using Ace.Widgets.Configuration;
using ElvaLor.Client.Logic.RateMyApp;

namespace ElvaLor.Client.Logic.RateMyApp {
    [RegisterType("2INOEf")]
    public class RateMyAppWidgetConfiguration : WidgetConfiguration {
        private const string WIDGET_NAME = "RateMyAppWidget";

        protected override string WidgetName {
            get {
                return Token.LIBRARY_LOGIC_RATE_MY_APP_RATE_MY_APP;
            }
        }

        public RateMyAppWidgetConfiguration(string parentName)
            : base(parentName) {
            // These aliases map to RateMyAppWidgetMediator and, through IRateMyAppWidgetPresenter,
            // to RateMyAppWidgetPresenter.
            this.mediatorType = Token.TYPE_RMA_WIDGET_MEDIATOR;
            this.presenterType = Token.TYPE_RMA_WIDGET_PRESENTER_WEB;
        }
    }
}
