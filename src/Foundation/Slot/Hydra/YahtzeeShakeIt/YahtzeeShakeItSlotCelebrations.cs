/*
 * Runs a base-game big-win celebration whenever the celebration level is at least 1 outside free
 * spins. It replaces the standard celebration sample with a big-win sprite, a dimming box, tally
 * text and music. HandleSlotPaidOut records the win, delays the big-win count-up and, when
 * celebrations are shown, reaches PlayBigWin through HandleMainAreaCelebrations;
 * HandleMainAreaSamples queues the music. With BigWinShouldBangup the tally counts up and stops
 * along with the main-area celebrations; otherwise a fixed tally stops on a timer or a mouse
 * release. StopBigWin fades out over 2150 ms before BigWinTurnedOff restores the ambient music,
 * and KillBigWin does this within about 20 ms.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.YahtzeeShakeIt
{
	internal class YahtzeeShakeItSlotCelebrations : HydraSlotCelebrations
	{
		private PhantomSprite _sprite_BigWin = null;
		/// <summary>
		/// Shows the win: a fixed amount without bangup, or the live accumulator value with bangup.
		/// </summary>
		private PhantomSprite _spriteFont_Tally = null;
		private PhantomSprite _sprite_BlackBox = null;
		/// <summary>
		/// Holds the timed big-win sounds; it is cleared whenever the big win stops early, so
		/// queued loops cannot start afterwards.
		/// </summary>
		private PhantomSprite _sprite_SoundHandler = null;
		/// <summary>
		/// Used only as a timer: its dummy action marks when a non-bangup big win stops by itself.
		/// </summary>
		private PhantomSprite _sprite_StopBigWinTimer = null;
		private PhantomSample _sample_BaseAmbientMusic = null;
		private PhantomSample _sample_BigWinCrowdCheer = null;
		private PhantomSample _sample_BigWinBaseIntro = null;
		private PhantomSample _sample_BigWinBaseLoop = null;
		private PhantomSample _sample_BigWinBaseEnd = null;
		private PhantomSample _sample_BigWinBaseBangupLoop = null;
		private PhantomSample _sample_BigWinBaseBangupEnd = null;
		/// <summary>
		/// True from StopBigWin until BigWinTurnedOff; exposed through IsBigWinTurningOff.
		/// </summary>
		private bool _bTurningOffBigWin = false;
		/// <summary>
		/// Credits of the last payout, shown as the fixed tally when not banging up.
		/// </summary>
		private long winAmount = 0;
		/// <summary>
		/// Guards StopBigWin so it runs once per big win. It is reset when a new big win starts,
		/// and KillBigWin sets it to block a later stop.
		/// </summary>
		private bool _bHasUserClickedThroughBigWin;
		/// <summary>
		/// Set while the non-bangup auto-stop timer is pending; UpdateBigWinAnimation stops the big
		/// win when the timer runs out.
		/// </summary>
		private bool _bBigWinQueuedToStop = false;
		private bool _bBigWinInProgress = false;
		/// <summary>
		/// Intro sample length minus 10 ms: the point at which the loops start and the count-up
		/// begins.
		/// </summary>
		private float BASE_BIG_WIN_BANGUP_DELAY;
		/// <summary>
		/// Target length of a banged-up big win measured from payout; the count-up fills what is
		/// left after the intro. E.g. a 3010 ms intro gives a delay of 3000 and a count-up of 8887.
		/// </summary>
		private const float BASE_BIG_WIN_DURATION = 11887f;
		private const int BIG_WIN_TIMER_ID = 123;
		
		public YahtzeeShakeItSlotCelebrations(YahtzeeShakeItAssetMap assetMap_Game, PhantomSprite sprite_BlackBox, bool showingCash)
			: base(showingCash)
		{
			this._sprite_BigWin = assetMap_Game.CreateSprite("BigWin_Animation", 0, assetMap_Game.Coords.GetMidPoint(1), 0f, true, false);
			PhantomRect phantomRect = assetMap_Game.Coords.GetRect(44);
			this._spriteFont_Tally = assetMap_Game.CreateSprite("BigWin_Font_", 4, phantomRect.Center(), 0f, true, false);
			this._spriteFont_Tally.SetDrawWithinWidth(phantomRect.w);
			this._sprite_BlackBox = sprite_BlackBox;
			this._sprite_BlackBox.SetScale(60f);
			this._sprite_SoundHandler = new PhantomSprite();
			this._sprite_StopBigWinTimer = new PhantomSprite();
			this._sample_BaseAmbientMusic = assetMap_Game.sample_YAHTZEE_REELSPINS;
			this._sample_BigWinCrowdCheer = assetMap_Game.sample_BONUS_CHEERS_HIGH;
			this._sample_BigWinBaseIntro = assetMap_Game.sample_BIGWIN_2013_Intro;
			this._sample_BigWinBaseLoop = assetMap_Game.sample_BIGWIN_2013_Loop;
			this._sample_BigWinBaseEnd = assetMap_Game.sample_BIGWIN_2013_End;
			this._sample_BigWinBaseBangupLoop = assetMap_Game.sample_BIGWIN_2013_bangup_Loop;
			this._sample_BigWinBaseBangupEnd = assetMap_Game.sample_BIGWIN_2013_bangup_End;
			this.BigWinInProgress = false;
			this.BASE_BIG_WIN_BANGUP_DELAY = this._sample_BigWinBaseIntro.GetSampleLength() - 10f;
		}

		/// <summary>
		/// True for any win at celebration level 1 or above outside free spins; several overrides
		/// switch behaviour on it.
		/// </summary>
		public bool IsPlayingBigWin
		{
			get { return this.iCurrentCelebrationLevel >= 1 && !this.m_bDoingFreeSpins; }
		}
		
		/// <summary>
		/// This override does nothing during free spins. The click-through flag is cleared before
		/// PlayBigWin so the new big win can be stopped once.
		/// </summary>
		protected override void HandleMainAreaCelebrations()
		{
			if (!this.m_bDoingFreeSpins)
			{
				base.HandleMainAreaCelebrations();
				if (IsPlayingBigWin)
				{
					this._bHasUserClickedThroughBigWin = false;
					this.PlayBigWin();
				}
			}
		}
		
		/// <summary>
		/// Queues the intro and crowd cheer now, then the loop samples at the bangup delay so they
		/// follow the intro; the bangup loop is added only in bangup mode. Ambient music is faded
		/// here, and the matching call in BigWinTurnedOff uses a target of 100 instead of 0.
		/// </summary>
		protected override void HandleMainAreaSamples()
		{
			if (IsPlayingBigWin)
			{
				float fQueuedTime = PhantomUtil.PhantomGetTimeMS();
				if (!this._sample_BaseAmbientMusic.IsPlaying())
				{
					this.StartBangups();
				}
				this._sample_BaseAmbientMusic.SetFade(100f, this._sample_BaseAmbientMusic.GetVolume(), 0);
				this._sprite_SoundHandler.QueuePlaySound(fQueuedTime, this._sample_BigWinBaseIntro);
				this._sprite_SoundHandler.QueuePlaySound(fQueuedTime, this._sample_BigWinCrowdCheer, true);
				fQueuedTime += this.BASE_BIG_WIN_BANGUP_DELAY;
				if (this.BigWinShouldBangup)
				{
					this._sprite_SoundHandler.QueuePlaySound(fQueuedTime, this._sample_BigWinBaseBangupLoop, true);
				}
				this._sprite_SoundHandler.QueuePlaySound(fQueuedTime, this._sample_BigWinBaseLoop, true);
			}
		}
		
		/// <summary>
		/// Only bangup big wins end here; non-bangup ones end through the timer or a click in
		/// UpdateBigWinAnimation. Clearing queued sounds first keeps the loops from starting after
		/// the stop.
		/// </summary>
		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();
			if (IsPlayingBigWin && this.BigWinShouldBangup)
			{
				this._sprite_SoundHandler.ClearActionsQueue();
				this.StopBigWin();
			}
		}

		/// <summary>
		/// Does not play the sample itself. It sets the sample's volume when there is a count-up,
		/// clears pending stinger and counter actions, and queues a dummy action lasting the
		/// count-up on the counters controller. During a big win GetCelebrationSample returns null,
		/// so nothing happens.
		/// </summary>
		protected override void PlayCelebrationSample()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			PhantomSample sample_Celebration = this.GetCelebrationSample(this.iCurrentCelebrationLevel);
			HasStingerPlayed = false;
			if (sample_Celebration != null)
			{
				if (ShouldPlayCelebrationSample(sample_Celebration))
				{
					sample_Celebration.SetVolume(100f);
				}
				if (this.pSprite_BaseCountersController != null)
				{
					this.pSprite_BaseCountersController.ClearActionsQueue();
					if (this.pSprite_BaseStingersController != null)
					{
						this.pSprite_BaseStingersController.ClearActionsQueue();
					}
					this.pSprite_BaseCountersController.QueueDummyAction(fTime, this.fCurrentCountUpDuration);
				}
			}
		}

		/// <summary>
		/// Any positive count-up duration qualifies, whatever the sample.
		/// </summary>
		protected override bool ShouldPlayCelebrationSample(PhantomSample sample_Celebration)
		{
			return this.fCurrentCountUpDuration > 0f;
		}

		/// <summary>
		/// Skipped entirely during a big win, whose sounds StopBigWin handles. In free spins it
		/// moves from counter music back to free-spin music over 500 ms, and queues the free-spin
		/// stinger 250 ms later if that controller is idle.
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			if (!this.IsPlayingBigWin)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				if (this.m_pSlotCounterLoop != null)
				{
					this.m_pSlotCounterLoop.Stop();
				}
				if (this.m_bDoingFreeSpins)
				{
					if (this.pSprite_FreeSpinMusicController != null && this.pSprite_FreeSpinCounterController != null)
					{
						this.FadeOutFreeSpinMusicCounter(500f);
						this.FadeInFreeSpinMusic(500f);
						if (this.pSample_FreeSpinsStinger != null && this.pSprite_FreeSpinStingerController != null && this.pSprite_FreeSpinStingerController.ActionsComplete())
						{
							this.pSprite_FreeSpinStingerController.QueuePlaySound(fTime + 250f, this.pSample_FreeSpinsStinger, false);
						}
					}
				}
				else if (this.pSprite_BaseCountersController != null)
				{
					PhantomSample sample_Celebration = this.GetCelebrationSample(this.iCurrentCelebrationLevel);
					PhantomSample sample_Stinger = this.GetCelebrationStinger(this.iCurrentCelebrationLevel);
					if (sample_Celebration != null)
					{
						// The celebration sample fades only after a count-up, and only when
						// trailing audio is off or the accumulator is still adjusting.
						if ((!this.playTrailingAudioForBangups || this.m_Accumulator_winAmount.IsAdjusting()) && this.fCurrentCountUpDuration > 0f)
						{
							sample_Celebration.SetFade((float)this.fBangupFadeOutDuration, 100f, 0);
						}
					}
					// The stinger plays at most once per celebration: PlayCelebrationSample clears
					// HasStingerPlayed, and a dummy action the length of the stinger keeps its
					// controller busy.
					if (this.ShouldPlayStinger && !this.HasStingerPlayed && this.pSprite_BaseStingersController != null && sample_Stinger != null && this.fCurrentCountUpDuration > 0f && this.pSprite_BaseStingersController.ActionsComplete() && !sample_Stinger.IsPlaying())
					{
						this.pSprite_Timer.QueuePlaySound(fTime, sample_Stinger);
						this.pSprite_BaseStingersController.QueueDummyAction(fTime, sample_Stinger.GetSampleLength());
						this.HasStingerPlayed = true;
					}
				}
			}
		}

		/// <summary>
		/// Non-bangup big wins skip the base stop here; StopBigWin calls it when the big win ends.
		/// </summary>
		protected override void StopWinMeterCelebrations()
		{
			if (this.IsPlayingBigWin)
			{
				if (this.BigWinShouldBangup)
				{
					base.StopWinMeterCelebrations();
				}
			}
			else
			{
				base.StopWinMeterCelebrations();
			}
		}

		/// <summary>
		/// In bangup mode the count-up is fixed whatever the bet and win, so the tally ends with
		/// the big-win sequence.
		/// </summary>
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			if (this.IsPlayingBigWin && this.BigWinShouldBangup)
			{
				return BASE_BIG_WIN_DURATION - this.BASE_BIG_WIN_BANGUP_DELAY;
			}
			return base.GetCountupDuration(betAmount, totalWinAmount);
		}
		
		/// <summary>
		/// Returning null during a big win suppresses the standard celebration sample in
		/// PlayCelebrationSample and StopCreditCounterLoop.
		/// </summary>
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			if (!this.IsPlayingBigWin)
			{
				return base.GetCelebrationSample(iCelebrationLevel);
			}
			return null;
		}

		/// <summary>
		/// The sound and timer sprites must be updated here for their queued actions to fire.
		/// </summary>
		public override void Update()
		{
			base.Update();
			this._sprite_SoundHandler.Update();
			this._sprite_StopBigWinTimer.Update();
			this.UpdateBigWinAnimation();
		}

		/// <summary>
		/// Draw order sets the layering: the dim box first, then the standard celebrations, then
		/// the big-win sprite and tally on top.
		/// </summary>
		public override void DrawMainAreaCelebrations()
		{
			this._sprite_BlackBox.Draw();
			base.DrawMainAreaCelebrations();
			this._sprite_BigWin.Draw();
			this._spriteFont_Tally.Draw();
		}

		/// <summary>
		/// Fades the sprite, the tally and a 0.65 dim box in over 150 ms, and starts the lights
		/// staggered by 50 ms each; e.g. the third light starts 100 ms after the first. Non-bangup
		/// mode fixes the tally at winAmount and arms the 8140 ms auto-stop.
		/// </summary>
		private void PlayBigWin()
		{
			float fQueuedTime = HydraTime.Time;
			float fFadeDuration = 150f;
			float fFlashDuration = 50f;
			this.BigWinInProgress = true;
			AnimatingAEComposition bigWinAEcomp = this._sprite_BigWin.GetAEComp();
			this._sprite_BigWin.QueueFade(fQueuedTime, 0f, 1f, fFadeDuration);
			this._sprite_BlackBox.QueueFade(fQueuedTime, 0f, 0.65f, fFadeDuration);
			if (!this.BigWinShouldBangup)
			{
				this._bHasUserClickedThroughBigWin = false;
				this._spriteFont_Tally.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.winAmount, true, this.m_iBetPerLine >= 100L, false, 1, this.m_bShowWinAsCash));
				this._sprite_StopBigWinTimer.QueueDummyAction(fQueuedTime + 8140f, 0f);
				this._bBigWinQueuedToStop = true;
			}
			this._spriteFont_Tally.QueueFade(fQueuedTime, 0f, 1f, fFadeDuration);
			for (int i = 0; i < YahtzeeShakeItSlotEnums.LAYERS_BigWin_Lights.Length; i++)
			{
				PhantomSprite currentLightSprite = bigWinAEcomp.GetLayer(YahtzeeShakeItSlotEnums.LAYERS_BigWin_Lights[i]).GetReplacementSprite();
				this.QueueLightAnimation(fQueuedTime, currentLightSprite);
				// Each light is made fully transparent first, so its 50 ms fade starts from
				// invisible.
				currentLightSprite.SetFadeLevel(0f);
				currentLightSprite.QueueFade(fQueuedTime, 0f, 1f, fFlashDuration);
				fQueuedTime += fFlashDuration;
			}
		}

		/// <summary>
		/// The celebration level must be set before IsPlayingBigWin and GetCountupDuration are
		/// read. The accumulator gets credits minus lPrePayOffset; e.g. 5000 credits with 1200
		/// prepaid adds 3800. For a big win the count starts at the bangup delay, and the offset is
		/// then zeroed so it applies to one payout only.
		/// </summary>
		protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
		{
			this.winAmount = credits;
			this.iCurrentCelebrationLevel = this.GetPayoutThreshold(betAmount, credits);
			float fQueuedTime = PhantomUtil.PhantomGetTimeMS();
			if (this.IsPlayingBigWin)
			{
				fQueuedTime += this.BASE_BIG_WIN_BANGUP_DELAY;
				this.AddToAccumulator(credits - this.lPrePayOffset, this.GetCountupDuration(betAmount, credits - this.lPrePayOffset), fQueuedTime);
			}
			else
			{
				this.AddToAccumulator(credits - this.lPrePayOffset, this.GetCountupDuration(betAmount, credits - this.lPrePayOffset), fQueuedTime);
			}
			this.lPrePayOffset = 0L;
			if (GetShowCelebrations())
			{
				this.HandleMainAreaCelebrations();
				this.HandleWinMeterCelebrations();
			}
			this.PlayPayingOutSound(bDoingFreeSpins);
		}

		/// <summary>
		/// Stops once per big win. Samples fade at once and the end sample fades in; the cheer
		/// fades at 2000 ms and the visuals fade from 2000 to 2150 ms. BigWinTurnedOff fires at
		/// 2150 ms, after those fades end. Non-bangup mode stops the win meter here because
		/// StopWinMeterCelebrations skipped it.
		/// </summary>
		private void StopBigWin()
		{
			if (!this._bHasUserClickedThroughBigWin)
			{
				this._bHasUserClickedThroughBigWin = true;
				this._bTurningOffBigWin = true;
				float fFlashStopDuration = 150f;
				float fFadeOutDuration = 2000f;
				float fQueuedTime = HydraTime.Time + fFadeOutDuration;
				if (this._sample_BigWinBaseIntro.IsPlaying())
				{
					this._sample_BigWinBaseIntro.SetFadeOut(100f);
				}
				if (this._sample_BigWinBaseLoop.IsPlaying())
				{
					this._sample_BigWinBaseLoop.SetFadeOut(100f);
				}
				this._sample_BigWinBaseEnd.SetFadeIn(100f, 100f, 1);
				if (this.BigWinShouldBangup)
				{
					if (this._sample_BigWinBaseBangupLoop.IsPlaying())
					{
						this._sample_BigWinBaseBangupLoop.SetFadeOut((float)this.fBangupFadeOutDuration);
					}
					this._sample_BigWinBaseBangupEnd.Play();
				}
				else
				{
					base.StopWinMeterCelebrations();
				}
				HydraTime.StartTimer(fFadeOutDuration, false, -1, new Action(FadeOutSounds));
				this._spriteFont_Tally.QueueFadeFromCurrent(fQueuedTime, 0f, fFlashStopDuration);
				this._sprite_BlackBox.QueueFadeFromCurrent(fQueuedTime, 0f, fFlashStopDuration);
				this._sprite_BigWin.QueueFadeFromCurrent(fQueuedTime, 0f, fFlashStopDuration);
				HydraTime.StartTimer(fFadeOutDuration + fFlashStopDuration, false, -1, new Action(BigWinTurnedOff));
			}
		}
		
		private void FadeOutSounds()
		{
			this._sample_BigWinCrowdCheer.SetFadeOut(150f);
		}
		
		/// <summary>
		/// Level 0 makes IsPlayingBigWin false and ends the big-win branches. Ambient music fades
		/// back, and the counter samples loop again if it had stopped.
		/// </summary>
		private void BigWinTurnedOff()
		{
			this._bTurningOffBigWin = false;
			this.iCurrentCelebrationLevel = 0;
			if (!this._sample_BaseAmbientMusic.IsPlaying())
			{
				this.StartBangups();
			}
			this._sample_BaseAmbientMusic.SetFade(150f, this._sample_BaseAmbientMusic.GetVolume(), 100);
			this.BigWinInProgress = false;
		}
		
		/// <summary>
		/// Splits the light's animation into four equal shifts, making two start-end-start blinks,
		/// and returns the end time. E.g. an 800 ms animation gives 200 ms shifts that end 800 ms
		/// after fTime.
		/// </summary>
		private float QueueLightAnimation(float fTime, PhantomSprite sprite_Light)
		{
			float fIndividualBlinkDuration = sprite_Light.GetAEComp().GetAnimationDuration(-1, -1, -1f) / 4f;
			sprite_Light.SetColor(YahtzeeShakeItSlotEnums.COLOR_Light_Start);
			sprite_Light.QueueStartAnimation(fTime);
			for (int i =  0; i < 2; i++)
			{
				sprite_Light.QueueColorShift(fTime, YahtzeeShakeItSlotEnums.COLOR_Light_Start, YahtzeeShakeItSlotEnums.COLOR_Light_End, fIndividualBlinkDuration);
				fTime += fIndividualBlinkDuration;
				sprite_Light.QueueColorShift(fTime, YahtzeeShakeItSlotEnums.COLOR_Light_End, YahtzeeShakeItSlotEnums.COLOR_Light_Start, fIndividualBlinkDuration);
				fTime += fIndividualBlinkDuration;
			}
			return fTime;
		}
		
		/// <summary>
		/// In bangup mode the tally tracks the accumulator each frame. Otherwise a mouse release
		/// stops the big win early and cancels the queued sounds and the auto-stop timer, or the
		/// timer stops it once its dummy action completes.
		/// </summary>
		private void UpdateBigWinAnimation()
		{
			if (this.IsPlayingBigWin)
			{
				if (this.BigWinShouldBangup)
				{
					this._spriteFont_Tally.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.m_Accumulator_winAmount.GetCurrentValue(), true, this.m_iBetPerLine >= 100L, true, 1, this.m_bShowWinAsCash));
				}
				else if (!this._bHasUserClickedThroughBigWin && PhantomUtil.IsMouseButtonUp())
				{
					this._sprite_SoundHandler.ClearActionsQueue();
					this.StopBigWin();
					this._bBigWinQueuedToStop = false;
					this._sprite_StopBigWinTimer.ClearActionsQueue();
				}
				if (this._bBigWinQueuedToStop && this._sprite_StopBigWinTimer.ActionsComplete())
				{
					this._bBigWinQueuedToStop = false;
					this.StopBigWin();
				}
			}
			this._sprite_BigWin.Update();
			this._sprite_BlackBox.Update();
			this._spriteFont_Tally.Update();
			// While the big-win sprite is at all visible, lights whose blinks have finished are
			// requeued from now, so they keep blinking until it has fully faded.
			if (this._sprite_BigWin.GetFadeLevel() > 0f)
			{
				AnimatingAEComposition bigWinAEcomp = this._sprite_BigWin.GetAEComp();
				for (int i = 0; i < YahtzeeShakeItSlotEnums.LAYERS_BigWin_Lights.Length; i++)
				{
					PhantomSprite currentLightSprite = bigWinAEcomp.GetLayer(YahtzeeShakeItSlotEnums.LAYERS_BigWin_Lights[i]).GetReplacementSprite();
					if (currentLightSprite.ActionsComplete())
					{
						this.QueueLightAnimation(HydraTime.Time, currentLightSprite);
					}
				}
			}
		}
		
		public bool IsBigWinTurningOff()
		{
			return this._bTurningOffBigWin;
		}
		
		public bool BigWinShouldBangup { get; set; }

		public bool BigWinInProgress { get; set; }

		/// <summary>
		/// Sets the flags so neither StopBigWin nor the auto-stop can run again. It clears every
		/// action queue before queuing 10 ms fades, so no earlier fades or sounds resume, then does
		/// BigWinTurnedOff's reset itself.
		/// </summary>
		public void KillBigWin()
		{
			this._bHasUserClickedThroughBigWin = true;
			this._bTurningOffBigWin = false;
			this._bBigWinQueuedToStop = false;
			base.StopWinMeterCelebrations();
			float fFlashStopDuration = 10f;
			float fFadeOutDuration = 10f;
			float fQueuedTime = HydraTime.Time + fFadeOutDuration;
			this._sprite_StopBigWinTimer.ClearActionsQueue();
			this._sprite_SoundHandler.ClearActionsQueue();
			if (this._sample_BigWinBaseIntro.IsPlaying())
			{
				this._sample_BigWinBaseIntro.SetFadeOut(10f);
			}
			if (this._sample_BigWinBaseLoop.IsPlaying())
			{
				this._sample_BigWinBaseLoop.SetFadeOut(10f);
			}
			if (this.BigWinShouldBangup && this._sample_BigWinBaseBangupLoop.IsPlaying())
			{
				this._sample_BigWinBaseBangupLoop.SetFadeOut((float)this.fBangupFadeOutDuration);
			}
			if (this._sample_BigWinBaseEnd.IsPlaying())
			{
				this._sample_BigWinBaseEnd.SetFadeOut(10f);
			}
			this._spriteFont_Tally.ClearActionsQueue();
			this._spriteFont_Tally.QueueFadeFromCurrent(fQueuedTime, 0f, fFlashStopDuration);
			this._sprite_BlackBox.ClearActionsQueue();
			this._sprite_BlackBox.QueueFadeFromCurrent(fQueuedTime, 0f, fFlashStopDuration);
			this._sprite_BigWin.ClearActionsQueue();
			this._sprite_BigWin.QueueFadeFromCurrent(fQueuedTime, 0f, fFlashStopDuration);
			this._sample_BigWinCrowdCheer.SetFadeOut(10f);
			this._bTurningOffBigWin = false;
			this.iCurrentCelebrationLevel = 0;
			if (!this._sample_BaseAmbientMusic.IsPlaying())
			{
				this.StartBangups();
			}
			this._sample_BaseAmbientMusic.SetFade(10f, this._sample_BaseAmbientMusic.GetVolume(), 100);
			this.BigWinInProgress = false;
		}
		
		/// <summary>
		/// Loops every base counter sample; callers use it when they find the ambient music
		/// stopped.
		/// </summary>
		public void StartBangups()
		{
			for (int i = 0; i < pSamples_BaseCounters.Length; i++)
			{
				pSamples_BaseCounters[i].Loop(0f);
			}
		}
		
		/// <summary>
		/// Stops every base counter sample that StartBangups looped.
		/// </summary>
		public void StopBangups()
		{
			for (int i = 0; i < pSamples_BaseCounters.Length; i++)
			{
				pSamples_BaseCounters[i].Stop();
			}
		}
	}
}
