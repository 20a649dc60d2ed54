/*
 * Reads a stored flag back from the text that Convert wrote, such as "True" or "False"; bool.Parse
 * ignores case, and any other text throws from the Value getter.
 */
using ElvaLor.Client.Logic.Enums;
using ElvaLor.Client.Logic.Platform.Storage;

namespace ElvaLor.Client.Logic.Model.Storage {
    public sealed class StoragePropertyBool : StorageProperty<bool> {
        public StoragePropertyBool(string key, StorageLocationEnum location, IPlatformStorage storage, bool defaultValue)
            : base(key, location, storage, defaultValue) {
        }

        protected override bool Parse(string text) {
            return bool.Parse(text);
        }
    }
}
