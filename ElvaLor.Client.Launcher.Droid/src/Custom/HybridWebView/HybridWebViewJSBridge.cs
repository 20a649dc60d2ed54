using Android.Webkit;
using Java.Interop;

namespace ElvaLor.Client.Launcher.Droid.Custom.HybridWebView
{
    /// <summary>
    /// The page's "jsNativeBridge". Its script gives the page window.nativeBridge.postMessage, whose
    /// messages reach the component's HandleMessageFromHosted; WindowPostMessage posts a message
    /// from the native side into the page.
    /// </summary>
    public class HybridWebViewJSBridge : Java.Lang.Object
    {
        readonly HybridWebViewRenderer renderer;

        public HybridWebViewJSBridge(HybridWebViewRenderer renderer)
        {
            this.renderer = renderer;
        }

        /// <summary>
        /// Evaluates to "injected" once the page has the bridge.
        /// </summary>
        public string CreateBridgeScript()
        {
            return "(function () {" +
                " window.nativeBridge = { postMessage: function (message) {" +
                " jsNativeBridge.postMessage(typeof message === 'string' ? message : JSON.stringify(message)); } };" +
                " return 'injected';" +
                " })();";
        }

        [JavascriptInterface]
        [Export("postMessage")]
        public void PostMessage(string message)
        {
            renderer.Element?.HandleMessageFromHosted?.Invoke(message);
        }

        /// <summary>
        /// The message is JSON text; the page receives it as a message event's data.
        /// </summary>
        public void WindowPostMessage(string message)
        {
            renderer.Control?.EvaluateJavascript("window.postMessage(" + message + ", '*');", new NativeBridgeMessagePostedValueCallback());
        }
    }
}
