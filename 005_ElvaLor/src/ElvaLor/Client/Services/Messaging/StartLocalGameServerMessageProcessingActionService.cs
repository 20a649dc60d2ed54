using System;
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model.Messaging;
using ElvaLor.Client.Native.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Starts the local server of the requested game.
    /// </summary>
    public class StartLocalGameServerMessageProcessingActionService : AbstractMessageProcessingActionService<StartLocalGameServerRequestMessageModel>
    {
        readonly IActionPerformer actionPerformer;

        public StartLocalGameServerMessageProcessingActionService(IObjectSerialiser objectSerialiser, IActionPerformer actionPerformer)
            : base(objectSerialiser)
        {
            this.actionPerformer = actionPerformer;
        }

        protected override void ProcessMessage()
        {
            var start = new ActionModel(ActivatorConfigurator.StartLocalGameServerActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.GameCNameAttributeName] = RequestBody?.GameCName
            });
            start.SuccessAction = _ => SendSuccessResponse(null);
            start.ErrorAction = a => SendErrorResponse(Convert.ToInt32(a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorCode) ?? 1107), (string)a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorMessage));
            actionPerformer.PerformAction(start);
        }
    }
}
