/*
 * Builds and runs this game's big-win celebration: a looping shine composition, an intro
 * composition that carries the win tally text and a particle layer, and a second composition with
 * red and blue particles. When the celebration level is at least 1, HandleMainAreaTextures
 * schedules these with fixed delays, plays the start and bangup sounds and mutes free-spins music.
 * A timer sprite's queued actions gate how often the per-level award sprite restarts.
 * StopMainAreaCelebrations halts everything, fades the intro out, plays the snap sound and brings
 * free-spins audio back, while bIsCelebration limits tally refreshes to the time in between.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondsOfTheSea
{
    public class DiamondsOfTheSeaCelebrations : HydraSlotCelebrations
    {
        /// <summary>
        /// Intro composition; the constructor places tallyFont and pSprite_bigWinParticle on two of
        /// its layers.
        /// </summary>
        PhantomSprite pSprite_aeBigWin;
        PhantomSprite pSprite_aeBigWinParticles;
        PhantomSprite pSprite_particleBigWinRed;
        PhantomSprite pSprite_particleBigWinBlue;
        PhantomSprite pSprite_bigWinParticle;
        PhantomSample pSample_BigWin_Start;
        PhantomSample pSample_BigWin_Bangup;
        PhantomSample pSample_BigWin_Snap;


        /// <summary>
        /// Used only to queue sound play and stop actions, and updated every frame in Update.
        /// </summary>
        PhantomSprite pSpriteSample;
        /// <summary>
        /// Draws nothing; its queued dummy actions act as a timer, and ActionsComplete on it
        /// decides when the award sprite may start again.
        /// </summary>
        PhantomSprite dummyTimerSprite;
        PhantomSprite coinGemSoundSprite;
        PhantomSprite pSprite_aeCompBigWinShine;

        PhantomSprite tallyFont;
        PhantomPoint pMidPoint;
        /// <summary>
        /// Milliseconds between restarts of the award sprite once the intro timer has run out.
        /// </summary>
        private const float particleSprayAnimationDuration = 3200.0f;

        /// <summary>
        /// Set true at the end of StopMainAreaCelebrations and set false at the start of each
        /// HandleMainAreaParticles call.
        /// </summary>
        private bool bHasStopCelebrations;
        /// <summary>
        /// True from a level 1 or higher start in HandleMainAreaTextures until
        /// StopMainAreaCelebrations; UpdateWinAmount refreshes the tally text only while it is set.
        /// </summary>
        private bool bIsCelebration;
        /// <summary>
        /// -1 until InitializeTimer returns an ID; the same ID is then reused for every
        /// StartFSMusic timer.
        /// </summary>
        int _iStartFreeSpinMusicTimerID = -1;
        private bool _bShowAsCash;

        public DiamondsOfTheSeaCelebrations(bool bShowAsCash, DiamondsOfTheSeaAssetMap assetMapDiamondsOfTheSea)
            : base(bShowAsCash)
        {
            _bShowAsCash = bShowAsCash;

            pSprite_aeBigWin = new PhantomSprite();
            pSprite_aeBigWinParticles = new PhantomSprite();
            pSprite_particleBigWinRed = new PhantomSprite();
            pSprite_particleBigWinBlue = new PhantomSprite();


            pSprite_bigWinParticle = new PhantomSprite();
            pSample_BigWin_Start = new PhantomSample();
            pSample_BigWin_Bangup = new PhantomSample();
            pSample_BigWin_Snap = new PhantomSample();

            pSpriteSample = new PhantomSprite();
            dummyTimerSprite = new PhantomSprite();
            coinGemSoundSprite = new PhantomSprite();
            pSprite_aeCompBigWinShine = new PhantomSprite();
            tallyFont = new PhantomSprite();

            // Centre anchor passed to every sprite built by the factory below.
            pMidPoint = new PhantomPoint(0.5f, 0.5f);

            // Freespin Music Timer
            _iStartFreeSpinMusicTimerID = HydraTime.InitializeTimer(_iStartFreeSpinMusicTimerID, null);

            pSample_BigWin_Start = assetMapDiamondsOfTheSea.pSample_BigWin_Start;
            pSample_BigWin_Bangup = assetMapDiamondsOfTheSea.pSample_BigWin_Bangup;
            pSample_BigWin_Snap = assetMapDiamondsOfTheSea.pSample_BigWin_Snap;

            // Created with empty text; GetTotalBigWinAmount fills it in later.
            tallyFont.CreateFromText(string.Empty, assetMapDiamondsOfTheSea.pCreditsFont);
            pSprite_aeCompBigWinShine = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapDiamondsOfTheSea.ae_BigWinShine, pMidPoint, 1.0f);
            pSprite_aeCompBigWinShine.GetAEComp().SetLoopFlag(true, -1);

            pSprite_aeBigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapDiamondsOfTheSea.ae_BigWinIntro, pMidPoint, 1.0f);
            // tallyFont has no Draw call of its own in this class; it shows only through this
            // intro layer.
            pSprite_aeBigWin.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapDiamondsOfTheSea.attachLayerBigWinIntroFont, tallyFont, false);

            pSprite_bigWinParticle = PhantomSpriteFactory.CreateParticleSprite(assetMapDiamondsOfTheSea.particle_BigWin, pMidPoint, 1.0f, true, true);
            pSprite_aeBigWin.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapDiamondsOfTheSea.attachLayerBigWinIntroParticle, pSprite_bigWinParticle, false);

            // The tally and particle layers attached above animate together with the intro.
            pSprite_aeBigWin.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            pSprite_particleBigWinRed = PhantomSpriteFactory.CreateParticleSprite(assetMapDiamondsOfTheSea.particle_BigWinRedParticle, pMidPoint, 1.0f, true, true);
            pSprite_particleBigWinBlue = PhantomSpriteFactory.CreateParticleSprite(assetMapDiamondsOfTheSea.particle_BigWinBlueParticle, pMidPoint, 1.0f, true, true);

            pSprite_aeBigWinParticles = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapDiamondsOfTheSea.ae_BigWinParticles, pMidPoint, 1.0f);
            pSprite_aeBigWinParticles.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapDiamondsOfTheSea.attachLayerBigWinRedParticle, pSprite_particleBigWinRed, false);
            pSprite_aeBigWinParticles.GetAEComp().ReplaceLayerWithPhantomSprite(assetMapDiamondsOfTheSea.attachLayerBigWinBlueParticle, pSprite_particleBigWinBlue, false);
            pSprite_aeBigWinParticles.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
        }

        /// <summary>
        /// Every sprite and composition must be updated here, or its queued sounds, fades and
        /// animations would not advance.
        /// </summary>
        public override void Update()
        {
            base.Update();

            pSpriteSample.Update();
            dummyTimerSprite.Update();
            coinGemSoundSprite.Update();

            pSprite_aeBigWinParticles.Update();
            pSprite_aeCompBigWinShine.Update();
            pSprite_aeBigWin.Update();

            tallyFont.Update();
        }


        protected override void HandleMainAreaTextures()
        {
            base.HandleMainAreaTextures();

            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Timeline from fTime: the start sound plays at once, the intro and particle
            // compositions start at +1500 ms, the shine starts at +2700 ms, and the bangup plays
            // at half the intro's duration. With a 4000 ms intro, the bangup plays at +2000 ms,
            // counted from fTime and not from the 1500 ms intro start.
            if (iCurrentCelebrationLevel >= 1)
            {
                bIsCelebration = true;
                float sampleLength = pSample_BigWin_Start.GetSampleLength();

                tallyFont.SetFadeLevel(1.0f);

                pSprite_aeBigWin.SetFadeLevel(1.0f);
                pSprite_aeBigWin.QueueStartAnimation(fTime + 1500);
                pSprite_aeBigWinParticles.SetFadeLevel(1.0f);
                pSprite_aeBigWinParticles.QueueStartAnimation(fTime + 1500);
                pSprite_aeCompBigWinShine.QueueStartAnimation(fTime + 2700);

                pSpriteSample.QueuePlaySound(fTime, pSample_BigWin_Start);
                pSpriteSample.QueuePlaySound(fTime + pSprite_aeBigWin.GetAEComp().GetAnimationDuration() / 2f, pSample_BigWin_Bangup, true);

                // Stops the base class's bangup sample and stinger at the current time, so only
                // this class's bangup queued above is left.
                KillBangup();

                // Runs the timer for the full intro length, so the award sprite restart checks
                // wait until the intro is over.
                dummyTimerSprite.QueueDummyAction(fTime, pSprite_aeBigWin.GetAnimatingComposition().GetAnimationDuration());

                // Big win animation, halt rollup music
                if (m_bDoingFreeSpins)
                {
                    // Music and the spin counter are silenced at once, and the timer brings the
                    // music back after the start sample's length in milliseconds.
                    StopFSMusic(0);
                    HydraTime.StartTimer(sampleLength, false, _iStartFreeSpinMusicTimerID, StartFSMusic);
                }
            }
        }

        /// <summary>
        /// Play the paying out sound only when there is no celebration.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            // A celebration supplies its own sounds, so the base paying-out sound plays only at
            // level 0.
            if (GetCurrentCelebrationLevel() == 0)
                base.PlayPayingOutSound(m_bDoingFreeSpins);
        }

        protected override void HandleMainAreaParticles()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Because the flag is cleared here, the check below depends only on whether the timer
            // sprite has finished.
            bHasStopCelebrations = false;

            if (!bHasStopCelebrations && dummyTimerSprite.ActionsComplete())
            {
                if (iCurrentCelebrationLevel == 1)
                {

                    // The award sprite is picked by celebration level, so the level must be a
                    // valid index into pMainAreaAward_Sprite; each start re-arms the 3200 ms
                    // timer.
                    pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
                    dummyTimerSprite.QueueDummyAction(fTime, particleSprayAnimationDuration);

                }
                else if (iCurrentCelebrationLevel > 1)
                {
                    pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
                    dummyTimerSprite.QueueDummyAction(fTime, particleSprayAnimationDuration);
                }



            }
        }


        /// <summary>
        /// Draw order sets layering: the intro draws first, then the particles, then the shine on
        /// top.
        /// </summary>
        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();

            pSprite_aeBigWin.Draw();
            pSprite_aeBigWinParticles.Draw();
            pSprite_aeCompBigWinShine.Draw();

            // Same restart check as HandleMainAreaParticles, but this method never clears
            // bHasStopCelebrations, so after a stop it depends on the flag having been reset
            // there.
            if (!bHasStopCelebrations && dummyTimerSprite.ActionsComplete())
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();

                if (iCurrentCelebrationLevel == 1)
                {

                    pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
                    dummyTimerSprite.QueueDummyAction(fTime, particleSprayAnimationDuration);

                }
                else if (iCurrentCelebrationLevel > 1)
                {
                    pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
                    dummyTimerSprite.QueueDummyAction(fTime, particleSprayAnimationDuration);
                }

            }

        }

        protected override void StopMainAreaCelebrations()
        {
            base.StopMainAreaCelebrations();

            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Clearing the timer queue makes ActionsComplete pass, so the next restart check can
            // fire straight away.
            dummyTimerSprite.ClearActionsQueue();

            pSprite_aeBigWin.StopAnimation();
            pSprite_aeBigWin.ClearActionsQueue();
            pSprite_aeBigWinParticles.StopAnimation();
            pSprite_aeBigWinParticles.ClearActionsQueue();
            pSprite_aeCompBigWinShine.ClearActionsQueue();
            pSprite_aeCompBigWinShine.StopAnimation();

            // The intro fades to 0 over 500 ms, and the tally below fades at once because its
            // duration is 0.
            pSprite_aeBigWin.QueueFade(fTime, 0.0f, 500);

            // Sets the tally to the current value one last time before it fades out.
            GetTotalBigWinAmount();
            tallyFont.QueueFade(fTime, 0.0f, 0);

            pSpriteSample.ClearActionsQueue();
            pSpriteSample.QueueStopSound(fTime, pSample_BigWin_Start);
            pSpriteSample.QueueStopSound(fTime, pSample_BigWin_Bangup);

            // Loops the counter and sets its volume back to 1 after StopFSMusic set it to 0.
            if (m_bDoingFreeSpins && pSample_FreeSpinsCounter != null)
            {
                pSample_FreeSpinsCounter.Loop();
                pSample_FreeSpinsCounter.SetVolume(1f);
            }


            if (iCurrentCelebrationLevel >= 1)
            {
                pSpriteSample.QueuePlaySound(fTime, pSample_BigWin_Snap);

                // Big win finished, resume free spins music
                if (m_bDoingFreeSpins)
                {
                    // A zero delay on the shared timer ID calls StartFSMusic to restore the music
                    // muted when the celebration began.
                    HydraTime.StartTimer(0.0f, false, _iStartFreeSpinMusicTimerID, StartFSMusic);
                }
            }


            bHasStopCelebrations = true;
            bIsCelebration = false;
        }

        protected override void UpdateWinAmount()
        {
            base.UpdateWinAmount();

            // Refreshes the tally text only while a big win is running, not after it has stopped.
            if (pSprite_aeBigWin != null && bIsCelebration)
            {
                GetTotalBigWinAmount();
            }
        }

        private void GetTotalBigWinAmount()
        {
            // Formats the current value from pennies, passing true for bets per line of 100 or
            // more and the cash-display choice given to the constructor.
            string winAmount = HydraUtil.GetFormattedNumberStringFromPennies(GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, _bShowAsCash);

            tallyFont.SetText(winAmount);
        }

        public void KillBangup()
        {
            if (GetCelebrationSample(iBangupSampleIndex) != null)
            {
                // Uses HydraTime.Time as the timestamp, while the rest of this class uses
                // PhantomGetTimeMS.
                pSpriteSample.QueueStopSound(HydraTime.Time, GetCelebrationSample(iBangupSampleIndex));
                pSpriteSample.QueueStopSound(HydraTime.Time, GetCelebrationStinger(iBangupSampleIndex));
            }
        }

        private void StartFSMusic()
        {

            if (pSample_FreeSpinsMusic != null)
            {
                // Brings the free-spins music back through SetFade after StopFSMusic set its
                // volume to 0.
                pSample_FreeSpinsMusic.SetFade(1500, 0f, 100);
            }
        }

        private void StopFSMusic(float fadeOutDuration)
        {
            // Mutes the free-spins music and counter samples at once by setting their volume to 0.
            if (pSample_FreeSpinsMusic != null)
            {
                pSample_FreeSpinsMusic.SetVolume(0);
            }

            if (pSample_FreeSpinsCounter != null)
            {
                pSample_FreeSpinsCounter.SetVolume(0);
            }
        }
    }
}
