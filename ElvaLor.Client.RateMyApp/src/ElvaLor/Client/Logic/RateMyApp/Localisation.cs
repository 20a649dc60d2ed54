/*
 * Fixed English strings for the feedback form, its send button while idle and while sending, and
 * the thank-you modal that follows.
 */
namespace ElvaLor.Client.Logic.RateMyApp {
    /// <summary>
    /// The texts the rate-my-app modals and buttons show.
    /// </summary>
    public static class Localisation {
        public const string HOW_TO_IMPROVE = "How can we improve?";
        public const string FEEDBACK_SEND = "Send";
        public const string FEEDBACK_SENDING = "Sending...";
        public const string FEEDBACK_RECEIVED = "Feedback received";
        public const string FEEDBACK_RECEIVED_MESSAGE = "Thank you for helping us improve the app.";
        public const string CONTINUE = "Continue";
    }
}
