/*
 * Keeps the rate-my-app counters and dates in local platform storage, with one storage property
 * per value: login count, yearly show count, yearly period end, exemption date and the
 * rated-for-this-version flag. Dates are stored as Unix timestamps through DateTimeUtils and read
 * back as nullable DateTime values. Resetting the yearly count also starts a new yearly window
 * from today, so the two values change together.
 */
using System;
using ElvaLor.Client.Logic.Enums;
using ElvaLor.Client.Logic.Helpers.LogicUtils;
using ElvaLor.Client.Logic.Model.Storage;
using ElvaLor.Client.Logic.Platform.Storage;

namespace ElvaLor.Client.Logic.RateMyApp {
    public sealed class RateMyAppProxy : IRateMyAppProxy, IRateMyAppConditionProvider {
        /// <summary>
        /// The yearly window ends 365 days after the day it is reset.
        /// </summary>
        private const int YEARLY_PERIOD_LENGTH_IN_DAYS = 365;

        /// <summary>
        /// Supplies today's date as the start of each new yearly window.
        /// </summary>
        private readonly IDateTimeProvider dateTimeProvider;

        private StoragePropertyLong rateMyAppYearlyPeriodEndStorageProperty;
        private StoragePropertyInt loginCountStorageProperty;
        private StoragePropertyInt rateMyAppCountPerYearStorageProperty;
        private StoragePropertyBool alreadyRatedForCurrentVersionStorageProperty;
        private StoragePropertyLong exemptionDateStorageProperty;

        public RateMyAppProxy(IPlatformStorage storage, IDateTimeProvider dateTimeProvider) {
            this.dateTimeProvider = dateTimeProvider;
            // Every property lives in LOCAL storage; the counts and the dates default to 0, and
            // the rated flag defaults to false.
            this.loginCountStorageProperty = new StoragePropertyInt(Token.RMA_USER_LOGIN_COUNT_KEY, StorageLocationEnum.LOCAL, storage, 0);
            this.rateMyAppYearlyPeriodEndStorageProperty = new StoragePropertyLong(Token.RM_YEARLY_PERIOD_END_KEY, StorageLocationEnum.LOCAL, storage, 0);
            this.rateMyAppCountPerYearStorageProperty = new StoragePropertyInt(Token.YEARLY_APP_SHOW_COUNT_KEY, StorageLocationEnum.LOCAL, storage, 0);
            this.alreadyRatedForCurrentVersionStorageProperty = new StoragePropertyBool(Token.ALREADY_RATED_FOR_CURRENT_VERSION_KEY, StorageLocationEnum.LOCAL, storage, false);
            this.exemptionDateStorageProperty = new StoragePropertyLong(Token.EXEMPTION_DATE_KEY, StorageLocationEnum.LOCAL, storage, 0);
        }

        public DateTime? GetExemptionDate() {
            // HasValue is checked first, so an unset exemption reads as null.
            if (!this.exemptionDateStorageProperty.HasValue) {
                return null;
            }
            return DateTimeUtils.FromUnixTimestamp(exemptionDateStorageProperty.Value);
        }

        public void SetExemptionDate(DateTime date) {
            // The date is stored as a Unix timestamp, the inverse of the conversion
            // GetExemptionDate uses.
            this.exemptionDateStorageProperty.SetValue(DateTimeUtils.ToUnixTimestamp(date));
        }

        public void UnsetExemptionDate() {
            this.exemptionDateStorageProperty.RemoveValue();
        }

        public DateTime? GetRateMyAppYearlyPeriodEnd() {
            if (!this.rateMyAppYearlyPeriodEndStorageProperty.HasValue) {
                return null;
            }
            return DateTimeUtils.FromUnixTimestamp(rateMyAppYearlyPeriodEndStorageProperty.Value);
        }

        public int GetRateMyAppCountPerYear() {
            return this.rateMyAppCountPerYearStorageProperty.Value;
        }

        public void IncreaseRateMyAppCountPerYear() {
            // Reads the current count and writes it back plus one; for example, 2 becomes 3.
            this.rateMyAppCountPerYearStorageProperty.SetValue(this.rateMyAppCountPerYearStorageProperty.Value + 1);
        }

        public void ResetRateMyAppCountPerYear() {
            // The count is removed and the period end is moved in the same call, so a reset always
            // starts a fresh 365-day window.
            this.rateMyAppCountPerYearStorageProperty.RemoveValue();
            this.SetRMAYearlyEndPeriodForToday();
        }

        private void SetRMAYearlyEndPeriodForToday() {
            // Example: for today D, the period end becomes D plus 365 days, so ShouldDisplayModal
            // resets the window again on or after that day.
            DateTime nextYearlyPeriodEnd = this.dateTimeProvider.GetToday().AddDays(YEARLY_PERIOD_LENGTH_IN_DAYS);
            this.rateMyAppYearlyPeriodEndStorageProperty.SetValue(DateTimeUtils.ToUnixTimestamp(nextYearlyPeriodEnd));
        }

        public void IncreaseLoginCount() {
            // RateMyAppRule calls this on each check that does not show the prompt.
            this.loginCountStorageProperty.SetValue(this.loginCountStorageProperty.Value + 1);
        }

        public void ResetLoginCount() {
            // TrackApplicationVersionActionService calls this when no wrapper version is cached or
            // the version has a major update.
            this.loginCountStorageProperty.RemoveValue();
        }

        public int GetLoginCount() {
            return this.loginCountStorageProperty.Value;
        }

        public bool IsAppAlreadyRatedForCurrentVersion() {
            return this.alreadyRatedForCurrentVersionStorageProperty.Value;
        }

        public void SetApplicationRatedForCurrentVersion() {
            // RateMyAppRule stops showing the prompt while this flag is true.
            this.alreadyRatedForCurrentVersionStorageProperty.SetValue(true);
        }

        public void UnsetAppAlreadyRatedForCurrentVersion() {
            this.alreadyRatedForCurrentVersionStorageProperty.RemoveValue();
        }
    }
}
