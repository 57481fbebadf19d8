/*
 * Adds a pick'em bonus and free-spin wild substitutions to the Hydra math model. The constructor
 * registers the "Main" and "Free" reel keys, the scenario weight key and the award value key, and
 * seeds the wild map. InitMathVars has to run before ppplPickemPrizes is read, because it loads
 * the pick table that the prize builder indexes. Each time ppplPickemPrizes is read, the builder
 * picks a scenario, resets and refills the free-spin count and wild map, and shuffles the prizes.
 * GetMysteryReplacementSymbol then uses that map on the free reel set.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
	public class NineSunsMathModel : HydraPhantomMathModel
	{
		#region Members

		private const string PICK_SCENARIO_SELECTION = "PickScenarioSelection";
		private const string ACHIEVEMENT_AWARD = "AchievementAward";

		/// <summary>
		/// Indexed as [scenario][pick][field]; field 0 is the prize value and field 1 its type,
		/// matching PRIZE_VALUE and PRIZE_TYPE.
		/// </summary>
		private int[][][] _iPickemPicks;

		private PhantomPickemPrizeList _ppplPickemPrizes;

		private int _iFSCount;
		/// <summary>
		/// -1 means no forced scenario; any other value is used only while IsCheatingEnabled is
		/// true.
		/// </summary>
		private int _bCheatPickemID = -1;

		/// <summary>
		/// Keys are clump indexes 0, 2 and 4; values are the symbols those clumps become as mystery
		/// replacements in free spins.
		/// </summary>
		private Dictionary<int, int> _iFSWildSymbols;

		#endregion

		#region Accessors

		public bool IsCheatingEnabled { get; set; }

		/// <summary>
		/// Every read rebuilds the list, so a second read draws a new scenario and overwrites
		/// iFSCount and the wild map.
		/// </summary>
		public PhantomPickemPrizeList ppplPickemPrizes { get { return SetupPickemPrizeList (); } }
		public int iAchievementAward { get { return GetArrayListValueAt (ACHIEVEMENT_AWARD, 0); } }

		public int iFSCount { get { return _iFSCount; } }
		public int bCheatPickemID { set { _bCheatPickemID = value; } }

		#endregion

		#region Constructor

		public NineSunsMathModel () : base()
		{
			ReelProbKeys.Add ("Main");
			ReelProbKeys.Add ("Free");
			WeightKeys.Add (PICK_SCENARIO_SELECTION);
			ValueKeys.Add (ACHIEVEMENT_AWARD);

			SetFSWildSymbols ();
		}

		#endregion

		public override void InitMathVars ()
		{
			base.InitMathVars ();

			_iPickemPicks = Loader.GetThreeDimensionalIntArray ("iPickemPicks");
		}

		public void InitFreeSpinSymbols ()
		{
			SetReelProbs (true);
		}

		protected override int GetMysteryReplacementSymbol (int iClumpIndex, int iReelSetId, int iReel)
		{
			// With NUM_OF_REELS at 5 this covers reels 1 to 3 only; the first and last reels use
			// the base replacement.
			if (iReelSetId == NineSunsSlotEnums.REEL_SET_FREE && 0 < iReel && iReel < NineSunsSlotEnums.NUM_OF_REELS - 1) {
				if (iClumpIndex == 0 || iClumpIndex == 2 || iClumpIndex == 4) {
					return _iFSWildSymbols [iClumpIndex];
				}
			}
			return base.GetMysteryReplacementSymbol (iClumpIndex, iReelSetId, iReel);
		}

		private PhantomPickemPrizeList SetupPickemPrizeList ()
		{
			_ppplPickemPrizes = new PhantomPickemPrizeList();

			// For example, a cheat id of 3 with cheating on selects scenario 3; otherwise the
			// PickScenarioSelection weight table picks the row.
			int[][] iPicks = _iPickemPicks [(-1 < _bCheatPickemID && IsCheatingEnabled) ? _bCheatPickemID : GetWeightTable (PICK_SCENARIO_SELECTION).GetWeightedRandomID ()];

			_iFSCount = 0;

			// Puts clumps 0, 2 and 4 back to A, C and E, so wilds from an earlier pick'em do not
			// carry over.
			SetFSWildSymbols ();

			for (int i = 0; i < iPicks.Length; i++) {
				// Value of the item.
				int iVal = iPicks[i][0];
				
				// Type of the item
				int iType = iPicks[i][1];

				_ppplPickemPrizes.Add( new PhantomPickemPrize( iVal, iType ) );

				//Increment FS count.
				if( iType == NineSunsSlotEnums.FS_PRIZE )
				{
					// For example, picks {5, FS}, {3, FS} and {2, WILD} give iFSCount 8, and clump
					// 2 maps to SYMBOL_WILD_C (10).
					_iFSCount += iVal;
				} else {
					_iFSWildSymbols[iVal] = GetFSSymbolWild(iVal);
				}
			}

			// Shuffle the prize list, so the order is marginally randomized.
			_ppplPickemPrizes.Shuffle ();

			// Return the prize list to the caller.
			return _ppplPickemPrizes;
		}

		private void SetFSWildSymbols ()
		{
			if(_iFSWildSymbols == null){
				_iFSWildSymbols = new Dictionary<int, int>();
				_iFSWildSymbols.Add(0, 0);
				_iFSWildSymbols.Add(2, 2);
				_iFSWildSymbols.Add(4, 4);
			}
			_iFSWildSymbols[0] = NineSunsSlotEnums.SYMBOL_A;
			_iFSWildSymbols[2] = NineSunsSlotEnums.SYMBOL_C;
			_iFSWildSymbols[4] = NineSunsSlotEnums.SYMBOL_E;
		}

		/// <summary>
		/// Maps symbols 0, 2 and 4 to their wild forms 9, 10 and 11; every other symbol gives -1.
		/// </summary>
		private int GetFSSymbolWild (int iSymbol)
		{
			switch (iSymbol) {
			case 0:
				return NineSunsSlotEnums.SYMBOL_WILD_A;
			case 2:
				return NineSunsSlotEnums.SYMBOL_WILD_C;
			case 4:
				return NineSunsSlotEnums.SYMBOL_WILD_E;
			default:
				return -1;
			}
		}
	}
}
