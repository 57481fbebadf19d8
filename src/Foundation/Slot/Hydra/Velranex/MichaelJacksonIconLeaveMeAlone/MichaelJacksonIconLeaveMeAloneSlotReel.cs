/*
 * Builds a reel that keeps two more rows than its base row count and can draw through either a
 * normal or a tall clip rectangle. The constructor sets the row bounds and the starting clip.
 * SetUseTallReelRect picks the rectangle that RenderSymbols pushes around its symbol drawing.
 * After drawing, RenderSymbols stores a scale-adjusted copy of the stored base clip rectangle for
 * the chosen layer.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
    //A single reel in a slot machine
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class MichaelJacksonIconLeaveMeAloneSlotReel : HydraSlotReel
    {
        /// <summary>
        /// Rectangle pushed as the clip while symbols are drawn; it is one of the two rectangles
        /// below.
        /// </summary>
        private PhantomRect clipRect_Draw;
        private PhantomRect _clipRect_NormalReels;
        private PhantomRect _cliprect_ExtendedReels;
        private bool[] _bIsActiveRow = null;
        private int _iTotalRows;

        public MichaelJacksonIconLeaveMeAloneSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, int totalRowCount,
            PhantomRect clipRectNormalReel, PhantomRect clipRectTallReel)
            :base(id, pListSymbolsIn, reelProbs, totalRowCount, clipRectTallReel, true)
        {
            // Example: totalRowCount 6 and visibleRowCount 3 give 8 rows, LastRenderedRow 7, and
            // FirstRenderedRow and FirstActiveRow 4.
            _iTotalRows = totalRowCount + 2;
            _bIsActiveRow = new bool[_iTotalRows];
            LastRenderedRow = totalRowCount + 1;
            FirstRenderedRow = LastRenderedRow - visibleRowCount;
            FirstActiveRow = FirstRenderedRow;

            _clipRect_NormalReels = clipRectNormalReel;
            _cliprect_ExtendedReels = clipRectTallReel;
            // The base gets the tall rectangle, but drawing starts with the normal one until
            // SetUseTallReelRect(true) is called.
            clipRect_Draw = clipRectNormalReel;
        }

        public int FirstActiveRow { get; set; }
        public int TotalRows { get { return _iTotalRows; } }


        public void SetUseTallReelRect(bool useTallReelRect)
        {
            if (useTallReelRect)
            {
                clipRect_Draw = _cliprect_ExtendedReels;
            }
            else
            {
                clipRect_Draw = _clipRect_NormalReels;
            }
        }

        private void UpdateActiveRows()
        {
            if (_bIsActiveRow != null)
            {
                // Only rows below LastRenderedRow are set. With FirstActiveRow 4 and
                // LastRenderedRow 7, rows 4 to 6 become true, rows 0 to 3 false, and row 7 keeps
                // its old value.
                for (int rowIndex = 0; rowIndex < LastRenderedRow; rowIndex++)
                {
                    _bIsActiveRow[rowIndex] = rowIndex >= FirstActiveRow;
                }
            }
        }

        public override void RenderSymbols(bool bSecondLayer)
        {
            if (iFadeState == ReelFadeStates.FADE_OUT)
                return;

            int i;

            // Starts from the stored rectangle of the layer being drawn. It is rescaled only when
            // scaling applies and the clip is tied to global scale.
            PhantomRect oldbaseCliprect = bSecondLayer ? prSecondLayerClipRect_Stored : prClipRect_Stored;

            if ((renderTrans_Symbols.globalScale != 1) || (renderTrans_Symbols.xScale != 1) || (renderTrans_Symbols.yScale != 1))
            {
                if (bIsClipRectTiedToGlobalScale)
                {
                    oldbaseCliprect = PhantomUtil.GetGlobalScaledRect(oldbaseCliprect, pPoint_CenterPointMinPos, renderTrans_Symbols.globalScale);

                    if (renderTrans_Symbols.xScale != 1)
                    {
                        oldbaseCliprect = PhantomUtil.GetXScaledRect(oldbaseCliprect, pPoint_CenterPointMinPos, renderTrans_Symbols.xScale);
                    }
                    if (renderTrans_Symbols.yScale != 1)
                    {
                        oldbaseCliprect = PhantomUtil.GetYScaledRect(oldbaseCliprect, pPoint_CenterPointMinPos, renderTrans_Symbols.yScale);
                    }
                }
            }

            // The pushed clip is clipRect_Draw, not the scaled rectangle.
            DrawUtils.AddClipRect(clipRect_Draw);

            if (bRenderSymbolsTopDown)
            {
                // Both branches draw every row from 0 up to TotalRows.
                for (i = 0; i < TotalRows; i++)
                {
                    RenderSymbol(bSecondLayer, i);
                }
            }
            else
            {
                for (i = 0; i < TotalRows; i++)
                {
                    RenderSymbol(bSecondLayer, i);
                }
            }
            DrawUtils.RemoveLastClipRectAdded();

            // Writes the scaled rectangle back for the same layer it was read from.
            if (bSecondLayer)
                prSecondLayerClipRect = oldbaseCliprect;
            else
                prClipRect = oldbaseCliprect;
        }
    }
}
