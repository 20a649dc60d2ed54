using System.Collections.Generic;

namespace ElvaLor.Client.Model
{
    /// <summary>
    /// Defines the <see cref="ILocalGamesProvider" />.
    /// </summary>
    public interface ILocalGamesProvider
    {
        /// <summary>
        /// The ContainsGame.
        /// </summary>
        /// <param name="gameCName">The gameCName<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        bool ContainsGame(string gameCName);

        /// <summary>
        /// The GetGame.
        /// </summary>
        /// <param name="gameCName">The gameCName<see cref="string"/>.</param>
        /// <returns>The <see cref="ILocalGameModel"/>.</returns>
        ILocalGameModel GetGame(string gameCName);

        /// <summary>
        /// The GetAllGames.
        /// </summary>
        /// <returns>The <see cref="IEnumerable{ILocalGameModel}"/>.</returns>
        IEnumerable<ILocalGameModel> GetAllGames();
    }
}
