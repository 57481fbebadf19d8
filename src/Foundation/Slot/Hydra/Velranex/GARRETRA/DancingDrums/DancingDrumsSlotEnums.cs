/*
 * Declares only compile-time integer constants for one slot game: reel, row and card counts, sound
 * counts, reel-set and symbol indices, jackpot level, meter and particle indices, animation layer
 * numbers, pick and bonus state codes, analytics event codes and coordinate-slot indices. Every
 * member is a public const int, so the C# compiler copies each value into any code that reads it,
 * and code in another assembly sees a change only after it is rebuilt. The class has no fields,
 * methods or instances, so it shares no runtime state and needs no call order. Most groups start
 * at zero, and several end with a COUNT that is one past their last index.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DancingDrums
{
    /// <summary>
    /// These three IL2CPP options tell the IL2CPP converter to leave null, array-bounds and
    /// divide-by-zero checks out of the code it generates for this class.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DancingDrumsSlotEnums
    {
        // num of reels & symbols
        public const int TOTAL_NUM_OF_REELS = 5;
        /// <summary>
        /// Equals TOTAL_NUM_OF_REELS, since both are 5, so code reading either gets the same reel
        /// count; changing one without the other makes them disagree.
        /// </summary>
        public const int NUM_OF_REELS = 5;
        public const int NUM_OF_CARDS = 4;
        public const int NUM_OF_ROWS_BG = 3;

        public const int BANGUP_SOUND_COUNT = 18;
        public const int REELSTOP_SOUND_COUNT = 5;

        // symbol sets
        public const int NUM_OF_REEL_SETS = 5;
        /// <summary>
        /// Reel-set indices run from 0 to 4. NUM_OF_REEL_SETS and REEL_SET_COUNT are both 5, one
        /// past REEL_SET_FREE_D, so either one works as the length of an array indexed by these
        /// values.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE_A = 1;
        public const int REEL_SET_FREE_B = 2;
        public const int REEL_SET_FREE_C = 3;
        public const int REEL_SET_FREE_D = 4;
        public const int REEL_SET_COUNT = 5;

        /// <summary>
        /// Symbol indices run from 0 to 12 with no gaps, wild first and bonus last, so SYMBOL_COUNT
        /// of 13 is one past SYMBOL_BONUS and can size a per-symbol table; inserting a symbol
        /// before bonus would shift both bonus and count.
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

        // jackpot levels
        public const int JACKPOT_LEVEL_MINI = 0;
        /// <summary>
        /// Jackpot levels rise from MINI at 0 to GRAND at 3, while the meter and particle indices
        /// below run the other way, from GRAND at 0 to MINI at 3.
        /// </summary>
        public const int JACKPOT_LEVEL_MINOR = 1;
        public const int JACKPOT_LEVEL_MAJOR = 2;
        public const int JACKPOT_LEVEL_GRAND = 3;
        public const int JACKPOT_LEVEL_COUNT = 4;

        /// <summary>
        /// To turn a level into a meter index, compute JACKPOT_METER_COUNT - 1 - level: MAJOR level
        /// 2 gives 4 - 1 - 2 = 1, which is JACKPOT_METER_MAJOR, and MINI level 0 gives 3, which is
        /// JACKPOT_METER_MINI.
        /// </summary>
        public const int JACKPOT_METER_GRAND = 0;
        public const int JACKPOT_METER_MAJOR = 1;
        public const int JACKPOT_METER_MINOR = 2;
        public const int JACKPOT_METER_MINI = 3;
        public const int JACKPOT_METER_COUNT = 4;

        /// <summary>
        /// Particle indices follow the meter order, not the level order, so PARTICLE_x equals
        /// JACKPOT_METER_x for each of the four tiers, and a meter index can be used directly as a
        /// particle index.
        /// </summary>
        public const int PARTICLE_GRAND = 0;
        public const int PARTICLE_MAJOR = 1;
        public const int PARTICLE_MINOR = 2;
        public const int PARTICLE_MINI = 3;
        public const int PARTICLE_COUNT = 4;

#region START OF GENERATED LAYER LIST
        /// <summary>
        /// Each generated layer name ends with its own value, and values repeat across animations
        /// (3, 5, 9, 10 and others occur more than once), so these numbers are not unique keys
        /// across animations.
        /// </summary>
        public const int LAYERS_Sym_Wild_DD_landing_ATTACH_WildCoinPayEFX_3 = 3;
        public const int LAYERS_Sym_Wild_LoopAnim_DD_ATTACH_WildLoopEFX_13 = 13;
        public const int LAYERS_Scatter_DD_ATTACH_Scatter_Down_2 = 2;
        public const int LAYERS_Scatter_DD_ATTACH_Scatter_10 = 10;
        public const int LAYERS_DD_Transitions_BG_ATTACH_Transition_25 = 25;
        public const int LAYERS_DD_Extra_Free_Game_ATTACH_Extra_Spin_6 = 6;
        public const int LAYERS_FuBat_Winner_ATTACH_Winner_text_1 = 1;
        public const int LAYERS_Transition_DD_FuBat_Topper_Blast_ATTACH_FUBat_TransitionEFX_5 = 5;
        public const int LAYERS_FG_MysteryPick_Anim_ATTACH_NumberOfWays_Image_9 = 9;
        public const int LAYERS_FG_MysteryPick_Anim_ATTACH_FSCardReels_Image_16 = 16;
        public const int LAYERS_FG_MysteryPick_Anim_ATTACH_RandomPickReels_EFX_18 = 18;
        public const int LAYERS_FG_MysteryPick_Anim_ATTACH_FreeGameNumber_Image_26 = 26;
        /// <summary>
        /// In both the open-idle and close groups, coin level NN maps to layer NN + 1; for example,
        /// level 07 maps to 8. The two groups hold the same eight values, 4 through 11.
        /// </summary>
        public const int LAYERS_POT_Topper_DD_Open_Idle_DD_POT_CoinLevel_03_4 = 4;
        public const int LAYERS_POT_Topper_DD_Open_Idle_DD_POT_CoinLevel_04_5 = 5;
        public const int LAYERS_POT_Topper_DD_Open_Idle_DD_POT_CoinLevel_05_6 = 6;
        public const int LAYERS_POT_Topper_DD_Open_Idle_DD_POT_CoinLevel_06_7 = 7;
        public const int LAYERS_POT_Topper_DD_Open_Idle_DD_POT_CoinLevel_07_8 = 8;
        public const int LAYERS_POT_Topper_DD_Open_Idle_DD_POT_CoinLevel_08_9 = 9;
        public const int LAYERS_POT_Topper_DD_Open_Idle_DD_POT_CoinLevel_09_10 = 10;
        public const int LAYERS_POT_Topper_DD_Open_Idle_DD_POT_CoinLevel_10_11 = 11;
        public const int LAYERS_POT_Topper_DD_Close_DD_POT_CoinLevel_03_4 = 4;
        public const int LAYERS_POT_Topper_DD_Close_DD_POT_CoinLevel_04_5 = 5;
        public const int LAYERS_POT_Topper_DD_Close_DD_POT_CoinLevel_05_6 = 6;
        public const int LAYERS_POT_Topper_DD_Close_DD_POT_CoinLevel_06_7 = 7;
        public const int LAYERS_POT_Topper_DD_Close_DD_POT_CoinLevel_07_8 = 8;
        public const int LAYERS_POT_Topper_DD_Close_DD_POT_CoinLevel_08_9 = 9;
        public const int LAYERS_POT_Topper_DD_Close_DD_POT_CoinLevel_09_10 = 10;
        public const int LAYERS_POT_Topper_DD_Close_DD_POT_CoinLevel_10_11 = 11;
        /// <summary>
        /// Trail numbers run opposite to layer values, so trail n sits at layer 10 - n:
        /// BigWinTrail10 is 0 and BigWinTrail01 is 9.
        /// </summary>
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail10_EFX_0 = 0;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail09_EFX_1 = 1;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail08_EFX_2 = 2;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail07_EFX_3 = 3;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail06_EFX_4 = 4;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail05_EFX_5 = 5;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail04_EFX_6 = 6;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail03_EFX_7 = 7;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail02_EFX_8 = 8;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail01_EFX_9 = 9;
#endregion END OF GENERATED LAYER LIST

        /// <summary>
        /// Pick-feature states are numbered 0 through 6 in the order listed, and no count constant
        /// is given for them.
        /// </summary>
        public const int PICKEM_INIT = 0;
        public const int PICKEM_PLAYER_PICKS = 1;
        public const int PICKEM_DOANYMATCH = 2;
        public const int PICKEM_MATCH_THREE = 3;
        public const int PICKEM_TALLY = 4;
        public const int PICKEM_TRANSOUT = 5;
        public const int PICKEM_END = 6;

        /// <summary>
        /// Bonus codes 0 through 5 are a separate numbering from the pick states, so equal numbers
        /// in the two groups share no meaning.
        /// </summary>
        public const int BONUS_WILD_DELAY = 0;
        public const int BONUS_SELECT_FEATURE = 1;
        public const int BONUS_FREE_SPINS = 2;
        public const int BONUS_BABY_PICKEM = 3;
        public const int BONUS_TRANSITION = 4;
        public const int BONUS_FS_TRIGGERED = 5;

        /// <summary>
        /// At -1, this value lies below every other constant in this class, all of which are zero
        /// or more, so it cannot be mistaken for any of them.
        /// </summary>
        public const int PRIZE_NULL_VALUE = -1;

        //--------
        //ANALYTICS EVENTS
        //--------
        public const int EVENT_BABY_PICKEM_BEGIN = 0;
        /// <summary>
        /// Pairs with the begin code 0 just above, and these two event codes are a numbering of
        /// their own.
        /// </summary>
        public const int EVENT_BABY_PICKEM_END = 1;


#region START OF GENERATED VECTOR COORDINATE LIST
        /// <summary>
        /// Coordinate slots run from 0 to 74 with no gaps, so COORDS_COUNT of 75 can size a table
        /// with one entry per slot; inserting a slot shifts every later index.
        /// </summary>
        public const int COORDS_Game_Window = 0;
        public const int COORDS_Help_Page = 1;
        /// <summary>
        /// Each reel-rectangle group lists its five rectangles from E down to A in rising slots, so
        /// A always takes the highest of the five: 6 for 5x3, 41 for 5x4, 52 for 5x5 and 63 for
        /// 5x6.
        /// </summary>
        public const int COORDS_ReelRect_5x3_E = 2;
        public const int COORDS_ReelRect_5x3_D = 3;
        public const int COORDS_ReelRect_5x3_C = 4;
        public const int COORDS_ReelRect_5x3_B = 5;
        public const int COORDS_ReelRect_5x3_A = 6;
        public const int COORDS_BG_Fu_Baby_Grand_5X3 = 7;
        public const int COORDS_BG_Fu_Baby_Major_5X3 = 8;
        public const int COORDS_ReelFrame_PotBase5X3 = 9;
        public const int COORDS_BG_Rect_Grand_Meter_5x3 = 10;
        public const int COORDS_BG_Rect_Major_Meter_5x3 = 11;
        public const int COORDS_BG_Rect_Minor_Meter_5x3 = 12;
        public const int COORDS_BG_Rect_Mini_Meter_5x3 = 13;
        public const int COORDS_Fu_bet_Pot_5X3 = 14;
        public const int COORDS_Rect_Grand_Meter_5x3 = 15;
        public const int COORDS_Rect_Major_Meter_5x3 = 16;
        public const int COORDS_Rect_Minor_Meter_5x3 = 17;
        public const int COORDS_Rect_Mini_Meter_5x3 = 18;
        /// <summary>
        /// The twelve coin slots are consecutive, so coin n sits at 18 + n: Coin1 is 19 and Coin12
        /// is 30.
        /// </summary>
        public const int COORDS_FuBabies_Coin1 = 19;
        public const int COORDS_FuBabies_Coin2 = 20;
        public const int COORDS_FuBabies_Coin3 = 21;
        public const int COORDS_FuBabies_Coin4 = 22;
        public const int COORDS_FuBabies_Coin5 = 23;
        public const int COORDS_FuBabies_Coin6 = 24;
        public const int COORDS_FuBabies_Coin7 = 25;
        public const int COORDS_FuBabies_Coin8 = 26;
        public const int COORDS_FuBabies_Coin9 = 27;
        public const int COORDS_FuBabies_Coin10 = 28;
        public const int COORDS_FuBabies_Coin11 = 29;
        public const int COORDS_FuBabies_Coin12 = 30;
        public const int COORDS_FUBat_Tally_jackpot = 31;
        public const int COORDS_FUBat_Tally = 32;
        public const int COORDS_Sym_Rect = 33;
        public const int COORDS_Winner_Text_01 = 34;
        public const int COORDS_Winner_Text_02 = 35;
        public const int COORDS_Winner_Text_03 = 36;
        /// <summary>
        /// The 5x4, 5x5 and 5x6 groups each hold eleven slots: five reel rectangles, one pot, one
        /// reel frame and four meter rectangles. In 5x6 the meters come before the frame and pot,
        /// so look up each slot by name, not by offset within a group.
        /// </summary>
        public const int COORDS_ReelRect_5x4_E = 37;
        public const int COORDS_ReelRect_5x4_D = 38;
        public const int COORDS_ReelRect_5x4_C = 39;
        public const int COORDS_ReelRect_5x4_B = 40;
        public const int COORDS_ReelRect_5x4_A = 41;
        public const int COORDS_Fu_bet_Pot_5x4 = 42;
        public const int COORDS_ReelFrame_PotBase5x4 = 43;
        public const int COORDS_Rect_Grand_meter_5x4 = 44;
        public const int COORDS_Rect_Major_Meter_5x4 = 45;
        public const int COORDS_Rect_Minor_meter_5X4 = 46;
        public const int COORDS_Rect_Mini_Meter5X4 = 47;
        public const int COORDS_ReelRect_5x5_E = 48;
        public const int COORDS_ReelRect_5x5_D = 49;
        public const int COORDS_ReelRect_5x5_C = 50;
        public const int COORDS_ReelRect_5x5_B = 51;
        public const int COORDS_ReelRect_5x5_A = 52;
        public const int COORDS_Fu_bet_Pot_5x5 = 53;
        public const int COORDS_ReelFrame_PotBase5x5 = 54;
        public const int COORDS_Rect_Grand_Meter_5x5 = 55;
        public const int COORDS_Rect_Major_Meter_5x5 = 56;
        public const int COORDS_Rect_Minor_Meter_5x5 = 57;
        public const int COORDS_Rect_Mini_Meter_5x5 = 58;
        public const int COORDS_ReelRect_5x6_E = 59;
        public const int COORDS_ReelRect_5x6_D = 60;
        public const int COORDS_ReelRect_5x6_C = 61;
        public const int COORDS_ReelRect_5x6_B = 62;
        public const int COORDS_ReelRect_5x6_A = 63;
        public const int COORDS_Rect_Grand_Meter_5x6 = 64;
        public const int COORDS_Rect_Major_Meter_5x6 = 65;
        public const int COORDS_Rect_Minor_Meter_5x6 = 66;
        public const int COORDS_Rect_Mini_Meter_5x6 = 67;
        public const int COORDS_ReelFrame_PotBase5x6 = 68;
        public const int COORDS_Fu_bet_Pot_5x6 = 69;
        public const int COORDS_Select_feature_01 = 70;
        public const int COORDS_Select_feature_02 = 71;
        public const int COORDS_Select_feature_03 = 72;
        public const int COORDS_Select_feature_04 = 73;
        public const int COORDS_Select_feature_05 = 74;
        /// <summary>
        /// Equals COORDS_Select_feature_05 + 1, so it must be raised whenever a slot is added after
        /// that one.
        /// </summary>
        public const int COORDS_COUNT = 75;
#endregion END OF GENERATED VECTOR COORDINATE LIST
    }
}
