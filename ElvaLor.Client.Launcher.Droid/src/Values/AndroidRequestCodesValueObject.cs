/*
 * Request codes that tell activity results and permission callbacks apart.
 */
namespace ElvaLor.Client.Launcher.Droid.Values
{
    public class AndroidRequestCodesValueObject
    {
        public const int FILE_SELECTION = 1000;
        public const int CHECK_LOCATION_SETTINGS = 1003;
        public const int WEBVIEW_AUDIO_PERMISSION = 1004;
    }
}
