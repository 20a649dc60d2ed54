/*
 * Request to stop the local game server for a game CName.
 */
namespace ElvaLor.Client.Model.Messaging
{
    public class StopLocalGameServerRequestMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string GameCName;
    }
}
