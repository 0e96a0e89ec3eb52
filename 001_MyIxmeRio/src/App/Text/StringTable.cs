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

		/// <summary>
		/// One slot per index; a null slot is decoded on first read.
		/// </summary>
		private static readonly string[] CachedStrings = new string[851];

		/// <summary>
		/// The stored data is not part of this build, so there is nothing to read and every entry is
		/// empty.
		/// </summary>
		public static string DecodeText(int index, int offset, int length)
		{
			return string.Empty;
		}

		public static string Text0()
		{
			return CachedStrings[0] ?? StringTable.DecodeText(0, 0, 0);
		}

		public static string Text1()
		{
			return CachedStrings[1] ?? StringTable.DecodeText(1, 0, 0);
		}

		public static string Text3()
		{
			return CachedStrings[3] ?? StringTable.DecodeText(3, 0, 0);
		}

		public static string Text9()
		{
			return CachedStrings[9] ?? StringTable.DecodeText(9, 0, 0);
		}

		public static string Text32()
		{
			return CachedStrings[32] ?? StringTable.DecodeText(32, 0, 0);
		}

		public static string Text35()
		{
			return CachedStrings[35] ?? StringTable.DecodeText(35, 0, 0);
		}

		public static string Text36()
		{
			return CachedStrings[36] ?? StringTable.DecodeText(36, 0, 0);
		}

		public static string Text37()
		{
			return CachedStrings[37] ?? StringTable.DecodeText(37, 0, 0);
		}

		public static string Text47()
		{
			return CachedStrings[47] ?? StringTable.DecodeText(47, 0, 0);
		}

		public static string Text50()
		{
			return CachedStrings[50] ?? StringTable.DecodeText(50, 0, 0);
		}

		public static string Text51()
		{
			return CachedStrings[51] ?? StringTable.DecodeText(51, 0, 0);
		}

		public static string Text52()
		{
			return CachedStrings[52] ?? StringTable.DecodeText(52, 0, 0);
		}

		public static string Text55()
		{
			return CachedStrings[55] ?? StringTable.DecodeText(55, 0, 0);
		}

		public static string Text61()
		{
			return CachedStrings[61] ?? StringTable.DecodeText(61, 0, 0);
		}

		public static string Text62()
		{
			return CachedStrings[62] ?? StringTable.DecodeText(62, 0, 0);
		}

		public static string Text64()
		{
			return CachedStrings[64] ?? StringTable.DecodeText(64, 0, 0);
		}

		public static string Text67()
		{
			return CachedStrings[67] ?? StringTable.DecodeText(67, 0, 0);
		}

		public static string Text69()
		{
			return CachedStrings[69] ?? StringTable.DecodeText(69, 0, 0);
		}

		public static string Text74()
		{
			return CachedStrings[74] ?? StringTable.DecodeText(74, 0, 0);
		}

		public static string Text75()
		{
			return CachedStrings[75] ?? StringTable.DecodeText(75, 0, 0);
		}

		public static string Text76()
		{
			return CachedStrings[76] ?? StringTable.DecodeText(76, 0, 0);
		}

		public static string Text77()
		{
			return CachedStrings[77] ?? StringTable.DecodeText(77, 0, 0);
		}

		public static string Text121()
		{
			return CachedStrings[121] ?? StringTable.DecodeText(121, 0, 0);
		}

		public static string Text125()
		{
			return CachedStrings[125] ?? StringTable.DecodeText(125, 0, 0);
		}

		public static string Text130()
		{
			return CachedStrings[130] ?? StringTable.DecodeText(130, 0, 0);
		}

		public static string Text167()
		{
			return CachedStrings[167] ?? StringTable.DecodeText(167, 0, 0);
		}

		public static string Text168()
		{
			return CachedStrings[168] ?? StringTable.DecodeText(168, 0, 0);
		}

		public static string Text169()
		{
			return CachedStrings[169] ?? StringTable.DecodeText(169, 0, 0);
		}

		public static string Text171()
		{
			return CachedStrings[171] ?? StringTable.DecodeText(171, 0, 0);
		}

		public static string Text173()
		{
			return CachedStrings[173] ?? StringTable.DecodeText(173, 0, 0);
		}

		public static string Text177()
		{
			return CachedStrings[177] ?? StringTable.DecodeText(177, 0, 0);
		}

		public static string Text178()
		{
			return CachedStrings[178] ?? StringTable.DecodeText(178, 0, 0);
		}

		public static string Text182()
		{
			return CachedStrings[182] ?? StringTable.DecodeText(182, 0, 0);
		}

		public static string Text183()
		{
			return CachedStrings[183] ?? StringTable.DecodeText(183, 0, 0);
		}

		public static string Text186()
		{
			return CachedStrings[186] ?? StringTable.DecodeText(186, 0, 0);
		}

		public static string Text187()
		{
			return CachedStrings[187] ?? StringTable.DecodeText(187, 0, 0);
		}

		public static string Text188()
		{
			return CachedStrings[188] ?? StringTable.DecodeText(188, 0, 0);
		}

		public static string Text189()
		{
			return CachedStrings[189] ?? StringTable.DecodeText(189, 0, 0);
		}

		public static string Text190()
		{
			return CachedStrings[190] ?? StringTable.DecodeText(190, 0, 0);
		}

		public static string Text191()
		{
			return CachedStrings[191] ?? StringTable.DecodeText(191, 0, 0);
		}

		public static string Text192()
		{
			return CachedStrings[192] ?? StringTable.DecodeText(192, 0, 0);
		}

		public static string Text193()
		{
			return CachedStrings[193] ?? StringTable.DecodeText(193, 0, 0);
		}

		public static string Text194()
		{
			return CachedStrings[194] ?? StringTable.DecodeText(194, 0, 0);
		}

		public static string Text195()
		{
			return CachedStrings[195] ?? StringTable.DecodeText(195, 0, 0);
		}

		public static string Text196()
		{
			return CachedStrings[196] ?? StringTable.DecodeText(196, 0, 0);
		}

		public static string Text197()
		{
			return CachedStrings[197] ?? StringTable.DecodeText(197, 0, 0);
		}

		public static string Text198()
		{
			return CachedStrings[198] ?? StringTable.DecodeText(198, 0, 0);
		}

		public static string Text199()
		{
			return CachedStrings[199] ?? StringTable.DecodeText(199, 0, 0);
		}

		public static string Text200()
		{
			return CachedStrings[200] ?? StringTable.DecodeText(200, 0, 0);
		}

		public static string Text201()
		{
			return CachedStrings[201] ?? StringTable.DecodeText(201, 0, 0);
		}

		public static string Text202()
		{
			return CachedStrings[202] ?? StringTable.DecodeText(202, 0, 0);
		}

		public static string Text203()
		{
			return CachedStrings[203] ?? StringTable.DecodeText(203, 0, 0);
		}

		public static string Text204()
		{
			return CachedStrings[204] ?? StringTable.DecodeText(204, 0, 0);
		}

		public static string Text205()
		{
			return CachedStrings[205] ?? StringTable.DecodeText(205, 0, 0);
		}

		public static string Text206()
		{
			return CachedStrings[206] ?? StringTable.DecodeText(206, 0, 0);
		}

		public static string Text207()
		{
			return CachedStrings[207] ?? StringTable.DecodeText(207, 0, 0);
		}

		public static string Text208()
		{
			return CachedStrings[208] ?? StringTable.DecodeText(208, 0, 0);
		}

		public static string Text209()
		{
			return CachedStrings[209] ?? StringTable.DecodeText(209, 0, 0);
		}

		public static string Text210()
		{
			return CachedStrings[210] ?? StringTable.DecodeText(210, 0, 0);
		}

		public static string Text211()
		{
			return CachedStrings[211] ?? StringTable.DecodeText(211, 0, 0);
		}

		public static string Text212()
		{
			return CachedStrings[212] ?? StringTable.DecodeText(212, 0, 0);
		}

		public static string Text213()
		{
			return CachedStrings[213] ?? StringTable.DecodeText(213, 0, 0);
		}

		public static string Text214()
		{
			return CachedStrings[214] ?? StringTable.DecodeText(214, 0, 0);
		}

		public static string Text215()
		{
			return CachedStrings[215] ?? StringTable.DecodeText(215, 0, 0);
		}

		public static string Text249()
		{
			return CachedStrings[249] ?? StringTable.DecodeText(249, 0, 0);
		}

		public static string Text256()
		{
			return CachedStrings[256] ?? StringTable.DecodeText(256, 0, 0);
		}

		public static string Text260()
		{
			return CachedStrings[260] ?? StringTable.DecodeText(260, 0, 0);
		}

		public static string Text261()
		{
			return CachedStrings[261] ?? StringTable.DecodeText(261, 0, 0);
		}

		public static string Text262()
		{
			return CachedStrings[262] ?? StringTable.DecodeText(262, 0, 0);
		}

		public static string Text263()
		{
			return CachedStrings[263] ?? StringTable.DecodeText(263, 0, 0);
		}

		public static string Text264()
		{
			return CachedStrings[264] ?? StringTable.DecodeText(264, 0, 0);
		}

		public static string Text265()
		{
			return CachedStrings[265] ?? StringTable.DecodeText(265, 0, 0);
		}

		public static string Text280()
		{
			return CachedStrings[280] ?? StringTable.DecodeText(280, 0, 0);
		}

		public static string Text281()
		{
			return CachedStrings[281] ?? StringTable.DecodeText(281, 0, 0);
		}

		public static string Text282()
		{
			return CachedStrings[282] ?? StringTable.DecodeText(282, 0, 0);
		}

		public static string Text285()
		{
			return CachedStrings[285] ?? StringTable.DecodeText(285, 0, 0);
		}

		public static string Text286()
		{
			return CachedStrings[286] ?? StringTable.DecodeText(286, 0, 0);
		}

		public static string Text287()
		{
			return CachedStrings[287] ?? StringTable.DecodeText(287, 0, 0);
		}

		public static string Text288()
		{
			return CachedStrings[288] ?? StringTable.DecodeText(288, 0, 0);
		}

		public static string Text289()
		{
			return CachedStrings[289] ?? StringTable.DecodeText(289, 0, 0);
		}

		public static string Text290()
		{
			return CachedStrings[290] ?? StringTable.DecodeText(290, 0, 0);
		}

		public static string Text291()
		{
			return CachedStrings[291] ?? StringTable.DecodeText(291, 0, 0);
		}

		public static string Text292()
		{
			return CachedStrings[292] ?? StringTable.DecodeText(292, 0, 0);
		}

		public static string Text317()
		{
			return CachedStrings[317] ?? StringTable.DecodeText(317, 0, 0);
		}

		public static string Text318()
		{
			return CachedStrings[318] ?? StringTable.DecodeText(318, 0, 0);
		}

		public static string Text319()
		{
			return CachedStrings[319] ?? StringTable.DecodeText(319, 0, 0);
		}

		public static string Text320()
		{
			return CachedStrings[320] ?? StringTable.DecodeText(320, 0, 0);
		}

		public static string Text321()
		{
			return CachedStrings[321] ?? StringTable.DecodeText(321, 0, 0);
		}

		public static string Text322()
		{
			return CachedStrings[322] ?? StringTable.DecodeText(322, 0, 0);
		}

		public static string Text323()
		{
			return CachedStrings[323] ?? StringTable.DecodeText(323, 0, 0);
		}

		public static string Text324()
		{
			return CachedStrings[324] ?? StringTable.DecodeText(324, 0, 0);
		}

		public static string Text325()
		{
			return CachedStrings[325] ?? StringTable.DecodeText(325, 0, 0);
		}

		public static string Text326()
		{
			return CachedStrings[326] ?? StringTable.DecodeText(326, 0, 0);
		}

		public static string Text327()
		{
			return CachedStrings[327] ?? StringTable.DecodeText(327, 0, 0);
		}

		public static string Text328()
		{
			return CachedStrings[328] ?? StringTable.DecodeText(328, 0, 0);
		}

		public static string Text329()
		{
			return CachedStrings[329] ?? StringTable.DecodeText(329, 0, 0);
		}

		public static string Text330()
		{
			return CachedStrings[330] ?? StringTable.DecodeText(330, 0, 0);
		}

		public static string Text331()
		{
			return CachedStrings[331] ?? StringTable.DecodeText(331, 0, 0);
		}

		public static string Text332()
		{
			return CachedStrings[332] ?? StringTable.DecodeText(332, 0, 0);
		}

		public static string Text333()
		{
			return CachedStrings[333] ?? StringTable.DecodeText(333, 0, 0);
		}

		public static string Text334()
		{
			return CachedStrings[334] ?? StringTable.DecodeText(334, 0, 0);
		}

		public static string Text336()
		{
			return CachedStrings[336] ?? StringTable.DecodeText(336, 0, 0);
		}

		public static string Text337()
		{
			return CachedStrings[337] ?? StringTable.DecodeText(337, 0, 0);
		}

		public static string Text353()
		{
			return CachedStrings[353] ?? StringTable.DecodeText(353, 0, 0);
		}

		public static string Text354()
		{
			return CachedStrings[354] ?? StringTable.DecodeText(354, 0, 0);
		}

		public static string Text355()
		{
			return CachedStrings[355] ?? StringTable.DecodeText(355, 0, 0);
		}

		public static string Text356()
		{
			return CachedStrings[356] ?? StringTable.DecodeText(356, 0, 0);
		}

		public static string Text357()
		{
			return CachedStrings[357] ?? StringTable.DecodeText(357, 0, 0);
		}

		public static string GetString380()
		{
			return CachedStrings[380] ?? StringTable.DecodeText(380, 0, 0);
		}

		public static string GetString381()
		{
			return CachedStrings[381] ?? StringTable.DecodeText(381, 0, 0);
		}

		public static string GetString382()
		{
			return CachedStrings[382] ?? StringTable.DecodeText(382, 0, 0);
		}

		public static string GetString383()
		{
			return CachedStrings[383] ?? StringTable.DecodeText(383, 0, 0);
		}

		public static string GetString384()
		{
			return CachedStrings[384] ?? StringTable.DecodeText(384, 0, 0);
		}

		public static string GetString407()
		{
			return CachedStrings[407] ?? StringTable.DecodeText(407, 0, 0);
		}

		public static string GetString408()
		{
			return CachedStrings[408] ?? StringTable.DecodeText(408, 0, 0);
		}

		public static string GetString409()
		{
			return CachedStrings[409] ?? StringTable.DecodeText(409, 0, 0);
		}

		public static string GetString410()
		{
			return CachedStrings[410] ?? StringTable.DecodeText(410, 0, 0);
		}

		public static string GetString411()
		{
			return CachedStrings[411] ?? StringTable.DecodeText(411, 0, 0);
		}

		public static string GetString412()
		{
			return CachedStrings[412] ?? StringTable.DecodeText(412, 0, 0);
		}

		public static string GetString413()
		{
			return CachedStrings[413] ?? StringTable.DecodeText(413, 0, 0);
		}

		public static string GetString414()
		{
			return CachedStrings[414] ?? StringTable.DecodeText(414, 0, 0);
		}

		public static string GetString415()
		{
			return CachedStrings[415] ?? StringTable.DecodeText(415, 0, 0);
		}

		public static string GetString416()
		{
			return CachedStrings[416] ?? StringTable.DecodeText(416, 0, 0);
		}

		public static string GetString417()
		{
			return CachedStrings[417] ?? StringTable.DecodeText(417, 0, 0);
		}

		public static string GetString418()
		{
			return CachedStrings[418] ?? StringTable.DecodeText(418, 0, 0);
		}

		public static string GetString428()
		{
			return CachedStrings[428] ?? StringTable.DecodeText(428, 0, 0);
		}

		public static string GetString429()
		{
			return CachedStrings[429] ?? StringTable.DecodeText(429, 0, 0);
		}

		public static string GetString430()
		{
			return CachedStrings[430] ?? StringTable.DecodeText(430, 0, 0);
		}

		public static string GetString431()
		{
			return CachedStrings[431] ?? StringTable.DecodeText(431, 0, 0);
		}

		public static string GetString432()
		{
			return CachedStrings[432] ?? StringTable.DecodeText(432, 0, 0);
		}

		public static string GetString433()
		{
			return CachedStrings[433] ?? StringTable.DecodeText(433, 0, 0);
		}

		public static string GetString434()
		{
			return CachedStrings[434] ?? StringTable.DecodeText(434, 0, 0);
		}

		public static string GetString435()
		{
			return CachedStrings[435] ?? StringTable.DecodeText(435, 0, 0);
		}

		public static string GetString436()
		{
			return CachedStrings[436] ?? StringTable.DecodeText(436, 0, 0);
		}

		public static string GetString437()
		{
			return CachedStrings[437] ?? StringTable.DecodeText(437, 0, 0);
		}

		public static string GetString474()
		{
			return CachedStrings[474] ?? StringTable.DecodeText(474, 0, 0);
		}

		public static string GetString488()
		{
			return CachedStrings[488] ?? StringTable.DecodeText(488, 0, 0);
		}

		public static string GetString489()
		{
			return CachedStrings[489] ?? StringTable.DecodeText(489, 0, 0);
		}

		public static string GetString529()
		{
			return CachedStrings[529] ?? StringTable.DecodeText(529, 0, 0);
		}

		public static string GetString530()
		{
			return CachedStrings[530] ?? StringTable.DecodeText(530, 0, 0);
		}

		public static string GetString576()
		{
			return CachedStrings[576] ?? StringTable.DecodeText(576, 0, 0);
		}

		public static string GetString578()
		{
			return CachedStrings[578] ?? StringTable.DecodeText(578, 0, 0);
		}

		public static string GetString579()
		{
			return CachedStrings[579] ?? StringTable.DecodeText(579, 0, 0);
		}

		public static string GetString593()
		{
			return CachedStrings[593] ?? StringTable.DecodeText(593, 0, 0);
		}

		public static string GetString594()
		{
			return CachedStrings[594] ?? StringTable.DecodeText(594, 0, 0);
		}

		public static string GetString595()
		{
			return CachedStrings[595] ?? StringTable.DecodeText(595, 0, 0);
		}

		public static string GetString601()
		{
			return CachedStrings[601] ?? StringTable.DecodeText(601, 0, 0);
		}

		public static string GetString604()
		{
			return CachedStrings[604] ?? StringTable.DecodeText(604, 0, 0);
		}

		public static string GetString608()
		{
			return CachedStrings[608] ?? StringTable.DecodeText(608, 0, 0);
		}

		public static string GetString609()
		{
			return CachedStrings[609] ?? StringTable.DecodeText(609, 0, 0);
		}

		public static string GetString610()
		{
			return CachedStrings[610] ?? StringTable.DecodeText(610, 0, 0);
		}

		public static string GetString611()
		{
			return CachedStrings[611] ?? StringTable.DecodeText(611, 0, 0);
		}

		public static string GetString612()
		{
			return CachedStrings[612] ?? StringTable.DecodeText(612, 0, 0);
		}

		public static string GetString613()
		{
			return CachedStrings[613] ?? StringTable.DecodeText(613, 0, 0);
		}

		public static string GetString614()
		{
			return CachedStrings[614] ?? StringTable.DecodeText(614, 0, 0);
		}

		public static string GetString615()
		{
			return CachedStrings[615] ?? StringTable.DecodeText(615, 0, 0);
		}

		public static string GetString616()
		{
			return CachedStrings[616] ?? StringTable.DecodeText(616, 0, 0);
		}

		public static string GetString617()
		{
			return CachedStrings[617] ?? StringTable.DecodeText(617, 0, 0);
		}

		public static string GetString618()
		{
			return CachedStrings[618] ?? StringTable.DecodeText(618, 0, 0);
		}

		public static string GetString619()
		{
			return CachedStrings[619] ?? StringTable.DecodeText(619, 0, 0);
		}

		public static string GetString620()
		{
			return CachedStrings[620] ?? StringTable.DecodeText(620, 0, 0);
		}

		public static string GetString621()
		{
			return CachedStrings[621] ?? StringTable.DecodeText(621, 0, 0);
		}

		public static string GetString622()
		{
			return CachedStrings[622] ?? StringTable.DecodeText(622, 0, 0);
		}

		public static string GetString623()
		{
			return CachedStrings[623] ?? StringTable.DecodeText(623, 0, 0);
		}

		public static string GetString624()
		{
			return CachedStrings[624] ?? StringTable.DecodeText(624, 0, 0);
		}

		public static string GetString625()
		{
			return CachedStrings[625] ?? StringTable.DecodeText(625, 0, 0);
		}

		public static string GetString626()
		{
			return CachedStrings[626] ?? StringTable.DecodeText(626, 0, 0);
		}

		public static string GetString627()
		{
			return CachedStrings[627] ?? StringTable.DecodeText(627, 0, 0);
		}

		public static string GetString628()
		{
			return CachedStrings[628] ?? StringTable.DecodeText(628, 0, 0);
		}

		public static string GetString629()
		{
			return CachedStrings[629] ?? StringTable.DecodeText(629, 0, 0);
		}

		public static string GetString630()
		{
			return CachedStrings[630] ?? StringTable.DecodeText(630, 0, 0);
		}

		public static string GetString631()
		{
			return CachedStrings[631] ?? StringTable.DecodeText(631, 0, 0);
		}

		public static string GetString632()
		{
			return CachedStrings[632] ?? StringTable.DecodeText(632, 0, 0);
		}

		public static string GetString633()
		{
			return CachedStrings[633] ?? StringTable.DecodeText(633, 0, 0);
		}

		public static string GetString634()
		{
			return CachedStrings[634] ?? StringTable.DecodeText(634, 0, 0);
		}

		public static string GetString635()
		{
			return CachedStrings[635] ?? StringTable.DecodeText(635, 0, 0);
		}

		public static string GetString636()
		{
			return CachedStrings[636] ?? StringTable.DecodeText(636, 0, 0);
		}

		public static string GetString637()
		{
			return CachedStrings[637] ?? StringTable.DecodeText(637, 0, 0);
		}

		public static string GetString638()
		{
			return CachedStrings[638] ?? StringTable.DecodeText(638, 0, 0);
		}

		public static string GetString639()
		{
			return CachedStrings[639] ?? StringTable.DecodeText(639, 0, 0);
		}

		public static string GetString640()
		{
			return CachedStrings[640] ?? StringTable.DecodeText(640, 0, 0);
		}

		public static string GetString641()
		{
			return CachedStrings[641] ?? StringTable.DecodeText(641, 0, 0);
		}

		public static string GetString642()
		{
			return CachedStrings[642] ?? StringTable.DecodeText(642, 0, 0);
		}

		public static string GetString643()
		{
			return CachedStrings[643] ?? StringTable.DecodeText(643, 0, 0);
		}

		public static string GetString644()
		{
			return CachedStrings[644] ?? StringTable.DecodeText(644, 0, 0);
		}

		public static string GetString645()
		{
			return CachedStrings[645] ?? StringTable.DecodeText(645, 0, 0);
		}

		public static string GetString655()
		{
			return CachedStrings[655] ?? StringTable.DecodeText(655, 0, 0);
		}

		public static string GetString658()
		{
			return CachedStrings[658] ?? StringTable.DecodeText(658, 0, 0);
		}

		public static string GetString659()
		{
			return CachedStrings[659] ?? StringTable.DecodeText(659, 0, 0);
		}

		public static string GetString660()
		{
			return CachedStrings[660] ?? StringTable.DecodeText(660, 0, 0);
		}

		public static string GetString661()
		{
			return CachedStrings[661] ?? StringTable.DecodeText(661, 0, 0);
		}

		public static string GetString662()
		{
			return CachedStrings[662] ?? StringTable.DecodeText(662, 0, 0);
		}

		public static string GetString663()
		{
			return CachedStrings[663] ?? StringTable.DecodeText(663, 0, 0);
		}

		public static string GetString664()
		{
			return CachedStrings[664] ?? StringTable.DecodeText(664, 0, 0);
		}

		public static string GetString665()
		{
			return CachedStrings[665] ?? StringTable.DecodeText(665, 0, 0);
		}

		public static string GetString666()
		{
			return CachedStrings[666] ?? StringTable.DecodeText(666, 0, 0);
		}

		public static string GetString667()
		{
			return CachedStrings[667] ?? StringTable.DecodeText(667, 0, 0);
		}

		public static string GetString668()
		{
			return CachedStrings[668] ?? StringTable.DecodeText(668, 0, 0);
		}

		public static string GetString669()
		{
			return CachedStrings[669] ?? StringTable.DecodeText(669, 0, 0);
		}

		public static string GetString671()
		{
			return CachedStrings[671] ?? StringTable.DecodeText(671, 0, 0);
		}

		public static string GetString672()
		{
			return CachedStrings[672] ?? StringTable.DecodeText(672, 0, 0);
		}

		public static string GetString673()
		{
			return CachedStrings[673] ?? StringTable.DecodeText(673, 0, 0);
		}

		public static string GetString674()
		{
			return CachedStrings[674] ?? StringTable.DecodeText(674, 0, 0);
		}

		public static string GetString675()
		{
			return CachedStrings[675] ?? StringTable.DecodeText(675, 0, 0);
		}

		public static string GetString678()
		{
			return CachedStrings[678] ?? StringTable.DecodeText(678, 0, 0);
		}

		public static string GetString681()
		{
			return CachedStrings[681] ?? StringTable.DecodeText(681, 0, 0);
		}

		public static string GetString682()
		{
			return CachedStrings[682] ?? StringTable.DecodeText(682, 0, 0);
		}

		public static string GetString683()
		{
			return CachedStrings[683] ?? StringTable.DecodeText(683, 0, 0);
		}

		public static string GetString686()
		{
			return CachedStrings[686] ?? StringTable.DecodeText(686, 0, 0);
		}

		public static string GetString687()
		{
			return CachedStrings[687] ?? StringTable.DecodeText(687, 0, 0);
		}

		public static string GetString688()
		{
			return CachedStrings[688] ?? StringTable.DecodeText(688, 0, 0);
		}

		public static string GetString689()
		{
			return CachedStrings[689] ?? StringTable.DecodeText(689, 0, 0);
		}

		public static string GetString690()
		{
			return CachedStrings[690] ?? StringTable.DecodeText(690, 0, 0);
		}

		public static string GetString691()
		{
			return CachedStrings[691] ?? StringTable.DecodeText(691, 0, 0);
		}

		public static string GetString692()
		{
			return CachedStrings[692] ?? StringTable.DecodeText(692, 0, 0);
		}

		public static string GetString693()
		{
			return CachedStrings[693] ?? StringTable.DecodeText(693, 0, 0);
		}

		public static string GetString694()
		{
			return CachedStrings[694] ?? StringTable.DecodeText(694, 0, 0);
		}

		public static string GetString695()
		{
			return CachedStrings[695] ?? StringTable.DecodeText(695, 0, 0);
		}

		public static string GetString697()
		{
			return CachedStrings[697] ?? StringTable.DecodeText(697, 0, 0);
		}

		public static string GetString698()
		{
			return CachedStrings[698] ?? StringTable.DecodeText(698, 0, 0);
		}

		public static string GetString699()
		{
			return CachedStrings[699] ?? StringTable.DecodeText(699, 0, 0);
		}

		public static string GetString700()
		{
			return CachedStrings[700] ?? StringTable.DecodeText(700, 0, 0);
		}

		public static string GetString701()
		{
			return CachedStrings[701] ?? StringTable.DecodeText(701, 0, 0);
		}

		public static string GetString702()
		{
			return CachedStrings[702] ?? StringTable.DecodeText(702, 0, 0);
		}

		public static string GetString703()
		{
			return CachedStrings[703] ?? StringTable.DecodeText(703, 0, 0);
		}

		public static string GetString704()
		{
			return CachedStrings[704] ?? StringTable.DecodeText(704, 0, 0);
		}

		public static string GetString705()
		{
			return CachedStrings[705] ?? StringTable.DecodeText(705, 0, 0);
		}

		public static string GetString706()
		{
			return CachedStrings[706] ?? StringTable.DecodeText(706, 0, 0);
		}

		public static string GetString707()
		{
			return CachedStrings[707] ?? StringTable.DecodeText(707, 0, 0);
		}

		public static string GetString708()
		{
			return CachedStrings[708] ?? StringTable.DecodeText(708, 0, 0);
		}

		public static string GetString709()
		{
			return CachedStrings[709] ?? StringTable.DecodeText(709, 0, 0);
		}

		public static string GetString710()
		{
			return CachedStrings[710] ?? StringTable.DecodeText(710, 0, 0);
		}

		public static string GetString711()
		{
			return CachedStrings[711] ?? StringTable.DecodeText(711, 0, 0);
		}

		public static string GetString712()
		{
			return CachedStrings[712] ?? StringTable.DecodeText(712, 0, 0);
		}

		public static string GetString713()
		{
			return CachedStrings[713] ?? StringTable.DecodeText(713, 0, 0);
		}

		public static string GetString714()
		{
			return CachedStrings[714] ?? StringTable.DecodeText(714, 0, 0);
		}

		public static string GetString715()
		{
			return CachedStrings[715] ?? StringTable.DecodeText(715, 0, 0);
		}

		public static string GetString716()
		{
			return CachedStrings[716] ?? StringTable.DecodeText(716, 0, 0);
		}

		public static string GetString717()
		{
			return CachedStrings[717] ?? StringTable.DecodeText(717, 0, 0);
		}

		public static string GetString718()
		{
			return CachedStrings[718] ?? StringTable.DecodeText(718, 0, 0);
		}

		public static string GetString719()
		{
			return CachedStrings[719] ?? StringTable.DecodeText(719, 0, 0);
		}

		public static string GetString720()
		{
			return CachedStrings[720] ?? StringTable.DecodeText(720, 0, 0);
		}

		public static string GetString721()
		{
			return CachedStrings[721] ?? StringTable.DecodeText(721, 0, 0);
		}

		public static string GetString722()
		{
			return CachedStrings[722] ?? StringTable.DecodeText(722, 0, 0);
		}

		public static string GetString723()
		{
			return CachedStrings[723] ?? StringTable.DecodeText(723, 0, 0);
		}

		public static string GetString724()
		{
			return CachedStrings[724] ?? StringTable.DecodeText(724, 0, 0);
		}

		public static string GetString725()
		{
			return CachedStrings[725] ?? StringTable.DecodeText(725, 0, 0);
		}

		public static string GetString726()
		{
			return CachedStrings[726] ?? StringTable.DecodeText(726, 0, 0);
		}

		public static string GetString727()
		{
			return CachedStrings[727] ?? StringTable.DecodeText(727, 0, 0);
		}

		public static string GetString728()
		{
			return CachedStrings[728] ?? StringTable.DecodeText(728, 0, 0);
		}

		public static string GetString729()
		{
			return CachedStrings[729] ?? StringTable.DecodeText(729, 0, 0);
		}

		public static string GetString730()
		{
			return CachedStrings[730] ?? StringTable.DecodeText(730, 0, 0);
		}

		public static string GetString731()
		{
			return CachedStrings[731] ?? StringTable.DecodeText(731, 0, 0);
		}

		public static string GetString736()
		{
			return CachedStrings[736] ?? StringTable.DecodeText(736, 0, 0);
		}

		public static string GetString737()
		{
			return CachedStrings[737] ?? StringTable.DecodeText(737, 0, 0);
		}

		public static string GetString738()
		{
			return CachedStrings[738] ?? StringTable.DecodeText(738, 0, 0);
		}

		public static string GetString739()
		{
			return CachedStrings[739] ?? StringTable.DecodeText(739, 0, 0);
		}

		public static string GetString740()
		{
			return CachedStrings[740] ?? StringTable.DecodeText(740, 0, 0);
		}

		public static string GetString741()
		{
			return CachedStrings[741] ?? StringTable.DecodeText(741, 0, 0);
		}

		public static string GetString742()
		{
			return CachedStrings[742] ?? StringTable.DecodeText(742, 0, 0);
		}

		public static string GetString743()
		{
			return CachedStrings[743] ?? StringTable.DecodeText(743, 0, 0);
		}

		public static string GetString744()
		{
			return CachedStrings[744] ?? StringTable.DecodeText(744, 0, 0);
		}

		public static string GetString745()
		{
			return CachedStrings[745] ?? StringTable.DecodeText(745, 0, 0);
		}

		public static string GetString746()
		{
			return CachedStrings[746] ?? StringTable.DecodeText(746, 0, 0);
		}

		public static string GetString747()
		{
			return CachedStrings[747] ?? StringTable.DecodeText(747, 0, 0);
		}

		public static string Attenzione()
		{
			return CachedStrings[822] ?? StringTable.DecodeText(822, 0, 0);
		}

		public static string AttenzioneIcona()
		{
			return CachedStrings[823] ?? StringTable.DecodeText(823, 0, 0);
		}

		public static string EDDescrizione()
		{
			return CachedStrings[824] ?? StringTable.DecodeText(824, 0, 0);
		}

		public static string ESCodiceAzione()
		{
			return CachedStrings[825] ?? StringTable.DecodeText(825, 0, 0);
		}

		public static string ESDescrizioneAzione()
		{
			return CachedStrings[826] ?? StringTable.DecodeText(826, 0, 0);
		}

		public static string ESNonce()
		{
			return CachedStrings[827] ?? StringTable.DecodeText(827, 0, 0);
		}

		public static string ESToken()
		{
			return CachedStrings[828] ?? StringTable.DecodeText(828, 0, 0);
		}

		public static string ErroreGenerico()
		{
			return CachedStrings[829] ?? StringTable.DecodeText(829, 0, 0);
		}

		public static string LongZero()
		{
			return CachedStrings[830] ?? StringTable.DecodeText(830, 0, 0);
		}

		public static string Newline()
		{
			return CachedStrings[831] ?? StringTable.DecodeText(831, 0, 0);
		}

		public static string ProprietaIdBiometrico()
		{
			return CachedStrings[832] ?? StringTable.DecodeText(832, 0, 0);
		}

		public static string ProprietaIsBiometrico()
		{
			return CachedStrings[833] ?? StringTable.DecodeText(833, 0, 0);
		}

		public static string ProprietaKeyType()
		{
			return CachedStrings[834] ?? StringTable.DecodeText(834, 0, 0);
		}

		public static string ProprietaPIN()
		{
			return CachedStrings[835] ?? StringTable.DecodeText(835, 0, 0);
		}

		public static string ProprietaStringa()
		{
			return CachedStrings[836] ?? StringTable.DecodeText(836, 0, 0);
		}

		public static string ProprietaToken()
		{
			return CachedStrings[837] ?? StringTable.DecodeText(837, 0, 0);
		}

		public static string ProprietaVersione()
		{
			return CachedStrings[838] ?? StringTable.DecodeText(838, 0, 0);
		}

		public static string ProprietaXKey()
		{
			return CachedStrings[839] ?? StringTable.DecodeText(839, 0, 0);
		}

		public static string QuantosediciZero()
		{
			return CachedStrings[840] ?? StringTable.DecodeText(840, 0, 0);
		}

		public static System.TimeSpan QuarantaMilliSecondi()
		{
			return default(System.TimeSpan);
		}

		public static string SI()
		{
			return CachedStrings[842] ?? StringTable.DecodeText(842, 0, 0);
		}

		public static string SpazioStringa()
		{
			return CachedStrings[843] ?? StringTable.DecodeText(843, 0, 0);
		}

		public static string Token()
		{
			return CachedStrings[844] ?? StringTable.DecodeText(844, 0, 0);
		}

		public static string TokenMemorizzato()
		{
			return CachedStrings[845] ?? StringTable.DecodeText(845, 0, 0);
		}

		public static string URILogin()
		{
			return CachedStrings[846] ?? StringTable.DecodeText(846, 0, 0);
		}

		public static string URIPatPIN()
		{
			return CachedStrings[847] ?? StringTable.DecodeText(847, 0, 0);
		}

		public static string Versione()
		{
			return CachedStrings[848] ?? StringTable.DecodeText(848, 0, 0);
		}

		public static string XKey()
		{
			return CachedStrings[849] ?? StringTable.DecodeText(849, 0, 0);
		}

		public static string iC()
		{
			return CachedStrings[850] ?? StringTable.DecodeText(850, 0, 0);
		}
	}
}
