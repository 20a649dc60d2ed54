namespace ElvaLor.Client.Serving.Model
{
    public interface ILocalWebServerInfoProvider
    {
        /// <summary>
        /// The address of the local web server that serves the game, or null when none does.
        /// </summary>
        LocalWebServerInfoModel GetInfo(string gameCName);
    }
}
