namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
	/// <summary>
	/// The unbranded art of the GPlus Deluxe games ("HydraGPlusDeluxeHDUnbranded.unity3d", or the
	/// "Wide" bundle on the wide stage): the reel frame, the free spins awarded and retrigger
	/// panels with their count font, the tally screen, the anticipation glow on the reel frame,
	/// the bonus landing sounds and the start button with the overlay shown while it is held.
	/// The asset names are this map's own naming, following the other GPlus Deluxe maps.
	/// </summary>
	public class HydraGPlusDeluxeUnbrandedAssetMap : AssetMap, IHydraGPlusDeluxeUncommonSprites
	{
		private const float FADE_DURATION = 250.0f;
		/// <summary>
		/// The layer of the free spins awarded and retrigger compositions that shows the count.
		/// </summary>
		private const int LAYER_Count = 0;

		/// <summary>
		/// Both sprites sit at the middle of the stage and start hidden; the game fades them in and
		/// out around the click to start. The overlay is drawn only while the button shows.
		/// </summary>
		public PhantomSprite pSprite_StartButton;
		public PhantomSprite pSprite_StartButtonOnClickOverlay;

		/// <summary>
		/// One sound per bonus symbol landed so far (0 to 4); later ones repeat the last.
		/// </summary>
		public PhantomSample[] pSamples_BonusTrigger = new PhantomSample[5];
		public PhantomSample pSample_Bell;

		private PhantomSprite pSprite_ReelFrame;
		private PhantomSprite pSprite_ReelFrameAnticipation;
		private PhantomSprite pSprite_FreeSpinsAwarded;
		private PhantomSprite pSprite_Retrigger;
		private PhantomSprite pSprite_NumberFreeSpinsFont;
		private PhantomSprite pSprite_TallyScreen;

		public HydraGPlusDeluxeUnbrandedAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			PhantomPoint pPoint_Center = new PhantomPoint(0.5f, 0.5f);
			pSprite_StartButton = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("StartButtonAECompData"), pPoint_Center, 0f);
			pSprite_StartButtonOnClickOverlay = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("StartButtonOnClick"), pPoint_Center, 0f);

			for (int i = 0; i < pSamples_BonusTrigger.Length; i++)
			{
				pSamples_BonusTrigger[i] = GetPhantomSample("BONUS_TRIGGER_" + (i + 1), true);
			}
			pSample_Bell = GetPhantomSample("Bell", true);

			// The frame and its anticipation glow follow the control sprite (DoControlSpriteDependentUpdates).
			pSprite_ReelFrame = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("ReelFrame"), pPoint_Center, 1f);
			AnimatingAEComposition aeComp_Anticipation = GetAeComposition("ReelFrameAnticipationAECompData");
			aeComp_Anticipation.SetLoopFlag(true, -1);
			pSprite_ReelFrameAnticipation = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Anticipation, pPoint_Center, 0f);

			// The panels are laid out in their compositions; the count font is put in their count layer.
			pSprite_NumberFreeSpinsFont = PhantomSpriteFactory.CreateFontSprite(GetPhantomFont("GPlusDeluxeFonts", "RetriggerFont_"), pPoint_Center, 1f, string.Empty);
			pSprite_FreeSpinsAwarded = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("FreeSpinsAwardedAECompData"), pPoint_Center, 0f);
			pSprite_FreeSpinsAwarded.GetAEComp().ReplaceLayerWithPhantomSprite(LAYER_Count, pSprite_NumberFreeSpinsFont, false);
			pSprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("MoreSpinsAwardedAECompData"), pPoint_Center, 0f);
			pSprite_Retrigger.GetAEComp().ReplaceLayerWithPhantomSprite(LAYER_Count, pSprite_NumberFreeSpinsFont, false);

			pSprite_TallyScreen = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("TallyScreen"), pPoint_Center, 0f);
		}

		/// <summary>
		/// The glow covers the whole reel frame, so a reel's anticipation restarts it; the common
		/// map draws the frame of each reel.
		/// </summary>
		public void StartReelAnticipation(int iReelID, float fTime)
		{
			pSprite_ReelFrameAnticipation.ClearActionsQueue();
			pSprite_ReelFrameAnticipation.QueueFade(fTime, 1f, FADE_DURATION);
			pSprite_ReelFrameAnticipation.QueueStartAnimation(fTime);
		}

		public void StopReelAnticipation(int iReelID, float fTime)
		{
			StopAllAnticipations(fTime);
		}

		public void StopAllAnticipations(float fTime)
		{
			pSprite_ReelFrameAnticipation.QueueFade(fTime, 0f, FADE_DURATION);
			pSprite_ReelFrameAnticipation.QueueStopAnimation(fTime + FADE_DURATION);
		}

		public void PlayBonusHit(int nBonusSymbolsLandedSoFar)
		{
			int iIndex = System.Math.Min(System.Math.Max(nBonusSymbolsLandedSoFar, 0), pSamples_BonusTrigger.Length - 1);
			pSamples_BonusTrigger[iIndex].Play();
		}

		public void PlayBonusTriggered()
		{
			pSample_Bell.Play();
		}

		/// <summary>
		/// Shows the retrigger panel with the count for fDuration and returns the time it has faded
		/// out, which the game waits for.
		/// </summary>
		public float PlayRetrigger(int nRetriggers, float fTime, float fDuration)
		{
			pSprite_NumberFreeSpinsFont.SetText(nRetriggers.ToString());
			pSprite_Retrigger.QueueFade(fTime, 0f, 1f, FADE_DURATION);
			pSprite_Retrigger.QueueStartAnimation(fTime);
			fTime += fDuration;
			pSprite_Retrigger.QueueFade(fTime, 0f, FADE_DURATION);
			fTime += FADE_DURATION;
			pSprite_Retrigger.QueueStopAnimation(fTime);
			return fTime;
		}

		/// <summary>
		/// Shows the awarded panel with the count and the start button; DisableFSAwarded hides them
		/// on the click.
		/// </summary>
		public void PlayFSAwarded(int nFreeSpins, float fTime)
		{
			pSprite_NumberFreeSpinsFont.SetText(nFreeSpins.ToString());
			pSprite_FreeSpinsAwarded.QueueFade(fTime, 0f, 1f, FADE_DURATION);
			pSprite_FreeSpinsAwarded.QueueStartAnimation(fTime);
			pSprite_StartButton.QueueFade(fTime, 0f, 1f, 100f);
			pSprite_StartButton.QueueStartAnimation(fTime);
			pSprite_StartButtonOnClickOverlay.SetFadeLevel(0f);
		}

		public void DisableFSAwarded(float fTime)
		{
			pSprite_FreeSpinsAwarded.QueueFade(fTime, 0f, FADE_DURATION);
			pSprite_FreeSpinsAwarded.QueueStopAnimation(fTime + FADE_DURATION);
			pSprite_StartButton.QueueFade(fTime, 1f, 0f, FADE_DURATION);
			pSprite_StartButton.QueueStopAnimation(fTime);
			pSprite_StartButtonOnClickOverlay.SetFadeLevel(1f);
		}

		/// <summary>
		/// The tally font is the common map's; the screen is placed behind it and both fade in.
		/// </summary>
		public void PlayTallyAward(PhantomSprite pTallyFont, string strWinAmount, float fTime)
		{
			pSprite_TallyScreen.SetMidPosition(pTallyFont.GetMidPosition().Clone());
			pSprite_TallyScreen.QueueFade(fTime, 0f, 1f, FADE_DURATION);
			pTallyFont.SetText(strWinAmount);
			pTallyFont.QueueFade(fTime, 0f, 1f, FADE_DURATION);
		}

		public void DisableTallyAward(PhantomSprite pTallyFont, float fTime)
		{
			pSprite_TallyScreen.QueueFade(fTime, 0f, FADE_DURATION);
			pTallyFont.QueueFade(fTime, 0f, FADE_DURATION);
		}

		public PhantomSprite GetRetrigger()
		{
			return pSprite_Retrigger;
		}

		/// <summary>
		/// The start button is what the player clicks to continue.
		/// </summary>
		public PhantomSprite GetClickToContinue()
		{
			return pSprite_StartButton;
		}

		public PhantomSprite GetFreeSpinsAwarded()
		{
			return pSprite_FreeSpinsAwarded;
		}

		public PhantomSprite GetNumberFreeSpinsFont()
		{
			return pSprite_NumberFreeSpinsFont;
		}

		public PhantomSprite GetReelFrame()
		{
			return pSprite_ReelFrame;
		}

		public PhantomSprite GetTallyScreen()
		{
			return pSprite_TallyScreen;
		}

		/// <summary>
		/// The reel frame and its glow are centred on the control sprite and take its scale.
		/// </summary>
		public void DoControlSpriteDependentUpdates(float xScale, float yScale, float globalScale, PhantomPoint pRelativeMidPoint)
		{
			pSprite_ReelFrame.SetXScale(xScale);
			pSprite_ReelFrame.SetYScale(yScale);
			pSprite_ReelFrame.SetScale(globalScale);
			pSprite_ReelFrame.SetMidPosition(pRelativeMidPoint.Clone());
			pSprite_ReelFrameAnticipation.SetXScale(xScale);
			pSprite_ReelFrameAnticipation.SetYScale(yScale);
			pSprite_ReelFrameAnticipation.SetScale(globalScale);
			pSprite_ReelFrameAnticipation.SetMidPosition(pRelativeMidPoint.Clone());
		}

		public void ResetSpinBasedVariables()
		{
		}

		public void UpdateSymbolOverlayLayer()
		{
		}

		public void RenderSymbolOverlayLayer(PhantomRect pReelsClipRect)
		{
		}

		public void UpdateGameOverlayLayer()
		{
			pSprite_ReelFrameAnticipation.Update();
			pSprite_TallyScreen.Update();
			pSprite_FreeSpinsAwarded.Update();
			pSprite_Retrigger.Update();
			pSprite_NumberFreeSpinsFont.Update();
			pSprite_StartButton.Update();
			pSprite_StartButtonOnClickOverlay.Update();
		}

		public void RenderGameOverlay()
		{
			if (pSprite_ReelFrameAnticipation.GetFadeLevel() > 0f)
			{
				pSprite_ReelFrameAnticipation.Draw();
			}
			if (pSprite_TallyScreen.GetFadeLevel() > 0f)
			{
				pSprite_TallyScreen.Draw();
			}
			if (pSprite_FreeSpinsAwarded.GetFadeLevel() > 0f)
			{
				pSprite_FreeSpinsAwarded.Draw();
			}
			if (pSprite_Retrigger.GetFadeLevel() > 0f)
			{
				pSprite_Retrigger.Draw();
			}
			if (pSprite_StartButton.GetFadeLevel() > 0f)
			{
				pSprite_StartButton.Draw();
				if (pSprite_StartButtonOnClickOverlay.GetFadeLevel() > 0f)
				{
					pSprite_StartButtonOnClickOverlay.Draw();
				}
			}
		}
	}
}
