using Android.Webkit;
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
    }
}
