namespace RENNOTIA.Foundation.Slot.Hydra.Cascading.ExplodingPays
{
    /// <summary>
    /// Every value here is an array position, so renumbering an existing constant changes which
    /// slot every reader uses.
    /// </summary>
    public class HydraExplodingPaysSlotEnums
    {
        //the reelset that must be used to draw the game, these act as i32 offsets into the reelset array
        public const int REELSET_MAIN = 0;
        public const int REELSET_FREE = 1;
        /// <summary>
        /// This is one past the last reelset index, so an array sized by it holds exactly the main
        /// and free reelsets; adding a reelset means raising it.
        /// </summary>
        public const int REELSET_COUNT = 2;

        //different indexes for our bonus games and other parts of the array
        public const int BONUS_EXPLODING_PAYS = 0;
        public const int BONUS_FINAL_PAYOUT = 1;

        //states used for the explosion bonus's array's and overall
        public const int STATE_UNSEARCHED = 0;
        public const int STATE_SEARCHED_NO_MATCH = 1;
        public const int STATE_SEARCHED_MATCH = 2;

        //this is exposed so that we can pass a state into the current bonus to continue from
        public const int EXPLOSION_BONUS_STATE_INIT = 0;
        /// <summary>
        /// These states run 0 to 5 with END as the highest value, so any new state placed before
        /// END shifts END upward.
        /// </summary>
        public const int EXPLOSION_BONUS_STATE_NORMAL_PAYS = 1;
        public const int EXPLOSION_BONUS_STATE_WILDS = 2;
        public const int EXPLOSION_BONUS_STATE_WATERMARKS = 3;
        public const int EXPLOSION_BONUS_STATE_MANUAL_DESTRUCTION = 4;
        public const int EXPLOSION_BONUS_STATE_END = 5;

        //these are the places that we're going to index our modifiers into
        public const int REEL_MODIFIER = 0;
        public const int ROW_MODIFIER = 1;

        //this is the watermark that's currently being put onto the reels,
        //we don't want to tie this too specifically to games that need it
        //so it's going to have to bubble up to us mostly
        public const int WATERMARK_STYLE_X = 0;
        public const int WATERMARK_STYLE_CROSS = 1;
        public const int WATERMARK_STYLE_SQUARE = 2;

        //these are the coordinate indexes that we can use
        //all coordinates are included even if they're not used just in case we want to introduce
        //a variable into it in the future.

        //this is in the game rules file so we're pretty confident this is the proper order of coordinates
        //for each one here, we're looking for a paired-to-the-game name, like "CreditsMeter"
        public const int COORDS_PayPerSymbolMeter = 0;
        /// <summary>
        /// These indexes run from 0 without gaps, so inserting or swapping an entry moves every
        /// later layout area.
        /// </summary>
        public const int COORDS_PayPerSymbolFontRect = 1;
        public const int COORDS_ReelTint = 2;
        public const int COORDS_YouAre = 3;
        public const int COORDS_CreditsWon = 4;
        public const int COORDS_CelebrationWordFontRect = 5;
        public const int COORDS_CreditsWonFontRect = 6;
        public const int COORDS_BigWinLevel1_4 = 7;
        public const int COORDS_FSRemainingMeter = 8;
        public const int COORDS_FSPlayedMeter = 9;
        public const int COORDS_TotalBetMeter = 10;
        public const int COORDS_WinMeter = 11;
        public const int COORDS_CreditsMeter = 12;
        public const int COORDS_HelpButton = 13;
        public const int COORDS_WinFontRect = 14;
        public const int COORDS_FSRemainingFontRect = 15;
        public const int COORDS_FSPlayedFontRect = 16;
        public const int COORDS_CreditsFontRect = 17;
        public const int COORDS_TotalBetFontRect = 18;
        public const int COORDS_BonusGuarantee = 19;
        public const int COORDS_HelpPage = 20;
        public const int COORDS_ReturnToGameButton = 21;
        public const int COORDS_NextButton = 22;
        /// <summary>
        /// PreviousButton is 23, so COORDS_COUNT must be 24; a new area would take 24 and raise the
        /// count to 25.
        /// </summary>
        public const int COORDS_PreviousButton = 23;

        /// <summary>
        /// Always kept at the end, which is how many numbers we have available
        /// </summary>
        public const int COORDS_COUNT = 24;
    }
}
