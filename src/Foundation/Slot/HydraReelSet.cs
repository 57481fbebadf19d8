using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Interpreter;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A base class to hold information about a <see cref="RENNOTIA.Foundation.Slot.HydraSlotMachine"/>'s reelset.
	/// A reelset represents collections of <see cref="RENNOTIA.Foundation.Slot.HydraSlotReel"/>s
	/// that work together to form the main mechanism of a slot machine.
	/// </summary>
	public class HydraReelSet
	{
		public delegate void DelegateRenderAfterFirstSymbolsLayer();
		public delegate void DelegateRenderAfterSecondSymbolsLayer();

		/// <summary>
		/// Delegate Method for when a reel lands.
		/// </summary>
		public delegate void DelegateHandleReelLandedEvent(int reelSetID, int reelID);

		public delegate void DelegateOnBounceFinished(int iReelSetID, int iReelID);
		/// <summary>
		/// Delegate Method for when a winning payline should be resorted to overlap properly.
		/// </summary>
		/// <returns>A resorted <see cref="PhantomArrayList"/> ofo <see cref="WinningLineInfo"/>s.</returns>
		public delegate PhantomArrayList<WinningLineInfo> DelegateResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines); //we need this because only the game knows how to sort winning lines properly.
		/// <summary>
		/// Delegate Method for when a payline overrides the multiplier used for its payout.
		/// </summary>
		public delegate bool DelegatePaylineUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex);

		public delegate int DelegateGetMultiplierForPayout();

		public DelegateHandleReelLandedEvent handleReelLandedEvent = null; /// <see cref="DelegateHandleReelLandedEvent"/> for more details.
		public DelegateOnBounceFinished onBounceFinished = null;
		public DelegateGetMultiplierForPayout getMultiplierForPayout = null; /// <see cref="DelegateGetMultiplierForPayout"/> for more details.
		public DelegatePaylineUsesMultiplierForPayout paylineUsesMultiplierForPayout = null; /// <see cref="DelegatePaylineUsesMultiplierForPayout"/> for more details.
		public DelegateResortWinningLines resortWinningLines = null; /// <see cref="DelegateResortWinningLines"/> for more details.
		public DelegateRenderAfterFirstSymbolsLayer renderAfterFirstSymbolsLayer = null;
		public DelegateRenderAfterSecondSymbolsLayer renderAfterSecondSymbolsLayer = null;

		public Func<int, long, int, string> getLinePayForPayline = null;
		public Func<string> getLinePayScatterTextForPayline = null;
		public Func<int, string> getLinePayNormalTextForPayline = null;
		public Func<int, string> getLinePayMulitplierText = null;
		public Func<long, string> getLinePayCreditsWonText = null;

		/// <summary>
		/// -1 until SetReelSetID assigns the index within the machine.
		/// </summary>
		protected int iReelSetID = -1;
		protected int[][] pActivePaylinesShapes;
		protected PhantomColor[] pActivePaylineColors;
		protected long m_iBetPerLine = 0;
		/// <summary>
		/// Only payline indices below this count are evaluated, and -1 evaluates none.
		/// </summary>
		protected long m_iPaylinesBetCount = -1;

		protected bool bIsActive = true;
		protected bool bIsVisible = true;
		protected bool bOKToStopSpinning;
		protected bool bRenderSymbolCellHighlights;
		protected bool bIsAnyWayPay;
		private bool bIgnoreOneXMultipliersInAdditive;
		protected bool bUseConstantPaylineCycleRate = true;

		protected HydraReelWinLineTracker pCurrentWinningLinesTracker = null;
		protected HydraPaylineRenderer paylineRenderer = null;
		protected bool bUseCombinationPaysText = false;
		protected bool bScattersAreLinesAlso = true;

		protected ReelSpinDirections iSpinDirection = ReelSpinDirections.FORWARDS;
		protected RenderTransform rt_Stored = new RenderTransform();

		//Counters...
		protected int nReels = 0;

		//Reels, math model and paying symbols...
		protected PhantomArrayList<HydraSlotReel> pListReels;
		protected HydraPhantomMathModel pMathModel;
		protected PhantomArrayList<HydraSymbol> pList_PayingHydraSymbols = new PhantomArrayList<HydraSymbol>();

		//Paylines...
		protected PhantomArrayList<WinningLineInfo> pCurrentWinningLines = new PhantomArrayList<WinningLineInfo>();
		protected int iCurrentWinningLineIndex = -1;
		/// <summary>
		/// Milliseconds per line when a constant cycle rate is used.
		/// </summary>
		protected float fPaylineCycleDelay = 1000f;
		protected bool bShownAllWinningPaylines = true;
		protected bool bRenderInvisibleSymbolsWhenPaylineCycling = true;
		protected PhantomSprite pSprite_PaylineCycleTimer = null;
		protected bool bCyclePaylines = false;
		protected bool bStopSymbolAnimationsWhenCyclingPaylines = false;
		protected bool bShouldAnimateAllWinningSymbolsAtOnce = false;
		protected int[] iPayWindowSize = null;
		protected int[] iPayWindowOffset = null;
		/// <summary>
		/// Counted into scatter pays although the symbols are not rendered, and reset when each
		/// spin starts.
		/// </summary>
		protected int nHiddenScatterSymbols = 0;

		//Free Spins Dummy List...
		protected bool bCalculatingFreeSpinWinOffset = false;
		protected HydraReelWinLineTracker pDummyPaylinesTracker = null;
		protected PhantomArrayList<WinningLineInfo> pListDummyPaylines = new PhantomArrayList<WinningLineInfo>();

		//Cheating...
		protected bool bCheatNextSpin;
		protected int[][] iCheatReelStops;

		/*************************  HYDRASLOTREELSET WIDE DIAGNOSTIC VARIABLES *************************/
		public bool m_bInstaSpinsEnabled = false;

		//Message Text...
		protected string sEncouragementMessage = "Good Luck!";
		protected bool bUsePaylineColorOnMessageText = true;
		protected PhantomFont messageCenterFont = null;
		protected PhantomFont messageStrokeFont = null;
		protected PhantomSprite pSprite_Underlay = null;
		protected PhantomSprite pSprite_Overlay = null;
		protected PhantomSprite messageCenterTextSprite = null;
		protected PhantomSprite messageStrokeTextSprite = null;
		protected PhantomColor pColor_CustomMessageColor;
		protected bool bUseCustomMessageColor = false;

		//Dashboard Information Text...
		protected PhantomArrayList<PhantomRect> pList_HydraReelSetCoords = new PhantomArrayList<PhantomRect>();
		protected const int COORDS_HYDRA_REELSET_DASHBOARD_MESSAGE = 0;
		protected const int COORDS_HYDRA_REELSET_COUNT = 1;

		//Special Code...
		public bool bBroadcastLineInfo = false;

		// Enhanced Reel Spin
		private RENNOTIA.Foundation.Slot.Interpreter.ReelSetInterpreter _reelSetInterpreter;
		private int[] _iReelStops;
		private List<HydraPhantomPay> _pays_Line;
		private List<HydraPhantomPay> _pays_Scatter;
		private List<HydraPhantomPay> _pays_Pattern;
		private List<HydraPhantomPay> _pays_Anyway;
		/// <summary>
		/// Keyed by a reel/row hash and only filled while payouts are being evaluated.
		/// </summary>
		private readonly Dictionary<uint, HydraSymbol> _symbols_DoPaylinePayoutLookup = new Dictionary<uint, HydraSymbol>();
		private bool _bDoingPaylinePayouts;
		private bool _bShowAsCash = true;

		/// <summary>
		/// Index -1 marks an unchosen symbol in SetPaylinePayout.
		/// </summary>
		private readonly HydraSymbol _symbol_Dummy = new HydraSymbol(-1, null, 0f, 0f);

		/// <summary>
		/// The text and multiplier-rule delegates get defaults here so payouts can build text
		/// without setup. The multiplier-for-payout delegate has no default.
		/// </summary>
		public HydraReelSet(bool bShowAsCash = true, bool renderSymbolCellHighlights = true)
		{
			bRenderSymbolCellHighlights = renderSymbolCellHighlights;
			//use the default rules for showing the payout multiplier for payouts.
			AttachPaylineUsesMultiplierForPayoutDelegate(new DelegatePaylineUsesMultiplierForPayout(DefaultUsesMultiplierForPayout));

			AttachGetLinePayForPayline(GetLinePayTextForPayline);
			AttachGetLinePayText(GetLinePayLinePaysText);
			AttachGetLinePayScatterText(GetLinePayScatterPayText);
			AttachGetLinePayMultiplier(GetLinePayMultiplierText);
			AttachGetLinePayCreditsWon(GetLinePayCreditsWonText);

			pListReels = new PhantomArrayList<HydraSlotReel>();
			pSprite_PaylineCycleTimer = new PhantomSprite();
			bOKToStopSpinning = false;

			// ShowAsCash decides whether amounts are formatted as cash or credits in all payout
			// text.
			ShowAsCash = bShowAsCash;

			InitCoords();

			// Listeners are registered for the object's lifetime and removed in Dispose.
			AddSlotEventListeners();
		}

		public bool CyclePaylines
		{
			get{ return bCyclePaylines; }
		}

		public int[][] CheatedReelStops
		{
			get
			{
				return iCheatReelStops;
			}
		}

		public bool HasCheatedReelStops
		{
			get { return bCheatNextSpin; }
		}

		public RENNOTIA.Foundation.Slot.Interpreter.ReelSetInterpreter Interpreter
		{
			get
			{
				if(_reelSetInterpreter == null)
				{
					_reelSetInterpreter = new RENNOTIA.Foundation.Slot.Interpreter.ReelSetInterpreter( GetReelSetID() );
				}
				return _reelSetInterpreter;
			}
			set{ _reelSetInterpreter = value; }
		}

		public int[] ReelStops
		{
			get{ return _iReelStops; }
			set{ _iReelStops = value; }
		}

		public List<HydraPhantomPay> LinePays
		{
			get { return _pays_Line; }
			set { _pays_Line = value; }
		}

		public List<HydraPhantomPay> ScatterPays
		{
			get { return _pays_Scatter; }
			set { _pays_Scatter = value; }
		}

		public List<HydraPhantomPay> PatternPays
		{
			get { return _pays_Pattern; }
			set { _pays_Pattern = value; }
		}

		protected List<HydraPhantomPay> AnywayPays
		{
			get { return _pays_Anyway; }
			set { _pays_Anyway = value; }
		}

		protected long WinAmount
		{
			get; private set;
		}

		protected Dictionary<uint, HydraSymbol> symbols_DoPaylinePayoutLookup
		{
			get { return _symbols_DoPaylinePayoutLookup; }
		}

		protected bool bDoingPaylinePayouts
		{
			get { return _bDoingPaylinePayouts; }
			set { _bDoingPaylinePayouts = value; }
		}

		protected bool ShowAsCash
		{
			get{ return _bShowAsCash; }
			set{ _bShowAsCash = value; }
		}

		public bool UsesPayoutEvaluator { get; set; }

		/// <summary>
		/// Adds all slot event listeners for this particular <see cref="HydraReelSet"/>. This is done to listen to queued events.
		/// </summary>
		public virtual void AddSlotEventListeners()
		{
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, HandleBonusStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SET_DASH_TEXT, HandleSetDashText);
		}

		/// <summary>
		/// Removes all slot event listeners for this particular <see cref="HydraReelSet"/>.
		/// </summary>
		public virtual void RemoveSlotEventListeners()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, HandleBonusStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleSpinEnded);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SET_DASH_TEXT, HandleSetDashText);
		}

		/// <summary>
		/// De-initializes and deallocates the <see cref="HydraReelSet"/> so it can be garbage collected.
		/// </summary>
		public virtual void Dispose()
		{
			// Listeners must be removed, or the dispatcher keeps calling into a disposed reel set.
			RemoveSlotEventListeners();

			if( paylineRenderer != null )
				paylineRenderer.DeInit();

			pCurrentWinningLinesTracker.Dispose();
			pCurrentWinningLinesTracker = null;

			pDummyPaylinesTracker.Dispose();
			pDummyPaylinesTracker = null;
		}

		/// <summary>
		/// Initializes the <see cref="HydraReelSet"/> to some default values.
		/// </summary>
		public virtual void Init()
		{
			InitPhantomTexts();
			InitCheatVariables();

			// Both trackers take the payline shapes attached so far. Later shape changes reach
			// them through AttachPaylineShapes.
			pDummyPaylinesTracker = new HydraReelWinLineTracker(this, pActivePaylinesShapes);

			pCurrentWinningLinesTracker = new HydraReelWinLineTracker(this, pActivePaylinesShapes);

			pDummyPaylinesTracker.name = "Alt (Dummy) Win Line Tracker";
			pCurrentWinningLinesTracker.name = "Main (Current) Win Line Tracker";

			InitSymbolPoolsAndGameRendererGraphicPoolsOnAllReels();

			// Without the evaluator, the pay lists are owned here and reused each spin. With it,
			// they come from the interpreter.
			if( !UsesPayoutEvaluator )
			{
				LinePays = new List<HydraPhantomPay>();
				ScatterPays = new List<HydraPhantomPay>();
				PatternPays = new List<HydraPhantomPay>();
				AnywayPays = new List<HydraPhantomPay>();
			}
		}

		protected virtual void InitCheatVariables()
		{
			// Each reel gets one cheat slot, where -1 means no cheat stop for that reel.
			iCheatReelStops = new int[pListReels.Size()][];

			for( int i = 0; i < pListReels.Size(); i++ )
			{
				iCheatReelStops[i] = new int[1];
				iCheatReelStops[i][0] = -1;
			}
		}


		/// <summary>
		///   Sets the encouragement message displayed when <see cref="HydraReelSet"/>'s reels are empty e.g. "Good Luck!"
		/// </summary>
		/// <param name="sMessage">The message displayed when no reel is spinning e.g. "Good Luck!"</param>
		public virtual void SetEncouragementMessage(string sMessage)
		{
			sEncouragementMessage = sMessage;
		}

		/// <summary>
		///   Sets the <see cref="PhantomFont"/> which is the font of the messages displayed.
		/// </summary>
		/// <param name="pFont">The font to be used for displaying  text.</param>
		public void SetMessageFont(PhantomFont pFont)
		{
			this.messageCenterFont = pFont;
			InitPhantomTexts();
		}

		/// <summary>
		///   Sets the rectangle of the message text box drawn by the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <param name="pRect">Rect.</param>
		public void SetDashboardMessageRect(PhantomRect pRect)
		{
			pList_HydraReelSetCoords[COORDS_HYDRA_REELSET_DASHBOARD_MESSAGE] = pRect;
		}

		protected virtual void InitCoords()
		{
			for( int i = 0; i < COORDS_HYDRA_REELSET_COUNT; i++ )
			{
				pList_HydraReelSetCoords.Add(new PhantomRect(0,0,0,0));
			}
		}

		/// <summary>
		///   Initializes and creates the <see cref="PhantomFont"/> objects used to create the
		///   message, to be rendered as message text.
		/// </summary>
		protected virtual void InitPhantomTexts()
		{
			if( messageCenterFont != null )
			{
				messageCenterTextSprite = new PhantomSprite();
				messageCenterTextSprite.CreateFromText(string.Empty, messageCenterFont);
			}

			if( messageStrokeFont != null )
			{
				messageStrokeTextSprite = new PhantomSprite();
				messageStrokeTextSprite.CreateFromText(string.Empty, messageStrokeFont);
			}

			// The message width follows the reel set width, so the reels should be added before
			// fonts are set.
			SetMessageDrawWithinWidth( CalculateReelSetWidth() );
		}

		/// <summary>
		///   Sets the number of reels.
		/// </summary>
		/// <param name="nReels">Number of reels.</param>
		public virtual void SetNumberOfReels(int nReels)
		{
			this.nReels = nReels;
		}

		private bool bAttachHandleReelLandedDelegatesToSlotReels = true;
		public bool AttachHandleReelLandedDelegatesToSlotReels
		{
			set
			{
				bAttachHandleReelLandedDelegatesToSlotReels = value;
			}
		}

		private bool bAttachOnBounceFinishedDelegatesToSlotReels = true;
		public bool AttachOnBounceFinishedDelegatesToSlotReels
		{
			set
			{
				bAttachOnBounceFinishedDelegatesToSlotReels = value;
			}
		}

		/// <summary>
		///  Adds a reel to the list of reels managed by the <see cref="HydraReelSet"/> for later
		///  manipulation and manipulation.
		/// </summary>
		/// <param name="slotReel">The reel to be added to the <see cref="HydraReelSet"/>.</param>
		public void Add(HydraSlotReel slotReel)
		{
			// Delegates are attached at add time, so the Attach... flags must be set before reels
			// are added.
			if( bAttachHandleReelLandedDelegatesToSlotReels )
				slotReel.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);

			if( bAttachOnBounceFinishedDelegatesToSlotReels )
				slotReel.AttachOnBounceFinishedDelegate(OnBounceFinished);

			pListReels.Add(slotReel);
		}

		/// <summary>
		///   Updates the <see cref="HydraSlotMachine"/>s and its <see cref="HydraSlotReel"/>s to their current
		///   states. e.g. if the reels are currently spinning, they will be updated w/ regards to their
		///   spinning position.
		/// </summary>
		public virtual void Update()
		{
			for( int i = 0; i < pListReels.Size(); i++ )
			{
				pListReels[i].Update();
			}

			pSprite_PaylineCycleTimer.Update();

			if( bCyclePaylines )
				UpdatePaylineCycle();
		}

		public void AttachRenderAfterFirstSymbolsLayerDelegate(DelegateRenderAfterFirstSymbolsLayer delegateMethod)
		{
			this.renderAfterFirstSymbolsLayer = delegateMethod;
		}

		public void AttachRenderAfterSecondSymbolsLayerDelegate(DelegateRenderAfterSecondSymbolsLayer delegateMethod)
		{
			this.renderAfterSecondSymbolsLayer = delegateMethod;
		}

		public virtual void Render()
		{
			if( bIsVisible )
			{
				// Draw order: underlay, back symbol layer, hook, front symbol layer, hook,
				// overlay, then the message text.
				RenderAttachedSprite( pSprite_Underlay );

				for( int i = 0; i < pListReels.Size(); i++ )
				{
					pListReels[i].RenderSymbols(false);
				}

				if( renderAfterFirstSymbolsLayer != null )
				{
					renderAfterFirstSymbolsLayer();
				}

				for( int i = 0; i < pListReels.Size(); i++ )
				{
					pListReels[i].RenderSymbols(true);
				}

				if( renderAfterSecondSymbolsLayer != null )
				{
					renderAfterSecondSymbolsLayer();
				}

				RenderAttachedSprite( pSprite_Overlay );

				RenderDashboardInformationText();
			}
		}

		public void RenderCheatStops()
		{
			if( GetIsActive() )
			{
				for( int i = 0; i < pListReels.Size(); i++ )
				{
					pListReels[i].RenderCheatStops();
				}
			}
		}

		/// <summary>
		///   Sets the <see cref="PhantomFont"/>, to modify the current font rendering reel stops.
		/// </summary>
		/// <param name="newFont">New font.</param>
		public void SetReelStopFont(PhantomFont newFont, PhantomTexture backdropTexture)
		{
			for( int i = 0; i < pListReels.Size(); i++ )
			{
				pListReels[i].SetReelStopFont(newFont, backdropTexture);
			}
		}

		public void SetReelStopDisplayPositions(PhantomPoint[][] stopPoints)
		{
			for( int i = 0; i < pListReels.Size(); i++ )
			{
				pListReels[i].SetReelStopDisplayPositions(stopPoints[i]);
			}
		}

		public void SetFadingControlledByRenderTransform(bool option = true)
		{
			for( int i = 0; i < pListReels.Size(); i++ )
			{
				pListReels.At(i).SetFadingControlledByRenderTransform(option);
			}
		}

		public virtual void SetMinimumScalePositionForReel(int iReelID, PhantomPoint pPoint_Mid)
		{
			pListReels.At(iReelID).SetMinimumScalePosition(pPoint_Mid);
		}

		public virtual void SetMinimumScalePositionForAllReels(PhantomPoint pPoint_Mid)
		{
			for( int i = 0; i < GetNumberOfReels(); i++ )
			{
				SetMinimumScalePositionForReel(i, pPoint_Mid);
			}
		}

		public void SetRenderTransformForSymbols(RenderTransform trans)
		{
			for(int i = 0; i < pListReels.Size(); i++)
			{
				SetRenderTransformForSymbolsOnSlotReel( trans, i );
			}
			rt_Stored = trans;
		}

		private void SetRenderTransformForSymbolsOnSlotReel(RenderTransform trans, int iSlotReel)
		{
			pListReels[iSlotReel].SetRenderTransformOnSymbols(trans);
		}

		private void RenderDashboardInformationText()
		{
			if( messageStrokeTextSprite != null )
			{
				messageStrokeTextSprite.SetMidPosition( pList_HydraReelSetCoords[COORDS_HYDRA_REELSET_DASHBOARD_MESSAGE].Center() );
				messageStrokeTextSprite.Update();
				messageStrokeTextSprite.Draw();
			}

			if( messageCenterTextSprite != null )
			{
				messageCenterTextSprite.SetMidPosition( pList_HydraReelSetCoords[COORDS_HYDRA_REELSET_DASHBOARD_MESSAGE].Center() );
				messageCenterTextSprite.Update();
				messageCenterTextSprite.Draw();
			}
		}

		public virtual void SpinOneReel(int iReelID, float reelSpinDuration, PhantomMathModel mathModel)
		{
			if( bIsActive )
			{
				bOKToStopSpinning = false;

				if(m_bInstaSpinsEnabled)
				{
					pListReels[iReelID].SetReelPosition(mathModel.GetNextReelStop(iReelSetID, iReelID));
				}
				else
				{
					int position = mathModel.GetNextReelStop(iReelSetID, iReelID);

					if(bCheatNextSpin)
					{
						// In insta-spin mode the cheat stop is ignored.
						position = iCheatReelStops[iReelID][0];
					}

					pListReels[iReelID].SpinReel(PhantomUtil.PhantomGetTimeMS(), GetReelSpinDuration(iReelID), position, iSpinDirection);
				}

				// This clears the cheat stops for every reel, not just this one, so a cheat set
				// for all reels is used up by the first single-reel spin.
				ResetCheatVariables();

				if(reelSpinDuration > 0)
				{
					pListReels[iReelID].Stop(reelSpinDuration);
				}
			}
		}

		/// <summary>
		///   Spins the reel w/ the reel ID passed in with the current reel stop chosen for that reel in the current reel set.
		/// </summary>
		/// <param name="iReelID">Identifies which reel to spin (zero-based).</param>
		/// <param name="fTimeToStartSpinning">Time in ms to start spinning the reel.</param>
		/// <param name="mathModel">Math model.</param>
		public virtual void SpinReel(int iReelID, float fTimeToStartSpinning, PhantomMathModel mathModel)
		{
			if( bIsActive )
			{
				bOKToStopSpinning = false;
				int nextReelStop = 0;
				nextReelStop = mathModel.GetNextReelStop(iReelSetID, iReelID);

				if(m_bInstaSpinsEnabled)
				{
					pListReels.At(iReelID).SetReelPosition(nextReelStop);
				}
				else
				{
					pListReels.At(iReelID).SpinReel(fTimeToStartSpinning, GetReelSpinDuration(iReelID), nextReelStop, iSpinDirection);
				}
			}
		}

		/// <summary>
		///   Performs a reel-wise spin all the reels w/ the current math model passed in as a pointer.
		///   i.e. this will have each reel spin w/ a maximum duration of firstReelSpinDuration.
		///
		/// </summary>
		/// <returns>Nothing.</returns>
		/// <param name="firstReelSpinDuration">First reel spin duration.</param>
		/// <param name="mathModel">Math model.</param>
		public virtual void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel = null)
		{
			if( bIsActive )
			{
				bOKToStopSpinning = false;

				for(int i = 0; i < pListReels.Size(); i++)
				{
					// The reel stop comes from ReelStops when the evaluator is used or no math
					// model is given, and from the math model otherwise. Cheat stops override
					// either source.
					int reelStop = UsesPayoutEvaluator || mathModel == null ? ReelStops[i] : mathModel.GetNextReelStop(iReelSetID, i);

					if(bCheatNextSpin)
					{
						reelStop = iCheatReelStops[i][0];
					}

					// In insta-spin mode locked reels keep their position, and unlocked reels jump
					// straight to the stop without animating.
					if(m_bInstaSpinsEnabled)
					{
						if( !pListReels[i].GetIsReelLocked() )
						{
							pListReels[i].SetReelPosition(reelStop);
						}
					}
					else
					{
						pListReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS(), GetReelSpinDuration(i), reelStop, iSpinDirection);
					}
				}

				// Clearing after the loop applies the cheat to exactly one spin.
				ResetCheatVariables();

				// Only the first unlocked reel is scheduled to stop here, and the rest follow
				// through the reels' own handling.
				if(firstReelSpinDuration > 0)
				{
					for(int i = 0; i < pListReels.Size(); i++)
					{
						if( !pListReels.At(i).GetIsReelLocked() )
						{
							pListReels.At(i).Stop(firstReelSpinDuration);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		///   Gets the time in ms a reel should be spinning for by default (not including stagger). Override this function
		///   to have a unique spin duration per reel !
		/// </summary>
		/// <returns>The reel spin duration.</returns>
		/// <param name="reel">The reel being spun.</param>
		public virtual float GetReelSpinDuration(int reel)
		{
			//Override to have a unique reel stop time per reel!
			return 0.0f;
		}

		/// <summary>
		///   Returns whether any of the reels in the <see cref="HydraReelSet"/> are still spinning or not.
		/// </summary>
		/// <returns><c>true</c>, if anyone of the <see cref="HydraSlotReel"/>s in the reel set are still spinning, <c>false</c> otherwise.</returns>
		public bool AnyReelIsSpinning()
		{
			int i;
			bool bAnySpinning = false;

			// An inactive reel set reports no spinning reels.
			if( bIsActive )
			{
				for(i = 0; i < pListReels.Size(); i++)
				{
					if(pListReels[i].IsSpinning())
					{
						bAnySpinning = true;
					}
				}
			}

			return bAnySpinning;
		}

		/// <summary>
		///   Returns whether all the reels in the <see cref="HydraReelSet"/> are spinning or not.
		/// </summary>
		/// <returns><c>true</c>, if all of the <see cref="HydraSlotReel"/>s are finished spinning, <c>false</c> otherwise.</returns>
		public bool AllReelsAreDoneSpinning()
		{
			int i;
			bool bAllDone = true;

			// An inactive reel set reports all reels done.
			if( bIsActive )
			{
				for(i = 0; i < pListReels.Size(); i++)
				{

					if(!pListReels[i].IsDoneSpinning())
					{
						bAllDone = false;
					}
				}
			}

			return bAllDone;
		}

		/// <summary>
		///   Returns whether all the reels in the <see cref="HydraReelSet"/> have performed a 'skill-stop' shift or not.
		/// </summary>
		/// <returns><c>true</c> if this instance is okay to do skill stop; otherwise, <c>false</c>.</returns>
		public bool AllReelsAreDoneShifting()
		{
			int i;
			bool bAllDoneShifting = true;

			if( bIsActive )
			{
				for(i = 0; i < pListReels.Size(); i++)
				{
					if(pListReels.At(i).IsShifting())
					{
						bAllDoneShifting = false;
					}
				}
			}

			return bAllDoneShifting;
		}

		/// <summary>
		///   Returns whether reel with reel ID(0 based: top-bottom, left-right) iReelID is spinning.
		/// </summary>
		/// <returns><c>true</c>, if reel with the ID iReelID is spinning, <c>false</c> otherwise.</returns>
		/// <param name="iReelID">The id of reel to be queried.</param>
		public bool IsReelSpinning(int iReelID)
		{
			return pListReels[iReelID].IsSpinning();
		}

		/// <summary>
		///   Returns whether reel with reel ID(0 based: top-bottom, left-right) iReelID is spinning.
		/// </summary>
		/// <returns><c>true</c>, if reel with the ID iReelID is spinning, <c>false</c> otherwise.</returns>
		/// <param name="iReelID">The id of reel to be queried.</param>
		public bool IsReelDoneSpinning(int iReelID)
		{
			return pListReels[iReelID].IsDoneSpinning();
		}

		/// <summary>
		///   Performs the 'skill-stop' action on all the reel in the <see cref="HydraReelSet"/>, w/
		///   a delay between stopping individual reels passed to the function in fSkillStopDelay.
		/// </summary>
		/// <param name="fSkillStopDelay">Delay in ms between the stopping of individuals reels in the <see cref="HydraReelSet"/>.</param>
		public void DoSkillStop(float fSkillStopDelay)
		{
			int i;
			float skillStopDelay = 0.0f;
			HydraSlotReel currReel = null;

			bOKToStopSpinning = true;

			// The stop delay grows only for reels still spinning. With three spinning reels and a
			// delay of 100, they stop at 0, 100 and 200, while a reel already stopped adds
			// nothing.
			for(i = 0; i < pListReels.Size(); i++)
			{
				currReel = pListReels.At(i);
				currReel.DoSkillStop(skillStopDelay);

				if(!currReel.IsDoneSpinning())
				{
					skillStopDelay += fSkillStopDelay;
				}
			}
		}

		public virtual bool OkayToDoSkillStop()
		{
			bool result = false;

			HydraSlotReel currReel = null;

			// True if at least one reel allows a skill stop.
			for(int i = 0; i < pListReels.Size(); i++)
			{
				currReel = pListReels.At(i);

				if(currReel.OkayToDoSkillStop())
				{
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		///   Gets the number of visible rows for reel w/ reel ID <c>iReelID</c>.
		/// </summary>
		/// <returns>The number of visible rows for reel w/ reel ID <c>iReelID</c>.</returns>
		/// <param name="iReelID">Reel ID.</param>
		public int GetNumberOfVisibleRowsForReel(int iReelID)
		{
		    return pListReels[iReelID].GetNumberOfVisibleRows();
		}

		/// <summary>
		///   Gets the number of reels in the <see cref="HydraSlotMachine"/>.
		/// </summary>
		/// <returns>The of reels in the <see cref="HydraSlotMachine"/>.</returns>
		public int GetNumberOfReels()
		{
		    return pListReels.Size();
		}

		public virtual int[][] GetAllReelPositions()
		{
			int[][] toReturn = new int[GetNumberOfReels()][];

			for(int i = 0; i < toReturn.Length; i++)
			{
				toReturn[i] = pListReels[i].GetAllReelPositions();
			}

			return toReturn;
		}

		/// <summary>
		///   Gets the clip rectangle of the reel w/ reel ID passed to it.
		/// </summary>
		/// <returns>Returns the clip rect of the reel w/ reel ID.</returns>
		/// <param name="reel">The id of the reel whose clip rect is to be returned.</param>
		public PhantomRect GetClipRectForReel(int reel)
		{
			return pListReels.At(reel).GetClipRect();
		}

		/// <summary>
		/// Gets the secondary clip rectangle of reel from the reel identifier passed in.
		/// </summary>
		/// <returns>Returns the secondary clip rect of the reel w/ reel ID.</returns>
		/// <param name="reel">The id of the reel whose clip rect is to be returned.</param>
		public PhantomRect GetSecondaryClipRectForReel(int reel)
		{
			return pListReels.At(reel).GetSecondaryClipRect();
		}

		/// <summary>
		///   Gets the clip rectangle for the whole reel set.
		/// </summary>
		/// <returns>The clip rectangle for the whole reel set.</returns>
		public PhantomRect GetClipRect()
		{
			return GetAppropriateClipRect(false);
		}

		/// <summary>
		///   Gets the secondary clip rectangle for the whole reel set.
		/// </summary>
		/// <returns>The secondary clip rectangle for the whole reel set.</returns>
		public PhantomRect GetSecondaryClipRect()
		{
			return GetAppropriateClipRect(true);
		}

		/// <summary>
		/// Gets the appropriate clip rectangle for the whole reel set.
		/// </summary>
		/// <returns>The appropriate clip rectangle for the whole reel set.</returns>
		/// <param name="bSecondary">If set to <c>true</c> b secondary.</param>
		private PhantomRect GetAppropriateClipRect(bool bSecondary)
		{
			float x1, y1, x2, y2;
			int iLastReelID = GetNumberOfReels() - 1;

			if(!bSecondary)
			{
				// Assumes reel 0 holds the top-left corner and the last reel the bottom-right. For
				// example, reel 0 at (100, 50) and a last reel at x 500, w 100, y 50, h 300 give
				// the rect (100, 50, 500, 300).
				x1 = pListReels.At(0).GetClipRect().x;
				y1 = pListReels.At(0).GetClipRect().y;

				x2 = pListReels.At( iLastReelID ).GetClipRect().x + pListReels.At( iLastReelID ).GetClipRect().w;
				y2 = pListReels.At( iLastReelID ).GetClipRect().y + pListReels.At( iLastReelID ).GetClipRect().h;
			}
			else
			{
				x1 = pListReels.At(0).GetSecondaryClipRect().x;
				y1 = pListReels.At(0).GetSecondaryClipRect().y;

				x2 = pListReels.At( iLastReelID ).GetSecondaryClipRect().x + pListReels.At( iLastReelID ).GetSecondaryClipRect().w;
				y2 = pListReels.At( iLastReelID ).GetSecondaryClipRect().y + pListReels.At( iLastReelID ).GetSecondaryClipRect().h;
			}

			float w = x2 - x1;
			float h = y2 - y1;

			return new PhantomRect(x1, y1, w, h);
		}

		/// <summary>
		///   Sets whether the reel is currently active or not.
		/// </summary>
		/// <param name="isActive">Set as active or not.</param>
		public void SetIsActive(bool isActive)
		{
			bIsActive = isActive;
		}

		/// <summary>
		///   Gets whether the <see cref="HydraReelSet"/> is active or not.
		/// </summary>
		/// <returns><c>true</c>, if the <see cref="HydraReelSet"/> is currently active, <c>false</c> otherwise.</returns>
		public bool GetIsActive()
		{
			return bIsActive;
		}

		/// <summary>
		///   Gets whether the <see cref="HydraReelSet"/> is currently cheating or not.
		/// </summary>
		/// <returns><c>true</c>, if the <see cref="HydraReelSet"/> is spinning 'cheated' reel stops, <c>false</c> otherwise.</returns>
		public bool GetIsCheating()
		{
			return bCheatNextSpin;
		}

		/// <summary>
		///   Sets the <see cref="HydraReelSet"/> to visible or invisible (i.e. should be rendered or not).
		/// </summary>
		/// <param name="isVisible">Set as visible or invisible.</param>
		public void SetIsVisible(bool isVisible)
		{
			bIsVisible = isVisible;
		}

		/// <summary>
		///   Gets whether the <see cref="HydraReelSet"/> is rendered or not.
		/// </summary>
		/// <returns><c>true</c>, if the <see cref="HydraReelSet"/> is currently visible, <c>false</c> otherwise.</returns>
		public bool GetIsVisible()
		{
			return bIsVisible;
		}

		/// <summary>
		///   Sets whether <see cref="Update"/>() should use delta time per payline cycle or
		///   the delay time based on the time individual paylines are shown.
		/// </summary>
		/// <param name="bUseConstantCycle"> Set as dependent or independent of delay time calculated by time individual paylines are shown.</param>
		public void SetUseConstantPaylineCycleRate(bool bUseConstantCycle)
		{
			bUseConstantPaylineCycleRate = bUseConstantCycle;
		}

		/// <summary>
		///   Sets whether the <see cref="HydraReelSet"/> should stop any symbol animations
		///   when cycling thru payline wins.
		/// </summary>
		/// <param name="bStopAnims">Set as whether should stop animation for individual symbol when cycling winning paylines.</param>
		public void SetShouldStopAnimationsWhenCyclingPaylines(bool bStopAnims)
		{
			bStopSymbolAnimationsWhenCyclingPaylines = bStopAnims;
		}

		/// <summary>
		///   Handles the reel landed event passed delegate for <code>reelId</code> passed to it, w/in the <see cref="HydraReelSet"/> for each <see cref="HydraSlotReel"/>.
		/// </summary>
		/// <param name="reelId">Reel ID of <see cref="HydraSlotReel"/> whose event has been passed.</param>
		public void HandleReelLandedEvent(int reelId)
		{
			if( handleReelLandedEvent != null)
			{
				// Forwards the reel's event with this reel set's id added.
				handleReelLandedEvent(iReelSetID, reelId);
			}
		}

		/// <summary>
		/// Handles the on bounce finished event.
		/// </summary>
		/// <param name="iReelId">I reel ID.</param>
		public void OnBounceFinished(int iReelId)
		{
			if( onBounceFinished != null)
			{
				onBounceFinished(iReelSetID, iReelId);
			}
		}

		/// <summary>
		///   Sets the reelset ID for indexing within the <see cref="HydraSlotMachine"/>.
		/// </summary>
		/// <param name="id">Must be the <see cref="HydraReelSet"/>'s index in the <see cref="HydraSlotMachine"/>.</param>
		public void SetReelSetID(int id)
		{
			iReelSetID = id;
		}

		/// <summary>
		///   Gets the reelset ID of the <see cref="HydraSlotMachine"/>'s <see cref="HydraReelSet"/>'s.
		/// </summary>
		/// <returns>The <see cref="HydraReelSet"/>'s unique ID.</returns>
		public int GetReelSetID()
		{
			return iReelSetID;
		}

		/// <summary>
		///   Sets the current bet amount per line.
		/// </summary>
		/// <param name="betPerLine">Bet per line.</param>
		public void SetBetPerLine(long betPerLine)
		{
			m_iBetPerLine = betPerLine;

			if( UsesPayoutEvaluator )
			{
				// With the evaluator, the interpreter needs the bet per line to scale its pays.
				Interpreter.BetPerLine = m_iBetPerLine;
			}
		}

		/// <summary>
		/// Sets the number of pay-lines bet on for this spin. NOT the total bet.
		/// </summary>
		/// <param name="paylinesBetCount">The <see cref="HydraReelSet"/>'s pay-line count. This is the number of paylines bet on this spin.</param>
		public void SetPaylinesBetCount(long paylinesBetCount)
		{
			m_iPaylinesBetCount = paylinesBetCount;
		}

		/// <summary>
		///   Attaches the reel landed event method to the reel set property to be executed when a reel lands in the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <param name="delegateMethod">Delegate to execute when a reel lands.</param>
		public void AttachHandleReelLandedEventDelegate(DelegateHandleReelLandedEvent delegateMethod)
		{
			this.handleReelLandedEvent = delegateMethod;
		}

		/// <summary>
		/// Attaches the on bounce finished delegate.
		/// </summary>
		public void AttachOnBounceFinishedDelegate(DelegateOnBounceFinished delegateMethod)
		{
			this.onBounceFinished = delegateMethod;
		}

		/// <summary>
		///   Stops an individual reel in the reel set w/ the reel ID in <c>iReelID</c> with
		///   a delay specified as float in <c>delay</c>.
		/// </summary>
		/// <param name="iReelID">To be stopped reel ID.</param>
		/// <param name="delay">Delay in time (ms) to stop the reel.</param>
		public virtual void StopReel(int iReelID, float delay = 0.0f)
		{
			pListReels[iReelID].Stop(delay);
		}

		/// <summary>
		///   Gets the position of the mid point of the symbol specified by reel ID <c>reel</c>
		///   and row number <c>row</c>.
		/// </summary>
		/// <returns>Position of the mid point of the symbol.</returns>
		/// <param name="reel">The reel id of the symbol.</param>
		/// <param name="row">The row number of the symbol.</param>
		public PhantomPoint GetSymbolMidPosition(int reel, int row)
		{
			return pListReels[reel].GetSymbolMidPosition(row);
		}

		/// <summary>
		///   Gets the hydra symbol image at the reel and row as specified by the parameters passed
		///   to the method.
		/// </summary>
		/// <returns>The <see cref="HydraSymbol"/> at the specified coords.</returns>
		/// <param name="reel">Reel ID.</param>
		/// <param name="row">Row number.</param>
		public virtual HydraSymbol GetHydraSymbolImage(int reel, int row)
		{
			// While a reel is still moving its rendered symbols are not final, so the symbol is
			// cloned from the reel strip at the reel's final stop instead. During DoPaylinePayouts
			// each clone is cached under its reel/row hash. Every later lookup of the same spot
			// then returns the same instance, and the Contains check in
			// ProcessHydraPhantomLinePays and the reference comparison in
			// DoesAWinningPaylineTouchSymbolSpot depend on that.
			if( !pListReels[reel].IsDoneSpinning() )
			{
				if( bDoingPaylinePayouts )
				{
					uint symbolReelAndRowHash = HydraSlotReel.GetUniqueSymbolLocationHash(reel, row);

					if( symbols_DoPaylinePayoutLookup.ContainsKey( symbolReelAndRowHash ) )
					{
						return symbols_DoPaylinePayoutLookup[symbolReelAndRowHash];
					}
					else
					{
						HydraSymbol returnee = GetClonedSymbolFromReelStrip(reel, row);

						symbols_DoPaylinePayoutLookup.Add(symbolReelAndRowHash, returnee);

						return returnee;
					}
				}
				else
				{
					return GetClonedSymbolFromReelStrip(reel, row);
				}
			}
			else
			{
				return pListReels[reel].GetReelSymbol(row);
			}
		}

		protected HydraSymbol GetClonedSymbolFromReelStrip(int iReel, int iRow)
		{
			// Maps the visible row to a strip position from the final stop, with Mod keeping it
			// inside the stop count. For example, final stop 10 and row 2 on a 40-stop strip read
			// strip position 12.
			int reelStripIndex = pListReels[iReel].iReelStrip[HydraUtil.Mod(pListReels[iReel].iFinalReelStop + iRow, pListReels[iReel].GetNumberOfStops())];

			HydraSymbol returnee = pListReels[iReel].pListSymbols[reelStripIndex].Clone( false );

			// The clone carries its own reel/row so win lines built from it can locate it on
			// screen.
			returnee.SymbolPosition.reel = iReel;
			returnee.SymbolPosition.row = iRow;

			return returnee;
		}

		/// <summary>
		///   Gets the symbol image index at the reel and row as specified by the parameters passed
		///   to the method.
		/// </summary>
		/// <returns>The index of the symbols.</returns>
		/// <param name="reel">Reel.</param>
		/// <param name="row">Row.</param>
		public int GetSymbolImageIndex(int reel, int row)
		{
			return pListReels[reel].GetSymbolImageIndex(row);
		}

		/// <summary>
		/// Gets the symbol image index off the reel strip at the reel and row as specified by the parameters.
		/// </summary>
		/// <returns>The index of the symbols on reel strip.</returns>
		/// <param name="reel">Reel.</param>
		/// <param name="row">Row.</param>
		public int GetSymbolImageIndexOffReelStrip(int reel, int row)
		{
			return pListReels[reel].GetSymbolImageIndexOffReelStrip(row);
		}

		/// <summary>
		///   Sets the <see cref="HydraSymbol"/> at the position  of the reel with reel ID specified by the <code>reel</code> number
		///   specified and the row number specified by <code>row</code> to be triggered, i.e. to animate.
		/// </summary>
		/// <param name="line">Winning line.</param>
		public void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
		{
			if(line == null)
			{
				return;
			}

			// Payboxes are drawn only for lines that have symbols and allow payboxes. The symbols
			// animate either way.
			if(line.GetSymbolsInPayline() != null
					&& (line.GetSymbolsInPayline().Size() > 0)
					&& line.bUsePayboxes)
			{
				CreatePayline(line);
			}

			line.SetAllWinningSymbolsToAnimate();
		}

		/// <summary>
		///   Ends all the symbol actions for the <see cref="HydraReelSet"/> and all of its <see cref="HydraSlotReel"/>s immediately.
		/// </summary>
		public void EndAllSymbolActions()
		{
			for( int i = 0; i < pListReels.Count; i++ )
			{
				pListReels[i].EndAllSymbolActions();
			}
		}

		/// <summary>
		///   Gets the <see cref="HydraSlotReel"/> at the position  of the reel with reel ID specified by the <code>reel</code> number
		///   specified.
		/// </summary>
		/// <param name="reel">The reel ID of the <see cref="HydraSlotReel"/> to be returned</param>
		public HydraSlotReel GetHydraSlotReel(int reel)
		{
			return pListReels[reel];
		}

		/// <summary>
		///   Attaches the paylines passed with its matrix of reel and reel stop positions for each payline.
		/// </summary>
		/// <param name="paylines">Paylines.</param>
		public void AttachPaylineShapes(int[][] paylines)
		{
			pActivePaylinesShapes = paylines;

			if( pCurrentWinningLinesTracker != null )
				pCurrentWinningLinesTracker.AttachPaylines(paylines);

			if( pDummyPaylinesTracker != null )
				pDummyPaylinesTracker.AttachPaylines(paylines);
		}

		/// <summary>
		///   Attaches payline colors passed into the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <param name="colors">Payline colors.</param>
		public void AttachPaylineColors(PhantomColor[] colors)
		{
			this.pActivePaylineColors = colors;
		}

		/// <summary>
		///   Attaches the reel pay window configurations specified in <code>pcdIn</code> to the <see cref="HydraReelSet"/>.
		///   i.e. attach the rules specified within pcdIn to the paylines of the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <param name="pcdIn">Paylines config/rules data.</param>
		public void AttachWindowInformation(PaylineConfigData pcdIn)
		{
			if( pcdIn.GetPayWindowOffset() != null )
			{
				iPayWindowOffset = pcdIn.GetPayWindowOffset();
				iPayWindowSize = pcdIn.GetPayWindowSize();
			}
			else
			{
				// Without a configured window, every reel gets an offset and size of zero.
				iPayWindowOffset = new int[pListReels.Count];
				iPayWindowSize = new int[pListReels.Count];
			}
		}

		/// <summary>
		/// Interprets the response from the server.
		/// </summary>
		/// <param name="frames">Frames of response from the server.</param>
		/// <param name="interpreterReelSetData">Interpreter reel set data container.</param>
		/// <param name="interpreterBonusData">Interpreter bonus data container.</param>
		public virtual void InterpretFrames( List<Frame> frames, InterpreterReelSetData interpreterReelSetData, List<InterpreterBonusData> interpreterBonusData )
		{
			// If the interpreter yields no stops, the pay lists keep their previous values.
			Interpreter.InterpretFrames( frames, interpreterReelSetData );
			ReelStops = Interpreter.GetReelStops();

			if( ReelStops == null )
			{
				return;
			}

			LinePays = Interpreter.GetLinePays();
			ScatterPays = Interpreter.GetScatterPays();
			PatternPays = Interpreter.GetPatternPays();
			AnywayPays = Interpreter.GetAnywayPays();

			for(int i = 0; i < pListReels.Count; i++)
			{
				InterpreterSlotReelData slotReelData = null;

				// Without reel set data, each reel interprets the frames with null data.
				if(interpreterReelSetData != null)
				{
					slotReelData = interpreterReelSetData.GetSlotReelData(i);
				}

				pListReels[i].InterpretFrames( frames, slotReelData, interpreterBonusData );
			}
		}

		public virtual void SetUpPostSpinResults( ref InterpreterReelSetData interpreterReelSetData )
		{
			// Winning-line data is written before the per-reel data and the lookup tables are
			// built from it.
			ReadWinningLineData( ref interpreterReelSetData );

			for( int i = 0; i < pListReels.Count; i++ )
			{
				InterpreterSlotReelData slotReelData = null;

				if( interpreterReelSetData != null )
				{
					slotReelData = interpreterReelSetData.CreateNewSlotReelData( i );
				}

				pListReels[i].SetUpPostSpinResults( ref slotReelData );
			}

			interpreterReelSetData.CreateLookUpTables();
		}

		private void ReadWinningLineData( ref InterpreterReelSetData interpreterReelSetData )
		{
			WinningLineInfo tempLine = null;

			WinAmount = 0;

			if( UsesPayoutEvaluator )
			{
				LinePays = Interpreter.GetLinePays();
				ScatterPays = Interpreter.GetScatterPays();
				PatternPays = Interpreter.GetPatternPays();
				AnywayPays = Interpreter.GetAnywayPays();
			}
			else
			{
				// The non-evaluator lists are reused across spins, so they are emptied before
				// being rebuilt from the current winning lines.
				LinePays.Clear();
				ScatterPays.Clear();
				PatternPays.Clear();
				AnywayPays.Clear();
			}

			for(int i = 0; i < pCurrentWinningLines.Count; i++)
			{
				tempLine = pCurrentWinningLines.At(i);

				// The total win is summed from every current winning line in both modes, including
				// lines that came from the evaluator.
				WinAmount += tempLine.creditsWon;

				if( !UsesPayoutEvaluator )
				{
					HydraPhantomPay hpPay	= new HydraPhantomPay(HydraPhantomPay.InitializationData.DEFAULT);
					// Stored one-based here, while WinningLineInfo.paylineIndex is zero-based.
					hpPay.payline			= tempLine.paylineIndex + 1;
					// Recovers the base table pay by dividing out the multiplier and the bet per
					// line, using integer division. For example, 1000 credits / multiplier 2 / bet
					// 25 gives pay 20.
					hpPay.pay				= (tempLine.creditsWon / tempLine.iPaylineMultiplier / m_iBetPerLine);
					hpPay.multiplier		= tempLine.iPaylineMultiplier;

					for( int j = 0; j < tempLine.winningSymbolCount; j++ )
					{
						SlotSymbolPosition slotsPos	= tempLine.GetSlotSymbolPositionForWinningSymbol( j );
						hpPay.lsppPayPositions.Add( new SymbolPayPosition( slotsPos.reel, slotsPos.row, tempLine.GetSymbolsInPayline()[j].GetIndex() ) );
					}

					// Normal and bonus lines go to line pays. Scatter and specific-symbol lines go
					// to any-way pays in an any-way game and to scatter pays otherwise. Every
					// other type goes to pattern pays.
					switch (tempLine.winningLineType)
					{
						case WinningLineTypes.NORMAL_PAYLINE:
						case WinningLineTypes.BONUS:
							LinePays.Add(hpPay);
							break;
						case WinningLineTypes.SPECIFIC_SYMBOLS:
						case WinningLineTypes.SCATTER:
							if( bIsAnyWayPay )
								AnywayPays.Add(hpPay);
							else
								ScatterPays.Add(hpPay);
							break;
						default:
							PatternPays.Add(hpPay);
							break;
					}
				}
			}

			interpreterReelSetData.TotalWinAmount = WinAmount;
			interpreterReelSetData.ScatterPays = ScatterPays;
			interpreterReelSetData.LinePays = LinePays;
			interpreterReelSetData.PatternPays = PatternPays;
			interpreterReelSetData.AnywayPays = AnywayPays;
		}

		protected void ProcessHydraPhantomLinePays(List<HydraPhantomPay> hppPays)
		{
			int iLastPaylineCheckedIndex			= 0;
			int i;
			int j;
			int[] paylineToCheck;

			List<SlotSymbolPosition> sspForWinningSymbols = new List<SlotSymbolPosition>();

			for( int paylinesIteratorIndex = 0; paylinesIteratorIndex < hppPays.Count; paylinesIteratorIndex++ )
			{
				HydraPhantomPay 				hpPayThisPayline		= hppPays[paylinesIteratorIndex];

				PhantomArrayList<HydraSymbol> 	pList_PaylineSymbols	= new PhantomArrayList<HydraSymbol>();

				int[] 							iSymbolIndices			= new int[hpPayThisPayline.lsppPayPositions.Count];
				sspForWinningSymbols									= new List<SlotSymbolPosition>();

				for(j = 0; j < hpPayThisPayline.lsppPayPositions.Count; j++)
				{
					SymbolPayPosition 			sppPayPosition			= hpPayThisPayline.lsppPayPositions[j];
					pList_PaylineSymbols.Add( GetHydraSymbolImage(sppPayPosition.iReel, sppPayPosition.iRow) );
					sspForWinningSymbols.Add(new SlotSymbolPosition(sppPayPosition.iReel, sppPayPosition.iRow));
					iSymbolIndices[j] = sppPayPosition.iSymbol;
				}

				// Pay positions come first in the symbol list. The remaining spots on the payline
				// shape are appended only if not already present, which relies on the cached clone
				// instances while payouts run.
				if( pActivePaylinesShapes != null
						&& pActivePaylinesShapes.Length > hpPayThisPayline.payline)
				{
					paylineToCheck						= GetPaylineShape(hpPayThisPayline.payline);

					for( int jx = 0; jx < paylineToCheck.Length; jx++ )
					{
						if( !pList_PaylineSymbols.Contains( GetHydraSymbolImage(jx, paylineToCheck[jx]) ) )
						{
							pList_PaylineSymbols.Add( GetHydraSymbolImage(jx, paylineToCheck[jx]) );
						}
					}
				}

				CreateNewPayline(pList_PaylineSymbols.First(), hpPayThisPayline.lsppPayPositions.Count,
						hpPayThisPayline.multiplier, hpPayThisPayline.pay, pList_PaylineSymbols,
						hpPayThisPayline.payline);

				// Only when new lines have been added since the last pass is the list searched
				// backwards. Every line whose paylineIndex equals this payline receives the server
				// pay positions and symbol ids.
				if( pCurrentWinningLines.Size() > 0
						&& (iLastPaylineCheckedIndex < pCurrentWinningLines.Size() ))
				{
					iLastPaylineCheckedIndex = pCurrentWinningLines.Size();

					for( i = pCurrentWinningLines.Size() - 1; i > -1; i-- )
					{
						if( (pCurrentWinningLines.At(i).paylineIndex == hpPayThisPayline.payline) )
						{
							pCurrentWinningLines.At(i).SetSlotSymbolPositionsForWinningSymbols( sspForWinningSymbols );

							for( int jx = 0; jx < iSymbolIndices.Length; jx++)
							{
								pCurrentWinningLines.At(i).AddWinningSymbol(iSymbolIndices[jx]);
							}
						}
					}
				}
			}
		}

		protected void ProcessHydraPhantomAnywayPays(List<HydraPhantomPay> hppPays)
		{
			for( int i = 0; i < hppPays.Count; i++ )
			{
				WinningLineInfo wliWinLine 	= new WinningLineInfo();
				PhantomArrayList<HydraSymbol> pList_PaylineSymbols		= new PhantomArrayList<HydraSymbol>();
				List<SlotSymbolPosition> 		slot_payPositions		= new List<SlotSymbolPosition>();
				HydraSymbol tempSPayingSymbol 							= null;

				for( int j = 0; j < hppPays[i].lsppPayPositions.Count; j++)
				{
					SymbolPayPosition 			sppPayPosition			= hppPays[i].lsppPayPositions[j];

					int reel											= sppPayPosition.iReel;
					// Pay positions from the server are zero-based over visible rows, while
					// slotSymbols has one extra row at index 0, so one is added.
					int row												= sppPayPosition.iRow + 1; //plus 1 to account for the 'real' reel stop reference.

					HydraSlotReel 				slotReel				= GetReel(reel);
					HydraSymbol 				tempSPaySymbol			= slotReel.slotSymbols[row];

					wliWinLine.AddSymbolOfInterest( reel, row );

					pList_PaylineSymbols.Add( tempSPaySymbol );

					slot_payPositions.Add( new SlotSymbolPosition(reel, row) );

					// The first position showing the paying symbol's id becomes the line's
					// representative symbol. If none matches it stays null.
					if( tempSPayingSymbol == null && tempSPaySymbol.GetIndex() == hppPays[i].payingSymbol )
					{
						tempSPayingSymbol = tempSPaySymbol;
					}
				}

				wliWinLine.iNumberOfUniquePaylines 				= hppPays[i].paylineCount;
				wliWinLine.iPaylineMultiplier 									= hppPays[i].multiplier;
				wliWinLine.winningLineType 					= WinningLineTypes.SPECIFIC_SYMBOLS;
				wliWinLine.winningSymbolCount				= hppPays[i].lsppPayPositions.Count;
				// For any-way pays, paylineIndex holds the paying symbol id rather than a payline
				// number.
				wliWinLine.paylineIndex						= hppPays[i].payingSymbol;
				wliWinLine.payboxColor						= new PhantomColor(0.980f, 0.000f, 0.482f, 1.0f);

				wliWinLine.AddWinningSymbol(hppPays[i].payingSymbol);

				// For example, bet 25 × multiplier 2 × pay 10 gives 500 credits.
				wliWinLine.creditsWon = m_iBetPerLine * hppPays[i].multiplier * hppPays[i].pay;
				wliWinLine.SetSymbolsInPayline(pList_PaylineSymbols);
				wliWinLine.SetSlotSymbolPositionsForWinningSymbols(slot_payPositions);
				wliWinLine.SetWinningHydraSymbol(tempSPayingSymbol);
				wliWinLine.text = GetAnywayPayWinningLineText(hppPays[i]);

				AddWinningLine(wliWinLine);
			}
		}

		protected virtual string GetAnywayPayWinningLineText(HydraPhantomPay payInformation)
		{
			string sTemp = "Combination pays ";
			sTemp += payInformation.pay;
			sTemp += " x ";
			sTemp += payInformation.multiplier;
			sTemp += " x ";

			long creditsWon = m_iBetPerLine * payInformation.multiplier * payInformation.pay;

			sTemp += HydraUtil.GetFormattedNumberStringFromPennies(m_iBetPerLine, true, m_iBetPerLine >= HydraConstants.HAS_DOLLAR_BET, true, 1, ShowAsCash);
			sTemp += " = ";
			sTemp += HydraUtil.GetFormattedNumberStringFromPennies(creditsWon, true, m_iBetPerLine >= HydraConstants.HAS_DOLLAR_BET, true, 1, ShowAsCash);

			return sTemp;
		}

		/// <summary>
		/// Does the payline payouts.
		/// </summary>
		public virtual void DoPaylinePayouts()
		{
			// The flag makes GetHydraSymbolImage cache clones for the duration of this pass.
			bDoingPaylinePayouts = true;

			if( UsesPayoutEvaluator )
			{
				if( LinePays != null )
				{
					ProcessHydraPhantomLinePays(LinePays);
				}

				if( PatternPays != null )
				{
					ProcessHydraPhantomLinePays(PatternPays);
				}

				if( AnywayPays != null )
				{
					ProcessHydraPhantomAnywayPays(AnywayPays);
				}

				// Evaluator lines are re-sorted in place. The game supplies the order through the
				// delegate, and without one the order is kept.
				pCurrentWinningLines = ReSortWinningLines( pCurrentWinningLines );
			}
			else
			{
				int i, j;
				int iLastPaylineCheckedIndex = 0;

				if( bIsAnyWayPay )
				{
					DoAnywayPayPayouts();
				}
				else
				{
					// Only the first m_iPaylinesBetCount shapes are evaluated, and the others are
					// ignored for this bet.
					for( i = 0; i < pActivePaylinesShapes.Length; i++ )
					{
						if( i < m_iPaylinesBetCount )
						{
							PhantomArrayList<HydraSymbol> pList_PaylineSymbols = new PhantomArrayList<HydraSymbol>();
							List<SlotSymbolPosition> sspForWinningSymbols = new List<SlotSymbolPosition>();

							for(j = 0; j < pActivePaylinesShapes[i].Length; j++)
							{
								pList_PaylineSymbols.Add(GetHydraSymbolImage(j, pActivePaylinesShapes[i][j]));

								sspForWinningSymbols.Add(new SlotSymbolPosition(j, pActivePaylinesShapes[i][j]));
							}

							SetPaylinePayout(pList_PaylineSymbols, i);

							PhantomArrayList<WinningLineInfo> winningLinesOfInterest = GetWinningLineList();

							// After each payline the winning list is searched from the end for
							// that payline index. The search runs only when the list has grown,
							// and it attaches the full shape positions to the line.
							if( winningLinesOfInterest.Size() > 0
									&& iLastPaylineCheckedIndex < winningLinesOfInterest.Size() )
							{
								iLastPaylineCheckedIndex = winningLinesOfInterest.Size();

								for( int k = winningLinesOfInterest.Size() - 1; k > -1; k-- )
								{
									if( (winningLinesOfInterest.At(k).paylineIndex == i) )
									{
										winningLinesOfInterest.At(k).SetSlotSymbolPositionsForWinningSymbols( sspForWinningSymbols );
										break;
									}
								}
							}
						}
					}

					//resort the lines! based on the derived functionality provided in ReSortWinningLines for each individual game
					SetWinningLineList( ReSortWinningLines( GetWinningLineList() ) );
				}
			}

			// The clone cache is only valid for one payout pass, because the next spin lands on
			// different stops. It must be emptied before bDoingPaylinePayouts is lowered.
			symbols_DoPaylinePayoutLookup.Clear();

			bDoingPaylinePayouts = false;
		}

		/// <summary>
		/// Sets the scatter payout of the <see cref="HydraReelSet"/>.
		/// </summary>
		public virtual void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
		{
			List<SlotSymbolPosition> sspForWinningSymbols = new List<SlotSymbolPosition>();

			if( UsesPayoutEvaluator )
			{
				if( ScatterPays == null )
				{
					return;
				}

				for(int i = 0; i < ScatterPays.Count; i++)
				{
					WinningLineInfo winningLine 		= new WinningLineInfo();

					PhantomArrayList<HydraSymbol> pList_PaylineSymbols = new PhantomArrayList<HydraSymbol>();

					List<SlotSymbolPosition> sspPayPositions = new List<SlotSymbolPosition>();

					HydraPhantomPay hppPay				= ScatterPays[i];

					for(int j = 0; j < hppPay.lsppPayPositions.Count; j++)
					{
						SymbolPayPosition sppPayPosition = hppPay.lsppPayPositions[j];

						pList_PaylineSymbols.Add( GetHydraSymbolImage(sppPayPosition.iReel, sppPayPosition.iRow) );

						winningLine.AddSymbolOfInterest(sppPayPosition.iReel, sppPayPosition.iRow);

						sspPayPositions.Add(new SlotSymbolPosition(sppPayPosition.iReel, sppPayPosition.iRow));
					}

					winningLine.SetWinningHydraSymbol( pList_PaylineSymbols[0] );
					winningLine.SetSlotSymbolPositionsForWinningSymbols( sspPayPositions );
					winningLine.SetSymbolsInPayline(pList_PaylineSymbols);
					winningLine.winningLineType 		= WinningLineTypes.SPECIFIC_SYMBOLS;
					winningLine.paylineIndex 			= hppPay.payline;
					winningLine.payboxColor 			= new PhantomColor(0.980f, 0.000f, 0.482f, 1.0f);
					// The server pay is per unit of total bet, so it is scaled by totalBet below.
					// For example, pay 5 with a total bet of 100 gives 500.
					winningLine.creditsWon 					= hppPay.pay;			//set the base amount of credits won for the payline -- this is still unaffected by the # of bets made
					winningLine.winningSymbolCount 					= hppPay.lsppPayPositions.Count;
					winningLine.ClearWinningSymbols();
					winningLine.AddWinningSymbol( hppPay.lsppPayPositions[0].iSymbol );
					winningLine.iPaylineMultiplier 										= hppPay.multiplier;

					winningLine.creditsWon *= totalBet;

					winningLine.text = getLinePayForPayline( hppPay.payline, winningLine.creditsWon, hppPay.multiplier );

					AddWinningLine( winningLine );
				}
			}
			else
			{
				// The scatter definition is taken from reel 0's symbol set. If that set has no
				// scatter symbol, no scatter pay is evaluated.
				HydraSymbol[] slotSymbolsOnReelZero = pListReels[0].pListSymbols;

				HydraSymbol aScatterSymbol = null;

				for(int i = 0; i < slotSymbolsOnReelZero.Length; i++)
				{
					if(slotSymbolsOnReelZero[i] != null && slotSymbolsOnReelZero[i].IsScatterSymbol())
					{
						aScatterSymbol = slotSymbolsOnReelZero[i];
						break;
					}
				}

				if(aScatterSymbol == null)
				{
					return;
				}

				bool bScatterMustBeAdjacent = aScatterSymbol.ScatterPayMustBeAdjacent();

				PhantomArrayList<HydraSymbol> pList_LineSymbols = new PhantomArrayList<HydraSymbol>();

				HydraSymbol scatterSymbol;

				int iTotalScattersPresent 		= 0;

				for(int reelIndex = 0; reelIndex < GetNumberOfReels(); reelIndex++)
				{
					bool thisReelHasScatter = false;

					// Rows start at 1 to skip the row above the visible window.
					for(int rowIndex = 1; rowIndex < (pListReels[reelIndex].iVisibleRowCount + 1); rowIndex++)
					{
						scatterSymbol = GetHydraSymbolImage(reelIndex, rowIndex);

						if(scatterSymbol.IsScatterSymbol())
						{
							thisReelHasScatter = true;

							pList_LineSymbols.Add(scatterSymbol);
							sspForWinningSymbols.Add(new SlotSymbolPosition(reelIndex, rowIndex));

							iTotalScattersPresent++;

							// A scatter flagged to count once per reel stops the row scan on that
							// reel after its first hit.
							if(scatterSymbol.CountOneScatterPerReel())
							{
								break;
							}
						}
					}

					// For adjacent-only scatters, counting stops at the first reel without one, so
					// later reels are ignored.
					if(bScatterMustBeAdjacent && !thisReelHasScatter)
					{
						break;
					}
				}

				WinningLineInfo winningLine = new WinningLineInfo();
				int iMultiplier = 1;

				if(PaylineUsesMultiplierForPayout(pList_LineSymbols, -1))
				{
					iMultiplier = GetMultiplierForPayout();
				}

				// Hidden scatters that are not rendered still count toward the pay. For example, 3
				// visible + 1 hidden pays the 4-scatter value × total bet × multiplier.
				long totalScatterWin = aScatterSymbol.GetSymbolPay(iTotalScattersPresent + nHiddenScatterSymbols) * totalBet * iMultiplier;

				if(totalScatterWin > 0)
				{
					winningLine.SetWinningHydraSymbol( aScatterSymbol );
					winningLine.SetSymbolsInPayline( pList_LineSymbols );
					winningLine.winningLineType 	= WinningLineTypes.SPECIFIC_SYMBOLS;
					winningLine.paylineIndex 		= -1;
					winningLine.payboxColor 		= new PhantomColor(0.980f, 0.000f, 0.482f, 1.0f);
					winningLine.creditsWon 			= totalScatterWin;	//set the base amount of credits won for the payline -- this is still unaffected by the # of bets made
					winningLine.winningSymbolCount 	= iTotalScattersPresent;
					winningLine.ClearWinningSymbols();
					winningLine.AddWinningSymbol( aScatterSymbol.GetIndex() );
					winningLine.iPaylineMultiplier	= iMultiplier;
					winningLine.SetSlotSymbolPositionsForWinningSymbols( sspForWinningSymbols );

					//Set the symbols of interest such that they will draw their payboxes when necessary
					for(int i1 = 0; i1 < pListReels.Size(); i1++)
					{
						for(int j1 = 1; j1 <= pListReels[i1].iVisibleRowCount; j1++)
						{
							if(GetSymbolImageIndex(i1, j1) == aScatterSymbol.GetIndex())
							{
								winningLine.AddSymbolOfInterest(i1, j1);
							}
						}
					}

					winningLine.text = getLinePayForPayline( winningLine.paylineIndex, totalScatterWin, iMultiplier );

					AddWinningLine( winningLine );

					// The scatter event is suppressed while dummy paylines are evaluated.
					if(!bCalculatingFreeSpinWinOffset)
					{
						SlotEventDispatcher.Broadcast( new SlotEventScatterPay( iTotalScattersPresent, doingFreeSpins, winningLine.creditsWon) );
					}
				}
			}
		}

		private void SetWinningLineList(PhantomArrayList<WinningLineInfo> lines)
		{
			if( bCalculatingFreeSpinWinOffset )
			{
				pListDummyPaylines = lines;
			}
			else
			{
				pCurrentWinningLines = lines;
			}
		}

		public void SetIsAnywayPayGame(bool bIsAnyWayPayInput,
				bool bTreatScattersAsLinesAlso = true,
				bool bUseCombinationPaysTextInput = false)
		{
			bIsAnyWayPay 			= bIsAnyWayPayInput;
			bScattersAreLinesAlso 	= bTreatScattersAsLinesAlso;
			bUseCombinationPaysText 				= bUseCombinationPaysTextInput;
			int i;

			HydraSymbol[] payingSymbols = pListReels.At(0).pListSymbols;
			PhantomArrayList<HydraSymbol> pListPayingSymbols = new PhantomArrayList<HydraSymbol>();

			for( i = 0; i < payingSymbols.Length; i++ )
			{
				pListPayingSymbols.Add(payingSymbols[i]);
			}

			SetPayingSymbols( pListPayingSymbols );
		}

		/// <summary>
		/// Sets the paying symbols to those passed in <paramref name="payingSymbols"/>.
		/// </summary>
		/// <param name="payingSymbols">Paying symbols.</param>
		public virtual void SetPayingSymbols(PhantomArrayList<HydraSymbol> payingSymbols)
		{
			pList_PayingHydraSymbols = payingSymbols;
		}

		/// <summary>
		/// Gets the number of reels with paying symbols as passed into the function.
		/// </summary>
		/// <returns>The number of reels with paying symbols.</returns>
		/// <param name="pSymbol">The symbol to determine count for.</param>
		protected virtual int GetNumberOfReelsWithPayingSymbols(HydraSymbol pSymbol)
		{
			int iNumberOfReelsWithPayingSymbols = 0;
			int i;

			for(i = 0; i < GetNumberOfReels(); i++)
			{
				if(ThereIsAtLeastOnePayingSymbolOnReel(i, pSymbol))
				{
					iNumberOfReelsWithPayingSymbols++;
				}
				else
				{
					break;
				}
			}

			return iNumberOfReelsWithPayingSymbols;
		}

		/// <summary>
		/// Returns whether there are any paying symbols on the reel with ID <paramref name="iReelID"/>.
		/// </summary>
		/// <returns><c>true</c> if there are any paying symbols on the given reel, <c>false</c> otherwise.</returns>
		private bool ThereIsAtLeastOnePayingSymbolOnReel(int iReelID, HydraSymbol pSymbol)
		{
			// The symbol itself, any wild, or a tall form of the symbol all count as a hit on the
			// reel.
			return GetNumberOfSymbolsOnReel(iReelID, pSymbol.GetIndex()) > 0
					|| AreTherePaylineContributingWildsOnReel(iReelID)
					|| GetNumberOfTallSymbolsOnReel(iReelID, pSymbol) > 0;
		}

		/// <summary>
		/// Gets the number of tall <paramref name="pSymbol"/>'s on reel as specified by <paramref name="iReelID"/>.
		/// Wilds are not counted as tall symbols.
		/// </summary>
		/// <returns>The number of tall <paramref name="pSymbol"/>'s on reel as specified by <paramref name="iReelID"/>.</returns>
		/// <param name="iReelID">The ID of the reel.</param>
		/// <param name="pSymbol">The symbol to get count of on reel w/ id <paramref name="iReelID"/>.</param>
		protected virtual int GetNumberOfTallSymbolsOnReel(int iReelID, HydraSymbol pSymbol)
		{
			int iTall = 0;

			// Rows 1 through the visible count are checked. Row 0 sits outside the visible window.
			for(int i = 1; i <= pListReels.At(iReelID).GetNumberOfVisibleRows(); i++)
			{
				HydraSymbol pCurSymbol = pListReels.At(iReelID).GetHydraSymbolOnRow(i);

				if( pCurSymbol.SymbolIsTallSymbol(pSymbol.GetIndex()) )
				{
					iTall++;
				}
			}

			return iTall;
		}

		/// <summary>
		/// Does the any way pay payouts.
		/// </summary>
		public virtual void DoAnywayPayPayouts()
		{
			int i;

			for(i = 0; i < pList_PayingHydraSymbols.Size(); i++)
			{
				HydraSymbol symbol = pList_PayingHydraSymbols[i];
				// Only this scatter is skipped; later paying symbols are still evaluated.
				if(symbol.IsScatterSymbol() && !bScattersAreLinesAlso)
				{
					continue;
				}

				// Ignore this symbol all together if there are tall symbols of this symbol
				// in the paying symbols list that come before this one.

				int j = i - 1;
				bool shouldContinue = false;
				if( i > 0 )
				{
					j = i - 1;

					for(; j >= 0; j--)
					{
						if(symbol.SymbolIsTallSymbol(pList_PayingHydraSymbols.At(j).GetIndex()))
						{
							shouldContinue = true;
						}
					}
				}

				if( shouldContinue )
				{
					continue;
				}

				int j1, k;
				int iReelsWithPayingSymbols = 0;
				int[]iSymbolsOnReel = new int[GetNumberOfReels()];
				int[] iNumberOfParticipatingWilds = new int[GetNumberOfReels()];

				for(int iCount = 0; iCount < iNumberOfParticipatingWilds.Length; iCount++)
				{
					iNumberOfParticipatingWilds[iCount] = 0;
				}

				PhantomArrayList<HydraSymbol> pList_PaylineSymbols = new PhantomArrayList<HydraSymbol>();
				List<SlotSymbolPosition> sspForPaySymbols = new List<SlotSymbolPosition>();

				//LOGIC STRUCTURE
				//1) First find how many reels have at least one symbol of type pSymbols[i]
				iReelsWithPayingSymbols = GetNumberOfReelsWithPayingSymbols(symbol);
				if(iReelsWithPayingSymbols > 0)
				{
					//2) Find the pay for the reels w/ syms detected in the above step
					int iCorrespondingPay = symbol.GetSymbolPay(iReelsWithPayingSymbols);
					if(iCorrespondingPay != 0)
					{
						//3) Count up the number of contributing pSymbols[i] and other syms.
						//	 Populate pList_PaylineSymbols at the same time for future use in paybox drawing
						for(k = 0; k < iReelsWithPayingSymbols; k++)
						{
							iSymbolsOnReel[k] = GetNumberOfPayingSymbolsOnReel(k, symbol);
							for(j1 = 1; j1 <= GetNumberOfVisibleRowsForReel(k); j1++)
							{
								HydraSymbol currentSymbol = GetHydraSymbolImage(k, j1);
								if(symbol.GetIndex() == currentSymbol.GetIndex()
										|| currentSymbol.SymbolIsTallSymbol(symbol.GetIndex())
										|| (currentSymbol.SymbolIsWild() && symbol.WildsCountAsThis()))
								{
									int localWildsMultiplier = currentSymbol.GetWildOnlyMultiplier();

									if(localWildsMultiplier >= 2)
									{
										// A wild with an Nx multiplier adds N - 1 extra ways on
										// its reel. Only the last such wild seen on a reel is
										// kept, because the value is assigned rather than added.
										iNumberOfParticipatingWilds[k] = (localWildsMultiplier - 1);
									}

									pList_PaylineSymbols.Add( currentSymbol );

									sspForPaySymbols.Add( new SlotSymbolPosition( k, j1 ) );
								}
							}
						}

						//4) Multiply through the # of pSymbols[i]s on each reel
						int numOfWaysToPay 					= iSymbolsOnReel[0];
						for(j1 = 1; j1 < iReelsWithPayingSymbols; j1++)
						{
							numOfWaysToPay *= iSymbolsOnReel[j1] + iNumberOfParticipatingWilds[j1]; //add up the # of wilds that would contribute a payout if a reel has multiple wilds!
						}

						//5) Add the payout to the win data structure
						long creditsWonForPayline 			= ((long) iCorrespondingPay)
								* ((long) numOfWaysToPay * m_iBetPerLine);

						if(creditsWonForPayline > 0)
						{
							creditsWonForPayline *= GetMultiplierForPayout();

							WinningLineInfo tempLine 					= new WinningLineInfo();
							tempLine.winningLineType 					= WinningLineTypes.SPECIFIC_SYMBOLS;
							tempLine.paylineIndex						= symbol.GetIndex();
							tempLine.winningSymbolCount 				= pList_PaylineSymbols.Size();

							tempLine.iNumberOfUniquePaylines 						= numOfWaysToPay;

							if(bUseCombinationPaysText)
							{
								tempLine.text							= GetCombinationPaysText(
										creditsWonForPayline,
										tempLine.iNumberOfUniquePaylines,
										iCorrespondingPay,
										GetMultiplierForPayout(),
										GetMultiplierForPayline(pList_PaylineSymbols, pList_PaylineSymbols.Size()));
							}
							else
							{
								// A line index of -1 makes the text use the scatter label, and the
								// shown multiplier folds in the number of ways.
								tempLine.text							= getLinePayForPayline( -1, creditsWonForPayline, GetMultiplierForPayout() * numOfWaysToPay );
							}

							tempLine.creditsWon 						= creditsWonForPayline;
							tempLine.payboxColor						= new PhantomColor(0.980f, 0.000f, 0.482f, 1.0f);
							tempLine.SetSymbolsInPayline(pList_PaylineSymbols);
							tempLine.SetSlotSymbolPositionsForWinningSymbols(sspForPaySymbols);

							if( pList_PaylineSymbols != null && pList_PaylineSymbols.Size() > 0 )
							{
								tempLine.SetWinningHydraSymbol( pList_PaylineSymbols[0] );
							}

							tempLine.AddWinningSymbol( symbol.GetIndex() );

							for(int l0 = 0; l0 < sspForPaySymbols.Count; l0++)
							{
								tempLine.AddSymbolOfInterest( sspForPaySymbols[l0].reel, sspForPaySymbols[l0].row );
							}

							AddWinningLine(tempLine);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the number of paying symbols on the passed reel.
		/// </summary>
		/// <returns>The number of paying symbols on reel.</returns>
		/// <param name="iReelID">The ID of the reel to count paying <paramref name="pSymbol"/>'s on.</param>
		/// <param name="pSymbol">The symbol to count on the reel.</param>
		protected virtual int GetNumberOfPayingSymbolsOnReel(int iReelID, HydraSymbol pSymbol)
		{
			int payingSymbolCount = 0;

			for(int i = 1; i <= GetNumberOfVisibleRowsForReel(iReelID); i++)
			{
				HydraSymbol currentSymbol = GetHydraSymbolImage(iReelID, i);
				if(pSymbol.GetIndex() == currentSymbol.GetIndex()
						|| currentSymbol.SymbolIsTallSymbol(pSymbol.GetIndex())
						|| (currentSymbol.SymbolIsWild() && pSymbol.WildsCountAsThis()))
				{
					payingSymbolCount++;
				}
			}

			return payingSymbolCount;
		}

		/// <summary>
		/// Gets the number of wilds on a given reel. (Used only for
		/// analytics, as this is a drastically simplified method
		/// for counting wilds that does NOT account for wild multipliers
		/// or other special wild situations.)
		/// </summary>
		/// <returns>The number of wilds on reel.</returns>
		/// <param name="iReelID">The ID of the reel to count wilds on.</param>
		protected virtual int GetNumberOfWildsOnReel(int iReelID)
		{
			int wildCount = 0;
			int i;

			for(i = 1; i <= GetNumberOfVisibleRowsForReel(iReelID); i++)
			{
				if(IsSymbolWild(iReelID, i) )
				{
					wildCount++;
				}
			}

			return wildCount;
		}

		/// <summary>
		/// Gets the payline contributing wilds on reel.
		/// </summary>
		/// <returns><c>true</c>, if there are payline contributing wilds on the reel as specified by the id.</returns>
		/// <param name="iReelID">The ID of the reel to check for wilds.</param>
		protected virtual bool AreTherePaylineContributingWildsOnReel(int iReelID)
		{
			int wildCount = 0;

			for(int i = 1; i <= GetNumberOfVisibleRowsForReel(iReelID); i++)
			{
				if(GetHydraSymbolImage(iReelID, i).SymbolIsWild())
				{
					wildCount++;
				}
			}

			return (wildCount > 0);
		}

		/// <summary>
		/// Attaches the re-sort winning lines method to the <see cref="HydraReelSet"/> as its delegate.
		/// </summary>
		/// <param name="delegateMethod">Delegate method to be used to re-sort winning lines.</param>
		public void AttachResortWinningLinesDelegate(DelegateResortWinningLines delegateMethod)
		{
			this.resortWinningLines = delegateMethod;
		}

		/// <summary>
		/// Resorts the winning lines passed to the function in accordance w/ the derived <see cref="HydraReelSet"/> functionality.
		/// </summary>
		/// <returns>The <see cref="PhantomArrayList"/> of resorted <see cref="WinningLineInfo"/> objects.</returns>
		/// <param name="pList_Lines">PhantomArrayList of winning lines to be re-sorted.</param>
		public virtual PhantomArrayList<WinningLineInfo> ReSortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
		{
			if( resortWinningLines != null )
			{
				return resortWinningLines(pList_Lines);
			}

			return pList_Lines;
		}

		/// <summary>
		///  Sets the math model passed as this <see cref="HydraReelSet"/>'s math model for the spin.
		/// </summary>
		/// <param name="pModel">Math model passed as actual param to function from the derived class.</param>
		public virtual void SetMathModel(HydraPhantomMathModel pModel)
		{
			pMathModel = pModel;
		}

		/// <summary>
		/// The game's math model as the game holds it; the reel set works with Hydra math models.
		/// </summary>
		public void SetMathModel(PhantomMathModel pModel)
		{
			SetMathModel((HydraPhantomMathModel)pModel);
		}

		/// <summary>
		/// Sets payout for a particular payline.
		/// </summary>
		/// <param name="paylineSymbols">Payline symbols.</param>
		/// <param name="payline">The payline to evaluate to check if this payline has a win.</param>
		public virtual void SetPaylinePayout(PhantomArrayList<HydraSymbol> paylineSymbols, int payline)
		{
			if( UsesPayoutEvaluator )
			{
				return;
			}

			int i;

			// The three trackers start on the dummy symbol, whose index is -1, meaning "no symbol
			// chosen yet". Each tracker is then locked to the first symbol that qualifies for it.
			HydraSymbol normalLineSymbol = _symbol_Dummy;
			HydraSymbol wildMatchingSymbol = _symbol_Dummy;
			HydraSymbol anyLineSymbol = _symbol_Dummy;

			HydraSymbol currentSymbol;

			bool normalLineSymbolChecked	= true;
			bool wildMatchingSymbolChecked	= true;
			bool anyLineSymbolChecked		= true;

			int countOfnormalPaylineSymbol	= 0;
			int countOfWildMatchingSymbol	= 0;
			int countOfAnyLineSymbol		= 0;

			// The payline is walked left to right with three independent runs: normal pays,
			// wild-only pays and any-pay groups. A run stops counting at the first symbol that
			// breaks it, and the loop exits once all three have stopped.
			for(i = 0; i < paylineSymbols.Size(); i++)
			{
				currentSymbol = paylineSymbols.At(i);

				if( normalLineSymbolChecked )
				{
					if( normalLineSymbol.GetIndex() != -1 )
					{
						if((currentSymbol.GetIndex() == normalLineSymbol.GetIndex())
								|| normalLineSymbol.SymbolIsTallSymbol(currentSymbol.GetIndex())) //for tall symbols -- works w/ dragon ladies multiplier dragon symbol
						{
							countOfnormalPaylineSymbol++;
						}
						//always treat wilds as zero index symbols. -- this is normal wild behavior, seems to work correctly.
						//(wilds are still removed from bonus/any lines above.)
						else if(currentSymbol.SymbolIsWild() && normalLineSymbol.WildsCountAsThis())
						{
							countOfnormalPaylineSymbol++;
						}
						else
						{
							normalLineSymbolChecked = false;
						}
					}
					else
					{
						if(!currentSymbol.SymbolIsWild())
						{
							if(!currentSymbol.IsScatterSymbol() && currentSymbol.HasNormalPay())
							{
								// A symbol after leading wilds may only start the normal run if it
								// accepts wilds. Otherwise the normal run ends and the line can
								// pay only as wild-only or any-pay.
								if(countOfWildMatchingSymbol == 0 || currentSymbol.WildsCountAsThis())
								{
									// Setting the count to i + 1 credits the leading wilds to this
									// symbol. For W W A A B, wilds are counted for positions 0 and
									// 1, then A is chosen at i = 2 with count 3, and the next A
									// makes it 4.
									countOfnormalPaylineSymbol = i + 1;
									normalLineSymbol = paylineSymbols.At(i);
								}
							}

							// Leading wilds leave the run open; a symbol that does not start it ends it.
							normalLineSymbolChecked = normalLineSymbol.GetIndex() != -1;
						}
					}
				}

				if( wildMatchingSymbolChecked )
				{
					if( wildMatchingSymbol.GetIndex() != -1 )
					{
						if(currentSymbol.SymbolIsWild())
						{
							if(	(currentSymbol.GetIndex() == wildMatchingSymbol.GetIndex())
									|| wildMatchingSymbol.WildsCountAsThis()
									|| wildMatchingSymbol.SymbolIsTallSymbol(currentSymbol.GetIndex()) )
							{
								countOfWildMatchingSymbol++;
							}
							else
							{
								wildMatchingSymbolChecked = false;
							}
						}
						else
						{
							wildMatchingSymbolChecked = false;
						}
					}
					else
					{
						if(currentSymbol.SymbolIsWild())
						{
							// The wild-only run begins only when the line starts on a wild. A
							// first symbol that is not wild ends this run immediately.
							countOfWildMatchingSymbol = i + 1;
							wildMatchingSymbol = paylineSymbols.At(i);
						}
						else
						{
							wildMatchingSymbolChecked = false;
						}
					}
				}

				if( anyLineSymbolChecked )
				{
					if( anyLineSymbol.GetIndex() != -1 )
					{
						if(anyLineSymbol.SymbolCountsAsSymbol(currentSymbol.GetIndex()))
						{
							countOfAnyLineSymbol++;
						}
						else if(currentSymbol.SymbolIsWild() && anyLineSymbol.WildsCountAsThis())
						{
							countOfAnyLineSymbol++;
						}
						else
						{
							anyLineSymbolChecked = false;
						}
					}
					else
					{
						// An any-pay group may start on a non-wild, or on a wild that is itself an
						// any-pay symbol. The run is then extended by SymbolCountsAsSymbol, so
						// differing members of the group keep counting.
						if(!currentSymbol.SymbolIsWild() || currentSymbol.IsAnyPaySymbol())
						{
							if(!currentSymbol.IsScatterSymbol() && currentSymbol.HasAnyPay())
							{
								// After leading wilds, the any-pay group can still start if it
								// accepts wilds, or if the wild itself counts as this symbol.
								if(countOfWildMatchingSymbol == 0 || currentSymbol.WildsCountAsThis() || wildMatchingSymbol.SymbolCountsAsSymbol(currentSymbol.GetIndex())) //for levels 3... this is special purpose
								{
									countOfAnyLineSymbol = i + 1;
									anyLineSymbol = paylineSymbols.At(i);

									continue;
								}
							}

							anyLineSymbolChecked = false;
						}
					}
				}

				if(!normalLineSymbolChecked && !wildMatchingSymbolChecked && !anyLineSymbolChecked)
				{
					break;
				}
			}

			long normalLinePay = 0;
			long wildLinePay = 0;
			long anyLinePay = 0;

			int normalLineMultiplier		= 1;
			int wildMatchingSymbolMultiplier= 1;
			int anyLineMultiplier			= 1;

			// A line multiplier is applied only when the run is shorter than the full line, or
			// when the symbol opts in with GetUsesMultiplierWithMaxPay. A five-of-a-kind on a
			// five-symbol line therefore pays its table value at 1x unless that flag is set.
			if(normalLineSymbol.HasNormalPay() && normalLineSymbol.GetSymbolPay(countOfnormalPaylineSymbol) > 0)
			{
				if(countOfnormalPaylineSymbol != paylineSymbols.Size() || normalLineSymbol.GetUsesMultiplierWithMaxPay())
				{
					normalLineMultiplier 		= GetMultiplierForPayline(paylineSymbols, countOfnormalPaylineSymbol);
				}

				normalLinePay						= normalLineSymbol.GetSymbolPay(countOfnormalPaylineSymbol) * normalLineMultiplier;
			}

			if(wildMatchingSymbol.HasWildOnlyPay() && wildMatchingSymbol.GetWildOnlySymbolPay(countOfWildMatchingSymbol) > 0)
			{
				if(countOfWildMatchingSymbol != paylineSymbols.Size() || wildMatchingSymbol.GetUsesMultiplierWithMaxPay())
				{
					wildMatchingSymbolMultiplier = GetWildOnlyMultiplier(paylineSymbols, countOfWildMatchingSymbol);
				}

				wildLinePay							= wildMatchingSymbol.GetWildOnlySymbolPay(countOfWildMatchingSymbol) * wildMatchingSymbolMultiplier;
			}

			if(anyLineSymbol.HasAnyPay() && anyLineSymbol.GetAnySymbolPay(countOfAnyLineSymbol) > 0)
			{
				if(countOfAnyLineSymbol != paylineSymbols.Size() || anyLineSymbol.GetUsesMultiplierWithMaxPay())
				{
					anyLineMultiplier 		= GetMultiplierForPayline(paylineSymbols, countOfAnyLineSymbol);
				}

				anyLinePay							= anyLineSymbol.GetAnySymbolPay(countOfAnyLineSymbol) * anyLineMultiplier;
			}

			// Exactly one of the three runs becomes the payline. Ties are resolved in this order:
			// any-pay first, then normal, then wild-only.
			if(anyLinePay > 0 && anyLinePay >= normalLinePay && anyLinePay >= wildLinePay) //any line pays trump in the event of (potential) chaos!
			{
				CreateNewPayline(anyLineSymbol, countOfAnyLineSymbol, anyLineMultiplier, anyLinePay, paylineSymbols, payline);

				// No line-pay events are broadcast while dummy paylines are evaluated, so offset
				// calculations stay invisible to listeners.
				if(!bCalculatingFreeSpinWinOffset)
				{
					SlotEventDispatcher.Broadcast( new SlotEventLinePay( anyLineSymbol.GetAnyPaySymbolRank(), countOfAnyLineSymbol, true ) );

					// When the wild-only run would have paid the same amount, a second line-pay
					// event is broadcast for the wild so listeners see both symbol ranks.
					if(wildLinePay == anyLinePay && countOfWildMatchingSymbol > 0) 	//add a slot event for wild matching symbol
					{
						SlotEventDispatcher.Broadcast(new SlotEventLinePay(wildMatchingSymbol.GetSymbolRank(), countOfWildMatchingSymbol, true));
					}
				}
			}
			else if(normalLinePay > 0 && normalLinePay >= anyLinePay && normalLinePay >= wildLinePay)
			{
				CreateNewPayline(normalLineSymbol, countOfnormalPaylineSymbol, normalLineMultiplier, normalLinePay, paylineSymbols, payline);

				if(!bCalculatingFreeSpinWinOffset)
				{
					SlotEventDispatcher.Broadcast(new SlotEventLinePay(normalLineSymbol.GetSymbolRank(), countOfnormalPaylineSymbol, true));

					if(wildLinePay == normalLinePay && countOfWildMatchingSymbol > 0) 	//add a slot event for wild matching symbol
					{
						SlotEventDispatcher.Broadcast(new SlotEventLinePay(wildMatchingSymbol.GetSymbolRank(), countOfWildMatchingSymbol, true));
					}
				}
			}
			else if(wildLinePay > 0 && wildLinePay >= normalLinePay && wildLinePay >= anyLinePay)
			{
				CreateNewPayline(wildMatchingSymbol, countOfWildMatchingSymbol, wildMatchingSymbolMultiplier, wildLinePay, paylineSymbols, payline);

				if(!bCalculatingFreeSpinWinOffset) SlotEventDispatcher.Broadcast( new SlotEventLinePay( wildMatchingSymbol.GetSymbolRank(), countOfWildMatchingSymbol, true ) );
			}
		}

		protected virtual void CreateNewPayline(HydraSymbol pPayingSymbol,
				int iSymbolCount,
				int iMultiplier,
				long lCreditsWon,
				PhantomArrayList<HydraSymbol> pList_PaylineSymbols,
				int iPaylineIndex)
		{
			WinningLineInfo winningLine = new WinningLineInfo();
			winningLine.SetSymbolsInPayline(pList_PaylineSymbols);

			winningLine.AddWinningSymbol( pPayingSymbol.GetIndex() );
			winningLine.SetWinningHydraSymbol( pPayingSymbol );
			winningLine.winningSymbolCount = iSymbolCount;
			winningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
			winningLine.paylineIndex = iPaylineIndex;

			int iCalculatedMultiplier = 1;

			// With the default delegate this is always true. getMultiplierForPayout is never set
			// in the constructor, so it must be attached before any payout is evaluated, or the
			// call through it fails.
			if(PaylineUsesMultiplierForPayout(pList_PaylineSymbols, iPaylineIndex))
			{
				iCalculatedMultiplier = GetMultiplierForPayout();
			}

			// The symbol pay is scaled by the payout multiplier and the bet per line. For example,
			// pay 20 × payout multiplier 2 × bet 25 gives 1000 credits.
			winningLine.creditsWon = lCreditsWon * iCalculatedMultiplier * m_iBetPerLine;
			// The multiplier shown to the player combines the line multiplier and the payout
			// multiplier, for example 3 × 2 shown as 6.
			winningLine.iPaylineMultiplier = iMultiplier * iCalculatedMultiplier;
			// The payline index is shown one-based, so line 0 appears as "Line 1".
			winningLine.text = getLinePayForPayline( winningLine.paylineIndex + 1, winningLine.creditsWon, winningLine.iPaylineMultiplier );

			if( paylineRenderer != null )
			{
				winningLine.payboxColor = GetPaylineColor( winningLine );
			}

			AddWinningLine(winningLine);
		}

		/// <summary>
		/// Returns whether the payline <see cref="iPaylineIndex"/> uses the wild multiplier for payout
		/// or not, given <see cref="pList_PaylineSymbols"/> as the symbols along the payline.
		/// </summary>
		/// <returns><c>true</c>, if the payline <see cref="iPaylineIndex"/> uses the multiplier for payout, <c>false</c> otherwise.</returns>
		/// <param name="pList_PaylineSymbols">PhantomArrayList of symbols along the payline.</param>
		/// <param name="iPaylineIndex">The index of the payline to check for multiplier usage for payout.</param>
		protected bool PaylineUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex = -1)
		{
			return paylineUsesMultiplierForPayout( pList_PaylineSymbols, iPaylineIndex );
		}

		/// <summary>
		///   Attaches the payline multiplier determination method to the payline uses multiplier for payout
		/// delegate -- to allow this method to be executed to change the multiplier for payout
		/// for particular paylines.
		/// </summary>
		/// <param name="delegateMethod">Payline uses multiplier for payout delegate method.</param>
		public void AttachPaylineUsesMultiplierForPayoutDelegate(DelegatePaylineUsesMultiplierForPayout delegateMethod)
		{
			this.paylineUsesMultiplierForPayout = delegateMethod;
		}

		/// <summary>
		///   The method that becomes the default delegate in the event that the game does not
		///   override the usesMultiplierForPayout delegate.
		/// </summary>
		/// <returns><c>true</c>, if the payline uses multiplier for payout, <c>false</c> otherwise.</returns>
		/// <param name="pList_PaylineSymbols">The symbols on the payline.</param>
		/// <param name="iPaylineIndex">The index of the payline to be evaluated.</param>
		private bool DefaultUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex)
		{
			return true;
		}

		/// <summary>
		///   Attaches the delegate method to be attached as the get pay multiplier (for display)
		/// delegate -- to allow this method to be executed to get the string for display of the multiplier
		/// for payout (when displaying text about the payout).
		/// </summary>
		/// <param name="delegateMethod">Get pay multiplier delegate method.</param>
		public void AttachGetLinePayMultiplier(Func<int, string> delegateMethod)
		{
			this.getLinePayMulitplierText = delegateMethod;
		}

		/// <summary>
		///   Attaches the delegate method to be attached as the get credit amount won (for display)
		/// delegate -- to allow this method to be executed to get the string for display of the credit amount won
		/// for payout (when displaying text about the payout).
		/// </summary>
		/// <param name="delegateMethod">Get credit amount won delegate method.</param>
		public void AttachGetLinePayCreditsWon(Func<long, string> delegateMethod)
		{
			this.getLinePayCreditsWonText = delegateMethod;
		}

		/// <summary>
		///   Attaches the delegate method to be attached as the get pay for payline (for display)
		/// delegate -- to allow this method to be executed to get the string for display of the credit amount won
		/// and multiplier for payout (when displaying text about the payout).
		/// </summary>
		/// <param name="delegateMethod">Get credit amount won and the related multiplier delegate method.</param>
		public void AttachGetLinePayForPayline(Func<int, long, int, string> delegateMethod)
		{
			this.getLinePayForPayline = delegateMethod;
		}

		/// <summary>
		///   Attaches the delegate method to be attached as the string text to use for normal paylines wins
		/// delegate -- to allow this method to be executed to get the string for display of the string
		/// for normal payline wins (when displaying text about the payout).
		/// </summary>
		/// <param name="delegateMethod">Get the payline text delegate method.</param>
		public void AttachGetLinePayText(Func<int, string> delegateMethod)
		{
			this.getLinePayNormalTextForPayline = delegateMethod;
		}

		/// <summary>
		///   Attaches the delegate method to be attached as the string text to use for scatter paylines wins
		/// delegate -- to allow this method to be executed to get the string for display of the string
		/// for scatter payline wins (when displaying text about the payout).
		/// </summary>
		/// <param name="delegateMethod">Get the scatter payline text delegate method.</param>
		public void AttachGetLinePayScatterText(Func<string> delegateMethod)
		{
			this.getLinePayScatterTextForPayline = delegateMethod;
		}

		/// <summary>
		/// Gets the highest paying payline from all of the paylines currently won.
		/// </summary>
		/// <returns>The highest paying payline.</returns>
		public WinningLineInfo GetHighestPayingPayline()
		{
			int i;
			WinningLineInfo highestPaying = new WinningLineInfo();

			// With no winning lines this returns a new empty line rather than null.
			for(i = 0; i < pCurrentWinningLines.Size(); i++)
			{
				WinningLineInfo tempInfo = GetLine(i);

				if(tempInfo.creditsWon > highestPaying.creditsWon)
				{
					highestPaying = tempInfo;
				}
			}

			return highestPaying;
		}

		/// <summary>
		/// Gets the winning line list.
		/// </summary>
		/// <returns>The winning line list.</returns>
		protected PhantomArrayList<WinningLineInfo> GetWinningLineList()
		{
			// The same evaluation code writes either to the real winning lines or to the dummy
			// list, depending on this flag.
			return bCalculatingFreeSpinWinOffset ? pListDummyPaylines : pCurrentWinningLines;
		}

		/// <summary>
		/// Adds the winning line to the <see cref="HydraReelSet"/>'s list of winning lines.
		/// </summary>
		/// <param name="winningLine">Winning line.</param>
		public void AddWinningLine(WinningLineInfo winningLine)
		{
			winningLine.iReelSet = iReelSetID;

			// Each line is added both to the list and to its tracker, which answers the crossing
			// queries. The two must be reset together.
			if(!bCalculatingFreeSpinWinOffset)
			{
				pCurrentWinningLines.Add(winningLine);
				pCurrentWinningLinesTracker.AddWinningLine(winningLine);
			}
			else
			{
				pListDummyPaylines.Add(winningLine);
				pDummyPaylinesTracker.AddWinningLine(winningLine);
			}
		}

		/// <summary>
		/// Gets all the winning lines from the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <returns>A PhantomArrayList of all the <see cref="WinningLineInfo"/>s.</returns>
		public PhantomArrayList<WinningLineInfo> GetCurrentWinningLines()
		{
			return pCurrentWinningLines;
		}

		/// <summary>
		/// Gets the dummy <see cref="WinningLineInfo"/>s used for bonus game offset determination.
		/// Used for determining additional 'virtual' paylines that may be gained/lost during bonus offset determination.
		///
		/// You MUST call this function in lieu of either
		/// 1) GetCurrentWinningLines() or
		/// 2) DoPaylinePayouts()
		/// to get dummy paylines that will NOT interrupt the current paylines struct, but still determine a proper
		/// offset for bonus purposes.
		 /// </summary>
		/// <returns>The dummy winning line list.</returns>
		/// <param name="totalBet">Total bet.</param>
		/// <param name="betPerLine">Bet per payline.</param>
		/// <param name="doingFreeSpins">Flag of whether we are currently computing paylines for the 'getFreeSpinsOffset'.</param>
		public virtual PhantomArrayList<WinningLineInfo> GetDummyPaylines(long totalBet, long betPerLine, bool doingFreeSpins)
		{
			// Dummy evaluation runs the full line and scatter payout with the flag raised, so the
			// real winning lines and their tracker are left untouched. The flag must be lowered
			// before re-sorting.
			pListDummyPaylines.Clear();
			pDummyPaylinesTracker.Reset();
			bCalculatingFreeSpinWinOffset = true;
			DoPaylinePayouts();

			SetScatterPayout(totalBet, betPerLine, doingFreeSpins);
			bCalculatingFreeSpinWinOffset = false;

			pListDummyPaylines = ReSortWinningLines(pListDummyPaylines);

			return pListDummyPaylines;
		}

		/// <summary>
		/// Gets the dummy paylines only containing scatter wins, used for bonus game offset determination.
		/// Used for determining additional 'virtual' paylines that may be gained/lost during bonus offset determination.
		///
		/// You MUST call this function in lieu of either
		/// 1) GetCurrentWinningLines() or
		/// 2) DoPaylinePayouts() or
		/// 3) SetScatterPayouts()
		/// to get dummy paylines that will NOT interrupt the current paylines struct, but still determine a proper
		/// offset for bonus purposes.
		/// </summary>
		/// <returns>The dummy scatter only paylines.</returns>
		/// <param name="totalBet">Total bet.</param>
		/// <param name="betPerLine">Bet per payline.</param>
		/// <param name="doingFreeSpins">If set to <c>true</c> doing free spins.</param>
		public virtual PhantomArrayList<WinningLineInfo> GetDummyScatterOnlyPaylines(long totalBet, long betPerLine, bool doingFreeSpins = false)
		{
			pListDummyPaylines.Clear();
			pDummyPaylinesTracker.Reset();
			bCalculatingFreeSpinWinOffset = true;

			SetScatterPayout(totalBet, betPerLine, doingFreeSpins);
			bCalculatingFreeSpinWinOffset = false;

			pListDummyPaylines = ReSortWinningLines(pListDummyPaylines);

			return pListDummyPaylines;
		}

		/// <summary>
		/// Gets the payline renderer of the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <returns>The payline renderer of the <see cref="HydraReelSet"/>.</returns>
		public HydraPaylineRenderer GetPaylineRenderer()
		{
			return paylineRenderer;
		}

		/// <summary>
		/// Creates a payline if one is attached to the <see cref="HydraReelSet"/>
		/// and if the Payline allows pay boxes to be drawn for it.
		/// </summary>
		/// <param name="payline">Payline to be drawn.</param>
		public void CreatePayline(WinningLineInfo payline)
		{
			payline.iReelSet = iReelSetID;

			if(paylineRenderer != null)
			{
				//  Added the below line to stop a winning payline from showing up on the overlay when it shouldn't
				paylineRenderer.Reset();
				paylineRenderer.CreatePayline(payline);
			}
		}

		/// <summary>
		/// Gets the number of active paylines for the current spin.
		/// </summary>
		/// <returns>The number of active paylines.</returns>
		public int GetNumberOfActivePaylines()
		{
			return pActivePaylinesShapes.Length;
		}

		/// <summary>
		/// Gets a certain payline shape through the payline index specified.
		/// </summary>
		/// <returns>The payline shape array.</returns>
		/// <param name="paylineIdx">Paylines index.</param>
		public int[] GetPaylineShape(int paylineIdx)
		{
			return pActivePaylinesShapes[paylineIdx];
		}

		/// <summary>
		/// Gets the payline color if the payline color has been attached
		/// and the <paramref name="payline"/> is not a scatter.
		/// </summary>
		/// <returns>The payline color.</returns>
		/// <param name="payline">Payline.</param>
		public virtual PhantomColor GetPaylineColor(WinningLineInfo payline)
		{
			// Without attached colors, lines get a fully transparent color. With colors,
			// paylineIndex must be a valid index, so scatter lines (-1) cannot use this.
			return pActivePaylineColors != null ? pActivePaylineColors[payline.paylineIndex] : new PhantomColor(0,0,0,0);
		}

		/// <summary>
		/// Gets the combination pays text.
		/// </summary>
		/// <returns>The combination pays text.</returns>
		/// <param name="i64CreditsWon">I64 credits won.</param>
		/// <param name="iNumUniquePaylines">I number unique paylines.</param>
		/// <param name="iBasePay">I base pay.</param>
		/// <param name="iPayoutMultiplier">I payout multiplier.</param>
		/// <param name="iPaylineMultiplier">I payline multiplier.</param>
		public string GetCombinationPaysText(long i64CreditsWon,
				int iNumUniquePaylines,
				int iBasePay,
				int iPayoutMultiplier,
				int iPaylineMultiplier)
		{
			string strToReturn = "Combination pays ";
			strToReturn += iBasePay.ToString();
			strToReturn += " x ";
			strToReturn += iNumUniquePaylines.ToString();
			strToReturn += " x ";

			bool hasDollar = (m_iBetPerLine >= HydraConstants.HAS_DOLLAR_BET);

			int nBetDecimalPlaces = hasDollar ? HydraConstants.WHOLE_DOLLARS_DEC_PLCS : HydraConstants.CENTS_DEC_PLCS;

			if(iPayoutMultiplier > 1)
			{
				strToReturn += iPayoutMultiplier.ToString();
				strToReturn += " x ";
			}

			if(iPaylineMultiplier > 1)
			{
				strToReturn += iPaylineMultiplier.ToString();
				strToReturn += " x ";
			}

			strToReturn += HydraUtil.GetFormattedNumberStringFromPennies(m_iBetPerLine, true, hasDollar, false, nBetDecimalPlaces,	ShowAsCash);
			strToReturn += " = ";
			strToReturn += HydraUtil.GetFormattedNumberStringFromPennies(i64CreditsWon, true, hasDollar, false, nBetDecimalPlaces, ShowAsCash);

			return strToReturn;
		}

		/// <summary>
		///   Gets the string to be displayed for a line/scatter payout. Example: "LINE # PAYS:
		///   1 x $0.25" etc.
		/// </summary>
		/// <returns>The line pay for payline.</returns>
		/// <param name="paylineIndex">Index of the payline.</param>
		/// <param name="creditsWon">Credits won.</param>
		/// <param name="paylineMultiplier">Payline multiplier.</param>
		public string GetLinePayTextForPayline(int paylineIndex, long creditsWon, int paylineMultiplier)
		{
			string strToReturn = string.Empty;

			string strSeperator = ": ";

			// An index of -1 selects the scatter label, and any other value selects the numbered
			// line label.
			string strLineLabel = paylineIndex == -1 ?
					getLinePayScatterTextForPayline()
					: getLinePayNormalTextForPayline(paylineIndex);

			strToReturn = strLineLabel + getLinePayMulitplierText(paylineMultiplier) + strSeperator + getLinePayCreditsWonText(creditsWon);

			return strToReturn;
		}

		public string GetLinePayMultiplierText(int iMultiplier)
		{
			string strToReturn = string.Empty;

			// A 1x multiplier adds no text.
			if( iMultiplier > 1 )
			{
				strToReturn = " at " + iMultiplier.ToString() + "x";
			}

			return strToReturn;
		}

		public string GetLinePayCreditsWonText(long creditsWon)
		{
			return HydraUtil.GetFormattedNumberStringFromPennies(creditsWon, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
		}

		/// <summary>
		/// Gets the string that represents the scatter pay text on a PaylineRenderer for a scatter pay.
		/// </summary>
		/// <returns>The line pay scatter text.</returns>
		public virtual string GetLinePayScatterPayText()
		{
			return "Scatter Pays";
		}

		/// <summary>
		/// Gets the string that represents the text a PaylineRenderer will display for a certain payline given the <paramref name="iPaylineIndex"/>.
		/// </summary>
		/// <returns>The line pays text.</returns>
		/// <param name="iPaylineIndex">Payline index.</param>
		public virtual string GetLinePayLinePaysText(int iPaylineIndex)
		{
			// The index is expected one-based here. CreateNewPayline already adds one.
			return "Line " + iPaylineIndex.ToString() + " Pays"; //external tools use 1-based payline indexing
		}

		/// <summary>
		/// Uses the <see cref="DelegateGetMultiplierForPayout"/> to determine the default m multiplier for payout
		/// for the <see cref="HydraReelSet"/>..
		/// </summary>
		public int GetMultiplierForPayout()
		{
			return getMultiplierForPayout();
		}

		public void AttachGetMultiplierForPayoutDelegate(DelegateGetMultiplierForPayout delegateMethod)
		{
			this.getMultiplierForPayout = delegateMethod;
		}

		/// <summary>
		/// Gets the wild only multiplier.
		/// </summary>
		/// <returns>The wild only multiplier.</returns>
		/// <param name="paylineSymbols">Payline symbols.</param>
		/// <param name="winningSymbolCount">Number of winning symbols on the payline.</param>
		public virtual int GetWildOnlyMultiplier(PhantomArrayList<HydraSymbol> paylineSymbols, int winningSymbolCount)
		{
			// Multiplicative symbols always multiply. The first cumulative symbol multiplies a
			// value of 1, and later cumulative ones are added, optionally skipping 1x. For
			// example, 2x then 3x gives 2 + 3 = 5.
			int multiplier = 1;

			int i;

			for(i = 0; i < winningSymbolCount; i++)
			{
				if(paylineSymbols[i].WildMultiplierIsCumulative())
				{
					if(paylineSymbols.At(i).MultiplierIsMultiplicative())	//MUST be checked FIRST!
					{
						multiplier *= paylineSymbols.At(i).GetWildOnlyMultiplier();
					}
					else if(multiplier == 1)	//MUST be checked Second!, The rest follow same order in GetMultiplierForPayline
					{
						multiplier *= paylineSymbols.At(i).GetWildOnlyMultiplier();
					}
					else if(!bIgnoreOneXMultipliersInAdditive
							|| paylineSymbols.At(i).GetWildOnlyMultiplier() != 1)
					{
						multiplier += paylineSymbols.At(i).GetWildOnlyMultiplier();
					}
				}
				else	//no adjacent wild stuff
				{
					// A non-cumulative multiplier counts once per distinct symbol id, so two 2x
					// symbols with the same id give 2, not 4.
					bool addMultiplier = true;

					for(int j = i - 1; j >= 0; j--)
					{
						if(paylineSymbols[j].GetIndex() == paylineSymbols[i].GetIndex())
						{
							addMultiplier = false;
						}
					}

					if(addMultiplier)
					{
						multiplier *= paylineSymbols[i].GetWildOnlyMultiplier();
					}
				}
			}

			return multiplier;
		}

		/// <summary>
		/// Gets the payline multiplier.
		/// </summary>
		/// <returns>The payline multiplier.</returns>
		/// <param name="paylineSymbols">Payline symbols.</param>
		/// <param name="winningSymbolCount">Number of winning symbols on the payline.</param>
		public virtual int GetMultiplierForPayline(PhantomArrayList<HydraSymbol> paylineSymbols, int winningSymbolCount)
		{
			int multiplier = 1;

			int i;

			for(i = 0; i < winningSymbolCount; i++)
			{
				// Same ordering rules as GetWildOnlyMultiplier. For example, additive 2x, 3x and
				// 1x gives 6, or 5 when 1x values are ignored.
				if(paylineSymbols[i].PaylineMultiplierIsCumulative())
				{
					if(paylineSymbols.At(i).MultiplierIsMultiplicative())	//MUST be checked FIRST!
					{
						multiplier *= paylineSymbols.At(i).GetPaylineMultiplier();
					}
					else if(multiplier == 1)	//MUST be checked Second!, The rest follow same order in GetWildOnlyMultiplier
					{
						multiplier *= paylineSymbols.At(i).GetPaylineMultiplier();
					}
					else if(!bIgnoreOneXMultipliersInAdditive
							|| paylineSymbols.At(i).GetPaylineMultiplier() != 1)
					{
						multiplier += paylineSymbols.At(i).GetPaylineMultiplier();
					}
				}
				else	//no adjacent wild stuff
				{
					bool addMultiplier = true;

					for(int j = i - 1; j >= 0; j--)
					{
						// Tall forms of an earlier symbol also count as repeats, so a tall symbol
						// applies its multiplier only once.
						if(paylineSymbols[j].GetIndex() == paylineSymbols[i].GetIndex()
						|| paylineSymbols[j].SymbolIsTallSymbol( paylineSymbols[i].GetIndex() ))
						{
							addMultiplier = false;
						}
					}

					if(addMultiplier)
					{
						multiplier *= paylineSymbols[i].GetPaylineMultiplier();
					}
				}
			}

			return multiplier;
		}

		/// <summary>
		/// Sets if any winning line containing one payline multiplier symbols and one wild
		/// should ignore the payline multiplier in a sum (in an additive scenario).
		/// </summary>
		/// <param name="bIgnoreOneX">Do we ignore the payline multiplier?.</param>
		public void SetIgnoreOneXMultipliersInAdditiveMode(bool bIgnoreOneX)
		{
			bIgnoreOneXMultipliersInAdditive = bIgnoreOneX;
		}

		/// <summary>
		/// Attaches the payline renderer to the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <param name="renderer">The payline renderer to attach to the <see cref="HydraReelSet"/>.</param>
		public void AttachPaylineRenderer(HydraPaylineRenderer renderer)
		{
			paylineRenderer = renderer;
			// A reel set made without symbol cell highlights keeps its renderer from boxing the winning cells.
			if (renderer != null && !bRenderSymbolCellHighlights)
			{
				renderer.SetDisplayPayboxes(false);
			}
		}

		public virtual void RenderPreSymbolLayer()
		{
			if(paylineRenderer == null)
			{
				return;
			}

			paylineRenderer.RenderPreSymbolsLayer();
		}

		/// <summary>
		/// Renders the payline layer of the reel set.
		/// </summary>
		public virtual void RenderPaylineLayer()
		{
			if(paylineRenderer == null)
			{
				return;
			}

			paylineRenderer.Update();
			paylineRenderer.Draw();
		}

		/// <summary>
		/// Sets whether all the symbols on the various paylines should be animated at once.
		/// E.g. In Locoroco (or a base game where the free spins symbol and wild animate concurrently),
		/// if the FS symbol (triggering symbol) and the wild animate at once, setting this variable to
		/// true would be useful.
		/// </summary>
		/// <param name="bShouldAnimateAllAtOnce">Set whether or not we should animate all symbols at once.</param>
		public virtual void SetShouldAnimateAllWinningSymbolsAtOnce(bool bShouldAnimateAllAtOnce)
		{
			bShouldAnimateAllWinningSymbolsAtOnce = bShouldAnimateAllAtOnce;
		}

		/** Sets every winning symbol on every current winning line to animate.
			*
			* Used in conjunction w/ SetShouldAnimateAllWinningSymbolsAtOnce(true)
		*/
		protected virtual void StartAllWinningSymbolAnimations(float fTime)
		{
			foreach(WinningLineInfo winningLine in pCurrentWinningLines)
			{
				AnimateLine(winningLine);
			}
		}

		/// <summary>
		/// Cycles the paylines previously attached to the <see cref="HydraReelSet"/>
		///
		/// ******IMPORTANT***** -> if for some reason you want to change when the
		/// paylines are drawn - and your winning lines are ready to go with
		/// filled Box paylines / other content in each winning line, this is
		/// the most natural place to do that.
		/// **************************
		/// In other words, you can call PlayPaylineCycle in quick succession to get paylines each time, if you
		/// have many 'light' paylines setup in the winning lines object for the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <param name="delay">The time to delay each payline cycle: can be used w/ SetUseConstantPaylineCycleRate to
		/// alter behavior as needed for a particular game's paylines.</param>
		public virtual void SetPaylinesToCycle(float delay)
		{
			float fTimeToSpin = PhantomUtil.PhantomGetTimeMS();

			bCyclePaylines = true;

			fPaylineCycleDelay = delay;

			// Cycling starts at the first winning line. The timer then advances through lines in
			// UpdatePaylineCycle.
			iCurrentWinningLineIndex = 0;	//for getting the right information from the win data structure
			bShownAllWinningPaylines = false;

			// The reels are constrained to their visible rows for the whole cycle and released in
			// EndPaylineCycle.
			if(!bRenderInvisibleSymbolsWhenPaylineCycling)
			{
				for(int i = 0; i < pListReels.Size(); i++)
				{
					if(!pListReels.At(i).ConstrainRendering)
					{
						pListReels.At(i).ConstrainRendering = true;
					}
				}
			}

			float duration = fPaylineCycleDelay;

			if( pCurrentWinningLines.Size() > 0 )
			{
				//if we are animating all paylines together
				if( bShouldAnimateAllWinningSymbolsAtOnce )
				{
					//such that we will start animating all reels right away.
					StartAllWinningSymbolAnimations(fTimeToSpin);
				}

				WinningLineInfo tempLine = GetLine(iCurrentWinningLineIndex);

				AnimateLine(tempLine);

				if(paylineRenderer != null)
				{
					paylineRenderer.Reset();
					paylineRenderer.CreatePayline(tempLine);
				}

				SetMessageText(tempLine.text, tempLine.payboxColor);

				// The display time is either the fixed delay or the longest symbol animation on
				// the line.
				if(!bUseConstantPaylineCycleRate)
				{
					duration = GetAnimationDurationFromPayline( tempLine );
				}

				pSprite_PaylineCycleTimer.ClearActionsQueue();
				pSprite_PaylineCycleTimer.QueueDummyAction(fTimeToSpin, duration);
			}

			if(bBroadcastLineInfo
					&& iCurrentWinningLineIndex < pCurrentWinningLines.Size())
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
			}
		}

		private WinningLineInfo GetLine(int iCurrentWinningLineIndex)
		{
			return pCurrentWinningLines[iCurrentWinningLineIndex];
		}

		public virtual void UpdatePaylineCycle()
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();

			// The cycle moves on only after the timer's queued dummy action has finished.
			if(bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
			{
				//1) Stop Animating Previous Line, if we are not animating all lines at once!
				//	 And, setting in game demands that we do!.
				WinningLineInfo tempLine;

				if(pCurrentWinningLines.Size() > 0
				&& iCurrentWinningLineIndex != -1
				&& iCurrentWinningLineIndex < pCurrentWinningLines.Size())			//guarding array index issues
				{
					tempLine = GetLine(iCurrentWinningLineIndex);

					if(bStopSymbolAnimationsWhenCyclingPaylines)
					{
						StopAnimatingLine(tempLine);
					}
				}

				iCurrentWinningLineIndex++;

				if(bBroadcastLineInfo
						&& iCurrentWinningLineIndex < pCurrentWinningLines.Size())
				{
					SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
				}

				// Past the last line the cycle is marked complete. It stays active until
				// EndPaylineCycle stops it, so no further lines are animated.
				if(iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
				{
					bShownAllWinningPaylines = true;
				}

				if(!bShownAllWinningPaylines)
				{
					//2) Animate the new line.
					//if we are animating all paylines together (from first cycle i.e. iIterations 0)
					if( bShouldAnimateAllWinningSymbolsAtOnce )
					{
						StartAllWinningSymbolAnimations(fTimeNow);
					}

					tempLine = GetLine(iCurrentWinningLineIndex);
					AnimateLine(tempLine);

					if(paylineRenderer != null)
					{
						paylineRenderer.Reset();
						paylineRenderer.CreatePayline(tempLine);
					}

					SetMessageText(tempLine.text, tempLine.payboxColor);

					//3) Queue up another cycle
					float duration = fPaylineCycleDelay;

					if(!bUseConstantPaylineCycleRate)
					{
						duration = GetAnimationDurationFromPayline(tempLine);
					}

					pSprite_PaylineCycleTimer.QueueDummyAction(fTimeNow, duration);
				}
			}
		}

		private float GetAnimationDurationFromPayline(WinningLineInfo tempLine)
		{
			return tempLine.GetLongestAnimationInPayline();
		}

		private void AnimateLine(WinningLineInfo tempLine)
		{
			tempLine.SetAllWinningSymbolsToAnimate();
		}

		private void StopAnimatingLine(WinningLineInfo tempLine)
		{
			tempLine.StopSymbolAnimations();
		}

		/// <summary>
		/// Sets the do broadcast line information of the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <param name="doesBroadcast">If set to <c>true</c> b broadcast.</param>
		public void SetDoBroadcastLineInfo(bool doesBroadcast)
		{
			bBroadcastLineInfo = doesBroadcast;
		}

		/// <summary>
		/// Gets the do broadcast line information from the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <returns><c>true</c>, if do broadcast line information was gotten, <c>false</c> otherwise.</returns>
		public bool GetDoBroadcastLineInfo()
		{
			return bBroadcastLineInfo;
		}

		/// <summary>
		/// Determines if the <see cref="HydraReelSet"/> has finished cycling through all of
		/// the paylines. Use this method to determine when the game should stop cycling paylines.
		/// </summary>
		/// <returns><c>true</c>, if all winning paylines have been shown, <c>false</c> otherwise.</returns>
		public virtual bool HasShownAllWinningPaylines()
		{
			return bShownAllWinningPaylines;// return true if we're all done (paytables animating, etc.)
		}

		/// <summary>
		/// Ends the payline cycle or cycling through all the paylines.
		/// </summary>
		public virtual void EndPaylineCycle()
		{
			EndPaylineCycle(true);
		}

		/// <summary>
		/// Ends the payline cycle or cycling through all the paylines.
		/// </summary>
		public virtual void EndPaylineCycle(bool bClearWinningLines)
		{
			bCyclePaylines = false;

			pSprite_PaylineCycleTimer.ClearActionsQueue();

			if(pCurrentWinningLines.Size() > 0)
			{
				for(int i = 0; i < pCurrentWinningLines.Size(); i++)
				{
					WinningLineInfo tempLine = GetLine(i);

					if(bStopSymbolAnimationsWhenCyclingPaylines)
					{
						tempLine.StopSymbolAnimations();
					}
				}
			}

			// -1 marks that no line is being shown.
			iCurrentWinningLineIndex = -1;
			bShownAllWinningPaylines = true;

			if( paylineRenderer != null )
			{
				paylineRenderer.Reset();

				// The renderer is reset before the winning lines are cleared so no stale payline
				// stays on screen.
				paylineRenderer.ClearHackVariables();
			}

			if(bClearWinningLines)
			{
				ClearWinningLines();
			}

			// Undoes the rendering constraint applied in SetPaylinesToCycle.
			if(!bRenderInvisibleSymbolsWhenPaylineCycling)
			{
				for(int i = 0; i < pListReels.Size(); i++)
				{
					if(pListReels.At(i).ConstrainRendering)
					{
						pListReels.At(i).ConstrainRendering = false;
					}
				}
			}

			ClearMessageText();
		}

		/// <summary>
		/// Clears the winning lines from the <see cref="HydraReelSet"/>.
		/// </summary>
		public virtual void ClearWinningLines()
		{
			pCurrentWinningLines.Clear();

			if( pCurrentWinningLinesTracker != null )
			{
				pCurrentWinningLinesTracker.Reset();
			}
		}

		/// <summary>
		/// Gets the index of the current winning line from the winning lines of the
		/// <see cref="HydraReelSet"/>, if these lines are being cycled through.
		/// </summary>
		/// <returns>The current winning line index.</returns>
		public int GetCurrentWinningLineIndex()
		{
			return iCurrentWinningLineIndex;
		}

		/// <summary>
		///  Sets whether the paylines contained in <see cref="PaylineConfigData"/> are drawn along with
		///  the paytable text during the payline cycle.
		/// </summary>
		/// <param name="bDisplayPayboxesInput">Whether or not to display payboxes.</param>
		public void SetDisplayPayboxes(bool bDisplayPayboxesInput)
		{
			if( paylineRenderer != null )
			{
				paylineRenderer.SetDisplayPayboxes(bDisplayPayboxesInput);
			}
		}

		public void ResetSpinBasedVariables()
		{
		}

		/// <summary>
		///   Cheats the next spin for the <see cref="HydraReelSet"/> by iterating thru every <see cref="HydraSlotReel"/>
		///   and setting it to cheat (if applicable).
		/// </summary>
		public virtual void SetReelsToCheat()
		{
			int id;

			bCheatNextSpin = true;

			for(id = 0; id < pListReels.Size(); id++)
			{
				// Reels whose slot is -1 spin normally.
				if(iCheatReelStops[id][0] != -1)
				{
					pListReels[id].SetReelToCheat(iCheatReelStops[id][0]);
				}
			}

			// The math model is told about the cheat stops so its results match the reels that
			// will actually land.
			if( pMathModel != null )
			{
				TellMathModelCheatStops();
			}
		}

		/// <summary>
		///  Tells the math model what the cheat stops are, so the math model does not generate X
		///  payline results that will be completely thrown away due to the fact that the cheat stops
		///  are not accounted for yet.
		/// </summary>
		public void TellMathModelCheatStops()
		{
			pMathModel.SetCheatedReels(iReelSetID, iCheatReelStops);
		}

		/// <summary>
		///  Cheats the current reel positions i.e. have the reelset 'cheat' the current positions.
		/// </summary>
		public virtual void SetReelsToCheatCurrentReelPositions()
		{
			int id;

			bCheatNextSpin = true;

			for(id = 0; id < pListReels.Size(); id++)
			{
				// The cheat reproduces the reels' current positions on the next spin.
				iCheatReelStops[id][0] = pListReels[id].GetReelPosition();

				if(iCheatReelStops[id][0] != -1)
				{
					pListReels[id].SetReelToCheat(iCheatReelStops[id][0]);
				}
			}

			if( pMathModel != null )
			{
				TellMathModelCheatStops();
			}
		}

		/// <summary>
		///  Resets the cheat variables (to not be cheating at the start of the next spin).
		/// </summary>
		public void ResetCheatVariables()
		{
			bCheatNextSpin = false;

			for(int i = 0; i < pListReels.Size(); i++)
			{
				for(int j = 0; j < iCheatReelStops[i].Length; j++)
				{
					iCheatReelStops[i][j] = -1;
				}
			}
		}

		/// <summary>
		///   Cheat- shifts the next reel stop by the number of symbols passed in on a per-reel basis
		///   to the function (for a total of from 1 to 2 reel stops.)
		/// </summary>
		/// <param name="reel">Reel ID that is increasing the speed of reel rotation as it's shifted.</param>
		/// <param name="symbolsToShift">Positive -> Shift away from us, Negative -> Shift towards us</param>
		public virtual void CheatShiftReel(int reel, int symbolsToShift, float fLastYPosition)
		{
			// After the shift, every reel's cheat stop is set to its current position, so the next
			// spin lands exactly where the reels now sit.
			int nextReelStopWithOffset = pListReels[reel].GetReelPositionWithOffset(symbolsToShift);

			pListReels[reel].SetReelPosition( nextReelStopWithOffset );

			for(int currReel = 0; currReel < pListReels.Size(); currReel++)
			{
				SetCheatReelStopToCurrentReelPosition( currReel );
			}
		}

		protected virtual void SetCheatReelStopToCurrentReelPosition(int reel)
		{
			iCheatReelStops[reel][0] = pListReels[reel].GetReelPosition();
		}

		/// <summary>
		///   Cheat- shift the next reel stop symbols on the reel with a certain reel ID (reel)
		///   by a certain number of symbols possibilities (symbolsToShift).
		/// </summary>
		/// <param name="reel">Reel ID.</param>
		/// <param name="reelStop">The # of reel stop to cheat to.</param>
		public void CheatReel(int reel, int reelStop)
		{
			iCheatReelStops[reel][0] = reelStop;
		}

		/// <summary>
		///   Cheats using two-dimensional arrary of reel stops in order to specify a sequence of reel stops
		///   for each reel.
		/// </summary>
		/// <param name="reelStops">Sequence of reel stops to stop a reel when cheating.</param>
		public void CheatAllReels(int[][] reelStops)
		{
			for(int i = 0; i < reelStops.Length; i++)
			{
				for(int j = 0; j < reelStops[i].Length; j++)
				{
					iCheatReelStops[i][j] = reelStops[i][j];
				}
			}
		}

		/// <summary>
		///   Returns whether the symbol on a reel determined by a given reel ID (reel) and a
		///   row (row) is a wild symbol or not.
		/// </summary>
		/// <returns><c>true</c>, if the symbol is a wild, <c>false</c> otherwise.</returns>
		/// <param name="reel">Reel ID.</param>
		/// <param name="row">Row.</param>
		public bool IsSymbolWild(int reel, int row)
		{
			return pListReels[reel].GetHydraSymbolOnRow(row).SymbolIsWild();
		}

		/// <summary>
		///   Returns whether or not the symbol on a certain row on a certain spot is a bonus symbol.
		///   Uses reel id and row# to determine.
		/// </summary>
		/// <returns><c>true</c>, if the symbol is a bonus symbol, <c>false</c> otherwise.</returns>
		/// <param name="reel">Reel ID.</param>
		/// <param name="row">Row.</param>
		public bool IsSymbolBonus(int reel, int row)
		{
			return pListReels[reel].GetHydraSymbolOnRow(row).IsBonusSymbol();
		}

		/// <summary>
		///   Returns whether or not the symbol on a certain row on a certain spot is a scatter symbol.
		///   Uses reel id and row# to determine.
		/// </summary>
		/// <returns><c>true</c>, if the symbol is scatter symbol, <c>false</c> otherwise.</returns>
		/// <param name="reel">Reel ID.</param>
		/// <param name="row">Row.</param>
		public bool IsSymbolScatter(int reel, int row)
		{
			return pListReels[reel].GetHydraSymbolOnRow(row).IsScatterSymbol();
		}

		/// <summary>
		///   Gets the row number on the reel ID iReelID of the symbol type symbolType.
		/// </summary>
		/// <returns>The symbol row on reel.</returns>
		/// <param name="iReelID">Reel ID on which the symbol is found.</param>
		/// <param name="symbolType">Symbol type to check for.</param>
		public int GetSymbolRowOnReel(int iReelID, int symbolType)
		{
			return pListReels[iReelID].GetSymbolRowOnReel(symbolType);
		}

		/// <summary>
		///   Gets the number of symbols of type symbolType found on the reel with reel ID reel.
		/// </summary>
		/// <returns>The number of symbols found on reel.</returns>
		/// <param name="reel">Reel id of the reel to check in.</param>
		/// <param name="symbolType">Symbol type to count.</param>
		public virtual int GetNumberOfSymbolsOnReel(int reel, int symbolType)
		{
			return pListReels[reel].GetSymbolCountOnReel(symbolType, false);
		}

		/// <summary>
		///   Gets the total number of symbols of type symbolType found on all the reels of the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <returns>The total number of symbols on reels.</returns>
		/// <param name="symbolType">Symbol type to count.</param>
		public int GetTotalNumberOfSymbolsOnReels(int symbolType, bool onePerReel = false)
		{
			int nTotalSymbols = 0;

			for(int i = 0; i < pListReels.Size(); i++)
			{
				nTotalSymbols += pListReels[i].GetSymbolCountOnReel(symbolType, onePerReel);
			}

			return nTotalSymbols;
		}

		/// <summary>
		///   Sets the symbol type of the symbol on reel with reel ID reelId and row number row to symbolType.
		/// </summary>
		/// <param name="reelID">Reel ID.</param>
		/// <param name="row">Row.</param>
		/// <param name="symbolType">Symbol type.</param>
		public void SetSymbolType(int reelID, int row, int symbolType)
		{
			pListReels[reelID].SetSymbolType(row, symbolType);
		}

		/// <summary>
		///   Sets the message draw within width.
		/// </summary>
		/// <param name="fWidth">Width of the message text box.</param>
		public void SetMessageDrawWithinWidth(float fWidth)
		{
			if(messageCenterTextSprite != null)
			{
				messageCenterTextSprite.SetDrawWithinWidth(fWidth);
			}

			if(messageStrokeTextSprite != null)
			{
				messageStrokeTextSprite.SetDrawWithinWidth(fWidth);
			}
		}

		/// <summary>
		///   Randomizes the reel positions on a <see cref="HydraReelSet"/>.
		///   This method randomizes the positions of all symbols on a
		/// <see cref="HydraSlotReel"/> manually, for a more random appearance.
		/// amongst the spins.
		/// </summary>
		public virtual void RandomizeReels()
		{
			for(int i = 0; i < pListReels.Size(); i++)
			{
				pListReels[i].RandomizePosition();
			}
		}

		/// <summary>
		///   Clears the message text on the <see cref="HydraReelSet"/>.
		/// </summary>
		protected void ClearMessageText()
		{
			SetMessageText(string.Empty, new PhantomColor(1,1,1,1));
		}

		/// <summary>
		///   Sets the message text on the <see cref="HydraReelSet"/> with specific <code>color</code>.
		/// </summary>
		/// <param name="message">Message string to be displayed.</param>
		/// <param name="color">Color of the message string to be displayed.</param>
		protected void SetMessageText(string message, PhantomColor color)
		{
			if(messageStrokeTextSprite != null)
			{
				messageStrokeTextSprite.SetText(message);
			}

			if(messageCenterTextSprite != null)
			{
				messageCenterTextSprite.SetText(message);

				if(bUsePaylineColorOnMessageText)
				{
					// A custom color, when set, overrides the payline color for the message.
					if(bUseCustomMessageColor)
					{
						messageCenterTextSprite.SetColor(pColor_CustomMessageColor);
					}
					else
					{
						messageCenterTextSprite.SetColor(color);
					}
				}
			}
		}

		//Set whether to use the colors of the paylines for the message text...
		public void SetUsePaylineColorOnMessageText(bool bUse)
		{
			bUsePaylineColorOnMessageText = bUse;
		}

		//Use a custom color for message text ...
		/// <summary>
		///   Sets the <see cref="HydraReelSet"/> to use a custom color for message text rather than the default, black.
		/// </summary>
		/// <param name="bUse">Sets message text to use a custom color or not.</param>
		/// <param name="pColor">The custom message color to be used by the message text for display.</param>
		public void SetUseCustomMessageColor(bool bUse, PhantomColor pColor)
		{
			bUseCustomMessageColor = bUse;
			pColor_CustomMessageColor = pColor;
		}

		/// <summary>
		///   Calculates the width for the message text based on the reel widths.
		/// </summary>
		/// <returns>Calculated width of the message text box.</returns>
		private float CalculateReelSetWidth()
		{
			float fWidth = 0.0f;

			if(pListReels.Size() > 0)
			{
				for(int i = 0; i < pListReels.Size(); i++)
				{
					fWidth += pListReels[0].GetClipRect().w;
				}
			}

			return fWidth;
		}

		/// <summary>
		///   Handles the slot event for <c>SlotEventTypes.FREE_SPINS_TRIGGERED</c>.
		/// </summary>
		/// <param name="e">The event to be handled.</param>
		protected virtual void HandleFreeSpinsTriggered(SlotEvent e)
		{
			SlotEventFreeSpinsTriggered eventData = e as SlotEventFreeSpinsTriggered;

			if(eventData.bShowTriggeredText)
			{
				// An empty trigger text falls back to "BONUS!".
				if(eventData.triggeredText == string.Empty)
				{
					SetMessageText("BONUS!", new PhantomColor(1,1,1,1));
				}
				else
				{
					SetMessageText(eventData.triggeredText, new PhantomColor(1,1,1,1));
				}
			}
		}

		/// <summary>
		///   Handles the slot event for <c>SlotEventTypes.BONUS_STARTED</c>.
		/// </summary>
		/// <param name="e">The event to be handled.</param>
		protected virtual void HandleBonusStarted(SlotEvent e)
		{
			SlotEventBonusStarted eventData = e as SlotEventBonusStarted;

			if(eventData.bShowTriggeredInfoText)
			{
				if(eventData.triggeredText == string.Empty)
				{
					SetMessageText("BONUS!", new PhantomColor(1,1,1,1));
				}
				else
				{
					SetMessageText(eventData.triggeredText, new PhantomColor(1,1,1,1));
				}
			}
		}

		/// <summary>
		///   Handles the slot event for <c>SlotEventTypes.SPIN_STARTED</c>.
		/// </summary>
		/// <param name="e">The event to be handled.</param>
		protected virtual void HandleSpinStarted(SlotEvent e)
		{
			SetMessageText(sEncouragementMessage, new PhantomColor(1,1,1,1));
			// The hidden-scatter count is per spin, so it returns to zero when each spin starts.
			nHiddenScatterSymbols = 0;
		}

		/// <summary>
		///    Handles the slot event for <c>SlotEventTypes.SPIN_ENDED</c>.
		/// </summary>
		/// <param name="e">The event to be handled.</param>
		protected virtual void HandleSpinEnded(SlotEvent e)
		{
			ClearMessageText();
		}

		/// <summary>
		///    Handles the slot event for <c>SlotEventTypes.SET_DASH_TEXT</c>.
		/// </summary>
		/// <param name="e">The event to be handled.</param>
		protected virtual void HandleSetDashText(SlotEvent e)
		{
			SetMessageText((e as SlotEventSetDashText).str_DashText, new PhantomColor(1, 1, 1, 1));
		}

		/// <summary>
		///   Gets the <see cref="HydraSlotReel"/> stored at the specified reel ID, <code>iReelID</code> in the
		///   reel set.
		/// </summary>
		/// <returns>The hydra slot reel.</returns>
		/// <param name="iReelID">Reel ID.</param>
		//HydraReelSet specific methods
		public virtual HydraSlotReel GetReel(int iReelID)
		{
			return pListReels[iReelID];
		}

		/// <summary>
		///   Resets all locked <see cref="HydraSlotReel"/>s within the reel set to no longer be locked.
		/// </summary>
		public virtual void ResetAllLockedReels()
		{
			for( int i = 0; i < pListReels.Size(); i++ )
			{
				pListReels.At(i).SetReelLocked(false);
			}
		}

		/// <summary>
		///   Disables the message text on the <see cref="HydraReelSet"/> - <c>messageCenterTextSprite</c>
		///   and <c>messageStrokeTextSprite</c> are effectively set to null so they will not be drawn nor used.
		/// </summary>
		public void DisableMessageText()
		{
			messageCenterTextSprite = null;
			messageStrokeTextSprite = null;
		}

		/// <summary>
		///   Initializes the reel and subreel count for analytics.
		/// </summary>
		/// <param name="pAnalytics">An analytics tracking object.</param>
		public void InitReelAndSubreelCountForAnalytics(HydraSlotAnalytics pAnalytics)
		{
			HydraSlotReel	pReelCur;
			int				iNumReels;
			int				i;

			iNumReels = pListReels.Size();
			pAnalytics.InitReelCountAtSetID(iReelSetID, iNumReels);

			for (i = 0; i < iNumReels; i++)
			{
				pReelCur = pListReels.At(i);
				pReelCur.InitSubreelCountForAnalytics(iReelSetID, pAnalytics);
			}
		}

		/// <summary>
		///   Records analytics data for potential end user stats presentation.
		/// </summary>
		/// <param name="pAnalytics">An analytics tracking object.</param>
		public virtual void RecordSlotAnalyticsThisSpin(HydraSlotAnalytics pAnalytics)
		{
			HydraSlotReel	pReelCur;
			int				iNumReels;
			int				i;

			iNumReels = pListReels.Size();

			for (i = 0; i < iNumReels; i++)
			{
				pReelCur = pListReels.At(i);
				pReelCur.RecordSlotAnalyticsThisSpin(iReelSetID, i, pAnalytics);
			}
		}

		/// <summary>
		/// Sets the number of hidden (not rendered) scatter symbols in the world!
		/// E.g. If you are supposed to animate your Diamond Symbol into the World and kapow! Big Diamond,
		/// then this would be your first example of this type. Set the number of hidden scatters to 1.
		/// </summary>
		/// <param name="nHiddenScatters">Number of hidden scatters.</param>
		public void SetNumberHiddenScatterSymbols(int nHiddenScatters)
		{
			nHiddenScatterSymbols = nHiddenScatters;
		}

		/// <summary>
		/// Gets whether a winning payline touches the position <paramref name="iReelID"/>,<paramref name="iRowID"/>.
		/// Useful for when you want to animate some object over a winning position, but not play that animation to
		/// the current symbol on that position...
		/// </summary>
		/// <returns><c>true</c>, if a winning payline touches the position <paramref name="iReelID"/>,<paramref name="iRowID"/>, <c>false</c> otherwise.</returns>
		/// <param name="iReelID">Reel I.</param>
		/// <param name="iRowID">Row I.</param>
		public bool DoesAWinningPaylineTouchSymbolSpot(int iReelID, int iRowID, bool bCheckScatterLines, long nTotalBet)
		{
			int i, j;
			// This re-evaluates the dummy paylines on every call, which also replaces
			// pListDummyPaylines.
			PhantomArrayList<WinningLineInfo> winningLinesList = GetDummyPaylines(nTotalBet, m_iBetPerLine, false);

			for( i = 0; i < winningLinesList.Size(); i++)
			{
				WinningLineInfo winningLine = winningLinesList.At(i);

				if( winningLine.winningLineType == WinningLineTypes.NORMAL_PAYLINE
						|| bCheckScatterLines && (winningLine.winningLineType == WinningLineTypes.SCATTER
							|| winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) )
				{
					if( winningLine.winningLineType == WinningLineTypes.NORMAL_PAYLINE )
					{
						int[] paylineShape = pActivePaylinesShapes[winningLine.paylineIndex];

						// A normal payline touches a spot only where the shape passes through that
						// row and the winning run reaches that reel. A 3-of-a-kind covers reels 0
						// to 2.
						if(paylineShape[iReelID] == iRowID
								&& winningLine.winningSymbolCount > iReelID)
						{
							return true;
						}
					}
					else if( bCheckScatterLines )
					{
						if(winningLine.winningLineType == WinningLineTypes.SCATTER
								|| winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
						{
							PhantomArrayList<HydraSymbol> symbolsOfinterest = winningLine.GetSymbolsInPayline();

							for(j = 0; j < symbolsOfinterest.Size(); j++)
							{
								// The comparison is by reference, so it only matches when
								// GetHydraSymbolImage returns the same instance that was stored in
								// the line, for example a landed reel symbol.
								if(GetHydraSymbolImage(iReelID, iRowID) == symbolsOfinterest.At(j))
								{
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Determines if a winning payline currently touches a symbol spot.
		/// </summary>
		/// <returns><c>true</c> if this instance does a winning payline cross symbol position; otherwise, <c>false</c>.</returns>
		/// <param name="iReel">Reel I.</param>
		/// <param name="iRow">Row I.</param>
		/// <param name="useDummyPaylines">Whether to use the dummy paylines or not.</param>
		public virtual bool DoesAnyWinningPaylineCrossSymbolPosition(int iReel, int iRow, bool useDummyPaylines = false)
		{
			if( useDummyPaylines )
			{
				return pDummyPaylinesTracker.DoesPaylineCrossPosition( iReel, iRow );
			}
			//NOTE:
			//calling this function with false will check to see if the WinningLines Struct was set up properly when
			//evaluating the paylines - instead of simulating a payline evaluation.
			return pCurrentWinningLinesTracker.DoesPaylineCrossPosition( iReel, iRow );
		}

		/// <summary>
		/// Renders an attached sprite on the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <param name="sprite_Attached">Sprite attached.</param>
		protected virtual void RenderAttachedSprite(PhantomSprite sprite_Attached)
		{
			if(sprite_Attached != null)
			{
				// Attached sprites follow the same render transform as the symbols and are
				// centered on the reel set.
				sprite_Attached.SetModifierRenderTransform(rt_Stored);
				sprite_Attached.SetMidPosition(GetClipRect().Center());
				sprite_Attached.Update();
				sprite_Attached.Draw();
			}
		}

		/// <summary>
		/// Attaches an underlay texture.
		/// </summary>
		/// <param name="pTexture_Underlay">Texture underlay.</param>
		public virtual void AttachUnderlayTexture(PhantomTexture pTexture_Underlay)
		{
			pSprite_Underlay = PhantomSpriteFactory.CreateTextureSprite(pTexture_Underlay, new PhantomPoint());
		}

		/// <summary>
		/// Attaches an underlay sprite.
		/// </summary>
		/// <param name="pSprite">Sprite underlay.</param>
		public virtual void AttachUnderlaySprite(PhantomSprite pSprite)
		{
			pSprite_Underlay = pSprite;
		}

		/// <summary>
		/// Attaches an overlay sprite.
		/// </summary>
		/// <param name="pSprite">Sprite overlay.</param>
		public virtual void AttachOverlaySprite(PhantomSprite pSprite)
		{
			pSprite_Overlay = pSprite;
		}

		/// <summary>
		/// Sets the direction reels spin on the <see cref="HydraReelSet"/>.
		///
		/// WARNING: currently this function only properly works when using setSpinDuration for each reel
		/// </summary>
		/// <param name="iDirection">Direction the reels should spin.</param>
		public virtual void SetSpinDirection(ReelSpinDirections iDirection)
		{
			iSpinDirection = iDirection;
		}

		/// <summary>
		/// Gets direction of spin of reels on the <see cref="HydraReelSet"/>.
		/// </summary>
		/// <returns>The spin direction of the reels on the <see cref="HydraReelSet"/>.</returns>
		public virtual ReelSpinDirections GetSpinDirection()
		{
			return iSpinDirection;
		}

		/// <summary>
		/// Resets the okay to stop spinning boolean.
		/// </summary>
		public void ResetOkToStopSpinning()
		{
			bOKToStopSpinning = false;
		}

		/// <summary>
		///   Initializes the symbol pools and game renderer graphic pools on all reels
		/// </summary>
		public void InitSymbolPoolsAndGameRendererGraphicPoolsOnAllReels(int instanceCount = 0)
		{
			HydraSymbol[] checkOutSymbols;
			HydraSymbol[] clonedSymbols;

			checkOutSymbols = pListReels[0].pListSymbols;

			// For example, 2 instances × 10 symbols × 5 reels pre-creates 100 symbols. The default
			// of 0 creates none.
			int arraySize = instanceCount * checkOutSymbols.Length * pListReels.Size();
			clonedSymbols = new HydraSymbol[arraySize];

			RenderTransform rt = new RenderTransform(0, new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f), 1.0f);
			// Move these fParams way off the screen so you can't see things
			PhantomPoint off_screen = new PhantomPoint(2.5f, 0.5f);

			for(int iCreateSymbols = 0; iCreateSymbols < arraySize; iCreateSymbols++)
			{
				HydraSymbol toClone = checkOutSymbols[iCreateSymbols % checkOutSymbols.Length];

				if(toClone != null)
				{
					// Clones are drawn once off screen and then released back to the pool, so
					// pooled graphics are ready before the first real spin.
					clonedSymbols[iCreateSymbols] = toClone.Clone();
					clonedSymbols[iCreateSymbols].SetMidPosition(off_screen);
					clonedSymbols[iCreateSymbols].Draw( rt );
				}
			}

			for(int iReleaseSymbols = 0; iReleaseSymbols < arraySize; iReleaseSymbols++)
			{
				if(clonedSymbols[iReleaseSymbols] != null)
				{
					clonedSymbols[iReleaseSymbols].ReleaseToPool();
				}
			}
		}

		/// <summary>
		/// Gets the render transform stored for the symbols.
		/// </summary>
		/// <returns>The RenderTransform stored.</returns>
		public RenderTransform GetStoredRenderTransform()
		{
			return rt_Stored;
		}

		/// <summary>
		/// Sets whether the <see cref="HydraReelSet"/> renders rows higher than the visible rows when cycling paylines on it.
		/// </summary>
		/// <param name="bRenderInvisiblesWhenPaylineCycling">Whether as above.</param>
		public void SetRendersInvisibleRowsOnPaylineCycling(bool bRenderInvisiblesWhenPaylineCycling)
		{
			bRenderInvisibleSymbolsWhenPaylineCycling = bRenderInvisiblesWhenPaylineCycling;
		}

		/// <summary>
		/// Set the scale for the reel - this only works inside phantom.core via injection
		/// So it must be ran BEFORE this.AttachSlotsReelSetToClips and this.Update are called
		/// (since those functions call Begin and End of the transform code).
		/// </summary>
		/// <param name="fScaleBegin">Begin duration.</param>
		/// <param name="fScaleEnd">End duration.</param>
		/// <param name="fStartXScale">F start x scale.</param>
		/// <param name="fStartYScale">F start y scale.</param>
		/// <param name="fEndXScale">F end x scale.</param>
		/// <param name="fEndYScale">F end y scale.</param>
		/// <param name="point_ScaleCenter">Point scale center.</param>
		public void QueueReelScale(int iReelID, float fTime, float fStartXScale, float fStartYScale, float fEndXScale, float fEndYScale, PhantomPoint point_ScaleCenter, float fDuration)
		{
			pListReels[iReelID].QueueReelScale(fTime, fStartXScale, fStartYScale, fEndXScale, fEndYScale, point_ScaleCenter, fDuration);
		}

		/// <summary>
		/// Immediately sets the slot reel at the specified index to scale by the given amount.
		/// </summary>
		/// <param name="iReelID">The index of the reel to scale.</param>
		/// <param name="fEndXScale">The X-axis scale to apply to the reel.</param>
		/// <param name="fEndYScale">The Y-axis scale to apply to the reel.</param>
		/// <param name="point_ScaleCenter">Scale center.</param>
		public void SetReelScale(int iReelID, float fEndXScale, float fEndYScale, PhantomPoint point_ScaleCenter)
		{
			pListReels[iReelID].SetReelScale(fEndXScale, fEndYScale, point_ScaleCenter);
		}

		/// <summary>
		/// Sets the scale of a reel at a given index back to none (zoom level 1).
		/// </summary>
		/// <param name="iReelID">The index of the reel to reset the scale on.</param>
		public void FinishReelScale(int iReelID)
		{
			pListReels[iReelID].FinishReelScale();
		}

		/// <summary>
		/// Sets symbo animation.
		/// </summary>
		/// <param name="symbolData">Symbol data.</param>
		/// <param name="list_iSymbolIdsToReplaceWith">List_i symbol identifiers to replace with.</param>
		public void SetSymboAnimation(InterpreterSymbolData symbolData, List<int> list_iSymbolIdsToReplaceWith)
		{
			for( int i = 0; i < GetNumberOfReels(); i++ )
			{
				// Only a reel that is still spinning takes the symbol data, and the reel completes
				// it when it lands.
				if( pListReels.At( i ).IsSpinning() && symbolData.Reel == i )
				{
					pListReels.At(i).SetSymbolInformation( symbolData, list_iSymbolIdsToReplaceWith );

					//slot reel has a function that will get called on land, and it will finish the symbol info!
				}
			}
		}
	}
}
