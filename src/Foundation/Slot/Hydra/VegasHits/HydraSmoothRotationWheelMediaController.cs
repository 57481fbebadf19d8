/*
 * Animates a wheel sprite toward a chosen slice. SpinWheel fixes the start and end rotations and
 * zeroes the velocity, then each Update steps the sprite by frame time until it reaches the end.
 * Velocity rises at a constant rate until just past halfway, then falls at that rate down to a
 * floor. A random click sample plays each time the wheel crosses another slice width. InitWheel
 * must run first, since the other methods read the sprite.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits {
    using UnityEngine;
    
    public class HydraSmoothRotationWheelMediaController: IHydraWheelMediaController {

		protected PhantomSprite pSprite_Wheel;
		protected PhantomSample[] pSamples_ClickSounds = new PhantomSample[0];

		protected float fTimeToSpin;

		protected float fStartRotation;
		protected float fEndRotation;

		protected float fLastDeltaTime;
		protected float fLastFrameTime;
		protected float fLastSliceDegrees;

		protected float fRotationVelocity;

		protected int iNumSlices = 2;

		protected bool bSpinning;

		public HydraSmoothRotationWheelMediaController () {
		}

		public virtual void Update() {
			pSprite_Wheel.Update();

			// Frame time in seconds from the millisecond clock; both the velocity change and the
			// rotation step scale by it.
			fLastDeltaTime = (PhantomUtil.PhantomGetTimeMS()-fLastFrameTime)/1000f;
			fLastFrameTime = PhantomUtil.PhantomGetTimeMS ();

			if (fEndRotation > pSprite_Wheel.GetRotation() && bSpinning == true) {
				if (Mathf.Abs(fLastSliceDegrees-pSprite_Wheel.GetRotation()) >= 360f/iNumSlices ) {
					PlayRandomWheelClick();
					// Snaps down to a slice boundary so one click plays per slice crossed: with 8
					// slices a rotation of 100 snaps to 90, and the next click comes at 135.
					fLastSliceDegrees = pSprite_Wheel.GetRotation()-pSprite_Wheel.GetRotation()%(360f/iNumSlices);
				}


				// The threshold simplifies to fStartRotation + 0.5015 × the spin distance:
				// accelerate up to it, decelerate past it.
				if(pSprite_Wheel.GetRotation() <= fEndRotation-(fEndRotation-fStartRotation) + (fEndRotation-fStartRotation) * 0.5015f){
					fRotationVelocity += GetRotationAcceleration();
				} else {
					fRotationVelocity -= GetRotationAcceleration();
					// A floor of 7.5 degrees per second keeps the wheel moving until it reaches
					// the end.
					if(fRotationVelocity <= 7.5f){
						fRotationVelocity = 7.5f;
					}
				}

				if (fEndRotation > pSprite_Wheel.GetRotation()){
					pSprite_Wheel.SetRotation(pSprite_Wheel.GetRotation() + Mathf.Abs(fRotationVelocity)*fLastDeltaTime);
				}


				// Clamps overshoot from the last step so the wheel rests exactly on fEndRotation.
				if(fEndRotation < pSprite_Wheel.GetRotation()){
					pSprite_Wheel.SetRotation(fEndRotation);
				}

			} else if (pSprite_Wheel.GetRotation() >= fEndRotation && bSpinning == true) {
				bSpinning = false;
			}
		}

		public virtual void Draw() {
			pSprite_Wheel.Draw ();
		}

		protected virtual void PlayRandomWheelClick () {
			if (pSamples_ClickSounds.Length > 0) {
				pSamples_ClickSounds[Random.Range(0,pSamples_ClickSounds.Length)].Play ();
			}
		}

		public virtual void SetWheelClickSounds(PhantomSample[] pSamples_NewClickSounds){				
			pSamples_ClickSounds = pSamples_NewClickSounds;
		}

		public virtual void InitWheel(PhantomSprite pSprite_Wheel) {
			this.pSprite_Wheel = pSprite_Wheel;
		}

		public virtual PhantomSprite GetWheelSprite (){
			return pSprite_Wheel;
		}

		public void SetWheelSliceNum(int iNewSlices){
			iNumSlices = iNewSlices;
		}

		public int GetWheelSliceNum(){
			return iNumSlices;
		}

		public float GetWheelRotation (){
			return pSprite_Wheel.GetRotation ();
		}

		public virtual void SpinWheel(int iStopIndex, float fTimeToTake, int iNumExtraRotations){
			bSpinning = true;

			fStartRotation = pSprite_Wheel.GetRotation ();

			fEndRotation = fStartRotation + GetRandomRotationToIndex(fStartRotation, iStopIndex, iNumExtraRotations);

			fTimeToSpin = fTimeToTake;

			fRotationVelocity = 0;
		}

		public virtual void ResetWheel (){
			pSprite_Wheel.SetRotation(0);

			bSpinning = false;

			fRotationVelocity = 0;

			fLastSliceDegrees = 0;
		}
		
		public virtual void DeInit() {
			pSprite_Wheel.nullPointers ();
			pSprite_Wheel = null;
		}
		
		public bool IsSpinning () {
			return bSpinning;
		}

		public PhantomPoint GetWheelMidPoint () {
			return pSprite_Wheel.GetMidPosition ();
		}

		/// <summary>
		/// Velocity gain for this frame. Each half of the spin runs over half the spin time, and
		/// the rate lets speed climb from zero to twice that half's average. Example: an
		/// 1800-degree spin over 2000 ms gives 900 degrees per half-second... in 1 s, so 1800
		/// degrees per second squared, times the frame time.
		/// </summary>
		private float GetRotationAcceleration (){
			float totalRotation = (fEndRotation-fStartRotation)/2;
			float timeToSpin = fTimeToSpin/2000;
			float currentRotationVelocity = 0;

			float avgRotationVelocity = totalRotation/timeToSpin;

			return ((avgRotationVelocity*2)-currentRotationVelocity)/timeToSpin * fLastDeltaTime;
		}

		/// <summary>
		/// Forward distance to the slice angle |index × slice width − 360|, plus the extra turns,
		/// less the current angle within a turn. Example: 8 slices, index 2, 4 extra turns, start
		/// 100 gives 1440 + 270 − 100 = 1610. A non-positive result gains a turn.
		/// </summary>
		private float GetRandomRotationToIndex(float fStartRotation, int iIndex, int iNumExtraRevolutions){
			float curRotation = Mathf.Abs((iIndex*(360f / iNumSlices))-360);

			float fDelta = ((iNumExtraRevolutions*360f) + curRotation) - (fStartRotation % 360f);
			if (fDelta <= 0f) {
				fDelta += 360f;
			}
			return fDelta;
		}
	}

}
