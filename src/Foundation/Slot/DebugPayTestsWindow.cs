using UnityEngine;
using System;
using System.Collections.Generic;
 
namespace RENNOTIA.Foundation.Slot
{
   public static class DebugPayTestsWindow
   {
      #region Constants
      const int CX = 5;
      const int CY = 35;
      const int CWIDTH = 300;
      const int CHEIGHT = 30;
      const int LABEL_OFFSET = 10;
      #endregion

      #region Static data
      private static bool m_visible = false;
      private static bool m_oneTimeUpdateCalled = false;

      // gui control rectangles
      private static Rect rectResetTestsControl = new Rect( CX, CY / 2f, CWIDTH / 2, CHEIGHT );
      private static Rect rectNextPayTestControl = new Rect( rectResetTestsControl.xMax, CY / 2f, CWIDTH / 2, CHEIGHT );
      private static Rect rectReelStopOffsetLabel = new Rect( CX, rectNextPayTestControl.yMax + CHEIGHT / 2, CWIDTH, CHEIGHT );
      private static Rect rectReelStopOffsetControl = new Rect( CX, rectReelStopOffsetLabel.yMax - CX, CWIDTH, CHEIGHT );
      private static Rect rectCurrentSymbolLabel = new Rect( CX, rectReelStopOffsetControl.yMax + CHEIGHT / 2, CWIDTH, CHEIGHT );
      private static Rect rectCurrentSymbolControl = new Rect( CX, rectCurrentSymbolLabel.yMax - CX, CWIDTH, CHEIGHT );
      private static Rect rectSliderCountLabel = new Rect( CX, rectCurrentSymbolControl.yMax + CHEIGHT / 2, CWIDTH, CHEIGHT );
      private static Rect rectSliderCountControl = new Rect( CX, rectSliderCountLabel.yMax - CX, CWIDTH, CHEIGHT );
      private static Rect rectRunAllPayTestsControl = new Rect( CX, rectSliderCountControl.yMax + CX, CWIDTH, CHEIGHT );
      private static Rect rectTriggerSpecialControl = new Rect( CX, rectRunAllPayTestsControl.yMax + CX, CWIDTH, CHEIGHT );
      private static Rect rectTriggerSliderSymbolValueControl = new Rect( CX, rectTriggerSpecialControl.yMax + CX, CWIDTH / 2 - CX * 3, CHEIGHT );
      private static Rect rectTriggerSliderSymbolLabel = new Rect( rectTriggerSliderSymbolValueControl.xMax + LABEL_OFFSET + CX, rectTriggerSliderSymbolValueControl.y + LABEL_OFFSET, CWIDTH / 2, CHEIGHT );

      // main window control rect
      private static Rect rectTestingWin = new Rect();
      private static Rect rectInitialTestWin = new Rect( 0, 250, 310, 384.5f ); // initial spot for control

      private static PhantomUnityPopup popupWarning = new PhantomUnityPopup();

      private static List<int[]> m_symbolPayLists;
      private static int m_currentCheatSymbol = 0;
      private static SlotReel[] m_slotReels;
      private static int m_bonusSymbol;
      private static int m_wildSymbol;
      private static int m_scatterSymbol;
      private static int m_freespinSymbol;
      private static int m_firstSymbol;
      private static int m_numberOfReels;
      private static SlotTypes m_slotType;
      private static SpecialSymbolsEnum m_triggerSpecialSymbol = SpecialSymbolsEnum.FS;
      private static int m_symbolLandCount = 3;                 // starting count of how many symbols to land (to be filled in with other symbols)
      private static int m_symbolCount = 0;
      private static int m_lastSymbol = 0;
      private static bool m_readyToSpin                 = false; // are we ready for a new spin (a new set of cheats)?
      private static bool m_bDoingFreeSpins             = false;
      private static bool m_runningAllPayTests          = false;
      private static int m_reelstopOffset = 2;
      private static PhantomSimpleTimer m_timerBetweenTestCases = new PhantomSimpleTimer();
      #endregion

      private enum SpecialSymbolsEnum
      {
         FS = 0,
         WILD,
         SCAT,
         BONUS,
         LAST = BONUS
      }


