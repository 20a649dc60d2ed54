/*
 * Extends the condition reads with writes in reset/increase and set/unset pairs for the login
 * count, the exemption date, the rated-for-version flag and the yearly prompt count.
 */
using System;

namespace ElvaLor.Client.Logic.RateMyApp
{
    public interface IRateMyAppProxy : IRateMyAppConditionProvider
    {
        void ResetLoginCount();
        void IncreaseLoginCount();
        void SetExemptionDate(DateTime date);
        void UnsetExemptionDate();
        void UnsetAppAlreadyRatedForCurrentVersion();
        void SetApplicationRatedForCurrentVersion();
        void ResetRateMyAppCountPerYear();
        void IncreaseRateMyAppCountPerYear();
    }
}
