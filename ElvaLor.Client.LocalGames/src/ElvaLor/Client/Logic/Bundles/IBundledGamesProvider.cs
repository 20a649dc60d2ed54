/*
 * Query side of the bundled games data. Games are looked up by game CName and bundles by bundle
 * name, with Contains methods to test for an entry and predicate filters over either collection.
 * IsGamesDataReceived reports whether the data has been supplied yet.
 */
using System;
using System.Collections.Generic;

namespace ElvaLor.Client.Logic.Bundles
{
    public interface IBundledGamesProvider
    {
        bool IsGamesDataReceived { get; }
        IEnumerable<string> BundledGameCNames { get; }
        IEnumerable<IBundledGameModel> BundledGames { get; }
        IEnumerable<IBundledGameModel> FilteredGames(Func<IBundledGameModel, bool> predicate);
        IEnumerable<IBundleModel> FilteredBundles(Func<IBundleModel, bool> predicate);

        bool ContainsBundledGame(string gameCName);
        bool ContainsBundle(string bundleName);
        IBundledGameModel GetGameModel(string gameCName);
        IBundleModel GetBundleModel(string bundleName);

        IReadOnlyList<string> GetGamesInBundle(string bundleName);
        IReadOnlyList<string> GetAvailableGamesInBundle(string bundleName);

        string[] GetNamesOfBundledGames();
    }
}
