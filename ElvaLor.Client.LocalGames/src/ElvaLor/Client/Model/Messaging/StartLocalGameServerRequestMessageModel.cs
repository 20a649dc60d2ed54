/*
 * Request to start the local game server for a game CName.
 */
namespace ElvaLor.Client.Model.Messaging
{
    public class StartLocalGameServerRequestMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string GameCName;
    }
}
