/*
 * Holds the integer constants the double money burst game shares: reel set indexes, bonus state
 * IDs, indexes into coordinate lists and trigger flags for the transition messages. Each COUNT or
 * Max value equals the number of indexes listed before it, so an array of that length fits every
 * index.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurstHD
{
    public class HydraDoubleMoneyBurstSlotEnumsHD
    {
        /// <summary>
        /// Reel set indexes. REEL_SET_COUNT matches the two slots the math class allocates for its
        /// reel probability tables.
        /// </summary>
        public const int REEL_SET_MAIN	= 0;
        public const int REEL_SET_FREE	= 1;
        public const int REEL_SET_COUNT	= 2;
        public const int NUM_REELS		= 5;

        public const float REEL_BOUNCE_TIME = 350f;
        
        /// <summary>
        /// Bonus state IDs are distinct values from 91 to 100, so a new one needs a value not
        /// already in use.
        /// </summary>
        public const int BONUS_BIGWIN_ANIMATION				= 91;
        
        public const int BONUS_FREE_SPINS					= 92;
        public const int BONUS_TRANS_IN_A					= 93;
        public const int BONUS_TRANS_IN_B					= 94;
        public const int BONUS_TRANS_OUT					= 95;
        public const int BONUS_RETRIGGER					= 96;
        public const int BONUS_TALLY						= 97;
        public const int BONUS_CLICK_TO_CONTINUE			= 98;
        public const int BONUS_FIVE_OF_A_KIND				= 99;
        
        public const int BONUS_AFTER_TRANSITION				= 100;
        
        /// <summary>
        /// Indexes into the game's coordinate list, from 0 to 34. COORDS_COUNT is one past the last
        /// index.
        /// </summary>
        public const int COORDS_ReelplateFS                 = 0;
        public const int COORDS_Reelplate                   = 1;
        public const int COORDS_ReelFrame                   = 2;
        public const int COORDS_BurstLinesBottom            = 3;
        public const int COORDS_BurstLinesTop               = 4;
        public const int COORDS_DarkenBurstLines_Top        = 5;
        public const int COORDS_DarkenBurstLines_Bottom     = 6;
        public const int COORDS_TeethTop                    = 7;
        public const int COORDS_TeethBottom                 = 8;
        public const int COORDS_TopReel_Sqaure1             = 9;
        public const int COORDS_TopReel_Sqaure2             = 10;
        public const int COORDS_TopReel_Sqaure3             = 11;
        public const int COORDS_TopReel_Sqaure4             = 12;
        public const int COORDS_BottomReel_Sqaure1          = 13;
        public const int COORDS_BottomReel_Sqaure2          = 14;
        public const int COORDS_BottomReel_Sqaure3          = 15;
        public const int COORDS_BottomReel_Sqaure4          = 16;
        public const int COORDS_JumboRect1                  = 17;
        public const int COORDS_JumboRect2                  = 18;
        public const int COORDS_JumboRect3                  = 19;
        public const int COORDS_JumboRect4                  = 20;
        public const int COORDS_Reel1                       = 21;
        public const int COORDS_Reel2                       = 22;
        public const int COORDS_Reel3                       = 23;
        public const int COORDS_SampleSymbol                = 24;
        public const int COORDS_WinFontRect                 = 25;
        public const int COORDS_MessageBarFontRect          = 26;
        public const int COORDS_MessageFontRect             = 27;
        public const int COORDS_Infotext                    = 28;
        public const int COORDS_TransitionBackground        = 29;
        public const int COORDS_TransitionMessage           = 30;
        public const int COORDS_TallyFontRect               = 31;
        public const int COORDS_TransMessageBigScale120percent  = 32;
        public const int COORDS_TransMessage1SetScale70percent  = 33;
        public const int COORDS_TransMessageBothSetsScale60percent  = 34;
        public const int COORDS_COUNT                       = 35;
        
        /// <summary>
        /// A separate index space for transition coordinates that starts again at 0.
        /// </summary>
        public const int TRANSITION_COORDS_RedBall		    = 0;
        public const int TRANSITION_COORDS_Message		    = 1;
        public const int TRANSITION_COORDS_GoldRing		    = 2;
        public const int TRANSITION_COORDS_TransitionSE	    = 3;
        public const int TRANSITION_COORDS_TransitionNW	    = 4;
        public const int TRANSITION_COORDS_TransitionNE	    = 5;
        public const int TRANSITION_COORDS_TransitionSW	    = 6;
        public const int TRANSITION_COORDS_CreditsWon		= 7;
        public const int TRANSITION_COORDS_CreditsWonText	= 8;
        
        public const int TRANSITION_COORDS_Line_1		    = 9;
        public const int TRANSITION_COORDS_Line_2		    = 10;
        public const int TRANSITION_COORDS_Line_3		    = 11;
        public const int TRANSITION_COORDS_Line_4		    = 12;
        public const int TRANSITION_COORDS_Line_5		    = 13;
        public const int TRANSITION_COORDS_Line_6		    = 14;
        public const int TRANSITION_COORDS_Line_7		    = 15;
        
        /// <summary>
        /// One past TRANSITION_COORDS_Line_7, so an array of this length holds every transition
        /// coordinate.
        /// </summary>
        public const int TRANSITION_COORDS_Max		        = 16;
        
        //Bitfield values to activate the various dbm transition messages
        public const int NOT_TRIGGERED                      = 0;
        /// <summary>
        /// The single flags are 1, 2 and 4, and each combined value is their bitwise OR. Top with
        /// bottom gives 1 | 2 = 3, top with three symbols gives 1 | 4 = 5, bottom with three
        /// symbols gives 2 | 4 = 6, and all three give 7. Testing (value &amp;
        /// THREE_SYMBOLS_TRIGGERED) != 0 picks out the symbol trigger from any of these.
        /// </summary>
        public const int TOP_SUBREELS_TRIGGERED             = 1;
        public const int BOTTOM_SUBREELS_TRIGGERED          = 2;
        public const int THREE_SYMBOLS_TRIGGERED            = 4;
        public const int BOTH_SUBREELS_TRIGGERED            = 3;
        public const int TOP_SUBREELS_AND_SYMBOLS_TRIGGERED = 5;
        public const int BOTTOM_SUBREELS_AND_SYMBOLS_TRIGGERED = 6;
        public const int BOTH_SUBREELS_AND_SYMBOLS_TRIGGERED   = 7;
        
    }
}
