/*
 * Holds, as compile-time constants, the ids, counts, indices and timings that the slot's other
 * code refers to by name: reel sets, symbols, screen-coordinate slots, animation layers, bonus
 * states, timer ids and durations. Most groups are runs of consecutive integers from 0, or from a
 * fixed base, and many end in a *_COUNT one past the last id, so the count can size an array or
 * bound a loop. The coordinate ids form one unbroken range from 0 to 584, laid out in blocks whose
 * start can be computed from a row count, a reel and a symbol number. The class keeps no state and
 * has no methods. C# copies const values into the code that reads them, so a changed value takes
 * effect only where that code is recompiled.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
    /// <summary>
    /// These three IL2CPP options tell the IL2CPP converter to leave out array bounds checks,
    /// divide-by-zero checks and null checks in the code it generates for this class. The class
    /// holds only constants, so the options shape nothing at run time here.
    /// </summary>
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroCheck, false)]
    [Il2CppSetOption(Option.NullChecks, false)]

    public class KronosUnleashedSlotEnums : MonoBehaviour
    {

        //===========================ENUMS=======================
        public const int REEL_SET_MAIN = 0;
        /// <summary>
        /// Reel set ids run from 0 to 6. The five respin sets hold the row count plus 6 as their
        /// id, so REEL_SET_RESPIN_TEN_ROWS is 10 - 6 = 4. The same row count minus 8 gives the
        /// matching GRID_* and MOVER_* ids, so a respin reel set id minus 2 lines up with those.
        /// </summary>
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_RESPIN_EIGHT_ROWS = 2;
        public const int REEL_SET_RESPIN_NINE_ROWS = 3; 
        public const int REEL_SET_RESPIN_TEN_ROWS = 4;
        public const int REEL_SET_RESPIN_ELEVEN_ROWS = 5;
        public const int REEL_SET_RESPIN_TWELVE_ROWS = 6;
        /// <summary>
        /// REEL_SET_COUNT covers ids 0 through 6. REEL_SET_JACKPOT has the same value, 7, so an
        /// array sized by REEL_SET_COUNT has no slot at the jackpot id, and a loop bounded by the
        /// count never reaches it.
        /// </summary>
        public const int REEL_SET_COUNT = 7;
        public const int REEL_SET_JACKPOT = 7;

        /// <summary>
        /// The jackpot layout is two reels of seven visible rows each, so 2 * 7 = 14 visible
        /// positions. COORDS_Jackpot_Reel_01 and _02 give one coordinate slot for each of the two
        /// reels.
        /// </summary>
        public const int NUM_JACKPOT_REELS = 2;
        public const int NUM_JACKPOT_VISIBLE_ROWS = 7;

        /// <summary>
        /// Reel indices are zero-based, with REEL_n equal to n - 1. The largest, REEL_5 = 4, is
        /// NUM_REELS - 1.
        /// </summary>
        public const int REEL_1 = 0;
        public const int REEL_2 = 1;
        public const int REEL_3 = 2;
        public const int REEL_4 = 3;
        public const int REEL_5 = 4;

        /// <summary>
        /// Row numbering here starts at 1, unlike REEL_1, which is 0. Code that mixes the two must
        /// not assume they share a base.
        /// </summary>
        public const int VISIBLE_ROW_1 = 1;

        /// <summary>
        /// NUM_REELS is the column factor behind the per-height sizes further down. SUBREEL_COUNT_*
        /// is the row count times 5, and each winstack coordinate block holds that many entries
        /// plus one header.
        /// </summary>
        public const int NUM_REELS = 5;
        /// <summary>
        /// The smallest supported row count. It equals VISIBLE_ROW_COUNT_8TALL and the base that
        /// the GRID_*, MOVER_* and expander ids count up from.
        /// </summary>
        public const int MIN_NUM_ROWS = 8;


        /// <summary>
        /// If each info text stays up for NUM_SPINS_PER_INFOTEXT spins, one pass through all five
        /// texts takes 3 * 5 = 15 spins.
        /// </summary>
        public const int NUM_SPINS_PER_INFOTEXT = 3;
        public const int NUM_INFO_TEXTS = 5;
        /// <summary>
        /// Payline counts rise by 10 for each extra row: 60 + (rows - 8) * 10, so a 10-row grid has
        /// 60 + 2 * 10 = 80 lines. The largest, 100, is also the value of BONUS_PAYLINE_GROUPING.
        /// </summary>
        public const int NUM_8_TALL_PAYLINES = 60;
        public const int NUM_9_TALL_PAYLINES = 70;
        public const int NUM_10_TALL_PAYLINES = 80;
        public const int NUM_11_TALL_PAYLINES = 90;
        public const int NUM_12_TALL_PAYLINES = 100;

        /// <summary>
        /// A float drawing size for payline strokes, kept apart from the integer ids around it.
        /// </summary>
        public const float PAYLINE_THICKNESS = 8f;

        /// <summary>
        /// One visible row count for each respin height. Each equals its reel set id plus 6, for
        /// example REEL_SET_RESPIN_ELEVEN_ROWS 5 + 6 = 11.
        /// </summary>
        public const int VISIBLE_ROW_COUNT_8TALL = 8;
        public const int VISIBLE_ROW_COUNT_9TALL = 9;
        public const int VISIBLE_ROW_COUNT_10TALL = 10;
        public const int VISIBLE_ROW_COUNT_11TALL = 11;
        public const int VISIBLE_ROW_COUNT_12TALL = 12;

        /// <summary>
        /// Each subreel count is the visible rows times NUM_REELS, for example 9 * 5 = 45. The same
        /// number of numbered winstack coordinates follows each COORDS_Winstack_*x5 header, 45 for
        /// 9x5.
        /// </summary>
        public const int SUBREEL_COUNT_8TALL = 40;
        public const int SUBREEL_COUNT_9TALL = 45;
        public const int SUBREEL_COUNT_10TALL = 50;
        public const int SUBREEL_COUNT_11TALL = 55;
        public const int SUBREEL_COUNT_12TALL = 60;

        //For Payline Cycle
        public const float HALF_PAYLINE_CYCLE_DURATION = 700f;
        /// <summary>
        /// Values for scaling paid symbols. The peak is 1.09 times normal size, and the end scale
        /// differs on each axis, 0.01 on X and 0.004 on Y, so the shrink is not uniform.
        /// </summary>
        public const float PAY_ANIMATION_MAX_SCALE = 1.09f;
        public const float SCALE_END_X = 0.01f;
        public const float SCALE_END_Y = 0.004f;

        /// <summary>
        /// Equal to NUM_12_TALL_PAYLINES, the largest payline count, so a grouping of 100 spans
        /// every payline index from 0 to 99 on any grid height.
        /// </summary>
        public const int BONUS_PAYLINE_GROUPING = 100;

        /* Noble Nudger constants */
        public const int BANG_UP_1 = 0;
        /// <summary>
        /// BANG_UP_n is n - 1, giving 21 consecutive ids from 0 to 20. A new entry would take 21
        /// and needs BANG_UP_COUNT raised to match.
        /// </summary>
        public const int BANG_UP_2 = 1;
        public const int BANG_UP_3 = 2;
        public const int BANG_UP_4 = 3;
        public const int BANG_UP_5 = 4;
        public const int BANG_UP_6 = 5;
        public const int BANG_UP_7 = 6;
        public const int BANG_UP_8 = 7;
        public const int BANG_UP_9 = 8;
        public const int BANG_UP_10 = 9;
        public const int BANG_UP_11 = 10;
        public const int BANG_UP_12 = 11;
        public const int BANG_UP_13 = 12;
        public const int BANG_UP_14 = 13;
        public const int BANG_UP_15 = 14;
        public const int BANG_UP_16 = 15;
        public const int BANG_UP_17 = 16;
        public const int BANG_UP_18 = 17;
        public const int BANG_UP_19 = 18;
        public const int BANG_UP_20 = 19;
        public const int BANG_UP_21 = 20;
        public const int BANG_UP_COUNT = 21;

        /// <summary>
        /// Twelve images, the same number as the tallest visible row count and KRONOS_MAX_LENGTH,
        /// though nothing here binds these values together.
        /// </summary>
        public const int FRAME_STACK_IMG_COUNT = 12;

        /// <summary>
        /// Two background slots, 0 and 1, with BACKGROUND_COUNT one past the last.
        /// </summary>
        public const int BACKGROUND_UNDER = 0;
        public const int BACKGROUND_OVER = 1;
        public const int BACKGROUND_COUNT = 2;

        // Noble Nudger Kronos sound constants
        public const int KRONOS_GOLD = 0;
        /// <summary>
        /// Three colour ids, 0 to 2, with KRONOS_COLOUR_COUNT one past the last, usable to size
        /// per-colour arrays.
        /// </summary>
        public const int KRONOS_RED = 1;
        public const int KRONOS_PURPLE = 2;
        public const int KRONOS_COLOUR_COUNT = 3;
        /// <summary>
        /// The maximum length matches the 12-row maximum height. The nudge threshold of 6 below is
        /// half of it.
        /// </summary>
        public const int KRONOS_MAX_LENGTH = 12;
        public const int MIN_KRONOS_COUNT_TO_TRIGGER_NUDGE = 6;

        /// <summary>
        /// The start delay equals TIME_250MS and the fade is 100 on the same scale. These are
        /// separate constants, so changing TIME_250MS does not change them.
        /// </summary>
        public const float KRONOS_NUDGE_START_DELAY = 250f;
        public const float KRONOS_NUDGE_FADE_DURATION = 100f;

        /// <summary>
        /// The longest delay in the nudge group, eight times KRONOS_NUDGE_START_DELAY (8 * 250 =
        /// 2000).
        /// </summary>
        public const float BONUS_NUDGE_DELAY = 2000f;

        // Noble Nudger Reel shift constants
        public const float REEL_SHIFT_SPEED = 0.000667f; // This will vary per device, but somewhere in SPU.Update it's 1 / DT
        /// <summary>
        /// Same value as TIME_250MS but kept separate, so it can be tuned without touching the
        /// other 250 values.
        /// </summary>
        public const float REEL_SHIFT_DELAY = 250f;

        //For Static Symbols
        public const int SYMBOL_WILD = 0;

        /// <summary>
        /// Symbol ids run from 0 to 12 with no gaps: wild 0, this tall gold symbol 1, then the
        /// letters.
        /// </summary>
        public const int SYMBOL_A_GOLD_01_TALL = 1;

        /// <summary>
        /// SYMBOL_B to SYMBOL_I take the consecutive ids 2 to 9, one for each letter in order.
        /// </summary>
        public const int SYMBOL_B = 2;
        public const int SYMBOL_C = 3;
        public const int SYMBOL_D = 4;
        public const int SYMBOL_E = 5;
        public const int SYMBOL_F = 6;
        public const int SYMBOL_G = 7;
        public const int SYMBOL_H = 8;
        public const int SYMBOL_I = 9;

        /// <summary>
        /// Three bonus symbol ids, 10 to 11 to 12, end the base symbol range.
        /// </summary>
        public const int SYMBOL_BONUS_01 = 10;
        public const int SYMBOL_BONUS_02 = 11;
        public const int SYMBOL_BONUS_03 = 12;

        /// <summary>
        /// One past the highest base symbol id, 12. A new base symbol would take 13, and this count
        /// would need to become 14.
        /// </summary>
        public const int BASE_SYMBOL_COUNT = 13;

        //For Respin Symbols
        public const int RESPIN_SYMBOL_BLANK = 0;
        /// <summary>
        /// Respin symbol values skip 1. Blank is 0 and the named symbols take 2, 3 and 4, so
        /// nothing here is named for 1.
        /// </summary>
        public const int RESPIN_SYMBOL_A_RED_01_TALL = 2;
        public const int RESPIN_SYMBOL_A_PURPLE_01_TALL = 3;
        public const int RESPIN_SYMBOL_PU = 4;

        /// <summary>
        /// The count spans 0 to 4, which includes the unnamed 1. An array sized by it has a slot
        /// that no constant in this list addresses.
        /// </summary>
        public const int RESPIN_SYMBOL_COUNT = 5;

        /// <summary>
        /// Jackpot symbol ids run from 0 to 9. The five credit symbols sit at 5 to 9, so
        /// JACKPOT_SYMBOL_CREDITn is n + 4, for example CREDIT3 = 7.
        /// </summary>
        public const int JACKPOT_SYMBOL_KRONOS = 0;
        public const int JACKPOT_SYMBOL_MEGA = 1;
        public const int JACKPOT_SYMBOL_MAJOR = 2;
        public const int JACKPOT_SYMBOL_MINOR = 3;
        public const int JACKPOT_SYMBOL_MINI = 4;
        public const int JACKPOT_SYMBOL_CREDIT1 = 5;
        public const int JACKPOT_SYMBOL_CREDIT2 = 6;
        public const int JACKPOT_SYMBOL_CREDIT3 = 7;
        public const int JACKPOT_SYMBOL_CREDIT4 = 8;
        public const int JACKPOT_SYMBOL_CREDIT5 = 9;
        /// <summary>
        /// One past the last jackpot symbol id, 9.
        /// </summary>
        public const int JACKPOT_SYMBOL_COUNT = 10;          
        //===============COORDINATES=================
        //Centrescreen is always included first
        public const int COORDS_CenterScreen = 0;

        //Background Coordinates
        public const int COORDS_GameScreen = 1; //The Game Screen Co-ordinates
        /// <summary>
        /// Background and screen coordinate ids fill 1 to 4, right after COORDS_CenterScreen at 0.
        /// The coordinate list has no gaps from here to COORDS_COUNT.
        /// </summary>
        public const int COORDS_Bkg_Left = 2;
        public const int COORDS_Bkg_Right = 3;
        public const int COORDS_InfoText_Rect = 4;
        //Reel Coordinates

        public const int COORDS_Reel_01 = 5; //First Reel Coordinates
        /// <summary>
        /// COORDS_Reel_0n equals n + 4, so reel 3 uses 3 + 4 = 7. This is offset by 5 from the
        /// zero-based REEL_* index, and REEL_3 = 2 maps to 2 + 5 = 7.
        /// </summary>
        public const int COORDS_Reel_02 = 6; //Second Reel Coordinates
        public const int COORDS_Reel_03 = 7; //Third Reel Coordinates
        public const int COORDS_Reel_04 = 8; //Fourth Reel Coordinates
        public const int COORDS_Reel_05 = 9; //Fifth Reel Coordinates
        /// <summary>
        /// The whole-reel-set slot comes right after the five single-reel slots. Slot 11 for a
        /// sample symbol size follows it.
        /// </summary>
        public const int COORDS_Reel_All = 10; //Clipping Rect for the Entire Reel Set
        public const int COORDS_SampleSymbolSize = 11;

        //Bonus Coordinates
        public const int COORDS_FG_PopUpNumber = 12;
        /// <summary>
        /// Bonus coordinate ids 12 to 14 close the fixed part of the list. The per-height symbol
        /// blocks start at 15.
        /// </summary>
        public const int COORDS_FG_BkgOverlay = 13;
        public const int COORDS_Respin_Kronos = 14;

        //8 tall symbol coordinates
        public const int COORDS_Reel_A_8_Tall_Sym_12 = 15;
        /// <summary>
        /// Tall symbol coordinate ids follow 15 + (rows - 8) * 60 + reelIndex * 12 + (12 - k). Here
        /// reelIndex is A=0 to E=4 and k is the Sym number. For example, reel C, 10 rows, Sym_4
        /// gives 15 + 120 + 24 + 8 = 167. Each reel keeps 12 slots even on an 8-row grid, and
        /// Sym_12 takes the lowest id of its group.
        /// </summary>
        public const int COORDS_Reel_A_8_Tall_Sym_11 = 16;
        public const int COORDS_Reel_A_8_Tall_Sym_10 = 17;
        public const int COORDS_Reel_A_8_Tall_Sym_9 = 18;
        public const int COORDS_Reel_A_8_Tall_Sym_8 = 19;
        public const int COORDS_Reel_A_8_Tall_Sym_7 = 20;
        public const int COORDS_Reel_A_8_Tall_Sym_6 = 21;
        public const int COORDS_Reel_A_8_Tall_Sym_5 = 22;
        public const int COORDS_Reel_A_8_Tall_Sym_4 = 23;
        public const int COORDS_Reel_A_8_Tall_Sym_3 = 24;
        public const int COORDS_Reel_A_8_Tall_Sym_2 = 25;
        public const int COORDS_Reel_A_8_Tall_Sym_1 = 26;

        /// <summary>
        /// Reel B of the 8-row block starts 12 after reel A, at 15 + 12 = 27.
        /// </summary>
        public const int COORDS_Reel_B_8_Tall_Sym_12 = 27;
        public const int COORDS_Reel_B_8_Tall_Sym_11 = 28;
        public const int COORDS_Reel_B_8_Tall_Sym_10 = 29;
        public const int COORDS_Reel_B_8_Tall_Sym_9 = 30;
        public const int COORDS_Reel_B_8_Tall_Sym_8 = 31;
        public const int COORDS_Reel_B_8_Tall_Sym_7 = 32;
        public const int COORDS_Reel_B_8_Tall_Sym_6 = 33;
        public const int COORDS_Reel_B_8_Tall_Sym_5 = 34;
        public const int COORDS_Reel_B_8_Tall_Sym_4 = 35;
        public const int COORDS_Reel_B_8_Tall_Sym_3 = 36;
        public const int COORDS_Reel_B_8_Tall_Sym_2 = 37;
        public const int COORDS_Reel_B_8_Tall_Sym_1 = 38;

        /// <summary>
        /// Reel C of the 8-row block starts at 15 + 2 * 12 = 39.
        /// </summary>
        public const int COORDS_Reel_C_8_Tall_Sym_12 = 39;
        public const int COORDS_Reel_C_8_Tall_Sym_11 = 40;
        public const int COORDS_Reel_C_8_Tall_Sym_10 = 41;
        public const int COORDS_Reel_C_8_Tall_Sym_9 = 42;
        public const int COORDS_Reel_C_8_Tall_Sym_8 = 43;
        public const int COORDS_Reel_C_8_Tall_Sym_7 = 44;
        public const int COORDS_Reel_C_8_Tall_Sym_6 = 45;
        public const int COORDS_Reel_C_8_Tall_Sym_5 = 46;
        public const int COORDS_Reel_C_8_Tall_Sym_4 = 47;
        public const int COORDS_Reel_C_8_Tall_Sym_3 = 48;
        public const int COORDS_Reel_C_8_Tall_Sym_2 = 49;
        public const int COORDS_Reel_C_8_Tall_Sym_1 = 50;

        /// <summary>
        /// Reel D of the 8-row block starts at 15 + 3 * 12 = 51.
        /// </summary>
        public const int COORDS_Reel_D_8_Tall_Sym_12 = 51;
        public const int COORDS_Reel_D_8_Tall_Sym_11 = 52;
        public const int COORDS_Reel_D_8_Tall_Sym_10 = 53;
        public const int COORDS_Reel_D_8_Tall_Sym_9 = 54;
        public const int COORDS_Reel_D_8_Tall_Sym_8 = 55;
        public const int COORDS_Reel_D_8_Tall_Sym_7 = 56;
        public const int COORDS_Reel_D_8_Tall_Sym_6 = 57;
        public const int COORDS_Reel_D_8_Tall_Sym_5 = 58;
        public const int COORDS_Reel_D_8_Tall_Sym_4 = 59;
        public const int COORDS_Reel_D_8_Tall_Sym_3 = 60;
        public const int COORDS_Reel_D_8_Tall_Sym_2 = 61;
        public const int COORDS_Reel_D_8_Tall_Sym_1 = 62;

        /// <summary>
        /// Reel E ends the 8-row block at 74, after 5 * 12 = 60 ids. The next height starts at 75.
        /// </summary>
        public const int COORDS_Reel_E_8_Tall_Sym_12 = 63;
        public const int COORDS_Reel_E_8_Tall_Sym_11 = 64;
        public const int COORDS_Reel_E_8_Tall_Sym_10 = 65;
        public const int COORDS_Reel_E_8_Tall_Sym_9 = 66;
        public const int COORDS_Reel_E_8_Tall_Sym_8 = 67;
        public const int COORDS_Reel_E_8_Tall_Sym_7 = 68;
        public const int COORDS_Reel_E_8_Tall_Sym_6 = 69;
        public const int COORDS_Reel_E_8_Tall_Sym_5 = 70;
        public const int COORDS_Reel_E_8_Tall_Sym_4 = 71;
        public const int COORDS_Reel_E_8_Tall_Sym_3 = 72;
        public const int COORDS_Reel_E_8_Tall_Sym_2 = 73;
        public const int COORDS_Reel_E_8_Tall_Sym_1 = 74;

        //9 tall symbol coordinates
        public const int COORDS_Reel_A_9_Tall_Sym_12 = 75;
        /// <summary>
        /// The 9-row block starts at 15 + 60 = 75 and still gives each reel 12 slots, Sym_12 down
        /// to Sym_1, although only 9 rows are visible.
        /// </summary>
        public const int COORDS_Reel_A_9_Tall_Sym_11 = 76;
        public const int COORDS_Reel_A_9_Tall_Sym_10 = 77;
        public const int COORDS_Reel_A_9_Tall_Sym_9 = 78;
        public const int COORDS_Reel_A_9_Tall_Sym_8 = 79;
        public const int COORDS_Reel_A_9_Tall_Sym_7 = 80;
        public const int COORDS_Reel_A_9_Tall_Sym_6 = 81;
        public const int COORDS_Reel_A_9_Tall_Sym_5 = 82;
        public const int COORDS_Reel_A_9_Tall_Sym_4 = 83;
        public const int COORDS_Reel_A_9_Tall_Sym_3 = 84;
        public const int COORDS_Reel_A_9_Tall_Sym_2 = 85;
        public const int COORDS_Reel_A_9_Tall_Sym_1 = 86;

        /// <summary>
        /// Reel B of the 9-row block starts at 75 + 12 = 87.
        /// </summary>
        public const int COORDS_Reel_B_9_Tall_Sym_12 = 87;
        public const int COORDS_Reel_B_9_Tall_Sym_11 = 88;
        public const int COORDS_Reel_B_9_Tall_Sym_10 = 89;
        public const int COORDS_Reel_B_9_Tall_Sym_9 = 90;
        public const int COORDS_Reel_B_9_Tall_Sym_8 = 91;
        public const int COORDS_Reel_B_9_Tall_Sym_7 = 92;
        public const int COORDS_Reel_B_9_Tall_Sym_6 = 93;
        public const int COORDS_Reel_B_9_Tall_Sym_5 = 94;
        public const int COORDS_Reel_B_9_Tall_Sym_4 = 95;
        public const int COORDS_Reel_B_9_Tall_Sym_3 = 96;
        public const int COORDS_Reel_B_9_Tall_Sym_2 = 97;
        public const int COORDS_Reel_B_9_Tall_Sym_1 = 98;

        /// <summary>
        /// Reel C of the 9-row block starts at 75 + 24 = 99.
        /// </summary>
        public const int COORDS_Reel_C_9_Tall_Sym_12 = 99;
        public const int COORDS_Reel_C_9_Tall_Sym_11 = 100;
        public const int COORDS_Reel_C_9_Tall_Sym_10 = 101;
        public const int COORDS_Reel_C_9_Tall_Sym_9 = 102;
        public const int COORDS_Reel_C_9_Tall_Sym_8 = 103;
        public const int COORDS_Reel_C_9_Tall_Sym_7 = 104;
        public const int COORDS_Reel_C_9_Tall_Sym_6 = 105;
        public const int COORDS_Reel_C_9_Tall_Sym_5 = 106;
        public const int COORDS_Reel_C_9_Tall_Sym_4 = 107;
        public const int COORDS_Reel_C_9_Tall_Sym_3 = 108;
        public const int COORDS_Reel_C_9_Tall_Sym_2 = 109;
        public const int COORDS_Reel_C_9_Tall_Sym_1 = 110;

        /// <summary>
        /// Reel D of the 9-row block starts at 75 + 36 = 111.
        /// </summary>
        public const int COORDS_Reel_D_9_Tall_Sym_12 = 111;
        public const int COORDS_Reel_D_9_Tall_Sym_11 = 112;
        public const int COORDS_Reel_D_9_Tall_Sym_10 = 113;
        public const int COORDS_Reel_D_9_Tall_Sym_9 = 114;
        public const int COORDS_Reel_D_9_Tall_Sym_8 = 115;
        public const int COORDS_Reel_D_9_Tall_Sym_7 = 116;
        public const int COORDS_Reel_D_9_Tall_Sym_6 = 117;
        public const int COORDS_Reel_D_9_Tall_Sym_5 = 118;
        public const int COORDS_Reel_D_9_Tall_Sym_4 = 119;
        public const int COORDS_Reel_D_9_Tall_Sym_3 = 120;
        public const int COORDS_Reel_D_9_Tall_Sym_2 = 121;
        public const int COORDS_Reel_D_9_Tall_Sym_1 = 122;

        /// <summary>
        /// Reel E of the 9-row block runs from 123 to 134, the last id before the 10-row block.
        /// </summary>
        public const int COORDS_Reel_E_9_Tall_Sym_12 = 123;
        public const int COORDS_Reel_E_9_Tall_Sym_11 = 124;
        public const int COORDS_Reel_E_9_Tall_Sym_10 = 125;
        public const int COORDS_Reel_E_9_Tall_Sym_9 = 126;
        public const int COORDS_Reel_E_9_Tall_Sym_8 = 127;
        public const int COORDS_Reel_E_9_Tall_Sym_7 = 128;
        public const int COORDS_Reel_E_9_Tall_Sym_6 = 129;
        public const int COORDS_Reel_E_9_Tall_Sym_5 = 130;
        public const int COORDS_Reel_E_9_Tall_Sym_4 = 131;
        public const int COORDS_Reel_E_9_Tall_Sym_3 = 132;
        public const int COORDS_Reel_E_9_Tall_Sym_2 = 133;
        public const int COORDS_Reel_E_9_Tall_Sym_1 = 134;

        //10 tall symbol coordinates
        public const int COORDS_Reel_A_10_Tall_Sym_12 = 135;
        /// <summary>
        /// The 10-row block starts at 15 + 2 * 60 = 135 and ends at 194.
        /// </summary>
        public const int COORDS_Reel_A_10_Tall_Sym_11 = 136;
        public const int COORDS_Reel_A_10_Tall_Sym_10 = 137;
        public const int COORDS_Reel_A_10_Tall_Sym_9 = 138;
        public const int COORDS_Reel_A_10_Tall_Sym_8 = 139;
        public const int COORDS_Reel_A_10_Tall_Sym_7 = 140;
        public const int COORDS_Reel_A_10_Tall_Sym_6 = 141;
        public const int COORDS_Reel_A_10_Tall_Sym_5 = 142;
        public const int COORDS_Reel_A_10_Tall_Sym_4 = 143;
        public const int COORDS_Reel_A_10_Tall_Sym_3 = 144;
        public const int COORDS_Reel_A_10_Tall_Sym_2 = 145;
        public const int COORDS_Reel_A_10_Tall_Sym_1 = 146;

        /// <summary>
        /// Reel B of the 10-row block starts at 135 + 12 = 147.
        /// </summary>
        public const int COORDS_Reel_B_10_Tall_Sym_12 = 147;
        public const int COORDS_Reel_B_10_Tall_Sym_11 = 148;
        public const int COORDS_Reel_B_10_Tall_Sym_10 = 149;
        public const int COORDS_Reel_B_10_Tall_Sym_9 = 150;
        public const int COORDS_Reel_B_10_Tall_Sym_8 = 151;
        public const int COORDS_Reel_B_10_Tall_Sym_7 = 152;
        public const int COORDS_Reel_B_10_Tall_Sym_6 = 153;
        public const int COORDS_Reel_B_10_Tall_Sym_5 = 154;
        public const int COORDS_Reel_B_10_Tall_Sym_4 = 155;
        public const int COORDS_Reel_B_10_Tall_Sym_3 = 156;
        public const int COORDS_Reel_B_10_Tall_Sym_2 = 157;
        public const int COORDS_Reel_B_10_Tall_Sym_1 = 158;

        public const int COORDS_Reel_C_10_Tall_Sym_12 = 159;
        public const int COORDS_Reel_C_10_Tall_Sym_11 = 160;
        public const int COORDS_Reel_C_10_Tall_Sym_10 = 161;
        public const int COORDS_Reel_C_10_Tall_Sym_9 = 162;
        public const int COORDS_Reel_C_10_Tall_Sym_8 = 163;
        public const int COORDS_Reel_C_10_Tall_Sym_7 = 164;
        public const int COORDS_Reel_C_10_Tall_Sym_6 = 165;
        public const int COORDS_Reel_C_10_Tall_Sym_5 = 166;
        public const int COORDS_Reel_C_10_Tall_Sym_4 = 167;
        public const int COORDS_Reel_C_10_Tall_Sym_3 = 168;
        public const int COORDS_Reel_C_10_Tall_Sym_2 = 169;
        public const int COORDS_Reel_C_10_Tall_Sym_1 = 170;

        public const int COORDS_Reel_D_10_Tall_Sym_12 = 171;
        public const int COORDS_Reel_D_10_Tall_Sym_11 = 172;
        public const int COORDS_Reel_D_10_Tall_Sym_10 = 173;
        public const int COORDS_Reel_D_10_Tall_Sym_9 = 174;
        public const int COORDS_Reel_D_10_Tall_Sym_8 = 175;
        public const int COORDS_Reel_D_10_Tall_Sym_7 = 176;
        public const int COORDS_Reel_D_10_Tall_Sym_6 = 177;
        public const int COORDS_Reel_D_10_Tall_Sym_5 = 178;
        public const int COORDS_Reel_D_10_Tall_Sym_4 = 179;
        public const int COORDS_Reel_D_10_Tall_Sym_3 = 180;
        public const int COORDS_Reel_D_10_Tall_Sym_2 = 181;
        public const int COORDS_Reel_D_10_Tall_Sym_1 = 182;

        public const int COORDS_Reel_E_10_Tall_Sym_12 = 183;
        public const int COORDS_Reel_E_10_Tall_Sym_11 = 184;
        public const int COORDS_Reel_E_10_Tall_Sym_10 = 185;
        public const int COORDS_Reel_E_10_Tall_Sym_9 = 186;
        public const int COORDS_Reel_E_10_Tall_Sym_8 = 187;
        public const int COORDS_Reel_E_10_Tall_Sym_7 = 188;
        public const int COORDS_Reel_E_10_Tall_Sym_6 = 189;
        public const int COORDS_Reel_E_10_Tall_Sym_5 = 190;
        public const int COORDS_Reel_E_10_Tall_Sym_4 = 191;
        public const int COORDS_Reel_E_10_Tall_Sym_3 = 192;
        public const int COORDS_Reel_E_10_Tall_Sym_2 = 193;
        public const int COORDS_Reel_E_10_Tall_Sym_1 = 194;

        //11 tall symbol coordinates
        public const int COORDS_Reel_A_11_Tall_Sym_12 = 195;
        /// <summary>
        /// The 11-row block starts at 15 + 3 * 60 = 195 and ends at 254.
        /// </summary>
        public const int COORDS_Reel_A_11_Tall_Sym_11 = 196;
        public const int COORDS_Reel_A_11_Tall_Sym_10 = 197;
        public const int COORDS_Reel_A_11_Tall_Sym_9 = 198;
        public const int COORDS_Reel_A_11_Tall_Sym_8 = 199;
        public const int COORDS_Reel_A_11_Tall_Sym_7 = 200;
        public const int COORDS_Reel_A_11_Tall_Sym_6 = 201;
        public const int COORDS_Reel_A_11_Tall_Sym_5 = 202;
        public const int COORDS_Reel_A_11_Tall_Sym_4 = 203;
        public const int COORDS_Reel_A_11_Tall_Sym_3 = 204;
        public const int COORDS_Reel_A_11_Tall_Sym_2 = 205;
        public const int COORDS_Reel_A_11_Tall_Sym_1 = 206;

        public const int COORDS_Reel_B_11_Tall_Sym_12 = 207;
        public const int COORDS_Reel_B_11_Tall_Sym_11 = 208;
        public const int COORDS_Reel_B_11_Tall_Sym_10 = 209;
        public const int COORDS_Reel_B_11_Tall_Sym_9 = 210;
        public const int COORDS_Reel_B_11_Tall_Sym_8 = 211;
        public const int COORDS_Reel_B_11_Tall_Sym_7 = 212;
        public const int COORDS_Reel_B_11_Tall_Sym_6 = 213;
        public const int COORDS_Reel_B_11_Tall_Sym_5 = 214;
        public const int COORDS_Reel_B_11_Tall_Sym_4 = 215;
        public const int COORDS_Reel_B_11_Tall_Sym_3 = 216;
        public const int COORDS_Reel_B_11_Tall_Sym_2 = 217;
        public const int COORDS_Reel_B_11_Tall_Sym_1 = 218;

        public const int COORDS_Reel_C_11_Tall_Sym_12 = 219;
        public const int COORDS_Reel_C_11_Tall_Sym_11 = 220;
        public const int COORDS_Reel_C_11_Tall_Sym_10 = 221;
        public const int COORDS_Reel_C_11_Tall_Sym_9 = 222;
        public const int COORDS_Reel_C_11_Tall_Sym_8 = 223;
        public const int COORDS_Reel_C_11_Tall_Sym_7 = 224;
        public const int COORDS_Reel_C_11_Tall_Sym_6 = 225;
        public const int COORDS_Reel_C_11_Tall_Sym_5 = 226;
        public const int COORDS_Reel_C_11_Tall_Sym_4 = 227;
        public const int COORDS_Reel_C_11_Tall_Sym_3 = 228;
        public const int COORDS_Reel_C_11_Tall_Sym_2 = 229;
        public const int COORDS_Reel_C_11_Tall_Sym_1 = 230;

        public const int COORDS_Reel_D_11_Tall_Sym_12 = 231;
        public const int COORDS_Reel_D_11_Tall_Sym_11 = 232;
        public const int COORDS_Reel_D_11_Tall_Sym_10 = 233;
        public const int COORDS_Reel_D_11_Tall_Sym_9 = 234;
        public const int COORDS_Reel_D_11_Tall_Sym_8 = 235;
        public const int COORDS_Reel_D_11_Tall_Sym_7 = 236;
        public const int COORDS_Reel_D_11_Tall_Sym_6 = 237;
        public const int COORDS_Reel_D_11_Tall_Sym_5 = 238;
        public const int COORDS_Reel_D_11_Tall_Sym_4 = 239;
        public const int COORDS_Reel_D_11_Tall_Sym_3 = 240;
        public const int COORDS_Reel_D_11_Tall_Sym_2 = 241;
        public const int COORDS_Reel_D_11_Tall_Sym_1 = 242;

        public const int COORDS_Reel_E_11_Tall_Sym_12 = 243;
        public const int COORDS_Reel_E_11_Tall_Sym_11 = 244;
        public const int COORDS_Reel_E_11_Tall_Sym_10 = 245;
        public const int COORDS_Reel_E_11_Tall_Sym_9 = 246;
        public const int COORDS_Reel_E_11_Tall_Sym_8 = 247;
        public const int COORDS_Reel_E_11_Tall_Sym_7 = 248;
        public const int COORDS_Reel_E_11_Tall_Sym_6 = 249;
        public const int COORDS_Reel_E_11_Tall_Sym_5 = 250;
        public const int COORDS_Reel_E_11_Tall_Sym_4 = 251;
        public const int COORDS_Reel_E_11_Tall_Sym_3 = 252;
        public const int COORDS_Reel_E_11_Tall_Sym_2 = 253;
        public const int COORDS_Reel_E_11_Tall_Sym_1 = 254;

        //12 tall symbol coordinates
        public const int COORDS_Reel_A_12_Tall_Sym_12 = 255;
        /// <summary>
        /// The 12-row block starts at 15 + 4 * 60 = 255. Its last id, reel E Sym_1, is 15 + 240 +
        /// 48 + 11 = 314, which closes the tall symbol range.
        /// </summary>
        public const int COORDS_Reel_A_12_Tall_Sym_11 = 256;
        public const int COORDS_Reel_A_12_Tall_Sym_10 = 257;
        public const int COORDS_Reel_A_12_Tall_Sym_9 = 258;
        public const int COORDS_Reel_A_12_Tall_Sym_8 = 259;
        public const int COORDS_Reel_A_12_Tall_Sym_7 = 260;
        public const int COORDS_Reel_A_12_Tall_Sym_6 = 261;
        public const int COORDS_Reel_A_12_Tall_Sym_5 = 262;
        public const int COORDS_Reel_A_12_Tall_Sym_4 = 263;
        public const int COORDS_Reel_A_12_Tall_Sym_3 = 264;
        public const int COORDS_Reel_A_12_Tall_Sym_2 = 265;
        public const int COORDS_Reel_A_12_Tall_Sym_1 = 266;

        public const int COORDS_Reel_B_12_Tall_Sym_12 = 267;
        public const int COORDS_Reel_B_12_Tall_Sym_11 = 268;
        public const int COORDS_Reel_B_12_Tall_Sym_10 = 269;
        public const int COORDS_Reel_B_12_Tall_Sym_9 = 270;
        public const int COORDS_Reel_B_12_Tall_Sym_8 = 271;
        public const int COORDS_Reel_B_12_Tall_Sym_7 = 272;
        public const int COORDS_Reel_B_12_Tall_Sym_6 = 273;
        public const int COORDS_Reel_B_12_Tall_Sym_5 = 274;
        public const int COORDS_Reel_B_12_Tall_Sym_4 = 275;
        public const int COORDS_Reel_B_12_Tall_Sym_3 = 276;
        public const int COORDS_Reel_B_12_Tall_Sym_2 = 277;
        public const int COORDS_Reel_B_12_Tall_Sym_1 = 278;

        public const int COORDS_Reel_C_12_Tall_Sym_12 = 279;
        public const int COORDS_Reel_C_12_Tall_Sym_11 = 280;
        public const int COORDS_Reel_C_12_Tall_Sym_10 = 281;
        public const int COORDS_Reel_C_12_Tall_Sym_9 = 282;
        public const int COORDS_Reel_C_12_Tall_Sym_8 = 283;
        public const int COORDS_Reel_C_12_Tall_Sym_7 = 284;
        public const int COORDS_Reel_C_12_Tall_Sym_6 = 285;
        public const int COORDS_Reel_C_12_Tall_Sym_5 = 286;
        public const int COORDS_Reel_C_12_Tall_Sym_4 = 287;
        public const int COORDS_Reel_C_12_Tall_Sym_3 = 288;
        public const int COORDS_Reel_C_12_Tall_Sym_2 = 289;
        public const int COORDS_Reel_C_12_Tall_Sym_1 = 290;

        public const int COORDS_Reel_D_12_Tall_Sym_12 = 291;
        public const int COORDS_Reel_D_12_Tall_Sym_11 = 292;
        public const int COORDS_Reel_D_12_Tall_Sym_10 = 293;
        public const int COORDS_Reel_D_12_Tall_Sym_9 = 294;
        public const int COORDS_Reel_D_12_Tall_Sym_8 = 295;
        public const int COORDS_Reel_D_12_Tall_Sym_7 = 296;
        public const int COORDS_Reel_D_12_Tall_Sym_6 = 297;
        public const int COORDS_Reel_D_12_Tall_Sym_5 = 298;
        public const int COORDS_Reel_D_12_Tall_Sym_4 = 299;
        public const int COORDS_Reel_D_12_Tall_Sym_3 = 300;
        public const int COORDS_Reel_D_12_Tall_Sym_2 = 301;
        public const int COORDS_Reel_D_12_Tall_Sym_1 = 302;

        public const int COORDS_Reel_E_12_Tall_Sym_12 = 303;
        public const int COORDS_Reel_E_12_Tall_Sym_11 = 304;
        public const int COORDS_Reel_E_12_Tall_Sym_10 = 305;
        public const int COORDS_Reel_E_12_Tall_Sym_9 = 306;
        public const int COORDS_Reel_E_12_Tall_Sym_8 = 307;
        public const int COORDS_Reel_E_12_Tall_Sym_7 = 308;
        public const int COORDS_Reel_E_12_Tall_Sym_6 = 309;
        public const int COORDS_Reel_E_12_Tall_Sym_5 = 310;
        public const int COORDS_Reel_E_12_Tall_Sym_4 = 311;
        public const int COORDS_Reel_E_12_Tall_Sym_3 = 312;
        public const int COORDS_Reel_E_12_Tall_Sym_2 = 313;
        public const int COORDS_Reel_E_12_Tall_Sym_1 = 314;

        // Respin coords
        public const int COORDS_Respin_InfoText = 315;

        /// <summary>
        /// Respin coordinate ids 315 to 318 follow straight after the last tall symbol id, 314.
        /// </summary>
        public const int COORDS_Respin_Counter = 316;

        public const int COORDS_Respin_CounterFontRect_01 = 317;

        public const int COORDS_Respin_CounterFontRect_02 = 318;
        /// <summary>
        /// One coordinate slot for each jackpot reel, matching NUM_JACKPOT_REELS = 2. After these
        /// come the wheel symbol size and font rect slots, up to 325.
        /// </summary>
        public const int COORDS_Jackpot_Reel_01 = 319;
        public const int COORDS_Jackpot_Reel_02 = 320;
        public const int COORDS_Jackpot_WheelSymSize = 321;
        /// <summary>
        /// Two font rects for the wheel, then single rects for the tally and the jackpot symbol.
        /// COORDS_JackpotWheel_CounterFontRect is placed far below, at 584.
        /// </summary>
        public const int COORDS_Jackpot_Wheel_FontRect_01 = 322;
        public const int COORDS_Jackpot_Wheel_FontRect_02 = 323;
        public const int COORDS_JackpotTally_FontRect = 324;
        public const int COORDS_JackpotSym_FontRect = 325;

        //Winstack for 8 * 5
        public const int COORDS_Winstack_8x5 = 326;
        /// <summary>
        /// Each winstack block is a header id followed by one id for each grid cell, so
        /// COORDS_Winstack_8x5_n is 326 + n. Here that gives 40 cells (8 * 5) from 327 to 366.
        /// </summary>
        public const int COORDS_Winstack_8x5_01 = 327;
        public const int COORDS_Winstack_8x5_02 = 328;
        public const int COORDS_Winstack_8x5_03 = 329;
        public const int COORDS_Winstack_8x5_04 = 330;
        public const int COORDS_Winstack_8x5_05 = 331;
        public const int COORDS_Winstack_8x5_06 = 332;
        public const int COORDS_Winstack_8x5_07 = 333;
        public const int COORDS_Winstack_8x5_08 = 334;
        public const int COORDS_Winstack_8x5_09 = 335;
        public const int COORDS_Winstack_8x5_10 = 336;
        public const int COORDS_Winstack_8x5_11 = 337;
        public const int COORDS_Winstack_8x5_12 = 338;
        public const int COORDS_Winstack_8x5_13 = 339;
        public const int COORDS_Winstack_8x5_14 = 340;
        public const int COORDS_Winstack_8x5_15 = 341;
        public const int COORDS_Winstack_8x5_16 = 342;
        public const int COORDS_Winstack_8x5_17 = 343;
        public const int COORDS_Winstack_8x5_18 = 344;
        public const int COORDS_Winstack_8x5_19 = 345;
        public const int COORDS_Winstack_8x5_20 = 346;
        public const int COORDS_Winstack_8x5_21 = 347;
        public const int COORDS_Winstack_8x5_22 = 348;
        public const int COORDS_Winstack_8x5_23 = 349;
        public const int COORDS_Winstack_8x5_24 = 350;
        public const int COORDS_Winstack_8x5_25 = 351;
        public const int COORDS_Winstack_8x5_26 = 352;
        public const int COORDS_Winstack_8x5_27 = 353;
        public const int COORDS_Winstack_8x5_28 = 354;
        public const int COORDS_Winstack_8x5_29 = 355;
        public const int COORDS_Winstack_8x5_30 = 356;
        public const int COORDS_Winstack_8x5_31 = 357;
        public const int COORDS_Winstack_8x5_32 = 358;
        public const int COORDS_Winstack_8x5_33 = 359;
        public const int COORDS_Winstack_8x5_34 = 360;
        public const int COORDS_Winstack_8x5_35 = 361;
        public const int COORDS_Winstack_8x5_36 = 362;
        public const int COORDS_Winstack_8x5_37 = 363;
        public const int COORDS_Winstack_8x5_38 = 364;
        public const int COORDS_Winstack_8x5_39 = 365;
        public const int COORDS_Winstack_8x5_40 = 366;

        //Winstack for 9 * 5
        public const int COORDS_Winstack_9x5 = 367;
        /// <summary>
        /// The 9x5 header is 366 + 1 = 367, and cells 368 to 412 give 9 * 5 = 45 entries, so
        /// COORDS_Winstack_9x5_n is 367 + n.
        /// </summary>
        public const int COORDS_Winstack_9x5_01 = 368;
        public const int COORDS_Winstack_9x5_02 = 369;
        public const int COORDS_Winstack_9x5_03 = 370;
        public const int COORDS_Winstack_9x5_04 = 371;
        public const int COORDS_Winstack_9x5_05 = 372;
        public const int COORDS_Winstack_9x5_06 = 373;
        public const int COORDS_Winstack_9x5_07 = 374;
        public const int COORDS_Winstack_9x5_08 = 375;
        public const int COORDS_Winstack_9x5_09 = 376;
        public const int COORDS_Winstack_9x5_10 = 377;
        public const int COORDS_Winstack_9x5_11 = 378;
        public const int COORDS_Winstack_9x5_12 = 379;
        public const int COORDS_Winstack_9x5_13 = 380;
        public const int COORDS_Winstack_9x5_14 = 381;
        public const int COORDS_Winstack_9x5_15 = 382;
        public const int COORDS_Winstack_9x5_16 = 383;
        public const int COORDS_Winstack_9x5_17 = 384;
        public const int COORDS_Winstack_9x5_18 = 385;
        public const int COORDS_Winstack_9x5_19 = 386;
        public const int COORDS_Winstack_9x5_20 = 387;
        public const int COORDS_Winstack_9x5_21 = 388;
        public const int COORDS_Winstack_9x5_22 = 389;
        public const int COORDS_Winstack_9x5_23 = 390;
        public const int COORDS_Winstack_9x5_24 = 391;
        public const int COORDS_Winstack_9x5_25 = 392;
        public const int COORDS_Winstack_9x5_26 = 393;
        public const int COORDS_Winstack_9x5_27 = 394;
        public const int COORDS_Winstack_9x5_28 = 395;
        public const int COORDS_Winstack_9x5_29 = 396;
        public const int COORDS_Winstack_9x5_30 = 397;
        public const int COORDS_Winstack_9x5_31 = 398;
        public const int COORDS_Winstack_9x5_32 = 399;
        public const int COORDS_Winstack_9x5_33 = 400;
        public const int COORDS_Winstack_9x5_34 = 401;
        public const int COORDS_Winstack_9x5_35 = 402;
        public const int COORDS_Winstack_9x5_36 = 403;
        public const int COORDS_Winstack_9x5_37 = 404;
        public const int COORDS_Winstack_9x5_38 = 405;
        public const int COORDS_Winstack_9x5_39 = 406;
        public const int COORDS_Winstack_9x5_40 = 407;
        public const int COORDS_Winstack_9x5_41 = 408;
        public const int COORDS_Winstack_9x5_42 = 409;
        public const int COORDS_Winstack_9x5_43 = 410;
        public const int COORDS_Winstack_9x5_44 = 411;
        public const int COORDS_Winstack_9x5_45 = 412;

        //Winstack for 10 * 5
        public const int COORDS_Winstack_10x5 = 413;
        /// <summary>
        /// The 10x5 header is 413, and its 50 cells run from 414 to 463. Each block takes rows * 5
        /// + 1 ids, so the 9x5 block used 46 and 367 + 46 = 413.
        /// </summary>
        public const int COORDS_Winstack_10x5_01 = 414;
        public const int COORDS_Winstack_10x5_02 = 415;
        public const int COORDS_Winstack_10x5_03 = 416;
        public const int COORDS_Winstack_10x5_04 = 417;
        public const int COORDS_Winstack_10x5_05 = 418;
        public const int COORDS_Winstack_10x5_06 = 419;
        public const int COORDS_Winstack_10x5_07 = 420;
        public const int COORDS_Winstack_10x5_08 = 421;
        public const int COORDS_Winstack_10x5_09 = 422;
        public const int COORDS_Winstack_10x5_10 = 423;
        public const int COORDS_Winstack_10x5_11 = 424;
        public const int COORDS_Winstack_10x5_12 = 425;
        public const int COORDS_Winstack_10x5_13 = 426;
        public const int COORDS_Winstack_10x5_14 = 427;
        public const int COORDS_Winstack_10x5_15 = 428;
        public const int COORDS_Winstack_10x5_16 = 429;
        public const int COORDS_Winstack_10x5_17 = 430;
        public const int COORDS_Winstack_10x5_18 = 431;
        public const int COORDS_Winstack_10x5_19 = 432;
        public const int COORDS_Winstack_10x5_20 = 433;
        public const int COORDS_Winstack_10x5_21 = 434;
        public const int COORDS_Winstack_10x5_22 = 435;
        public const int COORDS_Winstack_10x5_23 = 436;
        public const int COORDS_Winstack_10x5_24 = 437;
        public const int COORDS_Winstack_10x5_25 = 438;
        public const int COORDS_Winstack_10x5_26 = 439;
        public const int COORDS_Winstack_10x5_27 = 440;
        public const int COORDS_Winstack_10x5_28 = 441;
        public const int COORDS_Winstack_10x5_29 = 442;
        public const int COORDS_Winstack_10x5_30 = 443;
        public const int COORDS_Winstack_10x5_31 = 444;
        public const int COORDS_Winstack_10x5_32 = 445;
        public const int COORDS_Winstack_10x5_33 = 446;
        public const int COORDS_Winstack_10x5_34 = 447;
        public const int COORDS_Winstack_10x5_35 = 448;
        public const int COORDS_Winstack_10x5_36 = 449;
        public const int COORDS_Winstack_10x5_37 = 450;
        public const int COORDS_Winstack_10x5_38 = 451;
        public const int COORDS_Winstack_10x5_39 = 452;
        public const int COORDS_Winstack_10x5_40 = 453;
        public const int COORDS_Winstack_10x5_41 = 454;
        public const int COORDS_Winstack_10x5_42 = 455;
        public const int COORDS_Winstack_10x5_43 = 456;
        public const int COORDS_Winstack_10x5_44 = 457;
        public const int COORDS_Winstack_10x5_45 = 458;
        public const int COORDS_Winstack_10x5_46 = 459;
        public const int COORDS_Winstack_10x5_47 = 460;
        public const int COORDS_Winstack_10x5_48 = 461;
        public const int COORDS_Winstack_10x5_49 = 462;
        public const int COORDS_Winstack_10x5_50 = 463;

        //Winstack for 11 * 5
        public const int COORDS_Winstack_11x5 = 464;
        /// <summary>
        /// The 11x5 header is 463 + 1 = 464, and its 55 cells end at 519.
        /// </summary>
        public const int COORDS_Winstack_11x5_01 = 465;
        public const int COORDS_Winstack_11x5_02 = 466;
        public const int COORDS_Winstack_11x5_03 = 467;
        public const int COORDS_Winstack_11x5_04 = 468;
        public const int COORDS_Winstack_11x5_05 = 469;
        public const int COORDS_Winstack_11x5_06 = 470;
        public const int COORDS_Winstack_11x5_07 = 471;
        public const int COORDS_Winstack_11x5_08 = 472;
        public const int COORDS_Winstack_11x5_09 = 473;
        public const int COORDS_Winstack_11x5_10 = 474;
        public const int COORDS_Winstack_11x5_11 = 475;
        public const int COORDS_Winstack_11x5_12 = 476;
        public const int COORDS_Winstack_11x5_13 = 477;
        public const int COORDS_Winstack_11x5_14 = 478;
        public const int COORDS_Winstack_11x5_15 = 479;
        public const int COORDS_Winstack_11x5_16 = 480;
        public const int COORDS_Winstack_11x5_17 = 481;
        public const int COORDS_Winstack_11x5_18 = 482;
        public const int COORDS_Winstack_11x5_19 = 483;
        public const int COORDS_Winstack_11x5_20 = 484;
        public const int COORDS_Winstack_11x5_21 = 485;
        public const int COORDS_Winstack_11x5_22 = 486;
        public const int COORDS_Winstack_11x5_23 = 487;
        public const int COORDS_Winstack_11x5_24 = 488;
        public const int COORDS_Winstack_11x5_25 = 489;
        public const int COORDS_Winstack_11x5_26 = 490;
        public const int COORDS_Winstack_11x5_27 = 491;
        public const int COORDS_Winstack_11x5_28 = 492;
        public const int COORDS_Winstack_11x5_29 = 493;
        public const int COORDS_Winstack_11x5_30 = 494;
        public const int COORDS_Winstack_11x5_31 = 495;
        public const int COORDS_Winstack_11x5_32 = 496;
        public const int COORDS_Winstack_11x5_33 = 497;
        public const int COORDS_Winstack_11x5_34 = 498;
        public const int COORDS_Winstack_11x5_35 = 499;
        public const int COORDS_Winstack_11x5_36 = 500;
        public const int COORDS_Winstack_11x5_37 = 501;
        public const int COORDS_Winstack_11x5_38 = 502;
        public const int COORDS_Winstack_11x5_39 = 503;
        public const int COORDS_Winstack_11x5_40 = 504;
        public const int COORDS_Winstack_11x5_41 = 505;
        public const int COORDS_Winstack_11x5_42 = 506;
        public const int COORDS_Winstack_11x5_43 = 507;
        public const int COORDS_Winstack_11x5_44 = 508;
        public const int COORDS_Winstack_11x5_45 = 509;
        public const int COORDS_Winstack_11x5_46 = 510;
        public const int COORDS_Winstack_11x5_47 = 511;
        public const int COORDS_Winstack_11x5_48 = 512;
        public const int COORDS_Winstack_11x5_49 = 513;
        public const int COORDS_Winstack_11x5_50 = 514;
        public const int COORDS_Winstack_11x5_51 = 515;
        public const int COORDS_Winstack_11x5_52 = 516;
        public const int COORDS_Winstack_11x5_53 = 517;
        public const int COORDS_Winstack_11x5_54 = 518;
        public const int COORDS_Winstack_11x5_55 = 519;

        //Winstack for 12 * 5
        public const int COORDS_Winstack_12x5 = 520;
        /// <summary>
        /// The 12x5 header is 520, and its 60 cells end at 580. That is the last winstack id before
        /// the clip-rect slots.
        /// </summary>
        public const int COORDS_Winstack_12x5_01 = 521;
        public const int COORDS_Winstack_12x5_02 = 522;
        public const int COORDS_Winstack_12x5_03 = 523;
        public const int COORDS_Winstack_12x5_04 = 524;
        public const int COORDS_Winstack_12x5_05 = 525;
        public const int COORDS_Winstack_12x5_06 = 526;
        public const int COORDS_Winstack_12x5_07 = 527;
        public const int COORDS_Winstack_12x5_08 = 528;
        public const int COORDS_Winstack_12x5_09 = 529;
        public const int COORDS_Winstack_12x5_10 = 530;
        public const int COORDS_Winstack_12x5_11 = 531;
        public const int COORDS_Winstack_12x5_12 = 532;
        public const int COORDS_Winstack_12x5_13 = 533;
        public const int COORDS_Winstack_12x5_14 = 534;
        public const int COORDS_Winstack_12x5_15 = 535;
        public const int COORDS_Winstack_12x5_16 = 536;
        public const int COORDS_Winstack_12x5_17 = 537;
        public const int COORDS_Winstack_12x5_18 = 538;
        public const int COORDS_Winstack_12x5_19 = 539;
        public const int COORDS_Winstack_12x5_20 = 540;
        public const int COORDS_Winstack_12x5_21 = 541;
        public const int COORDS_Winstack_12x5_22 = 542;
        public const int COORDS_Winstack_12x5_23 = 543;
        public const int COORDS_Winstack_12x5_24 = 544;
        public const int COORDS_Winstack_12x5_25 = 545;
        public const int COORDS_Winstack_12x5_26 = 546;
        public const int COORDS_Winstack_12x5_27 = 547;
        public const int COORDS_Winstack_12x5_28 = 548;
        public const int COORDS_Winstack_12x5_29 = 549;
        public const int COORDS_Winstack_12x5_30 = 550;
        public const int COORDS_Winstack_12x5_31 = 551;
        public const int COORDS_Winstack_12x5_32 = 552;
        public const int COORDS_Winstack_12x5_33 = 553;
        public const int COORDS_Winstack_12x5_34 = 554;
        public const int COORDS_Winstack_12x5_35 = 555;
        public const int COORDS_Winstack_12x5_36 = 556;
        public const int COORDS_Winstack_12x5_37 = 557;
        public const int COORDS_Winstack_12x5_38 = 558;
        public const int COORDS_Winstack_12x5_39 = 559;
        public const int COORDS_Winstack_12x5_40 = 560;
        public const int COORDS_Winstack_12x5_41 = 561;
        public const int COORDS_Winstack_12x5_42 = 562;
        public const int COORDS_Winstack_12x5_43 = 563;
        public const int COORDS_Winstack_12x5_44 = 564;
        public const int COORDS_Winstack_12x5_45 = 565;
        public const int COORDS_Winstack_12x5_46 = 566;
        public const int COORDS_Winstack_12x5_47 = 567;
        public const int COORDS_Winstack_12x5_48 = 568;
        public const int COORDS_Winstack_12x5_49 = 569;
        public const int COORDS_Winstack_12x5_50 = 570;
        public const int COORDS_Winstack_12x5_51 = 571;
        public const int COORDS_Winstack_12x5_52 = 572;
        public const int COORDS_Winstack_12x5_53 = 573;
        public const int COORDS_Winstack_12x5_54 = 574;
        public const int COORDS_Winstack_12x5_55 = 575;
        public const int COORDS_Winstack_12x5_56 = 576;
        public const int COORDS_Winstack_12x5_57 = 577;
        public const int COORDS_Winstack_12x5_58 = 578;
        public const int COORDS_Winstack_12x5_59 = 579;
        public const int COORDS_Winstack_12x5_60 = 580;

        /// <summary>
        /// Four clip and counter-rect ids, 581 to 584, placed after the winstack blocks rather than
        /// beside the symbol or jackpot groups they name.
        /// </summary>
        public const int COORDS_Sym_Bns_ClipRect = 581;
        public const int COORDS_Sym_A_1Tall_Clip = 582;
        public const int COORDS_Sym_A_1Tall_ClipOffset = 583;
        public const int COORDS_JackpotWheel_CounterFontRect = 584;

        /// <summary>
        /// One past the highest coordinate id, 584, so it can size a coordinate array. A new
        /// coordinate id must take 585, and this count must then rise to 586, or the new id falls
        /// outside an array sized by the count.
        /// </summary>
        public const int COORDS_COUNT = 585;

        //#############################################################
        //Bonus IDs
        public const int BONUS_BOXING = 0;

        /// <summary>
        /// Bonus ids run from 0 to 8 with no COUNT constant. The free-spin transitions take 1 to 4,
        /// with A and B variants for both the in and the out transition.
        /// </summary>
        public const int BONUS_FREE_SPINS_TRANS_IN_A = 1;
        public const int BONUS_FREE_SPINS_TRANS_IN_B = 2;
        public const int BONUS_FREE_SPINS_TRANS_OUT_A = 3;
        public const int BONUS_FREE_SPINS_TRANS_OUT_B = 4;
        public const int BONUS_FREE_SPINS = 5;
        public const int BONUS_FREE_SPINS_NUDGING = 6;
        /// <summary>
        /// The respin feature and its outgoing transition take the two highest bonus ids, 7 and 8.
        /// </summary>
        public const int BONUS_RESPIN_FEATURE = 7;
        public const int BONUS_RESPIN_TRANS_OUT = 8;

        //NUM Bonus Bkgs
        public const int NUM_WINSTACK_BG = 5;

        /// <summary>
        /// Grid ids equal the row count minus 8, from 0 to 4. There are five of them, matching
        /// NUM_WINSTACK_BG = 5 and the five COORDS_Winstack_*x5 blocks.
        /// </summary>
        public const int GRID_8X5 = 0;
        public const int GRID_9X5 = 1;
        public const int GRID_10X5 = 2;
        public const int GRID_11X5 = 3;
        public const int GRID_12X5 = 4;

        //Common
        public const int INVALID_ID = -1;

        /// <summary>
        /// The number of bonus symbols named as needed for free spins. It equals the number of
        /// bonus symbol ids, 10 to 12.
        /// </summary>
        public const int MIN_BONUS_SYMBOL_COUNT_FOR_FREE_SPINS = 3;

        //For Bonus Boxing
        public const float HALF_BOX_DURATION = 1250f;

        /// <summary>
        /// VERTICAL_BORDER_COUNT is NUM_REELS + 1, as many lines as fence five columns.
        /// VERTICAL_BORDER_6 = 5 is the zero-based index of the sixth and last of them.
        /// </summary>
        public const int HORIZONTAL_BORDER_COUNT = 9;
        public const int VERTICAL_BORDER_6 = 5;
        public const int VERTICAL_BORDER_COUNT = 6;

        /// <summary>
        /// Two fade levels, 0.7 and 0.4, each with its own duration. The yellow fade takes 100 and
        /// the red takes 1000, ten times longer.
        /// </summary>
        public const float FADE_LEVEL_YELLOW = 0.7f;
        public const float FADE_LEVEL_RED = 0.4f;
        public const float FADE_DURATION_YELLOW = 100f;
        public const float FADE_DURATION_RED = 1000f;

        // For Spin Number Transition
        public const int NUMBER_TYPE_1 = 0;

        /// <summary>
        /// These are indices, not the numbers in their names. NUMBER_TYPE_5 is 2, so code must not
        /// read the value as the digit shown.
        /// </summary>
        public const int NUMBER_TYPE_2 = 1;
        public const int NUMBER_TYPE_5 = 2;
        public const int NUMBER_TYPE_COUNT = 3;
        /// <summary>
        /// Delay between successive numbers in the spin-number transition. Each number scales from
        /// 0.75 to 1 over SPIN_NUMBER_SCALE_DURATION = 250.
        /// </summary>
        public const float DELAY_BETWEEN_EACH_NUMBER = 650f;

        public const float SPIN_NUMBER_SCALE_DURATION = 250f;
        public const float SPIN_NUMBER_MIN_SCALE = 0.75f;
        public const float SPIN_NUMBER_MAX_SCALE = 1f;

        /// <summary>
        /// Delay used in the free-spins transition.
        /// </summary>
        public const float FREE_SPINS_TRANSITION_DELAY = 350f;

        //=========================TRANSITION LAYERS===================
        //SYM WILD ANIMATION
        public const int LAYERS_Sym_Wild_ATTACH_BG_Sym_Wild_MidEFX_4 = 4;

        /// <summary>
        /// Layer indices within animations. The wild animation uses layers 4 and 10, and the values
        /// are positions inside each animation, not ids shared across animations.
        /// </summary>
        public const int LAYERS_Sym_Wild_ATTACH_BG_Sym_Wild_FrontEFX_10 = 10;

        //SYM GOLD EXPAND
        public const int LAYERS_Sym_A_Gold_01_ATTACH_Kronos_1 = 1;

        /// <summary>
        /// Several gold-expand names share layer 1. Gold 03 uses 2, while Gold 04 and the expand
        /// animation use 3, so distinct names do not mean distinct layers.
        /// </summary>
        public const int LAYERS_Sym_A_Gold_02_ATTACH_Kronos_1 = 1;
        public const int LAYERS_Sym_A_Gold_03_ATTACH_Kronos_2 = 2;
        public const int LAYERS_Sym_A_Gold_04_ATTACH_Kronos_3 = 3;
        public const int LAYERS_Sym_A_Gold_05_ATTACH_Kronos_1 = 1;
        public const int LAYERS_Sym_A_Gold_06_ATTACH_Kronos_1 = 1;
        public const int LAYERS_Sym_A_Gold_07_ATTACH_Kronos_1 = 1;
        public const int LAYERS_Sym_A_Gold_08_ATTACH_Kronos_1 = 1;
        public const int LAYERS_Sym_A_Gold_09_ATTACH_Kronos_1 = 1;
        public const int LAYERS_Sym_A_Gold_10_ATTACH_Kronos_1 = 1;
        public const int LAYERS_Sym_A_Gold_11_ATTACH_Kronos_1 = 1;
        public const int LAYERS_Sym_A_Gold_12_ATTACH_Kronos_1 = 1;
        public const int LAYERS_Sym_A_Gold_Expand_ATTACH_Kronos_3 = 3;

        //TRANS TO FREE GAMES
        public const int LAYERS_Trans_To_FG_ATTACH_Trans_FireSpireFramestack_0 = 0;

        /// <summary>
        /// The free-games transition uses layers 0 to 6, with LAYERS_Trans_To_FG_COUNT one past the
        /// last at 7.
        /// </summary>
        public const int LAYERS_Trans_To_FG_ATTACH_Trans_FireSpireFramestack_1 = 1;
        public const int LAYERS_Trans_To_FG_ATTACH_Trans_FireSpireFramestack_2 = 2;
        public const int LAYERS_Trans_To_FG_ATTACH_Trans_FireSpireFramestack_3 = 3;
        public const int LAYERS_Trans_To_FG_Trans_LionHead01_4 = 4;
        public const int LAYERS_Trans_To_FG_Trans_LionHead02_5 = 5;
        public const int LAYERS_Trans_To_FG_Trans_LionHeadCoverADD_6 = 6;
        public const int LAYERS_Trans_To_FG_COUNT = 7;

        //============CELEBRATION SEQUENCES===========

        //CELEBRATION INTRO
        public const int LAYERS_CEL_Intro_Kronos_BackBlackPiece_0 = 0;

        /// <summary>
        /// The celebration intro uses layers 0 to 6, and its COUNT of 7 is one past the last. The
        /// three framestack attachments take 2, 3 and 4.
        /// </summary>
        public const int LAYERS_CEL_Intro_ATTACH_TransTo_FG_AEComp_1 = 1;
        public const int LAYERS_CEL_Intro_ATTACH_FireSpireFramestack_2 = 2;
        public const int LAYERS_CEL_Intro_ATTACH_FireSpireFramestack_3 = 3;
        public const int LAYERS_CEL_Intro_ATTACH_FireSpireFramestack_4 = 4;
        public const int LAYERS_CEL_Intro_ATTACH_CEL_Text_5 = 5;
        public const int LAYERS_CEL_Intro_ATTACH_CEL_Font_6 = 6;
        public const int LAYERS_CEL_Intro_COUNT = 7;

        //CELEBRATION LOOP
        public const int LAYERS_CEL_Loop_ATTACH_BigWin_SideSparksEFX_0 = 0;

        /// <summary>
        /// The celebration loop has three layers, 0 to 2.
        /// </summary>
        public const int LAYERS_CEL_Loop_ATTACH_BigWin_FontLightningEFX_1 = 1;
        public const int LAYERS_CEL_Loop_ATTACH_CEL_Font_2 = 2;
        public const int LAYERS_CEL_Loop_COUNT = 3;

        //CELEBRATION TRAILS
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail10_EFX_0 = 0;

        /// <summary>
        /// Trail layers run in reverse: Trail10 is layer 0 and Trail01 is layer 9, so the layer
        /// index is 10 minus the trail number.
        /// </summary>
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail09_EFX_1 = 1;

        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail08_EFX_2 = 2;

        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail07_EFX_3 = 3;

        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail06_EFX_4 = 4;

        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail05_EFX_5 = 5;

        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail04_EFX_6 = 6;

        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail03_EFX_7 = 7;

        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail02_EFX_8 = 8;

        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail01_EFX_9 = 9;
        /// <summary>
        /// One past the last trail layer, 9.
        /// </summary>
        public const int LAYERS_BigWin_Trails_COUNT = 10;

        //=====================FREE GAMES===================
        //FREE GAMES POPUP FOR NWD
        public const int LAYERS_FG_PopUp_FG_Award_Text_More_3 = 3;
        /// <summary>
        /// Free-games popup layers 3 and 5. Layer 4 has no name here.
        /// </summary>
        public const int LAYERS_FG_PopUp_ATTACH_EFX_5 = 5;

        //FREE GAMES AWARD NUMBER
        public const int LAYERS_FG_Number_ATTACH_Award_Leaf_3 = 3;
        /// <summary>
        /// The two leaf attachments sit on adjacent layers, 3 and 4.
        /// </summary>
        public const int LAYERS_FG_Number_ATTACH_Award_Leaf_4 = 4;

        //SYM BONUS ANIMATION
        public const int LAYERS_Sym_Bonus_Land_ATTACH_BG_Sym_BonusEFX_6 = 6;

        /// <summary>
        /// The bonus symbol's land animation uses layer 6 and its pay animation uses layer 7.
        /// </summary>
        public const int LAYERS_Sym_Bonus_Pay_ATTACH_BG_Sym_BonusEFX_7 = 7;

        //===================PRESS TO START===============
        public const int LAYERS_FG_PressToStart_FG_Award_Red_Glow_1 = 1;

        /// <summary>
        /// Press-to-start layers 1 and 2.
        /// </summary>
        public const int LAYERS_FG_PressToStart_ATTACH_EFX_2 = 2;

        //RESPINS BEGIN TRANSITION
        public const int LAYERS_Trans_To_Respins_ATTACH_Trans_FireSpireFramestack_0 = 0;

        //RESPINS REVEAL
        public const int LAYERS_Respin_Sym_A_Land_ATTACH_Respin_Sym_A_Land_TrailEFX_0 = 0;

        /// <summary>
        /// The orb's land animation and its idle animation both put the effect on layer 1, under
        /// different constant names.
        /// </summary>
        public const int LAYERS_Respins_Sym_PU_Orb_Land_ATTACH_Respin_Sym_PU_Orb_EFX_1 = 1;

        //RESPINS SYM PU
        public const int LAYERS_Respins_Sym_PU_Orb_ATTACH_Respin_Sym_PU_Orb_EFX_1 = 1;

        public const int LAYERS_Respin_PU_Select_Respin_Sym_PU_Expand_0 = 0;
        /// <summary>
        /// Powerup selection layers 0 to 3, in the order expand, extend, jackpot and pays.
        /// </summary>
        public const int LAYERS_Respin_PU_Select_Respin_Sym_PU_Extend_1 = 1;
        public const int LAYERS_Respin_PU_Select_Respin_Sym_PU_Jackpot_2 = 2;
        public const int LAYERS_Respin_PU_Select_Respin_Sym_PU_Pays_3 = 3;

        //RESPIN PU SELECTION LIGHTNING
        public const int LAYERS_Respin_PU_Select_Lightning_ATTACH_Trans_FireSpireFramestack_0 = 0;

        /// <summary>
        /// The lightning animation's four framestack layers, 0 to 3, with the COUNT of 4 one past
        /// the last.
        /// </summary>
        public const int LAYERS_Respin_PU_Select_Lightning_ATTACH_Trans_FireSpireFramestack_1 = 1;

        public const int LAYERS_Respin_PU_Select_Lightning_ATTACH_Trans_FireSpireFramestack_2 = 2;

        public const int LAYERS_Respin_PU_Select_Lightning_ATTACH_Trans_FireSpireFramestack_3 = 3;

        public const int LAYERS_Respin_PU_Select_Lightning_COUNT = 4;

        //RESPIN KRONOS TRIGGER
        public const int LAYERS_Respin_Kronos_Trigger_ATTACH_BackParticles_0 = 0;

        //RESPIN PU TEXT
        public const int LAYERS_Respin_PU_Text_Expand_ATTACH_Respin_PU_Text_Expand_EFX_2 = 2;
        /// <summary>
        /// Every powerup text animation puts its effect on layer 2.
        /// </summary>
        public const int LAYERS_Respin_PU_Text_Pays_ATTACH_Respin_PU_Text_Pays_EFX_2 = 2;
        public const int LAYERS_Respin_PU_Text_Extend_ATTACH_Respin_PU_Text_Extend_EFX_2 = 2;
        public const int LAYERS_Respin_PU_Text_Jackpot_ATTACH_Respin_PU_Text_Jackpot_EFX_2 = 2;

        //================JACKPOT OBJECTS==================
        //JACKPOT WHEEL
        public const int LAYERS_Jackpot_WheelWedge_Attach_WheelWedge_1 = 1;

        //JACKPOT TALLY
        public const int LAYERS_Jackpot_Tally_ATTACH_TallyLoopEFX_3 = 3;

        // Ids for waitAndCall
        public const int TIMER_ID_TRANS_INTO_RESPIN = 101;
        /// <summary>
        /// Timer ids for delayed calls, 101 to 106, each distinct. A new timer id must not reuse
        /// one of these values.
        /// </summary>
        public const int TIMER_ID_SET_RESPIN_FLAG = 102;
        public const int TIMER_ID_TRANS_OUT_OF_RESPIN = 103;
        public const int TIMER_ID_TRANS_IN_JACKPOT = 104;
        public const int TIMER_ID_TRANS_OUT_JACKPOT = 105;
        public const int TIMER_ID_REPEAT_BIG_WIN_FIREWORK_GEMS = 106;

        /// <summary>
        /// A separate sentinel from INVALID_ID and INVALID_SYMBOL_POSITION, which are both -1. Code
        /// that tests for one does not match the other.
        /// </summary>
        public const int NULL_VALUE = -23;

        /// <summary>
        /// Length of a bounce, on the same scale as the other durations here.
        /// </summary>
        public const float BOUNCE_DURATION = 350f;

        /// <summary>
        /// The anticipation overlay's opacity, 0.7, equals FADE_LEVEL_YELLOW. The overlay fades in
        /// over 150 while anticipation spins last 1500, ten times that.
        /// </summary>
        public const float ANTICIPATION_BLACK_BOX_OPACITY = 0.7f;
        public const float ANTICIPATION_REEL_SPIN_DURATION = 1500f;
        public const float ANTICIPATION_BLACK_BOX_FADE_DURATION = 150f;

        /// <summary>
        /// The shortest time that must pass before a click is accepted, going by its name.
        /// </summary>
        public const float MINIMUM_WAIT_DURATION_FOR_CLICK = 1000f;

        /// <summary>
        /// Delay before a frame stack starts. FRAME_STACK_DURATION below gives its length as 400.
        /// </summary>
        public const float FRAME_STACK_START_DELAY = 134f;

        public const float TRANSITION_OBSCURE_DELAY = 1633f; //When Reel Set and Background switch

        /// <summary>
        /// Fade length for standard samples, equal to ANTICIPATION_BLACK_BOX_FADE_DURATION but
        /// defined on its own.
        /// </summary>
        public const float STANDARD_SAMPLE_FADE_DURATION = 150f;

        /// <summary>
        /// Several other constants also hold 250, among them SOUND_FADE_DURATION,
        /// MUSIC_FADE_OUT_DURATION and WINNING_SYMBOLS_SCALE_DURATION. Each is separate, so editing
        /// this one changes none of them.
        /// </summary>
        public const float TIME_250MS = 250f;

        /// <summary>
        /// Respin timings. The transition delay of 700 comes 50 before the reel spin delay of 750,
        /// and the power-up cycle lasts 1750.
        /// </summary>
        public const float RESPIN_TRANS_DELAY = 700f;
        public const float RESPIN_REEL_SPIN_DELAY = 750f;
        public const float RESPIN_POWERUP_CYCLE_DURATION = 1750f;
        public const float RESPIN_PU_REVEAL_LIGHTNING_STRIKE_DELAY = 200f;
        public const float RESPIN_PU_REVEAL_SELECTION_DELAY = 100f;
        public const float RESPIN_KRONOS_SPEECH_DELAY = 500f;
        /// <summary>
        /// The white flash starts after 534 and fades out over 166, which adds up to 700, the value
        /// of RESPIN_TRANS_DELAY.
        /// </summary>
        public const float RESPIN_WHITE_FLASH_START_DELAY = 534f;
        public const float RESPIN_WHITE_FLASH_FADE_OUT_DURATION = 166f;

        /// <summary>
        /// The music fade before the final respin lasts 2000, equal to MUSIC_FADE_FOR_JACKPOT and
        /// ELECTRICITY_LOOP_FADE_OUT_DURATION.
        /// </summary>
        public const float RESPIN_FINAL_SPIN_MUSIC_FADE_DURATION = 2000f;

        /// <summary>
        /// Length of a frame stack, which starts after FRAME_STACK_START_DELAY = 134.
        /// </summary>
        public const float FRAME_STACK_DURATION = 400f;

        public const float SOUND_FADE_DURATION = 250f;

        /// <summary>
        /// A position value, unlike the durations around it. The name gives it as the lowest Y
        /// position for the tall symbol.
        /// </summary>
        public const float TALL_KRONOS_MIN_Y_POS = 0.345f;

        /// <summary>
        /// The number of tally voice-over variants in free spins.
        /// </summary>
        public const int FS_TALLY_VO_COUNT = 2;

        //Reel Spins
        public const int REEL_SPIN_MUSIC_COUNT = 9;

        //Respins Start Reel Spin Number
        public const float FIRST_REEL_SPIN_DURATION = 500f;

        /// <summary>
        /// A named odds value of 2 for slowing a reel on a blank respin symbol. How it turns into a
        /// chance depends on the code that reads it.
        /// </summary>
        public const int RESPIN_ODDS_CHANCE_TO_SLOW_DOWN_BLANK_SYM = 2;
        /// <summary>
        /// The name carries the value, so any change to 70 also needs the name changed to stay
        /// true.
        /// </summary>
        public const int POOL_SIZE_70 = 70;

        /// <summary>
        /// Respin reel slow-down length, 3000, which is shorter than REEL_SLOW_DOWN_DURATION =
        /// 3500.
        /// </summary>
        public const float RESPIN_REEL_SLOW_DOWN_DURATION = 3000f;

        /// <summary>
        /// These payline indices lie above the highest normal index of 99, for 100 lines. That
        /// keeps the two special wins apart from real paylines on every grid height.
        /// </summary>
        public const int BONUS_GUARANTEE_PAYLINE_INDEX = 1000;
        public const int RESPIN_JACKPOT_PAYLINE_INDEX = 1001;

        /// <summary>
        /// A short stop delay, 50, used for stacked reels.
        /// </summary>
        public const float STACKED_REEL_STOP_DELAY = 50f;

        /// <summary>
        /// Idle time after a powerup finishes, 1500, equal to ANTICIPATION_REEL_SPIN_DURATION.
        /// </summary>
        public const float POWERUP_FINISHED_IDLE_TIME = 1500f;

        //Jackpot Scaling Constants
        public const float JACKPOT_WIN_AMOUNT_FONT_SCALE = 0.5f;

        //Music Scaling
        public const float MUSIC_FADE_OUT_DURATION = 250f;
        /// <summary>
        /// The music fade for a jackpot is eight times MUSIC_FADE_OUT_DURATION (8 * 250 = 2000).
        /// </summary>
        public const float MUSIC_FADE_FOR_JACKPOT = 2000f;

        //Respin Reel Mover Types
        public const int MOVER_8_TALL = 0;

        /// <summary>
        /// Mover ids follow the same rows-minus-8 scheme as GRID_*, so MOVER_10_TALL and GRID_10X5
        /// are both 2.
        /// </summary>
        public const int MOVER_9_TALL = 1;
        public const int MOVER_10_TALL = 2;
        public const int MOVER_11_TALL = 3;
        public const int MOVER_12_TALL = 4;
        /// <summary>
        /// Five movers, one for each height from 8 to 12 rows.
        /// </summary>
        public const int MOVER_COUNT = 5;

        //Respin Reel Set Expander Types
        public const int REEL_SET_EXPANDER_8to9_Tall = 0;

        /// <summary>
        /// Expander k grows the grid from 8 + k to 9 + k rows. Five heights give 5 - 1 = 4 steps,
        /// which is REEL_SET_EXPANDER_COUNT.
        /// </summary>
        public const int REEL_SET_EXPANDER_9to10_Tall = 1;
        public const int REEL_SET_EXPANDER_10to11_Tall = 2;
        public const int REEL_SET_EXPANDER_11to12_Tall = 3;
        public const int REEL_SET_EXPANDER_COUNT = 4;

        // Respin Revealed Powerups
        public const int RESPIN_REVEALED_POWERUP_EXPAND = 0;

        /// <summary>
        /// Revealed powerup ids 0 to 3, with RESPIN_REVEALED_POWERUP_COUNT one past the last.
        /// </summary>
        public const int RESPIN_REVEALED_POWERUP_ROW_INCREASE = 1;
        public const int RESPIN_REVEALED_POWERUP_JACKPOT = 2;
        public const int RESPIN_REVEALED_POWERUP_PAY_INCREASE = 3;
        public const int RESPIN_REVEALED_POWERUP_COUNT = 4;

        //Kronos Symbol Raining
        public const int ADJACENT_SYMBOL_COUNT = 8;

        /// <summary>
        /// ADJACENT_SYMBOL_COUNT is 8, the number of cells that touch one grid cell counting edges
        /// and corners. Each move of the raining symbol lasts 500.
        /// </summary>
        public const float KRONOS_SYMBOL_MOVE_DURATION = 500f;
        /// <summary>
        /// Uses -1, the same value as INVALID_ID, and differs from NULL_VALUE (-23).
        /// </summary>
        public const int INVALID_SYMBOL_POSITION = -1;

        /// <summary>
        /// Delay before the transition graphics fade.
        /// </summary>
        public const float TRANSITION_GRAPHICS_FADE_DELAY = 450f;

        /// <summary>
        /// Losing symbols scale over 500, twice the 250 that winning symbols take.
        /// </summary>
        public const float LOSING_SYMBOLS_SCALE_DURATION = 500f;
        public const float WINNING_SYMBOLS_SCALE_DURATION = 250f;

        //////////////////////////////////////////////////////////////////////
        /// Continue Into Respin
        public const float SHOW_PROG_WIN_AMOUNTS_DELAY = 500f;

        /// <summary>
        /// Progressive win amounts wait 500, then show for 500. The tally after them lasts 2000.
        /// </summary>
        public const float SHOW_PROG_WIN_AMOUNTS_DURATION = 500f;

        public const float SHOW_TALLY_DURATION = 2000f;

        /// <summary>
        /// Delay before the respin feature continues.
        /// </summary>
        public const float CONTINUE_RESPIN_FEATURE_DELAY = 1000f;

        /// <summary>
        /// Reel 2's delay is reel 1's delay plus one slow-down duration, 3500 + 3500 = 7000. If
        /// both delays start together, reel 2 begins slowing just as reel 1 finishes.
        /// </summary>
        public const float REEL_1_SLOW_DOWN_DELAY = 3500f;
        public const float REEL_2_SLOW_DOWN_DELAY = 7000f;
        public const float REEL_SLOW_DOWN_DURATION = 3500f;

        /// <summary>
        /// The electricity loop fades out over 2000.
        /// </summary>
        public const float ELECTRICITY_LOOP_FADE_OUT_DURATION = 2000f;

        /// <summary>
        /// Jackpot graphics take 500 to reset.
        /// </summary>
        public const float RESET_JACKPOT_GRAPHICS_DURATION = 500f;

        /// <summary>
        /// Two pick window ids, 0 and 1, one for the bonus nudge and one for forced powerups.
        /// </summary>
        public const int PICKEM_WINDOW_ID_BONUS_NUDGE = 0;
        public const int PICKEM_WINDOW_ID_FORCE_POWERUPS = 1;
        //===================================================
        //===================================================
    }
}
