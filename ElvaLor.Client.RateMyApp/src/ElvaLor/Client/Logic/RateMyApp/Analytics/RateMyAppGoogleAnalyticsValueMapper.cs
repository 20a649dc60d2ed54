/*
 * Translates rate-my-app enum values into the fixed strings sent with analytics notifications.
 * Values with no mapping come back as null, and each mediator checks for that before sending.
 */
using ElvaLor.Client.Logic.RateMyApp.Enums;

namespace ElvaLor.Client.Logic.RateMyApp.Analytics {
    public class RateMyAppGoogleAnalyticsValueMapper {
        public static string GetPlayerSelection(RateMyAppPlayerSelectionEnum playerSelection) {
            switch (playerSelection) {
                case RateMyAppPlayerSelectionEnum.Yes:
                    return Token.RMA_GOOGLE_ANALYTICS_PLAYER_SELECTION_YES_VALUE;
                case RateMyAppPlayerSelectionEnum.No:
                    return Token.RMA_GOOGLE_ANALYTICS_PLAYER_SELECTION_NO_VALUE;
                case RateMyAppPlayerSelectionEnum.AskMeLater:
                    return Token.RMA_GOOGLE_ANALYTICS_PLAYER_SELECTION_ASK_ME_LATER_VALUE;
                case RateMyAppPlayerSelectionEnum.Send:
                    return Token.RMA_GOOGLE_ANALYTICS_PLAYER_SELECTION_SEND_VALUE;
                case RateMyAppPlayerSelectionEnum.Cancel:
                    return Token.RMA_GOOGLE_ANALYTICS_PLAYER_SELECTION_CANCEL_VALUE;
                // Any selection outside the five listed cases, such as an undefined cast value,
                // gives null.
                default: return null;
            }
        }

        public static string GetMethod(RateMyAppMethodEnum method) {
            switch (method) {
                case RateMyAppMethodEnum.InApp:
                    return Token.RMA_GOOGLE_ANALYTICS_METHOD_IN_APP_VALUE;
                // InApp is the only method with a mapping; every other value gives null, and then
                // no method is tracked.
                default: return null;
            }
        }
    }
}
