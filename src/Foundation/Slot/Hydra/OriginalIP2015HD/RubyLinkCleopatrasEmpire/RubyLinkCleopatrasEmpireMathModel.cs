/*
 * Adds game-specific rules to the base math model: reel sets "Main", "Free" and "Feature", a
 * feature-bin weight table, three prize tables, and jackpot and credit value lists. Each spin,
 * SetMysteryReplacementSymbols draws a feature bin for the current mode, and
 * GetMysteryReplacementSymbol turns clump index 27 into a prize from that bin's table.
 * SetupReelSetsForRubyLinkFeature swaps one random open position with position 14 and rebuilds
 * reel set 2, and GetRandomStopForReel uses that swapped order for set 2 stops. The order array is
 * created in SetMysteryReplacementSymbols, so that call must come first.
 */
using System.Collections.Generic;
using System.Linq;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkCleopatrasEmpire
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class RubyLinkCleopatrasEmpireMathModel : HydraPhantomMathModel
	{
		private const string _STR_REEL_MAIN = "Main";

		private const string _STR_REEL_FREE = "Free";

		private const string _STR_REEL_FEATURE = "Feature";

		private const string _STR_WEIGHT_FEATURE_BIN_SELECTION = "FeatureBinSelection";

		private const string _STR_WEIGHT_PRIZE_SELECTION_BIN_PREFIX = "PrizeSelection_Bin";

		private const string _STR_VALUE_FREE_SPINS_AWARDED = "FreeSpinsAwarded";

		private const string _STR_VALUE_JACKPOT_AWARDS = "JackpotAwards";

		private const string _STR_VALUE_NON_JACKPOT_CREDIT_AWARDS = "NonJackpotCreditValues";

		/// <summary>
		/// Three bins, matching the tables "PrizeSelection_Bin0" to "PrizeSelection_Bin2" added in
		/// the constructor.
		/// </summary>
		private const int _INT_NUMBER_OF_FEATURE_BINS = 3;

		/// <summary>
		/// Fifteen positions, 5 reels by 3 rows; index 14 is the last one and the default trash
		/// position.
		/// </summary>
		private const int _INT_NUMBER_OF_STACKED_REELS = 15;

		private int _iFeatureBinSelectionMain;

		private int _iFeatureBinSelectionFree;

		private bool _bDoingFreeSpins;

		private int _iFeatureTrashReelPosition;

		private int _iSwappedReelPosition;

		private int[] _iFeatureReelOrder;

		private bool _bCHEATIsCheatingFeatureSymbolType;

		private int _iCHEATFeatureSymbolType;

		public bool IsCheatingEnabled
		{
			get;
			set;
		}

		public RubyLinkCleopatrasEmpireMathModel()
		{
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");
			ReelProbKeys.Add("Feature");
			WeightKeys.Add("FeatureBinSelection");
			for (int i = 0; i < 3; i++)
			{
				WeightKeys.Add("PrizeSelection_Bin" + i);
			}
			FreeSpinKeys.Add("FreeSpinsAwarded");
			FreeSpinKeys.Add("FreeSpinsAwarded");
			ValueKeys.Add("JackpotAwards");
			ValueKeys.Add("NonJackpotCreditValues");
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// Reset every spin: trash position back to 14 and a new order array of zeros, which
			// SetupReelSetsForRubyLinkFeature later fills.
			_iFeatureTrashReelPosition = 14;
			_iFeatureReelOrder = new int[15];
			if (!bDoingFreeSpins)
			{
				_iFeatureBinSelectionMain = GetWeightTable("FeatureBinSelection").GetWeightedRandomID();
				_iFeatureBinSelectionFree = -1;
				_bDoingFreeSpins = false;
			}
			else
			{
				_iFeatureBinSelectionFree = GetWeightTable("FeatureBinSelection").GetWeightedRandomID();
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
			int result;
			if (iClumpIndex == 27)
			{
				// A cheated symbol overrides the prize tables only while IsCheatingEnabled is also
				// true.
				if (IsCheatingEnabled && _bCHEATIsCheatingFeatureSymbolType)
				{
					result = _iCHEATFeatureSymbolType;
				}
				else if (!_bDoingFreeSpins)
				{
					// For example, bin 1 reads table "PrizeSelection_Bin1".
					result = GetWeightTable("PrizeSelection_Bin" + _iFeatureBinSelectionMain).GetWeightedRandomID();
				}
				else
				{
					result = GetWeightTable("PrizeSelection_Bin" + _iFeatureBinSelectionFree).GetWeightedRandomID();
				}
			}
			else
			{
				result = base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
			}
			return result;
		}

		protected override int GetRandomStopForReel(int iReelSetId, int iReel)
		{
			string key = ReelProbKeys[iReelSetId];
			if (iReelSetId == 2)
			{
				WeightedReelInfo weightedReelInfo = ReelWeights[key];
				if (weightedReelInfo != null)
				{
					int stripLength = ReelProbs[iReelSetId][_iFeatureReelOrder[iReel]].Length;
					int rowOffset = weightedReelInfo.RowOffset;
					// Example: strip length 20, weighted ID 18, RowOffset 3 gives (18 + 3 + 20) %
					// 20 = 1; adding the length keeps a negative sum such as 0 + -1 from going
					// below 0.
					return (weightedReelInfo.Weights[_iFeatureReelOrder[iReel]].GetWeightedRandomID() + rowOffset + stripLength) % stripLength;
				}
			}
			return base.GetRandomStopForReel(iReelSetId, iReel);
		}

		/// <summary>
		/// JackpotAwards is read as 0 grand, 1 major, 2 minor, 3 mini.
		/// </summary>
		public long GetGrandJackpotWinAmount()
		{
			return GetArrayListValueAt("JackpotAwards", 0);
		}

		public long GetMajorJackpotWinAmount()
		{
			return GetArrayListValueAt("JackpotAwards", 1);
		}

		public long GetMinorJackpotWinAmount()
		{
			return GetArrayListValueAt("JackpotAwards", 2);
		}

		public long GetMiniJackpotWinAmount()
		{
			return GetArrayListValueAt("JackpotAwards", 3);
		}

		public long GetJackpotAward(int iJackpotEnum)
		{
			long result;
			if (iJackpotEnum < 0)
			{
				result = 0L;
			}
			else
			{
				result = GetArrayListValueAt("JackpotAwards", iJackpotEnum);
			}
			return result;
		}

		public long[] GetCreditAwards()
		{
			long[] creditAwards = new long[GetArrayList("NonJackpotCreditValues").Count];
			for (int i = 0; i < GetArrayList("NonJackpotCreditValues").Count; i++)
			{
				creditAwards[i] = GetArrayListValueAt("NonJackpotCreditValues", i);
			}
			return creditAwards;
		}

		public void SetupReelSetsForRubyLinkFeature(List<SlotSymbolPosition> sspFeatureAvailablePositions)
		{
			// An empty list changes nothing: trash stays 14, the order array stays as left, and
			// any cheat stays armed.
			if (sspFeatureAvailablePositions.Count > 0)
			{
				int[] openPositions = new int[sspFeatureAvailablePositions.Count];
				for (int i = 0; i < sspFeatureAvailablePositions.Count; i++)
				{
					int reel = sspFeatureAvailablePositions[i].reel;
					int rowIndex = sspFeatureAvailablePositions[i].row - 1;
					// Rows are 1-based: reel 3, row 2 gives 3 + 1 * 5 = 8.
					openPositions[i] = reel + rowIndex * 5;
				}
				HydraUtil.Shuffle(openPositions, true);
				_iFeatureTrashReelPosition = openPositions[0];
				for (int j = 0; j < _iFeatureReelOrder.Length; j++)
				{
					// For trash 8 the order is identity except order[8] = 14 and order[14] = 8; if
					// trash is 14, the first branch wins and the order stays identity.
					if (j == _iFeatureTrashReelPosition)
					{
						_iSwappedReelPosition = 14;
						_iFeatureReelOrder[j] = _iSwappedReelPosition;
					}
					else if (j == 14)
					{
						_iFeatureReelOrder[j] = _iFeatureTrashReelPosition;
					}
					else
					{
						_iFeatureReelOrder[j] = j;
					}
				}
				int featureSetId = 2;
				for (int k = 0; k < SavedReelProbs[featureSetId].Length; k++)
				{
					for (int l = 0; l < SavedReelProbs[featureSetId][k].Length; l++)
					{
						// Strip k is rebuilt from saved strip order[k], each symbol passed through
						// GetMysteryReplacementSymbol, so clump 27 entries get fresh prizes.
						ReelProbs[featureSetId][k][l] = GetMysteryReplacementSymbol(SavedReelProbs[featureSetId][_iFeatureReelOrder[k]][l], featureSetId, _iFeatureReelOrder[k]);
					}
				}
				if (IsCheatingEnabled && _bCHEATIsCheatingFeatureSymbolType)
				{
					// The cheated symbol is used for one feature setup only.
					_bCHEATIsCheatingFeatureSymbolType = false;
				}
			}
		}
	}
}
