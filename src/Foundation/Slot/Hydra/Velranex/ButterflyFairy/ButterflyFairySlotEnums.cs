/*
 * Holds the constants that name this game's reel sets, symbol ids, picture pays, layout slots,
 * bonus ids, state steps, thresholds and animation layer indices. ButterflyFairyMathModel writes
 * the value of SYMBOL_FG_WILD, 12, into free-game strips and uses a reel count equal to
 * NUM_OF_REELS. ButterflyFairySlotCelebrations uses LAYERS_Feature_BigWin_ATTACH_BigWin_0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflyFairy
{
    public class ButterflyFairySlotEnums
    {
        /// <summary>
        /// Reel set indices; the math model appends extra wilds only to set 1.
        /// </summary>
        public const int REEL_SET_MAIN          = 0;
        public const int REEL_SET_FREE          = 1;
        public const int REEL_SET_COUNT         = 2;
        /// <summary>
        /// The grid is 5 reels by 6 rows.
        /// </summary>
        public const int NUM_OF_REELS           = 5;
        public const int NUM_OF_ROWS            = 6;

        /// <summary>
        /// Symbol ids run from 0 to 12, and SYMBOL_COUNT is one past the last. The base game and
        /// the free game have separate wild ids, 0 and 12.
        /// </summary>
        public const int SYMBOL_BG_WILD         = 0;
        public const int SYMBOL_ORANGE_FAIRY    = 1;
        public const int SYMBOL_YELLOW_FAIRY    = 2;
        public const int SYMBOL_GREEN_FAIRY     = 3;
        public const int SYMBOL_BLUE_FAIRY      = 4;
        public const int SYMBOL_PURPLE_FAIRY    = 5;
        public const int SYMBOL_A               = 6;
        public const int SYMBOL_K               = 7;
        public const int SYMBOL_Q               = 8;
        public const int SYMBOL_J               = 9;
        public const int SYMBOL_10              = 10;
        public const int SYMBOL_SCATTER         = 11;
        public const int SYMBOL_FG_WILD         = 12;
        public const int SYMBOL_COUNT           = 13;
        
        /// <summary>
        /// Picture pay ids share their numbering with symbol ids 0..10 and stop before the scatter
        /// and the free-game wild, so the count is 11.
        /// </summary>
        public const int PICTURE_PAY_WILD          = 0;
        public const int PICTURE_PAY_ORANGE_FAIRY  = 1;
        public const int PICTURE_PAY_YELLOW_FAIRY  = 2;
        public const int PICTURE_PAY_GREEN_FAIRY   = 3;
        public const int PICTURE_PAY_BLUE_FAIRY    = 4;
        public const int PICTURE_PAY_PURPLE_FAIRY  = 5;
        public const int PICTURE_PAY_SYMBOL_A      = 6;
        public const int PICTURE_PAY_SYMBOL_K      = 7;
        public const int PICTURE_PAY_SYMBOL_Q      = 8;
        public const int PICTURE_PAY_SYMBOL_J      = 9;
        public const int PICTURE_PAY_SYMBOL_10     = 10;        
        public const int PICTURE_PAY_COUNT         = 11;

        /// <summary>
        /// Indices into the layout coordinate table, from 0 to 16, with COORDS_COUNT one past the
        /// end; a new entry goes before COORDS_COUNT, and COORDS_COUNT must be raised by one.
        /// </summary>
        public const int COORDS_GameWindow         = 0;
        public const int COORDS_GameScreen         = 1;
        public const int COORDS_TopScreen          = 2;
        public const int COORDS_Reel_01            = 3;
        public const int COORDS_Reel_02            = 4;
        public const int COORDS_Reel_03            = 5;
        public const int COORDS_Reel_04            = 6;
        public const int COORDS_Reel_05            = 7;
        public const int COORDS_SymRect            = 8;
        public const int COORDS_FG_Outrocongratsbannerfont  = 9;
        public const int COORDS_FG_Gameremainingfont        = 10;
        public const int COORDS_FG_Presstostart             = 11;
        public const int COORDS_FG_Rewardedcount            = 12;
        public const int COORDS_FG_TopbannergameplayedTally = 13;
        public const int COORDS_FG_TopbannerwildaddedTally  = 14;
        public const int COORDS_FG_TopbannerbonuswinTally   = 15;
        public const int COORDS_HelpPages   = 16;
        public const int COORDS_COUNT       = 17;
        
        /// <summary>
        /// Bonus ids start at 100, outside the symbol id range 0..12.
        /// </summary>
        public const int BONUS_FREE_SPINS           = 100;
        public const int BONUS_RETRIGGER_FREE_SPINS = 101;
        public const int BONUS_PAYLINE_COUNTUP      = 102;

        public const int BONUS_FREEGAME_INTRO           = 103;
        public const int BONUS_FREEGAME_OUTRO           = 104;
        public const int BONUS_FREEGAME_FALLING_WILD    = 105;

        /// <summary>
        /// Steps of the falling-wild free-game bonus, numbered from 0. The STATE_LIMBO group below
        /// also starts at 0, so a state value alone does not show which group it comes from.
        /// </summary>
        public const int STATE_FREEGAME_FALLING_WILD_LIMBO                      = 0;
        public const int STATE_FREEGAME_FALLING_WILD_FREEGAME_REMAINING_COUNT   = 1;
        public const int STATE_FREEGAME_FALLING_WILD_ENTER                      = 2;
        public const int STATE_FREEGAME_FALLING_WILD_CHANGE_SYMBOLS             = 3;
        public const int STATE_FREEGAME_FALLING_WILD_EXIT                       = 4;
        
        /// <summary>
        /// Plain counts and limits used by the game's other classes.
        /// </summary>
        public const int REEL_SPIN_SOUND_COUNT          = 3;
        public const int MAX_NUM_OF_FREE_SPINS_AWARDED  = 38;
        
        public const float PICTURE_PAY_THRESHOLD    = 3f;
        public const float BIG_WIN_THRESHOLD        = 20f;

        /// <summary>
        /// A four-step sequence that runs from limbo to exit.
        /// </summary>
        public const int STATE_LIMBO            = 0;
        public const int STATE_SHOW_BANNER      = 1;
        public const int STATE_SHOW_SYMBOL_ANIM = 2;
        public const int STATE_EXIT             = 3;

        /// <summary>
        /// Layer indices inside animation compositions, each named by composition, then attached
        /// layer, then index. Values repeat because each index counts within its own composition,
        /// e.g. all the Lowpaying entries are 2.
        /// </summary>
        public const int LAYERS_FG_Presstostart_Attach_ParticlePresstostart1_0 = 0;
        public const int LAYERS_FG_Presstostart_Attach_ParticlePresstostart2_1 = 1;
        public const int LAYERS_FG_30wildbanner_Attach_30wildparticle_8 = 8;
        public const int LAYERS_FG_Butterflywithfog_Attach_BuleButterfly_0 = 0;
        public const int LAYERS_FG_Butterflywithfog_Attach_BuleButterfly_1 = 1;
        public const int LAYERS_FG_Butterflywithfog_Attach_PurpleButterfly_2 = 2;
        public const int LAYERS_FG_Butterflywithfog_Attach_PurpleButterfly_3 = 3;
        public const int LAYERS_FG_Butterflywithfog_Attach_YellowButterfly_4 = 4;
        public const int LAYERS_FG_Butterflywithfog_Attach_YellowButterfly_5 = 5;
        public const int LAYERS_FG_Butterflywithfog_Attach_YellowButterfly_6 = 6;
        public const int LAYERS_FG_Butterflywithfog_Attach_BuleButterfly_7 = 7;
        public const int LAYERS_PicturePay_OrangeFairy_ATTACH_OrangeFairyParticle_1 = 1;
        public const int LAYERS_PicturePay_GreenFairy_ATTACH_GreenFairyBkg_3 = 3;
        public const int LAYERS_PicturePay_BlueFairy_ATTACH_BlueFairyBkg_1 = 1;
        public const int LAYERS_PicturePay_BlueFairy_ATTACH_BlueFairyButrfly_7 = 7;
        public const int LAYERS_PicturePay_Logoanimation_Attach_Particlelogo_8 = 8;
        public const int LAYERS_Lowpaying_ButterflyGreen_Attach_LowPay_2 = 2;
        public const int LAYERS_Lowpaying_ButterflyBlue_Attach_LowPay_2 = 2;
        public const int LAYERS_Lowpaying_ButterflyRed_Attach_LowPay_2 = 2;
        public const int LAYERS_Lowpaying_ButterflyGold_Attach_LowPay_2 = 2;
        public const int LAYERS_Lowpaying_ButterflyPurple_Attach_LowPay_2 = 2;
        public const int LAYERS_BG_Topbanner_Attach_Particlelogo_9 = 9;
        public const int LAYERS_FG_TopBannerintro_Attach_TopBanner_13 = 13;
        public const int LAYERS_BG_Bonussym_Attach_BGsymFlower_2 = 2;
        public const int LAYERS_BG_Bonussym_Attach_BGsymButterfly_4 = 4;
        public const int LAYERS_Sym_Orange_ATTACH_OrangeFairyParticle_1 = 1;
        public const int LAYERS_Sym_Green_ATTACH_GreenFairyBkg_1 = 1;
        public const int LAYERS_Sym_FGGreen_ATTACH_GreenFairyButterfly_6 = 6;
        public const int LAYERS_Sym_Blue_ATTACH_BlueFairyBkg_1 = 1;
        public const int LAYERS_Sym_Yellow_ATTACH_SymyellowBkg_1 = 1;
        public const int LAYERS_Sym_Purple_ATTACH_SympurpleBkg_7 = 7;
        /// <summary>
        /// ButterflyFairySlotCelebrations uses this index to put the big-win particle into the
        /// big-win composition.
        /// </summary>
        public const int LAYERS_Feature_BigWin_ATTACH_BigWin_0 = 0;

    }
}
