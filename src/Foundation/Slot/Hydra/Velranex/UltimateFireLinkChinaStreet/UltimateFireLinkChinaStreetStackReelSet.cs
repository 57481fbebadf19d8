/*
 * Draws a grid of stacked reels one row at a time and controls when each stacked reel updates and
 * reports spinning. The reel set renders the underlay. For each of eight rows, it clips to that
 * row's rectangle and draws five reels, each reel's overlay sprite, and any deferred symbols from
 * its first sub-reel. It then renders the overlay. UpdateClips and UpdateSymbolOverlay must supply
 * their lists before Render runs, because Render and DrawSymbols index both lists.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class UltimateFireLinkChinaStreetStackReelSet : HydraStackedReelsReelSet
    {
        /// <summary>
        /// One clip rectangle per row; Render reads indexes 0 through 7, so the list needs at least
        /// eight entries.
        /// </summary>
        private System.Collections.Generic.List<PhantomRect> _rects_clips_Row;
        /// <summary>
        /// One overlay sprite per reel index, drawn right after that reel's symbols, so it needs an
        /// entry for every reel that is drawn.
        /// </summary>
        private System.Collections.Generic.List<PhantomSprite> _sprites_SymbolOverlay;
    
        //--------------------------------------------------------------------------
        public UltimateFireLinkChinaStreetStackReelSet() : base(true) { }
        public void  UpdateClips(System.Collections.Generic.List<PhantomRect> clips) { _rects_clips_Row = clips; }
        public void  UpdateSymbolOverlay(System.Collections.Generic.List<PhantomSprite> sprites) { _sprites_SymbolOverlay = sprites; }
        /// <summary>
        /// The range is inclusive at both ends; for example, row 2 passes 10 and 14, which draws
        /// five reels.
        /// </summary>
        private void  DrawSymbols(int from, int to, bool bSecondLayer = false)
        {
            for (int reelIndex = from; reelIndex <= to; reelIndex++)
            {
                pListReels[reelIndex].RenderSymbols(bSecondLayer);
                _sprites_SymbolOverlay[reelIndex].Draw();
                UltimateFireLinkHydraStackedReel stackedReel = pListReels[reelIndex] as UltimateFireLinkHydraStackedReel;
                UltimateFireLinkHydraReel subReel = stackedReel.GetSubReel(0) as UltimateFireLinkHydraReel;
                // Deferred symbols are drawn after the overlay sprite so they appear above it,
                // then cleared so the next frame does not draw them again.
                if (subReel.GetDeferredSymbolsListLength() > 0)
                {
                    subReel.RenderDeferredSymbols(false);
                    subReel.ClearDeferredSymbolsList();
                }
            }
        }

        public override void Render()
        {
            if (!bIsVisible)
                return;

            RenderAttachedSprite(pSprite_Underlay);
            // Row r covers reels r*5 through r*5+4. Each clip is removed after its row so it
            // cannot spill into the next row or the overlay.
            for (int row = 0; row < 8; row++)
            {
                DrawUtils.AddClipRect(_rects_clips_Row[row]);
                DrawSymbols(row * 5, row * 5 + 4, false);
                DrawUtils.RemoveLastClipRectAdded();
            }
            RenderAttachedSprite(pSprite_Overlay);
        }
    }
    
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class UltimateFireLinkHydraStackedReel : HydraStackedSlotReel
    {
        public UltimateFireLinkHydraStackedReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
            : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn) { }
    
        public override void Update()
        {
            if (!CanUpdate())
                return;
            base.Update();
        }

        /// <summary>
        /// Update uses this to stop advancing a reel once it is locked or has finished spinning.
        /// </summary>
        public bool CanUpdate()
        {
            return !(GetIsReelLocked() || IsDoneSpinning());
        }

        public override bool IsSpinning()
        {
            bool spinning = true;
            // Returns false as soon as any sub-reel is done, so spinning is reported only while
            // every sub-reel still spins; with no sub-reels the result is true.
            for (int i = 0; i < stackedSlotReels.Length; i++)
            {
                if (stackedSlotReels[i].IsDoneSpinning())
                {
                    spinning = false;
                    break;
                }
            }
            return spinning;
        }

        public override SymbolInfo[] GetVisableSymbolInfos()
        {
            return GetSubReel(0).GetVisableSymbolInfos();
        }
    }
}
