using System.Collections.Generic;
using Microsoft.Extensions.FileProviders;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Defines the <see cref="ILocalGameFileProviderFactory" />.
    /// </summary>
    public interface ILocalGameFileProviderFactory
    {
        /// <summary>
        /// The GetOnDemandResourcesFileProvider.
        /// </summary>
        /// <param name="mountPath">The mountPath<see cref="string"/>.</param>
        /// <returns>The <see cref="IFileProvider"/>.</returns>
        IFileProvider GetOnDemandResourcesFileProvider(string mountPath);

        /// <summary>
        /// The GetZipResourcesFileProvider.
        /// </summary>
        /// <param name="mountPath">The mountPath<see cref="string"/>.</param>
        /// <param name="zipsPath">The zipsPath<see cref="List{string}"/>.</param>
        /// <returns>The <see cref="IFileProvider"/>.</returns>
        IFileProvider GetZipResourcesFileProvider(string mountPath, List< string > zipsPath);

        /// <summary>
        /// The GetZipResourcesFileProvider.
        /// </summary>
        /// <param name="mountPath">The mountPath<see cref="string"/>.</param>
        /// <param name="zipPath">The zipPath<see cref="string"/>.</param>
        /// <returns>The <see cref="IFileProvider"/>.</returns>
        IFileProvider GetZipResourcesFileProvider(string mountPath, string zipPath);
    }
}
