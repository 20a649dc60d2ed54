/*
 * Message naming, by ContentKey, the embedded content that was closed.
 */
namespace ElvaLor.Client.Model.Messaging
{
    public class EmbeddedContentClosedMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public string ContentKey;
    }
}
