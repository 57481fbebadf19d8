/*
 * Tracks wild positions on a 20-cell grid of five reels and four rows and turns them into reel
 * stops and symbol replacements for a slot math model. Cell ids run 0–19 row by row, so the reel
 * is id % 5 and rows count 1–4. On each spin, SetMysteryReplacementSymbols first moves every
 * inferno wild one cell in a shared weighted direction and leaves frozen wilds in place, then may
 * add a new wild drawn from weighted tables. GetNextReelStop then aims reel set 4 at the chosen
 * cell, and GetMysteryReplacementSymbol swaps in the bonus symbol on the second pass that finds
 * four or more wilds. In free spins each reel has its own inferno or frozen mode, flipped one reel
 * at a time by AdvanceFSReelState, and UpdateFreeSpinReelProbs rebuilds reel sets 2 and 3 from
 * those modes.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WannaBeStartinSomethinOne
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class WannaBeStartinSomethinOneMathModel : HydraPhantomMathModel
	{
		/// <summary>
		/// Reel-probability keys registered in the constructor; the two free-spin keys are also
		/// read directly by UpdateFreeSpinReelProbs.
		/// </summary>
		private const string STR_CONST_BASE_FROZEN = "BaseFrozen";
		private const string STR_CONST_BASE_INFERNO = "BaseInferno";
		private const string STR_CONST_FS_FROZEN = "FSFrozen";
		private const string STR_CONST_FS_INFERNO = "FSInferno";
		private const string STR_CONST_OVERLAY = "Overlay";
		
		/// <summary>
		/// Weight table, keyed by cell id 0–19, used for every free-spin wild add of either type
		/// and for the bonus landing cell.
		/// </summary>
		private const string STR_CONST_FREESPIN_INFERNO_WILD_ADDED_POSITION = "FreeSpinInfernoWildToAddPosition";
		
		/// <summary>
		/// Value key whose entry at index 0 gives the cell of the single wild each base round
		/// starts with.
		/// </summary>
		private const string STR_CONST_STARTING_FROZEN_WILD_POSITION = "StartingFrozenWildPosition";
		
		/// <summary>
		/// Cells on the 5×4 grid; the adding and removal loops treat ids outside
		/// 0..NUM_SYMBOL_POSITIONS−1 as off-grid.
		/// </summary>
		private const int NUM_SYMBOL_POSITIONS = 20;
		/// <summary>
		/// Wild count at which a base-game add becomes a bonus trigger instead of a new wild; it is
		/// also the last count GetInfernoRoamWeightKeys maps to a key set.
		/// </summary>
		private const int MAX_NUM_WILDS = 4;
		
		/// <summary>
		/// Index of the last free-spin reel whose mode was flipped. -1 means none yet, and
		/// AdvanceFSReelState stops at 4, so the range is -1..4.
		/// </summary>
		private int iFSChangedReelCounter = -1;
		
		/// <summary>
		/// Whether this base spin adds a wild, decided by WillAdvanceWildState. It is forced false
		/// in free spins, where bAdvanceFSWildState plays that part for GetNextReelStop.
		/// </summary>
		private bool bAdvanceWildState = false;
		private bool bGameStateIsInferno = false;
		/// <summary>
		/// Stays false until the first SetMysteryReplacementSymbols call, which only sets it, so
		/// wild movement starts on the second call.
		/// </summary>
		private bool bAfterFirstSpin = false;
		/// <summary>
		/// Set by AddNextWild when a base-game add finds four or more wilds; only the free-spin
		/// branch of SetMysteryReplacementSymbols clears it.
		/// </summary>
		private bool bTriggerBonus = false;
		/// <summary>
		/// Set by the first replacement pass that sees four or more wilds; the next such pass then
		/// sets bShowBonusSymbol, so the bonus symbol appears one spin later.
		/// </summary>
		private bool bDummySpinIsOver = false;
		private bool bAdvanceFSWildState = false;
		private bool bShowBonusSymbol = false;
		/// <summary>
		/// Type of the most recently added wild. GetNextReelStop uses it to choose between the
		/// random inferno cell and the newest frozen wild as its target.
		/// </summary>
		private bool bLastWildAddedWasInferno = false;

		/// <summary>
		/// Indexed by wild count minus one, so these tables cover adds made with one to three wilds
		/// already on the grid; each table weights target cells.
		/// </summary>
		string[] strBaseFrozenWildAddedPositionWeights = {"Base2ndFrozenWildToAddPosition",
												"Base3rdFrozenWildToAddPosition",
												"Base4thFrozenWildToAddPosition"};

		string[] strBaseInfernoWildAddedPositionWeights = {"Base2ndInfernoWildToAddPosition",
												"Base3rdInfernoWildToAddPosition",
												"Base4thInfernoWildToAddPosition"};

		/// <summary>
		/// Indexed by wild count minus one (0..3). WillAdvanceWildState treats a weighted result of
		/// 1 from these tables as adding a wild.
		/// </summary>
		string[] strWillAddMoreFrozenWildsWeights = {"BaseWillAdd2ndFrozenWild",
												"BaseWillAdd3rdFrozenWild",
												"BaseWillAdd4thFrozenWild",
												"BaseWillStartFrozenFreeSpins"};

		string[] strWillAddMoreInfernoWildsWeights = {"BaseWillAdd2ndInfernoWild",
												"BaseWillAdd3rdInfernoWild",
												"BaseWillAdd4thInfernoWild",
												"BaseWillStartInfernoFreeSpins"};

		/// <summary>
		/// Move-weight arrays are indexed by an inferno wild's cell id (0..19), and each named
		/// table weights the four roam directions 0..3 for a wild in that cell;
		/// GetInfernoRoamWeightKeys picks the array.
		/// </summary>
		string[] strBaseInferno_1Wild_MoveWeights = {"BaseInfernoMoveWeights_1Wild_Position0",
												"BaseInfernoMoveWeights_1Wild_Position1",
												"BaseInfernoMoveWeights_1Wild_Position2",
												"BaseInfernoMoveWeights_1Wild_Position3",
												"BaseInfernoMoveWeights_1Wild_Position4",
												"BaseInfernoMoveWeights_1Wild_Position5",
												"BaseInfernoMoveWeights_1Wild_Position6",
												"BaseInfernoMoveWeights_1Wild_Position7",
												"BaseInfernoMoveWeights_1Wild_Position8",
												"BaseInfernoMoveWeights_1Wild_Position9",
												"BaseInfernoMoveWeights_1Wild_Position10",
												"BaseInfernoMoveWeights_1Wild_Position11",
												"BaseInfernoMoveWeights_1Wild_Position12",
												"BaseInfernoMoveWeights_1Wild_Position13",
												"BaseInfernoMoveWeights_1Wild_Position14",
												"BaseInfernoMoveWeights_1Wild_Position15",
												"BaseInfernoMoveWeights_1Wild_Position16",
												"BaseInfernoMoveWeights_1Wild_Position17",
												"BaseInfernoMoveWeights_1Wild_Position18",
												"BaseInfernoMoveWeights_1Wild_Position19"};

		string[] strBaseInferno_2Wilds_MoveWeights = {"BaseInfernoMoveWeights_2 wilds_Position0",
												"BaseInfernoMoveWeights_2 wilds_Position1",
												"BaseInfernoMoveWeights_2 wilds_Position2",
												"BaseInfernoMoveWeights_2 wilds_Position3",
												"BaseInfernoMoveWeights_2 wilds_Position4",
												"BaseInfernoMoveWeights_2 wilds_Position5",
												"BaseInfernoMoveWeights_2 wilds_Position6",
												"BaseInfernoMoveWeights_2 wilds_Position7",
												"BaseInfernoMoveWeights_2 wilds_Position8",
												"BaseInfernoMoveWeights_2 wilds_Position9",
												"BaseInfernoMoveWeights_2 wilds_Position10",
												"BaseInfernoMoveWeights_2 wilds_Position11",
												"BaseInfernoMoveWeights_2 wilds_Position12",
												"BaseInfernoMoveWeights_2 wilds_Position13",
												"BaseInfernoMoveWeights_2 wilds_Position14",
												"BaseInfernoMoveWeights_2 wilds_Position15",
												"BaseInfernoMoveWeights_2 wilds_Position16",
												"BaseInfernoMoveWeights_2 wilds_Position17",
												"BaseInfernoMoveWeights_2 wilds_Position18",
												"BaseInfernoMoveWeights_2 wilds_Position19"};

		string[] strBaseInferno_3Wilds_MoveWeights = {"BaseInfernoMoveWeights_3 wilds_Position0",
												"BaseInfernoMoveWeights_3 wilds_Position1",
												"BaseInfernoMoveWeights_3 wilds_Position2",
												"BaseInfernoMoveWeights_3 wilds_Position3",
												"BaseInfernoMoveWeights_3 wilds_Position4",
												"BaseInfernoMoveWeights_3 wilds_Position5",
												"BaseInfernoMoveWeights_3 wilds_Position6",
												"BaseInfernoMoveWeights_3 wilds_Position7",
												"BaseInfernoMoveWeights_3 wilds_Position8",
												"BaseInfernoMoveWeights_3 wilds_Position9",
												"BaseInfernoMoveWeights_3 wilds_Position10",
												"BaseInfernoMoveWeights_3 wilds_Position11",
												"BaseInfernoMoveWeights_3 wilds_Position12",
												"BaseInfernoMoveWeights_3 wilds_Position13",
												"BaseInfernoMoveWeights_3 wilds_Position14",
												"BaseInfernoMoveWeights_3 wilds_Position15",
												"BaseInfernoMoveWeights_3 wilds_Position16",
												"BaseInfernoMoveWeights_3 wilds_Position17",
												"BaseInfernoMoveWeights_3 wilds_Position18",
												"BaseInfernoMoveWeights_3 wilds_Position19"};

		string[] strBaseInferno_4Wilds_MoveWeights = {"BaseInfernoMoveWeights_4 wilds_Position0",
												"BaseInfernoMoveWeights_4 wilds_Position1",
												"BaseInfernoMoveWeights_4 wilds_Position2",
												"BaseInfernoMoveWeights_4 wilds_Position3",
												"BaseInfernoMoveWeights_4 wilds_Position4",
												"BaseInfernoMoveWeights_4 wilds_Position5",
												"BaseInfernoMoveWeights_4 wilds_Position6",
												"BaseInfernoMoveWeights_4 wilds_Position7",
												"BaseInfernoMoveWeights_4 wilds_Position8",
												"BaseInfernoMoveWeights_4 wilds_Position9",
												"BaseInfernoMoveWeights_4 wilds_Position10",
												"BaseInfernoMoveWeights_4 wilds_Position11",
												"BaseInfernoMoveWeights_4 wilds_Position12",
												"BaseInfernoMoveWeights_4 wilds_Position13",
												"BaseInfernoMoveWeights_4 wilds_Position14",
												"BaseInfernoMoveWeights_4 wilds_Position15",
												"BaseInfernoMoveWeights_4 wilds_Position16",
												"BaseInfernoMoveWeights_4 wilds_Position17",
												"BaseInfernoMoveWeights_4 wilds_Position18",
												"BaseInfernoMoveWeights_4 wilds_Position19"};

		string[] strFreeSpin_Inferno_MoveWeights = {"FreeSpin_InfernoMoveWeights_Position0",
												"FreeSpin_InfernoMoveWeights_Position1",
												"FreeSpin_InfernoMoveWeights_Position2",
												"FreeSpin_InfernoMoveWeights_Position3",
												"FreeSpin_InfernoMoveWeights_Position4",
												"FreeSpin_InfernoMoveWeights_Position5",
												"FreeSpin_InfernoMoveWeights_Position6",
												"FreeSpin_InfernoMoveWeights_Position7",
												"FreeSpin_InfernoMoveWeights_Position8",
												"FreeSpin_InfernoMoveWeights_Position9",
												"FreeSpin_InfernoMoveWeights_Position10",
												"FreeSpin_InfernoMoveWeights_Position11",
												"FreeSpin_InfernoMoveWeights_Position12",
												"FreeSpin_InfernoMoveWeights_Position13",
												"FreeSpin_InfernoMoveWeights_Position14",
												"FreeSpin_InfernoMoveWeights_Position15",
												"FreeSpin_InfernoMoveWeights_Position16",
												"FreeSpin_InfernoMoveWeights_Position17",
												"FreeSpin_InfernoMoveWeights_Position18",
												"FreeSpin_InfernoMoveWeights_Position19"};
												
		/// <summary>
		/// Every wild cell on the grid, with inferno entries first after each roam; AddNextWild
		/// appends to this list and to the matching per-type list together.
		/// </summary>
		List<int> list_AllCurrentWildPositions       = new List<int>();
		List<int> list_InfernoWildPositions          = new List<int>();
		List<int> list_FrozenWildPositions           = new List<int>();
		/// <summary>
		/// One flag per reel (0..4), where true marks the reel as inferno. Both Init methods set
		/// all five to the same value, and AdvanceFSReelState flips them one at a time.
		/// </summary>
		List<bool> list_bIsReelInInfernoMode         = new List<bool> { false, false, false, false, false };
		/// <summary>
		/// Weighted cells for the bonus symbol, rebuilt each time the bonus triggers.
		/// </summary>
		PhantomWeightTable pwtBonusLandingLocation   = new PhantomWeightTable();
		int[][] iInfernoFSReelProbs                  = null;
		int[][] iFrozenFSReelProbs                   = null;
		/// <summary>
		/// Cell picked for the bonus symbol; it stays -1 until the first trigger.
		/// </summary>
		int iBonusLandingLocation                    = -1;
		/// <summary>
		/// Random cell on an inferno-mode reel, used as the reel-stop target when the last added
		/// wild was inferno.
		/// </summary>
		int iRandomInfernoLocation                   = -1;
		/// <summary>
		/// Honoured only while IsCheatingEnabled is true; see ForceAdvanceWildState.
		/// </summary>
		private bool bForceAdvanceWildState = false;

		/// <summary>
		/// Forced directions 0..3 for the next roam or inferno add, where -1 means none. Each is
		/// one-shot and is reset to -1 once used.
		/// </summary>
		int iCheatRoamDirection = -1;
		int iCheatAddDirection = -1;

		/// <summary>
		/// Gates all three Force properties. While it is false their getters report no override,
		/// though their setters still store values.
		/// </summary>
		public bool IsCheatingEnabled { get; set; }

		/// <summary>
		/// Read-only in effect: the setter discards the value, so the flag changes only inside
		/// SetMysteryReplacementSymbols.
		/// </summary>
		public bool ShowBonusSymbol
		{
			get
			{
				return this.bShowBonusSymbol;
			}
			set
			{
			}
		}

		/// <summary>
		/// The setter discards the value; AddNextWild and InitNewBaseGameWildLists are the only
		/// writers.
		/// </summary>
		public bool LastWildAddedWasInferno
		{
			get
			{
				return this.bLastWildAddedWasInferno;
			}
			set
			{
			}
		}

		/// <summary>
		/// The setter discards the value; see GetNumberOfRemainingWinningSpins for how the counter
		/// maps to spins left.
		/// </summary>
		public int FSChangedReelCounter
		{
			get
			{
				return this.iFSChangedReelCounter;
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns the live list rather than a copy, so changes callers make to its items change
		/// reel modes; assigning the property does nothing.
		/// </summary>
		public List<bool> list_IsReelInInfernoMode
		{
			get
			{
				return this.list_bIsReelInInfernoMode;
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns the stored flag only when cheating is enabled; WillAdvanceWildState then uses it
		/// in place of the weighted draw.
		/// </summary>
		public bool ForceAdvanceWildState
		{
			get
			{
				if (IsCheatingEnabled == false) return false;
				else return bForceAdvanceWildState;
			}

			set
			{
				this.bForceAdvanceWildState = value;
			}
		}

		/// <summary>
		/// Setting -1 clears the override. GenerateInfernoRoamingTable applies the direction only
		/// if it is already legal, then resets it.
		/// </summary>
		public int ForceInfernoRoamDirection
		{
			get
			{
				if (IsCheatingEnabled == false) return -1;
				else return iCheatRoamDirection;
			}

			set
			{
				iCheatRoamDirection = value;
			}
		}

		/// <summary>
		/// Setting -1 clears the override. GenerateInfernoAddingTable applies the direction only if
		/// its neighbour cell survived filtering, then resets it.
		/// </summary>
		public int ForceInfernoAddDirection
		{
			get
			{
				if (IsCheatingEnabled == false) return -1;
				else return iCheatAddDirection;
			}

			set
			{
				this.iCheatAddDirection = value;
			}
		}

		/// <summary>
		/// Field initializers have already filled the key arrays when this body runs. All nine
		/// arrays are registered as weight-table keys along with the free-spin position key, and
		/// the starting-cell key is the only value key added here.
		/// </summary>
		public WannaBeStartinSomethinOneMathModel()
			: base()
		{
			ReelProbKeys.Add(STR_CONST_BASE_FROZEN);
			ReelProbKeys.Add(STR_CONST_BASE_INFERNO);
			ReelProbKeys.Add(STR_CONST_FS_INFERNO);
			ReelProbKeys.Add(STR_CONST_FS_FROZEN);
			ReelProbKeys.Add(STR_CONST_OVERLAY);

			WeightKeys.Add(STR_CONST_FREESPIN_INFERNO_WILD_ADDED_POSITION);

			AddArrayKeysToMasterList(strBaseFrozenWildAddedPositionWeights, true);
			AddArrayKeysToMasterList(strBaseInfernoWildAddedPositionWeights, true);
			AddArrayKeysToMasterList(strWillAddMoreFrozenWildsWeights, true);
			AddArrayKeysToMasterList(strWillAddMoreInfernoWildsWeights, true);
			AddArrayKeysToMasterList(strBaseInferno_1Wild_MoveWeights, true);
			AddArrayKeysToMasterList(strBaseInferno_2Wilds_MoveWeights, true);
			AddArrayKeysToMasterList(strBaseInferno_3Wilds_MoveWeights, true);
			AddArrayKeysToMasterList(strBaseInferno_4Wilds_MoveWeights, true);
			AddArrayKeysToMasterList(strFreeSpin_Inferno_MoveWeights, true);

			ValueKeys.Add(STR_CONST_STARTING_FROZEN_WILD_POSITION);
		}

		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			// The base reel probabilities load first. In free spins the call below then replaces
			// reel sets 2 and 3 reel by reel, so it has to come after.
			base.SetReelProbs(bDoingFreeSpins);
			if (bDoingFreeSpins)
			{
				UpdateFreeSpinReelProbs();
			}
		}

		/// <summary>
		/// Runs once per spin before the base fills symbols. It moves inferno wilds, decides on and
		/// adds the next wild, picks its reel-stop target and updates the bonus-symbol flags, then
		/// defers to the base.
		/// </summary>
		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			if (bAfterFirstSpin == true)
			{
				if (bDoingFreeSpins == true)
				{
					// AddNextWild never sets bTriggerBonus in free spins, so base-game bonus flags
					// are cleared here on every free spin.
					bTriggerBonus = false;
					bShowBonusSymbol = false;
					bDummySpinIsOver = false;
				}

				// The roam happens before counting, so the count and the adding tables see
				// post-move cells.
				UpdateWildPositions(bDoingFreeSpins);

				int nWildsOnScreen = GetNumberOfWildsCurrentlyOnScreen();

				if (bDoingFreeSpins)
				{
					bAdvanceWildState = false;
				}
				else
				{
                    bAdvanceWildState = WillAdvanceWildState(nWildsOnScreen, bGameStateIsInferno);
				}

				if (bDoingFreeSpins)
				{
					// Inside AddNextWild the inferno argument passed here is replaced by the mode
					// of a randomly chosen reel.
					AddNextWild(nWildsOnScreen, true, bDoingFreeSpins);
					if (bLastWildAddedWasInferno)
					{
						// The target cell is a random row on a random inferno reel, not the new
						// wild's own cell.
						iRandomInfernoLocation = GetRandomSymbolLocationsOnReel(SelectRandomInfernoReel());
					}
				}
				else if (bAdvanceWildState == true)
				{
					AddNextWild(nWildsOnScreen, bGameStateIsInferno, bDoingFreeSpins);
					if (bTriggerBonus == true)
					{
						// On a trigger no wild is added; instead a landing cell is drawn from the
						// free-spin positions minus the occupied cells.
						pwtBonusLandingLocation = GenerateBonusLandingWeightTable();
						iBonusLandingLocation = pwtBonusLandingLocation.GetWeightedRandomID();
					}
					else if (bLastWildAddedWasInferno)
					{
						iRandomInfernoLocation = GetRandomSymbolLocationsOnReel(SelectRandomInfernoReel());
					}
				}
				// Example: the first pass with four wilds only sets bDummySpinIsOver; the next
				// pass with four or more also sets bShowBonusSymbol.
				if (list_AllCurrentWildPositions.Count >= 4)
				{
					if (bDummySpinIsOver)
					{
						bShowBonusSymbol = true;
					}
					bDummySpinIsOver = true;
				}
			}
			else
			{
				// The very first call only arms the model, leaving the starting wild where
				// InitNewBaseGameWildLists put it.
				bAfterFirstSpin = true;
			}

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// Clump 14 is swapped to 15 only while bShowBonusSymbol is set; every other clump uses
			// the base choice.
			if (iClumpIndex == 14)
			{
				return (bShowBonusSymbol == true) ? 15 : 14;
			}
			else
			{
				return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
			}
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			// Reel set 4 is driven by wild state; all other sets use the base stop logic.
			if (iReelSetId == 4)
			{
				// If the all-wilds list, or the list for the last added wild's type, is empty or
				// holds -1, there is no valid target and the last stop index is used.
				if (list_AllCurrentWildPositions.Count == 0 || list_AllCurrentWildPositions.Contains(-1) || 
					(bLastWildAddedWasInferno == true && (list_InfernoWildPositions.Count == 0 || list_InfernoWildPositions.Contains(-1))) || 
					(bLastWildAddedWasInferno == false && (list_FrozenWildPositions.Count == 0  || list_FrozenWildPositions.Contains(-1))))
				{
					return ReelProbs[iReelSetId][iReel].Length - 1;
				}
				else
				{
					// Target cell for a plain add: the random inferno cell, or the newest frozen
					// wild.
					int iFreezeAddedRefLocation = bLastWildAddedWasInferno ? iRandomInfernoLocation : (list_FrozenWildPositions[list_FrozenWildPositions.Count - 1]);
					if (bTriggerBonus == true && bAdvanceWildState == true && GetReelFromSymbolPositonID(iBonusLandingLocation) == iReel)
					{
						// The stop is chosen from the target's row. With a strip of length 8 and
						// row 2, (5 − 2 + 8) % 8 = 3, and rows 1..4 give stops 4..1 whenever the
						// strip is longer than four.
						return (5 - GetRowFromSymbolPostionID(iBonusLandingLocation) + ReelProbs[iReelSetId][iReel].Length) % ReelProbs[iReelSetId][iReel].Length;
					}
					else
					{
						if (list_AllCurrentWildPositions.Count == 0 || list_AllCurrentWildPositions.Contains(-1))
						{
							return ReelProbs[iReelSetId][iReel].Length - 1;
						}
						else
						{
							// Only spins that actually added a wild aim a reel; reels other than
							// the target's reel fall through to the last stop.
							if (bAdvanceWildState == true || bAdvanceFSWildState == true)
							{
								if (bTriggerBonus == false && GetReelFromSymbolPositonID(iFreezeAddedRefLocation) == iReel)
								{
									return (5 - GetRowFromSymbolPostionID(iFreezeAddedRefLocation) + ReelProbs[iReelSetId][iReel].Length) % ReelProbs[iReelSetId][iReel].Length;
								}
							}
						}
					}
				}
				// Default for every reel that is not aimed at the bonus cell or the new-wild cell.
				return ReelProbs[iReelSetId][iReel].Length - 1;
			}
			else
			{
				return base.GetNextReelStop(iReelSetId, iReel);
			}
		}
		
		// Purpose: Return the number of free spin rounds remaining
		public int GetNumberOfRemainingWinningSpins()
		{
			// Example: counter -1 (no reel flipped yet) gives 5 − (−1) − 1 = 5, and counter 4
			// gives 0.
			return 5 - iFSChangedReelCounter - 1;
		}

		/// <summary>
		/// Converts stored cell ids into a new list of 0-based reels and 1-based rows, kept in list
		/// order.
		/// </summary>
		public List<SlotSymbolPosition> GetListOfAllCurrentWildLocations()
		{
			List<SlotSymbolPosition> list_AllCurrentWildLocations = new List<SlotSymbolPosition>();
			foreach (int iCurrentWildLocation in list_AllCurrentWildPositions)
			{
				int iReel = GetReelFromSymbolPositonID(iCurrentWildLocation);
				int iRow = GetRowFromSymbolPostionID(iCurrentWildLocation);
				list_AllCurrentWildLocations.Add(new SlotSymbolPosition(iReel, iRow));
			}
			return list_AllCurrentWildLocations;
		}

		/// <summary>
		/// Same conversion, applied to the frozen wilds only.
		/// </summary>
		public List<SlotSymbolPosition> GetListOfFrozenWildLocations()
		{
			List<SlotSymbolPosition> list_AllCurrentFrozenWildLocations = new List<SlotSymbolPosition>();
			foreach (int iCurrentWildLocation in list_FrozenWildPositions)
			{
				int iReel = GetReelFromSymbolPositonID(iCurrentWildLocation);
				int iRow = GetRowFromSymbolPostionID(iCurrentWildLocation);
				list_AllCurrentFrozenWildLocations.Add(new SlotSymbolPosition(iReel, iRow));
			}
			return list_AllCurrentFrozenWildLocations;
		}

		/// <summary>
		/// Same conversion, applied to the inferno wilds only.
		/// </summary>
		public List<SlotSymbolPosition> GetListOfCurrentInfernoWildLocations()
		{
			List<SlotSymbolPosition> list_AllCurrentInfernoWildLocations = new List<SlotSymbolPosition>();
			foreach (int iCurrentWildLocation in list_InfernoWildPositions)
			{
				int iReel = GetReelFromSymbolPositonID(iCurrentWildLocation);
				int iRow = GetRowFromSymbolPostionID(iCurrentWildLocation);
				list_AllCurrentInfernoWildLocations.Add(new SlotSymbolPosition(iReel, iRow));
			}
			return list_AllCurrentInfernoWildLocations;
		}

		/// <summary>
		/// Starts a base round. It resets the free-spin counter, clears all wild lists, sets all
		/// five reels and the game state to one type, and seeds a single wild of that type from the
		/// starting-cell value at index 0.
		/// </summary>
		public void InitNewBaseGameWildLists(bool bStartNewInfernoRound)
		{
			int i = 0;

			iFSChangedReelCounter = -1;
			ClearWildsLists();

			for (i = 0; i < 5; i++)
			{
				list_bIsReelInInfernoMode[i] = (bStartNewInfernoRound == true) ? true : false;
			}
			bGameStateIsInferno = bStartNewInfernoRound;
			bLastWildAddedWasInferno = bStartNewInfernoRound;
			// Reset so the bonus symbol again needs two passes with four or more wilds.
			bDummySpinIsOver = false;
			bAdvanceFSWildState = false;

			list_AllCurrentWildPositions.Add(GetArrayListValueAt(STR_CONST_STARTING_FROZEN_WILD_POSITION, 0));
			if (bStartNewInfernoRound)
			{
				list_InfernoWildPositions.Add(list_AllCurrentWildPositions[0]);
			}
			else
			{
				list_FrozenWildPositions.Add(list_AllCurrentWildPositions[0]);
			}
		}

		/// <summary>
		/// Clears the wilds and sets every reel to one type but leaves iFSChangedReelCounter
		/// unchanged, so the next AdvanceFSReelState continues from its current value.
		/// </summary>
		public void InitNewFreeSpinRound(bool bStartNewInfernoRound)
		{
			int i = 0;

			ClearWildsLists();
			for (i = 0; i < 5; i++)
			{
				list_bIsReelInInfernoMode[i] = (bStartNewInfernoRound == true) ? true : false;
			}
		}

		public void AdvanceFSReelState()
		{
			// Example: from -1 the first call flips reel 0; after the fifth call the counter is 4,
			// and further calls do nothing.
			if (iFSChangedReelCounter < 4)
			{
				iFSChangedReelCounter++;
				list_bIsReelInInfernoMode[iFSChangedReelCounter] = !list_bIsReelInInfernoMode[iFSChangedReelCounter];
			}
		}

		/// <summary>
		/// Returns the array held in ReelProbs itself, so writes to it change the model's
		/// probabilities.
		/// </summary>
		public int[] GetUpdatedReelProbs(int iReelSetID, int iReel)
		{
			return ReelProbs[iReelSetID][iReel];
		}

		// Purpose: Generate updated free spins reel probs, based on this.list_bIsReelInInfernoMode to know which set to generate for each reel (inferno vs frozen)
		public void UpdateFreeSpinReelProbs()
		{
			// Both tables are reloaded on each call. For each reel of sets 2 and 3, the row is
			// picked by that reel's mode and copied element by element into fresh arrays, so
			// ReelProbs and SavedReelProbs never share an array with each other or with the loaded
			// data.
			iInfernoFSReelProbs = Loader.GetReelProbs(STR_CONST_FS_INFERNO);
			iFrozenFSReelProbs = Loader.GetReelProbs(STR_CONST_FS_FROZEN);

			for (int nReelSet = 2; nReelSet < 4; nReelSet++)
			{
				for (int nReel = 0; nReel < SavedReelProbs[nReelSet].Length; nReel++)
				{
					int[] iReelProbs = (list_bIsReelInInfernoMode[nReel] == true) ? iInfernoFSReelProbs[nReel] : iFrozenFSReelProbs[nReel];
					int nCh = iReelProbs.Length;
					ReelProbs[nReelSet][nReel] = new int[nCh];
					SavedReelProbs[nReelSet][nReel] = new int[nCh];
					for (int iCh = 0; iCh < nCh; iCh++)
					{
						ReelProbs[nReelSet][nReel][iCh] = iReelProbs[iCh];
						SavedReelProbs[nReelSet][nReel][iCh] = iReelProbs[iCh];
					}
				}
			}
		}

		// Purpose: To add an array of keys to passed in list (either key list or value list, depening on bIsWeightTableKeyArray
		private void AddArrayKeysToMasterList(string[] keys, bool bIsWeightTableKeyArray)
		{
			// The flag picks the destination list; every call here passes true, so all arrays go
			// to WeightKeys.
			foreach (string strKey in keys)
			{
				if (bIsWeightTableKeyArray)
				{
					WeightKeys.Add(strKey);
				}
				else
				{
					ValueKeys.Add(strKey);
				}
			}
		}

		// Purpose: To create inferno weight pair that will tell which row 3 positions are available to add an inferno wild position to, given a base position
		// (can roam left, right, up or down and special case for legal position when no wilds are currently on the screen.
		private PhantomWeightTable GenerateInfernoAddingTable(int nWildsOnReels, bool bDoingFreeSpins)
		{
			int i = 0;
			// In free spins with no inferno wild yet, the inferno add uses the free-spin position
			// table minus the cells that currently hold wilds (as the bonus landing does).
			// Otherwise new wilds may only appear next to the most recently added inferno wild.
			int iBasePosition = (list_InfernoWildPositions.Count == 0) ? (-1) : list_InfernoWildPositions[list_InfernoWildPositions.Count - 1];
			if (iBasePosition == -1)
			{
				return (bDoingFreeSpins == true) ? GenerateBonusLandingWeightTable() : new PhantomWeightTable();
			}
			else
			{
				PhantomWeightTable pwtLegalPositions = new PhantomWeightTable();
				// Base adds choose the table by wild count minus one, which requires nWildsOnReels
				// to be 1..3 here; the free-spin key ignores the count.
				string strWeightKey = (bDoingFreeSpins == true) ? STR_CONST_FREESPIN_INFERNO_WILD_ADDED_POSITION : strBaseInfernoWildAddedPositionWeights[nWildsOnReels - 1];
				// Candidates are the newest inferno wild's four neighbours in directions 2, 3, 0
				// and 1; for cell 7 (reel 2, row 2) that gives 6, 8, 2 and 12. Off-grid neighbours
				// come back as -1 and fail the range check below.
				List<int> list_LegalAddingPositions = new List<int>() {	IncrementLocationIndex(iBasePosition, 2), 
																		IncrementLocationIndex(iBasePosition, 3),
																		IncrementLocationIndex(iBasePosition, 0),
																		IncrementLocationIndex(iBasePosition, 1) };
				foreach (int iPosition in list_LegalAddingPositions)
				{
					if (iPosition > -1 && iPosition < NUM_SYMBOL_POSITIONS)
					{
						int iLegalWeight = GetWeightTable(strWeightKey).GetWeightForUniqueID(iPosition);
						// Neighbours with zero weight in the table are left out, so the table
						// decides which adjacent cells are allowed.
						if (iLegalWeight > 0)
						{
							pwtLegalPositions.AddWeightPair(iPosition, iLegalWeight);
						}
					}
				}
				// Remove all the positions where wilds are currently placed
				for (i = 0; i < NUM_SYMBOL_POSITIONS; i++)
				{
					if (list_AllCurrentWildPositions.Contains(i))
					{
						pwtLegalPositions.RemoveWeight(i);
					}
				}

				// The forced direction is used only if its neighbour survived filtering, and it is
				// then cleared so it applies to one add only.
				if (ForceInfernoAddDirection >= 0 && pwtLegalPositions.GetWeightForUniqueID(IncrementLocationIndex(iBasePosition, iCheatAddDirection)) > 0)
				{
					PhantomWeightTable pwtForcedPosition = new PhantomWeightTable();
					pwtForcedPosition.AddWeightPair(IncrementLocationIndex(iBasePosition, iCheatAddDirection), 1);
					ForceInfernoAddDirection = -1;
					return pwtForcedPosition;
				}

				return pwtLegalPositions;
			}
		}

		// Purpose: To create frozen weight pair that will tell which row 3 positions are available to add a frozen wild position to, given no static variable, allows for wilds to be placed anywhere on reel if its not inferno type wild
		// (can roam left, right, up or down and special case for legal position when no wilds are currently on the screen.
		private PhantomWeightTable GenerateFrozenWildAddingTable(int nWildsOnReels, bool bDoingFreeSpins)
		{
			int i = 0;
			// Uses the same key rule as the inferno table. The loaded table then loses occupied
			// cells and every cell on an inferno-mode reel, so a frozen wild can land on any other
			// cell.
			string strWeightKey = (bDoingFreeSpins == true) ? STR_CONST_FREESPIN_INFERNO_WILD_ADDED_POSITION : strBaseFrozenWildAddedPositionWeights[nWildsOnReels - 1];
			PhantomWeightTable pwtLegalPositions = Loader.GetWeightTable(strWeightKey);
			// Remove all the positions where wilds are currently placed or if its in inferno mode
			for (i = 0; i < NUM_SYMBOL_POSITIONS; i++)
			{
				if (list_AllCurrentWildPositions.Contains(i) || list_bIsReelInInfernoMode[GetReelFromSymbolPositonID(i)])
				{
					pwtLegalPositions.RemoveWeight(i);
				}
			}
			return pwtLegalPositions;
		}

		private void AddNextWild(int nWildsOnReels, bool bIsInfernoWild, bool bDoingFreeSpins)
		{
			// Can never have 4 wilds on the reels and this is the initial drop
			if (nWildsOnReels >= MAX_NUM_WILDS && bDoingFreeSpins == false)
			{
				// No wild is added on a trigger. The landing table built here is rebuilt by the
				// caller before the draw.
				bTriggerBonus = true;
				pwtBonusLandingLocation = GenerateBonusLandingWeightTable();
			}
			else
			{
				if (bDoingFreeSpins)
				{
					// In free spins the wild's type follows the mode of a randomly chosen reel
					// rather than the argument, and each type stops at four wilds.
					int iRandomReel = SDRandomSingleton.Instance.IntRange(0, 5);
					bIsInfernoWild = list_bIsReelInInfernoMode[iRandomReel] ? true : false;
					if ((bIsInfernoWild && list_InfernoWildPositions.Count >= 4) ||
						(bIsInfernoWild == false && list_FrozenWildPositions.Count >= 4))
					{
						bAdvanceFSWildState = false;
						return;
					}
					bAdvanceFSWildState = true;
				}
				PhantomWeightTable pwtAddingTable = (bIsInfernoWild == true) ? GenerateInfernoAddingTable(nWildsOnReels, bDoingFreeSpins) : GenerateFrozenWildAddingTable(nWildsOnReels, bDoingFreeSpins);
				int iNewWild = pwtAddingTable.GetWeightedRandomID();

				// A negative draw means no cell was available, so the spin adds nothing and aims
				// no reel.
				if (iNewWild < 0)
				{
					bAdvanceFSWildState = false;
					return;
				}

				// Each new wild is appended both to its type list and to the all-wilds list, which
				// keeps the three lists consistent.
				bLastWildAddedWasInferno = bIsInfernoWild;
				if (bIsInfernoWild == true)
				{
					list_InfernoWildPositions.Add(iNewWild);
				}
				else
				{
					list_FrozenWildPositions.Add(iNewWild);
				}
				list_AllCurrentWildPositions.Add(iNewWild);
			}
		}

		/// <summary>
		/// Starts from the free-spin position table and removes each occupied cell, so the bonus
		/// never lands on a wild.
		/// </summary>
		private PhantomWeightTable GenerateBonusLandingWeightTable()
		{
			int i = 0;
			PhantomWeightTable pwtLegalPositions = new PhantomWeightTable();
			pwtLegalPositions = Loader.GetWeightTable(STR_CONST_FREESPIN_INFERNO_WILD_ADDED_POSITION);
			// Remove all the positions where wilds are currently placed
			for (i = 0; i < NUM_SYMBOL_POSITIONS; i++)
			{
				if (list_AllCurrentWildPositions.Contains(i))
				{
					pwtLegalPositions.RemoveWeight(i);
				}
			}
			return pwtLegalPositions;
		}

		private PhantomWeightTable GenerateInfernoRoamingTable(bool bDoingFreeSpins)
		{
			PhantomWeightTable pwtFinalRoam = new PhantomWeightTable();
			// The total wild count, frozen wilds included, picks which base move-weight set
			// applies.
			int nWildsOnReels = list_AllCurrentWildPositions.Count;
			string[] strWeightKeys = GetInfernoRoamWeightKeys(nWildsOnReels, bDoingFreeSpins);
			//Let X = inferno wild
			//Move Weight (to the right of 0, for example) = Weight(X at 0, right) + Weight(X at 1, right) + Weight(X at 2, right) + Weight(X at 3, right)
			for (int i = 0; i < 4; i++)
			{
				int iAddedWeight = 0;
				bool bAtLeastOneInfernoWild = false;
				// bAtLeastOneInfernoWild is set when any inferno wild has zero weight for
				// direction i, which drops that direction; otherwise the direction's weight is the
				// sum. Example: weights 10 and 5 for direction 3 give 15, but a 0 for either wild
				// drops direction 3.
				foreach (int wildPosition in list_InfernoWildPositions)
				{
					if (GetWeightTable(strWeightKeys[wildPosition]).GetWeightForUniqueID(i) == 0)
					{
						bAtLeastOneInfernoWild = true;
					}
					else
					{
						iAddedWeight += GetWeightTable(strWeightKeys[wildPosition]).GetWeightForUniqueID(i);
					}
				}
				if(!bAtLeastOneInfernoWild)
				{
					pwtFinalRoam.AddWeightPair(i, iAddedWeight);
				}
			}
			// A forced direction applies only if it is already in the table, and it is then
			// cleared for later roams.
			if (ForceInfernoRoamDirection >= 0 && pwtFinalRoam.GetWeightForUniqueID(iCheatRoamDirection) > 0)
			{
				PhantomWeightTable pwtForcedPosition = new PhantomWeightTable();
				pwtForcedPosition.AddWeightPair(iCheatRoamDirection, 1);
				ForceInfernoRoamDirection = -1;
				return pwtForcedPosition;
			}

			return pwtFinalRoam;
		}
        /// <summary>
        /// Free spins use one set whatever the count; base play maps 1–4 wilds to their sets and
        /// any other count to null.
        /// </summary>
        private string [] GetInfernoRoamWeightKeys(int nWildsOnReels, bool bDoingFreeSpins)
		{
			if(bDoingFreeSpins)
			{
				return strFreeSpin_Inferno_MoveWeights;
			}
			switch(nWildsOnReels)
			{
				case 1:
					return strBaseInferno_1Wild_MoveWeights;
				case 2:
					return strBaseInferno_2Wilds_MoveWeights;
				case 3:
					return strBaseInferno_3Wilds_MoveWeights;
				case MAX_NUM_WILDS:
					return strBaseInferno_4Wilds_MoveWeights;
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Rebuilds both lists as new objects, with inferno wilds first (all moved in one shared
		/// direction) followed by the frozen wilds unchanged.
		/// </summary>
		private void UpdateWildPositions(bool bDoingFreeSpins)
		{
			List<int> list_NewAllCurrentWildPositions = new List<int>();
			List<int> list_NewInfernoWildPositions = new List<int>();

			// Generate new inferno positions and place them in list_NewInfernoWildPositions
			if (list_InfernoWildPositions.Count != 0 && !list_InfernoWildPositions.Contains(-1))
			{
				// This sets up the weight pair for inferno roaming and determines the direction to move as well
				// ...So all wilds roam the same direction
				int iRoamDirection = GetInfernoRoamDirection(bDoingFreeSpins);
				// A wild moved off the grid becomes -1. The next call then skips roaming and
				// leaves the inferno list empty, so those wilds leave both lists.
				foreach (int iCurrentInfernoWildPosition in list_InfernoWildPositions)
				{
					list_NewInfernoWildPositions.Add(IncrementLocationIndex(iCurrentInfernoWildPosition, iRoamDirection));
				}
				// Now create list list_AllCurrentWildPositions based off of the union of both sets (inferno wild positions and frozen wilds positions)
				foreach (int iPosition in list_NewInfernoWildPositions)
				{
					list_NewAllCurrentWildPositions.Add(iPosition);
				}
			}
			
			// Add frozen wild positions
			if (list_FrozenWildPositions.Count != 0)
			{
				foreach (int iPosition in list_FrozenWildPositions)
				{
					list_NewAllCurrentWildPositions.Add(iPosition);
				}
			}
			list_AllCurrentWildPositions = new List<int>(list_NewAllCurrentWildPositions);
			list_InfernoWildPositions = new List<int>(list_NewInfernoWildPositions);
		}

		// Purpose: Given initial id position and direction, increment the id to the adjacent position in the requested direction, if the adjacent location is out of bounds, return -1
		private int IncrementLocationIndex(int iInitialLocation, int iMoveDirection)
		{
			// Direction 0 moves one row toward row 1 (id − 5), 1 toward row 4 (id + 5), 2 toward
			// reel 0 (id − 1) and 3 toward reel 4 (id + 1). Leaving the grid gives -1, and any
			// other value returns the cell unchanged; for example 7 with direction 0 gives 2, and
			// 2 with direction 0 gives -1.
			switch (iMoveDirection)
			{
				case 0:
					return (GetRowFromSymbolPostionID(iInitialLocation) == 1) ? (-1) : (iInitialLocation - 5);
				case 1:
					return (GetRowFromSymbolPostionID(iInitialLocation) == 4) ? (-1) : iInitialLocation + 5;
				case 2:
					return (GetReelFromSymbolPositonID(iInitialLocation) == 0) ? (-1) : iInitialLocation - 1;
				case 3:
					return (GetReelFromSymbolPositonID(iInitialLocation) == 4) ? (-1) : iInitialLocation + 1;
				default:
					return iInitialLocation;	
			}
		}
		
		// Purpose: To return the number of wilds presently on the screen
		private int GetNumberOfWildsCurrentlyOnScreen()
		{
			// Counts frozen and inferno wilds together.
			return list_AllCurrentWildPositions.Count;
		}
		
		private bool WillAdvanceWildState(int nWildsOnReels, bool bBaseGameIsInInfernoMode)
		{
			// Counts 1..4 map to indices 0..3; a count of 0 or more than four reuses index 0.
			int iKeyIndex = ((nWildsOnReels == 0)||(nWildsOnReels > MAX_NUM_WILDS)) ? 0 : nWildsOnReels - 1;
			PhantomWeightTable pwtAdvanceState = (bBaseGameIsInInfernoMode == true) ? GetWeightTable(strWillAddMoreInfernoWildsWeights[iKeyIndex]) : GetWeightTable(strWillAddMoreFrozenWildsWeights[iKeyIndex]);
			// With the cheat enabled and set, the draw is skipped and a wild is always added;
			// otherwise a weighted ID of 1 means add.
			return (ForceAdvanceWildState == true) ? bForceAdvanceWildState : (pwtAdvanceState.GetWeightedRandomID() == 1);
		}

		/// <summary>
		/// Draws the single direction that UpdateWildPositions applies to every inferno wild.
		/// </summary>
		private int GetInfernoRoamDirection(bool bDoingFreeSpins)
		{
			PhantomWeightTable pwtRoam = GenerateInfernoRoamingTable(bDoingFreeSpins);
			return pwtRoam.GetWeightedRandomID();
		}

		// PURPOSE: To clear out the Inferno and Frozen wilds position lists and to reset current wilds list
		private void ClearWildsLists()
		{
			// Clears the lists in place, so the list objects themselves are kept.
			list_AllCurrentWildPositions.Clear();
			list_InfernoWildPositions.Clear();
			list_FrozenWildPositions.Clear();
		}
		
		private SlotSymbolPosition ConvertSymbolLocationIDToSlotSymbolPosition(int iSymbolLocationID)
		{
			int iReel = GetReelFromSymbolPositonID(iSymbolLocationID);
			int iRow = GetRowFromSymbolPostionID(iSymbolLocationID);
			return new SlotSymbolPosition(iReel, iRow);
		}

		/// <summary>
		/// Rows are 1-based: 0–4 is row 1, 5–9 row 2, 10–14 row 3 and anything higher row 4.
		/// Negative ids such as -1 fall into row 1, and 12 gives row 3.
		/// </summary>
		private int GetRowFromSymbolPostionID(int iSymbolLocationID)
		{
			int iRow = 0;
			if (iSymbolLocationID <= 4)
			{
				iRow = 1;
			}
			else if (iSymbolLocationID <= 9)
			{
				iRow = 2;
			}
			else if (iSymbolLocationID <= 14)
			{
				iRow = 3;
			}
			else 
			{
				iRow = 4;
			}
			return iRow;
		}

		private int GetReelFromSymbolPositonID(int iSymbolLocationID)
		{
			// Reels are 0-based, so 12 % 5 = 2. C# keeps the sign of a negative id, so -1 gives
			// -1.
			return (iSymbolLocationID % 5);
		}

		/// <summary>
		/// Picks one of the four cells on the given reel with equal chance.
		/// </summary>
		private int GetRandomSymbolLocationsOnReel(int iReel)
		{
			PhantomWeightTable pwtRandomSymbolLocs = GenerateRandomRowWeightTable(iReel);
			return pwtRandomSymbolLocs.GetWeightedRandomID();
		}
		
		/// <summary>
		/// Reel r's cells are r, r+5, r+10 and r+15, each with weight 1; a reel outside 0..4 falls
		/// back to cell 0.
		/// </summary>
		private PhantomWeightTable GenerateRandomRowWeightTable(int iReel)
		{
			PhantomWeightTable pwtRandomSymbolLocations = new PhantomWeightTable();
			switch (iReel)
			{
				case 0:
					pwtRandomSymbolLocations.AddWeightPair(0, 1);
					pwtRandomSymbolLocations.AddWeightPair(5, 1);
					pwtRandomSymbolLocations.AddWeightPair(10, 1);
					pwtRandomSymbolLocations.AddWeightPair(15, 1);
					break;
				case 1:
					pwtRandomSymbolLocations.AddWeightPair(1, 1);
					pwtRandomSymbolLocations.AddWeightPair(6, 1);
					pwtRandomSymbolLocations.AddWeightPair(11, 1);
					pwtRandomSymbolLocations.AddWeightPair(16, 1);
					break;
				case 2:
					pwtRandomSymbolLocations.AddWeightPair(2, 1);
					pwtRandomSymbolLocations.AddWeightPair(7, 1);
					pwtRandomSymbolLocations.AddWeightPair(12, 1);
					pwtRandomSymbolLocations.AddWeightPair(17, 1);
					break;
				case 3:
					pwtRandomSymbolLocations.AddWeightPair(3, 1);
					pwtRandomSymbolLocations.AddWeightPair(8, 1);
					pwtRandomSymbolLocations.AddWeightPair(13, 1);
					pwtRandomSymbolLocations.AddWeightPair(18, 1);
					break;
				case 4:
					pwtRandomSymbolLocations.AddWeightPair(4, 1);
					pwtRandomSymbolLocations.AddWeightPair(9, 1);
					pwtRandomSymbolLocations.AddWeightPair(14, 1);
					pwtRandomSymbolLocations.AddWeightPair(19, 1);
					break;
				default:
					pwtRandomSymbolLocations.AddWeightPair(0, 1);
					break;
			}
			return pwtRandomSymbolLocations;
		}
		
		/// <summary>
		/// Gives equal chance to each reel whose mode flag is inferno; the property read in the
		/// loop returns this same list.
		/// </summary>
		private int SelectRandomInfernoReel()
		{
			int i = 0;
			PhantomWeightTable pwtRandomReel = new PhantomWeightTable();
			for (i = 0; i < list_bIsReelInInfernoMode.Count; i++ )
			{
				if (list_IsReelInInfernoMode[i] == true)
				{
					pwtRandomReel.AddWeightPair(i, 1);
				}
			}
			return pwtRandomReel.GetWeightedRandomID();
		}
	}
}
