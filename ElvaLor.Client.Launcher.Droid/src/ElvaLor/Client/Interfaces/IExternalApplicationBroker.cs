using System;

namespace ElvaLor.Client.Interfaces
{
    /// <summary>
    /// Opens a URL outside the app.
    /// </summary>
    public interface IExternalApplicationBroker
    {
        void Open(string url, Action<bool> onCompletion);
    }
}
