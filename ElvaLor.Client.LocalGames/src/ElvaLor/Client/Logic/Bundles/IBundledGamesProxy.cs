/*
 * Write side layered over IBundledGamesProvider. It creates bundle and game models and marks the
 * games data as received. It also updates a bundle's state, version and install progress, or a
 * game's view data and availability, each addressed by bundle name or game CName.
 */
using ElvaLor.Client.Logic.Enums;

namespace ElvaLor.Client.Logic.Bundles
{
    public interface IBundledGamesProxy: IBundledGamesProvider
    {
        void SetGamesDataReceived();

        IBundleModel CreateBundle(string bundleName, string version, BundledGameStateEnum state, int sizeInBytes);
        IBundledGameModel CreateBundledGame(string gameCName, string bundleName, bool supported);

        void UpdateBundleState(string bundleName, BundledGameStateEnum state);

        void SetBundledGameViewData(string gameCName, string displayName, string backgroundImage);
        void SetBundledGameAvailability(string gameCName, bool available);

        void UpdateBundleVersion(string bundleName, string version);

        void UpdateBundleInstallProgress(string bundleName, double progressInPercentages);
    }
}
