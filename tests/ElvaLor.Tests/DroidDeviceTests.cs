/*
 * Drives the Android launcher end to end. Each test starts the app through DroidStart.Run, takes
 * services from AceApplication.Services, acts on AndroidDevice or on a service, and then checks
 * what AndroidDevice recorded: log lines, notifications, web views, started activities, prompts
 * and permission requests. Work posted back to the main thread runs only when a test calls
 * AndroidDevice.RunUntilIdle, directly or through RunUntil, so an assertion made before that call
 * sees the earlier state. Expected values come from the app's embedded AppInfo.json. The xUnit
 * collection "Droid" keeps these tests from running in parallel with each other, since they share
 * static AndroidDevice and AceApplication state.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Ace.Core.Notifications;
using Android.App;
using Android.Content;
using Android.StandIn;
using AndroidX.Biometric;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Notifications;
using Com.Salesforce.Marketingcloud.Sfmcsdk;
using Droid;
using ElvaLor.Client.Interface;
using ElvaLor.Client.Interfaces;
using ElvaLor.Client.Launcher.Droid;
using ElvaLor.Client.Launcher.Droid.Brokers;
using ElvaLor.Client.Launcher.Droid.Push;
using ElvaLor.Client.Module.Native.App;
using ElvaLor.Client.Native;
using ElvaLor.Client.Push;
using ElvaLor.Client.Services.Authentication;
using ElvaLor.Client.Tracking;
using ElvaLor.Client.Values.Push;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;
using Status = Com.Salesforce.Marketingcloud.InitializationStatus.Status;

namespace ElvaLor.Tests
{
    /// <summary>The launcher's device jobs, started from examples/Droid with the app's own services.</summary>
    [Collection("Droid")]
    public class DroidDeviceTests
    {
        /// <summary>
        /// The URL used as both the deep link and the push target. One test appends "?again" to
        /// tell a second open apart from the first.
        /// </summary>
        const string Link = "http://localhost:8080/games/42";

        /// <summary>
        /// Resolves from the static container that DroidStart.Run fills, so every test calls this
        /// only after starting the app.
        /// </summary>
        static T Service<T>() => AceApplication.Services.GetRequiredService<T>();

        /// <summary>
        /// Parses the embedded AppInfo.json afresh on each call. The tests read its "Salesforce"
        /// keys, "Brand" and "WebClientUrl" from it.
        /// </summary>
        static JObject AppInfo()
        {
            using var reader = new StreamReader(typeof(WrapperApplication).Assembly.GetManifestResourceStream("AppInfo.json"));
            return JObject.Parse(reader.ReadToEnd());
        }

        /// <summary>Runs the main thread until done holds: background work posts back to it.</summary>
        static void RunUntil(Func<bool> done)
        {
            // Each poll first drains the main-thread queue and then checks done. If done is still
            // false after 10000 ms, SpinUntil returns false and the assertion fails the test
            // instead of letting it hang.
            Assert.True(SpinWait.SpinUntil(() => { AndroidDevice.RunUntilIdle(); return done(); }, 10000));
        }

        /// <summary>
        /// Returns a live list that fills as notifications are sent, so it only holds what comes
        /// after this call. Tests therefore call it right before the step they check. The handler
        /// is never removed.
        /// </summary>
        static List<INotification> Notifications()
        {
            var sent = new List<INotification>();
            Service<NotificationCenter>().NotificationSent += sent.Add;
            return sent;
        }

        /// <summary>
        /// Each row gives the status, the Play Services error code, the messaging and SSL flags,
        /// the expected log prefix and the name of the private constant expected in the log line. A
        /// null prefix means no log line is expected. In that case a Play Services code of 2 must
        /// instead give the single device notification "google_play_services_error:2".
        /// </summary>
        [Theory]
        [InlineData(Status.Success, 0, false, false, "I/MarketingCloudInitializationListener: ", null)]
        [InlineData(Status.Failed, 0, false, false, "I/SalesforcePushNotificationsBroker: ", "INIT_FAILURE")]
        [InlineData(Status.CompletedWithDegradedFunctionality, 2, true, true, null, null)]
        [InlineData(Status.CompletedWithDegradedFunctionality, 0, true, true, "E/SalesforcePushNotificationsBroker: ", "MESSAGING_PERMISSION_ERROR")]
        [InlineData(Status.CompletedWithDegradedFunctionality, 0, false, true, "E/SalesforcePushNotificationsBroker: ", "SSL_ERROR")]
        [InlineData((Status)9, 0, false, false, "W/SalesforcePushNotificationsBroker: ", "UNKNOWN_STATUS_ERROR")]
        public void StartUpInitialisesMarketingCloudWithThePushSettingsAndHandlesItsOutcome(Status status, int playServices, bool messaging, bool ssl, string prefix, string constant)
        {
            // The callback passed to DroidStart.Run sets the initialization status that
            // AndroidDevice's marketing cloud will report for this run.
            var application = DroidStart.Run(() => AndroidDevice.MarketingCloudStatus = new InitializationStatus(status, playServices, messaging, ssl));

            var salesforce = AppInfo()["Salesforce"];
            var config = AndroidDevice.MarketingCloud;
            // The four AppInfo Salesforce values must reach the marketing cloud configuration in
            // the same order as its fields are listed here.
            Assert.Equal(new[] { "ApplicationId", "AccessToken", "MarketingCloudServerUrl", "Mid" }.Select(k => (string)salesforce[k]), new[] { config.ApplicationId, config.AccessToken, config.MarketingCloudServerUrl, config.Mid });
            // The channel id provider must be the application's own instance, not an equal copy.
            Assert.Same(application.SalesforcePushNotificationChannelIdProvider, config.NotificationCustomizationOptions.ChannelIdProvider);

            // Keeps only lines from the two tags that report the initialization outcome. Logcat
            // lines have the form "level/tag: message".
            var outcome = AndroidDevice.Logcat.Where(l => l.Contains("/MarketingCloudInitializationListener: ") || l.Contains("/SalesforcePushNotificationsBroker: ")).ToList();
            if (prefix == null)
            {
                Assert.Empty(outcome);
                Assert.Equal(new[] { "google_play_services_error:2" }, AndroidDevice.Notifications);
                return;
            }

            // Exactly one outcome line must appear, with the expected level and tag, and no device
            // notification.
            Assert.StartsWith(prefix, Assert.Single(outcome));
            Assert.Empty(AndroidDevice.Notifications);
            if (constant != null)
            {
                // Reads the private static field by name through reflection. If that field is
                // renamed or removed, GetField returns null and the test throws a
                // NullReferenceException instead of a clear failure.
                Assert.Equal(prefix + typeof(MarketingCloudInitializationListener).GetField(constant, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), outcome[0]);
            }
        }

        [Fact]
        public void LinkTheScreenIsStartedWithOpensInTheWebClientAndIsTracked()
        {
            DroidStart.Run();
            // Captured before the intent so the test can check, after the link opens, that the
            // running activity and service container were reused and not rebuilt.
            var (main, services) = (AndroidDevice.CurrentActivity, AceApplication.Services);
            Application.Context.StartActivity(new Intent(Application.Context, typeof(MainActivity)).SetAction(Intent.ActionView).SetData(Android.Net.Uri.Parse(Link)));
            RunUntil(() => AndroidDevice.WebViews.Last().LoadedUrls.Contains(Link));
            // The link must load in the existing web view, not in a second one.
            var webView = Assert.Single(AndroidDevice.WebViews);
            Assert.Equal((main, services), (AndroidDevice.CurrentActivity, AceApplication.Services));

            var sent = Notifications();
            var broker = Service<IDeeplinkBroker>();
            // An input that is not a link must be neither tracked nor loaded. Only the second call
            // may produce a notification.
            broker.HandleDeeplink("not a link");
            broker.HandleDeeplink(Link + "?again");

            var tracking = Assert.Single(sent);
            Assert.Equal("OPEN_DIRECT_URL_TRACKING", tracking.Name);
            Assert.Equal(new Dictionary<string, object> { ["DeeplinkUrl"] = Link + "?again", ["Brand"] = (string)AppInfo()["Brand"] }, tracking.Body);
            RunUntil(() => webView.LoadedUrls.Count == 3);
            // Three loads in order: the web client URL at start, the intent's link, then the
            // broker's link. "not a link" never appears among them.
            Assert.Equal(new[] { (string)AppInfo()["WebClientUrl"], Link, Link + "?again" }, webView.LoadedUrls);
        }

        [Fact]
        public void TappedPushOpensItsUrlThroughTheSdksOpenTracking()
        {
            DroidStart.Run();
            var (main, services) = (AndroidDevice.CurrentActivity, AceApplication.Services);
            // Two pushes must get different request codes, so the second pending intent does not
            // replace the first.
            var other = AndroidDevice.ReceivePushNotification("http://localhost:8080/other");
            var tap = AndroidDevice.ReceivePushNotification(Link);
            Assert.NotEqual(other.RequestCode, tap.RequestCode);
            // AndroidDevice records each shown notification as "channel id: url". Pushes go to the
            // default channel.
            Assert.Equal(NotificationManager.DEFAULT_CHANNEL_ID + ": " + Link, AndroidDevice.Notifications.Last());

            // Fires the tapped notification's pending intent, which the test then follows through
            // the activities.
            tap.Send();
            RunUntil(() => AndroidDevice.WebViews.Last().LoadedUrls.Contains(Link));
            var started = AndroidDevice.StartedActivities.TakeLast(2).ToList();
            // The tap passes through NotificationOpenActivity first, which hands the URL to
            // MainActivity as the DEEP_LINK_URL extra.
            Assert.Equal(new[] { typeof(NotificationOpenActivity), typeof(MainActivity) }, started.Select(i => i.ActivityType));
            Assert.Equal(Link, started[1].GetStringExtra(SalesforcePushNotificationValueObject.DEEP_LINK_URL));
            Assert.Equal(PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Mutable, tap.Flags);
            Assert.Single(AndroidDevice.WebViews);
            Assert.Equal((main, services), (AndroidDevice.CurrentActivity, AceApplication.Services));
            // The open activity must finish itself after handing over, while MainActivity, its web
            // view and the services stay the same.
            Assert.True(AndroidDevice.Activities.OfType<NotificationOpenActivity>().Single().IsFinishing);
        }

        [Fact]
        public void PlayerAttributesAreCommittedOnceThePushModuleIsReady()
        {
            DroidStart.Run();
            var broker = Service<INativePushPlayerAttributesBroker>();
            // A null attribute value, here and for "vip" below, must be committed as an empty
            // string. A null key and a null dictionary must be dropped without a commit.
            broker.SetAttribute("nickname", null);
            broker.SetAttributes(new Dictionary<string, string> { ["level"] = "7", ["vip"] = null });
            broker.SetSubscriberId("player-1");
            broker.SetAttribute(null, "ignored");
            broker.SetAttributes(null);

            var registration = SFMCSdk.PushModule.RegistrationManager;
            // Nothing is committed until the queued main-thread work runs. After that, the three
            // valid calls give exactly three commits.
            Assert.Equal(0, registration.Commits);
            AndroidDevice.RunUntilIdle();
            Assert.Equal(3, registration.Commits);
            Assert.Equal("player-1", registration.ContactKey);
            Assert.Equal(new Dictionary<string, string> { ["nickname"] = "", ["level"] = "7", ["vip"] = "" }, registration.Attributes);
        }

        [Fact]
        public void ProcessLifecyclePausesAndResumesTheApplicationAndTellsTheWebSide()
        {
            DroidStart.Run();
            var application = (AceApplication)Service<IApplication>();
            Assert.Equal(ApplicationExecutionStateEnum.ACTIVE, application.State.State);
            // Going to the background must make the application state INACTIVE before resuming is
            // checked.
            AndroidDevice.MoveToBackground();
            Assert.Equal(ApplicationExecutionStateEnum.INACTIVE, application.State.State);

            var sent = Notifications();
            var actions = new List<(string, bool, string)>();
            application.Host.Actions.ActionFinished += (action, succeeded, reason) => actions.Add((action.Name, succeeded, reason));
            var becameActive = 0;
            // Counts the APPLICATION_BECAME_ACTIVE message only while resuming. Unsubscribing
            // right after keeps later messages from reaching this test object.
            Xamarin.Forms.MessagingCenter.Subscribe<XamarinMessage>(this, "APPLICATION_BECAME_ACTIVE", m => becameActive++);
            // Notifications are turned off before resuming so the resume must report an
            // authorization value of false.
            AndroidDevice.NotificationsEnabled = false;
            AndroidDevice.MoveToForeground();
            Xamarin.Forms.MessagingCenter.Unsubscribe<XamarinMessage>(this, "APPLICATION_BECAME_ACTIVE");

            Assert.Equal(ApplicationExecutionStateEnum.ACTIVE, application.State.State);
            // On resume the host runs exactly one action. It is expected to fail with the reason
            // "undeclared action".
            Assert.Equal(("4eiDYL", false, "undeclared action"), Assert.Single(actions));
            var authorization = Assert.Single(sent);
            Assert.Equal(("NATIVE_PUSH_NOTIFICATION_AUTHORIZATION", (object)false), (authorization.Name, authorization.Body));
            Assert.Equal(1, becameActive);
        }

        [Fact]
        public void BiometricLoginShowsOnePromptAtATimeFromTheMainThread()
        {
            DroidStart.Run();
            var availability = Service<IBiometricAuthenticationAvailabilityProvider>();
            // Biometrics report NONE until AndroidDevice reports BiometricSuccess, and FINGERPRINT
            // after that.
            Assert.Equal(BiometricAuthenticationTypeEnum.NONE, availability.GetBiometricAuthenticationAvailability());
            AndroidDevice.BiometricStatus = BiometricManager.BiometricSuccess;
            Assert.Equal(BiometricAuthenticationTypeEnum.FINGERPRINT, availability.GetBiometricAuthenticationAvailability());

            var performer = Service<IBiometricAuthenticationPerformer>();
            var results = new ConcurrentQueue<object>();
            // Two requests are queued. The second one's success callback throws, to check that a
            // thrown success callback is reported as a failure.
            performer.PerformAuthenticationWithBiometrics(() => results.Enqueue("first"), f => results.Enqueue(f));
            performer.PerformAuthenticationWithBiometrics(() => throw new InvalidOperationException("fault"), f => results.Enqueue(f));
            // No prompt is shown until the main thread runs, and then only one for both queued
            // requests.
            Assert.Empty(AndroidDevice.BiometricPrompts);
            AndroidDevice.RunUntilIdle();
            var prompt = Assert.Single(AndroidDevice.BiometricPrompts);
            var texts = Service<IBiometricTranslationProvider>();
            Assert.Equal((texts.Title, texts.AuthenticationMessage, Localisation.LOG_IN_NORMALLY), (prompt.Info.Title, prompt.Info.Description, prompt.Info.NegativeButtonText));

            // A single failed attempt does not end the request: there is no result and no second
            // prompt.
            prompt.Callback.OnAuthenticationFailed();
            AndroidDevice.RunUntilIdle();
            Assert.Empty(results);
            Assert.Single(AndroidDevice.BiometricPrompts);

            // Success completes the first request with "first", and only then is the second prompt
            // shown.
            prompt.Callback.OnAuthenticationSucceeded(null);
            RunUntil(() => AndroidDevice.BiometricPrompts.Count == 2);
            AndroidDevice.BiometricPrompts[1].Callback.OnAuthenticationSucceeded(null);
            RunUntil(() => results.Count == 2);
            // With no current activity, the third request must fail with UNKNOWN_ERROR without
            // showing a prompt, so the prompt count stays at 2.
            AndroidDevice.CurrentActivity = null;
            performer.PerformAuthenticationWithBiometrics(() => results.Enqueue("third"), f => results.Enqueue(f));
            RunUntil(() => results.Count == 3);
            // The second entry is the failure caused by the throwing success callback. The third
            // comes from having no activity.
            Assert.Equal(new object[] { "first", BiometricAuthenticationFailureTypeEnum.UNKNOWN_ERROR, BiometricAuthenticationFailureTypeEnum.UNKNOWN_ERROR }, results);
            Assert.Equal(2, AndroidDevice.BiometricPrompts.Count);
        }

        [Theory]
        [InlineData(BiometricPrompt.ErrorUserCanceled, BiometricAuthenticationFailureTypeEnum.USER_CANCELLED)]
        [InlineData(BiometricPrompt.ErrorLockoutPermanent, BiometricAuthenticationFailureTypeEnum.BIOMETRIC_LOCKED)]
        [InlineData(BiometricPrompt.ErrorNegativeButton, BiometricAuthenticationFailureTypeEnum.LOG_IN_NORMALLY)]
        [InlineData(BiometricPrompt.ErrorHwNotPresent, BiometricAuthenticationFailureTypeEnum.LOG_IN_NORMALLY)]
        [InlineData(7, BiometricAuthenticationFailureTypeEnum.UNKNOWN_ERROR)]
        public void BiometricPromptErrorsGiveTheirFailureType(int errorCode, BiometricAuthenticationFailureTypeEnum expected)
        {
            DroidStart.Run();
            // Stays null until the failure callback runs, which lets RunUntil wait for it.
            BiometricAuthenticationFailureTypeEnum? failure = null;
            Service<IBiometricAuthenticationPerformer>().PerformAuthenticationWithBiometrics(() => { }, f => failure = f);
            AndroidDevice.RunUntilIdle();
            Assert.Single(AndroidDevice.BiometricPrompts).Callback.OnAuthenticationError(errorCode, null);
            RunUntil(() => failure != null);
            Assert.Equal(expected, failure);
        }

        [Fact]
        public void LocationPromptsForWhatIsMissingAndMultiWindowModeNeedsSdk24()
        {
            DroidStart.Run();
            var location = Service<IGeolocationSettingsBroker>();
            foreach (var enabled in new[] { false, true })
            {
                // For each setting, SDK levels 27 and 28 must both report the same enabled state.
                AndroidDevice.LocationEnabled = enabled;
                foreach (var sdk in new[] { 27, 28 })
                {
                    AndroidDevice.SdkInt = sdk;
                    Assert.Equal(enabled, location.IsLocationServiceEnabled());
                }
            }

            AndroidDevice.LocationEnabled = false;
            location.PromptUserToShareLocation();
            AndroidDevice.RunUntilIdle();
            // With location turned off, the prompt asks the device for a resolution with request
            // code 1003 and requests no permissions.
            Assert.Equal(new[] { 1003 }, AndroidDevice.Resolutions);
            Assert.Empty(AndroidDevice.PermissionRequests);

            AndroidDevice.LocationEnabled = true;
            location.PromptUserToShareLocation();
            // With location on but no permission, fine and coarse location permissions are
            // requested together.
            Assert.Equal(new[] { Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessCoarseLocation }, Assert.Single(AndroidDevice.PermissionRequests).Permissions);
            AndroidDevice.GrantedPermissions.Add(Android.Manifest.Permission.AccessFineLocation);
            // Once fine location is granted, prompting again neither requests permissions nor asks
            // for a resolution.
            location.PromptUserToShareLocation();
            AndroidDevice.RunUntilIdle();
            Assert.True(location.IsLocationPermissionGranted());
            Assert.Single(AndroidDevice.PermissionRequests);
            Assert.Single(AndroidDevice.Resolutions);

            var windows = Service<IMultiWindowModeBroker>();
            AndroidDevice.MultiWindowMode = true;
            // Multi-window mode is reported only from SDK 24 up, even while the device is in that
            // mode.
            AndroidDevice.SdkInt = 23;
            Assert.False(windows.IsMultiWindowMode());
            AndroidDevice.SdkInt = 24;
            Assert.True(windows.IsMultiWindowMode());
        }

        [Fact]
        public void AppsFlyerFirstLaunchNeedsAParseableTrue()
        {
            DroidStart.Run();
            var processor = Service<BaseAppsFlyerDataProcessor>();
            Assert.True(processor.IsFirstLaunch(new Dictionary<string, string> { ["is_first_launch"] = "True" }));
            // Only a value that parses as true counts. "false", "yes", an empty string and null
            // all give false, and so do a missing key and a null dictionary.
            Assert.All(new[] { "false", "yes", "", null }, v => Assert.False(processor.IsFirstLaunch(new Dictionary<string, string> { ["is_first_launch"] = v })));
            Assert.False(processor.IsFirstLaunch(new Dictionary<string, string> { ["first_launch"] = "true" }));
            Assert.False(processor.IsFirstLaunch(null));
        }
    }
}
