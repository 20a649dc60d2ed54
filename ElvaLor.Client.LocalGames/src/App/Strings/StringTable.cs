/*
 * Supplies the manifest keys and size texts from an encoded byte table. The static constructor
 * restores the array in place, and each getter decodes its UTF-8 slice on first use and caches it.
 * The eight getters read contiguous slices given as byte offset and count. For example,
 * GetManifestVersion reads 6 bytes from offset 15, right after the 15 bytes read for index 0, and
 * the last slice ends at 73, the array's length.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace App.Strings
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        internal static byte[] encodedBytes;
        internal static string[] decodedCache;

        /// <summary>
        /// Offset and count are bytes, not characters. The decoded string is stored at its index
        /// before returning, so later calls to the same getter skip decoding.
        /// </summary>
        private static string Decode(int index, int offset, int count)
        {
            string text = Encoding.UTF8.GetString(encodedBytes, offset, count);
            decodedCache[index] = text;
            return text;
        }

        public static string GetManifestVersionKey()
        {
            return decodedCache[0] ?? Decode(0, 0, 15);
        }

        public static string GetManifestVersion()
        {
            return decodedCache[1] ?? Decode(1, 15, 6);
        }

        public static string GetPropertiesKey()
        {
            return decodedCache[2] ?? Decode(2, 21, 17);
        }

        public static string GetExportsKey()
        {
            return decodedCache[3] ?? Decode(3, 38, 3);
        }

        public static string GetInitialiserKey()
        {
            return decodedCache[4] ?? Decode(4, 41, 11);
        }

        public static string GetActionServicesKey()
        {
            return decodedCache[5] ?? Decode(5, 52, 14);
        }

        public static string GetUnknownSizeText()
        {
            return decodedCache[6] ?? Decode(6, 66, 4);
        }

        public static string GetMegabyteSuffixText()
        {
            return decodedCache[7] ?? Decode(7, 70, 3);
        }

        static StringTable()
        {
            decodedCache = new string[8];
            encodedBytes = new byte[] { 231, 202, 198, 192, 200, 202, 223, 217, 244, 198, 210, 210, 207, 200, 202, 225, 233, 211, 217, 203, 206, 243, 213, 223, 192, 210, 194, 200, 230, 197, 219, 197, 239, 249, 252, 224, 235, 252, 205, 253, 235, 202, 238, 232, 242, 238, 229, 233, 243, 232, 253, 235, 223, 252, 232, 244, 253, 253, 195, 244, 228, 225, 253, 246, 143, 152, 216, 201, 163, 173, 204, 160, 160 };
            for (int i = 0; i < encodedBytes.Length; i++)
            {
                // Each byte is XORed with its own position and 170, in place. The static
                // constructor runs once before any getter reads the array, so Decode only ever
                // sees the restored bytes.
                encodedBytes[i] = (byte)(encodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
