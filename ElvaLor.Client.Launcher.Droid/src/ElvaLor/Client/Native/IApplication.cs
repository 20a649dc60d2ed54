using System;

namespace ElvaLor.Client.Native
{
    /// <summary>
    /// The running application as the native side sees it: its services and whether it is active.
    /// </summary>
    public interface IApplication
    {
        IServiceProvider Services { get; }

        ApplicationState State { get; }

        void Resume();

        void Pause();
    }
}
