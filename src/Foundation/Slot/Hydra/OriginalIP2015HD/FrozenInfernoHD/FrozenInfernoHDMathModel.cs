/*
 * Tracks the wild symbols of a five-reel, four-row slot game with two kinds of wild: frozen wilds
 * that stay where they are added, and inferno wilds that all roam one step in a shared direction
 * on each spin. Three lists (all wilds, inferno wilds, frozen wilds) keep position IDs 0 to 19
 * between spins. Each spin, SetMysteryReplacementSymbols moves the inferno wilds and may add a new
 * wild from weight tables; in the base game it arms a bonus when an add is drawn with four or more
 * wilds present. GetNextReelStop then stops the overlay reels so the newest wild or the bonus
 * shows at its position. In free spins, AdvanceFSReelState flips reels between frozen and inferno
 * strips one at a time, and SetReelProbs rebuilds the strips through UpdateFreeSpinReelProbs.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FrozenInfernoHD
{
	/// <summary>
	/// In IL2CPP builds these attributes turn off null, array-bounds and divide-by-zero checks for
	/// the whole class, so reel indexes and position IDs passed around here must already be in
	/// range.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class FrozenInfernoHDMathModel : HydraPhantomMathModel
	{
		#region Constant Strings
		/// <summary>
		/// Reel strip keys registered in the constructor; UpdateFreeSpinReelProbs also reads the
		/// two FS keys directly to rebuild the free-spin strips reel by reel.
		/// </summary>
		private const string STR_CONST_BASE_FROZEN = "BaseFrozen";
		private const string STR_CONST_BASE_INFERNO = "BaseInferno";
		private const string STR_CONST_FS_FROZEN = "FSFrozen";
		private const string STR_CONST_FS_INFERNO = "FSInferno";
		private const string STR_CONST_OVERLAY = "Overlay";

		/// <summary>
		/// Free-spin table that weights position IDs; it is also the source for the bonus landing
		/// table and for free-spin frozen and inferno adds.
		/// </summary>
		private const string STR_CONST_FREESPIN_INFERNO_WILD_ADDED_POSITION = "FreeSpinInfernoWildToAddPosition";
		/// <summary>
		/// Value key whose first entry is the position ID of the single wild seeded by
		/// InitNewBaseGameWildLists.
		/// </summary>
		private const string STR_CONST_STARTING_FROZEN_WILD_POSITION = "StartingFrozenWildPosition";
		#endregion

		/// <summary>
		/// Position ID = (row - 1) * 5 + reel, with reels 0 to 4 and rows 1 to 4; for example ID 13
		/// is reel 3, row 3.
		/// </summary>
		private const int NUM_SYMBOL_POSITIONS = 20;
		/// <summary>
		/// Cap on wilds of one kind; MAX_NUM_WILDS + 1 also serves as the reel count in
		/// GetReelFromSymbolPositonID.
		/// </summary>
		private const int MAX_NUM_WILDS = 4;

		#region Member Variables
		/// <summary>
		/// Set on each base spin by WillAdvanceWildState and forced false in free spins;
		/// GetNextReelStop reads it together with bAdvanceFSWildState to decide whether an overlay
		/// reel must show the newest wild.
		/// </summary>
		private bool bAdvanceWildState = false;
		private bool bGameStateIsInferno = false;
		private bool bAfterFirstSpin = false;
		private bool bTriggerBonus = false;
		/// <summary>
		/// Makes the bonus symbol wait one extra call: the first call that sees four or more wilds
		/// sets this flag, and a later call sets bShowBonusSymbol.
		/// </summary>
		private bool bDummySpinIsOver = false;
		private bool bAdvanceFSWildState = false;
		private bool bShowBonusSymbol = false;
		/// <summary>
		/// Kind of the most recent successful add; it is kept when an add fails, so later steps may
		/// act on an earlier add.
		/// </summary>
		private bool bLastWildAddedWasInferno = false;
		private bool bForceAdvanceWildState = false;

		/// <summary>
		/// Indexed by wilds on screen minus one, so one wild reads the "2nd" table; each table
		/// weights position IDs.
		/// </summary>
		private string[] strBaseFrozenWildAddedPositionWeights = new string[] { "Base2ndFrozenWildToAddPosition", "Base3rdFrozenWildToAddPosition", "Base4thFrozenWildToAddPosition" };
		private string[] strBaseInfernoWildAddedPositionWeights = new string[] { "Base2ndInfernoWildToAddPosition", "Base3rdInfernoWildToAddPosition", "Base4thInfernoWildToAddPosition" };

		/// <summary>
		/// Indexed as in WillAdvanceWildState: counts 1 to 4 map to indexes 0 to 3, and 0 or more
		/// than 4 fall back to index 0.
		/// </summary>
		private string[] strWillAddMoreFrozenWildsWeights = new string[] { "BaseWillAdd2ndFrozenWild", "BaseWillAdd3rdFrozenWild", "BaseWillAdd4thFrozenWild", "BaseWillStartFrozenFreeSpins" };
		private string[] strWillAddMoreInfernoWildsWeights = new string[] { "BaseWillAdd2ndInfernoWild", "BaseWillAdd3rdInfernoWild", "BaseWillAdd4thInfernoWild", "BaseWillStartInfernoFreeSpins" };

		private string[] strBaseInferno_1Wild_MoveWeights = new string[] { "BaseInfernoMoveWeights_1Wild_Position0", "BaseInfernoMoveWeights_1Wild_Position1",
			"BaseInfernoMoveWeights_1Wild_Position2", "BaseInfernoMoveWeights_1Wild_Position3", "BaseInfernoMoveWeights_1Wild_Position4",
			"BaseInfernoMoveWeights_1Wild_Position5", "BaseInfernoMoveWeights_1Wild_Position6", "BaseInfernoMoveWeights_1Wild_Position7",
			"BaseInfernoMoveWeights_1Wild_Position8", "BaseInfernoMoveWeights_1Wild_Position9", "BaseInfernoMoveWeights_1Wild_Position10",
			"BaseInfernoMoveWeights_1Wild_Position11", "BaseInfernoMoveWeights_1Wild_Position12", "BaseInfernoMoveWeights_1Wild_Position13",
			"BaseInfernoMoveWeights_1Wild_Position14", "BaseInfernoMoveWeights_1Wild_Position15", "BaseInfernoMoveWeights_1Wild_Position16",
			"BaseInfernoMoveWeights_1Wild_Position17", "BaseInfernoMoveWeights_1Wild_Position18","BaseInfernoMoveWeights_1Wild_Position19"};

		private string[] strBaseInferno_2Wilds_MoveWeights = new string[] { "BaseInfernoMoveWeights_2 wilds_Position0", "BaseInfernoMoveWeights_2 wilds_Position1",
			"BaseInfernoMoveWeights_2 wilds_Position2", "BaseInfernoMoveWeights_2 wilds_Position3", "BaseInfernoMoveWeights_2 wilds_Position4",
			"BaseInfernoMoveWeights_2 wilds_Position5", "BaseInfernoMoveWeights_2 wilds_Position6", "BaseInfernoMoveWeights_2 wilds_Position7",
			"BaseInfernoMoveWeights_2 wilds_Position8", "BaseInfernoMoveWeights_2 wilds_Position9", "BaseInfernoMoveWeights_2 wilds_Position10",
			"BaseInfernoMoveWeights_2 wilds_Position11", "BaseInfernoMoveWeights_2 wilds_Position12", "BaseInfernoMoveWeights_2 wilds_Position13",
			"BaseInfernoMoveWeights_2 wilds_Position14", "BaseInfernoMoveWeights_2 wilds_Position15", "BaseInfernoMoveWeights_2 wilds_Position16",
			"BaseInfernoMoveWeights_2 wilds_Position17", "BaseInfernoMoveWeights_2 wilds_Position18","BaseInfernoMoveWeights_2 wilds_Position19"};

		private string[] strBaseInferno_3Wilds_MoveWeights = new string[] { "BaseInfernoMoveWeights_3 wilds_Position0", "BaseInfernoMoveWeights_3 wilds_Position1",
			"BaseInfernoMoveWeights_3 wilds_Position2", "BaseInfernoMoveWeights_3 wilds_Position3", "BaseInfernoMoveWeights_3 wilds_Position4",
			"BaseInfernoMoveWeights_3 wilds_Position5", "BaseInfernoMoveWeights_3 wilds_Position6", "BaseInfernoMoveWeights_3 wilds_Position7",
			"BaseInfernoMoveWeights_3 wilds_Position8", "BaseInfernoMoveWeights_3 wilds_Position9", "BaseInfernoMoveWeights_3 wilds_Position10",
			"BaseInfernoMoveWeights_3 wilds_Position11", "BaseInfernoMoveWeights_3 wilds_Position12", "BaseInfernoMoveWeights_3 wilds_Position13",
			"BaseInfernoMoveWeights_3 wilds_Position14", "BaseInfernoMoveWeights_3 wilds_Position15", "BaseInfernoMoveWeights_3 wilds_Position16",
			"BaseInfernoMoveWeights_3 wilds_Position17", "BaseInfernoMoveWeights_3 wilds_Position18","BaseInfernoMoveWeights_3 wilds_Position19"};

		private string[] strBaseInferno_4Wilds_MoveWeights = new string[] { "BaseInfernoMoveWeights_4 wilds_Position0", "BaseInfernoMoveWeights_4 wilds_Position1",
			"BaseInfernoMoveWeights_4 wilds_Position2", "BaseInfernoMoveWeights_4 wilds_Position3", "BaseInfernoMoveWeights_4 wilds_Position4",
			"BaseInfernoMoveWeights_4 wilds_Position5", "BaseInfernoMoveWeights_4 wilds_Position6", "BaseInfernoMoveWeights_4 wilds_Position7",
			"BaseInfernoMoveWeights_4 wilds_Position8", "BaseInfernoMoveWeights_4 wilds_Position9", "BaseInfernoMoveWeights_4 wilds_Position10",
			"BaseInfernoMoveWeights_4 wilds_Position11", "BaseInfernoMoveWeights_4 wilds_Position12", "BaseInfernoMoveWeights_4 wilds_Position13",
			"BaseInfernoMoveWeights_4 wilds_Position14", "BaseInfernoMoveWeights_4 wilds_Position15", "BaseInfernoMoveWeights_4 wilds_Position16",
			"BaseInfernoMoveWeights_4 wilds_Position17", "BaseInfernoMoveWeights_4 wilds_Position18","BaseInfernoMoveWeights_4 wilds_Position19"};

		/// <summary>
		/// Free-spin roam keys, used whatever the wild count.
		/// </summary>
		private string[] strFreeSpin_Inferno_MoveWeights = new string[] { "FreeSpin_InfernoMoveWeights_Position0", "FreeSpin_InfernoMoveWeights_Position1",
			"FreeSpin_InfernoMoveWeights_Position2", "FreeSpin_InfernoMoveWeights_Position3", "FreeSpin_InfernoMoveWeights_Position4",
			"FreeSpin_InfernoMoveWeights_Position5", "FreeSpin_InfernoMoveWeights_Position6", "FreeSpin_InfernoMoveWeights_Position7",
			"FreeSpin_InfernoMoveWeights_Position8", "FreeSpin_InfernoMoveWeights_Position9", "FreeSpin_InfernoMoveWeights_Position10",
			"FreeSpin_InfernoMoveWeights_Position11", "FreeSpin_InfernoMoveWeights_Position12", "FreeSpin_InfernoMoveWeights_Position13",
			"FreeSpin_InfernoMoveWeights_Position14", "FreeSpin_InfernoMoveWeights_Position15", "FreeSpin_InfernoMoveWeights_Position16",
			"FreeSpin_InfernoMoveWeights_Position17", "FreeSpin_InfernoMoveWeights_Position18","FreeSpin_InfernoMoveWeights_Position19"};

		/// <summary>
		/// After UpdateWildPositions, inferno entries come first and frozen ones follow; a -1 entry
		/// marks an inferno wild that roamed off the grid.
		/// </summary>
		private List<int> list_AllCurrentWildPositions = new List<int>();
		private List<int> list_InfernoWildPositions = new List<int>();
		private List<int> list_FrozenWildPositions = new List<int>();

		private PhantomWeightTable pwtBonusLandingLocation = new PhantomWeightTable(null);
		/// <summary>
		/// Position ID where the bonus symbol lands, drawn when a base-game add triggers the bonus;
		/// -1 until then.
		/// </summary>
		private int iBonusLandingLocation = -1;
		/// <summary>
		/// Position ID the overlay reel targets after an inferno add, drawn as a random row on a
		/// random inferno-mode reel rather than at the wild's own position.
		/// </summary>
		private int iRandomInfernoLocation = -1;
		/// <summary>
		/// -1 means no reel has flipped in this round; AdvanceFSReelState raises it to at most 4,
		/// and it holds the index of the last flipped reel.
		/// </summary>
		private int iFSChangedReelCounter = -1;
		/// <summary>
		/// One entry per reel, where index equals reel number; true selects the inferno free-spin
		/// strip for that reel and keeps frozen adds off it.
		/// </summary>
		private List<bool> list_bIsReelInInfernoMode = new List<bool>(5) { false, false, false, false, false };

		private int[][] iInfernoFSReelProbs;
		private int[][] iFrozenFSReelProbs;

		/// <summary>
		/// Stored cheat values, exposed by the properties below only while IsCheatingEnabled; -1
		/// means no forced direction.
		/// </summary>
		private int iCheatRoamDirection = -1;
		private int iCheatAddDirection = -1;
		#endregion
		/// <summary>
		/// Registers every key the model reads, so the loader can supply five reel strip sets, all
		/// position and roam weight tables, and the starting wild value.
		/// </summary>
		public FrozenInfernoHDMathModel()
			: base()
		{
			ReelProbKeys.Add(STR_CONST_BASE_FROZEN);
			ReelProbKeys.Add(STR_CONST_BASE_INFERNO);
			ReelProbKeys.Add(STR_CONST_FS_FROZEN);
			ReelProbKeys.Add(STR_CONST_FS_INFERNO);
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

		#region Extended Property Implementation
		/// <summary>
		/// This setter, like those of the next three properties, discards the assignment, so these
		/// values change only through the model's own methods.
		/// </summary>
		public bool ShowBonusSymbol
		{
			get { return bShowBonusSymbol; }
			set { }
		}

		public bool LastWildAddedWasInferno
		{
			get { return bLastWildAddedWasInferno; }
			set { }
		}

		public int FSChangedReelCounter
		{
			get { return iFSChangedReelCounter; }
			set { }
		}

		public List<bool> list_IsReelInInfernoMode
		{
			get { return list_bIsReelInInfernoMode; }
			set { }
		}

		public bool IsCheatingEnabled { get; set; }

		/// <summary>
		/// The getter reports the stored value only while IsCheatingEnabled, but the setter stores
		/// it either way, so a value set while disabled takes effect once cheating is enabled; when
		/// it reads true, every base spin advances, and WillAdvanceWildState never clears it.
		/// </summary>
		public bool ForceAdvanceWildState
		{
			get
			{
				return IsCheatingEnabled ? bForceAdvanceWildState : false;
			}
			set
			{
				bForceAdvanceWildState = value;
			}
		}

		/// <summary>
		/// GenerateInfernoRoamingTable uses this once and then resets it to -1, and only when the
		/// forced direction still carries weight.
		/// </summary>
		public int ForceInfernoRoamDirection
		{
			get
			{
				return IsCheatingEnabled ? iCheatRoamDirection : -1;
			}
			set
			{
				iCheatRoamDirection = value;
			}
		}

		/// <summary>
		/// GenerateInfernoAddingTable uses this once and then resets it to -1, and only when the
		/// neighbour in that direction is still a valid add.
		/// </summary>
		public int ForceInfernoAddDirection
		{
			get
			{
				return IsCheatingEnabled ? iCheatAddDirection : -1;
			}
			set
			{
				iCheatAddDirection = value;
			}
		}
		#endregion

		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			base.SetReelProbs(bDoingFreeSpins);

			// Free spins rebuild the FreeSpin1 to FreeSpin2 strips from each reel's current mode
			// after the base setup, so flips from AdvanceFSReelState apply on the next spin.
			if (bDoingFreeSpins)
				UpdateFreeSpinReelProbs();
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// The first call only records that a spin has happened; wilds start moving and being
			// added from the second call on.
			if (bAfterFirstSpin)
			{
				// Free spins never trigger the bonus, so the bonus flags restart on each free
				// spin.
				if (bDoingFreeSpins)
				{
					bTriggerBonus = false;
					bShowBonusSymbol = false;
					bDummySpinIsOver = false;
				}

				// Roaming runs before the count, so the count and the add tables see the moved
				// positions, including -1 for a wild pushed off the grid.
				UpdateWildPositions(bDoingFreeSpins);

				// Free spins skip the advance draw: AddNextWild is always attempted there and sets
				// bAdvanceFSWildState itself.
				int nWildsCurrentlyOnScreen = list_AllCurrentWildPositions.Count;
				// Determine if we added a wild, and if so, whether or not this is going to be the bonus symbol
				bAdvanceWildState = bDoingFreeSpins ? false : WillAdvanceWildState(nWildsCurrentlyOnScreen, bGameStateIsInferno);

				if (bDoingFreeSpins)
				{
					// The inferno flag may be left over from an earlier add if this one failed; in
					// that case the overlay target is still redrawn.
					AddNextWild(nWildsCurrentlyOnScreen, true, bDoingFreeSpins);

					if (bLastWildAddedWasInferno)
						iRandomInfernoLocation = GetRandomSymbolLocationsOnReel(SelectRandomInfernoReel());
				}
				else if (bAdvanceWildState)
				{
					AddNextWild(nWildsCurrentlyOnScreen, bGameStateIsInferno, bDoingFreeSpins);

					// A trigger adds no wild; instead it draws where the bonus symbol lands, from
					// the free-spin position table minus occupied positions.
					if (bTriggerBonus)
					{
						pwtBonusLandingLocation = GenerateBonusLandingWeightTable();
						iBonusLandingLocation = pwtBonusLandingLocation.GetWeightedRandomID();
					}
					else if (bLastWildAddedWasInferno)
						iRandomInfernoLocation = GetRandomSymbolLocationsOnReel(SelectRandomInfernoReel());
				}

				// Example: with four wilds, call N sets bDummySpinIsOver and call N+1 shows the
				// bonus symbol. In free spins the flag was cleared at the start of the call, so it
				// never gets past the first step.
				if (list_AllCurrentWildPositions.Count >= 4)
				{
					if (bDummySpinIsOver)
						bShowBonusSymbol = true;

					bDummySpinIsOver = true;
				}
			}
			else
				bAfterFirstSpin = true;

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// Only clump index 14 is swapped, and only to 15 while ShowBonusSymbol is set; every
			// other clump uses the base mapping.
			if (iClumpIndex == 14)
				return bShowBonusSymbol ? 15 : 14;

			return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
		}
		
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			// On the overlay reel set, the last stop index is the default; only the reel holding
			// the newest wild or the bonus landing gets a stop derived from its row. Other reel
			// sets use the base stops.
			if (iReelSetId == (int)ReelSetId.Overlay)
			{
				// Normal stop case, no wilds on screen
				if (list_AllCurrentWildPositions.Count == 0 || list_AllCurrentWildPositions.Contains(-1) || 
					(bLastWildAddedWasInferno && (list_InfernoWildPositions.Count == 0 || 
						list_InfernoWildPositions.Contains(-1)) || (!bLastWildAddedWasInferno && 
							(list_FrozenWildPositions.Count == 0 || list_FrozenWildPositions.Contains(-1)))))
				{
					// Default stop when there are no wilds, any wild is off the grid, or the list
					// for the kind last added is empty or holds -1.
					return ReelProbs[iReelSetId][iReel].Length - 1;
				}

				// Inferno adds target the location drawn in SetMysteryReplacementSymbols; frozen
				// adds target the newest frozen wild.
				int iTempTargetWildPosition = bLastWildAddedWasInferno ? 
					iRandomInfernoLocation : list_FrozenWildPositions[list_FrozenWildPositions.Count - 1];

				if (bTriggerBonus && bAdvanceWildState && GetReelFromSymbolPositonID(iBonusLandingLocation) == iReel)
				{
					// Stop is (5 - row + length) % length; for example, a bonus on row 2 with an
					// 8-stop strip gives (5 - 2 + 8) % 8 = 3, and row 4 gives 1.
					return (5 - GetRowFromSymbolPostionID(iBonusLandingLocation) + ReelProbs[iReelSetId][iReel].Length) % ReelProbs[iReelSetId][iReel].Length;
				}

				// Blank add or roam case
				if (list_AllCurrentWildPositions.Count == 0 || list_AllCurrentWildPositions.Contains(-1))
					return ReelProbs[iReelSetId][iReel].Length - 1;

				// Only a spin that added a wild moves an overlay reel to its target; a bonus
				// trigger adds no wild, so the newest-wild target is skipped.
				if (bAdvanceWildState || bAdvanceFSWildState)
				{
					if (!bTriggerBonus)
					{
						int iReelStopRow = GetRowFromSymbolPostionID(iTempTargetWildPosition);

						if (GetReelFromSymbolPositonID(iTempTargetWildPosition) == iReel)
						{
							return (5 - iReelStopRow + ReelProbs[iReelSetId][iReel].Length) % ReelProbs[iReelSetId][iReel].Length;
						}
					}
				}
				return ReelProbs[iReelSetId][iReel].Length - 1;
			}

			return base.GetNextReelStop(iReelSetId, iReel);
		}

		/// <summary>
		/// Counts down as reels flip: counter -1 gives 5 - (-1) - 1 = 5, and counter 4 gives 0.
		/// </summary>
		public int GetNumberOfRemainingWinningSpins()
		{
			return 5 - iFSChangedReelCounter - 1;
		}

		public List<SlotSymbolPosition> GetListOfAllCurrentWildLocations()
		{
			// Converts each ID to a (reel, row) pair, with rows 1 to 4 as
			// GetRowFromSymbolPostionID returns them.
			List<SlotSymbolPosition> sspLocations = new List<SlotSymbolPosition>();

			foreach (int wildPosition in list_AllCurrentWildPositions)
			{
				int nReel = GetReelFromSymbolPositonID(wildPosition);
				int nReelStopRow = GetRowFromSymbolPostionID(wildPosition);
				var position = new SlotSymbolPosition(nReel, nReelStopRow);
				sspLocations.Add(position);
			}

			return sspLocations;
		}

		public List<SlotSymbolPosition> GetListOfFrozenWildLocations()
		{
			List<SlotSymbolPosition> sspLocations = new List<SlotSymbolPosition>();

			foreach (int wildPosition in list_FrozenWildPositions)
			{
				int nReel = GetReelFromSymbolPositonID(wildPosition);
				int nReelStopRow = GetRowFromSymbolPostionID(wildPosition);
				var position = new SlotSymbolPosition(nReel, nReelStopRow);
				sspLocations.Add(position);
			}

			return sspLocations;
		}

		public List<SlotSymbolPosition> GetListOfCurrentInfernoWildLocations()
		{
			List<SlotSymbolPosition> sspLocations = new List<SlotSymbolPosition>();

			foreach (int wildPosition in list_InfernoWildPositions)
			{
				var position = new SlotSymbolPosition(GetReelFromSymbolPositonID(wildPosition), GetRowFromSymbolPostionID(wildPosition));
				sspLocations.Add(position);
			}

			return sspLocations;
		}

		/// <summary>
		/// Starts a base-game round with exactly one wild, at the configured starting position, of
		/// the kind the round uses, and with all five reels set to that kind.
		/// </summary>
		public void InitNewBaseGameWildLists(bool bStartNewInfernoRound)
		{
			int i = 0;
			iFSChangedReelCounter = -1;

			ClearWildsLists();

			for (i = 0; i < 5; i++)
				list_bIsReelInInfernoMode[i] = bStartNewInfernoRound ? true : false;

			bGameStateIsInferno = bStartNewInfernoRound;
			bLastWildAddedWasInferno = bStartNewInfernoRound;

			// Cleared so the bonus symbol again needs two calls that each see four wilds.
			bDummySpinIsOver = false;
			bAdvanceFSWildState = false;

			list_AllCurrentWildPositions.Add(GetArrayListValueAt(STR_CONST_STARTING_FROZEN_WILD_POSITION, 0));

			if (bStartNewInfernoRound)
				list_InfernoWildPositions.Add(list_AllCurrentWildPositions[0]);
			else
				list_FrozenWildPositions.Add(list_AllCurrentWildPositions[0]);
		}

		/// <summary>
		/// Unlike the base-game init, this keeps the flip counter and the flags, and leaves all
		/// wild lists empty, so the first free-spin add starts from an empty grid.
		/// </summary>
		public void InitNewFreeSpinRound(bool bStartNewInfernoRound)
		{
			int i = 0;

			ClearWildsLists();

			for (i = 0; i < 5; i++)
				list_bIsReelInInfernoMode[i] = bStartNewInfernoRound ? true : false;
		}

		public void AdvanceFSReelState()
		{
			// Flips reels left to right, one per call: counter -1 becomes 0 and flips reel 0, and
			// once reel 4 has flipped, further calls do nothing.
			if (iFSChangedReelCounter < 4)
			{
				iFSChangedReelCounter++;
				list_bIsReelInInfernoMode[iFSChangedReelCounter] = !list_bIsReelInInfernoMode[iFSChangedReelCounter];
			}
		}

		/// <summary>
		/// Returns the live array rather than a copy, so a caller's writes change the model's
		/// strip.
		/// </summary>
		public int[] GetUpdatedReelProbs(int iReelSetID, int iReel)
		{
			return ReelProbs[iReelSetID][iReel];
		}

		public void UpdateFreeSpinReelProbs()
		{
			iInfernoFSReelProbs = Loader.GetReelProbs(STR_CONST_FS_INFERNO);
			iFrozenFSReelProbs = Loader.GetReelProbs(STR_CONST_FS_FROZEN);

			// Every reel set from FreeSpin1 through FreeSpin2 gets the same per-reel choice of
			// strip.
			for (int i = (int)ReelSetId.FreeSpin1; i <= (int)ReelSetId.FreeSpin2; i++)
			{
				for (int j = 0; j < SavedReelProbs[i].Length; j++)
				{
					int[] reelProbs = list_bIsReelInInfernoMode[j] ? iInfernoFSReelProbs[j] : iFrozenFSReelProbs[j];
					int length = reelProbs.Length;

					// Fresh arrays are filled element by element for both ReelProbs and
					// SavedReelProbs, so later edits to either do not reach the arrays just
					// loaded.
					ReelProbs[i][j] = new int[length];
					SavedReelProbs[i][j] = new int[length];

					for (int k = 0; k < length; k++)
					{
						ReelProbs[i][j][k] = reelProbs[k];
						SavedReelProbs[i][j][k] = reelProbs[k];
					}
				}
			}
		}

		#region Private Methods

		/// <summary>
		/// Sends keys to WeightKeys or ValueKeys; the constructor passes true for every array.
		/// </summary>
		private void AddArrayKeysToMasterList(string[] keys, bool bIsWeightTableKeyArray)
		{
			foreach (var key in keys)
			{
				if (bIsWeightTableKeyArray)
					WeightKeys.Add(key);
				else
					ValueKeys.Add(key);
			}
		}

		private PhantomWeightTable GenerateInfernoAddingTable(int nWildsOnReels, bool bDoingFreeSpins)
		{
			int i = 0;
			// With no inferno wild yet, free spins may place the first one on any free position of
			// the free-spin table; the base game gets an empty table, and AddNextWild then adds
			// nothing when the draw is negative.
			int lastInfernoPosition = list_InfernoWildPositions.Count == 0 ? -1 :
				list_InfernoWildPositions[list_InfernoWildPositions.Count - 1];

			// No inferno wild on the reels yet, use the free spin table minus the positions holding
			// wilds, as the bonus landing does (none in the base game)
			if (lastInfernoPosition == -1)
				return bDoingFreeSpins ? GenerateBonusLandingWeightTable() : new PhantomWeightTable(null);

			PhantomWeightTable wildAddedPositionTable = new PhantomWeightTable(null);
			// In the base game, counts 1 to 3 pick indexes 0 to 2; a count of 4 never reaches here
			// because AddNextWild returns first to trigger the bonus.
			string wildAddedPositionWeightKey = bDoingFreeSpins ? STR_CONST_FREESPIN_INFERNO_WILD_ADDED_POSITION : 
				strBaseInfernoWildAddedPositionWeights[nWildsOnReels - 1];
			// Candidates are the four neighbours of the newest inferno wild;
			// IncrementLocationIndex returns -1 at an edge, and the range check below drops it.
			// For example, from ID 5 (reel 0, row 2) LEFT gives -1 and RIGHT gives 6.
			List<int> possibleAdds = new List<int>(4) 
				{ IncrementLocationIndex(lastInfernoPosition, (int)MoveDirection.LEFT), IncrementLocationIndex(lastInfernoPosition, (int)MoveDirection.RIGHT), 
					IncrementLocationIndex(lastInfernoPosition, (int)MoveDirection.UP), IncrementLocationIndex(lastInfernoPosition, (int)MoveDirection.DOWN)};

			// Filter out positions that the wild can't be added to
			foreach (var add in possibleAdds)
			{
				if (add >= 0 && add < NUM_SYMBOL_POSITIONS)
				{
					int weightForAdd = GetWeightTable(wildAddedPositionWeightKey).GetWeightForUniqueID(add);

					if (weightForAdd > 0)
						wildAddedPositionTable.AddWeightPair(add, weightForAdd);
				}
			}

			// Filter out positions that have wilds on them (which would be covered already on that reel)
			for (i = 0; i < NUM_SYMBOL_POSITIONS; i++)
			{
				// Removing occupied positions keeps two wilds from sharing a cell.
				if (list_AllCurrentWildPositions.Contains(i))
					wildAddedPositionTable.RemoveWeight(i);
			}
				
			// A forced direction wins only if its neighbour survived the filters, and it yields a
			// single-entry table.
			if (ForceInfernoAddDirection >= 0 && wildAddedPositionTable.GetWeightForUniqueID(IncrementLocationIndex(
				lastInfernoPosition, iCheatAddDirection)) > 0)
			{
				PhantomWeightTable debugTable = new PhantomWeightTable(null);
				debugTable.AddWeightPair(IncrementLocationIndex(lastInfernoPosition, iCheatAddDirection), 1);
				ForceInfernoAddDirection = -1;

				return debugTable;
			}

			return wildAddedPositionTable;
		}

		private PhantomWeightTable GenerateFrozenWildAddingTable(int nWildsOnReels, bool bDoingFreeSpins)
		{
			int i = 0;
			string frozenAddWeightKey = bDoingFreeSpins ? STR_CONST_FREESPIN_INFERNO_WILD_ADDED_POSITION : 
				strBaseFrozenWildAddedPositionWeights[nWildsOnReels - 1];
			// Frozen wilds may go to any free position on a reel that is not in inferno mode,
			// weighted by the base table for the current count or by the free-spin table.
			PhantomWeightTable wildAddedPositionTable = Loader.GetWeightTable(frozenAddWeightKey);

			for (i = 0; i < NUM_SYMBOL_POSITIONS; i++)
			{
				if (list_AllCurrentWildPositions.Contains(i) || list_bIsReelInInfernoMode[GetReelFromSymbolPositonID(i)])
					wildAddedPositionTable.RemoveWeight(i);
			}

			return wildAddedPositionTable;
		}

		private void AddNextWild(int nWildsOnReels, bool bIsInfernoWild, bool bDoingFreeSpins)
		{
			// In the base game, four or more wilds stop further adds; the call arms the bonus and
			// leaves the wild lists unchanged.
			if (nWildsOnReels >= MAX_NUM_WILDS && !bDoingFreeSpins)
			{
				bTriggerBonus = true;
				pwtBonusLandingLocation = GenerateBonusLandingWeightTable();

				return;
			}

			if (bDoingFreeSpins)
			{
				// In free spins, the wild's kind follows the mode of a randomly picked reel and
				// overrides the argument.
				int iActiveReel = SDRandomSingleton.Instance.IntRange(0, 5);
				bIsInfernoWild = list_bIsReelInInfernoMode[iActiveReel] ? true : false;

				// Each kind is capped at MAX_NUM_WILDS separately, so free spins can hold up to
				// four of each.
				if ((bIsInfernoWild && list_InfernoWildPositions.Count >= MAX_NUM_WILDS) || (!bIsInfernoWild && 
					list_FrozenWildPositions.Count >= MAX_NUM_WILDS))
				{
					bAdvanceFSWildState = false;
					return;
				}
				else
					bAdvanceFSWildState = true;
			}

			PhantomWeightTable wildAddedPositionTable = bIsInfernoWild ? 
				GenerateInfernoAddingTable(nWildsOnReels, bDoingFreeSpins) : GenerateFrozenWildAddingTable(nWildsOnReels, bDoingFreeSpins);

			int iWildAddedPosition = wildAddedPositionTable.GetWeightedRandomID();

			// Weight table is truly empty, no moves possible at this time
			if (iWildAddedPosition < 0)
			{
				// Clearing the flag keeps GetNextReelStop from targeting a wild that was never
				// added.
				bAdvanceFSWildState = false;
				return;
			}

			// Only a successful add records its kind and position in the lists.
			bLastWildAddedWasInferno = bIsInfernoWild;

			if (bIsInfernoWild)
				list_InfernoWildPositions.Add(iWildAddedPosition);
			else
				list_FrozenWildPositions.Add(iWildAddedPosition);

			list_AllCurrentWildPositions.Add(iWildAddedPosition);
		}
			
		private PhantomWeightTable GenerateBonusLandingWeightTable()
		{
			int i = 0;
			PhantomWeightTable bonusLandingWeightTable = new PhantomWeightTable(null);
			// Starts from the free-spin position table and removes occupied positions; it serves
			// both the bonus landing and a first free-spin inferno wild.
			bonusLandingWeightTable = Loader.GetWeightTable(STR_CONST_FREESPIN_INFERNO_WILD_ADDED_POSITION);

			for (i = 0; i < NUM_SYMBOL_POSITIONS; i++)
			{
				if (list_AllCurrentWildPositions.Contains(i))
					bonusLandingWeightTable.RemoveWeight(i);
			}

			return bonusLandingWeightTable;
		}

		private PhantomWeightTable GenerateInfernoRoamingTable(bool bDoingFreeSpins)
		{
			int i = 0;

			int nWildsCurrentlyOnScreen = list_AllCurrentWildPositions.Count;
			string[] weightKeys = GetInfernoRoamWeightKeys(nWildsCurrentlyOnScreen, bDoingFreeSpins);
			PhantomWeightTable infernoRoamWeightTable = new PhantomWeightTable(null);

			// Builds one entry for each direction from UP up to NUM_MOVE_DIRECTIONS, using the
			// per-position roam tables of every inferno wild.
			for (i = (int)MoveDirection.UP; i < (int)MoveDirection.NUM_MOVE_DIRECTIONS; i++)
			{
				int totalWeightForDir = 0;
				bool canRoamDir = false;

				foreach (var wildPosition in list_InfernoWildPositions)
				{
					// A zero weight for this direction at any wild's position blocks the direction
					// for the whole group, since all inferno wilds move together; otherwise their
					// weights add up, so weights of 3 and 5 give the direction 8.
					if (GetWeightTable(weightKeys[wildPosition]).GetWeightForUniqueID(i) == 0)
						canRoamDir = true;
					else
						totalWeightForDir += GetWeightTable(weightKeys[wildPosition]).GetWeightForUniqueID(i);
				}

				if (!canRoamDir)
					infernoRoamWeightTable.AddWeightPair(i, totalWeightForDir);
			}	

			// A forced roam direction applies only if it survived the blocking above.
			if (ForceInfernoRoamDirection >= 0 && infernoRoamWeightTable.GetWeightForUniqueID(iCheatRoamDirection) > 0)
			{
				PhantomWeightTable debugTable = new PhantomWeightTable(null);
				debugTable.AddWeightPair(iCheatRoamDirection, 1);
				ForceInfernoRoamDirection = -1;

				return debugTable;
			}

			return infernoRoamWeightTable;
		}

		private string[] GetInfernoRoamWeightKeys(int nWildsOnReels, bool bDoingFreeSpins)
		{
			// Free spins use one key set; the base game picks by wild count 1 to 4, and any other
			// count returns null.
			if (bDoingFreeSpins)
				return strFreeSpin_Inferno_MoveWeights;

			switch (nWildsOnReels)
			{
			case 1: return strBaseInferno_1Wild_MoveWeights;
			case 2: return strBaseInferno_2Wilds_MoveWeights;
			case 3: return strBaseInferno_3Wilds_MoveWeights;
			case 4: return strBaseInferno_4Wilds_MoveWeights;
			default: return null;
			}
		}

		private void UpdateWildPositions(bool bDoingFreeSpins)
		{
			// Rebuilds the wild lists each spin: inferno wilds move together, and frozen wilds are
			// copied unchanged after them.
			List<int> list_Temp_All_Wild_Positions = new List<int>();
			List<int> list_Temp_Inferno_Wild_Positions = new List<int>();

			// Take any steps to ROAM the wilds on the following spin
			if (list_InfernoWildPositions.Count != 0 && !list_InfernoWildPositions.Contains(-1))
			{
				// One direction is drawn for all inferno wilds, so the group keeps its shape; a
				// wild pushed past an edge becomes -1. If any inferno wild was already -1, or none
				// existed, the new inferno list stays empty.
				int iMoveDirection = GetInfernoRoamDirection(bDoingFreeSpins);

				foreach (var wildPosition in list_InfernoWildPositions)
					list_Temp_Inferno_Wild_Positions.Add(IncrementLocationIndex(wildPosition, iMoveDirection));

				foreach (var tempLocationIndex in list_Temp_Inferno_Wild_Positions)
					list_Temp_All_Wild_Positions.Add(tempLocationIndex);
			}

			// Frozen positions are carried over as they are.
			if (list_FrozenWildPositions.Count != 0)
			{
				foreach (var wildPosition in list_FrozenWildPositions)
					list_Temp_All_Wild_Positions.Add(wildPosition);
			}

			list_AllCurrentWildPositions = list_Temp_All_Wild_Positions;
			list_InfernoWildPositions = list_Temp_Inferno_Wild_Positions;
		}

		private int IncrementLocationIndex(int iInitialLocation, int iMoveDirection)
		{
			// Steps one cell on the 5-wide grid: UP subtracts 5, DOWN adds 5, LEFT subtracts 1,
			// RIGHT adds 1, and any step past an edge gives -1. For example, 7 goes UP to 2, and
			// 17 going DOWN gives -1. Any other direction value returns the position unchanged.
			switch (iMoveDirection)
			{
			case (int)MoveDirection.UP:
				return ((GetRowFromSymbolPostionID(iInitialLocation) == 1) ? -1 : iInitialLocation - 5);
			case (int)MoveDirection.DOWN:
				return ((GetRowFromSymbolPostionID(iInitialLocation) == 4) ? -1 : iInitialLocation + 5);
			case (int)MoveDirection.LEFT:
				return ((GetReelFromSymbolPositonID(iInitialLocation) == 0) ? -1 : iInitialLocation - 1);
			case (int)MoveDirection.RIGHT:
				return ((GetReelFromSymbolPositonID(iInitialLocation) == 4) ? -1 : iInitialLocation + 1);
			default:
				return iInitialLocation;
			}
		}

		private int GetNumberOfWildsCurrentlyOnScreen()
		{
			return list_AllCurrentWildPositions.Count;
		}

		private bool WillAdvanceWildState(int nWildsOnReels, bool bBaseGameIsInInfernoMode)
		{
			// Example: 3 wilds use index 2 and 4 wilds use index 3, while 0 or 5 wilds fall back
			// to index 0.
			int weightIndex = nWildsOnReels == 0 || nWildsOnReels > 4 ? 0 : nWildsOnReels - 1;		// Quick clean up of index
			PhantomWeightTable addWildWeightTable = bBaseGameIsInInfernoMode ? 
				GetWeightTable(strWillAddMoreInfernoWildsWeights[weightIndex]) : 
				GetWeightTable(strWillAddMoreFrozenWildsWeights[weightIndex]);

			// A forced advance skips the random draw; otherwise the spin advances only when the
			// drawn ID equals AdvanceWildState.ACTIVE.
			if (ForceAdvanceWildState)
				return bForceAdvanceWildState;
			else
				return addWildWeightTable.GetWeightedRandomID() == (int)AdvanceWildState.ACTIVE;
		}
		
		private int GetInfernoRoamDirection(bool bDoingFreeSpins)
		{
			var infernoRoamWeightTable = GenerateInfernoRoamingTable(bDoingFreeSpins);
			return infernoRoamWeightTable.GetWeightedRandomID();
		}

		private void ClearWildsLists()
		{
			list_AllCurrentWildPositions.Clear();
			list_InfernoWildPositions.Clear();
			list_FrozenWildPositions.Clear();
		}
			
		private SlotSymbolPosition ConvertSymbolLocationIDToSlotSymbolPosition(int iSymbolLocationID)
		{
			int nReel = GetReelFromSymbolPositonID(iSymbolLocationID);
			int nReelStopRow = GetRowFromSymbolPostionID(iSymbolLocationID);

			return new SlotSymbolPosition(nReel, nReelStopRow);
		}

		private int GetRowFromSymbolPostionID(int iSymbolLocationID)
		{
			int nReelStopRow = 0;

			// Returns rows 1 to 4 by ranges of five IDs; any ID of 4 or less, including -1, gives
			// row 1.
			if (iSymbolLocationID <= 4)
				nReelStopRow = 1;
			else if (iSymbolLocationID <= 9)
				nReelStopRow = 2;
			else if (iSymbolLocationID <= 14)
				nReelStopRow = 3;
			else
				nReelStopRow = 4;

			return nReelStopRow;
		}

		private int GetReelFromSymbolPositonID(int iSymbolLocationID)
		{
			// Reel is the ID modulo 5; for example, ID 13 gives 13 % 5 = 3.
			return iSymbolLocationID % (MAX_NUM_WILDS + 1);
		}

		private int GetRandomSymbolLocationsOnReel(int iReel)
		{
			return GenerateRandomRowWeightTable(iReel).GetWeightedRandomID();
		}

		private PhantomWeightTable GenerateRandomRowWeightTable(int iReel)
		{
			PhantomWeightTable wt = new PhantomWeightTable(null);

			// Equal weights over the four IDs of one reel's column, so reel 2 yields 2, 7, 12 or
			// 17; a reel outside 0 to 4 yields only ID 0.
			switch (iReel)
			{
			case 0: wt.AddWeightPair(0, 1); wt.AddWeightPair(5, 1); wt.AddWeightPair(10, 1); wt.AddWeightPair(15, 1); break;
			case 1: wt.AddWeightPair(1, 1); wt.AddWeightPair(6, 1); wt.AddWeightPair(11, 1); wt.AddWeightPair(16, 1); break;
			case 2: wt.AddWeightPair(2, 1); wt.AddWeightPair(7, 1); wt.AddWeightPair(12, 1); wt.AddWeightPair(17, 1); break;
			case 3: wt.AddWeightPair(3, 1); wt.AddWeightPair(8, 1); wt.AddWeightPair(13, 1); wt.AddWeightPair(18, 1); break;
			case 4: wt.AddWeightPair(4, 1); wt.AddWeightPair(9, 1); wt.AddWeightPair(14, 1); wt.AddWeightPair(19, 1); break;
			default: wt.AddWeightPair(0, 1); break;
			}

			return wt;
		}

		private int SelectRandomInfernoReel()
		{
			int i = 0;
			PhantomWeightTable infernoReelTable = new PhantomWeightTable(null);

			// Each inferno-mode reel gets weight 1, so the pick is uniform among them; with no
			// inferno reels the table stays empty.
			for (i = 0; i < list_bIsReelInInfernoMode.Count; i++)
			{
				if (list_IsReelInInfernoMode[i])
					infernoReelTable.AddWeightPair(i, 1);
			}
				
			return infernoReelTable.GetWeightedRandomID();
		}
		#endregion
	}
}
