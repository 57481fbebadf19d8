/*
 * Defines eighty paylines over five reels whose rows run from 1 to 6, plus eighty draw colors, by
 * filling the paylines and paylineColors arrays of the PaylineConfiguration base. The shapes fall
 * into three bands. Indices 0 to 49 stay within rows 1 to 4. Indices 50 to 64 stay within rows 3
 * to 5 and each touches row 5. Indices 65 to 79 stay within rows 4 to 6 and each touches row 6.
 * The two overrides only fill arrays, so the base class decides when they run and how the arrays
 * are read.
 */
namespace RENNOTIA.Foundation.Slot
{
	//------------------------------------------------------------------
	public class PaylineConfiguration_80_Lines_WOK : PaylineConfiguration
	{
		//------------------------------------------------------------------
		public PaylineConfiguration_80_Lines_WOK() : base()
		{
		}

		//------------------------------------------------------------------
		protected override void SetPaylineShapes()
		{
			// Each entry lists, reel by reel from the first reel, the row that the line crosses.
			// Within indices 0 to 49, lines pair up as 2j and 2j+1, with each row r swapped for 5
			// - r. For example, {1, 2, 3, 2, 1} at index 4 pairs with {4, 3, 2, 3, 4} at index 5.
			paylines = new int[80][];
			// Indices 0 to 3 are straight rows, with the outer rows 1 and 4 placed before the
			// inner rows 2 and 3.
			paylines[ 0] = new int[] { 1, 1, 1, 1, 1 };
			paylines[ 1] = new int[] { 4, 4, 4, 4, 4 };
			paylines[ 2] = new int[] { 2, 2, 2, 2, 2 };
			paylines[ 3] = new int[] { 3, 3, 3, 3, 3 };
			paylines[ 4] = new int[] { 1, 2, 3, 2, 1 };
			paylines[ 5] = new int[] { 4, 3, 2, 3, 4 };
			paylines[ 6] = new int[] { 3, 2, 1, 2, 3 };
			paylines[ 7] = new int[] { 2, 3, 4, 3, 2 };
			// Indices 8 to 13 zigzag between two neighboring rows on every reel.
			paylines[ 8] = new int[] { 1, 2, 1, 2, 1 };
			paylines[ 9] = new int[] { 4, 3, 4, 3, 4 };
			paylines[10] = new int[] { 2, 1, 2, 1, 2 };
			paylines[11] = new int[] { 3, 4, 3, 4, 3 };
			paylines[12] = new int[] { 2, 3, 2, 3, 2 };
			paylines[13] = new int[] { 3, 2, 3, 2, 3 };
			paylines[14] = new int[] { 1, 2, 2, 2, 1 };
			paylines[15] = new int[] { 4, 3, 3, 3, 4 };
			paylines[16] = new int[] { 2, 1, 1, 1, 2 };
			paylines[17] = new int[] { 3, 4, 4, 4, 3 };
			paylines[18] = new int[] { 2, 3, 3, 3, 2 };
			paylines[19] = new int[] { 3, 2, 2, 2, 3 };
			paylines[20] = new int[] { 1, 1, 2, 1, 1 };
			paylines[21] = new int[] { 4, 4, 3, 4, 4 };
			paylines[22] = new int[] { 2, 2, 1, 2, 2 };
			paylines[23] = new int[] { 3, 3, 4, 3, 3 };
			paylines[24] = new int[] { 2, 2, 3, 2, 2 };
			paylines[25] = new int[] { 3, 3, 2, 3, 3 };
			// Indices 26 to 29 keep four reels on one row and move only the middle reel two rows
			// away, as in 1, 1, 3, 1, 1.
			paylines[26] = new int[] { 1, 1, 3, 1, 1 };
			paylines[27] = new int[] { 4, 4, 2, 4, 4 };
			paylines[28] = new int[] { 3, 3, 1, 3, 3 };
			paylines[29] = new int[] { 2, 2, 4, 2, 2 };
			paylines[30] = new int[] { 1, 3, 3, 3, 1 };
			paylines[31] = new int[] { 4, 2, 2, 2, 4 };
			paylines[32] = new int[] { 3, 1, 1, 1, 3 };
			paylines[33] = new int[] { 2, 4, 4, 4, 2 };
			// Indices 34 to 37 put the middle reel two rows away from reels 2 and 4, as in 2, 1,
			// 3, 1, 2.
			paylines[34] = new int[] { 2, 1, 3, 1, 2 };
			paylines[35] = new int[] { 3, 4, 2, 4, 3 };
			paylines[36] = new int[] { 2, 3, 1, 3, 2 };
			paylines[37] = new int[] { 3, 2, 4, 2, 3 };
			paylines[38] = new int[] { 1, 3, 1, 3, 1 };
			paylines[39] = new int[] { 4, 2, 4, 2, 4 };
			paylines[40] = new int[] { 3, 1, 3, 1, 3 };
			paylines[41] = new int[] { 2, 4, 2, 4, 2 };
			paylines[42] = new int[] { 1, 3, 2, 3, 1 };
			paylines[43] = new int[] { 4, 2, 3, 2, 4 };
			paylines[44] = new int[] { 3, 1, 2, 1, 3 };
			paylines[45] = new int[] { 2, 4, 3, 4, 2 };
			// Indices 46 to 49 are the only lines that do not read the same from either end. They
			// climb or fall across the whole grid: index 46 goes 1, 1, 2, 3, 4 and index 48 goes
			// 1, 2, 3, 4, 4.
			paylines[46] = new int[] { 1, 1, 2, 3, 4 };
			paylines[47] = new int[] { 4, 4, 3, 2, 1 };
			paylines[48] = new int[] { 1, 2, 3, 4, 4 };
			paylines[49] = new int[] { 4, 3, 2, 1, 1 };
			// Each line from 50 to 64 is an earlier four-row line with every row raised by one. In
			// order, they come from indices 1, 5, 7, 9, 11, 15, 17, 21, 23, 27, 29, 31, 33, 35 and
			// 37. For example, index 51 (5, 4, 3, 4, 5) is index 5 (4, 3, 2, 3, 4) plus one.
			paylines[50] = new int[] { 5, 5, 5, 5, 5 };
			paylines[51] = new int[] { 5, 4, 3, 4, 5 };
			paylines[52] = new int[] { 3, 4, 5, 4, 3 };
			paylines[53] = new int[] { 5, 4, 5, 4, 5 };
			paylines[54] = new int[] { 4, 5, 4, 5, 4 };
			paylines[55] = new int[] { 5, 4, 4, 4, 5 };
			paylines[56] = new int[] { 4, 5, 5, 5, 4 };
			paylines[57] = new int[] { 5, 5, 4, 5, 5 };
			paylines[58] = new int[] { 4, 4, 5, 4, 4 };
			paylines[59] = new int[] { 5, 5, 3, 5, 5 };
			paylines[60] = new int[] { 3, 3, 5, 3, 3 };
			paylines[61] = new int[] { 5, 3, 3, 3, 5 };
			paylines[62] = new int[] { 3, 5, 5, 5, 3 };
			paylines[63] = new int[] { 4, 5, 3, 5, 4 };
			paylines[64] = new int[] { 4, 3, 5, 3, 4 };
			paylines[65] = new int[] { 6, 6, 6, 6, 6 };
			paylines[66] = new int[] { 6, 5, 4, 5, 6 };
			paylines[67] = new int[] { 4, 5, 6, 5, 4 };
			paylines[68] = new int[] { 6, 5, 6, 5, 6 };
			paylines[69] = new int[] { 5, 6, 5, 6, 5 };
			paylines[70] = new int[] { 6, 5, 5, 5, 6 };
			paylines[71] = new int[] { 5, 6, 6, 6, 5 };
			paylines[72] = new int[] { 6, 6, 5, 6, 6 };
			paylines[73] = new int[] { 5, 5, 6, 5, 5 };
			paylines[74] = new int[] { 6, 6, 4, 6, 6 };
			paylines[75] = new int[] { 4, 4, 6, 4, 4 };
			paylines[76] = new int[] { 6, 4, 4, 4, 6 };
			paylines[77] = new int[] { 4, 6, 6, 6, 4 };
			paylines[78] = new int[] { 5, 6, 4, 6, 5 };
			paylines[79] = new int[] { 5, 4, 6, 4, 5 };
		}

