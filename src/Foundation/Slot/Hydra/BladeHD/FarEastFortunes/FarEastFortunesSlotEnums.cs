/*
 * Game-wide constants shared by the game code: payline cycle rates, grid size, symbol IDs, bonus
 * and state codes, and layer and coordinate indices. The math model reads the symbol IDs and reel
 * count from here when it picks mystery replacements and wild positions.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.FarEastFortunes
{
	/// <summary>
	/// Holds enums and constants for the game.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class  FarEastFortunesSlotEnums 
	{
		//Some constants that are game-related
		public const float BG_PAYLINE_CYCLE_RATE 		= 1000.0f;
		public const float FS_PAYLINE_CYCLE_RATE 		= 700.0f;
		
		/// <summary>
		/// The math model scans reels 1 to NUM_REELS - 1 (reels 1 to 4) for wild positions and
		/// keeps five reel stops per spin, so this value and that array size go together.
		/// </summary>
		public const int   NUM_REELS					= 5;
		/// <summary>
		/// The math model's wild position scan uses rows 1 to 4 written as literals, so changing
		/// this does not change that scan.
		/// </summary>
		public const int   NUM_ROWS						= 4;

		/// <summary>
		/// Symbol IDs run consecutively from 0; SYMBOL_COUNT below depends on that.
		/// </summary>
		public const int SYMBOL_WILD   				 = 0;   
		public const int SYMBOL_A      				 = 1;   
		public const int SYMBOL_B      				 = 2;   
		public const int SYMBOL_C      				 = 3;   
		public const int SYMBOL_D      				 = 4;   
		public const int SYMBOL_E      				 = 5;   
		public const int SYMBOL_F      				 = 6;   
		public const int SYMBOL_G      				 = 7;   
		public const int SYMBOL_H      				 = 8;   
		public const int SYMBOL_I      				 = 9;   
		public const int SYMBOL_J      				 = 10;   
		public const int SYMBOL_BONUS  				 = 11;
		/// <summary>
		/// Along with SYMBOL_WILD and SYMBOL_WILD_SPECIAL, this symbol is skipped when the math
		/// model lists positions that may receive a wild.
		/// </summary>
		public const int SYMBOL_PPAY   				 = 12;
		public const int SYMBOL_HORIZWILD			 = 13;
		public const int SYMBOL_PROG				 = 14;

		/// <summary>
		/// The math model returns this as the mystery replacement whenever the clump index is
		/// negative.
		/// </summary>
		public const int SYMBOL_WILD_SPECIAL		 = 15;
		public const int SYMBOL_BONUS_SPECIAL		 = 16;

		/// <summary>
		/// One past the highest ID: 16 + 1 = 17, so adding a symbol means raising this too.
		/// </summary>
		public const int SYMBOL_COUNT				 = 17;
		
		public const int BASE_CREDITS_BET			 = 88;

		public const int		BONUS_ROVING_WILD_PREPAY			= 190;
		public const int		BONUS_ROVING_WILD_POSTPAY			= 191;
		public const int		BONUS_WHEEL_PAYOUT					= 192;
		public const int		BONUS_DUMMY_PAYOUT					= 193;
		
		public const int		SUBSTATE_TRANSOUT_WAIT				= 0;
		public const int		SUBSTATE_TRANSOUT_SWAP				= 1;
		public const int		SUBSTATE_TRANSOUT_END				= 2;
		
		public const int		STATE_ROVING_WILDS_STATIONARY			= 0;
		public const int		STATE_ROVING_WILDS_BOUNCING				= 1;
		public const int		STATE_ROVING_WILDS_STOPPING				= 2;
		public const int		STATE_ROVING_WILDS_LIMBO				= 3;

		//The middle reel is index 2.
		public const int		ROVING_WILDS_MIDDLE_REEL				= 2;

		public const int		ROVING_WILDS_COUNT						= 3;
		public const int		OVERLAY_WILDS_COUNT						= 4;
		
		/// <summary>
		/// Layer indices only need to be unique within one symbol: 0x0010 and 0x10 are both 16, and
		/// 0x0011 and 0x11 are both 17, on different symbols.
		/// </summary>
		public const int		LAYERS_Sym_Bonus_2_ATTACH_Sym_Bonus_Particles = 0x0010;
		public const int		LAYERS_Sym_Bonus_2_WildScale = 0x0011;
		public const int		LAYERS_Sym_Wild_SYM_Wild_MultiplierBoxGlow_Blue = 0xA;
		public const int		LAYERS_Sym_Wild_SYM_Wild_Multiplier_2x_Blue = 0xB;
		public const int		LAYERS_Sym_Wild_SYM_Wild_MultiplierBoxGlow_Green = 0xC;
		public const int		LAYERS_Sym_Wild_SYM_Wild_Multiplier_3x = 0xD;
		public const int		LAYERS_Sym_Wild_SYM_Wild_MultiplierBoxGlow_Red = 0xE;
		public const int		LAYERS_Sym_Wild_SYM_Wild_Multiplier_5x = 0xF;
		public const int		LAYERS_Sym_Wild_SYM_Wild_Multiplier_Base = 0x10;
		public const int		LAYERS_Sym_Wild_SYM_Wild_Multiplier_Question = 0x11;
		public const int		LAYERS_Sym_Wild_ATTACH_Wild_Multiplier_Particles = 0x12;
		public const int		LAYERS_Sym_Wild_Lift_ATTACH_Wild_Multiplier = 0x9;
		public const int		LAYERS_Sym_BonusWild_ATTACH_Wild_Multiplier = 5;
		
		
		/// <summary>
		/// Coordinate indices run 0 to 15 with COORDS_COUNT one past the last, so a new entry goes
		/// before it and raises it.
		/// </summary>
		public const int		COORDS_BackgroundRect = 0;
		public const int		COORDS_FG_Sym_Rect = 1;
		public const int		COORDS_FG_ReelPlate = 2;
		public const int		COORDS_FG_Reel_1 = 3;
		public const int		COORDS_FG_Reel_2 = 4;
		public const int		COORDS_FG_Reel_3 = 5;
		public const int		COORDS_FG_Reel_4 = 6;
		public const int		COORDS_FG_Reel_5 = 7;
		public const int		COORDS_BG_Sym_Rect = 8;
		public const int		COORDS_BG_ReelPlate = 9;
		public const int		COORDS_BG_Reel_1 = 10;
		public const int		COORDS_BG_Reel_2 = 11;
		public const int		COORDS_BG_Reel_3 = 12;
		public const int		COORDS_BG_Reel_4 = 13;
		public const int		COORDS_BG_Reel_5 = 14;
		public const int		COORDS_Helppage = 15;
		public const int		COORDS_COUNT = 16;
	}
}
