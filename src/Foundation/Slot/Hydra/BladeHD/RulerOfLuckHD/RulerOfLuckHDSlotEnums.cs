/*
 * Integer indices shared by the asset map, the math model and the game code: reel sets, symbol and
 * feature ids, animation slots, substates, bonus dials, coordinates and layers. Many groups double
 * as array positions, so their values must stay in step with the name lists and loops in
 * RulerOfLuckHDAssetMap. Each *_COUNT equals its group's last index plus one.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.RulerOfLuckHD
{
    public class RulerOfLuckHDSlotEnums
    {
        /// <summary>
        /// GetRandomStopForReel takes its feature path only for REEL_SET_FC; other reel sets fall
        /// through to the base draw.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_FC = 2;
        public const int REEL_SET_COUNT = 3;

        //Standard framerate
        public const float STANDARD_FRAMERATE = 30;

        //SYMBOLS
        public const int NUM_REELS = 6;
        /// <summary>
        /// NUM_REELS (6) sizes the per-reel sample arrays; NUM_ROWS (4) equals the number of cells
        /// per column in GetWinstackCells, which uses its own literal 4.
        /// </summary>
        public const int NUM_ROWS = 4;
        public const int NUM_FC_ROWS = 5;
        
        /// <summary>
        /// Symbol ids double as frame indices into the base symbol tile map built in SetupSymbols,
        /// so their order must match that file list.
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
        public const int SYMBOL_J = 10;
        public const int SYMBOL_K = 11;
        /// <summary>
        /// When the jackpot flag is set, a BONUS clump (12) is replaced by FC_BONUS (13), which
        /// shows the Sym_BONUS_02 frame.
        /// </summary>
        public const int SYMBOL_BONUS = 12;
        public const int SYMBOL_FC_BONUS = 13;
        public const int SYMBOL_COUNT = 14;

        //Feature Symbol
        public const int FEATURE_SYMBOL_MAJOR = 0;
        /// <summary>
        /// Major and Minor have their own frames in the feature tile map; ids 2 to 7 all show the
        /// blank frame.
        /// </summary>
        public const int FEATURE_SYMBOL_MINOR = 1;
        public const int FEATURE_SYMBOL_50X = 2;
        public const int FEATURE_SYMBOL_20X = 3;
        public const int FEATURE_SYMBOL_10X = 4;
        public const int FEATURE_SYMBOL_8X = 5;
        public const int FEATURE_SYMBOL_5X = 6;
        public const int FEATURE_SYMBOL_3X = 7;
        /// <summary>
        /// Sizes pAnim_FC_Symbols.
        /// </summary>
        public const int FEATURE_SYMBOL_COUNT = 8;

        //AECOMPS
        public const int AECOMP_Background = 0;
        /// <summary>
        /// These values index aeCompAnimations and the composition name list in
        /// RulerOfLuckHDAssetMap, both kept in this order.
        /// </summary>
        public const int AECOMP_ReelFrame = 1;
        public const int AECOMP_WinstackFrame = 2;
        public const int AECOMP_HelpPage1 = 3;
        public const int AECOMP_HelpPage2 = 4;
        public const int AECOMP_HelpPage3 = 5;
        public const int AECOMP_HelpPage4 = 6;
        public const int AECOMP_HelpPage5 = 7;
        public const int AECOMP_HelpPage6 = 8;
        public const int AECOMP_SYM_Bonus = 9;
        public const int AECOMP_SYM_A = 10;
        public const int AECOMP_SYM_WILD = 11;
        public const int AECOMP_SYM_Wild_2X = 12;
        public const int AECOMP_SYM_Wild_3X = 13;
        public const int AECOMP_SYM_FC_Bonus = 14;
        public const int AECOMP_WHITE_TRN_FADE = 15;
        public const int AECOMP_BONUS_HIT_ANIM = 16;
        public const int AECOMP_FS_RETRIGGER_CEL = 17;
        public const int AECOMP_FC_DARKEN_SCREEN = 18;
        public const int AECOMP_FC_BKG = 19;
        public const int AECOMP_FC_BKG_FOR_Tally = 20;
        public const int AECOMP_FC_REEL_FRAME_INTRO = 21;
        public const int AECOMP_FC_REEL_FRAME_STATIC = 22;
        public const int AECOMP_FC_REEL_FRAME_OUTRO = 23;
        public const int AECOMP_FC_Major_AWARDED = 24;
        public const int AECOMP_FC_Minor_AWARDED = 25;
        public const int AECOMP_FC_Credits_AWARDED= 26;
        public const int AECOMP_FC_BLANK_SYMBOL = 27;
        public const int AECOMP_FC_SYM_LIGHT_TRAIL = 28;
        public const int AECOMP_FC_AwardedGlow = 29;
        /// <summary>
        /// SetupAEComps loops this many times, so it must not exceed the number of composition
        /// names.
        /// </summary>
        public const int AECOMP_COUNT = 30;

        //WAYS RENDERER SPECIFICS
        public const int PAYLINE_INDEX_FOR_READDED_FS_TRIGGER_LINE = -2;

        //NORMAL SUBSTATE CONSTANTS
        public const int SUBSTATE_TRANSIN_COUNTUP = 0;
        public const int SUBSTATE_TRANSIN_WAITING = 1;
        public const int SUBSTATE_TRANSIN_FLASH = 2;
        public const int SUBSTATE_TRANSIN_FINISH = 3;
        /// <summary>
        /// TRANSOUT restarts at 0, so the two transition groups reuse the same numbers, and a
        /// substate value alone does not say which group it belongs to; the FCBONUS group below
        /// also starts at 0.
        /// </summary>
        public const int SUBSTATE_TRANSOUT_FLASH = 0;
        public const int SUBSTATE_TRANSOUT_FINISH = 1;

        public const int SUBSTATE_FCBONUS_MAKE_REELSET_VISIBLE = 0;
        public const int SUBSTATE_FCBONUS_SPINNING = 1;
        public const int SUBSTATE_FCBONUS_DONE_SPINNING = 2;
        public const int SUBSTATE_FCBONUS_FINISH = 3;
        

        //BONUS DIALS
        public const int BONUS_REVEAL_FS_WILD_MULTIPLIERS = 98;
        public const int BONUS_FEATURE_CHANCE = 99;

        //COORDINATES
        public const int COORDS_gameWindow = 0;
        /// <summary>
        /// Indices passed to coordLoader.GetRect and GetMidPoint for the RulerOfLuckHDcoords
        /// document.
        /// </summary>
        public const int COORDS_Coord_CEL_XX_Winstack = 1;
        public const int COORDS_Coord_ReelFrame = 2;
        public const int COORDS_Coord_Reel_01 = 3;
        public const int COORDS_Coord_Reel_02 = 4;
        public const int COORDS_Coord_Reel_03 = 5;
        public const int COORDS_Coord_Reel_04 = 6;
        public const int COORDS_Coord_Reel_05 = 7;
        public const int COORDS_Coord_Reel_06 = 8;
        public const int COORDS_Coord_Sym = 9;
        public const int COORDS_Coord_Sym_ClipRect = 10;
        public const int COORDS_Coord_MiniReelFrame = 11;
        /// <summary>
        /// The 24 MiniReel entries, 12 to 35, form one block with four per reel in order.
        /// GetWinstackCells walks it by adding 4 per column, so inserting an index inside the block
        /// shifts every later cell.
        /// </summary>
        public const int COORDS_Coord_MiniReel1_SYM1 = 12;
        public const int COORDS_Coord_MiniReel1_SYM2 = 13;
        public const int COORDS_Coord_MiniReel1_SYM3 = 14;
        public const int COORDS_Coord_MiniReel1_SYM4 = 15;
        public const int COORDS_Coord_MiniReel2_SYM1 = 16;
        public const int COORDS_Coord_MiniReel2_SYM2 = 17;
        public const int COORDS_Coord_MiniReel2_SYM3 = 18;
        public const int COORDS_Coord_MiniReel2_SYM4 = 19;
        public const int COORDS_Coord_MiniReel3_SYM1 = 20;
        public const int COORDS_Coord_MiniReel3_SYM2 = 21;
        public const int COORDS_Coord_MiniReel3_SYM3 = 22;
        public const int COORDS_Coord_MiniReel3_SYM4 = 23;
        public const int COORDS_Coord_MiniReel4_SYM1 = 24;
        public const int COORDS_Coord_MiniReel4_SYM2 = 25;
        public const int COORDS_Coord_MiniReel4_SYM3 = 26;
        public const int COORDS_Coord_MiniReel4_SYM4 = 27;
        public const int COORDS_Coord_MiniReel5_SYM1 = 28;
        public const int COORDS_Coord_MiniReel5_SYM2 = 29;
        public const int COORDS_Coord_MiniReel5_SYM3 = 30;
        public const int COORDS_Coord_MiniReel5_SYM4 = 31;
        public const int COORDS_Coord_MiniReel6_SYM1 = 32;
        public const int COORDS_Coord_MiniReel6_SYM2 = 33;
        public const int COORDS_Coord_MiniReel6_SYM3 = 34;
        public const int COORDS_Coord_MiniReel6_SYM4 = 35;
        public const int COORDS_Coord_MiniReel_Text = 36;
        public const int COORDS_Coord_MiniReel_Line = 37;
        public const int COORDS_Coord_MiniReel_LineTally = 38;
        /// <summary>
        /// Six consecutive mini symbol slots, one per reel, read by GetWinstackMiniSymbols;
        /// MiniSYM1 also backs GetWinstackMiniSymbolOriginRect.
        /// </summary>
        public const int COORDS_Coord_Winstack_MiniSYM1 = 39;
        public const int COORDS_Coord_Winstack_MiniSYM2 = 40;
        public const int COORDS_Coord_Winstack_MiniSYM3 = 41;
        public const int COORDS_Coord_Winstack_MiniSYM4 = 42;
        public const int COORDS_Coord_Winstack_MiniSYM5 = 43;
        public const int COORDS_Coord_Winstack_MiniSYM6 = 44;
        /// <summary>
        /// PaysTally gives both the position and the width of the large pays font sprite, and Pays
        /// positions the small PAYS label.
        /// </summary>
        public const int COORDS_Coord_Info_Winstack_PaysTally = 45;
        public const int COORDS_Coord_Info_Winstack_Pays =46;
        public const int COORDS_Coord_Info_Winstack_BonusG = 47;
        public const int COORDS_Coord_Info_Winstack_Logo = 48;
        public const int COORDS_Coord_Info_Winstack_Triggered =49;
        public const int COORDS_Coord_Info_Winstack_FG_Tally = 50;
        public const int COORDS_Coord_Info_Winstack_FreeGame = 51;
        public const int COORDS_Coord_Info_Winstack_TouchToStart = 52;
        public const int COORDS_Coord_Info_Winstack_Pays2xOr3x = 53;
        public const int COORDS_Coord_Info_Winstack_WildSubstitute = 54;
        public const int COORDS_Coord_Info_Winstack_3OrMoreTrigger = 55;
        public const int COORDS_Coord_Info_Winstack_Combination_Tally = 56;
        public const int COORDS_Coord_Info_Winstack_Combination = 57;
        public const int COORDS_Coord_Info_Winstack_WinningPay_Tally = 58;
        public const int COORDS_Coord_Info_Winstack_WinningPay = 59;
        public const int COORDS_Coord_Info_Winstack_Combo = 60;
        public const int COORDS_Coord_Info_Winstack_Combo_Tally = 61;
        public const int COORDS_Coord_Info_Winstack_WinPay_Tally = 62;
        public const int COORDS_Coord_Info_Winstack_WinPay = 63;
        public const int COORDS_Coord_Info_BonusG = 64;
        /// <summary>
        /// Five Way rects; GetWaysRects copies them into a six-slot array, with Way1 in the first
        /// two slots.
        /// </summary>
        public const int COORDS_Coord_Info_Winstack_Way1 = 65;
        public const int COORDS_Coord_Info_Winstack_Way2 = 66;
        public const int COORDS_Coord_Info_Winstack_Way3 = 67;
        public const int COORDS_Coord_Info_Winstack_Way4 = 68;
        public const int COORDS_Coord_Info_Winstack_Way5 = 69;
        public const int COORDS_Coord_Info_FSawarded = 70;
        public const int COORDS_Coord_Info_FS_Tally = 71;
        public const int COORDS_Coord_FC_Reel = 72;
        public const int COORDS_Coord_FC_SYM = 73;
        public const int COORDS_Coord_FC_MajorTally = 74;
        public const int COORDS_Coord_FC_MinorTally = 75;
        public const int COORDS_Coord_FC_CreditsTally = 76;
        public const int COORDS_Coord_FC_SYM_Tally = 77;
        /// <summary>
        /// One past the last coordinate index, 77.
        /// </summary>
        public const int COORDS_COUNT = 78;

        //Layers
        public const int LAYERS_RulerOfLuckHD_STATICS_FC_Sym_Blank_Z_Null = 1;
    }
}
