/*
 * Defines integer constants for a five-reel, three-row slot game: symbol ids, reel-set indices,
 * pick-em prize types, bonus and tally-screen state ids, animation layer indices and coordinate
 * indices. Most groups number their entries from zero and end with a count one past the last
 * index, which suits sizing arrays and bounding loops. No state or methods are declared here, and
 * every member is a compile-time constant.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWRFGF
{
    /// <summary>
    /// These attributes make the IL2CPP build leave out null, array-bounds and divide-by-zero
    /// checks for code in this class.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class QuickHitsWRFGFSlotEnums
    {
        /// <summary>
        /// Symbol ids run from 0 to 11 with no gaps, so SYMBOL_Count (12) is both the number of
        /// symbols and one past the highest id.
        /// </summary>
        public const int SYMBOL_Wild = 0;
        public const int SYMBOL_A = 1;
        public const int SYMBOL_B = 2;
        public const int SYMBOL_C = 3;
        public const int SYMBOL_D = 4;
        public const int SYMBOL_E = 5;
        public const int SYMBOL_F = 6;
        public const int SYMBOL_G = 7;
        public const int SYMBOL_FreeGame = 8;
        public const int SYMBOL_Locking = 9;
        public const int SYMBOL_QuickHit = 10;
        public const int SYMBOL_FG_Wild = 11;
        public const int SYMBOL_Count = 12;

        public const int PAYSCREEN_Count = 7;
        public const int REELSOUND_Count = 4;

        /// <summary>
        /// A full window is NUM_OF_REELS times NUM_OF_ROWS, that is 5 × 3 = 15 symbol cells.
        /// </summary>
        public const int NUM_OF_REELS = 5;
        public const int NUM_OF_ROWS = 3;

        public const int REELSET_Base = 0;
        public const int REELSET_FREE = 1;
        public const int REELSET_FEVER = 2;
        public const int REELSET_LOCKING = 3;
        public const int REELSET_Count = 4;
        

        /// <summary>
        /// Prize types 0 to 3 come in the same order as the counter coordinates (8 to 11) and the
        /// check coordinate groups further down, so a prize index p maps to counter coordinate 8 +
        /// p.
        /// </summary>
        public const int PICKEM_PRIZE_QH_FEVER            = 0;
        public const int PICKEM_PRIZE_LOCKING_WILDS       = 1;
        public const int PICKEM_PRIZE_TEN_FREESPINS_AT_3X = 2;
        public const int PICKEM_PRIZE_TEN_FREESPINS_AT_2X = 3;
        public const int NUMBER_OF_PICKEM_TYPES           = 4;
        /// <summary>
        /// 18 picks match the 18 button coordinates below (three rows of six), and 12 possible
        /// checks match the twelve check coordinates (four prize types with three checks each).
        /// </summary>
        public const int NUMBER_OF_PICKS                  = 18;
        public const int NUM_POSSIBLE_CHECKS              = 12;

        /// <summary>
        /// These hold the same values 0 to 3 and the same count of 4 as the REELSET_ series above.
        /// </summary>
        public const int REEL_SET_MAIN                    = 0;
        public const int REEL_SET_FREE                    = 1;
        public const int REEL_SET_QHFEVER                 = 2;
        public const int REEL_SET_LOCKINGWILDS            = 3;
        public const int REEL_SET_COUNT                   = 4;
        
        /// <summary>
        /// Bonus state ids start at 100, so they never coincide with the 0–11 symbol ids.
        /// </summary>
        public const int BONUS_FiveOfaKind = 100;
        public const int BONUS_PickEm = 101;
        public const int BONUS_FREE_SPINS = 102;
        public const int BONUS_FREE_SPIN_INTRO = 103;
        public const int BONUS_FREE_SPINS_OUTRO = 104;
        public const int TALLY_SCREEN = 105;
        public const int BONUS_Wait = 106;

        /// <summary>
        /// Tally-screen sub-states are numbered in the order initialise, count up, finished.
        /// </summary>
        public const int SUB_STATE_TALLY_SCREEN_INIT        = 0;
        public const int SUB_STATE_TALLY_SCREEN_COUNT_UP    = 1;
        public const int SUB_STATE_TALLY_SCREEN_FINISHED    = 2;

        /// <summary>
        /// Layer indices are counted separately for each animation group, so the same number means
        /// a different layer in each group, and each COUNT gives that group's layer total.
        /// </summary>
        public const int LAYERS_TransitionandCelebrationScreens_BlankButton_button = 0;
        public const int LAYERS_TransitionandCelebrationScreens_BlankButton_BlackButton = 1;
        public const int LAYERS_TransitionandCelebrationScreens_BlankButton_ATTACH_YellowBurst = 2;
        public const int LAYERS_TransitionandCelebrationScreens_BlankButton_ATTACH_BlueBurst = 3;
        public const int LAYERS_TransitionandCelebrationScreens_BlankButton_QuestionMark = 4;
        public const int LAYERS_TransitionandCelebrationScreens_BlankButton_ATTACH_GrowAEComp = 5;
        public const int LAYERS_TransitionandCelebrationScreens_BlankButton_COUNT = 6;

        public const int LAYERS_TransitionandCelebrationScreens_NotSelectedButton_BlackButton = 0;
        public const int LAYERS_TransitionandCelebrationScreens_NotSelectedButton_ATTACH_PickUmSymbol = 1;
        public const int LAYERS_TransitionandCelebrationScreens_NotSelectedButton_ButtonOverlay = 2;
        public const int LAYERS_TransitionandCelebrationScreens_NotSelectedButton_COUNT = 3;

        /// <summary>
        /// This group declares only index 1, with no index 0 and no count.
        /// </summary>
        public const int LAYERS_TransitionandCelebrationScreens_StationaryButton_ATTACH_PickUmSymbol = 1;

        public const int LAYERS_TransitionandCelebrationScreens_BigWinCycle_ATTACH_BigWinBackgroundParticleEFX = 0;
        public const int LAYERS_TransitionandCelebrationScreens_BigWinCycle_BigWinHighlight_1 = 1;
        public const int LAYERS_TransitionandCelebrationScreens_BigWinCycle_BigWinHighlight_2 = 2;
        public const int LAYERS_TransitionandCelebrationScreens_BigWinCycle_BigWinHighlight_3 = 3;
        public const int LAYERS_TransitionandCelebrationScreens_BigWinCycle_BigWinHighlight_4 = 4;
        public const int LAYERS_TransitionandCelebrationScreens_BigWinCycle_BigWinBase = 5;
        public const int LAYERS_TransitionandCelebrationScreens_BigWinCycle_COUNT = 6;

        public const int LAYERS_TransitionandCelebrationScreens_LockingWildTransition_ATTACH_LockingWildTransferEFX = 0;

        public const int COORDS_WorldMid = 0;
        public const int COORDS_SampleSymbolSize = 1;
        /// <summary>
        /// The five reel coordinates are consecutive, so COORDS_Reel_01 + 2 gives 4, which is
        /// COORDS_Reel_03.
        /// </summary>
        public const int COORDS_Reel_01 = 2;
        public const int COORDS_Reel_02 = 3;
        public const int COORDS_Reel_03 = 4;
        public const int COORDS_Reel_04 = 5;
        public const int COORDS_Reel_05 = 6;
        public const int COORDS_FontRect_TallyScreen = 7;
        public const int COORDS_QHFeverPickUmCounter = 8;
        public const int COORDS_LockingWildsPickUmCounter = 9;
        public const int COORDS_3xPickUmCounter = 10;
        public const int COORDS_2xPickUmCounter = 11;
        /// <summary>
        /// Checks come in groups of three per prize type, so check k of prize p is 12 + 3p + (k −
        /// 1); for example, the second 3x check (p = 2, k = 2) is 12 + 6 + 1 = 19.
        /// </summary>
        public const int COORDS_QuickHitCheck_1 = 12;
        public const int COORDS_QuickHitCheck_2 = 13;
        public const int COORDS_QuickHitCheck_3 = 14;
        public const int COORDS_LockingWildsCheck_1 = 15;
        public const int COORDS_LockingWildsCheck_2 = 16;
        public const int COORDS_LockingWildsCheck_3 = 17;
        public const int COORDS_3xCheck_1 = 18;
        public const int COORDS_3xCheck_2 = 19;
        public const int COORDS_3xCheck_3 = 20;
        public const int COORDS_2xCheck_1 = 21;
        public const int COORDS_2xCheck_2 = 22;
        public const int COORDS_2xCheck_3 = 23;
        /// <summary>
        /// Button coordinates run in descending order, so buttonR_C = 24 + (3 − R) × 6 + (6 − C);
        /// for example, button2_4 is 24 + 6 + 2 = 32 and button1_1 is 41.
        /// </summary>
        public const int COORDS_button3_6 = 24;
        public const int COORDS_button3_5 = 25;
        public const int COORDS_button3_4 = 26;
        public const int COORDS_button3_3 = 27;
        public const int COORDS_button3_2 = 28;
        public const int COORDS_button3_1 = 29;
        public const int COORDS_button2_6 = 30;
        public const int COORDS_button2_5 = 31;
        public const int COORDS_button2_4 = 32;
        public const int COORDS_button2_3 = 33;
        public const int COORDS_button2_2 = 34;
        public const int COORDS_button2_1 = 35;
        public const int COORDS_button1_6 = 36;
        public const int COORDS_button1_5 = 37;
        public const int COORDS_button1_4 = 38;
        public const int COORDS_button1_3 = 39;
        public const int COORDS_button1_2 = 40;
        public const int COORDS_button1_1 = 41;
        /// <summary>
        /// 42 is one past the last coordinate index, 41.
        /// </summary>
        public const int COORDS_COUNT = 42;
        
    }
}
