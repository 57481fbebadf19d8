/*
 * Defines integer constants that index tables for the five-by-four slot: sub-states of an outcome
 * display, celebration art and meter rectangles, and touch areas and layout rectangles. Each group
 * counts up from zero without gaps, and each COUNT constant equals the number of entries before
 * it, so it fits as an array length.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByFour
{
using UnityEngine;
using Fabric.Core.Graphics;
using Fabric.Core.Math;
using RENNOTIA.Foundation.Slot;

//
//This class defines all the enums that is being used by HydraGPlusFiveByFourSlot 
//and some other classes
//

public class HydraGPlusFiveByFourSlotEnums
{
	/// <summary>
	/// Holds no state; every member is a const, so callers read them through the class name.
	/// </summary>
	public HydraGPlusFiveByFourSlotEnums () {}
	
	
    // PlayOutcomeForDisplay sub-states
    public const int       SUB_STATE_INITIAL                    = 0;
    /// <summary>
    /// The click-to-start steps ascend from 1 to 3 after the initial state 0.
    /// </summary>
    public const int       SUB_STATE_CLICK_TO_START_WAIT        = 1;
    public const int       SUB_STATE_CLICK_TO_START_CLICKED     = 2;
    public const int       SUB_STATE_CLICK_TO_START_END         = 3;
	
	//	Countup positions array
	public const int		CELEBRATION_BIG_WIN						= 0;
	/// <summary>
	/// Indices 0 to 2 name the three win levels, and each level's countup rectangle sits five past
	/// it, so BIG_WIN 0 maps to 5 and MEGA_BIG_WIN 2 maps to 7.
	/// </summary>
	public const int		CELEBRATION_SUPER_BIG_WIN				= 1;
	public const int		CELEBRATION_MEGA_BIG_WIN				= 2;
	public const int		CELEBRATION_WIN_METER_RECT				= 3;
	public const int		CELEBRATION_FS_WIN_METER_RECT			= 4;
	public const int		CELEBRATION_BIG_WIN_COUNTUP_RECT		= 5;
	public const int		CELEBRATION_SUPER_BIG_WIN_COUNTUP_RECT	= 6;
	public const int		CELEBRATION_MEGA_BIG_WIN_COUNTUP_RECT	= 7;
	/// <summary>
	/// Eight entries, 0 through 7; a new entry takes 8 and this value rises by one.
	/// </summary>
	public const int		CELEBRATION_COUNT						= 8;
	
	// Indices for clickable touch input areas
	public const int       COORDS_MenuButtonOnClick									= 0;
    /// <summary>
    /// Indices 0 to 5 name touch areas, and layout rectangles continue from 6 in the same
    /// numbering.
    /// </summary>
    public const int       COORDS_DenomButtonOnClick								= 1;
    public const int       COORDS_BetDownArrowOnClick								= 2;
    public const int       COORDS_BetUpArrowOnClick									= 3;
    public const int       COORDS_WinMeterFX										 = 4; 
    public const int       COORDS_WinMeterText									   = 5; 
	
	// PhantomRects for 5 x 4 slot games
	public const int      COORDS_Denoms												= 6; 
    public const int      COORDS_FSRemainingFontRect								   = 7;
    public const int      COORDS_MessageBarFontRect									= 8;
    public const int      COORDS_CreditsFontRect									= 9;
    public const int      COORDS_BetFontRect										= 10;
    public const int      COORDS_WinFontRect										= 11;
    /// <summary>
    /// Reels are consecutive, so reel n is COORDS_Reel1 + n - 1; reel 3 gives 12 + 2 = 14.
    /// </summary>
    public const int      COORDS_Reel1												= 12;
    public const int      COORDS_Reel2												= 13;
    public const int      COORDS_Reel3												= 14;
    public const int      COORDS_Reel4												= 15;
    public const int      COORDS_Reel5												= 16;
	public const int      COORDS_Symbol_142x116										= 17;
	public const int		COORDS_BigWin												= 18;
	/// <summary>
	/// Each win panel's font rectangle directly follows its panel, as with 18 and 19, 22 and 23,
	/// and 36 and 37.
	/// </summary>
	public const int		COORDS_BigWin_FontRect										= 19;
	public const int		COORDS_SuperBigWin											= 20;
	public const int		COORDS_SuperBigWin_FontRect									= 21;
	public const int		COORDS_MegaBigWin											= 22;
	public const int		COORDS_MegaBigWin_FontRect									= 23;
	public const int		COORDS_CreditsWonPanel										= 24;
	public const int		COORDS_CreditsWon_FontRect									= 25;
	public const int		COORDS_FiveOfAKindSingle									= 26;
	public const int		COORDS_FiveOfAKindPlural									= 27;
	public const int		COORDS_FiveOfAKindNumbers									= 28;
	public const int		COORDS_Retrigger											= 29;
	public const int		COORDS_StartBonusButton										= 30;
	public const int		COORDS_FreeSpinsText										= 31;
	public const int		COORDS_AwardedText											= 32;
	public const int		COORDS_AllWinsDoubled										= 33;
	public const int		COORDS_StartBonusButtonWithAltText							= 34;
	public const int		COORDS_AllWinsDoubledAlt									= 35;
	public const int		COORDS_FreeSpinsAwarded										= 36;
	public const int		COORDS_FreeSpinsAwarded_FontRect							= 37;
	public const int		COORDS_HelpScreens											= 38;
	public const int		COORDS_HelpInterface										= 39;
	public const int		COORDS_ReturnToGameMO										= 40;
	public const int		COORDS_NextMO												= 41;
	public const int		COORDS_PrevMO												= 42;
	/// <summary>
	/// 43 entries, 0 through 42; a new coordinate takes 43 and this value rises by one.
	/// </summary>
	public const int		COORDS_COUNT												= 43;
	
}//End of HydraGPlusFiveByFourSlotEnums class
}
