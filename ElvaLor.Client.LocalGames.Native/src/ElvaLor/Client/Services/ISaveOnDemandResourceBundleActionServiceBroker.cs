using Ace.Core.Services;
using ElvaLor.Client.Model;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Defines the <see cref="ISaveOnDemandResourceBundleActionServiceBroker" />.
    /// </summary>
    public interface ISaveOnDemandResourceBundleActionServiceBroker
    {
        /// <summary>
        /// The TrySaveOnDemandResourceBundle.
        /// </summary>
        /// <param name="bundle">The bundle<see cref="IResourceBundle"/>.</param>
        /// <param name="savedContent">The savedContent<see cref="ISavedResourceBundleContent"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        bool TrySaveOnDemandResourceBundle(IResourceBundle bundle, out ISavedResourceBundleContent savedContent);
    }
}
