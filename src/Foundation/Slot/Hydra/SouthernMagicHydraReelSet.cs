/*
 * Supplies this game's reel set. Its GetDummyPaylines builds winning lines from a fresh state: it
 * clears the dummy list and tracker, runs the scatter and payline payouts with the
 * free-spin-offset flag raised, then re-sorts the lines.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
  using Unity.IL2CPP.CompilerServices;

  using RENNOTIA.Foundation.Phantom.Display;
  using RENNOTIA.Foundation.Phantom.Geom;
  using RENNOTIA.Foundation.Slot.Base;
  using RENNOTIA.Foundation.Slot.Display;

  /// <summary>
  /// DD:SM Games <c>SouthernMagicHydraReelSet</c>
  /// </summary>
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class SouthernMagicHydraReelSet : HydraReelSet
  {
    //---------------------------------------
    // CONSTRUCTION
    //---------------------------------------
    public SouthernMagicHydraReelSet(bool bShowAsCash) : base(bShowAsCash)
    {
    }

    public override PhantomArrayList<WinningLineInfo> GetDummyPaylines(long totalBet, long betPerLine, bool doingFreeSpins)
    {
      // Clearing first keeps lines from an earlier call out of this result.
      pListDummyPaylines.Clear();
      pDummyPaylinesTracker.Reset();

      // The flag is raised only around the two payout steps and is lowered before sorting.
      bCalculatingFreeSpinWinOffset = true;
      SetScatterPayout(totalBet, betPerLine, doingFreeSpins);

      DoPaylinePayouts();

      bCalculatingFreeSpinWinOffset = false;

      // The sorted list is stored back in the field and returned, so the next call clears whatever
      // list the caller received.
      pListDummyPaylines = ReSortWinningLines(pListDummyPaylines);
      return pListDummyPaylines;
    }
  }
}
