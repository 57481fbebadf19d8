/*
 * Supplies this game's random outcomes from keyed math data: reel stops from per-reel weight
 * tables, free-spin counts and multipliers, pay arrays, and a shuffled pick-em field for the
 * free-spin bonus. The constructor registers the name of every table and list the other methods
 * look up. GenerateFreeSpinPickemPrizeList records the winning scenario in a field that
 * GetWinningFreeSpinScenario then reads, so the two are called in that order.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS
{
    public partial class QuickHitPBWSMathModel : HydraPhantomMathModel
    {
        private const string STR_CONST_MAIN = "Main";
        private const string STR_CONST_FREE = "Free";

        private const string STR_CONST_FS_PICK_WEIGHTS = "FreeSpinPickWeights";

        private const string STR_CONST_MIXED_SEVENS_PAY = "MixedSevensPay";
        private const string STR_CONST_MIXED_BAR_PAY = "MixedBarPay";
        private const string STR_CONST_QUICK_HIT_PAY = "QuickHitPay";
        private const string STR_CONST_NUM_FREESPINS = "NumberOfFreeSpins";
        private const string STR_CONST_FREESPIN_MULT = "FreeSpinMultiplier";

        /// <summary>
        /// Each array has one weight-table name per reel, indexed by reel number in
        /// GetNextReelStop, so a reel index of 5 or more falls outside them.
        /// </summary>
        private string[] strMainWeightedReels = { "MainWeightedReel1", "MainWeightedReel2", "MainWeightedReel3",
            "MainWeightedReel4",  "MainWeightedReel5" };
        private string[] strFreeWeightedReels = { "FreeWeightedReel1", "FreeWeightedReel2", "FreeWeightedReel3",
            "FreeWeightedReel4",  "FreeWeightedReel5" };

        /// <summary>
        /// Lowest prize type that reached three picks in the last GenerateFreeSpinPickemPrizeList
        /// call. It starts at 0 and is left as it was when no type reaches three.
        /// </summary>
        int iWinningFreeSpinScenario;

        public QuickHitPBWSMathModel()
        {
            //Master list of virtual reel stop sets (Strip Reels). ReelProbs[x].  Names come from MathLoader
            ReelProbKeys.Add(STR_CONST_MAIN); //ReelProbs[0] = Main
            ReelProbKeys.Add(STR_CONST_FREE); //ReelProbs[1] = Free

            WeightKeys.Add(STR_CONST_FS_PICK_WEIGHTS);

            // The true flag sends both sets of reel names to WeightKeys.
            AddArrayKeysToMasterList(strMainWeightedReels, true);
            AddArrayKeysToMasterList(strFreeWeightedReels, true);

            ValueKeys.Add(STR_CONST_MIXED_SEVENS_PAY);
            ValueKeys.Add(STR_CONST_MIXED_BAR_PAY);
            ValueKeys.Add(STR_CONST_QUICK_HIT_PAY);
            ValueKeys.Add(STR_CONST_NUM_FREESPINS);
            ValueKeys.Add(STR_CONST_FREESPIN_MULT);
        }
       
        /// <summary>
        /// Draws a weighted index from the Free tables for set 1 and from the Main tables
        /// otherwise, then moves it back two stops with wrap-around. On a 20-stop strip, ID 0 gives
        /// (0 - 2 + 20) % 20 = 18 and ID 5 gives 3. Adding nVSsize keeps the sum non-negative
        /// before the modulo.
        /// </summary>
        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            int nVSsize = ReelProbs[iReelSetId][iReel].Length;
            int iNextIndex;
            if (iReelSetId == 1)
            {
                iNextIndex = GetWeightTable(strFreeWeightedReels[iReel]).GetWeightedRandomID();
            }
            else
            {
                iNextIndex = GetWeightTable(strMainWeightedReels[iReel]).GetWeightedRandomID();
            }                      
            int iHardcodedOffset = -2;

            return ((iNextIndex + iHardcodedOffset + nVSsize) % nVSsize);
        }

        public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
        {
            // The bonus symbol count is the list index. GetRawPickField reads the same list
            // indexed by pick prize type.
            return GetArrayListValueAt(STR_CONST_NUM_FREESPINS, nBonusSymbols);
        }
        public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
        {
            // A retrigger awards exactly what the same number of bonus symbols awards initially.
            return GetNumberOfInitialFreeSpins(nBonusSymbols);
        }
        
        public int[] GetMixedSevensPay()
        {
            return GetArrayList(STR_CONST_MIXED_SEVENS_PAY).ToArray();
        }
        public int[] GetMixedBarPay()
        {
            return GetArrayList(STR_CONST_MIXED_BAR_PAY).ToArray();           
        }
        public int[] GetQuickHitPay()
        {
            return GetArrayList(STR_CONST_QUICK_HIT_PAY).ToArray();           
        }

        /// <summary>
        /// The scenario is a list index; GetWinningFreeSpinScenario yields a prize type from 0 to
        /// 6.
        /// </summary>
        public int GetFreeSpinMultiplier(int iFSScenarioEnum)
        {
            return GetArrayListValueAt(STR_CONST_FREESPIN_MULT, iFSScenarioEnum);
        }

        public PhantomPickemPrizeList GenerateFreeSpinPickemPrizeList()
        {
            int counter = 0;
            int counter2 = 0;

            System.Collections.Generic.List<int> pickCounts = new System.Collections.Generic.List<int>(7) {0, 0, 0, 0, 0, 0, 0 }; //initialize the pick recap to 0
            PhantomPickemPrizeList returnList = GetRawPickField();
            PhantomPickemPrizeList games = new PhantomPickemPrizeList();
            for (counter = 0; counter < returnList.prizes.Count; counter++)
            {
                PhantomPickemPrize prize = returnList.GetNext();
                games.Add(prize);

                // A type-6 prize counts toward all seven types, so it can complete any of them.
                // For example, counts [2,0,1,2,0,0,0] become [3,1,2,3,1,1,1].
                if (prize.iPrizeType == 6)
                {
                    for(counter2 = 0; counter2 < 7; counter2 ++)
                    {
                        pickCounts[counter2]++;
                    }
                }
                else
                {
                    pickCounts[prize.iPrizeType]++;
                }
                // Counts rise by one per prize and are checked after each one, so none passes 3
                // before the break. The returned list ends at the prize that completed the match;
                // if no type reaches 3, it holds the whole field and the scenario field is not
                // updated.
                if (pickCounts.Contains(3))
                {
                    SetWinningFreeSpinScenario(pickCounts);
                    break; //have at least 3 symbols, set iWinningFreeSpinScenario
                }
            }

            return games;
        }

        public int GetWinningFreeSpinScenario()
        {
            return iWinningFreeSpinScenario;
        }

        /// <summary>
        /// Each unique ID's weight is used as a count of prizes of type ID, each carrying the
        /// free-spin value listed at that ID. For example, weights 3 and 2 for IDs 0 and 1 add
        /// three type-0 and two type-1 prizes. The list is shuffled before it is returned.
        /// </summary>
        PhantomPickemPrizeList GetRawPickField()
        {
            int counter1 = 0;
            int counter2 = 0;

            PhantomPickemPrizeList returnList = new PhantomPickemPrizeList();

            for (counter1 = 0; counter1 < GetWeightTable(STR_CONST_FS_PICK_WEIGHTS).GetNumberOfItems(); counter1++)
            {
                for (counter2 = 0; counter2 < GetWeightTable(STR_CONST_FS_PICK_WEIGHTS).GetWeightForUniqueID(counter1); counter2++)
                {
                    returnList.AddPrize(GetArrayListValueAt(STR_CONST_NUM_FREESPINS, counter1), counter1);
                }
            }

            returnList.Shuffle();

            return returnList;
        }

        void AddArrayKeysToMasterList(string[] Keys, bool bKeysAreForWeightTables)
        {
            foreach (string key in Keys )
            {
                if (bKeysAreForWeightTables) WeightKeys.Add(key);
                else ValueKeys.Add(key);
            }
        }
        /// <summary>
        /// Takes the lowest type whose count is at least 3. When a type-6 prize completes two types
        /// at once, as in [3,1,2,3,...], scenario 0 wins over 3.
        /// </summary>
        void SetWinningFreeSpinScenario(System.Collections.Generic.List<int> pickCounts)
        {
            int counter = 0;
            int iIndexOfCountOf3 = -1;
            int iNumOfPickItems = pickCounts.Count;
            for (counter = 0; counter < iNumOfPickItems; counter++)
            {
                if (pickCounts[counter] >= 3)
                {
                    iIndexOfCountOf3 = counter;
                    break;
                }
            }

            if (iIndexOfCountOf3 < 0)
            {
                iWinningFreeSpinScenario = 0; //nonsense, but at least doesnt crash, could enforce earlier.
            }
            else
            {
                iWinningFreeSpinScenario = iIndexOfCountOf3;
            }
        }
    }
}
