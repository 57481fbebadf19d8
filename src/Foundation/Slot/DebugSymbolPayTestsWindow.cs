/*
 * Drives a Unity IMGUI debug window that forces a slot machine's next spin onto chosen reel stops,
 * so that a symbol lands a set number of times along a horizontal line, then checks the resulting
 * win against a loaded pay table. Update pulls reel strips, special symbol ids and free-spin state
 * from CheatWindow each frame and, while auto-testing, steps through every count and symbol.
 * RunSingleSymbolPayTest turns a symbol and count into per-reel stop indexes and broadcasts them
 * as a cheat, followed by a repeat-bet request. Event handlers registered in Init flag when a new
 * spin may start and log expected versus actual pay, using TestVerificationData for names and
 * pays.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public static class DebugSymbolPayTestsWindow
    {
        /// <summary>
        /// LAST aliases BONUS so the Special++ button has an upper bound without hardcoding the
        /// member count; adding a member after BONUS would also need LAST moved.
        /// </summary>
        private enum SpecialSymbolsEnum { FS, WILD, SCAT, BONUS, LAST = BONUS };
        /// <summary>
        /// Upper bound for the land count, both for the Count buttons (range 1 to 5) and for the
        /// auto-test loop.
        /// </summary>
        private const int LONGEST_PAYLINE_COUNT = 5;
        /// <summary>
        /// Upper bound for the reel-stop offset buttons, giving offsets 0 to 4; the offset picks
        /// which row of the visible window the forced symbol ends up in.
        /// </summary>
        private const int MAX_REELSTOP_OFFSET = 4;

        //debug window layout data
        private static int sh;
        /// <summary>
        /// These layout values are all written by Init from the current screen size and read only
        /// when the rects below are built, so a resolution change needs another Init call.
        /// </summary>
        private static int sw;
        private static int wh;
        private static int ww;
        private static int cx;
        private static int cy;
        private static int cy_offset;
        private static int cwidth;
        private static int cheight;
        /// <summary>
        /// Each rect is relative to the window, one row per multiple of cy, and is fixed once Init
        /// runs; only rectSymbolPayTestWin is later reassigned, when the window is dragged.
        /// </summary>
        private static Rect rectHideButton;
        private static Rect rectSingleTestButton;
        private static Rect rectReelStopOffsetLabel;
        private static Rect rectReelStopOffsetDecrementButton;
        private static Rect rectReelStopOffsetIncrementButton;
        private static Rect rectCurrentSymbolLabel;
        private static Rect rectCurrentSymbolDecrementButton;
        private static Rect rectCurrentSymbolIncrementButton;
        private static Rect rectCountLabel;
        private static Rect rectCountDecrementButton;
        private static Rect rectCountIncrementButton;
        private static Rect rectRunAllPayTestsControl;
        private static Rect rectTriggerSpecialControl;
        private static Rect rectTriggerIncrementButton;
        private static Rect rectSymbolPayTestWin;

        //slot data pulled from the cheat window
        private static SlotReel[] m_slotReels;
        /// <summary>
        /// Refreshed from CheatWindow at the start of every Update, so they are only valid after at
        /// least one Update call; IncrementSymbol and DecrementSymbol pass them on to DebugUtils.
        /// </summary>
        private static int m_bonusSymbol;
        private static int m_wildSymbol;
        private static int m_scatterSymbol;
        private static int m_freespinSymbol;
        private static int m_numberOfReels;
        private static SlotTypes m_slotType;

        //debug window gui data
        private static bool m_visible = false;
        /// <summary>
        /// Cleared by Init so the next Update call reruns OneTimeUpdate with freshly pulled symbol
        /// bounds.
        /// </summary>
        private static bool m_oneTimeUpdateCalled = false;

        // popup warning to inform user that this machine handles paytests differently than others
        private static PhantomUnityPopup popupWarning = new PhantomUnityPopup();

        //cheat symbol data
        private static int m_currentCheatSymbol = 0;
        /// <summary>
        /// Which special symbol the TRIGGER button forces; mapped to an actual symbol id by
        /// SpecialEnumToSpecialInt.
        /// </summary>
        private static SpecialSymbolsEnum m_triggerSpecialSymbol = SpecialSymbolsEnum.FS;
        /// <summary>
        /// Number of reels, counted from the left, that receive the test symbol; kept between 1 and
        /// LONGEST_PAYLINE_COUNT by the Count buttons and the auto-test loop.
        /// </summary>
        private static int m_symbolLandCount = 3;
        /// <summary>
        /// Captured when auto-testing starts and used as the lower bound when the count wraps, so
        /// with a starting count of 3 every symbol is tested with counts 3, 4 and 5 only.
        /// </summary>
        private static int m_firstSymboLandCountForAutoTest = 1;
        /// <summary>
        /// m_firstSymbol is derived from these two values in Update and bounds every symbol step.
        /// </summary>
        private static int m_symbolCount = 0;
        private static int m_lastSymbol = 0;
        private static int m_firstSymbol = 0;

        //reload state
        private static bool m_readyToSpin = false;
        /// <summary>
        /// While true, Update forces auto-testing off and the GUI hides the Run All button.
        /// </summary>
        private static bool m_bDoingFreeSpins = false;
        /// <summary>
        /// Toggled by the Run All button and cleared by Update when free spins start or when every
        /// symbol has been tested.
        /// </summary>
        private static bool m_runningAllPayTests = false;
        
        //reel info for finding payline indexes
        private static int m_reelstopOffset = 2;
        
        //timer for timing test cases
        private static PhantomSimpleTimer m_timerBetweenTestCases = new PhantomSimpleTimer();
        
        /// <summary>
        /// Must run before Update and Draw; it computes layout, resets test state and registers the
        /// two event handlers that DeInit later removes. For example, on a 1920x1080 screen wh is
        /// 540, ww is 768, cy is 90, cwidth is 758 and cheight is 85, so the window is 758 by 540
        /// and starts at y 540.
        /// </summary>
        public static void Init()
        {
            int VERTICAL_BUTTON_COUNT = 6;
            sh = Screen.height;
            sw = Screen.width;
            wh = sh / 2;
            ww = (int) ((float) sw * .4f);
            cx = 5;
            cy = wh / VERTICAL_BUTTON_COUNT;
            cy_offset = 5;
            cwidth  = (ww -  (cx * 2));
            cheight = (wh / VERTICAL_BUTTON_COUNT) - cy_offset;
            float third_width  = cwidth / 3f;
            float third_2_width  = 2f * third_width;
            float fifth_width = cwidth / 5f;
            float fifth_2_width = 2f * fifth_width;
            float half_width  = cwidth / 2f;
            
            // The window starts at the vertical middle of the screen and is exactly six rows of cy
            // tall, one for each row of controls built below.
            rectSymbolPayTestWin = new Rect(0, sh/2, cwidth, VERTICAL_BUTTON_COUNT * cy);
            
            rectHideButton      = new Rect(cx,            cy * 0, ww/4, cheight);
            rectTriggerSpecialControl = new Rect(cx, cy, 
                                                third_2_width, cheight);
            rectTriggerIncrementButton = new Rect(cx + third_2_width + 5, cy, 
                                            third_width, cheight);
            rectCountDecrementButton   = new Rect(cx, cy * 2, 
                                            fifth_2_width, cheight);
            rectCountLabel             = new Rect(cx + fifth_2_width, cy * 2, 
                                            fifth_width, cheight);
            rectCountIncrementButton   = new Rect(cx + (fifth_width * 3), cy * 2, 
                                            fifth_2_width, cheight);
            rectReelStopOffsetDecrementButton   = new Rect(cx, cy * 3, 
                                            fifth_2_width, cheight);
            rectReelStopOffsetLabel             = new Rect(cx + fifth_2_width, cy * 3, 
                                            fifth_width, cheight);
            rectReelStopOffsetIncrementButton   = new Rect(cx + (fifth_width * 3), cy * 3, 
                                            fifth_2_width, cheight);
            rectCurrentSymbolDecrementButton   = new Rect(cx, cy * 4, 
                                            fifth_2_width, cheight);
            rectCurrentSymbolLabel             = new Rect(cx + fifth_2_width, cy * 4, 
                                            fifth_width, cheight);
            rectCurrentSymbolIncrementButton   = new Rect(cx + (fifth_width * 3), cy * 4, 
                                            fifth_2_width, cheight);
            rectSingleTestButton       = new Rect(cx,               cy * 5, 
                                            half_width, cheight);
            rectRunAllPayTestsControl  = new Rect(cx + half_width,  cy * 5, 
                                            half_width, cheight);
                                            
                                            
            // m_readyToSpin starts true so the first auto-test case can launch without waiting for
            // a READY_FOR_NEW_SPIN event.
            m_visible = false;
            m_oneTimeUpdateCalled = false;
            // At this point m_firstSymbol still holds whatever the last Update stored (0 before
            // any Update); OneTimeUpdate later replaces this value once real bounds are known.
            m_currentCheatSymbol = m_firstSymbol;
            m_readyToSpin = true;

            m_symbolLandCount = 3;
            m_triggerSpecialSymbol = SpecialSymbolsEnum.FS;
            
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, HandleReadyForNewSpinEvent);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE,  HandleShowWinningLineEvent);
        }
        
        public static void DeInit()
        {
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, HandleReadyForNewSpinEvent);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE,  HandleShowWinningLineEvent);
        }
        
        /// <summary>
        /// Expected once per frame. Data is pulled first so the symbol bounds, free-spin flag and
        /// auto-test stepping below all use this frame's values.
        /// </summary>
        public static void Update()
        {
            // get the new data from cheat window, because it may have updated since last update
            m_slotReels = CheatWindow.GetSlotReels();
            m_bonusSymbol = CheatWindow.GetBonusSymbol();
            m_wildSymbol = CheatWindow.GetWildSymbol();
            m_scatterSymbol = CheatWindow.GetScatterSymbol();
            m_freespinSymbol = CheatWindow.GetFreeSpinSymbol();
            m_symbolCount = CheatWindow.GetSymbolCount();
            m_lastSymbol = CheatWindow.GetLastSymbol();
            m_bDoingFreeSpins = CheatWindow.IsDoingFreeSpins();
            m_numberOfReels = CheatWindow.GetNumberOfReels();
            m_slotType = CheatWindow.GetSlotType();
            
            // The symbol range starts at 0 when m_lastSymbol is below m_symbolCount, otherwise at
            // m_symbolCount; with 10 symbols and a last symbol of 9 the range is 0 to 9, but with
            // a last symbol of 12 it is 10 to 12.
            if (m_lastSymbol < m_symbolCount) {
                m_firstSymbol = 0;
            } else {
                m_firstSymbol = m_symbolCount;
            }
            
            //needed for the free-spin case - force control off, go into single test mode
            if (m_bDoingFreeSpins) {
                m_runningAllPayTests = false;
                m_readyToSpin = true;
            }
            
            // Auto-testing is advanced only from here, so it stalls if Update stops being called
            // even while the window is drawn.
            if (m_runningAllPayTests) {
                UpdateRunSymbolPayTestCases();
            }
            
            // run the once-only update
            if (!m_oneTimeUpdateCalled) {
                OneTimeUpdate();
            }
        }
        
        /// <summary>
        /// Sets the flag first so it runs once until Init clears it again, then sets the current
        /// symbol from the freshly pulled bounds.
        /// </summary>
        private static void OneTimeUpdate()
        {
            m_oneTimeUpdateCalled = true;
            m_currentCheatSymbol = m_lastSymbol; // code to ensure that the loop starts at the beginning again
            IncrementSymbol(ref m_currentCheatSymbol, m_firstSymbol, m_lastSymbol);
        }
        
        /// <summary>
        /// Called only when the Run All button switches auto-testing on; it logs a header and
        /// records the current count as the count lower bound for the whole run.
        /// </summary>
        private static void InitiateAutoTests()
        {
            string gamename = string.Empty;
            string symname = string.Empty;
            
            // pull info from verification file, if loaded
            TestVerificationData tvd = CheatWindow.GetTestVerificationData();
            if (tvd != null) {
                gamename = tvd.GetGameName();
                symname  = tvd.GetSymbolName(m_currentCheatSymbol);
            }
            
            // begin local logging
            m_firstSymboLandCountForAutoTest = m_symbolLandCount;
            
            PhantomLog.Debug(" ");
            PhantomLog.Debug("------- START SYMBOL-PAY AUTO TESTING -----------");
            PhantomLog.Debug("Mark: " + System.DateTime.Now.ToString());
            PhantomLog.Debug("Game Title: " + gamename);
            PhantomLog.Debug("Starting Symbol: " + m_currentCheatSymbol + "=" + symname);
            PhantomLog.Debug("Starting Count: " + m_firstSymboLandCountForAutoTest);
            PhantomLog.Debug(" ");
        }
            
        /// <summary>
        /// Each call first waits on m_timerBetweenTestCases: the first call starts it and returns,
        /// and later calls return until it reports done. After that, a test runs only when a
        /// READY_FOR_NEW_SPIN event has set m_readyToSpin; otherwise another repeat bet is
        /// requested to move the game along.
        /// </summary>
        private static void UpdateRunSymbolPayTestCases()
        {
            if (!m_timerBetweenTestCases.IsStarted()) {
                m_timerBetweenTestCases.StartTimer(300f);
                return;
            } else if (!m_timerBetweenTestCases.IsDone()) {
                return;
            }
            
            if (m_readyToSpin) {
                // Cleared before launching so the same case is not sent again until
                // HandleReadyForNewSpinEvent sets the flag once more.
                m_readyToSpin = false;

                
                // run the next test case
                RunSingleSymbolPayTest(m_currentCheatSymbol, m_symbolLandCount);
                
                // update the test cases
                bool rollover = DebugUtils.Increment(ref m_symbolLandCount, m_firstSymboLandCountForAutoTest, LONGEST_PAYLINE_COUNT);
                // A true result from the count step is taken as the count having wrapped past
                // LONGEST_PAYLINE_COUNT, so only then does the symbol advance; when the symbol
                // also reports a wrap, the run ends. With a starting count of 3, symbol 0 is run
                // at 3, 4 and 5 before symbol 1 starts at 3.
                if (rollover) {
                    rollover = IncrementSymbol(ref m_currentCheatSymbol, m_firstSymbol, m_lastSymbol);
                    if (rollover) {
                        m_runningAllPayTests = false;
                        PhantomLog.Debug(" **************** All Symbol Pay Tests Completed ******************");
                    }
                }
            } else {
                SlotEventDispatcher.Broadcast(new SlotEventRequestRepeatBetExternal());
            }
        }
        
        /// <summary>
        /// Callback for GUI.Window, invoked by Unity while drawing the window; styles are rebuilt
        /// on every call. Button presses change the shared static state that Update and the
        /// auto-test loop read.
        /// </summary>
        public static void HandleTestGuiWindow(int windowID)
        {
            GUIStyle headerStyle = new GUIStyle();
            headerStyle.fontSize = 18;
            headerStyle.fontStyle = FontStyle.Bold;
            headerStyle.normal.textColor = Color.white;
            
            GUIStyle labelStyle = new GUIStyle();
            labelStyle.alignment = TextAnchor.MiddleCenter;
            labelStyle.fontStyle = FontStyle.Bold;
            labelStyle.normal.textColor = Color.white;
            labelStyle.fontSize = 18;
            
            GUIStyle buttonStyle = new GUIStyle("Button");
            buttonStyle.fontStyle = FontStyle.Bold;

            TestVerificationData verificationTable = CheatWindow.GetTestVerificationData();

            string symname = string.Empty;
            if (verificationTable != null) {
                symname = verificationTable.GetSymbolName(m_currentCheatSymbol);
            }
        
            if (GUI.Button(rectHideButton, "HIDE")) {
                m_visible = false;
            }
            
            // Tests the chosen special symbol with the current count, not the current cheat
            // symbol, and does not touch auto-test state.
            if (GUI.Button(rectTriggerSpecialControl, "TRIGGER " + m_triggerSpecialSymbol.ToString(), buttonStyle)) {
                RunSingleSymbolPayTest(SpecialEnumToSpecialInt(m_triggerSpecialSymbol), m_symbolLandCount);
            }
            if (GUI.Button(rectTriggerIncrementButton, "Special++", buttonStyle)) {
                // The enum is stepped through its int value and cast back, bounded by LAST.
                int intValue = (int) m_triggerSpecialSymbol;
                DebugUtils.Increment(ref intValue, (int) SpecialSymbolsEnum.LAST);
                m_triggerSpecialSymbol = (SpecialSymbolsEnum) intValue;
            }

            // Land count moves within 1 to LONGEST_PAYLINE_COUNT.
            if (GUI.Button(rectCountDecrementButton, "Count--", buttonStyle)) {
                DebugUtils.Decrement(ref m_symbolLandCount, 1, DebugSymbolPayTestsWindow.LONGEST_PAYLINE_COUNT);
            }
            if (GUI.Button(rectCountIncrementButton, "Count++", buttonStyle)) {
                DebugUtils.Increment(ref m_symbolLandCount, 1, DebugSymbolPayTestsWindow.LONGEST_PAYLINE_COUNT);
            }
            GUI.Label(rectCountLabel, m_symbolLandCount.ToString(), labelStyle);

            // Offset moves within 0 to MAX_REELSTOP_OFFSET and is read by the payline builders on
            // the next test.
            if (GUI.Button(rectReelStopOffsetDecrementButton, "ReelStop--", buttonStyle)) {
                DebugUtils.Decrement(ref m_reelstopOffset, 0, DebugSymbolPayTestsWindow.MAX_REELSTOP_OFFSET);
            }
            if (GUI.Button(rectReelStopOffsetIncrementButton, "ReelStop++", buttonStyle)) {
                DebugUtils.Increment(ref m_reelstopOffset, 0, DebugSymbolPayTestsWindow.MAX_REELSTOP_OFFSET);
            }
            GUI.Label(rectReelStopOffsetLabel, m_reelstopOffset.ToString(), labelStyle);

            // Steps within m_firstSymbol to m_lastSymbol, with the special symbol ids passed on to
            // DebugUtils.
            if (GUI.Button(rectCurrentSymbolDecrementButton, "Symbol--", buttonStyle)) {
                DecrementSymbol(ref m_currentCheatSymbol, m_firstSymbol, m_lastSymbol);
            }
            if (GUI.Button(rectCurrentSymbolIncrementButton, "Symbol++", buttonStyle)) {
                IncrementSymbol(ref m_currentCheatSymbol, m_firstSymbol, m_lastSymbol);
            }
            // The name line is empty when no verification data is loaded.
            GUI.Label(rectCurrentSymbolLabel, m_currentCheatSymbol.ToString() + '\n' + symname, labelStyle);

            if (GUI.Button(rectSingleTestButton, "Run This Test", buttonStyle)) {
                RunSingleSymbolPayTest(m_currentCheatSymbol, m_symbolLandCount);
            }
            
            // Update also forces m_runningAllPayTests off during free spins, so showing a label
            // here keeps the user from restarting it.
            if (m_bDoingFreeSpins) {
                GUI.Label(rectRunAllPayTestsControl, "--no auto-test in free spin--", headerStyle);
            } else {
                string runPayTestCaseTxt = m_runningAllPayTests ? "STOP" : "Run";
                if (GUI.Button(rectRunAllPayTestsControl, runPayTestCaseTxt + " All Pay Tests", buttonStyle)) {
                    // Stopping only clears the flag; a cheat already broadcast still applies to
                    // its spin.
                    m_runningAllPayTests = !m_runningAllPayTests;
                    if (m_runningAllPayTests) {
                        InitiateAutoTests();
                    }
                }
            }
    
            // Called last so the buttons above receive their clicks before the rest of the window
            // is made draggable.
            GUI.DragWindow();
        }
        
        /// <summary>
        /// Uses Unity GUI calls, so it must be called from an OnGUI context; nothing is drawn while
        /// hidden.
        /// </summary>
        public static void Draw()
        {
            if (m_visible) {
                // GUI.Window returns the rect after any drag, and storing it back keeps the window
                // where the user moved it.
                rectSymbolPayTestWin = GUI.Window(43, rectSymbolPayTestWin, HandleTestGuiWindow, "AUTO PAY-TESTS");
                popupWarning.Draw(); // this may or may not have anything to show
            }
        }

        /// <summary>
        /// Only the two OBDEREL_MONEYBURST types replace popupWarning with a warning and open it;
        /// for other types the existing popup is left as it is.
        /// </summary>
        private static void HandleInitialPopup()
        {
            bool showPopup = false;
            
            // if this machine needs to do something special, show this popup
            switch (m_slotType) {
            case(SlotTypes.OBDEREL_MONEYBURST_NARROW):
            case(SlotTypes.OBDEREL_MONEYBURST_WIDE):
                showPopup = true;
                popupWarning = new PhantomUnityPopup("Moneyburst Warning!", "Moneyburst only works with the reelStop offset of 2.\n Payline is along the top\n Number of Paylines MUST be set to 2!", PhantomUnityPopup.PopupType.Okay, PhantomUnityPopup.MIDDLE_THIRD_SIZE_WIN_RECT);
                break;
            default:
                break;
            }
            
            if (showPopup) {
                popupWarning.Popup();
            }
        }
        
        /** \brief
         * Calculates/Gets the payline required to get the specified symbol 
         * with specified count, and sends that payline with the next spin broadcast
         */
        private static void RunSingleSymbolPayTest(int symbol, int count)
        {
            // Log text only; the cheat is built and sent whether or not verification data exists.
            TestVerificationData tvd = CheatWindow.GetTestVerificationData();
            string symname = string.Empty;
            string expectedNoWinWarning = string.Empty;
            
            // pull info from verification file, if loaded
            if (tvd != null) {
                symname = tvd.GetSymbolName(symbol);
                // A zero pay for this symbol and count only adds a note to the log; the test still
                // runs.
                if (tvd.GetSymbolPay(symbol, count) == 0) {
                    expectedNoWinWarning = ", NO EXPECTED WIN!";
                }
            }
            PhantomLog.Debug("Running Single Symbol Pay Test for Symbol: " 
                              + symbol + "=" + symname + ", count: " 
                              + count + expectedNoWinWarning);
            
            // The array holds one reel-stop index per reel, not symbol ids.
            int[] payline = GetHorizontalPaylineFor(symbol, count);
            // The cheat is broadcast before the bet request so it is already set when the repeat
            // bet triggers the spin.
            SlotEventDispatcher.Broadcast(new SlotEventSetCheatForNextSpin(payline));
            
            // broadcast a repetition of the previous bet, the 'cheat' will be applied on the next spin
            SlotEventDispatcher.Broadcast(new SlotEventRequestRepeatBetExternal());
        }
        
        /** \brief
         * Finds the index for the symbol that is already there, 
         * and that is an offseted number of spots below it
         */
        private static int GetLastIndexOnReelOf(int symbol, int reel, int reelStopOffset)
        {
            // Returns 0 when reels are not loaded, which still yields a usable stop index.
            int result = 0;
            if (m_slotReels == null) {
                PhantomLog.Debug("Error: No Reel Probs loaded");
            } else {
                result = m_slotReels[reel].GetLastInstanceOf(symbol);
                
                // this means that the symbol was not there, so just use 
                // a non-matching symbol instead - this will line almost
                // anything up with the same count
                if (result == -1) {
                    PhantomLog.Debug("Symbol " + symbol + " not found on reel " + reel);
                    result = m_slotReels[reel].GetFirstUnmatchingSymbol(0, m_wildSymbol);
                }
                
                // Each step moves the index back one position within 0 to iMaxReelStop - 1; a
                // symbol at index 7 with offset 2 gives stop 5, placing the symbol two rows below
                // the stop.
                for (int i = 0; i < reelStopOffset; i++) {
                    DebugUtils.Decrement(ref result, 0, m_slotReels[reel].iMaxReelStop - 1);
                }
            }
            return result;
        }
        
        /** \brief
         * Finds the index for the symbol that is not the one being requested,
         * and that is not a wild symbol
         */
        private static int GetFirstUnmatchingIndexOnReel(int symbol, int reel, int reelStopOffset)
        {
            // Used for reels past the requested count so the line breaks there and pays at that
            // count, not a longer one.
            int result = 0;
            if (m_slotReels == null) {
                PhantomLog.Debug("Error: No Reel Probs loaded");
            } else {
                // Searches from position 0 for a symbol that is neither the requested symbol nor
                // the wild, since a wild would extend the match.
                result = m_slotReels[reel].GetFirstUnmatchingSymbol(0, symbol, m_wildSymbol);
                // A -1 result is returned unshifted, so the caller gets -1 as that reel's stop
                // index.
                if (result != -1) {
                    for (int i = 0; i < reelStopOffset; i++) {
                        DebugUtils.Decrement(ref result, 0, m_slotReels[reel].iMaxReelStop - 1);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fills indexList in place, one entry per reel up to m_numberOfReels; indexList must be at
        /// least that long.
        /// </summary>
        private static void BuildHorizontalPaylineBySlotType(int[] indexList, int symbol, int count, SlotTypes slotType)
        {
            switch (slotType) {
            case (SlotTypes.OBDEREL_MONEYBURST_WIDE):
            case (SlotTypes.OBDEREL_MONEYBURST_NARROW):
                //moneyburst machines 
                int thisReelOffset = m_reelstopOffset;
                for (int i = 0; i < m_numberOfReels; i++) {
                    if (i > 3 && m_reelstopOffset > 0) {
                        thisReelOffset = m_reelstopOffset - 1; // prevent tie on appropriate sides of the payline
                    }
                    
                    // count+2 because it doesn't use the first and second reels...
                    if ((i < (count+2)) 
                        && i != 2
                        && i != 3
                    ) {
                        indexList[i] = GetLastIndexOnReelOf(symbol, i, thisReelOffset);
                    } else {
                        indexList[i] = GetFirstUnmatchingIndexOnReel(symbol, i, thisReelOffset);
                    }
                }
                break;
            default: 
                // For count 3 on five reels this yields symbol, symbol, symbol, then two
                // non-matching stops, all shifted by the same offset.
                for (int i = 0; i < m_numberOfReels; i++) {
                    if (i < count) {
                        indexList[i] = GetLastIndexOnReelOf(symbol, i, m_reelstopOffset);
                    } else {
                        indexList[i] = GetFirstUnmatchingIndexOnReel(symbol, i, m_reelstopOffset);
                    }
                }
                break;
            }
        }
        
        /** \brief
         * Creates a Payline of lengh = m_numberOfReels
         * First 'count' - that won't tie up against either side 
         * are the symbol, so they will pay if it is in paytable for that count
         */
        private static int[] GetHorizontalPaylineFor(int symbol, int count)
        {
            // On the error path the array stays all zeros and is still returned and broadcast,
            // which forces stop 0 on every reel.
            int[] pathAsIndexes = new int[m_numberOfReels];
            // count is compared with the number of loaded reels rather than m_numberOfReels.
            if (m_slotReels == null || count > m_slotReels.Length) {
                PhantomLog.Debug("CHEAT ERROR: tried to make a payline longer than row (or reels aren't loaded)");
            } else {
                BuildHorizontalPaylineBySlotType(pathAsIndexes, symbol, count, m_slotType);
            }
            
            return pathAsIndexes;
        }

        /** \brief
         * Turns the window on or off
         */
        public static void SetVisible(bool visible)
        {
            // The popup is offered only on a hidden-to-visible change, so repeated
            // SetVisible(true) calls do not reopen it.
            if (visible && m_visible != visible) {
                HandleInitialPopup();                
            }
            m_visible = visible;
        }
        
        /** \brief
         * returns whether the window is on or off
         */
        public static bool IsVisible()
        {
            return m_visible;
        }
        
        /** \brief
         * Returns the special symbol that the user wants to 
         * be in his payline from the GUI...
         */
        private static int SpecialEnumToSpecialInt(SpecialSymbolsEnum specialEnum)
        {
            // -1 is returned only for a value outside the four enum members.
            int value = -1;
            switch(specialEnum) {
            case (SpecialSymbolsEnum.FS):
                value = m_freespinSymbol;
                break;
            case (SpecialSymbolsEnum.WILD):
                value = m_wildSymbol;
                break;
            case (SpecialSymbolsEnum.SCAT):
                value = m_scatterSymbol;
                break;
            case (SpecialSymbolsEnum.BONUS):
                value = m_bonusSymbol;
                break;
            default:
                break;
            }
            return value;
        }
       
        /** \brief
         * increments the symbol regardless of what the symbols are
         */
        public static bool IncrementSymbol(ref int symbol, int minValue, int maxValue)
        {
            // The four special ids come from the last Update; the return value is what the
            // auto-test loop uses to detect the end of the symbol range.
            return DebugUtils.IncrementSymbol(ref symbol, minValue, maxValue, 
                   m_bonusSymbol, m_wildSymbol, m_scatterSymbol, m_freespinSymbol);
        }
       
        /** \brief
         * decrements the symbol regardless of what the symbols are
         */
        public static bool DecrementSymbol(ref int symbol, int minValue, int maxValue)
        {
            // Mirrors IncrementSymbol with the same special ids and bounds.
            return DebugUtils.DecrementSymbol(ref symbol, minValue, maxValue, 
                   m_bonusSymbol, m_wildSymbol, m_scatterSymbol, m_freespinSymbol);
        }
        
        /** \brief
         * Finds the highest numbered symbol on the reel, 
         * such that we can use them only to prevent value rollover
         */
        private static int FindHighestSymbol()
        {
            // Scans every stop of every reel and returns the largest symbol id, or 0 if none is
            // higher; m_slotReels must be loaded or the loop throws.
            int highestSymbol = 0;
            
            for (int i = 0; i < m_slotReels.Length; ++i) {
                for (int j = 0; j < m_slotReels[i].GetNumberOfStops(); ++j) {
                    if (m_slotReels[i].GetSymbolOnReelAt(j) > highestSymbol) {
                        highestSymbol = m_slotReels[i].GetSymbolOnReelAt(j);
                    }
                }
            }
            
            return highestSymbol;
        }
        
        //definitely happens at the start of every deal - also happens at some other points
        private static void HandleReadyForNewSpinEvent(SlotEvent e)
        {
            // The auto-test loop waits for this flag before launching its next case.
            m_readyToSpin = true;
        }
        
        //if we had a cheat in effect for one spin, reset it now
        private static void HandleShowWinningLineEvent(SlotEvent e)
        {
            // The cast relies on Init registering this handler only for SHOW_WINNING_LINE.
            SlotEventShowWinningLine showWinningLineEvent = (SlotEventShowWinningLine) e;
            TestVerificationData tvd = CheatWindow.GetTestVerificationData();
            
            bool doDebugOutputToConsoleToo = m_visible;
            
            // Results are logged only while the window is visible, so hidden-window spins are not
            // checked.
            if(m_visible) {
                // log the winning symbol and the amount it paid
                for (int i = 0; i < showWinningLineEvent.winningLines.Size(); ++i) {
                    WinningLineInfo wli = showWinningLineEvent.winningLines[i];
                    int winningSymbol = wli.GetWinningSymbol();
                    string symname = string.Empty;
                    long expectedWin = -1;
                    
                    // creditsWon is truncated to int before the comparison.
                    int actualResult = (int) wli.creditsWon;
                    int testCount = wli.winningSymbolCount;
                    
                    if (tvd == null) {
                        PhantomLog.Debug("No Verification Data Loaded...", doDebugOutputToConsoleToo);
                    } else {
                        symname = tvd.GetSymbolName(winningSymbol);
                        // The expected value is the table pay for this symbol and count times the
                        // bet per line; without verification data it stays -1.
                        expectedWin = tvd.GetSymbolPay(winningSymbol, testCount) * CheatWindow.GetBetPerLine();
                    }
                    
                    PhantomLog.Debug("SYMBOL PAY TEST CASE RESULTS for Symbol: " 
                          + winningSymbol + "=" + symname + ", count: " 
                          + testCount, doDebugOutputToConsoleToo);

                    PhantomLog.Debug("Expected Win: " + expectedWin, doDebugOutputToConsoleToo);
                    PhantomLog.Debug("Actual Win  : " + actualResult, doDebugOutputToConsoleToo);

                    if (expectedWin != actualResult) {
                        PhantomLog.Debug("RESULTS: ******* TEST FAILED ******", doDebugOutputToConsoleToo);
                    } else {
                        PhantomLog.Debug("Test Passed!", doDebugOutputToConsoleToo);
                    }
                    
                    PhantomLog.Debug("-----------------------------------------------------------------------", doDebugOutputToConsoleToo);
                }
            }
        }
    }
    
    /// <summary>
    /// Read-only lookup of names, pays and payline shapes for one game, loaded into CheatWindow and
    /// queried by the test window.
    /// </summary>
    public class TestVerificationData
    {
        private string m_gameName;
        /// <summary>
        /// Pays are indexed by count minus one, so column 0 holds the pay for a single symbol.
        /// </summary>
        private int[,] m_symbolPays; // first index is the symbol, second is symbol count
        private string[] m_symbolNames;
        private PaylineShape[] m_paylineShapes;
        
        private int m_symbolCount;
        private int m_paylineCount;
        
        /// <summary>
        /// symbolNames and paylineShapes must be non-null because their lengths are read here; the
        /// symbol count comes from the names array, not from the pay table.
        /// </summary>
        public TestVerificationData(string gameName, int[,] symbolPays, string[] symbolNames, PaylineShape[] paylineShapes)
        {
            m_gameName = gameName;
            m_symbolPays = symbolPays;
            m_symbolNames = symbolNames;
            m_paylineShapes = paylineShapes;
            m_symbolCount = symbolNames.Length;
            
            PhantomLog.Debug("#### loaded symbol count in class is: " + m_symbolCount);   
            
            m_paylineCount = paylineShapes.Length;
        }   
        
        public string GetGameName()
        {
            return m_gameName;
        }
        
        /// <summary>
        /// Copies the first five count columns for a symbol, so the pay table needs at least five
        /// columns.
        /// </summary>
        public int[] GetSymbolPays(int symbol)
        {
            int[] result = new int[5];
            for (int i = 0; i < result.Length; ++i) {
                result[i] = m_symbolPays[symbol, i];
            }
            return result;
        }
        
        public int GetSymbolPay(int symbol, int count)
        {
            // count is 1-based; a count of 0 or above the column count throws
            // IndexOutOfRangeException.
            return m_symbolPays[symbol, count-1];
        }
        
        public string GetSymbolName(int symbol)
        {
            // symbol must be a valid index into the names array, or this throws.
            return m_symbolNames[symbol];
        }
        
        public PaylineShape GetPaylineShape(int paylineIndex)
        {
            return m_paylineShapes[paylineIndex];
        }
        
        public int GetSymbolCount()
        {
            return m_symbolCount;
        }
        
        public int GetPaylineCount()
        {
            return m_paylineCount;
        }
    }
}
