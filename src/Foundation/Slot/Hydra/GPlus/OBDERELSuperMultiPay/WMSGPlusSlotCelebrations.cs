/*
 * Picks count-up durations and sounds for win celebrations. GetCountupDuration ranks the win per
 * line of bet into a bangup index from 1 to 19, shifts it by one for high or low total bets, and
 * turns the index into a duration. The index stays in a field that GetCelebrationSample and
 * StopCreditCounterLoop read to pick the bangup sample and its matching stinger, so
 * GetCountupDuration has to run first for each win. Samples come from outside through the setters.
 * Paying out at a level that has a main-area sprite layers the big-win and bells sounds over the
 * celebration sample, and stopping the counter cuts the bangup and fades both out.
 */
using UnityEngine;



using RENNOTIA.Foundation.Slot;
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay
{
    public class WMSGPlusSlotCelebrations : HydraSlotCelebrations
    {
        protected PhantomSample pSample_BigWin;
        protected PhantomSample pSample_Bells;
        
        /// <summary>
        /// Nineteen slots, one per bangup index 1 to 19, stored at index minus one. SetBangups and
        /// SetStingers replace the arrays outright.
        /// </summary>
        protected PhantomSample[] pSample_Bangups = new PhantomSample[19];
        protected PhantomSample[] pSample_Stingers = new PhantomSample[19];

        /// <summary>
        /// Zero until GetCountupDuration runs, then from 1 to 19. Both sample lookups subtract one
        /// from it.
        /// </summary>
        protected int iBangupIndex;

        public WMSGPlusSlotCelebrations(bool showingCash) :
        base(showingCash)
        { }

        /// <summary>
        /// Returns false for every celebration level.
        /// </summary>
        protected override bool IsCounterLoop(int celebrationLevel)
        {
            return false;
        }

        protected override void InitVariables()
        {
            base.InitVariables();
        }

        /// <summary>
        /// Sets only entries 1 and 2 of the base class threshold array.
        /// </summary>
        protected override void InitThresholdLevels()
        {
            fThresholds[1] = 10;
            fThresholds[2] = 1000000000;
        }

        /// <summary>
        /// Ignores the level argument and returns the bangup chosen by the last GetCountupDuration
        /// call. If that call never happened, the index is 0 and the lookup reads position -1.
        /// </summary>
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            if (pSample_Bangups[iBangupIndex-1] != null)
            {
                return pSample_Bangups[iBangupIndex-1];
            }
            else
            {
                return null;
            }
        }

        public void SetBangups(PhantomSample[] pBangUps)
        {
            pSample_Bangups = pBangUps;
        }

        public void SetStingers(PhantomSample[] pStingers)
        {
            pSample_Stingers = pStingers;
        }

        /// <summary>
        /// A null argument leaves the stored sample unchanged, so one sound can be replaced without
        /// the other.
        /// </summary>
        public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pBells)
        {
            if (pBigWin != null)
            {
                pSample_BigWin = pBigWin;
            }

            if (pBells != null)
            {
                pSample_Bells = pBells;
            }
        }

        /// <summary>
        /// Worked example: a win of 500 at 5 per line gives a payback of 100, which is above 97, so
        /// the index is 8. If the bet is 90 and the total max bet is 100, then 90 is more than
        /// 66.67, the index becomes 9, and the duration is 3500.
        /// </summary>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            float time = 0.0f;
            // Integer division, so any remainder is dropped. A bet per line of zero would throw.
            long payback = totalWinAmount / GetBetPerLine();

            iBangupIndex = 0;
            // The checks run from the highest threshold down, so the first payback that passes
            // sets the index. A payback of 9 or less falls through to index 1.
            if (payback > 10000000)
            {
                iBangupIndex = 19;
            }
            else if (payback > 1500)
            {
                iBangupIndex = 18;
            }
            else if (payback > 1250)
            {
                iBangupIndex = 17;
            }
            else if (payback > 1000)
            {
                iBangupIndex = 16;
            }
            else if (payback > 800)
            {
                iBangupIndex = 15;
            }
            else if (payback > 520)
            {
                iBangupIndex = 14;
            }
            else if (payback > 281)
            {
                iBangupIndex = 13;
            }
            else if (payback > 241)
            {
                iBangupIndex = 12;
            }
            else if (payback > 201)
            {
                iBangupIndex = 11;
            }
            else if (payback > 161)
            {
                iBangupIndex = 10;
            }
            else if (payback > 129)
            {
                iBangupIndex = 9;
            }
            else if (payback > 97)
            {
                iBangupIndex = 8;
            }
            else if (payback > 65)
            {
                iBangupIndex = 7;
            }
            else if (payback > 41)
            {
                iBangupIndex = 6;
            }
            else if (payback > 33)
            {
                iBangupIndex = 5;
            }
            else if (payback > 25)
            {
                iBangupIndex = 4;
            }
            else if (payback > 17)
            {
                iBangupIndex = 3;
            }
            else if (payback > 9)
            {
                iBangupIndex = 2;
            }
            else
            {
                iBangupIndex = 1;
            }

            //adjust for multiple coins per line, add 1 if max, -1 if min
            if (betAmount > ( (float)GetTotalMaxBet()) * 2.0f / 3.0f)
            {
                // This can push 19 to 20. The clamp below brings it back to 19.
                iBangupIndex += 1;     //we're betting max
            }
            else if (betAmount < ( (float)GetTotalMaxBet()) * 1.0f / 3.0f)
            {
                // This can drop index 1 to 0. The clamp below brings it back to 1.
                iBangupIndex -= 1;
            }

            //clamp the bangup index
            if (iBangupIndex <= 0)
            {
                iBangupIndex = 1;
            }
            else if (iBangupIndex > 19)
            {
                iBangupIndex = 19;
            }

            //choose appropriate count up time based upon the bangup index.
            switch (iBangupIndex)
            {
                // Indices 1 and 2, and any value the clamp could not produce, all give a duration
                // of zero.
                case 1:
                default:
                    time = 0.0f;
                    break;

                case 2:
                    time = 0.0f;
                    break;

                case 3:
                    time = 450.0f;
                    break;

                case 4:
                    time = 900.0f;
                    break;

                case 5:
                    time = 1200.0f;
                    break;

                case 6:
                    time = 1500.0f;
                    break;

                case 7:
                    time = 2400.0f;
                    break;

                case 8:
                    time = 2800.0f;
                    break;

                case 9:
                    time = 3500.0f;
                    break;

                case 10:
                    time = 3700.0f;
                    break;

                case 11:
                    time = 5400.0f;
                    break;

                case 12:
                    time = 6800.0f;
                    break;

                case 13:
                    time = 9800.0f;
                    break;

                case 14:
                    time = 15500.0f;
                    break;

                case 15:
                    time = 22250.0f;
                    break;

                case 16:
                    time = 28000.0f;
                    break;

                case 17:
                    time = 34000.0f;
                    break;

                case 18:
                    time = 39500.0f;
                    break;

                case 19:
                    time = 48000.0f;
                    break;
            }

            // Stored in the base class field as well as returned.
            fCurrentCountUpDuration = time;
            return fCurrentCountUpDuration;
        }

        /// <summary>
        /// The base stop runs first. One timestamp is then used for both queued fades.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();

            float time = PhantomUtil.PhantomGetTimeMS();

            //stop the bangups currently playing
            if (iBangupIndex > 0)
            {
                // For the four lowest bangups, the sample is stopped and its stinger played only
                // once it has reached position 1000. A shorter play is left running with no
                // stinger.
                if (iBangupIndex <= 4)
                {
                    if (pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying())
                    {
                        if (pSample_Bangups[iBangupIndex - 1].GetCurrentPosMS() >= 1000.0f)
                        {
                            pSample_Bangups[iBangupIndex - 1].Stop();
                            if (pSample_Stingers[iBangupIndex-1] != null)
                            {
                                 pSample_Stingers[iBangupIndex-1].Play();
                            }
                        }
                    }
                }
                else
                {
                    // From index 5 up, a playing bangup is stopped at once and the stinger at the
                    // same index is played.
                    if (pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying())
                    {
                        pSample_Bangups[iBangupIndex - 1].Stop();
                        if (pSample_Stingers[iBangupIndex-1] != null)
                        {
                            pSample_Stingers[iBangupIndex-1].Play();
                        }
                    }
                }
            }

            //stop the bigwin sounds
            if (pSample_BigWin != null )
            {
                // A sound that is not playing gets no fade. Each playing sound fades out over 150
                // starting now.
                if (pSample_BigWin.IsPlaying())       
                {
                    pSprite_Timer.QueueFadeOutSound( time, 150.0f, pSample_BigWin, false );
                }
            }

            if ( pSample_Bells != null )
            {
                if ( pSample_Bells.IsPlaying() ) 
                {
                    pSprite_Timer.QueueFadeOutSound( time, 150.0f, pSample_Bells, false );    
                }
            }
        }

        /// <summary>
        /// The flag is only passed on to the base class.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            base.PlayPayingOutSound(m_bDoingFreeSpins);

            float time = PhantomUtil.PhantomGetTimeMS();

            // The layering happens only for a level whose main-area sprite entry is set.
            if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
            {
                // The celebration sample is faded out with zero duration and faded back in over
                // 8000 at the same timestamp, while the big-win sound starts.
                pSprite_Timer.QueueFadeOutSound(time, 0.0f, GetCelebrationSample(iCurrentCelebrationLevel), false);

                pSprite_Timer.QueuePlaySound(time, pSample_BigWin, false);
                pSprite_Timer.QueueFadeInSound(time, 8000.0f, GetCelebrationSample(iCurrentCelebrationLevel), false, 100);

                // The bells are queued 500 after the other sounds.
                time += 500.0f;     // starts after big win sound
                pSprite_Timer.QueuePlaySound(time, pSample_Bells, false);
            }
        }
    }
}
