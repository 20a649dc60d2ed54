// Stand-in for the Ace client framework's modal prompts (not served): a builder, the modal it
// builds, and the prompt that shows and hides modals, building a modal's inner widget when it
// shows and tearing it down when it hides.
using System.Collections.Generic;
using System.Threading;
using Ace.Variants.Lifetime;
using Ace.Widgets.Container;
using Ace.Widgets.Variants;

namespace Ace.Tasking.Cancellation
{
    /// <summary>The framework's cancellation source: its token runs what was registered on Cancel.</summary>
    public class CancellationTokenSource : System.Threading.CancellationTokenSource
    {
    }
}

namespace Ace.Announcements.Modals.ModalPrompt
{
    public class ModalButton
    {
        public string Text { get; set; }
        public string Key { get; set; }
    }

    public class Modal
    {
        public string Title { get; set; }
        public string Theme { get; set; }
        public string Message { get; set; }
        public List<ModalButton> Buttons { get; } = new List<ModalButton>();
        public bool ShowClose { get; set; }
        public VariantLifetimeManagerConfiguration InnerWidget { get; set; }
        public string InnerWidgetParentName { get; set; }
    }

    public interface IModalBuilder
    {
        IModalBuilder WithTitle(string title);
        IModalBuilder WithTheme(string theme);
        IModalBuilder WithMessage(string message);
        IModalBuilder WithButton(string text, string key);
        IModalBuilder WithInnerWidget(VariantLifetimeManagerConfiguration configuration, string parentName);
        IModalBuilder ShowClose();
        Modal Build();
    }

    public interface IModalPrompt
    {
        IModalBuilder GetModalBuilder();
        void ShowModal(Modal modal);
        /// <summary>Shows the modal and hides it when the token is cancelled.</summary>
        void ShowModalWithCancellation(Modal modal, CancellationToken cancellationToken);
    }

    public class ModalBuilder : IModalBuilder
    {
        private readonly Modal modal = new Modal();

        public IModalBuilder WithTitle(string title) => Set(() => modal.Title = title);
        public IModalBuilder WithTheme(string theme) => Set(() => modal.Theme = theme);
        public IModalBuilder WithMessage(string message) => Set(() => modal.Message = message);
        public IModalBuilder WithButton(string text, string key) => Set(() => modal.Buttons.Add(new ModalButton { Text = text, Key = key }));
        public IModalBuilder ShowClose() => Set(() => modal.ShowClose = true);
        public IModalBuilder WithInnerWidget(VariantLifetimeManagerConfiguration configuration, string parentName) => Set(() =>
        {
            modal.InnerWidget = configuration;
            modal.InnerWidgetParentName = parentName;
        });

        public Modal Build() => modal;

        private IModalBuilder Set(Action set)
        {
            set();
            return this;
        }
    }

    public class ModalPrompt : IModalPrompt
    {
        private readonly IWidgetVariantLifetimeManagerFactory widgets;
        private readonly List<KeyValuePair<Modal, DisposableContainer>> shown = new List<KeyValuePair<Modal, DisposableContainer>>();

        public ModalPrompt(IWidgetVariantLifetimeManagerFactory widgets)
        {
            this.widgets = widgets;
        }

        /// <summary>Raised when a modal shows (true) or hides (false).</summary>
        public event Action<Modal, bool> ModalChanged;

        public IModalBuilder GetModalBuilder() => new ModalBuilder();

        public void ShowModal(Modal modal)
        {
            var container = new DisposableContainer();
            shown.Add(new KeyValuePair<Modal, DisposableContainer>(modal, container));
            ModalChanged?.Invoke(modal, true);
            if (modal.InnerWidget != null)
            {
                widgets.BuildAsync(new WidgetVariantBuildModel
                {
                    VariantName = modal.InnerWidget.Name,
                    VariantType = modal.InnerWidget.Type,
                    ParentName = modal.InnerWidgetParentName
                }, container).Start();
            }
        }

        public void ShowModalWithCancellation(Modal modal, CancellationToken cancellationToken)
        {
            ShowModal(modal);
            cancellationToken.Register(() => Hide(modal));
        }

        /// <summary>The user's close (or a button) on the newest modal.</summary>
        public void Close()
        {
            if (shown.Count > 0)
            {
                Hide(shown[shown.Count - 1].Key);
            }
        }

        public void Hide(Modal modal)
        {
            var index = shown.FindIndex(s => s.Key == modal);
            if (index < 0)
            {
                return;
            }

            var container = shown[index].Value;
            shown.RemoveAt(index);
            container.Dispose();
            ModalChanged?.Invoke(modal, false);
        }
    }
}
