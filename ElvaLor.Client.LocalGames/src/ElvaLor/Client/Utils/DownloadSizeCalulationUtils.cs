using System;
using Ace;
using App.Strings;

namespace ElvaLor.Client.Utils
{
    /// <summary>
    /// Handling rounding of download sizes
    /// </summary>
    public static class DownloadSizeCalulationUtils
    {
        /// <summary>
        /// The suffix actually appended comes from StringTable.
        /// </summary>
        private const string _mbString = " MB";

        /// <summary>
        /// This function formats download sizes to MBs.
        /// </summary>
        /// <param name="size"> Size of the game in bytes </param>
        /// <returns> 
        /// Returns a string type formatted number combined with a megabyte suffix like 1.3 MB.
        /// The rounding process is Math.ceil(size.Value / 104857.6)/10.
        /// </returns>
        public static string FormatSizeInMBs(int? size)
        {
            // A null size gives the unknown-size text instead of a number.
            if (!size.HasValue)
            {
                return StringTable.GetUnknownSizeText();
            }
            // 104857.6 is 1,048,576 divided by 10, so the value is rounded up to tenths of a
            // megabyte: 1,500,000 bytes / 104857.6 = 14.3, ceiling 15, divided by 10 gives 1.5.
            // Zero gives 0.
            return (MathUtils.Ceiling(size.Value / 104857.6d) / 10) + StringTable.GetMegabyteSuffixText();
        }
    }
}
