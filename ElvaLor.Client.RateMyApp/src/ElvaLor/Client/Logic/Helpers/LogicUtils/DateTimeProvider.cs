/*
 * Supplies the current local date and time, and today's date at midnight, from the system clock.
 */
using System;

namespace ElvaLor.Client.Logic.Helpers.LogicUtils {
    /// <summary>
    /// The client's local clock.
    /// </summary>
    public sealed class DateTimeProvider : IDateTimeProvider {
        public DateTime GetNow() {
            return DateTime.Now;
        }

        public DateTime GetToday() {
            return DateTime.Today;
        }
    }
}
