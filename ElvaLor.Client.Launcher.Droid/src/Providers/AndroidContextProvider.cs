/*
 * Returns the application context, and the Xamarin.Essentials current activity cast to the
 * requested type, or null when it is not that type.
 */
using Android.App;
using Android.Content;
using Xamarin.Essentials;

namespace ElvaLor.Client.Launcher.Droid.Providers
{
    public class AndroidContextProvider : IAndroidContextProvider
    {
        public Context? GetApplicationContext()
        {
            return Application.Context;
        }

        public T? GetCurrentActivity<T>() where T : Activity
        {
            return Platform.CurrentActivity as T;
        }
    }
}
