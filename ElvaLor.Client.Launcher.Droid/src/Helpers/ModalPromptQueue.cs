using System;
using System.Threading;
using System.Threading.Tasks;
using ElvaLor.Client.Helpers;

namespace ElvaLor.Client.Launcher.Droid.Helpers
{
    /// <summary>
    /// Shows one modal prompt at a time: each waits until the prompts before it have finished.
    /// </summary>
    public class ModalPromptQueue : IModalPromptQueue
    {
        private readonly SemaphoreSlim turn = new SemaphoreSlim(1, 1);

        public async Task<T> Enqueue<T>(Func<Task<T>> showPrompt)
        {
            await turn.WaitAsync();
            try
            {
                return await showPrompt();
            }
            finally
            {
                turn.Release();
            }
        }
    }
}
