// Stand-in for the Ace client framework's library contracts (not served): what a library's
// manifest and initialiser receive from the host.
using Microsoft.Extensions.DependencyInjection;

namespace Ace.Manifests
{
    public class LibraryManifestLibraryProperties
    {
        public LibraryManifestLibraryProperties(string name, string version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; }
        public string Version { get; }
    }
}

namespace Ace.Core
{
    /// <summary>The part of the host that every library shares: one service collection.</summary>
    public interface ICoreContext
    {
        IServiceCollection Container { get; }
    }

    public interface ILibraryActivator
    {
        void SetContainer(IServiceCollection container);
        void Initialise();
        /// <summary>Called by the host once every library is in and the provider is built.</summary>
        void OnServicesBuilt(IServiceProvider serviceProvider);
    }
}

namespace Ace.Libraries
{
    public interface ILibraryContext
    {
        Ace.Core.ICoreContext CoreContext { get; }
    }

    /// <summary>Reads one section of the host's configuration; the host registers it.</summary>
    public interface IConfigurationSectionProvider
    {
        T GetSection<T>(string name);
    }
}

namespace Ace
{
    using Ace.Core;
    using Ace.Libraries;

    public abstract class AbstractLibraryActivator : ILibraryActivator
    {
        private IServiceProvider serviceProvider;

        protected IServiceCollection Container { get; private set; }

        public void SetContainer(IServiceCollection container)
        {
            Container = container;
        }

        public void Initialise()
        {
            BeforeInitialise(Container);
            BuildServices();
            Container.AddSingleton<ILibraryActivator>(this);
        }

        void ILibraryActivator.OnServicesBuilt(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
            AfterInitialise(serviceProvider);
        }

        protected virtual void BeforeInitialise(IServiceCollection services)
        {
        }

        protected virtual void BuildServices()
        {
        }

        protected virtual void AfterInitialise(IServiceProvider serviceProvider)
        {
        }

        protected T GetConfigurationSection<T>(string name)
        {
            var sections = (IConfigurationSectionProvider)serviceProvider?.GetService(typeof(IConfigurationSectionProvider));
            return sections == null ? default : sections.GetSection<T>(name);
        }
    }
}
