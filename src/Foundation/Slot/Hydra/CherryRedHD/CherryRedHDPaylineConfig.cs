/*
 * Fills in a fixed table of 40 payline shapes and a matching table of 40 colors by overriding the
 * two setup methods of PaylineConfiguration and writing its paylines and paylineColors fields.
 * Each shape is five values from 1 to 3. Each color is built from 0–255 channel values scaled into
 * the 0–1 range. Entry i of one table lines up with entry i of the other, so a change to one table
 * should be matched in the other.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD {
	/// <summary>
	/// Payline shapes and colors for the CherryRedHD game.
	/// </summary>
	// ==================================Il2Cpp OPTIMIZATION attributes=================================
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class CherryRedHDPaylineConfig : PaylineConfiguration {
		public CherryRedHDPaylineConfig() {
		}
		
		/// <summary>
		/// Replaces paylines with a new jagged array each time it runs. Every row has exactly five
		/// entries using only the values 1, 2 and 3, so a shape reads as a path of five steps
		/// across three levels; for example {1, 2, 3, 2, 1} at index 3 forms a V.
		/// </summary>
		protected override void SetPaylineShapes() {
			// The outer size of 40 matches the color array below. Adding a shape means raising
			// both sizes and filling the new slot in each, since a slot left unfilled stays null.
			paylines = new int[40][];
			// Index 0 is the flat line at the middle value. From index 1 on, entries mostly come
			// in mirrored pairs, where swapping every 1 and 3 turns one into the other: 1 and 2, 3
			// and 4, up to 37 and 38.
			paylines[0] = new int[]{ 2, 2, 2, 2, 2 };
			paylines[1] = new int[]{ 1, 1, 1, 1, 1 };
			paylines[2] = new int[]{ 3, 3, 3, 3, 3 };
			paylines[3] = new int[]{ 1, 2, 3, 2, 1 };
			paylines[4] = new int[]{ 3, 2, 1, 2, 3 };
			paylines[5] = new int[]{ 2, 1, 1, 1, 2 };
			paylines[6] = new int[]{ 2, 3, 3, 3, 2 };
			paylines[7] = new int[]{ 1, 1, 2, 3, 3 };
			paylines[8] = new int[]{ 3, 3, 2, 1, 1 };
			paylines[9] = new int[]{ 2, 1, 2, 1, 2 };
			paylines[10] = new int[]{ 2, 3, 2, 3, 2 };
			paylines[11] = new int[]{ 1, 2, 2, 2, 3 };
			paylines[12] = new int[]{ 3, 2, 2, 2, 1 };
			paylines[13] = new int[]{ 2, 2, 1, 2, 3 };
			paylines[14] = new int[]{ 2, 2, 3, 2, 1 };
			paylines[15] = new int[]{ 1, 2, 1, 2, 1 };
			paylines[16] = new int[]{ 3, 2, 3, 2, 3 };
			paylines[17] = new int[]{ 1, 1, 3, 1, 1 };
			paylines[18] = new int[]{ 3, 3, 1, 3, 3 };
			paylines[19] = new int[]{ 2, 1, 3, 1, 2 };
			paylines[20] = new int[]{ 2, 3, 1, 3, 2 };
			paylines[21] = new int[]{ 1, 3, 1, 3, 1 };
			paylines[22] = new int[]{ 3, 1, 3, 1, 3 };
			paylines[23] = new int[]{ 1, 3, 3, 3, 1 };
			paylines[24] = new int[]{ 3, 1, 1, 1, 3 };
			paylines[25] = new int[]{ 1, 3, 2, 3, 1 };
			paylines[26] = new int[]{ 3, 1, 2, 1, 3 };
			paylines[27] = new int[]{ 2, 2, 3, 2, 2 };
			paylines[28] = new int[]{ 2, 2, 1, 2, 2 };
			paylines[29] = new int[]{ 1, 3, 1, 2, 2 };
			paylines[30] = new int[]{ 3, 1, 3, 2, 2 };
			paylines[31] = new int[]{ 1, 1, 1, 2, 3 };
			paylines[32] = new int[]{ 3, 3, 3, 2, 1 };
			paylines[33] = new int[]{ 1, 2, 3, 3, 3 };
			paylines[34] = new int[]{ 3, 2, 1, 1, 1 };
			paylines[35] = new int[]{ 2, 1, 1, 2, 3 };
			paylines[36] = new int[]{ 2, 3, 3, 2, 1 };
			paylines[37] = new int[]{ 1, 1, 2, 1, 1 };
			paylines[38] = new int[]{ 3, 3, 2, 3, 3 };
			// Index 39 has no mirrored partner, because its mirror {2, 3, 2, 1, 2} does not appear
			// anywhere in the table.
			paylines[39] = new int[]{ 2, 1, 2, 3, 2 };		
		}
		
		/// <summary>
		/// Builds a fresh array of colors, one per shape index, each from four float arguments.
		/// </summary>
		protected override void SetPaylineColors() {
			// The last argument is 1.0f in all 40 entries, so every payline color has the same
			// opacity.
			paylineColors = new PhantomColor[40];
			// Each channel is a 0–255 value divided by 255, so here 230/255 ≈ 0.902, 38/255 ≈
			// 0.149 and 58/255 ≈ 0.227. The .0f suffixes keep the division in float; integer
			// division would turn every channel below 255 into 0.
			paylineColors[0] = new PhantomColor(230.0f/255.0f, 38.0f/255.0f, 58.0f/255.0f, 1.0f);    //RED
			paylineColors[1] = new PhantomColor(142.0f/255.0f, 132.0f/255.0f, 37.0f/255.0f, 1.0f);				//YELLOW
			paylineColors[2] = new PhantomColor(243.0f/255.0f, 232.0f/255.0f, 82.0f/255.0f, 1.0f);				//YELLOW+
			paylineColors[3] = new PhantomColor(29.0f/255.0f, 191.0f/255.0f, 126.0f/255.0f, 1.0f);      //GREEN
			paylineColors[4] = new PhantomColor(85.0f/255.0f, 112.0f/255.0f, 179.0f/255.0f, 1.0f);     //BLUE
			paylineColors[5] = new PhantomColor(38.0f/255.0f, 194.0f/255.0f, 84.0f/255.0f, 1.0f);      //GREEN+	
			paylineColors[6] =  new PhantomColor(159.0f/255.0f, 136.0f/255.0f, 66.0f/255.0f, 1.0f);
			paylineColors[7] =  new PhantomColor(109.0f/255.0f, 190.0f/255.0f, 157.0f/255.0f, 1.0f);
			paylineColors[8] = new PhantomColor(165.0f/255.0f, 196.0f/255.0f, 162.0f/255.0f, 1.0f);
			paylineColors[9] = new PhantomColor(95.0f/255.0f, 238.0f/255.0f, 208.0f/255.0f, 1.0f);
			paylineColors[10] =  new PhantomColor(157.0f/255.0f, 120.0f/255.0f, 161.0f/255.0f, 1.0f);
			paylineColors[11] =  new PhantomColor(109.0f/255.0f, 135.0f/255.0f, 108.0f/255.0f, 1.0f);
			paylineColors[12] = new PhantomColor(161.0f/255.0f, 231.0f/255.0f, 78.0f/255.0f, 1.0f);
			paylineColors[13] = new PhantomColor(208.0f/255.0f, 154.0f/255.0f, 178.0f/255.0f, 1.0f);
			paylineColors[14] = new PhantomColor(3.0f/255.0f, 128.0f/255.0f, 96.0f/255.0f, 1.0f);
			paylineColors[15] =  new PhantomColor(245.0f/255.0f, 172.0f/255.0f, 192.0f/255.0f, 1.0f);
			paylineColors[16] =  new PhantomColor(160.0f/255.0f, 191.0f/255.0f, 62.0f/255.0f, 1.0f);
			paylineColors[17] =  new PhantomColor(55.0f/255.0f, 131.0f/255.0f, 56.0f/255.0f, 1.0f);
			paylineColors[18] =  new PhantomColor(43.0f/255.0f, 89.0f/255.0f, 141.0f/255.0f, 1.0f);
			paylineColors[19] =  new PhantomColor(109.0f/255.0f, 74.0f/255.0f, 154.0f/255.0f, 1.0f);
			paylineColors[20] =  new PhantomColor(66.0f/255.0f, 251.0f/255.0f, 150.0f/255.0f, 1.0f);
			paylineColors[21] =  new PhantomColor(244.0f/255.0f, 23.0f/255.0f, 238.0f/255.0f, 1.0f);		//PURPLE
			paylineColors[22] =  new PhantomColor(242.0f/255.0f, 255.0f/255.0f, 149.0f/255.0f, 1.0f);
			paylineColors[23] =  new PhantomColor(51.0f/255.0f, 246.0f/255.0f, 20.0f/255.0f, 1.0f);
			paylineColors[24] = new PhantomColor(249.0f/255.0f, 211.0f/255.0f, 16.0f/255.0f, 1.0f);		//YELLOW+
			paylineColors[25] = new PhantomColor(228.0f/255.0f, 250.0f/255.0f, 43.0f/255.0f, 1.0f);		//YELLOW+
			paylineColors[26] =  new PhantomColor(22.0f/255.0f, 248.0f/255.0f, 247.0f/255.0f, 1.0f);
			paylineColors[27] =  new PhantomColor(166.0f/255.0f, 29.0f/255.0f, 233.0f/255.0f, 1.0f);
			paylineColors[28] =  new PhantomColor(37.0f/255.0f, 123.0f/255.0f, 222.0f/255.0f, 1.0f);		//BLUE+
			paylineColors[29] =  new PhantomColor(186.0f/255.0f, 255.0f/255.0f, 161.0f/255.0f, 1.0f);
			paylineColors[30] = new PhantomColor(102.0f/255.0f, 180.0f/255.0f, 96.0f/255.0f, 1.0f);
			paylineColors[31] =  new PhantomColor(254.0f/255.0f, 170.0f/255.0f, 196.0f/255.0f, 1.0f);
			paylineColors[32] =  new PhantomColor(214.0f/255.0f, 248.0f/255.0f, 211.0f/255.0f, 1.0f);
			paylineColors[33] =  new PhantomColor(99.0f/255.0f, 122.0f/255.0f, 96.0f/255.0f, 1.0f);
			paylineColors[34] = new PhantomColor(234.0f/255.0f, 250.0f/255.0f, 224.0f/255.0f, 1.0f);
			paylineColors[35] = new PhantomColor(101.0f/255.0f, 77.0f/255.0f, 155.0f/255.0f, 1.0f);
			paylineColors[36] = new PhantomColor(246.0f/255.0f, 115.0f/255.0f, 105.0f/255.0f, 1.0f);
			// 255.0f/255.0f evaluates to exactly 1.0, a channel at full strength.
			paylineColors[37] =  new PhantomColor(255.0f/255.0f, 250.0f/255.0f, 166.0f/255.0f, 1.0f);
			paylineColors[38] =  new PhantomColor(144.0f/255.0f, 53.0f/255.0f, 48.0f/255.0f, 1.0f);
			paylineColors[39] =  new PhantomColor(140.0f/255.0f, 164.0f/255.0f, 190.0f/255.0f, 1.0f);
		}
	}
}
