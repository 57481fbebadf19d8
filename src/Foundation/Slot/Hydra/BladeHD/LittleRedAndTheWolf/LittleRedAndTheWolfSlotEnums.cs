/*
 * Holds the integer and float constants for the Little Red And The Wolf slot: reel-set and symbol
 * indices, grid size, timing rates, and index tables for animation comps, sounds, particles,
 * layers, info texts, bonus kinds, transition substates and screen coordinates. The class has no
 * state or methods; other code reads these values as array indices or counts. Each group numbers
 * its own entries, mostly from zero, so equal values in different groups never refer to the same
 * thing.
 */
using UnityEngine;
using SimpleJSON;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LittleRedAndTheWolf
{
	/// <summary>
	/// These IL2CPP options turn off the generated null, array-bounds and divide-by-zero checks for
	/// members of this class.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LittleRedAndTheWolfSlotEnums
	{
		public const int REEL_SET_MAIN								= 0;
		public const int REEL_SET_FREE								= 1;
		/// <summary>
		/// One past the last reel-set index, so arrays sized with it hold exactly the main and free
		/// sets (indices 0 and 1).
		/// </summary>
		public const int REEL_SET_COUNT				 				= 2;

		/// <summary>
		/// The grid is 6 reels by 4 rows, 24 cells, which matches the 24 per-cell win-stack
		/// coordinates from 45 to 68.
		/// </summary>
		public const int NUM_REELS									= 6;
		public const int NUM_ROWS									= 4;
		public const float STANDARD_FRAMERATE						= 30f;

		/// <summary>
		/// Symbol ids run from 0 to 12 with no gaps, so SYM_COUNT (13) can size per-symbol tables
		/// and any valid id is below it.
		/// </summary>
		public const int SYM_WILD =					0;
		public const int SYM_WOMAN_TOP =			1;
		public const int SYM_WOMAN_BOT =			2;
		public const int SYM_STATUE =				3;
		public const int SYM_HAWK =					4;
		public const int SYM_MONKEY =				5;
		public const int SYM_ACE =					6;
		public const int SYM_KING =					7;
		public const int SYM_QUEEN =				8;
		public const int SYM_JACK =					9;
		public const int SYM_TEN =					10;
		public const int SYM_NINE =					11;
		public const int SYM_BONUS =				12;
		public const int SYM_COUNT =				13;

		public const float BG_PAYLINE_CYCLE_RATE				= 2000f;
		public const float FS_PAYLINE_CYCLE_RATE				= 750f;
		/// <summary>
		/// The mystery ids are negative so they fall outside 0 to SYM_COUNT-1 and cannot collide
		/// with a real symbol index.
		/// </summary>
		public const int SYM_MYST1								= -1;	
		public const int SYM_MYST2								= -2;	

		public const int AECOMP_BASEGAME_BKG					= 0;
		public const int AECOMP_SYMANIM_WILD_TIGER				= 1;
		public const int AECOMP_SYMANIM_BONUS					= 2;
		/// <summary>
		/// The picture-pay comps for 3 to 6 reels take the reel count itself as their index, so a
		/// 5-reel picture pay maps to comp 5.
		/// </summary>
		public const int AECOMP_PICPAY_3REEL					= 3;
		public const int AECOMP_PICPAY_4REEL					= 4;
		public const int AECOMP_PICPAY_5REEL					= 5;
		public const int AECOMP_PICPAY_6REEL					= 6;
		public const int AECOMP_PICPAY_ANIM						= 7;
		public const int AECOMP_PICPAY_ATTACH					= 8;
		public const int AECOMP_SYMANIM_UPPER_WILD_TIGER		= 9;

		public const int SND_GAME_INTRO							= 0;
		public const int SND_BOXING_BELL						= 1;
		public const int SND_WIND_CHIME						= 2;
		public const int SND_TIGER_SNARL						= 3;
		public const int SND_FS_BANGUP							= 4;
		public const int SND_FS_BANGUP_END_OVERLAY				= 5;
		public const int SND_FS_MUSIC							= 6;
		
		/// <summary>
		/// Particle, layer and substate indices below are each scoped to their own list; for
		/// example the zoom-anim layer and the first 6-reel particle attach both use 0.
		/// </summary>
		public const int PPART_JW_EMS_UP 						= 0;
		public const int PPART_JW_EMS_Down 						= 1;
		public const int PPART_REELFRAME_SPARKALE 				= 2;


		public const int LAYERS_BG_Sym_Bonus_ATTACH_DownParticle	= 3;
		public const int LAYERS_BG_Sym_Bonus_ATTACH_UpParticle		= 4;
		public const int LAYERS_Sym_Wild_Anim_Attach1				= 11;
		
		public const int LAYERS_PicturePay_AnimZoom_Anim 		= 0;
		public const int LAYERS_PicturePay_AnimZoom_COUNT 		= 1;
		
		public const int LAYERS_PicturePay_6Reel_Particle_Attach1	= 0;
		public const int LAYERS_PicturePay_6Reel_Particle_Attach2	= 1;
		
		public const int LAYERS_FS_Bonus_Retrig_ATTACH_TallyFS  = 8;

		public const int LAYERS_Sym_Wild_Anim_SYM_Wild_UpperFace = 5;

		/// <summary>
		/// Base game has 5 info texts and free spins has 1; the game-logo text sits at index 0 of
		/// that cycle.
		/// </summary>
		public const int TOTAL_NO_INFOTEXTS_BG					= 5;
		public const int TOTAL_NO_INFOTEXTS_FS					= 1;
		public const int _SPINS_BEFORE_CYCLING_INFO_TEXT		= 1;
		public const int _INFOTEXT_INDEX_FOR_GAME_LOGO			= 0;
		
		public const int BONUS_PICTURE_PAY						= 0;
		public const int BONUS_CYCLE_SCATTER_PAY				= 1;

		/// <summary>
		/// Transition-in and transition-out substates are two separate sequences, each counted from
		/// 0.
		/// </summary>
		public const int SUBSTATE_TRANSIN_COUNTUP 	= 0;
		public const int SUBSTATE_TRANSIN_WAITING 	= 1;
		public const int SUBSTATE_TRANSIN_FLASH	  	= 2;
		public const int SUBSTATE_TRANSIN_FINISH 	= 3;

		public const int SUBSTATE_TRANSOUT_FLASH 	= 0;
		public const int SUBSTATE_TRANSOUT_FINISH	= 1;

		public const int COORDS_BGFS_Bkg 						= 0;
		public const int COORDS_CenterScreen 					= 1;
		/// <summary>
		/// Reel coordinates are stored in reverse order, so reel n uses index 8 - n; reel 1 is 7
		/// and reel 6 is 2.
		/// </summary>
		public const int COORDS_Reel_06 						= 2;
		public const int COORDS_Reel_05 						= 3;
		public const int COORDS_Reel_04 						= 4;
		public const int COORDS_Reel_03 						= 5;
		public const int COORDS_Reel_02 						= 6;
		public const int COORDS_Reel_01 						= 7;

		/// <summary>
		/// Particle coordinates also run downward with reel count, so n reels use index 14 - n; 4
		/// reels give 10.
		/// </summary>
		public const int COORDS_6Reel_Particle 					= 8;
		public const int COORDS_5Reel_Particle 					= 9;
		public const int COORDS_4Reel_Particle 					= 10;
		public const int COORDS_3Reel_Particle 					= 11;

		public const int COORDS_SYM_Rect 						= 12;
		/// <summary>
		/// Mini-symbol slot n uses index 12 + n, giving 13 for slot 1 and 18 for slot 6.
		/// </summary>
		public const int COORDS_Winstack_MiniSym_1 				= 13;
		public const int COORDS_Winstack_MiniSym_2 				= 14;
		public const int COORDS_Winstack_MiniSym_3 				= 15;
		public const int COORDS_Winstack_MiniSym_4 				= 16;
		public const int COORDS_Winstack_MiniSym_5 				= 17;
		public const int COORDS_Winstack_MiniSym_6 				= 18;

		public const int COORDS_Winstack_GameLogo				= 19;
		public const int COORDS_Infotext_1_creditbuys_2lines 	= 20;
		public const int COORDS_Infotext_Atleast_2_random_reelswildPerSpin = 21;
		public const int COORDS_Infotext_FS_UpTo_6reelswild 	= 22;
		public const int COORDS_Infotext_UpTo_6_Reelwild_inthe_FS = 23;
		public const int COORDS_Infotext_Wildiswild_forallsymbols_ExceptScatter = 24;
		public const int COORDS_Infotext_Win_upto_100_FS 		= 25;
		public const int COORDS_WinStack_FS_awarded 			= 26;
		public const int COORDS_WinStack_touch_to_start 		= 27;
		public const int COORDS_WinStack_bonustriggered 		= 28;
		public const int COORDS_Winstack_FreeSpins_FontRect 	= 29;
		public const int COORDS_Winstack_Pays_FontRect 			= 30;
		public const int COORDS_Winstack_BonusG 				= 31;
		public const int COORDS_Winstack_BoxTextureRect 		= 32;


		public const int COORDS_Coord_Line_01  					= 33;
		public const int COORDS_Coord_Line_02  					= 34;
		public const int COORDS_Coord_Line_03  					= 35;
		public const int COORDS_Coord_Line_04  					= 36;
		public const int COORDS_Coord_Line_05  					= 37;
		public const int COORDS_Coord_Line_06  					= 38;
		public const int COORDS_Coord_Line_Up_06				= 39;
		public const int COORDS_Coord_Line_Up_01				= 40;
		public const int COORDS_Coord_Line_Up_02				= 41;
		public const int COORDS_Coord_Line_Up_03				= 42;
		public const int COORDS_Coord_Line_Up_04				= 43;
		public const int COORDS_Coord_Line_Up_05				= 44;

		/// <summary>
		/// Cell coordinates follow reel-major order: reel r, symbol s maps to 45 + (r - 1) * 4 + (s
		/// - 1); reel 3, symbol 2 gives 45 + 8 + 1 = 54.
		/// </summary>
		public const int COORDS_WinStack_Reel1_Sym1 			= 45;
		public const int COORDS_WinStack_Reel1_Sym2 			= 46;
		public const int COORDS_WinStack_Reel1_Sym3 			= 47;
		public const int COORDS_WinStack_Reel1_Sym4 			= 48;

		public const int COORDS_WinStack_Reel2_Sym1 			= 49;
		public const int COORDS_WinStack_Reel2_Sym2 			= 50;
		public const int COORDS_WinStack_Reel2_Sym3 			= 51;
		public const int COORDS_WinStack_Reel2_Sym4 			= 52;

		public const int COORDS_WinStack_Reel3_Sym1				= 53;
		public const int COORDS_WinStack_Reel3_Sym2				= 54;
		public const int COORDS_WinStack_Reel3_Sym3				= 55;
		public const int COORDS_WinStack_Reel3_Sym4				= 56;

		public const int COORDS_WinStack_Reel4_Sym1 			= 57;
		public const int COORDS_WinStack_Reel4_Sym2 			= 58;
		public const int COORDS_WinStack_Reel4_Sym3 			= 59;
		public const int COORDS_WinStack_Reel4_Sym4 			= 60;

		public const int COORDS_WinStack_Reel5_Sym1 			= 61;
		public const int COORDS_WinStack_Reel5_Sym2 			= 62;
		public const int COORDS_WinStack_Reel5_Sym3 			= 63;
		public const int COORDS_WinStack_Reel5_Sym4 			= 64;

		public const int COORDS_WinStack_Reel6_Sym1 			= 65;
		public const int COORDS_WinStack_Reel6_Sym2 			= 66;
		public const int COORDS_WinStack_Reel6_Sym3 			= 67;
		public const int COORDS_WinStack_Reel6_Sym4 			= 68;

		public const int COORDS_Winstack_PAYS					= 69;

		public const int COORDS_Winstack_LINE					= 70;
		public const int COORDS_Winstack_Line_FontRect 			= 71;	

		public const int COORDS_Winstack_SCATTERPAY 			= 72;	// nothing to do with symbol SCATTER
		public const int COORDS_Winstack_BONUS  				= 73;

		public const int COORDS_Retrigger_FontRect				= 74;
		/// <summary>
		/// Coordinate indices run from 0 to 74 without gaps, so COORDS_COUNT (75) is the size a
		/// coordinate table needs; a new entry must take 75 and this count must go up by one.
		/// </summary>
		public const int COORDS_COUNT							= 75;
	}
}
