/*
 * Extends HydraPhantomMathModel with the Ruby Link feature. On each mystery-symbol setup it draws
 * a feature bin from a weight table, and replacement symbols for clump 27 are then drawn from that
 * bin's prize table or from a test override. SetupReelSetsForRubyLinkFeature picks one open grid
 * position, swaps that position's reel with the last of the fifteen stacked reels in
 * _iFeatureReelOrder, and rebuilds reel set 2 from the saved strips under that mapping.
 * GetRandomStopForReel reads the same mapping when it chooses stops on set 2. Jackpot and credit
 * values are read from two value lists by index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkNeptunesDynasty
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class RubyLinkNeptunesDynastyMathModel : HydraPhantomMathModel
	{
		private const string _STR_REEL_MAIN = "Main";
		private const string _STR_REEL_FREE = "Free";
		private const string _STR_REEL_FEATURE = "Feature";

		private const string _STR_WEIGHT_FEATURE_BIN_SELECTION = "FeatureBinSelection";
		private const string _STR_WEIGHT_PRIZE_SELECTION_BIN_PREFIX = "PrizeSelection_Bin";

		private const string _STR_VALUE_FREE_SPINS_AWARDED = "FreeSpinsAwarded";

		private const string _STR_VALUE_JACKPOT_AWARDS = "JackpotAwards";
		private const string _STR_VALUE_NON_JACKPOT_CREDIT_AWARDS = "NonJackpotCreditValues";

		private const int _INT_NUMBER_OF_FEATURE_BINS = 3;

		private const int _INT_NUMBER_OF_STACKED_REELS = 15;
		private int _iFeatureBinSelectionMain;
		private int _iFeatureBinSelectionFree;
		private bool _bDoingFreeSpins;
		private int _iFeatureTrashReelPosition;
		private int _iSwappedReelPosition;
		private int[] _iFeatureReelOrder;

		// Cheating
		private bool _bCHEATIsCheatingFeatureSymbolType;
		private int _iCHEATFeatureSymbolType;
		
		public RubyLinkNeptunesDynastyMathModel() 
		{
			this.ReelProbKeys.Add(_STR_REEL_MAIN);
			this.ReelProbKeys.Add(_STR_REEL_FREE);
			this.ReelProbKeys.Add(_STR_REEL_FEATURE);
			
			this.WeightKeys.Add(_STR_WEIGHT_FEATURE_BIN_SELECTION);
			for (int iBinWeightIndex = 0; iBinWeightIndex < _INT_NUMBER_OF_FEATURE_BINS; iBinWeightIndex++)
			{
				// Builds the keys PrizeSelection_Bin0 to PrizeSelection_Bin2.
				// GetMysteryReplacementSymbol finds these tables by appending the drawn bin ID to
				// the prefix, so FeatureBinSelection must only yield IDs 0 to 2 for the lookup to
				// match a registered key.
				this.WeightKeys.Add(string.Format("{0}{1}", _STR_WEIGHT_PRIZE_SELECTION_BIN_PREFIX, iBinWeightIndex));
			}

			this.FreeSpinKeys.Add(_STR_VALUE_FREE_SPINS_AWARDED);
			this.FreeSpinKeys.Add(_STR_VALUE_FREE_SPINS_AWARDED);
			
			this.ValueKeys.Add(_STR_VALUE_JACKPOT_AWARDS);
			this.ValueKeys.Add(_STR_VALUE_NON_JACKPOT_CREDIT_AWARDS);
		}

		public bool IsCheatingEnabled { get; set; }

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// Each setup starts with the trash position at 14, the last stacked reel, and a new
			// all-zero reel order, which SetupReelSetsForRubyLinkFeature may later fill.
			_iFeatureTrashReelPosition = _INT_NUMBER_OF_STACKED_REELS - 1;
			_iFeatureReelOrder = new int[_INT_NUMBER_OF_STACKED_REELS];

			// A main-game draw sets the free bin to -1, while a free-spin draw leaves the main bin
			// as it was. _bDoingFreeSpins keeps the mode for GetMysteryReplacementSymbol, which
			// receives no mode argument.
			if (!bDoingFreeSpins)
			{
				_iFeatureBinSelectionMain = this.GetWeightTable(_STR_WEIGHT_FEATURE_BIN_SELECTION).GetWeightedRandomID();
				_iFeatureBinSelectionFree = -1;

				_bDoingFreeSpins = false;
			}
			else
			{
				_iFeatureBinSelectionFree = this.GetWeightTable(_STR_WEIGHT_FEATURE_BIN_SELECTION).GetWeightedRandomID();

				_bDoingFreeSpins = true;
			}

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		public void SetCheatedFeatureSymbol(bool bIsCheatingFeatureSymbol, int symbolID)
		{
			_bCHEATIsCheatingFeatureSymbolType = bIsCheatingFeatureSymbol;
			_iCHEATFeatureSymbolType = symbolID;
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			int iSymbol;
			
			// Only clump index 27 is replaced here. When cheating is enabled and a cheated symbol
			// is set, that symbol takes priority over both bins.
			if (iClumpIndex == 27) 
			{
				if (this.IsCheatingEnabled && _bCHEATIsCheatingFeatureSymbolType)
				{
					iSymbol = _iCHEATFeatureSymbolType;
				}
				else if (!_bDoingFreeSpins)
				{
					iSymbol = this.GetWeightTable(_STR_WEIGHT_PRIZE_SELECTION_BIN_PREFIX + _iFeatureBinSelectionMain).GetWeightedRandomID();
				}
				else
				{
					iSymbol = this.GetWeightTable(_STR_WEIGHT_PRIZE_SELECTION_BIN_PREFIX + _iFeatureBinSelectionFree).GetWeightedRandomID();
				}
			}
			else 
			{
				iSymbol = base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
			}
			
			return iSymbol;
		}

		protected override int GetRandomStopForReel(int iReelSetId, int iReel)
		{
			string reelSetKey = this.ReelProbKeys[iReelSetId];

			if (iReelSetId == 2) 
			{
				//change look up position with mapping table if ruby link active.
				WeightedReelInfo weights;				
				if ((weights = this.ReelWeights[reelSetKey]) != null)
				{
					int iNumberSymbols;
					int clumpIndex;
					
					// Stops on reel set 2 use the strip length and weights of the remapped reel,
					// then shift by RowOffset and wrap. For a strip of 20, weighted ID 18 with
					// offset 4 gives (18 + 4 + 20) % 20 = 2. ID 0 with offset -1 gives 19; adding
					// the length keeps the sum non-negative.
					iNumberSymbols = this.ReelProbs[iReelSetId][_iFeatureReelOrder[iReel]].Length;
					clumpIndex = weights.RowOffset;
					
					return ((weights.Weights[_iFeatureReelOrder[iReel]].GetWeightedRandomID() + clumpIndex + iNumberSymbols) % iNumberSymbols);
				}
			}
			
			return base.GetRandomStopForReel(iReelSetId, iReel);
		}

		public long GetGrandJackpotWinAmount() 
		{
			return GetArrayListValueAt(_STR_VALUE_JACKPOT_AWARDS, 0);
		}
		
		public long GetMajorJackpotWinAmount() 
		{
			return GetArrayListValueAt(_STR_VALUE_JACKPOT_AWARDS, 1);
		}
		
		public long GetMinorJackpotWinAmount() 
		{
			return GetArrayListValueAt(_STR_VALUE_JACKPOT_AWARDS, 2);
		}
		
		public long GetMiniJackpotWinAmount() 
		{
			return GetArrayListValueAt(_STR_VALUE_JACKPOT_AWARDS, 3);
		}
		
		public long GetJackpotAward(int iJackpotEnum) 
		{
			// A negative index returns 0 without a lookup. Indexes 0 to 3 are the Grand, Major,
			// Minor and Mini awards read by the getters above.
			if (iJackpotEnum < 0)
			{
				return 0;
			}
			
			return GetArrayListValueAt(_STR_VALUE_JACKPOT_AWARDS, iJackpotEnum);
		}
		
		public long[] GetCreditAwards()
		{
			long[] creditAwards = new long[this.GetArrayList(_STR_VALUE_NON_JACKPOT_CREDIT_AWARDS).Count];
			
			for (int i = 0; i < this.GetArrayList(_STR_VALUE_NON_JACKPOT_CREDIT_AWARDS).Count; i++)
			{
				creditAwards[i] = GetArrayListValueAt(_STR_VALUE_NON_JACKPOT_CREDIT_AWARDS, i);
			}
			
			return creditAwards;
		}

		public void SetupReelSetsForRubyLinkFeature (List<SlotSymbolPosition> sspFeatureAvailablePositions)
		{
			// With no available positions nothing changes, so the all-zero order and trash
			// position 14 from SetMysteryReplacementSymbols remain.
			if (sspFeatureAvailablePositions.Count > 0)
			{
				int[] availablePositionArray = new int[sspFeatureAvailablePositions.Count];
				for (int availablePositionIndex = 0; availablePositionIndex < sspFeatureAvailablePositions.Count; availablePositionIndex++)
				{
					int iReel = sspFeatureAvailablePositions[availablePositionIndex].reel;
					int iRow  = sspFeatureAvailablePositions[availablePositionIndex].row - 1;
					// Flattens a grid position to a stacked reel index with five per row (15 / 3),
					// treating rows as 1-based: reel 2 on row 3 gives 2 + (3 - 1) * 5 = 12.
					availablePositionArray[availablePositionIndex] = iReel + iRow * (_INT_NUMBER_OF_STACKED_REELS/_INT_NUMBER_OF_FEATURE_BINS);
				}
				
				HydraUtil.Shuffle (availablePositionArray,true);
				
				// The entry at index 0 after HydraUtil.Shuffle becomes the trash position.
				_iFeatureTrashReelPosition = availablePositionArray[0];

				//setup reorder mapping
				for (int iPositionIndex = 0; iPositionIndex < _iFeatureReelOrder.Length; iPositionIndex++)
				{
					//basically move the reel to the back
					if (iPositionIndex == _iFeatureTrashReelPosition)
					{
						_iSwappedReelPosition = _INT_NUMBER_OF_STACKED_REELS-1;
						_iFeatureReelOrder[iPositionIndex] = _iSwappedReelPosition;
					}
					else if (iPositionIndex == _INT_NUMBER_OF_STACKED_REELS-1)
					{
						// The last slot takes the trash reel, which completes a swap. With trash
						// 12, entries 12 and 14 become 14 and 12 and the rest stay unchanged;
						// trash 14 leaves the whole order as identity.
						_iFeatureReelOrder[iPositionIndex] = _iFeatureTrashReelPosition;
					}
					else
					{
						_iFeatureReelOrder[iPositionIndex] = iPositionIndex;
					}
				}

				//Use the above mapping to fix the math model reel order (Feature Reel Set)
				int iReelSetId = 2;
				for (int iReel = 0; iReel < this.SavedReelProbs[iReelSetId].Length; iReel++)
				{
					for (int iSymbol = 0; iSymbol < this.SavedReelProbs[iReelSetId][iReel].Length; iSymbol++)
					{
						// Each slot of set 2 copies the saved strip of its mapped reel and passes
						// every saved symbol through GetMysteryReplacementSymbol. Saved entries
						// equal to 27 become bin prize symbols, and all others go to the base
						// replacement.
						this.ReelProbs[iReelSetId][iReel][iSymbol] = GetMysteryReplacementSymbol(this.SavedReelProbs[iReelSetId][_iFeatureReelOrder[iReel]][iSymbol],iReelSetId,_iFeatureReelOrder[iReel]);
					}
				}

				// Cheating
				if (this.IsCheatingEnabled && _bCHEATIsCheatingFeatureSymbolType)
				{
					// Reset the cheating flag to make sure that we don't cheat multiple stops, reel 15 might not land.
					_bCHEATIsCheatingFeatureSymbolType = false;
				}
			}
		}
	}
}
