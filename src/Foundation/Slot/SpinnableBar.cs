using UnityEngine;
using System.Collections.Generic;
using System;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Spinnable bar contains functionality that can be used by most 
    /// </summary>
    public class SpinnableBar : ISpinnable
    {
        /// <summary>
        /// IPositioner, controls movement
        /// </summary>
        private IPositionController pPostionController;

        /// <summary>
        /// IndxProvier, provides index 
        /// </summary>
        private IIndexProvider pIndexProvider;
        /// <summary>
        /// Maps strip indices to transformables, supplies the per-symbol size used for the stopping
        /// distance, and takes back despawned transformables through Release.
        /// </summary>
        private IPositionMapper pPositionMapper;
        private HydraTimer pTimer_SwitchToSlowingState;

        private PhantomPoint zeroPoint = new PhantomPoint(0, 0);
        private List<PhantomPoint> allOffsets = new List<PhantomPoint>();

        /// <summary>
        /// Seconds at full speed before the timer forces slowing; set in Start as the spin duration
        /// times fPercentageOfSlowDown.
        /// </summary>
        private float fSpinDurationToSlowDown;
        /// <summary>
        /// With 0.75 a 4-second spin runs at full speed for 3 seconds, and the remaining quarter
        /// covers the ease-out.
        /// </summary>
        private float fPercentageOfSlowDown = 0.75f;

        /// <summary>
        /// State
        /// </summary>
        private int iState;
        /// <summary>
        /// States run in order SPINNING, BEGIN_SLOWING, SLOWING, STOPPED; WAITING is the idle state
        /// after construction or Reset.
        /// </summary>
        private const int STATE_SPINNING = 0;
        private const int STATE_BEGIN_SLOWING = 1;
        private const int STATE_SLOWING = 2;
        private const int STATE_WAITING = 3;
        private const int STATE_STOPPED = 4;
        private const int STATE_COUNT = 5;

        /// <summary>
        /// Offset of end position, in pixels
        /// </summary>
        private PhantomPoint pPoint_DistanceTillStopped;
        /// <summary>
        /// Summed per-frame movement since SLOWING began; its length over the stopping distance is
        /// the progress fed to the easing function.
        /// </summary>
        private PhantomPoint pPoint_DistanceTraveledWhileSlowing;

        /// <summary>
        /// Speed at which spinmable moves
        /// </summary>
        private PhantomPoint pPointBaseSpeed;


        /// <summary>
        /// EaseOut function to slow the Spinnable to a smooth stop
        /// </summary>
        private IEasingFunction slowingFunction;


        /// <summary>
        ///  Initializer, creates all variables and init bools to default values
        /// </summary>
        /// <param name="positioner"></param>
        /// <param name="indexProvider"></param>
        /// <param name="PixelsPerSecond"></param>
        public SpinnableBar(IPositionController positioner, IIndexProvider indexProvider, IPositionMapper positionMapper, IEasingFunction slowingFunc, float PixelsPerSecondX = -0.87890625f, float PixelsPerSecondY = 0)
        {
            pPostionController = positioner;
            pPointBaseSpeed = new PhantomPoint(PixelsPerSecondX, PixelsPerSecondY);
            pPostionController.PixelsPerSecond = pPointBaseSpeed.Clone();
            pIndexProvider = indexProvider;
            pPositionMapper = positionMapper;

            iState = STATE_WAITING;


            // The timer calls Interrupt, so a natural timeout and a player interrupt follow the
            // same slowing path.
            pTimer_SwitchToSlowingState = new HydraTimer(new Action(Interrupt));

            slowingFunction = slowingFunc;
        }

        public float DurationPercentageBeforeSlowing
        {
            set
            {
                // Fraction of the spin duration spent at full speed before slowing.
                fPercentageOfSlowDown = value;
            }
        }

        #region Public ISpinnable Methods

        /// <summary>
        /// Start spinnable movement
        /// </summary>
        public void Start(float fDuration, int iFinalStop)
        {
            ResetPixelsPerSecond();
            iState = STATE_SPINNING;
            // Computed before the timer starts, because the timer duration is this value.
            fSpinDurationToSlowDown = fDuration * fPercentageOfSlowDown;
            // The final stop has to be set before slowing begins, since SwitchToBeginSlowing asks
            // the index provider for the distance to it.
            pIndexProvider.FinalStop = iFinalStop;

            pTimer_SwitchToSlowingState.StartTimer(fSpinDurationToSlowDown, false);
        }

        /// <summary>
        /// Interrupt spinnable movement (show result quickly)
        /// </summary>
        public void Interrupt()
        {
            // Only a spinning bar can begin slowing; a second interrupt or a late timer callback
            // does nothing.
            if (iState == STATE_SPINNING)
            {
                SwitchToBeginSlowing();
            }
        }
        private void SwitchToBeginSlowing()
        {
            PhantomPoint current_vel = pPostionController.PixelsPerSecond;
            iState = STATE_BEGIN_SLOWING;

            // Determine how far it needs to go! reset necessary delta variables
            allOffsets.Clear();

            // Run before the distance query so the final indices are already in place when
            // CalculateDistanceToFinalIndex counts.
            pIndexProvider.SetupFinalIndices();
            int numItemsRemaining = pIndexProvider.CalculateDistanceToFinalIndex();

            PhantomPoint normalized = current_vel.Normalized();
            var distancePerSymbol = pPositionMapper.TransformableRect;
            // Stopping distance is (remaining symbols - 1) symbol sizes along the direction of
            // travel; for example 5 symbols left at width 100 moving in -x gives (-400, 0).
            pPoint_DistanceTillStopped = new PhantomPoint(normalized.x * distancePerSymbol.w * (numItemsRemaining - 1),
                                                          normalized.y * distancePerSymbol.h * (numItemsRemaining - 1));
        }

        #endregion

        #region Making Changes and Spinning

        private void SwitchToSlowing()
        {
            iState = STATE_SLOWING;
            // Zeroed here so the easing progress starts at 0 from the first symbol swap after
            // slowing begins.
            pPoint_DistanceTraveledWhileSlowing = new PhantomPoint(0, 0);
        }

        /// <summary>
        /// Get the current spinnable ready to go
        /// </summary>
        /// <param name="iCurrentIndex"></param>
        public void Init(int iCurrentIndex)
        {
            int i;

            // Create visible set of players
            List<ITransformable> spinnables = new List<ITransformable>();

            // Fills one strip index per visible slot; Insert(0) reverses the order, so the last
            // index fetched ends up first in the list.
            for (i = 0; i < pPositionMapper.TotalNumberOfVisible; ++i)
            {
                int iIndex = pIndexProvider.GetNextIndex();
                ITransformable pTransformable = pPositionMapper.GetMappedValue(iCurrentIndex, iIndex);
                spinnables.Insert(0, pTransformable);
            }

            pPostionController.Init(spinnables);
        }

        /// <summary>
        /// Update function, move any ITransformable that needs moving
        /// </summary>
        public void Update()
        {
            // The timer is ticked before the state switch, so a timeout can move the bar into
            // BEGIN_SLOWING during this same frame.
            pTimer_SwitchToSlowingState.Update();

            switch (iState)
            {
                case STATE_SPINNING:
                // BEGIN_SLOWING keeps moving at full speed and only becomes SLOWING once a
                // transformable despawns.
                case STATE_BEGIN_SLOWING:
                    {
                        UpdateSpinningState();
                    }
                    break;
                case STATE_SLOWING:
                    {
                        UpdateSlowingState();
                    }
                    break;
                case STATE_WAITING:
                    {
                        UpdateWaitingState();
                    }
                    break;
            };
        }

        private void UpdateSpinningState()
        {
            UpdatePositionerAndMoveTransformables();
        }

        private void UpdateSlowingState()
        {
            // Stopping happens when the index provider runs out of indices, not when the distance
            // is covered.
            if(pIndexProvider.CanGetNextIndex() == false)
            {
                iState = STATE_STOPPED;
                return;
            }

            UpdatePositionerAndMoveTransformables();

            PhantomPoint speed = GetSlowingVelocity();

            // The new speed applies from the next frame, because the positioner was already
            // updated this frame.
            pPostionController.PixelsPerSecond = speed;
        }

        private PhantomPoint GetSlowingVelocity()
        {
            PhantomPoint delta = pPostionController.DistanceTraveledThisFrame();
            pPoint_DistanceTraveledWhileSlowing.x += delta.x;
            pPoint_DistanceTraveledWhileSlowing.y += delta.y;


            // Determine how far it needs to go thus far! reset necessary delta variables
            float distanceGoneThusFar = PhantomUtil.GetDistanceBetweenTwoPoints(zeroPoint, pPoint_DistanceTraveledWhileSlowing);

            float totalDistance = PhantomUtil.GetDistanceBetweenTwoPoints(zeroPoint, pPoint_DistanceTillStopped);
            // Easing progress runs from 0 to 1, so speed drops from base toward 0 as the distance
            // is used up; at half the distance with an ease giving 0.75, speed is 25% of base.
            float quadratic = 1 - slowingFunction.Interpolate(distanceGoneThusFar / totalDistance);

            // cheesing a little bit here
            PhantomPoint speed = new PhantomPoint(pPointBaseSpeed.x * quadratic, pPointBaseSpeed.y * quadratic);
            return speed;
        }

        private void UpdatePositionerAndMoveTransformables()
        {
            pPostionController.Update();

            List<ITransformable> p = pPostionController.GetTransformablesToDespawn();

            for (int i = 0; i < p.Count; ++i)
            {
                pPositionMapper.Release(p[i]);

                // The first despawn after the slowing request starts SLOWING, so the ease always
                // begins at a symbol boundary.
                if(iState == STATE_BEGIN_SLOWING)
                {
                    SwitchToSlowing();
                }

                int iIndex = pIndexProvider.GetNextIndex();

                // New transformables are always mapped with 0 as the first argument, whereas Init
                // passes the current index.
                ITransformable pTransformable = pPositionMapper.GetMappedValue(0, iIndex);
                pPostionController.AddTransformable(pTransformable);

                if (iState == STATE_SLOWING)
                {
                    // Every added symbol after the first extends the stopping distance by the
                    // positioner's latest offset, keeping the ease total in step with the symbols
                    // actually placed.
                    if (allOffsets.Count > 0) pPoint_DistanceTillStopped = pPoint_DistanceTillStopped.Add(pPostionController.LastOffset.Clone());
                    allOffsets.Add(pPostionController.LastOffset.Clone());
                }
            }
        }

        private void UpdateWaitingState()
        {
            // do nothing
        }

        #endregion

        #region Resetting & Misc

        /// <summary>
        /// Reset spinnable to default start position
        /// </summary>
        public void Reset()
        {
            ResetPixelsPerSecond();
            iState = STATE_WAITING;
        }

        private void ResetPixelsPerSecond()
        {
            pPostionController.PixelsPerSecond = pPointBaseSpeed.Clone();
        }

        /// <summary>
        /// Determine if spinnable is finished and current index is set to final movement
        /// </summary>
        public bool IsFinished()
        {
            return iState == STATE_STOPPED;
        }

        /// <summary>
        /// Check to see if the spinnable has started moving transformables
        /// </summary>
        /// <returns></returns>
        public bool HasStarted()
        {
            // True while SPINNING, BEGIN_SLOWING or SLOWING.
            return iState != STATE_STOPPED && iState != STATE_WAITING;
        }
        #endregion Resetting & Misc
    }
}   // namespace RENNOTIA.Foundation.Slot
