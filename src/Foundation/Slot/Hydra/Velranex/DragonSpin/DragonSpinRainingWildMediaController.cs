/*
 * Runs a background made of idle, roar and ambient sprites plus a fixed pool of ten wild overlay
 * sprites, all built from one asset map. The Init methods must run first to create the sprites.
 * Reset then places the first N overlays on the given symbol cells. Start queues the timeline:
 * idle finishes, one or two roars play, the idle and ambient loop come back, and the wilds reveal
 * one after another. DoSkillStop skips straight to that final state, and the pool size limits how
 * many wilds one spin can show.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    using System.Collections.Generic;
    using UnityEngine;
    using Object = System.Object;
    using System;

    public class DragonSpinRainingWildMediaController : IDragonSpinPlacingWildsMediaController
    {
        private DragonSpinAssetMap _assetMap_Game;

        private PhantomSprite[] _sprites_Wilds;
        private PhantomSprite _sprite_Ambient;
        private PhantomSprite _sprite_Idle;
        private PhantomSprite _sprite_Roar;


        /// <summary>
        /// Number of overlays in use. Reset sets it, and Start and DoSkillStop read it.
        /// </summary>
        private int _iCurrentNumberOfWilds;

        public DragonSpinRainingWildMediaController(DragonSpinAssetMap assetMap)
        {
            _assetMap_Game = assetMap;
            // Fixed capacity of ten. Reset, Start and DoSkillStop index by position, so a spin may
            // supply at most ten positions, and samples_DS_Wild needs at least that many entries.
            _sprites_Wilds = new PhantomSprite[10];
            _iCurrentNumberOfWilds = 0;
        }

        public void InitReelplateLayer()
        {
            _sprite_Idle = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_RW_Dragon_Idle_AECompData, 0, 0, 0, _assetMap_Game.Coords.GetMidPoint(0), "Font1");
            // Only the idle animation is set to loop. The roar is started explicitly for each
            // repeat in Start.
            _sprite_Idle.GetAEComp().SetLoops(true);
            _sprite_Roar = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_RW_Dragon_Roar_AECompData, 0, 0, 0, _assetMap_Game.Coords.GetMidPoint(0), "Font1");
            _sprite_Ambient = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_RW_Ambient, 1, 0, 0, _assetMap_Game.Coords.GetMidPoint(0), "Font1");
        }

        public void InitSymbolsLayer()
        {

        }

        public void InitSymbolOverlayLayer()
        {
            for (int i = 0; i < _sprites_Wilds.Length; i++)
            {
                _sprites_Wilds[i] = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_RW_SYM_WildReveal_AECompData, 0, 3, 0, default(PhantomPoint), "Font1");
            }
        }

        /// <summary>
        /// Fades from 0 to 1 when entering and from 1 to 0 when leaving. On leaving, the roar is
        /// hidden at once instead of faded.
        /// </summary>
        public void QueueFadeOnBackgroundAnimations(float fTime, float fDuration, bool bEntering)
        {
            float fStart = bEntering ? 0 : 1;
            float fEnd = bEntering ? 1 : 0;

            // Only the idle queue is cleared, so any actions already queued on the ambient sprite
            // remain.
            _sprite_Idle.ClearActionsQueue();

            _sprite_Ambient.QueueFade(fTime, fStart, fEnd, fDuration);
            _sprite_Idle.QueueFade(fTime, fStart, fEnd, fDuration);

            _sprite_Ambient.QueueStartAnimation(fTime);
            _sprite_Idle.QueueStartAnimation(fTime);

            if(!bEntering)
            {
                _sprite_Roar.ClearActionsQueue();
                _sprite_Roar.StopAnimation();
                _sprite_Roar.SetFadeLevel(0);
            }
        }

        public void ToggleAmbientSounds(float fTime, bool bEntering)
        {
            if (bEntering)
            {
                _sprite_Ambient.QueuePlaySound(fTime, _assetMap_Game.sample_DS_RW_FXLoop01_V3, true);
            }
            else
            {
                _sprite_Ambient.QueueStopSound(fTime, _assetMap_Game.sample_DS_RW_FXLoop01_V3, false);
            }
        }

        /// <summary>
        /// Sprites past Count keep their old positions, and Start does not animate them.
        /// </summary>
        public void Reset(List<SlotSymbolPosition> symbolPositions, HydraReelSet reelSet)
        {
            _iCurrentNumberOfWilds = symbolPositions.Count;

            _sprite_Roar.ClearActionsQueue();
            _sprite_Roar.StopAnimation();

            for (int i = 0; i < symbolPositions.Count; i++)
            {
                int iReelID = symbolPositions[i].reel;
                int iSymbol = symbolPositions[i].row;
                
                _sprites_Wilds[i].SetMidPosition(reelSet.GetHydraSymbolImage(iReelID, iSymbol).GetMidPosition());
            }
        }

        public float Start(float fTime)
        {
            // More than five wilds makes the roar play twice.
            int iIterations = _iCurrentNumberOfWilds > 5 ? 2 : 1;

            float fStartTime = fTime;
            float fAnimationDuration;
            float fQueueTime = 0;
            float fRoarDelayTime = 0;

            // The length of the first wild sprite sets the scale for the random gap between
            // reveals.
            float fWildShake = _sprites_Wilds[0].GetAEComp().GetAnimationDuration();

            int iStartFrame = _sprite_Idle.GetAEComp().GetCurrentFrame();
            int iEndFrame = _sprite_Idle.GetAEComp().GetEndFrame();
            float iFrameRate = _sprite_Idle.GetAEComp().GetFrameRate();

            // The roar waits until the idle animation plays from its current frame to its end
            // frame.
            fQueueTime = _sprite_Idle.GetAEComp().GetAnimationDuration(iStartFrame, iEndFrame, iFrameRate);
            fTime += fQueueTime;

            _sprite_Idle.QueueFade(fTime, 1, 0);
            _sprite_Idle.QueueStopAnimation(fTime);

            _sprite_Roar.QueueFade(fTime, 0, 1);
            _sprite_Roar.QueuePlaySound(fTime, _assetMap_Game.sample_DS_RW_FXLoop02_V3);

            for (int i = 0; i < iIterations; i++)
            {
                _sprite_Roar.QueueStartAnimation(fTime + fRoarDelayTime);
                // The ambient loop is stopped at the start of each roar and restarted after the
                // last one.
                ToggleAmbientSounds(fTime + fRoarDelayTime, false);
                // Each roar starts 150 before the previous one ends. For example, a roar length of
                // 2000 over two iterations gives fRoarDelayTime 3700.
                fRoarDelayTime += _sprite_Roar.GetAEComp().GetAnimationDuration()-150;
            }

            _sprite_Roar.QueueStopSound(fTime + fRoarDelayTime, _assetMap_Game.sample_DS_RW_FXLoop02_V3);
            _sprite_Roar.QueueFade(fTime + fRoarDelayTime, 1, 0);


            _sprite_Idle.QueueFade(fTime + fRoarDelayTime, 0, 1);

            _sprite_Idle.QueueStartAnimation(fTime + fRoarDelayTime);
            ToggleAmbientSounds(fTime + fRoarDelayTime, true);

            // The wild reveals begin 500 before the roar sequence ends, so with the numbers above
            // the first wild starts 3200 after the idle ends.
            fTime += fRoarDelayTime - 500;

            for (int i = 0; i < _iCurrentNumberOfWilds; i++)
            {
                _sprites_Wilds[i].QueueFade(fTime, 0, 1);
                _sprites_Wilds[i].QueueStartAnimation(fTime);
                _sprites_Wilds[i].QueuePlaySound(fTime, _assetMap_Game.samples_DS_Wild[i]);

                // The next wild starts a random 30–50% of the shake length later. For example, a
                // shake of 1000 gives a gap between 300 and 500.
                fTime += UnityEngine.Random.Range(fWildShake *0.3f, fWildShake * 0.5f);
            }

            // The returned span includes the random gap after the last wild.
            return fTime - fStartTime;
        }

        /// <summary>
        /// Puts every active wild on its end frame at full visibility, hides the roar, restarts the
        /// idle at full fade, and queues the ambient loop again. The roar sound's stop is queued at
        /// fTime instead of happening immediately.
        /// </summary>
        public void DoSkillStop(float fTime)
        {
            for (int i = 0; i < _iCurrentNumberOfWilds; i++)
            {
                if(_assetMap_Game.samples_DS_Wild[i].IsPlaying())
                {
                    _assetMap_Game.samples_DS_Wild[i].SetFadeOut();
                }

                _sprites_Wilds[i].ClearActionsQueue();
                _sprites_Wilds[i].StopAnimation();
                _sprites_Wilds[i].GetAEComp().SetCurrentFrame(_sprites_Wilds[i].GetAEComp().GetEndFrame());
                _sprites_Wilds[i].SetFadeLevel(1);
            }

            _sprite_Roar.ClearActionsQueue();
            _sprite_Roar.StopAnimation();
            _sprite_Roar.SetFadeLevel(0);

            _sprite_Idle.ClearActionsQueue();
            _sprite_Idle.SetFadeLevel(1);
            _sprite_Idle.StartAnimation();


            if (_assetMap_Game.sample_DS_RW_FXLoop02_V3.IsPlaying())
                _sprite_Roar.QueueStopSound(fTime, _assetMap_Game.sample_DS_RW_FXLoop02_V3);

            _sprite_Ambient.ClearActionsQueue();
            ToggleAmbientSounds(fTime, true); 
        }

        public void UpdateTimers()
        {
            
        }

        public void Clear()
        {
            
        }

        /// <summary>
        /// Affects all ten pooled sprites, including ones not used this spin, and drops any actions
        /// they still had queued.
        /// </summary>
        public void SetFadeSymbolOverlays(float fFadeLevel)
        {
            for (int i = 0; i < _sprites_Wilds.Length; i++)
            {
                _sprites_Wilds[i].ClearActionsQueue();
                _sprites_Wilds[i].SetFadeLevel(fFadeLevel);
            }

        }

        /// <summary>
        /// Leaves the idle, roar and ambient sprites as they are. It calls nullPointers on every
        /// pool entry, so InitSymbolOverlayLayer must have filled the array first.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < _sprites_Wilds.Length; i++)
            {
                _sprites_Wilds[i].nullPointers();
                _sprites_Wilds[i] = null;
            }

            _sprites_Wilds = null;
            _assetMap_Game = null;
        }


    }
}
