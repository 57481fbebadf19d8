/*
 * Flashes background overlays behind the symbols of a winning payline. CreatePayline takes the
 * background sprite of each winning symbol. It also takes the background sprite of each later
 * symbol in row 0 whose index matches the winning symbol. These sprites are positioned and tiled,
 * hidden when their symbol animates, and then given two fade-in/fade-out cycles across the
 * payline's longest animation. The overlays belong to the symbols, which draw them, so this
 * class's Draw is empty. Update runs the queued fades. Reset stops them and empties the list.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
    public class DoubleBlessingsPayLineRenderer : GARRETRAPaylineRenderer
    {
        public DoubleBlessingsPayLineRenderer(PhantomTileMap tileMap_SymbolPays) : base(tileMap_SymbolPays)
        {
            pTileMap_BlankSymbolPaysOut = tileMap_SymbolPays;
        }

        public override void CreatePayline(WinningLineInfo payline)
        {
            // A null result leaves the overlays untouched and queues no flashing.
            pSymbols_SymbolBases = payline.GetSymbolsInPayline();
            if (pSymbols_SymbolBases == null)
            {
                return;
            }

            for (int i = 0; i < pSymbols_SymbolBases.Size(); i++)
            {
                //Animate in the symbols
                if (i < payline.winningSymbolCount)
                {
                    PhantomSprite pSpriteFromFramesWithBG = new PhantomSprite();
                    // Every symbol in the payline must be a DoubleBlessingsDecoratedHydraSymbol,
                    // because otherwise the cast gives null and the next call throws.
                    pSpriteFromFramesWithBG = (pSymbols_SymbolBases[i] as DoubleBlessingsDecoratedHydraSymbol).GetDecoratorSpriteBG();
                    pSpriteFromFramesWithBG.SetFadeLevel(0.0f);
                    pSpriteFromFramesWithBG.SetMidPosition(pSymbols_SymbolBases[i].GetMidPosition());
                    // The overlay's tile is set to the symbol's own index, so the background
                    // matches the symbol.
                    pSpriteFromFramesWithBG.SetCurrentTile(pSymbols_SymbolBases[i].GetIndex());
                    this.pList_BlankReelOverlays.Add(pSpriteFromFramesWithBG);

                    if (pSymbols_SymbolBases[i].GetAnimationEnabled())
                    {
                        pList_BlankReelOverlays.At(i).SetVisible(false);
                    }
                }
                else if (pSymbols_SymbolBases[i].SymbolPosition.row < 1 && pSymbols_SymbolBases[i].GetIndex() == payline.GetWinningSymbol())
                {
                    PhantomSprite pSpriteFromFramesWithBG = new PhantomSprite();
                    pSpriteFromFramesWithBG = (pSymbols_SymbolBases[i] as DoubleBlessingsDecoratedHydraSymbol).GetDecoratorSpriteBG();
                    pSpriteFromFramesWithBG.SetFadeLevel(0.0f);
                    pSpriteFromFramesWithBG.SetMidPosition(pSymbols_SymbolBases[i].GetMidPosition());
                    pSpriteFromFramesWithBG.SetCurrentTile(pSymbols_SymbolBases[i].GetIndex());
                    this.pList_BlankReelOverlays.Add(pSpriteFromFramesWithBG);

                    if (pSymbols_SymbolBases[i].GetAnimationEnabled())
                    {
                        pSpriteFromFramesWithBG.SetVisible(false);
                    }
                }
            }
            // Runs once after all overlays are built, so each overlay gets a single fade sequence.
            BeginSymbolFlashing(payline.GetLongestAnimationInPayline());
        }

        public override void Update()
        {
            base.Update();
            // Updating the overlays here advances the fades queued in BeginSymbolFlashing.
            for (int i = 0; i < pList_BlankReelOverlays.Size(); i++)
            {
                pList_BlankReelOverlays.At(i).Update();
            }
        }

        /// <summary>
        /// Left empty because each overlay is the symbol's own background sprite, which the
        /// symbol's Draw renders.
        /// </summary>
        public override void Draw()
        {
        }

        private void BeginSymbolFlashing(float _fDuration)
        {
            float timeNow = PhantomUtil.PhantomGetTimeMS();
            float _fLifeSpan = _fDuration;

            // Every overlay gets the same schedule. For example, a duration of 2000 fades in at
            // +500, out at +1000, in at +1500 and out at +2000.
            for (int i = 0; i < pList_BlankReelOverlays.Size(); i++)
            {
                float curTime = timeNow;
                curTime += _fLifeSpan / 4;
                pList_BlankReelOverlays.At(i).QueueFade(curTime, 0.0f, 1.0f, 10.0f);
                curTime += _fLifeSpan / 4;
                pList_BlankReelOverlays.At(i).QueueFade(curTime, 1.0f, 0.0f, 10.0f);
                curTime += _fLifeSpan / 4;
                pList_BlankReelOverlays.At(i).QueueFade(curTime, 0.0f, 1.0f, 10.0f);
                curTime += _fLifeSpan / 4;
                pList_BlankReelOverlays.At(i).QueueFade(curTime, 1.0f, 0.0f, 10.0f);
            }
        }

        public override void Reset()
        {
            // The sprites stay with their symbols, so their queued fades are cleared and their
            // fade level set to 0. This keeps them hidden before the list is emptied.
            for (int i = 0; i < pList_BlankReelOverlays.Size(); i++)
            {
                pList_BlankReelOverlays.At(i).ClearActionsQueue();
                pList_BlankReelOverlays.At(i).SetFadeLevel(0.0f);
            }
            pList_BlankReelOverlays.Clear();
        }
    }
}
