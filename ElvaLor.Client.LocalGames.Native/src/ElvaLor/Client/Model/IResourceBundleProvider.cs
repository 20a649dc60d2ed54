namespace ElvaLor.Client.Model
{
    /// <summary>
    /// Defines the <see cref="IResourceBundleProvider" />.
    /// </summary>
    public interface IResourceBundleProvider
    {
        /// <summary>
        /// The GetBundle.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        /// <returns>The <see cref="IResourceBundle"/>.</returns>
        IResourceBundle GetBundle(string bundleName);
    }
}
