/*
 * Integer constants shared by this game's classes. The SUB_STATE values 0-3 step through the
 * click-to-start flow. The COORDS values are positions in the standard coordinate table, and the
 * COORDS_HD values are positions in a separate HD table. The two sets reuse the same numbers, so
 * an index from one set means a different entry in the other and the sets must not be mixed.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree
{
	public class HydraGPlusFiveByThreeSlotEnums
	{
		/// <summary>
		/// Sub-states in flow order: initial, waiting for the click, clicked, finished.
		/// </summary>
		public const int SUB_STATE_INITIAL = 0;
		public const int SUB_STATE_CLICK_TO_START_WAIT	= 1;
		public const int SUB_STATE_CLICK_TO_START_CLICKED	= 2;
		public const int SUB_STATE_CLICK_TO_START_END	= 3;
		
		public const int COORDS_960x600Reelplate = 0;
		public const int COORDS_800x600Reelplate = 1;

		public const int COORDS_MenuHelpButton = 2;
		public const int COORDS_ChangeDenomButton = 3;
		public const int COORDS_Denoms = 4;
		public const int COORDS_BetDownArrow = 5;
		public const int COORDS_BetUpArrow = 6;
		public const int COORDS_BaseGameCredits_FontRect = 7;
		public const int COORDS_BaseGameBet_FontRect = 8;
		public const int COORDS_BaseGameWin_FontRect = 9;
		public const int COORDS_BaseGameMessage_FontRect = 10;
		public const int COORDS_FreeSpinsCredits_FontRect = 11;
		public const int COORDS_FreeSpinsBet_FontRect = 12;
		public const int COORDS_FreeSpinsWin_FontRect = 13;
		public const int COORDS_FreeSpinsMessage_FontRect = 14;
		public const int COORDS_FreeSpinsRemaining_FontRect = 15;
		
		/// <summary>
		/// The reels are numbered in reverse here, so Reel5 comes first at 16 and Reel1 last at 20,
		/// unlike the HD set.
		/// </summary>
		public const int COORDS_Reel5 = 16;
		public const int COORDS_Reel4 = 17;
		public const int COORDS_Reel3 = 18;
		public const int COORDS_Reel2 = 19;
		public const int COORDS_Reel1 = 20;

		public const int COORDS_Symbol_142x130 = 21;
		
		public const int COORDS_WinMeterFX_BaseGame = 22;
		public const int COORDS_WinMeterText_BaseGame = 23;
		public const int COORDS_WinMeterFX_FreeSpins = 24;
		public const int COORDS_WinMeterText_FreeSpins = 25;
		
		public const int COORDS_BigWinPanel = 26;
		public const int COORDS_BigWinText = 27;
		public const int COORDS_BigWin_FontRect = 28;
		
		public const int COORDS_StartBonusButton = 29;
		public const int COORDS_FiveOfAKind = 30;
		public const int COORDS_Retrigger = 31;
		
		public const int COORDS_HelpInterface = 32;
		
		public const int COORDS_ReturnToGameMO = 33;
		public const int COORDS_NextMO = 34;
		public const int COORDS_PrevMO = 35;
		
		/// <summary>
		/// Equals the last standard index plus one; a new entry needs this count raised to match.
		/// </summary>
		public const int COORDS_COUNT = 36;
		
		
		/// <summary>
		/// HD indices restart at 0 and run in reel order, Reel1 through Reel5 at 1-5.
		/// </summary>
		public const int COORDS_HD_ReelFrame = 0;
		public const int COORDS_HD_Reel1 = 1;
		public const int COORDS_HD_Reel2 = 2;
		public const int COORDS_HD_Reel3 = 3;
		public const int COORDS_HD_Reel4 = 4;
		public const int COORDS_HD_Reel5 = 5;
		public const int COORDS_HD_SampleSymbol = 6;
		public const int COORDS_HD_TouchToStart = 7;
		public const int COORDS_HD_BigWinPanel = 8;
		public const int COORDS_HD_BigWinText = 9;
		public const int COORDS_HD_Retrigger = 10;
		public const int COORDS_HD_BigWinFontRect = 11;

		/// <summary>
		/// Equals the last HD index plus one and must grow with any new HD entry.
		/// </summary>
		public const int COORDS_HD_COUNT = 12;

	}
}
