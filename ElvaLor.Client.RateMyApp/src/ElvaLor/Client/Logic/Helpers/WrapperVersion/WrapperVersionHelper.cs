using System.Globalization;

namespace ElvaLor.Client.Logic.Helpers.WrapperVersion {
    /// <summary>
    /// Reads dotted versions such as "3.2.1"; the major part is the number before the first dot.
    /// </summary>
    public sealed class WrapperVersionHelper : IWrapperVersionHelper {
        public bool IsMajorVersionUpdate(string currentVersion, string previousVersion) {
            return GetMajor(currentVersion) > GetMajor(previousVersion);
        }

        private static int GetMajor(string version) {
            return int.Parse(version.Split('.')[0], CultureInfo.InvariantCulture);
        }
    }
}
