/*
 * Drives the winning-payline display for this game's reels. SetPaylinesToCycle starts the cycle on
 * the first winning line. UpdatePaylineCycle, polled repeatedly, moves to the next line whenever
 * the timer sprite's queued dummy action has finished: it stops the previous line's animations and
 * shows the next line until all have been shown. Both methods share the current line index, the
 * cycle flags and the timer sprite. AnimateLine highlights each shown line by finding its paying
 * symbol, which BlinkSymbol then flashes with paired fades on the symbol and on the payline
 * renderer.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
    public class GoldenPharaohReelSet : HydraReelSet
    {
        private const float _FLOAT_ZERO                 = 0.0f;
        private const float _FLOAT_ONE                  = 1.0f;
        /// <summary>
        /// Length in milliseconds of each blink phase. BlinkSymbol queues six renderer fades 500 ms
        /// apart, so one blink sequence spans 3000 ms from its start.
        /// </summary>
        private const float SymbolBlink                 = 500.0f;

        public bool IsGiGActive;

		public GoldenPharaohReelSet (bool bShowAsCash = true) : base(bShowAsCash)
		{
		}

        /// <summary>
        /// Sets the bCyclePaylines equal to true to start cycling the winning paylines
        /// </summary>
        public override void SetPaylinesToCycle(float delay)
        {
            // A single timestamp is shared by the animation start and the cycle timer, so both run
            // from the same clock value.
            float currTime = PhantomUtil.PhantomGetTimeMS();

            bCyclePaylines = true;
			// When bUseConstantPaylineCycleRate is true, this fixed 4000 ms is the per-line hold
			// time; the delay parameter is not used for it.
			fPaylineCycleDelay = 4000f;
			iCurrentWinningLineIndex = 0;
			bShownAllWinningPaylines = false;
			
			// Turns on constrained rendering for every reel that lacks it, unless invisible
			// symbols should render while paylines cycle.
			if (!bRenderInvisibleSymbolsWhenPaylineCycling)
			{
				for (int iCurrReel = 0; iCurrReel < pListReels.Size (); iCurrReel++)
				{
					if (!pListReels.At (iCurrReel).ConstrainRendering)
					{
						pListReels.At (iCurrReel).ConstrainRendering = true;
					}
				}
			}

            float fTempDelay = fPaylineCycleDelay;

            // With no winning lines, no line is shown and the timer's queue is left as it was.
            if (pCurrentWinningLines.Size() > 0)
            {
                //---------------------------------
                // Play animations for paylines
                //---------------------------------
                if (bShouldAnimateAllWinningSymbolsAtOnce)
                {
                    //----------------------------------------------------
                    // Play all winning lines animations at once
                    //----------------------------------------------------                   
                    StartAllWinningSymbolAnimations(currTime);                    
                }
                // The index was just reset to 0, so this is the first winning line.
                WinningLineInfo tempLine = GetLine(iCurrentWinningLineIndex);
                AnimateLine(tempLine);
            

                if (paylineRenderer != null)
                {
                    paylineRenderer.Reset();
                    paylineRenderer.CreatePayline(tempLine);
                }

                SetMessageText(tempLine.text, tempLine.payboxColor);

                // We need to update the fPaylineCycleDelay in case we want to cycle faster/slower
                if (!bUseConstantPaylineCycleRate)
                {
                    // For example, a line whose longest animation lasts 2500 ms is held for 2500
                    // ms instead of 4000.
                    fTempDelay = GetAnimationDurationFromPayline(tempLine);
                }

                //--------------------------
                // Update payline cycle timer
                //--------------------------
                pSprite_PaylineCycleTimer.ClearActionsQueue();
                // The dummy action only occupies the timer. UpdatePaylineCycle advances once
                // ActionsComplete reports that it has finished.
                pSprite_PaylineCycleTimer.QueueDummyAction(currTime, fTempDelay);

            }

            //------------------------
            // Broadcast winning lines
            //------------------------
            if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
            {
                // Listeners receive the whole line list together with index 0.
                SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(
                    pCurrentWinningLines, iCurrentWinningLineIndex, false));
            }
        }

		private float GetAnimationDurationFromPayline(WinningLineInfo tempLine)
		{
			return tempLine.GetLongestAnimationInPayline();
		}

		/// <summary>
		/// This method does no bounds check; both callers check that the index is within
		/// pCurrentWinningLines first.
		/// </summary>
		private WinningLineInfo GetLine(int iCurrentWinningLineIndex)
		{
			return pCurrentWinningLines[iCurrentWinningLineIndex];
		}

		/// <summary>
		/// Highlights one line. Ordinary symbols blink along the leading run only, while pyramids
		/// blink wherever they appear on the line once there are at least three of them.
		/// </summary>
		private void AnimateLine(WinningLineInfo winningLine)
		{
			// If every symbol is wild, free-spin wild or bonus, this stays -1 and nothing blinks.
			int iSymbol = -1;
			
			for (int iCurrSym = 0; iCurrSym < winningLine.GetSymbolsInPayline().Count; iCurrSym++)
			{
                HydraSymbol  hsSymbol = winningLine.GetSymbolsInPayline().At(iCurrSym);

                // Wilds and bonus are skipped, so the paying symbol is the first other symbol. For
                // example, WILD, WILD, ANUBIS gives iSymbol 4.
                if( (GoldenPharaohSlotEnums.SYMBOL_WILD == hsSymbol.GetIndex()) ||
                    (GoldenPharaohSlotEnums.SYMBOL_WILD_FS == hsSymbol.GetIndex())|| 
                    (GoldenPharaohSlotEnums.SYMBOL_BONUS == hsSymbol.GetIndex()))
                {
                    continue;
                }

				iSymbol = hsSymbol.GetIndex ();
				break;
			}
			
			//	Normal Paylines
			if (GoldenPharaohSlotEnums.SYMBOL_BLUE_PYRAMIDS != iSymbol && GoldenPharaohSlotEnums.SYMBOL_GOLD_PYRAMIDS != iSymbol)
			{
				for (int iCurrSym = 0; iCurrSym < winningLine.GetSymbolsInPayline().Count; iCurrSym++)
				{
                    HydraSymbol  hsSymbol = winningLine.GetSymbolsInPayline().At(iCurrSym);

                    // The walk stops at the first symbol that is neither a wild nor the paying
                    // symbol. For example, in WILD, ANUBIS, ANUBIS, KING, ANUBIS only positions 1
                    // and 2 blink.
                    if (  GoldenPharaohSlotEnums.SYMBOL_WILD == hsSymbol.GetIndex() ||
                          GoldenPharaohSlotEnums.SYMBOL_WILD_FS == hsSymbol.GetIndex() ||
                          iSymbol == hsSymbol.GetIndex())
                    {
						// Only the paying symbol blinks, and only when its index is below
						// SYMBOL_BONUS (14); wilds in the run stay still.
						if (iSymbol == hsSymbol.GetIndex () && iSymbol < GoldenPharaohSlotEnums.SYMBOL_BONUS)
						{
							BlinkSymbol(hsSymbol, paylineRenderer, PhantomUtil.PhantomGetTimeMS());
						}
					}
                    else
                    {
						break;
					}
				}
			}
			else
			{
				int iCount = 0;
				
				for (int iCurrSym = 0; iCurrSym < winningLine.GetSymbolsInPayline().Count; iCurrSym++)
				{
                    HydraSymbol hsSymbol = winningLine.GetSymbolsInPayline().At(iCurrSym);

                    if (iSymbol == hsSymbol.GetIndex())
                    {
						iCount++;
					}
				}
				
				// Three or more pyramids of the line's kind make all of them blink; for example,
				// two gold pyramids blink nothing.
				if (iCount > 2)
				{
					for (int iCurrSym = 0; iCurrSym < winningLine.GetSymbolsInPayline().Count; iCurrSym++)
					{
                        HydraSymbol hsSymbol = winningLine.GetSymbolsInPayline().At(iCurrSym);

                        if (iSymbol == hsSymbol.GetIndex())
                        {
							BlinkSymbol(hsSymbol, paylineRenderer, PhantomUtil.PhantomGetTimeMS());
						}
					}
				}
			}
		}

        /// <summary>
        /// Update the paylinecycle in the PaylineRenderer. 
        /// </summary>
        public override void UpdatePaylineCycle()
        {
            float currTime = PhantomUtil.PhantomGetTimeMS();

            // Advances only when the timer has no pending actions, so each line stays up for the
            // delay queued when it was shown.
            if (bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
            {
                WinningLineInfo tempLine;

                // This guard prevents indexing past the end when stopping the previous line, for
                // example after the last line has been passed.
                if (pCurrentWinningLines.Size() > 0 && iCurrentWinningLineIndex != -1 && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
                {
                    tempLine = GetLine(iCurrentWinningLineIndex);

                    if (bStopSymbolAnimationsWhenCyclingPaylines)
                    {
                        //------------------------------
                        // Stop previous winning payline
                        //------------------------------
                        StopAnimatingLine(tempLine);
                    }
                }

                //-------------------------
                // Show next winning payline
                //-------------------------
                iCurrentWinningLineIndex++;
                if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
                {
                    SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines,
                        iCurrentWinningLineIndex, false));
                }

                // Once the index passes the last line, the flag is set and no further line is
                // shown or timed. For example, with 3 lines, index 3 sets it.
                if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
                {
                    bShownAllWinningPaylines = true;
                }

                if (!bShownAllWinningPaylines)
                {
                    //--------------
                    // Play Animation
                    //--------------
                    if (bShouldAnimateAllWinningSymbolsAtOnce)
                    {
                        //----------------------------------------------------
                        // Play all winning lines animations at once
                        //----------------------------------------------------   
                        StartAllWinningSymbolAnimations(currTime);             
                    }
                    tempLine = GetLine(iCurrentWinningLineIndex);
                    AnimateLine(tempLine);
                    if (paylineRenderer != null)
                    {
                        paylineRenderer.Reset();
                        paylineRenderer.CreatePayline(tempLine);
                    }
                    SetMessageText(tempLine.text, tempLine.payboxColor);

                    // Unlike the start path, the queue is not cleared here, because
                    // ActionsComplete has already reported it empty.
                    float fTempDelay = fPaylineCycleDelay;
                    if (!bUseConstantPaylineCycleRate)
                    {
                        fTempDelay = GetAnimationDurationFromPayline(tempLine);
                    }

                    pSprite_PaylineCycleTimer.QueueDummyAction(currTime, fTempDelay);
                }
            }
        }
		
		/// <summary>
		/// Restores full opacity, drops queued fades and stops the animation on every symbol of the
		/// given line, undoing what BlinkSymbol queued.
		/// </summary>
		private void StopAnimatingLine(WinningLineInfo tempLine) {
			for (int s = 0; s < tempLine.GetSymbolsInPayline().Count; s++)
			{
                tempLine.GetSymbolsInPayline().At(s).pSprite_Controller.SetFadeLevel(_FLOAT_ONE);
                tempLine.GetSymbolsInPayline().At(s).pSprite_Controller.ClearActionsQueue();
                tempLine.GetSymbolsInPayline().At(s).StopAnimation();
			}
		}
		
		/// <summary>
		/// Applies the same reset to the line at the current index. Does nothing when there are no
		/// lines or the index is out of range.
		/// </summary>
		public void StopAnimatingLine()
		{
			if (pCurrentWinningLines.Size() > 0 && iCurrentWinningLineIndex != -1 && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
			{
				for(int s = 0; s < GetLine(iCurrentWinningLineIndex).GetSymbolsInPayline().Count; s++)
				{
                    GetLine(iCurrentWinningLineIndex).GetSymbolsInPayline().At(s).pSprite_Controller.SetFadeLevel(_FLOAT_ONE);
                    GetLine(iCurrentWinningLineIndex).GetSymbolsInPayline().At(s).pSprite_Controller.ClearActionsQueue();
                    GetLine(iCurrentWinningLineIndex).GetSymbolsInPayline().At(s).StopAnimation();
				}
			}
		}
		
		
		//****************************************************
		//   Symbol on/off for a set time at gap of each offset
		//****************************************************
		private void BlinkSymbol(HydraSymbol sprite, HydraPaylineRenderer pCurrentPaylineRenderer, float fTime)
		{
            // Clearing first discards any earlier blink on this symbol, so two sequences never
            // overlap. The symbol starts fully visible before the queued fades run.
            sprite.pSprite_Controller.ClearActionsQueue ();
            sprite.pSprite_Controller.SetFadeLevel(_FLOAT_ONE);
            // Each step queues a symbol fade at fTime and a SymbolBlink-long renderer fade
            // starting at the same time, then moves fTime on by 500 ms. This gives six phases at
            // t, t+500 and so on up to t+2500, switching the symbol between 1 and 0.
            sprite.pSprite_Controller.QueueFade (fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);

			HydraPaylineRendererActionFade	pFade	= new HydraPaylineRendererActionFade(fTime, SymbolBlink, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ONE);

            pCurrentPaylineRenderer.ClearHackVariables();
			pCurrentPaylineRenderer.AddHydraActionToQueue(pFade);
			
			fTime += SymbolBlink;
			sprite.pSprite_Controller.QueueFade (fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);

			pFade	= new HydraPaylineRendererActionFade(fTime, SymbolBlink, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ONE);

            pCurrentPaylineRenderer.ClearHackVariables();
			pCurrentPaylineRenderer.AddHydraActionToQueue(pFade);
			
			fTime += SymbolBlink;
			sprite.pSprite_Controller.QueueFade (fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);

			pFade	= new HydraPaylineRendererActionFade(fTime, SymbolBlink, _FLOAT_ZERO, _FLOAT_ZERO, _FLOAT_ONE);

            pCurrentPaylineRenderer.ClearHackVariables();
			pCurrentPaylineRenderer.AddHydraActionToQueue(pFade);
			
			fTime += SymbolBlink;
			sprite.pSprite_Controller.QueueFade (fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);

			pFade	= new HydraPaylineRendererActionFade(fTime, SymbolBlink, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ONE);

            pCurrentPaylineRenderer.ClearHackVariables();
			pCurrentPaylineRenderer.AddHydraActionToQueue(pFade);
			
			fTime += SymbolBlink;
			sprite.pSprite_Controller.QueueFade (fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);

			pFade	= new HydraPaylineRendererActionFade(fTime, SymbolBlink, _FLOAT_ZERO, _FLOAT_ZERO, _FLOAT_ONE);

            pCurrentPaylineRenderer.ClearHackVariables();
			pCurrentPaylineRenderer.AddHydraActionToQueue(pFade);
			
			fTime += SymbolBlink;
            sprite.pSprite_Controller.QueueFade (fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);

			pFade	= new HydraPaylineRendererActionFade(fTime, SymbolBlink, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ONE);

            pCurrentPaylineRenderer.ClearHackVariables();
			pCurrentPaylineRenderer.AddHydraActionToQueue(pFade);
		}
    }
}
