// Stand-in for Android's activity results and permission answers (Activity.StartActivityForResult,
// OnActivityResult, OnRequestPermissionsResult), the document-picker intent's parts and
// SystemClock: the device records what the app started for a result, and a driver playing the
// user answers it.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.StandIn;

namespace Android.StandIn
{
    /// <summary>An activity the app started for a result.</summary>
    public record ActivityResultRequest(Activity Activity, Intent Intent, int RequestCode);

    public static partial class AndroidDevice
    {
        public static List<ActivityResultRequest> ActivityResultRequests { get; } = new List<ActivityResultRequest>();

        /// <summary>The user answers a permission dialog: what they grant is granted, and the activity hears the outcome.</summary>
        public static void AnswerPermissionRequest(PermissionRequestRecord request, params string[] granted)
        {
            GrantedPermissions.UnionWith(granted);
            var results = request.Permissions.Select(p => GrantedPermissions.Contains(p) ? Permission.Granted : Permission.Denied).ToArray();
            Post(() => request.Activity.OnRequestPermissionsResult(request.RequestCode, request.Permissions, results));
        }

        /// <summary>An activity or dialog started for a result finishes: its starter hears the result.</summary>
        public static void ReturnActivityResult(Activity activity, int requestCode, Result resultCode, Intent data = null)
        {
            Post(() => activity.DeliverActivityResult(requestCode, resultCode, data));
        }

        /// <summary>The system's chooser always resolves; any other intent needs an activity that takes it.</summary>
        internal static void StartActivityForResult(Activity activity, Intent intent, int requestCode)
        {
            if (intent.Action == Intent.ActionChooser)
            {
                StartedActivities.Add(intent);
            }
            else
            {
                StartActivity(intent);
            }

            ActivityResultRequests.Add(new ActivityResultRequest(activity, intent, requestCode));
        }
    }
}

namespace Android.App
{
    public partial class Activity
    {
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            AndroidDevice.StartActivityForResult(this, intent, requestCode);
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        internal void DeliverActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }
}

namespace Android.Content
{
    public partial class Intent
    {
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";
        public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";
        public const string ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS";

        public string Type { get; private set; }
        public List<string> Categories { get; } = new List<string>();

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddCategory(string category)
        {
            Categories.Add(category);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, Java.Lang.Object[] value)
        {
            Extras[name] = value;
            return this;
        }
    }
}

namespace Android.OS
{
    public static class SystemClock
    {
        /// <summary>Milliseconds since this machine booted.</summary>
        public static long UptimeMillis() => Environment.TickCount64;
    }
}
