/*
 * Answers whether the app is currently shown in multi-window mode.
 */
namespace ElvaLor.Client.Interfaces
{
    public interface IMultiWindowModeBroker
    {
        bool IsMultiWindowMode();
    }
}
