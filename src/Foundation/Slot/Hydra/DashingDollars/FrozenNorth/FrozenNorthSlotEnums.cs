/*
 * Holds the symbol, reel-set, layer and screen-coordinate IDs for this slot game, and a math model
 * that adds coin symbols to the base-game reels and pre-rolls two pick'em rounds. The model first
 * registers its data keys with the base lists in its constructor. On a base-game spin,
 * SetReelProbs overwrites chosen positions on three reels with coin symbols, and
 * SetMysteryReplacementSymbols fills both prize lists and works out their awards. Free-spin spins
 * skip both steps. Cheat properties can fix the random outcomes, but only while IsCheatingEnabled
 * is true; the getters then return stored values instead of the -1/false defaults that mean "roll
 * normally".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DD = DRDataDefinitions;
using Unity.IL2CPP.CompilerServices;
using AwardMultiplierList = System.Collections.Generic.Dictionary<int, float>;
using WaysAwardList = System.Collections.Generic.Dictionary<int, long>;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.FrozenNorth
{
    /// <summary>
    /// The Il2CppSetOption attributes tell IL2CPP not to emit null, array-bounds or divide-by-zero
    /// checks for this class, so any index built from these constants has to stay in range.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FrozenNorthSlotEnums
    {
        /// <summary>
        /// Reel-set IDs. The math model below reads and writes reel set 0 (REEL_SET_MAIN) when it
        /// places coins.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

        /// <summary>
        /// Payline cycle values for the base game, free games and an extra five-of-a-kind amount;
        /// the units are not fixed by this file.
        /// </summary>
        public const float _PAYLINE_CYCLE_BASE = 3000;
        public const float _PAYLINE_CYCLE_FREE = 1500;
        public const float _PAYLINE_CYCLE_ADD_FOK = 2000;

        /// <summary>
        /// Symbol IDs run from 0 to 28, with no gaps, and SYMBOL_COUNT is the number of IDs.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_S01_MOOSE = 1;
        public const int SYMBOL_SO2_WOLF = 2;
        public const int SYMBOL_S03_OWL = 3;
        public const int SYMBOL_S04_FOX = 4;
        public const int SYMBOL_S05_ACE = 5;
        public const int SYMBOL_S06_KING = 6;
        public const int SYMBOL_S07_QUEEN = 7;
        public const int SYMBOL_S08_JACK = 8;
        /// <summary>
        /// Each coin variant is its plain symbol plus 4: ACE 5 → 9, KING 6 → 10, QUEEN 7 → 11, JACK
        /// 8 → 12. The math model relies on this gap through
        /// iDifferenceBetweenCoinAndActualSymbols.
        /// </summary>
        public const int SYMBOL_S05_ACE_COIN = 9;
        public const int SYMBOL_S06_KING_COIN = 10;
        public const int SYMBOL_S07_QUEEN_COIN = 11;
        public const int SYMBOL_S08_JACK_COIN = 12;
        /// <summary>
        /// IDs 13 to 24 combine a royal rank (S05–S08) with MOOSE, WOLF or OWL. They sit outside
        /// the 5–12 range the coin placement looks for, so coins never land on them.
        /// </summary>
        public const int SYMBOL_S05_MOOSE = 13;
        public const int SYMBOL_S05_WOLF = 14;
        public const int SYMBOL_S05_OWL = 15;
        public const int SYMBOL_S06_MOOSE = 16;
        public const int SYMBOL_S06_WOLF = 17;
        public const int SYMBOL_S06_OWL = 18;
        public const int SYMBOL_S07_MOOSE = 19;
        public const int SYMBOL_S07_WOLF = 20;
        public const int SYMBOL_S07_OWL = 21;
        public const int SYMBOL_S08_MOOSE = 22;
        public const int SYMBOL_S08_WOLF = 23;
        public const int SYMBOL_S08_OWL = 24;
        /// <summary>
        /// Doubled animal symbols and the bonus symbol follow the combined symbols.
        /// </summary>
        public const int SYMBOL_MOOSE_X2 = 25;
        public const int SYMBOL_WOLF_X2 = 26;
        public const int SYMBOL_OWL_X2 = 27;
        public const int SYMBOL_BONUS = 28;
        public const int SYMBOL_COUNT = 29;

        /// <summary>
        /// Layer indices for objects attached to symbols and overlays. Each one is a separate
        /// index, not part of one numbered series.
        /// </summary>
        public const int LAYERS_SYM_ATTACH_Coin = 0;
        public const int LAYERS_SYM_ATTACH_Transform = 2;

        /// <summary>
        /// Screen-coordinate IDs, numbered 0 to 6 with COORDS_COUNT as their count.
        /// </summary>
        public const int COORDS_Full_Gamescreen_Rect = 0;
        public const int COORDS_Crystal_Base = 1;
        public const int COORDS_FS_Tally_Font = 2;
        public const int COORDS_Helpscreen = 3;
        public const int COORDS_FiveOfAKind = 4;
        public const int COORDS_Title = 5;
        public const int COORDS_PressToStart = 6;
        public const int COORDS_COUNT = 7;

        public const int LAYERS_Overlay_FreeSpinMeter_ATTACH_FGTally = 2;
        public const int LAYERS_Overlay_FreeGamesBanner_ATTACH_Particle = 21;

        public const int LAYERS_SYM_Transform_SYM_Small_2x = 5;
        public const int LAYERS_SYM_ROYAL = 1;

        public const int LAYERS_SYM_SnowCrystal_ATTACH_Particle = 11;

        public const int LAYERS_SYM_Transform_ATTACH_Particle = 4;
    }

    /// <summary>
    /// Math model for this game. It extends HydraPhantomMathModel by placing coins on the base
    /// reels and pre-computing two pick'em prize lists together with their awards.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FrozenNorthMathModel : HydraPhantomMathModel
    {
        // Weighted and Value Data Keys
        private const string STR_MAIN = "Main";
        /// <summary>
        /// Reel-probability keys for the base game and the free games. They are registered in this
        /// order in the constructor.
        /// </summary>
        private const string STR_FREE = "Free";

        /// <summary>
        /// Weight-table keys. Each is passed to GetWeightTable, and the table's GetWeightedRandomID
        /// gives the rolled result.
        /// </summary>
        private const string STR_WEIGHTS_LOW_PRIZE_PICK = "Low_Prize_Pick";
        private const string STR_WEIGHTS_HIGH_PRIZE_PICK = "High_Prize_Pick";
        private const string STR_WEIGHTS_PROGRESSIVE_PICK = "Progressive_Pick";
        private const string STR_WEIGHTS_NUMBER_OF_PROGRESSIVES = "Progressives_Available_To_Pick";
        /// <summary>
        /// Keys ending in _NO_IDX are prefixes. The constructor and the spin logic append an index
        /// to them, for example "Coin_Back_Reel_" + "0".
        /// </summary>
        private const string STR_WEIGHTS_NUMBER_OF_HIGH_PRIZES_NO_IDX = "High_Prizes_Available_Given_";
        private const string STR_WEIGHTS_COIN_BACK_NO_IDX = "Coin_Back_Reel_";
        private const string STR_WEIGHTS_COIN_FLIP = "Coin_Flip";
        private const string STR_WEIGHTS_SELECT_COINS = "Select_Coins";
        private const string STR_INITIAL_FREE_SPINS = "Initial_FreeSpins";
        private const string STR_BONUS_SCATTER_PAY = "Bonus_ScatterPay";

        /// <summary>
        /// Value-list keys, read with GetArrayListValueAt(key, index).
        /// </summary>
        private const string STR_SELECT_COINS_NO_IDX = "Select_Coins_";
        private const string STR_PROGRESSIVE_VALUES = "Progressive_Values";
        private const string STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX = "Coin_Background_50_Reel_";

        // Data Constants
        private const int iMaxNumberOfProgressivesInPickem = 3;
        /// <summary>
        /// Coins go on three reels. A coin combination is chosen from ten Select_Coins_N lists,
        /// numbered 0 to 9.
        /// </summary>
        private const int iNumberOfReelsForCoinBonus = 3;
        private const int iNumberOfReelCombinationsForCoinBonus = 10;
        /// <summary>
        /// Divisor that turns the integer from SDRandomSingleton into a fraction. That fraction is
        /// compared with the leftover part of the coin count.
        /// </summary>
        private const int iRandomCoinAdditionNumber = 268435454;
        /// <summary>
        /// Added to a royal symbol ID (5–8) to get its coin variant (9–12).
        /// </summary>
        private const int iDifferenceBetweenCoinAndActualSymbols = 4;

        /// <summary>
        /// Each of the two pick'em rounds holds seven prizes, and the first five of them are summed
        /// into that round's award.
        /// </summary>
        private const int iNumberOfPickemRounds = 2;
        private const int iNumberOfPickemPrizes = 7;
        private const int iNumberOfPickemPicks = 5;
        /// <summary>
        /// Negative type codes mark each prize as grand, major, minor or mini progressive, high
        /// value or low value. They are passed as the second argument to AddPrize.
        /// </summary>
        private const int iProgressiveGrandPickemPrize = -10;
        private const int iProgressiveMajorPickemPrize = -11;
        private const int iProgressiveMinorPickemPrize = -12;
        private const int iProgressiveMiniPickemPrize = -13;
        private const int iHighValuePickemPrize = -20;
        private const int iLowValuePickemPrize = -30;

        // Member Data
        private PhantomPickemPrizeList pppPickemOneValues;
        /// <summary>
        /// Prize lists for the two pick'em rounds. SetupDashingDollarsPickem clears and refills
        /// them on every base-game spin.
        /// </summary>
        private PhantomPickemPrizeList pppPickemTwoValues;

        /// <summary>
        /// Awards from the last setup: round one, round two, and their sum.
        /// </summary>
        private long lTotalPickemOneAward;
        private long lTotalPickemTwoAward;
        private long lTotalPickemCombinedAward;

        /// <summary>
        /// Backing fields for the cheat properties. In the int fields, -1 means "not set"; bool
        /// fields default to false.
        /// </summary>
        private bool _bCheatTriggerDashingDollars;
        private int _iCheatNumberOfProgressivesPickemOne;
        private int _iCheatNumberOfProgressivesPickemTwo;
        private int _iCheatProgressiveOnePickemOne;
        private int _iCheatProgressiveTwoPickemOne;
        private int _iCheatProgressiveThreePickemOne;
        private int _iCheatProgressiveOnePickemTwo;
        private int _iCheatProgressiveTwoPickemTwo;
        private int _iCheatProgressiveThreePickemTwo;
        private bool _bCheatGuaranteeProgressivePickemOne;
        private bool _bCheatGuaranteeProgressivePickemTwo;

        private bool _bCheatDashingDollarsAndFreeSpins;

        /// <summary>
        /// Creates both prize lists, sets every int cheat to -1, and registers each data key with
        /// the base key lists so the base class can load the matching data.
        /// </summary>
        public FrozenNorthMathModel()
        {
            pppPickemOneValues = new PhantomPickemPrizeList();
            pppPickemTwoValues = new PhantomPickemPrizeList();

            // -1 is the "no cheat" sentinel that SetupDashingDollarsPickem checks for.
            _iCheatNumberOfProgressivesPickemOne = -1;
            _iCheatNumberOfProgressivesPickemTwo = -1;
            _iCheatProgressiveOnePickemOne = -1;
            _iCheatProgressiveTwoPickemOne = -1;
            _iCheatProgressiveThreePickemOne = -1;
            _iCheatProgressiveOnePickemTwo = -1;
            _iCheatProgressiveTwoPickemTwo = -1;
            _iCheatProgressiveThreePickemTwo = -1;

            string strCurrentIdx = string.Empty;
            // Main is added before Free, so reel-set index 0 lines up with REEL_SET_MAIN.
            ReelProbKeys.Add(STR_MAIN);
            ReelProbKeys.Add(STR_FREE);

            WeightKeys.Add(STR_WEIGHTS_LOW_PRIZE_PICK);
            WeightKeys.Add(STR_WEIGHTS_HIGH_PRIZE_PICK);
            WeightKeys.Add(STR_WEIGHTS_PROGRESSIVE_PICK);
            WeightKeys.Add(STR_WEIGHTS_NUMBER_OF_PROGRESSIVES);

            // Registers High_Prizes_Available_Given_1_Progressives through _3_Progressives.
            // SetupDashingDollarsPickem looks these up using the rolled progressive count.
            for (int i = 1; i <= iMaxNumberOfProgressivesInPickem; i++)
            {
                strCurrentIdx = i.ToString();
                WeightKeys.Add(STR_WEIGHTS_NUMBER_OF_HIGH_PRIZES_NO_IDX + strCurrentIdx + "_Progressives");
            }

            // For each coin reel 0–2, this registers a Coin_Back_Reel_i weight key and a
            // Coin_Background_50_Reel_i value key. SetReelProbs reads the value key as a
            // numerator/denominator pair.
            for (int i = 0; i < iNumberOfReelsForCoinBonus; i++)
            {
                strCurrentIdx = i.ToString();
                WeightKeys.Add(STR_WEIGHTS_COIN_BACK_NO_IDX + strCurrentIdx);
                ValueKeys.Add(STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX + strCurrentIdx);
            }

            WeightKeys.Add(STR_WEIGHTS_COIN_FLIP);
            WeightKeys.Add(STR_WEIGHTS_SELECT_COINS);

            // Initial_FreeSpins is added to FreeSpinKeys.
            FreeSpinKeys.Add(STR_INITIAL_FREE_SPINS);

            FreeSpinKeys.Add(STR_INITIAL_FREE_SPINS);
            ValueKeys.Add(STR_BONUS_SCATTER_PAY);

            // Registers Select_Coins_0 through Select_Coins_9. The weighted ID from Select_Coins
            // picks one of them, and each list holds three reel indices.
            for (int i = 0; i < iNumberOfReelCombinationsForCoinBonus; i++)
            {
                strCurrentIdx = i.ToString();
                ValueKeys.Add(STR_SELECT_COINS_NO_IDX + strCurrentIdx);
            }

            ValueKeys.Add(STR_PROGRESSIVE_VALUES);
        }

        /* Cheats */
        public bool IsCheatingEnabled { get; set; }

        /// <summary>
        /// Each cheat getter returns the stored value only while IsCheatingEnabled is true;
        /// otherwise it returns false or -1. Setters always store, so a value set while cheating is
        /// off takes effect once it is turned on.
        /// </summary>
        public bool bCheatTriggerDashingDollars
        {
            get { return IsCheatingEnabled ? _bCheatTriggerDashingDollars : false; }
            set { _bCheatTriggerDashingDollars = value; }
        }
        /// <summary>
        /// Forces the progressive count for round one; -1 leaves it to the weight table.
        /// </summary>
        public int iCheatNumberOfProgressivesPickemOne
        {
            get { return IsCheatingEnabled ? _iCheatNumberOfProgressivesPickemOne : -1; }
            set { _iCheatNumberOfProgressivesPickemOne = value; }
        }
        public int iCheatNumberOfProgressivesPickemTwo
        {
            get { return IsCheatingEnabled ? _iCheatNumberOfProgressivesPickemTwo : -1; }
            set { _iCheatNumberOfProgressivesPickemTwo = value; }
        }
        /// <summary>
        /// The progressive cheats store a 0-based index into Progressive_Values.
        /// SetupDashingDollarsPickem adds 1 to it, and the lookup then subtracts 1 again.
        /// </summary>
        public int iCheatProgressiveOnePickemOne
        {
            get { return IsCheatingEnabled ? _iCheatProgressiveOnePickemOne : -1; }
            set { _iCheatProgressiveOnePickemOne = value; }
        }
        public int iCheatProgressiveTwoPickemOne
        {
            get { return IsCheatingEnabled ? _iCheatProgressiveTwoPickemOne : -1; }
            set { _iCheatProgressiveTwoPickemOne = value; }
        }
        public int iCheatProgressiveThreePickemOne
        {
            get { return IsCheatingEnabled ? _iCheatProgressiveThreePickemOne : -1; }
            set { _iCheatProgressiveThreePickemOne = value; }
        }
        public int iCheatProgressiveOnePickemTwo
        {
            get { return IsCheatingEnabled ? _iCheatProgressiveOnePickemTwo : -1; }
            set { _iCheatProgressiveOnePickemTwo = value; }
        }
        public int iCheatProgressiveTwoPickemTwo
        {
            get { return IsCheatingEnabled ? _iCheatProgressiveTwoPickemTwo : -1; }
            set { _iCheatProgressiveTwoPickemTwo = value; }
        }
        public int iCheatProgressiveThreePickemTwo
        {
            get { return IsCheatingEnabled ? _iCheatProgressiveThreePickemTwo : -1; }
            set { _iCheatProgressiveThreePickemTwo = value; }
        }
        /// <summary>
        /// When true, the round's shuffle is skipped. Prizes stay in the order they were added,
        /// progressives first, so the five summed picks begin with them.
        /// </summary>
        public bool bCheatGuaranteeProgressivePickemOne
        {
            get { return IsCheatingEnabled ? _bCheatGuaranteeProgressivePickemOne : false; }
            set { _bCheatGuaranteeProgressivePickemOne = value; }
        }
        public bool bCheatGuaranteeProgressivePickemTwo
        {
            get { return IsCheatingEnabled ? _bCheatGuaranteeProgressivePickemTwo : false; }
            set { _bCheatGuaranteeProgressivePickemTwo = value; }
        }
        /// <summary>
        /// Forces coins onto reels 0, 1 and 4, and forces coin-flip result 1.
        /// </summary>
        public bool bCheatDashingDollarsAndFreeSpins
        {
            get { return IsCheatingEnabled ? _bCheatDashingDollarsAndFreeSpins : false; }
            set { _bCheatDashingDollarsAndFreeSpins = value; }
        }

        /* Model Logic */
        protected override void SetReelProbs(bool bDoingFreeSpins)
        {
            // The base reel setup runs first. Coins are then written into ReelProbs based on
            // SavedReelProbs, which this method never writes.
            base.SetReelProbs(bDoingFreeSpins);

            // Free spins keep the base reels unchanged, with no coins added.
            if (bDoingFreeSpins)
            {
                return;
            }

            // Here we alter the reels to make Coins show when in Dashing Dollars
            int i;
            string strCurrentIdx;
            // The weighted ID picks which Select_Coins_N list supplies the three reel indices; for
            // example, ID 3 reads Select_Coins_3 entries 0 to 2.
            int iRandomCoinSelection = GetWeightTable(STR_WEIGHTS_SELECT_COINS).GetWeightedRandomID();
            string strCoinSelectKey = iRandomCoinSelection.ToString();

            int[] iRandomCoins = new int[iNumberOfReelsForCoinBonus];
            int[] iNumberOfPossibleSymbolsForRandomCoin = new int[iNumberOfReelsForCoinBonus];
            int[] iNumberOfCoinsToAdd = new int[iNumberOfReelsForCoinBonus];
            double[] dRemainderOfNumberOfCoinsToAdd = new double[iNumberOfReelsForCoinBonus];

            for (i = 0; i < iNumberOfReelsForCoinBonus; i++)
            {
                strCurrentIdx = i.ToString();
                iRandomCoins[i] = GetArrayListValueAt(STR_SELECT_COINS_NO_IDX + strCoinSelectKey, i);

                if (bCheatTriggerDashingDollars)
                {
                    // With the trigger cheat on, the coins go on reels 0, 1 and 2.
                    iRandomCoins[i] = i;
                }
            }

            // The combined cheat runs after the trigger cheat, so when both are set, reels 0, 1
            // and 4 win.
            if (bCheatDashingDollarsAndFreeSpins)
            {
                iRandomCoins[0] = 0;
                iRandomCoins[1] = 1;
                iRandomCoins[2] = 4;
            }

            for (i = 0; i < iNumberOfReelsForCoinBonus; i++)
            {
                strCurrentIdx = i.ToString();
                // Strip length of the chosen reel in the main set.
                iNumberOfPossibleSymbolsForRandomCoin[i] = SavedReelProbs[0][iRandomCoins[i]].Length;
                // The coin count is strip length times the reel's chance numerator, divided by its
                // denominator, using integer division. Example: length 61 with pair 1/10 gives
                // 61*1/10 = 6.
                iNumberOfCoinsToAdd[i]
                    = (iNumberOfPossibleSymbolsForRandomCoin[i] *
                    GetArrayListValueAt(STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX + strCurrentIdx, 0))
                    / GetArrayListValueAt(STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX + strCurrentIdx, 1);
                // The same product taken in double precision, modulo the integer count. Continuing
                // the example, 6.1 % 6 = 0.1, which becomes the chance of adding one more coin.
                dRemainderOfNumberOfCoinsToAdd[i]
                    = ((double)iNumberOfPossibleSymbolsForRandomCoin[i]
                    * GetArrayListValueAt(STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX + strCurrentIdx, 0))
                    / GetArrayListValueAt(STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX + strCurrentIdx, 1) % iNumberOfCoinsToAdd[i];
                // Draws a random integer and scales it to a fraction. If the fraction is below the
                // leftover part, the count goes up by one, so on average the count equals the
                // exact product: 6 coins nine times in ten, 7 once in ten.
                double iRandomDouble = SDRandomSingleton.Instance.IntRange(0, iRandomCoinAdditionNumber);
                iRandomDouble /= iRandomCoinAdditionNumber;

                if (iRandomDouble < dRemainderOfNumberOfCoinsToAdd[i])
                {
                    iNumberOfCoinsToAdd[i]++;
                }

                // iCoinIndex keeps the evenly spaced nominal positions. iSymbolIndex keeps the
                // actual positions after each has been moved forward onto a usable symbol.
                int[] iCoinIndex = new int[iNumberOfCoinsToAdd[i]];
                int[] iSymbolIndex = new int[iNumberOfCoinsToAdd[i]];
                // The first coin starts at a strip position equal to the reel number itself.
                iCoinIndex[0] = iRandomCoins[i];
                iSymbolIndex[0] = iRandomCoins[i];

                // Moves forward until the symbol is in 5–12, the ACE to JACK_COIN IDs. This first
                // scan does not wrap around the strip.
                while ((SavedReelProbs[0][iRandomCoins[i]][iSymbolIndex[0]] < 5) ||
                    (SavedReelProbs[0][iRandomCoins[i]][iSymbolIndex[0]] > 12))
                {
                    iSymbolIndex[0]++;
                }

                // Spacing between coins. With length 61 and 7 coins, that is 61/7 = 8 positions.
                int iIndexMultiplier = iNumberOfPossibleSymbolsForRandomCoin[i] / iNumberOfCoinsToAdd[i];

                for (int j = 1; j < iNumberOfCoinsToAdd[i]; j++)
                {
                    // Each nominal position is the previous nominal plus the spacing, not the
                    // previous adjusted position. Shifts from moving forward therefore do not
                    // build up.
                    iCoinIndex[j] = iCoinIndex[j - 1] + iIndexMultiplier;
                    iSymbolIndex[j] = (iCoinIndex[j - 1] + iIndexMultiplier) % iNumberOfPossibleSymbolsForRandomCoin[i];
                    while ((SavedReelProbs[0][iRandomCoins[i]][iSymbolIndex[j]] < 5) ||
                        (SavedReelProbs[0][iRandomCoins[i]][iSymbolIndex[j]] > 12))
                    {
                        // This scan wraps modulo the strip length until it finds a symbol in 5–12.
                        iSymbolIndex[j] = (iSymbolIndex[j] + 1) % iNumberOfPossibleSymbolsForRandomCoin[i];
                    }
                }

                for (int j = 0; j < iNumberOfCoinsToAdd[i]; j++)
                {
                    // Each chosen position gets its replacement symbol plus 4, the offset that
                    // maps ACE through JACK (5–8) onto their _COIN IDs (9–12).
                    ReelProbs[0][iRandomCoins[i]][iSymbolIndex[j]]
                        = GetMysteryReplacementSymbol(SavedReelProbs[0][iRandomCoins[i]][iSymbolIndex[j]], 0, iRandomCoins[i])
                        + iDifferenceBetweenCoinAndActualSymbols;
                }

            }
        }

        /// <summary>
        /// On base-game spins this rolls both pick'em rounds before handing off to the base
        /// replacement logic. Free spins go straight to the base class.
        /// </summary>
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            if (!bDoingFreeSpins)
            {
                SetupDashingDollarsPickem();
            }

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        /// <summary>
        /// Fills both prize lists with seven prizes each and sums the first five that GetNext
        /// returns. It stores the per-round awards and their combined total.
        /// </summary>
        private void SetupDashingDollarsPickem()
        {
            // Reset
            pppPickemOneValues.Clear();
            // Clears both lists and zeroes all totals, so nothing carries over from the previous
            // spin.
            pppPickemTwoValues.Clear();
            lTotalPickemOneAward = 0;
            lTotalPickemTwoAward = 0;
            lTotalPickemCombinedAward = 0;

            int[] iRandomNumberOfProgressives = new int[iNumberOfPickemRounds];
            string[] strNumberOfProgressivesKey = new string[iNumberOfPickemRounds];
            int[] iRandomNumberOfHighPrizes = new int[iNumberOfPickemRounds];
            int[] iRandomNumberOfLowPrizes = new int[iNumberOfPickemRounds];
            int i, j;

            int iCurrenctProgressive, iCurrentProgressiveAwardValue, iCurrentProgressiveTypeValue;
            int[] iNumberOfProgressivesAndValuesPickedSoFar = new int[iNumberOfPickemRounds];

            // Round 0 fills pppPickemOneValues and round 1 fills pppPickemTwoValues; every step
            // below chooses the list by the value of i.
            for (i = 0; i < iNumberOfPickemRounds; i++)
            {
                // Roll randoms
                iRandomNumberOfProgressives[i] = GetWeightTable(STR_WEIGHTS_NUMBER_OF_PROGRESSIVES).GetWeightedRandomID();

                // Cheat Next Spin
                if ((i == 0) && (iCheatNumberOfProgressivesPickemOne != -1))
                {
                    // A cheat count, when one is set, replaces the rolled count.
                    iRandomNumberOfProgressives[i] = iCheatNumberOfProgressivesPickemOne;
                }
                if ((i == 1) && (iCheatNumberOfProgressivesPickemTwo != -1))
                {
                    iRandomNumberOfProgressives[i] = iCheatNumberOfProgressivesPickemTwo;
                }

                strNumberOfProgressivesKey[i] = iRandomNumberOfProgressives[i].ToString();
                // The number of high prizes comes from the table for this progressive count. For
                // example, a count of 2 reads High_Prizes_Available_Given_2_Progressives. Low
                // prizes then fill the rest: 7 - 2 - 3 = 2 when three high prizes are rolled.
                iRandomNumberOfHighPrizes[i] = GetWeightTable(STR_WEIGHTS_NUMBER_OF_HIGH_PRIZES_NO_IDX +
                                                            strNumberOfProgressivesKey[i] + "_Progressives").GetWeightedRandomID();

                // Low Prizes fill the remaining slots
                iRandomNumberOfLowPrizes[i] = iNumberOfPickemPrizes -
                                            iRandomNumberOfProgressives[i] - iRandomNumberOfHighPrizes[i];

                // Assign Progressive Values
                if (iRandomNumberOfProgressives[i] > 0)
                {
                    for (j = 0; j < iRandomNumberOfProgressives[i]; j++)
                    {
                        iCurrenctProgressive = GetWeightTable(STR_WEIGHTS_PROGRESSIVE_PICK).GetWeightedRandomID();

                        // Cheats
                        if (i == 0)
                        {
                            if ((j == 0) && (iCheatProgressiveOnePickemOne != -1))
                            {
                                // A forced index has 1 added so that it matches the 1-based IDs
                                // from Progressive_Pick.
                                iCurrenctProgressive = iCheatProgressiveOnePickemOne + 1;
                            }
                            else if ((j == 1) && (iCheatProgressiveTwoPickemOne != -1))
                            {
                                iCurrenctProgressive = iCheatProgressiveTwoPickemOne + 1;
                            }
                            else if ((j == 2) && (iCheatProgressiveThreePickemOne != -1))
                            {
                                iCurrenctProgressive = iCheatProgressiveThreePickemOne + 1;
                            }
                        }
                        if (i == 1)
                        {
                            if ((j == 0) && (iCheatProgressiveOnePickemTwo != -1))
                            {
                                iCurrenctProgressive = iCheatProgressiveOnePickemTwo + 1;
                            }
                            else if ((j == 1) && (iCheatProgressiveTwoPickemTwo != -1))
                            {
                                iCurrenctProgressive = iCheatProgressiveTwoPickemTwo + 1;
                            }
                            else if ((j == 2) && (iCheatProgressiveThreePickemTwo != -1))
                            {
                                iCurrenctProgressive = iCheatProgressiveThreePickemTwo + 1;
                            }
                        }

                        // The weighted ID is 1-based, so entry ID-1 of Progressive_Values gives
                        // this prize's value.
                        iCurrentProgressiveAwardValue = GetArrayListValueAt(STR_PROGRESSIVE_VALUES, iCurrenctProgressive - 1);

                        // Get the progressive type based on value.
                        if (iCurrentProgressiveAwardValue == GetArrayListValueAt(STR_PROGRESSIVE_VALUES, 0))
                        {
                            // The type is found by matching the value against entries 0, 1 and 2,
                            // checked in that order. If two entries hold the same value, the
                            // earlier type wins; anything not matched counts as mini.
                            iCurrentProgressiveTypeValue = iProgressiveGrandPickemPrize; // Grand
                        }
                        else if (iCurrentProgressiveAwardValue == GetArrayListValueAt(STR_PROGRESSIVE_VALUES, 1))
                        {
                            iCurrentProgressiveTypeValue = iProgressiveMajorPickemPrize; // Major
                        }
                        else if (iCurrentProgressiveAwardValue == GetArrayListValueAt(STR_PROGRESSIVE_VALUES, 2))
                        {
                            iCurrentProgressiveTypeValue = iProgressiveMinorPickemPrize; // Minor
                        }
                        else
                        {
                            iCurrentProgressiveTypeValue = iProgressiveMiniPickemPrize; // Mini
                        }

                        if (i == 0)
                        {
                            // A progressive prize is added with its award value and its type code.
                            pppPickemOneValues.AddPrize(iCurrentProgressiveAwardValue, iCurrentProgressiveTypeValue);
                        }
                        if (i == 1)
                        {
                            pppPickemTwoValues.AddPrize(iCurrentProgressiveAwardValue, iCurrentProgressiveTypeValue);
                        }

                    }
                }

                // Assign High Values
                if (iRandomNumberOfHighPrizes[i] > 0)
                {
                    for (j = 0; j < iRandomNumberOfHighPrizes[i]; j++)
                    {
                        // For high and low prizes, the weighted ID itself is stored as the prize
                        // value.
                        iCurrenctProgressive = GetWeightTable(STR_WEIGHTS_HIGH_PRIZE_PICK).GetWeightedRandomID();

                        if (i == 0)
                        {
                            pppPickemOneValues.AddPrize(iCurrenctProgressive, iHighValuePickemPrize);
                        }
                        if (i == 1)
                        {
                            pppPickemTwoValues.AddPrize(iCurrenctProgressive, iHighValuePickemPrize);
                        }
                    }
                }

                // Assign Low Values
                if (iRandomNumberOfLowPrizes[i] > 0)
                {
                    for (j = 0; j < iRandomNumberOfLowPrizes[i]; j++)
                    {
                        // Low prizes are added last. The guard skips them when progressives and
                        // high prizes already fill seven or more slots.
                        iCurrenctProgressive = GetWeightTable(STR_WEIGHTS_LOW_PRIZE_PICK).GetWeightedRandomID();

                        if (i == 0)
                        {
                            pppPickemOneValues.AddPrize(iCurrenctProgressive, iLowValuePickemPrize);
                        }
                        if (i == 1)
                        {
                            pppPickemTwoValues.AddPrize(iCurrenctProgressive, iLowValuePickemPrize);
                        }
                    }
                }

                // Shuffle values
                if ((i == 0) && (!bCheatGuaranteeProgressivePickemOne))
                {
                    // Shuffling decides which five of the seven prizes count. The guarantee cheat
                    // skips it, so insertion order is kept.
                    pppPickemOneValues.Shuffle();
                }
                if ((i == 1) && (!bCheatGuaranteeProgressivePickemTwo))
                {
                    pppPickemTwoValues.Shuffle();
                }

                // Calculate Total Award
                while (iNumberOfProgressivesAndValuesPickedSoFar[i] < iNumberOfPickemPicks)
                {
                    // Adds up the prize values from five GetNext calls on this round's list.
                    if (i == 0)
                    {
                        lTotalPickemOneAward += pppPickemOneValues.GetNext().iPrizeValue;
                    }
                    if (i == 1)
                    {
                        lTotalPickemTwoAward += pppPickemTwoValues.GetNext().iPrizeValue;
                    }

                    iNumberOfProgressivesAndValuesPickedSoFar[i]++;
                }

                // Reset
                if (i == 0)
                {
                    // Reset runs after the sum, so the list is in its post-Reset state when the
                    // GetShuffled methods clone it.
                    pppPickemOneValues.Reset();
                }
                if (i == 1)
                {
                    pppPickemTwoValues.Reset();
                }
            }

            // The combined award is the sum of both round awards.
            lTotalPickemCombinedAward = lTotalPickemOneAward + lTotalPickemTwoAward;
        }

        /// <summary>
        /// Returns the Coin_Flip weighted ID. Either trigger cheat forces ID 1.
        /// </summary>
        public int GetCoinFlipResult()
        {
            if (bCheatTriggerDashingDollars || bCheatDashingDollarsAndFreeSpins)
            {
                return 1;
            }

            return GetWeightTable(STR_WEIGHTS_COIN_FLIP).GetWeightedRandomID();
        }

        /// <summary>
        /// Returns the result of Clone cast with "as", which gives null if Clone does not return a
        /// PhantomPickemPrizeList.
        /// </summary>
        public PhantomPickemPrizeList GetShuffledPickemOnePrizeList()
        {
            return pppPickemOneValues.Clone() as PhantomPickemPrizeList;
        }

        public PhantomPickemPrizeList GetShuffledPickemTwoPrizeList()
        {
            return pppPickemTwoValues.Clone() as PhantomPickemPrizeList;
        }

        /// <summary>
        /// These totals hold the values from the most recent base-game SetupDashingDollarsPickem
        /// call.
        /// </summary>
        public long GetTotalPickemOnePrizeAward()
        {
            return lTotalPickemOneAward;
        }

        public long GetTotalPickemTwoPrizeAward()
        {
            return lTotalPickemTwoAward;
        }

        /// <summary>
        /// The sum of both round awards, stored at the end of setup.
        /// </summary>
        public long GetTotalPickemCombinedPrizeAward()
        {
            return lTotalPickemCombinedAward;
        }
    }
}
