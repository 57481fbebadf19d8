/*
 * Runs a horizontal spinning bar bonus whose symbols move between two points and stop on a
 * predetermined index. SetUpSpinningBar must run before the other members, because it creates the
 * bar and the position controller they use. BeginHorizontalBarBonus queues the progressive symbol,
 * the indicator and the reel plate fade in sequence, then arms a timer that calls Start.
 * DrawReelPlate ticks both timers every frame and, when the bar lands, arms the timer that lets
 * IsFinished return true. PlayOutro fades everything out and returns how long that takes.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD{
	
	public class WinningFortunesSpinningBarBonus
	{
		/// <summary>
		/// Multiplier used to move the spawn bounds left by one and a half symbol widths.
		/// </summary>
		private const float fSYMBOLANDAHALFMULTIPIER = 1.5f;
		private const float FONE = 1f;
		/// <summary>
		/// Scale at the centre of the indicator rect, which is 0.15 above the normal scale of 1.
		/// </summary>
		private const float FFULLSCALE = 1.15f;
		private const float FFIFITYPERCENT = .5f;
		private const float FZERO = 0f;
		/// <summary>
		/// FadeReelPlate always reports this duration, whichever fade length it queues.
		/// </summary>
		private const float fDURATION = 500f;
		private const float fFADEDURATION = 50f;
		
		/// <summary>
		/// Set by BeginHorizontalBarBonus and passed to the bar when it starts. An odd value also
		/// triggers the wild animation on landing.
		/// </summary>
		private int iFinalStop;				
		/// <summary>
		/// Becomes true only through SetOkToFinish, which the landing timer calls.
		/// </summary>
		private bool bOkToFinshBonus;
		/// <summary>
		/// When set, spin and wait times are replaced by 1.
		/// </summary>
		private bool bInstaSpinsEnabled;
		
		//Assests
		private WinningFortunesAssetMap pAssetMap;
		
		// Spinning Bar
		private ISpinnable pSpinningBar;
		private IPositionController pPositionController;
		private IIndexProvider pRandomIndexer;
		
		private PhantomSprite pSprite_ReelPlate;
		private PhantomSprite pSprite_Indicator;
		private PhantomSprite pSprite_Overlay;
		private PhantomSprite pSprite_SoundController;
		private PhantomSprite pSprite_IndicatorFlash;
		/// <summary>
		/// Only transformables whose midpoint lies inside this rect are scaled up.
		/// </summary>
		private PhantomRect pCenterOfIndictorRect;
		
		private HydraTimer pTimer_StartSpin;
		private HydraTimer pTimer_OkToFinish;
		
		public WinningFortunesSpinningBarBonus(WinningFortunesAssetMap AssetMap, bool bInstaSpining)
		{
			pAssetMap = AssetMap;
			bInstaSpinsEnabled = bInstaSpining;
			
			pSprite_ReelPlate = pAssetMap.pSprite_SpinnableBarReelPlate;
			pSprite_Indicator = pAssetMap.pSprite_SpinningBarIndicatorIntro;
			pSprite_Overlay = pAssetMap.pSprite_HorizontalReelOverlay;
			pSprite_IndicatorFlash = pAssetMap.pSprite_SpinningBarIndicatorHighlight;
			
			// Both timers call their method when they expire, but only DrawReelPlate ticks them,
			// so it has to run every frame.
			pTimer_StartSpin = new HydraTimer(Start);
			pTimer_OkToFinish = new HydraTimer(SetOkToFinish);
			
			// A sprite used only to queue the spin sound at a given time.
			pSprite_SoundController = new PhantomSprite();
			pCenterOfIndictorRect = pAssetMap.pCoordLoader_WinningFortunes.GetRect((int)WinningFortunesSlotEnums.COORDS_SymbolHorizontalSizeUp);
		}
		
		public void SetUpSpinningBar(int[] iStops)
		{
			PhantomRect pEndPoint = pAssetMap.pCoordLoader_WinningFortunes.GetRect((int)WinningFortunesSlotEnums.COORDS_SymbolHorizontalEndtPoint);
			PhantomRect pStartPoint = pAssetMap.pCoordLoader_WinningFortunes.GetRect((int)WinningFortunesSlotEnums.COORDS_SymbolHorizontalStartPoint);
			// A clone, so shifting x leaves the asset map's DrawableRect unchanged.
			PhantomRect pSpawnBounds = pAssetMap.DrawableRect.Clone();
			
			// Example: a start rect 100 wide moves x left by 150.
			pSpawnBounds.x-=pStartPoint.w*WinningFortunesSpinningBarBonus.fSYMBOLANDAHALFMULTIPIER;
			
			pPositionController = new TwoPointPositionController(pStartPoint.Center(), pEndPoint.Center(), pSpawnBounds, pAssetMap.TransformableRect);
			pRandomIndexer = new  PreDeterminedIndexProvider(iStops, WinningFortunesSlotEnums.NUM_TOTAL_HORZSYMBOLS, 3);
			pSpinningBar = new SpinnableBar(pPositionController, pRandomIndexer, pAssetMap, new EnforceMaximumEasingFunction(new PowFunction(WinningFortunesSpinningBarBonus.FFIFITYPERCENT), .85f),-0.9765625f, 0);
			
			pSpinningBar.Init(0);
		}
		
		public void BeginHorizontalBarBonus(float fTime, int finalStop)
		{
			// fAE starts at the intro animation length D, which is the same sprite as
			// pSprite_Indicator. The progressive length P is added, then D again, then 500, so
			// Start waits 2D + P + 500. The indicator is queued at fTime + D + P and the plate at
			// fTime + 2D + P.
			float fAE = pAssetMap.pSprite_SpinningBarIndicatorIntro.GetAEComp().GetAnimationDuration(-1, -1, -1);
			
			iFinalStop = finalStop;
			bOkToFinshBonus = false; //Just to be safe
			
			//Needed Since we fade out but do not play outro anymore
			if(pSprite_Indicator.IsAnimationPlaybackFlipped())
			{
				pSprite_Indicator.SetFadeLevel(WinningFortunesSpinningBarBonus.FZERO);
				pSprite_Indicator.ClearActionsQueue();
				pSprite_Indicator.FlipAnimationPlayback();
			}
			
			fAE += FadeInAndPlayProgresiveSymbol(fTime);
			fAE += FadeAndPlayIndicator(fTime+fAE, true);
			fAE += FadeReelPlate(fTime+fAE, true);
			
			pTimer_StartSpin.StartTimer(bInstaSpinsEnabled ? WinningFortunesSpinningBarBonus.FONE:fAE , false);

		}
		
		/// <summary>
		/// Returns only the length the asset map reports for the progressive symbol animation.
		/// </summary>
		private float FadeInAndPlayProgresiveSymbol(float fTime)
		{
			float fOriginalTime = fTime;
			fTime += pAssetMap.PlayProgressiveSymbolAnimation(fTime);
			
			
			return fTime - fOriginalTime;
		}
		
		private float FadeAndPlayIndicator(float fTime, bool bEnteringBonus)
		{
			// With flipped playback the animation starts first and the fade waits for its length.
			// Otherwise the fade and the animation share one start time. The last argument is the
			// slot FadeReelPlate fills with a fade length, and here it is zero.
			if(pSprite_Indicator.IsAnimationPlaybackFlipped())
			{
				pSprite_Indicator.QueueStartAnimation(fTime);
				pSprite_Indicator.QueueFade(fTime+pSprite_Indicator.GetAEComp().GetAnimationDuration(-1,-1,-1), pSprite_Indicator.GetFadeLevel(),bEnteringBonus? WinningFortunesSpinningBarBonus.FONE : WinningFortunesSpinningBarBonus.FZERO, WinningFortunesSpinningBarBonus.FZERO);
			}
			else
			{
				pSprite_Indicator.QueueFade(fTime, pSprite_Indicator.GetFadeLevel(), bEnteringBonus ? WinningFortunesSpinningBarBonus.FONE : WinningFortunesSpinningBarBonus.FZERO, WinningFortunesSpinningBarBonus.FZERO);
				pSprite_Indicator.QueueStartAnimation(fTime);
			}
		
			// Returns the animation length whichever branch was taken.
			return pSprite_Indicator.GetAEComp().GetAnimationDuration(-1, -1, -1);
		}
		
		/// <summary>
		/// Entering fades the flash in and the indicator out, and leaving does the reverse.
		/// Playback is flipped only on entry, which is the state BeginHorizontalBarBonus and
		/// FadeAndPlayIndicator check.
		/// </summary>
		private void FadeHightlighterIndicator(float fTime, bool bEnteringBonus)
		{
			pSprite_IndicatorFlash.QueueFade(fTime, pSprite_IndicatorFlash.GetFadeLevel(), bEnteringBonus ? WinningFortunesSpinningBarBonus.FONE : WinningFortunesSpinningBarBonus.FZERO, WinningFortunesSpinningBarBonus.FZERO);
			pSprite_Indicator.QueueFade(fTime, pSprite_Indicator.GetFadeLevel(), bEnteringBonus ? WinningFortunesSpinningBarBonus.FZERO : WinningFortunesSpinningBarBonus.FONE, WinningFortunesSpinningBarBonus.FZERO);
			
			if(bEnteringBonus)
			{
				pSprite_Indicator.FlipAnimationPlayback();
			}
		}
		
		private float FadeReelPlate(float fTime, bool bEnteringBonus)
		{
			float fAnimationDuration = fDURATION;
			
			// Fades in over 50 and out over 150.
			pSprite_ReelPlate.QueueFade(fTime, pSprite_ReelPlate.GetFadeLevel(),bEnteringBonus ? WinningFortunesSpinningBarBonus.FONE : WinningFortunesSpinningBarBonus.FZERO, bEnteringBonus ? fFADEDURATION : 150f);
			
			
			return fAnimationDuration;
		}
		
		/// <summary>
		/// Objects outside the rect keep whatever scale they last had until resetScale sets them
		/// back to 1.
		/// </summary>
		private void ScaleUpObjectIsInsideOfIndictator()
		{
			int iLoop;
			List<ITransformable> Transformables = pPositionController.ListTransformables;
			
			for(iLoop = 0; iLoop < Transformables.Count; iLoop++)
			{
				ITransformable pOriginTransformable = Transformables[iLoop];				 
				
				PhantomPoint pOriginMidPosition = pOriginTransformable.MidPosition;
				
				if(pCenterOfIndictorRect.Contains(pOriginMidPosition))
				{
					pOriginTransformable.Scale = CalculateScaleBasedOnRect(pOriginTransformable, pCenterOfIndictorRect);
				}
				
			}
		}
		
		public void Start()
		{
			FadeHightlighterIndicator(HydraTime.Time, true);
			pSpinningBar.Start(bInstaSpinsEnabled ? WinningFortunesSpinningBarBonus.FONE : 2500f,iFinalStop);
			
			pSprite_SoundController.QueuePlaySound(HydraTime.Time, pAssetMap.pSample_HorizontalWheelSpinMusicalFXRev);
		}
		
		
		/// <summary>
		/// Scale falls linearly from 1.15 at the rect centre to 1 at its side edges. Example: with
		/// w=200, centre x=500 and midpoint x=550, the point is 50/100 = 0.5 away from centre, so
		/// the scale is 1 + 0.15 × 0.5 = 1.075.
		/// </summary>
		private float CalculateScaleBasedOnRect(ITransformable originTrans, PhantomRect pOriginRect)
		{
			float fOffSet = originTrans.MidPosition.x - pOriginRect.Center().x;
			float fMaxScaleDistance = WinningFortunesSpinningBarBonus.FFULLSCALE - WinningFortunesSpinningBarBonus.FONE;
			float fAbsoluteDistanceFromCenter = System.Math.Abs(fOffSet);
			float fDistanceFromHalfOfMaximumDrawableDistance = pOriginRect.w * WinningFortunesSpinningBarBonus.FFIFITYPERCENT;
			float fPercentageAwayFromCenter = fAbsoluteDistanceFromCenter / fDistanceFromHalfOfMaximumDrawableDistance;
			float fPercentageTowardsCenter = WinningFortunesSpinningBarBonus.FONE - fPercentageAwayFromCenter;
			float fNewScale = WinningFortunesSpinningBarBonus.FONE + (fMaxScaleDistance * fPercentageTowardsCenter);
			
			return fNewScale;
		}
		
		
		public void DrawReelPlate()
		{
			pTimer_OkToFinish.Update();
			pTimer_StartSpin.Update();
			
			pSpinningBar.Update();
			
			pSprite_ReelPlate.Update();
			pSprite_ReelPlate.Draw();
			// On landing the bar is reset in the same frame, and the finish timer waits for the
			// landing sample's length before the bonus may end.
			if(pSpinningBar.IsFinished())
			{
				pAssetMap.pSample_WheelLandsOnAwardHighShelf.Play();
				FlashIndicator();
				// Odd final stops get the wild animation.
				if(iFinalStop % 2 == 1)
				{
					pAssetMap.PlayWildAnimation();
				}
				pSpinningBar.Reset();
				pTimer_OkToFinish.StartTimer(pAssetMap.pSample_WheelLandsOnAwardHighShelf.GetSampleLength(), false);
			}
		}
		public void resetScale()
		{
			int iLoop;
			List<ITransformable> Transformables = pPositionController.ListTransformables;
			
			for(iLoop = 0; iLoop < Transformables.Count; iLoop++)
			{
				ITransformable pOriginTransformable = Transformables[iLoop];				 
				
				pOriginTransformable.Scale = WinningFortunesSpinningBarBonus.FONE;
			}
		}
		
		public void FlashIndicator()
		{

			pSprite_IndicatorFlash.StartAnimation();
		}
		
		public void DrawSpinningBarLayer()
		{
			// Scaling starts only after the spin has begun, so the bar is drawn at its current
			// scale until then.
			if(pSpinningBar.HasStarted())
			{
				ScaleUpObjectIsInsideOfIndictator();
			}
			
			pSprite_SoundController.Update();
			pAssetMap.RenderTransformablePool();
			
			pSprite_Overlay.Update();
			pSprite_Overlay.Draw();
			
			pSprite_Indicator.Update();
			pSprite_Indicator.Draw();
			
			pSprite_IndicatorFlash.Update();
			pSprite_IndicatorFlash.Draw();
		}
		
		public float PlayOutro(float fTime)
		{
			// Starts at 10, adds the indicator length D and the 500 from FadeReelPlate. Example:
			// D=800 gives 1310. The indicator fades at the current time, while the plate fades at
			// fTime + 10 + D.
			float fDuration = 10f;
			
			FadeHightlighterIndicator(HydraTime.Time, false);

			fDuration+=FadeAndPlayIndicator(HydraTime.Time, false);
			fDuration+=FadeReelPlate(fTime+fDuration, false);
			
			return bInstaSpinsEnabled ? WinningFortunesSpinningBarBonus.FONE : fDuration;

		}
		
		/// <summary>
		/// bOkToFinshBonus is cleared again in BeginHorizontalBarBonus, so each bonus waits for its
		/// own landing timer.
		/// </summary>
		public bool IsFinished()
		{
			return bOkToFinshBonus;
		}
		
		public void SetOkToFinish()
		{
			bOkToFinshBonus = true;
		}
	}
}
