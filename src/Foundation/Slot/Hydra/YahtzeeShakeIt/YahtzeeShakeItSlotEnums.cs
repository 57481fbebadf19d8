/*
 * Holds the fixed numeric ids a Yahtzee-themed slot game shares: grid size, reel sets, symbol ids,
 * bonus and substate ids, screen coordinate slots, per-animation layer indices and a few colors.
 * Everything is a compile-time constant except the static readonly arrays and colors, which
 * regroup those constants into ordered lookups such as reel A to E or dice color to layer. Most
 * groups are dense runs starting at 0 and end with a COUNT one past the last id, so a table sized
 * by COUNT can be indexed by any id of that group. Layer indices restart at 0 for each animation,
 * so a layer value only means something alongside the animation it names.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.YahtzeeShakeIt
{
    /// <summary>
    /// Turns off IL2CPP's generated divide-by-zero, null and array-bounds checks for the code of
    /// this class, which here is only the static initializer that builds the arrays and colors;
    /// indexing into those arrays from other classes keeps whatever checks those classes have.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class YahtzeeShakeItSlotEnums
    {
        #region Game Grid
        public const int FEATURE_BET = 15;
        /// <summary>
        /// Twenty-five paylines, each at most MAX_PAYLINE_SIZE positions long.
        /// </summary>
        public const int PAYLINE_COUNT = 25;
        /// <summary>
        /// Reel set ids are 0-based and REEL_SET_COUNT is one past the last, so a table of
        /// REEL_SET_COUNT entries holds the base set at 0 and the free-spins set at 1.
        /// </summary>
        public const int REEL_SET_BASE = 0;
        public const int REEL_SET_FREE_SPINS = 1;
        public const int REEL_SET_COUNT = 2;
        /// <summary>
        /// Same value as NUM_OF_REELS; the per-reel arrays below, COORDS_StandardReelRects and
        /// COORDS_Dice, also hold five entries each.
        /// </summary>
        public const int MAX_PAYLINE_SIZE = 5;
        public const int NUM_OF_BONUS_SOUND_HIT = 3;
        #endregion
        #region Grid Constants
        /// <summary>
        /// With NUM_OF_REELS this gives a 5 by 4 grid of 20 cells, matching the twenty COORDS_Sym
        /// rects, letters A to E by digits 1 to 4, that run from index 4 to 23.
        /// </summary>
        public const int NUM_OF_VISIBLE_ROWS = 4;
        public const int NUM_OF_REELS = 5;
        #endregion
        
        #region Symbols
        //  NOTE: This is a lesson to never hardcode these values later on.  This is for ease of getting off the ground.  Paytable editor will have final say.
        public const int SYMBOL_WILD = 0;
        /// <summary>
        /// Paying symbol ids run 1 to 9 between the wild at 0 and the bonus at 10; SYMBOL_COUNT of
        /// 11 is one past the last id, so valid ids are 0 to SYMBOL_COUNT minus 1.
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
        public const int SYMBOL_BONUS = 10;
        public const int SYMBOL_COUNT = 11;

        /// <summary>
        /// The symbol ids under the names the asset map uses.
        /// </summary>
        public static class State_Symbol_Type
        {
            /// <summary>
            /// Being const, these aliases are copied into callers at compile time; changing
            /// SYMBOL_WILD or SYMBOL_COUNT changes them here too, but assemblies built against the
            /// old values keep those until rebuilt.
            /// </summary>
            public const int Wild = SYMBOL_WILD;
            public const int Count = SYMBOL_COUNT;
        }
        #endregion
        
        #region Other
        /// <summary>
        /// Bonus ids 0 to 5 form one dense run with no COUNT member; a table indexed by them needs
        /// six entries.
        /// </summary>
        public const int BONUS_WILD_MULTIPLIER = 0;
        public const int BONUS_FREE_SPINS_TRANS_IN = 1;
        public const int BONUS_FREE_SPINS = 2;
        public const int BONUS_FREE_SPINS_TALLY = 3;
        public const int BONUS_GOLD_DICE = 4;
        public const int BONUS_DICE = 5;

        /// <summary>
        /// Gold dice get one roll and white dice three; LAYERS_PressCup_Text below has three
        /// entries, matching MAX_NUM_WHITE_DICE_ROLLS.
        /// </summary>
        public const int MAX_NUM_GOLD_DICE_ROLLS = 1;
        public const int MAX_NUM_WHITE_DICE_ROLLS = 3;
        /// <summary>
        /// Five dice, the same as the five entries of COORDS_Dice, so a dice index from 0 to 4
        /// picks one rect there.
        /// </summary>
        public const int MAX_NUM_DICE = 5;

        /// <summary>
        /// Dice colors index LAYERS_Bonus_Dice: color 0 (white) gives layer 2, whiteDice_2, and
        /// color 1 (gold) gives layer 1, goldDice_1, because that array is listed in color order,
        /// not layer order.
        /// </summary>
        public const int DICE_COLOR_WHITE = 0;
        public const int DICE_COLOR_GOLD = 1;
        public const int DICE_COLOR_COUNT = 2;
        #endregion

        #region Main Panel
        /// <summary>
        /// Panel type ids 0 to 4 and panel color ids 0 and 1 overlap in value, so a bare int
        /// doesn't say by itself which of the two it is.
        /// </summary>
        public const int MAIN_PANEL_TYPE_TALLY = 0;
        public const int MAIN_PANEL_DICE = 1;
        public const int MAIN_PANEL_RETRIGGER = 2;
        public const int MAIN_PANEL_FREE_SPINS_AWARDED = 3;
        public const int MAIN_PANEL_GOLD_START = 4;
        /// <summary>
        /// Blue is color 0 and red color 1, while the panel animation's layer ranges put red first
        /// (0 to 11) and blue second (12 to 23); a color id is not a range offset and needs an
        /// explicit mapping to RED_START or BLUE_START.
        /// </summary>
        public const int MAIN_PANEL_COLOR_BLUE = 0;
        public const int MAIN_PANEL_COLOR_RED = 1;
        #endregion

        #region Asset Types
        /// <summary>
        /// Asset kinds 0 to 4 are dense; ASSET_NONE is -1, below the range, so it can't collide
        /// with a real kind and is not usable as an array index.
        /// </summary>
        public const int ASSET_AECOMP = 0;
        public const int ASSET_PARTICLE = 1;
        public const int ASSET_TEXTURE = 2;
        public const int ASSET_MOVIE = 3;
        public const int ASSET_FONT = 4;
        public const int ASSET_NONE = -1;
        #endregion

        #region FreeSpins
        public const int FREE_SPIN_MUSIC_TYPE_PINK = 0;
        public const int FREE_SPIN_MUSIC_TYPE_METRO = 1;
        #endregion

        #region Substates
        /// <summary>
        /// Substate ids are grouped by hundreds per feature (wild multiplier at 12x, gold dice at
        /// 22x, dice roll at 32x) and numbered intro, then dice, then outro within a feature; the
        /// gaps mean they are ids to compare, not a dense range to index a table with, and
        /// SUBSTATE_INVALID of -1 stays outside every group.
        /// </summary>
        public const int SUBSTATE_INVALID = -1;
        public const int SUBSTATE_WILD_MULTIPLIER_INTRO = 123;
        public const int SUBSTATE_WILD_MULTIPLIER_DICE = 124;
        public const int SUBSTATE_GOLD_DICE_ROLL_INTRO = 223;
        public const int SUBSTATE_GOLD_DICE_ROLL_DICE = 224;
        public const int SUBSTATE_DICE_ROLL_INTRO = 323;
        public const int SUBSTATE_DICE_ROLL_DICE = 324;
        public const int SUBSTATE_DICE_ROLL_OUTRO = 325;
        #endregion Substates

        #region Cheats
        public const int CHEAT_WINDOW_WILD_MULTIPLIER = 0;
        public const int CHEAT_WINDOW_DICE_BONUS_CHOOSE_DICE = 1;
        #endregion

        #region Coords
        /// <summary>
        /// Coordinate slots 0 to 63 are dense and COORDS_COUNT is 64, one past the last, so a table
        /// of COORDS_COUNT entries has a slot for every id.
        /// </summary>
        public const int COORDS_Background = 0;
        public const int COORDS_CenterScreen = 1;
        public const int COORDS_GameScreen = 2;
        public const int COORDS_ReelScreen = 3;
        /// <summary>
        /// Symbol rects run backwards: E4 is 4 and A1 is 23, so reel letter r (A as 0) at row digit
        /// k (1 to 4) sits at 23 minus 4r minus (k minus 1); for example C2 is 23 minus 8 minus 1,
        /// which is 14.
        /// </summary>
        public const int COORDS_Sym_E4_Rect = 4;
        public const int COORDS_Sym_E3_Rect = 5;
        public const int COORDS_Sym_E2_Rect = 6;
        public const int COORDS_Sym_E1_Rect = 7;
        public const int COORDS_Sym_D4_Rect = 8;
        public const int COORDS_Sym_D3_Rect = 9;
        public const int COORDS_Sym_D2_Rect = 10;
        public const int COORDS_Sym_D1_Rect = 11;
        public const int COORDS_Sym_C4_Rect = 12;
        public const int COORDS_Sym_C3_Rect = 13;
        public const int COORDS_Sym_C2_Rect = 14;
        public const int COORDS_Sym_C1_Rect = 15;
        public const int COORDS_Sym_B4_Rect = 16;
        public const int COORDS_Sym_B3_Rect = 17;
        public const int COORDS_Sym_B2_Rect = 18;
        public const int COORDS_Sym_B1_Rect = 19;
        public const int COORDS_Sym_A4_Rect = 20;
        public const int COORDS_Sym_A3_Rect = 21;
        public const int COORDS_Sym_A2_Rect = 22;
        public const int COORDS_Sym_A1_Rect = 23;
        public const int COORDS_InfoText_Rect = 24;
        /// <summary>
        /// Reel rects also run E to A, 25 to 29; COORDS_StandardReelRects puts them back into A to
        /// E order.
        /// </summary>
        public const int COORDS_Reel_E_Rect = 25;
        public const int COORDS_Reel_D_Rect = 26;
        public const int COORDS_Reel_C_Rect = 27;
        public const int COORDS_Reel_B_Rect = 28;
        public const int COORDS_Reel_A_Rect = 29;
        public const int COORDS_MainPanel_Yahtzee_Large_FontRect = 30;
        public const int COORDS_MainPanel_TotalWin_Value_Common_FontRect = 31;
        public const int COORDS_MainPanel_FS_Large_FontRect = 32;
        public const int COORDS_MainPanel_FS_Awarded_Yellow_FontRect = 33;
        public const int COORDS_MainPanel_FS_Additional_Yellow_FontRect = 34;
        public const int COORDS_MainPanel_FS_FreeSpins_Yellow_FontRect = 35;
        public const int COORDS_MainPanel_Bonus_Large_FontRect = 36;
        public const int COORDS_MainPanel_Bonus_FreeSpins_Yellow_FontRect = 37;
        public const int COORDS_MainPanel_Chance_Awarded_Yellow_FontRect = 38;
        public const int COORDS_MainPanel_Jackpot_FreeSpins_Yellow_FontRect = 39;
        public const int COORDS_MainPanel_Jackpot_Bonus_Yellow_FontRect = 40;
        public const int COORDS_MainPanel_Jackpot_Value_Common_FontRect = 41;
        public const int COORDS_MainPanel_JackPot_ValueB_White_FontRect = 42;
        public const int COORDS_MainPanel_Jackpot_ValueA_White_FontRect = 43;
        public const int COORDS_BigWin_Value_BigWin_FontRect = 44;
        public const int COORDS_Jackpots_Value_BigWin_FontRect = 45;
        public const int COORDS_MainPanel_JackpotNoWin_FreeSpins_Yellow_FontRect = 46;
        public const int COORDS_MainPanel_JackpotNoWin_Bonus_Yellow_FontRect = 47;
        public const int COORDS_MainPanel_JackpotNoWin_Value_White_FontRect = 48;
        public const int COORDS_MainPanel_JackpotNoWin_Value_Large_FontRect = 49;
        public const int COORDS_MainPanel_Jackpot_Rect = 50;
        public const int COORDS_MainPanel_FS_Rect = 51;
        public const int COORDS_MainPanel_Yahtzee_Rect = 52;
        /// <summary>
        /// Dice rects run E to A, 53 to 57; COORDS_Dice reorders them with A first.
        /// </summary>
        public const int COORDS_Bonus_Dice_RectE = 53;
        public const int COORDS_Bonus_Dice_RectD = 54;
        public const int COORDS_Bonus_Dice_RectC = 55;
        public const int COORDS_Bonus_Dice_RectB = 56;
        public const int COORDS_Bonus_Dice_RectA = 57;
        public const int COORDS_Help_Rect = 58;
        public const int COORDS_WildMulti_Plus_Rect = 59;
        public const int COORDS_WildMulti_Dice_Bot_Rect = 60;
        public const int COORDS_WildMulti_Dice_Top_Rect = 61;
        public const int COORDS_Movie_Rect = 62;
        public const int COORDS_Movie_ClipRect = 63;
        /// <summary>
        /// A new slot must take the next free value and COORDS_COUNT must move up by one with it,
        /// or a table sized by COORDS_COUNT has no room for that slot.
        /// </summary>
        public const int COORDS_COUNT = 64;
        #endregion

        #region Layer Indices
        /// <summary>
        /// Layer values restart at 0 for each animation group, so the same number names different
        /// layers in different groups; for example 0 is Bkg_E here, ReelFrame_Top just below and
        /// BONUS_bg2 in the bonus hit group.
        /// </summary>
        public const int LAYERS_BGFG_Bkg_COLORIZE_BGFG_Bkg_E = 0;
        public const int LAYERS_BGFG_Bkg_COLORIZE_BGFG_Bkg_D = 1;
        public const int LAYERS_BGFG_Bkg_COLORIZE_BGFG_Bkg_C = 2;
        public const int LAYERS_BGFG_Bkg_COLORIZE_BGFG_Bkg_B = 3;
        public const int LAYERS_BGFG_Bkg_COLORIZE_BGFG_Bkg_A = 4;
        public const int LAYERS_BGFG_ReelFrame_ReelFrame_Top = 0;
        public const int LAYERS_BGFG_ReelFrame_ReelFrame_Left = 1;
        public const int LAYERS_BGFG_ReelFrame_ReelFrame_Bot = 2;
        public const int LAYERS_BGFG_ReelFrame_ReelFrame_Right = 3;
        /// <summary>
        /// Each COUNT is one past the last index of its group, here four frame sides 0 to 3.
        /// </summary>
        public const int LAYERS_BGFG_ReelFrame_COUNT = 4;
        public const int LAYERS_BG_Sym_Bonus_Hit_BONUS_bg2 = 0;
        public const int LAYERS_BG_Sym_Bonus_Hit_BONUS_HIT = 1;
        public const int LAYERS_BG_Sym_Bonus_Hit_bonus_dice = 2;
        public const int LAYERS_BG_Sym_Bonus_Hit_BONUS_HIT_RedShadow = 3;
        public const int LAYERS_BG_Sym_Bonus_Hit_BONUS_text_ = 4;
        public const int LAYERS_BG_Sym_Bonus_Hit_Bkg_Glow = 5;
        public const int LAYERS_BG_Sym_Bonus_Hit_COUNT = 6;
        /// <summary>
        /// A lone index with no other layer of its group listed, so nothing here gives that
        /// animation's layer count.
        /// </summary>
        public const int LAYERS_BG_Sym_Wild_ATTACH_WildGlow = 1;
        /// <summary>
        /// The big win lights are numbered against their indices: Light_27 is layer 0 and Light_1
        /// is layer 26, so light n sits at 27 minus n. LAYERS_BigWin_Lights lists them Light_1
        /// first, so its element i is layer 26 minus i.
        /// </summary>
        public const int LAYERS_BigWin_Animation_ATTACH_Light_27 = 0;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_26 = 1;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_25 = 2;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_24 = 3;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_23 = 4;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_22 = 5;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_21 = 6;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_20 = 7;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_19 = 8;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_18 = 9;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_17 = 10;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_16 = 11;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_15 = 12;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_14 = 13;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_13 = 14;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_12 = 15;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_11 = 16;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_10 = 17;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_9 = 18;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_8 = 19;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_7 = 20;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_6 = 21;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_5 = 22;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_4 = 23;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_3 = 24;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_2 = 25;
        public const int LAYERS_BigWin_Animation_ATTACH_Light_1 = 26;
        public const int LAYERS_Bonus_Bkg_Bonus_Bkg_0 = 0;
        public const int LAYERS_Bonus_Bkg_Bonus_Bkg_1 = 1;
        public const int LAYERS_Bonus_Bkg_Bonus_Bkg_Shadow_2 = 2;
        public const int LAYERS_Bonus_Bkg_Bonus_Bkg_Swoosh_3 = 3;
        public const int LAYERS_Bonus_Bkg_COUNT = 4;
        public const int LAYERS_Bonus_Dice_LockIn_lockDice_0 = 0;
        public const int LAYERS_Bonus_Dice_LockIn_COUNT = 1;
        /// <summary>
        /// The pop-in dice animation has 17 layers: a blast at 0, the gold and white dice bodies at
        /// 1 and 2, white-named pips 3 to 9 and gold-named pips 10 to 16.
        /// </summary>
        public const int LAYERS_Bonus_Dice_PopIn_blastDice_0 = 0;
        public const int LAYERS_Bonus_Dice_PopIn_goldDice_1 = 1;
        public const int LAYERS_Bonus_Dice_PopIn_whiteDice_2 = 2;
        public const int LAYERS_Bonus_Dice_PopIn_pip_3 = 3;
        public const int LAYERS_Bonus_Dice_PopIn_pip_4 = 4;
        public const int LAYERS_Bonus_Dice_PopIn_pip_5 = 5;
        public const int LAYERS_Bonus_Dice_PopIn_pip_6 = 6;
        public const int LAYERS_Bonus_Dice_PopIn_pip_7 = 7;
        public const int LAYERS_Bonus_Dice_PopIn_pip_8 = 8;
        public const int LAYERS_Bonus_Dice_PopIn_pip_9 = 9;
        public const int LAYERS_Bonus_Dice_PopIn_pipGold_10 = 10;
        public const int LAYERS_Bonus_Dice_PopIn_pipGold_11 = 11;
        public const int LAYERS_Bonus_Dice_PopIn_pipGold_12 = 12;
        public const int LAYERS_Bonus_Dice_PopIn_pipGold_13 = 13;
        public const int LAYERS_Bonus_Dice_PopIn_pipGold_14 = 14;
        public const int LAYERS_Bonus_Dice_PopIn_pipGold_15 = 15;
        public const int LAYERS_Bonus_Dice_PopIn_pipGold_16 = 16;
        public const int LAYERS_Bonus_Dice_PopIn_COUNT = 17;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Trigger_Color = 10;
        /// <summary>
        /// PressCup text layers 7 to 9 are gathered in LAYERS_PressCup_Text in 1st, 2nd, 3rd order.
        /// </summary>
        public const int LAYERS_Bonus_PressCup_Bonus_Text_1st_7 = 7;
        public const int LAYERS_Bonus_PressCup_Bonus_Text_2nd_8 = 8;
        public const int LAYERS_Bonus_PressCup_Bonus_Text_3rd_9 = 9;
        public const int LAYERS_Bonus_PressCup_Bonus_Text_Rolls_10 = 10;
        public const int LAYERS_Bonus_PressCup_Bonus_Text_YahtzeeWin_11 = 11;
        public const int LAYERS_Bonus_PressCup_Bonus_Trigger_Color_12 = 12;
        public const int LAYERS_Bonus_PressCup_Shake_ATTACH_PressCupDice_0 = 0;
        public const int LAYERS_Bonus_PressCup_Bonus_Panel_Cup_6 = 6;
        /// <summary>
        /// Trigger_Ani has 13 layers; its first eleven, 0 to 10, have the same values and names as
        /// the Trigger_Exit group below, apart from the _1 suffix on the color layer.
        /// </summary>
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Trigger_Color_1 = 0;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Panel_Main = 1;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Panel_Bot = 2;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Panel_Left = 3;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Panel_Top = 4;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Panel_Right = 5;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Cyan_Glow = 6;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Panel_Stars = 7;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Text_Bonus = 8;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Text_Triggered = 9;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Text_Hot = 10;
        public const int LAYERS_Bonus_Trigger_Ani_Bonus_Trigger_Color_2 = 11;
        public const int LAYERS_Bonus_Trigger_Ani_PressCup = 12;
        public const int LAYERS_Bonus_Trigger_Ani_COUNT = 13;
        /// <summary>
        /// Eleven layers, 0 to 10; this group has nothing at 11 or 12, where Trigger_Ani puts its
        /// second trigger color and PressCup, so those two indices are out of range here.
        /// </summary>
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Trigger_Color = 0;
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Panel_Main = 1;
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Panel_Bot = 2;
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Panel_Left = 3;
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Panel_Top = 4;
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Panel_Right = 5;
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Cyan_Glow = 6;
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Panel_Stars = 7;
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Text_Bonus = 8;
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Text_Triggered = 9;
        public const int LAYERS_Bonus_Trigger_Exit_Bonus_Text_Hot = 10;
        public const int LAYERS_Bonus_Trigger_Exit_COUNT = 11;
        public const int LAYERS_Bonus_Trigger_Intro_Bonus_Trigger_Color = 0;
        /// <summary>
        /// Twelve red layers 0 to 11 and twelve blue layers 12 to 23, each listing A to F twice,
        /// then frame, star and glow layers up to 35; the RED and BLUE constants below bound the
        /// two color runs.
        /// </summary>
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_A_0 = 0;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_B_1 = 1;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_C_2 = 2;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_D_3 = 3;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_E_4 = 4;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_F_5 = 5;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_A_6 = 6;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_B_7 = 7;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_C_8 = 8;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_D_9 = 9;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_E_10 = 10;
        public const int LAYERS_MainPanel_Animation_MainPanel_Red_F_11 = 11;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_A_12 = 12;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_B_13 = 13;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_C_14 = 14;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_D_15 = 15;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_E_16 = 16;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_F_17 = 17;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_A_18 = 18;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_B_19 = 19;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_C_20 = 20;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_D_21 = 21;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_E_22 = 22;
        public const int LAYERS_MainPanel_Animation_MainPanel_Blue_F_23 = 23;
        public const int LAYERS_MainPanel_Animation_MainPanel_Frame_Top_24 = 24;
        public const int LAYERS_MainPanel_Animation_MainPanel_Frame_Bot_25 = 25;
        public const int LAYERS_MainPanel_Animation_MainPanel_Frame_Side_26 = 26;
        public const int LAYERS_MainPanel_Animation_MainPanel_Frame_Top_27 = 27;
        public const int LAYERS_MainPanel_Animation_MainPanel_Frame_Bot_28 = 28;
        public const int LAYERS_MainPanel_Animation_MainPanel_Frame_Side_29 = 29;
        public const int LAYERS_MainPanel_Animation_MainPanel_StarA_30 = 30;
        public const int LAYERS_MainPanel_Animation_MainPanel_StarA_31 = 31;
        public const int LAYERS_MainPanel_Animation_MainPanel_StarA_32 = 32;
        public const int LAYERS_MainPanel_Animation_Bkg_Glow_33 = 33;
        public const int LAYERS_MainPanel_Animation_Bkg_Glow_34 = 34;
        public const int LAYERS_MainPanel_Animation_mainPanel_Glow_35 = 35;
        public const int LAYERS_MainPanel_Animation_COUNT = 36;
        /// <summary>
        /// Fifteen text layers, 0 to 14, for the main panel's words and logo; the Jackpots_Plus
        /// name appears on two layers, 12 and 14.
        /// </summary>
        public const int LAYERS_MainPanel_Text_Bonus_Text_Triggered_0 = 0;
        public const int LAYERS_MainPanel_Text_Bonus_Text_Bonus_1 = 1;
        public const int LAYERS_MainPanel_Text_Yahtzee_Logo_2 = 2;
        public const int LAYERS_MainPanel_Text_Yahtzee_Natural_3 = 3;
        public const int LAYERS_MainPanel_Text_Yahtzee_ExclamationPoint_4 = 4;
        public const int LAYERS_MainPanel_Text_Yahtzee_FreeSpins_5 = 5;
        public const int LAYERS_MainPanel_Text_FS_Three_OfAKind_6 = 6;
        public const int LAYERS_MainPanel_Text_FS_OfAKind_7 = 7;
        public const int LAYERS_MainPanel_Text_FS_Two_OfAKind_8 = 8;
        public const int LAYERS_MainPanel_Text_FS_Four_OfAKind_9 = 9;
        public const int LAYERS_MainPanel_Text_TotalWin_TotalWin_10 = 10;
        public const int LAYERS_MainPanel_Text_Chance_Chance_11 = 11;
        public const int LAYERS_MainPanel_Text_Jackpots_Plus_12 = 12;
        public const int LAYERS_MainPanel_Text_Jackpots_Awarded_13 = 13;
        public const int LAYERS_MainPanel_Text_Jackpots_Plus_14 = 14;
        public const int LAYERS_MainPanel_Text_COUNT = 15;
        /// <summary>
        /// Inclusive bounds: a color run covers START to END, so COLOR_COUNT is END minus START
        /// plus 1, 11 minus 0 plus 1, which is 12, and the same for blue with 23 minus 12 plus 1;
        /// offset i within a run maps to START plus i.
        /// </summary>
        public const int LAYERS_MainPanel_Animation_RED_START = 0;
        public const int LAYERS_MainPanel_Animation_RED_END = 11;
        public const int LAYERS_MainPanel_Animation_BLUE_START = 12;
        public const int LAYERS_MainPanel_Animation_BLUE_END = 23;
        public const int LAYERS_MainPanel_Animation_COLOR_COUNT = 12;
        /// <summary>
        /// Payline attach points 0 to 23 are lights around the frame in the order left, bottom
        /// left, bottom, bottom right, right, top right, top and top left, and 24 to 27 are four
        /// dice corners; the number in a light's name counts down as the index goes up, except on
        /// the right side, where Right_4 is 12 and Right_5 is 13, so look indices up by name.
        /// </summary>
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Left_5 = 0;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Left_4 = 1;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Left_3 = 2;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Left_2 = 3;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Left_1 = 4;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_BotLeft = 5;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Bot_5 = 6;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Bot_4 = 7;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Bot_3 = 8;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Bot_2 = 9;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Bot_1 = 10;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_BotRight = 11;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Right_4 = 12;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Right_5 = 13;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Right_3 = 14;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Right_2 = 15;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Right_1 = 16;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_TopRight = 17;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Top_5 = 18;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Top_4 = 19;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Top_3 = 20;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Top_2 = 21;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_Top_1 = 22;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Light_TopLeft = 23;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Dice_BotLeft = 24;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Dice_BotRight = 25;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Dice_TopRight = 26;
        public const int LAYERS_Payline_ATTACHES_ATTACH_Dice_TopLeft = 27;
        /// <summary>
        /// WildMulti indices are single sparse values, 1 and 3 here, not the start of a run.
        /// </summary>
        public const int LAYERS_WildMulti_DiceEnter_ATTACH_WildMulti_DiceEnter02 = 1;
        public const int LAYERS_WildMulti_DiceEnter_ATTACH_WildMulti_DiceEnter01 = 3;
        public const int LAYERS_WildMulti_Multi_ATTACH_WildMulti_Font = 0;
        public const int LAYERS_WildMulti_Enter_ATTACH_WildMulti_Enter_EFX_1 = 1;
        #endregion

        #region Standard Reel Array
        /// <summary>
        /// Reels in A to E order: element 0 is COORDS_Reel_A_Rect, 29, and element 4 is
        /// COORDS_Reel_E_Rect, 25, undoing the reversed numbering of the reel ids. The readonly
        /// field fixes only the array reference; its elements can still be written, and any write
        /// is seen by every reader.
        /// </summary>
        public static readonly int[] COORDS_StandardReelRects = { COORDS_Reel_A_Rect, COORDS_Reel_B_Rect, COORDS_Reel_C_Rect, COORDS_Reel_D_Rect, COORDS_Reel_E_Rect };
        #endregion
        
        #region Dice
        /// <summary>
        /// Dice rects in A to E order, 57 down to 53, five entries matching MAX_NUM_DICE; index 2
        /// gives COORDS_Bonus_Dice_RectC, 55.
        /// </summary>
        public static readonly int[] COORDS_Dice = { COORDS_Bonus_Dice_RectA, COORDS_Bonus_Dice_RectB, COORDS_Bonus_Dice_RectC, COORDS_Bonus_Dice_RectD, COORDS_Bonus_Dice_RectE };
        #endregion

        #region Color
        //  These are all color related, but because they are static, they cannot be different colors anyway, so there is no point trying to have the color exist in the asset themselves.  By leaving color constant here we can change all of these later quickly if nec.
        public static readonly PhantomColor COLOR_Light_Start = new PhantomColor(255/255.0f, 228/255.0f, 0/255.0f, 1.0f);
        /// <summary>
        /// Each color is built from 0 to 255 channel values divided by 255 into the 0 to 1 range,
        /// with 1.0 as the last argument; 228/255 is about 0.894. As static readonly fields they
        /// are created once, when the class is first initialized.
        /// </summary>
        public static readonly PhantomColor COLOR_Light_End = new PhantomColor(225/255.0f, 250/255.0f, 210/255.0f, 1.0f);
        public static readonly PhantomColor COLOR_GOLD = new PhantomColor(255/255.0f, 43/255.0f, 0/255.0f, 1.0f);
        public static readonly PhantomColor COLOR_WHITE = new PhantomColor(0/255.0f, 0/255.0f, 255/255.0f, 1.0f);
        public static readonly PhantomColor COLOR_CUP = new PhantomColor(255/255.0f, 174/255.0f, 0/255.0f, 1.0f);
        #endregion

        #region Layers
        //  There is significant difficulty in tracking layers in a game of this scale as I am able to create duplicates of objects.  Please keep track and not do that thing.  _If_ you do indeed do that thing, make sure to track the sameness in code for all of those singletons.
        public static readonly int[] LAYERS_BigWin_Lights = { LAYERS_BigWin_Animation_ATTACH_Light_1, LAYERS_BigWin_Animation_ATTACH_Light_2, LAYERS_BigWin_Animation_ATTACH_Light_3, LAYERS_BigWin_Animation_ATTACH_Light_4, LAYERS_BigWin_Animation_ATTACH_Light_5, LAYERS_BigWin_Animation_ATTACH_Light_6, LAYERS_BigWin_Animation_ATTACH_Light_7, LAYERS_BigWin_Animation_ATTACH_Light_8, LAYERS_BigWin_Animation_ATTACH_Light_9, LAYERS_BigWin_Animation_ATTACH_Light_10, LAYERS_BigWin_Animation_ATTACH_Light_11, LAYERS_BigWin_Animation_ATTACH_Light_12, LAYERS_BigWin_Animation_ATTACH_Light_13, LAYERS_BigWin_Animation_ATTACH_Light_14, LAYERS_BigWin_Animation_ATTACH_Light_15, LAYERS_BigWin_Animation_ATTACH_Light_16, LAYERS_BigWin_Animation_ATTACH_Light_17, LAYERS_BigWin_Animation_ATTACH_Light_18, LAYERS_BigWin_Animation_ATTACH_Light_19, LAYERS_BigWin_Animation_ATTACH_Light_20, LAYERS_BigWin_Animation_ATTACH_Light_21, LAYERS_BigWin_Animation_ATTACH_Light_22, LAYERS_BigWin_Animation_ATTACH_Light_23, LAYERS_BigWin_Animation_ATTACH_Light_24, LAYERS_BigWin_Animation_ATTACH_Light_25, LAYERS_BigWin_Animation_ATTACH_Light_26, LAYERS_BigWin_Animation_ATTACH_Light_27 };

        /// <summary>
        /// Indexed by dice color: [DICE_COLOR_WHITE] is whiteDice_2 and [DICE_COLOR_GOLD] is
        /// goldDice_1, two entries for DICE_COLOR_COUNT.
        /// </summary>
        public static readonly int[] LAYERS_Bonus_Dice = { LAYERS_Bonus_Dice_PopIn_whiteDice_2, LAYERS_Bonus_Dice_PopIn_goldDice_1 };
        /// <summary>
        /// Every pop-in layer except blastDice_0: the two dice bodies and all fourteen pips, 16 of
        /// the group's 17 layers, listed in layer order.
        /// </summary>
        public static readonly int[] LAYERS_Bonus_Dice_Disable = { LAYERS_Bonus_Dice_PopIn_goldDice_1, LAYERS_Bonus_Dice_PopIn_whiteDice_2, LAYERS_Bonus_Dice_PopIn_pip_3, LAYERS_Bonus_Dice_PopIn_pip_4, LAYERS_Bonus_Dice_PopIn_pip_5, LAYERS_Bonus_Dice_PopIn_pip_6, LAYERS_Bonus_Dice_PopIn_pip_7, LAYERS_Bonus_Dice_PopIn_pip_8, LAYERS_Bonus_Dice_PopIn_pip_9, LAYERS_Bonus_Dice_PopIn_pipGold_10, LAYERS_Bonus_Dice_PopIn_pipGold_11, LAYERS_Bonus_Dice_PopIn_pipGold_12, LAYERS_Bonus_Dice_PopIn_pipGold_13, LAYERS_Bonus_Dice_PopIn_pipGold_14, LAYERS_Bonus_Dice_PopIn_pipGold_15, LAYERS_Bonus_Dice_PopIn_pipGold_16 };
        /// <summary>
        /// Three PressCup text layers, 7, 8 and 9, in 1st to 3rd order, matching
        /// MAX_NUM_WHITE_DICE_ROLLS; element i is layer 7 plus i.
        /// </summary>
        public static readonly int[] LAYERS_PressCup_Text = { LAYERS_Bonus_PressCup_Bonus_Text_1st_7, LAYERS_Bonus_PressCup_Bonus_Text_2nd_8, LAYERS_Bonus_PressCup_Bonus_Text_3rd_9 };
        #endregion Layers
    }
}
