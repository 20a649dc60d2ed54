/*
 * Plain holder of a game's CName, display name and background image; all three start null until
 * set.
 */
namespace ElvaLor.Client.Logic.Model
{
    public class BundledGameViewDataModel
    {
        string _gameCName;
        string _displayName;
        string _backgroundImage;

        public string GameCName { get => _gameCName; set => _gameCName = value; }
        public string DisplayName { get => _displayName; set => _displayName = value; }
        public string BackgroundImage { get => _backgroundImage; set => _backgroundImage = value; }
    }
}
