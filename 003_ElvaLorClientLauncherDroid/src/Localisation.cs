namespace ElvaLor.Client.Launcher.Droid
{
    /// <summary>
    /// The launcher's own texts shown to the user.
    /// </summary>
    public static class Localisation
    {
        public const string LOG_IN_NORMALLY = "Log in normally";
    }
}
