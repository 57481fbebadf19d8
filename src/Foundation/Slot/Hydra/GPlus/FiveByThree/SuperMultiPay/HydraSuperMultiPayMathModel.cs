using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPay
{
	/// <summary>
	/// A special math model sub-class for Super Multi Pay, and allocates the reel prob arrays to the correct sizes for use with this game
	/// </summary>
	public abstract class HydraSuperMultiPayMathModel : PhantomMathModel {
		public HydraSuperMultiPayMathModel(){
			ReelProbs = new int[5][][];
			SavedReelProbs = new int[5][][];
		}

		/// <summary>
		/// iSetID must be 0 to 4, matching the five sets allocated above. Other values throw.
		/// </summary>
		public int[][] GetReelProbsForSet(int iSetID){
			return ReelProbs[iSetID];
		}
	}
}
