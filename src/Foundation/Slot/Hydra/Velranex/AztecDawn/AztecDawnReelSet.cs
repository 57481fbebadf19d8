namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn
{
internal class AztecDawnReelSet : HydraReelSet
{
	public AztecDawnReelSet(bool bShowAsCash) : base(bShowAsCash)
	{

	}

	// Compensates for the tight anticipation timing of the transition down to the lower
	// reel set by offseting the reel spin times if we need to adjust
	public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
	{
		base.SpinAllReels(firstReelSpinDuration, mathModel);
		
		HandleAdjustments();
	}
	
	private void HandleAdjustments()
	{
		// Get the reel
        AztecDawnSlotReel reel;
		int iReelStop = 0;
		int iReelCount = 0;
		
		// Reels are walked from last to first, and each adjustment is added to all reels before
		// the current one.
		for(int i = (int)pListReels.Size() - 1; i >= 0; i --)
		{
			iReelStop = pListReels[i].iFinalReelStop;
			reel = pListReels[i] as AztecDawnSlotReel;
			float adjustTime = 0;
			// Only apply adjustment for down spins
			if (pListReels[i].iSpinDirection == ReelSpinDirections.FORWARDS)
			{
				// Get the number of visible rows for this reel
				iReelCount = GetNumberOfVisibleRowsForReel(i);
				
				// If any symbols inside of a reel need adjustment, then we need to make sure
				// that the actual spin duration is increased. Otherwise, the reels will not
				// have enough time to reset their spin loop method, which will then cause for there 
				// to be a lot of dead time on the reel while not showing movement.
				for(int j = iReelCount; j < iReelCount + 1; j ++)
				{
					if(!reel.IsSymbolAdjustable(iReelStop + j)) {
						adjustTime = reel.GetTimeOffsetForAdjustment(reel.GetAdjustmentOffset(iReelStop + j));
						
						// Offset the actual reel set spin times so that in HydraReelSlotGame we get the
						// expanded time
						for(int k = 0; k < i; k ++)
						{
							// Only earlier reels get the extra time, so the reel that needs the
							// adjustment keeps its own end time.
							pListReels[k].fReelSpinEndTime += adjustTime;
						}
						
						// We don't need to keep checking after we have applied the adjustment
						break;
					}
				}
			}
		}
	}
}
}