		//------------------------------------------------------------------
		protected override void SetPaylineColors()
		{
			// There are as many entries as paylines. Entries 50 to 79 repeat entries 20 to 49
			// exactly, so for k from 20 to 49 the colors at k and k + 30 are equal. Each channel
			// is a 0 to 255 value divided by 255, giving a float from 0 to 1; for example,
			// 218f/255f is about 0.85. Alpha is 1 in every entry, so all colors are opaque.
			paylineColors = new PhantomColor[]
			{
				new PhantomColor(218f/255f, 245f/255f,  54f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 100f/255f,  13f/255f, 255f / 255f ),
				new PhantomColor( 48f/255f, 194f/255f, 173f/255f, 255f / 255f ),
				new PhantomColor(214f/255f,  79f/255f, 218f/255f, 255f / 255f ),
				new PhantomColor(238f/255f, 252f/255f,   0f/255f, 255f / 255f ),
				new PhantomColor(250f/255f,  39f/255f,  28f/255f, 255f / 255f ),
				new PhantomColor(255f/255f,  65f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor( 84f/255f, 177f/255f, 166f/255f, 255f / 255f ),
				new PhantomColor(254f/255f, 247f/255f,  79f/255f, 255f / 255f ),
				new PhantomColor(240f/255f,   0f/255f,   0f/255f, 255f / 255f ),
				new PhantomColor( 40f/255f, 255f/255f,  40f/255f, 255f / 255f ),
				new PhantomColor(143f/255f,  38f/255f, 241f/255f, 255f / 255f ),
				new PhantomColor(  9f/255f, 231f/255f,  56f/255f, 255f / 255f ),
				new PhantomColor(  0f/255f,  73f/255f, 191f/255f, 255f / 255f ),
				new PhantomColor(252f/255f, 249f/255f, 254f/255f, 255f / 255f ),
				new PhantomColor(160f/255f,  0f/255f,   27f/255f, 255f / 255f ),
				new PhantomColor(  0f/255f, 197f/255f, 232f/255f, 255f / 255f ),
				new PhantomColor(242f/255f,  30f/255f, 203f/255f, 255f / 255f ),
				new PhantomColor( 44f/255f, 162f/255f,  22f/255f, 255f / 255f ),
				new PhantomColor( 79f/255f, 186f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(138f/255f, 164f/255f,  0f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 135f/255f,  0f/255f, 255f / 255f ),
				new PhantomColor(113f/255f, 195f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(185f/255f,  15f/255f, 104f/255f, 255f / 255f ),
				new PhantomColor(  0f/255f, 238f/255f, 201f/255f, 255f / 255f ),
				new PhantomColor(161f/255f, 255f/255f,   0f/255f, 255f / 255f ),
				new PhantomColor( 75f/255f,   0f/255f, 174f/255f, 255f / 255f ),
				new PhantomColor( 57f/255f, 200f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 240f/255f,  66f/255f, 255f / 255f ),
				new PhantomColor(255f/255f,   0f/255f,   0f/255f, 255f / 255f ),
				new PhantomColor( 49f/255f,  44f/255f, 198f/255f, 255f / 255f ),
				new PhantomColor( 49f/255f,  44f/255f, 198f/255f, 255f / 255f ),
				new PhantomColor(251f/255f, 211f/255f,  25f/255f, 255f / 255f ),
				new PhantomColor(224f/255f,  13f/255f,  84f/255f, 255f / 255f ),
				new PhantomColor(255f/255f,  12f/255f, 182f/255f, 255f / 255f ),
				new PhantomColor(235f/255f, 255f/255f,  93f/255f, 255f / 255f ),
				new PhantomColor(244f/255f,  33f/255f,  14f/255f, 255f / 255f ),
				new PhantomColor(  4f/255f, 255f/255f,  93f/255f, 255f / 255f ),
				new PhantomColor( 17f/255f,  12f/255f, 190f/255f, 255f / 255f ),
				new PhantomColor(  0f/255f, 102f/255f,  26f/255f, 255f / 255f ),
				new PhantomColor(247f/255f, 139f/255f,  15f/255f, 255f / 255f ),
				new PhantomColor(  0f/255f, 214f/255f,  43f/255f, 255f / 255f ),
				new PhantomColor(102f/255f, 194f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(  0f/255f,  75f/255f, 170f/255f, 255f / 255f ),
				new PhantomColor(227f/255f,  77f/255f,   0f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 126f/255f, 215f/255f, 255f / 255f ),
				new PhantomColor( 10f/255f, 255f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(192f/255f,  37f/255f, 239f/255f, 255f / 255f ),
				new PhantomColor(121f/255f, 255f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(219f/255f,  90f/255f, 217f/255f, 255f / 255f ),
				new PhantomColor(138f/255f, 164f/255f,   0f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 135f/255f,   0f/255f, 255f / 255f ),
				new PhantomColor(113f/255f, 195f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(185f/255f,  15f/255f, 104f/255f, 255f / 255f ),
				new PhantomColor(  0f/255f, 238f/255f, 201f/255f, 255f / 255f ),
				new PhantomColor(161f/255f, 255f/255f,   0f/255f, 255f / 255f ),
				new PhantomColor( 75f/255f,   0f/255f, 174f/255f, 255f / 255f ),
				new PhantomColor( 57f/255f, 200f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 240f/255f,  66f/255f, 255f / 255f ),
				new PhantomColor(255f/255f,   0f/255f,   0f/255f, 255f / 255f ),
				new PhantomColor( 49f/255f,  44f/255f, 198f/255f, 255f / 255f ),
				new PhantomColor( 49f/255f,  44f/255f, 198f/255f, 255f / 255f ),
				new PhantomColor(251f/255f, 211f/255f,  25f/255f, 255f / 255f ),
				new PhantomColor(224f/255f,  13f/255f,  84f/255f, 255f / 255f ),
				new PhantomColor(255f/255f,  12f/255f, 182f/255f, 255f / 255f ),
				new PhantomColor(235f/255f, 255f/255f,  93f/255f, 255f / 255f ),
				new PhantomColor(244f/255f,  33f/255f,  14f/255f, 255f / 255f ),
				new PhantomColor(  4f/255f, 255f/255f,  93f/255f, 255f / 255f ),
				new PhantomColor( 17f/255f,  12f/255f, 190f/255f, 255f / 255f ),
				new PhantomColor(  0f/255f, 102f/255f,  26f/255f, 255f / 255f ),
				new PhantomColor(247f/255f, 139f/255f,  15f/255f, 255f / 255f ),
				new PhantomColor(  0f/255f, 214f/255f,  43f/255f, 255f / 255f ),
				new PhantomColor(102f/255f, 194f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(  0f/255f,  75f/255f, 170f/255f, 255f / 255f ),
				new PhantomColor(227f/255f,  77f/255f,   0f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 126f/255f, 215f/255f, 255f / 255f ),
				new PhantomColor( 10f/255f, 255f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(192f/255f,  37f/255f, 239f/255f, 255f / 255f ),
				new PhantomColor(121f/255f, 255f/255f, 255f/255f, 255f / 255f ),
				new PhantomColor(219f/255f,  90f/255f, 217f/255f, 255f / 255f ),
			};
		}
	}
}
