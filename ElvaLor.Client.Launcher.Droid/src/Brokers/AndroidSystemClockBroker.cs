/*
 * Reports milliseconds since boot, not counting deep sleep, from Android's SystemClock.
 */
using Android.OS;

namespace ElvaLor.Client.Launcher.Droid.Brokers
{
    public class AndroidSystemClockBroker : IAndroidSystemClockBroker
    {
        public long GetSystemUptimeMilliseconds()
        {
            return SystemClock.UptimeMillis();
        }
    }
}
