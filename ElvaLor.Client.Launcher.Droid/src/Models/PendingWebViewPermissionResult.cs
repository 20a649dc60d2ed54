using System;

namespace ElvaLor.Client.Launcher.Droid.Models
{
    /// <summary>
    /// One caller's callbacks, waiting for the answer to a permission request.
    /// </summary>
    public class PendingWebViewPermissionResult
    {
        public PendingWebViewPermissionResult(Action onGranted, Action onDenied)
        {
            OnGranted = onGranted;
            OnDenied = onDenied;
        }

        public Action OnGranted { get; }

        public Action OnDenied { get; }
    }
}
