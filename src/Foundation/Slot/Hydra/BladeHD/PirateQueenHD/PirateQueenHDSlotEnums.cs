/*
 * Integer constants shared by this game's math model and presentation. The values serve as array
 * indexes and table keys: reel sets, symbols, jackpot types and groups, coordinate slots and layer
 * positions inside comps. Several classes index arrays in the same order, so renumbering one value
 * moves every lookup that uses it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.PirateQueenHD
{
	public class PirateQueenHDSlotEnums
	{
		// reel sets.
		public const int REEL_SET_MAIN                  = 0x0000;
		public const int REEL_SET_FREE					= 0x0001;
		public const int REEL_SET_JACKPOT				= 0x0002;
		public const int REEL_SET_FS_JACKPOT			= 0x0003;
		public const int REEL_SET_COUNT                 = 0X0004;

		/// <summary>
		/// Five reels and four rows. The math model's per-reel arrays and pattern strings assume
		/// five reels.
		/// </summary>
		public const int NUM_REELS                      = 0x0005;
		public const int NUM_ROWS                       = 0x0004;

		// main reels.
		public const int SYMBOL_WILD                    = 0;
		public const int SYMBOL_PIRATEQUEEN_1           = 1;
		public const int SYMBOL_PIRATEQUEEN_2           = 2;
		public const int SYMBOL_PIRATEQUEEN_3           = 3;
		public const int SYMBOL_PIRATEQUEEN_4           = 4;
		public const int SYMBOL_PIRATE_PURPLE			= 5;
		public const int SYMBOL_PIRATE_BLUE				= 6;
		public const int SYMBOL_PIRATE_GREEN			= 7;
		public const int SYMBOL_ACE						= 8;
		public const int SYMBOL_KING					= 9;
		public const int SYMBOL_QUEEN					= 10;
		public const int SYMBOL_JACK					= 11;
		public const int SYMBOL_10						= 12;
		public const int SYMBOL_NINE					= 13;
		public const int SYMBOL_BONUS                   = 14;
		public const int SYMBOL_COUNT_MAIN                  = 0x0000000F;

		public const int BONUS_TRANS_IN_TOUCH_START     = 90;
		public const int BONUS_JACKPOT                  = 91;
		
		// jackpot reels.
		public const int SYMBOL_JACKPOT_TOP				= 0;
		public const int SYMBOL_JACKPOT_1				= 1;
		public const int SYMBOL_JACKPOT_2				= 2;
		public const int SYMBOL_JACKPOT_3				= 3;
		public const int SYMBOL_JACKPOT_4				= 4;
		public const int SYMBOL_JACKPOT_BOT				= 5;
		public const int SYMBOL_JACKPOT_BLANK			= 6;
		public const int SYMBOL_JACKPOT_COUNT			= 7;

		// const combined.
		public const int SYMBOL_COUNT                  = 0x00000016;
		
		// paychart.
		public const int NUM_OF_PAYCHARTS				= 0x0005;
		
		// jackpot.
		public const int JACKPOT_MAJOR					= 0;
		public const int JACKPOT_MINOR_A				= 1;
		public const int JACKPOT_MINOR_B				= 2;
		public const int JACKPOT_MINI_A					= 3;
		public const int JACKPOT_MINI_B					= 4;
		public const int JACKPOT_MINI_C					= 5;
		public const int JACKPOT_COUNT					= 6;
		
		/// <summary>
		/// These group values index the three-element comp arrays and the won samples. MAJOR is 0
		/// so that a test for "greater than MAJOR" selects the minor and mini groups.
		/// </summary>
		public const int JACKPOT_GROUP_MAJOR			= 0;
		public const int JACKPOT_GROUP_MINOR			= 1;
		public const int JACKPOT_GROUP_MINI				= 2;
		public const int JACKPOT_GROUP_COUNT			= 3;

		// additional bonus.
		public const int BONUS_ADD_FS_0					= 0;
		public const int BONUS_ADD_FS_2					= 2;
		public const int BONUS_ADD_FS_5					= 5;
		public const int BONUS_ADD_FS_10				= 10;
		public const int BONUS_ADD_FS_20				= 20;
		public const int BONUS_ADD_FS_COUNT				= 5;

		// ========================================

		public const int COORDS_gameWindow 				= 0;
		public const int COORDS_Coord_CEL_XX_Winstack 	= 1;
		public const int COORDS_Coord_ReelFrame 		= 2;
		public const int COORDS_Coord_Reel_01 			= 3;
		public const int COORDS_Coord_Reel_02 			= 4;
		public const int COORDS_Coord_Reel_03 			= 5;
		public const int COORDS_Coord_Reel_04 			= 6;
		public const int COORDS_Coord_Reel_05 			= 7;
		public const int COORDS_Coord_SYM1	 			= 8;
		public const int COORDS_Coord_SYM2	 			= 9;
		public const int COORDS_Coord_SYM3	 			= 10;
		public const int COORDS_Coord_SYM4	 			= 11;
		public const int COORDS_Coord_SYM5	 			= 12;
		public const int COORDS_Coord_Jackpot_Major 	= 13;
		public const int COORDS_Coord_Jackpot_Tally_Major	= 14;
		public const int COORDS_Coord_Jackpot_Minor_A = 15;
		public const int COORDS_Coord_Jackpot_Minor_B	= 16;
		public const int COORDS_Coord_Jackpot_Tally_Minor_A	= 17;
		public const int COORDS_Coord_Jackpot_Tally_Minor_B	= 18;
		public const int COORDS_Coord_Jackpot_Mini_A	= 19;
		public const int COORDS_Coord_Jackpot_Mini_B	= 20;
		public const int COORDS_Coord_Jackpot_Mini_C	= 21;
		public const int COORDS_Coord_Jackpot_Tally_Mini_A	= 22;
		public const int COORDS_Coord_Jackpot_Tally_Mini_B	= 23;
		public const int COORDS_Coord_Jackpot_Tally_Mini_C	= 24;
		public const int COORDS_Coord_MiniReelFrame 		= 25;
		public const int COORDS_Coord_MiniReelGrid 			= 26;
		public const int COORDS_Coord_MiniReel1				= 27;
		public const int COORDS_Coord_MiniReel2 			= 28;
		public const int COORDS_Coord_MiniReel3 			= 29;
		public const int COORDS_Coord_MiniReel4 			= 30;
		public const int COORDS_Coord_MiniReel5 			= 31;
		public const int COORDS_Coord_MiniReel1_SYM1	 	= 32;
		public const int COORDS_Coord_MiniReel1_SYM2	 	= 33;
		public const int COORDS_Coord_MiniReel1_SYM3 		= 34;
		public const int COORDS_Coord_MiniReel1_SYM4 		= 35;
		public const int COORDS_Coord_MiniReel2_SYM1	 	= 36;
		public const int COORDS_Coord_MiniReel2_SYM2	 	= 37;
		public const int COORDS_Coord_MiniReel2_SYM3 		= 38;
		public const int COORDS_Coord_MiniReel2_SYM4 		= 39;
		public const int COORDS_Coord_MiniReel3_SYM1	 	= 40;
		public const int COORDS_Coord_MiniReel3_SYM2	 	= 41;
		public const int COORDS_Coord_MiniReel3_SYM3 		= 42;
		public const int COORDS_Coord_MiniReel3_SYM4 		= 43;
		public const int COORDS_Coord_MiniReel4_SYM1	 	= 44;
		public const int COORDS_Coord_MiniReel4_SYM2	 	= 45;
		public const int COORDS_Coord_MiniReel4_SYM3 		= 46;
		public const int COORDS_Coord_MiniReel4_SYM4 		= 47;
		public const int COORDS_Coord_MiniReel5_SYM1	 	= 48;
		public const int COORDS_Coord_MiniReel5_SYM2	 	= 49;
		public const int COORDS_Coord_MiniReel5_SYM3 		= 50;
		public const int COORDS_Coord_MiniReel5_SYM4 		= 51;
		public const int COORDS_Coord_MiniReel_Text	 		= 52;
		public const int COORDS_Coord_MiniReel_Line	 		= 53;
		public const int COORDS_Coord_MiniReel_LineTally 	= 54;
		public const int COORDS_Coord_Winstack_PaysTally 	= 55;
		public const int COORDS_Coord_Winstack_Pays 		= 56;
		public const int COORDS_Coord_Winstack_MiniSYM1 	= 57;
		public const int COORDS_Coord_Winstack_MiniSYM2 	= 58;
		public const int COORDS_Coord_Winstack_MiniSYM3 	= 59;
		public const int COORDS_Coord_Winstack_MiniSYM4 	= 60;
		public const int COORDS_Coord_Winstack_MiniSYM5 	= 61;
		public const int COORDS_Coord_Winstack_FreeSpinsText = 62;
		public const int COORDS_Coord_Winstack_FS_Tally 	= 63;
		public const int COORDS_Coord_Winstack_TouchToStart = 64;
		public const int COORDS_Coord_Winstack_BonusTriggered = 65;
		public const int COORDS_Coord_INF_Logo 				= 66;

		/// <summary>
		/// 0x43 is 67, one past the last slot (66).
		/// </summary>
		public const int COORDS_COUNT = 0x00000043;
		
		// COORDINATES INDICES.

		// LAYERS.
		public const int LAYERS_SYM_XX_Bonus_Ship_Pay_SYM_XX_Bonus_Pay_SYM_XX_Bonus_20x_A 	= 19;
		public const int LAYERS_SYM_XX_Bonus_Ship_Pay_SYM_XX_Bonus_Pay_SYM_XX_Bonus_20x_B 	= 20;
		public const int LAYERS_SYM_XX_Bonus_Ship_Pay_SYM_XX_Bonus_Pay_SYM_XX_Bonus_10x_A 	= 21;
		public const int LAYERS_SYM_XX_Bonus_Ship_Pay_SYM_XX_Bonus_Pay_SYM_XX_Bonus_10x_B	= 22;
		public const int LAYERS_SYM_XX_Bonus_Ship_Pay_SYM_XX_Bonus_Pay_SYM_XX_Bonus_5x_A 	= 23;
		public const int LAYERS_SYM_XX_Bonus_Ship_Pay_SYM_XX_Bonus_Pay_SYM_XX_Bonus_5x_B	= 24;
		public const int LAYERS_SYM_XX_Bonus_Ship_Pay_SYM_XX_Bonus_Pay_SYM_XX_Bonus_2x_A 	= 25;
		public const int LAYERS_SYM_XX_Bonus_Ship_Pay_SYM_XX_Bonus_Pay_SYM_XX_Bonus_2x_B	= 26;
		
		public const int LAYERS_SYM_XX_Bonus_Ship_HIT_SYM_XX_Bonus_Hit_SYM_XX_Bonus_2x_A 	= 11;
		public const int LAYERS_SYM_XX_Bonus_Ship_HIT_SYM_XX_Bonus_Hit_SYM_XX_Bonus_2x_B	= 12;
		public const int LAYERS_SYM_XX_Bonus_Ship_HIT_SYM_XX_Bonus_Hit_SYM_XX_Bonus_5x_A 	= 13;
		public const int LAYERS_SYM_XX_Bonus_Ship_HIT_SYM_XX_Bonus_Hit_SYM_XX_Bonus_5x_B	= 14;
		public const int LAYERS_SYM_XX_Bonus_Ship_HIT_SYM_XX_Bonus_Hit_SYM_XX_Bonus_10x_A 	= 15;
		public const int LAYERS_SYM_XX_Bonus_Ship_HIT_SYM_XX_Bonus_Hit_SYM_XX_Bonus_10x_B	= 16;
		public const int LAYERS_SYM_XX_Bonus_Ship_HIT_SYM_XX_Bonus_Hit_SYM_XX_Bonus_20x_A 	= 17;
		public const int LAYERS_SYM_XX_Bonus_Ship_HIT_SYM_XX_Bonus_Hit_SYM_XX_Bonus_20x_B	= 18;
		
		/// <summary>
		/// These are layer positions inside the minor and mini reel comps, toggled for free spins.
		/// Minor A and Mini A share the value 3 because each one belongs to a separate comp.
		/// </summary>
		public const int LAYERS_PirateQueen_WIN_JP_WIN_JP_MinorReels_WIN_JP_reelsMinorB_FS	= 2;
		public const int LAYERS_PirateQueen_WIN_JP_WIN_JP_MinorReels_WIN_JP_reelsMinorA_FS	= 3;
		
		public const int LAYERS_PirateQueen_WIN_JP_WIN_JP_MiniReels_WIN_JP_reelsMiniA_FS		= 3;
		public const int LAYERS_PirateQueen_WIN_JP_WIN_JP_MiniReels_WIN_JP_reelsMiniB_FS		= 4;
		public const int LAYERS_PirateQueen_WIN_JP_WIN_JP_MiniReels_WIN_JP_reelsMiniC_FS		= 5;
		// LAYERS.
	}
}
