/*
 * Tests that the RateMyApp modules register their services and actions, that the display rule
 * counts logins and honours exemption dates, the yearly cap, device support and a rating for the
 * current version, and that the actions, widgets and native message produce the expected JSON
 * lines. Each test drives a TestHost by passing JSON strings for actions, gestures, widgets or
 * messages to host.Run. It then inspects the returned list of JObject lines, picking entries out
 * by their "action", "notification", "modal", "intent" or "message" key. Expected strings are read
 * by reflection from the modules' own string tables, so the assertions follow those tables rather
 * than hard-coded text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ace;
using ElvaLor.Client.Logic.Helpers.LogicUtils;
using ElvaLor.Client.Logic.Model.Config;
using ElvaLor.Client.Logic.RateMyApp;
using ElvaLor.Client.Logic.RateMyApp.Enums;
using ElvaLor.Client.Logic.RateMyApp.Views;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Platform;
using Xunit;

namespace ElvaLor.Tests
{
    public class RateMyAppTests
    {
        /// <summary>
        /// Assembly names passed to TestHost to load the modules, and also used by Text to load
        /// their string tables.
        /// </summary>
        private const string RateMyApp = "ElvaLor.Client.RateMyApp";
        private const string RateMyAppNative = "ElvaLor.Client.RateMyApp.Native";

        /// <summary>
        /// Loads the assembly by name, finds the type, and invokes the public static parameterless
        /// getter, casting its result to string; a missing type or getter ends the test with an
        /// exception rather than a failed assertion.
        /// </summary>
        private static string Text(string assembly, string table, string getter) =>
            (string)Assembly.Load(assembly).GetType(table).GetMethod(getter, BindingFlags.Public | BindingFlags.Static).Invoke(null, null);

        /// <summary>
        /// Reads from the main module's StringTables.StringTable, while Native reads from
        /// Resources.StringTable in the native assembly.
        /// </summary>
        private static string Rma(string getter) => Text(RateMyApp, "StringTables.StringTable", getter);

        private static string Native(string getter) => Text(RateMyAppNative, "Resources.StringTable", getter);

        /// <summary>
        /// Single requires exactly one line whose kind key equals name, so both a missing and a
        /// repeated line fail the test.
        /// </summary>
        private static JObject Line(List<JObject> lines, string kind, string name) => lines.Single(l => (string)l[kind] == name);

        /// <summary>
        /// Picks the only line carrying a modal whose "shown" flag matches, and returns that
        /// modal's payload; true finds the opening, false the closing.
        /// </summary>
        private static JToken Modal(List<JObject> lines, bool shown) => lines.Single(l => l["modal"] != null && (bool)l["shown"] == shown)["modal"];

        private static string Do(string action) => new JObject { ["action"] = action }.ToString();

        /// <summary>
        /// Gestures without input leave text null, as Send, Cancel and Close do.
        /// </summary>
        private static string Gesture(string name, string text = null) => new JObject { ["gesture"] = name, ["text"] = text }.ToString();

        [Fact]
        public void RateMyAppLoadsEveryAliasResolvesAndItsActionsAreDeclared()
        {
            using var host = new TestHost(RateMyApp, RateMyAppNative);
            // Collects the string keys of every keyed registration; registrations without a key or
            // with a non-string key are skipped.
            var aliases = host.Commands.Host.Container.Where(d => d.IsKeyedService && d.ServiceKey is string).Select(d => (string)d.ServiceKey).ToList();
            Assert.Contains(Token.TYPE_RMA_NEGATIVE_FEEDBACK_WIDGET_CONFIGURATION, aliases);
            Assert.All(aliases, a => Assert.NotNull(host.Services.GetServiceByAlias(a)));
            var names = host.Commands.Host.Actions.Configurations.Select(c => c.Name).ToList();
            // Assert.Equal on the sequence means the declared actions must appear in exactly this
            // order, with none extra.
            Assert.Equal(new[] { Token.SHOW_RMA_FEEDBACK_ACTION_NAME, Token.SHOW_RMA_FEEDBACK_SENT_MODAL_ACTION_NAME, Token.TRACK_APPLICATION_VERSION_ACTION_NAME, Rma("SendRMAFeedbackActionName"), Native("ActionName") }, names);
        }

        [Fact]
        public void RuleCountsLoginsAndHonoursRatingYearlyCapAskLaterAndSupport()
        {
            using var host = new TestHost(RateMyApp);
            var rule = host.Services.GetRequiredService<IRateMyAppRule>();
            var proxy = host.Services.GetRequiredService<IRateMyAppProxy>();
            // ShouldDisplayModal itself increases the login count: after call n the count is n,
            // and the first four calls return false.
            for (var login = 1; login <= 4; login++)
            {
                Assert.False(rule.ShouldDisplayModal());
                Assert.Equal(login, proxy.GetLoginCount());
            }

            // The fifth call is the first to show the modal, and it records the active-user
            // trigger reason.
            Assert.True(rule.ShouldDisplayModal());
            Assert.Equal(Token.LIBRARY_LOGIC_MY_APP_MODAL_TRIGGER_REASON_ACTIVE_USER, rule.GetLastModalTriggerReason());

            // An exemption date two days ahead suppresses the modal and clears the last trigger
            // reason.
            proxy.SetExemptionDate(DateTime.Today.AddDays(2));
            Assert.False(rule.ShouldDisplayModal());
            Assert.Null(rule.GetLastModalTriggerReason());
            // An exemption date already past shows the modal with the asked-for-later reason and
            // removes the stored date.
            proxy.SetExemptionDate(DateTime.Today.AddDays(-1));
            Assert.True(rule.ShouldDisplayModal());
            Assert.Equal(Token.LIBRARY_LOGIC_MY_APP_MODAL_TRIGGER_REASON_ASKED_FOR_LATER_MODAL_DELAY_OVER, rule.GetLastModalTriggerReason());
            Assert.Null(proxy.GetExemptionDate());

            // Three shows in the current year reach the cap in this setup, so the next check
            // returns false.
            for (var shown = 0; shown < 3; shown++)
            {
                proxy.IncreaseRateMyAppCountPerYear();
            }

            Assert.False(rule.ShouldDisplayModal());
            var device = host.Services.GetRequiredService<Device>();
            // A second rule sharing the same proxy and device, with a clock 365 days ahead, shows
            // the modal again and resets the yearly count to 0.
            Assert.True(new RateMyAppRule(proxy, new Clock(DateTime.Today.AddDays(365)), device).ShouldDisplayModal());
            Assert.Equal(0, proxy.GetRateMyAppCountPerYear());

            // A null support flag suppresses the modal, and once support is restored a rating for
            // the current version still suppresses it.
            device.IsRMASupported = null;
            Assert.False(rule.ShouldDisplayModal());
            device.IsRMASupported = true;
            proxy.SetApplicationRatedForCurrentVersion();
            Assert.False(rule.ShouldDisplayModal());
        }

        [Fact]
        public void TrackApplicationVersionResetsOnFirstRunAndMajorUpdateOnlyInsideTheWrapper()
        {
            using var host = new TestHost(RateMyApp);
            var proxy = host.Services.GetRequiredService<IRateMyAppProxy>();
            var device = host.Services.GetRequiredService<Device>();
            // Bumps the login count and marks the app rated before running the action, so a reset
            // is visible as both values going back.
            List<JObject> Track(string version)
            {
                device.WrapperVersion = version;
                proxy.IncreaseLoginCount();
                proxy.SetApplicationRatedForCurrentVersion();
                return host.Run(Do(Token.TRACK_APPLICATION_VERSION_ACTION_NAME));
            }

            bool Reset(List<JObject> lines) => lines.Any(l => (string)l["notification"] == Token.RATE_MY_APP_RESET_NOTIFICATION_KEY);

            // The first run resets the counters: logins return to 0 and the rated flag to false.
            var first = Track("3.1.0");
            Assert.True(Reset(first));
            Assert.Equal("success", (string)Line(first, "action", Token.TRACK_APPLICATION_VERSION_ACTION_NAME)["result"]);
            Assert.Equal(0, proxy.GetLoginCount());
            Assert.False(proxy.IsAppAlreadyRatedForCurrentVersion());
            // Neither the same version nor the minor bump to 3.9.0 resets, so the two Track calls
            // leave 2 logins; the major bump to 4.0.0 resets again.
            Assert.False(Reset(Track("3.1.0")));
            Assert.False(Reset(Track("3.9.0")));
            Assert.Equal(2, proxy.GetLoginCount());
            Assert.True(Reset(Track("4.0.0")));
            Assert.Equal(0, proxy.GetLoginCount());

            // Outside the wrapper the action reports an error and nothing resets, so the single
            // login from Track remains.
            device.IsWrapper = false;
            var outside = Track("5.0.0");
            Assert.Equal("error", (string)Line(outside, "action", Token.TRACK_APPLICATION_VERSION_ACTION_NAME)["result"]);
            Assert.False(Reset(outside));
            Assert.Equal(1, proxy.GetLoginCount());
        }

        [Fact]
        public void ShowFeedbackSendsTypedTextThenOpensSentModalAndCloses()
        {
            using var host = new TestHost(RateMyApp);
            // Opening feedback shows the how-to-improve modal with the theme from the module's
            // string table.
            var shown = host.Run(Do(Token.SHOW_RMA_FEEDBACK_ACTION_NAME));
            var modal = Modal(shown, true);
            Assert.Equal(Localisation.HOW_TO_IMPROVE, (string)modal["Title"]);
            Assert.Equal(Rma("FeedbackModalTheme"), (string)modal["Theme"]);
            // The presenter of the one negative-feedback widget the action created; later gestures
            // act on it.
            var form = host.Commands.Widgets.Widgets.Select(w => w.Presenter).OfType<NegativeFeedbackWidgetPresenter>().Single();
            Assert.Equal(Localisation.FEEDBACK_SEND, form.SendButtonText);

            // Whitespace-only text keeps Send disabled; real text enables it.
            host.Run(Gesture("Type", "  "));
            Assert.False(form.SendEnabled);
            host.Run(Gesture("Type", "more slots"));
            Assert.True(form.SendEnabled);
            // One Send passes the text to OperatorBackend, shows the spinner, disables both
            // buttons, closes the form and changes the button text to sending. It also opens the
            // received modal and hides the feedback modal, and records the player selection as an
            // integer.
            var sent = host.Run(Gesture("Send"));

            Assert.Equal("more slots", host.Services.GetRequiredService<OperatorBackend>().Feedback.Single().feedbackText);
            Assert.True(form.LoadingSpinnerShown && !form.SendEnabled && !form.CancelEnabled && form.Closed);
            Assert.Equal(Localisation.FEEDBACK_SENDING, form.SendButtonText);
            Assert.Equal(Localisation.FEEDBACK_RECEIVED, (string)Modal(sent, true)["Title"]);
            Assert.Equal(Localisation.HOW_TO_IMPROVE, (string)Modal(sent, false)["Title"]);
            Assert.Equal((int)RateMyAppPlayerSelectionEnum.No, (int)Line(sent, "notification", Token.TRACK_RMA_PLAYER_SELECTION)["body"]);
            Assert.Equal("success", (string)Line(sent, "action", Token.SHOW_RMA_FEEDBACK_ACTION_NAME)["result"]);
            Assert.Empty(host.Commands.Widgets.Widgets);
        }

        [Fact]
        public void FeedbackFailurePerformsGenericErrorAndCancelSendsNothing()
        {
            // The operatorBackend "fail" setting makes sending feedback fail.
            using var host = new TestHost(new JObject { ["operatorBackend"] = new JObject { ["fail"] = true } }, RateMyApp);
            host.Run(Do(Token.SHOW_RMA_FEEDBACK_ACTION_NAME));
            host.Run(Gesture("Type", "crash"));
            var failed = host.Run(Gesture("Send"));
            // The failed send reports an error and raises the generic-error intent with
            // force-resume set. No modal is shown, yet the show action still reports success.
            Assert.Equal("error", (string)Line(failed, "action", Rma("SendRMAFeedbackActionName"))["result"]);
            var intent = Line(failed, "intent", Token.LIBRARY_LOGIC_CLIENT_FRAMEWORK_DISPLAY_GENERIC_ERROR_MESSAGE_MODAL_INTENT);
            Assert.True((bool)intent["properties"][Token.LIBRARY_LOGIC_CLIENT_FRAMEWORK_DISPLAY_GENERIC_ERROR_MESSAGE_INTENT_PROPERTY_FORCE_RESUME_UI_KEY]);
            Assert.Null(failed.FirstOrDefault(l => l["modal"] != null && (bool)l["shown"]));
            Assert.Equal("success", (string)Line(failed, "action", Token.SHOW_RMA_FEEDBACK_ACTION_NAME)["result"]);

            // A second round ends with Cancel. No send action runs, and the feedback-select
            // notification carries the enum name as a string, unlike the integer body of the
            // player-selection notification.
            host.Run(Do(Token.SHOW_RMA_FEEDBACK_ACTION_NAME));
            host.Run(Gesture("Type", "never mind"));
            var cancelled = host.Run(Gesture("Cancel"));
            Assert.DoesNotContain(cancelled, l => (string)l["action"] == Rma("SendRMAFeedbackActionName"));
            Assert.Equal(RateMyAppPlayerSelectionEnum.Cancel.ToString(), (string)Line(cancelled, "notification", Token.TRACK_RMA_FEEDBACK_SELECT)["body"]);
            Assert.Equal("success", (string)Line(cancelled, "action", Token.SHOW_RMA_FEEDBACK_ACTION_NAME)["result"]);
            Assert.Empty(host.Commands.Widgets.Widgets);
        }

        [Fact]
        public void FeedbackSentModalShowsAndSucceeds()
        {
            using var host = new TestHost(RateMyApp);
            // The sent modal can be opened on its own, with the received message, its own theme
            // and a single continue button.
            var lines = host.Run(Do(Token.SHOW_RMA_FEEDBACK_SENT_MODAL_ACTION_NAME));
            var modal = Modal(lines, true);
            Assert.Equal(Localisation.FEEDBACK_RECEIVED_MESSAGE, (string)modal["Message"]);
            Assert.Equal(Rma("FeedbackSentModalTheme"), (string)modal["Theme"]);
            Assert.Equal(Localisation.CONTINUE, (string)modal["Buttons"][0]["Text"]);
            Assert.Equal("success", (string)Line(lines, "action", Token.SHOW_RMA_FEEDBACK_SENT_MODAL_ACTION_NAME)["result"]);
            // Close hides the same received modal that the action opened.
            Assert.Equal(Localisation.FEEDBACK_RECEIVED, (string)Modal(host.Run(Gesture("Close")), false)["Title"]);
        }

        [Fact]
        public void RateMyAppWidgetRequestsRatingOrOpensFeedback()
        {
            using var host = new TestHost(RateMyApp);
            // Opens the rating widget by its configuration type, as a widget request rather than
            // an action.
            host.Run(new JObject { ["widget"] = Token.TYPE_RMA_WIDGET_CONFIGURATION }.ToString());
            // Choosing to rate records the timestamp once and the in-app method. It asks for the
            // rating action, which is not among the declared names in the first test, so the host
            // reports it with the reason "undeclared action".
            var rate = host.Run(Gesture("ChooseRateApp"));
            Assert.Single(rate, l => (string)l["notification"] == Token.TRACK_RMA_IN_PLAYER_SELECTION_TIMESTAMP);
            Assert.Equal(Token.RMA_GOOGLE_ANALYTICS_METHOD_IN_APP_VALUE, (string)Line(rate, "notification", Token.TRACK_RMA_METHOD)["body"]);
            Assert.Equal("undeclared action", (string)Line(rate, "action", Token.REQUEST_RATE_MY_APP_ACTION_NAME)["reason"]);
            Assert.Equal((int)RateMyAppPlayerSelectionEnum.Yes, (int)Line(rate, "notification", Token.TRACK_RMA_PLAYER_SELECTION)["body"]);

            // Choosing feedback opens the how-to-improve modal and records the selection as No.
            var feedback = host.Run(Gesture("ChooseFeedback"));
            Assert.Equal(Localisation.HOW_TO_IMPROVE, (string)Modal(feedback, true)["Title"]);
            Assert.Equal((int)RateMyAppPlayerSelectionEnum.No, (int)Line(feedback, "notification", Token.TRACK_RMA_PLAYER_SELECTION)["body"]);
        }

        [Fact]
        public void NativeRatingMessageAsksThePromptOrAnswersItsErrors()
        {
            // Builds a native message on the module's channel and action key with id 1; Method
            // takes either an enum name or a raw number.
            string Message(object method) => new JObject { ["message"] = new JObject { ["channel"] = Native("Channel"), ["type"] = Native("MessageProcessorActionKey"), ["id"] = 1, ["body"] = new JObject { ["Method"] = JToken.FromObject(method) } } }.ToString();
            // Exactly one returned line must carry a message object, the module's answer.
            JToken Answer(List<JObject> lines) => lines.Single(l => l["message"] is JObject)["message"];

            using var host = new TestHost(RateMyApp, RateMyAppNative);
            // An InApp request succeeds and reaches the store prompt exactly once.
            Assert.True((bool)Answer(host.Run(Message("InApp")))["success"]);
            Assert.Equal(1, host.Services.GetRequiredService<StoreRatingPrompt>().Requests);
            // Method 7 is answered with code 1113 and the invalid-method text formatted with the
            // value cast to the enum.
            var unknown = Answer(host.Run(Message(7)));
            Assert.Equal(1113, (int)unknown["errorCode"]);
            Assert.Equal(string.Format(Native("InvalidMethodFormat"), (RateMyAppMethodEnum)7), (string)unknown["errorMessage"]);

            // A separate host whose device has no rating prompt answers InApp with code 1112 and
            // the unavailable message.
            using var noPrompt = new TestHost(new JObject { ["device"] = new JObject { ["hasRatingPrompt"] = false } }, RateMyApp, RateMyAppNative);
            var unavailable = Answer(noPrompt.Run(Message("InApp")));
            Assert.Equal(1112, (int)unavailable["errorCode"]);
            Assert.Equal(Native("UnavailableErrorMessage"), (string)unavailable["errorMessage"]);
        }

        /// <summary>
        /// Fixed clock that returns the same chosen day for both now and today, letting a rule be
        /// evaluated as if that day had come.
        /// </summary>
        private sealed class Clock : IDateTimeProvider
        {
            private readonly DateTime today;

            public Clock(DateTime today)
            {
                this.today = today;
            }

            public DateTime GetNow() => today;

            public DateTime GetToday() => today;
        }
    }
}
