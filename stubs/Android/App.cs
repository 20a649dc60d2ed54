// Stand-in for the Android OS's application framework (Android.App, Android.Content, Android.OS,
// Android.Net, Android.Provider, Android.Locations, Android.Util, Android.Runtime, Android.Manifest):
// only what the launcher calls, answered from the device's state in Android.StandIn.AndroidDevice.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public class Application : Context
    {
        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
            // The OS attaches the process's context before OnCreate.
            Context = this;
        }

        /// <summary>The process's application context.</summary>
        public static Context Context { get; private set; }

        public virtual void OnCreate()
        {
        }
    }

    public partial class Activity : Context
    {
        public Intent Intent { get; internal set; }
        public bool IsFinishing { get; private set; }
        public bool IsInMultiWindowMode => AndroidDevice.MultiWindowMode;
        /// <summary>The view tree the activity shows.</summary>
        public Android.Views.View ContentView { get; private set; }

        public void Finish()
        {
            // Only the flag is set, and no later lifecycle callbacks run. Android goes on to
            // pause, stop and destroy a finished activity.
            IsFinishing = true;
        }

        public void SetContentView(Android.Views.View view)
        {
            ContentView = view;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        /// <summary>Back, as the activity takes it by default: it finishes.</summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        internal void NewIntent(Intent intent) => OnNewIntent(intent);

        internal void Create()
        {
            OnCreate(null);
            if (!IsFinishing)
            {
                OnStart();
                OnResume();
            }
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        Mutable = 0x2000000,
        UpdateCurrent = 0x8000000
    }

    /// <summary>An intent the system fires later for the app, as given.</summary>
    public sealed partial class PendingIntent : Java.Lang.Object
    {
        PendingIntent(int requestCode, Intent intent, PendingIntentFlags flags)
        {
            RequestCode = requestCode;
            Intent = intent;
            Flags = flags;
        }

        public int RequestCode { get; }
        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // Every call makes a new object and ignores the context and flags. On Android, a
            // matching existing PendingIntent is reused, and UpdateCurrent replaces its extras. On
            // Android 12 and later targets, flags lacking both Mutable and Immutable throw.
            return new PendingIntent(requestCode, intent, flags);
        }
    }
}

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
        public Java.IO.File FilesDir => AndroidDevice.DataDirectory("files");
        public Java.IO.File CacheDir => AndroidDevice.DataDirectory("cache");
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public PackageManager PackageManager { get; } = new PackageManager();
        public string PackageName => AndroidDevice.PackageName;

        public void StartActivity(Intent intent)
        {
            AndroidDevice.StartActivity(intent);
        }

        public Permission CheckSelfPermission(string permission)
        {
            // The answer is Granted only when the permission is in the device's granted set,
            // whatever its kind. On Android, normal permissions declared in the manifest are
            // granted at install.
            return AndroidDevice.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        NoAnimation = 0x10000,
        NewTask = 0x10000000
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string packageName, string className)
        {
            PackageName = packageName;
            ClassName = className;
        }

        public string PackageName { get; }
        public string ClassName { get; }

        /// <summary>
        /// This gives "package/class" bare. Android's ComponentName.toString wraps it as
        /// ComponentInfo{package/class}, and only flattenToString gives the bare form.
        /// </summary>
        public override string ToString() => PackageName + "/" + ClassName;
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent()
        {
        }

        /// <summary>
        /// Type and Categories are not copied here, unlike Android's copy constructor, which
        /// carries them over as well.
        /// </summary>
        public Intent(Intent other)
        {
            Action = other.Action;
            Data = other.Data;
            Flags = other.Flags;
            Component = other.Component;
            Package = other.Package;
            ActivityType = other.ActivityType;
            foreach (var extra in other.Extras)
            {
                Extras[extra.Key] = extra.Value;
            }
        }

        public Intent(string action, Android.Net.Uri uri = null)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context context, Type type)
            : this((string)null, type)
        {
        }

        internal Intent(string action, Type type)
        {
            Action = action;
            ActivityType = type;
            // The context is ignored. Without an ActivityAttribute name, the component's class is
            // the .NET full name, whereas on Android it is the generated Java class name.
            Component = new ComponentName(AndroidDevice.PackageName, type.GetCustomAttribute<Android.App.ActivityAttribute>()?.Name ?? type.FullName);
        }

        public string Action { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public ComponentName Component { get; private set; }
        public string Package { get; private set; }
        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();
        /// <summary>The app's own activity class an explicit intent starts.</summary>
        public Type ActivityType { get; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, Java.Lang.Object value)
        {
            Extras[name] = value;
            return this;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            return new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);
        }

        public override string ToString() => "Intent { act=" + Action + " cmp=" + Component + " }";
    }

    public class ActivityNotFoundException : Java.Lang.Exception
    {
        public ActivityNotFoundException(string message)
            : base(message)
        {
        }
    }

    public class IntentSender : Java.Lang.Object
    {
        public class SendIntentException : Java.Lang.Exception
        {
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        SingleTask = 2
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string Name { get; set; }
    }

    /// <summary>An installed activity; Action is the intent action its filter takes.</summary>
    public class ResolveInfo : Java.Lang.Object
    {
        public string Action { get; set; }
        public ActivityInfo ActivityInfo { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags)
        {
            // Matches installed activities on action alone, ignoring the flags and the intent's
            // data, type, categories and component. Android resolves against each whole intent
            // filter, and honours an explicit component.
            return AndroidDevice.InstalledActivities.Where(a => a.Action == intent.Action).ToList();
        }
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
    }

    public enum BuildVersionCodes
    {
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)AndroidDevice.SdkInt;
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1
    }

    public static class ResourceIdManager
    {
        /// <summary>Ids of library resources are fixed up on a device; here they already hold their values.</summary>
        public static void UpdateIdValues()
        {
        }
    }

    public static class JNINativeWrapper
    {
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Camera = "android.permission.CAMERA";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
        }
    }
}

namespace Android.Net
{
    public partial class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string text) => new Uri(text);

        public override string ToString() => text;
    }
}

namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object
    {
    }
}

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }

    public static class Settings
    {
        public static class Secure
        {
            public const string LocationMode = "location_mode";

            /// <summary>Reads the location mode: 3 (high accuracy) when location is on, else 0.</summary>
            public static int GetInt(ContentResolver resolver, string name)
            {
                // Any setting other than location_mode reads as 0 here. Android reads the stored
                // value and throws SettingNotFoundException for a missing one.
                return name == LocationMode && AndroidDevice.LocationEnabled ? 3 : 0;
            }
        }
    }
}

namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
        public bool IsLocationEnabled => AndroidDevice.LocationEnabled;
    }
}

namespace Android.Util
{
    /// <summary>The device log (logcat): each line goes to AndroidDevice.Logcat.</summary>
    public static class Log
    {
        public static int Info(string tag, string message) => Write("I", tag, message);
        public static int Warn(string tag, string message) => Write("W", tag, message);
        public static int Error(string tag, string message) => Write("E", tag, message);

        static int Write(string priority, string tag, string message)
        {
            lock (AndroidDevice.Logcat)
            {
                AndroidDevice.Logcat.Add(priority + "/" + tag + ": " + message);
            }

            // This returns the message's character count, and 0 for a null message. Android's Log
            // methods return the bytes written to the log, and throw on a null message.
            return message?.Length ?? 0;
        }
    }
}
