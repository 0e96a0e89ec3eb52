namespace App.Text
{
	internal partial class StringTable
	{
		/// <summary>
		/// Each accessor pairs a fixed index with an offset and a length in the stored data. The
		/// index is used both for the CachedStrings slot and as the first argument to DecodeText,
		/// so the method name, slot and argument must stay the same number.
		/// </summary>
		public static string GetString748()
		{
			// A null slot falls through to DecodeText. Any non-null value already in the slot is
			// returned without decoding. Here slot 748 reads 11 units starting at 29617.
			return CachedStrings[748] ?? StringTable.DecodeText(748, 29617, 11);
		}

		public static string GetString749()
		{
			// Entries are packed back to back, so each offset equals the previous offset plus the
			// previous length. For example, 29617 + 11 = 29628. Changing one length means shifting
			// every later offset by the same amount.
			return CachedStrings[749] ?? StringTable.DecodeText(749, 29628, 17);
		}

		public static string GetString750()
		{
			return CachedStrings[750] ?? StringTable.DecodeText(750, 29645, 13);
		}

		public static string GetString751()
		{
			return CachedStrings[751] ?? StringTable.DecodeText(751, 29658, 35);
		}

		public static string GetString752()
		{
			return CachedStrings[752] ?? StringTable.DecodeText(752, 29693, 17);
		}

		public static string GetString753()
		{
			return CachedStrings[753] ?? StringTable.DecodeText(753, 29710, 7);
		}

		public static string GetString754()
		{
			return CachedStrings[754] ?? StringTable.DecodeText(754, 29717, 7);
		}

		public static string GetString755()
		{
			return CachedStrings[755] ?? StringTable.DecodeText(755, 29724, 7);
		}

		public static string GetString756()
		{
			// The long entries run in the same contiguous sequence as the short ones: 29731 + 194
			// = 29925, and that is where entry 757 begins.
			return CachedStrings[756] ?? StringTable.DecodeText(756, 29731, 194);
		}

		public static string GetString757()
		{
			// Following the same rule, 29925 + 159 = 30084 is where the 2-unit entry 758 starts,
			// and 30084 + 2 = 30086 is where 759 starts.
			return CachedStrings[757] ?? StringTable.DecodeText(757, 29925, 159);
		}

		public static string GetString758()
		{
			// The shortest length in this range is 2. Zero never appears in this range, so each
			// call here asks DecodeText for at least one unit.
			return CachedStrings[758] ?? StringTable.DecodeText(758, 30084, 2);
		}

		public static string GetString759()
		{
			return CachedStrings[759] ?? StringTable.DecodeText(759, 30086, 194);
		}

		public static string GetString760()
		{
			return CachedStrings[760] ?? StringTable.DecodeText(760, 30280, 142);
		}

		public static string GetString761()
		{
			return CachedStrings[761] ?? StringTable.DecodeText(761, 30422, 182);
		}

		public static string GetString762()
		{
			return CachedStrings[762] ?? StringTable.DecodeText(762, 30604, 187);
		}

		public static string GetString763()
		{
			// Equal lengths, such as 194 here and at 756, 759 and 814, still map to different
			// offsets. Identical sizes do not mean shared storage.
			return CachedStrings[763] ?? StringTable.DecodeText(763, 30791, 194);
		}

		public static string GetString764()
		{
			return CachedStrings[764] ?? StringTable.DecodeText(764, 30985, 207);
		}

		public static string GetString765()
		{
			return CachedStrings[765] ?? StringTable.DecodeText(765, 31192, 142);
		}

		public static string GetString766()
		{
			return CachedStrings[766] ?? StringTable.DecodeText(766, 31334, 182);
		}

		public static string GetString767()
		{
			return CachedStrings[767] ?? StringTable.DecodeText(767, 31516, 187);
		}

		public static string GetString768()
		{
			return CachedStrings[768] ?? StringTable.DecodeText(768, 31703, 192);
		}

		public static string GetString769()
		{
			return CachedStrings[769] ?? StringTable.DecodeText(769, 31895, 142);
		}

		public static string GetString770()
		{
			return CachedStrings[770] ?? StringTable.DecodeText(770, 32037, 52);
		}

		public static string GetString771()
		{
			return CachedStrings[771] ?? StringTable.DecodeText(771, 32089, 178);
		}

		public static string GetString772()
		{
			return CachedStrings[772] ?? StringTable.DecodeText(772, 32267, 176);
		}

		public static string GetString773()
		{
			return CachedStrings[773] ?? StringTable.DecodeText(773, 32443, 207);
		}

		public static string GetString774()
		{
			return CachedStrings[774] ?? StringTable.DecodeText(774, 32650, 178);
		}

		public static string GetString775()
		{
			return CachedStrings[775] ?? StringTable.DecodeText(775, 32828, 178);
		}

		public static string GetString776()
		{
			// Entries 774 to 777 are all 178 long and sit at offsets exactly 178 apart: 32650,
			// 32828, 33006 and 33184.
			return CachedStrings[776] ?? StringTable.DecodeText(776, 33006, 178);
		}

		public static string GetString777()
		{
			return CachedStrings[777] ?? StringTable.DecodeText(777, 33184, 178);
		}

		public static string GetString778()
		{
			return CachedStrings[778] ?? StringTable.DecodeText(778, 33362, 12);
		}

		public static string GetString779()
		{
			return CachedStrings[779] ?? StringTable.DecodeText(779, 33374, 12);
		}

		public static string GetString780()
		{
			return CachedStrings[780] ?? StringTable.DecodeText(780, 33386, 17);
		}

		public static string GetString781()
		{
			return CachedStrings[781] ?? StringTable.DecodeText(781, 33403, 4);
		}

		public static string GetString782()
		{
			return CachedStrings[782] ?? StringTable.DecodeText(782, 33407, 9);
		}

		public static string GetString783()
		{
			return CachedStrings[783] ?? StringTable.DecodeText(783, 33416, 4);
		}

		public static string GetString784()
		{
			return CachedStrings[784] ?? StringTable.DecodeText(784, 33420, 13);
		}

		public static string GetString785()
		{
			return CachedStrings[785] ?? StringTable.DecodeText(785, 33433, 15);
		}

		public static string GetString786()
		{
			return CachedStrings[786] ?? StringTable.DecodeText(786, 33448, 5);
		}

		public static string GetString787()
		{
			return CachedStrings[787] ?? StringTable.DecodeText(787, 33453, 18);
		}

		public static string GetString788()
		{
			return CachedStrings[788] ?? StringTable.DecodeText(788, 33471, 17);
		}

		public static string GetString789()
		{
			return CachedStrings[789] ?? StringTable.DecodeText(789, 33488, 49);
		}

		public static string GetString790()
		{
			return CachedStrings[790] ?? StringTable.DecodeText(790, 33537, 18);
		}

		public static string GetString791()
		{
			return CachedStrings[791] ?? StringTable.DecodeText(791, 33555, 8);
		}

		public static string GetString792()
		{
			return CachedStrings[792] ?? StringTable.DecodeText(792, 33563, 18);
		}

		public static string GetString793()
		{
			return CachedStrings[793] ?? StringTable.DecodeText(793, 33581, 7);
		}

		public static string GetString794()
		{
			return CachedStrings[794] ?? StringTable.DecodeText(794, 33588, 11);
		}

		public static string GetString795()
		{
			return CachedStrings[795] ?? StringTable.DecodeText(795, 33599, 7);
		}

		public static string GetString796()
		{
			return CachedStrings[796] ?? StringTable.DecodeText(796, 33606, 7);
		}

		public static string GetString797()
		{
			return CachedStrings[797] ?? StringTable.DecodeText(797, 33613, 14);
		}

		public static string GetString798()
		{
			return CachedStrings[798] ?? StringTable.DecodeText(798, 33627, 4);
		}

		public static string GetString799()
		{
			return CachedStrings[799] ?? StringTable.DecodeText(799, 33631, 4);
		}

		public static string GetString800()
		{
			return CachedStrings[800] ?? StringTable.DecodeText(800, 33635, 19);
		}

		public static string GetString801()
		{
			return CachedStrings[801] ?? StringTable.DecodeText(801, 33654, 6);
		}

		public static string GetString802()
		{
			return CachedStrings[802] ?? StringTable.DecodeText(802, 33660, 4);
		}

		public static string GetString803()
		{
			return CachedStrings[803] ?? StringTable.DecodeText(803, 33664, 10);
		}

		public static string GetString804()
		{
			return CachedStrings[804] ?? StringTable.DecodeText(804, 33674, 5);
		}

		public static string GetString805()
		{
			return CachedStrings[805] ?? StringTable.DecodeText(805, 33679, 16);
		}

		public static string GetString806()
		{
			return CachedStrings[806] ?? StringTable.DecodeText(806, 33695, 4);
		}

		public static string GetString807()
		{
			return CachedStrings[807] ?? StringTable.DecodeText(807, 33699, 16);
		}

		public static string GetString808()
		{
			return CachedStrings[808] ?? StringTable.DecodeText(808, 33715, 9);
		}

		public static string GetString809()
		{
			return CachedStrings[809] ?? StringTable.DecodeText(809, 33724, 8);
		}

		public static string GetString810()
		{
			return CachedStrings[810] ?? StringTable.DecodeText(810, 33732, 14);
		}

		public static string GetString811()
		{
			return CachedStrings[811] ?? StringTable.DecodeText(811, 33746, 5);
		}

		public static string GetString812()
		{
			return CachedStrings[812] ?? StringTable.DecodeText(812, 33751, 19);
		}

		public static string GetString813()
		{
			// 33770 + 73 = 33843, which is the start of entry 814. Inserting text between them
			// would overlap the data unless all later offsets move too.
			return CachedStrings[813] ?? StringTable.DecodeText(813, 33770, 73);
		}

		public static string GetString814()
		{
			return CachedStrings[814] ?? StringTable.DecodeText(814, 33843, 194);
		}

		public static string GetString815()
		{
			return CachedStrings[815] ?? StringTable.DecodeText(815, 34037, 25);
		}

		public static string GetString816()
		{
			return CachedStrings[816] ?? StringTable.DecodeText(816, 34062, 124);
		}

		public static string GetString817()
		{
			return CachedStrings[817] ?? StringTable.DecodeText(817, 34186, 56);
		}

		public static string GetString818()
		{
			return CachedStrings[818] ?? StringTable.DecodeText(818, 34242, 23);
		}

		public static string GetString819()
		{
			return CachedStrings[819] ?? StringTable.DecodeText(819, 34265, 6);
		}

		public static string GetString820()
		{
			// Nothing here locks around the check and the decode. Two threads that both see a null
			// slot for 820 will each call DecodeText.
			return CachedStrings[820] ?? StringTable.DecodeText(820, 34271, 187);
		}

		public static string GetString821()
		{
			// This is the last entry here. It covers 34458 to 34600, so any entry after 821 must
			// begin at 34600.
			return CachedStrings[821] ?? StringTable.DecodeText(821, 34458, 142);
		}
	}
}
