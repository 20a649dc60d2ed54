/*
 * Runs the negative-feedback form. It watches the typed text through a shared input strategy,
 * enables the send button only for non-blank text, and on send performs the send-feedback action,
 * then shows a success modal or a generic error and closes the widget. Initialisation sets the
 * button state, hooks the strategy and then builds the child input-text widget. The isSending flag
 * blocks further sends, cancels and input updates once a send has started.
 */
using System.Collections.Generic;
using Ace.ActionsIntents.Actions;
using Ace.ActionsIntents.Intents;
using Ace.Core.Notifications;
using Ace.Library.Build.CompilerServices.Attributes;
using Ace.Variants.Lifetime;
using Ace.Widgets.Mediators;
using Ace.Widgets.Variants;
using ElvaLor.Client.Logic.RateMyApp;
using ElvaLor.Client.Logic.RateMyApp.Analytics;
using ElvaLor.Client.Logic.RateMyApp.Enums;
using ElvaLor.Client.Logic.RateMyApp.Strategies;
using StringTables;

namespace ElvaLor.Client.Logic.RateMyApp {
    [RegisterType("1Os9g4")]
    public sealed class NegativeFeedbackWidgetMediator : WidgetMediator<INegativeFeedbackWidgetConfiguration, INegativeFeedbackWidgetPresenter> {
        private readonly IWidgetVariantLifetimeManagerFactory lifetimeManagerFactory;
        private readonly IActionPerformer actionPerformer;
        private readonly IIntentPerformer intentPerformer;
        private INegativeFeedbackInputStrategy negativeFeedbackInputStrategy;
        /// <summary>
        /// This flag is only ever set to true, so a mediator instance sends at most once and
        /// ignores cancel afterwards.
        /// </summary>
        private bool isSending;

        public NegativeFeedbackWidgetMediator(
         IWidgetVariantLifetimeManagerFactory lifetimeManagerFactory,
         IActionPerformer actionPerformer,
         IIntentPerformer intentPerformer) {
            this.lifetimeManagerFactory = lifetimeManagerFactory;
            this.actionPerformer = actionPerformer;
            this.intentPerformer = intentPerformer;
        }

        protected override void SetInteractionMap() {
            // The base interactions are kept, and the two form interactions are added on top of
            // them.
            base.SetInteractionMap();

            this.AddInteraction(StringTable.FeedbackSendInteraction(), OnSend);
            this.AddInteraction(StringTable.FeedbackCancelInteraction(), OnCancel);
        }

        protected override void OnInitialise() {
            base.OnInitialise();

            // Sets the send label and the starting button state, with cancel on and send off,
            // before any text can arrive.
            this.ReceivedLocalisationResetNotification();
            // Fetches the shared strategy and hooks the text handler.
            this.SetupInputStrategy();
           this.SetupChildWidget();
        }

        private void ReceivedLocalisationResetNotification() {
            Presenter.SetSendButtonText(Localisation.FEEDBACK_SEND);
            this.ResetFormState();
        }

        private void SetupInputStrategy() {
            // The strategy is registered as a singleton, and SetOnInputChangeHandler replaces its
            // one handler, so the mediator initialised most recently receives all input changes.
            this.negativeFeedbackInputStrategy = this.Container.GetServiceAsT<INegativeFeedbackInputStrategy>();
            this.negativeFeedbackInputStrategy.SetOnInputChangeHandler(this.OnInputChanged);
        }

        private void OnInputChanged(string inputText) {
            // While sending, the buttons stay in their in-progress state, and typing must not
            // enable them again.
            if (this.isSending) {
                return;
            }

            // Example: text of three spaces is whitespace only, so send is disabled again, while
            // "ok" passes and enables send.
            if (!IsInputValid(inputText)) {
                this.ResetFormState();
                return;
            }
            Presenter.EnableSendButton();
        }

        private void ResetFormState() {
            Presenter.EnableCancelButton();
            Presenter.DisableSendButton();
        }

        private void SetupChildWidget() {
            // The container key is WidgetId plus a fixed suffix, and the presenter and the variant
            // build model both get this same key.
            string widgetVariantName = this.GetChildWidgetVariantName();

            this.Presenter.ConfigureInputTextWidget(widgetVariantName);

            // The lifetime manager is tied to this mediator's DisposableContainer and is started
            // at once to build the input-text variant.
            IAsyncVariantLifetimeManager lifetimeManager = lifetimeManagerFactory.BuildAsync(this.BuildInputTextVariantBuildModel(widgetVariantName), this.DisposableContainer);
            lifetimeManager.Start();
        }

