/*
 * Carries a snapshot of the slot's betting and meter state (lines, bets, credits, wins, free
 * spins, input and spin flags, a message and a payline count) as a DASH_INFO event for listeners
 * to read. Both constructors tag the event with DASH_INFO and copy their arguments into public
 * fields. They differ only in how the payline count and free-spin count are set. ToString formats
 * every field on several lines for logging.
 */
namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// An event that sends information from the slot to the onscreen dash
    /// buttons and/or meters.
    /// </summary>
    public class SlotEventDashInfo : SlotEvent
    {
        public long linesSelected;
        public long betPerLine;
        public long totalBetAmount;
        public long creditsInMachine;
        public long creditsWon;
        /// <summary>
        /// Nullable. The second constructor stores null here for a feature-based free spin, while
        /// the first constructor always stores a number.
        /// </summary>
        public int? numberOfFreeSpins;
        public bool buttonInputEnabled;
        public bool drawingDash;
        public bool hothotEnabled;
        public bool canSpin;
        public bool allowHelpScreen;
        public string message;
        public bool slotIsSpinning;
        /// <summary>
        /// Zero when built by the first constructor; otherwise it is the paylineCount passed to the
        /// second.
        /// </summary>
        public int numberOfPaylines;

        /// <summary>
        /// Don't use this constructor.
        /// </summary>
        public SlotEventDashInfo(long linesSelected,
		                         long betPerLine,
		                         long totalBetAmount,
		                         long creditsInMachine,
		                         long creditsWon,
		                         int numberOfFreeSpins,
		                         bool buttonInputEnabled,
		                         bool drawingDash,
		                         bool hothotEnabled,
		                         string message,
		                         bool canSpin,
		                         bool allowHelpScreen,
		                         bool slotIsSpinning)
		{
	        // Tags the event so the dispatcher routes it to the handlers registered for DASH_INFO.
	        eventType = SlotEventTypes.DASH_INFO;
	        this.linesSelected = linesSelected;
	        this.betPerLine = betPerLine;
	        this.totalBetAmount = totalBetAmount;
	        this.creditsInMachine = creditsInMachine;
	        this.creditsWon = creditsWon;
	        // The int argument is widened into the nullable field, so this constructor never
	        // leaves it null.
	        this.numberOfFreeSpins = numberOfFreeSpins;
	        this.buttonInputEnabled = buttonInputEnabled;
	        this.drawingDash = drawingDash;
	        this.hothotEnabled = hothotEnabled;
	        this.message = message;
	        this.canSpin = canSpin;
	        this.allowHelpScreen = allowHelpScreen;
	        this.slotIsSpinning = slotIsSpinning;
            // This constructor takes no payline count, so readers see 0 here.
            numberOfPaylines = 0;
        }
       

        /// <summary>
        /// Makes a new dash info event with the payline value set.
        /// </summary>
        public SlotEventDashInfo(long linesSelected,
		                         long betPerLine,
		                         long totalBetAmount,
		                         long creditsInMachine,
		                         long creditsWon,
		                         int numberOfFreeSpins,
		                         bool buttonInputEnabled,
		                         bool drawingDash,
		                         bool hothotEnabled,
		                         string message,
		                         bool canSpin,
		                         bool allowHelpScreen,
		                         bool slotIsSpinning,
                                 int paylineCount,
                                 bool isFeatureBasedFreeSpin = false)
        {
	        eventType = SlotEventTypes.DASH_INFO;
	        this.linesSelected = linesSelected;
	        this.betPerLine = betPerLine;
	        this.totalBetAmount = totalBetAmount;
	        this.creditsInMachine = creditsInMachine;
	        this.creditsWon = creditsWon;
	        this.buttonInputEnabled = buttonInputEnabled;
	        this.drawingDash = drawingDash;
	        this.hothotEnabled = hothotEnabled;
	        this.message = message;
	        this.canSpin = canSpin;
	        this.allowHelpScreen = allowHelpScreen;
	        this.slotIsSpinning = slotIsSpinning;
            numberOfPaylines = paylineCount;
            // A feature-based free spin stores null instead of the passed count. For example,
            // numberOfFreeSpins 5 with isFeatureBasedFreeSpin true yields null, while the default
            // false keeps 5.
            if (isFeatureBasedFreeSpin)
            {
                this.numberOfFreeSpins = null;
            }
            else 
            {
                this.numberOfFreeSpins = numberOfFreeSpins;
            }
        }

        public override string ToString()
        {
            // A null numberOfFreeSpins prints as an empty value and a null message is replaced by
            // an empty string, so both can be logged when absent. Placeholder {8} is labelled HHSR
            // but prints hothotEnabled.
            return string.Format("SlotEventDashInfo Lines Selected: {0}, Bet Per Line: {1}, Total Bet Amount: {2}, " +
                "\nCredits In Machine: {3}, Credits Won: {4}, Number of Free Spins: {5}, Button Input Enabled: {6}, " +
                "\nDrawing Dash: {7}, HHSR Enabled: {8}, Can Spin: {9}, Allow Help Screen: {10}, Message: {11}, Slot Is Spinning: {12}, " +
                "\nNumber of Paylines: {13}",
                linesSelected.ToString(),
                betPerLine.ToString(),
                totalBetAmount.ToString(),
                creditsInMachine.ToString(),
                creditsWon.ToString(),
                numberOfFreeSpins.ToString(),
                buttonInputEnabled.ToString(),
                drawingDash.ToString(),
                hothotEnabled.ToString(),
                canSpin.ToString(),
                allowHelpScreen.ToString(),
                message != null ? message.ToString() : string.Empty,
                slotIsSpinning.ToString(),
                numberOfPaylines.ToString());
        }
    }
}
