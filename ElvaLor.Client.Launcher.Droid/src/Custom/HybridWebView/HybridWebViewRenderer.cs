/*
 * Renders the shared hybrid WebView component on Android as a custom WebView with a JavaScript
 * bridge. When an element is attached, the renderer creates the native view once and exposes the
 * bridge to page script as jsNativeBridge. It then loads the element's Url and subscribes to the
 * element's reload, message, back-navigation and property events; detaching removes those hooks
 * and the bridge. Messages to the page go through the bridge on the UI thread, and
 * bridge-injection and page-reload notices arrive through MessagingCenter and are forwarded to the
 * element. A separate WebView client passes the first URL a view tries to load to the external
 * application broker, then destroys that view.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Ace;
using Ace.ServiceProvider;
using Ace.Core.ServiceProvider;
using ElvaLor.Client.Native;
using ElvaLor.Client.Native.Localisation;
using ElvaLor.Client.Native.Xamarin;
using ElvaLor.Client.Widgets.WebView;
using ElvaLor.Client.Interface;
using ElvaLor.Client.Interfaces;
using ElvaLor.Client.Launcher.Droid.Providers;
using Xamarin.Forms.Platform.Android;
using Enumerable = System.Linq.Enumerable;
using ILogger = Ace.Logging.ILogger;
using IWidgetFactory = ElvaLor.Client.Widgets.IWidgetFactory;
using Java.Lang;
using ElvaLor.Client.Native.Widgets;
using ElvaLor.Client.Widgets;
using Xamarin.Forms;
using Exception = System.Exception;
using static Android.Net.Http.SslError;
using static Android.Runtime.JNINativeWrapper;
using static ElvaLor.Client.Module.Native.App.AceApplication;
using CookieManager = Android.Webkit.CookieManager;
using Path = System.IO.Path;
using Uri = Android.Net.Uri;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(HybridWebViewComponent), typeof(ElvaLor.Client.Launcher.Droid.Custom.HybridWebView.HybridWebViewRenderer))]

namespace ElvaLor.Client.Launcher.Droid.Custom.HybridWebView
{
    public class HybridWebViewRenderer : ViewRenderer<HybridWebViewComponent, CustomWebView>
    {
        readonly Context context;

        /// <summary>
        /// Created once and reused across element changes; cleanup sets it back to null, so the
        /// next ConfigureNewElement creates a fresh bridge.
        /// </summary>
        HybridWebViewJSBridge? bridge;

        public HybridWebViewRenderer(Context context) : base(context)
        {
            this.context = context;
            // These subscriptions last as long as the renderer and are removed in Dispose.
            MessagingCenter.Subscribe<XamarinMessage>(this, "NATIVE_BRIDGE_INJECTED", OnBridgeInjected);
            MessagingCenter.Subscribe<XamarinMessage>(this, "PAGE_RELOADING", OnPageReloading);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<HybridWebViewComponent> eventArgs)
        {
            base.OnElementChanged(eventArgs);

            var oldElement = eventArgs.OldElement;
            if (oldElement != null)
            {
                // Old element hooks are removed before new ones are added, so no handler is
                // registered twice.
                CleanupOldElement(oldElement);
            }

            var newElement = eventArgs.NewElement;
            if (newElement != null)
            {
                ConfigureNewElement(newElement);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The element is cleaned up before the native control is destroyed, because
                // cleanup still uses Control.
                CleanupOldElement(Element);
                Control.Destroy();
                
                MessagingCenter.Unsubscribe<XamarinMessage>(this, "NATIVE_BRIDGE_INJECTED");
                MessagingCenter.Unsubscribe<XamarinMessage>(this, "PAGE_RELOADING");
            }

            base.Dispose(disposing);
        }

        void CleanupOldElement(IHybridWebViewComponent hybridWebView)
        {
            // Uses Control, so a native view must already exist when cleanup runs.
            Control.RemoveJavascriptInterface("jsNativeBridge");
            bridge = null;
            
            hybridWebView.HandleMessageFromHosted = null;
            hybridWebView.Reload -= ReloadApplication;
            hybridWebView.MessageToHosted -= SendNativeBridgeMessage;
            hybridWebView.PropertyChanged -= OnPropertyChanged;
            hybridWebView.GoBackRequested -= GoBackRequested;
            hybridWebView.CanGoBackRequested -= CanGoBackRequested;
        }
        
        void ConfigureNewElement(IHybridWebViewComponent hybridWebView)
        {
            if (bridge == null)
            {
                bridge = new HybridWebViewJSBridge(this);
            }
            
            if (Control == null)
            {
                // The native view is created only on the first attach; later element changes reuse
                // it.
                var webView = CreateWebView(hybridWebView.Logger,bridge);

                SetNativeControl(webView);
            }

            // The bridge is added again on every attach because cleanup removed it.
            Control.AddJavascriptInterface(bridge, "jsNativeBridge");
            
            if (Element.Url != null)
            {
                LoadUrl(Element.Url);
            }

            hybridWebView.Reload += ReloadApplication;
            hybridWebView.MessageToHosted += SendNativeBridgeMessage;
            hybridWebView.PropertyChanged += OnPropertyChanged;
            hybridWebView.GoBackRequested += GoBackRequested;
            hybridWebView.CanGoBackRequested += CanGoBackRequested;
        }

        CustomWebView CreateWebView(ILogger logger, HybridWebViewJSBridge bridge)
        {
            var webView = new CustomWebView(context);
            
            ConfigureWebViewSettings(webView);

            // The web view client receives the logger, this renderer and the bridge's script text.
            webView.SetWebViewClient(new HybridWebViewClient(logger, this, bridge.CreateBridgeScript()));
            
            // Chrome-client dependencies are resolved from the application-wide service provider
            // rather than passed to the renderer.
            var services = ElvaLor.Client.Module.Native.App.AceApplication.Services;
            webView.SetWebChromeClient(new HybridWebChromeClient(
                services.GetRequiredServiceAsT<IMimeTypeProvider>(),
                services.GetRequiredServiceAsT<IExternalApplicationBroker>(),
                services.GetRequiredServiceAsT<IAndroidContextProvider>()
            ));
            
            return webView;
        }

        void ConfigureWebViewSettings(Android.Webkit.WebView webView)
        {
            // Set Web Contents Debugging to true for debugging ONLY
            Android.Webkit.WebView.SetWebContentsDebuggingEnabled(false);
            
            var settings = webView.Settings;
            
            // JavaScript must be on for the page to reach the object registered with
            // AddJavascriptInterface.
            settings.JavaScriptEnabled = true;
            settings.SetGeolocationEnabled(true);
            
            // Set geolocation database path
            settings.SetGeolocationDatabasePath(webView.Context.FilesDir.Path);
            
            settings.DomStorageEnabled = true; // Necessary for localStorage to work
            settings.DatabaseEnabled = true;   // For SQL databases
            settings.SetAppCacheEnabled(true);
            settings.SetAppCachePath(context.CacheDir.AbsolutePath);
            settings.CacheMode = CacheModes.Default;
            
            settings.SetSupportZoom(false);
            settings.BuiltInZoomControls = false;
            // Fixed at 100 percent, so the system font size setting does not scale page text.
            settings.TextZoom = 100;
            
            // With multiple windows enabled, window.open calls reach the chrome client's
            // window-creation callback instead of loading in this view.
            settings.SetSupportMultipleWindows(true);

            // Lets media start playing without a user tap.
            settings.MediaPlaybackRequiresUserGesture = false;
            
            // Third-party cookies are accepted for this web view.
            CookieManager.Instance.SetAcceptThirdPartyCookies(webView, true);
        }

        protected override void OnAttachedToWindow()
        {
            // Forces the native view to fill its parent's height before the base attachment runs.
            Control.LayoutParameters.Height = Android.Views.ViewGroup.LayoutParams.MatchParent;
            base.OnAttachedToWindow();
        }

        void ReloadApplication(object sender, EventArgs eventArgs)
        {
            // Posted to the view's queue, so a reload raised from any thread loads on the UI
            // thread.
            Control.Post(() => LoadUrl(Element.Url));
        }

        void SendNativeBridgeMessage(object sender, EventArgs eventArgs)
        {
            // Event args of any other type are ignored.
            if (eventArgs is NativeBridgeMessageEventArgs args)
            {
                SendNativeBridgeMessage(args.Message);
            }
        }
        
        void SendNativeBridgeMessage(string message)
        {
            // The bridge is null after cleanup, in which case the message is dropped.
            this.Post(() =>
            {
                bridge?.WindowPostMessage(message);
            });
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (eventArgs.PropertyName == "Url")
            {
                // Only the Url property triggers a reload; a null Url loads nothing.
                Control.Post(() => LoadUrl(Element.Url));
            }
        }
        
        void LoadUrl(string url)
        {
            // A null url is not passed to the web view, which keeps its page.
            if (url == null)
            {
                return;
            }

            Control.LoadUrl(url);
        }
        
        /// <summary>
        /// Every renderer subscribes to this message, so each one forwards it to its own element,
        /// not only the renderer whose page was injected.
        /// </summary>
        void OnBridgeInjected(XamarinMessage message)
        {
            Element.TriggerBridgeInjected();
        }
        
        void OnPageReloading(XamarinMessage message)
        {
            Element.TriggerHostedApplicationReloading();
        }
        
        void GoBackRequested(object sender, EventArgs eventArgs)
        {
            Control.GoBack();
        }

        void CanGoBackRequested(object sender, NavigationHistoryEventArgs eventArgs)
        {
            // The answer travels back through the event args, which the raiser of the event reads
            // after invoking it.
            eventArgs.CanGoBack = Control.CanGoBack();
        }
    }

    /// <summary>
    /// Turns a script evaluation result into a NATIVE_BRIDGE_INJECTED message. Evaluation results
    /// arrive JSON-encoded, so the expected string comes back wrapped in quotes.
    /// </summary>
    class NativeBridgeInjectionValueCallback : Java.Lang.Object, IValueCallback
    {
        public void OnReceiveValue(Java.Lang.Object value)
        {
            var response = value?.ToString();
            if (response == "\"injected\"")
            {
                var message = new XamarinMessage("NATIVE_BRIDGE_INJECTED");
                MessagingCenter.Send(message, message.Name);
            }
        }
    }
    
    class NativeBridgeMessagePostedValueCallback : Java.Lang.Object, IValueCallback
    {
        public void OnReceiveValue(Java.Lang.Object value)
        {
        }
    }

    /// <summary>
    /// The first intercepted URL is opened externally and the view is discarded; the handled flag
    /// keeps a repeated or redirected load from opening it again.
    /// </summary>
    class WindowOpenWebViewClient : WebViewClient
    {
        readonly IExternalApplicationBroker externalApplicationBroker;
        
        bool handled;

        public WindowOpenWebViewClient(IExternalApplicationBroker externalApplicationBroker)
        {
            this.externalApplicationBroker = externalApplicationBroker;
        }

        /// <summary>
        /// The request-based overload is the one newer Android versions call, and both overloads
        /// share one path.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView? view, IWebResourceRequest? request)
        {
            return OnShouldOverrideUrlLoading(view, request.Url.ToString());
        }

        [Obsolete]
        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView? view, string? url)
        {
            return OnShouldOverrideUrlLoading(view, url);
        }

        bool OnShouldOverrideUrlLoading(Android.Webkit.WebView? view, string? url)
        {
            if (!handled)
            {
                handled = true;
                OnWindowOpen(url);
            }
            
            // Returning true and destroying the view means nothing ever loads inside it.
            view.StopLoading();
            view.Destroy();

            return true;
        }

        void OnWindowOpen(string? url)
        {
            // A null or empty URL is not opened, but the view is still destroyed by the caller.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            
            externalApplicationBroker.Open(url, OnCompletion);
        }
        
        /// <summary>
        /// The result of the external open is ignored.
        /// </summary>
        void OnCompletion(bool success)
        {
            // do nothing
        }
    }
}
