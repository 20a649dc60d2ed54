/*
 * Runs one Ace host from a JSON settings object and drives it from a line-by-line JSON protocol.
 * The constructor wires every host event to the output before loading libraries, so lines raised
 * while loading and building appear too, and resolves the widget factory and modal prompt only
 * after Build. Execute then parses each line, picks one kind of command and reports failures as
 * error lines instead of throwing. Gesture lets a line press a view's public method by name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Ace.ActionsIntents.Actions;
using Ace.ActionsIntents.Intents;
using Ace.Announcements.Modals.ModalPrompt;
using Ace.Hosting;
using Ace.Widgets.Container;
using Ace.Widgets.Variants;
using Microsoft.Extensions.DependencyInjection;
using Platform;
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
        /// <summary>
        /// Takes each output line, already compact JSON; Program passes Console.WriteLine.
        /// </summary>
        private readonly Action<string> output;

        public CommandHost(JObject settings, Action<string> output)
        {
            this.output = output;
            // Only the "configuration" section reaches the library host; "libraries" is read
            // below.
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
            // A message that isn't a JSON object throws from JObject.Parse inside this handler.
            Host.HostedApplication.MessageToHosted += message => Write(new JObject { ["message"] = JObject.Parse(message) });
            // The concrete factory and its interface resolve to one instance, so the widgets that
            // libraries build through the interface raise WidgetChanged on the instance subscribed
            // below.
            Host.Container.AddSingleton(sp => new WidgetVariantLifetimeManagerFactory(sp));
            Host.Container.AddSingleton<IWidgetVariantLifetimeManagerFactory>(sp => sp.GetRequiredService<WidgetVariantLifetimeManagerFactory>());
            // Same pattern: the concrete types are resolved after Build to subscribe, and the
            // interface must give the same instance.
            Host.Container.AddSingleton<ModalPrompt>().AddSingleton<IModalPrompt>(sp => sp.GetRequiredService<ModalPrompt>());
            Host.Container.AddSingleton<IntentPerformer>().AddSingleton<IIntentPerformer>(sp => sp.GetRequiredService<IntentPerformer>());
            Host.Container.AddPlatformStandIns(Host);
            // A missing "libraries" entry loads nothing; each entry is an assembly name for
            // Assembly.Load.
            foreach (var library in settings["libraries"] ?? new JArray())
            {
                Host.Load(Assembly.Load((string)library));
            }

            // Build runs after all loads, and services are resolved only after it.
            Host.Build();
            Widgets = Host.Services.GetRequiredService<WidgetVariantLifetimeManagerFactory>();
            Modals = Host.Services.GetRequiredService<ModalPrompt>();
            Widgets.WidgetChanged += (widget, shown) => Write(new JObject { ["widget"] = widget.Id, ["shown"] = shown, ["view"] = ToToken(widget.Presenter) });
            Modals.ModalChanged += (modal, shown) => Write(new JObject { ["modal"] = ToToken(modal), ["shown"] = shown });
            Host.Services.GetRequiredService<IntentPerformer>().IntentPerformed += intent => Write(new JObject { ["intent"] = intent.Name, ["properties"] = ToToken(intent.Properties) });
        }

        public WidgetVariantLifetimeManagerFactory Widgets { get; }
        public ModalPrompt Modals { get; }

        public LibraryHost Host { get; }

        public static CommandHost FromFile(string path, Action<string> output)
        {
            return new CommandHost(JObject.Parse(File.ReadAllText(path)), output);
        }

        /// <summary>
        /// Runs one command: {"message": {channel, type, id, body}}, {"action": name, "properties": {}}
        /// {"notification": name, "body": any, "type": text}, {"widget": configuration alias} or
        /// {"gesture": name, "text": typed text}.
        /// </summary>
        public void Execute(string line)
        {
            try
            {
                var command = JObject.Parse(line);
                // Keys are tried in this order and the first present wins, so
                // {"action":"a","widget":"w"} performs only the action.
                if (command["message"] is JObject message)
                {
                    Host.HostedApplication.Post(message.ToString(Formatting.None));
                }
                else if (command["action"] != null)
                {
                    // Missing properties become an empty dictionary, never null.
                    var properties = command["properties"]?.ToObject<Dictionary<string, object>>() ?? new Dictionary<string, object>();
                    Host.Actions.PerformAction(new ActionModel((string)command["action"], properties));
                }
                else if (command["widget"] != null)
                {
                    var alias = (string)command["widget"];
                    // The alias serves as both variant name and type; the build is started without
                    // waiting, so its outcome arrives later as a widget line.
                    Widgets.BuildAsync(new WidgetVariantBuildModel { VariantName = alias, VariantType = alias }, new DisposableContainer()).Start();
                }
                else if (command["gesture"] != null)
                {
                    Gesture((string)command["gesture"], (string)command["text"]);
                }
                else if (command["notification"] != null)
                {
                    // ToValue unwraps a scalar body, e.g. 5 arrives as a long 5, while objects and
                    // arrays stay JTokens.
                    Host.Notifications.SendNotification((string)command["notification"], ToValue(command["body"]), (string)command["type"]);
                }
                else
                {
                    Write(new JObject { ["error"] = "unknown command", ["command"] = command });
                }
            }
            catch (Exception e)
            {
                // Every failure, including bad JSON, becomes one error line, and the caller goes
                // on to the next command.
                Write(new JObject { ["error"] = e.Message });
            }
        }

        public void Dispose()
        {
            Host.Dispose();
        }

        /// <summary>A user's gesture: the newest live widget whose view offers it takes it, else the newest modal.</summary>
        private void Gesture(string name, string text)
        {
            // The last matching widget in the factory's list wins; GetMethod throws
            // AmbiguousMatchException when the name is overloaded, and Execute reports that as an
            // error.
            var widget = Widgets.Widgets.LastOrDefault(w => w.Presenter?.GetType().GetMethod(name) != null);
            // With no widget offering the gesture, the modal prompt gets it.
            object target = widget?.Presenter ?? (object)Modals;
            var method = target.GetType().GetMethod(name) ?? throw new InvalidOperationException("no view takes " + name);
            // One-parameter methods get the text and others get no arguments:
            // {"gesture":"Type","text":"hi"} calls Type("hi"), and a missing text passes null.
            method.Invoke(target, method.GetParameters().Length == 1 ? new object[] { text } : null);
            Write(new JObject { ["gesture"] = name, ["widget"] = widget?.Id, ["view"] = ToToken(widget?.Presenter) });
        }

        private void Write(JObject line)
        {
            output(line.ToString(Formatting.None));
        }

        private static object ToValue(JToken token)
        {
            // Also returns null for a missing token or a JSON null.
            return token is JValue value ? value.Value : token;
        }

        private static JToken ToToken(object value)
        {
            try
            {
                // JTokens pass through as they are; anything else is serialised.
                return value == null ? JValue.CreateNull() : value as JToken ?? JToken.FromObject(value);
            }
            catch (Exception)
            {
                // Objects that fail to serialise fall back to their ToString text.
                return value.ToString();
            }
        }
    }
}
