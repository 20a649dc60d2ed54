/*
 * Asks the library's action for a game's URL and answers with the URL and HTTP verb it returns.
 */
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Answers a game's address on its running local server, with the request's relative URL.
    /// </summary>
    public class GetBundledGameUrlMessageProcessingActionService : ActionPerformingMessageProcessingActionService<GetBundledGameUrlRequestMessageModel>
    {

        public GetBundledGameUrlMessageProcessingActionService(IObjectSerialiser objectSerialiser, IActionPerformer actionPerformer)
            : base(objectSerialiser, actionPerformer)
        {
        }

        protected override void ProcessMessage()
        {
            // The request's relative URL is passed in under the same property that the success
            // callback later reads back; a failure without its own code answers 1106.
            PerformAction(ActivatorConfigurator.GetBundledGameUrlActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.PropertyNameInputGameCName] = RequestBody?.GameName,
                ["GameDeveloperCName"] = RequestBody?.GameDeveloperCName,
                [ActivatorConfigurator.PropertyNameOutputGameUrl] = RequestBody?.GameUrl
            }, 1106, a =>
            {
                var response = new GetBundledGameUrlResponseMessageModel();
                response.GameUrl = (string)a.GetProperty(ActivatorConfigurator.PropertyNameOutputGameUrl);
                // A nullable cast, so the verb is null when the action leaves it unset.
                response.HttpVerb = (int?)a.GetProperty(ActivatorConfigurator.PropertyNameHttpVerb);
                SendSuccessResponse(response);
            });
        }
    }
}
