using System;
using System.Threading.Tasks;

namespace ElvaLor.Client.Helpers
{
    /// <summary>
    /// Shows modal prompts one at a time: a prompt starts once the ones before it have finished.
    /// </summary>
    public interface IModalPromptQueue
    {
        Task<T> Enqueue<T>(Func<Task<T>> showPrompt);
    }
}
