/*
 * Keeps the library's fixed strings in one encoded UTF-8 byte array, decoded in the static
 * constructor, and hands each out through an accessor that slices its own range and caches the
 * result.
 */
using System.Text;

namespace Resources
{
    internal class StringTable
    {
        /// <summary>
        /// Holds the decoded bytes after the static constructor runs; every accessor reads from it
        /// by offset and length.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per accessor, indices 0 to 12; a null slot means not yet decoded.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Converts the byte range to a string and stores it in the slot, so later calls to the
        /// same accessor return the cached value without decoding.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = value;
            return value;
        }

        public static string Channel()
        {
            // The ranges are laid end to end: each offset is the previous offset plus its length,
            // e.g. 0+24 = 24 for the next entry, ending at 223+30 = 253.
            return CachedStrings[0] ?? Decode(0, 0, 24);
        }

        public static string MessageProcessorActionKey()
        {
            return CachedStrings[1] ?? Decode(1, 24, 18);
        }

        public static string ActionName()
        {
            return CachedStrings[2] ?? Decode(2, 42, 6);
        }

        public static string Performer()
        {
            return CachedStrings[3] ?? Decode(3, 48, 46);
        }

        public static string ManifestVersionKey()
        {
            return CachedStrings[4] ?? Decode(4, 94, 15);
        }

        public static string ManifestVersion()
        {
            return CachedStrings[5] ?? Decode(5, 109, 6);
        }

        public static string LibraryPropertiesKey()
        {
            return CachedStrings[6] ?? Decode(6, 115, 17);
        }

        public static string ExportsKey()
        {
            return CachedStrings[7] ?? Decode(7, 132, 3);
        }

        public static string MessagingSectionKey()
        {
            return CachedStrings[8] ?? Decode(8, 135, 9);
        }

        public static string InitialiserSectionKey()
        {
            return CachedStrings[9] ?? Decode(9, 144, 11);
        }

        public static string ActionServicesSectionKey()
        {
            return CachedStrings[10] ?? Decode(10, 155, 14);
        }

        public static string UnavailableErrorMessage()
        {
            return CachedStrings[11] ?? Decode(11, 169, 54);
        }

        public static string InvalidMethodFormat()
        {
            return CachedStrings[12] ?? Decode(12, 223, 30);
        }

        static StringTable()
        {
            // Sized to match the thirteen accessors; a new entry needs a larger array and its own
            // index.
            CachedStrings = new string[13];
            EncodedBytes = new byte[] { 226, 196, 219, 221, 203, 203, 237, 221, 210, 207, 201, 194, 199, 211, 205, 202, 212, 248, 208, 216, 208, 209, 217, 209, 224, 246, 225, 228, 243, 228, 224, 234, 203, 219, 216, 214, 220, 206, 216, 196, 204, 196, 179, 184, 201, 200, 192, 193, 200, 254, 233, 236, 251, 236, 232, 220, 226, 227, 194, 240, 226, 254, 250, 242, 167, 142, 155, 154, 143, 136, 137, 189, 144, 140, 131, 132, 149, 148, 141, 139, 157, 186, 155, 141, 151, 144, 146, 174, 151, 129, 134, 152, 149, 146, 185, 148, 164, 162, 174, 172, 189, 187, 154, 168, 176, 176, 169, 174, 168, 131, 151, 173, 187, 169, 168, 149, 183, 189, 174, 188, 160, 170, 128, 163, 185, 167, 177, 167, 94, 66, 77, 90, 111, 95, 69, 96, 71, 80, 83, 64, 65, 78, 74, 66, 115, 85, 81, 77, 87, 94, 80, 84, 65, 86, 66, 112, 85, 67, 93, 90, 100, 88, 109, 123, 120, 102, 111, 104, 113, 87, 104, 100, 38, 96, 109, 115, 127, 117, 56, 105, 114, 126, 104, 123, 125, 97, 125, 49, 114, 120, 113, 102, 4, 76, 28, 73, 6, 14, 26, 8, 66, 34, 16, 17, 70, 53, 5, 17, 19, 21, 31, 89, 23, 18, 12, 17, 23, 30, 21, 31, 2, 18, 16, 32, 36, 32, 38, 38, 57, 33, 108, 12, 50, 51, 96, 19, 39, 51, 45, 43, 61, 123, 53, 60, 42, 55, 51, 57, 104, 115, 43, 97, 43 };
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // Each byte is XORed with its index and 170 once, in place; the int result is cast
                // to byte, so only the low eight bits of the index count past 255.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
