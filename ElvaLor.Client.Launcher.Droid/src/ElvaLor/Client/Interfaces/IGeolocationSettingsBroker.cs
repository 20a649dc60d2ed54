using System;

namespace ElvaLor.Client.Interfaces
{
    /// <summary>
    /// Whether the device shares its location, and the prompts that make it do so.
    /// </summary>
    public interface IGeolocationSettingsBroker
    {
        event EventHandler UserAuthorizationChanged;

        void PromptUserToShareLocation();

        void RequestLocationPermission(Action onGranted, Action onDenied);

        bool IsLocationServiceEnabled();

        bool IsLocationPermissionGranted();
    }
}
