namespace ElvaLor.Client.Interface
{
    /// <summary>
    /// The texts of the biometric prompt.
    /// </summary>
    public interface IBiometricTranslationProvider
    {
        string Title { get; }

        string AuthenticationMessage { get; }
    }
}
