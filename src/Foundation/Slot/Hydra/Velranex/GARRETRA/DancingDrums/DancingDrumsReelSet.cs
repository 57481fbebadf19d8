/*
 * Steps through the current winning paylines one at a time. Before each step it waits
 * fPaylineCycleRate ms on a timer sprite, then broadcasts the line and hands it to the payline
 * renderer. A line with no symbols is passed as a clone with the free-spin spoof offset added to
 * creditsWon.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DancingDrums
{
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class DancingDrumsReelSet : GARRETRAReelSet
  {
    private long i64FSOffsetSpoof;
    private float fPaylineCycleRate;

    public DancingDrumsReelSet()
      : base(true)
    {
    }

    public void Seti64FSOffsetSpoof(long i64Spoof)
    {
      this.i64FSOffsetSpoof = i64Spoof;
    }

    public void SetPaylineCycleRate(float _fPaylineCycleRate)
    {
      this.fPaylineCycleRate = _fPaylineCycleRate;
    }

    /// <summary>
    /// Does nothing until cycling is enabled and the previous wait has finished. Once the index
    /// passes the last line, bShownAllWinningPaylines is set and no further lines are drawn;
    /// otherwise the next wait is queued. While the rate is still 0, a new line can be shown on
    /// every call.
    /// </summary>
    public override void UpdatePaylineCycle()
    {
      float fNow = PhantomUtil.PhantomGetTimeMS();
      if (!this.bCyclePaylines || !this.pSprite_PaylineCycleTimer.ActionsComplete())
        return;
      ++this.iCurrentWinningLineIndex;
      if (this.bBroadcastLineInfo && this.iCurrentWinningLineIndex < this.pCurrentWinningLines.Size())
        SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.pCurrentWinningLines, this.iCurrentWinningLineIndex, false));
      if (this.iCurrentWinningLineIndex > this.pCurrentWinningLines.Size() - 1)
        this.bShownAllWinningPaylines = true;
      else
      {
        this.fPaylineCycleDelay = this.fPaylineCycleRate;
        this.pSprite_PaylineCycleTimer.QueueDummyAction(fNow, this.fPaylineCycleDelay);
      }

      if (this.bShownAllWinningPaylines)
        return;
      WinningLineInfo pCurrentWinningLine = this.pCurrentWinningLines[this.iCurrentWinningLineIndex];
      // The renderer is reset before drawing so that its overlay list starts empty, which
      // CreatePayline relies on.
      this.paylineRenderer.Reset();
      ((GARRETRAPaylineRenderer) this.paylineRenderer).SetPaylineCycleRate(this.fPaylineCycleDelay);
      if (pCurrentWinningLine.GetSymbolsInPayline() == null)
      {
        // The offset is added to a clone, not to the entry stored in pCurrentWinningLines.
        WinningLineInfo payline = pCurrentWinningLine.Clone();
        payline.creditsWon += this.i64FSOffsetSpoof;
        this.paylineRenderer.CreatePayline(payline);
      }
      else
        this.paylineRenderer.CreatePayline(pCurrentWinningLine);
      this.SetMessageText(pCurrentWinningLine.text, pCurrentWinningLine.payboxColor);
    }
  }
}
