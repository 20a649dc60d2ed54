using ElvaLor.Client.Logic.Enums;

namespace ElvaLor.Client.Logic.Platform.Storage {
    /// <summary>
    /// The client's key-value storage; a missing key reads as null. The platform hands it in.
    /// </summary>
    public interface IPlatformStorage {
        string GetItem(StorageLocationEnum location, string key);
        void SetItem(StorageLocationEnum location, string key, string value);
        void RemoveItem(StorageLocationEnum location, string key);
    }
}
