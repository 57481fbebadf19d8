/*
 * Holds the constants the game shares: reel-set and grid sizes, symbol ids, coordinate slots,
 * timings, sample counts, multipliers, pick-em window slots, composition layer indices and bonus
 * value ids. It declares constants only and has no behavior.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSilentPack {
    public class TheSilentPackSlotEnums {
        /// <summary>
        /// Reel sets use ids 0 and 1, and REEL_SET_COUNT is their number.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

        /// <summary>
        /// 5 reels by 4 rows, so a full window holds 20 symbols.
        /// </summary>
        public const int REELS_COUNT = 5;
        public const int ROWS_COUNT = 4;

        /// <summary>
        /// Reel indices are zero-based, so REEL_2 is the second reel at index 1; only the middle
        /// three reels are named.
        /// </summary>
        public const int REEL_2 = 1;
        public const int REEL_3 = 2;
        public const int REEL_4 = 3;

        /// <summary>
        /// Symbol ids follow the order of the symbol names in
        /// TheSilentPackAssetMap.InitializeAssets. SYMBOL_WILD is index 0 of animTileMaps_Main and
        /// SYMBOL_BONUS is index 12, and SYMBOL_COUNT, 13, equals that array's length.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_A = 1;
        public const int SYMBOL_B = 2;
        public const int SYMBOL_C = 3;
        public const int SYMBOL_D = 4;
        public const int SYMBOL_E = 5;
        public const int SYMBOL_F = 6;
        public const int SYMBOL_G = 7;
        public const int SYMBOL_H = 8;
        public const int SYMBOL_I = 9;
        public const int SYMBOL_J = 10;
        public const int SYMBOL_K = 11;
        public const int SYMBOL_BONUS = 12;
        public const int SYMBOL_COUNT = 13;

        /// <summary>
        /// Coordinate slots 0 to 7; the five reels take slots 2 to 6 in order.
        /// </summary>
        public const int COORDS_CenterScreen = 0;
        public const int COORDS_GameScreen = 1;
        public const int COORDS_Reel_01 = 2;
        public const int COORDS_Reel_02 = 3;
        public const int COORDS_Reel_03 = 4;
        public const int COORDS_Reel_04 = 5;
        public const int COORDS_Reel_05 = 6;
        public const int COORDS_SampleSymbolSize = 7;

        public const int BUNDLE_INDEX = 0;

        public const float PAYLINE_CYCLE_DURATION = 1500;

        public const int UNIT_LINE_BET = 40;

        /// <summary>
        /// These counts match the sizes of samples_TSPSmallPays and samples_TSPCounterLoops in the
        /// asset map, which are built with a literal 3.
        /// </summary>
        public const int SMALL_PAY_COUNT = 3;
        public const int COUNTER_LOOP_COUNT = 3;

        public const float STANDARD_SAMPLE_FADE_DURATION = 150;

        /// <summary>
        /// A retrigger needs fewer bonus symbols (2) than the first award of free spins (3).
        /// </summary>
        public const int MIN_BONUS_SYMBOL_COUNT_FOR_FREE_SPINS = 3;
        public const int MIN_BONUS_SYMBOL_COUNT_FOR_RETRIGGER = 2;

        #region Durations
        public const float BOUNCE_DURATION = 350;
        public const float ANTICIPATION_REEL_SPIN_DURATION = 3000;
        public const float ANTICIPATION_DELAY = 175;
        #endregion

        #region Multipliers
        public const int MULTIPLIER_1X = 1;
        public const int MULTIPLIER_2X = 2;
        public const int MULTIPLIER_3X = 3;
        #endregion

        #region PickEmIndexes
        /// <summary>
        /// Two pick-em window slots: symbols at 0 and wild multipliers at 1.
        /// </summary>
        public const int PICK_EM_WINDOW_SYMBOLS = 0;
        public const int PICK_EM_WINDOW_WILD_MULTIPLIERS = 1;
        #endregion

        #region AEComposition Indexes
        /*-----------------------------------------------------------------------------------------------
             INTRO MOVIE
        -----------------------------------------------------------------------------------------------*/
        public const int LAYERS_IntroMovie_IntroMovie_ATTACH_IM_01EFX_4 = 4;
        /// <summary>
        /// The asset map loads the ATTACH_IM particle systems but does not place them at layers 4
        /// or 12 itself.
        /// </summary>
        public const int LAYERS_IntroMovie_IntroMovie_ATTACH_IM_02EFX_12 = 12;
        /*-----------------------------------------------------------------------------------------------
             SYMBOLS
        -----------------------------------------------------------------------------------------------*/
        public const int LAYERS_Sym_Bns_Land_ATTACH_BnsLand_01EFX_1 = 1;
        /// <summary>
        /// The asset map passes these same numbers as literals when it swaps in particle sprites,
        /// for example 1 and 9 for the bonus-land composition, so an edit must be made in both
        /// places.
        /// </summary>
        public const int LAYERS_Sym_Bns_Land_ATTACH_BnsLand_02EFX_9 = 9;
        public const int LAYERS_Sym_Bns_Pay_ATTACH_BnsPay_01EFX_2 = 2;
        public const int LAYERS_Sym_Bns_Pay_ATTACH_BnsPay_02EFX_11 = 11;
        public const int LAYERS_Sym_A_Pay_ATTACH_A_01EFX_2 = 2;
        public const int LAYERS_Sym_A_Pay_ATTACH_A_02EFX_8 = 8;
        public const int LAYERS_Sym_Wild_Pay_ATTACH_Wild_01EFX_2 = 2;
        public const int LAYERS_Sym_Wild_Pay_ATTACH_Wild_02EFX_8 = 8;

        /*-----------------------------------------------------------------------------------------------
             FREE SPINS
        -----------------------------------------------------------------------------------------------*/
        //Fg_sym_wild_pay
        public const int LAYERS_FG_Sym_Wild_Pay_ATTACH_FGWild_01EFX_0 = 0;
        /// <summary>
        /// Layers 1 to 4 of the free-game wild pay composition hold its own art, and the particle
        /// layers sit at 0 and 6.
        /// </summary>
        public const int LAYERS_FG_Sym_Wild_Pay_FG_Sym_Wild_Two_1 = 1;
        public const int LAYERS_FG_Sym_Wild_Pay_FG_Sym_Wild_Three_2 = 2;
        public const int LAYERS_FG_Sym_Wild_Pay_FG_Sym_Wild_01_3 = 3;
        public const int LAYERS_FG_Sym_Wild_Pay_FG_Sym_Wild_02_4 = 4;
        public const int LAYERS_FG_Sym_Wild_Pay_ATTACH_FGWild_02EFX_6 = 6;


        //Intro
        public const int LAYERS_FG_Intro_Enter_ATTACH_IntroEnter_02EFX_1 = 1;
        public const int LAYERS_FG_Intro_Enter_ATTACH_IntroEnter_01EFX_3 = 3;

        public const int LAYERS_FG_Intro_Idle_ATTACH_IntroIdle_02EFX_1 = 1;
        public const int LAYERS_FG_Intro_Idle_ATTACH_IntroIdle_01EFX_4 = 4;

        public const int LAYERS_FG_Intro_Exit_ATTACH_IntroExit_02EFX_1 = 1;
        public const int LAYERS_FG_Intro_Exit_ATTACH_IntroExit_01EFX_3 = 3;

        //Outro
        public const int LAYERS_FG_Outro_Enter_ATTACH_OutroEnter_01EFX_1 = 1;
        public const int LAYERS_FG_Outro_Enter_ATTACH_OutroEnter_02EFX_7 = 7;
        /// <summary>
        /// In each outro composition the Font layer has the highest listed index: 8 for Enter, 9
        /// for Idle and Exit.
        /// </summary>
        public const int LAYERS_FG_Outro_Enter_ATTACH_Font_8 = 8;

        public const int LAYERS_FG_Outro_Idle_ATTACH_OutroIdle_01EFX_1 = 1;
        public const int LAYERS_FG_Outro_Idle_ATTACH_OutroIdle_02EFX_8 = 8;
        public const int LAYERS_FG_Outro_Idle_ATTACH_Font_9 = 9;

        public const int LAYERS_FG_Outro_Exit_ATTACH_OutroExit_01EFX_1 = 1;
        public const int LAYERS_FG_Outro_Exit_ATTACH_OutroExit_02EFX_8 = 8;
        public const int LAYERS_FG_Outro_Exit_ATTACH_Font_9 = 9;

        //Retrigger
        public const int LAYERS_FG_Retrigger_ATTACH_Retrigger_01EFX_0 = 0;
        public const int LAYERS_FG_Retrigger_ATTACH_Retrigger_02EFX_6 = 6;
        #endregion

        #region BonusValues

        /// <summary>
        /// Bonus value ids run from 0 to 6 with no gaps.
        /// </summary>
        public const int BONUS_WILD_MULTIPLIER = 0;
        public const int BONUS_FREE_SPINS_TRANS_IN_A = 1;
        public const int BONUS_FREE_SPINS_TRANS_IN_B = 2;
        public const int BONUS_FREE_SPINS_TRANS_OUT_A = 3;
        public const int BONUS_FREE_SPINS_TRANS_OUT_B = 4;
        public const int BONUS_FREE_SPINS = 5;
        public const int BONUS_RETRIGGER = 6;

        #endregion
    }
}
