/*
 * Draws animated overlays for wild (symbol index 0) and SYMBOL_CITY symbols on top of the base
 * class's scaling win-symbol display. The two setup methods fill fixed pools of five animated
 * sprites each. CreatePayline then hands out pool slots in order for each matching winning
 * position and records that position. Update and Draw touch only the slots handed out for the
 * current payline, sizing them by the shared winning-symbol scale and stopping them once the scale
 * action completes. Reset rewinds the pool cursors and must run between paylines.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
{
    public class LockItLinkNightLifeScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
	{
        /// <summary>
        /// Pools of five prebuilt sprites; entries stay null until the setup methods run, so those
        /// must be called before CreatePayline.
        /// </summary>
        protected PhantomSprite[] sprite_Wild = new PhantomSprite[5];
		protected PhantomSprite[] sprite_Scatter = new PhantomSprite[5];
        
		/// <summary>
		/// Pool sprites in use for the current payline, in the order CreatePayline took them; Reset
		/// empties these lists, but the sprites stay in the pools for reuse.
		/// </summary>
		protected List<PhantomSprite> pSprites_WildSymbol = new List<PhantomSprite>();
        protected List<PhantomSprite> sprites_ScatterSymbol = new List<PhantomSprite>();

        /// <summary>
        /// Parallel to the lists above: entry i is the index into pSymbols_SymbolBases for sprite
        /// i, which Draw uses to place it.
        /// </summary>
        protected List<int> iWildSymbolIndex = new List<int>();
        protected List<int> iScatterSymbolIndex = new List<int>();
        /// <summary>
        /// Last pool slot handed out; starting at -1 makes the first pre-increment yield slot 0.
        /// Only Reset lowers it, so more than five of one kind between resets runs past the pool.
        /// </summary>
        private int wildAnimCounter = -1;
        private int iScatterAnimCounter = -1;

        public LockItLinkNightLifeScalingPaylineRenderer(ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset) 
			: base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
		{
		}
 
        /// <summary>
        /// Each slot gets its own clones of the composition and of both particle systems, so slots
        /// animate independently. The attach layers should be the ones CreatePayline reads back
        /// (wild layer constants 9 and 10).
        /// </summary>
        public void SetWildSymbolAnimation(AnimatingAEComposition aecomp, PhantomParticleSystem pParticle1, PhantomParticleSystem pParticle2, int particleAttachLayer1, int particleAttachLayer2)
        {
            for (int i = 0; i < sprite_Wild.Length; i++)
            {
                PhantomSprite symbolParticle = new PhantomSprite();
                PhantomSprite symbolStaticParticle = new PhantomSprite();

                sprite_Wild[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp.Clone(), new PhantomPoint(), 1.0f);
                symbolParticle.CreateFromParticleSystem(pParticle1.Clone());
                symbolStaticParticle.CreateFromParticleSystem(pParticle2.Clone());

                sprite_Wild[i].GetAEComp().ReplaceLayerWithPhantomSprite(particleAttachLayer1, symbolParticle, false);
                sprite_Wild[i].GetAEComp().ReplaceLayerWithPhantomSprite(particleAttachLayer2, symbolStaticParticle, false);
            }
        }

        /// <summary>
        /// Scatter counterpart with one particle layer, read back in CreatePayline through
        /// LAYERS_SYM_Scatter_ATTACH_SymbolScatterEFX.
        /// </summary>
        public void SetScatterSymbolAnimation(AnimatingAEComposition aecomp, PhantomParticleSystem pParticle, int particleAttachLayer)
        {
            for (int i = 0; i < sprite_Scatter.Length; i++)
            {
                PhantomSprite symbolParticle = new PhantomSprite();
                sprite_Scatter[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp.Clone(), new PhantomPoint(), 1.0f);
                symbolParticle.CreateFromParticleSystem(pParticle.Clone());
                sprite_Scatter[i].GetAEComp().ReplaceLayerWithPhantomSprite(particleAttachLayer, symbolParticle, false);
            }
        }

        public override void Update()
        {
            pSprite_WinningSymbolScale.Update();
            // Clearing bShouldBeScaling makes this teardown run once per payline, even though the
            // scale sprite stays complete on later frames.
            if (pSprite_WinningSymbolScale.ActionsComplete() && bShouldBeScaling)
			{
				bShouldBeScaling = false;

				for (int i = 0; i < pSymbols_SymbolClones.Size(); i++)
				{
					pSymbols_SymbolClones[i].StopAnimation();
				}
				
				for (int i = 0; i < pSprites_SymbolShadows.Size(); i++)
				{
					if (pSprites_SymbolShadows[i] != null)
					{
						pSprites_SymbolShadows[i].SetFadeLevel(0.0f);
					}
				}
				
				for (int i = 0; i < pSprites_SymbolOutlines.Size(); i++)
				{
					if (pSprites_SymbolOutlines[i] != null)
					{
						pSprites_SymbolOutlines[i].SetFadeLevel(0.0f);
					}
				}

				for (int i = 0; i < pSprites_SymbolVoids.Size(); i++)
				{
					if (pSprites_SymbolVoids[i] != null)
					{
						pSprites_SymbolVoids[i].SetFadeLevel(0.0f);
					}
				}

                // Wild overlays are only stopped and keep their fade level, so they stay drawn on
                // their current frame; scatter overlays are also faded to zero.
                for (int i = 0; i < pSprites_WildSymbol.Count; i++)
                {
                    if (pSprites_WildSymbol[i] != null)
                    {
                        pSprites_WildSymbol[i].StopAnimation();
                    }
                }

                for (int i = 0; i < sprites_ScatterSymbol.Count; i++)
                {
                    if (sprites_ScatterSymbol[i] != null)
                    {
                        sprites_ScatterSymbol[i].StopAnimation();
                        sprites_ScatterSymbol[i].SetFadeLevel(0.0f);
                    }
                    
                }
                
            }

            // Runs every frame, before and after scaling ends, until Reset empties the lists.
            for (int i = 0; i < pSprites_WildSymbol.Count; i++)
            {
                if (pSprites_WildSymbol[i] != null)
                {
                    pSprites_WildSymbol[i].Update();
                }
            }
            for (int i = 0; i < sprites_ScatterSymbol.Count; i++)
            {
                if (sprites_ScatterSymbol[i] != null)
                {
                    sprites_ScatterSymbol[i].Update();
                }
                
            }

        }
        public override void Draw()
        {
            // Base draws first, so the overlays land on top.
            base.Draw();
            // Only globalScale is used: reel-plate scale times winning-symbol scale, for example
            // 0.5 × 1.2 = 0.6.
            RenderTransform transform = new RenderTransform(0.0f, new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f), getReelplateGlobalScale() * pSprite_WinningSymbolScale.GetScale());
            PhantomPoint symbol_midpoint;
            for (int i = 0; i < pSprites_WildSymbol.Count; i++)
            {
                if (pSprites_WildSymbol[i] != null)
                {
                    // Moves the recorded symbol's midpoint relative to pPoint_ReelPlateMin by the
                    // current scale, so the overlay follows the scaled symbol.
                    symbol_midpoint = PhantomUtil.InterpolatePointsGlobally(pSymbols_SymbolBases[iWildSymbolIndex[i]].GetMidPosition(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
                    pSprites_WildSymbol[i].SetMidPosition(symbol_midpoint);
                    pSprites_WildSymbol[i].SetScale(transform.globalScale);
                    pSprites_WildSymbol[i].Draw();
                }
            }

            for (int i = 0; i < sprites_ScatterSymbol.Count; i++)
            {
                if (sprites_ScatterSymbol[i] != null)
                {
                    symbol_midpoint = PhantomUtil.InterpolatePointsGlobally(pSymbols_SymbolBases[iScatterSymbolIndex[i]].GetMidPosition(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
                    sprites_ScatterSymbol[i].SetMidPosition(symbol_midpoint);
                    sprites_ScatterSymbol[i].SetScale(transform.globalScale);
                    sprites_ScatterSymbol[i].Draw();
                }
                
            }
            
          
        }

        public override void CreatePayline(WinningLineInfo payline)
		{
            base.CreatePayline(payline);
			// Only positions below winningSymbolCount are checked. Example: indices 0, 10, 0 at
			// positions 0–2 with a count of 3 take wild slots 0 and 1 (positions 0 and 2) and
			// scatter slot 0 (position 1).
			for (int i = 0; i < pSymbols_SymbolBases.Size(); i++)
			{
				if (i < payline.winningSymbolCount)
				{
                    HydraSymbol hsymbols = pSymbols_SymbolBases[i];
                    if (hsymbols.GetIndex() == 0)
                    {
                        AddSymbolIndexToIgnoreDrawing(0);
                        wildAnimCounter++;
                        // Stopping the sprite and killing leftover particles first means a reused
                        // slot restarts without effects from its previous payline.
                        sprite_Wild[wildAnimCounter].StopAnimation();
                        sprite_Wild[wildAnimCounter].GetAEComp().GetLayer((int)LockItLinkNightLifeSlotEnums.LAYERS_Sym_Anims_Sym_Wild_ATTACH_SymbolSWildEFX).GetReplacementSprite().KillParticles();
                        sprite_Wild[wildAnimCounter].GetAEComp().GetLayer((int)LockItLinkNightLifeSlotEnums.LAYERS_Sym_Anims_Sym_Wild_ATTACH_SymbolSWildstaticEFX).GetReplacementSprite().KillParticles();
                        sprite_Wild[wildAnimCounter].SetFadeLevel(1.0f);
                        sprite_Wild[wildAnimCounter].StartAnimation();
                        pSprites_WildSymbol.Add(sprite_Wild[wildAnimCounter]);
                        iWildSymbolIndex.Add(i);
                    }
                    if (hsymbols.GetIndex() == (int)LockItLinkNightLifeSlotEnums.SYMBOL_CITY)
                    {
                        iScatterAnimCounter++;
                        sprite_Scatter[iScatterAnimCounter].StopAnimation();
                        sprite_Scatter[iScatterAnimCounter].GetAEComp().GetLayer((int)LockItLinkNightLifeSlotEnums.LAYERS_SYM_Scatter_ATTACH_SymbolScatterEFX).GetReplacementSprite().KillParticles();
                        sprite_Scatter[iScatterAnimCounter].SetFadeLevel(1.0f);
                        sprite_Scatter[iScatterAnimCounter].StartAnimation();
                        sprites_ScatterSymbol.Add(sprite_Scatter[iScatterAnimCounter]);
                        iScatterSymbolIndex.Add(i);
                    }
                }
            }
        }

        public override void Reset()
        {
            // Cursors return to -1 and the lists are emptied, so the next payline reuses the pools
            // from slot 0.
            base.Reset();
            wildAnimCounter = -1;
            iScatterAnimCounter = -1;
            iWildSymbolIndex.Clear();
            iScatterSymbolIndex.Clear();
            pSprites_WildSymbol.Clear();
            sprites_ScatterSymbol.Clear();
        }
	}
}
