/*
 * Holds only compile-time integer constants for a slot game with six reels and four visible rows.
 * The constants cover symbol ids, reel-set selectors, substate steps for the transition-in and
 * transition-out phases, info text ids, and one long chain of coordinate indices. Because every
 * member is a const int, callers can use them as array indices or as switch case labels.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.TheFearlessBride
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class TheFearlessBrideSlotEnums
    {
        // enums for all symbol types
        public const int SYM_WILD = 0;
        /// <summary>
        /// The top and bottom symbols take the adjacent ids 1 and 2.
        /// </summary>
        public const int SYM_GIRL_TOP = 1;
        public const int SYM_GIRL_BOTTOM = 2;
        public const int SYM_CAT = 3;
        public const int SYM_RING = 4;
        public const int SYM_PERFUME = 5;
        public const int SYM_ACE = 6;
        public const int SYM_KING = 7;
        public const int SYM_QUEEN = 8;
        public const int SYM_JACK = 9;
        public const int SYM_TEN = 10;
        public const int SYM_NINE = 11;
        public const int SYM_BONUS = 12;
        /// <summary>
        /// SYM_COUNT is one past SYM_BONUS, so real symbol ids run from 0 to 12. It can size an
        /// array with one entry per symbol.
        /// </summary>
        public const int SYM_COUNT = 13;
        /// <summary>
        /// The clump values are negative, so they fall outside 0..SYM_COUNT-1 and cannot collide
        /// with any real symbol id.
        /// </summary>
        public const int SYM_CLUMP1 = -1;
        public const int SYM_CLUMP2 = -2;

        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        /// <summary>
        /// REEL_SET_COUNT is one past the last reel-set selector, so MAIN and FREE index a
        /// two-entry table.
        /// </summary>
        public const int REEL_SET_COUNT = 2;
        /// <summary>
        /// NUM_REELS times NUM_VISIBLE_ROWS gives 6 * 4 = 24 visible cells.
        /// </summary>
        public const int NUM_REELS = 6;
        public const int NUM_VISIBLE_ROWS = 4;

        // enums of SUBSTATE_TRANSIN
        public const int SUBSTATE_TRANSIN_COUNTUP = 0;
        /// <summary>
        /// The transition-in steps are numbered 0 to 3 in order, and the transition-out steps reuse
        /// 0 and 1. A substate value therefore only has meaning alongside the phase it belongs to.
        /// </summary>
        public const int SUBSTATE_TRANSIN_WAITING = 1;
        public const int SUBSTATE_TRANSIN_SHOW_FLASH = 2;
        public const int SUBSTATE_TRANSIN_FINISH = 3;

        // enums of SUBSTATE_TRANSOUT
        public const int SUBSTATE_TRANSOUT_SHOW_FLASH = 0;
        public const int SUBSTATE_TRANSOUT_FINISH = 1;


        /// <summary>
        /// This value is negative, so it cannot equal any non-negative payline index. It shares the
        /// value -2 with SYM_CLUMP2, but the two belong to different domains.
        /// </summary>
        public const int PAYLINE_INDEX_TRANSIN = -2;

		// INFO_TEXT
		public const int INFO_TEXT_Logo_RubyStar = 0;
		/// <summary>
		/// The ids 0 to 3 follow the same order as COORDS_INF_BG_Logo_RubyStar through
		/// COORDS_INF_FS_3ReelsWild (36 to 39). For example, 36 + INFO_TEXT_3ReelsWild (3) gives
		/// 39.
		/// </summary>
		public const int INFO_TEXT_RubyWild = 1;
		public const int INFO_TEXT_2ReelsWild = 2;
		public const int INFO_TEXT_3ReelsWild = 3;

		// enum of coords
		public const int COORDS_GameWindow = 0;
		public const int COORDS_SYM_XX_SymRect = COORDS_GameWindow + 1;     // 1
		/// <summary>
		/// There are six consecutive reel rectangles, 2 to 7, one per reel. So
		/// COORDS_FRM_XX_ReelRect_00 + reel gives that reel's entry; for example, reel 3 gives 5.
		/// </summary>
		public const int COORDS_FRM_XX_ReelRect_00 = COORDS_SYM_XX_SymRect + 1;   // 2
		public const int COORDS_FRM_XX_ReelRect_01 = COORDS_FRM_XX_ReelRect_00 + 1;   // 3
		public const int COORDS_FRM_XX_ReelRect_02 = COORDS_FRM_XX_ReelRect_01 + 1;   // 4
		public const int COORDS_FRM_XX_ReelRect_03 = COORDS_FRM_XX_ReelRect_02 + 1;   // 5
		public const int COORDS_FRM_XX_ReelRect_04 = COORDS_FRM_XX_ReelRect_03 + 1;   // 6
		public const int COORDS_FRM_XX_ReelRect_05 = COORDS_FRM_XX_ReelRect_04 + 1;   // 7
		/// <summary>
		/// There are six consecutive entries, 8 to 13, which can be offset by a reel index the same
		/// way as the reel rectangles.
		/// </summary>
		public const int COORDS_INF_WS_Sym_00_Coord = COORDS_FRM_XX_ReelRect_05 + 1;      // 8
		public const int COORDS_INF_WS_Sym_01_Coord = COORDS_INF_WS_Sym_00_Coord + 1;     // 9
		public const int COORDS_INF_WS_Sym_02_Coord = COORDS_INF_WS_Sym_01_Coord + 1;     // 10
		public const int COORDS_INF_WS_Sym_03_Coord = COORDS_INF_WS_Sym_02_Coord + 1;     // 11
		public const int COORDS_INF_WS_Sym_04_Coord = COORDS_INF_WS_Sym_03_Coord + 1;     // 12
		public const int COORDS_INF_WS_Sym_05_Coord = COORDS_INF_WS_Sym_04_Coord + 1;     // 13
		public const int COORDS_INF_WS_Tally_Coord = COORDS_INF_WS_Sym_05_Coord + 1;   // 14
		public const int COORDS_INF_BG_Text_BonusTrigger = COORDS_INF_WS_Tally_Coord + 1;   // 15
		public const int COORDS_INF_FS_Text_Touch2Start = COORDS_INF_BG_Text_BonusTrigger + 1;   // 16
		public const int COORDS_INF_FS_Text_FreeSpins = COORDS_INF_FS_Text_Touch2Start + 1;   // 17
		public const int COORDS_INF_XX_Text_Good_Luck = COORDS_INF_FS_Text_FreeSpins + 1;   // 18
		public const int COORDS_INF_XX_Text_Winning_Line = COORDS_INF_XX_Text_Good_Luck + 1;   // 19
		public const int COORDS_INF_XX_Text_Combinations = COORDS_INF_XX_Text_Winning_Line + 1;   // 20
		public const int COORDS_INF_XX_Text_FreeSpinBonus = COORDS_INF_XX_Text_Combinations + 1;   // 21
		public const int COORDS_INF_XX_Tally_WinComb_Coord = COORDS_INF_XX_Text_FreeSpinBonus + 1;    // 22
		public const int COORDS_INF_FS_WS_WinLine_Back = COORDS_INF_XX_Tally_WinComb_Coord + 1;   // 23
		public const int COORDS_INF_FS_Text_Tally_Pays = COORDS_INF_FS_WS_WinLine_Back + 1;   // 24

		/// <summary>
		/// There is another run of six consecutive indices, 25 to 30, one per reel.
		/// </summary>
		public const int COORDS_WS_Reel_Coord_00 = COORDS_INF_FS_Text_Tally_Pays + 1;     // 25
		public const int COORDS_WS_Reel_Coord_01 = COORDS_WS_Reel_Coord_00 + 1;    // 26
		public const int COORDS_WS_Reel_Coord_02 = COORDS_WS_Reel_Coord_01 + 1;    // 27
		public const int COORDS_WS_Reel_Coord_03 = COORDS_WS_Reel_Coord_02 + 1;    // 28
		public const int COORDS_WS_Reel_Coord_04 = COORDS_WS_Reel_Coord_03 + 1;    // 29
		public const int COORDS_WS_Reel_Coord_05 = COORDS_WS_Reel_Coord_04 + 1;    // 30
		public const int COORDS_INF_WS_Text_Bonus = COORDS_WS_Reel_Coord_05 + 1;   // 31
		public const int COORDS_INF_WS_Text_Line = COORDS_INF_WS_Text_Bonus + 1;   // 32
		public const int COORDS_INF_WS_Tally_Line_Coord = COORDS_INF_WS_Text_Line + 1;    // 33
		public const int COORDS_INF_WS_Text_ScatterPay = COORDS_INF_WS_Tally_Line_Coord + 1;  // 34
		public const int COORDS_INF_WS_Text_AnywayPay = COORDS_INF_WS_Text_ScatterPay + 1;  // 35

		public const int COORDS_INF_BG_Logo_RubyStar = COORDS_INF_WS_Text_AnywayPay + 1;  // 36
		public const int COORDS_INF_BG_RubyWild = COORDS_INF_BG_Logo_RubyStar + 1;   // 37
		public const int COORDS_INF_FS_2ReelsWild = COORDS_INF_BG_RubyWild + 1;   // 38
		public const int COORDS_INF_FS_3ReelsWild = COORDS_INF_FS_2ReelsWild + 1;   // 39

        public const int COORDS_SYM_XX_Bonus_Coord = COORDS_INF_FS_3ReelsWild + 1;     // 40
		public const int COORDS_WS_Bonus_Guarentee_Coord = COORDS_SYM_XX_Bonus_Coord + 1;     // 41
        /// <summary>
        /// COORDS_COUNT is one past the last index, so it can size a table holding all 42
        /// coordinate entries.
        /// </summary>
        public const int COORDS_COUNT = COORDS_WS_Bonus_Guarentee_Coord + 1;  // 42
        
        public const int BUNDLE_INDEX = 0;
    }

}
