/*
 * Drives the big-win and count-up presentation for this slot. It picks one of eighteen bang-up
 * sounds and a count-up length from the win-to-bet multiple, then plays either that sound or a
 * single big-win sample while paying out. For celebration level 2 and above it also runs particle
 * trails, a blast and a coin spray on a timer. SetBigWinAssets must run before any celebration,
 * because the effect sprites and the coin-loop sample come from the asset map it stores. When a
 * celebration starts during free spins, the free-game music is faded to volume 0, and it is raised
 * back to 100 when the celebration stops. The effect sprites and the music sprite advance their
 * queued actions only when DrawMainAreaCelebrations calls Update each frame.
 */
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DancingDrums
{
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class DancingDrumsCelebrations : HydraSlotCelebrations
  {
    private const float _FLOAT_ZERO = 0.0f;
    private const float _FLOAT_ONE = 1f;
    private DancingDrumsAssetMap pAssetMap;
    /// <summary>
    /// Screen-centre point in normalised coordinates (0.5, 0.5), used as the position of every
    /// effect sprite.
    /// </summary>
    private PhantomPoint pPoint_Mid;
    /// <summary>
    /// One-based bang-up tier from 1 to 18, chosen in GetCountupDuration; 0 means no tier has been
    /// chosen yet. Slot iBangupIndex - 1 of pSample_Bangups holds the tier's sound.
    /// </summary>
    protected int iBangupIndex;
    protected PhantomSample pSample_BigWin;
    /// <summary>
    /// Starts as 18 empty slots and is replaced as a whole by SetBangups; the array needs at least
    /// 18 entries because tiers go up to 18.
    /// </summary>
    protected PhantomSample[] pSample_Bangups;
    private PhantomSprite pSprite_BigWin_Trails;
    private PhantomSprite pSprite_BigWin_Blue;
    private PhantomSprite pSprite_BigWin_Purple;
    private PhantomSprite pSprite_BigWin_Orange;
    private PhantomSprite pSprite_BigWin_Green;
    private PhantomSprite pSprite_BigWin_White;
    private PhantomSprite pSprite_BigWin_Blast;
    private PhantomSprite pSprite_BigWin_CoinSpray;
    private PhantomSprite pSprite_FreeGameMusic;
    private PhantomSample pSample_FreeGameMusic;
    /// <summary>
    /// Length of one trail-and-blast cycle, taken from PlayBigWinGemsCelebrations and used as the
    /// timer length.
    /// </summary>
    private float fRepeatDuration;
    private float fIntroDuration;
    /// <summary>
    /// Timer identifier passed to HydraTime.StartTimer. It starts at 100 and is overwritten with
    /// the ID the call returns, which StopCelebrations later uses to stop that timer.
    /// </summary>
    private int iBigwinTimerBlastID;

    public DancingDrumsCelebrations(bool showingCash)
      : base(showingCash)
    {
      this.InitDeclareVariable();
      // Turns trailing bang-up audio on; StopCreditCounterLoop reads this flag when deciding
      // whether to fade the bang-up sound out.
      this.SetPlayTrailingAudioForBangups(true);
    }

    private void InitDeclareVariable()
    {
      this.pPoint_Mid = new PhantomPoint(0.5f, 0.5f);
      this.pSample_BigWin = new PhantomSample();
      this.pSample_Bangups = new PhantomSample[18];
      this.pSprite_BigWin_Trails = new PhantomSprite();
      this.pSprite_BigWin_Blue = new PhantomSprite();
      this.pSprite_BigWin_Purple = new PhantomSprite();
      this.pSprite_BigWin_Orange = new PhantomSprite();
      this.pSprite_BigWin_Green = new PhantomSprite();
      this.pSprite_BigWin_White = new PhantomSprite();
      this.pSprite_BigWin_Blast = new PhantomSprite();
      this.pSprite_BigWin_CoinSpray = new PhantomSprite();
      this.pSprite_FreeGameMusic = new PhantomSprite();
      this.pSample_FreeGameMusic = new PhantomSample();
      this.iBangupIndex = 0;
      this.iBigwinTimerBlastID = 100;
    }

    protected override void InitThresholdLevels()
    {
      // Only entries 1 and 2 of the base threshold table are set here; levels 1 and 2 are the ones
      // the big-win code in this class tests against.
      this.fThresholds[1] = 25f;
      this.fThresholds[2] = 40f;
    }

    /// <summary>
    /// Creates every effect sprite from the asset map, centred at pPoint_Mid; Blast and CoinSpray
    /// are created with the fourth argument true, while the five colour particles use false. The
    /// ten trail layers, indices 0 to 9, then receive clones of the colour particles in this order:
    /// blue, purple, orange, green, blue, white, white, blue, orange, purple.
    /// </summary>
    public void SetBigWinAssets(DancingDrumsAssetMap _pAssetMap)
    {
      this.pAssetMap = _pAssetMap;
      // The 500 ms intro is both the wait before the gem effects appear and part of each cycle
      // length that PlayBigWinGemsCelebrations returns.
      this.fIntroDuration = 500f;
      this.fRepeatDuration = 0.0f;
      this.pSprite_BigWin_Blue = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap.pParticle_Blue, this.pPoint_Mid, 0.0f, false, true);
      this.pSprite_BigWin_Purple = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap.pParticle_Purple, this.pPoint_Mid, 0.0f, false, true);
      this.pSprite_BigWin_Orange = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap.pParticle_Orange, this.pPoint_Mid, 0.0f, false, true);
      this.pSprite_BigWin_Green = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap.pParticle_Green, this.pPoint_Mid, 0.0f, false, true);
      this.pSprite_BigWin_White = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap.pParticle_White, this.pPoint_Mid, 0.0f, false, true);
      this.pSprite_BigWin_Blast = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap.pParticle_Blast, this.pPoint_Mid, 0.0f, true, true);
      this.pSprite_BigWin_CoinSpray = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap.pParticle_CoinSpray, this.pPoint_Mid, 0.0f, true, true);
      this.pSprite_BigWin_Trails = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap.pAeComp_BigWinTrails, this.pPoint_Mid, 0.0f);
      this.pSprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(0, this.pSprite_BigWin_Blue.Clone(), false);
      this.pSprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_BigWin_Purple.Clone(), false);
      this.pSprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(2, this.pSprite_BigWin_Orange.Clone(), false);
      this.pSprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(3, this.pSprite_BigWin_Green.Clone(), false);
      this.pSprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(4, this.pSprite_BigWin_Blue.Clone(), false);
      this.pSprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(5, this.pSprite_BigWin_White.Clone(), false);
      this.pSprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(6, this.pSprite_BigWin_White.Clone(), false);
      this.pSprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(7, this.pSprite_BigWin_Blue.Clone(), false);
      this.pSprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(8, this.pSprite_BigWin_Orange.Clone(), false);
      this.pSprite_BigWin_Trails.GetAEComp().ReplaceLayerWithPhantomSprite(9, this.pSprite_BigWin_Purple.Clone(), false);
    }

    public void InitFreeGameMusic(PhantomSample pSample_FGMusic)
    {
      this.pSample_FreeGameMusic = pSample_FGMusic;
    }

    /// <summary>
    /// Queues a 500 ms fade of the free-game music towards iVolume. It returns early only if
    /// InitFreeGameMusic was given null, and the fade progresses only while
    /// DrawMainAreaCelebrations keeps updating the music sprite.
    /// </summary>
    public void SetToVolumeFreeGameMusic(int iVolume)
    {
      float fNow = PhantomUtil.PhantomGetTimeMS();
      if (this.pSample_FreeGameMusic == null)
        return;
      this.pSprite_FreeGameMusic.QueueFadeInSound(fNow, 500f, this.pSample_FreeGameMusic, true, iVolume);
    }

    /// <summary>
    /// Schedules the music to start fDelay milliseconds from now, rather than immediately.
    /// </summary>
    public void StartFreeGameMusic(float fDelay)
    {
      float fNow = PhantomUtil.PhantomGetTimeMS();
      if (this.pSample_FreeGameMusic == null)
        return;
      this.pSprite_FreeGameMusic.QueuePlaySound(fNow + fDelay, this.pSample_FreeGameMusic, true);
    }

    public void StopFreeGameMusic(float fadeOutDuration)
    {
      float fNow = PhantomUtil.PhantomGetTimeMS();
      if (this.pSample_FreeGameMusic == null)
        return;
      this.pSprite_FreeGameMusic.QueueFadeOutSound(fNow, fadeOutDuration, this.pSample_FreeGameMusic, false);
    }

    public void SetBigWinSample(PhantomSample pBigWinSample)
    {
      this.pSample_BigWin = pBigWinSample;
    }

    public void SetBangups(PhantomSample[] pBangUps)
    {
      this.pSample_Bangups = pBangUps;
    }

    /// <summary>
    /// Ignores iCelebrationLevel and returns the sound for the tier last chosen by
    /// GetCountupDuration. It returns null when no tier has been chosen or that slot is empty; for
    /// example, tier 14 reads slot 13.
    /// </summary>
    protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
    {
      if (this.iBangupIndex <= 0 || this.pSample_Bangups[this.iBangupIndex - 1] == null)
        return null;
      return this.pSample_Bangups[this.iBangupIndex - 1];
    }

    /// <summary>
    /// Turns the win into a whole-number multiple of GetTotalBetAmount by integer division, then
    /// maps it to a tier and a count-up length in ms. For example, a total win of 350 on a total
    /// bet of 25 gives 14, so tier 14 and 14800 ms. A win of 19 times the bet falls to the "&gt;=
    /// 18" branch, giving tier 17 and 29800 ms.
    /// </summary>
    protected override float GetCountupDuration(long betAmount, long totalWinAmount)
    {
      float fDuration = 0.0f;
      long winMultiple = totalWinAmount / this.GetTotalBetAmount();
      this.iBangupIndex = 0;

      // Multiples 2 to 16 each get their own tier, tier 17 covers 18 and 19, and tier 18 covers 20
      // and above. A multiple of 17 stays at tier 16, and anything below 2, including 0, gets tier
      // 1. The chosen tier persists for GetCelebrationSample and StopCreditCounterLoop, so this
      // method must run before them.
      if (winMultiple >= 20L)
        this.iBangupIndex = 18;
      else
      if (winMultiple >= 18L)
        this.iBangupIndex = 17;
      else
      if (winMultiple >= 16L)
        this.iBangupIndex = 16;
      else
      if (winMultiple >= 15L)
        this.iBangupIndex = 15;
      else
      if (winMultiple >= 14L)
        this.iBangupIndex = 14;
      else
      if (winMultiple >= 13L)
        this.iBangupIndex = 13;
      else
      if (winMultiple >= 12L)
        this.iBangupIndex = 12;
      else
      if (winMultiple >= 11L)
        this.iBangupIndex = 11;
      else
      if (winMultiple >= 10L)
        this.iBangupIndex = 10;
      else
      if (winMultiple >= 9L)
        this.iBangupIndex = 9;
      else
      if (winMultiple >= 8L)
        this.iBangupIndex = 8;
      else
      if (winMultiple >= 7L)
        this.iBangupIndex = 7;
      else
      if (winMultiple >= 6L)
        this.iBangupIndex = 6;
      else
      if (winMultiple >= 5L)
        this.iBangupIndex = 5;
      else
      if (winMultiple >= 4L)
        this.iBangupIndex = 4;
      else
      if (winMultiple >= 3L)
        this.iBangupIndex = 3;
      else
      if (winMultiple >= 2L)
        this.iBangupIndex = 2;
      else
        this.iBangupIndex = 1;
      // Every tier from 1 to 18 has a case, so fDuration is never left at 0. Lengths rise from 310
      // ms at tier 1 to 44800 ms at tier 18.
      switch (this.iBangupIndex)
      {
        case 1: fDuration = 310f;
          break;
        case 2: fDuration = 770f;
          break;
        case 3: fDuration = 1030f;
          break;
        case 4: fDuration = 1880f;
          break;
        case 5: fDuration = 2300f;
          break;
        case 6: fDuration = 3340f;
          break;
        case 7: fDuration = 4290f;
          break;
        case 8: fDuration = 6280f;
          break;
        case 9: fDuration = 6625f;
          break;
        case 10: fDuration = 7130f;
          break;
        case 11: fDuration = 8350f;
          break;
        case 12: fDuration = 9730f;
          break;
        case 13: fDuration = 12920f;
          break;
        case 14: fDuration = 14800f;
          break;
        case 15: fDuration = 18248f;
          break;
        case 16: fDuration = 19800f;
          break;
        case 17: fDuration = 29800f;
          break;
        case 18: fDuration = 44800f;
          break;
      }
      return fDuration;
    }

    /// <summary>
    /// At level 0 this plays the current tier's bang-up sound and silently skips when there is
    /// none; any higher level plays the single big-win sample instead.
    /// </summary>
    protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
    {
      if (this.iCurrentCelebrationLevel < 1)
      {
        PhantomSample phantomSample = this.GetCelebrationSample(this.iCurrentCelebrationLevel);
        if (phantomSample == null)
          return;
        phantomSample.Play();
      }
      else
        this.pSample_BigWin.Play();
    }

    /// <summary>
    /// After the base drawing, the trails, blast and coin spray are updated and drawn each frame.
    /// The music sprite is only updated, not drawn, so that its queued sound fades and plays still
    /// run.
    /// </summary>
    public override void DrawMainAreaCelebrations()
    {
      base.DrawMainAreaCelebrations();
      this.pSprite_BigWin_Trails.Update();
      this.pSprite_BigWin_Trails.Draw();
      this.pSprite_BigWin_Blast.Update();
      this.pSprite_BigWin_Blast.Draw();
      this.pSprite_BigWin_CoinSpray.Update();
      this.pSprite_BigWin_CoinSpray.Draw();
      this.pSprite_FreeGameMusic.Update();
    }

    /// <summary>
    /// Starts the current level's exclamation animation when the feature is enabled and that level
    /// has one; StopMainAreaSamples does the reverse.
    /// </summary>
    protected override void HandleMainAreaSamples()
    {
      if (!this.WinTypeExclamationSamplesEnabled || this.samples_WinTypeExclamation[this.iCurrentCelebrationLevel] == null)
        return;
      this.samples_WinTypeExclamation[this.iCurrentCelebrationLevel].StartAnimating();
    }

    protected override void HandleMainAreaCelebrations()
    {
      base.HandleMainAreaCelebrations();
      // During free spins the music fades to 0 so the celebration is heard alone; StopCelebrations
      // restores it to 100.
      if (this.m_bDoingFreeSpins)
        this.SetToVolumeFreeGameMusic(0);
      // Returns for every level below 2, so the gem effects run only from level 2 upward.
      if (this.iCurrentCelebrationLevel < 1 || this.iCurrentCelebrationLevel < 2)
        return;
      // For example, with a 2000 ms blast asset the effects begin 500 ms from now and the timer is
      // set to 2500 ms, after which its callback, StartTrailAnimation, restarts the trails and
      // blast.
      this.fRepeatDuration = this.PlayBigWinGemsCelebrations(this.fIntroDuration);
      this.iBigwinTimerBlastID = HydraTime.StartTimer(this.fRepeatDuration, true, this.iBigwinTimerBlastID, new System.Action(this.StartTrailAnimation));
    }

    /// <summary>
    /// First hides, stops and clears the trails and blast so a previous cycle cannot overlap the
    /// new one. It then schedules the coin spray's fade-in, animation and coin-loop sound, plus the
    /// trails and blast, all at now + fDelay. Returns the blast asset's duration plus fDelay.
    /// </summary>
    private float PlayBigWinGemsCelebrations(float fDelay)
    {
      float fDuration = this.pAssetMap.pParticle_Blast.GetAssetDuration() + fDelay;
      float fNow = PhantomUtil.PhantomGetTimeMS();
      float fromMS = fNow + fDelay;
      this.pSprite_BigWin_CoinSpray.ClearActionsQueue();
      this.pSprite_BigWin_CoinSpray.QueueFade(fromMS, 0.0f, 1f, 0.0f);
      this.pSprite_BigWin_CoinSpray.QueueStartAnimation(fromMS);
      this.pSprite_BigWin_CoinSpray.QueuePlaySound(fromMS, this.pAssetMap.pSample_Liquid_BigWinCoinsLoop, true);
      this.pSprite_BigWin_Trails.SetFadeLevel(0.0f);
      this.pSprite_BigWin_Trails.StopAnimation();
      this.pSprite_BigWin_Blast.StopAnimation();
      this.pSprite_BigWin_Blast.SetFadeLevel(0.0f);
      this.pSprite_BigWin_Trails.ClearActionsQueue();
      this.pSprite_BigWin_Trails.QueueFade(fromMS, 0.0f, 1f, 0.0f);
      this.pSprite_BigWin_Trails.QueueStartAnimation(fromMS);
      this.pSprite_BigWin_Blast.ClearActionsQueue();
      this.pSprite_BigWin_Blast.QueueFade(fromMS, 0.0f, 1f, 0.0f);
      this.pSprite_BigWin_Blast.QueueStartAnimation(fromMS);
      return fDuration;
    }

    /// <summary>
    /// Timer callback that restarts the trails and blast immediately, with the same
    /// reset-then-queue steps as PlayBigWinGemsCelebrations but no delay. It leaves the coin spray
    /// untouched.
    /// </summary>
    private void StartTrailAnimation()
    {
      float fromMS = PhantomUtil.PhantomGetTimeMS();
      this.pSprite_BigWin_Trails.SetFadeLevel(0.0f);
      this.pSprite_BigWin_Trails.StopAnimation();
      this.pSprite_BigWin_Blast.StopAnimation();
      this.pSprite_BigWin_Blast.SetFadeLevel(0.0f);
      this.pSprite_BigWin_Trails.ClearActionsQueue();
      this.pSprite_BigWin_Trails.QueueFade(fromMS, 0.0f, 1f, 0.0f);
      this.pSprite_BigWin_Trails.QueueStartAnimation(fromMS);
      this.pSprite_BigWin_Blast.ClearActionsQueue();
      this.pSprite_BigWin_Blast.QueueFade(fromMS, 0.0f, 1f, 0.0f);
      this.pSprite_BigWin_Blast.QueueStartAnimation(fromMS);
    }

    private void StopMainAreaSamples()
    {
      if (!this.WinTypeExclamationSamplesEnabled || this.samples_WinTypeExclamation[this.iCurrentCelebrationLevel] == null)
        return;
      this.samples_WinTypeExclamation[this.iCurrentCelebrationLevel].StopAnimating();
    }

    /// <summary>
    /// After the base stops the counter loop, this fades the bang-up sound out over
    /// fBangupFadeOutDuration, but only during free spins once a tier has been chosen. With
    /// trailing bang-up audio on, as the constructor sets it, the fade happens only while the win
    /// accumulator is still adjusting; otherwise the sound is not faded here.
    /// </summary>
    public override void StopCreditCounterLoop()
    {
      base.StopCreditCounterLoop();
      PhantomSample celebrationSample = this.GetCelebrationSample(this.iCurrentCelebrationLevel);
      if (!this.m_bDoingFreeSpins || this.iBangupIndex <= 0
      || this.playTrailingAudioForBangups && !this.m_Accumulator_winAmount.IsAdjusting())
        return;
      this.pSprite_Timer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), this.fBangupFadeOutDuration, celebrationSample, false);
    }

    /// <summary>
    /// Once the base has stopped the win meter, this gives the current level's particle loop sample
    /// a 250 ms fade-out, provided that level has both a loop controller and a sample.
    /// </summary>
    protected override void StopWinMeterCelebrations()
    {
      base.StopWinMeterCelebrations();
      if (this.pSprite_ParticleLoopController[this.iCurrentCelebrationLevel] == null || this.pSample_ParticleLoopSamples[this.iCurrentCelebrationLevel] == null)
        return;
      this.pSample_ParticleLoopSamples[this.iCurrentCelebrationLevel].SetFadeOut(250f);
    }

    /// <summary>
    /// Stops the exclamations and, during free spins, brings the music back to full volume. From
    /// level 1 upward it also stops the blast timer and the coin-loop sound, then hides, stops and
    /// clears the trails, blast and coin spray.
    /// </summary>
    public override void StopCelebrations()
    {
      base.StopCelebrations();
      this.StopMainAreaSamples();
      if (this.m_bDoingFreeSpins)
        this.SetToVolumeFreeGameMusic(100);
      if (this.iCurrentCelebrationLevel < 1)
        return;
      // Stopping the timer first keeps StartTrailAnimation from restarting the sprites after they
      // are cleared below.
      HydraTime.StopTimer(this.iBigwinTimerBlastID, false);
      this.pSprite_BigWin_Trails.SetFadeLevel(0.0f);
      this.pSprite_BigWin_Trails.StopAnimation();
      this.pSprite_BigWin_Trails.ClearActionsQueue();
      this.pSprite_BigWin_Blast.SetFadeLevel(0.0f);
      this.pSprite_BigWin_Blast.StopAnimation();
      this.pSprite_BigWin_Blast.ClearActionsQueue();
      this.pAssetMap.pSample_Liquid_BigWinCoinsLoop.Stop();
      this.pSprite_BigWin_CoinSpray.SetFadeLevel(0.0f);
      this.pSprite_BigWin_CoinSpray.StopAnimation();
      this.pSprite_BigWin_CoinSpray.ClearActionsQueue();
    }
  }
}
