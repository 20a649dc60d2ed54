using System;

namespace ElvaLor.Client.Logic.Helpers.LogicUtils {
    /// <summary>
    /// The clock the logic reads.
    /// </summary>
    public interface IDateTimeProvider {
        DateTime GetNow();
        /// <summary>
        /// Today at midnight.
        /// </summary>
        DateTime GetToday();
    }
}
