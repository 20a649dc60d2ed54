namespace ElvaLor.Client.Values.Push
{
    public class SalesforcePushNotificationValueObject
    {
        /// <summary>
        /// Extra of the launch intent that carries a push notification's URL.
        /// </summary>
        public const string DEEP_LINK_URL = "DEEP_LINK_URL";
    }
}
