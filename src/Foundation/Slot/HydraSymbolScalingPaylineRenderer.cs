/*
 * Shows one winning payline by hiding its winning symbols and drawing scaled clones in their
 * place. CreatePayline resets the previous win, then clones each winning, non-ignored symbol. For
 * each clone it also makes a shadow, outline and void sprite at the same list position, and then
 * starts a scale pulse. Update advances a control sprite whose queued scale actions give the pulse
 * value, and it queues a new pulse each time the last one finishes, until Reset stops the loop.
 * Draw renders every clone's shadows, voids and outlines first and the clones themselves second,
 * using a transform scaled by both the reel plate scale and the pulse.
 */
using System.Collections.Generic;

using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A payline renderer that shows a win by cloning its winning symbols and scaling the clones up
    /// from the reel plate and back (the base symbols are hidden meanwhile), with a shadow, an
    /// outline and a void sprite per symbol. The scale follows a control sprite whose queued scale
    /// actions pulse between 1 and the maximum scale.
    /// </summary>
    public class HydraSymbolScalingPaylineRenderer : HydraPaylineRenderer
    {
        /// <summary>
        /// The reel plate's current global scale.
        /// </summary>
        public delegate float ReelplateScaleFunc();

        /// <summary>
        /// May be null, in which case the reel plate scale is taken as 1.
        /// </summary>
        protected ReelplateScaleFunc getReelplateGlobalScale;
        protected HydraWinstack pWinstack;
        protected float fMaxSymbolScale;
        protected float fScaleDuration;
        protected float fPaylineCycleRate;
        protected bool bUsesDynamicCycleRate;
        /// <summary>
        /// Set by every pulse and cleared only by Reset; while it is set, Update queues a new pulse
        /// whenever the previous one ends.
        /// </summary>
        protected bool bShouldBeScaling;
        /// <summary>
        /// When set, every clone starts its normal payline animation as soon as it is made.
        /// </summary>
        protected bool bShouldAllClonedSymbolsAnimate;
        protected bool bRenderSymbolsTopDown;
        /// <summary>
        /// Fixed point that clone positions are interpolated against using the current scale.
        /// </summary>
        protected PhantomPoint pPoint_ReelPlateMin;
        /// <summary>
        /// The shadow's offset at the maximum scale; at smaller scales it shrinks in proportion to
        /// the fade.
        /// </summary>
        protected PhantomPoint pPoint_MaxShadowOffset;
        protected PhantomTexture pTexture_Shadow;
        protected PhantomTexture pTexture_Outline;
        protected PhantomTexture pTexture_Void;
        /// <summary>
        /// Never drawn: only its scale is read, as the current pulse value.
        /// </summary>
        protected PhantomSprite pSprite_WinningSymbolScale = new PhantomSprite();
        /// <summary>
        /// The payline's own symbols. They are hidden while cloned, and Reset makes every one of
        /// them visible again.
        /// </summary>
        protected PhantomArrayList<HydraSymbol> pSymbols_SymbolBases = new PhantomArrayList<HydraSymbol>();
        /// <summary>
        /// The shadow, outline and void lists get an entry together with each clone, so one index
        /// serves all four lists; a sprite entry is null when no texture applies.
        /// </summary>
        protected PhantomArrayList<HydraSymbol> pSymbols_SymbolClones = new PhantomArrayList<HydraSymbol>();
        protected PhantomArrayList<PhantomSprite> pSprites_SymbolShadows = new PhantomArrayList<PhantomSprite>();
        protected PhantomArrayList<PhantomSprite> pSprites_SymbolOutlines = new PhantomArrayList<PhantomSprite>();
        protected PhantomArrayList<PhantomSprite> pSprites_SymbolVoids = new PhantomArrayList<PhantomSprite>();
        /// <summary>
        /// Compared with each base symbol's GetIndex in CreatePayline.
        /// </summary>
        private readonly HashSet<int> pSet_IgnoredSymbolIndexes = new HashSet<int>();
        /// <summary>
        /// Keyed by the base symbol objects that CreatePayline passes in, not by their clones.
        /// </summary>
        private readonly Dictionary<HydraSymbol, PhantomTexture> pDict_CustomShadows = new Dictionary<HydraSymbol, PhantomTexture>();
        private readonly Dictionary<HydraSymbol, PhantomTexture> pDict_CustomOutlines = new Dictionary<HydraSymbol, PhantomTexture>();
        private readonly Dictionary<HydraSymbol, PhantomTexture> pDict_CustomVoids = new Dictionary<HydraSymbol, PhantomTexture>();

        public HydraSymbolScalingPaylineRenderer(ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration,
            PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset)
            : base(null, null)
        {
            getReelplateGlobalScale = globalScaleFunc;
            pWinstack = winstack;
            fMaxSymbolScale = fMaxScale;
            this.fScaleDuration = fScaleDuration;
            pPoint_ReelPlateMin = pMinScalePoint;
            pTexture_Shadow = shadowTexture;
            pTexture_Outline = outlineTexture;
            pTexture_Void = symbolVoidTexture;
            pPoint_MaxShadowOffset = maxShadowOffset;
            pSprite_WinningSymbolScale.SetScale(1f);
        }

        #region Settings

        public void SetShouldAllClonedSymbolsAnimate(bool bAnimate)
        {
            bShouldAllClonedSymbolsAnimate = bAnimate;
        }

        public void SetPaylineCycleRate(float fRate)
        {
            fPaylineCycleRate = fRate;
        }

        public void SetUsesDynamicCycleRate(bool bDynamic)
        {
            bUsesDynamicCycleRate = bDynamic;
        }

        /// <summary>
        /// Whether the clones are drawn from the top row down (otherwise bottom up).
        /// </summary>
        public void SetRenderSymbolsOrder(bool bTopDown)
        {
            bRenderSymbolsTopDown = bTopDown;
        }

        /// <summary>
        /// Symbols of this index are neither cloned nor scaled.
        /// </summary>
        public void AddSymbolIndexToIgnoreDrawing(int iSymbolIndex)
        {
            pSet_IgnoredSymbolIndexes.Add(iSymbolIndex);
        }

        public void SetCustomShadowTextureForSymbol(HydraSymbol symbol, PhantomTexture texture)
        {
            pDict_CustomShadows[symbol] = texture;
        }

        public void SetCustomOutlineTextureForSymbol(HydraSymbol symbol, PhantomTexture texture)
        {
            pDict_CustomOutlines[symbol] = texture;
        }

        public void SetCustomVoidTextureForSymbol(HydraSymbol symbol, PhantomTexture texture)
        {
            pDict_CustomVoids[symbol] = texture;
        }

        public float GetCurrentScale()
        {
            return pSprite_WinningSymbolScale.GetScale();
        }

        #endregion

        public override void CreatePayline(WinningLineInfo payline)
        {
            // Reset runs first, so the symbols hidden by the previous payline are shown again
            // before the list is replaced.
            Reset();
            if (pWinstack != null)
            {
                pWinstack.SetPaylineToDisplay(payline);
            }

            pSymbols_SymbolBases = payline.GetSymbolsInPayline();
            if (pSymbols_SymbolBases == null)
            {
                // An empty list keeps the loops in Reset and RenderSymbolClones valid; no pulse is
                // started.
                pSymbols_SymbolBases = new PhantomArrayList<HydraSymbol>();
                return;
            }

            // Specific-symbol and bonus wins use every symbol on the payline. Other wins use the
            // first winningSymbolCount, capped by the list size; for example, a count of 3 on 5
            // symbols clones the first 3.
            int iNumWinningSymbols = payline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS || payline.winningLineType == WinningLineTypes.BONUS
                ? pSymbols_SymbolBases.Size()
                : System.Math.Min(payline.winningSymbolCount, pSymbols_SymbolBases.Size());

            for (int i = 0; i < iNumWinningSymbols; i++)
            {
                HydraSymbol symBase = pSymbols_SymbolBases[i];
                // An ignored symbol stays visible and gets no clone or sprites.
                if (pSet_IgnoredSymbolIndexes.Contains(symBase.GetIndex()))
                {
                    continue;
                }
                HydraSymbol symClone = symBase.Clone(false);
                if (bShouldAllClonedSymbolsAnimate)
                {
                    symClone.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                }
                pSymbols_SymbolClones.Add(symClone);
                // Hiding the base leaves only the scaled clone visible at that spot.
                symBase.SetVisibility(false);
                // The sprites take the base symbol's position and any custom texture keyed by that
                // base.
                pSprites_SymbolShadows.Add(CreateShadowSprite(symBase));
                pSprites_SymbolOutlines.Add(CreateOutlineSprite(symBase));
                pSprites_SymbolVoids.Add(CreateVoidSprite(symBase));
            }
            // The first pulse starts at once; Update keeps chaining pulses from then on.
            BeginWinningSymbolScaling(0f);
        }

        public override void Reset()
        {
            base.Reset();
            for (int i = 0; i < pSymbols_SymbolBases.Size(); i++)
            {
                pSymbols_SymbolBases[i].SetVisibility(true);
            }
            pSymbols_SymbolClones.Clear();
            pSprites_SymbolShadows.Clear();
            pSprites_SymbolOutlines.Clear();
            pSprites_SymbolVoids.Clear();
            bShouldBeScaling = false;
            // Clearing the queue together with bShouldBeScaling stops Update from restarting the
            // pulse, and the scale returns to 1.
            pSprite_WinningSymbolScale.ClearActionsQueue();
            pSprite_WinningSymbolScale.SetScale(1f);
        }

        public override void Update()
        {
            base.Update();
            pSprite_WinningSymbolScale.Update();
            // Example: with a 600 ms duration a new pulse is queued about every 600 ms for as long
            // as the payline is shown.
            if (pSprite_WinningSymbolScale.ActionsComplete() && bShouldBeScaling)
            {
                BeginWinningSymbolScaling(0f);
            }
            for (int i = 0; i < pSymbols_SymbolClones.Size(); i++)
            {
                pSymbols_SymbolClones[i].Update();
            }
        }

        public override void Draw()
        {
            base.Draw();
            // Example: a reel plate scale of 0.8 and a pulse scale of 1.1 draw the clones at 0.88.
            RenderTransform pTransform = new RenderTransform(0f, new PhantomColor(1f, 1f, 1f, 1f), ReelplateScale() * pSprite_WinningSymbolScale.GetScale());
            // Two passes, so no clone's shadow or outline can cover another clone.
            RenderSymbolClones(false, pTransform);
            RenderSymbolClones(true, pTransform);
        }

        /// <summary>
        /// Queues one pulse of the winning symbols: up to the maximum scale and back, starting after the delay (ms).
        /// </summary>
        protected virtual void BeginWinningSymbolScaling(float fDelay)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS() + fDelay;
            // Example: duration 600 and maximum 1.2 scale from 1 up to 1.2 over the first 300 ms
            // and back down to 1 over the next 300 ms.
            float fHalf = fScaleDuration * 0.5f;
            // Clearing first means the two new actions replace any pulse still in progress.
            pSprite_WinningSymbolScale.ClearActionsQueue();
            pSprite_WinningSymbolScale.QueueScale(fTime, 1f, fMaxSymbolScale, fHalf);
            pSprite_WinningSymbolScale.QueueScale(fTime + fHalf, fMaxSymbolScale, 1f, fHalf);
            bShouldBeScaling = true;
        }

        /// <summary>
        /// Draws the clones scaled about the reel plate's corner: their shadows, voids and outlines
        /// first (bSymbols false), or the symbols themselves (bSymbols true).
        /// </summary>
        protected virtual void RenderSymbolClones(bool bSymbols, RenderTransform pTransform)
        {
            float fScale = pSprite_WinningSymbolScale.GetScale();
            // The fade runs from 0 at scale 1 to 1 at the maximum; for example, with maximum 1.2 a
            // scale of 1.1 gives 0.5. With a maximum of 1 or less it is always 0, which also
            // avoids dividing by zero.
            float fFade = InterpolateNumbers(0f, 1f, fMaxSymbolScale > 1f ? (fScale - 1f) / (fMaxSymbolScale - 1f) : 0f);
            int iCount = pSymbols_SymbolClones.Size();
            for (int n = 0; n < iCount; n++)
            {
                // Top-down draws in list order; otherwise the list is drawn in reverse, so its
                // first entries end up on top.
                int i = bRenderSymbolsTopDown ? n : iCount - 1 - n;
                // Falls back to the clone itself when the base list is shorter than the clone
                // list.
                HydraSymbol symBase = pSymbols_SymbolBases.Size() > i ? pSymbols_SymbolBases[i] : pSymbols_SymbolClones[i];
                // Computed from the base symbol's middle, the reel plate minimum point and the
                // current scale.
                PhantomPoint pMid = PhantomUtil.InterpolatePointsGlobally(symBase.GetMidPosition(), pPoint_ReelPlateMin, fScale);
                if (bSymbols)
                {
                    // The clone is moved every frame before it is drawn with the shared transform.
                    pSymbols_SymbolClones[i].SetMidPosition(pMid);
                    pSymbols_SymbolClones[i].Draw(pTransform);
                    continue;
                }
                // The void is drawn at the base symbol's own position at full opacity, so it fills
                // the hidden base's spot at every scale.
                DrawAt(pSprites_SymbolVoids, i, symBase.GetMidPosition(), 1f);
                PhantomPoint pShadowMid = pMid;
                pShadowMid.x += pPoint_MaxShadowOffset.x * fFade;
                pShadowMid.y += pPoint_MaxShadowOffset.y * fFade;
                // Shadow and outline fade in as the scale rises, and the shadow also slides toward
                // its maximum offset.
                DrawAt(pSprites_SymbolShadows, i, pShadowMid, fFade);
                DrawAt(pSprites_SymbolOutlines, i, pMid, fFade);
            }
        }

        private static void DrawAt(PhantomArrayList<PhantomSprite> sprites, int i, PhantomPoint pMid, float fFade)
        {
            // Skips null sprites (no texture) and indices past the end of the list.
            if (i < sprites.Size() && sprites[i] != null)
            {
                sprites[i].SetMidPosition(pMid);
                sprites[i].SetFadeLevel(fFade);
                sprites[i].Draw();
            }
        }

        protected virtual PhantomSprite CreateShadowSprite(HydraSymbol symbol)
        {
            return CreateSprite(symbol, pDict_CustomShadows, pTexture_Shadow);
        }

        protected virtual PhantomSprite CreateOutlineSprite(HydraSymbol symbol)
        {
            return CreateSprite(symbol, pDict_CustomOutlines, pTexture_Outline);
        }

        protected virtual PhantomSprite CreateVoidSprite(HydraSymbol symbol)
        {
            return CreateSprite(symbol, pDict_CustomVoids, pTexture_Void);
        }

        private static PhantomSprite CreateSprite(HydraSymbol symbol, Dictionary<HydraSymbol, PhantomTexture> custom, PhantomTexture texture)
        {
            PhantomTexture customTexture;
            // A per-symbol custom texture overrides the renderer-wide default.
            if (custom.TryGetValue(symbol, out customTexture))
            {
                texture = customTexture;
            }
            if (texture == null)
            {
                // Returning null keeps each list's entries in step with the clones; DrawAt skips
                // these.
                return null;
            }
            PhantomSprite sprite = new PhantomSprite();
            sprite.CreateFromPhantomTexture(texture);
            sprite.SetMidPosition(symbol.GetMidPosition());
            return sprite;
        }

        protected float InterpolateNumbers(float fFrom, float fTo, float fAmount)
        {
            // Clamps the amount to 0..1, so results never go past either end.
            if (fAmount < 0f)
            {
                fAmount = 0f;
            }
            else if (fAmount > 1f)
            {
                fAmount = 1f;
            }
            return fFrom + (fTo - fFrom) * fAmount;
        }

        private float ReelplateScale()
        {
            return getReelplateGlobalScale != null ? getReelplateGlobalScale() : 1f;
        }
    }
}
