/*
 * Configures win count-up celebrations for this game: the mid threshold is 20 and the big-win
 * threshold is set out of reach. GetCountupDuration turns the win into a whole multiple of the
 * total bet, picks a bang-up index from 1 to 16 with its duration, and stores the index in
 * iBangupIndex. GetCelebrationSample, PlayPayingOutSound and StopCreditCounterLoop then read that
 * index to choose a sample, so GetCountupDuration must run for a win before they are called. The
 * bang-up and big-win samples are supplied through SetBangups and SetBigWinSample.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
    public class EightyEightFortunesHDCelebrations : HydraSlotCelebrations
    {
        // variables
        protected PhantomSample pSample_BigWin = new PhantomSample();
        /// <summary>
        /// Entry n - 1 holds the sample for bang-up index n (1-15); an array passed to SetBangups
        /// needs 15 entries so GetCelebrationSample's indexing stays in range.
        /// </summary>
        protected PhantomSample[] pSample_Bangups = new PhantomSample[15];

        /// <summary>
        /// 0 until GetCountupDuration runs; 1-15 select a bang-up sample and 16 selects the big-win
        /// sample.
        /// </summary>
        protected int iBangupIndex = 0;

        // system
        public EightyEightFortunesHDCelebrations(bool showingCash) : base(showingCash)
        {
        }

        /// <summary>
        /// No celebration level uses a looping counter here.
        /// </summary>
        protected override bool IsCounterLoop(int celebrationLevel)
        {
            return false;
        }

        protected override void InitVariables()
        {
            // super
            base.InitVariables();
        }

        protected override void InitThresholdLevels()
        {
            // Mid is set to 20, the same multiple at which GetCountupDuration switches to index 16
            // and the big-win sample.
            fThresholds[(int)HydraCelebrationType.Mid] = 20;
            fThresholds[(int)HydraCelebrationType.BigWin] = 3e+22f;     // This should never trigger since no Big celebration configured.
        }

        public virtual int GetPayoutLevel(long betAmount, long winAmount)
        {
            return GetPayoutThreshold(betAmount, winAmount);
        }

        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
	        float countDur = 0.0f;
	        // Integer division by GetTotalBetAmount (betAmount is not used) drops any fraction.
	        // Example: a win of 750 on a total bet of 100 gives 7, which selects index 7 and a
	        // duration of 7114. Some ranges share an index: 5-6 give 6, 7-8 give 7, 12-13 give 10,
	        // 14-15 give 11, and 20 or more gives 16.
	        long totalWin = totalWinAmount / GetTotalBetAmount();

            iBangupIndex = 0;

            if (totalWin >= 20)
            {
				iBangupIndex = 16;
            }
            else if (totalWin >= 19)
            {
				iBangupIndex = 15;
            }
            else if (totalWin >= 18)
            {
				iBangupIndex = 14;
            }
            else if (totalWin >= 17)
            {
				iBangupIndex = 13;
            }
            else if (totalWin >= 16)
            {
				iBangupIndex = 12;
            }
            else if (totalWin >= 14)
            {
				iBangupIndex = 11;
            }
            else if (totalWin >= 12)
            {
				iBangupIndex = 10;
            }
            else if (totalWin >= 10)
            {
				iBangupIndex = 9;
            }
            else if (totalWin >= 9)
            {
				iBangupIndex = 8;
            }
            else if (totalWin >= 7)
            {
				iBangupIndex = 7;
            }
            else if (totalWin >= 5)
            {
				iBangupIndex = 6;
            }
            else if (totalWin >= 4)
            {
				iBangupIndex = 5;
            }
            else if (totalWin >= 3)
            {
				iBangupIndex = 4;
            }
            else if (totalWin >= 2)
            {
				iBangupIndex = 3;
            }
            else if (totalWin >= 1)
            {
				iBangupIndex = 2;
            }
            else
            {
				iBangupIndex = 1;
            }

	        // Every branch above sets an index from 1 to 16; the default label shares case 1's
	        // duration.
	        switch (iBangupIndex)
	        {
		        case 1:
		        default:
			        countDur = 1275;
			        break;
		        case 2:
			        countDur = 2005;
			        break;
		        case 3:
			        countDur = 2495;
			        break;
		        case 4:
			        countDur = 3495;
			        break;
		        case 5:
			        countDur = 4504;
			        break;
		        case 6:
			        countDur = 6500;
			        break;
		        case 7:
			        countDur = 7114;
			        break;
		        case 8:
			        countDur = 7410;
			        break;
		        case 9:
			        countDur = 8501;
			        break;
		        case 10:
			        countDur = 10020;
			        break;
		        case 11:
			        countDur = 13036;
			        break;
		        case 12:
			        countDur = 15017;
			        break;
		        case 13:
			        countDur = 18733;
			        break;
		        case 14:
			        countDur = 20056;
			        break;
		        case 15:
			        countDur = 30007;
			        break;
		        case 16:
			        countDur = 45343;
			        break;
	        }
	        return countDur;
        }

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // Index 16 maps to the big-win sample; indexes 1 to 15 map to pSample_Bangups entries
            // 0 to 14. Index 0 (no count-up yet) has no sample.
            if (iBangupIndex == 16)
            {
                return pSample_BigWin;
            }
            else
            {
                if (iBangupIndex > 0 && pSample_Bangups[iBangupIndex - 1] != null)
                {
                    return pSample_Bangups[iBangupIndex - 1];
                }

                return null;
            }
        }

        public void SetBangups(PhantomSample[] pBangUps)
        {
            this.pSample_Bangups = pBangUps;
        }

        public void SetBigWinSample(PhantomSample pBigWinSample)
        {
            this.pSample_BigWin = pBigWinSample;
        }

        /// <summary>
        /// Below the Mid level the bang-up sample plays unless the index is 16, in which case
        /// nothing plays here. At Mid or above the big-win sample plays.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            PhantomSample celebrationWinAudio = GetCelebrationSample(iCurrentCelebrationLevel);

            if (iCurrentCelebrationLevel < (int)HydraCelebrationType.Mid)
            {
                if (iBangupIndex != 16)
                {
	                celebrationWinAudio.Play();
	            }
            }
            else
            {
                pSample_BigWin.Play();
            }
        }

        /// <summary>
        /// Will stop any counter loops currently playing. Do not call this override method.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
	        base.StopCreditCounterLoop();

	        // An index of 0 means no count-up has chosen a sample, so there is nothing to stop;
	        // otherwise the sample for the current index is stopped if it is still playing.
	        if (iBangupIndex > 0)
	        {
	            PhantomSample celebrationWinAudio = GetCelebrationSample(iBangupIndex);

	             if (celebrationWinAudio.IsPlaying())
	            {
		            celebrationWinAudio.Stop();
	            }
	        }
        }

    }
}
