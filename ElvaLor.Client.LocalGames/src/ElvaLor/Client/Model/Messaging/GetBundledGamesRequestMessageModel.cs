/*
 * Request for the bundled games list, scoped by a jurisdiction id.
 */
namespace ElvaLor.Client.Model.Messaging
{
    public class GetBundledGamesRequestMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public int JurisdictionId;
    }
}
