/*
 * Declares a capability check and a handler for push messages given as string-to-string
 * dictionaries, plus an update of the push token.
 */
using System.Collections.Generic;

namespace ElvaLor.Client.Launcher.Droid.Push
{
    public interface IAndroidPushNotificationHandlingBroker
    {
        bool CanHandleMessage(IDictionary<string, string> message);

        void HandleMessage(IDictionary<string, string> message);

        void UpdatePushToken(string token);
    }
}
