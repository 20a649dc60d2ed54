/*
 * Queries limited to bundles and games that are installing or already installed, looked up by
 * bundle, by channel name, or as a count for one game CName.
 */
using System.Collections.Generic;

namespace ElvaLor.Client.Logic.Bundles
{
    public interface IInstalledGamesProvider
    {
        IReadOnlyList<string> GetInstallingOrInstalledGamesInBundle(string bundleName);
        IEnumerable<IBundleModel> GetInstallingOrInstalledBundles();
        IEnumerable<IBundledGameModel> GetInstallingOrInstalledGames();
        string[] GetInstallingOrInstalledGamesByChannel(string channelName);
        string GetGameNameFromBundle(string channelName);
        int GetInstalledBundledGamesCount(string gameCName);
    }
}
