/*
 * Models one vertical slot reel: a strip of symbol IDs, and a window of pooled symbol clones
 * holding the visible rows plus one buffer row above and one below. SpinReel, Stop, DoSkillStop
 * and StartSlowDown only set timing fields and flags. Update then runs a state machine: it moves
 * fCurrentYOffset by the elapsed time, and each time the offset passes one symbol height it shifts
 * the window a row, clones the next strip symbol in and steps iNextReelStop. When iNextReelStop
 * reaches iFinalReelStop the reel bounces, stops and reports through its delegates. QueueShift
 * moves the reel a set number of stops instead. Rendering places rows from the clip rect, and a
 * queued scale interpolator resizes the clip rects and symbol height, while a collectables manager
 * hears of every symbol spawn, despawn and state change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Interpreter;

namespace RENNOTIA.Foundation.Slot 
{
	public class HydraSlotReel
	{
		/// <summary>
		/// Value of iParentReelID for a reel with no parent. CloneSymbolAtPoint and
		/// SetupReelForCollectables then build symbol info and the RSUID with this reel's own ID in
		/// the parent slot.
		/// </summary>
		public const int REEL_ID_PARENTLESS = -1;
		/// <summary>
		/// Symbol slots a default reel holds top to bottom: 3 visible rows and a buffer row above and below.
		/// </summary>
		public const int NUM_REEL_SLOTS_VISIBLE_VERTICALLY_DEFAULT = 5;
		/// <summary>
		/// Called from HandleReelLandedEvent when the reel reaches its final stop, just before the
		/// bounce starts.
		/// </summary>
		public delegate void DelegateHandleReelLandedEvent(int reelID);
		/// <summary>
		/// Called when the last bounce stage returns to rest, or at once when bouncing is disabled,
		/// right before the state becomes STOPPED.
		/// </summary>
		public delegate void DelegateOnBounceFinished(int reelID);

		/// <summary>
		/// Built in SetupReelForCollectables from the set, parent and reel IDs. The iState setter
		/// passes it to the collectables filter to decide whether this reel reports state changes.
		/// </summary>
		protected uint iRSUID;
		/// <summary>
		/// Is 1280 when the renderer's default screen is narrower than it is tall, and 720
		/// otherwise. The default bounce heights are divided by it, so on a 720 divisor the first
		/// bounce is 60 / 720 ≈ 0.083.
		/// </summary>
		public readonly float fBounceDivisor = (DrawUtils.GetGameRenderer().DefaultScreenSize.x < DrawUtils.GetGameRenderer().DefaultScreenSize.y ? 1280f : 720f);
		
		/// <summary>
		/// Each entry is a symbol type ID that indexes pListSymbols; the position in the array is
		/// the stop index.
		/// </summary>
		public int[]	iReelStrip; //int array of symbol locations
		/// <summary>
		/// Strip index that feeds the next row to enter the window. A forward spin steps it down by
		/// one per row, wrapping from 0 to iMaxReelStop - 1, and a backward spin steps it up.
		/// GetReelPosition reads it.
		/// </summary>
		public int 		iNextReelStop;
		/// <summary>
		/// Target stop of the current spin or shift. The reel lands when iNextReelStop equals it
		/// and any required adjustment has been made.
		/// </summary>
		public int		iFinalReelStop;
		/// <summary>
		/// Length of the strip, used for every modular wrap. SpinReel refreshes it from
		/// iReelStrip.Length.
		/// </summary>
		public int		iMaxReelStop;

		/// <summary>
		/// Used only while bConstrainRendering is true. The last row is inclusive, because
		/// GetLastRenderedRow adds one.
		/// </summary>
		private int 	iFirstRenderedRow;
		private int 	iLastRenderedRow;
		private bool	bConstrainRendering;

		/// <summary>
		/// Set by AddOnSymbolsChangedNotify, which replaces any earlier callback. Forward spins
		/// call it with the reel ID, the new top symbol and the symbol that sits in the bottom
		/// buffer slot after the shift.
		/// </summary>
		private Action<int, HydraSymbol, HydraSymbol> symbolsHaveChangedNotify;
		
		/// <summary>
		/// Backing field of iState. Assign through iState so that changes reach the collectables
		/// manager.
		/// </summary>
		protected ReelStates m_iState;
		/// <summary>
		/// One type ID per window slot: index 0 is the top buffer, 1 to iVisibleRowCount are the
		/// visible rows, and the last index is the bottom buffer. Kept in step with slotSymbols.
		/// </summary>
		public int[]			slotSymbolTypes; // type id
		public HydraSymbol[]	slotSymbols; 
		/// <summary>
		/// Distance fCurrentYOffset must travel before the window shifts one row. Init takes it
		/// from the first template's height, and ApplyReelScale overwrites it with the clip rect
		/// height divided by the visible row count.
		/// </summary>
		public float 			fSlotSymbolHeight;
		public int 				iVisibleRowCount;
		
		/// <summary>
		/// Update multiplies it by elapsed milliseconds, so at 0.00355 a 16 ms frame moves the reel
		/// 0.0568 units. SpinReel resets it to fStandardReelSpinSpeed, and a slow down lowers it.
		/// </summary>
		public float			fSpinPixelsPerSecond;
		public float			fStandardReelSpinSpeed; // default reel spin speed
		
		public ReelSpinDirections	iSpinDirection;
		
		/// <summary>
		/// Added to every row's mid position in RenderSymbol. It wraps by fSlotSymbolHeight
		/// whenever the window shifts, and is 0 at rest.
		/// </summary>
		public float 			fCurrentYOffset;
		
		/// <summary>
		/// Accumulates signed distance while SPINNING: positive forwards, negative backwards.
		/// </summary>
		public float			fAmountMoved;

		/// <summary>
		/// In milliseconds. WAITING_TO_START_SPIN and SHIFTING wait for the start time, and landing
		/// needs the current time to pass fReelSpinEndTime.
		/// </summary>
		public float			fReelSpinStartTime;
		public float			fReelSpinEndTime;
		
		/// <summary>
		/// Timestamp of the previous Update. The next frame's elapsed time is the difference from
		/// it, clamped to 0 to 1000 ms.
		/// </summary>
		public float			lastUpdateTimeMS;
		
		/// <summary>
		/// When true (the constructor's default) and adjustment is enabled, first reaching
		/// iFinalReelStop does not land the reel until one adjustment has been made.
		/// </summary>
		public bool				bAlwaysAdjustWhenStopping;
		/// <summary>
		/// SpinReel clears it. Stop, DoSkillStop or SetOKToStopSpinning set it, and landing
		/// requires it.
		/// </summary>
		public bool				bOKToStopSpinning;
		/// <summary>
		/// Set once the reel has jumped iNextReelStop to a pre-roll position. Reset by SpinReel,
		/// Stop and DoSkillStop.
		/// </summary>
		public bool				bHasMadeReelAdjustment;
		/// <summary>
		/// False after SpinReel and set after the first row step, so a reel can never land on its
		/// very first shift.
		/// </summary>
		public bool				bMovedOneStop;

		// these pertain to the fading of the reel (out of existence)
		public float				fFadeTimer;
		/// <summary>
		/// RenderSymbol takes alpha as the elapsed share of fFadeLength measured from fFadeTimer,
		/// and Update settles the state once the whole length has passed.
		/// </summary>
		public float				fFadeLength;
		public ReelFadeStates	iFadeState;

		/// <summary>
		/// While a slow down runs, speed = standard - amount * progress, with progress clamped to
		/// 0..1 over the duration. With the defaults, halfway gives 0.00355 - 0.00275 * 0.5 =
		/// 0.002175.
		/// </summary>
		public float			fReelSlowDownStartTime;
		public float			fReelSlowDownDuration;
		public float			fSlowDownAmount;
		public bool				bDoingReelSlowDown;

		/// <summary>
		/// ShiftThisReel counts iShiftedCount up per row and stops the reel when it equals
		/// iStopsToShift.
		/// </summary>
		public int				iStopsToShift;
		public int				iShiftedCount;

		public int				iBounceCount;

		/// <summary>
		/// Base bounce speed per millisecond. Update multiplies it by 4 minus the bounce stage, so
		/// stage 0 moves four times as fast as stage 3.
		/// </summary>
		public float			fBouncePixelsPerSecond;
		public int				iCurrentBounce;
		/// <summary>
		/// Set through SetBounceEnabled(false). The BOUNCING state then finishes at once with the
		/// offset at 0.
		/// </summary>
		public bool 			bBounceDisabled;

		/// <summary>
		/// Design-pixel heights for the three bounce stages. fBounceHeight divides them by
		/// fBounceDivisor on first access.
		/// </summary>
		public const float		DEFAULT_BOUNCE_ONE_PIXELS = 60.0f;
		public const float		DEFAULT_BOUNCE_TWO_PIXELS = 25.0f;
		public const float		DEFAULT_BOUNCE_THREE_PIXELS = 10.0f;
		/// <summary>
		/// Created lazily by the fBounceHeight getter or by SetBounceHeight, whichever runs first;
		/// SetBounceHeight stores its values without dividing.
		/// </summary>
		protected float[] _fBounceHeight = null;
		/// <summary>
		/// Indexed by BOUNCE_ONE to BOUNCE_THREE. Each bounce stage moves the offset until it
		/// crosses its entry (negated when spinning backwards) and then snaps to it.
		/// </summary>
		public float[] fBounceHeight{
			get{
				if (_fBounceHeight == null)
				{
					_fBounceHeight = new float[] { DEFAULT_BOUNCE_ONE_PIXELS / fBounceDivisor,
												   DEFAULT_BOUNCE_TWO_PIXELS / fBounceDivisor,
												   DEFAULT_BOUNCE_THREE_PIXELS / fBounceDivisor };					
				}
				return _fBounceHeight;
			}
		}
		/// <summary>
		/// Bounce stage indices. Stage DEFAULT_NUM_OF_BOUNCES (3) is the final return of the offset
		/// to 0.
		/// </summary>
		protected const int BOUNCE_ONE = 0;
		protected const int BOUNCE_TWO = 1;
		protected const int BOUNCE_THREE = 2;
		protected const int DEFAULT_NUM_OF_BOUNCES = 3;

		/// <summary>
		/// These defaults receive the calls until SetupReelForCollectables installs a real manager
		/// and filter, so the notifications never need a null check.
		/// </summary>
		protected ISGSlotCollectablesManager pCollectablesManager = new NullSlotCollectablesManager();
		private ICollectablesFilterTableChecker pCollectablesFilter = new NullCollectablesFilter();
		/// <summary>
		/// Replaced by SetupReelForCollectables and passed into every symbol's info and into
		/// post-spin results.
		/// </summary>
		protected int iReelSetID = 0xFF;
		protected int iSlotReelID = -1;
		protected int iParentReelID = REEL_ID_PARENTLESS;
		
		/// <summary>
		/// Template symbols indexed by type ID. Every window entry is a Clone of one of these.
		/// </summary>
		public HydraSymbol[] pListSymbols;

		/// <summary>
		/// When true, RenderSymbols pushes the clip rect before drawing and removes it afterwards.
		/// </summary>
		private bool _bClipReel = true;
		
		/// <summary>
		/// Draw order of rows in RenderSymbols, which decides which symbol is on top where symbols
		/// overlap.
		/// </summary>
		protected bool 				bRenderSymbolsTopDown = true;
		/// <summary>
		/// RenderSymbols overwrites this each pass with the rect it derived from prClipRect_Stored.
		/// GetSymbolMidPosition reads it, so row positions follow the scaled rect.
		/// </summary>
		public PhantomRect			prClipRect;
		public PhantomRect			prSecondLayerClipRect;
		// Instead of forcing actual scaling, could use another method.
		public PhantomRect			prClipRect_Stored;
		public PhantomRect			prSecondLayerClipRect_Stored;
		/// <summary>
		/// Passed to every symbol's Draw. Its scales resize the clip rect in RenderSymbols, and
		/// ApplyReelScale writes its globalScale.
		/// </summary>
		protected RenderTransform 	renderTrans_Symbols = new RenderTransform();
		/// <summary>
		/// When true, non-unit scales in renderTrans_Symbols also scale the clip rect around
		/// pPoint_CenterPointMinPos.
		/// </summary>
		protected bool				bIsClipRectTiedToGlobalScale = true;
		
		/// <summary>
		/// Each delegate holds a single subscriber; the Attach methods replace any earlier one.
		/// </summary>
		public DelegateOnBounceFinished onBounceFinished;
		public DelegateHandleReelLandedEvent handleReelLandedEvent;

		/// <summary>
		/// When set, the next SpinReel targets iCheatReelStop wrapped into the strip, in place of
		/// the stop passed in, and then clears the flag.
		/// </summary>
		private bool				bCheatNextSpin;
		private int					iCheatReelStop;
		/// <summary>
		/// Set by DoSkillStop. While it is true, Stop is ignored. SpinReel clears it, and so does
		/// the first Update in WAITING_TO_START_SPIN.
		/// </summary>
		public bool					bDoingSkillStop;

		protected PhantomSample		m_pSampleReelStop;
		protected PhantomSample		m_pSampleReelSlowDown;

		/// <summary>
		/// While true, SpinReel and SetReelPosition do nothing.
		/// </summary>
		protected bool				bIsLockedReel;
		
		/// <summary>
		/// Created by SetReelStopFont. RenderCheatStops and SetReelStopDisplayPositions need that
		/// call first.
		/// </summary>
		protected PhantomSprite		pSprite_CheatStop;
		protected PhantomSprite 	pSprite_CheatStopBackdrop;
		
		/// <summary>
		/// Origin for scaling the clip rect in RenderSymbols. ApplyReelScale sets it to the centre
		/// of the initial clip rect.
		/// </summary>
		protected PhantomPoint		pPoint_CenterPointMinPos;
		
		public bool					bInstaSpinsEnabled;
		/// <summary>
		/// When true, RenderSymbol leaves alpha to the render transform instead of deriving it from
		/// the fade state.
		/// </summary>
		protected bool				bFadingControlledByRenderTransform;

		/// <summary>
		/// The windup pulls back until the offset passes height / fWindupRiseDivisor, at spin speed
		/// / fWindupDurationDivisor. For a height of 0.2 and speed 0.00355, it travels 0.1 at about
		/// 0.00118 per ms, roughly 85 ms.
		/// </summary>
		protected float				fWindupRiseDivisor = 2.0f;
		protected float				fWindupDurationDivisor = 3.0f;
		
		private bool				bDoesReelWindUpBeforeSpinning;

		/// <summary>
		/// FIFO of forced symbol IDs. CloneSymbolAtPoint takes the first one before reading the
		/// strip, and OkayToDoSkillStop refuses while any remain.
		/// </summary>
		protected List<int>			list_TempSymbols = new List<int>();

		/// <summary>
		/// Enables the pre-roll adjustment that repositions iNextReelStop before landing; see
		/// Update.
		/// </summary>
		private bool				_bDoesAdjustReelStops = true;
		protected bool 				bUsesDirectSymbolSizingOption;

		/// <summary>
		/// Maps a strip stop to candidate symbol IDs. A symbol cloned from that stop gets one
		/// candidate's animation. Filled by SetSymbolInformation and cleared by SpinReel.
		/// </summary>
		protected Dictionary<int, List<int>> _dictionary_iSymbolReplacements;

		private SlotReelInterpreter _slotReelInterpreter;

		public HydraSlotReel( int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, bool bClipReel = true, bool bRenderSymOrderOrig = true)
		{
			// Init runs first, so the values set below override what Init set. The spin speed
			// chosen here takes effect when SpinReel copies it into fSpinPixelsPerSecond.
			Init( id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn );
			_bClipReel = bClipReel;
			// The original order is top-down; false draws the symbols bottom-up.
			bRenderSymbolsTopDown = bRenderSymOrderOrig;

			bDoesReelWindUpBeforeSpinning = true;
			bAlwaysAdjustWhenStopping = true;
						
			fStandardReelSpinSpeed = 0.00355f;
			
			// With rendering constrained and the first row at 0, this draws the top buffer and the
			// visible rows but skips the bottom buffer.
			iLastRenderedRow = visibleRowCount;
			
			// Needs the arrays and iMaxReelStop from Init. It fills every window slot from a
			// random stop.
			RandomizePosition();
		}
		
		public int FirstRenderedRow{
			get{ return iFirstRenderedRow; }
			set{ iFirstRenderedRow = value; }
		}
		
		public int LastRenderedRow{
			get{ return iLastRenderedRow; }
			set{ iLastRenderedRow = value; }
		}
		
		public bool ConstrainRendering{
			get{ return bConstrainRendering; }
			set{ bConstrainRendering = value; }
		}
		
		/// <summary>
		/// The setter only acts on a real change. It then notifies the collectables manager with
		/// the visible rows' symbol infos, but only if the filter enables this reel's RSUID.
		/// </summary>
		public virtual ReelStates iState { 
			get{ return m_iState; } 
			protected set{
				if (m_iState != value)
				{
					m_iState = value;
					
					if (pCollectablesFilter.ReelEnabled( iRSUID ))
					{
						pCollectablesManager.OnReelStateChanged( m_iState, GetVisableSymbolInfos() );
					}
				}
			} 
		}

		protected bool bClipReel 
		{
			get	{ return _bClipReel; }
			set { _bClipReel = value; }
		}

		/// <summary>
		/// Created on first read with this reel's ID. The setter lets a caller install another
		/// interpreter.
		/// </summary>
		public SlotReelInterpreter Interpreter
		{
			get
			{
				if ( _slotReelInterpreter == null )
				{
					_slotReelInterpreter = new SlotReelInterpreter( iSlotReelID );
				}
				return _slotReelInterpreter;
			}
			set { _slotReelInterpreter = value; }
		}
		
		/// <summary>
		/// Resets the reel to a stopped, unspun state with empty window slots. The window is filled
		/// later by SetReelPosition.
		/// </summary>
		public virtual void Init(int id, HydraSymbol[] pListSymbolsIn,  int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
		{			
			iSlotReelID 	= id;
			pListSymbols 	= pListSymbolsIn;
			iReelStrip 		= reelProbs;
			
			iVisibleRowCount = visibleRowCount;
			
			prClipRect			= clipRectIn;
			prSecondLayerClipRect = clipRectIn;
			prClipRect_Stored	= clipRectIn;
			prSecondLayerClipRect_Stored = clipRectIn;

			// Requires at least one template symbol; all templates are treated as having the first
			// one's height.
			fSlotSymbolHeight	= pListSymbolsIn[0].GetSymbolHeight();
			
			iState 				= ReelStates.STOPPED;
			iSpinDirection = ReelSpinDirections.FORWARDS;
		
			// Two extra slots for the buffer rows above and below the visible rows.
			slotSymbolTypes = new int[visibleRowCount+2];
			slotSymbols 	= new HydraSymbol[visibleRowCount+2];
			
			for (int i=0; i < visibleRowCount + 2; i++)
			{
				slotSymbolTypes[i] = 0;
				slotSymbols[i] = null;
			}

			// Seeds the timer so the first Update sees a small elapsed time rather than the whole
			// time since start-up.
			lastUpdateTimeMS 		= PhantomUtil.PhantomGetTimeMS();
			fSpinPixelsPerSecond 	= fStandardReelSpinSpeed;
			fBouncePixelsPerSecond	= 0.00015f;
			
			iBounceCount 			= DEFAULT_NUM_OF_BOUNCES;
			
			iMaxReelStop = reelProbs.Length;
						
			bOKToStopSpinning 		= true;
			bHasMadeReelAdjustment 	= false;		
			iCurrentBounce 			= 0;
			fCurrentYOffset 		= 0;
			
			iNextReelStop 			= 0;
			iFinalReelStop 			= 0;
			fReelSpinStartTime 		= 0;
			fReelSpinEndTime		= 0;
			
			iFadeState 				= ReelFadeStates.VISIBLE;
			
			bDoingReelSlowDown 		= false;
			fReelSlowDownStartTime 	= PhantomUtil.PhantomGetTimeMS();
			fReelSlowDownDuration	= 3000f;
			fSlowDownAmount 		= 0.00275f;
			
			iStopsToShift			= 0;
			iShiftedCount			= 0;
			
			bMovedOneStop			= false;
			bBounceDisabled			= false;
			
			// Must run after the clip rects are assigned, because it captures them as the unscaled
			// initial rects.
			InitReelScaleVariables();
		}

		/// <summary>
		/// For each template symbol ID, finds the visible rows whose symbol data names that ID,
		/// stores that row's mid position (slot row + 1, past the top buffer) and lets the template
		/// interpret the frames. Without reel data, every template is called once with null symbol
		/// data.
		/// </summary>
		public virtual void InterpretFrames( List<Frame> frames, InterpreterSlotReelData interpreterSlotReelData, List<InterpreterBonusData> interpreterBonusData )
		{
			Interpreter.InterpretFrames( frames, interpreterSlotReelData );

			InterpreterSymbolData symbolData = null;
			for ( int i = 0; i < pListSymbols.Length; ++i )
			{
				if ( interpreterSlotReelData != null )
				{
					for ( int symbol = 0; symbol < GetNumberOfVisibleRows(); ++symbol )
					{
						symbolData = interpreterSlotReelData.GetSymbolData( symbol );
						if ( symbolData != null && symbolData.SymbolID == i )
						{
							PhantomPoint position = GetSymbolMidPosition( symbol + 1 );
							symbolData.SetMidPosition( position.x, position.y );
							pListSymbols[i].InterpretFrames( frames, symbolData, interpreterBonusData );
						}
					}
				}
				else
				{
					pListSymbols[i].InterpretFrames( frames, symbolData, interpreterBonusData );
				}
			}
		}

		/// <summary>
		/// Creates one symbol data entry per visible row, with its reel, row, set and mid position.
		/// The clone in the matching window slot (row + 1) then fills in its own results.
		/// </summary>
		public virtual void SetUpPostSpinResults( ref InterpreterSlotReelData interpreterSlotReelData )
		{
			InterpreterSymbolData symbolData = null;
			for ( int i = 0; i < GetNumberOfVisibleRows(); ++i )
			{
				symbolData = interpreterSlotReelData.CreateNewSymbolData( i );
				PhantomPoint position = GetSymbolMidPosition( i + 1 );
				symbolData.Reel = iSlotReelID;
				symbolData.Row = i;
				symbolData.ReelSet = iReelSetID;
				symbolData.SetMidPosition( position.x, position.y );
				GetReelSymbol( i + 1 ).SetUpPostSpinResults( symbolData );
			}
		}

		public void SetAlwaysAdjustReelWhenStopping(bool bAdjustWhenStopping)
		{
			bAlwaysAdjustWhenStopping = bAdjustWhenStopping;
		}
		
		public void SetDoesReelWindUpBeforeSpinning(bool bDoesReelWindUp)
		{
			bDoesReelWindUpBeforeSpinning = bDoesReelWindUp;
		}
		
		/// <summary>
		/// Used to set the standard reel spin speed.
		/// Standard reel spin speed is used when the reel
		/// is in its normal, constant spin. The Spin Down
		/// speed can effect this speed as well, as it relies
		/// on the standard speed when returning to a normal spin.
		/// 
		/// (use SetSlowDownAmount to adjust the Spin Down speed)
		/// </summary>
		public void SetStandardReelSpinSpeed(float fSpinSpeed)
		{
			fStandardReelSpinSpeed = fSpinSpeed;
		}
		
		/// <summary>
		/// Used to set the amount of speed deduction during
		/// a spin down. When doing a Spin Down the reel will
		/// adjust its speed based on the standard reel spin speed
		/// (SetStandardReelSpinSpeed) and the Slow Down Amount.
		/// 
		/// Takes the Standard Reel Spin Speed - Slow Down Amount
		/// to get what speed the reel moves during a spin down
		/// 
		/// *Example*
		///   The reels are spinning at a standard reel spin speed of: 2.0f
		///   The reels are then set to spin down with a slow down amount of: 0.5f
		///   2.0 - 0.5 = 1.5 (The reels will move at 1.5f pixels per second)
		/// </summary>
		public void SetSlowDownAmount( float fSlowAmount)
		{
			fSlowDownAmount = fSlowAmount;
		}
		
		// This is supposed to randomize the symbol type on each reel location.
		public virtual void RandomizePosition()
		{
			// SetReelPosition wraps the index, so any value in range gives a valid layout.
			SetReelPosition( SDRandomSingleton.Instance.IntRange(0, iMaxReelStop) );
		}
		
		public void SetBounceEnabled(bool bEnabled)
		{
			bBounceDisabled = !bEnabled;
		}
		
		public void SetFadingControlledByRenderTransform(bool option)
		{
			bFadingControlledByRenderTransform = option;
			
			foreach(HydraSymbol symbol in pListSymbols)
			{
				symbol.SetReelSetAlsoControlsFadeLevel(option);
			}
		}
		
		/// <summary>
		/// Values are used as given, without dividing by fBounceDivisor. Creating the array here
		/// stops the getter from installing the defaults.
		/// </summary>
		public virtual void SetBounceHeight(float fBounceOne, float fBounceTwo, float fBounceThree)
		{
			if ( _fBounceHeight == null )
			{
				_fBounceHeight = new float[ DEFAULT_NUM_OF_BOUNCES ];
			}
			_fBounceHeight[ BOUNCE_ONE ] = fBounceOne;
			_fBounceHeight[ BOUNCE_TWO ] = fBounceTwo;
			_fBounceHeight[ BOUNCE_THREE ] = fBounceThree;
		}
		
		/// <summary>
		/// Slot i shows strip index idx + i, so slot 0 (top buffer) holds idx and the visible rows
		/// hold idx + 1 onward. With 20 stops, idx 19 and 5 slots the slots show 19, 0, 1, 2, 3.
		/// Both the next and final stops move to idx.
		/// </summary>
		public virtual void SetReelPosition( int idx )
		{
			if ( !GetIsReelLocked() )
			{
				for (int i=0; i < slotSymbolTypes.Length; i++) 
				{
					CloneSymbolAtPoint(i, HydraUtil.Mod(idx+i, iMaxReelStop) );
				}
	
				this.iNextReelStop = HydraUtil.Mod(idx, iMaxReelStop);
				this.iFinalReelStop = HydraUtil.Mod(idx, iMaxReelStop);
			}
		}

		public virtual void SetReelStopFont( PhantomFont stopFont, PhantomTexture backdropTexture )
		{
			pSprite_CheatStop = new PhantomSprite();
			pSprite_CheatStop.CreateFromText("0", stopFont);
			// Places the stop readout at the mid position of the last visible row.
			pSprite_CheatStop.SetMidPosition( GetSymbolMidPosition( iVisibleRowCount ) );
			
			pSprite_CheatStopBackdrop = new PhantomSprite();
			pSprite_CheatStopBackdrop.CreateFromPhantomTexture(backdropTexture);	
			pSprite_CheatStopBackdrop.SetMidPosition( GetSymbolMidPosition( iVisibleRowCount ) );
			
		}
		
		public virtual void SetReelStopDisplayPositions(PhantomPoint[] newPoints)
		{
			// Only the first point is used; both sprites share it.
			pSprite_CheatStop.SetMidPosition(newPoints[0]);	
			pSprite_CheatStopBackdrop.SetMidPosition(newPoints[0]);
		}

		public virtual void SetUseDirectSymbolSizeOption(bool useDirectSymbolSize)
		{
			bUsesDirectSymbolSizingOption = useDirectSymbolSize;
		}

		public virtual int GetNumberOfVisibleRows()
		{
			return iVisibleRowCount;
		}
		
		public virtual int GetReelPosition()
		{
			return GetReelPositionWithOffset(0);
		}

		public virtual int[] GetAllReelPositions()
		{
			int[] reelPositions = {GetReelPosition()};
			return reelPositions;
		}
		
		/// <summary>
		/// Wraps by repeated addition or subtraction, so any offset is accepted. With next stop 2,
		/// offset -5 and 20 stops: -3 becomes 17.
		/// </summary>
		public virtual int GetReelPositionWithOffset(int offset)
		{
			int ret = iNextReelStop+offset;
			while(ret < 0)
				ret += iMaxReelStop;
			while(ret >= iMaxReelStop)
				ret -= iMaxReelStop;
		
			return ret;
		}

		public virtual bool GetUsingDirectSymbolSizeOption()
		{
			return bUsesDirectSymbolSizingOption;
		}
		
		/// <summary>
		/// Copies the first reelStripSize entries and resets the next stop to 0. The window and
		/// iFinalReelStop are left as they are, so the new strip shows as rows are re-cloned.
		/// </summary>
		public virtual void InitReelStrip( int[] reelStrip, int reelStripSize)
		{
			if ( iReelStrip != null )
				iReelStrip = null;
			iReelStrip = new int[reelStripSize];		
			for( int i = 0; i < reelStripSize; ++i)
				iReelStrip[i] = reelStrip[i];
			iNextReelStop = 0;
			iMaxReelStop = reelStripSize;	
		}
		
		public virtual void RenderCheatStops(){
			pSprite_CheatStopBackdrop.Update();
			pSprite_CheatStopBackdrop.Draw();
			
			// Shows the current reel position (iNextReelStop) as text every frame.
			pSprite_CheatStop.SetText( GetReelPosition().ToString() );
			pSprite_CheatStop.Update();
			pSprite_CheatStop.Draw();
		}
		
		public virtual int GetNumberOfStops() 
		{
			return iMaxReelStop;
		}
		
		/// <summary>
		/// Handles various reel important business	
		/// </summary>
		public virtual void Update()
		{
			// Clamping to 0..1000 ms means a long pause, or a clock step backwards, moves the reel
			// by at most one second's worth in one frame.
			float elapsedTime = Mathf.Min(Mathf.Max(0, PhantomUtil.PhantomGetTimeMS() - lastUpdateTimeMS), 1000.0f); 
			int currentDisplacedDistance = 0;
			bool shouldAdjustReelStops = false;
			float fTempProgressInMS;
			float fTempPMultiplier;

			// Runs first so this frame's movement uses the current scaled symbol height.
			UpdateReelScale();
			
			switch ( iState )
			{
				case ReelStates.STOPPED:
				break;

				case ReelStates.WAITING_TO_START_SPIN:
					if (bDoingSkillStop)
					{
						bDoingSkillStop = false;
					}
					// After the start time the reel winds up or spins at once. Going straight to
					// SPINNING also steps iNextReelStop back one, as the end of the forward windup
					// does, so the first row fed is the stop above.
					if( PhantomUtil.PhantomGetTimeMS() > this.fReelSpinStartTime )
					{
						iState = bDoesReelWindUpBeforeSpinning? ReelStates.WINDING_UP : ReelStates.SPINNING;
						if(iState == ReelStates.SPINNING)
						{
							iNextReelStop--;
							if(iNextReelStop < 0)
								iNextReelStop = iMaxReelStop - 1;
						}
					}
				break;
				case ReelStates.WINDING_UP:
						// A forward windup pulls the offset negative, against the spin direction,
						// at a reduced speed. Once it passes -height / fWindupRiseDivisor,
						// spinning begins. The backward branch mirrors this.
						if (this.iSpinDirection == ReelSpinDirections.FORWARDS)
						{
							fCurrentYOffset -= (elapsedTime * (fSpinPixelsPerSecond / fWindupDurationDivisor));
							if(fCurrentYOffset < -(fSlotSymbolHeight/fWindupRiseDivisor))
							{
								iState = ReelStates.SPINNING;
								iNextReelStop--;
								if(iNextReelStop < 0)
									iNextReelStop = iMaxReelStop - 1;
							}
						}
						else if (this.iSpinDirection == ReelSpinDirections.BACKWARDS)
						{
							fCurrentYOffset += (elapsedTime * ( fSpinPixelsPerSecond / fWindupDurationDivisor ) );
							if( fCurrentYOffset >= (fSlotSymbolHeight / fWindupRiseDivisor ))
							{
								this.iState = ReelStates.SPINNING;
								this.iNextReelStop++;
								if(this.iNextReelStop >= this.iMaxReelStop)
								{
									this.iNextReelStop = 0;
								}
							}
						}
				break;
				case ReelStates.SPINNING:
					if (this.iSpinDirection == ReelSpinDirections.FORWARDS)
					{
						fCurrentYOffset += (elapsedTime * fSpinPixelsPerSecond);
						fAmountMoved += (elapsedTime * fSpinPixelsPerSecond);	

						// Speed eases from standard toward standard - fSlowDownAmount as progress
						// goes from 0 to 1. Before the queued start time, progress is clamped to
						// 0.
						if (bDoingReelSlowDown)
						{
							fTempProgressInMS = (PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime);
							fTempPMultiplier = Mathf.Min(Mathf.Max(0, fTempProgressInMS / fReelSlowDownDuration), 1f);
							fSpinPixelsPerSecond = fStandardReelSpinSpeed - (fSlowDownAmount * fTempPMultiplier);
						}

						// A loop rather than an if, so that one frame can shift several rows when
						// elapsed time is large. Each pass removes one height, shifts the window
						// down and clones the new top row from iNextReelStop.
						while (fCurrentYOffset >= fSlotSymbolHeight)
						{	
							shouldAdjustReelStops = false;

							fCurrentYOffset -= fSlotSymbolHeight;
							this.ShiftSlotSymbols(true);
							HydraSymbol outgoingSymbol = slotSymbols[slotSymbols.Length-1];
							CloneSymbolAtPoint(0, iNextReelStop);

							if( symbolsHaveChangedNotify != null )
							{
								symbolsHaveChangedNotify( iSlotReelID, slotSymbols[0], outgoingSymbol );
							}

							// Landing is only considered after the end time, with stopping
							// allowed, and after at least one step.
							if(PhantomUtil.PhantomGetTimeMS() > this.fReelSpinEndTime && this.bOKToStopSpinning && bMovedOneStop)
							{						
								if(iNextReelStop == iFinalReelStop)
								{
									// Lands if adjustment is off, already made, or not required.
									// The offset goes to 0, bouncing begins, and the break leaves
									// the loop so no further row is shifted this frame.
									if ( !_bDoesAdjustReelStops || bHasMadeReelAdjustment || !bAlwaysAdjustWhenStopping)
									{
										bDoingReelSlowDown = false;						
										iState = ReelStates.BOUNCING;
										HandleReelLandedEvent(iSlotReelID);
										iCurrentBounce = 0;
										fCurrentYOffset = 0;
										break;
									}
								}
								// If the stop about to be fed holds an adjustable symbol, jumps
								// iNextReelStop to final + visible rows + 1, then advances past
								// non-adjustable stops. With final 10, 3 rows and 30 stops it
								// becomes 14, so the reel rolls 4 more rows (13, 12, 11, 10)
								// before landing.
								if ( _bDoesAdjustReelStops && !bHasMadeReelAdjustment && ShouldAdjustNextReelStop(true))
								{
									iNextReelStop = HydraUtil.Mod((iFinalReelStop + (iVisibleRowCount + 1)), iMaxReelStop);
									while(!CanAdjustDestinationReelStop( iNextReelStop ))
									{
										iNextReelStop++;
										if(iNextReelStop == iReelStrip.Length)
										{
											iNextReelStop = 0;
										}
									}
									bHasMadeReelAdjustment = true;
									shouldAdjustReelStops = true;
								}
							} 
							// Skipped on the adjusting pass, because iNextReelStop was just set
							// directly.
							if (!shouldAdjustReelStops)
							{
								iNextReelStop--;
								if(iNextReelStop < 0)
								{
									iNextReelStop = iMaxReelStop - 1;
								}
								bMovedOneStop = true;
							}
						}
					}
					else if (this.iSpinDirection == ReelSpinDirections.BACKWARDS)
					{
						// Backward spin mirrors the forward one. Rows enter at the bottom buffer
						// from stop next + visible rows + 1, and iNextReelStop counts up.
						fCurrentYOffset -= (elapsedTime * fSpinPixelsPerSecond);
						fAmountMoved -= (elapsedTime * fSpinPixelsPerSecond);

						if(bDoingReelSlowDown)
						{
							fTempProgressInMS = (PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime);
							fTempPMultiplier = Mathf.Min(Mathf.Max(0, fTempProgressInMS / fReelSlowDownDuration), 1f);
							fSpinPixelsPerSecond = fStandardReelSpinSpeed - (fSlowDownAmount * fTempPMultiplier);
						}
						
						while (fCurrentYOffset < -fSlotSymbolHeight)
						{
							shouldAdjustReelStops = false;
							fCurrentYOffset += fSlotSymbolHeight;
							this.ShiftSlotSymbols(false);

							CloneSymbolAtPoint(slotSymbolTypes.Length-1, HydraUtil.Mod(iNextReelStop+iVisibleRowCount+1, iMaxReelStop));

							if(PhantomUtil.PhantomGetTimeMS() > this.fReelSpinEndTime && this.bOKToStopSpinning && bMovedOneStop)
							{
								if(iNextReelStop == iFinalReelStop)
								{
									if ( !_bDoesAdjustReelStops || bHasMadeReelAdjustment || !bAlwaysAdjustWhenStopping)
									{
										bDoingReelSlowDown = false;						
										iState = ReelStates.BOUNCING;
										HandleReelLandedEvent(iSlotReelID);
										iCurrentBounce = 0;
										fCurrentYOffset = 0;
										break;
									}
								}
								if ( _bDoesAdjustReelStops && !bHasMadeReelAdjustment && ShouldAdjustNextReelStop(false))
								{
									// Backward pre-roll: next = final - window length. With final
									// 10, 3 rows (5 slots) and 30 stops this is 5, so the stop
									// entering the bottom is 9. The reel then counts up 5 more
									// rows to 10. The loop steps back while the entering stop is
									// not adjustable.
									iNextReelStop = HydraUtil.Mod((iFinalReelStop + this.iMaxReelStop - this.slotSymbolTypes.Length), iMaxReelStop);
									while( !CanAdjustDestinationReelStop( HydraUtil.Mod(iNextReelStop+iVisibleRowCount+1, iMaxReelStop) ) )
									{
										iNextReelStop--;
										if(iNextReelStop < 0)
										{
											iNextReelStop = iMaxReelStop - 1;
										}
									}
									bHasMadeReelAdjustment = true;
									shouldAdjustReelStops = true;
								}
							}
							if (!shouldAdjustReelStops)
							{
								iNextReelStop++;
								if(iNextReelStop >= iMaxReelStop)
								{
									iNextReelStop = 0;
								}
								bMovedOneStop = true;
							}
						}
					}
				break;

				case ReelStates.BOUNCING:
					// Speed multiplier for this stage: 4 at stage 0, down to 1 at stage 3, so each
					// bounce is slower than the last.
					currentDisplacedDistance = (DEFAULT_NUM_OF_BOUNCES+1) - iCurrentBounce;
					// Setting the stage to 4 matches none of the stage branches below, so the reel
					// finishes with no movement.
					if (bBounceDisabled)
					{
						iCurrentBounce = DEFAULT_NUM_OF_BOUNCES+1;
						fCurrentYOffset = 0;
						OnBounceFinished( iSlotReelID );
						iState = ReelStates.STOPPED;
					}
					// Each stage moves the offset in one direction until it crosses its
					// fBounceHeight entry, then snaps to it and advances. The final stage returns
					// to 0, fires OnBounceFinished and stops. The backward branch uses negated
					// heights.
					if (this.iSpinDirection == ReelSpinDirections.FORWARDS)
					{
						if (this.iCurrentBounce == BOUNCE_ONE)
						{
							this.fCurrentYOffset += ( elapsedTime * ( this.fBouncePixelsPerSecond * currentDisplacedDistance ) );
							if (fCurrentYOffset > fBounceHeight[ this.iCurrentBounce ])
							{
								this.fCurrentYOffset = fBounceHeight[ this.iCurrentBounce ];
								this.iCurrentBounce++;
							}
						}
						else if (this.iCurrentBounce == BOUNCE_TWO)
						{
							this.fCurrentYOffset -= ( elapsedTime * ( fBouncePixelsPerSecond * currentDisplacedDistance ));
							if (fCurrentYOffset < fBounceHeight[this.iCurrentBounce])
							{
								this.fCurrentYOffset = fBounceHeight[this.iCurrentBounce];
								this.iCurrentBounce ++ ;
							}
						}
						else if (this.iCurrentBounce == BOUNCE_THREE)
						{
							this.fCurrentYOffset += ( elapsedTime * ( fBouncePixelsPerSecond * currentDisplacedDistance ) );
							if (fCurrentYOffset > fBounceHeight[this.iCurrentBounce])
							{
								this.fCurrentYOffset = fBounceHeight[this.iCurrentBounce];
								this.iCurrentBounce ++ ;
							}
						}
						else if (this.iCurrentBounce == DEFAULT_NUM_OF_BOUNCES)
						{
							this.fCurrentYOffset -= ( elapsedTime * ( fBouncePixelsPerSecond * currentDisplacedDistance) );
							if(fCurrentYOffset < 0)
							{
								this.fCurrentYOffset = 0;
								OnBounceFinished( iSlotReelID );
								this.iState = ReelStates.STOPPED;
							}
						}
					}
					else if (this.iSpinDirection == ReelSpinDirections.BACKWARDS)
					{
						if (this.iCurrentBounce == BOUNCE_ONE)
						{
							this.fCurrentYOffset -= ( elapsedTime * ( fBouncePixelsPerSecond * currentDisplacedDistance ) );
							if (this.fCurrentYOffset < -fBounceHeight[this.iCurrentBounce])
							{
								this.fCurrentYOffset = -fBounceHeight[this.iCurrentBounce];
								this.iCurrentBounce++;
							}
						}
						else if (this.iCurrentBounce == BOUNCE_TWO)
						{
							this.fCurrentYOffset += ( elapsedTime * ( fBouncePixelsPerSecond * currentDisplacedDistance ) );
							if (fCurrentYOffset > -fBounceHeight[this.iCurrentBounce])
							{
								this.fCurrentYOffset = -fBounceHeight[this.iCurrentBounce];
								this.iCurrentBounce ++ ;
							}
						}
						else if (this.iCurrentBounce == BOUNCE_THREE)
						{
							this.fCurrentYOffset -= ( elapsedTime * ( fBouncePixelsPerSecond * currentDisplacedDistance ) );
							if (fCurrentYOffset < -fBounceHeight[this.iCurrentBounce])
							{
								this.fCurrentYOffset = -fBounceHeight[this.iCurrentBounce];
								this.iCurrentBounce ++ ;
							}
						}
						else if (this.iCurrentBounce == DEFAULT_NUM_OF_BOUNCES )
						{
							this.fCurrentYOffset += ( elapsedTime * ( fBouncePixelsPerSecond * currentDisplacedDistance) );
							if (this.fCurrentYOffset > 0)
							{
								this.fCurrentYOffset = 0;
								OnBounceFinished( iSlotReelID );
								this.iState = ReelStates.STOPPED;
							}
						}
					}
				break;
			
				case ReelStates.SHIFTING:
					ShiftThisReel( elapsedTime );
				break;
			
				default:
				break;
			}
			
			// Only settles the fade state once the full length has elapsed; per-frame alpha is
			// computed in RenderSymbol.
			switch ( this.iFadeState )
			{
				case ReelFadeStates.FADE_OUT:
					if( PhantomUtil.PhantomGetTimeMS() - fFadeTimer >= fFadeLength )
					{
						iFadeState = ReelFadeStates.INVISIBLE;
					}					
				break;
			
				case ReelFadeStates.FADE_IN:
					if( PhantomUtil.PhantomGetTimeMS() - fFadeTimer >= fFadeLength )
					{
						iFadeState = ReelFadeStates.VISIBLE;
					}				
				break;
			}
			
			// Recorded after all work, so the next frame's elapsed time covers exactly one Update
			// interval.
			this.lastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// Does nothing until fReelSpinStartTime. Then it moves the offset at fSpinPixelsPerSecond
		/// and shifts one row each time the offset passes a full symbol height, stopping with the
		/// offset at 0 after iStopsToShift rows.
		/// </summary>
		protected virtual void ShiftThisReel( float elapsedTime )
		{
			if (PhantomUtil.PhantomGetTimeMS() >= fReelSpinStartTime)
			{
				if (this.iSpinDirection == ReelSpinDirections.FORWARDS)
				{
					this.fCurrentYOffset += (elapsedTime * this.fSpinPixelsPerSecond);
					
					if (fCurrentYOffset > fSlotSymbolHeight)
					{
						this.fCurrentYOffset -= this.fSlotSymbolHeight;
						if (this.fCurrentYOffset < 0)
							this.fCurrentYOffset = 0;						
						
						// Forward shifts count the final stop down once per row; row 0 is fed
						// from iNextReelStop, which steps back one stop per row after the first.
						this.iFinalReelStop --;
						if(this.iFinalReelStop < 0)
							this.iFinalReelStop = this.iMaxReelStop - 1;
						
						ShiftSlotSymbols(true);
						
						if (this.iShiftedCount > 0)
							this.iNextReelStop = HydraUtil.Mod(this.iNextReelStop - 1, this.iMaxReelStop);
						CloneSymbolAtPoint(0, iNextReelStop);
						
						if(++this.iShiftedCount == this.iStopsToShift)
						{
							this.fCurrentYOffset = 0;
							this.iState = ReelStates.STOPPED;
						}
					}
				}
				else if (this.iSpinDirection == ReelSpinDirections.BACKWARDS)
				{
					// Backward shift: the window moves up and the bottom row is cloned from
					// iFinalReelStop. QueueShift set that stop to the one just past the bottom
					// buffer, so it only advances after the first shift, and iNextReelStop
					// advances with it.
					this.fCurrentYOffset -= (elapsedTime * this.fSpinPixelsPerSecond);
					
					if (this.fCurrentYOffset < -this.fSlotSymbolHeight)
					{
						this.fCurrentYOffset += this.fSlotSymbolHeight;
						
						this.ShiftSlotSymbols(false);

						if (this.iShiftedCount > 0)
						{
							this.iFinalReelStop = HydraUtil.Mod(this.iFinalReelStop + 1, this.iMaxReelStop);
							this.iNextReelStop = HydraUtil.Mod(this.iNextReelStop + 1, this.iMaxReelStop);
						}
						CloneSymbolAtPoint(iVisibleRowCount + 1, this.iFinalReelStop);
						
						if(++this.iShiftedCount == this.iStopsToShift)
						{
							this.iState = ReelStates.STOPPED;
							this.fCurrentYOffset = 0;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Looks up the symbol type at the stop and asks its template whether it may be adjusted.
		/// </summary>
		protected virtual bool CanAdjustDestinationReelStop( int iReelStop )
		{
			return ( pListSymbols[iReelStrip[iReelStop]].IsAdjustableSymbol() );
		}
		
		/// <summary>
		/// Looks at the stop that will be fed next in the spin direction (next - 1 forwards, next +
		/// 1 backwards, wrapped). Returns true only when that symbol is adjustable.
		/// </summary>
		public virtual bool ShouldAdjustNextReelStop(bool bForwards)
		{
			int adjacentReelIndex = 0;
			if( bForwards )
			{
				adjacentReelIndex = iNextReelStop-1;
				if(adjacentReelIndex < 0)
				{
					adjacentReelIndex = iReelStrip.Length-1;
				}
				if(!pListSymbols[iReelStrip[adjacentReelIndex]].IsAdjustableSymbol() )
				{
					return false;
				}
			}
			else
			{
				adjacentReelIndex = iNextReelStop+1;
				if(adjacentReelIndex >= iReelStrip.Length)
				{
					adjacentReelIndex = 0;
				}
				if(!pListSymbols[iReelStrip[adjacentReelIndex]].IsAdjustableSymbol() )
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// pos is a window slot index: 0 is the top buffer and 1 is the first visible row.
		/// </summary>
		public virtual HydraSymbol GetReelSymbol(int pos)
		{
			return this.slotSymbols[pos];
		}
		
		/// <summary>
		/// No wrapping here; callers must pass an index within the strip.
		/// </summary>
		public virtual int GetSymbolIDAtReelStop( int pos )
		{
			return iReelStrip[pos];
		}

		/// <summary>
		/// Ignored while the reel is locked. Replacement animations from the last results are
		/// dropped, and the spin is scheduled from startTime. The reel keeps spinning past the end
		/// time until Stop, DoSkillStop, SetOKToStopSpinning or StartSlowDown's gate allows it to
		/// land.
		/// </summary>
		public virtual void SpinReel( float startTime, float spinDuration, int reelStopIdx, ReelSpinDirections direction )
		{	
			if ( !GetIsReelLocked() )
			{
				bDoingSkillStop = false;
			
				if ( _dictionary_iSymbolReplacements != null )
				{
					_dictionary_iSymbolReplacements.Clear();
				}

				iState = ReelStates.WAITING_TO_START_SPIN;
				iSpinDirection = direction;
				fReelSpinStartTime = startTime;
				fReelSpinEndTime	= fReelSpinStartTime + spinDuration;
				bMovedOneStop		= false;
				iMaxReelStop 		= iReelStrip.Length;
			
				if ( bCheatNextSpin )
				{
					iFinalReelStop	 	= GetCheatReelStop();
					bCheatNextSpin 		= false;
				}
				else
				{
					this.iFinalReelStop = reelStopIdx;
				}
				
				bHasMadeReelAdjustment 	= false;
				bOKToStopSpinning = false;
				bDoingReelSlowDown = false;
			
				// Also cancels any lowered speed left by a previous slow down.
				this.fSpinPixelsPerSecond = fStandardReelSpinSpeed;
			}
		}
	
		
		/// <summary>
		/// Sets whether the reel is allowed to stop spinning.
		/// </summary>
		public virtual void SetOKToStopSpinning( bool bVal )
		{
			this.bOKToStopSpinning = bVal;
		}
		
		public virtual bool GetOKToStopSpinning()
		{
			return this.bOKToStopSpinning;
		}

		/// <summary>
		/// Ignored during a skill stop. Otherwise it allows landing once delay ms from now have
		/// passed, and re-arms the adjustment so the reel pre-rolls again.
		/// </summary>
		public virtual void Stop(float delay)
		{
			if (!bDoingSkillStop)
			{
				this.bOKToStopSpinning = true;
				this.fReelSpinStartTime = PhantomUtil.PhantomGetTimeMS();
				this.fReelSpinEndTime = fReelSpinStartTime + delay;
				bHasMadeReelAdjustment 	= false;
			}
		}
	
		/// <summary>
		/// True during WAITING, WINDING_UP, SPINNING, BOUNCING and SHIFTING.
		/// </summary>
		public virtual bool IsSpinning()
		{
			return this.iState != ReelStates.STOPPED;
		}
	
		/// <summary>
		/// True once bouncing begins, because the final symbols are already in place then.
		/// </summary>
		public virtual bool IsDoneSpinning()
		{
			return (this.iState == ReelStates.STOPPED || this.iState == ReelStates.BOUNCING);
		}
	
		/// <summary>
		/// Uses the same test as IsSpinning, so it is also true while spinning or bouncing.
		/// </summary>
		public virtual bool IsShifting()
		{
			return this.iState != ReelStates.STOPPED;
		}
	
		// These control the fading effect of the reel upon initialize and hide/show
		public virtual void SetToFadeIn( float fDuration )
		{
			// Alpha in RenderSymbol rises from 0 to 1 over fDuration ms from now, and Update then
			// marks the reel VISIBLE.
			this.fFadeLength = fDuration;
			this.fFadeTimer = PhantomUtil.PhantomGetTimeMS();
			this.iFadeState = ReelFadeStates.FADE_IN;
		}
	
		public virtual void SetToFadeOut( float fDuration )
		{
			// Alpha falls from 1 to 0 over fDuration ms, and Update then marks the reel INVISIBLE,
			// which RenderSymbols skips.
			this.fFadeLength = fDuration;
			this.fFadeTimer = PhantomUtil.PhantomGetTimeMS();
			this.iFadeState = ReelFadeStates.FADE_OUT;
		}
	
		public virtual void SetVisible()
		{
			this.iFadeState = ReelFadeStates.VISIBLE;
		}
	
		public virtual void SetInvisible()
		{
			this.iFadeState = ReelFadeStates.INVISIBLE;
		}
		
		public virtual void SetSymbolType( int pos, int type)
		{
			// Read before the replacement so the new clone keeps the strip position of the one it
			// replaces.
			int iPositionOnReelStrip = slotSymbols[pos].GetPositionOnReelStrip();

			this.slotSymbolTypes[pos] = type;
			if(this.slotSymbols[pos] != null)
			{
				pCollectablesManager.OnSymbolDeSpawn( slotSymbols[pos].pSymbolInfo );
				slotSymbols[pos].ReleaseToPool();
			}
			this.slotSymbols[pos] = this.pListSymbols[type].Clone(false);
			this.slotSymbols[pos].SetMidPosition( GetSymbolMidPosition(pos) );
			this.slotSymbols[pos].SetPositionOnReelStrip( iPositionOnReelStrip );
			SlotSymbolPosition symbolPosition = this.slotSymbols[pos].SymbolPosition;
			symbolPosition.reel = iSlotReelID;
			symbolPosition.row = pos;
		}
		
		public virtual int GetSymbolCountOnReel( int symbolType, bool onePerReel = false )
		{
			int cnt = 0;
			// Counts only the visible rows, slots 1 to iVisibleRowCount; onePerReel caps the
			// result at 1.
			for (int i = 1; i <= this.iVisibleRowCount; ++i )
			{
				if (this.slotSymbolTypes[i] == symbolType)
				{
					++cnt;
					if (onePerReel)
						break;
				}
			}
			
			return cnt;
		}
		
		public virtual void StartSpeedUp()
		{
			// do nothing in base function. Anticipation does stuffs here
		}
		
		
		/// <summary>
		/// Starts the reel slow down, unless the reel is already allowed to stop.
		/// The reel slows from its standard spin speed by the slow down amount
		/// over the given duration, after which it may stop.
		/// </summary>
		/// <param name="duration">Duration of the slow down</param>
		public virtual void StartSlowDown( float duration )
		{
			// Only starts if the reel is not already allowed to stop. The end time moves to the
			// end of the slow down, so the reel cannot land before it.
			if(!bOKToStopSpinning){
				this.bDoingReelSlowDown = true;
				this.fReelSlowDownDuration = duration;
				this.fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
				this.fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + this.fReelSlowDownDuration;
				
				if ( m_pSampleReelSlowDown != null )
				{
					m_pSampleReelSlowDown.Play();
				}
			}
		}
		
		/// <summary>
		/// Unlike StartSlowDown, this ignores bOKToStopSpinning and leaves the end time alone.
		/// fTime may lie in the future, since progress stays clamped at 0 until then. The sound
		/// plays at once.
		/// </summary>
		public virtual void QueueSlowDown( float fTime, float duration)
		{
			this.bDoingReelSlowDown = true;
			this.fReelSlowDownDuration = duration;
			this.fReelSlowDownStartTime = fTime;
			
			if ( m_pSampleReelSlowDown != null )
			{
				m_pSampleReelSlowDown.Play();
			}
		}
		
		public virtual void StartShift(int numStopsToShift, ReelSpinDirections direction)
		{
			// Shifts from now at one fifth of standard speed: 0.00355 / 5 = 0.00071 per ms.
			this.QueueShift( PhantomUtil.PhantomGetTimeMS(), numStopsToShift, direction, fStandardReelSpinSpeed/5 );
		}
		
		
		/// <summary>
		/// Enters SHIFTING and refreshes the bottom buffer slot from the strip (next + slot index).
		/// It then primes the stops each direction reads on its first shift. Backward sets
		/// iFinalReelStop to the stop after that slot (next + visible rows + 2) and steps next up;
		/// forward steps next down for row 0.
		/// </summary>
		public virtual void QueueShift(float fTime, int numStopsToShift, ReelSpinDirections direction, float fPixelsPerSecond)
		{
			iState = ReelStates.SHIFTING;
			iSpinDirection = direction;
			iStopsToShift = numStopsToShift;
			iShiftedCount = 0;
			int iStripIndex = 0;

			this.fReelSpinStartTime = fTime;		
			
			if (iSpinDirection == ReelSpinDirections.BACKWARDS)
			{
				iStripIndex = HydraUtil.Mod((iNextReelStop + this.iVisibleRowCount + 1), this.iMaxReelStop);
				for ( int i = iVisibleRowCount + 1 ; i < this.slotSymbolTypes.Length; ++i )
				{
					iStripIndex = HydraUtil.Mod(iNextReelStop + i, this.iMaxReelStop);
					CloneSymbolAtPoint(i, iStripIndex);
				}
				
				iFinalReelStop = HydraUtil.Mod(iStripIndex + 1, this.iMaxReelStop);
				this.iNextReelStop = HydraUtil.Mod(iNextReelStop+1, iMaxReelStop);
			}
			else
			{
				for ( int i = this.iVisibleRowCount + 1 ; i < this.slotSymbolTypes.Length; ++i )
				{
					iStripIndex = HydraUtil.Mod(iNextReelStop + i, this.iMaxReelStop);
					CloneSymbolAtPoint(i, iStripIndex);
				}
				this.iNextReelStop --;
				if (this.iNextReelStop < 0)
					this.iNextReelStop = this.iMaxReelStop - 1;
			}
			
			fSpinPixelsPerSecond = fPixelsPerSecond;
		}
		
		public virtual float GetShiftDuration()
		{
			// Milliseconds for the whole shift. For example, with a symbol height of 0.2 at
			// 0.00071 per ms, each stop takes about 282 ms, so 3 stops take about 845 ms.
			return (this.fSlotSymbolHeight / this.fSpinPixelsPerSecond) * this.iStopsToShift;
		}
		
		/// <summary>
		/// Fills one window slot with a fresh clone. Queued temporary symbols win over the strip,
		/// and the old clone is announced as despawned and returned to the pool first.
		/// </summary>
		public virtual void CloneSymbolAtPoint( int row, int stripIndex )
		{
			if ( list_TempSymbols.Count > 0 )
			{
				slotSymbolTypes[row] = list_TempSymbols[0];
				list_TempSymbols.RemoveAt(0);
			}
			else
			{
				slotSymbolTypes[row] = GetSymbolIDAtReelStop( stripIndex );
			}
			
			if(slotSymbols[row] != null)
			{
				pCollectablesManager.OnSymbolDeSpawn( slotSymbols[row].pSymbolInfo );
				slotSymbols[row].ReleaseToPool();
			}
			
			slotSymbols[row] = pListSymbols[slotSymbolTypes[row]].Clone(false);
			slotSymbols[row].SetMidPosition( GetSymbolMidPosition(row) );
			// Like SetSymbolType, the symbol takes its reel and row (a pooled clone comes back at -1).
			slotSymbols[row].SymbolPosition.reel = iSlotReelID;
			slotSymbols[row].SymbolPosition.row = row;
			
			// Finds the visible row i where this strip stop would show once the reel rests at
			// iFinalReelStop (stripIndex - i == final). With final 10, 3 rows and stripIndex 12
			// this is row 2. It stays 255 when no visible row matches.
			int iLandedRow = 255;
			for ( int i = iVisibleRowCount; i > 0; --i )
			{
				int iStop = stripIndex - i;
				if ( iStop < 0 )
				{
					iStop += iMaxReelStop;
				}
				if ( iStop == iFinalReelStop )
				{
					iLandedRow = i;
				}
			}
			if ( iParentReelID == REEL_ID_PARENTLESS )
			{
				slotSymbols[row].SetupSymbolInfo( stripIndex, iReelSetID, iLandedRow, iSlotReelID, 63 );
			}
			else
			{
				slotSymbols[row].SetupSymbolInfo( stripIndex, iReelSetID, iLandedRow, iParentReelID, iSlotReelID );
			}
			
			List<int> list_iSymbolsIdsToSwapTo = null;
			// Same key SetSymbolInformation builds. With final 10 and 3 rows, visible row 0 lands
			// strip stop 11, and 11 - 3 = 8 matches that method's 10 - (3 - 1) = 8.
			int iHydraSymbol = stripIndex-(iVisibleRowCount);
			if ( iHydraSymbol < 0 )
			{
				iHydraSymbol+=iMaxReelStop;
			}
			if ( _dictionary_iSymbolReplacements != null && _dictionary_iSymbolReplacements.TryGetValue( iHydraSymbol, out list_iSymbolsIdsToSwapTo ) )
			{
				// Picks one candidate at random with UnityEngine.Random, not SDRandomSingleton.
				SwapSymbolAnimations( slotSymbols[row], list_iSymbolsIdsToSwapTo[UnityEngine.Random.Range( 0, list_iSymbolsIdsToSwapTo.Count )]);
			}

			// Announced after the symbol info is set up, so the manager sees the final stop, row
			// and IDs.
			pCollectablesManager.OnSymbolSpawn( slotSymbols[row].pSymbolInfo );
		}
		
		public virtual void ShiftSlotSymbols(bool forward)
		{
			// Releases the clone leaving at the far end, moves every slot one place and leaves the
			// entering slot null. The caller must fill it with CloneSymbolAtPoint before any
			// render or shift touches it. The entering slot's type keeps its old value until then.
			if (forward)
			{
				pCollectablesManager.OnSymbolDeSpawn( slotSymbols[slotSymbolTypes.Length - 1].pSymbolInfo );
				slotSymbols[ slotSymbolTypes.Length - 1].ReleaseToPool();
				
				for (int i = slotSymbolTypes.Length - 1; i > 0; i--)
				{
					slotSymbolTypes[i] = slotSymbolTypes[i - 1];
					slotSymbols[i] = slotSymbols[i - 1];
				}
				slotSymbols[0] = null;
			}
			else
			{
				pCollectablesManager.OnSymbolDeSpawn( slotSymbols[ 0 ].pSymbolInfo );
				slotSymbols[0].ReleaseToPool();
				
				for (int i = 0; i < slotSymbolTypes.Length - 1; i++)
				{
					slotSymbolTypes[i] = slotSymbolTypes[i + 1];
					slotSymbols[i] = slotSymbols[i + 1];
				}
				slotSymbols[slotSymbolTypes.Length - 1] = null;
			}
		}
		
	   	// This function returns the mid position of the symbol on the given row.
		public virtual PhantomPoint GetSymbolMidPosition(int row)
		{
			PhantomPoint midPosition = new PhantomPoint(0.0f, 0.0f);
			
			// x is always the clip rect's centre; only y depends on the row.
			midPosition.x = prClipRect.Center().x;
			
			float f_ReelSymbolHeight;
			float fTopOfReel;
			if ( bUsesDirectSymbolSizingOption )
			{
				f_ReelSymbolHeight = pListSymbols[0].GetSymbolHeight() * renderTrans_Symbols.globalScale * renderTrans_Symbols.yScale;
				// Direct sizing centres the window on the clip rect: row r sits at centre + (r -
				// (rows + 1) / 2) * height. With 3 rows, slot 2 is exactly at the centre.
				fTopOfReel = prClipRect.Center().y - ( ( GetNumberOfVisibleRows() + 1 ) * f_ReelSymbolHeight * 0.5f );
			}
			else
			{
				// Otherwise the clip rect height is split into equal rows, and row 0 sits half a
				// row above the rect's top. With rect y 100, height 300 and 3 rows: rows 1 to 3
				// sit at 150, 250 and 350, and the bottom buffer at 450.
				f_ReelSymbolHeight =  prClipRect.h / (float)iVisibleRowCount;
				float fHalfSymbolHeight = f_ReelSymbolHeight / 2.0f;
				fTopOfReel = prClipRect.y - fHalfSymbolHeight;
			}
			midPosition.y = fTopOfReel + row * f_ReelSymbolHeight;
			
			return midPosition;
		}
		
		/// <summary>
		/// Sets the render transform applied to symbols in this reel.
		/// </summary>
		/// <param name='trans'>
		/// RenderTransform to apply
		/// </param>
		public virtual void SetRenderTransformOnSymbols(RenderTransform trans)
		{
			// ApplyReelScale later writes globalScale into whichever transform is held here.
			renderTrans_Symbols = trans;
		}
		
		public virtual void SetMinimumScalePosition( PhantomPoint pPoint_Mid )
		{
			// You may override this if you want two reels to scale to a
			//   point on one reel.
			pPoint_CenterPointMinPos = pPoint_Mid;
		}
		
		public virtual void Render()
		{
			// Two full passes, so every second-layer symbol draws over every first-layer one
			// across the whole reel.
			RenderSymbols(false);
			RenderSymbols(true);
		}

		public virtual void RenderSymbols(bool bSecondLayer)
		{
			if (this.iFadeState == ReelFadeStates.INVISIBLE)
				return;

			// Clipping
			int firstRow = 0;
			// Starts from the unscaled stored rect. When the transform is scaled and tying is on,
			// it scales that rect about pPoint_CenterPointMinPos: global scale first, then x and
			// y.
			PhantomRect pRectToRenderIn = bSecondLayer ? this.prSecondLayerClipRect_Stored : this.prClipRect_Stored;
			if(renderTrans_Symbols.globalScale != 1.0f ||
					renderTrans_Symbols.xScale != 1.0f ||
					renderTrans_Symbols.yScale != 1.0f)
			{
				if(bIsClipRectTiedToGlobalScale)
				{
					pRectToRenderIn = PhantomUtil.GetGlobalScaledRect(pRectToRenderIn, pPoint_CenterPointMinPos, renderTrans_Symbols.globalScale);
				
					if(renderTrans_Symbols.xScale != 1.0f)
					{
						pRectToRenderIn = PhantomUtil.GetXScaledRect(pRectToRenderIn, pPoint_CenterPointMinPos, renderTrans_Symbols.xScale);
					
					}
					if(renderTrans_Symbols.yScale != 1.0f)
					{
						pRectToRenderIn = PhantomUtil.GetYScaledRect(pRectToRenderIn, pPoint_CenterPointMinPos, renderTrans_Symbols.yScale);
					}
				}
			}
			
			if (_bClipReel)
			{
				DrawUtils.AddClipRect(pRectToRenderIn);
			}
			
			// The derived rect is kept, so GetClipRect and GetSymbolMidPosition see the rect from
			// the latest pass.
			if( bSecondLayer )
				this.prSecondLayerClipRect = pRectToRenderIn;
			else
				this.prClipRect = pRectToRenderIn;
			
			if (bRenderSymbolsTopDown)
			{
				for ( firstRow = GetFirstRenderedRow(); firstRow < GetLastRenderedRow(); ++firstRow )
				{
					RenderSymbol( bSecondLayer, firstRow );
				}
			}
			else
			{
				for ( firstRow = GetLastRenderedRow()-1; firstRow >= GetFirstRenderedRow(); --firstRow )
				{
					RenderSymbol( bSecondLayer, firstRow );
				}
			}
			
			if (_bClipReel)
			{
				DrawUtils.RemoveLastClipRectAdded();
			}
		}

		protected virtual void RenderSymbol( bool bSecondLayer, int row )
		{
			// Each pass draws only symbols of its own layer.
			if( slotSymbols[row].DoesSymbolRenderOnSecondLayer() != bSecondLayer )
			   return;

			float pos_x = 0;
			float pos_y = 0;
			RenderTransform trans = renderTrans_Symbols;

			if (!bFadingControlledByRenderTransform)
			{
				if (iFadeState == ReelFadeStates.FADE_IN)
				{
					// 250 ms into a 1000 ms fade-in gives alpha 0.25. The clamp below keeps late
					// or early frames within 0..1.
					trans.color.a = ((PhantomUtil.PhantomGetTimeMS() - fFadeTimer) / fFadeLength);
				}
				else if (iFadeState == ReelFadeStates.FADE_OUT)
				{
					trans.color.a = 1 - ((PhantomUtil.PhantomGetTimeMS() - fFadeTimer) / fFadeLength);
				}
				else
				{
					trans.color.a = 1.0f;
				}
			
				if (trans.color.a > 1)
					trans.color.a = 1;
				else if (trans.color.a < 0)
					trans.color.a = 0;
			}
		
			PhantomPoint symMid = GetSymbolMidPosition(row);
			pos_x = symMid.x;
			// The shared offset moves every row together between window shifts.
			pos_y = symMid.y + fCurrentYOffset;
			
			// prob don't need this but doing this for safety
			slotSymbols[row].SetMidPosition( new PhantomPoint( pos_x, pos_y ) );
			slotSymbols[row].Draw( trans);
		}
		
		public void EndAllSymbolActions()
		{
			// Touches every slot, buffers included, so all slots must hold a clone.
			for (int i = 0; i < slotSymbols.Length; ++i)
			{
				slotSymbols[i].EndAllActions();
			}
		}
		
		/// <summary>Function used to get the current rectangular space this
		/// reel may draw to.</summary>
		public PhantomRect GetClipRect()
		{
			return this.prClipRect;
		}
		
		public PhantomRect GetSecondaryClipRect()
		{
			return this.prSecondLayerClipRect;
		}
		
		/// <summary>
		/// Sets only the stored rect. RenderSymbols derives the live secondary rect from it on the
		/// next pass.
		/// </summary>
		public void SetSecondaryClipRect(PhantomRect pRect)
		{
			this.prSecondLayerClipRect_Stored = pRect;
		}
		
		/// <summary>
		/// Like Stop, but also sets bDoingSkillStop, so later Stop calls are ignored until the next
		/// spin.
		/// </summary>
		public virtual void DoSkillStop(float fDelay)
		{
			bDoingSkillStop = true;
			bOKToStopSpinning = true;
			fReelSpinStartTime = PhantomUtil.PhantomGetTimeMS();
			fReelSpinEndTime = fReelSpinStartTime + fDelay;
			bHasMadeReelAdjustment = false;
		}

		public virtual bool OkayToDoSkillStop()
		{
			bool ret = false;
			// Allowed only while actually SPINNING and with no forced temporary symbols still
			// queued.
			if (iState == ReelStates.SPINNING && list_TempSymbols.Count == 0)
			{
				ret = true;
			}
			
			return ret;
		}	
		
		public void AttachOnBounceFinishedDelegate(DelegateOnBounceFinished delegateMethod)
		{
			onBounceFinished = delegateMethod;
		}
		
		public virtual void OnBounceFinished(int iReelID)
		{
			if(onBounceFinished != null)
				onBounceFinished(iReelID);
		}
		
		public void AttachHandleReelLandedEventDelegate(DelegateHandleReelLandedEvent delegateMethod)
		{
			handleReelLandedEvent = delegateMethod;
		}
		
		/// <summary>Function used to call the delegate HandleReelLandedEvent, which basically
		/// calls the setup results at the set reel stop. Used with Hydra when multiple
		/// reels use one go.setup_results event, since not all reel stops are computed
		/// at once.</summary>
		protected virtual void HandleReelLandedEvent(int iReelID)
		{
			// Positions are refreshed before the delegate runs, so handlers see each clone's reel
			// and window slot as its row.
			AssignSymbolPositionsToSymbols();
			
			if (handleReelLandedEvent != null)
				handleReelLandedEvent(iReelID);			
			
			if ( m_pSampleReelStop != null )
			{
				m_pSampleReelStop.Play();
			}
		}
		
		/// <summary>
		/// Only refreshes positions; it plays no sound and calls no delegate.
		/// </summary>
		public void InstaSpinHandleReelLandedEvent( int iReel )
		{
			AssignSymbolPositionsToSymbols();
		}

		private void AssignSymbolPositionsToSymbols()
		{
			// Covers every slot including the buffers; the row stored is the window slot index,
			// where 0 is the top buffer.
			for (int i = 0; i < this.slotSymbols.Length; ++i)
			{
				SlotSymbolPosition symbolPosition = slotSymbols[i].SymbolPosition;
				symbolPosition.reel = iSlotReelID;
				symbolPosition.row = i;
			}
		}

		private int GetCheatReelStop()
		{
			// Wraps the stored cheat stop into the current strip's range with HydraUtil.Mod.
			return HydraUtil.Mod( this.iCheatReelStop, this.iMaxReelStop );
		}
		
		public virtual void SetReelToCheat( int cheatedReelStop )
		{
			this.bCheatNextSpin = true;
			this.iCheatReelStop = cheatedReelStop;
		}
		
		public virtual HydraSymbol GetHydraSymbolOnRow( int row )
		{
			// Maps the clone in that window slot back to its template through the clone's index.
			return this.pListSymbols[GetReelSymbol(row).GetIndex()];
		}

		public void SetReelStopSound( PhantomSample pSample )
		{
			m_pSampleReelStop = pSample;
		}
		
		public void SetReelSlowDownSound( PhantomSample pSample )
		{
			m_pSampleReelSlowDown = pSample;
		}
		
		/// <summary>
		/// Returns a random reel stop position on the reel
		/// </summary>
		/// <returns></returns>
		public int GetRandomReelStop()
		{
			return SDRandomSingleton.Instance.IntRange(0, this.GetNumberOfStops());
		}
		
		/// <summary>
		/// Collects every stop that shows the symbol in any visible row. If there are none, it
		/// falls back to a uniformly random stop; without a symbol (-1) any stop is wanted.
		/// </summary>
		public int GetRandomReelStopForDesiredLandingSymbol(int iDesiredSymbol = -1)
		{
			if (iDesiredSymbol < 0)
			{
				return GetRandomReelStop();
			}
			PhantomArrayList<int> pListPossibleStops = new PhantomArrayList<int>();
			int iRet = -1;
			for (int j = 0; j < this.GetNumberOfStops(); ++j)
			{
				// Stop j qualifies if the symbol is in any of the visible rows it would show,
				// which are strip indices j + 1 to j + visible rows.
				if (SymbolLandsGivenReelStop(j, iDesiredSymbol))
				{
					pListPossibleStops.Add(j);
				}
			}
			
			int randIdx = -1;
			int numPossibleStops = pListPossibleStops.Size();
			if (numPossibleStops > 0)
			{
				randIdx = SDRandomSingleton.Instance.IntRange(0, numPossibleStops);
				iRet = pListPossibleStops.At(randIdx);
			}
			else
			{
				iRet = GetRandomReelStop();
			}
			
			return iRet;
		}
		
		public int GetRandomReelStopForDesiredLandingSymbolInPosition(int iDesiredSymbol, int iRow)
		{
			// iRow counts like window slots, so the visible rows are 1 to iVisibleRowCount. With
			// no matching stop it falls back to any random stop.
			PhantomArrayList<int> pListPossibleStops = GetPossibleReelStopsForDesiredLandingSymbolInPosition( iDesiredSymbol, iRow );
			int iRet = -1;
			
			int randIdx = -1;
			int numPossibleStops = pListPossibleStops.Size();
			if (numPossibleStops > 0)
			{
				randIdx = SDRandomSingleton.Instance.IntRange(0, numPossibleStops);
				iRet = pListPossibleStops.At(randIdx);
			}
			else
			{
				iRet = GetRandomReelStop();
			}
			
			return iRet;
		}
		
		public PhantomArrayList<int> GetPossibleReelStopsForDesiredLandingSymbolInPosition(int iDesiredSymbol, int iRow)
		{
			PhantomArrayList<int> pListPossibleStops = new PhantomArrayList<int>();
			for (int j = 0; j < this.GetNumberOfStops(); ++j)
			{
				if (SymbolLandsGivenReelStopInPosition(j, iRow,  iDesiredSymbol))
				{
					pListPossibleStops.Add(j);
				}
			}
			
			return pListPossibleStops;
		}
		
	 	public bool SymbolLandsGivenReelStop(int reelStop, int iDesiredSymbol)
		{
			bool retVal = false;
			// Checks every visible row without stopping early. With 20 stops, stop 18 and 3 rows
			// it reads stops 19, 0 and 1.
			for (int i = 1; i <= GetNumberOfVisibleRows(); ++i)
			{
				int curReelIndex = i + reelStop;;
				curReelIndex = HydraUtil.Mod(curReelIndex, GetNumberOfStops());
				if (GetSymbolIDAtReelStop(curReelIndex) == iDesiredSymbol)
				{
					retVal = true;
				}

			}
			return retVal;
		}
		
		public bool SymbolLandsGivenReelStopInPosition(int reelStop, int iRow, int iDesiredSymbol)
		{
			bool retVal = false;

			// Checks the single strip index reelStop + iRow, wrapped into the strip.
			int curReelIndex = iRow + reelStop;
			curReelIndex = HydraUtil.Mod(curReelIndex, GetNumberOfStops());
			if (GetSymbolIDAtReelStop(curReelIndex) == iDesiredSymbol)
			{
				retVal = true;
			}

			return retVal;
		}
		
		public virtual void SetReelLocked( bool bLocked = true )
		{
			bIsLockedReel = bLocked;
		}
		
		public virtual bool GetIsReelLocked()
		{
			return bIsLockedReel;
		}
		
		/// <summary>
		/// Sets the clip rect tied to the global scale of the reel. 
		/// True by default, because ideally, you would want your
		/// clip rect to scale proporionally to the reel and determine
		/// where to cut off symbols.
		/// 
		/// Hydra systems can tie multiple reels together, so
		/// if we want the second reel to scale to be the size of the first reel
		/// we may not want to tie the second clip rect to the global scale
		/// of the reel. 
		/// </summary>
		public virtual void SetClipRectTiedToGlobalScale(bool bIsTied)
		{
			bIsClipRectTiedToGlobalScale = bIsTied;
		}
		
		public virtual void InitSubreelCountForAnalytics( int iSetID, HydraSlotAnalytics pAnalytics )
		{
			// A plain reel reports exactly one subreel for itself.
			pAnalytics.InitSubreelCountForReelAtSetID( iSetID, iSlotReelID, 1 );
		}
		
		public virtual void RecordSlotAnalyticsThisSpin( int iSetID, int iReelID, HydraSlotAnalytics pAnalytics )
		{
			SetReelStopIndexForAnalytics( iSetID, iReelID, 0, pAnalytics );
		}
		
		public void SetReelStopIndexForAnalytics( int iSetID, int iReelID, int iSubReelID, HydraSlotAnalytics pAnalytics )
		{
			// Reports iFinalReelStop, the target of the spin, as this spin's stop.
			pAnalytics.SetReelstopIndexThisSpin( iSetID, iReelID, iSubReelID, iFinalReelStop );
		}
		
		/// <summary>
		/// Sets the windup duration divisor. Default num is 3, which
		/// means one third of the windup rise divisor, so you
		/// have a quick acceleration of the reels into a standard
		/// spin and a slower, more constant spin.
		/// </summary>
		/// <param name='fDurationDivisor'>
		/// Duration divisor, default is 3. (1/3)
		/// </param>
		public void SetWindupDurationDivisor(float fDurationDivisor)
		{
			fWindupDurationDivisor = fDurationDivisor;
		}
		
		/// <summary>
		/// Sets the pullback divisor amount. Default number is 2, which means half of
		/// the height of one symbol on a reel.
		/// </summary>
		/// <param name='fRiseDivisor'>
		/// F rise divisor, default is 2 (1/2)
		/// </param>
		public void SetWindupRiseDivisor(float fRiseDivisor)
		{
			fWindupRiseDivisor = fRiseDivisor;
		}

		/// <summary>
		/// Sets both the live and the stored rect. ApplyReelScale calls it on every scale update.
		/// </summary>
		public void SetClipRect(PhantomRect pRectIn)
		{
			prClipRect = pRectIn;
			prClipRect_Stored = pRectIn;
		}
		
		public int GetSymbolImageIndexOffReelStrip( int row )
		{
			// Adding the stop count before Mod keeps the argument non-negative for negative rows.
			// With final 18, row 3 and 20 stops: 41 mod 20 = 1.
			return iReelStrip[ HydraUtil.Mod( iFinalReelStop + row + GetNumberOfStops(), GetNumberOfStops() ) ];
		}
		
		public int GetSymbolImageIndex( int row )
		{
			// While the reel is still moving it reports the symbol that will land in the row, read
			// from the strip at iFinalReelStop. After landing it reports the clone actually in the
			// slot.
			if ( !IsDoneSpinning() )
			{
				int iSymbol = GetSymbolImageIndexOffReelStrip( row );
				
				return iSymbol;
			}
			
			return GetReelSymbol( row ).GetIndex();
		}
		
		/* Goal is to render the correct symbolType in the same row as on the visible reel.
		 * Used primarily for combining Expansion Symbols and has to be accurate whether
		 * the symbols are spinning or not. The symbols don't actually move, the
		 * stop position index changes, which causes the symbols to be replaced in "spinning"
		 * reels. If you want to know what index a symbol is on the reel strip, call
		 * iReelStrip. This function gets you the correct prob table value (if this is
		 * a prob table reel), equal to the row chosen. In order to figure out the symbol that would
		 * have been chosen to render where, you must call GetSymbolImageIndex, which gets that index
		 * specifically.
		 */
		public int GetSymbolRowOnReel(int symbolType)
		{
			bool bFound = false;
			int i;
			int iRowFound = -1;
			// Returns the first visible row (slot index 1 to iVisibleRowCount) showing the type,
			// or -1 when none does.
			for (i = 1; !bFound && i <= this.iVisibleRowCount; ++i)
			{
				if (symbolType == GetSymbolImageIndex(i) )
				{
					bFound = true;
					iRowFound = i;
				}
			}
			
			return iRowFound;
		}
		
		public int GetSlotReelID()
		{
			return iSlotReelID;
		}
		
		public void SetDoesAdjustReelStops(bool bAdjust)
		{
			_bDoesAdjustReelStops = bAdjust;
		}
			
		public void AddTemporarySymbolToList( int iSymbolToAdd )
		{
			// Consumed first-in, first-out by the next CloneSymbolAtPoint calls, whichever row
			// they fill.
			list_TempSymbols.Add( iSymbolToAdd );
		}
		
		/// <summary>
		/// Records the set and parent IDs, builds the RSUID (the reel's own ID takes the parent
		/// slot when parentless), and takes both the manager and its filter. The filter gates
		/// iState notifications.
		/// </summary>
		public virtual void SetupReelForCollectables( ISGSlotCollectablesManager collectablesManager, int iSetID, int iParentReelID = -1 )
		{
			this.iReelSetID = iSetID;
			this.iParentReelID = iParentReelID;
			
			if ( iParentReelID == REEL_ID_PARENTLESS )
			{
				iRSUID = SymbolInfo.MakeRSUID( iReelSetID, iSlotReelID, 255 );
			}
			else
			{
				iRSUID = SymbolInfo.MakeRSUID( iReelSetID, iParentReelID, iSlotReelID );
			}
			
			pCollectablesManager = collectablesManager;
			pCollectablesFilter = collectablesManager.filterTableChecker;
		}
		
		/// <summary>
		/// Returns a copy of the current SymbolInfos.
		/// </summary>
		public virtual SymbolInfo[] GetVisableSymbolInfos()
		{
			// One entry per visible row; slot row + 1 skips the top buffer.
			SymbolInfo[] ret = new SymbolInfo[iVisibleRowCount];
			for ( int row = 0; row < iVisibleRowCount; ++row )
			{
				ret[row] = slotSymbols[row+1].pSymbolInfo;
			}
			return ret;
		}
		
		public virtual void AddOnSymbolsChangedNotify( Action<int, HydraSymbol, HydraSymbol> notify )
		{
			symbolsHaveChangedNotify = notify;
		}
		
		public void SetRenderSymbolsOrder( bool bTopDown )
		{
			bRenderSymbolsTopDown = bTopDown;
		}
		
		private int GetFirstRenderedRow()
		{
			// Without constraint, rendering starts at the top buffer slot.
			if ( bConstrainRendering )
			{
				return iFirstRenderedRow;
			}
			return 0;
		}
		
		private int GetLastRenderedRow()
		{
			if ( bConstrainRendering )
			{
				// Exclusive bound for the render loops; the + 1 makes iLastRenderedRow inclusive.
				return iLastRenderedRow + 1;
			}
			return this.slotSymbolTypes.Length;
		}
		
		#region reel scaling
		// Essentially, these should scale the symbols and the clip rects
		private PhantomSprite _sprite_ScaleInterpolator;
		/// <summary>
		/// Clip rects captured at Init. Every scale is applied to these, never to the current
		/// rects, so scales do not compound.
		/// </summary>
		private PhantomRect _rect_InitialRect;
		private PhantomRect _rect_StartingScaleRect;
		private PhantomRect _rect_EndingScaleRect;
		private PhantomRect _rect_InitialSecondaryRect;
		private PhantomRect _rect_StartingScaleSecondaryRect;
		private PhantomRect _rect_EndingScaleSecondaryRect;
		/// <summary>
		/// Three parallel queues with one entry per queued scale animation; their heads describe
		/// the animation in progress.
		/// </summary>
		private Queue<PhantomPoint> _points_StartingScaleQueue;
		private Queue<PhantomPoint> _points_EndingScaleQueue;
		private Queue<PhantomPoint> _points_ScaleOriginPointQueue;
		
		private void InitReelScaleVariables()
		{
			_sprite_ScaleInterpolator = new PhantomSprite();
			_rect_InitialRect = prClipRect;
			_rect_StartingScaleRect = prClipRect;
			_rect_EndingScaleRect = prClipRect;
			_rect_InitialSecondaryRect = prSecondLayerClipRect;
			_rect_StartingScaleSecondaryRect = prSecondLayerClipRect;
			_rect_EndingScaleSecondaryRect = prSecondLayerClipRect;
			_points_StartingScaleQueue = new Queue<PhantomPoint>();
			_points_EndingScaleQueue = new Queue<PhantomPoint>();
			_points_ScaleOriginPointQueue = new Queue<PhantomPoint>();
		}
		
		public void QueueReelScale(float fTime, float fStartXScale, float fStartYScale, 
									float fEndXScale, float fEndYScale, 
										PhantomPoint point_ScaleOriginPoint, float fDuration)
		{
			// The interpolator's scale animation supplies the timing; the matching points queued
			// below supply the start and end scales and the origin.
			_sprite_ScaleInterpolator.QueueScale(fTime, 0f, 1f, fDuration);
			_points_StartingScaleQueue.Enqueue(new PhantomPoint(fStartXScale, fStartYScale));
			_points_EndingScaleQueue.Enqueue(new PhantomPoint(fEndXScale, fEndYScale));
			_points_ScaleOriginPointQueue.Enqueue(point_ScaleOriginPoint);
		}
		
		public void SetReelScale(float fEndXScale, float fEndYScale, PhantomPoint point_ScaleCenter)
		{
			// Start and end rects are both set to the target, and the factor is set to 1, so the
			// scale applies at once.
			_rect_StartingScaleRect = GetScaledRect(_rect_InitialRect, fEndXScale, fEndYScale, point_ScaleCenter);
			_rect_EndingScaleRect = GetScaledRect(_rect_InitialRect, fEndXScale, fEndYScale, point_ScaleCenter);
			_rect_StartingScaleSecondaryRect = GetScaledRect(_rect_InitialSecondaryRect, fEndXScale, fEndYScale, point_ScaleCenter);
			_rect_EndingScaleSecondaryRect = GetScaledRect(_rect_InitialSecondaryRect, fEndXScale, fEndYScale, point_ScaleCenter);
			_sprite_ScaleInterpolator.SetScale(1f);
			ClearScaleQueue();
			ApplyReelScale();
			
			// Left as the sole head entry. UpdateReelScale drops it when the next queued animation
			// starts, because it only dequeues while more than one entry remains.
			_points_StartingScaleQueue.Enqueue(new PhantomPoint(fEndXScale, fEndYScale));
			_points_EndingScaleQueue.Enqueue(new PhantomPoint(fEndXScale, fEndYScale));
			_points_ScaleOriginPointQueue.Enqueue(point_ScaleCenter);
		}
		
		/// <summary>
		/// The current rects are left alone, so the reel keeps its present scale until a new one is
		/// set.
		/// </summary>
		public void ClearScaleQueue()
		{
			_sprite_ScaleInterpolator.ClearActionsQueue();
			_sprite_ScaleInterpolator.SetScale(1f);
			_points_StartingScaleQueue.Clear();
			_points_EndingScaleQueue.Clear();
			_points_ScaleOriginPointQueue.Clear();
		}
		
		public PhantomPoint GetCurrentScale()
		{
			// Ratio of the current clip rect to the initial one: a width of 150 against 300 gives
			// 0.5.
			float fXScale = prClipRect.w / _rect_InitialRect.w;
			float fYScale = prClipRect.h / _rect_InitialRect.h;
			return new PhantomPoint(fXScale, fYScale);
		}
		
		/// <summary>
		/// Jumps to the end of the running animation by forcing the factor to 1 and dropping
		/// pending interpolator actions. The point queues are kept.
		/// </summary>
		public void FinishReelScale()
		{
			_sprite_ScaleInterpolator.ClearActionsQueue();
			_sprite_ScaleInterpolator.SetScale(1f);
			ApplyReelScale();
		}
		
		private PhantomRect GetScaledRect(PhantomRect rect_RectToScale, 
										float fXScale, float fYScale, 
											PhantomPoint point_ScaleOriginPoint)
		{
			// Three corners are scaled about the origin. Width comes from the scaled top edge and
			// height from the scaled left edge.
			PhantomPoint point_TopLeft = new PhantomPoint(rect_RectToScale.x, 
															rect_RectToScale.y);
			PhantomPoint point_TopRight = new PhantomPoint(rect_RectToScale.x + rect_RectToScale.w, 
															rect_RectToScale.y);
			PhantomPoint point_BottomLeft = new PhantomPoint(rect_RectToScale.x, 
															rect_RectToScale.y + rect_RectToScale.h);
			
			PhantomPoint point_ScalledTopLeft = GetScaledPoint(point_TopLeft, 
																point_ScaleOriginPoint, 
																	fXScale, fYScale);
			PhantomPoint point_ScalledTopRight = GetScaledPoint(point_TopRight, 
																point_ScaleOriginPoint, 
																	fXScale, fYScale);
			PhantomPoint point_ScalledBottomLeft = GetScaledPoint(point_BottomLeft, 
																point_ScaleOriginPoint, 
																	fXScale, fYScale);
			
			PhantomRect rect_ScaledRect = new PhantomRect(point_ScalledTopLeft.x, 
															point_ScalledTopLeft.y, 
																point_ScalledTopRight.x - point_ScalledTopLeft.x, 
																	point_ScalledBottomLeft.y - point_ScalledTopLeft.y);
			
			return rect_ScaledRect;
		}
		
		private void UpdateReelScale()
		{
			// Does nothing when no interpolator action is pending.
			if(_sprite_ScaleInterpolator.ActionsComplete())
				return;
			
			// A factor of exactly 1 with actions pending means one animation has ended or the
			// first has not begun. The previous head is dropped if another follows, the start and
			// end rects are built from the new head, and the factor is reset to 0.
			if(_sprite_ScaleInterpolator.GetScale() == 1f && 
				!_sprite_ScaleInterpolator.ActionsComplete())
			{
				if(_points_StartingScaleQueue.Count > 1)
				{
					_points_StartingScaleQueue.Dequeue();
					_points_EndingScaleQueue.Dequeue();
					_points_ScaleOriginPointQueue.Dequeue();
				}
				PhantomPoint point_StartingScale = _points_StartingScaleQueue.Peek();
				PhantomPoint point_EndingScale = _points_EndingScaleQueue.Peek();
				PhantomPoint point_ScaleOriginPoint = _points_ScaleOriginPointQueue.Peek();
				_rect_StartingScaleRect = GetScaledRect(_rect_InitialRect, 
															point_StartingScale.x, point_StartingScale.y,
																point_ScaleOriginPoint);
				_rect_EndingScaleRect = GetScaledRect(_rect_InitialRect, 
														point_EndingScale.x, point_EndingScale.y,
															point_ScaleOriginPoint);
				_rect_StartingScaleSecondaryRect = GetScaledRect(_rect_InitialSecondaryRect, 
																	point_StartingScale.x, point_StartingScale.y,
																		point_ScaleOriginPoint);
				_rect_EndingScaleSecondaryRect = GetScaledRect(_rect_InitialSecondaryRect, 
																point_EndingScale.x, point_EndingScale.y,
																	point_ScaleOriginPoint);
				_sprite_ScaleInterpolator.SetScale(0f);
			}
			_sprite_ScaleInterpolator.Update();
			ApplyReelScale();
		}
		
		private void ApplyReelScale()
		{
			PhantomRect rect_ScaledReel = HydraUtil.GetInterpolatedRectangle(_rect_StartingScaleRect, 
																				_rect_EndingScaleRect, 
																					_sprite_ScaleInterpolator.GetScale());
			PhantomRect rect_ScaledSecondaryReel = HydraUtil.GetInterpolatedRectangle(_rect_StartingScaleSecondaryRect, 
																						_rect_EndingScaleSecondaryRect, 
																						_sprite_ScaleInterpolator.GetScale());
			// Needs the top slot to hold a clone. Its unscaled height sets the ratio below.
			float fCurrentSymbolHeight = slotSymbols[0].GetSymbolHeight();
			float fCurrentClippedRectHeight = rect_ScaledReel.h / iVisibleRowCount;
			// Each visible row takes an equal share of the scaled rect. A 300-high rect with 3
			// rows gives 100, and a clone 120 high then draws at globalScale 100 / 120 ≈ 0.83.
			fSlotSymbolHeight = fCurrentClippedRectHeight;
			
			SetClipRect(rect_ScaledReel);
			SetSecondaryClipRect(rect_ScaledSecondaryReel);
			// RenderSymbols scales clip rects about the initial rect's centre.
			SetMinimumScalePosition(_rect_InitialRect.Center());
			renderTrans_Symbols.globalScale = fCurrentClippedRectHeight / fCurrentSymbolHeight;
		}
		
		private PhantomPoint GetScaledPoint(PhantomPoint point_Starting, PhantomPoint point_ScaleOrigin, float fXScale, float fYScale)
		{
			// Scales the offset from the origin per axis: point (10, 20) about (0, 0) with scales
			// 2 and 1 becomes (20, 20).
			float fPointAdjustedX = point_Starting.x - point_ScaleOrigin.x;
			float fPointAdjustedY = point_Starting.y - point_ScaleOrigin.y;
			float fPointScaledX = fPointAdjustedX * fXScale;
			float fPointScaledY = fPointAdjustedY * fYScale;
			return new PhantomPoint(fPointScaledX + point_ScaleOrigin.x, 
									fPointScaledY + point_ScaleOrigin.y);
		}
		
		#endregion
		#region collectables

		public static uint GetUniqueSymbolLocationHash(int iReel, int iRow, int iReelSet = 0, int iSubReel = 0)
		{
			// Packs the set, reel, row and subreel into bits starting at 4, 10, 19 and 27, with
			// sign flags in bits 0 to 3. Reel 2, row 1 gives (2 << 10) | (1 << 19) = 2048 + 524288
			// = 526336.
			return GetAdjustedValueHash( iReelSet, 4, 0 ) | GetAdjustedValueHash( iReel, 10, 1 ) | GetAdjustedValueHash( iRow, 19, 2 ) | GetAdjustedValueHash( iSubReel, 27, 3 );
		}

		public static uint GetAdjustedValueHash( int iValue, int iValueOffset, int iNegOffset )
		{
			// A negative value stores its magnitude and sets flag bit iNegOffset: -3 at offset 10
			// with flag 1 gives 3072 | 2 = 3074.
			return (uint)( iValue < 0 ? ( System.Math.Abs( iValue ) << iValueOffset ) | ( 1 << iNegOffset ) : ( iValue << iValueOffset ) );
		}

		public void SetSymbolInformation( InterpreterSymbolData symbolData, List<int> list_iSymbolsIdsToReplaceWith )
		{
			if ( _dictionary_iSymbolReplacements == null )
			{
				_dictionary_iSymbolReplacements = new Dictionary<int, List<int>>();
			}

			// Strip stop whose clone lands in symbolData's row, keyed as CloneSymbolAtPoint looks
			// it up. With final 10, 3 rows and row 0 the key is 10 - (3 - 1) = 8.
			int iHydraSymbol = iFinalReelStop - ( ( iVisibleRowCount ) - ( symbolData.Row + 1 ) );
			if ( iHydraSymbol < 0 )
			{
				iHydraSymbol+=iMaxReelStop;
			}
			// The first list registered for a stop wins until SpinReel clears the dictionary. Only
			// clones made after this call use it.
			if ( !_dictionary_iSymbolReplacements.ContainsKey( iHydraSymbol ) )
			{
				_dictionary_iSymbolReplacements.Add( iHydraSymbol, list_iSymbolsIdsToReplaceWith );
			}
		}

		private void SwapSymbolAnimations( HydraSymbol symbol_ToReplace, int iSymbolIdToReplaceWith )
		{
			// A null symbol is ignored. Otherwise the symbol gets a clone of the chosen template's
			// current animation and is marked dirty so it redraws.
			if ( symbol_ToReplace != null )
			{
				ISymbolAnimation animation = pListSymbols[iSymbolIdToReplaceWith].GetCurrentGraphicalInformation().Clone(null);
				symbol_ToReplace.SetSymbolAnimation( animation );
				symbol_ToReplace.SetSymbolAsDirty();
			}
		}
		#endregion
	}
}
