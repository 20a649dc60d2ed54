/*
 * Drives the hosted page's jobs through the HybridWebViewRenderer that the main activity shows
 * after start: bridge injection, messaging, history, window.open, media permissions, geolocation
 * and file input. The constructor runs the start and takes the renderer from the current
 * activity's content view. Page is the renderer's CustomWebView, and Main is whatever activity is
 * current when it is read. Several tests index AndroidDevice lists by position, so they depend on
 * how many entries the start and earlier steps of the same test have left.
 */
using System.Linq;
using System.Reflection;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Provider;
using Android.StandIn;
using Android.Views;
using Android.Webkit;
using Droid;
using ElvaLor.Client.Launcher.Droid;
using ElvaLor.Client.Launcher.Droid.Custom.HybridWebView;
using ElvaLor.Client.Launcher.Droid.Values;
using ElvaLor.Client.Module.Native.App;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Platform;
using Xunit;
using static Models.ActivatorConfigurator;

namespace ElvaLor.Tests
{
    /// <summary>The hosted page's jobs, from examples/Droid's start: the tests play the page and the user.</summary>
    [Collection("Droid")]
    public class DroidWebViewTests
    {
        /// <summary>
        /// Set in the constructor, which xUnit runs again for each test, so every test gets a
        /// freshly started launcher.
        /// </summary>
        private readonly HybridWebViewRenderer renderer;

        public DroidWebViewTests()
        {
            DroidStart.Run();
            // The cast expects the renderer to be child 0 of the current activity's content view
            // group.
            renderer = (HybridWebViewRenderer)((ViewGroup)AndroidDevice.CurrentActivity.ContentView).Children[0];
        }

        private CustomWebView Page => renderer.Control;

        private static Activity Main => AndroidDevice.CurrentActivity;

        /// <summary>
        /// Runs the user's or page's step, then drains queued work on the device so that callbacks
        /// have completed before the next assertion.
        /// </summary>
        private static void User(System.Action answer)
        {
            answer();
            AndroidDevice.RunUntilIdle();
        }

        [Fact]
        public void EachLoadedPageGetsTheBridgeAndTheComponentHearsIt()
        {
            // The handler is attached after the start's first load, so only the injection caused
            // by the reload below is counted.
            var injected = 0;
            renderer.Element.BridgeInjected += (sender, e) => injected++;
            Assert.Equal("\"function\"", Page.RunPageScript("typeof window.nativeBridge.postMessage"));

            // A reload must inject the bridge exactly once and leave
            // window.nativeBridge.postMessage defined on the new page.
            User(renderer.Element.ReloadHostedApplication);
            Assert.Equal(1, injected);
            Assert.Equal("\"function\"", Page.RunPageScript("typeof window.nativeBridge.postMessage"));
        }

        [Fact]
        public void PageMessagesReachTheNativeLibrariesAndTheirAnswersReachThePage()
        {
            // Loads the rate-my-app native assembly by name and calls a static getter on its
            // Resources.StringTable, so the channel and key come from that library itself.
            static string Native(string getter) => (string)Assembly.Load("ElvaLor.Client.RateMyApp.Native").GetType("Resources.StringTable").GetMethod(getter).Invoke(null, null);
            // Answers reach the page as window message events, and this listener stores each one
            // under its id.
            Page.RunPageScript("var answers = {}; window.addEventListener('message', function (e) { answers[e.data.id] = e.data; });");
            var games = new JObject { ["channel"] = MessagingChannelName, ["type"] = GetBundledGamesMessageProcessingActionName, ["id"] = 1, ["body"] = new JObject { ["JurisdictionId"] = 1 } };
            var rating = new JObject { ["channel"] = Native("Channel"), ["type"] = Native("MessageProcessorActionKey"), ["id"] = 2, ["body"] = new JObject { ["Method"] = "InApp" } };
            // Both messages are posted in one script run and answered while the device is drained.
            User(() => Page.RunPageScript("window.nativeBridge.postMessage(" + games + "); window.nativeBridge.postMessage(" + rating + ");"));

            var answers = JObject.Parse(Page.RunPageScript("answers"));
            Assert.True((bool)answers["1"]["success"]);
            Assert.NotNull(answers["1"]["body"]["GamesDetails"]["demo-game"]);
            Assert.True((bool)answers["2"]["success"]);
            // The in-app rating message must reach the StoreRatingPrompt service exactly once.
            Assert.Equal(1, AceApplication.Services.GetRequiredService<StoreRatingPrompt>().Requests);
        }

