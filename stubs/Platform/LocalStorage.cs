// Stand-in for the web client's local storage on the device: kept in memory for one run.
using System.Collections.Generic;
using ElvaLor.Client.Logic.Enums;
using ElvaLor.Client.Logic.Platform.Storage;

namespace Platform
{
    public class LocalStorage : IPlatformStorage
    {
        private readonly Dictionary<string, string> items = new Dictionary<string, string>();

        public string GetItem(StorageLocationEnum location, string key)
        {
            return items.TryGetValue(location + ":" + key, out var value) ? value : null;
        }

        public void SetItem(StorageLocationEnum location, string key, string value)
        {
            items[location + ":" + key] = value;
        }

        public void RemoveItem(StorageLocationEnum location, string key)
        {
            items.Remove(location + ":" + key);
        }
    }
}
