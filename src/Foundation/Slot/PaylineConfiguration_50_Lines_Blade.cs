/*
 * Defines fifty five-reel payline shapes over a four-row grid and a fifty-step color gradient for
 * a PaylineConfiguration subclass. Rows are literal values 1 to 4. Unlike the other four-row
 * tables, the shapes are ordered starting from the two central rows rather than in flip pairs, and
 * some jump from row 1 to row 4 between neighbouring reels. Every shape is symmetric about the
 * third reel. The empty constructor leaves everything else to the base class.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public class PaylineConfiguration_50_Lines_Blade : PaylineConfiguration
	{
		public PaylineConfiguration_50_Lines_Blade() : base ()
		{
		}
		
		protected override void SetPaylineShapes()
		{
			// Fifty entries of exactly five rows each, reels left to right, with every value
			// between 1 and 4.
			paylines = new int[50][];
			
			// Straight lines come first in the order 2, 3, 1, 4, central rows before the outer
			// ones.
			paylines[0] = new int[] {2, 2, 2, 2, 2};
			paylines[1] = new int[] {3, 3, 3, 3, 3};
			paylines[2] = new int[] {1, 1, 1, 1, 1};
			paylines[3] = new int[] {4, 4, 4, 4, 4};
			// Shapes 4 to 9 zigzag between two neighbouring rows. Each pair of rows is used twice
			// with the start row swapped; for example, shape 4 {1, 2, 1, 2, 1} is followed by
			// shape 5 {2, 1, 2, 1, 2}.
			paylines[4] = new int[] {1, 2, 1, 2, 1};
			paylines[5] = new int[] {2, 1, 2, 1, 2};
			paylines[6] = new int[] {3, 2, 3, 2, 3};
			paylines[7] = new int[] {4, 3, 4, 3, 4};
			paylines[8] = new int[] {2, 3, 2, 3, 2};
			paylines[9] = new int[] {3, 4, 3, 4, 3};
			// Shapes 10 to 13 are V shapes spanning three rows, starting at rows 1, 2, 3 and 4 in
			// turn.
			paylines[10] = new int[] {1, 2, 3, 2, 1};
			paylines[11] = new int[] {2, 3, 4, 3, 2};
			paylines[12] = new int[] {3, 2, 1, 2, 3};
			paylines[13] = new int[] {4, 3, 2, 3, 4};
			// Shapes 14 to 19 hold the middle three reels on one row and move both end reels one
			// row away from it.
			paylines[14] = new int[] {1, 2, 2, 2, 1};
			paylines[15] = new int[] {2, 1, 1, 1, 2};
			paylines[16] = new int[] {2, 3, 3, 3, 2};
			paylines[17] = new int[] {3, 2, 2, 2, 3};
			paylines[18] = new int[] {3, 4, 4, 4, 3};
			paylines[19] = new int[] {4, 3, 3, 3, 4};
			paylines[20] = new int[] {1, 1, 2, 1, 1};
			paylines[21] = new int[] {2, 2, 1, 2, 2};
			paylines[22] = new int[] {2, 2, 3, 2, 2};
			paylines[23] = new int[] {3, 3, 2, 3, 3};
			paylines[24] = new int[] {3, 3, 4, 3, 3};
			paylines[25] = new int[] {4, 4, 3, 4, 4};
			paylines[26] = new int[] {1, 3, 3, 3, 1};
			paylines[27] = new int[] {2, 4, 4, 4, 2};
			paylines[28] = new int[] {3, 1, 1, 1, 3};
			paylines[29] = new int[] {4, 2, 2, 2, 4};
			// Shapes 30 and 31 jump the full grid height between neighbouring reels, from row 4 to
			// row 1 and back. The zigzags in shapes 36 and 37 do the same.
			paylines[30] = new int[] {4, 1, 1, 1, 4};
			paylines[31] = new int[] {1, 4, 4, 4, 1};
			paylines[32] = new int[] {1, 3, 1, 3, 1};
			paylines[33] = new int[] {2, 4, 2, 4, 2};
			paylines[34] = new int[] {3, 1, 3, 1, 3};
			paylines[35] = new int[] {4, 2, 4, 2, 4};
			paylines[36] = new int[] {1, 4, 1, 4, 1};
			paylines[37] = new int[] {4, 1, 4, 1, 4};
			// Shapes 38 to 41 move only the third reel, two rows away from the row the other four
			// reels share. For example, shape 38 keeps row 1 with the third reel on row 3.
			paylines[38] = new int[] {1, 1, 3, 1, 1};
			paylines[39] = new int[] {2, 2, 4, 2, 2};
			paylines[40] = new int[] {3, 3, 1, 3, 3};
			paylines[41] = new int[] {4, 4, 2, 4, 4};
			paylines[42] = new int[] {1, 3, 2, 3, 1};
			paylines[43] = new int[] {2, 1, 3, 1, 2};
			paylines[44] = new int[] {2, 3, 1, 3, 2};
			paylines[45] = new int[] {2, 4, 3, 4, 2};
			paylines[46] = new int[] {3, 1, 2, 1, 3};
			paylines[47] = new int[] {3, 2, 4, 2, 3};
			paylines[48] = new int[] {3, 4, 2, 4, 3};
			paylines[49] = new int[] {4, 2, 3, 2, 4};
		}
		
		protected override void SetPaylineColors()
		{
			
			// Fifty colors, as many as there are shapes, stepping through the hues named in the
			// trailing comments, which count from 1 while shape indices count from 0. Each channel
			// is a byte over 255f, so entry 1's green is 46/255f ≈ 0.180, and alpha is 1
			// throughout. The f suffix keeps this from being integer division, which would give 0.
			paylineColors = new PhantomColor[]
			{
				new PhantomColor(  0/255f,  46/255f, 255/255f, 255/255f), // 1 BLUE
				new PhantomColor(  0/255f,  72/255f, 255/255f, 255/255f), // 2
				new PhantomColor(  0/255f,  84/255f, 255/255f, 255/255f), // 3
				new PhantomColor(  0/255f, 107/255f, 255/255f, 255/255f), // 4
				new PhantomColor(  0/255f, 130/255f, 255/255f, 255/255f), // 5
				new PhantomColor(  0/255f, 156/255f, 255/255f, 255/255f), // 6
				new PhantomColor(  0/255f, 178/255f, 255/255f, 255/255f), // 7
				new PhantomColor(  0/255f, 202/255f, 255/255f, 255/255f), // 8
				new PhantomColor(  0/255f, 215/255f, 255/255f, 255/255f), // 9
				new PhantomColor(  0/255f, 228/255f, 237/255f, 255/255f), // 10
				new PhantomColor(  0/255f, 233/255f, 207/255f, 255/255f), // 11
				new PhantomColor(  0/255f, 234/255f, 197/255f, 255/255f), // 12
				new PhantomColor(  0/255f, 238/255f, 178/255f, 255/255f), // 13
				new PhantomColor(  0/255f, 244/255f, 136/255f, 255/255f), // 14
				new PhantomColor(  0/255f, 246/255f, 126/255f, 255/255f), // 15 GREEN
				new PhantomColor(  0/255f, 252/255f,  90/255f, 255/255f), // 16
				new PhantomColor(  8/255f, 254/255f,  71/255f, 255/255f), // 17
				new PhantomColor( 19/255f, 253/255f,  68/255f, 255/255f), // 18
				new PhantomColor( 79/255f, 247/255f,  51/255f, 255/255f), // 19
				new PhantomColor( 92/255f, 246/255f,  47/255f, 255/255f), // 20
				new PhantomColor(180/255f, 243/255f,  40/255f, 255/255f), // 21
				new PhantomColor(166/255f, 239/255f,  28/255f, 255/255f), // 22
				new PhantomColor(181/255f, 237/255f,  24/255f, 255/255f), // 23
				new PhantomColor(194/255f, 236/255f,  20/255f, 255/255f), // 24
				new PhantomColor(231/255f, 239/255f,   9/255f, 255/255f), // 25
				new PhantomColor(255/255f, 217/255f,   4/255f, 255/255f), // 26 
				new PhantomColor(255/255f, 205/255f,   3/255f, 255/255f), // 27 
				new PhantomColor(255/255f, 193/255f,   3/255f, 255/255f), // 28
				new PhantomColor(255/255f, 187/255f,   3/255f, 255/255f), // 29
				new PhantomColor(255/255f, 174/255f,   2/255f, 255/255f), // 30
				new PhantomColor(255/255f, 138/255f,   1/255f, 255/255f), // 31
				new PhantomColor(255/255f, 138/255f,   1/255f, 255/255f), // 32
				new PhantomColor(255/255f, 131/255f,   1/255f, 255/255f), // 33
				new PhantomColor(255/255f, 111/255f,   0/255f, 255/255f), // 34
				new PhantomColor(255/255f,  99/255f,   5/255f, 255/255f), // 35
				new PhantomColor(255/255f,  87/255f,  12/255f, 255/255f), // 36
				new PhantomColor(255/255f,  87/255f,  12/255f, 255/255f), // 37
				new PhantomColor(255/255f,  54/255f,  34/255f, 255/255f), // 38
				new PhantomColor(255/255f,  43/255f,  42/255f, 255/255f), // 39
				new PhantomColor(255/255f,  34/255f,  47/255f, 255/255f), // 40
				new PhantomColor(255/255f,   1/255f,  69/255f, 255/255f), // 41
				new PhantomColor(247/255f,   0/255f,  79/255f, 255/255f), // 42 RED
				new PhantomColor(238/255f,   0/255f,  90/255f, 255/255f), // 43
				new PhantomColor(212/255f,   0/255f, 120/255f, 255/255f), // 44
				new PhantomColor(203/255f,   1/255f, 131/255f, 255/255f), // 45
				new PhantomColor(169/255f,   0/255f, 178/255f, 255/255f), // 46
				new PhantomColor(150/255f,   0/255f, 193/255f, 255/255f), // 47
				new PhantomColor(150/255f,   0/255f, 193/255f, 255/255f), // 48
				new PhantomColor(141/255f,   0/255f, 203/255f, 255/255f), // 49
				new PhantomColor(116/255f,   0/255f, 233/255f, 255/255f), // 50 PURPLE
			};
		}

	}
}
