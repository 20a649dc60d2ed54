/*
 * Action that stops a game's local server by GameCName: an unknown game fails with 1104 and
 * "GetGame" in the output properties, and a known game has any recorded server stopped and
 * succeeds.
 */
using Ace.ActionsIntents.Actions;
using ElvaLor.Client.Model;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Stops the local server of a known game; with none running there is nothing to stop.
    /// </summary>
    public class StopLocalGameServerActionService : AbstractActionService
    {
        readonly ILocalGamesProvider gameStore;
        readonly LocalWebServerStore localWebServerStore;

        public string GameCName
        {
            get
            {
                return Properties.GetString(ActivatorConfigurator.GameCNameAttributeName);
            }
        }

        public StopLocalGameServerActionService(ILocalGamesProvider gamesProvider, LocalWebServerStore localWebServerStore)
        {
            gameStore = gamesProvider;
            this.localWebServerStore = localWebServerStore;
        }

        protected override void Start()
        {
            // The game must be known, but a running server is not required; stopping is the same
            // store call the start action makes before it replaces a server.
            if (!gameStore.ContainsGame(GameCName))
            {
                Properties[ActivatorConfigurator.PropertyNameOutputErrorCode] = 1104;
                Properties[ActivatorConfigurator.PropertyNameOutputErrorMessage] = "GetGame";
                Error();
                return;
            }

            localWebServerStore.Stop(GameCName);
            Success();
        }
    }
}
