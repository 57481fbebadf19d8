/*
 * Scripts the dragon feature's reel stops ahead of time. Each spin start picks a losing or prize
 * outcome as a six-bit mask of reels that will show a dragon, spreads those dragons over an
 * opening spin and respins, and queues one row of six stops per spin. GetNextReelStop hands out
 * those rows for reel set 0, and other sets fall through to the base model. InitMathVars must run
 * before the first spin because placement reads the dragon positions it loads.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsOverNanjingHD
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DragonsOverNanjingHDMathModel : HydraPhantomMathModel
	{
		
		protected const string WILD_REEL = "WildDragonReel";
		protected const string WIN_TABLE = "WinTableIndex";
		protected const string FS = "FS_";
		protected const string HYPHEN = "_";
		protected const string TRIG = "Chance_BetMult_1";
		protected const string NO_AWARD = "NoAward_";
		protected const string ADDITIONAL = "AdditionalDragons";
		protected const string INITIAL = "InitialDragons";
		protected const string RESPINS = "Respins";
		protected const string WIN_SAP = "WinSAP_";
		protected const string HIGH = "High_";
		protected const string LOW = "Low_";
		protected const string MEDIUM = "Medium_";
		protected const string TOP = "Top_";
		protected const string DRAGON_POS = "DragonPos_R"; 
		protected const string LOSING_DRAGONS = "LosingDragons_"; 
		protected const string PRIZES = "Prizes";
		protected const string FS_COUNT = "FreeSpinsAwarded";
		protected const string FS_SCATTER = "FS_Scatter"; 
		protected const string JACKPOT_LEVEL = "JackpotLevel";
		protected const int REEL_COUNT = 6;//size of MP.DragonPos_R
		protected const int RELEVANT_OFFSET = -1;
		/// <summary>
		/// Rows match win-table ids 0–9, and each holds candidate reel masks where bit i set means
		/// reel i shows a dragon. For example, 28 is binary 011100, which puts dragons on reels 2,
		/// 3 and 4. Row 9 holds only 63, all six reels.
		/// </summary>
		protected int[][] iWinningWildBins = new int[][] {new int[]{56,57,58,59},
															new int[]{28,29},
															new int[]{14,46},
															new int[]{7,23,39,55},
															new int[]{60},
															new int[]{30},
															new int[]{15},
															new int[]{62},
															new int[]{31},
															new int[]{63}};
		protected int[] iPowersOfTwo = new int[] {1,2,4,8,16,32};
		

		protected string[] sProgLevel;
		protected int[] iProgBoundaries;
		protected int[] iWildCountByProg;
		protected int[] iLosingBinCategoryCount;
		private System.Collections.Generic.List<int[]> iSpinSequence;
		private int[] iWildReps;
		private long lProgAmountWon;
		protected int iFSWildReel;
		protected int iDragonReelsFinal;
		protected const int MIN_WILD_TO_RESPIN = 2;		
		protected int[][] iDragonPositions;
		private bool bIsCheating;
        private int iCheatLevel;
		private int _iCheatFinal = 0; //Binary ToggleVariable

		public DragonsOverNanjingHDMathModel() 
		{
			sProgLevel = new string[] {LOW, MEDIUM, HIGH, TOP};
			// These are the entry counts of the LosingDragons_0 to _4 tables, indexed by the
			// number of dragons shown. The losing path reads counts 1–4, so the additional-dragons
			// draw must stay within 0–2.
			iLosingBinCategoryCount = new int[] {1, 6, 15, 16, 6};
			iDragonPositions = new int[REEL_COUNT][];
			iSpinSequence = new System.Collections.Generic.List<int[]>();

			ReelProbKeys.Add("Dragon");
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");

			WeightKeys.Add(WILD_REEL);
			WeightKeys.Add(WIN_TABLE);
			for (int i = 0; REEL_COUNT > i; i++)
			{
				WeightKeys.Add(FS + WIN_TABLE + HYPHEN + i);
				ValueKeys.Add(DRAGON_POS + i);
				if (REEL_COUNT - 1 != i)
				{
					ValueKeys.Add(LOSING_DRAGONS + i);
				}
			}
			WeightKeys.Add(TRIG);
			WeightKeys.Add(FS + TRIG);
			WeightKeys.Add(NO_AWARD + ADDITIONAL);
			WeightKeys.Add(NO_AWARD + INITIAL);
			WeightKeys.Add(NO_AWARD + RESPINS);
			WeightKeys.Add(WIN_SAP + HIGH + RESPINS);
			WeightKeys.Add(WIN_SAP + LOW + RESPINS);
			WeightKeys.Add(WIN_SAP + TOP + RESPINS);
			WeightKeys.Add(WIN_SAP + MEDIUM + RESPINS);
			FreeSpinKeys.Add(FS_COUNT);
			FreeSpinKeys.Add(FS_COUNT);
			ValueKeys.Add(PRIZES);
			ValueKeys.Add(FS_SCATTER);
			ValueKeys.Add(JACKPOT_LEVEL);
		}

		public override void InitMathVars()
		{
			base.InitMathVars();
			for (int iReel = 0; REEL_COUNT > iReel; iReel++)
			{
				// This runs after the base loads its tables. DragonPos_R values sit one above the
				// stop index they mark, which is why readers add RELEVANT_OFFSET (−1).
				iDragonPositions[iReel] = GetArrayList(DRAGON_POS + iReel).ToArray();
			}
		}

		public long GetProgAmmountWon() 
		{
			return lProgAmountWon;
		}

		/// <summary>
		/// Redraws stops on ReelProbs[0], the Dragon set, until the stop is not a dragon position
		/// minus 1. If every stop of a reel is a dragon position, the loop never ends.
		/// </summary>
		protected int GetNonDragonStop(int iReel)
		{
			int iStop;
			bool bIsDragon;
			do 
			{
				bIsDragon = false;
				iStop = SDRandomSingleton.Instance.IntRange(0, ReelProbs[0][iReel].Length);
				foreach(int iDragonStop in iDragonPositions[iReel])
				{
					if (iStop == iDragonStop + RELEVANT_OFFSET)
					{
						bIsDragon = true;
						break;
					}
				}
			}
			while(bIsDragon);
			return iStop;
		}

		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			string wintable = "None";
			int iTableIdx = 0;
			int jackpot = 0;
			int count = 0;
			int bins = 0;
			int reps;
			// Free spins pick the wild reel first and use a per-reel table counted from the right,
			// so wild reel 1 uses FS_WinTableIndex_4. Base spins use −1 for "no wild reel".
			bool isFreeSpin = (e as SlotEventSpinStarted).bFreeSpin;
			if (isFreeSpin)
			{
				iFSWildReel = GetWeightTable(WILD_REEL).GetWeightedRandomID();
				if (1 == GetWeightTable(FS + TRIG).GetWeightedRandomID())
				{
					wintable = FS + WIN_TABLE + HYPHEN + (REEL_COUNT - 1 - iFSWildReel);
				}
			}
			else
			{
				iFSWildReel = RELEVANT_OFFSET;	
				if (1 == GetWeightTable(TRIG).GetWeightedRandomID())
				{
					wintable = WIN_TABLE;
				}
			}	
			// Because && binds tighter, this reads (no trigger and no level cheat) or a
			// final-dragon cheat is set. The final-dragon cheat therefore wins over a level cheat.
			// A level cheat with no trigger takes the prize branch with iCheatLevel, which must
			// lie in 0–9.
			if ("None" == wintable && !bIsCheating || 0 < iCheatFinal)
			{
				lProgAmountWon = 0;
				if (0 < iCheatFinal)
				{
					bins = _iCheatFinal;
					do
					{
						reps = GetWeightTable(NO_AWARD + RESPINS).GetWeightedRandomID();
					}
					while(reps < 1);
					
					// Counts the set bits of the mask; toggling reels 0 and 2 gives 5, a count of
					// 2. The mask is consumed here, and a single dragon is turned into none.
					count = ((_iCheatFinal >> 5) & 1) + 
						((_iCheatFinal >> 4) & 1) + 
						((_iCheatFinal >> 3) & 1) +
						((_iCheatFinal >> 2) & 1) +
						((_iCheatFinal >> 1) & 1) +
						((_iCheatFinal >> 0) & 1);
					_iCheatFinal = 0;
					if (1 == count)//Cheat only one dragon
					{
						bins = 0;
						count = 0;
						reps = 0;
					}
					
				}
				else if (0 == GetWeightTable(NO_AWARD + INITIAL).GetWeightedRandomID())
				{
					bins = 0;
					count = 0;
					reps = 0;
				}
				else
				{
					reps = GetWeightTable(NO_AWARD + RESPINS).GetWeightedRandomID();
					
					int addDragons;
					if (0 == reps)
					{
						count = 1;
					}
					else
					{
						addDragons = GetWeightTable(NO_AWARD + ADDITIONAL).GetWeightedRandomID();
						count = 2 + addDragons;
					}
					int idx;
					int numBins = iLosingBinCategoryCount[count];
					idx = SDRandomSingleton.Instance.IntRange(0, numBins);
					bins = GetArrayListValueAt(LOSING_DRAGONS + count, idx);

					
					// In a free spin, this steps cyclically from idx until an entry has the wild
					// reel's bit set, so the wild reel shows a dragon where the table allows.
					// After numBins − 1 tries it keeps the last entry read.
					for (int j = 1; j < numBins && (isFreeSpin && ((bins >> iFSWildReel) & 1) == 0); j++)
					{
						bins = GetArrayListValueAt(LOSING_DRAGONS + count, (idx + j) % numBins);
					}
				}
			}
			else
			{
				iTableIdx = bIsCheating ? iCheatLevel : GetWeightTable(wintable).GetWeightedRandomID();

				lProgAmountWon = GetArrayListValueAt(PRIZES, iTableIdx);

				bins = iWinningWildBins[iTableIdx][SDRandomSingleton.Instance.IntRange(0, iWinningWildBins[iTableIdx].Length)];
				jackpot = GetArrayListValueAt(JACKPOT_LEVEL, iTableIdx);

				for (int i = 0; REEL_COUNT > i; i++)
				{
					count += bins >> i & 1;
				}
				// JackpotLevel values must lie in 3–6 to index LOW to TOP; a level of 3 reads
				// WinSAP_Low_Respins.
				reps = GetWeightTable(WIN_SAP + sProgLevel[jackpot - 3] + RESPINS).GetWeightedRandomID();
			}
			// Splits count dragons over reps + 1 spins: the first spin gets up to 2, each later
			// spin 1, and any remainder goes to random spins. For example, count 5 with reps 2
			// gives [2,1,1], then one extra, e.g. [2,2,1].
			iWildReps = new int[reps + 1];
			int j0;
			iWildReps[j0 = 0] = count < MIN_WILD_TO_RESPIN ? count : MIN_WILD_TO_RESPIN;//#HARDCODED only 2 wild bins can be the response to the first pull
			count -= iWildReps[0];
			for (int j = 1; j < iWildReps.Length && 0 < count; count--, j++)
			{
				iWildReps[j] = 1;
			}
			for (; 0 < count; count--)
			{
				iWildReps[SDRandomSingleton.Instance.IntRange(0, iWildReps.Length)]++;
			}
			bool firstTime = isFreeSpin;
			iPowersOfTwo = new int[] {1,2,4,8,16,32};
			int r;
			// The loop stops at the first spin with no dragons, so j0 ends as the number of dragon
			// spins queued. Each spin walks reels 5 down to 0 through a partial shuffle of
			// iPowersOfTwo, taking a reel only while its bit is still in bins. A taken bit is
			// removed, so no later spin reuses that reel. On a free spin the wild reel is tried
			// first.
			for (j0 = 0; j0 < iWildReps.Length && 0 < iWildReps[j0]; j0++)
			{
				int[] dummypos = new int[REEL_COUNT];
				count = iWildReps[j0];
				iWildReps[j0] = 0;
				int result = 0;
				for (int i = (REEL_COUNT - 1); 0 <= i && 0 < count; i--)
				{
					if (firstTime)
					{
						r = iFSWildReel;
						firstTime = false;
					}
						else
					{
						r = SDRandomSingleton.Instance.IntRange(0, i);
					}
					int temp = iPowersOfTwo[r];
					iPowersOfTwo[r] = iPowersOfTwo[i];
					iPowersOfTwo[i] = temp;
					if (0 < (bins & temp))
					{
						count--;
						result |= temp;
						bins -= temp;
					}
				}
				for (int i = 0; REEL_COUNT > i; i++)
				{
					if ((result & 1 << i) > 0)
					{
						dummypos[i] = iDragonPositions[i][SDRandomSingleton.Instance.IntRange(0, iDragonPositions[i].Length)] + RELEVANT_OFFSET;
					}
						else
					{
						dummypos[i] = GetNonDragonStop(i);
					}
				}
				iSpinSequence.Add(dummypos);
			}
			// Adds a closing dragon-free spin after respins unless row 9 (all six reels) was won.
			// It is also added when no dragon spin was queued.
			if ((0 < reps && iTableIdx != 9) || 0 == j0)
			{
				int[] dummypos = new int[REEL_COUNT];
				for (int i = 0; REEL_COUNT > i; i++)
				{
					dummypos[i] = GetNonDragonStop(i);
				}
				iSpinSequence.Add(dummypos);
			}
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			
			if (DragonsOverNanjingHDEnum.REEL_SET_TRANSPARENT_DRGS == iReelSetId)
			{
				 // Row 0 must exist when this is called. Reading reel 5 removes the row, so each
				 // row must be read through its last reel before the next spin's row is reached.
				 int iJustRemove = iSpinSequence[0][iReel];
				if (iReel == REEL_COUNT - 1)
				{
					if (0 < iSpinSequence.Count)
					{
						iSpinSequence.RemoveAt(0);
					}
				}
				return iJustRemove;
			}
			else
			{
				return base.GetNextReelStop(iReelSetId, iReel);
			}
		}

		public long GetProgressivePayOut(int p)
		{
			return GetArrayListValueAt(PRIZES, p);
		}
		public int GetReelNumberWildDragonOn()
		{
			return iFSWildReel;
		}

		public void CheatProgLevel(int iLevel)
		{
			bIsCheating = true;
			iCheatLevel = iLevel;
		}

		public void DisableDragonCheating()
		{
			bIsCheating = false;
		}

		public int[] GetFreeSpinScatterPayArray()
		{
			return GetArrayList(FS_SCATTER).ToArray();
		}

		public int iCheatFinal{get{return _iCheatFinal;}}
		public void ToggleFinalDragonCheat(int iReel)
		{
			// XOR flips one reel's bit, so toggling the same reel twice removes it again.
			_iCheatFinal = _iCheatFinal ^ (1<<iReel);
		}
	}
}
