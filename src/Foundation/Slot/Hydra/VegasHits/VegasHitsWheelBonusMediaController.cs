using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits
{
	/** 
	 * Controller for the wheel bonus itself, not the wheel. Basically just controls animation for intro/outro of the whole WheelBonus with visuals of Wheels and background
	 * 
	 * Odds are this script could be re-used on different themes for wheel bonus
	 * */
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class VegasHitsWheelBonusMediaController : IHydraWheelBonusMediaController
	{
		VegasHitsAssetMap assetMap_Vegas;

		// background and touch to spin
		PhantomSprite pSprite_WheelBackground;
		PhantomSprite pSprite_TouchToSpin;

		// wheel and toppers
		HydraSmoothRotationWheelMediaController wheelControllerMoney;
		// wheel and toppers
		HydraSmoothRotationWheelMediaController wheelControllerBonus;
		bool _bBonusWheelActive;
		PhantomSprite pSprite_MoneyTopper = new PhantomSprite();
		PhantomSprite pSprite_BonusTopper = new PhantomSprite();
		PhantomSprite pSprite_MoneyNeedle = new PhantomSprite();
		PhantomSprite pSprite_BonusNeedle = new PhantomSprite();

		/// <summary>
		/// Tint for the idle wheel: 30% brightness, full alpha.
		/// </summary>
		PhantomColor _gray = new PhantomColor(0.3f, 0.3f, 0.3f, 1.0f);
		PhantomColor _noColorVisible = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		/// <summary>
		/// Same white tint with zero alpha. Wheel sprites fade in and out by shifting between this
		/// and a visible colour rather than by fade level.
		/// </summary>
		PhantomColor _noColorInvisible = new PhantomColor(1.0f, 1.0f, 1.0f, 0.0f);

		public VegasHitsWheelBonusMediaController()
		{
		}

		// init asset maps and wheel assets
		public void InitBonusAssetMap(AssetMap newMap)
		{
			// The map must be a VegasHitsAssetMap, or this field becomes null. Call this before
			// InitWheelObjects, which reads textures and mid points from it.
			assetMap_Vegas = newMap as VegasHitsAssetMap;
		}
		public void InitWheelObjects(HydraSmoothRotationWheelMediaController newMoney, HydraSmoothRotationWheelMediaController newBonus)
		{
			// The caller passes the money wheel first and the bonus wheel second. Keep that order,
			// or the wheels will be swapped.
			wheelControllerBonus = newBonus;
			wheelControllerMoney = newMoney;

			// wheel sprites start invisible
			wheelControllerBonus.GetWheelSprite().SetFadeLevel(0);
			wheelControllerMoney.GetWheelSprite().SetFadeLevel(0);

			// could have these loaded in by rect obj
			pSprite_WheelBackground = new PhantomSprite();
			// This background sprite also holds the queued ambient sound and supplies the render
			// transform for the touch-to-spin glow.
			pSprite_WheelBackground.CreateFromPhantomTexture(assetMap_Vegas.pTexture_WheelsBackground);
			pSprite_WheelBackground.SetMidPosition(assetMap_Vegas.cl_VegasHits.GetMidPoint(VegasHitsSlotEnums.COORDS_WheelsBackground));
			pSprite_WheelBackground.SetFadeLevel(0);

			// touchy animation
			pSprite_TouchToSpin = new PhantomSprite();
			pSprite_TouchToSpin.CreateFromAnimatingAEComposition(assetMap_Vegas.aeComp_WheelScreenAnim_StartSpinGlow);
			// Centred in normalised coordinates. Each frame Update replaces its transform with the
			// background's, so it follows the background fade.
			pSprite_TouchToSpin.SetMidPositionXY(0.5f, 0.5f);

			// toppers
			pSprite_MoneyTopper.CreateFromPhantomTexture(assetMap_Vegas.pTexture_MoneyWheelCap);
			pSprite_MoneyTopper.SetMidPosition(assetMap_Vegas.cl_VegasHits.GetMidPoint(VegasHitsSlotEnums.COORDS_MoneyWheelCap));
			pSprite_MoneyTopper.SetFadeLevel(0);

			pSprite_BonusTopper.CreateFromPhantomTexture(assetMap_Vegas.pTexture_BonusWheelCap);
			pSprite_BonusTopper.SetMidPosition(assetMap_Vegas.cl_VegasHits.GetMidPoint(VegasHitsSlotEnums.COORDS_BonusWheelCap));
			pSprite_BonusTopper.SetFadeLevel(0);

			// needles
			pSprite_MoneyNeedle.CreateFromPhantomTexture(assetMap_Vegas.pTexture_WheelIndicator);
			pSprite_MoneyNeedle.SetMidPosition(assetMap_Vegas.cl_VegasHits.GetMidPoint(VegasHitsSlotEnums.COORDS_WheelIndicatorMoney));
			pSprite_MoneyNeedle.SetFadeLevel(0);

			pSprite_BonusNeedle.CreateFromPhantomTexture(assetMap_Vegas.pTexture_WheelIndicator);
			pSprite_BonusNeedle.SetMidPosition(assetMap_Vegas.cl_VegasHits.GetMidPoint(VegasHitsSlotEnums.COORDS_WheelIndicatorBonus));
			pSprite_BonusNeedle.SetFadeLevel(0);
		}

		// make bonus wheel active, which shows it bonus, hides moneyWheel, and all related sprites
		public void SetBonusWheelActive()
		{
			_bBonusWheelActive = true;
		}

		//// make money wheel active, which shows it bonus, hides bonus rounds wheel, and all related sprites
		public void SetMoneyWheelActive()
		{
			_bBonusWheelActive = false;
		}

		//// Stop the "touch to spin" glow animation
		public void StopTouchToSpin(float fTime)
		{
			pSprite_TouchToSpin.QueueStopAnimation(fTime);
		}

		// gray out the idle wheel and light up the active one
		public void SwitchWheels(float fTime)
		{
			// Over 500 ms the active wheel brightens from gray to full colour and the idle one
			// dims to gray. The glow restarts so the player is prompted to spin the newly active
			// wheel.
			if (_bBonusWheelActive)
			{
				wheelControllerBonus.GetWheelSprite().QueueColorShift(fTime, _gray, _noColorVisible, 500);
				wheelControllerMoney.GetWheelSprite().QueueColorShift(fTime, _noColorVisible, _gray, 500);
			}
			else
			{
				wheelControllerBonus.GetWheelSprite().QueueColorShift(fTime, _noColorVisible, _gray, 500);
				wheelControllerMoney.GetWheelSprite().QueueColorShift(fTime, _gray, _noColorVisible, 500);
			}
			pSprite_TouchToSpin.QueueStartAnimation(fTime);
		}


		// rotate wheel etc stuff
		public void Update()
		{
			pSprite_WheelBackground.Update();

			//////////////////////////// stuff for wheel that links to dummy background
			pSprite_TouchToSpin.SetRenderTransform(pSprite_WheelBackground.GetRenderTransform());
			pSprite_TouchToSpin.Update();

			// needle rotations
			wheelControllerMoney.Update();
			// Both wheel controllers must update before their transforms are copied below.
			// Otherwise needles and toppers lag one frame behind the wheel.
			wheelControllerBonus.Update();

			// and put the wheel transforms on the needles and toppers
			RenderTransform t1 = new RenderTransform();
			RenderTransform t2 = new RenderTransform();
			// The transforms are copied so that zeroing rotate does not stop the wheels themselves
			// from spinning.
			wheelControllerMoney.GetWheelSprite().GetRenderTransform().CopyTo(t1);
			wheelControllerBonus.GetWheelSprite().GetRenderTransform().CopyTo(t2);
			// make em not spin
			t1.rotate = 0;
			t2.rotate = 0;
			pSprite_MoneyTopper.SetRenderTransform(t1);
			pSprite_BonusTopper.SetRenderTransform(t2);
			pSprite_MoneyNeedle.SetRenderTransform(t1);
			pSprite_BonusNeedle.SetRenderTransform(t2);

			pSprite_MoneyTopper.Update();
			pSprite_BonusTopper.Update();
			pSprite_MoneyNeedle.Update();
			pSprite_BonusNeedle.Update();
		}

		public void Draw()
		{
			// Sprites are drawn back to front. Each needle and topper is drawn after its wheel so
			// it sits on top, and the bonus wheel group is drawn over the money wheel group.
			pSprite_WheelBackground.Draw();
			pSprite_TouchToSpin.Draw();

			// lower wheel
			wheelControllerMoney.Draw();
			pSprite_MoneyNeedle.Draw();
			pSprite_MoneyTopper.Draw();

			// upper wheel
			wheelControllerBonus.Draw();
			pSprite_BonusNeedle.Draw();
			pSprite_BonusTopper.Draw();
		}

		/**
		* Called to reset our gfx states, usually called after our win presentation has finished
		* or after we have done re-drawing the game gfx after looking at the buybook
		*/
		public void ResetGFX()
		{
			// resetting does nothing
		}


		// fade in background and wheel and play intro animation
		public float PlayIntro(float fTime)
		{
			pSprite_WheelBackground.QueueFade(fTime, 0.0f, 1.0f, 500);
			pSprite_TouchToSpin.QueueStartAnimation(fTime);
			// Both wheels fade in from invisible. The active one ends at full colour and the idle
			// one at gray, which matches the end state of SwitchWheels.
			if (_bBonusWheelActive)
			{
				// Set money wheel back to "normal", but don't activate it yet
				wheelControllerBonus.GetWheelSprite().QueueColorShift(fTime, _noColorInvisible, _noColorVisible, 500);
				wheelControllerMoney.GetWheelSprite().QueueColorShift(fTime, _noColorInvisible, _gray, 500);
			}
			else
			{
				// Set money wheel back to "normal", but don't activate it yet
				wheelControllerBonus.GetWheelSprite().QueueColorShift(fTime, _noColorInvisible, _gray, 500);
				wheelControllerMoney.GetWheelSprite().QueueColorShift(fTime, _noColorInvisible, _noColorVisible, 500);
			}

			// queue some ambient sounds
			pSprite_WheelBackground.QueuePlaySound(fTime + (assetMap_Vegas.pSample_transition_intro1_vox.GetSampleLength() - assetMap_Vegas.pSample_transition_intro1_vox.GetCurrentPosMS()), assetMap_Vegas.pSample_loop1, true);

			// This returns the end of the 500 ms fades so the caller can schedule its next step
			// after them.
			fTime += 500;
			return fTime;
		}

		// fade it all out and do outro animation
		public float PlayOutro(float fTime)
		{
			pSprite_WheelBackground.QueueFade(fTime, 1.0f, 0.0f, 500);
			pSprite_TouchToSpin.QueueStopAnimation(fTime);
			// and the wheels
			if (_bBonusWheelActive)
			{
				wheelControllerBonus.GetWheelSprite().QueueColorShift(fTime, _noColorVisible, _noColorInvisible, 500);
				wheelControllerMoney.GetWheelSprite().QueueColorShift(fTime, _gray, _noColorInvisible, 500);
			}
			else
			{
				wheelControllerBonus.GetWheelSprite().QueueColorShift(fTime, _gray, _noColorInvisible, 500);
				wheelControllerMoney.GetWheelSprite().QueueColorShift(fTime, _noColorVisible, _noColorInvisible, 500);
			}
			// The ambient loop fades out over 250 ms, half the length of the visual fade.
			assetMap_Vegas.pSample_loop1.SetFadeOut(250);
			fTime += 500;

			return fTime;
		}

		// stop the windup sound
		public float PlayPrizeAwardedAnimations(float fTime)
		{
			assetMap_Vegas.pSample_9secondwindup_louder.Stop();

			return fTime;
		}

		// nothing happens here
		public float PlayPayAndLeave(float fTime)
		{
			return 0;
		}

		public void DeInit()
		{
			// does nothing
		}

		// tells us if we should show a second spinning wheel after our first prize is awarded
		public bool ShouldSpinAgain(int iWinningID)
		{
			return false;
		}

		// are we done animating?
		public bool IsDoneAnimating()
		{
			// Only the background and the two wheel sprites are checked. Glow, needle and topper
			// actions do not hold up completion.
			return pSprite_WheelBackground.ActionsComplete() && wheelControllerMoney.GetWheelSprite().ActionsComplete() && wheelControllerBonus.GetWheelSprite().ActionsComplete();
		}
	}//End of class VegasHitsWheelBonusMediaController
} // Name space
