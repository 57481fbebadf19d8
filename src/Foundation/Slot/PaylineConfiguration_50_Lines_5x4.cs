/*
 * Defines fifty five-reel payline shapes over a four-row grid and one color for each of them, for
 * a PaylineConfiguration subclass. Rows are literal values 1 to 4, and the shapes come in pairs.
 * Each odd index is the even index before it flipped top to bottom, with every row r replaced by 5
 * - r. The constructor adds nothing, so all behaviour beyond these two tables comes from
 * PaylineConfiguration.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public class PaylineConfiguration_50_Lines_5x4 : PaylineConfiguration
	{
		public PaylineConfiguration_50_Lines_5x4() : base ()
		{
		}
		
		protected override void SetPaylineShapes()
		{
			// Fifty entries, indices 0 to 49; each inner array has exactly five rows, one per reel
			// from left to right.
			paylines = new int[50][];
			
			// Flip rule worked through: shape 0 is row 1 across, so shape 1 is 5 - 1 = 4 across. A
			// shape added to this table keeps the pattern only if its flipped partner follows it.
			paylines[0] = new int[] {1, 1, 1, 1, 1};
			paylines[1] = new int[] {4, 4, 4, 4, 4};
			paylines[2] = new int[] {2, 2, 2, 2, 2};
			paylines[3] = new int[] {3, 3, 3, 3, 3};
			// Shape 4 {1, 2, 3, 2, 1} flips to {4, 3, 2, 3, 4} in shape 5. Shapes 0 to 45 are all
			// symmetric about the third reel, with reel one matching reel five and reel two
			// matching reel four.
			paylines[4] = new int[] {1, 2, 3, 2, 1};
			paylines[5] = new int[] {4, 3, 2, 3, 4};
			paylines[6] = new int[] {3, 2, 1, 2, 3};
			paylines[7] = new int[] {2, 3, 4, 3, 2};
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
			paylines[20] = new int[] {1, 1, 2, 1, 1};
			paylines[21] = new int[] {4, 4, 3, 4, 4};
			paylines[22] = new int[] {2, 2, 1, 2, 2};
			paylines[23] = new int[] {3, 3, 4, 3, 3};
			paylines[24] = new int[] {2, 2, 3, 2, 2};
			paylines[25] = new int[] {3, 3, 2, 3, 3};
			// Shape 26 is the first with a two-row step between neighbouring reels, going from row
			// 1 to row 3. No shape in this table steps more than two rows at once, so rows 1 and 4
			// are never adjacent.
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
			// Shapes 46 to 49 are the only ones here not symmetric about the third reel. They
			// climb or fall one row per reel with a repeated row at one end; for example, shape 46
			// goes 1, 1, 2, 3, 4.
			paylines[46] = new int[] {1, 1, 2, 3, 4};
			paylines[47] = new int[] {4, 4, 3, 2, 1};
			paylines[48] = new int[] {1, 2, 3, 4, 4};
			paylines[49] = new int[] {4, 3, 2, 1, 1};
		}

		protected override void SetPaylineColors()
		{
			// Fifty colors, as many as there are shapes, in blank-line groups of eight with two
			// left at the end. Each channel is a byte over 255f, so 218/255f ≈ 0.855, and alpha is
			// 1 for every entry. Writing 218/255 without the f would be integer division and give
			// 0.
			paylineColors = new PhantomColor[] {
				new PhantomColor(218/255f, 245/255f, 54/255f, 255/255f),
				new PhantomColor(255/255f, 100/255f, 13/255f, 255/255f),
				new PhantomColor(48/255f, 194/255f, 173/255f, 255/255f),
				new PhantomColor(214/255f, 79/255f, 218/255f, 255/255f),
				new PhantomColor(238/255f, 252/255f, 0/255f, 255/255f),
				new PhantomColor(250/255f, 39/255f, 28/255f, 255/255f),
				new PhantomColor(255/255f, 65/255f, 255/255f, 255/255f),
				new PhantomColor(84/255f, 177/255f, 166/255f, 255/255f),

				new PhantomColor(254/255f, 247/255f, 79/255f, 255/255f),
				new PhantomColor(240/255f, 0/255f, 0/255f, 255/255f),
				new PhantomColor(40/255f, 255/255f, 40/255f, 255/255f),
				new PhantomColor(143/255f, 38/255f, 241/255f, 255/255f),
				new PhantomColor(9/255f, 231/255f, 56/255f, 255/255f),
				new PhantomColor(0/255f, 73/255f, 191/255f, 255/255f),
				new PhantomColor(252/255f, 249/255f, 254/255f, 255/255f),
				new PhantomColor(160/255f, 0/255f, 27/255f, 255/255f),

				new PhantomColor(0/255f, 197/255f, 232/255f, 255/255f),
				new PhantomColor(242/255f, 30/255f, 202/255f, 255/255f),
				new PhantomColor(44/255f, 162/255f, 22/255f, 255/255f),
				new PhantomColor(79/255f, 186/255f, 255/255f, 255/255f),
				new PhantomColor(138/255f, 164/255f, 0/255f, 255/255f),
				new PhantomColor(255/255f, 135/255f, 0/255f, 255/255f),
				new PhantomColor(113/255f, 195/255f, 255/255f, 255/255f),
				new PhantomColor(185/255f, 15/255f, 104/255f, 255/255f),

				new PhantomColor(0/255f, 238/255f, 201/255f, 255/255f),
				new PhantomColor(161/255f, 255/255f, 0/255f, 255/255f),
				new PhantomColor(75/255f, 0/255f, 174/255f, 255/255f),
				new PhantomColor(57/255f, 200/255f, 255/255f, 255/255f),
				new PhantomColor(255/255f, 240/255f, 66/255f, 255/255f),
				new PhantomColor(255/255f, 0/255f, 0/255f, 255/255f),
				new PhantomColor(49/255f, 44/255f, 198/255f, 255/255f),
				new PhantomColor(49/255f, 44/255f, 198/255f, 255/255f),

				new PhantomColor(251/255f, 211/255f, 25/255f, 255/255f),
				new PhantomColor(224/255f, 13/255f, 84/255f, 255/255f),
				new PhantomColor(255/255f, 12/255f, 182/255f, 255/255f),
				new PhantomColor(235/255f, 255/255f, 93/255f, 255/255f),
				new PhantomColor(244/255f, 33/255f, 14/255f, 255/255f),
				new PhantomColor(4/255f, 255/255f, 93/255f, 255/255f),
				new PhantomColor(17/255f, 12/255f, 190/255f, 255/255f),
				new PhantomColor(0/255f, 102/255f, 26/255f, 255/255f),

				new PhantomColor(247/255f, 139/255f, 15/255f, 255/255f),
				new PhantomColor(0/255f, 214/255f, 43/255f, 255/255f),
				new PhantomColor(102/255f, 194/255f, 255/255f, 255/255f),
				new PhantomColor(0/255f, 75/255f, 170/255f, 255/255f),
				new PhantomColor(227/255f, 77/255f, 0/255f, 255/255f),
				new PhantomColor(255/255f, 126/255f, 215/255f, 255/255f),
				new PhantomColor(10/255f, 255/255f, 255/255f, 255/255f),
				new PhantomColor(192/255f, 37/255f, 239/255f, 255/255f),

				new PhantomColor(121/255f, 255/255f, 255/255f, 255/255f),
				new PhantomColor(219/255f, 90/255f, 217/255f, 255/255f)
			};
		}

	}
}
