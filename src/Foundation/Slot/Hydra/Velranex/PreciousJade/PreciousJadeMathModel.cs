/*
 * Chooses mystery-stack symbols and free-game pick prizes for this slot on top of the shared math
 * model. The constructor registers reel, weight and value keys. InitMathVars builds one symbol
 * table per stack pattern before calling the base. SetMysteryReplacementSymbols fills a per-reel
 * symbol array, which GetMysteryReplacementSymbol returns for clump index -1 unless a cheat value
 * is set for that reel.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PreciousJade
{
    public class PreciousJadeMathModel : HydraPhantomMathModel
    {
        #region Data

        private const int NUM_REELS = 5;

        private const String LOW_FG_CHOICE_PREFIX = "LOW_FG_";
        private const String HIGH_FG_CHOICE_PREFIX = "HIGH_FG_";

        private const String PATTERN_CHOICE = "MS_Pattern_Choice";
        private const String PATTERN_VALUES = "Ms_Pattern_Values";

        private const String MS_SYMBOL_WEIGHTS = "MS_SYMBOL_WEIGHTS";
        private const String MS_SYMBOL_DECIMAL_REP_PREFIX = "MS_SYMBOL_DEC_";
        private const int MS_TWO_SYMBOLS_COUNT = 110;
        private const int MS_THREE_SYMBOLS_COUNT = 270;
        private const int TOTAL_MS_PATTERNS = 65;

        private const String FG_MS_SYMBOL_WEIGHTS = "FG_Symbol_Selection";

        private PhantomWeightTable[] weights_MSSymbolChoice;
        private int[] ints_MysteryStacks;
        private int[] cheatMysterySymbolsOnReel;

        public PreciousJadeMathModel()
            : base()
        {
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");

            WeightKeys.Add(PATTERN_CHOICE);
            WeightKeys.Add(FG_MS_SYMBOL_WEIGHTS);

            // Registers LOW_FG_3 to LOW_FG_5 and HIGH_FG_3 to HIGH_FG_5, so GetFreeSpinPicks finds
            // tables only for bonus counts 3, 4 and 5.
            for (int i = 3; i < 6; i++)
            {
                WeightKeys.Add(LOW_FG_CHOICE_PREFIX + i);
                WeightKeys.Add(HIGH_FG_CHOICE_PREFIX + i);
            }

            ValueKeys.Add(PATTERN_VALUES);

            ints_MysteryStacks = new int[NUM_REELS];
            cheatMysterySymbolsOnReel = new int[NUM_REELS];
            ClearCheat();
        }

        public override void InitMathVars()
        {
            weights_MSSymbolChoice = new PhantomWeightTable[TOTAL_MS_PATTERNS];

            int i;
            int elementCount;
            int[][] weights = Loader.GetTwoDimensionalIntArray(MS_SYMBOL_WEIGHTS);

            // Row i of MS_SYMBOL_WEIGHTS becomes pattern i's table. A row of n weights pairs
            // weight j with entry j of MS_SYMBOL_DEC_n, so a three-weight row reads
            // MS_SYMBOL_DEC_3.
            for (i = 0; i < TOTAL_MS_PATTERNS; i++)
            {
                elementCount = weights[i].Length;
                int[] choices = Loader.GetIntArray(MS_SYMBOL_DECIMAL_REP_PREFIX + elementCount);
                weights_MSSymbolChoice[i] = new PhantomWeightTable();

                for (int j = 0; j < elementCount; j++)
                {
                    weights_MSSymbolChoice[i].AddWeightPair(choices[j], weights[i][j]);
                }
            }

            base.InitMathVars();
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            int i;

            if (bDoingFreeSpins)
            {
                // In free spins a single weighted ID is copied to all five reels.
                int patternID = GetWeightTable(FG_MS_SYMBOL_WEIGHTS).GetWeightedRandomID();

                for (i = 0; i < NUM_REELS; i++)
                {
                    ints_MysteryStacks[i] = patternID;
                }
            }
            else
            {
                // The same patternTableID picks both the packed pattern value and that pattern's
                // symbol table.
                int patternTableID = GetWeightTable(PATTERN_CHOICE).GetWeightedRandomID();
                int packedPattern = GetArrayListValueAt(PATTERN_VALUES, patternTableID);

                int patternID = weights_MSSymbolChoice[patternTableID].GetWeightedRandomID();

                for (i = 0; i < NUM_REELS; i++)
                {
                    // Digit i of packedPattern in base 3 picks which two-digit field of patternID
                    // reel i gets. Packed 5 is "12" in base 3, so reel 0 takes field 2 and reel 1
                    // field 1. With patternID 70403, reel 0 gets 7, reel 1 gets 4, and reels 2 to
                    // 4 get field 0, which is 3.
                    ints_MysteryStacks[i] = (patternID / (int)Math.Pow(100, (packedPattern / (int)Math.Pow(3, i)) % 3)) % 100;
                }
            }

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            if (iClumpIndex == -1)
            {
                if (cheatMysterySymbolsOnReel[iReel] != -1)
                {
                    // Cheat values wrap modulo SYMBOL_COUNT, so 13 becomes 1.
                    return cheatMysterySymbolsOnReel[iReel] % PreciousJadeSlotEnums.SYMBOL_COUNT;
                }
                else
                {
                    return ints_MysteryStacks[iReel];
                }
            }
            else
            {
                return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
            }
        }

        public void cheatSetMysterySymbolOnReel(int mysterySymbolIndex, int reelId)
        {
            cheatMysterySymbolsOnReel[reelId] = mysterySymbolIndex;
        }

        public void ClearCheat()
        {
            for (int i = 0; i < NUM_REELS; i++)
            {
                cheatMysterySymbolsOnReel[i] = -1;
            }
        }

        /// <summary>
        /// Three distinct low picks are drawn from a clone, each removed once chosen, so the
        /// registered table stays unchanged. One high pick is added and the four prizes are
        /// shuffled.
        /// </summary>
        public PhantomPrizeList<PhantomPrize> GetFreeSpinPicks(int iBonusCount)
        {
            PhantomPrizeList<PhantomPrize> result = new PhantomPrizeList<PhantomPrize>();

            PhantomWeightTable table = GetWeightTable(LOW_FG_CHOICE_PREFIX + iBonusCount).Clone();

            for (int i = 3; i > 0; i--)
            {
                Int32 selection = table.GetWeightedRandomID();
                table.RemoveWeight(selection);
                result.Add(new PhantomPrize(selection));
            }

            Int32 highSelection = GetWeightTable(HIGH_FG_CHOICE_PREFIX + iBonusCount).GetWeightedRandomID();
            result.Add(new PhantomPrize(highSelection));
            result.Shuffle();

            return result;
        }

        #endregion
    }
}
