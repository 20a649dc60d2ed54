using System;

namespace ElvaLor.Client.Widgets.WebView
{
    /// <summary>
    /// Asks whether the web view can go back; the handler sets the answer.
    /// </summary>
    public class NavigationHistoryEventArgs : EventArgs
    {
        public bool CanGoBack { get; set; }
    }
}
