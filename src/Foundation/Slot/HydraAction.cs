namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A timed action queued on an owner (a symbol, a payline renderer …). The queue passes the
    /// owner and the current time (ms of the Phantom clock) each frame: the action fires once its
    /// start time is reached, updates while its duration runs and ends once the duration is over.
    /// </summary>
    public abstract class HydraAction
    {
        protected float fStartTime;
        protected float fDuration;

        protected HydraAction(float fStartTime, float fDuration)
        {
            this.fStartTime = fStartTime;
            this.fDuration = fDuration;
        }

        public bool HasFired { get; private set; }
        public bool HasEnded { get; private set; }

        /// <summary>
        /// Advances the action to the given time; returns true once it has ended.
        /// </summary>
        public bool Update(object pParent, float fTime)
        {
            if (HasEnded)
            {
                return true;
            }
            if (!HasFired)
            {
                if (fTime < fStartTime)
                {
                    return false;
                }
                HasFired = true;
                Fire(pParent);
            }
            if (fTime >= fStartTime + fDuration)
            {
                End(pParent);
                return true;
            }
            UpdateActive(pParent);
            return false;
        }

        /// <summary>
        /// Ends the action now; an action that never fired fires first, so its end state holds.
        /// </summary>
        public void End(object pParent)
        {
            if (HasEnded)
            {
                return;
            }
            if (!HasFired)
            {
                HasFired = true;
                Fire(pParent);
            }
            HasEnded = true;
            Finish(pParent);
        }

        protected abstract void Fire(object pParent);
        protected abstract void UpdateActive(object pParent);
        protected abstract void Finish(object pParent);
    }
}
