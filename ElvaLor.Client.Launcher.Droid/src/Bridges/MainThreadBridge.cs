using System;
using ElvaLor.Client.Bridges;
using Xamarin.Forms;

namespace ElvaLor.Client.Launcher.Droid.Bridges
{
    /// <summary>
    /// Queues actions on the main (UI) thread through Xamarin.Forms.
    /// </summary>
    public class MainThreadBridge : IMainThreadBridge
    {
        public void InvokeActionOnMainThread(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }
    }
}
