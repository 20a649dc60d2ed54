using System;

namespace ElvaLor.Client.Launcher.Droid.Models
{
    /// <summary>
    /// One caller's callbacks, waiting for the outcome of a location settings check.
    /// </summary>
    public class PendingLocationAccessRequest
    {
        public PendingLocationAccessRequest(Action onSuccess, Action onFailure)
        {
            OnSuccess = onSuccess;
            OnFailure = onFailure;
        }

        public Action OnSuccess { get; }

        public Action OnFailure { get; }
    }
}
