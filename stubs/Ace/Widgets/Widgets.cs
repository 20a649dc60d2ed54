// Stand-in for the Ace client framework's widgets (not served): configurations, presenters,
// mediators and the variant lifetime manager that builds a widget from its configuration alias
// and tears it down with the container it was given.
using System.Collections.Generic;
using System.Linq;
using Ace.Core.Interactions;
using Ace.Core.Notifications;
using Ace.Variants.Lifetime;
using Ace.Widgets.Configuration;
using Ace.Widgets.Container;
using Ace.Widgets.Mediators;
using Ace.Widgets.Presentation;

namespace Ace.Widgets.Presentation
{
    /// <summary>A widget's view; it may take an interaction relay (IInteractionObservable).</summary>
    public interface IWidgetPresenter
    {
    }
}

namespace Ace.Widgets.Configuration
{
    /// <summary>Names a widget and the aliases of its mediator and presenter.</summary>
    public abstract class WidgetConfiguration
    {
        protected string mediatorType;
        protected string presenterType;

        protected WidgetConfiguration(string parentName)
        {
            ParentName = parentName;
        }

        public string ParentName { get; set; }
        public string MediatorType => mediatorType;
        public string PresenterType => presenterType;

        /// <summary>The widget's id: its name under its parent's.</summary>
        public string Id => ParentName == null ? WidgetName : ParentName + "/" + WidgetName;

        protected abstract string WidgetName { get; }
    }
}

namespace Ace.Widgets.Container
{
    /// <summary>Holds what a widget owns; disposing it disposes each, newest first.</summary>
    public class DisposableContainer : IDisposable
    {
        private readonly List<IDisposable> items = new List<IDisposable>();

        public void Add(IDisposable item)
        {
            items.Add(item);
        }

        public void Dispose()
        {
            var owned = items.AsEnumerable().Reverse().ToList();
            items.Clear();
            owned.ForEach(i => i.Dispose());
        }
    }

    /// <summary>The container a widget's mediator resolves services from, by type or alias.</summary>
    public class WidgetServiceContainer : IServiceProvider
    {
        private readonly IServiceProvider provider;

        public WidgetServiceContainer(IServiceProvider provider)
        {
            this.provider = provider;
        }

        public object GetService(Type serviceType) => provider.GetService(serviceType);

        public T GetServiceAsT<T>() => provider.GetServiceAsT<T>();

        public object GetServiceByAlias(string alias) => provider.GetServiceByAlias(alias);
    }
}

namespace Ace.Widgets.Mediators
{
    public interface IWidgetMediator : IDisposable
    {
        void Initialise(WidgetConfiguration configuration, IWidgetPresenter presenter, IServiceProvider container, string widgetId);
    }

    /// <summary>A widget's logic: the presenter's interactions reach it through its relay.</summary>
    public abstract class WidgetMediator<TConfiguration, TPresenter> : IWidgetMediator
    {
        private INotifier notifier;

        protected TConfiguration Configuration { get; private set; }
        protected TPresenter Presenter { get; private set; }
        protected WidgetServiceContainer Container { get; private set; }
        protected DisposableContainer DisposableContainer { get; } = new DisposableContainer();
        protected string WidgetId { get; private set; }
        protected InteractionRelay InteractionRelay { get; } = new InteractionRelay();

        public void Initialise(WidgetConfiguration configuration, IWidgetPresenter presenter, IServiceProvider container, string widgetId)
        {
            Configuration = (TConfiguration)(object)configuration;
            Presenter = (TPresenter)presenter;
            Container = new WidgetServiceContainer(container);
            WidgetId = widgetId;
            notifier = container.GetServiceAsT<INotifier>();
            (presenter as IInteractionObservable)?.SetInteractionRelay(InteractionRelay);
            SetInteractionMap();
            OnInitialise();
        }

        protected virtual void SetInteractionMap()
        {
        }

        protected virtual void OnInitialise()
        {
        }

        protected void AddInteraction(string type, Action<INotification> handler)
        {
            InteractionRelay.Set(type, handler);
        }

