/*
 * Launcher error codes; InstallRequired is the only member, with value 0.
 */
namespace ElvaLor.Client.Logic.Model
{
    public enum GameLauncherErrorCodesEnum
    {
        InstallRequired,
    }
}
