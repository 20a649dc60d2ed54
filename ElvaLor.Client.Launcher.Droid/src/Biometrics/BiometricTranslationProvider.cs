using ElvaLor.Client.Interface;

namespace ElvaLor.Client.Launcher.Droid.Biometrics
{
    /// <summary>
    /// The biometric prompt's texts, from the launcher's own texts.
    /// </summary>
    public class BiometricTranslationProvider : IBiometricTranslationProvider
    {
        public string Title => Localisation.BIOMETRIC_TITLE;

        public string AuthenticationMessage => Localisation.BIOMETRIC_AUTHENTICATION_MESSAGE;
    }
}
