using System;
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model;
using ElvaLor.Client.Model.Messaging;
using ElvaLor.Client.Native.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Removes a bundle's saved content and the view data of the games it holds.
    /// </summary>
    public class RemoveResourceBundleMessageProcessingActionService : AbstractMessageProcessingActionService<RemoveResourceBundleRequestMessageModel>
    {
        readonly ILocalGamesProvider gameStore;
        readonly IBundledGameViewDataStore viewDataStore;
        readonly IActionPerformer actionPerformer;

        public RemoveResourceBundleMessageProcessingActionService(IObjectSerialiser objectSerialiser, ILocalGamesProvider gamesProvider, IBundledGameViewDataStore viewDataStore, IActionPerformer actionPerformer)
            : base(objectSerialiser)
        {
            gameStore = gamesProvider;
            this.viewDataStore = viewDataStore;
            this.actionPerformer = actionPerformer;
        }

        protected override void ProcessMessage()
        {
            var bundleName = RequestBody?.BundleName;
            var remove = new ActionModel(ActivatorConfigurator.RemoveOnDemandResourceBundleActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.PropertyNameInputBundleName] = bundleName
            });
            remove.SuccessAction = _ =>
            {
                foreach (var game in gameStore.GetAllGames())
                {
                    if (game.BundleName == bundleName)
                    {
                        viewDataStore.RemoveBundledGameData(game.GameCName);
                    }
                }

                SendSuccessResponse(null);
            };
            remove.ErrorAction = a => SendErrorResponse(Convert.ToInt32(a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorCode) ?? 1101), (string)a.GetProperty(ActivatorConfigurator.PropertyNameOutputErrorMessage));
            actionPerformer.PerformAction(remove);
        }
    }
}
