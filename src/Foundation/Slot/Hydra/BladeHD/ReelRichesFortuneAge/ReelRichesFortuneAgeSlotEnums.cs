/*
 * Holds the integer constants for one slot game: the 5 by 4 reel grid, the reel-set, symbol,
 * bonus, jackpot, wheel-prize and pick-prize ids, the substate numbers of its bonus sequences, and
 * index values for layers and screen coordinates. The class holds only constants and no methods.
 * Most groups are chains in which each constant is the previous one plus one, ending in a COUNT.
 * Inserting or removing an entry therefore shifts every later value in that group and its count.
 * Groups restart at zero independently, so equal numbers taken from different groups are
 * unrelated.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{ 
    /// <summary>
    /// These Unity IL2CPP attributes turn off the null, array-bounds and divide-by-zero checks that
    /// IL2CPP would otherwise generate for this class. Every member is a C# const, which the
    /// compiler substitutes at each use, so these settings change no code shown here.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class ReelRichesFortuneAgeSlotEnums
    {

        /// <summary>
        /// Five reels by four rows gives 20 visible positions. The reel-indexed coordinate groups
        /// below (Reel_01 to Reel_05 and the ALT set) come in fives to match REEL_COUNT.
        /// </summary>
        public const int REEL_COUNT = 5;
        public const int ROW_COUNT = 4;

        /// <summary>
        /// Reel-set ids chain from zero: main is 0, free is 1 and REEL_SET_COUNT is 2. A set added
        /// before REEL_SET_COUNT raises the count with it.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = REEL_SET_MAIN + 1;
        public const int REEL_SET_COUNT = REEL_SET_FREE + 1;


         /// <summary>
         /// Symbol names for this game
         /// </summary>
        public const int SYMBOL_WILD = 0;
        /// <summary>
        /// The chain gives WILD 0, RULER 1, POT 2, GOLD 3, PERFUME 4, VASE 5, then ACE 6 through
        /// TEN 10, BONUS 11, and the six coins from GREY 12 to RED 17, with SYMBOL_COUNT 18. The
        /// coins form one unbroken run at the end, so a range from SYMBOL_GREY_COIN to
        /// SYMBOL_RED_COIN covers exactly those six.
        /// </summary>
        public const int SYMBOL_RULER = SYMBOL_WILD + 1;
        public const int SYMBOL_POT = SYMBOL_RULER + 1;
        public const int SYMBOL_GOLD = SYMBOL_POT + 1;
        public const int SYMBOL_PERFUME = SYMBOL_GOLD + 1;
        public const int SYMBOL_VASE = SYMBOL_PERFUME + 1;
        public const int SYMBOL_ACE = SYMBOL_VASE + 1;
        public const int SYMBOL_KING = SYMBOL_ACE + 1;
        public const int SYMBOL_QUEEN = SYMBOL_KING + 1;
        public const int SYMBOL_JACK = SYMBOL_QUEEN + 1;
        public const int SYMBOL_TEN = SYMBOL_JACK + 1;
        public const int SYMBOL_BONUS = SYMBOL_TEN + 1;
        public const int SYMBOL_GREY_COIN = SYMBOL_BONUS + 1;
        public const int SYMBOL_GREEN_COIN = SYMBOL_GREY_COIN + 1;
        public const int SYMBOL_PURPLE_COIN = SYMBOL_GREEN_COIN + 1;
        public const int SYMBOL_BLUE_COIN = SYMBOL_PURPLE_COIN + 1;
        public const int SYMBOL_YELLOW_COIN = SYMBOL_BLUE_COIN + 1;
        public const int SYMBOL_RED_COIN = SYMBOL_YELLOW_COIN + 1;
        public const int SYMBOL_COUNT = SYMBOL_RED_COIN + 1;
        /// <summary>
        /// The clump values are negative, so they never equal a real symbol id in 0 to SYMBOL_COUNT
        /// - 1. They run from -5 for reel 1 to -1 for reel 5. For 1-based reel n the value is n -
        /// 6, and adding REEL_COUNT gives the 0-based reel: reel 3 is -3, and -3 + 5 = 2.
        /// </summary>
        public const int SYMBOL_CLUMP_REEL_1 = -5;
        public const int SYMBOL_CLUMP_REEL_2 = -4;
        public const int SYMBOL_CLUMP_REEL_3 = -3;
        public const int SYMBOL_CLUMP_REEL_4 = -2;
        public const int SYMBOL_CLUMP_REEL_5 = -1;
        

        /// <summary>
        /// Bonus ids are pick'em 0 and wheel 1, with BONUS_DUMMY_ACTION taking the next value, 2.
        /// This group has no COUNT constant.
        /// </summary>
        public const int BONUS_PICKEM = 0;
        public const int BONUS_WHEEL = BONUS_PICKEM + 1;
        public const int BONUS_DUMMY_ACTION = BONUS_WHEEL + 1;
        
        /// <summary>
        /// Substates of the pick'em sequence, numbered 0 to 4 in the listed order, from the bell
        /// play through to the retrigger.
        /// </summary>
        public const int SUBSTATE_FS_BELL_PLAY = 0;
        public const int SUBSTATE_PICKEM_TRANSITION = SUBSTATE_FS_BELL_PLAY + 1;
        public const int SUBSTATE_PICKEM = SUBSTATE_PICKEM_TRANSITION + 1;
        public const int SUBSTATE_PICKEM_FREE_SPINS = SUBSTATE_PICKEM + 1;
        public const int SUBSTATE_PICKEM_RETRIGGER = SUBSTATE_PICKEM_FREE_SPINS + 1;

        /// <summary>
        /// Retrigger substates restart at 0, so SUBSTATE_RETRIGGER_BELL_PLAY equals both
        /// SUBSTATE_FS_BELL_PLAY and SUBSTATE_WHEEL_START. A stored substate number only has
        /// meaning together with the sequence it belongs to.
        /// </summary>
        public const int SUBSTATE_RETRIGGER_BELL_PLAY = 0;
        public const int SUBSTATE_RETRIGGER_START = SUBSTATE_RETRIGGER_BELL_PLAY + 1;
        public const int SUBSTATE_RETRIGGER_END = SUBSTATE_RETRIGGER_START + 1;
        
        /// <summary>
        /// Jackpot tiers run from Mini 0 up to Mega 4, with JACKPOT_COUNT 5. The Tally and TallyBox
        /// coordinate groups list tiers in this same Mini-to-Mega order, while the layer constants
        /// list them Mega first.
        /// </summary>
        public const int JACKPOT_MINI = 0;
        public const int JACKPOT_MINOR = JACKPOT_MINI + 1;
        public const int JACKPOT_MAJOR = JACKPOT_MINOR + 1;
        public const int JACKPOT_GRAND = JACKPOT_MAJOR + 1;
        public const int JACKPOT_MEGA = JACKPOT_GRAND + 1;
        public const int JACKPOT_COUNT = JACKPOT_MEGA + 1;

        /// <summary>
        /// The 45 wheel prizes form five blocks of nine, one per suffix k from 5 down to 1. Block k
        /// starts at (5 - k) * 9 with PROG_k and ends with MYST_CREDITS_10_k. The seven entries
        /// between are CREDITS_k_* then UPGRADE_k_*, with k - 1 upgrades and 8 - k credits. For
        /// example, block 3 holds PROG_3 18, CREDITS_3_1 to 3_5 as 19 to 23, UPGRADE_3_2 and 3_1 as
        /// 24 and 25, and MYST_CREDITS_10_3 26.
        /// </summary>
        public const int WHEEL_PRIZE_PROG_5 = 0;
        public const int WHEEL_PRIZE_CREDITS_5_1 = WHEEL_PRIZE_PROG_5 + 1;
        public const int WHEEL_PRIZE_CREDITS_5_2 = WHEEL_PRIZE_CREDITS_5_1 + 1;
        public const int WHEEL_PRIZE_CREDITS_5_3 = WHEEL_PRIZE_CREDITS_5_2 + 1;
        public const int WHEEL_PRIZE_UPGRADE_5_4 = WHEEL_PRIZE_CREDITS_5_3 + 1;
        public const int WHEEL_PRIZE_UPGRADE_5_3 = WHEEL_PRIZE_UPGRADE_5_4 + 1;
        public const int WHEEL_PRIZE_UPGRADE_5_2 = WHEEL_PRIZE_UPGRADE_5_3 + 1;
        public const int WHEEL_PRIZE_UPGRADE_5_1 = WHEEL_PRIZE_UPGRADE_5_2 + 1;
        public const int WHEEL_PRIZE_MYST_CREDITS_10_5 = WHEEL_PRIZE_UPGRADE_5_1 + 1;
        public const int WHEEL_PRIZE_PROG_4 = WHEEL_PRIZE_MYST_CREDITS_10_5 + 1;
        public const int WHEEL_PRIZE_CREDITS_4_1 = WHEEL_PRIZE_PROG_4 + 1;
        public const int WHEEL_PRIZE_CREDITS_4_2 = WHEEL_PRIZE_CREDITS_4_1 + 1;
        public const int WHEEL_PRIZE_CREDITS_4_3 = WHEEL_PRIZE_CREDITS_4_2 + 1;
        public const int WHEEL_PRIZE_CREDITS_4_4 = WHEEL_PRIZE_CREDITS_4_3 + 1;
        public const int WHEEL_PRIZE_UPGRADE_4_3 = WHEEL_PRIZE_CREDITS_4_4 + 1;
        public const int WHEEL_PRIZE_UPGRADE_4_2 = WHEEL_PRIZE_UPGRADE_4_3 + 1;
        public const int WHEEL_PRIZE_UPGRADE_4_1 = WHEEL_PRIZE_UPGRADE_4_2 + 1;
        public const int WHEEL_PRIZE_MYST_CREDITS_10_4 = WHEEL_PRIZE_UPGRADE_4_1 + 1;
        public const int WHEEL_PRIZE_PROG_3 = WHEEL_PRIZE_MYST_CREDITS_10_4 + 1;
        public const int WHEEL_PRIZE_CREDITS_3_1 = WHEEL_PRIZE_PROG_3 + 1;
        public const int WHEEL_PRIZE_CREDITS_3_2 = WHEEL_PRIZE_CREDITS_3_1 + 1;
        public const int WHEEL_PRIZE_CREDITS_3_3 = WHEEL_PRIZE_CREDITS_3_2 + 1;
        public const int WHEEL_PRIZE_CREDITS_3_4 = WHEEL_PRIZE_CREDITS_3_3 + 1;
        public const int WHEEL_PRIZE_CREDITS_3_5 = WHEEL_PRIZE_CREDITS_3_4 + 1;
        public const int WHEEL_PRIZE_UPGRADE_3_2 = WHEEL_PRIZE_CREDITS_3_5 + 1;
        public const int WHEEL_PRIZE_UPGRADE_3_1 = WHEEL_PRIZE_UPGRADE_3_2 + 1;
        public const int WHEEL_PRIZE_MYST_CREDITS_10_3 = WHEEL_PRIZE_UPGRADE_3_1 + 1;
        public const int WHEEL_PRIZE_PROG_2 = WHEEL_PRIZE_MYST_CREDITS_10_3 + 1;
        public const int WHEEL_PRIZE_CREDITS_2_1 = WHEEL_PRIZE_PROG_2 + 1;
        public const int WHEEL_PRIZE_CREDITS_2_2 = WHEEL_PRIZE_CREDITS_2_1 + 1;
        public const int WHEEL_PRIZE_CREDITS_2_3 = WHEEL_PRIZE_CREDITS_2_2 + 1;
        public const int WHEEL_PRIZE_CREDITS_2_4 = WHEEL_PRIZE_CREDITS_2_3 + 1;
        public const int WHEEL_PRIZE_CREDITS_2_5 = WHEEL_PRIZE_CREDITS_2_4 + 1;
        public const int WHEEL_PRIZE_CREDITS_2_6 = WHEEL_PRIZE_CREDITS_2_5 + 1;
        public const int WHEEL_PRIZE_UPGRADE_2_1 = WHEEL_PRIZE_CREDITS_2_6 + 1;
        public const int WHEEL_PRIZE_MYST_CREDITS_10_2 = WHEEL_PRIZE_UPGRADE_2_1 + 1;
        /// <summary>
        /// Block 1 has no UPGRADE entries (k - 1 = 0), so its seven middle slots are all CREDITS,
        /// 37 to 43. MYST_CREDITS_10_1 at 44 is the last prize.
        /// </summary>
        public const int WHEEL_PRIZE_PROG_1 = WHEEL_PRIZE_MYST_CREDITS_10_2 + 1;
        public const int WHEEL_PRIZE_CREDITS_1_1 = WHEEL_PRIZE_PROG_1 + 1;
        public const int WHEEL_PRIZE_CREDITS_1_2 = WHEEL_PRIZE_CREDITS_1_1 + 1;
        public const int WHEEL_PRIZE_CREDITS_1_3 = WHEEL_PRIZE_CREDITS_1_2 + 1;
        public const int WHEEL_PRIZE_CREDITS_1_4 = WHEEL_PRIZE_CREDITS_1_3 + 1;
        public const int WHEEL_PRIZE_CREDITS_1_5 = WHEEL_PRIZE_CREDITS_1_4 + 1;
        public const int WHEEL_PRIZE_CREDITS_1_6 = WHEEL_PRIZE_CREDITS_1_5 + 1;
        public const int WHEEL_PRIZE_CREDITS_1_7 = WHEEL_PRIZE_CREDITS_1_6 + 1;
        public const int WHEEL_PRIZE_MYST_CREDITS_10_1 = WHEEL_PRIZE_CREDITS_1_7 + 1;
        /// <summary>
        /// WHEEL_PRIZE_WHEEL_PRIZE_COUNT comes out at 45, five blocks of nine. Adding an entry to
        /// any block moves every later block and this count.
        /// </summary>
        public const int WHEEL_PRIZE_WHEEL_PRIZE_COUNT = WHEEL_PRIZE_MYST_CREDITS_10_1 + 1;

        /// <summary>
        /// Wheel substates restart at 0 and run in listed order to SUBSTATE_WHEEL_END at 11.
        /// SUBSTATE_WHEEL_UPGRADE (10) comes after CLEAN_UP (9) in this numbering.
        /// </summary>
        public const int SUBSTATE_WHEEL_START = 0;
        public const int SUBSTATE_WHEEL_NEXT_REEL = SUBSTATE_WHEEL_START + 1;
        public const int SUBSTATE_WHEEL_COIN_TRIGGER = SUBSTATE_WHEEL_NEXT_REEL + 1;
        public const int SUBSTATE_WHEEL_TRANSITION = SUBSTATE_WHEEL_COIN_TRIGGER + 1;
        public const int SUBSTATE_WHEEL_SPIN_START = SUBSTATE_WHEEL_TRANSITION + 1;
        public const int SUBSTATE_WHEEL_SPIN_WAIT = SUBSTATE_WHEEL_SPIN_START + 1;
        public const int SUBSTATE_WHEEL_SHOW_PRIZE = SUBSTATE_WHEEL_SPIN_WAIT + 1;
        public const int SUBSTATE_WHEEL_JACKPOT_ANIMATION = SUBSTATE_WHEEL_SHOW_PRIZE + 1;
        public const int SUBSTATE_WHEEL_BLADE_CELEBRATION = SUBSTATE_WHEEL_JACKPOT_ANIMATION + 1;
        public const int SUBSTATE_WHEEL_CLEAN_UP = SUBSTATE_WHEEL_BLADE_CELEBRATION + 1;
        public const int SUBSTATE_WHEEL_UPGRADE = SUBSTATE_WHEEL_CLEAN_UP + 1;
        public const int SUBSTATE_WHEEL_END = SUBSTATE_WHEEL_UPGRADE + 1;
        

        /// <summary>
        /// Eighteen pick buttons, matching the eighteen COORDS_Pick_LuckyBag entries. Zero-based
        /// button b lines up with COORDS_Pick_LuckyBag_01 + b, so button 17 maps to 37.
        /// </summary>
        public const int PICKEM_BUTTON_COUNT = 18;

        /// <summary>
        /// Pick prizes are the five gems 0 to 4, ONE_PLUS_MULTIPLIER 5 and THREE_PLUS_FREE_SPINS 6,
        /// with PICKEM_PRIZE_COUNT 7.
        /// </summary>
        public const int PICKEM_PRIZE_YELLOW_GEM = 0;
        public const int PICKEM_PRIZE_GREEN_GEM = PICKEM_PRIZE_YELLOW_GEM + 1;
        public const int PICKEM_PRIZE_RED_GEM = PICKEM_PRIZE_GREEN_GEM + 1;
        public const int PICKEM_PRIZE_BLUE_GEM = PICKEM_PRIZE_RED_GEM + 1;
        public const int PICKEM_PRIZE_PURPLE_GEM = PICKEM_PRIZE_BLUE_GEM + 1;
        public const int PICKEM_PRIZE_ONE_PLUS_MULTIPLIER = PICKEM_PRIZE_PURPLE_GEM + 1;
        public const int PICKEM_PRIZE_THREE_PLUS_FREE_SPINS = PICKEM_PRIZE_ONE_PLUS_MULTIPLIER + 1;
        public const int PICKEM_PRIZE_COUNT = PICKEM_PRIZE_THREE_PLUS_FREE_SPINS + 1;

        /// <summary>
        /// Layer constants are literal numbers, not chained. Each one is a layer index within the
        /// asset group named by its prefix. The five jackpot tally-box layers run Mega 8 to Mini
        /// 12, so for a jackpot id the layer is 12 minus the id: JACKPOT_MAJOR 2 gives 10.
        /// </summary>
        public const int LAYERS_Bkg_BG_Background_GSTallyBox_Mega = 8;
        public const int LAYERS_Bkg_BG_Background_GSTallyBox_Grand = 9;
        public const int LAYERS_Bkg_BG_Background_GSTallyBox_Major = 10;
        public const int LAYERS_Bkg_BG_Background_GSTallyBox_Minor = 11;
        public const int LAYERS_Bkg_BG_Background_GSTallyBox_Mini = 12;
        /// <summary>
        /// Layer numbers repeat across groups; for example, 4 is used both here for the free-spin
        /// tally and for the winner background. Two equal layer values are only interchangeable
        /// when their prefixes name the same group.
        /// </summary>
        public const int LAYERS_Bkg_FreeGame_ATTACH_Bkg_FS_AllWinsAtX_Particle = 2;
        public const int LAYERS_Overlay_FreeSpinOverlay_FreeGameTally_51 = 4;
        public const int LAYERS_Overlay_FreeSpinOverlay_FreeGameTally_56 = 5;
        /// <summary>
        /// The four green wheel base layers are 0 to 3. The root_wheel_mini layer is a separate
        /// literal.
        /// </summary>
        public const int LAYERS_Wheel_Wheel_Green_WheelBase_01 = 0;
        public const int LAYERS_Wheel_Wheel_Green_WheelBase_02 = 1;
        public const int LAYERS_Wheel_Wheel_Green_WheelBase_03 = 2;
        public const int LAYERS_Wheel_Wheel_Green_WheelBase_04 = 3;
        public const int LAYERS_Wheel_Wheel_Green_root_wheel_mini = 45;
        public const int LAYERS_Overlay_Winner_Winner_GS_Background = 4;
        public const int LAYERS_Overlay_Winner_ATTACH_Winner_Tally = 5;
        public const int LAYERS_Overlay_Retrigger_ATTACH_Overlay_RetriggerExplosion = 0;
        /// <summary>
        /// The highlight group puts the shared tally-box highlight at 0, then Mega 1 down to Mini
        /// 5. For a jackpot id the highlight layer is 5 minus the id: JACKPOT_MINI 0 gives 5.
        /// </summary>
        public const int LAYERS_Overlay_TallyBox_Highlight_GSTallyBox = 0;
        public const int LAYERS_Overlay_TallyBox_Highlight_Mega = 1;
        public const int LAYERS_Overlay_TallyBox_Highlight_Grand = 2;
        public const int LAYERS_Overlay_TallyBox_Highlight_Major = 3;
        public const int LAYERS_Overlay_TallyBox_Highlight_Minor = 4;
        public const int LAYERS_Overlay_TallyBox_Highlight_Mini = 5;
        /// <summary>
        /// Coordinate ids form one chain from GameWindow 0 to COORDS_BigWin_FontRect 93, so
        /// COORDS_COUNT is 94. Any insertion renumbers everything after it.
        /// </summary>
        public const int COORDS_GameWindow = 0;
        public const int COORDS_ReelPlateRect = COORDS_GameWindow + 1;
        /// <summary>
        /// Reel frames sit at 2 to 6, so a zero-based reel r maps to COORDS_FRM_XX_Reel_01 + r;
        /// reel 2 gives 4.
        /// </summary>
        public const int COORDS_FRM_XX_Reel_01 = COORDS_ReelPlateRect + 1;
        public const int COORDS_FRM_XX_Reel_02 = COORDS_FRM_XX_Reel_01 + 1;
        public const int COORDS_FRM_XX_Reel_03 = COORDS_FRM_XX_Reel_02 + 1;
        public const int COORDS_FRM_XX_Reel_04 = COORDS_FRM_XX_Reel_03 + 1;
        public const int COORDS_FRM_XX_Reel_05 = COORDS_FRM_XX_Reel_04 + 1;
        /// <summary>
        /// The ALT reel frames follow at 7 to 11. They are a second set of five with the same reel
        /// order.
        /// </summary>
        public const int COORDS_FRM_XX_ALT_Reel_01 = COORDS_FRM_XX_Reel_05 + 1;
        public const int COORDS_FRM_XX_ALT_Reel_02 = COORDS_FRM_XX_ALT_Reel_01 + 1;
        public const int COORDS_FRM_XX_ALT_Reel_03 = COORDS_FRM_XX_ALT_Reel_02 + 1;
        public const int COORDS_FRM_XX_ALT_Reel_04 = COORDS_FRM_XX_ALT_Reel_03 + 1;
        public const int COORDS_FRM_XX_ALT_Reel_05 = COORDS_FRM_XX_ALT_Reel_04 + 1;
        public const int COORDS_BonusWheel_Center = COORDS_FRM_XX_ALT_Reel_05 + 1;
        public const int COORDS_Paychart_Rect = COORDS_BonusWheel_Center + 1;
        public const int COORDS_SymboRect = COORDS_Paychart_Rect + 1;
        /// <summary>
        /// The tallies run Mini 15 to Mega 19, in jackpot-id order, so COORDS_Mini_Tally plus a
        /// jackpot id gives its tally: JACKPOT_GRAND 3 gives 18.
        /// </summary>
        public const int COORDS_Mini_Tally = COORDS_SymboRect + 1;
        public const int COORDS_Minor_Tally = COORDS_Mini_Tally + 1;
        public const int COORDS_Major_Tally = COORDS_Minor_Tally + 1;
        public const int COORDS_Grand_Tally = COORDS_Major_Tally + 1;
        public const int COORDS_Mega_Tally = COORDS_Grand_Tally + 1;
        /// <summary>
        /// The lucky-bag positions occupy 20 to 37, one per pick button.
        /// </summary>
        public const int COORDS_Pick_LuckyBag_01 = COORDS_Mega_Tally + 1;
        public const int COORDS_Pick_LuckyBag_02 = COORDS_Pick_LuckyBag_01 + 1;
        public const int COORDS_Pick_LuckyBag_03 = COORDS_Pick_LuckyBag_02 + 1;
        public const int COORDS_Pick_LuckyBag_04 = COORDS_Pick_LuckyBag_03 + 1;
        public const int COORDS_Pick_LuckyBag_05 = COORDS_Pick_LuckyBag_04 + 1;
        public const int COORDS_Pick_LuckyBag_06 = COORDS_Pick_LuckyBag_05 + 1;
        public const int COORDS_Pick_LuckyBag_07 = COORDS_Pick_LuckyBag_06 + 1;
        public const int COORDS_Pick_LuckyBag_08 = COORDS_Pick_LuckyBag_07 + 1;
        public const int COORDS_Pick_LuckyBag_09 = COORDS_Pick_LuckyBag_08 + 1;
        public const int COORDS_Pick_LuckyBag_10 = COORDS_Pick_LuckyBag_09 + 1;
        public const int COORDS_Pick_LuckyBag_11 = COORDS_Pick_LuckyBag_10 + 1;
        public const int COORDS_Pick_LuckyBag_12 = COORDS_Pick_LuckyBag_11 + 1;
        public const int COORDS_Pick_LuckyBag_13 = COORDS_Pick_LuckyBag_12 + 1;
        public const int COORDS_Pick_LuckyBag_14 = COORDS_Pick_LuckyBag_13 + 1;
        public const int COORDS_Pick_LuckyBag_15 = COORDS_Pick_LuckyBag_14 + 1;
        public const int COORDS_Pick_LuckyBag_16 = COORDS_Pick_LuckyBag_15 + 1;
        public const int COORDS_Pick_LuckyBag_17 = COORDS_Pick_LuckyBag_16 + 1;
        public const int COORDS_Pick_LuckyBag_18 = COORDS_Pick_LuckyBag_17 + 1;
        /// <summary>
        /// The jewel slots hold three per colour in the order yellow, green, orange, blue, purple,
        /// spanning 38 to 52. Zero-based colour c and slot s give 38 + 3c + s, so blue (3), slot 1
        /// gives 48.
        /// </summary>
        public const int COORDS_Pick_YellowJewelSlot_01 = COORDS_Pick_LuckyBag_18 + 1;
        public const int COORDS_Pick_YellowJewelSlot_02 = COORDS_Pick_YellowJewelSlot_01 + 1;
        public const int COORDS_Pick_YellowJewelSlot_03 = COORDS_Pick_YellowJewelSlot_02 + 1;
        public const int COORDS_Pick_GreenJewelSlot_01 = COORDS_Pick_YellowJewelSlot_03 + 1;
        public const int COORDS_Pick_GreenJewelSlot_02 = COORDS_Pick_GreenJewelSlot_01 + 1;
        public const int COORDS_Pick_GreenJewelSlot_03 = COORDS_Pick_GreenJewelSlot_02 + 1;
        public const int COORDS_Pick_OrangeJewelSlot_01 = COORDS_Pick_GreenJewelSlot_03 + 1;
        public const int COORDS_Pick_OrangeJewelSlot_02 = COORDS_Pick_OrangeJewelSlot_01 + 1;
        public const int COORDS_Pick_OrangeJewelSlot_03 = COORDS_Pick_OrangeJewelSlot_02 + 1;
        public const int COORDS_Pick_BlueJewelSlot_01 = COORDS_Pick_OrangeJewelSlot_03 + 1;
        public const int COORDS_Pick_BlueJewelSlot_02 = COORDS_Pick_BlueJewelSlot_01 + 1;
        public const int COORDS_Pick_BlueJewelSlot_03 = COORDS_Pick_BlueJewelSlot_02 + 1;
        public const int COORDS_Pick_PurpleJewelSlot_01 = COORDS_Pick_BlueJewelSlot_03 + 1;
        public const int COORDS_Pick_PurpleJewelSlot_02 = COORDS_Pick_PurpleJewelSlot_01 + 1;
        public const int COORDS_Pick_PurpleJewelSlot_03 = COORDS_Pick_PurpleJewelSlot_02 + 1;
        /// <summary>
        /// The free-spin tally positions are 53 to 57 and the multiplier positions 58 to 62, five
        /// each. AddMultiplier (63) and AddFreeSpins (64) follow them.
        /// </summary>
        public const int COORDS_Pick_FreeSpinTally_01 = COORDS_Pick_PurpleJewelSlot_03 + 1;
        public const int COORDS_Pick_FreeSpinTally_02 = COORDS_Pick_FreeSpinTally_01 + 1;
        public const int COORDS_Pick_FreeSpinTally_03 = COORDS_Pick_FreeSpinTally_02 + 1;
        public const int COORDS_Pick_FreeSpinTally_04 = COORDS_Pick_FreeSpinTally_03 + 1;
        public const int COORDS_Pick_FreeSpinTally_05 = COORDS_Pick_FreeSpinTally_04 + 1;
        public const int COORDS_Pick_Multiplier_01 = COORDS_Pick_FreeSpinTally_05 + 1;
        public const int COORDS_Pick_Multiplier_02 = COORDS_Pick_Multiplier_01 + 1;
        public const int COORDS_Pick_Multiplier_03 = COORDS_Pick_Multiplier_02 + 1;
        public const int COORDS_Pick_Multiplier_04 = COORDS_Pick_Multiplier_03 + 1;
        public const int COORDS_Pick_Multiplier_05 = COORDS_Pick_Multiplier_04 + 1;
        public const int COORDS_Pick_AddMultiplier = COORDS_Pick_Multiplier_05 + 1;
        public const int COORDS_Pick_AddFreeSpins = COORDS_Pick_AddMultiplier + 1;
        /// <summary>
        /// The five jewel-slot shine positions take 65 to 69, one per jewel colour group above.
        /// </summary>
        public const int COORDS_Overlay_LuckyPickJewelSlotShine_01 = COORDS_Pick_AddFreeSpins + 1;
        public const int COORDS_Overlay_LuckyPickJewelSlotShine_02 = COORDS_Overlay_LuckyPickJewelSlotShine_01 + 1;
        public const int COORDS_Overlay_LuckyPickJewelSlotShine_03 = COORDS_Overlay_LuckyPickJewelSlotShine_02 + 1;
        public const int COORDS_Overlay_LuckyPickJewelSlotShine_04 = COORDS_Overlay_LuckyPickJewelSlotShine_03 + 1;
        public const int COORDS_Overlay_LuckyPickJewelSlotShine_05 = COORDS_Overlay_LuckyPickJewelSlotShine_04 + 1;
        /// <summary>
        /// The four coin-trigger slots on the bonus wheel are 70 to 73.
        /// </summary>
        public const int COORDS_BonusWheel_CoinTrigger_Slot_1 = COORDS_Overlay_LuckyPickJewelSlotShine_05 + 1;
        public const int COORDS_BonusWheel_CoinTrigger_Slot_2 = COORDS_BonusWheel_CoinTrigger_Slot_1 + 1;
        public const int COORDS_BonusWheel_CoinTrigger_Slot_3 = COORDS_BonusWheel_CoinTrigger_Slot_2 + 1;
        public const int COORDS_BonusWheel_CoinTrigger_Slot_4 = COORDS_BonusWheel_CoinTrigger_Slot_3 + 1;
        public const int COORDS_Overlay_FreeSpinOverlay = COORDS_BonusWheel_CoinTrigger_Slot_4 + 1;
        public const int COORDS_FG_SpinMultiplier = COORDS_Overlay_FreeSpinOverlay + 1;
        public const int COORDS_FG_BonusRemainTally = COORDS_FG_SpinMultiplier + 1;
        /// <summary>
        /// The tally boxes run Mini 77 to Mega 81, again in jackpot-id order, so
        /// COORDS_Mini_TallyBox + id works the same way as the tallies.
        /// </summary>
        public const int COORDS_Mini_TallyBox = COORDS_FG_BonusRemainTally + 1;
        public const int COORDS_Minor_TallyBox = COORDS_Mini_TallyBox + 1;
        public const int COORDS_Major_TallyBox = COORDS_Minor_TallyBox + 1;
        public const int COORDS_Grand_TallyBox = COORDS_Major_TallyBox + 1;
        public const int COORDS_Mega_TallyBox = COORDS_Grand_TallyBox + 1;
        /// <summary>
        /// Coin-to-frame positions come in groups of one, two, three and four coins, ten in all (82
        /// to 91). The group for n coins starts at 82 + n(n - 1) / 2: one coin at 82, two at 83,
        /// three at 85, four at 88.
        /// </summary>
        public const int COORDS_BonusWheel_CoinToFrame_Single_1 = COORDS_Mega_TallyBox + 1;
        public const int COORDS_BonusWheel_CoinToFrame_Double_1 = COORDS_BonusWheel_CoinToFrame_Single_1 + 1;
        public const int COORDS_BonusWheel_CoinToFrame_Double_2 = COORDS_BonusWheel_CoinToFrame_Double_1 + 1;
        public const int COORDS_BonusWheel_CoinToFrame_Triple_1 = COORDS_BonusWheel_CoinToFrame_Double_2 + 1;
        public const int COORDS_BonusWheel_CoinToFrame_Triple_2 = COORDS_BonusWheel_CoinToFrame_Triple_1 + 1;
        public const int COORDS_BonusWheel_CoinToFrame_Triple_3 = COORDS_BonusWheel_CoinToFrame_Triple_2 + 1;
        public const int COORDS_BonusWheel_CoinToFrame_Quad_1 = COORDS_BonusWheel_CoinToFrame_Triple_3 + 1;
        public const int COORDS_BonusWheel_CoinToFrame_Quad_2 = COORDS_BonusWheel_CoinToFrame_Quad_1 + 1;
        public const int COORDS_BonusWheel_CoinToFrame_Quad_3 = COORDS_BonusWheel_CoinToFrame_Quad_2 + 1;
        public const int COORDS_BonusWheel_CoinToFrame_Quad_4 = COORDS_BonusWheel_CoinToFrame_Quad_3 + 1;
        public const int COORDS_Winner_Tally = COORDS_BonusWheel_CoinToFrame_Quad_4 + 1;
        public const int COORDS_BigWin_FontRect = COORDS_Winner_Tally + 1;
        /// <summary>
        /// COORDS_COUNT is 94, one past COORDS_BigWin_FontRect at 93.
        /// </summary>
        public const int COORDS_COUNT = COORDS_BigWin_FontRect + 1;

    }
}
