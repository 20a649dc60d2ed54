// Stand-in for the app store's in-app rating prompt: it records each request; nothing is rated.
using Ace.Logging;
using ElvaLor.Client.Logic.RateMyApp;

namespace Platform
{
    public class StoreRatingPrompt : IAppRatingBroker
    {
        private readonly ILogger logger;

        public StoreRatingPrompt(ILogger logger)
        {
            this.logger = logger;
        }

        public int Requests { get; private set; }

        public void RequestInAppRating()
        {
            Requests++;
            logger.Info("in-app rating prompt shown", nameof(StoreRatingPrompt));
        }
    }
}
