/*
 * Builds and draws this game's highlighted winning symbols for one payline on top of the generic
 * scaling payline renderer. CreatePayline copies the payline's winning symbols, clones each one
 * and hides the original. It attaches the shared particle sprites to scatter and bonus-girl clones
 * and fills per-clone lists of shadow, outline, reel-frame background and void sprites. Each
 * frame, Draw walks those lists by the same clone index, layering voids, shadows, outlines and
 * backgrounds under two passes of clone rendering. Reset empties the background list and detaches
 * the shared particle sprites so the next CreatePayline can attach them again.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MuGuiying
{

    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    internal class MuGuiyingScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
    {
        /// <summary>
        /// Asset map for this game; the constructor reads either the base-game or the free-game
        /// reel background texture from it, and every frame-background sprite wraps that one
        /// texture.
        /// </summary>
        private MuGuiyingAssetMap _assetMap_DH;
        
        //shared resources of all animated clones of specific types.
        private PhantomTexture _texture_ReelFrameBkg;
        
        /// <summary>
        /// Particle sprites supplied by the caller and indexed as [reel][row - 1]; CreatePayline
        /// attaches the sprite for a winning cell to that clone's composition and restarts it, and
        /// Reset detaches it again.
        /// </summary>
        private PhantomSprite[][] _sprites_ScatterSymbolParticles;
        /// <summary>
        /// Same layout and lifecycle as the scatter particles, used for the four bonus-girl
        /// symbols.
        /// </summary>
        private PhantomSprite[][]_sprites_TallSymbolParticles;

        //cloned resources from winning symbols on current payline
        private PhantomArrayList<PhantomSprite> _sprites_SymbolReelBkg;

        public MuGuiyingScalingPaylineRenderer(MuGuiyingAssetMap assetMap_DH, int iReelSetID, PhantomSprite[][] sprites_ScatterSymbolParticles, PhantomSprite[][] sprites_TallSymbolParticles, HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset)
            : base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
        {
            _assetMap_DH = assetMap_DH;

            _sprites_ScatterSymbolParticles = sprites_ScatterSymbolParticles;
            _sprites_TallSymbolParticles = sprites_TallSymbolParticles;
            
            // Reel set 0 (REEL_SET_MAIN) picks the base-game background; any other id, including
            // out-of-range ones, picks the free-game background.
            if(iReelSetID == 0)
            {
                _texture_ReelFrameBkg = _assetMap_DH.texture_BaseGameReelBkg;

            }
            else
            {
                _texture_ReelFrameBkg = _assetMap_DH.texture_FreeGameReelBkg;
            }
            
            // One background sprite per clone, in clone order; the list lives as long as the
            // renderer and is emptied in Reset rather than reallocated.
            _sprites_SymbolReelBkg = new PhantomArrayList<PhantomSprite>();
        }

        /// <summary>
        /// Must run before Draw for a payline, because it appends to the clone, shadow, outline,
        /// void and background lists that Draw reads by one shared index.
        /// </summary>
        public override void CreatePayline(WinningLineInfo payline)
		{
            AnimatingAEComposition aeComp = null;
            int reel = -1;
            int row = -1;

		    if(pWinstack != null)
		    {
			    // The winstack is optional; when present, it is told which payline is shown before
			    // any symbol is cloned.
			    pWinstack.SetPaylineToDisplay(payline);
		    }

            // Starts from every symbol on the payline, in payline order.
            pSymbols_SymbolBases = new PhantomArrayList<HydraSymbol>();
		    for (int i = 0; i < payline.GetSymbolsInPayline().Size(); i++ )
		    {
			    pSymbols_SymbolBases.Add(payline.GetSymbolsInPayline().At(i));
		    }

            // When symbols are not rendered top-down, only the first winningSymbolCount symbols
            // are kept and their order is reversed by pushing each to the front; for example,
            // winners A, B, C become C, B, A, and non-winning symbols are dropped.
            if (!bRenderSymbolsTopDown)
            {
                PhantomArrayList<HydraSymbol> backwardSymbolBaseList = new PhantomArrayList<HydraSymbol>();
                for (int i = 0; i < payline.winningSymbolCount; i++)
                    backwardSymbolBaseList.PushFront(pSymbols_SymbolBases.At(i));
                pSymbols_SymbolBases = new PhantomArrayList<HydraSymbol>();
                for (int i = 0; i < backwardSymbolBaseList.Size(); i++)
                    pSymbols_SymbolBases.Add(backwardSymbolBaseList.At(i));
            }

            if (pSymbols_SymbolBases == null) return;

            for (int i = 0; i < pSymbols_SymbolBases.Size(); i++)
            {
                // Only the first winningSymbolCount entries are cloned, so each per-clone list
                // gets exactly one entry per clone and stays aligned by index with
                // pSymbols_SymbolBases.
                if (i < payline.winningSymbolCount)
                {
                    PhantomSprite sprite;
                    HydraSymbol symbolBase = pSymbols_SymbolBases[i];
                    HydraSymbol symbolClone = symbolBase.Clone(true);
                    // The clone takes a Clone() of the base symbol's position instead of sharing
                    // the same position object.
                    symbolClone.SymbolPosition = symbolBase.SymbolPosition.Clone();

                    
                    // A symbol with no cell (reel and row both -1) ends CreatePayline at once, so
                    // later symbols are not cloned and BeginWinningSymbolScaling is not called for
                    // this payline.
                    if(symbolClone.SymbolPosition.reel == -1 && symbolClone.SymbolPosition.row == -1)
                    {
                        return;
                    }

                    reel = symbolClone.SymbolPosition.reel;
                    row = symbolClone.SymbolPosition.row;

                    switch(symbolClone.GetIndex())
                    {


                        case MuGuiyingSlotEnums.SYM_DIAMOND:
                            aeComp = symbolClone.GetAECompSymbolAnimations().At(0).GetAEComp();
                            // The particle sprite for this cell replaces the scatter attach layer,
                            // so row must be at least 1 for the row - 1 index; stopping before
                            // starting restarts the particle animation each time a payline is
                            // built.
                            aeComp.ReplaceLayerWithPhantomSprite(MuGuiyingSlotEnums.LAYERS_Sym_Scatter_Attach_Scatter_0, _sprites_ScatterSymbolParticles[reel][row-1], false);
                            aeComp.SetAttachedLayersToAnimateSimultaneously(true);
                            _sprites_ScatterSymbolParticles[reel][row-1].StopAnimation();
                            _sprites_ScatterSymbolParticles[reel][row-1].StartAnimation();
                            
                            break;

                        case MuGuiyingSlotEnums.SYM_BONUS_GIRL_1:
                        case MuGuiyingSlotEnums.SYM_BONUS_GIRL_2:
                        case MuGuiyingSlotEnums.SYM_BONUS_GIRL_3:
                        case MuGuiyingSlotEnums.SYM_BONUS_GIRL_4:


                            // The four bonus-girl symbols share the tall-symbol particle sprites
                            // and one attach layer, with the same stop-then-start restart as the
                            // scatter.
                            aeComp = symbolClone.GetAECompSymbolAnimations().At(0).GetAEComp();
                            aeComp.ReplaceLayerWithPhantomSprite(MuGuiyingSlotEnums.LAYERS_Sym_A1_Attach_Sym_A_1, _sprites_TallSymbolParticles[reel][row-1], false);
                            aeComp.SetAttachedLayersToAnimateSimultaneously(true);
                            _sprites_TallSymbolParticles[reel][row-1].StopAnimation();
                            _sprites_TallSymbolParticles[reel][row-1].StartAnimation();
                            break;

                    }

                    //start the animating the cloned symbols.
                    if ((symbolBase.GetAnimatingComposition().IsAnimating() || bShouldAllClonedSymbolsAnimate) && !(reel ==-1 && row == -1))
                    {
                        // A clone animates when its base symbol was already animating, or when all
                        // clones are set to animate.
                        symbolClone.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false); // start animation for winning symbols at the start
                    }
                        

                    pSymbols_SymbolClones.Add(symbolClone);

				    //symbol bases that are used as clones should not be drawn.
				    symbolBase.SetVisibility(false);
                    
                    //create shadow for base symbol
                    sprite = CreateShadowSprite(symbolBase);
				    pSprites_SymbolShadows.Add(sprite);
					
                    //create outline for base symbol
                    sprite = CreateOutlineSprite(symbolBase);
				    pSprites_SymbolOutlines.Add(sprite);

                    switch (symbolBase.GetIndex())
                    {
                        //standard backlit symbols are encased in a basic shape, render that shape.
                        case MuGuiyingSlotEnums.SYM_SHIP:
                        case MuGuiyingSlotEnums.SYM_MAP:
                        case MuGuiyingSlotEnums.SYM_ACE:
                        case MuGuiyingSlotEnums.SYM_KING:
                        case MuGuiyingSlotEnums.SYM_QUEEN:
                        case MuGuiyingSlotEnums.SYM_JACK:
                        case MuGuiyingSlotEnums.SYM_TEN:
                            sprite = CreateReelFrameBgSprite(symbolBase);
                            break;

                        // Symbols without a frame shape get an empty sprite rather than null,
                        // which keeps this list at one entry per clone.
                        default:
                            sprite = new PhantomSprite();
                            break;
                    }
                    _sprites_SymbolReelBkg.Add(sprite);
				    
                    //create void for symbol, if it has it
                    sprite = CreateVoidSprite(symbolBase);
                    // Symbols without a void get a null entry, so this list stays the same length
                    // as the clone list that Draw indexes it by.
                    if (sprite != null)
                    {
                        pSprites_SymbolVoids.Add(sprite);
                    }
                    else
                    {
                        pSprites_SymbolVoids.Add(null);
                    }
                }
            }

            //set up the variables animating the symbols.
		    BeginWinningSymbolScaling(GetLongestAnimationDurationInPayline(payline));


		}

        /// <summary>
        /// Draws back to front: voids, shadows, outlines, reel-frame backgrounds, then the clones
        /// in a normal pass and a light pass.
        /// </summary>
        public override void Draw()
        {
            // The current scale becomes a fraction of the way to fMaxSymbolScale; for example, max
            // 1.2 and scale 1.1 give (1.1 - 1) / (1.2 - 1) = 0.5. That fraction interpolates
            // between 1 and 0, and the result sets the outline fade and the shadow blend below.
            float cloneCompositeFadeValue = InterpolateNumbers(1f, 0f, (pSprite_WinningSymbolScale.GetScale() - 1f) / (fMaxSymbolScale - 1f));

            // Combines the reel plate scale with the winning symbol scale; outlines, backgrounds
            // and both clone passes use it.
            RenderTransform renderTransform = new RenderTransform(0f, new PhantomColor(1f,1f,1f,1f), getReelplateGlobalScale() * pSprite_WinningSymbolScale.GetScale());
            PhantomPoint clonePosition;
			
			//render the symbol voids
		    for (int i = 0; i < pSymbols_SymbolClones.Size(); i++ )
		    {
			    if (pSprites_SymbolVoids[i] != null)
			    {
				    //void sprites use symbol bases mid point
				    clonePosition = pSymbols_SymbolBases[i].GetMidPosition();
				    // Voids use only the reel plate scale, so they keep the cell's size while the
				    // clones grow.
				    pSprites_SymbolVoids[i].SetScale(getReelplateGlobalScale());
				    pSprites_SymbolVoids[i].SetMidPosition(clonePosition);
				    pSprites_SymbolVoids[i].Draw();

			    }
		    }
            
            //draw the ad-added symbol outline shadow effect
			for (var i = 0; i < pSymbols_SymbolClones.Size(); i++ )
			{
				if (pSprites_SymbolShadows[i] != null)
				{
					clonePosition = pSymbols_SymbolBases[i].GetMidPosition();
					clonePosition.x += pPoint_MaxShadowOffset.x;
					clonePosition.y += pPoint_MaxShadowOffset.y;
					// Blends the fully offset shadow position with the base midpoint, using the
					// fade value as the weight.
					clonePosition = PhantomUtil.InterpolatePointsGlobally(clonePosition, pSymbols_SymbolBases[i].GetMidPosition(), cloneCompositeFadeValue);
                    
					pSprites_SymbolShadows[i].SetFadeLevel(1);
					pSprites_SymbolShadows[i].SetMidPosition(clonePosition);
                    // A fixed scale of 1 + 0.03 * 0.3 = 1.009, independent of the winning symbol
                    // scale.
                    pSprites_SymbolShadows[i].SetScale(1f+0.03f*0.3f);
				    pSprites_SymbolShadows[i].Draw();
					
				}
			}


		    //draw the ad-added symbol outline effect
		    for (var i = 0; i < pSymbols_SymbolClones.Size(); i++ )
		    {
			    if (pSprites_SymbolOutlines[i] != null)
			    {
				    // Outlines and backgrounds are placed by blending the base midpoint with the
				    // reel plate minimum point, using the current winning scale as the weight.
				    clonePosition = PhantomUtil.InterpolatePointsGlobally(pSymbols_SymbolBases[i].GetMidPosition(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
				    
				    pSprites_SymbolOutlines[i].SetFadeLevel(cloneCompositeFadeValue);
				    pSprites_SymbolOutlines[i].SetMidPosition(clonePosition);
				    pSprites_SymbolOutlines[i].SetScale(renderTransform.globalScale);
				    pSprites_SymbolOutlines[i].Draw();
				    
			    }
		    }
            //render "light"(darken) the background behind the symbol
		    for (var i = 0; i < pSymbols_SymbolClones.Size(); i++ )
		    {
			    if (_sprites_SymbolReelBkg[i] != null)
			    {
				    clonePosition = PhantomUtil.InterpolatePointsGlobally(pSymbols_SymbolBases[i].GetMidPosition(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
				    
				    // Backgrounds stay fully opaque, while outlines follow the fade value.
				    _sprites_SymbolReelBkg[i].SetFadeLevel(1);
				    _sprites_SymbolReelBkg[i].SetMidPosition(clonePosition);
				    _sprites_SymbolReelBkg[i].SetScale(renderTransform.globalScale);
				    _sprites_SymbolReelBkg[i].Draw();
				    
			    }
		    }

            //render cloned all specific animating aspects of the cloned animated symbols.
            RenderSymbolClones(false, renderTransform);
            
            //render the "light" reel plate animating aspects of the cloned symbols. 
            RenderSymbolClones(true, renderTransform);

        }

        public override void Reset()
        {
            // Base cleanup runs first; the background list is private to this class, so it has to
            // be cleared here.
            base.Reset();
            AnimatingAEComposition aeComp = null;
            _sprites_SymbolReelBkg.Clear();
            // Setting each attach layer back to null detaches the shared particle sprites from
            // this payline's clones.
            for (int i = 0; i <pSymbols_SymbolClones.Count;i++)
            {
                switch (pSymbols_SymbolClones[i].GetIndex())
                {
                    case MuGuiyingSlotEnums.SYM_DIAMOND:
                        
                        aeComp = pSymbols_SymbolClones[i].GetAECompSymbolAnimations().At(0).GetAEComp();
                        aeComp.ReplaceLayerWithPhantomSprite(MuGuiyingSlotEnums.LAYERS_Sym_Scatter_Attach_Scatter_0, null, false);
                        break;

                    case MuGuiyingSlotEnums.SYM_BONUS_GIRL_1:
                    case MuGuiyingSlotEnums.SYM_BONUS_GIRL_2:
                    case MuGuiyingSlotEnums.SYM_BONUS_GIRL_3:
                    case MuGuiyingSlotEnums.SYM_BONUS_GIRL_4:
                        
                        aeComp = pSymbols_SymbolClones[i].GetAECompSymbolAnimations().At(0).GetAEComp();
                        aeComp.ReplaceLayerWithPhantomSprite(MuGuiyingSlotEnums.LAYERS_Sym_A1_Attach_Sym_A_1, null, false);
                        break;
                    
                }
                
            }
        }

        /// <summary>
        /// Every background sprite wraps the one shared reel background texture; when there is no
        /// texture, it falls back to an empty sprite.
        /// </summary>
        private PhantomSprite CreateReelFrameBgSprite(HydraSymbol pSymbol)
        {
            PhantomSprite sprite;
            PhantomTexture texture = _texture_ReelFrameBkg;
            if (texture != null)
            {
                sprite = new PhantomSprite(texture);
            }
            else
            {
                sprite = new PhantomSprite();
            }
            return sprite;
        }

        private float GetLongestAnimationDurationInPayline(WinningLineInfo payline)
		{
			float duration = fPaylineCycleRate;

		    // The payline's own longest animation duration is the value returned and passed to
		    // BeginWinningSymbolScaling.
		    duration = payline.GetLongestAnimationInPayline();

			return duration;
		}
    }
}
