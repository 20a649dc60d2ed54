/*
 * Shows a feedback modal whose body is a widget chosen by configuration, and finishes the action
 * when that widget reports that it has closed. Start builds the modal and shows it with a token
 * from the instance's single cancellation source. The close notification registered in
 * SetNotificationMap then cancels that token, sends a tracking notification with the No selection
 * and completes the action with Success.
 */
using Ace.ActionsIntents.Actions;
using Ace.Announcements.Modals.ModalPrompt;
using Ace.Core.Notifications;
using Ace.Library.Build.CompilerServices.Attributes.Actions;
using Ace.Tasking.Cancellation;
using Ace.Variants.Lifetime;
using ElvaLor.Client.Logic.RateMyApp.Enums;
using StringTables;

namespace ElvaLor.Client.Logic.RateMyApp.Actions
{
    [RegisterActionService("1yojeh", "1Azbl9")]
    public sealed class ShowRMAFeedbackActionService : AbstractActionService
    {
        private readonly IModalPrompt modalPrompt;
        /// <summary>
        /// Created once per instance in the constructor and disposed in OnModalHidden, so it serves
        /// only one prompt.
        /// </summary>
        private readonly CancellationTokenSource cancellationController;

        public ShowRMAFeedbackActionService(IModalPrompt modalPrompt)
        {
            this.modalPrompt = modalPrompt;
            this.cancellationController = new CancellationTokenSource();
        }

        protected override void Start()
        {
            PromptForFeedback();
        }

        protected override void SetNotificationMap()
        {
            base.SetNotificationMap();
            // Calls base first so that whatever the base class registers is kept alongside this
            // close handler.
            this.AddNotification(StringTable.RMAFeedbackWidgetCloseNotification(), this.OnModalHidden);
        }

        private void OnModalHidden(INotification notification)
        {
            // Cancels before disposing, because calling Cancel on a source that has already been
            // disposed would fail.
            this.cancellationController.Cancel();
            this.cancellationController.Dispose();
            // The selection is reported as No whenever this close notification arrives, and the
            // last argument is passed as null.
            SendNotification(StringTable.TrackRMAPlayerSelectionNotification(), RateMyAppPlayerSelectionEnum.No, null);
            this.Success();
        }

        private void PromptForFeedback()
        {
            var modal = BuildFeedbackModal(this.modalPrompt.GetModalBuilder());
            this.modalPrompt.ShowModalWithCancellation(modal, this.cancellationController.Token);
        }

        private Modal BuildFeedbackModal(IModalBuilder builder)
        {
            builder.WithTitle(Localisation.HOW_TO_IMPROVE)
                    .WithTheme(StringTable.FeedbackModalTheme())
                    .WithInnerWidget(CreateVariantLifeTimeManagerConfiguration(), null);

            return builder.Build();
        }

        private VariantLifetimeManagerConfiguration CreateVariantLifeTimeManagerConfiguration()
        {
            VariantLifetimeManagerConfiguration configuration = new VariantLifetimeManagerConfiguration();
            // Name and Type both receive the same string.
            configuration.Name = StringTable.NegativeFeedbackWidgetConfigurationType();
            configuration.Type = StringTable.NegativeFeedbackWidgetConfigurationType();
            return configuration;
        }
    }
}
