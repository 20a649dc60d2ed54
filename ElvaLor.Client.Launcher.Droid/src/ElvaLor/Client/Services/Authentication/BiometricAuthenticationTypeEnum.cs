/*
 * Biometric methods a device may offer; NONE means the device has none.
 */
namespace ElvaLor.Client.Services.Authentication
{
    public enum BiometricAuthenticationTypeEnum
    {
        NONE,
        FINGERPRINT
    }
}
