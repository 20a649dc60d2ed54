/*
 * Shared preferences key for the AppsFlyer uninstall token.
 */
namespace ElvaLor.Client.Launcher.Droid.Values
{
    public class SharedPreferencesKeysValueObject
    {
        public const string AF_UNINSTALL_TOKEN = "af-uninstall-token";
    }
}
