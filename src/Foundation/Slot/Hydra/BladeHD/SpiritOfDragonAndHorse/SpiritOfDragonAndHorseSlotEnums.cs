/*
 * Integer constants for one slot game: two reel-set ids, grid sizes, symbol ids in a base range
 * 0–20 and a free range 21–43, bonus codes from 100 up, a payline count, one layer value and a
 * gap-free run of coordinate ids 0–68. Nothing here holds state or runs code. Each range ends in a
 * COUNT value one past its last id, so the counts can size arrays and bound loops over those ids.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
	/// <summary>
	/// These IL2CPP options switch off null, array-bounds and divide-by-zero checks in the native
	/// code generated for this class's members.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class SpiritOfDragonAndHorseSlotEnums
	{
		public const int REELSET_MAIN = 0;

		public const int REELSET_FREE = 1;

		/// <summary>
		/// One past the last reel-set id, so it can size per-reel-set arrays.
		/// </summary>
		public const int REELSET_COUNT = 2;

		public const int NUM_REELS = 5;

		/// <summary>
		/// Both grids have NUM_REELS columns, so the base grid holds 5 × 4 = 20 cells and the free
		/// grid 5 × 8 = 40.
		/// </summary>
		public const int NUM_ROWS_BG = 4;

		public const int NUM_ROWS_FG = 8;

		/// <summary>
		/// Base symbol ids run without gaps from 0 to 20.
		/// </summary>
		public const int SYMBOL_BASE_WILD_1 = 0;

		public const int SYMBOL_BASE_WILD_2 = 1;

		public const int SYMBOL_BASE_DRAGON_1 = 2;

		public const int SYMBOL_BASE_DRAGON_2 = 3;

		public const int SYMBOL_BASE_DRAGON_3 = 4;

		public const int SYMBOL_BASE_DRAGON_4 = 5;

		public const int SYMBOL_BASE_DRAGON_5 = 6;

		public const int SYMBOL_BASE_DRAGON_6 = 7;

		public const int SYMBOL_BASE_DRAGON_7 = 8;

		public const int SYMBOL_BASE_DRAGON_8 = 9;

		public const int SYMBOL_BASE_COIN = 10;

		public const int SYMBOL_BASE_BULL = 11;

		public const int SYMBOL_BASE_3HATS = 12;

		public const int SYMBOL_BASE_HAT = 13;

		public const int SYMBOL_BASE_ACE = 14;

		public const int SYMBOL_BASE_KING = 15;

		public const int SYMBOL_BASE_QUEEN = 16;

		public const int SYMBOL_BASE_JACK = 17;

		public const int SYMBOL_BASE_EIGHT = 18;

		public const int SYMBOL_BASE_BONUS_1 = 19;

		public const int SYMBOL_BASE_BONUS_2 = 20;

		/// <summary>
		/// Equals SYMBOL_FREE_WILD_1, so free ids start right where base ids end; adding a base
		/// symbol means shifting every free id up by one.
		/// </summary>
		public const int SYMBOL_BASE_COUNT = 21;

		public const int SYMBOL_FREE_WILD_1 = 21;

		public const int SYMBOL_FREE_WILD_2 = 22;

		public const int SYMBOL_FREE_DRAGON_1 = 23;

		public const int SYMBOL_FREE_DRAGON_2 = 24;

		public const int SYMBOL_FREE_DRAGON_3 = 25;

		public const int SYMBOL_FREE_DRAGON_4 = 26;

		public const int SYMBOL_FREE_DRAGON_5 = 27;

		public const int SYMBOL_FREE_DRAGON_6 = 28;

		public const int SYMBOL_FREE_DRAGON_7 = 29;

		public const int SYMBOL_FREE_DRAGON_8 = 30;

		/// <summary>
		/// The free set has two coin ids and two bull ids where the base set has one of each, so
		/// the two ranges cannot be mapped onto each other by a fixed offset.
		/// </summary>
		public const int SYMBOL_FREE_COIN_1 = 31;

		public const int SYMBOL_FREE_COIN_2 = 32;

		public const int SYMBOL_FREE_BULL_1 = 33;

		public const int SYMBOL_FREE_BULL_2 = 34;

		public const int SYMBOL_FREE_3HATS = 35;

		public const int SYMBOL_FREE_HAT = 36;

		public const int SYMBOL_FREE_ACE = 37;

		public const int SYMBOL_FREE_KING = 38;

		public const int SYMBOL_FREE_QUEEN = 39;

		public const int SYMBOL_FREE_JACK = 40;

		public const int SYMBOL_FREE_EIGHT = 41;

		public const int SYMBOL_FREE_BONUS_1 = 42;

		public const int SYMBOL_FREE_BONUS_2 = 43;

		/// <summary>
		/// This is one past the last free id, not the number of free symbols: there are 44 − 21 =
		/// 23 of them. An array holding only free symbols needs the id minus SYMBOL_BASE_COUNT as
		/// its index.
		/// </summary>
		public const int SYMBOL_FREE_COUNT = 44;

		/// <summary>
		/// Values from 100 up lie outside the symbol range 0–43, so they can never be mistaken for
		/// a symbol id.
		/// </summary>
		public const int BONUS_PROGRESSIVES_ORANGE = 100;

		public const int BONUS_PROGRESSIVES_WHITE = 101;

		public const int BONUS_PROGRESSIVES_YELLOW = 102;

		public const int BONUS_TRIGGER = 103;

		public const int FS_PAYLINE_BET_COUNT = 80;

		public const int LAYERS_JackpotAnimation_Banner_Intro_Attach_JackpotBanner_Text_3 = 3;

		public const int COORDS_gameWindow = 0;

		public const int COORDS_HelpScreen = 1;

		public const int COORDS_ReelFrame = 2;

		public const int COORDS_FG_ReelFrame = 3;

		public const int COORDS_FG_ReelBorder_fromDown = 4;

		public const int COORDS_FG_ReelSet_fromDown = 5;

		/// <summary>
		/// One rectangle per reel, numbered in reel order, so reel n maps to COORDS_ReelRect_01 + n
		/// − 1; reel 3 gives 6 + 2 = 8.
		/// </summary>
		public const int COORDS_ReelRect_01 = 6;

		public const int COORDS_ReelRect_02 = 7;

		public const int COORDS_ReelRect_03 = 8;

		public const int COORDS_ReelRect_04 = 9;

		public const int COORDS_ReelRect_05 = 10;

		public const int COORDS_SYM_Rect = 11;

		/// <summary>
		/// Free-grid reel ids follow the same pattern: reel n maps to 12 + n − 1.
		/// </summary>
		public const int COORDS_FG_Reel01 = 12;

		public const int COORDS_FG_Reel02 = 13;

		public const int COORDS_FG_Reel03 = 14;

		public const int COORDS_FG_Reel04 = 15;

		public const int COORDS_FG_Reel05 = 16;

		public const int COORDS_FG_SYM_Rect = 17;

		public const int COORDS_WinStack_Info = 18;

		public const int COORDS_WinStack_LOGO = 19;

		public const int COORDS_Winstack_PressAnyButton = 20;

		public const int COORDS_Winstack_FreeSpins_FontRect = 21;

		public const int COORDS_Winstack_Pays_FontRect = 22;

		public const int COORDS_WinStack_PAYS = 23;

		public const int COORDS_Coord_Winstack_FS_Tally = 24;

		public const int COORDS_Winstack_BonusG = 25;

		public const int COORDS_WinStack_MiniSymbolRect00 = 26;

		public const int COORDS_WinStack_MiniSymbolRect01 = 27;

		public const int COORDS_WinStack_MiniSymbolRect02 = 28;

		public const int COORDS_WinStack_MiniSymbolRect03 = 29;

		public const int COORDS_WinStack_MiniSymbolRect04 = 30;

		public const int COORDS_WinStack_BonusymbolRect00 = 31;

		public const int COORDS_WinStack_BonusymbolRect01 = 32;

		public const int COORDS_WinStack_BonusymbolRect02 = 33;

		public const int COORDS_WinStack_BonusymbolRect03 = 34;

		public const int COORDS_WinStack_BonusymbolRect04 = 35;

		public const int COORDS_Coord_MiniReelFrame = 36;

		/// <summary>
		/// Five mini reels with four symbol slots each fill ids 37–56. Reel r, slot s maps to 37 +
		/// (r − 1) × 4 + (s − 1); reel 2, slot 3 gives 37 + 4 + 2 = 43.
		/// </summary>
		public const int COORDS_Coord_MiniReel1_SYM1 = 37;

		public const int COORDS_Coord_MiniReel1_SYM2 = 38;

		public const int COORDS_Coord_MiniReel1_SYM3 = 39;

		public const int COORDS_Coord_MiniReel1_SYM4 = 40;

		public const int COORDS_Coord_MiniReel2_SYM1 = 41;

		public const int COORDS_Coord_MiniReel2_SYM2 = 42;

		public const int COORDS_Coord_MiniReel2_SYM3 = 43;

		public const int COORDS_Coord_MiniReel2_SYM4 = 44;

		public const int COORDS_Coord_MiniReel3_SYM1 = 45;

		public const int COORDS_Coord_MiniReel3_SYM2 = 46;

		public const int COORDS_Coord_MiniReel3_SYM3 = 47;

		public const int COORDS_Coord_MiniReel3_SYM4 = 48;

		public const int COORDS_Coord_MiniReel4_SYM1 = 49;

		public const int COORDS_Coord_MiniReel4_SYM2 = 50;

		public const int COORDS_Coord_MiniReel4_SYM3 = 51;

		public const int COORDS_Coord_MiniReel4_SYM4 = 52;

		public const int COORDS_Coord_MiniReel5_SYM1 = 53;

		public const int COORDS_Coord_MiniReel5_SYM2 = 54;

		public const int COORDS_Coord_MiniReel5_SYM3 = 55;

		public const int COORDS_Coord_MiniReel5_SYM4 = 56;

		public const int COORDS_Coord_MiniReel_Infotext = 57;

		public const int COORDS_Coord_MiniReel_Scatterpay = 58;

		public const int COORDS_Coord_MiniReel_LineText = 59;

		public const int COORDS_Coord_MiniReel_LineTally = 60;

		/// <summary>
		/// Font, animation and bonus ids list the colours in the same order: orange, white, yellow.
		/// A progressive bonus id minus 100 plus 61 gives its font id; white gives 101 − 100 + 61 =
		/// 62.
		/// </summary>
		public const int COORDS_ProgressiveMeter_OrangeFont = 61;

		public const int COORDS_ProgressiveMeter_WhiteFont = 62;

		public const int COORDS_ProgressiveMeter_YellowFont = 63;

		public const int COORDS_PM_Orange_Animation = 64;

		public const int COORDS_PM_White_Animation = 65;

		public const int COORDS_PM_Yellow_Animation = 66;

		public const int COORDS_FS_Awarded_Font = 67;

		public const int COORDS_FS_Retrigger_font = 68;

		/// <summary>
		/// One past the last coordinate id, so it can size a table indexed by every COORDS value.
		/// </summary>
		public const int COORDS_COUNT = 69;
	}
}
