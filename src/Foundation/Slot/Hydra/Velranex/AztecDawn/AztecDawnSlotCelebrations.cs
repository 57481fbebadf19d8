/*
 * Extends the shared celebrations with a bet-relative payout threshold lookup and a free-spin
 * start hook.
 */
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Phantom;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn
{
internal class AztecDawnSlotCelebrations : HydraSlotCelebrations
{
	public AztecDawnSlotCelebrations(bool bShowingCash) : base(bShowingCash)
	{
		
	}
	
	// Return the current threshold
	public virtual int GetCurrentThreshold(long iCurrentWinAmount)
	{
		return GetPayoutThreshold(GetTotalBetAmount(), iCurrentWinAmount);
	}

	protected override void HandleFreeSpinsStarted(SlotEvent e)
	{
		// Win offset and amount are cleared before the base handler runs; the accumulator updates
		// after it.
		ResetWinOffset();
		ResetWinAmount();

        base.HandleFreeSpinsStarted(e);
        UpdateAccumulator();
    }
}
}
