/*
 * Runs the pearl bonus sequence. Pearl symbols listed in symbolPositions_Pearls animate on the
 * overlay reel set, and trail sprites launch along arcs to two fixed end points and burst there.
 * At the same time the logo, its sheen and a giant pearl scale while an explosion plays beneath
 * the logo. BeginBonus queues the whole sequence, and UpdateBonusLogic polls transparent dummy
 * sprites whose queued actions mark when the sequence ends and when it can still be skipped. The
 * init methods and SetPointerSprites must run first; InitPearlLevelSparkleSprite allocates the
 * level array that InitPearlLevelFlameSprites fills. Finishing or skipping advances the pearl
 * level, capped at LEVEL_4, and starts that level's background sprite.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    /// <summary>
    /// At most two pearls are supported, because the trail and burst arrays have two entries each
    /// and are indexed in pearl order.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DragonSpinPearlController : IDragonSpinBonusRound
    {
        #region Ivars
        /// <summary>
        /// Determine if the logic has started or is active.
        /// </summary>
        bool _bHasStarted;

        /// <summary>
        /// Determines if the player triggered DS Pick Bonus. Prevents the Pearl bonus from being interrupted when set.
        /// </summary>
        bool _bTriggeredPickem;
        /// <summary>
        /// Pearl Level, 0 to 3.
        /// </summary>
        int _iLevel;

        /// <summary>
        /// All the Dragon Spin Module Art Assets.
        /// </summary>
        DragonSpinAssetMap _assetMap_Game;

        /// <summary>
        /// The reel overlay where the symbols are.
        /// </summary>
        HydraReelSet _reelSet_Overlay;

        /// <summary>
        /// Pearls that are animating over overlay reels to indicate that the bonus has been triggered
        /// </summary>
        PhantomSprite[] _sprites_PearlTrail;

        /// <summary>
        /// Pearls exploding to begin the Pearl Bonus Round.
        /// </summary>
        PhantomSprite[] _sprites_Pearl_Burst;

        /// <summary>
        /// Holds one background sprite per pearl level; only the sprite at _iLevel is animated.
        /// </summary>
        PhantomSprite[] _sprites_BG_Levels;

        /// <summary>
        /// Transparent sprite that controlls timing over the Pearl reveal.
        /// </summary>
        PhantomSprite _sprite_Timer;

        /// <summary>
        /// Transparent placeholder sprite.
        /// </summary>
        PhantomSprite _sprite_SFX_Dummy;

        /// <summary>
        /// Timer for skipping the bonus.
        /// </summary>
        PhantomSprite _sprite_SkipTheBonus_Dummy;

        /// <summary>
        /// Giant Pearl above the Logo. Scales when the Pearl Bonus starts.
        /// </summary>
        PhantomSprite _sprite_Logo_Pearl;

        /// <summary>
        /// Static Logo.
        /// </summary>
        PhantomSprite _sprite_Logo;

        /// <summary>
        /// Sheen overlay of the Logo.
        /// </summary>
        PhantomSprite _sprite_Sheen_Logo;

        /// <summary>
        /// Explosion under the logo, played during the bonus.
        /// </summary>
        PhantomSprite _sprite_Logo_Explosion;

        #endregion ivars - trailing bonus - singleton.


        /// <summary>
        ///Symbols that are exploded to start the bonus.
        /// </summary>
        public List<SlotSymbolPosition> symbolPositions_Pearls;

        /// <summary>
        /// Starts true so the controller reports finished before any bonus has begun.
        /// </summary>
        bool _bIsFinished = true;

        /// <summary>
        /// Registers the timer, sound and skip sprites in the transparent layer. In this class they
        /// are used only as timers, through queued dummy actions.
        /// </summary>
        public DragonSpinPearlController(DragonSpinAssetMap assetMap, HydraReelSet reelSet, bool bInstaSpinEnabled)
        {
            _assetMap_Game = assetMap;
            _reelSet_Overlay = reelSet;

            symbolPositions_Pearls = new List<SlotSymbolPosition>();

            _sprite_Timer = new PhantomSprite();
            _sprite_SFX_Dummy = new PhantomSprite();
            _sprite_SkipTheBonus_Dummy = new PhantomSprite();

            _assetMap_Game.sprites_Rendering[(int)DragonSpinRenderingLayers.TRANSPARENT].Add(_sprite_Timer);
            _assetMap_Game.sprites_Rendering[(int)DragonSpinRenderingLayers.TRANSPARENT].Add(_sprite_SFX_Dummy);
            _assetMap_Game.sprites_Rendering[(int)DragonSpinRenderingLayers.TRANSPARENT].Add(_sprite_SkipTheBonus_Dummy);
        }

        /// <summary>
        /// Allocates the array for every level but fills only level 0. InitPearlLevelFlameSprites
        /// fills the rest and must be called after this.
        /// </summary>
        public void InitPearlLevelSparkleSprite()
        {
            _sprites_BG_Levels = new PhantomSprite[(int)DragonSpinPearlLevel.NUMBER_OF_LEVELS];
            _sprites_BG_Levels[0] = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_BG_Logo_Ambient[0], (int)DragonSpinRenderingLayers.PEARL_BONUS_OVERLAY, 0, 1f, _assetMap_Game.Coords.GetMidPoint(0));
        }

        public void InitPearlLevelFlameSprites()
        {
            for (int i = 1; i < _sprites_BG_Levels.Length; i++)
            {
                _sprites_BG_Levels[i] = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_BG_Logo_Ambient[i], (int)DragonSpinRenderingLayers.PEARL_BONUS_OVERLAY, 0, 1f, _assetMap_Game.Coords.GetMidPoint(0));
            }
            // Shows and starts the sprite of the current level, which is 0 unless a level has
            // already been reached.
            _sprites_BG_Levels[_iLevel].SetFadeLevel(1f);
            _sprites_BG_Levels[_iLevel].StartAnimation();
            
        }

        public void SetPointerSprites(PhantomSprite sprite_Logo_Pearl, PhantomSprite sprite_Logo, PhantomSprite sprite_Logo_Explosion, PhantomSprite sprite_Sheen_Logo)
        {
            _sprite_Logo_Pearl = sprite_Logo_Pearl;
            _sprite_Logo = sprite_Logo;
            _sprite_Logo_Explosion = sprite_Logo_Explosion;
            _sprite_Sheen_Logo = sprite_Sheen_Logo;
        }

        /// <summary>
        /// Trail sprite 0 is mirrored horizontally with an x scale of -1, matching the mirrored
        /// rotations queued in PlayPearlLaunchAnimations. Both bursts start at coordinate entry 10
        /// and are moved to the end points at launch.
        /// </summary>
        public void InitSymbolOverlaySprites()
        {
            _sprites_PearlTrail = new PhantomSprite[2];
            _sprites_Pearl_Burst = new PhantomSprite[2];

            for (int i = 0; i < _sprites_PearlTrail.Length; i++)
            {
                _sprites_PearlTrail[i] = _assetMap_Game.CreatePhantomSpriteFromAsset("Sym_PearlTrail_ADD", (int)DragonSpinRenderingLayers.REEL_SYMBOL_ANIM_ADD, 4, 0f);
                _sprites_PearlTrail[i].SetAdditive(true);
            }
            _sprites_PearlTrail[0].SetXScale(-1f);

            for (int i = 0; i < _sprites_Pearl_Burst.Length; i++)
            {
                _sprites_Pearl_Burst[i] = _assetMap_Game.CreatePhantomSpriteFromAsset("Pearl_Burst", (int)DragonSpinRenderingLayers.PEARL_BONUS_OVERLAY, 4, 1f, _assetMap_Game.Coords.GetMidPoint(10));
            }
        }

        /// <summary>
        /// Returns true when at least one pearl position has been recorded.
        /// </summary>
        public bool ShouldTriggerPearlMoveBonus()
        {
            bool bShouldTrigger = false;
            bShouldTrigger = symbolPositions_Pearls.Count > 0;
            return bShouldTrigger;
        }

        /// <summary>
        /// While this is set, Interrupt does not skip the pearl sequence.
        /// </summary>
        public void SetPickemTriggeredBoolean(bool bTriggeredPickem)
        {
            _bTriggeredPickem = bTriggeredPickem;
        }

        /// <summary>
        /// Resets the bonus logic i.e. sprites, pearls etc.
        /// </summary>
        public void ResetBonusLogic()
        {
            // The replayed launch starts at the current time. The end points match BeginBonus:
            // entry 0 (coordinate 78) for trail 0 and entry 1 (coordinate 77) for trail 1.
            float fTime = HydraTime.Time;
            HydraSymbol pearlInOverlay = null;
            int iPearlTrailIndex = -1;
            PhantomPoint[] points_PearlEnd = new PhantomPoint[2];
            points_PearlEnd[0] = _assetMap_Game.Coords.GetMidPoint(78);
            points_PearlEnd[1] = _assetMap_Game.Coords.GetMidPoint(77);

            //Setting up the overlay over the symbol to show it's part of the trail.
            for (int i = 0; i < symbolPositions_Pearls.Count; i++)
            {
                pearlInOverlay = _reelSet_Overlay.GetHydraSymbolImage(symbolPositions_Pearls[i].reel, symbolPositions_Pearls[i].row);
                _sprites_PearlTrail[i].SetMidPosition(pearlInOverlay.GetMidPosition());
                pearlInOverlay.SetAnimationEnabled(true);
                pearlInOverlay.SetSymbolAsDirty();
                // Restricts the first composition's playback range to frame 41 alone before
                // restarting the pearl's animation.
                pearlInOverlay.GetAECompSymbolAnimations().At(0).GetAEComp().SetPlaybackInfo(41, 41, 30.0f, false, 0f, 41, 41);
                pearlInOverlay.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
            }

            // Stops the pearl sound that BeginBonus started, but only if it is still playing.
            if (_assetMap_Game.sample_DS_BG_Pearl.IsPlaying())
            {
                _assetMap_Game.sample_DS_BG_Pearl.Stop();
            }

            // Clearing these queues drops every pending fade, arc, rotation and burst queued by
            // BeginBonus, so the replay below is the only launch that runs.
            for(int i = 0; i < _sprites_PearlTrail.Length; i++)
            {
                _sprites_PearlTrail[i].ClearActionsQueue();
                _sprites_PearlTrail[i].SetFadeLevel(0f);
            }

            for(int i = 0; i < _sprites_Pearl_Burst.Length; i++)
            {
                _sprites_Pearl_Burst[i].ClearActionsQueue();
                _sprites_Pearl_Burst[i].SetFadeLevel(0f);
            }

            _sprite_Logo_Explosion.ClearActionsQueue();
            _sprite_Logo.ClearActionsQueue();
            _sprite_Sheen_Logo.ClearActionsQueue();
            _sprite_Logo_Pearl.ClearActionsQueue();

            // Queues the launch again from now, so a skip shortens the lead-in instead of dropping
            // the launch. pearlInOverlay is the last pearl found above, and it is null when the
            // list is empty.
            PlayPearlLaunchAnimations(fTime, pearlInOverlay, ref iPearlTrailIndex, points_PearlEnd);

            _bHasStarted = false;
            _bIsFinished = true;
            // A skip counts as completion: the level advances and the pearl symbols' animations
            // are disabled.
            IncrementLevelAnimation();
        }

        public void Interrupt()
        {
            // The bonus can be skipped only while the overall timer is still running, no pick
            // bonus has been triggered, the mouse button is down, and the skip window queued by
            // BeginBonus has not yet ended.
            if (!_sprite_Timer.ActionsComplete()
                 && !_bTriggeredPickem && PhantomUtil.IsMouseButtonDown() && !_sprite_SkipTheBonus_Dummy.ActionsComplete())// not interrupting if the bonus is triggered
            {
                ResetBonusLogic();
            }
        }

        /// <summary>
        /// Inits bonus.
        /// </summary>
        /// <param name="fTime"></param>
        public void BeginBonus(float fTime)
        {
            HydraSymbol pearlInOverlay = null;
            float fTotalPearlAnimationDuration = 0f;
            int iPearlTrailIndex = -1;
            PhantomPoint[] points_PearlEnd = new PhantomPoint[2];
            points_PearlEnd[0] = _assetMap_Game.Coords.GetMidPoint(78);
            points_PearlEnd[1] = _assetMap_Game.Coords.GetMidPoint(77);

            _bIsFinished = false;
            _bHasStarted = true;
            //Setting up the overlay over the symbol to show it's part of the trail.
            for (int i = 0; i < symbolPositions_Pearls.Count; i++)
            {
                pearlInOverlay = _reelSet_Overlay.GetHydraSymbolImage(symbolPositions_Pearls[i].reel, symbolPositions_Pearls[i].row);
                // Every pearl sets the same value, 38.5 frames at 30 frames per second (about 1.28
                // s). With no pearls it stays 0 and the launch starts immediately.
                fTotalPearlAnimationDuration = HydraTime.CalculateDurationOverFrames(38.5f, 30f);
                _sprites_PearlTrail[i].SetMidPosition(pearlInOverlay.GetMidPosition());
                pearlInOverlay.SetAnimationEnabled(true);
                pearlInOverlay.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
            }

            // This skip window covers the pearl explosion lead-in, and Interrupt checks it.
            _sprite_SkipTheBonus_Dummy.QueueDummyAction(fTime, fTotalPearlAnimationDuration);//Allowing for the pearls to explode then starting the intro animations.
            // Playback starts 250 ms into the sample.
            _assetMap_Game.sample_DS_BG_Pearl.SetCurrentPosMS(250);
            _assetMap_Game.sample_DS_BG_Pearl.Play();
            fTime += fTotalPearlAnimationDuration;

            PlayPearlLaunchAnimations(fTime, pearlInOverlay, ref iPearlTrailIndex, points_PearlEnd);

            // The timer starts when the launch begins and lasts 500, so it ends well before the
            // logo scaling, which runs until 1175 after the launch starts.
            _sprite_Timer.QueueDummyAction(fTime, 500f);
        }

        /// <summary>
        /// Create animations of pearls expoding out of the overlay symbols and launching towards the end of the sceren.
        /// </summary>
        /// <param name="fTime">Timer to start animation off from.</param>
        /// <param name="symbol">Pearl Symbol in the Overlay containing the Pearl Symbol</param>
        /// <param name="iPearlTrailIndex">Which Trailing pearl sprite should we animate from.</param>
        private void PlayPearlLaunchAnimations(float fTime, HydraSymbol symbol, ref int iPearlTrailIndex, PhantomPoint[] points_PearlEnd)
        {
            // Offsets from fTime: logo scaling and the explosion start at 75, the trails fly for
            // 200 and then fade over 150, and the bursts start at 130.
            float fXCordOff = -0.05f;
            float fAnimDelayBeforeBurst = 130f;
            float fPearlTrailAnimationDuration = 200f;
            float fDelayBeforePearlExplosion = 75f;

            ScaleLogoTextAndGiantPearl(fTime + fDelayBeforePearlExplosion);
            StartPearlExplosion(fTime + fDelayBeforePearlExplosion);

            // With one pearl, trail 0 and end point 0 are used if it sits on reel 0; otherwise
            // trail 1 and end point 1 are used, so a pearl on reel 4 flies to coordinate 77. The
            // chosen trail is placed on the symbol here because the caller's loop only positioned
            // trail 0.
            if(symbolPositions_Pearls.Count == 1)
            {
                iPearlTrailIndex = symbolPositions_Pearls[0].reel == 0 ? 0 : 1;
                _sprites_PearlTrail[iPearlTrailIndex].SetMidPosition(symbol.GetMidPosition());
                _sprites_PearlTrail[iPearlTrailIndex].QueueFade(fTime, 0f, 1f, 0f);

                _sprites_PearlTrail[iPearlTrailIndex].QueueSkewedParabola(fTime, points_PearlEnd[iPearlTrailIndex], fXCordOff, fPearlTrailAnimationDuration);

                _sprites_PearlTrail[iPearlTrailIndex].QueueFade(fTime + fPearlTrailAnimationDuration, 1f, 0f, 150f);
                if(iPearlTrailIndex == 0)
                {
                    // The rotations mirror each other: trail 0 turns from -17 to 42, and trail 1
                    // from 17 to -42.
                    _sprites_PearlTrail[iPearlTrailIndex].QueueRotation(fTime, fPearlTrailAnimationDuration, -17f, 42f);
                }
                else
                {
                    _sprites_PearlTrail[iPearlTrailIndex].QueueRotation(fTime, fPearlTrailAnimationDuration, 17f, -42f);
                }

                _sprites_Pearl_Burst[iPearlTrailIndex].SetMidPosition(points_PearlEnd[iPearlTrailIndex]);
                _sprites_Pearl_Burst[iPearlTrailIndex].QueueStartAnimation(fTime + fAnimDelayBeforeBurst);
            }
            else
            {
                // With two pearls, pearl i uses trail i, end point i and burst i in list order,
                // whatever reels they sit on. Both rotations are queued even when no pearls are
                // listed.
                for (int i = 0; i < symbolPositions_Pearls.Count; i++)
                {
                    _sprites_PearlTrail[i].QueueFade(fTime, 0f, 1f, 0f);

                    _sprites_PearlTrail[i].QueueSkewedParabola(fTime, points_PearlEnd[i], fXCordOff, fPearlTrailAnimationDuration);
                    _sprites_PearlTrail[i].QueueFade(fTime + fPearlTrailAnimationDuration, 1f, 0f, 150f);
                }

                _sprites_PearlTrail[0].QueueRotation(fTime, fPearlTrailAnimationDuration, -17f, 42f);
                _sprites_PearlTrail[1].QueueRotation(fTime, fPearlTrailAnimationDuration, 17f, -42f);

                for (int i = 0; i < symbolPositions_Pearls.Count; i++)
                {
                    _sprites_Pearl_Burst[i].SetMidPosition(points_PearlEnd[i]);
                    _sprites_Pearl_Burst[i].QueueStartAnimation(fTime + fAnimDelayBeforeBurst);
                }
            }
        }

        /// <summary>
        /// Logo and sheen share keyframes so they stay aligned: from the current scale to 1.54 by
        /// 333, to 1.32 by 700 and to 1.42 by 1100. The giant pearl goes to 2.07 by 167, 2.16 by
        /// 367, 1.86 by 733 and 2 by 1100, so all three end together.
        /// </summary>
        void ScaleLogoTextAndGiantPearl(float fTime)
        {
            _sprite_Logo.QueueScale(fTime, _sprite_Logo.GetScale(), 1.54f, 333f);
            _sprite_Logo.QueueScale(fTime + 333f, 1.54f, 1.32f, 367f);
            _sprite_Logo.QueueScale(fTime + 700f, 1.32f, 1.42f, 400f);

            _sprite_Sheen_Logo.QueueScale(fTime, _sprite_Sheen_Logo.GetScale(), 1.54f, 333f);
            _sprite_Sheen_Logo.QueueScale(fTime + 333f, 1.54f, 1.32f, 367f);
            _sprite_Sheen_Logo.QueueScale(fTime + 700f, 1.32f, 1.42f, 400f);

            _sprite_Logo_Pearl.QueueScale(fTime, _sprite_Logo_Pearl.GetScale(), 2.07f, 167f);
            _sprite_Logo_Pearl.QueueScale(fTime + 167f, 2.07f, 2.16f, 200f);
            _sprite_Logo_Pearl.QueueScale(fTime + 367f, 2.16f, 1.86f, 366f);
            _sprite_Logo_Pearl.QueueScale(fTime + 733f, 1.86f, 2f, 367f);
        }

        void StartPearlExplosion(float fTime)
        {
            // The explosion becomes fully visible at once, at the same moment its animation
            // starts.
            _sprite_Logo_Explosion.QueueFade(fTime, 0f, 1f, 0f);
            _sprite_Logo_Explosion.QueueStartAnimation(fTime);
        }

        /// <summary>
        /// Updates bonus logic. Once the timer sprite is complete, the logic is finished.
        /// </summary>
        public void UpdateBonusLogic()
        {
            // When the timer's queued actions are complete, the bonus is marked finished and the
            // level advances.
            if (_sprite_Timer.ActionsComplete())
            {
                _bIsFinished = true;
                IncrementLevelAnimation();
            }
            // Interrupt is checked on every update, after the finish test.
            Interrupt();
        }

        /// <summary>
        /// Stops the running level's sprite, returns to level 0 and restarts level 0's background
        /// sprite.
        /// </summary>
        public void ResetPearlLevel()
        {
            _sprites_BG_Levels[_iLevel].StopAnimation();
            _iLevel = 0;
            _sprites_BG_Levels[_iLevel].StartAnimation();
        }

        /// <summary>
        /// Shows or hides the background sprites of every pearl level.
        /// </summary>
        public void SetLogoPearlBackgroundParticleVisibility(bool bVisible)
        {
            for (int i = 0; i < _sprites_BG_Levels.Length; i++)
            {
                _sprites_BG_Levels[i].SetVisible(bVisible);
            }
        }

        void IncrementLevelAnimation()
        {
            // The level advances only below LEVEL_4. At the cap it stays put, but the pearl symbol
            // animations are still reset.
            if (_iLevel < (int)DragonSpinPearlLevel.LEVEL_4)
            {
                _sprites_BG_Levels[_iLevel].StopAnimation();
                _iLevel++;
                _sprites_BG_Levels[_iLevel].StartAnimation();
            }
            ResetSymbolAnimations();
        }

        void ResetSymbolAnimations()
        {
            // Turns off animation on every recorded pearl symbol in the overlay reel set.
            for (int i = 0; i < symbolPositions_Pearls.Count; i++)
            {
                _reelSet_Overlay.GetHydraSymbolImage(symbolPositions_Pearls[i].reel, symbolPositions_Pearls[i].row).SetAnimationEnabled(false);
            }
        }

        public bool IsFinished
        {
            get
            {
                return _bIsFinished;
            }
        }

        public bool HasStarted
        {
            get
            {
                return _bHasStarted;
            }
        }
    }
}
