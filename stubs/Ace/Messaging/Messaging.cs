// Stand-in for the Ace client framework's messaging (not served): the hosted application's
// channel, message routing to actions and the base of every message processor.
using System.Collections.Generic;
using System.Linq;
using Ace.ActionsIntents.Actions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ace.Messaging
{
    public class MessagingConfiguration
    {
        public string Channel { get; set; }
        public Dictionary<string, string> MessageProcessorActionMap { get; set; }
    }

    /// <summary>
    /// Reads the message body that the channel hands in, and answers the sender through the
    /// action's outcome.
    /// </summary>
    public abstract class AbstractMessageProcessingActionService : AbstractActionService
    {
        public const string RequestBodyProperty = "MessageBody";
        public const string ResponseBodyProperty = "ResponseBody";
        public const string ErrorCodeProperty = "ErrorCode";
        public const string ErrorMessageProperty = "ErrorMessage";

        protected object RequestBody => Properties.GetValue(RequestBodyProperty);

        protected override void Start()
        {
            ProcessMessage();
        }

        protected abstract void ProcessMessage();

        protected void SendSuccessResponse(object body)
        {
            Properties[ResponseBodyProperty] = body;
            Success();
        }

        protected void SendErrorResponse(int code, string message)
        {
            Properties[ErrorCodeProperty] = code;
            Properties[ErrorMessageProperty] = message;
            Error();
        }
    }

    /// <summary>
    /// The hosted application's side of messaging: a message (channel, type, JSON body) goes to
    /// the action its library maps it to, and the answer, like any message a library sends, comes
    /// back through MessageToHosted as one JSON text.
    /// </summary>
    public class HostedApplicationChannel
    {
        private readonly IActionPerformer actionPerformer;
        private readonly List<MessagingConfiguration> configurations = new List<MessagingConfiguration>();

        public HostedApplicationChannel(IActionPerformer actionPerformer)
        {
            this.actionPerformer = actionPerformer;
        }

        public event Action<string> MessageToHosted;

        public void Declare(MessagingConfiguration configuration)
        {
            configurations.Add(configuration);
        }

        /// <summary>Takes a message as the hosted application posts it: {channel, type, id, body}.</summary>
        public void Post(string message)
        {
            var json = JObject.Parse(message);
            var channel = (string)json["channel"];
            var type = (string)json["type"];
            var id = json["id"];
            var actionName = configurations
                .Where(c => c.Channel == channel && c.MessageProcessorActionMap != null && c.MessageProcessorActionMap.ContainsKey(type))
                .Select(c => c.MessageProcessorActionMap[type])
                .LastOrDefault();
            var response = new JObject { ["channel"] = channel, ["type"] = type, ["id"] = id };
            if (actionName == null)
            {
                Answer(response, false, null, 0, "unknown message " + channel + "/" + type);
                return;
            }

            var action = new ActionModel(actionName, new Dictionary<string, object>
            {
                [AbstractMessageProcessingActionService.RequestBodyProperty] = json["body"] ?? JValue.CreateNull()
            });
            action.SuccessAction = a => Answer(response, true, a.GetProperty(AbstractMessageProcessingActionService.ResponseBodyProperty), 0, null);
            action.ErrorAction = a => Answer(response, false, null, Convert.ToInt32(a.GetProperty(AbstractMessageProcessingActionService.ErrorCodeProperty) ?? 0), (string)a.GetProperty(AbstractMessageProcessingActionService.ErrorMessageProperty));
            actionPerformer.PerformAction(action);
        }

        /// <summary>Sends a message of a library's own to the hosted application.</summary>
        public void SendToHosted(string channel, string type, object body)
        {
            Send(new JObject { ["channel"] = channel, ["type"] = type, ["body"] = ToToken(body) });
        }

        private void Answer(JObject response, bool success, object body, int errorCode, string errorMessage)
        {
            response["success"] = success;
            if (success)
            {
                response["body"] = ToToken(body);
            }
            else
            {
                response["errorCode"] = errorCode;
                response["errorMessage"] = errorMessage;
            }

            Send(response);
        }

        private void Send(JObject message)
        {
            MessageToHosted?.Invoke(message.ToString(Formatting.None));
        }

        private static JToken ToToken(object body)
        {
            return body == null ? JValue.CreateNull() : body as JToken ?? JToken.FromObject(body);
        }
    }
}
