// Stand-in for the Java and Kotlin interop types of Xamarin.Android (Java.Lang, Java.IO,
// Java.Util.Concurrent, Java.Interop, Kotlin): plain .NET objects, files on this machine's disk.
using System.Linq;
using System.Threading;
using Android.StandIn;

namespace Java.Lang
{
    /// <summary>Base of every bound Java object; here it holds no Java peer.</summary>
    public partial class Object : IDisposable
    {
        public Object()
        {
        }

        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public override string ToString() => value;
    }

    public class Exception : System.Exception
    {
        public Exception(string message = null)
            : base(message)
        {
        }
    }

    public class IllegalStateException : Exception
    {
        public IllegalStateException(string message)
            : base(message)
        {
        }
    }

    public interface ICharSequence
    {
    }

    public interface IRunnable
    {
        void Run();
    }
}

namespace Java.IO
{
    /// <summary>A path on the device's disk (a folder on this machine).</summary>
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public File(File parent, string child)
            : this(System.IO.Path.Combine(parent?.Path ?? "", child))
        {
        }

        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path);
        public bool IsDirectory => System.IO.Directory.Exists(Path);

        public File[] ListFiles()
        {
            return IsDirectory ? System.IO.Directory.GetFileSystemEntries(Path).Select(p => new File(p)).ToArray() : null;
        }

        public bool Delete()
        {
            if (!System.IO.File.Exists(Path))
            {
                return false;
            }

            System.IO.File.Delete(Path);
            return true;
        }
    }
}

namespace Java.Util.Concurrent
{
    public interface IExecutor
    {
        void Execute(Java.Lang.IRunnable command);
    }

    public interface IExecutorService : IExecutor
    {
        void Shutdown();
    }

    public static class Executors
    {
        public static IExecutorService NewSingleThreadExecutor() => new ThreadExecutor();

        /// <summary>Runs each command on its own background thread, which ends with the command.</summary>
        class ThreadExecutor : Java.Lang.Object, IExecutorService
        {
            public void Execute(Java.Lang.IRunnable command)
            {
                new Thread(command.Run) { IsBackground = true }.Start();
            }

            /// <summary>Nothing is left to stop: each command's thread ends when the command does.</summary>
            public void Shutdown()
            {
            }
        }
    }

    /// <summary>Runs commands on the device's main thread.</summary>
    internal class MainThreadExecutor : Java.Lang.Object, IExecutor
    {
        public void Execute(Java.Lang.IRunnable command) => AndroidDevice.Post(command.Run);
    }
}

namespace Java.Interop
{
    /// <summary>Exports a method to Java under a name (the JavaScript interface name too).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name = null)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Kotlin.Jvm.Functions
{
    public interface IFunction1
    {
        Java.Lang.Object Invoke(Java.Lang.Object p0);
    }
}
