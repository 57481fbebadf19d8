using UnityEngine;
using Unity.IL2CPP.CompilerServices;


#pragma warning disable 0414

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.JewelOfTheDragon
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	internal class JewelOfTheDragonSlotEnums
	{
		/// <summary>
		/// The first visible row is 1, not 0, set beside four visible rows and nine hot-zone rows.
		/// </summary>
		public const int NUMBER_OF_FIRST_VISIBLE_ROW			=	1;
		public const int NUMBER_OF_VISIBLE_ROWS					=	4;
		public const int NUMBER_OF_VISIBLE_HOTZONE_ROWS			=	9;
		public const int NUMBER_OF_REELS						=	5;
		public const int NUMBER_OF_PAYLINES						=	40;
		public const int NUMBER_OF_PAYCHARTS					=	6;

		// MODES //
		public const int REEL_SET_MAIN							=	0;
		/// <summary>
		/// Reel sets 0 to 3 pair main and free play each with a hot-zone variant; REEL_SET_COUNT
		/// equals the number of these indices and has to grow with any new set.
		/// </summary>
		public const int REEL_SET_FREE							=	1;
		public const int REEL_SET_MAIN_HOTZONE					=	2;
		public const int REEL_SET_FREE_HOTZONE					=	3;
		public const int REEL_SET_COUNT							=	4;

		public const int REEL_ONE								=	0;
		/// <summary>
		/// Derived as NUMBER_OF_REELS - 1, so with five reels this last zero-based reel index is 4.
		/// </summary>
		public const int REEL_FIVE								=	NUMBER_OF_REELS - 1;

		public const int SKIP_COUNT_FOR_MOTION_BLUR				=	2;
		/// <summary>
		/// Tied to NUMBER_OF_VISIBLE_ROWS, so with four visible rows it is 4 and follows any change
		/// to the row count.
		/// </summary>
		public const int STEP_COUNT_FOR_MOTION_BLUR				=	NUMBER_OF_VISIBLE_ROWS;

		public const int NUMBER_OF_BONUS_SYMBOLS_TO_TRIGGER_FREE_SPINS	= 3;
		public const int DROP_ZONE_PICKEM_COUNT					=	3;
		public const int DROP_ZONE_PATTERN_COUNT				=	24;
		public const int DROP_ZONE_MAX_BRICK_COUNT				=	12;
		public const int DISTANCE_TO_NUDGE						=	5;

		////////////////////////////////////////////////////////////////////////////
		// CONSTANTS FOR ANIMATIONS. placed here just cuz its easier to access.	  //
		////////////////////////////////////////////////////////////////////////////

		// REEL SCROLLING //
		public const float REEL_STOP_DELAY						=	150.0f;
		public const float STANDARD_FADE_OUT					=	250.0f;
		public const float REEL_BOUNCE_DELAY					=	375.0f;
		public const float FIRST_SPIN_DURATION					=	400.0f;

		public const float ANIMATIC_SEGMENT_DURATION			=	166.66f;
		public const float NUDGE_DELAY							=	1500.0f;
		public const float NUDGE_DURATION						=	1000.0f;
		public const float JUMP_DURATION						=	650.0f;
		public const float JUMP_DELAY							=	350.0f;

		// Line Tally (Countup) //
		public const float TALLY_COUNTUP_DURATION				=	4500.0f;


		// STANDALONE ANIMATIONS //
		public const float FIVE_OF_A_KIND_DURATION				=	1170.0f;
		public const float FREE_GAMES_TRIGGER_DURATION			=	2232.0f;
		public const float DROP_ZONE_TRIGGER_DURATION			=	2250.0f;

		////////////////////////////////////////////////////////////////////////////
		// Bonus IDs                                          	                  //
		////////////////////////////////////////////////////////////////////////////
		public const int BONUS_ID_FIVE_OF_A_KIND				=	1;
		/// <summary>
		/// Bonus ids start at 1, not 0, and run to 9 with no gaps.
		/// </summary>
		public const int BONUS_ID_HOTZONE_LANDING				=	2;
		public const int BONUS_ID_FREE_GAMES_TRIGGER			=	3;
		public const int BONUS_ID_FREE_GAMES_INTRO				=	4;
		public const int BONUS_ID_FREE_GAMES					=	5;
		public const int BONUS_ID_FREE_GAMES_OUTRO				=	6;
		public const int BONUS_ID_DROP_ZONE_TRIGGER				=	7;
		public const int BONUS_ID_DROP_ZONE_PICKEM				=	8;
		public const int BONUS_ID_DROP_ZONE_WILDS				=	9;



		////////////////////////////////////////////////////////////////////////////
		// SYMBOLS															      //
		////////////////////////////////////////////////////////////////////////////
		public const int SYMBOL_WILD							=	0;
		public const int SYMBOL_A								=	1;
		public const int SYMBOL_B								=	2;
		public const int SYMBOL_C								=	3;
		public const int SYMBOL_ACE								=	4;
		public const int SYMBOL_KING							=	5;
		public const int SYMBOL_QUEEN							=	6;
		public const int SYMBOL_JACK							=	7;
		public const int SYMBOL_TEN								=	8;
		public const int SYMBOL_NINE							=	9;
		public const int SYMBOL_BONUS							=	10;
		public const int SYMBOL_BONUS_WILD						=	11;
		/// <summary>
		/// The diamond symbols 12 to 18 keep the order of WILD and ACE through NINE above, but the
		/// distance between a symbol and its diamond form is not constant: 12 for the wild, 9 for
		/// the ace.
		/// </summary>
		public const int SYMBOL_DIAMOND_WILD					=	12;
		public const int SYMBOL_DIAMOND_ACE						=	13;
		public const int SYMBOL_DIAMOND_KING					=	14;
		public const int SYMBOL_DIAMOND_QUEEN					=	15;
		public const int SYMBOL_DIAMOND_JACK					=	16;
		public const int SYMBOL_DIAMOND_TEN						=	17;
		public const int SYMBOL_DIAMOND_NINE					=	18;
		public const int SYMBOL_BLANK							=	19;
		public const int SYMBOL_HOTZONE							=	20;
		/// <summary>
		/// Symbol ids 0 to 20 are contiguous and this count is one past the last, 21, so a new
		/// symbol placed after HOTZONE needs it raised.
		/// </summary>
		public const int SYMBOL_COUNT							=	21;


		////////////////////////////////////////////////////////////////////////////
		// COORDS															      //
		////////////////////////////////////////////////////////////////////////////
		public const int COORDS_CenterScreen					=	0;
		public const int COORDS_GameScreen						=	1;
		public const int COORDS_HZClipRect						=	2;
		/// <summary>
		/// Hot-zone reel entries 3 to 7 are consecutive, so COORDS_HZ_Reel1 plus a zero-based reel
		/// index gives that reel, for example 3 + 2 = 5, which is COORDS_HZ_Reel3.
		/// </summary>
		public const int COORDS_HZ_Reel1						=	3;
		public const int COORDS_HZ_Reel2						=	4;
		public const int COORDS_HZ_Reel3						=	5;
		public const int COORDS_HZ_Reel4						=	6;
		public const int COORDS_HZ_Reel5						=	7;
		public const int COORDS_HZSymbolSize					=	8;
		
		public const int COORDS_ReelFrame						=	9;
		/// <summary>
		/// Main reel entries 10 to 14 are consecutive in the same way, for example COORDS_Reel1 + 4
		/// = 14, which is COORDS_Reel5.
		/// </summary>
		public const int COORDS_Reel1							=	10;
		public const int COORDS_Reel2							=	11;
		public const int COORDS_Reel3							=	12;
		public const int COORDS_Reel4							=	13;
		public const int COORDS_Reel5							=	14;
		public const int COORDS_SymbolSize						=	15;

		public const int COORDS_BG_FiveOfAKind_Start			=	16;
		public const int COORDS_BG_FiveOfAKind_End				=	17;
		public const int COORDS_HZDropper						=	18;

		public const int COORDS_FG_PressToStart_Large			=	19;
		public const int COORDS_FG_PressToStart					=	20;
		public const int COORDS_FG_PressToStart_Small			=	21;
		public const int COORDS_FG_RemainingMeter				=	22;
		public const int COORDS_FGFontRect						=	23;

		public const int COORDS_TallyFontRect_FGOutro			=	24;
		public const int COORDS_TallyFontRect_CreditMeter		=	25;

		public const int COORDS_DZ_Pickem_Bkg_Land				=	26;
		public const int COORDS_DZ_Pickem_Bkg_OffSet			=	27;
		public const int COORDS_DZ_Pickem_Bkg_OffScreen			=	28;

		public const int COORDS_Pickem_ClipRect1				=	29;
		public const int COORDS_Pickem_ClipRect2				=	30;
		public const int COORDS_Pickem_ClipRect3				=	31;

		/// <summary>
		/// The dropper offsets are listed 3, 2, 1 but numbered upward 32, 33, 34, so each number
		/// does not match its name's suffix.
		/// </summary>
		public const int COORDS_DZ_Dropper_OffSet3				=	32;
		public const int COORDS_DZ_Dropper_OffSet2				=	33;
		public const int COORDS_DZ_Dropper_OffSet1				=	34;
		public const int COORDS_DZ_Dropper_Land					=	35;
		public const int COORDS_DZ_Dropper_OffScreen			=	36;
		public const int COORDS_DZ_Pattern						=	37;
		/// <summary>
		/// One past the last coordinate index, 37; any new coordinate entry needs this raised to
		/// stay one past the end.
		/// </summary>
		public const int COORDS_COUNT							=	38;


		////////////////////////////////////////////////////////////////////////////
	    // PHANTOM SPRITE LAYERS                                                  //
		////////////////////////////////////////////////////////////////////////////
		public const int LAYERS_Cel_BigWin_ATTACH_BigWin_EFX_7	=	7;
		/// <summary>
		/// Each layer value equals the number at the end of its name, 7 and 15.
		/// </summary>
		public const int LAYERS_DN_Dragon_Jump_ATTACH_DN_Dragon_Firestack_EFX_15	=	15;
	}
}
