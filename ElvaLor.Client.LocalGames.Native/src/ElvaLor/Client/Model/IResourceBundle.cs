using System;
using System.Collections.Generic;

namespace ElvaLor.Client.Model
{
    /// <summary>
    /// Defines the <see cref="IResourceBundle" />.
    /// </summary>
    public interface IResourceBundle
    {
        /// <summary>
        /// Gets the BundleName.
        /// </summary>
        string BundleName { get; }

        /// <summary>
        /// Gets the Version.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Gets the SizeInBytes.
        /// </summary>
        int SizeInBytes { get; }

        /// <summary>
        /// Gets the BundleDependencies.
        /// </summary>
        List<string> BundleDependencies { get; }

        /// <summary>
        /// Gets the State.
        /// </summary>
        ResourceBundleStateEnum State { get; }

        /// <summary>
        /// Gets a value indicating whether IsDownloaded.
        /// </summary>
        bool IsDownloaded { get; }

        /// <summary>
        /// Gets a value indicating whether IsSaved.
        /// </summary>
        bool IsSaved { get; }

        /// <summary>
        /// Gets a value indicating whether IsUpToDate.
        /// </summary>
        bool IsUpToDate { get; }
    }
}
