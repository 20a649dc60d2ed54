/*
 * Reads the Marketing Cloud settings once, from a section of string keys and string values.
 */
using System.Collections.Generic;
using Ace.Configuration;
using ElvaLor.Client.Push;

namespace ElvaLor.Client.Launcher.Droid.Push
{
    /// <summary>
    /// Reads the Marketing Cloud push settings from the "Salesforce" section of the configuration.
    /// </summary>
    public class SalesforcePushNotificationsConfigurationProvider : INativePushNotificationsConfigurationProvider
    {
        private const string SALESFORCE_SECTION = "Salesforce";

        private readonly Dictionary<string, string> settings;

        public SalesforcePushNotificationsConfigurationProvider(IApplicationConfiguration applicationConfiguration)
        {
            // A missing section gives an empty dictionary, so every property returns null instead
            // of failing.
            settings = applicationConfiguration.GetSection<Dictionary<string, string>>(SALESFORCE_SECTION) ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Each key is the property's own name, for example "ApplicationId"; an absent key gives
        /// null.
        /// </summary>
        public string ApplicationId => settings.GetValueOrDefault(nameof(ApplicationId));

        public string AccessToken => settings.GetValueOrDefault(nameof(AccessToken));

        public string SenderId => settings.GetValueOrDefault(nameof(SenderId));

        public string MarketingCloudServerUrl => settings.GetValueOrDefault(nameof(MarketingCloudServerUrl));

        public string Mid => settings.GetValueOrDefault(nameof(Mid));
    }
}
