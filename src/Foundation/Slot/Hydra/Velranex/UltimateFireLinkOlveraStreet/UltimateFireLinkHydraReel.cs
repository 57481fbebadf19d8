/*
 * A reel that stops doing per-frame work once it is locked or has finished spinning. In that
 * state, Stop raises the landed event at once with the reel's id, and RenderSymbol draws only row
 * 1.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkOlveraStreet
{
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class UltimateFireLinkHydraReel : HydraSlotReel
{
	public UltimateFireLinkHydraReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn): base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, true)
	{
	}
	
	public bool CanUpdate()
	{
		return(!(GetIsReelLocked() || IsDoneSpinning()));
	}
	
	public override void Stop(float delay)
	{
		base.Stop(delay);
		
		if (!CanUpdate())
		{
			this.HandleReelLandedEvent(this.iSlotReelID);
		}
	}
	
	protected override void RenderSymbol(bool bSecondLayer, int row)
	{
		if (!CanUpdate())
		{
			// When the reel can no longer update, every row except 1 is skipped, so a locked or
			// finished reel draws just that one row.
			if (row != 1)
			{
				return;
			}
		}
	    base.RenderSymbol(bSecondLayer, row);
	}
}
}
