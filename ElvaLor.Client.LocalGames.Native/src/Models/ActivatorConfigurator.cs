/*
 * Holds the string constants that services use as shared keys: channel and message names exchanged
 * with the hosted app, action names given to the action performer, property names under which
 * inputs and outputs travel in action properties, and the notification and interaction type names
 * of the download broker. Senders and readers match only by these exact strings, so changing a
 * value changes it for every place that reads the constant.
 */
namespace Models
{
    /// <summary>
    /// The names this module reads: the messaging channel and message types, action and property
    /// names, and the notification and interaction types its services and brokers exchange.
    /// </summary>
    public static class ActivatorConfigurator
    {
        /// <summary>
        /// The plain channel name, unlike the dotted action names below.
        /// </summary>
        public const string MessagingChannelName = "localgames";

        /// <summary>
        /// Names of the messages from the hosted app, plus the name of the progress message sent
        /// back to it.
        /// </summary>
        public const string GetBundledGamesMessageProcessingActionName = "GetBundledGames";
        public const string GetBundledGameUrlMessageProcessingActionName = "GetBundledGameUrl";
        public const string IsResourceBundleInstalledMessageProcessingActionName = "IsResourceBundleInstalled";
        public const string InstallOnDemandResourceBundleMessageProcessingActionName = "InstallOnDemandResourceBundle";
        public const string RemoveResourceBundleMessageProcessingActionName = "RemoveResourceBundle";
        public const string StartLocalGameServerMessageProcessingActionName = "StartLocalGameServer";
        public const string StopLocalGameServerMessageProcessingActionName = "StopLocalGameServer";
        public const string EmbeddedContentClosedMessageProcessingActionName = "EmbeddedContentClosed";
        public const string BundleInstallProgressChangedMessageName = "BundleInstallProgressChanged";

        /// <summary>
        /// Dotted action names grouped by prefix: resourcebundles for download, save, retrieve and
        /// removal, and localgames for the game URL, server start and stop, and sending progress.
        /// </summary>
        public const string DownloadOnDemandResourceBundleActionName = "resourcebundles.actions.downloadondemandbundle.download";
        public const string SaveOnDemandResourceBundleActionName = "resourcebundles.actions.saveondemandbundle.save";
        public const string RetrieveOnDemandResourceBundleActionName = "resourcebundles.actions.retrieveondemandbundle.retrieve";
        public const string RemoveOnDemandResourceBundleActionName = "resourcebundles.actions.removeondemandbundle.removeremovableresourcebundle";
        public const string GetBundledGameUrlActionName = "localgames.actions.getbundledgameurl.get";
        public const string StartLocalGameServerActionName = "localgames.actions.startlocalgameserver.start";
        public const string StopLocalGameServerActionName = "localgames.actions.stoplocalgameserver.stop";
        public const string SendBundleInstallProgressChangedActionName = "localgames.messaging.messages.processing.sendbundleinstallprogresschanged.send";

        /// <summary>
        /// GameCName serves as both an attribute name and the input property name; the alias keeps
        /// the two equal by definition.
        /// </summary>
        public const string GameCNameAttributeName = "GameCName";
        public const string PropertyNameInputGameCName = GameCNameAttributeName;
        public const string PropertyNameInputBundleName = "BundleName";
        public const string PropertyNameInputIsProgressReportRequested = "IsProgressReportRequested";
        public const string PropertyNameInputProgressInPercentages = "ProgressInPercentages";
        public const string PropertyNameOutputGameUrl = "GameUrl";
        public const string PropertyNameOutputGameLocalWebServerUrl = "GameLocalWebServerUrl";
        public const string PropertyNameHttpVerb = "HttpVerb";
        /// <summary>
        /// Output keys under which failing actions put their numeric code and short message before
        /// calling Error.
        /// </summary>
        public const string PropertyNameOutputErrorCode = "ErrorCode";
        public const string PropertyNameOutputErrorMessage = "ErrorMessage";

        /// <summary>
        /// The same three download events, progress, finished and failed, appear once as dotted
        /// notification types and once as plain interaction types; each must be matched by its
        /// exact value.
        /// </summary>
        public const string ResourceBundleActionServiceBroker_DownloadProgressChangedNotificationType = "resourcebundles.download.progresschanged";
        public const string ResourceBundleActionServiceBroker_DownloadSuccesfullyFinishedNotificationType = "resourcebundles.download.finished";
        public const string ResourceBundleActionServiceBroker_DownloadFailedNotificationType = "resourcebundles.download.failed";

        public const string Broker_DownloadProgressChangedInteractionType = "DownloadProgressChanged";
        public const string Broker_DownloadSuccesfullyFinishedInteractionType = "DownloadSuccesfullyFinished";
        public const string Broker_DownloadFailedInteractionType = "DownloadFailed";

        public const string LocalGameServerScheme = "http";
        public const string LocalGameServerHost = "localhost";
        public const string GetBundledGameUrlActionLocalWebServerBaseUrlFormat = "{0}://{1}:{2}";
        public const string GetBundledGameUrlActionUrlSeparator = "/";
    }
}
