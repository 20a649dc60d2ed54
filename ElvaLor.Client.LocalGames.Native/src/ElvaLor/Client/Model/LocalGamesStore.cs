/*
 * Keeps the configured local games in a list and finds them by linear search on their CName.
 */
using System.Collections.Generic;

namespace ElvaLor.Client.Model
{
    /// <summary>
    /// Holds the configured local games by their CName, in configuration order.
    /// </summary>
    public class LocalGamesStore : ILocalGamesProvider
    {
        readonly List<ILocalGameModel> games = new List<ILocalGameModel>();

        public void Initialise(List<LocalGameModel> localGames)
        {
            // Clearing first means a second Initialise replaces the list; null input leaves it
            // empty.
            games.Clear();
            games.AddRange(localGames ?? new List<LocalGameModel>());
        }

        public bool ContainsGame(string gameCName)
        {
            return GetGame(gameCName) != null;
        }

        public ILocalGameModel GetGame(string gameCName)
        {
            // Exact, case-sensitive match; with duplicate CNames the first entry wins, and null is
            // returned when none matches.
            return games.Find(g => g.GameCName == gameCName);
        }

        public IEnumerable<ILocalGameModel> GetAllGames()
        {
            return games;
        }
    }
}
