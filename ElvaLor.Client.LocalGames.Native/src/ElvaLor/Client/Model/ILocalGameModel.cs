using System.Collections.Generic;

namespace ElvaLor.Client.Model
{
    /// <summary>
    /// Defines the <see cref="ILocalGameModel" />.
    /// </summary>
    public interface ILocalGameModel
    {
        /// <summary>
        /// Gets the GameCName.
        /// </summary>
        string GameCName { get; }

        /// <summary>
        /// Gets the BundleName.
        /// </summary>
        string BundleName { get; }

        /// <summary>
        /// Gets the MountPath.
        /// </summary>
        string MountPath { get; }

        /// <summary>
        /// Gets the HttpModules.
        /// </summary>
        IReadOnlyList<string> HttpModules { get; }

        /// <summary>
        /// Gets the SupportedJurisdictions.
        /// </summary>
        IReadOnlyList<int> SupportedJurisdictions { get; }
    }
}
