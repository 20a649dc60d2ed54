/*
 * Lists the local games offered in a requested jurisdiction, joining each game with its bundle's
 * state and its view data. Games keep the provider's order, and each one gets a CName entry in
 * Games and a details entry in GamesDetails. The answer is always a success, even when no game
 * matches.
 */
using System.Collections.Generic;
using System.Linq;
using Ace;
using ElvaLor.Client.Logic.Enums;
using ElvaLor.Client.Model;
using ElvaLor.Client.Model.Messaging;
using ElvaLor.Client.Native.Messaging;

namespace ElvaLor.Client.Services.Messaging
{
    /// <summary>
    /// Answers the games supported in a jurisdiction, each with its bundle's version, size and
    /// install state, its availability and its display data.
    /// </summary>
    public class GetBundledGamesMessageProcessingActionService : AbstractMessageProcessingActionService<GetBundledGamesRequestMessageModel>
    {
        readonly ILocalGamesProvider gameStore;
        readonly IResourceBundleProvider bundleProvider;
        readonly IBundledGameViewDataStore viewDataStore;

        public GetBundledGamesMessageProcessingActionService(IObjectSerialiser objectSerialiser, ILocalGamesProvider gamesProvider, IResourceBundleProvider bundleProvider, IBundledGameViewDataStore viewDataStore)
            : base(objectSerialiser)
        {
            gameStore = gamesProvider;
            this.bundleProvider = bundleProvider;
            this.viewDataStore = viewDataStore;
        }

        protected override void ProcessMessage()
        {
            var response = new GetBundledGamesResponseMessageModel();
            // Both collections are created up front, so no match answers with an empty list and
            // map instead of null.
            response.Games = new List<string>();
            response.GamesDetails = new Dictionary<string, BundledGameMessageModel>();

            var jurisdictionId = RequestBody?.JurisdictionId;
            // A request without JurisdictionId matches games that list 0; for example a game with
            // jurisdictions [1, 3] is included for 3 only.
            foreach (var game in gameStore.GetAllGames().Where(g => g.SupportedJurisdictions != null && g.SupportedJurisdictions.Contains(jurisdictionId ?? 0)))
            {
                // A game whose bundle is not registered still appears, with a null bundle.
                var bundle = bundleProvider.GetBundle(game.BundleName);
                var viewData = viewDataStore.GetBundledGameData(game.GameCName);

                var details = new BundledGameMessageModel();
                details.GameCName = game.GameCName;
                details.BundleName = game.BundleName;
                details.Version = bundle?.Version;
                // With no bundle, the version is null, the size is 0, Available is false and the
                // status is Pending.
                details.SizeInBytes = bundle?.SizeInBytes ?? 0;
                details.DisplayName = viewData.DisplayName;
                details.BackgroundImage = viewData.BackgroundImage;
                details.Available = bundle != null;
                details.BundledGameStatus = GetState(bundle);

                response.Games.Add(game.GameCName);
                // A CName that appears twice is added twice to Games, while its details entry
                // keeps the later game.
                response.GamesDetails[game.GameCName] = details;
            }

            SendSuccessResponse(response);
        }

        /// <summary>
        /// Checked in order: no bundle or a pending bundle gives Pending, an unsaved bundle gives
        /// Installing, and a saved bundle gives Installed when it is up to date and UpdateRequired
        /// otherwise.
        /// </summary>
        static BundledGameStateEnum GetState(IResourceBundle bundle)
        {
            if (bundle == null || bundle.State == ResourceBundleStateEnum.Pending)
            {
                return BundledGameStateEnum.Pending;
            }

            // Any state other than Pending that is not yet saved, such as downloading, counts as
            // Installing.
            if (!bundle.IsSaved)
            {
                return BundledGameStateEnum.Installing;
            }

            return bundle.IsUpToDate ? BundledGameStateEnum.Installed : BundledGameStateEnum.UpdateRequired;
        }
    }
}
