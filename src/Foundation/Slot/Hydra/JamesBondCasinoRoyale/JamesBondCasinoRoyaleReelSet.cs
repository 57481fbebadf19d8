/*
 * Starts a spin on every reel of a slot reel set, where a reel is either a single reel or a stack
 * of sub-reels. With insta-spins enabled, unlocked reels and sub-reels jump straight to their stop
 * positions; otherwise each reel or sub-reel spins to its stop. Stops come from the reel stops
 * array, by slot reel ID, when UsesPayoutEvaluator is set for stacked sub-reels, and from the math
 * model otherwise, with cheat stops taking priority in the normal spin path. Cheat settings are
 * cleared after the spin starts.
 */
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class JamesBondCasinoRoyaleReelSet : HydraStackedReelsReelSet
	{
		public JamesBondCasinoRoyaleReelSet( bool bShowAsCash ) : base(bShowAsCash)
		{
		}
		
		public override void SpinAllReels( float firstReelSpinDuration , PhantomMathModel mathModel )
		{
			if( GetIsActive() )
			{
				// One start time is shared by every reel, so per-reel durations alone stagger when
				// the reels finish.
				float spinStartTime = PhantomUtil.PhantomGetTimeMS();
				
				bOKToStopSpinning = false;
				
				for( int iReelID = 0 ; iReelID < pListReels.Size() ; iReelID++ )
				{
					if( m_bInstaSpinsEnabled )
					{
						if( IsReelStacked( iReelID ) )
						{
							for( int j = 0; j < ( (HydraStackedSlotReel)pListReels[iReelID] ).GetNumberOfStackedReels(); ++j )
							{
								HydraSlotReel hydraSlotReel = ( (HydraStackedSlotReel)pListReels[iReelID] ).GetSubReel(j);
								
								if( !hydraSlotReel.GetIsReelLocked() )
								{
									if(UsesPayoutEvaluator)
									{
										hydraSlotReel.SetReelPosition(ReelStops[hydraSlotReel.GetSlotReelID()]);
									}
									else
									{
										// Sub-reel j of reel i is addressed as i + j*5, so reel
										// 2's second sub-reel (j = 1) uses index 7.
										hydraSlotReel.SetReelPosition( mathModel.GetNextReelStop(iReelSetID, iReelID + ( j * 5 )) );
									}
								}
							}
						}
						else
						{						
							if( !pListReels[iReelID].GetIsReelLocked() )
							{
								pListReels[iReelID].SetReelPosition( mathModel.GetNextReelStop(iReelSetID, iReelID) );
							}
						}
					}
					else
					{
						// For stacked reels this stop is replaced per sub-reel below.
						int nextReelStop = mathModel.GetNextReelStop(iReelSetID, iReelID);
						if (bCheatNextSpin)
						{
							// A non-stacked reel uses the first cheat stop listed for it.
							nextReelStop = iCheatReelStops[iReelID][ 0 ];
						}

						if( IsReelStacked( iReelID ) )
						{
							for( int j = 0; j < ( (HydraStackedSlotReel)pListReels[iReelID] ).GetNumberOfStackedReels(); ++j )
							{
								HydraSlotReel hydraSlotReel = ( (HydraStackedSlotReel)pListReels[iReelID] ).GetSubReel(j);
								if(UsesPayoutEvaluator)
								{
									nextReelStop = ReelStops[hydraSlotReel.GetSlotReelID()];
								}
								else
								{
									nextReelStop = mathModel.GetNextReelStop(iReelSetID, iReelID + ( j * 5 ));
								}

								if (bCheatNextSpin)
								{
									// Sub-reel j takes cheat entry j, so the cheat list for a
									// stacked reel needs one entry per sub-reel.
									nextReelStop = iCheatReelStops[iReelID][ j ]; 
								}
								hydraSlotReel.SpinReel( spinStartTime , GetReelSpinDuration(iReelID) , nextReelStop , iSpinDirection );
							}

							( (HydraStackedSlotReel)pListReels[iReelID] ).SetToSpin();
						}
						else
						{
							pListReels[iReelID].SpinReel( spinStartTime , GetReelSpinDuration(iReelID) , nextReelStop , iSpinDirection );
						}
					}
				}
				
				// Runs after the loop, so a cheat applies to this spin only.
				ResetCheatVariables();

				// A duration of zero or less leaves the first reel's stop timing unchanged.
				if( firstReelSpinDuration > 0 )
				{
					StopFirstReel( firstReelSpinDuration );
				}
			}
		}
	}
}
