/*
 * Holds the game's shared constants: the payout text formatter signature, reel set indices, the
 * reel count, payout display modes, symbol IDs and layout coordinate indices. They are plain ints,
 * so they serve as array sizes and indices and as the int mode passed to the formatter. The class
 * is partial, so other parts may add constants.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
{
	using SGS;
	using System;

	using Unity.IL2CPP.CompilerServices;
	
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivisionByZeroChecks, false)]
	
	public partial class AlohaIslandHDSlotEnums
	{
		//------------------------------------------
		// Delegate Definitions
		//------------------------------------------
		public delegate string PayoutDisplayStringDelegate(long lCredits, int ePayoutDisplay);
		
		//------------------------------------------
		// Constant Definitions
		//------------------------------------------		
		public const int REEL_SET_MAIN  = 0;
		/// <summary>
		/// REEL_SET_MAIN at 0 is the only reel set, so REEL_SET_COUNT is 1, one past the last
		/// index.
		/// </summary>
		public const int REEL_SET_COUNT = 1;
		
		/// <summary>
		/// Sizes the payline renderer's two overlay arrays and bounds every per-reel loop there, so
		/// changing it changes how many overlay pairs are built.
		/// </summary>
		public const int REEL_SET_NUMREELS = 5;
		
		/// <summary>
		/// Passed as ePayoutDisplay to the formatter. The reel set passes WINNINGLINE and the
		/// default formatter ignores the mode, so BIGWIN_COUNTUP only matters to a formatter that
		/// checks it.
		/// </summary>
		public const int PAYOUT_DISPLAY_WINNINGLINE = 0;
		public const int PAYOUT_DISPLAY_BIGWIN_COUNTUP = 1;
		
		public const int REELS_SPIN_SAMPLE_COUNT		= 13;
		
		/// <summary>
		/// Symbol IDs run from 0 to 11 with no gaps, so SYMBOL_COUNT at 12 is one past the last ID
		/// and can size a per-symbol array.
		/// </summary>
		public const int SYMBOL_WILD              = 0;
		public const int SYMBOL_BIRD              = 1;
		public const int SYMBOL_BOAT              = 2;
		public const int SYMBOL_BLUEFISH          = 3;
		public const int SYMBOL_PINKFISH          = 4;
		public const int SYMBOL_OYSTER            = 5;
		public const int SYMBOL_CONCH             = 6;
		public const int SYMBOL_ACE               = 7;
		public const int SYMBOL_KING              = 8;
		public const int SYMBOL_QUEEN             = 9;
		public const int SYMBOL_JACK              = 10;
		public const int SYMBOL_SCATTER_BEACH     = 11;
		public const int SYMBOL_COUNT             = 12;
		
		/// <summary>
		/// Coordinate indices run from 0 to 43 with no gaps but not in name order. The _03 and _04
		/// corner variants sit at 23 to 26, after the L6 animation slots.
		/// </summary>
		public const int COORDS_PLT_XX_Back_L0_Background              =  0; 
		public const int COORDS_PLT_BG_Back_L1_CornerFlower_RP_02_FH_BR_Edge = 1;
		public const int COORDS_PLT_BG_Back_L1_CornerFlower_RP_01_BL_Edge = 2;
		public const int COORDS_PLT_BG_Back_L1_CornerFern_RP_02_FH_TR_Edge = 3;
		public const int COORDS_PLT_BG_Back_L1_CornerFern_RP_01_TL_Edge = 4;
		public const int COORDS_PLT_BG_Back_L2                         =  5; 
		public const int COORDS_FRM_BG_Back_Bottom_L3                  =  6;
		public const int COORDS_FRM_BG_Back_Top_L3                     =  7; 
		public const int COORDS_FRM_BG_Back_Right_L3                   =  8; 
		public const int COORDS_FRM_BG_Back_Left_L3                    =  9;
		public const int COORDS_FRM_BG_L3_Reel_05                      = 10; 
		public const int COORDS_FRM_BG_L3_Reel_04                      = 11; 
		public const int COORDS_FRM_BG_L3_Reel_03                      = 12; 
		public const int COORDS_FRM_BG_L3_Reel_02                      = 13; 
		public const int COORDS_FRM_BG_L3_Reel_01                      = 14; 
		public const int COORDS_FRM_BG_Brdr_L4_BlueFrame_05            = 15; 
		public const int COORDS_FRM_BG_Brdr_L4_BlueFrame_04            = 16; 
		public const int COORDS_FRM_BG_Brdr_L4_BlueFrame_03            = 17; 
		public const int COORDS_FRM_BG_Brdr_L4_BlueFrame_02            = 18; 
		public const int COORDS_FRM_BG_Brdr_L4_BlueFrame_01            = 19; 
		public const int COORDS_CEL_BG_Over_L5_BigWinner               = 20; 
		public const int COORDS_INF_BG_Anim_L6_EverySpin               = 21; 
		public const int COORDS_INF_BG_Anim_L6_WildReel                = 22; 
		public const int COORDS_PLT_BG_Back_L1_CornerFlower_RP_04_FH_BR_Edge = 23;
		public const int COORDS_PLT_BG_Back_L1_CornerFlower_RP_03_BL_Edge = 24;
		public const int COORDS_PLT_BG_Back_L1_CornerFern_RP_04_FH_TR_Edge = 25;
		public const int COORDS_PLT_BG_Back_L1_CornerFern_RP_03_TL_Edge = 26;
		/// <summary>
		/// The P3, P2 and P1 groups each take a base slot followed by _03 down to _00, five
		/// consecutive indices per group; P3 covers 27 to 31.
		/// </summary>
		public const int COORDS_PAY_P3                                 = 27; 
		public const int COORDS_PAY_P3_03                              = 28; 
		public const int COORDS_PAY_P3_02                              = 29; 
		public const int COORDS_PAY_P3_01                              = 30; 
		public const int COORDS_PAY_P3_00                              = 31; 
		public const int COORDS_PAY_P2                                 = 32; 
		public const int COORDS_PAY_P2_03                              = 33; 
		public const int COORDS_PAY_P2_02                              = 34; 
		public const int COORDS_PAY_P2_01                              = 35; 
		public const int COORDS_PAY_P2_00                              = 36; 
		public const int COORDS_PAY_P1                                 = 37;
		public const int COORDS_PAY_P1_03                              = 38;
		public const int COORDS_PAY_P1_02                              = 39;
		public const int COORDS_PAY_P1_01                              = 40;
		public const int COORDS_PAY_P1_00                              = 41;
		public const int COORDS_SymbolRect                             = 42;
		public const int COORDS_CEL_B1_PayoutZoom_Placement            = 43;
		/// <summary>
		/// One past the last coordinate index, so a table sized by it has a slot for each index
		/// from 0 to 43.
		/// </summary>
		public const int COORDS_COUNT                                  = 44;	
	}
}
