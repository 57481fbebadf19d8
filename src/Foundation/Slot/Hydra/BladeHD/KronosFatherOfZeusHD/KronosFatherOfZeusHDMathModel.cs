/*
 * Draws the outcomes of a respin feature and a bonus wheel from named weight tables and value
 * lists that the constructor registers with the base model. At spin start HandleSpinStarted
 * settles up front how many symbols each of four stacked reels will lock and how many of those are
 * jackpots, and the getters hand these figures to the respin logic. Per respin it draws how many
 * symbols to lock and where each reel stops, wrapped by the strip length InitMathVars caches.
 * Wheel stops can be forced by a cheat index.
 */
using UnityEngine;
using Debug = SGDebug.SGDebug;
using App.Common.Slots.HydraReels;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
	public partial class KronosFatherOfZeusHDMathModel : HydraPhantomMathModel
	{
		private const string STR_MAIN = "Main";
		private const string STR_FREE = "Free";
		private const string STR_RESPIN = "MainRespinReelStrip";
		
		private const string STR_CONST_RESPIN_OUTCOME_WEIGHTS = "RespinSymbolLayout_75";
		private const string STR_CONST_MAIN_RESPIN_PRIZE_IS_PROG = "SymIsProg";
		private const string STR_CONST_FREE_RESPIN_PRIZE_IS_PROG = "SymIsProg_FS";
		private const string STR_CONST_FS_RESPIN_OUTCOME_WEIGHTS = "RespinSymbolLayout_FS";

		private const string STR_CONST_BLANK_RESPIN_STOPS = "BlankRespinStops";
		private const string STR_CONST_KRONOS_RESPIN_STOPS = "KronosRespinStops";
		private const string STR_CONST_PROG_RESPIN_STOPS = "ProgRespinStops";
		private const string STR_CONST_PROG_REELSTOP_WEIGHTS = "ProgReelStopWeights";
		private const string STR_CONST_INITIAL_SPINS = "InitialSpins";
		private const string STR_CONST_BONUS_GUARANTEE = "BonusGuarantee_75";
		private const string STR_CONST_RESPIN_GUARANTEE = "RespinGuarantee_75";
		private const string STR_CONST_JP_VALUES = "JackpotValues";
		private const string STR_CONST_PROG_STRIP = "ProgReelStrip";
		
		private int nRespinPrizesToAward = 0;
		private int nRespinJackpotsToAward = 0;
		private int iRespinReelStripLength = 0;
		private int[] nPrizesToAwardPerStackedReel = new int[4];
		private int iCheatBonusWheelIdx = -1;
		private int iOffset = -1;
		private int iWheelOffset = -3;
		private int iBitsContainingRespinResult = -1;
	
		/// <summary>
		/// Every weight-table name CreateRespinKey can build for 0–16 symbols still to lock and 0–2
		/// respins left; a pair outside those ranges names a table not registered here.
		/// </summary>
		private string[] strRespinCadence =
		{
			"Respin_NonBlanks_1_SpinsLeft_2",
			"Respin_NonBlanks_2_SpinsLeft_2",
			"Respin_NonBlanks_3_SpinsLeft_2",
			"Respin_NonBlanks_4_SpinsLeft_2",
			"Respin_NonBlanks_5_SpinsLeft_2",
			"Respin_NonBlanks_6_SpinsLeft_2",
			"Respin_NonBlanks_7_SpinsLeft_2",
			"Respin_NonBlanks_8_SpinsLeft_2",
			"Respin_NonBlanks_9_SpinsLeft_2",
			"Respin_NonBlanks_10_SpinsLeft_2",
			"Respin_NonBlanks_11_SpinsLeft_2",
			"Respin_NonBlanks_12_SpinsLeft_2",
			"Respin_NonBlanks_0_SpinsLeft_2",
			"Respin_NonBlanks_13_SpinsLeft_2",
			"Respin_NonBlanks_14_SpinsLeft_2",
			"Respin_NonBlanks_15_SpinsLeft_2",
			"Respin_NonBlanks_16_SpinsLeft_2",
			"Respin_NonBlanks_0_SpinsLeft_1",
			"Respin_NonBlanks_1_SpinsLeft_1",
			"Respin_NonBlanks_2_SpinsLeft_1",
			"Respin_NonBlanks_3_SpinsLeft_1",
			"Respin_NonBlanks_4_SpinsLeft_1",
			"Respin_NonBlanks_5_SpinsLeft_1",
			"Respin_NonBlanks_6_SpinsLeft_1",
			"Respin_NonBlanks_7_SpinsLeft_1",
			"Respin_NonBlanks_8_SpinsLeft_1",
			"Respin_NonBlanks_9_SpinsLeft_1",
			"Respin_NonBlanks_10_SpinsLeft_1",
			"Respin_NonBlanks_11_SpinsLeft_1",
			"Respin_NonBlanks_12_SpinsLeft_1",
			"Respin_NonBlanks_13_SpinsLeft_1",
			"Respin_NonBlanks_14_SpinsLeft_1",
			"Respin_NonBlanks_15_SpinsLeft_1",
			"Respin_NonBlanks_16_SpinsLeft_1",
			"Respin_NonBlanks_0_SpinsLeft_0",
			"Respin_NonBlanks_1_SpinsLeft_0",
			"Respin_NonBlanks_2_SpinsLeft_0",
			"Respin_NonBlanks_3_SpinsLeft_0",
			"Respin_NonBlanks_4_SpinsLeft_0",
			"Respin_NonBlanks_5_SpinsLeft_0",
			"Respin_NonBlanks_6_SpinsLeft_0",
			"Respin_NonBlanks_7_SpinsLeft_0",
			"Respin_NonBlanks_8_SpinsLeft_0",
			"Respin_NonBlanks_9_SpinsLeft_0",
			"Respin_NonBlanks_10_SpinsLeft_0",
			"Respin_NonBlanks_11_SpinsLeft_0",
			"Respin_NonBlanks_12_SpinsLeft_0",
			"Respin_NonBlanks_13_SpinsLeft_0",
			"Respin_NonBlanks_14_SpinsLeft_0",
			"Respin_NonBlanks_15_SpinsLeft_0",
			"Respin_NonBlanks_16_SpinsLeft_0"
		};
		
		public KronosFatherOfZeusHDMathModel()
		{
			ReelProbKeys.Add(STR_MAIN);
			ReelProbKeys.Add(STR_FREE);
			ReelProbKeys.Add(STR_RESPIN);

			ReelProbKeys.Add(STR_MAIN);
			ReelProbKeys.Add(STR_FREE);

			WeightKeys.Add(STR_CONST_RESPIN_OUTCOME_WEIGHTS);
			WeightKeys.Add(STR_CONST_MAIN_RESPIN_PRIZE_IS_PROG);
			WeightKeys.Add(STR_CONST_FREE_RESPIN_PRIZE_IS_PROG);
			WeightKeys.Add(STR_CONST_FS_RESPIN_OUTCOME_WEIGHTS);
			WeightKeys.Add(STR_CONST_PROG_REELSTOP_WEIGHTS);
			WeightKeys.Add(STR_CONST_BLANK_RESPIN_STOPS);
			WeightKeys.Add(STR_CONST_KRONOS_RESPIN_STOPS);
			WeightKeys.Add(STR_CONST_PROG_RESPIN_STOPS);
			
			foreach(string key in strRespinCadence)
				WeightKeys.Add(key);
			
			FreeSpinKeys.Add(STR_CONST_INITIAL_SPINS);
			FreeSpinKeys.Add(STR_CONST_INITIAL_SPINS);
			
			ValueKeys.Add(STR_CONST_BONUS_GUARANTEE);
			ValueKeys.Add(STR_CONST_RESPIN_GUARANTEE);
			ValueKeys.Add(STR_CONST_JP_VALUES);
			ValueKeys.Add(STR_CONST_PROG_STRIP);
		}
		
		public override void InitMathVars()
		{
			base.InitMathVars();
			// Strip length from reel 1 of the respin group; the three respin stop methods wrap
			// their results with it, so they need this call first.
			iRespinReelStripLength = ReelProbs[(int)ReelGroups__.RESPIN][(int)ReelPositions.REEL_1].Length;
		}
		
		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			
			int i = 0;
			nRespinPrizesToAward = 0;
			nRespinJackpotsToAward = 0;
			// A fresh array each spin, so an array handed out earlier by
			// GetNumberOfRespinSymbolsToLockPerStackedReel keeps the previous spin's counts.
			nPrizesToAwardPerStackedReel = new int[4];
			// e must be a SlotEventSpinStarted: with any other type the as-casts give null and
			// reading bFreeSpin throws.
			string respinPrizeIsProg = (e as SlotEventSpinStarted).bFreeSpin ? STR_CONST_FREE_RESPIN_PRIZE_IS_PROG : STR_CONST_MAIN_RESPIN_PRIZE_IS_PROG;
		
			// choose number of reel symbols to lock
			iBitsContainingRespinResult = (e as SlotEventSpinStarted).bFreeSpin ? GetWeightTable(STR_CONST_FS_RESPIN_OUTCOME_WEIGHTS).GetWeightedRandomID() : GetWeightTable(STR_CONST_RESPIN_OUTCOME_WEIGHTS).GetWeightedRandomID();
			// The drawn ID packs per-column counts as base-5 digits, decoded by
			// GetNumberOfSymbolsToCollectForColumn; ID 37 gives columns 2, 2, 1, 0 and a total of
			// 5.
			for(i=0; i<4; i++)
			{
				nPrizesToAwardPerStackedReel[i] = GetNumberOfSymbolsToCollectForColumn(iBitsContainingRespinResult, i);				
				nRespinPrizesToAward += nPrizesToAwardPerStackedReel[i];
			}
			
			// choose number of reel symbols that are progs (jackpots)
			for(i=0; i<nRespinPrizesToAward; i++)
				nRespinJackpotsToAward += GetWeightTable(respinPrizeIsProg).GetWeightedRandomID();
		}
		
		public int GetTotalNumberOfPrizesForRespinRound()
		{
			return nRespinPrizesToAward;
		}
		
		public int GetNumberOfJacpotPrizesToAwardForRespinRound()
		{
			return nRespinJackpotsToAward;
		}
		
		public int GetNumberOfKronosPrizesToAwardForRespinRound()
		{
			// Kronos prizes are whatever the jackpot draws did not claim; each prize adds the ID
			// it drew from the SymIsProg table to the jackpot count.
			return nRespinPrizesToAward - nRespinJackpotsToAward;
		}
		
		public int[] GetNumberOfRespinSymbolsToLockPerStackedReel()
		{
			return nPrizesToAwardPerStackedReel;
		}
		
		public int GetTotalNumberOfPrizesToLockThisSpin(int nRespinsLeft, int nRemainingSymbolsToLock)
		{
			// The argument order flips when building the key: (2, 5) looks up
			// "Respin_NonBlanks_5_SpinsLeft_2".
			return GetWeightTable(CreateRespinKey(nRespinsLeft, nRemainingSymbolsToLock)).GetWeightedRandomID();
		}
		
		public int GetRespinReelStopForBlank()
		{
			// Shifts the weighted ID back one strip position with wraparound; adding the length
			// keeps the operand non-negative, so with length 20 an ID of 0 gives 19 and 7 gives 6.
			return ((GetWeightTable(STR_CONST_BLANK_RESPIN_STOPS).GetWeightedRandomID() + iOffset) + iRespinReelStripLength) % iRespinReelStripLength;
		}
		
		public int GetRespinReelStopForKronos()
		{
			return ((GetWeightTable(STR_CONST_KRONOS_RESPIN_STOPS).GetWeightedRandomID() + iOffset) + iRespinReelStripLength) % iRespinReelStripLength;
		}
		
		public int GetRespinReelStopForJackpot()
		{
			return ((GetWeightTable(STR_CONST_PROG_RESPIN_STOPS).GetWeightedRandomID() + iOffset) + iRespinReelStripLength) % iRespinReelStripLength;
		}
		
		public int[] GetBonusWheelProbs()
		{
			return GetArrayList(STR_CONST_PROG_STRIP).ToArray();
		}
		
		public int GetNextBonusWheelStop()
		{
			// Wheel positions are the ProgReelStrip entries; the result is the weighted or forced
			// ID moved back three places with wraparound.
			int iLimit = GetArrayList(STR_CONST_PROG_STRIP).Count;
			if(iCheatBonusWheelIdx == -1)
			{
				// With 10 entries, a weighted ID of 1 gives (10 - 3 + 1) % 10 = 8.
				return ((iLimit + iWheelOffset) + GetWeightTable(STR_CONST_PROG_REELSTOP_WEIGHTS).GetWeightedRandomID()) % iLimit;
			}
			else
			{
				// Maps a cheat index to a wheel ID before the same offset: cheat 1 picks ID 4, so
				// 10 entries give (7 + 4) % 10 = 1. Cheat values other than -1 and 0–4 throw.
				int[] indexMap = {0, 4, 1, 6, 3};
				return ((iLimit + iWheelOffset) + indexMap[iCheatBonusWheelIdx]) % iLimit;
			}
		}
		
		public int GetBonusWheelWinAmount(int bonusSymbolId)
		{
			// The wheel symbol ID is used directly as the index into JackpotValues.
			return GetArrayListValueAt(STR_CONST_JP_VALUES, bonusSymbolId);
		}
		
		public int GetBonusGuaranteeCredits()
		{
			return GetArrayListValueAt(STR_CONST_BONUS_GUARANTEE, 0);
		}
		
		public int GetRespinGuaranteeCredits()
		{
			return GetArrayListValueAt(STR_CONST_RESPIN_GUARANTEE, 0);
		}
		
		public void SetBonusWheelCheat(int bonusSymbolIdx)
		{
			// Stays in force for every later wheel stop until set back to -1.
			iCheatBonusWheelIdx = bonusSymbolIdx;
			
		}

		// internal helpers
		private string CreateRespinKey(int nSpinsLeft, int nSymbolsToCollect)
		{
			return "Respin_NonBlanks_" + nSymbolsToCollect + "_SpinsLeft_" + nSpinsLeft;
		}

		private int GetNumberOfSymbolsToCollectForColumn(int iBits, int iStackedReelID)
		{
			// Reads one base-5 digit per column; column 3 takes everything from 125 up with no
			// modulus, so IDs of 625 or more give it 5 or more, and any other column number gives
			// 1.
			switch(iStackedReelID)
			{
				case 0:
				{
					return iBits % 5;
				}
				case 1:
					return (iBits % 25) / 5;
				case 2:
					return (iBits % 125) / 25;
				case 3:
					return iBits / 125;
			}
			
			return 1;
		}
	}
}
