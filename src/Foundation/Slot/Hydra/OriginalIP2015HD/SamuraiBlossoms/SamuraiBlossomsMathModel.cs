/*
 * Sets up this game's math model. The constructor registers the reel-probability and free-spin
 * keys the base model looks up. During free spins, single stops on the free reel set can be
 * rewritten to a replicated wild. Calls to SetReelProbs do nothing here, and
 * SetFreeSpinReelProbsToRemoveWilds is the one path to the base version, always passing true.
 */
using UnityEngine;
using RENNOTIA.Foundation.PrizedPhantom;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.SamuraiBlossoms
{
	public class SamuraiBlossomsMathModel : HydraPhantomMathModel
	{
		// AEC KEYS
		private const string STR_CONST_MAIN = "Main";
		private const string STR_CONST_FREE = "Free";
		private const string STR_CONST_NUM_FREE_SPINS = "FreeSpins";
		private const string STR_CONST_NUM_RETRIGGERS = "Free_Spin_Retriggers_For_Bonus_Code_4";		

		public SamuraiBlossomsMathModel()
		{
			ReelProbKeys.Add (STR_CONST_MAIN);
			ReelProbKeys.Add (STR_CONST_FREE);
			FreeSpinKeys.Add (STR_CONST_NUM_FREE_SPINS);
			FreeSpinKeys.Add (STR_CONST_NUM_RETRIGGERS);			
		}

		public void ChangeFSSpecialSymbolsOnReels(int[][] iCurrentReelPositions, int iReelID, int iRowID)
		{
			int iStopsOnReel = ReelProbs[(int)SamuraiBlossomsSlotEnums.REEL_SET_FREE][iReelID].Length;
			// The reel's position is read from element 0 of its entry, which is the value of
			// REEL_1.
			int iStopIndex = (int)SamuraiBlossomsSlotEnums.REEL_1;
			// The stop shown at a row is the reel's position plus the row, wrapped by the strip
			// length; for example, position 30, row 2 and 31 stops give stop 1.
			int iCurrentStop = HydraUtil.Mod (iCurrentReelPositions[iReelID][iStopIndex] + iRowID, iStopsOnReel);

			// Stops holding 0, which is SYMBOL_WILD, stay as they are; any other symbol becomes
			// the replicated wild.
			if (ReelProbs[(int)SamuraiBlossomsSlotEnums.REEL_SET_FREE][iReelID][iCurrentStop] != 0)
			{
				ChangeSymbolOnReelAtStop((int)SamuraiBlossomsSlotEnums.REEL_SET_FREE, iReelID, iCurrentStop, (int)SamuraiBlossomsSlotEnums.SYMBOL_WILD_REPLICATED);
			}														
		}

		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
		}

		public void SetFreeSpinReelProbsToRemoveWilds()
		{
			base.SetReelProbs (true);
		}

		/// <summary>
		/// Each retrigger adds one spin, whatever the bonus symbol count.
		/// </summary>
		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols) 
		{			
			return 1;
		}

		public int GetBonusGuaranteeTotalBetAmountMultiplier()
		{
			return 10;
		}

		// To change a regular symbol to a special symbol
		private void ChangeSymbolOnReelAtStop(int iReelSetId, int iReel, int stop, int indexTo)
		{	
			// A reel with no strip data is skipped, and the stop index is not range-checked here.
			if (ReelProbs[iReelSetId][iReel] != null)
			{						
				ReelProbs[iReelSetId][iReel][stop] = indexTo;									
			}
		}
	}	
}
