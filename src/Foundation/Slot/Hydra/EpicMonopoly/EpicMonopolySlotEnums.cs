/*
 * Holds the Epic Monopoly game's integer codes as compile-time constants in one static class:
 * symbol ids, reel-set indexes, bonus and award codes, per-feature state numbers, animation layer
 * slots and a dense table of screen-coordinate indexes. Nothing here runs. Other code works with
 * plain ints that it compares against these names. Most *_COUNT entries equal one past the highest
 * index in their group. Groups reuse small values freely, for example 0 to 8 for several pick-game
 * state machines, so a number means something only alongside the group it came from. Award,
 * card-modifier and pick-again codes are negative, while credit amounts such as CREDITS are
 * positive.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
  /// <summary>
  /// Define the Epic Monopoly slot enums
  /// </summary>
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
  public static class EpicMonopolySlotEnums
  {
    #region Constants

    /// <summary>
    /// Base Game 16 symbols (0-15)
    /// </summary>
    public const int SYMBOL_WILD = 0;
    /// <summary>
    /// Symbol ids are contiguous from 0, so each can serve directly as an index. The four lettered
    /// wilds sit at 12 to 15, after BONUS, rather than next to SYMBOL_WILD.
    /// </summary>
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
    public const int SYMBOL_BONUS = 11;
    public const int SYMBOL_WILD_A = 12;
    public const int SYMBOL_WILD_B = 13;
    public const int SYMBOL_WILD_C = 14;
    public const int SYMBOL_WILD_D = 15;
    /// <summary>
    /// SYMBOL_COUNT is one past SYMBOL_WILD_D, so a new symbol would take 16 and this count would
    /// rise to 17.
    /// </summary>
    public const int SYMBOL_COUNT = 16;

    /// <summary>
    /// Five reel-set indexes, 0 to 4, with REEL_SET_COUNT one past the last.
    /// </summary>
    public const int REEL_SET_MAIN = 0;
    public const int REEL_SET_FREE = 1;
    public const int REEL_SET_TOP = 2;
    public const int REEL_SET_MID = 3;
    public const int REEL_SET_BOT = 4;
    public const int REEL_SET_COUNT = 5;

    /// <summary>
    /// EPIC_NONE is 0, the default value of an int, so an int field that was never assigned reads
    /// as no epic feature.
    /// </summary>
    public const int EPIC_NONE = 0;
    public const int EPIC_WILD_REELS = 1;
    public const int EPIC_MONOPOLY_MONEY = 2;
    public const int EPIC_RANDOM = 3;

    /// <summary>
    /// Bonus indexes run 0 to 5, and BONUS_COUNT is their size.
    /// </summary>
    public const int BONUS_EPIC_WHEEL = 0;
    public const int BONUS_EPIC_CHANCE = 1;
    public const int BONUS_AROUND_THE_BOARD = 2;
    public const int BONUS_PAYOUT = 3;
    public const int BONUS_FREE_SPINS = 4;
    public const int BONUS_FREE_SPINS_INTRO = 5;
    public const int BONUS_COUNT = 6;

    /// <summary>
    /// These bonus codes start at 93, far above BONUS_COUNT, so none of them falls in the index
    /// range 0 to BONUS_COUNT - 1.
    /// </summary>
    public const int BONUS_TRANS_IN = 93;
    public const int BONUS_TRANS_OUT = 94;
    public const int BONUS_RETRIGGER = 95;
    public const int BONUS_TALLY = 96;
    public const int BONUS_CLICK_TO_CONTINUE = 97;
    public const int BONUS_FIVE_OF_A_KIND = 98;
    public const int BONUS_AFTER_TRANSITION = 99;

    // Loader Enums
    public const int LOADER_REMOVABLES = 0;
    /// <summary>
    /// Loader ids run 0 to 2, and there is no count constant for them.
    /// </summary>
    public const int LOADER_PAYCHARTS = 1;
    public const int LOADER_BOARD = 2;


    /// <summary>
    /// Float forms of 0 and 1, plus a 2048 by 1152 reference resolution, which is a 16:9 ratio
    /// (2048 / 128 = 16, 1152 / 128 = 9).
    /// </summary>
    public const float _FLOAT_ZERO = 0f;
    public const float _FLOAT_ONE = 1f;
    public const float _FLOAT_HD_SCREEN_WIDTH = 2048f;
    public const float _FLOAT_HD_SCREEN_HEIGHT = 1152f;
    /// <summary>
    /// NUM_OF_REELS equals the five Reel entries in each COORDS_Set group and the five
    /// COORDS_FSReel entries.
    /// </summary>
    public const int NUM_OF_REELS = 5;
    /// <summary>
    /// Pick-again codes are negative, like the award codes below, and equal none of them.
    /// </summary>
    public const int PICK_AGAIN_2X_LOW = -201;
    public const int PICK_AGAIN_2X_HIGH = -202;

    //award types
    public const int EPIC_CHANCE = -1000;
    /// <summary>
    /// Award codes carry their amount. Free-spin awards are the negated spin count, as in
    /// FREE_SPINS_10 = -10. Roll awards are -(100 + rolls), so ROLLS_5 = -105 and ROLLS_10 = -110.
    /// EPIC_CHANCE sits at -1000, outside both patterns. CREDITS is positive and has the same value
    /// as EPIC_CHANCE_PRIZE_CREDITS_200.
    /// </summary>
    public const int FREE_SPINS_5 = -5;
    public const int ROLLS_10 = -110;
    public const int FREE_SPINS_10 = -10;
    public const int ROLLS_2 = -102;
    public const int FREE_SPINS_25 = -25;
    public const int CREDITS = 200;
    public const int ROLLS_5 = -105;

    /// <summary>
    /// Board states run 0 to 7, and there is no count entry for them.
    /// </summary>
    public const int BOARD_STATE_INITIAL_ANIMS = 0;
    public const int BOARD_STATE_WAITING_FOR_INPUT = 1;
    public const int BOARD_STATE_MONOPOLY_MOVEMENT = 2;
    public const int BOARD_STATE_TRANSITION_INTO_BOARD_SPOT = 3;
    public const int BOARD_STATE_WAITING_FOR_SPOT_TO_COMPLETE = 4;
    public const int BOARD_STATE_FINISHED_SPOT = 5;
    public const int BOARD_STATE_TALLY = 6;
    public const int BOARD_STATE_TRANS_OUT = 7;

    /// <summary>
    /// Animation ids 0 to 4 for the board character.
    /// </summary>
    public const int BOARD_MONOPOLY_ANIM_WALK = 0;
    public const int BOARD_MONOPOLY_ANIM_RUN = 1;
    public const int BOARD_MONOPOLY_ANIM_IDLE = 2;
    public const int BOARD_MONOPOLY_ANIM_LOOK_UP = 3;
    public const int BOARD_MONOPOLY_ANIM_LOOK_UP_AND_CLAP = 4;

    /// <summary>
    /// Board spot types run 0 to 9. The BOARD_PROPERTY_n constants reuse 1 to 9, the same values as
    /// COMMUNITY_CHEST through GO_TO_JAIL, so an int holding one of these must be read knowing
    /// which set it belongs to.
    /// </summary>
    public const int BOARD_GO = 0;
    public const int BOARD_COMMUNITY_CHEST = 1;
    public const int BOARD_TAX = 2;
    public const int BOARD_RAIL_ROAD = 3;
    public const int BOARD_CHANCE = 4;
    public const int BOARD_JAIL = 5;
    public const int BOARD_ELECTRIC_COMPANY = 6;
    public const int BOARD_FREE_PARKING = 7;
    public const int BOARD_WATER_WORKS = 8;
    public const int BOARD_GO_TO_JAIL = 9;
    public const int BOARD_PROPERTY_1 = 1;
    public const int BOARD_PROPERTY_2 = 2;
    public const int BOARD_PROPERTY_3 = 3;
    public const int BOARD_PROPERTY_4 = 4;
    public const int BOARD_PROPERTY_5 = 5;
    public const int BOARD_PROPERTY_6 = 6;
    public const int BOARD_PROPERTY_7 = 7;
    public const int BOARD_PROPERTY_8 = 8;
    public const int BOARD_PROPERTY_9 = 9;

    /// <summary>
    /// Layer slot indexes for the special-award animation. The COUNT entry is one past the last
    /// slot.
    /// </summary>
    public const int SPECIAL_AWARDS_LAYERS_BBAwardPanel = 0;
    public const int SPECIAL_AWARDS_LAYERS_ATTACH_BBAward = 1;
    public const int SPECIAL_AWARDS_LAYERS_ATTACH_BBAwardFontRect = 2;
    public const int SPECIAL_AWARDS_LAYERS_BBAwardPanelBright = 3;
    public const int SPECIAL_AWARDS_LAYERS_COUNT = 4;

    public const int RETRIGGER_LAYERS_ATTACH_RetriggerNumber = 1;

    /// <summary>
    /// Card modifiers are zero or negative, from CARD_MODIFIER_NONE = 0 down to -6. Because NONE is
    /// 0, an unassigned int reads as no modifier.
    /// </summary>
    public const int CARD_MODIFIER_GOTO_JAIL = -6;
    public const int CARD_MODIFIER_GO_PASSED = -5;
    public const int CARD_MODIFIER_CHANCE_SPECIAL = -4;
    public const int CARD_MODIFIER_EXTRA_ROLL = -3;
    public const int CARD_MODIFIER_MULT_PICK_AGAIN = -2;
    public const int CARD_MODIFIER_AWARD_ALL = -1;
    public const int CARD_MODIFIER_NONE = 0;
    /// <summary>
    /// Chance destinations are indexes 0 to 2.
    /// </summary>
    public const int CHANCE_GOTO_UTIL = 0;
    public const int CHANCE_GOTO_BOARDWALK = 1;
    public const int CHANCE_GOTO_RAILROAD = 2;
    /// <summary>
    /// Each pick count matches the number of coordinate entries for that screen: three
    /// COORDS_CCButton entries, four COORDS_RRName and four COORDS_RRReveal entries, and three
    /// water-works buttons (left, middle, right).
    /// </summary>
    public const int BOARD_COMMUNITY_CHEST_PICK_COUNT = 3;
    public const int BOARD_RAIL_ROAD_PICK_COUNT = 4;
    public const int BOARD_CHANCE_PICK_COUNT = 3;
    public const int BOARD_WATER_WORKS_PICK_COUNT = 3;

    /// <summary>
    /// Wild-reels feature states 0 to 7, with no count entry.
    /// </summary>
    public const int WILD_REELS_STATE_INITIAL = 0;
    public const int WILD_REELS_STATE_MR_MONO_APPEARS = 1;
    public const int WILD_REELS_STATE_WILDS_APPEAR = 2;
    public const int WILD_REELS_STATE_MR_MONO_PULLS_AGAIN = 3;
    public const int WILD_REELS_STATE_WILDS_APPEAR_ON_MAIN_SET = 4;
    public const int WILD_REELS_STATE_END = 5;
    public const int WILD_REELS_STATE_SET_SYMBOL_TYPES = 6;
    public const int WILD_REELS_STATE_LIMBO = 7;

    /// <summary>
    /// Epic wheel states 0 to 4.
    /// </summary>
    public const int EPIC_WHEEL_INITIAL_FADE = 0;
    public const int EPIC_WHEEL_SPINNING = 1;
    public const int EPIC_WHEEL_TRANS_OUT = 2;
    public const int EPIC_WHEEL_WAIT_FOREVER = 3;
    public const int EPIC_WHEEL_DONE = 4;

    /// <summary>
    /// Epic payout states 0 to 2.
    /// </summary>
    public const int EPIC_PAYOUT_WAIT_FOR_LOADING = 0;
    public const int EPIC_PAYOUT_INITIAL_ANIMS = 1;
    public const int EPIC_PAYOUT_FINAL_ANIMS = 2;

    /// <summary>
    /// Jail states 0 to 5.
    /// </summary>
    public const int JAIL_STATE_INITIAL = 0;
    public const int JAIL_STATE_CLOSE_BARS = 1;
    public const int JAIL_STATE_WAIT = 2;
    public const int JAIL_STATE_OPEN_BARS = 3;
    public const int JAIL_STATE_LEAVE = 4;
    public const int JAIL_STATE_LIMBO = 5;

    /// <summary>
    /// Each LAYERS_WW group indexes the layers of one water-works animation. Each group restarts at
    /// 0 and ends with its own COUNT.
    /// </summary>
    public const int LAYERS_WWGrey_WWGreyRight = 0;
    public const int LAYERS_WWGrey_ATTACH_WWPrize = 1;
    public const int LAYERS_WWGrey_ATTACH_WWFontRect = 2;
    public const int LAYERS_WWGrey_COUNT = 3;

    public const int LAYERS_WWSelect_WWFaucetMaskTop = 0;
    public const int LAYERS_WWSelect_WWFaucetMaskBottom = 1;
    public const int LAYERS_WWSelect_WWWinMeter = 2;
    public const int LAYERS_WWSelect_ATTACH_LensFlare = 3;
    public const int LAYERS_WWSelect_ATTACH_WWPrize = 4;
    public const int LAYERS_WWSelect_ATTACH_WWFontRect = 5;
    public const int LAYERS_WWSelect_COUNT = 6;

    public const int LAYERS_WWNumbersFall_ATTACH_WWFaucetFontRect1 = 0;
    public const int LAYERS_WWNumbersFall_ATTACH_WWFaucetFontRect2 = 1;
    public const int LAYERS_WWNumbersFall_COUNT = 2;

    /// <summary>
    /// Index positions in a two-entry prize record: slot 0 holds the value and slot 1 the type.
    /// </summary>
    public const int ATB_MATH_PRIZE_VALUE = 0;
    public const int ATB_MATH_PRIZE_TYPE = 1;

    /// <summary>
    /// Railroad pick states 0 to 8. The property and epic chance pick games below give the same
    /// numbers to the steps with the same names.
    /// </summary>
    public const int RR_STATE_INITIAL = 0;
    public const int RR_STATE_PLAY_INTRO = 1;
    public const int RR_STATE_ACTIVATE_BUTTONS = 2;
    public const int RR_STATE_WAIT_FOR_PICK = 3;
    public const int RR_STATE_SHOW_PICKED = 4;
    public const int RR_STATE_SHOW_GREY = 5;
    public const int RR_STATE_PLAY_OUTRO = 6;
    public const int RR_STATE_PAY_AND_LEAVE = 7;
    public const int RR_STATE_LIMBO = 8;

    /// <summary>
    /// Two layer groups share the LAYERS_RRParticleBG prefix and both start at 0. COUNT belongs to
    /// the reveal group and COUNT2 to the sparkle group.
    /// </summary>
    public const int LAYERS_RRParticleBG_ATTACH_RRReveal = 0;
    public const int LAYERS_RRParticleBG_ATTACH_RRReveal_FontRect = 1;
    public const int LAYERS_RRParticleBG_COUNT = 2;

    public const int LAYERS_RRParticleBG_ATTACH_RRSparkleEFX = 0;
    public const int LAYERS_RRParticleBG_COUNT2 = 1;

    /// <summary>
    /// ECIntro and ECEnd have the same slot layout and differ only in what attaches at slot 1.
    /// </summary>
    public const int ECIntro_ATTACH_ECWheel = 0;
    public const int ECIntro_ATTACH_ScottyTrot = 1;
    public const int ECIntro_ECMrMBlink = 2;
    public const int ECIntro_ATTACH_LightbulbGlow = 3;
    public const int ECIntro_COUNT = 4;

    public const int ECEnd_ATTACH_ECWheel = 0;
    public const int ECEnd_ATTACH_ScottyFlip = 1;
    public const int ECEnd_ECMrMBlink = 2;
    public const int ECEnd_ATTACH_LightbulbGlow = 3;
    public const int ECEnd_COUNT = 4;


    /// <summary>
    /// Community chest card layer groups, each numbered from 0 with its own COUNT. Enter, Idle and
    /// Reveal put the shadow at slot 0.
    /// </summary>
    public const int LAYERS_CCCardEnter_CCCardShadow = 0;
    public const int LAYERS_CCCardEnter_ATTACH_CCCardBack = 1;
    public const int LAYERS_CCCardEnter_COUNT = 2;

    public const int LAYERS_CCCardIdle_CCCardShadow = 0;
    public const int LAYERS_CCCardIdle_ATTACH_CCCardBack = 1;
    public const int LAYERS_CCCardIdle_ATTACH_CCCardHighlightEFX_1 = 2;
    public const int LAYERS_CCCardIdle_ATTACH_CCCardHighlightEFX_2 = 3;
    public const int LAYERS_CCCardIdle_COUNT = 4;

    public const int LAYERS_CCCardLoser_ATTACH_CCCardRevealAEComp = 0;
    public const int LAYERS_CCCardLoser_ATTACH_CCCardIdleAEComp = 1;
    public const int LAYERS_CCCardLoser_COUNT = 2;

    public const int LAYERS_CCCardReveal_CCCardShadow = 0;
    public const int LAYERS_CCCardReveal_ATTACH_CCCard = 1;
    public const int LAYERS_CCCardReveal_ATTACH_CCCardFontRect = 2;
    public const int LAYERS_CCCardReveal_COUNT = 3;

    public const int LAYERS_CCCardWinner_ATTACH_CCCardRevealAEComp = 0;
    public const int LAYERS_CCCardWinner_ATTACH_CCCardIdleAEComp = 1;
    public const int LAYERS_CCCardWinner_COUNT = 2;

    /// <summary>
    /// Eight property colors, 0 to 7, with no count entry.
    /// </summary>
    public const int PROPERTY_COLOR_BROWN = 0;
    public const int PROPERTY_COLOR_LIGHT_BLUE = 1;
    public const int PROPERTY_COLOR_MAGENTA = 2;
    public const int PROPERTY_COLOR_ORANGE = 3;
    public const int PROPERTY_COLOR_RED = 4;
    public const int PROPERTY_COLOR_YELLOW = 5;
    public const int PROPERTY_COLOR_GREEN = 6;
    public const int PROPERTY_COLOR_BLUE = 7;

    public const int PROPERTY_STATE_INITIAL = 0;
    public const int PROPERTY_STATE_PLAY_INTRO = 1;
    public const int PROPERTY_STATE_ACTIVATE_BUTTONS = 2;
    public const int PROPERTY_STATE_WAIT_FOR_PICK = 3;
    public const int PROPERTY_STATE_SHOW_PICKED = 4;
    public const int PROPERTY_STATE_SHOW_GREY = 5;
    public const int PROPERTY_STATE_PLAY_OUTRO = 6;
    public const int PROPERTY_STATE_PAY_AND_LEAVE = 7;
    public const int PROPERTY_STATE_LIMBO = 8;
    /// <summary>
    /// Five properties in the property pick game, matching the five COORDS_PropertyCard entries
    /// (140 to 144).
    /// </summary>
    public const int NUM_OF_PROPERTIES_IN_PROPERTY_PICKEM = 5;

    /// <summary>
    /// Property pick card layers. Both groups put the shadow at slot 0 but place the color
    /// attachment at different slots (2 and 3).
    /// </summary>
    public const int LAYERS_PPCardReveal_PPCardShadow = 0;
    public const int LAYERS_PPCardReveal_PPCardReveal = 1;
    public const int LAYERS_PPCardReveal_ATTACH_PPColor = 2;
    public const int LAYERS_PPCardReveal_ATTACH_PPPrize = 3;
    public const int LAYERS_PPCardReveal_ATTACH_PPFontRect = 4;
    public const int LAYERS_PPCardReveal_COUNT = 5;

    public const int LAYERS_PPCardLoop_PPCardShadow = 0;
    public const int LAYERS_PPCardLoop_PPCardBack = 1;
    public const int LAYERS_PPCardLoop_PPPickMe = 2;
    public const int LAYERS_PPCardLoop_ATTACH_PPColor = 3;
    public const int LAYERS_PPCardLoop_COUNT = 4;

    public const int EPIC_CHANCE_STATE_INITIAL = 0;
    public const int EPIC_CHANCE_STATE_PLAY_INTRO = 1;
    public const int EPIC_CHANCE_STATE_ACTIVATE_BUTTONS = 2;
    public const int EPIC_CHANCE_STATE_WAIT_FOR_PICK = 3;
    public const int EPIC_CHANCE_STATE_SHOW_PICKED = 4;
    public const int EPIC_CHANCE_STATE_SHOW_GREY = 5;
    public const int EPIC_CHANCE_STATE_PLAY_OUTRO = 6;
    public const int EPIC_CHANCE_STATE_PAY_AND_LEAVE = 7;
    public const int EPIC_CHANCE_STATE_LIMBO = 8;

    /// <summary>
    /// Each prize constant equals the amount it names: credit prizes of 200, 300 and 500, and
    /// multipliers of 2, 3 and 5.
    /// </summary>
    public const int EPIC_CHANCE_PRIZE_CREDITS_200 = 200;
    public const int EPIC_CHANCE_PRIZE_CREDITS_300 = 300;
    public const int EPIC_CHANCE_PRIZE_CREDITS_500 = 500;
    public const int EPIC_CHANCE_PRIZE_MULTIPLIER_2X = 2;
    public const int EPIC_CHANCE_PRIZE_MULTIPLIER_3X = 3;
    public const int EPIC_CHANCE_PRIZE_MULTIPLIER_5X = 5;

    /// <summary>
    /// Tile indexes 0 to 3 for the chance prize kinds.
    /// </summary>
    public const int TILEMAP_CHANCE_PRIZES_DICE = 0;
    public const int TILEMAP_CHANCE_PRIZES_FS = 1;
    public const int TILEMAP_CHANCE_PRIZES_MULTI = 2;
    public const int TILEMAP_CHANCE_PRIZES_CREDS = 3;

    /// <summary>
    /// Five chance cards, matching COORDS_EpicChanceCard1 to 5 (104 to 108).
    /// </summary>
    public const int TOTAL_CHANCE_CARDS = 5;

    /// <summary>
    /// Winning chance card layer slots 0 to 4.
    /// </summary>
    public const int LAYERS_WinningCard_ATTACH_ChanceCard = 0;
    public const int LAYERS_WinningCard_ATTACH_EpicChanceCardFontRect = 1;
    public const int LAYERS_WinningCard_ChanceCardBack = 2;
    public const int LAYERS_WinningCard_ChanceCardReveal = 3;
    public const int LAYERS_WinningCard_ChanceCardRevealFlash = 4;
    public const int LAYERS_WinningCard_COUNT = 5;

    public const int LAYERS_ChanceCardsEnter_ATTACH_EpicChanceWinningCardAECompData1 = 0;
    public const int LAYERS_ChanceCardsEnter_ATTACH_EpicChanceWinningCardAECompData2 = 1;
    public const int LAYERS_ChanceCardsEnter_ATTACH_EpicChanceWinningCardAECompData3 = 2;
    public const int LAYERS_ChanceCardsEnter_ATTACH_EpicChanceWinningCardAECompData4 = 3;
    public const int LAYERS_ChanceCardsEnter_ATTACH_EpicChanceWinningCardAECompData5 = 4;
    public const int LAYERS_ChanceCardsEnter_ChanceCardReveal = 5;
    public const int LAYERS_ChanceCardsEnter_COUNT = 10;

    /// <summary>
    /// Losing cards use the same slots 0 to 2 as the winning card layout. Slot 3 holds the grey
    /// reveal, and there is no flash slot.
    /// </summary>
    public const int LAYERS_LosingCard_ATTACH_ChanceCard = 0;
    public const int LAYERS_LosingCard_ATTACH_EpicChanceCardFontRect = 1;
    public const int LAYERS_LosingCard_ChanceCardBack = 2;
    public const int LAYERS_LosingCard_ChanceCardRevealGrey = 3;
    public const int LAYERS_LosingCard_COUNT = 4;


    // Enum types used in the slot (BASE GAME -- BACKGROUND COORDS, BASE, and MESSAGE BAR COORDS)
    public const int COORDS_Reelplate = 0;
    /// <summary>
    /// Coordinate indexes run without gaps from 0 up to COORDS_COUNT - 1 in this order, so
    /// inserting one entry shifts every later value by one.
    /// </summary>
    public const int COORDS_Logo = 1;
    public const int COORDS_Infotext = 2;
    public const int COORDS_Reelframe1 = 3;
    public const int COORDS_Reelframe2 = 4;
    public const int COORDS_Reelframe3 = 5;
    public const int COORDS_Reelframe4 = 6;
    /// <summary>
    /// Reel coordinates for the four base sets follow 7 + (set - 1) * 5 + (reel - 1). For example,
    /// set 3, reel 2 gives 7 + 10 + 1 = 18.
    /// </summary>
    public const int COORDS_Set1Reel1 = 7;
    public const int COORDS_Set1Reel2 = 8;
    public const int COORDS_Set1Reel3 = 9;
    public const int COORDS_Set1Reel4 = 10;
    public const int COORDS_Set1Reel5 = 11;
    public const int COORDS_Set2Reel1 = 12;
    public const int COORDS_Set2Reel2 = 13;
    public const int COORDS_Set2Reel3 = 14;
    public const int COORDS_Set2Reel4 = 15;
    public const int COORDS_Set2Reel5 = 16;
    public const int COORDS_Set3Reel1 = 17;
    public const int COORDS_Set3Reel2 = 18;
    public const int COORDS_Set3Reel3 = 19;
    public const int COORDS_Set3Reel4 = 20;
    public const int COORDS_Set3Reel5 = 21;
    public const int COORDS_Set4Reel1 = 22;
    public const int COORDS_Set4Reel2 = 23;
    public const int COORDS_Set4Reel3 = 24;
    public const int COORDS_Set4Reel4 = 25;
    public const int COORDS_Set4Reel5 = 26;
    public const int COORDS_LargeSymbol = 27;
    public const int COORDS_SmallSymbol = 28;
    /// <summary>
    /// Multiplier font rects exist only for reel sets 2 to 4.
    /// </summary>
    public const int COORDS_Reelset2Multiplier_FontRect = 29;
    public const int COORDS_Reelset3Multiplier_FontRect = 30;
    public const int COORDS_Reelset4Multiplier_FontRect = 31;
    public const int COORDS_TwentyLinesTag1 = 32;
    public const int COORDS_TwentyLinesTag2 = 33;
    public const int COORDS_TwentyLinesTag3 = 34;
    public const int COORDS_TwentyLinesTag4 = 35;
    public const int COORDS_LinePays_FontRect1 = 36;
    public const int COORDS_LinePays_FontRect2 = 37;
    public const int COORDS_LinePays_FontRect3 = 38;
    public const int COORDS_LinePays_FontRect4 = 39;

    // Enum types used in the slot (FS -- BACKGROUND COORDS, FS, and MESSAGE BAR COORDS)
    public const int COORDS_FSReelframe = 40;
    /// <summary>
    /// The five free-spin reels take 41 to 45, directly after the single free-spin frame at 40.
    /// </summary>
    public const int COORDS_FSReel1 = 41;
    public const int COORDS_FSReel2 = 42;
    public const int COORDS_FSReel3 = 43;
    public const int COORDS_FSReel4 = 44;
    public const int COORDS_FSReel5 = 45;
    public const int COORDS_FSSymbol = 46;
    public const int COORDS_FSMultiplierText = 47;
    public const int COORDS_FSMultiplier_FontRect = 48;

    public const int COORDS_Wheel = 49;
    public const int COORDS_WheelPointer = 50;
    public const int COORDS_SpinWheelBanner = 51;
    /// <summary>
    /// Help entries run from page 12 down to page 1, so a higher help number has a lower index. The
    /// number of lettered parts per page varies from two to five.
    /// </summary>
    public const int COORDS_HelpBG = 52;
    public const int COORDS_Help12D = 53;
    public const int COORDS_Help12C = 54;
    public const int COORDS_Help12B = 55;
    public const int COORDS_Help12A = 56;
    public const int COORDS_Help11D = 57;
    public const int COORDS_Help11C = 58;
    public const int COORDS_Help11B = 59;
    public const int COORDS_Help11A = 60;
    public const int COORDS_Help10E = 61;
    public const int COORDS_Help10D = 62;
    public const int COORDS_Help10C = 63;
    public const int COORDS_Help10B = 64;
    public const int COORDS_Help10A = 65;
    public const int COORDS_Help9D = 66;
    public const int COORDS_Help9C = 67;
    public const int COORDS_Help9B = 68;
    public const int COORDS_Help9A = 69;
    public const int COORDS_Help8B = 70;
    public const int COORDS_Help8A = 71;
    public const int COORDS_Help7D = 72;
    public const int COORDS_Help7C = 73;
    public const int COORDS_Help7B = 74;
    public const int COORDS_Help7A = 75;
    public const int COORDS_Help6C = 76;
    public const int COORDS_Help6B = 77;
    public const int COORDS_Help6A = 78;
    public const int COORDS_Help5B = 79;
    public const int COORDS_Help5A = 80;
    public const int COORDS_Help4E = 81;
    public const int COORDS_Help4D = 82;
    public const int COORDS_Help4C = 83;
    public const int COORDS_Help4B = 84;
    public const int COORDS_Help4A = 85;
    public const int COORDS_Help3D = 86;
    public const int COORDS_Help3C = 87;
    public const int COORDS_Help3B = 88;
    public const int COORDS_Help3A = 89;
    public const int COORDS_Help2E = 90;
    public const int COORDS_Help2D = 91;
    public const int COORDS_Help2C = 92;
    public const int COORDS_Help2B = 93;
    public const int COORDS_Help2A = 94;
    public const int COORDS_Help1E = 95;
    public const int COORDS_Help1D = 96;
    public const int COORDS_Help1C = 97;
    public const int COORDS_Help1B = 98;
    public const int COORDS_Help1A = 99;
    public const int COORDS_HelpOBDERELLogo = 100;
    public const int COORDS_HelpEMLogo = 101;
    public const int COORDS_Loading = 102;
    public const int COORDS_BigWinText = 103;
    /// <summary>
    /// Five chance card positions share one font rect entry, at 109.
    /// </summary>
    public const int COORDS_EpicChanceCard1 = 104;
    public const int COORDS_EpicChanceCard2 = 105;
    public const int COORDS_EpicChanceCard3 = 106;
    public const int COORDS_EpicChanceCard4 = 107;
    public const int COORDS_EpicChanceCard5 = 108;
    public const int COORDS_EpicChanceCardFontRect = 109;
    public const int COORDS_PickChanceCardText = 110;
    public const int COORDS_Tally_FontRect = 111;
    public const int COORDS_Board_FullSize = 112;
    public const int COORDS_Board_HalfSize = 113;
    /// <summary>
    /// Eleven board square coordinates, 114 to 124, are separate from the ten BOARD_ spot type
    /// values.
    /// </summary>
    public const int COORDS_BoardSquare1 = 114;
    public const int COORDS_BoardSquare2 = 115;
    public const int COORDS_BoardSquare3 = 116;
    public const int COORDS_BoardSquare4 = 117;
    public const int COORDS_BoardSquare5 = 118;
    public const int COORDS_BoardSquare6 = 119;
    public const int COORDS_BoardSquare7 = 120;
    public const int COORDS_BoardSquare8 = 121;
    public const int COORDS_BoardSquare9 = 122;
    public const int COORDS_BoardSquare10 = 123;
    public const int COORDS_BoardSquare11 = 124;
    public const int COORDS_BoardInterior = 125;
    public const int COORDS_TapToRoll = 126;
    public const int COORDS_RollsRemaining = 127;
    public const int COORDS_RollsRemaining_FontRect = 128;
    public const int COORDS_RailroadBG = 129;
    public const int COORDS_RRName_01 = 130;
    public const int COORDS_RRName_02 = 131;
    public const int COORDS_RRName_03 = 132;
    public const int COORDS_RRName_04 = 133;
    public const int COORDS_RRReveal1 = 134;
    public const int COORDS_RRReveal2 = 135;
    public const int COORDS_RRReveal3 = 136;
    public const int COORDS_RRReveal4 = 137;
    public const int COORDS_RRReveal_FontRect = 138;
    public const int COORDS_RRPickText = 139;
    public const int COORDS_PropertyCard1 = 140;
    public const int COORDS_PropertyCard2 = 141;
    public const int COORDS_PropertyCard3 = 142;
    public const int COORDS_PropertyCard4 = 143;
    public const int COORDS_PropertyCard5 = 144;
    public const int COORDS_PPFontRect = 145;
    public const int COORDS_BBAwardFontRect = 146;
    public const int COORDS_WaterWorksBG = 147;
    public const int COORDS_WWButtonLeft = 148;
    public const int COORDS_WWButtonMiddle = 149;
    public const int COORDS_WWButtonRight = 150;
    public const int COORDS_WWFontRect = 151;
    public const int COORDS_WWFaucetFontRect = 152;
    public const int COORDS_ElectricCompanyBG = 153;
    public const int COORDS_ElectricCompanyFontRect = 154;
    public const int COORDS_CCButton1 = 155;
    public const int COORDS_CCButton2 = 156;
    public const int COORDS_CCButton3 = 157;
    public const int COORDS_CCCardFontRect = 158;
    public const int COORDS_BoardBonusTransIn = 159;

    // final count just to show array size
    public const int COORDS_COUNT = 160;
    #endregion
  }
}
