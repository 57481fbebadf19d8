/*
 * Picks a bangup level from the total win measured against the total bet, turns that level into a
 * count-up duration, and plays and stops the matching sounds. GetCountupDuration stores the level
 * in iBangupSampleIndex, and PlayPayingOutSound, StopCreditCounterLoop and StopBigWinSample all
 * read it, so it must run first for each win. The bangup, big-win, alarm and stop sounds start as
 * empty samples and are replaced through the public setters.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
{
    class BlackWhiteDoubleJackpotHDCelebrations : HydraSlotCelebrations
    {
        private float _fCountUpDuration;

        protected PhantomSample pSample_Bangup = new PhantomSample();
        protected PhantomSample pSample_StopSound = new PhantomSample();
        protected PhantomSample pSample_Alarm = new PhantomSample();
        protected PhantomSample pSample_BigWinBangup = new PhantomSample();

        public BlackWhiteDoubleJackpotHDCelebrations(bool bShowingCash) : base(bShowingCash)
        {
        }

        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            // Quotient of the total win over GetTotalBetAmount(); for example a win of 500 on a
            // bet of 25 gives 20, so Bangup06 and a duration of 2000.
            float fWinMultiplier = totalWinAmount / GetTotalBetAmount();
            // Checked from the highest threshold down, so the first match wins; anything below 1
            // falls through to Bangup01.
            if (fWinMultiplier >= 2004)
            {
                iBangupSampleIndex = (int)EBWBangupSample.Bangup08_DualAudioJackpot;
            }
            else if (fWinMultiplier >= 40)
            {
                iBangupSampleIndex = (int)EBWBangupSample.Bangup07;
            }
            else if (fWinMultiplier >= 20)
            {
                iBangupSampleIndex = (int)EBWBangupSample.Bangup06;
            }
            else if (fWinMultiplier >= 8)
            {
                iBangupSampleIndex = (int)EBWBangupSample.Bangup05;
            }
            else if (fWinMultiplier >= 4)
            {
                iBangupSampleIndex = (int)EBWBangupSample.Bangup04;
            }
            else if (fWinMultiplier >= 2)
            {
                iBangupSampleIndex = (int)EBWBangupSample.Bangup03;
            }
            else if (fWinMultiplier >= 1)
            {
                iBangupSampleIndex = (int)EBWBangupSample.Bangup02;
            }
            else
            {
                iBangupSampleIndex = (int)EBWBangupSample.Bangup01;
            }

            // Bangup01, and any index not listed, gives no count-up time at all.
            switch (iBangupSampleIndex)
            {
                case (int)EBWBangupSample.Bangup01:
                default:// no big win
                    _fCountUpDuration = 0;
                    break;
                case (int)EBWBangupSample.Bangup02:
                    _fCountUpDuration = 250;
                    break;
                case (int)EBWBangupSample.Bangup03:
                    _fCountUpDuration = 500;
                    break;
                case (int)EBWBangupSample.Bangup04:
                    _fCountUpDuration = 1000;
                    break;
                case (int)EBWBangupSample.Bangup05:
                    _fCountUpDuration = 1500;
                    break;
                case (int)EBWBangupSample.Bangup06:
                    _fCountUpDuration = 2000;
                    break;
                case (int)EBWBangupSample.Bangup07:
                    _fCountUpDuration = 2500;
                    break;
                case (int)EBWBangupSample.Bangup08_DualAudioJackpot:
                    _fCountUpDuration = 39342;
                    break;
            }
            return _fCountUpDuration;
        }

        protected override bool IsCounterLoop(int celebrationLevel)
        {
            // The credit counter never loops, whatever the level.
            return false;
        }

        protected override void InitThresholdLevels()
        {
            fThresholds[1] = 20;
            fThresholds[2] = 30000000000;
        }

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // Every level at or above Bangup08_DualAudioJackpot uses the big-win sample; all lower
            // levels share the regular bangup.
            if (iCelebrationLevel >= (int)EBWBangupSample.Bangup08_DualAudioJackpot)
            {
                return pSample_BigWinBangup;
            }
            return pSample_Bangup;
        }

        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            if (iBangupSampleIndex >= (int)EBWBangupSample.Bangup08_DualAudioJackpot)
            {
                // At the jackpot level the alarm plays together with the big-win bangup.
                pSample_Alarm.Play();
                pSample_BigWinBangup.Play();
			}
            else
            {
                pSample_Bangup.Play();
            }
        }

        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();

            // An index of 0 or less skips the stop logic, so no stop sound plays.
            if (iBangupSampleIndex > 0)
            {
                // GetCelebrationSample picks the same sample that PlayPayingOutSound started, so
                // the stop acts on the sound that is actually playing.
                PhantomSample pBangupSound = GetCelebrationSample(iBangupSampleIndex);
                if (pBangupSound.IsPlaying())
                {
                    pBangupSound.Stop();
                    // The alarm is stopped only here, and only when the bangup was still playing.
                    if (pSample_Alarm.IsPlaying())
                    {
                        pSample_Alarm.Stop();
                    }
                    // The stop sound plays only when the bangup was cut off while still playing.
                    pSample_StopSound.Play();
                }
            }
        }

        public void SetStopBangup(PhantomSample pStopSound)
        {
            pSample_StopSound = pStopSound;
        }

        public void SetBangupSample(PhantomSample pSample)
        {
            pSample_Bangup = pSample;
            // Injected bangups play at full volume, while the alarm set below is kept at 15.
            pSample_Bangup.SetVolume(100.0f);
        }

        public void SetBigWinSample(PhantomSample pSample_BWBangup)
        {
            pSample_BigWinBangup = pSample_BWBangup;
            pSample_BigWinBangup.SetVolume(100.0f);
        }

        public void SetAlarmSound(PhantomSample pAlarm)
        {
            pSample_Alarm = pAlarm;
            pSample_Alarm.SetVolume(15.0f);
        }

        /// <summary>
        /// Leaves the regular bangup untouched; it acts only at the jackpot level.
        /// </summary>
        public void StopBigWinSample()
        {
            if (iBangupSampleIndex >= (int)EBWBangupSample.Bangup08_DualAudioJackpot)
            {
                pSample_BigWinBangup.Stop();
            }
        }

    };//end of BlackWhiteDoubleJackpotHDCelebrations
}
