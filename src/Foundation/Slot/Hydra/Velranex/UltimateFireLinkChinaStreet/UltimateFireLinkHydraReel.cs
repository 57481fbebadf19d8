/*
 * Draws one reel inside a stacked reel, limiting drawn rows by whether the parent can update and
 * deferring Hold and Play symbols. Those deferred rows are drawn later, in a separate pass, by
 * RenderDeferredSymbols. The list persists across draws until ClearDeferredSymbolsList runs, so a
 * caller must clear it between passes or rows are drawn again.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet
{
    using System.Collections.Generic;
    using Unity.IL2CPP.CompilerServices;

    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class UltimateFireLinkHydraReel : HydraSlotReel
    {
        private UltimateFireLinkHydraStackedReel _pParentStackedReel;
        private List<int> _iDeferredRenderSymbols;

        public UltimateFireLinkHydraReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, UltimateFireLinkHydraStackedReel pStackedReel)
            : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, true)
        {
            this._pParentStackedReel = pStackedReel;
            this._iDeferredRenderSymbols = new List<int>();
            // Set after the base constructor, so the clip branches in RenderDeferredSymbols stay
            // off unless something later sets bClipReel to true.
            this.bClipReel = false;
        }

        public override void RenderSymbols(bool bSecondLayer)
        {
            // The second layer is never drawn by this reel.
            if (!bSecondLayer)
            {
                base.RenderSymbols(bSecondLayer);
            }
        }

        protected override void RenderSymbol(bool bSecondLayer, int row)
        {
            // While the parent can update, only rows 0 and 1 are drawn; otherwise only row 1 is.
            if (_pParentStackedReel.CanUpdate() && row > 1)
            {
                return;
            }

            if (!_pParentStackedReel.CanUpdate() && row != 1)
            {
                return;
            }

            var iSymbolId = this.GetReelSymbol(row).GetIndex();
            // Ids 10 to 27 inclusive are saved by row instead of drawn now, so they can be drawn
            // in a later pass.
            if (iSymbolId >= (int)UltimateFireLinkChinaStreetSlotEnums.SYM_HOLD_PLAY_1 && iSymbolId <= (int)UltimateFireLinkChinaStreetSlotEnums.SYM_HOLD_PLAY_18)
            {
                this._iDeferredRenderSymbols.Add(row);
                return;
            }
            else
            {
                base.RenderSymbol(bSecondLayer, row);
            }
        }

        public void ClearDeferredSymbolsList()
        {
            this._iDeferredRenderSymbols.Clear(); 
        }

        public int GetDeferredSymbolsListLength()
        {
            return this._iDeferredRenderSymbols.Count;
        }

        public void RenderDeferredSymbols(bool bSecondLayer)
        {
            if (this.bClipReel)
            {
                DrawUtils.AddClipRect(this.prClipRect_Stored);
            }

            for (int symbolRow = 0; symbolRow < this._iDeferredRenderSymbols.Count; symbolRow++)
            {
                // Calls the base method directly, skipping this class's row filter and deferral,
                // so the saved rows are drawn instead of deferred again.
                base.RenderSymbol(bSecondLayer, this._iDeferredRenderSymbols[symbolRow]);
            }

            if (this.bClipReel)
            {
                DrawUtils.RemoveLastClipRectAdded();
            }
        }
    }
}
