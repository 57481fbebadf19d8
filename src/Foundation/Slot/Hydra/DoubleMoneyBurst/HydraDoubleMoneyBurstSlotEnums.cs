/*
 * Integer constant tables shared by the double money burst classes. They cover indices into the
 * celebration position list, reel set ids, bonus state numbers, screen and transition coordinate
 * indices, and free-spin trigger bit flags. Each index table starts at 0 and ends with a COUNT or
 * Max entry one past its last index, for sizing arrays. The trigger flags are single bits that are
 * combined with bitwise OR.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst
{
	public class HydraDoubleMoneyBurstSlotCelebrationsEnums
	{
		/// <summary>
		/// These are indices into the list given to InitDoubleMoneyBurstCelebrationCoords, and the
		/// celebration code reads positions 1 to 5 from it.
		/// </summary>
		public const int POSITION_WIN_METER_RECT                    =       0;  // the rect for the win meter location
		public const int POSITION_BIG_WIN_TALLY_FONT_RECT           =       1;  // the rect for the tally meter info for font
		public const int POSITION_BIG_WIN_TALLY_METER_LEFT_RECT     =       2;  // the rect for the tally meter left big win location
		public const int POSITION_BIG_WIN_TALLY_METER_RIGHT_RECT    =       3;  // the rect for the tally meter right big win location
		public const int POSITION_BIG_WIN_START_RECT                =       4;  // the rect for the start big win location
		public const int POSITION_BIG_WIN_END_RECT                  =       5;  // the rect for the end big win location

		/// <summary>
		/// One past the last position index, so a list of this many rects covers every entry.
		/// </summary>
		public const int POSITION_COUNT                             =       6;
	}

	/// <summary>
	/// Hydra double money burst enums.
	/// </summary>
	public class HydraDoubleMoneyBurstSlotEnums
	{
		#region Hydra_Enum_Functions
		/// <summary>
		/// The reel set constants
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		/// <summary>
		/// The math class sizes ReelProbs and SavedReelProbs with this value, so GetReelProbsForSet
		/// can index only 0 (REEL_SET_MAIN) or 1 (REEL_SET_FREE).
		/// </summary>
		public const int REEL_SET_COUNT = 2; //<! used for declaring arrays of the two types of reelsets

		public const int NUM_REELS = 5;
		public const float REEL_BOUNCE_TIME = 350; // in MS

		/// <summary>
		/// The final bonus state
		/// </summary>
		public const int BONUS_BIGWIN_ANIMATION = 91;
		/// <summary>
		/// Bonus states run one after another from 91 to 100, with no gaps or repeats.
		/// </summary>
		public const int BONUS_FREE_SPINS = 92;
		public const int BONUS_TRANS_IN_A = 93;
		public const int BONUS_TRANS_IN_B = 94;
		public const int BONUS_TRANS_OUT = 95;
		public const int BONUS_RETRIGGER = 96;
		public const int BONUS_TALLY = 97;
		public const int BONUS_CLICK_TO_CONTINUE = 98;
		public const int BONUS_FIVE_OF_A_KIND = 99;
		public const int BONUS_AFTER_TRANSITION = 100;


		/// <summary>
		/// The coordinates
		/// </summary>
		public const int COORDS_TopReel_Sqaure1 = 0;
		public const int COORDS_TopReel_Sqaure2 = 1;
		public const int COORDS_TopReel_Sqaure3 = 2;
		public const int COORDS_TopReel_Sqaure4 = 3;
		public const int COORDS_BottomReel_Sqaure1 = 4;
		public const int COORDS_BottomReel_Sqaure2 = 5;
		public const int COORDS_BottomReel_Sqaure3 = 6;
		public const int COORDS_BottomReel_Sqaure4 = 7;
		public const int COORDS_Reel1 = 8;
		public const int COORDS_Reel2 = 9;
		public const int COORDS_Reel3 = 10;
		public const int COORDS_ReelFrame = 11;
		public const int COORDS_LinesTop = 12;
		public const int COORDS_LinesBottom = 13;
		public const int COORDS_BurstLinesTop = 14;
		public const int COORDS_BurstLinesBottom = 15;
		public const int COORDS_TeethTop = 16;
		public const int COORDS_TeethBottom = 17;
		public const int COORDS_CreditsMeter = 18;
		public const int COORDS_CreditsFontRect = 19;
		public const int COORDS_LineMultiplierMeter = 20;
		public const int COORDS_LineMultiplierFontRect = 21;
		public const int COORDS_TotalBetMeter = 22;
		public const int COORDS_TotalBetFontRect = 23;
		public const int COORDS_TotalBetMeterWide = 24;
		public const int COORDS_TotalBetWideFontRect = 25;
		public const int COORDS_Win = 26;
		public const int COORDS_WinFontRect = 27;
		public const int COORDS_MenuButton = 28;
		public const int COORDS_DenomButton = 29;
		public const int COORDS_ChangeDenom = 30;
		public const int COORDS_Denom = 31;
		public const int COORDS_InfoText = 32;
		public const int COORDS_MessageBarFontRect = 33;
        public const int COORDS_MessageFontRect = 34;

		public const int COORDS_BigWinTally = 35;
		public const int COORDS_BigWinFontRect = 36;
		public const int COORDS_BurstNumberTop = 37;
		public const int COORDS_BurstNumberBottom = 38;
		public const int COORDS_BurstMeterTop = 39;
		public const int COORDS_BurstMeterBottom = 40;
		public const int COORDS_DarkenBurstLinesTop = 41;
		public const int COORDS_DarkenBurstLines_Bottom = 42;
		public const int COORDS_BigWinMeter = 43;

		public const int COORDS_Retrigger = 44;
		public const int COORDS_MoreFreeSpinsFontRect = 45;
		public const int COORDS_TransitionBackGround = 46;
		public const int COORDS_HelpPage = 47;
		/// <summary>
		/// The free-spin entries from 48 to 59 repeat the win, credits, line multiplier and total
		/// bet meters of 18 to 27, then add the spins-left meter and its font rect.
		/// </summary>
		public const int COORDS_FSWin = 48;
		public const int COORDS_FSWinFontRect = 49;
		public const int COORDS_FSCreditsMeter = 50;
		public const int COORDS_FSCreditsFontRect = 51;
		public const int COORDS_FSLineMultiplierMeter = 52;
		public const int COORDS_FSLineMultiplierFontRect = 53;
		public const int COORDS_FSTotalBetMeter = 54;
		public const int COORDS_FSTotalBetFontRect = 55;
		public const int COORDS_FSTotalBetMeterWide = 56;
		public const int COORDS_FSTotalBetWideFontRect = 57;
		public const int COORDS_FSSpinsLeft = 58;
		public const int COORDS_FSSpinsLeftFontRect = 59;
		/// <summary>
		/// One past COORDS_FSSpinsLeftFontRect (59); the indices from 0 to 59 have no gaps.
		/// </summary>
		public const int COORDS_COUNT = 60;

		public const int TRANSITION_COORDS_RedBall = 0;
		public const int TRANSITION_COORDS_Message = 1;
		public const int TRANSITION_COORDS_GoldRing = 2;
		public const int TRANSITION_COORDS_TransitionSE = 3;
		public const int TRANSITION_COORDS_TransitionNW = 4;
		public const int TRANSITION_COORDS_TransitionNE = 5;
		public const int TRANSITION_COORDS_TransitionSW = 6;
		public const int TRANSITION_COORDS_CreditsWon = 7;
		public const int TRANSITION_COORDS_CreditsWonText = 8;
		public const int TRANSITION_COORDS_Line_1 = 9;
		public const int TRANSITION_COORDS_Line_2 = 10;
		public const int TRANSITION_COORDS_Line_3 = 11;
		public const int TRANSITION_COORDS_Line_4 = 12;
		public const int TRANSITION_COORDS_Line_5 = 13;
		public const int TRANSITION_COORDS_Line_6 = 14;
		public const int TRANSITION_COORDS_Line_7 = 15;
		/// <summary>
		/// One past TRANSITION_COORDS_Line_7 (15); the seven line entries take indices 9 to 15.
		/// </summary>
		public const int TRANSITION_COORDS_Max = 16;

		// Trigger flags
		public const int NOT_TRIGGERED = 0;
		/// <summary>
		/// The three base flags are bits 0, 1 and 2 (values 1, 2 and 4), so the combinations below
		/// come to 3, 5, 6 and 7, and each part of a trigger value can be tested with a bitwise
		/// AND.
		/// </summary>
		public const int TOP_SUBREELS_TRIGGERED = (1 << 0);
		public const int BOTTOM_SUBREELS_TRIGGERED = (1 << 1);
		public const int THREE_SYMBOLS_TRIGGERED = (1 << 2);
		public const int BOTH_SUBREELS_TRIGGERED = TOP_SUBREELS_TRIGGERED | BOTTOM_SUBREELS_TRIGGERED;
		public const int TOP_SUBREELS_AND_SYMBOLS_TRIGGERED = TOP_SUBREELS_TRIGGERED | THREE_SYMBOLS_TRIGGERED;
		public const int BOTTOM_SUBREELS_AND_SYMBOLS_TRIGGERED = BOTTOM_SUBREELS_TRIGGERED | THREE_SYMBOLS_TRIGGERED;
		public const int BOTH_SUBREELS_AND_SYMBOLS_TRIGGERED = BOTTOM_SUBREELS_TRIGGERED | TOP_SUBREELS_TRIGGERED | THREE_SYMBOLS_TRIGGERED;
		#endregion
	}
}
