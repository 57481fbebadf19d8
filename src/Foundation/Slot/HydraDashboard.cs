/*
 * Drives a slot machine's on-screen control panel: it builds per-mode buttons, text meters and
 * static sprites, updates and draws them each frame, and turns clicks into requests sent through
 * SlotEventDispatcher. The constructor subscribes to game events, whose handlers keep local state
 * (spinning flags, auto-spin count, win totals, a running Credits balance) and rewrite the meters.
 * Every visual element lives in a [mode][type] table, and GetMode picks which mode's row is
 * updated, drawn and messaged from the bonus, free-spin and paychart flags. A single control
 * sprite supplies the fade level and visibility that Draw applies to everything. Auto-spin is a
 * small state machine that continues either on READY_FOR_NEW_SPIN or on ENABLE_INPUT, depending on
 * the last payout's early-submission flag.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Foundation.Slot
{
	public class HydraDashboard
	{
		/// <summary>
		/// PlayerPrefs key read by HandleCashOutButton; its stored int selects between the normal
		/// and the forced cash-out event.
		/// </summary>
		private const string KEY_FORCE_CASH_OUT = "SDLobbyController.ForceCashOut";
		/// <summary>
		/// Text shown on the free-spins meter when the free-spin count is null.
		/// </summary>
		private const string NULL_FREE_SPIN_INDICATOR = "??";
		private const int DO_FORCE_CASH_OUT = 1;
		private const int DO_NOT_FORCE_CASH_OUT = 0;

		/// <summary>
		/// Signature of the optional callback that HandleAutoSpinButton calls instead of starting
		/// unlimited auto-spin.
		/// </summary>
		public delegate void DelegateHandleAutoSpin ();

		public HydraDashboard.DelegateHandleAutoSpin autoSpinHandler;

		/// <summary>
		/// When false, Update skips sprites, meters, buttons and auto-spin, but the control sprite
		/// still updates so fades and visibility keep running.
		/// </summary>
		protected bool bDashboardEnabled = true;
		/// <summary>
		/// Copied from the control sprite in UpdateControl each frame; Draw renders nothing while
		/// it is false.
		/// </summary>
		protected bool bDashboardVisible = true;

		/// <summary>
		/// Indexed [mode][DashButtonType]; a null entry means that button was never activated for
		/// that mode.
		/// </summary>
		protected HydraPhantomButton[][] pButtons;
		protected PhantomSprite[][] pMeters;
		protected PhantomSprite[][] pDashSprites;
		/// <summary>
		/// Invisible driver sprite whose fade level and visibility are read back every Update and
		/// applied to all other elements.
		/// </summary>
		protected PhantomSprite pSprite_Control;
		/// <summary>
		/// One palette per mode; buttons are drawn and updated through their mode's palette, and
		/// input is switched on or off for all palettes together.
		/// </summary>
		protected HydraPhantomButtonPalette[] pPalette;

		protected bool bUseBonusDashboard;
		/// <summary>
		/// Set when any element is activated for the BONUS_PAYCHARTS mode, so the dashboard stays
		/// enabled while paycharts are open.
		/// </summary>
		protected bool bEnableDuringPaychartViewing;

		/// <summary>
		/// True from SPIN_STARTED to SPIN_ENDED and drives the Spin/Stop button swap.
		/// </summary>
		protected bool bSpinning;
		/// <summary>
		/// True from SPIN_STARTED until READY_FOR_NEW_SPIN, which is longer than bSpinning; it
		/// blocks starting auto-spin and decides how payouts are credited.
		/// </summary>
		protected bool bSpinInProgress;
		protected bool bAutoSpin;
		/// <summary>
		/// Holds the inverse of the last DASH_INFO canSpin; while true, UpdateAutoSpin sends no
		/// repeat-bet requests.
		/// </summary>
		protected bool bDoingSkillStop;
		/// <summary>
		/// Taken from the last payout event; it chooses whether auto-spin continues on
		/// READY_FOR_NEW_SPIN (true) or on ENABLE_INPUT (false).
		/// </summary>
		protected bool bEarlySpinSubmission;
		/// <summary>
		/// Spins still to request in auto-spin mode; -1 means unlimited and is kept at -1 when
		/// auto-spin stops.
		/// </summary>
		protected int nAutoSpinsRemaining;

		protected bool m_bUsingCash = true;
		protected int m_eCurrentDenomination;
		/// <summary>
		/// Guards against re-summing the line wins of one pay when the winning-line display loops
		/// back to the first line.
		/// </summary>
		protected bool bCountedThisPay;

		/// <summary>
		/// Per mode and meter type, whether money values are shown abbreviated; read by the Update*
		/// meter methods.
		/// </summary>
		protected bool[][] bMeterAbbreviates;

		// Current Values
		protected int m_iLinesPlayed;
		protected System.Int64 m_iBetPerLine;
		protected System.Int64 m_iTotalBet;
		protected System.Int64 m_iCreditsVisual;
		protected System.Int64 m_iWinAmount;
		protected int m_iNumberOfPaylines;
		/// <summary>
		/// Nullable so the server can report an unknown count, which the meter then shows as
		/// NULL_FREE_SPIN_INDICATOR.
		/// </summary>
		protected int? m_iNumberOfFreeSpins = 0;

		/// <summary>
		/// Sum of the current pay's line wins, shown on the Total Paid message; reset at spin,
		/// bonus and free-spin boundaries.
		/// </summary>
		protected System.Int64 totalCredits;
		protected bool m_bDoingFreeSpins;
		protected bool bIsViewingPaycharts;

		/// <summary>
		/// Latest fade level from the control sprite, applied to every sprite, meter and button at
		/// draw time.
		/// </summary>
		protected float fCurrentFade = 1.0f;

		protected int[] availableDenoms;

		/// <summary>
		/// These two flags let one spin credit either its payout or a special award, whichever
		/// event arrives first, but not both.
		/// </summary>
		protected bool bAbleToAcceptSpecialAward = true;
		protected bool bHasAcceptedSpecialAward = false;
		
		/// <summary>
		/// Registers listeners before InitializeVariables builds the tables, so no dashboard event
		/// may be dispatched before the constructor returns. Both calls are virtual, so overrides
		/// in derived classes run here too.
		/// </summary>
		public HydraDashboard (bool bShowAsCash = true)
		{
			this.m_bUsingCash = bShowAsCash;
			
			AddSlotEventListeners ();
			
			InitializeVariables ();
		}
		
		/// <summary>
		/// Running balance changed by spin, payout, special-award and correction events and by the
		/// bankroll comparison; it is separate from m_iCreditsVisual, which the credit meter shows
		/// and which only DASH_INFO and ForceRefreshMeters set.
		/// </summary>
		protected long Credits {
			get;
			set; }

		protected virtual void InitializeVariables ()
		{
			// Four modes per table, matching the 0..3 loops used throughout; the inner arrays are
			// sized by the enum NUM_* counts, so those counts must stay in step with the enums.
			pButtons = new HydraPhantomButton[4][];
			pMeters = new PhantomSprite[4][];
			pDashSprites = new PhantomSprite[4][];
			pPalette = new HydraPhantomButtonPalette[4];

			bMeterAbbreviates = new bool[4][];

			for (int i = 0; i < 4; ++i) {
				pButtons [i] = new HydraPhantomButton[(int)HydraPhantomButton.DashButtonType.NUM_BUTTONS];
				pMeters [i] = new PhantomSprite[(int)HydraPhantomButton.MeterType.NUM_METERS];
				pDashSprites [i] = new PhantomSprite[(int)HydraPhantomButton.DashObjectType.NUM_DASH];

				bMeterAbbreviates [i] = new bool[(int)HydraPhantomButton.MeterType.NUM_METERS];

				for (int j = 0; j < (int)HydraPhantomButton.MeterType.NUM_METERS; ++j) {
					bMeterAbbreviates [i] [j] = false;
				}

				// Palettes start active and visible with prompt flashing off; input is later
				// switched by ENABLE_INPUT and DISABLE_INPUT.
				pPalette [i] = new HydraPhantomButtonPalette ();
				pPalette [i].SetActive (true);
				pPalette [i].SetVisible (true);
				pPalette [i].SetFlashesForPrompt (false, 0.0f);
			}
			
			availableDenoms = new int[5];
			availableDenoms [0] = (int)SlotMachineDenominations.DENOMINATION_1_CENT;
			availableDenoms [1] = (int)SlotMachineDenominations.DENOMINATION_5_CENT;
			availableDenoms [2] = (int)SlotMachineDenominations.DENOMINATION_25_CENT;
			availableDenoms [3] = (int)SlotMachineDenominations.DENOMINATION_1_DOLLAR;
			availableDenoms [4] = (int)SlotMachineDenominations.DENOMINATION_25_DOLLAR;
			
			// Starts fully opaque and visible, so the dashboard is drawn before any fade or
			// visibility change is queued.
			pSprite_Control = new PhantomSprite ();
			pSprite_Control.SetFadeLevel (1.0f);
			pSprite_Control.SetVisible (true);
			
		}

		/// <summary>
		/// pTextures must hold at least four textures, which are passed to the button in order.
		/// Activating the same mode and type again replaces the table entry, but the old button
		/// still stays in the palette.
		/// </summary>
		public void ActivateButton (int iMode, int iButtonType, PhantomTexture[] pTextures, PhantomRect prMouseOver, PhantomPoint ppMidPosition, float fXScale = 1.0f)
		{
			if (iMode == (int)HydraPhantomButton.ButtonMode.BONUS_PAYCHARTS) {
				bEnableDuringPaychartViewing = true;
			}

			// prMouseOver is the button's hit area and ppMidPosition its center.
			HydraPhantomButton pButton = new HydraPhantomButton (prMouseOver,
		                                          ppMidPosition,
			                                     pTextures [0],
			                                     pTextures [1],
			                                     pTextures [2],
			                                     pTextures [3]);

			// Types with no handler case get a null handler, so clicking them sends no request.
			pButton.buttonEventHandler = GetButtonHandler (iButtonType);
			pButton.SetControlName (GetButtonControlName (iButtonType));
			pButton.SetEnabled (true);
			pButton.SetVisible (true);
			pButton.SetXScale (fXScale);

			// bind the button to its keyboard key, if it has one
			uint unKeybind = GetButtonKeyBind (iButtonType);
			// Only key codes that compare below NULL_KEY are bound; NULL_KEY itself means the
			// button has no key.
			if (unKeybind < (uint)PhantomKeyboardKeys.NULL_KEY) {
				pButton.SetKeybind (unKeybind);
			}

			pButtons [iMode] [iButtonType] = pButton;
			pPalette [iMode].AddButton (pButton, true);
		}

		/// <summary>
		/// Maps a button type to its click handler; SPIN and STOP share one handler, and AUTOSPIN
		/// and STOP_AUTOSPIN share the toggle handler, so the visible button decides what the
		/// player sees but not what happens.
		/// </summary>
		protected HydraPhantomButton.HandleButtonEvent GetButtonHandler (int iButtonType)
		{
			switch (iButtonType) {
			case (int)HydraPhantomButton.DashButtonType.SPIN:
				return new HydraPhantomButton.HandleButtonEvent (HandleSpinButton);
			case (int)HydraPhantomButton.DashButtonType.STOP:
				return new HydraPhantomButton.HandleButtonEvent (HandleSpinButton);
			case (int)HydraPhantomButton.DashButtonType.HELP:
				return new HydraPhantomButton.HandleButtonEvent (HandleHelpButton);
            case (int)HydraPhantomButton.DashButtonType.AUTOSPIN:
                return new HydraPhantomButton.HandleButtonEvent(HandleAutoSpinButton);
            case (int)HydraPhantomButton.DashButtonType.STOP_AUTOSPIN:
                return new HydraPhantomButton.HandleButtonEvent(HandleAutoSpinButton);
            case (int)HydraPhantomButton.DashButtonType.PREV_PAGE:
				return new HydraPhantomButton.HandleButtonEvent (HandlePreviousButton);
			case (int)HydraPhantomButton.DashButtonType.RETURN_TO_GAME:
				return new HydraPhantomButton.HandleButtonEvent (HandleReturnToGameButton);
			case (int)HydraPhantomButton.DashButtonType.NEXT_PAGE:
				return new HydraPhantomButton.HandleButtonEvent (HandleNextButton);
			case (int)HydraPhantomButton.DashButtonType.CASH_IN:
				return new HydraPhantomButton.HandleButtonEvent (HandleClickToChangeButton);
			case (int)HydraPhantomButton.DashButtonType.CASH_OUT:
				return new HydraPhantomButton.HandleButtonEvent (HandleCashOutButton);
			case (int)HydraPhantomButton.DashButtonType.BET_INC:
				return new HydraPhantomButton.HandleButtonEvent (HandleBetButton);
			case (int)HydraPhantomButton.DashButtonType.BET_DEC:
				return new HydraPhantomButton.HandleButtonEvent (HandleBetLessButton);
			case (int)HydraPhantomButton.DashButtonType.LINES_INC:
				return new HydraPhantomButton.HandleButtonEvent (HandleLinesButton);
			case (int)HydraPhantomButton.DashButtonType.LINES_DEC:
				return new HydraPhantomButton.HandleButtonEvent (HandleLinesLessButton);
			case (int)HydraPhantomButton.DashButtonType.MAX_BET:
				return new HydraPhantomButton.HandleButtonEvent (HandleMaxBetButton);
            default:
				return null;
            }
        }

        /// <summary>
        /// Gives each button type a fixed control name passed to SetControlName; unknown types get
        /// an empty name.
        /// </summary>
        protected string GetButtonControlName(int iButtonType) {
            switch (iButtonType) {
            case (int)HydraPhantomButton.DashButtonType.SPIN:
                return "Spin";
            case (int)HydraPhantomButton.DashButtonType.STOP:
                return "Stop";
            case (int)HydraPhantomButton.DashButtonType.HELP:
                return "Help";
            case (int)HydraPhantomButton.DashButtonType.PREV_PAGE:
                return "Previous";
            case (int)HydraPhantomButton.DashButtonType.RETURN_TO_GAME:
                return "ReturnToGame";
            case (int)HydraPhantomButton.DashButtonType.NEXT_PAGE:
                return "Next";
            case (int)HydraPhantomButton.DashButtonType.CASH_IN:
                return "ChangeDenom";
            case (int)HydraPhantomButton.DashButtonType.CASH_OUT:
                return "CashOut";
            case (int)HydraPhantomButton.DashButtonType.BET_INC:
                return "IncreaseBet";
            case (int)HydraPhantomButton.DashButtonType.BET_DEC:
                return "DecreaseBet";
            case (int)HydraPhantomButton.DashButtonType.LINES_INC:
                return "IncreaseLines";
            case (int)HydraPhantomButton.DashButtonType.LINES_DEC:
                return "DecreaseLines";
            case (int)HydraPhantomButton.DashButtonType.MAX_BET:
                return "MaxBet";
            case (int)HydraPhantomButton.DashButtonType.AUTOSPIN:
                return "AutoSpinStart";
            case (int)HydraPhantomButton.DashButtonType.STOP_AUTOSPIN:
                return "AutoSpinStop";
            default:
                return string.Empty;
            }
        }

		/// <summary>
		/// SPIN and STOP share Space, and AUTOSPIN and STOP_AUTOSPIN share A, because only one of
		/// each pair is meant to be enabled at a time; C is cash-out and M is max bet.
		/// </summary>
		protected uint GetButtonKeyBind (int iButtonType)
		{
			switch (iButtonType) {
			case (int)HydraPhantomButton.DashButtonType.SPIN:
				return (uint)PhantomKeyboardKeys.SPACE;
			case (int)HydraPhantomButton.DashButtonType.STOP:
				return (uint)PhantomKeyboardKeys.SPACE;
			case (int)HydraPhantomButton.DashButtonType.HELP:
				return (uint)PhantomKeyboardKeys.NULL_KEY;
			case (int)HydraPhantomButton.DashButtonType.PREV_PAGE:
				return (uint)PhantomKeyboardKeys.NULL_KEY;
			case (int)HydraPhantomButton.DashButtonType.RETURN_TO_GAME:
				return (uint)PhantomKeyboardKeys.NULL_KEY;
			case (int)HydraPhantomButton.DashButtonType.NEXT_PAGE:
				return (uint)PhantomKeyboardKeys.NULL_KEY;
			case (int)HydraPhantomButton.DashButtonType.CASH_IN:
				return (uint)PhantomKeyboardKeys.NULL_KEY;
			case (int)HydraPhantomButton.DashButtonType.CASH_OUT:
				return (uint)PhantomKeyboardKeys.C;
			case (int)HydraPhantomButton.DashButtonType.BET_INC:
				return (uint)PhantomKeyboardKeys.NULL_KEY;
			case (int)HydraPhantomButton.DashButtonType.BET_DEC:
				return (uint)PhantomKeyboardKeys.NULL_KEY;
			case (int)HydraPhantomButton.DashButtonType.LINES_INC:
				return (uint)PhantomKeyboardKeys.NULL_KEY;
			case (int)HydraPhantomButton.DashButtonType.LINES_DEC:
				return (uint)PhantomKeyboardKeys.NULL_KEY;
			case (int)HydraPhantomButton.DashButtonType.MAX_BET:
				return (uint)PhantomKeyboardKeys.M;
            case (int)HydraPhantomButton.DashButtonType.AUTOSPIN:
                return (uint)PhantomKeyboardKeys.A;
            case (int)HydraPhantomButton.DashButtonType.STOP_AUTOSPIN:
                return (uint)PhantomKeyboardKeys.A;
            default:
                return (uint)PhantomKeyboardKeys.NULL_KEY;
            }
        }


		
		/// <summary>
		/// Creates an empty text sprite for a meter, limited to the location's width and centered
		/// in it; the text is filled in later by the Update* methods or by messages.
		/// </summary>
		public virtual void ActivateMeter (int iMode, int iMeterType, PhantomFont pFont, PhantomRect prLocation, float fXScale = 1.0f)
		{

			if (iMode == (int)HydraPhantomButton.ButtonMode.BONUS_PAYCHARTS) {
				bEnableDuringPaychartViewing = true;
			}

			PhantomSprite pMeter = new PhantomSprite (string.Empty, pFont);
			pMeter.SetUseTransformObject (true);
			pMeter.SetDrawWithinWidth (prLocation.w);

			pMeter.SetMidPosition (prLocation.Center ());
			pMeter.SetXScale (fXScale);
			// Update is called once here so the new meter's position and scale are applied before
			// its first draw.
			pMeter.Update ();

			
			pMeters [iMode] [iMeterType] = pMeter;
		}
		
		/// <summary>
		/// Places a static textured sprite such as a label or panel for one mode; the sprite is
		/// drawn only while that mode is current.
		/// </summary>
		public void ActivateDashElement (int iMode, int iDashType, PhantomTexture pTexture, PhantomPoint ppMidPosition, float fXScale = 1.0f, float fYScale = 1.0f)
		{
			if (iMode == (int)HydraPhantomButton.ButtonMode.BONUS_PAYCHARTS) {
				bEnableDuringPaychartViewing = true;
			}

			PhantomSprite pSprite = new PhantomSprite (pTexture);
			
			pSprite.SetMidPosition (ppMidPosition);
			pSprite.SetXScale (fXScale);
			pSprite.SetYScale (fYScale);
			
			pDashSprites [iMode] [iDashType] = pSprite;
		}

		/// <summary>
		/// Replaces any earlier callback; pass null to go back to the default unlimited auto-spin
		/// on click.
		/// </summary>
		public void AttachAutoSpinHandlerDelegate (DelegateHandleAutoSpin delegateMethod) {
			this.autoSpinHandler = delegateMethod;
		}
		
		/// <summary>
		/// Order matters: sprites, meters and buttons of the current mode update first, then
		/// auto-spin, and UpdateControl last, so the fade and visibility read here are the ones
		/// Draw uses this frame.
		/// </summary>
		public virtual void Update ()
		{
			
			if (bDashboardEnabled) {
				UpdateTextureSprites ();
				UpdateMeterSprites ();
				UpdateButtons ();

				UpdateAutoSpin();
			}
			UpdateControl ();
			
		}

		/// <summary>
		/// SetDashboardVisibility and the queued fades only reach Draw through this copy, so they
		/// take effect on the next Update, not immediately.
		/// </summary>
		protected void UpdateControl()
		{
			pSprite_Control.Update ();
			
			fCurrentFade = pSprite_Control.GetFadeLevel ();
			bDashboardVisible = pSprite_Control.GetVisible ();
		}
		
		/// <summary>
		/// Only the current mode's row is updated; the other modes' sprites stay frozen until their
		/// mode becomes current.
		/// </summary>
		protected void UpdateTextureSprites ()
		{
			for (int iDash = 0; iDash < (int)HydraPhantomButton.DashObjectType.NUM_DASH; ++iDash) {
				if (pDashSprites [GetMode ()] [iDash] != null) {
					pDashSprites [GetMode ()] [iDash].Update ();
				}
			}
		}
		
		protected void UpdateMeterSprites ()
		{
			for (int iMeter = 0; iMeter < (int)HydraPhantomButton.MeterType.NUM_METERS; ++iMeter) {
				if (pMeters [GetMode ()] [iMeter] != null) {
					pMeters [GetMode ()] [iMeter].Update ();
				}
			}
		}
		
		protected void UpdateButtons ()
		{
			pPalette [GetMode ()].Update ();
		}

		/// <summary>
		/// While auto-spin is on, a spin is in progress and the last DASH_INFO allowed spinning,
		/// this sends a repeat-bet request on every Update frame; whether a request is acted on is
		/// left to the veto listeners.
		/// </summary>
		protected void UpdateAutoSpin() {

			if (bAutoSpin && !bDoingSkillStop && bSpinInProgress) {
				SlotEventRequestRepeatBetExternal repeatBetEvent = new SlotEventRequestRepeatBetExternal ();

				SlotEventDispatcher.VetoableBroadcast (repeatBetEvent);

			}


		}
				
		/// <summary>
		/// Draws in layer order: static sprites, then meters, then buttons on top.
		/// </summary>
		public virtual void Draw ()
		{
			if (bDashboardVisible) {
				RenderTextureSprites ();
				RenderMeterSprites ();
				RenderButtons ();
			}
		}
		
		protected void RenderTextureSprites ()
		{
			for (int iDash = 0; iDash < (int)HydraPhantomButton.DashObjectType.NUM_DASH; ++iDash) { 
				if (pDashSprites [GetMode ()] [iDash] != null) { 
					// Exactly one of the two credit labels is drawn: CREDITS_TEXT_CASH when
					// showing cash, CREDITS_TEXT when showing credits; every other dash type is
					// always drawn.
					if ((iDash == (int)HydraPhantomButton.DashObjectType.CREDITS_TEXT_CASH && m_bUsingCash) ||
						(iDash == (int)HydraPhantomButton.DashObjectType.CREDITS_TEXT && !m_bUsingCash) ||
					    (iDash != (int)HydraPhantomButton.DashObjectType.CREDITS_TEXT && iDash != (int)HydraPhantomButton.DashObjectType.CREDITS_TEXT_CASH)) {					
					
						pDashSprites [GetMode ()] [iDash].SetFadeLevel (fCurrentFade);
						pDashSprites [GetMode ()] [iDash].Draw ();
					}
				}
			}
		}
		
		protected void RenderMeterSprites ()
		{
			for (int iMeter = 0; iMeter < (int)HydraPhantomButton.MeterType.NUM_METERS; ++iMeter) {
				if (pMeters [GetMode ()] [iMeter] != null) { 
					pMeters [GetMode ()] [iMeter].SetFadeLevel (fCurrentFade);
					pMeters [GetMode ()] [iMeter].Draw ();
				}
			}
		}
		
		protected void RenderButtons ()
		{
			// The palette gets a fresh transform whose alpha is the shared fade, so buttons fade
			// along with the sprites.
			RenderTransform transform = new RenderTransform();
			transform.color.a = fCurrentFade;
			pPalette [GetMode ()].Draw (transform);
		}

		/// <summary>
		/// Serves both Spin and Stop. When auto-spin is running, the click also goes through the
		/// auto-spin toggle, which stops auto-spin, so pressing Spin during auto-spin ends it after
		/// requesting this spin.
		/// </summary>
		public virtual void HandleSpinButton(ButtonEvent e)
		{			
			SlotEventRequestRepeatBetExternal repeatBetEvent = new SlotEventRequestRepeatBetExternal ();

			SlotEventDispatcher.VetoableBroadcast (repeatBetEvent);

            if (bAutoSpin) {
                HandleAutoSpinButton(e);
            }
		}

        /// <summary>
        /// Toggles auto-spin. Starting is refused while a spin is still in progress (until
        /// READY_FOR_NEW_SPIN); stopping is always allowed.
        /// </summary>
        protected virtual void HandleAutoSpinButton(ButtonEvent e)
        {
			if (!bAutoSpin) {

				if (!bSpinInProgress) {
					if (autoSpinHandler != null) {
						autoSpinHandler ();
					} else {
						// -1 requests unlimited auto-spin.
						StartAutoSpinning (-1);
					}
				}

			} else {
				StopAutoSpinning ();
			}
        }

        /// <summary>
        /// Starts auto-spin and requests the first spin at once. For example, with nAutoSpins 3 the
        /// count goes to 3, the first request is accepted and the count drops to 2 with auto-spin
        /// still on. With 1 it drops to 0 and auto-spin turns off right away, because that one
        /// request was the only spin. Values of 0 or below, other than -1, do nothing, and a denied
        /// first request clears both the flag and the count.
        /// </summary>
        public virtual void StartAutoSpinning(int nAutoSpins)
        {
            bool bInfiniteNumberOfAutoSpins = (nAutoSpins == -1);

            if (nAutoSpins > 0 || bInfiniteNumberOfAutoSpins)
			{
				bAutoSpin = true;
                nAutoSpinsRemaining = nAutoSpins;
                var result = SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestRepeatBetExternal());
                if (result != VetoResult.DENIED)
                {
                    if (!bInfiniteNumberOfAutoSpins && --nAutoSpinsRemaining == 0)
                        bAutoSpin = false;

                    ToggleAutoSpinStopButton();
                }
                else
                {
                    bAutoSpin = false;
                    nAutoSpinsRemaining = 0;
                }
            }
        }

        /// <summary>
        /// Also refreshes the auto-spin buttons; an unlimited count stays -1 so
        /// GetNumberAutoSpinsRemaining still reports unlimited.
        /// </summary>
        public virtual void StopAutoSpinning()
        {
            bAutoSpin = false;

            if (nAutoSpinsRemaining != -1) { // if numAutoSpins is infinite, don't reset it
                nAutoSpinsRemaining = 0;
            }

            ToggleAutoSpinStopButton();
        }

        /// <summary>
        /// Clears only the flag: the remaining count and the buttons are left as they are, so
        /// RestartAutoSpinning can resume from the same count.
        /// </summary>
        public virtual void PauseAutoSpinning()
        {
            bAutoSpin = false;
        }

        /// <summary>
        /// Resumes from the stored count and requests the next spin at once through
        /// ContinueAutoSpinning.
        /// </summary>
        public virtual void RestartAutoSpinning()
        {
            bAutoSpin = true;
            ContinueAutoSpinning();
        }

        public int GetNumberAutoSpinsRemaining()
        {
            return nAutoSpinsRemaining;
        }
		
		/// <summary>
		/// Paycharts can be opened only while auto-spin is off.
		/// </summary>
		public virtual void HandleHelpButton (ButtonEvent e)
		{

			if (!bAutoSpin) {
				SlotEventRequestPayglassExternal paychartEvent = new SlotEventRequestPayglassExternal ();
				
				SlotEventDispatcher.VetoableBroadcast (paychartEvent);
				
				
			}
		}
		
		/// <summary>
		/// Payglass page requests use a plain Broadcast, so they cannot be vetoed and no result is
		/// checked.
		/// </summary>
		public virtual void HandlePreviousButton (ButtonEvent e)
		{
			SlotEventRequestPayglassPreviousPageExternal prevPayglass = new SlotEventRequestPayglassPreviousPageExternal ();
			SlotEventDispatcher.Broadcast (prevPayglass);
		}

		
		public virtual void HandleReturnToGameButton (ButtonEvent e)
		{
			SlotEventRequestPayglassReturnToGameExternal returnEvent = new SlotEventRequestPayglassReturnToGameExternal ();
			
			SlotEventDispatcher.Broadcast (returnEvent);
		}

		
		public virtual void HandleNextButton (ButtonEvent e)
		{
			SlotEventRequestPayglassNextPageExternal nextPayglass = new SlotEventRequestPayglassNextPageExternal ();
			SlotEventDispatcher.Broadcast (nextPayglass);
		}
		
		/// <summary>
		/// The Cash In button (control name ChangeDenom) asks for the insert-money screen.
		/// </summary>
		public virtual void HandleClickToChangeButton (ButtonEvent e)
		{
			SlotEventDispatcher.Broadcast (new SlotEventRequestShowInsertMoneyExternal ());
		}
		
		/// <summary>
		/// A missing key reads as DO_NOT_FORCE_CASH_OUT and sends a normal cash-out; a stored value
		/// of DO_FORCE_CASH_OUT sends the forced one; any other stored value sends nothing.
		/// </summary>
		public virtual void HandleCashOutButton (ButtonEvent e)
		{
			int iCashout = PlayerPrefs.GetInt (KEY_FORCE_CASH_OUT, DO_NOT_FORCE_CASH_OUT);
			if (iCashout == DO_NOT_FORCE_CASH_OUT)
				SlotEventDispatcher.Broadcast (new SlotEventDoCashout ());
			else if (iCashout == DO_FORCE_CASH_OUT)
				SlotEventDispatcher.Broadcast (new SlotEventDoForceCashout ());	
		}
		
		public virtual void HandleBetButton (ButtonEvent e)
		{
			SlotEventDispatcher.VetoableBroadcast (new SlotEventRequestBetIncrementExternal ());
		}
		
		public virtual void HandleBetLessButton (ButtonEvent e)
		{
			SlotEventDispatcher.VetoableBroadcast (new SlotEventRequestBetDecrementExternal ());
		}
		
		/// <summary>
		/// Cycles the line count upward with wraparound; with 25 paylines and 25 lines played the
		/// request is for 1 line. The local value is only requested: m_iLinesPlayed changes when a
		/// later DASH_INFO reports it.
		/// </summary>
		public virtual void HandleLinesButton (ButtonEvent e)
		{
			int iNumLines = this.m_iLinesPlayed;
			if (++iNumLines > this.m_iNumberOfPaylines)
				iNumLines = 1;
			
			SlotEventDispatcher.VetoableBroadcast (new SlotEventChangePaylinesBet (iNumLines, true));
		}
		
		/// <summary>
		/// Cycles downward with wraparound; with 1 line played and 25 paylines the request is for
		/// 25.
		/// </summary>
		public virtual void HandleLinesLessButton (ButtonEvent e)
		{
			int iNumLines = this.m_iLinesPlayed;
			if (--iNumLines < 1)
				iNumLines = this.m_iNumberOfPaylines;

			SlotEventDispatcher.VetoableBroadcast (new SlotEventChangePaylinesBet (iNumLines, false));
		}

		public virtual void HandleMaxBetButton (ButtonEvent e)
		{
			SlotEventDispatcher.VetoableBroadcast (new SlotEventRequestMaxBetExternal ());
		}
		
		/// <summary>
		/// Each registration here must have a matching removal in Deinit, or the dispatcher keeps
		/// calling into this dashboard after it is discarded.
		/// </summary>
		protected virtual void AddSlotEventListeners ()
		{
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.DASH_INFO, new SlotEventDispatcher.EventHandler (HandleDashInfo));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.BONUS_STARTED, new SlotEventDispatcher.EventHandler (HandleBonusStarted));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.BONUS_ENDED, new SlotEventDispatcher.EventHandler (HandleBonusEnded));
			
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.SHOW_PAYCHARTS, new SlotEventDispatcher.EventHandler (HandleShowPaycharts));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.CLOSE_PAYCHARTS, new SlotEventDispatcher.EventHandler (HandleClosePaycharts));
			
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.FREE_SPINS_TRIGGERED, new SlotEventDispatcher.EventHandler (HandleFreeSpinsTriggered));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.FREE_SPINS_STARTED, new SlotEventDispatcher.EventHandler (HandleFreeSpinsStarted));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.FREE_SPINS_ENDED, new SlotEventDispatcher.EventHandler (HandleFreeSpinsEnded));
			
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.WARNING_DECISION, new SlotEventDispatcher.EventHandler (HandleWarningDecision));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.VETO_HAS_BEEN_CALLED, new SlotEventDispatcher.EventHandler (HandleVetoHasBeenCalled));
			
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.SHOW_WINNING_LINE, new SlotEventDispatcher.EventHandler (HandleNewWinningLine));

			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.CHANGE_DENOM, new SlotEventDispatcher.EventHandler (HandleDenomChanged));
			
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.SPIN_STARTED, new SlotEventDispatcher.EventHandler (HandleSpinStarted));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.SPIN_ENDED, new SlotEventDispatcher.EventHandler (HandleSpinEnded));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.READY_FOR_NEW_SPIN, new SlotEventDispatcher.EventHandler (HandleReadyForNewSpin));
			
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.PAYOUT, new SlotEventDispatcher.EventHandler (HandlePayout));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.SPECIAL_AWARD, new SlotEventDispatcher.EventHandler (HandleSpecialAward));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.SPIN_CORRECTION, new SlotEventDispatcher.EventHandler (HandleSpinCorrection));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.CLEAR_WINNING_LINES, new SlotEventDispatcher.EventHandler (HandleClearWinningLines));
			
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.ENABLE_INPUT, new SlotEventDispatcher.EventHandler (HandleEnableInput));
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.DISABLE_INPUT, new SlotEventDispatcher.EventHandler (HandleDisableInput));
			
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.SET_DASH_TEXT, new SlotEventDispatcher.EventHandler (HandleSetDashText));
			
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.FINISHED_LOADING, new SlotEventDispatcher.EventHandler (HandleFinishedLoading));
		}
		
		/// <summary>
		/// Removes the same event and handler pairs that AddSlotEventListeners registered; call it
		/// before dropping the dashboard.
		/// </summary>
		public virtual void Deinit ()
		{
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.DASH_INFO, new SlotEventDispatcher.EventHandler (HandleDashInfo));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.BONUS_STARTED, new SlotEventDispatcher.EventHandler (HandleBonusStarted));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.BONUS_ENDED, new SlotEventDispatcher.EventHandler (HandleBonusEnded));
			
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.SHOW_PAYCHARTS, new SlotEventDispatcher.EventHandler (HandleShowPaycharts));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.CLOSE_PAYCHARTS, new SlotEventDispatcher.EventHandler (HandleClosePaycharts));
			
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.FREE_SPINS_TRIGGERED, new SlotEventDispatcher.EventHandler (HandleFreeSpinsTriggered));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.FREE_SPINS_STARTED, new SlotEventDispatcher.EventHandler (HandleFreeSpinsStarted));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.FREE_SPINS_ENDED, new SlotEventDispatcher.EventHandler (HandleFreeSpinsEnded));
			
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.WARNING_DECISION, new SlotEventDispatcher.EventHandler (HandleWarningDecision));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.VETO_HAS_BEEN_CALLED, new SlotEventDispatcher.EventHandler (HandleVetoHasBeenCalled));
			
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.CHANGE_DENOM, new SlotEventDispatcher.EventHandler (HandleDenomChanged));
			
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.SHOW_WINNING_LINE, new SlotEventDispatcher.EventHandler (HandleNewWinningLine));
			
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.SPIN_STARTED, new SlotEventDispatcher.EventHandler (HandleSpinStarted));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.SPIN_ENDED, new SlotEventDispatcher.EventHandler (HandleSpinEnded));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.READY_FOR_NEW_SPIN, new SlotEventDispatcher.EventHandler (HandleReadyForNewSpin));
			
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.PAYOUT, new SlotEventDispatcher.EventHandler (HandlePayout));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.SPECIAL_AWARD, new SlotEventDispatcher.EventHandler (HandleSpecialAward));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.SPIN_CORRECTION, new SlotEventDispatcher.EventHandler (HandleSpinCorrection));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.CLEAR_WINNING_LINES, new SlotEventDispatcher.EventHandler (HandleClearWinningLines));
			
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.ENABLE_INPUT, new SlotEventDispatcher.EventHandler (HandleEnableInput));
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.DISABLE_INPUT, new SlotEventDispatcher.EventHandler (HandleDisableInput));
			
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.SET_DASH_TEXT, new SlotEventDispatcher.EventHandler (HandleSetDashText));
			
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.FINISHED_LOADING, new SlotEventDispatcher.EventHandler (HandleFinishedLoading));
		}
		
		/// <summary>
		/// Copies the game's dashboard snapshot into the meters, rewriting a meter only when its
		/// value changed. The bet per line is applied first because SetMeterText formats by
		/// m_iBetPerLine (three-character trimming and abbreviation at 100 or more). A change in it
		/// therefore forces the bank, total bet and win meters to be reformatted even if their
		/// values are the same.
		/// </summary>
		public virtual void HandleDashInfo (SlotEvent e)
		{
			SlotEventDashInfo sdi = (SlotEventDashInfo)e;
			this.bDoingSkillStop = !sdi.canSpin;

			bool betOrBetPerLineChanged = false;

			if (sdi.betPerLine != m_iBetPerLine) {
				betOrBetPerLineChanged = true;
				UpdateBetPerLine (sdi.betPerLine);
			}
			if (sdi.creditsInMachine != m_iCreditsVisual || betOrBetPerLineChanged == true)
				UpdateBank (sdi.creditsInMachine);
			if (sdi.totalBetAmount != m_iTotalBet || betOrBetPerLineChanged == true)
				UpdateTotalBet (sdi.totalBetAmount);
			if ((int)sdi.linesSelected != m_iLinesPlayed)
				UpdateLinesPlayed ((int)sdi.linesSelected);
			if (sdi.creditsWon != m_iWinAmount || betOrBetPerLineChanged == true)
				UpdateWinMeter (sdi.creditsWon);
			if(sdi.numberOfPaylines != this.m_iNumberOfPaylines)
				UpdateTotalNumberOfPaylines(sdi.numberOfPaylines);
			// Comparing int? values: null against null counts as equal, and null against a number
			// counts as changed.
			if(sdi.numberOfFreeSpins != this.m_iNumberOfFreeSpins)
				UpdateFreeSpinsRemaining(sdi.numberOfFreeSpins);
		}
		
		/// <summary>
		/// Starts a fresh win total for the bonus. When triggered text is requested but empty, the
		/// dash text reads "Bonus!"; when it is not requested, the empty message clears the dash
		/// text of the current mode.
		/// </summary>
		public virtual void HandleBonusStarted (SlotEvent e)
		{
			bCountedThisPay = false;
			totalCredits = 0;

			string sMessage = string.Empty;
			SlotEventBonusStarted se = e as SlotEventBonusStarted;
			if (se.bShowTriggeredInfoText) {
				if (se.triggeredText == string.Empty) {
					sMessage = "Bonus!";
				} else {
					sMessage = se.triggeredText;
				}
			}
			UpdateMessage ((int)HydraPhantomButton.MeterType.DASH_TEXT, sMessage);
		}
		
		public virtual void HandleBonusEnded (SlotEvent e)
		{
		}
		
		/// <summary>
		/// GetMode now returns BONUS_PAYCHARTS unless the bonus dashboard or free spins take
		/// priority.
		/// </summary>
		public virtual void HandleShowPaycharts (SlotEvent e)
		{
			bIsViewingPaycharts = true;
			
			// disable buttons that aren't supposed to be interacted with while paycharts are open
			bDashboardEnabled = bEnableDuringPaychartViewing;
		}
		
		/// <summary>
		/// Re-enables the dashboard whatever its state was, including after an earlier
		/// SetEnableDashboard(false).
		/// </summary>
		public virtual void HandleClosePaycharts (SlotEvent e)
		{
			bIsViewingPaycharts = false;
			bDashboardEnabled = true;
		}
		
		/// <summary>
		/// The flag is set before ClearMessages, so the messages cleared are those of the FREESPINS
		/// mode that GetMode now returns.
		/// </summary>
		public virtual void HandleFreeSpinsStarted (SlotEvent e)
		{
			m_bDoingFreeSpins = true;

			ClearMessages();
		}
		
		/// <summary>
		/// Leaving free spins reopens the special-award window and resets the win total for the
		/// next pay.
		/// </summary>
		public virtual void HandleFreeSpinsEnded (SlotEvent e)
		{
			bAbleToAcceptSpecialAward = true;
			bHasAcceptedSpecialAward = false;

			m_bDoingFreeSpins = false;

			totalCredits = 0;
		}
		
		public void HandleWarningDecision (SlotEvent e)
		{
		}
		
		public void HandleVetoHasBeenCalled (SlotEvent e)
		{
		}
		
		/// <summary>
		/// Only the stored denomination changes; meters keep their old formatting until they are
		/// next updated or ForceRefreshMeters runs.
		/// </summary>
		public void HandleDenomChanged (SlotEvent e)
		{
			SlotEventChangeDenom changed = (SlotEventChangeDenom)e;
			m_eCurrentDenomination = changed.denom;
		}
		
		/// <summary>
		/// Shows the text of the line currently on display and keeps the Total Paid message in
		/// step. Line wins are summed at most once per pay: for lines worth 10, 20 and 5, the event
		/// at index 0 adds 35, and later events, including the loop back to index 0, add nothing.
		/// The totalCredits == 0 clause also lets the sum run when the first event seen is not
		/// index 0.
		/// </summary>
		public virtual void HandleNewWinningLine (SlotEvent e)
		{
			SlotEventShowWinningLine newWinningLine = (SlotEventShowWinningLine)e;
			
			if (newWinningLine.winningLines.Size () > 0) {

				UpdateMessage ((int)HydraPhantomButton.MeterType.LINE_WIN_TEXT, 
				               newWinningLine.winningLines [newWinningLine.currentShowingIndex].text);
				
				// Total credits are only added up on the first line, so looping through the lines again doesn't count them twice
				if ((newWinningLine.currentShowingIndex == 0 && !bCountedThisPay) || totalCredits == 0) {
					bCountedThisPay = true;
					for (int i = 0; i < newWinningLine.winningLines.Size (); ++i) {
						totalCredits += newWinningLine.winningLines [i].creditsWon;
					}
				}
				
				// Update Total Paid Meter
				UpdateMessage ((int)HydraPhantomButton.MeterType.TOTAL_WIN_TEXT, "Total Paid: " + 
				               PhantomSlotUtil.GetCreditsString (totalCredits, 
				           (SlotMachineDenominations)m_eCurrentDenomination, 
				           m_bUsingCash, 
				           false, 
				           !SlotGame.CONFIG_usingCredits, 
				           m_iBetPerLine));

			}
		}
		
		protected virtual void HandleFreeSpinsTriggered (SlotEvent e)
		{
		}
		
		/// <summary>
		/// Resets the per-spin win and award state, swaps Spin for Stop, and takes the bet from
		/// Credits unless this is a free spin; for example, 1000 credits with a 50 bet leaves 950.
		/// </summary>
		public virtual void HandleSpinStarted (SlotEvent e)
		{
			totalCredits = 0;
			bCountedThisPay = false;
			bSpinning = true;
			bSpinInProgress = true;
			bAbleToAcceptSpecialAward = true;
			bHasAcceptedSpecialAward = false;
			
			// Clear Textfields
			ClearMessages ();
			// End Clear Textfields
			
			ToggleSpinStopButton ();
			
			// The event is cast with as and used without a null check, so this handler must only
			// receive SlotEventSpinStarted.
			if (!(e as SlotEventSpinStarted).bFreeSpin) {
				Credits -= (e as SlotEventSpinStarted).totalBetAmount;
			}

			string sMessage = string.Empty;
			SlotEventSpinStarted se = e as SlotEventSpinStarted;
			// With no triggered text, a free spin that shows bonus reels reads "Bonus Reels In
			// Play" and every other spin reads "Good Luck".
			if (se.bShowTriggeredInfoText) {
				if (se.triggeredText == string.Empty) {
					if (se.bFreeSpin && se.bDisplayBonusReelsInPlay) {
						sMessage = "Bonus Reels In Play";
					} else {
						sMessage = "Good Luck";
					}
				} else {
					sMessage = se.triggeredText;
				}
			}
			UpdateMessage ((int)HydraPhantomButton.MeterType.DASH_TEXT, sMessage);
		}
		
		/// <summary>
		/// Clears only the current mode's three text meters; the same meters in other modes keep
		/// their text.
		/// </summary>
		protected virtual void ClearMessages ()
		{
			if (pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.TOTAL_WIN_TEXT] != null) { 
				pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.TOTAL_WIN_TEXT].SetText (string.Empty);
			}
			
			if (pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.LINE_WIN_TEXT] != null) { 
				pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.LINE_WIN_TEXT].SetText (string.Empty);
			}
			
			if (pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.DASH_TEXT] != null) { 
				pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.DASH_TEXT].SetText (string.Empty);
			}
		}
		
		/// <summary>
		/// Shows Spin again, but bSpinInProgress stays true until READY_FOR_NEW_SPIN, so auto-spin
		/// cannot be started from the button yet.
		/// </summary>
		public virtual void HandleSpinEnded (SlotEvent e)
		{
			bSpinning = false;
			bAbleToAcceptSpecialAward = true;
			ToggleSpinStopButton ();
		}
		
		/// <summary>
		/// Ends the spin cycle. With early submission, auto-spin continues here; otherwise
		/// HandleEnableInput continues it, so each spin is followed by only one of the two.
		/// </summary>
		public virtual void HandleReadyForNewSpin (SlotEvent e)
		{
			bSpinInProgress = false;
			bAbleToAcceptSpecialAward = true;
			bHasAcceptedSpecialAward = false;
			
			if (bAutoSpin && bEarlySpinSubmission) {		
				ContinueAutoSpinning ();
			}
			
			ToggleAutoSpinStopButton ();
		}

		/// <summary>
		/// The early-submission flag is stored before the special-award check, so it is current
		/// even when this payout is not credited.
		/// </summary>
		public virtual void HandlePayout (SlotEvent e)
		{
			bEarlySpinSubmission = (e as SlotEventPayout).bEarlySubmission;

			// If we already processed a Special Award, we should never add payout to the bank
			if(bHasAcceptedSpecialAward) {
				return;
			}

			// During a normal spin the payout is added. During free spins inside a spin it is not,
			// and a payout arriving after the spin cycle ended is always added. For example, 950
			// credits and a payout of 200 give 1150, and any special award for the same spin is
			// then ignored.
			if (bSpinInProgress) {
				if (!(e as SlotEventPayout).bDoingFreeSpins) {
					Credits += (e as SlotEventPayout).creditsPaid;
				}
			} else { // this happens on free spins after the last spin as the payout comes before the free spin ending
				Credits += (e as SlotEventPayout).creditsPaid;
			}

			bAbleToAcceptSpecialAward = false;
		}
		
		/// <summary>
		/// The first special award in a window is credited and blocks the payout of the same spin;
		/// the window reopens at the next spin start, spin end, ready-for-new-spin or free-spin
		/// end.
		/// </summary>
		protected virtual void HandleSpecialAward (SlotEvent e)
		{
			// If Special Award is triggered more than once, the HandlePayout has already updated the meters.
			// We should not add the Special Award to the bank
			if(!bAbleToAcceptSpecialAward) {
				return;
			}

			Credits += (e as SlotEventSpecialAward).awardAmount;

			bAbleToAcceptSpecialAward = false;
			bHasAcceptedSpecialAward = true;
		}
		
		/// <summary>
		/// The delta may be negative, and it is added as given to bring Credits in line after a
		/// spin.
		/// </summary>
		protected virtual void HandleSpinCorrection (SlotEvent e)
		{
			System.Int64 creditDifferenceBetweenLastSpin = (e as SlotEventSpinCorrection).CreditAdjustmentDelta;
			
			Credits += creditDifferenceBetweenLastSpin;
		}
		
		/// <summary>
		/// Requests the next auto-spin when the count allows it. With 2 remaining, an accepted
		/// request leaves 1; the next leaves 0 and turns auto-spin off. A denied request turns
		/// auto-spin off and clears a finite count. The auto-spin buttons are not refreshed here.
		/// </summary>
		protected void ContinueAutoSpinning ()
		{
			if (!bAutoSpin) {
				return;
			}
			
			if (nAutoSpinsRemaining > 0 || nAutoSpinsRemaining == -1) {
				var result = SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestRepeatBetExternal());
				if (result == VetoResult.DENIED)
				{
					bAutoSpin = false;
					if (nAutoSpinsRemaining != -1) // if numAutoSpins is infinite, don't reset it
						nAutoSpinsRemaining = 0;
				}
				else
				{
					if (nAutoSpinsRemaining != -1) // if it's -1 we don't care
					{
						nAutoSpinsRemaining--;
						if (nAutoSpinsRemaining == 0) {
							bAutoSpin = false;
						}
					}
				}
			}
		}
		
		public virtual void HandleClearWinningLines (SlotEvent e)
		{
			ClearMessages ();
		}
		
		/// <summary>
		/// Puts the same text on all three text meters of the current mode.
		/// </summary>
		protected virtual void HandleSetDashText (SlotEvent e)
		{
			string strDashText = (e as SlotEventSetDashText).str_DashText;

			if (pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.LINE_WIN_TEXT] != null) {
				pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.LINE_WIN_TEXT].SetText (strDashText);
			}
			
			if (pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.TOTAL_WIN_TEXT] != null) {
				pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.TOTAL_WIN_TEXT].SetText (strDashText);
			}
			
			if (pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.DASH_TEXT] != null) {
				pMeters [GetMode ()] [(int)HydraPhantomButton.MeterType.DASH_TEXT].SetText (strDashText);
			}
		}

		/// <summary>
		/// Syncs Spin/Stop visibility with bSpinning once loading is done, since buttons start
		/// visible and enabled.
		/// </summary>
		protected virtual void HandleFinishedLoading(SlotEvent e)
		{
			ToggleSpinStopButton ();
		}

		/// <summary>
		/// Input comes back for all four palettes, not just the current mode. Without early
		/// submission this is where auto-spin requests its next spin.
		/// </summary>
		protected virtual void HandleEnableInput (SlotEvent e)
		{
			for (int iMode = 0; iMode < 4; ++iMode) {
				if (pPalette [iMode] != null) {
					pPalette [iMode].SetActive (true);
				}
			}

			if (bAutoSpin && !bEarlySpinSubmission) {
				ContinueAutoSpinning ();
			}
				
		}
		
		protected virtual void HandleDisableInput (SlotEvent e)
		{
			DisableAllButtons ();
		}
		
		/// <summary>
		/// Turns input off for every mode's palette; the buttons stay drawn.
		/// </summary>
		protected virtual void DisableAllButtons ()
		{
			for (int iMode = 0; iMode < 4; ++iMode) {
				if (pPalette [iMode] != null) {
					pPalette [iMode].SetActive (false);
				}
			}
		}
		
		/// <summary>
		/// Priority is bonus dashboard, then free spins, then paycharts, then base; for example,
		/// paycharts opened during free spins still show the FREESPINS row.
		/// </summary>
		protected int GetMode ()
		{
			if (bUseBonusDashboard)
				return (int)HydraPhantomButton.ButtonMode.BONUS;
				
			if (m_bDoingFreeSpins) {
				return (int)HydraPhantomButton.ButtonMode.FREESPINS;
			}
			
			if (bIsViewingPaycharts) {
				return (int)HydraPhantomButton.ButtonMode.BONUS_PAYCHARTS;
			}
			
			return (int)HydraPhantomButton.ButtonMode.BASE;
		}
		
		public void SetUseBonusDashboard (bool bUse)
		{
			this.bUseBonusDashboard = bUse;
		}
		
		public void SetEnableDashboard (bool bEnable)
		{
			this.bDashboardEnabled = bEnable;
		}
		
		/// <summary>
		/// The change reaches Draw only after the next Update copies it from the control sprite.
		/// </summary>
		public void SetDashboardVisibility (bool bIsVisible)
		{
			pSprite_Control.SetVisible (bIsVisible);
		}
		
		/// <summary>
		/// Delegates the timing to the control sprite; startTime is in that sprite's time units.
		/// </summary>
		public void QueueDashboardVisibility (float startTime, bool bVisibility)
		{
			pSprite_Control.QueueVisible (startTime, bVisibility);
		}
		
		/// <summary>
		/// Acts only when both Spin and Stop exist in the current mode, and makes them exclusive:
		/// Spin while idle, Stop while spinning. Other modes' buttons keep their state until this
		/// runs with their mode current.
		/// </summary>
		protected void ToggleSpinStopButton ()
		{
			if (pButtons [GetMode ()] [(int)HydraPhantomButton.DashButtonType.SPIN] != null &&
				pButtons [GetMode ()] [(int)HydraPhantomButton.DashButtonType.STOP] != null) {

				pButtons [GetMode ()] [(int)HydraPhantomButton.DashButtonType.SPIN].SetEnabled (!this.bSpinning);
				pButtons [GetMode ()] [(int)HydraPhantomButton.DashButtonType.SPIN].SetVisible (!this.bSpinning);
			
				pButtons [GetMode ()] [(int)HydraPhantomButton.DashButtonType.STOP].SetEnabled ( this.bSpinning);
				pButtons [GetMode ()] [(int)HydraPhantomButton.DashButtonType.STOP].SetVisible ( this.bSpinning);
			}
		}
		
		/// <summary>
		/// Auto-spin start and stop buttons are toggled for the current mode; if the mode has no
		/// stop button, the start button stays visible but is disabled while auto-spin runs.
		/// </summary>
		protected void ToggleAutoSpinStopButton ()
		{
            if (pButtons[GetMode()][(int)HydraPhantomButton.DashButtonType.AUTOSPIN] != null)
            { 
				pButtons[GetMode()][(int)HydraPhantomButton.DashButtonType.AUTOSPIN].SetEnabled(!bAutoSpin);

				// the start button only hides when there is a stop button to take its place
				if ((pButtons[GetMode()][(int)HydraPhantomButton.DashButtonType.STOP_AUTOSPIN] != null)) 
					pButtons[GetMode()][(int)HydraPhantomButton.DashButtonType.AUTOSPIN].SetVisible(!bAutoSpin);
			}
			
			if ( pButtons [GetMode ()] [(int)HydraPhantomButton.DashButtonType.STOP_AUTOSPIN] != null ) {

				pButtons[GetMode()][(int)HydraPhantomButton.DashButtonType.STOP_AUTOSPIN].SetEnabled(bAutoSpin);
				pButtons[GetMode()][(int)HydraPhantomButton.DashButtonType.STOP_AUTOSPIN].SetVisible(
					bAutoSpin);

			}
		}

		
		/// <summary>
		/// Note the argument order: this method takes click, mouse-over, release, while
		/// SetEventSounds receives click, release, mouse-over.
		/// </summary>
		public void SetAllButtonSounds (PhantomSample pSampleClick, PhantomSample pSampleMouseOver, PhantomSample pSampleRelease)
		{
			for (int iMode = 0; iMode < 4; ++iMode) {
				for (int iButtonType = 0; iButtonType < (int)HydraPhantomButton.DashButtonType.NUM_BUTTONS; ++iButtonType) {
					if (pButtons [iMode] [iButtonType] != null) {
						pButtons [iMode] [iButtonType].SetEventSounds (pSampleClick, pSampleRelease, pSampleMouseOver);
					}
				}
			}
		}
		
		/// <summary>
		/// Queued on the control sprite, so the fade reaches every element through fCurrentFade on
		/// later Updates.
		/// </summary>
		public void QueueFadeDashboard (float startTime, float startFade, float endFade, float duration)
		{
			pSprite_Control.QueueFade (startTime, startFade, endFade, duration);
		}
		
		public void SetFadeLevel (float fadeLevel)
		{
			pSprite_Control.SetFadeLevel (fadeLevel);
		}
		
		public void SetSpecificButtonSounds (int iMode, int iButtonType, PhantomSample pSampleClick, PhantomSample pSampleMouseOver, PhantomSample pSampleRelease)
		{
			if (pButtons [iMode] [iButtonType] != null) {
				pButtons [iMode] [iButtonType].SetEventSounds (pSampleClick, pSampleRelease, pSampleMouseOver);
			}
		}
		
		/// <summary>
		/// Rewrites every meter in all modes from the stored values; call it after changing
		/// abbreviation settings or the denomination so the formatting is applied at once.
		/// </summary>
		public virtual void ForceRefreshMeters ()
		{
			UpdateBank (m_iCreditsVisual);
			UpdateBetPerLine (m_iBetPerLine);
			UpdateTotalBet (m_iTotalBet);
			UpdateWinMeter (m_iWinAmount);
			UpdateLinesPlayed (m_iLinesPlayed);
			UpdateFreeSpinsRemaining (m_iNumberOfFreeSpins);
		}
		

		
		/// <summary>
		/// Does nothing during auto-spin. On a validation check with a different server value,
		/// Credits is left unchanged; in every other case Credits takes the server value.
		/// </summary>
		public virtual void CompareBankrollToServerWithServerDisabled (System.Int64 lServerBankRoll, bool bIsServerValidationCheck)
		{
			if (bAutoSpin) {
				return;
			}
			
			if (bIsServerValidationCheck && !Credits.Equals (lServerBankRoll)) {
				// bankroll hacked
			} else {
				Credits = lServerBankRoll;
			}
		}
		
		public virtual void CompareBankrollToServerWithAutospinOrServerEnabled (System.Int64 lServerBankRoll, bool bServerEnabled)
		{
			// comparison not needed since the server is handling it at this point
		}
		
		/// <summary>
		/// Writes to the credits meter of every mode, not just the current one, so switching modes
		/// shows current values without a refresh.
		/// </summary>
		protected void UpdateBank (System.Int64 bank)
		{
			m_iCreditsVisual = bank;
				
			for (int iMode = 0; iMode < 4; ++iMode) {
				if (pMeters [iMode] [(int)HydraPhantomButton.MeterType.CREDITS] != null) { 
					SetMeterText (pMeters [iMode] [(int)HydraPhantomButton.MeterType.CREDITS], 
				              (int)HydraPhantomButton.MeterType.CREDITS, 
						      bank, bMeterAbbreviates [iMode] [(int)HydraPhantomButton.MeterType.CREDITS]);
				}			
			}
		}
		
		protected void UpdateBetPerLine (System.Int64 betPerLine)
		{
			m_iBetPerLine = betPerLine;
			
			for (int iMode = 0; iMode < 4; ++iMode) {
				if (pMeters [iMode] [(int)HydraPhantomButton.MeterType.BET_PER_LINE] != null) { 
					SetMeterText (pMeters [iMode] [(int)HydraPhantomButton.MeterType.BET_PER_LINE], 
				              (int)HydraPhantomButton.MeterType.BET_PER_LINE, 
				              betPerLine, bMeterAbbreviates [iMode] [(int)HydraPhantomButton.MeterType.BET_PER_LINE]);
				}
			}
		}
		
		protected void UpdateTotalBet (System.Int64 totalBet)
		{
			m_iTotalBet = totalBet;
			
			for (int iMode = 0; iMode < 4; ++iMode) {
				if (pMeters [iMode] [(int)HydraPhantomButton.MeterType.TOTAL_BET] != null) { 
					SetMeterText (pMeters [iMode] [(int)HydraPhantomButton.MeterType.TOTAL_BET], 
				              (int)HydraPhantomButton.MeterType.TOTAL_BET, 
				              totalBet, bMeterAbbreviates [iMode] [(int)HydraPhantomButton.MeterType.TOTAL_BET]);
				}
			}
		}
		
		protected void UpdateWinMeter (System.Int64 totalWinAmount)
		{
			m_iWinAmount = totalWinAmount;
			
			for (int iMode = 0; iMode < 4; ++iMode) {
				if (pMeters [iMode] [(int)HydraPhantomButton.MeterType.WIN] != null) { 
					SetMeterText (pMeters [iMode] [(int)HydraPhantomButton.MeterType.WIN], 
				              (int)HydraPhantomButton.MeterType.WIN, 
				              m_iWinAmount, bMeterAbbreviates [iMode] [(int)HydraPhantomButton.MeterType.WIN]);
				}
			}
		}
		
		/// <summary>
		/// Lines played are shown as a plain integer, with no money or credit formatting.
		/// </summary>
		protected void UpdateLinesPlayed (int linesPlayed)
		{
			this.m_iLinesPlayed = linesPlayed;
			
			for (int iMode = 0; iMode < 4; ++iMode) {
				if (pMeters [iMode] [(int)HydraPhantomButton.MeterType.LINES] != null) {
					pMeters [iMode] [(int)HydraPhantomButton.MeterType.LINES].SetText (m_iLinesPlayed.ToString ());
				}
			}
		}
		
		/// <summary>
		/// Only stored; the line buttons use it as the wraparound limit.
		/// </summary>
		protected void UpdateTotalNumberOfPaylines(int iNumberOfPaylines)
		{
			this.m_iNumberOfPaylines = iNumberOfPaylines;
		}
		
		protected void UpdateFreeSpinsRemaining (int? iFreeSpinsRemaining)
		{
			this.m_iNumberOfFreeSpins = iFreeSpinsRemaining;
			for (int iMode = 0; iMode < 4; ++iMode) {
				if (pMeters [iMode] [(int)HydraPhantomButton.MeterType.FREE_SPINS_REMAINING] != null) {
					string sNumber = this.m_iNumberOfFreeSpins == null ? NULL_FREE_SPIN_INDICATOR : this.m_iNumberOfFreeSpins.ToString ();
					pMeters [iMode] [(int)HydraPhantomButton.MeterType.FREE_SPINS_REMAINING].SetText (sNumber);
				}
			}
		}
		

		/// <summary>
		/// Targets only the current mode's meter and skips SetText when the text is already the
		/// same.
		/// </summary>
		protected void UpdateMessage (int iMessageType, string text)
		{
			if ((pMeters [GetMode ()] [iMessageType] != null) &&
			    (pMeters [GetMode ()] [iMessageType].GetText () != text)) {
				pMeters [GetMode ()] [iMessageType].SetText (text);
			}
		}
		
		public void SetScaleForMeter (int iMode, int iMeterType, float fScale)
		{
			if (pMeters [iMode] [iMeterType] != null) {
				pMeters [iMode] [iMeterType].SetScale (fScale);
			}
		}
		
		/// <summary>
		/// Applies fScale to every activated meter in all four modes.
		/// </summary>
		public void SetScaleForAllMeters (int iMode, int iMeterType, float fScale)
		{
			for (int iModeCounter = 0; iModeCounter < 4; ++iModeCounter) {
				for (int iMeterTypeCounter = 0; iMeterTypeCounter < (int)HydraPhantomButton.MeterType.NUM_METERS; ++iMeterTypeCounter) {
					if (pMeters [iModeCounter] [iMeterTypeCounter] != null) {
						pMeters [iModeCounter] [iMeterTypeCounter].SetScale (fScale);
					}
				}
			}
		}
		
		/// <summary>
		/// Takes effect the next time that meter's value is written, for example through
		/// ForceRefreshMeters.
		/// </summary>
		public void SetMeterAbbreviates (int iMode, int iMeterType, bool bAbbreviate)
		{
			bMeterAbbreviates [iMode] [iMeterType] = bAbbreviate;
		}
		
		/// <summary>
		/// Formats an amount for one meter. In cash mode an abbreviated meter uses the money
		/// abbreviator. Otherwise the credits meter drops its last three characters only above
		/// 100000000, and other meters drop them when the bet per line is 100 or more; a
		/// 7-character string becomes 4. In credit mode the number formatter gets the abbreviation
		/// and bet-per-line flags instead.
		/// </summary>
		protected void SetMeterText (PhantomSprite pMeter, int iMeterType, System.Int64 fAmount, bool bUseAbbreviation)
		{
			if (m_bUsingCash) {
				if (bUseAbbreviation) {
					pMeter.SetText (PhantomUtil.GetAbbreviatedMoneyStringFromPennies (fAmount, m_iBetPerLine >= 100, true, 1));
				} else {					
					string sString = PhantomSlotUtil.GetCreditsString (fAmount, 
				                                                   (SlotMachineDenominations)m_eCurrentDenomination,
				                                                   m_bUsingCash,
				                                                   false,
				                                                   !SlotGame.CONFIG_usingCredits,
				                                                   this.m_iBetPerLine);
					
					if (iMeterType == (int)HydraPhantomButton.MeterType.CREDITS) {						
						if (fAmount > 100000000 && m_bUsingCash) { 
							if (sString.Length >= 3) {
								sString = sString.Substring (0, sString.Length - 3);
							}
							pMeter.SetText (sString);
						} else { 
							pMeter.SetText (sString);
						}
					} else {
						if (this.m_iBetPerLine >= 100 && sString.Length >= 3) {							
							sString = sString.Substring (0, sString.Length - 3);
						}
						
						pMeter.SetText (sString);
					}
				}
			} else {
				pMeter.SetText (HydraUtil.GetFormattedNumberStringFromPennies (fAmount, 
				                                                               bUseAbbreviation, 
				                                                               (m_iBetPerLine >= 100), 
				                                                               true,
				                                                               1,
				                                                               m_bUsingCash));
			}
		}

		/// <summary>
		/// Returns the button of the given type for the current mode only, or null if that mode
		/// never activated it.
		/// </summary>
		public HydraPhantomButton GetButton (int iButton)
		{
			int iMode = GetMode ();
			return pButtons [iMode] [iButton];
		}
	}
}