        [Fact]
        public void ReloadAndNavigationLoadThePageAndAnswerFromItsHistory()
        {
            var component = renderer.Element;
            // The navigation target below is this starting Url with "games" appended.
            var first = component.Url;
            var reloading = 0;
            component.HostedApplicationReloading += (sender, e) => reloading++;
            Assert.False(component.CanGoBack());

            // Setting Url loads the new address, which gives the page a history entry to go back
            // to.
            User(() => component.Url = first + "games");
            Assert.Equal(first + "games", Page.LoadedUrls.Last());
            Assert.True(component.CanGoBack());
            var main = Main;
            // The first back press goes back in the page history and keeps the main activity; the
            // second, with no history left, finishes it and leaves no current activity.
            User(AndroidDevice.PressBack);
            Assert.False(component.CanGoBack());
            Assert.False(main.IsFinishing);
            User(AndroidDevice.PressBack);
            Assert.True(main.IsFinishing);
            Assert.Null(AndroidDevice.CurrentActivity);

            // Resets the counter so that only the next reload is counted.
            reloading = 0;
            User(component.ReloadHostedApplication);
            // The reload loads component.Url, which is still the games address even though the
            // page went back, and going back added no entry to LoadedUrls.
            Assert.Equal(new[] { first, first + "games", first + "games" }, Page.LoadedUrls);
            Assert.Equal(1, reloading);

            // With Url set to null, a reload loads nothing, so the count stays at 3.
            User(() => component.Url = null);
            User(component.ReloadHostedApplication);
            Assert.Equal(3, Page.LoadedUrls.Count);
        }

        [Fact]
        public void WindowOpenHandsTheUrlToAnAppThatTakesItAndDropsTheWindow()
        {
            // An installed activity for ActionView gives window.open somewhere to send the URL.
            AndroidDevice.InstalledActivities.Add(new ResolveInfo { Action = Intent.ActionView });
            User(() => Page.RunPageScript("window.open('http://localhost/terms')"));
            // The URL is started as a view intent, the popup web view (index 1, after the start's
            // one) is destroyed, and the main page loads nothing new.
            var view = AndroidDevice.StartedActivities.Last();
            Assert.Equal((Intent.ActionView, "http://localhost/terms"), (view.Action, view.Data.ToString()));
            Assert.True(AndroidDevice.WebViews[1].Destroyed);
            Assert.Single(Page.LoadedUrls);

            // With no handler installed, no activity is started, but the popup window is still
            // destroyed.
            AndroidDevice.InstalledActivities.Clear();
            var started = AndroidDevice.StartedActivities.Count;
            User(() => Page.RunPageScript("window.open('http://localhost/help')"));
            Assert.Equal(started, AndroidDevice.StartedActivities.Count);
            Assert.True(AndroidDevice.WebViews[2].Destroyed);
        }

        [Fact]
        public void CameraAndMicrophoneAreGrantedOnlyWhenEveryResourceIsGranted()
        {
            // One dialog is raised per Android permission, in resource order: Camera, then
            // RecordAudio.
            var both = Page.RequestPermission(PermissionRequest.ResourceVideoCapture, PermissionRequest.ResourceAudioCapture);
            var dialogs = AndroidDevice.PermissionRequests;
            Assert.Equal(new[] { Manifest.Permission.Camera, Manifest.Permission.RecordAudio }, dialogs.Select(d => d.Permissions.Single()));
            User(() => AndroidDevice.AnswerPermissionRequest(dialogs[0], Manifest.Permission.Camera));
            // After only the camera grant there is no answer yet; the request is answered once
            // every dialog has returned.
            Assert.Null(both.Answer);
            User(() => AndroidDevice.AnswerPermissionRequest(dialogs[1], Manifest.Permission.RecordAudio));
            Assert.Equal(both.GetResources(), both.Answer);

            // Camera stays granted, so the second request raises a single dialog, which is
            // answered with nothing granted.
            AndroidDevice.GrantedPermissions.Remove(Manifest.Permission.RecordAudio);
            var denied = Page.RequestPermission(PermissionRequest.ResourceVideoCapture, PermissionRequest.ResourceAudioCapture);
            User(() => AndroidDevice.AnswerPermissionRequest(dialogs.Last()));
            Assert.Empty(denied.Answer);

            AndroidDevice.GrantedPermissions.Clear();
            var refused = Page.RequestPermission(PermissionRequest.ResourceVideoCapture, PermissionRequest.ResourceAudioCapture);
            User(() => AndroidDevice.AnswerPermissionRequest(dialogs[3]));
            User(() => AndroidDevice.AnswerPermissionRequest(dialogs[4]));
            Assert.Empty(refused.Answer);

            // A resource with no Android permission mapping is answered empty at once, without a
            // dialog.
            Assert.Empty(Page.RequestPermission("android.webkit.resource.PROTECTED_MEDIA_ID").Answer);
            // Five dialogs: two for the first request, one for the second, two for the third and
            // none for the protected-media request.
            Assert.Equal(5, dialogs.Count);
        }

