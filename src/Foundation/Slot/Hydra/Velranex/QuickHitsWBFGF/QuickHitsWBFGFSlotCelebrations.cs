/*
 * Configures the win celebrations for this game. The constructor pairs win amounts with countup
 * times, sets four payout thresholds and nine pay samples, registers three looping coin particle
 * systems, and builds a big-win sequence of intro, loop and outro compositions. That sequence
 * starts at fade 0. HandleFreeSpinsEnded raises fBigWinAECompFadeLevel to 1 when free spins pay at
 * threshold level 3 or above. PlayPayingOutSound then queues the sequence at that level and resets
 * it to 0, so only the payout after that arming is visible. Free-spin music is scheduled on a
 * timer sprite so it can start after FreeSpinMusicDelay.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWBFGF
{
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
  public class QuickHitsWBFGFSlotCelebrations : HydraSlotCelebrations
  {
    private QuickHitsWBFGFAssetMap pAssetMap;
    private PhantomSprite pSprite_BigWinAECompIntro = new PhantomSprite();
    private PhantomSprite pSprite_BigWinAECompLoop = new PhantomSprite();
    private PhantomSprite pSprite_BigWinAECompOutro = new PhantomSprite();
    private PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);
    private PhantomSample coinSplashSound;
    private PhantomSample coinAndGemSplashSound;
    private PhantomSprite coinSoundSprite = new PhantomSprite();
    private PhantomSprite coinGemSoundSprite = new PhantomSprite();
    private float fBigWinAECompFadeLevel;
    private PhantomSprite bigWinParticleSprite = new PhantomSprite();
    private PhantomSprite freeSpinMusicTimer;

    public QuickHitsWBFGFSlotCelebrations(bool showingCash,
                                     HydraVelranexAssetMap assetMap_Velranex,
                                     QuickHitsWBFGFAssetMap assetMap_QuickHits) : base(showingCash)
    {
      pAssetMap = assetMap_QuickHits;

      // Entry i of this array is paired with entry i of rupWinAmounts, so both arrays must keep
      // the same length of nine.
      float[] rupFinalCountupTimes =
      {
              1253, // 0 Main
              2096, // 1/3 win
              3253, // 2/3 win
              5031, // medium
              10065, // large
              26841, // free spin
              33560,
              80571, // big win
              161113  // megawin
      };
      int[] rupWinAmounts = {
        0,     // no sound until countup really starts
        25,    // 20-30 sound has same fanfare countup
        41,    // 30-40 sound has same countup
        97,    // medium pay finished sound
        161,   // large pay sound
        241,   // first 5 line pay large
        520,   // Second 5 line pay
        1250,  // FINAL 5 line pay
        10000000 // Massively Large win.  Shouldn't happen
        };

      SetWinAmountsAndCountupDurations(rupWinAmounts, rupFinalCountupTimes);

      SetPlayTrailingAudioForBangups(true);

      // HandleFreeSpinsEnded treats level 3 and above, which starts at 30 here, as a big win.
      SetThreshold(0, 0.0f);          // 0 < 10x
      SetThreshold(1, 10.0f);         // >10 <=20
      SetThreshold(2, 20.0f); // 20 < 30x
      SetThreshold(3, 30.0f);       // 30 < 40x

      // Indexes 0 to 8 are read, so pSamples_Pays must hold at least nine samples.
      PhantomSample[] sampleArray =
      {
        assetMap_QuickHits.pSamples_Pays[0],
        assetMap_QuickHits.pSamples_Pays[1],
        assetMap_QuickHits.pSamples_Pays[2],
        assetMap_QuickHits.pSamples_Pays[3],
        assetMap_QuickHits.pSamples_Pays[4],
        assetMap_QuickHits.pSamples_Pays[5],
        assetMap_QuickHits.pSamples_Pays[6],
        assetMap_QuickHits.pSamples_Pays[7],
        assetMap_QuickHits.pSamples_Pays[8]
      };

      InitBaseSamples(sampleArray, null);
      SetBangupFadeOutDuration(500.0f);

      coinSplashSound = assetMap_QuickHits.pSample_Set3_Coins;
      coinAndGemSplashSound = assetMap_QuickHits.pSample_Set3_CoinsAndGems;
      // Celebration levels 1 and 2 loop glowing coins, and level 3 loops coins and gems. Each loop
      // has a 3000 delay and its matching splash sound.
      AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoins, 1);
      SetMainAreaParticleSystemToLoopWithDelay(1, true, 3000, coinSplashSound);
      AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoins, 2);
      SetMainAreaParticleSystemToLoopWithDelay(2, true, 3000, coinSplashSound);
      AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoinsAndGems, 3);
      SetMainAreaParticleSystemToLoopWithDelay(3, true, 3000, coinAndGemSplashSound);

      // create the intro
      pSprite_BigWinAECompIntro.CreateFromAnimatingAEComposition(assetMap_QuickHits.pAEComp_TransitionandCelebrationScreens_BigWinIn_AECompData);
      pSprite_BigWinAECompIntro.SetFadeLevel(0.0f);
      pSprite_BigWinAECompIntro.SetMidPosition(pPoint_WorldMid);

      // Create the looping part
      pSprite_BigWinAECompLoop.CreateFromAnimatingAEComposition(assetMap_QuickHits.pAEComp_TransitionandCelebrationScreens_BigWinCycle_AECompData);
      pSprite_BigWinAECompLoop.SetFadeLevel(0.0f);
      pSprite_BigWinAECompLoop.SetMidPosition(pPoint_WorldMid);

      // create the particle emitter
      bigWinParticleSprite.CreateFromParticleSystem(assetMap_QuickHits.pParticle_BigWinParticle);
      bigWinParticleSprite.SetMidPositionXY(0.5f, 0.5f);
      // The particle emitter becomes layer 0 of the loop composition, so it plays inside the
      // looping part.
      pSprite_BigWinAECompLoop.GetAEComp().ReplaceLayerWithPhantomSprite(0, bigWinParticleSprite);

      // create the outro
      pSprite_BigWinAECompOutro.CreateFromAnimatingAEComposition(assetMap_QuickHits.pAEComp_TransitionandCelebrationScreens_BigWinOut_AECompData);
      pSprite_BigWinAECompOutro.SetFadeLevel(0.0f);
      pSprite_BigWinAECompOutro.SetMidPosition(pPoint_WorldMid);
      // The big-win sprites stay invisible until HandleFreeSpinsEnded arms them.
      fBigWinAECompFadeLevel = 0.0f;

      freeSpinMusicTimer = new PhantomSprite();

      // Free-spin music starts with no delay unless the property is set later.
      FreeSpinMusicDelay = 0.0f;
    }// end QuickHitsWBFGFSlotCelebrations

    override protected void PlayPayingOutSound(bool m_bDoingFreeSpins)
    {
      base.PlayPayingOutSound(m_bDoingFreeSpins);
      float fNowTime = PhantomUtil.PhantomGetTimeMS();
      // The sequence is queued only when the current celebration level has an award sprite.
      if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
      {
        pSprite_BigWinAECompIntro.QueueFade(fNowTime, 0.0f, fBigWinAECompFadeLevel, 0);
        pSprite_BigWinAECompIntro.QueueStartAnimation(fNowTime);
        // The timeline runs as follows. The intro plays from now to now+660, and the loop and
        // particles run from now+660 to now+1660. The outro then starts and is hidden and stopped
        // after its own animation duration.
        fNowTime += 660;
        pSprite_BigWinAECompIntro.QueueStopAnimation(fNowTime);
        pSprite_BigWinAECompIntro.QueueFade(fNowTime, fBigWinAECompFadeLevel, 0.0f, 0);
        pSprite_BigWinAECompLoop.QueueFade(fNowTime, 0.0f, fBigWinAECompFadeLevel, 0);
        pSprite_BigWinAECompLoop.QueueStartAnimation(fNowTime);
        bigWinParticleSprite.QueueStartAnimation(fNowTime);
        // This three-argument fade shows the particles at full level straight away, regardless of
        // fBigWinAECompFadeLevel.
        bigWinParticleSprite.QueueFade(fNowTime, 1.0f, 0);
        fNowTime += 1000;
        pSprite_BigWinAECompLoop.QueueStopAnimation(fNowTime);
        pSprite_BigWinAECompLoop.QueueFade(fNowTime, fBigWinAECompFadeLevel, 0.0f, 0);
        bigWinParticleSprite.QueueStopAnimation(fNowTime);
        bigWinParticleSprite.QueueFade(fNowTime, 0.0f, 0);
        pSprite_BigWinAECompOutro.QueueStartAnimation(fNowTime);
        pSprite_BigWinAECompOutro.QueueFade(fNowTime, 0.0f, fBigWinAECompFadeLevel, 0);
        pSprite_BigWinAECompOutro.QueueFade(fNowTime + pSprite_BigWinAECompOutro.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1), 1.0f, 0.0f, 0);
        pSprite_BigWinAECompOutro.QueueStopAnimation(fNowTime + pSprite_BigWinAECompOutro.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1));
      }
      // The level is reset on every call, armed or not, so a later payout is not shown as a big
      // win unless it is armed again.
      fBigWinAECompFadeLevel = 0.0f;

    }// end PlayPayingOutSound

    override public void DrawMainAreaCelebrations()
    {
      base.DrawMainAreaCelebrations();
      // draw from bottom to top
      pSprite_BigWinAECompLoop.Draw();
      pSprite_BigWinAECompOutro.Draw();
      // The intro is drawn last so it sits above the loop and outro.
      pSprite_BigWinAECompIntro.Draw();
    }// end DrawMainAreaCelebrations

    override public void StopCelebrations()
    {
      base.StopCelebrations();
      pAssetMap.pSample_BigWinSound.Stop();
      // Clearing these queues cancels any coin sounds still scheduled on the sound sprites.
      coinSoundSprite.ClearActionsQueue();
      coinGemSoundSprite.ClearActionsQueue();
    }// end StopCelebrations

    override public void Update()
    {
      base.Update();

      // audio
      coinSoundSprite.Update();
      coinGemSoundSprite.Update();

      // aecomps
      pSprite_BigWinAECompLoop.Update();
      pSprite_BigWinAECompOutro.Update();
      pSprite_BigWinAECompIntro.Update();

      freeSpinMusicTimer.Update();
    }// end Update

    override protected void HandleFreeSpinsStarted(SlotEvent e)
    {
      // The reset comes before the base handler, so the free-spin total counts up from zero.
      ResetWinAmount();
      base.HandleFreeSpinsStarted(e);

      // have to do this because we reset the count
      m_Accumulator_winAmount.Update();
    }// HandleFreeSpinsStarted

    public void SetFreeSpinOffsetEarly(long amount)
    {
      // The accumulator is updated at once so the added amount shows before the next frame.
      AddToAccumulator(amount, 0, PhantomUtil.PhantomGetTimeMS());
      m_Accumulator_winAmount.Update();
    }// end SetFreeSpinOffsetEarly

    override protected void HandleFreeSpinsEnded(SlotEvent e)
    {
      base.HandleFreeSpinsEnded(e);

      SlotEventFreeSpinsEnded se = e as SlotEventFreeSpinsEnded;
      // If e is not a SlotEventFreeSpinsEnded, se is null and reading creditsPaid throws.
      int iCelebrationLevel = GetPayoutThreshold(GetTotalBetAmount(), se.creditsPaid);
      if (iCelebrationLevel >= 3)
      {
        fBigWinAECompFadeLevel = 1.0f;
      }// end if
    }// end HandleFreeSpinsEnded

    /// <summary>
    /// This value is in milliseconds and is added to the current time when the music is queued.
    /// </summary>
    public float FreeSpinMusicDelay { get; set; }

    public override void StartFreeSpinMusic()
    {
      float fNowTime = PhantomUtil.PhantomGetTimeMS();
      // Pending music actions are cleared so repeated calls do not stack up playback.
      freeSpinMusicTimer.ClearActionsQueue();
      // Nothing is scheduled if the music is already playing.
      if (pSample_FreeSpinsMusic != null && !pSample_FreeSpinsMusic.IsPlaying(0))
      {
        pSample_FreeSpinsMusic.Stop();
        pSample_FreeSpinsMusic.SetSampleType(1); // PICK_MUSIC
        freeSpinMusicTimer.QueuePlaySound(fNowTime + FreeSpinMusicDelay, pSample_FreeSpinsMusic, true);
        if (pSample_FreeSpinsCounter != null)
        {
          // The counter fades in 800 before the music starts. For example, with a delay of 2000
          // the counter fades in at now+1200 and the music starts at now+2000. Its volume is set
          // to 0 at once so it stays silent until the fade.
          freeSpinMusicTimer.QueueFadeInSound(fNowTime + FreeSpinMusicDelay - 800, FreeSpinMusicFadeInDuration, pSample_FreeSpinsCounter, true);
          pSample_FreeSpinsCounter.SetVolume(0);
        }// end if
      }// end if
    }// end StartFreeSpinMusic

    public override void StopFreeSpinMusic(float fadeOutDuration)
    {
      // Stopping is left entirely to the base class.
      base.StopFreeSpinMusic(fadeOutDuration);
    }
  }// end QuickHitsWBFGFSlotCelebrations
}// end namespace
