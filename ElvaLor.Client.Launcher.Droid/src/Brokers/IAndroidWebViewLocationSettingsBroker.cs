/*
 * Joins two location-access entry points with the Play Services task success, failure and cancel
 * listeners. One entry point takes success and failure actions, and the other takes a WebView
 * origin and geolocation callback.
 */
using System;
using Android.App;
using Android.Webkit;
using Android.Gms.Tasks;
using Android.Gms.Location;
using Results = Android.App.Result;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public interface IAndroidWebViewLocationSettingsBroker : IOnSuccessListener, IOnFailureListener, IOnCanceledListener
    {
        void OnLocationAccessRequired(Action onSuccess, Action onFailure);
        void OnLocationAccessRequired(string origin, GeolocationPermissions.ICallback callback);
        /// <summary>
        /// Receives the activity result code after a location settings resolution.
        /// </summary>
        void OnLocationSettingsResolution(Results resultCode);
    }
}
