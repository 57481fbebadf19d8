/*
 * Provides a static in-game debug panel for slot games, built with Unity's immediate-mode GUI.
 * Init and DeInit register and remove four slot-event handlers and set up three child debug
 * windows, and each frame Update records the game's reels, symbols and bet. Draw renders the main
 * window, which can be minimized to a single button, and the child windows while it is expanded.
 * The panel's toggles are read back through the Is methods, the Repeat Last Spin button replays
 * stored reel stops, and LoadVerificationData parses a CSV of symbol pays and payline shapes into
 * TestVerificationData.
 */
using System;
using System.IO;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public static class CheatWindow
	{
		/// <summary>
		/// Passed as the second argument to PhantomLog.Debug by TestLog, so it applies to every
		/// per-line trace of the verification loader.
		/// </summary>
		const bool EXTRA_DEBUG_OUTPUT = true;

		// What the debug windows assume until a game reports its own: no special symbols (-1),
		// the default layout, one payline.
		public const int DEFAULT_BONUS_SYMBOL = -1;
		public const int DEFAULT_WILD_SYMBOL = -1;
		public const int DEFAULT_SCATTER_SYMBOL = -1;
		public const int DEFAULT_FREESPIN_SYMBOL = -1;
		public const SlotTypes DEFAULT_SLOT_TYPE = default(SlotTypes);
		public const int DEFAULT_NUMBER_OF_PAYLINES = 1;

		/// <summary>
		/// Screen.width is read once, when the class is first initialized, so a later resize does
		/// not change these sizes; for example, at 1920 wide, CWIDTH is 640 - 5 = 635.
		/// </summary>
		static readonly int SW = Screen.width;
		const int CY = 30;
		static readonly int CWIDTH = (SW/3) - 5;
		const int CHEIGHT = 30;

		static bool m_writeToTestLog = false;
		private static string m_gameClassName;
	
		static bool m_visible = true;
		static bool m_minimized = true;

		static Rect rectMainWindow;
		static Rect rectInitialWin = new Rect (SW / 6, 5, SW / 9, CY);

		static Rect rectHideButton = new Rect (0, 0, SW/9, CY);
		/// <summary>
		/// Control rows are stacked at y = CY/2 + CHEIGHT*n, which is 15 + 30n (75 for n = 2),
		/// below the hide button's 30-pixel row.
		/// </summary>
		static Rect rectPauseFsControl = new Rect (0, CY/2+CHEIGHT, CWIDTH, CY);
		static Rect rectAllowBigWinControl = new Rect (0, CY/2+CHEIGHT*2, CWIDTH, CY);
		static Rect rectRepeatLastSpinControl = new Rect (0, CY/2+CHEIGHT*3, CWIDTH, CY);
		static Rect rectShowSymbolPayTestWinControl = new Rect (0, CY/2+CHEIGHT*4, CWIDTH, CY);
		static Rect rectShowPaylineTestsControl = new Rect (0, CY/2+CHEIGHT*5, CWIDTH, CY);
		static Rect rectShowDebugOutputControl = new Rect (0, CY/2+CHEIGHT*6, CWIDTH, CY);
		static Rect rectLoadVerificationControl = new Rect (0, CY/2+CHEIGHT*7, CWIDTH, CY);

		/// <summary>
		/// Full expanded size, 285 high for eight rows, restored when un-minimizing; it is
		/// overwritten with the live rect on every hide.
		/// </summary>
		static Rect rectSavedWin = new Rect (SW / 6, 5, CWIDTH, (CY/2+CHEIGHT*9)) ;

		// Main Window Contols
		static bool m_pauseBetweenFsToggle = false;
		static bool m_allowBigWinToggle = true;

		// Other Things
		static SlotReel[] m_slotReels;
		static int m_bonusSymbol;
		static int m_wildSymbol;
		static int m_scatterSymbol;
		static int m_freespinSymbol;
		static int m_symbolCount = 0;
		static int m_lastSymbol = 0;
		static bool m_bDoingFreeSpins = false;
		static SlotTypes m_slotType;
		static int m_numberOfPaylines;
		static int m_numberOfReels;
		static long m_betPerLine;
		/// <summary>
		/// Stays null until SetLastReelStops is called, and while null the Repeat Last Spin button
		/// does nothing.
		/// </summary>
		static int[] m_lastReelStops = null;
		static TestVerificationData m_verificationData = null;

		/// <summary>
		/// Starts visible but minimized to the small initial rect, resets both toggles and
		/// subscribes the handlers that DeInit later removes.
		/// </summary>
		public static void Init()
		{
			m_visible = true;
			m_minimized = true;
			rectMainWindow = rectInitialWin;

			m_pauseBetweenFsToggle = false;
			m_allowBigWinToggle = true;

			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.READY_FOR_NEW_SPIN, HandleReadyForNewSpinEvent);
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.LINE_PAY, HandleLinePayEvent);
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.PAYOUT, HandlePayoutEvent);
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLineEvent);

			// Create Child Windows
			DebugSymbolPayTestsWindow.Init();
			DebugOutputWindow.Init();
			DebugPaylineTestsWindow.Init();
		}

		public static void Init(string gameClassName)
		{
			// Stored before Init because the Load Verification Data button builds its file name
			// from it.
			m_gameClassName = gameClassName;
			Init();
		}

		public static void DeInit()
		{
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.READY_FOR_NEW_SPIN, HandleReadyForNewSpinEvent);
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.LINE_PAY, HandleLinePayEvent);
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.PAYOUT, HandlePayoutEvent);
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.SHOW_WINNING_LINE, HandleShowWinningLineEvent);

			DebugSymbolPayTestsWindow.DeInit();
			DebugOutputWindow.DeInit(); 
			DebugPaylineTestsWindow.DeInit();
		}

		// Get Game-Specific Information Here.
		public static void Update(SlotReel[] slotReels, int bonusSymbol, int wildSymbol, int scatterSymbol, int freespinSymbol, int lastSymbol, int symbolCount, bool doingFreeSpins, SlotTypes slotType, int numberOfPaylines, int numberOfReels, long betPerLine )
		{
			// Fields are filled before the child windows update, and the getters below return
			// these values until the next call.
			m_slotReels = slotReels;
			m_bonusSymbol = bonusSymbol;
			m_wildSymbol = wildSymbol;
			m_scatterSymbol = scatterSymbol;
			m_freespinSymbol = freespinSymbol;
			m_symbolCount = symbolCount;
			m_lastSymbol = lastSymbol;
			m_bDoingFreeSpins = doingFreeSpins;
			m_slotType = slotType;
			m_numberOfPaylines = numberOfPaylines;
			m_numberOfReels = numberOfReels;
			m_betPerLine = betPerLine;

			DebugSymbolPayTestsWindow.Update();
			DebugPaylineTestsWindow.Update();
		}

		// MAIN GUI CODE HERE -------------------------
		public static void HandleMainGuiWindow(int windowID)
		{
			// Built on each GUI pass from the current skin's toggle style, enlarged to size 18 and
			// shared by all four toggles.
			GUIStyle toggleFontStyle= new GUIStyle (GUI.skin.toggle);
			toggleFontStyle.fontSize = 18;

			if(m_minimized){
				if(GUI.Button(rectHideButton, "DEBUG")){
					// Unhide the Window
					m_minimized = false;
					// Keeps the current position (x, y) but restores the saved width and height.
					rectMainWindow = new Rect (rectMainWindow.x, rectMainWindow.y, rectSavedWin.width, rectSavedWin.height);
				}
			}else{
				// Get Rid of the Visible One.
				if(GUI.Button(rectHideButton, "HIDE")){
					// Remove the Window
					m_minimized = true;
					// Saves the full rect, including any drag position, before shrinking the
					// window to the size of the hide button.
					rectSavedWin = rectMainWindow;
					rectMainWindow = new Rect(rectMainWindow.x, rectMainWindow.y, rectHideButton.width, rectHideButton.height);
				}
			}

			// GUI.Toggle returns the new state on each pass, so assigning it back is what makes a
			// click stick.
			m_pauseBetweenFsToggle = GUI.Toggle(rectPauseFsControl, m_pauseBetweenFsToggle, "Pause Between FreeSpins", toggleFontStyle);
			m_allowBigWinToggle = GUI.Toggle(rectAllowBigWinControl, m_allowBigWinToggle, "Allow Big Win Pop-Ups", toggleFontStyle);

			// SPIN CONTROLS -> Repeat Last Spin.
			if(GUI.Button(rectRepeatLastSpinControl, "Repeat Last Spin")){
				if(m_lastReelStops != null){
					SpinReels(m_lastReelStops); 
				}
			}

			// TESTS CONTROLS -> Show Tests Win, Show Payline Tests Win, Show Output Win, Load Verification File.
			DebugSymbolPayTestsWindow.SetVisible(GUI.Toggle(rectShowSymbolPayTestWinControl, DebugSymbolPayTestsWindow.IsVisible(), "Show Symbol-Pay Tests Win", toggleFontStyle));
			// Each toggle shows the child window's visibility and writes the clicked result
			// straight back.
			DebugPaylineTestsWindow.SetVisible(GUI.Toggle(rectShowPaylineTestsControl, DebugPaylineTestsWindow.IsVisible(), "Show Payline Tests Win", toggleFontStyle));
			DebugOutputWindow.SetVisible(GUI.Toggle(rectShowDebugOutputControl, DebugOutputWindow.IsVisible(), "Show Debug Output Win", toggleFontStyle));

			if(GUI.Button(rectLoadVerificationControl, "Load Verification Data")){
				// A null game class name concatenates as empty, leaving just the fixed suffix
				// after the folder.
				string filepath = "C:\\Temp\\" + m_gameClassName + "_test_input.csv";
				LoadVerificationData(filepath);
			}

			// Called last, so the buttons and toggles above handle their clicks before the rest of
			// the window becomes a drag area.
			GUI.DragWindow();
		}
			
		// Standard Functions

		public static void Draw()
		{
			if(m_visible){
				// The returned rect carries any drag, so it is stored back; 42 is the fixed window
				// ID.
				rectMainWindow = GUI.Window(42, rectMainWindow, HandleMainGuiWindow, "DEBUG MODE");
			}

			// Child windows depend only on the minimized state, so they are still drawn when
			// m_visible is false but the panel is expanded.
			if(!m_minimized){
				DebugSymbolPayTestsWindow.Draw();
				DebugOutputWindow.Draw();
				DebugPaylineTestsWindow.Draw();
			}
		}

		public static bool IsPausedBetweenFreeSpins()
		{
			return m_pauseBetweenFsToggle;
		}

		public static bool IsBigWinPopupAllowed()
		{
			return m_allowBigWinToggle;
		}

		/// <summary>
		/// These getters return the snapshot from the last Update, or zero, false or null values
		/// before the first call.
		/// </summary>
		public static int GetBonusSymbol()
		{
			return m_bonusSymbol;
		}

		public static int GetWildSymbol()
		{
			return m_wildSymbol;
		}

		public static int GetScatterSymbol()
		{
			return m_scatterSymbol;
		}

		public static int GetFreeSpinSymbol()
		{
			return m_freespinSymbol;
		}

		public static int GetLastSymbol()
		{
			return m_lastSymbol;
		}

		public static int GetSymbolCount()
		{
			return m_symbolCount;
		}

		public static bool IsDoingFreeSpins()
		{
			return m_bDoingFreeSpins;
		}
		public static SlotReel[] GetSlotReels()
		{
			return m_slotReels;
		}

		public static SlotTypes GetSlotType()
		{
			return m_slotType;
		}

		public static int GetNumberOfPaylines()
		{
			return m_numberOfPaylines;
		}

		public static int GetNumberOfReels()
		{
			return m_numberOfReels;
		}

		public static TestVerificationData GetTestVerificationData()
		{
			return m_verificationData;
		}

		public static long GetBetPerLine()
		{
			return m_betPerLine;
		}

		public static string GetGameClassName()
		{
			return m_gameClassName;
		}

		public static void SetVisible(bool visible)
		{
			m_visible = visible;
		}

		public static bool IsVisible()
		{
			return m_visible;
		}

		public static Rect GetWindowRect()
		{
			return rectMainWindow;
		}

		public static void SetLastReelStops(int[] reelStops)
		{
			// Keeps the caller's array itself, so later changes to it alter what Repeat Last Spin
			// sends.
			m_lastReelStops = reelStops;
		}

		private static void TestLog(string msg)
		{
			PhantomLog.Debug(msg, EXTRA_DEBUG_OUTPUT);
		}

		// Payline Tests File Loading
		public static bool LoadVerificationData(string filePath)
		{
			// Expected layout: a header row "Game, name, Symbols, n, Paylines, m", then n symbol
			// rows of a label, a name and 5 pays, then m payline rows of a label and 5 integers;
			// the first column of the data rows is ignored.
			bool success = true;

			string gamename = "unloaded";
			int symbolCount = 0;
			int paylineCount = 0;
			int successfulReadLines = 0;
			// Placeholders only; the header row replaces them with arrays sized from its counts.
			int[,] symbolPays = new int[1,1];
			string[] symbolNames = new string[1];
			PaylineShape[] paylines = new PaylineShape[1];

			try{
				// Read the File and Store the Values
				string[] allLines = File.ReadAllLines(filePath);
				// With fewer than 4 lines, success is false, so the loop body never runs.
				if(allLines.Length < 4){
					success = false;
					PhantomLog.Debug("!!! Verification File Not Long Enough");
				}

				for(int i = 0; i < allLines.Length && success; i++){
					TestLog("Input File - Reading Line # " + i + "--------------------------------");
					string[] spaceLine = allLines[i].Split(',');

					// FIRST LINE SHOULD ALWAYS BE Game =, XXX , Symbols =, YYY, Paylines =, ZZZ,
					if(i == 0){
						// Values sit at the odd columns after each label: name at 1, symbol count
						// at 3, payline count at 5.
						if(spaceLine.Length < 6){
							success = false;
							PhantomLog.Debug("!!! Header Line not long enough");
						}else{
							gamename = spaceLine[1];
							symbolCount = System.Convert.ToInt32(spaceLine[3]);
							paylineCount = System.Convert.ToInt32(spaceLine[5]);
							TestLog("   Header Read -> " + gamename + ", Symbols: " + symbolCount + ", paylines: " + paylineCount);

							symbolPays = new int[symbolCount, 5];
							symbolNames = new string[symbolCount];
							paylines = new PaylineShape[paylineCount];
						}
					}else if(i < symbolCount + 1){
						int symbolIndex = i - 1;

						// symbol instructions follow the pattern:  Symbol, <symname>, <5 pays>
						symbolNames[symbolIndex] = spaceLine[1];
						for(int r = 0; r < 5; r++){
							symbolPays[symbolIndex, r] = System.Convert.ToInt32(spaceLine[r+2]);
						}
						TestLog ("   Symbol Info Read: "+ symbolNames[symbolIndex]);
					}else{
						int paylineIndex = i - symbolCount - 1;

						// Payline Instructions Follow the Pattern: <5 line specs> like I, J, I, J, I
						if(paylineIndex >= paylineCount){
							// The array write just below runs even after this, and an index past
							// the array throws into the catch, which also leaves success false.
							success = false;
							PhantomLog.Debug("!!! INPUT FILE HAS TOO MANY LINES");
						}

						paylines[paylineIndex] = new PaylineShape(System.Convert.ToInt32(spaceLine[1]), System.Convert.ToInt32(spaceLine[2]),
							System.Convert.ToInt32(spaceLine[3]), System.Convert.ToInt32(spaceLine[4]), System.Convert.ToInt32(spaceLine[5]));

						TestLog("   Payline Info Read for Payline Index # " + paylineIndex);
						successfulReadLines++;
					}
				}

				// Only payline rows are counted, so with 2 expected paylines a file holding one
				// payline row fails here.
				if(successfulReadLines < paylineCount){
					success = false;
					PhantomLog.Debug("!!! INPUT FILE DID NOT HAVE ENOUGH LINES");
				}
			}catch{
				// Any exception lands here, including a missing or locked file, a non-numeric cell
				// or too few columns.
				PhantomLog.Debug("!!! Verification File Failed to Load. \nEnsure you don't have it open in Excel");
				success = false;
			}

			// If it works, Store the Pertinent information temporarily
			if(success){
				// Existing data is replaced only on success; a failed load leaves the previous
				// verification data in place.
				m_verificationData = new TestVerificationData(gamename, symbolPays, symbolNames, paylines);
				DisplayVerificationData(m_verificationData);
			}else{
				PhantomLog.Debug("No Verification File Loaded..." );
			}

			return success;
		}

		public static void DisplayVerificationData(TestVerificationData data)
		{
			if(data == null){
				PhantomLog.Debug("Verification Data is NULL");
			}else{
				int symbolCount = data.GetSymbolCount();
				int paylineCount = data.GetPaylineCount();

				PhantomLog.Debug("-------- Verification Data ----------");
				PhantomLog.Debug("Game Title: " + data.GetGameName());
				PhantomLog.Debug("Symbol Count: " + symbolCount);
				PhantomLog.Debug("Payline Count: " + paylineCount);

				for(int i = 0; i < symbolCount; i++){
					string line = i + " -> " + data.GetSymbolName(i) +  ": ";
					int[] pays = data.GetSymbolPays(i);
					// Prints exactly five pays per symbol, matching the five read by the loader.
					line += pays[0] + ", " + pays[1] + ", " + pays[2] + ", " + pays[3] + ", " + pays[4] + ", ";
					PhantomLog.Debug(line);
				}

				PhantomLog.Debug ("Paylines ---------------------- ");
				for(int i = 0; i < paylineCount; i++){
					PhantomLog.Debug("Payline Index: " + i + ": " + data.GetPaylineShape(i).ToString());
				}
			}
		}

		public static void SpinReels(int[] reelStops)
		{
			// The forced stops are broadcast before the repeat-bet request, so they are set by the
			// time the spin is asked for.
			SlotEventDispatcher.Broadcast(new SlotEventSetCheatForNextSpin(reelStops));
			SlotEventDispatcher.Broadcast(new SlotEventRequestRepeatBetExternal());
		}

		// EVENTS -----------------------------------
		private static void HandleReadyForNewSpinEvent(SlotEvent e)
		{
		}

		private static void HandleLinePayEvent(SlotEvent e)
		{
		}

		private static void HandlePayoutEvent(SlotEvent e)
		{
		}

		private static void HandleShowWinningLineEvent(SlotEvent e)
		{
			// A direct cast: any event that is not a SlotEventShowWinningLine throws
			// InvalidCastException here.
			SlotEventShowWinningLine winningLineEvent = (SlotEventShowWinningLine) e;
			for (int j = 0; j < winningLineEvent.winningLines.Size(); j++){
			}
		}
	}
}
