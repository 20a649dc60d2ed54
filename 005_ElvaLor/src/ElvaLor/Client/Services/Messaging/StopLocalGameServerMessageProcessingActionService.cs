using System;
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model.Messaging;
using ElvaLor.Client.Native.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Stops the local server of the requested game.
    /// </summary>
    public class StopLocalGameServerMessageProcessingActionService : AbstractMessageProcessingActionService<StopLocalGameServerRequestMessageModel>
    {
        readonly IActionPerformer actionPerformer;

        public StopLocalGameServerMessageProcessingActionService(IObjectSerialiser objectSerialiser, IActionPerformer actionPerformer)
            : base(objectSerialiser)
        {
            this.actionPerformer = actionPerformer;
        }

        protected override void ProcessMessage()
        {
            var stop = new ActionModel(ActivatorConfigurator.StopLocalGameServerActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.GameCNameAttributeName] = RequestBody?.GameCName
            });
            stop.SuccessAction = _ => SendSuccessResponse(null);
            stop.ErrorAction = a => SendErrorResponse(Convert.ToInt32(a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorCode) ?? 1104), (string)a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorMessage));
            actionPerformer.PerformAction(stop);
        }
    }
}
