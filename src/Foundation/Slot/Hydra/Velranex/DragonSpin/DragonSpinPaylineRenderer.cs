/*
 * Draws the win presentation for one payline across five reel columns: an animated composition per
 * winning symbol, wild and pearl particle overlays, and a payline particle effect under each
 * winning position. InitPaylineSprites builds a table of compositions indexed by symbol index and
 * reel column, creates the per-column sprites and registers them with the asset map's rendering
 * layers. InitPearlAnimations then registers the overlay sprites that InitPaylineSprites created.
 * CreatePayline reads the table to assign, position and start the sprites for each winning symbol,
 * hiding the reel symbols beneath, and Reset stops them and restores the symbols.
 * SwitchPaylineParticles swaps which particle systems the payline sprites use and sets the flag
 * that decides which symbols animate and at what scale; SwitchWildSymbolAnimation swaps the wild
 * row of the table.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    /// <summary>
    /// Every per-column array has five entries and is indexed by the winning symbol's position
    /// along the line, which CreatePayline uses as the column. A line with more than five positions
    /// would index past them.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DragonSpinPaylineRenderer : HydraPaylineRendererHD
    {
        /// <summary>
        /// Sprites to render the paylines.
        /// </summary>
        PhantomSprite[] _sprites_Paylines;

        /// <summary>
        /// Sprites containing active animation clips.
        /// </summary>
        PhantomSprite[] _sprites_ActiveAnimations;

        /// <summary>
        /// Contains particle overlays for wild and pearl symbols.
        /// </summary>
        PhantomSprite[] _sprites_ParticleOverlays;

        /// <summary> 
        /// Shows how to animate winning symbols for all Animating AeComps.
        /// <para> Row represents symbol type by symbol index;
        /// Wild = 0; etc</para>
        /// <para> Column represents reels with symbols that win</para>
        /// </summary>
        AnimatingAEComposition[][] _Aecomps_SymbolAnimations;

        /// <summary>
        /// Contains base game payline effect.
        /// </summary>
        PhantomParticleSystem[] _particles_BasePAyline;

        /// <summary>
        /// Contains the payline effects used on the inner reels outside of the base game.
        /// </summary>
        PhantomParticleSystem[] _particles_RBPaylines;

        /// <summary>
        /// Contains wild symbol overlay effect.
        /// </summary>
        PhantomParticleSystem[] _particles_WildOverLay;

        /// <summary>
        /// Contains the pearl symbol overlay effect.
        /// </summary>
        PhantomParticleSystem[] _particles_PearlParticle;

        /// <summary>
        /// The married symbols that belong to the one active payline.
        /// </summary>
        PhantomArrayList<HydraSymbol> _symbols_WinningLine;

        /// <summary>
        /// Determines whether every winning symbol animates at full scale, or only those on the outer reels at reduced scale.
        /// </summary>
        bool _bShouldAnimateSymbols;

        /// <summary>
        /// Initialize it.
        /// </summary>
        /// <param name="texture_Payline">Texture payline.</param>
        /// <param name="texture_PayBox">Texture pay box.</param>
        public DragonSpinPaylineRenderer(PhantomTexture texture_Payline, PhantomTexture texture_PayBox) : base(texture_Payline, texture_PayBox)
        {
            // Starts in base-game mode, where every winning symbol animates at full scale until
            // SwitchPaylineParticles changes it.
            _bShouldAnimateSymbols = true;

            _sprites_Paylines = new PhantomSprite[5];

            _sprites_ParticleOverlays = new PhantomSprite[5];

            _sprites_ActiveAnimations = new PhantomSprite[5];

            _particles_PearlParticle = new PhantomParticleSystem[5];

            _particles_WildOverLay = new PhantomParticleSystem[5];

            _particles_BasePAyline = new PhantomParticleSystem[5];

            // These are the inner-reel payline effects; SwitchPaylineParticles maps column n onto
            // entry n - 1.
            _particles_RBPaylines = new PhantomParticleSystem[4];
            // There are thirteen rows, one for each symbol index 0 to 12. Each row gets its five
            // columns in InitPaylineSprites, so the table is empty until that runs.
            _Aecomps_SymbolAnimations = new AnimatingAEComposition[13][];
        }

        /// <summary>
        /// Must run before CreatePayline, SwitchPaylineParticles or InitPearlAnimations, because it
        /// creates every sprite, particle clone and table row they use.
        /// </summary>
        public void InitPaylineSprites(DragonSpinAssetMap assetMap)
        {
            AnimatingAEComposition comp = null;
            // Fills row iSymbol for each of the five columns; the switch chooses which
            // composition, if any, symbol index iSymbol plays on a win.
            for (int iSymbol = 0; iSymbol < 13; iSymbol++)
            {
                _Aecomps_SymbolAnimations[iSymbol] = new AnimatingAEComposition[5];

                for (int iReel = 0; iReel < 5; iReel++)
                {
                    switch (iSymbol)
                    {
                        case 0:
                            // Besides the composition, each wild column gets its own cloned wild
                            // particle system wrapped in an overlay sprite, so overlays on
                            // different columns run independently.
                            comp = assetMap.GetAeComposition(assetMap.string_BG_SYM_Wild_AECompData);
                            _particles_WildOverLay[iReel] = assetMap.GetParticleSystem(assetMap.string_BG_SYM_Wild).Clone();
                            _sprites_ParticleOverlays[iReel] = PhantomSpriteFactory.CreateParticleSprite(_particles_WildOverLay[iReel], new PhantomPoint(), 1f, true, true);
                            break;

                        case 1:
                            comp = assetMap.GetAeComposition(assetMap.string_BG_SYM_A_AECompData);
                            break;

                        case 2:
                            comp = assetMap.GetAeComposition(assetMap.string_BG_SYM_B_AECompData);
                            break;

                        case 3:
                            // Unlike the other plain cases, index 3's composition is clipped to
                            // the rectangle at coordinate entry 3 before it is stored.
                            string string_C_AEComp = assetMap.string_BG_SYM_C_AECompData;
                            comp = assetMap.GetAeComposition(string_C_AEComp);

                            comp.CreateRelativeClipRect(assetMap.Coords.GetRect(3));
                            comp.SetRelativeClipRect(true);
                            break;

                        case 4:
                            comp = assetMap.GetAeComposition(assetMap.string_BG_SYM_D_AECompData);
                            break;

                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            // Indices 5 to 9 share one royal template. It is cloned per symbol and
                            // per column so the layer replacements below change only this copy;
                            // for example, index 7 on column 2 gets its own clone showing Sym_G.
                            comp = assetMap.GetAeComposition(assetMap.string_BG_SYM_Royals_AECompData).Clone();
                            CreateAttachLayersForRoyalSymbols(GetTextureForRoyalSymbol(iSymbol), comp, assetMap);
                            break;

                        case 10:
                            comp = assetMap.GetAeComposition(assetMap.string_BG_SYM_BNS_Pay_AECompData);
                            break;

                        case 11:
                            // Index 11 has no composition, so its table entry stays null. On bonus
                            // lines CreatePayline shows the cloned pearl particle system through
                            // the overlay sprite instead.
                            comp = null;
                            _particles_PearlParticle[iReel] = assetMap.GetParticleSystem(assetMap.string_SYM_Watermark_Ambient).Clone();
                            break;

                        default:
                            // Index 12 falls through to here and uses the reel frame composition.
                            comp = assetMap.GetAeComposition(assetMap.string_Reel_Frame_AECompData);
                            break;
                    }

                    _Aecomps_SymbolAnimations[iSymbol][iReel] = comp;
                }
            }

            // Creates one animation sprite per column. The wild composition is only a starting
            // value; CreatePayline swaps in the winning symbol's composition before each use.
            for (int iReel = 0; iReel < _sprites_ActiveAnimations.Length; iReel++)
            {
                _sprites_ActiveAnimations[iReel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_Aecomps_SymbolAnimations[0][iReel], new PhantomPoint(), 0f);
            }
            // These sprites are added to the PAYLINE layer list ahead of the payline particle
            // sprites.
            assetMap.sprites_Rendering[(int)DragonSpinRenderingLayers.PAYLINE].AddRange(_sprites_ActiveAnimations);

            for (int iReel = 0; iReel < _sprites_Paylines.Length; iReel++)
            {
                // Each column gets its own clone of the base payline particle system, which
                // SwitchPaylineParticles reattaches when returning to base-game mode.
                _particles_BasePAyline[iReel] = assetMap.GetParticleSystem(assetMap.string_Payline).Clone();
                _sprites_Paylines[iReel] = PhantomSpriteFactory.CreateParticleSprite(_particles_BasePAyline[iReel], new PhantomPoint(), 1f, true, true);
            }

            assetMap.sprites_Rendering[(int)DragonSpinRenderingLayers.PAYLINE].AddRange(_sprites_Paylines);

            // The inner-reel clones are only stored here; SwitchPaylineParticles attaches them to
            // sprites.
            for (int iRBLinks = 0; iRBLinks < _particles_RBPaylines.Length; iRBLinks++)
            {
                _particles_RBPaylines[iRBLinks] = assetMap.GetParticleSystem(assetMap.string_RB_Payline).Clone();
            }
        }

        /// <summary>
        /// Adds the overlay sprites to the particle layer. InitPaylineSprites creates them, so if
        /// this runs first the array still holds nulls.
        /// </summary>
        public void InitPearlAnimations(DragonSpinAssetMap assetMap)
        {
            assetMap.sprites_Rendering[(int)DragonSpinRenderingLayers.REEL_SYMBOL_ANIM_PARTICLE].AddRange(_sprites_ParticleOverlays);
        }

        /// <summary>
        /// Maps royal symbol indices to texture names: 5 to Sym_E through 8 to Sym_H, and 9 or any
        /// other value to Sym_I.
        /// </summary>
        string GetTextureForRoyalSymbol(int iSymbolIndex)
        {
            switch (iSymbolIndex)
            {
                case 5:
                    return "Sym_E";

                case 6:
                    return "Sym_F";

                case 7:
                    return "Sym_G";

                case 8:
                    return "Sym_H";

                default:
                    return "Sym_I";
            }
        }

        /// <summary>
        /// Replaces layers 0 and 1 of the cloned royal composition with two separate texture
        /// sprites built from the same texture, so each layer has its own sprite instance.
        /// </summary>
        void CreateAttachLayersForRoyalSymbols(string string_RoyalTexture, AnimatingAEComposition aecomp, DragonSpinAssetMap assetMap)
        {
            aecomp.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(assetMap.GetPhantomTextureFromJSON(string_RoyalTexture), new PhantomPoint(), 1f), false);
            aecomp.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateTextureSprite(assetMap.GetPhantomTextureFromJSON(string_RoyalTexture), new PhantomPoint(), 1f), false);
        }

        /// <summary>
        /// For each winning position, takes the composition from the symbol-by-column table, moves
        /// the payline sprite onto the symbol and starts the animation. For example, a symbol of
        /// index 2 at position 1 in base-game mode sets column 1's animation sprite to table entry
        /// [2][1], centres both sprites on the symbol and starts them at full scale.
        /// </summary>
        public override void CreatePayline(WinningLineInfo payline)
        {
            // Only the first winningSymbolCount entries are handled here, while Reset walks the
            // whole returned list.
            int paylineLength = payline.winningSymbolCount;
            _symbols_WinningLine = payline.GetPayingSymbolsInPayline();
            for (int index = 0; index < paylineLength; index++)
            {
                // A symbol of index 11 counts as a pearl only on a BONUS line; on other line types
                // it takes the composition path.
                bool bIsPearlSymbol = _symbols_WinningLine[index].GetIndex() == 11 && payline.winningLineType == WinningLineTypes.BONUS;
                if (!bIsPearlSymbol)
                {
                    _sprites_ActiveAnimations[index].SetAnimatingAEComp(_Aecomps_SymbolAnimations[_symbols_WinningLine[index].GetIndex()][index]);
                    if (_symbols_WinningLine[index].GetIndex() == 0)
                    {
                        // A wild also attaches its column's wild particle clone to the overlay
                        // sprite, which AnimateSymbol starts.
                        _sprites_ParticleOverlays[index].SetParticleSystem(_particles_WildOverLay[index]);
                    }
                }
                else
                {
                    // A pearl uses the overlay sprite with the column's pearl particle clone
                    // instead of a composition.
                    _sprites_ParticleOverlays[index].SetParticleSystem(_particles_PearlParticle[index]);
                }

                PhantomPoint point_MidPosition = _symbols_WinningLine[index].GetMidPosition();
                _sprites_Paylines[index].SetMidPosition(point_MidPosition);
                // Pearls always animate. Other symbols animate on every column in base-game mode,
                // and otherwise only on the outer columns 0 and 4.
                if (bIsPearlSymbol == true)
                {
                    AnimateSymbol(point_MidPosition, _sprites_ParticleOverlays[index], 1f, _symbols_WinningLine[index], index);
                }
                else if (_bShouldAnimateSymbols == true)
                {
                    AnimateSymbol(point_MidPosition, _sprites_ActiveAnimations[index], 1f, _symbols_WinningLine[index], index);
                }
                else if (index == 0 || index == 4)
                {
                    AnimateSymbol(point_MidPosition, _sprites_ActiveAnimations[index], 1f, _symbols_WinningLine[index], index);
                }

                // Pearls get no payline particle effect; their payline sprite is moved but its
                // fade is left unchanged.
                if(bIsPearlSymbol == false)
                {
                    _sprites_Paylines[index].SetFadeLevel(1f);
                    _sprites_Paylines[index].StartAnimation();
                }
            }
        }

        /// <summary>
        /// Hides the reel symbol under the sprite, except a pearl, which stays visible under its
        /// particle overlay. It also disables the symbol's own animation, then positions, fades in
        /// and starts the sprite.
        /// </summary>
        void AnimateSymbol(PhantomPoint point_mid, PhantomSprite sprite, float fFadeLevel, HydraSymbol symbol, int iIndexToPlay)
        {
            symbol.SetVisibility(symbol.GetIndex() == 11);
            symbol.SetAnimationEnabled(false);

            sprite.SetMidPosition(point_mid);
            sprite.SetFadeLevel(fFadeLevel);
            sprite.StartAnimation();

            // Only wilds start the overlay here, because a pearl's overlay is itself the sprite
            // passed in.
            if (symbol.GetIndex() == 0)
            {
                _sprites_ParticleOverlays[iIndexToPlay].SetMidPosition(point_mid);
                _sprites_ParticleOverlays[iIndexToPlay].SetFadeLevel(fFadeLevel);
                _sprites_ParticleOverlays[iIndexToPlay].StartAnimation();
            }
            // Outside base-game mode the sprite shrinks to 0.84 by 0.87 and the column's overlay
            // to 0.845; base-game mode keeps a scale of 1.
            sprite.SetXScale(_bShouldAnimateSymbols == true ? 1f : 0.84f);
            sprite.SetYScale(_bShouldAnimateSymbols == true ? 1f : 0.87f);


            _sprites_ParticleOverlays[iIndexToPlay].SetScale(_bShouldAnimateSymbols  == true ? 1f : 0.845f);
        }

        /// <summary>
        /// Undoes CreatePayline: for every symbol of the last line it makes the reel symbol visible
        /// again and stops, kills and hides the payline, animation and overlay sprites in that
        /// column. A null line means nothing was shown, and clearing the line makes a second call
        /// do nothing beyond the base reset.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            if (_symbols_WinningLine != null)
            {
                // Walks the whole list rather than winningSymbolCount, so the list must not hold
                // more than five symbols, the size of the sprite arrays.
                for (int nSymbol = 0; nSymbol < _symbols_WinningLine.Size(); nSymbol++)
                {
                    _symbols_WinningLine[nSymbol].SetVisibility(true);
                    _sprites_Paylines[nSymbol].StopAnimation();
                    _sprites_Paylines[nSymbol].KillParticles();
                    _sprites_Paylines[nSymbol].SetFadeLevel(0f);

                    _sprites_ActiveAnimations[nSymbol].SetFadeLevel(0f);
                    _sprites_ActiveAnimations[nSymbol].StopAnimation();

                    _sprites_ParticleOverlays[nSymbol].StopAnimation();
                    _sprites_ParticleOverlays[nSymbol].KillParticles();
                    _sprites_ParticleOverlays[nSymbol].SetFadeLevel(0f);
                }
                _symbols_WinningLine = null;
            }
        }

        /// <summary>
        /// Chooses base-game or inner-reel payline effects and sets the mode that CreatePayline and
        /// AnimateSymbol use. In base-game mode all five columns get their base clones. Otherwise
        /// only columns 1 to 3 switch, to inner-reel entries 0 to 2 (column 3 uses entry 2), and
        /// columns 0 and 4 keep the system they already had.
        /// </summary>
        public void SwitchPaylineParticles(bool bShouldUseBaseGameParticles)
        {
            _bShouldAnimateSymbols = bShouldUseBaseGameParticles;
            for (int iReel = 0; iReel < _sprites_Paylines.Length; iReel++)
            {
                if (bShouldUseBaseGameParticles == true)
                {
                    _sprites_Paylines[iReel].SetParticleSystem(_particles_BasePAyline[iReel]);
                }
                else
                {
                    if (iReel > 0 && iReel < _sprites_Paylines.Length - 1)
                    {
                        _sprites_Paylines[iReel].SetParticleSystem(_particles_RBPaylines[iReel - 1]);
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the wild row of the table for all five columns with either the locking-wild or
        /// the base wild composition. This affects the next CreatePayline, which reads the table,
        /// not sprites that are already playing.
        /// </summary>
        public void SwitchWildSymbolAnimation(DragonSpinAssetMap assetMap, bool bShouldUseLockingWild)
        {
            AnimatingAEComposition comp = null;
            for (int iReel = 0; iReel < 5; iReel++)
            {
                comp = assetMap.GetAeComposition(bShouldUseLockingWild == true ? assetMap.string_LW_SYM_LockingWild_AECompData : assetMap.string_BG_SYM_Wild_AECompData);
                _Aecomps_SymbolAnimations[0][iReel] = comp;
            }
        }
    }
}
