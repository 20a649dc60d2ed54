/*
 * Read-only view of one game inside a bundle, reaching its bundle through Bundle while exposing
 * its own install flags.
 */
namespace ElvaLor.Client.Logic.Bundles
{
    public interface IBundledGameModel
    {
        string GameCName { get; }
        string DisplayName { get; }
        string BackgroundImage { get; }
        bool Supported { get; }
        bool Available { get; }
        IBundleModel Bundle { get; }
        bool IsInstalled { get; }
        bool IsInstalling { get; }
        bool RequiresUpdate { get; }
    }
}
