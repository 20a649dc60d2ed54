/*
 * Reads a stored 64-bit number back with the invariant culture; use it for values past the int
 * range, such as 9000000000, which the int property would throw on.
 */
using System.Globalization;
using ElvaLor.Client.Logic.Enums;
using ElvaLor.Client.Logic.Platform.Storage;

namespace ElvaLor.Client.Logic.Model.Storage {
    public sealed class StoragePropertyLong : StorageProperty<long> {
        public StoragePropertyLong(string key, StorageLocationEnum location, IPlatformStorage storage, long defaultValue)
            : base(key, location, storage, defaultValue) {
        }

        protected override long Parse(string text) {
            return long.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
