/*
 * Keeps the feedback form's visible state in plain properties and turns presses of Send and Cancel
 * into interactions for the mediator. Both buttons start disabled, so a press does nothing until
 * the mediator enables it; while sending, the mediator can disable them, swap the button text and
 * show the spinner. After Dispose no press reaches the mediator.
 */
using Ace.Core.Interactions;
using StringTables;

namespace ElvaLor.Client.Logic.RateMyApp.Views {
    /// <summary>
    /// The feedback form's plain view: it keeps what it shows, and its buttons relay a press to
    /// the mediator only while enabled.
    /// </summary>
    public sealed class NegativeFeedbackWidgetPresenter : INegativeFeedbackWidgetPresenter {
        /// <summary>
        /// Null until the mediator sets it and again after Dispose; presses then go nowhere.
        /// </summary>
        private InteractionRelay interactionRelay;

        public string InputTextWidgetContainer { get; private set; }
        public string SendButtonText { get; private set; }
        /// <summary>
        /// False by default, so Send is ignored until EnableSendButton runs.
        /// </summary>
        public bool SendEnabled { get; private set; }
        public bool CancelEnabled { get; private set; }
        public bool LoadingSpinnerShown { get; private set; }
        public bool Closed { get; private set; }

        public void SetInteractionRelay(InteractionRelay relay) {
            this.interactionRelay = relay;
        }

        public void ConfigureInputTextWidget(string containerKey) {
            this.InputTextWidgetContainer = containerKey;
        }

        public void EnableSendButton() {
            this.SendEnabled = true;
        }

        public void DisableSendButton() {
            this.SendEnabled = false;
        }

        public void SetSendButtonText(string buttonText) {
            this.SendButtonText = buttonText;
        }

        public void EnableCancelButton() {
            this.CancelEnabled = true;
        }

        public void DisableCancelButton() {
            this.CancelEnabled = false;
        }

        public void ShowLoadingSpinner() {
            this.LoadingSpinnerShown = true;
        }

        public void Send() {
            // The enabled check keeps a second press during sending from relaying a second send.
            if (this.SendEnabled) {
                this.interactionRelay?.Relay(StringTable.FeedbackSendInteraction());
            }
        }

        public void Cancel() {
            if (this.CancelEnabled) {
                this.interactionRelay?.Relay(StringTable.FeedbackCancelInteraction());
            }
        }

        /// <summary>
        /// Drops the relay so a late press can't reach a mediator that is closing.
        /// </summary>
        public void Dispose() {
            this.Closed = true;
            this.interactionRelay = null;
        }
    }
}
