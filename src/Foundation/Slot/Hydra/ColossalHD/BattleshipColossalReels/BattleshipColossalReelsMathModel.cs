/*
 * Draws the random outcomes for this game's mystery symbols and its pickem, submarine and
 * battleship bonuses from weight and value tables looked up by key. InitMathVars loads the
 * per-pick prize types and the submarine placement candidates. Each bonus then has its own call
 * order: DoPickem or GetBattleBoardPrizeList build a 20-entry pick list, InitSubmarineBonus places
 * the submarines before repeated GetSubmarineShots calls, and InitBattleshipBonus loads the ship
 * hit counts before GetBattleshipHit. Cells and ships that are drawn are removed from their weight
 * table with RemoveWeight, so they are not drawn again within a round.
 */
using System.Collections.Generic;

// Battleship math model
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class BattleshipColossalReelsMathModel : HydraPhantomMathModel
    {
        private const string MAIN = "Main";
        private const string SUBMARINE = "Submarine";
        private const string BATTLESHIP = "Battleship";
        private const string MYST_MAIN = "Myst_Replace_Base_Small";
        private const string MYST_COL = "Myst_Replace_Base_Big";
        private const string PICKEM_DOIT = "Pickem_DoIt";
        private const string PICKEM_MULT = "Pickem_Multiplier";
        private const string PICKEM_EXTRA_PICK = "Pickem_Extra_Picks";
        private const string PICKEM_CREDITS = "Pickem_Creds";
        private const string PICKEM_WILD_NUM = "Pickem_S_Wilds_Num";
        private const string PICKEM_WILD_SINGLE_LOC = "Pickem_S_Wilds_Loc";
        private const string PICKEM_WILD_FULL_LOC_MAIN = "Pickem_F_Wilds_Loc_Main";
        private const string PICKEM_WILD_FULL_LOC_COLO = "Pickem_F_Wilds_Loc_Colo";
        private const string FULL_REEL_WILD_SET_CHOICE = "Battle_Board_Wild_Reel_Set";
        private const string SUBMARINE_INITIAL_HIT_NUM = "Submarine_Initial_Hit_Num";
        private const string SUBMARINE_SHOT_NUM = "Submarine_Shot_Num";
        private const string SUBMARINE_SHOT_LOC = "Submarine_Shot_Loc";
        private const string BATTLESHIP_HIT = "Battleship_Hit";

        private const string BONUS_TRIGGER = "Bonus_Trigger_Pay";
        private const string OPPONENT = "Opponent_Choice";
        private const string PICKEM_PICK_NUM = "Pickem_PickCount";
        private const string PICKEM_PICKS = "Pickem_Picks";
        private const string SUBMARINE_MAIN_LOC = "Submarine_Main_Loc";
        private const string SUBMARINE_COL_TOP_LOC = "Submarine_Col_Top_Loc";
        private const string SUBMARINE_COL_BOT_LOC = "Submarine_Col_Bot_Loc";
        private const string SUBMARINE_SIZE = "Submarine_Size";
        private const string BATTLESHIP_CRED = "Battleship_Cred";
        private const string BATTLESHIP_MAX_HITS = "Battleship_Max_Ship_Hits";

        /// <summary>
        /// A clump index at or above the start value is replaced by GetMysteryReplacementSymbol;
        /// the first value applies to reels 0-4 and the second to reels 5-9.
        /// </summary>
        private const int MYST_START_MAIN_ID = 47;
        private const int MYST_START_COL_ID = 51;

        /// <summary>
        /// Reels 0-4 are the main set with 4 rows each and reels 5-9 the colossal set with 12 rows
        /// each, so main cell ids run 0-19 and colossal ids start at 20.
        /// </summary>
        private const int MAIN_REEL_SET_REEL_COUNT = 5;
        private const int TOTAL_REEL_COUNT = 10;
        private const int TOTAL_PICKS = 20;
        /// <summary>
        /// MULT and CRED are pick prize types whose value is drawn from a weight table. Every other
        /// type, such as 1 (single wilds) and 2 (full-reel wilds), carries -1.
        /// </summary>
        private const int MULT = 0;
        private const int CRED = 3;
        private const int SUB_SIZE = 3;
        private const int START_PICKS = 3;

        /// <summary>
        /// Lists the keys of the reel, weight and value tables used through GetWeightTable and the
        /// array-list helpers. The wild location tables, SUBMARINE_SHOT_LOC and the battleship
        /// tables are instead read straight from Loader when each bonus starts.
        /// </summary>
        public BattleshipColossalReelsMathModel() : base()
        {
            ReelProbKeys.Add(MAIN);
            ReelProbKeys.Add(SUBMARINE);
            ReelProbKeys.Add(BATTLESHIP);

            WeightKeys.Add(MYST_MAIN);
            WeightKeys.Add(MYST_COL);
            WeightKeys.Add(PICKEM_DOIT);
            WeightKeys.Add(PICKEM_MULT);
            WeightKeys.Add(PICKEM_EXTRA_PICK);
            WeightKeys.Add(PICKEM_CREDITS);
            WeightKeys.Add(PICKEM_WILD_NUM);
            WeightKeys.Add(FULL_REEL_WILD_SET_CHOICE);
            WeightKeys.Add(SUBMARINE_INITIAL_HIT_NUM);
            WeightKeys.Add(SUBMARINE_SHOT_NUM);

            ValueKeys.Add(BONUS_TRIGGER);
            ValueKeys.Add(OPPONENT);
            ValueKeys.Add(PICKEM_PICK_NUM);
            ValueKeys.Add(SUBMARINE_SIZE);
            ValueKeys.Add(BATTLESHIP_CRED);

            _pickemPrizes = new PhantomPrizeList<BattleShipPickemPrize>();
            extraPicks = new PhantomPrizeList<PhantomPrize>();
            wildList = new PhantomPrizeList<TypedSymbolPosition>();

            submarineShots = new PhantomPrizeList<TypedSymbolPosition>();
            shipHitTotals = new int[4];
            subHitTracker = new Dictionary<int, int>();
        }

        public PhantomPrizeList<BattleShipPickemPrize> pickemPrizes
        {
            get { return this._pickemPrizes; }
        }

        /// <summary>
        /// The result is empty unless the PICKEM_DOIT draw differs from DO_IT. The returned list is
        /// the shared field, so the next pickem call clears it.
        /// </summary>
        public PhantomPrizeList<BattleShipPickemPrize> DoPickem()
        {
            _pickemPrizes.Clear();

            if (GetWeightTable(PICKEM_DOIT).GetWeightedRandomID() != DO_IT)
            {
                CreatePrizeList();
            }

            return pickemPrizes;
        }

        public PhantomPrizeList<TypedSymbolPosition> InitSubmarineBonus()
        {
            // The submarine tables are set up before any shot, because ShootSub removes cells from
            // subShotLocWeights and updates the hit tracker.
            int submarineShotCount = GetWeightTable(SUBMARINE_INITIAL_HIT_NUM).GetWeightedRandomID();

			submarineShots.Clear();
			subShotLocWeights = Loader.GetWeightTable (SUBMARINE_SHOT_LOC);
			InitSubPositions();

            for (int i = 0; i < submarineShotCount; i++)
            {
                // Opening shots are drawn only from cells covered by a submarine, so each one
                // hits. Removing the cell keeps a later opening shot from landing on the same
                // spot.
                shotLoc = subShotInitialShots.GetWeightedRandomID();
                subShotInitialShots.RemoveWeight(shotLoc);

                ShootSub(shotLoc);
            }

            return submarineShots;
        }

        public PhantomPrizeList<TypedSymbolPosition> GetSubmarineShots()
        {
            // Later shots come from subShotLocWeights, which has already lost every cell shot
            // before and every reel cleared by a sinking, so no cell is shot twice.
            int subShotCount = GetWeightTable(SUBMARINE_SHOT_NUM).GetWeightedRandomID();
            submarineShots.Clear();

            for (shot = 0; shot < subShotCount; shot++)
            {
                shotLoc = subShotLocWeights.GetWeightedRandomID();
                ShootSub(shotLoc);
            }

            return submarineShots;
        }

        public void InitBattleshipBonus()
        {
            battleShipShotWeights = Loader.GetWeightTable(BATTLESHIP_HIT);
            // These are the per-ship hits still needed; GetBattleshipHit counts them down.
            shipHitTotals = Loader.GetValueTable(BATTLESHIP_MAX_HITS).ToArray();
        }

        /// <summary>
        /// Returns the configured totals as loaded, not the counts left after hits.
        /// </summary>
        public int[] GetShipHitTotals()
        {
			return Loader.GetValueTable(BATTLESHIP_MAX_HITS).ToArray();
        }

        public int[] GetScatterPayArray()
        {
            return GetArrayList(BONUS_TRIGGER).ToArray();
        }

        /// <summary>
        /// Draws a ship and takes one hit off its count. Only the hit that brings the count to zero
        /// pays, and that ship then leaves the table. Example: a ship needing 2 hits pays 0 on its
        /// first hit and its BATTLESHIP_CRED value on its second.
        /// </summary>
        public BattleshipHitPrize GetBattleshipHit()
        {
            if (0 < battleShipShotWeights.GetTotalWeight())
            {
                int id = battleShipShotWeights.GetWeightedRandomID();

                shipHitTotals[id]--;
                long credit;
                if (shipHitTotals[id] == 0)
                {
                    battleShipShotWeights.RemoveWeight(id);
                    credit = GetArrayListValueAt(BATTLESHIP_CRED, id);
                }
                else
                {
                    credit = 0;
                }

                return new BattleshipHitPrize(credit, id);
            }
            else
            {
                // Once every ship has been removed, the result is id 4, paid at credit index 3.
                int id = 4;
                return new BattleshipHitPrize(GetArrayListValueAt(BATTLESHIP_CRED, 3), id);
            }
        }

        public int GetBattleshipCredit(int iBoatID)
        {
            return GetArrayListValueAt(BATTLESHIP_CRED, iBoatID);
        }

        public override void InitMathVars()
        {
            base.InitMathVars();
            // pickemPicks holds one prize type per pick slot; CreatePrizeList shuffles it in place
            // each round.
            pickemPicks = Loader.GetValueTable(PICKEM_PICKS).ToArray();
            submarineMainLoc = Loader.GetCustomData<int[][]>(SUBMARINE_MAIN_LOC);
            submarineColoLoc = new int[][][]{ Loader.GetCustomData<int[][]>(SUBMARINE_COL_TOP_LOC), Loader.GetCustomData<int[][]>(SUBMARINE_COL_BOT_LOC) };
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            // One clump symbol is drawn for the main set and one for the colossal set, before the
            // base class asks GetMysteryReplacementSymbol for each cell.
            clumpSymbols [0] = GetWeightTable (MYST_MAIN).GetWeightedRandomID ();
            clumpSymbols [1] = GetWeightTable (MYST_COL).GetWeightedRandomID ();
            return base.SetMysteryReplacementSymbols (bDoingFreeSpins);
        }

        protected override int GetMysteryReplacementSymbol (int iClumpIndex, int iReelSetId, int iReel)
        {
            int pickID = ( iReel < MAIN_REEL_SET_REEL_COUNT ) ? MYST_START_MAIN_ID : MYST_START_COL_ID;
            // Reels 0-4 read clumpSymbols[0] and reels 5-9 read clumpSymbols[1].
            int clumpSymbol = clumpSymbols[ iReel / MAIN_REEL_SET_REEL_COUNT ];
            if ( pickID <= iClumpIndex )
            {	if ( 0 < clumpSymbol && clumpSymbol < 9 )
                {
                    // Symbols 1-8 map to a run of consecutive ids that starts at a tallClumpStart
                    // entry, chosen by symbol band and reel set. Example: reel 6, symbol 6, clump
                    // index 53 gives entry 6/5 + 2 = 3, which is 31, and returns 53 - 51 + 31 =
                    // 33.
                    clumpSymbol = tallClumpStart[ clumpSymbol / 5 + 2 * ( iReel / 5 ) ];
                    return iClumpIndex - pickID + clumpSymbol;
                }
                else
                {
                    return clumpSymbol;
                }
            }
            return base.GetMysteryReplacementSymbol (iClumpIndex, iReelSetId, iReel);
        }

        /// <summary>
        /// The location tables are fetched again from Loader for each round before any wild draws
        /// remove cells from them.
        /// </summary>
        private void CreatePrizeList()
        {
            int iExtraPickChoice = GetWeightTable(PICKEM_EXTRA_PICK).GetWeightedRandomID();

            singleWildWeights = Loader.GetWeightTable(PICKEM_WILD_SINGLE_LOC);
            fullWildMainWeights = Loader.GetWeightTable(PICKEM_WILD_FULL_LOC_MAIN);
            fullWildColoWeights = Loader.GetWeightTable(PICKEM_WILD_FULL_LOC_COLO);

            extraPicks.Clear();
            // 20 flags, one per pick. The first iExtraPickChoice are set to 1 before the shuffle
            // scatters them.
            for (int i = 0; i < TOTAL_PICKS; ++i)
            {
                extraPicks.Add(new PhantomPrize((i < iExtraPickChoice) ? 1 : 0));
            }
            extraPicks.Shuffle();

			int pickedChoice;
            int numRevealed = 0;
            int picksLeft = START_PICKS;
            // Simulates the player's picks: each reveal uses one pick and an extra-pick flag adds
            // one back. Example: starting from 3 with flags 0,1,0,1,0, picksLeft goes 2,2,1,1,0,
            // so 5 are revealed.
            while( 0 < picksLeft )
            {
                pickedChoice = (int)extraPicks.GetNext().iPrizeValue;
                picksLeft += pickedChoice;
				picksLeft--;
                numRevealed++;
            }
			// Rewinds the list so the same flag order marks the extra picks on the prizes built
			// below.
			extraPicks.Reset();

            HydraUtil.Shuffle<int>(pickemPicks, true);
            int zeroedIndex = 0;
            picksLeft = 0;
            // Moves each revealed full-reel wild (type 2) to the front, in order, so those wilds
            // take their reels first. Their single-wild cells are then removed before any single
            // wild is drawn. Each draw of 0 from FULL_REEL_WILD_SET_CHOICE adds one full wild that
            // covers both sets.
            for (; picksLeft < numRevealed; ++picksLeft)
            {
                if (pickemPicks[picksLeft] == 2)
                {
                    pickedChoice = pickemPicks[zeroedIndex];
                    pickemPicks[zeroedIndex] = pickemPicks[picksLeft];
                    pickemPicks[picksLeft] = pickedChoice;
                    zeroedIndex++;
                    firstReelFullCount += 1 - GetWeightTable (FULL_REEL_WILD_SET_CHOICE).GetWeightedRandomID ();
                }
            }
            picksLeft = 0;
            int prizeID;
            for (; picksLeft < numRevealed; ++picksLeft)
            {
                prizeID = pickemPicks[picksLeft];
				pickedChoice = (prizeID == MULT || prizeID == CRED) ? GetWeightTable(prizeID == MULT ? PICKEM_MULT : PICKEM_CREDITS).GetWeightedRandomID() : -1;
                // The type code gains 4 when this slot's flag is an extra pick, so type 3 with an
                // extra pick becomes 7.
                _pickemPrizes.Add(new BattleShipPickemPrize(pickedChoice, prizeID + 4 * (int)extraPicks.GetNext().iPrizeValue, GetWildsList(prizeID)));
            }
            // Only the revealed prizes are shuffled. The unrevealed ones are appended after them,
            // so the first numRevealed entries are what the player sees.
            _pickemPrizes.Shuffle();
            for (; numRevealed < TOTAL_PICKS; ++numRevealed)
            {
                prizeID = pickemPicks[numRevealed];
                pickedChoice = (prizeID == MULT || prizeID == CRED) ? GetWeightTable(prizeID == MULT ? PICKEM_MULT : PICKEM_CREDITS).GetWeightedRandomID() : -1;
				_pickemPrizes.Add(new BattleShipPickemPrize(pickedChoice, prizeID + 4 * (int)extraPicks.GetNext().iPrizeValue, GetWildsList(prizeID)));
            }
        }

        /// <summary>
        /// wildList is reused between calls, so a clone is returned. Types other than 1 and 2 get
        /// an empty list.
        /// </summary>
        private PhantomPrizeList<TypedSymbolPosition> GetWildsList(int type)
        {
            wildList.Clear();
			int wildNum;
			int loc;
			int wildLocID;
			if (type == 1) {
				wildNum = GetWeightTable (PICKEM_WILD_NUM).GetWeightedRandomID ();
				for (wildLocID = 0; wildLocID < wildNum; wildLocID++) {
					loc = singleWildWeights.GetWeightedRandomID ();
					// A draw of -1 ends the loop early, leaving fewer wilds than wildNum.
					if (loc == -1) {
						break;
					}
					singleWildWeights.RemoveWeight (loc);
					int[] spinResult = ConvertIdToReelRow (loc);
					// The row is shifted by one from the cell's row in ConvertIdToReelRow.
					wildList.Add (new TypedSymbolPosition (type, spinResult [0], spinResult [1] + 1));
				}
				wildList.Shuffle ();

            } else if (type == 2) {
                // While the count is positive, a full wild takes a main reel and the colossal reel
                // five above it, and clears single-wild cells on both. After that it takes a
                // colossal reel only.
                if (0 < firstReelFullCount)
                {
                    loc = fullWildMainWeights.GetWeightedRandomID();
                    fullWildMainWeights.RemoveWeight(loc);
                    fullWildColoWeights.RemoveWeight(loc + MAIN_REEL_SET_REEL_COUNT);
                    foreach (int removedId in GetIdsOnSameReel(loc))
                    {
                        singleWildWeights.RemoveWeight(removedId);
                    }
                    foreach (int removedId in GetIdsOnSameReel(loc + 5))
                    {
                        singleWildWeights.RemoveWeight(removedId);
                    }

                    firstReelFullCount--;
                }
                else
                {
					loc = fullWildColoWeights.GetWeightedRandomID();
                    fullWildColoWeights.RemoveWeight(loc);
                    foreach (int removedId in GetIdsOnSameReel(loc))
                    {
                        singleWildWeights.RemoveWeight(removedId);
                    }
                }
                
                // Full-reel wilds store the reel number in the reel slot with row 0.
                wildList.Add(new TypedSymbolPosition(type, loc, 0));
            }

            return wildList.Clone();
        }

        /// <summary>
        /// Turns a cell id into reel and row. Example: id 13 is reel 3, row 1; id 45 is 45 - 20 =
        /// 25, so reel 5 + 2 = 7, row 1.
        /// </summary>
        private int[] ConvertIdToReelRow (int id) {
            return new int[]{ (id - TOTAL_PICKS < 0) ? id / 4 : MAIN_REEL_SET_REEL_COUNT + (id - TOTAL_PICKS) / 12, (id - TOTAL_PICKS < 0) ? id % 4 : (id - TOTAL_PICKS) % 12 };
        }

		/// <summary>
		/// Inverse of ConvertIdToReelRow for a whole reel. Example: reel 7 starts at 20 + 2 * 12 =
		/// 44 and returns ids 44 to 55.
		/// </summary>
		private int[] GetIdsOnSameReel(int reel)
		{
			int i;
			int[] cellIds;
			int start = ( reel < MAIN_REEL_SET_REEL_COUNT ) ? 4 * reel : TOTAL_PICKS + (reel - MAIN_REEL_SET_REEL_COUNT) * 12;
			int cellCount = ( reel < MAIN_REEL_SET_REEL_COUNT ) ? 4 : 12;

			cellIds = new int[cellCount];

			for (i = 0; i < cellCount; i++)
			{
				cellIds[i] = start + i;
			}
			
			return cellIds;
		}
        
        private void InitSubPositions()
        {
            // subShotInitialShots is rebuilt as a fresh table holding only submarine cells, each
            // with weight 1.
            subShotInitialShots = new PhantomWeightTable(null);
            subHitTracker.Clear();
            int reelBoatID = -1;
			int i;
			int j;
            for (i = 0; i < MAIN_REEL_SET_REEL_COUNT; i++)
            {
                // Each main reel gets one submarine that starts at the first of its shuffled
                // candidate ids and covers that id and the next two.
                HydraUtil.Shuffle<int>(submarineMainLoc[i], true);
                for (j = 0; j < SUB_SIZE; j++)
                {
                    reelBoatID = submarineMainLoc[i][0];
                    subShotInitialShots.AddWeightPair(reelBoatID + j, 1);
                }
                subHitTracker.Add(reelBoatID, 0);
            }
            for (i = 0; i < MAIN_REEL_SET_REEL_COUNT; i++)
            {
                for (j = 0; j < 2; j++)
                {
                    HydraUtil.Shuffle<int>(submarineColoLoc[j][i], true);
                    reelBoatID = submarineColoLoc[j][i][0];
                    // Each colossal reel gets a top and a bottom submarine. A bottom sub that
                    // would start exactly where the top one ends uses its second candidate
                    // instead.
                    if (j == 1 && submarineColoLoc[0][i][0] + SUB_SIZE == reelBoatID)
                    {
                        reelBoatID = submarineColoLoc[j][i][1];
                    }
                    for (int n = 0; n < SUB_SIZE; n++)
                    {
                        subShotInitialShots.AddWeightPair(reelBoatID + n, 1);
                    }
                    subHitTracker.Add(reelBoatID, 0);
                }
            }
        }

        private void ShootSub(int loc)
        {
            int boatID = -1;
			int i;
            int hit = 0;
			reelRow = ConvertIdToReelRow (loc);
            subShotLocWeights.RemoveWeight(loc);
            // Finds the submarine whose three-cell span, from its start id to start + 2, contains
            // the shot.
            foreach (KeyValuePair<int, int> item in subHitTracker)
            {
                if (0 <= loc - item.Key && loc - item.Key <= SUB_SIZE - 1)
                {
                    boatID = item.Key;
                    break;
                }
            }
            if (boatID != -1)
            {
                subHitTracker[boatID]++;
                if (subHitTracker[boatID] == SUB_SIZE)
                {
                    // A sunk submarine removes every remaining cell on its main reel and on the
                    // colossal reel five above from later shots. Example: sinking a sub on reel 7
                    // clears reels 2 and 7.
                    for (i = reelRow [0] % MAIN_REEL_SET_REEL_COUNT; i < TOTAL_REEL_COUNT; i += 5)
                    {
                        foreach (int nonCollided in GetIdsOnSameReel(i))
                        {
                            subShotLocWeights.RemoveWeight(nonCollided);
                        }
                    }
                }
                hit = 1;
            }
            // The first field is 1 for a hit and 0 for a miss.
            submarineShots.Add(new TypedSymbolPosition(hit, reelRow[0], reelRow[1]));
        }

        public bool ShouldDoBattleBoardBonus()
        {
            // The battle board bonus runs unconditionally.
            return (true);
        }

        /// <summary>
        /// Unlike DoPickem, this builds a random list with no PICKEM_DOIT draw.
        /// </summary>
        public PhantomPrizeList<BattleShipPickemPrize> GetBattleBoardPrizeList()
        {
            _pickemPrizes.Clear();
            CreatePrizeList();
            return (pickemPrizes);
        }

        /// <summary>
        /// A fixed 20-entry list that is not shuffled: full-reel wilds on reels 3, 4 and 2, then 17
        /// credit prizes of 500.
        /// </summary>
        public PhantomPrizeList<BattleShipPickemPrize> GetBattleBoardFullReelWildTransferPrizeList()
        {
            _pickemPrizes.Clear();

            PhantomPrizeList<TypedSymbolPosition> wildPositions = new PhantomPrizeList<TypedSymbolPosition>();
            wildPositions.Add(new TypedSymbolPosition(2, 3, 0));
            BattleShipPickemPrize prize = new BattleShipPickemPrize(1, 2, wildPositions);
            pickemPrizes.Add(prize);
            wildPositions = new PhantomPrizeList<TypedSymbolPosition>();
            wildPositions.Add(new TypedSymbolPosition(2, 4, 0));
            prize = new BattleShipPickemPrize(1, 2, wildPositions);
            pickemPrizes.Add(prize);
            wildPositions = new PhantomPrizeList<TypedSymbolPosition>();
            wildPositions.Add(new TypedSymbolPosition(2, 2, 0));
            prize = new BattleShipPickemPrize(1, 2, wildPositions);
            pickemPrizes.Add(prize);

            for (int i = 0; i < 17; i++)
            {
                prize = new BattleShipPickemPrize(500, 3, new PhantomPrizeList<TypedSymbolPosition>());
                pickemPrizes.Add(prize);
            }
            
            return (pickemPrizes);
        }
		private int DO_IT;
        private PhantomPrizeList<BattleShipPickemPrize> _pickemPrizes;
        private PhantomPrizeList<PhantomPrize> extraPicks;
		private PhantomPrizeList<TypedSymbolPosition> wildList;
        private int[] pickemPicks;
        private PhantomWeightTable singleWildWeights;
        private PhantomWeightTable fullWildMainWeights;
        private PhantomWeightTable fullWildColoWeights;
        /// <summary>
        /// Counts the full-reel wilds still to be placed on both a main reel and its colossal reel.
        /// CreatePrizeList adds to it and GetWildsList counts it down.
        /// </summary>
        private int firstReelFullCount = 0;

        private PhantomPrizeList<TypedSymbolPosition> submarineShots;
        private PhantomWeightTable subShotLocWeights;
        private int[][] submarineMainLoc;
		private int[][][] submarineColoLoc;
        private PhantomWeightTable subShotInitialShots;
        private int shot;
        private int shotLoc;
        private int[] reelRow;
        /// <summary>
        /// Keyed by submarine start cell id; the value is the hit count, and 3 means sunk.
        /// </summary>
        private Dictionary<int, int> subHitTracker;

        private int[] clumpSymbols = new int[2];
        private int[] tallClumpStart = new int[] { 1, 5, 19, 31 };

        private PhantomWeightTable battleShipShotWeights;
        /// <summary>
        /// Hits still needed per ship, indexed by the id drawn from battleShipShotWeights.
        /// </summary>
        private int[] shipHitTotals;
    } // End of class BattleshipColossalReelsMathModel


} // End of namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
