// Stand-in for the WebView's chrome side (Android.Webkit.WebChromeClient, WebView.WebViewTransport,
// Android.OS.Message) and what the page asks of it: window.open, camera and microphone,
// geolocation and the file chooser. A driver plays the page through the WebView's methods here.
using System.Linq;
using Android.OS;
using Android.StandIn;

namespace Android.Webkit
{
    public enum ChromeFileChooserMode
    {
        Open = 0,
        OpenMultiple = 1
    }

    public partial class WebChromeClient
    {
        public virtual bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg)
        {
            return false;
        }

        /// <summary>Unanswered, the page's request stays pending.</summary>
        public virtual void OnPermissionRequest(PermissionRequest request)
        {
        }

        public virtual void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback)
        {
        }

        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            return false;
        }

        public abstract class FileChooserParams : Java.Lang.Object
        {
            public abstract ChromeFileChooserMode Mode { get; }

            public abstract string[] GetAcceptTypes();

            /// <summary>The picked file of an OK result, else null.</summary>
            public static Android.Net.Uri[] ParseResult(int resultCode, Android.Content.Intent data)
            {
                return resultCode == (int)Android.App.Result.Ok && data?.Data != null ? new[] { data.Data } : null;
            }
        }
    }

    public partial class WebView
    {
        /// <summary>window.open: with multiple windows on, the chrome client makes the window the URL opens in; else this view navigates.</summary>
        public void OpenWindow(string url)
        {
            var message = new Message { Obj = new WebViewTransport() };
            if (!Settings.SupportMultipleWindows)
            {
                Navigate(url);
            }
            else if (WebChromeClient?.OnCreateWindow(this, false, true, message) == true && message.Sent)
            {
                var window = ((WebViewTransport)message.Obj).WebView;
                Post(() => window.Navigate(url));
            }
        }

        /// <summary>The page asks for camera or microphone (getUserMedia).</summary>
        public PermissionRequest RequestPermission(params string[] resources)
        {
            var request = new PermissionRequest(resources);
            WebChromeClient?.OnPermissionRequest(request);
            return request;
        }

        /// <summary>The page asks for the position (navigator.geolocation) from its origin.</summary>
        public GeolocationPrompt PromptGeolocation()
        {
            var prompt = new GeolocationPrompt();
            WebChromeClient?.OnGeolocationPermissionsShowPrompt(new System.Uri(history.Last()).GetLeftPart(System.UriPartial.Authority), prompt);
            return prompt;
        }

        /// <summary>The user taps the page's file input (accept types, multiple).</summary>
        public FileChooser ShowFileChooser(bool multiple, params string[] acceptTypes)
        {
            var chooser = new FileChooser(multiple, acceptTypes);
            chooser.Shown = WebChromeClient?.OnShowFileChooser(this, chooser, chooser) == true;
            return chooser;
        }

        /// <summary>A navigation of the page's own: the client may take it, else the view loads it.</summary>
        void Navigate(string url)
        {
            if (WebViewClient?.ShouldOverrideUrlLoading(this, new WebResourceRequest(url)) != true && !Destroyed)
            {
                history.Add(url);
                Post(() => Open(url));
            }
        }

        public class WebViewTransport : Java.Lang.Object
        {
            public WebView WebView { get; set; }
        }

        class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
        {
            public WebResourceRequest(string url)
            {
                Url = Android.Net.Uri.Parse(url);
            }

            public Android.Net.Uri Url { get; }
        }
    }

    /// <summary>A geolocation prompt's callback: what the app answered.</summary>
    public class GeolocationPrompt : Java.Lang.Object, GeolocationPermissions.ICallback
    {
        public string Origin { get; private set; }
        /// <summary>Null until answered.</summary>
        public bool? Allow { get; private set; }
        public bool Retain { get; private set; }

        public void Invoke(string origin, bool allow, bool retain)
        {
            Origin = origin;
            Allow = allow;
            Retain = retain;
        }
    }

    /// <summary>A file input's chooser: its parameters and the files the app handed back.</summary>
    public class FileChooser : WebChromeClient.FileChooserParams, IValueCallback
    {
        readonly string[] acceptTypes;

        public FileChooser(bool multiple, string[] acceptTypes)
        {
            Mode = multiple ? ChromeFileChooserMode.OpenMultiple : ChromeFileChooserMode.Open;
            this.acceptTypes = acceptTypes;
        }

        public override ChromeFileChooserMode Mode { get; }
        public bool Shown { get; internal set; }
        public bool Answered { get; private set; }
        /// <summary>The files' URIs, or null when the app answered none.</summary>
        public string[] Files { get; private set; }

        public override string[] GetAcceptTypes() => acceptTypes;

        public void OnReceiveValue(Java.Lang.Object value)
        {
            Answered = true;
            Files = (value as Android.Runtime.JavaArray<Java.Lang.Object>)?.Items.Select(i => i.ToString()).ToArray();
        }
    }
}

namespace Android.OS
{
    /// <summary>A message to its target; SendToTarget hands it over.</summary>
    public sealed class Message : Java.Lang.Object
    {
        public Java.Lang.Object Obj { get; set; }
        public bool Sent { get; private set; }

        public void SendToTarget() => Sent = true;
    }
}

namespace Android.Runtime
{
    /// <summary>A Java array handed where a Java object is taken.</summary>
    public sealed class JavaArray<T> : Java.Lang.Object
    {
        public JavaArray(T[] items)
        {
            Items = items;
        }

        public T[] Items { get; }
    }
}

namespace Java.Lang
{
    public partial class Object
    {
        public static implicit operator Object(Object[] value) => value == null ? null : new Android.Runtime.JavaArray<Object>(value);
    }
}

namespace Android.Net
{
    public partial class Uri
    {
        public static Uri FromFile(Java.IO.File file) => Parse("file://" + file.AbsolutePath);
    }
}
