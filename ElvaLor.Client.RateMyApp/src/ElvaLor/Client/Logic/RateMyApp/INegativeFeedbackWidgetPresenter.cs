/*
 * Defines the contract for the feedback widget's view. It combines presenting, disposal and
 * interaction publishing with calls to bind a text input, toggle and label the buttons, and show a
 * spinner.
 */
using System;
using Ace.Core.Interactions;
using Ace.Widgets.Presentation;

namespace ElvaLor.Client.Logic.RateMyApp
{
    public interface INegativeFeedbackWidgetPresenter : IWidgetPresenter, IDisposable, IInteractionObservable
    {
        void ConfigureInputTextWidget(string containerKey);
        void EnableSendButton();
        void DisableSendButton();
        void SetSendButtonText(string buttonText);
        void EnableCancelButton();
        void DisableCancelButton();
        void ShowLoadingSpinner();
    }
}
