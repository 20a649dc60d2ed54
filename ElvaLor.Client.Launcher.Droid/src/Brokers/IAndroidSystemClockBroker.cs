/*
 * Exposes the system uptime as a long count of milliseconds.
 */
namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public interface IAndroidSystemClockBroker
    {
        long GetSystemUptimeMilliseconds();
    }
}
