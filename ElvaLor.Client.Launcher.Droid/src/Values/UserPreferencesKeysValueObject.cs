/*
 * User preferences key for the downloaded APK entry.
 */
namespace ElvaLor.Client.Launcher.Droid.Values
{
    public class UserPreferencesKeysValueObject
    {
        public const string DOWNLOADED_APK = "DownloadedApk";
    }
}
