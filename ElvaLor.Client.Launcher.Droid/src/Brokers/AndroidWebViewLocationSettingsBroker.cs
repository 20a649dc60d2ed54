/*
 * Queues callers that need the device's location settings switched on, and runs one Play Services
 * settings check for all of them. The first OnLocationAccessRequired call builds a balanced-power
 * location request and registers this object as the success, failure and cancel listener on the
 * settings task. Calls made while that check is in flight only join the queue. Success or cancel
 * settles the queue at once. A resolvable failure shows the system resolution dialog and leaves
 * the queue waiting for OnLocationSettingsResolution. ResolvePendingRequests runs every queued
 * callback with one outcome, then empties the queue and clears the in-progress flag.
 */
using System;
using System.Collections.Generic;
using Android;
using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.Util;
using Android.Webkit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using ElvaLor.Client.Launcher.Droid.Models;
using ElvaLor.Client.Launcher.Droid.Providers;
using ElvaLor.Client.Launcher.Droid.Values;
using ElvaLor.Client.Module.Native.App;
using ElvaLor.Client.Values;
using AndroidX.Core.Content;
using Android.Gms.Tasks;
using Android.Gms.Location;
using Android.Gms.Common.Apis;
using Android.Content.PM;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public class AndroidWebViewLocationSettingsBroker : Java.Lang.Object, IAndroidWebViewLocationSettingsBroker, IOnSuccessListener, IOnFailureListener, IOnCanceledListener
    {
        /// <summary>
        /// Location update interval in milliseconds, so 300000 ms is five minutes; it goes into the
        /// request that the settings check evaluates.
        /// </summary>
        const long LOCATION_REQUEST_INTERVAL = 300000;

        readonly IAndroidContextProvider androidContextProvider;
        /// <summary>
        /// Callbacks waiting on the current settings check; OnLocationAccessRequired fills it and
        /// ResolvePendingRequests drains it.
        /// </summary>
        readonly List<PendingLocationAccessRequest> pendingLocationAccessRequests = new List<PendingLocationAccessRequest>();

        /// <summary>
        /// True from the start of a settings check until ResolvePendingRequests runs, which keeps
        /// at most one check in flight.
        /// </summary>
        bool locationAccessRequestInProgress;
        
        public AndroidWebViewLocationSettingsBroker(IAndroidContextProvider androidContextProvider)
        {
            this.androidContextProvider = androidContextProvider;
        }
        
        public void OnLocationAccessRequired(Action onSuccess, Action onFailure)
        {
            // The request is queued before the in-progress test, so a caller arriving mid-check
            // still receives the shared outcome.
            pendingLocationAccessRequests.Add(new PendingLocationAccessRequest(onSuccess, onFailure));

            if (locationAccessRequestInProgress)
            {
                return;
            }
            
            locationAccessRequestInProgress = true;

            var locationRequest = new LocationRequest();
            locationRequest.SetPriority(LocationRequest.PriorityBalancedPowerAccuracy);
            locationRequest.SetInterval(LOCATION_REQUEST_INTERVAL);

            var locationSettingsBuilder = new LocationSettingsRequest
                .Builder()
                .AddLocationRequest(locationRequest);
            
            // The settings client is bound to the current activity, which must exist when this
            // runs.
            var settingsTask = LocationServices
                .GetSettingsClient(androidContextProvider.GetCurrentActivity<Activity>())
                .CheckLocationSettings(locationSettingsBuilder.Build());
            
            // This object handles all three outcomes, and each one ends in ResolvePendingRequests
            // except a resolvable failure, which waits for the dialog result.
            settingsTask.AddOnSuccessListener(this);
            settingsTask.AddOnFailureListener(this);
            settingsTask.AddOnCanceledListener(this);
        }

        /// <summary>
        /// Adapts a WebView geolocation prompt: approval grants the origin and asks the WebView to
        /// retain that choice, while refusal denies without retaining it.
        /// </summary>
        public void OnLocationAccessRequired(string origin, GeolocationPermissions.ICallback callback)
        {
            OnLocationAccessRequired(
                () => callback.Invoke(origin, true, true),
                () => callback.Invoke(origin, false, false));
        }

        /// <summary>
        /// Receives the outcome of the resolution dialog; only Result.Ok counts as allowed, so a
        /// dismissed dialog denies every queued request.
        /// </summary>
        public void OnLocationSettingsResolution(Result resultCode)
        {
            ResolvePendingRequests(resultCode == Result.Ok);
        }

        public void OnSuccess(Java.Lang.Object result)
        {
            ResolvePendingRequests(true);
        }

        public void OnCanceled()
        {
            ResolvePendingRequests(false);
        }

        public void OnFailure(Java.Lang.Exception e)
        {
            // Only a ResolvableApiException can be fixed by the user through a dialog; any other
            // failure denies the whole queue at once.
            if (e is not ResolvableApiException exception)
            {
                ResolvePendingRequests(false);
                return;
            }
                
            try
            {
                var currentActivity = androidContextProvider.GetCurrentActivity<Activity>();
                // The queue stays pending until OnLocationSettingsResolution receives the result
                // of request code CHECK_LOCATION_SETTINGS.
                exception.StartResolutionForResult(currentActivity, AndroidRequestCodesValueObject.CHECK_LOCATION_SETTINGS);
            }
            catch (Android.Content.IntentSender.SendIntentException)
            {
                ResolvePendingRequests(false);
            }
        }

        /// <summary>
        /// Each queued request gets exactly one of its two callbacks; clearing the list and
        /// resetting the flag afterwards lets the next call start a fresh check.
        /// </summary>
        void ResolvePendingRequests(bool isAllowed)
        {
            pendingLocationAccessRequests
                .ForEach(request =>
                {
                    if (isAllowed)
                    {
                        request.OnSuccess();
                    }
                    else
                    {
                        request.OnFailure();
                    }
                });
            
            pendingLocationAccessRequests.Clear();
            locationAccessRequestInProgress = false;
        }
    }
}
