/*
 * Reports whether the device can share its location with the app, and prompts the user when it
 * cannot. The prompts are delegated to the location settings broker and the permission broker.
 * PromptUserToShareLocation checks location services first and the fine location permission
 * second, and starts at most one prompt per call. Both prompts pass empty callbacks, so their
 * outcome does not come back to the caller.
 */
using System;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Provider;
using Android.Webkit;
using AndroidX.Core.Content;
using ElvaLor.Client.Interfaces;
using ElvaLor.Client.Launcher.Droid.Providers;
using Activity = Android.App.Activity;
using PermissionSetting = Android.Provider.Settings.Secure;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public class GeolocationSettingsBroker : IGeolocationSettingsBroker
    {
        readonly LocationManager locationManager;
        readonly IAndroidContextProvider androidContextProvider;
        readonly IAndroidWebViewLocationSettingsBroker androidWebViewLocationSettingsBroker;
        readonly IAndroidWebViewPermissionsBroker androidWebViewPermissionsBroker;

        public GeolocationSettingsBroker(LocationManager locationManager, IAndroidContextProvider androidContextProvider,
            IAndroidWebViewLocationSettingsBroker androidWebViewLocationSettingsBroker,
            IAndroidWebViewPermissionsBroker androidWebViewPermissionsBroker)
        {
            this.locationManager = locationManager;
            this.androidContextProvider = androidContextProvider;
            this.androidWebViewLocationSettingsBroker = androidWebViewLocationSettingsBroker;
            this.androidWebViewPermissionsBroker = androidWebViewPermissionsBroker;
        }
        
        public event EventHandler UserAuthorizationChanged;

        public void PromptUserToShareLocation()
        {
            // Location services being off takes precedence over a missing permission; the
            // permission prompt waits for a later call once services are on.
            if (!IsLocationServiceEnabled())
            {
                PromptUserEnableLocationServices();
            } 
            else if (!IsLocationPermissionGranted())
            {
                PromptUserToGrantLocationPermission();
            }
        }
        
        /// <summary>
        /// Passes the single fine location permission, which the permission broker still treats as
        /// a location request with its re-prompt budget.
        /// </summary>
        public void RequestLocationPermission(Action onGranted, Action onDenied)
        {
            androidWebViewPermissionsBroker
                .RequestPermission(Android.Manifest.Permission.AccessFineLocation, onGranted, onDenied);
        }

        void PromptUserEnableLocationServices()
        {
            androidWebViewLocationSettingsBroker
                .OnLocationAccessRequired(() => {}, () => {});
        }
        
        void PromptUserToGrantLocationPermission()
        {
            androidWebViewPermissionsBroker.RequestLocationPermission(() => {}, () => {});
        }

        public bool IsLocationServiceEnabled()
        {
            // API level 28 and above expose LocationManager.IsLocationEnabled; older versions read
            // the secure location mode setting, where 0 means location is off.
            if ((int) Build.VERSION.SdkInt >= 28)
            {
                return locationManager.IsLocationEnabled;
            }
            
            var contextResolver = androidContextProvider.GetApplicationContext().ContentResolver;
            return PermissionSetting.GetInt(contextResolver, PermissionSetting.LocationMode) != 0;
        }

        public bool IsLocationPermissionGranted()
        {
            // Only fine location counts, so a user who granted just approximate location is
            // reported as not granted.
            var activity = androidContextProvider.GetCurrentActivity<Activity>();
            return activity.CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted;
        }
    }
}
