namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon
{
  using Unity.IL2CPP.CompilerServices;

  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  internal class QuickHitUltraPaysSunDragonSlotCelebrations : HydraSlotCelebrations
  {
    /// <summary>
    /// The sprite we use to play the big win animation.
    /// </summary>
    private PhantomSprite _sprite_BigWin;

    /// <summary>
    /// The sprite we use to playa a particle effect along with the big win effect.
    /// </summary>
    private PhantomSprite _sprite_BigWinParticle;

    /// <summary>
    /// The sample we use for the big win sound.
    /// </summary>
    private PhantomSample _sample_BigWinSound;

    public QuickHitUltraPaysSunDragonSlotCelebrations(QuickHitUltraPaysSunDragonAssetMap assetMap_Game, bool showingCash)
      : base(showingCash)
    {
      _sprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_Game._aeComp_Cel_BigWin_AECompData, assetMap_Game.Coords.GetMidPoint(1), 1.0f);
      _sprite_BigWinParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_Game._particle_Cel_BigWin, assetMap_Game.Coords.GetMidPoint(1), 1.0f, true, true);
      // The particles loop until StopMainAreaCelebrations stops them.
      _sprite_BigWinParticle.GetParticleSystem().SetLoopFlag(true);
      _sample_BigWinSound = assetMap_Game.sample_BigWin;
    }

    public bool ShouldPlayBigWin
    {
      get
      {
        // Level 0 gets only the base celebration, with no big win effects.
        return this.iCurrentCelebrationLevel >= 1;
      }
    }

    protected override void HandleMainAreaCelebrations()
    {
      base.HandleMainAreaCelebrations();
      if (this.ShouldPlayBigWin)
      {
        this._sprite_BigWin.SetFadeLevel(1.0f);
        this._sprite_BigWin.StartAnimation();
        this._sample_BigWinSound.Play();
        this._sprite_BigWinParticle.StartAnimation();
      }
    }

    protected override void PlayCelebrationSample()
    {
      float timeMs = PhantomUtil.PhantomGetTimeMS();
      PhantomSample pSound = this.GetCelebrationSample(this.iCurrentCelebrationLevel);
     

      // Reset for each new celebration sample so a new stinger can play.
      this.HasStingerPlayed = false;
      if (pSound != null)
      {
        this.pSprite_Timer.ClearActionsQueue();

        // In certain debug circumstances we might not want the stopping, looping,
        // and playing of celebration samples but typically you'll want this to happen
        // so you'll have to disable this for certain events and games.
        pSound.Stop();
        if (this.ShouldPlayCelebrationSample(pSound))
        {
          if (!this.bDoesBangupLoop)
          {
            pSound.Play();
          }
          else
          {
            pSound.Loop();
          }
        }

        if (this.pSprite_BaseCountersController != null)
        {
          this.pSprite_BaseCountersController.ClearActionsQueue();

          if (this.pSprite_BaseStingersController != null)
          {
            this.pSprite_BaseStingersController.ClearActionsQueue();
          }

          // This allows us to have something always scheduled on the base counter's timeline
          // since it occurs so often.  Before this we sometimes would have an action scheduled when
          // stopping the music loop, but sometimes this would not be the case so when we'd start playing
          // the next celebration sample there's a slight delay.
          this.pSprite_BaseCountersController.QueueDummyAction(timeMs, this.fCurrentCountUpDuration);
        }
      }
    }

    protected override void StopMainAreaCelebrations()
    {
      base.StopMainAreaCelebrations();
      this._sprite_BigWin.StopAnimation();
      this._sprite_BigWin.SetFadeLevel(0.0f);
      this._sprite_BigWinParticle.StopAnimation();
      // The sound fades out over 100 ms instead of cutting off.
      this._sample_BigWinSound.SetFadeOut(100);
    }

    /// <summary>
    /// Stops the counter loop that is playing and handles the transitions.
    /// Assumes only one loop plays at a time.
    /// </summary>
    public override void StopCreditCounterLoop()
    {
      float timeMs = PhantomUtil.PhantomGetTimeMS();
      if (this.m_pSlotCounterLoop != null)
      {
        this.m_pSlotCounterLoop.Stop();
      }

      if (this.m_bDoingFreeSpins)
      {
        if (this.pSprite_FreeSpinMusicController != null && this.pSprite_FreeSpinCounterController != null)
        {
          // In free spins, the counter music fades out while the free spin music fades back in
          // over 500 ms. The stinger starts 250 ms in, only if no stinger action is still pending.
          this.FadeOutFreeSpinMusicCounter(500.0f);
          this.FadeInFreeSpinMusic(500.0f);
          if (this.pSample_FreeSpinsStinger != null && this.pSprite_FreeSpinStingerController != null && this.pSprite_FreeSpinStingerController.ActionsComplete())
          {
            this.pSprite_FreeSpinStingerController.QueuePlaySound(timeMs + 250.0f, this.pSample_FreeSpinsStinger, false);
          }
        }
      }
      // Otherwise we're doing base game or bonus so we have to do some transitioning.
      else
      {
        if (this.pSprite_BaseCountersController != null)
        {
          PhantomSample pSampleCountingLoop = this.GetCelebrationSample(this.iCurrentCelebrationLevel);
          PhantomSample pStinger = this.GetCelebrationStinger(this.iCurrentCelebrationLevel);
          if (pSampleCountingLoop != null)
          {
            // With trailing audio enabled, nothing more is queued once the win amount has stopped counting.
            if (this.playTrailingAudioForBangups && !this.m_Accumulator_winAmount.IsAdjusting())
            {
              return;
            }

            // A zero-length count-up queues no fade or stinger. pStinger is used without a null
            // check, so a level with a counting loop must have a stinger.
            if (this.fCurrentCountUpDuration > 0.0f)
            {
              this.pSprite_Timer.QueueFadeOutSound(timeMs, this.fBangupFadeOutDuration, pSampleCountingLoop, false);
              this.pSprite_Timer.QueuePlaySound(timeMs, pStinger);
              // The stinger controller is kept busy for the stinger's length, so other code can
              // check whether it is still playing.
              this.pSprite_BaseStingersController.QueueDummyAction(timeMs, pStinger.GetSampleLength());
            }
          }
        }
      }
    }

    public override void Update()
    {
      base.Update();
      this._sprite_BigWin.Update();
      this._sprite_BigWinParticle.Update();
    }

    public override void DrawMainAreaCelebrations()
    {
      base.DrawMainAreaCelebrations();
      this._sprite_BigWin.Draw();
      this._sprite_BigWinParticle.Draw();
    }
  }
}
