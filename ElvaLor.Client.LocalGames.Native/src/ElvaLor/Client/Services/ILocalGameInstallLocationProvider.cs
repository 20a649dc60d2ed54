using System.Collections.Generic;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Defines the <see cref="ILocalGameInstallLocationProvider" />.
    /// </summary>
    public interface ILocalGameInstallLocationProvider
    {
        /// <summary>
        /// The GetGameInstallDirectory.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        string GetGameInstallDirectory(string bundleName);

        /// <summary>
        /// The GetGameInstallFile.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        string GetGameInstallFile(string bundleName);

        /// <summary>
        /// The GetGameAllInstallFiles.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        /// <param name="bundleDependencies">The bundleDependencies<see cref="List{string}"/>.</param>
        /// <returns>The <see cref="List{string}"/>.</returns>
        List<string> GetGameAllInstallFiles(string bundleName, List< string > bundleDependencies);

        /// <summary>
        /// The GetGameVersionFileSubPath.
        /// </summary>
        /// <param name="bundleName">The bundleName<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        string GetGameVersionFileSubPath(string bundleName);
    }
}
