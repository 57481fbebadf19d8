/*
 * Holds only integer constants for this slot game. They name reel and symbol ids, bonus and
 * substate codes, wheel slots, reel sets, win tiers, screen-coordinate slots, cheat-window ids and
 * layer indexes. There is no state and no method, so nothing here runs and no call order applies;
 * other code only reads these values. Each prefix is its own numbering and values repeat across
 * prefixes, so a number only means something together with the group it came from. Because these
 * are const, C# copies each value into the referencing code at build time, so changing one
 * requires rebuilding every assembly that uses it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel {
    using Unity.IL2CPP.CompilerServices;
    /// <summary>
    /// These attributes tell IL2CPP to skip null, array-bounds and divide-by-zero checks for code
    /// in this type; the type declares only constants, so there are no method bodies for them to
    /// act on.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class AlreVelSlotEnums {
        
        /// <summary>
        /// Grid size: five reels each showing four rows, so a full visible window holds 5 × 4 = 20
        /// symbol positions.
        /// </summary>
        public const int NUM_REELS = 5;
        
        public const int NUM_OF_VISIBLE_ROWS = 4;
        
        /// <summary>
        /// Symbol ids run 0 to 13 with no gaps, WILD first and MYSTERY last; SYMBOL_COUNT is one
        /// past the highest id, so it works as the length of an array indexed by symbol id.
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
        
        public const int SYMBOL_BONUS_WHEEL = 10;
        
        public const int SYMBOL_BONUS_BOX = 11;
        
        public const int SYMBOL_RETRIGGER = 12;
        
        public const int SYMBOL_MYSTERY = 13;
        
        /// <summary>
        /// Equals 14 = SYMBOL_MYSTERY + 1; a new symbol takes the next id, and this count has to
        /// rise with it.
        /// </summary>
        public const int SYMBOL_COUNT = 14;
        
        /// <summary>
        /// Bonus codes run contiguously from 100 to 114. The trickster and wheel-o-death free-spin
        /// bonuses each come as a trans-in, main and trans-out triple on consecutive values,
        /// 101–103 and 104–106.
        /// </summary>
        public const int BONUS_WHEEL = 100;
        
        public const int BONUS_TRICKSTER_FREE_SPINS_TRANS_IN = 101;
        
        public const int BONUS_TRICKSTER_FREE_SPINS = 102;
        
        public const int BONUS_TRICKSTER_FREE_SPINS_TRANS_OUT = 103;
        
        public const int BONUS_WHEEL_O_DEATH_FREE_SPINS_TRANS_IN = 104;
        
        public const int BONUS_WHEEL_O_DEATH_FREE_SPINS = 105;
        
        public const int BONUS_WHEEL_O_DEATH_FREE_SPINS_TRANS_OUT = 106;
        
        public const int BONUS_TRICKSTER_SYMBOL_UPGRADE = 107;
        
        public const int BONUS_WHEEL_OF_DEATH_RETRIGGER = 108;
        
        public const int BONUS_WHEEL_OF_DEATH_SPIN_WHEEL = 109;
        
        public const int SYM_STACK_ANIM_BONUS = 110;
        
        public const int BIG_WIN_BONUS = 111;
        
        public const int UNIVERSAL_TALLY_BONUS = 112;
        
        public const int BONUS_JACKPOT_WHEEL = 113;
        
        public const int BONUS_BOX = 114;
        
        /// <summary>
        /// Substate codes are grouped by hundreds: 1xx wheel, 2xx trickster symbol upgrade, 3xx
        /// jackpot wheel, 4xx box, 5xx wheel of death. -1 lies outside every group and marks no
        /// valid substate.
        /// </summary>
        public const int SUBSTATE_INVALID = -1;
        
        /// <summary>
        /// SUBSTATE_WHEEL_TRANS_IN through SUBSTATE_WHEEL_TRANS_OUT reuse 101–104, the same numbers
        /// as BONUS_TRICKSTER_FREE_SPINS_TRANS_IN through BONUS_WHEEL_O_DEATH_FREE_SPINS_TRANS_IN,
        /// so a bonus code and a substate code can't be compared or share a variable unless the
        /// kind is known.
        /// </summary>
        public const int SUBSTATE_WHEEL_TRANS_IN = 101;
        
        public const int SUBSTATE_WHEEL_PRESS_TO_SPIN = 102;
        
        public const int SUBSTATE_WHEEL_SPIN = 103;
        
        public const int SUBSTATE_WHEEL_TRANS_OUT = 104;
        
        public const int SUBSTATE_TRICKSTER_SYMBOL_UPGRADE_ANIMATIONS = 201;
        
        public const int SUBSTATE_TRICKSTER_SYMBOL_UPGRADE_CHANGE_SYMBOLS = 202;
        
        public const int SUBSTATE_JP_WHEEL_TRANS_IN = 301;
        
        public const int SUBSTATE_JP_WHEEL_PRESS_TO_SPIN = 302;
        
        public const int SUBSTATE_JP_WHEEL_SPIN = 303;
        
        public const int SUBSTATE_JP_WHEEL_TALLY = 304;
        
        public const int SUBSTATE_JP_WHEEL_TRANS_OUT = 305;
        
        /// <summary>
        /// Box substates 401–405 are consecutive, from transition in through outro.
        /// </summary>
        public const int SUBSTATE_BOX_TRANSIN = 401;
        
        public const int SUBSTATE_BOX_WAITLOOP = 402;
        
        public const int SUBSTATE_BOX_SELECT = 403;
        
        public const int SUBSTATE_BOX_TALLY = 404;
        
        public const int SUBSTATE_BOX_OUTRO = 405;
        
        public const int SUBSTATE_WHEEL_OF_DEATH_DISPLAY_WHEEL = 501;
        
        public const int SUBSTATE_WHEEL_OF_DEATH_SPIN_WHEEL = 502;
        
        public const int SUBSTATE_WHEEL_OF_DEATH_ANIMATE_LANDING_BADGE = 503;
        
        /// <summary>
        /// Wheel slot positions 0 to 14, fifteen in all. The credit amounts in the names are not
        /// the values: WHEEL_CREDITS_5000 is position 0. Trickster appears twice (2 and 11) and
        /// wheel-o-death twice (5 and 14), each pair nine positions apart. No count constant
        /// exists, so an array over these positions needs 15 entries.
        /// </summary>
        public const int WHEEL_CREDITS_5000 = 0;
        
        public const int WHEEL_CREDITS_250 = 1;
        
        public const int WHEEL_TRICKSTER = 2;
        
        public const int WHEEL_CREDITS_1500 = 3;
        
        public const int WHEEL_CREDITS_600 = 4;
        
        public const int WHEEL_WHEEL_O_DEATH = 5;
        
        public const int WHEEL_CREDITS_200 = 6;
        
        public const int WHEEL_CREDITS_900 = 7;
        
        public const int WHEEL_JACKPOT = 8;
        
        public const int WHEEL_CREDITS_1800 = 9;
        
        public const int WHEEL_CREDITS_500 = 10;
        
        public const int WHEEL_TRICKSTER_2 = 11;
        
        public const int WHEEL_CREDITS_2500 = 12;
        
        public const int WHEEL_CREDITS_750 = 13;
        
        public const int WHEEL_WHEEL_O_DEATH_2 = 14;
        
        /// <summary>
        /// Reel set indexes 0–2, with REEL_SET_COUNT = 3 one past the last, so the count serves as
        /// the length of a per-reel-set array.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        
        public const int REEL_SET_FREE_TRICKSTER = 1;
        
        public const int REEL_SET_FREE_WOD = 2;
        
        public const int REEL_SET_COUNT = 3;
        
        /// <summary>
        /// All four values are negative. Every other group in this class starts at 0 or above,
        /// apart from SUBSTATE_INVALID.
        /// </summary>
        public const int MATH_BONUS_BOX_WHEEL = -1;
        
        public const int MATH_BONUS_TRICKSTER = -10;
        
        public const int MATH_BONUS_WHEEL_OF_DEATH = -20;
        
        public const int MATH_JACKPOT = -5;
        
        /// <summary>
        /// Four ascending values, 500 &lt; 2000 &lt; 20000 &lt; 200000. Each step is ×4, then ×10,
        /// then ×10.
        /// </summary>
        public const int MINI_WIN = 500;
        
        public const int GRAND_WIN = 2000;
        
        public const int COLOSSAL_WIN = 20000;
        
        public const int TRES_WIN = 200000;
        
        /// <summary>
        /// Four, the same count as the jackpot font rects at COORDS 12–15 and the jackpot layer
        /// groups Mini, Grand, Magnifique and Colossal further down.
        /// </summary>
        public const int NUM_JACKPOTS = 4;
        
        /// <summary>
        /// Coordinate slot indexes run 0 to 47 without gaps. COORDS_COUNT = 48 is one past the last
        /// and serves as the length of a table indexed by these slots, so a new slot takes 48 and
        /// the count moves to 49.
        /// </summary>
        public const int COORDS_ScreenCenter = 0;
        
        public const int COORDS_GameScreen = 1;
        
        /// <summary>
        /// Per-reel slots follow reel order: the slot for zero-based reel r is COORDS_Reel_01 + r.
        /// For example, r = 4 gives 2 + 4 = 6, COORDS_Reel_05. The five entries match NUM_REELS.
        /// </summary>
        public const int COORDS_Reel_01 = 2;
        
        public const int COORDS_Reel_02 = 3;
        
        public const int COORDS_Reel_03 = 4;
        
        public const int COORDS_Reel_04 = 5;
        
        public const int COORDS_Reel_05 = 6;
        
        public const int COORDS_Reel_All = 7;
        
        public const int COORDS_SampleSymbol = 8;
        
        public const int COORDS_HelpScreen_Rect = 9;
        
        /// <summary>
        /// Jackpot font rects 01–04 occupy 12–15 consecutively.
        /// </summary>
        public const int COORDS_Wheel_Jackpot_Info_01 = 10;
        
        public const int COORDS_Wheel_Jackpot_Info_02 = 11;
        
        public const int COORDS_Wheel_Jackpot_FontRect_01 = 12;
        
        public const int COORDS_Wheel_Jackpot_FontRect_02 = 13;
        
        public const int COORDS_Wheel_Jackpot_FontRect_03 = 14;
        
        public const int COORDS_Wheel_Jackpot_FontRect_04 = 15;
        
        public const int COORDS_PickEm_CubeThree = 16;
        
        public const int COORDS_PickEm_CubeThree_FontRect = 17;
        
        public const int COORDS_PickEm_CubeTwo = 18;
        
        public const int COORDS_PickEm_CubeTwo_FontRect = 19;
        
        public const int COORDS_PickEm_CubeOne = 20;
        
        public const int COORDS_PickEm_CubeOne_FontRect = 21;
        
        public const int COORDS_Tally_FontRect = 22;
        
        public const int COORDS_Trickster_ReelDarken = 23;
        
        public const int COORDS_Trickster_InfoText_01 = 24;
        
        public const int COORDS_Wheel_SpinUp = 25;
        
        public const int COORDS_Wheel_SpinDown = 26;
        
        public const int COORDS_Tally_Maginfique_Jackpot_FontRect = 27;
        
        public const int COORDS_Tally_Jackpot_FontRect = 28;
        
        public const int COORDS_Wheel_Jackpot_Badge_ClipRect = 29;
        
        public const int COORDS_Bonus_WheelofDeath_Spinner = 30;
        
        /// <summary>
        /// Badge rects are numbered in reverse: Rect_08 is 31 and Rect_01 is 38. So Rect_n = 39 −
        /// n; for example, n = 3 gives 36.
        /// </summary>
        public const int COORDS_Bonus_Wheel_Badge_Rect_08 = 31;
        
        public const int COORDS_Bonus_Wheel_Badge_Rect_07 = 32;
        
        public const int COORDS_Bonus_Wheel_Badge_Rect_06 = 33;
        
        public const int COORDS_Bonus_Wheel_Badge_Rect_05 = 34;
        
        public const int COORDS_Bonus_Wheel_Badge_Rect_04 = 35;
        
        public const int COORDS_Bonus_Wheel_Badge_Rect_03 = 36;
        
        public const int COORDS_Bonus_Wheel_Badge_Rect_02 = 37;
        
        public const int COORDS_Bonus_Wheel_Badge_Rect_01 = 38;
        
        /// <summary>
        /// Death font rects here exist for badges 08, 03, 02 and 01, at 39–42 in that order.
        /// </summary>
        public const int COORDS_Badge08_Death_FontRect = 39;
        
        public const int COORDS_Badge03_Death_FontRect = 40;
        
        public const int COORDS_Badge02_Death_FontRect = 41;
        
        public const int COORDS_Badge01_Death_FontRect = 42;
        
        public const int COORDS_Bonus_Wheel_Meters_Left_Rect = 43;
        
        public const int COORDS_Bonus_Wheel_Meters_Right_Rect = 44;
        
        public const int COORDS_Bonus_Wheel_Meters_FreeGames_Rect = 45;
        
        public const int COORDS_Bonus_Wheel_Meters_Mulitplier_Rect = 46;
        
        public const int COORDS_WheelofDeath_InfoText_01 = 47;
        
        public const int COORDS_COUNT = 48;
        
        /// <summary>
        /// Two wheel-of-death wheel kinds: 0 for the initial wheel and 1 for the retrigger.
        /// </summary>
        public const int WHEEL_OF_DEATH_WHEEL_TYPE_INITIAL = 0;
        
        public const int WHEEL_OF_DEATH_WHEEL_TYPE_RETRIGGER = 1;
        
        /// <summary>
        /// Cheat window ids run 0–6 contiguously, and no count constant exists for them.
        /// </summary>
        public const int CHEAT_WINDOW_ID_BONUS_WHEEL = 0;
        
        public const int CHEAT_WINDOW_ID_JACKPOT_WHEEL = 1;
        
        public const int CHEAT_WINDOW_ID_STACKED_SYMBOLS = 2;
        
        public const int CHEAT_WINDOW_ID_TRICKSTER_SYMBOL_UPGRADE = 3;
        
        public const int CHEAT_WINDOW_ID_WHEEL_OF_DEATH = 4;
        
        public const int CHEAT_WINDOW_ID_WHEEL_OF_DEATH_RETRIGGER = 5;
        
        public const int CHEAT_WINDOW_ID_BOX_BONUS = 6;
        
        /// <summary>
        /// All three wild-upgrade attach layers share index 4, so their values can't tell them
        /// apart.
        /// </summary>
        public const int LAYERS_SYM_Wild_UPDATE_WILD02_ATTACH_SYM_WildTrickster = 4;
        
        public const int LAYERS_SYM_Wild_UPDATE_WILD03_ATTACH_SYM_WildTrickster = 4;
        
        public const int LAYERS_SYM_Wild_UPDATE_WILD04_ATTACH_SYM_WildTrickster = 4;
        
        /// <summary>
        /// Values restart across LAYERS groups and the same number recurs (0 appears in many), so
        /// equal values from different groups don't identify the same thing.
        /// </summary>
        public const int LAYERS_Wheel_Bonus_SpinRight_WholeStrip_ATTACH_WheelStrip_All1 = 0;
        
        public const int LAYERS_Wheel_Bonus_SpinRight_WholeStrip_ATTACH_WheelStrip_All2 = 1;
        
        /// <summary>
        /// Badge_n is n − 1 for n = 1 to 15; for example, Badge_15 is 14. That gives fifteen
        /// entries, the same count as wheel positions WHEEL_CREDITS_5000 (0) through
        /// WHEEL_WHEEL_O_DEATH_2 (14).
        /// </summary>
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_01 = 0;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_02 = 1;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_03 = 2;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_04 = 3;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_05 = 4;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_06 = 5;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_07 = 6;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_08 = 7;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_09 = 8;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_10 = 9;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_11 = 10;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_12 = 11;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_13 = 12;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_14 = 13;
        
        public const int LAYERS_Wheel_Bonus_WheelStrip_All_ATTACH_Badge_15 = 14;
        
        public const int LAYERS_Transition_05_Transition_ATTACH_TransitionEFX = 0;
        
        public const int LAYERS_BONUS_PressToSpin_02_BONUS_PressToSpin_ATTACH_BONUS_PressToSpin_BackEFX = 1;
        
        public const int LAYERS_BONUS_PressToSpin_02_BONUS_PressToSpin_ATTACH_BONUS_PressToSpin_FrontEFX = 6;
        
        /// <summary>
        /// Bonus03, Bonus02 and Bonus01 run 3, 4, 5, in reverse of their numbers.
        /// </summary>
        public const int LAYERS_BG_Sym_BONUS_01_BG_Sym_Bonus_Trigger_ATTACH_Bonus03 = 3;
        
        public const int LAYERS_BG_Sym_BONUS_01_BG_Sym_Bonus_Trigger_ATTACH_Bonus02 = 4;
        
        public const int LAYERS_BG_Sym_BONUS_01_BG_Sym_Bonus_Trigger_ATTACH_Bonus01 = 5;
        
        public const int LAYERS_BigWin_06_BigWin_ATTACH_BigWinEFX = 5;
        
        public const int LAYERS_Bonus_Trickster_InfoText_ATTACH_Sym = 1;
        
        public const int LAYERS_Bonus_Trickster_InfoText_ATTACH_SymUpgrade = 2;
        
        /// <summary>
        /// This constant and LAYERS_Bonus_WheelofDeath_WheelBadges_ATTACH_Bonus_Death_Font further
        /// down both hold 19.
        /// </summary>
        public const int LAYERS_Bonus_WheelofDeath_Death_WheelBadges_ATTACH_Bonus_Death_Font = 19;
        
        public const int LAYERS_FG_Sym_BONUS_01_FG_Sym_Bonus_Land_ATTACH_FGSymBonusLandEFX = 1;
        
        public const int LAYERS_FG_Sym_BONUS_01_FG_Sym_Bonus_Trigger_ATTACH_FGSymBonusTriggerEFX = 2;
        
        /// <summary>
        /// Paybox effect layers run 0–3: purple bottom, purple side, blue top, blue side.
        /// </summary>
        public const int LAYERS_Paybox_01_Paybox_ATTACH_Paybox_PurpleBottomEFX = 0;
        
        public const int LAYERS_Paybox_01_Paybox_ATTACH_Paybox_PurpleSideEFX = 1;
        
        public const int LAYERS_Paybox_01_Paybox_ATTACH_Paybox_BlueTopEFX = 2;
        
        public const int LAYERS_Paybox_01_Paybox_ATTACH_Paybox_BlueSideEFX = 3;
        
        public const int LAYERS_SymbolAnims_Sym_E_ATTACH_ESym_EFX = 2;
        
        public const int LAYERS_SymbolAnims_Sym_F_ATTACH_SymF_EFX = 2;
        
        /// <summary>
        /// The one-, two- and three-tall symbol groups each place SymAnims at index 0.
        /// </summary>
        public const int LAYERS_Symbols_OneTall_ATTACH_SymAnims = 0;
        
        public const int LAYERS_Symbols_TwoTall_ATTACH_SymAnims = 0;
        
        public const int LAYERS_Symbols_ThreeTall_ATTACH_SymAnims = 0;
        
        /// <summary>
        /// Reversed again: FortuneWheelN = 9 − N, so FortuneWheel09 is 0 and FortuneWheel01 is 8.
        /// </summary>
        public const int LAYERS_Wheel_Bonus_SpinRight_ATTACH_FortuneWheel09 = 0;
        
        public const int LAYERS_Wheel_Bonus_SpinRight_ATTACH_FortuneWheel08 = 1;
        
        public const int LAYERS_Wheel_Bonus_SpinRight_ATTACH_FortuneWheel07 = 2;
        
        public const int LAYERS_Wheel_Bonus_SpinRight_ATTACH_FortuneWheel06 = 3;
        
        public const int LAYERS_Wheel_Bonus_SpinRight_ATTACH_FortuneWheel05 = 4;
        
        public const int LAYERS_Wheel_Bonus_SpinRight_ATTACH_FortuneWheel04 = 5;
        
        public const int LAYERS_Wheel_Bonus_SpinRight_ATTACH_FortuneWheel03 = 6;
        
        public const int LAYERS_Wheel_Bonus_SpinRight_ATTACH_FortuneWheel02 = 7;
        
        public const int LAYERS_Wheel_Bonus_SpinRight_ATTACH_FortuneWheel01 = 8;
        
        public const int LAYERS_Wheel_PressToSpin_01_Wheel_PressToSpin_Intro_ATTACH_Wheel_PressToSpin_BackEFX = 0;
        
        /// <summary>
        /// Indexes 0–9 run contiguously: two strip layers, two squares and two highlights, then
        /// shadow and highlight pairs for J and T.
        /// </summary>
        public const int LAYERS_Wheel_Bonus_Spin_ATTACH_WheelStrip_All0 = 0;
        
        public const int LAYERS_Wheel_Bonus_Spin_ATTACH_WheelStrip_All1 = 1;
        
        public const int LAYERS_Wheel_Bonus_Spin_Bonus_Square1 = 2;
        
        public const int LAYERS_Wheel_Bonus_Spin_Bonus_Square2 = 3;
        
        public const int LAYERS_Wheel_Bonus_Spin_Wheel_Badge_Highlight1 = 4;
        
        public const int LAYERS_Wheel_Bonus_Spin_Wheel_Badge_Highlight2 = 5;
        
        public const int LAYERS_Wheel_Bonus_Spin_Wheel_Badge_Shadow_J = 6;
        
        public const int LAYERS_Wheel_Bonus_Spin_Wheel_Badge_Shadow_T = 7;
        
        public const int LAYERS_Wheel_Bonus_Spin_Wheel_Badge_Highlight_J = 8;
        
        public const int LAYERS_Wheel_Bonus_Spin_Wheel_Badge_Highlight_T = 9;
        
        /// <summary>
        /// Here FortuneWheelN = 12 − N, so FortuneWheel12 is 0 and FortuneWheel01 is 11, twelve
        /// entries in all.
        /// </summary>
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel12 = 0;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel11 = 1;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel10 = 2;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel09 = 3;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel08 = 4;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel07 = 5;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel06 = 6;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel05 = 7;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel04 = 8;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel03 = 9;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel02 = 10;
        
        public const int LAYERS_Wheel_Jackpot_Spin_ATTACH_FortuneWheel01 = 11;
        
        /// <summary>
        /// Every jackpot tier group puts Badge_Bkg at 0. The particle effect is at 14 for Colossal
        /// and at 13 for Mini, Magnifique and Grand.
        /// </summary>
        public const int LAYERS_Wheel_Jackpot_Colossal_ATTACH_Badge_Bkg = 0;
        
        public const int LAYERS_Wheel_Jackpot_Colossal_ATTACH_Wheel_JackpotParticleEFX = 14;
        
        public const int LAYERS_Wheel_Jackpot_Mini_ATTACH_Badge_Bkg = 0;
        
        public const int LAYERS_Wheel_Jackpot_Mini_ATTACH_Wheel_JackpotParticleEFX = 13;
        
        public const int LAYERS_Wheel_Jackpot_Magnifique_ATTACH_Badge_Bkg = 0;
        
        public const int LAYERS_Wheel_Jackpot_Magnifique_ATTACH_Wheel_JackpotParticleEFX = 13;
        
        public const int LAYERS_Wheel_Jackpot_Grand_ATTACH_Badge_Bkg = 0;
        
        public const int LAYERS_Wheel_Jackpot_Grand_ATTACH_Wheel_JackpotParticleEFX = 13;
        
        /// <summary>
        /// Badges 01–05 take 0–4 and badges 08–13 take 13–18, so Badge_n = n + 5 in the second run;
        /// the font follows at 19.
        /// </summary>
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_01 = 0;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_02 = 1;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_03 = 2;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_04 = 3;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_05 = 4;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_08 = 13;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_09 = 14;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_10 = 15;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_11 = 16;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_12 = 17;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_Bonus_Death_WheelBadge_13 = 18;
        
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_ATTACH_Bonus_Death_Font = 19;
        
        /// <summary>
        /// Twenty is one past the font index 19, the highest index in this group, so it fits as the
        /// group's length.
        /// </summary>
        public const int LAYERS_Bonus_WheelofDeath_WheelBadges_COUNT = 20;
        
        /// <summary>
        /// The meter particle effect sits at 0, with the two win layers following at 1 and 2.
        /// </summary>
        public const int LAYERS_Wheel_Jackpot_Meter_Winner_ATTACH_MeterParticleEFX = 0;
        
        public const int LAYERS_Wheel_Jackpot_Meter_Winner_Jackpot_Meter_Win1 = 1;
        
        public const int LAYERS_Wheel_Jackpot_Meter_Winner_Jackpot_Meter_Win2 = 2;
        
        /// <summary>
        /// Highlight and cube layers alternate, with highlights at even indexes and cubes at odd
        /// ones. Cubes count down: Cube03 at 1, Cube02 at 3, Cube01 at 5.
        /// </summary>
        public const int LAYERS_PickEm_Box_Selected_Anim_Pick_Cube_Highlight_01 = 0;
        
        public const int LAYERS_PickEm_Box_Selected_Anim_Pick_Cube03 = 1;
        
        public const int LAYERS_PickEm_Box_Selected_Anim_Pick_Cube_Highlight_02 = 2;
        
        public const int LAYERS_PickEm_Box_Selected_Anim_Pick_Cube02 = 3;
        
        public const int LAYERS_PickEm_Box_Selected_Anim_Pick_Cube_Highlight_03 = 4;
        
        public const int LAYERS_PickEm_Box_Selected_Anim_Pick_Cube01 = 5;
        
        /// <summary>
        /// Six, one past Cube01 at 5, the last index in this group.
        /// </summary>
        public const int LAYERS_PickEm_Box_Selected_Anim_COUNT = 6;
    }
}
