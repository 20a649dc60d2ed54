// Stand-in for Google Play Services (Android.Gms.Common, .Tasks, .Location): availability, the
// location settings check (answered from AndroidDevice.LocationEnabled) and its task.
using System.Collections.Generic;
using Android.Gms.Common.Apis;
using Android.Gms.Tasks;
using Android.StandIn;

namespace Android.Gms.Common
{
    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        /// <summary>Missing, outdated, disabled, invalid or updating Play Services can be fixed by the user.</summary>
        public bool IsUserResolvableError(int errorCode)
        {
            return errorCode == 1 || errorCode == 2 || errorCode == 3 || errorCode == 9 || errorCode == 18;
        }

        public void ShowErrorNotification(Android.Content.Context context, int errorCode)
        {
            // Only records the error code here, where Play Services would post a notification the
            // user can tap.
            AndroidDevice.Notifications.Add("google_play_services_error:" + errorCode);
        }
    }
}

namespace Android.Gms.Common.Apis
{
    public class ApiException : Java.Lang.Exception
    {
        public ApiException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A failure the system can resolve with a dialog, started for a result.</summary>
    public class ResolvableApiException : ApiException
    {
        public ResolvableApiException(string message)
            : base(message)
        {
        }

        public void StartResolutionForResult(Android.App.Activity activity, int requestCode)
        {
            // Records the request code without showing a dialog, so no activity result ever comes
            // back, unlike Play Services.
            AndroidDevice.Resolutions.Add(requestCode);
        }
    }
}

namespace Android.Gms.Tasks
{
    public interface IOnSuccessListener
    {
        void OnSuccess(Java.Lang.Object result);
    }

    public interface IOnFailureListener
    {
        void OnFailure(Java.Lang.Exception e);
    }

    public interface IOnCanceledListener
    {
        void OnCanceled();
    }

    /// <summary>A result that arrives later on the main thread; listeners added before then hear it.</summary>
    public class Task : Java.Lang.Object
    {
        readonly List<IOnSuccessListener> successListeners = new List<IOnSuccessListener>();
        readonly List<IOnFailureListener> failureListeners = new List<IOnFailureListener>();

        public Task AddOnSuccessListener(IOnSuccessListener listener) { successListeners.Add(listener); return this; }
        public Task AddOnFailureListener(IOnFailureListener listener) { failureListeners.Add(listener); return this; }
        /// <summary>
        /// The listener is dropped in this stub, unlike Play Services, which calls it if the task
        /// is cancelled.
        /// </summary>
        public Task AddOnCanceledListener(IOnCanceledListener listener) => this;

        internal void Complete(Java.Lang.Exception failure)
        {
            AndroidDevice.Post(() =>
            {
                if (failure == null)
                {
                    // Success passes a null result here, where Play Services passes the location
                    // settings response.
                    successListeners.ForEach(l => l.OnSuccess(null));
                }
                else
                {
                    failureListeners.ForEach(l => l.OnFailure(failure));
                }
            });
        }
    }
}

namespace Android.Gms.Location
{
    public class LocationRequest : Java.Lang.Object
    {
        public const int PriorityBalancedPowerAccuracy = 102;

        public int Priority { get; private set; }
        public long Interval { get; private set; }

        public LocationRequest SetPriority(int priority) { Priority = priority; return this; }
        public LocationRequest SetInterval(long interval) { Interval = interval; return this; }
    }

    public class LocationSettingsRequest : Java.Lang.Object
    {
        public List<LocationRequest> Requests { get; } = new List<LocationRequest>();

        public class Builder : Java.Lang.Object
        {
            readonly LocationSettingsRequest request = new LocationSettingsRequest();

            public Builder AddLocationRequest(LocationRequest locationRequest) { request.Requests.Add(locationRequest); return this; }
            public LocationSettingsRequest Build() => request;
        }
    }

    public static class LocationServices
    {
        public static SettingsClient GetSettingsClient(Android.App.Activity activity) => new SettingsClient();
    }

    public class SettingsClient : Java.Lang.Object
    {
        /// <summary>Succeeds when location is on; otherwise fails with a dialog that can turn it on.</summary>
        public Task CheckLocationSettings(LocationSettingsRequest request)
        {
            var task = new Task();
            task.Complete(AndroidDevice.LocationEnabled ? null : new ResolvableApiException("6: RESOLUTION_REQUIRED"));
            return task;
        }
    }
}
