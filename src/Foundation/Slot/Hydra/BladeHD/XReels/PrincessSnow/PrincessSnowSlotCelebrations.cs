/*
 * Tunes win celebrations with a table of win multiples and matching count-up durations. The win
 * divided by the total bet picks a row, and that row selects the count-up length, the bang-up
 * sample and its stinger. It also drives the free-game music through its own sprite. The music is
 * lowered when a celebration above row 1 starts during free spins and brought back when
 * celebrations stop. InitFreeGameMusic replaces the placeholder sample created in the constructor,
 * which the music methods use otherwise.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Object = UnityEngine.Object;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels.PrincessSnow
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    internal class PrincessSnowSlotCelebrations : HydraBladeSlotCelebrationsHD
    {
        /// <summary>
        /// Its action queue runs the music fades, which is why Update advances it every frame.
        /// </summary>
        private PhantomSprite  pSprite_FreeGameMusic;
        private PhantomSample pSample_FreeGameMusic; //Sample

        public PrincessSnowSlotCelebrations(bool showingCash, bool countupFreeSpinsInstantly)
            : base(showingCash, countupFreeSpinsInstantly)
        {
            pSprite_FreeGameMusic = new PhantomSprite();
            pSample_FreeGameMusic = new PhantomSample();
        }

        protected override void InitVariables()
        {
            base.InitVariables();

            // Index-aligned with iWinAmounts. Row i is used when the win multiple is at least
            // iWinAmounts[i] and below the next entry.
            this.fCountupDurations = new float[]
            {
            1550f,  // 1x      - None
            2254f,  // 2x      - None
            3192f,  // 3x      - MIN 
            4396f,  // 4x      - MIN 
            4933f,  // 5x      - MIN
            5604f,  // 6x      - MIN
            6542f,  // 7x      - MIN
            7611f,  // 8x      - MIN
            8954f,  // 9x      - MIN
            9754f,  // 10x     - MIN
            11569f, // 12x     - MIN
            14407f, // 15x     - MIN
            16301f, // 20x     - MIN
            18683f, // 30x     - MIN
            28510f, // 40x     - MAX 
            30716f, // 50x     - MAX 
            39409f, // 75x     - MAX 
            41182f, // 100x    - MAX 
            46182f, // 150x    - MAX 
            55728f, // 200x    - MAX 
            77967f, // 300x    - MAX
            };

            // Must stay ascending and start at 0, because GetCountupDuration scans down from the
            // end and stops at the first entry that is not above the multiple.
            this.iWinAmounts = new int[]
            {
                0,      //1x
                2,      //2x
                3,      //3x
                4,      //4x
                5,      //5x
                6,      //6x
                7,      //7x
                8,      //8x
                9,      //9x
                10,     //10x
                12,     //12x
                15,     //15x
                20,     //20x
                30,     //30x
                40,     //40x
                50,     //50x
                75,     //75x
                100,    //100x
                150,    //150x
                200,    //200x
                300,    //300x
            };
        }

        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            // A base result of zero or less means no count-up and is returned unchanged.
            float fCurrentDuration = base.GetCountupDuration(betAmount, totalWinAmount);

            // Integer division drops the remainder; for example, a 2500 win on a 100 total bet
            // gives 25.
            long m_iWinMultiplier = totalWinAmount / this.GetTotalBetAmount();

            if (fCurrentDuration <= 0)
            {
                return fCurrentDuration;
            }

            // A multiple of 25 steps down past 300 through 30 and stops at 20, which is index 12,
            // giving 16301. A multiple of 1 stops at index 0.
            iBangupIndex = iWinAmounts.Length - 1;
            while (m_iWinMultiplier < iWinAmounts[iBangupIndex])
            {
                iBangupIndex--;
            }

            fCurrentDuration = fCountupDurations[iBangupIndex];

            // The same duration is stored as the pause before elevating and as the current
            // count-up duration.
            fBigWinPauseBeforeElevatingTime = fCurrentDuration;
            fCurrentCountUpDuration = fBigWinPauseBeforeElevatingTime;

            return fCurrentCountUpDuration;
        }

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            PhantomSample celebrationSample = null;

            // A row outside the sample array gives null, so no celebration sample plays.
            if (iBangupIndex >= 0 && iBangupIndex < pSample_Bangups.Length)
            {
                celebrationSample = pSample_Bangups[iBangupIndex];
            }

            return celebrationSample;
        }

        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();

            // If the bang-up is still playing, it is cut short and the stinger of the same row
            // plays. Otherwise any pending timer actions are cleared.
            if (iBangupIndex >= 0 && iBangupIndex < pSample_Bangups.Length && pSample_Bangups[iBangupIndex] != null)
            {
                if (pSample_Bangups[iBangupIndex].IsPlaying())
                {
                    pSample_Bangups[iBangupIndex].Stop();

                    if (pSample_Stingers[iBangupIndex] != null)
                    {
                        pSample_Stingers[iBangupIndex].Play();
                    }
                }
                else if (!pSprite_Timer.ActionsComplete())
                {
                    pSprite_Timer.ClearActionsQueue();
                }
            }
        }

        public virtual void DoFreeSpinPreCountUp(long i64Offset, long totalBet, float fWhen)
        {
            // The offset count-up starts first; celebrations run on top of it only if they are
            // enabled.
            DoSpoofFreeSpinOffsetCountup(i64Offset, totalBet, fWhen);

            if ( GetShowCelebrations() )
            {
                HandleMainAreaCelebrations();
                HandleWinMeterCelebrations();
            }
        }

        public override void Update()
        {
            base.Update();

            pSprite_FreeGameMusic.Update();

            // If we are in ShowAsCash mode at the end of a free spin stage, we start counting up the win amount right away,
            // so we need to stop the celebrations for the pre-offset counting up as it is obnoxious
            if ( this.IsSpoofingFreeSpinOffsetCountup() && !this.IsWinAmountAdjusting() && GetShowCelebrations() )
            {
                StopCelebrations();
            }
        }

        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();

            // Rows 0 and 1 (multiples below 3) leave the music alone; higher rows fade it out over
            // 750.
            if(m_bDoingFreeSpins && iBangupIndex > 1)
            {
                //lower music volume
                this.SetToVolumeFreeGameMusic(0, 750f, false);
            }
        }

        public override void StopCelebrations()
        {
            base.StopCelebrations();
        
            // Uses the same condition as HandleMainAreaCelebrations, so the music is only brought
            // back after a row that lowered it.
            if (m_bDoingFreeSpins && iBangupIndex > 1)
            {
                //Resume music volume
                this.SetToVolumeFreeGameMusic(100, 1200f, true);
            }
        }

        public void InitFreeGameMusic(PhantomSample pSample_FGMusic)
        {
            pSample_FreeGameMusic = pSample_FGMusic;
        }

        public void SetToVolumeFreeGameMusic(int iVolume, float fFadeDuration, bool bShouldFadeIn)
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS();

            if (pSample_FreeGameMusic != null)
            {
                // A fade-in goes to iVolume; a fade-out does not use iVolume.
                if (bShouldFadeIn)
                {
                    pSprite_FreeGameMusic.QueueFadeInSound(currentTime, fFadeDuration, pSample_FreeGameMusic, true, iVolume);
                }
                else
                {
                    pSprite_FreeGameMusic.QueueFadeOutSound(currentTime, fFadeDuration, pSample_FreeGameMusic, true);
                }
            }
        }

        public void StartFreeGameMusic(float fDelay, float fFadeDuration)
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS();
            if (pSample_FreeGameMusic != null)
            {
                // The fade-in to full volume is scheduled fDelay after now.
                pSprite_FreeGameMusic.QueueFadeInSound(currentTime + fDelay, fFadeDuration, pSample_FreeGameMusic, true, 100);
            }
        }

        public void StopFreeGameMusic(float fadeOutDuration)
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS();
            if (pSample_FreeGameMusic != null)
            {
                // Passes false as the last argument, where the volume dip in
                // SetToVolumeFreeGameMusic passes true.
                pSprite_FreeGameMusic.QueueFadeOutSound(currentTime, fadeOutDuration, pSample_FreeGameMusic, false);
            }
        }
    }
}
