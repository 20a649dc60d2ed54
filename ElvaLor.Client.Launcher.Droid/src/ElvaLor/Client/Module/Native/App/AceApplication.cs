extern alias PlatformStandIns;

using System;
using System.Reflection;
using Ace.Configuration;
using Ace.Hosting;
using ElvaLor.Client.Native;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using PlatformStandIns::Platform;

namespace ElvaLor.Client.Module.Native.App
{
    /// <summary>
    /// The Ace application inside the launcher: one Ace host that loads the native libraries named
    /// in NATIVE_LIBRARIES beside the launcher's own services; Services is the provider over both.
    /// </summary>
    public class AceApplication : IApplication
    {
        /// <summary>
        /// Assembly names of the native Ace libraries, in load order.
        /// </summary>
        public static readonly string[] NATIVE_LIBRARIES = { "CeenBridge", "ElvaLor.Client.Module.US.Native", "ElvaLor.Client.RateMyApp.Native", "ElvaLor.Client.LocalGames.Native" };

        /// <summary>
        /// The section of the configuration that the libraries read theirs from.
        /// </summary>
        private const string ACE_CONFIGURATION = "Ace";

        private static AceApplication current;

        private AceApplication(IApplicationConfiguration configuration, Action<IServiceCollection> addServices)
        {
            Host = new LibraryHost(configuration.GetSection<JObject>(ACE_CONFIGURATION));
            Host.Container.AddSingleton<IApplication>(this);
            addServices(Host.Container);
            Host.Container.AddPlatformStandIns(Host);

            foreach (var library in NATIVE_LIBRARIES)
            {
                Host.Load(Assembly.Load(library));
            }

            Host.Build();
        }

        /// <summary>
        /// Null until Start has run.
        /// </summary>
        public static IServiceProvider Services => current?.Host.Services;

        IServiceProvider IApplication.Services => Host.Services;

        public LibraryHost Host { get; }

        public ApplicationState State { get; } = new ApplicationState();

        /// <summary>
        /// Starts the Ace application; one that an earlier screen started is disposed.
        /// </summary>
        public static AceApplication Start(IApplicationConfiguration configuration, Action<IServiceCollection> addServices)
        {
            current?.Host.Dispose();
            current = new AceApplication(configuration, addServices);
            return current;
        }

        public void Resume()
        {
            State.State = ApplicationExecutionStateEnum.ACTIVE;
        }

        public void Pause()
        {
            State.State = ApplicationExecutionStateEnum.INACTIVE;
        }
    }
}
