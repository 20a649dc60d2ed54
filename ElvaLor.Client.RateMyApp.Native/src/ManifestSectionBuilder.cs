/*
 * Builds the messaging section: the channel plus a map from one message processor key to the
 * action name, which is the Name of the single configured action.
 */
using Ace.Library.Build.CompilerServices.Attributes.Manifest;
using Ace.Messaging;
using System.Collections.Generic;
using Resources;

public static class ManifestSectionBuilder
{
    [ManifestSectionBuilder("Messaging")]
    public static MessagingConfiguration BuildMessagingConfigurationSection()
    {
        return new MessagingConfiguration()
        {
            Channel = StringTable.Channel(),
            MessageProcessorActionMap = new Dictionary<string,string>()
            {
                { StringTable.MessageProcessorActionKey(), StringTable.ActionName() },
            }
        };
    }
}
