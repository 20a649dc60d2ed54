/*
 * Builds one feedback record from the action's FeedbackText property and the device's screen size,
 * then hands it to the broker. The broker's success and error callbacks are the action's own
 * Success and Error, so the action stays open until the backend answers and finishes with that
 * answer.
 */
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Logic.Model;
using ElvaLor.Client.Logic.Platform.Device;

namespace ElvaLor.Client.Logic.RateMyApp.Actions {
    /// <summary>
    /// Sends the typed feedback, with the screen's resolution, to the operator's backend; the
    /// action ends as the backend answers.
    /// </summary>
    public sealed class SendRMAFeedbackActionService : AbstractActionService {
        private readonly IRMAFeedbackBroker feedbackBroker;
        private readonly IPlatformDevice platformDevice;

        public SendRMAFeedbackActionService(IRMAFeedbackBroker feedbackBroker, IPlatformDevice platformDevice) {
            this.feedbackBroker = feedbackBroker;
            this.platformDevice = platformDevice;
        }

        protected override void Start() {
            RMAFeedbackDataModel feedback = new RMAFeedbackDataModel();
            feedback.feedbackText = this.Properties.GetString(Token.RMA_FEEDBACK_TEXT_KEY);
            feedback.resolutionWidth = this.platformDevice.ScreenWidth;
            feedback.resolutionHeight = this.platformDevice.ScreenHeight;
            // Passing Success and Error as callbacks defers the end of the action to the broker;
            // if neither is ever called, the action never finishes.
            this.feedbackBroker.SendFeedback(feedback, this.Success, this.Error);
        }
    }
}
