/*
 * Turns the hosted app's start request into the start-server action, passing the request's
 * GameCName and 1107, the same code the start action reports when serving fails.
 */
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Starts the local server of the requested game.
    /// </summary>
    public class StartLocalGameServerMessageProcessingActionService : ActionPerformingMessageProcessingActionService<StartLocalGameServerRequestMessageModel>
    {

        public StartLocalGameServerMessageProcessingActionService(IObjectSerialiser objectSerialiser, IActionPerformer actionPerformer)
            : base(objectSerialiser, actionPerformer)
        {
        }

        protected override void ProcessMessage()
        {
            PerformAction(ActivatorConfigurator.StartLocalGameServerActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.GameCNameAttributeName] = RequestBody?.GameCName
            }, 1107);
        }
    }
}
