/*
 * Reports which biometric method the device offers: NONE or FINGERPRINT.
 */
using ElvaLor.Client.Services.Authentication;

namespace ElvaLor.Client.Interface
{
    public interface IBiometricAuthenticationAvailabilityProvider
    {
        BiometricAuthenticationTypeEnum GetBiometricAuthenticationAvailability();
    }
}
