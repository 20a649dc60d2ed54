/*
 * Turns the hosted app's stop request into the stop-server action with the requested GameCName;
 * 1104 matches the code the stop action sets for an unknown game.
 */
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Stops the local server of the requested game.
    /// </summary>
    public class StopLocalGameServerMessageProcessingActionService : ActionPerformingMessageProcessingActionService<StopLocalGameServerRequestMessageModel>
    {

        public StopLocalGameServerMessageProcessingActionService(IObjectSerialiser objectSerialiser, IActionPerformer actionPerformer)
            : base(objectSerialiser, actionPerformer)
        {
        }

        protected override void ProcessMessage()
        {
            PerformAction(ActivatorConfigurator.StopLocalGameServerActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.GameCNameAttributeName] = RequestBody?.GameCName
            }, 1104);
        }
    }
}
