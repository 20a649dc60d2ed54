using Android.Webkit;
using ElvaLor.Client.Native;
using Xamarin.Forms;
using WebView = Android.Webkit.WebView;
using ILogger = Ace.Logging.ILogger;

namespace ElvaLor.Client.Launcher.Droid.Custom.HybridWebView
{
    /// <summary>
    /// The hosted page's web view client; it holds the bridge script to inject into the pages it
    /// loads.
    /// </summary>
    public class HybridWebViewClient : WebViewClient
    {
        readonly ILogger logger;
        readonly HybridWebViewRenderer renderer;
        readonly string bridgeScript;

        public HybridWebViewClient(ILogger logger, HybridWebViewRenderer renderer, string bridgeScript)
        {
            this.logger = logger;
            this.renderer = renderer;
            this.bridgeScript = bridgeScript;
        }

        /// <summary>
        /// A page that starts loading replaces the hosted application and its bridge.
        /// </summary>
        public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            var message = new XamarinMessage("PAGE_RELOADING");
            MessagingCenter.Send(message, message.Name);
        }

        /// <summary>
        /// The loaded page gets the bridge; the script's result raises NATIVE_BRIDGE_INJECTED.
        /// </summary>
        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            logger.Info("Injecting the native bridge into " + url, nameof(HybridWebViewClient));
            view.EvaluateJavascript(bridgeScript, new NativeBridgeInjectionValueCallback());
        }
    }
}
