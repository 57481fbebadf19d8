/*
 * Registers reel, weight, free-spin and value table keys with the base math model, then uses those
 * tables to pick wild positions on a five-column grid. In the base game,
 * SetMysteryReplacementSymbols draws a cluster pattern and stores its cells for
 * GetBaseWildCluster. On free spins, GetFreeGameWildPositionsThisSpin draws a per-spin pattern and
 * keeps only the cells that touch wilds from earlier spins. A flat pattern index i maps to column
 * i % 5 and row i / 5 + 1.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AcornPixie
{
	/// <summary>
	/// Acorn_Pixie math model.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class AcornPixieMathModel : HydraPhantomMathModel
	{
		private const string _STR_REEL_MAIN = "Main";
		private const string _STR_REEL_FREE = "Free";

		//	WHETHER TO DO CLUSTER OR NOT
		private const string _STR_WEIGHT_DO_CLUSTER = "DoCluster";

		//	WHICH CLUSTER PATTERN
		private const string _STR_WEIGHT_CLUSTER_PATTERN = "ClusterPattern";

		// WHICH PATTERN FOR EACH FREE SPIN'S WILD REVEAL
		private const string _STR_WEIGHT_FREE_GAME_WILD_PATTERN_PREFIX = "FreeGame_Spin";
		private const string _STR_WEIGHT_FREE_GAME_WILD_PATTERN_SUFFIX = "_WildPattern";

		private const string _STR_VALUE_CLUSTER_PATTERN_PREFIX = "ClusterPattern_";

		private const string _STR_VALUE_NUM_OF_FREE_SPINS = "NumberOfFreeSpins";

		private const string _STR_VALUE_FREE_GAME_PATTERN_PREFIX = "FreeGame_Spin";
		private const string _STR_VALUE_FREE_GAME_PATTERN_SUFFIX = "_Pattern";

		private const int _INT_NUM_OF_FREE_SPINS = 7;
		private const int _INT_NUM_OF_CLUSTER_PATTERNS = 8;

		private const int _INT_NUM_OF_PATTERNS_SPIN_1 = 1;
		private const int _INT_NUM_OF_PATTERNS_SPIN_2_OR_3 = 10;
		private const int _INT_NUM_OF_PATTERNS_SPIN_4_OR_5 = 5;
		private const int _INT_NUM_OF_PATTERNS_SPIN_6_OR_7 = 3;

		private const int _INT_STARTING_FREE_POSITION = 27;

		private int _iClusterPattern;
		/// <summary>
		/// Cells of the last base-game cluster pattern. GetBaseWildCluster returns this list
		/// itself.
		/// </summary>
		private List<SlotSymbolPosition> _sspClusterPositions;

		private int _iWildRevealPattern;
		/// <summary>
		/// Flat pattern indices (0-based, five per row) revealed on earlier free spins. It is
		/// cleared only on base-game spins, so free spins build on each other.
		/// </summary>
		private List<int> _iWildRevealPositionsCheck;
		/// <summary>
		/// Positions accepted for the current free spin. It is cleared on every
		/// SetMysteryReplacementSymbols call.
		/// </summary>
		private List<SlotSymbolPosition> _sspWildRevealPositions;

		public AcornPixieMathModel()
		{
			_sspClusterPositions = new List<SlotSymbolPosition>();
			_iWildRevealPositionsCheck = new List<int>();
			_sspWildRevealPositions = new List<SlotSymbolPosition>();
			ReelProbKeys.Add(_STR_REEL_MAIN);
			ReelProbKeys.Add(_STR_REEL_FREE);

			WeightKeys.Add(_STR_WEIGHT_DO_CLUSTER);
			WeightKeys.Add(_STR_WEIGHT_CLUSTER_PATTERN);
			// Registers FreeGame_Spin1_WildPattern through FreeGame_Spin7_WildPattern.
			for (int i = 1; i <= 7; i++)
			{
				WeightKeys.Add(_STR_WEIGHT_FREE_GAME_WILD_PATTERN_PREFIX + i + _STR_WEIGHT_FREE_GAME_WILD_PATTERN_SUFFIX);
			}

			FreeSpinKeys.Add(_STR_VALUE_NUM_OF_FREE_SPINS);
			FreeSpinKeys.Add(_STR_VALUE_NUM_OF_FREE_SPINS);

			for (int j = 1; j <= 8; j++)
			{
				ValueKeys.Add(_STR_VALUE_CLUSTER_PATTERN_PREFIX + j);
			}

			// Registers the per-spin wild patterns: 1 for spin 1, 10 each for spins 2 and 3, 5
			// each for spins 4 and 5, and 3 each for spins 6 and 7, 37 in all. For example, k = 2
			// and j = 4 gives FreeGame_Spin2_Pattern4.
			for (int k = 1; k <= 7; k++)
			{
				if (k == 1)
				{
					ValueKeys.Add(_STR_VALUE_FREE_GAME_PATTERN_PREFIX + k + _STR_VALUE_FREE_GAME_PATTERN_SUFFIX + 1);
				}
				else if (k == 2 || k == 3)
				{
					for (int j = 1; j <= 10; j++)
					{
						ValueKeys.Add(_STR_VALUE_FREE_GAME_PATTERN_PREFIX + k + _STR_VALUE_FREE_GAME_PATTERN_SUFFIX + j);
					}
				}
				else if (k == 4 || k == 5)
				{
					for (int j = 1; j <= 5; j++)
					{
						ValueKeys.Add(_STR_VALUE_FREE_GAME_PATTERN_PREFIX + k + _STR_VALUE_FREE_GAME_PATTERN_SUFFIX + j);
					}
				}
				else if (k == 6 || k == 7)
				{
					for (int j = 1; j <= 3; j++)
					{
						ValueKeys.Add(_STR_VALUE_FREE_GAME_PATTERN_PREFIX + k + _STR_VALUE_FREE_GAME_PATTERN_SUFFIX + j);
					}
				}
			}
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// Runs on every spin, so the free-spin reveal list is emptied before the base class
			// builds its replacement symbols.
			_iWildRevealPattern = -1;
			_sspWildRevealPositions.Clear();
			if (!bDoingFreeSpins)
			{
				int iXFromPatternIndex, iYFromPatternIndex;
				List<int> iClusterPattern = new List<int>();

				_iClusterPattern = -1;
				_sspClusterPositions.Clear();
				_iWildRevealPositionsCheck.Clear();
				// The drawn ID is used directly as the pattern number, so ID 3 reads
				// ClusterPattern_3.
				_iClusterPattern = GetWeightTable(_STR_WEIGHT_CLUSTER_PATTERN).GetWeightedRandomID();
				iClusterPattern = GetArrayListClone(_STR_VALUE_CLUSTER_PATTERN_PREFIX + _iClusterPattern);
				for (int i = 0; i < iClusterPattern.Count; ++i)
				{
					if (iClusterPattern[i] == 1)
					{
						// For example, the cell at index 7 becomes column 2, row 2.
						iXFromPatternIndex = i % 5;
						iYFromPatternIndex = i / 5 + 1;

						_sspClusterPositions.Add(new SlotSymbolPosition(iXFromPatternIndex, iYFromPatternIndex));
					}
				}
			}
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		/// <summary>
		/// Draws this spin's pattern and accepts its marked cells. If spin 1 is not requested first
		/// after a base-game reset, the check list stays empty and later spins accept no cells.
		/// </summary>
		private void SetupWildRevealPositions(int iCurrentSpinCount)
		{
			int iXFromPatternIndex, iYFromPatternIndex;
			List<int> iWildRevealPattern = new List<int>();
			List<int> temps = new List<int>();
			bool isClusterPositionAble = false;

			_iWildRevealPattern = GetWeightTable(_STR_WEIGHT_FREE_GAME_WILD_PATTERN_PREFIX + iCurrentSpinCount + _STR_WEIGHT_FREE_GAME_WILD_PATTERN_SUFFIX).GetWeightedRandomID();
			iWildRevealPattern = GetArrayListClone(_STR_VALUE_FREE_GAME_PATTERN_PREFIX + iCurrentSpinCount + _STR_VALUE_FREE_GAME_PATTERN_SUFFIX + _iWildRevealPattern);
			for (int i = 0; i < iWildRevealPattern.Count; ++i)
			{
				if (iWildRevealPattern[i] == 1)
				{
					// Spin 1 accepts and records every marked cell, which seeds the adjacency test
					// for later spins.
					if (iCurrentSpinCount == 1)
					{
						iXFromPatternIndex = i % 5;
						iYFromPatternIndex = i / 5 + 1;
						_iWildRevealPositionsCheck.Add(i);
						_sspWildRevealPositions.Add(new SlotSymbolPosition(iXFromPatternIndex, iYFromPatternIndex));
					}
					else
					{
						// A cell is accepted if it was already revealed or touches a revealed cell
						// in any of eight directions. Because && binds tighter than ||, each
						// modulo guard applies only to the neighbour check before it. (i + 1) % 5
						// != 0 stops a column-4 cell from matching column 0 of the next row, and
						// (i - 1) % 5 != 4 does the reverse, so with 4 revealed, cell 5 does not
						// qualify through i - 1.
						isClusterPositionAble = false;
						//check clustr position
						if (_iWildRevealPositionsCheck.Contains(i)
							|| (_iWildRevealPositionsCheck.Contains(i + 1)
							&& ((i + 1) % 5) != 0
							|| (_iWildRevealPositionsCheck.Contains(i - 1)
							&& ((i - 1) % 5) != 4
							|| (_iWildRevealPositionsCheck.Contains(i - 5)
							|| (_iWildRevealPositionsCheck.Contains(i + 1 - 5)
							&& ((i + 1) % 5) != 0
							|| (_iWildRevealPositionsCheck.Contains(i - 1 - 5)
							&& ((i - 1) % 5) != 4
							|| (_iWildRevealPositionsCheck.Contains(i + 5)
							|| (_iWildRevealPositionsCheck.Contains(i + 1 + 5)
							&& ((i + 1) % 5) != 0
							|| (_iWildRevealPositionsCheck.Contains(i - 1 + 5)
							&& ((i - 1) % 5) != 4)))))))))
						{
							isClusterPositionAble = true;
						}
						if (isClusterPositionAble)
						{
							iXFromPatternIndex = i % 5;
							iYFromPatternIndex = i / 5 + 1;
							// Only new cells are staged in temps, and they join the check list
							// after the loop. A cell therefore qualifies only by touching wilds
							// from earlier spins: with 7 recorded and cells 8 and 9 both marked, 8
							// is accepted and 9 is not.
							if (!_iWildRevealPositionsCheck.Contains(i))
							{
								temps.Add(i);
							}
							_sspWildRevealPositions.Add(new SlotSymbolPosition(iXFromPatternIndex, iYFromPatternIndex));
						}
					}
				}
			}

			for (int i = 0; i < temps.Count; ++i)
			{
				_iWildRevealPositionsCheck.Add(temps[i]);
			}
		}

		/// <summary>
		/// Draws again on every call and returns true only when the weight table gives ID 1.
		/// </summary>
		public bool ShouldDoCluster()
		{
			int iWeightedRandom = GetWeightTable(_STR_WEIGHT_DO_CLUSTER).GetWeightedRandomID();
			return (iWeightedRandom == 1);
		}

		/// <summary>
		/// Returns the stored list itself, so its contents change when the next base-game
		/// SetMysteryReplacementSymbols runs.
		/// </summary>
		public List<SlotSymbolPosition> GetBaseWildCluster()
		{
			return _sspClusterPositions;
		}

		/// <summary>
		/// Runs the draw and filter, then returns the stored list. That list is cleared only in
		/// SetMysteryReplacementSymbols, so calling this twice in between appends a second set.
		/// Only spins 1 to 7 have registered keys.
		/// </summary>
		public List<SlotSymbolPosition> GetFreeGameWildPositionsThisSpin(int iCurrentFreeSpin)
		{
			SetupWildRevealPositions(iCurrentFreeSpin);
			return _sspWildRevealPositions;
		}
	}
}