        protected void SendNotification(string name, object body = null, string type = null)
        {
            notifier.SendNotification(name, body, type);
        }

        public virtual void Dispose()
        {
            InteractionRelay.Clear();
            DisposableContainer.Dispose();
            (Presenter as IDisposable)?.Dispose();
        }
    }
}

namespace Ace.Variants.Lifetime
{
    /// <summary>Names a widget variant to build: Type is its configuration alias.</summary>
    public class VariantLifetimeManagerConfiguration
    {
        public string Name { get; set; }
        public string Type { get; set; }
    }

    public interface IAsyncVariantLifetimeManager
    {
        void Start();
    }
}

namespace Ace.Widgets.Variants
{
    public class WidgetVariantBuildModel
    {
        public string VariantName { get; set; }
        public string VariantType { get; set; }
        public string ParentName { get; set; }
        public string WidgetContainerKey { get; set; }
    }

    public interface IWidgetVariantLifetimeManagerFactory
    {
        IAsyncVariantLifetimeManager BuildAsync(WidgetVariantBuildModel model, DisposableContainer container);
    }

    /// <summary>
    /// Builds one widget on Start (configuration, presenter and mediator by alias) and keeps it
    /// live until the container it was given is disposed.
    /// </summary>
    public class WidgetVariantLifetimeManager : IAsyncVariantLifetimeManager, IDisposable
    {
        private readonly WidgetVariantLifetimeManagerFactory factory;
        private readonly WidgetVariantBuildModel model;
        private readonly DisposableContainer container;

        internal WidgetVariantLifetimeManager(WidgetVariantLifetimeManagerFactory factory, WidgetVariantBuildModel model, DisposableContainer container)
        {
            this.factory = factory;
            this.model = model;
            this.container = container;
        }

        public string Id { get; private set; }
        public string ContainerKey => model.WidgetContainerKey;
        public IWidgetPresenter Presenter { get; private set; }
        public IWidgetMediator Mediator { get; private set; }

        public void Start()
        {
            var provider = factory.Provider;
            var configuration = provider.GetServiceByAlias(model.VariantType) as WidgetConfiguration
                ?? throw new InvalidOperationException("no widget configuration " + model.VariantType);
            configuration.ParentName = model.ParentName ?? configuration.ParentName;
            Id = configuration.Id;
            Presenter = (IWidgetPresenter)provider.GetServiceByAlias(configuration.PresenterType);
            Mediator = (IWidgetMediator)provider.GetServiceByAlias(configuration.MediatorType);
            container.Add(this);
            factory.Opened(this);
            Mediator.Initialise(configuration, Presenter, provider, Id);
            factory.Changed(this, true);
        }

        public void Dispose()
        {
            Mediator.Dispose();
            factory.Closed(this);
        }
    }

    public class WidgetVariantLifetimeManagerFactory : IWidgetVariantLifetimeManagerFactory
    {
        private readonly List<WidgetVariantLifetimeManager> widgets = new List<WidgetVariantLifetimeManager>();

        public WidgetVariantLifetimeManagerFactory(IServiceProvider provider)
        {
            Provider = provider;
        }

        /// <summary>Raised when a widget is built (true) or torn down (false).</summary>
        public event Action<WidgetVariantLifetimeManager, bool> WidgetChanged;

        /// <summary>The live widgets, oldest first.</summary>
        public IReadOnlyList<WidgetVariantLifetimeManager> Widgets => widgets;

        internal IServiceProvider Provider { get; }

        public IAsyncVariantLifetimeManager BuildAsync(WidgetVariantBuildModel model, DisposableContainer container)
        {
            return new WidgetVariantLifetimeManager(this, model, container);
        }

        internal void Opened(WidgetVariantLifetimeManager widget)
        {
            widgets.Add(widget);
        }

        internal void Closed(WidgetVariantLifetimeManager widget)
        {
            if (widgets.Remove(widget))
            {
                Changed(widget, false);
            }
        }

        internal void Changed(WidgetVariantLifetimeManager widget, bool shown)
        {
            WidgetChanged?.Invoke(widget, shown);
        }
    }
}
