namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD
{
	/// <summary>
	/// The wheel the spinning bar leads to when it lands on the progressive (an even stop): the
	/// screen dims and the wheel comes in with its eight wedges, the player touches a wedge to place
	/// the progressive on it, then touches the wheel to spin it, and the wheel lands on the wedge that
	/// holds the prize the math model chose (WinningFortunesAssetMap.WheelPrize). The asset map pays
	/// that prize; this class runs the presentation and tells it when the round is over. With
	/// insta-spins the round is over at once.
	/// </summary>
	public class WinningFortunesWheelFeature
	{
		private const float FZERO = 0f;
		private const float FONE = 1f;
		private const float fFADEDURATION = 250f;
		/// <summary>
		/// Fade of the screen dimmer behind the wheel, as the Blade big-win fader uses it.
		/// </summary>
		private const float fDIMMERFADE = 0.75f;
		private const int NUMBER_OF_WEDGES = 8;

		private enum WheelState
		{
			IDLE,
			TRANSITION_IN,
			PICK_WEDGE,
			TOUCH_TO_SPIN,
			SPINNING,
			LANDED
		}

		private WinningFortunesAssetMap pAssetMap;
		private bool bInstaSpinsEnabled;
		private bool bFinished;
		private WheelState eState;
		private int iPickedWedge;
		private int iLandingWedge;

		private PhantomSprite pSprite_Dimmer;
		private HydraPhantomButton[] pButtons_Wedges;
		private HydraPhantomButton pButton_Spin;
		private HydraTimer pTimer_NextStep;

		public WinningFortunesWheelFeature(WinningFortunesAssetMap assetMap, bool bInstaSpinning)
		{
			pAssetMap = assetMap;
			bInstaSpinsEnabled = bInstaSpinning;
			eState = WheelState.IDLE;
			pSprite_Dimmer = new PhantomSprite();
			pTimer_NextStep = new HydraTimer(NextStep);

			PhantomRect[] pRects_Wedges = pAssetMap.GetPickRects();
			pButtons_Wedges = new HydraPhantomButton[NUMBER_OF_WEDGES];
			for (int i = 0; i < NUMBER_OF_WEDGES; i++)
			{
				pButtons_Wedges[i] = new HydraPhantomButton(pRects_Wedges[i], pRects_Wedges[i].Center());
				pButtons_Wedges[i].SetEventID(i);
				pButtons_Wedges[i].buttonEventHandler = OnWedgeTouched;
				pButtons_Wedges[i].SetEnabled(false);
			}

			PhantomRect pRect_Spin = pAssetMap.GetPressToStartRect();
			pButton_Spin = new HydraPhantomButton(pRect_Spin, pRect_Spin.Center());
			pButton_Spin.buttonEventHandler = OnWheelTouched;
			pButton_Spin.SetEnabled(false);

			// The wedge highlights and the progressive placed on a wedge turn with the wheel, on
			// the rotation's attach layers.
			AnimatingAEComposition pAEComp_Wheel = pAssetMap.pSprite_MainWheelRotation.GetAEComp();
			int[] iHighlightLayers = pAssetMap.GetAttachLayers(WinningFortunesSlotEnums.LAYERS_MainWheel_WheelHighlights_ATTACH_WheelHighlight1);
			int[] iProgressiveLayers = pAssetMap.GetAttachLayers(WinningFortunesSlotEnums.LAYERS_MainWheel_WheelHighlights_ATTACH_WheelProg1);
			for (int i = 0; i < NUMBER_OF_WEDGES; i++)
			{
				pAEComp_Wheel.ReplaceLayerWithPhantomSprite(iHighlightLayers[i], pAssetMap.pSprites_WheelHighlights[i], false);
				pAEComp_Wheel.ReplaceLayerWithPhantomSprite(iProgressiveLayers[i], pAssetMap.pSprites_PickProgressiveForWheel[i], false);
			}
		}

		/// <summary>
		/// A one-texture sprite scaled over the whole screen, faded in behind the wheel.
		/// </summary>
		public void SetupDimmerSprite(PhantomTexture pTexture)
		{
			pSprite_Dimmer = new PhantomSprite(pTexture);
			pSprite_Dimmer.SetScale(64f);
			pSprite_Dimmer.SetMidPosition(0.5f, 0.5f);
			pSprite_Dimmer.SetFadeLevel(FZERO);
		}

		public void Start()
		{
			bFinished = false;
			iPickedWedge = -1;
			iLandingWedge = GetLandingWedge();

			if (bInstaSpinsEnabled)
			{
				eState = WheelState.IDLE;
				bFinished = true;
				return;
			}

			float fTime = HydraTime.Time;
			eState = WheelState.TRANSITION_IN;

			pSprite_Dimmer.QueueFade(fTime, pSprite_Dimmer.GetFadeLevel(), fDIMMERFADE, fFADEDURATION);
			pAssetMap.pSprite_TransitionToWheel.SetFadeLevel(FONE);
			pAssetMap.pSprite_TransitionToWheel.QueueStartAnimation(fTime);
			pAssetMap.pSprite_TransitionToWheel.QueuePlaySound(fTime, pAssetMap.pSample_TransitionSparkle);

			float fTransition = pAssetMap.pSprite_TransitionToWheel.GetAEComp().GetAnimationDuration();
			pAssetMap.pSprite_TransitionToWheel.QueueFade(fTime + fTransition, FONE, FZERO, fFADEDURATION);
			pAssetMap.pSprite_MainWheelRotation.QueueFade(fTime + fTransition, FZERO, FONE, fFADEDURATION);
			pAssetMap.pSprite_MainWheelIndicator.QueueFade(fTime + fTransition, FZERO, FONE, fFADEDURATION);
			pAssetMap.pSprite_PressWedgeToPlace.QueueFade(fTime + fTransition, FZERO, FONE, fFADEDURATION);
			pAssetMap.pSprite_PressWedgeToPlace.QueuePlaySound(fTime + fTransition, pAssetMap.pSample_PickingAmbientMusicLoop, true);

			pTimer_NextStep.StartTimer(fTransition + fFADEDURATION, false);
		}

		public void UpdateBonus()
		{
			pTimer_NextStep.Update();

			for (int i = 0; i < NUMBER_OF_WEDGES; i++)
			{
				pButtons_Wedges[i].Update();
			}
			pButton_Spin.Update();
		}

		public bool IsFinished()
		{
			return bFinished;
		}

		/// <summary>
		/// The five progressive meters over the reels, with the highlight of the one the wheel
		/// landed on.
		/// </summary>
		public void UpdateWheelProgressives()
		{
			for (int i = 0; i < pAssetMap.pSprites_Progressives.Length; i++)
			{
				pAssetMap.pSprites_Progressives[i].Update();
				pAssetMap.pSprites_Progressives[i].Draw();
				pAssetMap.pSprites_ProgressiveParticles[i].Update();
				pAssetMap.pSprites_ProgressiveParticles[i].Draw();
			}

			for (int i = 0; i < pAssetMap.pSprites_ProgressiveMeterHighlight.Length; i++)
			{
				pAssetMap.pSprites_ProgressiveMeterHighlight[i].Update();
				pAssetMap.pSprites_ProgressiveMeterHighlight[i].Draw();
			}
		}

		public void UpdateAndDrawTransition()
		{
			if (eState == WheelState.IDLE)
			{
				return;
			}

			pSprite_Dimmer.Update();
			pSprite_Dimmer.Draw();

			pAssetMap.pSprite_MainWheelRotation.Update();
			pAssetMap.pSprite_MainWheelRotation.Draw();
			pAssetMap.pSprite_MainWheelIndicator.Update();
			pAssetMap.pSprite_MainWheelIndicator.Draw();

			for (int i = 0; i < pAssetMap.pSprites_GoldWedgeHighlights.Length; i++)
			{
				pAssetMap.pSprites_GoldWedgeHighlights[i].Update();
				pAssetMap.pSprites_GoldWedgeHighlights[i].Draw();
			}

			pAssetMap.pSprite_PressWedgeToPlace.Update();
			pAssetMap.pSprite_PressWedgeToPlace.Draw();
			pAssetMap.pSprite_MainWheelTouchToSpin.Update();
			pAssetMap.pSprite_MainWheelTouchToSpin.Draw();
			pAssetMap.pSprite_GoodLuck.Update();
			pAssetMap.pSprite_GoodLuck.Draw();

			pAssetMap.pSprite_TransitionToWheel.Update();
			pAssetMap.pSprite_TransitionToWheel.Draw();
		}

		/// <summary>
		/// The wedge whose prize (the wheel's order of the progressive prizes) is the chosen one;
		/// a prize on no wedge lands on the first of the lesser wedges.
		/// </summary>
		private int GetLandingWedge()
		{
			int[] pPrizes = pAssetMap.pArray_ProgressivePrizesInOrderForWheel;

			for (int i = 0; pPrizes != null && i < pPrizes.Length && i < NUMBER_OF_WEDGES; i++)
			{
				if (pPrizes[i] == pAssetMap.WheelPrize)
				{
					return i;
				}
			}

			return 1;
		}

		private void OnWedgeTouched(ButtonEvent e)
		{
			if (eState != WheelState.PICK_WEDGE)
			{
				return;
			}

			float fTime = HydraTime.Time;
			iPickedWedge = e.eventID;
			SetWedgeButtonsEnabled(false);

			pAssetMap.pSample_WedgePickBell.Play();
			pAssetMap.pSprite_PressWedgeToPlace.QueueFade(fTime, FONE, FZERO, fFADEDURATION);
			pAssetMap.pSprites_GoldWedgeHighlights[0].SetMidPosition(pAssetMap.GetPickRects()[iPickedWedge].Center());
			pAssetMap.pSprites_GoldWedgeHighlights[0].QueueFade(fTime, FZERO, FONE, fFADEDURATION);
			pAssetMap.pSprites_PickProgressiveForWheel[iPickedWedge].QueueFade(fTime, FZERO, FONE, fFADEDURATION);
			pAssetMap.pSprites_PickProgressiveForWheel[iPickedWedge].QueuePlaySound(fTime, pAssetMap.pSample_IconMovesToWedge);

			pAssetMap.pSprite_MainWheelTouchToSpin.QueueFade(fTime + fFADEDURATION, FZERO, FONE, fFADEDURATION);
			pAssetMap.pSprite_MainWheelTouchToSpin.QueueStartAnimation(fTime + fFADEDURATION);

			eState = WheelState.TOUCH_TO_SPIN;
			pButton_Spin.SetEnabled(true);
		}

		private void OnWheelTouched(ButtonEvent e)
		{
			if (eState != WheelState.TOUCH_TO_SPIN)
			{
				return;
			}

			float fTime = HydraTime.Time;
			pButton_Spin.SetEnabled(false);

			pAssetMap.pSprite_MainWheelTouchToSpin.QueueFade(fTime, FONE, FZERO, fFADEDURATION);
			pAssetMap.pSprites_GoldWedgeHighlights[0].QueueFade(fTime, FONE, FZERO, fFADEDURATION);
			pAssetMap.pSprite_GoodLuck.QueueFade(fTime, FZERO, FONE, fFADEDURATION);
			pAssetMap.pSprite_MainWheelRotation.QueueStartAnimation(fTime);
			pAssetMap.pSprite_MainWheelRotation.QueuePlaySound(fTime, pAssetMap.pSample_ProgressiveWheelWhoosh);

			eState = WheelState.SPINNING;
			pTimer_NextStep.StartTimer(pAssetMap.pSprite_MainWheelRotation.GetAEComp().GetAnimationDuration() + fFADEDURATION, false);
		}

		/// <summary>
		/// The timed steps: the wheel is in (the player may touch a wedge), the wheel has stopped
		/// (the landed wedge lights up), the award has played out (the wheel goes and the round is
		/// over).
		/// </summary>
		private void NextStep()
		{
			float fTime = HydraTime.Time;

			switch (eState)
			{
				case WheelState.TRANSITION_IN:
					eState = WheelState.PICK_WEDGE;
					SetWedgeButtonsEnabled(true);
					break;

				case WheelState.SPINNING:
					eState = WheelState.LANDED;
					pAssetMap.pSprite_GoodLuck.QueueFade(fTime, FONE, FZERO, fFADEDURATION);
					pAssetMap.pSprites_WheelHighlights[iLandingWedge].QueueFade(fTime, FZERO, FONE, fFADEDURATION);
					pAssetMap.pSprites_ProgressiveMeterHighlight[iLandingWedge].QueueFade(fTime, FZERO, FONE, fFADEDURATION);
					pAssetMap.pSample_WheelLandsOnAwardHighShelf.Play();
					pTimer_NextStep.StartTimer(pAssetMap.pSample_WheelLandsOnAwardHighShelf.GetSampleLength() + fFADEDURATION, false);
					break;

				case WheelState.LANDED:
					eState = WheelState.IDLE;
					pAssetMap.pSample_PickingAmbientMusicLoop.Stop();
					pSprite_Dimmer.SetFadeLevel(FZERO);
					pAssetMap.pSprite_MainWheelRotation.SetFadeLevel(FZERO);
					pAssetMap.pSprite_MainWheelIndicator.SetFadeLevel(FZERO);
					pAssetMap.pSprites_WheelHighlights[iLandingWedge].SetFadeLevel(FZERO);
					pAssetMap.pSprites_ProgressiveMeterHighlight[iLandingWedge].SetFadeLevel(FZERO);
					if (iPickedWedge >= 0)
					{
						pAssetMap.pSprites_PickProgressiveForWheel[iPickedWedge].SetFadeLevel(FZERO);
					}
					bFinished = true;
					break;
			}
		}

		private void SetWedgeButtonsEnabled(bool bEnabled)
		{
			for (int i = 0; i < NUMBER_OF_WEDGES; i++)
			{
				pButtons_Wedges[i].SetEnabled(bEnabled);
			}
		}
	}
}
