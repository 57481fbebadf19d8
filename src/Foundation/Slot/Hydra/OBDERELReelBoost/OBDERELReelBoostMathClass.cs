/*
 * Sets up a six-reel math model with two reel-probability sets. Both the first build and later
 * switching of reel strips go through the abstract SetupReelStrips(creating, freeSpins):
 * CreateReelProbs builds both sets after the base, and SetReelProbs reapplies one.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OBDERELReelBoost
{
		public abstract class OBDERELReelBoostMathClass : LegacyMathModel
		{
				#region Constructor / Destructor / Initializers

				// Constructor
				protected OBDERELReelBoostMathClass():base()
				{
				}
				
				public override void InitMathVars()
				{
						ReelProbs = new int[2][][];	// Start Probs, and Free Spin Probs						
						NumberOfReels = 6;
						
						base.InitMathVars();
				}

				/// <summary>
				/// The array set in InitMathVars has two entries, so the valid IDs are 0 and 1; any
				/// other ID throws IndexOutOfRangeException.
				/// </summary>
				public int[][] GetReelProbsForSet(int iReelSetID)
				{
						return( ReelProbs[iReelSetID] );
				}
				
				protected override void CreateReelProbs()
				{
						base.CreateReelProbs();
						
						SetupReelStrips(true, false);
						SetupReelStrips(true, true);
				}
				
				protected override void SetReelProbs(bool bDoingFreeSpins)
				{
						SetupReelStrips(false, bDoingFreeSpins);	
				}
		
				protected abstract void SetupReelStrips(bool bCreating, bool bFreeSpins);
				
				#endregion
		}
}
