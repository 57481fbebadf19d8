/*
 * Renders a winning payline by drawing enlarged clones of its winning symbols over the reels, plus
 * a flashing popup sprite at a meter position. CreatePayline hands the payline to the winstack,
 * clones and hides each winning symbol, and builds shadow, outline and void sprites in lists that
 * line up index for index with the clones. It then starts the scaling and queues the flash. Draw
 * reads the current scale each frame to place and fade those sprites before drawing the clones,
 * while RenderPopupFlash draws the flash separately. SetPicturePay, InitPopupFlash and
 * InitMeterPosition must be called before CreatePayline for their values to take effect.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGPuppiesHydra
{
    /********* Attributes *********/

    /// <summary>
    /// Does IL2CPP optimizations.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]

    public class OMGPuppiesHydraSymbolScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
    {
        /// <summary>
        /// Set through SetPicturePay and read only in CreatePayline, where it decides which symbol
        /// list the winstack receives.
        /// </summary>
        bool bIsPicturePay = false;
        /// <summary>
        /// Exists from construction but has no texture until InitPopupFlash, and stays invisible
        /// until QueueTopFlash schedules fades.
        /// </summary>
        protected PhantomSprite pSprite_WinStackPopupFlash = new PhantomSprite();

        /// <summary>
        /// Holds nulls until InitMeterPosition replaces the array; CreatePayline reads only indices
        /// 0 and 1.
        /// </summary>
        protected PhantomPoint[] pPoints_MeterPositions = new PhantomPoint[3];

        /// <summary>
        /// Passes every argument to the base class; the fields above keep their initializer values.
        /// </summary>
        public OMGPuppiesHydraSymbolScalingPaylineRenderer(ReelplateScaleFunc globalScaleFunc,
                                                     HydraWinstack winstack,
                                                     float fMaxScale,
                                                     float fScaleDuration,
                                                     PhantomPoint pMinScalePoint,
                                                     PhantomTexture shadowTexture,
                                                     PhantomTexture outlineTexture,
                                                     PhantomTexture symbolVoidTexture,
                                                     PhantomPoint maxShadowOffset) : base(globalScaleFunc,
                                                                                          winstack,
                                                                                          fMaxScale,
                                                                                          fScaleDuration,
                                                                                          pMinScalePoint,
                                                                                          shadowTexture,
                                                                                          outlineTexture,
                                                                                          symbolVoidTexture,
                                                                                          maxShadowOffset)
        {
        }

        public void SetPicturePay(bool bIsPicturePay)
        {
            this.bIsPicturePay = bIsPicturePay;
        }

        /// <summary>
        /// fStartTime is read at entry so that every queued flash starts at the moment the payline
        /// is created.
        /// </summary>
        public override void CreatePayline(WinningLineInfo payline)
        {
            int i;
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            HydraSymbol pBaseSymbol;
            HydraSymbol pCloneSymbol;
            PhantomSprite pSprite;

            WinningLineInfo pLineInfo;
            PhantomArrayList<HydraSymbol> pSymbolsToformBigSymbol = new PhantomArrayList<HydraSymbol>();

            // With no winstack, only the display step is skipped; the clones and the flash are
            // still built.
            if (pWinstack != null)
            {
                if (!bIsPicturePay)
                    pWinstack.SetPaylineToDisplay(payline);
                else
                {
                    // A cloned line info carries the reduced list, so the payline passed in keeps
                    // its full list for cloning below.
                    pLineInfo = payline.Clone();
                    // Takes one symbol from each group of four, at offset 3. For example, 12
                    // symbols gives i = 0..2 and indices 3, 7, 11; 13 symbols still gives three,
                    // and fewer than 4 gives an empty list.
                    for (i = 0; i < payline.GetSymbolsInPayline().Size() / 4; i++)
                    {
                        pSymbolsToformBigSymbol.Add(payline.GetSymbolsInPayline().At(3 + i * 4));
                    }
                    pLineInfo.SetSymbolsInPayline(pSymbolsToformBigSymbol);
                    pWinstack.SetPaylineToDisplay(pLineInfo);
                }
            }

            // The full list is used for cloning, even in picture-pay mode.
            pSymbols_SymbolBases = payline.GetSymbolsInPayline();
            if (pSymbols_SymbolBases == null) return;

            // Only the first winningSymbolCount entries get clones, so clone index i matches base
            // index i, which Draw relies on.
            for (i = 0; i < pSymbols_SymbolBases.Size(); i++)
            {
                // Only render the winning symbols.
                if (i < payline.winningSymbolCount)
                {
                    pBaseSymbol = pSymbols_SymbolBases[i];
                    pCloneSymbol = pBaseSymbol.Clone(false);

                    // Compositions won't animate if not in a zone and you clone the symbol, so animate the composition clone now.
                    if (pBaseSymbol.GetAnimatingComposition().IsAnimating() || bShouldAllClonedSymbolsAnimate)
                        pCloneSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);

                    // Add the clone.
                    pSymbols_SymbolClones.Add(pCloneSymbol);

                    // Hide the base symbol, which draws the winline, winstack, and all animations/composition.
                    pBaseSymbol.SetVisibility(false);

                    // Create winning symbol shadow.
                    pSprite = CreateShadowSprite(pBaseSymbol);
                    // Each list gets one entry per clone, which keeps the shadow, outline and void
                    // lists aligned with the clones.
                    pSprites_SymbolShadows.Add(pSprite);

                    // Create winning symbol outline.
                    pSprite = CreateOutlineSprite(pBaseSymbol);
                    pSprites_SymbolOutlines.Add(pSprite);

                    // Create symbol void, (used for simulating the removal of symbols from the backer so they don't render behind the clones).
                    pSprite = CreateVoidSprite(pBaseSymbol);
                    // One entry is kept per clone, null when no void sprite is made, so Draw
                    // checks it for null.
                    pSprites_SymbolVoids.Add(pSprite);
                }
            }

            // Start scaling the symbols.
            BeginWinningSymbolScaling(0f);

            // A normal payline flashes at meter 0.
            if (payline.winningLineType == WinningLineTypes.NORMAL_PAYLINE)
            {
                pSprite_WinStackPopupFlash.SetMidPosition(pPoints_MeterPositions[0]);
                QueueTopFlash(fStartTime);
            }

            // When a payline is both normal and a big-symbol win, the second SetMidPosition
            // replaces the first, so both flash sequences show at meter 1.
            if (payline.IsWinningSymbolType(WinningSymbolTypes.BIG_SYMBOL))
            {
                pSprite_WinStackPopupFlash.SetMidPosition(pPoints_MeterPositions[1]);
                QueueTopFlash(fStartTime);
            }
        }

        /// <summary>
        /// Call before RenderPopupFlash. A fade level of 0 keeps the sprite hidden until fades are
        /// queued.
        /// </summary>
        public void InitPopupFlash(PhantomTexture pTexture_PopupFlash)
        {
            pSprite_WinStackPopupFlash.CreateFromPhantomTexture(pTexture_PopupFlash);
            pSprite_WinStackPopupFlash.SetFadeLevel(0f);
        }

        /// <summary>
        /// Stores the caller's array itself, so it needs at least two points for CreatePayline.
        /// </summary>
        public void InitMeterPosition(PhantomPoint[] pPoints_MeterPositionInput)
        {
            pPoints_MeterPositions = pPoints_MeterPositionInput;
        }

        /// <summary>
        /// Update advances the queued fades before drawing. This is separate from Draw and must be
        /// called each frame to show the flash.
        /// </summary>
        public void RenderPopupFlash()
        {
            pSprite_WinStackPopupFlash.Update();
            pSprite_WinStackPopupFlash.Draw();
        }



        /// <summary>
        /// Queues three pulses of 200 fade-in and 200 fade-out, in PhantomGetTimeMS units. Starting
        /// at 1000, the fades begin at 1000, 1200 … 2000 and the last ends at 2200.
        /// </summary>
        private void QueueTopFlash(float fTime)
        {
            pSprite_WinStackPopupFlash.QueueFade(fTime, 0f, 1f, 200f);
            fTime += 200f;
            pSprite_WinStackPopupFlash.QueueFade(fTime, 1f, 0f, 200f);
            fTime += 200f;

            pSprite_WinStackPopupFlash.QueueFade(fTime, 0f, 1f, 200f);
            fTime += 200f;
            pSprite_WinStackPopupFlash.QueueFade(fTime, 1f, 0f, 200f);
            fTime += 200f;

            pSprite_WinStackPopupFlash.QueueFade(fTime, 0f, 1f, 200f);
            fTime += 200f;
            pSprite_WinStackPopupFlash.QueueFade(fTime, 1f, 0f, 200f);
        }

        public float GetSymbolScale()
        {
            return pSprite_WinningSymbolScale.GetScale();
        }

        public HydraWinstack GetHydraWinStack()
        {
            return pWinstack;
        }

        public override void Draw()
        {
            // The ratio runs from 0 at scale 1 to 1 at fMaxSymbolScale, so with a max of 1.2 and a
            // scale of 1.1 it is 0.5. It is then the mix between 1 and 0 that gives fADelta.
            float fADelta = InterpolateNumbers(1f, 0f, ((pSprite_WinningSymbolScale.GetScale() - 1f) / (fMaxSymbolScale - 1f)));
            // The clone scale combines the reel plate's global scale with the current
            // winning-symbol scale; the color is opaque white.
            RenderTransform pTransform = new RenderTransform(0f, new PhantomColor(1f, 1f, 1f, 1f), getReelplateGlobalScale() * pSprite_WinningSymbolScale.GetScale());

            PhantomPoint pTempPosition;
            int i;

            // Render void sprites behind everything first.
            for (i = 0; i < pSymbols_SymbolClones.Size(); i++)
            {
                // Voids sit at the base symbol positions and use only the global scale, so they
                // cover the reel cell and not the enlarged clone.
                pTempPosition = pSymbols_SymbolBases.At(i).GetMidPosition();

                if (pSprites_SymbolVoids.At(i) != null)
                {
                    pSprites_SymbolVoids.At(i).SetXScale(getReelplateGlobalScale() * 0.9f);
                    pSprites_SymbolVoids.At(i).SetYScale(getReelplateGlobalScale() * 0.87f);
                    pSprites_SymbolVoids.At(i).SetMidPosition(pTempPosition);
                    pSprites_SymbolVoids.At(i).Draw();
                }
            }

            // Render symbol shadow sprites behind everything second.
            for (i = 0; i < pSymbols_SymbolClones.Size(); i++)
            {
                if (pSprites_SymbolShadows.At(i) != null)
                {
                    PhantomPoint reel_plate = pSymbols_SymbolBases.At(i).GetMidPosition();
                    // The shadow offset is added to a new point, not to the one GetMidPosition
                    // returned.
                    pTempPosition = new PhantomPoint(reel_plate.x, reel_plate.y);

                    pTempPosition.x += pPoint_MaxShadowOffset.x;
                    pTempPosition.y += pPoint_MaxShadowOffset.y;

                    // The position is blended between the offset point and the base midpoint by
                    // fADelta, and the fade is capped at half of fADelta.
                    pTempPosition = PhantomUtil.InterpolatePointsGlobally(pTempPosition, pSymbols_SymbolBases.At(i).GetMidPosition(), fADelta);

                    pSprites_SymbolShadows.At(i).SetFadeLevel(fADelta * 0.5f);
                    pSprites_SymbolShadows.At(i).SetMidPosition(pTempPosition);
                    pSprites_SymbolShadows.At(i).SetScale(pTransform.globalScale * 0.9f);
                    pSprites_SymbolShadows.At(i).Draw();
                }
            }

            // Render outline sprites third.
            for (i = 0; i < pSymbols_SymbolClones.Size(); i++)
            {
                if (pSprites_SymbolOutlines.At(i) != null)
                {
                    // Unlike the shadow, the outline position blends toward pPoint_ReelPlateMin by
                    // the raw scale value rather than by fADelta.
                    pTempPosition = PhantomUtil.InterpolatePointsGlobally(pSymbols_SymbolBases.At(i).GetMidPosition(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());

                    pSprites_SymbolOutlines.At(i).SetFadeLevel(fADelta);
                    pSprites_SymbolOutlines.At(i).SetMidPosition(pTempPosition);
                    pSprites_SymbolOutlines.At(i).SetScale(pTransform.globalScale * 0.92f);
                    pSprites_SymbolOutlines.At(i).Draw();
                }
            }

            // Stretches the clones 1% vertically. This comes after the shadows and outlines have
            // already taken their scale from the transform.
            pTransform.yScale *= 1.01f;

            // Render clones finally (behind and top ones separated).
            RenderSymbolClones(false, pTransform);
            RenderSymbolClones(true, pTransform);
       }
    }
}
