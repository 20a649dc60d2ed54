/*
 * Request message for a bundled game's URL, identifying the game by name, product id and developer
 * CName alongside a URL.
 */
namespace ElvaLor.Client.Model.Messaging
{
    public class GetBundledGameUrlRequestMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string GameUrl;
        [ScriptName(PreserveCase = true)]
        public string GameName;
        [ScriptName(PreserveCase = true)]
        public int ProductId;
        [ScriptName(PreserveCase = true)]
        public string GameDeveloperCName;
    }
}
