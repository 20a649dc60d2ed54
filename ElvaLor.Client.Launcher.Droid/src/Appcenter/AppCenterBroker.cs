using ElvaLor.Client.Appcenter;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace ElvaLor.Client.Launcher.Droid.Appcenter
{
    /// <summary>
    /// Starts App Center's analytics and crash reports with the app's secret.
    /// </summary>
    public class AppCenterBroker
    {
        public void Initialise(IAppCenterConfigurationProvider configurationProvider)
        {
            AppCenter.Start(configurationProvider.AppSecret, typeof(Analytics), typeof(Crashes));
        }
    }
}
