namespace ElvaLor.Client.Launcher.Droid.Push
{
    /// <summary>
    /// The launcher's Marketing Cloud push broker; MarketingCloudInitializationListener logs under
    /// its name.
    /// </summary>
    public class SalesforcePushNotificationsBroker
    {
    }
}
