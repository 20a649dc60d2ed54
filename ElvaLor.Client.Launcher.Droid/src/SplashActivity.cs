/*
 * Launcher activity that shows the splash theme, then starts MainActivity without animation and
 * finishes at once.
 */
using Android.App;
using Android.Content;
using Xamarin.Forms.Platform.Android;

namespace ElvaLor.Client.Launcher.Droid
{
    [Activity(Theme = "@style/ElvaLorTheme.Splash", MainLauncher = true, NoHistory = true, Name = "main.SplashActivity", Exported = true)]
    public class SplashActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Android.OS.Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var mainActivity = new Intent(Application.Context, typeof(MainActivity));
            mainActivity.AddFlags(ActivityFlags.NoAnimation);
            StartActivity(mainActivity);
            // Finishing here means pressing back in MainActivity does not return to the splash
            // screen.
            Finish();
        }
    }
}
