/*
 * Defines the 80 payline shapes and 80 display colors for a six-reel layout. Each shape lists one
 * row value per reel, from 1 to 4, and from one reel to the next that value changes by at most
 * one. The shapes come in pairs: entry 2k+1 is entry 2k with each value v turned into 5 - v, so
 * {2,3,4,4,3,2} pairs with {3,2,1,1,2,3}. The colors run as a gradient from blue through cyan,
 * green, yellow, orange and red to purple.
 */
namespace RENNOTIA.Foundation.Slot
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class LavishLivingPaylineConfiguration_80_Lines: PaylineConfiguration 
	{
		public LavishLivingPaylineConfiguration_80_Lines()
		{
			
		}
		
		/// <summary>
		/// The array size and the highest index written must agree. All 80 slots from 0 to 79 are
		/// filled here, and a skipped slot would stay null.
		/// </summary>
		protected override void SetPaylineShapes()
		{
			this.paylines = new int[80][];
			this.paylines[0] = new int[]{2, 2, 2, 2, 2, 2};
			this.paylines[1] = new int[]{3, 3, 3, 3, 3, 3};
			this.paylines[2] = new int[]{1, 1, 1, 1, 1, 1};
			this.paylines[3] = new int[]{4, 4, 4, 4, 4, 4};
			this.paylines[4] = new int[]{2, 3, 4, 4, 3, 2};
			this.paylines[5] = new int[]{3, 2, 1, 1, 2, 3};
			this.paylines[6] = new int[]{1, 2, 3, 3, 2, 1};
			this.paylines[7] = new int[]{4, 3, 2, 2, 3, 4};
			this.paylines[8] = new int[]{2, 1, 1, 1, 1, 2};
			this.paylines[9] = new int[]{3, 4, 4, 4, 4, 3};
			this.paylines[10] = new int[]{1, 2, 2, 2, 2, 1};
			this.paylines[11] = new int[]{4, 3, 3, 3, 3, 4};
			this.paylines[12] = new int[]{2, 3, 3, 3, 3, 2};
			this.paylines[13] = new int[]{3, 2, 2, 2, 2, 3};
			this.paylines[14] = new int[]{2, 1, 2, 3, 4, 3};
			this.paylines[15] = new int[]{3, 4, 3, 2, 1, 2};
			// This pair sweeps across all four rows, 1,1,2,3,4,4 going one way and its mirror the
			// other.
			this.paylines[16] = new int[]{1, 1, 2, 3, 4, 4};
			this.paylines[17] = new int[]{4, 4, 3, 2, 1, 1};
			// This pair switches between two rows on every reel.
			this.paylines[18] = new int[]{1, 2, 1, 2, 1, 2};
			this.paylines[19] = new int[]{4, 3, 4, 3, 4, 3};
			this.paylines[20] = new int[]{2, 2, 1, 1, 2, 2};
			this.paylines[21] = new int[]{3, 3, 4, 4, 3, 3};
			this.paylines[22] = new int[]{2, 2, 3, 3, 2, 2};
			this.paylines[23] = new int[]{3, 3, 2, 2, 3, 3};
			this.paylines[24] = new int[]{2, 3, 2, 1, 2, 3};
			this.paylines[25] = new int[]{3, 2, 3, 4, 3, 2};
			this.paylines[26] = new int[]{2, 2, 2, 1, 2, 3};
			this.paylines[27] = new int[]{3, 3, 3, 4, 3, 2};
			this.paylines[28] = new int[]{1, 1, 1, 2, 3, 4};
			this.paylines[29] = new int[]{4, 4, 4, 3, 2, 1};
			this.paylines[30] = new int[]{2, 3, 4, 3, 2, 1};
			this.paylines[31] = new int[]{3, 2, 1, 2, 3, 4};
			this.paylines[32] = new int[]{1, 2, 3, 4, 3, 2};
			this.paylines[33] = new int[]{4, 3, 2, 1, 2, 3};
			this.paylines[34] = new int[]{2, 1, 1, 2, 3, 4};
			this.paylines[35] = new int[]{3, 4, 4, 3, 2, 1};
			this.paylines[36] = new int[]{1, 2, 2, 3, 3, 4};
			this.paylines[37] = new int[]{4, 3, 3, 2, 2, 1};
			this.paylines[38] = new int[]{1, 2, 3, 4, 3, 3};
			this.paylines[39] = new int[]{4, 3, 2, 1, 2, 2};
			this.paylines[40] = new int[]{2, 3, 4, 3, 2, 2};
			this.paylines[41] = new int[]{3, 2, 1, 2, 3, 3};
			this.paylines[42] = new int[]{1, 1, 2, 2, 3, 3};
			this.paylines[43] = new int[]{4, 4, 3, 3, 2, 2};
			this.paylines[44] = new int[]{1, 2, 2, 3, 3, 3};
			this.paylines[45] = new int[]{4, 3, 3, 2, 2, 2};
			this.paylines[46] = new int[]{2, 2, 1, 2, 2, 2};
			this.paylines[47] = new int[]{3, 3, 4, 3, 3, 3};
			this.paylines[48] = new int[]{2, 1, 2, 2, 3, 3};
			this.paylines[49] = new int[]{3, 4, 3, 3, 2, 2};
			this.paylines[50] = new int[]{1, 2, 2, 3, 2, 2};
			this.paylines[51] = new int[]{4, 3, 3, 2, 3, 3};
			this.paylines[52] = new int[]{1, 1, 1, 2, 2, 2};
			this.paylines[53] = new int[]{4, 4, 4, 3, 3, 3};
			this.paylines[54] = new int[]{2, 2, 2, 1, 1, 1};
			this.paylines[55] = new int[]{3, 3, 3, 4, 4, 4};
			this.paylines[56] = new int[]{1, 1, 2, 2, 2, 2};
			this.paylines[57] = new int[]{4, 4, 3, 3, 3, 3};
			this.paylines[58] = new int[]{2, 2, 1, 1, 1, 1};
			this.paylines[59] = new int[]{3, 3, 4, 4, 4, 4};
			this.paylines[60] = new int[]{2, 1, 2, 1, 2, 1};
			this.paylines[61] = new int[]{3, 4, 3, 4, 3, 4};
			this.paylines[62] = new int[]{2, 2, 3, 4, 3, 2};
			this.paylines[63] = new int[]{3, 3, 2, 1, 2, 3};
			this.paylines[64] = new int[]{1, 2, 1, 2, 3, 4};
			this.paylines[65] = new int[]{4, 3, 4, 3, 2, 1};
			this.paylines[66] = new int[]{2, 3, 2, 1, 2, 1};
			this.paylines[67] = new int[]{3, 2, 3, 4, 3, 4};
			this.paylines[68] = new int[]{2, 3, 3, 3, 3, 4};
			this.paylines[69] = new int[]{3, 2, 2, 2, 2, 1};
			this.paylines[70] = new int[]{1, 2, 1, 1, 2, 1};
			this.paylines[71] = new int[]{4, 3, 4, 4, 3, 4};
			this.paylines[72] = new int[]{2, 1, 1, 2, 2, 1};
			this.paylines[73] = new int[]{3, 4, 4, 3, 3, 4};
			this.paylines[74] = new int[]{2, 2, 3, 3, 4, 4};
			this.paylines[75] = new int[]{3, 3, 2, 2, 1, 1};
			this.paylines[76] = new int[]{2, 3, 2, 2, 3, 2};
			this.paylines[77] = new int[]{3, 2, 3, 3, 2, 3};
			this.paylines[78] = new int[]{2, 3, 3, 2, 2, 3};
			this.paylines[79] = new int[]{3, 2, 2, 3, 3, 2};
		}

		/// <summary>
		/// One color per payline, 80 in all. Each channel is an integer divided by 255f, which
		/// makes it a float division into the 0 to 1 range: 251 / 255f is about 0.984, while 251 /
		/// 255 without the f would be integer division giving 0.
		/// </summary>
		protected override void SetPaylineColors ()
		{
			paylineColors = new PhantomColor[] {new PhantomColor(11 / 255f, 45 / 255f, 251 / 255f),
				new PhantomColor(12 / 255f, 50 / 255f, 251 / 255f),
				new PhantomColor(13 / 255f, 61 / 255f, 251 / 255f),
				new PhantomColor(15 / 255f, 81 / 255f, 251 / 255f),
				new PhantomColor(16 / 255f, 92 / 255f,251 / 255f),
				new PhantomColor(17 / 255f, 99 / 255f, 251 / 255f),
				new PhantomColor(19 / 255f, 110 / 255f, 251 / 255f),
				new PhantomColor(23 / 255f, 133 / 255f, 251 / 255f),
				new PhantomColor(24 / 255f, 145 / 255f, 251 / 255f),
				new PhantomColor(27 / 255f, 160 / 255f, 252 / 255f),
				new PhantomColor(28 / 255f, 168 / 255f, 252 / 255f),
				new PhantomColor(30 / 255f, 179 / 255f, 252 / 255f),
				new PhantomColor(34 / 255f, 200 / 255f, 252 / 255f),
				new PhantomColor(37 / 255f, 215 / 255f, 253 / 255f),
				new PhantomColor(39 / 255f, 223 / 255f, 253 / 255f),
				new PhantomColor(40 / 255f, 231 / 255f, 238 / 255f),
				new PhantomColor(40 / 255f, 230 / 255f, 230 / 255f),
				new PhantomColor(39 / 255f, 234 / 255f, 206 / 255f),
				new PhantomColor(39 / 255f, 234 / 255f, 198 / 255f),
				new PhantomColor(39 / 255f, 234 / 255f, 182 / 255f),
				new PhantomColor(40 / 255f, 234 / 255f, 182 / 255f),
				new PhantomColor(40 / 255f, 238 / 255f, 174 / 255f),
				new PhantomColor(40 / 255f, 241 / 255f, 136 / 255f),
				new PhantomColor(40 / 255f, 245 / 255f, 128 / 255f),
				new PhantomColor(40 / 255f, 245 / 255f, 121 / 255f),
				new PhantomColor(41 / 255f, 249 / 255f, 99 / 255f),
				new PhantomColor(42 / 255f, 253 / 255f, 33 / 255f),
				new PhantomColor(44 / 255f, 253 / 255f, 80 / 255f),
				new PhantomColor(46 / 255f, 249 / 255f, 80 / 255f),
				new PhantomColor(77 / 255f, 245 / 255f, 67 / 255f),
				new PhantomColor(90 / 255f, 245 / 255f, 67 / 255f),
				new PhantomColor(97 / 255f, 245 / 255f, 67 / 255f),
				new PhantomColor(112 / 255f, 241 / 255f, 62 / 255f),
				new PhantomColor(182 / 255f, 241 / 255f, 64 / 255f),
				new PhantomColor(151 / 255f,237 / 255f, 58 / 255f),
				new PhantomColor(167 / 255f, 237 / 255f, 54 / 255f),
				new PhantomColor(182 / 255f, 233 / 255f, 54 / 255f),
				new PhantomColor(190 / 255f, 233 / 255f, 52 / 255f),
				new PhantomColor(214 / 255f, 233 / 255f, 53 / 255f),
				new PhantomColor(238 / 255f, 229 / 255f, 54 / 255f),
				new PhantomColor(254 / 255f, 225 / 255f, 51 / 255f),
				new PhantomColor(254 / 255f, 221/ 255f, 52 / 255f),
				new PhantomColor(254 / 255f, 213 / 255f, 48 / 255f),
				new PhantomColor(254 / 255f, 206 / 255f, 49 / 255f),
				new PhantomColor(254 / 255f, 198 / 255f, 48 / 255f),
				new PhantomColor(254 / 255f, 194 / 255f, 47 / 255f),
				new PhantomColor(253 / 255f, 185 / 255f, 44 / 255f),
				new PhantomColor(253 / 255f, 173 / 255f, 42 / 255f),
				new PhantomColor(253 / 255f, 165 / 255f, 41 / 255f),
				new PhantomColor(253 / 255f, 161 / 255f, 40 / 255f),
				new PhantomColor(253 / 255f, 153 / 255f, 39 / 255f),
				new PhantomColor(253 / 255f, 138 / 255f, 37 / 255f),
				new PhantomColor(253 / 255f, 130 / 255f, 36 / 255f),
				new PhantomColor(253 / 255f, 121 / 255f, 35 / 255f),
				new PhantomColor(253 / 255f, 117 / 255f, 34 / 255f),
				new PhantomColor(253 / 255f, 113 / 255f, 34 / 255f),
				new PhantomColor(252 / 255f, 101 / 255f, 32 / 255f),
				new PhantomColor(252 / 255f, 94 / 255f, 35 / 255f),
				new PhantomColor(252 / 255f, 90 / 255f, 37 / 255f),
				new PhantomColor(252 / 255f, 82 / 255f, 37 / 255f),
				new PhantomColor(252 / 255f, 62 / 255f, 46 / 255f),
				new PhantomColor(252 / 255f, 59 / 255f, 51 / 255f),
				new PhantomColor(252 / 255f, 44 / 255f, 51 / 255f),
				new PhantomColor(252 / 255f, 40 / 255f, 51 / 255f),
				new PhantomColor(252 / 255f, 34 / 255f, 64 / 255f),
				new PhantomColor(252 / 255f, 18 / 255f, 71 / 255f),
				new PhantomColor(252 / 255f, 16 / 255f, 78 / 255f),
				new PhantomColor(244 / 255f, 15 / 255f, 78 / 255f),
				new PhantomColor(236 / 255f, 16 / 255f, 92 / 255f),
				new PhantomColor(220 / 255f, 18 / 255f, 115 / 255f),
				new PhantomColor(212 / 255f, 18 / 255f, 123 / 255f),
				new PhantomColor(204 / 255f, 19 / 255f, 131 / 255f),
				new PhantomColor(196 / 255f, 20 / 255f, 139 / 255f),
				new PhantomColor(179 / 255f, 20 / 255f, 146 / 255f),
				new PhantomColor(163 / 255f, 23 / 255f, 171 / 255f),
				new PhantomColor(154 / 255f, 24 / 255f, 178 / 255f),
				new PhantomColor(147 / 255f, 27 / 255f, 195 / 255f),
				new PhantomColor(139 / 255f, 28 / 255f, 203 / 255f),
				new PhantomColor(131 / 255f, 30 / 255f, 211 / 255f),
				new PhantomColor(114 / 255f, 34 / 255f, 235 / 255f)};
		}

	}
}
