/*
 * Decides whether to show the prompt and reports whether the login limit is reached and what last
 * triggered the prompt.
 */
namespace ElvaLor.Client.Logic.RateMyApp
{
    public interface IRateMyAppRule
    {
        bool ShouldDisplayModal();
        bool HasUserLoggedInMaxLoginTimes();
        string GetLastModalTriggerReason();
    }
}
