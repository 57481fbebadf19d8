/*
 * Shared integer constants for the game: reel set ID, reel, row and payline counts, symbol
 * indices, and indices into the coordinate loader.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ThreeAlarmFire {
	public class ThreeAlarmFireSlotEnums {
		public const int REEL_SET_MAIN = 0;
		public const int NUM_REELS = 3;
		public const int NUM_ROWS = 5;

		public const int BONUS_TRIPLE_SOUND = 0;

		public const int NUM_PAYLINES = 9;
		
		/// <summary>
		/// Symbol indices double as positions in the asset map's tile maps and in the game's symbol
		/// array; SYMBOL_COUNT must equal their number.
		/// </summary>
		public const int SYMBOL_WILD3X = 0;
		public const int SYMBOL_A_5X = 1;
		public const int SYMBOL_A_2X = 2;
		public const int SYMBOL_A = 3;
		public const int SYMBOL_B_2X = 4;
		public const int SYMBOL_B = 5;
		public const int SYMBOL_C_2X = 6;
		public const int SYMBOL_C = 7;
		public const int SYMBOL_D_2X = 8;
		public const int SYMBOL_D = 9;
		public const int SYMBOL_BLANK = 10;
		public const int SYMBOL_COUNT = 11;

		/// <summary>
		/// Reel rect numbering runs backwards: GetClipRectForReel gives reel 0 COORDS_ReelRect1,
		/// which is index 3.
		/// </summary>
		public const int COORDS_CenterScreenRect = 0;
		public const int COORDS_ReelRect3 = 1;
		public const int COORDS_ReelRect2 = 2;
		public const int COORDS_ReelRect1 = 3;
		public const int COORDS_ClipToReel = 4;
		public const int COORDS_SampleSymbolSize = 5;
		public const int COORDS_COUNT = 6;
	}
}
