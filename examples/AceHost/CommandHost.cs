using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Ace.ActionsIntents.Actions;
using Ace.Hosting;
using LocalGames.Platform;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AceHost
{
    /// <summary>
    /// Loads the libraries that the settings name into one Ace host, then takes one JSON command
    /// at a time and writes every response, action result, notification and log line as one JSON
    /// line.
    /// </summary>
    public class CommandHost : IDisposable
    {
        private readonly Action<string> output;

        public CommandHost(JObject settings, Action<string> output)
        {
            this.output = output;
            Host = new LibraryHost((JObject)settings["configuration"]);
            Host.Notifications.NotificationSent += n => Write(new JObject { ["notification"] = n.Name, ["body"] = ToToken(n.Body), ["type"] = n.Type });
            Host.Logger.LineLogged += (level, message, name) => Write(new JObject { ["log"] = level, ["name"] = name, ["message"] = message });
            Host.Actions.ActionFinished += (action, succeeded, reason) => Write(new JObject
            {
                ["action"] = action.Name,
                ["result"] = succeeded ? "success" : "error",
                ["reason"] = reason,
                ["properties"] = ToToken(action.Properties)
            });
            Host.HostedApplication.MessageToHosted += message => Write(new JObject { ["message"] = JObject.Parse(message) });
            if (settings["configuration"]?["LocalGamesPlatform"] is JObject localGames)
            {
                Host.Container.AddLocalGamesPlatform(Path.Combine(AppContext.BaseDirectory, (string)localGames["StoreFolder"]), Path.Combine(AppContext.BaseDirectory, (string)localGames["InstallFolder"]));
            }

            foreach (var library in settings["libraries"] ?? new JArray())
            {
                Host.Load(Assembly.Load((string)library));
            }

            Host.Build();
        }

        public LibraryHost Host { get; }

        public static CommandHost FromFile(string path, Action<string> output)
        {
            return new CommandHost(JObject.Parse(File.ReadAllText(path)), output);
        }

        /// <summary>
        /// Runs one command: {"message": {channel, type, id, body}}, {"action": name, "properties": {}}
        /// or {"notification": name, "body": any, "type": text}.
        /// </summary>
        public void Execute(string line)
        {
            try
            {
                var command = JObject.Parse(line);
                if (command["message"] is JObject message)
                {
                    Host.HostedApplication.Post(message.ToString(Formatting.None));
                }
                else if (command["action"] != null)
                {
                    var properties = command["properties"]?.ToObject<Dictionary<string, object>>() ?? new Dictionary<string, object>();
                    Host.Actions.PerformAction(new ActionModel((string)command["action"], properties));
                }
                else if (command["notification"] != null)
                {
                    Host.Notifications.SendNotification((string)command["notification"], ToValue(command["body"]), (string)command["type"]);
                }
                else
                {
                    Write(new JObject { ["error"] = "unknown command", ["command"] = command });
                }
            }
            catch (Exception e)
            {
                Write(new JObject { ["error"] = e.Message });
            }
        }

        public void Dispose()
        {
            Host.Dispose();
        }

        private void Write(JObject line)
        {
            output(line.ToString(Formatting.None));
        }

        private static object ToValue(JToken token)
        {
            return token is JValue value ? value.Value : token;
        }

        private static JToken ToToken(object value)
        {
            try
            {
                return value == null ? JValue.CreateNull() : value as JToken ?? JToken.FromObject(value);
            }
            catch (Exception)
            {
                return value.ToString();
            }
        }
    }
}
