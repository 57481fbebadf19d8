using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst
{
	/// <summary>
	/// Hydra double money burst math class.
	/// </summary>
	public abstract class HydraDoubleMoneyBurstMathClass : LegacyMathModel
	{
		#region Hydra_Math_Model_Functions
		/// <summary>
		/// Init this instance.
		/// </summary>
		public HydraDoubleMoneyBurstMathClass()
			: base()
		{
			// Only the reel-set dimension is sized here, one per set (main and free). The inner
			// arrays stay null until assigned.
			ReelProbs = new int[HydraDoubleMoneyBurstSlotEnums.REEL_SET_COUNT][][];
			SavedReelProbs = new int[HydraDoubleMoneyBurstSlotEnums.REEL_SET_COUNT][][];
		}

		/// <summary>
		/// Valid IDs are REEL_SET_MAIN and REEL_SET_FREE. The stored array itself is returned.
		/// </summary>
		public int[][] GetReelProbsForSet( int iReelSetID )
		{
			return ReelProbs[iReelSetID];
		}

		#endregion
	}
}
