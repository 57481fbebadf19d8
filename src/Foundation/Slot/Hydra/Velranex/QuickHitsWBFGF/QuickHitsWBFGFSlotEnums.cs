/*
 * Holds the integer IDs for one slot game: symbol codes, reel-set and pick'em prize indices, bonus
 * and tally-screen state codes, animation layer indices and screen coordinate slots. Each _Count
 * or _COUNT constant is one past the highest index in its group.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWBFGF
{
    /// <summary>
    /// Turns off IL2CPP's generated null, divide-by-zero and array-bounds checks for code in this
    /// class.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class QuickHitsWBFGFSlotEnums
    {
        /// <summary>
        /// Symbol IDs are contiguous from 0 to 11, so SYMBOL_Count (12) is the length an array
        /// indexed by symbol needs; a new symbol must take the next value and SYMBOL_Count must
        /// rise with it.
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

        // 4 Reel Sets: Main, Free Game, QuickHitFever, LockingWilds
        public const int REELSET_Base = 0;
        public const int REELSET_FREE = 1;
        public const int REELSET_FEVER = 2;
        public const int REELSET_LOCKING = 3;
        public const int REELSET_Count = 4;

        /// <summary>
        /// Prize indices 0 to 3 match NUMBER_OF_PICKEM_TYPES (4), and their order is the same order
        /// used by the counter coordinates 8 to 11 and the check-mark groups 12 to 23.
        /// </summary>
        public const int PICKEM_PRIZE_QH_FEVER = 0;
        public const int PICKEM_PRIZE_LOCKING_WILDS = 1;
        public const int PICKEM_PRIZE_TEN_FREESPINS_AT_3X = 2;
        public const int PICKEM_PRIZE_TEN_FREESPINS_AT_2X = 3;

        public const int NUMBER_OF_PICKEM_TYPES = 4;   // this many types of prize we can win from the pickem screen
        /// <summary>
        /// The 18 picks equal the 3 rows of 6 button coordinates (24 to 41), and the 12 checks
        /// equal 4 prize types times 3 check marks (coordinates 12 to 23).
        /// </summary>
        public const int NUMBER_OF_PICKS = 18;
        public const int NUM_POSSIBLE_CHECKS = 12;

        /// <summary>
        /// These repeat the REELSET_ values one for one, including the count of 4, so changing one
        /// group without the other makes them disagree.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_QHFEVER = 2;
        public const int REEL_SET_LOCKINGWILDS = 3;
        public const int REEL_SET_COUNT = 4;

        /// <summary>
        /// Values 100 to 107 lie outside the 0 to 11 symbol range and the 0 to 3 reel-set range, so
        /// these codes never share a number with those groups.
        /// </summary>
        public const int BONUS_FiveOfaKind = 100;
        public const int BONUS_PickEm = 101;
        public const int BONUS_FREE_SPINS = 102;
        public const int BONUS_FREE_SPIN_INTRO = 103;
        public const int BONUS_FREE_SPINS_OUTRO = 104;
        public const int TALLY_SCREEN = 105;
        public const int BONUS_Wait = 106;
        public const int BONUS_LastReelLockingSymbol = 107;

        /// <summary>
        /// Tally sub-state values are distinct from the bonus codes above only by use, since they
        /// reuse 0 to 2.
        /// </summary>
        public const int SUB_STATE_TALLY_SCREEN_INIT = 0;
        public const int SUB_STATE_TALLY_SCREEN_COUNT_UP = 1;
        public const int SUB_STATE_TALLY_SCREEN_FINISHED = 2;

        /// <summary>
        /// Layer values are indices within one animation, so each group restarts at 0, and its
        /// COUNT is one past its highest layer.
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
        /// This group, the LockingWildTransition group and the LockingWildSymbol group define a
        /// single layer index each and have no COUNT.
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

        public const int LAYERS_SymbolAnimations_LockingWildSymbol_Attach_LockingWildSymbolEFX = 2;

        public const int COORDS_WorldMid = 0;
        public const int COORDS_SampleSymbolSize = 1;

        /// <summary>
        /// Reel n uses coordinate slot n + 1, for example reel 3 is slot 4.
        /// </summary>
        public const int COORDS_Reel_01 = 2;
        public const int COORDS_Reel_02 = 3;
        public const int COORDS_Reel_03 = 4;
        public const int COORDS_Reel_04 = 5;
        public const int COORDS_Reel_05 = 6;

        public const int COORDS_FontRect_TallyScreen = 7;

        /// <summary>
        /// The counter slot is 8 plus the prize index, for example PICKEM_PRIZE_TEN_FREESPINS_AT_3X
        /// (2) gives 10.
        /// </summary>
        public const int COORDS_QHFeverPickUmCounter = 8;
        public const int COORDS_LockingWildsPickUmCounter = 9;
        public const int COORDS_3xPickUmCounter = 10;
        public const int COORDS_2xPickUmCounter = 11;

        /// <summary>
        /// The check slot is 12 + prize index × 3 + (check number − 1), for example the 3x prize
        /// (2), check 2 gives 12 + 6 + 1 = 19.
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
        /// Buttons are numbered in reverse: buttonR_C is at 24 + (3 − R) × 6 + (6 − C), for example
        /// button2_4 gives 24 + 6 + 2 = 32.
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
        /// COORDS_COUNT (42) is one past button1_1 (41), so a coordinate table indexed by these
        /// values needs 42 entries.
        /// </summary>
        public const int COORDS_COUNT = 42;
    }
}
