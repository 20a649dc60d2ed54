using System;
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Native.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// A message processor that answers through one of the library's actions: the action's success
    /// answers the sender, and its error code and message, or the given code, answer a failure.
    /// </summary>
    public abstract class ActionPerformingMessageProcessingActionService<TBody> : AbstractMessageProcessingActionService<TBody> where TBody : class
    {
        protected readonly IActionPerformer ActionPerformer;

        protected ActionPerformingMessageProcessingActionService(IObjectSerialiser objectSerialiser, IActionPerformer actionPerformer)
            : base(objectSerialiser)
        {
            this.ActionPerformer = actionPerformer;
        }

        /// <summary>
        /// With no success callback, success answers with no body.
        /// </summary>
        protected void PerformAction(string actionName, Dictionary<string, object> properties, int errorCode, Action<ActionModel> onSuccess = null)
        {
            var action = new ActionModel(actionName, properties);
            action.SuccessAction = onSuccess ?? (_ => SendSuccessResponse(null));
            action.ErrorAction = a => SendErrorResponse(Convert.ToInt32(a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorCode) ?? errorCode), (string)a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorMessage));
            ActionPerformer.PerformAction(action);
        }
    }
}
