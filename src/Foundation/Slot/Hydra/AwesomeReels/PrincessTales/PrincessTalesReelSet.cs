/*
 * Draws particle effects over wild and bonus symbols while winning paylines cycle. The constructor
 * builds 24 moon and 24 wolf sprites, and Render draws them after the base reels.
 * SetPaylinesToCycle resets the cycle and shows the first winning line. UpdatePaylineCycle then
 * moves on one line each time the payline timer's queued action completes, and EndPaylineCycle
 * fades every sprite out. Symbol index 0 (SYMBOL_WILD) drives moon sprites and 12 (SYMBOL_BONUS)
 * drives wolf sprites; either one holds its line for 4000, in PhantomGetTimeMS units.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.PrincessTales
{
	/// <summary>
	/// Custom reel set that plays particle animations over the wild and bonus symbols
	/// of the winning lines while the paylines cycle
	/// </summary>
	public class PrincessTalesReelSet : HydraReelSet
	{
		/// <summary>
		/// Sprites are indexed by a symbol's position within the current payline, not by reel cell;
		/// both arrays hold 24.
		/// </summary>
		private PhantomSprite[] pSprites_WolfSymbols;
		private PhantomSprite[] pSprites_MoonSymbols;
        /// <summary>
        /// A non-null particle array needs at least 24 entries, since entries 0 to 23 are read; a
        /// null array leaves its sprites created but without a particle system.
        /// </summary>
        public PrincessTalesReelSet(PhantomParticleSystem[] pPart_Moon, PhantomParticleSystem[] pPart_Wolf, bool bShowAsCash) : base(bShowAsCash)
        {
			// create one particle sprite per symbol position
			pSprites_WolfSymbols = new PhantomSprite[24];
			pSprites_MoonSymbols = new PhantomSprite[24];
			for (int i=0; i<24; i++)
            {
				pSprites_WolfSymbols[i] = new PhantomSprite();
                if (pPart_Wolf != null)
                {
					pSprites_WolfSymbols[i].CreateFromParticleSystem(pPart_Wolf[i]);
				}

				pSprites_MoonSymbols[i] = new PhantomSprite();
				if (pPart_Moon != null)
				{
					pSprites_MoonSymbols[i].CreateFromParticleSystem(pPart_Moon[i]);
				}
			}
		}

        public override void Render()
        {
            // Base reels render first, so the particle sprites draw on top of them.
            base.Render();

			if (bIsVisible)
            {
				for (int i=0; i<24; i++)
                {
					pSprites_WolfSymbols[i].Update();
					pSprites_WolfSymbols[i].Draw();
					pSprites_MoonSymbols[i].Update();
					pSprites_MoonSymbols[i].Draw();
				}
			}
        }

        public override void SetPaylinesToCycle(float delay)
        {
			// One timestamp is shared by every animation and the timer queued below, so they start
			// together.
			float fPhantomTimNow = PhantomUtil.PhantomGetTimeMS();
			bCyclePaylines = true;
			fPaylineCycleDelay = delay;
			iCurrentWinningLineIndex = 0;
			bShownAllWinningPaylines = false;

			bool bScatterWinning = false;
			float relativeDelay = fPaylineCycleDelay;
			
			// With no winning lines nothing is animated or queued, and the broadcast check below
			// also fails because index 0 is not below size 0.
			if (pCurrentWinningLines.Size() > 0)
			{
				if (bShouldAnimateAllWinningSymbolsAtOnce)
					StartAllWinningSymbolAnimations(fPhantomTimNow);
				
				WinningLineInfo nextWinningLine = pCurrentWinningLines[iCurrentWinningLineIndex];
				nextWinningLine.SetAllWinningSymbolsToAnimate();
				
				PhantomArrayList<HydraSymbol> symbolsInPayline = nextWinningLine.GetSymbolsInPayline();
				for (int i = 0; i < symbolsInPayline.Size(); i++)
				{
					HydraSymbol hydraSymbol = symbolsInPayline.At( i );
					// The symbol at payline position i drives sprite i; a wild third on the line
					// lights moon sprite 2.
					if( hydraSymbol.GetIndex() == 0)
					{
						pSprites_MoonSymbols[i].SetMidPosition( hydraSymbol.GetMidPosition() );
						pSprites_MoonSymbols[i].SetFadeLevel(1f);
						pSprites_MoonSymbols[i].QueueStartAnimation(fPhantomTimNow);
						bScatterWinning = true;
					}
					else if( hydraSymbol.GetIndex() == 12)
					{
						pSprites_WolfSymbols[i].ClearActionsQueue();
						pSprites_WolfSymbols[i].SetMidPosition( hydraSymbol.GetMidPosition() );
						pSprites_WolfSymbols[i].SetFadeLevel(1f);
						pSprites_WolfSymbols[i].QueueStartAnimation(fPhantomTimNow);
						bScatterWinning = true;
					}
				}
				
				if (paylineRenderer != null)
				{
					paylineRenderer.Reset();
					paylineRenderer.CreatePayline(nextWinningLine);
				}
				
				SetMessageText(nextWinningLine.text, nextWinningLine.payboxColor);
				// The delay is fPaylineCycleDelay by default, or the line's longest animation when
				// the rate is not constant. A wild or bonus found on the line sets it to 4000,
				// overriding both.
				if (bUseConstantPaylineCycleRate == false)
					relativeDelay = nextWinningLine.GetLongestAnimationInPayline();
				if (bScatterWinning == true)
					relativeDelay = 4000f;
				// The timer queue is cleared so only this delay decides when UpdatePaylineCycle
				// moves on.
				pSprite_PaylineCycleTimer.ClearActionsQueue();
				pSprite_PaylineCycleTimer.QueueDummyAction(fPhantomTimNow,relativeDelay);
			}
			
			if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
			}
		}

		public override void UpdatePaylineCycle()
		{
			float fPhantomTimNow = PhantomUtil.PhantomGetTimeMS();
			bool bScatterWinning = false;
			if (bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
			{
				iCurrentWinningLineIndex ++;
				if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
				{
					SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
				}
				
				// With 3 lines the index steps 1, 2, then 3, which is past size minus 1, so the
				// cycle is marked complete and no further timer is queued.
				if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
				{
					bShownAllWinningPaylines = true;
				}
				
				if (!bShownAllWinningPaylines)
				{
					if (bShouldAnimateAllWinningSymbolsAtOnce)
						StartAllWinningSymbolAnimations(fPhantomTimNow);
					
					WinningLineInfo nextWinningLine = pCurrentWinningLines[iCurrentWinningLineIndex];
					nextWinningLine.SetAllWinningSymbolsToAnimate();
					
					PhantomArrayList<HydraSymbol> symbolsInPayline = nextWinningLine.GetSymbolsInPayline();
					for (int i = 0; i < symbolsInPayline.Size(); i++)
					{
						HydraSymbol hydraSymbol = symbolsInPayline.At( i );
						if( symbolsInPayline.At(i).GetIndex() == 0)
						{
							pSprites_MoonSymbols[i].SetMidPosition( hydraSymbol.GetMidPosition() );
							pSprites_MoonSymbols[i].SetFadeLevel(1f);
							pSprites_MoonSymbols[i].QueueStartAnimation(fPhantomTimNow);
							bScatterWinning = true;
						}
						else if( symbolsInPayline.At(i).GetIndex() == 12)
						{
							pSprites_WolfSymbols[i].ClearActionsQueue();
							pSprites_WolfSymbols[i].SetMidPosition( hydraSymbol.GetMidPosition() );
							pSprites_WolfSymbols[i].SetFadeLevel(1f);
							pSprites_WolfSymbols[i].QueueStartAnimation(fPhantomTimNow);
							bScatterWinning = true;
						}
					}
					
					if (paylineRenderer != null)
					{
						paylineRenderer.Reset();
						paylineRenderer.CreatePayline(nextWinningLine);
					}
					
					SetMessageText(nextWinningLine.text, nextWinningLine.payboxColor);
					float relativeDelay = fPaylineCycleDelay;
					if (bUseConstantPaylineCycleRate == false)
						relativeDelay = nextWinningLine.GetLongestAnimationInPayline();
					if (bScatterWinning == true)
						relativeDelay = 4000f;
					// The previous action has already completed, so the queue is not cleared
					// before this hold.
					pSprite_PaylineCycleTimer.QueueDummyAction(fPhantomTimNow,relativeDelay);
				}
			}
		}

		public override void EndPaylineCycle(bool bClearWinningLines)
		{
			// After the base ends the cycle, every sprite gets a stop animation and zero fade so
			// none stays visible.
			base.EndPaylineCycle(bClearWinningLines);
			
			int i;
			float fPhantomTimNow = PhantomUtil.PhantomGetTimeMS();
			
			for (i = 0; i < 24; ++i)
			{
				pSprites_WolfSymbols[i].QueueStopAnimation(fPhantomTimNow);
				pSprites_WolfSymbols[i].SetFadeLevel(0f);
				pSprites_WolfSymbols[i].ClearActionsQueue();
				
				pSprites_MoonSymbols[i].QueueStopAnimation(fPhantomTimNow);
				pSprites_MoonSymbols[i].SetFadeLevel(0f);
			}
		}
	}
}
