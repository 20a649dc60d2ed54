using Android.Webkit;
using ElvaLor.Client.Interfaces;
using ElvaLor.Client.Launcher.Droid.Providers;

namespace ElvaLor.Client.Launcher.Droid.Custom.HybridWebView
{
    /// <summary>
    /// The hosted page's chrome client: new windows, file choosers and permission prompts.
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
    }
}
