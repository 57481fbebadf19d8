/*
 * Holds the integer constants shared by the slot: grid size, reel sets, pick-em tile count, bonus
 * ids, symbol ids, animation layer indices, pick-em prize types and indices into the coordinate
 * table. Each COUNT constant is one past the last index of its group and sizes arrays. Prize types
 * 0 to 5 are counted in the pick-em reveal counters, while 6, the wild, stays outside them.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitPBWSSlotEnums{
        /// <summary>
        /// The reel grid is 5 reels by 3 rows.
        /// </summary>
        public const int NUM_REELS = 5;
        public const int NUM_ROWS = 3;

        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

		/// <summary>
		/// Number of pick-em tiles; it sizes the revealed, winner, shadow and losing-prize arrays
		/// and equals the twenty bonus win rects below.
		/// </summary>
		public const int PICKEM_SYMBOL_COUNT = 20;
        
        /// <summary>
        /// BONUS_PICKEM selects the pick-em banner from the asset map.
        /// </summary>
        public const int BONUS_PICKEM = 1;
        public const int BONUS_FREESPINS = 2;
        public const int BONUS_RETRIGGER = 3;
        public const int BONUS_TRANSOUT = 4;
        /// <summary>
        /// Symbol ids 0 to 10; SYMBOL_COUNT is 11.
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
        public const int SYMBOL_BONUS = 9;
		public const int SYMBOL_QUICK_HIT = 10;
        public const int SYMBOL_COUNT = 11;
        /// <summary>
        /// Layer numbers inside named animations, not a running sequence, which is why several
        /// groups reuse 0, 2 and 4.
        /// </summary>
        public const int LAYERS_SymbolAnims_BGBonusSymbolAnim_ATTACH_StarTrailEFX = 0;
        public const int LAYERS_SymbolAnims_BGBonusSymbolAnim_ATTACH_StarTrailEFX1 = 2;
        public const int LAYERS_SymbolAnims_BGBonusSymbolAnim_ATTACH_StarTrailEFX2 = 4;
        public const int LAYERS_SymbolAnims_FGBonusSymbolAnim_ATTACH_FGStarTrailEFX = 0;
        public const int LAYERS_SymbolAnims_FGBonusSymbolAnim_ATTACH_FGStarTrailEFX1 = 2;
        public const int LAYERS_SymbolAnims_FGBonusSymbolAnim_ATTACH_FGStarTrailEFX2 = 4;
        public const int LAYERS_SymbolTally_SymbolTally_ATTACH_SymbolTallyFontEFX = 1;
        public const int LAYERS_PickEmAward_PickEmAward_ATTACH_PickEmAwardEFX = 9;
        /// <summary>
        /// Prize type order matters: the wild must stay the highest value, because pick code treats
        /// any type below it as a counted, non-wild prize. The 20-spin type triggers its own match
        /// sounds.
        /// </summary>
        public const int PICK_20_FS_3X_MULT = 0;
		public const int PICK_15_FS_2X_MULT = 1;
		public const int PICK_11_FS_2X_MULT = 2;
		public const int PICK_10_FS_2X_MULT = 3;
		public const int PICK_7_FS_2X_MULT = 4;
		public const int PICK_5_FS_2X_MULT = 5;
		public const int PICK_WILD_PLUS_5_FS = 6;
        /// <summary>
        /// PICK_COUNT - 1 = 6 gives the number of reveal counters, one per non-wild type.
        /// </summary>
        public const int PICK_COUNT = 7;
        /// <summary>
        /// Indices into the coordinate table. Numbered rects run in descending order, so WinRect20
        /// is index 21 and WinRect01 is index 40. The eighteen red check dot rects equal six
        /// counted types times three dots.
        /// </summary>
        public const int COORDS_BkgReelPlateRect = 0;
        /// <summary>
        /// Clip rect used when the pick-em transitions are drawn.
        /// </summary>
        public const int COORDS_TransClipRect = 1;
        public const int COORDS_BonusRoundRect = 2;
        public const int COORDS_RedCheckDotRect18 = 3;
        public const int COORDS_RedCheckDotRect17 = 4;
        public const int COORDS_RedCheckDotRect16 = 5;
        public const int COORDS_RedCheckDotRect15 = 6;
        public const int COORDS_RedCheckDotRect14 = 7;
        public const int COORDS_RedCheckDotRect13 = 8;
        public const int COORDS_RedCheckDotRect12 = 9;
        public const int COORDS_RedCheckDotRect11 = 10;
        public const int COORDS_RedCheckDotRect10 = 11;
        public const int COORDS_RedCheckDotRect09 = 12;
        public const int COORDS_RedCheckDotRect08 = 13;
        public const int COORDS_RedCheckDotRect07 = 14;
        public const int COORDS_RedCheckDotRect06 = 15;
        public const int COORDS_RedCheckDotRect05 = 16;
        public const int COORDS_RedCheckDotRect04 = 17;
        public const int COORDS_RedCheckDotRect03 = 18;
        public const int COORDS_RedCheckDotRect02 = 19;
        public const int COORDS_RedCheckDotRect01 = 20;
        public const int COORDS_BonusRoundWinRect20 = 21;
        public const int COORDS_BonusRoundWinRect19 = 22;
        public const int COORDS_BonusRoundWinRect18 = 23;
        public const int COORDS_BonusRoundWinRect17 = 24;
        public const int COORDS_BonusRoundWinRect16 = 25;
        public const int COORDS_BonusRoundWinRect15 = 26;
        public const int COORDS_BonusRoundWinRect14 = 27;
        public const int COORDS_BonusRoundWinRect13 = 28;
        public const int COORDS_BonusRoundWinRect12 = 29;
        public const int COORDS_BonusRoundWinRect11 = 30;
        public const int COORDS_BonusRoundWinRect10 = 31;
        public const int COORDS_BonusRoundWinRect09 = 32;
        public const int COORDS_BonusRoundWinRect08 = 33;
        public const int COORDS_BonusRoundWinRect07 = 34;
        public const int COORDS_BonusRoundWinRect06 = 35;
        public const int COORDS_BonusRoundWinRect05 = 36;
        public const int COORDS_BonusRoundWinRect04 = 37;
        public const int COORDS_BonusRoundWinRect03 = 38;
        public const int COORDS_BonusRoundWinRect02 = 39;
        public const int COORDS_BonusRoundWinRect01 = 40;
        public const int COORDS_BonusPickBannerRect = 41;
        public const int COORDS_FGBannerRect = 42;
        public const int COORDS_BGBannerRect = 43;
        public const int COORDS_ReelRect05 = 44;
        public const int COORDS_ReelRect04 = 45;
        public const int COORDS_ReelRect03 = 46;
        public const int COORDS_ReelRect02 = 47;
        public const int COORDS_ReelRect01 = 48;
        public const int COORDS_SampleSymbolSize = 49;
        public const int COORDS_MeterFontRect02 = 50;
        public const int COORDS_MeterFontRect01 = 51;
        public const int COORDS_CenterRect = 52;
        public const int COORDS_GameScreenWindow = 53;
		/// <summary>
		/// One past the last coordinate index, 53, so it gives the size of the coordinate table.
		/// </summary>
		public const int COORDS_COUNT = 54;
    }
}
