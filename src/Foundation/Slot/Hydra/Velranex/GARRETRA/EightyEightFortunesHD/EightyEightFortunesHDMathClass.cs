/*
 * Supplies the reel and pick'em math for this slot on top of PhantomMathModel. Reel strips are
 * loaded into ReelProbs, and a copy is kept in SavedReelProbs; SetReelProbs copies that back over
 * the working set. Set 0 is the main game and set 1 is free spins. GetNextReelStop picks a random
 * stop for one reel of a set and records it in iStops. Pick'em prizes are drawn from
 * Pickem_Weights and mapped to a level from 0 to 3 through the PickWeight_Boundaries values.
 */
using System.Collections.Generic;
using MathGameModel;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class EightyEightFortunesHDMathClass : PhantomMathModel
	{
		protected const int NUM_REELS = 5;
		protected const int REEL_SET_MAIN = 0;
		protected const int REEL_SET_FREE = 1;
		protected const int REEL_SET_COUNT = 2;
		/// <summary>
		/// Holds one row of five stops per reel set, indexed by REEL_SET_MAIN or REEL_SET_FREE;
		/// each entry is the last value GetNextReelStop returned for that reel.
		/// </summary>
		private int[][] _iStops = { new int[NUM_REELS], new int[NUM_REELS] };

		protected PhantomWeightTable pwtProgressivePrizes;
		protected int[] iProgressivePrizeValues;
		protected int[] iBoundariesBetweenPickemPrizeWeights;

		public EightyEightFortunesHDMathClass()
		{
			// Only the two outer slots are created here; each stays null until CreateReelProbs or
			// CreateFreeSpinReelProbs fills it.
			ReelProbs = new int[2][][];
			SavedReelProbs = new int[2][][];
		}

		public int[][] iStops
		{
			get { return _iStops; }
		}

		public override void InitWeightTables()
		{
			ResetBabyPickemPrizeList();
		}

		/// <summary>
		/// Copies both loaded lists into arrays of the same length. The locals shadow the fields of
		/// the same name, hence the this. prefix on the targets.
		/// </summary>
		public override void InitValueTables()
		{
            int iLoop;

			List<int> iBoundariesBetweenPickemPrizeWeights = new List<int>();
			iBoundariesBetweenPickemPrizeWeights = Loader.GetValueTable("PickWeight_Boundaries");
			this.iBoundariesBetweenPickemPrizeWeights = new int[iBoundariesBetweenPickemPrizeWeights.Count];

			List<int> iProgressivePrizeValues = new List<int>();
			iProgressivePrizeValues = Loader.GetValueTable("Jackpot_Prizes");
			this.iProgressivePrizeValues = new int[iProgressivePrizeValues.Count];

			for (iLoop = 0; iLoop < iBoundariesBetweenPickemPrizeWeights.Count; iLoop++)
            {
				this.iBoundariesBetweenPickemPrizeWeights[iLoop] = iBoundariesBetweenPickemPrizeWeights[iLoop];
            }

			for (iLoop = 0; iLoop < iProgressivePrizeValues.Count; iLoop++)
            {
				this.iProgressivePrizeValues[iLoop] = iProgressivePrizeValues[iLoop];
            }
        }

		public int GetProgressiveJackpotValue(int iProgressiveLevel)
        {
			return this.iProgressivePrizeValues[iProgressiveLevel];
        }

		/// <summary>
		/// Keeps an element-by-element copy in SavedReelProbs, with a separate array per reel, so
		/// later writes to ReelProbs leave the saved values intact.
		/// </summary>
		protected override void CreateReelProbs()
		{
			ReelProbs[REEL_SET_MAIN] = Loader.GetReelProbs("Main");
            SavedReelProbs[REEL_SET_MAIN] = new int[ReelProbs[REEL_SET_MAIN].Length][];

			for (int iLoop = 0; iLoop < ReelProbs[REEL_SET_MAIN].Length; iLoop++)
			{
				SavedReelProbs[REEL_SET_MAIN][iLoop] = new int[ReelProbs[REEL_SET_MAIN][iLoop].Length];
				for (int jLoop = 0; jLoop < ReelProbs[REEL_SET_MAIN][iLoop].Length; jLoop++)
					SavedReelProbs[REEL_SET_MAIN][iLoop][jLoop] = ReelProbs[REEL_SET_MAIN][iLoop][jLoop];
			}
		}

		protected override void CreateFreeSpinReelProbs()
		{
			ReelProbs[REEL_SET_FREE] = Loader.GetReelProbs("Free");
			SavedReelProbs[REEL_SET_FREE] = new int[ReelProbs[REEL_SET_FREE].Length][];

			for (int iLoop = 0; iLoop < ReelProbs[REEL_SET_FREE].Length; iLoop++)
			{
				SavedReelProbs[REEL_SET_FREE][iLoop] = new int[ReelProbs[REEL_SET_FREE][iLoop].Length];

				for (int jLoop = 0; jLoop < ReelProbs[REEL_SET_FREE][iLoop].Length; jLoop++)
				{
                    SavedReelProbs[REEL_SET_FREE][iLoop][jLoop] = ReelProbs[REEL_SET_FREE][iLoop][jLoop];
				}
			}
		}

		public int[][] GetReelProbsForSet(int iReelSetID)
		{
			return ReelProbs[iReelSetID];
		}

        /// <summary>
        /// Restores only the chosen set and leaves the other one as it is. It walks the ReelProbs
        /// shape, so both arrays must match as the Create methods built them.
        /// </summary>
        protected override void SetReelProbs(bool bDoingFreeSpins)
        {
            int iLoop, jLoop, iReelSetID;

            if(bDoingFreeSpins)
            {
                iReelSetID = REEL_SET_FREE;
            }
            else
            {
                iReelSetID = REEL_SET_MAIN;
            }

            for (iLoop = 0; iLoop < ReelProbs[iReelSetID].Length; iLoop++)
            {
                for (jLoop = 0; jLoop < ReelProbs[iReelSetID][iLoop].Length; jLoop++)
                    ReelProbs[iReelSetID][iLoop][jLoop] = SavedReelProbs[iReelSetID][iLoop][jLoop];
            }
        }

		public void ResetBabyPickemPrizeList()
		{
            pwtProgressivePrizes = new PhantomWeightTable(null);
            pwtProgressivePrizes = Loader.GetWeightTable("Pickem_Weights");
        }

		/// <summary>
		/// Example with boundaries {4, 8, 11}: a drawn id of 5 fails 5 &lt; 4, passes 5 &lt; 8 and
		/// returns 1, while an id of 11 passes no test and returns 3. Only the first three
		/// boundaries are read.
		/// </summary>
		public int GetBabyPickemPrize()
		{
            int iPrizeId;
			int iIdTaken = pwtProgressivePrizes.GetWeightedRandomID();
			pwtProgressivePrizes.RemoveWeight(iIdTaken);
			for (iPrizeId = 0; iPrizeId < 3; iPrizeId++)
			{
				if (iIdTaken < iBoundariesBetweenPickemPrizeWeights[iPrizeId])
				{
					break;
				}
			}

			return iPrizeId;
		}

		/// <summary>
		/// Makes one draw per wild and returns true on the first draw of id 1; with zero wilds the
		/// loop never runs and the result is false.
		/// </summary>
		public bool ShouldWeTriggerPickem(int iNumWilds)
		{
            int iLoop;
			for (iLoop = 0; iLoop < iNumWilds; iLoop++)
			{
				if (Loader.GetWeightTable("Pickem_Trigger").GetWeightedRandomID() == 1)
					return true;
			}
			
			return false;
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			_iStops[iReelSetId][iReel] = SDRandomSingleton.Instance.IntRange(0, ReelProbs[iReelSetId][iReel].Length);
			return _iStops[iReelSetId][iReel];
		}
	}
}
