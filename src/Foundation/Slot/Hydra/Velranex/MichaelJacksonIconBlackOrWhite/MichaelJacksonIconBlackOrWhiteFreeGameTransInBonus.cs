/*
 * Plays the animated wipe that carries the game into free spins, then removes its sprites. Before
 * InitBonus starts the intro substate, the caller sets FreeGamesType, attaches the reel-set
 * delegate and calls SetRecordGraphicsBasedOnFreeGameType, which builds every sprite. The intro's
 * enter handler switches the reel set, picks the counter sounds and queues each sprite action at
 * an offset from the entry time. Its update handler waits on the inherited dummy timer and then
 * moves to the outro. The outro plays the wipe in reverse, fades everything and starts a timer
 * that destroys the sprites. The owner calls UpdateBonusGameObjects and Draw to advance and render
 * the sprites.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using T_AssetMap = RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite.MichaelJacksonIconBlackOrWhiteAssetMap;
using T_CelebrationsMain = RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite.MichaelJacksonIconBlackOrWhiteSlotCelebrations;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivisionByZeroChecks, false)]
  public class MichaelJacksonIconBlackOrWhiteFreeGameTransInBonus : MichaelJacksonIconBlackOrWhiteBonus
  {
    /// <summary>
    /// Receives the id of the reel set to show; the intro passes 1 for type 0 and 5 for type 1.
    /// </summary>
    public delegate void DelegateSwitchReelSets(int nextReelSetId);
    
    /// <summary>
    /// Substate ids registered in the constructor, each mapped to an enter handler that takes the
    /// entry time and to an update handler that takes no arguments.
    /// </summary>
    const int SUBSTATE_INTRO   = 100;
    const int SUBSTATE_OUTRO   = 101;

    T_CelebrationsMain _celebrations_MichaelJacksonIcon;
    T_AssetMap _assetMap_Game;
    /// <summary>
    /// 0 and 1 select the two visual and audio variants; any other value skips both branches in the
    /// setup and the intro, so no reel set is switched and no record layers change.
    /// </summary>
    int _iFreeGamesType;

    PhantomPoint _point_CenterScreen;
    PhantomSprite _sprite_TransitionWipe;
    PhantomSprite _sprite_TransitionWipeEFX;
    PhantomSprite _sprite_BGBurstEFX;
    PhantomSprite _sprite_PickEmWheelTransFG;
    PhantomSprite _sprite_PickEmWheelTransFGEFX;
    /// <summary>
    /// Record-picks composition; its layer 5 holds a particle sprite that DestroyPhantomSprites
    /// must release separately.
    /// </summary>
    PhantomSprite _sprite_PickEmRecordPicks;

    float _fPreviousTime;
    float _fTotalScreenHeight;

    /// <summary>
    /// The intro enter handler calls this without a null check, so for types 0 and 1 it must be
    /// attached before InitBonus.
    /// </summary>
    public DelegateSwitchReelSets switchReelSets;

    /// <summary>
    /// Set by InitBonus; Draw and UpdateBonusGameObjects do nothing unless it is true and the
    /// sprites exist.
    /// </summary>
    bool _bBonusInProgress;


    public MichaelJacksonIconBlackOrWhiteFreeGameTransInBonus(T_AssetMap assetMap_game, MichaelJacksonIconBlackOrWhiteSlotCelebrations celebrations)
    {
      _assetMap_Game = assetMap_game;
      _celebrations_MichaelJacksonIcon = celebrations;

      // Every transition sprite except the record picks is centred on this point, taken from
      // coords entry 2.
      _point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(2);

      bonusEnterFuncs.Add(SUBSTATE_INTRO, EnterFreeGameTransInIntroSubstate);
      bonusEnterFuncs.Add(SUBSTATE_OUTRO, EnterTransitionOutroSubstate);

      bonusUpdateFuncs.Add(SUBSTATE_INTRO, UpdateFreeGameTransInIntroSubstate);
      bonusUpdateFuncs.Add(SUBSTATE_OUTRO, UpdateTransitionOutroSubstate);

      _bBonusInProgress = false;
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

    public void AttachSwitchReelSets(DelegateSwitchReelSets delegateMethod)
    {
      switchReelSets = delegateMethod;
    }

    /// <summary>
    /// The sprites must already exist, because the intro enter handler uses them;
    /// SetRecordGraphicsBasedOnFreeGameType builds them.
    /// </summary>
    public override void InitBonus()
    {
      base.InitBonus();
      _bBonusInProgress = true;
      SwitchToSubstate(SUBSTATE_INTRO);
    }

    void InitPhantomSprites()
    {
      // The AE compositions are created at fade 0, so they stay hidden until the intro sets or
      // queues a fade to 1.
      _sprite_TransitionWipe = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Transition_Wipe_AECompData.Clone(), _point_CenterScreen, 0f);
      _sprite_TransitionWipeEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Transition_Wipe.Clone(), _point_CenterScreen, 1f, true, true);
      _sprite_BGBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(), _point_CenterScreen, 1f, true, true);
      _sprite_PickEmWheelTransFG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Trans_FG_AECompData, _point_CenterScreen, 0f);
      _sprite_PickEmWheelTransFGEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_Wheel_Trans_FG, _point_CenterScreen, 1f, true, true);

      _sprite_PickEmRecordPicks = PhantomSpriteFactory.CreateAnimatingAECompSprite(
        _assetMap_Game._aeComp_PickEm_Record_Picks_AECompData.Clone(),
        _assetMap_Game.Coords.GetMidPoint(120),
        0f);
      // This particle goes into layer 5 of the record-picks composition; DestroyPhantomSprites
      // reaches it again through that layer to release it.
      PhantomSprite midSlotMachineSparks = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_Record_Picks.Clone(), new PhantomPoint(), 1f, true, true);
      _sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(5, midSlotMachineSparks, false);
    }

    /// <summary>
    /// Runs from the timer the outro starts, 500 ms after the outro's last queued action; once the
    /// wipe is null, the checks in Draw and UpdateBonusGameObjects stop any use of the cleared
    /// sprites.
    /// </summary>
    void DestroyPhantomSprites()
    {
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

      // The layer-5 particle is reachable only through its layer, so it is released before the
      // composition that holds it.
      _sprite_PickEmRecordPicks.GetAEComp().GetLayer(5).GetReplacementSprite().nullPointers();
      _sprite_PickEmRecordPicks.nullPointers();
      _sprite_PickEmRecordPicks = null;

      System.GC.Collect();
    }

    /// <summary>
    /// Builds every sprite, then for type 0 or 1 puts that variant's artwork into layer 4 and a
    /// burst particle into layer 3 of the record picks. It leaves one of layers 0 to 2 enabled:
    /// layer 1 for type 0 and layer 2 for type 1, with layer 0 hidden in both. It must run before
    /// each InitBonus, because the sprites are destroyed at the end.
    /// </summary>
    public void SetRecordGraphicsBasedOnFreeGameType()
    {
      InitPhantomSprites();

      if(FreeGamesType == 0)
      {
        PhantomSprite phantomSprite_record_picks_bw = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_BW_AECompData, new PhantomPoint(), 1f);
        _sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(4, phantomSprite_record_picks_bw, false);
        
        PhantomSprite phantomSprite_record_picks_midslot_mini = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_PinkBurst_Mini, new PhantomPoint(), 1f, true, true);
        _sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(3, phantomSprite_record_picks_midslot_mini, false);

        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(0, true);
        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(1, false);
        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(2, true);
      }

      if(FreeGamesType == 1)
      {
        PhantomSprite phantomSprite_record_picks_bb = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_BB_AECompData, new PhantomPoint(), 1f);
        _sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(4, phantomSprite_record_picks_bb, false);
        
        PhantomSprite phantomSprite_record_picks_midslot_mini = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_PinkBurst_Mini, new PhantomPoint(), 1f, true, true);
        _sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(3, phantomSprite_record_picks_midslot_mini, false);

        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(0, true);
        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(1, true);
        _sprite_PickEmRecordPicks.GetAEComp().SetLayerDisabled(2, false);
      }
    }

    /// <summary>
    /// Times are milliseconds added to fTime. The wipe and its particles start at 0, the wheel
    /// transition at 1265 and the background burst at 1500. The record picks start at 1265 + 1200 =
    /// 2465, and the dummy timer fires at 2465 plus the record-picks animation length, which ends
    /// the intro.
    /// </summary>
    void EnterFreeGameTransInIntroSubstate(float fTime)
    {
      if(FreeGamesType == 0)
      {
        switchReelSets(1);
        _celebrations_MichaelJacksonIcon.SetFreeSpinsCounter(_assetMap_Game._sample_MJ3_FG_BOW_CreditSync);
        _celebrations_MichaelJacksonIcon.SetFreeSpinStinger(_assetMap_Game._sample_MJ3_FG_BOW_CreditStop);
      }
      else if(FreeGamesType == 1)
      {
        switchReelSets(5);
        _celebrations_MichaelJacksonIcon.SetFreeSpinsCounter(_assetMap_Game._sample_MJ3_BB_BJ_CreditSync);
        _celebrations_MichaelJacksonIcon.SetFreeSpinStinger(_assetMap_Game._sample_MJ3_BB_BJ_CreditStop);
      }
      
      // The outro flips the wipe's playback so that it runs in reverse, so a flipped wipe is
      // flipped back here to play forward.
      if(_sprite_TransitionWipe.GetAEComp().IsFlippedPlayback())
      {
        _sprite_TransitionWipe.GetAEComp().FlipPlayback();
      }

      _sprite_TransitionWipe.SetFadeLevel(1f);
      _sprite_TransitionWipe.StartAnimation();
      _sprite_TransitionWipeEFX.StartAnimation();

      float backgroundBurstTime = 1500f;
      _sprite_BGBurstEFX.QueueStartAnimation(fTime + backgroundBurstTime);

      float pickEmWheelTrans_StartTime = 1265f;
      _sprite_PickEmWheelTransFGEFX.QueueStartAnimation(fTime + pickEmWheelTrans_StartTime);
      // A fade from 0 to 1 with zero duration makes the sprite appear at once when its animation
      // starts.
      _sprite_PickEmWheelTransFG.QueueFade(fTime + pickEmWheelTrans_StartTime, 0f, 1f, 0f);
      _sprite_PickEmWheelTransFG.QueueStartAnimation(fTime + pickEmWheelTrans_StartTime);

      float pickEmRecordPicks_StartTime = 1200f + pickEmWheelTrans_StartTime;
      _sprite_PickEmRecordPicks.QueueFade(fTime + pickEmRecordPicks_StartTime, 0f, 1f, 0f);
      _sprite_PickEmRecordPicks.QueueStartAnimation(fTime + pickEmRecordPicks_StartTime);

      pickEmRecordPicks_StartTime += _sprite_PickEmRecordPicks.GetAEComp().GetAnimationDuration();
      _sprite_BonusDummyTimer.QueueDummyAction(fTime + pickEmRecordPicks_StartTime);
    }

    /// <summary>
    /// Stays in the intro until every queued dummy action is done, the last one at the end of the
    /// record-picks animation.
    /// </summary>
    void UpdateFreeGameTransInIntroSubstate()
    {
      if(_sprite_BonusDummyTimer.ActionsComplete())
      {
        SwitchToSubstate(SUBSTATE_OUTRO);
      }
    }

    /// <summary>
    /// Times from entry: at 1300 the wipe is flipped and replayed, while the record picks and wheel
    /// transition cut to fade 0 and stop. At 1800 the wipe particles stop. At 1800 - 500 + 1033 =
    /// 2333 the wipe fades out and the burst stops.
    /// </summary>
    void EnterTransitionOutroSubstate(float fTime)
    {
      float transitionOutroTime = 1300f;

      _sprite_TransitionWipe.QueueFlipAnimationPlayback(fTime + transitionOutroTime);
      _sprite_TransitionWipe.QueueStartAnimation(fTime + transitionOutroTime);
      
      _sprite_PickEmRecordPicks.QueueFade(fTime + transitionOutroTime, 1f, 0f, 0f);
      _sprite_PickEmRecordPicks.QueueStopAnimation(fTime + transitionOutroTime);

      _sprite_PickEmWheelTransFGEFX.QueueStopAnimation(fTime + transitionOutroTime);
      _sprite_PickEmWheelTransFGEFX.QueueKillParticles(fTime + transitionOutroTime);
      _sprite_PickEmWheelTransFG.QueueFade(fTime + transitionOutroTime, 1f, 0f, 0f);
      _sprite_PickEmWheelTransFG.QueueStopAnimation(fTime + transitionOutroTime);

      // Moves the wipe-particle stop to 500 ms after the reverse wipe starts; the later times
      // subtract this 500 again, so they stay measured from 1300.
      transitionOutroTime += 500f;
      _sprite_TransitionWipeEFX.QueueStopAnimation(fTime + transitionOutroTime);
      _sprite_TransitionWipeEFX.QueueKillParticles(fTime + transitionOutroTime);

      float blackBackGroundFadeTime = 1033f;
      _sprite_TransitionWipe.QueueFade(fTime + transitionOutroTime - 500f + blackBackGroundFadeTime, 1f, 0f, 0f);
      _sprite_TransitionWipe.QueueStopAnimation(fTime + transitionOutroTime - 500f + blackBackGroundFadeTime);
      _sprite_BGBurstEFX.QueueStopAnimation(fTime + transitionOutroTime - 500f + blackBackGroundFadeTime);
      _sprite_BGBurstEFX.QueueKillParticles(fTime + transitionOutroTime - 500f + blackBackGroundFadeTime);

      // Unlike the queued actions, this call gets no fTime offset; it is given 1800 + 1033 = 2833,
      // which is 500 ms past the wipe fade.
      HydraTime.StartTimer(transitionOutroTime + blackBackGroundFadeTime, DestroyPhantomSprites);

      // The outro lasts until the wipe has closed and faded, at 2333 ms.
      _sprite_BonusDummyTimer.QueueDummyAction(fTime + transitionOutroTime - 500f + blackBackGroundFadeTime);
    }

    /// <summary>
    /// Leaves the substate once the wipe has faded; the sprites still live until the destroy timer
    /// runs.
    /// </summary>
    void UpdateTransitionOutroSubstate()
    {
      if(_sprite_BonusDummyTimer.ActionsComplete())
      {
        // Switches to -1, an id with no handler registered in this class.
        SwitchToSubstate(-1);
      }
    }

    /// <summary>
    /// Renders only while a bonus is running and the sprites exist; DestroyPhantomSprites nulls the
    /// wipe, which turns this off.
    /// </summary>
    public void Draw()
    {
      if(_sprite_TransitionWipe != null && _bBonusInProgress)
      {
        _sprite_TransitionWipe.Draw();
        _sprite_TransitionWipeEFX.Draw();
        _sprite_BGBurstEFX.Draw();
        _sprite_PickEmWheelTransFGEFX.Draw();
        _sprite_PickEmWheelTransFG.Draw();
        _sprite_PickEmRecordPicks.Draw();
      }
    }

    /// <summary>
    /// Also updates the inherited dummy timer, whose ActionsComplete result drives both substate
    /// changes.
    /// </summary>
    public void UpdateBonusGameObjects()
    {
      if(_sprite_TransitionWipe != null && _bBonusInProgress)
      {
        _sprite_TransitionWipe.Update();
        _sprite_TransitionWipeEFX.Update();
        _sprite_BGBurstEFX.Update();
        _sprite_PickEmWheelTransFGEFX.Update();
        _sprite_PickEmWheelTransFG.Update();
        _sprite_PickEmRecordPicks.Update();
        _sprite_BonusDummyTimer.Update();
      }
    }
  }
}
