/*
 * Handles the hosted app's request to remove a bundle: it runs the remove action for the named
 * bundle and, once that succeeds, drops the stored view data of each local game whose bundle name
 * matches, then answers with an empty success. When the action fails, the view data is left in
 * place and 1101 is the code passed with the action.
 */
using System.Collections.Generic;
using Ace;
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model;
using ElvaLor.Client.Model.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Removes a bundle's saved content and the view data of the games it holds.
    /// </summary>
    public class RemoveResourceBundleMessageProcessingActionService : ActionPerformingMessageProcessingActionService<RemoveResourceBundleRequestMessageModel>
    {
        readonly ILocalGamesProvider gameStore;
        readonly IBundledGameViewDataStore viewDataStore;

        public RemoveResourceBundleMessageProcessingActionService(IObjectSerialiser objectSerialiser, ILocalGamesProvider gamesProvider, IBundledGameViewDataStore viewDataStore, IActionPerformer actionPerformer)
            : base(objectSerialiser, actionPerformer)
        {
            gameStore = gamesProvider;
            this.viewDataStore = viewDataStore;
        }

        protected override void ProcessMessage()
        {
            var bundleName = RequestBody?.BundleName;
            PerformAction(ActivatorConfigurator.RemoveOnDemandResourceBundleActionName, new Dictionary<string, object>
            {
                [ActivatorConfigurator.PropertyNameInputBundleName] = bundleName
            }, 1101, _ =>
            {
                // This runs only in the success callback, so view data is removed only after the
                // bundle content is gone; games are matched by exact bundle name.
                foreach (var game in gameStore.GetAllGames())
                {
                    if (game.BundleName == bundleName)
                    {
                        viewDataStore.RemoveBundledGameData(game.GameCName);
                    }
                }

                SendSuccessResponse(null);
            });
        }
    }
}
