using Android.Content;
using Android.Webkit;

namespace ElvaLor.Client.Launcher.Droid.Custom.HybridWebView
{
    /// <summary>
    /// The web view that shows the hosted web client.
    /// </summary>
    public class CustomWebView : WebView
    {
        public CustomWebView(Context context) : base(context)
        {
        }
    }
}
