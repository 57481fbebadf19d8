/*
 * Draws one reel's symbols in seven passes keyed on each symbol's RenderLayer, inside an optional
 * clip rectangle that is scaled along with the symbols. It also tells the owning DuanWuSlotGame
 * each time a layer-2 symbol is drawn on an even-numbered reel. CloneSymbolAtPoint keeps a per-row
 * cache of DuanWuHydraSymbol definitions, and RenderSymbols reads that cache, so a clone must fill
 * a row before any render reaches it.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DuanWu{
/// <summary>
/// With these IL2CPP options the class is built without runtime null, array-bounds and
/// divide-by-zero checks, so every index used below has to be in range already.
/// </summary>
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]

public class DuanWuSlotReel : HydraSlotReel
{
    /// <summary>
    /// Holds one entry per reel row, looked up from pListSymbols by the row's symbol index;
    /// RenderSymbols reads RenderLayer from it.
    /// </summary>
    private DuanWuHydraSymbol[] pListDuanWuSymbols;
    private DuanWuSlotGame _DuanWuSlotGame;

    //-----------------------
    // INITIALIZATION
    //-----------------------
    public DuanWuSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, bool bClipReel, DuanWuSlotGame _slotGame)
        : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, bClipReel)
    {
        // This is set only after the base constructor returns, so anything that constructor
        // triggers sees this field as null.
        _DuanWuSlotGame = _slotGame;
    }

    public override void Init(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
    {
        base.Init(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn);

        // The array has two more slots than there are visible rows; entries stay null until
        // CloneSymbolAtPoint fills them.
        pListDuanWuSymbols = new DuanWuHydraSymbol[visibleRowCount + 2];

        for (int i = 0; i < visibleRowCount + 2; i++)
        {
            pListDuanWuSymbols[i] = null;
        }
    }

    //-------------------------------
    // RENDERING
    //-------------------------------
    public override void RenderSymbols(bool bSecondLayer)
    {
        // A fade state of zero draws nothing and also leaves the stored clip rects unchanged.
        if (iFadeState == 0)
        {
            return;
        }

        //First add our reel clip rect so that none of the symbols pop up under our first line sign
        PhantomRect rect = (bSecondLayer == true) ? prSecondLayerClipRect_Stored : prClipRect_Stored;

        //Scale the clip rect if we are scaling the symbols, otherwise the symbols shrink off the bottom/top of the reel
        if (renderTrans_Symbols.globalScale != 1 ||
            renderTrans_Symbols.xScale != 1 || renderTrans_Symbols.yScale != 1)
        {
            // Scaling happens around pPoint_CenterPointMinPos. The global pass runs whenever any
            // scale differs from 1, even when globalScale is 1, and each axis pass runs only for
            // an axis whose scale is not 1.
            if (bIsClipRectTiedToGlobalScale == true)
            {
                rect = PhantomUtil.GetGlobalScaledRect(rect, pPoint_CenterPointMinPos, renderTrans_Symbols.globalScale);

                if (renderTrans_Symbols.xScale != 1)
                {
                    rect = PhantomUtil.GetXScaledRect(rect, pPoint_CenterPointMinPos, renderTrans_Symbols.xScale);
                }
                if (renderTrans_Symbols.yScale != 1)
                {
                    rect = PhantomUtil.GetYScaledRect(rect, pPoint_CenterPointMinPos, renderTrans_Symbols.yScale);
                }
            }
        }

        if (bClipReel == true)
        {
            // The rect is pushed here and popped after the passes, so the two bClipReel checks
            // must stay paired.
            DrawUtils.AddClipRect(rect);
        }

        int cCopyIndex;

        //I am rendering them top to down instead, so higher rows renders over lower rows, needed as we saw the top of a
        //taller symbol draw under the bottom of another taller symbol.
        if (bRenderSymbolsTopDown == true)
        {
            // Layer 1 is drawn first, so a higher RenderLayer draws over a lower one whatever its
            // row; a layer outside 1 to 7 is never drawn.
            for (int y = 1; y <= 7; y++)
            {
                cCopyIndex = GetFirstRenderedRow();

                for (; cCopyIndex < GetLastRenderedRow(); cCopyIndex++)
                {
                    if (pListDuanWuSymbols[cCopyIndex].RenderLayer == y)
                    {
                        RenderSymbol(bSecondLayer, cCopyIndex);

                        // This runs on every render of such a symbol, not once per landing. On
                        // reels 0, 2 and 4 it runs each frame a layer-2 symbol is drawn, and only
                        // in top-down order.
                        if (pListDuanWuSymbols[cCopyIndex].RenderLayer == 2 && GetSlotReelID() % 2 == 0)
                        {
                            _DuanWuSlotGame.UpdateJadeCaseLanding(GetSlotReelID());
                        }
                    }
                }
            }
        }
        else
        {
            for (int y = 1; y <= 7; y++)
            {
                // Bottom-up order walks the same row range in reverse.
                cCopyIndex = GetLastRenderedRow() - 1;

                for (; cCopyIndex >= GetFirstRenderedRow(); cCopyIndex--)
                {
                    if (pListDuanWuSymbols[cCopyIndex].RenderLayer == y)
                    {
                        RenderSymbol(bSecondLayer, cCopyIndex);
                    }
                }
            }
        }

        if (bClipReel == true)
        {
            DrawUtils.RemoveLastClipRectAdded();
        }

        if (bSecondLayer == true)
        {
            prSecondLayerClipRect = rect;
        }
        else
        {
            prClipRect = rect;
        }
    }

    private int GetFirstRenderedRow()
    {
        if (ConstrainRendering == true)
        {
            return FirstRenderedRow;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns an exclusive end row. LastRenderedRow is inclusive, so with FirstRenderedRow 1 and
    /// LastRenderedRow 3 the loops visit rows 1, 2 and 3.
    /// </summary>
    private int GetLastRenderedRow()
    {
        if (ConstrainRendering == true)
        {
            return LastRenderedRow + 1;
        }
        else
        {
            return slotSymbolTypes.Length;
        }
    }

    public override void CloneSymbolAtPoint(int row, int stripIndex)
    {
        base.CloneSymbolAtPoint(row, stripIndex);

        // After the base clone, the whole cache is rebuilt, not just the cloned row. A null slot
        // keeps its earlier entry, and the as cast stores null for a symbol that is not a
        // DuanWuHydraSymbol.
        for (int i = 0; i < slotSymbols.Length; i++)
        {
            if (slotSymbols[i] != null)
            {
                int symIndex = slotSymbols[i].GetIndex();

                DuanWuHydraSymbol _Symbol = pListSymbols[symIndex] as DuanWuHydraSymbol;
                pListDuanWuSymbols[i] = _Symbol;
            }
        }
    }
}
}
