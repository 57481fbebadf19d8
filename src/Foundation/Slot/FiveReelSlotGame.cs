using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Anticheat;

namespace RENNOTIA.Foundation.Slot
{

	/// <summary>
	/// Shared base for five-reel slots. Subclasses supply symbols, pay tables, reel strips, art and
	/// sounds through the virtual hooks. This class runs the spin, pay, count-up and bonus state
	/// machine each frame, driven by UpdateGame, Draw and HandleInput.
	/// </summary>
	public abstract class FiveReelSlotGame : SlotGame
	{

		//Global control configurations.

		public static bool CONFIG_playBetChangeSamples = true;

		public static bool CONFIG_bShouldDisplayBetPerLineAsCredit = false;
		public static bool CONFIG_isInDreamWorldOdds = false;
		public static bool CONFIG_allowCashCreditsToggle = false;

		protected const int MAX_SYMBOL_COUNT = 256;

		private bool m_bUsingOnDemandPaycharts;
		
		public SlotTypes m_eSlotType = SlotTypes.UNITY_5X3;

		//game state
		protected GameStates m_eGameState = GameStates.PLACING_BETS;
		
		protected HydraPaychart m_pPaychartObject = null;
		
		
		protected bool bDreamWorld = CONFIG_isInDreamWorldOdds;

		public static float reelPlateXScale = 1.0f;
		public static float reelPlateYScale = 1.0f;
		public static float reelPlateXOffset = 0.0f;
		public static float reelPlateYOffset = 0.0f;
		
		protected int m_iNumberOfReels = 5;

		protected int m_iNumberOfPaylines = 25;       //number of active paylines
		protected long m_iMaxBetPerLine = 5;          //maximum amount of a bet per line
		private PaylineRenderer m_paylineRenderer;    //The payline renderer
		protected long m_iLinesPerBet = 1;
		protected PhantomArrayList<long> m_iBetPerLineAmounts = new PhantomArrayList<long>(new long[] { 1, 2, 3, 4, 5 });

		protected bool m_bTournamentMode = false;
		protected bool m_bFacebookGame = false;
		protected RenderStates m_eRenderState = RenderStates.SHOWING_REELS;

		private bool _bDoingFreeSpins = false;
		protected bool m_bDoingSkillStop = false;


		protected long m_iFeatureBet = 0;

		private long __m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
		/// <summary>
		/// Assigning this property restarts bet tracking. Writing the backing field directly
		/// bypasses the anti-cheat comparison.
		/// </summary>
		protected long m_iBetPerLine {
			get { return __m_iBetPerLine; }
			set { __m_iBetPerLine = value; BeginTrackingBetPerLine(); } 
		}
		protected int m_iFreeSpinMultiplier = 1;
		protected long m_iPaylinesBetCount = 0;       //how many paylines has the bet covered?

		protected long m_iCredits = 0;
		
		protected SlotMachineDenominations m_eCurrentDenomination = SlotMachineDenominations.ONE;

		
		protected bool m_bAllowBangupSound = true;
		
		protected long m_iWinAmount = 0;

		protected long m_i64FreeSpinWinAmount = 0;
		protected long m_iInGameWinAmount = 0;
		protected long m_i64BonusWinAmount = 0;
		protected long m_iPostPayoutWinAmount = 0;
		protected long m_i64CreditsToPayout = 0;

		private int __m_iNumberOfFreeSpins;
		/// <summary>
		/// With anti-cheat on, the first write or one after the handle becomes invalid starts
		/// tracking at the new value. Later writes report only the change. Example: 10 to 9 reports
		/// -1.
		/// </summary>
		protected int m_iNumberOfFreeSpins {
			get { return __m_iNumberOfFreeSpins; }
			set {
				if (SlotGame.CONFIG_AntiCheatEnabled){
					if (freeSpinsTrackerHandle == null) {
						freeSpinsTrackerHandle = valueTracker_FreeSpins.BeginTrackingValue(value);
					}
					else if (!freeSpinsTrackerHandle.GetIsValid()) {
						freeSpinsTrackerHandle = valueTracker_FreeSpins.BeginTrackingValue(value);
					}
					else {
						int change = value - __m_iNumberOfFreeSpins;
						valueTracker_FreeSpins.UpdateTrackedValue(freeSpinsTrackerHandle, change);
					}
				}
				__m_iNumberOfFreeSpins = value;
			}
		}
		
		protected int m_iCurrentWinningLineIndex = -1;

		protected PhantomArrayList<BonusInformation> m_CurrentBonusStack = new PhantomArrayList<BonusInformation>();
		protected PhantomArrayList<BonusInformation> m_BonusQueue = new PhantomArrayList<BonusInformation>();
		protected PhantomArrayList<WinningLineInfo> m_SavedBonusWinnings = new PhantomArrayList<WinningLineInfo>();
		
		protected int m_nBonusTriggerSoundsPlayed = 0;


		protected bool m_bIncreasedPaylineBetCount = false;
		protected bool m_bShowingSolidPaylines = false;
		protected bool m_bNeedToPlayWinningWildSound = false;
		
		//ticket this spin stuff
		protected bool m_bShownAllWinningPaylines = false;
		protected bool m_bPaidOutThisSpin = false;
		protected int m_iNumberOfPaycharts = 0;
		protected int m_iCurrentPaychartIndex = 0;
		protected float m_fCreditPaidOutTimer = 0.0f;
		protected float m_fStateUpdateTimer = 0.0f;
		protected float m_fPaylineCycleRate = 2000.0f;
		protected float m_fPaylineChangedTimer = 0.0f;
		protected int m_iPowerMultiplier = 1;
		protected bool m_bChangedPaylines = false;
		protected string m_strEncouragementText = null;
		protected PhantomArrayList<WinningLineInfo> currentWinningLines;
		
		
		protected bool m_bScatterPaysMustBeAdjacent = false;
		protected bool m_bWildsCountAsScatters = false;
		
		protected int m_iStatsFreeSpinCount = 0;
		protected int m_iLastFreeSpinsID = 0;

		protected AudioSource storyboardMusic = null;
		protected AudioSource creditsCounterSound = null;

		protected Texture2D reelPlateTexture = null;
		protected Texture2D freeSpinReelPlateTexture = null;
		protected Texture2D payglass1Texture = null;
		protected Texture2D payglass2Texture = null;
		protected Texture2D payglass3Texture = null;
		protected Texture2D payglass4Texture = null;
		protected Texture2D payglass5Texture = null;
		protected Texture2D payglass6Texture = null;
		protected Texture2D payglass7Texture = null;
		protected Texture2D payglass8Texture = null;
		protected Texture2D payglass9Texture = null;
		protected Texture2D payglass10Texture = null;
		protected Texture2D payglass11Texture = null;
		protected Texture2D payglass12Texture = null;

		protected PhantomTexture payglass1Drawable = null;
		protected PhantomTexture payglass2Drawable = null;
		protected PhantomTexture payglass3Drawable = null;
		protected PhantomTexture payglass4Drawable = null;
		protected PhantomTexture payglass5Drawable = null;
		protected PhantomTexture payglass6Drawable = null;
		protected PhantomTexture payglass7Drawable = null;
		protected PhantomTexture payglass8Drawable = null;
		protected PhantomTexture payglass9Drawable = null;
		protected PhantomTexture payglass10Drawable = null;
		protected PhantomTexture payglass11Drawable = null;
		protected PhantomTexture payglass12Drawable = null;

		protected PhantomRect nextPaychartRect = new PhantomRect();
		protected PhantomRect previousPaychartRect = new PhantomRect();
		protected PhantomRect closePaychartRect = new PhantomRect();

		protected PhantomTexture caseButtonsDrawable = null;

		protected float nextSymbolUpdateTime = 0.0f;
		protected int animatingSymbolCount = 0;
		protected AnimatingTileMap[] animatingSymbols = null;
		protected PhantomSample[] pSampleWinningSymbolSounds = null;

		protected bool m_bPlayedSmallPaySound = false;
		protected bool m_bPlayedCounterLoop = false;

		protected SlotReel[] slotReels = null;
		protected SlotReel[] m_SavedReels = null;
		
		protected int[,] symbolPays = null;
		protected int[] iSymbolRank = null;
		
		protected PhantomTexture reelPlateDrawable = null;
		protected PhantomTexture freeSpinReelPlateDrawable = null;

		protected bool bIsCheatingReels = false;
		protected int iCheatReel = -1;
		protected float fCheatLastYPos = 0.0f;

		protected bool bShouldNextSpinBeCheat = false;
		protected int[] iCheatSymbols = null;
	
		protected bool m_bFilledPrepayoutBonusQueueThisSpin = false;
		protected bool m_bFilledPostpayoutBonusQueueThisSpin = false;
		protected bool m_bNeedToCheckPayoutStatus = false;
		
		/// <summary>
		/// A new renderer inherits the current free-spin mode, so swapping renderers mid-feature
		/// keeps the free-spin look.
		/// </summary>
		protected PaylineRenderer paylineRenderer {
			get { return m_paylineRenderer; }
			set {
				if(m_paylineRenderer != null && value != null){ //set payline render's free spin mode when it changes.
					value.m_freeSpinMode = m_paylineRenderer.m_freeSpinMode;
				}
				m_paylineRenderer = value;
			}
		}		
		
		/// <summary>
		/// Setting this also flips the renderer's free-spin mode, so the flag and the drawing stay
		/// in step.
		/// </summary>
		protected virtual bool IsDoingFreeSpins {get {return _bDoingFreeSpins;} set{ _bDoingFreeSpins = value; if(paylineRenderer != null) paylineRenderer.m_freeSpinMode=value; }}//tells whether or not we are doing free spins
		
		protected PhantomSample m_pSampleSlotButtonPressed = null;
		protected PhantomSample m_pSampleSlotButtonReleased = null;
		protected PhantomSample m_pSampleSlotButtonMouseOver = null;
		protected PhantomSample m_pSampleLeverPull = null;
		protected PhantomSample m_pSampleStoryBoardMusic = null;
		protected PhantomSample m_pSampleCurrentSlotSound =null;
		protected PhantomSample m_pSampleInsertBill = null;
		
		protected PhantomSample m_pSampleWinningWild = null;
		protected PhantomSample m_pSampleWinningSymbol = null;
		protected PhantomSample m_pSampleTriggeredFeature = null;
		protected PhantomSample m_pSampleFreeSpinMusic = null;


		protected PhantomSample m_pSampleReelSlowDownLoop = null;
		protected PhantomSample m_pSampleSmallPay = null;

		
	
		protected SlotCounterLoop m_pSlotCounterLoop = null;
		protected SoundTypes m_eCurrentPlayingSound = SoundTypes.NONE;

		protected int m_iLastCounterLoopPlayedIndex = -1;
		protected int m_iLastSmallPayPlayedIndex = -1;

		protected int m_iNumberOfNormalPayCounterLoops = 4;
		protected int m_iNumberOfSmallPaySounds = 8;
		protected int m_iNumberOfReelSpinSamples = 0;

		protected PhantomSample genericCreditCounterSample = null;

		protected float m_fFreeSpinsMusicFadeInDelay = 0.0f;

		public static SlotCelebrationsManager pSlotCelebrationManager = null; 
		public static SlotChangeBetWarningInterface pSlotChangeBetWarningInterface = null;

		protected bool m_bDoingPostPayoutBonusState = false;
		
		private PhantomAssetBundle bundle;

		protected ExtendedPillars extendedPillars_Top = null;

		protected MathLoader mathLoader = null;

		protected RENNOTIA.Foundation.Anticheat.ValueTrackerHandle freeSpinsTrackerHandle = null; //Only used when CONFIG_AntiCheatEnabled
		protected RENNOTIA.Foundation.Anticheat.ValueTrackerHandle betPerLineTrackerHandle = null; //Only used when CONFIG_AntiCheatEnabled

