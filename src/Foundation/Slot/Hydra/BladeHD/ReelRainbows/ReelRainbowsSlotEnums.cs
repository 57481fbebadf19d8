/*
 * Holds the fixed integer ids for a six-reel, four-row slot game: reel sets, grid sizes, symbols,
 * bonuses, screen-coordinate indexes and one layer index. Every value is a compile-time constant,
 * so it is copied into callers when they compile, and a change here needs those callers rebuilt.
 * Some counts are written as last id plus one, while COORDS_COUNT is a plain literal that has to
 * be kept in step by hand.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRainbows
{
    /// <summary>
    /// Turns off the null, array-bounds and divide-by-zero checks that IL2CPP would otherwise
    /// generate for code in this class, which holds only constants.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public static class ReelRainbowsSlotEnums
    {
        // Reel Set Constants
        public const int REEL_SET_BASE = 0;
        public const int REEL_SET_FREE = 1;
        
        /// <summary>
        /// Derived as REEL_SET_FREE + 1 = 2, so BASE (0) and FREE (1) can index an array of this
        /// length; a reel set added after FREE means updating this expression.
        /// </summary>
        public const int REEL_SET_COUNT = REEL_SET_FREE+1;
        
        // Slot Metrics Constants
        public const int NUM_REELS = 6;
        /// <summary>
        /// 6 reels × 4 rows give 24 cells, matching the 24 COORDS_WinstackReel*Row* indexes 27 to
        /// 50 below.
        /// </summary>
        public const int NUM_ROWS_VISIBLE = 4;
        public const int NUM_HELP_PAGES = 5;

        // Symbol Constants
        public const int NUM_SHARED_SYMBOLS = 12;
        /// <summary>
        /// 17 equals the 12 shared ids 0 to 11 plus the five RAINBOW ids 12 to 16, one unbroken run
        /// from 0.
        /// </summary>
        public const int NUM_BG_SYMBOLS = 17;
        /// <summary>
        /// 33 equals the 12 shared ids plus the 20 corner ids 17 to 36 plus SYMBOL_FS_BONUS (37),
        /// so these ids are not one unbroken run from 0.
        /// </summary>
        public const int NUM_FG_SYMBOLS = 33;

        /// <summary>
        /// Ids 0 to 11 (WILD, A to J, BONUS) are the 12 counted by NUM_SHARED_SYMBOLS.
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
        public const int SYMBOL_BONUS = 11;
        /// <summary>
        /// Each RAINBOW id is its plain symbol's id plus 12, in the order WILD, A, B, C, D;
        /// SYMBOL_C (3) + 12 gives SYMBOL_C_RAINBOW (15).
        /// </summary>
        public const int SYMBOL_WILD_RAINBOW = 12;
        public const int SYMBOL_A_RAINBOW = 13;
        public const int SYMBOL_B_RAINBOW = 14;
        public const int SYMBOL_C_RAINBOW = 15;
        public const int SYMBOL_D_RAINBOW = 16;
        /// <summary>
        /// Corner ids come in blocks of four, UL, LL, UR, LR, for WILD, A, B, C, D in turn, so a
        /// block starts at 17 + 4 × k with k the position in that list; C has k = 3, giving 29 to
        /// 32.
        /// </summary>
        public const int SYMBOL_WILD_UL = 17;
        public const int SYMBOL_WILD_LL = 18;
        public const int SYMBOL_WILD_UR = 19;
        public const int SYMBOL_WILD_LR = 20;
        public const int SYMBOL_A_UL = 21;
        public const int SYMBOL_A_LL = 22;
        public const int SYMBOL_A_UR = 23;
        public const int SYMBOL_A_LR = 24;
        public const int SYMBOL_B_UL = 25;
        public const int SYMBOL_B_LL = 26;
        public const int SYMBOL_B_UR = 27;
        public const int SYMBOL_B_LR = 28;
        public const int SYMBOL_C_UL = 29;
        public const int SYMBOL_C_LL = 30;
        public const int SYMBOL_C_UR = 31;
        public const int SYMBOL_C_LR = 32;
        public const int SYMBOL_D_UL = 33;
        public const int SYMBOL_D_LL = 34;
        public const int SYMBOL_D_UR = 35;
        public const int SYMBOL_D_LR = 36;
        public const int SYMBOL_FS_BONUS = 37;
        
        /// <summary>
        /// Derived as SYMBOL_FS_BONUS + 1 = 38, so it stays right only while FS_BONUS is the
        /// highest symbol id.
        /// </summary>
        public const int SYMBOL_COUNT = SYMBOL_FS_BONUS+1;

        // Bonus Constants
        public const int BONUS_ID_REEL_LANDING_BUFFER = 0;
		/// <summary>
		/// Bonus ids run 0 to 2 and, unlike reel sets and symbols, have no count constant.
		/// </summary>
		public const int BONUS_ID_FULL_REEL_WILDS = 1;
        public const int BONUS_ID_FS_TRIGGERED = 2;

        // Coords constants.
        public const int COORDS_CenterScreen = 0;
        public const int COORDS_GameScreenWindow = 1;
        /// <summary>
        /// Reel coordinate n (1 to 6) sits at index n + 1, so COORDS_Reel04 is 5.
        /// </summary>
        public const int COORDS_Reel01 = 2;
        public const int COORDS_Reel02 = 3;
        public const int COORDS_Reel03 = 4;
        public const int COORDS_Reel04 = 5;
        public const int COORDS_Reel05 = 6;
        public const int COORDS_Reel06 = 7;
        public const int COORDS_SampleSymbolSize = 8;
        public const int COORDS_WinStack_MiniReel = 9;
        public const int COORDS_FreeSpinsFontRect = 10;
        public const int COORDS_WinStack_PressStart = 11;
        public const int COORDS_WinStack_FSAwarded = 12;
        public const int COORDS_WinStack_Logo = 13;
        public const int COORDS_WinStack_WinningPay = 14;
        public const int COORDS_WinningPayFontRect2 = 15;
        public const int COORDS_WinStack_Combination = 16;
        public const int COORDS_WinStack_CombinationSym1 = 17;
        public const int COORDS_WinningPayFontRect1 = 18;
        public const int COORDS_PaysFontRect = 19;
        public const int COORDS_WinStack_Pays = 20;
        /// <summary>
        /// Bonus pay slots are numbered in reverse: Sym n sits at 27 − n, so Sym6 is 21 and Sym1 is
        /// 26.
        /// </summary>
        public const int COORDS_WinStack_BonusPaysSym6 = 21;
        public const int COORDS_WinStack_BonusPaysSym5 = 22;
        public const int COORDS_WinStack_BonusPaysSym4 = 23;
        public const int COORDS_WinStack_BonusPaysSym3 = 24;
        public const int COORDS_WinStack_BonusPaysSym2 = 25;
        public const int COORDS_WinStack_BonusPaysSym1 = 26;
        /// <summary>
        /// Cells run from reel 6 down to reel 1 and, within a reel, from row 4 down to row 1, so an
        /// index is 27 + (6 − reel) × 4 + (4 − row); reel 3 row 2 gives 27 + 12 + 2 = 41.
        /// </summary>
        public const int COORDS_WinstackReel6Row4 = 27;
        public const int COORDS_WinstackReel6Row3 = 28;
        public const int COORDS_WinstackReel6Row2 = 29;
        public const int COORDS_WinstackReel6Row1 = 30;
        public const int COORDS_WinstackReel5Row4 = 31;
        public const int COORDS_WinstackReel5Row3 = 32;
        public const int COORDS_WinstackReel5Row2 = 33;
        public const int COORDS_WinstackReel5Row1 = 34;
        public const int COORDS_WinstackReel4Row4 = 35;
        public const int COORDS_WinstackReel4Row3 = 36;
        public const int COORDS_WinstackReel4Row2 = 37;
        public const int COORDS_WinstackReel4Row1 = 38;
        public const int COORDS_WinstackReel3Row4 = 39;
        public const int COORDS_WinstackReel3Row3 = 40;
        public const int COORDS_WinstackReel3Row2 = 41;
        public const int COORDS_WinstackReel3Row1 = 42;
        public const int COORDS_WinstackReel2Row4 = 43;
        public const int COORDS_WinstackReel2Row3 = 44;
        public const int COORDS_WinstackReel2Row2 = 45;
        public const int COORDS_WinstackReel2Row1 = 46;
        public const int COORDS_WinstackReel1Row4 = 47;
        public const int COORDS_WinstackReel1Row3 = 48;
        public const int COORDS_WinstackReel1Row2 = 49;
        public const int COORDS_WinstackReel1Row1 = 50;
        public const int COORDS_WinStack_Bonus_InfoText = 51;
        public const int COORDS_LineFontRect = 52;
        public const int COORDS_WinStack_ScatterPay = 53;
        public const int COORDS_WinStack_Line = 54;
        public const int COORDS_WinStack_S02 = 55;
        public const int COORDS_WinStack_S01 = 56;
        public const int COORDS_WinStack_BonusTrigger = 57;
        public const int COORDS_WinStack_BonusGuarantee = 58;
        public const int COORDS_HelpPageRect = 59;
        /// <summary>
        /// A literal 60, one past COORDS_HelpPageRect (59), not derived from it, so a new
        /// coordinate needs this raised by hand.
        /// </summary>
        public const int COORDS_COUNT = 60;

        // Layers Constants
        public const int LAYERS_Retrigger_FreeSpinsAwarded_ATTACH_Number = 10;
    }
}
