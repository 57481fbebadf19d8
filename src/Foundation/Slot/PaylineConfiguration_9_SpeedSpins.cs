/*
 * Defines nine paylines over three reels with rows 1 to 3, all drawn in one color, by filling the
 * paylines and paylineColors arrays of the PaylineConfiguration base.
 */
namespace RENNOTIA.Foundation.Slot
{
	//------------------------------------------------------------------
	public class PaylineConfiguration_9_SpeedSpins : PaylineConfiguration
	{
		//------------------------------------------------------------------
		public PaylineConfiguration_9_SpeedSpins() : base()
		{
		}

		//------------------------------------------------------------------
		protected override void SetPaylineShapes()
		{
			paylines = new int[15][];
			// Each entry gives the row for each reel. Index 0 is the middle row. Indices 1 to 8
			// form mirrored pairs (1 and 2, 3 and 4, 5 and 6, 7 and 8), where row r in one becomes
			// 4 - r in the other; for example, 1, 2, 3 pairs with 3, 2, 1.
			paylines[0] = new int[] { 2, 2, 2 };
			paylines[1] = new int[] { 1, 1, 1 };
			paylines[2] = new int[] { 3, 3, 3 };
			paylines[3] = new int[] { 1, 2, 3 };
			paylines[4] = new int[] { 3, 2, 1 };
			paylines[5] = new int[] { 2, 1, 2 };
			paylines[6] = new int[] { 2, 3, 2 };
			paylines[7] = new int[] { 1, 2, 1 };
			paylines[8] = new int[] { 3, 2, 3 };
		}

		//------------------------------------------------------------------
		protected override void SetPaylineColors()
		{
			// There are nine entries, all the same color with alpha 1, so no line can be told from
			// another by color.
			paylineColors = new PhantomColor[]
			{
				new PhantomColor(255f/255f, 45f/255f, 45f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 45f/255f, 45f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 45f/255f, 45f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 45f/255f, 45f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 45f/255f, 45f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 45f/255f, 45f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 45f/255f, 45f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 45f/255f, 45f/255f, 255f / 255f ),
				new PhantomColor(255f/255f, 45f/255f, 45f/255f, 255f / 255f ),
			};
		}
	}
}
