/*
 * Holds the game's integer ids as constants: reel set and grid sizes, symbol indices, prize types,
 * progressive levels, bonus kinds, slot coordinate ids and composition layer indices. Other
 * classes compare reel symbols against the symbol ids, size per-reel arrays with NUM_REELS and
 * NUM_ROWS_VISIBLE, and look up screen rectangles with the COORDS ids. Many groups run from 0 and
 * close with a _COUNT one past the last id, used to size arrays and bound loops. Changing an id or
 * a count changes every lookup that uses it.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class FuDaoLeSlotEnums
    {
        // Reels ------------------------------------------------------------------------------------------------------
        public const int REEL_SET_MAIN = 0;
        /// <summary>
        /// Reel set ids 0 and 1. REEL_SET_COUNT of 2 sizes any array indexed by them.
        /// </summary>
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

        /// <summary>
        /// Reel grid size. FuDaoLeReveal sizes its per-reel lists, flags and clip rects with
        /// NUM_REELS and each flag row with NUM_ROWS_VISIBLE, giving a 5 by 3 grid.
        /// </summary>
        public const int NUM_REELS                              = 5;
        public const int NUM_ROWS_VISIBLE                       = 3;

        // Game Play Reel Enums  --------------------------------------------------------------------------------------
        public const int SYMBOL_WILD                            = 0;
        /// <summary>
        /// Symbol ids are compared against each reel symbol's GetIndex(). The wild variants take 0
        /// to 5 and the lettered symbols A to J take 6 to 15.
        /// </summary>
        public const int SYMBOL_WILD_2X                         = 1;
        public const int SYMBOL_WILD_3X                         = 2;
        public const int SYMBOL_WILD_TOP                        = 3;
        public const int SYMBOL_WILD_MIDDLE                     = 4;
        public const int SYMBOL_WILD_BOTTOM                     = 5;
        public const int SYMBOL_A_FISHBOY                       = 6;
        public const int SYMBOL_B_INGOT                         = 7;
        public const int SYMBOL_C_LANTERNS                      = 8;
        public const int SYMBOL_D_ORANGES                       = 9;
        public const int SYMBOL_E_ACE                           = 10;
        public const int SYMBOL_F_KING                          = 11;
        public const int SYMBOL_G_QUEEN                         = 12;
        public const int SYMBOL_H_JACK                          = 13;
        public const int SYMBOL_I_TEN                           = 14;
        public const int SYMBOL_J_NINE                          = 15;
        public const int SYMBOL_K_ENVELOPE_JACK_RIGHT           = 16;
        public const int SYMBOL_L_ENVELOPE_TEN_RIGHT            = 17;
        public const int SYMBOL_M_ENVELOPE_NINE_LEFT            = 18;
        public const int SYMBOL_M_ENVELOPE_NINE_RIGHT           = 19;
        /// <summary>
        /// FuDaoLeReveal looks for this id on the visible rows to trigger its bonus and replaces
        /// every match with the math model's chosen symbol.
        /// </summary>
        public const int SYMBOL_N_REVEAL_CLUMP                  = 20;
        public const int SYMBOL_O_BONUS                         = 21;
        /// <summary>
        /// One past SYMBOL_O_BONUS, so it equals the number of symbol ids, 22.
        /// </summary>
        public const int SYMBOL_COUNT                           = 22;

        //  Basic Mechanic Config --------------------------------------------------------------------------------------
        public const int PICKEM_PRIZE_TYPE_PROGRESSIVE_LEVEL    = 0;
        /// <summary>
        /// Only one prize type is defined, so the count is 1.
        /// </summary>
        public const int PICKEM_PRIZE_TYPE_COUNT                = 1;

        /// <summary>
        /// Level ids run from 0 to 4, and PROGRESSIVE_LEVEL_COUNT of 5 sizes per-level arrays.
        /// </summary>
        public const int PROGRESSIVE_LEVEL_BANK                 = 0;
        public const int PROGRESSIVE_LEVEL_MINI                 = 1;
        public const int PROGRESSIVE_LEVEL_MINOR                = 2;
        public const int PROGRESSIVE_LEVEL_MAJOR                = 3;
        public const int PROGRESSIVE_LEVEL_MAXI                 = 4;
        public const int PROGRESSIVE_LEVEL_COUNT                = 5;

        /// <summary>
        /// Bonus ids run from 0 to 8, and BONUS_STATE_COUNT of 9 bounds them.
        /// </summary>
        public const int BONUS_NUDGE                            = 0;
        public const int BONUS_REVEAL                           = 1;
        public const int BONUS_GONG_PICKEM                      = 2;
        public const int BONUS_RED_ENVELOPE                     = 3;
        public const int BONUS_RETRIGGER                        = 4;
        public const int BONUS_TRANS_IN                         = 5;
        public const int BONUS_FREE_SPINS                       = 6;
        public const int BONUS_TRANS_OUT                        = 7;
        public const int BONUS_TALLY                            = 8;
        public const int BONUS_STATE_COUNT                      = 9;
        /// <summary>
        /// SUBSTATE_INITIAL has the same value 0 as BONUS_NUDGE but belongs to a separate
        /// numbering.
        /// </summary>
        public const int SUBSTATE_INITIAL                       = 0;

        // SlotCoords -------------------------------------------------------------------------------------------------        
        public const int COORDS_ReelPlateLeft                   = 0;
        public const int COORDS_ReelPlateRight                  = 1;
        /// <summary>
        /// The five reel strip ids have to stay consecutive, because FuDaoLeReveal computes
        /// COORDS_ReelStrip01 plus the reel index to get each reel's clip rect.
        /// </summary>
        public const int COORDS_ReelStrip01                     = 2;
        public const int COORDS_ReelStrip02                     = 3;
        public const int COORDS_ReelStrip03                     = 4;
        public const int COORDS_ReelStrip04                     = 5;
        public const int COORDS_ReelStrip05                     = 6;
        public const int COORDS_SampleSymbol                    = 7;
        public const int COORDS_TransitionClipRect              = 8;
        /// <summary>
        /// FuDaoLeRedTally centres its win label on this rectangle's mid point and limits the label
        /// to its width.
        /// </summary>
        public const int COORDS_RedPacketFontRect               = 9;
        public const int COORDS_CreditMeterFontRect             = 10;
        /// <summary>
        /// Pick coin ids run from 5C at 11 down to 1A at 25, three ids per leading digit in the
        /// order C, B, A.
        /// </summary>
        public const int COORDS_PickCoin5C                      = 11;
        public const int COORDS_PickCoin5B                      = 12;
        public const int COORDS_PickCoin5A                      = 13;
        public const int COORDS_PickCoin4C                      = 14;
        public const int COORDS_PickCoin4B                      = 15;
        public const int COORDS_PickCoin4A                      = 16;
        public const int COORDS_PickCoin3C                      = 17;
        public const int COORDS_PickCoin3B                      = 18;
        public const int COORDS_PickCoin3A                      = 19;
        public const int COORDS_PickCoin2C                      = 20;
        public const int COORDS_PickCoin2B                      = 21;
        public const int COORDS_PickCoin2A                      = 22;
        public const int COORDS_PickCoin1C                      = 23;
        public const int COORDS_PickCoin1B                      = 24;
        public const int COORDS_PickCoin1A                      = 25;
        public const int COORDS_PickWinFontRect                 = 26;
        public const int COORDS_ExtraSpinOneC                   = 27;
        public const int COORDS_ExtraSpinOneB                   = 28;
        public const int COORDS_ExtraSpinOneA                   = 29;
        public const int COORDS_ExtraSpinsAwarded               = 30;
        public const int COORDS_GameWindow                      = 31;
        public const int COORDS_HelpWindow                      = 32;
        public const int COORDS_COUNT                           = 33;

        // Effect Layers from PySlot ----------------------------------------------------------------------------------
        public const int FREE_GAMES_RED_TRAIL_INTRO_ONE         = 0;
        public const int FREE_GAMES_RED_TRAIL_INTRO_TWO         = 1;
        public const int FREE_GAMES_RED_TRAIL_OUTRO_ONE         = 2;
        public const int FREE_GAMES_RED_TRAIL_OUTRO_TWO         = 3;
        public const int FREE_GAMES_RED_TRAIL_CREDIT_OUT_ONE    = 4;
        public const int FREE_GAMES_RED_TRAIL_CREDIT_OUT_TWO    = 5;

        /// <summary>
        /// The yellow spark ranges are half-open: START is included and END_EXCL is not. Each range
        /// therefore spans four indices (0 to 3, 4 to 7, 8 to 11), and each END_EXCL equals the
        /// next START.
        /// </summary>
        public const int FREE_GAMES_YELLOW_SPARKS_INTRO_START       = 0;
        public const int FREE_GAMES_YELLOW_SPARKS_INTRO_END_EXCL    = 4;

        public const int FREE_GAMES_YELLOW_SPARKS_OUTRO_START       = 4;
        public const int FREE_GAMES_YELLOW_SPARKS_OUTRO_END_EXCL    = 8;

        public const int FREE_GAMES_YELLOW_SPARKS_CREDOUT_START     = 8;
        public const int FREE_GAMES_YELLOW_SPARKS_CREDOUT_END_EXCL  = 12;

        /// <summary>
        /// Layer indices within the score board composition, spaced three apart from 1 to 10.
        /// </summary>
        public const int LAYERS_Pick_ScoreBoard_ATTACH_CheckMarkMaxiAEComp1 = 1;
        public const int LAYERS_Pick_ScoreBoard_ATTACH_CheckMarkMajorAEComp1 = 4;
        public const int LAYERS_Pick_ScoreBoard_ATTACH_CheckMarkMinorAEComp1 = 7;
        public const int LAYERS_Pick_ScoreBoard_ATTACH_CheckMarkMiniAEComp1 = 10;

        /// <summary>
        /// Layer indices for attaching effects to the free games intro composition. They are not
        /// contiguous: 1 to 6, then 17 to 19.
        /// </summary>
        public const int LAYERS_FreeGames_Intro_ATTACH_YellowSparksEFX1 = 1;
        public const int LAYERS_FreeGames_Intro_ATTACH_YellowSparksEFX2 = 2;
        public const int LAYERS_FreeGames_Intro_ATTACH_YellowSparksEFX3 = 3;
        public const int LAYERS_FreeGames_Intro_ATTACH_YellowSparksEFX4 = 4;
        public const int LAYERS_FreeGames_Intro_ATTACH_RedTrailEFX1 = 5;
        public const int LAYERS_FreeGames_Intro_ATTACH_RedTrailEFX2 = 6;
        public const int LAYERS_FreeGames_Intro_ATTACH_GreenExplosionEFX1 = 17;
        public const int LAYERS_FreeGames_Intro_ATTACH_GreenExplosionEFX2 = 18;
        public const int LAYERS_FreeGames_Intro_ATTACH_ButtonLoopAEComp = 19;

        public const int LAYERS_FreeGames_Outro_ATTACH_YellowSparksEFX1 = 1;
        public const int LAYERS_FreeGames_Outro_ATTACH_YellowSparksEFX2 = 2;
        public const int LAYERS_FreeGames_Outro_ATTACH_YellowSparksEFX3 = 3;
        public const int LAYERS_FreeGames_Outro_ATTACH_YellowSparksEFX4 = 4;
        public const int LAYERS_FreeGames_Outro_ATTACH_RedTrailEFX1 = 5;
        public const int LAYERS_FreeGames_Outro_ATTACH_RedTrailEFX2 = 6;
        public const int LAYERS_FreeGames_Outro_ATTACH_ButtonExplosionEFX = 16;
        /// <summary>
        /// One past the highest outro attach index, 16.
        /// </summary>
        public const int LAYERS_FreeGames_Outro_COUNT = 17;

        public const int LAYERS_FreeGames_CreditsIntro_ATTACH_CreditExplosionEFX1 = 1;
        public const int LAYERS_FreeGames_CreditsIntro_ATTACH_CreditExplosionEFX2 = 2;
        public const int LAYERS_FreeGames_CreditsIntro_ATTACH_CreditsShowerEFX = 8;
        /// <summary>
        /// Again one past the highest attach index: 8 gives 9 here, and 15 gives 16 for the credits
        /// outro below.
        /// </summary>
        public const int LAYERS_FreeGames_CreditsIntro_COUNT = 9;

        /// <summary>
        /// Credits outro attachments mix yellow sparks, red trails and green explosions across
        /// layers 5 to 15, with gaps between them.
        /// </summary>
        public const int LAYERS_FreeGames_CreditsOutro_ATTACH_YellowSparksEFX1 = 5;
        public const int LAYERS_FreeGames_CreditsOutro_ATTACH_YellowSparksEFX2 = 6;
        public const int LAYERS_FreeGames_CreditsOutro_ATTACH_RedTrailEFX1 = 7;
        public const int LAYERS_FreeGames_CreditsOutro_ATTACH_YellowSparksEFX3 = 10;
        public const int LAYERS_FreeGames_CreditsOutro_ATTACH_YellowSparksEFX4 = 11;
        public const int LAYERS_FreeGames_CreditsOutro_ATTACH_RedTrailEFX2 = 12;
        public const int LAYERS_FreeGames_CreditsOutro_ATTACH_GreenExplosionEFX1 = 14;
        public const int LAYERS_FreeGames_CreditsOutro_ATTACH_GreenExplosionEFX2 = 15;
        public const int LAYERS_FreeGames_CreditsOutro_COUNT = 16;
    };
}
