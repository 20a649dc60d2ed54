using ElvaLor.Client.Model;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Defines the <see cref="IInstalledOnDemandResourceBundleProvider" />.
    /// </summary>
    public interface IInstalledOnDemandResourceBundleProvider
    {
        /// <summary>
        /// The TryRetrieveInstalledOnDemandResourceBundleContent.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        /// <param name="savedContent">The savedContent<see cref="ISavedResourceBundleContent"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        bool TryRetrieveInstalledOnDemandResourceBundleContent(string bundleName, out ISavedResourceBundleContent savedContent);
    }
}
