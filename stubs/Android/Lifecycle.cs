// Stand-in for AndroidX's process lifecycle (AndroidX.Lifecycle.ProcessLifecycleOwner): the app's
// process starts and resumes when its first activity shows, and stops when the user leaves the
// app; a driver moves it with AndroidDevice.MoveToBackground and MoveToForeground.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AndroidX.Lifecycle;

namespace AndroidX.Lifecycle
{
    public interface ILifecycleOwner
    {
        Lifecycle Lifecycle { get; }
    }

    /// <summary>The lifecycle of the whole process, one per process.</summary>
    public class ProcessLifecycleOwner : Java.Lang.Object, ILifecycleOwner
    {
        static ProcessLifecycleOwner instance = new ProcessLifecycleOwner();

        public Lifecycle Lifecycle { get; } = new Lifecycle();

        public static ILifecycleOwner Get() => instance;

        internal static void Reset() => instance = new ProcessLifecycleOwner();
    }

    /// <summary>
    /// Observers hear each event through their methods marked with its attribute; one added late
    /// first hears the events that brought the lifecycle to its current state.
    /// </summary>
    public partial class Lifecycle : Java.Lang.Object
    {
        readonly List<ILifecycleObserver> observers = new List<ILifecycleObserver>();
        bool started;
        bool resumed;

        public void AddObserver(ILifecycleObserver observer)
        {
            observers.Add(observer);
            if (started)
            {
                Dispatch(observer, typeof(Event.OnStartAttribute));
            }

            if (resumed)
            {
                Dispatch(observer, typeof(Event.OnResumeAttribute));
            }
        }

        public void RemoveObserver(ILifecycleObserver observer)
        {
            observers.Remove(observer);
        }

        internal void MoveToForeground()
        {
            if (!started)
            {
                started = true;
                observers.ToList().ForEach(o => Dispatch(o, typeof(Event.OnStartAttribute)));
            }

            if (!resumed)
            {
                resumed = true;
                observers.ToList().ForEach(o => Dispatch(o, typeof(Event.OnResumeAttribute)));
            }
        }

        internal void MoveToBackground()
        {
            if (started)
            {
                started = resumed = false;
                observers.ToList().ForEach(o => Dispatch(o, typeof(Event.OnStopAttribute)));
            }
        }

        static void Dispatch(ILifecycleObserver observer, Type lifecycleEvent)
        {
            foreach (var method in observer.GetType().GetMethods().Where(m => m.IsDefined(lifecycleEvent)))
            {
                method.Invoke(observer, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }
}

namespace Android.StandIn
{
    public static partial class AndroidDevice
    {
        /// <summary>The user leaves the app (Home): the process lifecycle stops.</summary>
        public static void MoveToBackground() => ProcessLifecycleOwner.Get().Lifecycle.MoveToBackground();

        /// <summary>An activity of the app shows again: the process lifecycle starts and resumes.</summary>
        public static void MoveToForeground() => ProcessLifecycleOwner.Get().Lifecycle.MoveToForeground();
    }
}
