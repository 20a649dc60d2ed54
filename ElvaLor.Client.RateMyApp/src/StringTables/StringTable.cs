/*
 * Supplies a fixed set of strings that are kept as one byte array, rewritten once when the class
 * is first used and then turned into text on demand. The static constructor allocates the cache
 * and rewrites every byte of the array in place. Each getter checks its own cache slot and, while
 * that slot is still null, calls Decode with the slot, a byte offset and a byte length. Decode
 * turns that range into a UTF-8 string and stores it, so later calls return the cached instance.
 * Each getter's offset equals the previous offset plus the previous length, so the ranges sit back
 * to back.
 */
using System.Text;

namespace StringTables
{
    internal class StringTable
    {
        /// <summary>
        /// Holds the bytes after the static constructor has rewritten them, and Decode only reads
        /// ranges from it.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// Has one slot per getter, indexed 0 to 57, where a null slot means that string has not
        /// been decoded yet and a filled slot is reused by every later call.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Reads length bytes starting at offset, converts them as UTF-8, caches the result at
        /// index and returns it. Each caller must pass the index of its own slot, or the wrong slot
        /// would be filled. Length counts bytes, not characters, so text containing multi-byte
        /// characters comes back with fewer characters than length.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // Encoding.UTF8.GetString throws ArgumentOutOfRangeException if offset plus length
            // runs past the end of the array.
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Storing the value before returning it is what lets each getter's null check skip
            // decoding on the next call.
            CachedStrings[index] = value;
            return value;
        }

        /// <summary>
        /// Every getter follows this pattern: the ?? operator returns the cached slot when it is
        /// set and decodes otherwise. This one covers bytes 0 through 5, and the next getter starts
        /// at 6.
        /// </summary>
        public static string GetString00() { return CachedStrings[0] ?? Decode(0, 0, 6); }
        public static string GetString01() { return CachedStrings[1] ?? Decode(1, 6, 6); }
        public static string GetString02() { return CachedStrings[2] ?? Decode(2, 12, 6); }
        public static string GetString03() { return CachedStrings[3] ?? Decode(3, 18, 6); }
        public static string GetString04() { return CachedStrings[4] ?? Decode(4, 24, 6); }
        public static string GetString05() { return CachedStrings[5] ?? Decode(5, 30, 6); }
        public static string GetString06() { return CachedStrings[6] ?? Decode(6, 36, 6); }
        public static string GetString07() { return CachedStrings[7] ?? Decode(7, 42, 6); }
        public static string GetString08() { return CachedStrings[8] ?? Decode(8, 48, 6); }
        /// <summary>
        /// The length here is 5 rather than 6, which is why the next getter starts at 59 instead of
        /// 60.
        /// </summary>
        public static string GetString09() { return CachedStrings[9] ?? Decode(9, 54, 5); }
        public static string GetString10() { return CachedStrings[10] ?? Decode(10, 59, 6); }
        /// <summary>
        /// The offsets keep accumulating: 59 + 6 = 65, and this 15-byte range ends just before 80,
        /// where the next getter starts.
        /// </summary>
        public static string ManifestVersionKey() { return CachedStrings[11] ?? Decode(11, 65, 15); }
        public static string ManifestVersion() { return CachedStrings[12] ?? Decode(12, 80, 6); }
        public static string LibraryPropertiesKey() { return CachedStrings[13] ?? Decode(13, 86, 17); }
        public static string ExportsKey() { return CachedStrings[14] ?? Decode(14, 103, 3); }
        public static string InitialiserSectionKey() { return CachedStrings[15] ?? Decode(15, 106, 11); }
        public static string ActionServicesSectionKey() { return CachedStrings[16] ?? Decode(16, 117, 14); }
        public static string GetString17() { return CachedStrings[17] ?? Decode(17, 131, 19); }
        public static string GetString18() { return CachedStrings[18] ?? Decode(18, 150, 21); }
        public static string FeedbackSendInteraction() { return CachedStrings[19] ?? Decode(19, 171, 6); }
        public static string FeedbackCancelInteraction() { return CachedStrings[20] ?? Decode(20, 177, 6); }
        public static string GetString21() { return CachedStrings[21] ?? Decode(21, 183, 17); }
        public static string SendRMAFeedbackActionName() { return CachedStrings[22] ?? Decode(22, 200, 22); }
        public static string GetString23() { return CachedStrings[23] ?? Decode(23, 222, 6); }
        public static string GetString24() { return CachedStrings[24] ?? Decode(24, 228, 8); }
        public static string GetString25() { return CachedStrings[25] ?? Decode(25, 236, 28); }
        /// <summary>
        /// This 34-byte range, from 264 to 297, is the notification name that
        /// ShowRMAFeedbackActionService registers its close handler for.
        /// </summary>
        public static string RMAFeedbackWidgetCloseNotification() { return CachedStrings[26] ?? Decode(26, 264, 34); }
        public static string GetString27() { return CachedStrings[27] ?? Decode(27, 298, 32); }
        public static string GetString28() { return CachedStrings[28] ?? Decode(28, 330, 20); }
        public static string GetString29() { return CachedStrings[29] ?? Decode(29, 350, 22); }
        public static string GetString30() { return CachedStrings[30] ?? Decode(30, 372, 15); }
        public static string GetString31() { return CachedStrings[31] ?? Decode(31, 387, 6); }
        public static string GetString32() { return CachedStrings[32] ?? Decode(32, 393, 6); }
        public static string GetString33() { return CachedStrings[33] ?? Decode(33, 399, 6); }
        public static string GetString34() { return CachedStrings[34] ?? Decode(34, 405, 18); }
        public static string GetString35() { return CachedStrings[35] ?? Decode(35, 423, 5); }
        public static string GetString36() { return CachedStrings[36] ?? Decode(36, 428, 24); }
        public static string GetString37() { return CachedStrings[37] ?? Decode(37, 452, 18); }
        public static string TrackRMAPlayerSelectionNotification() { return CachedStrings[38] ?? Decode(38, 470, 24); }
        public static string GetString39() { return CachedStrings[39] ?? Decode(39, 494, 3); }
        public static string GetString40() { return CachedStrings[40] ?? Decode(40, 497, 2); }
        public static string GetString41() { return CachedStrings[41] ?? Decode(41, 499, 12); }
        public static string GetString42() { return CachedStrings[42] ?? Decode(42, 511, 4); }
        public static string GetString43() { return CachedStrings[43] ?? Decode(43, 515, 6); }
        public static string GetString44() { return CachedStrings[44] ?? Decode(44, 521, 6); }
        public static string FeedbackModalTheme() { return CachedStrings[45] ?? Decode(45, 527, 16); }
        public static string NegativeFeedbackWidgetConfigurationType() { return CachedStrings[46] ?? Decode(46, 543, 26); }
        public static string FeedbackSentModalTheme() { return CachedStrings[47] ?? Decode(47, 569, 16); }
        public static string ContinueButtonKey() { return CachedStrings[48] ?? Decode(48, 585, 6); }
        public static string GetString49() { return CachedStrings[49] ?? Decode(49, 591, 24); }
        public static string GetString50() { return CachedStrings[50] ?? Decode(50, 615, 17); }
        public static string GetString51() { return CachedStrings[51] ?? Decode(51, 632, 29); }
        public static string GetString52() { return CachedStrings[52] ?? Decode(52, 661, 5); }
        public static string GetString53() { return CachedStrings[53] ?? Decode(53, 666, 23); }
        public static string GetString54() { return CachedStrings[54] ?? Decode(54, 689, 28); }
        public static string GetString55() { return CachedStrings[55] ?? Decode(55, 717, 26); }
        public static string GetString56() { return CachedStrings[56] ?? Decode(56, 743, 37); }
        /// <summary>
        /// This is the last range: 780 + 26 puts its end at byte 806.
        /// </summary>
        public static string GetString57() { return CachedStrings[57] ?? Decode(57, 780, 26); }

