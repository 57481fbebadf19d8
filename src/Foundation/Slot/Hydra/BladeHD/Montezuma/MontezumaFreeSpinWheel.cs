/*
 * Drives a bonus wheel whose extra part sprites turn in step with the base wheel. Each rotation
 * set through SetCurrentRotation is copied to every part, and when the max-speed phase ends the
 * same slow-down rotation is queued on the control sprite and on each part. Parts are created in
 * Init unless AttachWheelTextureAsSprites replaces the array, and they are updated and drawn after
 * the base wheel.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.Montezuma
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
     public class MontezumaFreeSpinWheel : HydraWheelv2
    {
		/// <summary>
		/// Extra wheel part sprites that rotate together with the main wheel
		/// </summary>
        protected PhantomSprite[] pSprite_WheelParts = new PhantomSprite[4];   
                
        public MontezumaFreeSpinWheel() : base() { /* NOTHING */ }
		protected override void Init()
		{
			// Fills the four slots the field initializer left empty, before base setup runs.
			for(int i = 0; i < pSprite_WheelParts.Length; ++i)
				this.pSprite_WheelParts[i] = new PhantomSprite();
			
			base.Init();
		}

        /// <summary>
        /// Replaces the whole array, so from then on Update, Draw and the rotation code use
        /// whatever length and sprites are passed in.
        /// </summary>
        public void AttachWheelTextureAsSprites(PhantomSprite[] pSprite_WheelParts) {
            this.pSprite_WheelParts = pSprite_WheelParts;
        }
        public override void Update()
        {
            base.Update();
            		
			for(int i = 0; i < pSprite_WheelParts.Length; ++i)
				pSprite_WheelParts[i].Update();
        }
		
		public override void Draw()
		{
			base.Draw();

			for(int i = 0; i < pSprite_WheelParts.Length; ++i)
				pSprite_WheelParts[i].Draw();
		}

        protected override void SetCurrentRotation(float targetRotation) {
           base.SetCurrentRotation(targetRotation);

            // Parts get the angle reduced modulo 360, e.g. 725 becomes 5, while the base receives
            // it unreduced.
            for (int i = 0; i < pSprite_WheelParts.Length; ++i)
                this.pSprite_WheelParts[i].SetRotation(targetRotation % 360);
            
        }
        protected override void UpdateMaxSpeed()                                                    
        {                                                                                                                                                            
            // Advances by max speed times frame time, e.g. 720 degrees per second over 0.016 gives
            // 11.52 degrees.
            float fExtraDegrees = this.fCurrentDegree + (this.fMaxDegreesPerSecond * this.fDeltaTimeSec);
            this.SetCurrentRotation(fExtraDegrees);
            
            float fTimeInState = this.fTime - this.fStateStartTime;
                                                                                                    
            // Once the wheel has stayed at max speed for the minimum time, it switches to slowing
            // down, with the state clock restarted from now.
            if(fTimeInState >= this.fMinDurationAtMaxSpeed)                                                                                                           
            {                                                                                        
                //Prepare for fading
                this.fStateStartTime = this.fTime;

                //Set the final degree per second at max speed
                this.fCurrentDegreesPerSecond = this.fMaxDegreesPerSecond;
                //Set the rest of the values required to calculate over how long this slow down event would take
                this.startingSlowDownDegree = this.fCurrentDegree;
                this.currentSlowDownDegree = this.fCurrentDegree;
                // The queued rotations below run from the current degree to that degree plus this
                // distance over fMinDurationToSlowDown.
                this.finalSlowDownDistance = CalculateSlowDownDistance(this.fCurrentDegreesPerSecond, this.fCurrentDegree, this.fDegreeToLandOn, this.fMinDurationToSlowDown); //calc in seconds as that what the function normally works in
                
                //Queue the slow down rotation on the base layer
                pSprite_Control.QueueRotation(this.fTime, this.fMinDurationToSlowDown, this.startingSlowDownDegree, (this.finalSlowDownDistance + this.startingSlowDownDegree ), PhantomSpriteInterpolationCurveTypes.SWAPPED_EXPONENTIAL, 1.7f, 0.5f);
                //Apply the same rotation queue'd onto every other sprite
                for(int i = 0; i < pSprite_WheelParts.Length; ++i)
                    pSprite_WheelParts[i].QueueRotation(this.fTime, this.fMinDurationToSlowDown, this.startingSlowDownDegree, (this.finalSlowDownDistance + this.startingSlowDownDegree ), PhantomSpriteInterpolationCurveTypes.SWAPPED_EXPONENTIAL, 1.7f, 0.5f);
                                                                                                                                                                                                                                                                                                                                                                                            
                this.fDegreesTravelledLastSlowDownUpdate = 0;
                                                                                                                                                                         
                this.iState = MAX_FREE_SPIN_WHEEL_STATES.SLOWING_DOWN;                  
            }    
        }
        protected override void UpdateSlowDown()
        {
            float fTimeSinceSlowDown = this.fTime - this.fStateStartTime;
            // Elapsed fraction of the slow-down, e.g. 3.1 into a 3.0 duration gives about 1.03.
            float slowDownPercent = fTimeSinceSlowDown / this.fMinDurationToSlowDown;
            // When the fraction reaches 1, any rotation still queued on the parts is dropped
            // before the base finishes the slow-down.
            if (slowDownPercent >= 1.0f)
            {
                for(int i = 0; i < pSprite_WheelParts.Length; ++i)
                    pSprite_WheelParts[i].ClearActionsQueue();
            }

            base.UpdateSlowDown();
        }
    }
}
