/*
 * Adapts a .NET action to a Java Runnable so it can be handed to Java APIs such as executors; Run
 * invokes the stored action.
 */
using System;
using Java.Lang;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public class AsyncActionRunnable : Java.Lang.Object, IRunnable
    {
        readonly Action executableBlock;
        
        public AsyncActionRunnable(Action executableBlock)
        {
            this.executableBlock = executableBlock;
        }

        public void Run()
        {
            executableBlock();
        }
    }
}
