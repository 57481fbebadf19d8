namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The second version of the prize wheel: a needle (pointer sprite) that kicks each time a new
    /// wedge passes it, a graphical rotation offset for the art, and an adjustable slow-down curve.
    /// </summary>
    public class HydraWheelv2 : HydraWheel
    {
        /// <summary>
        /// The wheel states under the names some games use for them.
        /// </summary>
        protected static class MAX_FREE_SPIN_WHEEL_STATES
        {
            public const int IDLE = WHEEL_IDLE;
            public const int RAMPING_UP = WHEEL_RAMP_UP;
            public const int AT_MAX_SPEED = WHEEL_MAX_SPEED;
            public const int SLOWING_DOWN = WHEEL_SLOW_DOWN;
        }

        private PhantomSprite pSprite_Pointer;
        private float fPointerMoveDegrees;
        private float fPointerMoveDuration;
        private int iLastWedgeID = -1;

        public HydraWheelv2()
        {
            SlowDownInterpParam = 4.0f;
            Init();
        }

        /// <summary>
        /// How sharply the wheel slows down at the end of a spin (the exponent of the easing).
        /// </summary>
        public float SlowDownInterpParam { get; set; }

        /// <summary>
        /// The pointer sprite's rotation at rest, in degrees.
        /// </summary>
        protected int InitialPointerRotation { get; set; }

        /// <summary>
        /// Set-up run by the constructor; subclasses add their parts here.
        /// </summary>
        protected virtual void Init()
        {
        }

        public void SetGraphicalRotationOffset(float fOffset)
        {
            fDegreeOffset = fOffset;
            SetCurrentRotation(fCurrentDegree);
        }

        /// <summary>
        /// Turns the wheel to the centre of a random wedge.
        /// </summary>
        public void RandomizeToWedgeCenter()
        {
            if (pList_Wedges.Size() > 0)
            {
                int iWedge = UnityEngine.Random.Range(0, pList_Wedges.Size());
                SetCurrentRotation(pList_Wedges.At(iWedge).GetCenterDegree());
            }
        }

        /// <summary>
        /// The needle: it swings out by the given degrees and back, each way over the given duration (ms).
        /// </summary>
        protected void SetWheelPointer(PhantomSprite pointer, float fMoveDegrees, float fMoveDuration)
        {
            pSprite_Pointer = pointer;
            fPointerMoveDegrees = fMoveDegrees;
            fPointerMoveDuration = fMoveDuration;
        }

        public override void Update()
        {
            base.Update();
            int iWedgeID = GetCurrentWedgeID();
            if (!IsStopped() && iWedgeID != iLastWedgeID)
            {
                PlayWheelPointerAnimation();
            }
            iLastWedgeID = iWedgeID;
            if (pSprite_Pointer != null)
            {
                pSprite_Pointer.Update();
            }
        }

        public override void Draw()
        {
            base.Draw();
            if (pSprite_Pointer != null)
            {
                pSprite_Pointer.Draw();
            }
        }

        /// <summary>
        /// Kicks the needle when a wedge passes it.
        /// </summary>
        protected virtual void PlayWheelPointerAnimation()
        {
            if (pSprite_Pointer != null && !bInstaSpinsEnabled)
            {
                pSprite_Pointer.QueueRotation(fTime, fPointerMoveDuration, InitialPointerRotation, InitialPointerRotation + fPointerMoveDegrees);
                pSprite_Pointer.QueueRotation(fTime + fPointerMoveDuration, fPointerMoveDuration, InitialPointerRotation + fPointerMoveDegrees, InitialPointerRotation);
            }
        }
    }
}
