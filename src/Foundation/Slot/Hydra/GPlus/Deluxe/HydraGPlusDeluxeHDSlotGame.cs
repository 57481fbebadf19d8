/// <summary>
/// Hydra GPlus deluxe slot game.
/// </summary>
using System.Collections.Generic;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
/// <summary>
/// Deluxe free-spin slot game. Free spins use reel set 1 and the base game reel set 0; transitions
/// animate the shared reel scaling sprite and step through m_eHydraGPlusDeluxeSubGameState.
/// </summary>
public abstract class HydraGPlusDeluxeHDSlotGame : HydraGPlusSlotGame
{
	/// <summary>
	/// The Theme specific asset map. The game inherites the graphics of this common asset map.
	/// </summary>
	protected HydraGPlusDeluxeAssetMap assetMap_GPlusDeluxe;
	
	/// <summary>
	/// The Theme specific asset map. The game inherites the brand specific graphics of this common asset map.
	/// </summary>
	protected HydraGPlusDeluxeBrandAssetMap assetMap_GPlusDeluxeBrand;
	
	/// <summary>
	/// The Theme specific HD asset map. The game inherites the HD graphics of this common asset map.
	/// </summary>
	protected HydraGPlusDeluxeHDAssetMap assetMap_GPlusDeluxeHD;
	
	/// <summary>
	/// The Theme specific asset map. The game inherites the sounds of this common asset map.
	/// </summary>
	protected HydraGPlusDeluxeSoundAssetMap assetMap_GPlusDeluxeSounds;

	// <summary>
	/// The Theme specific asset map. The game inherites the brand specific sounds of this common asset map.
	/// </summary>
	protected HydraGPlusDeluxeBrandSoundHDAssetMap assetMap_GPlusDeluxeBrandSoundsHD; 
	
	/// <summary>
	/// Dummy sprites serve as timers: a queued dummy action marks when a timed sequence ends, and
	/// ActionsComplete is polled in the update states.
	/// </summary>
	protected PhantomSprite pSprite_ClickToContinueDummy = new PhantomSprite();
	protected PhantomSprite pControlSprite_ReelScaling = new PhantomSprite();
	protected PhantomSprite pSprite_GPlusDeluxeDummyTimer = new PhantomSprite();

	/// <summary>
	/// Indicates whether using Branded (normal) Assets or generic Unbranded Assets.
	/// Note that this HAS to be set to either true or false even when the game is unbranded
	/// </summary>
	public static bool CONFIG_UsingBrandedGraphics = true;
	
	/// <summary>
	/// Sub-state of the free spin steps: 0 intro, 1 waiting for click, 2 swapping reels, 3 waiting
	/// for the swap animation, 4 finishing. The trans out uses only 3 and 0.
	/// </summary>
	protected int m_eHydraGPlusDeluxeSubGameState;
	
	protected HydraGPlusDeluxeMediaController pGPDMediaController;
	
	/// <summary>
	/// Both values are fractions of screen height, set in InitPreAssetVariables from pixel values
	/// measured at 720 high.
	/// </summary>
	private float fTransitionScaleMinYPosition;
	private float fTransitionTallyOffset;
	
	protected HydraGPlusDeluxeHDSlotGame() : base()
	{
	}
	
	/// <summary>
	/// Initializes the pre asset variables.
	/// </summary>
	public override void InitPreAssetVariables()
	{
		base.InitPreAssetVariables();
		// 330.35 / 720 is about 0.459, the y the reels move to when scaled down; 12 / 720 is about
		// 0.0167 for the tally offset.
		SetTransitionMinScaleYPosition(330.35f, 720.0f);
		SetTransitionTallyYOffset(12.0f, 720.0f);
		iNumberOfReels = 5;
	}
	
