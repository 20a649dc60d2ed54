namespace ElvaLor.Client.Logic.Platform.Device {
    /// <summary>
    /// What the client knows of the device it runs on; the platform hands it in.
    /// </summary>
    public interface IPlatformDevice {
        /// <summary>
        /// True when the client runs inside the native wrapper app.
        /// </summary>
        bool IsWrapper { get; }
        string WrapperVersion { get; }
        int ScreenWidth { get; }
        int ScreenHeight { get; }
    }
}
