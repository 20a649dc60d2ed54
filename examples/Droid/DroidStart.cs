/*
 * Simulates a fresh device start for the launcher and reports what the app asked of the device.
 * Run clears the device, installs the launcher assembly, lets the caller set device state, creates
 * the application, runs OnCreate, launches the main activity and drains the main thread. Report
 * turns the recorded settings, log lines, activity starts, activities and web views into compact
 * JSON lines.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.StandIn;
using ElvaLor.Client.Launcher.Droid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Droid
{
    /// <summary>
    /// The OS's part of starting the launcher: a fresh device installs it, creates its application
    /// and runs OnCreate, launches the main launcher activity and runs the main thread until idle.
    /// </summary>
    public static class DroidStart
    {
        /// <param name="setUp">Sets the device's state before the app's process starts.</param>
        public static WrapperApplication Run(Action setUp = null)
        {
            // Reset comes first so state from an earlier run can't leak into this one.
            AndroidDevice.Reset();
            AndroidDevice.Install(typeof(WrapperApplication).Assembly);
            // Runs after install but before the application exists, so the app starts against that
            // state.
            setUp?.Invoke();
            // A zero handle that the application doesn't own.
            var application = new WrapperApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            AndroidDevice.LaunchMainActivity();
            // Lets work that OnCreate and the activity queued run before Run returns.
            AndroidDevice.RunUntilIdle();
            return application;
        }

        /// <summary>What the device was asked, one JSON line each.</summary>
        public static IEnumerable<string> Report()
        {
            // The first two lines always appear; unset settings show as null fields and an empty
            // service list.
            var lines = new List<JObject>
            {
                new JObject { ["appcenter"] = AndroidDevice.AppCenterSecret, ["services"] = new JArray(AndroidDevice.AppCenterServices?.Select(s => s.Name) ?? new string[0]) },
                new JObject
                {
                    ["marketingcloud"] = AndroidDevice.MarketingCloud?.ApplicationId,
                    ["senderId"] = AndroidDevice.MarketingCloud?.SenderId,
                    ["serverUrl"] = AndroidDevice.MarketingCloud?.MarketingCloudServerUrl,
                    ["launchIntentProvider"] = AndroidDevice.MarketingCloud?.NotificationCustomizationOptions.LaunchIntentProvider.GetType().Name
                }
            };
            lines.AddRange(AndroidDevice.Logcat.Select(l => new JObject { ["log"] = l }));
            lines.AddRange(AndroidDevice.StartedActivities.Select(i => new JObject { ["activity"] = i.Component?.ToString(), ["action"] = i.Action, ["flags"] = i.Flags.ToString() }));
            // Marks the activity that is current at report time.
            lines.AddRange(AndroidDevice.Activities.Select(a => new JObject { ["created"] = a.GetType().FullName, ["finished"] = a.IsFinishing, ["current"] = a == AndroidDevice.CurrentActivity }));
            lines.AddRange(AndroidDevice.WebViews.Select(w => new JObject
            {
                ["webview"] = w.GetType().FullName,
                ["urls"] = new JArray(w.LoadedUrls),
                ["interfaces"] = new JArray(w.JavascriptInterfaces),
                ["client"] = w.WebViewClient?.GetType().Name,
                ["chromeClient"] = w.WebChromeClient?.GetType().Name,
                ["thirdPartyCookies"] = w.AcceptThirdPartyCookies,
                ["height"] = w.LayoutParameters?.Height,
                ["settings"] = JObject.FromObject(w.Settings)
            }));
            // One compact JSON line per item, settings first, then logs, activity starts,
            // activities and web views.
            return lines.Select(l => l.ToString(Formatting.None));
        }
    }
}
