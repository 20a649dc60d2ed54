using System.Collections.Generic;

namespace ElvaLor.Client.Model
{
    /// <summary>
    /// One game of the "LocalGames" configuration section: its bundle, where its files are
    /// mounted, the HTTP modules (by alias) that serve it and the jurisdictions it is offered in.
    /// </summary>
    public class LocalGameModel : ILocalGameModel
    {
        public string GameCName { get; set; }
        public string BundleName { get; set; }
        public string MountPath { get; set; }
        public IReadOnlyList<string> HttpModules { get; set; } = new List<string>();
        public IReadOnlyList<int> SupportedJurisdictions { get; set; } = new List<int>();
    }
}
