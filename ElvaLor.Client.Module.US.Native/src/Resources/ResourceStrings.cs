/*
 * Keeps the manifest keys and values as one XOR-encoded byte table. The static constructor decodes
 * the whole table in place once. Each accessor then turns its own slice into a UTF-8 string on
 * first use and caches it by slot.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Resources
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class ResourceStrings
	{
		internal static byte[] EncodedBytes;
		internal static string[] CachedStrings;

		static ResourceStrings()
		{
			CachedStrings = new string[6];
			EncodedBytes = new byte[] { 231, 202, 198, 192, 200, 202, 223, 217, 244, 198, 210, 210, 207, 200, 202, 225, 233, 211, 217, 203, 206, 243, 213, 223, 192, 210, 194, 200, 230, 197, 219, 197, 239, 249, 252, 224, 235, 252, 205, 253, 235, 202, 238, 232, 242, 238, 229, 233, 243, 232, 253, 235, 223, 252, 232, 244, 253, 253, 195, 244, 228, 225, 253, 246, 143, 152 };
			// Each byte is XORed with its own index and with 170, and the result is written back
			// into the same array.
			for (int i = 0; i < EncodedBytes.Length; i++)
			{
				EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
			}
		}

		private static string DecodeString(int index, int offset, int length)
		{
			string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
			CachedStrings[index] = value;
			return value;
		}

		/// <summary>
		/// The six accessors read consecutive slices of the 66-byte table: 0–14, 15–20, 21–37,
		/// 38–40, 41–51 and 52–65. Any new offset plus its length must stay within the array, or
		/// GetString throws.
		/// </summary>
		public static string ManifestVersionKey()
		{
			return CachedStrings[0] ?? DecodeString(0, 0, 15);
		}

		public static string ManifestVersion()
		{
			return CachedStrings[1] ?? DecodeString(1, 15, 6);
		}

		public static string LibraryPropertiesKey()
		{
			return CachedStrings[2] ?? DecodeString(2, 21, 17);
		}

		public static string ExportsKey()
		{
			return CachedStrings[3] ?? DecodeString(3, 38, 3);
		}

		public static string InitialiserSectionKey()
		{
			return CachedStrings[4] ?? DecodeString(4, 41, 11);
		}

		public static string ActionServicesSectionKey()
		{
			return CachedStrings[5] ?? DecodeString(5, 52, 14);
		}
	}
}