		/// <summary>
		/// Every listener added here has a matching removal in Dispose. A new listener needs both,
		/// or the dispatcher keeps calling a disposed game.
		/// </summary>
		public override void Awake ()
		{
			base.Awake ();
			
			SlotUtilityFunctions.UseCustomPaylines(false);
			SlotUtilityFunctions.SetUniqueIdentifierID( -1 );

			//listeners
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.INSERT_MONEY, HandleInsertMoneyEvent);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.ENABLE_INPUT, HandleEnableInputEvent);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DISABLE_INPUT, HandleDisableInputEvent);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.HAND_PAY, HandleHandPay, GetVetoResult);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DO_CASHOUT, HandleDoCashout);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DO_FORCE_CASHOUT, HandleDoCashout);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_PAYBACK_ODDS, HandlePaybackOddsChanged, VetoChangeBetEvent);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.ADJUST_POWER_MULTIPLIER, HandleAdjustPowerMultiplier);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.LOAD_SPECIAL_DATA, HandleLoadSpecialData);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.HANDLE_POWER_DATA, HandlePowerData);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_DENOM_BUTTON_STATE, HandleChangeDenomButtonState);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SET_CHEAT_FOR_NEXT_SPIN, HandleSetCheatForNextSpin);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);

			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL, HandleRequestBetIncrementExternal, VetoRequestBetIncrementExternal);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL, HandleRequestBetDecrementExternal, VetoRequestBetDecrementExternal);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL, HandleRequestLineIncrementExternal, VetoRequestLineIncrementExternal);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_MAX_BET_EXTERNAL, HandleRequestMaxBetExternal, VetoRequestMaxBetExternal);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, HandleRequestRepeatBetExternal, VetoRequestRepeatBetExternal);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL, HandleRequestPayglassExternal, VetoRequestPayglassExternal);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_SET_REELS_EXTERNAL, HandleRequestSetReelsExternal, VetoRequestSetReelsExternal);
			
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_DENOM, HandleDenomChanged, VetoChangeBetEvent);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.WARNING_DECISION, HandleWarningDecision);
		
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_COINS_BET, HandleSlotEvent, VetoChangeBetEvent);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CHANGE_PAYLINES_BET, HandleSlotEvent, VetoChangeBetEvent);

			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FORCE_REEL_STOPS, HandleForceReelStops);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.TOGGLE_CHEATING, HandleToggleCheating);
		}
		
		/// <summary>
		/// The static reel-plate transforms are reset here because they outlive the instance and
		/// would otherwise carry over to the next game.
		/// </summary>
		protected override void Dispose() {
			base.Dispose ();
			
			//listeners
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.INSERT_MONEY, HandleInsertMoneyEvent);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.ENABLE_INPUT, HandleEnableInputEvent);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DISABLE_INPUT, HandleDisableInputEvent);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.HAND_PAY, HandleHandPay); 
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DO_CASHOUT, HandleDoCashout);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DO_FORCE_CASHOUT, HandleDoCashout);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_PAYBACK_ODDS, HandlePaybackOddsChanged, VetoChangeBetEvent);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.ADJUST_POWER_MULTIPLIER, HandleAdjustPowerMultiplier);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.LOAD_SPECIAL_DATA, HandleLoadSpecialData);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.HANDLE_POWER_DATA, HandlePowerData);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_DENOM_BUTTON_STATE, HandleChangeDenomButtonState);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SET_CHEAT_FOR_NEXT_SPIN, HandleSetCheatForNextSpin);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL, HandleRequestBetIncrementExternal, VetoRequestBetIncrementExternal);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL, HandleRequestBetDecrementExternal, VetoRequestBetDecrementExternal);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL, HandleRequestLineIncrementExternal, VetoRequestLineIncrementExternal);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_MAX_BET_EXTERNAL, HandleRequestMaxBetExternal, VetoRequestMaxBetExternal);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL, HandleRequestRepeatBetExternal, VetoRequestRepeatBetExternal);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_EXTERNAL, HandleRequestPayglassExternal, VetoRequestPayglassExternal);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_SET_REELS_EXTERNAL, HandleRequestSetReelsExternal, VetoRequestSetReelsExternal);			
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_DENOM, HandleDenomChanged, VetoChangeBetEvent);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.WARNING_DECISION, HandleWarningDecision);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_COINS_BET, HandleSlotEvent, VetoChangeBetEvent);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CHANGE_PAYLINES_BET, HandleSlotEvent, VetoChangeBetEvent);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FORCE_REEL_STOPS, HandleForceReelStops);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.TOGGLE_CHEATING, HandleToggleCheating);
		
			reelPlateXScale = 1;
			reelPlateYScale = 1;
			reelPlateXOffset = 0;
			reelPlateYOffset = 0;

			SlotUtilityFunctions.ResetCustomClassicVariables();
			
			CheatWindow.DeInit();
			if (m_pPaychartObject != null) {				
				m_pPaychartObject.RemoveSlotEventListeners();
			}
		}
		
		/// <summary>
		/// Hand-pay is denied while insta-spinning so that no dialog interrupts automatic spins.
		/// </summary>
		public VetoVote GetVetoResult(SlotEvent e){
			if (e.eventType == SlotEventTypes.HAND_PAY && bInstaSpinsEnabled) {//prevent handpay dialog popping up when insta-spinning
				return VetoVote.DENY;
			}
			return VetoVote.ALLOW;
		}
		
		public virtual VetoVote VetoChangeBetEvent(SlotEvent e){
			return VetoVote.ALLOW;
		}
		
		public virtual void HandleSlotEvent(SlotEvent e){			
		}
		
		/// <summary>
		/// Arrays are sized from m_iNumberOfReels, so a subclass must set it before Start runs.
		/// iSymbolRank entries start at -1, meaning unranked.
		/// </summary>
		public virtual void Start()
		{
			int i;

			string sProposedCSVFileString = GetType().Name;

			CheatWindow.Init(sProposedCSVFileString);
			
		
			iCheatSymbols = new int[m_iNumberOfReels];
			
			nextSymbolUpdateTime = PhantomUtil.PhantomGetTimeMS();
			slotReels = new SlotReel[m_iNumberOfReels];
			
			m_SavedReels = new SlotReel[m_iNumberOfReels];
			
			// The pay table holds MAX_SYMBOL_COUNT symbols by one column per reel, where a column
			// is match count minus one.
			symbolPays = new int[MAX_SYMBOL_COUNT,m_iNumberOfReels];
			iSymbolRank = new int[MAX_SYMBOL_COUNT];
			
			for(i=0; i<MAX_SYMBOL_COUNT; i++)
				iSymbolRank[i] = -1;

			for(i=0; i<m_iNumberOfReels; i++){
				slotReels[i] = new SlotReel(i, 0, this);
				
				m_SavedReels[i] = new SlotReel(i,0,this);
				m_SavedReels[i].SetInvisible();
			}
			nextPaychartRect = SlotUtilityFunctions.GetNextPaychartRect(m_eSlotType);
			previousPaychartRect = SlotUtilityFunctions.GetPreviousPaychartRect(m_eSlotType);
			closePaychartRect = SlotUtilityFunctions.GetClosePaychartRect(m_eSlotType);			
			
			currentWinningLines = new PhantomArrayList<WinningLineInfo>();

			m_bNeedToCheckPayoutStatus = true;

			InitPreAssetVariables();
		}

		protected void UseOnDemandPaycharts() {
			m_bUsingOnDemandPaycharts = true;
		}

		public virtual void InitPaycharts() {
			m_pPaychartObject = GetNewHydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetPaychartDrawRect());
		}
		protected virtual PhantomRect GetPaychartDrawRect()
		{
			return new PhantomRect(0, 0, 1, 1);
		}

		protected virtual HydraPaychart GetNewHydraPaychart() {
			return new HydraPaychart();
		}

		protected virtual void OnGUI()
		{
			if (PhantomGame.CONFIG_IsCheatingEnabled)
			{
				CheatWindow.Draw();
			}
		}

		/// <summary>
		/// Order matters: textures and tile maps before sprites and buttons, and all assets before
		/// the post-asset variables and Init that depend on them.
		/// </summary>
		protected virtual void InitializeAssets()
		{
			InitPhantomTextures();
			
			InitPhantomTileMaps();
			InitAnimatingTileMaps();

			InitPhantomFonts();
			InitPhantomTexts();

			InitPhantomSprites();

			//Buttons
			InitButtons();
			InitAllOtherAssets();
			

			InitPostAssetVariables();			
		
			Init();
			
			ValidateGetTotalBetAmountGivenLineBetIsActuallyANumber();
			
			SlotEventDispatcher.Broadcast (new SlotEventFinishedLoading ());
			DoShowInsertMoney();
		}
		
		public virtual void Init (){
			InitializeRandomNumberGeneratorWithRandomSeed ();
		}

		/// <summary>
		/// Runs at the end of Start, before assets load. It resets the sound index bookkeeping and
		/// the odds mode, then builds the math model.
		/// </summary>
		public virtual void InitPreAssetVariables()
		{
			m_iLastCounterLoopPlayedIndex = -1;
			m_iNumberOfNormalPayCounterLoops = 4;			
			m_iLastSmallPayPlayedIndex = -1;
			m_iNumberOfSmallPaySounds = 8;
			bDreamWorld = CONFIG_isInDreamWorldOdds;
			SetDreamworld(bDreamWorld);
			InitMathModel();			
		}

		public override void SetCustomGameSettings () {
			{
				SlotUtilityFunctions.SetCustomClassicDistanceBetweenReels(0.0f);
				SlotUtilityFunctions.SetCustomClassicReelCount(5);
				SlotUtilityFunctions.SetCustomClassicRowCount(3);
				SlotUtilityFunctions.SetCustomClassicSymbolHeight(0.0f);
				SlotUtilityFunctions.SetCustomClassicSymbolWidth(0.0f);
				SlotUtilityFunctions.SetCustomClassicTopLeftSymbolMidposition(new PhantomPoint(0.0f,0.0f));
				SlotUtilityFunctions.RecalibrateCustomClassicClipRect();
				
				// The shapes give one row per reel, 1 = top, 2 = middle, 3 = bottom. Index 0 is
				// the middle line, and the array order is the payline numbering used for bets and
				// rendering.
				PaylineShape[] newPaylineShapes = new PaylineShape[m_iNumberOfPaylines];			
				newPaylineShapes[0]  = new PaylineShape(2,2,2,2,2);
				newPaylineShapes[1]  = new PaylineShape(1,1,1,1,1);
				newPaylineShapes[2]  = new PaylineShape(3,3,3,3,3);
				newPaylineShapes[3]  = new PaylineShape(1,2,3,2,1);
				newPaylineShapes[4]  = new PaylineShape(3,2,1,2,3);
				newPaylineShapes[5]  = new PaylineShape(2,1,2,3,2);
				newPaylineShapes[6]  = new PaylineShape(2,3,2,1,2);
				newPaylineShapes[7]  = new PaylineShape(1,1,2,3,3);
				newPaylineShapes[8]  = new PaylineShape(3,3,2,1,1);
				newPaylineShapes[9]  = new PaylineShape(1,2,1,2,1);
				newPaylineShapes[10] = new PaylineShape(3,2,3,2,3);
				newPaylineShapes[11] = new PaylineShape(2,1,1,1,2);
				newPaylineShapes[12] = new PaylineShape(2,3,3,3,2);
				newPaylineShapes[13] = new PaylineShape(1,2,2,2,1);
				newPaylineShapes[14] = new PaylineShape(3,2,2,2,3);
				newPaylineShapes[15] = new PaylineShape(2,2,1,2,2);
				newPaylineShapes[16] = new PaylineShape(2,2,3,2,2);
				newPaylineShapes[17] = new PaylineShape(1,3,1,3,1);
				newPaylineShapes[18] = new PaylineShape(3,1,3,1,3);
				newPaylineShapes[19] = new PaylineShape(3,1,2,1,3);
				newPaylineShapes[20] = new PaylineShape(1,3,2,3,1);
				newPaylineShapes[21] = new PaylineShape(1,3,3,3,1);
				newPaylineShapes[22] = new PaylineShape(3,1,1,1,3);
				newPaylineShapes[23] = new PaylineShape(2,1,3,1,2);
				newPaylineShapes[24] = new PaylineShape(2,3,1,3,2);
				
				SlotUtilityFunctions.SetCustomClassicPaylineShapes(newPaylineShapes);		
				
				PhantomColor[] newPaylineColors = new PhantomColor[m_iNumberOfPaylines];	
				newPaylineColors[0]  = new PhantomColor(unchecked((float)0xFF) / 255.0f,unchecked((float)0xA6) / 255.0f,unchecked((float)0x08) / 255.0f, 1.0f);
				newPaylineColors[1]  = new PhantomColor(unchecked((float)0xFF) / 255.0f,unchecked((float)0x64) / 255.0f,unchecked((float)0x23) / 255.0f, 1.0f);
				newPaylineColors[2]  = new PhantomColor(unchecked((float)0xFF) / 255.0f,unchecked((float)0xFF) / 255.0f,unchecked((float)0x22) / 255.0f, 1.0f);
				newPaylineColors[3]  = new PhantomColor(unchecked((float)0xFF) / 255.0f,unchecked((float)0x00) / 255.0f,unchecked((float)0x00) / 255.0f, 1.0f);
				newPaylineColors[4]  = new PhantomColor(unchecked((float)0xFA) / 255.0f,unchecked((float)0xF6) / 255.0f,unchecked((float)0x00) / 255.0f, 1.0f);
				newPaylineColors[5]  = new PhantomColor(unchecked((float)0xFA) / 255.0f,unchecked((float)0x64) / 255.0f,unchecked((float)0x00) / 255.0f, 1.0f);
				newPaylineColors[6]  = new PhantomColor(unchecked((float)0xF6) / 255.0f,unchecked((float)0xA6) / 255.0f,unchecked((float)0x20) / 255.0f, 1.0f);
				newPaylineColors[7]  = new PhantomColor(unchecked((float)0xDC) / 255.0f,unchecked((float)0x15) / 255.0f,unchecked((float)0x05) / 255.0f, 1.0f);
				newPaylineColors[8]  = new PhantomColor(unchecked((float)0xDB) / 255.0f,unchecked((float)0xE6) / 255.0f,unchecked((float)0x25) / 255.0f, 1.0f);
				newPaylineColors[9]  = new PhantomColor(unchecked((float)0xA1) / 255.0f,unchecked((float)0x00) / 255.0f,unchecked((float)0x00) / 255.0f, 1.0f);
				newPaylineColors[10] = new PhantomColor(unchecked((float)0xD2) / 255.0f,unchecked((float)0xE6) / 255.0f,unchecked((float)0x11) / 255.0f, 1.0f);
				newPaylineColors[11] = new PhantomColor(unchecked((float)0xE1) / 255.0f,unchecked((float)0x7D) / 255.0f,unchecked((float)0x23) / 255.0f, 1.0f);
				newPaylineColors[12] = new PhantomColor(unchecked((float)0xE8) / 255.0f,unchecked((float)0xB2) / 255.0f,unchecked((float)0x0E) / 255.0f, 1.0f);
				newPaylineColors[13] = new PhantomColor(unchecked((float)0xE8) / 255.0f,unchecked((float)0x5C) / 255.0f,unchecked((float)0x00) / 255.0f, 1.0f);
				newPaylineColors[14] = new PhantomColor(unchecked((float)0xFF) / 255.0f,unchecked((float)0xDA) / 255.0f,unchecked((float)0x0A) / 255.0f, 1.0f);
				newPaylineColors[15] = new PhantomColor(unchecked((float)0x4A) / 255.0f,unchecked((float)0xFA) / 255.0f,unchecked((float)0xFF) / 255.0f, 1.0f);
				newPaylineColors[16] = new PhantomColor(unchecked((float)0xC3) / 255.0f,unchecked((float)0x36) / 255.0f,unchecked((float)0xFF) / 255.0f, 1.0f);
				newPaylineColors[17] = new PhantomColor(unchecked((float)0xBD) / 255.0f,unchecked((float)0xFF) / 255.0f,unchecked((float)0x1A) / 255.0f, 1.0f);
				newPaylineColors[18] = new PhantomColor(unchecked((float)0xFF) / 255.0f,unchecked((float)0x06) / 255.0f,unchecked((float)0xAD) / 255.0f, 1.0f);
				newPaylineColors[19] = new PhantomColor(unchecked((float)0xEF) / 255.0f,unchecked((float)0x01) / 255.0f,unchecked((float)0xA5) / 255.0f, 1.0f);
				newPaylineColors[20] = new PhantomColor(unchecked((float)0x7A) / 255.0f,unchecked((float)0xFF) / 255.0f,unchecked((float)0x00) / 255.0f, 1.0f);
				newPaylineColors[21] = new PhantomColor(unchecked((float)0x83) / 255.0f,unchecked((float)0xFC) / 255.0f,unchecked((float)0x47) / 255.0f, 1.0f);
				newPaylineColors[22] = new PhantomColor(unchecked((float)0xFF) / 255.0f,unchecked((float)0x32) / 255.0f,unchecked((float)0xFF) / 255.0f, 1.0f);
				newPaylineColors[23] = new PhantomColor(unchecked((float)0x1F) / 255.0f,unchecked((float)0xD8) / 255.0f,unchecked((float)0xE2) / 255.0f, 1.0f);
				newPaylineColors[24] = new PhantomColor(unchecked((float)0x16) / 255.0f,unchecked((float)0x65) / 255.0f,unchecked((float)0xEB) / 255.0f, 1.0f);

				SlotUtilityFunctions.SetCustomClassicPaylineColors(newPaylineColors); 
			}
		}
		
		public virtual void InitMathModel() {//derived classes should override this to initialize BM, normalReelProbs, and freeSpinReelProbs, if they have one
		}
		
		public override void InitializeGame () {
			base.InitializeGame ();
			InitializeAssets ();
			ValidateGetTotalBetAmountGivenLineBetIsActuallyANumber();
			SlotEventDispatcher.Broadcast (new SlotEventFinishedLoading ());
			DoShowInsertMoney();
		}

		/// <summary>
		/// The bundle must be loaded under this exact key. The dictionary indexer throws if it is
		/// absent.
		/// </summary>
		public override void InitAssetBundles (Dictionary<string,PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight){
			bundle = pLoadedBundles ["FiveReelSlotGame.unity3d"];
			
			genericCreditCounterSample = new PhantomSample();
			m_pSampleCurrentSlotSound = new PhantomSample();
			m_pSampleInsertBill = new PhantomSample();
			m_pSampleLeverPull = new PhantomSample();
			m_pSampleReelSlowDownLoop = new PhantomSample();
			m_pSampleSlotButtonPressed = new PhantomSample();
			m_pSampleSlotButtonReleased = new PhantomSample();
			m_pSampleSlotButtonMouseOver = new PhantomSample();
			m_pSampleSmallPay = new PhantomSample();
			m_pSampleStoryBoardMusic = new PhantomSample();
			m_pSampleTriggeredFeature = new PhantomSample();
			m_pSampleWinningSymbol = new PhantomSample();
			m_pSampleWinningWild = new PhantomSample ();
			
			m_pSlotCounterLoop = new SlotCounterLoop();
			
			m_pSampleSlotButtonPressed.LoadSound(bundle, "SlotButtonPress");
			m_pSampleSlotButtonReleased.LoadSound(bundle, "SlotButtonRelease");
			m_pSampleSlotButtonMouseOver.LoadSound(bundle, "SlotButtonMouseOver");
		}
		
		public override void InstaStart(){
			if (!PhantomGame.bHasInstaStarted) {
				PhantomGame.bHasInstaStarted = true;
				FireAction(SlotActions.PLAY_REPEAT_BET);
			}
		}
		
		/// <summary>
		/// Drawables are created only once. A subclass that builds one earlier keeps its own.
		/// </summary>
		public virtual void InitPhantomTextures()
		{
			PhantomPoint reelPlateDrawSize = new PhantomPoint();
			reelPlateDrawSize.x = SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType);
			reelPlateDrawSize.y = SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType);
			
			if(reelPlateDrawable == null) {
				reelPlateDrawable = new PhantomTexture(reelPlateTexture, reelPlateDrawSize.x, reelPlateDrawSize.y);
			}
		
			if(freeSpinReelPlateDrawable == null){
				freeSpinReelPlateDrawable = new PhantomTexture(freeSpinReelPlateTexture, reelPlateDrawSize.x, reelPlateDrawSize.y);
			}
						
			PhantomRect extractUVRect = SlotUtilityFunctions.GetPayGlassExtractUVRect(m_eSlotType);
			
			if(payglass1Drawable == null) {
				payglass1Drawable = new PhantomTexture(payglass1Texture,1,1, extractUVRect);
			}
			if(payglass2Drawable == null) {
				payglass2Drawable = new PhantomTexture(payglass2Texture,1,1, extractUVRect);
			}
			if(payglass3Drawable == null) {
				payglass3Drawable = new PhantomTexture(payglass3Texture,1,1, extractUVRect);
			}
			if(payglass4Drawable == null) {
				payglass4Drawable = new PhantomTexture(payglass4Texture,1,1, extractUVRect);
			}
			if(payglass5Drawable == null) {
				payglass5Drawable = new PhantomTexture(payglass5Texture,1,1, extractUVRect);
			}
			if(payglass6Drawable == null) {
				payglass6Drawable = new PhantomTexture(payglass6Texture,1,1, extractUVRect);
			}
			if(payglass7Drawable == null) {
				payglass7Drawable = new PhantomTexture(payglass7Texture,1,1, extractUVRect);
			}
			if(payglass8Drawable == null) {
				payglass8Drawable = new PhantomTexture(payglass8Texture,1,1, extractUVRect);
			}
			if(payglass9Drawable == null) {
				payglass9Drawable = new PhantomTexture(payglass9Texture,1,1, extractUVRect);
			}
			if(payglass10Drawable == null) {
				payglass10Drawable = new PhantomTexture(payglass10Texture,1,1, extractUVRect);
			}
			if(payglass11Drawable == null) {
				payglass11Drawable = new PhantomTexture(payglass11Texture,1,1, extractUVRect);
			}
			if(payglass12Drawable == null) {
				payglass12Drawable = new PhantomTexture(payglass12Texture,1,1, extractUVRect);
			}
		}
		
		public virtual void InitPhantomTileMaps()
		{
		}
		
		public virtual void InitAnimatingTileMaps()
		{
		}
		
		public virtual void InitPhantomFonts()
		{
		}
		
		public virtual void InitPhantomTexts()
		{
		}
		
		public virtual void InitPhantomSprites()
		{
		}

		public virtual void InitButtons()
		{
		}

		public virtual void InitAllOtherAssets()
		{
		}

		public virtual void InitReelSymbols()
		{
		}
		
		public virtual void InitCoords()
		{
		}

		public virtual void InitBonusCoords()
		{
		}
		
		/// <summary>
		/// Called after all assets are loaded. The analytics are set up here because
		/// RecordSlotAnalyticsThisSpin needs them, and paycharts are built here only when on-demand
		/// paycharts are enabled.
		/// </summary>
		public virtual void InitPostAssetVariables()
		{
			if(GetReelsSlowDownSoundFilename() != null) {
				m_pSampleReelSlowDownLoop = GetReelsSlowDownSoundFilename();
			}
			
			if(GetStoryboardMusicFilename() != null) {
				m_pSampleStoryBoardMusic = GetStoryboardMusicFilename();
			}
			
			if(GetWinningWildSoundFilename() != null) {
				m_pSampleWinningWild = GetWinningWildSoundFilename();
			}
			
			InitSlotAnalytics();
			if (m_bUsingOnDemandPaycharts) {
				InitPaycharts();
			}
		}
		
		public virtual void InitReelProbs(){
		}
		
		public virtual void InitSymbolPays(){
		}

		public virtual void InitFreeSpinReelProbs(){//Derived classes should implement something that inits free spin reel probs here, if they have free spins
		}

		public virtual void DeleteSounds(){
		}

		public virtual void DeleteAllocatedResources()
		{
		}

		public virtual void UnloadTextures()
		{
		}
		
		public virtual void UpdateTestDebugMode()
		{
			CheatWindow.Update(slotReels, GetBonusSymbol(), GetWildSymbol(), GetScatterSymbol(), GetFreeSpinSymbol(), GetLastSymbol(), GetSymbolCount(), IsDoingFreeSpins, m_eSlotType, m_iNumberOfPaylines, m_iNumberOfReels, m_iBetPerLine);
		}
		
		/// <summary>
		/// The dashboard event is rebuilt every frame after the slot updates, so it always reflects
		/// this frame's state.
		/// </summary>
		public override void UpdateGame(){
			//refresh dashinfo
			
			UpdateSlot();
			SlotEventDispatcher.Broadcast (new SlotEventDashInfo (m_iPaylinesBetCount,
			                                                      m_iBetPerLine,
			                                                      GetTotalBetAmount (),
			                                                      m_iCredits,
			                                                      (IsDoingFreeSpins ? m_i64FreeSpinWinAmount : m_iWinAmount),
			                                                      m_iNumberOfFreeSpins,
			                                                      (!bInputDisabled && m_eRenderState == RenderStates.SHOWING_REELS),
			                                                      (m_eRenderState == RenderStates.SHOWING_REELS),
			                                                      false,
			                                                      m_strEncouragementText,
			                                                      (!m_bDoingSkillStop),
			                                                      (!bInputDisabled && OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS),
			                                                      (m_eGameState == GameStates.SPINNING_REELS)));
			
		}
		
		/// <summary>
		/// Sound fades and the counter loop are stepped each frame after the game logic.
		/// Celebrations are skipped under insta-spins.
		/// </summary>
		public virtual void UpdateSlot()
		{
			UpdateGameState();
			UpdateGameObjects();
			UpdateTestDebugMode();
			
			PhantomSample.UpdateAllSounds(); //update all sample volume fading
			
			if(m_pSlotCounterLoop != null)
			{
				m_pSlotCounterLoop.Update();
			}
			if (pSlotCelebrationManager != null && !bInstaSpinsEnabled) {
				pSlotCelebrationManager.Update();
			}
		}
		
		/// <summary>
		/// The state machine update runs first, then the layer updates for the current render mode.
		/// </summary>
		public virtual void UpdateGameState()
		{
			switch(m_eGameState)
			{
				case GameStates.INSERTING_MONEY:
					break;
				case GameStates.PLACING_BETS:
				{
					UpdatePlacingBetsState();
					break;
				}
				case GameStates.SHOWING_PAYOUTS:
				{
					if(IsDoingFreeSpins) {
						UpdateFreeSpinsPayingOutState();
					}
					else {
						UpdatePayingOutState();
					}
					break;
				}
				case GameStates.SPINNING_REELS:
				{
					UpdateSpinningReelsState();
					break;
				}
				case GameStates.SHOWING_FREE_SPINS_TRIGGERED:
				{
					UpdateFreeSpinsTriggeredState();
					break;
				}
				case GameStates.TRANSITION_OUT_OF_FREE_SPINS:
				{
					UpdateTransitionOutOfFreeSpinMode();
					break;
				}
				case GameStates.TRANSITION_OUT_OF_BONUS:
				{
					UpdateTransitionOutOfBonusRound();
					break;
				}
				case GameStates.SHOWING_BONUS_TRIGGERED:
				{
					UpdateBonusTriggeredState();
					break;
				}
				default:
				{
					break;
				}
			}
			
			switch(m_eRenderState)
			{
				case RenderStates.SHOWING_REELS:
				{
					UpdateReelPlateLayer();
					UpdatePreSymbolLayer();
					UpdateSymbolsLayer();
					UpdateSavedSymbolsLayer();
					UpdateSymbolOverlayLayer();
					UpdatePaylineLayer();
					UpdatePaylineOverlayLayer();
					UpdateGameLogoAndInfoBanners();
					UpdateGameOverlayLayer();
					break;
				}
				case RenderStates.SHOWING_PAYCHARTS:
				{
					UpdateReelPlateLayer();
					UpdatePreSymbolLayer();
					UpdateSymbolsLayer();
					UpdateSavedSymbolsLayer();
					UpdateSymbolOverlayLayer();
					UpdatePaylineLayer();
					UpdatePaylineOverlayLayer();
					UpdatePaycharts();
					break;
				}
				case RenderStates.SHOWING_BONUS:
				{
					UpdateBonus();
					break;
				}
			}
		}
		
		/// <summary>
		/// Reels are updated first. Then each reel may stop only once every reel to its left has
		/// stopped, which makes them land left to right. A skill stop lifts that rule so all reels
		/// can land together. Reel 0 is always allowed to stop.
		/// </summary>
		public virtual void UpdateGameObjects()
		{
			int j = 0;
			
			for(j=0; j<m_iNumberOfReels; j++)
			{
				if(slotReels[j] != null) {
					slotReels[j].Update();
				}
				
				if(m_SavedReels[j] != null) {
					m_SavedReels[j].Update();
				}
			}
				
			slotReels[0].SetOKToStopSpinning(true);
				
			for(j=m_iNumberOfReels-1; j>=1; j--)
			{
				bool bAPreviousReelIsSpinning = false;
				
				for(int iPreviousReel = j-1; (!bAPreviousReelIsSpinning && iPreviousReel >= 0); iPreviousReel--)
					if(slotReels[iPreviousReel].IsSpinning() && !m_bDoingSkillStop) {
						bAPreviousReelIsSpinning = true;
					}
				
				slotReels[j].SetOKToStopSpinning(!bAPreviousReelIsSpinning);
			}
			
			for(j=0; j<animatingSymbolCount; j++)
			{
				animatingSymbols[j].Update();
			}
		}

		/// <summary>
		/// Drawing goes back to front. The top pillars always draw last with the draw region
		/// lifted, so they can overlap every layer.
		/// </summary>
		public override void Draw()
		{
			
			switch(m_eRenderState)
			{
				case RenderStates.SHOWING_REELS:
				{
					// Render reel plate.
					RenderReelPlateLayer();

					RenderCaseDenomination();
					RenderGameLogoAndInfoBanners();
					RenderSlotCaseButtons();
					
					// Render symbols.
					RenderPreSymbolLayer();
					RenderSymbolsLayer();
					RenderSavedSymbolsLayer();
					
					RenderSymbolOverlayLayer();
					
					RenderPaylineLayer();
			
					RenderPaylineOverlayLayer();
					RenderCreditAndBetInformation();
					RenderDashboardInformationText();
					RenderGameOverlay();
					RenderBigWinLayer();
					
					if (pSlotCelebrationManager != null && !bInstaSpinsEnabled) {
						pSlotCelebrationManager.DrawMainAreaCelebrations();
					}
					break;
				}
				case RenderStates.SHOWING_PAYCHARTS:
				{
					RenderPaycharts();
					break;
				}
				case RenderStates.SHOWING_BONUS:
				{
					RenderBonusRound();
					break;
				}
			}
			//always render pillars last
			RenderTopPillars();
		}
		
		public virtual void RenderBigWinLayer() {
		}
		
		/// <summary>
		/// The current draw region is saved and restored around the pillars so later drawing is
		/// unaffected.
		/// </summary>
		public virtual void RenderTopPillars() {
			if (extendedPillars_Top != null) {
				PhantomRect oldDrawRect = DrawUtils.GetUnscaledDrawRegionRect();
				DrawUtils.UnSetDrawRegion();
				extendedPillars_Top.Draw();
				DrawUtils.SetDrawRegion(oldDrawRect);
			}
		}
		
		public virtual void UpdatePlacingBetsState()
		{
		}
		
		/// <summary>
		/// Free-spin count-up adds to both the shown win and the free-spin total, not to credits.
		/// Those are paid when the feature ends. It runs once every 125 ms.
		/// </summary>
		public virtual void UpdateFreeSpinsPayingOutState()
		{
			// Insta-spins flush the whole pending amount at once. The timer is zeroed so the block
			// below runs on this same frame.
			if (bInstaSpinsEnabled) {
				m_fCreditPaidOutTimer = 0.0f;
				m_iWinAmount += m_i64CreditsToPayout;
				m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
				m_i64CreditsToPayout = 0;
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0.0f;
			}
			if(PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > 125.0f) {
				if(m_i64CreditsToPayout > 0)
				{
					// Step size grows with what is left to pay: 1 below 20, 5 from 20, 10 from 50,
					// 50 from 500. Example: 537 pending pays 50 per tick down to 487, then 10 per
					// tick.
					long incrementAmount = 1;
					
					if(m_i64CreditsToPayout >= 20) {
						incrementAmount = 5;
					}
					if(m_i64CreditsToPayout >= 50) {
						incrementAmount = 10;
					}
					
					if(m_i64CreditsToPayout >= 500) {
						incrementAmount = 50;
					}
					
					if(m_i64CreditsToPayout >= incrementAmount)
					{
						m_iWinAmount+= incrementAmount;
						m_i64FreeSpinWinAmount += incrementAmount;
						m_i64CreditsToPayout -= incrementAmount;
					}
					else
					{
						m_iWinAmount+= m_i64CreditsToPayout;
						m_i64FreeSpinWinAmount += incrementAmount;
						m_i64CreditsToPayout = 0;
					}
					
					// FinishedPayout is broadcast once, on the tick that empties the pending
					// amount.
					if(m_i64CreditsToPayout == 0) {
						SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, m_iWinAmount, GetTotalBetAmount(), (int)m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));
					}
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}
				else
				{
					StopCreditCounterLoop();
					if(m_bShownAllWinningPaylines == false) {
						m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
					}
						
					// The state moves on right away when no bonus is queued. Otherwise it waits
					// until the free-spins hold time has passed since the last credit tick.
					if(m_BonusQueue.Size() == 0
						||
						(PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > GetTimeToTransitionOutOfFreeSpinsPayingOutState())
					) {
						CheckPayoutStatus();
					}
				}
				
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}
		
		
		public virtual float GetTimeToTransitionOutOfFreeSpinsPayingOutState() {
			return 2000.0f;
		}
		
		/// <summary>
		/// Base-game count-up moves pending credits into both credits and the shown win, on the
		/// same 125 ms steps as the free-spin count-up.
		/// </summary>
		public virtual void UpdatePayingOutState()
		{
			if (bInstaSpinsEnabled) {
				m_fCreditPaidOutTimer = 0.0f;
				m_iWinAmount += m_i64CreditsToPayout;
				m_iCredits += m_i64CreditsToPayout;
				m_i64CreditsToPayout = 0;
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = 0.0f;
			}
			
			if(PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > 125.0f)
			{
				if(m_i64CreditsToPayout > 0)
				{
					long incrementAmount = 1;

					if(m_i64CreditsToPayout >= 20) {
						incrementAmount = 5;
					}
					if(m_i64CreditsToPayout >= 50) {
						incrementAmount = 10;
					}

					if(m_i64CreditsToPayout >= 500) {
						incrementAmount = 50;
					}
						
					if(m_i64CreditsToPayout >= incrementAmount)
					{
						m_iWinAmount+= incrementAmount;
						m_iCredits += incrementAmount;
						m_i64CreditsToPayout-=incrementAmount;
					}
					else
					{
						m_iWinAmount+= m_i64CreditsToPayout;
						m_iCredits += incrementAmount;
						m_i64CreditsToPayout = 0;
					}
						
					if(m_i64CreditsToPayout == 0) {
						SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, m_iWinAmount, GetTotalBetAmount(), (int)m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));
					}
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}
					
				if(m_i64CreditsToPayout == 0)
				{
					StopCreditCounterLoop();
					if(m_bShownAllWinningPaylines == false) {
						m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
					}
					
					// The status is checked only once per spin. CheckPayoutStatus clears
					// m_bNeedToCheckPayoutStatus when nothing is left to do.
					if(m_bNeedToCheckPayoutStatus)
					{
						// With bonuses queued, a 2000 ms pause after the last credit tick lets the
						// wins be seen before the feature starts.
						if(m_BonusQueue.Size() == 0
							||
							(PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > 2000.0f)
						) {
							CheckPayoutStatus();
						}
					}
				}
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}

		/// <summary>
		/// Checks every reel rather than stopping at the first spinning one. The result is the same
		/// either way.
		/// </summary>
		public virtual bool AreAnyReelsSpinning()
		{
			bool bAReelIsSpinning = false;
	
			for(int j=0; j<m_iNumberOfReels; j++)
			{
				if(slotReels[j].IsSpinning()) {
					bAReelIsSpinning = true;
				}
			}
			
			return bAReelIsSpinning;
		}

		/// <summary>
		/// When every reel has landed: SpinEnded is broadcast, the music stops, and the payout
		/// pipeline starts. Old lines are cleared first so the new payout begins from an empty
		/// list.
		/// </summary>
		public virtual void UpdateSpinningReelsState()
		{
			int j;
			bool bAReelIsSpinning = false;
			for(j=0; j<m_iNumberOfReels; j++)
				if(slotReels[j].IsSpinning()) {
					bAReelIsSpinning = true;
				}
				
			if(bAReelIsSpinning == false)
			{
				SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());

	
				StopStoryboardMusic();
				
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				
				ClearWinningLines();
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Runs once the fade-out has had its time, which is 5 ms under insta-spins. It then
		/// restores the base reels and zeroes the win shown during free spins, whose total was
		/// already reported in FreeSpinsEnded.
		/// </summary>
		public virtual void UpdateTransitionOutOfFreeSpinMode()
		{
			float transitionDuration = GetTransitionOutOfFreeSpinsDuration();
			if (bInstaSpinsEnabled) {
				transitionDuration = 5f;
			}
			if(PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > transitionDuration)
			{
				IsDoingFreeSpins = false;
				
				AdjustFreeSpinStats();
				
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, (int)m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));
				
				ClearWinningLines();
				
				// Base reel probabilities are restored before the saved reels are copied back.
				InitReelProbs();
				
				RestoreSavedReels();
				
				m_i64CreditsToPayout = 0;
				m_iWinAmount = 0;
				
				StopFreeSpinMusic();
				
				m_bPaidOutThisSpin = false;
				
				CheckPayoutStatus();
			}
		}
		
		public virtual float GetTransitionOutOfFreeSpinsDuration() {
			return 3000.0f;
		}
		
		public virtual void UpdateReelPlateLayer()
		{
		}
		
		public virtual void UpdatePreSymbolLayer()
		{
		}
		
		public virtual void UpdateSymbolsLayer()
		{
		}

		public virtual void UpdateSavedSymbolsLayer()
		{
		}

		public virtual void UpdateSymbolOverlayLayer()
		{
		}

		/// <summary>
		/// While payouts show, the highlighted line advances every m_fPaylineCycleRate ms (2000 by
		/// default). Nothing happens with no lines.
		/// </summary>
		public virtual void UpdatePaylineLayer()
		{
			if(m_eGameState == GameStates.SHOWING_PAYOUTS)
			{
				if(currentWinningLines.Size() < 1) {
					return;
				}
				
				if(PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer > m_fPaylineCycleRate) {
					AdvanceWinningLines();
					m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
					SlotEventDispatcher.Broadcast (new SlotEventShowWinningLine (currentWinningLines, m_iCurrentWinningLineIndex, false));
				}
			}
		}
		
		public virtual void UpdatePaylineOverlayLayer()
		{
		}

		public virtual void UpdateGameOverlayLayer()
		{
		}

		public virtual void UpdateGameLogoAndInfoBanners()
		{
		}
		
		public virtual void UpdatePaycharts()
		{
			if(m_pPaychartObject != null)
			{
				m_pPaychartObject.Update();
			}
		}
		
		/// <summary>
		/// During the trigger and transition-out states, the free-spin plate's alpha ramps over
		/// 2000 ms of state time. It goes 0 to 1 on the way in and 1 to 0 on the way out, drawn
		/// over the normal plate.
		/// </summary>
		public virtual void RenderReelPlateLayer()
		{
			RenderTransform reelPlateTransform = new RenderTransform();
			reelPlateTransform.xScale = reelPlateXScale;
			reelPlateTransform.yScale = reelPlateYScale;
			RenderTransform freeSpinsReelPlateTransform = new RenderTransform();
			freeSpinsReelPlateTransform.xScale  = reelPlateXScale;
			freeSpinsReelPlateTransform.yScale = reelPlateYScale;
			
			if(m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
			{
				reelPlateTransform.color.a = Mathf.Min(Mathf.Max(GetLastStateUpdateTimeMS() / 2000.0f), 1.0f);
				
				if(reelPlateDrawable != null) {
					reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset, freeSpinsReelPlateTransform);
				}
				
				if(freeSpinReelPlateDrawable != null) {
					freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset, reelPlateTransform);
				}
			}
			else if(m_eGameState == GameStates.TRANSITION_OUT_OF_FREE_SPINS)
			{
				reelPlateTransform.color.a = 1.0f - Mathf.Min(Mathf.Max(GetLastStateUpdateTimeMS() / 2000.0f), 1.0f);
				
				if(reelPlateDrawable != null) {
					reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset, freeSpinsReelPlateTransform);
				}
				
				if(freeSpinReelPlateDrawable != null) {
					freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset, reelPlateTransform);
				}
			}
			else if(IsDoingFreeSpins) {
				if(freeSpinReelPlateDrawable != null) {
					freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset, freeSpinsReelPlateTransform);
				}
				else if(reelPlateDrawable != null) {
					reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset, freeSpinsReelPlateTransform);
				}
			}
			else {
				if(reelPlateDrawable != null) {
					reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + reelPlateYOffset, freeSpinsReelPlateTransform);
				}
			}
		}
		
		public virtual void RenderCaseDenomination()
		{
		}

		public virtual void RenderGameLogoAndInfoBanners()
		{
		}

		public virtual void RenderSlotCaseButtons()
		{
		}

		public virtual void RenderPreSymbolLayer()
		{
		}
		
		public virtual void RenderSymbolsLayer() {
			RenderSymbolsLayer(false);
		}
		
		/// <summary>
		/// Symbols are drawn in two passes so that second-layer symbols and animations cover their
		/// first-layer neighbours. Rows 0..5 are walked, and rows 1..row count are the visible
		/// ones.
		/// </summary>
		public virtual void RenderSymbolsLayer(bool bIsOverSymbolOverlayLayer)
		{
			int reelIndex = 0;
			int rowIndex = 0;
			float drawX = 0;
			float drawY = 0;
			
			RenderTransform pRenderTransform = new RenderTransform();

			for(reelIndex=0; reelIndex<m_iNumberOfReels; reelIndex++)
			{
				for(rowIndex=0; rowIndex<6; rowIndex++)
				{
					// Alpha follows the reel fade: time since the fade start over the fade length,
					// clamped to 0..1. Example: 250 ms into a 1000 ms fade-in gives 0.25.
					if(slotReels[reelIndex].iFadeState == ReelFadeStates.INVISIBLE || slotReels[reelIndex].slotSymbolAnimStates[rowIndex] == SymbolAnimStates.INVISIBLE) {
						continue;
					}
					
					if(slotReels[reelIndex].iFadeState == ReelFadeStates.FADE_IN) {
						pRenderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reelIndex].fFadeTimer) / slotReels[reelIndex].fFadeLength;
					}
					else if(slotReels[reelIndex].iFadeState == ReelFadeStates.FADE_OUT) {
						pRenderTransform.color.a = 1.0f - ((PhantomUtil.PhantomGetTimeMS() - slotReels[reelIndex].fFadeTimer) / slotReels[reelIndex].fFadeLength);
					}
					else {
						pRenderTransform.color.a = 1.0f;
					}
					
					if(pRenderTransform.color.a > 1.0f) {
						pRenderTransform.color.a = 1.0f;
					}
					else if(pRenderTransform.color.a < 0.0f) {
						pRenderTransform.color.a = 0.0f;
					}
					
					PhantomPoint symbolMidPosition = SlotUtilityFunctions.GetSymbolMidPosition(reelIndex,  rowIndex, m_eSlotType);
					
					drawX = symbolMidPosition.x;
					drawY = symbolMidPosition.y + slotReels[reelIndex].fCurrentYOffset;
					
					// An animating symbol in a visible row is drawn by RenderSymbolAnimation, in
					// whichever pass its layer belongs to. The idle frame is skipped for it.
					if(slotReels[reelIndex].slotSymbolAnimStates[rowIndex] == SymbolAnimStates.ANIMATING && rowIndex >= 1 && rowIndex <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)) { //special case: don't draw the animated symbol if it will be drawn seondary layer, but draw the idle symbol
						if(!SymbolAnimatesOnSecondLayer(slotReels[reelIndex].slotSymbolTypes[rowIndex])) {
							RenderSymbolAnimation(slotReels[reelIndex].slotSymbolTypes[rowIndex], reelIndex, rowIndex);
						}
					}
					else if(!RenderSymbolOnSecondLayer(slotReels[reelIndex].slotSymbolTypes[rowIndex])) {
						DrawUtils.SetClipRect( SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType) );
						animatingSymbols[slotReels[reelIndex].slotSymbolTypes[rowIndex]].DrawMid(drawX, drawY, false, pRenderTransform);				
						DrawUtils.UnSetClipRect();
					}
				}
			}
			/* Second part of symbol layers*/
			
			for(reelIndex=0; reelIndex<m_iNumberOfReels; reelIndex++)
			{
				for(rowIndex=0; rowIndex<6; rowIndex++)
				{
					if(slotReels[reelIndex].iFadeState == ReelFadeStates.INVISIBLE || slotReels[reelIndex].slotSymbolAnimStates[rowIndex] == SymbolAnimStates.INVISIBLE) {
						continue;
					}
					
					if(slotReels[reelIndex].iFadeState == ReelFadeStates.FADE_IN) {
						pRenderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reelIndex].fFadeTimer) / slotReels[reelIndex].fFadeLength;
					}
					else if(slotReels[reelIndex].iFadeState == ReelFadeStates.FADE_OUT) {
						pRenderTransform.color.a = 1.0f - ((PhantomUtil.PhantomGetTimeMS() - slotReels[reelIndex].fFadeTimer) / slotReels[reelIndex].fFadeLength);
					}
					else {
						pRenderTransform.color.a = 1.0f;
					}
					
					if(pRenderTransform.color.a > 1.0f) {
						pRenderTransform.color.a = 1.0f;
					}
					else if(pRenderTransform.color.a < 0.0f) {
						pRenderTransform.color.a = 0.0f;
					}
					
					PhantomPoint symbolMidPosition = SlotUtilityFunctions.GetSymbolMidPosition(reelIndex,  rowIndex, m_eSlotType);
					
					drawX = symbolMidPosition.x;
					drawY = symbolMidPosition.y + slotReels[reelIndex].fCurrentYOffset;
					
					if(slotReels[reelIndex].slotSymbolAnimStates[rowIndex] == SymbolAnimStates.ANIMATING && rowIndex >= 1 && rowIndex <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)) { //special case: don't draw the animated symbol if it will be drawn seondary layer, but draw the idle symbol
						if(SymbolAnimatesOnSecondLayer(slotReels[reelIndex].slotSymbolTypes[rowIndex])) {
							RenderSymbolAnimation(slotReels[reelIndex].slotSymbolTypes[rowIndex], reelIndex, rowIndex);
						}
					}
					else if(RenderSymbolOnSecondLayer(slotReels[reelIndex].slotSymbolTypes[rowIndex])) {
						// special condition: if the reel is static and between the visible rows:
						//    if (reel is spinning), then we apply the reel clip rect, regardless
						//    if (reel is bouncing), then we apply the reel clip rect, UNLESS it's one of the center symbols
						//    if (reel is winding up), then we apply the reel clip rect, UNLESS it's one of the center symbols
						//    if (reel is waiting to start spinning), then we apply the reel clip rect, UNLESS it's one of the center symbols
						//    otherwise, we DON'T apply the reel clip rect, so that we get the full swaying effect
						bool shouldNotApplyClipRect = false;
						bool isSpinning = slotReels[reelIndex].IsSpinning();													
						bool bIsInBouncingMode = slotReels[reelIndex].iState==ReelStates.BOUNCING;
						bool bIsInWindingUpMode = slotReels[reelIndex].iState==ReelStates.WINDING_UP;
						bool bIAmInWaitingToStartSpinMode = slotReels[reelIndex].iState==ReelStates.WAITING_TO_START_SPIN;

						// Whether this pass clips second-layer symbols to the reel window: a
						// spinning reel, or a symbol outside the visible rows, is clipped. A
						// visible-row symbol on a bouncing, winding-up or waiting reel is not
						// clipped.
						if ( isSpinning || (!isSpinning && (rowIndex < 1 || rowIndex > SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)))) {
							shouldNotApplyClipRect = true;
						}

						if (bIsInBouncingMode || bIAmInWaitingToStartSpinMode || bIsInWindingUpMode) {
							if (rowIndex >= 1 && rowIndex <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType))
							{
								shouldNotApplyClipRect = false;
							}
						}
						
						if (shouldNotApplyClipRect)
						{
							DrawUtils.SetClipRect( SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType) );
						}

						// Only rows 0..row count + 1 are drawn on the second layer. Further
						// off-screen rows are skipped.
						if (rowIndex >=0 && rowIndex <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)+1)
						{
							animatingSymbols[slotReels[reelIndex].slotSymbolTypes[rowIndex]].DrawMid(drawX, drawY, false, pRenderTransform);				
						}

						if (shouldNotApplyClipRect)
						{
							DrawUtils.UnSetClipRect();
						}

					}
				}
			}
		}
		
		public virtual bool SymbolAnimatesOnSecondLayer(int symbolType) {
			return false;
		}
		public virtual bool RenderSymbolOnSecondLayer(int symbolType) {
			return false;
		}
		
		/// <summary>
		/// The saved reels are the snapshot shown while crossfading between base and free-spin
		/// reels. They fade like live reels but always draw on one layer.
		/// </summary>
		public virtual void RenderSavedSymbolsLayer()
		{
			int reelIndex = 0;
			int rowIndex = 0;
			float drawX = 0;
			float drawY = 0;

			
			RenderTransform pRenderTransform = new RenderTransform();
			
			for(reelIndex=0; reelIndex<m_iNumberOfReels; reelIndex++)
			{
				for(rowIndex=0; rowIndex<6; rowIndex++)
				{
					if(m_SavedReels[reelIndex].iFadeState == ReelFadeStates.INVISIBLE || m_SavedReels[reelIndex].slotSymbolAnimStates[rowIndex] == SymbolAnimStates.INVISIBLE) {
						continue;
					}
					
					if(m_SavedReels[reelIndex].iFadeState == ReelFadeStates.FADE_IN) {
						pRenderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - m_SavedReels[reelIndex].fFadeTimer) / m_SavedReels[reelIndex].fFadeLength;
					}
					else if(m_SavedReels[reelIndex].iFadeState == ReelFadeStates.FADE_OUT) {
						pRenderTransform.color.a = 1.0f - ((PhantomUtil.PhantomGetTimeMS() - m_SavedReels[reelIndex].fFadeTimer) / m_SavedReels[reelIndex].fFadeLength);
					}
					else {
						pRenderTransform.color.a = 1.0f;
					}
					
					if(pRenderTransform.color.a > 1.0f) {
						pRenderTransform.color.a = 1.0f;
					}
					else if(pRenderTransform.color.a < 0.0f) {
						pRenderTransform.color.a = 0.0f;
					}
					
					PhantomPoint symbolMidPosition = SlotUtilityFunctions.GetSymbolMidPosition(reelIndex,  rowIndex, m_eSlotType);
					
					drawX = symbolMidPosition.x;
					drawY = symbolMidPosition.y + m_SavedReels[reelIndex].fCurrentYOffset;
					
					if(m_SavedReels[reelIndex].slotSymbolAnimStates[rowIndex] == SymbolAnimStates.ANIMATING && rowIndex >= 1 && rowIndex <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)) {
						RenderSymbolAnimation(m_SavedReels[reelIndex].slotSymbolTypes[rowIndex], reelIndex, rowIndex);
					}
					else {
						DrawUtils.SetClipRect( SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType) );
						animatingSymbols[m_SavedReels[reelIndex].slotSymbolTypes[rowIndex]].DrawMid(drawX, drawY, false, pRenderTransform);				
						DrawUtils.UnSetClipRect();
					}
				}
			}
		}

		public virtual void RenderSymbolOverlayLayer()
		{
		}
		
		/// <summary>
		/// Under insta-spins no paylines are drawn. While bets are placed, the bet lines draw
		/// solid. During payouts only the current line or its boxes draw. During a trigger, line 0
		/// draws.
		/// </summary>
		public virtual void RenderPaylineLayer()
		{
			if(bInstaSpinsEnabled) return;
			
			int j = 0;
			
			if(m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS && m_iPaylinesBetCount > 0)
			{
				for(j=0; j<m_iPaylinesBetCount; j++)
				{
					paylineRenderer.DrawPayline(j,0,0,true);
				}
			}
			else if(m_eGameState == GameStates.SHOWING_PAYOUTS)
			{
				if(m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0) {
					// m_iCurrentWinningLineIndex is -1 after ClearWinningLines, and this guard
					// keeps that value from indexing the list.
					WinningLineInfo line = currentWinningLines[m_iCurrentWinningLineIndex];
					
					if(line.winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
						paylineRenderer.DrawPayline(line.paylineIndex, line.winningSymbolCount, line.creditsWon, false);
					}
					else if(line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
						for(j=0; j<line.symbolsOfInterest.Size(); j++) {
							SlotSymbolPosition symbolPos = line.symbolsOfInterest[j];
							
							paylineRenderer.DrawPaybox(symbolPos.reel, symbolPos.row, line.creditsWon, line.payboxColor);
						}
					}
				}
			}
			else if(m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED
				||
				m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED
			)
			{
				if(currentWinningLines.Size() > 0)
				{
					WinningLineInfo line = currentWinningLines[0];
					
					if(line.winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
						paylineRenderer.DrawPayline(line.paylineIndex, line.winningSymbolCount, line.creditsWon, false);
					}
					else if(line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
						for(j=0; j<line.symbolsOfInterest.Size(); j++) {
							SlotSymbolPosition symbolPos = line.symbolsOfInterest[j];					
							paylineRenderer.DrawPaybox(symbolPos.reel, symbolPos.row, line.creditsWon, line.payboxColor);
						}
					}
				}
			}
		}
		
		public virtual void RenderPaylineOverlayLayer()
		{
		}
		
		public virtual void RenderCreditAndBetInformation()
		{
			if (pSlotCelebrationManager != null && !bInstaSpinsEnabled) {
				pSlotCelebrationManager.DrawWinMeterCelebrations();
			}			
		}
		
		public virtual void RenderDashboardInformationText()
		{
		}
		
		public virtual void RenderGameOverlay()
		{
		}
		
		/// <summary>
		/// Indices 0..11 map to the twelve pay glass textures. Other indices draw only the paychart
		/// object.
		/// </summary>
		public virtual void RenderPaycharts()
		{
			PhantomRect paycharrtsDrawRect = SlotUtilityFunctions.GetPayGlassDrawRect(m_eSlotType);
			
			if(m_iCurrentPaychartIndex == 0) {
				payglass1Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 1) {
				payglass2Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 2) {
				payglass3Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 3) {
				payglass4Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 4) {
				payglass5Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 5) {
				payglass6Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 6) {
				payglass7Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 7) {
				payglass8Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 8) {
				payglass9Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 9) {
				payglass10Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 10) {
				payglass11Drawable.Draw(paycharrtsDrawRect, null);				
			}
			else if(m_iCurrentPaychartIndex == 11) {
				payglass12Drawable.Draw(paycharrtsDrawRect, null);				
			}
			
			if(m_pPaychartObject != null)
			{
				m_pPaychartObject.Draw();
			}
		}
		
		public virtual void RenderSymbolAnimation(int symbolType, int reel, int row)
		{
			RenderTransform pRenderTransform = new RenderTransform();

			if(slotReels[reel].iFadeState == ReelFadeStates.FADE_IN) {
					pRenderTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
			}
			else if(slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT) {
					pRenderTransform.color.a = 1.0f - ((PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength);
			}
			else {
					pRenderTransform.color.a = 1.0f;
			}
			
			if(pRenderTransform.color.a > 1.0f) {
					pRenderTransform.color.a = 1.0f;
			}
			else if(pRenderTransform.color.a < 0.0f) {
					pRenderTransform.color.a = 0.0f;
			}
			
			PhantomPoint symbolMidPosition = SlotUtilityFunctions.GetSymbolMidPosition(reel, row, m_eSlotType);
			float drawX = symbolMidPosition.x;
			float drawY = symbolMidPosition.y + slotReels[reel].fCurrentYOffset;
			// Render symbol
			animatingSymbols[symbolType].DrawMid(drawX, drawY, true, pRenderTransform);				
		}
		
		public virtual void HandleReelLandedEvent(int reel, int row)
		{
			PlaySlotSoundEffect(SoundTypes.REEL_STOP);
			PlaySymbolLandingSound(reel, row);
		}

		public virtual void PlaySymbolLandingSound(int reel, int row) {
		}

		/*
		 * 
		 * Event Handlers
		 * 
		 */
		
		
		public override void HandleInput()
		{
			PhantomPoint pCurrentMouseCoords = PhantomUtil.GetCurrentMouseCoord();

			base.HandleInput();
			HandleCheatInput();
			
			if(m_eRenderState == RenderStates.SHOWING_BONUS)
			{
				HandleBonusInput();
			}
			else if(!bHaveHandledInputEvent && m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
			{
				if(Input.GetMouseButtonDown(0))
				{
					bool bNeedToPlayButtonPressed = false;
					
					if(PhantomUtil.IsPointInRect(pCurrentMouseCoords, nextPaychartRect) && m_iCurrentPaychartIndex < m_iNumberOfPaycharts - 1) {
						bNeedToPlayButtonPressed = true;
					}
					else if(PhantomUtil.IsPointInRect(pCurrentMouseCoords, previousPaychartRect) && m_iCurrentPaychartIndex > 0) {
						bNeedToPlayButtonPressed = true;
					}
					else if(PhantomUtil.IsPointInRect(pCurrentMouseCoords, closePaychartRect)) {
						bNeedToPlayButtonPressed = true;
					}
					
					if(bNeedToPlayButtonPressed)
					{
						m_pSampleSlotButtonPressed.Play();
					}
				}
				
				if(Input.GetMouseButtonUp(0))
				{
					if(PhantomUtil.IsPointInRect(pCurrentMouseCoords, nextPaychartRect) && m_iCurrentPaychartIndex < m_iNumberOfPaycharts - 1) {
						FireAction(SlotActions.SHOW_NEXT_PAYCHART);
						m_pSampleSlotButtonReleased.Play();
					}
					else if(PhantomUtil.IsPointInRect(pCurrentMouseCoords, previousPaychartRect) && m_iCurrentPaychartIndex > 0) {
						FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
						m_pSampleSlotButtonReleased.Play();
					}
					else if(PhantomUtil.IsPointInRect(pCurrentMouseCoords, closePaychartRect)) {
						FireAction(SlotActions.CLOSE_PAYCHARTS);
						m_pSampleSlotButtonReleased.Play();
						bHaveHandledInputEvent = true;
					}
				}

				if((Input.GetKeyUp(KeyCode.Period) || Input.GetKeyUp(KeyCode.Greater)) && m_iCurrentPaychartIndex < m_iNumberOfPaycharts - 1) {
					FireAction(SlotActions.SHOW_NEXT_PAYCHART);
					m_pSampleSlotButtonReleased.Play();
				}
				else if((Input.GetKeyUp(KeyCode.Comma) || Input.GetKeyUp(KeyCode.Less)) && m_iCurrentPaychartIndex > 0) {
					FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
					m_pSampleSlotButtonReleased.Play();
				}
				else if(Input.GetKeyUp(KeyCode.Question) || Input.GetKeyUp(KeyCode.Slash)) {
					FireAction(SlotActions.CLOSE_PAYCHARTS);
					m_pSampleSlotButtonReleased.Play();
					bHaveHandledInputEvent = true;
				}
			}
			else if(!bHaveHandledInputEvent && IsDoingFreeSpins) { //make sure we don't handle the event if the mouse is moving over buttons
				if(Input.GetMouseButtonUp(0))
				{
					if(!CheatWindow.IsPausedBetweenFreeSpins()) {
						FireAction(SlotActions.PLAY_REPEAT_BET);
						bHaveHandledInputEvent = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Testing control, active only when cheating is enabled. Holding Left Alt, or the config
		/// flag, and dragging over a reel sets its stop. The stops are stored for the next spin.
		/// </summary>
		public virtual void HandleCheatInput(){
			if (!PhantomGame.CONFIG_IsCheatingEnabled) {
				return;
			}
			
			bool bIsCheatingReelsModifier = Input.GetKey(KeyCode.LeftAlt) || SlotGame.CONFIG_handleCheatInputWithoutAltKey;
			PhantomPoint pCurrentMouseCoords = PhantomUtil.GetCurrentMouseCoord();

			if(!bIsCheatingReelsModifier || Input.GetMouseButtonUp(0)) {
				bIsCheatingReels = false;
			}
			
			if(Input.GetMouseButtonDown(0) && bIsCheatingReelsModifier)
			{
				// A click during count-up first finishes the payout. Reels can be dragged only
				// after the spin and count-up are done.
				if(NeedToAwardRemainingCredits()) {
					AwardRemainingCredits();
					bHaveHandledInputEvent = true;
				}
				else if(IsCountupAndSpinCompleted()) {
					ClearWinningLines();
					SetAllSymbolsState(SymbolStates.IDLE);
				
					fCheatLastYPos = pCurrentMouseCoords.y;
					iCheatReel = -1;
					
					for(int i = 0; i < m_iNumberOfReels; i++)
					{
						// The reel under the mouse is found by the row 1 symbol's horizontal
						// bounds.
						PhantomRect symbolBoundingRect = SlotUtilityFunctions.GetSymbolBoundingRect(i, 1, m_eSlotType);
						if(pCurrentMouseCoords.x >= symbolBoundingRect.x && pCurrentMouseCoords.x <= symbolBoundingRect.x + symbolBoundingRect.w){
							iCheatReel = i;
							break;
						}
					}
					
					if(iCheatReel >= 0){
						bIsCheatingReels = true;
						fCheatLastYPos = pCurrentMouseCoords.y;
						
						bShouldNextSpinBeCheat = true;
						// Every reel's current stop is recorded so the forced next spin reproduces
						// the reels not being dragged.
						for(int i = 0; i < m_iNumberOfReels; i++) {
							iCheatSymbols[i] = slotReels[i].GetReelPosition() % slotReels[i].GetNumberOfStops();
						}
					}
					bHaveHandledInputEvent = true;
				}
			}
			
			if(bIsCheatingReels && Input.GetMouseButton(0))
			{	
				float fYDiff = pCurrentMouseCoords.y - fCheatLastYPos;
				
				// Each 0.025 of vertical mouse travel moves the reel one stop against the drag.
				// The result is wrapped into 0..N-1. Example: a drag of 0.06 on a 20-stop reel at
				// 1 moves two stops to -1, which wraps to 19.
				if(fYDiff >= 0.025f || fYDiff <= -0.025f)
				{
					if(iCheatReel != -1)
					{
						int iReelIncrement = (int)(fYDiff / 0.025f);
						
						int iNewReelPos = slotReels[iCheatReel].GetReelPosition() - iReelIncrement;
						
						
						while(iNewReelPos >= slotReels[iCheatReel].GetNumberOfStops()) {
							iNewReelPos -= slotReels[iCheatReel].GetNumberOfStops();
						}
						
						
						while(iNewReelPos < 0) {
							iNewReelPos += slotReels[iCheatReel].GetNumberOfStops();
						}
						
						slotReels[iCheatReel].SetReelPosition(iNewReelPos);
						iCheatSymbols[iCheatReel] = iNewReelPos % slotReels[iCheatReel].GetNumberOfStops();				
						// The anchor resets only when a step was taken, so small movements add up
						// until they pass the threshold.
						fCheatLastYPos = pCurrentMouseCoords.y;
						bHaveHandledInputEvent = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Lists every stop that puts the symbol in the given row. The list is empty if the strip
		/// never holds it.
		/// </summary>
		public PhantomArrayList<int> GetPossibleReelStopsForDesiredLandingSymbolInPosition(int reel, int iDesiredSymbol, int iRow, bool bSpinningBackwards)
		{
			PhantomArrayList<int> possibleReelStops = new PhantomArrayList<int>();
			
			for(int j = 0; j < slotReels[reel].GetNumberOfStops(); j++)
			{
				if(SymbolLandsGivenReelStopInPosition(reel, j, iDesiredSymbol, iRow, bSpinningBackwards))
					possibleReelStops.Add(j);
			}
			
			return possibleReelStops;
		}

		/// <summary>
		/// Maps a stop to the strip index shown in one row. Forwards: index = stop + row.
		/// Backwards: index = stop + N - rows - 1 + row, taken modulo N. Example: N = 30, 3 rows,
		/// stop 5, row 1 backwards gives 32 % 30 = 2.
		/// </summary>
		public bool SymbolLandsGivenReelStopInPosition(int reel, int reelStop, int iDesiredSymbol, int iRow, bool bSpinningBackwards)
		{
			bool bFoundSymbol = false;

			{
				int reelPos = 0;
				
				if(bSpinningBackwards) {
					reelPos = reelStop + slotReels[reel].GetNumberOfStops() - SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) - 1 + iRow;
				}
				else {
					reelPos = iRow + reelStop;
				}
				
				reelPos = reelPos % slotReels[reel].GetNumberOfStops();
								
				if(slotReels[reel].iReelStrip[reelPos] == iDesiredSymbol) {
					 bFoundSymbol = true;
				}
			}
			
			return bFoundSymbol;
		}
		
		public PhantomArrayList<int> GetPossibleReelStopsForDesiredLandingSymbol(int reel, int iDesiredSymbol, bool bSpinningBackwards)
		{
			PhantomArrayList<int> possibleReelStops = new PhantomArrayList<int>();
			
			for(int j = 0; j <  slotReels[reel].GetNumberOfStops(); j++)
			{
				if(SymbolLandsGivenReelStop(reel, j, iDesiredSymbol, bSpinningBackwards))
					possibleReelStops.Add(j);
			}
			
			return possibleReelStops;
		}
		
		/// <summary>
		/// True when the symbol appears in any visible row, 1..row count, for that stop. Backwards
		/// the rows are read as stop - 1, stop - 2, and so on, wrapped by N.
		/// </summary>
		public bool SymbolLandsGivenReelStop(int reel, int reelStop, int iDesiredSymbol, bool bSpinningBackwards)
		{
			bool bFoundSymbol = false;
			
			{
				int reelPos = 0;
					
				for(int i=1; i <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); i++)
				{
					if(bSpinningBackwards) {
						reelPos = slotReels[reel].GetNumberOfStops() + reelStop - i;
					}
					else {
						reelPos = i + reelStop;
					}
									
									
					reelPos = reelPos % slotReels[reel].GetNumberOfStops();
					
					if(slotReels[reel].iReelStrip[reelPos] == iDesiredSymbol) {
						 bFoundSymbol = true;
					}
				}
			}
			
			return bFoundSymbol;
		}
	
		
		/// <summary>
		/// Only the first m_iPaylinesBetCount shapes are scored, so lines the player has not bet on
		/// never pay.
		/// </summary>
		public virtual void DoPaylinePayouts()
		{
			int i, j;
			
			PhantomArrayList<int> payline = new PhantomArrayList<int>();
				
			for(i = 0; i < m_iPaylinesBetCount; i++)
			{
				payline.Clear();
				for(j = 0; j < m_iNumberOfReels; j++) {
					// Rows come from the payline shape, where 1..row count are the visible rows.
					// Row 0 and the rows past the last visible row are the partial symbols above
					// and below.
					payline.Add(GetSymbolImageIndex (j, SlotUtilityFunctions.GetPaylineShape(i, m_eSlotType).GetRowForReel(j)));
				}
				
				SetPaylinePayout(payline, i);
			}
		}
		
		public virtual bool SymbolIsWild(int symbolType) {
			bool isWildSymbol = (symbolType == GetWildSymbol ());
			return isWildSymbol;
		}
		
		/// <summary>
		/// Scores one payline and records at most one winning line. Three candidates are scored: a
		/// same-symbol run from reel 0 with wilds substituting, a run of leading wilds paid as
		/// wilds, and an any-pay run. The wild pay must beat both others. The symbol pay must beat
		/// the any-pay. Otherwise the any-pay is used if it is above zero.
		/// </summary>
		public virtual void SetPaylinePayout(PhantomArrayList<int> paylineSymbols, int payline)
		{
			WinningLineInfo winningLine = new WinningLineInfo();
			
			long amount = 0;
			
			// Standard symbol pay table lookups
			int leftToRightCount = 1;
			int wildsL2R = 0;
			int wildsMul = 0;
			int symbolPaying = paylineSymbols.First ();
			int rankedSymbol = 0;
			int rightToLeftCount = 1;
			int symbolPayingR2L = paylineSymbols.First ();
			bool needsPayingMultiplier = false;
			bool bPaidAsAnySymbol = false;

			// A leading wild starts both the wild-only run and the wild-substitution flag.
			// symbolPaying stays the wild until the first non-wild symbol that wilds can stand in
			// for takes over.
			if (SymbolIsWild (symbolPaying)) {
				wildsL2R = 1;
				wildsMul = 1;
			}

			// Example W W A A B with W wild: wildsL2R ends at 2, symbolPaying becomes A,
			// leftToRightCount ends at 4, and the loop breaks at B.
			for (int i = 1; i < paylineSymbols.Size (); i++) {
				if (paylineSymbols[i] == symbolPaying) {
					leftToRightCount++;
					if (SymbolIsWild (symbolPaying)) {
						wildsL2R++;
						wildsMul = 1;
					}
				} else if (SymbolIsWild (paylineSymbols [i]) && WildsCountForSymbol (symbolPaying)) {
					leftToRightCount++;
					wildsMul = 1;
					if(SymbolIsWild(symbolPaying)) {
						wildsL2R++;
					}
				}
				else if (SymbolIsWild (symbolPaying) 
				         && WildsCountForSymbol(paylineSymbols [i])) {
					symbolPaying = paylineSymbols [i];
					leftToRightCount++;
					wildsMul = 1;
				} else {
					break;
				}
			}

			// The any-pay run starts from the reel 0 symbol and accepts wilds or subclass-defined
			// equivalents. In the base class GetAnySymbolPay returns 0, so this path pays only
			// when a subclass overrides it.
			for (int i = 1; i < paylineSymbols.Size (); i++) {
				if (SymbolCountsAsSymbol (symbolPayingR2L, paylineSymbols [i])
				    || SymbolIsWild (paylineSymbols [i]) 
				    || symbolPayingR2L == paylineSymbols [i]) {
					rightToLeftCount++;
					if(SymbolIsWild (paylineSymbols [i])) {
						needsPayingMultiplier = true;
					}
				} else if (SymbolIsWild (symbolPayingR2L) && WildsCountForSymbol(paylineSymbols [i])) {
					rightToLeftCount++;
					symbolPayingR2L = paylineSymbols [i];
					needsPayingMultiplier = true;
				} else {
					break;
				}
			}
			// A run led by the scatter is never paid as a line. Scatters are paid separately by
			// SetScatterPayout.
			if (symbolPaying != GetScatterSymbol())
			{				
				long wildsSymbolPay = 0;
				long typicalPaysPay = 0;
				// Every candidate pay is the table value times the bet per line times the
				// per-payline multiplier. Example: table 50, bet 2, multiplier 1 gives 100 before
				// the wild multiplier.
				long leftToRightPay = GetAnySymbolPay(symbolPayingR2L, rightToLeftCount) * m_iBetPerLine * GetMultiplierForPayline(payline);
				
				if(needsPayingMultiplier) {
					leftToRightPay *= GetWildMultiplier (paylineSymbols, rightToLeftCount);
				}
				
				if(!SymbolIsWild (symbolPaying)) {
					typicalPaysPay = GetSymbolPayout(symbolPaying, leftToRightCount) * m_iBetPerLine * GetMultiplierForPayline(payline);
					
					if(wildsMul > 0) {
						typicalPaysPay *= GetWildMultiplier(paylineSymbols, leftToRightCount);
					}
				}
				
				if(wildsL2R != 0) {
					wildsSymbolPay = GetSymbolPayout(GetWildSymbol(), wildsL2R) * m_iBetPerLine * GetMultiplierForPayline(payline);
					
					if(wildsMul > 0) {
						wildsSymbolPay *=  GetWildOnlyMultiplier (paylineSymbols, leftToRightCount);
					}
				}
				
				// The comparisons are strict, so on a tie the symbol pay beats the wild pay, and
				// the any-pay wins only when nothing else is larger.
				if(wildsSymbolPay > typicalPaysPay && wildsSymbolPay > leftToRightPay) {
					amount = wildsSymbolPay;
						
					winningLine.AddWinningSymbol(GetWildSymbol());
					winningLine.winningSymbolCount = wildsL2R;
					rankedSymbol = GetWildSymbol();
				}
				else if(typicalPaysPay > 0 && typicalPaysPay > leftToRightPay) {
					if(DoesGamePlayWinningWildSounds()) {
						if (wildsMul == 1) {
							m_bNeedToPlayWinningWildSound = true;
						}
					}

					amount = typicalPaysPay;
					
					winningLine.AddWinningSymbol(symbolPaying);
					if(wildsMul == 1){
						winningLine.AddWinningSymbol(GetWildSymbol());
					}
					
					winningLine.winningSymbolCount = leftToRightCount;
					rankedSymbol = symbolPaying;
				} 
				else if(leftToRightPay > 0) {
					amount = leftToRightPay;
						
					winningLine.AddWinningSymbol(symbolPayingR2L);
					winningLine.winningSymbolCount = rightToLeftCount;
					rankedSymbol = symbolPayingR2L;
					bPaidAsAnySymbol = true;
				}
			}
			
			if(amount > 0)
			{
				winningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
				winningLine.paylineIndex = payline;
				// The final credits apply the payout multiplier and the power multiplier on top of
				// the chosen amount. Example: 100 x 1 x 2 = 200.
				winningLine.creditsWon = amount * GetMultiplierForPayout(paylineSymbols, winningLine.winningSymbolCount) * m_iPowerMultiplier;
				winningLine.text = GetLinePayText(payline+1, winningLine.creditsWon);
				winningLine.payboxColor = SlotUtilityFunctions.GetPaylineColor(payline, m_eSlotType, m_iNumberOfPaylines);
				
				// The rank stays -1 for symbols outside the iSymbolRank table. An any-pay win
				// takes its rank from GetAnyPaySymbolRank instead.
				int symbolRank = -1;
				if (rankedSymbol < MAX_SYMBOL_COUNT && rankedSymbol >= 0) {
					symbolRank = iSymbolRank [rankedSymbol];
				}
				if (bPaidAsAnySymbol) {
					symbolRank = GetAnyPaySymbolRank(rankedSymbol);
				}
				
				// The line-pay event is broadcast before the line is added, once for each paying
				// line.
				SlotEventDispatcher.Broadcast(new SlotEventLinePay(symbolRank,winningLine.winningSymbolCount, IsDoingFreeSpins));
				AddWinningLine(winningLine);
			}
		}
		
		public virtual bool DoesGamePlayWinningWildSounds() {
			return false;
		}
		
		/// <summary>
		/// Builds its own list of paying lines from the current reels. It broadcasts nothing and
		/// leaves currentWinningLines untouched, so it can be called while wins are on screen.
		/// </summary>
		public virtual PhantomArrayList<WinningLineInfo> GetWinningPaylines()
		{
		   	PhantomArrayList<int> payline = new PhantomArrayList<int>();
			PhantomArrayList<WinningLineInfo> winningPaylines = new PhantomArrayList<WinningLineInfo>();
			winningPaylines.Clear();
				
			for(int i = 0; i < m_iPaylinesBetCount; i++)
			{
				for(int j = 0; j < m_iNumberOfReels; j++) {
					payline.Add(GetSymbolImageIndex(j, SlotUtilityFunctions.GetPaylineShape(i, m_eSlotType).GetRowForReel(j)));
				}
				
				WinningLineInfo winningLine = new WinningLineInfo();
				
				long amount = 0;
				
				
				// Standard symbol pay table lookups
				int leftToRightCount = 1;
				int wildsL2R = 0;
				int wildsMul = 0;
				int symbolPaying = payline.First ();
				int rightToLeftCount = 1;
				int symbolPayingR2L = payline.First ();
				bool needsPayingMultiplier = false;
				
				
				if (SymbolIsWild (symbolPaying)) {
					wildsL2R = 1;
					wildsMul = 1;
				}
				
				for (int k = 1; k < payline.Size (); k++) {
					if (payline[k] == symbolPaying) {
						leftToRightCount++;
						if (SymbolIsWild (symbolPaying)) {
							wildsL2R++;
							wildsMul = 1;
						}
					} else if (SymbolIsWild (payline [k]) && WildsCountForSymbol(symbolPaying)) {
						leftToRightCount++;
						wildsMul = 1;
					}
					else if (SymbolIsWild (symbolPaying) && WildsCountForSymbol(payline [k])) {
						symbolPaying = payline [k];
						leftToRightCount++;
						wildsMul = 1;
					} else {
						break;
					}
				}
				
				for (int k = 1; k < payline.Size (); k++) {
					if (SymbolCountsAsSymbol (symbolPayingR2L, payline[k])
					    || SymbolIsWild (payline [k]) 
					    || symbolPayingR2L == payline [k]) {
						rightToLeftCount++;
						if(SymbolIsWild (payline [k])){
							needsPayingMultiplier = true;
						}
					} else if (SymbolIsWild (symbolPayingR2L) && WildsCountForSymbol(payline [k])) {
						rightToLeftCount++;
						symbolPayingR2L = payline [k];
						needsPayingMultiplier = true;
					} else {
						break;
					}
				}

				
				if (symbolPaying != GetScatterSymbol())
				{				
					long wildsSymbolPay = 0;
					long typicalPaysPay = 0;
					long leftToRightPay = GetAnySymbolPay(symbolPayingR2L, rightToLeftCount) * m_iBetPerLine;
					
					if(needsPayingMultiplier) {
						leftToRightPay *= GetWildMultiplier (payline, rightToLeftCount);
					}
					
					if(!SymbolIsWild (symbolPaying)) {
						typicalPaysPay = GetSymbolPayout(symbolPaying, leftToRightCount) * m_iBetPerLine ;
						
						if(wildsMul == 1){
							typicalPaysPay *= GetWildMultiplier(payline, leftToRightCount);
						}
					}
					
					if(wildsL2R != 0) {
						wildsSymbolPay = GetSymbolPayout(symbolPaying, leftToRightCount) * m_iBetPerLine ;					
						
						if(WildMultiplierAffectsWildPayouts())  {
							wildsSymbolPay *= GetWildMultiplier(payline, wildsL2R);
						}
					}
					
					if(wildsSymbolPay > typicalPaysPay && wildsSymbolPay > leftToRightPay) {
						amount = wildsSymbolPay;
						winningLine.AddWinningSymbol(GetWildSymbol());
						winningLine.winningSymbolCount = wildsL2R;
					}
					else if(typicalPaysPay > 0 && typicalPaysPay > leftToRightPay) {
						amount = typicalPaysPay;
						winningLine.AddWinningSymbol(symbolPaying);
						
						winningLine.winningSymbolCount = leftToRightCount;
					} else if(leftToRightPay > 0) {
						amount = leftToRightPay;
						
						winningLine.AddWinningSymbol(symbolPayingR2L);
						winningLine.winningSymbolCount = rightToLeftCount;
					}
				}
				
				if(amount > 0)
				{
					winningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
					winningLine.paylineIndex = i;
					winningLine.creditsWon = amount * GetMultiplierForPayout(payline, winningLine.winningSymbolCount) * m_iPowerMultiplier;
					winningLine.text = GetLinePayText(i + 1, winningLine.creditsWon);
					winningLine.payboxColor = SlotUtilityFunctions.GetPaylineColor(i, m_eSlotType, m_iNumberOfPaylines);
					winningPaylines.Add(winningLine);
				}
				
				// The shared symbol list is cleared only at the end of each iteration, because it
				// is declared outside the loop.
				payline.Clear();
			}
			
			return winningPaylines;
		}
				
		public virtual string GetFreeSpinsPaidText(long credits)
		{
			return "Free Spins Paid: " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
		}

		public virtual string GetBonusPaidText(long credits)
		{
			return "Bonus Paid: " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
		}

		public virtual string GetScatterPaidText(long credits)
		{
			return "Scatter Paid: " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
		}

		public virtual string GetLinePayText(int paylineIndex, long creditsWon)
		{
			return "Line " + paylineIndex + " Paid:" + PhantomSlotUtil.GetCreditsString(creditsWon, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
		}
		
		/// <summary>
		/// Scatter and bonus symbols cannot be completed by wilds. Every other symbol can unless a
		/// subclass says otherwise.
		/// </summary>
		public virtual bool WildsCountForSymbol(int symbol) {
			if(symbol == GetScatterSymbol() || symbol == GetBonusSymbol()) {
				return false;
			}
			
			return true;
		}
		
		public virtual int GetMultiplierForPayout(PhantomArrayList<int> paylineSymbols, int winningSymbolCount) {
			return GetMultiplierForPayout();
		}
		
		public virtual int GetMultiplierForPayout() {
			return 1;
		}
		
		public virtual int GetWildMultiplier(PhantomArrayList<int> paylineSymbols, int winningSymbolCount) {
			return 1;
		}
		
		/// <summary>
		/// Wild-only runs are multiplied only when the game opts in through CanWildsMultiplyWilds.
		/// Otherwise the factor is 1.
		/// </summary>
		public virtual int GetWildOnlyMultiplier(PhantomArrayList<int> paylineSymbols, int winningSymbolCount) {
			if (CanWildsMultiplyWilds()) {
				return GetWildMultiplier(paylineSymbols, winningSymbolCount);
			}
			else {
				return 1;
			}
		}
		
		public virtual bool CanWildsMultiplyWilds() {
			return false;
		}
		
		public virtual int GetMultiplierForPayline(int payline){
			return 1;
		}
		
		public virtual int GetSymbolImageIndex(int reel, int row)
		{
			return slotReels[reel].GetReelSymbol(row);
		}

		/// <summary>
		/// Pay columns are indexed by match count minus one: pay1 is one of a kind and pay5 is five
		/// of a kind. Columns past m_iNumberOfReels are ignored, so a game with fewer reels does
		/// not write outside the table.
		/// </summary>
		public void AddSymbolPay(int symbol, int pay1, int pay2, int pay3, int pay4, int pay5)
		{
			if(m_iNumberOfReels > 0) {
				symbolPays[symbol,0] = pay1;
			}
			
			if(m_iNumberOfReels > 1) {
				symbolPays[symbol,1] = pay2;
			}
			
			if(m_iNumberOfReels > 2) {
				symbolPays[symbol,2] = pay3;
			}
			
			if(m_iNumberOfReels > 3) {
				symbolPays[symbol,3] = pay4;
			}

			if(m_iNumberOfReels > 4) {
				symbolPays[symbol,4] = pay5;
			}
		}
		
		/// <summary>
		/// Returns 0 for counts outside 1..m_iNumberOfReels and for non-positive table entries, so
		/// an unset pay never produces a win.
		/// </summary>
		public virtual long GetSymbolPayout(int symbol, int count)
		{
			if(symbol < MAX_SYMBOL_COUNT && count > 0 && count <= m_iNumberOfReels && symbolPays[symbol,(int)(count-1)] > 0) {
				return symbolPays[symbol,(int)(count-1)];
			}
			else {
				return 0;
			}
		}

		/// <summary>
		/// -1 means the game has no such symbol. Reel symbols are array indices, so comparisons
		/// against -1 never match.
		/// </summary>
		public virtual int GetWildSymbol()
		{
			return -1;
		}
		
		public virtual int GetScatterSymbol()
		{
			return -1;
		}
		
		public virtual int GetFreeSpinSymbol()
		{
			return -1;
		}

		public virtual int GetBonusSymbol()
		{
			return -1;
		}
		
		public virtual int GetOnReelsSpecialSymbol() {
			return -1;
		}
		
		public virtual int GetJackpotPaySymbol()
		{
			return -1;
		}

		public virtual int GetPostPayingOutBonusSymbol()
		{
			return -1;
		}
		
		public virtual int GetFirstSymbol()
		{
			return -1;
		}

		public override long GetBankroll(){
			return m_iCredits;
		}

		public virtual int GetLastSymbol()
		{
			return -1;
		}
		
		public virtual int GetSymbolCount()
		{
			return -1;
		}
		
		public virtual WinningLineInfo GetTriggeredFeatureLineInfo(int triggeringSymbol)
		{
			return null;
		}
		
		public void AddWinningLine(WinningLineInfo line)
		{
			currentWinningLines.Add(line);
		}
		
		public virtual void ClearWinningLines()
		{
			m_iCurrentWinningLineIndex = -1;
			currentWinningLines.Clear();
			SlotEventDispatcher.Broadcast (new SlotEventClearWinningLines ());
		}
		
		/// <summary>
		/// Wraps to line 0 after the last line. The first wrap marks every line as shown, which
		/// lets the ready-for-spin logic proceed.
		/// </summary>
		public virtual void AdvanceWinningLines()
		{
		
			int lastLogicalWinningLineIndex = m_iCurrentWinningLineIndex;
			if(++m_iCurrentWinningLineIndex >= currentWinningLines.Size())
			{
				m_iCurrentWinningLineIndex = 0;
				m_bShownAllWinningPaylines = true;
			}
				
			if(m_iCurrentWinningLineIndex != lastLogicalWinningLineIndex) {
				m_bChangedPaylines = true;
			}
			paylineRenderer.SetLastPaylineChangedTime ();
		}
		
		/// <summary>
		/// Each player action runs when allowed. Otherwise it falls back to a skill stop while
		/// spinning, or to finishing the count-up while payouts show, so one button press always
		/// does something.
		/// </summary>
		public virtual void FireAction(SlotActions action)
		{
			switch(action)
			{
				case SlotActions.MAX_BET :
					// Max bet = feature bet x top bet + lines x top bet / lines per bet. Example:
					// 0 feature, 25 lines, top bet 5, 1 line per bet gives 125.
					long maxBetAmount = (m_iFeatureBet * GetMaxBetPerLine()) + ((m_iNumberOfPaylines * GetMaxBetPerLine()) / m_iLinesPerBet);
				
					// During free spins max bet acts as repeat bet, since the bet cannot change.
					if(IsDoingFreeSpins)
					{
						if(OkToFireRepeatBet()) {
							// ReadyForNewSpin is sent here only when a new spin interrupts a
							// finished count-up whose lines have not all been shown. This covers
							// the case where CheckPayoutStatus has not sent it yet.
							if(m_eGameState == GameStates.SHOWING_PAYOUTS && m_i64CreditsToPayout == 0
								&& !m_bShownAllWinningPaylines
								&& !m_bNeedToCheckPayoutStatus
							) {
								SlotEventDispatcher.Broadcast(new SlotEventReadyForNewSpin(m_iCredits, (int)m_eCurrentDenomination, SlotMathSeedProvider.GetLastSeedUsed()));
							}

							DoPlayRepeatBet();
						}
						else if(OkayToDoSkillStop()) {
							DoSkillStop();
						}
						else if(m_eGameState == GameStates.SHOWING_PAYOUTS)
						{
							AwardRemainingCredits();
						}
					}
					else if(OkToFireMaxBet()) {
						if(m_eGameState == GameStates.SHOWING_PAYOUTS && m_i64CreditsToPayout == 0
							&& !m_bShownAllWinningPaylines
							&& !m_bNeedToCheckPayoutStatus
						) {
							SlotEventDispatcher.Broadcast(new SlotEventReadyForNewSpin(m_iCredits, (int)m_eCurrentDenomination, SlotMathSeedProvider.GetLastSeedUsed()));
						}
						
						DoMaxBet();
					}
					else if(OkayToDoSkillStop()) {
						DoSkillStop();
					}
					else if(m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
						
						if(m_iCredits < maxBetAmount) {
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
					}
					else {
						if(m_iCredits < maxBetAmount && m_eGameState == GameStates.PLACING_BETS) {
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
					}
					break;
				case SlotActions.PLAY_REPEAT_BET :
					if(OkToFireRepeatBet()) {
						if(m_eGameState == GameStates.SHOWING_PAYOUTS && m_i64CreditsToPayout == 0
							&& !m_bShownAllWinningPaylines
							&& !m_bNeedToCheckPayoutStatus
						) {
							SlotEventDispatcher.Broadcast(new SlotEventReadyForNewSpin(m_iCredits, (int)m_eCurrentDenomination, SlotMathSeedProvider.GetLastSeedUsed()));
						}
						
						DoPlayRepeatBet();
					}
					else if(OkayToDoSkillStop()) {
						DoSkillStop();
					}
					else if(m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
						
						// The insufficient-funds event is not raised during free spins, because
						// those spins cost nothing.
						if(m_iCredits < GetTotalBetAmount() && !IsDoingFreeSpins) {
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
					}
					else {
						if(m_iCredits < GetTotalBetAmount() && m_eGameState == GameStates.PLACING_BETS) {
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
					}
					break;
				case SlotActions.BET_ONE_CREDIT :
					if(OkToFireBetOneCredit()) {
						DoBetOneCredit();
					} 
					else if(m_eGameState == GameStates.SHOWING_PAYOUTS) {
						AwardRemainingCredits();
					}
					break;
				case SlotActions.BET_ONE_PAYLINE :
					if(OkToFireBetOnePayline()) {
						if(IsCountupAndSpinCompleted()) {
							// Changing lines after a finished spin first returns to bet placing
							// and clears the previous win display.
							m_eGameState = GameStates.PLACING_BETS;
							ClearWinningLines();
							SetAllSymbolsState(SymbolStates.IDLE);
							m_iWinAmount = 0;
						}
						
						DoBetOnePayline();
					}
					else if(m_eGameState == GameStates.SHOWING_PAYOUTS) {
						AwardRemainingCredits();
					}
					break;
				case SlotActions.BET_ONE_LESS_CREDIT :
					if(OkToFireBetOneLessCredit()) {
						DoBetOneLessCredit();
					} 
					else if(m_eGameState == GameStates.SHOWING_PAYOUTS) {
						AwardRemainingCredits();
					}
					break;
				case SlotActions.BET_ONE_LESS_PAYLINE :
					if(OkToFireBetOneLessPayline()) {					
						if(IsCountupAndSpinCompleted()) {
							m_eGameState = GameStates.PLACING_BETS;
							ClearWinningLines();
							SetAllSymbolsState(SymbolStates.IDLE);
							m_iWinAmount = 0;
						}
						
						
						
						DoBetOneLessPayline();
					}
					else if(m_eGameState == GameStates.SHOWING_PAYOUTS) {
						AwardRemainingCredits();
					}
					break;
				case SlotActions.SHOW_PREVIOUS_PAYCHART :
					if(OkToShowOrChangePaychart()) {
						DoShowPreviousPaychart();
					}
					break;
				case SlotActions.SHOW_PAYCHART :
					if(OkToShowOrChangePaychart()) {
						DoShowNextPaychart();
					}
					else if(m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					else if(m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
					{
						AwardRemainingCredits();
					}
					break;
				case SlotActions.SHOW_NEXT_PAYCHART :
					if(OkToShowOrChangePaychart()) {
						DoShowNextPaychart();
					}
					break;
				case SlotActions.CLOSE_PAYCHARTS :
					if(OkToShowOrChangePaychart()) {
						DoClosePaycharts();
					}
					break;
				case SlotActions.SHOW_INSERT_MONEY:
					if(OkToShowInsertMoneyDiaglogue()) {
						DoShowInsertMoney();
					}
					break;
				case SlotActions.FINISH_PAYOUTS:
					AwardRemainingCredits();
					break;
				case SlotActions.CASH_OUT:
				case SlotActions.FORCE_CASH_OUT:
					if(OkToFireCashOut()) {
						DoCashOut(action == SlotActions.FORCE_CASH_OUT);
					}
					else if(m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					break;
			}
		}

		public virtual bool OkToShowInsertMoneyDiaglogue()
		{
			if(IsDoingFreeSpins || m_CurrentBonusStack.Size() > 0 || m_BonusQueue.Size() > 0) {
				return false;
			}
			
			return IsCountupAndSpinCompleted();
		}

		/// <summary>
		/// During free spins a spin is allowed only while spins remain, the state is PLACING_BETS,
		/// and the top of the bonus stack is the free-spin round itself. Tournament mode skips the
		/// credit check.
		/// </summary>
		public virtual bool OkToFireRepeatBet()
		{
			if(IsDoingFreeSpins)
			{
				if(m_CurrentBonusStack.Size() > 0 && (m_CurrentBonusStack.Last().eTaskType != BonusRoundTasks.FREE_SPINS)) {
					return false;
				}
				
				return FreeSpinsRemain() && m_eGameState == GameStates.PLACING_BETS;
			}
			else if (m_bTournamentMode){
				return m_iBetPerLine>0 && m_iPaylinesBetCount>0 && (m_eGameState == GameStates.PLACING_BETS
					|| IsCountupAndSpinCompleted());//if in repeatbets mode, only fire repeat bets if we are in placing bets or have finished spin
			}
			else if(m_CurrentBonusStack.Size() > 0 || m_BonusQueue.Size() > 0) {
				return false;
			}

			return HaveEnoughCreditsToBet() && IsCountupAndSpinCompleted();
		}
		
		protected bool HaveEnoughCreditsToBet() {
			return m_iBetPerLine>0 && m_iPaylinesBetCount>0 && !(m_iCredits < GetTotalBetAmount());
		}
		
		/// <summary>
		/// True while placing bets, or once CheckPayoutStatus has finished every payout and bonus
		/// task for the spin.
		/// </summary>
		protected bool IsCountupAndSpinCompleted() {
			return m_eGameState == GameStates.PLACING_BETS || !m_bNeedToCheckPayoutStatus;
		}

		public virtual bool OkToFireMaxBet()
		{
			bool okToFireMaxBet = false;
			
			if(IsDoingFreeSpins || m_CurrentBonusStack.Size() > 0 || m_BonusQueue.Size() > 0) {
				return false;
			}
			
			if (m_bTournamentMode) {
				okToFireMaxBet = IsCountupAndSpinCompleted();
			}
			else {
				long maxBetAmount = (m_iFeatureBet * GetMaxBetPerLine()) + ((m_iNumberOfPaylines * GetMaxBetPerLine()) / m_iLinesPerBet);
				if(m_iCredits >= maxBetAmount && IsCountupAndSpinCompleted()) {
					okToFireMaxBet = true;
				}
			}
			return okToFireMaxBet;
		}

		public virtual bool OkToFireBetOneCredit()
		{
			if(IsDoingFreeSpins) {
				return false;
			}
			
			return IsCountupAndSpinCompleted();
		}

		public virtual bool OkToFireBetOnePayline()
		{
			if(IsDoingFreeSpins) {
				return false;
			}

			return IsCountupAndSpinCompleted();
		}

		public virtual bool OkToFireBetOneLessCredit()
		{
			if(IsDoingFreeSpins) {
				return false;
			}
			
			return IsCountupAndSpinCompleted();
		}

		public virtual bool OkToFireBetOneLessPayline()
		{
			if(IsDoingFreeSpins) {
				return false;
			}

			return IsCountupAndSpinCompleted();
		}

		public virtual bool OkToShowOrChangePaychart()
		{
			if(m_eRenderState == RenderStates.SHOWING_PAYCHARTS) {
				return true;
			}
			
			return IsCountupAndSpinCompleted();
		}

		public virtual bool OkToFireCashOut()
		{
			if(IsDoingFreeSpins) {
				return false;
			}
			
			return IsCountupAndSpinCompleted();
		}
		
		public virtual bool OkayToDoSkillStop()
		{
			bool bOkToDoSkillStop = true;
			
			if(m_eGameState != GameStates.SPINNING_REELS || m_bDoingSkillStop || !SlotGame.CONFIG_enableSkillStops) {
				bOkToDoSkillStop = false;
			}
			
			return bOkToDoSkillStop;
		}
		
		/// <summary>
		/// A skill stop aims each reel at its final stop plus the slot's adjust count, wrapped by
		/// the strip length. It ends each spin now.
		/// </summary>
		public virtual void DoSkillStop()
		{
			if(OkayToDoSkillStop())
			{
				m_bDoingSkillStop = true;
				
				for(int j = 0; j < m_iNumberOfReels; j++) {
					slotReels[j].iNextReelStop = (slotReels[j].iFinalReelStop + SlotUtilityFunctions.GetSlotAdjustCount(m_eSlotType)) % slotReels[j].iMaxReelStop;
					slotReels[j].bOKToStopSpinning = true;
					slotReels[j].fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS();
				}
			}
		}

		/// <summary>
		/// The state is set to spinning before anything else, so input that arrives during setup is
		/// rejected by the Ok checks.
		/// </summary>
		public virtual void DoPlayRepeatBet()
		{
			m_eGameState = GameStates.SPINNING_REELS;
			
			// A free spin uses up one spin from the tracked count and deducts no credits.
			if(IsDoingFreeSpins) {
				m_iNumberOfFreeSpins--;
				m_iStatsFreeSpinCount++;
			}
			else {
				// Tournament spins always play every line at the top bet and deduct nothing.
				if(m_bTournamentMode) { //start from scratch
					m_iPaylinesBetCount = m_iNumberOfPaylines;
					m_iBetPerLine = m_iMaxBetPerLine;
				}
				// The RNG is reseeded from the bet before the spin's reel stops are drawn.
				SDRandomSingleton.Instance.Seed(SlotMathSeedProvider.GetSeedFromPlayerBet(m_iBetPerLine));
				UpdatePlacingBetsState();
				
				if(!m_bTournamentMode)
					m_iCredits -= GetTotalBetAmount();
			}
			
			PreSpinCleanUp();
			SetAllReelsToSpin();
		}
		
		/// <summary>
		/// Called by the m_iBetPerLine setter. Every assignment replaces the tracked value, so only
		/// later changes made outside the setter fail the comparison in SetSlotToPayout.
		/// </summary>
		protected void BeginTrackingBetPerLine(){
			if (SlotGame.CONFIG_AntiCheatEnabled) {
				if (betPerLineTrackerHandle != null){
					valueTracker_BetPerLine.RemoveTrackedValue(betPerLineTrackerHandle);
				}
				betPerLineTrackerHandle = valueTracker_BetPerLine.BeginTrackingValue(m_iBetPerLine);
			}
		}
		
		public virtual void DoMaxBet()
		{
			m_eGameState = GameStates.SPINNING_REELS;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = m_iMaxBetPerLine;
			
			SDRandomSingleton.Instance.Seed(SlotMathSeedProvider.GetSeedFromPlayerBet(m_iBetPerLine));
			
			if(!m_bTournamentMode)
				m_iCredits -= GetTotalBetAmount();

			PreSpinCleanUp();
			SetAllReelsToSpin();
		}
		
		public virtual void DoBetOneCredit()
		{
			if(m_eGameState != GameStates.PLACING_BETS) {
				m_eGameState = GameStates.PLACING_BETS;
			}

			m_iBetPerLine = GetNextBetPerLineAmount();

			SetAllSymbolsState(SymbolStates.IDLE);
		}
		
		public virtual void DoBetOnePayline()
		{
			if(m_eGameState != GameStates.PLACING_BETS) {
				m_eGameState = GameStates.PLACING_BETS;
			}
			
			if(++m_iPaylinesBetCount > m_iNumberOfPaylines) {
				m_iPaylinesBetCount = 1;
			}
			
			m_bIncreasedPaylineBetCount = true;		
			m_bShowingSolidPaylines = true;
			
			SetAllSymbolsState(SymbolStates.IDLE);			
		}
		
		public virtual void DoBetOneLessCredit()
		{
			if(m_eGameState != GameStates.PLACING_BETS) {
				m_eGameState = GameStates.PLACING_BETS;
			}
			m_iBetPerLine = GetPreviousBetPerLineAmount();
			
			SetAllSymbolsState(SymbolStates.IDLE);			
		}
		
		public virtual void DoBetOneLessPayline()
		{
			if(m_eGameState != GameStates.PLACING_BETS) {
				m_eGameState = GameStates.PLACING_BETS;
			}
			
			if(--m_iPaylinesBetCount < 1) {
				m_iPaylinesBetCount = m_iNumberOfPaylines;
			}
				
			m_bIncreasedPaylineBetCount = true;	
			m_bShowingSolidPaylines = true;

			SetAllSymbolsState(SymbolStates.IDLE);
		}

		/// <summary>
		/// Going back from the first page closes the paytable.
		/// </summary>
		public virtual void DoShowPreviousPaychart()
		{
			if(--m_iCurrentPaychartIndex < 0) {
				m_iCurrentPaychartIndex = 0;
				DoClosePaycharts();
			}
		}

		/// <summary>
		/// The first call opens page 0. Later calls advance and stay on the last page.
		/// </summary>
		public virtual void DoShowNextPaychart()
		{
			if(m_eRenderState != RenderStates.SHOWING_PAYCHARTS) {
				SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
				m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
				m_iCurrentPaychartIndex = 0;
			}
			else if(++m_iCurrentPaychartIndex >= m_iNumberOfPaycharts) {
				m_iCurrentPaychartIndex = m_iNumberOfPaycharts - 1;
			}
		}

		public virtual void DoClosePaycharts()
		{
			SlotEventDispatcher.Broadcast (new SlotEventClosePaycharts ());
			m_eRenderState = RenderStates.SHOWING_REELS;
			m_iCurrentPaychartIndex = 0;			
		}
		
		/// <summary>
		/// The symbol offset is cleared and special data saved before the vetoable cash-out event,
		/// so listeners see the final state.
		/// </summary>
		public virtual void DoCashOut(bool bForceCashOut)
		{
			SlotUtilityFunctions.SetSymbolOffset(new PhantomPoint(0.0f, 0.0f));
			
			SlotEventDispatcher.Broadcast(new SlotEventSaveSpecialData(GetSpecialData()));
			SlotEventDispatcher.VetoableBroadcast (new SlotEventCashOut (m_iCredits, (int)m_eCurrentDenomination, bDreamWorld, true));
		}

		/// <summary>
		/// Unlike a player cash-out, this also zeroes credits and the win display locally, because
		/// the odds mode is about to switch.
		/// </summary>
		public virtual void DoCashOutForPaybackOddsChange()
		{
			SlotUtilityFunctions.SetSymbolOffset(new PhantomPoint(0.0f, 0.0f));
			
			SlotEventDispatcher.Broadcast(new SlotEventSaveSpecialData(GetSpecialData()));
			SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut (m_iCredits, (int)m_eCurrentDenomination, bDreamWorld, false));
			ClearWinningLines();
			SetAllSymbolsState(SymbolStates.IDLE);
			m_iCredits = 0;
			m_iWinAmount = 0;
			m_bShowingSolidPaylines = false;
		}
		
		public virtual void DoCashOutForDenomChange()
		{
			SlotUtilityFunctions.SetSymbolOffset(new PhantomPoint(0.0f, 0.0f));

			SlotEventDispatcher.Broadcast(new SlotEventSaveSpecialData(GetSpecialData()));
			SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut (m_iCredits, (int)m_eCurrentDenomination, bDreamWorld, false));
			ClearWinningLines();
			SetAllSymbolsState(SymbolStates.IDLE);
			m_iCredits = 0;
			m_iWinAmount = 0;
			m_bShowingSolidPaylines = false;
		}

		/// <summary>
		/// Without credit display the index is taken modulo 5. With credits, any missing or
		/// out-of-range index is treated as 0.
		/// </summary>
		public int GetBetPerLineRestrictedIndex()
		{
			int iIndex = 0;
			
			iIndex = m_iBetPerLineAmounts.IndexOf(m_iBetPerLine);
			
			if(!SlotGame.CONFIG_usingCredits) {
				iIndex = iIndex % 5;
			}
			else {
				if(iIndex == -1 || iIndex > 4) {
					iIndex = 0;
				}
			}
			
			return iIndex;
		}
		
		/// <summary>
		/// Replaces the bet list, sets the new default as the current bet, and reseeds the RNG from
		/// it.
		/// </summary>
		public override void SetBetPerLineAmounts(PhantomArrayList<long> amountsArray, long newDefaultBetPerLine)
		{
			LoadDenominations(amountsArray);
			
			SlotGame.CONFIG_defaultBetPerLine = newDefaultBetPerLine;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			SDRandomSingleton.Instance.Seed(SlotMathSeedProvider.GetSeedFromPlayerBet(m_iBetPerLine));
		}
		
		public override void AddBetPerLineAmount(long amount)
		{
			if(!m_iBetPerLineAmounts.Contains (amount)) {
				m_iBetPerLineAmounts.Add (amount);
			}
			
			m_iMaxBetPerLine = GetMaxBetPerLine();
		}
		
		/// <summary>
		/// Replaces the bet list and raises the current bet to the lowest entry if it is now below
		/// it. The default becomes the new value only if it is in the list, and the lowest entry
		/// otherwise.
		/// </summary>
		public override void ApplyBetScaling(PhantomArrayList<long> newDenominations, long newDefaultBetPerLine)
		{
			LoadDenominations(newDenominations);
			
			//validate current denominatins are OK
			if(m_iBetPerLine < m_iBetPerLineAmounts.First()) {
				m_iBetPerLine = m_iBetPerLineAmounts.First();
			}
			
			//Why bother assigning a new default bet line if it's the one that's already there
			if(newDefaultBetPerLine != SlotGame.CONFIG_defaultBetPerLine)
			{
				//if the default bet line is not there either, have it default to the lowest available amount
				if(m_iBetPerLineAmounts.Contains(newDefaultBetPerLine)) {
					SlotGame.CONFIG_defaultBetPerLine = newDefaultBetPerLine;
				} 
				else {
					SlotGame.CONFIG_defaultBetPerLine = m_iBetPerLineAmounts.First();
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the bet list from the given values and sets the max bet to the last entry, so
		/// the list is assumed to be in ascending order.
		/// </summary>
		protected override void LoadDenominations(PhantomArrayList<long> denominations)
		{
			m_iBetPerLineAmounts.Clear();
			for(int i = 0; i < denominations.Size(); i++) {
				m_iBetPerLineAmounts.Add (denominations[i]);
			}
			
			m_iMaxBetPerLine = GetMaxBetPerLine();
		}
		
		public virtual long GetMaxBetPerLine()
		{
			long maxBetPerLineAmount = 0;
			
			if(m_iBetPerLineAmounts.Size() > 0) {
				maxBetPerLineAmount = m_iBetPerLineAmounts.Last();
			}
			
			return maxBetPerLineAmount;
		}

		/// <summary>
		/// Steps to the next list entry and wraps to the first. It returns 0 if the current bet is
		/// not in the list.
		/// </summary>
		public virtual long GetNextBetPerLineAmount()
		{
			long nextBetPerLineAmount = 0;
			
			for(int i = 0; i < m_iBetPerLineAmounts.Size(); i++)
			{
				if(m_iBetPerLine == m_iBetPerLineAmounts[i])
				{
					if(i < m_iBetPerLineAmounts.Size() - 1) {
						nextBetPerLineAmount = m_iBetPerLineAmounts[i + 1];
					}
					else {
						nextBetPerLineAmount = m_iBetPerLineAmounts.First ();
					}
				}
			}
			
			return nextBetPerLineAmount;
		}
		
		/// <summary>
		/// Steps to the previous list entry and wraps to the last. It returns 0 if the current bet
		/// is not in the list.
		/// </summary>
		public virtual long GetPreviousBetPerLineAmount()
		{
			long prevBetPerLineAmount = 0;
			
			for(int i = 0; i < m_iBetPerLineAmounts.Size(); i++)
			{
				if(m_iBetPerLine == m_iBetPerLineAmounts[i])
				{
					if(i > 0) {
						prevBetPerLineAmount = m_iBetPerLineAmounts[i - 1];
					}
					else {
						prevBetPerLineAmount =  m_iBetPerLineAmounts.Last ();
					}
				}
			}
			
			return prevBetPerLineAmount;
		}
		
		public virtual long GetLowestBetPerLineAmount() {
			return m_iBetPerLineAmounts.First();
		}

		public virtual bool NeedToAwardRemainingCredits()
		{
			return m_eGameState == GameStates.SHOWING_PAYOUTS && m_i64CreditsToPayout > 0;
		}
		
		/// <summary>
		/// Flushes the remaining count-up at once. During free spins it goes to the feature total,
		/// otherwise to credits. With nothing pending it moves the payout pipeline on instead.
		/// </summary>
		public virtual void AwardRemainingCredits()
		{
			if(m_i64CreditsToPayout > 0)
			{
				StopCreditCounterLoop();
				
				if(IsDoingFreeSpins) {
					m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
					m_bShownAllWinningPaylines = true;
				}
				else {
					m_iCredits += m_i64CreditsToPayout;
				}
					
				m_iWinAmount += m_i64CreditsToPayout;
				m_i64CreditsToPayout = 0;
				m_bShownAllWinningPaylines = true;
			}
			else
			{
				CheckPayoutStatus();
			}
		}
		
		public virtual void ReSortWinningLines(){
		}
		
		public virtual void SetSlotToPayout()
		{
			SetSlotToPayout(true, true, false);
		}
		
		/// <summary>
		/// Ends a spin. The anti-cheat check runs before any pay is computed, then the line and
		/// scatter wins are added, then the total is queued for count-up.
		/// </summary>
		public virtual void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			m_bPaidOutThisSpin = true;
			m_bDoingSkillStop = false;
			
			if (SlotGame.CONFIG_AntiCheatEnabled) {
				valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
				slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
			}	
			
			ActivateButtonsForPayingOutState();
			
			if(bDoPaylinePayouts) {
				DoPaylinePayouts();
			}
			
			if(bDoScatterPayouts) {
				SetScatterPayout();
			}
			
			SlotEventDispatcher.Broadcast(new SlotEventPayout( GetTotalWinAmount() , GetTotalBetAmount(), (int)m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed() ));
			
			// The win is added to any amount still pending, so queued bonus payouts stack up
			// rather than replace each other.
			long alreadyAnimatedCredits = GetTotalWinAmount();
			m_i64CreditsToPayout += alreadyAnimatedCredits;
			
			if(GetTotalWinAmount() > 0) {
				HandleWinningSpin();
			} 
			else if(GetTotalWinAmount() == 0)
			{
				HandleLosingSpin();
			}
			
			// stat reporting:
			if(!IsDoingFreeSpins) {
				UpdateSessionStats(PaidForSpin());
			}

			
			// With any win or line to show, the game enters payout display at line 0. A losing
			// free spin still goes to SHOWING_PAYOUTS so the free-spin flow continues. A losing
			// base spin goes straight back to placing bets.
			if(m_i64CreditsToPayout > 0 || currentWinningLines.Size() > 0)
			{
				ReSortWinningLines();
				
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				m_iCurrentWinningLineIndex = 0;
				
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
				
				PhantomLog.Debug("shown all winning lines:" + m_bShownAllWinningPaylines, new object[0]);
				
				m_bShownAllWinningPaylines = false;
				m_bChangedPaylines = true;
				m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				paylineRenderer.SetLastPaylineChangedTime ();
				SlotEventDispatcher.Broadcast (new SlotEventShowWinningLine (currentWinningLines, m_iCurrentWinningLineIndex, false));
				
				SetAllWinningSymbolsToAnimate();
				RestartSymbolAnimations();
				PlayWinningSymbolSound();
				if(m_i64CreditsToPayout > 0 && !bInstaSpinsEnabled) {
				   PlayPayingOutSound();
				}
			}
			else if(IsDoingFreeSpins) {
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				//if we didn't win anything, then we automatically have shown all the reels
				m_bShownAllWinningPaylines = true;
				
			}
			else {
				m_eGameState = GameStates.PLACING_BETS;
				m_bShownAllWinningPaylines = true;
				CheckPayoutStatus();
			}
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		
		
			

		/// <summary>
		/// Counts reels holding a scatter from reel 0 and stops at the first reel without one.
		/// Example: scatters on reels 0, 1 and 3 give 2.
		/// </summary>
		protected int CountAdjacentScatters(bool bIncludeWilds)
		{
			int iAdjacentScatters = 0;
			bool bIsStillCounting = true;
			for(int i = 0; i < 5  && bIsStillCounting; ++i)
			{
				if(GetNumberOfSymbolsOnReel(i, GetScatterSymbol(), bIncludeWilds) > 0) {
					iAdjacentScatters++;
				}
				else {
					bIsStillCounting = false;
				}
			}
			return iAdjacentScatters;
		}
		
		protected virtual int CountAdjacentFreeSpinSymbols(bool bIncludeWilds)
		{
			int iAdjacentFreeSpinSymbols = 0;
			bool bIsStillCounting = true;
			for(int i = 0; i < 5 && bIsStillCounting; ++i)
			{
				if(GetNumberOfSymbolsOnReel(i, GetFreeSpinSymbol(), bIncludeWilds) > 0) {
					iAdjacentFreeSpinSymbols++;
				}
				else {
					bIsStillCounting = false;
				}
			}
			return iAdjacentFreeSpinSymbols;
		}
		/// <summary>
		/// A scatter pays its table value times the line bet, excluding the feature bet. Example:
		/// pay 5 with 25 lines at 2 gives 5 x 50 = 250.
		/// </summary>
		protected virtual long GetScatterSymbolPayout(int symbol, int count)
		{
			return GetSymbolPayout(symbol, count) * GetTotalBetAmount(false);
		}
		
		/// <summary>
		/// Adjacent mode counts only the leading run of reels and boxes symbols on those reels.
		/// Otherwise every scatter on the reels counts. The count is clamped to 0..5 to stay inside
		/// the pay table.
		/// </summary>
		public virtual void SetScatterPayout()
		{
			WinningLineInfo winningLine = new WinningLineInfo();
			
			int count = 0;
			int lastReelToCount = m_iNumberOfReels;
			
			if(m_bScatterPaysMustBeAdjacent) {
				count = CountAdjacentScatters(m_bWildsCountAsScatters);
				lastReelToCount = count;
			}
			else {
				count = GetTotalNumberOfSymbolsOnReels(GetScatterSymbol());
			}
			
			count = Mathf.Clamp(count,0,5);
			
			long amount = GetScatterSymbolPayout(GetScatterSymbol(), count);
			if(amount > 0)
			{
				winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				winningLine.paylineIndex = -1;
				winningLine.payboxColor = SlotUtilityFunctions.GetScatterPayboxColor(m_eSlotType);
				winningLine.creditsWon = amount * GetMultiplierForPayout() * m_iPowerMultiplier;
				winningLine.winningSymbolCount = count;
				winningLine.ClearWinningSymbols();
				winningLine.AddWinningSymbol(GetScatterSymbol());
				
				for(int i = 0; i < lastReelToCount; i++) {
					for(int j = 1; j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); j++) {
						if(GetSymbolImageIndex(i, j) == GetScatterSymbol() || (m_bWildsCountAsScatters && GetSymbolImageIndex (i, j) == GetWildSymbol())) {
							winningLine.AddSymbolOfInterest(i, j);
						}
					}
				}
				
				winningLine.text = GetScatterPaidText(winningLine.creditsWon);
				AddWinningLine(winningLine);
				
				SlotEventDispatcher.Broadcast(new SlotEventScatterPay(count, IsDoingFreeSpins, winningLine.creditsWon));
			}
		}
		
		/// <summary>
		/// Scores the lines to find any win that reaches this reel, then clears the winning lines.
		/// It must not be called while wins are shown.
		/// </summary>
		protected virtual bool IsReelUsedInFuturePayout(int reel)
		{
			bool bIsReelUsedInFuturePayout = false;
			
			DoPaylinePayouts();
			
			if(currentWinningLines.Size() > 0) {
				for(int i = 0; i < currentWinningLines.Size(); i++)
				{
					WinningLineInfo line = currentWinningLines[i];
					
					if(line.winningSymbolCount > reel) {
						bIsReelUsedInFuturePayout = true;
						break;
					}
				}
			}
			
			ClearWinningLines();
			
			return bIsReelUsedInFuturePayout;
		}

		public virtual long GetTotalWinAmount()
		{
			int i;
			
			long totalAmount = 0;
			
			for(i = 0; i < currentWinningLines.Size(); i++)
			{
				WinningLineInfo line = currentWinningLines[i];
				totalAmount += line.creditsWon;
			}
		
			return totalAmount;
		}
		
		public long GetTotalFeatureBet() {
			return m_iFeatureBet * m_iBetPerLine;
		}
		
		public long GetMaxBet() {
			long maxBetAmount = ((GetMaxBetPerLine() * m_iNumberOfPaylines) / m_iLinesPerBet) + (GetMaxBetPerLine() * m_iFeatureBet);
			return maxBetAmount;
		}
		
		/// <summary>
		/// Excluding the feature bet leaves just the line bet, which is what scatters are paid
		/// against.
		/// </summary>
		public virtual long GetTotalBetAmount(bool includeFeatureBet) {
			
			long totalBetAmount = 0;
			if (includeFeatureBet) {
				totalBetAmount = GetTotalBetAmount ();
			}
			else {			
				totalBetAmount = ((m_iPaylinesBetCount * m_iBetPerLine) / m_iLinesPerBet);
			}
			return totalBetAmount;
		}
		
		/// <summary>
		/// Total = feature bet x line bet + lines x line bet / lines per bet, using integer
		/// division. Example: 25 lines x 3 / 2 = 37.
		/// </summary>
		public long GetTotalBetAmount() {
			return GetTotalFeatureBet() + ((m_iPaylinesBetCount * m_iBetPerLine) / m_iLinesPerBet);
		}
		
		/// <summary>
		/// The line bet is swapped in and restored through the property, so bet tracking restarts
		/// on both assignments.
		/// </summary>
		public override long GetTotalBetAmountGivenLineBet(long lineBet) {
			long oldLineBet = m_iBetPerLine;
			long totalBetAmount = 0;
			
			m_iBetPerLine = lineBet;
			totalBetAmount = GetTotalBetAmount ();
			m_iBetPerLine = oldLineBet;
			return totalBetAmount;
		}
		
		public virtual void HandleWinningSpin() {			
		}
		
		public virtual void HandleLosingSpin() {
		}
		
		/// <summary>
		/// Resets per-spin state before the reels start. Bonus queue flags and the free-spin total
		/// reset only outside free spins, so they last across a feature.
		/// </summary>
		public virtual void PreSpinCleanUp()
		{
			StopAttractMode();
			
			m_bNeedToCheckPayoutStatus = true;
			m_bDoingSkillStop = false;
			
			if(!IsDoingFreeSpins) {
				m_bFilledPrepayoutBonusQueueThisSpin = false;
				m_bFilledPostpayoutBonusQueueThisSpin = false;
				m_i64FreeSpinWinAmount = 0;
			}
			
			m_bPaidOutThisSpin = false;
			m_iWinAmount = 0;
				
			m_nBonusTriggerSoundsPlayed = 0;
			
			m_strEncouragementText = GetEncouragementText();
				
			m_bShowingSolidPaylines = false;
				
			m_bNeedToPlayWinningWildSound = false;
			
			m_bShownAllWinningPaylines = true;
			
			// A counter loop or small-pay sound different from the last one is chosen. The retry
			// loops need more than one choice, which the > 1 checks guarantee.
			int randomCounterLoopNum = 0;
			
			if(m_bPlayedCounterLoop == true) {
				m_bPlayedCounterLoop = false;
				
				if(m_iNumberOfNormalPayCounterLoops > 1) {
					randomCounterLoopNum = UnityEngine.Random.Range(0, m_iNumberOfNormalPayCounterLoops);
						
					while(randomCounterLoopNum == m_iLastCounterLoopPlayedIndex){
						randomCounterLoopNum = UnityEngine.Random.Range(0, m_iNumberOfNormalPayCounterLoops);
					}
				}
			}
			
			m_iLastCounterLoopPlayedIndex = randomCounterLoopNum;
			
			int randomSmallPayLoopNum = 0;
			
			if(m_iNumberOfSmallPaySounds > 1)
			{
				randomSmallPayLoopNum = UnityEngine.Random.Range(0, m_iNumberOfSmallPaySounds);
				
				while(randomSmallPayLoopNum == m_iLastSmallPayPlayedIndex) {
					randomSmallPayLoopNum = UnityEngine.Random.Range(0, m_iNumberOfSmallPaySounds);
				}
			}
			
			m_iLastSmallPayPlayedIndex = randomSmallPayLoopNum;
			
			ClearWinningLines();
			ResetSpinBasedVariables();
			
			if(m_bPlayedSmallPaySound)
			{
				m_bPlayedSmallPaySound = false;
			}
			
			SetAllSymbolsState(SymbolStates.IDLE);
			
			if(m_pSlotCounterLoop != null)
			{
				m_pSlotCounterLoop.Stop();
			}
			
			if(m_pSampleSmallPay!=null && m_pSampleSmallPay.IsPlaying()) {
				m_pSampleSmallPay.SetFadeOut(250);
			}
			
			slotAnalytics.Reset (IsDoingFreeSpins);
		}

		/// <summary>
		/// Sets every unlocked reel to its stop at once and fires the landing handling for each
		/// reel, as if it had stopped.
		/// </summary>
		protected virtual void InstaSpinReels(bool bNeedToBroadcastSpinStarted)
		{
			if(bNeedToBroadcastSpinStarted) {
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxBet(),  (IsDoingFreeSpins || !PaidForSpin()), GetTotalFeatureBet(), m_iLinesPerBet));
			}
			
			for(int j = 0; j < m_iNumberOfReels; j++) {
				if(!IsReelLocked(j)) {
					slotReels[j].SetReelPosition(GetNewReelStop(j));
				}
				HandleReelLandedEvent(j, 0);
			}
		}

		/// <summary>
		/// Reels start 150 ms apart from left to right. A forced stop set by the testing controls
		/// replaces the random stops for one spin only.
		/// </summary>
		public virtual void SetAllReelsToSpin()
		{
			SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxBet(), (IsDoingFreeSpins || !PaidForSpin()), GetTotalFeatureBet(), m_iLinesPerBet));
			
			StartStoryboardMusic();
			
			if(bInstaSpinsEnabled)
			{
				InstaSpinReels(false);
			}
			else
			{
				for(int j = 0; j < m_iNumberOfReels; j++)
				{
					if(!IsReelLocked(j)) {
						if (bShouldNextSpinBeCheat){
							slotReels[j].SpinReel(PhantomUtil.PhantomGetTimeMS() + j*150.0f, GetReelSpinDuration(j), iCheatSymbols[j], ReelSpinDirections.FORWARDS);
						}
						else {
							slotReels[j].SpinReel(PhantomUtil.PhantomGetTimeMS() + j*150.0f, GetReelSpinDuration(j), GetNewReelStop(j), ReelSpinDirections.FORWARDS);
						}
					}
				}
			}
			
			bShouldNextSpinBeCheat = false;
			PlaySlotSoundEffect(SoundTypes.LEVER_PULL);
			RecordSlotAnalyticsThisSpin();
		}
		public virtual void SetAllReelsReadyToStop(){
			 for(int j = 0; j < m_iNumberOfReels; j++) {
				 slotReels[j].SetOKToStopSpinning(true);
			 }
		}
		/// <summary>
		/// Stops come from the seeded singleton that DoPlayRepeatBet and DoMaxBet reseed from the
		/// bet.
		/// </summary>
		protected virtual int GetNewReelStop(int reel){
			return SDRandomSingleton.Instance.IntRange(0,slotReels[reel].GetNumberOfStops());
		}
		
		public virtual void SetReelToSpin(int iReel)
		{
			if(!bInstaSpinsEnabled)
			{
				slotReels[iReel].SpinReel(PhantomUtil.PhantomGetTimeMS(), GetReelSpinDuration((int)iReel), GetNewReelStop(iReel), ReelSpinDirections.FORWARDS);						
			}
			else {
				slotReels[iReel].SetReelPosition(GetNewReelStop (iReel));
			}
		}

		/// <summary>
		/// Extra spin time in ms: 3000 during a slow-down. Otherwise 60% add nothing, 30% add
		/// 0..250 and 10% add 250.
		/// </summary>
		public virtual float GetReelSpinDuration(int reel)
		{
			float spinDuration = 0.0f;
			if(slotReels[reel].bDoingReelSlowDown) {
				spinDuration = 3000.0f;
			}
			else {
				int rnd = UnityEngine.Random.Range(0, 100);
				if(rnd < 60) {
					spinDuration = 0.0f;
				}
				else if(rnd < 90) {
					spinDuration = (int)(UnityEngine.Random.Range(0, 251));
				}
				else {
					spinDuration = 250.0f;
				}
			}
					
			return spinDuration;
		}
		
		protected virtual void RandomizeAllReelPositions(SlotReel[] slotReels)
		{
			for(int i=0; i<slotReels.Length; i++) {
				slotReels[i].SetReelPosition( SDRandomSingleton.Instance.IntRange(0, slotReels[i].GetNumberOfStops()) );
			}
		}
			
		protected virtual void RandomizeReelPositionsGivenStartingIndex(SlotReel[] slotReels, int iStartingIndex)
		{
			for(int i=iStartingIndex; i<slotReels.Length; i++) {
				slotReels[i].SetReelPosition( SDRandomSingleton.Instance.IntRange(0, slotReels[i].GetNumberOfStops()) );
			}
		}

		public virtual void ResetSpinBasedVariables()
		{
		}

		public virtual void RestartSymbolAnimations()
		{
			int j = 0;
				
			for(j=0; j<animatingSymbolCount; j++) {
				animatingSymbols[j].StartAnimating();
			}
		}

		/// <summary>
		/// Only IDLE is handled: all reel and tile-map animations stop. Other states do nothing
		/// here.
		/// </summary>
		public virtual void SetAllSymbolsState(SymbolStates symState)
		{
			if(symState == SymbolStates.IDLE)
			{
				int j = 0;
						
				for(j = 0; j < m_iNumberOfReels; j++) {
					slotReels[j].StopAllSymbolAnimations();
				}
						
				for(j = 0; j < animatingSymbolCount; j++)
				{
					if(animatingSymbols[j] != null) {
						animatingSymbols[j].StopAnimating();
					}
				}
			}
		}
		
		/// <summary>
		/// A symbol on a payline animates only within the winning run and only if it is the winning
		/// type or a wild. Scatter-style lines animate their listed positions.
		/// </summary>
		public virtual void SetAllWinningSymbolsToAnimate()
		{
			if(bInstaSpinsEnabled) return;	
			int k, i, j;
			SlotSymbolPosition symbolPos;
			for(k = 0; k < currentWinningLines.Size(); k++)
			{
				WinningLineInfo line = currentWinningLines[k];
					
				if(line.winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
					for(i = 0; i < line.winningSymbolCount; i++) {
						j = SlotUtilityFunctions.GetPaylineShape(line.paylineIndex, m_eSlotType).paylineIndexes[i];
						if(line.IsWinningSymbolType(slotReels[i].GetReelSymbol (j)) || SymbolIsWild(slotReels[i].GetReelSymbol (j))) {
							slotReels[i].SetSymbolToAnimate(j);
						}
					}
				}
				else if(line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
					for(j = 0; j < line.symbolsOfInterest.Size(); j++) {
						symbolPos = line.symbolsOfInterest[j];
						slotReels[symbolPos.reel].SetSymbolToAnimate(symbolPos.row);
					}
				}
			}
		}
				
		/// <summary>
		/// The trigger sound uses only the line's first winning symbol.
		/// </summary>
		public virtual void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line, bool bNeedToAddAWinningLine)
		{
			if(line == null) {
				return;
			}
			
			PlayTriggeredFeatureSound(line.GetWinningSymbol ()); //only play the first symbol for all triggering features
					
			if(bNeedToAddAWinningLine) {
				AddWinningLine(line);
			}
				
			int i, j;
			SlotSymbolPosition symbolPos;
					
			if(line.winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
				for(i = 0; i < line.winningSymbolCount; i++) {
					j = SlotUtilityFunctions.GetPaylineShape(line.paylineIndex, m_eSlotType).paylineIndexes[i];
					if(line.IsWinningSymbolType(slotReels[i].GetReelSymbol (j)) || SymbolIsWild(slotReels[i].GetReelSymbol (j))) {
						slotReels[i].SetSymbolToAnimate(j);
					}
				}
			}
			else if(line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
				for(j = 0; j < line.symbolsOfInterest.Size(); j++) {
					symbolPos = line.symbolsOfInterest[j];
					slotReels[symbolPos.reel].SetSymbolToAnimate(symbolPos.row);
				}
			}
		}

		public virtual void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
		{
			SetTriggeredBonusSymbolsToAnimate(line, true);
		}
		
		public virtual bool SymbolHasSound(int symbol) {
			return false;
		}
		
		public virtual bool FreeSpinsRemain()
		{
			return m_iNumberOfFreeSpins > 0;
		}
		
		public virtual void SetNumberOfFreeSpins(int value) {
			m_iNumberOfFreeSpins = value;
		}
		
		public virtual void AdjustNumberOfFreeSpins(int adjustment, bool bIncrease) {
			if(bIncrease) {
				m_iNumberOfFreeSpins += adjustment;
			}
			else {
				m_iNumberOfFreeSpins -= adjustment;
			}
		}
		
		public virtual void StartAttractMode(){
		}
		
		public virtual void StopAttractMode(){
		}

		public virtual int GetTotalNumberOfSymbolsOnReels(int symbolType)
		{
			int iTotalCountForSymbol = 0;
			for(int k = 0; k < m_iNumberOfReels; k++) {
				iTotalCountForSymbol += GetNumberOfSymbolsOnReel(k, symbolType, false);//in all games, we wont have wilds affecting the scatter count
			}
			
			return iTotalCountForSymbol;
		}
		
		/// <summary>
		/// Counts the visible rows 1..row count. Wilds count only when asked.
		/// </summary>
		public virtual int GetNumberOfSymbolsOnReel(int reel, int symbolType, bool bCountWild = false)
		{
			int row;
			int count = 0;
			for(row = 1; row<SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)+1; row++) {
				int st = GetSymbolImageIndex(reel, row);
				if(st == symbolType || (bCountWild && SymbolIsWild(st)))
					count++;
			}
			return count;
		}
			
		public virtual int GetNumberOfSymbolsOnRow(int row, int symbolType, bool bCountWild){
			int reel;
			int count=0;
			for(reel = 0; reel<m_iNumberOfReels; reel++){
				if(symbolType == GetSymbolImageIndex(reel, row))
					count++;
				else if(bCountWild && SymbolIsWild(GetSymbolImageIndex(reel,row)))
					count++;
			}
			return count;
		}
		
		public virtual bool IsSymbolInSpot(int reel, int row, int symbolType)
		{
			return GetSymbolImageIndex(reel, row) == symbolType;
		}
		
		/// <summary>
		/// Returns the first visible row holding the symbol, or -1.
		/// </summary>
		public virtual int GetSymbolRowOnReel(int reel, int symbolType)
		{
			bool bFoundSymbol = false;
			
			int row;
			int returnRow = -1;
					
			for(row = 1; !bFoundSymbol && row < SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)+1; row++)
			{
				if(symbolType == GetSymbolImageIndex(reel, row))
				{
					bFoundSymbol = true;
					returnRow = row;
				}
			}
			
			return returnRow;
		}
		
		/// <summary>
		/// Scatter-style features box every matching symbol on the listed reels. Payline features
		/// use the bet line with the longest run from reel 0.
		/// </summary>
		public WinningLineInfo GetLineInfoForFeature(int triggeringSymbol, WinningLineTypes eLineType, PhantomArrayList<int> reelsToCheck)
		{
			WinningLineInfo line = new WinningLineInfo();
			line.winningLineType = eLineType;
			line.AddWinningSymbol(triggeringSymbol);
			line.winningSymbolCount = 0;
				
			if(eLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
			{
				line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
				
				for(int i = 0; i < reelsToCheck.Size(); i++) {
					for(int j = SlotUtilityFunctions.GetStartingRowForReel(i, m_eSlotType); j <= SlotUtilityFunctions.GetEndingRowForReel(i, m_eSlotType); j++) {
						if(GetSymbolImageIndex(reelsToCheck[i],j) == triggeringSymbol) {
							line.AddSymbolOfInterest(reelsToCheck[i], j);
							line.winningSymbolCount++;
						}
					}
				}
			}
			else if(eLineType == WinningLineTypes.NORMAL_PAYLINE) {
				int payline = GetPaylineIndexWithLargestTriggerCount(triggeringSymbol, false);//numbers at beginning are the reel indexes, not printed line indexes!
				int numTriggerSymbols = GetNumberOfSymbolsOnPayline(triggeringSymbol, payline, false);
				
				line.payboxColor = SlotUtilityFunctions.GetPaylineColor(payline, m_eSlotType, m_iNumberOfPaylines);
				line.winningSymbolCount = numTriggerSymbols;
				line.paylineIndex = payline;
			}
			
			return line;
		}
		
		/// <summary>
		/// An empty symbol list returns a blank line with no type set.
		/// </summary>
		public WinningLineInfo GetLineInfoForFeature(PhantomArrayList<int> listTriggeringSymbols, WinningLineTypes eLineType, PhantomArrayList<int> reelsToCheck)
		{
			WinningLineInfo line = new WinningLineInfo();
			if(listTriggeringSymbols.Size() == 0){
				return line;
			}
			line.winningLineType = eLineType;
			line.AddWinningSymbol(listTriggeringSymbols[0]);
			line.winningSymbolCount = 0;
				
			if(eLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
			{
				line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
				
				for(int i = 0; i < reelsToCheck.Size(); i++) {
					for(int j = SlotUtilityFunctions.GetStartingRowForReel(i, m_eSlotType); j <= SlotUtilityFunctions.GetEndingRowForReel(i, m_eSlotType); j++) {
						if(listTriggeringSymbols.Contains(GetSymbolImageIndex(reelsToCheck[i],j))) {
							line.AddSymbolOfInterest(reelsToCheck[i], j);
							line.winningSymbolCount++;
						}
					}
				}
			}
			
			return line;
		}
		
		/// <summary>
		/// Only bet lines are considered. The result is -1 when no line starts with the symbol, and
		/// the first line wins a tie.
		/// </summary>
		public virtual int GetPaylineIndexWithLargestTriggerCount(int triggerSymbol, bool bCountWild)
		{
			int k;
			
			int count = 0;
			int index = -1;
				
			for(k = 0; k < m_iPaylinesBetCount; k++) {
				if(GetNumberOfSymbolsOnPayline(triggerSymbol, k, bCountWild) > count) {
					count = GetNumberOfSymbolsOnPayline(triggerSymbol, k, bCountWild);
					index = k;
				}
			}
			
			return index;
		}

		/// <summary>
		/// Counts the run from reel 0 only and stops at the first mismatch.
		/// </summary>
		public virtual int GetNumberOfSymbolsOnPayline(int symbolType, int payline, bool bCountWild)
		{
			int j;
			int count=0;

			PhantomArrayList<int> paylineSymbolsTemp = new PhantomArrayList<int>();
			
			if(payline < 0 || payline > m_iNumberOfPaylines) {
				return count;
			}
			
			for(j=0; j<m_iNumberOfReels; j++) {
				paylineSymbolsTemp.Add(GetSymbolImageIndex (j, SlotUtilityFunctions.GetPaylineShape(payline, m_eSlotType).GetRowForReel (j)));
			}
			
			for(int k = 0; k < paylineSymbolsTemp.Size(); k++)
			{
				if(paylineSymbolsTemp[k] == symbolType) {
					count++;
				}
				else if(bCountWild && SymbolIsWild(paylineSymbolsTemp [k])) {
					count++;
				}
				else {
					break;
				}
			}
			
			paylineSymbolsTemp.Clear();
			
			return count;
		}
		
		public virtual bool ReelHasSymbol(int reel, int symbol) {
			if(slotReels[reel].GetSymbolCountOnReel(symbol) > 0) return true;
			else return false;
		}
		
		public virtual bool DoesAWinningPaylineTouchSymbolSpot(int reel, int row, bool bCheckScatteredLines)
		{
			int i;
			bool bFoundWinningPayline = false;
			
			for(i = 0; !bFoundWinningPayline && i < currentWinningLines.Size(); i++)
			{
				if(currentWinningLines[i].winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
					for(int j = 0; !bFoundWinningPayline && j < currentWinningLines[i].winningSymbolCount; j++) {
						if(j == reel && SlotUtilityFunctions.GetPaylineShape(currentWinningLines[i].paylineIndex, m_eSlotType).GetRowForReel (j) == (row)) {
							bFoundWinningPayline = true;
						}
					}
				}
				else if(bCheckScatteredLines && currentWinningLines[i].winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
					for(int r = 0; !bFoundWinningPayline && r < m_iNumberOfReels; r++)
					{
						for(int j = 1; !bFoundWinningPayline && j < SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) + 1; j++)
						{
							for(int k = 0; !bFoundWinningPayline && k < currentWinningLines[i].GetWinningSymbolTypeCount(); k++)
							{
								if(currentWinningLines[i].GetWinningSymbol(k) == GetSymbolImageIndex (r, j))
								{
									if(r == reel && j == row) {
										bFoundWinningPayline = true;
									}
								}
							}
						}
					}
				}
			}
			
			return bFoundWinningPayline;
		}

		public bool IsSymbolTypeOnWinningPayline(int symbolType, WinningLineInfo line)
		{
			bool bSymbolExistsOnPayline = false;
					
			for(int j = 0;
					!bSymbolExistsOnPayline
					&&
					j < line.winningSymbolCount;
					j++)
			{
				if(GetSymbolImageIndex (j, SlotUtilityFunctions.GetPaylineShape(line.paylineIndex, m_eSlotType).GetRowForReel (j)) == symbolType)
				{
					bSymbolExistsOnPayline = true;
				}
			}
	
			return bSymbolExistsOnPayline;
		}
	
		//special code so other classes can do these things
		
		public IEnumerator DoScreenShake(float startTime, float duration) {
			float waitTime = startTime - PhantomUtil.PhantomGetTimeMS();
			if(waitTime > 0.0f) {
				yield return new WaitForSeconds(waitTime/1000.0f);
			}
			StartCoroutine(DoScreenShake(PhantomUtil.PhantomGetTimeMS(), duration, -1));
			
		}
		
		/// <summary>
		/// Shake offset = intensity x (aspect ratio + 1) / 2. Example: intensity 4 at aspect 1.5
		/// gives 5. A negative intensity uses a fixed offset of 5.
		/// </summary>
		public IEnumerator DoScreenShake(float startTime, float duration, float intensity) {
			float waitTime = startTime - PhantomUtil.PhantomGetTimeMS();
			if(waitTime > 0.0f) {
				yield return new WaitForSeconds(waitTime/1000.0f);
			}
			
			// preserve the old default shake intensity by determining the 'shake offset' for a given 'intensity'.
			float shakeOffset = (intensity * DrawUtils.GetAspectRatio() + intensity) / 2;
			
			// any negative intensity defaults to the old behavior
			if (intensity < 0) {
				shakeOffset = 5; // the old default;
			}
			GameObject.Find("Main Camera").GetComponent<ScreenShake>().fury = shakeOffset;   
			StartCoroutine (GameObject.Find("Main Camera").GetComponent<ScreenShake>().Shake (duration));			
		}
		
		public void PlaySoundAtTime(PhantomSample objectName, float time) {
			StartCoroutine(PlaySoundAtTimeCoroutine(objectName, time));
		}
		
		public IEnumerator PlaySoundAtTimeCoroutine(PhantomSample objectName, float startTime) {
			float waitTime = startTime - PhantomUtil.PhantomGetTimeMS();
			if(waitTime > 0.0f) {
				yield return new WaitForSeconds(waitTime/1000.0f);
			}
			if(objectName != null) {
				objectName.Play();
			}
		}
		
		public virtual float TimeToShowFreeSpinsTriggered()
		{
			return 3.0f;
		}
		
		public virtual float TimeToShowBonusTriggered()
		{
			return 3.0f;
		}
		
		public virtual string GetFreeSpinsTriggeredText() {
			return "Free Spins Activated";
		}
		
		public virtual string GetBonusTriggeredText() {
			return "Bonus Game Activated";
		}
		
		public virtual string GetEncouragementText()
		{
			return "Good Luck";
		}
		
		public virtual bool PaidForSpin() {
			return true;
		}
		
		public virtual void ResetFreeSpinSpecificVariables()
		{
		}
		
		public virtual void UpdateSessionStats(bool paid){
		}
		
		public virtual void AdjustFreeSpinStats() {			
		}
		
		public virtual void TriggerBonus()
		{
			m_eGameState = GameStates.SHOWING_BONUS_TRIGGERED;
			m_i64BonusWinAmount = 0;

			InitBonusTriggered();
			if(m_CurrentBonusStack.Last().fTimeToShowTriggered > 0.0f)
			{
				RestartSymbolAnimations();
				SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack.Last().line);
			}
			else {
				m_fStateUpdateTimer = 0.0f;
				UpdateBonusTriggeredState();
			}
					
			paylineRenderer.SetLastPaylineChangedTime();
			m_bChangedPaylines = true;
			m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		
		public virtual void TriggerFreeSpins()
		{
			m_eGameState = GameStates.SHOWING_FREE_SPINS_TRIGGERED;
			m_i64FreeSpinWinAmount = 0;
			SetNumberOfFreeSpins(m_CurrentBonusStack.Last().iFreeSpinCount);
			
			InitFreeSpinsTriggered();
			
			if(m_CurrentBonusStack.Last().fTimeToShowTriggered > 0.0f)
			{
				RestartSymbolAnimations();
				SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1].line);
			}
			else {
				m_fStateUpdateTimer = 0.0f;
				UpdateFreeSpinsTriggeredState();
			}
			
			SlotEventDispatcher.Broadcast (new SlotEventFreeSpinsTriggered (m_CurrentBonusStack.Last ().fTimeToShowTriggered, m_CurrentBonusStack.Last ().iUniqueID, m_CurrentBonusStack.Last().bNeedToShowTriggeredText, m_CurrentBonusStack.Last().bNeedToShowFreeSpinsRemainText ));
			
			m_bChangedPaylines = true;
			m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
			m_bPaidOutThisSpin = true;
			
			m_iStatsFreeSpinCount = 0;
			
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
	
		public virtual void InitFreeSpinsTriggered()
		{
		}
		
		public virtual void InitBonusTriggered()
		{
		}
		
		public virtual void TransitionOutOfFreeSpins()
		{
			m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;
			
			ResetFreeSpinSpecificVariables();
			
			ClearWinningLines();
			
			SetReelsToFadeOut(2500);
			SetSavedReelsToFadeIn(2500);
			
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
		
		public virtual void TransitionOutOfBonus()
		{
			
		}
		
		public virtual void UpdateTransitionOutOfBonusRound()
		{
			if(PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > 3000.0f)
			{			
				CheckPayoutStatus();
			}
		}

		public virtual void UpdateBonusTriggeredState()
		{
			if(PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered
				&& bOkToStartBonus())
			{
				m_eGameState = GameStates.DOING_BONUS;
				m_eRenderState = RenderStates.SHOWING_BONUS;
				
				SlotEventDispatcher.Broadcast (new SlotEventBonusStarted (m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1].bHideHUDItems, GetCurrentBonusID(),m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1].bNeedToShowTriggeredText));
				
				ClearWinningLines();
				SetAllSymbolsState(SymbolStates.IDLE);
				
				InitBonus();
				
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}
		
		public virtual float GetTimeToFadeReelsIntoFreeSpinMode()
		{
			return 1000.0f;
		}
		
		public virtual void UpdateFreeSpinsTriggeredState()
		{
			if(PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered)
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				SetAllSymbolsState(SymbolStates.IDLE);
				
				ClearWinningLines();
				
				SetSavedReels();
				InitFreeSpinReelProbs();
				
				SetSavedReelsToFadeOut(GetTimeToFadeReelsIntoFreeSpinMode());
				SetReelsToFadeIn(GetTimeToFadeReelsIntoFreeSpinMode());
				
				StartFreeSpinMusic();
				
				IsDoingFreeSpins = true;
				
				SlotEventDispatcher.Broadcast (new SlotEventFreeSpinsStarted ());
				
				m_bShownAllWinningPaylines = true;
				
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}

		public virtual bool bOkToStartBonus(){
			return true;
		}
		
		public virtual void RenderBonusRound()
		{
		}
	
		public virtual void HandleBonusInput()
		{
		}
		
		public virtual void InitBonus()
		{
		}
		
		public virtual void UpdateBonus()
		{
		}
		
		/// <summary>
		/// Works on the top of the bonus stack. It returns true when it started something, which
		/// tells CheckPayoutStatus to stop there.
		/// </summary>
		public virtual bool CheckPayoutStack()
		{
			// Tasks that a round has queued are run before the round itself moves on.
			if(m_CurrentBonusStack.Last().m_TaskQueue.Size() > 0)
			{
				CheckPayoutQueue(m_CurrentBonusStack.Last().m_TaskQueue);
				return true;
			}
			
			if(m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.FREE_SPINS)
			{
				// The first time a free-spin round checks in, it builds its task queue: pre-pay
				// bonuses, then one line and scatter payout, then post-pay bonuses. This gives
				// each free spin its own payout.
				if(!m_CurrentBonusStack.Last().m_bSetPayoutTasks)
				{
					AddPrePayBonusRoundsToQueue(m_CurrentBonusStack.Last().m_TaskQueue);
					
					
					//add a payout task after the pre pay bonus round have been added, but before the post queue
					BonusInformation bonusInfo = new BonusInformation();
					bonusInfo.eTaskType = BonusRoundTasks.PAYOUT;
					bonusInfo.bAddPaylinePayoutsEvent = true;
					bonusInfo.bAddScatterPayoutsEvent = true;
					bonusInfo.bAddBonusOnlyPayoutEvent = false;
					m_CurrentBonusStack.Last().m_TaskQueue.PushBack(bonusInfo);

					AddPostPayBonusRoundsToQueue(m_CurrentBonusStack.Last().m_TaskQueue);
					
					m_CurrentBonusStack.Last().PayoutTasksSet(true);
				}
				
				if(m_CurrentBonusStack.Last().m_TaskQueue.Size() == 0)
				{
					// With no spins left the round pops off the stack, adds its total as a line to
					// the enclosing list, and transitions out if it was the outermost round.
					if(m_iNumberOfFreeSpins == 0)
					{
						BonusInformation backOfCurrentStack = m_CurrentBonusStack.PopBack();
						
						if (SlotGame.CONFIG_AntiCheatEnabled) {
							valueTracker_FreeSpins.DoComparisonOnValue(freeSpinsTrackerHandle, m_iNumberOfFreeSpins);
							slotAnalytics.RecordIsSpinClean(freeSpinsTrackerHandle.GetIsSecure());
							valueTracker_FreeSpins.RemoveTrackedValue(freeSpinsTrackerHandle);
						}
						
						AddFreeSpinWinInfoToRelevantPaylineList(backOfCurrentStack.line);
						
						
						if(m_CurrentBonusStack.Size() == 0)
						{
							m_iLastFreeSpinsID = backOfCurrentStack.iUniqueID;
							SlotEventDispatcher.Broadcast (new SlotEventTransitionOutOfFreeSpins (backOfCurrentStack.bHideHUDItems, backOfCurrentStack.fTimeToTransitionOutOf, backOfCurrentStack.iUniqueID, backOfCurrentStack.bNeedToShowTriggeredText));
							TransitionOutOfFreeSpins();
							return true;
						}
					} else {
						// With spins left, the next free spin starts automatically unless the
						// testing controls paused between spins. The flag is cleared so the next
						// spin rebuilds its tasks.
						m_eGameState = GameStates.PLACING_BETS;
	

					if (!CheatWindow.IsPausedBetweenFreeSpins())
					{
						FireAction(SlotActions.PLAY_REPEAT_BET);
					}
					
					m_CurrentBonusStack.Last().PayoutTasksSet(false);
					}
				}
			}
			else if(m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.BONUS)
			{
				// A finished bonus sets its line from the bonus win times the power multiplier
				// before leaving the bonus screen.
				m_CurrentBonusStack.Last().line.creditsWon = m_i64BonusWinAmount * m_iPowerMultiplier;
				m_CurrentBonusStack.Last().line.text = GetBonusPaidText(m_CurrentBonusStack.Last().line.creditsWon);
				
				ExitBonusRound();
				
				if(m_CurrentBonusStack.Last().bNeedsToShowPaylineInfo) {
					GetRelevantPaylineList().PushBack(m_CurrentBonusStack.Last().line);
				}
				
				// if the current bonus round needs to add a payout event at the end...
				// the bonus round will do the following:
				//     - add a payout to the front of the relavent task queue
				//     - remove itself from the current bonus stack
				//     - call check payout status, repeat the whole process
				if(m_CurrentBonusStack.Last().bAddPaylinePayoutsEvent || m_CurrentBonusStack.Last().bAddScatterPayoutsEvent || m_CurrentBonusStack.Last().bAddBonusOnlyPayoutEvent) {
					BonusInformation bonusInfo = new BonusInformation();
					bonusInfo.eTaskType = BonusRoundTasks.PAYOUT;
					bonusInfo.bAddPaylinePayoutsEvent = m_CurrentBonusStack.Last().bAddPaylinePayoutsEvent;
					bonusInfo.bAddScatterPayoutsEvent = m_CurrentBonusStack.Last().bAddScatterPayoutsEvent;
					bonusInfo.bAddBonusOnlyPayoutEvent = m_CurrentBonusStack.Last().bAddBonusOnlyPayoutEvent;
					m_CurrentBonusStack.PopBack();				//pop this bonus off the stack
					GetRelevantTaskQueue().PushFront(bonusInfo); //this class handles get relevant queues
					CheckPayoutStatus();
					return true;
				}
				else
				{
					m_CurrentBonusStack.PopBack();
					if(m_CurrentBonusStack.Size() > 0)
					{
						return CheckPayoutStack(); //if you don't need to add a payout, just call check payout reward			
					}
				}
			}
			
			return false;
		}
			
		protected virtual void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			line.creditsWon = m_i64FreeSpinWinAmount;
			line.text = GetFreeSpinsPaidText(line.creditsWon);
			
			GetRelevantPaylineList().PushBack(line);
		}
		
		/// <summary>
		/// Moves the next queued task onto the stack and starts it. A payout task is popped at
		/// once. Saved bonus lines are moved into the winning lines only when no enclosing round
		/// keeps its own list.
		/// </summary>
		public void CheckPayoutQueue(PhantomArrayList<BonusInformation> pQueue)
		{
			ClearWinningLines();
			SetAllSymbolsState(SymbolStates.IDLE);
			m_CurrentBonusStack.PushBack(pQueue.PopFront());
			
			if(m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.FREE_SPINS) {
				TriggerFreeSpins();
			}
			else if(m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.BONUS) {
				TriggerBonus();
			}
			else if(m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.PAYOUT) {
				BonusInformation currentBonusRound = m_CurrentBonusStack.PopBack();
				
				//Only move the list of paylines to paylines this spin if there is nothing above on the stack
				if((m_CurrentBonusStack.Size() == 0) 
					|| m_CurrentBonusStack.Last().m_bUsePayoutTaskQueue)
				{
					PhantomArrayList<WinningLineInfo> stackPayLineList = GetRelevantPaylineList();
					while(stackPayLineList.Size() > 0) {
						AddWinningLine(stackPayLineList.PopFront());
					}
				}
				
				SetSlotToPayout(currentBonusRound.bAddPaylinePayoutsEvent,
								currentBonusRound.bAddScatterPayoutsEvent,
								currentBonusRound.bAddBonusOnlyPayoutEvent);
			}
		}
		
		/// <summary>
		/// Called whenever a step finishes. Order per spin: stack tasks, then the main queue, then
		/// pre-pay bonuses, then the base payout once, then post-pay bonuses. When everything is
		/// empty, the spin is reported ready.
		/// </summary>
		public void CheckPayoutStatus()
		{
			bool bPayoutReward = false;
			
			if(m_CurrentBonusStack.Size() > 0) {
				bPayoutReward = CheckPayoutStack();
			}
			
			if(bPayoutReward) {
				return;
			}
			
			if(m_CurrentBonusStack.Size() == 0)
			{
				if(m_BonusQueue.Size() > 0) {
					CheckPayoutQueue(m_BonusQueue);
				}
				else
				{
					// Pre- and post-pay bonuses are added once per spin. Those flags reset in
					// PreSpinCleanUp only outside free spins.
					if(!m_bFilledPrepayoutBonusQueueThisSpin)
					{
						if(!SlotGame.CONFIG_byPassBonusRounds) {
							AddPrePayBonusRoundsToQueue(m_BonusQueue);
						}
						
						m_bFilledPrepayoutBonusQueueThisSpin = true;
					}
					
					// The base payout is queued only if this spin has not paid yet.
					// SetSlotToPayout and TriggerFreeSpins set that flag.
					if(!m_bPaidOutThisSpin)
					{
						BonusInformation bonusInfo = new BonusInformation();
						bonusInfo.eTaskType = BonusRoundTasks.PAYOUT;
						bonusInfo.bAddPaylinePayoutsEvent = true;
						bonusInfo.bAddScatterPayoutsEvent = true;
						bonusInfo.bAddBonusOnlyPayoutEvent = false;
						m_BonusQueue.PushBack(bonusInfo);
					}
					
					if(!m_bFilledPostpayoutBonusQueueThisSpin)
					{
						if(!SlotGame.CONFIG_byPassBonusRounds) {
							AddPostPayBonusRoundsToQueue(m_BonusQueue);
						}
						
						m_bFilledPostpayoutBonusQueueThisSpin = true;
					}
					
					if(m_BonusQueue.Size() == 0) {
						// Analytics and ReadyForNewSpin are sent once per spin, guarded by
						// m_bNeedToCheckPayoutStatus. Insta-spin mode starts the next spin
						// immediately.
						if(m_bNeedToCheckPayoutStatus) {

							if(m_eGameState != GameStates.SHOWING_PAYOUTS && m_eGameState != GameStates.PLACING_BETS) {
								m_eGameState = GameStates.PLACING_BETS;
							}
							
							m_bNeedToCheckPayoutStatus = false;
							
							SlotEventDispatcher.Broadcast(new SlotEventRecordSlotAnalytics(slotAnalytics));
							slotAnalytics.ClearRetainedData();

							SlotEventDispatcher.Broadcast(new SlotEventReadyForNewSpin(m_iCredits, (int)m_eCurrentDenomination, SlotMathSeedProvider.GetLastSeedUsed()));

							if (bInstaSpinsEnabled) {
								FireAction(SlotActions.PLAY_REPEAT_BET);
							}
						}
						
						return;
					}
					
					m_CurrentBonusStack.PushBack(m_BonusQueue.PopFront());
					
					if(m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.FREE_SPINS) {
						TriggerFreeSpins();
					}
					else if(m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.BONUS) {
						TriggerBonus();
					}
					else if(m_CurrentBonusStack.Last().eTaskType == BonusRoundTasks.PAYOUT)
					{
						BonusInformation payoutInformation = m_CurrentBonusStack.PopBack();
						SetSlotToPayout(payoutInformation.bAddPaylinePayoutsEvent,
						                    payoutInformation.bAddScatterPayoutsEvent,
									        payoutInformation.bAddBonusOnlyPayoutEvent);
					}
				}
			}
		}
		
		protected virtual void ActivateButtonsForPayingOutState(){
		}
		
		protected virtual void AddNewPrePayBonusRoundsToStack()
		{
		}
		
		protected virtual void AddNewPostPayBonusRoundsToStack()
		{
		}
		
		protected virtual void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		}
		
		protected virtual void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		}

		public virtual bool AddNewBonusRoundsToStack() {
			return false;
		}

		public virtual int GetCurrentBonusID() {
			if(m_CurrentBonusStack.Size() > 0) {
				return m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1].iUniqueID;
			}
			
			return -1;
		}
		
		public virtual void AddBonusToQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
		{
			pQueue.PushBack(bonusInfo);
		}
		
		public virtual void AddBonusToStack(BonusInformation bonusInfo)
		{
			m_CurrentBonusStack.PushBack(bonusInfo);
		}
		
		/// <summary>
		/// The innermost round that keeps its own queue gets new tasks. Otherwise the main queue
		/// does.
		/// </summary>
		public PhantomArrayList<BonusInformation> GetRelevantTaskQueue()
		{
			for(int i=m_CurrentBonusStack.Size()-1; i>=0; --i)
			{
				if(m_CurrentBonusStack[i].m_bUsePayoutTaskQueue) {
					return m_CurrentBonusStack[i].GetTaskQueue();
				}
			}
			
			//if you didn't find a queue in the bonus stack, use the default queue
			return m_BonusQueue;
		}
		
		/// <summary>
		/// Same search as GetRelevantTaskQueue, for the list of lines saved to show later.
		/// </summary>
		public PhantomArrayList<WinningLineInfo> GetRelevantPaylineList()
		{
			for(int i = m_CurrentBonusStack.Size() - 1; i >= 0; --i)
			{
				if(m_CurrentBonusStack[i].m_bUsePayoutTaskQueue) {
					return m_CurrentBonusStack[i].GetPaylineList();
				}
			}
			
			//if you didn't find a queue in the bonus stack, use the default queue
			return m_SavedBonusWinnings;
		}

		public virtual void ExitBonusRound()
		{
			m_eRenderState = RenderStates.SHOWING_REELS;
			SetAllSymbolsState(SymbolStates.IDLE);
			SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64BonusWinAmount, (int)m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, GetCurrentBonusID()));
		}
		
		public virtual void DoDenomChange() {
		}
		
		/// <summary>
		/// Cashes out, flips the odds mode and crossfades to the reels for the new odds over 1000
		/// ms.
		/// </summary>
		public virtual void DoChangePaybackOdds()
		{
			DoCashOutForPaybackOddsChange();
			
			bDreamWorld = !bDreamWorld;
			
			SetSavedReels();
			InitReelProbs();
			
			SetSavedReelsToFadeOut(1000);
			SetReelsToFadeIn(1000);
			
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}

		public float GetLastStateUpdateTimeMS()
		{
			return PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer;
		}

		/// <summary>
		/// Snapshots strip, position and the six symbol rows of each reel into fresh hidden reels,
		/// used for the crossfade and restored after free spins.
		/// </summary>
		public virtual void SetSavedReels()
		{			
			for(int j=0; j<m_iNumberOfReels; j++)
			{
				m_SavedReels[j] = new SlotReel(j, slotReels[j].GetNumberOfStops(), this);
				m_SavedReels[j].InitReelStrip(slotReels[j].iReelStrip, slotReels[j].GetNumberOfStops());
				m_SavedReels[j].SetReelPosition(slotReels[j].GetReelPosition());
				
				for(int i=0; i<6; i++) {
					m_SavedReels[j].slotSymbolTypes[i] = slotReels[j].GetReelSymbol (i);	
				}
				
				m_SavedReels[j].SetInvisible();
			}
		}
		
		/// <summary>
		/// Copies the saved position and symbols back onto the live reels and hides the snapshot.
		/// </summary>
		public virtual void RestoreSavedReels()
		{
			for(int j=0; j<m_iNumberOfReels; j++)
			{
				slotReels[j].SetReelPosition(m_SavedReels[j].GetReelPosition());
				slotReels[j].SetVisible();
				
				for(int i=0; i<6; i++){
					slotReels[j].slotSymbolTypes[i] = m_SavedReels[j].GetReelSymbol (i);
				}
			}
			
			ClearSavedReels();
		}
		
		public virtual void ClearSavedReels()
		{
			for(int j=0; j<m_iNumberOfReels; j++) {
				m_SavedReels[j].SetInvisible();
			}
		}
		
		public virtual void SetSavedReelsToFadeIn(float fFadeDuration = 500.0f)
		{
			for(int j=0; j<m_iNumberOfReels; j++) {
				m_SavedReels[j].SetToFadeIn(fFadeDuration);
			}
		}
		
		public virtual void SetSavedReelsToFadeOut(float fFadeDuration = 500.0f)
		{
			for(int j=0; j<m_iNumberOfReels; j++) {
				m_SavedReels[j].SetToFadeOut(fFadeDuration);
			}
		}
		
		public virtual void SetReelsToFadeOut(float fFadeDuration = 500.0f)
		{
			for(int j=0; j<m_iNumberOfReels; j++) {
				slotReels[j].SetToFadeOut(fFadeDuration);
			}
		}
		
		public virtual void SetReelsToFadeIn(float fFadeDuration = 500.0f)
		{
			for(int j=0; j<m_iNumberOfReels; j++) {
				slotReels[j].SetToFadeIn(fFadeDuration);
			}
		}
		
		public virtual string GetTriggeredBonusText()
		{
			return "Bonus Round Triggered!";
		}
		
		public virtual string GetTriggeredFreeSpinsText()
		{
			return "Free Spins Triggered!";
		}
		
		//Events Handlers
		
		public virtual void HandlePlayRepeatBetButtonEvent(ButtonEvent e) {
			FireAction(SlotActions.PLAY_REPEAT_BET);
		}
		
		public virtual void HandleMaxBetButtonEvent(ButtonEvent e) {
			if(!IsDoingFreeSpins) {
				FireAction(SlotActions.MAX_BET);
			}
			else {
				FireAction(SlotActions.PLAY_REPEAT_BET);
			}
		}
		
		public void HandleCashOutButtonEvent(ButtonEvent e) {
			if(!IsDoingFreeSpins) {
				FireAction(SlotActions.CASH_OUT);
			}
			else {
				FireAction(SlotActions.PLAY_REPEAT_BET);
			}
		}
		
		public void HandlePayTablesButtonEvent(ButtonEvent e) {
			FireAction(SlotActions.SHOW_PAYCHART);
		}
		
		public virtual void HandleSelectLinesButtonEvent(ButtonEvent e) {
			if(!IsDoingFreeSpins) {
				FireAction(SlotActions.BET_ONE_PAYLINE);
			}
			else {
				FireAction(SlotActions.PLAY_REPEAT_BET);
			}
		}
		
		public void HandleBetPerLineMinusButtonEvent(ButtonEvent e) {
			if(!IsDoingFreeSpins) {
				FireAction(SlotActions.BET_ONE_LESS_CREDIT);
			}
			else {
				FireAction(SlotActions.PLAY_REPEAT_BET);
			}
		}
		
		public virtual void HandleSelectLinesMinusButtonEvent(ButtonEvent e) {
			if(!IsDoingFreeSpins) {
				FireAction(SlotActions.BET_ONE_LESS_PAYLINE);
			}
			else {
				FireAction(SlotActions.PLAY_REPEAT_BET);
			}
		}
		
		public void HandleBetPerLineButtonEvent(ButtonEvent e) {
			if(!IsDoingFreeSpins) {
				FireAction(SlotActions.BET_ONE_CREDIT);
			}
			else {
				FireAction(SlotActions.PLAY_REPEAT_BET);
			}
		}
		
		public virtual void HandleSpinButtonEvent(ButtonEvent e) {
			if(!IsDoingFreeSpins) {
				FireAction(SlotActions.PLAY_REPEAT_BET);
			}
			else {
				FireAction(SlotActions.PLAY_REPEAT_BET);
			}
		}
		
		/// <summary>
		/// A delta adds credits and returns to bet placing. Otherwise the balance is replaced. Odds
		/// mode and denomination are always taken from the event.
		/// </summary>
		public void HandleInsertMoneyEvent(SlotEvent se){
			SlotEventInsertMoney e = (SlotEventInsertMoney)se;
			if(e.bIsDelta){
				m_iCredits += e.credits;
				m_eGameState = GameStates.PLACING_BETS;
			} else{
				m_iCredits = e.credits;
			}
			bDreamWorld = e.bDreamWorld;
			m_eCurrentDenomination = (SlotMachineDenominations) e.denom;
			
		}
		
		public void HandlePaybackOddsChanged(SlotEvent e) {
			DoChangePaybackOdds ();
		}
		
		public override SlotTypes GetSlotType()
		{
			return m_eSlotType;
		}
		
		public virtual void InitPaylineRenderer()
		{
		}
		
		public virtual void InitReels()
		{
			for(int j = 0; j < m_iNumberOfReels; j++) {
				slotReels[j] = new SlotReel(j, 0, this);
			}
		}
		
		public override bool IsAMaxBetSpin()
		{
			return m_iPaylinesBetCount == m_iNumberOfPaylines
			    && m_iBetPerLine == m_iMaxBetPerLine;
		}
		
		public bool IsPlayingMaxLines() {
			return m_iPaylinesBetCount == m_iNumberOfPaylines;
		}
		
		public virtual PhantomSample GetSlotSoundFilename(SoundTypes eSoundType)
		{
			return null;
		}
		
		public virtual PhantomSample GetStoryboardMusicFilename()
		{
			return null;
		}
		
		public virtual PhantomSample GetWinningSymbolSoundFilename()
		{
			return null;
		}
		
		public virtual PhantomSample GetWinningWildSoundFilename()
		{
			return null;
		}
		
		public virtual PhantomSample GetFreeSpinMusicSoundFilename()
		{
			return null;
		}

		public virtual PhantomSample GetTriggeredFeatureSoundFilename(int triggeringSymbol)
		{
			return null;
		}

		public virtual PhantomSample GetReelsSlowDownSoundFilename()
		{
			return null;
		}
		
		public virtual float GetCounterLoopBeatTime(CreditCounterLoopTypes eType) {
			return 0.0f;
		}
		
		public virtual PhantomSample GetCounterLoopSFXFilename(CreditCounterLoopTypes eType) {
			return null;
		}
		
		public virtual PhantomSample GetStingerSFXFilename(CreditCounterLoopTypes eType) {
			return null;
		}

		/*
		 * 
		 * Sound Functions
		 * 
		 */
		
		public virtual PhantomSample GetSmallPaySFXFilename() {
			return null;
		}
		
		public virtual void PlaySlotSoundEffect(SoundTypes eSoundType)
		{
			PlaySlotSoundEffect(eSoundType, false);
		}
		
		public virtual void PlaySlotSoundEffect(SoundTypes eSoundType, bool bLoop)
		{
			if(eSoundType == SoundTypes.LEVER_PULL)
			{
				if(GetSlotSoundFilename(eSoundType) != null) {
					m_pSampleLeverPull = GetSlotSoundFilename(eSoundType);
					m_pSampleLeverPull.Play();
				}
			}
			else
			{
				m_eCurrentPlayingSound = eSoundType;
				m_pSampleCurrentSlotSound.Stop();

				
				if(GetSlotSoundFilename(eSoundType) != null) {
					m_pSampleCurrentSlotSound = GetSlotSoundFilename(eSoundType);

					
					if(!bLoop) {
						m_pSampleCurrentSlotSound.Play();
					}
					else {
						m_pSampleCurrentSlotSound.Loop();
					}
				}
			}
		}
		
		public virtual void PlayWinningSymbolSound()
		{
			PhantomSample thisSymbolSample = new PhantomSample();
			
			thisSymbolSample = GetWinningSymbolSoundFilename();
			if(thisSymbolSample != null)
			{
				m_pSampleWinningSymbol = thisSymbolSample;
				m_pSampleWinningSymbol.Play();
			}
			
			//Still play the wild line once -and only once- if that didn't happen
			if(m_bNeedToPlayWinningWildSound && !m_pSampleWinningWild.IsPlaying()) {
				m_bNeedToPlayWinningWildSound = false;
				
				if(GetWinningWildSoundFilename() != null) {
					m_pSampleWinningWild = GetWinningWildSoundFilename();
					
					m_pSampleWinningWild.Play();
				}
			}
		}
		
		public virtual void PlayTriggeredFeatureSound(int triggeringSymbol)
		{
			PhantomSample thisSample = GetTriggeredFeatureSoundFilename(triggeringSymbol);
			if(thisSample != null)
			{
				m_pSampleTriggeredFeature = thisSample;
				m_pSampleTriggeredFeature.Play();
			}
		}

		public virtual void StartFreeSpinMusic()
		{
			if(GetFreeSpinMusicSoundFilename() != null) {
				if(m_pSampleFreeSpinMusic == null || !m_pSampleFreeSpinMusic.IsPlaying()) {
					if(m_pSampleFreeSpinMusic == null) {
						m_pSampleFreeSpinMusic = new PhantomSample();
					}
					
					m_pSampleFreeSpinMusic.Stop();
                    
					m_pSampleFreeSpinMusic = GetFreeSpinMusicSoundFilename ();
					m_pSampleFreeSpinMusic.SetSampleType(SampleTypes.NONE);
					m_pSampleFreeSpinMusic.SetFadeIn(1000, 100, FadeTypes.EASE_OUT);
				}
			}
		}

		public virtual void StopFreeSpinMusic()
		{
			if(m_pSampleFreeSpinMusic != null && m_pSampleFreeSpinMusic.IsPlaying())
				m_pSampleFreeSpinMusic.SetFadeOut(1500, 100, FadeTypes.BACK_EASE_IN);
		}

		public void StartStoryboardMusic()
		{
			StartStoryboardMusic(800.0f);
		}

		public virtual void StartStoryboardMusic(float fFadeInTime)
		{
			if(m_pSampleStoryBoardMusic != null && !IsDoingFreeSpins){
				m_pSampleStoryBoardMusic.SetFadeIn(fFadeInTime, 100, FadeTypes.EASE_OUT);
			}
		}
		
		public void StopStoryboardMusic()
		{
			StopStoryboardMusic(250.0f);
		}
		
		public virtual void StopStoryboardMusic(float fFadeOutTime)
		{
			if(m_pSampleStoryBoardMusic != null && m_pSampleStoryBoardMusic.IsPlaying()) {
				m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime, -1, FadeTypes.EASE_IN);
			}
		}
		
		/// <summary>
		/// The count-up sound is chosen from pending credits divided by total bet, using integer
		/// division. 40 or more is a large jackpot, 10 or more a small one, 1 or less the small-pay
		/// sound, and anything else the normal loop. Example: 500 / 25 = 20 gives a small jackpot.
		/// </summary>
		public virtual void PlayPayingOutSound()
		{
			// The positive-bet check guards the divisions below.
			if(GetTotalBetAmount() > 0) {
				CreditCounterLoopTypes eType;
				if(!IsDoingFreeSpins) {
					if(m_i64CreditsToPayout / GetTotalBetAmount() >= 40) {
						eType = CreditCounterLoopTypes.LARGE_JACKPOT;
	
						if(m_pSlotCounterLoop != null && GetCounterLoopSFXFilename(eType) != null) {
							m_pSlotCounterLoop.Start(GetCounterLoopSFXFilename(eType), GetStingerSFXFilename(eType), GetCounterLoopBeatTime(eType));
						}
					}
					else if(m_i64CreditsToPayout / GetTotalBetAmount() >= 10) {
						eType = CreditCounterLoopTypes.SMALL_JACKPOT;
	
						if(m_pSlotCounterLoop != null && GetCounterLoopSFXFilename(eType) != null) {
							m_pSlotCounterLoop.Start(GetCounterLoopSFXFilename(eType), GetStingerSFXFilename(eType), GetCounterLoopBeatTime(eType));
						}
					}
					else if(m_i64CreditsToPayout / GetTotalBetAmount() <= 1 && GetSmallPaySFXFilename() != null) {
						m_pSampleSmallPay = GetSmallPaySFXFilename();
						m_pSampleSmallPay.Play();
						m_bPlayedSmallPaySound = true;
					}
					else {
						eType = CreditCounterLoopTypes.NORMAL;
						
						if(m_pSlotCounterLoop != null && GetCounterLoopSFXFilename(eType) != null) {
							m_pSlotCounterLoop.Start(GetCounterLoopSFXFilename(eType), GetStingerSFXFilename(eType), GetCounterLoopBeatTime(eType));
						}
						
						m_bPlayedCounterLoop = true;
					}
				}
				else if(IsDoingFreeSpins) {
					eType = CreditCounterLoopTypes.GENERIC_DING;
					
					if(m_pSlotCounterLoop != null && genericCreditCounterSample != null) {
						m_pSlotCounterLoop.Start(genericCreditCounterSample, null, 125);
					}
				}				
				if (pSlotCelebrationManager != null && !bInstaSpinsEnabled) {
					if (m_fFreeSpinsMusicFadeInDelay != 0.0f) {
						int savedBalance = 0;
						if (!IsDoingFreeSpins) {
							savedBalance = ((int)m_iCredits);							
						}
						else {
							savedBalance = ((int)m_i64FreeSpinWinAmount);
						}
						pSlotCelebrationManager.SetPayoutDurationInfo (m_fFreeSpinsMusicFadeInDelay, savedBalance, (int)GetTotalWinAmount(), GetTotalBetAmount());
					}
				}				
			}
		}
		
		public virtual void StopCreditCounterLoop()
		{
			if(m_pSlotCounterLoop != null)
			{				
				m_pSlotCounterLoop.Stop();
			}
		}
		
		public virtual void StopCreditCounterLoop(bool bPauseCounterLoop)
		{
			if(!bPauseCounterLoop && m_pSlotCounterLoop != null) {
				m_pSlotCounterLoop.Stop();
			}
		}
		
		public void SetTournamentMode(bool bTourn){
			m_bTournamentMode = bTourn;
		}
		
		public bool GetTournamentMode() {
			return m_bTournamentMode;
		}
		
		public virtual PhantomFont GetBasicFont()
		{
			return null;
		}
		
		public void HandleEnableInputEvent(SlotEvent e){
			bInputDisabled = false;
		}
		
		public void HandleDisableInputEvent(SlotEvent e){
			bInputDisabled = true;
		} 
		
		/// <summary>
		/// Skipped if already inserting money, so the event is not sent twice. The top-up offered
		/// is 10000, or 100000000 under insta-spins.
		/// </summary>
		public virtual void DoShowInsertMoney() {
			if (m_eGameState == GameStates.INSERTING_MONEY) { //do not send the INSERTING_MONEY event twice in a row
				return;
			}
			
			long insertMoneyTopupValue = 10000;
			if(bInstaSpinsEnabled){
				insertMoneyTopupValue = 100000000;
			}
			
			if((int)SlotEventDispatcher.VetoableBroadcast(new SlotEventShowInsertMoney((long)m_iCredits, (int)m_eCurrentDenomination, bDreamWorld,  insertMoneyTopupValue)) == (int)VetoVote.ALLOW) {
				m_eGameState = GameStates.INSERTING_MONEY;
				ClearWinningLines();
				SetAllSymbolsState(SymbolStates.IDLE);
			
				m_iWinAmount = 0;				
				m_bShowingSolidPaylines = false;
			}
		}
		
		/// <summary>
		/// Any balance is cashed out and zeroed before the insert-money prompt is shown.
		/// </summary>
		public void HandleHandPay(SlotEvent e){
			if(m_iCredits > 0){
				SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut((long)m_iCredits, (int)m_eCurrentDenomination, bDreamWorld, false));
				m_iCredits = 0;
			} 
			DoShowInsertMoney();
		}
		
		public void HandleDoCashout(SlotEvent e){
			DoCashOut(e.eventType == SlotEventTypes.DO_FORCE_CASHOUT);
		}
		
		public void HandleAdjustPowerMultiplier(SlotEvent e){
			m_iPowerMultiplier += ((SlotEventAdjustPowerMultiplier) e).amount;
		}
		public void HandlePowerData(SlotEvent e){
			SlotEventPowerData evt = (SlotEventPowerData)e;
			if(evt.hyperspinsActive){
				SetAllReelsReadyToStop();
			}
		}
		
		public override void SetCurrentDenom(SlotMachineDenominations newDenom)
		{
			m_eCurrentDenomination = newDenom;
		}

		public override void SetDreamworld(bool newDreamworld)
		{
			bDreamWorld = newDreamworld;
		}
		
		public override bool GetDreamworld(){
			return bDreamWorld;
		}
		
		public virtual byte[] GetSpecialData() {
			return null;
		}
		
		public virtual void HandleLoadSpecialData(SlotEvent e) {
		}
		
		public virtual void HandleChangeDenomButtonState(SlotEvent e){
		}
		
		/// <summary>
		/// Stops beyond the reel count are ignored. The next spin uses them once.
		/// </summary>
		public virtual void HandleSetCheatForNextSpin(SlotEvent e){
			SlotEventSetCheatForNextSpin evt = (SlotEventSetCheatForNextSpin)e;
			bShouldNextSpinBeCheat = true;
			for (int i = 0; i < evt.stops.Length; i++){
				if (iCheatSymbols.Length > i){
					iCheatSymbols [i] = evt.stops[i];
				}
			}	
		}
		
		public void HandleSpinEnded(SlotEvent e){
			int[] stops = new int[m_iNumberOfReels];
			for (int i=0; i < m_iNumberOfReels; i++){
				stops [i] = slotReels [i].GetReelPosition();
			}
			CheatWindow.SetLastReelStops (stops);
		}
		/// <summary>
		/// Only the first stop set is used. Each stop is wrapped by its reel's strip length, and
		/// extra entries are ignored.
		/// </summary>
		public virtual void HandleForceReelStops(SlotEvent e){
			SlotEventForceReelStops evt = (SlotEventForceReelStops)e;
			bShouldNextSpinBeCheat = true;
			for(int i = 0; i < evt.reelStops[0].Size(); i++){
				if(i < slotReels.Length)
					iCheatSymbols[i] = evt.reelStops[0][i] % slotReels[i].GetNumberOfStops();
			}
		}
		
		public virtual void HandleToggleCheating(SlotEvent e){
			SlotEventToggleCheating evt = (SlotEventToggleCheating)e;
			PhantomGame.CONFIG_IsCheatingEnabled = evt.bIsCheating;
			CONFIG_handleCheatInputWithoutAltKey = evt.bIsCheating;
		}
		
		public virtual bool WildMultiplierAffectsWildPayouts() {
			return false;
		}
		
		public virtual void HandleRequestBetDecrementExternal(SlotEvent e){
			FireAction (SlotActions.BET_ONE_LESS_CREDIT);
		}
		
		public virtual void HandleRequestBetIncrementExternal(SlotEvent e){
			FireAction (SlotActions.BET_ONE_CREDIT);
		}
		
		public virtual void HandleRequestLineIncrementExternal(SlotEvent e){
			FireAction (SlotActions.BET_ONE_PAYLINE);
		}
		
		public virtual void HandleRequestMaxBetExternal(SlotEvent e){
			FireAction (SlotActions.MAX_BET);
		}
		
		public virtual void HandleRequestRepeatBetExternal(SlotEvent e){
			FireAction (SlotActions.PLAY_REPEAT_BET);
		}
		
		public virtual void HandleRequestPayglassExternal(SlotEvent e){
			FireAction (SlotActions.SHOW_PAYCHART);
		}
		
		/// <summary>
		/// Replaces the strips of the given reels and the whole pay table with the event's data.
		/// </summary>
		public virtual void HandleRequestSetReelsExternal(SlotEvent e){
			SlotEventSetReels evt = (SlotEventSetReels)e;
			for (int i = 0; i < evt.slotReels.Length; i++) {
				slotReels[i].InitReelStrip(evt.slotReels[i], evt.slotReels[i].Length);
			}
			symbolPays = evt.symbolPays;
		}
		
		public virtual VetoVote VetoRequestBetIncrementExternal(SlotEvent e){
			return VetoVote.ALLOW;
		}
		public virtual VetoVote VetoRequestBetDecrementExternal(SlotEvent e){
			return VetoVote.ALLOW;
		}
		public virtual VetoVote VetoRequestLineIncrementExternal(SlotEvent e){
			return VetoVote.ALLOW;
		}
		public virtual VetoVote VetoRequestMaxBetExternal(SlotEvent e){
			return VetoVote.ALLOW;
		}
		public virtual VetoVote VetoRequestRepeatBetExternal(SlotEvent e){
			return VetoVote.ALLOW;
		}
		public virtual VetoVote VetoRequestPayglassExternal(SlotEvent e){
			return VetoVote.ALLOW;
		}
		public virtual VetoVote VetoRequestSetReelsExternal(SlotEvent e){
			return VetoVote.ALLOW;
		}
		
		public virtual SlotCelebrationStyles GetCelebrationStyle() {
			return SlotCelebrationStyles.Default_None;//default
		}
		
		public virtual PhantomTexture GetWarningPopupTexture(){
			return null;
		}
		
		public virtual PhantomTexture GetChangeButtonTexture(){
			return null;
		}
		
		public virtual PhantomTexture GetDoNotChangeButtonTexture(){
			return null;
		}
		
		public virtual void HandleDenomChanged(SlotEvent e){
			DoCashOutForDenomChange();
			SetCurrentDenom((SlotMachineDenominations)((SlotEventChangeDenom) e).denom);
		}
		
		public virtual bool WarnOnBetChangeTypeRequest(SlotBetChangeTypes type){			
			return false;
		}
		
		public virtual void RenderBetChangeWarning(){		
		}
		
		public virtual void HandleWarningDecision(SlotEvent e){
		}
		
		public virtual void ShowBetChangeWarning(SlotBetChangeTypes changeType){
		}

		/// <summary>
		/// Duration in ms = 1000 x frame count / frame rate. Example: frames 0..11 at 24 fps give
		/// 500. A non-positive range or rate gives 0.
		/// </summary>
		public virtual float GetAnimationDuration(int symbolType){
			int end = animatingSymbols[symbolType].GetEndFrame ();
			int start = animatingSymbols[symbolType].GetStartFrame ();
			float frameRate = animatingSymbols[symbolType].GetFrameRate ();			
			if (end > start && frameRate > 0.0f){
				return 1000 * (end-start+1)/frameRate;
			}
			else {
				return 0.0f;
			}
		}
		
		public virtual bool SymbolCountsAsSymbol(int controlSymbol, int candidateSymbol) {
			return false;
		}
		
		public virtual int GetAnySymbolPay(int symbolType, int count) {
			return 0; //override to provide anypay functionality
		}
		
		public virtual int GetAnyPaySymbolRank() {
			return -1;
		}
		
		public virtual int GetAnyPaySymbolRank(int payingSymbolType) {
			return -1;
		}
		
		/// <summary>
		/// A zero delay destroys the object at once. Otherwise Unity's delayed Destroy is used.
		/// </summary>
		public void OurDestroy(UnityEngine.Object obj, float fTime) { //need this because the normal unity Destroy() method does not immediately take bitmaps off the plaform
			if(fTime == 0.0f) {
				UnityEngine.Object.DestroyImmediate(obj);
			}
			else {
				UnityEngine.Object.Destroy(obj, fTime);
			}
		}
		
		public virtual bool IsReelLocked(int reel) {
			return false; //default to no reel locking
		}
		
		protected override void InitSlotAnalytics() {
			slotAnalytics = new HydraSlotAnalytics (SlotSpinSetEnumeration.LAST_DEFAULT_SET);
			slotAnalytics.InitReelCountAtSetID (SpinSet.MAIN, m_iNumberOfReels);
			for (int i_reel = 0; i_reel < m_iNumberOfReels; i_reel++) {
				slotAnalytics.InitSubreelCountForReelAtSetID (SpinSet.MAIN, i_reel, 1);
			}	
		}
		
		/// <summary>
		/// Records each reel's final stop for the spin. It logs and returns if analytics were never
		/// set up.
		/// </summary>
		protected override void RecordSlotAnalyticsThisSpin() {
			if (slotAnalytics == null) {
				PhantomLog.Error ("Slot analytics object is null!  Please call InitSlotAnalytics in InitPostAssetVariables");
				return;
			}
			else {
				for (int i_reel = 0; i_reel < m_iNumberOfReels; i_reel++) {
					slotAnalytics.SetReelstopIndexThisSpin (SpinSet.MAIN, i_reel, 0, slotReels [i_reel].iFinalReelStop);				
				}
			}
		}	
	}
}
