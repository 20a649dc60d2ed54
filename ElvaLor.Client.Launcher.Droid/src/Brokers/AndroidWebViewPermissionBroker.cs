/*
 * Requests Android runtime permissions for WebView features and routes each result to the
 * callbacks waiting on it. Requests are keyed by their permission names joined with underscores,
 * so callers asking for the same set share one callback list, which OnRequestPermissionsResult
 * removes and runs. Location requests get special handling. When only approximate location was
 * granted, the broker asks again for precise location while its attempt counter allows, and only
 * then settles the callbacks. The attempt counter and the request code are mutable state shared by
 * all calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Webkit;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using ElvaLor.Client.Launcher.Droid.Models;
using ElvaLor.Client.Launcher.Droid.Providers;
using ElvaLor.Client.Module.Native.App;
using Activity = Android.App.Activity;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public class AndroidWebViewPermissionBroker : IAndroidWebViewPermissionsBroker
    {
        /// <summary>
        /// Attempt budgets: one prompt when coarse location is already held, two when neither
        /// location permission is held.
        /// </summary>
        const int DEFAULT_ATTEMPT_APPROXIMATE_LOCATION_PERMISSION_GRANTED = 1;
        const int DEFAULT_ATTEMPT_LOCATION_PERMISSION_NOTGRANTED = 2;
        
        readonly IAndroidContextProvider contextProvider;
        /// <summary>
        /// Maps a joined permission key to the callbacks waiting on a request for exactly that
        /// permission set.
        /// </summary>
        readonly IDictionary<string, List<PendingWebViewPermissionResult>> pendingPermissionRequests;
        readonly string[] locationPermissions = [Manifest.Permission.AccessFineLocation, Manifest.Permission.AccessCoarseLocation];

        /// <summary>
        /// Request code handed to ActivityCompat.RequestPermissions and incremented after each use,
        /// so successive prompts get 10000, 10001 and so on.
        /// </summary>
        int lastRequestCode = 10000;
        /// <summary>
        /// Remaining location prompts. RequestPermissions and HandleLocationPermissionResult
        /// decrement it, and ResetLocationPermissionAttemptLimit refills it from the coarse grant
        /// state.
        /// </summary>
        int maxLocationPermissionAttempt = DEFAULT_ATTEMPT_LOCATION_PERMISSION_NOTGRANTED;
        
        public AndroidWebViewPermissionBroker(IAndroidContextProvider contextProvider)
        {
            this.contextProvider = contextProvider;
            pendingPermissionRequests = new Dictionary<string, List<PendingWebViewPermissionResult>>();
        }
        
        /// <summary>
        /// Wraps the callback API in a task, and TrySetResult ignores any later completion. A
        /// single location permission is widened to the fine and coarse pair, so it is keyed and
        /// handled like the other location requests.
        /// </summary>
        public async Task<Permission> RequestPermissionAsync(string permission)
        {
            var promise = new TaskCompletionSource<Permission>();
            var permissions = new[] { permission };
            if (IsLocationPermission(permissions))
            {
                permissions = locationPermissions;
            }
            
            RequestPermissions(permissions, 
                () => promise.TrySetResult(Permission.Granted), 
                () => promise.TrySetResult(Permission.Denied));

            return await promise.Task;
        }
        
        public void RequestLocationPermission(Action onGranted, Action onDenied)
        {
            RequestPermissions(locationPermissions, onGranted, onDenied);
        }

        public void RequestPermission(string permission, Action onGranted, Action onDenied)
        {
            RequestPermissions(new[] {permission}, onGranted, onDenied);
        }

        /// <summary>
        /// Looks up callbacks by the same joined key used when requesting; TryGetValue leaves the
        /// list null when nothing was queued under that key.
        /// </summary>
        public void OnRequestPermissionsResult(Activity activity, string[] permissions)
        {
            if (permissions == null || permissions.Length == 0)
            {
                return;
            }

            var key = string.Join("_", permissions);

            pendingPermissionRequests.TryGetValue(key, out var pendingPermissionResults);
          
            if (IsLocationPermission(permissions))
            {
                HandleLocationPermissionResult(activity, permissions, key, pendingPermissionResults);
            }
            else
            {
                HandlePermissionResult(activity, permissions, key, pendingPermissionResults);
            }
        }

        void RequestPermissions(string[] permissions, Action onGranted, Action onDenied)
        {
            var currentActivity = contextProvider.GetCurrentActivity<Activity>();
            // When the permission is already granted, the callback runs immediately and nothing is
            // queued or prompted.
            if (CheckPermissionAlreadyGranted(currentActivity, permissions))
            {
                onGranted();
                return;
            }

            var key = string.Join("_", permissions);
            // Queued before prompting, so duplicate requests for the same set are all answered by
            // one result.
            SetPendingAction(key, onGranted, onDenied);

            if (IsLocationPermission(permissions))
            {
                // Each location request restarts the budget. With coarse location held it becomes
                // 1 and then 0 after this prompt, so the result is settled without a re-prompt.
                // With neither permission held it becomes 1, which leaves room for one
                // precise-location re-prompt.
                ResetLocationPermissionAttemptLimit(currentActivity);
                maxLocationPermissionAttempt--;
            }
            
            ActivityCompat.RequestPermissions(currentActivity, permissions, lastRequestCode++);
        }

        bool CheckPermissionAlreadyGranted(Activity activity, string[] permissions)
        {
            // For location, only fine location counts as granted, so holding just coarse location
            // still leads to a prompt.
            var permissionToCheck = IsLocationPermission(permissions) ? 
                Manifest.Permission.AccessFineLocation : 
                permissions.FirstOrDefault();

            return ContextCompat.CheckSelfPermission(activity, permissionToCheck) == Permission.Granted;
        }

        void SetPendingAction(string key, Action onGranted, Action onDenied)
        {
            if (pendingPermissionRequests.TryGetValue(key, out var pendingPermissionResults))
            {
                pendingPermissionResults.Add(new PendingWebViewPermissionResult(onGranted, onDenied));
            }
            else
            {
                pendingPermissionRequests[key] = CreatePendingPermissionResult(onGranted, onDenied);
            }
        }

        List<PendingWebViewPermissionResult> CreatePendingPermissionResult(Action onGranted, Action onDenied)
        {
            var newPendingPermissionResults = new List<PendingWebViewPermissionResult>();
            newPendingPermissionResults.Add(new PendingWebViewPermissionResult(onGranted, onDenied));
            return newPendingPermissionResults;
        }

        void HandlePermissionResult(Activity activity, string[] permissions, string key, 
            List<PendingWebViewPermissionResult> pendingPermissionResults)
        {
            // Non-location results are read back from the system for the first permission, not
            // taken from a grant array.
            var result = ContextCompat.CheckSelfPermission(activity, permissions.FirstOrDefault());
            CallPendingResultClosures(key, pendingPermissionResults, result);
        }

        void HandleLocationPermissionResult(Activity activity, string[] permissions, string key,
            List<PendingWebViewPermissionResult> pendingPermissionResults)
        {
            // Approximate-only grant with attempts left: the broker prompts again for precise
            // location and keeps the callbacks queued under the same key.
            if (ShouldAskForLocationPermission(activity))
            {
                // With nobody waiting, the budget is set to 1 and then decremented to 0, so this
                // re-prompt is the last one.
                if (!IsPendingResultClosureAvailable(pendingPermissionResults))
                {
                    maxLocationPermissionAttempt = DEFAULT_ATTEMPT_APPROXIMATE_LOCATION_PERMISSION_GRANTED;
                }
                
                maxLocationPermissionAttempt--;
                ActivityCompat.RequestPermissions(activity, permissions, lastRequestCode++);
            }
            else
            {
                // Settling refills the budget for the next request. The outcome is read for
                // permissions.First(), so the order of the returned array decides whether fine or
                // coarse location counts.
                ResetLocationPermissionAttemptLimit(activity);
                var result = ContextCompat.CheckSelfPermission(activity, permissions.First());
                CallPendingResultClosures(key, pendingPermissionResults, result);
            }
        }

        /// <summary>
        /// The key is removed before the callbacks run, so a callback that requests the same
        /// permissions again starts a new entry instead of being answered by this result.
        /// </summary>
        void CallPendingResultClosures(string key, List<PendingWebViewPermissionResult> pendingPermissionResults,
            Permission permission)
        {
            if (!IsPendingResultClosureAvailable(pendingPermissionResults))
            {
                return;
            }

            pendingPermissionRequests.Remove(key);
            pendingPermissionResults
                .ForEach(pr =>
                {
                    if (permission == Permission.Granted)
                    {
                        pr.OnGranted();
                    }
                    else
                    {
                        pr.OnDenied();
                    }
                });
        }

        bool IsPendingResultClosureAvailable(List<PendingWebViewPermissionResult> pendingPermissionResults)
        {
            return pendingPermissionResults != null;
        }
        
        bool ShouldAskForLocationPermission(Activity activity)
        {
            // True only while attempts remain and the user holds coarse but not fine location,
            // which is the approximate-only case.
            return maxLocationPermissionAttempt > 0 &&
                ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessCoarseLocation) == Permission.Granted &&
                ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessFineLocation) == Permission.Denied;
        }

        /// <summary>
        /// True if the array contains either location permission, whatever else it holds.
        /// </summary>
        bool IsLocationPermission(string[] permissions)
        {
            return locationPermissions
                .Any(s => Array.Exists(permissions, e => e == s));
        }
        
        void ResetLocationPermissionAttemptLimit(Activity activity)
        {
            maxLocationPermissionAttempt = ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessCoarseLocation) == Permission.Granted ?
                DEFAULT_ATTEMPT_APPROXIMATE_LOCATION_PERMISSION_GRANTED : 
                DEFAULT_ATTEMPT_LOCATION_PERMISSION_NOTGRANTED;
        }
    }
}
