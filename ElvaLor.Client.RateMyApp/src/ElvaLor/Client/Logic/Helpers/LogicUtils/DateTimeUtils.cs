using System;
using System.Globalization;

namespace ElvaLor.Client.Logic.Helpers.LogicUtils {
    /// <summary>
    /// Converts local dates to and from Unix timestamps in seconds, and formats them.
    /// </summary>
    public static class DateTimeUtils {
        public static long ToUnixTimestamp(DateTime date) {
            return new DateTimeOffset(date).ToUnixTimeSeconds();
        }

        public static DateTime FromUnixTimestamp(long timestamp) {
            return DateTimeOffset.FromUnixTimeSeconds(timestamp).LocalDateTime;
        }

        public static string GetFormattedToString(DateTime date, string format) {
            return date.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
