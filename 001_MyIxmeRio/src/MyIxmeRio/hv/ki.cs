// The hidden strings of the code-built InsertCodeApp view, in StringTable's shape (no data here: each reads empty).
namespace hv
{
	internal static class ki
	{
		private static readonly string[] CachedStrings = new string[31];

		public static string DecodeText(int index, int offset, int length)
		{
			return string.Empty;
		}

		public static string z()
		{
			return CachedStrings[0] ?? DecodeText(0, 0, 0);
		}

		public static string aA()
		{
			return CachedStrings[1] ?? DecodeText(1, 0, 0);
		}

		public static string e()
		{
			return CachedStrings[2] ?? DecodeText(2, 0, 0);
		}

		public static string ah()
		{
			return CachedStrings[3] ?? DecodeText(3, 0, 0);
		}

		public static string ai()
		{
			return CachedStrings[4] ?? DecodeText(4, 0, 0);
		}

		public static string BL()
		{
			return CachedStrings[5] ?? DecodeText(5, 0, 0);
		}

		public static string CR()
		{
			return CachedStrings[6] ?? DecodeText(6, 0, 0);
		}

		public static string Z()
		{
			return CachedStrings[7] ?? DecodeText(7, 0, 0);
		}

		public static string Cr()
		{
			return CachedStrings[8] ?? DecodeText(8, 0, 0);
		}

		public static string ab()
		{
			return CachedStrings[9] ?? DecodeText(9, 0, 0);
		}

		public static string CT()
		{
			return CachedStrings[10] ?? DecodeText(10, 0, 0);
		}

		public static string Ct()
		{
			return CachedStrings[11] ?? DecodeText(11, 0, 0);
		}

		public static string CU()
		{
			return CachedStrings[12] ?? DecodeText(12, 0, 0);
		}

		public static string y()
		{
			return CachedStrings[13] ?? DecodeText(13, 0, 0);
		}

		public static string CD()
		{
			return CachedStrings[14] ?? DecodeText(14, 0, 0);
		}

		public static string CS()
		{
			return CachedStrings[15] ?? DecodeText(15, 0, 0);
		}

		public static string Cs()
		{
			return CachedStrings[16] ?? DecodeText(16, 0, 0);
		}

		public static string ae()
		{
			return CachedStrings[17] ?? DecodeText(17, 0, 0);
		}

		public static string Cu()
		{
			return CachedStrings[18] ?? DecodeText(18, 0, 0);
		}

		public static string CV()
		{
			return CachedStrings[19] ?? DecodeText(19, 0, 0);
		}

		public static string aF()
		{
			return CachedStrings[20] ?? DecodeText(20, 0, 0);
		}

		public static string Cv()
		{
			return CachedStrings[21] ?? DecodeText(21, 0, 0);
		}

		public static string CW()
		{
			return CachedStrings[22] ?? DecodeText(22, 0, 0);
		}

		public static string Bl()
		{
			return CachedStrings[23] ?? DecodeText(23, 0, 0);
		}

		public static string Cw()
		{
			return CachedStrings[24] ?? DecodeText(24, 0, 0);
		}

		public static string CX()
		{
			return CachedStrings[25] ?? DecodeText(25, 0, 0);
		}

		public static string Cx()
		{
			return CachedStrings[26] ?? DecodeText(26, 0, 0);
		}

		public static string CY()
		{
			return CachedStrings[27] ?? DecodeText(27, 0, 0);
		}

		public static string Cy()
		{
			return CachedStrings[28] ?? DecodeText(28, 0, 0);
		}

		public static string CZ()
		{
			return CachedStrings[29] ?? DecodeText(29, 0, 0);
		}

		public static string Cz()
		{
			return CachedStrings[30] ?? DecodeText(30, 0, 0);
		}

	}
}
