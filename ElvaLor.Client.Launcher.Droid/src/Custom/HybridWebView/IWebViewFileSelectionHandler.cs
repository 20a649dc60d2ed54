/*
 * Takes a WebView file request as a value callback, the accepted MIME types as a set, and whether
 * several files may be chosen.
 */
using System.Collections.Generic;
using Android.Webkit;

namespace ElvaLor.Client.Launcher.Droid.Custom.HybridWebView
{
    public interface IWebViewFileSelectionHandler
    {
        void SelectFiles(
            IValueCallback filePathCallback,
            ISet<string> acceptedMimeTypes,
            bool allowMultiple);
    }
}
