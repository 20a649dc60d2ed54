/*
 * Response with the game URL and an optional HTTP verb, which is null when none is given.
 */
namespace ElvaLor.Client.Model.Messaging
{
    public class GetBundledGameUrlResponseMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string GameUrl;
        [ScriptName(PreserveCase = true)]
        public int? HttpVerb;
    }
}
