using System;
using System.ComponentModel;
using ILogger = Ace.Logging.ILogger;

namespace ElvaLor.Client.Widgets.WebView
{
    /// <summary>
    /// What a renderer joins to: the component's logger, its handler for the page's messages, and
    /// its requests to the web view.
    /// </summary>
    public interface IHybridWebViewComponent : INotifyPropertyChanged
    {
        event EventHandler Reload;

        event EventHandler MessageToHosted;

        event EventHandler GoBackRequested;

        event EventHandler<NavigationHistoryEventArgs> CanGoBackRequested;

        ILogger Logger { get; }

        Action<string> HandleMessageFromHosted { get; set; }
    }
}
