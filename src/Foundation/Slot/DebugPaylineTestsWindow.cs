/*
 * Runs payline tests for a slot game from a small IMGUI debug window used alongside the cheat
 * menu. Update copies symbol and slot settings from CheatWindow on every call, and Draw shows the
 * window when it is visible. Each test builds five 10-stop reels of one filler symbol, with the
 * pay symbol placed on the payline's row in each reel. It also builds a paytable in which only
 * that symbol pays. It then broadcasts the reels, a stop cheat and a spin request. The automatic
 * run needs Init first, which creates the timer and subscribes to READY_FOR_NEW_SPIN, and it tests
 * one payline per ready event until Increment reports the last one.
 */
using System;
using UnityEngine;
using Com.Scurrilous.Circular;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// This class manages a simple window to be used in tandem with cheat menu.
	/// I handles payline testing functionality only.
	/// </summary>
	public static class DebugPaylineTestsWindow
	{
		#region Constants

		/// <summary>
		/// Sets the number of reels built, the number of paytable columns and how many reels
		/// VerifyPaylineShape compares.
		/// </summary>
		private const int NUM_OF_REELS = 5;

		/// <summary>
		/// Sets the paytable row count, so the chosen pay symbol must be below 64 or
		/// CreateSymbolPays throws.
		/// </summary>
		private const int MAX_SYMBOL_COUNT = 64;

		// Other constants.
		private const int LONGEST_PAYLINE_COUNT = 5; 

		#endregion

		#region Private Member Variables

		// GUI LAYOUT //////////
		private static int sh;					// Screen height
		private static int sw;					// Screen width
		private static int wh;					// window height
		private static int ww;					// window width
		private static int cx;					// x roe col spacing
		private static int cy;					// y row spacing
		private static int cwidth;				// row column width
		private static int cheight;				// column height

		private	static Rect rectMainWindow;
		private	static Rect rectHideButton;
		private static Rect rectPrevPaylineButton;
		private static Rect rectCurrentPaylineLabel;
		private static Rect rectNextPaylineButton;
		private static Rect rectTestPaylineButton;
		private static Rect rectRunAllPaylineTestsButton;
		private static Rect rectIncreaseSymbolOffsetButton;
		private static Rect rectOffsetSymbolLabel;

		/// <summary>
		/// Replaced by the configured warning popup in HandleInitialPopup during Init.
		/// </summary>
		private static PhantomUnityPopup popupWarning = new PhantomUnityPopup();

		// Class variables 
		private static bool m_visible = false; // Is the window visible.
		/// <summary>
		/// Makes the first Update choose the initial pay symbol only after the CheatWindow values
		/// have been read into the fields below.
		/// </summary>
		private static bool m_oneTimeUpdateCalled = false;
		/// <summary>
		/// Set by HandleReadyForNewSpinEvent and cleared before each automatic test, so each test
		/// waits for the game to report it can spin again.
		/// </summary>
		private static bool m_readyToSpin = false;

		private static int m_currentPayline	= 0;
		/// <summary>
		/// Raised by the "Change Pay Symbol" button and used as the starting point of the
		/// pay-symbol search in every test.
		/// </summary>
		private static int m_startingOffsetSymbol = 0;
		/// <summary>
		/// Holds the symbol shown in the window's label; RunSinglePaylineTest computes its own pay
		/// symbol from m_startingOffsetSymbol.
		/// </summary>
		private static int m_symbolUsedInPayline = 0;

		private static bool m_runningAllPaylineTests = false;

		private static int m_symbolCount	= 0;
		private static int m_lastSymbol		= 0;
		/// <summary>
		/// Together with m_lastSymbol, gives the lower bound of the symbol range searched by
		/// FindNonSpecialSymbol.
		/// </summary>
		private static int m_firstSymbol	= 0;

		/// <summary>
		/// Created in Init, so Update must not run an automatic test before Init.
		/// </summary>
		private static PhantomSimpleTimer m_timerBetweenTestCases;

		private static PaylineShape[] m_expectedPaylineShapes = null;

		/// <summary>
		/// Used as the stop cheat for every slot type except the two money-burst types.
		/// </summary>
		private static readonly int[] STOPS5 = new int[5];

		// 3x4 with holes
		private static readonly int[] STOPS7 = new int[7] { 0, 0, 1, 1, 0, 0, 0 };

		// Used when filtering special symbols.
		private static int m_bonusSymbol	= CheatWindow.DEFAULT_BONUS_SYMBOL;
		private static int m_wildSymbol		= CheatWindow.DEFAULT_WILD_SYMBOL;
		private static int m_scatterSymbol	= CheatWindow.DEFAULT_SCATTER_SYMBOL;
		private static int m_freespinSymbol	= CheatWindow.DEFAULT_FREESPIN_SYMBOL;
		private static SlotTypes m_slotType = CheatWindow.DEFAULT_SLOT_TYPE;
		private static int m_numberOfPaylines = CheatWindow.DEFAULT_NUMBER_OF_PAYLINES;

		#endregion

		#region Public Methods

		// To be called once when the game loads.
		public static void Init()
		{
			// On a 1920x1080 screen this gives wh=540, ww=640, cheight=90, cy=95 and cwidth=630.
			// The row y positions are then 0, 95, 190, 285 and 380, and the prev/next buttons are
			// 252 wide, with the 126-wide label at x=257 between them.
			int verticalViews	= 6;

			sh = Screen.height;
			sw = Screen.width;
			wh = sh / 2;
			ww = sw / 3;
			cx = 5;
			cy = wh / verticalViews + 5;
			cwidth	= ww - 10;
			cheight = wh / verticalViews;

			// Puts the window in the lower half of the screen, one third of the screen wide.
			rectMainWindow				= new Rect( 0, sh / 2, ww, wh );
			rectHideButton				= new Rect( cx, cy * 0, ww / 4, cheight );
			rectPrevPaylineButton		= new Rect( cx, cy, cwidth * 0.4f, cheight );
			rectCurrentPaylineLabel		= new Rect( cx + cwidth * 0.4f, cy, cwidth / 5, cheight );
			rectNextPaylineButton		= new Rect( cx + cwidth * 0.6f, cy, cwidth * 0.4f, cheight );
			rectTestPaylineButton		= new Rect( cx, cy * 2, cwidth, cheight );
			rectRunAllPaylineTestsButton= new Rect( cx, cy * 3, cwidth, cheight );
			rectIncreaseSymbolOffsetButton = new Rect( cx, cy * 4, cwidth / 2, cheight );
			rectOffsetSymbolLabel		= new Rect( cx * 2 + cwidth / 2, cy * 4, cwidth / 2, cheight );

			// Resets all test state so that calling Init again starts fresh.
			m_visible = false;
			m_oneTimeUpdateCalled = false;
			m_readyToSpin = false;
			m_currentPayline		= 0;
			m_startingOffsetSymbol	= 0;
			m_symbolUsedInPayline	= m_startingOffsetSymbol;

			m_runningAllPaylineTests = false;
			m_timerBetweenTestCases = new PhantomSimpleTimer();

			HandleInitialPopup();
			// Removed again in DeInit. Without this subscription, m_readyToSpin never becomes true
			// and an automatic run keeps requesting spins.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, HandleReadyForNewSpinEvent);
		}

		// To be called when game closes.
		public static void DeInit()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, HandleReadyForNewSpinEvent);
		}

		public static void Update()
		{
			// Read again on every call so changes made in the cheat menu take effect on the next
			// frame.
			m_bonusSymbol	= CheatWindow.GetBonusSymbol();
			m_wildSymbol	= CheatWindow.GetWildSymbol();
			m_scatterSymbol	= CheatWindow.GetScatterSymbol();
			m_freespinSymbol= CheatWindow.GetFreeSpinSymbol();
			m_symbolCount	= CheatWindow.GetSymbolCount();
			m_lastSymbol	= CheatWindow.GetLastSymbol();
			m_slotType		= CheatWindow.GetSlotType();
			m_numberOfPaylines = CheatWindow.GetNumberOfPaylines();

			// Chooses which block of symbol ids to search. For example, with 12 symbols a last
			// symbol of 11 gives the range 0..11, while a last symbol of 23 gives 12..23.
			if( m_lastSymbol < m_symbolCount )
			{
				m_firstSymbol	= 0;
			}
			else
			{
				m_firstSymbol	= m_symbolCount;
			}

			if( m_runningAllPaylineTests )
			{
				// Placed before OneTimeUpdate, so it runs with the freshly read symbol settings.
				UpdateRunPaylineTestCases();
			}

			if( !m_oneTimeUpdateCalled )
			{
				OneTimeUpdate();
			}
		}

		private static void OneTimeUpdate()
		{
			m_oneTimeUpdateCalled = true;
			FindNonSpecialSymbol( ref m_symbolUsedInPayline, m_firstSymbol, m_lastSymbol );
		}

		public static void HandleMainGuiWindow( int windowID )
		{
			GUIStyle style = new GUIStyle( "Label" );
			style.alignment	= TextAnchor.MiddleCenter;
			style.fontSize	= 18;

			TestVerificationData testVerificationData = CheatWindow.GetTestVerificationData();
			string symbolName = string.Empty;
			if( testVerificationData != null )
			{
				// Looked up before the buttons are handled, so the name can lag the number by one
				// frame after "Change Pay Symbol" is pressed.
				symbolName = testVerificationData.GetSymbolName( m_symbolUsedInPayline );
			}

		 	// Hide window.
			if( GUI.Button( rectHideButton, "HIDE" ) )
			{
				m_visible = false;
			}

			// Test Prev.
			if( GUI.Button( rectPrevPaylineButton, "PREV LINE" ) )
			{
				// Keeps the payline index within 0 to m_numberOfPaylines-1, and the label shows it
				// one-based.
				DebugUtils.Decrement(ref m_currentPayline, 0, m_numberOfPaylines-1);
			}

			// Label for the current payline.
			GUI.Label( rectCurrentPaylineLabel, ( m_currentPayline + 1 ).ToString(), style );

			if( GUI.Button( rectNextPaylineButton, "NEXT LINE" ) )
			{
				DebugUtils.Increment(ref m_currentPayline, 0, m_numberOfPaylines-1);
			}

			if( GUI.Button( rectTestPaylineButton, "Test Payline" ) )
			{
				RunSinglePaylineTest( m_currentPayline );
			}

			string postfix = m_runningAllPaylineTests ? "STOP" : "Run";
			if( GUI.Button( rectRunAllPaylineTestsButton, postfix + " All Payline Tests" ) )
			{
				// Pressing the button again while a run is in progress stops it, since the flag is
				// simply toggled.
				m_runningAllPaylineTests = !m_runningAllPaylineTests;
				if( m_runningAllPaylineTests )
				{
					// Only writes a log header; the run begins at the currently selected payline.
					InitiateAutoTests();
				}
			}
		    if( GUI.Button( rectIncreaseSymbolOffsetButton, "Change Pay Symbol" ) )
			{
				// The raw offset keeps growing, and FindNonSpecialSymbol moves the shown symbol
				// past the bonus, wild, scatter and free-spin symbols within the current range.
				m_startingOffsetSymbol++;
				m_symbolUsedInPayline = m_startingOffsetSymbol;
				FindNonSpecialSymbol( ref m_symbolUsedInPayline, m_firstSymbol, m_lastSymbol );
			}
			GUI.Label(rectOffsetSymbolLabel, m_symbolUsedInPayline.ToString() + " = " + symbolName);

			GUI.DragWindow();
		}

		public static void Draw()
		{
			if( m_visible )
			{
				// Stores the returned rect so that dragging by GUI.DragWindow carries over to
				// later frames.
				rectMainWindow = GUI.Window( 45, rectMainWindow, HandleMainGuiWindow, "PAYLINE AUTO-TESTS" );
				popupWarning.Draw();
			}
		}

		private static void HandleInitialPopup()
		{
			bool showWarning = false; // false to temp disable.
			showWarning = true;
			Rect rect = PhantomUnityPopup.DEFAULT_WIN_RECT;
			// Makes the warning popup 25% larger than the default size so the long message fits.
			rect.width *= 1.25f;
			rect.height *= 1.25f;
			popupWarning = new PhantomUnityPopup(
				"CHANGE REELS WARNING!", 
				"Running Any Payline Tests will change the reels and invalidate any other game play or testing.  " +
				"After doing any payline tests, make sure you exit and re-enter the slot game.", 
				PhantomUnityPopup.PopupType.Okay, 
				rect);
			if( showWarning )
			{
				popupWarning.Popup();
			}
		}

		#endregion

		#region Helper Methods

		private static void InitiateAutoTests()
		{
			// Get the game name.
			string gameName = string.Empty;
			TestVerificationData testVerificationData = CheatWindow.GetTestVerificationData();
			if( testVerificationData != null )
			{
				gameName = testVerificationData.GetGameName();
			}

			// Add some log statements including: mark and game title.
			PhantomLog.Debug( string.Empty );
			PhantomLog.Debug( "------- START AUTO TESTING -----------" );
			PhantomLog.Debug( "Mark: " + DateTime.Now.ToString() );
			PhantomLog.Debug( "Game Title: " + gameName );
			PhantomLog.Debug( "Starting Payline: " + m_currentPayline );
			PhantomLog.Debug( string.Empty );
		}

		private static void UpdateRunPaylineTestCases()
		{
			// The first call only starts a 500 timer, and later calls act once IsDone reports
			// true.
			if( !m_timerBetweenTestCases.IsStarted() )
			{
				// Start Timer.
				m_timerBetweenTestCases.StartTimer( 500 );
			}
			else if( m_timerBetweenTestCases.IsDone() )
			{
				if( m_readyToSpin )
				{
					m_readyToSpin = false;
					// Runs the test before advancing, so the payline that was current when the run
					// began is tested first.
					RunSinglePaylineTest( m_currentPayline );
					bool lastPaylineRun = DebugUtils.Increment(ref m_currentPayline, 0, m_numberOfPaylines-1);
					if( lastPaylineRun )
					{
						m_runningAllPaylineTests = false;
					}
				}
				else
				{
					// Requests another spin while waiting, so that the ready-for-new-spin event
					// eventually arrives.
					SlotEventDispatcher.Broadcast(new SlotEventRequestRepeatBetExternal());
				}
			}
		}

		private static void RunSinglePaylineTest( int paylineNumber )
		{
			// Get the pay symbol.
			int paySymbol = m_startingOffsetSymbol;
			// Searches from the chosen offset within the current symbol range, skipping the
			// special symbols.
			FindNonSpecialSymbol(ref paySymbol, m_firstSymbol, m_lastSymbol);

			// Get the zero pay symbol.
			int zeroPaySymbol = paySymbol;
			// Uses the pay symbol as both start and lower bound of the search for the filler
			// symbol.
			FindNonSpecialSymbol(ref zeroPaySymbol, paySymbol, m_lastSymbol);

			// Get the payline shape.
			PaylineShape paylineShape = SlotUtilityFunctions.GetPaylineShape(paylineNumber, m_slotType);

			// Verify the payline shape from the game is the proper shape.
			VerifyPaylineShape(paylineShape, paylineNumber);

			// Create the reels.
			int[][] overriddenReels = CreateOverriddenReels(paylineShape, paySymbol, zeroPaySymbol);

			// Create the paytable, overriden payline amount.
			int[,] symbolPays = CreateSymbolPays(paySymbol);

			// Apply reels and paytable to the game. 
			SlotEventDispatcher.Broadcast(new SlotEventSetReels(overriddenReels, symbolPays));

			// Give cheat to the reel to have a winning combination.
			SlotEventDispatcher.Broadcast(new SlotEventSetCheatForNextSpin(GetReelStops(m_slotType)));

			// Kick off the spin.
			SlotEventDispatcher.Broadcast(new SlotEventRequestRepeatBetExternal());
		}

		// Create a reel with the a winning payline.
		private static int[][] CreateOverriddenReels(PaylineShape paylineShape, int paySymbol, int zeroPaySymbol)
		{
			int[][] retValue = new int[NUM_OF_REELS][];
			for( int reelIndex = 0; reelIndex < NUM_OF_REELS; reelIndex++ )
			{
				// GetRowForReel must return 0..9 for every reel, because CreateReel indexes a
				// 10-element array with it.
				retValue[reelIndex] = CreateReel(paylineShape.GetRowForReel(reelIndex), paySymbol, zeroPaySymbol);
			}
			return retValue;
		}

		// Create a 10 stop reel with the pay symbol placed at the payline row.
		private static int[] CreateReel(int payIndex, int paySymbol, int zeroPaySymbol)
		{
			int[] reel = new int[] 
			{ 
				zeroPaySymbol, 
				zeroPaySymbol, 
				zeroPaySymbol, 
				zeroPaySymbol, 
				zeroPaySymbol, 
				zeroPaySymbol, 
				zeroPaySymbol, 
				zeroPaySymbol, 
				zeroPaySymbol,
				zeroPaySymbol
			};
			// Only this one stop holds the pay symbol, so the payline is the only way a winning
			// line can form.
			reel[payIndex] = paySymbol;
			return reel;
		}

		// Create the payline amounts.
		private static int[,] CreateSymbolPays(int paySymbol)
		{
			int[,] retValue = new int[MAX_SYMBOL_COUNT, NUM_OF_REELS];
			// Only the last column of the pay symbol's row is nonzero, so the pay symbol pays 100
			// in that column and every other entry stays zero.
			retValue[paySymbol, (NUM_OF_REELS - 1)] = 100;  
			return retValue;
		}

		// Verify that each payline shape from the game is the correct payline shape.
		public static bool VerifyPaylineShape( PaylineShape paylineShape, int paylineIndex )
		{
			bool completePass = true;
			int reelMismatch = 0;
			int oneBasedIndex = paylineIndex + 1;
			TestVerificationData testVerificationData = CheatWindow.GetTestVerificationData();
			// Without verification data, or with too few paylines in it, this logs a note and
			// returns true.
			if( testVerificationData != null && testVerificationData.GetPaylineCount() > paylineIndex )
			{
				PaylineShape paylineExpeceted = testVerificationData.GetPaylineShape(paylineIndex);
				PhantomLog.Debug( "PAYLINE CASE # " + oneBasedIndex + ":" );
				PhantomLog.Debug( "Expected: " + paylineExpeceted.ToString() );
				PhantomLog.Debug( "Actual  : " + paylineShape.ToString() );
				// Stops at the first reel whose row differs and reports that reel one-based. For
				// example, a mismatch on reelIndex 2 is logged as "Reel: 3".
				for( int reelIndex = 0; reelIndex < NUM_OF_REELS; reelIndex++ )
				{
					if( paylineShape.GetRowForReel(reelIndex) != paylineExpeceted.GetRowForReel(reelIndex) )
					{
						completePass = false;
						reelMismatch = reelIndex;
						break;
					}
				}
				string output = "TEST CASE # " + oneBasedIndex + ": ";
				if( completePass )
				{
					output += "Passed";
				}
				else
				{
					output += "****** FAILED ***** Mismatch on Reel: " + (reelMismatch+1);
				}
				PhantomLog.Debug( output );
				PhantomLog.Debug( "-----------------------------------------------------------------------");
			}
			else
			{
				PhantomLog.Debug( "Test Case # " + paylineIndex + ": No Verification Data Loaded." );
			}

			return completePass;
		}

		// Creates the expected payline shapes.
		private static void LoadExpectedPaylineShapes( SlotTypes slotType )
		{
			m_expectedPaylineShapes = new PaylineShape[m_numberOfPaylines];
			for( int paylineIndex = 0; paylineIndex < m_numberOfPaylines; paylineIndex++ )
			{
				m_expectedPaylineShapes[paylineIndex] = SlotUtilityFunctions.GetPaylineShape(paylineIndex, slotType);
			}
		}

		public static bool FindNonSpecialSymbol( ref int symbol, int minValue, int maxValue )
		{
			// Passes the current special symbols so that DebugUtils.IncrementSymbol can step past
			// them between minValue and maxValue.
			return DebugUtils.IncrementSymbol(ref symbol, minValue, maxValue, m_bonusSymbol, m_wildSymbol, m_scatterSymbol, m_freespinSymbol);
		}

		private static int[] GetReelStops( SlotTypes slotType )
		{
			// Only the two money-burst types get the seven-entry stops; all other types use the
			// five-entry array.
			switch (slotType)
			{
				case SlotTypes.OBDEREL_MONEYBURST_NARROW:
				case SlotTypes.OBDEREL_MONEYBURST_WIDE:
					return STOPS7;
				default:
					return STOPS5;
			}
		}

		#endregion

		#region Getters/Setters

		public static void SetVisible( bool visible )
		{
			m_visible = visible;
		}

		public static bool IsVisible()
		{
			return m_visible;
		}

		public static bool IsRunningAllPaylineTests()
		{
			return m_runningAllPaylineTests;
		}

		private static void HandleReadyForNewSpinEvent(SlotEvent e)
		{
			// Only sets a flag, and UpdateRunPaylineTestCases acts on it during the next Update.
			m_readyToSpin = true;
		}

		#endregion
	}
}
