using System;
using ElvaLor.Client.Widgets.WebView;
using Xamarin.Forms;
using ILogger = Ace.Logging.ILogger;

namespace ElvaLor.Client.Native.Widgets
{
    /// <summary>
    /// The Xamarin.Forms view of the hosted web client. HybridWebViewRenderer shows it in a web view,
    /// loads its Url and hands the page's messages to HandleMessageFromHosted.
    /// </summary>
    public class HybridWebViewComponent : View, IHybridWebViewComponent
    {
        public static readonly BindableProperty UrlProperty =
            BindableProperty.Create(nameof(Url), typeof(string), typeof(HybridWebViewComponent));

        public event EventHandler Reload;

        public event EventHandler MessageToHosted;

        public event EventHandler GoBackRequested;

        public event EventHandler<NavigationHistoryEventArgs> CanGoBackRequested;

        public event EventHandler BridgeInjected;

        public event EventHandler HostedApplicationReloading;

        public ILogger Logger { get; set; }

        public Action<string> HandleMessageFromHosted { get; set; }

        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }

        public void TriggerBridgeInjected()
        {
            BridgeInjected?.Invoke(this, EventArgs.Empty);
        }

        public void TriggerHostedApplicationReloading()
        {
            HostedApplicationReloading?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hands a message (JSON text) to the renderer, which posts it into the page.
        /// </summary>
        public void SendMessageToHosted(string message)
        {
            MessageToHosted?.Invoke(this, new NativeBridgeMessageEventArgs(message));
        }

        public void ReloadHostedApplication()
        {
            Reload?.Invoke(this, EventArgs.Empty);
        }

        public void GoBack()
        {
            GoBackRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// False when no renderer answers.
        /// </summary>
        public bool CanGoBack()
        {
            var eventArgs = new NavigationHistoryEventArgs();
            CanGoBackRequested?.Invoke(this, eventArgs);
            return eventArgs.CanGoBack;
        }
    }
}
