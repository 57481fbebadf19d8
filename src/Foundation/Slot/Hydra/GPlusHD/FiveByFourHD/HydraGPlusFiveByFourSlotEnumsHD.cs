/*
 * Integer constants for the G+ 5x4 HD game: sub-states of the touch-to-start sequence, celebration
 * slot indices, and indices into a coordinate table. Each group counts up from 0 and ends with a
 * COUNT entry equal to the number of entries before it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD.FiveByFourHD
{
    public class HydraGPlusFiveByFourSlotEnumsHD
    {
        /// <summary>
        /// The sub-states step in order: initial, waiting for the click, clicked, then end.
        /// </summary>
        public const int SUB_STATE_INITIAL = 0;
        public const int SUB_STATE_CLICK_TO_START_WAIT = 1;
        public const int SUB_STATE_CLICK_TO_START_CLICKED = 2;
        public const int SUB_STATE_CLICK_TO_START_END = 3;
        public const int CELEBRATION_BIG_WIN = 0;
        public const int CELEBRATION_SUPER_BIG_WIN = 1;
        public const int CELEBRATION_MEGA_BIG_WIN = 2;
        /// <summary>
        /// Indices 3 to 7 name rects for win meters and countups rather than celebration types, but
        /// they share the same index range.
        /// </summary>
        public const int CELEBRATION_WIN_METER_RECT = 3;
        public const int CELEBRATION_FS_WIN_METER_RECT = 4;
        public const int CELEBRATION_BIG_WIN_COUNTUP_RECT = 5;
        public const int CELEBRATION_SUPER_BIG_WIN_COUNTUP_RECT = 6;
        public const int CELEBRATION_MEGA_BIG_WIN_COUNTUP_RECT = 7;
        public const int CELEBRATION_COUNT = 8;
        /// <summary>
        /// Adding a coordinate index means raising COORDS_COUNT so it stays one past the last
        /// entry.
        /// </summary>
        public const int COORDS_ReelFrame = 0;
        public const int COORDS_Reel1 = 1;
        public const int COORDS_Reel2 = 2;
        public const int COORDS_Reel3 = 3;
        public const int COORDS_Reel4 = 4;
        public const int COORDS_Reel5 = 5;
        public const int COORDS_SampleSymbol = 6;
        public const int COORDS_CreditsWon = 7;
        public const int COORDS_CreditsWonFontRect = 8;
        public const int COORDS_BigWin = 9;
        public const int COORDS_BigWinFontRect = 10;
        public const int COORDS_MegaBigWin = 11;
        public const int COORDS_MegaBigWinFontRect = 12;
        public const int COORDS_SuperBigWin = 13;
        public const int COORDS_SuperBigWinFontRect = 14;
        public const int COORDS_FreeSpins = 15;
        public const int COORDS_FSAwardedFontRect = 16;
        public const int COORDS_Awarded = 17;
        public const int COORDS_WinsDoubled = 18;
        public const int COORDS_TouchToStart = 19;
        public const int COORDS_Retrigger = 20;
        public const int COORDS_FOAK = 21;
        public const int COORDS_FOAKNumber = 22;
        public const int COORDS_COUNT = 23;
    }
}
