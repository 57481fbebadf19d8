/*
 * Holds the fixed integer identifiers a slot game uses for its reel grid, reel sets, careers,
 * symbols, bonus and sub-state codes, screen coordinate slots and animation layer indices, all as
 * public const int fields with no behaviour of their own. C# copies const values into each calling
 * assembly when it compiles, so editing a number here has no effect on already-built callers until
 * they are rebuilt. Each group is its own numbering space, and values restart or overlap between
 * groups, so a number only has meaning within its group. Several groups end with a COUNT constant
 * one past their last index, which equals the number of entries before it and can size an array or
 * bound a loop.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
    /// <summary>
    /// These IL2CPP options turn off the generated null, array bounds and divide-by-zero checks for
    /// methods of this class; the class declares only constants and no methods of its own.
    /// </summary>
    [Il2CppSetOption (Option.NullChecks, false)]
    [Il2CppSetOption (Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption (Option.DivideByZeroChecks, false)]
    public class GameOfLifePayDaySlotEnums
    {
        #region Constants
        /// <summary>
        /// Five reels by three visible rows give a visible grid of 5 × 3 = 15 cells. The five-reel
        /// figure matches the five COORDS_Reel_0N slots and the five COORDS_Bonus_WildReel_0N slots
        /// below.
        /// </summary>
        public const int NUM_OF_REELS         = 5;
        public const int NUM_OF_VISIBLE_ROWS  = 3;

        /// <summary>
        /// Reel set indices run 0..3, and REEL_SET_COUNT = 4 is one past the last, so an array
        /// indexed by them needs length 4. The overlay sets follow the main and free sets in the
        /// same order, so an overlay index is its base index plus 2 (main 0 → 2, free 1 → 3).
        /// </summary>
        public const int   REEL_SET_MAIN               = 0;
        public const int   REEL_SET_FREE               = 1;
        public const int   REEL_SET_OVERLAY_MAIN       = 2;
        public const int   REEL_SET_OVERLAY_FREE       = 3;
        public const int   REEL_SET_COUNT              = 4;

        /// <summary>
        /// Career indices run 0..3, with NUM_CAREERS = 4. The slots COORDS_BreakTime_PegStand_*
        /// (29..32) and COORDS_BreakTime_ClickRect_*Button (35..38) use the same Entertainment,
        /// Flight, Animal, Sports order, so each equals its base plus the career index: Animal (2)
        /// gives 29 + 2 = 31 and 35 + 2 = 37. Reordering the careers here without reordering those
        /// slots breaks that match.
        /// </summary>
        public const int   CAREER_ENTERTAINMENT = 0;
        public const int   CAREER_FLIGHT = 1;
        public const int   CAREER_ANIMAL = 2;
        public const int   CAREER_SPORTS = 3;
        public const int   NUM_CAREERS = 4;

        /// <summary>
        /// Symbol IDs run without gaps from 0 (wild) to 18 (blank), and SYMBOL_COUNT = 19 is one
        /// past the last, so a per-symbol table has 19 entries. A symbol inserted before
        /// SYMBOL_BLANK shifts blank and raises the count, and every table sized or indexed by
        /// these values has to change with it.
        /// </summary>
        public const int   SYMBOL_WILD   = 0;
        public const int   SYMBOL_A      = 1;
        public const int   SYMBOL_B      = 2;
        public const int   SYMBOL_C      = 3;
        public const int   SYMBOL_D      = 4;
        public const int   SYMBOL_E      = 5;
        public const int   SYMBOL_F      = 6;
        public const int   SYMBOL_G      = 7;
        public const int   SYMBOL_H      = 8;
        public const int   SYMBOL_I      = 9;
        public const int   SYMBOL_BONUS  = 10;
        public const int   SYMBOL_PAYDAY = 11;
        public const int   SYMBOL_SPINNER = 12;
        public const int   SYMBOL_BREAKTIME = 13;
        /// <summary>
        /// The four watermark symbols 14..17 come in the order L, I, F, E. The
        /// COORDS_BreakTime_Reel_*End_Symbol slots 17..20 keep that order, so each slot is the
        /// matching symbol ID plus 3 (SYMBOL_WATERMARK_F 16 → 19).
        /// </summary>
        public const int   SYMBOL_WATERMARK_L = 14;
        public const int   SYMBOL_WATERMARK_I = 15;
        public const int   SYMBOL_WATERMARK_F = 16;
        public const int   SYMBOL_WATERMARK_E = 17;
        public const int   SYMBOL_BLANK  = 18;
        public const int   SYMBOL_COUNT  = 19;

        /// <summary>
        /// Bonus codes start at 100, above every symbol ID (0..18), so a bonus code never equals a
        /// symbol ID. The codes run without gaps from 100 to 116, and unlike the symbol block they
        /// have no COUNT constant.
        /// </summary>
        public const int   BONUS_GAME_BOARD = 100;
        public const int   BONUS_PEGGINI = 101;
        public const int   BONUS_FIRST_CLASS = 102;
        public const int   BONUS_FREE_THROW = 103;
        public const int   BONUS_ALL_BUNNIES = 104;
        public const int   BONUS_CAREER_DAY = 105;
        public const int   BONUS_BIGWIN = 106;

        /// <summary>
        /// This block continues the same numbering from 107 to 116. The values 110..116 equal
        /// sub-state values below: BONUS_RETRIGGER and SUBSTATE_GAMEBOARD_INTRO are both 110. A
        /// bonus code and a sub-state therefore have to live in separate variables and are never
        /// told apart by value.
        /// </summary>
        public const int     BONUS_FREE_SPINS = 107;
        public const int     BONUS_TRANS_IN = 108;
        public const int     BONUS_TRANS_OUT = 109;
        public const int     BONUS_RETRIGGER = 110;
        public const int     BONUS_SYMMOVE = 111;
        public const int     BONUS_PAYDAYAWARD = 112;
        public const int     BONUS_WHEEL_SPINNER = 113;
        public const int     BONUS_BROADCAST_SPECIAL_AWARD = 114;
        public const int     BONUS_POST_FREE_SPINS_CAREER_UPGRADE = 115;
        public const int     BONUS_DISPLAY_MYSTERY_AWARD = 116;
        /// <summary>
        /// Pick'em prize types have a single member, credits at 0, so PICKEM_PRIZE_TYPE_COUNT is 1.
        /// </summary>
        public const int     PICKEM_PRIZE_TYPE_CREDITS = 0;
        public const int     PICKEM_PRIZE_TYPE_COUNT = 1;

        /// <summary>
        /// Wheel results run 0..4, and WHEEL_RESULT_COUNT = 5 is one past the last. They are a
        /// separate numbering space from the BONUS_ codes even where the names match:
        /// WHEEL_RESULT_PEGGINI is 0, while BONUS_PEGGINI is 101.
        /// </summary>
        public const int     WHEEL_RESULT_PEGGINI = 0;
        public const int     WHEEL_RESULT_FIRST_CLASS = 1;
        public const int     WHEEL_RESULT_WILD_REELS = 2;
        public const int     WHEEL_RESULT_MULTIPLIER = 3;
        public const int     WHEEL_RESULT_CAREER_DAY = 4;
        public const int     WHEEL_RESULT_COUNT = 5;

        /// <summary>
        /// SUBSTATE_INVALID is -1, below every real sub-state; all the others fall between 110 and
        /// 161.
        /// </summary>
        public const int     SUBSTATE_INVALID = -1;
        /// <summary>
        /// Each feature's sub-states take their own decade: 110s game board, 120s Peggini, 130s
        /// first class, 140s free throw, 150s career day and 160s post-free-spins career upgrade.
        /// Within a decade the values rise one step at a time in the listed order. A new step for a
        /// feature fits in its decade only while it stays below the next decade's start; the game
        /// board can grow from 114 up to 119 before it meets 120.
        /// </summary>
        public const int     SUBSTATE_GAMEBOARD_INTRO = 110;
        public const int     SUBSTATE_GAMEBOARD_DISPLAY = 111;
        public const int     SUBSTATE_GAMEBOARD_MOVE_CAR = 112;
        public const int     SUBSTATE_GAMEBOARD_BILLBOARD = 113;
        public const int     SUBSTATE_GAMEBOARD_OUTRO = 114;
        public const int     SUBSTATE_PEGGINI_INTRO = 120;
        public const int     SUBSTATE_PEGGINI_ANIMATE = 121;
        public const int     SUBSTATE_PEGGINI_OUTRO = 122;
        /// <summary>
        /// First class and free throw each use six consecutive steps (130..135 and 140..145), the
        /// longest runs here. The symbol change at 134 sits between card flip start at 133 and card
        /// flip end at 135.
        /// </summary>
        public const int     SUBSTATE_FIRST_CLASS_INTRO = 130;
        public const int     SUBSTATE_FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMPER_UP = 131;
        public const int     SUBSTATE_FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMPER_DOWN = 132;
        public const int     SUBSTATE_FIRST_CLASS_CARD_FLIP_START = 133;
        public const int     SUBSTATE_FIRST_CLASS_CHANGE_SYMBOLS = 134;
        public const int     SUBSTATE_FIRST_CLASS_CARD_FLIP_END = 135;
        public const int     SUBSTATE_FREE_THROW_INTRO = 140;
        public const int     SUBSTATE_FREE_THROW_SHOOTING_ANIMATION = 141;
        public const int     SUBSTATE_FREE_THROW_SHOW_WILD_REEL_OVERLAY = 142;
        public const int     SUBSTATE_FREE_THROW_CHANGE_SYMBOLS = 143;
        public const int     SUBSTATE_FREE_THROW_MOVE_PEG = 144;
        public const int     SUBSTATE_FREE_THROW_OUTRO = 145;
        /// <summary>
        /// Career day uses five steps, 150..154, and the career upgrade after free spins uses only
        /// two, 160 and 161.
        /// </summary>
        public const int     SUBSTATE_CAREER_DAY_LIFE_TRANSITION = 150;
        public const int     SUBSTATE_CAREER_DAY_PEGS_ENTER = 151;
        public const int     SUBSTATE_CAREER_DAY_WAIT_FOR_PICK = 152;
        public const int     SUBSTATE_CAREER_DAY_ANIMATE_PICK = 153;
        public const int     SUBSTATE_CAREER_DAY_TRANS_OUT = 154;
        public const int     SUBSTATE_POST_FREE_SPINS_CAREER_UPGRADE_START_ANIMATION = 160;
        public const int     SUBSTATE_POST_FREE_SPINS_CAREER_UPGRADE_CHANGE_CAREER_LEVEL = 161;

        /// <summary>
        /// COORDS_ values are slot indices 0..121, and COORDS_COUNT = 122 is one past the last, so
        /// a coordinate table indexed by them needs 122 entries. The slots run without gaps, which
        /// is why the offset patterns noted below hold. Inserting a slot mid-list shifts every
        /// later index by one.
        /// </summary>
        public const int     COORDS_ScreenCenter = 0;
        public const int     COORDS_HelpScreen = 1;
        public const int     COORDS_InfoText_01 = 2;
        public const int     COORDS_InfoText_PayDay = 3;
        public const int     COORDS_Reel_PegStand = 4;
        public const int     COORDS_Reel_PegStandLife = 5;
        /// <summary>
        /// Reel slots 6..10 run without gaps in reel order, so COORDS_Reel_01 plus a 0-based reel
        /// index below NUM_OF_REELS gives the slot (reel index 4 → 6 + 4 = 10).
        /// </summary>
        public const int     COORDS_Reel_01 = 6;
        public const int     COORDS_Reel_02 = 7;
        public const int     COORDS_Reel_03 = 8;
        public const int     COORDS_Reel_04 = 9;
        public const int     COORDS_Reel_05 = 10;
        public const int     COORDS_SampleSymbol = 11;
        public const int     COORDS_SampleSymbol_Bonus = 12;
        /// <summary>
        /// The end slots 13..16 and their symbol slots 17..20 both follow L, I, F, E order, so a
        /// symbol slot is its end slot plus 4 (COORDS_BreakTime_Reel_IEnd 14 → 18).
        /// </summary>
        public const int     COORDS_BreakTime_Reel_LEnd = 13;
        public const int     COORDS_BreakTime_Reel_IEnd = 14;
        public const int     COORDS_BreakTime_Reel_FEnd = 15;
        public const int     COORDS_BreakTime_Reel_EEnd = 16;
        public const int     COORDS_BreakTime_Reel_LEnd_Symbol = 17;
        public const int     COORDS_BreakTime_Reel_IEnd_Symbol = 18;
        public const int     COORDS_BreakTime_Reel_FEnd_Symbol = 19;
        public const int     COORDS_BreakTime_Reel_EEnd_Symbol = 20;
        /// <summary>
        /// Credits-won slots 21..24 and small-texture slots 25..28 cover reels 02 to 05 only, with
        /// no reel 01 entry. The slot for reel N is 19 + N for credits won and 23 + N for small
        /// textures, so reel 03 gives 22 and 26.
        /// </summary>
        public const int     COORDS_BreakTime_CreditsWon_Reel02 = 21;
        public const int     COORDS_BreakTime_CreditsWon_Reel03 = 22;
        public const int     COORDS_BreakTime_CreditsWon_Reel04 = 23;
        public const int     COORDS_BreakTime_CreditsWon_Reel05 = 24;
        public const int     COORDS_BreakTime_SmallTexture_Reel_02 = 25;
        public const int     COORDS_BreakTime_SmallTexture_Reel_03 = 26;
        public const int     COORDS_BreakTime_SmallTexture_Reel_04 = 27;
        public const int     COORDS_BreakTime_SmallTexture_Reel_05 = 28;
        /// <summary>
        /// The peg stand slots follow the CAREER_ order: 29 plus the career index.
        /// </summary>
        public const int     COORDS_BreakTime_PegStand_Entertainment = 29;
        public const int     COORDS_BreakTime_PegStand_Flight = 30;
        public const int     COORDS_BreakTime_PegStand_Animal = 31;
        public const int     COORDS_BreakTime_PegStand_Sports = 32;
        public const int     COORDS_BreakTime_CareerAdvancement_Meter = 33;
        /// <summary>
        /// The change-career rect at 34 sits just before the four button rects 35..38. Those follow
        /// the CAREER_ order, so each is 35 plus the career index.
        /// </summary>
        public const int     COORDS_BreakTime_ClickRect_ChangeCareer = 34;
        public const int     COORDS_BreakTime_ClickRect_EntertainmentButton = 35;
        public const int     COORDS_BreakTime_ClickRect_FlightButton = 36;
        public const int     COORDS_BreakTime_ClickRect_AnimalButton = 37;
        public const int     COORDS_BreakTime_ClickRect_SportsButton = 38;
        public const int     COORDS_BreakTime_Rect_Change = 39;
        public const int     COORDS_BreakTime_Rect_ChangeButton = 40;
        public const int     COORDS_FG_FreeSpinsCounter = 41;
        public const int     COORDS_FG_FreeSpinsCounter_FontRect = 42;
        /// <summary>
        /// Pick cards alternate a card slot and its text rect, so card k (1..4) is 41 + 2k and its
        /// text rect is 42 + 2k; card 03 gives 47 and 48.
        /// </summary>
        public const int     COORDS_Pick_Bonus_Card_01 = 43;
        public const int     COORDS_Pick_Bonus_Card_TextRect_01 = 44;
        public const int     COORDS_Pick_Bonus_Card_02 = 45;
        public const int     COORDS_Pick_Bonus_Card_TextRect_02 = 46;
        public const int     COORDS_Pick_Bonus_Card_03 = 47;
        public const int     COORDS_Pick_Bonus_Card_TextRect_03 = 48;
        public const int     COORDS_Pick_Bonus_Card_04 = 49;
        public const int     COORDS_Pick_Bonus_Card_TextRect_04 = 50;
        public const int     COORDS_Pick_TallyRect = 51;
        public const int     COORDS_Pick_Bubble_Rect = 52;
        public const int     COORDS_Pick_Character_02 = 53;
        public const int     COORDS_Pick_Character_01 = 54;
        public const int     COORDS_Bonus_Ticket_Rect = 55;
        public const int     COORDS_Bonus_MultiplierCounter_Rect = 56;
        public const int     COORDS_Bonus_MultiplierCounter_FontRect = 57;
        public const int     COORDS_Bonus_Peggini_FontRect = 58;
        /// <summary>
        /// Each billboard side lists Selected, Sport, Entertainment, Flight, Multiply, which is not
        /// the CAREER_ order, so these slots can't be reached by adding a career index. Each
        /// right-side slot is the left-side slot plus 5 (LeftBill_Flight 62 → RightBill_Flight 67).
        /// </summary>
        public const int     COORDS_Board_LeftBill_Selected = 59;
        public const int     COORDS_Board_LeftBill_Sport = 60;
        public const int     COORDS_Board_LeftBill_Entertainment = 61;
        public const int     COORDS_Board_LeftBill_Flight = 62;
        public const int     COORDS_Board_LeftBill_Multiply = 63;
        public const int     COORDS_Board_RightBill_Selected = 64;
        public const int     COORDS_Board_RightBill_Sport = 65;
        public const int     COORDS_Board_RightBill_Entertainment = 66;
        public const int     COORDS_Board_RightBill_Flight = 67;
        public const int     COORDS_Board_RightBill_Multiply = 68;
        public const int     COORDS_FirstClass_AnimRect = 69;
        public const int     COORDS_Bonus_MultiplierAnimClipRect = 70;
        public const int     COORDS_Bonus_MultiplierAnimsCoord = 71;
        public const int     COORDS_Bonus_MultiplierHeartCoord = 72;
        /// <summary>
        /// Wild reel slots 73..77 run without gaps in reel order, so COORDS_Bonus_WildReel_01 plus
        /// a 0-based reel index gives the slot, as with COORDS_Reel_01.
        /// </summary>
        public const int     COORDS_Bonus_WildReel_01 = 73;
        public const int     COORDS_Bonus_WildReel_02 = 74;
        public const int     COORDS_Bonus_WildReel_03 = 75;
        public const int     COORDS_Bonus_WildReel_04 = 76;
        public const int     COORDS_Bonus_WildReel_05 = 77;
        /// <summary>
        /// Board positions 1..40 occupy slots 78..117, so position n is slot 77 + n. The colour in
        /// each name cycles pink, blue, green, orange, white every five positions, picked by (n -
        /// 1) mod 5: position 23 gives 22 mod 5 = 2, green, at slot 100. A 41st position would land
        /// on 118, which COORDS_CashOut_Card already holds, so every later slot would have to be
        /// renumbered.
        /// </summary>
        public const int     COORDS_Board_Pink_Position_01 = 78;
        public const int     COORDS_Board_Blue_Position_02 = 79;
        public const int     COORDS_Board_Green_Position_03 = 80;
        public const int     COORDS_Board_Orange_Position_04 = 81;
        public const int     COORDS_Board_White_Position_05 = 82;
        public const int     COORDS_Board_Pink_Position_06 = 83;
        public const int     COORDS_Board_Blue_Position_07 = 84;
        public const int     COORDS_Board_Green_Position_08 = 85;
        public const int     COORDS_Board_Orange_Position_09 = 86;
        public const int     COORDS_Board_White_Position_10 = 87;
        public const int     COORDS_Board_Pink_Position_11 = 88;
        public const int     COORDS_Board_Blue_Position_12 = 89;
        public const int     COORDS_Board_Green_Position_13 = 90;
        public const int     COORDS_Board_Orange_Position_14 = 91;
        public const int     COORDS_Board_White_Position_15 = 92;
        public const int     COORDS_Board_Pink_Position_16 = 93;
        public const int     COORDS_Board_Blue_Position_17 = 94;
        public const int     COORDS_Board_Green_Position_18 = 95;
        public const int     COORDS_Board_Orange_Position_19 = 96;
        public const int     COORDS_Board_White_Position_20 = 97;
        public const int     COORDS_Board_Pink_Position_21 = 98;
        public const int     COORDS_Board_Blue_Position_22 = 99;
        public const int     COORDS_Board_Green_Position_23 = 100;
        public const int     COORDS_Board_Orange_Position_24 = 101;
        public const int     COORDS_Board_White_Position_25 = 102;
        public const int     COORDS_Board_Pink_Position_26 = 103;
        public const int     COORDS_Board_Blue_Position_27 = 104;
        public const int     COORDS_Board_Green_Position_28 = 105;
        public const int     COORDS_Board_Orange_Position_29 = 106;
        public const int     COORDS_Board_White_Position_30 = 107;
        public const int     COORDS_Board_Pink_Position_31 = 108;
        public const int     COORDS_Board_Blue_Position_32 = 109;
        public const int     COORDS_Board_Green_Position_33 = 110;
        public const int     COORDS_Board_Orange_Position_34 = 111;
        public const int     COORDS_Board_White_Position_35 = 112;
        public const int     COORDS_Board_Pink_Position_36 = 113;
        public const int     COORDS_Board_Blue_Position_37 = 114;
        public const int     COORDS_Board_Green_Position_38 = 115;
        public const int     COORDS_Board_Orange_Position_39 = 116;
        public const int     COORDS_Board_White_Position_40 = 117;
        /// <summary>
        /// After the board, the cash-out card, the No and Yes buttons and the career level-up slot
        /// take 118..121.
        /// </summary>
        public const int     COORDS_CashOut_Card = 118;
        public const int     COORDS_Button_No = 119;
        public const int     COORDS_Button_Yes = 120;
		public const int     COORDS_BreakTime_CareerLevelUp = 121;
		/// <summary>
		/// COORDS_COUNT has to stay one past COORDS_BreakTime_CareerLevelUp at 121, so adding a
		/// slot at the end means raising it to match.
		/// </summary>
		public const int     COORDS_COUNT = 122;
		
        /// <summary>
        /// Break time spin directions are 0 and 1, and free throw shot outcomes are 0..2 in the
        /// order make, barely make, miss. Neither group has a COUNT constant.
        /// </summary>
        public const int     BREAK_TIME_SPIN_LEFT = 0;
        public const int     BREAK_TIME_SPIN_RIGHT = 1;
        public const int     FREE_THROW_SHOT_MAKE = 0;
        public const int     FREE_THROW_SHOT_BARELY_MAKE = 1;
        public const int     FREE_THROW_SHOT_MISS = 2;
        /// <summary>
        /// CAREER_DAY_NUMBER_OF_BUTTONS equals NUM_CAREERS (both 4) but is a separate constant, so
        /// changing one leaves the other as it is.
        /// </summary>
        public const int     CAREER_DAY_NUMBER_OF_BUTTONS = 4;

        /// <summary>
        /// The LAYERS_ constants are layer indices grouped by the name that follows the prefix.
        /// Each group numbers its own layers, so many groups start at 0 and the same value recurs
        /// across groups, as in the three BreakTime life texture entries that are all 0.
        /// </summary>
        public const int LAYERS_BreakTime_LifeTexturesHit_ATTACH_BreakTime_Texture = 0;
        public const int LAYERS_BreakTime_LifeTexturesLarge_ATTACH_BreakTime_Texture = 0;
        public const int LAYERS_BreakTime_LifeTexturesSmall_ATTACH_BreakTime_Texture = 0;
        public const int LAYERS_CareerDay_Tally_ATTACH_CareerDayFont = 5;
        public const int LAYERS_CareerLevelUp_CareerLevelUp_ATTACH_CareerLevelUpEFX = 0;
        public const int LAYERS_FreeGames_Tally_Pay_ATTACH_FreeSpinsFont = 13;
        /// <summary>
        /// Help page 02 symbol layers run downward: the unnumbered Symbol is 49 and SymbolN is 49 -
        /// N, so Symbol17 is 32. Page 03's Symbol1..5 use the same numbers (48..44) as page 02
        /// because they form a separate group.
        /// </summary>
        public const int LAYERS_Help_Page_02_ATTACH_Symbol17 = 32;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol16 = 33;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol15 = 34;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol14 = 35;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol13 = 36;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol12 = 37;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol11 = 38;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol10 = 39;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol9 = 40;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol8 = 41;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol7 = 42;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol6 = 43;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol5 = 44;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol4 = 45;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol3 = 46;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol2 = 47;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol1 = 48;
        public const int LAYERS_Help_Page_02_ATTACH_Symbol = 49;
        public const int LAYERS_Help_Page_03_ATTACH_Symbol5 = 44;
        public const int LAYERS_Help_Page_03_ATTACH_Symbol4 = 45;
        public const int LAYERS_Help_Page_03_ATTACH_Symbol3 = 46;
        public const int LAYERS_Help_Page_03_ATTACH_Symbol2 = 47;
        public const int LAYERS_Help_Page_03_ATTACH_Symbol1 = 48;
        /// <summary>
        /// Flicker layers use even indices only: Symbol_k is 2 × (k - 1), so Symbol_4 is 6.
        /// LAYERS_PayDay_FirstClass_SymbolFlicker_COUNT is 14, twice the seven symbols, and the odd
        /// indices 1..13 between them have no name here.
        /// </summary>
        public const int LAYERS_PayDay_FirstClass_SymbolFlicker_ATTACH_Symbol_1 = 0;
        public const int LAYERS_PayDay_FirstClass_SymbolFlicker_ATTACH_Symbol_2 = 2;
        public const int LAYERS_PayDay_FirstClass_SymbolFlicker_ATTACH_Symbol_3 = 4;
        public const int LAYERS_PayDay_FirstClass_SymbolFlicker_ATTACH_Symbol_4 = 6;
        public const int LAYERS_PayDay_FirstClass_SymbolFlicker_ATTACH_Symbol_5 = 8;
        public const int LAYERS_PayDay_FirstClass_SymbolFlicker_ATTACH_Symbol_6 = 10;
        public const int LAYERS_PayDay_FirstClass_SymbolFlicker_ATTACH_Symbol_7 = 12;
        public const int LAYERS_PayDay_FirstClass_SymbolFlicker_COUNT = 14;
        /// <summary>
        /// Ticket pop layers run downward from Symbol1 at 11 to Symbol10 at 2, so SymbolK is 12 - K
        /// (Symbol7 → 5). Indices 0 and 1 of this group have no name here.
        /// </summary>
        public const int LAYERS_PayDay_FirstClass_TicketPop_ATTACH_Symbol10 = 2;
        public const int LAYERS_PayDay_FirstClass_TicketPop_ATTACH_Symbol9 = 3;
        public const int LAYERS_PayDay_FirstClass_TicketPop_ATTACH_Symbol8 = 4;
        public const int LAYERS_PayDay_FirstClass_TicketPop_ATTACH_Symbol7 = 5;
        public const int LAYERS_PayDay_FirstClass_TicketPop_ATTACH_Symbol6 = 6;
        public const int LAYERS_PayDay_FirstClass_TicketPop_ATTACH_Symbol5 = 7;
        public const int LAYERS_PayDay_FirstClass_TicketPop_ATTACH_Symbol4 = 8;
        public const int LAYERS_PayDay_FirstClass_TicketPop_ATTACH_Symbol3 = 9;
        public const int LAYERS_PayDay_FirstClass_TicketPop_ATTACH_Symbol2 = 10;
        public const int LAYERS_PayDay_FirstClass_TicketPop_ATTACH_Symbol1 = 11;
        /// <summary>
        /// The credits-won font sits at layer 9 in the card flip group and at layer 1 in the shadow
        /// group, so one index can't stand in for the other.
        /// </summary>
        public const int LAYERS_PickEmCardFlip_v2_00_PickEmCardFlip_ATTACH_PickCreditsWonFont = 9;
        public const int LAYERS_PickEmCardFlip_v2_00_PickEmCardShadow_ATTACH_PickCreditsWonFont = 1;
        /// <summary>
        /// The 66 colour-reel layers run 0..65 in pairs; each pair shares the two-digit group after
        /// XX and lists the higher trailing number first (06_10 at 0, 06_9 at 1). The 10/9 band
        /// covers groups 06 down to 02 at 0..9. The bands 8/7, 6/5, 4/3 and 2/1 each cover groups
        /// 07 down to 01 and span 14 values: 10..23, 24..37, 38..51 and 52..65.
        /// </summary>
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_06_10 = 0;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_06_9 = 1;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_05_10 = 2;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_05_9 = 3;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_04_10 = 4;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_04_9 = 5;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_03_10 = 6;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_03_9 = 7;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_02_10 = 8;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_02_9 = 9;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_07_8 = 10;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_07_7 = 11;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_06_8 = 12;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_06_7 = 13;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_05_8 = 14;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_05_7 = 15;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_04_8 = 16;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_04_7 = 17;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_03_8 = 18;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_03_7 = 19;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_02_8 = 20;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_02_7 = 21;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_01_8 = 22;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_01_7 = 23;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_07_6 = 24;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_07_5 = 25;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_06_6 = 26;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_06_5 = 27;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_05_6 = 28;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_05_5 = 29;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_04_6 = 30;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_04_5 = 31;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_03_6 = 32;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_03_5 = 33;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_02_6 = 34;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_02_5 = 35;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_01_6 = 36;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_01_5 = 37;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_07_4 = 38;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_07_3 = 39;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_06_4 = 40;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_06_3 = 41;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_05_4 = 42;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_05_3 = 43;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_04_4 = 44;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_04_3 = 45;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_03_4 = 46;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_03_3 = 47;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_02_4 = 48;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_02_3 = 49;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_01_4 = 50;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_01_3 = 51;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_07_2 = 52;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_07_1 = 53;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_06_2 = 54;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_06_1 = 55;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_05_2 = 56;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_05_1 = 57;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_04_2 = 58;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_04_1 = 59;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_03_2 = 60;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_03_1 = 61;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_02_2 = 62;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_02_1 = 63;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_01_2 = 64;
        public const int LAYERS_ReelLayout_ColorReels_ATTACH_Reel_XX_01_1 = 65;
        public const int LAYERS_SymbolAnimations_WildSymbol_ATTACH_BorderEFX = 28;
        /// <summary>
        /// Each Peggini phase (enter, loop, exit) puts its wand effect at 20 and its body effect at
        /// 21, so the phase in the name does not change the index.
        /// </summary>
        public const int LAYERS_TheGreatPeggini_v2_01_TheGreatPeggini_ATTACH_TheGreatPeggini_WandEnterEFX = 20;
        public const int LAYERS_TheGreatPeggini_v2_01_TheGreatPeggini_ATTACH_TheGreatPeggini_EnterEFX = 21;
        public const int LAYERS_TheGreatPeggini_v2_01_TheGreatPeggini_ATTACH_TheGreatPeggini_WandLoopEFX = 20;
        public const int LAYERS_TheGreatPeggini_v2_01_TheGreatPeggini_ATTACH_TheGreatPeggini_LoopEFX = 21;
        public const int LAYERS_TheGreatPeggini_v2_01_TheGreatPeggini_ATTACH_TheGreatPeggini_WandExitEFX = 20;
        public const int LAYERS_TheGreatPeggini_v2_01_TheGreatPeggini_ATTACH_TheGreatPeggini_ExitEFX = 21;
        /// <summary>
        /// Career button layers come in blocks of seven, in the order Flight 0..6, Animal 7..13,
        /// Entertainment 14..20, Sport 21..27. This is not the CAREER_ order, so a career index
        /// times 7 does not reach its block. In each block three Button layers come first and four
        /// named roles follow. LAYERS_BreakTime_CareerButtons_COUNT is 28, four blocks of seven.
        /// </summary>
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Flight_Button_03 = 0;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Flight_Button_02 = 1;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Flight_Button_01 = 2;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Flight_GroundCrew = 3;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Flight__Attendant = 4;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Flight_Captain = 5;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Flight_Astronaut = 6;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Animal_Button_03 = 7;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Animal_Button_02 = 8;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Animal_Button_01 = 9;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Animal_DogWalker = 10;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Animal_Clerk = 11;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Animal_LionTammer = 12;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Animal_Zookeeper = 13;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Entertainment_Button_03 = 14;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Entertainment_Button_02 = 15;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Entertainment_Button_01 = 16;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Entertainment_Mime = 17;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Entertainment_DJ = 18;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Entertainment_Magician = 19;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Entertainment_Actor = 20;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Sport_Button_03 = 21;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Sport_Button_01 = 22;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Sport_Button_02 = 23;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Sport_Attendant = 24;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Sport_Mascot = 25;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Sport_Athlete = 26;
        public const int LAYERS_BreakTime_CareerButtons_BreakTime_Button_Sport_Olympian = 27;
        public const int LAYERS_BreakTime_CareerButtons_COUNT = 28;
        /// <summary>
        /// The career meter has two layers, the dark half circle at 0 and the coloured one at 1.
        /// </summary>
        public const int LAYERS_BreakTime_CareerMeter_BreakTime_CareerAdvancement_HalfCircle_Dark = 0;
        public const int LAYERS_BreakTime_CareerMeter_BreakTime_CareerAdvancement_HalfCircle_Color = 1;
        public const int LAYERS_BigWin_v3_01_BigWin_ATTACH_BigWin_LaserLightsEFX = 1;
        public const int LAYERS_BigWin_v3_01_BigWin_ATTACH_WinFont = 13;
        public const int LAYERS_BigWin_v3_01_BigWin_ATTACH_BigWin_VibrationsEFX = 26;
        public const int LAYERS_Bkg_Bkg_FS_FG_Bkg_Color = 16;
        /// <summary>
        /// Break time sign layers 1..3 sit at indices 0..2, one less than the number in their
        /// names.
        /// </summary>
        public const int LAYERS_BreakTime_BreakTimeSign_BreakTime_BreakSign1 = 0;
        public const int LAYERS_BreakTime_BreakTimeSign_BreakTime_BreakSign2 = 1;
        public const int LAYERS_BreakTime_BreakTimeSign_BreakTime_BreakSign3 = 2;
        /// <summary>
        /// The reel particle and symbol particle groups each name two layers, 0 and 1.
        /// </summary>
        public const int LAYERS_PayDayAwardsReelParticles_PayDayAwardsReelParticles_ATTACH_PayDayAwardsReelParticles_RightEFX = 0;
        public const int LAYERS_PayDayAwardsReelParticles_PayDayAwardsReelParticles_ATTACH_PayDayAwardsReelParticles_LeftEFX = 1;
        public const int LAYERS_PayDayAwardsSymbolParticle_PayDayAwardsSymbolParticle_ATTACH_PayDayAwardsReelParticles_BottomEFX = 0;
        public const int LAYERS_PayDayAwardsSymbolParticle_PayDayAwardsSymbolParticle_ATTACH_PayDayAwardsReelParticles_TopEFX = 1;
        /// <summary>
        /// The 52 base-reel layers run 0..51 in four bands of 13, one for each trailing number 2,
        /// 3, 4 and 5. Each band lists grey 09 down to 02, then 10 up to 13, then 01 last. An index
        /// is (trailing - 2) × 13 plus the position in that order, so Grey_01_5 is 3 × 13 + 12 = 51
        /// and Grey_10_3 is 13 + 8 = 21.
        /// </summary>
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_09_2 = 0;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_08_2 = 1;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_07_2 = 2;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_06_2 = 3;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_05_2 = 4;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_04_2 = 5;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_03_2 = 6;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_02_2 = 7;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_10_2 = 8;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_11_2 = 9;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_12_2 = 10;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_13_2 = 11;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_01_2 = 12;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_09_3 = 13;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_08_3 = 14;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_07_3 = 15;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_06_3 = 16;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_05_3 = 17;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_04_3 = 18;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_03_3 = 19;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_02_3 = 20;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_10_3 = 21;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_11_3 = 22;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_12_3 = 23;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_13_3 = 24;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_01_3 = 25;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_09_4 = 26;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_08_4 = 27;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_07_4 = 28;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_06_4 = 29;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_05_4 = 30;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_04_4 = 31;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_03_4 = 32;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_02_4 = 33;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_10_4 = 34;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_11_4 = 35;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_12_4 = 36;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_13_4 = 37;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_01_4 = 38;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_09_5 = 39;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_08_5 = 40;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_07_5 = 41;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_06_5 = 42;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_05_5 = 43;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_04_5 = 44;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_03_5 = 45;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_02_5 = 46;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_10_5 = 47;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_11_5 = 48;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_12_5 = 49;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_13_5 = 50;
        public const int LAYERS_ReelLayout_BaseReels_Reel_Grey_01_5 = 51;
        /// <summary>
        /// Heart multiplier layers run downward from 10x at 1 to 1x at 10, so the layer for
        /// multiplier m is 11 - m (4x → 7). Index 0 of this group has no name here.
        /// </summary>
        public const int LAYERS_AllBunniesMustGo_12_AllBunniesMustGo_HeartMultiplier_AllBunniesMustGo_10x = 1;
        public const int LAYERS_AllBunniesMustGo_12_AllBunniesMustGo_HeartMultiplier_AllBunniesMustGo_9x = 2;
        public const int LAYERS_AllBunniesMustGo_12_AllBunniesMustGo_HeartMultiplier_AllBunniesMustGo_8x = 3;
        public const int LAYERS_AllBunniesMustGo_12_AllBunniesMustGo_HeartMultiplier_AllBunniesMustGo_7x = 4;
        public const int LAYERS_AllBunniesMustGo_12_AllBunniesMustGo_HeartMultiplier_AllBunniesMustGo_6x = 5;
        public const int LAYERS_AllBunniesMustGo_12_AllBunniesMustGo_HeartMultiplier_AllBunniesMustGo_5x = 6;
        public const int LAYERS_AllBunniesMustGo_12_AllBunniesMustGo_HeartMultiplier_AllBunniesMustGo_4x = 7;
        public const int LAYERS_AllBunniesMustGo_12_AllBunniesMustGo_HeartMultiplier_AllBunniesMustGo_3x = 8;
        public const int LAYERS_AllBunniesMustGo_12_AllBunniesMustGo_HeartMultiplier_AllBunniesMustGo_2x = 9;
        public const int LAYERS_AllBunniesMustGo_12_AllBunniesMustGo_HeartMultiplier_AllBunniesMustGo_1x = 10;
        public const int LAYERS_AllBunniesMustGo_v2_01_AllBunniesMustGo_Bunnies_ATTACH_AllBunniesMustGo_HeartsEFX = 51;
        /// <summary>
        /// The singular WildWheel group and the plural WildWheels group put their font on different
        /// layers, 28 and 30, so the two names can't be swapped.
        /// </summary>
        public const int LAYERS_SymbolAnimations_WildWheel_ATTACH_Font = 28;
        public const int LAYERS_SymbolAnimations_WildWheels_ATTACH_Font = 30;
        /// <summary>
        /// Card2 is seven layers above Card1 (7 against 0) rather than next to it. The career
        /// credits font at 8 belongs to the separate v2_00 group.
        /// </summary>
        public const int LAYERS_EnhancementCardFlip_ATTACH_Card1 = 0;
        public const int LAYERS_EnhancementCardFlip_ATTACH_Card2 = 7;
        public const int LAYERS_EnhancementCardFlip_v2_00_EnhancementCardFlip_ATTACH_Career_CreditsFont = 8;
        #endregion
    }
}
