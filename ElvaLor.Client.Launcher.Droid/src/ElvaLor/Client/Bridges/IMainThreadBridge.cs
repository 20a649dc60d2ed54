/*
 * Runs an action on the UI thread; MainThreadBridge queues it.
 */
using System;

namespace ElvaLor.Client.Bridges
{
    public interface IMainThreadBridge
    {
        void InvokeActionOnMainThread(Action action);
    }
}