        /// <summary>
        /// Runs once, before the first access to any static member of the class, so every getter
        /// sees the rewritten array and an allocated cache.
        /// </summary>
        static StringTable()
        {
            // Allocates 58 slots, one for each getter index from 0 to 57, and all of them start
            // null.
            CachedStrings = new string[58];
            // These stored bytes are not text as written, and they become text only after the loop
            // below runs.
            EncodedBytes = new byte[] { 152, 229, 249, 238, 152, 205, 157, 212, 205, 201, 197, 201, 148, 228, 206, 202, 224, 215, 139, 221, 206, 253, 205, 218, 131, 252, 195, 136, 209, 131, 134, 252, 196, 196, 205, 239, 191, 187, 223, 187, 200, 213, 179, 217, 212, 224, 183, 252, 171, 218, 226, 251, 242, 166, 219, 205, 213, 170, 244, 162, 194, 217, 248, 227, 175, 166, 137, 135, 135, 137, 137, 158, 150, 181, 133, 147, 149, 142, 139, 139, 190, 168, 144, 152, 140, 143, 176, 148, 144, 129, 145, 131, 143, 167, 134, 154, 186, 174, 186, 189, 167, 170, 191, 140, 178, 170, 137, 175, 175, 179, 173, 164, 182, 178, 171, 188, 172, 158, 191, 169, 187, 188, 190, 130, 179, 165, 162, 188, 73, 78, 91, 101, 111, 124, 120, 114, 116, 102, 114, 114, 111, 104, 106, 122, 105, 111, 119, 107, 123, 123, 113, 124, 120, 124, 98, 110, 96, 114, 102, 102, 67, 68, 70, 86, 91, 95, 72, 76, 86, 70, 68, 53, 54, 125, 84, 109, 99, 40, 41, 76, 85, 109, 76, 78, 91, 94, 64, 93, 83, 72, 93, 91, 58, 62, 60, 54, 58, 42, 52, 57, 48, 34, 52, 36, 57, 42, 61, 58, 59, 43, 40, 38, 55, 49, 44, 40, 38, 44, 36, 52, 46, 35, 70, 17, 62, 28, 42, 3, 8, 10, 9, 9, 0, 2, 3, 10, 20, 6, 16, 0, 5, 22, 1, 6, 31, 15, 12, 2, 2, 31, 17, 8, 19, 5, 11, 6, 239, 231, 237, 234, 250, 230, 227, 227, 225, 239, 239, 242, 227, 248, 246, 232, 251, 228, 246, 252, 249, 254, 232, 244, 228, 246, 239, 247, 243, 242, 240, 247, 203, 200, 195, 214, 222, 221, 195, 192, 210, 215, 193, 207, 200, 200, 209, 203, 217, 222, 213, 220, 208, 203, 195, 206, 218, 220, 199, 206, 210, 222, 199, 216, 163, 184, 187, 182, 172, 186, 184, 185, 173, 173, 179, 169, 169, 176, 187, 166, 181, 181, 182, 188, 189, 171, 181, 178, 188, 172, 188, 190, 165, 163, 218, 166, 163, 166, 184, 165, 171, 134, 162, 189, 183, 183, 148, 164, 190, 179, 147, 172, 190, 188, 189, 173, 140, 190, 168, 184, 159, 170, 145, 161, 166, 128, 189, 177, 77, 78, 92, 26, 75, 106, 124, 30, 108, 17, 78, 78, 68, 65, 101, 22, 8, 72, 9, 126, 87, 109, 125, 105, 119, 108, 125, 104, 105, 118, 100, 101, 85, 70, 77, 93, 70, 64, 72, 74, 54, 83, 76, 88, 125, 55, 62, 124, 99, 98, 97, 52, 83, 82, 49, 121, 118, 51, 88, 89, 44, 122, 121, 47, 25, 24, 18, 20, 60, 46, 56, 40, 61, 46, 57, 62, 39, 55, 52, 58, 54, 58, 45, 55, 61, 55, 63, 49, 61, 32, 53, 46, 36, 54, 32, 48, 21, 6, 17, 22, 15, 31, 28, 18, 18, 17, 15, 12, 22, 19, 29, 32, 41, 21, 55, 24, 45, 52, 124, 16, 55, 115, 28, 48, 34, 50, 38, 6, 207, 197, 204, 234, 207, 193, 207, 200, 206, 234, 206, 140, 231, 215, 212, 203, 223, 220, 217, 205, 215, 201, 217, 251, 215, 214, 212, 211, 215, 212, 223, 231, 199, 202, 215, 199, 203, 200, 205, 217, 203, 213, 197, 222, 192, 194, 193, 193, 216, 218, 219, 210, 193, 217, 211, 207, 223, 245, 245, 244, 242, 245, 245, 246, 129, 185, 141, 138, 139, 134, 154, 136, 134, 130, 131, 149, 143, 136, 138, 160, 130, 158, 149, 137, 138, 150, 147, 147, 210, 131, 149, 131, 159, 152, 144, 213, 175, 179, 184, 160, 188, 170, 168, 129, 173, 164, 167, 164, 162, 231, 173, 171, 250, 238, 248, 173, 183, 178, 185, 174, 128, 158, 145, 159, 179, 176, 181, 161, 67, 93, 77, 111, 75, 74, 72, 79, 67, 64, 75, 103, 73, 85, 73, 114, 83, 95, 95, 92, 74, 73, 86, 84, 100, 67, 98, 112, 98, 114, 107, 120, 83, 84, 73, 89, 94, 80, 64, 66, 69, 74, 78, 94, 69, 72, 81, 75, 78, 87, 89, 74, 74, 64, 78, 92, 70, 86, 79, 92, 79, 72, 85, 69, 58, 52, 49, 44, 47, 61, 51, 62, 54, 44, 50, 36, 34, 53, 37, 49, 63, 36, 53, 32, 33, 62, 44, 45, 45, 48, 63, 36, 56, 35, 43, 37, 15, 25, 23, 16, 11, 14, 30, 12, 18, 19, 31, 0, 10, 21, 1, 4, 30, 2, 7, 11, 31, 11, 25, 25, 13, 21, 31, 3, 9, 20, 1, 7, 248, 238, 230, 253, 241, 249, 233, 255, 241, 234, 239, 239, 244, 230, 240, 224, 229, 246, 225, 230, 255, 239, 236, 226, 247, 235, 245, 252, 230, 227, 253, 250, 196, 212, 204, 200, 218, 202 };
            // The loop must run exactly once, because XOR with the same values undoes itself, so a
            // second pass would restore the stored bytes.
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // Each byte is XORed with its own position and with 170, and the cast back to byte
                // keeps only the low eight bits, so only the low eight bits of the position
                // matter. For example, a stored 1 at position 2 gives 1 ^ 2 ^ 170 = 169, and
                // positions 2 and 258 use the same mask.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
