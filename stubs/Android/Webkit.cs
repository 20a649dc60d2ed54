// Stand-in for Android's views and its WebView (Android.Views, Android.Webkit): the WebView
// fetches nothing; each loaded page is a fresh JavaScript context in Jint, where the objects
// added through AddJavascriptInterface are visible with their [JavascriptInterface] methods.
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Android.Content;
using Android.StandIn;
using Jint;
using Jint.Native;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        /// <summary>Runs the action on the main thread, after what is queued.</summary>
        public bool Post(Action action)
        {
            // This always returns true in this stub. Android's View.post returns false when the
            // action could not be queued, usually because the looper is exiting.
            AndroidDevice.Post(action);
            return true;
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        internal virtual void DispatchAttachedToWindow()
        {
            OnAttachedToWindow();
        }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context)
            : base(context)
        {
        }

        public List<View> Children { get; } = new List<View>();

        public void AddView(View child)
        {
            child.LayoutParameters ??= new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            Children.Add(child);
        }

        internal override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            Children.ForEach(c => c.DispatchAttachedToWindow());
        }

        protected override void Dispose(bool disposing)
        {
            Children.ForEach(c => c.Dispose());
            base.Dispose(disposing);
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }
    }
}

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }
    }

    public enum CacheModes
    {
        Default = -1
    }

    /// <summary>A web view's settings, as the app left them.</summary>
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool DatabaseEnabled { get; set; }
        public CacheModes CacheMode { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public int TextZoom { get; set; } = 100;
        public bool MediaPlaybackRequiresUserGesture { get; set; } = true;
        public bool GeolocationEnabled { get; private set; } = true;
        public string GeolocationDatabasePath { get; private set; }
        public bool AppCacheEnabled { get; private set; }
        public string AppCachePath { get; private set; }
        public bool SupportZoom { get; private set; } = true;
        public bool SupportMultipleWindows { get; private set; }

        public void SetGeolocationEnabled(bool value) => GeolocationEnabled = value;
        public void SetGeolocationDatabasePath(string value) => GeolocationDatabasePath = value;
        public void SetAppCacheEnabled(bool value) => AppCacheEnabled = value;
        public void SetAppCachePath(string value) => AppCachePath = value;
        public void SetSupportZoom(bool value) => SupportZoom = value;
        public void SetSupportMultipleWindows(bool value) => SupportMultipleWindows = value;
    }

    public class WebViewClient : Java.Lang.Object
    {
        /// <summary>
        /// Here this overload returns false without asking the string overload below. In Android's
        /// WebViewClient, this overload by default calls the string one with the request's URL. So
        /// an app that overrides only the string overload is never asked in this stub.
        /// </summary>
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return false;
        }

        [Obsolete]
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }

        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    public partial class WebChromeClient : Java.Lang.Object
    {
    }

    public class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();

        public void SetAcceptThirdPartyCookies(WebView webView, bool accept)
        {
            webView.AcceptThirdPartyCookies = accept;
        }
    }

    public partial class WebView : Android.Views.ViewGroup
    {
        // What every page starts with: a browser's window and its message events.
        const string PAGE_PRELUDE = "var window = this; (function () { var listeners = [];" +
            " window.addEventListener = function (type, listener) { if (type === 'message') listeners.push(listener); };" +
            " window.postMessage = function (data) { listeners.slice().forEach(function (listener) { listener({ data: data }); }); }; })();";

        readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object>();
        readonly List<string> history = new List<string>();
        Engine page;

        public WebView(Context context)
            : base(context)
        {
            AndroidDevice.WebViews.Add(this);
        }

        public static bool WebContentsDebuggingEnabled { get; private set; }

        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient WebViewClient { get; private set; }
        public WebChromeClient WebChromeClient { get; private set; }
        public bool AcceptThirdPartyCookies { get; internal set; }
        public bool Destroyed { get; private set; }
        public IReadOnlyCollection<string> JavascriptInterfaces => interfaces.Keys;
        /// <summary>Every URL the app asked this view to load, in order.</summary>
        public List<string> LoadedUrls { get; } = new List<string>();
        /// <summary>Every script the app gave EvaluateJavascript, in order.</summary>
        public List<string> Scripts { get; } = new List<string>();

        /// <summary>
        /// In this stub the flag is only recorded. On a device, enabling it also lets Chrome's
        /// remote debugging attach to the app's web views.
        /// </summary>
        public static void SetWebContentsDebuggingEnabled(bool enabled) => WebContentsDebuggingEnabled = enabled;

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

        public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;

        /// <summary>Takes effect on the next page load, as on a device.</summary>
        public void AddJavascriptInterface(Java.Lang.Object target, string name) => interfaces[name] = target;

        public void RemoveJavascriptInterface(string name) => interfaces.Remove(name);

        public void LoadUrl(string url)
        {
            LoadedUrls.Add(url);
            history.Add(url);
            Post(() => Open(url));
        }

        public bool CanGoBack() => history.Count > 1;

        public void GoBack()
        {
            if (CanGoBack())
            {
                history.RemoveAt(history.Count - 1);
                Post(() => Open(history.Last()));
            }
        }

        /// <summary>
        /// This does nothing in this stub, and a pending Post of Open still runs. On Android,
        /// stopLoading halts the current page load.
        /// </summary>
        public void StopLoading()
        {
        }

        public void Destroy()
        {
            Destroyed = true;
            page = null;
        }

        /// <summary>Runs the script in the page, then hands its result as JSON to the callback on the main thread.</summary>
        public void EvaluateJavascript(string script, IValueCallback callback)
        {
            Scripts.Add(script);
            Post(() =>
            {
                var result = RunPageScript(script);
                callback?.OnReceiveValue(new Java.Lang.String(result));
            });
        }

        /// <summary>Runs a script of the page's own (a driver playing the page) and answers its result as JSON.</summary>
        public string RunPageScript(string script)
        {
            if (page == null)
            {
                return "null";
            }

            try
            {
                var value = page.Evaluate(script);
                var json = new Jint.Native.Json.JsonSerializer(page).Serialize(value);
                return json.IsUndefined() ? "null" : json.AsString();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("chromium", "Uncaught " + e.Message);
                return "null";
            }
        }

        void Open(string url)
        {
            if (Destroyed)
            {
                return;
            }

            WebViewClient?.OnPageStarted(this, url, null);
            page = new Engine();
            page.Execute(PAGE_PRELUDE);
            page.SetValue("open", new Action<string>(OpenWindow));
            foreach (var entry in interfaces)
            {
                page.SetValue(entry.Key, Expose(page, entry.Value));
            }

            WebViewClient?.OnPageFinished(this, url);
        }

        /// <summary>The page sees only the [JavascriptInterface] methods, by their exported names.</summary>
        static JsValue Expose(Engine engine, object target)
        {
            var exposed = new JsObject(engine);
            foreach (var method in target.GetType().GetMethods().Where(m => m.GetCustomAttribute<JavascriptInterfaceAttribute>() != null))
            {
                var types = method.GetParameters().Select(p => p.ParameterType).Append(method.ReturnType).ToArray();
                var name = method.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name ?? method.Name;
                exposed.Set(name, JsValue.FromObject(engine, method.CreateDelegate(Expression.GetDelegateType(types), target)));
            }

            return exposed;
        }
    }

    public class PermissionRequest : Java.Lang.Object
    {
        public const string ResourceAudioCapture = "android.webkit.resource.AUDIO_CAPTURE";
        public const string ResourceVideoCapture = "android.webkit.resource.VIDEO_CAPTURE";

        readonly string[] resources;

        public PermissionRequest(params string[] resources)
        {
            this.resources = resources;
        }

        /// <summary>Null until the app answers; then the granted resources, or empty when denied.</summary>
        public string[] Answer { get; private set; }

        public string[] GetResources() => resources;

        public void Grant(string[] granted) => Answer = Open(granted);

        public void Deny() => Answer = Open(new string[0]);

        /// <summary>A request takes one answer: a second Grant or Deny throws, as on a device.</summary>
        string[] Open(string[] answer) => Answer == null ? answer : throw new Java.Lang.IllegalStateException("The permission request is already answered.");
    }

    public static class GeolocationPermissions
    {
        public interface ICallback
        {
            void Invoke(string origin, bool allow, bool retain);
        }
    }

    /// <summary>The device's table of file extensions and MIME types.</summary>
    public class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// This stub knows only these ten extensions, so any other gives null. Android's
        /// MimeTypeMap knows many more extensions and types, so a device may answer where this stub
        /// does not.
        /// </summary>
        static readonly Dictionary<string, string> types = new Dictionary<string, string>
        {
            ["jpg"] = "image/jpeg",
            ["jpeg"] = "image/jpeg",
            ["png"] = "image/png",
            ["gif"] = "image/gif",
            ["webp"] = "image/webp",
            ["pdf"] = "application/pdf",
            ["txt"] = "text/plain",
            ["html"] = "text/html",
            ["mp4"] = "video/mp4",
            ["mp3"] = "audio/mpeg"
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public bool HasMimeType(string mimeType) => mimeType != null && types.ContainsValue(mimeType);

        public string GetMimeTypeFromExtension(string extension)
        {
            return extension != null && types.TryGetValue(extension.ToLowerInvariant(), out var type) ? type : null;
        }
    }
}
