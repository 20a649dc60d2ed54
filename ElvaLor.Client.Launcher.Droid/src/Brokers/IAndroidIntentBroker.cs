/*
 * Declares the intent-building operations the Android launcher depends on: plain, copied,
 * action-with-URI and type-targeted intents, choosers, component names and pending intents, plus a
 * check of whether an intent is safe.
 */
using System;
using Android.Content;
using Android.App;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public interface IAndroidIntentBroker
    {
        Intent CreateIntent();
        Intent CreateIntent(Intent intent);
        Intent CreateIntent(string action, Android.Net.Uri uri);
        Intent CreateIntent(Context context, Type type);
        Intent CreateIntentChooser(Intent intent);
        bool IsIntentSafe(Intent intent);
        ComponentName CreateComponentName(string packageName, string className);
        /// <summary>
        /// The flags parameter is named updateCurrent but takes any PendingIntentFlags value.
        /// </summary>
        PendingIntent CreatePendingIntent(Context context, int requestCode, Intent intent, PendingIntentFlags updateCurrent);
    }
}
