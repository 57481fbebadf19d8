/*
 * Draws one winning payline at a time over the reels. CreatePayline records the line, hides its
 * symbols, saves their positions and starts per-symbol animations. Update advances those
 * animations, and Draw renders voids, shadows or textures for the line before drawing the symbols
 * in two layer passes. Reset puts the symbols back and clears the per-line state. A symbol whose
 * index has an animation composition is drawn through a pooled sprite; any other symbol is drawn
 * directly at its scaled position. Specific-symbol lines use fixed scatter offsets and can be
 * limited to animating once per spin.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Object = UnityEngine.Object;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels.PrincessSnow
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    internal class PrincessSnowPaylineRenderer : HydraSymbolScalingPaylineRenderer
    {
        /// <summary>
        /// Backing field for SpecificSymbolAnimateOnces.
        /// </summary>
        private bool _bAnimatingOnce;
        /// <summary>
        /// True until a payline is created while SpecificSymbolAnimateOnces is set. While it is
        /// false, specific-symbol lines skip animation setup.
        /// </summary>
        private bool _bFirstAnimatingPayline;
        private bool _bDoingFreeSpin;

        /// <summary>
        /// The line being shown. It is null between Reset and the next CreatePayline, and Draw
        /// renders nothing while it is null.
        /// </summary>
        private WinningLineInfo _winningLine_Current;

        protected RenderTransform renderTransform_Global;
        /// <summary>
        /// Indexed by symbol index. A null entry means that symbol has no composition and is drawn
        /// directly.
        /// </summary>
        protected AnimatingAEComposition[] aeComps_Animations;
        /// <summary>
        /// Runs parallel to aeComps_Animations and holds one sprite pool per symbol index. Pools
        /// grow on demand in CreatePayline and are never shrunk; an entry is null where the
        /// composition is null.
        /// </summary>
        protected PhantomArrayList<PhantomArrayList<PhantomSprite>> sprites_SymbolAnimations;
        /// <summary>
        /// Mid positions of the current line's symbols, captured in payline order. DrawSymbols uses
        /// them as draw origins, and Reset uses them to restore the symbols.
        /// </summary>
        protected PhantomArrayList<PhantomPoint> list_SymbolMidPositions;
        /// <summary>
        /// iActiveSymbols counts how many pooled sprites of each symbol index the current line
        /// uses. iDrawnSymbols counts how many of those were drawn this frame and is zeroed in
        /// Update, so each occurrence draws its own sprite.
        /// </summary>
        protected int[] iActiveSymbols, iDrawnSymbols;

        /// <summary>
        /// Fixed offset and target used for specific-symbol lines in place of the base class's
        /// pPoint_MaxShadowOffset and pPoint_ReelPlateMin.
        /// </summary>
        private PhantomPoint pPoint_MaxShadowOffset_Scatter = new PhantomPoint(0.003f, 0.002f);
        private PhantomPoint pPoint_ReelPlateMin_Scatter = new PhantomPoint(0.5f, 1f);

        //Scalable scatter constructor
        public PrincessSnowPaylineRenderer(ReelplateScaleFunc globalScaleFunc, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomPoint maxShadowOffset, AnimatingAEComposition[] aeComps_SymbolAnimations, bool bDoingFreeSpin)
            : base(globalScaleFunc, null, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, null, maxShadowOffset)
        {
            // Draw changes this transform's alpha and reuses it for the base textures and the
            // symbols.
            renderTransform_Global = pSprite_WinningSymbolScale.GetRenderTransform();
            list_SymbolMidPositions = new PhantomArrayList<PhantomPoint>();
            sprites_SymbolAnimations = new PhantomArrayList<PhantomArrayList<PhantomSprite>>();
            _bDoingFreeSpin = bDoingFreeSpin;
            // Makes DrawSymbols walk the line's symbols from first to last.
            this.bRenderSymbolsTopDown = true;
            _bFirstAnimatingPayline = true;
            this.aeComps_Animations = aeComps_SymbolAnimations;
            if (this.aeComps_Animations != null)
            {
                // The counters and the sprite pool list get one slot per composition, so one
                // symbol index addresses all three alike.
                this.iActiveSymbols = new int[this.aeComps_Animations.Length];
                this.iDrawnSymbols = new int[this.aeComps_Animations.Length];
                for (int i = 0; i < this.aeComps_Animations.Length; ++i)
                {
                    if (this.aeComps_Animations[i] != null)
                    {
                        this.sprites_SymbolAnimations.Add(new PhantomArrayList<PhantomSprite>());
                    }
                    else
                    {
                        this.sprites_SymbolAnimations.Add(null);
                    }
                }
            }
        }

        public override void Update()
        {
            pSprite_WinningSymbolScale.Update();

            // Only sprites in use for the current line are advanced; spare pooled sprites left
            // over from longer lines stay idle.
            for (int i = 0; i < this.iActiveSymbols.Length; ++i)
            {
                this.iDrawnSymbols[i] = 0;
                if (this.sprites_SymbolAnimations[i] != null)
                {
                    for (int j = 0; j < this.iActiveSymbols[i]; ++j)
                    {
                        this.sprites_SymbolAnimations[i][j].Update();
                    }
                }
            }
        }

        public override void Draw()
        {
            if (_winningLine_Current != null)
            {
                // The fade ratio is 0 at scale 1 and 1 at fMaxSymbolScale. For example, a maximum
                // of 1.2 and a current scale of 1.1 give (1.1 - 1) / 0.2 = 0.5.
                float currentScale = GetCurrentScale();
                //scale-based fade effect
                float fAlphaMod = InterpolateNumbers(1f, 0f, (currentScale - 1f) / (fMaxSymbolScale - 1f));


                // Reel-plate scale combined with the winning-symbol scale. Only its globalScale is
                // used, to size shadows and outlines.
                RenderTransform rt_Temp = new RenderTransform(0f, new PhantomColor(1f, 1f, 1f, 1f), getReelplateGlobalScale.Invoke() * pSprite_WinningSymbolScale.GetScale());
                if (this._winningLine_Current.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                {
                    PhantomPoint pPoint_Temp;
                    //In this type of payline we draw all voids first on second layer
                    for (int index = 0; index < pSymbols_SymbolClones.Size(); index++)
                    {
                        // Positions without a void sprite are skipped; the same null check guards
                        // the shadow and outline passes.
                        if (pSprites_SymbolVoids[index] != null)
                        {
                            pPoint_Temp = pSymbols_SymbolBases[index].GetMidPosition();
                            pSprites_SymbolVoids[index].SetScale(this.getReelplateGlobalScale.Invoke());
                            pSprites_SymbolVoids[index].SetMidPosition(pPoint_Temp);
                            pSprites_SymbolVoids[index].Draw();
                        }
                    }
                    //then draw all the shadows
                    for (int index = 0; index < pSymbols_SymbolClones.Size(); index++)
                    {
                        if (pSprites_SymbolShadows[index] != null)
                        {
                            pPoint_Temp = pSymbols_SymbolBases[index].GetMidPosition();
                            pPoint_Temp.x += pPoint_MaxShadowOffset_Scatter.x;
                            pPoint_Temp.y += pPoint_MaxShadowOffset_Scatter.y;
                            // The shadow position is blended by fAlphaMod between the offset point
                            // and the symbol's own centre, and the shadow is drawn at half the
                            // fade alpha.
                            pPoint_Temp = PhantomUtil.InterpolatePointsGlobally(pPoint_Temp, pSymbols_SymbolBases[index].GetMidPosition(), fAlphaMod);
                            pSprites_SymbolShadows[index].SetFadeLevel(fAlphaMod * 0.5f);
                            pSprites_SymbolShadows[index].SetMidPosition(pPoint_Temp);
                            pSprites_SymbolShadows[index].SetScale(rt_Temp.globalScale);
                            pSprites_SymbolShadows[index].Draw();
                        }
                    }
                    //and finally all of them
                    for (int index = 0; index < pSymbols_SymbolClones.Size(); index++)
                    {
                        if (pSprites_SymbolOutlines[index] != null)
                        {
                            //should go from original point -> pPoint_ReelPlateMin
                            pPoint_Temp = PhantomUtil.InterpolatePointsGlobally(pSymbols_SymbolBases[index].GetMidPosition(), pPoint_ReelPlateMin_Scatter, pSprite_WinningSymbolScale.GetScale());
                            pSprites_SymbolOutlines[index].SetFadeLevel(fAlphaMod);
                            pSprites_SymbolOutlines[index].SetMidPosition(pPoint_Temp);
                            pSprites_SymbolOutlines[index].SetScale(rt_Temp.globalScale);
                            pSprites_SymbolOutlines[index].Draw();
                        }
                    }
                }
                else
                {
                    //Draw base textures
                    for (int i = 0; i < this.list_SymbolMidPositions.Count; i++)
                    {
                        //Shadow point interpolation
                        PhantomPoint pPointTo = PhantomUtil.InterpolatePointsGlobally(this.list_SymbolMidPositions[i].Add(pPoint_MaxShadowOffset), this.list_SymbolMidPositions[i], currentScale);
                        // Shadow textures use 70 percent of the fade alpha and sit at the fixed
                        // shadow offset from each saved position.
                        renderTransform_Global.color.a = fAlphaMod * 0.7f;
                        pTexture_Shadow.DrawMidXY(this.list_SymbolMidPositions[i].x + pPoint_MaxShadowOffset.x, this.list_SymbolMidPositions[i].y + pPoint_MaxShadowOffset.y, renderTransform_Global);

                        //reelplate point interpolation
                        pPointTo = PhantomUtil.InterpolatePointsGlobally(this.list_SymbolMidPositions[i], pPoint_ReelPlateMin, currentScale);
                        renderTransform_Global.color.a = fAlphaMod;
                        pTexture_Outline.DrawMidXY(pPointTo.x, pPointTo.y, renderTransform_Global);
                    }

                }

                // Alpha goes back to full before the symbols are drawn, because the shared
                // transform still holds the outline's alpha.
                renderTransform_Global.color.a = 1f;
                // Symbols not on the second layer are drawn first and second-layer symbols after
                // them, so the second layer appears on top.
                DrawSymbols(false);
                //Draw big versions
                DrawSymbols(true);
            }
        }
        protected void DrawSymbols(bool bRendersOnSecondLayer)
        {
            float currentScale = GetCurrentScale();
            if (this.bRenderSymbolsTopDown)
            {
                for (int i = 0; i < this._winningLine_Current.winningSymbolCount; i++)
                {
                    // Symbol i and saved position i share an index because CreatePayline stored
                    // the positions in the same payline order.
                    this.RenderSymbol(this._winningLine_Current.GetSymbolsInPayline()[i], this.list_SymbolMidPositions[i], currentScale, bRendersOnSecondLayer);
                }
            }
            else
            {
                for (int i = this._winningLine_Current.winningSymbolCount - 1; i >= 0; i--)
                {
                    this.RenderSymbol(this._winningLine_Current.GetSymbolsInPayline()[i], this.list_SymbolMidPositions[i], currentScale, bRendersOnSecondLayer);
                }
            }
        }

        private void RenderSymbol(HydraSymbol symbol_ToDraw, PhantomPoint point_Origin, float fScale, bool bRendersOnSecondLayer)
        {
            int index = symbol_ToDraw.GetIndex();
            // Called in both layer passes; a symbol draws only in the pass that matches its layer.
            if (symbol_ToDraw.DoesSymbolRenderOnSecondLayer() == bRendersOnSecondLayer)
            {
                PhantomPoint phantomPoint_ShouldDraw;

                // Specific-symbol lines scale toward the scatter target; all other lines scale
                // toward the base class target.
                if (_winningLine_Current.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                {
                    phantomPoint_ShouldDraw = PhantomUtil.InterpolatePointsGlobally(point_Origin, pPoint_ReelPlateMin_Scatter, fScale);
                }
                else
                {
                    phantomPoint_ShouldDraw = PhantomUtil.InterpolatePointsGlobally(point_Origin, pPoint_ReelPlateMin, fScale);
                }

                // With no composition, or no sprite counted for this index, the hidden symbol is
                // made visible just long enough to draw at the scaled point, then hidden again as
                // CreatePayline left it.
                if (this.aeComps_Animations[index] == null || this.iActiveSymbols[index] <= 0)
                {
                    symbol_ToDraw.SetVisibility(true);
                    symbol_ToDraw.SetMidPosition(phantomPoint_ShouldDraw);
                    symbol_ToDraw.Draw(renderTransform_Global);
                    symbol_ToDraw.SetVisibility(false);
                }
                else
                {
                    // Each occurrence of this symbol index takes the next sprite in its pool. The
                    // counter goes back to zero in Update.
                    this.sprites_SymbolAnimations[symbol_ToDraw.GetIndex()][this.iDrawnSymbols[index]].SetRenderTransform(this.renderTransform_Global);
                    this.sprites_SymbolAnimations[symbol_ToDraw.GetIndex()][this.iDrawnSymbols[index]].SetMidPosition(phantomPoint_ShouldDraw);
                    this.sprites_SymbolAnimations[symbol_ToDraw.GetIndex()][this.iDrawnSymbols[index]].Draw();
                    this.iDrawnSymbols[index]++;
                }
            }
        }

        public override void CreatePayline(WinningLineInfo payline)
        {
            base.CreatePayline(payline);
            _winningLine_Current = payline;
            for (int i = 0; i < this._winningLine_Current.winningSymbolCount; i++)
            {
                HydraSymbol symbol = this._winningLine_Current.GetSymbolsInPayline().At(i);
                int iIndex = symbol.GetIndex();
                // Reset makes the symbol visible again and moves it back to the saved position.
                symbol.SetVisibility(false);
                // A clone is stored, and Reset later returns each symbol to it.
                this.list_SymbolMidPositions.Add(symbol.GetMidPosition().Clone());

                // After the first line of a spin in animate-once mode, specific-symbol lines still
                // record positions above but get no sprite slot, so they draw through the plain
                // symbol path.
                if (this._winningLine_Current.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && !this._bFirstAnimatingPayline)
                {
                    continue;
                }
                // Counts occurrences of this symbol index in the line. For example, three symbols
                // of index 5 end with a count of 3 and use pool sprites 0, 1 and 2.
                ++this.iActiveSymbols[iIndex];
                if (this.aeComps_Animations != null)
                {
                    if (this.aeComps_Animations[iIndex] != null)
                    {
                        // The pool only grows, one composition clone at a time, until it holds as
                        // many sprites as the line needs.
                        while (this.sprites_SymbolAnimations[iIndex].Count < this.iActiveSymbols[iIndex])
                        {
                            this.sprites_SymbolAnimations[iIndex].Add(new PhantomSprite(this.aeComps_Animations[iIndex].Clone()));
                        }
                        this.sprites_SymbolAnimations[iIndex][this.iActiveSymbols[iIndex] - 1].SetMidPosition(this.list_SymbolMidPositions[i]);
                        this.sprites_SymbolAnimations[iIndex][this.iActiveSymbols[iIndex] - 1].StartAnimation();
                    }
                    else if (iIndex == 0 && !_bDoingFreeSpin)
                    {
                        symbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    }
                }
            }

            // Once set, this turns off animation for later specific-symbol lines until
            // ResetSpinBasedVariables runs.
            if (this.SpecificSymbolAnimateOnces)
            {
                _bFirstAnimatingPayline = false;
            }

            // The scaling lasts as long as the duration worked out below.
            BeginWinningSymbolScaling(GetLongestAnimationDurationInPayline(payline));
        }

        private float GetLongestAnimationDurationInPayline(WinningLineInfo payline)
        {
            // The starting cycle rate is replaced by the line's longest animation. Specific-symbol
            // lines switch the dynamic cycle rate on. Other lines in free spins scale with a
            // duration of zero.
            float fDuration = this.fPaylineCycleRate;

            fDuration = payline.GetLongestAnimationInPayline();
            this.SetUsesDynamicCycleRate(false);

            if (payline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
            {
                this.SetUsesDynamicCycleRate(true);
            }
            else if (_bDoingFreeSpin)
            {
                fDuration = 0f;
            }

            return fDuration;
        }

        public bool SpecificSymbolAnimateOnces
        {
            set
            {
                _bAnimatingOnce = value;
            }
            get
            {
                return _bAnimatingOnce;
            }
        }

        /// <summary>
        /// Call at the start of each spin so that the first specific-symbol line of the new spin
        /// animates again.
        /// </summary>
        public void ResetSpinBasedVariables()
        {
            _bFirstAnimatingPayline = true;
        }

        public override void Reset()
        {
            base.Reset();
            // Runs only while a line is shown, so a second Reset with no line created in between
            // does nothing beyond base.Reset.
            if (this._winningLine_Current != null)
            {
                for (int j = 0; j < this._winningLine_Current.winningSymbolCount; ++j)
                {
                    this._winningLine_Current.GetSymbolsInPayline()[j].SetMidPosition(this.list_SymbolMidPositions[j]);
                    this._winningLine_Current.GetSymbolsInPayline()[j].SetVisibility(true);
                }
                for (int i = 0; i < this.iActiveSymbols.Length; ++i)
                {
                    if (this.aeComps_Animations[i] != null)
                    {
                        for (int k = 0; k < this.iActiveSymbols[i]; ++k)
                        {
                            // Only the sprites in use are stopped; the pool keeps them for the
                            // next line.
                            this.sprites_SymbolAnimations[i][k].StopAnimation();
                        }
                    }
                    // Counts return to zero while the pooled sprites are kept for reuse.
                    this.iActiveSymbols[i] = 0;
                }
                this.list_SymbolMidPositions.Clear();
                this._winningLine_Current = null;
            }
        }
    }
}
