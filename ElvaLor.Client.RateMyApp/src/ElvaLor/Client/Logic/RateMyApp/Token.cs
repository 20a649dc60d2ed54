/*
 * Gathers the string names that link parts of the library which never reference each other
 * directly, so a change here must match every place that uses the name. Most names are
 * compile-time constants; the few taken from the string table are static readonly, set once at
 * type load, and can't be used where C# needs a constant.
 */
using ElvaLor.Client.Logic.RateMyApp.Analytics;
using StringTables;

namespace ElvaLor.Client.Logic.RateMyApp {
    /// <summary>
    /// Names shared by the library's storage, notifications, interactions, actions and aliases.
    /// A name that must meet one held in the string table takes it from there.
    /// </summary>
    public static class Token {
        // Storage keys.
        public const string RMA_USER_LOGIN_COUNT_KEY = "rma.loginCount";
        /// <summary>
        /// All storage keys share the "rma." prefix, keeping them apart from other libraries' keys
        /// in the same storage.
        /// </summary>
        public const string RM_YEARLY_PERIOD_END_KEY = "rma.yearlyPeriodEnd";
        /// <summary>
        /// Counts prompts shown within the period that the key above ends.
        /// </summary>
        public const string YEARLY_APP_SHOW_COUNT_KEY = "rma.yearlyShowCount";
        public const string ALREADY_RATED_FOR_CURRENT_VERSION_KEY = "rma.alreadyRatedForCurrentVersion";
        public const string EXEMPTION_DATE_KEY = "rma.exemptionDate";
        /// <summary>
        /// Keeps the wrapper version last seen, so a new version can be told apart from the stored
        /// one.
        /// </summary>
        public const string CACHED_WRAPPER_APP_VERSION = "rma.cachedWrapperAppVersion";

        // Actions, their performers and properties.
        public const string TRACK_APPLICATION_VERSION_ACTION_NAME = "ratemyapp.actions.trackapplicationversion.track";
        /// <summary>
        /// An action name is its performer's name plus a verb segment, e.g.
        /// "ratemyapp.actions.showfeedback" plus ".show".
        /// </summary>
        public const string TRACK_APPLICATION_VERSION_ACTION_PERFORMER = "ratemyapp.actions.trackapplicationversion";
        public const string SHOW_RMA_FEEDBACK_ACTION_NAME = "ratemyapp.actions.showfeedback.show";
        public const string SHOW_RMA_FEEDBACK_SERVICE_PERFORMER = "ratemyapp.actions.showfeedback";
        public const string SHOW_RMA_FEEDBACK_SENT_MODAL_ACTION_NAME = "ratemyapp.actions.showfeedbacksentmodal.show";
        public const string SHOW_RMA_FEEDBACK_SENT_MODAL_SERVICE_PERFORMER = "ratemyapp.actions.showfeedbacksentmodal";
        /// <summary>
        /// Only a performer name is given for sending; SendRMAFeedbackActionService reads
        /// RMA_FEEDBACK_TEXT_KEY from that action's properties.
        /// </summary>
        public const string SEND_RMA_FEEDBACK_SERVICE_PERFORMER = "ratemyapp.actions.sendfeedback";
        public const string REQUEST_RATE_MY_APP_ACTION_NAME = "ratemyapp.actions.requestrating.request";
        /// <summary>
        /// Property of the rating request that names how the rating is asked for; its tracking
        /// counterpart is TRACK_RMA_METHOD.
        /// </summary>
        public const string REQUEST_RATE_MY_APP_ACTION_METHOD_PROPERTY_KEY = "Method";
        public const string RMA_FEEDBACK_TEXT_KEY = "FeedbackText";

        // Notifications.
        public const string RATE_MY_APP_RESET_NOTIFICATION_KEY = "ratemyapp.notifications.reset";
        public const string TRACK_RMA_FEEDBACK_SELECT = "ratemyapp.tracking.feedbackselect";
        public const string TRACK_RMA_IN_PLAYER_SELECTION_TIMESTAMP = "ratemyapp.tracking.playerselectiontimestamp";
        public const string TRACK_RMA_METHOD = "ratemyapp.tracking.method";
        /// <summary>
        /// Read from the string table, so it can't be a const and is fixed once the type loads.
        /// </summary>
        public static readonly string TRACK_RMA_PLAYER_SELECTION = StringTable.TrackRMAPlayerSelectionNotification();
        public static readonly string RMA_FEEDBACK_WIDGET_CLOSE = StringTable.RMAFeedbackWidgetCloseNotification();
        /// <summary>
        /// 24-hour format, so a selection at 3:05 pm reads "2024-01-01 15:05:00" in that form.
        /// </summary>
        public const string RMA_IN_PLAYER_SELECTION_TIMESTAMP_FORMAT = "yyyy-MM-dd HH:mm:ss";

        // Interactions.
        public const string LIBRARY_LOGIC_RATE_MY_APP_CHOOSE_OPTION_RATE_APP_NOTIFICATION_KEY = "ratemyapp.interactions.chooserateapp";
        /// <summary>
        /// RateMyAppWidgetPresenter relays these two keys for the player's two options.
        /// </summary>
        public const string LIBRARY_LOGIC_RATE_MY_APP_CHOOSE_OPTION_FEEDBACK_NOTIFICATION_KEY = "ratemyapp.interactions.choosefeedback";
        /// <summary>
        /// InputTextWidgetPresenter.Type relays this with the new text, and InputTextWidgetMediator
        /// maps it to its change handler.
        /// </summary>
        public const string INPUT_TEXT_CHANGED_INTERACTION = "inputtext.interactions.changed";

