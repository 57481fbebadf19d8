/*
 * Animates a "+1" free-game award for each reel id 1 to 3 that has an entry in
 * PlusOneFreeGameSymolMidPositions. It cycles through wait, animation and text substates. For each
 * present id, it calls the attached landing-off callback and flies a trail particle from the
 * symbol to a fixed point. It then calls the increment callback once. Before InitBonus the caller
 * must set the positions dictionary and CurrentSpin and attach both callbacks, since these are
 * used unchecked.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MichaelJacksonIconLeaveMeAloneBoomBoxAddFreeGamesBonus : MichaelJacksonIconLeaveMeAloneBonus 
    {
        private const int SUBSTATE_WAIT = 100;
        private const int SUBSTATE_ANIMATION = 101;
        private const int SUBSTATE_CHANGE_FREE_GAMES_AMOUNT_TEXT = 102;

        private MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;


        /// <summary>
        /// Reel id being processed; starts at 1 in InitBonus, is advanced past missing ids by the
        /// animation substate and incremented after each award, and reaching 4 ends the bonus.
        /// </summary>
        private int _iCurrentReelID;

        private PhantomSprite _sprite_PlusOneTrail;
        private PhantomSprite _sprite_PlusOneLand;
        private bool _bBonusInProgress;

        private PhantomSample _sample_trailSoundToPlay;

        /// <summary>
        /// Called once per animated reel in the text substate, e.g. keys {1, 3} produce two calls.
        /// </summary>
        public delegate void DelegateIncrementTotalFreeGameCount();
        public DelegateIncrementTotalFreeGameCount incrementTotalFreeGameCount;

        /// <summary>
        /// Given the reel id about to be animated, just before its trail starts.
        /// </summary>
        public delegate void DelegateTurnOffLandingAnimation(int iReelID);
        public DelegateTurnOffLandingAnimation turnOffLandingAnimation;


        public MichaelJacksonIconLeaveMeAloneBoomBoxAddFreeGamesBonus(MichaelJacksonIconLeaveMeAloneAssetMap assetMap_game)
        {
            _assetMap_Game = assetMap_game;
            bonusEnterFuncs.Add(SUBSTATE_WAIT, EnterAddFreeGameWaitSubstate);
            bonusEnterFuncs.Add(SUBSTATE_ANIMATION, EnterAddFreeGameAnimationSubstate);
            bonusEnterFuncs.Add(SUBSTATE_CHANGE_FREE_GAMES_AMOUNT_TEXT, EnterAddFreeGameChangeTextSubstate);

            bonusUpdateFuncs.Add(SUBSTATE_WAIT, UpdateAddFreeGameWaitSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_ANIMATION, UpdateAddFreeGamesAnimationSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_CHANGE_FREE_GAMES_AMOUNT_TEXT, UpdateAddFreeGameChangeTextSubstate);
        }

        /// <summary>
        /// Keyed by reel id; only keys 1 to 3 are ever animated, and each value is the start point
        /// of that reel's trail.
        /// </summary>
        public Dictionary<int, PhantomPoint> PlusOneFreeGameSymolMidPositions
        {
            get;
            set;
        }

        public int CurrentSpin
        {
            get;
            set;
        }

        public void AttachIncrementTotalFreeGameCount(DelegateIncrementTotalFreeGameCount delegateMethod)
        {
            this.incrementTotalFreeGameCount = delegateMethod;
        }

        public void AttachTurnOffLandingAnimation(DelegateTurnOffLandingAnimation delegateMethod)
        {
            this.turnOffLandingAnimation = delegateMethod;
        }

        public override void InitBonus()
        {
            base.InitBonus();

            this._iCurrentReelID = 1;
            this._sprite_PlusOneTrail = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BB_Sym_PlusOne_Trail, new PhantomPoint(), 1f, false, true);
            // The trail starts at the origin and is positioned per reel later, while the landing
            // particle sits at the trail's destination.
            this._sprite_PlusOneLand = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BB_Sym_PlusOne_Land, _assetMap_Game.Coords.GetMidPoint(138), 1f, true, true);
            this._bBonusInProgress = true;

            // CurrentSpin picks the trail sound: 10 or lower uses the first sample, e.g. spin 11
            // uses the second.
            if (CurrentSpin <= 10)
            {
                this._sample_trailSoundToPlay = this._assetMap_Game._sample_MJ3_Boombox_BJ_Plus1FG_Shoot1;
            }
            else
            {
                this._sample_trailSoundToPlay = this._assetMap_Game._sample_MJ3_Boombox_BeatIt_Plus1FG_Shoot1;
            }
            this.SwitchToSubstate(SUBSTATE_WAIT);
        }

        private void EnterAddFreeGameWaitSubstate(float fTime)
        {
            float fTimeElapsed = 1000f;
            fTime += fTimeElapsed;
            this._sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
        }

        private void UpdateAddFreeGameWaitSubstate()
        {
            if (this._sprite_BonusDummyTimer.ActionsComplete())
            {
                this.SwitchToSubstate(SUBSTATE_ANIMATION);
            }
        }

        private void EnterAddFreeGameAnimationSubstate(float fTime)
        {
            // Skips ids with no entry, stopping at 4 at most; e.g. keys {1, 3} after id 1 move the
            // id from 2 to 3, and after id 3 move it to 4.
            while (!this.PlusOneFreeGameSymolMidPositions.ContainsKey(_iCurrentReelID) && this._iCurrentReelID <= 3)
            {
                this._iCurrentReelID++;
            }
            // At id 4 nothing is queued, so the update function finds the timer done and tears
            // down instead of awarding.
            if (_iCurrentReelID <= 3)
            {
                this._sprite_PlusOneTrail.SetMidPosition(this.PlusOneFreeGameSymolMidPositions[this._iCurrentReelID]);
                this.turnOffLandingAnimation(this._iCurrentReelID);
                this._sprite_PlusOneTrail.QueueStartAnimation(fTime);
                // The trail travels 750 ms to the landing point, and the landing animation starts
                // as it arrives; the dummy action adds 300 ms more.
                this._sprite_PlusOneTrail.QueueMove(fTime, this.PlusOneFreeGameSymolMidPositions[this._iCurrentReelID], _assetMap_Game.Coords.GetMidPoint(138), 750f);
                this._sprite_PlusOneTrail.QueuePlaySound(fTime, _sample_trailSoundToPlay);
                float fTimeElapsed = 750f;
                fTime += fTimeElapsed;
                this._sprite_PlusOneLand.QueueStartAnimation(fTime);
                this._sprite_PlusOneTrail.QueueStopAnimation(fTime);
                fTimeElapsed = 300f;
                fTime += fTimeElapsed;
                this._sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
            }
            
        }

        private void UpdateAddFreeGamesAnimationSubstate()
        {
            if (this._sprite_BonusDummyTimer.ActionsComplete())
            {
                // Id 4 is the only exit; any lower id goes on to award a game and then returns to
                // the wait substate.
                if (this._iCurrentReelID == 4)
                {
                    this._bBonusInProgress = false;
                    this._sprite_PlusOneTrail.KillParticles();
                    this._sprite_PlusOneTrail.nullPointers();
                    this._sprite_PlusOneTrail = null;
                    this._sprite_PlusOneLand.KillParticles();
                    this._sprite_PlusOneLand.nullPointers();
                    this._sprite_PlusOneLand = null;
                    this.SwitchToSubstate(SUBSTATE_INVALID);
                }
                else
                {
                    this.SwitchToSubstate(SUBSTATE_CHANGE_FREE_GAMES_AMOUNT_TEXT);
                }
            }
        }

        private void EnterAddFreeGameChangeTextSubstate(float fTime)
        {
            incrementTotalFreeGameCount();
            // The dummy action is queued at the entry time, so the text substate only lasts until
            // the timer next reports completion.
            _sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
        }

        private void UpdateAddFreeGameChangeTextSubstate()
        {
            if (this._sprite_BonusDummyTimer.ActionsComplete())
            {
                this._sprite_PlusOneLand.StopAnimation();
                // Moving to the next id before waiting again lets the animation substate's search
                // start after the reel just awarded.
                this._iCurrentReelID++;
                this.SwitchToSubstate(SUBSTATE_WAIT);
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            if (this._bBonusInProgress)
            {
                this._sprite_PlusOneTrail.Update();
                this._sprite_PlusOneLand.Update();
            }
        }

        public void Draw()
        {
            if (this._bBonusInProgress)
            {
                this._sprite_PlusOneTrail.Draw();
                this._sprite_PlusOneLand.Draw();
            }
        }
    }
}
