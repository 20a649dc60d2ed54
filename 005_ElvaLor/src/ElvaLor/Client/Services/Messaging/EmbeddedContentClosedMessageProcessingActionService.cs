using System;
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model.Messaging;
using ElvaLor.Client.Native.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// When the hosted app closes a game's embedded content, stops the local server of the game
    /// that the content key names.
    /// </summary>
    public class EmbeddedContentClosedMessageProcessingActionService : AbstractMessageProcessingActionService<EmbeddedContentClosedMessageModel>
    {
        readonly IActionPerformer actionPerformer;

        public EmbeddedContentClosedMessageProcessingActionService(IObjectSerialiser objectSerialiser, IActionPerformer actionPerformer)
            : base(objectSerialiser)
        {
            this.actionPerformer = actionPerformer;
        }

        protected override void ProcessMessage()
        {
            var contentKey = RequestBody?.ContentKey;
            if (string.IsNullOrEmpty(contentKey))
            {
                SendErrorResponse(1108, "ContentKey");
                return;
            }

            var stop = new ActionModel(ActivatorConfigurator.StopLocalGameServerActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.GameCNameAttributeName] = contentKey
            });
            stop.SuccessAction = _ => SendSuccessResponse(null);
            stop.ErrorAction = a => SendErrorResponse(Convert.ToInt32(a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorCode) ?? 1104), (string)a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorMessage));
            actionPerformer.PerformAction(stop);
        }
    }
}
