/*
 * Holds fixed integer identifiers for one slot game's states, reel sets, bonus events,
 * screen-layout slots, pick buttons, animation positions and prize frames. Every member is a
 * public compile-time constant, so its value is inlined wherever it is read, and the class keeps
 * no state and needs no instance or call order. Most groups count up from zero and end in a COUNT
 * constant equal to the number of entries before it, which fits as an array size or exclusive loop
 * bound. Values repeat across groups, so an index only has meaning together with the group it came
 * from.
 */
using UnityEngine;
using DG.Tweening;

namespace RENNOTIA.Foundation.Slot.Hydra.HotHotPenny
{
	/// <summary>
	/// COUNT constants are written out by hand rather than derived, so adding or removing an entry
	/// in a zero-based group means updating that group's COUNT to match.
	/// </summary>
	public class HydraHotHotPennySlotEnums
	{
		//Game Indexes
		public const int GAME_STATE_INITIAL            = 0;
		/// <summary>
		/// States 1 through 5 are all pick stages after the initial state 0; this group has no
		/// COUNT constant.
		/// </summary>
		public const int GAME_STATE_PICKEM             = 1;
		public const int GAME_STATE_PICKEM_GREYS       = 2;
		public const int GAME_STATE_PICKEM_TRANSOUT    = 3;
		public const int GAME_STATE_PICKEM_WAIT        = 4;
		public const int GAME_STATE_PICKEM_END         = 5;
		
		//Reel Set Enums
		public const int REEL_SET_MAIN                 = 0;
		public const int REEL_SET_FREE                 = 1;
		/// <summary>
		/// Equals 2, one past REEL_SET_FREE, so it covers both reel sets.
		/// </summary>
		public const int REEL_SET_COUNT                = 2;

		//Static Enums
		public const int STATIC_BASE                   = 0;
		/// <summary>
		/// Three static indexes, 0 to 2, with no COUNT constant.
		/// </summary>
		public const int STATIC_RESPIN                 = 1;
		public const int STATIC_FREE                   = 2;

		//Bonus Enums
		public const int BONUS_FREE_SPINS              = 93;
		/// <summary>
		/// Bonus ids run contiguously from 93 to 100 instead of from zero; to turn one into a
		/// zero-based index, subtract BONUS_FREE_SPINS, e.g. BONUS_PICKEM 98 - 93 = 5.
		/// </summary>
		public const int BONUS_HOTHOTMODEIN            = 94;
		public const int BONUS_HOTHOTMODEOUT           = 95;
		public const int BONUS_RESPIN                  = 96;
		public const int BONUS_PICKEM_TRANS_IN         = 97;
		public const int BONUS_PICKEM                  = 98;
		public const int BONUS_RETRIGGER               = 99;
		public const int BONUS_TRANSITION_OUT          = 100;

		// Old Coords Enums
		public const int OLDCOORDS_960x600Reelplate         = 0x0000;
		/// <summary>
		/// Old coordinate indexes run from 0x00 to 0x23 without gaps, which is why OLDCOORDS_COUNT
		/// is 0x24, or 36.
		/// </summary>
		public const int OLDCOORDS_800x600Reelplate         = 0x0001;

		public const int OLDCOORDS_MenuHelpButton           = 0x0002;
		public const int OLDCOORDS_ChangeDenomButton        = 0x0003;
		public const int OLDCOORDS_Denoms                   = 0x0004;

		public const int OLDCOORDS_BetDownArrow             = 0x0005;
		public const int OLDCOORDS_BetUpArrow               = 0x0006;

		public const int OLDCOORDS_BaseGameCredits_FontRect = 0x0007;
		public const int OLDCOORDS_BaseGameBet_FontRect     = 0x0008;
		public const int OLDCOORDS_BaseGameWin_FontRect     = 0x0009;
		public const int OLDCOORDS_BaseGameMessage_FontRect = 0x000A;

		public const int OLDCOORDS_FreeSpinsCredits_FontRect = 0x000B;
		public const int OLDCOORDS_FreeSpinsBet_FontRect     = 0x000C;
		public const int OLDCOORDS_FreeSpinsWin_FontRect     = 0x000D;
		public const int OLDCOORDS_FreeSpinsMessage_FontRect = 0x000E;
		public const int OLDCOORDS_FreeSpinsRemaining_FontRect  = 0x000F;

		/// <summary>
		/// Reel numbering runs backward: Reel5 is 0x10 and Reel1 is 0x14, so reel n sits at 0x15 -
		/// n, e.g. Reel3 is 0x15 - 3 = 0x12.
		/// </summary>
		public const int OLDCOORDS_Reel5                    = 0x0010;
		public const int OLDCOORDS_Reel4                    = 0x0011;
		public const int OLDCOORDS_Reel3                    = 0x0012;
		public const int OLDCOORDS_Reel2                    = 0x0013;
		public const int OLDCOORDS_Reel1                    = 0x0014;

