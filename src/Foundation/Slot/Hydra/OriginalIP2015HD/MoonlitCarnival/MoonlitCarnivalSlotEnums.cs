/*
 * Holds the integer and float constants shared by the MoonlitCarnival code: reel and row geometry,
 * timing values, screen-coordinate slots, bonus ids, reel-set ids, symbol ids including negative
 * clump placeholders, feature ids and animation layer numbers. The math model reads the symbol
 * ids: clump placeholders -1 to -4 map to the Strongman or Swallower parts. The class holds no
 * state, and its constructor is empty.
 */
using Com.RenmeRex.RestKit.CoreData;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MoonlitCarnival {

    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    internal class MoonlitCarnivalSlotEnums {

        public MoonlitCarnivalSlotEnums () {
        }

        public const int NUMBER_OF_REELS         = 5;
        public const int NUMBER_OF_VISIBLE_ROWS  = 4;
        /// <summary>
        /// There are six rows per reel, with four visible starting at row 1. Rows 1 to 4 show
        /// (ROW_ONE and ROW_FOUR), and rows 0 and 5 sit out of view.
        /// </summary>
        public const int NUMBER_OF_ROWS          = 6;
        public const int FIRST_VISIBLE_ROW       = 1;
        public const int NUMBER_OF_SMALL_PAYS    = 3;
        public const int NUMBER_OF_COUNTER_LOOPS = 3;
        public const int NUMBER_OF_PAYLINES      = 50;
        public const int NUMBER_OF_PAYCHARTS     = 3;

        public new const float FIRST_SPIN_DURATION      = 1000f;
        public new const float REEL_STOP_DELAY          = 200f;
        /// <summary>
        /// During respins the gap between reel stops is a quarter of the regular one: 50 against
        /// 200.
        /// </summary>
        public const float REEL_STOP_DELAY_FOR_RESPINS  = 50f;
        public new const float REEL_BOUNCE_DURATION     = 375f;
        public new const float NUDGE_DELAY              = 1750f;

        public const int FREE_GAMES_POSTER_MULTIPLIER   = 5;

        // screen positions of interest
        public const int COORDS_CenterSceen     = 0;
        public const int COORDS_GameScreen      = 1;
        public const int COORDS_Reel1           = 2;
        public const int COORDS_Reel2           = 3;
        public const int COORDS_Reel3           = 4;
        public const int COORDS_Reel4           = 5;
        public const int COORDS_Reel5           = 6;
        public const int COORDS_SymbolSize      = 7;
        public const int COORDS_SwordsOffScreen1 = 8;
        public const int COORDS_SwordsOffScreen2 = 9;
        public const int COORDS_SwordsOffScreen3 = 10;
        public const int COORDS_SwordsOffScreen4 = 11;
        public const int COORDS_SwordsOffScreen5 = 12;
        public const int COORDS_HelpScreenCoord = 13;
        public const int COORDS_COUNT           = 14;


        #region Bonus

        /// <summary>
        /// Bonus ids run from 1 to 7, then jump to 9 for the dummy; 8 is not assigned here.
        /// </summary>
        public const int BONUS_ID_FREE_GAMES_STRONGMAN = 1;
        public const int BONUS_ID_FREE_GAMES_SWORD_SWALLOWER = 2;
        public const int BONUS_ID_FREE_GAMES_TRIGGER   = 3;
        public const int BONUS_ID_FREE_GAMES_INTRO     = 4;
        public const int BONUS_ID_FREE_GAMES_OUTRO     = 5;
        public const int BONUS_ID_REEL_NUDGE           = 6;
        public const int BONUS_ID_SWORD_SWALLOWER      = 7;
        public const int BONUS_ID_DUMMY                = 9;

        #endregion

        #region Reel-Sets

        /// <summary>
        /// The respin code in the math model pairs set 1 with set 0 and set 3 with set 2, writing
        /// respin strips into the normal slot.
        /// </summary>
        public const int REEL_SET_MAIN                  = 0;
        public const int REEL_SET_MAIN_RESPIN           = 1;
        public const int REEL_SET_FREE_SPINS            = 2;
        public const int REEL_SET_FREE_SPINS_RESPIN     = 3;

        #endregion

        #region Reels

        /// <summary>
        /// Reel indexes are zero-based, unlike rows, whose visible range starts at
        /// FIRST_VISIBLE_ROW.
        /// </summary>
        public const int REEL_ONE   = 0;
        public const int REEL_TWO   = 1;
        public const int REEL_THREE = 2;
        public const int REEL_FOUR  = 3;
        public const int REEL_FIVE  = 4;

        #endregion

        #region Rows

        public const int ROW_ONE   = 1;
        public const int ROW_FOUR  = 4;

        #endregion

        #region Symbols

        /// <summary>
        /// Non-negative ids 0 to 23 are real symbols, and SYMBOL_COUNT (24) is one past the last.
        /// Each feature has four parts A to D in consecutive ids: Strongman 10 to 13 and Swallower
        /// 14 to 17.
        /// </summary>
        public const int SYMBOL_WILD                    = 0;
        public const int SYMBOL_A                       = 1;
        public const int SYMBOL_B                       = 2;
        public const int SYMBOL_C                       = 3;
        public const int SYMBOL_D                       = 4;
        public const int SYMBOL_E                       = 5;
        public const int SYMBOL_F                       = 6;
        public const int SYMBOL_G                       = 7;
        public const int SYMBOL_H                       = 8;
        public const int SYMBOL_I                       = 9;
        public const int SYMBOL_STRONGMAN_A             = 10;
        public const int SYMBOL_STRONGMAN_B             = 11;
        public const int SYMBOL_STRONGMAN_C             = 12;
        public const int SYMBOL_STRONGMAN_D             = 13;
        public const int SYMBOL_SWALLOWER_A             = 14;
        public const int SYMBOL_SWALLOWER_B             = 15;
        public const int SYMBOL_SWALLOWER_C             = 16;
        public const int SYMBOL_SWALLOWER_D             = 17;
        public const int SYMBOL_BONUS_A                 = 18;
        public const int SYMBOL_BONUS_B                 = 19;
        public const int SYMBOL_WILDSWORD_A             = 20;
        public const int SYMBOL_WILDSWORD_B             = 21;
        public const int SYMBOL_WILDSWORD_C             = 22;
        public const int SYMBOL_WILDSWORD_D             = 23;
        public const int SYMBOL_COUNT                   = 24;
        /// <summary>
        /// Negative ids are clump placeholders on the strips. The math model turns -1 into part A
        /// of the chosen feature, -2 into B, and so on up to -4 into D.
        /// </summary>
        public const int SYMBOL_CLUMP_1                 = -1;
        public const int SYMBOL_CLUMP_2                 = -2;
        public const int SYMBOL_CLUMP_3                 = -3;
        public const int SYMBOL_CLUMP_4                 = -4;

        #endregion

        #region Features

        /// <summary>
        /// These match the feature choice values in the math model: 0 selects the Strongman
        /// symbols, and 1 selects the Swallower symbols and the FreeSpinsAwarded count.
        /// </summary>
        public const int FEATURE_STRONG = 0;
        public const int FEATURE_SWORD_SWALLOW = 1;
        public const int FEATURE_COUNT = 2;

        #endregion


        #region LAYERS

        /// <summary>
        /// Layer numbers at which named effects attach to animations. The Enter and Idle states of
        /// one scene share a layer, such as 5 for the outro background and 17 for its tally font.
        /// </summary>
        public new const int LAYERS_Feat_Locked_ATTACH_Feat_LockedEFX_4                   = 4;
        public new const int LAYERS_FG_Intro_Enter_ATTACH_FG_Intro_BkgEFX                 = 0;
        public new const int LAYERS_FG_Intro_Idle_ATTACH_FG_Intro_BkgEFX                  = 0;
        public new const int LAYERS_FG_Outro_Enter_ATTACH_FG_Outro_BkgEFX                 = 5;
        public new const int LAYERS_FG_Outro_Idle_ATTACH_FG_Outro_BkgEFX                  = 5;
        public new const int LAYERS_IM_MoonlitCarnival_ATTACH_IM_MoonlitCarnival_BkgEFX   = 5;
        public new const int LAYERS_Sym_Bonus_Snake_Land_ATTACH_Sym_Bonus_Poster_LandEFX_1   = 1;
        public new const int LAYERS_Sym_Bonus_Snake_Pay_ATTACH_Sym_Bonus_Snake_PayEFX_6     = 6;
        public new const int LAYERS_Sym_Bonus_Snake_Pay_ATTACH_Sym_Bonus_Snake_PayEFX_7     = 7;
        public new const int LAYERS_Sym_Bonus_Strong_Land_ATTACH_Sym_Bonus_Poster_LandEFX_1 = 1;
        public new const int LAYERS_Sym_Bonus_Strong_Pay_ATTACH_Sym_Bonus_Strong_PayEFX_5    = 5;
        public new const int LAYERS_Sym_Bonus_Strong_Pay_ATTACH_Sym_Bonus_Strong_PayEFX_6    = 6;
        public new const int LAYERS_Sym_Bonus_Strong_Pay_ATTACH_Sym_Bonus_Strong_PayEFX_7    = 7;
        public new const int LAYERS_Sym_Feat_Snake_Pay_ATTACH_Sym_Feat_PayStarsEFX_4      = 4;
        public new const int LAYERS_Sym_Feat_Strong_Pay_ATTACH_Sym_Feat_PayStarsEFX_4     = 4;
        public new const int LAYERS_FG_Outro_Idle_ATTACH_TallyFont_17                    = 17;
        public new const int LAYERS_FG_Outro_Enter_ATTACH_TallyFont_17                    = 17;
        public new const int LAYERS_FG_Outro_Exit_ATTACH_TallyFont_11                    = 11;
        public new const int LAYERS_S_Special_Trans_ATTACH_SpecialTrans_0                = 0;

        #endregion
    }
}
