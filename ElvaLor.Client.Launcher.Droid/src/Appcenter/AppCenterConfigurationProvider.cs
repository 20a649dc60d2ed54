/*
 * Loads the "AppCenter" configuration section once, as string pairs, and exposes its AppSecret
 * entry.
 */
using System.Collections.Generic;
using Ace.Configuration;
using ElvaLor.Client.Appcenter;

namespace ElvaLor.Client.Launcher.Droid.Appcenter
{
    /// <summary>
    /// Reads the App Center settings from the "AppCenter" section of the configuration.
    /// </summary>
    public class AppCenterConfigurationProvider : IAppCenterConfigurationProvider
    {
        private const string APP_CENTER_SECTION = "AppCenter";

        private readonly Dictionary<string, string> settings;

        public AppCenterConfigurationProvider(IApplicationConfiguration applicationConfiguration)
        {
            // A null section is replaced by an empty dictionary, so lookups never hit a null
            // reference.
            settings = applicationConfiguration.GetSection<Dictionary<string, string>>(APP_CENTER_SECTION) ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Looks up the key "AppSecret"; when it is absent, the property yields null.
        /// </summary>
        public string AppSecret => settings.GetValueOrDefault(nameof(AppSecret));
    }
}
