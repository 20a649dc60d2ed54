/*
 * Reads a stored whole number back with the invariant culture, the same culture used to write it,
 * so "-42" round-trips to -42 under any device locale.
 */
using System.Globalization;
using ElvaLor.Client.Logic.Enums;
using ElvaLor.Client.Logic.Platform.Storage;

namespace ElvaLor.Client.Logic.Model.Storage {
    public sealed class StoragePropertyInt : StorageProperty<int> {
        public StoragePropertyInt(string key, StorageLocationEnum location, IPlatformStorage storage, int defaultValue)
            : base(key, location, storage, defaultValue) {
        }

        protected override int Parse(string text) {
            return int.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
