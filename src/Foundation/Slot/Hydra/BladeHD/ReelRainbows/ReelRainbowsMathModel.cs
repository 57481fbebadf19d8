/*
 * This is the random-outcome model for a six-reel slot in which any reel can turn rainbow. Each
 * time reel probabilities are set, a weighted draw picks the rainbow reels, and those reels switch
 * to alternate strips. In free spins, rainbow reels pair up as left and right: the pair shares one
 * stop, and the right reel reads replacement symbols two places further along. A cheat array can
 * override the draw, and two extra value tables supply the bonus scatter pays and the full-screen
 * wild pay.
 */
using System.Linq;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRainbows
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class ReelRainbowsMathModel : HydraPhantomMathModel
	{
	    /// <summary>
	    /// When any entry of the public per-reel array is true, SetRainbowReelState copies that
	    /// array in place of the weighted draw.
	    /// </summary>
	    private bool bCheatingRainbowState = false;
	    public bool[] bCHEATRainbowReelState = new bool[6];

        //Rainbow State Variables
        private const string BG_RAINBOW_STATE_TABLE = "ReelReplacements";
        private const string FS_RAINBOW_STATE_TABLE = "FS_ReelReplacements";
        /// <summary>
        /// Current and previous rainbow flags are kept per reel, separately for the base game and
        /// free spins. pFSReelStops lets a right rainbow reel reuse the stop of its left neighbour.
        /// </summary>
        private bool[] bBGReelInRainbowState = new bool[6];
        private bool[] bFSReelInRainbowState = new bool[6];
        private bool[] bBGPreviousReelInRainbowState = new bool[6];
        private bool[] bFSPreviousReelInRainbowState = new bool[6];
        private int[] pFSReelStops = new int[6];

        //Bonus Values
        private const string FS_BONUS_PAY = "FSBonusScatterPay";
        private const string FULL_SCREEN_WILD_PAY = "FullScreenWildPay";
        
		public ReelRainbowsMathModel() : base() {
		    this.ReelProbKeys.Add("Main");
		    this.ReelProbKeys.Add("Free");
		    this.ReelProbKeys.Add("Main_R");
		    this.ReelProbKeys.Add("Free_R");
		    this.WeightKeys.Add(BG_RAINBOW_STATE_TABLE);
		    this.WeightKeys.Add(FS_RAINBOW_STATE_TABLE);
		    this.ValueKeys.Add(FS_BONUS_PAY);
		    this.ValueKeys.Add(FULL_SCREEN_WILD_PAY);
			this.FreeSpinKeys.Add("FSCount");
			this.FreeSpinKeys.Add("FSCount");
		}

        public override int GetNextReelStop(int iReelSetId, int iReel)
		{
		    if (iReelSetId == ReelRainbowsSlotEnums.REEL_SET_FREE)
		    {
		        // A left rainbow reel draws a stop and also writes it into the next reel's slot.
		        // The right reel then returns that stored value, so both reels stop together. This
		        // only works if reels are requested in ascending order.
		        if (bFSReelInRainbowState[iReel] && IsFSRainbowReelLeftOrRight(iReel) == 0)
		        {
		            pFSReelStops[iReel] = base.GetNextReelStop(iReelSetId, iReel);
		            if (iReel + 1 < pFSReelStops.Length)
		                pFSReelStops[iReel + 1] = pFSReelStops[iReel];
		            return pFSReelStops[iReel];
		        }
		        else if (bFSReelInRainbowState[iReel] && IsFSRainbowReelLeftOrRight(iReel) == 1)
		        {
		            return pFSReelStops[iReel];
		        }
		    }
		    
            return base.GetNextReelStop(iReelSetId, iReel);
		}

	    protected void SetRainbowReelState(bool bDoingFreeSpins)
	    {
	        var bOutputs = bDoingFreeSpins ? bFSReelInRainbowState : bBGReelInRainbowState;
            var bPrevious = bDoingFreeSpins ? bFSPreviousReelInRainbowState : bBGPreviousReelInRainbowState;
	        // The weighted draw runs before the cheat check, so the random source is consumed even
	        // when the cheat array decides the result.
	        var iPayValue = this.GetWeightTable(bDoingFreeSpins ? FS_RAINBOW_STATE_TABLE : BG_RAINBOW_STATE_TABLE).GetWeightedRandomID();

            int i;
            int iPow = 1;
	        bCheatingRainbowState = false;

            for (i = 0; i < 6; i++) 
            {
                bCheatingRainbowState = bCheatingRainbowState || bCHEATRainbowReelState[i];
            }

            for (i = 0; i < 6; i++)
            {
                bPrevious[i] = bOutputs[i];
                if (bCheatingRainbowState)
                {
                    bOutputs[i] = bCHEATRainbowReelState[i];
                }
                else
                {
                    // Bit i of the drawn ID marks reel i: for example, ID 5 (binary 101) makes
                    // reels 0 and 2 rainbow.
                    bOutputs[i] = ((iPayValue / iPow) % 2) == 1;
                    iPow *= 2;
                }
            }
	    }

		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
		    // Rainbow state is re-rolled first because both the strip choice and the replacement
		    // offsets below read it. Each strip entry then passes through
		    // GetMysteryReplacementSymbol.
		    SetRainbowReelState(bDoingFreeSpins);

			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < this.ReelProbs[i].Length; j++)
				{
				    int[] iReelStrip;

                    //Change the reel if only the reel has changed. Otherwise use previous change
                    if (i <= 2 && DidReelChangeRainbowState(j, bDoingFreeSpins))
				    {
				        //Change the appropriate reel strip
                        iReelStrip = GetAppropriateReelStrip(i, j);
				        this.ReelProbs[i][j] = new int[iReelStrip.Length];
				    }
				    else
				    {
				        //Use saved probs
                        iReelStrip = this.SavedReelProbs[i][j];
				    }

                    for (int k = 0; k < this.ReelProbs[i][j].Length; k++)
                    {
                        this.ReelProbs[i][j][k] = this.GetMysteryReplacementSymbol(iReelStrip[k], i, j);
                    }
				}
			}
		}

        protected int IsFSRainbowReelLeftOrRight(int iReel)
	    {
	        // The result is the parity of the rainbow reels to the left of iReel, where 0 marks a
	        // left reel and 1 a right reel. With flags T,T,F,T,T,F, reel 1 gets 1, and reel 3 gets
	        // 0 because two rainbow reels lie before it.
	        var iRainbowVal = 0;
            for (int i = 0; i < iReel; i ++)
            {
                iRainbowVal = (iRainbowVal + ((bFSReelInRainbowState[i]) ? 1 : 0)) % 2;
            }
	        return iRainbowVal;
	    }
		
		//For rainbow reels, reels can change states, and the replacement tables are thus different
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
		    int iOffsetValue = 0;

		    if (iReelSetId == ReelRainbowsSlotEnums.REEL_SET_FREE && bFSReelInRainbowState[iReel])
		    {
                // A right rainbow reel shifts its lookup by two, so clump 3 is read as 5.
                iOffsetValue = IsFSRainbowReelLeftOrRight(iReel) * 2;
            }
            
            return base.GetMysteryReplacementSymbol(iClumpIndex + iOffsetValue, iReelSetId, iReel);
		}
	    
		//Gets the appropriate reel strip
        protected int[] GetAppropriateReelStrip(int iReelSet, int iReel)
		{
            // The constructor adds Main_R and Free_R two places after Main and Free, so adding 2
            // to set 0 or 1 picks the rainbow counterpart.
            int iReelSetID = iReelSet + 2;

		    if ((iReelSet == 1 && bFSReelInRainbowState[iReel]) || (iReelSet == 0 && bBGReelInRainbowState[iReel]))
		    {
		        return this.SavedReelProbs[iReelSetID][iReel];
		    }
		    else
		    {
		        return this.SavedReelProbs[iReelSet][iReel];
		    }
		}

        //Used to advance the display rng so correct reels are chosen
        public int[] GetRandomReelStopsForFreeSpinSetup()
        {
            var iReelStops = new int[6];
            // Ascending order lets each left rainbow reel store its neighbour's stop before that
            // neighbour is read.
            for (int i = 0; i < 6; i++)
            {
                iReelStops[i] = GetNextReelStop(ReelRainbowsSlotEnums.REEL_SET_FREE, i);
            }
            return iReelStops;
        }

        //For when we're cheating for the reel change
        public void UpdateReelStripsForCheating(bool bDoingFreeSpins)
        {
            // This re-rolls the rainbow state and rebuilds the strips, so setting any cheat flag
            // first makes the cheat array decide.
            SetReelProbs(bDoingFreeSpins);
        }

	    public bool DidReelChangeRainbowState(int iReel, bool bDoingFreeSpins)
	    {
	        return (bDoingFreeSpins) ? bFSPreviousReelInRainbowState != bFSReelInRainbowState : bBGPreviousReelInRainbowState != bBGReelInRainbowState;
	    }

        public int[] GetBonusScatterPayArray(bool bFreeSpins)
        {
            // Free spins use the bonus pay value list, while the base game uses the pays of symbol
            // 11.
            return bFreeSpins ? GetArrayList(FS_BONUS_PAY).ToArray() : GetHydraSymbolPays(11);
        }

        public int GetFullScreenWildPay()
        {
            // Only the first entry of the full-screen wild value list is read.
            return GetArrayListValueAt(FULL_SCREEN_WILD_PAY, 0);
        }
	}
}
