/*
 * Holds integer identifiers for the game's symbols and for a table of screen coordinate entries,
 * with no logic of its own. Each group runs without gaps from zero and ends with a count constant
 * equal to the number of ids before it, so adding an entry means taking the next value and raising
 * that count.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.NileLotus
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class
    NileLotusSlotEnums
    {
        /// <summary>
        /// Symbol ids run from 0 to 13 with no gaps, so a new symbol needs the next free value and
        /// SYMBOL_COUNT raised by one.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_LADY = 1;
        public const int SYMBOL_ROWING = 2;
        public const int SYMBOL_RING = 3;
        public const int SYMBOL_FRUIT = 4;
        public const int SYMBOL_HIPPO = 5;
        public const int SYMBOL_BIRD = 6;
        public const int SYMBOL_FLOWER = 7;
        public const int SYMBOL_PADDLE = 8;
        public const int SYMBOL_ACE = 9;
        public const int SYMBOL_KING = 10;
        public const int SYMBOL_QUEEN = 11;
        public const int SYMBOL_JACK = 12;
        public const int SYMBOL_BONUS = 13;
        /// <summary>
        /// Equals the number of symbol ids (14, for 0 to 13) and is not a symbol itself; a table
        /// sized with it has one slot per id.
        /// </summary>
        public const int SYMBOL_COUNT = 14;

        /// <summary>
        /// Coordinate indices form a second run from 0 to 65, separate from the symbol ids, so the
        /// same number can mean a symbol or a coordinate entry depending on which group the caller
        /// uses.
        /// </summary>
        public const int COORDS_FSBackground           = 0;
        public const int COORDS_BaseBackground         = 1;
        public const int COORDS_Glitter                = 2;
        public const int COORDS_FSCreditsMeter         = 3;
        public const int COORDS_FSSpinsLeft            = 4;
        public const int COORDS_FSTotalBetMeterWide    = 5;
        public const int COORDS_FSTotalBetWideFontRect = 6;
        public const int COORDS_FSCreditsFontRect      = 7;
        public const int COORDS_FSSpinsLeftFontRect    = 8;
        public const int COORDS_MenuButton             = 9;
        public const int COORDS_DenomButton            = 10;
        public const int COORDS_ChangeDenom            = 11;
        public const int COORDS_Denom                  = 12;
        public const int COORDS_BaseCreditsMeter       = 13;
        public const int COORDS_BaseTotalBetMeterWide     = 14;
        public const int COORDS_BaseTotalBetWideFontRect  = 15;
        public const int COORDS_BaseCreditsFontRect       = 16;
        /// <summary>
        /// The six info text entries occupy 17 to 22 in order, so entry n is COORDS_InfoText_01
        /// plus n minus 1; for example, the fourth is 17 + 3 = 20.
        /// </summary>
        public const int COORDS_InfoText_01 = 17;
        public const int COORDS_InfoText_02 = 18;
        public const int COORDS_InfoText_03 = 19;
        public const int COORDS_InfoText_04 = 20;
        public const int COORDS_InfoText_05 = 21;
        public const int COORDS_InfoText_06 = 22;
        public const int COORDS_Win               = 23;
        public const int COORDS_MessageBarFontRect = 24;
        public const int COORDS_MessageFontRectTop = 25;
        public const int COORDS_BigWinTally        = 26;
        public const int COORDS_BigWinFontRect     = 27;
        public const int COORDS_WinFontRect        = 28;
        public const int COORDS_ReelFrame          = 29;
        /// <summary>
        /// From 30 to 39 the bottom and top variants alternate in pairs, bottom first; the darken
        /// pair at 40 and 41 reverses that order, with top first.
        /// </summary>
        public const int COORDS_LinesBottom            = 30;
        public const int COORDS_LinesTop               = 31;
        public const int COORDS_BurstNumberBottom      = 32;
        public const int COORDS_BurstNumberTop         = 33;
        public const int COORDS_BurstMeterBottom       = 34;
        public const int COORDS_BurstMeterTop          = 35;
        public const int COORDS_TeethBottom            = 36;
        public const int COORDS_TeethTop               = 37;
        public const int COORDS_BurstLinesBottom       = 38;
        public const int COORDS_BurstLinesTop          = 39;
        public const int COORDS_DarkenBurstLinesTop      = 40;
        public const int COORDS_DarkenBurstLinesBottom   = 41;
        /// <summary>
        /// The four top squares take 42 to 45 and the four bottom squares take 46 to 49, so each
        /// bottom square's index is its matching top square's index plus four.
        /// </summary>
        public const int COORDS_TopReel_Sqaure1        = 42;
        public const int COORDS_TopReel_Sqaure2        = 43;
        public const int COORDS_TopReel_Sqaure3        = 44;
        public const int COORDS_TopReel_Sqaure4        = 45;
        public const int COORDS_BottomReel_Sqaure1     = 46;
        public const int COORDS_BottomReel_Sqaure2     = 47;
        public const int COORDS_BottomReel_Sqaure3     = 48;
        public const int COORDS_BottomReel_Sqaure4     = 49;
        /// <summary>
        /// The three reels sit at 50, 51 and 52 in reel order.
        /// </summary>
        public const int COORDS_Reel1                  = 50;
        public const int COORDS_Reel2                  = 51;
        public const int COORDS_Reel3                  = 52;
        public const int COORDS_SampleSymbol_125x94    = 53;
        public const int COORDS_BigWinTallyStart     = 54;
        public const int COORDS_BigWinScaled         = 55;
        public const int COORDS_BigWinMeter         = 56;
        public const int COORDS_Retrigger           = 57;
        public const int COORDS_MoreFreeSpinsFontRect    = 58;
        public const int COORDS_TransitionBackground     = 59;
        public const int COORDS_HelpScreen01           = 60;
        public const int COORDS_PreviousButton         = 61;
        public const int COORDS_ReturnToGameButton     = 62;
        public const int COORDS_NextButton             = 63;
        public const int COORDS_ExtendedBorderLeft     = 64;
        public const int COORDS_ExtendedBorderRight    = 65;
        
        /// <summary>
        /// One past the last index, COORDS_ExtendedBorderRight at 65; a new entry would take 66 and
        /// raise this value to 67.
        /// </summary>
        public const int COORDS_COUNT                  = 66;
    }
}
