using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitWildRedSuperWheel
{
	/// <summary>
	/// Reel set whose reel strips are shifted by the number of added wilds, choosing among the wild
	/// free reel sets.
	/// </summary>
	public class QuickHitWildRedSuperWheelReelSet : HydraReelSet
	{
		/// <summary>
		/// This value is added to the reel set ID when reel stops are drawn. With the base at
		/// REEL_SET_WILD_FREE_0 (2), adding 3 selects Wild_Free_3.
		/// </summary>
		private int _iWildsAdded;

		public QuickHitWildRedSuperWheelReelSet(bool ShowAsCash) : base(ShowAsCash){}

		public int WildsAdded
		{
			set{ _iWildsAdded = value; }
		}


		public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
		{	
			if( bIsActive )
			{	
				bOKToStopSpinning = false;
					
				for(int i = 0; i < pListReels.Size(); i++)
				{
					// The payout evaluator supplies its own stops. Otherwise the stop is drawn
					// from the reel set offset by _iWildsAdded, which must keep the ID below
					// REEL_SET_COUNT (83).
					int targetStop = UsesPayoutEvaluator ? ReelStops[i] : mathModel.GetNextReelStop(iReelSetID + _iWildsAdded, i);

			 		// NOTE: this will set the reel stops to whatever your first stop is in the frame cheats
					if(bCheatNextSpin)
					{
 						targetStop = iCheatReelStops[i][0];
 					}
 
					if(m_bInstaSpinsEnabled) {
 						// Only reset position if reel isn't locked (looping bonus wait sample).
 						if(!pListReels[i].GetIsReelLocked()) pListReels[i].SetReelPosition(targetStop);							
					} else {
						pListReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS (), GetReelSpinDuration(i), targetStop, iSpinDirection);
					}
				}
				
				// Cheat stops apply to one spin only and are cleared after every reel has taken
				// its target.
				ResetCheatVariables();
				
				// Only the first unlocked reel gets the stop timer. Locked reels are skipped so
				// that the stopping sequence starts on a reel that is actually spinning.
				if (firstReelSpinDuration > 0)
				{
					for (int i = 0; i < pListReels.Size (); i++)
					{
						if (!pListReels.At(i).GetIsReelLocked())
						{
							pListReels.At(i).Stop(firstReelSpinDuration);
							break;
						}
					}
				}
			}
		}
	}
}
