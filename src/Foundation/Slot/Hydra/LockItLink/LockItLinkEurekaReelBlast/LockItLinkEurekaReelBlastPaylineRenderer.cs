/*
 * Extends the base payline renderer so that a winning line also flashes or hides the sprites of
 * its winning symbols. CreatePayline gathers those symbols' sprites into a list and hides them. It
 * then either starts a timed flash on them and on the renderer's own controller sprite, or just
 * hides the controller when the first paying symbol is scatter A. Update and Draw advance that
 * list and draw it above the line quads and payboxes, and Reset restores full visibility and
 * empties the list.
 */
#region

using UnityEngine;
using Unity.IL2CPP.CompilerServices;

#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LockItLinkEurekaReelBlastPaylineRenderer : HydraPaylineRendererHD
    {
        private PhantomArrayList<HydraSymbol> _symbols_SymbolBases;
        /// <summary>
        /// Sprites borrowed from the symbols on the current line; Reset returns each one to full
        /// fade level before the list is cleared.
        /// </summary>
        private PhantomArrayList<PhantomSprite> list_BlankReelOverlays;

        public LockItLinkEurekaReelBlastPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable)
            : base(paylineDrawable, payboxDrawable)
        {
            list_BlankReelOverlays = new PhantomArrayList<PhantomSprite>();
        }

        public override void Update()
        {
            base.Update();
            pSprite_Controller.Update();

            // Symbol sprites in the list are advanced here so their queued fades play out; Draw
            // only draws them.
            for (var i = 0; i < list_BlankReelOverlays.Size(); i++)
                list_BlankReelOverlays.At(i).Update();

            UpdatePaylines();
        }

        public override void Draw()
        {
            CheckPaylineForChanges();
            UpdateHydraActionsQueue();

            var i = 0;
            var vPayboxOffset = Vector2.zero;
            var vPayboxScale = Vector2.one;

            // Each quad is scaled about the reel scaling sprite's midpoint, using offset = (mid -
            // center) * (1 - scale). For example, mid (0.5, 0.5) becomes (0.5, -0.5), and times a
            // screen size of (1920, 1080) gives (960, -540). With center (800, -500) and scale
            // 0.8, the offset is (160, -40) * 0.2 = (32, -8). Without a reel scaling sprite the
            // offset is zero and the scale is one.
            for (i = 0; i < pListQuads.Size(); i++)
            {
                vPayboxOffset = Vector2.zero;
                vPayboxScale = Vector2.one;

                if (pControlSprite_ReelScaling != null)
                {
                    vPayboxScale.x = pControlSprite_ReelScaling.GetXScale()*pControlSprite_ReelScaling.GetScale();
                    vPayboxScale.y = pControlSprite_ReelScaling.GetYScale()*pControlSprite_ReelScaling.GetScale();

                    var vMidPoint = new Vector2(pControlSprite_ReelScaling.GetMidPosition().x,
                        -pControlSprite_ReelScaling.GetMidPosition().y);
                    vMidPoint.Scale(pListQuads[i].ScreenSize);

                    vPayboxOffset = vMidPoint - pListQuads[i].Center;
                    vPayboxOffset.Scale(Vector2.one - vPayboxScale);
                }

                pListQuads[i].Offset = vPayboxOffset;
                pListQuads[i].Scale = vPayboxScale;
                pListQuads[i].Draw();
            }

            for (i = 0; i < pSpriteList_PayboxesUnder.Size(); i++)
            {
                pSpriteList_PayboxesUnder[i].Update();
                pSpriteList_PayboxesUnder[i].Draw();
            }

            for (i = 0; i < pSpriteList_Payboxes.Size(); i++)
            {
                pSpriteList_Payboxes[i].Update();
                pSpriteList_Payboxes[i].Draw();
            }

            for (i = 0; i < pSpriteList_HighlighterLines.Size(); i++)
            {
                pSpriteList_HighlighterLines[i].Update();
                pSpriteList_HighlighterLines[i].Draw();
            }

            for (i = 0; i < pSpriteList_HighlighterCorners.Size(); i++)
            {
                pSpriteList_HighlighterCorners[i].Update();
                pSpriteList_HighlighterCorners[i].Draw();
            }

            // Drawn last, so the symbol sprites appear above paylines, payboxes and highlighters.
            for (i = 0; i < list_BlankReelOverlays.Size(); i++)
                list_BlankReelOverlays.At(i).Draw();
        }

        public override void CreatePayline(WinningLineInfo payline)
        {
            base.CreatePayline(payline);

            _symbols_SymbolBases = payline.GetSymbolsInPayline();

            // Only the first winningSymbolCount symbols are taken, and bonus and scatter A symbols
            // among them are left untouched. Each sprite taken is faded to 0 and kept for flashing
            // and for the later restore.
            for (int i = 0; i < _symbols_SymbolBases.Size(); i++)
            {

                if (i >= payline.winningSymbolCount)
                    break;
                if (_symbols_SymbolBases[i].IsBonusSymbol())
                    continue;
                if (_symbols_SymbolBases[i].GetIndex() == (int)EurekaSymbols.SB_SCATTER_A)
                    continue;

                _symbols_SymbolBases[i].SetSymbolAsDirty();

                var newSymbolSprite = _symbols_SymbolBases[i].pSprite_Controller;
                newSymbolSprite.SetFadeLevel(0f);
                list_BlankReelOverlays.Add(newSymbolSprite);
            }

            // The paying list must hold at least one symbol, because its first entry chooses
            // between hiding the controller and flashing.
            _symbols_SymbolBases = payline.GetPayingSymbolsInPayline();

            if (_symbols_SymbolBases[0].GetIndex() == (int)EurekaSymbols.SB_SCATTER_A)
                FadePaylineSprite();
            else
                BeginSymbolFlashing();
        }

        public override void Reset()
        {
            base.Reset();

            // Queued fades are cleared as well, so a flash still running cannot fade a sprite
            // again after it has been restored.
            for (int i = 0; i < list_BlankReelOverlays.Count; i++)
            {
                list_BlankReelOverlays[i].SetFadeLevel(1f);
                list_BlankReelOverlays[i].ClearActionsQueue();
            }
            list_BlankReelOverlays.Clear();
            pSprite_Controller.SetFadeLevel(1);
        }

        private void BeginSymbolFlashing()
        {
            var i = 0;

            // Fades are queued at +500, +1000, +1500, +2000, +2500 and +3000 ms from this base,
            // alternating out and in three times and ending fully visible. Every symbol sprite
            // gets the same schedule. The controller's queue is cleared and rebuilt on each pass,
            // which leaves it with that same schedule too.
            float baseTime = PhantomUtil.PhantomGetTimeMS();
            float magnitude = 0;
            var fadeOutTimeMS = 500.0f;
            var fadeInTimeMS = 500.0f;

            for (i = 0; i < list_BlankReelOverlays.Size(); i++)
            {
                list_BlankReelOverlays.At(i).ClearActionsQueue();
                list_BlankReelOverlays.At(i).SetFadeLevel(1f);
                pSprite_Controller.ClearActionsQueue();
                pSprite_Controller.SetFadeLevel(1);

                magnitude = baseTime;

                magnitude += fadeOutTimeMS;
                list_BlankReelOverlays.At(i).QueueFade(magnitude, 1, 0, 0);
                pSprite_Controller.QueueFade(magnitude, 1, 0, 0);
                magnitude += fadeInTimeMS;
                list_BlankReelOverlays.At(i).QueueFade(magnitude, 0, 1, 0);
                pSprite_Controller.QueueFade(magnitude, 0, 1, 0);

                magnitude += fadeOutTimeMS;
                list_BlankReelOverlays.At(i).QueueFade(magnitude, 1, 0, 0);
                pSprite_Controller.QueueFade(magnitude, 1, 0, 0);
                magnitude += fadeInTimeMS;
                list_BlankReelOverlays.At(i).QueueFade(magnitude, 0, 1, 0);
                pSprite_Controller.QueueFade(magnitude, 0, 1, 0);

                magnitude += fadeOutTimeMS;
                list_BlankReelOverlays.At(i).QueueFade(magnitude, 1, 0, 0);
                pSprite_Controller.QueueFade(magnitude, 1, 0, 0);
                magnitude += fadeInTimeMS;
                list_BlankReelOverlays.At(i).QueueFade(magnitude, 0, 1, 0);
                pSprite_Controller.QueueFade(magnitude, 0, 1, 0);
            }
        }

        private void FadePaylineSprite()
        {
            // The queue is cleared first so that no pending fade can bring the controller back
            // after it is set to 0.
            pSprite_Controller.ClearActionsQueue();
            pSprite_Controller.SetFadeLevel(0);
        }
    }
}
