/*
 * Plays a timed "bad wild" reveal that turns a block of reel positions into wild symbols, as three
 * chained substates: intro, hold and change. The caller must pass the block positions to
 * SetBadWildSymbolPositions before InitBonus. InitBonus then picks a particle and texture pair by
 * the block's size and shape and enters the intro. Each enter function queues sounds and
 * animations at absolute times from the entry moment and ends with a dummy action on the shared
 * base timer. The matching update function polls that timer to move on. The last update releases
 * the sprites and switches to -1, and the base class then reports completion.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MichaelJacksonIconLeaveMeAloneBadWildsBonus : MichaelJacksonIconLeaveMeAloneBonus
    {
        /// <summary>
        /// Substate ids are chained 100 → 101 → 102 → -1, and each switch happens only once the
        /// dummy action queued by the previous enter function has completed.
        /// </summary>
        private const int SUBSTATE_INTRO = 100;
        private const int SUBSTATE_REVEAL_HOLD_FRAME = 101;
        private const int SUBSTATE_CHANGE_SYMBOLS_TO_WILD = 102;

        private PhantomSprite _sprite_WildLandBurst;
        private PhantomSprite _sprite_TrailBurst;
        private PhantomSprite _sprite_SoundHandler;

        private PhantomSprite _sprite_Texture_BadWild_Generic;
        private PhantomSprite _sprite_BadWild_Generic_Particle;
        
        /// <summary>
        /// True from InitBonus until the final teardown; it gates updating and drawing of the two
        /// burst sprites, which are null outside that span.
        /// </summary>
        private bool _bBonusInProgress;
        /// <summary>
        /// Set for the hold substate only; together with _bBonusInProgress it keeps the bad-wild
        /// texture and particle updating and drawing.
        /// </summary>
        private bool _bFrameBeingHeld;

        private  MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;

        /// <summary>
        /// Computed once in the constructor, so every run of this bonus places both burst particles
        /// at the same reel-set position.
        /// </summary>
        private PhantomPoint _point_MiddleWildMidPosition;

        private MichaelJacksonIconLeaveMeAloneReelSet _reelSet_Current;

        private MichaelJacksonIconLeaveMeAloneMathModel _mathmodel;

        private bool _bWildsRevealed;

        /// <summary>
        /// Reference taken as given by SetBadWildSymbolPositions; InitBonus reads its Count and the
        /// hold substate indexes its first and last entries, so it must be set and non-empty before
        /// InitBonus.
        /// </summary>
        private List<SlotSymbolPosition> _slotSymbolPositions_BadWild;

        private int _inumofwilds;

        public MichaelJacksonIconLeaveMeAloneBadWildsBonus(
            MichaelJacksonIconLeaveMeAloneAssetMap assetMap_game,
            MichaelJacksonIconLeaveMeAloneReelSet reelSet)
        {
            _reelSet_Current = reelSet;
            _assetMap_Game = assetMap_game;

            bonusEnterFuncs.Add(SUBSTATE_INTRO, EnterBadWildsIntroSubstate);
            bonusEnterFuncs.Add(SUBSTATE_REVEAL_HOLD_FRAME, EnterBadWildsHoldSubstate);
            bonusEnterFuncs.Add(SUBSTATE_CHANGE_SYMBOLS_TO_WILD, EnterBadWildsChangeSymbolsToWildSubstate);

            bonusUpdateFuncs.Add(SUBSTATE_INTRO, UpdateBadWildsIntroSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_REVEAL_HOLD_FRAME, UpdateBadWildsHoldSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_CHANGE_SYMBOLS_TO_WILD, UpdateBadWildsChangeSymbolsToWildSubstate);

            _sprite_SoundHandler = new PhantomSprite();
            _inumofwilds = 0;

            // Taken from the reel set at construction rather than in InitBonus, so the point is
            // shared by all later runs.
            _point_MiddleWildMidPosition = _reelSet_Current.GetSymbolMidPosition(2, 5);
        }

        public void SetBadWildSymbolPositions(List<SlotSymbolPosition> badWildPositions)
        {
            _slotSymbolPositions_BadWild = badWildPositions;
        }

        public override void InitBonus()
        {
            base.InitBonus();

            _bBonusInProgress = true;

            // Only a starting position for the bad-wild particle; the hold substate moves it to
            // the block's centre.
            PhantomPoint wormPosition_2x2 = _assetMap_Game.Coords.GetMidPoint(1);

            // Both bursts use clones of the asset map particles, while the bad-wild particles
            // below use the asset map objects directly.
            _sprite_WildLandBurst = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Trans_In_Symbol.Clone(), _point_MiddleWildMidPosition, 1f, true, true);
            _sprite_TrailBurst = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(), _point_MiddleWildMidPosition, 1f, true, true);

            //bad wild
            if (_slotSymbolPositions_BadWild.Count == 4)
            {
                _sprite_BadWild_Generic_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Bad_2x2, wormPosition_2x2, 1f, true, true);
                // Textures start at (-1, -1) and are repositioned at the block centre in the hold
                // substate, where they fade in from 0.
                _sprite_Texture_BadWild_Generic = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BadWild_ThreeCrossThree, new PhantomPoint(-1, -1), 0f);
            }
            else if (_slotSymbolPositions_BadWild.Count == 6 && _slotSymbolPositions_BadWild[0].row == _slotSymbolPositions_BadWild[1].row && _slotSymbolPositions_BadWild[1].row == _slotSymbolPositions_BadWild[2].row)
            {
                _sprite_BadWild_Generic_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Bad_2x3, wormPosition_2x2, 1f, true, true);
                _sprite_Texture_BadWild_Generic = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BadWild_ThreeCrossTwo, new PhantomPoint(-1, -1), 0f);
            }
            else if (_slotSymbolPositions_BadWild.Count == 6)
            {
                _sprite_Texture_BadWild_Generic = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BadWild_TwoCrossThree, new PhantomPoint(-1, -1), 0f);
                _sprite_BadWild_Generic_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Bad_3x2, wormPosition_2x2, 1f, true, true);
            }
            else if (_slotSymbolPositions_BadWild.Count == 9)
            {
                _sprite_Texture_BadWild_Generic = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BadWild_ThreeCrossThree, new PhantomPoint(-1, -1), 0f);
                _sprite_BadWild_Generic_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Bad_3x3, wormPosition_2x2, 1f, true, true);
            }
            else if (_slotSymbolPositions_BadWild.Count == 8)
            {
                _sprite_BadWild_Generic_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Bad_2x4, wormPosition_2x2, 1f, true, true);
                _sprite_Texture_BadWild_Generic = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BadWild_FourCrossTwo, new PhantomPoint(-1, -1), 0f);
            }

            // Switching here runs the intro enter function at once with the current time.
            SwitchToSubstate(SUBSTATE_INTRO);
        }

        /// <summary>
        /// Timer callback from the intro; starts the looping wild music and the first bangup sample
        /// together.
        /// </summary>
        private void StartBangup()
        {
            _assetMap_Game._sample_MJ3_Wild_Loop_Bad.Loop(100f);
            _assetMap_Game._samples_BaseBadWildBangups[0].Loop(0f);
        }

        private void EnterBadWildsIntroSubstate(float fTime)
        {
            // Intro timeline from entry: hit sound at +750 ms, both bursts at +1750 ms, dummy
            // action at +2350 ms, which ends the intro.
            float fStartOfLoop = 750f;
            fTime += fStartOfLoop;

            _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._sample_MJ3_Wild_Hit);

            float lengthHitmusic = _assetMap_Game._sample_MJ3_Wild_Hit.GetSampleLength() - 500;//Subtract time between sample and game incase avrg delay
            // The timer value is not offset by fTime; e.g. a 3000 ms hit sample gives 750 + 2500 =
            // 3250.
            HydraTime.StartTimer(fStartOfLoop + lengthHitmusic, false, -1, StartBangup);

            //base wild landing
            float fTimeElapsed = 1000f;
            fTime += fTimeElapsed;
            _sprite_WildLandBurst.QueueStartAnimation(fTime);
            _sprite_TrailBurst.QueueStartAnimation(fTime);

            fTimeElapsed = 500f;  //time before backround action
            fTime += fTimeElapsed;

            fTimeElapsed = 100f; //Start burn up right away
            fTime += fTimeElapsed;

            _sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
        }

        private void UpdateBadWildsIntroSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                SwitchToSubstate(SUBSTATE_REVEAL_HOLD_FRAME);
            }
        }

        private void EnterBadWildsHoldSubstate(float fTime)
        {
            _bFrameBeingHeld = true;

            _inumofwilds = _slotSymbolPositions_BadWild.Count;
            int i = 0;

            // Corner search starts from the list's first and last entries: corner1 moves toward
            // lower reel and higher row, corner2 toward higher reel and lower row, each only when
            // both conditions hold.
            SlotSymbolPosition corner1 = _slotSymbolPositions_BadWild[0];
            SlotSymbolPosition corner2 = _slotSymbolPositions_BadWild[_slotSymbolPositions_BadWild.Count - 1];

            PhantomPoint corner1_position = _assetMap_Game.Coords.GetMidPoint(1);
            PhantomPoint corner2_position = _assetMap_Game.Coords.GetMidPoint(1);
            PhantomPoint Middle_position = _assetMap_Game.Coords.GetMidPoint(1);

            // Example for a 2x2 block listed (1,0),(1,1),(2,0),(2,1) as (reel,row): corner1 goes
            // from (1,0) to (1,1), and corner2 goes from (2,1) to (2,0). Their mid positions then
            // average to the block centre.
            for (i = 0; i < _inumofwilds; i++)
            {
                if (_slotSymbolPositions_BadWild[i].reel <= corner1.reel && _slotSymbolPositions_BadWild[i].row >= corner1.row)
                {
                    corner1 = _slotSymbolPositions_BadWild[i];
                }
                if (_slotSymbolPositions_BadWild[i].reel >= corner2.reel && _slotSymbolPositions_BadWild[i].row <= corner2.row)
                {
                    corner2 = _slotSymbolPositions_BadWild[i];
                }
            }

            // Rows get the same +3 offset that the change substate uses when writing symbols, so
            // the positions match the cells that change.
            corner1_position = _reelSet_Current.GetSymbolMidPosition(corner1.reel, (corner1.row + 3));
            corner2_position = _reelSet_Current.GetSymbolMidPosition(corner2.reel, (corner2.row + 3));

            // The centre is the plain average of the two corner mid positions, e.g. x 100 and 300
            // give 200.
            Middle_position.x = (corner2_position.x + corner1_position.x) / 2;
            Middle_position.y = (corner1_position.y + corner2_position.y) / 2;

            float fTimeElapsed = 500f; //wait some time before bad wild
            fTime += fTimeElapsed;

            float fTimeForBadWildLanding = 1740;

            if (_sprite_BadWild_Generic_Particle != null)
            {
                _sprite_BadWild_Generic_Particle.SetMidPosition(Middle_position.x, Middle_position.y);
                _sprite_BadWild_Generic_Particle.QueueStartAnimation(fTime);
            }
            if (_sprite_Texture_BadWild_Generic != null)
            {
                _sprite_Texture_BadWild_Generic.SetMidPosition(Middle_position.x, Middle_position.y);
                // The particle starts at +500 ms, and the texture fades 0 → 1 over 250 ms starting
                // at +2240 ms, once the landing time has passed.
                _sprite_Texture_BadWild_Generic.QueueFade(fTime + fTimeForBadWildLanding, 0f, 1f, 250f);
            }

            // Only the 4-position block scales its texture down; this call has no null check, so
            // it relies on InitBonus having created the texture for count 4.
            if (_slotSymbolPositions_BadWild.Count == 4)
            {
                _sprite_Texture_BadWild_Generic.SetScale(0.65f);
            }

            fTime += fTimeForBadWildLanding;

            fTimeElapsed = 2000f; // time for bad wild hold
            fTime += fTimeElapsed;

            // Dummy action at entry + 4240 ms (500 wait + 1740 landing + 2000 hold) ends the hold.
            _sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
        }

        private void UpdateBadWildsHoldSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                _bFrameBeingHeld = false;
                SwitchToSubstate(SUBSTATE_CHANGE_SYMBOLS_TO_WILD);
            }
        }

        private void EnterBadWildsChangeSymbolsToWildSubstate(float fTime)
        {
            float fWaitTimeBeforeChanges = 500;  //arrbitrary pause after background animation

            // Every listed position becomes a wild at once on entry; only the texture fade-out is
            // delayed.
            foreach (var symbolPosition in _slotSymbolPositions_BadWild)
            {
                _reelSet_Current.SetSymbolType(symbolPosition.reel, (symbolPosition.row + 3), 14); // Set symbol to wild
            }

            // Fade-out starts 500 ms after entry and lasts 500 ms, so it ends before the 2000 ms
            // dummy action finishes the substate.
            if (_sprite_Texture_BadWild_Generic != null)
            {
                _sprite_Texture_BadWild_Generic.QueueFade((fTime + fWaitTimeBeforeChanges), 1f, 0f, 500f); //Start fadeout
            }

            float fTimeElapsed = 2000f;  //arrbitrary pause to let it sit after changing symbols

            fTime += fTimeElapsed;
            _sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
        }

        private void UpdateBadWildsChangeSymbolsToWildSubstate()
        {
            // Teardown runs once the 2000 ms pause completes: particles are stopped and killed,
            // and every sprite reference is released and nulled.
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                if (_sprite_BadWild_Generic_Particle != null)
                {
                    _sprite_BadWild_Generic_Particle.StopAnimation();
                    _sprite_BadWild_Generic_Particle.KillParticles();
                    _sprite_BadWild_Generic_Particle.nullPointers();
                    _sprite_BadWild_Generic_Particle = null;
                }

                // The burst sprites need no null check here because InitBonus always creates them.
                _sprite_WildLandBurst.KillParticles();
                _sprite_WildLandBurst.nullPointers();
                _sprite_WildLandBurst = null;

                _sprite_TrailBurst.KillParticles();
                _sprite_TrailBurst.nullPointers();
                _sprite_TrailBurst = null;

                if (_sprite_Texture_BadWild_Generic != null)
                {
                    _sprite_Texture_BadWild_Generic.nullPointers();
                    _sprite_Texture_BadWild_Generic = null;
                }

                GC.Collect();
                // Clearing the flag before switching stops UpdateBonus and Draw from touching the
                // nulled burst sprites; -1 has no enter function, and the base marks the bonus
                // complete on its next update.
                _bBonusInProgress = false;

                SwitchToSubstate(-1);
            }
        }

        public override void UpdateBonus()
        {
            // The base update runs the substate logic first, so a teardown in this frame has
            // already nulled the sprites and cleared the flag before the checks below.
            base.UpdateBonus();

            _sprite_SoundHandler.Update();

            if (_bBonusInProgress)
            {
                _sprite_WildLandBurst.Update();
                _sprite_TrailBurst.Update();
            }

            if (_bBonusInProgress || _bFrameBeingHeld)
            {
                if (_sprite_Texture_BadWild_Generic != null)
                {
                    _sprite_Texture_BadWild_Generic.Update();
                }
                if (_sprite_BadWild_Generic_Particle != null)
                {
                    _sprite_BadWild_Generic_Particle.Update();
                }
            }
        }

        /// <summary>
        /// Not an override of a base method, so the owner must call it each frame; it draws the
        /// same sprites under the same flags as UpdateBonus.
        /// </summary>
        public void Draw()
        {
            if (_bBonusInProgress)
            {
                _sprite_WildLandBurst.Draw();

                _sprite_TrailBurst.Draw();
            }

            if (_bBonusInProgress || _bFrameBeingHeld)
            {
                if (_sprite_Texture_BadWild_Generic != null)
                {
                    _sprite_Texture_BadWild_Generic.Draw();
                }
                if (_sprite_BadWild_Generic_Particle != null)
                {
                    _sprite_BadWild_Generic_Particle.Draw();
                }
            }
        }
    }
}
