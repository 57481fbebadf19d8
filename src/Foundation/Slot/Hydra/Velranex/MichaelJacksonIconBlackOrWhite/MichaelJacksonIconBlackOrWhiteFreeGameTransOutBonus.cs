/*
 * Runs the celebration that ends free spins: a dimmed backdrop, a statue enter animation, a win
 * tally, celebration sound, and then a return to the base reel set. Before InitBonus, the caller
 * sets FreeGamesType, CurrentReelSet, BetPerLine and ShowAsCash and attaches both delegates;
 * InitBonus then builds the per-run sprites, formats the win and enters the intro substate. The
 * intro queues the enter animation, the tally and the sounds, then hands over to a substate that
 * switches to reel set 0 and fades the tally out. The statue idle animation keeps running until
 * EndStatueAnimations plays the exit and schedules ClearSprites 5000 ms later. Update and Draw
 * work only between InitBonus and ClearSprites.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using T_AssetMap = RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite.MichaelJacksonIconBlackOrWhiteAssetMap;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivisionByZeroChecks, false)]
  public class MichaelJacksonIconBlackOrWhiteFreeGameTransOutBonus : MichaelJacksonIconBlackOrWhiteBonus
  {
    /// <summary>
    /// Called with 0 when the switch-reel-set substate starts, to return to the base reel set.
    /// </summary>
    public delegate void DelegateSwitchReelSets(int nextReelSetId);
    /// <summary>
    /// Supplies the free spins win in pennies for the tally text; InitBonus calls it once, so it
    /// must be attached before then.
    /// </summary>
    public delegate long DelegateGetFreeSpinsWinAmount();
    public DelegateSwitchReelSets switchReelSets;
    public DelegateGetFreeSpinsWinAmount getFreeSpinsWinAmount;
    
    /// <summary>
    /// Only the intro and switch-reel-set ids get handlers in the constructor.
    /// </summary>
    const int SUBSTATE_INTRO      = 100;
    const int SUBSTATE_SWITCH_REEL_SET   = 101;
    const int SUBSTATE_OUTRO      = 102;

    MichaelJacksonIconBlackOrWhiteReelSet _reelSet_Current;

    T_AssetMap _assetMap_Game;

    int _iFreeGamesType;
    long _lBetPerLine;
    /// <summary>
    /// Passed to the number formatter for the tally text.
    /// </summary>
    bool _bShowAsCash;

    PhantomSprite _sprite_CelebrationEnter;
    PhantomSprite _sprite_CelebrationEnterBkg;
    PhantomSprite _sprite_CelebrationIdleAEComp;
    PhantomSprite _sprite_CelebrationIdleParticle;
    PhantomSprite _sprite_CelebrationIdleBkg;
    PhantomSprite _sprite_CelebrationExitAEComp;
    PhantomSprite _sprite_CelebrationExitParticle;
    PhantomSprite _sprite_TallyBox;
    PhantomSprite _sprite_TallyFont;
    PhantomSprite _sprite_YouWon;
    /// <summary>
    /// A plain sprite used only to queue sound fades and plays on the intro timeline; it is created
    /// once and kept across runs.
    /// </summary>
    PhantomSprite _sprite_SoundHandler;
    /// <summary>
    /// Supplied by the owner and kept across runs; its fade goes from 0 to 0.5 in the intro and
    /// back to 0 at the end.
    /// </summary>
    PhantomSprite _sprite_BlackBackground;

    /// <summary>
    /// True whenever the per-run sprites do not exist, at construction and after ClearSprites, and
    /// false from InitBonus onward. It gates Update and Draw and makes ClearSprites act once per
    /// build.
    /// </summary>
    bool _bSpritesCleared;
    
    public MichaelJacksonIconBlackOrWhiteFreeGameTransOutBonus(T_AssetMap assetMap_game, PhantomSprite blackBkg)
    {
      _assetMap_Game = assetMap_game;

      _sprite_SoundHandler = new PhantomSprite();

      _bSpritesCleared = true;

      _sprite_BlackBackground = blackBkg;
      _sprite_BlackBackground.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(2));
      // Scales the black texture to fill coords rect 2; for example, a 1920-wide rect over a
      // 16-pixel texture gives an x scale of 120.
      float xScale = _assetMap_Game.Coords.GetRect(2).w/blackBkg.GetPhantomTexture().GetWidth();
      _sprite_BlackBackground.SetXScale(xScale);
      float yScale = _assetMap_Game.Coords.GetRect(2).h/blackBkg.GetPhantomTexture().GetHeight();
      _sprite_BlackBackground.SetYScale(yScale);
      _sprite_BlackBackground.SetFadeLevel(0f);

      bonusEnterFuncs.Add(SUBSTATE_INTRO, EnterFreeGameTransOutIntroSubstate);
      bonusEnterFuncs.Add(SUBSTATE_SWITCH_REEL_SET, EnterTransOutSwitchReelSetSubstate);

      bonusUpdateFuncs.Add(SUBSTATE_INTRO, UpdateTransOutIntroSubstate); 
      bonusUpdateFuncs.Add(SUBSTATE_SWITCH_REEL_SET, UpdateTransOutSwitchReelSetSubstate);
    }

    public int FreeGamesType
    {
      get
      {
        return _iFreeGamesType;
      }
      set
      {
        _iFreeGamesType = value;
      }
    }

    public MichaelJacksonIconBlackOrWhiteReelSet CurrentReelSet
    {
      get
      {
        return _reelSet_Current;
      }
      set
      {
        _reelSet_Current = value;
      }
    }

    public long BetPerLine
    {
      get
      {
        return _lBetPerLine;
      }
      set
      {
        _lBetPerLine = value;
      }
    }

    public bool ShowAsCash
    {
      get
      {
        return _bShowAsCash;
      }
      set
      {
        _bShowAsCash = value;
      }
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

      // For type 1 only, a collection is forced before this run's sprites are allocated.
      if(FreeGamesType == 1)
      {
        System.GC.Collect();
      }

      PhantomPoint midPoint = _assetMap_Game.Coords.GetMidPoint(2);

      // Particle trails are swapped into layers 0, 1, 5 and 2 of the enter composition;
      // ClearSprites releases them through the same layer indices, so the two lists must match.
      AnimatingAEComposition aeComp_TransEnter = _assetMap_Game._aeComp_Celebration_Enter_AECompData.Clone();
      PhantomSprite phantomSprite_BehindStatue = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Celebration_EnterBehindStatue.Clone(), new PhantomPoint(), 1f, true, true);
      aeComp_TransEnter.ReplaceLayerWithPhantomSprite(0, phantomSprite_BehindStatue, false);
      PhantomSprite phantomSprite_YellowTrail01 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Celebration_EnterYellowTrail01.Clone(), new PhantomPoint(), 1f, false, true);
      aeComp_TransEnter.ReplaceLayerWithPhantomSprite(1, phantomSprite_YellowTrail01, false);
      PhantomSprite phantomSprite_YellowTrail02 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Celebration_EnterYellowTrail02.Clone(), new PhantomPoint(), 1f, false, true);
      aeComp_TransEnter.ReplaceLayerWithPhantomSprite(5, phantomSprite_YellowTrail02, false);
      PhantomSprite phantomSprite_YellowTrail03 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Celebration_EnterYellowTrail03.Clone(), new PhantomPoint(), 1f, false, true);
      aeComp_TransEnter.ReplaceLayerWithPhantomSprite(2, phantomSprite_YellowTrail03, false);
      _sprite_CelebrationEnter = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_TransEnter, midPoint, 0f);
      _sprite_CelebrationEnterBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Celebration_Enter_Bkg_AECompData, midPoint, 0f);

      _sprite_CelebrationIdleAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Celebration_Idle_AECompData.Clone(), midPoint, 0f);
      _sprite_CelebrationIdleParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Celebration_Idle.Clone(), midPoint, 1f, true, true);
      _sprite_CelebrationIdleBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Celebration_Idle_Bkg_AECompData, midPoint, 0f);

      // The tally box carries a sparkle particle on layer 14, which ClearSprites releases through
      // that layer.
      AnimatingAEComposition aeComp_YouWonBox = _assetMap_Game._aeComp_PickEm_Meter_AECompData.Clone();
      PhantomSprite phantomSprite_Sparkle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Meter_Sparkle.Clone(), new PhantomPoint(), 1f, true, true);
      aeComp_YouWonBox.ReplaceLayerWithPhantomSprite(14, phantomSprite_Sparkle, false);
      _sprite_TallyBox = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_YouWonBox, _assetMap_Game.Coords.GetMidPoint(123), 0f);
      _sprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_CreditsMeter, _assetMap_Game.Coords.GetMidPoint(124), 0f, string.Empty, _assetMap_Game.Coords.GetRect(124).w);
      // The win is read once here and the text is set nowhere else, so the tally stays fixed for
      // the run. The second flag is true when BetPerLine is 100 or more (100 gives true, 50 gives
      // false), and the first is true only above 1000000000.
      _sprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(getFreeSpinsWinAmount(), BetPerLine > 1000000000, BetPerLine >= 100 /* min bet >= $1.00 */, false, 1, ShowAsCash));
      _sprite_YouWon = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Meter_YouWon_AECompData, _assetMap_Game.Coords.GetMidPoint(123), 0f);

      _sprite_CelebrationExitAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Celebration_Exit_AECompData, midPoint, 0f);
      _sprite_CelebrationExitParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Celebration_Exit, midPoint, 1f, true, true);

      _bSpritesCleared = false;

      SwitchToSubstate(SUBSTATE_INTRO);
    }

    /// <summary>
    /// Times are ms from entry. The backdrop fades from 0 to 0.5 over 200 ms, and the enter
    /// animation starts at 0. fTime then advances by 200 + 500, so the You Won, tally and sound
    /// actions run at 700. The dummy timer ends the substate at 700 + 2557 = 3257, which can come
    /// before the idle swap.
    /// </summary>
    void EnterFreeGameTransOutIntroSubstate(float fTime)
    {
      // CurrentReelSet is used without a null check, so it must be set before InitBonus.
      CurrentReelSet.EndPaylineCycle();

      float fTotalDuration = 0f;

      float blackBoardFadeDuration = 200f;
      _sprite_BlackBackground.QueueFade(fTime, 0f, 0.5f, blackBoardFadeDuration);

      _sprite_CelebrationEnterBkg.QueueFade(fTime, 0f, 1f, 0f);
      _sprite_CelebrationEnterBkg.QueueStartAnimation(fTime);
      _sprite_CelebrationEnter.QueueFade(fTime, 0f, 1f, 0f);
      _sprite_CelebrationEnter.QueueStartAnimation(fTime);

      fTime += blackBoardFadeDuration; 

      float youWonFadeDuration = 500f;
      fTime += youWonFadeDuration;
      _sprite_YouWon.QueueFade(fTime, 0f, 1f, 0f);
      _sprite_YouWon.QueueStartAnimation(fTime);

      _sprite_TallyBox.QueueFade(fTime, 0f, 1f, 200f);
      _sprite_TallyBox.QueueStartAnimation(fTime);

      _sprite_TallyFont.QueueFade(fTime, 0f, 1f, 200f);

      // A fixed 2557 ms that sets the intro's length after the 700 ms offset.
      float sfxDuration = 2557f;
      // Type 0 fades out one loop and stops one credit-sync sample, and type 1 does so for two of
      // each. The Stop calls act at once rather than at fTime, while the fades and the celebration
      // sample are queued.
      if(FreeGamesType == 0)
      {
        _sprite_SoundHandler.QueueFadeOutSound(fTime, 200f, _assetMap_Game._sample_MJ3_FG_BOW_Loop);
        _assetMap_Game._sample_MJ3_FG_BOW_CreditSync.Stop();
        // The celebration sample index matches the type, 0 for type 0 and 1 for type 1; any other
        // type plays none.
        _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._samples_Celebrations[0]);
      }
      else if(FreeGamesType == 1)
      {
        _sprite_SoundHandler.QueueFadeOutSound(fTime, 200f, _assetMap_Game._sample_MJ3_BB_BJ_Loop);
        _sprite_SoundHandler.QueueFadeOutSound(fTime, 200f, _assetMap_Game._sample_MJ3_BB_BeatIt_Loop);
        _assetMap_Game._sample_MJ3_BB_BJ_CreditSync.Stop();
        _assetMap_Game._sample_MJ3_BB_BeatIt_CreditSync.Stop();
        _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._samples_Celebrations[1]);
      }

      fTotalDuration = sfxDuration;

      // After the enter animation's length plus 3000 ms, the idle set replaces the enter set at
      // once through zero-length fades.
      float fadeDuration = _sprite_CelebrationEnter.GetAnimatingAEComp().GetAnimationDuration() + 3000f;
      _sprite_CelebrationEnterBkg.QueueFade(fTime + fadeDuration, 1f, 0f, 0f);
      _sprite_CelebrationEnter.QueueStopAnimation(fTime + fadeDuration);
      _sprite_CelebrationIdleBkg.QueueFade(fTime + fadeDuration, 0f, 1f, 0f);
      _sprite_CelebrationIdleBkg.QueueStartAnimation(fTime + fadeDuration);
      _sprite_CelebrationIdleAEComp.QueueFade(fTime + fadeDuration, 0f, 1f, 0f);
      _sprite_CelebrationIdleAEComp.QueueStartAnimation(fTime + fadeDuration);
      _sprite_CelebrationIdleParticle.QueueStartAnimation(fTime + fadeDuration);

      _sprite_BonusDummyTimer.QueueDummyAction(fTime + fTotalDuration);
    }

    void UpdateTransOutIntroSubstate()
    {
      if(_sprite_BonusDummyTimer.ActionsComplete())
      {
        SwitchToSubstate(SUBSTATE_SWITCH_REEL_SET);
      }
    }

    /// <summary>
    /// Switches the reels to set 0 at entry, then holds the tally for 5500 ms for type 0 or 3500 ms
    /// for any other type. The tally fades over 200 ms, and the substate ends 500 ms after the fade
    /// starts, 6000 or 4000 ms after entry.
    /// </summary>
    void EnterTransOutSwitchReelSetSubstate(float fTime)
    {
      switchReelSets(0);

      float fTotalDuration;
      if(FreeGamesType == 0)
      {
        fTotalDuration = 5500f;
      }
      else
      {
        fTotalDuration = 3500f;
      }

      _sprite_YouWon.QueueFade(fTime + fTotalDuration, 1f, 0f, 200f); // 200f fadeout
      _sprite_YouWon.QueueStopAnimation(fTime + fTotalDuration);
      _sprite_TallyBox.QueueFade(fTime + fTotalDuration, 1f, 0f, 200f);
      _sprite_TallyBox.QueueStopAnimation(fTime + fTotalDuration);
      _sprite_TallyFont.QueueFade(fTime + fTotalDuration, 1f, 0f, 200f);

      fTotalDuration += 500f;
      _sprite_BonusDummyTimer.QueueDummyAction(fTime + fTotalDuration);
    }

    void UpdateTransOutSwitchReelSetSubstate()
    {
      if(_sprite_BonusDummyTimer.ActionsComplete())
      {
        // Switches to -1, an id with no handler registered in this class.
        SwitchToSubstate(-1);
      }
    }
    
    /// <summary>
    /// Uses the current clock, since it is called from outside any substate. The exit starts now,
    /// the idle particles stop at +300, and the backdrop fades from 0.5 to 0 between +200 and +400.
    /// </summary>
    public void EndStatueAnimations()
    {
      float currTime = PhantomUtil.PhantomGetTimeMS();
      
      _sprite_CelebrationExitAEComp.QueueFade(currTime, 0f, 1f, 0f);
      _sprite_CelebrationExitAEComp.QueueStartAnimation(currTime);
      _sprite_CelebrationExitParticle.QueueStartAnimation(currTime);
      _sprite_CelebrationIdleAEComp.QueueFade(currTime, 1f, 0f, 0f);
      _sprite_CelebrationIdleAEComp.QueueStopAnimation(currTime);
      _sprite_CelebrationIdleParticle.QueueStopAnimation(currTime + 300f);
      _sprite_CelebrationIdleParticle.QueueKillParticles(currTime + 300f);
      _sprite_BlackBackground.QueueFade(currTime + 200f, 0.5f, 0f, 200f);

      HydraTime.StartTimer(5000f, ClearSprites);
    }

    /// <summary>
    /// Releases each layer-replacement particle before its parent composition, kills live
    /// particles, drops the references and forces a collection. The flag check makes a second call,
    /// such as the timer after a direct call, do nothing.
    /// </summary>
    public void ClearSprites()
    {
      if(!_bSpritesCleared)
      {
        // The backdrop is kept for the next run, so only its fade is reset here.
        _sprite_BlackBackground.SetFadeLevel(0f);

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

    /// <summary>
    /// The sound handler is updated here too, so its queued fades and plays advance only while the
    /// sprites exist.
    /// </summary>
    public void Update()
    {
      if(!_bSpritesCleared)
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

    /// <summary>
    /// Draws the dimmed backdrop first and the tally text after its box.
    /// </summary>
    public void Draw()
    {
      if(!_bSpritesCleared)
      {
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
