/*
 * Provides read-only counters and dates behind the prompt decision, and both dates are nullable,
 * so callers must handle a missing value.
 */
using System;

namespace ElvaLor.Client.Logic.RateMyApp
{
    public interface IRateMyAppConditionProvider
    {
        DateTime? GetRateMyAppYearlyPeriodEnd();
        bool IsAppAlreadyRatedForCurrentVersion();
        int GetRateMyAppCountPerYear();
        DateTime? GetExemptionDate();
        int GetLoginCount();
    }
}