      /// <summary>
      /// Init this instance.
      /// </summary>
      public static void Init()
      {
         m_visible                           = false;
         m_oneTimeUpdateCalled               = false;
         rectTestingWin                      = rectInitialTestWin;
         // -1 marks no symbol chosen yet. RunSinglePayTestSpin sees it as below the first symbol
         // and resets before using it.
         m_currentCheatSymbol                = -1; 
         m_readyToSpin                       = false; 
         m_symbolLandCount                   = 3;
         m_triggerSpecialSymbol              = SpecialSymbolsEnum.FS;

         // DeInit removes this listener, so Init and DeInit must be called in pairs or the handler
         // is added more than once.
         SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.READY_FOR_NEW_SPIN, HandleReadyForNewSpinEvent );
      }


      /// <summary>
      /// DeInit this instance.
      /// </summary>
      public static void DeInit()
      {
         SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.READY_FOR_NEW_SPIN, HandleReadyForNewSpinEvent );         
      }


      /// <summary>
      /// Update this instance.
      /// </summary>
      public static void Update()
      {
         m_slotReels             = CheatWindow.GetSlotReels();
         m_bonusSymbol           = CheatWindow.GetBonusSymbol();
         m_wildSymbol            = CheatWindow.GetWildSymbol();
         m_scatterSymbol         = CheatWindow.GetScatterSymbol();
         m_freespinSymbol        = CheatWindow.GetFreeSpinSymbol();
         m_symbolCount           = CheatWindow.GetSymbolCount();
         // make sure we have this set
         m_lastSymbol            = CheatWindow.GetLastSymbol();

         m_bDoingFreeSpins       = CheatWindow.IsDoingFreeSpins();
         m_numberOfReels         = CheatWindow.GetNumberOfReels();
         m_slotType              = CheatWindow.GetSlotType();

         // don't include special symbols
         if ( m_lastSymbol < m_symbolCount )
         {
            // don't include special symbols
            m_firstSymbol        = 0;
         }
         else
         {
            // don't include special symbols
            m_firstSymbol        = m_symbolCount;
         }

         // during freespins, just force the running of one cheat, re-check after every spin to alter payouts
         if( m_bDoingFreeSpins )
         {
            m_runningAllPayTests = false;
            m_readyToSpin        = true;
         }
         
         UpdateRunPayTestCases();

         if( !( m_oneTimeUpdateCalled ) )
         {
            OneTimeUpdate();
         }
      }


      /// <summary>
      /// One time update.
      /// </summary>
      private static void OneTimeUpdate()
      {
         m_oneTimeUpdateCalled = true;
      }


      /// <summary>
      /// Updates the run pay test cases.
      /// </summary>
      private static void UpdateRunPayTestCases()
      {
         // check state of run all pay tests
         if( m_runningAllPayTests )
         {
            // not yet cheating pay test case
            if( !( m_timerBetweenTestCases.IsStarted() ) )
            {
               // Wait between automated test cases so each spin can resolve before the next cheat
               // is set.
               m_timerBetweenTestCases.StartTimer( 300f );
            }
            else if( m_timerBetweenTestCases.IsDone() )
            {
               // set the next run cheat case (if we haven't already)
               bool bSuccessfulSpin = RunSinglePayTestSpin( m_currentCheatSymbol, 42 ); // random number to show it wasn't a manual spin.
               if( bSuccessfulSpin )
               {
                  // When IncrementSymbol returns true, the symbol has wrapped past the last
                  // symbol. The land count then goes up and the pay lists are rebuilt.
                  bool bLoopback = IncrementSymbol( ref m_currentCheatSymbol, m_firstSymbol, m_lastSymbol );
                  
                  // start over with symbols, but increment the count.
                  if( bLoopback )
                  {
                     CalcNextSymbolPays();
                  }
               }
            }
         }
      }

      
      /// <summary>
      /// Resets the run all pay tests.
      /// </summary>
      /// <param name="symbolStart">Symbol start.</param>
      /// <param name="countStart">Count start.</param>
      private static void ResetPayTests( int symbolStart, int countStart )
      {
         PhantomLog.Debug( "Reset Pay Tests.  Symbols " + m_firstSymbol + " to " + m_lastSymbol );
         // Start one below the requested symbol because IncrementSymbol below moves it forward.
         // This lets the increment skip bonus, wild, scatter and free-spin symbols, even when the
         // start symbol is itself one of them.
         m_currentCheatSymbol = symbolStart - 1;   // get ready for a pre-increment
         m_symbolLandCount = countStart;           // starting count of match symbols
         IncrementSymbol( ref m_currentCheatSymbol, m_firstSymbol, m_lastSymbol );  // start the cheating cycle

         // clear out the older symbols
         m_symbolPayLists = CalcSymbolPays( m_firstSymbol, m_lastSymbol, m_symbolLandCount );
      }


      /// <summary>
      /// Calculates the next symbol pays.
      /// </summary>
      private static void CalcNextSymbolPays()
      {
         // Raise the number of matching symbols to land. When this wraps past 5, every count has
         // been run and the automatic run stops.
         bool bLoopback = DebugUtils.Increment( ref m_symbolLandCount, 5 );

         // if we hit the max value then we're done with the pay tests
         if( bLoopback )
         {
            m_runningAllPayTests = false;
         }

         // clear out the older symbols
         m_symbolPayLists = CalcSymbolPays( m_firstSymbol, m_lastSymbol, m_symbolLandCount );
      }

      
      /// <summary>
      /// Handles the GUI window.
      /// </summary>
      /// <param name="windowID">Window I.</param>
      public static void HandleTestGuiWindow( int windowID )
      {
         float flSliderReturn;

         // style for bigger word banks
         GUIStyle labelStyle = new GUIStyle();
         labelStyle.fontSize = 18;
         labelStyle.fontStyle = FontStyle.Bold;
         labelStyle.normal.textColor = Color.white;

         // normal button style with new font
         GUIStyle fontButtonStyle            = new GUIStyle( "Button" );
         fontButtonStyle.fontStyle           = FontStyle.Bold;     

         // test case specific buttons
         if( GUI.Button( rectResetTestsControl, "Reset Tests", fontButtonStyle ) )
         {
            ResetPayTests( m_firstSymbol, 2 );
         }

         if( GUI.Button( rectNextPayTestControl, "Run 1 Test Case", fontButtonStyle ) )
         {
            // set the next run cheat case (if we haven't already)
            bool bSuccessfulSpin = RunSinglePayTestSpin( m_currentCheatSymbol, 42 ); // random number to show it wasn't a manual spin.
            
            if( bSuccessfulSpin )
            {
               bool bLoopback = IncrementSymbol( ref m_currentCheatSymbol, m_firstSymbol, m_lastSymbol );
               
               // start over with symbols, but increment the count.
               if( bLoopback )
               {
                  CalcNextSymbolPays();
               }
            }            
         }

         // The slider value truncates on the cast, so reaching the last symbol takes the slider's
         // full end position.
         flSliderReturn = GUI.HorizontalSlider( rectCurrentSymbolControl, m_currentCheatSymbol, m_firstSymbol, m_lastSymbol );
         m_currentCheatSymbol = (int)flSliderReturn;
         GUI.Label( rectCurrentSymbolLabel, ( "Symbol: " + m_currentCheatSymbol ), labelStyle );

         if( m_bDoingFreeSpins )
         {
            // don't run the tests during free spins
            GUI.Label( rectRunAllPayTestsControl, "--no auto-test in free spin--", labelStyle );
         }
         else
         {
            // Run All Pay Tests Button
            string strTestRunningIndicator = ( m_runningAllPayTests ) ? "Stop" : "Run";
            if( GUI.Button( rectRunAllPayTestsControl, strTestRunningIndicator + " All Pay Tests", fontButtonStyle ) )
            {
               // The run resets from the current slider symbol and count before toggling. Pressing
               // Stop resets as well.
               ResetPayTests( m_currentCheatSymbol, m_symbolLandCount );
               m_runningAllPayTests = !m_runningAllPayTests;
            }
         }

         // "global" cheat modifying controls
         flSliderReturn                = ( GUI.HorizontalSlider( rectReelStopOffsetControl, m_reelstopOffset, 0, 4 ) );
         m_reelstopOffset              = (int)flSliderReturn;

         GUI.Label( rectReelStopOffsetLabel, ( "ReelStop: " + m_reelstopOffset ), labelStyle );
        
         // special symbol trigger
         // just slide from 0 to 3
         m_triggerSpecialSymbol        = (SpecialSymbolsEnum)( GUI.HorizontalSlider( rectTriggerSliderSymbolValueControl, (int)m_triggerSpecialSymbol, 0, (int)SpecialSymbolsEnum.LAST ) );
         GUI.Label( rectTriggerSliderSymbolLabel, ( "Trigger Sym" ), labelStyle );

         int count = m_symbolLandCount;
         flSliderReturn                = ( GUI.HorizontalSlider( rectSliderCountControl, m_symbolLandCount, 1, 5 ) );
         m_symbolLandCount              = (int)flSliderReturn;
         GUI.Label( rectSliderCountLabel, ( "Count: " + m_symbolLandCount ), labelStyle );

         // Rebuild the pay lists only when the count slider actually changed, because rebuilding
         // scans every reel for every symbol.
         if ( m_symbolLandCount != count )
         {
            m_symbolPayLists = CalcSymbolPays( m_firstSymbol, m_lastSymbol, m_symbolLandCount );
         }

         if( GUI.Button( rectTriggerSpecialControl, "TRIGGER " + m_triggerSpecialSymbol, fontButtonStyle ) )
         {
            SpinForSpecificSymbol( SpecialEnumToSpecialInt( m_triggerSpecialSymbol ), m_symbolLandCount );
         }


         // allow window dragging (but not initial sizing bar)
         GUI.DragWindow();
      }

      
      /// <summary>
      /// Draws the gui.
      /// </summary>
      public static void Draw()
      {
         // now draw the gui
         if( m_visible )
         {
            // Window ID 43 must not clash with other IMGUI windows drawn in the same frame.
            rectTestingWin = GUI.Window( 43,                       // each window has unique ID
                                        rectTestingWin,    // window rectangle
                                        HandleTestGuiWindow,       // function name to handle this window
                                        "AUTO PAY-TESTS" );        // title of this window
            popupWarning.Draw();
         }
      }

      
      /// <summary>
      /// Some slot types need an initial/warning popup
      /// </summary>
      private static void HandleInitialPopup()
      {
         var bShouldPopup = false;

         switch ( m_slotType )
         {
            case SlotTypes.OBDEREL_MONEYBURST_WIDE:
            case SlotTypes.OBDEREL_MONEYBURST_NARROW:
            {
               bShouldPopup = true;
               // This replaces the popup object that Draw renders, so the warning appears on the
               // next draw while the window is visible.
               popupWarning = new PhantomUnityPopup( "Moneyburst Warning!", "Moneyburst only works with the reelStop offset of 2.\n Payline is along the top", PhantomUnityPopup.PopupType.Okay, PhantomUnityPopup.DEFAULT_WIN_RECT );
               break;
            }
            default:
            {
               break;
            }
         }

         if( bShouldPopup )
         {
            popupWarning.Popup();
         }
      }

      
      /// <summary>
      /// Runs a single pay test spin.
      /// </summary>
      /// <returns><c>true</c>, if single pay test spin was run, <c>false</c> otherwise.</returns>
      /// <param name="symbolValue">Symbol value.</param>
      /// <param name="testNumber">Test number.</param>
      private static bool RunSinglePayTestSpin( int symbolValue, int testNumber )
      {
         bool bSuccessfulSpin = false;

         if( m_symbolPayLists != null && m_symbolPayLists.Count > 0 )
         {
            // if our symbolValue is below our first possible symbol
            // probably a trigger symbol or something else that we don't want.
            if ( symbolValue < m_firstSymbol )
            {
               // If the symbol is below the first symbol, the cycle restarts from the first symbol
               // with a count of 2. The reset pre-increments, which can skip special symbols, so
               // the symbol is re-read from m_currentCheatSymbol.
               ResetPayTests( m_firstSymbol, 2 );   
               symbolValue = m_currentCheatSymbol;
            }

            // Index into the pay lists relative to the first symbol: with a first symbol of 2,
            // symbol 5 reads entry 3. CalcSymbolPays builds one entry per symbol from the first to
            // the last symbol inclusive, so a symbol above the last symbol would index past the
            // end.
            int[] cheatListIndex = m_symbolPayLists[ symbolValue - m_firstSymbol ];

            // The cheat is only sent once the game has reported READY_FOR_NEW_SPIN. Otherwise no
            // cheat is set and the method returns false, so the caller does not advance to the
            // next symbol. The repeat-bet request below is broadcast either way.
            if( m_readyToSpin )
            {
               m_readyToSpin = false;
               bSuccessfulSpin = true;
               SlotEventDispatcher.Broadcast( new SlotEventSetCheatForNextSpin( cheatListIndex ) );
            }
   
            // tell system to spin                  
            SlotEventDispatcher.Broadcast( new SlotEventRequestRepeatBetExternal() );
         }
         else
         {
            PhantomLog.Debug( "Error: No Unit Test Symbol Pays Available" );                     
         }

         return bSuccessfulSpin;
      }
      

      /// <summary>
      /// Used to just spin a single symbol across the reels at the current reel stops.
      /// E.g. trigger a Bonus or Free Spins by dropping them on the payline.
      /// </summary>
      /// <param name="symbol">Symbol.</param>
      private static void SpinForSpecificSymbol( int symbol, int count )
      {
         int[] cheatListIndex = GetHorizontalPaylineFor( symbol, count );

         // cheat these for our next result
         SlotEventDispatcher.Broadcast( new SlotEventSetCheatForNextSpin( cheatListIndex ) );

         // The log reads every index in the array, one per reel.
         string strReels = "";
         for ( int i = 0; i < cheatListIndex.Length; i++ )
         {
            strReels += ( ( i == 0 ) ? " " : ",  " ) + i + ":" + cheatListIndex[ i ];
         }
         PhantomLog.Debug( "Set Reels for Symbol: " + symbol + ", reels:" + strReels );

         // tell system to spin                  
         SlotEventDispatcher.Broadcast( new SlotEventRequestRepeatBetExternal() );
      }


      /// <summary>
      /// Gets the last index on reel of.
      /// </summary>
      /// <returns>The last index on reel of.</returns>
      /// <param name="symbol">Symbol.</param>
      /// <param name="reel">Reel.</param>
      private static int GetLastIndexOnReelOf( int symbol, int reel, int reelStopOffset )
      {
         int stopIndex = 0;

         if (m_slotReels == null)
         {
            PhantomLog.Debug("Error: No Reel Probs loaded");
            return 0;
         }

         stopIndex = m_slotReels[reel].GetLastInstanceOf( symbol ); 

         // symbol wasn't on the reel at all! put a non pay, non wild symbol there.
         if (stopIndex == -1)
         {
            PhantomLog.Debug("Symbol " + symbol + " not found on reel " + reel);
            stopIndex = m_slotReels[reel].GetFirstUnmatchingSymbol(0, new int[] { m_wildSymbol });
         }

         // Step the stop back once per offset, wrapping within 0 to iMaxReelStop - 1, so the
         // symbol lands that many rows below the stop position. For example, with an offset of 2
         // and a symbol at stop 1 on a 20-stop reel, the result is 19.
         for ( int i = 0; i < reelStopOffset; i++ )
         {
            DebugUtils.Decrement( ref stopIndex, 0, (int)((int)m_slotReels[ reel ].iMaxReelStop - 1) );
         }

         return stopIndex;
      }


      /// <summary>
      /// Gets the first index on reel of.
      /// </summary>
      /// <returns>The first index on reel not matching page symbol.</returns>
      /// <param name="symbol">Symbol.</param>
      /// <param name="reel">Reel.</param>
      private static int GetFirstUnmatchingIndexOnReel( int symbol, int reel, int reelStopOffset )
      {
         int stopIndex = 0;

         if (m_slotReels == null)
         {
            PhantomLog.Debug("Error: No Reel Probs loaded");
         }
         else
         {
            // The filler stop must be neither the test symbol nor wild, or the match would extend
            // past the requested count.
            stopIndex = m_slotReels[reel].GetFirstUnmatchingSymbol( 0, new int[] { symbol, m_wildSymbol } );

            // When no unmatching stop is found, the -1 is returned unchanged with no offset
            // applied.
            if( stopIndex != -1 )
            {
               for ( int i = 0; i < reelStopOffset; i++ )
               {
                  DebugUtils.Decrement( ref stopIndex, 0, (int)( m_slotReels[ reel ].iMaxReelStop - 1 ) );
               }
            }
         }

         return stopIndex;
      }      
      

      /// <summary>
      /// Builds the list of reel stops to achieve a horizontal payline
      /// based on how many reels and different slot mechanics 
      /// (e.g. incline or horizon
      /// </summary>
      /// <param name="indexList">Index list.</param>
      /// <param name="symbol">Symbol.</param>
      /// <param name="count">Count.</param>
      /// <param name="slotType">Slot type.</param>
      private static void BuildHorizontalPaylineBySlotType( int[] indexList, int symbol, int count, SlotTypes slotType )
      {
         switch( slotType )
         {
            case SlotTypes.OBDEREL_MONEYBURST_NARROW:          
            case SlotTypes.OBDEREL_MONEYBURST_WIDE:
            {
               int iReelStopOffset = m_reelstopOffset;

               for (int i = 0; i < m_numberOfReels; i++)
               {
                  // only at the end of the slot, if we have other reel stops offset
                  // that need to be adjusted
                  // this mostly only applies to Moneyburst, 
                  // but if we're using i==2, i==3 as the "Blanks" we can limit
                  // the spawns to just those reels
                  // when there are other reel stop offsets.
                  if ( i > 3 && m_reelstopOffset > 0 )
                  {
                     iReelStopOffset = m_reelstopOffset - 1;
                  }
                  
                  // Reels 2 and 3 are always filled with non-matching stops. Matching symbols go
                  // on reels 0, 1, and from reel 4 up to count + 1. For example, a count of 3 puts
                  // matches on reels 0, 1 and 4.
                  if ( i < count + 2 && i != 2 && i != 3 )
                  {
                     indexList[ i ] = GetLastIndexOnReelOf( symbol, i, iReelStopOffset );
                  }
                  else
                  {
                     indexList[ i ] = GetFirstUnmatchingIndexOnReel( symbol, i, iReelStopOffset );
                  }
               }
               
               break;
            }
            default :
            {
               // just add count symbols to the line, filler symbols for the rest
               for( int reels = 0; reels < m_numberOfReels; reels++ )
               {
                  // The first count reels get the symbol, and the remaining reels get filler. For
                  // example, a count of 3 on 5 reels gives three matches and two fillers.
                  if( reels < count )
                  {
                     indexList[ reels ] = GetLastIndexOnReelOf( symbol, reels, m_reelstopOffset );
                  }
                  else
                  {
                     indexList[ reels ] = GetFirstUnmatchingIndexOnReel( symbol, reels, m_reelstopOffset );
                  }
               }
               
               break;
            }
         }       
      }
      

      /// <summary>
      /// Builds a list of reel stops to achieve  
      /// a horizontal payline for the amount and symbol given.
      /// </summary>
      /// <returns>The horizontal payline for.</returns>
      /// <param name="symbol">Symbol.</param>
      /// <param name="count">Count.</param>
      private static int[] GetHorizontalPaylineFor( int symbol, int count )
      {
         // this one needs a filler symbol
         int[] iTempIndex = new int[ m_numberOfReels ];

         // A count larger than the number of reels cannot be placed. In that case the returned
         // array stays all zeros.
         if( ( m_slotReels == null ) || ( count > m_slotReels.Length ) )
         {
            PhantomLog.Debug( "CHEAT ERROR: tried to make a payline longer than row (or reels aren't loaded)" );   
         }
         else
         {
            BuildHorizontalPaylineBySlotType( iTempIndex, symbol, count, m_slotType );

            string printTempIndex = "Cheats for Symbol " + symbol + ": ";
            
            for ( int i = 0; i < iTempIndex.Length; i++ )
            {
               printTempIndex += iTempIndex[ i ] + ", ";
            }
            
            PhantomLog.Debug( PhantomUtil.PhantomGetTimeMS() + ": " + printTempIndex );
         }

         return iTempIndex;
      }

      
      /// <summary>
      /// Builds a list of lists of slot reel stops to achieve pays
      /// for certain symbols, then on reels.
      /// </summary>
      /// <returns>The symbol pays.</returns>
      /// <param name="firstSymbol">First symbol.</param>
      /// <param name="lastSymbol">Last symbol.</param>
      /// <param name="countPay">Count pay.</param>
      private static List<int[]> CalcSymbolPays( int firstSymbol, int lastSymbol, int countPay )
      {
         List<int[]> slotListIndexList = new List<int[]>();
         
         if( m_slotReels != null )
         {
            // This loop reads the fields, not the parameters. Every caller passes m_firstSymbol
            // and m_lastSymbol, so the two match.
            for( int symbol = m_firstSymbol; symbol <= m_lastSymbol; symbol++ )
            {
               slotListIndexList.Add( GetHorizontalPaylineFor( symbol, countPay ) );
            }
         }
         else
         {
            PhantomLog.Debug( "Error: No Reel Probs loaded" );
         }
         
         return slotListIndexList;
      }

      
      /// <summary>
      /// Sets whether this instance is visible.
      /// </summary>
      /// <param name="visible">If set to <c>true</c> visible.</param>
      public static void SetVisible( bool visible )
      {
         // if we're being asked to be turned on
         if( visible && ( m_visible != visible ) )
         {
            // manual GUI sizing screw's up the column calculations
            // so get this window's y position from the main cheat window
            Rect rectCheatWin = CheatWindow.GetWindowRect();
            // Place this window just below the main cheat window, 5 pixels down, each time it is
            // shown.
            rectTestingWin.y = rectCheatWin.y + rectCheatWin.height + 5;

            HandleInitialPopup();
         }
         
         m_visible = visible;
      }


      /// <summary>
      /// Determines whether this instance is visible.
      /// </summary>
      /// <returns><c>true</c> if this instance is visible; otherwise, <c>false</c>.</returns>
      public static bool IsVisible()
      {
        return m_visible;
      }


      /// <summary>
      /// Specials to special into.
      /// </summary>
      /// <returns>The enum to special int.</returns>
      /// <param name="specialEnum">Special enum.</param>
      private static int SpecialEnumToSpecialInt( SpecialSymbolsEnum specialEnum )
      {
         int specialIndex = -1;

         switch( specialEnum )
         {
            case SpecialSymbolsEnum.FS:
            {
               specialIndex = m_freespinSymbol;
               break;
            }
            case SpecialSymbolsEnum.WILD:
            {
               specialIndex = m_wildSymbol;
               break;
            }
            case SpecialSymbolsEnum.SCAT:
            {
               specialIndex = m_scatterSymbol;
               break;
            }
            case SpecialSymbolsEnum.BONUS:
            {
               specialIndex = m_bonusSymbol;
               break;
            }
            default:
            {
               break;
            }
         }

         return specialIndex;
      }


      /// <summary>
      /// Increments the symbol while ignoring symbols for bonus/wild/scatter/freespins.
      /// Use the static list with only the bonus functions as the list to "exclude"
      /// validSymbol = counter % maxStops;
      /// 
      /// minValue   = lowest index
      /// maxValue   = highest adjustable index
      /// symbol     = symbol to check
      /// iBonusSym  = Bonus Symbol
      /// iWildSym   = Wild Symbol
      /// iScatterSym= Scatter Symbol
      /// iFreeSym   = Freespin Symbol
      /// </summary>
      public static bool IncrementSymbol( ref int symbol, int minValue, int maxValue )
      {
         // Bonus, wild, scatter and free-spin symbols are excluded from the cycle, so only regular
         // paying symbols are tested.
         return DebugUtils.IncrementSymbol( ref symbol, minValue, maxValue, new int[]{ m_bonusSymbol, m_wildSymbol, m_scatterSymbol, m_freespinSymbol } );
      }


      /// <summary>
      /// Finds the highest symbol.
      /// </summary>
      /// <returns>The highest symbol.</returns>
      private static int FindHighestSymbol()
      {
         // find out max symbol value
         int maxSymbol = 0;
         
         // This assumes the reels are loaded. There is no null check on m_slotReels here.
         for ( int i = 0; i < m_slotReels.Length; i++ )
         {
            for ( int j = 0; j < m_slotReels[ i ].GetNumberOfStops(); j++ )
            {
               if ( m_slotReels[ i ].GetSymbolOnReelAt( j ) > maxSymbol ) 
               {
                  maxSymbol = m_slotReels[ i ].GetSymbolOnReelAt( j );
               }
            }
         }

         return maxSymbol;
      }

      
      #region Event Handlers

      private static void HandleReadyForNewSpinEvent( SlotEvent e )
      {
         // Set when the game can take a new spin. RunSinglePayTestSpin clears it once a cheat has
         // been sent.
         m_readyToSpin = true;
      }

      #endregion
   }
}
