/*
 * Starts the launcher once through DroidStart.Run and checks what the start leaves on
 * AndroidDevice. It checks the SDK settings taken from the launcher's embedded AppInfo.json, the
 * hand-off from the splash activity to the main activity, and the single web view that the main
 * activity hosts, with its clients and settings.
 */
using System.IO;
using System.Linq;
using Android.Content;
using Android.StandIn;
using Droid;
using ElvaLor.Client.Launcher.Droid;
using ElvaLor.Client.Launcher.Droid.Custom.HybridWebView;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ElvaLor.Tests
{
    /// <summary>The device stand-in is one per process: every test that starts the launcher is in this collection.</summary>
    [Collection("Droid")]
    public class DroidStartTests
    {
        [Fact]
        public void StartInitialisesSdksAndShowsTheConfiguredWebClientThroughTheSplash()
        {
            var application = DroidStart.Run();
            // Expected values are read from the same embedded AppInfo.json in WrapperApplication's
            // assembly that configures the launcher, so the test follows that file rather than
            // literals.
            using var appInfo = new StreamReader(typeof(WrapperApplication).Assembly.GetManifestResourceStream("AppInfo.json"));
            var settings = JObject.Parse(appInfo.ReadToEnd());

            Assert.Equal((string)settings["AppCenter"]["AppSecret"], AndroidDevice.AppCenterSecret);
            Assert.Equal((string)settings["Salesforce"]["SenderId"], AndroidDevice.MarketingCloud.SenderId);
            // Assert.Same requires the marketing SDK to hold the application's own provider
            // instance, not merely an equal one.
            Assert.Same(application.SalesforcePushNotificationLaunchIntentProvider, AndroidDevice.MarketingCloud.NotificationCustomizationOptions.LaunchIntentProvider);
            Assert.Contains(AndroidDevice.Logcat, line => line.StartsWith("I/MarketingCloudInitializationListener: "));

            // The order is asserted: the splash activity is started first, then the main activity.
            Assert.Equal(new[] { typeof(SplashActivity), typeof(MainActivity) }, AndroidDevice.StartedActivities.Select(i => i.ActivityType));
            // Equality with NoAnimation alone means that any extra flag on the main activity's
            // intent fails the test.
            Assert.Equal(ActivityFlags.NoAnimation, AndroidDevice.StartedActivities[1].Flags);
            // Activities[0] is the splash activity, which must already be finishing once the main
            // activity has taken over.
            Assert.True(AndroidDevice.Activities[0].IsFinishing);
            Assert.IsType<MainActivity>(AndroidDevice.CurrentActivity);

            // Exactly one web view exists after start, and it must be the CustomWebView.
            var webView = Assert.IsType<CustomWebView>(Assert.Single(AndroidDevice.WebViews));
            Assert.Equal(new[] { (string)settings["WebClientUrl"] }, webView.LoadedUrls);
            Assert.Equal(new[] { "jsNativeBridge" }, webView.JavascriptInterfaces);
            Assert.IsType<HybridWebViewClient>(webView.WebViewClient);
            Assert.IsType<HybridWebChromeClient>(webView.WebChromeClient);
            Assert.True(webView.Settings.JavaScriptEnabled && webView.Settings.DomStorageEnabled && webView.Settings.SupportMultipleWindows);
            Assert.False(webView.Settings.MediaPlaybackRequiresUserGesture);
        }
    }
}
