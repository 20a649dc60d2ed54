namespace ElvaLor.Client.Model
{
    /// <summary>
    /// Reads and updates the registered bundles.
    /// </summary>
    public interface IResourceBundleStore : IResourceBundleProvider, IResourceBundleRegister
    {
    }
}
