/*
 * Carries a single settable rating method, a RateMyAppMethodEnum value.
 */
using ElvaLor.Client.Logic.RateMyApp.Enums;

namespace ElvaLor.Client.Logic.RateMyApp.Models {
    public sealed class RequestAppRatingMessageModel {
        public RateMyAppMethodEnum Method { get; set; }
    }
}
