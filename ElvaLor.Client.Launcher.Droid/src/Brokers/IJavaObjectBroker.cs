/*
 * Declares conversion of any .NET object into a Java.Lang.Object.
 */
using Java.Lang;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public interface IJavaObjectBroker
    {
        Object Convert(object dotNetObject);
    }
}
