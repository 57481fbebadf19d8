namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A prize wheel made of wedges. SpinToWedgeID starts a spin that ramps up to top speed, holds
    /// it, then slows down to land on the chosen wedge under the needle; Update runs it each frame
    /// (times in milliseconds of the Phantom clock, speeds in degrees per second). With insta-spins
    /// the wheel lands at once, one state per update.
    /// </summary>
    public class HydraWheel
    {
        protected const int WHEEL_IDLE = 0;
        protected const int WHEEL_RAMP_UP = 1;
        protected const int WHEEL_MAX_SPEED = 2;
        protected const int WHEEL_SLOW_DOWN = 3;

        protected int iState = WHEEL_IDLE;
        protected PhantomArrayList<HydraWheelWedge> pList_Wedges = new PhantomArrayList<HydraWheelWedge>();
        protected PhantomSprite pSprite_Control;
        protected bool bInstaSpinsEnabled;

        protected float fCurrentDegree;
        protected float fCurrentDegreesPerSecond;
        /// <summary>
        /// Added to every rotation given to the control sprite (the art's own rotation).
        /// </summary>
        protected float fDegreeOffset;
        protected float fDegreeToLandOn;
        protected float fDegreesTravelledLastSlowDownUpdate;
        protected float fDurationRampUp = 500f;
        protected float fMaxDegreesPerSecond = 360f;
        protected float fMinDurationAtMaxSpeed = 1000f;
        protected float fMinDurationToSlowDown = 3000f;
        protected float fStateStartTime;
        /// <summary>
        /// The clock (ms) of the current update, and the seconds since the previous one.
        /// </summary>
        protected float fTime;
        protected float fDeltaTimeSec;
        protected float startingSlowDownDegree;
        protected float currentSlowDownDegree;
        protected float finalSlowDownDistance;
        private float fLastUpdateTime = -1f;
        private float fNeedleLocationOffset;

        protected PhantomSample pSample_SpinStarted;
        protected PhantomSample pSample_SpinStopped;

        public HydraWheel()
        {
        }

        /// <summary>
        /// The wedge the current spin lands on; null before the first spin.
        /// </summary>
        protected HydraWheelWedge FinalWedge { get; set; }

        public void AddWedge(HydraWheelWedge wedge)
        {
            pList_Wedges.Add(wedge);
        }

        public void AttachControlSprite(PhantomSprite sprite)
        {
            pSprite_Control = sprite;
            SetCurrentRotation(fCurrentDegree);
        }

        public PhantomSprite GetControlSprite()
        {
            return pSprite_Control;
        }

        public virtual void SetControlVariables(float fNewRampUpDuration, float fNewMaxSpeedDuration, float fNewSlowDownDuration, float fNewMaxSpeedInDegreesPerSecond)
        {
            fDurationRampUp = fNewRampUpDuration;
            fMinDurationAtMaxSpeed = fNewMaxSpeedDuration;
            fMinDurationToSlowDown = fNewSlowDownDuration;
            fMaxDegreesPerSecond = fNewMaxSpeedInDegreesPerSecond;
        }

        public void SetInstaSpinsEnabled(bool bEnabled)
        {
            bInstaSpinsEnabled = bEnabled;
        }

        public void SetSpinStartedSound(PhantomSample sample)
        {
            pSample_SpinStarted = sample;
        }

        public void SetSpinStoppedSound(PhantomSample sample)
        {
            pSample_SpinStopped = sample;
        }

        /// <summary>
        /// Where the needle stands, in degrees from the wheel's zero.
        /// </summary>
        public void SetNeedleLocationOffset(float fOffset)
        {
            fNeedleLocationOffset = fOffset;
        }

        public void SetRotationToDegree(float fDegree)
        {
            SetCurrentRotation(fDegree);
        }

        /// <summary>
        /// Turns the wheel to a random angle.
        /// </summary>
        public virtual void Randomize()
        {
            SetCurrentRotation(UnityEngine.Random.Range(0.0f, 360.0f));
        }

        /// <summary>
        /// Starts a spin that lands on the wedge with the given id (its centre, or a random spot
        /// well inside it).
        /// </summary>
        public virtual void SpinToWedgeID(int iWedgeID, bool bLandOnCenter = false)
        {
            FinalWedge = null;
            for (int i = 0; i < pList_Wedges.Size(); i++)
            {
                if (pList_Wedges.At(i).GetUniqueID() == iWedgeID)
                {
                    FinalWedge = pList_Wedges.At(i);
                }
            }
            if (FinalWedge == null)
            {
                throw new System.ArgumentException("The wheel has no wedge " + iWedgeID);
            }

            float fSpot = FinalWedge.GetCenterDegree();
            if (!bLandOnCenter)
            {
                float fSpan = FinalWedge.GetEndDegree() - FinalWedge.GetStartDegree();
                if (fSpan <= 0f)
                {
                    fSpan += 360f;
                }
                fSpot += UnityEngine.Random.Range(-0.3f, 0.3f) * fSpan;
            }
            fDegreeToLandOn = Wrap(fSpot + fNeedleLocationOffset);

            fStateStartTime = PhantomUtil.PhantomGetTimeMS();
            fLastUpdateTime = fStateStartTime;
            fCurrentDegreesPerSecond = 0f;
            iState = WHEEL_RAMP_UP;
            OnSpinStarted();
        }

        public bool IsStopped()
        {
            return iState == WHEEL_IDLE;
        }

        /// <summary>
        /// The id of the wedge under the needle; -1 when no wedge is there.
        /// </summary>
        public virtual int GetCurrentWedgeID()
        {
            HydraWheelWedge wedge = GetWedgeUnderNeedle();
            return wedge != null ? wedge.GetUniqueID() : -1;
        }

        public long GetCurrentWedgeValue()
        {
            HydraWheelWedge wedge = GetWedgeUnderNeedle();
            return wedge != null ? wedge.GetValue() : 0;
        }

        public int GetWedgeValueAtID(int iWedgeID)
        {
            for (int i = 0; i < pList_Wedges.Size(); i++)
            {
                if (pList_Wedges.At(i).GetUniqueID() == iWedgeID)
                {
                    return pList_Wedges.At(i).GetValue();
                }
            }
            return 0;
        }

        public virtual void Update()
        {
            fTime = PhantomUtil.PhantomGetTimeMS();
            fDeltaTimeSec = fLastUpdateTime < 0f ? 0f : (fTime - fLastUpdateTime) * 0.001f;
            fLastUpdateTime = fTime;
            float fDeltaSec = fDeltaTimeSec;

            switch (iState)
            {
                case WHEEL_RAMP_UP:
                    UpdateRampUp(fTime, fDeltaSec);
                    break;
                case WHEEL_MAX_SPEED:
                    UpdateMaxSpeed(fTime, fDeltaSec);
                    break;
                case WHEEL_SLOW_DOWN:
                    UpdateSlowDown(fTime);
                    break;
            }

            if (pSprite_Control != null)
            {
                pSprite_Control.Update();
            }
        }

        public virtual void Draw()
        {
            if (pSprite_Control != null)
            {
                pSprite_Control.Draw();
            }
        }

        public virtual void OnSpinStarted()
        {
            if (pSample_SpinStarted != null && !bInstaSpinsEnabled)
            {
                pSample_SpinStarted.Play();
            }
        }

        public virtual void OnSpinStopped()
        {
            if (pSample_SpinStopped != null && !bInstaSpinsEnabled)
            {
                pSample_SpinStopped.Play();
            }
        }

        protected virtual void UpdateRampUp()
        {
        }

        protected virtual void UpdateMaxSpeed()
        {
        }

        protected virtual void UpdateSlowDown()
        {
        }

        protected virtual void SetCurrentRotation(float fTargetRotation)
        {
            fCurrentDegree = Wrap(fTargetRotation);
            if (pSprite_Control != null)
            {
                pSprite_Control.SetRotation(fCurrentDegree + fDegreeOffset);
            }
        }

        private void UpdateRampUp(float fTime, float fDeltaSec)
        {
            UpdateRampUp();
            if (iState != WHEEL_RAMP_UP)
            {
                return;
            }
            float fElapsed = fTime - fStateStartTime;
            if (bInstaSpinsEnabled || fElapsed >= fDurationRampUp)
            {
                fCurrentDegreesPerSecond = fMaxDegreesPerSecond;
                fStateStartTime = fTime;
                iState = WHEEL_MAX_SPEED;
                return;
            }
            fCurrentDegreesPerSecond = fMaxDegreesPerSecond * (fDurationRampUp > 0f ? fElapsed / fDurationRampUp : 1f);
            SetCurrentRotation(fCurrentDegree + fCurrentDegreesPerSecond * fDeltaSec);
        }

        private void UpdateMaxSpeed(float fTime, float fDeltaSec)
        {
            UpdateMaxSpeed();
            if (iState != WHEEL_MAX_SPEED)
            {
                return;
            }
            SetCurrentRotation(fCurrentDegree + fMaxDegreesPerSecond * fDeltaSec);
            if (bInstaSpinsEnabled || fTime - fStateStartTime >= fMinDurationAtMaxSpeed)
            {
                // The distance left: at least one more turn, ending on the landing degree.
                startingSlowDownDegree = fCurrentDegree;
                currentSlowDownDegree = fCurrentDegree;
                finalSlowDownDistance = CalculateSlowDownDistance(fMaxDegreesPerSecond, fCurrentDegree, fDegreeToLandOn, fMinDurationToSlowDown);
                fDegreesTravelledLastSlowDownUpdate = 0f;
                fStateStartTime = fTime;
                iState = WHEEL_SLOW_DOWN;
            }
        }

        private void UpdateSlowDown(float fTime)
        {
            UpdateSlowDown();
            if (iState != WHEEL_SLOW_DOWN)
            {
                return;
            }
            float fProgress = fMinDurationToSlowDown > 0f ? (fTime - fStateStartTime) / fMinDurationToSlowDown : 1f;
            if (bInstaSpinsEnabled || fProgress >= 1f)
            {
                SetCurrentRotation(fDegreeToLandOn);
                fCurrentDegreesPerSecond = 0f;
                fStateStartTime = fTime;
                iState = WHEEL_IDLE;
                OnSpinStopped();
                return;
            }
            // Eases out: the speed falls to zero as the wheel reaches the landing degree.
            float fEased = 1f - (1f - fProgress) * (1f - fProgress);
            fDegreesTravelledLastSlowDownUpdate = finalSlowDownDistance * fEased;
            currentSlowDownDegree = startingSlowDownDegree + fDegreesTravelledLastSlowDownUpdate;
            SetCurrentRotation(currentSlowDownDegree);
        }

        /// <summary>
        /// The degrees still to turn from the current degree to land on the target degree: at
        /// least one full turn, more when the wheel turns fast enough to need them over the given
        /// slow-down time (ms).
        /// </summary>
        protected virtual float CalculateSlowDownDistance(float fSpeedInDegreesPerSecond, float fFromDegree, float fTargetDegree, float fSlowDownTimeMS)
        {
            // Slowing evenly to a stop covers half of speed * time.
            float fNaturalDistance = 0.5f * fSpeedInDegreesPerSecond * fSlowDownTimeMS * 0.001f;
            float fTurns = System.Math.Max(1f, (float)System.Math.Floor(fNaturalDistance / 360f));
            return Wrap(fTargetDegree - fFromDegree) + 360f * fTurns;
        }

        private HydraWheelWedge GetWedgeUnderNeedle()
        {
            float fDegree = Wrap(fCurrentDegree - fNeedleLocationOffset);
            for (int i = 0; i < pList_Wedges.Size(); i++)
            {
                if (pList_Wedges.At(i).IsInZone(fDegree))
                {
                    return pList_Wedges.At(i);
                }
            }
            return null;
        }

        protected static float Wrap(float fDegree)
        {
            fDegree %= 360f;
            return fDegree < 0f ? fDegree + 360f : fDegree;
        }
    }
}
