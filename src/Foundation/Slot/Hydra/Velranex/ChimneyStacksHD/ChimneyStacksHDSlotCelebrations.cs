/*
 * Adds a big-win hat composition to the base slot celebrations. The hat fades in and plays when
 * the celebration reaches level 2 or 3, then fades out, and it is updated and drawn alongside the
 * base main-area celebration. SetBigWinAnimation must run before a level 2 or 3 celebration or
 * FadeHat, since those use the sprite without a null check.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
    using RENNOTIA.Commons;

    class ChimneyStacksHDSlotCelebrations : HydraSlotCelebrations
    {
        PhantomSprite pSprite_BigWinHat;
        /// <summary>
        /// Limits the hat to one showing; nothing in this class sets it back to false.
        /// </summary>
        public bool bIsHatPlayed = false;

        public ChimneyStacksHDSlotCelebrations(bool _bShowAsCash)
            : base(_bShowAsCash)
        {
        }

        public void SetBigWinAnimation(AnimatingAEComposition animationAeComp)
        {
            this.pSprite_BigWinHat = PhantomSpriteFactory.CreateAnimatingAECompSprite(animationAeComp, new PhantomPoint(.5f, .5f), 0);
        }

        protected override void HandleMainAreaParticles()
        {
            base.HandleMainAreaParticles();

            if (this.iCurrentCelebrationLevel == 2 || this.iCurrentCelebrationLevel == 3)
            {
                if (!bIsHatPlayed)
                {
                    float _mBasicTime = PhantomUtil.PhantomGetTimeMS();
                    pSprite_BigWinHat.QueueFade(_mBasicTime, 0, 1, 250);
                    pSprite_BigWinHat.QueueStartAnimation(_mBasicTime);

                    // The fade-out is queued to start one composition duration after the fade-in
                    // starts, so a duration of 3000 at start time t fades out from t + 3000 over
                    // 250.
                    _mBasicTime += pSprite_BigWinHat.GetAEComp().GetAnimationDuration();
                    pSprite_BigWinHat.QueueFade(_mBasicTime, 1, 0, 250);

                    bIsHatPlayed = true;
                }
            }
        }

        public override void Update()
        {
            base.Update();

            if (this.pSprite_BigWinHat != null) { this.pSprite_BigWinHat.Update(); }
        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();
            if (this.pSprite_BigWinHat != null) { this.pSprite_BigWinHat.Draw(); }
        }

        public void FadeHat(float fTime)
        {
            this.pSprite_BigWinHat.QueueStopAnimation(50);
            this.pSprite_BigWinHat.ClearActionsQueue();

            // Runs after the queue is cleared, so this fade to 0 over 50, starting at fTime from
            // the current opacity, takes the place of any fade queued by HandleMainAreaParticles.
            this.pSprite_BigWinHat.QueueFadeFromCurrent(fTime, 0, 50);
        }
    }
}
