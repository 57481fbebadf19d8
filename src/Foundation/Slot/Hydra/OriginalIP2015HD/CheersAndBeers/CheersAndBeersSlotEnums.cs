/*
 * Groups integer constants for the slot game: reel-set, reel and row sizes, coordinate and layer
 * indices, bonus states, sound-type counts, percent chances, symbol ids and landing orientations.
 * Most groups are zero-based indices closed by a COUNT one past the last, so that COUNT can size
 * an array indexed by the group. C# inlines const values into the code that reads them, so a
 * change needs those users rebuilt.
 */
using Asm = Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CheersAndBeers {
	/// <summary>
	/// These IL2CPP options turn off generated null, array-bounds and divide-by-zero checks for
	/// code in this class.
	/// </summary>
	[Asm::Il2CppSetOption (Asm::Option.NullChecks, false)]
	[Asm::Il2CppSetOption (Asm::Option.ArrayBoundsChecks, false)]
	[Asm::Il2CppSetOption (Asm::Option.DivideByZeroChecks, false)]
	public class CheersAndBeersSlotEnums {
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;
		/// <summary>
		/// Index 2 is the centre of the five reels numbered 0 to 4.
		/// </summary>
		public const int REEL_MIDDLE = 2;
		public const int REELS_COUNT = 5;
		public const int ROWS_COUNT = 4;
		/// <summary>
		/// Equals REELS_COUNT times ROWS_COUNT, 5 times 4 giving 20, so it must change with either.
		/// </summary>
		public const int NUM_SYMBOL_POSITIONS = 20;
		public const int COORDS_Gamescreen = 0;
		/// <summary>
		/// Reel coordinate indices run in reverse, Reel5 at 1 down to Reel1 at 5.
		/// </summary>
		public const int COORDS_Reel5 = 1;
		public const int COORDS_Reel4 = 2;
		public const int COORDS_Reel3 = 3;
		public const int COORDS_Reel2 = 4;
		public const int COORDS_Reel1 = 5;
		public const int COORDS_Symbolsize = 6;
		public const int COORDS_ClipRect_Norm = 7;
		public const int COORDS_ClipRect_Cliff = 8;
		public const int COORDS_HelpPages = 9;
		public const int LAYERS_Trans_BkgShift_ATTACH_TallyFontRect = 35;
		public const int LAYERS_BeerReelFill_Level4_ATTACH_ReelMask = 0;
		public const int LAYERS_BeerReelFill_Level4_ATTACH_BeerFoam = 3;
		public const int MIN_BONUS_FG = 3;
		public const int BONUS_FREE_SPINS = 0;
		public const int BONUS_FREE_SPINS_TRANS_IN = 1;
		public const int BONUS_FREE_SPINS_POST_FS_DELAY = 2;
		public const int BONUS_FREE_SPINS_TRANS_OUT = 3;
		public const int BONUS_EXPANDING_WILDS = 4;
		public const int BONUS_MYSTERY_FEATURE = 5;
		public const int BONUS_FREE_SPINS_SPINNING_WILDS = 6;
		public const int BONUS_BONUS_WILD_SWITCH = 7;
		/// <summary>
		/// One past the last bonus index, BONUS_BONUS_WILD_SWITCH at 7.
		/// </summary>
		public const int BONUS_COUNT = 8;
		public const int WILD_ON_WILD_MULTIPLIER = 2;
		public const int LAYERS_BeerReelFill_BeerFoam = 3;
		public const int SPINNING_SOUND_TYPES = 5;
		public const int SPINNING_SOUND_TYPE_VERSIONS = 2;
		public const int EXPANDING_WILDS_SOUND_TYPES = 6;
		public const int IDLE_SOUND_TYPES = 4;
		public const int IDLE_SOUND_VERSIONS = 2;
		public const int CONVERSATION_SOUND_TYPES = 4;
		public const int MID_WIN_SOUND_TYPES = 4;
		public const int BONUS_TALLY_SOUND_TYPES = 2;
		public const int MYSTERY_SOUND_TYPES = 3;
		/// <summary>
		/// The percent chances below are out of this value, so 35 means 35 in 100.
		/// </summary>
		public const int HUNDRED_PERCENT = 100;
		public const int PERCENT_CHANCE_SPINNING_BOTTLES_VO_SHOULD_PLAY = 35;
		public const int PERCENT_CHANCE_TAP_VO_SHOULD_PLAY = 30;
		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_A1 = 1;
		public const int SYMBOL_A2 = 2;
		public const int SYMBOL_B1 = 3;
		public const int SYMBOL_B2 = 4;
		public const int SYMBOL_C = 5;
		public const int SYMBOL_D = 6;
		public const int SYMBOL_E = 7;
		public const int SYMBOL_F = 8;
		public const int SYMBOL_G = 9;
		public const int SYMBOL_H = 10;
		public const int SYMBOL_I = 11;
		public const int SYMBOL_J = 12;
		public const int SYMBOL_K = 13;
		public const int SYMBOL_L = 14;
		public const int SYMBOL_FEATURE1 = 15;
		public const int SYMBOL_FEATURE2 = 16;
		public const int SYMBOL_BONUS = 17;
		public const int SYMBOL_BONUS_WILD = 18;
		/// <summary>
		/// One past the highest symbol id, SYMBOL_BONUS_WILD at 18.
		/// </summary>
		public const int SYMBOL_COUNT = 19;
		public const int LAND_ORIENT_UP_DOWN = 0;
		public const int LAND_ORIENT_LEFT_RIGHT = 1;
		public const int LAND_ORIENT_TOP_LEFT_BOTTOM_RIGHT = 2;
		public const int LAND_ORIENT_TOP_RIGHT_BOTTOM_LEFT = 3;
		public const int LAND_ORIENT_COUNT = 4;
		public const int LAND_ORIENT_TYPE_COUNT = 2;
	}
}
