/*
 * Keeps per-game view data as JSON strings in Xamarin.Essentials Preferences, keyed by the game's
 * name, and hands back a default model when nothing is stored under that name.
 */
using Newtonsoft.Json;
using ElvaLor.Client.Logic.Model;
using System;
using Xamarin.Essentials;

namespace ElvaLor.Client.Services
{
    public class BundledGameViewDataStore : IBundledGameViewDataStore
    {
        public void SetBundledGameData(BundledGameViewDataModel gameViewDataModels)
        {
            // A null model is ignored rather than throwing, since its GameCName is needed as the
            // key.
            if (gameViewDataModels == null)
            {
                return;
            }

            Preferences.Set(gameViewDataModels.GameCName,
                JsonConvert.SerializeObject(gameViewDataModels));
        }

        public BundledGameViewDataModel GetBundledGameData(string gameName)
        {
            var gameViewDataJson = Preferences.Get(gameName, string.Empty);
            // An empty string counts as nothing stored; for example GetBundledGameData("x") then
            // returns a model with GameCName and DisplayName both "x" and an empty
            // BackgroundImage.
            if (String.IsNullOrEmpty(gameViewDataJson))
            {
                return GetDefaultGameData(gameName);
            }

            return JsonConvert.DeserializeObject<BundledGameViewDataModel>(gameViewDataJson);
        }

        public void RemoveBundledGameData(String gameName)
        {
            Preferences.Remove(gameName);
        }

        BundledGameViewDataModel GetDefaultGameData(string gameName)
        {
            var gameData = new BundledGameViewDataModel();
            gameData.GameCName = gameName;
            gameData.DisplayName = gameName;
            gameData.BackgroundImage = String.Empty;

            return gameData;
        }
    }
}
