/*
 * Lists the player's choices on the prompt, and declaration order gives Yes the value 0 through
 * Cancel the value 4.
 */
namespace ElvaLor.Client.Logic.RateMyApp.Enums
{
    public enum RateMyAppPlayerSelectionEnum
    {
        Yes,
        No,
        AskMeLater,
        Send,
        Cancel
    }
}
