/*
 * Extends the shared math model with this game's features. The constructor registers the reel,
 * weight, value and free-spin table keys. For each spin it rolls one watermark flag and one bonus
 * increment per reel, then uses them to choose replacement symbols and to add extra free spins.
 * The jackpot reel sets reuse the stops drawn by the main or free set, and landed jackpot patterns
 * are mapped to award table entries.
 */
using UnityEngine;
using RENNOTIA.Common.DataTables;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.PirateQueenHD
{
	public class PirateQueenHDMathModel : HydraPhantomMathModel
	{
	#region xml_table_keys
		protected const string WATERMARK_WEIGHTS = "WatermarkWeights";
		protected const string BONUS_WEIGHTS = "BonusIncrementWeights";
		protected const string FS_COUNT = "FreeSpinsAwarded";
		protected const string JACKPOT_AWARD = "JackpotPrizes";
	#endregion
		
		private bool[] pWatermarksShouldBeOn;
	
		private int[] pActualReelStops = new int[PirateQueenHDSlotEnums.NUM_REELS];

		public int[] pBonusIncrement = new int[PirateQueenHDSlotEnums.NUM_REELS];
		
		public PirateQueenHDMathModel() : base()
		{
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");

			ReelProbKeys.Add("MainWatermark");
			ReelProbKeys.Add("FSWatermark");

			WeightKeys.Add(WATERMARK_WEIGHTS);
			WeightKeys.Add(BONUS_WEIGHTS);

			ValueKeys.Add(FS_COUNT);
			ValueKeys.Add(JACKPOT_AWARD);

			FreeSpinKeys.Add(FS_COUNT);
			FreeSpinKeys.Add(FS_COUNT);
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
			// Both rolls happen before the call to the base, so any lookups made during that call
			// read this spin's values.
			RollForWatermarkToggle();
			RollForBonusIncrements();

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

		/// <summary>
		/// A negative clump index picks a fixed symbol pair, chosen by the reel's watermark flag;
		/// e.g. -4 gives WILD when the flag is on and PIRATE_BLUE when it is off. Other negative
		/// indexes give PIRATE_BLUE, and non-negative ones go to the base.
		/// </summary>
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			if(iClumpIndex < 0)
			{
				switch(Mathf.Abs(iClumpIndex))
				{
					case 1:
						return pWatermarksShouldBeOn[iReel] ? PirateQueenHDSlotEnums.SYMBOL_PIRATEQUEEN_1 : PirateQueenHDSlotEnums.SYMBOL_PIRATE_BLUE;
					case 2:
						return pWatermarksShouldBeOn[iReel] ? PirateQueenHDSlotEnums.SYMBOL_PIRATEQUEEN_1 : PirateQueenHDSlotEnums.SYMBOL_WILD;
					case 3:
						return pWatermarksShouldBeOn[iReel] ? PirateQueenHDSlotEnums.SYMBOL_PIRATEQUEEN_1 : PirateQueenHDSlotEnums.SYMBOL_PIRATE_PURPLE;
					case 4:
						return pWatermarksShouldBeOn[iReel] ? PirateQueenHDSlotEnums.SYMBOL_WILD : PirateQueenHDSlotEnums.SYMBOL_PIRATE_BLUE;
					case 5:
						return pWatermarksShouldBeOn[iReel] ? PirateQueenHDSlotEnums.SYMBOL_PIRATE_PURPLE : PirateQueenHDSlotEnums.SYMBOL_PIRATE_BLUE;
					default:
						return PirateQueenHDSlotEnums.SYMBOL_PIRATE_BLUE;
				}
			}

			return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
		}

		private void RollForWatermarkToggle()
		{
			int iSeed = GetWeightTable(WATERMARK_WEIGHTS).GetWeightedRandomID();
			// One weighted ID is expanded into five per-reel booleans, one for each reel.
			pWatermarksShouldBeOn = IntToBoolVector(iSeed, PirateQueenHDSlotEnums.NUM_REELS, true).ToArray();
		}

		private void RollForBonusIncrements()
		{
			for (int iReel = 0; iReel < PirateQueenHDSlotEnums.NUM_REELS; iReel++)
			{
				// Each reel draws its increment independently from the same weight table.
				pBonusIncrement[iReel] = GetWeightTable(BONUS_WEIGHTS).GetWeightedRandomID();
			}
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			// Only the main and free sets draw new stops. Any other set replays the stop recorded
			// for that reel, so those sets must be spun after a main or free spin.
			if(iReelSetId == PirateQueenHDSlotEnums.REEL_SET_MAIN || iReelSetId == PirateQueenHDSlotEnums.REEL_SET_FREE)
			{
				int iNextReelStop = base.GetNextReelStop(iReelSetId, iReel);
				pActualReelStops[iReel] = iNextReelStop;
				return iNextReelStop;
			}
			
			return pActualReelStops[iReel];
		}

		public int GetNumberOfFreeSpins( int[] numOfBonusSymbolPerReel )
		{
			int iNumOfBonusSymbolFound = 0;
			int iBonusIncrements = 0;
			for (int i = 0; i < numOfBonusSymbolPerReel.Length; i++)
			{
				iNumOfBonusSymbolFound += numOfBonusSymbolPerReel[i];
				iBonusIncrements += pBonusIncrement[i] * numOfBonusSymbolPerReel[i];
			}
			
			// Example: counts [1,0,2,0,0] with increments [2,5,0,10,0] give 3 symbols and 2 extra
			// spins. The result is table[3] plus 2, or 0 when table[3] is 0. The total must be a
			// valid table index.
			int iFreeSpins = GetArrayList(FS_COUNT)[iNumOfBonusSymbolFound];
			return iFreeSpins > 0 ? (iFreeSpins + iBonusIncrements) : 0;
		}
		
		public int GetJackpotPay( bool[] jackpotLandedPerReel )
		{
			string patternStringUsed = string.Empty;
			for ( int i=0; i < jackpotLandedPerReel.Length; i++ )
			{
				patternStringUsed += ( jackpotLandedPerReel[i] ? "1" : "0" );
			}
			// Only these six contiguous patterns pay; e.g. reels 2–4 give "01110", which is
			// MINI_B. Any other pattern, or an array that is not five long, returns 0.
			switch ( patternStringUsed )
			{
				case "00111":
				{
					return GetArrayList(JACKPOT_AWARD)[PirateQueenHDSlotEnums.JACKPOT_MINI_C];
				}
				case "01110":
				{
					return GetArrayList(JACKPOT_AWARD)[PirateQueenHDSlotEnums.JACKPOT_MINI_B];
				}
				case "11100":
				{
					return GetArrayList(JACKPOT_AWARD)[PirateQueenHDSlotEnums.JACKPOT_MINI_A];
				}
				case "01111":
				{
					return GetArrayList(JACKPOT_AWARD)[PirateQueenHDSlotEnums.JACKPOT_MINOR_B];
				}
				case "11110":
				{
					return GetArrayList(JACKPOT_AWARD)[PirateQueenHDSlotEnums.JACKPOT_MINOR_A];
				}
				case "11111":
				{
					return GetArrayList(JACKPOT_AWARD)[PirateQueenHDSlotEnums.JACKPOT_MAJOR];
				}
			}	// end switch.

			return 0;
		}

		public int[] GetBonusAdditionalSpins()
		{
			// Returns the live array, so callers see the values change at the next roll.
			return pBonusIncrement;
		}
	}
}
