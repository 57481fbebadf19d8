/*
 * Drives the win celebrations of this slot game: a forward and a time-reversed banner animation
 * for big and huge wins, celebration sounds, and gating of the base class's particles until a
 * banner timer finishes. On payout, HandleSlotPaidOut computes the celebration level, delays the
 * countup and the paying-out sound by CELEBRATION_DELAY_FOR_SOUND for levels 1 to 3, then runs the
 * celebrations and the sound. HandleMainAreaTextures chooses the celebration and queues timed
 * actions on shared sprites. DrawMainAreaCelebrations advances them each frame and starts
 * particles once the timer completes. The _bShouldWaitToPlaySound and
 * _bCanStartParticlesAfterBanner flags carry state between these calls.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLotus
{
	public class WildLotusSlotCelebrations : HydraSlotCelebrations
	{
		/// <summary>
		/// Hides the base field with the game-specific map type. It must be set before
		/// InitPhantomSprites runs, because that method reads coordinates, compositions and
		/// textures from it.
		/// </summary>
		private new WildLotusAssetMap _assetMap_Game;
		private HydraVelranexAssetMap _assetMap_Velranex;

		/// <summary>
		/// Records the branch HandleMainAreaTextures took. StartReverseCelebrationAnimations
		/// switches on it, and NONE or COINSONLY queue no reverse animation.
		/// </summary>
		private enum CurrentCelebration
		{
			NONE = 0,
			COINSONLY = 1,
			BIG = 2,
			HUGE = 3,
		};

		private PhantomPoint _point_WorldMid;
		/// <summary>
		/// Indexed by CELEBRATIONS_BIG (0) and CELEBRATIONS_HUGE (1). The entry at the same index
		/// in _sprites_ReverseBigHugeWins is the flipped copy of the same banner.
		/// </summary>
		private PhantomSprite[] _sprites_BigHugeWins;
		private PhantomSprite[] _sprites_ReverseBigHugeWins;
		private PhantomSprite _sprite_Sounds;
		/// <summary>
		/// Holds only a queued dummy action. Its ActionsComplete state gates particles in
		/// HandleMainAreaParticles and DrawMainAreaCelebrations.
		/// </summary>
		private PhantomSprite _sprite_BigHugeWinTimer;
		private bool _bHadFiveOakShown;
		private bool _bCanStartParticlesAfterBanner;
		/// <summary>
		/// Set by HandleMainAreaTextures and consumed and cleared by PlayPayingOutSound, so the
		/// sound delay applies to one payout only.
		/// </summary>
		private bool _bShouldWaitToPlaySound;
		private WildLotusSlotCelebrations.CurrentCelebration _currentCelebration;

		public WildLotusSlotCelebrations(bool showingCash, WildLotusAssetMap assetMap_Game): base(showingCash)
		{
			// Assigned before InitPhantomSprites, which dereferences it.
			_assetMap_Game = assetMap_Game;

			InitPhantomSprites();
		}
		
		public void SetFiveOfAKindShownFlag(bool bIsShowingFiveOAK)
		{
			_bHadFiveOakShown = bIsShowingFiveOAK;
		}

		private void InitPhantomSprites()
		{
			_point_WorldMid = _assetMap_Game.Coords.GetMidPoint(WildLotusSlotEnums.COORDS_CenterScreen);
			_sprite_Sounds = new PhantomSprite();
			_sprite_BigHugeWinTimer = new PhantomSprite();

			int ICelebration, iLayer;
			// Maps texture index 0..8 to composition layers 2..10, which are the
			// LAYERS_Cel_Wins_ATTACH_Cel_Scroll constants. Its length must stay equal to
			// CELEBRATIONS_BIG_HUGE_WIN_TEXTURE_COUNT.
			int[] iWinningToICelebrationLayerOrder = { 2, 3, 4, 5, 6, 7, 8, 9, 10 };

			PhantomSprite[] pSprites;

			_sprites_BigHugeWins = new PhantomSprite[WildLotusSlotEnums.CELEBRATIONS_COUNT];
			_sprites_ReverseBigHugeWins = new PhantomSprite[WildLotusSlotEnums.CELEBRATIONS_COUNT];

			for (ICelebration = 0; ICelebration < WildLotusSlotEnums.CELEBRATIONS_COUNT; ICelebration++)
			{
				// Each sprite gets its own clone of the composition data, so flipping the reverse
				// copy or replacing its layers leaves the forward copy unchanged.
				_sprites_BigHugeWins[ICelebration] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Cel_BigWin_AECompData.Clone(), _point_WorldMid, 0.0f);
				_sprites_ReverseBigHugeWins[ICelebration] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Cel_BigWin_AECompData.Clone(), _point_WorldMid, 0.0f);

				PhantomTexture pColumnTexture;

				if (ICelebration == 0)
					pColumnTexture = _assetMap_Game.texture_BigWinColumn;
				else
					pColumnTexture = _assetMap_Game.texture_HugeWinColumn;

				// Must return at least CELEBRATIONS_BIG_HUGE_WIN_TEXTURE_COUNT sprites, or the
				// loop below indexes past the array.
				pSprites = _assetMap_Game.CreateCelebrationSprites(ICelebration, _point_WorldMid);

				for (iLayer = 0; iLayer < WildLotusSlotEnums.CELEBRATIONS_BIG_HUGE_WIN_TEXTURE_COUNT; ++iLayer)
				{
					// The same pSprites[iLayer] instance is attached to both the forward and the
					// reverse composition.
					_sprites_BigHugeWins[ICelebration].GetAEComp().ReplaceLayerWithPhantomSprite(iWinningToICelebrationLayerOrder[iLayer], pSprites[iLayer]);
					_sprites_ReverseBigHugeWins[ICelebration].GetAEComp().ReplaceLayerWithPhantomSprite(iWinningToICelebrationLayerOrder[iLayer], pSprites[iLayer]);
				}

				// Each column layer gets a fresh texture sprite, so the four column attachments
				// are separate instances.
				_sprites_BigHugeWins[ICelebration].GetAEComp().ReplaceLayerWithPhantomSprite(
					WildLotusSlotEnums.LAYERS_Cel_Wins_ATTACH_Cel_Column_11, PhantomSpriteFactory.CreateTextureSprite(pColumnTexture, _point_WorldMid, 1.0f)
				);

				_sprites_BigHugeWins[ICelebration].GetAEComp().ReplaceLayerWithPhantomSprite(
					WildLotusSlotEnums.LAYERS_Cel_Wins_ATTACH_Cel_Column_12, PhantomSpriteFactory.CreateTextureSprite(pColumnTexture, _point_WorldMid, 1.0f)
				);

				_sprites_ReverseBigHugeWins[ICelebration].GetAEComp().ReplaceLayerWithPhantomSprite(
					WildLotusSlotEnums.LAYERS_Cel_Wins_ATTACH_Cel_Column_11, PhantomSpriteFactory.CreateTextureSprite(pColumnTexture, _point_WorldMid, 1.0f)
				);

				_sprites_ReverseBigHugeWins[ICelebration].GetAEComp().ReplaceLayerWithPhantomSprite(
					WildLotusSlotEnums.LAYERS_Cel_Wins_ATTACH_Cel_Column_12, PhantomSpriteFactory.CreateTextureSprite(pColumnTexture, _point_WorldMid, 1.0f)
				);

				_sprites_BigHugeWins[ICelebration].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_ReverseBigHugeWins[ICelebration].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				// Only the reverse copy is flipped. This is what makes
				// StartReverseCelebrationAnimations play the banner backwards.
				_sprites_ReverseBigHugeWins[ICelebration].GetAEComp().FlipPlayback();
			}
		}

		protected override void HandleMainAreaTextures()
		{
			base.HandleMainAreaTextures();

			float fTriggerTime = PhantomUtil.PhantomGetTimeMS();

			// Cleared first so a lower-level win cannot inherit a pending particle start from an
			// earlier big or huge win.
			_bCanStartParticlesAfterBanner = false;

			// During free spins, or after a five-of-a-kind display, no level is set and
			// _currentCelebration keeps its previous value.
			if (!m_bDoingFreeSpins && !_bHadFiveOakShown)
			{
				if (iCurrentCelebrationLevel == 1)
				{
					_currentCelebration = CurrentCelebration.COINSONLY;
					_sprite_Sounds.QueuePlaySound(fTriggerTime, _assetMap_Game.sample_WildLotus_NiceWin);
					_bShouldWaitToPlaySound = true;
				}
				else if (iCurrentCelebrationLevel == 2)
				{
					_currentCelebration = CurrentCelebration.BIG;
					StartCelebrationAnimations(fTriggerTime, WildLotusSlotEnums.CELEBRATIONS_BIG);
					// With fTriggerTime = T, the forward banner starts at T and the reverse starts
					// at T + 2500.
					StartReverseCelebrationAnimations(fTriggerTime + WildLotusSlotEnums.CELEBRATIONS_DELAY_BEFORE_REVERSE_PLAYS);
					// Starts the banner timer, so particles are withheld until it reports
					// complete.
					_sprite_BigHugeWinTimer.QueueDummyAction(fTriggerTime, 3500);
					_bCanStartParticlesAfterBanner = true;
					_bShouldWaitToPlaySound = true;
				}
				else if (iCurrentCelebrationLevel == 3)
				{
					_currentCelebration = CurrentCelebration.HUGE;
					StartCelebrationAnimations(fTriggerTime, WildLotusSlotEnums.CELEBRATIONS_HUGE);
					StartReverseCelebrationAnimations(fTriggerTime + WildLotusSlotEnums.CELEBRATIONS_DELAY_BEFORE_REVERSE_PLAYS);
					_sprite_BigHugeWinTimer.QueueDummyAction(fTriggerTime, 3500);
					_bCanStartParticlesAfterBanner = true;
					_bShouldWaitToPlaySound = true;
				}
			}
		}

		protected override void HandleMainAreaParticles()
		{
			// Until the banner timer's queued action completes, the base particles are skipped.
			// DrawMainAreaCelebrations retries once it does.
			if(_sprite_BigHugeWinTimer.ActionsComplete())
				base.HandleMainAreaParticles();
		}

		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();

			for (int ICelebration = 0; ICelebration < WildLotusSlotEnums.CELEBRATIONS_COUNT; ICelebration++)
			{
				// Clearing the queues before stopping keeps delayed fades and starts from
				// restarting the banners after the stop.
				_sprites_BigHugeWins[ICelebration].ClearActionsQueue();
				_sprites_BigHugeWins[ICelebration].StopAnimation();
				_sprites_BigHugeWins[ICelebration].SetFadeLevel(0);
				_sprites_ReverseBigHugeWins[ICelebration].ClearActionsQueue();
				_sprites_ReverseBigHugeWins[ICelebration].StopAnimation();
				_sprites_ReverseBigHugeWins[ICelebration].SetFadeLevel(0.0f);
			}

			// Drops any delayed celebration sounds and the banner timer's pending action.
			_sprite_Sounds.ClearActionsQueue();
			_sprite_BigHugeWinTimer.ClearActionsQueue();
		}

		protected override void StopWinMeterCelebrations()
		{
			base.StopWinMeterCelebrations();
			// Drops queued celebration sounds, including any delayed paying-out sound.
			_sprite_Sounds.ClearActionsQueue();
		}

		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();

			// Loops by the forward array's length. Both arrays are created with CELEBRATIONS_COUNT
			// entries.
			for (int ICelebration = 0; ICelebration < _sprites_BigHugeWins.Length; ICelebration++)
			{
				_sprites_BigHugeWins[ICelebration].Update();
				_sprites_BigHugeWins[ICelebration].Draw();

				_sprites_ReverseBigHugeWins[ICelebration].Update();
				_sprites_ReverseBigHugeWins[ICelebration].Draw();
			}

			_sprite_Sounds.Update();

			_sprite_BigHugeWinTimer.Update();

			if (_sprite_BigHugeWinTimer.ActionsComplete() && _bCanStartParticlesAfterBanner)
			{
				// Cleared before the call so particles start only once per banner.
				_bCanStartParticlesAfterBanner = false;
				HandleMainAreaParticles();
			}
		}
	
		private void StartCelebrationAnimations(float fStartTime, int iCelebrationLevel)
		{
			_sprites_BigHugeWins[iCelebrationLevel].QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
			_sprites_BigHugeWins[iCelebrationLevel].QueueStartAnimation(fStartTime);

			// Index 0 (big) plays the big-win sample, and any other index plays the huge-win
			// sample.
			if (iCelebrationLevel == 0)
				_sprite_Sounds.QueuePlaySound(fStartTime, _assetMap_Game.sample_WildLotus_BigWin);
			else
				_sprite_Sounds.QueuePlaySound(fStartTime, _assetMap_Game.sample_WildLotus_HugeWin);
		}

		private void StartReverseCelebrationAnimations(float fStartTime)
		{
			switch (_currentCelebration)
			{
				case WildLotusSlotCelebrations.CurrentCelebration.BIG:
                    // At the reverse start time, queues a fade on the forward banner, then a fade
                    // and playback start on the flipped copy at the same moment.
                    _sprites_BigHugeWins[WildLotusSlotEnums.CELEBRATIONS_BIG].QueueFade(fStartTime, 1.0f, 0.0f);
                    _sprites_ReverseBigHugeWins[WildLotusSlotEnums.CELEBRATIONS_BIG].QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
					_sprites_ReverseBigHugeWins[WildLotusSlotEnums.CELEBRATIONS_BIG].QueueStartAnimation(fStartTime);
					break;
				case WildLotusSlotCelebrations.CurrentCelebration.HUGE:
					_sprites_BigHugeWins[WildLotusSlotEnums.CELEBRATIONS_HUGE].QueueFade(fStartTime, 1.0f, 0.0f);
					_sprites_ReverseBigHugeWins[WildLotusSlotEnums.CELEBRATIONS_HUGE].QueueFadeFromCurrent(fStartTime, 1.0f, 0.0f);
					_sprites_ReverseBigHugeWins[WildLotusSlotEnums.CELEBRATIONS_HUGE].QueueStartAnimation(fStartTime);
					break;
			}
		}

		protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom,
			bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
		{
			// Stored in the shared field that HandleMainAreaTextures and PlayPayingOutSound read
			// later.
			iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);

            float fPaidTime = PhantomUtil.PhantomGetTimeMS();

			if (!m_bDoingFreeSpins && !_bHadFiveOakShown)
			{
				// Gated by the inherited m_bDoingFreeSpins field, not the bDoingFreeSpins
				// parameter. For levels 1 to 3 the countup starts 4000 after now.
				if (iCurrentCelebrationLevel == 1 || iCurrentCelebrationLevel == 2 || iCurrentCelebrationLevel == 3)
					fPaidTime += WildLotusSlotEnums.CELEBRATION_DELAY_FOR_SOUND;
			}

			// Credits already applied by the pre-pay offset are excluded. With credits 500 and
			// lPrePayOffset 100, 400 is counted up, and the offset is then zeroed so it is
			// subtracted only once.
			AddToAccumulator(credits - lPrePayOffset, GetCountupDuration(betAmount, credits - lPrePayOffset), fPaidTime);
			lPrePayOffset = 0;

            if (GetShowCelebrations())
            {
			    HandleMainAreaCelebrations();
			    HandleWinMeterCelebrations();
            }

			PlayPayingOutSound(bDoingFreeSpins);
		}

		/// <summary>
		/// The parameter hides the inherited field of the same name, so the free-spin branch
		/// follows the caller's argument.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
            // Uses the flag set during HandleMainAreaTextures. For a level 1 to 3 win the sound
            // then starts 4000 after now, matching the countup delay.
            float fPaidTime = (_bShouldWaitToPlaySound) ? PhantomUtil.PhantomGetTimeMS() + WildLotusSlotEnums.CELEBRATION_DELAY_FOR_SOUND : PhantomUtil.PhantomGetTimeMS();

			_bShouldWaitToPlaySound = false;

			if (m_bDoingFreeSpins)
			{
				FadeInFreeSpinMusicCounter(50.0f);
				FadeOutFreeSpinMusic(500.0f, (int)GetFreeSpinMusicVolumeDuringCountup());
			}
			else if (IsCounterLoop(iCurrentCelebrationLevel))
			{
				// Starts the counter loop only when both the loop controller and a loop sample
				// exist. A null stinger is passed through as is.
				PhantomSample pLoopSample = GetCounterLoop(iCurrentCelebrationLevel);
				PhantomSample pStinger = GetStinger(iCurrentCelebrationLevel);

				if (m_pSlotCounterLoop != null && pLoopSample != null)
					m_pSlotCounterLoop.Start(pLoopSample, pStinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
			}
			else
			{
				PhantomSample pCelebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				
				if (pCelebrationSample != null)
				{
					// When bDoesBangupLoop is set, the sample is queued with the extra true
					// argument, otherwise without it.
					if (!bDoesBangupLoop)
						_sprite_Sounds.QueuePlaySound(fPaidTime, pCelebrationSample);
                    else
						_sprite_Sounds.QueuePlaySound(fPaidTime, pCelebrationSample, true);

					if (pSprite_BaseCountersController != null)
					{
						// Resets the counter controllers, then holds the counters controller busy
						// with a dummy action lasting the countup duration selected by
						// iBangupSampleIndex.
						pSprite_BaseCountersController.ClearActionsQueue();
						if (pSprite_BaseStingersController != null)
							pSprite_BaseStingersController.ClearActionsQueue();
						pSprite_BaseCountersController.QueueDummyAction(fPaidTime, fCountupDurations[iBangupSampleIndex]);
					}
				}
			
			}
		}
	}
}
