/*
 * Defines the nine paylines of the three-reel game and their colours.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ThreeAlarmFire {
	
	public class ThreeAlarmFirePaylineConfig : PaylineConfiguration {

		public ThreeAlarmFirePaylineConfig() : base() {
			//Empty
		}
		
		protected override void SetPaylineShapes() {
			paylines = new int[9][];
			
			// Each array gives the row index to use on reels 0, 1 and 2; only rows 2 to 4 occur,
			// so {2,3,4} runs diagonally and {3,2,3} bends.
			paylines[0] = new int[]{3,3,3};
			paylines[1] = new int[]{2,2,2};
			paylines[2] = new int[]{4,4,4};
			paylines[3] = new int[]{2,3,4};
			paylines[4] = new int[]{4,3,2};
			paylines[5] = new int[]{3,2,3};
			paylines[6] = new int[]{3,4,3};
			paylines[7] = new int[]{2,3,2};
			paylines[8] = new int[]{4,3,4};
		}
		
		protected override void SetPaylineColors() {
			paylineColors = new PhantomColor[9];
			
			paylineColors[0] = new PhantomColor(139f/255f,0,0,1f);
		}
	}
}
