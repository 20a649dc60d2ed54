/*
 * Defines a contract with a single call for starting an in-app rating request.
 */
namespace ElvaLor.Client.Logic.RateMyApp
{
    public interface IAppRatingBroker
    {
        void RequestInAppRating();
    }
}
