/*
 * Bundled games response: a list of game names plus the details for each game, keyed by string.
 */
using System.Collections.Generic;

namespace ElvaLor.Client.Model.Messaging
{
    public class GetBundledGamesResponseMessageModel
    {
        [ScriptName(PreserveCase = true)]
        public List<string> Games;
        [ScriptName(PreserveCase = true)]
        public Dictionary<string, BundledGameMessageModel> GamesDetails;
    }
}
