// Stand-in for the Ace client framework's actions (not served): configurations, models, the
// performer and the base of every action service.
using System.Collections.Generic;
using System.Linq;
using Ace.Core.Collections;
using Ace.Core.Interactions;
using Ace.Core.Notifications;

namespace Ace.Core.Collections
{
    /// <summary>An action's properties, read through typed getters.</summary>
    public class PropertyCollection : Dictionary<string, object>
    {
        public PropertyCollection(IDictionary<string, object> properties)
            : base(properties ?? new Dictionary<string, object>())
        {
        }

        public object GetValue(string name)
        {
            return name != null && TryGetValue(name, out var value) ? value : null;
        }

        public string GetString(string name)
        {
            return GetValue(name)?.ToString();
        }

        public bool GetBoolean(string name)
        {
            var value = GetValue(name);
            return value != null && Convert.ToBoolean(value is Newtonsoft.Json.Linq.JValue jValue ? jValue.Value : value);
        }

        public int? GetNullableInteger(string name)
        {
            var value = GetValue(name);
            if (value is Newtonsoft.Json.Linq.JValue jValue)
            {
                value = jValue.Value;
            }

            return value == null ? (int?)null : Convert.ToInt32(value);
        }

        public Dictionary<string, object> ToDictionary()
        {
            return new Dictionary<string, object>(this);
        }
    }
}

namespace Ace.ActionsIntents.Actions
{
    public class ActionConfiguration
    {
        public string Name { get; set; }
        public string Performer { get; set; }
        public string PlatformPerformer { get; set; }
        public string[] RequiredProperties { get; set; }
        public string[] Validators { get; set; }
        public Dictionary<string, object> DefaultProperties { get; set; }
    }

    public interface IActionModel
    {
        string Name { get; }
        Dictionary<string, object> Properties { get; }
        object GetProperty(string name);
    }

    public class ActionModel : IActionModel
    {
        public ActionModel(string name)
            : this(name, null)
        {
        }

        public ActionModel(string name, Dictionary<string, object> properties)
        {
            Name = name;
            Properties = properties ?? new Dictionary<string, object>();
        }

        public string Name { get; }
        public Dictionary<string, object> Properties { get; private set; }
        public Action<ActionModel> SuccessAction { get; set; }
        public Action<ActionModel> ErrorAction { get; set; }
        public Action<ActionModel> CompletionAction { get; set; }

        public object GetProperty(string name)
        {
            return Properties.TryGetValue(name, out var value) ? value : null;
        }

        public void SetProperty(string name, object value)
        {
            Properties[name] = value;
        }

        internal void Finish(bool succeeded, Dictionary<string, object> properties)
        {
            Properties = properties;
            (succeeded ? SuccessAction : ErrorAction)?.Invoke(this);
            CompletionAction?.Invoke(this);
        }
    }

    public interface IActionPerformer
    {
        void PerformAction(ActionModel action);
    }

    public abstract class AbstractActionService
    {
        private readonly List<IDisposable> notificationSubscriptions = new List<IDisposable>();
        private NotificationCenter notificationCenter;
        private ActionModel model;

        protected AbstractActionService()
        {
            InteractionRelay = new InteractionRelay();
        }

        protected PropertyCollection Properties { get; private set; } = new PropertyCollection(null);

        protected InteractionRelay InteractionRelay { get; }

        /// <summary>Runs the service for one action: its maps are set, then Start is called.</summary>
        internal void Perform(ActionModel model, NotificationCenter notificationCenter)
        {
            this.model = model;
            this.notificationCenter = notificationCenter;
            Properties = new PropertyCollection(model.Properties);
            InteractionRelay.Clear();
            SetNotificationMap();
            SetInteractionMap();
            Start();
        }

        protected abstract void Start();

        protected virtual void SetNotificationMap()
        {
        }

        protected virtual void SetInteractionMap()
        {
        }

        protected void AddNotification(string name, Action<INotification> handler)
        {
            notificationSubscriptions.Add(notificationCenter.AddHandler(name, handler));
        }

        protected void AddInteraction(string type, Action<INotification> handler)
        {
            InteractionRelay.Set(type, handler);
        }

        protected void SendNotification(string name, object body = null, string type = null)
        {
            notificationCenter.SendNotification(name, body, type);
        }

        protected void Success()
        {
            Finish(true);
        }

        protected void Error()
        {
            Finish(false);
        }

        private void Finish(bool succeeded)
        {
            var finished = model;
            if (finished == null)
            {
                return;
            }

            model = null;
            notificationSubscriptions.ForEach(s => s.Dispose());
            notificationSubscriptions.Clear();
            finished.Finish(succeeded, Properties.ToDictionary());
        }
    }

    /// <summary>
    /// Performs actions declared in the loaded libraries' manifests; the host registers it.
    /// </summary>
    public class ActionPerformer : IActionPerformer
    {
        private readonly Func<IServiceProvider> provider;
        private readonly NotificationCenter notificationCenter;
        private readonly List<ActionConfiguration> configurations = new List<ActionConfiguration>();

        public ActionPerformer(Func<IServiceProvider> provider, NotificationCenter notificationCenter)
        {
            this.provider = provider;
            this.notificationCenter = notificationCenter;
        }

        /// <summary>Raised when an action ends: the model, whether it succeeded, and why it failed when the host refused it.</summary>
        public event Action<ActionModel, bool, string> ActionFinished;

        public IReadOnlyList<ActionConfiguration> Configurations => configurations;

        public void Declare(IEnumerable<ActionConfiguration> actions)
        {
            configurations.AddRange(actions);
        }

        public void PerformAction(ActionModel action)
        {
            var configuration = configurations.LastOrDefault(c => c.Name == action.Name);
            if (configuration == null)
            {
                Refuse(action, "undeclared action");
                return;
            }

            var missing = (configuration.RequiredProperties ?? new string[0]).FirstOrDefault(p => !action.Properties.ContainsKey(p));
            if (missing != null)
            {
                Refuse(action, "missing property " + missing);
                return;
            }

            foreach (var property in configuration.DefaultProperties ?? new Dictionary<string, object>())
            {
                if (!action.Properties.ContainsKey(property.Key))
                {
                    action.Properties[property.Key] = property.Value;
                }
            }

            if (!(provider().GetServiceByAlias(configuration.Performer) is AbstractActionService service))
            {
                Refuse(action, "no performer " + configuration.Performer);
                return;
            }

            var success = action.SuccessAction;
            var error = action.ErrorAction;
            action.SuccessAction = a => { ActionFinished?.Invoke(a, true, null); success?.Invoke(a); };
            action.ErrorAction = a => { ActionFinished?.Invoke(a, false, null); error?.Invoke(a); };
            service.Perform(action, notificationCenter);
        }

        private void Refuse(ActionModel action, string reason)
        {
            ActionFinished?.Invoke(action, false, reason);
            action.Finish(false, action.Properties);
        }
    }
}
