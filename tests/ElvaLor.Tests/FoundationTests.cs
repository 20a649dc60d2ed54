/*
 * Loads single libraries in TestHost and checks four things. The US module and the local-games
 * library each register one ILibraryActivator and declare no actions. DownloadSizeCalulationUtils
 * formats byte counts against strings from its own assembly's StringTable. The host answers
 * unknown actions, unknown messages and unparsable input with errors and keeps handling later
 * commands.
 */
using System.Linq;
using System.Reflection;
using Ace.Core;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace ElvaLor.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void UsModuleLoadsAndDeclaresNoActions()
        {
            using var host = new TestHost("ElvaLor.Client.Module.US.Native");
            Assert.Equal("ElvaLor.Client.Module.US.Native", host.Commands.Host.Libraries.Single().Name);
            Assert.Single(host.Services.GetServices<ILibraryActivator>());
            Assert.Empty(host.Commands.Host.Actions.Configurations);
            var services = new ServiceCollection();
            // AddUsModules returns the collection it was given, so calls can be chained.
            Assert.Same(services, ElvaLor.Client.Extensions.UsStartupExtensions.AddUsModules(services));
        }

        [Fact]
        public void LocalGamesLoadsAndDeclaresNoActions()
        {
            using var host = new TestHost("ElvaLor.Client.LocalGames");
            Assert.Single(host.Services.GetServices<ILibraryActivator>());
            Assert.Empty(host.Commands.Host.Actions.Configurations);
        }

        [Fact]
        public void DownloadSizeIsFormattedInTenthsOfMegabytes()
        {
            // The expected suffix texts are read by reflection from App.Strings.StringTable, so
            // the test follows that resource.
            var strings = typeof(ElvaLor.Client.Utils.DownloadSizeCalulationUtils).Assembly.GetType("App.Strings.StringTable");
            string Text(string getter) => (string)strings.GetMethod(getter, BindingFlags.Public | BindingFlags.Static).Invoke(null, null);

            // 1,500,000 bytes gives 1.5 with the megabyte suffix, so a megabyte here is 1,000,000
            // bytes; zero gives 0, and null gives the unknown-size text.
            Assert.Equal(1.5 + Text("GetMegabyteSuffixText"), ElvaLor.Client.Utils.DownloadSizeCalulationUtils.FormatSizeInMBs(1500000));
            Assert.Equal(0 + Text("GetMegabyteSuffixText"), ElvaLor.Client.Utils.DownloadSizeCalulationUtils.FormatSizeInMBs(0));
            Assert.Equal(Text("GetUnknownSizeText"), ElvaLor.Client.Utils.DownloadSizeCalulationUtils.FormatSizeInMBs(null));
        }

        [Fact]
        public void UndeclaredActionOrMessageAnswersErrorAndHostGoesOn()
        {
            using var host = new TestHost("ElvaLor.Client.LocalGames", "ElvaLor.Client.Module.US.Native");
            var action = host.Run("{\"action\":\"no.such.action\"}").Single();
            Assert.Equal("error", (string)action["result"]);
            // An unhandled message still answers with its own id and success false.
            var message = host.Run("{\"message\":{\"channel\":\"none\",\"type\":\"none\",\"id\":7,\"body\":{}}}").Single();
            Assert.False((bool)message["message"]["success"]);
            Assert.Equal(7, (int)message["message"]["id"]);
            // Input that is not JSON answers a single line whose first property is named error.
            Assert.Equal("error", (string)host.Run("not json").Single().Properties().First().Name);
            // The host still responds after those errors: a notification command comes back as a
            // notification line with the same value.
            Assert.Equal("n", (string)host.Run("{\"notification\":\"n\"}").Single()["notification"]);
        }
    }
}
