// Stand-in for the Android device itself (no Android here): the state a driver sets, the
// requests the app made of it, the installed package and the main thread's queue.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Webkit;
using Com.Salesforce.Marketingcloud;

namespace Android.StandIn
{
    /// <summary>One permission dialog the app asked for.</summary>
    public record PermissionRequestRecord(Activity Activity, string[] Permissions, int RequestCode);

    /// <summary>
    /// The device: a driver sets its state (SDK level, granted permissions, location, biometrics,
    /// installed activities), installs and starts the app, runs the main thread and reads what the
    /// app asked of it.
    /// </summary>
    public static partial class AndroidDevice
    {
        static readonly ConcurrentQueue<Action> mainQueue = new ConcurrentQueue<Action>();
        static readonly HashSet<string> styles = new HashSet<string>();
        static Assembly package;
        static string dataDirectory;
        static int mainThreadId;

        static AndroidDevice()
        {
            Reset();
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => DeleteDataDirectory();
        }

        // State a driver sets.
        public static int SdkInt { get; set; }
        public static HashSet<string> GrantedPermissions { get; } = new HashSet<string>();
        public static bool LocationEnabled { get; set; }
        /// <summary>What BiometricManager.CanAuthenticate answers (0: enrolled, 11: none enrolled).</summary>
        public static int BiometricStatus { get; set; }
        public static bool NotificationsEnabled { get; set; }
        public static bool MultiWindowMode { get; set; }
        /// <summary>Activities of other apps, found by their intent action.</summary>
        public static List<ResolveInfo> InstalledActivities { get; } = new List<ResolveInfo>();
        public static InitializationStatus MarketingCloudStatus { get; set; }
        /// <summary>The resumed activity; the device sets it on each launch.</summary>
        public static Activity CurrentActivity { get; set; }

        // The installed package.
        public static string PackageName { get; private set; }
        public static HashSet<string> DeclaredPermissions { get; } = new HashSet<string>();

        // What the app asked.
        public static List<Intent> StartedActivities { get; } = new List<Intent>();
        public static List<Activity> Activities { get; } = new List<Activity>();
        public static List<PermissionRequestRecord> PermissionRequests { get; } = new List<PermissionRequestRecord>();
        public static List<WebView> WebViews { get; } = new List<WebView>();
        public static List<string> Logcat { get; } = new List<string>();
        public static List<string> Notifications { get; } = new List<string>();
        /// <summary>Request codes of the resolution dialogs started for a result.</summary>
        public static List<int> Resolutions { get; } = new List<int>();
        public static List<AndroidX.Biometric.BiometricPrompt> BiometricPrompts { get; } = new List<AndroidX.Biometric.BiometricPrompt>();
        public static string AppCenterSecret { get; set; }
        public static Type[] AppCenterServices { get; set; }
        public static MarketingCloudConfig MarketingCloud { get; set; }

        /// <summary>A fresh device: default state, nothing asked, old screens torn down.</summary>
        public static void Reset()
        {
            Activities.ForEach(a => a.ContentView?.Dispose());
            mainQueue.Clear();
            SdkInt = 33;
            GrantedPermissions.Clear();
            LocationEnabled = true;
            BiometricStatus = 11;
            NotificationsEnabled = true;
            MultiWindowMode = false;
            InstalledActivities.Clear();
            MarketingCloudStatus = new InitializationStatus(InitializationStatus.Status.Success, 0, false, false);
            CurrentActivity = null;
            StartedActivities.Clear();
            Activities.Clear();
            PermissionRequests.Clear();
            ActivityResultRequests.Clear();
            WebViews.Clear();
            Logcat.Clear();
            Notifications.Clear();
            Resolutions.Clear();
            BiometricPrompts.Clear();
            AppCenterSecret = null;
            AppCenterServices = null;
            MarketingCloud = null;
            Com.Salesforce.Marketingcloud.Sfmcsdk.SFMCSdk.Reset();
            Xamarin.Essentials.Platform.Reset();
            AndroidX.Lifecycle.ProcessLifecycleOwner.Reset();
            DeleteDataDirectory();

            mainThreadId = Environment.CurrentManagedThreadId;
        }

