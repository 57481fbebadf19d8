namespace RENNOTIA.Foundation.Slot.CasinoParentActions
{
    /// <summary>
    /// Moves one value of a <see cref="CasinoParentTransform"/> from a start value to an end
    /// value over a duration, starting a given time after the action is first updated. The fade
    /// changes the parent's opacity; the scale and rotate actions reuse the timing for other values.
    /// </summary>
    public class CasinoParentFadeAction
    {
        private float fTimeToStart;
        private float fDuration;
        private float fFirstUpdateTime = -1f;

        public CasinoParentFadeAction(float fTimeToStart, float fDuration, CasinoParentTransform transformToUpdate,
                                      float fStartValue, float fEndValue)
        {
            this.fTimeToStart = fTimeToStart;
            this.fDuration = fDuration;
            ParentTransform = transformToUpdate;
            StartValue = fStartValue;
            EndValue = fEndValue;
        }

        protected CasinoParentTransform ParentTransform { get; private set; }
        protected float StartValue { get; private set; }
        protected float EndValue { get; private set; }

        public bool IsFinished { get; private set; }

        /// <summary>
        /// Advances the action to the given time (seconds); returns true once the end value is set.
        /// </summary>
        public bool Update(float fTime)
        {
            if (IsFinished)
            {
                return true;
            }
            if (fFirstUpdateTime < 0f)
            {
                fFirstUpdateTime = fTime;
            }
            float fElapsed = fTime - fFirstUpdateTime - fTimeToStart;
            if (fElapsed < 0f)
            {
                return false;
            }
            if (fDuration <= 0f || fElapsed >= fDuration)
            {
                SetEndValue();
                IsFinished = true;
                return true;
            }
            AlterValue(StartValue + (EndValue - StartValue) * (fElapsed / fDuration));
            return false;
        }

        protected virtual void AlterValue(float fNewValue)
        {
            ParentTransform.Opacity = fNewValue;
        }

        protected virtual void SetEndValue()
        {
            ParentTransform.Opacity = EndValue;
        }
    }
}
