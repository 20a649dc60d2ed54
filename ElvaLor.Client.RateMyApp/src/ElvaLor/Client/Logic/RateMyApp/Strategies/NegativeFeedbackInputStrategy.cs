/*
 * Holds the latest feedback text and forwards every change to one replaceable handler.
 * OnInputChange stores the text first, so InputText is current when the handler runs, and it does
 * nothing more when no handler is set.
 */
using System;
using Ace.Widgets.Container;
using ElvaLor.Client.Logic.RateMyApp;
using ElvaLor.Client.Logic.Strategies;

namespace ElvaLor.Client.Logic.RateMyApp.Strategies {
    public sealed class NegativeFeedbackInputStrategy : INegativeFeedbackInputStrategy  {
        private string inputText;
        private Action<string> onInputChange;

        public string InputText => this.inputText;

        public void OnInputChange(string inputText) {
            this.inputText = inputText;
            this.onInputChange?.Invoke(inputText);
        }

        public void SetOnInputChangeHandler(Action<string> onInputChange) {
            this.onInputChange = onInputChange;
        }
    }
}