        /// <summary>
        /// Installs the app: its embedded AndroidManifest.xml (package, permissions) and
        /// Resources/values/styles.xml (themes).
        /// </summary>
        public static void Install(Assembly app)
        {
            package = app;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var manifest = XDocument.Load(app.GetManifestResourceStream("AndroidManifest.xml"));
            PackageName = (string)manifest.Root.Attribute("package");
            DeclaredPermissions.Clear();
            DeclaredPermissions.UnionWith(manifest.Root.Elements("uses-permission").Select(e => (string)e.Attribute(android + "name")));
            styles.Clear();
            styles.UnionWith(XDocument.Load(app.GetManifestResourceStream("Resources/values/styles.xml")).Root.Elements("style").Select(e => (string)e.Attribute("name")));
        }

        /// <summary>What the launcher icon does: starts the activity marked MainLauncher.</summary>
        public static void LaunchMainActivity()
        {
            var main = package.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var intent = new Intent(Intent.ActionMain, main);
            intent.AddFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        /// <summary>
        /// The user presses Back: the shown activity takes it; once it finishes, the activity under
        /// it shows, or with none left the user has left the app.
        /// </summary>
        public static void PressBack()
        {
            CurrentActivity.OnBackPressed();
            if (CurrentActivity.IsFinishing)
            {
                CurrentActivity = Activities.LastOrDefault(a => !a.IsFinishing);
                if (CurrentActivity == null)
                {
                    MoveToBackground();
                }
            }
        }

        /// <summary>Queues an action on the main thread.</summary>
        public static void Post(Action action)
        {
            mainQueue.Enqueue(action);
        }

        public static bool IsInvokeRequired => Environment.CurrentManagedThreadId != mainThreadId;

        /// <summary>Runs the main thread until nothing is queued; the calling thread is the main thread.</summary>
        public static void RunUntilIdle()
        {
            mainThreadId = Environment.CurrentManagedThreadId;
            while (mainQueue.TryDequeue(out var action))
            {
                action();
            }
        }

        /// <summary>A folder of the app's data directory (a temporary folder of this machine), made on first use.</summary>
        public static Java.IO.File DataDirectory(string name)
        {
            dataDirectory ??= Directory.CreateTempSubdirectory("android-").FullName;
            return new Java.IO.File(Directory.CreateDirectory(Path.Combine(dataDirectory, name)).FullName);
        }

        static void DeleteDataDirectory()
        {
            if (dataDirectory != null)
            {
                Directory.Delete(dataDirectory, true);
                dataDirectory = null;
            }
        }

        internal static void StartActivity(Intent intent)
        {
            StartedActivities.Add(intent);
            if (intent.ActivityType != null)
            {
                Post(() => Launch(intent));
            }
            else if (!InstalledActivities.Any(a => a.Action == intent.Action))
            {
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            }
        }

        static void Launch(Intent intent)
        {
            var theme = intent.ActivityType.GetCustomAttribute<ActivityAttribute>()?.Theme;
            if (theme != null && !styles.Contains(theme.Replace("@style/", "")))
            {
                throw new InvalidOperationException("Resources$NotFoundException: " + theme);
            }

            // A running single-task activity comes to the front instead: those above it finish and it takes the intent.
            var running = intent.ActivityType.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == LaunchMode.SingleTask
                ? Activities.LastOrDefault(a => a.GetType() == intent.ActivityType && !a.IsFinishing)
                : null;
            if (running != null)
            {
                Activities.Skip(Activities.IndexOf(running) + 1).ToList().ForEach(a => a.Finish());
                running.NewIntent(intent);
                CurrentActivity = running;
                MoveToForeground();
                return;
            }

            var activity = (Activity)Activator.CreateInstance(intent.ActivityType);
            activity.Intent = intent;
            Activities.Add(activity);
            activity.Create();
            if (!activity.IsFinishing)
            {
                CurrentActivity = activity;
                activity.ContentView?.DispatchAttachedToWindow();
                MoveToForeground();
            }
        }
    }
}
