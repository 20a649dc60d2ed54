using System;
using ElvaLor.Client.Logic.Model;

namespace ElvaLor.Client.Logic.RateMyApp {
    /// <summary>
    /// Sends the player's feedback to the operator's backend, then calls one of the callbacks.
    /// </summary>
    public interface IRMAFeedbackBroker {
        void SendFeedback(RMAFeedbackDataModel feedback, Action onSuccess, Action onError);
    }
}
