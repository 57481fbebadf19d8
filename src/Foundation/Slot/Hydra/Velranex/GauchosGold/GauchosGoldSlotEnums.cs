/*
 * Holds the integer ids this game uses for bonus sequences, screen coordinate slots, reel sets,
 * jackpot types, bonus-state steps and reel symbols, along with layout counts and feature
 * thresholds. Each group with a *_COUNT value is a zero-based range, and that count is one past
 * its highest id.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GauchosGold
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class GauchosGoldSlotEnums
	{
		public const int BONUS_COUNT = 10;
		public const int BONUS_FIVE_OF_A_KIND = 0;
		public const int BONUS_FREE_SPIN_FEATURE = 8;
		public const int BONUS_FREE_SPIN_FEATURE_FROM_MAIN = 9;
		public const int BONUS_FREE_SPINS = 1;
		public const int BONUS_JACKPOT = 7;
		public const int BONUS_TOUCH_TO_START = 6;
		public const int BONUS_TRANS_IN_A = 2;
		public const int BONUS_TRANS_IN_B = 4;
		public const int BONUS_TRANS_OUT_A = 3;
		public const int BONUS_TRANS_OUT_B = 5;
		/// <summary>
		/// Coordinate ids run 0 to 30, since COORDS_COUNT is 0x1f = 31. Meter and reel ids count
		/// downward as their numbers rise: COORDS_Reel1 is 24 and COORDS_Reel5 is 20, while
		/// COORDS_FG_Meter1_A is 17 and COORDS_FG_Meter4_D is 2.
		/// </summary>
		public const int COORDS_BG_MajorJackpot_Fontrect = 0x13;
		public const int COORDS_BG_MinorJackpot_Fontrect = 0x12;
		public const int COORDS_CenterScreen = 0;
		public const int COORDS_COUNT = 0x1f;
		public const int COORDS_FG_Meter01 = 30;
		public const int COORDS_FG_Meter02 = 0x1d;
		public const int COORDS_FG_Meter03 = 0x1c;
		public const int COORDS_FG_Meter04 = 0x1b;
		public const int COORDS_FG_Meter1_A = 0x11;
		public const int COORDS_FG_Meter1_B = 0x10;
		public const int COORDS_FG_Meter1_C = 15;
		public const int COORDS_FG_Meter1_D = 14;
		public const int COORDS_FG_Meter2_A = 13;
		public const int COORDS_FG_Meter2_B = 12;
		public const int COORDS_FG_Meter2_C = 11;
		public const int COORDS_FG_Meter2_D = 10;
		public const int COORDS_FG_Meter3_A = 9;
		public const int COORDS_FG_Meter3_B = 8;
		public const int COORDS_FG_Meter3_C = 7;
		public const int COORDS_FG_Meter3_D = 6;
		public const int COORDS_FG_Meter4_A = 5;
		public const int COORDS_FG_Meter4_B = 4;
		public const int COORDS_FG_Meter4_C = 3;
		public const int COORDS_FG_Meter4_D = 2;
		public const int COORDS_GameScreenWindow = 1;
		public const int COORDS_Reel1 = 0x18;
		public const int COORDS_Reel2 = 0x17;
		public const int COORDS_Reel3 = 0x16;
		public const int COORDS_Reel4 = 0x15;
		public const int COORDS_Reel5 = 20;
		public const int COORDS_SymbolSize = 0x19;
		public const int COORDS_TallyFontRect = 0x1a;
		public const int LAYERS_Reel_BG_Reel_Bkg = 0;
		public const int NUM_BONUS_SYMBOLS_TO_TRIGGER_FS = 3;
		/// <summary>
		/// NUM_OF_LOCKABLE_WILD_REELS is one less than NUM_OF_REELS, so the lockable count never
		/// covers all five reels.
		/// </summary>
		public const int BULLSEYES_TO_LOCK_A_REEL = 4;
		public const int NUM_OF_LOCKABLE_WILD_REELS = 4;
		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_VISIBLE_ROWS = 3;
		/// <summary>
		/// JACKPOT_TYPE_INVALID is -1, which puts it below JACKPOT_TYPE_NONE at 0 and outside the 0
		/// to 2 range of the other jackpot types.
		/// </summary>
		public const int JACKPOT_TYPE_INVALID = -1;
		public const int JACKPOT_TYPE_MAJOR = 2;
		public const int JACKPOT_TYPE_MINOR = 1;
		public const int JACKPOT_TYPE_NONE = 0;
		public const int REEL_SET_COUNT = 2;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_MAIN = 0;
		/// <summary>
		/// The bonus states are declared out of order. By value they run DRAW_NEXT_BULLSEYE 0,
		/// DRAWING_BULLSEYE 1, WILD_REEL_INTRO 2, LOCK_REEL 3 and COMPLETE 4.
		/// </summary>
		public const int STATE_BONUS_COMPLETE = 4;
		public const int STATE_BONUS_DRAW_NEXT_BULLSEYE = 0;
		public const int STATE_BONUS_DRAWING_BULLSEYE = 1;
		public const int STATE_BONUS_LOCK_REEL = 3;
		public const int STATE_BONUS_WILD_REEL_INTRO = 2;
		public const int SYMBOL_A = 1;
		public const int SYMBOL_B = 2;
		public const int SYMBOL_BONUS = 10;
		public const int SYMBOL_C = 3;
		public const int SYMBOL_COUNT = 11;
		public const int SYMBOL_D = 4;
		public const int SYMBOL_E = 5;
		public const int SYMBOL_F = 6;
		public const int SYMBOL_G = 7;
		public const int SYMBOL_H = 8;
		public const int SYMBOL_I = 9;
		public const int SYMBOL_WILD = 0;
	}
}
