/*
 * Extends the base Hydra math model for Far East Riches: the constructor registers which reel
 * strips, weight tables and value lists to read, and the methods answer game questions from them.
 * Per-reel bonus symbol flags are kept between calls and steer which wild a mystery stop becomes.
 * Callers reset the flags, set one per reel, then call SetReelProbsForOverlayReelSet to rebuild
 * the Respin strips from their saved copy. Two public cheat fields, -1 by default, replace the
 * random draws for full-reel wild placement and for the respin decision.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FarEastRiches
{
	public class FarEastRichesMathModel : HydraPhantomMathModel {

	    private const	string 		_STR_CONST_REEL_MAIN="Main";
	    private const	string 		_STR_CONST_REEL_FREE="Free";
	    private const	string 		_STR_CONST_REEL_OVERLAY="Respin";

	    private const	string 		_STR_CONST_WEIGHT_SHOULD_RESPIN="Should_Respin";
	    private const	string 		_STR_CONST_WEIGHT_BASE_FRW="Base_FRW";

		private const	string		_STR_CONST_VALUE_NUM_FS = "Num_FS";
		private const	string		_STR_CONST_FS_HIGH_SYM_MULT = "High_Sym_Mult";

		/// <summary>
		/// One flag per reel (five); written by SetDoesReelHaveBonusSymbol and
		/// ResetBonusSymbolsOnReels, read by GetMysteryReplacementSymbol.
		/// </summary>
		private bool[] _bDoesReelHaveBonusSymbol = new bool[(int)FarEastRichesSlotEnums.REELS_COUNT];

		/// <summary>
		/// Cheat overrides: CHEAT_VALUE_RANDOM (-1) leaves the random draw in place, and any other
		/// value is used instead of it.
		/// </summary>
		public int CHEAT_iNumFullReelWilds =  (int)FarEastRichesSlotEnums.CHEAT_VALUE_RANDOM;
		public int CHEAT_iRespinFeature = (int)FarEastRichesSlotEnums.CHEAT_VALUE_RANDOM;
		
		public FarEastRichesMathModel()
		{
			// Registered in the order Main, Free, Respin, matching REEL_SET_MAIN, REEL_SET_FREE
			// and REEL_SET_OVERLAY (0, 1, 2), which this class uses to index the reel sets.
			ReelProbKeys.Add(_STR_CONST_REEL_MAIN);
			ReelProbKeys.Add(_STR_CONST_REEL_FREE);
			ReelProbKeys.Add(_STR_CONST_REEL_OVERLAY);
			
			WeightKeys.Add(_STR_CONST_WEIGHT_SHOULD_RESPIN);
			WeightKeys.Add(_STR_CONST_WEIGHT_BASE_FRW);
			
			ValueKeys.Add(_STR_CONST_VALUE_NUM_FS);
			ValueKeys.Add(_STR_CONST_FS_HIGH_SYM_MULT);
		}
		
		//This is the symbol brought in to replace the mystery symbol: a wild or a bonus wild, chosen per reel when iClumpIndex is negative
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			int iRetVal = -1;
			
			if (iClumpIndex < 0)
			{
				// A bonus wild is chosen only on an even reel index with no bonus symbol: reel 0
				// without a bonus gives SYMBOL_BONUS_WILD (17), reel 1 gives SYMBOL_WILD (0), and
				// reel 2 with a bonus gives SYMBOL_WILD.
				iRetVal = (_bDoesReelHaveBonusSymbol[iReel]) || (iReel % 2 == 1) ? (int)FarEastRichesSlotEnums.SYMBOL_WILD : (int)FarEastRichesSlotEnums.SYMBOL_BONUS_WILD;
			}
			else
			{
				// A non-negative stop value is kept as the symbol ID unchanged.
				iRetVal = iClumpIndex;
			}
			
			return iRetVal;
		}

		/// <summary>
		/// Clears all five flags; without it a flag set by an earlier call stays set.
		/// </summary>
		public void ResetBonusSymbolsOnReels()
		{
			for (int i = 0; i < (int)FarEastRichesSlotEnums.REELS_COUNT; i++)
			{
				_bDoesReelHaveBonusSymbol[i] = false;
			}
		}

		public void SetDoesReelHaveBonusSymbol(int iReelID, bool bValue)
		{
			// iReelID must be 0 to 4, the size of the flag array.
			_bDoesReelHaveBonusSymbol[iReelID] = bValue;
		}
		
		public void SetReelProbsForOverlayReelSet()
		{
			// Reads from SavedReelProbs and writes into ReelProbs, so each call starts from the
			// unmodified Respin strips and reflects only the current bonus flags.
			for (int iReel = 0; iReel < SavedReelProbs[(int)FarEastRichesSlotEnums.REEL_SET_OVERLAY].Length; iReel++)
			{
				for (int iStop = 0; iStop < SavedReelProbs[(int)FarEastRichesSlotEnums.REEL_SET_OVERLAY][iReel].Length; iStop++)
				{
					ReelProbs[(int)FarEastRichesSlotEnums.REEL_SET_OVERLAY][iReel][iStop] = GetMysteryReplacementSymbol(SavedReelProbs[(int)FarEastRichesSlotEnums.REEL_SET_OVERLAY][iReel][iStop],
									(int)FarEastRichesSlotEnums.REEL_SET_OVERLAY, iReel);
				}
			}

		}

		public bool[] GetReelsForFullReelWilds()
		{
			// Reel index 2, the third reel, starts marked; the cheat branch only adds reels to it.
			bool[] bReelsForFRW = new bool[] {false, false, true, false, false};
			
			if ((int)FarEastRichesSlotEnums.CHEAT_VALUE_RANDOM != CHEAT_iNumFullReelWilds)
			{
				int iNumFullReelWilds = CHEAT_iNumFullReelWilds;

				int iRandomIndex;
				int iReelIndex;

				var reelIndexBuilder = new System.Collections.Generic.List<int>();

				// Candidates are reels 0, 1, 3 and 4; each pick removes its reel, so marked reels
				// are distinct and the cheat count can be at most 4. With a cheat of 2 the result
				// is reel 2 plus two other reels, three in total.
				for (int i = 0; i < (int)FarEastRichesSlotEnums.REELS_COUNT; i++)
				{
					if (i != 2)
					{
						reelIndexBuilder.Add(i);
					}
				}

				for (int i = 0; i < iNumFullReelWilds; i++)
				{
					// Choose a random reel.

					iRandomIndex = SDRandomSingleton.Instance.IntRange(0,reelIndexBuilder.Count);
					iReelIndex = reelIndexBuilder[iRandomIndex];

					// Adjust the reels.
					bReelsForFRW[iReelIndex] = true;

					// Remove the reel.
					reelIndexBuilder.RemoveAt(iRandomIndex);
				}
			}
			else
			{
				// Without a cheat, a weighted ID from Base_FRW is turned into per-reel flags by
				// the inherited IntToBoolVector, and those flags overwrite the defaults index by
				// index, reel 2 included.
				int iTempWeightedTableId = GetWeightTable(_STR_CONST_WEIGHT_BASE_FRW).GetWeightedRandomID();
				
				List<bool> tempBoolVector = new List<bool>();
				tempBoolVector = IntToBoolVector(iTempWeightedTableId, (int)FarEastRichesSlotEnums.REELS_COUNT, true);				
				
				for(int i = 0; i < tempBoolVector.Count; ++i)
				{
					bReelsForFRW[i] = tempBoolVector[i];					
				}
			}

			return bReelsForFRW;
		}
		
		public int GetFreeSpinsSymbolMultiplier()
		{
			return GetArrayListValueAt( _STR_CONST_FS_HIGH_SYM_MULT, 0);
		}

		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			// Three or more bonus symbols award the first Num_FS value: 2 symbols return 0, while
			// 3 and 4 return the same award.
			return (nBonusSymbols >= (int)FarEastRichesSlotEnums.BONUS_SYMBOL_COUNT) ? GetArrayListValueAt( _STR_CONST_VALUE_NUM_FS, 0) : 0;
		}

		public bool ShouldRespinFeatureHappen()
		{
			bool bShouldRespinHappen = false;

			int iShouldRespinTableValue;
			if (CHEAT_iRespinFeature == (int)FarEastRichesSlotEnums.CHEAT_VALUE_RANDOM)
				iShouldRespinTableValue = GetWeightTable(_STR_CONST_WEIGHT_SHOULD_RESPIN).GetWeightedRandomID();
			else
				iShouldRespinTableValue = CHEAT_iRespinFeature;

			// Only an ID equal to RESPIN_SHOULD_HAPPEN (1) triggers the respin, so a cheat of 1
			// always triggers it and any other cheat except -1 never does.
			bShouldRespinHappen = (iShouldRespinTableValue == (int)FarEastRichesSlotEnums.RESPIN_SHOULD_HAPPEN);
			return bShouldRespinHappen;
		}

		public int GetOriginalSymbolIDAtReelStop(int iReel, int iReelStop)
		{
			// Reads the saved Free strip, so the result is the stop's symbol as loaded, whatever
			// has since been written into ReelProbs.
			return SavedReelProbs[(int)FarEastRichesSlotEnums.REEL_SET_FREE][iReel][iReelStop];
		}
	}
}
