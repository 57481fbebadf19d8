using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class HeidisBierHausMathModel : HydraPhantomMathModel 
	{
		private int _iCheatWheelIndex = -1;
		private int _iCheatRevealSymbol = -1;
		public bool _JackpotAwarded;

		// Details the mystery indexes for replacing mystery symbols on game load.
		private const string MYSTERY_INDEX = "MysteryIndex";
		private const string MYSTERY_INDEX_FS = "MysteryIndex_FS";

		// Details replacement details for each reel
		private const string MYSTERY_REPLACEMENT = "MysteryReplacement";
		private const string MYSTERY_REPLACEMENT_FS = "MysteryReplacement_FS";
		private const string MYSTERY_REPLACEMENT_PREFIX = "MysteryReplacement_";
		private const string MYSTERY_REPLACEMENT_FS_PREFIX = "MysteryReplacement_FS_";
		// Example: MysteryReplacement_0, MysteryReplacement_0_0, MysteryReplacement_0_1,..., 

		// Tapper related getting target reel index for fg trigger tap animation
		private const string TAPPER = "Tapper";
		private const string TAPPER_FS = "Tapper_FS";
		private const string TAPPER_FS_FIRST_SPIN = "Tapper_FS_FirstSpin";
		// Used by getting spin when a reel will being free game
		private const string TAPPER_SPIN = "TapperSpin";

		// This post appends "_#" where # is a number 0 thru 14 indicating true for level, false otherwise.
		private const string WHEEL_WEIGHTS_PREFIX = "WheelIndex_";
		private const string WHEEL_FREE_SPINS = "Extra_FreeSpinsAwarded";
		private const string WHEEL_PRIZES = "WheelValues";
		private int[] _iWheelValues;

		// Hans wilds when free spin and free spins
		private const string HANS_WILDS = "HansWildsAwarded";
		private const string HANS_SPINS_COUNT = "HansSpinsAwarded";

		// This post appends "_#" where # is a number 0 thru number of reel indicating true for index, false otherwise.
		private const string TAPPED_REEL_PREFIX = "TappedReel_";

		private const int HEIDIS_BONUS = 201;
		private const int HANS_BONUS = 202;
		private const int ACCORDION_BONUS = 203;
		private const int PRETZEL_BONUS = 204;
		private const int EXTRASPIN = 205;
		private const int HANS_WILD = 206;
		private const string JACKPOTS = "Jackpots";
		private int _iWheelState;

		private bool IsNextBottom = false;

		private int _iMysteryIndex_BG, _iMysteryIndex_FS;
		private int _iSelectedAssignment_BG, _iSelectedAssignment_FS;

		public bool IsCheatingEnabled { get; set; }
		public int CheatWheelIndex
		{
			get { return this.IsCheatingEnabled ? _iCheatWheelIndex : -1; }
			set { _iCheatWheelIndex = value; }
		}

		public int CheatRevealSymbol
		{
			get { return this._iCheatRevealSymbol; }
			set { _iCheatRevealSymbol = value; }
		}
		
		public HeidisBierHausMathModel()
		{
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");

			WeightKeys.Add(MYSTERY_INDEX);
			WeightKeys.Add(MYSTERY_INDEX_FS);
			WeightKeys.Add(MYSTERY_REPLACEMENT);
			WeightKeys.Add(MYSTERY_REPLACEMENT_FS);

			for (int i = 0; i < 6; i++)
			{
				// Base game reel 5 has replacement tables 0 to 9, and the other reels have 0 to
				// 19; the free game tables have only 0 and 1.
				int limit = i == 5 ? 9 : 19;
				ValueKeys.Add(MYSTERY_REPLACEMENT_PREFIX + i);

				for (int j = 0; j <= limit; j++)
				{
					ValueKeys.Add(MYSTERY_REPLACEMENT_PREFIX + i + "_" + j);
				}
			}

			for (int i = 0; i < 6; i++)
			{
				ValueKeys.Add(MYSTERY_REPLACEMENT_FS_PREFIX + i);

				for (int j = 0; j <= 1; j++)
				{
					ValueKeys.Add(MYSTERY_REPLACEMENT_FS_PREFIX + i + "_" + j);
				}
			}

			_iWheelState = 0;
			for (int i = 0; i < 15; i++)
			{
				WeightKeys.Add(WHEEL_WEIGHTS_PREFIX + i);
			}
			WeightKeys.Add(WHEEL_FREE_SPINS);
			ValueKeys.Add(WHEEL_PRIZES);

			ValueKeys.Add(JACKPOTS);
			
			WeightKeys.Add(TAPPER);
			WeightKeys.Add(TAPPER_FS);
			WeightKeys.Add(TAPPER_FS_FIRST_SPIN);
			WeightKeys.Add(TAPPER_SPIN);
			for (int i = 0; i <= 5; i++)
			{
				ValueKeys.Add(TAPPED_REEL_PREFIX + i);
			}

			WeightKeys.Add(HANS_WILDS);
			ValueKeys.Add(HANS_SPINS_COUNT);


			// The key is added twice, so it appears twice in FreeSpinKeys.
			FreeSpinKeys.Add("FreeSpinsAwarded");
			FreeSpinKeys.Add("FreeSpinsAwarded");
		}

		public override void InitMathVars()
		{
			base.InitMathVars();
			PopulateWheelValuesFromTable();
			_JackpotAwarded = false;
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			_iMysteryIndex_BG = this.GetWeightTable(MYSTERY_INDEX).GetWeightedRandomID();
			_iMysteryIndex_FS = this.GetWeightTable(MYSTERY_INDEX_FS).GetWeightedRandomID();
			//Picking which assignment to use
			_iSelectedAssignment_BG = this.GetWeightTable(MYSTERY_REPLACEMENT).GetWeightedRandomID();
			_iSelectedAssignment_FS = this.GetWeightTable(MYSTERY_REPLACEMENT_FS).GetWeightedRandomID();

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins); //Popluate all the symbols
		}

		// This method has been overridden to implement the replacemnts for the mystery symbols
		// using value and weight pairs from the two new tables.
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			int iSymbol;

			// Only clump indexes 20 to 31 are mystery symbols handled here; all others go to the
			// base class.
			if (iClumpIndex < 32 && iClumpIndex >= 20)
			{
				if (this.IsCheatingEnabled && _iCheatRevealSymbol > -1)
				{
					// Symbols 0, 2, 16 and 18 are top halves of two-cell symbols. The next call
					// returns the matching bottom half, which is the symbol index plus one.
					if (IsNextBottom)
					{
						IsNextBottom = false;
						return _iCheatRevealSymbol + 1;
					}
					if (_iCheatRevealSymbol == 0 || _iCheatRevealSymbol == 2 || _iCheatRevealSymbol == 16 ||
						 _iCheatRevealSymbol == 18)
					{
						IsNextBottom = true;
					}
					return _iCheatRevealSymbol;
				}

				if (iReelSetId == 0)
				{
					// Mystery index 13 means a per-reel assignment; the assignment picks a table,
					// and the table gives a symbol for each clump (clump - 20).
					if (_iMysteryIndex_BG == 13)
					{
						iSymbol = GetArrayListValueAt(MYSTERY_REPLACEMENT_PREFIX + iReel + "_"
							+ GetArrayListValueAt(MYSTERY_REPLACEMENT_PREFIX + iReel, _iSelectedAssignment_BG), iClumpIndex - 20);
					}
					else if (_iMysteryIndex_BG == 0)
					{
						// Indexes 0 and 1 stand for two-cell symbols, so they alternate top and
						// bottom halves by clump parity. For example, index 1 gives symbol 2 on
						// even clumps and 3 on odd clumps.
						iSymbol = iClumpIndex % 2 == 0 ? 0 : 1;
					}
					else if (_iMysteryIndex_BG == 1)
					{
						iSymbol = iClumpIndex % 2 == 0 ? 2 : 3;
					}
					else
					{
						// Other indexes map to single symbols shifted by two. For example, index 5
						// gives symbol 7.
						iSymbol = _iMysteryIndex_BG + 2;
					}
				}
				else
				{
					if (_iMysteryIndex_FS == 13)
					{
						iSymbol = GetArrayListValueAt(MYSTERY_REPLACEMENT_FS_PREFIX + iReel + "_"
							+ GetArrayListValueAt(MYSTERY_REPLACEMENT_FS_PREFIX + iReel, _iSelectedAssignment_FS), iClumpIndex - 20);
					}
					else if (_iMysteryIndex_FS == 0)
					{
						iSymbol = iClumpIndex % 2 == 0 ? 0 : 1;
					}
					else if (_iMysteryIndex_FS == 1)
					{
						iSymbol = iClumpIndex % 2 == 0 ? 2 : 3;
					}
					else
					{
						iSymbol = _iMysteryIndex_FS + 2;
					}
				}
				
			}
			else
			{
				iSymbol = base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
			}

			return iSymbol;
		}

		public int GetGuaranteedFreeSpinsBonusAward()
		{
			return 250;
		}

		public int[] GetWheelValues()
		{
			return _iWheelValues;
		}

		protected void PopulateWheelValuesFromTable()
		{
			int size = Loader.GetValueTable(WHEEL_PRIZES).Count;
			_iWheelValues = new int[size];
			for (int i = 0; i < size; i++)
			{
				_iWheelValues[i] = (int)Loader.GetValueTable(WHEEL_PRIZES)[i];
			}
		}

		private int GetCheatWheelStop(int iCheatWheelIndex)
		{
			int iMoneyOffset = -1;
			// The cheat index is an offset from HEIDIS_BONUS (0 means 201, and so on). An index
			// outside 0 to 5 gives -1.
			switch (HEIDIS_BONUS + iCheatWheelIndex)
			{
				case HEIDIS_BONUS:
					iMoneyOffset = 0;
					break;
				case HANS_BONUS:
					iMoneyOffset = 6;
					break;
				case ACCORDION_BONUS:
					iMoneyOffset = 3;
					break;
				case PRETZEL_BONUS:
					iMoneyOffset = 9;
					break;
				case EXTRASPIN:
					iMoneyOffset = 2;
					break;
				case HANS_WILD:
					iMoneyOffset = 1;
					break;
			}

			return iMoneyOffset;
		}

		public int GetWheelStop()
		{
			// The wheel state chooses one of the 15 weight tables, so it has to stay between 0 and
			// 14.
			int iStop = _iCheatWheelIndex > -1 ? GetCheatWheelStop(_iCheatWheelIndex) : this.GetWeightTable(WHEEL_WEIGHTS_PREFIX + _iWheelState).GetWeightedRandomID();
			// Stops 0, 3, 6 and 9 are jackpot slots; any other stop resets the state.
			if (iStop == 0 || iStop == 3 || iStop == 6 || iStop == 9)
			{
				//Do accumulate logic
				_iWheelState += (int)Math.Pow(2, (4 - (_iWheelValues[iStop] - 200)));
				_JackpotAwarded = true;
			}
			else
			{
				_iWheelState = 0;
			}
			return iStop;
		}

		public bool DidWinJackpots()
		{
			return _JackpotAwarded;
		}

		public int getJackpotValue(int iJackpotIndex)
		{
			// Jackpot indexes are bonus ids, 201 and up, so subtracting HEIDIS_BONUS gives a table
			// position starting at 0.
			return GetArrayListValueAt(JACKPOTS, iJackpotIndex - HEIDIS_BONUS);
		}

		public int getExtraFreeSpins()
		{
			return (int)this.GetWeightTable(WHEEL_FREE_SPINS).GetWeightedRandomID();
		}

		public bool[] GetActiveTaps(bool bDoingFreeSpins)
		{
			bool[] bTapPos = new bool[6];

			int iTapSetID;
			if (!bDoingFreeSpins)
			{
				iTapSetID = this.GetWeightTable(TAPPER).GetWeightedRandomID();
			}
			else
			{
				iTapSetID = this.GetWeightTable(TAPPER_FS).GetWeightedRandomID();
			}

			for (int i = 0; i < 6; i++)
			{
				// The chosen tap set is a column index across the six TappedReel tables; a value
				// of 1 means that reel is tapped.
				bTapPos[i] = GetArrayListValueAt(TAPPED_REEL_PREFIX + i, iTapSetID) == 1 ? true : false;
			}

			return bTapPos;
		}

		public int GetGuaranteedActiveTapsSpin()
		{
			return this.GetWeightTable(TAPPER_SPIN).GetWeightedRandomID();
		}

		public bool[] GetGuaranteedActiveTaps()
		{
			bool[] bTapPos = new bool[6];

			int iTapSetID = this.GetWeightTable(TAPPER_FS_FIRST_SPIN).GetWeightedRandomID();

			for (int i = 0; i < 6; i++)
			{
				bTapPos[i] = GetArrayListValueAt(TAPPED_REEL_PREFIX + i, iTapSetID) == 1 ? true : false;
			}

			return bTapPos;
		}

		public int GetNumberOfHansWilds()
		{
			return this.GetWeightTable(HANS_WILDS).GetWeightedRandomID();
		}

		/// <summary>
		/// Returns a boolean array where a true means that particular spin
		/// will contain Hans Wilds.
		/// </summary>
		/// <param name="iNumberOfFreeSpins">Total number of free spins awarded.</param>
		/// <returns>Boolean Array the length of the spins awarded where true marks lock spins.</returns>
		public bool[] GetHansSpins(int iNumberOfFreeSpins)
		{
			// Marks exactly three distinct spins, so iNumberOfFreeSpins must be at least 3.
			bool[] bHanSpins = new bool[iNumberOfFreeSpins];
		
			// Deigning values to spins to find a unique index so we can remove the
			// indexes as we pull them from the list easily.
			PhantomWeightTable weightTable = new PhantomWeightTable(null);
			for (int i = 0; i < iNumberOfFreeSpins; i++)
			{
				weightTable.AddWeightPair(i, 1);
			}
			for (int i = 0; i < 3; ++i)
			{
				int iRandomValue = weightTable.GetWeightedRandomID();
				bHanSpins[iRandomValue] = true;
				weightTable.RemoveWeight(iRandomValue);
			}

			return bHanSpins;
		}

		public List<SlotSymbolPosition> GenerateHansWildsLocations(bool[][] bCurrentLockWildPositions)
		{
			List<SlotSymbolPosition> positions = new List<SlotSymbolPosition>();

			// Designing a pairing of a unique index to each reel row combo
			PhantomWeightTable weightTable = new PhantomWeightTable(null);
			for (int i = 0; i < 6; i++)
			{
				for (int j = 0; j < 6; j++)
				{
					if (!bCurrentLockWildPositions[i][j])
					{
						// Each free cell is encoded as reel * 6 + row. For example, reel 2, row 4
						// gives 16. Cells that are already locked are left out, so no wild lands
						// on them.
						weightTable.AddWeightPair(i * 6 + j, 1);
					}
				}
			}

			// Use the column numbers to makes high and low indexes which correspond
			// to x and y values.
			for (int i = 0, iHanWilds = GetNumberOfHansWilds(); i < iHanWilds; ++i)
			{
				int iRandom = weightTable.GetWeightedRandomID();
				int high = iRandom / 6;
				int low = iRandom % 6;
				// Decoding the id gives reel = high and row = low, passed as (row, reel). The row
				// here starts at 0.
				positions.Add(new SlotSymbolPosition(low, high));
				weightTable.RemoveWeight(iRandom);
			}
			return positions;
		}

	}
}
