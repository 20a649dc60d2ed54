/*
 * Wraps Android intent construction so callers can make intents, choosers, component names and
 * pending activity intents through one broker, and opens URLs in another app. Open builds a VIEW
 * intent and asks the package manager whether any activity resolves it. Only then does it start
 * that intent as a new task and report true to the caller; otherwise it reports false.
 */
using System;
using Android.App;
using Android.Content;
using ElvaLor.Client.Interfaces;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    /// <summary>
    /// Makes the launcher's intents and opens URLs in the app that handles them.
    /// </summary>
    public class AndroidIntentBroker : IAndroidIntentBroker, IExternalApplicationBroker
    {
        public Intent CreateIntent()
        {
            return new Intent();
        }

        public Intent CreateIntent(Intent intent)
        {
            return new Intent(intent);
        }

        public Intent CreateIntent(string action, Android.Net.Uri uri)
        {
            return new Intent(action, uri);
        }

        public Intent CreateIntent(Context context, Type type)
        {
            return new Intent(context, type);
        }

        public Intent CreateIntentChooser(Intent intent)
        {
            // A null title lets the system chooser show its default heading.
            return Intent.CreateChooser(intent, null);
        }

        public bool IsIntentSafe(Intent intent)
        {
            // Flags 0 applies no query filter; the intent counts as safe when at least one
            // activity matches it.
            return Application.Context.PackageManager.QueryIntentActivities(intent, 0).Count > 0;
        }

        public ComponentName CreateComponentName(string packageName, string className)
        {
            return new ComponentName(packageName, className);
        }

        public PendingIntent CreatePendingIntent(Context context, int requestCode, Intent intent, PendingIntentFlags updateCurrent)
        {
            return PendingIntent.GetActivity(context, requestCode, intent, updateCurrent);
        }

        /// <summary>
        /// Opens the URL with a VIEW intent only when an app can handle it; the completion tells
        /// whether one was started.
        /// </summary>
        public void Open(string url, Action<bool> onCompletion)
        {
            var intent = CreateIntent(Intent.ActionView, Android.Net.Uri.Parse(url));
            if (!IsIntentSafe(intent))
            {
                onCompletion(false);
                return;
            }

            // NewTask is required because the application context, not an activity, starts the
            // activity.
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
            onCompletion(true);
        }
    }
}
