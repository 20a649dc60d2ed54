/*
 * Combines input change handling with text access, and adds a setter for a callback that receives
 * the changed text.
 */
using System;
using ElvaLor.Client.Logic.Strategies;

namespace ElvaLor.Client.Logic.RateMyApp.Strategies
{
    public interface INegativeFeedbackInputStrategy : ISimpleInputTextOnChangeStrategy, ISimpleInputTextProvider
    {
        void SetOnInputChangeHandler(Action<string> onInputChange);
    }
}
