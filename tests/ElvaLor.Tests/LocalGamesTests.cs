/*
 * Runs the local-games library together with CeenBridge in a TestHost and drives it with messages
 * on MessagingChannelName. The configuration names a store folder, a temporary install folder,
 * four games and three bundles. The constructor pre-installs zip-bundle at version 1.0, while the
 * configuration offers 2.0, which is why zip-game reports UpdateRequired. Each Command takes the
 * next id, and Reply picks the host's message line with that id, so a Reply must follow the
 * Command whose lines it reads. Dispose stops both game servers, disposes the host and client, and
 * deletes the install folder.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using ElvaLor.Client.Logic.Enums;
using ElvaLor.Client.Serving.Model;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;
using static Models.ActivatorConfigurator;

namespace ElvaLor.Tests
{
    /// <summary>
    /// Runs 005 in the host over the example's store folder and a fresh install folder that
    /// already holds an outdated zipped bundle.
    /// </summary>
    public sealed class LocalGamesTests : IDisposable
    {
        /// <summary>
        /// A new temporary folder for each test instance, deleted in Dispose.
        /// </summary>
        private readonly string installed = Directory.CreateTempSubdirectory().FullName;
        private readonly HttpClient client = new HttpClient();
        private readonly TestHost host;
        /// <summary>
        /// Incremented before each command is built, so the first message sent has id 1.
        /// </summary>
        private int id;

        public LocalGamesTests()
        {
            // The pre-installed bundle is a folder holding version.txt and a zip whose entry
            // zipgame/index.html sits under zip-game's mount path.
            var zipBundle = Directory.CreateDirectory(Path.Combine(installed, "zip-bundle")).FullName;
            File.WriteAllText(Path.Combine(zipBundle, "version.txt"), "1.0");
            using (var zip = ZipFile.Open(Path.Combine(zipBundle, "zip-bundle.zip"), ZipArchiveMode.Create))
            using (var entry = new StreamWriter(zip.CreateEntry("zipgame/index.html").Open()))
            {
                entry.Write("zipped");
            }

            // Jurisdiction 1 holds demo-game and zip-game, and jurisdiction 2 holds lost-game and
            // module-game; lost-bundle has no size, and module-game reuses demo-bundle but names
            // the http module "no.such.module".
            host = new TestHost(JObject.FromObject(new
            {
                LocalGamesPlatform = new { StoreFolder = "store", InstallFolder = installed },
                LocalGames = new object[]
                {
                    new { GameCName = "demo-game", BundleName = "demo-bundle", MountPath = "demo-bundle", SupportedJurisdictions = new[] { 1 } },
                    new { GameCName = "zip-game", BundleName = "zip-bundle", MountPath = "zipgame", SupportedJurisdictions = new[] { 1 } },
                    new { GameCName = "lost-game", BundleName = "lost-bundle", MountPath = "lost-bundle", SupportedJurisdictions = new[] { 2 } },
                    new { GameCName = "module-game", BundleName = "demo-bundle", MountPath = "demo-bundle", HttpModules = new[] { "no.such.module" }, SupportedJurisdictions = new[] { 2 } }
                },
                ResourceBundles = new object[]
                {
                    new { BundleName = "demo-bundle", Version = "1.0.0", SizeInBytes = 1024 },
                    new { BundleName = "zip-bundle", Version = "2.0", SizeInBytes = 2048 },
                    new { BundleName = "lost-bundle", Version = "1.0" }
                }
            }), "CeenBridge", "ElvaLor.Client.LocalGames.Native");
        }

        [Fact]
        public void BundledGamesOfAJurisdictionCarryTheirBundleStateAndViewData()
        {
            var games = BundledGames(1);
            // Only jurisdiction 1's games are returned, in configuration order.
            Assert.Equal(new[] { "demo-game", "zip-game" }, games["Games"].Values<string>());
            var demo = games["GamesDetails"]["demo-game"];
            // Before any view data is saved, DisplayName falls back to the game's name.
            Assert.Equal(("demo-bundle", "1.0.0", 1024, "demo-game", true), ((string)demo["BundleName"], (string)demo["Version"], (int)demo["SizeInBytes"], (string)demo["DisplayName"], (bool)demo["Available"]));
            Assert.Equal(BundledGameStateEnum.Pending, State(games, "demo-game"));
            Assert.Equal(BundledGameStateEnum.UpdateRequired, State(games, "zip-game"));

            // Install also saves demo-game's view data, so DisplayName and BackgroundImage then
            // come from it.
            Install("demo-bundle", false);
            games = BundledGames(1);
            Assert.Equal(BundledGameStateEnum.Installed, State(games, "demo-game"));
            Assert.Equal(("Demo", "bg.png"), ((string)games["GamesDetails"]["demo-game"]["DisplayName"], (string)games["GamesDetails"]["demo-game"]["BackgroundImage"]));
            Message(RemoveResourceBundleMessageProcessingActionName, new { BundleName = "demo-bundle" });
        }

        [Fact]
        public void InstallSendsProgressToTheHostedAppAndAnInstalledBundleAnswersAtOnce()
        {
            var lines = Install("demo-bundle", true);
            // Progress lines are messages of type BundleInstallProgressChangedMessageName, and
            // their bodies carry the bundle name and a percentage that ends at 100.
            var progress = lines.Where(l => (string)l["message"]?["type"] == BundleInstallProgressChangedMessageName).Select(l => l["message"]["body"]).ToList();
            Assert.NotEmpty(progress);
            Assert.All(progress, p => Assert.Equal("demo-bundle", (string)p["BundleName"]));
            Assert.Equal(100d, (double)progress.Last()["ProgressInPercentages"]);
            Assert.True((bool)Reply(lines)["success"]);
            // The installed folder now holds the bundle's game.js.
            Assert.True(File.Exists(Path.Combine(installed, "demo-bundle", "game.js")));

            // Installing an already-installed bundle succeeds, and no action line appears other
            // than InstallAction itself.
            lines = Install("demo-bundle", true);
            Assert.True((bool)Reply(lines)["success"]);
            Assert.DoesNotContain(lines, l => l["action"] != null && (string)l["action"] != InstallAction);
        }

        [Fact]
        public void UnknownBundleOrFailedDownloadAnswersErrorAndTheBundleStaysPending()
        {
            // An unknown bundle answers error code 1101, and lost-bundle's failed install answers
            // success false with code 1102.
            Assert.Equal(1101, (int)Message(InstallOnDemandResourceBundleMessageProcessingActionName, new { BundleName = "nope" })["errorCode"]);
            var failed = Message(InstallOnDemandResourceBundleMessageProcessingActionName, new { BundleName = "lost-bundle" });
            Assert.Equal((false, 1102), ((bool)failed["success"], (int)failed["errorCode"]));
            Assert.Equal(BundledGameStateEnum.Pending, State(BundledGames(2), "lost-game"));
        }

        [Fact]
        public void RemovedBundleLosesItsContentAndViewDataAndIsNoLongerInstalled()
        {
            Assert.False(IsInstalled("demo-bundle"));
            Install("demo-bundle", false);
            Assert.True(IsInstalled("demo-bundle"));
            Assert.True((bool)Message(RemoveResourceBundleMessageProcessingActionName, new { BundleName = "demo-bundle" })["success"]);
            Assert.False(IsInstalled("demo-bundle"));
            Assert.False(Directory.Exists(Path.Combine(installed, "demo-bundle")));
            // After removal, the display name falls back to the game's name again.
            Assert.Equal("demo-game", (string)BundledGames(1)["GamesDetails"]["demo-game"]["DisplayName"]);
        }

        [Fact]
        public async Task StartedServerServesTheSavedBundleFromItsFolderOrItsZip()
        {
            // Starting demo-game before install fails with errorMessage GetBundle, and an unknown
            // game fails with GetGame.
            Assert.Equal("GetBundle", (string)Message(StartLocalGameServerMessageProcessingActionName, new { GameCName = "demo-game" })["errorMessage"]);
            Assert.Equal("GetGame", (string)Message(StartLocalGameServerMessageProcessingActionName, new { GameCName = "nope" })["errorMessage"]);
            Install("demo-bundle", false);
            // After install, module-game still fails, and the message names the missing http
            // module.
            Assert.Contains("no.such.module", (string)Message(StartLocalGameServerMessageProcessingActionName, new { GameCName = "module-game" })["errorMessage"]);

            // demo-game is served from its installed folder.
            Assert.Contains("game.js", await client.GetStringAsync(Start("demo-game") + "/index.html"));
            Assert.StartsWith("// A tiny", await client.GetStringAsync(Start("demo-game") + "/game.js"));
            // zip-game is served from the zip entry under its mount path, even though its bundle
            // needs an update.
            Assert.Equal("zipped", await client.GetStringAsync(Start("zip-game") + "/index.html"));
        }

        [Fact]
        public void BundledGameUrlIsTheGamesAddressOnItsRunningServer()
        {
            Install("demo-bundle", false);
            // Before the server is started and without GameUrl, the request answers 1106.
            Assert.Equal(1106, (int)Message(GetBundledGameUrlMessageProcessingActionName, new { GameName = "demo-game" })["errorCode"]);
            var server = "http://localhost:" + new Uri(Start("demo-game")).Port;
            // With GameUrl, it is appended to the server's localhost address; without it, the
            // answer is the bare server address, and HttpVerb is 1 in both cases.
            var url = Message(GetBundledGameUrlMessageProcessingActionName, new { GameName = "demo-game", GameUrl = "index.html" })["body"];
            Assert.Equal((server + "/index.html", 1), ((string)url["GameUrl"], (int)url["HttpVerb"]));
            url = Message(GetBundledGameUrlMessageProcessingActionName, new { GameName = "demo-game" })["body"];
            Assert.Equal((server, 1), ((string)url["GameUrl"], (int)url["HttpVerb"]));
        }

        [Fact]
        public async Task StopOrEmbeddedContentClosedStopsTheGamesServer()
        {
            Install("demo-bundle", false);
            var demo = new Uri(Start("demo-game"));
            // Closing embedded content whose ContentKey is the game name stops that game's server.
            Assert.True((bool)Message(EmbeddedContentClosedMessageProcessingActionName, new { ContentKey = "demo-game" })["success"]);
            await AssertStopped(demo.Port);
            var zip = new Uri(Start("zip-game"));
            Assert.True((bool)Message(StopLocalGameServerMessageProcessingActionName, new { GameCName = "zip-game" })["success"]);
            await AssertStopped(zip.Port);
            // After stop, the info provider holds no entry for the game.
            Assert.Null(host.Services.GetRequiredService<ILocalWebServerInfoProvider>().GetInfo("zip-game"));

            // A missing ContentKey answers 1108, and an unknown key answers 1104.
            Assert.Equal(1108, (int)Message(EmbeddedContentClosedMessageProcessingActionName, new { })["errorCode"]);
            Assert.Equal(1104, (int)Message(EmbeddedContentClosedMessageProcessingActionName, new { ContentKey = "nope" })["errorCode"]);
        }

        [Fact]
        public void EachActionRunsOnItsOwn()
        {
            // Sends one action with its properties (empty when none are given) and returns the
            // result of the last line that echoes that action.
            string Run(string action, object properties = null) => (string)host.Run(new JObject { ["action"] = action, ["properties"] = JObject.FromObject(properties ?? new { }) }.ToString()).Last(l => (string)l["action"] == action)["result"];
            var bundle = new { BundleName = "demo-bundle", IsProgressReportRequested = true };
            Assert.Equal("success", Run(DownloadOnDemandResourceBundleActionName, bundle));
            Assert.Equal("success", Run(SaveOnDemandResourceBundleActionName, bundle));
            Assert.Equal("success", Run(RetrieveOnDemandResourceBundleActionName, bundle));
            Assert.Equal("success", Run(StartLocalGameServerActionName, new { GameCName = "demo-game" }));
            Assert.Equal("error", Run(StartLocalGameServerActionName));
            Assert.Equal("success", Run(StopLocalGameServerActionName, new { GameCName = "demo-game" }));
            Assert.Equal("success", Run(RemoveOnDemandResourceBundleActionName, bundle));
            // Saving again after the bundle was removed answers error.
            Assert.Equal("error", Run(SaveOnDemandResourceBundleActionName, bundle));
            // The download of lost-bundle, whose install fails in another test, answers error.
            Assert.Equal("error", Run(DownloadOnDemandResourceBundleActionName, new { BundleName = "lost-bundle" }));

            // The progress action sends the hosted app a message line that carries the given
            // percentage.
            var sent = host.Run(new JObject { ["action"] = SendBundleInstallProgressChangedActionName, ["properties"] = JObject.FromObject(new { BundleName = "demo-bundle", ProgressInPercentages = 40 }) }.ToString());
            Assert.Equal(40d, (double)sent.Single(l => l["message"] != null)["message"]["body"]["ProgressInPercentages"]);
        }

        public void Dispose()
        {
            // Both servers are stopped whether or not the test started them, before the host is
            // disposed.
            Message(StopLocalGameServerMessageProcessingActionName, new { GameCName = "demo-game" });
            Message(StopLocalGameServerMessageProcessingActionName, new { GameCName = "zip-game" });
            host.Dispose();
            client.Dispose();
            Directory.Delete(installed, true);
        }

        private static string InstallAction => "localgames.messaging.messages.processing.installondemandresourcebundle.process";

        private List<JObject> Install(string bundle, bool progress)
        {
            var viewData = new[] { new { GameCName = "demo-game", DisplayName = "Demo", BackgroundImage = "bg.png" } };
            // The view data always names demo-game, whichever bundle is installed.
            return host.Run(Command(InstallOnDemandResourceBundleMessageProcessingActionName, new { BundleName = bundle, IsProgressReportRequested = progress, BundledGameViewData = viewData }));
        }

        /// <summary>Starts the game's server and answers its address on 127.0.0.1.</summary>
        private string Start(string game)
        {
            Assert.True((bool)Message(StartLocalGameServerMessageProcessingActionName, new { GameCName = game })["success"]);
            // The port comes from ILocalWebServerInfoProvider once the start has succeeded.
            return "http://127.0.0.1:" + host.Services.GetRequiredService<ILocalWebServerInfoProvider>().GetInfo(game).Port;
        }

        private JToken BundledGames(int jurisdiction) => Message(GetBundledGamesMessageProcessingActionName, new { JurisdictionId = jurisdiction })["body"];

        private static BundledGameStateEnum State(JToken games, string game) => (BundledGameStateEnum)(int)games["GamesDetails"][game]["BundledGameStatus"];

        private bool IsInstalled(string bundle) => (bool)Message(IsResourceBundleInstalledMessageProcessingActionName, new { BundleName = bundle })["body"]["IsInstalled"];

        private JObject Message(string type, object body) => Reply(host.Run(Command(type, body)));

        /// <summary>
        /// Wraps the body in a message on MessagingChannelName with the next id.
        /// </summary>
        private string Command(string type, object body) => new JObject { ["message"] = new JObject { ["channel"] = MessagingChannelName, ["type"] = type, ["id"] = ++id, ["body"] = JObject.FromObject(body) } }.ToString();

        /// <summary>
        /// Exactly one message line must carry the current id; progress messages in the same output
        /// are skipped.
        /// </summary>
        private JObject Reply(List<JObject> lines) => lines.Select(l => l["message"] as JObject).Single(m => m != null && (int?)m["id"] == id);

        /// <summary>
        /// Polls up to 50 times at 100 ms apart, about five seconds, while the port still accepts
        /// connections, then asserts that it no longer does.
        /// </summary>
        private static async Task AssertStopped(int port)
        {
            bool Answers()
            {
                try
                {
                    using var socket = new TcpClient();
                    // A successful connect means something still listens, and a SocketException
                    // means nothing does.
                    socket.Connect("127.0.0.1", port);
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }

            for (var attempt = 0; attempt < 50 && Answers(); attempt++)
            {
                await Task.Delay(100);
            }

            Assert.False(Answers());
        }
    }
}
