namespace ElvaLor.Client.Logic.Helpers.WrapperVersion {
    public interface IWrapperVersionHelper {
        /// <summary>
        /// True when the current version's major part is above the previous one's.
        /// </summary>
        bool IsMajorVersionUpdate(string currentVersion, string previousVersion);
    }
}
