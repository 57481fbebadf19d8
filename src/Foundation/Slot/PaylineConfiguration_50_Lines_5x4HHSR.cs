/*
 * Defines fifty five-reel payline shapes over a four-row grid and its own palette of fifty colors
 * for a PaylineConfiguration subclass. The shape table holds the same values, in the same order,
 * as PaylineConfiguration_50_Lines_5x4; only the colors differ. Rows run from 1 to 4. Each
 * odd-indexed shape is the even one before it flipped, with row r turned into 5 - r. The empty
 * constructor leaves all further behaviour to the base class.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public class PaylineConfiguration_50_Lines_5x4HHSR : PaylineConfiguration
	{
		public PaylineConfiguration_50_Lines_5x4HHSR() : base ()
		{
		}
		
		protected override void SetPaylineShapes()
		{
			// Fifty entries, each exactly five rows long, one per reel from left to right, with
			// every value between 1 and 4.
			paylines = new int[50][];
			
			// Straight lines come first as two flip pairs: row 1 with row 4, then row 2 with row
			// 3.
			paylines[0] = new int[] {1, 1, 1, 1, 1};
			paylines[1] = new int[] {4, 4, 4, 4, 4};
			paylines[2] = new int[] {2, 2, 2, 2, 2};
			paylines[3] = new int[] {3, 3, 3, 3, 3};
			// Shapes 4 to 7 are V shapes spanning three rows. Shape 4 {1, 2, 3, 2, 1} flips to
			// shape 5 {4, 3, 2, 3, 4}, and shape 6 {3, 2, 1, 2, 3} flips to shape 7 {2, 3, 4, 3,
			// 2}.
			paylines[4] = new int[] {1, 2, 3, 2, 1};
			paylines[5] = new int[] {4, 3, 2, 3, 4};
			paylines[6] = new int[] {3, 2, 1, 2, 3};
			paylines[7] = new int[] {2, 3, 4, 3, 2};
			// Shapes 8 to 13 zigzag between two neighbouring rows every reel, and each is followed
			// by its 5 - r flip.
			paylines[8] = new int[] {1, 2, 1, 2, 1};
			paylines[9] = new int[] {4, 3, 4, 3, 4};
			paylines[10] = new int[] {2, 1, 2, 1, 2};
			paylines[11] = new int[] {3, 4, 3, 4, 3};
			paylines[12] = new int[] {2, 3, 2, 3, 2};
			paylines[13] = new int[] {3, 2, 3, 2, 3};
			paylines[14] = new int[] {1, 2, 2, 2, 1};
			paylines[15] = new int[] {4, 3, 3, 3, 4};
			paylines[16] = new int[] {2, 1, 1, 1, 2};
			paylines[17] = new int[] {3, 4, 4, 4, 3};
			paylines[18] = new int[] {2, 3, 3, 3, 2};
			paylines[19] = new int[] {3, 2, 2, 2, 3};
			// Shapes 20 to 29 keep reels 1, 2, 4 and 5 on one row and move only the third reel: by
			// one row in shapes 20 to 25 and by two rows in shapes 26 to 29.
			paylines[20] = new int[] {1, 1, 2, 1, 1};
			paylines[21] = new int[] {4, 4, 3, 4, 4};
			paylines[22] = new int[] {2, 2, 1, 2, 2};
			paylines[23] = new int[] {3, 3, 4, 3, 3};
			paylines[24] = new int[] {2, 2, 3, 2, 2};
			paylines[25] = new int[] {3, 3, 2, 3, 3};
			paylines[26] = new int[] {1, 1, 3, 1, 1};
			paylines[27] = new int[] {4, 4, 2, 4, 4};
			paylines[28] = new int[] {3, 3, 1, 3, 3};
			paylines[29] = new int[] {2, 2, 4, 2, 2};
			paylines[30] = new int[] {1, 3, 3, 3, 1};
			paylines[31] = new int[] {4, 2, 2, 2, 4};
			paylines[32] = new int[] {3, 1, 1, 1, 3};
			paylines[33] = new int[] {2, 4, 4, 4, 2};
			paylines[34] = new int[] {2, 1, 3, 1, 2};
			paylines[35] = new int[] {3, 4, 2, 4, 3};
			paylines[36] = new int[] {2, 3, 1, 3, 2};
			paylines[37] = new int[] {3, 2, 4, 2, 3};
			paylines[38] = new int[] {1, 3, 1, 3, 1};
			paylines[39] = new int[] {4, 2, 4, 2, 4};
			paylines[40] = new int[] {3, 1, 3, 1, 3};
			paylines[41] = new int[] {2, 4, 2, 4, 2};
			paylines[42] = new int[] {1, 3, 2, 3, 1};
			paylines[43] = new int[] {4, 2, 3, 2, 4};
			paylines[44] = new int[] {3, 1, 2, 1, 3};
			paylines[45] = new int[] {2, 4, 3, 4, 2};
			// Only shapes 46 to 49 are not symmetric about the third reel. Shape 46 runs 1, 1, 2,
			// 3, 4, and its flip, shape 47, runs 4, 4, 3, 2, 1.
			paylines[46] = new int[] {1, 1, 2, 3, 4};
			paylines[47] = new int[] {4, 4, 3, 2, 1};
			paylines[48] = new int[] {1, 2, 3, 4, 4};
			paylines[49] = new int[] {4, 3, 2, 1, 1};
		}

		protected override void SetPaylineColors()
		{
			// Fifty colors, as many as there are shapes, grouped in fours by blank lines except
			// for two groups of three. Each channel is a byte over 255f, so 171/255f ≈ 0.671, with
			// alpha 1 throughout. Without the f suffix, 171/255 would be integer division and give
			// 0.
			paylineColors = new PhantomColor[] {
				new PhantomColor(171/255f, 26/255f, 103/255f, 255/255f),
				new PhantomColor(81/255f, 90/255f, 192/255f, 255/255f),
				new PhantomColor(196/255f, 182/255f, 32/255f, 255/255f),
				new PhantomColor(196/255f, 71/255f, 36/255f, 255/255f),
				
				new PhantomColor(50/255f, 35/255f, 219/255f, 255/255f),
				new PhantomColor(31/255f, 215/255f, 215/255f, 255/255f),
				new PhantomColor(189/255f, 40/255f, 123/255f, 255/255f),
				new PhantomColor(230/255f, 122/255f, 36/255f, 255/255f),
				
				new PhantomColor(104/255f, 36/255f, 134/255f, 255/255f),
				new PhantomColor(37/255f, 147/255f, 223/255f, 255/255f),
				new PhantomColor(39/255f, 214/255f, 63/255f, 255/255f),
				new PhantomColor(57/255f, 209/255f, 117/255f, 255/255f),
				
				new PhantomColor(240/255f, 177/255f, 30/255f, 255/255f),
				new PhantomColor(225/255f, 0/255f, 170/255f, 255/255f),
				new PhantomColor(170/255f, 35/255f, 91/255f, 255/255f),
				new PhantomColor(98/255f, 169/255f, 242/255f, 255/255f),
				
				new PhantomColor(247/255f, 161/255f, 34/255f, 255/255f),
				new PhantomColor(29/255f, 206/255f, 92/255f, 255/255f),
				new PhantomColor(188/255f, 59/255f, 115/255f, 255/255f),
				new PhantomColor(253/255f, 204/255f, 0/255f, 255/255f),
				
				new PhantomColor(181/255f, 34/255f, 48/255f, 255/255f),
				new PhantomColor(93/255f, 107/255f, 230/255f, 255/255f),
				new PhantomColor(247/255f, 249/255f, 28/255f, 255/255f),
				new PhantomColor(68/255f, 226/255f, 65/255f, 255/255f),
				
				new PhantomColor(241/255f, 207/255f, 36/255f, 255/255f),
				new PhantomColor(220/255f, 42/255f, 84/255f, 255/255f),
				new PhantomColor(242/255f, 31/255f, 75/255f, 255/255f),
				
				new PhantomColor(43/255f, 238/255f, 229/255f, 255/255f),
				new PhantomColor(222/255f, 32/255f, 180/255f, 255/255f),
				new PhantomColor(187/255f, 239/255f, 33/255f, 255/255f),
				new PhantomColor(34/255f, 96/255f, 224/255f, 255/255f),
				
				new PhantomColor(33/255f, 250/255f, 153/255f, 255/255f),
				new PhantomColor(250/255f, 171/255f, 37/255f, 255/255f),
				new PhantomColor(236/255f, 65/255f, 31/255f, 255/255f),
				new PhantomColor(115/255f, 213/255f, 38/255f, 255/255f),
				
				new PhantomColor(35/255f, 121/255f, 101/255f, 255/255f),
				new PhantomColor(234/255f, 45/255f, 38/255f, 255/255f),
				new PhantomColor(145/255f, 36/255f, 214/255f, 255/255f),
				new PhantomColor(70/255f, 40/255f, 175/255f, 255/255f),
				
				new PhantomColor(146/255f, 100/255f, 222/255f, 255/255f),
				new PhantomColor(155/255f, 216/255f, 107/255f, 255/255f),
				new PhantomColor(89/255f, 236/255f, 29/255f, 255/255f),
				new PhantomColor(150/255f, 37/255f, 145/255f, 255/255f),
				
				new PhantomColor(125/255f, 74/255f, 225/255f, 255/255f),
				new PhantomColor(91/255f, 165/255f, 80/255f, 255/255f),
				new PhantomColor(34/255f, 246/255f, 39/255f, 255/255f),
				new PhantomColor(221/255f, 43/255f, 43/255f, 255/255f),
				
				new PhantomColor(229/255f, 29/255f, 113/255f, 255/255f),
				new PhantomColor(223/255f, 97/255f, 63/255f, 255/255f),
				new PhantomColor(177/255f, 85/255f, 212/255f, 255/255f),
			};
		}

	}
}
