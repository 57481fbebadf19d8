/*
 * Drives a spinning prize wheel through ramp-up, max-speed and slow-down states, one step per
 * frame. It also plays a tick sound and a pointer swing whenever the wedge under the pointer
 * changes. Update measures the frame time and dispatches on iState to one state handler. Each
 * handler advances the rotation and moves iState on once its duration in milliseconds has passed.
 * Ramp-up and max speed set the rotation directly, while slow-down hands the motion to a rotation
 * queued on pSprite_Control, and GetCurrentWedgeID reads that sprite's rotation.
 * SetControlVariables sets the durations and speed the handlers read, and it may lengthen the
 * slow-down at the cost of the max-speed phase.
 */
using MathLoaderSDK;
using PhantomSlots;
using MCP.Core;
using System;
using P31RestKit;
using RENNOTIA.Foundation.Core.Prize;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonKingOfPop
{
    public class MichaelJacksonKingOfPopWheel : HydraWheel
    {
        /// <summary>
        /// Converts the millisecond clock and duration fields to seconds, e.g. 500 ms * 0.001 = 0.5
        /// s.
        /// </summary>
        protected const float MS2SEC = 0.001f;
        /// <summary>
        /// Clock reading in milliseconds from the latest Update; the state handlers compare it with
        /// fStateStartTime.
        /// </summary>
        protected float fTime;
        /// <summary>
        /// Clock of the previous Update in seconds, kept so the next Update can form fDeltaTimeSec.
        /// </summary>
        protected float fTimeSec;
        /// <summary>
        /// Seconds since the previous Update, used to integrate speed and rotation in the ramp-up
        /// and max-speed states.
        /// </summary>
        protected float fDeltaTimeSec;
        /// <summary>
        /// Degrees the queued slow-down rotation travels, as returned by CalculateSlowDownDistance.
        /// </summary>
        protected float finalSlowDownDistance;
        /// <summary>
        /// Rotation when slow-down began; the queued rotation runs from here to this value plus
        /// finalSlowDownDistance.
        /// </summary>
        protected float startingSlowDownDegree;
        protected float currentSlowDownDegree;
        protected float slowDownAcceleration;
        protected float lastDeg;
        public int iterations = 3;
        /// <summary>
        /// Shape parameter passed with the swapped exponential curve when the slow-down rotation is
        /// queued.
        /// </summary>
        protected float fSlowDownInterpParam = 4.0f;
        public float SlowDownInterpParam { get { return fSlowDownInterpParam; } set { fSlowDownInterpParam = value; } }
        /// <summary>
        /// Sound played on a wedge change; while it is null no tick plays.
        /// </summary>
        protected PhantomSample sample_WheelTick;
        /// <summary>
        /// Used only as a timer: while a dummy action queued on it is pending, further tick sounds
        /// are held back.
        /// </summary>
        private PhantomSprite _sprite_DummyTimmer;

        public MichaelJacksonKingOfPopWheel() : base()
        {
            _sprite_DummyTimmer = new PhantomSprite();
        }

        public override void Update()
        {
            // Advances the tick timer so its pending dummy action can complete.
            _sprite_DummyTimmer.Update();
            fTime = PhantomUtil.PhantomGetTimeMS();
            // Reads the old fTimeSec, so it must come before the next line; swapping them would
            // make every delta zero.
            fDeltaTimeSec = (fTime * MS2SEC) - fTimeSec;
            fTimeSec = fTime * MS2SEC;

            switch (iState)
            {
                case WHEEL_RAMP_UP:
                    {
                        UpdateRampUp();
                    }
                    break;
                case WHEEL_MAX_SPEED:
                    {
                        UpdateMaxSpeed();
                    }
                    break;
                case WHEEL_SLOW_DOWN:
                    {
                        UpdateSlowDown();
                    }
                    break;
            }

            // Runs after the state handler, so in ramp-up and max speed the check sees the
            // rotation just set.
            if(HaveWeChangedCurrentWedge())
            {
                PlayWheelPointerAndTick();
            }

            // Stored after the check so one wedge change gives one tick and pointer swing, not one
            // per frame.
            iLastWedge = GetCurrentWedgeID();

            // Advances queued sprite actions, including the slow-down rotation, which is what
            // moves the wheel in WHEEL_SLOW_DOWN.
            pSprite_Control.Update();
        }

        /// <summary>
        /// Accelerates at a constant rate chosen so that a wheel starting from zero reaches
        /// fMaxDegreesPerSecond after fDurationRampUp ms. With 720 deg/s and a 500 ms ramp, a = 720
        /// / 0.5 = 1440 deg/s², so a 16 ms frame adds about 23 deg/s. Speed is updated before
        /// position, so the new speed already moves the wheel this frame.
        /// </summary>
        protected override void UpdateRampUp()
        {
            if (bInstaSpinsEnabled == false)
            {
                //v0 = v0 + a * dt
                float a = fMaxDegreesPerSecond / (fDurationRampUp * MS2SEC);
                fCurrentDegreesPerSecond += a * fDeltaTimeSec;

                //s = s0 + v0 * dt
                float fControlRotation = fCurrentDegree + fCurrentDegreesPerSecond * fDeltaTimeSec;
                SetCurrentRotation(fControlRotation);

                float dt = fTime - fStateStartTime;

                // When the ramp time has passed, speed snaps to the max so frame-sized steps leave
                // no overshoot or shortfall, and the max-speed timer starts now.
                if ((dt) >= fDurationRampUp)
                {
                    fStateStartTime = fTime;
                    fCurrentDegreesPerSecond = fMaxDegreesPerSecond;
                    iState = WHEEL_MAX_SPEED;
                }
            }
            else
            {
                // Instant spins skip the animation and pass through one state per Update until
                // idle.
                iState = WHEEL_MAX_SPEED;
            }
        }

        /// <summary>
        /// Turns at fMaxDegreesPerSecond until fMinDurationAtMaxSpeed ms have passed. Then, in one
        /// step, it records the start degree and asks CalculateSlowDownDistance how far to travel
        /// to stop on fDegreeToLandOn. It queues that rotation on pSprite_Control over
        /// fMinDurationToSlowDown ms.
        /// </summary>
        protected override void UpdateMaxSpeed()
        {
            float fControlRotation = fCurrentDegree + (fMaxDegreesPerSecond * fDeltaTimeSec);
            if (bInstaSpinsEnabled == false)
            {
                SetCurrentRotation(fControlRotation);

                float dt = fTime - fStateStartTime;

                if ((dt) >= fMinDurationAtMaxSpeed)
                {
                    fStateStartTime = fTime;
                    fCurrentDegreesPerSecond = fMaxDegreesPerSecond;
                    startingSlowDownDegree = fCurrentDegree;
                    currentSlowDownDegree = fCurrentDegree;
                    finalSlowDownDistance = CalculateSlowDownDistance(fCurrentDegreesPerSecond, fCurrentDegree, fDegreeToLandOn, fMinDurationToSlowDown);
                    // The end value is absolute, start plus distance; from here the sprite, not
                    // SetCurrentRotation, moves the wheel.
                    pSprite_Control.QueueRotation(fTime, fMinDurationToSlowDown, startingSlowDownDegree, finalSlowDownDistance + startingSlowDownDegree, PhantomSpriteInterpolationCurveTypes.SWAPPED_EXPONENTIAL, fSlowDownInterpParam, 1.0f);
                    fDegreesTravelledLastSlowDownUpdate = 0.0f;
                    iState = WHEEL_SLOW_DOWN;
                }
            }
            else
            {
                iState = WHEEL_SLOW_DOWN;
            }
        }

        /// <summary>
        /// Only waits for the queued rotation's duration to pass, e.g. dtPercent reaches 1.0 at 500
        /// of 500 ms. It then clears any leftover queue and snaps to fDegreeToLandOn (reduced mod
        /// 360), so the wheel ends exactly on the target rather than where the curve stopped.
        /// Finally it goes idle and raises OnSpinStopped.
        /// </summary>
        protected override void UpdateSlowDown()
        {
            float dt = fTime - fStateStartTime;
            float dtPercent = dt / fMinDurationToSlowDown;

            if (bInstaSpinsEnabled == false)
            {
                if (dtPercent >= 1.0f)
                {
                    pSprite_Control.ClearActionsQueue();
                    SetCurrentRotation(fDegreeToLandOn);
                    fStateStartTime = fTime;
                    iState = WHEEL_IDLE;
                    OnSpinStopped();
                }
            }
            else
            {
                iState = WHEEL_IDLE;
                OnSpinStopped();
            }
        }

        /// <summary>
        /// Durations are in milliseconds and speed in degrees per second. If the slow-down is
        /// shorter than one full turn at max speed, the shortfall moves from the max-speed phase
        /// into the slow-down, so their sum stays the same. Example: speed 720, slow-down 300,
        /// max-speed 1000 gives a minimum of 360 / 720 * 1000 = 500 ms; 200 ms moves over, giving
        /// 800 and 500, still 1300 in total.
        /// </summary>
        public override void SetControlVariables(float fNewRampUpDuration, float fNewMaxSpeedDuration, float fNewSlowDownDuration, float fNewMaxSpeedInDegreesPerSecond)
        {
            fDurationRampUp = fNewRampUpDuration;
            fMinDurationAtMaxSpeed = fNewMaxSpeedDuration;
            fMinDurationToSlowDown = fNewSlowDownDuration;
            fMaxDegreesPerSecond = fNewMaxSpeedInDegreesPerSecond;

            //We need to calculate a minimum time to slow down so the wheel does not overshoot the targetDegree.
            if (bInstaSpinsEnabled == false)
            {
                float acceptableMinimumSlowDownDurationMS = CalcualteMinimumSlowDownTimeMS(fMaxDegreesPerSecond);
                if (acceptableMinimumSlowDownDurationMS > fMinDurationToSlowDown)
                {
                    float timeAdded = acceptableMinimumSlowDownDurationMS - fMinDurationToSlowDown;

                    //We need to make the wheel spin faster or the wheel is going to slow down to slow down to make it 
                    //the targetDegree and will over shoot the targetDegree and spin an extra rotation.
                    fMinDurationAtMaxSpeed = fMinDurationAtMaxSpeed - timeAdded;

                    fMinDurationToSlowDown = acceptableMinimumSlowDownDurationMS;

                    // A max-speed phase too short to give up the time is rejected, e.g. 100 ms
                    // minus 200 ms becomes -100. The fields have already been overwritten when
                    // this throws.
                    if (fMinDurationAtMaxSpeed < 0)
                    {
                        throw new System.Exception("The given maxSpeed[" + fNewMaxSpeedInDegreesPerSecond + "] is too slow for the given slowDownDuration[" + fNewSlowDownDuration + "] & maxSpeedDuration[" + fNewMaxSpeedDuration + "]");
                    }

                    // Reports both the requested and the adjusted durations.
                    PhantomLog.Warning("slowDownDuration[" + fNewSlowDownDuration + "] wasn't long enough for given maxSpeed[" + fNewMaxSpeedInDegreesPerSecond + "]\nModified maxSpeedDuration[from:" + fNewMaxSpeedDuration + ",to:" + fMinDurationAtMaxSpeed + "]\nModified slowDownDuration[from:" + fNewSlowDownDuration + ",to:" + fMinDurationToSlowDown + "]\n");
                }
            }
        }

        /// <summary>
        /// Stores the offset that GetCurrentWedgeID subtracts from the sprite rotation, then
        /// reapplies the current degree to refresh the sprite.
        /// </summary>
        public void SetGraphicalRotationOffset(float offset)
        {
            fDegreeOffset = offset;
            SetCurrentRotation(fCurrentDegree);
        }

        public override void Randomize()
        {
            // The float Range includes both ends; a result of 360 becomes 0 after the mod in
            // SetCurrentRotation.
            SetCurrentRotation(UnityEngine.Random.Range(0.0f, 360.0f));
        }

        public virtual void RandomizeToWedgeCenter()
        {
            // The int Range excludes its upper bound, so any index from 0 to Size - 1 can be
            // picked.
            int iRandWedge = UnityEngine.Random.Range(0, pList_Wedges.Size());
            SetCurrentRotation(pList_Wedges.At(iRandWedge).GetCenterDegree());
        }

        /// <summary>
        /// With instant spins nothing is animated, so the answer comes from FinalWedge, or -1 when
        /// it is null. Otherwise it shifts the sprite rotation by the graphical offset into wedge
        /// space and returns the unique ID of the first wedge whose zone holds it, or -1. For
        /// example, rotation 10 with offset 30 tests 10 + 330 = 340.
        /// </summary>
        public override int GetCurrentWedgeID()
        {
            if (bInstaSpinsEnabled == true)
            {
                if (FinalWedge != null)
                {
                    return FinalWedge.GetUniqueID();
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                for (int i = 0; i < pList_Wedges.Size(); i++)
                {
                    float fTestRotation = HydraUtil.Mod((pSprite_Control.GetRotation() + (360.0f - fDegreeOffset)), 360.0f);
                    if (pList_Wedges.At(i).IsInZone(fTestRotation) == true)
                    {
                        return pList_Wedges.At(i).GetUniqueID();
                    }
                }

                return -1;
            }
        }

        public void SetRotationToDegree(float fDegree)
        {
            SetCurrentRotation(fDegree);
        }

        protected virtual void SetCurrentRotation(float targetRotation)
        {
            // C# % keeps the sign, so 370 becomes 10 but -30 stays -30; fCurrentDegree therefore
            // lies in (-360, 360).
            fCurrentDegree = targetRotation % 360.0f;
            pSprite_Control.SetRotation(fCurrentDegree);
        }

        protected virtual float CalcualteMinimumSlowDownTimeMS(float theMaxSpeedInDegreesPerSecond)
        {
            // Time in ms to cover one full turn at the given speed, e.g. 360 / 720 * 1000 = 500
            // ms; a speed of zero gives infinity.
            return ((360.0f / theMaxSpeedInDegreesPerSecond) * 1000.0f);
        }

        /// <summary>
        /// Wedge ID seen on the previous Update, or -1; compared each frame to detect a wedge
        /// change.
        /// </summary>
        protected int iLastWedge;
        /// <summary>
        /// Returns how many degrees to travel from currentDegree so that a stop lasting
        /// requestedMinTime ms lands on targetDegree. It first finds where a constant deceleration
        /// to zero would stop, current + v*t/2, then moves that forward to the next angle matching
        /// the target mod 360, keeping the whole turns already made. Example: speed 720, current
        /// 100, target 50, 500 ms: target becomes 410 and the natural stop is 100 + 360 - 180 =
        /// 280. Since 50 is below 280 the destination is 410, and 310 is returned.
        /// </summary>
        protected virtual float CalculateSlowDownDistance(float currentSpeedInDegreesPerSecond, float currentDegree, float targetDegree, float requestedMinTime)
        {
            // Puts the target ahead of the current degree.
            if (targetDegree <= currentDegree)
            {
                targetDegree += 360.0f;
            }

            //Distance Formula
            //finalDegree = currentDegree + (currentSpeed * time) - (.5 * acceleration * time * time)
            //We know:      Current Speed, Current Degree, Target Degree, Min time to get from currentSpeed to 0.
            //We DO NOT know:   acceleration or where the wheel will stop.

            //time in seconds
            float t = requestedMinTime * MS2SEC;

            //acceleration
            float acceleration = currentSpeedInDegreesPerSecond / t;

            //0.0 = currentSpeed - acceleration*time
            //currentSpeed = acceleration*time
            //(currentSpeed / time) = acceleration
            //(currentDegreesPerSecond / timeInSeconds) = acceleration

            //final, unmoded value.
            float finalDegree = currentDegree + (currentSpeedInDegreesPerSecond * t) - (0.5f * acceleration * t * t);

            // Whole turns and remainder of the natural stop; the target is placed in that turn, or
            // the next one if it lies behind the remainder.
            int iFlooredPart = (int)(finalDegree / 360.0f);
            float fRealPart = finalDegree % 360.0f;
            float fTargetDegreeTemp = (targetDegree % 360.0f);
            float fDestinationReal = fTargetDegreeTemp;
            if (fTargetDegreeTemp < fRealPart)
            {
                fDestinationReal += 360.0f;
            }

            fDestinationReal += ((float)iFlooredPart) * 360.0f;

            return fDestinationReal - currentDegree;
        }

        public HydraWheelWedge GetWedgeAtID(int iWedgeID)
        {
            // Indexes the wedge list by position, so the argument acts as a list index.
            return pList_Wedges.At(iWedgeID);
        }

        /// <summary>
        /// Linear interpolation: amount 0 gives current and 1 gives target; e.g. 10 to 30 at 0.25
        /// gives 15.
        /// </summary>
        public float Lerp(float current, float target, float ammount)
        {
            float diff = target - current;

            return current + (diff * ammount);
        }

        public void SetWheelTickSample(PhantomSample pSample_Input)
        {
            sample_WheelTick = pSample_Input;
        }

        private PhantomSprite _sprite_Pointer;
        private float _fPointerMoveDuration;
        private float _fPointerMoveDegrees;
        /// <summary>
        /// The pointer swings out by fMoveDegrees and back, each half taking fMoveDuration ms; a
        /// null sprite turns the swing off.
        /// </summary>
        public void SetWheelPointer(PhantomSprite pSprite_Input, float fMoveDegrees, float fMoveDuration)
        {
            _sprite_Pointer = pSprite_Input;
            _fPointerMoveDegrees = fMoveDegrees;
            _fPointerMoveDuration = fMoveDuration;
        }

        private void PlayWheelPointerAndTick()
        {
            PlayWheelTickSound();
            PlayWheelPointerAnimation();
        }

        public override void OnSpinStarted()
        {
            base.OnSpinStarted();
            // Recording the starting wedge stops the first frame of the spin from counting as a
            // wedge change.
            iLastWedge = GetCurrentWedgeID();
        }

        /// <summary>
        /// Plays at most one tick per window. A tick needs the dummy timer to have no pending
        /// action, and it then queues one timed 100 ms from now, so a fast wheel crossing several
        /// wedges in that time ticks once. Instant spins never tick.
        /// </summary>
        private void PlayWheelTickSound()
        {
            if (DoWeHaveAWheelTickSound() && _sprite_DummyTimmer.ActionsComplete() && bInstaSpinsEnabled == false)
            {
                sample_WheelTick.Play();
                _sprite_DummyTimmer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 100, 1.0f);
            }
        }

        private bool DoWeHaveAWheelTickSound()
        {
            return sample_WheelTick != null;
        }

        /// <summary>
        /// Queues two rotations back to back: from 0 to the move angle, then from there back to 0,
        /// starting when the first ends.
        /// </summary>
        private void PlayWheelPointerAnimation()
        {
            if(DoWeHaveWheelPointer())
            {
                float time = PhantomUtil.PhantomGetTimeMS();
                _sprite_Pointer.QueueRotation(time, _fPointerMoveDuration, 0, _fPointerMoveDegrees);
                _sprite_Pointer.QueueRotation(time + _fPointerMoveDuration, _fPointerMoveDuration, _fPointerMoveDegrees, 0);
            }
        }

        private bool DoWeHaveWheelPointer()
        {
            return _sprite_Pointer != null;
        }

        /// <summary>
        /// Any difference counts, including moving onto or off a gap where no wedge matches and the
        /// ID is -1.
        /// </summary>
        protected bool HaveWeChangedCurrentWedge()
        {
            return iLastWedge != GetCurrentWedgeID();
        }
    }
}
