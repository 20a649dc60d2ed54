using Android.App;
using Android.Content;

namespace ElvaLor.Client.Launcher.Droid.Providers
{
    /// <summary>
    /// Gives the application context and the activity in the foreground.
    /// </summary>
    public interface IAndroidContextProvider
    {
        Context GetApplicationContext();

        T GetCurrentActivity<T>() where T : Activity;
    }
}
