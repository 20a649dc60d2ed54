/*
 * Reads a string from an incoming intent that names the launch method.
 */
using Android.Content;

namespace ElvaLor.Client.Launcher.Droid.Push
{
    public interface IAndroidPushNotificationBroker
    {
        string GetLaunchMethod(Intent intent);
    }
}
