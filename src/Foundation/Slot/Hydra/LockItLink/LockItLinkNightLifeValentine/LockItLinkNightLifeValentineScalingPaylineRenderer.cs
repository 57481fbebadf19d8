/*
 * Draws animated wild and scatter overlays on top of the base class's scaling payline highlight.
 * SetWildSymbolAnimation and SetScatterSymbolAnimation fill two pools of NUM_OF_REELS sprites
 * each, and they must run before CreatePayline. CreatePayline takes the next pool sprite for each
 * wild or CITY symbol in the winning part of the line and records that symbol's payline position
 * in a parallel list. Update advances those sprites every frame and, when the base scale action
 * finishes, stops and hides the highlight pieces once; Draw places each overlay over its scaled
 * symbol. Reset empties the lists and rewinds both pool counters for the next payline.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLifeValentine
{
    /// <summary>
    /// The two pools hold 5 sprites each (NUM_OF_REELS). Each index list stays the same length as
    /// its sprite list, because CreatePayline adds to both together and Reset clears both, so entry
    /// i of each belongs to the same symbol. The two counters start at -1 and hold the last pool
    /// slot handed out.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class LockItLinkNightLifeValentineScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
    {
        /// <summary>
        /// Reference to Animation of Wild Sprite
        /// </summary>
        protected PhantomSprite[] sprite_Wild = new PhantomSprite[LockItLinkNightLifeValentineSlotEnums.NUM_OF_REELS];

        /// <summary>
        /// Reference to Animation of Scatter Sprite
        /// </summary>
        protected PhantomSprite[] sprite_Scatter = new PhantomSprite[LockItLinkNightLifeValentineSlotEnums.NUM_OF_REELS];

        /// <summary>
        /// List of Wild Animation Special Purpose
        /// </summary>
        protected List<PhantomSprite> pSprites_WildSymbol = new List<PhantomSprite>();

        /// <summary>
        /// List of Scatter Animation Special Purpose
        /// </summary>
        protected List<PhantomSprite> sprites_ScatterSymbol = new List<PhantomSprite>();

        /// <summary>
        /// Index Position for Wild Sprite 
        /// </summary>
        protected List<int> iWildSymbolIndex = new List<int>();

        /// <summary>
        /// Index Position for Scatter Sprite
        /// </summary>
        protected List<int> iScatterSymbolIndex = new List<int>();

        //Private Copy Count Reference to Wild Animations
        private int wildAnimCounter = -1;
        // Private Copy Count Reference to Scatter Animations
        private int iScatterAnimCounter = -1;


        /// <summary>
        /// Adds no setup of its own, so the pool arrays hold null entries until the two
        /// Set...Animation methods run.
        /// </summary>
        public LockItLinkNightLifeValentineScalingPaylineRenderer(ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset)
			: base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
        {
        }

        /// <summary>
        /// Builds each wild slot from its own clone of the composition and of both particle
        /// systems, so the slots animate and emit independently. The first particle sprite replaces
        /// layer particleAttachLayer1 and the second replaces particleAttachLayer2. CreatePayline
        /// later reads the particle sprites back from layers 9 and 10, so those are the layers to
        /// pass here. Calling this again replaces every slot with fresh sprites.
        /// </summary>
        public void SetWildSymbolAnimation(AnimatingAEComposition aecomp,
                                             PhantomParticleSystem pParticle1,
                                             PhantomParticleSystem pParticle2,
                                             int particleAttachLayer1,
                                             int particleAttachLayer2)
        {
            int i = 0;

            for (i = 0; i < sprite_Wild.Length; i++)
            {
                PhantomSprite pMyPSprite = new PhantomSprite();
                PhantomSprite pMyPSprite1 = new PhantomSprite();

                sprite_Wild[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp.Clone(), new PhantomPoint(), 1f);
                pMyPSprite.CreateFromParticleSystem(pParticle1.Clone());
                pMyPSprite1.CreateFromParticleSystem(pParticle2.Clone());

                sprite_Wild[i].GetAEComp().ReplaceLayerWithPhantomSprite(particleAttachLayer1, pMyPSprite, false);
                sprite_Wild[i].GetAEComp().ReplaceLayerWithPhantomSprite(particleAttachLayer2, pMyPSprite1, false);

            }
        }

        /// <summary>
        /// Works like the wild setup but with one particle system; CreatePayline reads it back from
        /// layer 5.
        /// </summary>
        public void SetScatterSymbolAnimation(AnimatingAEComposition aecomp, PhantomParticleSystem pParticle, int particleAttachLayer)
        {
            int i = 0;

            for (i = 0; i < sprite_Scatter.Length; i++)
            {
                PhantomSprite pMyPSprite = new PhantomSprite();
                sprite_Scatter[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp.Clone(), new PhantomPoint(), 1f);

                pMyPSprite.CreateFromParticleSystem(pParticle.Clone());
                sprite_Scatter[i].GetAEComp().ReplaceLayerWithPhantomSprite(particleAttachLayer, pMyPSprite, false);
            }
        }

        public override void Update()
        {
            pSprite_WinningSymbolScale.Update();

            //Checks if Animation is Complete and bShouldBeScaling is true
            if (pSprite_WinningSymbolScale.ActionsComplete() && bShouldBeScaling)
            {
                // Clearing the flag first makes this teardown run once per scaling pass, not on
                // every frame after the action completes.
                bShouldBeScaling = false;

                int i = 0;

                //Loop using Payline Symbol Counts
                for (i = 0; i < pSymbols_SymbolClones.Size(); i++)
                {
                    //Stop the Scaling Animations for Symbols
                    pSymbols_SymbolClones[i].StopAnimation();
                }

                for (i = 0; i < pSprites_SymbolShadows.Size(); i++)
                {
                    //Sets the fadelevel of the Symbols Shadows to Zero
                    if (pSprites_SymbolShadows[i] != null) pSprites_SymbolShadows[i].SetFadeLevel(0f);
                }

                for (i = 0; i < pSprites_SymbolOutlines.Size(); i++)
                {
                    //Sets the fadelevel of the Symbols Outlines to Zero
                    if (pSprites_SymbolOutlines[i] != null) pSprites_SymbolOutlines[i].SetFadeLevel(0f);
                }

                for (i = 0; i < pSprites_SymbolVoids.Size(); i++)
                {
                    //Sets the fadelevel of the Symbols Voids to Zero
                    if (pSprites_SymbolVoids[i] != null) pSprites_SymbolVoids[i].SetFadeLevel(0f);
                }

                // Wild overlays are only stopped and keep their fade level, while scatter overlays
                // below are also faded to zero.
                for (i = 0; i < pSprites_WildSymbol.Count; i++)
                {
                    //Stop all the Wild Animations
                    if (pSprites_WildSymbol[i] != null) pSprites_WildSymbol[i].StopAnimation();
                }

                for (i = 0; i < sprites_ScatterSymbol.Count; i++)
                {
                    //Stop all the Scatter Animations and Set Fadelevel to Zero
                    if (sprites_ScatterSymbol[i] != null)
                    {
                        sprites_ScatterSymbol[i].StopAnimation();
                        sprites_ScatterSymbol[i].SetFadeLevel(0);
                    }
                }

            }

            // These updates sit outside the completion check, so the overlays keep animating while
            // the symbols are still scaling.
            int index = 0;

            for (index = 0; index < pSprites_WildSymbol.Count; index++)
            {
                //Update the Wild Animations
                if (pSprites_WildSymbol[index] != null) pSprites_WildSymbol[index].Update();
            }

            for (index = 0; index < sprites_ScatterSymbol.Count; index++)
            {
                //Update the Scatter Animations
                if (sprites_ScatterSymbol[index] != null) sprites_ScatterSymbol[index].Update();
            }
        }

        public override void Draw()
        {
            // The base is drawn first so the overlays land on top of it.
            base.Draw();

            // Overlay scale is the reelplate scale times the current highlight scale; with 0.8 and
            // 1.25 the overlays draw at 1.0.
            RenderTransform xform = new RenderTransform(0, new PhantomColor(1, 1, 1, 1),
                getReelplateGlobalScale() * pSprite_WinningSymbolScale.GetScale());
            PhantomPoint pTempCenter;

            int i = 0;

            // iWildSymbolIndex[i] is the payline position stored alongside pSprites_WildSymbol[i].
            // Each overlay moves to its own symbol's mid point, interpolated from
            // pPoint_ReelPlateMin by the same factor the symbols scale by, so it stays over the
            // symbol as it grows. The scatter loop below does the same.
            for (i = 0; i < pSprites_WildSymbol.Count; i++)
            {
                //Draw Wild Animations
                if (pSprites_WildSymbol[i] != null)
                {
                    // Set Position for Wild Animation
                    pTempCenter = PhantomUtil.InterpolatePointsGlobally(pSymbols_SymbolBases[iWildSymbolIndex[i]].GetMidPosition(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());
                    pSprites_WildSymbol[i].SetMidPosition(pTempCenter);

                    pSprites_WildSymbol[i].SetScale(xform.globalScale);
                    pSprites_WildSymbol[i].Draw();
                }
            }

            for (i = 0; i < sprites_ScatterSymbol.Count; i++)
            {
                //Draw Scatter Animations
                if (sprites_ScatterSymbol[i] != null)
                {
                    // Set Position for Scatter Animation
                    pTempCenter = PhantomUtil.InterpolatePointsGlobally(pSymbols_SymbolBases[iScatterSymbolIndex[i]].GetMidPosition(), pPoint_ReelPlateMin, pSprite_WinningSymbolScale.GetScale());

                    sprites_ScatterSymbol[i].SetMidPosition(pTempCenter);

                    sprites_ScatterSymbol[i].SetScale(xform.globalScale);
                    sprites_ScatterSymbol[i].Draw();
                }
            }
        }

        public override void CreatePayline(WinningLineInfo payline)
        {
            base.CreatePayline(payline);

            for (int i = 0; i < pSymbols_SymbolBases.Size(); i++)
            {
                // Only the first winningSymbolCount positions count; with a count of 3, positions
                // 3 and up get no overlay even if they hold a wild or CITY symbol.
                if (i < payline.winningSymbolCount)
                {
                    HydraSymbol pSymbol = pSymbols_SymbolBases[i];

                    if (pSymbol.GetIndex() == LockItLinkNightLifeValentineSlotEnums.SYMBOL_WILD)
                    {
                        // Passes the wild symbol ID, so this runs once for each wild found on the
                        // line.
                        AddSymbolIndexToIgnoreDrawing(LockItLinkNightLifeValentineSlotEnums.SYMBOL_WILD);

                        // The counter starts at -1, so the first wild takes slot 0. A line with
                        // wilds at positions 1 and 3 uses slots 0 and 1 and stores positions 1 and
                        // 3. The counter only rewinds in Reset, so Reset has to run between
                        // paylines to keep slots within the 5-entry pool.
                        wildAnimCounter++;

                        // A reused slot is stopped, its particles are cleared on both attached
                        // layers and its fade is set to full, so it replays from the start.
                        sprite_Wild[wildAnimCounter].StopAnimation ();
                        sprite_Wild[wildAnimCounter].GetAEComp().GetLayer(LockItLinkNightLifeValentineSlotEnums.LAYERS_Sym_Anims_Sym_Wild_ATTACH_SymbolSWildEFX).GetReplacementSprite().KillParticles();
                        sprite_Wild[wildAnimCounter].GetAEComp().GetLayer(LockItLinkNightLifeValentineSlotEnums.LAYERS_Sym_Anims_Sym_Wild_ATTACH_SymbolSWildstaticEFX).GetReplacementSprite().KillParticles();
                        sprite_Wild[wildAnimCounter].SetFadeLevel(1);

                        sprite_Wild[wildAnimCounter].StartAnimation();
                        pSprites_WildSymbol.Add(sprite_Wild[wildAnimCounter]);
                        iWildSymbolIndex.Add (i);
                    }

                    // CITY symbols take scatter slots the same way, with one particle layer to
                    // clear and no AddSymbolIndexToIgnoreDrawing call.
                    if (pSymbol.GetIndex() == LockItLinkNightLifeValentineSlotEnums.SYMBOL_CITY)
                    {
                        iScatterAnimCounter++;

                        sprite_Scatter[iScatterAnimCounter].StopAnimation ();
                        sprite_Scatter[iScatterAnimCounter].GetAEComp().GetLayer(LockItLinkNightLifeValentineSlotEnums.LAYERS_SYM_Scatter_ATTACH_SymbolScatterEFX).GetReplacementSprite().KillParticles();
						sprite_Scatter[iScatterAnimCounter].SetFadeLevel(1);

                        sprite_Scatter[iScatterAnimCounter].StartAnimation();
                        sprites_ScatterSymbol.Add(sprite_Scatter[iScatterAnimCounter]);
                        iScatterSymbolIndex.Add(i);
                    }
                }
            }
        }

        public override void Reset()
        {
            base.Reset();

            // Rewinding the counters and clearing the lists together keeps each sprite list paired
            // with its index list. The next CreatePayline then starts again at slot 0, and the
            // pooled sprites are kept for reuse.
            wildAnimCounter = -1;
            iScatterAnimCounter = -1;

            iWildSymbolIndex.Clear();
            iScatterSymbolIndex.Clear();
            pSprites_WildSymbol.Clear();
            sprites_ScatterSymbol.Clear();
        }
    }
}
