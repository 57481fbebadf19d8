/*
 * Generates the random outcome for the train feature of a 4-row by 5-reel slot.
 * SetMysteryReplacementSymbols draws the reel stops, fills the pay window and decides whether the
 * mystery or the symbol feature fires. GetTrainsForFeature then builds the trains that cross the
 * rows. GetNextReelStop and ShouldPrecogTrigger only report what SetMysteryReplacementSymbols
 * decided, so they must run after it on each spin. Base-game trains come from stop-value tables
 * and may carry bonus symbols. Free-spin trains carry wilds that stay locked in
 * _random_AvailablePosition and _iLockedWilds until the next base-game spin resets them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MonopolyReelRailroads
{
    public partial class MonopolyReelRailroadsMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// Test overrides: a one-shot precog flag, a per-row train selection that is null when
        /// unused, and a toggle that forces bonus wilds.
        /// </summary>
        private bool _bCheatingPrecog;
        private List<bool> _bCheatTrainRows;
        private bool _bCheatBonusWilds;

        /// <summary>
        /// Longest train kept by TrimTrainForMaxLength; it starts at 15, and SetMaximumTrainLength
        /// never lets it drop below 5.
        /// </summary>
        private int _iMaxTrainCarts;

        private const string BG_PRECOG_TABLE = "BG_Mystery_Trigger";
        private const string FS_PRECOG_TABLE = "FS_Mystery_Trigger";
        private const string TRAIN_ROW_TABLE = "BG_Train_Row_State";
        private const string TRAIN_STOP_WEIGHTS_TABLE = "BG_Train_Stops";
        /// <summary>
        /// Prefixes completed with a number. Bonus-wild tables are keyed by the size of the
        /// eligible pool, and free-spin wild tables by how many wilds are already locked.
        /// </summary>
        private const string WILDS_TO_BONUS_PREFIX = "WildsToBonus_";

        private const string FS_ADD_WILDS_PREFIX = "FS_AddWilds_";
        /// <summary>
        /// Number of pay-window positions (4 rows times 5 reels). Positions run from 0 to 19, with
        /// row = position / 5 and reel = position % 5.
        /// </summary>
        private const int MAX_NUM_WILDS = 20;
        private const string FS_ADD_BONUS_WILDS_TABLE = "FS_BonusWilds";

        private const string TRAIN_STOP_VALUES_TABLE = "BG_Train_Values";

        private bool _bDoMysteryFeature;
        private bool _bDoSymbolFeature;
        private int[] _iReelStops;
        private PayWindow _payWindow;

        /// <summary>
        /// _iLockedWilds lists the free-spin wild positions placed so far.
        /// _random_AvailablePosition holds the positions still free, each with weight 1, and loses
        /// a position when a new wild locks it. _bFirstFS forces the mystery feature on the first
        /// free spin after a base-game spin.
        /// </summary>
        private List<int> _iLockedWilds;
        private PhantomWeightTable _random_AvailablePosition;
        private bool _bFirstFS;

        public MonopolyReelRailroadsMathModel()
        {
            _iMaxTrainCarts = 15;

            _iReelStops = new int[5];

            _iLockedWilds = new List<int>();
            _random_AvailablePosition = new PhantomWeightTable();

            // SetMysteryReplacementSymbols reads reel set 0 in the base game and set 1 in free
            // spins.
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");

            WeightKeys.Add(BG_PRECOG_TABLE);
            WeightKeys.Add(FS_PRECOG_TABLE);

            WeightKeys.Add(TRAIN_ROW_TABLE);

            WeightKeys.Add(TRAIN_STOP_WEIGHTS_TABLE);


            WeightKeys.Add(FS_ADD_BONUS_WILDS_TABLE);

            // Free-spin wild tables exist for 0 to 20 locked wilds because the lookup uses the
            // current locked count; bonus tables start at 1.
            WeightKeys.Add("FS_AddWilds_0");
            for (int i = 1; i <= MAX_NUM_WILDS; ++i)
            {
                WeightKeys.Add(WILDS_TO_BONUS_PREFIX + i);
                WeightKeys.Add(FS_ADD_WILDS_PREFIX + i);
            }

            ValueKeys.Add(TRAIN_STOP_VALUES_TABLE);

            FreeSpinKeys.Add("FSCount");
            FreeSpinKeys.Add("FSRetrigger");

            // Four symbols on each of five reels, matching the 4x5 window filled on every spin.
            int[] iPatternSizes = new int[] { 4, 4, 4, 4, 4 };
            _payWindow = new PayWindow(iPatternSizes);
        }

        /// <summary>
        /// Draws the stops once per spin so that the pay window, GetNextReelStop and the train
        /// feature all see the same outcome. It then picks the feature before deferring to the base
        /// implementation.
        /// </summary>
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            int i, j, length;
            int reelProbID = bDoingFreeSpins ? 1 : 0;

            //first generate the stop for each reel, these will be consistent regardless of the feature
            for (i = 0; i < 5; ++i)
            {
                length = ReelProbs[reelProbID][i].Length;
                // On cheated spins the stop comes from GetCheatedReelStops for the matching reel
                // set instead of a random draw.
                _iReelStops[i] = SpinIsCheated ? GetCheatedReelStops(reelProbID)[i] : GetRandomStopForReel(reelProbID, i);

                for (j = 0; j < 4; ++j)
                {
                    // Row j shows the symbol at stop + 1 + j, wrapping round the strip. A stop of
                    // 9 on a 10-symbol strip fills the rows with indices 0, 1, 2 and 3.
                    _payWindow.Window[i][j] = ReelProbs[reelProbID][i][(_iReelStops[i] + 1 + j) % length];
                }
            }

            _bDoMysteryFeature = GetWeightTable(bDoingFreeSpins ? FS_PRECOG_TABLE : BG_PRECOG_TABLE).GetWeightedRandomID() == 1;
            // The first free spin after base play always runs the mystery feature, then clears the
            // flag so later free spins use the table.
            if (_bFirstFS && bDoingFreeSpins)
            {
                _bDoMysteryFeature = true;
                _bFirstFS = false;
            }

            _bDoSymbolFeature = false;
            // Any symbol 12 in the window selects the symbol feature and cancels the mystery
            // feature, even on the forced first free spin.
            if (_payWindow.GetSymbolCount(12) > 0)
            {
                _bDoSymbolFeature = true;
                _bDoMysteryFeature = false;
            }

            if (!bDoingFreeSpins)
            {
                // A total below 20 means free spins have used some positions. All 20 are then
                // restored with weight 1, each removed first so it is not added twice, and the
                // locked list is cleared with them.
                if (_random_AvailablePosition.GetTotalWeight() < MAX_NUM_WILDS)
                {
                    _iLockedWilds.Clear();
                    for (int k = 0; k < MAX_NUM_WILDS; ++k)
                    {
                        _random_AvailablePosition.RemoveWeight(k);
                        _random_AvailablePosition.AddWeightPair(k, 1);
                    }
                }
                // Arms the forced mystery feature for the next free-spin call.
                _bFirstFS = true;
            }

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        /// <summary>
        /// Returns the stop chosen for this reel in SetMysteryReplacementSymbols; iReelSetId is not
        /// used, so the set chosen there applies.
        /// </summary>
        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            return _iReelStops[iReel];
        }

        public bool ShouldPrecogTrigger()
        {
            // The cheat fires once and is cleared on use. It still yields false when the symbol
            // feature was picked, matching the rule that the symbol feature cancels the mystery
            // feature.
            if (_bCheatingPrecog)
            {
                _bCheatingPrecog = false;
                return !_bDoSymbolFeature;
            }

            return _bDoMysteryFeature;
        }

        public void CheatPrecog(bool bIsCheating)
        {
            _bCheatingPrecog = bIsCheating;
        }

        /// <summary>
        /// Toggles the forced flag for row iRow, which must be 0 to 3. The list is created on first
        /// use and dropped again once all four flags are off, so GetTrainsForFeature falls back to
        /// its weighted row draw.
        /// </summary>
        public void CheatTrainRow(int iRow)
        {
            if (_bCheatTrainRows == null)
            {
                _bCheatTrainRows = new List<bool>(4);
                for (int i = 0; i < 4; ++i)
                {
                    _bCheatTrainRows.Add(false);
                }
            }

            _bCheatTrainRows[iRow] = !_bCheatTrainRows[iRow];

            if (!_bCheatTrainRows[0] && !_bCheatTrainRows[1] && !_bCheatTrainRows[2] && !_bCheatTrainRows[3])
            {
                _bCheatTrainRows = null;
            }
        }

        public void CheatTrainBonusWilds()
        {
            _bCheatBonusWilds = !_bCheatBonusWilds;
        }

        /// <summary>
        /// Values of 5 or less are raised to 5, so the five reel-aligned cars are always kept:
        /// SetMaximumTrainLength(3) stores 5.
        /// </summary>
        public void SetMaximumTrainLength(int iMaxLength)
        {
            const int MINIMUM_MAX = 5;
            _iMaxTrainCarts = iMaxLength > MINIMUM_MAX ? iMaxLength : MINIMUM_MAX;
        }

        /// <summary>
        /// Shortens a train longer than _iMaxTrainCarts. It keeps the five symbols from the stop
        /// index, then grows outward one symbol at a time, picking head or tail with equal odds.
        /// The new stop index is the number of head symbols added. Example: 25 symbols, stop 10 and
        /// maximum 7 keep indices 10 to 14; if one head and one tail are drawn, the result holds
        /// indices 9 to 15 with stop index 1.
        /// </summary>
        private void TrimTrainForMaxLength(MonopolyReelRailroadsMathCarts trainCart)
        {
            if (trainCart.iTrainSymbols.Length > _iMaxTrainCarts)
            {
                int i;
                List<int> iNewTrain = new List<int>();
                int headBuffer = 0;
                int iAddedHead = trainCart.iTrainStopIndex - 1;
                int iAddedTail = trainCart.iTrainStopIndex + 5;
                PhantomWeightTable headOrTail = new PhantomWeightTable();
                headOrTail.AddWeightPair(0, 1);
                headOrTail.AddWeightPair(1, 1);

                //Copy over central symbols
                for (i = 0; i < 5; ++i)
                {
                    iNewTrain.Add(trainCart.iTrainSymbols[trainCart.iTrainStopIndex + i]);
                }

                //Randomly add head and tail symbols until we reach our max length
                while (iNewTrain.Count < _iMaxTrainCarts)
                {
                    i = headOrTail.GetWeightedRandomID();
                    // Switches to the other end once the source has no symbols left on the chosen
                    // side.
                    if (i == 0 && iAddedHead < 0)
                    {
                        i = 1;
                    }
                    if (i == 1 && iAddedTail >= trainCart.iTrainSymbols.Length)
                    {
                        i = 0;
                    }

                    if (i == 0)
                    {
                        iNewTrain.Insert(0, trainCart.iTrainSymbols[iAddedHead]);
                        ++headBuffer;
                        --iAddedHead;
                    }
                    else
                    {
                        iNewTrain.Add(trainCart.iTrainSymbols[iAddedTail]);
                        ++iAddedTail;
                    }
                }

                trainCart.iTrainStopIndex = headBuffer;
                trainCart.iTrainSymbols = iNewTrain.ToArray();
            }
        }

        /// <summary>
        /// Builds the trains for one feature run, one per selected row, in row order. Base-game
        /// trains come from the stop-value table and get bonus symbols when the special symbol
        /// triggered the feature. Free-spin trains carry newly locked wilds and any bonus wilds,
        /// and they use up positions from the shared free-position table.
        /// </summary>
        public List<MonopolyReelRailroadsMathCarts> GetTrainsForFeature(bool bDoingFreeSpins, bool bTriggeredBySpecialSymbol)
        {
            List<MonopolyReelRailroadsMathCarts> trains = new List<MonopolyReelRailroadsMathCarts>();

            int i, j, k, l, m;
            if (!bDoingFreeSpins)
            {
                // IntToBoolVector turns the drawn ID into four per-row flags; a cheat row list
                // replaces these flags entirely.
                List<bool> iRows = IntToBoolVector(GetWeightTable(TRAIN_ROW_TABLE).GetWeightedRandomID(), 4);
                if (_bCheatTrainRows != null)
                {
                    iRows = _bCheatTrainRows;
                }
                int iBonusWildPool = 0;
                j = 0;
                for (; j < 4; j++)
                {
                    if (iRows[j])
                    {
                        int iValuesTableLength = GetArrayList(TRAIN_STOP_VALUES_TABLE).Count;
                        int iTrainStop = GetWeightTable(TRAIN_STOP_WEIGHTS_TABLE).GetWeightedRandomID();

                        // The five extra entries wrap to the start of the value table through k %
                        // length, so a stop near the end still has five cars after it. Table
                        // values of 0 become -1 and all other values become 0, a car that later
                        // steps may fill.
                        int[] trainSymbols = new int[iValuesTableLength + 5];
                        k = 0;
                        for (; k < trainSymbols.Length; k++)
                        {
                            //NOTE: we are purposefully marking the looped region as -1 so it can be removed later
                            trainSymbols[k] = GetArrayListValueAt(TRAIN_STOP_VALUES_TABLE, k % iValuesTableLength) == 0 ? -1 : 0;
                            // iBonusWildPool counts fillable cars within the five reel-aligned
                            // positions across all selected rows. It later picks which
                            // WildsToBonus table is drawn from.
                            if (k >= iTrainStop && k < iTrainStop + 5 && trainSymbols[k] == 0)
                            {
                                ++iBonusWildPool;
                            }
                        }
                        MonopolyReelRailroadsMathCarts trainCart = new MonopolyReelRailroadsMathCarts
                        {
                            iRow = j + 1,
                            iTrainStopIndex = iTrainStop,
                            iTrainSymbols = trainSymbols
                        };

                        // Trimming happens before bonus placement, so the stop indices used below
                        // refer to the trimmed arrays.
                        TrimTrainForMaxLength(trainCart);

                        trains.Add(trainCart);
                    }
                }

                if (bTriggeredBySpecialSymbol)
                {
                    // The bonus count is one budget shared by all trains, so rows earlier in the
                    // list take bonus symbols first.
                    int iBonusWildAssigned = GetWeightTable(WILDS_TO_BONUS_PREFIX + iBonusWildPool).GetWeightedRandomID();
                    if (_bCheatBonusWilds)
                    {
                        iBonusWildAssigned = iBonusWildPool - 2;
                    }
                    // Cars outside the reel-aligned window that are still 0 become a background
                    // bonus one time in four and SYMBOL_OPEN otherwise.
                    PhantomWeightTable headOrTail = new PhantomWeightTable();
                    headOrTail.AddWeightPair(0, 3);
                    headOrTail.AddWeightPair(1, 1);
                    foreach (var trainCart in trains)
                    {
                        k = 0;
                        for (; k < trainCart.iTrainSymbols.Length; k++)
                        {
                            if (k < trainCart.iTrainStopIndex || k >= trainCart.iTrainStopIndex + 5)
                            {
                                if (trainCart.iTrainSymbols[k] == 0)
                                {
                                    trainCart.iTrainSymbols[k] = headOrTail.GetWeightedRandomID() == 1 ? SYMBOL_BACKGROUND_BONUS : SYMBOL_OPEN;
                                }
                            }

                            // Inside the window, k minus the stop index gives the reel and iRow -
                            // 1 gives the row, so each car is checked against the pay-window
                            // symbol beneath it. A car over SYMBOL_COMMUNITY_CHEST is skipped and
                            // keeps its 0.
                            if (k >= trainCart.iTrainStopIndex && k < trainCart.iTrainStopIndex + 5 && trainCart.iTrainSymbols[k] == 0 && iBonusWildAssigned > 0)
                            {
                                int symbolID = _payWindow.Window[k - trainCart.iTrainStopIndex][trainCart.iRow - 1];
                                if (symbolID != SYMBOL_COMMUNITY_CHEST)
                                {
                                    trainCart.iTrainSymbols[k] = SYMBOL_BACKGROUND_BONUS;
                                    --iBonusWildAssigned;
                                    trainCart.iBonusSymbolsLandingFromTrain++;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The free-spin wild count is drawn from the table that matches how many wilds are
                // already locked, so later spins can use different odds.
                int iLockedWildsBefore = _iLockedWilds.Count;
                int iNewWildsToPlace = GetWeightTable(FS_ADD_WILDS_PREFIX + iLockedWildsBefore).GetWeightedRandomID();

                // Bonus wilds exist only when the special symbol triggered the feature; the cheat
                // fixes their number at 6.
                int iBonusWildsToPlace = !bTriggeredBySpecialSymbol ? 0 :
                    _bCheatBonusWilds ? 6 : GetWeightTable(FS_ADD_BONUS_WILDS_TABLE).GetWeightedRandomID();

                List<List<int>> iFeatureWilds = new List<List<int>>();
                for (j = 0; j < 4; ++j)
                {
                    iFeatureWilds.Add(new List<int>());
                }

                List<int> iAssignedNewWilds = new List<int>();
                List<int> iAssignedBonusWilds = new List<int>();
                // New wilds are drawn without repeats and removed from the persistent table, so
                // they stay locked for the rest of the free spins. Position / 5 gives the row:
                // position 13 goes to row 2, reel 3.
                for (i = 0; i < iNewWildsToPlace; ++i)
                {
                    int iWildPlaced = _random_AvailablePosition.GetWeightedRandomID();
                    iAssignedNewWilds.Add(iWildPlaced);
                    iFeatureWilds[iWildPlaced / 5].Add(iWildPlaced);
                    _random_AvailablePosition.RemoveWeight(iWildPlaced);
                }

                // Bonus wilds draw from a copy, so their positions stay available in the
                // persistent table for later spins.
                PhantomWeightTable eligibleWildSpotsAfter = _random_AvailablePosition.Clone();
                for (i = 0; i < iBonusWildsToPlace; ++i)
                {
                    //If we have more bonus wilds than existing spots to add wilds, we re-place wilds already placed for a new symbol.
                    if (eligibleWildSpotsAfter.GetTotalWeight() > 0)
                    {
                        int iWildPlaced = eligibleWildSpotsAfter.GetWeightedRandomID();
                        iAssignedBonusWilds.Add(iWildPlaced);
                        iFeatureWilds[iWildPlaced / 5].Add(iWildPlaced);
                        eligibleWildSpotsAfter.RemoveWeight(iWildPlaced);
                    }
                    else
                    {
                        // With unit weights, the persistent total equals the copy's starting size,
                        // so indexing starts at _iLockedWilds[0]: 2 free spots and 4 bonus wilds
                        // reuse entries 0 and 1.
                        int iWildPlaced = _iLockedWilds[i - _random_AvailablePosition.GetTotalWeight()];
                        iAssignedBonusWilds.Add(iWildPlaced);
                        iFeatureWilds[iWildPlaced / 5].Add(iWildPlaced);
                    }
                }

                // This spin's new wilds are appended only after bonus placement, so the fallback
                // above reuses only wilds from earlier spins.
                for (i = 0; i < iNewWildsToPlace; ++i)
                {
                    _iLockedWilds.Add(iAssignedNewWilds[i]);
                }

                // The weights come from the pattern sizes, all 4, so each stop index from 0 to 4
                // is equally likely.
                PhantomWeightTable eligibleWildColumns = new PhantomWeightTable();
                for (k = 0; k < _payWindow.PatternSize.Length; ++k)
                {
                    eligibleWildColumns.AddWeightPair(k, _payWindow.PatternSize[k]);
                }

                // Fills the cars outside the window. -1 has weight 10 and a background bonus 9.
                // SYMBOL_COMMUNITY_CHEST has weight 11, or 1 under the bonus-wild cheat.
                PhantomWeightTable WYWStyleBuilder = new PhantomWeightTable();
                WYWStyleBuilder.AddWeightPair(-1, 10);//standard path
                WYWStyleBuilder.AddWeightPair((int)SYMBOL_BACKGROUND_BONUS, 9);
                WYWStyleBuilder.AddWeightPair((int)SYMBOL_COMMUNITY_CHEST, _bCheatBonusWilds ? 1 : 11);
                //Based on the number of new wilds assigned, we can assume the same number of wilds will be on reel
                for (j = 0; j < 4; ++j)
                {
                    // Only rows that received a new or bonus wild on this spin get a train;
                    // previously locked wilds do not add one.
                    if (iFeatureWilds[j].Count > 0)
                    {
                        MonopolyReelRailroadsMathCarts trainCart = new MonopolyReelRailroadsMathCarts();

                        int[] trainSymbols = new int[MAX_NUM_WILDS];
                        int iTrainStop = eligibleWildColumns.GetWeightedRandomID();
                        for (k = 0; k < trainSymbols.Length; ++k)
                        {
                            if (k < iTrainStop || k >= iTrainStop + 5)
                            {
                                trainSymbols[k] = WYWStyleBuilder.GetWeightedRandomID();
                            }
                            else
                            {
                                trainSymbols[k] = -1;
                            }
                        }

                        for (i = 0; i < iFeatureWilds[j].Count; ++i)
                        {
                            // Each wild lands at the stop index plus its reel. With stop 2,
                            // position 13 fills car 5 of the row-3 train. A position that is also
                            // a bonus wild becomes SYMBOL_COMMUNITY_CHEST instead.
                            trainSymbols[iTrainStop + iFeatureWilds[j][i] % 5] = SYMBOL_WILD;
                            if (iBonusWildsToPlace > 0 && iAssignedBonusWilds.Contains(iFeatureWilds[j][i]))
                            {
                                trainSymbols[iTrainStop + iFeatureWilds[j][i] % 5] = SYMBOL_COMMUNITY_CHEST;
                                ++trainCart.iBonusSymbolsLandingFromTrain;
                            }
                        }

                        trainCart.iRow = j + 1;
                        trainCart.iTrainStopIndex = iTrainStop;
                        trainCart.iTrainSymbols = trainSymbols;

                        // At 20 cars these trains exceed the default maximum of 15, so they are
                        // trimmed around the stop.
                        TrimTrainForMaxLength(trainCart);

                        trains.Add(trainCart);
                    }
                }
            }
            return trains;
        }

        /// <summary>
        /// Reads the saved strip of set index 1, the set SetMysteryReplacementSymbols uses for free
        /// spins, whatever mode is active.
        /// </summary>
        public int GetOriginalSymbolIDAtReelStop(int iReel, int iReelStop)
        {
            return SavedReelProbs[1][iReel][iReelStop];
        }
    }
}
