/*
 * Defines eighty paylines for a slot grid, plus one draw color for each, by filling the paylines
 * and paylineColors arrays that the PaylineConfiguration base declares. SetPaylineShapes fills
 * paylines as a jagged array. Entry k is one line: six numbers, one per reel from left to right,
 * each giving the row from 1 to 4 that the line passes through on that reel. SetPaylineColors
 * fills paylineColors with eighty entries, the same count as the lines. Both methods are overrides
 * that only fill arrays, so the base class decides when they run and how the arrays are read.
 */
namespace RENNOTIA.Foundation.Slot
{
	//------------------------------------------------------------------
	public class PaylineConfiguration_80_Lines_Blade_6x4 : PaylineConfiguration
	{
		//------------------------------------------------------------------
		public PaylineConfiguration_80_Lines_Blade_6x4() : base()
		{

		}

		//------------------------------------------------------------------
		protected override void SetPaylineShapes()
		{
			// Exactly eighty slots are allocated and every one is filled below, so adding a line
			// means growing this size and keeping the color array the same length. Lines come in
			// pairs 2j and 2j+1 that mirror each other: each row r in one becomes 5 - r in the
			// other. For example, {2, 3, 4, 4, 3, 2} at index 4 pairs with {3, 2, 1, 1, 2, 3} at
			// index 5.
			paylines = new int[80][];

			// Indices 0 to 3 are the four straight rows, ordered 2, 3, 1, 4, with the two inner
			// rows first. No line in this file leaves rows 1 to 4, and neighboring reels never
			// differ by more than one row.
			paylines[0] = new int[] { 2, 2, 2, 2, 2, 2 };
			paylines[1] = new int[] { 3, 3, 3, 3, 3, 3 };
			paylines[2] = new int[] { 1, 1, 1, 1, 1, 1 };
			paylines[3] = new int[] { 4, 4, 4, 4, 4, 4 };
			// Indices 4 to 7 are V shapes: they move two rows over reels 1 to 3, hold across reels
			// 3 and 4, and come back the same way. For example, index 6 goes 1, 2, 3, 3, 2, 1.
			paylines[4] = new int[] { 2, 3, 4, 4, 3, 2 };
			paylines[5] = new int[] { 3, 2, 1, 1, 2, 3 };
			paylines[6] = new int[] { 1, 2, 3, 3, 2, 1 };
			paylines[7] = new int[] { 4, 3, 2, 2, 3, 4 };
			// Indices 8 to 13 keep reels 2 to 5 on one row and move only the two end reels one row
			// off it, as in index 8: 2, 1, 1, 1, 1, 2.
			paylines[8] = new int[] { 2, 1, 1, 1, 1, 2 };
			paylines[9] = new int[] { 3, 4, 4, 4, 4, 3 };
			paylines[10] = new int[] { 1, 2, 2, 2, 2, 1 };
			paylines[11] = new int[] { 4, 3, 3, 3, 3, 4 };
			paylines[12] = new int[] { 2, 3, 3, 3, 3, 2 };
			paylines[13] = new int[] { 3, 2, 2, 2, 2, 3 };
			paylines[14] = new int[] { 2, 1, 2, 3, 4, 3 };
			paylines[15] = new int[] { 3, 4, 3, 2, 1, 2 };
			// Index 16 climbs from row 1 to row 4 across the grid as 1, 1, 2, 3, 4, 4, and index
			// 17 is its mirror from row 4 to row 1.
			paylines[16] = new int[] { 1, 1, 2, 3, 4, 4 };
			paylines[17] = new int[] { 4, 4, 3, 2, 1, 1 };
			// Indices 18 and 19 zigzag between two neighboring rows on every reel, and indices 60
			// and 61 do the same in the opposite phase.
			paylines[18] = new int[] { 1, 2, 1, 2, 1, 2 };
			paylines[19] = new int[] { 4, 3, 4, 3, 4, 3 };
			// Indices 20 to 23 move only reels 3 and 4 one row away from the row the other four
			// reels share.
			paylines[20] = new int[] { 2, 2, 1, 1, 2, 2 };
			paylines[21] = new int[] { 3, 3, 4, 4, 3, 3 };
			paylines[22] = new int[] { 2, 2, 3, 3, 2, 2 };
			paylines[23] = new int[] { 3, 3, 2, 2, 3, 3 };
			paylines[24] = new int[] { 2, 3, 2, 1, 2, 3 };
			paylines[25] = new int[] { 3, 2, 3, 4, 3, 2 };
			paylines[26] = new int[] { 2, 2, 2, 1, 2, 3 };
			paylines[27] = new int[] { 3, 3, 3, 4, 3, 2 };
			// Index 28 stays on row 1 for three reels, then steps one row per reel to row 4. Index
			// 29 does the reverse, starting from row 4.
			paylines[28] = new int[] { 1, 1, 1, 2, 3, 4 };
			paylines[29] = new int[] { 4, 4, 4, 3, 2, 1 };
			paylines[30] = new int[] { 2, 3, 4, 3, 2, 1 };
			paylines[31] = new int[] { 3, 2, 1, 2, 3, 4 };
			paylines[32] = new int[] { 1, 2, 3, 4, 3, 2 };
			paylines[33] = new int[] { 4, 3, 2, 1, 2, 3 };
			paylines[34] = new int[] { 2, 1, 1, 2, 3, 4 };
			paylines[35] = new int[] { 3, 4, 4, 3, 2, 1 };
			paylines[36] = new int[] { 1, 2, 2, 3, 3, 4 };
			paylines[37] = new int[] { 4, 3, 3, 2, 2, 1 };
			paylines[38] = new int[] { 1, 2, 3, 4, 3, 3 };
			paylines[39] = new int[] { 4, 3, 2, 1, 2, 2 };
			paylines[40] = new int[] { 2, 3, 4, 3, 2, 2 };
			paylines[41] = new int[] { 3, 2, 1, 2, 3, 3 };
			// Indices 42 and 43 climb in stairs two reels wide: 1, 1, 2, 2, 3, 3 and its mirror.
			paylines[42] = new int[] { 1, 1, 2, 2, 3, 3 };
			paylines[43] = new int[] { 4, 4, 3, 3, 2, 2 };
			paylines[44] = new int[] { 1, 2, 2, 3, 3, 3 };
			paylines[45] = new int[] { 4, 3, 3, 2, 2, 2 };
			paylines[46] = new int[] { 2, 2, 1, 2, 2, 2 };
			paylines[47] = new int[] { 3, 3, 4, 3, 3, 3};
			paylines[48] = new int[] { 2, 1, 2, 2, 3, 3 };
			paylines[49] = new int[] { 3, 4, 3, 3, 2, 2};
			paylines[50] = new int[] { 1, 2, 2, 3, 2, 2 };
			paylines[51] = new int[] { 4, 3, 3, 2, 3, 3 };
			// Indices 52 to 59 split the reels into two flat runs one row apart. The break falls
			// after reel 3 for indices 52 to 55 and after reel 2 for indices 56 to 59.
			paylines[52] = new int[] { 1, 1, 1, 2, 2, 2 };
			paylines[53] = new int[] { 4, 4, 4, 3, 3, 3 };
			paylines[54] = new int[] { 2, 2, 2, 1, 1, 1 };
			paylines[55] = new int[] { 3, 3, 3, 4, 4, 4 };
			paylines[56] = new int[] { 1, 1, 2, 2, 2, 2 };
			paylines[57] = new int[] { 4, 4, 3, 3, 3, 3 };
			paylines[58] = new int[] { 2, 2, 1, 1, 1, 1};
			paylines[59] = new int[] { 3, 3, 4, 4, 4, 4 };
			paylines[60] = new int[] { 2, 1, 2, 1, 2, 1 };
			paylines[61] = new int[] { 3, 4, 3, 4, 3, 4 };
			paylines[62] = new int[] { 2, 2, 3, 4, 3, 2 };
			paylines[63] = new int[] { 3, 3, 2, 1, 2, 3 };
			paylines[64] = new int[] { 1, 2, 1, 2, 3, 4 };
			paylines[65] = new int[] { 4, 3, 4, 3, 2, 1 };
			paylines[66] = new int[] { 2, 3, 2, 1, 2, 1 };
			paylines[67] = new int[] { 3, 2, 3, 4, 3, 4 };
			paylines[68] = new int[] { 2, 3, 3, 3, 3, 4 };
			paylines[69] = new int[] { 3, 2, 2, 2, 2, 1 };
			paylines[70] = new int[] { 1, 2, 1, 1, 2, 1 };
			paylines[71] = new int[] { 4, 3, 4, 4, 3, 4 };
			paylines[72] = new int[] { 2, 1, 1, 2, 2, 1 };
			paylines[73] = new int[] { 3, 4, 4, 3, 3, 4 };
			paylines[74] = new int[] { 2, 2, 3, 3, 4, 4 };
			paylines[75] = new int[] { 3, 3, 2, 2, 1, 1 };
			paylines[76] = new int[] { 2, 3, 2, 2, 3, 2 };
			paylines[77] = new int[] { 3, 2, 3, 3, 2, 3 };
			paylines[78] = new int[] { 2, 3, 3, 2, 2, 3 };
			paylines[79] = new int[] { 3, 2, 2, 3, 3, 2 };
		}