		public const int OLDCOORDS_Symbol_142x130           = 0x0015;
		public const int OLDCOORDS_WinMeterFX_BaseGame      = 0x0016;
		public const int OLDCOORDS_WinMeterText_BaseGame    = 0x0017;
		public const int OLDCOORDS_WinMeterFX_FreeSpins     = 0x0018;
		public const int OLDCOORDS_WinMeterText_FreeSpins   = 0x0019;

		public const int OLDCOORDS_BigWinPanel              = 0x001A;
		public const int OLDCOORDS_BigWinText               = 0x001B;
		public const int OLDCOORDS_BigWin_FontRect          = 0x001C;
		public const int OLDCOORDS_StartBonusButton         = 0x001D;
		public const int OLDCOORDS_FiveOfAKind              = 0x001E;
		public const int OLDCOORDS_Retrigger                = 0x001F;
		public const int OLDCOORDS_HelpInterface            = 0x0020;

		public const int OLDCOORDS_ReturnToGameMO           = 0x0021;
		public const int OLDCOORDS_NextMO                   = 0x0022;
		public const int OLDCOORDS_PrevMO                   = 0x0023;
		
		/// <summary>
		/// One past OLDCOORDS_PrevMO (0x23), giving 36 entries.
		/// </summary>
		public const int OLDCOORDS_COUNT                    = 0x0024;

		// Coords Enums
		public const int COORDS_HHPBackground               = 0x0000;
		/// <summary>
		/// Coordinate indexes run from 0x00 to 0x17 without gaps, so COORDS_COUNT is 0x18, or 24.
		/// </summary>
		public const int COORDS_HHPTopBanner                = 0x0001;

		public const int COORDS_Picks_Left_Font_rect        = 0x0002;
		public const int COORDS_Free_Spins_Font_rect        = 0x0003;
		public const int COORDS_Total_Bet_Font_rect         = 0x0004;
		public const int COORDS_Bonus_Won_Font_rect         = 0x0005;

		public const int COORDS_Penny_Collected_Box_Bottom  = 0x0006;
		public const int COORDS_Penny_Collected_Box_Mid     = 0x0007;
		public const int COORDS_Penny_Collected_Box_Top     = 0x0008;

		public const int COORDS_Free_Spins_Collected_Font_Rect_Top     = 0x0009;
		public const int COORDS_Free_Spins_Collected_Font_Rect_Middle  = 0x000A;
		public const int COORDS_Free_Spins_Collected_Font_Rect_Bottom  = 0x000B;

		public const int COORDS_Test_Tile_Array         = 0x000C;
		public const int COORDS_Top_Left_Array_Tile95x87 = 0x000D;

		public const int COORDS_PicksAwarded                    = 0x000E;
		public const int COORDS_BonusWon                        = 0x000F;
		public const int COORDS_MoreSpinsAwarded                = 0x0010;
		public const int COORDS_Spins                           = 0x0011;
		public const int COORDS_PlusPanel                       = 0x0012;
		public const int COORDS_Plus_Info_Draw_Rect             = 0x0013;

		public const int COORDS_Spins_Font_Rect                 = 0x0014;
		public const int COORDS_Picks_Font_Rect                 = 0x0015;
		/// <summary>
		/// Differs only in letter case from COORDS_Bonus_Won_Font_rect (0x0005); C# names are
		/// case-sensitive, so these are two separate indexes, 5 and 22.
		/// </summary>
		public const int COORDS_Bonus_Won_Font_Rect             = 0x0016;
		public const int COORDS_More_Free_Spins_Font_Rect      = 0x0017;
		public const int COORDS_COUNT           = 0x0018;

		/// <summary>
		/// Only index 0 is named for a use; EMPTY01 to EMPTY10 fill indexes 1 to 10, which keeps
		/// EXTRA_COORDS_COUNT at 11.
		/// </summary>
		public const int EXTRA_COORDS_TallyBoard    = 0x0000;
		public const int EXTRA_COORDS_EMPTY01      = 0x0001;
		public const int EXTRA_COORDS_EMPTY02      = 0x0002;
		public const int EXTRA_COORDS_EMPTY03      = 0x0003;
		public const int EXTRA_COORDS_EMPTY04      = 0x0004;
		public const int EXTRA_COORDS_EMPTY05       = 0x0005;
        public const int EXTRA_COORDS_EMPTY06        = 0x0006;
        public const int EXTRA_COORDS_EMPTY07      = 0x0007;
        public const int EXTRA_COORDS_EMPTY08      = 0x0008;
        public const int EXTRA_COORDS_EMPTY09      = 0x0009;
        public const int EXTRA_COORDS_EMPTY10      = 0x000A;

