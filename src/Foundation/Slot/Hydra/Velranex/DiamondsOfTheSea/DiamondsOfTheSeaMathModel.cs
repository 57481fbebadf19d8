/*
 * Picks the mystery stack symbol for each reel and draws free-spin pick prizes. During free spins,
 * one weighted symbol fills all five reels. In the base game, a weighted pattern gives a packed
 * value that selects a two-digit group from a weighted symbol code for each reel. InitMathVars
 * must run before any spin, because it builds one weight table per pattern from the loader's data.
 * A cheat array can override the symbol on a reel until ClearCheat resets it to -1.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondsOfTheSea
{
    public class DiamondsOfTheSeaMathModel : HydraPhantomMathModel
    {

        private const int NUM_REELS = 5;
        private const string LOW_FG_CHOICE_PREFIX = "LOW_FG_";
        private const string HIGH_FG_CHOICE_PREFIX = "HIGH_FG_";
        private const string PATTERN_CHOICE = "MS_Pattern_Choice";
        private const string PATTERN_VALUES = "Ms_Pattern_Values";
        private const string MS_SYMBOL_WEIGHTS = "MS_SYMBOL_WEIGHTS";
        private const string MS_SYMBOL_DECIMAL_REP_PREFIX = "MS_SYMBOL_DEC_";
        private const int MS_TWO_SYMBOLS_COUNT = 110;
        private const int MS_THREE_SYMBOLS_COUNT = 270;
        private const int TOTAL_MS_PATTERNS = 65;
        private const string FG_MS_SYMBOL_WEIGHTS = "FG_Symbol_Selection";
        private PhantomWeightTable[] weights_MSSymbolChoice;
        private int[] ints_MysteryStacks;

        private int[] cheatMysterySymbolsOnReel;

        public DiamondsOfTheSeaMathModel()
        {
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");

            WeightKeys.Add(PATTERN_CHOICE);
            WeightKeys.Add(FG_MS_SYMBOL_WEIGHTS);
            // Registers LOW_FG_3 through LOW_FG_5 and HIGH_FG_3 through HIGH_FG_5, so
            // GetFreeSpinPicks works only when iBonusCount is 3, 4 or 5.
            for (int i = 3; i < 6; i++)
            {
                WeightKeys.Add(LOW_FG_CHOICE_PREFIX + i);
                WeightKeys.Add(HIGH_FG_CHOICE_PREFIX + i);
            }

            ValueKeys.Add(PATTERN_VALUES);

            ints_MysteryStacks = new int[NUM_REELS];

            cheatMysterySymbolsOnReel = new int[NUM_REELS];
            // Must run after the array is allocated; it sets every reel to -1, which means no
            // cheat.
            ClearCheat();

        }

        public override void InitMathVars()
        {
            weights_MSSymbolChoice = new PhantomWeightTable[TOTAL_MS_PATTERNS];
            int i, j, subCount;
            int[][] weights_2D = Loader.GetTwoDimensionalIntArray(MS_SYMBOL_WEIGHTS);

            // Each row's length picks the ID table MS_SYMBOL_DEC_<length>, and the row pairs those
            // IDs with its own weights. A row of 3 weights reads MS_SYMBOL_DEC_3 and pairs
            // decRep[0..2] with them.
            for (i = 0; i < TOTAL_MS_PATTERNS; i++)
            {
                subCount = weights_2D[i].Length;
                int[] decRep = Loader.GetIntArray(MS_SYMBOL_DECIMAL_REP_PREFIX + subCount);
                weights_MSSymbolChoice[i] = new PhantomWeightTable();
                for (j = 0; j < subCount; j++)
                {
                    weights_MSSymbolChoice[i].AddWeightPair(decRep[j], weights_2D[i][j]);
                }
            }


            base.InitMathVars();
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            if (bDoingFreeSpins)
            {
                int iRandomMysterySymbol = GetWeightTable(FG_MS_SYMBOL_WEIGHTS).GetWeightedRandomID();

                for (int i = 0; i < NUM_REELS; i++)
                    ints_MysteryStacks[i] = iRandomMysterySymbol;
            }
            else
            {
                int pattern = GetWeightTable(PATTERN_CHOICE).GetWeightedRandomID();
                int value = GetArrayListValueAt(PATTERN_VALUES, pattern);
                int thisStackSymbols = weights_MSSymbolChoice[pattern].GetWeightedRandomID();

                for (int i = 0; i < NUM_REELS; i++)
                {
                    // Base-3 digit i of value picks which two-digit group of the symbol code reel
                    // i uses. With value 5 the digits are 2, 1, 0, 0, 0; with a code of 30702 that
                    // gives 3 for reel 0, 7 for reel 1 and 2 for reels 2 to 4.
                    ints_MysteryStacks[i] = (thisStackSymbols / (int)System.Math.Pow(100, (value / (int)System.Math.Pow(3, i)) % 3)) % 100;
                }
            }

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            // Only clump index -1 uses this game's stacks; any other index goes to the base class.
            if (iClumpIndex == -1)
            {
                // A cheat value is reduced modulo SYMBOL_COUNT (12), so 13 gives symbol 1.
                if (cheatMysterySymbolsOnReel[iReel] != -1)
                    return cheatMysterySymbolsOnReel[iReel] % DiamondsOfTheSeaSlotEnums.SYMBOL_COUNT;
                return ints_MysteryStacks[iReel];
            }
            else
                return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
        }




        public void cheatSetMysterySymbolOnReel(int mysterySymbolIndex, int reelId)
        {
            cheatMysterySymbolsOnReel[reelId] = mysterySymbolIndex;
        }

        public void ClearCheat()
        {
            for (int reelId = 0; reelId < NUM_REELS; ++reelId)
            {
                cheatMysterySymbolsOnReel[reelId] = -1;
            }
        }


        /// <summary>
        /// Gets the free spins picks.
        /// </summary>
        /// <returns>The free spin picks.</returns>
        /// <param name="iBonusCount">The bonus count.</param>
        public PhantomPrizeList<PhantomPrize> GetFreeSpinPicks(int iBonusCount)
        {
            PhantomPrizeList<PhantomPrize> l_PPL_FreeSpinNumbers = new PhantomPrizeList<PhantomPrize>();
            // The low table is cloned, and RemoveWeight is called only on the clone, each time
            // with the ID just drawn.
            PhantomWeightTable l_PWT_FreeSpinNumbers = GetWeightTable(LOW_FG_CHOICE_PREFIX + iBonusCount).Clone();

            int l_iFreeSpinNumber;

            for (int i = DiamondsOfTheSeaSlotEnums.BANGUP_COUNT; i > 0; i--)
            {

                l_iFreeSpinNumber = l_PWT_FreeSpinNumbers.GetWeightedRandomID();
                l_PWT_FreeSpinNumbers.RemoveWeight(l_iFreeSpinNumber);
                l_PPL_FreeSpinNumbers.Add(new PhantomPrize(l_iFreeSpinNumber));
            }

            // The result holds BANGUP_COUNT (3) low picks plus one high pick, four prizes in all,
            // shuffled before they are returned.
            l_PPL_FreeSpinNumbers.Add(new PhantomPrize(GetWeightTable(HIGH_FG_CHOICE_PREFIX + iBonusCount).GetWeightedRandomID()));
            l_PPL_FreeSpinNumbers.Shuffle();

            return l_PPL_FreeSpinNumbers;
        }
    }
}
