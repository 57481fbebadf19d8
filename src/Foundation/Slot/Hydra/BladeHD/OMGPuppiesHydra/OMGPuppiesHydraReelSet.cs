/*
 * Shows winning lines for a reel set and overlays picture-pay graphics on them: movie sprites, a
 * paw base with a multiplier tile, and reel frames. The setup methods load the sprites and anchor
 * points, which all start hidden. SetIsPicturePay must be called before a payline cycle, so the
 * fade logic knows whether this is a picture pay, whether the triggering symbols match, and which
 * multiplier tile to show. SetPaylinesToCycle shows the first line, and UpdatePaylineCycle moves
 * to the next each time the cycle timer runs out; for each line, both decide whether the overlays
 * fade in or out. Drawing scales everything by fGlobalScale times the payline renderer's symbol
 * scale, which requires that renderer to be an OMGPuppiesHydraSymbolScalingPaylineRenderer.
 */
using RENNOTIA.Phantom.Phantomization;
using Evterex.Hydra.PhantomEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGPuppiesHydra
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class OMGPuppiesHydraReelSet : HydraReelSet
    {
        //Sprites used for picture pay animation
        private PhantomSprite[] pSprites_PPMovies = new PhantomSprite[4] { null, null, null, null };
        /// <summary>
        /// RenderPaylineLayer reads indices 0 to 3 of this array and 1 to 3 of the movie array, so
        /// any replacement array must keep at least four entries.
        /// </summary>
        private PhantomSprite[] pSprites_PPReelFrames = new PhantomSprite[4] { null, null, null, null };
        private PhantomSprite pSprite_PawBase = null;
        private PhantomSprite pSprite_PawMultipliers = null; 
        //Offsets and center points for picture pay assets
        private PhantomPoint pPoint_MaxCenter;
        /// <summary>
        /// Paired with pPoint_MaxCenter: overlay centres are interpolated between the two points by
        /// the current scale, and each offset below is multiplied by that scale before it is added.
        /// </summary>
        private PhantomPoint pPoint_MinCenter;
        private PhantomPoint pPoint_MovieOffset;
        private PhantomPoint pPoint_BaseOffset;
        private PhantomPoint pPoint_MultiOffset;
        /// <summary>
        /// Multiplies the payline renderer's symbol scale, both for the clip rectangle and for
        /// every overlay.
        /// </summary>
        private float fGlobalScale = 1f;
        private bool bIsPicturePay = false;
        private bool bIsSameCats = false;
        /// <summary>
        /// 1 means no paw graphics; SetIsPicturePay turns values above 1 into iMultiplierTile.
        /// </summary>
        private int iFifthReelMultiplier = 1;
        private int iMultiplierTile = 0;

        public OMGPuppiesHydraReelSet()
            : base(true)
        {
        }

        //Sets all the assets for picture pay frames and movies
        public void SetPPReelFrames(
            PhantomSprite[] pSprites_ReelFrameInput,
            PhantomPoint pPoint_MaxInput,
            PhantomPoint pPoint_MinInput)
        {
            // Stores the caller's array itself, not a copy, so later changes to its entries show
            // on screen.
            pSprites_PPReelFrames = pSprites_ReelFrameInput;
            pPoint_MaxCenter = pPoint_MaxInput;
            pPoint_MinCenter = pPoint_MinInput;
        }
        public void SetPPMovies(
            PhantomSprite[] pSprites_MovieInput, 
            PhantomPoint pPoint_MovieOffsetInput)
        {
            pSprites_PPMovies = pSprites_MovieInput;
            // Starts at 1, leaving entry 0 at its current fade; entries 1 to 3 stay hidden until
            // FadeInPicturePayGraphics.
            for (int i = 1; i < pSprites_MovieInput.Length; ++i)
            {
                pSprites_PPMovies[i].SetFadeLevel(0f);
            }
            pPoint_MovieOffset = pPoint_MovieOffsetInput;
        }

        public void SetPawAssets(
            PhantomTexture pTexture_PawBase, 
            PhantomTileMap pTileMap_MultiPaw,
            PhantomPoint pPoint_BaseOffsetInput,
            PhantomPoint pPoint_MultiOffsetInput)
        {
            // Both paw sprites are built here and faded to 0, so they stay invisible until a
            // qualifying picture pay.
            pSprite_PawBase = new PhantomSprite();
            pSprite_PawBase.CreateFromPhantomTexture(pTexture_PawBase);
            pSprite_PawMultipliers = new PhantomSprite();
            pSprite_PawMultipliers.CreateFromTileMap(pTileMap_MultiPaw);
                   
            pSprite_PawBase.SetFadeLevel(0f);
            pSprite_PawMultipliers.SetFadeLevel(0f);
            pPoint_BaseOffset = pPoint_BaseOffsetInput;
            pPoint_MultiOffset = pPoint_MultiOffsetInput;
        }

        public override void RenderPaylineLayer()
        {
            PhantomRect pClipRect = GetClipRect();
            float fScale = 1.0f;
            if (paylineRenderer != null)
            {
                fScale = fGlobalScale * ((OMGPuppiesHydraSymbolScalingPaylineRenderer)paylineRenderer).GetSymbolScale();
            }
            PhantomRect pRect = GetClipRect();
            // Scales the clip rectangle about its own centre by fScale, so a 400 by 200 clip at
            // scale 0.5 becomes 200 by 100 on the same centre. The base payline layer is therefore
            // cut to the scaled reel area, and the clip is removed again before the overlays are
            // drawn.
            DrawUtils.SetClipRect(pRect.CreateRectFromCenterCoord(
                (pClipRect.Center().x), 
                (pClipRect.Center().y),
                (pClipRect.w * fScale),
                (pClipRect.h * fScale)));           base.RenderPaylineLayer();
            DrawUtils.UnSetClipRect();

            // Movies are drawn before the paws and frames, so the frames, drawn last, sit on top.
            // Each movie is placed at the scale-interpolated centre plus the movie offset times
            // the scale.
            for(int i = 1; i < 4; ++i)
            {
                if (pSprites_PPMovies[i] != null)
                {
                    float fScale2 = fGlobalScale * ((OMGPuppiesHydraSymbolScalingPaylineRenderer)paylineRenderer).GetSymbolScale();
                    pSprites_PPMovies[i].SetScale(fScale2);
                    PhantomPoint pPoint_ModifiedOffset = PhantomUtil.InterpolatePointsGlobally(pPoint_MaxCenter, pPoint_MinCenter, fScale2);
                    pPoint_ModifiedOffset.x += pPoint_MovieOffset.x * fScale2;
                    pPoint_ModifiedOffset.y += pPoint_MovieOffset.y * fScale2;
                    pSprites_PPMovies[i].SetMidPosition(pPoint_ModifiedOffset);                    pSprites_PPMovies[i].Update();                     pSprites_PPMovies[i].Draw();
                }
            } 
            // The paw base and the multiplier tile share the same interpolated centre, each
            // shifted by its own scaled offset.
            if(pSprite_PawBase != null)
            {
                float fScale3 = fGlobalScale * ((OMGPuppiesHydraSymbolScalingPaylineRenderer)paylineRenderer).GetSymbolScale();
                pSprite_PawBase.SetScale(fScale3);
                PhantomPoint pPoint_ModifiedOffset3 = PhantomUtil.InterpolatePointsGlobally(pPoint_MaxCenter, pPoint_MinCenter, fScale3);
                pPoint_ModifiedOffset3.x += pPoint_BaseOffset.x * fScale3;
                pPoint_ModifiedOffset3.y += pPoint_BaseOffset.y * fScale3;
                pSprite_PawBase.SetMidPosition(pPoint_ModifiedOffset3); pSprite_PawBase.Update();
                pSprite_PawBase.Draw();
            }
            if (pSprite_PawMultipliers != null)
            {
                float fScale3 = fGlobalScale * ((OMGPuppiesHydraSymbolScalingPaylineRenderer)paylineRenderer).GetSymbolScale();
                pSprite_PawMultipliers.SetScale(fScale3);
                PhantomPoint pPoint_ModifiedOffset3 = PhantomUtil.InterpolatePointsGlobally(pPoint_MaxCenter, pPoint_MinCenter, fScale3);
                pPoint_ModifiedOffset3.x += pPoint_MultiOffset.x * fScale3;
                pPoint_ModifiedOffset3.y += pPoint_MultiOffset.y * fScale3;
                pSprite_PawMultipliers.SetMidPosition(pPoint_ModifiedOffset3); pSprite_PawMultipliers.Update();
                pSprite_PawMultipliers.Draw();
            }
                   
            for(int i = 0; i < 4; ++i)
            {
                if(pSprites_PPReelFrames[i] != null)
                {
                    float fScale2 = fGlobalScale * ((OMGPuppiesHydraSymbolScalingPaylineRenderer)paylineRenderer).GetSymbolScale();
                    pSprites_PPReelFrames[i].SetScale(fScale2);
                    pSprites_PPReelFrames[i].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_MaxCenter, pPoint_MinCenter, fScale2));                    pSprites_PPReelFrames[i].Update(); 
                    pSprites_PPReelFrames[i].Draw();
                }
            }
            
        }

        private void FadeInPicturePayGraphics(int iWinningSymbolCount, int iTriggeringCat)
        {
            float fCurrentMS = PhantomUtil.PhantomGetTimeMS();
            // Integer division groups the winning symbol count by four, so 20 gives 5 and 19 gives
            // 4. Only 5 shows anything; the cases for 3 and 4 do nothing.
            int x = iWinningSymbolCount / 4;
            switch (x)
            {
                case 3:
                break;
                case 4:
                break;
                case 5:
                    // Also requires bIsSameCats from SetIsPicturePay and a symbol other than 21 at
                    // reel 4, row 1.
                    if (GetSymbolImageIndex(4, 1) != 21 && bIsSameCats)
                    {
                        // The triggering symbols 4, 8 and 12 are the values GetDogReelStop
                        // searches for dog ids 1, 2 and 3. They start movies 1, 3 and 2
                        // respectively.
                        switch (iTriggeringCat)
                        {
                            case 0:
                            break;
                            case 4://Spike
                            pSprites_PPMovies[1].QueueStartAnimation(fCurrentMS);
                            pSprites_PPMovies[1].SetFadeLevel(1f);
                            break;
                            case 8://Lady
                            pSprites_PPMovies[3].QueueStartAnimation(fCurrentMS);
                            pSprites_PPMovies[3].SetFadeLevel(1f);
                            break;
                            case 12://Coco
                            pSprites_PPMovies[2].QueueStartAnimation(fCurrentMS);
                            pSprites_PPMovies[2].SetFadeLevel(1f);
                            break;
                        }
                        // The paw appears only for a multiplier above 1, showing the tile chosen
                        // in SetIsPicturePay.
                        if(iFifthReelMultiplier > 1)
                        {
                            pSprite_PawBase.SetFadeLevel(1f);
                            pSprite_PawMultipliers.SetCurrentTile(iMultiplierTile);
                            pSprite_PawMultipliers.SetFadeLevel(1f);
                        }
                    }
                break;
            }
        
        }
        /// <summary>
        /// Hides every movie, including index 0, and stops its animation and particles, then hides
        /// both paws. Reel frames are left as they are, and null entries are skipped.
        /// </summary>
        public void FadeOutPicturePayGraphics()
        {
            float fCurrentMS = PhantomUtil.PhantomGetTimeMS();
            for(int i = 0; i < pSprites_PPMovies.Length; ++i)
            {
                if(pSprites_PPMovies[i] != null)
                {
                    pSprites_PPMovies[i].SetFadeLevel(0f);
                    pSprites_PPMovies[i].QueueStopAnimation(fCurrentMS);
                    pSprites_PPMovies[i].QueueKillParticles(fCurrentMS);
                }
            
            }
            if(pSprite_PawBase != null)
            {
                pSprite_PawBase.SetFadeLevel(0f);
            }
            if(pSprite_PawMultipliers != null)
            {
                pSprite_PawMultipliers.SetFadeLevel(0f);
            }
        }
        //Function to say if this is a picture pay and store basic data for specialness
        public void SetIsPicturePay(bool bInput, bool bAllCatsAreSame, int iFifthReelMultiplierInput)
        {
            bIsPicturePay = bInput;
            bIsSameCats = bAllCatsAreSame;
            iFifthReelMultiplier = iFifthReelMultiplierInput;
            // Maps 2, 3, 5, 10 and 100, the multipliers that follow 1 in the math class's
            // iDogCheats, to tiles 0 to 4. Any other value keeps the previous tile.
            switch (iFifthReelMultiplier)
            {
                case 2:
                iMultiplierTile = 0;
                break;
                case 3:
                iMultiplierTile = 1;
                break;
                case 5:
                iMultiplierTile = 2;
                break;
                case 10:
                iMultiplierTile = 3;
                break;
                case 100:
                iMultiplierTile = 4;
                break;
            }
        }
        //This function overrides the existing symbol animation, but is essentially the same.  However, it adds a check to see
        //if there is a picture pay active, and if so it fades in the special graphics (they're invis by default)
        protected override void StartAllWinningSymbolAnimations(float fTime)
        {
            // Each line repeats the fade decision, so after the loop the overlays reflect the last
            // line.
            int iLine = 0;
            for (iLine = 0; iLine < pCurrentWinningLines.Size(); iLine++)
            {
                WinningLineInfo pInfo = pCurrentWinningLines.At(iLine);              
                pInfo.SetAllWinningSymbolsToAnimate();
                // A picture pay counts only on lines with at least 12 symbols; any other line
                // hides the overlays.
                if (bIsPicturePay && pInfo.GetSymbolsInPayline().Size() >= 12)
                {
                    FadeInPicturePayGraphics(pInfo.winningSymbolCount, pInfo.GetWinningSymbol());
                }
                else
                {
                    FadeOutPicturePayGraphics();
                }
            }
        }
        //This and the next override provide support for a picture pay frame that fades in and out when the box graphic is set
        //Otherwise, they are the same as in Payline State
        public override void SetPaylinesToCycle(float delay)
        {
            float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
            bCyclePaylines = true;
            fPaylineCycleDelay = delay;
            iCurrentWinningLineIndex = 0;
            bShownAllWinningPaylines = false;
            float paylineDuration = fPaylineCycleDelay;
            if (pCurrentWinningLines.Size() > 0)
            {
                if (bShouldAnimateAllWinningSymbolsAtOnce)
                {
                    StartAllWinningSymbolAnimations(currentTimeMS);
                }

                WinningLineInfo pWinningLine = pCurrentWinningLines[iCurrentWinningLineIndex];

                if (paylineRenderer != null)
                {
                    // The renderer receives the picture-pay flag before the payline is built from
                    // this line.
                    paylineRenderer.Reset();
                    ((OMGPuppiesHydraSymbolScalingPaylineRenderer)paylineRenderer).SetPicturePay(bIsPicturePay);
                    ((OMGPuppiesHydraSymbolScalingPaylineRenderer)paylineRenderer).CreatePayline(pWinningLine);
                }
                // Runs after StartAllWinningSymbolAnimations, so the first line's own fade
                // decision is the one that remains.
                pWinningLine.SetAllWinningSymbolsToAnimate();
                if (bIsPicturePay && pWinningLine.GetSymbolsInPayline().Size() >= 12)
                {
                    FadeInPicturePayGraphics(pWinningLine.winningSymbolCount, pWinningLine.GetWinningSymbol());
                }
                else
                {
                    FadeOutPicturePayGraphics();
                }
                SetMessageText(pWinningLine.text, pWinningLine.payboxColor);

                // The line lasts either the fixed delay or, when the rate isn't constant, the
                // longest symbol animation on the line. The timer's queue is cleared first, so an
                // older action can't end this line early.
                if (!bUseConstantPaylineCycleRate)
                {
                    paylineDuration = pWinningLine.GetLongestAnimationInPayline();
                }

                pSprite_PaylineCycleTimer.ClearActionsQueue();
                pSprite_PaylineCycleTimer.QueueDummyAction(currentTimeMS, paylineDuration);
            }
            if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
            {
                SlotEventDispatcher.Broadcast(
                    new SlotEventShowWinningLine(
                        pCurrentWinningLines, iCurrentWinningLineIndex, false));
            }

        }
        //Sets a global scaling factor for all the payline graphics.
        public void SetGlobalScale(float fScaleInput)
        {
            fGlobalScale = fScaleInput;
        }


        public override void UpdatePaylineCycle()
        {
            float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
            if (bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
            {
                // Advances only once the dummy action queued for the current line has finished.
                iCurrentWinningLineIndex++;
                if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
                {
                    SlotEventDispatcher.Broadcast(
                        new SlotEventShowWinningLine(
                            pCurrentWinningLines, iCurrentWinningLineIndex, false));
                }

                // Past the last line, nothing more is shown and no further timer action is queued.
                if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
                {
                    bShownAllWinningPaylines = true;
                }

                if (!bShownAllWinningPaylines)
                {
                    if (bShouldAnimateAllWinningSymbolsAtOnce)
                    {
                        StartAllWinningSymbolAnimations(currentTimeMS);
                    }
                    WinningLineInfo pWinningLine = pCurrentWinningLines[iCurrentWinningLineIndex];
                    pWinningLine.SetAllWinningSymbolsToAnimate();
                    if (bIsPicturePay && pWinningLine.GetSymbolsInPayline().Size() >= 12)
                    {
                        FadeInPicturePayGraphics(pWinningLine.winningSymbolCount, pWinningLine.GetWinningSymbol());
                    }
                    else
                    {
                        FadeOutPicturePayGraphics();

                    }
                    // Unlike SetPaylinesToCycle, this branch does not pass the picture-pay flag to
                    // the renderer again before building the payline.
                    if (paylineRenderer != null)
                    {
                        paylineRenderer.Reset();
                        ((OMGPuppiesHydraSymbolScalingPaylineRenderer)paylineRenderer).CreatePayline(pWinningLine);
                    }
                    SetMessageText(pWinningLine.text, pWinningLine.payboxColor);
                    float paylineDuration = fPaylineCycleDelay;
                    if (!bUseConstantPaylineCycleRate)
                    {
                        paylineDuration = pWinningLine.GetLongestAnimationInPayline();
                    }
                    // No clear is needed before queueing, because this branch runs only when the
                    // timer's actions are complete.
                    pSprite_PaylineCycleTimer.QueueDummyAction(currentTimeMS, paylineDuration);
                }
            }

        }
        /// <summary>
        /// Builds a single scatter win line. The first scatter in reel 0's symbol list serves as
        /// the template, scatters on the visible rows are counted, and a positive pay is added as a
        /// winning line with every visible scatter marked.
        /// </summary>
        public override void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
        {
            int iReel;
            int iRow;
            // Only reel 0's symbol list is searched; if it holds no scatter, no scatter pay is
            // recorded.
            HydraSymbol[] symbols = pListReels[0].pListSymbols;
            HydraSymbol pScatterTemplate = null;
            for (iReel = 0; iReel < symbols.Length; iReel++)
            {
                if (symbols[iReel] != null && symbols[iReel].IsScatterSymbol())
                {
                    pScatterTemplate = symbols[iReel];
                    break;
                }
            }

            if (pScatterTemplate == null)
            {
                return;
            }

            bool bMustBeAdjacent = pScatterTemplate.ScatterPayMustBeAdjacent();

            // number of scatter symbols on all the reels
            int iScatterCount = 0;
            PhantomArrayList<HydraSymbol> pSymbolsInPayLine = new PhantomArrayList<HydraSymbol>();
            for (iReel = 0; iReel < GetNumberOfReels(); iReel++)
            {
                bool bHasScatter = false;

                // Rows 1 through iVisibleRowCount are the visible ones, the same range the marking
                // loop below uses.
                for (iRow = 1; iRow < pListReels[iReel].iVisibleRowCount + 1; iRow++)
                {
                    HydraSymbol pIteratedSymbol = GetHydraSymbolImage(iReel, iRow);

                    if (pIteratedSymbol.IsScatterSymbol())
                    {
                        bHasScatter = true;
                        pSymbolsInPayLine.Add(pIteratedSymbol);
                        iScatterCount++;

                        // When only one scatter counts per reel, the row loop stops at the first
                        // scatter on that reel.
                        if (pIteratedSymbol.CountOneScatterPerReel())
                        {
                            break;
                        }
                    }
                }

                // When scatters must be adjacent, counting stops at the first reel without one, so
                // scatters on reels 0, 1 and 3 count as 2.
                if (bMustBeAdjacent && !bHasScatter)
                {
                    break;
                }
            }

            WinningLineInfo pSpecialInfo = new WinningLineInfo();

            // The pay is the template's pay for the visible count plus nHiddenScatterSymbols,
            // times m_iBetPerLine and this multiplier. A pay of 0 records nothing.
            int iPaylineMultiplier = 1;

            // some games pay scatter symbols based on a multiplier (ie. Dazzling Cash)
            if (PaylineUsesMultiplierForPayout(pSymbolsInPayLine, -1))
            {
                iPaylineMultiplier = GetMultiplierForPayout();
            }

            //Scatter count can be 0-5, nHiddenScatterSymbols can be 0-5, thus
            //0 is no payout, 5 is index 10 (which is in the map) so the range is 0-10
            long lWinnings = pScatterTemplate.GetSymbolPay(iScatterCount + nHiddenScatterSymbols) * m_iBetPerLine * iPaylineMultiplier;

            // if the player landed enough scatters for a payout, record the information
            if (lWinnings > 0)
            {

                pSpecialInfo.SetWinningHydraSymbol(pScatterTemplate);
                pSpecialInfo.SetSymbolsInPayline(pSymbolsInPayLine);
                pSpecialInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                pSpecialInfo.paylineIndex = -1; // special payline identified by symbols, not by index in a table
                pSpecialInfo.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
                pSpecialInfo.creditsWon = lWinnings;
                pSpecialInfo.winningSymbolCount = iScatterCount;
                pSpecialInfo.ClearWinningSymbols();
                pSpecialInfo.AddWinningSymbol(pScatterTemplate.GetIndex());
                pSpecialInfo.iPaylineMultiplier = iPaylineMultiplier;

                // Marks every visible cell, on every reel, whose symbol index equals the
                // template's index.
                for (int iSymbolloop = 0; iSymbolloop < pListReels .Size(); iSymbolloop++)
                {
                    for (int iRowloop = 1; iRowloop <= pListReels[iSymbolloop].iVisibleRowCount; iRowloop++)
                    {
                        if (GetSymbolImageIndex(iSymbolloop, iRowloop) == pScatterTemplate.GetIndex())
                        {
                            pSpecialInfo.AddSymbolOfInterest(iSymbolloop, iRowloop);
                        }
                    }
                }

                pSpecialInfo.text = GetLinePayTextForPayline(-1, lWinnings, GetMultiplierForPayout());  // payboxes can be blank, depending on if they need to be used

                AddWinningLine(pSpecialInfo);

                // No scatter event is broadcast while the free-spin win offset is being
                // calculated.
                if(!bCalculatingFreeSpinWinOffset)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventScatterPay(iScatterCount, doingFreeSpins, pSpecialInfo.creditsWon));
                }
            }
        }
    }
}