        // Widgets, their mediators and presenters.
        public const string LIBRARY_LOGIC_RATE_MY_APP_RATE_MY_APP = "RateMyAppWidget";
        /// <summary>
        /// Widget names, as opposed to the dotted type aliases that follow.
        /// </summary>
        public const string LIBRARY_LOGIC_RATE_MY_APP_FEEDBACK = "RMANegativeFeedbackFormWidget";
        public const string TYPE_RMA_WIDGET_CONFIGURATION = "ratemyapp.widgets.ratemyapp.configuration";
        public const string TYPE_RMA_WIDGET_MEDIATOR = "ratemyapp.widgets.ratemyapp.mediator";
        public const string TYPE_RMA_WIDGET_PRESENTER_WEB = "ratemyapp.widgets.ratemyapp.presenter.web";
        /// <summary>
        /// Read from the string table, unlike its mediator and presenter neighbours.
        /// </summary>
        public static readonly string TYPE_RMA_NEGATIVE_FEEDBACK_WIDGET_CONFIGURATION = StringTable.NegativeFeedbackWidgetConfigurationType();
        public const string TYPE_RMA_NEGATIVE_FEEDBACK_WIDGET_MEDIATOR = "ratemyapp.widgets.negativefeedback.mediator";
        public const string TYPE_RMA_NEGATIVE_FEEDBACK_WIDGET_PRESENTER_WEB = "ratemyapp.widgets.negativefeedback.presenter.web";
        /// <summary>
        /// Alias that InputTextWidgetConfiguration.OnChangeStrategy returns and the input mediator
        /// resolves from the container.
        /// </summary>
        public const string NEGATIVE_FEEDBACK_INPUT_STRATEGY = "ratemyapp.strategies.negativefeedbackinput";
        public const string INPUT_TEXT_WIDGET = "InputTextWidget";
        /// <summary>
        /// Appended to a container name to name the input's own container.
        /// </summary>
        public const string INPUT_TEXT_WIDGET_CONTAINER_NAME_SUFFIX = "-input";
        public const string TYPE_INPUT_TEXT_WIDGET = "widgets.inputtext.configuration";
        public const string TYPE_INPUT_TEXT_WIDGET_MEDIATOR = "widgets.inputtext.mediator";
        public const string TYPE_INPUT_TEXT_WIDGET_PRESENTER_WEB = "widgets.inputtext.presenter.web";

        // The client framework's generic error intent.
        public const string LIBRARY_LOGIC_CLIENT_FRAMEWORK_DISPLAY_GENERIC_ERROR_MESSAGE_MODAL_INTENT = "clientframework.intents.displaygenericerrormessage";
        /// <summary>
        /// Property key on the generic error intent.
        /// </summary>
        public const string LIBRARY_LOGIC_CLIENT_FRAMEWORK_DISPLAY_GENERIC_ERROR_MESSAGE_INTENT_PROPERTY_FORCE_RESUME_UI_KEY = "ForceResumeUI";

        // Analytics values and trigger reasons.
        public const string RMA_GOOGLE_ANALYTICS_METHOD_IN_APP_VALUE = RateMyAppGoogleAnalyticsValueObject.LABEL_RATE_MY_APP_METHOD_IN_APP;
        public const string RMA_GOOGLE_ANALYTICS_PLAYER_SELECTION_YES_VALUE = RateMyAppGoogleAnalyticsValueObject.LABEL_RATE_MY_APP_PLAYER_SELECTION_YES;
        public const string RMA_GOOGLE_ANALYTICS_PLAYER_SELECTION_NO_VALUE = RateMyAppGoogleAnalyticsValueObject.LABEL_RATE_MY_APP_PLAYER_SELECTION_NO;
        public const string RMA_GOOGLE_ANALYTICS_PLAYER_SELECTION_ASK_ME_LATER_VALUE = RateMyAppGoogleAnalyticsValueObject.LABEL_RATE_MY_APP_PLAYER_SELECTION_ASK_ME_LATER;
        public const string RMA_GOOGLE_ANALYTICS_PLAYER_SELECTION_SEND_VALUE = RateMyAppGoogleAnalyticsValueObject.LABEL_RATE_MY_APP_PLAYER_SELECTION_SEND;
        public const string RMA_GOOGLE_ANALYTICS_PLAYER_SELECTION_CANCEL_VALUE = RateMyAppGoogleAnalyticsValueObject.LABEL_RATE_MY_APP_PLAYER_SELECTION_CANCEL;
        /// <summary>
        /// The active-user reason reuses the max-login-count label, and the ask-later reason reuses
        /// the exemption-expired label.
        /// </summary>
        public const string LIBRARY_LOGIC_MY_APP_MODAL_TRIGGER_REASON_ACTIVE_USER = RateMyAppGoogleAnalyticsValueObject.MAX_LOGIN_COUNT_REACHED;
        public const string LIBRARY_LOGIC_MY_APP_MODAL_TRIGGER_REASON_ASKED_FOR_LATER_MODAL_DELAY_OVER = RateMyAppGoogleAnalyticsValueObject.EXEMPTION_PERIOD_EXPIRED;
    }
}
