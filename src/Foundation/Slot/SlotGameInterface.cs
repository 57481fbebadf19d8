/*
 * Keeps a slot game's dashboard state in step with the game by turning player commands into
 * dispatcher events and folding incoming game events back into properties and messages. Commands
 * such as betting, help pages, cash-out and spinning go out through SlotEventDispatcher, and the
 * vetoable ones let other listeners refuse them. Incoming events reach the Handle methods only
 * after a derived class calls AddSlotEventListeners, and Deinit must remove the same delegates.
 * Auto-spin is a loop across calls: ContinueAutoSpinning requests one spin, and each later
 * ENABLE_INPUT while auto-spinning requests the next. Win totals, the denomination and the
 * previous dashboard flags are kept in fields that these handlers share.
 */
namespace RENNOTIA.Foundation.Slot
{
	// Derived classes are the foundation's external interface; this gives us
	//	a central place to declare inheritable functions that "foundation users"
	//	are expected to interface with.

	// The foundation is not expected to modify the interface classes in any
	//	fashion (interface, variable, etc.).

	public abstract class SlotGameInterface
		: ISlotGameDashboard
	{
		/// <summary>
		/// Per-orientation fractions compared against the dashboard fractions in
		/// SetDrawRegionGivenDashboardPercentages; while neither dashboard part exceeds its
		/// baseline, the draw region is left untouched.
		/// </summary>
		protected const float LANDSCAPE_DASHBOARD_TOP_BASELINE_PERCENTAGE = 65f / 1040f;
		protected const float LANDSCAPE_DASHBOARD_BOTTOM_BASELINE_PERCENTAGE = 0.13368055f;

		protected const float PORTRAIT_DASHBOARD_TOP_BASELINE_PERCENTAGE = 0.083333336f;
		protected const float PORTRAIT_DASHBOARD_BOTTOM_BASELINE_PERCENTAGE = 200f / 1600f;

		/// <summary>
		/// Set only by HandleDenomChanged and cast to SlotMachineDenominations when amounts are
		/// formatted; InsertMoney also passes it along.
		/// </summary>
		protected int m_eCurrentDenomination;
		/// <summary>
		/// Together with totalCredits, keeps HandleNewWinningLine from adding the same set of
		/// winning lines into the "Total Paid" sum more than once; spin and bonus starts clear
		/// both.
		/// </summary>
		protected bool bCountedThisPay;
		/// <summary>
		/// Cleared at the start of every HandleDashInfo and set again if any field changed, so it
		/// only describes the most recent DASH_INFO event.
		/// </summary>
		protected bool dashInfoUpdated;
		protected long totalCredits;

		/// <summary>
		/// The prev* fields hold the last dashboard flags seen; they are only compared and stored,
		/// to tell whether a DASH_INFO event changed anything.
		/// </summary>
		private bool prevButtonInputEnabled;
		private bool prevDrawingDash;
		private bool prevHothotEnabled;

		private bool prevAllowHelpScreen;
		private bool prevSlotIsSpinning;

		private bool prevCanSpin;

		// true if using cash, false if credits
		private bool _bUsingCash = true;

		/// <summary>
		/// Only visibility is turned on here; every other flag starts false until events arrive.
		/// </summary>
		protected SlotGameInterface()
		{
			IsDashboardVisible = true;
		}

		#region SlotGameState interface

		public virtual long DefaultBet { get; protected set; }
		public virtual long[] BetAmounts { get; protected set; }
		public virtual long Bankroll { get; protected set; } // in credits
		public virtual long BetPerLine {get; protected set; } // in credits
		public virtual bool IsMinBet {
			// Compares against the first and last BetAmounts entries, so BetAmounts must be set
			// and non-empty before these properties are read.
			get { return (this.BetAmounts[0] == this.BetPerLine); }
		}
		public virtual bool IsDefaultBet {
			get { return (this.DefaultBet == this.BetPerLine); }
		}
		public virtual bool IsMaxBet {
			get {
				return (this.BetAmounts[this.BetAmounts.Length - 1] == this.BetPerLine);
			}
		}
		public virtual long TotalBet { get; protected set; } // in credits
		public virtual long WinAmount {get; protected set; } // in credits

		public virtual int PlayedPaylines { get; protected set; }
		public virtual int TotalPaylines { get; protected set; }

		public virtual bool IsDoingFreeSpins {get; protected set; }
		public virtual int? FreeSpinsRemaining { get; protected set; }

		public virtual string LeftMessage { get; protected set; }
		public virtual string CenterMessage { get; protected set; }
		public virtual string RightMessage { get; protected set; }

		public virtual bool DashboardEnabled { get; protected set; }
		public virtual bool IsAutoSpinning { get; protected set; }
		public virtual int AutoSpinsRemaining { get; protected set; }
		public virtual bool IsViewingPaycharts { get; protected set; }

		// Global control state flags
		public virtual bool IsSpinning { get; protected set; } // Reel spin clean-up
		public virtual bool IsSpinInProgress { get; protected set; } // Whole game loop state

		public virtual bool IsDoingSkillStop { get; protected set; }
		#endregion

		#region ISlotGameControls interface
		public virtual bool UseBonusDashboard { get; set; }
		public virtual bool IsDashboardVisible { get; set; }

		public virtual bool UseNativeRandom { get; set; }

		public virtual bool IsCasinoDrivenBonusEnabled { get; set; }
		public virtual bool SubmitSpinEarly { get; set; }
		public virtual bool IsPostSpinDataEnabled { get; set; }

		// Card collection mechanic variable
		public SGCollectablesManager CollectablesManager { get; set; }

		// Client controlled lighting components
		public CasinoControlledLayer CasinoLayerManager { get; set; }

		// Convenience macro for dashboard enabling
		public virtual bool EnableDuringPaychartViewing {
			// Read by HandleShowPaycharts to decide whether the dashboard stays enabled and
			// visible while paycharts are open.
			get {
				return RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame.CONFIG_DashboardControlsPaycharts;
			}
		}

		public virtual bool CheatsEnabled {
			get {
				return PhantomGame.CONFIG_IsCheatingEnabled;
			}
			// Writes two configuration flags and then broadcasts the change, but the getter reads
			// only PhantomGame's flag.
			set {
				// NOTE: After full door, the machine will control whether
				//       or not cheating is handled without the ALT key.
				//       There *should* be no way for a player to enter the
				//       cheat mode via the physical button.
				SlotGame.CONFIG_handleCheatInputWithoutAltKey = value;
				PhantomGame.CONFIG_IsCheatingEnabled = value;
				SlotEventDispatcher.Broadcast(new SlotEventToggleCheating(value));
			}
		}

		public virtual ISlotMathSeedProvider SlotSeedProvider { get; set; }
		public virtual RENNOTIA.Foundation.Slot.SaveState.SlotSaveStateProvider SaveStateProvider { get; set; }

		/// <summary>
		/// Also reports true when AutoSpinsRemaining is -1, the unlimited count, so a denied
		/// unlimited run or a PauseAutoSpinning call both count as paused.
		/// </summary>
		public virtual bool IsAutoSpinPaused {
			get {
				return !this.IsAutoSpinning && this.AutoSpinsRemaining != 0;
			}
		}

		public bool ShowAsCash
		{
			get
			{
				return _bUsingCash;
			}
			set
			{
				_bUsingCash = value;
			}
		}
		#endregion

		public virtual void InsertMoney (long bankroll)
		{
			// The bankroll goes out with the current denomination; nothing here changes Bankroll,
			// which is updated only when a DASH_INFO event arrives.
			SlotEventDispatcher.Broadcast(new SlotEventInsertMoney(bankroll, m_eCurrentDenomination, false, false));
		}

		/// <summary>
		/// The repeat-bet request goes out first; if auto-spin is running, AutoSpin(-1) then acts
		/// as a toggle and stops it, so pressing spin during auto-spin ends the run.
		/// </summary>
		public virtual void Spin() {
			SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestRepeatBetExternal());
			if (this.IsAutoSpinning) {
				this.AutoSpin(-1);
			}
		}

