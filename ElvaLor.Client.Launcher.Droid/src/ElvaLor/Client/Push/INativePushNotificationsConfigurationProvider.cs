/*
 * Declares five read-only string settings for the push service, with no defaults of its own.
 */
namespace ElvaLor.Client.Push
{
    /// <summary>
    /// The push service's settings.
    /// </summary>
    public interface INativePushNotificationsConfigurationProvider
    {
        string ApplicationId { get; }

        string AccessToken { get; }

        string SenderId { get; }

        string MarketingCloudServerUrl { get; }

        string Mid { get; }
    }
}
