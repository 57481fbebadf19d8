/*
 * Runs the base-game big-win and colossal-win overlay on top of the shared slot celebration logic.
 * The constructor builds a statue, two win-text compositions, intro and loop particles and a
 * scaled black backdrop. HandleMainAreaCelebrations queues their fades, moves and animations on
 * one millisecond timeline when the level is 2 or more, free spins are off and CanDoBigWin is set.
 * StopMainAreaCelebrations plays the injected transition, queues the reverse fades and starts a
 * timer whose callback clears the flag that IsBigWinTurningOff reports. Update and
 * DrawMainAreaCelebrations must run every frame to advance and render these sprites. The remaining
 * overrides handle free-spin audio: an intro sample before the free-spin track, volume taken from
 * the music controller's fade level, and counter and stinger sounds when the credit counter loop
 * stops.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonKingOfPop
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    internal class MichaelJacksonKingOfPopSlotCelebrations : HydraSlotCelebrations
    {
        // Samples.
        protected PhantomSample pSample_FreeSpinIntro;

        // Sprites.
        private PhantomSprite _sprite_BlackBackground;

        /// <summary>
        /// The intro particle is started alongside the statue; the loop particle follows later on
        /// the same timeline.
        /// </summary>
        private PhantomSprite _sprite_IntroParticle;

        private PhantomSprite _sprite_LoopParticle;

        private PhantomSprite _sprite_Statue;

        private PhantomSprite _sprite_BigWinText;

        private PhantomSprite _sprite_ColossalWinText;

        private PhantomSprite _sprite_Transition;

        // Statue coords.
        private PhantomPoint _point_StatueMoveStartPoint;

        private PhantomPoint _point_StatueMoveEndPoint;

        // Timing.
        private float _fMichaelStatueMovetime = 4000f;

        // Visual.
        private float _fBlackBackgroundOpacity = 0.75f;

        // Sprites.
        private PhantomSprite _sprite_CoinsAndGemsParticle;

        /// <summary>
        /// Cache of particle sprites indexed by celebration level, sized 10 in the constructor, so
        /// levels passed to AddMainParticleSystem must be 0 to 9.
        /// </summary>
        private PhantomSprite[] _sprites_MainAreaStoredSprites;

        /// <summary>
        /// Set true when a big or colossal style starts and false once its exit is queued;
        /// StopMainAreaCelebrations runs the exit only while it is true.
        /// </summary>
        public bool bDoingBigWin;

        /// <summary>
        /// True from the moment the exit sequence is queued until the timer calls BigWinComplete,
        /// 1000 ms later.
        /// </summary>
        private bool bTurningOffBigWin;

        /// <summary>
        /// Set only through CanDoBigWin and false by default, so no overlay plays until a caller
        /// enables it.
        /// </summary>
        private bool bCanDoBigWin;

        public MichaelJacksonKingOfPopSlotCelebrations(bool showingCash, MichaelJacksonKingOfPopAssetMap assetMap, PhantomTexture blackBoxTexture, PhantomSprite transition) : base(showingCash)
        {
            // Dont Destroy Sprites.
            pSprite_BaseCountersController = new PhantomSprite();
            // These controller sprites carry queued sound actions and fade levels for
            // StartFreeSpinMusic, UpdateMusicVolume and StopCreditCounterLoop.
            pSprite_BaseStingersController = new PhantomSprite();
            pSprite_FreeSpinMusicController = new PhantomSprite();
            pSprite_FreeSpinCounterController = new PhantomSprite();
            pSprite_FreeSpinStingerController = new PhantomSprite();

            // Filled lazily by AddMainParticleSystem, one entry per celebration level.
            _sprites_MainAreaStoredSprites = new PhantomSprite[10];

            // Fetch needed coords for statue move.
            _point_StatueMoveStartPoint = assetMap.Coords.GetMidPoint(MichaelJacksonKingOfPopSlotEnums.COORDS_Cel_Statue_Start);
            // The statue travels from the start point to this end point over
            // _fMichaelStatueMovetime, 4000 ms.
            _point_StatueMoveEndPoint = assetMap.Coords.GetMidPoint(MichaelJacksonKingOfPopSlotEnums.COORDS_Cel_Statue_End);

            // Get middle of the game screen, for major hit effects.
            PhantomPoint screenMid = assetMap.Coords.GetMidPoint(MichaelJacksonKingOfPopSlotEnums.COORDS_GameScreen);
            
            // Spawn the statue. Move it later to big hit effects.
            _sprite_Statue = assetMap.CreateSprite("Cel_Statue", MichaelJacksonKingOfPopSlotEnums.ASSET_AECOMP, _point_StatueMoveStartPoint, 0f, true, false); // 0f indicates on base reels, not free spins.
            
            // Both win texts sit at the game screen midpoint and stay invisible until a fade
            // raises their opacity.
            _sprite_BigWinText = assetMap.CreateSprite("Cel_BigWinText", MichaelJacksonKingOfPopSlotEnums.ASSET_AECOMP, screenMid, 0f, true, true);
            _sprite_BigWinText.GetAEComp().SetLoopFlag(true, -1f); // Need to start, they are allowed to loop during the same bangup.

            // Colossal
            _sprite_ColossalWinText = assetMap.CreateSprite("Cel_ColWinText", MichaelJacksonKingOfPopSlotEnums.ASSET_AECOMP, screenMid, 0f, true, true);
            _sprite_ColossalWinText.GetAEComp().SetLoopFlag(true, -1f); // Need to start, they are allowed to loop during the same bangup.

            // Intros
            _sprite_IntroParticle = assetMap.CreateSprite("Cel_BigColWin_Intro", MichaelJacksonKingOfPopSlotEnums.ASSET_PARTICLE, screenMid, 1f, true, false); // 1f indicates not on ReelsOrg.

            // Loops
            _sprite_LoopParticle = assetMap.CreateSprite("Cel_BigColWin_Loop", MichaelJacksonKingOfPopSlotEnums.ASSET_PARTICLE, screenMid, 1f, true, true); // 1f indicates not on ReelsOrg.

            // Black background
            _sprite_BlackBackground = PhantomSpriteFactory.CreateTextureSprite(blackBoxTexture, screenMid, 0f);
            // Scaled up by 100 so the single texture serves as a full backdrop around the screen
            // midpoint.
            _sprite_BlackBackground.SetScale(100.0f);

            // Not created here; this class only queues its animation, updates it and draws it.
            _sprite_Transition = transition;

            bDoingBigWin = false;
            bTurningOffBigWin = false;
        }

        /// <summary>
        /// Callers can poll this to wait the full 1000 ms exit window rather than only until
        /// bDoingBigWin drops.
        /// </summary>
        public bool IsBigWinTurningOff()
        {
            return bTurningOffBigWin;
        }

        /// <summary>
        /// The current level's stored particles are killed before the base handling, and only when
        /// a sprite exists for that level.
        /// </summary>
        protected override void HandleMainAreaParticles()
        {
            // Stop Particles.
            // Since we have more particles than AE Controllers, we need to handle this here.
            if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
            {
                pMainAreaAward_Sprite[iCurrentCelebrationLevel].KillParticles();
            }
            base.HandleMainAreaParticles();
        }

        /// <summary>
        /// Replaces the base behaviour without calling it; only the exclamation sample for the
        /// current level is started, and only when those samples are enabled.
        /// </summary>
        protected override void HandleMainAreaSamples()
        {
            if ((WinTypeExclamationSamplesEnabled == true) && (samples_WinTypeExclamation[iCurrentCelebrationLevel] != null))
            {
                samples_WinTypeExclamation[iCurrentCelebrationLevel].StartAnimating();
            }
        }

        /// <summary>
        /// Timeline for level 2 started at T: backdrop fades 0 to 0.75 over T to T+250; the text
        /// appears instantly and starts at T+250; the statue appears and moves from T+250 to
        /// T+4250; the intro particle starts at T+250 and the loop particle at T+3250.
        /// </summary>
        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();

            float timeNow = PhantomUtil.PhantomGetTimeMS();
            // Levels 0 and 1 leave bDoingBigWin unchanged, so the statue block below runs only for
            // levels 2 and up.
            if ((!m_bDoingFreeSpins) && (bCanDoBigWin))
            {
                float other_offset = 250.0f;
                if (iCurrentCelebrationLevel == 2)
                {
                    // Style 1
                    bDoingBigWin = true;

                    _sprite_BlackBackground.QueueFade(timeNow, 0f, _fBlackBackgroundOpacity, other_offset);
                    // Later steps are offset so they begin only once the backdrop has finished
                    // fading in.
                    timeNow += other_offset;

                    _sprite_BigWinText.QueueFade(timeNow, 0f, 1f, 0f);
                    _sprite_BigWinText.QueueStartAnimation(timeNow);
                }
                else if (iCurrentCelebrationLevel >= 3)
                {
                    // Style 2
                    bDoingBigWin = true;

                    _sprite_BlackBackground.QueueFade(timeNow, 0f, _fBlackBackgroundOpacity, other_offset);
                    timeNow += other_offset;

                    _sprite_ColossalWinText.QueueFade(timeNow, 0f, 1f, 0f);
                    _sprite_ColossalWinText.QueueStartAnimation(timeNow);
                }

                if (bDoingBigWin)
                {
                    // Many don't use the statue, make sure we only play the statue when transitioning in.
                    _sprite_Statue.SetMidPosition(_point_StatueMoveStartPoint);
                    _sprite_Statue.QueueFade(timeNow, 0f, 1f, 0f);
                    _sprite_Statue.QueueStartAnimation(timeNow);
                    // The move starts at the same time as the fade, so the statue is visible for
                    // its whole 4000 ms travel.
                    _sprite_Statue.QueueMove(timeNow, _point_StatueMoveStartPoint, _point_StatueMoveEndPoint, _fMichaelStatueMovetime);

                    _sprite_IntroParticle.QueueStartAnimation(timeNow);
                    timeNow += _fMichaelStatueMovetime - 1000f; // -1000f is a hack, to get the start of the next AE Controller ontop of the the last (instead of under).
                    _sprite_LoopParticle.QueueStartAnimation(timeNow);
                }
            }
        }

        /// <summary>
        /// Counterpart of HandleMainAreaSamples, stopping the same current-level exclamation
        /// sample.
        /// </summary>
        protected virtual void StopMainAreaSamples()
        {
            if ((WinTypeExclamationSamplesEnabled == true) && (samples_WinTypeExclamation[iCurrentCelebrationLevel] != null))
            {
                samples_WinTypeExclamation[iCurrentCelebrationLevel].StopAnimating();
            }
        }

        /// <summary>
        /// Exit timeline from T: transition starts at T; text, backdrop and statue fade out over
        /// T+500 to T+750; statue and intro particle stop at T+500; text and loop particle stop at
        /// T+750. bDoingBigWin is cleared immediately, so a repeated call does not queue the exit
        /// again.
        /// </summary>
        protected override void StopMainAreaCelebrations()
        {
            base.StopMainAreaCelebrations();

            StopMainAreaSamples();

            if (bDoingBigWin)
            {
                float timeNow = PhantomUtil.PhantomGetTimeMS();

                float fadeOut = 250.0f;

                bTurningOffBigWin = true;

                _sprite_Transition.QueueStartAnimation(timeNow);

                float delay = 500.0f;
                float duration = 500.0f;

                timeNow += delay;

                // delay plus duration gives 1000 ms before BigWinComplete clears
                // bTurningOffBigWin.
                HydraTime.StartTimer(delay + duration, false, -1, BigWinComplete);

                // Picks the text by the level current at stop time, so the level must still be the
                // one that started the overlay for the right text to fade.
                if (iCurrentCelebrationLevel == 2)
                {
                    _sprite_BigWinText.QueueFade(timeNow, 1f, 0.0f, fadeOut);
                    _sprite_BigWinText.QueueStopAnimation(timeNow + fadeOut);
                }
                else if (iCurrentCelebrationLevel >= 3)
                {
                    _sprite_ColossalWinText.QueueFade(timeNow, 1f, 0.0f, fadeOut);
                    _sprite_ColossalWinText.QueueStopAnimation(timeNow + fadeOut);
                }

                _sprite_BlackBackground.QueueFade(timeNow, _fBlackBackgroundOpacity, 0f, fadeOut);

                _sprite_Statue.QueueFade(timeNow, 1f, 0f, fadeOut);
                // The statue's animation stops at the start of its fade rather than after it.
                _sprite_Statue.QueueStopAnimation(timeNow);

                _sprite_LoopParticle.QueueStopAnimation(timeNow + fadeOut);
                // Loop particles stop and are killed only after the 250 ms fade has ended.
                _sprite_LoopParticle.QueueKillParticles(timeNow + fadeOut);

                _sprite_IntroParticle.QueueStopAnimation(timeNow);
                _sprite_IntroParticle.QueueKillParticles(timeNow);

                bDoingBigWin = false;
            }
        }

        /// <summary>
        /// Timer callback; ends the window reported by IsBigWinTurningOff.
        /// </summary>
        private void BigWinComplete()
        {
            bTurningOffBigWin = false;
        }

        /// <summary>
        /// Gate read by HandleMainAreaCelebrations; clearing it does not stop an overlay already
        /// running.
        /// </summary>
        public bool CanDoBigWin
        {
            get { return bCanDoBigWin; }
            set { bCanDoBigWin = value; }
        }

        /// <summary>
        /// Draw order sets layering: backdrop at the back, then statue, particles and win texts,
        /// with the transition above them and base celebrations drawn last.
        /// </summary>
        public override void DrawMainAreaCelebrations()
        {
            _sprite_BlackBackground.Draw();
            _sprite_Statue.Draw();
            _sprite_IntroParticle.Draw();
            _sprite_LoopParticle.Draw();
            _sprite_BigWinText.Draw();
            _sprite_ColossalWinText.Draw();
            _sprite_Transition.Draw();

            base.DrawMainAreaCelebrations();
        }

        /// <summary>
        /// The first particle system given for a level is wrapped and cached; later calls for that
        /// level reuse the cached sprite and ignore the new system. A null system clears the award
        /// slot but keeps the cache.
        /// </summary>
        public override void AddMainParticleSystem(PhantomParticleSystem pParticle, int celebrationLevel)
        {
            if (pParticle != null)
            {
                if (_sprites_MainAreaStoredSprites[celebrationLevel] == null)
                {
                    _sprites_MainAreaStoredSprites[celebrationLevel] = new PhantomSprite();
                    _sprites_MainAreaStoredSprites[celebrationLevel].CreateFromParticleSystem(pParticle);
                    _sprites_MainAreaStoredSprites[celebrationLevel].SetMidPosition(0.5f, 0.5f);
                }
                pMainAreaAward_Sprite[celebrationLevel] = _sprites_MainAreaStoredSprites[celebrationLevel];
            }
            else
            {
                pMainAreaAward_Sprite[celebrationLevel] = null;
            }
        }

        public virtual void SetFreeSpinsIntro(PhantomSample pSample_FSIntro)
        {
            pSample_FreeSpinIntro = pSample_FSIntro;
        }

        /// <summary>
        /// Runs only while the free-spin track is not playing: the intro plays now and the track
        /// fades in when the intro ends, so a 3000 ms intro started at T brings the track in at
        /// T+3000.
        /// </summary>
        public override void StartFreeSpinMusic()
        {
            if ((pSample_FreeSpinsMusic != null) && (pSample_FreeSpinsMusic.IsPlaying(0) == false))
            {
                float timeNow = PhantomUtil.PhantomGetTimeMS();

                pSample_FreeSpinsMusic.Stop();
                pSample_FreeSpinsMusic.SetSampleType(1);

                pSprite_FreeSpinMusicController.QueuePlaySound(timeNow, pSample_FreeSpinIntro);

                pSprite_FreeSpinMusicController.QueueFadeInSound(timeNow + pSample_FreeSpinIntro.GetSampleLength(), 0f, pSample_FreeSpinsMusic, true, 100);

                if (pSample_FreeSpinsCounter != null)
                {
                    // The counter sample keeps looping at zero volume until other code raises it.
                    pSample_FreeSpinsCounter.Loop(0f);
                    pSample_FreeSpinsCounter.SetVolume(0f);
                }
            }
        }

        /// <summary>
        /// Clearing the queue first stops a pending intro-to-track fade-in from restarting music
        /// after this stop.
        /// </summary>
        public override void StopFreeSpinMusic(float fadeOutDuration)
        {
            pSprite_FreeSpinMusicController.ClearActionsQueue();

            base.StopFreeSpinMusic(fadeOutDuration);

            if ((pSample_FreeSpinIntro != null) && (pSample_FreeSpinIntro.IsPlaying(0)))
            {
                // A zero duration stops the intro at once instead of fading it.
                if (fadeOutDuration != 0)
                {
                    // Fade ASAP.
                    pSample_FreeSpinIntro.SetFadeOut(fadeOutDuration, 100f, 8);
                }
                else
                {
                    pSample_FreeSpinIntro.Stop();
                }
            }
        }

        /// <summary>
        /// Base state advances first, then the overlay sprites, then music volume from the
        /// controller's updated fade level.
        /// </summary>
        public override void Update()
        {
            base.Update();

            _sprite_Statue.Update();
            _sprite_BigWinText.Update();
            _sprite_ColossalWinText.Update();
            _sprite_IntroParticle.Update();
            _sprite_LoopParticle.Update();
            _sprite_BlackBackground.Update();
            _sprite_Transition.Update();

            UpdateMusicVolume();
        }

        /// <summary>
        /// While a fade is active the volume is the controller's fade level times 100, floored at
        /// 0, so 0.4 gives 40; once the controller's queue is done it uses fFinalFreeSpinVolume.
        /// </summary>
        protected virtual void UpdateMusicVolume()
        {
            if (bFadingFSMusic == true)
            {
                float newMusicVolume = fFinalFreeSpinVolume;
                if ((pSprite_FreeSpinMusicController != null) && (!pSprite_FreeSpinMusicController.ActionsComplete()))
                {
                    newMusicVolume = pSprite_FreeSpinMusicController.GetFadeLevel() * 100.0f;
                    if (newMusicVolume <= 0.0f)
                    {
                        newMusicVolume = 0.0f;
                    }
                }
                if ((pSample_FreeSpinIntro != null) && (pSample_FreeSpinIntro.IsPlaying() == true))
                {
                    pSample_FreeSpinIntro.SetVolume(newMusicVolume);
                }
                if ((pSample_FreeSpinsMusic != null) && (pSample_FreeSpinsMusic.IsPlaying() == true))
                {
                    pSample_FreeSpinsMusic.SetVolume(newMusicVolume);
                }
            }
        }

        public override void FadeOutFreeSpinMusicWithDelay(float fTime, float fFadeOutDuration, int endingVolume, bool bClearActionsQueue)
        {
            // Stored first so UpdateMusicVolume settles on this value once the controller's
            // actions finish.
            fFinalFreeSpinVolume = endingVolume;
            if (pSprite_FreeSpinMusicController != null)
            {
                bFadingFSMusic = true;

                // Fade out free spins intro if it is playing. Otherwise, fade the main audio track.
                if ((pSample_FreeSpinIntro != null) && (pSample_FreeSpinIntro.IsPlaying()))
                {
                    // Fades the intro instead of the main track whenever the intro is still
                    // playing.
                    pSample_FreeSpinIntro.SetFade(fFadeOutDuration, pSample_FreeSpinsMusic.GetVolume(), endingVolume);
                }
                else if ((pSample_FreeSpinsMusic != null) && (pSample_FreeSpinsMusic.IsPlaying()))
                {
                    pSample_FreeSpinsMusic.SetFade(fFadeOutDuration, pSample_FreeSpinsMusic.GetVolume(), endingVolume);
                }
            }
        }

        /// <summary>
        /// Stops the counter loop; in free spins the counter fades out and music back in, with a
        /// stinger 250 ms later only if the stinger controller is idle.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            float timeNow = PhantomUtil.PhantomGetTimeMS();

            if (m_pSlotCounterLoop != null)
            {
                m_pSlotCounterLoop.Stop();
            }

            if (m_bDoingFreeSpins)
            {
                if ((pSprite_FreeSpinMusicController != null) && (pSprite_FreeSpinCounterController != null))
                {
                    FadeOutFreeSpinMusicCounter(500f);
                    FadeInFreeSpinMusicWithDelay(timeNow, 500f, false);

                    if ((pSample_FreeSpinsStinger != null) && (pSprite_FreeSpinStingerController != null) && (pSprite_FreeSpinStingerController.ActionsComplete()))
                    {
                        pSprite_FreeSpinStingerController.QueuePlaySound(timeNow + 250f, pSample_FreeSpinsStinger, false);
                    }
                }
            }
            else
            {
                if (pSprite_BaseCountersController != null)
                {
                    PhantomSample pCelebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
                    PhantomSample pCelebrationStinger = GetCelebrationStinger(iCurrentCelebrationLevel);
                    if (pCelebrationSample != null)
                    {
                        // The bangup sample is faded only when trailing audio is off or the win
                        // accumulator is still counting, and only when a count-up is running.
                        if ((!playTrailingAudioForBangups) || (m_Accumulator_winAmount.IsAdjusting()))
                        {
                            if (fCurrentCountUpDuration > 0.0f)
                            {
                                pSprite_Timer.QueueFadeOutSound(timeNow, fBangupFadeOutDuration, pCelebrationSample, false);
                            }
                        }
                    }

                    if ((ShouldPlayStinger == true) && (!HasStingerPlayed) && (pSprite_BaseStingersController != null) && (pCelebrationStinger != null) && 
                        (pSprite_BaseStingersController.ActionsComplete()) && (!pCelebrationStinger.IsPlaying())) 
                    {
                        pSprite_Timer.QueuePlaySound(timeNow, pCelebrationStinger);
                        // The dummy action keeps the stinger controller busy for the stinger's
                        // length, so ActionsComplete blocks overlapping stingers; HasStingerPlayed
                        // limits it to one play.
                        pSprite_BaseStingersController.QueueDummyAction(timeNow, pCelebrationStinger.GetSampleLength());
                        HasStingerPlayed = true;
                    }
                }
            }
        }
    }
}
