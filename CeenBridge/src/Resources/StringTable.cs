/*
 * Supplies the library's fixed texts. The static constructor decodes one byte table in place. The
 * first time an accessor is called, it reads a fixed slice of that table as UTF-8 and stores the
 * string in its own stringCache slot. Later calls return the cached string.
 */
namespace Resources
{
    using System.Text;

    internal class StringTable
    {
        internal static byte[] encodedBytes;
        internal static string[] stringCache;

        static StringTable()
        {
            // Nine slots, one per accessor below, and each accessor uses a distinct slot index.
            stringCache = new string[9];
            encodedBytes = new byte[]
            {
                231, 202, 198, 192, 200, 202, 223, 217, 244, 198, 210, 210, 207, 200, 202, 225,
                233, 211, 217, 203, 206, 243, 213, 223, 192, 210, 194, 200, 230, 197, 219, 197,
                239, 249, 252, 224, 235, 252, 205, 253, 235, 202, 238, 232, 242, 238, 229, 233,
                243, 232, 253, 235, 221, 250, 249, 243, 197, 246, 242, 194, 243, 229, 226, 240,
                152, 142, 154, 155, 129, 157, 204, 157, 144, 140, 131, 132, 149, 148, 141, 139,
                157, 219, 138, 156, 143, 138, 153, 142, 134, 201, 208, 203, 214, 215
            };

            // Each byte is XORed with its position and with 170; for example, byte 5 at position 3
            // gives 5 ^ 3 = 6, then 6 ^ 170 = 172.
            for (var position = 0; position < encodedBytes.Length; position++)
            {
                encodedBytes[position] = (byte)(encodedBytes[position] ^ position ^ 170);
            }
        }

        /// <summary>
        /// The slices tile the table end to end: 0+15=15, 15+6=21, 21+17=38 and so on, up to
        /// 93+1=94, which is the table's full length.
        /// </summary>
        public static string ManifestVersionKey() => stringCache[0] ?? ReadText(0, 0, 15);

        public static string ManifestVersion() => stringCache[1] ?? ReadText(1, 15, 6);

        public static string LibraryPropertiesKey() => stringCache[2] ?? ReadText(2, 21, 17);

        public static string ExportsKey() => stringCache[3] ?? ReadText(3, 38, 3);

        public static string InitialiserSectionKey() => stringCache[4] ?? ReadText(4, 41, 11);

        public static string LoggerName() => stringCache[5] ?? ReadText(5, 52, 13);

        public static string FailedRequestLogPrefix() => stringCache[6] ?? ReadText(6, 65, 26);

        public static string FailedRequestMessageSeparator() => stringCache[7] ?? ReadText(7, 91, 2);

        public static string FailedRequestStackTraceSeparator() => stringCache[8] ?? ReadText(8, 93, 1);

        private static string ReadText(int slot, int offset, int length)
        {
            // Offset and length count bytes, so a slice is valid text only if it ends on a UTF-8
            // character boundary.
            var text = Encoding.UTF8.GetString(encodedBytes, offset, length);
            // Two concurrent first calls may both decode the slice, but they write identical text
            // to the slot, so the result does not change.
            stringCache[slot] = text;
            return text;
        }
    }
}
