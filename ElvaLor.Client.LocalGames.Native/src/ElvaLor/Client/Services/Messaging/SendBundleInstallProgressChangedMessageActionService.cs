/*
 * Builds a progress message from the action's bundle name and percentage properties, sends it to
 * the hosted app under the progress message name on the module's channel, and then reports
 * success.
 */
using System;
using Ace.ActionsIntents.Actions;
using Ace.Messaging;
using ElvaLor.Client.Model.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Sends a bundle's install progress to the hosted app as a message on this module's channel.
    /// </summary>
    public class SendBundleInstallProgressChangedMessageActionService : AbstractActionService
    {
        readonly HostedApplicationChannel hostedApplicationChannel;

        public SendBundleInstallProgressChangedMessageActionService(HostedApplicationChannel hostedApplicationChannel)
        {
            this.hostedApplicationChannel = hostedApplicationChannel;
        }

        protected override void Start()
        {
            var progress = new BundleInstallProgressMessageModel();
            progress.BundleName = Properties.GetString(ActivatorConfigurator.PropertyNameInputBundleName);
            progress.ProgressInPercentages = Convert.ToDouble(Properties.GetValue(ActivatorConfigurator.PropertyNameInputProgressInPercentages) ?? 0d);

            hostedApplicationChannel.SendToHosted(ActivatorConfigurator.MessagingChannelName, ActivatorConfigurator.BundleInstallProgressChangedMessageName, progress);
            Success();
        }
    }
}
