/*
 * Handles an incoming deep link in three steps. It parses the link, passes the resulting URI to
 * the running Xamarin app on a background thread, and reports the raw URL with the configured
 * brand as a tracking notification. A link that yields no URI is dropped before either step runs.
 */
using System.Collections.Generic;
using Ace.Configuration;
using Ace.Core.Notifications;
using Java.Util.Concurrent;
using ElvaLor.Client.Module.Native.App;
using ElvaLor.Client.Native.Xamarin;
using ElvaLor.Client.Utils;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public class DeeplinkBroker : IDeeplinkBroker
    {
        readonly IXamarinApplicationProvider xamarinApplicationProvider;
        readonly IApplicationConfiguration configurationSource;
        readonly INotifier notifier;

        public DeeplinkBroker(IXamarinApplicationProvider xamarinApplicationProvider, IApplicationConfiguration configurationSource, INotifier notifier)
        {
            this.xamarinApplicationProvider = xamarinApplicationProvider;
            this.configurationSource = configurationSource;
            this.notifier = notifier;
        }

        public void HandleDeeplink(string url)
        {
            var uri = UriUtils.ToUri(url);
            // A null URI ends handling here, so neither navigation nor tracking happens.
            if (uri == null)
            {
                return;
            }
                
            var runnable = new AsyncActionRunnable(() =>
            {
                ((App)xamarinApplicationProvider.Current).AppLinkRequest(uri);
            });
            // A new single-thread executor is made for each deep link, and the app-link request
            // runs off the calling thread; shutting it down lets that request finish, then its thread ends.
            var executor = Java.Util.Concurrent.Executors.NewSingleThreadExecutor();
            executor.Execute(runnable);
            executor.Shutdown();
            
            // Tracking is sent right after scheduling, without waiting for the app-link request to
            // run.
            SendAnalytics(url);
        }
        
        void SendAnalytics(string deeplinkURL)
        {
            var parameters = new Dictionary<string, object>
            {
                ["DeeplinkUrl"] = deeplinkURL,
                ["Brand"] = GetBrand()
            };

            notifier.SendNotification("OPEN_DIRECT_URL_TRACKING", parameters);
        }
        
        /// <summary>
        /// Reads the Brand configuration section as a string for the tracking parameters.
        /// </summary>
        string GetBrand()
        {
            return configurationSource.GetSection<string>("Brand");
        }

    }
}
