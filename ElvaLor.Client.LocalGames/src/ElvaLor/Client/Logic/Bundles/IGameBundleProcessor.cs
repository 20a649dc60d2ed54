/*
 * Marks a game as installing, or a bundle as installed or not installed, by name.
 */
namespace ElvaLor.Client.Logic.Bundles
{
    public interface IGameBundleProcessor
    {
        void SetGameIsInstalling(string gameCName);
        void SetBundleIsInstalled(string bundleName);
        void SetBundleIsNotInstalled(string bundleName);
    }
}
