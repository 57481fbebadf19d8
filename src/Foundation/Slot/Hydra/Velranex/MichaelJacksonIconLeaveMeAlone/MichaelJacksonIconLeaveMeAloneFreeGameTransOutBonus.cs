/*
 * Plays the celebration that ends free games: it shows the total win on a meter over a dimmed
 * backdrop, switches back to reel set 0, and later tears the celebration down. InitBonus builds
 * every sprite and formats the win text, so CurrentReelSet, BetPerLine, ShowAsCash, FreeGamesType
 * and the getFreeSpinsWinAmount delegate must be set first. The intro substate queues timed fades,
 * animations, sounds and a dummy action. When that action completes, the switch-reel-set substate
 * restores the base reels, fades the meter and ends the bonus with -1. The statue animations keep
 * running afterwards until EndStatueAnimations plays the exit and schedules ClearSprites, and
 * _bSpritesCleared gates Update and Draw throughout.
 */
using System;
using RENNOTIA.Hydra.Standard.Util;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  public class MichaelJacksonIconLeaveMeAloneFreeGameTransOutBonus : MichaelJacksonIconLeaveMeAloneBonus
  {
    public delegate void DelegateSwitchReelSets(int nextReelSetId);
    /// <summary>
    /// Supplies the free-spins win that InitBonus passes to GetFormattedNumberStringFromPennies for
    /// the tally text.
    /// </summary>
    public delegate long DelegateGetFreeSpinsWinAmount();
    
    /// <summary>
    /// Only the intro and switch-reel-set substates have enter and update functions registered; the
    /// switch-reel-set substate ends the bonus directly.
    /// </summary>
    private const int SUBSTATE_INTRO = 100;
    private const int SUBSTATE_SWITCH_REEL_SET = 101;
    private const int SUBSTATE_OUTRO = 102;

    private MichaelJacksonIconLeaveMeAloneReelSet _reelSet_Current;
    private MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;
    private int _iFreeGamesType;
    private long _lBetPerLine;
    private bool _bShowAsCash;
    
    private PhantomSprite _sprite_CelebrationEnter;
    private PhantomSprite _sprite_CelebrationEnterBkg;
    private PhantomSprite _sprite_CelebrationIdleAEComp;
    private PhantomSprite _sprite_CelebrationIdleParticle;
    private PhantomSprite _sprite_CelebrationIdleBkg;
    private PhantomSprite _sprite_CelebrationExitAEComp;
    private PhantomSprite _sprite_CelebrationExitParticle;
    private PhantomSprite _sprite_TallyBox;
    private PhantomSprite _sprite_TallyFont;
    private PhantomSprite _sprite_YouWon;
    /// <summary>
    /// A bare sprite used only to queue timed sound fades and plays.
    /// </summary>
    private PhantomSprite _sprite_SoundHandler;
    /// <summary>
    /// The caller supplies this backdrop and it is kept across runs; ClearSprites only resets its
    /// fade and never nulls it.
    /// </summary>
    private PhantomSprite _sprite_BlackBackground;

    /// <summary>
    /// True whenever no celebration sprites exist: at construction and after ClearSprites. Update
    /// and Draw skip all work while it is true, and ClearSprites uses it so it runs only once per
    /// build.
    /// </summary>
    private bool _bSpritesCleared;
    public DelegateSwitchReelSets switchReelSets;
    public DelegateGetFreeSpinsWinAmount getFreeSpinsWinAmount;

    public MichaelJacksonIconLeaveMeAloneFreeGameTransOutBonus(MichaelJacksonIconLeaveMeAloneAssetMap assetMap_game, PhantomSprite blackBkg)
    {
      _assetMap_Game = assetMap_game;
      _sprite_SoundHandler = new PhantomSprite();
      _bSpritesCleared = true;

      _sprite_BlackBackground = blackBkg;
      _sprite_BlackBackground.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(1));
      // Scales the backdrop to cover coordinate rect 1; for example, a 1920-wide rect over a
      // 64-wide texture gives an x scale of 30.
      var xScale = _assetMap_Game.Coords.GetRect(1).w/blackBkg.GetPhantomTexture().GetWidth();
      _sprite_BlackBackground.SetXScale(xScale);
      var yScale = _assetMap_Game.Coords.GetRect(1).h/blackBkg.GetPhantomTexture().GetHeight();
      _sprite_BlackBackground.SetYScale(yScale);
      // Starts invisible; the intro fades it to half opacity and EndStatueAnimations fades it back
      // out.
      _sprite_BlackBackground.SetFadeLevel(0.0f);
      
      // add the sub-state functions to the dictionaries
      bonusEnterFuncs.Add(SUBSTATE_INTRO, EnterFreeGameTransOutIntroSubstate);
      bonusEnterFuncs.Add(SUBSTATE_SWITCH_REEL_SET, EnterTransOutSwitchReelSetSubstate);
      bonusUpdateFuncs.Add(SUBSTATE_INTRO, UpdateTransOutIntroSubstate);
      bonusUpdateFuncs.Add(SUBSTATE_SWITCH_REEL_SET, UpdateTransOutSwitchReelSetSubstate);
    }
    
    public int FreeGamesType
    {
      get     { return _iFreeGamesType; }
      set { _iFreeGamesType = value; }
    }

    public MichaelJacksonIconLeaveMeAloneReelSet CurrentReelSet
    {
      get { return _reelSet_Current; }
      set { _reelSet_Current = value; }
    }

    public long BetPerLine
    {
      get { return _lBetPerLine; }
      set { _lBetPerLine = value; }
    }
    
    public bool ShowAsCash
    {
      get { return _bShowAsCash; }
      set { _bShowAsCash = value; }
    }
    
    public void AttachSwitchReelSets(DelegateSwitchReelSets delegateMethod)
    {
      switchReelSets = delegateMethod;
    }
    
    public void AttachGetFreeSpinsWinAmount(DelegateGetFreeSpinsWinAmount delegateMethod)
    {
      getFreeSpinsWinAmount = delegateMethod;
    } 
    
    public override void InitBonus()
    {
      base.InitBonus();
      
      if (FreeGamesType == 1)
      {
        System.GC.Collect();
      }
      
      //CENTERMENU
      var celebrationPos = _assetMap_Game.Coords.GetMidPoint(1);

      // Particles are swapped into layers 0, 1, 5 and 2 of the enter comp; ClearSprites later
      // frees them through those same layers.
      var aeCompEnter = _assetMap_Game._aeComp_Celebration_Enter_AECompData.Clone();
      var particleEnterBehindStatue = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Celebration_EnterBehindStatue.Clone(), default(PhantomPoint), 1.0f, true, true);
      aeCompEnter.ReplaceLayerWithPhantomSprite(0, particleEnterBehindStatue, false);
      var particleEnterTrailYellow01 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Celebration_EnterYellowTrail01.Clone(), default(PhantomPoint), 1.0f, false, true);
      aeCompEnter.ReplaceLayerWithPhantomSprite(1, particleEnterTrailYellow01, false);
      var particleEnterTrailYellow02 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Celebration_EnterYellowTrail02.Clone(), default(PhantomPoint), 1.0f, false, true);
      aeCompEnter.ReplaceLayerWithPhantomSprite(5, particleEnterTrailYellow02, false);
      var particleEnterTrailYellow03 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Celebration_EnterYellowTrail03.Clone(), default(PhantomPoint), 1.0f, false, true);
      aeCompEnter.ReplaceLayerWithPhantomSprite(2, particleEnterTrailYellow03, false);

      _sprite_CelebrationEnter = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompEnter, celebrationPos, 0.0f);
      _sprite_CelebrationEnterBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Celebration_Enter_Bkg_AECompData, celebrationPos, 0.0f);

      _sprite_CelebrationIdleAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Celebration_Idle_AECompData.Clone(), celebrationPos, 0.0f);
      _sprite_CelebrationIdleParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Celebration_Idle.Clone(), celebrationPos, 1.0f, true, true);
      _sprite_CelebrationIdleBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Celebration_Idle_Bkg_AECompData, celebrationPos, 0.0f);
      
      //METER
      var aeCompMeterCounter = _assetMap_Game._aeComp_PickEm_Meter_AECompData.Clone();
      var particleSparkle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Meter_Sparkle.Clone(), default(PhantomPoint), 1.0f, true, true);
      // Layer 14 holds the sparkle particle, which ClearSprites frees through the tally box.
      aeCompMeterCounter.ReplaceLayerWithPhantomSprite(14, particleSparkle, false);
      
      _sprite_TallyBox = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompMeterCounter, _assetMap_Game.Coords.GetMidPoint(135), 0.0f);
      
      _sprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_CreditsMeter,
                                                                _assetMap_Game.Coords.GetMidPoint(136), 
                                                                0.0f, 
                                                                string.Empty, 
                                                                _assetMap_Game.Coords.GetRect(136).w);

      // Calls getFreeSpinsWinAmount immediately, so the delegate must be attached before
      // InitBonus. The two bet-per-line comparisons are passed as formatting flags; a bet per line
      // of 50 gives false for both, and 500 gives false then true.
      _sprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(getFreeSpinsWinAmount(), BetPerLine > 1000000000L, BetPerLine >= 100, false, 1, ShowAsCash));

      _sprite_YouWon = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Meter_YouWon_AECompData, _assetMap_Game.Coords.GetMidPoint(135), 0.0f);
      
      //END CELEBRATION
      _sprite_CelebrationExitAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Celebration_Exit_AECompData, celebrationPos, 0.0f);
      _sprite_CelebrationExitParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Celebration_Exit, celebrationPos, 1.0f, true, true);

      // Cleared only after every sprite exists, so Update and Draw never see a half-built set.
      _bSpritesCleared = false;
      
      // start the bonus substate
      SwitchToSubstate(SUBSTATE_INTRO);
    }

    //-------------------------------
    // Intro
    //-------------------------------
    private void EnterFreeGameTransOutIntroSubstate(float fTime)
    {
      // CurrentReelSet is used without a check, so it must be assigned before InitBonus.
      CurrentReelSet.EndPaylineCycle();

      const float FADE_TIME = 200.0f;
      const float INTRO_DELAY = 500.0f;

      _sprite_BlackBackground.QueueFade(fTime, 0.0f, 0.5f, FADE_TIME);
      _sprite_CelebrationEnterBkg.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
      _sprite_CelebrationEnterBkg.QueueStartAnimation(fTime);
      _sprite_CelebrationEnter.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
      _sprite_CelebrationEnter.QueueStartAnimation(fTime);
      
      //Show the win on the meter
      fTime += FADE_TIME;
      fTime += INTRO_DELAY;

      _sprite_YouWon.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
      _sprite_YouWon.QueueStartAnimation(fTime);
      _sprite_TallyBox.QueueFade(fTime, 0.0f, 1.0f, 200f);
      _sprite_TallyBox.QueueStartAnimation(fTime);
      _sprite_TallyFont.QueueFade(fTime, 0.0f, 1.0f, 200f);

      float wait;
      
      // Type 0 fades its own loop and stops its credit sync. Every other type takes the else
      // branch, which fades two loops and stops two syncs.
      if (FreeGamesType == 0)
      {
        _sprite_SoundHandler.QueueFadeOutSound(fTime, 200.0f, _assetMap_Game._sample_MJ3_LMA_FG_Loop, false);
        
        _assetMap_Game._sample_MJ3_LMA_FG_CreditSync.Stop();
        _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._samples_Celebrations[0]); 
        // The intro lasts this long after the meter appears: 700 + 3917 = 4617 ms from entry for
        // type 0, and 700 + 2557 = 3257 ms for any other type.
        wait = 3917;
      }
      else
      {
        _sprite_SoundHandler.QueueFadeOutSound(fTime, 200.0f, _assetMap_Game._sample_MJ3_BB_BJ_Loop, false);
        _sprite_SoundHandler.QueueFadeOutSound(fTime, 200.0f, _assetMap_Game._sample_MJ3_BB_BeatIt_Loop, false);
        
        _assetMap_Game._sample_MJ3_BB_BJ_CreditSync.Stop();
        _assetMap_Game._sample_MJ3_BB_BeatIt_CreditSync.Stop();
        _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._samples_Celebrations[1]);
        wait = 2557;
      }

      var celebrationDelay = 3000;
      // The swap to the idle celebration happens at the enter duration plus 3000 ms after the
      // meter appears. With a 2000 ms enter comp that is 5700 ms from entry, which is later than
      // the intro's dummy action, so these queued actions still run after the substate has moved
      // on.
      var waitTime = _sprite_CelebrationEnter.GetAnimatingAEComp().GetAnimationDuration() + celebrationDelay;

      _sprite_CelebrationEnterBkg.QueueFade(fTime + waitTime, 1.0f, 0.0f, 0.0f);
      _sprite_CelebrationEnter.QueueStopAnimation(fTime + waitTime);
      _sprite_CelebrationIdleBkg.QueueFade(fTime + waitTime, 0.0f, 1.0f, 0.0f);
      _sprite_CelebrationIdleBkg.QueueStartAnimation(fTime + waitTime);
      _sprite_CelebrationIdleAEComp.QueueFade(fTime + waitTime, 0.0f, 1.0f, 0.0f);
      _sprite_CelebrationIdleAEComp.QueueStartAnimation(fTime + waitTime);
      _sprite_CelebrationIdleParticle.QueueStartAnimation(fTime + waitTime);

      _sprite_BonusDummyTimer.QueueDummyAction(fTime + wait, 0.0f);
    }

    private void UpdateTransOutIntroSubstate()
    {
      if (_sprite_BonusDummyTimer.ActionsComplete())
      {
        SwitchToSubstate(SUBSTATE_SWITCH_REEL_SET);
      }
    }

    //Switch back to the base reel set and fade out the meter
    private void EnterTransOutSwitchReelSetSubstate(float fTime)
    {
      // Restores reel set 0 as soon as the substate starts, while the meter is still visible.
      switchReelSets(0);

      float waitTime;

      if (FreeGamesType == 0)
      {
        waitTime = 3500;
      }
      else
      {
        waitTime = 3500;
      }
      
      // The label, box and text fade out over 200 ms starting at 3500 ms. The dummy action at 4000
      // ms gives the fade 300 ms to finish before the bonus ends.
      _sprite_YouWon.QueueFade(fTime + waitTime, 1.0f, 0.0f, 200.0f);
      _sprite_YouWon.QueueStopAnimation(fTime + waitTime);
      _sprite_TallyBox.QueueFade(fTime + waitTime, 1.0f, 0.0f, 200.0f);
      _sprite_TallyBox.QueueStopAnimation(fTime + waitTime);
      _sprite_TallyFont.QueueFade(fTime + waitTime, 1.0f, 0.0f, 200.0f);
      
      waitTime += 500;
      
      _sprite_BonusDummyTimer.QueueDummyAction(fTime + waitTime, 0.0f);
    }

    private void UpdateTransOutSwitchReelSetSubstate()
    {
      if (_sprite_BonusDummyTimer.ActionsComplete())
      {
        SwitchToSubstate(-1);
      }
    }

    /// <summary>
    /// Called from outside to close the celebration. It relies on sprites from InitBonus that
    /// ClearSprites has not yet released. It reads the clock directly because no substate time is
    /// passed in.
    /// </summary>
    public void EndStatueAnimations()
    {
      float now = PhantomUtil.PhantomGetTimeMS();
      
      _sprite_CelebrationExitAEComp.QueueFade(now, 0.0f, 1.0f, 0.0f);
      _sprite_CelebrationExitAEComp.QueueStartAnimation(now);
      _sprite_CelebrationExitParticle.QueueStartAnimation(now);
      _sprite_CelebrationIdleAEComp.QueueFade(now, 1.0f, 0.0f, 0.0f);
      _sprite_CelebrationIdleAEComp.QueueStopAnimation(now);
      // The idle particle stops and is killed 300 ms after the exit starts, while the backdrop
      // fades from 0.5 to 0 between 200 and 400 ms.
      _sprite_CelebrationIdleParticle.QueueStopAnimation(now + 300);
      _sprite_CelebrationIdleParticle.QueueKillParticles(now + 300);
      _sprite_BlackBackground.QueueFade(now + 200, 0.5f, 0.0f, 200f);
      
      // ClearSprites runs after 5000 ms, which leaves the exit animation time to play.
      HydraTime.StartTimer(5000f, false ,-1 ,ClearSprites);
    }

    public void ClearSprites()
    {
      if (!_bSpritesCleared)
      {
        // The backdrop is not owned here, so it is only hidden.
        _sprite_BlackBackground.SetFadeLevel(0.0f);
        // Particles attached as layer replacements have no field of their own, so they are freed
        // through their layers.
        _sprite_CelebrationEnter.GetAEComp().GetLayer(0).GetReplacementSprite().nullPointers();
        _sprite_CelebrationEnter.GetAEComp().GetLayer(1).GetReplacementSprite().nullPointers();
        _sprite_CelebrationEnter.GetAEComp().GetLayer(2).GetReplacementSprite().nullPointers();
        _sprite_CelebrationEnter.GetAEComp().GetLayer(5).GetReplacementSprite().nullPointers();
        _sprite_CelebrationEnter.nullPointers();
        _sprite_CelebrationEnter = null;
        _sprite_CelebrationIdleAEComp.nullPointers();
        _sprite_CelebrationIdleAEComp = null;
        _sprite_CelebrationIdleBkg.nullPointers();
        _sprite_CelebrationIdleBkg = null;
        _sprite_CelebrationIdleParticle.KillParticles();
        _sprite_CelebrationIdleParticle.nullPointers();
        _sprite_CelebrationIdleParticle = null;
        _sprite_CelebrationExitAEComp.nullPointers();
        _sprite_CelebrationExitAEComp = null;
        _sprite_CelebrationExitParticle.KillParticles();
        _sprite_CelebrationExitParticle.nullPointers();
        _sprite_CelebrationExitParticle = null;
        _sprite_YouWon.nullPointers();
        _sprite_YouWon = null;
        _sprite_TallyBox.GetAEComp().GetLayer(14).GetReplacementSprite().nullPointers();
        _sprite_TallyBox.nullPointers();
        _sprite_TallyBox = null;
        _sprite_TallyFont.nullPointers();
        _sprite_TallyFont = null;

        System.GC.Collect();

        _bSpritesCleared = true;
      }
    }

    //----------------------------------
    // Drawing, and basic sprite methods
    //----------------------------------
    public void Update()
    {
      if (!_bSpritesCleared)
      {
        _sprite_SoundHandler.Update();
        _sprite_CelebrationEnter.Update();
        _sprite_CelebrationEnterBkg.Update();
        _sprite_CelebrationIdleParticle.Update();
        _sprite_CelebrationIdleAEComp.Update();
        _sprite_CelebrationIdleBkg.Update();
        _sprite_CelebrationExitAEComp.Update();
        _sprite_CelebrationExitParticle.Update();
        _sprite_TallyBox.Update();
        _sprite_YouWon.Update();
        _sprite_TallyFont.Update();
        _sprite_BlackBackground.Update();
      }
    }

    public void Draw()
    {
      if (!_bSpritesCleared)
      {
        // The backdrop draws first, so it dims the game beneath the celebration and the meter; the
        // tally text draws last, over its box.
        _sprite_BlackBackground.Draw();
        _sprite_CelebrationEnterBkg.Draw();
        _sprite_CelebrationIdleBkg.Draw();
        _sprite_CelebrationIdleAEComp.Draw();
        _sprite_CelebrationIdleParticle.Draw();
        _sprite_CelebrationEnter.Draw();
        _sprite_CelebrationExitAEComp.Draw();
        _sprite_CelebrationExitParticle.Draw();
        _sprite_YouWon.Draw();
        _sprite_TallyBox.Draw();
        _sprite_TallyFont.Draw();
      }
    }
  }
}
