// Stand-in for the Visual Studio App Center SDK (Microsoft.AppCenter): Start records the secret
// and services on the device.
using Android.StandIn;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
            AndroidDevice.AppCenterSecret = appSecret;
            AndroidDevice.AppCenterServices = services;
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
    }
}