		/// <summary>
		/// Acts as a toggle: it stops a running auto-spin, and otherwise starts one only when no
		/// spin is in progress, doing nothing if one is. A count of -1 means no limit.
		/// </summary>
		public virtual void AutoSpin(int count = -1) {

			if (!this.IsAutoSpinning) {
				if (!this.IsSpinInProgress) {
					this.StartAutoSpinning(count);
				}
			} else {
				this.StopAutoSpinning();
			}
		}

		/// <summary>
		/// The first spin is requested right away through ContinueAutoSpinning; a count of 0, or a
		/// negative count other than -1, makes that call stop auto-spinning at once.
		/// </summary>
		public virtual void StartAutoSpinning(int nAutoSpins) {
			this.IsAutoSpinning = true;
			this.AutoSpinsRemaining = nAutoSpins;
			this.AutoSpinTriggered();
			this.ContinueAutoSpinning();
		}
		public virtual void AutoSpinTriggered() {}

		public virtual void StopAutoSpinning() {
			this.IsAutoSpinning = false;
			this.AutoSpinsRemaining = 0;
		}

		/// <summary>
		/// AutoSpinsRemaining is kept, so UnPauseAutoSpinning can resume the same count and
		/// IsAutoSpinPaused reports true while it is nonzero.
		/// </summary>
		public virtual void PauseAutoSpinning() {
			this.IsAutoSpinning = false;
			return;
		}
		public virtual void UnPauseAutoSpinning() {
			this.ContinueAutoSpinning();
		}

