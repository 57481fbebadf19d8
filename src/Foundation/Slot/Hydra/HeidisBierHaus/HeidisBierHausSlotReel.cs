/*
 * Lets a reel report a symbol's midpoint from that symbol's follow sprite while the symbol is
 * following, and falls back to the normal reel position otherwise. ClearFollowSprites detaches the
 * follow sprite from each of the first six symbol slots.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
  /// <summary>
  /// A HydraSlotReel for Heidis Bier Haus.  Reel represents a single reel in the slot machine.
  /// </summary>
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
  public class HeidisBierHausSlotReel : HydraSlotReel
  {
    public HeidisBierHausSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, bool bClipReel = true) : base (id , pListSymbolsIn , reelProbs, visibleRowCount, clipRectIn, true)
    {
        
    }

    #region Heidis Reel Animation


    /// <summary>
    /// The symbol at this row is cast to the Heidis symbol type. While it is following, its
    /// position comes from its follow sprite's midpoint. Otherwise the base reel layout computes
    /// the position.
    /// </summary>
    public override PhantomPoint GetSymbolMidPosition(int row)
    {
        HeidisBierHausHydraSymbol symbol = GetReelSymbol(row) as HeidisBierHausHydraSymbol;

        if (symbol.IsFollowing())
        {
            return symbol.GetFollowSprite().GetMidPosition();
        }

        return base.GetSymbolMidPosition(row);
    }

    private bool IsSymbolFollowing()
    {
        HeidisBierHausHydraSymbol symbol = GetReelSymbol(1) as HeidisBierHausHydraSymbol;
        return symbol.IsFollowing();
    }

    #endregion

    /// <summary>
    /// Sets the follow sprite to null for slots 0 to 5. The loop assumes six slots per reel.
    /// </summary>
    public void ClearFollowSprites()
    {
        for (int iCounterA = 0; iCounterA < 6; iCounterA++)
        {
            HeidisBierHausHydraSymbol tempSymbol = GetReelSymbol( iCounterA ) as HeidisBierHausHydraSymbol;
            tempSymbol.SetFollowSprite( null );
        }
    }
  }
}
