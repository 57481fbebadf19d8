/*
 * Holds the constants the game's code shares: reel sets and sizes, symbol IDs, coordinate slots,
 * jackpot tiers, animation layer indices, bonus IDs, substate numbers, nudge directions, meter
 * sizes and timing values. It has no methods or state. Most groups are zero-based runs whose
 * _COUNT entry is one past the last value, so it can size tables. Values repeat across groups, so
 * an int only has meaning together with the group it was taken from.
 */
using UnityEngine;
using Phantom;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears 
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LockItLinkGoldGearsSlotEnums 
    {
		// Reels
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_LOCKIT = 2;
		public const int REEL_SET_COUNT = 3;
		/// <summary>
		/// REEL_FIVE is the zero-based index of the last of the NUM_OF_REELS reels (4 = 5 - 1).
		/// With NUM_OF_VISIBLE_ROWS rows per reel, the visible grid is 5 × 3, or 15 cells.
		/// </summary>
		public const int REEL_FIVE = 4;
		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_VISIBLE_ROWS = 3;

		// Symbols
		public const int SYMBOL_WILD_01 = 0;
		public const int SYMBOL_WILD_02 = 1;
		public const int SYMBOL_WILD_03 = 2;
		public const int SYMBOL_A = 3;
		public const int SYMBOL_B = 4;
		public const int SYMBOL_C = 5;
		public const int SYMBOL_D = 6;
		public const int SYMBOL_E = 7;
		public const int SYMBOL_F = 8;
		public const int SYMBOL_G = 9;
		public const int SYMBOL_H = 10;
		public const int SYMBOL_I = 11;
		public const int SYMBOL_BONUS = 12;
		public const int SYMBOL_FEATURE = 13;
		/// <summary>
		/// The four jackpot symbols run from GRAND at 14 down to MINI at 17, the reverse of the
		/// JACKPOT_* tiers below. A tier is therefore SYMBOL_FEATURE_JACKPOT_MINI minus the symbol:
		/// the MINI symbol 17 gives 0 and the GRAND symbol 14 gives 3.
		/// </summary>
		public const int SYMBOL_FEATURE_JACKPOT_GRAND = 14;
		public const int SYMBOL_FEATURE_JACKPOT_MAJOR = 15;
		public const int SYMBOL_FEATURE_JACKPOT_MINOR = 16;
		public const int SYMBOL_FEATURE_JACKPOT_MINI = 17;
		/// <summary>
		/// SYMBOL_COUNT is one past the last symbol ID and can size per-symbol tables.
		/// </summary>
		public const int SYMBOL_COUNT = 18;

		// Coords
		public const int COORDS_CenterScreen = 0;
		public const int COORDS_GameScreen = 1;
		public const int COORDS_Reel_01 = 2;
		public const int COORDS_Reel_02 = 3;
		public const int COORDS_Reel_03 = 4;
		public const int COORDS_Reel_04 = 5;
		public const int COORDS_Reel_05 = 6;
		public const int COORDS_Reel_All = 7;
		/// <summary>
		/// There are fifteen lock-reel slots, 8 to 22, as many as the cells of the 5 × 3 grid. The
		/// zero-based k-th slot is COORDS_Lock_Reel_01 + k; for example, 8 + 14 = 22.
		/// </summary>
		public const int COORDS_Lock_Reel_01 = 8;
		public const int COORDS_Lock_Reel_02 = 9;
		public const int COORDS_Lock_Reel_03 = 10;
		public const int COORDS_Lock_Reel_04 = 11;
		public const int COORDS_Lock_Reel_05 = 12;
		public const int COORDS_Lock_Reel_06 = 13;
		public const int COORDS_Lock_Reel_07 = 14;
		public const int COORDS_Lock_Reel_08 = 15;
		public const int COORDS_Lock_Reel_09 = 16;
		public const int COORDS_Lock_Reel_10 = 17;
		public const int COORDS_Lock_Reel_11 = 18;
		public const int COORDS_Lock_Reel_12 = 19;
		public const int COORDS_Lock_Reel_13 = 20;
		public const int COORDS_Lock_Reel_14 = 21;
		public const int COORDS_Lock_Reel_15 = 22;
		public const int COORDS_SampleSymSize = 23;
		public const int COORDS_HelpPage = 24;
		public const int COORDS_Sym_Feature_FontRect = 25;
		/// <summary>
		/// Spin-meter slots come in three back-to-back runs, one per meter size: three slots from
		/// 26, four from 29 and five from 33. Each run starts at 26 plus the sizes before it, so
		/// the five-slot run starts at 26 + 3 + 4 = 33.
		/// </summary>
		public const int COORDS_SpinsMeterThree_One = 26;
		public const int COORDS_SpinsMeterThree_Two = 27;
		public const int COORDS_SpinsMeterThree_Three = 28;
		public const int COORDS_SpinsMeterFour_One = 29;
		public const int COORDS_SpinsMeterFour_Two = 30;
		public const int COORDS_SpinsMeterFour_Three = 31;
		public const int COORDS_SpinsMeterFour_Four = 32;
		public const int COORDS_SpinsMeterFive_One = 33;
		public const int COORDS_SpinsMeterFive_Two = 34;
		public const int COORDS_SpinsMeterFive_Three = 35;
		public const int COORDS_SpinsMeterFive_Four = 36;
		public const int COORDS_SpinsMeterFive_Five = 37;
		public const int COORDS_SmallTally = 38;
		public const int COORDS_SmallTally_FontRect = 39;
		/// <summary>
		/// COORDS_COUNT, 40, is one past COORDS_SmallTally_FontRect and can size the coordinate
		/// table.
		/// </summary>
		public const int COORDS_COUNT = 40;

		// Jackpots
		public const int JACKPOT_MINI = 0;
		public const int JACKPOT_MINOR = 1;
		public const int JACKPOT_MAJOR = 2;
		public const int JACKPOT_GRAND = 3;
		/// <summary>
		/// Tiers rise from MINI at 0 to GRAND at 3, and JACKPOT_COUNT gives the four tiers.
		/// </summary>
		public const int JACKPOT_COUNT = 4;

		// Layers
		public const int LAYERS_Feature_TransitionIntro_ATTACH_TallyFontRect = 1;
		public const int LAYERS_PROTOTransitionOut_TransitionIntro_ATTACH_TallyFontRect = 3;
		public const int LAYERS_Sym_Feature_Jackpot_Sym_Feature_Jackpot = 0;
		public const int LAYERS_Sym_Feature_Jackpot_Jackpot_Mini = 1;
		public const int LAYERS_Sym_Feature_Jackpot_Jackpot_Minor = 2;
		public const int LAYERS_Sym_Feature_Jackpot_Jackpot_Major = 3;
		public const int LAYERS_Sym_Feature_Jackpot_Jackpot_Grand = 4;
		/// <summary>
		/// This count covers only layers 0 to 4. The Pay layers that follow share the prefix but
		/// sit at 11 to 14, outside it.
		/// </summary>
		public const int LAYERS_Sym_Feature_Jackpot_COUNT = 5;
		public const int LAYERS_Sym_Feature_Jackpot_Pay_Jackpot_Minor_11 = 11;
		public const int LAYERS_Sym_Feature_Jackpot_Pay_Jackpot_Mini_12 = 12;
		public const int LAYERS_Sym_Feature_Jackpot_Pay_Jackpot_Major_13 = 13;
		public const int LAYERS_Sym_Feature_Jackpot_Pay_Jackpot_Grand_14 = 14;
		/// <summary>
		/// The lock layers are numbered in a different order from the Lock digits in their names,
		/// so use the value, not the digit.
		/// </summary>
		public const int LAYERS_LockIt_Feature_Lock_LockAnim_Lock3 = 0;
		public const int LAYERS_LockIt_Feature_Lock_LockAnim_Lock7 = 1;
		public const int LAYERS_LockIt_Feature_Lock_LockAnim_Lock6 = 2;
		public const int LAYERS_LockIt_Feature_Lock_LockAnim_Lock5 = 3;
		public const int LAYERS_LockIt_Feature_Lock_LockAnim_Lock4 = 4;
		public const int LAYERS_LockIt_Feature_Lock_LockAnim_Lock1 = 5;
		public const int LAYERS_LockIt_Feature_Lock_COUNT = 6;
		public const int LAYERS_IM_LockItLinkGoldGears_ATTACH_IntroMovieEFX_15 = 15;
		public const int LAYERS_Anticipation_Anticipation_ATTACH_Anticipation_TrailingEFX_0 = 0;
		public const int LAYERS_Anticipation_Anticipation_ATTACH_Anticipation_TrailingEFX_1 = 1;
		public const int LAYERS_Sym_Feature_Jackpot_Pay_ATTACH_Steam_4 = 4;
		public const int LAYERS_FG_Outro_PopUp_ATTACH_TallyFontRect_4 = 4;
		public const int LAYERS_Sym_Feature_Pay_ATTACH_SymFeatureFontRect_11 = 11;
		public const int LAYERS_Sym_Feature_Jackpot_Pay_ATTACH_SymFeatureFontRect_16 = 16;
		public const int LAYERS_ReelFrame_ReelFrame_ReelFrame_BG_Decor_0 = 0;
		/// <summary>
		/// Matches the literal layer index 1 that the retrigger class replaces with its particle
		/// sprite in InitAssets.
		/// </summary>
		public const int LAYERS_Retrigger_Retrigger_ATTACH_Retrigger_1 = 1;
		public const int LAYERS_FG_Jackpot_Outro_PopUp_ATTACH_JackpotFont_4 = 4;
		public const int LAYERS_FG_Jackpot_Outro_PopUp_FG_Jackpot_Outro_Major_2 = 2;
		public const int LAYERS_FG_Jackpot_Outro_PopUp_FG_Jackpot_Outro_Grand_3 = 3;

		// Bonuses
		public const int BONUS_FREE_SPINS = 0;
		public const int BONUS_NUDGE_ANIM = 1;
		public const int BONUS_FREE_SPINS_TRANS_IN_B = 2;
		public const int BONUS_LOCK_IT_FEATURE = 3;
		public const int BONUS_FREE_SPINS_TRNAS_OUT_B = 4;
		public const int BONUS_LOCK_IT_LINK_ANYTIME = 5;
		public const int BONUS_ID_PRESS_TO_START = 6;
		public const int BONUS_ID_FREE_SPINS_BUZZER = 7;
		public const int BONUS_ID_GRAND_JACKPOT = 8;
		public const int BONUS_ID_MAJOR_JACKPOT = 9;
		public const int BONUS_ID_FREE_SPINS_TRANS_IN_ENTER = 10;
		public const int BONUS_ID_FREE_SPINS_TRANS_OUT_ENTER = 11;
		public const int BONUS_ID_FREE_SPINS_TRANS_IN_EXIT = 12;
		public const int BONUS_ID_FREE_SPINS_TRANS_OUT_EXIT = 13;
		public const int BONUS_RETRIGGER = 14;

		// Misc Constants
		public const float fTallyDelay = 1500f;
		public const float fDelayBetweenKeySymbolTally = 500f;
		public const float fDelayToStartFeatureTransOut = 500f;
		public const float fDelayToFadeTransOutAnim = 1000f;
		public const float fDelayToStartTransOutEfx = 1000f;
		public const float fDelayToFadeOutTransOutEfx = 1100f;
		public const float fDelayFadeMusic = 250f;
		public const float fDelayFadeOutBannerSprite = 250f;
		public const float fDelayFadeSpinMeterHighLight = 250f;

		// SubStateMachine constants
		public const int SUBSTATE_LOCK_IT_LINK_ANYTIME_UPDATE = 0;
		public const int SUBSTATE_LOCK_IT_LINK_FEATURE_INIT = 1;
		public const int SUBSTATE_LOCK_IT_LINK_FEATURE_UPDATE = 2;
		public const int SUBSTATE_LOCK_IT_LINKING_SETUP_INIT = 3;
		public const int SUBSTATE_LOCK_IT_LINKING_SETUP_UPDATE = 4;
		public const int SUBSTATE_LOCK_IT_TRANSITIONIN_INIT = 5;
		public const int SUBSTATE_LOCK_IT_TRANSITIONIN_UPDATE = 6;
		public const int SUBSTATE_LOCK_IT_TALLY_INIT = 7;
		public const int SUBSTATE_LOCK_IT_TALLY_UPDATE = 8;
		public const int SUBSTATE_LOCK_IT_UPDATE_CREDIT_INIT = 9;
		public const int SUBSTATE_LOCK_IT_UPDATE_CREDIT_UPDATE = 10;
		public const int SUBSTATE_LOCK_IT_DELAY_INIT = 11;
		public const int SUBSTATE_LOCK_IT_DELAY_UPDATE = 12;
		public const int SUBSTATE_LOCK_IT_SPINREELS_INIT = 13;
		public const int SUBSTATE_LOCK_IT_SPINREELS_UPDATE = 14;
		public const int SUBSTATE_LOCK_IT_STOPREELS = 15;
		public const int SUBSTATE_LOCK_IT_GAFF_REELS = 16;

		/// <summary>
		/// MINI_SUBSTATE values restart at 0 and overlap the SUBSTATE values above, so a value from
		/// one set must not be compared with the other set.
		/// </summary>
		public const int MINI_SUBSTATE_LOCKIT_INITIAL_CLUPMING = 0;
		public const int MINI_SUBSTATE_LOCKIT_UPDATE = 1;
		public const int MINI_SUBSTATE_LOCKIT_UPDATECREDIT_DELAY = 2;
		public const int MINI_SUBSTATE_LOCKIT_UPDATECREDIT_EXIT = 3;
		public const int MINI_SUBSTATE_TALLY_FULL_CROWN_PAY = 4;
		public const int MINI_SUBSTATE_TALLY_SMALL_TALLY_UPDATE = 5;
		public const int MINI_SUBSTATE_TALLY_WAIT_TO_START_COUNT_UP = 6;
		public const int MINI_SUBSTATE_TALLY_COUNTING_UP = 7;
		public const int MINI_SUBSTATE_TALLY_TRANSOUT = 8;
		public const int MINI_SUBSTATE_TALLY_TRANSOUT_WAIT = 9;
		public const int MINI_SUBSTATE_CHECKOUT_AFTER_TALLY_TRANSOUT_FINISH = 10;

		public const float PAYLINE_THICKNESS = 8f;
		public const float BOUNCE_DURATION_FOR_SOUND = 150f;
		public const float BOUNCE_DURATION = 350f;
		public const int NUM_OF_COUNTER_LOOPS = 3;
		public const int NUM_OF_SMALL_PAYS = 3;
		public const int NUM_OF_BONUS_SYMBOL_LANDING_SAMPLES = 5;
		public const int THREE_BONUS_SYMBOLS = 3;
		/// <summary>
		/// This equals the largest meter size, the five-slot run that starts at
		/// COORDS_SpinsMeterFive_One.
		/// </summary>
		public const int TOTAL_NUMBER_OF_SPINS_IN_SPIN_METER = 5;
		public const float fDelayBeforeGGFeatureSymbolRemoveSample = 400f;
		public const float fDelayBeforeScale = 100f;
		public const float fDelayBeforeWhooshSound = 175f;
		public const float fDelayBeforeWinAllChainFades = 1000f;
		public const float fDurationToFadeOutTally = 1500f;
		public const float fDelayBeforeTallySample = 2000f;
		public const float fDelayAfterTallySample = 1500f;

		/// <summary>
		/// Only DOWN and UP are directions; NONE and DONE are states. A test for a real nudge can
		/// therefore check value &lt; NUDGE_DIRECTION_NONE.
		/// </summary>
		public const int NUDGE_DIRECTION_DOWN = 0;
		public const int NUDGE_DIRECTION_UP = 1;
		public const int NUDGE_DIRECTION_NONE = 2;
		public const int NUDGE_DIRECTION_DONE = 3;

		/// <summary>
		/// Meter size indices 0 to 2 stand for meters of three, four and five slots, so the slot
		/// count is index + 3; FIVE gives 2 + 3 = 5.
		/// </summary>
		public const int RESPIN_METER_SIZE_THREE = 0;
		public const int RESPIN_METER_SIZE_FOUR = 1;
		public const int RESPIN_METER_SIZE_FIVE = 2;
	}
}
