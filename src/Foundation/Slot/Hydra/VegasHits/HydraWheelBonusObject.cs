/*
 * Runs a wheel bonus over a list of results as a substate machine in UpdateBonus. Substate 0 waits
 * for a mouse release, 1 waits for the wheel to stop and reports the result, and 2 moves to the
 * next result or ends in 3. Actions queued on the dummy timer sprite, such as the intro and prize
 * animations, hold every step until they complete. With insta spins on, the intro, the spin and
 * the animations are skipped, and each substate passes on its next call. Update and Draw forward
 * to both media controllers.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits {
	using UnityEngine;
	
	public class HydraWheelBonusObject {

		protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();

		protected IHydraWheelBonusMediaController mediaController;
		protected IHydraWheelMediaController wheelMediaController;		

		protected int[] iResults = new int[1];
		protected int iCurResult;

		protected float fSpinTime = 2000;

		protected int iNumExtraRotations = 4;

		protected bool bInstaSpinsEnabled = false;
		
		protected PhantomRect pRect_ScreenDimensions = new PhantomRect(0,0,2048,1152);

		/// <summary>
		/// Starts at 3, which no switch case handles, so UpdateBonus does nothing until
		/// StartFirstSpin sets 0.
		/// </summary>
		protected int iSubstate = 3;

		protected bool bCheating = false;

		protected AssetMap assetMap_SlotGame;
				
		public delegate void AwardPrizeResults(int iIndex);
		public AwardPrizeResults awardPrizeDelegate;

		public HydraWheelBonusObject (IHydraWheelBonusMediaController myMediaController, IHydraWheelMediaController myWheelMediaController, AssetMap newMap, bool bInstaSpinning) {
			mediaController = myMediaController;
			wheelMediaController = myWheelMediaController;
			mediaController.InitBonusAssetMap(newMap);
			assetMap_SlotGame = newMap;

			// Runs before bInstaSpinsEnabled is assigned, so overrides still see it as false.
			InitWheelObjects ();

			bInstaSpinsEnabled = bInstaSpinning;
		}

		public virtual void InitWheelObjects (){
		}
			
		public virtual void Update (){
			pSprite_DummyTimer.Update ();

			mediaController.Update ();
			wheelMediaController.Update ();
		}

		public virtual void Draw (){
			mediaController.Draw ();
			wheelMediaController.Draw ();
		}

		public virtual void ResetWheel (){
			iCurResult = 0;

			wheelMediaController.ResetWheel ();
		}

		public virtual float GetWheelOffset (){
			return 0;
		}

		public virtual void SetExtraSpinRotation (int iNewNumExtraRotations) {
			iNumExtraRotations = iNewNumExtraRotations;
		}

		public virtual void SetSpinSpeed (float fNewSpinTime) {
			fSpinTime = fNewSpinTime;
		}

		public virtual void SetScreenDimensions (PhantomRect pRect_NewDimensions) {
			pRect_ScreenDimensions = pRect_NewDimensions;
		}

		public virtual void SubmitResultIndices(int[] iResults){
			this.iResults = iResults;

			iCurResult = 0;
		}

		public virtual void StartFirstSpin(){
			iSubstate = 0;
		}

		public virtual void PlayIntro () {
			if (bInstaSpinsEnabled == true) {
				return;
			}

			float myTime = PhantomUtil.PhantomGetTimeMS();

			// Whatever PlayIntro returns is queued on the timer sprite, whose completion gates
			// both UpdateBonus and IsFinished.
			pSprite_DummyTimer.QueueDummyAction (mediaController.PlayIntro (myTime), 0);
		}

		public virtual void SetCheating (bool bCheating){
			this.bCheating = bCheating;		
		}

		public virtual void SetExternalPrizeAwardFunction (AwardPrizeResults newFunction) {
			awardPrizeDelegate = newFunction;
		}

		public virtual void PlaySpinSound () { }

		public virtual void UpdateBonus () {
			float curTime = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_DummyTimer.ActionsComplete ()) {  

				switch (iSubstate) {

				case 0: //waiting on input, must wait for button input to progress wheel
					// Insta spins skip the wait for a mouse release.
					if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled == true) {
						if(bCheating){
							// Overwrites the submitted result with the slice under the mouse, so
							// the award uses that slice.
							iResults[iCurResult] = GetCheatIndex() ;
						} 

						PlaySpinSound();

						if (bInstaSpinsEnabled == false){
							wheelMediaController.SpinWheel(iResults[iCurResult], fSpinTime, iNumExtraRotations);
						}
						iSubstate = 1;
					}

					break;
				case 1: //wheel spinning, wait until it is complete to move on
					if(!wheelMediaController.IsSpinning () || bInstaSpinsEnabled == true){
						iSubstate = 2;
						
						if(awardPrizeDelegate != null){
							// Receives the slice index, including any cheat substitution, before
							// the prize animations are queued.
							awardPrizeDelegate(iResults[iCurResult]);
						}

						if (bInstaSpinsEnabled == false){
							pSprite_DummyTimer.QueueDummyAction(mediaController.PlayPrizeAwardedAnimations(curTime), 0);
						}
					}	
					
					break;
				case 2:
					iCurResult ++;

					// Each pass through substates 0, 1 and 2 uses up one result; reaching the
					// array length ends the bonus.
					if(iCurResult == iResults.Length){
						iSubstate = 3;
						PlayOutro();
					} else {
						iSubstate = 0;
					}

					break;
				}
			}

		}

		public virtual void PlayOutro () {}

		public virtual bool IsFinished () {
			// Also waits for the bonus media controller's animations, so this stays false after
			// the last result until they are done.
			if (iSubstate == 3 && pSprite_DummyTimer.ActionsComplete () && mediaController.IsDoneAnimating()) {
				return true;
			}

			return false;
		}

		public virtual void DeInit () {
			pSprite_DummyTimer.nullPointers ();
			mediaController.DeInit ();

			iResults = new int[0];
			iCurResult = 0;
		}

		/// <summary>
		/// Maps the mouse to a slice index. Offsets from the wheel mid point are scaled by the
		/// screen size, turned into an angle, then shifted by the wheel rotation. Example: 8
		/// slices, a converted angle of 100, rotation 0 and no offset give (100 + 360) % 360 / 45 =
		/// 2.
		/// </summary>
		private int GetCheatIndex () {
			float fMouseX = (PhantomUtil.GetCurrentMouseCoord ().x * pRect_ScreenDimensions.w) - (wheelMediaController.GetWheelMidPoint ().x * pRect_ScreenDimensions.w);
			float fMouseY = (PhantomUtil.GetCurrentMouseCoord ().y * pRect_ScreenDimensions.h) - (wheelMediaController.GetWheelMidPoint ().y * pRect_ScreenDimensions.h);

			float fMouseAngle = Mathf.Atan2 (fMouseY, fMouseX) * Mathf.Rad2Deg;

			fMouseAngle = ConvertAtanResults (fMouseAngle);

			// A rotation of 0 counts as 360 here; the modulo on the sum brings it back within one
			// turn.
			float fWheelRotation = GetWheelOffset () + Mathf.Abs ((wheelMediaController.GetWheelRotation () % 360) - 360);

			return (int) (((fMouseAngle + fWheelRotation) % 360) / (360f / wheelMediaController.GetWheelSliceNum ()));
		}

		/// <summary>
		/// Shifts Atan2's −180..180 range by 90 degrees into 0..360: 0 becomes 90, −90 becomes 0
		/// and −180 becomes 270.
		/// </summary>
		private float ConvertAtanResults (float fMouseAngle) {
			if (fMouseAngle > 0) return fMouseAngle + 90;
			else return (360 + fMouseAngle + 90) % 360;
		}
	}
}