        private WidgetVariantBuildModel BuildInputTextVariantBuildModel(string widgetVariantName) {
            // The variant type is TYPE_INPUT_TEXT_WIDGET, which the registrar maps to
            // InputTextWidgetConfiguration, and this widget is its parent.
            return new WidgetVariantBuildModel() {
                VariantName = Token.INPUT_TEXT_WIDGET,
                VariantType = Token.TYPE_INPUT_TEXT_WIDGET,
                ParentName = this.WidgetId,
                WidgetContainerKey = widgetVariantName
            };
        }

        private void OnSend(INotification notification) {
            // The text is checked again here from the strategy, not from the button state, so
            // blank text never sends.
            if (this.isSending || !IsInputValid(this.negativeFeedbackInputStrategy.InputText)) {
                return;
            }

            // The flag is set before the action is performed, so any send or cancel that arrives
            // in the meantime is ignored.
            this.isSending = true;
            this.DisplayInProgressStateForFormButtons();
            PerformSendFeedbackAction();
            // Tracking is sent right after PerformAction is called, whatever the action's outcome.
            this.SendTrackingData(RateMyAppPlayerSelectionEnum.Send);
        }

        private void DisplayInProgressStateForFormButtons() {
            Presenter.SetSendButtonText(Localisation.FEEDBACK_SENDING);
            Presenter.ShowLoadingSpinner();
            this.DisableInputFormButtons();
        }

        private void SendTrackingData(RateMyAppPlayerSelectionEnum playerSelection) {
            // Only Send and Cancel reach this method from this mediator, and both map to strings;
            // a null or empty result sends nothing.
            string googleAnalyticsPlayerSelectionValue = RateMyAppGoogleAnalyticsValueMapper.GetPlayerSelection(playerSelection);
            if (!string.IsNullOrEmpty(googleAnalyticsPlayerSelectionValue)) {
                SendNotification(Token.TRACK_RMA_FEEDBACK_SELECT, googleAnalyticsPlayerSelectionValue);
            }
        }

        private void DisableInputFormButtons() {
            this.Presenter.DisableCancelButton();
            this.Presenter.DisableSendButton();
        }

        private void OnCancel(INotification notification) {
            if (this.isSending) {
                return;
            }

            this.TriggerCancelResponse();
            this.SendTrackingData(RateMyAppPlayerSelectionEnum.Cancel);
        }

        private void TriggerCancelResponse() {
            // Cancel and send completion both close the form through this one notification.
            SendNotification(Token.RMA_FEEDBACK_WIDGET_CLOSE);
        }

        private void PerformSendFeedbackAction() {
            ActionModel actionModel = new ActionModel(StringTable.SendRMAFeedbackActionName());
            // The text sent is the strategy's latest value, which OnSend has already checked is
            // not blank.
            actionModel.SetProperty(Token.RMA_FEEDBACK_TEXT_KEY, negativeFeedbackInputStrategy.InputText);
            actionModel.SuccessAction = OnSendActionSucceeded;
            actionModel.ErrorAction = OnSendActionFailed;
            actionModel.CompletionAction = OnSendActionCompleted;
            actionPerformer.PerformAction(actionModel);
        }

        private void OnSendActionSucceeded(ActionModel actionModel) {
            ActionModel sentModalActionModel = new ActionModel(Token.SHOW_RMA_FEEDBACK_SENT_MODAL_ACTION_NAME);
            // Performs the sent-modal action, whose performer is
            // ShowRMAFeedbackSuccesfullySentModalActionService.
            actionPerformer.PerformAction(sentModalActionModel);
        }

        /// <summary>
        /// The force-resume flag is sent true, so the error modal resumes the UI.
        /// </summary>
        private void OnSendActionFailed(ActionModel actionModel) {
            IIntentModel intent = IntentModel.CreateIntentWithProperties(
                Token.LIBRARY_LOGIC_CLIENT_FRAMEWORK_DISPLAY_GENERIC_ERROR_MESSAGE_MODAL_INTENT, 
                new Dictionary<string, object> {
                    {Token.LIBRARY_LOGIC_CLIENT_FRAMEWORK_DISPLAY_GENERIC_ERROR_MESSAGE_INTENT_PROPERTY_FORCE_RESUME_UI_KEY, true}
                }
            );

            intent.Properties[Token.LIBRARY_LOGIC_CLIENT_FRAMEWORK_DISPLAY_GENERIC_ERROR_MESSAGE_INTENT_PROPERTY_FORCE_RESUME_UI_KEY] = true;
            intentPerformer.PerformIntent(intent);
        }

        private void OnSendActionCompleted(ActionModel actionModel) {
            TriggerCancelResponse();
        }

        private string GetChildWidgetVariantName() {
            return this.WidgetId + Token.INPUT_TEXT_WIDGET_CONTAINER_NAME_SUFFIX;
        }

        private static bool IsInputValid(string inputText) {
            // Null, empty and whitespace-only text all count as invalid.
            return !string.IsNullOrWhiteSpace(inputText);
        }
    }
}
