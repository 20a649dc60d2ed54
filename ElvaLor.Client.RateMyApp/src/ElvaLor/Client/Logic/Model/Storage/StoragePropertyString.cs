/*
 * Returns the stored text unchanged, so the value read back is exactly the string written.
 */
using ElvaLor.Client.Logic.Enums;
using ElvaLor.Client.Logic.Platform.Storage;

namespace ElvaLor.Client.Logic.Model.Storage {
    public sealed class StoragePropertyString : StorageProperty<string> {
        public StoragePropertyString(string key, StorageLocationEnum location, IPlatformStorage storage, string defaultValue)
            : base(key, location, storage, defaultValue) {
        }

        protected override string Parse(string text) {
            return text;
        }
    }
}
