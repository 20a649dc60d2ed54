namespace ElvaLor.Client.Launcher.Droid
{
    /// <summary>
    /// The launcher's own texts shown to the user.
    /// </summary>
    public static class Localisation
    {
        public const string LOG_IN_NORMALLY = "Log in normally";
        public const string BIOMETRIC_TITLE = "Biometric login";
        public const string BIOMETRIC_AUTHENTICATION_MESSAGE = "Confirm your identity to log in";
    }
}
