/*
 * Asks the AndroidX BiometricManager, for the application context, whether strong or weak
 * biometrics can authenticate now. It then maps that answer to the app's own availability type.
 */
using AndroidX.Biometric;

using ElvaLor.Client.Interface;
using ElvaLor.Client.Launcher.Droid.Providers;
using ElvaLor.Client.Services.Authentication;

namespace ElvaLor.Client.Launcher.Droid.Biometrics
{
    public class BiometricAuthenticationAvailabilityProvider : IBiometricAuthenticationAvailabilityProvider
    {
        private readonly IAndroidContextProvider androidContextProvider;

        public BiometricAuthenticationAvailabilityProvider(IAndroidContextProvider androidContextProvider)
        {
            this.androidContextProvider = androidContextProvider;
        }

        public BiometricAuthenticationTypeEnum GetBiometricAuthenticationAvailability()
        {
            var availabilty = BiometricManager.From(androidContextProvider.GetApplicationContext()).CanAuthenticate(
                    BiometricManager.Authenticators.BiometricStrong | BiometricManager.Authenticators.BiometricWeak);
            // Only BiometricSuccess counts as available. Any other status, such as no enrolled
            // biometrics or no hardware, yields NONE, and any available biometric is reported as
            // FINGERPRINT.
            return availabilty == BiometricManager.BiometricSuccess ? BiometricAuthenticationTypeEnum.FINGERPRINT : BiometricAuthenticationTypeEnum.NONE;
        }
    }
}
