using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    /// <summary>
    /// Asks the user for runtime permissions on behalf of the web layer; the activity hands the
    /// answers back through OnRequestPermissionsResult.
    /// </summary>
    public interface IAndroidWebViewPermissionsBroker
    {
        Task<Permission> RequestPermissionAsync(string permission);

        void RequestLocationPermission(Action onGranted, Action onDenied);

        void RequestPermission(string permission, Action onGranted, Action onDenied);

        void OnRequestPermissionsResult(Activity activity, string[] permissions);
    }
}
