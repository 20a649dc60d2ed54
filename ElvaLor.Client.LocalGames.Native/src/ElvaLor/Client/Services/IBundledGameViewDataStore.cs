using ElvaLor.Client.Logic.Model;

namespace ElvaLor.Client.Services
{
    /// <summary>
    /// Defines the <see cref="IBundledGameViewDataStore" />.
    /// </summary>
    public interface IBundledGameViewDataStore
    {
        /// <summary>
        /// The SetBundledGameData.
        /// </summary>
        /// <param name="gameViewDataModels">The gameViewDataModels<see cref="BundledGameViewDataModel"/>.</param>
        void SetBundledGameData(BundledGameViewDataModel gameViewDataModels);

        /// <summary>
        /// The GetBundledGameData.
        /// </summary>
        /// <param name="gameName">The gameName<see cref="string"/>.</param>
        /// <returns>The <see cref="BundledGameViewDataModel"/>.</returns>
        BundledGameViewDataModel GetBundledGameData(string gameName);

        /// <summary>
        /// The RemoveBundledGameData.
        /// </summary>
        /// <param name="gameName">The gameName<see cref="string"/>.</param>
        void RemoveBundledGameData(string gameName);
    }
}
