/*
 * Holds fixed label strings for analytics about the rating prompt: the request method, each player
 * selection and two trigger reasons.
 */
using System.Runtime.CompilerServices;

namespace ElvaLor.Client.Logic.RateMyApp.Analytics
{
    [ScriptImport]
    public static class RateMyAppGoogleAnalyticsValueObject
    {
        public const string LABEL_RATE_MY_APP_METHOD_IN_APP = "In-App";

        public const string LABEL_RATE_MY_APP_PLAYER_SELECTION_YES = "Yes";
        public const string LABEL_RATE_MY_APP_PLAYER_SELECTION_NO = "No";

        public const string LABEL_RATE_MY_APP_PLAYER_SELECTION_ASK_ME_LATER = "Ask Me Later";
        public const string LABEL_RATE_MY_APP_PLAYER_SELECTION_SEND = "Send";
        public const string LABEL_RATE_MY_APP_PLAYER_SELECTION_CANCEL = "Cancel";

        public const string EXEMPTION_PERIOD_EXPIRED = "Exemption period expired";
        /// <summary>
        /// The count appears only in the label text, and nothing in this class ties it to a number.
        /// </summary>
        public const string MAX_LOGIN_COUNT_REACHED = "Logged in 5 times";
    }
}