        [Fact]
        public void GeolocationPromptsShareOneSettingsCheckAfterTheLocationPermission()
        {
            // Geolocation asks for fine and coarse location together in one dialog.
            var location = new[] { Manifest.Permission.AccessFineLocation, Manifest.Permission.AccessCoarseLocation };
            var refused = Page.PromptGeolocation();
            Assert.Equal(location, Assert.Single(AndroidDevice.PermissionRequests).Permissions);
            // Denying the permission answers the prompt with Allow and Retain both false.
            User(() => AndroidDevice.AnswerPermissionRequest(AndroidDevice.PermissionRequests[0]));
            Assert.Equal((false, false), (refused.Allow, refused.Retain));

            // With location services off, granting the permission leads to a location-settings
            // resolution instead of an immediate answer.
            AndroidDevice.LocationEnabled = false;
            var first = Page.PromptGeolocation();
            User(() => AndroidDevice.AnswerPermissionRequest(AndroidDevice.PermissionRequests.Last(), location));
            // A second prompt made while the check is pending joins it, so only one resolution is
            // started.
            var second = Page.PromptGeolocation();
            AndroidDevice.RunUntilIdle();
            Assert.Equal(new[] { AndroidRequestCodesValueObject.CHECK_LOCATION_SETTINGS }, AndroidDevice.Resolutions);
            Assert.Null(first.Allow);
            User(() => AndroidDevice.ReturnActivityResult(Main, AndroidDevice.Resolutions[0], Result.Ok));
            // A single Ok result answers both pending prompts with allow and retain for the page's
            // origin.
            Assert.All(new[] { first, second }, p => Assert.Equal((true, true, "http://localhost:8080"), (p.Allow, p.Retain, p.Origin)));

            var cancelled = Page.PromptGeolocation();
            // A Canceled settings result answers the pending prompt with Allow false.
            User(() => AndroidDevice.ReturnActivityResult(Main, AndroidRequestCodesValueObject.CHECK_LOCATION_SETTINGS, Result.Canceled));
            Assert.False(cancelled.Allow);
        }

        [Fact]
        public void FileInputGetsThePickedOrCapturedFileOrNullOnCancel()
        {
            // The installed capture activity makes the chooser offer a camera intent beside the
            // document picker.
            AndroidDevice.InstalledActivities.Add(new ResolveInfo { Action = MediaStore.ActionImageCapture, ActivityInfo = new ActivityInfo { PackageName = "com.camera", Name = "com.camera.Capture" } });
            var photo = Page.ShowFileChooser(false, ".jpg");
            var chooser = Assert.Single(AndroidDevice.ActivityResultRequests);
            // The chooser is started for result under FILE_SELECTION.
            Assert.Equal((Intent.ActionChooser, AndroidRequestCodesValueObject.FILE_SELECTION), (chooser.Intent.Action, chooser.RequestCode));
            var document = (Intent)chooser.Intent.Extras[Intent.ExtraIntent];
            // The ".jpg" accept type becomes an image/jpeg document intent.
            Assert.Equal((Intent.ActionOpenDocument, "image/jpeg"), (document.Action, document.Type));
            var camera = (Intent)Assert.Single((Java.Lang.Object[])chooser.Intent.Extras[Intent.ExtraInitialIntents]);
            var capture = camera.Extras[MediaStore.ExtraOutput].ToString();
            // The capture target is a file URI whose name is digits followed by -imageCapture.jpg.
            Assert.Matches(@"^file://.*/\d+-imageCapture\.jpg$", capture);
            // An Ok result with no data intent answers the capture URI as the picked file.
            User(() => AndroidDevice.ReturnActivityResult(chooser.Activity, chooser.RequestCode, Result.Ok));
            Assert.Equal(new[] { capture }, photo.Files);

            // For ".pdf" with multiple allowed, no camera intent is offered and the document
            // intent carries ExtraAllowMultiple.
            var pdf = Page.ShowFileChooser(true, ".pdf");
            chooser = AndroidDevice.ActivityResultRequests.Last();
            Assert.Empty((Java.Lang.Object[])chooser.Intent.Extras[Intent.ExtraInitialIntents]);
            Assert.True((bool)((Intent)chooser.Intent.Extras[Intent.ExtraIntent]).Extras[Intent.ExtraAllowMultiple]);
            // An Ok result that carries a data URI answers that URI.
            User(() => AndroidDevice.ReturnActivityResult(chooser.Activity, chooser.RequestCode, Result.Ok, new Intent(null, Android.Net.Uri.Parse("content://docs/terms.pdf"))));
            Assert.Equal(new[] { "content://docs/terms.pdf" }, pdf.Files);

            var cancelled = Page.ShowFileChooser(false);
            User(() => AndroidDevice.ReturnActivityResult(Main, AndroidRequestCodesValueObject.FILE_SELECTION, Result.Canceled));
            // Cancelling answers the chooser with null Files, which differs from leaving it
            // unanswered.
            Assert.True(cancelled.Answered && cancelled.Files == null);
        }
    }
}