		public const int EXTRA_COORDS_COUNT = 0x000B;

		/// <summary>
		/// Each PICKEM_BUTTONS_nn equals nn - 1, e.g. PICKEM_BUTTONS_25 is 0x18, so
		/// PICKEM_BUTTONS_COUNT is 0x19, or 25 buttons.
		/// </summary>
		public const int PICKEM_BUTTONS_01   = 0x0000;
		public const int PICKEM_BUTTONS_02   = 0x0001;
		public const int PICKEM_BUTTONS_03   = 0x0002;
		public const int PICKEM_BUTTONS_04   = 0x0003;
		public const int PICKEM_BUTTONS_05   = 0x0004;
		public const int PICKEM_BUTTONS_06   = 0x0005;
		public const int PICKEM_BUTTONS_07   = 0x0006;
		public const int PICKEM_BUTTONS_08   = 0x0007;
		public const int PICKEM_BUTTONS_09   = 0x0008;
		public const int PICKEM_BUTTONS_10   = 0x0009;
		public const int PICKEM_BUTTONS_11   = 0x000A;
		public const int PICKEM_BUTTONS_12   = 0x000B;
		public const int PICKEM_BUTTONS_13   = 0x000C;
		public const int PICKEM_BUTTONS_14   = 0x000D;
		public const int PICKEM_BUTTONS_15   = 0x000E;
		public const int PICKEM_BUTTONS_16   = 0x000F;
		public const int PICKEM_BUTTONS_17   = 0x0010;
		public const int PICKEM_BUTTONS_18   = 0x0011;
		public const int PICKEM_BUTTONS_19   = 0x0012;
		public const int PICKEM_BUTTONS_20   = 0x0013;
		public const int PICKEM_BUTTONS_21   = 0x0014;
		public const int PICKEM_BUTTONS_22   = 0x0015;
		public const int PICKEM_BUTTONS_23   = 0x0016;
		public const int PICKEM_BUTTONS_24   = 0x0017;
		public const int PICKEM_BUTTONS_25   = 0x0018;
		public const int PICKEM_BUTTONS_COUNT= 0x0019;

		/// <summary>
		/// Three idle-loop positions take 0 to 2, the two pick positions take 3 and 4, and the
		/// tally start, middle and end take 5 to 7, for a PENNY_COORDS_COUNT of 8.
		/// </summary>
		public const int PENNY_COORDS_IDLELOOP_REELS            = 0x0000;
		public const int PENNY_COORDS_IDLELOOP_PICK             = 0x0001;
		public const int PENNY_COORDS_IDLELOOP_TALLY            = 0x0002;

		public const int PENNY_COORDS_PICK_CIRCLE   		    	= 0x0003;
		public const int PENNY_COORDS_PICK_RETURN   		    	= 0x0004;

		public const int PENNY_COORDS_TALLY_START    		    	= 0x0005;
		public const int PENNY_COORDS_TALLY_MID    		        = 0x0006;
		public const int PENNY_COORDS_TALLY_END    		        = 0x0007;

		public const int PENNY_COORDS_COUNT					    = 0x0008;

		/// <summary>
		/// Four prize kinds, 0 to 3, with the penny prize first.
		/// </summary>
		public const int PICKEM_PRIZE_PENNY = 0;
		public const int PICKEM_PRIZE_ONE = 1;
		public const int PICKEM_PRIZE_TWO = 2;
		public const int PICKEM_PRIZE_THREE = 3;
		public const int PICKEM_PRIZE_COUNT = 4;

		/// <summary>
		/// Frames come in pairs, a normal frame followed by its grey frame, so prize p's normal
		/// frame is 2p and its grey frame is 2p + 1; e.g. PICKEM_PRIZE_TWO (2) lines up with
		/// PRIZE_FRAMES_TWO (4) and PRIZE_FRAMES_TWO_GREY (5).
		/// </summary>
		public const int PRIZE_FRAMES_PENNY   		    	= 0x0000;
		public const int PRIZE_FRAMES_PENNYGREY   	    	= 0x0001;

		public const int PRIZE_FRAMES_ONE   			    = 0x0002;
		public const int PRIZE_FRAMES_ONE_GREY   		    = 0x0003;

		public const int PRIZE_FRAMES_TWO   			    = 0x0004;
		public const int PRIZE_FRAMES_TWO_GREY   		    = 0x0005;

		public const int PRIZE_FRAMES_THREE   			 	= 0x0006;
		public const int PRIZE_FRAMES_THREE_GREY   		 	= 0x0007;

		/// <summary>
		/// Equals 2 × PICKEM_PRIZE_COUNT, one normal and one grey frame for each of the four
		/// prizes.
		/// </summary>
		public const int PRIZE_FRAMES_COUNT				    = 0x0008;
		
	}
}
