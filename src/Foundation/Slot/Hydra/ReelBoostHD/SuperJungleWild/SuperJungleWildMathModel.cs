/*
 * Picks weighted reel stops for the main and free reel sets. In free spins it turns whole reels
 * wild using a random bitmask. The constructor registers the probability, weight and free-spin
 * keys used by the base model.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class SuperJungleWildMathModel : HydraPhantomMathModel
	{
		private const string FS_WILDS = "FS_Wild_Reels";

		private const string FS_COUNT = "FS_Count";

		private const string MAIN_REEL_WEIGHT_PREFIX = "Main_Reel_Weights_R_";

		private const string FREE_REEL_WEIGHT_PREFIX = "Free_Reel_Weights_R_";

		private const int REEL_COUNT = 6;

		private const int STOP_OFFSET = -2;

		private int iWildBinRep;

		public SuperJungleWildMathModel()
		{
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");
			WeightKeys.Add("FS_Wild_Reels");
			for (int i = 0; i < 6; i++)
			{
				WeightKeys.Add(MAIN_REEL_WEIGHT_PREFIX + i);
				WeightKeys.Add(FREE_REEL_WEIGHT_PREFIX + i);
			}
			FreeSpinKeys.Add("FS_Count");
			FreeSpinKeys.Add("FS_Count");
		}

		/// <summary>
		/// Looks up the weight table for this reel set and reel, then shifts the chosen ID back two
		/// positions, wrapping around. For example, with 40 stops, ID 0 gives 38 and ID 5 gives 3.
		/// </summary>
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			int iReelLength = ReelProbs[iReelSetId][iReel].Length;
			string key = ((iReelSetId != 0) ? "Free_Reel_Weights_R_" : "Main_Reel_Weights_R_");
			int weightedRandomID = GetWeightTable(key + iReel).GetWeightedRandomID();
			return (weightedRandomID + -2 + iReelLength) % iReelLength;
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// The mask is drawn before the base call, so lookups made during it see this spin's
			// mask.
			iWildBinRep = GetWeightTable("FS_Wild_Reels").GetWeightedRandomID();
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// Only the free reel set is affected. A set bit for a reel returns SYMBOL_Wild_2; for
			// example, a mask of 5 affects reels 0 and 2.
			if (iReelSetId == 1 && (iWildBinRep >> iReel & 1) == 1)
			{
				return 2;
			}
			return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
		}
	}
}
