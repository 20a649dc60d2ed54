/*
 * Registers thirteen types in the container, each under an alias token with
 * LifetimeScopeEnum.SINGLE_USE. The aliases are the keys other code uses to find types: the four
 * action performers named in ActionServiceManifest, the widget configuration, mediator and
 * presenter tokens used by the two widget configurations, and TYPE_INPUT_TEXT_WIDGET with its
 * mediator and presenter. Presenters for the two RMA widgets are registered by interface against a
 * concrete class, and every other entry maps a class to itself.
 */
using Microsoft.Extensions.DependencyInjection;
using Ace;
using Ace.Container;
using ElvaLor.Client.Logic.RateMyApp.Enums;
using ElvaLor.Client.Logic.RateMyApp.Actions;
using ElvaLor.Client.Logic.RateMyApp;
using ElvaLor.Client.Logic.RateMyApp.Models;
using ElvaLor.Client.Logic.Enums;
using ElvaLor.Client.Logic.RateMyApp.Strategies;
using ElvaLor.Client.Logic.RateMyApp.Analytics;
using ElvaLor.Client.Logic.Services;
using ElvaLor.Client.Logic.RateMyApp.Views;
using ElvaLor.Client.Logic.Widgets.InputText;

namespace Bootstrap {
    static class RateMyAppServiceRegistrar {
        internal static void RegisterServices(IServiceCollection services) {
            // Action performers come first, and each alias here equals the Performer token of one
            // ActionConfiguration, so the two must be changed together.
            services.AddAliasedWithLifetime(typeof(ShowRMAFeedbackActionService), typeof(ShowRMAFeedbackActionService), Token.SHOW_RMA_FEEDBACK_SERVICE_PERFORMER, LifetimeScopeEnum.SINGLE_USE);
            services.AddAliasedWithLifetime(typeof(ShowRMAFeedbackSuccesfullySentModalActionService), typeof(ShowRMAFeedbackSuccesfullySentModalActionService), Token.SHOW_RMA_FEEDBACK_SENT_MODAL_SERVICE_PERFORMER, LifetimeScopeEnum.SINGLE_USE);
            // Configuration and mediator pairs follow; the mediator and presenter aliases are the
            // values the configuration constructors store in mediatorType and presenterType.
            services.AddAliasedWithLifetime(typeof(NegativeFeedbackWidgetConfiguration), typeof(NegativeFeedbackWidgetConfiguration), Token.TYPE_RMA_NEGATIVE_FEEDBACK_WIDGET_CONFIGURATION, LifetimeScopeEnum.SINGLE_USE);
            services.AddAliasedWithLifetime(typeof(NegativeFeedbackWidgetMediator), typeof(NegativeFeedbackWidgetMediator), Token.TYPE_RMA_NEGATIVE_FEEDBACK_WIDGET_MEDIATOR, LifetimeScopeEnum.SINGLE_USE);
            services.AddAliasedWithLifetime(typeof(RateMyAppWidgetConfiguration), typeof(RateMyAppWidgetConfiguration), Token.TYPE_RMA_WIDGET_CONFIGURATION, LifetimeScopeEnum.SINGLE_USE);
            services.AddAliasedWithLifetime(typeof(RateMyAppWidgetMediator), typeof(RateMyAppWidgetMediator), Token.TYPE_RMA_WIDGET_MEDIATOR, LifetimeScopeEnum.SINGLE_USE);
            services.AddAliasedWithLifetime(typeof(TrackApplicationVersionActionService), typeof(TrackApplicationVersionActionService), Token.TRACK_APPLICATION_VERSION_ACTION_PERFORMER, LifetimeScopeEnum.SINGLE_USE);
            services.AddAliasedWithLifetime(typeof(SendRMAFeedbackActionService), typeof(SendRMAFeedbackActionService), Token.SEND_RMA_FEEDBACK_SERVICE_PERFORMER, LifetimeScopeEnum.SINGLE_USE);
            // The two RMA presenters are registered through their interfaces, which the mediators
            // declare as their presenter type parameter.
            services.AddAliasedWithLifetime(typeof(IRateMyAppWidgetPresenter), typeof(RateMyAppWidgetPresenter), Token.TYPE_RMA_WIDGET_PRESENTER_WEB, LifetimeScopeEnum.SINGLE_USE);
            services.AddAliasedWithLifetime(typeof(INegativeFeedbackWidgetPresenter), typeof(NegativeFeedbackWidgetPresenter), Token.TYPE_RMA_NEGATIVE_FEEDBACK_WIDGET_PRESENTER_WEB, LifetimeScopeEnum.SINGLE_USE);
            // TYPE_INPUT_TEXT_WIDGET is the VariantType that NegativeFeedbackWidgetMediator
            // requests for its child input widget.
            services.AddAliasedWithLifetime(typeof(InputTextWidgetConfiguration), typeof(InputTextWidgetConfiguration), Token.TYPE_INPUT_TEXT_WIDGET, LifetimeScopeEnum.SINGLE_USE);
            services.AddAliasedWithLifetime(typeof(InputTextWidgetMediator), typeof(InputTextWidgetMediator), Token.TYPE_INPUT_TEXT_WIDGET_MEDIATOR, LifetimeScopeEnum.SINGLE_USE);
            services.AddAliasedWithLifetime(typeof(InputTextWidgetPresenter), typeof(InputTextWidgetPresenter), Token.TYPE_INPUT_TEXT_WIDGET_PRESENTER_WEB, LifetimeScopeEnum.SINGLE_USE);
        }
    }
}
