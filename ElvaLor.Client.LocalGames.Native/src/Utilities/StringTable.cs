/*
 * Supplies a fixed set of 110 strings from one byte array, decoding each only on first request and
 * caching it. The static constructor builds the array and transforms every byte in place with a
 * mask taken from the byte's position. Each numbered getter pairs a cache slot with a byte range
 * and falls back to DecodeString when that slot is still empty. DecodeString reads the range as
 * UTF-8, stores the text in the slot and returns it, so each later call for that index is a single
 * array read.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Utilities
{
	/// <summary>
	/// The class holds only static fields, so the layout and character-set settings shape no
	/// instance data; CharSet matters only if the type takes part in interop marshaling.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// Turns one byte range of the transformed array into text and fills the cache slot named
		/// by index, so the getter's null check succeeds on every later call. The caller must pass
		/// an index below 110 and a range inside the array; otherwise the array access or
		/// Encoding.GetString throws and nothing is cached. The offset and length count bytes, not
		/// characters: any character that takes two or more UTF-8 bytes makes the string shorter
		/// than the length given.
		/// </summary>
		private static string DecodeString(int index, int offset, int length)
		{
			// Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing, so a
			// wrong offset or length yields altered text rather than an error. This relies on the
			// static constructor having already transformed the bytes, which the runtime ensures
			// before any static member is used.
			string value = Encoding.UTF8.GetString(StringTable.EncodedBytes, offset, length);
			// Writing the slot before returning is what makes later calls skip decoding. If two
			// threads make the first call for one index at once, both decode the same bytes and
			// store equal strings, so the last write only replaces a string with an equal one.
			StringTable.CachedStrings[index] = value;
			// Never null: Encoding.GetString returns an empty string at worst, and every length in
			// this table is at least 1, so a filled slot stays filled.
			return value;
		}

		/// <summary>
		/// Worked trace: the first call finds slot 0 null, decodes bytes 0 to 11 (offset 0, length
		/// 12), stores the result in slot 0 and returns it; the second call returns slot 0
		/// directly.
		/// </summary>
		public static string GetString0()
		{
			return StringTable.CachedStrings[0] ?? StringTable.DecodeString(0, 0, 12);
		}

		public static string GetString1()
		{
			// Starts at byte 12, exactly where the range of GetString0 ends (0 + 12). Every range
			// in the table is placed this way, with each offset equal to the previous offset plus
			// its length, so ranges neither overlap nor leave gaps.
			return StringTable.CachedStrings[1] ?? StringTable.DecodeString(1, 12, 15);
		}

		public static string GetString2()
		{
			// Covers bytes 27 to 50: the offset 27 is 12 + 15 from the previous range, and 27 + 24
			// = 51 is where GetString3 begins.
			return StringTable.CachedStrings[2] ?? StringTable.DecodeString(2, 27, 24);
		}

		public static string GetString3()
		{
			return StringTable.CachedStrings[3] ?? StringTable.DecodeString(3, 51, 17);
		}

		public static string GetString4()
		{
			// The getters fall into short and long ranges; this one covers six bytes, 68 to 73, so
			// the decoded text has at most six characters.
			return StringTable.CachedStrings[4] ?? StringTable.DecodeString(4, 68, 6);
		}

		public static string GetString5()
		{
			return StringTable.CachedStrings[5] ?? StringTable.DecodeString(5, 74, 20);
		}

		public static string GetString6()
		{
			return StringTable.CachedStrings[6] ?? StringTable.DecodeString(6, 94, 6);
		}

		public static string GetString7()
		{
			// Reads 28 bytes from offset 100; the next range begins at 128, which is 100 + 28.
			return StringTable.CachedStrings[7] ?? StringTable.DecodeString(7, 100, 28);
		}

		public static string GetString8()
		{
			return StringTable.CachedStrings[8] ?? StringTable.DecodeString(8, 128, 5);
		}

		public static string GetString9()
		{
			return StringTable.CachedStrings[9] ?? StringTable.DecodeString(9, 133, 33);
		}

		public static string GetString10()
		{
			return StringTable.CachedStrings[10] ?? StringTable.DecodeString(10, 166, 6);
		}

		public static string GetString11()
		{
			return StringTable.CachedStrings[11] ?? StringTable.DecodeString(11, 172, 22);
		}

		public static string GetString12()
		{
			return StringTable.CachedStrings[12] ?? StringTable.DecodeString(12, 194, 6);
		}

		public static string GetString13()
		{
			return StringTable.CachedStrings[13] ?? StringTable.DecodeString(13, 200, 23);
		}

		public static string GetString14()
		{
			return StringTable.CachedStrings[14] ?? StringTable.DecodeString(14, 223, 6);
		}

		public static string GetString15()
		{
			return StringTable.CachedStrings[15] ?? StringTable.DecodeString(15, 229, 22);
		}

		public static string GetString16()
		{
			return StringTable.CachedStrings[16] ?? StringTable.DecodeString(16, 251, 6);
		}

		public static string GetString17()
		{
			return StringTable.CachedStrings[17] ?? StringTable.DecodeString(17, 257, 23);
		}

		public static string GetString18()
		{
			return StringTable.CachedStrings[18] ?? StringTable.DecodeString(18, 280, 6);
		}

		public static string GetString19()
		{
			// One of the longer ranges: 43 bytes from offset 286, ending before 329, where
			// GetString20 starts.
			return StringTable.CachedStrings[19] ?? StringTable.DecodeString(19, 286, 43);
		}

		public static string GetString20()
		{
			return StringTable.CachedStrings[20] ?? StringTable.DecodeString(20, 329, 30);
		}

		public static string GetString21()
		{
			return StringTable.CachedStrings[21] ?? StringTable.DecodeString(21, 359, 51);
		}

		public static string GetString22()
		{
			return StringTable.CachedStrings[22] ?? StringTable.DecodeString(22, 410, 45);
		}

		public static string GetString23()
		{
			return StringTable.CachedStrings[23] ?? StringTable.DecodeString(23, 455, 47);
		}

		public static string GetString24()
		{
			// Reads 59 bytes starting at offset 502 and ending before byte 561, where GetString25
			// begins.
			return StringTable.CachedStrings[24] ?? StringTable.DecodeString(24, 502, 59);
		}

		public static string GetString25()
		{
			return StringTable.CachedStrings[25] ?? StringTable.DecodeString(25, 561, 55);
		}

		public static string GetString26()
		{
			return StringTable.CachedStrings[26] ?? StringTable.DecodeString(26, 616, 50);
		}

		public static string GetString27()
		{
			return StringTable.CachedStrings[27] ?? StringTable.DecodeString(27, 666, 52);
		}

		public static string GetString28()
		{
			return StringTable.CachedStrings[28] ?? StringTable.DecodeString(28, 718, 50);
		}

		public static string GetString29()
		{
			return StringTable.CachedStrings[29] ?? StringTable.DecodeString(29, 768, 49);
		}

		public static string GetString30()
		{
			return StringTable.CachedStrings[30] ?? StringTable.DecodeString(30, 817, 41);
		}

		public static string GetString31()
		{
			return StringTable.CachedStrings[31] ?? StringTable.DecodeString(31, 858, 43);
		}

		public static string GetString32()
		{
			return StringTable.CachedStrings[32] ?? StringTable.DecodeString(32, 901, 39);
		}

		public static string GetString33()
		{
			return StringTable.CachedStrings[33] ?? StringTable.DecodeString(33, 940, 33);
		}

		public static string GetString34()
		{
			return StringTable.CachedStrings[34] ?? StringTable.DecodeString(34, 973, 32);
		}

		public static string GetString35()
		{
			// Begins a run of short ranges (5 or 6 bytes each) from offset 1005 through 1053,
			// before the 10-byte range of GetString42.
			return StringTable.CachedStrings[35] ?? StringTable.DecodeString(35, 1005, 5);
		}

		public static string GetString36()
		{
			return StringTable.CachedStrings[36] ?? StringTable.DecodeString(36, 1010, 5);
		}

		public static string GetString37()
		{
			return StringTable.CachedStrings[37] ?? StringTable.DecodeString(37, 1015, 5);
		}

		public static string GetString38()
		{
			return StringTable.CachedStrings[38] ?? StringTable.DecodeString(38, 1020, 6);
		}

		public static string GetString39()
		{
			return StringTable.CachedStrings[39] ?? StringTable.DecodeString(39, 1026, 6);
		}

		public static string GetString40()
		{
			return StringTable.CachedStrings[40] ?? StringTable.DecodeString(40, 1032, 6);
		}

		public static string GetString41()
		{
			return StringTable.CachedStrings[41] ?? StringTable.DecodeString(41, 1038, 6);
		}

		public static string GetString42()
		{
			return StringTable.CachedStrings[42] ?? StringTable.DecodeString(42, 1044, 10);
		}

		public static string GetString43()
		{
			return StringTable.CachedStrings[43] ?? StringTable.DecodeString(43, 1054, 5);
		}

		public static string GetString44()
		{
			return StringTable.CachedStrings[44] ?? StringTable.DecodeString(44, 1059, 15);
		}

		public static string GetString45()
		{
			return StringTable.CachedStrings[45] ?? StringTable.DecodeString(45, 1074, 6);
		}

		public static string GetString46()
		{
			return StringTable.CachedStrings[46] ?? StringTable.DecodeString(46, 1080, 17);
		}

		public static string GetString47()
		{
			// A three-byte range, 1097 to 1099; it decodes to at most three characters, fewer if
			// any character takes more than one byte.
			return StringTable.CachedStrings[47] ?? StringTable.DecodeString(47, 1097, 3);
		}

		public static string GetString48()
		{
			return StringTable.CachedStrings[48] ?? StringTable.DecodeString(48, 1100, 9);
		}

		public static string GetString49()
		{
			return StringTable.CachedStrings[49] ?? StringTable.DecodeString(49, 1109, 11);
		}

		public static string GetString50()
		{
			return StringTable.CachedStrings[50] ?? StringTable.DecodeString(50, 1120, 14);
		}

		public static string GetString51()
		{
			return StringTable.CachedStrings[51] ?? StringTable.DecodeString(51, 1134, 11);
		}

		public static string GetString52()
		{
			return StringTable.CachedStrings[52] ?? StringTable.DecodeString(52, 1145, 28);
		}

		public static string GetString53()
		{
			return StringTable.CachedStrings[53] ?? StringTable.DecodeString(53, 1173, 33);
		}

		public static string GetString54()
		{
			return StringTable.CachedStrings[54] ?? StringTable.DecodeString(54, 1206, 31);
		}

		public static string GetString55()
		{
			return StringTable.CachedStrings[55] ?? StringTable.DecodeString(55, 1237, 6);
		}

		public static string GetString56()
		{
			return StringTable.CachedStrings[56] ?? StringTable.DecodeString(56, 1243, 6);
		}

		public static string GetString57()
		{
			return StringTable.CachedStrings[57] ?? StringTable.DecodeString(57, 1249, 6);
		}

		public static string GetString58()
		{
			return StringTable.CachedStrings[58] ?? StringTable.DecodeString(58, 1255, 32);
		}

		public static string GetString59()
		{
			return StringTable.CachedStrings[59] ?? StringTable.DecodeString(59, 1287, 15);
		}

		public static string GetString60()
		{
			// Reads 8 bytes from offset 1302. To change one string without moving the rest, its
			// new bytes would have to fit this same length, because every later offset is fixed.
			return StringTable.CachedStrings[60] ?? StringTable.DecodeString(60, 1302, 8);
		}

		public static string GetString61()
		{
			return StringTable.CachedStrings[61] ?? StringTable.DecodeString(61, 1310, 21);
		}

		public static string GetString62()
		{
			return StringTable.CachedStrings[62] ?? StringTable.DecodeString(62, 1331, 9);
		}

		public static string GetString63()
		{
			return StringTable.CachedStrings[63] ?? StringTable.DecodeString(63, 1340, 30);
		}

		public static string GetString64()
		{
			return StringTable.CachedStrings[64] ?? StringTable.DecodeString(64, 1370, 31);
		}

		public static string GetString65()
		{
			return StringTable.CachedStrings[65] ?? StringTable.DecodeString(65, 1401, 32);
		}

		public static string GetString66()
		{
			return StringTable.CachedStrings[66] ?? StringTable.DecodeString(66, 1433, 13);
		}

		public static string GetString67()
		{
			return StringTable.CachedStrings[67] ?? StringTable.DecodeString(67, 1446, 15);
		}

		public static string GetString68()
		{
			// The first of three consecutive three-byte ranges at offsets 1461, 1464 and 1467.
			return StringTable.CachedStrings[68] ?? StringTable.DecodeString(68, 1461, 3);
		}

		public static string GetString69()
		{
			return StringTable.CachedStrings[69] ?? StringTable.DecodeString(69, 1464, 3);
		}

		public static string GetString70()
		{
			return StringTable.CachedStrings[70] ?? StringTable.DecodeString(70, 1467, 3);
		}

		public static string GetString71()
		{
			return StringTable.CachedStrings[71] ?? StringTable.DecodeString(71, 1470, 11);
		}

		public static string GetString72()
		{
			return StringTable.CachedStrings[72] ?? StringTable.DecodeString(72, 1481, 16);
		}

		public static string GetString73()
		{
			return StringTable.CachedStrings[73] ?? StringTable.DecodeString(73, 1497, 13);
		}

		public static string GetString74()
		{
			return StringTable.CachedStrings[74] ?? StringTable.DecodeString(74, 1510, 17);
		}

		public static string GetString75()
		{
			return StringTable.CachedStrings[75] ?? StringTable.DecodeString(75, 1527, 6);
		}

		public static string GetString76()
		{
			return StringTable.CachedStrings[76] ?? StringTable.DecodeString(76, 1533, 5);
		}

		public static string GetString77()
		{
			return StringTable.CachedStrings[77] ?? StringTable.DecodeString(77, 1538, 6);
		}

		public static string GetString78()
		{
			return StringTable.CachedStrings[78] ?? StringTable.DecodeString(78, 1544, 6);
		}

		public static string GetString79()
		{
			return StringTable.CachedStrings[79] ?? StringTable.DecodeString(79, 1550, 6);
		}

		public static string GetString80()
		{
			return StringTable.CachedStrings[80] ?? StringTable.DecodeString(80, 1556, 5);
		}

		public static string GetString81()
		{
			return StringTable.CachedStrings[81] ?? StringTable.DecodeString(81, 1561, 6);
		}

		public static string GetString82()
		{
			return StringTable.CachedStrings[82] ?? StringTable.DecodeString(82, 1567, 5);
		}

		public static string GetString83()
		{
			return StringTable.CachedStrings[83] ?? StringTable.DecodeString(83, 1572, 6);
		}

		public static string GetString84()
		{
			return StringTable.CachedStrings[84] ?? StringTable.DecodeString(84, 1578, 36);
		}

		public static string GetString85()
		{
			// A single-byte range at offset 1614, so the result is one character below U+0080 or,
			// if that byte alone is not valid UTF-8, the replacement character.
			return StringTable.CachedStrings[85] ?? StringTable.DecodeString(85, 1614, 1);
		}

		public static string GetString86()
		{
			return StringTable.CachedStrings[86] ?? StringTable.DecodeString(86, 1615, 10);
		}

		public static string GetString87()
		{
			return StringTable.CachedStrings[87] ?? StringTable.DecodeString(87, 1625, 10);
		}

		public static string GetString88()
		{
			return StringTable.CachedStrings[88] ?? StringTable.DecodeString(88, 1635, 12);
		}

		public static string GetString89()
		{
			return StringTable.CachedStrings[89] ?? StringTable.DecodeString(89, 1647, 22);
		}

		public static string GetString90()
		{
			return StringTable.CachedStrings[90] ?? StringTable.DecodeString(90, 1669, 29);
		}

		public static string GetString91()
		{
			return StringTable.CachedStrings[91] ?? StringTable.DecodeString(91, 1698, 27);
		}

		public static string GetString92()
		{
			return StringTable.CachedStrings[92] ?? StringTable.DecodeString(92, 1725, 32);
		}

		public static string GetString93()
		{
			return StringTable.CachedStrings[93] ?? StringTable.DecodeString(93, 1757, 27);
		}

		public static string GetString94()
		{
			return StringTable.CachedStrings[94] ?? StringTable.DecodeString(94, 1784, 26);
		}

		public static string GetString95()
		{
			return StringTable.CachedStrings[95] ?? StringTable.DecodeString(95, 1810, 23);
		}

		public static string GetString96()
		{
			return StringTable.CachedStrings[96] ?? StringTable.DecodeString(96, 1833, 23);
		}

		public static string GetString97()
		{
			return StringTable.CachedStrings[97] ?? StringTable.DecodeString(97, 1856, 15);
		}

		public static string GetString98()
		{
			// The longest range in the table, 62 bytes from offset 1871; its end at 1933 is where
			// GetString99 starts.
			return StringTable.CachedStrings[98] ?? StringTable.DecodeString(98, 1871, 62);
		}

		public static string GetString99()
		{
			return StringTable.CachedStrings[99] ?? StringTable.DecodeString(99, 1933, 23);
		}

		public static string GetString100()
		{
			return StringTable.CachedStrings[100] ?? StringTable.DecodeString(100, 1956, 26);
		}

		public static string GetString101()
		{
			return StringTable.CachedStrings[101] ?? StringTable.DecodeString(101, 1982, 33);
		}

		public static string GetString102()
		{
			return StringTable.CachedStrings[102] ?? StringTable.DecodeString(102, 2015, 31);
		}

		public static string GetString103()
		{
			return StringTable.CachedStrings[103] ?? StringTable.DecodeString(103, 2046, 20);
		}

		public static string GetString104()
		{
			return StringTable.CachedStrings[104] ?? StringTable.DecodeString(104, 2066, 22);
		}

		public static string GetString105()
		{
			return StringTable.CachedStrings[105] ?? StringTable.DecodeString(105, 2088, 22);
		}

		public static string GetString106()
		{
			return StringTable.CachedStrings[106] ?? StringTable.DecodeString(106, 2110, 4);
		}

		public static string GetString107()
		{
			return StringTable.CachedStrings[107] ?? StringTable.DecodeString(107, 2114, 16);
		}

		public static string GetString108()
		{
			// One of the two one-byte ranges at the end of the table, at offsets 2130 and 2131.
			return StringTable.CachedStrings[108] ?? StringTable.DecodeString(108, 2130, 1);
		}

		public static string GetString109()
		{
			// Last entry: offset 2131 plus length 1 gives 2132, the end of the last range. A new
			// string would take index 110, start at offset 2132, and need both a larger
			// CachedStrings array and extra bytes added to EncodedBytes.
			return StringTable.CachedStrings[109] ?? StringTable.DecodeString(109, 2131, 1);
		}

		/// <summary>
		/// Runs once, before the first use of any static member, so each getter sees the
		/// transformed bytes. The order of steps matters: the array has to be fully built before
		/// the loop, and the loop has to finish before any decode.
		/// </summary>
		static StringTable()
		{
			// One slot per getter, indexes 0 to 109. New arrays of reference type start with every
			// slot null, which the getters read as not yet decoded.
			StringTable.CachedStrings = new string[110];
			// Each byte is stored in the form it takes before the loop below transforms it. Since
			// XOR undoes itself, the bytes for any new entry must be its UTF-8 bytes combined with
			// the same position mask as here.
			StringTable.EncodedBytes = new byte[]
			{
			232, 222, 198, 205, 194, 202, 200, 234, 195, 206, 197, 210, 244, 194, 215, 202, 207, 201, 219, 220,
			252, 202, 210, 217, 222, 214, 195, 249, 217, 196, 192, 208, 238, 202, 248, 249, 226, 230, 239, 236,
			246, 234, 239, 239, 197, 239, 229, 235, 244, 254, 244, 222, 219, 203, 195, 223, 199, 221, 212, 221,
			211, 211, 203, 210, 171, 166, 173, 186, 223, 222, 157, 142, 181, 134, 167, 164, 178, 184, 166, 176,
			180, 191, 180, 188, 186, 160, 187, 188, 191, 182, 175, 164, 164, 187, 192, 194, 143, 140, 144, 255,
			135, 156, 147, 159, 135, 144, 143, 148, 148, 132, 129, 154, 152, 142, 150, 157, 146, 154, 131, 148,
			156, 128, 132, 144, 154, 155, 145, 145, 24, 76, 27, 93, 24, 102, 98, 126, 118, 98, 108, 109,
			121, 104, 106, 122, 126, 126, 117, 120, 112, 123, 99, 111, 119, 96, 127, 100, 100, 116, 113, 106,
			72, 94, 70, 77, 66, 74, 63, 56, 103, 55, 114, 116, 84, 66, 73, 74, 76, 94, 71, 75,
			91, 76, 83, 72, 64, 80, 85, 78, 84, 66, 90, 81, 38, 46, 91, 43, 7, 62, 88, 46,
			49, 55, 33, 51, 50, 56, 40, 42, 57, 58, 52, 38, 57, 62, 49, 56, 45, 32, 53, 35,
			32, 50, 38, 65, 25, 35, 4, 30, 23, 28, 24, 2, 18, 28, 12, 14, 5, 6, 8, 26,
			29, 26, 21, 28, 1, 12, 25, 15, 4, 22, 2, 101, 25, 5, 97, 33, 225, 238, 229, 235,
			235, 235, 232, 232, 230, 252, 227, 238, 232, 243, 225, 235, 238, 228, 251, 245, 241, 236, 249, 249,
			131, 194, 128, 252, 215, 221, 240, 218, 253, 229, 228, 230, 239, 235, 195, 227, 198, 230, 237, 224,
			232, 227, 214, 224, 233, 244, 237, 235, 253, 250, 222, 232, 252, 247, 252, 244, 215, 244, 224, 252,
			133, 133, 187, 140, 156, 153, 133, 142, 135, 164, 133, 149, 164, 146, 138, 129, 150, 158, 156, 190,
			159, 146, 153, 168, 128, 159, 177, 146, 130, 158, 155, 155, 153, 174, 186, 191, 167, 172, 169, 136,
			175, 161, 165, 165, 162, 162, 160, 134, 181, 181, 172, 188, 176, 171, 159, 177, 189, 160, 181, 181,
			155, 178, 167, 166, 75, 76, 77, 121, 92, 64, 79, 72, 81, 80, 73, 79, 65, 102, 71, 81,
			83, 84, 86, 106, 91, 77, 74, 84, 81, 86, 119, 84, 66, 117, 65, 91, 110, 103, 109, 109,
			73, 110, 97, 104, 113, 78, 101, 114, 117, 102, 99, 96, 74, 105, 119, 122, 123, 108, 111, 116,
			124, 116, 81, 114, 98, 126, 123, 123, 57, 14, 26, 31, 7, 12, 9, 42, 7, 23, 34, 20,
			8, 3, 8, 0, 30, 60, 25, 20, 27, 42, 14, 17, 63, 22, 3, 2, 23, 16, 17, 37,
			56, 36, 43, 44, 61, 60, 37, 35, 37, 2, 35, 53, 47, 40, 42, 22, 63, 41, 46, 48,
			61, 58, 21, 51, 33, 39, 49, 61, 58, 24, 58, 17, 207, 198, 201, 199, 202, 253, 201, 222,
			205, 214, 210, 194, 195, 229, 209, 203, 222, 215, 221, 244, 219, 204, 207, 220, 213, 214, 224, 195,
			217, 212, 209, 198, 249, 226, 230, 238, 207, 236, 248, 228, 237, 237, 211, 228, 244, 241, 237, 230,
			255, 210, 235, 203, 251, 236, 243, 232, 224, 240, 245, 211, 227, 249, 240, 249, 143, 162, 134, 154,
			154, 142, 128, 129, 135, 135, 173, 132, 149, 148, 133, 130, 159, 171, 138, 150, 157, 154, 143, 142,
			155, 157, 151, 176, 149, 131, 157, 154, 164, 152, 173, 187, 184, 166, 175, 168, 144, 166, 173, 174,
			176, 162, 150, 160, 169, 180, 173, 171, 189, 186, 158, 168, 188, 183, 188, 180, 155, 178, 167, 166,
			75, 76, 77, 121, 92, 64, 79, 72, 81, 80, 73, 79, 65, 102, 71, 81, 83, 84, 86, 106,
			91, 77, 74, 84, 81, 86, 99, 84, 88, 83, 118, 64, 100, 111, 100, 108, 71, 97, 127, 121,
			99, 111, 108, 81, 116, 104, 99, 119, 127, 104, 107, 90, 118, 126, 114, 122, 119, 119, 93, 116,
			101, 100, 117, 114, 15, 42, 11, 29, 7, 0, 2, 62, 7, 17, 22, 8, 5, 2, 55, 17,
			27, 9, 12, 53, 17, 28, 29, 17, 53, 18, 29, 20, 37, 18, 6, 3, 47, 57, 5, 44,
			61, 60, 45, 42, 39, 19, 50, 46, 37, 34, 55, 54, 51, 53, 63, 24, 61, 43, 53, 50,
			60, 0, 53, 35, 32, 62, 55, 48, 249, 223, 199, 217, 226, 192, 207, 204, 206, 228, 193, 204,
			195, 244, 193, 215, 204, 222, 202, 244, 219, 204, 207, 220, 213, 214, 224, 195, 217, 212, 209, 198,
			249, 226, 230, 238, 207, 236, 248, 228, 237, 237, 211, 228, 244, 241, 237, 230, 255, 201, 253, 244,
			241, 233, 249, 210, 252, 215, 245, 252, 247, 249, 240, 199, 143, 152, 135, 156, 156, 140, 137, 175,
			151, 141, 132, 141, 131, 166, 135, 145, 147, 148, 150, 170, 155, 141, 138, 148, 145, 150, 162, 148,
			130, 133, 157, 144, 188, 174, 135, 167, 138, 170, 161, 172, 172, 167, 146, 164, 181, 168, 177, 183,
			185, 190, 154, 172, 176, 187, 176, 184, 147, 176, 164, 184, 185, 185, 135, 176, 88, 93, 65, 74,
			75, 124, 77, 91, 71, 108, 78, 101, 67, 74, 69, 75, 94, 105, 93, 74, 81, 74, 78, 94,
			87, 113, 69, 95, 82, 91, 81, 116, 105, 127, 97, 102, 96, 92, 105, 127, 116, 106, 99, 100,
			85, 115, 101, 119, 110, 87, 119, 122, 127, 115, 91, 124, 127, 118, 67, 116, 100, 97, 113, 103,
			43, 8, 28, 0, 1, 1, 63, 8, 16, 21, 9, 2, 3, 52, 16, 10, 10, 55, 23, 26,
			31, 19, 59, 28, 31, 22, 35, 20, 4, 1, 17, 7, 11, 40, 60, 32, 33, 33, 31, 40,
			48, 53, 41, 34, 35, 112, 61, 23, 19, 105, 47, 59, 57, 52, 44, 53, 32, 101, 27, 58,
			98, 3, 103, 32, 207, 202, 154, 243, 193, 233, 192, 148, 144, 201, 226, 247, 228, 202, 151, 192,
			249, 214, 239, 195, 249, 254, 241, 248, 237, 240, 254, 240, 251, 242, 141, 240, 226, 189, 248, 196,
			239, 225, 229, 235, 231, 240, 244, 215, 227, 245, 247, 236, 245, 245, 220, 202, 246, 254, 238, 237,
			222, 250, 242, 227, 247, 229, 237, 197, 152, 132, 152, 140, 156, 155, 133, 136, 145, 162, 144, 136,
			171, 130, 151, 150, 155, 156, 145, 151, 153, 182, 146, 148, 134, 154, 145, 157, 159, 132, 145, 135,
			139, 168, 188, 160, 161, 161, 159, 168, 176, 181, 169, 162, 163, 180, 134, 144, 148, 159, 148, 156,
			129, 145, 157, 144, 151, 154, 131, 142, 134, 133, 155, 146, 120, 110, 123, 122, 113, 125, 105, 125,
			109, 113, 116, 126, 116, 98, 117, 112, 127, 104, 108, 124, 122, 109, 121, 110, 125, 102, 98, 114,
			115, 104, 118, 96, 68, 79, 68, 76, 81, 75, 67, 90, 76, 79, 79, 64, 66, 88, 66, 76,
			84, 82, 75, 81, 91, 91, 78, 88, 65, 92, 69, 67, 85, 82, 75, 87, 63, 37, 44, 37,
			43, 48, 40, 34, 53, 45, 44, 46, 39, 35, 59, 35, 59, 50, 52, 60, 58, 76, 21, 53,
			34, 60, 70, 64, 51, 58, 27, 2, 63, 121, 125, 46, 27, 45, 15, 31, 7, 16, 15, 20,
			20, 4, 1, 26, 24, 14, 22, 29, 18, 26, 3, 13, 0, 28, 23, 3, 19, 4, 7, 10,
			233, 227, 233, 231, 233, 234, 232, 233, 231, 245, 229, 237, 233, 247, 225, 247, 229, 248, 246, 248,
			243, 250, 251, 252, 255, 246, 239, 228, 228, 251, 243, 244, 199, 206, 215, 197, 193, 204, 205, 193,
			221, 208, 197, 211, 208, 194, 214, 218, 207, 201, 212, 209, 202, 203, 204, 194, 196, 214, 194, 211,
			212, 226, 250, 241, 134, 142, 140, 201, 137, 142, 129, 136, 194, 138, 147, 193, 136, 136, 144, 197,
			155, 141, 153, 144, 146, 158, 158, 145, 151, 221, 178, 132, 152, 147, 152, 144, 174, 235, 175, 168,
			163, 170, 236, 164, 177, 227, 174, 174, 178, 231, 160, 170, 173, 181, 180, 182, 191, 187, 185, 185,
			252, 159, 191, 178, 183, 187, 244, 162, 79, 73, 8, 90, 75, 93, 90, 72, 80, 3, 73, 82,
			6, 73, 75, 81, 26, 73, 77, 87, 80, 86, 82, 90, 28, 72, 0, 76, 12, 24, 27, 78,
			59, 118, 50, 114, 60, 114, 105, 123, 109, 111, 117, 117, 111, 104, 106, 98, 123, 118, 113, 119,
			121, 125, 104, 122, 123, 116, 100, 117, 113, 116, 121, 124, 9, 25, 7, 14, 15, 2, 5, 3,
			5, 13, 5, 21, 3, 9, 16, 0, 8, 15, 25, 16, 16, 18, 25, 19, 6, 3, 2, 16,
			17, 26, 21, 1, 35, 40, 56, 37, 47, 54, 60, 63, 35, 36, 45, 32, 50, 46, 39, 53,
			54, 58, 33, 53, 55, 41, 57, 50, 60, 126, 49, 56, 36, 53, 17, 50, 193, 197, 156, 238,
			239, 225, 199, 194, 150, 239, 215, 234, 235, 193, 149, 156, 232, 242, 142, 234, 236, 242, 255, 209,
			255, 130, 234, 219, 230, 230, 238, 251, 238, 194, 253, 204, 188, 192, 187, 255, 197, 183, 198, 224,
			239, 235, 225, 225, 186, 239, 247, 185, 253, 254, 240, 254, 231, 255, 241, 229, 243, 183, 246, 224,
			132, 143, 132, 140, 138, 207, 139, 140, 143, 134, 192, 148, 148, 139, 203, 160, 168, 169, 183, 171,
			161, 188, 179, 185, 183, 182, 162, 163, 185, 165, 171, 161, 143, 147, 156, 128, 157, 144, 133, 131,
			145, 151, 129, 141, 138, 130, 128, 135, 143, 149, 156, 149, 155, 155, 131, 154, 147, 158, 149, 142,
			128, 158, 145, 130, 117, 111, 105, 125, 111, 125, 105, 126, 109, 118, 114, 98, 99, 120, 102, 112,
			116, 127, 116, 124, 97, 108, 125, 107, 119, 108, 118, 120, 120, 126, 103, 125, 79, 79, 90, 76,
			93, 64, 89, 95, 65, 70, 95, 67, 83, 73, 64, 73, 95, 68, 75, 88, 72, 90, 67, 91,
			83, 90, 92, 84, 82, 81, 117, 124, 6, 14, 12, 73, 26, 0, 76, 30, 22, 2, 18, 21,
			70, 11, 11, 6, 27, 23, 88, 14, 27, 29, 92, 14, 23, 1, 6, 20, 4, 49, 21, 28,
			38, 46, 44, 105, 58, 32, 108, 32, 45, 54, 46, 53, 102, 32, 37, 40, 63, 123, 58, 44,
			48, 59, 48, 56, 21, 50, 61, 52, 118, 36, 49, 39, 220, 206, 218, 137, 199, 220, 140, 195,
			205, 215, 128, 211, 211, 201, 202, 204, 212, 220, 159, 250, 209, 209, 200, 216, 220, 199, 251, 212,
			207, 144, 148, 220, 249, 171, 225, 231, 248, 238, 224, 228, 230, 164, 195, 238, 232, 243, 225, 235,
			238, 208, 253, 224, 185, 191, 245, 238, 178, 254, 249, 226, 229, 254, 250, 242, 173, 170, 165, 172,
			177, 191, 190, 162, 166, 182, 163, 181, 185, 174, 160, 171, 149, 219, 154, 140, 144, 155, 144, 152,
			210, 132, 153, 133, 158, 215, 128, 157, 175, 235, 175, 160, 184, 170, 162, 237, 172, 162, 173, 164,
			230, 174, 183, 229, 187, 173, 185, 176, 178, 190, 190, 177, 183, 243, 185, 191, 246, 163, 188, 176,
			10, 74, 88, 89, 66, 70, 79, 76, 86, 74, 79, 79, 8, 119, 118, 106, 125, 105, 125, 106,
			109, 96, 117, 115, 109, 99, 117, 99, 117, 114, 122, 97, 75, 76, 77, 90, 72, 110, 101, 97,
			103, 103, 32, 117, 105, 39, 96, 106, 109, 117, 116, 118, 127, 123, 60, 127, 103, 125, 116, 125,
			115, 57, 70, 112, 25, 4, 29, 27, 13, 10, 76, 15, 23, 13, 4, 13, 3, 71, 13, 22,
			90, 21, 23, 13, 94, 30, 10, 28, 27, 31, 17, 19, 26, 18, 90, 55, 31, 5, 12, 5,
			11, 16, 5, 3, 17, 23, 1, 13, 10, 24, 20, 23, 21, 28, 10, 28, 13, 12, 3, 30,
			26, 18, 30, 22, 19, 19, 7, 37, 195, 197, 251, 217, 193, 221, 216, 236, 210, 211, 204, 200,
			197, 198, 208, 204, 213, 213, 159, 254, 223, 210, 217, 254, 252, 210, 221, 212, 145, 151, 221, 198,
			170, 226, 230, 255, 239, 227, 229, 233, 165, 196, 225, 236, 227, 196, 202, 228, 247, 254, 191, 185,
			247, 236, 188, 240, 251, 224, 227, 248, 248, 240, 252, 225, 158, 155, 128, 157, 154, 159, 214, 194,
			205, 143, 143, 130, 135, 139, 140, 138, 137, 143, 222, 196
			};
			// Walks the whole array, including any bytes past offset 2132, which no getter reads.
			for (int i = 0; i < StringTable.EncodedBytes.Length; i++)
			{
				// Each byte is combined with its own index and with 170; the cast to byte keeps
				// only the low eight bits, so only the index's low byte matters. For example,
				// index 256 has low byte 0, so it gets the same mask as index 0, namely 170.
				// Running this loop a second time would restore the stored values.
				StringTable.EncodedBytes[i] = (byte)(StringTable.EncodedBytes[i] ^ i ^ 170);
			}
		}

		/// <summary>
		/// Holds the transformed bytes once the static constructor has finished. It is internal and
		/// mutable, so any other write to it changes the output of every string not yet cached,
		/// while strings already cached keep their value.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// Decoded strings by index; a null entry means that index has not been requested yet.
		/// Being internal, it can be read or overwritten by other code in the same assembly, and
		/// each getter returns whatever non-null value it finds there.
		/// </summary>
		internal static string[] CachedStrings;
	}
}
