using Android.App;
using Android.OS;
using Android.Webkit;
using ElvaLor.Client.Interfaces;
using ElvaLor.Client.Launcher.Droid.Providers;

namespace ElvaLor.Client.Launcher.Droid.Custom.HybridWebView
{
    /// <summary>
    /// The hosted page's chrome client: new windows, file choosers and permission prompts. Prompts
    /// and file choosers go to the current activity's handlers.
    /// </summary>
    public class HybridWebChromeClient : WebChromeClient
    {
        readonly IMimeTypeProvider mimeTypeProvider;
        readonly IExternalApplicationBroker externalApplicationBroker;
        readonly IAndroidContextProvider androidContextProvider;

        public HybridWebChromeClient(IMimeTypeProvider mimeTypeProvider, IExternalApplicationBroker externalApplicationBroker,
            IAndroidContextProvider androidContextProvider)
        {
            this.mimeTypeProvider = mimeTypeProvider;
            this.externalApplicationBroker = externalApplicationBroker;
            this.androidContextProvider = androidContextProvider;
        }

        /// <summary>
        /// window.open gets a throwaway view whose first URL opens outside the app.
        /// </summary>
        public override bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg)
        {
            var window = new WebView(view.Context);
            window.SetWebViewClient(new WindowOpenWebViewClient(externalApplicationBroker));
            ((WebView.WebViewTransport)resultMsg.Obj).WebView = window;
            resultMsg.SendToTarget();
            return true;
        }

        public override void OnPermissionRequest(PermissionRequest request)
        {
            GetCurrentActivity<IWebViewPermissionHandler>()?.OnPermissionRequest(request);
        }

        public override void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback)
        {
            GetCurrentActivity<IWebViewPermissionHandler>()?.OnGeolocationPermissionsShowPrompt(origin, callback);
        }

        /// <summary>
        /// The page's accept values become MIME types; false leaves the chooser to the web view.
        /// </summary>
        public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            var handler = GetCurrentActivity<IWebViewFileSelectionHandler>();
            if (handler == null)
            {
                return false;
            }

            handler.SelectFiles(filePathCallback, mimeTypeProvider.GetMimeTypes(fileChooserParams.GetAcceptTypes()),
                fileChooserParams.Mode == ChromeFileChooserMode.OpenMultiple);
            return true;
        }

        T GetCurrentActivity<T>() where T : class
        {
            return androidContextProvider.GetCurrentActivity<Activity>() as T;
        }
    }
}
