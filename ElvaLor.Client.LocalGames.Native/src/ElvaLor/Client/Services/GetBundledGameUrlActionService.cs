/*
 * Works out the URL of a locally served bundled game as an action. Start checks that the game
 * exists, its bundle is saved and local web server info exists, failing with a numbered error
 * otherwise, then stores the server's base URL. For two developer names it forwards all properties
 * to a developer-specific action and builds the URL from that action's reply; for any other name,
 * or an empty reply, it falls back to the base URL plus any GameUrl already in the properties.
 */
using Ace;
using Ace.ActionsIntents.Actions;
using Ace.Core.Collections;
using Ace.Library.Build.CompilerServices.Attributes.Actions;
using ElvaLor.Client.Model;
using ElvaLor.Client.Serving.Model;

namespace ElvaLor.Client.Services
{
    [RegisterActionService("GetBundledGameUrlActionService", "wbgkp")]
    public class GetBundledGameUrlActionService : AbstractActionService
    {
        readonly ILocalGamesProvider gameStore;
        readonly IResourceBundleProvider bundleProvider;
        readonly ILocalWebServerInfoProvider localWebServerModelStore;
        readonly IActionPerformer actionPerformer;

        public string GameCName
        {
            get
            {
                return Properties.GetString(ActivatorConfigurator.PropertyNameInputGameCName);
            }
        }

        public string GameDeveloperCName
        {
            get
            {
                // A literal key, unlike the other properties, so callers must use exactly
                // GameDeveloperCName.
                return Properties.GetString("GameDeveloperCName");
            }
        }

        public string GameUrl
        {
            get
            {
                return Properties.GetString(ActivatorConfigurator.PropertyNameOutputGameUrl);
            }
            set
            {
                Properties[ActivatorConfigurator.PropertyNameOutputGameUrl] = value;
            }
        }

        public string GameLocalWebServerUrl
        {
            get
            {
                return Properties.GetString(ActivatorConfigurator.PropertyNameOutputGameLocalWebServerUrl);
            }
            set
            {
                Properties[ActivatorConfigurator.PropertyNameOutputGameLocalWebServerUrl] = value;
            }
        }
        public int? HttpVerb
        {
            get
            {
                return Properties.GetNullableInteger(ActivatorConfigurator.PropertyNameHttpVerb);
            }
            set
            {
                Properties[ActivatorConfigurator.PropertyNameHttpVerb] = value;
            }
        }

        public GetBundledGameUrlActionService(ILocalGamesProvider gamesProvider, IResourceBundleProvider bundleProvider, ILocalWebServerInfoProvider serverInfoProvider, IActionPerformer actionPerformer)
        {
            gameStore = gamesProvider;
            this.bundleProvider = bundleProvider;
            this.localWebServerModelStore = serverInfoProvider;
            this.actionPerformer = actionPerformer;
        }

        protected override void Start()
        {
            var gameModel = gameStore.GetGame(GameCName);
            if (gameModel == null)
            {
                SendSystemError(1104, "GetGame");
                return;
            }

            var bundleModel = bundleProvider.GetBundle(gameModel.BundleName);
            // A bundle that exists but is not saved fails with the same code, 1105, as a missing
            // one.
            if (bundleModel == null || !bundleModel.IsSaved)
            {
                SendSystemError(1105, "GetBundle");
                return;
            }

            var localWebServerInfoModel = localWebServerModelStore.GetInfo(GameCName);
            if (localWebServerInfoModel == null)
            {
                SendSystemError(1106, "GetLocalWebServerInfo");
                return;
            }

            // Set before the developer switch so the properties forwarded to the developer action
            // already carry the base URL, and so every later branch can prefix it.
            GameLocalWebServerUrl = string.Format(Models.ActivatorConfigurator.GetBundledGameUrlActionLocalWebServerBaseUrlFormat, localWebServerInfoModel.Scheme, localWebServerInfoModel.Host, localWebServerInfoModel.Port);

            // String cases are compared exactly: "iTech" forwards, but "itech" or a null name
            // takes the default fallback.
            switch (GameDeveloperCName)
            {
                case "iTech":
                    {
                        SendActionCommunicationResponseToCommunicationClient("LocalGames.Native.Iteh.Extensions.W2E.OnlineClient.GetBundledGame");
                        break;
                    }
                case "desf":
                    {
                        SendActionCommunicationResponseToCommunicationClient("LocalGames.Native.Desf.Extensions.W2E.OnlineClient.GetBundledGame");
                        break;
                    }
                default:
                    {
                        SucceedWithFallbackGameUrl();
                        break;
                    }
            }
        }

        void SendActionCommunicationResponseToCommunicationClient(string actionName)
        {
            // The forwarded action is built from this action's properties as a dictionary,
            // including the base URL set above.
            var responseActionModel = new ActionModel(actionName, Properties.ToDictionary());
            // Both delegates are given the same method group; which of the two overloads below
            // each one gets is decided by the compiler from the delegate type of that property.
            responseActionModel.SuccessAction = SendActionCommunicationResponseToCommunicationClient;
            responseActionModel.ErrorAction = SendActionCommunicationResponseToCommunicationClient;

            actionPerformer.PerformAction(responseActionModel);
        }

        void SendActionCommunicationResponseToCommunicationClient(IActionModel _)
        {
            // Ends the action with error code 1111; the reply's content is not looked at.
            SendSystemError(1111, "SendActionCommunicationResponseToCommunicationClient");
        }

        void SendActionCommunicationResponseToCommunicationClient(ActionModel response)
        {
            // Direct casts: a non-string URL, or a verb boxed as anything other than an int or
            // null, throws InvalidCastException.
            var partialUrl = (string)response.GetProperty(ActivatorConfigurator.PropertyNameOutputGameUrl);
            var httpVerb = (int?)response.GetProperty(ActivatorConfigurator.PropertyNameHttpVerb);

            if (string.IsNullOrEmpty(partialUrl))
            {
                SucceedWithFallbackGameUrl();
                return;
            }

            // With base B, separator S and reply URL P, GameUrl becomes B + S + P.
            GameUrl = GameLocalWebServerUrl
                + Models.ActivatorConfigurator.GetBundledGameUrlActionUrlSeparator
                + partialUrl;

            // The reply's verb is copied as it is, null included; only the fallback path defaults
            // it.
            HttpVerb = httpVerb;

            Success();
        }

        /// <summary>
        /// Ends the action with Success, using whatever URL can be built.
        /// </summary>
        void SucceedWithFallbackGameUrl()
        {
            // A GameUrl already in the properties is treated as a path and prefixed with base and
            // separator; otherwise the base URL alone becomes GameUrl.
            if (!string.IsNullOrEmpty(GameUrl))
            {
                GameUrl = GameLocalWebServerUrl
                    + Models.ActivatorConfigurator.GetBundledGameUrlActionUrlSeparator
                    + GameUrl;
            }
            else
            {
                GameUrl = GameLocalWebServerUrl;
            }

            if (!HttpVerb.HasValue)
            {
                // Only an unset verb is replaced; a value already present is kept.
                HttpVerb = 1;
            }

            Success();
        }

        void SendSystemError(int errorCode, string message)
        {
            // Code and message are written before Error so they are in the properties when the
            // action ends.
            Properties[ActivatorConfigurator.PropertyNameOutputErrorCode] = errorCode;
            Properties[ActivatorConfigurator.PropertyNameOutputErrorMessage] = message;

            Error();
        }
    }
}
