namespace ElvaLor.Client.Logic.Model.Config {
    /// <summary>
    /// The native wrapper's configuration; null means not known.
    /// </summary>
    public interface INativeWrapperConfigurationProvider {
        bool? IsRMASupported { get; }
    }
}