	/// <summary>
	/// Builds the asset maps.
	/// </summary>
	/// <param name="pLoadedBundles">All the initialized and loaded asset bundles.</param>
	/// <param name="stageWidth">Width of the stage.</param>
	/// <param name="stageHeight">Height of the stage.</param>
	public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
	{
		base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
		// Mobile modes load the mobile and brand graphic maps; HD loads only the HD map and brand
		// sounds, so the other maps stay null in their mode.
		switch(HydraReelSlotGame.CONFIG_GraphicsMode)
		{
		case HydraReelSlotGame.GraphicsMode.MobileLow:
		case HydraReelSlotGame.GraphicsMode.MobileHigh:
			assetMap_GPlusDeluxe = new HydraGPlusDeluxeAssetMap(pLoadedBundles["HydraGPlusDeluxe.unity3d"], stageWidth, stageHeight);
			assetMap_GPlusDeluxeBrand = new HydraGPlusDeluxeBrandAssetMap(
				HydraGPlusDeluxeSlotGame.CONFIG_UsingBrandedGraphics ? pLoadedBundles["HydraGPlusDeluxeBranded.unity3d"] : pLoadedBundles["HydraGPlusDeluxeUnbranded.unity3d"],
				false);
			break;
		case HydraReelSlotGame.GraphicsMode.HD:
			assetMap_GPlusDeluxeHD = new HydraGPlusDeluxeHDAssetMap(pLoadedBundles["HydraGPlusDeluxeHD.unity3d"], stageWidth, stageHeight);
			assetMap_GPlusDeluxeBrandSoundsHD = new HydraGPlusDeluxeBrandSoundHDAssetMap(
				HydraGPlusDeluxeSlotGame.CONFIG_UsingBrandedGraphics ? pLoadedBundles["HydraGplusDeluxeBrandedHD.unity3d"] : pLoadedBundles["ERROR"], true);
			break;
		}
		// The sound map is loaded in every graphics mode.
		assetMap_GPlusDeluxeSounds = new HydraGPlusDeluxeSoundAssetMap(pLoadedBundles["HydraGPlusDeluxeSounds.unity3d"], stageWidth, stageHeight);
	}
	
	/// <summary>
	/// Creates the media controllers.
	/// </summary>
	protected override void CreateMediaControllers()
	{
		base.CreateMediaControllers();
		
		// The media controller is built from the HD maps, so it relies on the HD branch of
		// InitAssetBundles having run.
		pGPDMediaController = new HDHydraGPlusDeluxeMediaController(iNumberOfReels, assetMap_GPlusDeluxeBrandSoundsHD);
		pGPDMediaController.GPDAssetMap = assetMap_GPlusDeluxeHD;
		pGPDMediaController.AnticipationXScale = 1.0f;
		pGPDMediaController.AnticipationYScale = 1.0f;
		pGPDMediaController.GPDSoundAssetMap = assetMap_GPlusDeluxeSounds;
		pGPDMediaController.AttachHydraBaseAssetMap(assetMap_HydraBase);
		
		pList_MediaControllers.Add(pGPDMediaController);
	}
	
	/// <summary>
	/// Sets the rectangles for the media controller. Initializes the media controller.
	/// </summary>
	protected override void Init()
	{
		// Reel rects go to the media controller before base.Init runs.
		for (int i = 0; i < iNumberOfReels; i++)
		{
			pGPDMediaController.SetRectForReel(i, GetRectForReel(GetAppropriateReelSet(), i));
		}
		
		base.Init();
	}
	
	/// <summary>
	/// Inits the phantom sprites. Extends the payline renderer.
	/// </summary>
	public override void InitPhantomSprites()
	{
		base.InitPhantomSprites();
		
		pSprites_FullReelAnticipation = new PhantomSprite[iNumberOfReels];
		
		// The scale sprite starts centred on the reel frame, and that position becomes each
		// renderer's UnscaledOrigin when set below.
		pControlSprite_ReelScaling.SetMidPosition(pGPDMediaController.ReelFrameRect.Center());
		
		foreach (HydraReelSet reelSet in pListReelSets)
		{
			HydraGPlusDeluxePaylineRenderer renderer = reelSet.GetPaylineRenderer() as HydraGPlusDeluxePaylineRenderer;
			if (renderer != null)
			{
				renderer.SetScaleSprite(pControlSprite_ReelScaling);
			}
		}
	}
	
