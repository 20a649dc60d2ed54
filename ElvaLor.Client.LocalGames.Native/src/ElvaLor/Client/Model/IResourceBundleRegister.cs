using System;
using System.Collections.Generic;

namespace ElvaLor.Client.Model
{
    /// <summary>
    /// Defines the <see cref="IResourceBundleRegister" />.
    /// </summary>
    public interface IResourceBundleRegister
    {
        /// <summary>
        /// The RegisterBundle.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        /// <param name="version">The version<see cref="string"/>.</param>
        /// <param name="sizeInBytes">The sizeInBytes<see cref="int"/>.</param>
        /// <param name="bundleDependencies">The bundleDependencies<see cref="List{string}"/>.</param>
        void RegisterBundle(string bundleName, string version, int sizeInBytes = 0, List<string> bundleDependencies = null);

        /// <summary>
        /// The StartBundleDownload.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        void StartBundleDownload(string bundleName);

        /// <summary>
        /// The OnDownloadFinished.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        void OnDownloadFinished(string bundleName);

        /// <summary>
        /// The OnDownloadFailed.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        void OnDownloadFailed(string bundleName);

        /// <summary>
        /// The StartBundleSaving.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        void StartBundleSaving(string bundleName);

        /// <summary>
        /// The AssignSavedBundleContent.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        /// <param name="savedContent">The savedContent<see cref="ISavedResourceBundleContent"/>.</param>
        void AssignSavedBundleContent(string bundleName, ISavedResourceBundleContent savedContent);

        /// <summary>
        /// The RemoveSavedBundleContent.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        void RemoveSavedBundleContent(string bundleName);
    }

    /// <summary>
    /// Defines the <see cref="ISavedResourceBundleContent" />.
    /// </summary>
    public interface ISavedResourceBundleContent : IDisposable
    {
        /// <summary>
        /// Gets the Version.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Gets the InstallDirectory.
        /// </summary>
        string InstallDirectory { get; }
    }

    /// <summary>
    /// Defines the <see cref="ResourceBundleStateEnum" />.
    /// </summary>
    public enum ResourceBundleStateEnum
    {
        /// <summary>
        /// Defines the Pending.
        /// </summary>
        Pending,

        /// <summary>
        /// Defines the Downloading.
        /// </summary>
        Downloading,

        /// <summary>
        /// Defines the Downloaded.
        /// </summary>
        Downloaded,

        /// <summary>
        /// Defines the Saving.
        /// </summary>
        Saving,

        /// <summary>
        /// Defines the Saved.
        /// </summary>
        Saved
    }
}
