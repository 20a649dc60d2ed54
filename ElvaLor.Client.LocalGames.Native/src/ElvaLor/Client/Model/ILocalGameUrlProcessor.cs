namespace ElvaLor.Client.Model
{
    /// <summary>
    /// Defines the <see cref="ILocalGameUrlProcessor" />.
    /// </summary>
    public interface ILocalGameUrlProcessor
    {
        /// <summary>
        /// The ProcessGameUrl.
        /// </summary>
        /// <param name="remoteUrl">The remoteUrl<see cref="string"/>.</param>
        /// <param name="gameCName">The gameCName<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        string ProcessGameUrl(string remoteUrl, string gameCName);
    }
}
