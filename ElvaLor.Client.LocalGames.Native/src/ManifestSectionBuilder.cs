/*
 * Builds the messaging section: the channel name plus a map from incoming message names, held in
 * ActivatorConfigurator constants, to action Names defined in ActionServiceManifest.
 */
using Ace;
using Ace.Library.Build.CompilerServices.Attributes.Manifest;
using Ace.Messaging;
using System.Collections.Generic;

public static class ManifestSectionBuilder
{
    [ManifestSectionBuilderAttribute("Messaging")]
    public static MessagingConfiguration BuildMessagingConfigurationSection()
    {
        var sect = new MessagingConfiguration();

        sect.Channel = Models.ActivatorConfigurator.MessagingChannelName;

        // Each value must equal a Name in ActionServiceManifest exactly, including the .process
        // suffix; the map covers eight of the nine messaging-prefixed actions, leaving out
        // sendbundleinstallprogresschanged, and none of the localgames.actions or
        // resourcebundles.actions ones.
        sect.MessageProcessorActionMap = new Dictionary<string, string>();
        // Indexer assignment overwrites, so if two constants held the same message name the later
        // line would win without an error.
        sect.MessageProcessorActionMap[Models.ActivatorConfigurator.GetBundledGamesMessageProcessingActionName] = "localgames.messaging.messages.processing.getbundledgames.process";
        sect.MessageProcessorActionMap[Models.ActivatorConfigurator.GetBundledGameUrlMessageProcessingActionName] = "localgames.messaging.messages.processing.getbundledgameurl.process";
        sect.MessageProcessorActionMap[Models.ActivatorConfigurator.IsResourceBundleInstalledMessageProcessingActionName] = "localgames.messaging.messages.processing.isresourcebundleinstalled.process";
        sect.MessageProcessorActionMap[Models.ActivatorConfigurator.InstallOnDemandResourceBundleMessageProcessingActionName] = "localgames.messaging.messages.processing.installondemandresourcebundle.process";
        sect.MessageProcessorActionMap[Models.ActivatorConfigurator.RemoveResourceBundleMessageProcessingActionName] = "localgames.messaging.messages.processing.removeresourcebundle.process";
        sect.MessageProcessorActionMap[Models.ActivatorConfigurator.StartLocalGameServerMessageProcessingActionName] = "localgames.messaging.messages.processing.startlocalgameserver.process";
        sect.MessageProcessorActionMap[Models.ActivatorConfigurator.StopLocalGameServerMessageProcessingActionName] = "localgames.messaging.messages.processing.stoplocalgameserver.process";
        sect.MessageProcessorActionMap[Models.ActivatorConfigurator.EmbeddedContentClosedMessageProcessingActionName] = "localgames.messaging.messages.processing.embeddedcontentclosed.process";

        // Returns a new configuration on every call; ManifestBuilder stores it under the messaging
        // key.
        return sect;
    }
}
