// Stand-in for the Ace client framework's notifications and interactions (not served).
using System.Collections.Generic;
using System.Linq;

namespace Ace.Core.Notifications
{
    public interface INotification
    {
        string Name { get; }
        object Body { get; }
        string Type { get; }
    }

    public interface INotifier
    {
        void SendNotification(string name, object body = null, string type = null);
    }

    public class Notification : INotification
    {
        public Notification(string name, object body, string type)
        {
            Name = name;
            Body = body;
            Type = type;
        }

        public string Name { get; }
        public object Body { get; }
        public string Type { get; }
    }

    /// <summary>
    /// Delivers a notification to every live handler added for its name; the host registers one
    /// for all libraries.
    /// </summary>
    public class NotificationCenter : INotifier
    {
        private readonly List<KeyValuePair<string, Action<INotification>>> handlers = new List<KeyValuePair<string, Action<INotification>>>();

        /// <summary>Raised for every notification sent, before its handlers run.</summary>
        public event Action<INotification> NotificationSent;

        public IDisposable AddHandler(string name, Action<INotification> handler)
        {
            var entry = new KeyValuePair<string, Action<INotification>>(name, handler);
            lock (handlers)
            {
                handlers.Add(entry);
            }

            return new Subscription(() => { lock (handlers) { handlers.Remove(entry); } });
        }

        public void SendNotification(string name, object body = null, string type = null)
        {
            var notification = new Notification(name, body, type);
            NotificationSent?.Invoke(notification);
            List<Action<INotification>> live;
            lock (handlers)
            {
                live = handlers.Where(h => h.Key == name).Select(h => h.Value).ToList();
            }

            foreach (var handler in live)
            {
                handler(notification);
            }
        }

        private sealed class Subscription : IDisposable
        {
            private Action dispose;

            public Subscription(Action dispose)
            {
                this.dispose = dispose;
            }

            public void Dispose()
            {
                dispose?.Invoke();
                dispose = null;
            }
        }
    }
}

namespace Ace.Core.Interactions
{
    using Ace.Core.Notifications;

    /// <summary>Carries interactions from a broker or presenter to the one service or mediator that owns it.</summary>
    public class InteractionRelay
    {
        private readonly Dictionary<string, Action<INotification>> map = new Dictionary<string, Action<INotification>>();

        public void Set(string type, Action<INotification> handler)
        {
            map[type] = handler;
        }

        public void Clear()
        {
            map.Clear();
        }

        public void Relay(string type, object body = null)
        {
            if (map.TryGetValue(type, out var handler))
            {
                handler(new Notification(type, body, type));
            }
        }
    }

    public interface IInteractionObservable
    {
        void SetInteractionRelay(InteractionRelay relay);
    }
}

namespace Ace.Core.Services
{
    /// <summary>Marks a platform broker that an action service drives.</summary>
    public interface IBroker
    {
    }
}
