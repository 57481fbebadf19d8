/*
 * Runs the free-spin bullseye meter. Each spin reports how many bullseyes landed; they fill a
 * four-by-four meter one at a time, and each fourth bullseye locks a full wild reel, up to four
 * reels. UpdateBonus polls a single timer, and when that timer finishes it moves a small state
 * machine from drawing a bullseye, through the wild reel intro and lock animations, to finished.
 * EnterState starts each step's sound, sprite animation and timer. Callers supply the sprites and
 * samples through the properties, and IsFinished reports when the finished state's timer has run
 * out.
 */
using System;
using System.Linq;
using UnityEngine;
using Phantom;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BlazingPeppers
{
    public partial class BlazingPeppersBonus
    {
        /// <summary>
        /// Step ids for the state machine. UpdateBonus moves 0 to 1, then 1 back to 0 or on to 2 or
        /// 4, 2 to 3 and 3 to 4; entering 0 can also jump straight to 4.
        /// </summary>
        private const int   STATE_DRAW_BULLSEYE                                     = 0;
        private const int   STATE_DRAW_BULLSEYE_SPIN                                = 1;
        private const int   STATE_WILD_REEL_INTRO                                   = 2;
        private const int   STATE_LOCK_REEL                                         = 3;
        private const int   STATE_FINISHED                                          = 4;
        /// <summary>
        /// The meter is four rows of four, and each completed row locks one reel, so at most four
        /// of the five reels become wild.
        /// </summary>
        private const int   METER_ROW_COUNT                                         = 4;
        private const int   BULLSEYES_PER_ROW                                       = 4;
        private const int   MAX_FULL_REELS                                          = 4;
        private const int   REEL_COUNT                                              = 5;

        /// <summary>
        /// Starts at -1 and is replaced in the constructor by the id from
        /// HydraTime.InitializeTimer; every step of the state machine reuses this one timer.
        /// </summary>
        private int         _iTimerID                                               = -1;
        private int         _iStateID;
        /// <summary>
        /// Also serves as the row of the meter currently being filled, and in IsReelLocked as how
        /// many reels count as locked from the right.
        /// </summary>
        private int         _iFullReelWildsLockedCount = 0;
        /// <summary>
        /// Running total for the round; its value modulo four is the column of the next bullseye.
        /// </summary>
        private int         _iBullseyesCollected;
        /// <summary>
        /// Bullseyes from the latest spin that are still to animate; set to zero once no more reels
        /// can lock.
        /// </summary>
        private int         _iBullseyesRemainingToDrawThisBonus;
        /// <summary>
        /// Set when this spin's draws complete a row; it decides whether the intro and lock steps
        /// play after drawing.
        /// </summary>
        private bool        _bHasLockedAReelThisBonus;
        /// <summary>
        /// When true, the draw, intro and lock steps skip their sound, sprites and timer, while
        /// OnFinishedDrawingBullseye still advances the counters.
        /// </summary>
        public bool         bInstaSpinsEnabled;
        /// <summary>
        /// Indexed by lock order: entry n is where the intro for the (n+1)th locked reel is
        /// centred.
        /// </summary>
        PhantomPoint[]      _points_FullReelPositionsInLockOrder                    = new PhantomPoint[4];
        /// <summary>
        /// Indexed [row][column]; Draw, UpdateSprites and Reset touch every element without null
        /// checks, so callers must fill all sixteen.
        /// </summary>
        PhantomSprite[][]   _sprites_MeterBullseye                                  = new PhantomSprite[4][];
        PhantomSprite[]     _sprites_FGLockedMeter                                  = new PhantomSprite[4];
        /// <summary>
        /// One wild sprite and one locked-meter sprite per possible locked reel, picked by the lock
        /// count minus one.
        /// </summary>
        PhantomSprite[]     _sprites_FullReelWilds                                  = new PhantomSprite[4];
        PhantomSprite       _sprite_FullReelWildIntro;
        PhantomSample       _sample_TargetFill;
        PhantomSample       _sample_WildReel;
        private Action      _action_WildReelLockedEventHandler;

        public BlazingPeppersBonus()
        {
            _iTimerID = HydraTime.InitializeTimer(_iTimerID);
        }
        public PhantomPoint[] points_FullReelPositionsInLockOrder
        {
            get { return _points_FullReelPositionsInLockOrder; }
            set { _points_FullReelPositionsInLockOrder = value; }
        }
        public PhantomSprite[][] sprites_MeterBullseye
        {
            get { return _sprites_MeterBullseye; }
            set { _sprites_MeterBullseye = value; }
        }
        public PhantomSprite[] sprites_FGLockedMeter
        {
            get { return _sprites_FGLockedMeter; }
            set { _sprites_FGLockedMeter = value; }
        }
        public PhantomSprite[] sprites_FullReelWilds
        {
            get { return _sprites_FullReelWilds; }
            set { _sprites_FullReelWilds = value; }
        }
        public PhantomSprite sprite_FullReelWildIntro
        {
            get { return _sprite_FullReelWildIntro; }
            set { _sprite_FullReelWildIntro = value; }
        }
        public int FullReelWildsLocked
        {
            get { return _iFullReelWildsLockedCount; }
            set { _iFullReelWildsLockedCount = value; }
        }
        public PhantomSample sample_TargetFill
        {
            get { return _sample_TargetFill; }
            set { _sample_TargetFill = value; }
        }
        public PhantomSample sample_WildReel
        {
            get { return _sample_WildReel; }
            set { _sample_WildReel = value; }
        }
        public void Draw()
        {
            for (int i = 0; i < sprites_FullReelWilds.Length; i++)
            {
                sprites_FullReelWilds[i].Draw();
            }
            for (int i = 0; i < METER_ROW_COUNT; i++)
            {
                for (int j = 0; j < BULLSEYES_PER_ROW; j++)
                {
                    sprites_MeterBullseye[i][j].Draw();
                }
            }
            for (int i = 0; i < sprites_FGLockedMeter.Length; i++)
            {
                sprites_FGLockedMeter[i].Draw();
            }
            sprite_FullReelWildIntro.Draw();
        }
        public void UpdateSprites()
        {
            for (int i = 0; i < sprites_FullReelWilds.Length; i++)
            {
                sprites_FullReelWilds[i].Update();
            }
            for (int i = 0; i < sprites_FGLockedMeter.Length; i++)
            {
                sprites_FGLockedMeter[i].Update();
            }
            for (int i = 0; i < METER_ROW_COUNT; i++)
            {
                for (int j = 0; j < BULLSEYES_PER_ROW; j++)
                {
                    sprites_MeterBullseye[i][j].Update();
                }
            }
            sprite_FullReelWildIntro.Update();
        }
        public void UpdateBonus()
        {
            // Nothing advances until the current step's timer finishes. STATE_FINISHED has no
            // case, so the machine stays there until Reset or HandleLandedBullseyes.
            if (HydraTime.IsTimerFinished(_iTimerID))
            {
                switch (_iStateID)
                {
                    case STATE_DRAW_BULLSEYE:
                        // The draw state checks the limits only on entry; the spin state it moves
                        // to starts the bullseye animation.
                        EnterState(STATE_DRAW_BULLSEYE_SPIN);
                        break;
                    case STATE_DRAW_BULLSEYE_SPIN:
                        OnFinishedDrawingBullseye();
                        break;
                    case STATE_WILD_REEL_INTRO:
                        EnterState(STATE_LOCK_REEL);
                        break;
                    case STATE_LOCK_REEL:
                        EnterState(STATE_FINISHED);
                        break;
                }
            }
        }
        public bool IsFinished()
        {
            return _iStateID == STATE_FINISHED && HydraTime.IsTimerFinished(_iTimerID);
        }
        /// <summary>
        /// Hides every sprite and clears the counters for a new free-spins round. It then enters
        /// the draw state, which leaves that state immediately if no bullseyes remain or no reels
        /// can be locked.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < sprites_FullReelWilds.Length; i++)
            {
                sprites_FullReelWilds[i].SetFadeLevel(0f);
                sprites_FullReelWilds[i].ClearActionsQueue();
            }
            for (int i = 0; i < sprites_FGLockedMeter.Length; i++)
            {
                sprites_FGLockedMeter[i].SetFadeLevel(0f);
                sprites_FGLockedMeter[i].ClearActionsQueue();
            }
            for (int i = 0; i < METER_ROW_COUNT; i++)
            {
                for (int j = 0; j < BULLSEYES_PER_ROW; j++)
                {
                    sprites_MeterBullseye[i][j].SetFadeLevel(0f);
                    sprites_MeterBullseye[i][j].ClearActionsQueue();
                }
            }
            sprite_FullReelWildIntro.SetFadeLevel(0f);
            sprite_FullReelWildIntro.ClearActionsQueue();
            HydraTime.StopTimer(_iTimerID, true);
            _iBullseyesCollected = 0;
            _iBullseyesRemainingToDrawThisBonus = 0;
            _bHasLockedAReelThisBonus = false;
            _iFullReelWildsLockedCount = 0;
            // The handler is cleared here, so SetOnWildReelLockedHandler must be called again
            // after each Reset.
            _action_WildReelLockedEventHandler = null;
            EnterState(STATE_DRAW_BULLSEYE);
        }
        /// <summary>
        /// Call this once per spin with that spin's bullseye count. A count of zero draws no
        /// bullseye, because the remaining count is checked before the draw step runs.
        /// </summary>
        public void HandleLandedBullseyes(int iNumberLanded)
        {
            HydraTime.StopTimer(_iTimerID, true);
            _iBullseyesRemainingToDrawThisBonus = iNumberLanded;
            // Cleared on every spin so the intro and lock steps play only when this spin's
            // bullseyes complete a row.
            _bHasLockedAReelThisBonus = false;
            EnterState(STATE_DRAW_BULLSEYE);
        }
        public bool IsReelLocked(int iReelID)
        {
            // Reels lock from the right: with two locked, 5 - 2 = 3, so reels 3 and 4 report
            // locked.
            return iReelID >= REEL_COUNT - _iFullReelWildsLockedCount;
        }
        public void SetOnWildReelLockedHandler(Action onWildReelLockedHandler)
        {
            _action_WildReelLockedEventHandler = onWildReelLockedHandler;
        }
        private void EnterState(int iEnteredState)
        {
            // Sets the state, then starts that state's work; the draw state can recurse straight
            // into STATE_FINISHED within the same call.
            _iStateID = iEnteredState;
            switch (_iStateID)
            {
                case STATE_DRAW_BULLSEYE:
                    if (_iBullseyesRemainingToDrawThisBonus <= 0 || CanDrawBullseye() == false)
                    {
                        EnterState(STATE_FINISHED);
                    }
                    break;
                case STATE_DRAW_BULLSEYE_SPIN:
                    UpdateBonusDrawingBullseye();
                    break;
                case STATE_WILD_REEL_INTRO:
                    UpdateBonusWildReelIntro();
                    break;
                case STATE_LOCK_REEL:
                    UpdateBonusLockReel();
                    break;
            }
        }
        private void OnFinishedDrawingBullseye()
        {
            // Worked example: with 3 collected and 2 remaining, this leaves 4 collected and 1
            // remaining; 4 % 4 is 0, so the lock count becomes 1 and the handler runs. The next
            // draw leaves 5 collected and 0 remaining, so control goes to the wild reel intro.
            _iBullseyesRemainingToDrawThisBonus--;
            _iBullseyesCollected++;
            if (_iBullseyesCollected % BULLSEYES_PER_ROW == 0)
            {
                _bHasLockedAReelThisBonus = true;
                _iFullReelWildsLockedCount++;
                if (_action_WildReelLockedEventHandler != null)
                {
                    _action_WildReelLockedEventHandler();
                }
            }
            if (_iBullseyesRemainingToDrawThisBonus > 0 && CanDrawBullseye())
            {
                EnterState(STATE_DRAW_BULLSEYE);
            }
            else
            {
                // Drops any bullseyes that can no longer be drawn once four reels are locked.
                _iBullseyesRemainingToDrawThisBonus = 0;
                if (_bHasLockedAReelThisBonus)
                {
                    EnterState(STATE_WILD_REEL_INTRO);
                }
                else
                {
                    EnterState(STATE_FINISHED);
                }
            }
        }
        private void UpdateBonusDrawingBullseye()
        {
            if (bInstaSpinsEnabled) return;
            sample_TargetFill.Play();
            // The row is the lock count and the column is the collected count modulo four: with 1
            // locked and 5 collected this picks row 1, column 1. CanDrawBullseye keeps the row
            // below four.
            PhantomSprite pBulleyeSprite = sprites_MeterBullseye[_iFullReelWildsLockedCount][_iBullseyesCollected % 4];
            // The timer runs for the bullseye's animation length, so UpdateBonus waits for the
            // animation before calling OnFinishedDrawingBullseye.
            HydraTime.StartTimer(pBulleyeSprite.GetAEComp().GetAnimationDuration(-1, -1, -1), false, _iTimerID);
            pBulleyeSprite.SetFadeLevel(1); //because we are using last frame to represent transparency need to turn on
            pBulleyeSprite.StartAnimation();
        }
        private void UpdateBonusWildReelIntro()
        {
            if (bInstaSpinsEnabled) return;
            sample_WildReel.Play();
            // Uses the position of the most recently locked reel; the lock count was already
            // incremented in OnFinishedDrawingBullseye, hence the minus one.
            sprite_FullReelWildIntro.SetMidPosition(points_FullReelPositionsInLockOrder[_iFullReelWildsLockedCount-1]);
            HydraTime.StartTimer(sprite_FullReelWildIntro.GetAEComp().GetAnimationDuration(-1, -1, -1), false, _iTimerID);
            sprite_FullReelWildIntro.SetFadeLevel(1);
            sprite_FullReelWildIntro.StartAnimation();
        }
        private void UpdateBonusLockReel()
        {
            if (bInstaSpinsEnabled) return;
            sprite_FullReelWildIntro.SetFadeLevel(0f); //hide intro
            PhantomSprite meterReelSprite = sprites_FGLockedMeter[_iFullReelWildsLockedCount-1];
            float fTime = meterReelSprite.GetAEComp().GetAnimationDuration(-1, -1, -1);
            meterReelSprite.SetFadeLevel(1);
            meterReelSprite.StartAnimation();
            PhantomSprite wildReelSprite = sprites_FullReelWilds[_iFullReelWildsLockedCount-1];
            // The timer waits for whichever of the meter animation and the wild reel animation is
            // longer.
            fTime = UnityEngine.Mathf.Max(wildReelSprite.GetAEComp().GetAnimationDuration(-1, -1, -1), fTime);
            wildReelSprite.SetFadeLevel(1);
            wildReelSprite.StartAnimation();
            HydraTime.StartTimer(fTime, false, _iTimerID);
        }
        private bool CanDrawBullseye()
        {
            return _iFullReelWildsLockedCount < MAX_FULL_REELS;
        }
    }
}
