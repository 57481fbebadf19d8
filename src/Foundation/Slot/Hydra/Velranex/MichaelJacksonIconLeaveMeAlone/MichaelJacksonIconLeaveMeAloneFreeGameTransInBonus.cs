/*
 * Plays the animated transition into free games: it builds wipe, burst, wheel and record-picks
 * sprites, runs them through a timed intro and outro substate, then destroys them. The caller sets
 * FreeGamesType, attaches switchReelSets and calls SetRecordGraphicsBasedOnFreeGameType before
 * InitBonus, because the intro's enter function uses those sprites and that delegate without
 * checks. Each substate queues time-stamped actions on the sprites plus one final dummy action,
 * and its update function only polls that dummy timer and moves on once it completes. Draw and
 * UpdateBonusGameObjects work only while the sprites exist and _bBonusInProgress is set; InitBonus
 * sets the flag and DestroyPhantomSprites clears it.
 */
using System;
using RENNOTIA.Hydra.Standard.Util;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  public class MichaelJacksonIconLeaveMeAloneFreeGameTransInBonus : MichaelJacksonIconLeaveMeAloneBonus
  {
    /// <summary>
    /// Called with the reel set id to show: 1 for free games type 0, 2 for type 1.
    /// </summary>
    public delegate void DelegateSwitchReelSets(int nextReelSetId);
    
    /// <summary>
    /// Substate ids are the keys into the base class's enter and update dictionaries.
    /// </summary>
    private const int SUBSTATE_INTRO = 100;
    private const int SUBSTATE_OUTRO = 101;

    private MichaelJacksonIconLeaveMeAloneSlotCelebrations _celebrations_MichaelJacksonIcon;
    private MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;
    /// <summary>
    /// Only 0 and 1 select reel sets, sounds and record graphics; any other value skips those
    /// steps.
    /// </summary>
    private int _iFreeGamesType;
    
    private PhantomPoint _point_CenterScreen;
    private PhantomSprite _sprite_TransitionWipe;
    private PhantomSprite _sprite_TransitionWipeEFX;
    private PhantomSprite _sprite_BGBurstEFX;
    private PhantomSprite _sprite_PickEmWheelTransFG;
    private PhantomSprite _sprite_PickEmWheelTransFGEFX;
    private PhantomSprite _sprite_PickEmRecordPicks;
    
    private float _fPreviousTime;
    private float _fTotalScreenHeight;

    public DelegateSwitchReelSets switchReelSets;

    /// <summary>
    /// Gates Draw and UpdateBonusGameObjects; true from InitBonus until DestroyPhantomSprites runs.
    /// </summary>
    private bool _bBonusInProgress;

    public MichaelJacksonIconLeaveMeAloneFreeGameTransInBonus(MichaelJacksonIconLeaveMeAloneAssetMap assetMap_game, MichaelJacksonIconLeaveMeAloneSlotCelebrations celebrations)
    {
      _assetMap_Game = assetMap_game;
      _celebrations_MichaelJacksonIcon = celebrations;

      // Every full-screen sprite is centered on the midpoint of coordinate entry 1.
      _point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(1);

      // add the sub-state functions to the dictionaries
      bonusEnterFuncs.Add(SUBSTATE_INTRO, EnterFreeGameTransInIntroSubstate);
      bonusEnterFuncs.Add(SUBSTATE_OUTRO, EnterTransitionOutroSubstate);
      bonusUpdateFuncs.Add(SUBSTATE_INTRO, UpdateFreeGameTransInIntroSubstate);
      bonusUpdateFuncs.Add(SUBSTATE_OUTRO, UpdateTransitionOutroSubstate);
      
      _bBonusInProgress = false;
    }
    
    public int FreeGamesType
    {
      get     { return _iFreeGamesType; }
      set {_iFreeGamesType = value;}
    }
    
    public void AttachSwitchReelSets(DelegateSwitchReelSets delegateMethod)
    {
      switchReelSets = delegateMethod;
    }

    public override void InitBonus()
    {
      base.InitBonus();
      _bBonusInProgress = true;
      // The intro's enter function touches the sprites and switchReelSets, so
      // SetRecordGraphicsBasedOnFreeGameType and AttachSwitchReelSets must already have run.
      SwitchToSubstate(SUBSTATE_INTRO);
    }

    /// <summary>
    /// Builds a new set of sprites for one run. The wipe, wipe effect, burst and record-picks
    /// sprites are built from Clone() of their asset data, while the wheel comp and its particle
    /// are built from the asset map's data itself.
    /// </summary>
    private void InitPhantomSprites()
    {
      _sprite_TransitionWipe = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Transition_Wipe_AECompData.Clone(),
                                                                                _point_CenterScreen,
                                                                                0.0f);

      _sprite_TransitionWipeEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Transition_Wipe.Clone(),
                                                                            _point_CenterScreen,
                                                                            1.0f,
                                                                            true,
                                                                            true);

      _sprite_BGBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(),
                                                                     _point_CenterScreen,
                                                                     1.0f,
                                                                     true,
                                                                     true);

      _sprite_PickEmWheelTransFG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Trans_FG_AECompData,
                                                                                    _point_CenterScreen,
                                                                                    0.0f);

      _sprite_PickEmWheelTransFGEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_Wheel_Trans_FG,
                                                                                _point_CenterScreen,
                                                                                1.0f,
                                                                                true,
                                                                                true);

      _sprite_PickEmRecordPicks = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_Picks_AECompData.Clone(),
                                                                                   _assetMap_Game.Coords.GetMidPoint(132),
                                                                                   0.0f);

      // This particle has no position of its own because it replaces layer 5 of the record-picks
      // comp; DestroyPhantomSprites later reaches it through that layer.
      var particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_Record_Picks, default(PhantomPoint), 1.0f, true, true);
      _sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(5, particle, false);
    }

    private void DestroyPhantomSprites()
    {
      // Clearing the flag first stops Draw and UpdateBonusGameObjects from touching sprites while
      // they are being released.
      _bBonusInProgress = false;
      _sprite_TransitionWipe.nullPointers();
      _sprite_TransitionWipe = null;

      _sprite_TransitionWipeEFX.nullPointers();
      _sprite_TransitionWipeEFX = null;

      _sprite_BGBurstEFX.nullPointers();
      _sprite_BGBurstEFX = null;

      _sprite_PickEmWheelTransFG.nullPointers();
      _sprite_PickEmWheelTransFG = null;

      _sprite_PickEmWheelTransFGEFX.nullPointers();
      _sprite_PickEmWheelTransFGEFX = null;

      // No field keeps the layer-5 particle, so it can only be released through the comp.
      _sprite_PickEmRecordPicks.GetAEComp().GetLayer(5).GetReplacementSprite().nullPointers();
      _sprite_PickEmRecordPicks.nullPointers();
      _sprite_PickEmRecordPicks = null;
      
      System.GC.Collect();
    }

    /// <summary>
    /// Must run before InitBonus, because it is what creates the sprites. Type 0 and type 1 each
    /// put their own comp into layer 4 and a pink burst particle into layer 3. Type 0 then shows
    /// layer 0 and type 1 shows layer 2, and both hide layer 1. Any other type keeps the base
    /// record-picks comp with its layers unchanged.
    /// </summary>
    public void SetRecordGraphicsBasedOnFreeGameType()
    {
      InitPhantomSprites();

      if (FreeGamesType == 0)
      {
        var replacementSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_LMA_AECompData, default(PhantomPoint), 1.0f);
        _sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(4, replacementSprite, false);
        var particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_PinkBurst_Mini, default(PhantomPoint), 1.0f, true, true);
        _sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(3, particle, false);

        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(0, false);
        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(1, true);
        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(2, true);
      }
      else if (FreeGamesType == 1)
      {
        var replacementSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_BB_AECompData, default(PhantomPoint), 1.0f);
        _sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(4, replacementSprite, false);
        var particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_PinkBurst_Mini, default(PhantomPoint), 1.0f, true, true);
        _sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(3, particle, false);

        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(0, true);
        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(1, true);
        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(2, false);
      }
    }

    //--------------------------------
    //Intro 
    //--------------------------------
    private void EnterFreeGameTransInIntroSubstate(float fTime)
    {
      if (FreeGamesType == 0)
      {
        switchReelSets(1);
        _celebrations_MichaelJacksonIcon.SetFreeSpinsCounter(_assetMap_Game._sample_MJ3_LMA_FG_CreditSync);
        _celebrations_MichaelJacksonIcon.SetFreeSpinStinger(_assetMap_Game._sample_MJ3_LMA_FG_CreditStop);
      }
      else if (FreeGamesType == 1)
      {
        switchReelSets(2);
        _celebrations_MichaelJacksonIcon.SetFreeSpinsCounter(_assetMap_Game._sample_MJ3_BB_BJ_CreditSync);
        _celebrations_MichaelJacksonIcon.SetFreeSpinStinger(_assetMap_Game._sample_MJ3_BB_BJ_CreditStop);
        
      }

      // The outro flips the wipe so it plays backward to close; this restores forward playback
      // before the wipe opens.
      if (_sprite_TransitionWipe.GetAEComp().IsFlippedPlayback())
      {
        _sprite_TransitionWipe.GetAEComp().FlipPlayback();
      }

      _sprite_TransitionWipe.SetFadeLevel(1.0f);
      _sprite_TransitionWipe.StartAnimation();
      _sprite_TransitionWipeEFX.StartAnimation();

      // Offsets are in ms from entry. The wheel starts at 1265 and the burst at 1500. The record
      // picks start at 1265 + 1200 = 2465, and the dummy action lands at 2465 plus the
      // record-picks comp duration, so the intro ends once that animation has played through.
      const float BG_BURST_START_TIME = 1500.0f;

      _sprite_BGBurstEFX.QueueStartAnimation(fTime + BG_BURST_START_TIME);

      //Fade out the wheel, and fade in the record stats
      const float CENTER_MENU_ANIM_START_TIME = 1265.0f;

      _sprite_PickEmWheelTransFGEFX.QueueStartAnimation(fTime + CENTER_MENU_ANIM_START_TIME);
      _sprite_PickEmWheelTransFG.QueueFade(fTime + CENTER_MENU_ANIM_START_TIME,
                                           0.0f,
                                           1.0f,
                                           0.0f);
      _sprite_PickEmWheelTransFG.QueueStartAnimation(fTime + CENTER_MENU_ANIM_START_TIME);

      //Fade in the record picks menu
      const float RECORD_PICKS_TRANS_DELAY = 1200.0f;
      var recordPickEMsTime = CENTER_MENU_ANIM_START_TIME + RECORD_PICKS_TRANS_DELAY;

      _sprite_PickEmRecordPicks.QueueFade(fTime + recordPickEMsTime, 0.0f, 1.0f, 0.0f);
      _sprite_PickEmRecordPicks.QueueStartAnimation(fTime + recordPickEMsTime);

      recordPickEMsTime += _sprite_PickEmRecordPicks.GetAEComp().GetAnimationDuration();
      
      // The dummy timer has no visuals; UpdateFreeGameTransInIntroSubstate waits for this action
      // to complete.
      _sprite_BonusDummyTimer.QueueDummyAction(fTime + recordPickEMsTime, 0.0f);
    }

    private void UpdateFreeGameTransInIntroSubstate()
    {
      if (_sprite_BonusDummyTimer.ActionsComplete())
      {
        SwitchToSubstate(SUBSTATE_OUTRO);
      }
    }

    /// <summary>
    /// Everything is keyed off 1300 ms. At 1300 the wipe flips and replays to close, while the
    /// record picks and the wheel fade out and stop. The wipe effect is killed at 1300 + 500 =
    /// 1800. At 1300 + 1033 = 2333 the wipe fades out and the burst is killed.
    /// </summary>
    private void EnterTransitionOutroSubstate(float fTime)
    {
      //Center Transition closing, out of view
      const float CLOSE_MENU_ANIM_TIME = 1300.0f;

      _sprite_TransitionWipe.QueueFlipAnimationPlayback(fTime + CLOSE_MENU_ANIM_TIME);
      _sprite_TransitionWipe.QueueStartAnimation(fTime + CLOSE_MENU_ANIM_TIME);
      
      _sprite_PickEmRecordPicks.QueueFade(fTime + CLOSE_MENU_ANIM_TIME, 1.0f, 0.0f, 0.0f);
      _sprite_PickEmRecordPicks.QueueStopAnimation(fTime + CLOSE_MENU_ANIM_TIME);

      _sprite_PickEmWheelTransFGEFX.QueueStopAnimation(fTime + CLOSE_MENU_ANIM_TIME);
      _sprite_PickEmWheelTransFGEFX.QueueKillParticles(fTime + CLOSE_MENU_ANIM_TIME);
      _sprite_PickEmWheelTransFG.QueueFade(fTime + CLOSE_MENU_ANIM_TIME, 1.0f, 0.0f, 0.0f);
      _sprite_PickEmWheelTransFG.QueueStopAnimation(fTime + CLOSE_MENU_ANIM_TIME);

      const float KILL_WIPE_EFX_DELAY = 500.0f;
      var wipeFinishTime = CLOSE_MENU_ANIM_TIME + KILL_WIPE_EFX_DELAY;

      _sprite_TransitionWipeEFX.QueueStopAnimation(fTime + wipeFinishTime);
      _sprite_TransitionWipeEFX.QueueKillParticles(fTime + wipeFinishTime);
      
      //Fade out the remaining center menu, going out of view
      const float FADE_MENU_ANIM_START_TIME = 1033f;

      _sprite_TransitionWipe.QueueFade(fTime + CLOSE_MENU_ANIM_TIME + FADE_MENU_ANIM_START_TIME, 1.0f, 0.0f, 0.0f);
      _sprite_TransitionWipe.QueueStopAnimation(fTime + CLOSE_MENU_ANIM_TIME + FADE_MENU_ANIM_START_TIME);

      _sprite_BGBurstEFX.QueueStopAnimation(fTime + CLOSE_MENU_ANIM_TIME + FADE_MENU_ANIM_START_TIME);
      _sprite_BGBurstEFX.QueueKillParticles(fTime + CLOSE_MENU_ANIM_TIME + FADE_MENU_ANIM_START_TIME);

      const float WAIT_TO_DESTROY_DELAY = 500.0f;
      // The 2833 ms given to the timer is not offset by fTime, unlike the queued actions. It falls
      // 500 ms after the outro's last queued action at 2333, so the closing animations finish
      // before DestroyPhantomSprites releases the sprites.
      HydraTime.StartTimer(CLOSE_MENU_ANIM_TIME + FADE_MENU_ANIM_START_TIME + WAIT_TO_DESTROY_DELAY, false, -1,
                           DestroyPhantomSprites);

      // The outro lasts until the wipe has closed and faded.
      _sprite_BonusDummyTimer.QueueDummyAction(fTime + CLOSE_MENU_ANIM_TIME + FADE_MENU_ANIM_START_TIME, 0.0f);
    }

    private void UpdateTransitionOutroSubstate()
    {
      if (_sprite_BonusDummyTimer.ActionsComplete())
      {
        // -1 ends the bonus.
        SwitchToSubstate(-1);
      }
    }

    //----------------------------------
    // Drawing, and basic sprite methods
    //----------------------------------
    public void Draw()
    {
      // Sprites draw in this order, so the wheel and the record picks appear over the wipe and
      // burst effects.
      if (_sprite_TransitionWipe != null && _bBonusInProgress)
      {
        _sprite_TransitionWipe.Draw();
        _sprite_TransitionWipeEFX.Draw();
        _sprite_BGBurstEFX.Draw();
        _sprite_PickEmWheelTransFGEFX.Draw();
        _sprite_PickEmWheelTransFG.Draw();
        _sprite_PickEmRecordPicks.Draw();
      }
    }

    public void UpdateBonusGameObjects()
    {
      if (_sprite_TransitionWipe != null && _bBonusInProgress)
      {
        _sprite_TransitionWipe.Update();
        _sprite_TransitionWipeEFX.Update();
        _sprite_BGBurstEFX.Update();
        _sprite_PickEmWheelTransFGEFX.Update();
        _sprite_PickEmWheelTransFG.Update();
        _sprite_PickEmRecordPicks.Update();
        // Updating the dummy timer here is what advances the actions that the substate update
        // functions poll.
        _sprite_BonusDummyTimer.Update();
      }
    }
  }
}
