/*
 * Marks a winning payline by placing overlay sprites, cut from the blank-symbol tile map, over its
 * symbols and fading them in and out twice across the payline's longest animation time.
 * CreatePayline builds the overlays and Reset empties them, so each payline shown starts from an
 * empty overlay list.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DancingDrums
{
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class DancingDrumsPayLineRenderer : GARRETRAPaylineRenderer
  {
    public DancingDrumsPayLineRenderer(PhantomTileMap pTileMap_SymbolPays)
      : base(pTileMap_SymbolPays)
    {
      // The tile map given to the base is also the source of the blank overlays.
      this.pTileMap_BlankSymbolPaysOut = pTileMap_SymbolPays;
    }

    public override void CreatePayline(WinningLineInfo payline)
    {
      this.pSymbols_SymbolBases = payline.GetSymbolsInPayline();
      if (this.pSymbols_SymbolBases == null)
        return;
      // Positions below winningSymbolCount always get an overlay. Later positions get one only
      // when the symbol is in a row below 1 and matches the winning symbol.
      for (int index = 0; index < this.pSymbols_SymbolBases.Size(); ++index)
      {
        // Each overlay shows the same tile index as its symbol and starts fully faded.
        if (index < payline.winningSymbolCount)
        {
          PhantomSprite phantomSprite = new PhantomSprite();
          phantomSprite.CreateFromTileMap(this.pTileMap_BlankSymbolPaysOut);
          phantomSprite.SetFadeLevel(0.0f);
          phantomSprite.SetMidPosition(this.pSymbols_SymbolBases[index].GetMidPosition());
          phantomSprite.SetCurrentTile(this.pSymbols_SymbolBases[index].GetIndex());
          this.pList_BlankReelOverlays.Add(phantomSprite);
          // At(index) refers to the sprite just added only because the list starts empty after
          // Reset and this branch adds exactly one sprite per index, counting up from 0. A symbol
          // that has its own animation gets a hidden overlay.
          if (this.pSymbols_SymbolBases[index].GetAnimationEnabled())
            this.pList_BlankReelOverlays.At(index).SetVisible(false);
        }
        else if (this.pSymbols_SymbolBases[index].SymbolPosition.row < 1 && this.pSymbols_SymbolBases[index].GetIndex() == payline.GetWinningSymbol())
        {
          PhantomSprite phantomSprite = new PhantomSprite();
          phantomSprite.CreateFromTileMap(this.pTileMap_BlankSymbolPaysOut);
          phantomSprite.SetFadeLevel(0.0f);
          phantomSprite.SetMidPosition(this.pSymbols_SymbolBases[index].GetMidPosition());
          phantomSprite.SetCurrentTile(this.pSymbols_SymbolBases[index].GetIndex());
          this.pList_BlankReelOverlays.Add(phantomSprite);
          if (this.pSymbols_SymbolBases[index].GetAnimationEnabled())
            phantomSprite.SetVisible(false);
        }
      }
      // Runs once after all overlays are built, so each overlay gets a single fade sequence.
      this.BeginSymbolFlashing(payline.GetLongestAnimationInPayline());
    }

    /// <summary>
    /// Fixed-rate variant that clears each overlay's queue and schedules three 500 ms show/hide
    /// cycles. For example, starting at time t, overlays show at t+500, t+1500 and t+2500 and hide
    /// at t+1000, t+2000 and t+3000.
    /// </summary>
    private void BeginSymbolFlashing()
    {
      float fromMS = PhantomUtil.PhantomGetTimeMS();
      float fShowDelay = 500f;
      float fHideDelay = 500f;
      for (int index = 0; index < this.pList_BlankReelOverlays.Size(); ++index)
      {
        this.pList_BlankReelOverlays.At(index).ClearActionsQueue();
        this.pList_BlankReelOverlays.At(index).SetFadeLevel(0.0f);
        float fShowAt1 = fromMS + fShowDelay;
        this.pList_BlankReelOverlays.At(index).QueueFade(fShowAt1, 0.0f, 1f, 10f);
        float fHideAt1 = fShowAt1 + fHideDelay;
        this.pList_BlankReelOverlays.At(index).QueueFade(fHideAt1, 1f, 0.0f, 10f);
        float fShowAt2 = fHideAt1 + fShowDelay;
        this.pList_BlankReelOverlays.At(index).QueueFade(fShowAt2, 0.0f, 1f, 10f);
        float fHideAt2 = fShowAt2 + fHideDelay;
        this.pList_BlankReelOverlays.At(index).QueueFade(fHideAt2, 1f, 0.0f, 10f);
        float fShowAt3 = fHideAt2 + fShowDelay;
        this.pList_BlankReelOverlays.At(index).QueueFade(fShowAt3, 0.0f, 1f, 10f);
        float fHideAt3 = fShowAt3 + fHideDelay;
        this.pList_BlankReelOverlays.At(index).QueueFade(fHideAt3, 1f, 0.0f, 10f);
      }
    }

    /// <summary>
    /// Splits the given duration into quarters for two show/hide cycles; with 2000 ms, overlays
    /// show at +500 and +1500 and hide at +1000 and +2000. It does not clear the queues, so it
    /// relies on freshly created overlays.
    /// </summary>
    private void BeginSymbolFlashing(float _fDuration)
    {
      float fromMS = PhantomUtil.PhantomGetTimeMS();
      float fDuration = _fDuration;
      for (int index = 0; index < this.pList_BlankReelOverlays.Size(); ++index)
      {
        float fShowAt1 = fromMS + fDuration / 4f;
        this.pList_BlankReelOverlays.At(index).QueueFade(fShowAt1, 0.0f, 1f, 10f);
        float fHideAt1 = fShowAt1 + fDuration / 4f;
        this.pList_BlankReelOverlays.At(index).QueueFade(fHideAt1, 1f, 0.0f, 10f);
        float fShowAt2 = fHideAt1 + fDuration / 4f;
        this.pList_BlankReelOverlays.At(index).QueueFade(fShowAt2, 0.0f, 1f, 10f);
        float fHideAt2 = fShowAt2 + fDuration / 4f;
        this.pList_BlankReelOverlays.At(index).QueueFade(fHideAt2, 1f, 0.0f, 10f);
      }
    }

    /// <summary>
    /// The base Reset is not called here; only the overlay list is emptied.
    /// </summary>
    public override void Reset()
    {
      this.pList_BlankReelOverlays.Clear();
    }
  }
}
