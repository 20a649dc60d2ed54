// Stand-in for Xamarin.Essentials' Android platform part (the served package throws off-device):
// the current activity, as the device tracks it once Platform.Init has run.
using Android.StandIn;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        static bool initialised;

        public static Android.App.Activity CurrentActivity => initialised ? AndroidDevice.CurrentActivity : null;

        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle)
        {
            initialised = true;
        }

        internal static void Reset() => initialised = false;
    }
}
