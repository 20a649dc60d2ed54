namespace ElvaLor.Client.Native.Localisation
{
    /// <summary>
    /// Namespace of the native side's localisation; the renderer imports it.
    /// </summary>
    internal static class LocalisationNamespace
    {
    }
}