	/// <summary>
	/// Adds the slot event listeners.
	/// </summary>
	public override void AddSlotEventListeners()
	{
		base.AddSlotEventListeners();
		
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, PaychartSound);
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, PaychartSound);
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, PaychartSound);
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, PaychartSound);
	}

	/// <summary>
	/// Paychart sound.
	/// </summary>
	/// <param name="e">E.</param>
	private void PaychartSound(SlotEvent e)
	{
		switch (e.eventType)
		{
		case SlotEventTypes.SHOW_PAYCHARTS:
			assetMap_HydraBase.pSample_help.Play();
			break;
		case SlotEventTypes.CLOSE_PAYCHARTS:
			// Index 1 of these sample arrays is used for the paychart sounds.
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
			break;
		case SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL:
			assetMap_HydraBase.pSample_helpNext[1].Play();
			break;
		case SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL:
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
			break;
		}
	}
	
	/// <summary>
	/// Gets the new instance of the deluxe payline renderer.
	/// </summary>
	/// <returns>The payline renderer.</returns>
	protected override HydraPaylineRenderer GetPaylineRenderer()
	{
		return pGPDMediaController.CreatePaylineRenderer(this.pControlSprite_ReelScaling);
	}

	/// <summary>
	/// Inits the paycharts.
	/// </summary>
	public override void InitPaycharts()
	{
		m_pPaychartObject = new HydraPaychart();
		pGPDMediaController.InitPaycharts(m_pPaychartObject);
	}
	
	/// <summary>
	/// Inits the celebration coords.
	/// </summary>
	protected override void InitCelebrationCoords()
	{
	}
	
	/// <summary>
	/// Initializes the celebrations with the appropriate width and height.
	/// </summary>
	public override void InitCelebrations()
	{
		base.InitCelebrations();

		pSlotCelebrationManager = pGPDMediaController.InitCelebrations(
			CONFIG_UsingInGameDashboard,
			pControlSprite_ReelScaling, ShowAsCash);
	}

	/// <summary>
	/// Sets the rects for the reels. This should be called after AssetMaps have been loaded.
	/// </summary>
	public override void InitPostAssetVariables()
	{
		base.InitPostAssetVariables();
		
		int i;
		PhantomRect reelSetRect = GetRectForAllReels(GetAppropriateReelSet());
		for (i = 0; i < pListReelSets.Size(); i++)
		{
			// Reels scale toward the bottom centre of the reel area during normal play.
			pListReelSets.At(i).SetMinimumScalePositionForAllReels(new PhantomPoint(reelSetRect.x + reelSetRect.w / 2, reelSetRect.y + reelSetRect.h));
			
			if (HydraReelSlotGame.CONFIG_UsingInGameDashboard)
			{
				pGPDMediaController.InitDashboardMessage(pListReelSets.At(i));
			}
		}
	}
	
	/// <summary>
	/// Sets the offset of the free spin counter.
	/// </summary>
	public override void InitFreeSpinsTriggered()
	{
		base.InitFreeSpinsTriggered();
		
		SetFreeSpinWinOffset();
	}
	
	/// <summary>
	/// Waits for the free spin AEE sequence to finish.
	/// </summary>
	protected override void UpdateFSTransIn()
	{
		// The trans in lasts until the scale sprite's queued actions finish.
		if (pControlSprite_ReelScaling.ActionsComplete())
		{
			CheckPayoutStatus();
		}
	}

	protected virtual void PlayFSIntroLoop(float fTime){}
	protected virtual void StopFSIntroLoop(float fTime){}

	/// <summary>
	/// Sets up the click to continue on free spins.
	/// </summary>
	protected override void InitFSClickToContinue()
	{
		float fTime = (float)PhantomUtil.PhantomGetTimeMS();
		
		PhantomRect reelSetRect = GetRectForAllReels(GetAppropriateReelSet());
		for (int i = 0; i < pListReelSets.Size(); i++)
		{
			// During the intro the scaling anchor sits three quarters down the reel area rather
			// than at the bottom.
			pListReelSets.At(i).SetMinimumScalePositionForAllReels(new PhantomPoint(reelSetRect.x + (reelSetRect.w / 2), reelSetRect.y + (reelSetRect.h * 3 / 4)));
		}
		
		base.InitFSClickToContinue();
		
		PlayFSIntroLoop(fTime);
		m_eHydraGPlusDeluxeSubGameState = 0;
	}
	
	/// <summary>
	/// Windows the click to continue on free spins.
	/// </summary>
	protected override void UpdateFSClickToContinue()
	{
		// Nothing advances until the click-to-continue dummy timer has run out.
		if (pSprite_ClickToContinueDummy.ActionsComplete())
		{
			if (m_eHydraGPlusDeluxeSubGameState == 0)
			{
				DoClickToStartInitial();
				m_eHydraGPlusDeluxeSubGameState = 1;
			}
			else if (m_eHydraGPlusDeluxeSubGameState == 1)
			{
				// Insta spins skip the wait for a click.
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					DoClickToStartMouseButtonUp();
					m_eHydraGPlusDeluxeSubGameState = 2;
				}
			}
			else if (m_eHydraGPlusDeluxeSubGameState == 2)
			{
				DoClickToStartClicked();
			}
			else if (m_eHydraGPlusDeluxeSubGameState == 3)
			{
				SwitchSymbolsAndFinish();
			}
			else if (m_eHydraGPlusDeluxeSubGameState == 4)
			{
				PhantomRect reelSetRect = GetRectForAllReels(GetAppropriateReelSet());
				for (int i = 0; i < pListReelSets.Size(); i++)
				{
					// Restores the bottom-centre anchor set in InitPostAssetVariables before
					// leaving the intro.
					pListReelSets.At(i).SetMinimumScalePositionForAllReels(new PhantomPoint(reelSetRect.x + (reelSetRect.w / 2), reelSetRect.y + reelSetRect.h));
				}
				
				m_eHydraGPlusDeluxeSubGameState = 0;
				
				CheckPayoutStatus();
			}
		}
	}
	
	/// <summary>
	/// Set's the counter back to the free spin count.
	/// </summary>
	protected override void InitFSRetrigger()
	{
		base.InitFSRetrigger();
		
		float fTime = (float)PhantomUtil.PhantomGetTimeMS();
		
		if (!bInstaSpinsEnabled)
		{
			// DoRetrigger returns how long its animation lasts; the timer waits for it.
			fTime += pGPDMediaController.DoRetrigger(fTime, GetNumberOfRetriggerSpinsAwarded());
		}
		
		pSprite_DummyTimer.QueueDummyAction(fTime, 1.0f);
	}
	
	/// <summary>
	/// Waits till the AEE sequence is done.
	/// </summary>
	protected override void UpdateFSRetrigger()
	{
		if (pSprite_DummyTimer.ActionsComplete())
		{
			CheckPayoutStatus();
		}
	}
	
	/// <summary>
	/// Does free spins.
	/// </summary>
	protected virtual void DoClickToStartInitial()
	{
		float fTime = (float)PhantomUtil.PhantomGetTimeMS();
		float fScaleDuration = 350.0f;
		
		// With insta spins no dummy action is queued, so ActionsComplete holds at once and the
		// state machine moves on next frame.
		if (!bInstaSpinsEnabled)
		{
			pGPDMediaController.DoClickToStartInitial(fTime, m_iNumberOfFreeSpins);
		}
		
		if (!bInstaSpinsEnabled)
		{
			// Shrinks the reels to 0.54 over 350 ms, then the dummy timer marks the end.
			ScaleDownReels(fTime, fScaleDuration);
			fTime += fScaleDuration;
			
			pSprite_ClickToContinueDummy.QueueDummyAction(fTime, 1.0f);
		}
	}
	
	/// <summary>
	/// Does the free spins activated.
	/// </summary>
	protected virtual void DoClickToStartMouseButtonUp()
	{
		float fTime = (float)PhantomUtil.PhantomGetTimeMS();
		
		if (!bInstaSpinsEnabled)
		{
			assetMap_GPlusDeluxeSounds.pSample_StartButton.Play();
			pGPDMediaController.DoClickToStartMouseButtonUp(fTime);
		}
		
		if (!bInstaSpinsEnabled)
		{
			StopFSIntroLoop(fTime);
			// Squeezes the x scale to 0 over 500 ms, so the reel sets can be swapped while flat.
			pControlSprite_ReelScaling.QueueXScale(fTime, 1.0f, 0.0f, 500.0f);
			fTime += 500.0f;
			pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTime, 1.0f);
		}
	}

	/// <summary>
	/// While waiting to start, also waits to switch symbols.
	/// </summary>
	protected virtual void DoClickToStartClicked()
	{
		float fTime = (float)PhantomUtil.PhantomGetTimeMS();
		float fScaleDuration = 350.0f;
		
		if (pSprite_GPlusDeluxeDummyTimer.ActionsComplete())
		{
			if(pSlotCelebrationManager != null)
			{
				if(!bInstaSpinsEnabled)
				{
					pSlotCelebrationManager.StartFreeSpinMusic();
				}
			}
			
			// Reel set 0 is the base game and set 1 the free spins; the swap happens while x scale
			// is 0.
			pListReelSets.At(0).SetIsVisible(false);
			pListReelSets.At(1).SetIsVisible(true);
			
			if (!bInstaSpinsEnabled)
			{
				// Unfolds the x scale, then scales back to full size, 350 ms each, for 700 ms
				// total.
				pControlSprite_ReelScaling.QueueXScale(fTime, 0.0f, 1.0f, fScaleDuration);
				fTime += fScaleDuration;

				ScaleUpReels(fTime, fScaleDuration);
				fTime += fScaleDuration;

				pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTime, 1.0f);
			}

			m_eHydraGPlusDeluxeSubGameState = 3;
		}
	}
	
	/// <summary>
	/// Do nothing but realize when finished.
	/// </summary>
	protected virtual void SwitchSymbolsAndFinish()
	{
		if (pSprite_GPlusDeluxeDummyTimer.ActionsComplete())
		{
			m_eHydraGPlusDeluxeSubGameState = 4;
		}
	}

	protected virtual void PlayFSOutroLoop(float fTime){}
	protected virtual void StopFSOutroLoop(float fTime){}
	
	protected virtual void ScaleDownReels(float fTime, float fScaleDuration)
	{
		// Scales to 0.54 while moving from the reel frame centre to the normalized point at x 0.5
		// and the transition y.
		pControlSprite_ReelScaling.QueueScale(fTime, 1.0f, 0.54f, fScaleDuration);
		pControlSprite_ReelScaling.QueueMove(fTime,
			pGPDMediaController.ReelFrameRect.Center(),
			new PhantomPoint(0.5f, fTransitionScaleMinYPosition), fScaleDuration);
	}
	
	protected virtual void ScaleUpReels(float fTime, float fScaleDuration)
	{
		// Scales up from the current scale and position so an interrupted shrink does not jump.
		pControlSprite_ReelScaling.QueueScale(fTime, pControlSprite_ReelScaling.GetScale(), 1.0f, fScaleDuration);
		pControlSprite_ReelScaling.QueueMove(fTime, pControlSprite_ReelScaling.GetMidPosition(), pGPDMediaController.ReelFrameRect.Center(), fScaleDuration);
	}
	
	/// <summary>
	/// Sets up the free spin transition out.
	/// </summary>
	protected override void InitFSTransOut()
	{
		base.InitFSTransOut();
		
		float fTime = (float)PhantomUtil.PhantomGetTimeMS();
		float fScaleDuration = 350.0f;
		
		PhantomRect reelSetRect = GetRectForAllReels(GetAppropriateReelSet());
		for (int i = 0; i < pListReelSets.Size(); i++)
		{
			// Same three quarters anchor as in the intro while the reels shrink.
			pListReelSets.At(i).SetMinimumScalePositionForAllReels(new PhantomPoint(reelSetRect.x + (reelSetRect.w / 2), reelSetRect.y + (reelSetRect.h * 3 / 4)));
		}
		
		pSlotCelebrationManager.StopFreeSpinMusic(GetFreeSpinMusicFadeOutDuration());

		PlayFSOutroLoop(fTime);

		// The win total shown includes iFreeSpinWinOffset, which is cleared only after the outro.
		string medium_value = HydraUtil.GetFormattedNumberStringFromPennies(iFreeSpinWinOffset + m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100L), (m_iBetPerLine < 100L), 1, true);

		if (!bInstaSpinsEnabled)
		{
			// Tally animation first, then shrink and flatten; the timer ends after all three.
			fTime += pGPDMediaController.DoFSTransOut(fTime, 2 * fScaleDuration, medium_value);
		}
		if (!bInstaSpinsEnabled)
		{
			ScaleDownReels(fTime, fScaleDuration);
			fTime += fScaleDuration;
			
			pControlSprite_ReelScaling.QueueXScale(fTime, 1.0f, 0.0f, fScaleDuration);
			fTime += fScaleDuration;
		}
		pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTime, 1.0f);
		// State 3 here means waiting for the flatten before swapping back to the base reels.
		m_eHydraGPlusDeluxeSubGameState = 3;
	}
	
	/// <summary>
	/// Updates the free spin transition out.
	/// </summary>
	protected override void UpdateFSTransOut()
	{
		base.UpdateFSTransOut();
		
		float fTime = (float)PhantomUtil.PhantomGetTimeMS();
		float fScaleDuration = 350.0f;
		
		if ((m_eHydraGPlusDeluxeSubGameState == 3) && (pSprite_GPlusDeluxeDummyTimer.ActionsComplete()))
		{
			// Swapping back to base reels while flat, mirror of DoClickToStartClicked.
			pListReelSets.At(0).SetIsVisible(true);
			pListReelSets.At(1).SetIsVisible(false);
			
			if (!bInstaSpinsEnabled)
			{
				pGPDMediaController.DoEndFSTransOut(fTime);
			}
			
			if (!bInstaSpinsEnabled)
			{
				ClearFreeSpinWinOffset();
				
				pControlSprite_ReelScaling.QueueXScale(fTime, 0.0f, 1.0f, fScaleDuration);
				fTime += fScaleDuration;
				
				ScaleUpReels(fTime, fScaleDuration);
				fTime += fScaleDuration;
				
				pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTime, 1.0f);
			}

			m_eHydraGPlusDeluxeSubGameState = 0;
		}
		else if ((m_eHydraGPlusDeluxeSubGameState == 0) && pSprite_GPlusDeluxeDummyTimer.ActionsComplete())
		{
			int i = 0;
			PhantomRect reelSetRect = GetRectForAllReels(GetAppropriateReelSet());
			for (i = 0; i < pListReelSets.Size(); i++)
			{
				pListReelSets.At(i).SetMinimumScalePositionForAllReels(new PhantomPoint(reelSetRect.x + (reelSetRect.w / 2), reelSetRect.y + reelSetRect.h));
			}

			StopFSOutroLoop(fTime);

			(pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrationsHD).EnableFireworks(true);
			CheckPayoutStatus();
		}
	}
	
	/// <summary>
	/// Renders the reel glass layer.
	/// </summary>
	public override void RenderReelPlateLayer()
	{
		base.RenderReelPlateLayer();

		if (pSlotCelebrationManager != null)
		{
			(pSlotCelebrationManager as HydraGPlusDeluxeSlotCelebrationsHD).DrawBigWinPreReelFrameLayerObjects();
		}

		pGPDMediaController.RenderReelplateLayer();
	}
	
	/// <summary>
	/// Renders the game overlay layer.
	/// </summary>
	public override void RenderGameOverlay()
	{
		base.RenderGameOverlay();
		
		pSprite_GPlusDeluxeDummyTimer.Update();
		pSprite_ClickToContinueDummy.Update();
		
		pGPDMediaController.RenderGameOverlay();
	}
	
	/// <summary>
	/// Updates the game. Extends the base implementation.
	/// </summary>
	public override void UpdateGame()
	{
		base.UpdateGame();
		
		UpdateControlSprite();
		
		pGPDMediaController.UpdateAllSprites();
	}

	/// <summary>
	/// Gets the sound effect sample
	/// </summary>
	/// <returns>The sample</returns>
	protected override PhantomSample GetAnticipationSound()
	{
		return pGPDMediaController.AnticipationSound;
	}

	/// <summary>
	/// Stops all looping anticipation sounds
	/// </summary>
	protected override void StopAllAnticipationSounds()
	{
		pGPDMediaController.StopAllAnticipationSounds();
	}
	
	/// <summary>
	/// Gets the transition out of bonus round duration.
	/// </summary>
	/// <returns>The transition out of bonus round duration.</returns>
	protected override float GetTransitionOutOfBonusRoundDuration()
	{
		return 10.0f;
	}

	public override float GetTransitionIntoFreeSpinsFadeDuration()
	{
		return 10.0f;
	}

	protected override float GetTransitionOutOfFreeSpinModeDuration()
	{
		return 10.0f;
	}

	protected override float GetTransitionOutOfFreeSpinsFadeDuration()
	{
		return 10.0f;
	}

	/// <summary>
	/// Plays the bonus landing specific to this theme.
	/// </summary>
	/// <param name="iSetID">The set ID.</param>
	/// <param name="iReelID">The reel ID.</param>
	protected override void PlayBonusLanding(int iSetID, int iReelID)
	{
		base.PlayBonusLanding(iSetID, iReelID);

		if (m_bDoingAnticipation)
		{
			PlayAnticipationHit(iSetID, iReelID);
		}

		if (!bInstaSpinsEnabled)
		{
			pGPDMediaController.PlayBonusTrigger(iNumberOfBonusSymbolsLanded);
		}
	}
	
	/// <summary>
	/// Plays the anticipation for this reel.
	/// </summary>
	/// <param name="iSetID">The set ID.</param>
	/// <param name="iReelID">The reel ID.</param>
	protected override void DoReelAnticipation(int iSetID, int iReelID)
	{
		// Anticipation is skipped in insta spins, skill stops, and for reels past the last one.
		if ((bInstaSpinsEnabled) || (m_bDoingSkillStop) || (iReelID > iNumberOfReels - 1))
		{
			return;
		}

		m_bDoingAnticipation = true;

		if (m_bDoingAnticipation)
		{
			pListReelSets[iSetID].StopReel(iReelID, GetAnticipationStopDelay());
			pGPDMediaController.DoReelAnticipation(iSetID, iReelID);
		}
	}
	
	/// <summary>
	/// Plays the anticipation hit.
	/// </summary>
	/// <param name="iSetID">The set ID.</param>
	/// <param name="iReelID">The reel ID.</param>
	protected virtual void PlayAnticipationHit(int iSetID, int iReelID)
	{
		float fTime = (float)PhantomUtil.PhantomGetTimeMS();

		if (!bInstaSpinsEnabled)
		{
			pGPDMediaController.DoAnticipationHit(fTime, iSetID, iReelID);
		}
	}
	
	/// <summary>
	/// Stops the anticipation for this reel.
	/// </summary>
	/// <param name="iSetID">The set ID.</param>
	/// <param name="iReelID">The reel ID.</param>
	protected override void StopReelAnticipation(int iSetID, int iReelID)
	{
		pGPDMediaController.StopReelAnticipation();
	}

	protected override void StopAllAnticipations()
	{
		pGPDMediaController.StopAllAnticipations();
	}
	
	/// <summary>
	/// Renders the anticipation mask.
	/// </summary>
	protected override void RenderAnticipationLayer()
	{
		pGPDMediaController.RenderAnticipationLayer();
	}

	/// <summary>
	/// Updates the control sprite for Horizontal debugging.
	/// </summary>
	public virtual void UpdateControlSprite()
	{
		if (pControlSprite_ReelScaling != null)
		{
			pControlSprite_ReelScaling.Update();

			rt_ControlSprite.xScale = pControlSprite_ReelScaling.GetXScale();
			rt_ControlSprite.yScale = pControlSprite_ReelScaling.GetYScale();
			rt_ControlSprite.globalScale = pControlSprite_ReelScaling.GetScale();
		}

		// Tally offset scales with the reels, e.g. 0.0167 times y scale 1 and global 0.54 gives
		// about 0.009.
		float fTransitionTallyOffsetScale =
			pControlSprite_ReelScaling.GetYScale()
			* pControlSprite_ReelScaling.GetScale()
			* fTransitionTallyOffset;

		pGPDMediaController.DoControlSpriteDependentUpdates(
			pControlSprite_ReelScaling.GetXScale(),
			pControlSprite_ReelScaling.GetYScale(),
			pControlSprite_ReelScaling.GetScale(),
			new PhantomPoint(pControlSprite_ReelScaling.GetMidPosition().x, pControlSprite_ReelScaling.GetMidPosition().y),
			fTransitionTallyOffsetScale			
			);
	}
	
	/// <summary>
	/// Calibrates free spins.
	/// </summary>
	public override void CalibrateFreeSpins()
	{
		// Free spins play on reel set 1; only the active set broadcasts line info.
		pListReelSets.At(0).SetIsActive(false);
		pListReelSets.At(0).SetDoBroadcastLineInfo(false);
		pListReelSets.At(1).RandomizeReels();
		pListReelSets.At(1).SetIsActive(true);
		pListReelSets.At(1).SetDoBroadcastLineInfo(true);
	}
	
	/// <summary>
	/// Calibrates the normal reels.
	/// </summary>
	public override void CalibrateNormalSpins()
	{
		pListReelSets.At(0).SetIsActive(true);
		pListReelSets.At(0).SetDoBroadcastLineInfo(true);
		// Ends any payline cycle on the free spin set before it goes inactive.
		pListReelSets.At(1).EndPaylineCycle(true);
		pListReelSets.At(1).SetIsActive(false);
		pListReelSets.At(1).SetDoBroadcastLineInfo(false);
	}

	/// <summary>
	/// Determines whether a bonus should be played after transitioning out of the bonus round.
	/// This is done so that themes can override this method and prevent/create new Bonus Rounds
	/// </summary>
	/// <param name="theQueue">Queue.</param>
	protected override void AddAfterTransitionBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
	}
	
	protected override void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
	}
	
	/// <summary>
	/// Highlights the paylines for the bonus rounds.
	/// </summary>
	/// <param name="pBonusInfo">The bonus information.</param>
	/// <param name="iSetIDToQuery">The set ID to query.</param>
	protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
	{
		PhantomArrayList<HydraSymbol> symbolList_BonusStates = new PhantomArrayList<HydraSymbol>();
		HydraSymbol _symbol = null;
		
		int i = iSetIDToQuery;
		
		HydraReelSet pReelSet = pListReelSets.At(i);
		
		WinningLineInfo pLine = new WinningLineInfo();
		
		pLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		for (int iReelID = 0; iReelID < pReelSet.GetNumberOfReels(); iReelID++)
		{
			// With adjacent triggers, a reel's bonus symbols count only when the triggering count
			// through that reel equals the reel index.
			int iNumberOfBonusSymbolsOnReelsThatWillTriggerBonus = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(i, iReelID);
			
			// Visible rows are read from row 1 to row count inclusive.
			for (int j = 1; j < pReelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; j++)
			{
				_symbol = pReelSet.GetHydraSymbolImage(iReelID, j);


				if (_symbol.IsBonusSymbol())
				{
					if ((!GameDoesAdjacentBonusTriggers()) || (iNumberOfBonusSymbolsOnReelsThatWillTriggerBonus == iReelID))
					{
						pLine.AddSymbolOfInterest(iReelID, j);
						pLine.SetWinningHydraSymbol(_symbol);
						symbolList_BonusStates.Add(_symbol);
					}
				}
			}
		}
		
		pLine.winningSymbolCount = symbolList_BonusStates.Size();
		pLine.SetSymbolsInPayline(symbolList_BonusStates);
		
		// Orange box colour for bonus symbols.
		pLine.payboxColor = new PhantomColor((253f / 255f), (140 / 255f), 0.0f, 1.0f);
		
		if (pBonusInfo.bNeedsToShowPaylineInfo)
		{
			pReelSet.AddWinningLine(pLine);
		}
		
		pBonusInfo.line = pLine;
	}

	/// <summary>
	/// Inits the base game coords.
	/// </summary>
	protected override void InitBaseGameCoords()
	{
		base.InitBaseGameCoords();
		
		pList_HydraBaseCoords[0] = pGPDMediaController.ReelPlateRect;
	}

	/// <summary>
	/// This is overridden so that only triggered bell is played and not the LandingBell, we play Anticipation Hit Instead.
	/// </summary>
	/// <returns>Sample or null if nothing should play</returns>
	protected override PhantomSample GetTriggeredBellSample()
	{
		if (!bInstaSpinsEnabled)
		{
			return pGPDMediaController.TriggeredBell;
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Resets the branding option and removes the paychart sound listeners.
	/// </summary>
	protected override void Dispose()
	{
		// Reset to its default since the flag is static and would carry into the next game.
		CONFIG_UsingBrandedGraphics = true;

		SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, PaychartSound);
		SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, PaychartSound);
		SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, PaychartSound);
		SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, PaychartSound);

		base.Dispose();
	}

	protected virtual float GetFreeSpinMusicFadeOutDuration()
	{
		return 150.0f;
	}

	/// <summary>
	/// Sets the transition min scale y position.
	/// </summary>
	/// <param name="pPosInPixels">P position in pixels.</param>
	/// <param name="fScreenHeight">Screen height.</param>
	protected void SetTransitionMinScaleYPosition(float pPosInPixels, float fScreenHeight)
	{
		// Stores the pixel position as a fraction of screen height, e.g. 330.35 / 720 is about
		// 0.459.
		fTransitionScaleMinYPosition = pPosInPixels / fScreenHeight;
	}
	
	/// <summary>
	/// Sets the transition tally y offset.
	/// </summary>
	/// <param name="fOffsetInPixels">F offset in pixels.</param>
	/// <param name="fScreenHeight">F screen height.</param>
	protected void SetTransitionTallyYOffset(float fOffsetInPixels, float fScreenHeight)
	{
		fTransitionTallyOffset = fOffsetInPixels / fScreenHeight;
	}
	
}
}
//end of class
