using System;

namespace ElvaLor.Client.Widgets.WebView
{
    /// <summary>
    /// A message for the hosted page, as JSON text.
    /// </summary>
    public class NativeBridgeMessageEventArgs : EventArgs
    {
        public NativeBridgeMessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
