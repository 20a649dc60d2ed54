/*
 * Decides whether the rate-my-app prompt should show, reading and updating the proxy's stored
 * counters as it goes, and records why it chose to show. Each ShouldDisplayModal call may reset
 * the yearly window, clear a past exemption date or increase the login count, so it is not a
 * read-only query.
 */
using System;
using ElvaLor.Client.Logic.Helpers.LogicUtils;
using ElvaLor.Client.Logic.Model.Config;
using ElvaLor.Client.Logic.RateMyApp;

namespace ElvaLor.Client.Logic.RateMyApp {
    public sealed class RateMyAppRule : IRateMyAppRule {
        private const int IDEAL_LOGIN_COUNT = 4;
        private const int MAX_YEARLY_DISPLAY_COUNT = 3;
        private readonly IRateMyAppProxy rateMyAppProvider;
        private readonly IDateTimeProvider dateTimeProvider;
        private readonly INativeWrapperConfigurationProvider nativeWrapperConfigurationProvider;
        private string lastModalTriggerReason;

        public RateMyAppRule(
            IRateMyAppProxy rateMyAppProvider,
            IDateTimeProvider dateTimeProvider,
            INativeWrapperConfigurationProvider nativeWrapperConfigurationProvider
            ) {
            this.dateTimeProvider = dateTimeProvider;
            this.nativeWrapperConfigurationProvider = nativeWrapperConfigurationProvider;
            this.rateMyAppProvider = rateMyAppProvider;
            this.lastModalTriggerReason = null;
        }

        public bool ShouldDisplayModal() {
            this.lastModalTriggerReason = null;
            // Any value of IsRMASupported other than true, or an app already rated for this
            // version, ends the check before any stored value changes.
            if (this.nativeWrapperConfigurationProvider.IsRMASupported != true || this.rateMyAppProvider.IsAppAlreadyRatedForCurrentVersion()) {
                return false;
            }

            var today = this.dateTimeProvider.GetToday();
            var rmaYearlyPeriod = this.rateMyAppProvider.GetRateMyAppYearlyPeriodEnd();
            // When no period end is stored, or the stored one has been reached, the yearly count
            // is cleared and a new window starts.
            if (rmaYearlyPeriod == null || today >= rmaYearlyPeriod) {
                this.rateMyAppProvider.ResetRateMyAppCountPerYear();
            }

            // Once the count reaches three shows in the current window, the prompt is blocked
            // until the window ends.
            if (rateMyAppProvider.GetRateMyAppCountPerYear() >= MAX_YEARLY_DISPLAY_COUNT) {
                return false;
            }

            DateTime? exemptionDate = this.rateMyAppProvider.GetExemptionDate();
            // An exemption date takes priority over the login count: once it is reached it is
            // cleared and the prompt shows, and before it nothing shows.
            if (exemptionDate != null && today >= exemptionDate) {
                this.rateMyAppProvider.UnsetExemptionDate();
                this.lastModalTriggerReason = Token.LIBRARY_LOGIC_MY_APP_MODAL_TRIGGER_REASON_ASKED_FOR_LATER_MODAL_DELAY_OVER;
                return true;
            } else if (exemptionDate != null && today < exemptionDate) {
                return false;
            }

            int loginCount = rateMyAppProvider.GetLoginCount();
            // Example: starting from a count of 0, the calls at counts 0 to 3 each add one and
            // return false, so the fifth call sees 4 and returns true without increasing the
            // count.
            if (loginCount == IDEAL_LOGIN_COUNT) {
                this.lastModalTriggerReason = Token.LIBRARY_LOGIC_MY_APP_MODAL_TRIGGER_REASON_ACTIVE_USER;
                return true;
            }

            // if we reach this point, it means that the user is still not eligible to receive the RMA popup.
            rateMyAppProvider.IncreaseLoginCount();
            return false;
        }

        public string GetLastModalTriggerReason() {
            return lastModalTriggerReason;
        }

        public bool HasUserLoggedInMaxLoginTimes() {
            return this.rateMyAppProvider.GetLoginCount() >= IDEAL_LOGIN_COUNT;
        }
    }
}
