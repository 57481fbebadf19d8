/*
 * Extends the slot celebrations with control of a free-spins intro track and of the free-spins
 * music volume. Update first advances a private sprite used as a sound queue, then steps any
 * intro-music fade, writes fFreeSpinsMusicVolume to the free-spins music and finally runs the base
 * update. The countup and paying-out hooks drop that volume to 1 during free spins, and
 * StopCreditCounterLoop puts it back to 100. StopFreeSpinMusic clears the sound queue and fades
 * the intro out.
 */
using Unity.IL2CPP.CompilerServices;



namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.Montezuma
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MontezumaCelebrations : HydraBladeSlotCelebrationsHD     	
    {
        /// <summary>
        /// Null until SetFreeSpinsIntroMusic is called; every use below checks for null first.
        /// </summary>
        protected PhantomSample pSample_FreeSpinsIntroMusic;

        //Temporary Sound Controller

        protected PhantomSprite soundTimer = new PhantomSprite();

        //For a bug whereby jumping from song to song, using the credit counter causes the jump sting to be heard.
        protected float fFreeSpinsMusicVolume = 100.0f;
        


        public MontezumaCelebrations(bool showingCash, bool countupFreeSpinsInstantly)
            : base(showingCash, countupFreeSpinsInstantly)
        {
            // Nothing here
        }
        public virtual void SetFreeSpinsIntroMusic(PhantomSample pSample_FreeSpinsIntroMusic) {
            this.pSample_FreeSpinsIntroMusic = pSample_FreeSpinsIntroMusic;
        }
        

        /// <summary>
        /// Does nothing without free-spins music or when it already plays on channel 0; otherwise a
        /// stop and then a play are both queued for fTime on the sound queue.
        /// </summary>
        public virtual void QueueStartFreeSpinMusic(float fTime) {
            if (this.pSample_FreeSpinsMusic != null && !this.pSample_FreeSpinsMusic.IsPlaying(0)) {
                
                this.pSample_FreeSpinsMusic.SetSampleType(SampleType.FREE_SPINS);
                
                soundTimer.QueueStopSound(fTime, this.pSample_FreeSpinsMusic);
                soundTimer.QueuePlaySound(fTime, this.pSample_FreeSpinsMusic, true);
            }

        }
        public override void Update()
        {
            // Advanced before anything else so queued stops and plays are processed ahead of the
            // volume write below.
            soundTimer.Update();
            if (this.pSprite_FreeSpinCounterController != null || this.pSprite_FreeSpinMusicController != null) {

                UpdateFreeSpinIntroMusicVolume();
            }

            // Written every frame, so a volume set by the countup or payout hooks holds until
            // StopCreditCounterLoop sets it back.
            this.pSample_FreeSpinsMusic.SetVolume(this.fFreeSpinsMusicVolume);

            base.Update();
            

        }

        protected void UpdateFreeSpinIntroMusicVolume() {

            float fBaseVolume = 0;

            if (bFadingFSMusic) {

                if (pSprite_FreeSpinMusicController != null && !pSprite_FreeSpinMusicController.ActionsComplete()) {
                    // Maps the controller's fade level onto the 0 to 100 volume scale, e.g. 0.4
                    // gives 40; only negative results are clamped.
                    fBaseVolume = (pSprite_FreeSpinMusicController.GetFadeLevel() * 100);

                    if (fBaseVolume < 0) {
                        fBaseVolume = 0;
                    }
                    if (pSample_FreeSpinsIntroMusic != null) {
                        pSample_FreeSpinsIntroMusic.SetVolume(fBaseVolume);
                    }

                } else {

                    // Reached once the controller is null or finished; clearing the flag means the
                    // final volume is set only once.
                    bFadingFSMusic = false;
                    if (pSample_FreeSpinsIntroMusic != null) {
                        pSample_FreeSpinsIntroMusic.SetVolume(fFinalFreeSpinVolume);
                    }
                }
            }
        }



        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            //Force the volume to 1 if the free spins music is playing
            if (this.m_bDoingFreeSpins && this.pSample_FreeSpinsIntroMusic != null)
            {
                this.pSample_FreeSpinsIntroMusic.SetVolume(1.0f);
                this.fFreeSpinsMusicVolume = 1.0f;

            }

            
            return base.GetCountupDuration(betAmount, totalWinAmount);
        }

        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();

            //Restore the volume to 100 if the free spins music is playing
            if (this.m_bDoingFreeSpins && this.pSample_FreeSpinsIntroMusic != null)
            {
                this.pSample_FreeSpinsIntroMusic.SetVolume(100.0f);
                this.fFreeSpinsMusicVolume = 100.0f;

            }


        }

        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            
            //Force the volume to 1 if the free spins music is playing
            if (m_bDoingFreeSpins && this.pSample_FreeSpinsIntroMusic != null)
            {
                this.pSample_FreeSpinsIntroMusic.SetVolume(1.0f);
                this.fFreeSpinsMusicVolume = 1.0f;

            }
            
            
            base.PlayPayingOutSound(m_bDoingFreeSpins);

        }

        public override void StopFreeSpinMusic(float fadeOutDuration)
        {

            base.StopFreeSpinMusic(fadeOutDuration);

            // Clearing the queue keeps a start queued by QueueStartFreeSpinMusic from firing after
            // the music has been stopped.
            this.soundTimer.ClearActionsQueue();

            if (this.pSample_FreeSpinsIntroMusic != null && this.pSample_FreeSpinsIntroMusic.IsPlaying(0))
            {
                this.pSample_FreeSpinsIntroMusic.SetFadeOut(fadeOutDuration, 100.0f, (byte)FadeType.LINEAR_FADE);
            }

            
        }

    }
}
