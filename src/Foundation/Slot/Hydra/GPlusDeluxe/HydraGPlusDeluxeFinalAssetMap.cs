namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
	/// <summary>
	/// The art and sounds common to the final GPlus Deluxe games ("HydraGPlusDeluxeHDCommon.unity3d",
	/// or the "Wide" bundle on the wide stage): reel layout, big win celebration and music. pCoords
	/// is indexed by the COORDS_ ids of HydraGPlusDeluxeFinalSlotEnums. It also owns the sprites
	/// common to these games: the reel anticipation frames, the retrigger banner and the tally font.
	/// </summary>
	public class HydraGPlusDeluxeFinalAssetMap : AssetMap, IHydraGPlusDeluxeCommonSprites
	{
		private const int NUM_REELS = 5;
		private const float FADE_DURATION = 250.0f;

		public CoordLoader pCoords;

		public PhantomFont pFont_Tally;

		public PhantomParticleSystem pParticle_Sparkles;
		public PhantomParticleSystem pParticle_Coins;
		public PhantomParticleSystem pParticle_Gems;
		public PhantomParticleSystem pParticle_Fireworks;
		public PhantomParticleSystem pParticle_TitleGlow;

		public AnimatingAEComposition ae_BigWinLayout;
		public AnimatingAEComposition ae_BigWinDescriptiveText;
		public AnimatingAEComposition ae_BigWinMeterMovement;
		public AnimatingAEComposition ae_BigWinTextMovement;
		public AnimatingAEComposition ae_BigWinSearchLights;
		/// <summary>
		/// Indexed by celebration level (HydraSlotSharedEnums.CELEBRATION_); slot 0 is unused.
		/// </summary>
		public AnimatingAEComposition[] ae_BigWinMeterLights = new AnimatingAEComposition[HydraSlotSharedEnums.CELEBRATION_COUNT];
		/// <summary>
		/// Indexed by side (HydraSlotSharedEnums.CONTROL_), then by celebration level.
		/// </summary>
		public AnimatingAEComposition[][] ae_BigWinChasingLights = new AnimatingAEComposition[HydraSlotSharedEnums.CONTROL_COUNT][];

		/// <summary>
		/// Indexed by celebration level; slot 0 is unused.
		/// </summary>
		public PhantomTexture[] pTextures_BigWinText = new PhantomTexture[HydraSlotSharedEnums.CELEBRATION_COUNT];
		/// <summary>
		/// Indexed by the EXCLAMATION_ ids of HydraGPlusDeluxeFinalSlotEnums.
		/// </summary>
		public PhantomTexture[] pTexture_DescriptiveText = new PhantomTexture[HydraGPlusDeluxeFinalSlotEnums.EXCLAMATION_COUNT];

		public PhantomSample pSample_BigWin;
		public PhantomSample pSample_SuperWin;
		public PhantomSample pSample_MegaWin;
		public PhantomSample pSample_BigWinStinger;
		public PhantomSample pSample_SuperWinStinger;
		public PhantomSample pSample_MegaWinStinger;
		public PhantomSample pSample_Fireworks;
		public PhantomSample pSample_StartButton;
		public PhantomSample pSample_AnticipationTwo;
		/// <summary>
		/// Index is the celebration's bangup tier - 1 (tiers 1 to 16); stinger 0 stays null.
		/// </summary>
		public PhantomSample[] pSamples_Bangup = new PhantomSample[16];
		public PhantomSample[] pSamples_Stinger = new PhantomSample[16];
		/// <summary>
		/// Indexed by the EXCLAMATION_ ids of HydraGPlusDeluxeFinalSlotEnums.
		/// </summary>
		public PhantomSample[] pSamples_Exclamations = new PhantomSample[HydraGPlusDeluxeFinalSlotEnums.EXCLAMATION_COUNT];
		/// <summary>
		/// One track per index the storyboard randomizer returns (0 to 8).
		/// </summary>
		public PhantomSample[] pSamples_StoryboardMusic = new PhantomSample[9];

		/// <summary>
		/// One anticipation frame per reel, each its own clone so reels anticipate separately.
		/// </summary>
		private PhantomSprite[] pSprites_ReelAnticipation;
		private PhantomSprite pSprite_Retrigger;
		private PhantomSprite pSprite_TallyFont;

		private static readonly string[] EXCLAMATIONS = { "Amazing", "Awesome", "Excellent", "Fantastic", "Impossible", "Inconceivable", "Incredible", "Magnificent", "Outstanding", "Terrific", "Unbelievable" };
		private static readonly string[] LEVELS = { null, "Big", "Super", "Mega" };

		public HydraGPlusDeluxeFinalAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			pCoords = GetCoordLoader("GPlusDeluxeCommonCoords");

			pFont_Tally = GetPhantomFont("GPlusDeluxeFonts", "TallyFont_");

			pParticle_Sparkles = GetParticleSystem("1Sparkles");
			pParticle_Coins = GetParticleSystem("2Coins");
			pParticle_Gems = GetParticleSystem("3Gems");
			pParticle_Fireworks = GetParticleSystem("Unity_GPlus_Fireworks");
			pParticle_TitleGlow = GetParticleSystem("TitleGlow");

			ae_BigWinLayout = GetAeComposition("BigWinLayoutAECompData");
			ae_BigWinDescriptiveText = GetAeComposition("DescriptiveTextAECompData");
			ae_BigWinMeterMovement = GetAeComposition("BigWinMeterMovementAECompData");
			ae_BigWinTextMovement = GetAeComposition("BigWinTextMovementAECompData");
			ae_BigWinSearchLights = GetAeComposition("SearchLightsAnimAECompData");
			for (int side = 0; side < HydraSlotSharedEnums.CONTROL_COUNT; side++)
			{
				ae_BigWinChasingLights[side] = new AnimatingAEComposition[HydraSlotSharedEnums.CELEBRATION_COUNT];
			}
			for (int level = HydraSlotSharedEnums.CELEBRATION_Big; level < HydraSlotSharedEnums.CELEBRATION_COUNT; level++)
			{
				ae_BigWinMeterLights[level] = GetAeComposition(LEVELS[level] + "WinMeterLightsAECompData");
				ae_BigWinChasingLights[HydraSlotSharedEnums.CONTROL_Left][level] = GetAeComposition(LEVELS[level] + "ChasingLightsAECompDataLeft");
				ae_BigWinChasingLights[HydraSlotSharedEnums.CONTROL_Right][level] = GetAeComposition(LEVELS[level] + "ChasingLightsAECompDataRight");
				pTextures_BigWinText[level] = GetPhantomTextureFromJSON(LEVELS[level] + "WinText");
			}
			for (int i = 0; i < HydraGPlusDeluxeFinalSlotEnums.EXCLAMATION_COUNT; i++)
			{
				pTexture_DescriptiveText[i] = GetPhantomTextureFromJSON(EXCLAMATIONS[i] + "Text");
				pSamples_Exclamations[i] = GetPhantomSample("en_US_" + EXCLAMATIONS[i], true);
			}

			for (int i = 0; i < pSamples_Bangup.Length; i++)
			{
				pSamples_Bangup[i] = GetPhantomSample("Bangup" + (i + 1), true);
				if (i > 0)
				{
					pSamples_Stinger[i] = GetPhantomSample("Stinger" + (i + 1), true);
				}
			}
			for (int i = 0; i < pSamples_StoryboardMusic.Length; i++)
			{
				pSamples_StoryboardMusic[i] = GetPhantomSample("reelspin" + (i + 1), true);
			}
			pSample_BigWin = GetPhantomSample("BigWin", true);
			pSample_SuperWin = GetPhantomSample("SuperWin", true);
			pSample_MegaWin = GetPhantomSample("MegaWin", true);
			pSample_BigWinStinger = GetPhantomSample("BigWinStinger", true);
			pSample_SuperWinStinger = GetPhantomSample("SuperWinStinger", true);
			pSample_MegaWinStinger = GetPhantomSample("MegaWinStinger", true);
			pSample_Fireworks = GetPhantomSample("FireworksSequence", true);
			pSample_StartButton = GetPhantomSample("StartButton", true);
			pSample_AnticipationTwo = GetPhantomSample("AnticipationTwo", true);

			InitCommonSprites();
		}

		private void InitCommonSprites()
		{
			AnimatingAEComposition aeComp_Anticipation = GetAeComposition("ReelAnticipationAECompData");
			aeComp_Anticipation.SetLoopFlag(true, -1);
			pSprites_ReelAnticipation = new PhantomSprite[NUM_REELS];
			for (int i = 0; i < NUM_REELS; i++)
			{
				pSprites_ReelAnticipation[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Anticipation.Clone(), GetRectForReel(i).Center(), 0f);
			}

			pSprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("RetriggerAECompData"), GetRectForReelFrame().Center(), 0f);

			PhantomRect pRect_Tally = pCoords.GetRect(HydraGPlusDeluxeFinalSlotEnums.COORDS_BigWinMeterFontRect);
			pSprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(pFont_Tally, pRect_Tally.Center(), 1f, string.Empty, pRect_Tally.w);
			pSprite_TallyFont.SetFadeLevel(0f);
		}

		/// <summary>
		/// The rect of one reel (0 to 4) on the full-size reel frame.
		/// </summary>
		public PhantomRect GetRectForReel(int iReelID)
		{
			return pCoords.GetRect(HydraGPlusDeluxeFinalSlotEnums.COORDS_Reel1 + iReelID);
		}

		/// <summary>
		/// The box from the top-left of the first reel to the bottom-right of the last.
		/// </summary>
		public PhantomRect GetRectForAllReels()
		{
			PhantomRect first = GetRectForReel(0);
			PhantomRect last = GetRectForReel(HydraGPlusDeluxeFinalSlotEnums.COORDS_Reel5 - HydraGPlusDeluxeFinalSlotEnums.COORDS_Reel1);
			return new PhantomRect(first.x, first.y, (last.x + last.w) - first.x, (last.y + last.h) - first.y);
		}

		/// <summary>
		/// The point the reels scale toward when they shrink: the bottom middle of the reel frame.
		/// </summary>
		public PhantomPoint GetMinimumReelFramePosition()
		{
			PhantomRect frame = pCoords.GetRect(HydraGPlusDeluxeFinalSlotEnums.COORDS_ReelFrame);
			return new PhantomPoint(frame.x + frame.w / 2f, frame.y + frame.h);
		}

		public PhantomRect GetRectForReelFrame()
		{
			return pCoords.GetRect(HydraGPlusDeluxeFinalSlotEnums.COORDS_ReelFrame);
		}

		public PhantomSprite GetTallyFontSprite()
		{
			return pSprite_TallyFont;
		}

		public void StartReelAnticipation(int iReelID, float fTime)
		{
			if (iReelID < 0 || iReelID >= NUM_REELS)
			{
				return;
			}
			pSprites_ReelAnticipation[iReelID].QueueFade(fTime, 0f, 1f, FADE_DURATION);
			pSprites_ReelAnticipation[iReelID].QueueStartAnimation(fTime);
			pSample_AnticipationTwo.Play();
		}

		public void StopReelAnticipation(int iReelID, float fTime)
		{
			if (iReelID < 0 || iReelID >= NUM_REELS)
			{
				return;
			}
			pSprites_ReelAnticipation[iReelID].QueueFade(fTime, 0f, FADE_DURATION);
			pSprites_ReelAnticipation[iReelID].QueueStopAnimation(fTime + FADE_DURATION);
		}

		public void StopAllAnticipations(float fTime)
		{
			for (int i = 0; i < NUM_REELS; i++)
			{
				StopReelAnticipation(i, fTime);
			}
			pSample_AnticipationTwo.Stop();
		}

		/// <summary>
		/// Shows the retrigger banner over the reel frame and plays it once.
		/// </summary>
		public void PlayRetrigger(float fTime)
		{
			pSprite_Retrigger.QueueFade(fTime, 0f, 1f, FADE_DURATION);
			pSprite_Retrigger.QueueStartAnimation(fTime);
			pSprite_Retrigger.QueueFade(fTime + pSprite_Retrigger.GetAEComp().GetAssetDuration(), 0f, FADE_DURATION);
		}

		/// <summary>
		/// The common sprites sit on the reel frame, so they follow the control sprite's scale.
		/// </summary>
		public void DoControlSpriteDependentUpdates(float xScale, float yScale, float globalScale, PhantomPoint pRelativeMidPoint)
		{
			for (int i = 0; i < NUM_REELS; i++)
			{
				pSprites_ReelAnticipation[i].SetXScale(xScale);
				pSprites_ReelAnticipation[i].SetYScale(yScale);
				pSprites_ReelAnticipation[i].SetScale(globalScale);
			}
			pSprite_Retrigger.SetXScale(xScale);
			pSprite_Retrigger.SetYScale(yScale);
			pSprite_Retrigger.SetScale(globalScale);
		}

		public void ResetSpinBasedVariables()
		{
		}

		public void UpdateSymbolOverlayLayer()
		{
			for (int i = 0; i < NUM_REELS; i++)
			{
				pSprites_ReelAnticipation[i].Update();
			}
		}

		public void RenderSymbolOverlayLayer(PhantomRect pReelsClipRect)
		{
			for (int i = 0; i < NUM_REELS; i++)
			{
				if (pSprites_ReelAnticipation[i].GetFadeLevel() > 0f)
				{
					pSprites_ReelAnticipation[i].Draw();
				}
			}
		}

		public void UpdateGameOverlayLayer()
		{
			pSprite_Retrigger.Update();
			pSprite_TallyFont.Update();
		}

		public void RenderGameOverlay()
		{
			if (pSprite_Retrigger.GetFadeLevel() > 0f)
			{
				pSprite_Retrigger.Draw();
			}
			if (pSprite_TallyFont.GetFadeLevel() > 0f)
			{
				pSprite_TallyFont.Draw();
			}
		}
	}
}
