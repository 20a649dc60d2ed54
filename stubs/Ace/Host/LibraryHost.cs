// Stand-in for the Ace host (not served): loads libraries through their Ace.ManifestBuilder,
// runs their initialisers on one shared container and builds one provider for all of them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ace.ActionsIntents.Actions;
using Ace.Core;
using Ace.Core.Notifications;
using Ace.Libraries;
using Ace.Logging;
using Ace.Manifests;
using Ace.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Ace.Hosting
{
    public class LibraryHost : ILibraryContext, ICoreContext, IConfigurationSectionProvider, IDisposable
    {
        private readonly JObject configuration;
        private readonly List<LibraryManifestLibraryProperties> libraries = new List<LibraryManifestLibraryProperties>();
        private ServiceProvider provider;

        public LibraryHost(JObject configuration)
        {
            this.configuration = configuration ?? new JObject();
            Container = new ServiceCollection();
            Notifications = new NotificationCenter();
            Logger = new Logger();
            Actions = new ActionPerformer(() => Services, Notifications);
            HostedApplication = new HostedApplicationChannel(Actions);
            Container.AddSingleton<INotifier>(Notifications);
            Container.AddSingleton(Notifications);
            Container.AddSingleton<IActionPerformer>(Actions);
            Container.AddSingleton(HostedApplication);
            Container.AddSingleton<ILogger>(Logger);
            Container.AddSingleton<IObjectSerialiser>(new JsonObjectSerialiser());
            Container.AddSingleton<IConfigurationSectionProvider>(this);
        }

        public ICoreContext CoreContext => this;
        public IServiceCollection Container { get; }
        public NotificationCenter Notifications { get; }
        public Logger Logger { get; }
        public ActionPerformer Actions { get; }
        public HostedApplicationChannel HostedApplication { get; }
        public IReadOnlyList<LibraryManifestLibraryProperties> Libraries => libraries;

        /// <summary>The provider over every library's services, once Build has run.</summary>
        public IServiceProvider Services => provider ?? throw new InvalidOperationException("The host has not been built.");

        /// <summary>Loads one library: its manifest's sections are found by their value types.</summary>
        public LibraryManifestLibraryProperties Load(Assembly assembly, string version = "1.0.0")
        {
            var builderType = assembly.GetType("Ace.ManifestBuilder", true);
            var builder = Activator.CreateInstance(builderType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { assembly.GetName().Name, version, null }, null);
            var manifest = (IDictionary<string, object>)builderType.GetMethod("Build").Invoke(builder, null);
            var properties = manifest.Values.OfType<LibraryManifestLibraryProperties>().Single();
            foreach (var section in manifest.Values)
            {
                if (section is IEnumerable<ActionConfiguration> actions)
                {
                    Actions.Declare(actions);
                }
                else if (section is MessagingConfiguration messaging)
                {
                    HostedApplication.Declare(messaging);
                }
            }

            foreach (var initialiser in manifest.Values.OfType<Action<ILibraryContext>>())
            {
                initialiser(this);
            }

            libraries.Add(properties);
            return properties;
        }

        /// <summary>Builds one provider for every loaded library and lets each activator finish.</summary>
        public IServiceProvider Build()
        {
            provider = Container.BuildServiceProvider();
            foreach (var activator in provider.GetServices<ILibraryActivator>())
            {
                activator.OnServicesBuilt(provider);
            }

            return provider;
        }

        public T GetSection<T>(string name)
        {
            var section = configuration[name];
            return section == null ? default : section.ToObject<T>();
        }

        public void Dispose()
        {
            provider?.Dispose();
        }
    }
}