		public virtual void ShowHelp ()
		{
			// Opening help is vetoable and can be refused, while paging and returning to the game
			// are plain broadcasts.
			SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestPayglassExternal());
		}

		public virtual void PreviousHelpPage ()
		{
			SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassPreviousPageExternal());
		}

		public virtual void HideHelp ()
		{
			SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassReturnToGameExternal());
		}

		public virtual void NextHelpPage ()
		{
			SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassNextPageExternal());
		}

		public virtual void CashOut() {
			SlotEventDispatcher.Broadcast(new SlotEventDoCashout());
		}

		public virtual void ForceCashOut() {
			SlotEventDispatcher.Broadcast(new SlotEventDoForceCashout());
		}

		/// <summary>
		/// Only the state flags are cleared; AutoSpinsRemaining, messages and bet values stay as
		/// they were, so a nonzero remaining count still reads as paused afterwards.
		/// </summary>
		public virtual void Reset() {
			this.IsAutoSpinning = false;
			this.IsDoingFreeSpins = false;
			this.IsDoingSkillStop = false;
			this.IsSpinInProgress = false;
			this.IsSpinning = false;
			this.IsViewingPaycharts = false;
		}

		// Waiver shows the player is in an irrecoverable state --- reset just
		//	the input system.
		public virtual void AcknowledgeSpecialAward() {
			// Re-enabling input after the acknowledgment undoes the input block from
			// HandleSpecialAward, and through HandleEnableInput it also resumes an active
			// auto-spin.
			SlotEventDispatcher.Broadcast(new SlotEventSpecialAwardAcknowledged());
			SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
		}

		public virtual void AcknowledgeSpinCorrection() {
			SlotEventDispatcher.Broadcast(new SlotEventSpinCorrectionAcknowledged());
			SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
		}
		
		public virtual void IncrementBet() {
			SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestBetIncrementExternal());
		}

		public virtual void DecrementBet() {
			SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestBetDecrementExternal());
		}

		/// <summary>
		/// Wraps past the top: with 20 of 20 lines played, the request asks for 1 line. The
		/// vetoable event only requests the change, and PlayedPaylines updates when DASH_INFO
		/// reports it.
		/// </summary>
		public virtual void IncrementPaylines() {
			int newLineCount = this.PlayedPaylines;

			if ((++newLineCount) > this.TotalPaylines) {
				newLineCount = 1;
			}

			SlotEventDispatcher.VetoableBroadcast(new SlotEventChangePaylinesBet(
				(long) newLineCount,
				bIncreaseBet: true
			));
		}
		/// <summary>
		/// Wraps below the bottom: with 1 line played and 20 total, the request asks for 20 lines.
		/// </summary>
		public virtual void DecrementPayline() {
			int newLineCount = this.PlayedPaylines;

			if ((--newLineCount) < 1) {
				newLineCount = this.TotalPaylines;
			}

			SlotEventDispatcher.VetoableBroadcast(new SlotEventChangePaylinesBet(
				(long) newLineCount,
				bIncreaseBet: false
			));
		}

		public virtual void MaxBet() {
			SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestMaxBetExternal());
		}

		/// <summary>
		/// Applies one level to all four audio channels; the single-channel setters below change
		/// one each.
		/// </summary>
		public virtual void SetVolume(float volume) {
			PhantomSample.SetSFXVolume(volume);
			PhantomSample.SetMusicVolume(volume);
			PhantomSample.SetAmbientVolume(volume);
			PhantomSample.SetAmbientMusicVolume(volume);
		}
		public virtual void SetSFXVolume(float volume) {
			PhantomSample.SetSFXVolume(volume);
		}

		public virtual void SetMusicVolume(float volume) {
			PhantomSample.SetMusicVolume(volume);
		}

		public virtual void SetAmbientVolume(float volume) {
			PhantomSample.SetAmbientVolume(volume);
		}

		public virtual void SetAmbientMusicVolume(float volume) {
			PhantomSample.SetAmbientMusicVolume(volume);
		}

		public virtual void SetDrawRegionScale(float fScale) {
			GameRenderer.SetDrawRegionScale(fScale);
		}

		public virtual void SetDrawRegionOffset(float fXOffset, float fYOffset) {
			GameRenderer.SetDrawRegionOffset(fXOffset, fYOffset);
		}

		/// <summary>
		/// Helper to deal with the same math used multiple times in attempt to fix the Game Wrapper drawable/safe areas.
		/// </summary>
		/// <returns>The draw region given dashboard percentages.</returns>
		/// <param name="fUpperDashboardPercentage">F upper dashboard percentage.</param>
		/// <param name="fLowerDashboardPercentage">F lower dashboard percentage.</param>
		/// <param name="bIsPortrait">If set to <c>true</c> b is portrait.</param>
		public virtual void SetDrawRegionGivenDashboardPercentages(float fUpperDashboardPercentage, float fLowerDashboardPercentage, bool bIsPortrait)
		{
			// Worked example: if the upper fraction is above its baseline and the two fractions
			// together exceed the two baselines by 0.05, the region shifts by 0.025 horizontally
			// and by the upper excess vertically, and is scaled to 0.95.
			float topBaseline = bIsPortrait ? PORTRAIT_DASHBOARD_TOP_BASELINE_PERCENTAGE : LANDSCAPE_DASHBOARD_TOP_BASELINE_PERCENTAGE;
			float bottomBaseline = bIsPortrait ? PORTRAIT_DASHBOARD_BOTTOM_BASELINE_PERCENTAGE : LANDSCAPE_DASHBOARD_BOTTOM_BASELINE_PERCENTAGE;

			// If only one part is over its baseline while the total is not, only the vertical
			// offset changes and the scale is left alone.
			if ((fUpperDashboardPercentage > topBaseline) || (fLowerDashboardPercentage > bottomBaseline))
			{
				float baselineTotal = topBaseline + bottomBaseline;
				float currentDashTotal = fUpperDashboardPercentage + fLowerDashboardPercentage;
				float currentOffset = currentDashTotal - baselineTotal;

				if (currentOffset <= 0f)
				{
					// The overrides of SetDrawRegionOffset and SetDrawRegionScale are what run
					// here, because these calls are virtual.
					SetDrawRegionOffset(0f, fUpperDashboardPercentage - topBaseline);
				}
				else
				{
					SetDrawRegionOffset(currentOffset * 0.5f, fUpperDashboardPercentage - topBaseline);
					SetDrawRegionScale(1f - currentOffset);
				}
			}
		}

		/// <summary>
		/// Checks are ordered, so the bonus dashboard takes precedence over free spins, and free
		/// spins take precedence over paycharts; free spins while paycharts are open gives 1.
		/// </summary>
		protected virtual int GetMode() {
			if (this.UseBonusDashboard) {
				return 2; // Bonus game has different dashboard
			} else if (this.IsDoingFreeSpins) {
				return 1; // Free spin dashbaord has different look
			} else if (this.IsViewingPaycharts) {
				return 3; // Paychart colors
			} else {
				return 0;
			}
		}

		/// <summary>
		/// Formats the text.
		/// Abbreviates number to the nearest thousand of millions (e.g., 1.47B)
		/// Only abbreviated balance in B and only if the player is playing 10c+
		/// </summary>
		protected string FormatText(int iMeterType, long fAmount, bool bUseAbbreviation) {
			// With abbreviation on, the method returns early: a bet per line of 100 or more is
			// passed as a flag, and the meter type and trimming are ignored.
			string outputText = null;

			// output abbreviated text is bUseAbbreviation is true
			if (bUseAbbreviation) {
				return PhantomUtil.GetAbbreviatedMoneyStringFromPennies(fAmount, BetPerLine >= 100 ? true : false, true, 1);
			}

			// The trimming below drops the last three characters of this string, so it must be at
			// least three characters long or Substring throws.
			outputText = PhantomSlotUtil.GetCreditsString(fAmount, (SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, false, !SlotGame.CONFIG_usingCredits, BetPerLine);


			// Trim off the decimals
			if (iMeterType == 2) {
				// Only trim if more than 1 million in cash
				if (fAmount > 100000000 && ShowAsCash) {
					// The comparison is strict: an amount of exactly 100000000 keeps its decimals,
					// while 100000001 shown as cash loses them.
					outputText = outputText.Substring(0, outputText.Length - 3);
				}
				// else do nothing - don't trim
			} else {
				// For every other meter type, the bet per line alone decides the trimming,
				// whatever the amount.
				if (BetPerLine >= 100) {
					outputText = outputText.Substring(0, outputText.Length - 3);
				}
			}

			return outputText;
		}

		protected virtual void ClearMessages() {
			this.LeftMessage    = null;
			this.CenterMessage  = null;
			this.RightMessage   = null;
		}

		/// <summary>
		/// Drives each auto-spin step: it is called once at the start and then again from
		/// HandleEnableInput after every spin, until the count runs out or a request is vetoed.
		/// </summary>
		protected void ContinueAutoSpinning() {

			// More spins to go?
			if (this.AutoSpinsRemaining > 0 || this.AutoSpinsRemaining == -1) {
				// With 3 spins remaining, an accepted request leaves 2 and auto-spin stays on;
				// with 1 remaining it reaches 0 and auto-spin turns off, so the next ENABLE_INPUT
				// does not spin again.
				this.IsAutoSpinning = true;

				// Broadcast spin request
				VetoResult vote =
					SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestRepeatBetExternal());

				// Veto result handling
				if (vote == VetoResult.DENIED) {
					// Spin request denied
					this.IsAutoSpinning = false;
					// A denied unlimited run keeps its -1 count, which leaves IsAutoSpinPaused
					// true, while a counted run is zeroed.
					if (this.AutoSpinsRemaining != -1) {
						this.AutoSpinsRemaining = 0;
					}
					return;
				}

				// Spin request accepted
				if (this.AutoSpinsRemaining != -1) {
					// Decrement spins remaining
					--this.AutoSpinsRemaining;

					if (this.AutoSpinsRemaining == 0) {
						this.IsAutoSpinning = false;
					}
				}
			}

			// No more spins --- stop autospinning
			else {
				// This branch is reached with a count of 0 or any negative count other than -1.
				this.StopAutoSpinning();
			}
		}


		/// <summary>
		/// Blocking input here means the next ENABLE_INPUT event is what lets ContinueAutoSpinning
		/// request the following spin.
		/// </summary>
		protected virtual void SubmitSpin() {
			// handled by each game
			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
		}

		protected virtual void SpinSubmitted(bool submitted) {
			// Handled by extending classes
		}

		// Event listener helpers
		protected virtual void AddSlotEventListeners() {
			// Each registration here has a matching removal in Deinit with the same delegate,
			// including the veto delegate for CASH_OUT; a handler added without a removal stays
			// subscribed after Deinit.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DASH_INFO,                  HandleDashInfo);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED,              HandleBonusStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_ENDED,                HandleBonusEnded);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS,             HandleShowPaycharts);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS,            HandleClosePaycharts);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED,       HandleFreeSpinsTriggered);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED,         HandleFreeSpinsStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED,           HandleFreeSpinsEnded);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.WARNING_DECISION,           HandleWarningDecision);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.VETO_HAS_BEEN_CALLED,       HandleVetoHasBeenCalled);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE,          HandleNewWinningLine);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_DENOM,               HandleDenomChanged);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED,               HandleSpinStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED,                 HandleSpinEnded);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN,         HandleReadyForNewSpin);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES,        HandleClearWinningLines);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SET_DASH_TEXT,              HandleSetDashText);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_LOADING,           HandleFinishedLoading);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.ENABLE_INPUT,               HandleEnableInput);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DISABLE_INPUT,              HandleDisableInput);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT,                     HandlePayout);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SCATTER_PAY,                HandleScatterPayout);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.LINE_PAY,                   HandleLinePayout);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.INSUFFICIENT_FUNDS_BET,     HandleInsuffientFunds);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CASH_OUT,                   HandleCashout, HandleCashoutVeto);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPECIAL_AWARD,              HandleSpecialAward);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_CORRECTION,            HandleSpinCorrection);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.RECORD_ANALYTICS,           HandleRecordSpinAnalytics);
		}
		public virtual void Deinit() {
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DASH_INFO,                   HandleDashInfo);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED,               HandleBonusStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_ENDED,                 HandleBonusEnded);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS,              HandleShowPaycharts);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS,             HandleClosePaycharts);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED,        HandleFreeSpinsTriggered);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED,          HandleFreeSpinsStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED,            HandleFreeSpinsEnded);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.WARNING_DECISION,            HandleWarningDecision);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.VETO_HAS_BEEN_CALLED,        HandleVetoHasBeenCalled);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_DENOM,                HandleDenomChanged);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE,           HandleNewWinningLine);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED,                HandleSpinStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_ENDED,                  HandleSpinEnded);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN,          HandleReadyForNewSpin);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES,         HandleClearWinningLines);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SET_DASH_TEXT,               HandleSetDashText);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_LOADING,            HandleFinishedLoading);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.ENABLE_INPUT,                HandleEnableInput);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DISABLE_INPUT,               HandleDisableInput);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.PAYOUT,                      HandlePayout);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SCATTER_PAY,                 HandleScatterPayout);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.LINE_PAY,                    HandleLinePayout);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.INSUFFICIENT_FUNDS_BET,      HandleInsuffientFunds);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CASH_OUT,                    HandleCashout, HandleCashoutVeto);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPECIAL_AWARD,               HandleSpecialAward);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_CORRECTION,             HandleSpinCorrection);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.RECORD_ANALYTICS,            HandleRecordSpinAnalytics);
		}

		/// <summary>
		/// Works as a diff against cached values, so repeated identical events leave
		/// dashInfoUpdated false; the cast requires a SlotEventDashInfo.
		/// </summary>
		public virtual void HandleDashInfo(SlotEvent e) {
			SlotEventDashInfo dash = (SlotEventDashInfo) e;

			// Skill-stop is derived from canSpin on every event, whether or not anything else
			// changed.
			this.IsDoingSkillStop   = (! dash.canSpin);
			this.dashInfoUpdated    = false;

			// Clean up dashboard when we know a credit amount update is incoming
			bool dashClearedByBetPerLineChange = false;

			// A change in bet per line forces the bankroll, total bet and win amount below to be
			// reassigned and flagged, even when their own values are unchanged.
			if (dash.betPerLine != this.BetPerLine) {
				dashClearedByBetPerLineChange = true;

				this.BetPerLine = dash.betPerLine;
				dashInfoUpdated = true;
			}

			if (dash.creditsInMachine != this.Bankroll ||
				dashClearedByBetPerLineChange)
			{
				this.Bankroll = dash.creditsInMachine;
				dashInfoUpdated = true;
			}

			if (dash.totalBetAmount != this.TotalBet ||
				dashClearedByBetPerLineChange)
			{
				this.TotalBet = dash.totalBetAmount;
				dashInfoUpdated = true;
			}

			// This dash update doesn't care as much about whether or not a
			//	clean-up has been triggered.
			if ((int) dash.linesSelected != this.PlayedPaylines) {
				this.PlayedPaylines = (int) dash.linesSelected;
				dashInfoUpdated     = true;
			}

			if (dash.creditsWon != this.WinAmount ||
				dashClearedByBetPerLineChange)
			{
				this.WinAmount  = dash.creditsWon;
				dashInfoUpdated = true;
			}

			if (dash.numberOfPaylines != this.TotalPaylines) {
				this.TotalPaylines  = dash.numberOfPaylines;
				dashInfoUpdated     = true;
			}

			if (dash.numberOfFreeSpins != this.FreeSpinsRemaining) {
				this.FreeSpinsRemaining = dash.numberOfFreeSpins;
				dashInfoUpdated         = true;
			}

			if (dash.buttonInputEnabled != this.prevButtonInputEnabled) {
				this.prevButtonInputEnabled = dash.buttonInputEnabled;
				dashInfoUpdated             = true;
			}

			if (dash.drawingDash != this.prevDrawingDash) {
				this.prevDrawingDash    = dash.drawingDash;
				dashInfoUpdated         = true;
			}

			if (dash.hothotEnabled != this.prevHothotEnabled) {
				this.prevHothotEnabled  = dash.hothotEnabled;
				dashInfoUpdated         = true;
			}

			if (dash.allowHelpScreen != this.prevAllowHelpScreen) {
				this.prevAllowHelpScreen    = dash.allowHelpScreen;
				dashInfoUpdated             = true;
			}

			if (dash.slotIsSpinning != this.prevSlotIsSpinning) {
				this.prevSlotIsSpinning = dash.slotIsSpinning;
				dashInfoUpdated         = true;
			}

			if (dash.canSpin != this.prevCanSpin) {
				this.prevCanSpin = dash.canSpin;
				dashInfoUpdated = true;
			}
		}

		/// <summary>
		/// Resetting the win sum makes the next winning-line display start a new "Total Paid" count
		/// for the bonus.
		/// </summary>
		public virtual void HandleBonusStarted(SlotEvent e) {
			this.bCountedThisPay    = false;
			totalCredits    = 0;

			string bonusText = string.Empty;
			SlotEventBonusStarted bonusStarted = e as SlotEventBonusStarted;
			if (bonusStarted.bShowTriggeredInfoText) {
				// An empty triggered text falls back to "Bonus!"; if the event does not ask for
				// the text, the center message is set to an empty string.
				if (bonusStarted.triggeredText == string.Empty) {
					bonusText   = "Bonus!";
				} else {
					bonusText   = bonusStarted.triggeredText;
				}
			}

			this.CenterMessage  = bonusText;
		}

		public virtual void HandleBonusEnded(SlotEvent e) {

		}

		public virtual void HandleShowPaycharts(SlotEvent e) {
			// Don't unlock dashboard until HydraReelSlotGame says so.
			//  There's no global GUI flag to enable/disable the entire
			//   Dashboard...yet.
			this.IsViewingPaycharts = true;
			// The paychart configuration value decides whether the dashboard stays usable and
			// visible; closing the paycharts always restores both.
			this.DashboardEnabled   = this.EnableDuringPaychartViewing;
			this.IsDashboardVisible = this.EnableDuringPaychartViewing;
		}

		public virtual void HandleClosePaycharts(SlotEvent e) {
			this.IsViewingPaycharts = false;
			this.DashboardEnabled   = true;
			this.IsDashboardVisible = true;
		}

		public virtual void HandleFreeSpinsStarted(SlotEvent e) {
			this.IsDoingFreeSpins   = true;
			this.ClearMessages();

			SlotEventFreeSpinsStarted fset = e as SlotEventFreeSpinsStarted;
			fset.ToString();
		}

		public virtual void HandleFreeSpinsEnded(SlotEvent e) {
			this.IsDoingFreeSpins   = false;
			totalCredits    = 0;

			SlotEventFreeSpinsEnded fset = e as SlotEventFreeSpinsEnded;
			fset.ToString();
		}

		public virtual void HandleWarningDecision(SlotEvent e) {

		}

		public virtual void HandleVetoHasBeenCalled(SlotEvent e) {

		}

		/// <summary>
		/// Later credit strings and InsertMoney use this new denomination.
		/// </summary>
		public virtual void HandleDenomChanged(SlotEvent e) {
			SlotEventChangeDenom changeDenom = (SlotEventChangeDenom) e;
			m_eCurrentDenomination      = changeDenom.denom;
		}

		public virtual void HandleNewWinningLine(SlotEvent e) {

			SlotEventShowWinningLine line = (SlotEventShowWinningLine) e;

			// A negative index or an empty line list leaves all messages as they were.
			if (line.winningLines.Size() > 0 && line.currentShowingIndex > -1) {
				this.LeftMessage = line.winningLines[line.currentShowingIndex].text;

				// With lines paying 5, 10 and 20, the first display sums 35 and sets the flag, so
				// showing index 0 again adds nothing. While the sum is still 0, as with
				// zero-credit lines, every event sums again.
				if ((line.currentShowingIndex == 0 && !bCountedThisPay) || totalCredits == 0) {
					bCountedThisPay = true;
					for (int i = 0; i < line.winningLines.Size(); ++i) {
						totalCredits += line.winningLines[i].creditsWon;
					}
				}

				// The total is formatted with the same denomination, cash and bet-per-line
				// settings as FormatText uses without abbreviation.
				this.RightMessage = "Total Paid: " +
					PhantomSlotUtil.GetCreditsString(totalCredits,
				                             (SlotMachineDenominations) m_eCurrentDenomination,
					                             ShowAsCash, false, !SlotGame.CONFIG_usingCredits,
					                             BetPerLine);
			}


		}

		public virtual void HandleRecordSpinAnalytics(SlotEvent e) {

		}

		public virtual void HandleFreeSpinsTriggered(SlotEvent e) {

		}

		/// <summary>
		/// The in-progress flag set here lasts until READY_FOR_NEW_SPIN, and AutoSpin will not
		/// start a new run while it is set.
		/// </summary>
		public virtual void HandleSpinStarted(SlotEvent e) {
			totalCredits         = 0;
			bCountedThisPay      = false;

			this.IsSpinning        = true;
			this.IsSpinInProgress  = true;

			this.ClearMessages();

			string triggeredText = string.Empty;
			SlotEventSpinStarted spinStarted = e as SlotEventSpinStarted;
			if (spinStarted.bShowTriggeredInfoText) {
				// An empty triggered text picks a default message, and free spins with the
				// bonus-reels flag take precedence over "Good Luck".
				if (spinStarted.triggeredText == string.Empty) {
					if (spinStarted.bFreeSpin && spinStarted.bDisplayBonusReelsInPlay) {
						triggeredText   = "Bonus Reels In Play";
					} else {
						triggeredText   = "Good Luck";
					}
				} else {
					triggeredText   = spinStarted.triggeredText;
				}
			}

			this.CenterMessage = triggeredText;
		}

		public virtual void HandleSpinEnded(SlotEvent e) {
			this.IsSpinning = false;
		}

		/// <summary>
		/// The bEarlySubmission flag decides whether this handler or HandlePayout calls SubmitSpin,
		/// so the early-submission path submits on payout instead of here.
		/// </summary>
		public virtual void HandleReadyForNewSpin(SlotEvent e) {
			this.IsSpinInProgress   = false;

			var tmp = e as SlotEventReadyForNewSpin;
			if (!tmp.bEarlySubmission) {
				this.SubmitSpin();
			}
		}

		public virtual void HandleClearWinningLines(SlotEvent e) {
			this.ClearMessages();
		}

		public virtual void HandleSetDashText(SlotEvent e) {
			this.CenterMessage =
				((SlotEventSetDashText) e).str_DashText;
		}

		public virtual void HandleFinishedLoading(SlotEvent e) {
		}

		/// <summary>
		/// This is what continues auto-spin: each time input comes back while auto-spinning, the
		/// next spin is requested.
		/// </summary>
		public virtual void HandleEnableInput(SlotEvent e) {
			if (this.IsAutoSpinning) {
				this.ContinueAutoSpinning();
			}
		}

		public virtual void HandleDisableInput(SlotEvent e) {
		}

		protected virtual void HandlePayout(SlotEvent payout) {
			var tmp = payout as SlotEventPayout;
			// Handles the early-submission case of the choice made in HandleReadyForNewSpin; the
			// event must be a SlotEventPayout.
			if (tmp.bEarlySubmission) {
				this.SubmitSpin();
			}
		}

		protected virtual void HandleScatterPayout(SlotEvent payout) {
		}

		protected virtual void HandleLinePayout(SlotEvent payout) {
		}

		protected virtual void HandleInsuffientFunds(SlotEvent cashout) {
		}

		protected virtual void HandleCashout(SlotEvent cashout) {
		}

		protected virtual VetoVote HandleCashoutVeto(SlotEvent cashout) {
			// The base class never blocks a cash-out; an override can return another vote to
			// refuse it.
			return VetoVote.ALLOW;
		}

		protected virtual void HandleSpecialAward(SlotEvent award) {
			// Block input until specialAward
			// waiver dismissed
			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
		}

		protected virtual void HandleSpinCorrection(SlotEvent event_CorrectionDelta) {
			// Block input until spinCorrection
			// waiver dismissed
			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
		}
	}
}
