using System;
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model.Messaging;
using ElvaLor.Client.Native.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Answers a game's address on its running local server, with the request's relative URL.
    /// </summary>
    public class GetBundledGameUrlMessageProcessingActionService : AbstractMessageProcessingActionService<GetBundledGameUrlRequestMessageModel>
    {
        readonly IActionPerformer actionPerformer;

        public GetBundledGameUrlMessageProcessingActionService(IObjectSerialiser objectSerialiser, IActionPerformer actionPerformer)
            : base(objectSerialiser)
        {
            this.actionPerformer = actionPerformer;
        }

        protected override void ProcessMessage()
        {
            var getUrl = new ActionModel(ActivatorConfigurator.GetBundledGameUrlActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.PropertyNameInputGameCName] = RequestBody?.GameName,
                ["GameDeveloperCName"] = RequestBody?.GameDeveloperCName,
                [ActivatorConfigurator.PropertyNameOutputGameUrl] = RequestBody?.GameUrl
            });
            getUrl.SuccessAction = a =>
            {
                var response = new GetBundledGameUrlResponseMessageModel();
                response.GameUrl = (string)a.GetProperty(ActivatorConfigurator.PropertyNameOutputGameUrl);
                response.HttpVerb = (int?)a.GetProperty(ActivatorConfigurator.PropertyNameHttpVerb);
                SendSuccessResponse(response);
            };
            getUrl.ErrorAction = a => SendErrorResponse(Convert.ToInt32(a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorCode) ?? 1106), (string)a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorMessage));
            actionPerformer.PerformAction(getUrl);
        }
    }
}
