/*
 * Keeps a set of overlay sprites, each paired with the landed symbol it sits on, plus one active
 * flag per pair. The three lists stay index-aligned because every add appends to all three and a
 * reset clears all three. Update moves each overlay to its symbol's midpoint. Render draws only
 * the active overlays for one reel cell. SetOverlayActive switches on a pair that was added
 * inactive.
 */
#region

using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LockItLinkEurekaReelBlastOverlaySymbolAnim
    {
        private List<PhantomSprite> sprite_Overlay;
        private List<HydraSymbol> hSymbolList;
        /// <summary>
        /// True when the pair at the same index should be drawn; Render skips any entry that is
        /// false.
        /// </summary>
        private List<bool> bList;
        private PhantomRect rect_Screen;

        public LockItLinkEurekaReelBlastOverlaySymbolAnim(PhantomRect rect)
        {
            sprite_Overlay = new List<PhantomSprite>();
            hSymbolList = new List<HydraSymbol>();
            bList = new List<bool>();
            rect_Screen = rect;
        }

        public void AddOverlay(PhantomSprite spr, HydraSymbol hSym)
        {
            sprite_Overlay.Add(spr);
            hSymbolList.Add(hSym);
            spr.SetFadeLevel(1);
            // Pairs on row 1 start inactive and leave the symbol's own sprite visible. For
            // example, a symbol at reel 2, row 0 hides its sprite at once and is drawn, while one
            // at reel 2, row 1 waits for SetOverlayActive(2, 1).
            if (hSym.SymbolPosition.row != 1)
            {
                hSym.pSprite_Controller.SetFadeLevel(0);
                bList.Add(true);
            }
            else
            {
                bList.Add(false);
            }
        }

        public bool SetOverlayActive(int reel, int row)
        {
            // Only the first pair at the given cell is switched on. The method returns false when
            // no pair matches, so a caller can try another overlay set.
            for (var i = 0; i < hSymbolList.Count; i++)
            {
                if (hSymbolList[i].SymbolPosition.reel != reel || hSymbolList[i].SymbolPosition.row != row) continue;
                bList[i] = true;
                hSymbolList[i].pSprite_Controller.SetFadeLevel(0f);
                return true;
            }
            return false;
        }

        public void ResetOverlay(int iReelID)
        {
            // Restores each symbol's own sprite before the pairs are dropped, so no symbol stays
            // hidden once the lists are empty.
            for (var i = 0; i < sprite_Overlay.Count; i++)
            {
                sprite_Overlay[i].SetFadeLevel(0);
                hSymbolList[i].pSprite_Controller.SetFadeLevel(1);
            }
            bList.Clear();
            sprite_Overlay.Clear();
            hSymbolList.Clear();
        }

        public void Update()
        {
            for (var i = 0; i < sprite_Overlay.Count; i++)
            {
                // Follows the symbol every frame so the overlay stays aligned while the reel
                // moves.
                var mid = hSymbolList[i].GetMidPosition();
                sprite_Overlay[i].SetMidPosition(mid);
                sprite_Overlay[i].Update();
            }
        }

        public void Render(int iReelID, int iRow)
        {
            for (var i = 0; i < sprite_Overlay.Count; i++)
            {
                if (hSymbolList[i].SymbolPosition.reel != iReelID || hSymbolList[i].SymbolPosition.row != iRow || !bList[i])
                    continue;
                // The screen clip rect is pushed before the draw and popped after it only for
                // indices other than 11, 10 and 0; sprites with those three indices draw
                // unclipped.
                if (IsNormalSymbol(hSymbolList[i].GetIndex()))
                {
                    DrawUtils.AddClipRect(rect_Screen);
                }
                sprite_Overlay[i].Draw();
                if (IsNormalSymbol(hSymbolList[i].GetIndex()))
                {
                    DrawUtils.RemoveLastClipRectAdded();
                }
            }
        }

        private bool IsNormalSymbol(int index)
        {
            return index != 11 && index != 10 && index != 0;
        }
    }
}
