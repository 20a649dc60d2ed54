// Stand-in for Xamarin.Essentials' Preferences (the device's key-value preferences; the served
// package throws off-device): string values kept in memory for the life of the process.
using System.Collections.Concurrent;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly ConcurrentDictionary<string, string> values = new ConcurrentDictionary<string, string>();

        public static string Get(string key, string defaultValue)
        {
            return values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void Set(string key, string value)
        {
            if (value == null)
            {
                Remove(key);
                return;
            }

            values[key] = value;
        }

        public static void Remove(string key)
        {
            values.TryRemove(key, out _);
        }
    }
}
