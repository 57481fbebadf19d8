/*
 * Runs the Gauchos Gold free-game bullseye meter. Landed bullseyes are drawn one at a time into a
 * four-slot meter, and each fourth one collected locks another full reel wild, up to four, filling
 * from the rightmost reel leftward. A state machine driven by one timer moves through drawing,
 * waiting, wild reel intro, lock and finished states. UpdateBonus must be called regularly to
 * advance it, and Draw and UpdateSprites render the sprites the game assigns through the public
 * properties. Those sprites, lock positions and sounds must be set before Reset or any update,
 * since they are called without null checks.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GauchosGold
{
    /** Entity class for Gauchos Gold bonus */
    public class GauchosGoldBonus
    {
        //=================================INSTANCE VARIABLES=================================\\

        //MISC 
        private int _iStateID;
        /// <summary>
        /// Counts the reels locked as full wilds, 0 to 4. It picks the meter row in use, and minus
        /// one it picks the lock position and the locked sprites.
        /// </summary>
        private int _iFullReelWildsLockedCount;
        /// <summary>
        /// Starts at -1 until the constructor obtains a timer ID; this single timer paces every
        /// animation step.
        /// </summary>
        private int _iTimerID = -1;

        //Key Bullseye Tracker Variables
        private int _iBullseyesCollected;
        private int _iBullseyesRemainingToDrawThisBonus;
        /// <summary>
        /// Set when a reel locks during the current draw sequence. It decides whether the sequence
        /// ends with the wild reel intro or goes straight to FINISHED.
        /// </summary>
        private bool _bHasLockedAReelThisBonus;

        //Event Handlers
        private Action _action_WildReelLockedEventHandler = null;

        //Screen Position
        private PhantomPoint[] _points_FullReelPositionsInLockOrder = new PhantomPoint[4];

        //Sprites
        private PhantomSprite[][] _sprites_MeterBullseye = new PhantomSprite[4][];              //FG meter. Each element contains 4 sprites for each "pie" space in the frame
        private PhantomSprite[] _sprites_FGLockedMeter = new PhantomSprite[4];                  //The locked meter versions to save vram
        private PhantomSprite[] _sprites_FullReelWilds = new PhantomSprite[4];                  //Full reel wild version of the frame
        private PhantomSprite _sprite_FullReelWildIntro = null;

        //Sounds
        private PhantomSample _sample_TargetFill = null;
        private PhantomSample _sample_WildReel = null;

        /// <summary>
        /// When true, the draw, intro and lock steps return before playing sounds, showing sprites
        /// or starting the timer. The counters still change, but nothing animates.
        /// </summary>
        public bool bInstaSpinsEnabled;

        /** Constructor*/
        public GauchosGoldBonus()
        {
            // The returned ID is kept for every later StartTimer, StopTimer and IsTimerFinished
            // call.
            _iTimerID = HydraTime.InitializeTimer(_iTimerID);
        }

        //=================================GETTERS/SETTERS=================================\\
        public PhantomPoint[] points_FullReelPositionsInLockOrder { get { return _points_FullReelPositionsInLockOrder; } set { _points_FullReelPositionsInLockOrder = value; } }
        public PhantomSprite[][] sprites_MeterBullseye { get { return _sprites_MeterBullseye; } set { _sprites_MeterBullseye = value; } }
        public PhantomSprite[] sprites_FGLockedMeter { get { return _sprites_FGLockedMeter; } set { _sprites_FGLockedMeter = value; } }
        public PhantomSprite[] sprites_FullReelWilds { get { return _sprites_FullReelWilds; } set { _sprites_FullReelWilds = value; } }
        public PhantomSprite sprite_FullReelWildIntro { get { return _sprite_FullReelWildIntro; } set { _sprite_FullReelWildIntro = value; } }
        public int FullReelWildsLocked { get { return _iFullReelWildsLockedCount; } set { _iFullReelWildsLockedCount = value; } }

        public PhantomSample sample_TargetFill { get { return _sample_TargetFill; } set { _sample_TargetFill = value; } }
        public PhantomSample sample_WildReel { get { return _sample_WildReel; } set { _sample_WildReel = value; } }

        //=================================INSTANCE FUNCTIONS=================================\\
        //INTERFACE: Bonus
        public void Draw()
        {
            int i = 0;
            int j = 0;

            for (i = 0; i < sprites_FullReelWilds.Length; i++)
            {
                sprites_FullReelWilds[i].Draw();
            }

            // The meter is walked as a fixed 4 by 4 grid, so every row must hold four sprites.
            for (i = 0; i < 4; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    sprites_MeterBullseye[i][j].Draw();
                }
            }

            for (i = 0; i < sprites_FGLockedMeter.Length; i++)
            {
                sprites_FGLockedMeter[i].Draw();
            }

            sprite_FullReelWildIntro.Draw();
        }

        public void UpdateSprites()
        {
            int i = 0;
            int j = 0;

            for (i = 0; i < sprites_FullReelWilds.Length; i++)
            {
                sprites_FullReelWilds[i].Update();
            }

            for (i = 0; i < sprites_FGLockedMeter.Length; i++)
            {
                sprites_FGLockedMeter[i].Update();
            }

            for (i = 0; i < 4; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    sprites_MeterBullseye[i][j].Update();
                }
            }

            sprite_FullReelWildIntro.Update();
        }

        public void UpdateBonus()
        {
            // Each time the timer reports finished, the state machine moves one step. Example with
            // two bullseyes landed and no lock: DRAWING_BULLSEYE leads to
            // WAITING_AFTER_DRAW_BULLSEYES, which draws the first bullseye. When its timer ends,
            // OnFinishedDrawingBullseye returns to DRAWING_BULLSEYE, the second bullseye is drawn
            // the same way, and the machine then reaches FINISHED.
            if (HydraTime.IsTimerFinished(_iTimerID))
            {
                switch (_iStateID)
                {
                    case ((int)StateID.DRAWING_BULLSEYE):
                        EnterState((int)StateID.WAITING_AFTER_DRAW_BULLSEYES);
                        break;

                    case ((int)StateID.WAITING_AFTER_DRAW_BULLSEYES):
                        OnFinishedDrawingBullseye();
                        break;

                    case ((int)StateID.WILD_REEL_INTRO):
                        EnterState((int)StateID.WAITING_AFTER_WILD_REEL_INTRO);
                        break;

                    case ((int)StateID.WAITING_AFTER_WILD_REEL_INTRO):
                        EnterState((int)StateID.FINISHED);
                        break;
                }
            }
        }

        public bool IsFinished()
        {
            // This also holds right after Reset, since Reset ends in FINISHED.
            return _iStateID == (int)StateID.FINISHED && HydraTime.IsTimerFinished(_iTimerID);
        }

        public void Reset()
        {
            int i = 0;
            int j = 0;

            for (i = 0; i < sprites_FullReelWilds.Length; i++)
            {
                sprites_FullReelWilds[i].SetFadeLevel(0.0f);
                sprites_FullReelWilds[i].ClearActionsQueue();
            }

            for (i = 0; i < sprites_FGLockedMeter.Length; i++)
            {
                sprites_FGLockedMeter[i].SetFadeLevel(0.0f);
                sprites_FGLockedMeter[i].ClearActionsQueue();
            }

            for (i = 0; i < 4; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    sprites_MeterBullseye[i][j].SetFadeLevel(0.0f);
                    sprites_MeterBullseye[i][j].ClearActionsQueue();
                }
            }

            sprite_FullReelWildIntro.SetFadeLevel(0.0f);
            sprite_FullReelWildIntro.ClearActionsQueue();

            HydraTime.StopTimer(_iTimerID, bCallHandlerFunc: true);

            _iBullseyesCollected = 0;
            _iBullseyesRemainingToDrawThisBonus = 0;
            _bHasLockedAReelThisBonus = false;
            _iFullReelWildsLockedCount = 0;
            // The wild-reel-locked handler is dropped as well, so SetOnWildReelLockedHandler must
            // be called again after each Reset.
            _action_WildReelLockedEventHandler = null;

            // Entering the drawing state with nothing left to draw leads straight to FINISHED,
            // where the state stays idle until HandleLandedBullseyes is called.
            EnterState((int)StateID.DRAWING_BULLSEYE);
        }

        //====================================pREGION: GauchosGoldBonus====================================

        public void HandleLandedBullseyes(int iNumberLanded)
        {
            //Stop adding more bullseyes if one is currently being added
            HydraTime.StopTimer(_iTimerID, bCallHandlerFunc: true);

            // This replaces, rather than adds to, any bullseyes still pending. The collected total
            // and lock count carry over, so meter progress continues. Example: with 3 collected
            // and 2 landed, slot 3 of row 0 fills, reel 4 locks, then slot 0 of row 1 fills.
            _iBullseyesRemainingToDrawThisBonus = iNumberLanded;
            // Cleared so that only locks from this call lead to the wild reel intro.
            _bHasLockedAReelThisBonus = false;

            EnterState((int)StateID.DRAWING_BULLSEYE);
        }

        public bool IsReelLocked(int iReelID)
        {
            // Reels lock from the right: with a count of 1 only reel 4 is locked, and with a count
            // of 4 reels 1 to 4 are locked.
            return iReelID >= (5 - _iFullReelWildsLockedCount);
        }

        public void SetOnWildReelLockedHandler(Action onWildReelLockedHandler)
        {
            // Only one handler is kept, so a later call replaces the earlier one.
            _action_WildReelLockedEventHandler = onWildReelLockedHandler;
        }

        //=================================LOGIC FUNCTIONS=================================\\
        /** Enum containing the states this bonus can be in. */
        private enum StateID
        {
            DRAWING_BULLSEYE = 0,
            WAITING_AFTER_DRAW_BULLSEYES = 1,
            WILD_REEL_INTRO = 2,
            WAITING_AFTER_WILD_REEL_INTRO = 3,
            FINISHED = 4
        }

        /** Function that enters a state
         * @param iEnteredState the id of the state to enter. */
        private void EnterState(int iEnteredState)
        {
            // Entering a state runs its setup at once. DRAWING_BULLSEYE may recurse into FINISHED,
            // which then becomes the stored state, and FINISHED itself only stores the state.
            _iStateID = iEnteredState;

            switch (_iStateID)
            {
                // With no bullseyes left to draw, or once four reels are locked, the bonus goes
                // straight to FINISHED.
                case ((int)StateID.DRAWING_BULLSEYE):

                    if (_iBullseyesRemainingToDrawThisBonus <= 0 || !CanDrawBullseye())
                    {
                        EnterState((int)StateID.FINISHED);
                    }

                    break;

                // Entering this waiting state is what draws the bullseye and starts its timer;
                // DRAWING_BULLSEYE before it only checks that drawing is allowed.
                case ((int)StateID.WAITING_AFTER_DRAW_BULLSEYES):
                    UpdateBonusDrawingBullseye();
                    break;

                case ((int)StateID.WILD_REEL_INTRO):
                    UpdateBonusWildReelIntro();
                    break;

                // In the same way, the lock animation starts on entering the waiting state that
                // follows the intro.
                case ((int)StateID.WAITING_AFTER_WILD_REEL_INTRO):
                    UpdateBonusLockReel();
                    break;
            }
        }

        private void OnFinishedDrawingBullseye()
        {
            // Runs when a bullseye's animation timer ends, so the bullseye is counted only then.
            _iBullseyesRemainingToDrawThisBonus -= 1;
            _iBullseyesCollected += 1;

            // Each fourth bullseye in the running total completes a meter row. For example, the
            // collected count going from 7 to 8 gives the second lock.
            if (_iBullseyesCollected % 4 == 0)
            {
                _bHasLockedAReelThisBonus = true;
                _iFullReelWildsLockedCount += 1;

                if (_action_WildReelLockedEventHandler != null)
                {
                    // The handler fires at the moment of each lock, before any intro animation.
                    _action_WildReelLockedEventHandler();
                }
            }

            //Should we add more?
            if (_iBullseyesRemainingToDrawThisBonus > 0 && CanDrawBullseye())
            {
                EnterState((int)StateID.DRAWING_BULLSEYE);
            }

            //If not, proceed to lock
            else
            {
                // Any leftover bullseyes are dropped once four reels are locked.
                _iBullseyesRemainingToDrawThisBonus = 0;

                //Ensure the game handles locking here if all the bullseyes landed through a special feature
                if (_bHasLockedAReelThisBonus)
                {
                    // The intro and lock steps use the lock count minus one, so they show the most
                    // recently locked reel.
                    EnterState((int)StateID.WILD_REEL_INTRO);
                }

                else
                {
                    //Bonus is finished if it is skipped
                    EnterState((int)StateID.FINISHED);
                }
            }
        }

        private void UpdateBonusDrawingBullseye()
        {
            if (bInstaSpinsEnabled)
            {
                // Returning here leaves the timer unstarted, while the state still advances at the
                // next UpdateBonus that finds the timer finished.
                return;
            }

            sample_TargetFill.Play();

            // The row is the lock count and the column is the slot in the current meter. For
            // example, 1 locked and 6 collected gives row 1, slot 2. CanDrawBullseye keeps the row
            // at 3 or below.
            PhantomSprite spriteBullseye = sprites_MeterBullseye[_iFullReelWildsLockedCount][_iBullseyesCollected % 4];

            //Start the delay timer
            HydraTime.StartTimer(spriteBullseye.GetAEComp().GetAnimationDuration(), false, _iTimerID);

            //Begin drawing
            spriteBullseye.SetFadeLevel(1.0f);
            spriteBullseye.StartAnimation();
        }

        private void UpdateBonusWildReelIntro()
        {
            if (bInstaSpinsEnabled)
            {
                return;
            }

            sample_WildReel.Play();

            // The lock count is at least 1 here, because this state is entered only after a lock.
            sprite_FullReelWildIntro.SetMidPosition(points_FullReelPositionsInLockOrder[_iFullReelWildsLockedCount - 1]);

            //Start the delay timer
            HydraTime.StartTimer(sprite_FullReelWildIntro.GetAEComp().GetAnimationDuration(), false, _iTimerID);

            //Begin drawing
            sprite_FullReelWildIntro.SetFadeLevel(1.0f);
            sprite_FullReelWildIntro.StartAnimation();
        }

        private void UpdateBonusLockReel()
        {
            if (bInstaSpinsEnabled)
            {
                return;
            }

            // Hides the intro before showing the locked meter and the full reel wild for the same
            // lock index.
            sprite_FullReelWildIntro.SetFadeLevel(0.0f);

            PhantomSprite spriteLocked = sprites_FGLockedMeter[_iFullReelWildsLockedCount - 1];
            //Get animation time
            float delay = spriteLocked.GetAEComp().GetAnimationDuration();
            //Show
            spriteLocked.SetFadeLevel(1.0f);
            spriteLocked.StartAnimation();

            // The timer covers the longer of the two animations. For example, 1.2 s for the meter
            // and 2.0 s for the wild gives a 2.0 s wait before FINISHED.
            PhantomSprite spriteWild = sprites_FullReelWilds[_iFullReelWildsLockedCount - 1];
            //Get animation time, update if it's higher
            delay = Mathf.Max(spriteWild.GetAEComp().GetAnimationDuration(), delay);
            //Show
            spriteWild.SetFadeLevel(1.0f);
            spriteWild.StartAnimation();

            //Start the delay timer
            HydraTime.StartTimer(delay, false, _iTimerID);
        }

        private bool CanDrawBullseye()
        {
            // Four locks fill the four rows of meter sprites, so drawing stops there.
            return _iFullReelWildsLockedCount < 4;
        }
    }
}
