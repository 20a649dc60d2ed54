/*
 * Reports whether the current activity is shown in multi-window mode, answering false on API level
 * 23 and below, where that activity property is not available.
 */
using Android.OS;
using ElvaLor.Client.Interfaces;
using ElvaLor.Client.Launcher.Droid.Providers;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public class MultiWindowModeBroker : IMultiWindowModeBroker
    {
        readonly IAndroidContextProvider androidContextProvider;

        public MultiWindowModeBroker(IAndroidContextProvider androidContextProvider)
        {
            this.androidContextProvider = androidContextProvider;
        }
        
        public bool IsMultiWindowMode()
        {
            if ((int)Build.VERSION.SdkInt <= 23)
            {
                return false;
            }

            // A current activity must exist when this is called on newer API levels.
            var currentActivity = androidContextProvider.GetCurrentActivity<Android.App.Activity>();
            return currentActivity.IsInMultiWindowMode;
        }
    }
}
