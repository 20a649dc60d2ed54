using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// When the hosted app closes a game's embedded content, stops the local server of the game
    /// that the content key names.
    /// </summary>
    public class EmbeddedContentClosedMessageProcessingActionService : ActionPerformingMessageProcessingActionService<EmbeddedContentClosedMessageModel>
    {

        public EmbeddedContentClosedMessageProcessingActionService(IObjectSerialiser objectSerialiser, IActionPerformer actionPerformer)
            : base(objectSerialiser, actionPerformer)
        {
        }

        protected override void ProcessMessage()
        {
            var contentKey = RequestBody?.ContentKey;
            if (string.IsNullOrEmpty(contentKey))
            {
                SendErrorResponse(1108, "ContentKey");
                return;
            }

            PerformAction(ActivatorConfigurator.StopLocalGameServerActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.GameCNameAttributeName] = contentKey
            }, 1104);
        }
    }
}
