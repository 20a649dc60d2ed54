/*
 * Declares one entry point that receives a deep-link URL as a string.
 */
namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public interface IDeeplinkBroker
    {
        void HandleDeeplink(string url);
    }
}
