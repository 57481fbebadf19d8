/*
 * Supplies the random outcomes for each spin from named tables. The constructor registers
 * reel-strip, weight-table and value-list keys. HandleSpinStarted draws the reel stops and the
 * progressive level, which later queries reuse, and HandleSpinEnded clears any cheat level.
 * Per-scenario queries take an option index 0–4 that selects among five parallel table names. Wild
 * placement reads the current stops against the reel strips to find eligible cells.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.WishingYouFortunes
{
	public class WishingYouFortunesMathModel : HydraPhantomMathModel
	{
		private const string STR_CONST_MAIN						= "Main";
		private const string STR_CONST_FREE						= "Free";

		private const string STR_CONST_WILD_FEATURE_WEIGHT		= "Wild_Feature_BaseBet_88_BetMult_1";
		private const string STR_CONST_HORIZ_REEL_WEIGHTS		= "HorizontalReelWeights";
		private const string STR_CONST_PROG_LEVEL_WEIGHTS		= "ProgressiveLevelWeights";
		private const string STR_CONST_BONUS_GUARANTEE			= "BonusGuarantee";
		private const string STR_CONST_FS_OPTIONS				= "FreeSpins_Options";
		private const string STR_CONST_PROG_VALUES				= "ProgressiveValues";
		private const string STR_CONST_HORIZ_REELSTRIP			= "HorizontalReel";
		/// <summary>
		/// Each of these three arrays holds five names indexed by the free-spin scenario option, so
		/// callers must pass 0–4.
		/// </summary>
		private string[] str_WildMultiplierOptions = new string[] {
			"WildMultipliers_Option_1_BaseBet_88",
			"WildMultipliers_Option_2_BaseBet_88",
			"WildMultipliers_Option_3_BaseBet_88",
			"WildMultipliers_Option_4_BaseBet_88",
			"WildMultipliers_Option_5_BaseBet_88"
		};

		private string[] str_ComboPayOptions = new string[] {
			"S05_1_5_ComboPay_BaseBet_88_Option_1",
			"S05_1_5_ComboPay_BaseBet_88_Option_2",
			"S05_1_5_ComboPay_BaseBet_88_Option_3",
			"S05_1_5_ComboPay_BaseBet_88_Option_4",
			"S05_1_5_ComboPay_BaseBet_88_Option_5"
		};

		private string[] str_ComboPayOptions_Trigger_4or5 = new string[] {
			"S05_1_5_ComboPay_BaseBet_88_Option_1_Trigger_4or5",
			"S05_1_5_ComboPay_BaseBet_88_Option_2_Trigger_4or5",
			"S05_1_5_ComboPay_BaseBet_88_Option_3_Trigger_4or5",
			"S05_1_5_ComboPay_BaseBet_88_Option_4_Trigger_4or5",
			"S05_1_5_ComboPay_BaseBet_88_Option_5_Trigger_4or5"
		};
		
		
		public WishingYouFortunesMathModel()
		{
			ReelProbKeys.Add(STR_CONST_MAIN);
			ReelProbKeys.Add(STR_CONST_FREE);

			WeightKeys.Add(STR_CONST_WILD_FEATURE_WEIGHT);
			WeightKeys.Add(STR_CONST_HORIZ_REEL_WEIGHTS);
			WeightKeys.Add(STR_CONST_PROG_LEVEL_WEIGHTS);
			
			// Five iterations match the three option arrays, adding 15 weight keys in interleaved
			// order.
			for (int i = 0; i < 5; ++i)
			{
				WeightKeys.Add(str_WildMultiplierOptions[i]);
				WeightKeys.Add(str_ComboPayOptions[i]);
				WeightKeys.Add(str_ComboPayOptions_Trigger_4or5[i]);
			}

			ValueKeys.Add(STR_CONST_BONUS_GUARANTEE);
			ValueKeys.Add(STR_CONST_FS_OPTIONS);
			ValueKeys.Add(STR_CONST_PROG_VALUES);
			ValueKeys.Add(STR_CONST_HORIZ_REELSTRIP);
		}
		
		/// <summary>
		/// Filled by HandleSpinStarted and read by GetNextReelStop and by wild placement. The
		/// progressive level below stays 4 until the first spin draws one.
		/// </summary>
		private int[] iCurrentReelStops				= new int[5];
		private int iCurrentProgressiveLevel		= 4;

		/// <summary>
		/// -1 means no cheat level. HandleSpinEnded restores -1 after every spin.
		/// </summary>
		private int iCheatProgLevel = -1; 

		public bool IsCheatingEnabled { get; set; }

		/// <summary>
		/// With cheating off, reads return -1 and writes store -1, so a cheat level can only be set
		/// while IsCheatingEnabled is true.
		/// </summary>
		public int CheatProgLevel
		{
			get { return IsCheatingEnabled ? iCheatProgLevel : -1; }
			set { iCheatProgLevel = IsCheatingEnabled ? value : -1; }
		}

		public override void InitMathVars()
		{
			base.InitMathVars();
			InitCheatedReels();
		}

		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			// The bonus symbol count is used directly as the list index; for example, 3 symbols
			// reads entry 3. Retriggers read the same list, so they award the same count.
			return GetArrayListValueAt(STR_CONST_FS_OPTIONS, nBonusSymbols);
		}

		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			return GetArrayListValueAt(STR_CONST_FS_OPTIONS, nBonusSymbols);
		}

		public override void HandleSpinStarted(SlotEvent e)
		{
			// e must be a SlotEventSpinStarted: any other type makes the as-cast null, and the
			// field read then throws. Free spins pass 1 to SetReelStops and the base game passes
			// 0, matching the reel-set ids used in wild placement.
			int iIsFreeSpin = (e as SlotEventSpinStarted).bFreeSpin ? 1 : 0;
			iCurrentReelStops = SetReelStops(iIsFreeSpin);
			// A cheat level of 1–4 replaces the weighted draw; 0, -1, or 5 and above fall back to
			// the draw. For example, a cheat level of 3 forces level 3.
			iCurrentProgressiveLevel = (iCheatProgLevel > 0 && iCheatProgLevel < 5) ? iCheatProgLevel : GetWeightTable(STR_CONST_PROG_LEVEL_WEIGHTS).GetWeightedRandomID();
			SpinIsCheated = false;
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			// Ignores the reel-set id and returns the stop stored at spin start, so it is only
			// valid after HandleSpinStarted has run for the current spin.
			return iCurrentReelStops[iReel];
		}

		public override void HandleSpinEnded(SlotEvent e)
		{
			base.HandleSpinEnded(e);
			iCheatProgLevel = -1;
		}

		public int[] GetHorizontalReelProbs()
		{
			return GetArrayList(STR_CONST_HORIZ_REELSTRIP).ToArray();
		}

		public int GetNextHorizontalReelStop()
		{
			return GetWeightTable(STR_CONST_HORIZ_REEL_WEIGHTS).GetWeightedRandomID();
		}

		public int GetBonusGuaranteeCredits()
		{
			return GetArrayListValueAt(STR_CONST_BONUS_GUARANTEE, 0);
		}

		public int GetFinalProgressivePrize()
		{
			return GetArrayListValueAt(STR_CONST_PROG_VALUES, iCurrentProgressiveLevel);
		}

		public int GetCurrentProgressiveLevel()
		{
			// A positive cheat level wins. Once HandleSpinEnded resets it to -1, the level drawn
			// at spin start is returned.
			return iCheatProgLevel > 0 ? iCheatProgLevel : iCurrentProgressiveLevel;
		}

		public int GetRedEnvelopeCredits(bool bFourOrFiveBonusSymbolsTrigger, int iFSScenarioOption)
		{
			// Names are 1-based while the index is 0-based. For example, a true trigger with
			// option 2 reads "S05_1_5_ComboPay_BaseBet_88_Option_3_Trigger_4or5".
			string comboWeightTable = bFourOrFiveBonusSymbolsTrigger ? str_ComboPayOptions_Trigger_4or5[iFSScenarioOption] : str_ComboPayOptions[iFSScenarioOption];
			return GetWeightTable(comboWeightTable).GetWeightedRandomID();
		}

		public int GetWildMultiplier(int iFSScenarioOption)
		{
			string multWeightTable = str_WildMultiplierOptions[iFSScenarioOption];
			return GetWeightTable(multWeightTable).GetWeightedRandomID();
		}
		
		public List<SlotSymbolPosition> GetRandomWildPositions(bool bDoingFreeSpins)
		{
			// The drawn weight-table id is the number of wilds to place.
			int wildCount = GetWeightTable(STR_CONST_WILD_FEATURE_WEIGHT).GetWeightedRandomID();
			List<SlotSymbolPosition> availableWildPositions = CreateListOfPossibleWildPositions(bDoingFreeSpins);
			List <SlotSymbolPosition> wildPositions = new List <SlotSymbolPosition>();
			
			while (wildCount > 0)
			{
				// Removing each chosen entry draws without replacement, so no cell is picked
				// twice.
				int randomIndex = SDRandomSingleton.Instance.IntRange(0, availableWildPositions.Count);
				wildPositions.Add(availableWildPositions[randomIndex]);
				availableWildPositions.RemoveAt(randomIndex);
				--wildCount;
			}
			return wildPositions;
		}

		private List<SlotSymbolPosition> CreateListOfPossibleWildPositions(bool bDoingFreeSpins)
		{
			int reel = 0;
			int row = 1;
			int iReelSetId = bDoingFreeSpins ? 1 : 0;
			List<SlotSymbolPosition> availableWildPositions = new List<SlotSymbolPosition>();
			
			
			// Only reels 1–4 and rows 1–4 are considered; reel 0 is never a candidate.
			for (reel = 1; reel < 5; ++reel)
			{
				for (row = 1; row <= 4; ++row)
				{
					// Adding the strip length before the modulo keeps the index in range. For
					// example, stop 28, row 3 and length 30 give (28 + 3 + 30) % 30 = 1.
					int index = (iCurrentReelStops[reel] + row + ReelProbs[iReelSetId][reel].Length) % ReelProbs[iReelSetId][reel].Length;
					
					// Cells that show symbol id 0 or 13 on the strip are excluded.
					if (ReelProbs[iReelSetId][reel][index] != 0 && ReelProbs[iReelSetId][reel][index] != 13)
					{
						availableWildPositions.Add(new SlotSymbolPosition(reel, row));
					}
				}
			}
			return availableWildPositions;
		}
	}
}
