/*
 * Supplies the executor that runs work on the main thread of the application context.
 * Callback-based APIs such as the biometric prompt need it.
 */
using AndroidX.Core.Content;
using Java.Util.Concurrent;

namespace ElvaLor.Client.Launcher.Droid.Providers
{
    public class JavaExecutorProvider : IJavaExecutorProvider
    {
        private readonly IAndroidContextProvider androidContextProvider;
        
        public JavaExecutorProvider(IAndroidContextProvider androidContextProvider)
        {
            this.androidContextProvider = androidContextProvider;
        }
        
        public IExecutor GetMainExecutor()
        {
            return ContextCompat.GetMainExecutor(androidContextProvider.GetApplicationContext());
        }
    }
}
