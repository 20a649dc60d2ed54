/*
 * Returns a Java IExecutor that serves as the main executor.
 */
using Java.Util.Concurrent;

namespace ElvaLor.Client.Launcher.Droid.Providers
{
    public interface IJavaExecutorProvider
    {
        IExecutor GetMainExecutor();
    }
}
