/*
 * Implements a slot game that adds free-spin bonus flow, reel-frame scaling, a win stack display
 * and an optional in-game dashboard on top of the base reel game. Init overrides first load the
 * HydraBlade asset bundle, then fill a fixed table of screen rectangles that the celebration and
 * dashboard setup read from. Each spin's post-pay step queues bonus tasks by ID, and
 * InitBonusTriggered, InitBonus and UpdateBonus dispatch on the current ID to per-stage virtual
 * hooks. Reel set 0 serves normal play and set 1 serves free spins. The calibrate methods switch
 * which set is active and visible.
 */
using System.Collections.Generic;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Blade
{
	public abstract class HydraBladeSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Static, so its value is shared by every instance. It decides whether win fonts, win
		/// meter effects and the credit and bet backgrounds are set up and drawn.
		/// </summary>
		public static bool CONFIG_UseInGameDashboard = false;

		/// <summary>
		/// Comes from the "HydraBlade.unity3d" bundle in InitAssetBundles. The celebration, music
		/// and bell code reads it, so it must be built before they run.
		/// </summary>
		protected HydraBladeAssetMap pAssetMap_Blade = null;

		/// <summary>
		/// Optional, and null unless something assigns it. Every use is null-checked, so the game
		/// runs without a win stack.
		/// </summary>
		protected HydraWinstack pWinstack = null;

		protected bool bUseBonusGuarantee = false;
		protected bool bCountupFreeSpinsInstantly;
		/// <summary>
		/// Credits counted toward the ten-times-total-bet free-spin floor along with
		/// m_i64FreeSpinWinAmount. It is set through SetBonusGuaranteeOffset.
		/// </summary>
		protected long i64BonusGuaranteeOffset = 0;

		protected PhantomPoint pPoint_ReelframeMaxCenter;
		protected PhantomPoint pPoint_ReelframeMinCenter;

		protected PhantomArrayList<PhantomArrayList<PhantomArrayList<PhantomPoint>>> pList_WinningSymbolMaxOffsets = null;

		protected RandomWithoutRepeat pStoryboardMusicSelector = null;

		/// <summary>
		/// Holds 31 screen rectangles, indexed 0 to 30, once InitCoords has filled it. Slot numbers
		/// carry meaning: 10 to 13 are dashboard meters, 14 to 17 and 22 to 25 are celebration
		/// meters and effects, and 0 and 1 give the reel-frame centers.
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_HydraBladeCoords = new PhantomArrayList<PhantomRect>();

		protected PhantomSprite pSprite_CreditMeterBackground = null;
		protected PhantomSprite pSprite_TotalBetBackground = null;

		/// <summary>
		/// Reset to false on every spin. While true, running out of free spins does not queue the
		/// tally and trans-out tasks.
		/// </summary>
		protected bool bHasRetriggered = false;
		protected float fDashboardTextDefaultSize;

		/// <summary>
		/// Remembers which reel-spin track was started so StopStoryboardMusic fades that same
		/// track.
		/// </summary>
		protected int iCurrentReelSpinTrack = 0;

		protected HydraBladeSlotGame()
		{
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The indexer throws KeyNotFoundException if the bundle is not among the loaded ones.
			pAssetMap_Blade = new HydraBladeAssetMap(pLoadedBundles["HydraBlade.unity3d"], stageWidth, stageHeight);
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// Yields the index into the reel-spin track list each time storyboard music starts.
			pStoryboardMusicSelector = new RandomWithoutRepeat(0, 9);
			fDashboardTextDefaultSize = 0.65f;
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// Assigned after the base call so the base value is overridden, which keeps line
			// changing off for this game.
			bAllowLineChanging = false;
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
		}

		protected override void InitCoords()
		{
			// Adds 31 empty rects so that indices up to 30 exist before specific slots are
			// assigned. Any slot not assigned later stays a zero rect.
			for(var i = 0; i < 31; ++i)
				pList_HydraBladeCoords.Add(new PhantomRect(0, 0, 0, 0));

			pList_HydraBladeCoords[30] = new PhantomRect(0.32265624f, 0.093055554f, 0.3546875f, 0.6097222f);
			
			base.InitCoords();
			InitDashboardCoords();
		}

		private void InitDashboardCoords()
		{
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

			pList_HydraBladeCoords[14] = new PhantomRect(0.39375f, 0.7263889f, 0.21171875f, 0.07777778f);
			pList_HydraBladeCoords[15] = new PhantomRect(0.3984375f, 0.7291667f, 0.2015625f, 0.043055557f);

			pList_HydraBladeCoords[16] = new PhantomRect(0.3390625f, 0.6236111f, 0.31640625f, 0.119444445f);
			pList_HydraBladeCoords[17] = new PhantomRect(0.3453125f, 0.62083334f, 0.30390626f, 0.06944445f);

			pList_HydraBladeCoords[22] = new PhantomRect(0.38125f, 0.7027778f, 0.2375f, 0.12638889f);
			pList_HydraBladeCoords[23] = new PhantomRect(0.3203125f, 0.5888889f, 0.3546875f, 0.1875f);
			pList_HydraBladeCoords[24] = new PhantomRect(0.34140626f, 0.6263889f, 0.3171875f, 0.2611111f);
			pList_HydraBladeCoords[25] = new PhantomRect(0.25625f, 0.47083333f, 0.4875f, 0.4f);
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();

			// Replaces whatever manager the base call set up. The repeated casts below rely on the
			// field holding this subclass.
			pSlotCelebrationManager = new HydraBladeSlotCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);
			(pSlotCelebrationManager as HydraBladeSlotCelebrations).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
			(pSlotCelebrationManager as HydraBladeSlotCelebrations).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);
			(pSlotCelebrationManager as HydraBladeSlotCelebrations).SetUsingWinMeter(CONFIG_UseInGameDashboard);
			(pSlotCelebrationManager as HydraBladeSlotCelebrations).InitBigWinBeams(pAssetMap_Blade.pTexture_LightBeams, new PhantomPoint(0.36953124f, 0.4652778f));
			(pSlotCelebrationManager as HydraBladeSlotCelebrations).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox);

			// The rects used below come from InitCelebrationCoords. If that has not run first,
			// they are zero rects.
			if(CONFIG_UseInGameDashboard)
			{
				pSlotCelebrationManager.InitWinFonts( pAssetMap_Blade.pFont_Meter, pAssetMap_Blade.pFont_Meter, pList_HydraBladeCoords[15], pList_HydraBladeCoords[15]);
				(pSlotCelebrationManager as HydraBladeSlotCelebrations).SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[17]);
				(pSlotCelebrationManager as HydraBladeSlotCelebrations).SetWinMeterFlashPositions(pList_HydraBladeCoords[22], pList_HydraBladeCoords[23]);
				(pSlotCelebrationManager as HydraBladeSlotCelebrations).SetWinMeterGlowPositions(pList_HydraBladeCoords[24], pList_HydraBladeCoords[25]);
				(pSlotCelebrationManager as HydraBladeSlotCelebrations).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pTexture_WinMeterGlow, pAssetMap_Blade.pTexture_WinMeterFlash);
				(pSlotCelebrationManager as HydraBladeSlotCelebrations).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);
			}
		}

		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// No new track is picked during free spins, so iCurrentReelSpinTrack keeps the last
			// normal-play track.
			if(!IsDoingFreeSpins)
			{
				// The selected index is stored so StopStoryboardMusic can target the same sample.
				iCurrentReelSpinTrack = pStoryboardMusicSelector.GetNextIndex();
				pAssetMap_Blade.pSamples_BladeReelspin[iCurrentReelSpinTrack].Play();
			}
		}

		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			// Fades out only when the remembered track exists and is playing, so calling this with
			// nothing playing does nothing.
			if(pAssetMap_Blade.pSamples_BladeReelspin[iCurrentReelSpinTrack] != null)
				if(pAssetMap_Blade.pSamples_BladeReelspin[iCurrentReelSpinTrack].IsPlaying())
					pAssetMap_Blade.pSamples_BladeReelspin[iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime, -1);
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			// Clears the previous spin's win stack and hides it until a winning spin shows it
			// again.
			if(pWinstack != null)
			{
				pWinstack.ResetForNewSpin();
				MakeWinstackInvisible();
			}

			bHasRetriggered = false;
		}

		public override void AwardRemainingCredits()
		{
			base.AwardRemainingCredits();
			(pSlotCelebrationManager as HydraBladeSlotCelebrations).StopCreditCounterLoop();
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();

			UpdateSprites();

			// The scaling sprite is advanced every frame in UpdateSprites, which drives any scale
			// queued by the slot event handlers.
			if(pWinstack != null)
				pWinstack.Update();
		}

		public override void RenderSymbolsLayer()
		{
			// The scale transform is applied before the base draws symbols, so symbols follow the
			// reel frame's current global scale.
			SetRenderTransformForSymbolDrawing();
			base.RenderSymbolsLayer();
		}

		public override void ClearWinningLines()
		{
			base.ClearWinningLines();
			if(pWinstack != null)
				pWinstack.ResetForClearWinningLines();
		}

		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			base.UpdateTransitionOutOfFreeSpinMode();
		}

		protected void SetRenderTransformForSymbolDrawing()
		{
			// Uses opaque white and the scale read from the global scaling sprite.
			var rt = new RenderTransform(0, new PhantomColor(1, 1, 1, 1), GetGlobalReelframeScale());

			// Only reel sets 0 and 1 are covered, the normal-play and free-spin sets.
			for(var i = 0; i <= 1; ++i)
			{
				// Only transform if the set is active
				if(pListReelSets[i].GetIsActive()) 
					pListReelSets[i].SetRenderTransformForSymbols(rt);
			}
		}

		// SLOT EVENTS
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();

			// The event types come from virtual getters, which return NONE by default. The getters
			// must give the same values here and in RemoveSlotEventListeners, or the removal won't
			// match the handlers that were added.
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
			// Starts GetTimeUntilGlobalScaledownBegin ms from now and scales from the current
			// scale to the minimum. The duration depends only on the target, so with the defaults
			// it starts 4000 ms out and takes (1 - 0.8) * 3000 = 600 ms.
			BeginGlobalReelframeScaleFromCurrentScale(PhantomUtil.PhantomGetTimeMS() + GetTimeUntilGlobalScaledownBegin(), GetGlobalScaleMin(), GetDurationToScaleToSpecificAmount(GetGlobalScaleMin()));
		}

		protected virtual void HandleBeginGlobalScaleup(SlotEvent se)
		{
			// Starts at once and returns to full scale. Its duration is proportional to the
			// distance from 1.0, so from 0.8 it takes 600 ms, and from 1.0 it takes 0 ms.
			BeginGlobalReelframeScaleFromCurrentScale(PhantomUtil.PhantomGetTimeMS(), 1.0f, GetDurationToScaleFromCurrentScale());
		}

		// REELFRAME SCALING
		protected virtual void UpdateSprites()
		{
			// Every scaling helper calls methods on the sprite returned by
			// GetGlobalReelframeScalingSprite, so a subclass must override that getter to return a
			// real sprite.
			GetGlobalReelframeScalingSprite().Update();
		}

		protected virtual void InitScalingVariables()
		{
			// Slot 0 gives the frame center at full scale and slot 1 the center at minimum scale.
			// These slots must be filled before this runs.
			pPoint_ReelframeMaxCenter = pList_HydraBladeCoords[0].Center();
			pPoint_ReelframeMinCenter = pList_HydraBladeCoords[1].Center();
		}

		protected float GetGlobalReelframeScale()
		{
			return GetGlobalReelframeScalingSprite().GetScale();
		}

		protected virtual PhantomSprite GetGlobalReelframeScalingSprite()
		{
			return null;
		}

		protected void DrawGlobalReelframeScalingSprite()
		{
			var scaleSprite	= GetGlobalReelframeScalingSprite();
			// Moves the frame's midpoint between the two stored centers, using the current global
			// scale as the interpolation factor.
			var ptToUse		= PhantomUtil.InterpolatePointsGlobally(pPoint_ReelframeMaxCenter, pPoint_ReelframeMinCenter, GetGlobalReelframeScale());
			scaleSprite.SetMidPosition(ptToUse);
			scaleSprite.Draw();
		}

		// Timing and drawing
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
			// Clears queued actions first, so a new scale replaces a pending one instead of
			// running after it.
			ClearGlobalScaleCountdown();
			GetGlobalReelframeScalingSprite().QueueScale(fStartTime, fStartScale, fEndScale, fScaleDuration);
		}

		protected float GetDurationToScaleToSpecificAmount(float fFinalScale)
		{
			// Linear in the gap from full scale. Reaching 0.8 takes (1 - 0.8) * 3000 = 600 ms, and
			// reaching 0 takes the full 3000 ms.
			return ((1.0f - fFinalScale) * GetTimeToScaleFromMaxToZero());
		}

		protected float GetDurationToScaleFromCurrentScale()
		{
			// Feeds the current scale in as the target, which gives the time needed to travel from
			// that scale back to 1.0.
			return GetDurationToScaleToSpecificAmount(GetGlobalReelframeScale());
		}

		protected virtual float GetWinningSymbolMaxScale()
		{
			return 1.1f;
		}

		protected virtual float GetTimeUntilGlobalScaledownBegin()
		{
			// Delay in milliseconds, added to PhantomGetTimeMS in HandleBeginGlobalScaledown.
			return 4000;
		}

		protected virtual float GetTimeToScaleFromMaxToZero()
		{
			return 3000;
		}

		protected virtual float GetGlobalScaleMin()
		{
			return 0.8f;
		}

		// Spinning
		protected override void HandleWinningSpin(long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);
			MakeWinstackVisible();
		}

		protected override void HandleLosingSpin()
		{
			base.HandleLosingSpin();
			MakeWinstackInvisible();
		}

		public override void InitFreeSpinsTriggered()
		{
			// Only the base free-spin setup is skipped while the celebration manager is spoofing a
			// free-spin offset countup.
			HydraBladeSlotCelebrations hbsg = pSlotCelebrationManager as HydraBladeSlotCelebrations;

			if(!hbsg.IsSpoofingFreeSpinOffsetCountup())
				base.InitFreeSpinsTriggered();
		}

		// Winstack
		protected virtual void MakeWinstackVisible()
		{
			if(pWinstack != null)
				pWinstack.SetVisibility(true);
		}

		protected virtual void MakeWinstackInvisible()
		{
			if(pWinstack != null)
				pWinstack.SetVisibility(false);
		}

		// Reelsets
		protected virtual int GetAppropriateReelSet()
		{
			// Free spins play on set 1 and normal spins on set 0, matching CalibrateFreeSpins and
			// CalibrateNormalSpins.
			return IsDoingFreeSpins ? 1 : 0;
		}

		protected virtual bool ShouldTriggerFSBonus()
		{
			// Three or more bonus symbols in the visible rows of the active set trigger free
			// spins. The post-pay queueing uses the same test written as ">= 3".
			return GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) > 2;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
		{
			var numberOfBonuses = 0;

			// Rows run from 1 through the visible row count. A reel with 3 visible rows reads rows
			// 1, 2 and 3.
			for(var i = 1; i < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID)+1; ++i)
			{
				var hs = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, i);

				if(hs.IsBonusSymbol())
					++numberOfBonuses;
			}

			return numberOfBonuses;
		}

		protected virtual int GetTotalNumberOfBonusSymbolsOnReels(int iSetID)
		{
			var numberOfBonuses = 0;
			for(var i = 0; i < pListReelSets[iSetID].GetNumberOfReels(); ++i)
				numberOfBonuses += GetNumberOfBonusSymbolsOnReel(iSetID, i);
			return numberOfBonuses;
		}

		// QUEUE ITEMS
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			#region Add Free spins
			// In normal play, a trigger queues trans-in (93) if the game has one, then free spins
			// (92), then a payout task. The order matters because the queue runs in order. When
			// bTestFreeSpins is set, only trans-in is queued.
			if(!IsDoingFreeSpins)
			{
				if(GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) >= 3)
				{
					if(GameDoesDoTransIn())
						AddTransInBonusToQueue(theQueue);

					if(!bTestFreeSpins)
					{
						AddFreeSpinsBonusToQueue(theQueue);
						AddPostPayFreeSpinPayoutEventToQueue(theQueue);
					}
				}
			}
			#endregion

			#region Free spins retrigger
			// Runs when the free-spin count has reached zero and no retrigger happened this spin.
			// It queues tally (96) before trans-out (94), each only if the game enables it.
			if( IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !(bHasRetriggered) )
			{
				if(GameDoesTallyScreenBonus())
					AddTallyBonusToQueue(theQueue);

				if(GameDoesDoTransOut())
					AddTransOutBonusToQueue(theQueue);
			}
			#endregion
		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// Enforces a floor of ten times the total bet on free-spin winnings plus the offset.
			// With a bet of 50, an offset of 120 and winnings of 200, 320 is below 500, so the
			// winnings become 380 and the sum is exactly 500.
			if((m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset) < (10 * GetTotalBetAmount(false)))
				m_i64FreeSpinWinAmount = (10 * GetTotalBetAmount(false)) - i64BonusGuaranteeOffset;

			var winningAmount		= new WinningLineInfo();
			winningAmount.creditsWon	= m_i64FreeSpinWinAmount;
			winningAmount.text		= GetFreeSpinsPaidText(winningAmount.creditsWon);
			// The free-spin payout line always goes on reel set 0, whatever set was active during
			// free spins.
			pListReelSets[0].AddWinningLine(winningAmount);
		}

		protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var pBonusInformation = new BonusInformation();
			pBonusInformation.bHideHUDItems				= false;
			pBonusInformation.bNeedsToShowPaylineInfo	= false;
			pBonusInformation.bNeedToShowTriggeredText	= false;
			pBonusInformation.eTaskType					= BonusRoundTasks.BONUS;
			pBonusInformation.iUniqueID						= 93;
			// Insta-spins replaces both per-bonus timings with a fixed 10.0.
			pBonusInformation.fTimeToShowTriggered		= bInstaSpinsEnabled ? 10.0f : GetTimeToShowTriggeredForBonus(pBonusInformation.iUniqueID);
			pBonusInformation.fTimeToTransitionOutOf		= bInstaSpinsEnabled ? 10.0f : GetTimeToTransitionOutOfForBonus(pBonusInformation.iUniqueID);
			pBonusInformation.m_bUsePayoutTaskQueue		= false;
			pBonusInformation.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			SetWinningLinesForBonus(pBonusInformation, GetAppropriateReelSet());

			AddBonusToQueue(pBonusInformation, theQueue);
		}

		protected virtual PhantomColor GetColorForBonusPaybox()
		{
			// The paybox color is 253, 140, 0 out of 255, an orange, fully opaque.
			return new PhantomColor((float)253 / 255.0f, (float)140 / 255.0f, (float)0 / 255.0f, 1);
		}

		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var pBonusInformation = new BonusInformation();
			pBonusInformation.bHideHUDItems				= false;
			pBonusInformation.bNeedsToShowPaylineInfo	= false;
			pBonusInformation.bNeedToShowTriggeredText	= true;
			pBonusInformation.eTaskType					= BonusRoundTasks.FREE_SPINS;
			pBonusInformation.iUniqueID						= 92;
			pBonusInformation.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInformation.iUniqueID);
			pBonusInformation.fTimeToTransitionOutOf		= GetTimeToTransitionOutOfForBonus(pBonusInformation.iUniqueID);
			// This is the only bonus built here that uses its own payout task queue. The optional
			// click-to-continue task (97) is nested inside it rather than added to the main queue.
			pBonusInformation.m_bUsePayoutTaskQueue		= true;
			pBonusInformation.iFreeSpinCount				= GetNumberOfFreeSpinsAwarded();
			pBonusInformation.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			if(GameDoesClickToContinue())
			{
				var clickQueue = new BonusInformation();
				clickQueue.bHideHUDItems				= false;
				clickQueue.bNeedsToShowPaylineInfo		= false;
				clickQueue.bNeedToShowTriggeredText		= false;
				clickQueue.eTaskType					= BonusRoundTasks.BONUS;
				clickQueue.iUniqueID						= 97;
				clickQueue.fTimeToShowTriggered			= GetTimeToShowTriggeredForBonus(clickQueue.iUniqueID);
				clickQueue.fTimeToTransitionOutOf		= GetTimeToTransitionOutOfForBonus(clickQueue.iUniqueID);
				clickQueue.m_bUsePayoutTaskQueue		= false;
				clickQueue.line.winningLineType			= WinningLineTypes.SPECIFIC_SYMBOLS;
				pBonusInformation.m_TaskQueue.Add(clickQueue);
			}

			SetWinningLinesForBonus(pBonusInformation, GetAppropriateReelSet());

			AddBonusToQueue(pBonusInformation, theQueue);
		}

		protected void AddPostPayFreeSpinPayoutEventToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var payoutFreeSpin = new BonusInformation();
			payoutFreeSpin.eTaskType		= BonusRoundTasks.PAYOUT;
			payoutFreeSpin.bAddPaylinePayoutsEvent	= false;
			payoutFreeSpin.bAddScatterPayoutsEvent	= false;
			// Turns off all three payout event kinds on this payout task.
			payoutFreeSpin.bAddBonusOnlyPayoutEvent	= false;

			AddBonusToQueue(payoutFreeSpin, theQueue);
		}

		// ADD REPLAY BONUS TO QUEUE
		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var pBonusInformation = new BonusInformation();
			pBonusInformation.bHideHUDItems				= false;
			pBonusInformation.bNeedsToShowPaylineInfo	= false;
			pBonusInformation.bNeedToShowTriggeredText	= true;
			pBonusInformation.eTaskType					= BonusRoundTasks.BONUS;
			pBonusInformation.iUniqueID						= 95;
			pBonusInformation.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInformation.iUniqueID);
			pBonusInformation.fTimeToTransitionOutOf		= GetTimeToTransitionOutOfForBonus(pBonusInformation.iUniqueID);
			pBonusInformation.m_bUsePayoutTaskQueue		= false;
			pBonusInformation.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(pBonusInformation, theQueue);
		}

		protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var pBonusInformation = new BonusInformation();
			pBonusInformation.bHideHUDItems				= false;
			pBonusInformation.bNeedsToShowPaylineInfo	= false;
			pBonusInformation.bNeedToShowTriggeredText	= false;
			pBonusInformation.eTaskType					= BonusRoundTasks.BONUS;
			pBonusInformation.iUniqueID						= 96;
			pBonusInformation.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInformation.iUniqueID);
			pBonusInformation.fTimeToTransitionOutOf		= GetTimeToTransitionOutOfForBonus(pBonusInformation.iUniqueID);
			pBonusInformation.m_bUsePayoutTaskQueue		= false;
			pBonusInformation.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(pBonusInformation, theQueue);
		}

		protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			var pBonusInformation = new BonusInformation();
			pBonusInformation.bHideHUDItems				= false;
			pBonusInformation.bNeedsToShowPaylineInfo	= false;
			pBonusInformation.bNeedToShowTriggeredText	= false;
			pBonusInformation.eTaskType					= BonusRoundTasks.BONUS;
			pBonusInformation.iUniqueID						= 94;
			pBonusInformation.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInformation.iUniqueID);
			pBonusInformation.fTimeToTransitionOutOf		= GetTimeToTransitionOutOfForBonus(pBonusInformation.iUniqueID);
			pBonusInformation.m_bUsePayoutTaskQueue		= false;
			pBonusInformation.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(pBonusInformation, theQueue);
		}

		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			return 10.0f;
		}

		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			return 10.0f;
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
			var pWinningHydraSymbols	= new PhantomArrayList<HydraSymbol>();
			// The symbol list and the line collect bonus symbols from the visible rows, rows 1
			// through the visible count, as in the counting methods.
			var pHydraSymbol			= null as HydraSymbol;
			var iSetID					= iSetIDToQuery;

			var i						= 0;
			var j						= 0;

			var pLine					= new WinningLineInfo();
			pLine.winningLineType		= pBonusInfo.line.winningLineType;

			// Find the winning symbols
			for(i = 0; i < pListReelSets[iSetID].GetNumberOfReels(); i++)
			{
				for(j = 1; j < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					pHydraSymbol = pListReelSets[iSetID].GetHydraSymbolImage(i, j);
					// Symbols are collected only when the active set holds three or more bonus
					// symbols. Otherwise the line ends up empty, with a count of 0.
					if(pHydraSymbol.IsBonusSymbol() && ShouldTriggerFSBonus())
					{
						pLine.AddSymbolOfInterest(i, j);
						pLine.SetWinningHydraSymbol(pHydraSymbol);
						pWinningHydraSymbols.Add(pHydraSymbol);
					}
				}
			}

			pLine.winningSymbolCount = pWinningHydraSymbols.Size();
			pLine.SetSymbolsInPayline(pWinningHydraSymbols);
			pLine.payboxColor = GetColorForBonusPaybox();

			// Main stuff
			if(pBonusInfo.bNeedsToShowPaylineInfo)
				pListReelSets[iSetID].AddWinningLine(pLine);

			pBonusInfo.line = pLine;
		}

		// BONUS EVENTS
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();

			// Trans-in
			if(GetCurrentBonusID() == 93)
			{
				pAssetMap_Blade.pSample_Bells.Play();
				ClearWinningLines();
				ClearWinningLinesOnActiveSets();
				// Both branches guard against an empty bonus stack before reading element 0.
				if(m_CurrentBonusStack.Size() > 0)
				{
					var pWinningLineInfo = m_CurrentBonusStack[0].line;
					if(pWinstack != null)
						pWinstack.SetBonusToDisplay(pWinningLineInfo);
				}
			}

			// Show center stuff
			else if(GetCurrentBonusID() == 97 || GetCurrentBonusID() == 92)
			{
				if(m_CurrentBonusStack.Size() > 0)
				{
					var pWinningLineInfo = m_CurrentBonusStack[0].line;
					if(pWinstack != null)
						pWinstack.SetBonusToDisplay(pWinningLineInfo);
				}
			}
		}

		public override void InitBonus()
		{
			base.InitBonus();

			// Trans In
			if(GetCurrentBonusID() == 93)
				InitFSTransIn();

			// Click to continue 
			else if(GetCurrentBonusID() == 97)
				InitFSClickToContinue();

			// Retrigger
			else if(GetCurrentBonusID() == 95)
				InitFSRetrigger();

			// Trans-Out
			else if(GetCurrentBonusID() == 94)
			{
				// Lines are cleared before the trans-out hook, so it starts with no wins on
				// screen.
				ClearWinningLines();
				ClearWinningLinesOnActiveSets();
				InitFSTransOut();
			}

			// Tally
			else if(GetCurrentBonusID() == 96)
				InitFSTallyBonus();
		}

		// BONUS EVENTS
		protected virtual void InitFSTransIn()
		{
			if(m_CurrentBonusStack.Size() > 0)
			{
				var pWinningLineInfo = m_CurrentBonusStack[0].line;
				if(pWinstack != null)
					pWinstack.SetBonusToDisplay(pWinningLineInfo);
			}
		}

		protected virtual void InitFSClickToContinue()
		{
		}

		protected virtual void InitFSRetrigger()
		{
			// Adds the subclass's retrigger count to the remaining free spins, then plays the
			// bells.
			AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
			pAssetMap_Blade.pSample_Bells.Play();
		}

		protected virtual void InitFSTransOut()
		{
			// Records whether the ten-times-bet floor will apply, using the same test as
			// AddFreeSpinWinInfoToRelevantPaylineList.
			bUseBonusGuarantee = (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset) < (10 * GetTotalBetAmount(false));
		}

		protected virtual void InitFSTallyBonus()
		{
		}
		//////////////////////////////////////////// UpdateBonus Events
		public override void UpdateBonus()
		{
			// Calls the per-frame hook that matches the current bonus ID. All of these hooks are
			// empty here, for subclasses to fill.
			base.UpdateBonus();

			// Trans-In
			if(GetCurrentBonusID() == 93)
				UpdateFSTransIn();

			// Click to continue 
			else if(GetCurrentBonusID() == 97)
				UpdateFSClickToContinue();

			// Retrigger
			else if(GetCurrentBonusID() == 95)
				UpdateFSRetrigger();

			// Trans-Out
			else if(GetCurrentBonusID() == 94)
				UpdateFSTransOut();

			// Tally
			else if(GetCurrentBonusID() == 96)
				UpdateFSTallyBonus();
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

		// RENDERING
		protected virtual void RenderReelStuff()
		{
			// Draws the win meters right after the reel plate, so symbols and paylines render over
			// them. Draw's reel state draws them after the paylines instead.
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
		}

		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
		}

		public override void RenderBonusRound()
		{
			// Overwrite this in bonus rounds and call the Super at the beginning of rendering for non-reel game stuff.
			base.RenderBonusRound();
			// Draws the reel layers after the base bonus render, so the reels appear on top of it.
			RenderReelStuff();
		}

		// SLOT MODE STUFF
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			// Hides and deactivates the normal set, then shows set 1 with randomized reels for
			// free spins.
			pListReelSets[0].SetIsActive(false);
			pListReelSets[0].SetIsVisible(false);

			pListReelSets[1].RandomizeReels();
			pListReelSets[1].SetIsActive(true);
			pListReelSets[1].SetIsVisible(true);
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			pListReelSets[0].SetIsActive(true);
			pListReelSets[0].SetIsVisible(true);

			// Ends set 1's payline cycle before hiding it, so no free-spin paylines keep cycling
			// in normal play.
			pListReelSets[1].EndPaylineCycle();
			pListReelSets[1].SetIsActive(false);
			pListReelSets[1].SetIsVisible(false);
		}

		protected virtual float GetAnimDurationFromAnimTileMap(AnimatingTileMap pAnim)
		{
			float frameRate = (float)(pAnim.GetFrameRate());
			float endFrame = (float)(pAnim.GetEndFrame() + 1);
			// Gives the duration in milliseconds over frames 0 to end frame. At 30 fps with an end
			// frame of 59, that is 60 frames, and 1000 / 30 * 60 = 2000.
			return (1000.0f / frameRate * endFrame);
		}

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

		// RENDERING
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			// The two background sprites are used only when the dashboard is on, and then they
			// must be non-null.
			if(CONFIG_UseInGameDashboard)
			{
				pSprite_CreditMeterBackground.Update();
				pSprite_CreditMeterBackground.Draw();

				pSprite_TotalBetBackground.Update();
				pSprite_TotalBetBackground.Draw();
			}
		}

		protected void SetBonusGuaranteeOffset(long winnings)
		{
			// Replaces the previous value rather than adding to it.
			i64BonusGuaranteeOffset = winnings;
		}

		public override void Draw()
		{
			// Any render state not listed here draws nothing in this switch, but the cheat window
			// and pillars are still drawn.
			switch(m_eRenderState)
			{
				case RenderStates.SHOWING_REELS:
					RenderReelPlateLayer();
					RenderGameLogoAndInfoBanners();
					RenderPreSymbolLayer();
					RenderSymbolsLayer();
					RenderSymbolOverlayLayer();
					RenderPaylineLayer();
					RenderPaylineOverlayLayer();
					RenderCelebrationWinMeters();
					RenderCreditAndBetInformation();
					RenderDashboardInformationText();
					RenderGameOverlay();
					RenderCelebrations();
					break;

				case RenderStates.SHOWING_PAYCHARTS:
					// Saves the current region so the help-screen subregion applies only to the
					// paycharts.
					PhantomRect previousRegion = DrawUtils.GetUnscaledDrawRegionRect();
					if(CONFIG_UseHelpScreenSubregion)
					{
						DrawUtils.SetDrawRegion(CONFIG_HelpScreenSubregion);
					}
					RenderPaycharts();
					if(CONFIG_UseHelpScreenSubregion)
					{
						DrawUtils.SetDrawRegion(previousRegion);
					}
					break;

				case RenderStates.SHOWING_BONUS:
					RenderBonusRound();
					break;
			}

			// Cheat window is drawn last (on top) if the function says yes
			if(!IsChangeBetWarningInterfaceVisible())
			{
				// The region is swapped for the cheat subregion and then restored, so later
				// drawing uses the old region.
				PhantomRect regionBackup = DrawUtils.GetUnscaledDrawRegionRect();
				DrawUtils.SetDrawRegion(pRect_CheatSubregion);
				RenderCheatWindow();
				DrawUtils.SetDrawRegion(regionBackup);
			}

			// Lastly, render the pillar borders
			RenderTopPillars();
		}
	}
}
