// Stand-in for the Ace client framework's configuration readers (not served): a JSON source read
// from a stream provider (here an assembly's embedded resource), and the application
// configuration that reads its sections.
using System.IO;
using System.Reflection;
using Ace.Configuration.Native.ConfigurationStreamProvider;
using Ace.Configuration.Native.Sources;
using Newtonsoft.Json.Linq;

namespace Ace.Configuration
{
    public interface IApplicationConfiguration
    {
        /// <summary>The section under the name, or default when there is none.</summary>
        T GetSection<T>(string name);
    }

    public class ApplicationConfiguration : IApplicationConfiguration
    {
        private readonly JsonConfigurationSource source;

        public ApplicationConfiguration(JsonConfigurationSource source)
        {
            this.source = source;
        }

        public T GetSection<T>(string name)
        {
            var section = source.Read()[name];
            return section == null ? default : section.ToObject<T>();
        }
    }
}

namespace Ace.Configuration.Values
{
    /// <summary>Namespace of the configuration's value objects; the launcher imports it.</summary>
    internal static class ConfigurationValuesNamespace
    {
    }
}

namespace Ace.Configuration.Native.ConfigurationStreamProvider
{
    public interface IConfigurationStreamProvider
    {
        Stream OpenStream();
    }

    /// <summary>Makes providers for the embedded resources of one assembly.</summary>
    public class ResourceStreamProviderFactory
    {
        private readonly Assembly assembly;

        public ResourceStreamProviderFactory(Assembly assembly)
        {
            this.assembly = assembly;
        }

        public IConfigurationStreamProvider CreateProvider(string path)
        {
            return new ResourceStreamProvider(assembly, path);
        }

        private sealed class ResourceStreamProvider : IConfigurationStreamProvider
        {
            private readonly Assembly assembly;
            private readonly string path;

            public ResourceStreamProvider(Assembly assembly, string path)
            {
                this.assembly = assembly;
                this.path = path;
            }

            public Stream OpenStream()
            {
                return assembly.GetManifestResourceStream(path)
                    ?? throw new FileNotFoundException("No embedded resource " + path + " in " + assembly.GetName().Name);
            }
        }
    }
}

namespace Ace.Configuration.Native.Sources
{
    /// <summary>A JSON object read once from its stream provider.</summary>
    public class JsonConfigurationSource
    {
        private readonly IConfigurationStreamProvider provider;
        private JObject json;

        public JsonConfigurationSource(IConfigurationStreamProvider provider)
        {
            this.provider = provider;
        }

        public JObject Read()
        {
            if (json == null)
            {
                using var reader = new StreamReader(provider.OpenStream());
                json = JObject.Parse(reader.ReadToEnd());
            }

            return json;
        }
    }
}
