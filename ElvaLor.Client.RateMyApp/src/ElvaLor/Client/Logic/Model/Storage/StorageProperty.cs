/*
 * Holds one typed value under a key in one storage location, reading it back through the
 * subclass's Parse and falling back to the default when the key is missing. Writes turn the value
 * into text with the invariant culture, so subclasses that parse with the same culture read back
 * what was written. Nothing is cached: every read and write goes straight to the storage.
 */
using System.Globalization;
using ElvaLor.Client.Logic.Enums;
using ElvaLor.Client.Logic.Platform.Storage;

namespace ElvaLor.Client.Logic.Model.Storage {
    /// <summary>
    /// One typed value kept under a key in platform storage; an unset value reads as the default.
    /// </summary>
    public abstract class StorageProperty<T> {
        private readonly string key;
        private readonly StorageLocationEnum location;
        private readonly IPlatformStorage storage;
        private readonly T defaultValue;

        protected StorageProperty(string key, StorageLocationEnum location, IPlatformStorage storage, T defaultValue) {
            this.key = key;
            this.location = location;
            this.storage = storage;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Asks storage on each call, so a value removed elsewhere shows up at once.
        /// </summary>
        public bool HasValue => this.storage.GetItem(this.location, this.key) != null;

        public T Value {
            get {
                string text = this.storage.GetItem(this.location, this.key);
                // A missing key yields the default without calling Parse; text that Parse rejects
                // throws from here.
                return text == null ? this.defaultValue : this.Parse(text);
            }
        }

        public void SetValue(T value) {
            // Invariant culture keeps the text the same on every device locale, so Parse can read
            // it back.
            this.storage.SetItem(this.location, this.key, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public void RemoveValue() {
            this.storage.RemoveItem(this.location, this.key);
        }

        /// <summary>
        /// Receives the exact text storage holds, never null.
        /// </summary>
        protected abstract T Parse(string text);
    }
}
