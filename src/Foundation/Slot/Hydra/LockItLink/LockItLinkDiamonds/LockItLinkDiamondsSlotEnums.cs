/*
 * Holds the constants the game's classes share: reel and row counts, reel set, symbol and bonus
 * IDs, state and substate codes, nudge codes, animation layer indexes and coordinate rect indexes.
 * The slide bonus reads the gold wild symbol IDs from here, along with several coordinate indexes
 * that it passes to the coordinate loader's GetRect. Most groups are numbered from zero, and
 * several end with a COUNT that is one past their last value.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkDiamonds
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkDiamondsSlotEnums
	{
        /// <summary>
        /// The class holds only constants, so an instance carries no state.
        /// </summary>
        public LockItLinkDiamondsSlotEnums()
		{

		}

		/// <summary>
		/// Each reel has four rows, three of them visible starting at row one. This fits the slide
		/// bonus, which treats rows one to three as the visible rows and row two as the middle.
		/// </summary>
		public const int NUM_REELS = 5;
		public const int NUM_ROWS = 4;
		public const int NUM_VISIBLE_ROWS = 3;
		public const int NUM_FIRST_VISIBLE_ROW = 1;
		/// <summary>
		/// Reel set IDs run from 0 to 2, and REEL_SET_COUNT is one past the last.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_LOCKIT = 2;
		public const int REEL_SET_COUNT = 3;
		/// <summary>
		/// The three gold wild pieces must stay consecutive, with TOP lowest and BOT highest. The
		/// slide bonus counts them with a loop from TOP to BOT, and compares row-two symbols
		/// against the literals 0 and 2 for top and bottom.
		/// </summary>
		public const int SYMBOL_WILD_GOLD_TOP = 0;
		public const int SYMBOL_WILD_GOLD_MID = 1;
		public const int SYMBOL_WILD_GOLD_BOT = 2;
		public const int SYMBOL_A_WOMAN = 3;
		public const int SYMBOL_B_DICE = 4;
		public const int SYMBOL_C_WATCH = 5;
		public const int SYMBOL_D_RING = 6;
		public const int SYMBOL_E_MARTINI = 7;
		public const int SYMBOL_F_SPADE = 8;
		public const int SYMBOL_G_HEART = 9;
		public const int SYMBOL_H_CLUB = 10;
		public const int SYMBOL_I_DIAMOND = 11;
		public const int SYMBOL_BONUS_DIAMOND = 12;
		public const int SYMBOL_FEATURE_HEART = 13;
		public const int SYMBOL_FEATURE_HEART_GRAND = 14;
		public const int SYMBOL_FEATURE_HEART_MAJOR = 15;
		public const int SYMBOL_FEATURE_HEART_MINOR = 16;
		public const int SYMBOL_FEATURE_HEART_MINI = 17;
		/// <summary>
		/// SYMBOL_COUNT is one past the last symbol ID, so symbol IDs run from 0 to 17.
		/// </summary>
		public const int SYMBOL_COUNT = 18;
		/// <summary>
		/// Bonus IDs are not contiguous: 999, 1099 and 23 sit outside the 0 to 4 run, so these IDs
		/// cannot be looped over or used to size an array.
		/// </summary>
		public const int BONUS_ID_NUDGE = 0;
		public const int BONUS_ID_FREE_SPINS_BUZZER = 1;
		public const int BONUS_ID_FREE_SPINS = 2;
		public const int BONUS_ID_RESPIN_TRANSITION = 3;
		public const int BONUS_ID_MAJOR_JACKPOT = 999;
		public const int BONUS_ID_GRAND_JACKPOT = 1099;
		public const int BONUS_ID_LOCK_IT_LINK_ANYTIME = 4;
		public const int BONUS_ID_PRESS_TO_START = 23;
		/// <summary>
		/// Substate codes run from 0 to 16, mostly in INIT and UPDATE pairs. The MINI_SUBSTATE
		/// codes below reuse the range 0 to 9, so a value means something only together with the
		/// set it comes from.
		/// </summary>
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
		/// <summary>
		/// These are overlay indexes 0 to 2 for three reels, named after reels two to four.
		/// </summary>
		public const int GOLD_OVERLAY_REEL_TWO = 0;
		public const int GOLD_OVERLAY_REEL_THREE = 1;
		public const int GOLD_OVERLAY_REEL_FOUR = 2;
		/// <summary>
		/// These values coincide with the direction codes the slide bonus passes as literals: 0
		/// selects the shift-down clip rect and 1 the shift-up one.
		/// </summary>
		public const int _NUDGE_DIRECTION_DOWN = 0;
		public const int _NUDGE_DIRECTION_UP = 1;
		public const int _NUDGE_DIRECTION_NONE = 2;
		public const int _NUDGE_DIRECTION_DONE = 3;
		public const float _ANTICIPATION_DURATION = 1200f;
		public const int THREE_BONUS_SYMBOLS = 3;
		/// <summary>
		/// Layer values repeat across names (19 appears twice, and 0 and 2 several times each), so
		/// a value alone cannot identify which entry it came from.
		/// </summary>
		public const int LAYERS_Banners_GrandLoop_Attach_BannerEFX = 19;
		public const int LAYERS_Banners_MajorLoop_Attach_BannerEFX = 19;
		public const int LAYERS_FS_StartIntro_Attach_StartIntroEFX = 16;
		public const int LAYERS_FS_StartLoop_Attach_StartFrameLoopEFX = 1;
		public const int LAYERS_FS_StartLoop_Attach_StartLoopEFX = 8;
		public const int LAYERS_FS_TransitionClipped_Attach_FSTransEFX = 14;
		public const int LAYERS_LI_Transition_Attach_LITransEFX = 129;
		public const int LAYERS_Spin_IntroFive_Attach_SpinMeterEFX = 8;
		public const int LAYERS_Spin_IntroFour_Attach_SpinMeterEFX = 7;
		public const int LAYERS_Spin_IntroThree_Attach_SpinMeterEFX = 6;
		public const int LAYERS_Spin_StaticFive_Attach_SpinMeterEFX = 7;
		public const int LAYERS_Spin_StaticFour_Attach_SpinMeterEFX = 6;
		public const int LAYERS_Spin_StaticThree_Attach_SpinMeterEFX = 5;
		public const int LAYERS_Sym_GoldHeartFly_Attach_HeartBanner = 1;
		public const int LAYERS_Sym_GoldHeartFly_Attach_HeartFontRect = 2;
		public const int LAYERS_Sym_GoldHeartIntro_Attach_HeartBanner = 2;
		public const int LAYERS_Sym_HeartBkg_Attach_HeartBkgEFX = 3;
		public const int LAYERS_Sym_HeartFlash_Attach_HeartSym = 0;
		public const int LAYERS_Sym_HeartFlash_Attach_HeartFontRect = 2;
		public const int LAYERS_Sym_HeartIntro_Attach_HeartSym = 0;
		public const int LAYERS_Sym_HeartIntro_Attach_HeartLandEFX = 8;
		public const int LAYERS_Sym_HeartLand_Attach_HeartLandEFX = 2;
		public const int LAYERS_Sym_HeartLand_Attach_HeartSym = 3;
		public const int LAYERS_Sym_HeartLand_Attach_HeartFontRect = 4;
		public const int LAYERS_Sym_HeartPulse_Attach_HeartSym = 0;
		public const int LAYERS_Sym_HeartPulse_Attach_HeartInside = 1;
		public const int LAYERS_Sym_HeartPulse_Attach_HeartInsideAdditive = 2;
		public const int LAYERS_Sym_HeartPulse_Attach_HeartFontRect = 3;
		public const int LAYERS_Sym_RedHeartIntro_Attach_HeartFontRect = 9;
		public const int LAYERS_Sym_SymHeartGoldStatic_Attach_HeartBanner = 1;
		public const int LAYERS_Sym_Wild_Attach_WildEFX = 18;
		/// <summary>
		/// Coordinate rect indexes run from 0 to 51 without gaps, and COORDS_COUNT is 52. The slide
		/// bonus uses the shift-down, shift-up and FS transition rects as mover clip rects. It uses
		/// COORDS_CenterCoord both as a clip rect and as the fallback when no bonus is running.
		/// </summary>
		public const int COORDS_CenterCoord = 0;
		public const int COORDS_FSTransitionClipRect = 1;
		public const int COORDS_SpinOneRect = 2;
		public const int COORDS_SpinTwoRect = 3;
		public const int COORDS_SpinThreeRect = 4;
		public const int COORDS_SpinFourRect = 5;
		public const int COORDS_SpinFiveRect = 6;
		public const int COORDS_Reel1 = 7;
		public const int COORDS_Reel2 = 8;
		public const int COORDS_Reel3 = 9;
		public const int COORDS_Reel4 = 10;
		public const int COORDS_Reel5 = 11;
		public const int COORDS_LIReel1 = 12;
		public const int COORDS_LIReel2 = 13;
		public const int COORDS_LIReel3 = 14;
		public const int COORDS_LIReel4 = 15;
		public const int COORDS_LIReel5 = 16;
		public const int COORDS_LIReel6 = 17;
		public const int COORDS_LIReel7 = 18;
		public const int COORDS_LIReel8 = 19;
		public const int COORDS_LIReel9 = 20;
		public const int COORDS_LIReel10 = 21;
		public const int COORDS_LIReel11 = 22;
		public const int COORDS_LIReel12 = 23;
		public const int COORDS_LIReel13 = 24;
		public const int COORDS_LIReel14 = 25;
		public const int COORDS_LIReel15 = 26;
		public const int COORDS_LIHeartBkg1 = 27;
		public const int COORDS_LIHeartBkg2 = 28;
		public const int COORDS_LIHeartBkg3 = 29;
		public const int COORDS_LIHeartBkg4 = 30;
		public const int COORDS_LIHeartBkg5 = 31;
		public const int COORDS_LIHeartBkg6 = 32;
		public const int COORDS_LIHeartBkg7 = 33;
		public const int COORDS_LIHeartBkg8 = 34;
		public const int COORDS_LIHeartBkg9 = 35;
		public const int COORDS_LIHeartBkg10 = 36;
		public const int COORDS_LIHeartBkg11 = 37;
		public const int COORDS_LIHeartBkg12 = 38;
		public const int COORDS_LIHeartBkg13 = 39;
		public const int COORDS_LIHeartBkg14 = 40;
		public const int COORDS_LIHeartBkg15 = 41;
		public const int COORDS_SampleSymSize = 42;
		public const int COORDS_PressToStartClickRect = 43;
		public const int COORDS_LITallySmall = 44;
		public const int COORDS_LITallySmallFontRect = 45;
		public const int COORDS_LITallyFontRect = 46;
		public const int COORDS_TallyBigWinFontRect = 47;
		public const int COORDS_BannerFontRect = 48;
		public const int COORDS_HeartFontRect = 49;
		/// <summary>
		/// These two clip rects end the run, so a new coordinate entry would take 52 and
		/// COORDS_COUNT would move up by one.
		/// </summary>
		public const int COORDS_ShiftUpClipRect = 50;
		public const int COORDS_ShiftDownClipRect = 51;
		public const int COORDS_COUNT = 52;
	}
}
