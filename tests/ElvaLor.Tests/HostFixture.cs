/*
 * Wraps CommandHost. It builds the host's settings from a list of libraries and an optional
 * configuration, and parses each line the host prints into Lines. Run returns only the lines added
 * from the start of that one Execute call.
 */
using System.Collections.Generic;
using System.Linq;
using AceHost;
using Newtonsoft.Json.Linq;

namespace ElvaLor.Tests
{
    /// <summary>Runs examples/AceHost's command host over the given libraries and keeps what it prints.</summary>
    public sealed class TestHost : IDisposable
    {
        public TestHost(JObject configuration, params string[] libraries)
        {
            // A null configuration is replaced by an empty object.
            var settings = new JObject { ["libraries"] = new JArray(libraries), ["configuration"] = configuration ?? new JObject() };
            // Each printed line must be JSON, because JObject.Parse throws on anything else; adds
            // and Run's read share the Lines lock.
            Commands = new CommandHost(settings, line => { lock (Lines) { Lines.Add(JObject.Parse(line)); } });
        }

        public TestHost(params string[] libraries)
            : this(null, libraries)
        {
        }

        public CommandHost Commands { get; }
        public List<JObject> Lines { get; } = new List<JObject>();
        public IServiceProvider Services => Commands.Host.Services;

        public List<JObject> Run(string command)
        {
            // The count is taken before Execute, so earlier lines are skipped and only those
            // present when the lock is taken are returned.
            var before = Lines.Count;
            Commands.Execute(command);
            lock (Lines)
            {
                return Lines.Skip(before).ToList();
            }
        }

        public void Dispose()
        {
            Commands.Dispose();
        }
    }
}
