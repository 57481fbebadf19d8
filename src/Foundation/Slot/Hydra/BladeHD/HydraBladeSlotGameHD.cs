/*
 * Adds a free-spins feature layer on top of the reel slot game base. It loads one of two asset
 * bundles depending on stage width, sets up a celebration manager with a big-win meter, sounds and
 * particles, and picks a reel-spin music track for each base-game spin. After each pay evaluation,
 * three or more bonus symbols on the active reel set queue an optional trans-in bonus, the
 * free-spins bonus and a payout task. When free spins run out without a retrigger, tally and
 * trans-out bonuses are queued. InitBonus and UpdateBonus dispatch on the current bonus ID to
 * virtual hooks that subclasses fill in, and reel set 0 (base game) and reel set 1 (free spins)
 * are swapped by the calibrate methods.
 */
using System.Collections.Generic;
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD
{
	public abstract class HydraBladeSlotGameHD : HydraReelSlotGame
	{
		/// <summary>
		/// Static, so it applies to every instance. When true, RenderReelPlateLayer updates and
		/// draws the credit-meter and total-bet background sprites each frame.
		/// </summary>
		public static bool CONFIG_UseInGameDashboard = false;

		/// <summary>
		/// Created in InitAssetBundles, which must therefore run before InitCelebrationCoords,
		/// InitCelebrations and any music or bonus code that reads samples from it.
		/// </summary>
		protected HydraBladeAssetMapHD pAssetMap_Blade;

		/// <summary>
		/// Every use is null-checked, so a game that never assigns a winstack simply skips all
		/// winstack visibility, reset and bonus-display calls.
		/// </summary>
		protected HydraWinstack pWinstack;

		/// <summary>
		/// Set when the trans-out bonus starts, to whether the free-spin win plus the offset falls
		/// short of ten times the total bet.
		/// </summary>
		protected bool bUseBonusGuarantee;

		protected bool bCountupFreeSpinsInstantly;

		/// <summary>
		/// Added to the free-spin winnings before the ten-times-bet guarantee check, so winnings
		/// already counted elsewhere reduce the top-up. Set through SetBonusGuaranteeOffset.
		/// </summary>
		protected long i64BonusGuaranteeOffset;

		/// <summary>
		/// The max and min centres come from coordinate entries 0 and 1 in InitScalingVariables.
		/// DrawGlobalReelframeScalingSprite positions the scaling sprite between them according to
		/// the current global scale.
		/// </summary>
		protected PhantomPoint pPoint_ReelframeMaxCenter;

		protected PhantomPoint pPoint_ReelframeMinCenter;

		protected PhantomArrayList<PhantomArrayList<PhantomArrayList<PhantomPoint>>> pList_WinningSymbolMaxOffsets;

		/// <summary>
		/// Built with the bounds 0 and 9. StartStoryboardMusic takes its next index to choose which
		/// reel-spin sample to play.
		/// </summary>
		protected RandomWithoutRepeat pStoryboardMusicSelector;

		protected PhantomSprite pSprite_CreditMeterBackground;

		protected PhantomSprite pSprite_TotalBetBackground;

		/// <summary>
		/// Cleared at the start of every spin. While true, the end-of-free-spins tally and
		/// trans-out bonuses are not queued even when the spin count reaches zero.
		/// </summary>
		protected bool bHasRetriggered;

		protected float fDashboardTextDefaultSize;

		/// <summary>
		/// Remembers which reel-spin sample was started so StopStoryboardMusic fades that same
		/// sample. It keeps its old value during free spins, when no new track is picked.
		/// </summary>
		protected int iCurrentReelSpinTrack;

		/// <summary>
		/// Line type given to the free-spins bonus info and to the free-spin payout line added in
		/// AddFreeSpinWinInfoToRelevantPaylineList.
		/// </summary>
		protected WinningLineTypes freeSpinsLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

		/// <summary>
		/// Shared coordinate table indexed by fixed slots: 0 and 1 feed the scaling centres, 10–13,
		/// 18 and 21 the dashboard, 15–17 the big-win celebration, and 30 is set in InitCoords.
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_HydraBladeCoords = new PhantomArrayList<PhantomRect>();

		/// <summary>
		/// Returned by the default GetGlobalReelframeScalingSprite. Scale queries and updates
		/// therefore always have a sprite to work on even when a subclass supplies none.
		/// </summary>
		private PhantomSprite pSprite_Null = new PhantomSprite();

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The wide bundle is used only when the stage width is exactly 2496; any other width
			// gets the standard bundle. If the chosen name is not among the loaded bundles, the
			// dictionary indexer throws.
			string anAssetBundleID = (SlotInfo.StageDimensions.x == 2496f) ? "HydraBladeHDWide.unity3d" : "HydraBladeHD.unity3d";
			pAssetMap_Blade = new HydraBladeAssetMapHD(pLoadedBundles[anAssetBundleID], stageWidth, stageHeight);
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			pStoryboardMusicSelector = new RandomWithoutRepeat(0, 9);
			fDashboardTextDefaultSize = 0.65f;
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// Assigned after the base call so it overrides whatever the base initialisation set.
			bAllowLineChanging = false;
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
		}

		protected override void InitCoords()
		{
			// Pre-fills 31 empty rectangles so that the indexed assignments here, in
			// InitDashboardCoords and in InitCelebrationCoords (highest index 30) have slots to
			// write into.
			for (int i = 0; i < 31; i++)
			{
				pList_HydraBladeCoords.Add(new PhantomRect(0f, 0f, 0f, 0f));
			}
			pList_HydraBladeCoords[30] = new PhantomRect(0.32265624f, 0.093055554f, 0.3546875f, 0.6097222f);
			base.InitCoords();
			InitDashboardCoords();
		}

		private void InitDashboardCoords()
		{
			// Entries 10/11 and 12/13 are each an outer rectangle with a slightly inset, shorter
			// one inside it. Entry 18 ends at x≈0.2078, just left of 12 (x=0.2125), and 21 starts
			// at x≈0.789, just right of 10's right edge (0.6047+0.1828≈0.7875).
			pList_HydraBladeCoords[10] = new PhantomRect(0.6046875f, 0.7277778f, 0.1828125f, 0.07777778f);
			pList_HydraBladeCoords[11] = new PhantomRect(0.6078125f, 0.73055553f, 0.17421874f, 0.043055557f);
			pList_HydraBladeCoords[12] = new PhantomRect(0.2125f, 0.7263889f, 0.1828125f, 0.07777778f);
			pList_HydraBladeCoords[13] = new PhantomRect(0.215625f, 0.7291667f, 0.17421874f, 0.043055557f);
			pList_HydraBladeCoords[18] = new PhantomRect(0.13515624f, 0.7277778f, 0.07265625f, 0.06944445f);
			pList_HydraBladeCoords[21] = new PhantomRect(0.7890625f, 0.7277778f, 0.07265625f, 0.06944445f);
		}

		protected override void InitCelebrationCoords()
		{
			base.InitCelebrationCoords();
			// All three slots take rectangle 0 from the asset map. InitCelebrations passes 16 and
			// 17 as the meter background and count-up rects, and 17 also for the big-win font, so
			// this must run first.
			pList_HydraBladeCoords[15] = pAssetMap_Blade.pCoords.GetRect(0);
			pList_HydraBladeCoords[16] = pAssetMap_Blade.pCoords.GetRect(0);
			pList_HydraBladeCoords[17] = pAssetMap_Blade.pCoords.GetRect(0);
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// Replaces the manager the base created. bCountupFreeSpinsInstantly is read at this
			// moment, so a subclass must set it beforehand, and every cast to
			// HydraBladeSlotCelebrationsHD in this class relies on this assignment.
			pSlotCelebrationManager = new HydraBladeSlotCelebrationsHD(ShowAsCash, bCountupFreeSpinsInstantly);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetUsingWinMeter(isUsingWinMeter: true);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[17]);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);
			// SetBigWinSounds reads the first three coin samples, so the asset map must provide at
			// least three.
			PhantomSample[] pSample_Coins = pAssetMap_Blade.pSample_Coins;
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinSounds(pSample_Coins[0], pSample_Coins[1], pSample_Coins[2]);
		}

		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// During free spins no track is started, so the reel-spin music chosen before the
			// feature is not replaced.
			if (!IsDoingFreeSpins)
			{
				iCurrentReelSpinTrack = pStoryboardMusicSelector.GetNextIndex();
				pAssetMap_Blade.pSamples_BladeReelspin[iCurrentReelSpinTrack].Play();
				FadeOutIntro(500f);
			}
		}

		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			// The index is the last one started, or 0 if none has been. The sample is faded only
			// if it exists and is still playing.
			if (pAssetMap_Blade.pSamples_BladeReelspin[iCurrentReelSpinTrack] != null && pAssetMap_Blade.pSamples_BladeReelspin[iCurrentReelSpinTrack].IsPlaying())
			{
				pAssetMap_Blade.pSamples_BladeReelspin[iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime);
			}
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			// Each new spin resets the winstack and hides it; HandleWinningSpin shows it again
			// only when the spin pays.
			if (pWinstack != null)
			{
				pWinstack.ResetForNewSpin();
				MakeWinstackInvisible();
			}
			bHasRetriggered = false;
		}

		public override void AwardRemainingCredits()
		{
			base.AwardRemainingCredits();
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).StopCreditCounterLoop();
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			// Updating the scaling sprite every frame advances its queued scale actions, which
			// changes the scale read by symbol rendering and frame drawing.
			UpdateSprites();
			if (pWinstack != null)
			{
				pWinstack.Update();
			}
		}

		public override void RenderSymbolsLayer()
		{
			// Must precede the base call so symbols are drawn with the current global scale rather
			// than the previous frame's transform.
			SetRenderTransformForSymbolDrawing();
			base.RenderSymbolsLayer();
		}

		public override void ClearWinningLines()
		{
			base.ClearWinningLines();
			if (pWinstack != null)
			{
				pWinstack.ResetForClearWinningLines();
			}
		}

		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			base.UpdateTransitionOutOfFreeSpinMode();
		}

		protected virtual void SetRenderTransformForSymbolDrawing()
		{
			// An opaque white tint with the current global scale. Only the first two reel sets are
			// checked, and only active ones receive the transform.
			RenderTransform newTransform = new RenderTransform(0f, new PhantomColor(1f, 1f, 1f, 1f), GetGlobalReelframeScale());
			for (int i = 0; i < 2; i++)
			{
				if (pListReelSets[i].GetIsActive())
				{
					pListReelSets[i].SetRenderTransformForSymbols(newTransform);
				}
			}
		}

		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			// Both getters return NONE unless a subclass overrides them. They must return the same
			// events here and in RemoveSlotEventListeners, or the handlers stay registered.
			SlotEventDispatcher.AddSlotEventListener(GetSlotEventToTriggerReelFrameScaledown(), HandleBeginGlobalScaledown);
			SlotEventDispatcher.AddSlotEventListener(GetSlotEventToTriggerReelFrameScaleup(), HandleBeginGlobalScaleup);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(GetSlotEventToTriggerReelFrameScaledown(), HandleBeginGlobalScaledown);
			SlotEventDispatcher.RemoveSlotEventListener(GetSlotEventToTriggerReelFrameScaleup(), HandleBeginGlobalScaleup);
		}

		protected virtual SlotEventTypes GetSlotEventToTriggerReelFrameScaledown()
		{
			return SlotEventTypes.NONE;
		}

		protected virtual SlotEventTypes GetSlotEventToTriggerReelFrameScaleup()
		{
			return SlotEventTypes.NONE;
		}

		protected virtual void HandleBeginGlobalScaledown(SlotEvent se)
		{
			// With the defaults, the scale-down starts 4000 ms after the event, targets 0.8 and
			// lasts (1−0.8)×3000 = 600 ms.
			BeginGlobalReelframeScaleFromCurrentScale(PhantomUtil.PhantomGetTimeMS() + GetTimeUntilGlobalScaledownBegin(), GetGlobalScaleMin(), GetDurationToScaleToSpecificAmount(GetGlobalScaleMin()));
		}

		protected virtual void HandleBeginGlobalScaleup(SlotEvent se)
		{
			// Starts immediately and returns to full scale. From 0.8 this takes (1−0.8)×3000 = 600
			// ms, and from 1 it takes 0 ms.
			BeginGlobalReelframeScaleFromCurrentScale(PhantomUtil.PhantomGetTimeMS(), 1f, GetDurationToScaleFromCurrentScale());
		}

		protected virtual void UpdateSprites()
		{
			GetGlobalReelframeScalingSprite().Update();
		}

		protected virtual void InitScalingVariables()
		{
			// Coordinate entries 0 and 1 must already be filled, so this belongs after InitCoords.
			pPoint_ReelframeMaxCenter = pList_HydraBladeCoords[0].Center();
			pPoint_ReelframeMinCenter = pList_HydraBladeCoords[1].Center();
		}

		protected float GetGlobalReelframeScale()
		{
			return GetGlobalReelframeScalingSprite().GetScale();
		}

		protected virtual PhantomSprite GetGlobalReelframeScalingSprite()
		{
			return pSprite_Null;
		}

		protected void DrawGlobalReelframeScalingSprite()
		{
			PhantomSprite globalReelframeScalingSprite = GetGlobalReelframeScalingSprite();
			// The position is derived from the two centres and the current scale, so the frame
			// slides as it shrinks or grows.
			PhantomPoint midPosition = PhantomUtil.InterpolatePointsGlobally(pPoint_ReelframeMaxCenter, pPoint_ReelframeMinCenter, GetGlobalReelframeScale());
			globalReelframeScalingSprite.SetMidPosition(midPosition);
			globalReelframeScalingSprite.Draw();
		}

		protected void ClearGlobalScaleCountdown()
		{
			GetGlobalReelframeScalingSprite().ClearActionsQueue();
		}

		protected void BeginGlobalReelframeScaleFromCurrentScale(float fStartTime, float fEndScale, float fScaleDuration)
		{
			BeginGlobalReelframeScaleFromGivenScale(fStartTime, GetGlobalReelframeScale(), fEndScale, fScaleDuration);
		}

		protected void BeginGlobalReelframeScaleFromGivenScale(float fStartTime, float fStartScale, float fEndScale, float fScaleDuration)
		{
			// Clearing first makes a new scale request replace any pending one instead of queuing
			// behind it.
			ClearGlobalScaleCountdown();
			GetGlobalReelframeScalingSprite().QueueScale(fStartTime, fStartScale, fEndScale, fScaleDuration);
		}

		protected float GetDurationToScaleToSpecificAmount(float fFinalScale)
		{
			// Linear in the distance from full scale, not from the current scale: a full 1→0
			// change takes GetTimeToScaleFromMaxToZero. For example, a final scale of 0.8 gives
			// 0.2×3000 = 600 ms.
			return (1f - fFinalScale) * GetTimeToScaleFromMaxToZero();
		}

		protected float GetDurationToScaleFromCurrentScale()
		{
			// Because the duration is measured from 1, this is the time needed to go from the
			// current scale back up to 1.
			return GetDurationToScaleToSpecificAmount(GetGlobalReelframeScale());
		}

		protected virtual float GetWinningSymbolMaxScale()
		{
			return 1.1f;
		}

		protected virtual float GetTimeUntilGlobalScaledownBegin()
		{
			return 4000f;
		}

		protected virtual float GetTimeToScaleFromMaxToZero()
		{
			return 3000f;
		}

		protected virtual float GetGlobalScaleMin()
		{
			return 0.8f;
		}

		protected override void HandleWinningSpin(long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);
			// A paying spin shows the winstack and a losing one hides it. Both calls do nothing
			// when there is no winstack.
			MakeWinstackVisible();
		}

		protected override void HandleLosingSpin()
		{
			base.HandleLosingSpin();
			MakeWinstackInvisible();
		}

		public override void InitFreeSpinsTriggered()
		{
			// The cast assumes InitCelebrations has installed a HydraBladeSlotCelebrationsHD.
			// While it is spoofing the free-spin offset count-up, the base free-spins trigger
			// handling is skipped.
			HydraBladeSlotCelebrationsHD hydraBladeSlotCelebrationsHD = pSlotCelebrationManager as HydraBladeSlotCelebrationsHD;
			if (!hydraBladeSlotCelebrationsHD.IsSpoofingFreeSpinOffsetCountup())
			{
				base.InitFreeSpinsTriggered();
			}
		}

		protected virtual void MakeWinstackVisible()
		{
			if (pWinstack != null)
			{
				pWinstack.SetVisibility(isVisible: true);
			}
		}

		protected virtual void MakeWinstackInvisible()
		{
			if (pWinstack != null)
			{
				pWinstack.SetVisibility(isVisible: false);
			}
		}

		protected virtual int GetAppropriateReelSet()
		{
			// Free spins play on reel set 1 and the base game on reel set 0, matching
			// CalibrateFreeSpins and CalibrateNormalSpins.
			if (IsDoingFreeSpins)
			{
				return 1;
			}
			return 0;
		}

		protected virtual bool ShouldTriggerFSBonus()
		{
			// Requires three or more bonus symbols among the visible rows of the reel set in play.
			return GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) > 2;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
		{
			int iBonusSymbolCount = 0;
			// Rows are read from 1 through the visible row count inclusive, and row 0 is skipped.
			// For example, 3 visible rows means rows 1, 2 and 3.
			for (int i = 1; i < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID) + 1; i++)
			{
				HydraSymbol hydraSymbolImage = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, i);
				if (hydraSymbolImage.IsBonusSymbol())
				{
					iBonusSymbolCount++;
				}
			}
			return iBonusSymbolCount;
		}

		protected virtual int GetTotalNumberOfBonusSymbolsOnReels(int iSetID)
		{
			int iBonusSymbolCount = 0;
			for (int i = 0; i < pListReelSets[iSetID].GetNumberOfReels(); i++)
			{
				iBonusSymbolCount += GetNumberOfBonusSymbolsOnReel(iSetID, i);
			}
			return iBonusSymbolCount;
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			// Triggering is only checked outside free spins, so bonus symbols during free spins do
			// not queue a new feature here. With bTestFreeSpins set, only the trans-in is queued.
			if (!IsDoingFreeSpins && ShouldTriggerFSBonus())
			{
				if (GameDoesDoTransIn())
				{
					AddTransInBonusToQueue(theQueue);
				}
				if (!bTestFreeSpins)
				{
					AddFreeSpinsBonusToQueue(theQueue);
					AddPostPayFreeSpinPayoutEventToQueue(theQueue);
				}
			}
			// The feature ends when the spin count reaches zero and no retrigger happened on this
			// spin. The tally and trans-out are each queued only if the game enables them.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
			{
				if (GameDoesTallyScreenBonus())
				{
					AddTallyBonusToQueue(theQueue);
				}
				if (GameDoesDoTransOut())
				{
					AddTransOutBonusToQueue(theQueue);
				}
			}
		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// Guarantees at least ten times the total bet once the offset is counted. For example,
			// with bet 50, offset 100 and win 300, 400 < 500, so the win becomes 500−100 = 400.
			if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10 * GetTotalBetAmount(false))
			{
				m_i64FreeSpinWinAmount = 10 * GetTotalBetAmount(false) - i64BonusGuaranteeOffset;
			}
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.creditsWon = m_i64FreeSpinWinAmount;
			winningLineInfo.text = GetFreeSpinsPaidText(winningLineInfo.creditsWon);
			winningLineInfo.winningLineType = freeSpinsLineType;
			winningLineInfo.SetWinningHydraSymbol(line.GetWinningHydraSymbol().Clone(true));
			winningLineInfo.AddWinningSymbol(line.GetWinningSymbol());
			// Always added to reel set 0, although free spins play on set 1.
			pListReelSets.At(0).AddWinningLine(winningLineInfo);
		}

		protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			// IDs used across this class: 92 free spins, 93 trans-in, 94 trans-out, 95 retrigger,
			// 96 tally and 97 click-to-continue. InitBonus and UpdateBonus dispatch on these
			// values.
			bonusInformation.iUniqueID = 93;
			// With insta-spins on, both timings are forced to 10 and any per-bonus override is
			// ignored.
			bonusInformation.fTimeToShowTriggered = (bInstaSpinsEnabled ? 10f : GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID));
			bonusInformation.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 10f : GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID));
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(bonusInformation, GetAppropriateReelSet());
			AddBonusToQueue(bonusInformation, theQueue);
		}

		protected virtual PhantomColor GetColorForBonusPaybox()
		{
			return new PhantomColor(0.99215686f, 84f / 153f, 0f, 1f);
		}

		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInformation.iUniqueID = 92;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			// The click-to-continue step is nested in this bonus's own task queue rather than
			// added to the main queue, so it runs as part of the free-spins bonus.
			bonusInformation.m_bUsePayoutTaskQueue = true;
			// The base version awards 0 spins, so subclasses must override
			// GetNumberOfFreeSpinsAwarded for the feature to have spins.
			bonusInformation.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
			bonusInformation.line.winningLineType = freeSpinsLineType;
			if (GameDoesClickToContinue())
			{
				BonusInformation pClickToContinueBonus = new BonusInformation();
				pClickToContinueBonus.bHideHUDItems = false;
				pClickToContinueBonus.bNeedsToShowPaylineInfo = false;
				pClickToContinueBonus.bNeedToShowTriggeredText = false;
				pClickToContinueBonus.eTaskType = BonusRoundTasks.BONUS;
				pClickToContinueBonus.iUniqueID = 97;
				pClickToContinueBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pClickToContinueBonus.iUniqueID);
				pClickToContinueBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pClickToContinueBonus.iUniqueID);
				pClickToContinueBonus.m_bUsePayoutTaskQueue = false;
				pClickToContinueBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				bonusInformation.m_TaskQueue.Add(pClickToContinueBonus);
			}
			SetWinningLinesForBonus(bonusInformation, GetAppropriateReelSet());
			AddBonusToQueue(bonusInformation, theQueue);
		}

		protected void AddPostPayFreeSpinPayoutEventToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			// A payout task with the payline, scatter and bonus-only payout events all turned off.
			bonusInformation.eTaskType = BonusRoundTasks.PAYOUT;
			bonusInformation.bAddPaylinePayoutsEvent = false;
			bonusInformation.bAddScatterPayoutsEvent = false;
			bonusInformation.bAddBonusOnlyPayoutEvent = false;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			// No winning lines are gathered for the retrigger, so its line stays as constructed.
			bonusInformation.iUniqueID = 95;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 96;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 94;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			return 10f;
		}

		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			return 10f;
		}

		protected virtual int GetNumberOfFreeSpinsAwarded()
		{
			return 0;
		}

		protected virtual int GetNumberOfRetriggerSpinsAwarded()
		{
			return 0;
		}

		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> pHydraSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol hydraSymbol = null;
			int iSetID = iSetIDToQuery;
			int iReelID = 0;
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.winningLineType = pBonusInfo.line.winningLineType;
			for (iReelID = 0; iReelID < pListReelSets[iSetID].GetNumberOfReels(); iReelID++)
			{
				for (int i = 1; i < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID) + 1; i++)
				{
					hydraSymbol = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, i);
					// ShouldTriggerFSBonus checks the reel set from GetAppropriateReelSet, not
					// iSetIDToQuery. Below the threshold no symbol is collected and the line ends
					// up with a count of 0. The winning symbol ends as the last bonus symbol
					// found, scanning reel by reel and row by row.
					if (hydraSymbol.IsBonusSymbol() && ShouldTriggerFSBonus())
					{
						winningLineInfo.AddSymbolOfInterest(iReelID, i);
						winningLineInfo.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iReelID, i));
						winningLineInfo.SetWinningHydraSymbol(hydraSymbol);
						pHydraSymbols.Add(hydraSymbol);
					}
				}
			}
			winningLineInfo.winningSymbolCount = pHydraSymbols.Size();
			winningLineInfo.SetSymbolsInPayline(pHydraSymbols);
			winningLineInfo.payboxColor = GetColorForBonusPaybox();
			// Every builder in this class that calls this method sets bNeedsToShowPaylineInfo to
			// false. The line is then kept only on the bonus info, where the winstack reads it.
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pListReelSets[iSetID].AddWinningLine(winningLineInfo);
			}
			pBonusInfo.line = winningLineInfo;
		}

		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			// The trans-in plays bells, clears all winning lines and shows the first stacked bonus
			// line on the winstack. Its return keeps it out of the 92/97 branch.
			if (GetCurrentBonusID() == 93)
			{
				pAssetMap_Blade.pSample_Bells.Play();
				TransInClearWinningLines();
				if (m_CurrentBonusStack.Size() > 0)
				{
					WinningLineInfo line = m_CurrentBonusStack[0].line;
					if (pWinstack != null)
					{
						pWinstack.SetBonusToDisplay(line);
					}
				}
				return;
			}
			if (GetCurrentBonusID() == 97 || GetCurrentBonusID() == 92)
			{
				if (m_CurrentBonusStack.Size() > 0)
				{
					WinningLineInfo line2 = m_CurrentBonusStack[0].line;
					if (pWinstack != null)
					{
						pWinstack.SetBonusToDisplay(line2);
					}
				}
			}
		}

		protected virtual void TransInClearWinningLines()
		{
			ClearWinningLines();
			ClearWinningLinesOnActiveSets();
		}

		public override void InitBonus()
		{
			base.InitBonus();
			if (GetCurrentBonusID() == 93)
			{
				InitFSTransIn();
				return;
			}
			if (GetCurrentBonusID() == 97)
			{
				InitFSClickToContinue();
				return;
			}
			if (GetCurrentBonusID() == 95)
			{
				InitFSRetrigger();
				return;
			}
			if (GetCurrentBonusID() == 94)
			{
				// Winning lines are cleared before the trans-out hook runs, so nothing from the
				// last free spin stays on screen.
				ClearWinningLines();
				ClearWinningLinesOnActiveSets();
				InitFSTransOut();
				return;
			}
			if (GetCurrentBonusID() == 96)
			{
				InitFSTallyBonus();
			}
		}

		protected virtual void InitFSTransIn()
		{
			if (m_CurrentBonusStack.Size() > 0)
			{
				WinningLineInfo line = m_CurrentBonusStack[0].line;
				if (pWinstack != null)
				{
					pWinstack.SetBonusToDisplay(line);
				}
			}
		}

		protected virtual void InitFSClickToContinue()
		{
		}

		protected virtual void InitFSRetrigger()
		{
			// Adds the retrigger spin count, which is 0 unless overridden, then plays the bells
			// sample.
			AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
			pAssetMap_Blade.pSample_Bells.Play();
		}

		protected virtual void InitFSTransOut()
		{
			// The same test as in AddFreeSpinWinInfoToRelevantPaylineList, evaluated when the
			// trans-out starts.
			bUseBonusGuarantee = m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10 * GetTotalBetAmount(false);
		}

		protected virtual void InitFSTallyBonus()
		{
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			if (GetCurrentBonusID() == 93)
			{
				UpdateFSTransIn();
				return;
			}
			if (GetCurrentBonusID() == 97)
			{
				UpdateFSClickToContinue();
				return;
			}
			if (GetCurrentBonusID() == 95)
			{
				UpdateFSRetrigger();
				return;
			}
			if (GetCurrentBonusID() == 94)
			{
				UpdateFSTransOut();
				return;
			}
			if (GetCurrentBonusID() == 96)
			{
				UpdateFSTallyBonus();
			}
		}

		protected virtual void UpdateFSTransIn()
		{
		}

		protected virtual void UpdateFSClickToContinue()
		{
		}

		protected virtual void UpdateFSRetrigger()
		{
		}

		protected virtual void UpdateFSTallyBonus()
		{
		}

		protected virtual void UpdateFSTransOut()
		{
		}

		protected override void RenderGameLayers()
		{
			// Layers are drawn back to front, so reordering changes what covers what. For example,
			// win meters and celebrations must follow the payline and dashboard layers to appear
			// above them.
			RenderReelPlateLayer();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrationWinMeters();
			RenderCelebrations();
			RenderChangeBetWarningInterface();
			RenderBorderLayer();
		}

		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
		}

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			// Drawing the full game layers after the base bonus render keeps reels, dashboard and
			// celebrations visible during bonus rounds.
			RenderGameLayers();
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			pListReelSets[0].SetIsActive(isActive: false);
			pListReelSets[0].SetIsVisible(isVisible: false);
			// Set 1 is randomised before it is activated and shown, so it opens on fresh symbols.
			// Set 0 is deactivated and hidden.
			pListReelSets[1].RandomizeReels();
			pListReelSets[1].SetIsActive(isActive: true);
			pListReelSets[1].SetIsVisible(isVisible: true);
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			pListReelSets[0].SetIsActive(isActive: true);
			pListReelSets[0].SetIsVisible(isVisible: true);
			// The free-spin set's payline cycle is ended before the set is hidden, so its
			// winning-line display does not continue.
			pListReelSets[1].EndPaylineCycle();
			pListReelSets[1].SetIsActive(isActive: false);
			pListReelSets[1].SetIsVisible(isVisible: false);
		}

		protected virtual float GetAnimDurationFromAnimTileMap(AnimatingTileMap pAnim)
		{
			float frameRate = pAnim.GetFrameRate();
			// Frames run from 0 to the end frame, hence +1. The result is in milliseconds; for
			// example, 30 fps with end frame 59 gives 60 frames, or 2000 ms.
			float frameCount = pAnim.GetEndFrame() + 1;
			return 1000f / frameRate * frameCount;
		}

		/// <summary>
		/// These feature switches all default to false, so the matching bonuses are queued only
		/// when a subclass enables them.
		/// </summary>
		protected virtual bool GameDoesClickToContinue()
		{
			return false;
		}

		protected virtual bool GameDoesRetriggerFreeSpins()
		{
			return false;
		}

		protected virtual bool GameDoesDoTransIn()
		{
			return false;
		}

		protected virtual bool GameDoesDoTransOut()
		{
			return false;
		}

		protected virtual bool GameDoesTallyScreenBonus()
		{
			return false;
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			if (CONFIG_UseInGameDashboard)
			{
				pSprite_CreditMeterBackground.Update();
				pSprite_CreditMeterBackground.Draw();
				pSprite_TotalBetBackground.Update();
				pSprite_TotalBetBackground.Draw();
			}
		}

		protected void SetBonusGuaranteeOffset(long winnings)
		{
			// Replaces any earlier offset rather than adding to it.
			i64BonusGuaranteeOffset = winnings;
		}
	}
}
