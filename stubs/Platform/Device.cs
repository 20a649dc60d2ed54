// Stand-in for the device and its native wrapper: what they report comes from the host's
// "device" settings section.
using ElvaLor.Client.Logic.Model.Config;
using ElvaLor.Client.Logic.Platform.Device;

namespace Platform
{
    public class Device : IPlatformDevice, INativeWrapperConfigurationProvider
    {
        public bool IsWrapper { get; set; } = true;
        public string WrapperVersion { get; set; } = "1.0.0";
        public int ScreenWidth { get; set; } = 1080;
        public int ScreenHeight { get; set; } = 1920;
        public bool? IsRMASupported { get; set; } = true;

        /// <summary>Whether the store offers its in-app rating prompt on this device.</summary>
        public bool HasRatingPrompt { get; set; } = true;
    }
}
