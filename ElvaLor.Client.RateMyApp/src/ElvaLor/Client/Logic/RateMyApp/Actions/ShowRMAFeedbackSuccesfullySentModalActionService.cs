/*
 * Shows a confirmation modal with a title, a theme, a message, a continue button and a close
 * control, then completes the action at once.
 */
using Ace.ActionsIntents.Actions;
using Ace.Announcements.Modals.ModalPrompt;
using Ace.Library.Build.CompilerServices.Attributes.Actions;
using StringTables;

namespace ElvaLor.Client.Logic.RateMyApp.Actions
{
    [RegisterActionService("2CjoZl", "GPG9d")]
    public sealed class ShowRMAFeedbackSuccesfullySentModalActionService : AbstractActionService
    {
        private readonly IModalPrompt modalPrompt;

        public ShowRMAFeedbackSuccesfullySentModalActionService(IModalPrompt modalPrompt)
        {
            this.modalPrompt = modalPrompt;
        }

        protected override void Start()
        {
            IModalBuilder builder = modalPrompt.GetModalBuilder();
            Modal modal = builder.WithTitle(Localisation.FEEDBACK_RECEIVED)
                .WithTheme(StringTable.FeedbackSentModalTheme())
                .WithMessage(Localisation.FEEDBACK_RECEIVED_MESSAGE)
                .WithButton(Localisation.CONTINUE, StringTable.ContinueButtonKey())
                .ShowClose()
                .Build();

            this.modalPrompt.ShowModal(modal);
            // Success is called as soon as ShowModal returns, and no handler for the continue
            // button or the close control is registered here.
            this.Success();
        }
    }
}
