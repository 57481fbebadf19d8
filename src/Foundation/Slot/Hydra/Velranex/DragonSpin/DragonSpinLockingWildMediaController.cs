/*
 * Drives the locking-wild feature on a 5 by 5 reel grid (indexed [reel][row]): a looping sunlit
 * background, an idle dragon that gives way to a slam animation, and per-cell wild sprites with
 * reveal overlays and particles. The Init methods build the sprites, and InitSymbolsLayer must run
 * before InitSymbolOverlayLayer because the overlay loop reads the wild arrays' lengths. Reset
 * records which cells are locked and which are newly locked. Start then queues the slam and
 * staggered reveals for the new cells only. Locks persist across calls to Reset until Clear.
 * DoSkillStop cancels queued work and jumps to the final state, and UpdateTimers must be polled to
 * keep the sunlight loop running.
 */
using UnityEngine;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

    public class DragonSpinLockingWildMediaController : IDragonSpinPlacingWildsMediaController
    {
        /// <summary>
        /// Base wild symbol sprites per [reel][row]; the inner arrays are allocated in
        /// InitSymbolsLayer, not in the constructor.
        /// </summary>
        private PhantomSprite[][] _sprites_wilds;
        private PhantomSprite[][] _sprites_wildsAnimationOverlay, _sprites_wildsAnimationOverlayParticle;
        /// <summary>
        /// _sprite_SFX_Dummy and _sprite_SunlightTimer are created with an empty asset and zero
        /// fade. They serve only as carriers for queued actions, so sounds can be cancelled by
        /// clearing one queue and the end of the sunlight loop can be detected.
        /// </summary>
        private PhantomSprite _sprite_DragonSlam,_sprite_Slam, _sprite_SFX_Dummy, _sprite_LockingWilds_Dragon_Idle, _sprite_Sunlight,_sprite_SunlightTimer;

        private DragonSpinAssetMap _assetMap;

        //-----------------------
        private bool[][] _bWildIsLocked;
        /// <summary>
        /// Set for cells that became locked in the latest Reset and not yet animated;
        /// PlayLockingWildAnimations clears each flag as it queues that cell's reveal.
        /// </summary>
        private bool[][] _bNewWildIsLocked;
        /// <summary>
        /// Count of cells newly locked by the latest Reset; three or more selects the large stomp
        /// sound.
        /// </summary>
        private int _iNumberOfNewWildSymbolPositions;

        //------------------------------------------------------------------------------
        public DragonSpinLockingWildMediaController(DragonSpinAssetMap assetMap)
        {
            _assetMap = assetMap;
            //---
            _bWildIsLocked = new bool[5][];
            // Only the lock-flag grids are fully built here; the sprite grids get their outer
            // arrays now and their rows in the Init methods.
            _bNewWildIsLocked = new bool[5][];
            
            _sprites_wilds = new PhantomSprite[5][];
            _sprites_wildsAnimationOverlay = new PhantomSprite[5][];
            _sprites_wildsAnimationOverlayParticle = new PhantomSprite[5][];

            for (int reel = 0; reel < _bWildIsLocked.Length; reel++)
            {
                _bWildIsLocked[reel] = new bool[5];
                _bNewWildIsLocked[reel] = new bool[5];

                for (int row = 0; row < _bWildIsLocked[reel].Length; row++)
                {
                    _bWildIsLocked[reel][row] = false;
                    _bNewWildIsLocked[reel][row] = false;
                }
            }
        }

        //------------------------------------------------------------------------------
        private void ResetWildLocking()
        {
            for (int reel = 0; reel < _bWildIsLocked.Length; reel++)
            {
                for (int row = 0; row < _bWildIsLocked[reel].Length; row++)
                {
                    _bWildIsLocked[reel][row] = false;
                    _bNewWildIsLocked[reel][row] = false;
                }
            }
        }
        //------------------------------------------------------------------------------
        public void InitReelplateLayer()
        {
            _sprite_Sunlight = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_LW_Bkg_Sunlight, 2, 0, 0.65f, new PhantomPoint(0.46961805f,0.23177083f));
            _sprite_Sunlight.SetScale(14.2f);
            _sprite_Sunlight.SetAdditive(true);
            _sprite_Sunlight.SetVisible(false);
            //---
            _sprite_SunlightTimer = _assetMap.CreatePhantomSpriteFromAsset(string.Empty, 5, 5, 0f);
            _sprite_SFX_Dummy = _assetMap.CreatePhantomSpriteFromAsset(string.Empty, 5, 5, 0f);
            //---
            _sprite_LockingWilds_Dragon_Idle = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_LW_Dragon_Idle_AECompData, 0, 0, 1f, _assetMap.Coords.GetMidPoint(0));
            // The idle dragon loops on its own until PlayLockingWildAnimations queues it out for
            // the slam.
            _sprite_LockingWilds_Dragon_Idle.GetAEComp().SetLoopFlag(true, -1f);
            _sprite_LockingWilds_Dragon_Idle.SetVisible(false);
            //---
            _sprite_DragonSlam = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_LW_Dragon_Slam_AECompData, 0, 0, 0f, _assetMap.Coords.GetMidPoint(0));
        }

        //------------------------------------------------------------------------------
        public void QueueSunlightAnimatic(float fTime)
        {
            // Seven fades that start and end at 0.65, so repeats join seamlessly. Their durations
            // sum to 7500 ms (437.5+937.5+1187.5+1250+500+2437.5+750), and fTime ends 7500 past
            // the value passed in.
            _sprite_Sunlight.QueueFade(fTime, 0.65f, 0.60f, 437.5f);
            fTime += 437.5f;
            _sprite_Sunlight.QueueFade(fTime, 0.60f, 0.42f, 937.5f);
            fTime += 937.5f;
            _sprite_Sunlight.QueueFade(fTime, 0.42f, 0.65f, 1187.5f);
            fTime += 1187.5f;
            _sprite_Sunlight.QueueFade(fTime, 0.65f, 0.60f, 1250f);
            fTime += 1250f;
            _sprite_Sunlight.QueueFade(fTime, 0.60f, 0.70f, 500f);
            fTime += 500f;
            _sprite_Sunlight.QueueFade(fTime, 0.70f, 0.60f, 2437.5f);
            fTime += 2437.5f;
            _sprite_Sunlight.QueueFade(fTime, 0.60f, 0.65f, 750f);
            fTime += 750f;

            // Marks the end of the loop on the timer sprite; UpdateTimers requeues the whole
            // sequence once this action completes.
            _sprite_SunlightTimer.QueueDummyAction(fTime, 1.0f);
        }

        //------------------------------------------------------------------------------
        public void InitSymbolsLayer()
        {
            for (int reel = 0; reel < _sprites_wilds.Length; reel++)
            {
                _sprites_wilds[reel] = new PhantomSprite[5];

                for (int row = 0; row < _sprites_wilds[reel].Length; row++)
                {
                    _sprites_wilds[reel][row] = _assetMap.CreatePhantomSpriteFromAsset("Sym_LockingWild", 2, 2, 0f);
                }
            }
        }

        //------------------------------------------------------------------------------
        public void InitSymbolOverlayLayer()
        {
            // A single slam effect is shared by the whole grid, positioned at the coordinates'
            // midpoint for index 0.
            _sprite_Slam = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_LW_Slam, 1, 3, 0f, _assetMap.Coords.GetMidPoint(0));

            for (int reel = 0; reel < _sprites_wilds.Length; reel++)
            {
                _sprites_wildsAnimationOverlay[reel] = new PhantomSprite[5];

                _sprites_wildsAnimationOverlayParticle[reel] = new PhantomSprite[5];

                // Uses _sprites_wilds[reel].Length, so InitSymbolsLayer must have run first or
                // this dereferences a null row.
                for (int row = 0; row < _sprites_wilds[reel].Length; row++)
                {
                    _sprites_wildsAnimationOverlay[reel][row] = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_LW_SYM_Reveal, 2, 3, 0f);
                    _sprites_wildsAnimationOverlayParticle[reel][row] = _assetMap.CreatePhantomSpriteFromAsset(_assetMap.string_LW_SYM_Reveal, 1, 3, 0f);
                }
            }
        }

        //------------------------------------------------------------------------------
        public void QueueFadeLockingwildBackgroundAnimations(float fTime, float fDuration, bool bEntering)
        {
            // Visibility and animation state change immediately rather than at fTime.
            _sprite_LockingWilds_Dragon_Idle.SetVisible(bEntering);
            _sprite_Sunlight.SetVisible(bEntering);
            //---
            if (bEntering)
            {
                _sprite_LockingWilds_Dragon_Idle.StartAnimation();
            }
            else
            {
                _sprite_LockingWilds_Dragon_Idle.StopAnimation();
            }
        }

        //------------------------------------------------------------------------------
        public void Reset(List<SlotSymbolPosition> symbolPositions, HydraReelSet reelSet)
        {
            for (int reel = 0; reel < _sprites_wilds.Length; reel++)
            {
                for (int row = 0; row < _sprites_wilds[reel].Length; row++)
                {
                    // Cells locked on earlier spins are shown at full fade straight away, since
                    // they need no reveal.
                    if (_bWildIsLocked[reel][row])
                    {
                        _sprites_wilds[reel][row].SetFadeLevel(1.0f);
                    }
                }
            }
            //---
            _iNumberOfNewWildSymbolPositions = 0;
            //---
            for (int i = 0; i < symbolPositions.Count; i++)
            {
                int reel = (int)symbolPositions[i].reel;
                int row = (int)symbolPositions[i].row;

                _sprites_wilds[reel][row].SetMidPosition(reelSet.GetHydraSymbolImage(reel, row).GetMidPosition());
                _sprites_wildsAnimationOverlay[reel][row].SetMidPosition(reelSet.GetHydraSymbolImage(reel, row).GetMidPosition());
                _sprites_wildsAnimationOverlayParticle[reel][row].SetMidPosition(reelSet.GetHydraSymbolImage(reel, row).GetMidPosition());

                // Only cells not already locked count as new. For example, two existing locks plus
                // three fresh cells in the list give a count of 3, and a repeated position counts
                // only once.
                if (!_bWildIsLocked[reel][row])
                {
                    _bNewWildIsLocked[reel][row] = true;
                    _iNumberOfNewWildSymbolPositions++;
                }

                _bWildIsLocked[reel][row] = true;
            }
        }

        //------------------------------------------------------------------------------
        public float Start(float fTime)
        {
            // Returns a duration, not an end time: the idle wait plus the slam length from
            // PlayLockingWildAnimations, plus a fixed 1000 ms tail.
            float fStartTime = fTime;
            //---
            fTime += PlayLockingWildAnimations(fTime);
            //---
            fTime += 1000;
            //---
            return fTime - fStartTime;
        }

        //------------------------------------------------------------------------------
        public void DoSkillStop(float fTime)
        {
            // Clearing the dummy's queue drops sounds not yet played; the Stop calls silence those
            // already playing.
            _sprite_SFX_Dummy.ClearActionsQueue();
            _assetMap.sample_LockWildStomp_Large.Stop();
            _assetMap.sample_LockWildStomp.Stop();
            _assetMap.samples_DS_LW_WILD[0].Stop();
            _assetMap.samples_DS_LW_WILD[1].Stop();
            _assetMap.samples_DS_LW_WILD[2].Stop();

            // Returns the idle dragon to tile 0, fully visible and animating, as after a completed
            // slam.
            _sprite_LockingWilds_Dragon_Idle.ClearActionsQueue();
            _sprite_LockingWilds_Dragon_Idle.SetCurrentTile(0);
            _sprite_LockingWilds_Dragon_Idle.SetFadeLevel(1);
            _sprite_LockingWilds_Dragon_Idle.StartAnimation();

            _sprite_DragonSlam.ClearActionsQueue();
            _sprite_DragonSlam.SetCurrentTile(0);
            _sprite_DragonSlam.SetFadeLevel(0);
            _sprite_Slam.ClearActionsQueue();
            _sprite_Slam.KillParticles();
            _sprite_Slam.SetFadeLevel(0);
            // New cells' flags were already cleared when Start queued them. Because they are also
            // in _bWildIsLocked, this loop still forces their reveal to its end state.
            for (int row = 0; row < _sprites_wilds[0].Length; row++)
            {
                for (int reel = 0; reel < _sprites_wilds.Length; reel++)
                {
                    if (_bWildIsLocked[reel][row])
                    {
                        _sprites_wildsAnimationOverlay[reel][row].ClearActionsQueue();
                        _sprites_wildsAnimationOverlay[reel][row].SetFadeLevel(0);
                        //---
                        _sprites_wildsAnimationOverlayParticle[reel][row].ClearActionsQueue();
                        _sprites_wildsAnimationOverlayParticle[reel][row].StopAnimation();
                        _sprites_wildsAnimationOverlayParticle[reel][row].KillParticles();
                        //---
                        _sprites_wilds[reel][row].ClearActionsQueue();
                        _sprites_wilds[reel][row].SetFadeLevel(1);
                    }
                }
            }
        }

        //------------------------------------------------------------------------------
        public void UpdateTimers()
        {
            // Polled externally. When the timer's dummy action finishes, the 7500 ms loop is
            // queued again from the current millisecond clock.
            if (_sprite_SunlightTimer.ActionsComplete())
            {
                QueueSunlightAnimatic(PhantomUtil.PhantomGetTimeMS());
            }
        }

        //------------------------------------------------------------------------------
        public void Clear()
        {
            // Unlocks every cell and hides all base wild sprites, cancelling any queued fades on
            // them.
            ResetWildLocking();

            SetFadeSymbolOverlays(0);
        }
        //------------------------------------------------------------------------------
        public void SetFadeSymbolOverlays(float fFadeLevel)
        {
            // Affects only the base wild sprites, not the reveal overlays or particles.
            for (int reel = 0; reel < _sprites_wilds.Length; reel++)
            {
                for (int row = 0; row < _sprites_wilds[reel].Length; row++)
                {
                    _sprites_wilds[reel][row].ClearActionsQueue();
                    _sprites_wilds[reel][row].SetFadeLevel(fFadeLevel);
                }
            }
        }

        //------------------------------------------------------------------------------
        public void Dispose()
        {
        }
        //------------------------------------------------------------------------------
        private float PlayLockingWildAnimations(float fTime)
        {
            float fStartTime = fTime;

            // The slam waits for the duration reported by the idle animation from its current
            // tile, so it begins after that duration rather than at the time passed in.
            int iAECurrentTile = _sprite_LockingWilds_Dragon_Idle.GetCurrentTile();
            float fAEAnimationDuration = _sprite_LockingWilds_Dragon_Idle.GetAEComp().GetAnimationDuration(iAECurrentTile, -1, -1f);

            fTime += fAEAnimationDuration;

            _sprite_DragonSlam.QueueFade(fTime, 0.0f, 1.0f, 1.0f);

            // The idle dragon fades out over 20 ms and stops at the same moment the slam fades in
            // over 1 ms.
            _sprite_LockingWilds_Dragon_Idle.QueueFade(fTime, 1.0f, 0f, 20);
            _sprite_LockingWilds_Dragon_Idle.QueueStopAnimation(fTime);

            // Set immediately so the queued slam animation plays from its first frame.
            _sprite_DragonSlam.SetCurrentTile(0);
            _sprite_DragonSlam.QueueStartAnimation(fTime);

            float fSlamTime = 600f;
            // With three or more new wilds the large stomp plays, 600 ms after the slam starts.
            if (_iNumberOfNewWildSymbolPositions >= 3)
            {
                _sprite_SFX_Dummy.QueuePlaySound(fTime + fSlamTime, _assetMap.sample_LockWildStomp_Large);
            }
            else
            {
                _sprite_SFX_Dummy.QueuePlaySound(fTime + fSlamTime, _assetMap.sample_LockWildStomp);
            }

            _sprite_Slam.QueueFade(fTime, 0.0f, 1.0f, 1.0f);
            _sprite_Slam.QueueStartAnimation(fTime);
            
            float fSymbolTime = fTime;
            fSymbolTime += 2000f;
            // Rows are the outer loop so all new wilds in one row share timing and each row is 450
            // ms later. With slam start S, row 0 uses base S+2000, and row 2 uses S+2900 with its
            // wilds appearing at S+3900.
            for (int row = 0; row < _sprites_wilds[0].Length; row++)
            {
                for (int reel = 0; reel < _sprites_wilds.Length; reel++)
                {
                    if (_bNewWildIsLocked[reel][row])
                    {
                        _bNewWildIsLocked[reel][row] = false;

                        // Per cell relative to the row base: the overlay scales 0 to 3 over 1750
                        // ms, fades in at +500 over 250 ms, and fades out at +1250 over 500 ms,
                        // finishing exactly when the scale does.
                        _sprites_wildsAnimationOverlay[reel][row].QueueFade(fSymbolTime + 500, 0.0f, 1.0f, 250f);
                        _sprites_wildsAnimationOverlay[reel][row].QueueFade(fSymbolTime + 1250, 1.0f, 0.0f, 500f);
                        _sprites_wildsAnimationOverlay[reel][row].QueueScale(fSymbolTime, 0, 3, 1750);

                        // Snaps from the current fade to 1 over 1 ms at +1000, the same moment the
                        // wild sprite itself appears.
                        _sprites_wildsAnimationOverlayParticle[reel][row].QueueFade(fSymbolTime + 1000, _sprites_wildsAnimationOverlayParticle[reel][row].GetFadeLevel(), 1.0f, 1.0f);
                        _sprites_wildsAnimationOverlayParticle[reel][row].QueueStartAnimation(fSymbolTime + 1000);

                        _sprite_SFX_Dummy.QueuePlaySound(fSymbolTime + 700, _assetMap.samples_DS_LW_WILD[row - 1]);
                        _sprites_wilds[reel][row].QueueFade(fSymbolTime + 1000, _sprites_wilds[reel][row].GetFadeLevel(), 1, 1.0f);
                    }
                }

                fSymbolTime += 450f;
            }

            // After the full slam duration, the idle dragon reappears instantly and restarts while
            // the slam fades out over 20 ms. The returned value is the idle wait plus this slam
            // duration.
            float fAnimationDuration = _sprite_DragonSlam.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
            _sprite_LockingWilds_Dragon_Idle.QueueFade(fTime + fAnimationDuration, 0, 1, 0);
            _sprite_LockingWilds_Dragon_Idle.QueueStartAnimation(fTime + fAnimationDuration);

            _sprite_DragonSlam.QueueFade(fTime + fAnimationDuration, 1.0f, 0.0f, 20);
            fTime += fAnimationDuration;
            return fTime - fStartTime;
        }
    }
}
