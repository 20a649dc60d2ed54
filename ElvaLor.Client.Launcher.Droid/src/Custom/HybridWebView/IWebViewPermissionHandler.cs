/*
 * Groups the two WebView permission paths: general permission requests, and geolocation prompts
 * that come with an origin and a callback.
 */
using Android.Webkit;

namespace ElvaLor.Client.Launcher.Droid.Custom.HybridWebView
{
    public interface IWebViewPermissionHandler
    {
        void OnPermissionRequest(PermissionRequest permissionRequest);

        void OnGeolocationPermissionsShowPrompt(
            string origin,
            GeolocationPermissions.ICallback callback);
    }
}
