/*
 * Holds the DiamondHeat slot's fixed integer and float constants in one class: reel-set indices,
 * grid size, symbol IDs, coordinate-slot indices, bonus-state IDs and font indices. Because every
 * member is const, each value is inlined into the code that reads it, so changing one requires
 * recompiling those callers.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat
{
	/// <summary>
	/// These options turn off the null, array-bounds and divide-by-zero checks that IL2CPP would
	/// otherwise generate for this class's code.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DiamondHeatSlotEnums
	{
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		
		/// <summary>
		/// A 3-by-3 grid gives 9 visible symbol positions.
		/// </summary>
		public const int NUM_REELS = 3;
		public const int NUM_ROWS  = 3;
		
		public const float fFLOAT_0 = 0f;
		public const float fFLOAT_1 = 1f;
		
		/// <summary>
		/// Symbol IDs run without gaps from 0 to 11, so SYMBOL_COUNT (12) can size an array indexed
		/// by symbol.
		/// </summary>
		public const int SYMBOL_JACKPOTWILD      = 0;
		public const int SYMBOL_JACKPOTWILD_W    = 1;
		public const int SYMBOL_WILD             = 2;
		public const int SYMBOL_SEVEN            = 3;
		public const int SYMBOL_BAR5             = 4;
		public const int SYMBOL_BAR5_W           = 5;
		public const int SYMBOL_BAR              = 6;
		public const int SYMBOL_BELL             = 7;
		public const int SYMBOL_BELL_W           = 8;
		public const int SYMBOL_BG_USPIN         = 9;
		public const int SYMBOL_FG_USPIN         = 10;
		public const int SYMBOL_BLANK            = 11;
		public const int SYMBOL_COUNT = 12;
		
		/// <summary>
		/// Indices 0 through 18 are each used once, although 14 and 15 are listed out of order, so
		/// COORDS_COUNT (19) can size an array indexed by these values.
		/// </summary>
		public const int COORDS_GameWindow = 0;
		public const int COORDS_Reel_01 = 1;
		public const int COORDS_Reel_02 = 2;
		public const int COORDS_Reel_03 = 3;
		public const int COORDS_Coord_Sym = 4;
		public const int COORDS_Wheel_Coord = 5;
		public const int COORDS_Wheel_Multiplier = 6;
		public const int COORDS_Info_Text = 7;
		public const int COORDS_Coord_BlankSym = 8;
		public const int COORDS_HELP_COORD = 9;
		public const int COORDS_MeterCount = 10;
		public const int COORDS_Multiplier_Small = 11;
		public const int COORDS_MessagePOPUP = 12;
		public const int COORDS_Multiplier_Wheel = 13;
		public const int COORDS_You_Won_FG = 15;
		public const int COORDS_You_Won_WheelWin = 14;
		public const int COORDS_You_Won_TotalBonus = 16;
		public const int COORDS_Wheel_borderline = 17;
		public const int COORDS_Pointer = 18;
		public const int COORDS_COUNT = 19;
		
		/// <summary>
		/// Bonus IDs must stay distinct from one another; WHEEL_BONUS_ID sits outside the 100–109
		/// range the other bonus IDs use.
		/// </summary>
		public const int WHEEL_BONUS_ID = 88;
		public const int BONUS_FREEGAME_INTRO = 100;
		public const int BONUS_FREEGAME = 101;
		public const int BONUS_WHEEL_INTRO = 102;
		public const int BONUS_WHEEL = 103;
		public const int BONUS_WHEEL_OUTRO = 104;
		public const int BONUS_FREEGAME_OUTRO = 106;
		public const int BONUS_FREEGAME_SETUP = 107;
		public const int BONUS_FREEGAME_WATERMARK = 108;
		public const int BONUS_WHEEL_CLICKTOCONTINUE = 109;
		/// <summary>
		/// This value repeats 1 from other groups, so compare it only with values in its own group.
		/// </summary>
		public const int WATERMARK_PARTICLE = 1;
		
		public const int FG_REMAINING_FONT = 1;
		public const int FG_WIN_AMOUNT = 2;
	}
}
