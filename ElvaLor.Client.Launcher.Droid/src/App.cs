using System;
using Ace.Messaging;
using ElvaLor.Client.Module.Native.App;
using Microsoft.Extensions.DependencyInjection;
using ElvaLor.Client.Native.Widgets;
using Xamarin.Forms;
using ILogger = Ace.Logging.ILogger;

namespace ElvaLor.Client.Launcher.Droid
{
    /// <summary>
    /// The Xamarin.Forms application: one page that holds the hosted web client.
    /// </summary>
    public class App : Application
    {
        private readonly HybridWebViewComponent hybridWebView;

        public App(string webClientUrl, ILogger logger)
        {
            hybridWebView = new HybridWebViewComponent { Logger = logger, Url = webClientUrl };
            MainPage = new ContentPage { Content = hybridWebView };

            // The page's messages go to the Ace host's hosted-application channel; its answers and
            // the libraries' own messages go back to the page.
            var hostedApplication = AceApplication.Services.GetRequiredService<HostedApplicationChannel>();
            hybridWebView.HandleMessageFromHosted = hostedApplication.Post;
            hostedApplication.MessageToHosted += hybridWebView.SendMessageToHosted;
        }

        /// <summary>
        /// Opens an app link in the hosted web client; the web view is changed on the main thread.
        /// </summary>
        public void AppLinkRequest(Uri uri)
        {
            Device.BeginInvokeOnMainThread(() => hybridWebView.Url = uri.AbsoluteUri);
        }

        /// <summary>
        /// Goes back in the hosted web client's history; false when it has none.
        /// </summary>
        public bool GoBack()
        {
            if (!hybridWebView.CanGoBack())
            {
                return false;
            }

            hybridWebView.GoBack();
            return true;
        }
    }
}