		//------------------------------------------------------------------
		protected override void SetPaylineColors()
		{
			// There are eighty entries, matching the payline count. Entries 40 to 79 repeat
			// entries 0 to 39 exactly, so indices k and k + 40 hold equal colors, and each half
			// steps from dark blue through green, yellow, orange and red to purple. Each channel
			// is a 0 to 255 value divided by 255, giving a float from 0 to 1; for example,
			// 46f/255f is about 0.18. The bare 0 in the orange4 entries equals 0f/255f. Alpha is 1
			// in every entry, so all colors are opaque.
			paylineColors = new PhantomColor[]
			{
		        new PhantomColor(  0f/255f,  46f/255f, 255f/255f, 255f / 255f ),   // blue dk
		        new PhantomColor(  0f/255f, 107f/255f, 255f/255f, 255f / 255f ),   // blue lt
		        new PhantomColor(  0f/255f, 130f/255f, 255f/255f, 255f / 255f ),
		        new PhantomColor(  0f/255f, 143f/255f, 255f/255f, 255f / 255f ),
		        new PhantomColor(  0f/255f, 202f/255f, 255f/255f, 255f / 255f ),   // teal1
		        new PhantomColor(  0f/255f, 215f/255f, 255f/255f, 255f / 255f ),   // teal2
		        new PhantomColor(  0f/255f, 234f/255f, 197f/255f, 255f / 255f ),   // green22
		        new PhantomColor(  0f/255f, 238f/255f, 178f/255f, 255f / 255f ),   // green sign lt
		        new PhantomColor(  0f/255f, 244f/255f, 136f/255f, 255f / 255f ),   // green sign dk
		        new PhantomColor(  0f/255f, 246f/255f, 125f/255f, 255f / 255f ),   // green dk
		        new PhantomColor(  0f/255f, 254f/255f,  80f/255f, 255f / 255f ),   // green lt
		        new PhantomColor(  8f/255f, 254f/255f,  71f/255f, 255f / 255f ),   // green darker than below
		        new PhantomColor( 19f/255f, 253f/255f,  68f/255f, 255f / 255f ),   // green darker
		        new PhantomColor( 79f/255f, 247f/255f,  51f/255f, 255f / 255f ),   // green
		        new PhantomColor( 92f/255f, 246f/255f,  47f/255f, 255f / 255f ),   // green sat
		        new PhantomColor(108f/255f, 244f/255f,  43f/255f, 255f / 255f ),   // green saturated
		        new PhantomColor(180f/255f, 243f/255f, 40f/255f, 255f / 255f ),   // lime green
		        new PhantomColor(194f/255f, 236f/255f, 20f/255f, 255f / 255f ),   // yellow lime green
		        new PhantomColor(210f/255f, 234f/255f, 16f/255f, 255f / 255f ),   // yellow green
		        new PhantomColor(239f/255f, 231f/255f,  9f/255f, 255f / 255f ),   // goldenrod
		        new PhantomColor(255f/255f, 217f/255f,   4f/255f, 255f / 255f ),   // yellow 1
		        new PhantomColor(255f/255f, 187f/255f,   3f/255f, 255f / 255f ),   // orange1
		        new PhantomColor(255f/255f, 174f/255f,   2f/255f, 255f / 255f ),   // orange2
		        new PhantomColor(255f/255f, 167f/255f,   2f/255f, 255f / 255f ),   // orange 3
		        new PhantomColor(255f/255f, 150f/255f,  0, 255f / 255f ),   // orange4
		        new PhantomColor(255f/255f, 131f/255f,   1f/255f, 255f / 255f ),   // orange5
		        new PhantomColor(255f/255f,  99f/255f,   5f/255f, 255f / 255f ),   // orange6
		        new PhantomColor(255f/255f,  93f/255f,   9f/255f, 255f / 255f ),   // orange7
		        new PhantomColor(255f/255f,  87f/255f,  12f/255f, 255f / 255f ),   // orange8
		        new PhantomColor(255f/255f,  60f/255f,  30f/255f, 255f / 255f ),   // orange9
		        new PhantomColor(255f/255f,  34f/255f,  47f/255f, 255f / 255f ),   // red orange
		        new PhantomColor(255f/255f,   5f/255f,  66f/255f, 255f / 255f ),   // red 1
		        new PhantomColor(255f/255f,   1f/255f,  69f/255f, 255f / 255f ),   // red 2
		        new PhantomColor(247f/255f,   0f/255f,  79f/255f, 255f / 255f ),   // red 3
		        new PhantomColor(212f/255f,   0f/255f, 120f/255f, 255f / 255f ),   // red 4
		        new PhantomColor(203f/255f,   1f/255f, 131f/255f, 255f / 255f ),   // red 5
		        new PhantomColor(193f/255f,   0f/255f, 141f/255f, 255f / 255f ),   // red 6
		        new PhantomColor(150f/255f,   0f/255f, 193f/255f, 255f / 255f ),   // red 7
		        new PhantomColor(141f/255f,   0f/255f, 203f/255f, 255f / 255f ),   // red 8
		        new PhantomColor(116f/255f,   0f/255f, 233f/255f, 255f / 255f ),   // purple 1
		        new PhantomColor(  0f/255f,  46f/255f, 255f/255f, 255f / 255f ),   // blue dk
		        new PhantomColor(  0f/255f, 107f/255f, 255f/255f, 255f / 255f ),   // blue lt
		        new PhantomColor(  0f/255f, 130f/255f, 255f/255f, 255f / 255f ),
		        new PhantomColor(  0f/255f, 143f/255f, 255f/255f, 255f / 255f ),
		        new PhantomColor(  0f/255f, 202f/255f, 255f/255f, 255f / 255f ),   // teal1
		        new PhantomColor(  0f/255f, 215f/255f, 255f/255f, 255f / 255f ),   // teal2
		        new PhantomColor(  0f/255f, 234f/255f, 197f/255f, 255f / 255f ),   // green22
		        new PhantomColor(  0f/255f, 238f/255f, 178f/255f, 255f / 255f ),   // green sign lt
		        new PhantomColor(  0f/255f, 244f/255f, 136f/255f, 255f / 255f ),   // green sign dk
		        new PhantomColor(  0f/255f, 246f/255f, 125f/255f, 255f / 255f ),   // green dk
		        new PhantomColor(  0f/255f, 254f/255f,  80f/255f, 255f / 255f ),   // green lt
		        new PhantomColor(  8f/255f, 254f/255f,  71f/255f, 255f / 255f ),   // green darker than below
		        new PhantomColor( 19f/255f, 253f/255f,  68f/255f, 255f / 255f ),   // green darker
		        new PhantomColor( 79f/255f, 247f/255f,  51f/255f, 255f / 255f ),   // green
		        new PhantomColor( 92f/255f, 246f/255f,  47f/255f, 255f / 255f ),   // green sat
		        new PhantomColor(108f/255f, 244f/255f,  43f/255f, 255f / 255f ),   // green saturated
		        new PhantomColor(180f/255f, 243f/255f, 40f/255f, 255f / 255f ),   // lime green
		        new PhantomColor(194f/255f, 236f/255f, 20f/255f, 255f / 255f ),   // yellow lime green
		        new PhantomColor(210f/255f, 234f/255f, 16f/255f, 255f / 255f ),   // yellow green
		        new PhantomColor(239f/255f, 231f/255f,  9f/255f, 255f / 255f ),   // goldenrod
		        new PhantomColor(255f/255f, 217f/255f,   4f/255f, 255f / 255f ),   // yellow 1
		        new PhantomColor(255f/255f, 187f/255f,   3f/255f, 255f / 255f ),   // orange1
		        new PhantomColor(255f/255f, 174f/255f,   2f/255f, 255f / 255f ),   // orange2
		        new PhantomColor(255f/255f, 167f/255f,   2f/255f, 255f / 255f ),   // orange 3
		        new PhantomColor(255f/255f, 150f/255f,  0, 255f / 255f ),   // orange4
		        new PhantomColor(255f/255f, 131f/255f,   1f/255f, 255f / 255f ),   // orange5
		        new PhantomColor(255f/255f,  99f/255f,   5f/255f, 255f / 255f ),   // orange6
		        new PhantomColor(255f/255f,  93f/255f,   9f/255f, 255f / 255f ),   // orange7
		        new PhantomColor(255f/255f,  87f/255f,  12f/255f, 255f / 255f ),   // orange8
		        new PhantomColor(255f/255f,  60f/255f,  30f/255f, 255f / 255f ),   // orange9
		        new PhantomColor(255f/255f,  34f/255f,  47f/255f, 255f / 255f ),   // red orange
		        new PhantomColor(255f/255f,   5f/255f,  66f/255f, 255f / 255f ),   // red 1
		        new PhantomColor(255f/255f,   1f/255f,  69f/255f, 255f / 255f ),   // red 2
		        new PhantomColor(247f/255f,   0f/255f,  79f/255f, 255f / 255f ),   // red 3
		        new PhantomColor(212f/255f,   0f/255f, 120f/255f, 255f / 255f ),   // red 4
		        new PhantomColor(203f/255f,   1f/255f, 131f/255f, 255f / 255f ),   // red 5
		        new PhantomColor(193f/255f,   0f/255f, 141f/255f, 255f / 255f ),   // red 6
		        new PhantomColor(150f/255f,   0f/255f, 193f/255f, 255f / 255f ),   // red 7
		        new PhantomColor(141f/255f,   0f/255f, 203f/255f, 255f / 255f ),   // red 8
		        new PhantomColor(116f/255f,   0f/255f, 233f/255f, 255f / 255f ),   // purple 1
			};
		}
	}
}
