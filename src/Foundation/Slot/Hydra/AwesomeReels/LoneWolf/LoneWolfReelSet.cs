
/*
 * Adds moon and wolf particle highlights to the winning-payline display on top of HydraReelSet.
 * The constructor builds 24 sprites of each kind from the given particle systems.
 * SetPaylinesToCycle shows the first winning line, and UpdatePaylineCycle moves to the next
 * whenever the payline timer's queued action completes. Each of them places a moon sprite on every
 * wild and a wolf sprite on every bonus symbol in the line. Render updates and draws all 48
 * sprites while the reel set is visible, and EndPaylineCycle stops them and fades them out.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.LoneWolf
{
    public class LoneWolfReelSet : HydraReelSet
    {
        /// <summary>
        /// Indexed by a symbol's position within the displayed payline, not by reel cell, so a line
        /// must hold no more than 24 symbols.
        /// </summary>
        PhantomSprite[] pSprites_WolfSymbols = new PhantomSprite[24];
        PhantomSprite[] pSprites_MoonSymbols = new PhantomSprite[24];

        /// <summary>
        /// The i-th particle system becomes the i-th sprite, so a non-null array needs at least 24
        /// entries; a null array leaves those sprites created but without a particle system.
        /// </summary>
        public LoneWolfReelSet(PhantomParticleSystem[] pPart_Moon, PhantomParticleSystem[] pPart_Wolf)
            : base(true)
        {           
            for (int i = 0; i < 24; i++)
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
            base.Render();            

            // Sprites are updated and drawn only while visible, after the base reel set has
            // rendered.
            if (bIsVisible)
            {
                for (int i = 0; i < 24; i++)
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
            // Time in milliseconds; the same timestamp starts every animation and the cycle timer
            // for this line.
            float now = PhantomUtil.PhantomGetTimeMS();

            bCyclePaylines = true;

            fPaylineCycleDelay = delay;

            iCurrentWinningLineIndex = 0;
            bShownAllWinningPaylines = false;

            bool bIsRainbowAnimating = false;

            float paylineCycleDelay = fPaylineCycleDelay;

            // With no winning lines only the cycle flags are reset: nothing animates, the timer is
            // untouched and nothing is broadcast.
            if (pCurrentWinningLines.Size() > 0)
            {
                if (bShouldAnimateAllWinningSymbolsAtOnce)
                {
                    StartAllWinningSymbolAnimations(now);
                }
                WinningLineInfo winningLine = pCurrentWinningLines[iCurrentWinningLineIndex];
                winningLine.SetAllWinningSymbolsToAnimate();

                int j;
                HydraSymbol phantomSymbol;

                PhantomArrayList<HydraSymbol> allSymbol = winningLine.GetSymbolsInPayline();
                // j is the symbol's position in the line, and it also picks which moon or wolf
                // sprite is reused.
                for (j = 0; j < allSymbol.Size(); j++)
                {
                    phantomSymbol = allSymbol.At(j);
                    if (phantomSymbol.GetIndex() == LoneWolfSlotEnums.SYMBOL_WILD)
                    {
                        pSprites_MoonSymbols[j].SetMidPosition(phantomSymbol.GetMidPosition());
                        pSprites_MoonSymbols[j].SetFadeLevel(1.0f);
                        pSprites_MoonSymbols[j].QueueStartAnimation(now);
                        bIsRainbowAnimating = true;
                    }
                    else if (phantomSymbol.GetIndex() == LoneWolfSlotEnums.SYMBOL_BONUS)
                    {
                        // Wolf sprites drop any queued actions before restarting; moon sprites
                        // only queue a new start.
                        pSprites_WolfSymbols[j].ClearActionsQueue();
                        pSprites_WolfSymbols[j].SetMidPosition(phantomSymbol.GetMidPosition());
                        pSprites_WolfSymbols[j].SetFadeLevel(1.0f);
                        pSprites_WolfSymbols[j].QueueStartAnimation(now);
                        bIsRainbowAnimating = true;
                    }                    
                }

                if (paylineRenderer != null)
                {
                    paylineRenderer.Reset();
                    paylineRenderer.CreatePayline(winningLine);
                }

                SetMessageText(winningLine.text, winningLine.payboxColor);

                // The delay defaults to fPaylineCycleDelay; without a constant rate it becomes the
                // line's longest animation.
                if (bUseConstantPaylineCycleRate == false)
                {
                    paylineCycleDelay = winningLine.GetLongestAnimationInPayline();
                }

                // A wild or bonus overrides either choice with 4000 ms, e.g. a line with a wild
                // and a longest animation of 1500 ms still waits 4000 ms.
                if (bIsRainbowAnimating)
                {
                    paylineCycleDelay = 4000;
                }

                // Clearing first means only this line's delay governs when UpdatePaylineCycle
                // advances.
                pSprite_PaylineCycleTimer.ClearActionsQueue();
                pSprite_PaylineCycleTimer.QueueDummyAction(now, paylineCycleDelay);
            }

            // The index is 0 here, so this broadcasts only when at least one winning line exists.
            if (bBroadcastLineInfo && (iCurrentWinningLineIndex < pCurrentWinningLines.Size()))
            {
                SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
            }
        }

        public override void UpdatePaylineCycle()
        {
            float now = PhantomUtil.PhantomGetTimeMS();
            bool bIsRainbowAnimating = false;

            // Advances only once the dummy action queued for the current line has finished.
            if (bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
            {
                iCurrentWinningLineIndex++;

                // The broadcast comes before the end check; the index guard stops it once past the
                // last line.
                if (bBroadcastLineInfo && (iCurrentWinningLineIndex < pCurrentWinningLines.Size()))
                {
                    SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
                }

                // Once the index passes the last line the flag stays set, and no further line,
                // sprite or timer delay is queued.
                if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
                {
                    bShownAllWinningPaylines = true;
                }

                if (bShownAllWinningPaylines == false)
                {
                    if (bShouldAnimateAllWinningSymbolsAtOnce)
                    {
                        StartAllWinningSymbolAnimations(now);
                    }
                    WinningLineInfo winningLine = pCurrentWinningLines[iCurrentWinningLineIndex];
                    winningLine.SetAllWinningSymbolsToAnimate();

                    int j;
                    HydraSymbol phantomSymbol;

                    PhantomArrayList<HydraSymbol> allSymbol = winningLine.GetSymbolsInPayline();
                    for (j = 0; j < allSymbol.Size(); j++)
                    {
                        phantomSymbol = allSymbol.At(j);
                        if (allSymbol.At(j).GetIndex() == LoneWolfSlotEnums.SYMBOL_WILD)
                        {
                            pSprites_MoonSymbols[j].SetMidPosition(phantomSymbol.GetMidPosition());
                            pSprites_MoonSymbols[j].SetFadeLevel(1.0f);
                            pSprites_MoonSymbols[j].QueueStartAnimation(now);
                            bIsRainbowAnimating = true;
                        }
                        else if (allSymbol.At(j).GetIndex() == LoneWolfSlotEnums.SYMBOL_BONUS)
                        {
                            pSprites_WolfSymbols[j].ClearActionsQueue();
                            pSprites_WolfSymbols[j].SetMidPosition(phantomSymbol.GetMidPosition());
                            pSprites_WolfSymbols[j].SetFadeLevel(1.0f);
                            pSprites_WolfSymbols[j].QueueStartAnimation(now);
                            bIsRainbowAnimating = true;
                        }
                    }

                    if (paylineRenderer != null)
                    {
                        paylineRenderer.Reset();
                        paylineRenderer.CreatePayline(winningLine);
                    }

                    SetMessageText(winningLine.text, winningLine.payboxColor);

                    float paylineCycleDelay = fPaylineCycleDelay;

                    if (bUseConstantPaylineCycleRate == false)
                    {
                        paylineCycleDelay = winningLine.GetLongestAnimationInPayline();
                    }

                    if (bIsRainbowAnimating)
                    {
                        paylineCycleDelay = 4000;
                    }

                    // The timer's queue has already completed here, so the next delay is queued
                    // without clearing it first.
                    pSprite_PaylineCycleTimer.QueueDummyAction(now, paylineCycleDelay);
                }
            }
        }

        public override void EndPaylineCycle(bool bClearWinningLines)
        {
            // The base ends the cycle first; then all 48 sprites are told to stop and are faded to
            // 0, and the wolf sprites also lose their queued actions.
            base.EndPaylineCycle(bClearWinningLines);

            int i;
            float now = PhantomUtil.PhantomGetTimeMS();

            for (i = 0; i < 24; i++)
            {
                pSprites_WolfSymbols[i].QueueStopAnimation(now);
                pSprites_WolfSymbols[i].SetFadeLevel(0.0f);
                pSprites_WolfSymbols[i].ClearActionsQueue();

                pSprites_MoonSymbols[i].QueueStopAnimation(now);
                pSprites_MoonSymbols[i].SetFadeLevel(0.0f);
                            
            }
        }        
    }
}
