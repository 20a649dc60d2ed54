// Stand-in for the operator's backend feedback endpoint: it keeps what it receives, or fails
// every request while Fail is set (settings section "operatorBackend").
using System.Collections.Generic;
using ElvaLor.Client.Logic.Model;
using ElvaLor.Client.Logic.RateMyApp;

namespace Platform
{
    public class OperatorBackend : IRMAFeedbackBroker
    {
        public bool Fail { get; set; }

        public List<RMAFeedbackDataModel> Feedback { get; } = new List<RMAFeedbackDataModel>();

        public void SendFeedback(RMAFeedbackDataModel feedback, Action onSuccess, Action onError)
        {
            if (Fail)
            {
                onError();
                return;
            }

            Feedback.Add(feedback);
            onSuccess();
        }
    }
}
