/*
 * Integer ids shared across this slot: reel-set selectors, the reel count, symbol image ids, video
 * bonus ids, state-machine states, cat and cheat ids, and indices into a coordinate table. Symbol
 * ids come in blocks of four per cat, A to D, so tiger uses 0 to 3, bubbles 4 to 7 and whiskers 8
 * to 11. The reel set compares symbols against these ids, for example BONUS_A on the fifth reel
 * and the three A ids when it picks a picture-pay movie. Each group ending in a COUNT constant
 * numbers its ids from 0 without gaps, so the count is one past the last id.
 */
using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra;

using Unity.IL2CPP.CompilerServices;



namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	// OMGKittens
	public class OMGKittensHydraSlotEnums
	{
		/// <summary>
		/// Four reel-set ids, numbered 0 to 3.
		/// </summary>
		public const int REEL_SET_MAIN		                 	= 0 ;
		public const int	REEL_SET_FREE		                 	= 1 ;
		public const int	REEL_SET_CAT_MAIN		             	= 2 ;
		public const int	REEL_SET_CAT_FREE		                = 3 ;
		public const int	REEL_SET_COUNT		                 	= 4 ;
		
		/// <summary>
		/// Reels are indexed 0 to 4, so reel index 4, which the reel set checks for BONUS_A, is the
		/// fifth reel.
		/// </summary>
		public const int	NUM_OF_REELS				            = 5 ;
		
		// Reel Image IDS
		public const int	OMGK_SYMBOL_OMG_TIGER_A			       	= 0 ;
		public const int	OMGK_SYMBOL_OMG_TIGER_B			        = 1 ;
		public const int	OMGK_SYMBOL_OMG_TIGER_C			        = 2 ;
		public const int	OMGK_SYMBOL_OMG_TIGER_D			        = 3 ;
		
		public const int	OMGK_SYMBOL_OMG_BUBBLES_A		        = 4 ;
		public const int	OMGK_SYMBOL_OMG_BUBBLES_B		        = 5 ;
		public const int	OMGK_SYMBOL_OMG_BUBBLES_C		        = 6 ;
		public const int	OMGK_SYMBOL_OMG_BUBBLES_D		        = 7 ;
		
		public const int	OMGK_SYMBOL_OMG_WHISKERS_A		        = 8 ;
		public const int	OMGK_SYMBOL_OMG_WHISKERS_B		        = 9 ;
		public const int	OMGK_SYMBOL_OMG_WHISKERS_C		        = 10 ;
		public const int	OMGK_SYMBOL_OMG_WHISKERS_D		        = 11 ;
		
		/// <summary>
		/// Ids 12 to 15 are single symbols with no A to D variants.
		/// </summary>
		public const int	OMGK_SYMBOL_MILKSYMBOL	                = 12 ;
		public const int	OMGK_SYMBOL_YARNSYMBOL	                = 13 ;
		public const int	OMGK_SYMBOL_COLLARSYMBOL	                = 14 ;
		public const int	OMGK_SYMBOL_SCATTER_CATFISHBOWL				= 15 ;
        
		public const int	OMGK_SYMBOL_BLANK       		       	= 16;
		/// <summary>
		/// The reel set compares against BONUS_A at reel index 4, row 1 to choose between the third
		/// and fourth picture-pay frame.
		/// </summary>
		public const int	OMGK_SYMBOL_BONUS_A           			= 17 ;
		public const int	OMGK_SYMBOL_BONUS_B             		= 18 ;
		public const int	OMGK_SYMBOL_BONUS_C            			= 19 ;
		public const int	OMGK_SYMBOL_BONUS_D             		= 20;

		/// <summary>
		/// The fifth-reel D variants come after the bonus block, in the same tiger, bubbles,
		/// whiskers order, which brings the symbol count to 24.
		/// </summary>
		public const int	OMGK_SYMBOL_OMG_FIFTH_TIGER_D			= 21;
		public const int	OMGK_SYMBOL_OMG_FIFTH_BUBBLES_D			= 22;
		public const int	OMGK_SYMBOL_OMG_FIFTH_WHISKERS_D		= 23;
		
		public const int	OMGK_SYMBOL_COUNT           			= 24 ;
		
		// Video Bonus Ids
		public const int	OMGK_BONUS_FREE_SPINS		        	= 0 ;
		/// <summary>
		/// Video bonus ids run from 0 to 6, and this group has no COUNT constant.
		/// </summary>
		public const int	OMGK_BONUS_TRANS_IN_A		        	= 1 ;
		public const int	OMGK_BONUS_TRANS_IN_B		        	= 2 ;
		public const int	OMGK_BONUS_PICTUREPAY              	 	= 3;
		public const int	OMGK_BONUS_WHISKERSCOUNTUP_FREESPINS		= 4 ;
		public const int	OMGK_BONUS_TRANS_OUT_A		        	= 5 ;
		public const int	OMGK_BONUS_TRANS_OUT_B		        	= 6 ;
		
		
		// State Machine
		public const int		OMGK_STATE_INITIAL					= 0 ;
		/// <summary>
		/// State-machine ids run from 0 to 5 without gaps.
		/// </summary>
		public const int		OMGK_STATE_WAIT_FOR_CLICK			= 1 ;
		public const int		OMGK_STATE_CHANGE_TO_NORMAL			= 2 ;
		public const int		OMGK_START_FREESPINS				= 3 ;
		public const int		OMGK_STATE_IDLE          		  	= 4 ;
		public const int		OMGK_STATE_SPINNING_FREESPINS		= 5 ;
		
		public const int OMGK_TIGER_STOP		= 23;
		public const int OMGK_BUBBLES_STOP		= 7;
		public const int OMGK_WHISKERS_STOP	    = 15;
		public const float	WINNING_SYMBOL_MAX_SCALE_INCREMENT 		= 0.05f ;

		/// <summary>
		/// Ids 0 to 2 follow the same tiger, bubbles, whiskers order as the reel set's movie array,
		/// where index 0 is the tiger movie.
		/// </summary>
		public const int TIGER_ID = 0;
		public const int BUBBLES_ID = 1;
		public const int WHISKERS_ID = 2;
		public const int BONUS_ID = 3;
		
		/// <summary>
		/// Each cheat id is one higher than the matching cat id, with 0 meaning no cat: TIGER_ID 0
		/// pairs with REEL_TIGER_CHEAT 1, and BONUS_ID 3 pairs with REEL_BONUS_CHEAT 4.
		/// </summary>
		public const int REEL_NOCAT_CHEAT			= 0;
		public const int REEL_TIGER_CHEAT 			= 1;
		public const int REEL_BUBBLES_CHEAT 		= 2;
		public const int REEL_WHISKERS_CHEAT		= 3;
		public const int REEL_BONUS_CHEAT			= 4;
		
		public const int COORDS_Reelplate								= 0 ;		
		public const int COORDS_WinstackPanel							= 1 ;
		public const int COORDS_WinstackLogo							= 2 ;
		public const int COORDS_WinstackMiniReelBG						= 3 ;
		/// <summary>
		/// Winstack cell ids follow 4 + reel * 4 + row, counting reel and row from zero: reel 3,
		/// row 2 gives 4 + 8 + 1 = 13.
		/// </summary>
		public const int COORDS_WinstackReel1Row1						= 4 ;
		public const int COORDS_WinstackReel1Row2						= 5 ;
		public const int COORDS_WinstackReel1Row3						= 6 ;
		public const int COORDS_WinstackReel1Row4						= 7 ;
		public const int COORDS_WinstackReel2Row1						= 8 ;
		public const int COORDS_WinstackReel2Row2						= 9 ;
		public const int COORDS_WinstackReel2Row3						= 10;
		public const int COORDS_WinstackReel2Row4						= 11;
		public const int COORDS_WinstackReel3Row1						= 12;
		public const int COORDS_WinstackReel3Row2						= 13;
		public const int COORDS_WinstackReel3Row3						= 14;
		public const int COORDS_WinstackReel3Row4						= 15;
		public const int COORDS_WinstackReel4Row1						= 16;
		public const int COORDS_WinstackReel4Row2						= 17;
		public const int COORDS_WinstackReel4Row3						= 18;
		public const int COORDS_WinstackReel4Row4						= 19;
		public const int COORDS_WinstackReel5Row1						= 20;
		public const int COORDS_WinstackReel5Row2						= 21;
		public const int COORDS_WinstackReel5Row3						= 22;
		public const int COORDS_WinstackReel5Row4						= 23;
		public const int COORDS_WinstackMiniReelText_FontRect			= 24;
		public const int COORDS_WinstackPaysText_FontRect				= 25;
		public const int COORDS_WinstackPaysAmount_FontRect				= 26;
		public const int COORDS_WinstackCenterText_FontRect				= 27;
		public const int COORDS_WinstackSymbol_FontRect					= 28;
		public const int COORDS_WinstackMultiplierPanel_FontRect		= 29;
		public const int COORDS_WinstackScatterPanel_FontRect			= 30;
		public const int COORDS_WinstackSpinsPanel_FontRect				= 31;
		public const int COORDS_WinstackSpinsPopup						= 32;
		public const int COORDS_WinstackMultiplierPopup					= 33;
		public const int COORDS_WinstackScatterPopup					= 34;
		public const int COORDS_LinePanelRight							= 35;
		public const int COORDS_LinePanelLeft							= 36;
		/// <summary>
		/// Two reel layouts share one pattern, a frame followed by five reels: the 80percent group
		/// takes ids 37 to 42 and the full group takes 48 to 53.
		/// </summary>
		public const int COORDS_Reelframe_80percent						= 37;
		public const int COORDS_Reel1_80percent							= 38;
		public const int COORDS_Reel2_80percent							= 39;
		public const int COORDS_Reel3_80percent							= 40;
		public const int COORDS_Reel4_80percent							= 41;
		public const int COORDS_Reel5_80percent							= 42;
		public const int COORDS_ReelsZeroPoint							= 43;
		/// <summary>
		/// Popup coordinates exist for reels 1 to 4 only.
		/// </summary>
		public const int COORDS_Reel1Popup								= 44;
		public const int COORDS_Reel2Popup								= 45;
		public const int COORDS_Reel3Popup								= 46;
		public const int COORDS_Reel4Popup								= 47;
		public const int COORDS_Reelframe								= 48;
		public const int COORDS_Reel1									= 49;
		public const int COORDS_Reel2									= 50;
		public const int COORDS_Reel3									= 51;
		public const int COORDS_Reel4									= 52;
		public const int COORDS_Reel5									= 53;
		public const int COORDS_SampleSymbol							= 54;
		public const int COORDS_PPMovie									= 55;
		public const int COORDS_PPMultiplierBG							= 56;
		public const int COORDS_PPMultiplier							= 57;
		public const int COORDS_StartButton                             = 58;	
		public const int COORDS_HelpScreenBG							= 59;
		public const int COORDS_HelpScreenLogo							= 60;
		public const int COORDS_HelpPaytableTitle						= 61;	
		public const int COORDS_HelpScatterTitle                        = 62;
		public const int COORDS_HelpPageOne								= 63;	
		public const int COORDS_HelpPageTwo								= 64;
		public const int COORDS_HelpContdTitle_Page3					= 65;
		public const int COORDS_HelpPageThreeA							= 66;
		public const int COORDS_HelpPageThreeB							= 67;
		public const int COORDS_HelpPageFourA							= 68;
		public const int COORDS_HelpPageFourB							= 69;
		public const int COORDS_HelpPageFourC							= 70;
		public const int COORDS_HelpFreeSpinsTitle						= 71;
		public const int COORDS_HelpPageFiveA							= 72;
		public const int COORDS_HelpPageFiveB							= 73;
		public const int COORDS_HelpContdTitle_Page6					= 74;
		public const int COORDS_HelpPageSixA							= 75;
		public const int COORDS_HelpPageSixB							= 76;
		public const int COORDS_HelpPageSixC							= 77;
		public const int COORDS_HelpPageSevenA							= 78;
		public const int COORDS_HelpPageSevenB							= 79;
		public const int COORDS_HelpPageSevenC							= 80;
		/// <summary>
		/// One past the last coordinate id, 80.
		/// </summary>
		public const int COORDS_COUNT									= 81;
	}
}
