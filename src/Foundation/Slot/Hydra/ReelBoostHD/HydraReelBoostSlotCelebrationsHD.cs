/*
 * Runs the win celebration for a reel-boost slot on top of HydraSlotCelebrations.
 * GetCountupDuration picks a bangup sample and countup time from the win/bet ratio, and
 * GetPayoutThreshold maps that ratio to celebration levels 0–3. On big wins,
 * HandleMainAreaTextures, HandleMainAreaParticles and PlayPayingOutSound queue fades, scales and
 * sounds on sprites at absolute media times. The otherwise idle sprites SBW_Dummy, MBW_Dummy,
 * DummyFader and RB_Timer act as timers, and UpdateFlashingAssets and doFadeUpdate poll them, so
 * Update must run every frame. SetCoordLoader must come before AddTallyMeter and AddBigWinBorders,
 * and AddBigWinBorders before SetBigWinBorderTexture.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD
{
	public class HydraReelBoostSlotCelebrationsHD : HydraSlotCelebrations
	{
		/// <summary>
		/// Per-frame hook invoked at the end of Update; it points either at UpdateNothing or, while
		/// a bangup volume fade is running, at UpdateFadingBangup.
		/// </summary>
		protected delegate void FadeUpdateFunc();

		protected const int BW_STATE_INITIAL = 0;

		protected const int BW_STATE_BIGWIN = 1;

		protected const int BW_STATE_SUPER = 2;

		protected const int BW_STATE_MEGA = 3;

		protected const int BW_STATE_END = 4;

		/// <summary>
		/// Flash state stepped by UpdateFlashingAssets: DoBigWinCelebration sets 1 and
		/// DoSuperWinCelebration sets 2; then 2 goes to 4 when SBW_Dummy finishes, 4 to 3 when
		/// MBW_Dummy finishes, and 3 back to 0; the values match the BW_STATE_* numbering.
		/// </summary>
		protected int eSubGameState = -1;

		protected PhantomSprite pSprite_BorderLeft = new PhantomSprite();

		protected PhantomSprite pSprite_BorderColorLeft = new PhantomSprite();

		protected PhantomSprite pSprite_BorderRight = new PhantomSprite();

		protected PhantomSprite pSprite_BorderColorRight = new PhantomSprite();

		protected PhantomSprite pSprite_WhiteBorderRight = new PhantomSprite();

		protected PhantomSprite pSprite_WhiteBorderLeft = new PhantomSprite();

		protected PhantomSprite pSprite_BigWinBackground = new PhantomSprite();

		protected PhantomSprite pSprite_TallyMeter = new PhantomSprite();

		protected PhantomSprite pSprite_CreditsFont = new PhantomSprite();

		/// <summary>
		/// Timer sprite whose queued dummy action ends when the super-win stage is due, ending
		/// state 2 in UpdateFlashingAssets.
		/// </summary>
		protected PhantomSprite pSprite_SBW_Dummy = new PhantomSprite();

		/// <summary>
		/// Timer sprite whose queued dummy action ends when the mega-win stage is due, ending state
		/// 4 in UpdateFlashingAssets.
		/// </summary>
		protected PhantomSprite pSprite_MBW_Dummy = new PhantomSprite();

		/// <summary>
		/// Holds the queued win-music plays and fade-outs, the bonus-end sample and a dummy action
		/// that lasts the countup.
		/// </summary>
		protected PhantomSprite pSprite_RB_Timer = new PhantomSprite();

		/// <summary>
		/// Never drawn; its fade level from 0 to 1 serves as the volume envelope for a fading-in
		/// bangup sample.
		/// </summary>
		protected PhantomSprite pSprite_DummyFader = new PhantomSprite();

		protected PhantomSprite pSprite_WhiteBox;

		protected PhantomSprite pControlSprite;

		protected PhantomSample[] pSamples_Exclamations;

		protected PhantomSample pSample_RevisedBigWin;

		protected PhantomSample pSample_RevisedSuperWin;

		protected PhantomSample pSample_RevisedMegaWin;

		protected PhantomSample pSample_BonusEnd;

		/// <summary>
		/// Indexed by iBangupIndex - 1, so the eight slots match bangup indexes 1 to 8.
		/// </summary>
		protected PhantomSample[] pSample_Bangups = new PhantomSample[8];

		protected PhantomSample[] pSample_Stingers = new PhantomSample[8];

		/// <summary>
		/// The (0, 0) range is a placeholder; SetExclamations replaces it, and it must be called
		/// before DoBigWinCelebration, which indexes pSamples_Exclamations.
		/// </summary>
		protected RandomWithoutRepeat pRWR_Exclamations = new RandomWithoutRepeat(0, 0);

		/// <summary>
		/// Milliseconds after the big-win start at which a random exclamation is played.
		/// </summary>
		protected float fExclamationDelay = 1000f;

		/// <summary>
		/// Set by GetCountupDuration and read by PlayPayingOutSound to time RB_Timer and to decide
		/// whether a plain countup sound is needed.
		/// </summary>
		protected float fGlobalCountupDuration;

		protected PhantomTexture pTexture_BigWinBorderR;

		protected AnimatingTileMap pAnimTilemap_TallyMeterFont;

		protected float fBonusEndPlayDelay;

		protected PhantomPoint pPoint_WhiteBorderR;

		protected PhantomPoint pPoint_WhiteBorderL;

		protected int iBangupIndex;

		/// <summary>
		/// Absolute media time at which the bonus-end sample finishes, set in HandleBonusStarted
		/// and reset to 0 on the next spin start.
		/// </summary>
		protected float fTimeToWaitForBangupToFadeInForBonusEnd;

		protected float fBonusEndSampleLength;

		protected bool bDoingBigWin;

		/// <summary>
		/// True from HandleFreeSpinsEnded until the next SPIN_STARTED event; it blocks the big-win
		/// path and selects the bonus-end branch of PlayPayingOutSound.
		/// </summary>
		protected bool bHasFreeSpinsJustEnded;

		/// <summary>
		/// Read only by HandleMainAreaTextures, where it suppresses the big-win textures.
		/// </summary>
		protected bool bLastSpinWasFreeSpins;

		protected CoordLoader cl_ReelBoost;

		protected FadeUpdateFunc doFadeUpdate;

		protected PhantomSample pSample_BangupToFade;

		protected PhantomSample pSample_StingerToFade;

		protected float previousBangupFadeRequestedDuration;

		public HydraReelBoostSlotCelebrationsHD(bool showingCash)
			: base(showingCash)
		{
			// Starts in the idle flash state.
			eSubGameState = 0;
			// Gives the delegate a no-op target, so Update can call it without a null check.
			doFadeUpdate = UpdateNothing;
		}

		public void SetExclamations(PhantomSample[] _exclamations)
		{
			pSamples_Exclamations = _exclamations;
			// Sizes the non-repeating random range to the exclamation array, so the indexes it
			// returns stay within it.
			pRWR_Exclamations = new RandomWithoutRepeat(0, pSamples_Exclamations.Length);
		}

		public void SetCoordLoader(CoordLoader cl_RB)
		{
			cl_ReelBoost = cl_RB;
		}

		public void AddTallyMeter(PhantomTileMap pTileMap_Tally, PhantomFont pFont_Tally)
		{
			pAnimTilemap_TallyMeterFont = new AnimatingTileMap(pTileMap_Tally, pTileMap_Tally, 0, 0, 2, 2f);
			pSprite_TallyMeter.CreateFromAnimatingTileMap(pAnimTilemap_TallyMeterFont);
			// Positions come from the coord loader, so SetCoordLoader must run first; the meter
			// starts invisible and HandleMainAreaTextures fades it in.
			pSprite_TallyMeter.SetMidPosition(cl_ReelBoost.GetNewMidPoint(55));
			pSprite_TallyMeter.SetFadeLevel(0f);
			pSprite_CreditsFont.CreateFromText(string.Empty, pFont_Tally);
			pSprite_CreditsFont.SetMidPosition(cl_ReelBoost.GetNewMidPoint(56));
			pSprite_CreditsFont.SetFadeLevel(0f);
			// Limits the win text to the width of its layout rectangle.
			pSprite_CreditsFont.SetDrawWithinWidth(cl_ReelBoost.GetNewRect(56).w);
		}

		public void AddBigWinBorders(PhantomTexture pTextureBorder, PhantomTexture pTextureBorderColor)
		{
			pSprite_BorderLeft.CreateFromPhantomTexture(pTextureBorder);
			// The left border is the same texture, mirrored.
			pSprite_BorderLeft.SetHorizontalFlip(true);
			pSprite_BorderLeft.SetMidPosition(cl_ReelBoost.GetMidPoint(53));
			pSprite_BorderLeft.SetFadeLevel(0f);
			pSprite_BorderColorLeft.CreateFromPhantomTexture(pTextureBorderColor);
			pSprite_BorderColorLeft.SetHorizontalFlip(true);
			pSprite_BorderColorLeft.SetMidPosition(cl_ReelBoost.GetMidPoint(54));
			pSprite_BorderColorLeft.SetFadeLevel(0f);
			pSprite_BorderRight.CreateFromPhantomTexture(pTextureBorder);
			pSprite_BorderRight.SetMidPosition(cl_ReelBoost.GetNewMidPoint(51));
			pSprite_BorderRight.SetFadeLevel(0f);
			pSprite_BorderColorRight.CreateFromPhantomTexture(pTextureBorderColor);
			pSprite_BorderColorRight.SetMidPosition(cl_ReelBoost.GetNewMidPoint(52));
			pSprite_BorderColorRight.SetFadeLevel(0f);
			// The white overlay borders reuse the colour-border coordinates so they sit exactly on
			// top of them; SetupWhiteBorderSprites reads these points.
			pPoint_WhiteBorderL = cl_ReelBoost.GetNewMidPoint(54);
			pPoint_WhiteBorderR = cl_ReelBoost.GetNewMidPoint(52);
		}

		public override void StopCelebrations()
		{
			base.StopCelebrations();
			// Also resets the bangup volume envelope and returns doFadeUpdate to the no-op.
			StopBangupFade();
			pSprite_Timer.ClearActionsQueue();
		}

		public virtual void SetBigWinBackgroundSprite(PhantomSprite pSprite_In)
		{
			pSprite_BigWinBackground = pSprite_In;
		}

		public virtual void SetControlSpriteForScaling(PhantomSprite pSprite_In)
		{
			pControlSprite = pSprite_In;
		}

		public virtual void SetWhiteBoxForFlash(PhantomSprite pSprite_In)
		{
			pSprite_WhiteBox = pSprite_In;
		}

		public virtual void SetBigWinBorderTexture(PhantomTexture pTexture_In)
		{
			pTexture_BigWinBorderR = pTexture_In;
			// Builds both white border sprites from this texture at the points stored by
			// AddBigWinBorders.
			SetupWhiteBorderSprites();
		}

		public virtual void SetupWhiteBorderSprites()
		{
			pSprite_WhiteBorderRight.CreateFromPhantomTexture(pTexture_BigWinBorderR);
			pSprite_WhiteBorderRight.SetFadeLevel(0f);
			pSprite_WhiteBorderRight.SetMidPosition(pPoint_WhiteBorderR);
			pSprite_WhiteBorderLeft.CreateFromPhantomTexture(pTexture_BigWinBorderR);
			pSprite_WhiteBorderLeft.SetHorizontalFlip(true);
			pSprite_WhiteBorderLeft.SetFadeLevel(0f);
			pSprite_WhiteBorderLeft.SetMidPosition(pPoint_WhiteBorderL);
		}

		public void RenderBigWinBackgroundLayer()
		{
			// Drawn back to front: the background, the white flash box, the coloured borders, then
			// the white pulse borders on top.
			pSprite_BigWinBackground.Draw();
			pSprite_WhiteBox.Draw();
			pSprite_BorderLeft.Draw();
			pSprite_BorderColorLeft.Draw();
			pSprite_BorderRight.Draw();
			pSprite_BorderColorRight.Draw();
			pSprite_WhiteBorderLeft.Draw();
			pSprite_WhiteBorderRight.Draw();
		}

		public void RenderBigWinForegroundLayer()
		{
			pSprite_TallyMeter.Draw();
			pSprite_CreditsFont.Draw();
		}

		public virtual void UpdateFlashingAssets()
		{
			float iTimeMS = PhantomUtil.PhantomGetTimeMS();
			pSprite_SBW_Dummy.Update();
			pSprite_MBW_Dummy.Update();
			// Reached only after DoSuperWinCelebration set state 2 and SBW_Dummy's queued action
			// has run out: the tally animation speeds up and the white borders start pulsing with
			// a 500 ms period.
			if (eSubGameState == 2 && pSprite_SBW_Dummy.ActionsComplete())
			{
				pAnimTilemap_TallyMeterFont.SetPlaybackInfo(0, 2, 5f);
				pSprite_TallyMeter.ClearActionsQueue();
				pSprite_TallyMeter.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
				pSprite_WhiteBorderLeft.SetPulseFade(iTimeMS, 0f, 1f, 500f, 0f);
				pSprite_WhiteBorderRight.SetPulseFade(iTimeMS, 0f, 1f, 500f, 0f);
				eSubGameState = 4;
			}
			else if (eSubGameState == 4)
			{
				// Waits for the mega-win timer before switching to the fastest flashing.
				if (pSprite_MBW_Dummy.ActionsComplete())
				{
					eSubGameState = 3;
				}
			}
			else if (eSubGameState == 3)
			{
				// Fastest stage: tally playback rate 10 and a 200 ms pulse, then back to idle so
				// this runs once.
				pAnimTilemap_TallyMeterFont.SetPlaybackInfo(0, 2, 10f);
				pSprite_TallyMeter.ClearActionsQueue();
				pSprite_TallyMeter.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
				pSprite_WhiteBorderLeft.SetPulseFade(iTimeMS, 0f, 1f, 200f, 0f);
				pSprite_WhiteBorderRight.SetPulseFade(iTimeMS, 0f, 1f, 200f, 0f);
				eSubGameState = 0;
			}
		}

		public override void Update()
		{
			// The base update runs first; the state machine then runs before the sprites advance,
			// and the fade hook runs last so it reads DummyFader after it advanced this frame.
			base.Update();
			UpdateFlashingAssets();
			pSprite_RB_Timer.Update();
			pSprite_DummyFader.Update();
			pSprite_WhiteBorderLeft.Update();
			pSprite_WhiteBorderRight.Update();
			pSprite_BorderLeft.Update();
			pSprite_BorderColorLeft.Update();
			pSprite_BorderRight.Update();
			pSprite_BorderColorRight.Update();
			pSprite_TallyMeter.Update();
			pSprite_CreditsFont.Update();
			pSprite_BigWinBackground.Update();
			pSprite_WhiteBox.Update();
			doFadeUpdate();
		}

		protected virtual void StartBangupFade(float fPreviousSoundLength, float fPreviousSoundFadeDuration, PhantomSample pSample_FadingBangup, PhantomSample pSample_FadingStinger)
		{
			pSprite_DummyFader.SetFadeLevel(0f);
			// The first argument is used as an absolute media time. The envelope starts one fade
			// length before that time and rises from 0 to 1 over three fade lengths. Example: a
			// level-1 big win gives now+15700 and 250, so the envelope starts at now+15450 and
			// lasts 750 ms.
			pSprite_DummyFader.QueueFade(fPreviousSoundLength - fPreviousSoundFadeDuration, 0f, 1f, fPreviousSoundFadeDuration * 3f);
			previousBangupFadeRequestedDuration = fPreviousSoundFadeDuration * 3f;
			pSample_BangupToFade = pSample_FadingBangup;
			pSample_StingerToFade = pSample_FadingStinger;
			if (pSample_StingerToFade != null)
			{
				// The stinger stays silent while the bangup fades in; UpdateFadingBangup brings it
				// back to full volume only if the fade finished.
				pSample_StingerToFade.SetVolume(0f);
			}
			doFadeUpdate = UpdateFadingBangup;
		}

		protected virtual void UpdateFadingBangup()
		{
			// Maps the envelope's 0–1 fade level to the 0–100 volume scale used by SetVolume.
			float b = pSprite_DummyFader.GetFadeLevel() * 100f;
			pSample_BangupToFade.SetVolume(b);
			// Ends when the envelope completes or when the win counter stops counting, whichever
			// comes first.
			if (IsBangupFadeComplete() || !m_Accumulator_winAmount.IsAdjusting())
			{
				if (IsBangupFadeComplete() && pSample_StingerToFade != null)
				{
					pSample_StingerToFade.SetVolume(100f);
				}
				StopBangupFade();
			}
		}

		protected virtual void UpdateNothing()
		{
		}

		protected virtual bool IsBangupFadeComplete()
		{
			return pSprite_DummyFader.ActionsComplete();
		}

		protected virtual void StopBangupFade()
		{
			pSprite_DummyFader.ClearActionsQueue();
			pSprite_DummyFader.SetFadeLevel(0f);
			// During free spins, brings the free-spin music back over 500 ms, since
			// GetFreeSpinMusicVolumeDuringCountup muted it.
			if (m_bDoingFreeSpins)
			{
				FadeInFreeSpinMusic(500f);
			}
			doFadeUpdate = UpdateNothing;
		}

		protected override void UpdateWinAmount()
		{
			base.UpdateWinAmount();
			// Formats the win counter's current value, passing whether the bet per line is at
			// least 100 and the cash-display flag.
			string theText = HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, m_bShowWinAsCash);
			if (pSprite_CreditsFont != null)
			{
				pSprite_CreditsFont.SetText(theText);
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();
			// Only a celebration started by DoBigWinCelebration has the extra big-win assets to
			// wind down.
			if (bDoingBigWin)
			{
				StopCreditCounterLoop();
				bDoingBigWin = false;
				float theMediaTime = PhantomUtil.PhantomGetTimeMS();
				eSubGameState = 0;
				pSprite_RB_Timer.ClearActionsQueue();
				pSprite_WhiteBox.ClearActionsQueue();
				pSprite_WhiteBox.SetFadeLevel(0f);
				// All three win tunes are faded out over 150 ms, whichever one was queued.
				pSprite_RB_Timer.QueueFadeOutSound(theMediaTime, 150f, pSample_RevisedBigWin, false);
				pSprite_RB_Timer.QueueFadeOutSound(theMediaTime, 150f, pSample_RevisedSuperWin, false);
				pSprite_RB_Timer.QueueFadeOutSound(theMediaTime, 150f, pSample_RevisedMegaWin, false);
				pMainAreaAward_Sprite[1].ClearActionsQueue();
				pMainAreaAward_Sprite[2].ClearActionsQueue();
				pMainAreaAward_Sprite[3].ClearActionsQueue();
				pMainAreaAward_Sprite[1].QueueStopAnimation(theMediaTime);
				pMainAreaAward_Sprite[2].QueueStopAnimation(theMediaTime);
				pMainAreaAward_Sprite[3].QueueStopAnimation(theMediaTime);
				pControlSprite.ClearActionsQueue();
				// Scales back from the current size to 1 over 750 ms, undoing the 0.8, 0.7 or 0.6
				// shrink.
				pControlSprite.QueueScale(theMediaTime, pControlSprite.GetScale(), 1f, 750f);
				pSprite_WhiteBorderLeft.EndPulseFade(0f);
				pSprite_WhiteBorderRight.EndPulseFade(0f);
				pSprite_WhiteBorderLeft.SetFadeLevel(0f);
				pSprite_WhiteBorderRight.SetFadeLevel(0f);
				// Returns the tally to the slow playback rate used in AddTallyMeter before
				// stopping it.
				pAnimTilemap_TallyMeterFont.SetPlaybackInfo(0, 2, 2f);
				pSprite_TallyMeter.ClearActionsQueue();
				pSprite_TallyMeter.QueueStopAnimation(theMediaTime);
				pSprite_TallyMeter.QueueFade(theMediaTime, pSprite_TallyMeter.GetFadeLevel(), 0f, 250f);
				pSprite_CreditsFont.ClearActionsQueue();
				pSprite_CreditsFont.QueueFade(theMediaTime, pSprite_CreditsFont.GetFadeLevel(), 0f, 250f);
				pSprite_BorderLeft.ClearActionsQueue();
				pSprite_BorderLeft.QueueFade(theMediaTime, pSprite_BorderLeft.GetFadeLevel(), 0f, 250f);
				pSprite_BorderColorLeft.ClearActionsQueue();
				pSprite_BorderColorLeft.QueueFade(theMediaTime, pSprite_BorderColorLeft.GetFadeLevel(), 0f, 250f);
				pSprite_BorderRight.ClearActionsQueue();
				pSprite_BorderRight.QueueFade(theMediaTime, pSprite_BorderRight.GetFadeLevel(), 0f, 250f);
				pSprite_BorderColorRight.ClearActionsQueue();
				pSprite_BorderColorRight.QueueFade(theMediaTime, pSprite_BorderColorRight.GetFadeLevel(), 0f, 250f);
				pSprite_BigWinBackground.ClearActionsQueue();
				pSprite_BigWinBackground.QueueFade(theMediaTime, pSprite_BigWinBackground.GetFadeLevel(), 0f, 250f);
				pSprite_MainAreaTexture[1].ClearActionsQueue();
				pSprite_MainAreaTexture[2].ClearActionsQueue();
				pSprite_MainAreaTexture[3].ClearActionsQueue();
				pSprite_MainAreaTexture[1].QueueFade(theMediaTime, pSprite_MainAreaTexture[1].GetFadeLevel(), 0f, 250f);
				pSprite_MainAreaTexture[2].QueueFade(theMediaTime, pSprite_MainAreaTexture[2].GetFadeLevel(), 0f, 250f);
				pSprite_MainAreaTexture[3].QueueFade(theMediaTime, pSprite_MainAreaTexture[3].GetFadeLevel(), 0f, 250f);
			}
		}

		protected virtual void DoBigWinCelebration(float fDelayTime)
		{
			bDoingBigWin = true;
			eSubGameState = 1;
			float theMediaTime = fDelayTime;
			// Each stage shrinks the control sprite by a fixed step over 1500 ms (1 to 0.8 here,
			// then 0.7, then 0.6). The start values are hard-coded, so each stage assumes the
			// previous one has already finished.
			pControlSprite.QueueScale(theMediaTime, 1f, 0.8f, 1500f);
			float theMediaTime2 = theMediaTime + fExclamationDelay;
			// The exclamation is picked without repeating the previous pick.
			pControlSprite.QueuePlaySound(theMediaTime2, pSamples_Exclamations[pRWR_Exclamations.GetNextIndex()]);
			pSprite_BorderLeft.QueueFade(theMediaTime, 0f, 1f, 250f);
			pSprite_BorderColorLeft.QueueFade(theMediaTime, 0f, 1f, 250f);
			pSprite_BorderRight.QueueFade(theMediaTime, 0f, 1f, 250f);
			pSprite_BorderColorRight.QueueFade(theMediaTime, 0f, 1f, 250f);
			pSprite_BigWinBackground.QueueFade(theMediaTime, pSprite_BigWinBackground.GetFadeLevel(), 1f, 250f);
			pSprite_MainAreaTexture[1].ClearActionsQueue();
			// Recentred on its layout rectangle before fading in.
			pSprite_MainAreaTexture[1].SetMidPosition(pRect_MainAreaTexture[1].Center());
			pSprite_MainAreaTexture[1].QueueFade(theMediaTime, 0f, 1f, 250f);
		}

		protected virtual void DoSuperWinCelebration(float fDelayTime)
		{
			// Arms UpdateFlashingAssets to wait for SBW_Dummy.
			eSubGameState = 2;
			float theMediaTime = fDelayTime;
			pControlSprite.QueueScale(theMediaTime, 0.8f, 0.7f, 1500f);
			pSprite_MainAreaTexture[1].QueueFade(theMediaTime, 1f, 0f, 250f);
			pSprite_MainAreaTexture[2].ClearActionsQueue();
			pSprite_MainAreaTexture[2].SetMidPosition(pRect_MainAreaTexture[2].Center());
			pSprite_MainAreaTexture[2].QueueFade(theMediaTime, 0f, 1f, 250f);
		}

		protected virtual void DoMegaWinCelebration(float fDelayTime)
		{
			// Leaves eSubGameState unchanged; the move from 4 to 3 comes from MBW_Dummy running
			// out.
			float theMediaTime = fDelayTime;
			pControlSprite.QueueScale(theMediaTime, 0.7f, 0.6f, 1500f);
			pSprite_MainAreaTexture[2].QueueFade(theMediaTime, 1f, 0f, 250f);
			pSprite_MainAreaTexture[3].ClearActionsQueue();
			pSprite_MainAreaTexture[3].SetMidPosition(pRect_MainAreaTexture[3].Center());
			pSprite_MainAreaTexture[3].QueueFade(theMediaTime, 0f, 1f, 250f);
		}

		protected override void HandleMainAreaTextures()
		{
			float iTimeMS = PhantomUtil.PhantomGetTimeMS();
			bool bBigWinShown = false;
			// Big-win textures are shown only outside free spins.
			if (!m_bDoingFreeSpins && !bLastSpinWasFreeSpins)
			{
				if (1 <= iCurrentCelebrationLevel)
				{
					bBigWinShown = true;
					// A 200 ms white flash in and 200 ms out, with the borders pulsing at 850 ms,
					// marks the start of the big win.
					pSprite_WhiteBox.QueueFade(iTimeMS, 0f, 1f, 200f);
					pSprite_WhiteBox.QueueFade(iTimeMS + 200f, 1f, 0f, 200f);
					pSprite_WhiteBorderLeft.SetPulseFade(iTimeMS, 0f, 1f, 850f, 0f);
					pSprite_WhiteBorderRight.SetPulseFade(iTimeMS, 0f, 1f, 850f, 0f);
					DoBigWinCelebration(iTimeMS);
					// Stage offsets: super starts 12190 ms after big and mega a further 9470 ms
					// later. Example: level 3 at time t runs big at t, super at t+12190 and mega
					// at t+21660.
					iTimeMS += 12190f;
					// SBW_Dummy runs out when the super stage begins; UpdateFlashingAssets polls
					// it once state 2 is set.
					pSprite_SBW_Dummy.QueueDummyAction(iTimeMS, 1f);
				}
				if (2 <= iCurrentCelebrationLevel)
				{
					DoSuperWinCelebration(iTimeMS);
					iTimeMS += 9470f;
					pSprite_MBW_Dummy.QueueDummyAction(iTimeMS, 1f);
				}
				if (3 <= iCurrentCelebrationLevel)
				{
					DoMegaWinCelebration(iTimeMS);
				}
			}
			if (bBigWinShown)
			{
				pSprite_TallyMeter.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250f);
				pSprite_TallyMeter.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
				pSprite_CreditsFont.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250f);
				pSprite_CreditsFont.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			}
		}

		protected override void HandleMainAreaParticles()
		{
			float theMediaTime = PhantomUtil.PhantomGetTimeMS();
			// An exclamation sprite per level is optional.
			if (pWinTypeExclamation_Sprite[iCurrentCelebrationLevel] != null)
			{
				pWinTypeExclamation_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(theMediaTime);
			}
			// Uses the same 12190 and 9470 ms offsets as HandleMainAreaTextures, so each award
			// animation switches along with its texture.
			if (1 <= iCurrentCelebrationLevel)
			{
				pMainAreaAward_Sprite[1].QueueStartAnimation(theMediaTime);
				theMediaTime += 12190f;
			}
			if (2 <= iCurrentCelebrationLevel)
			{
				pMainAreaAward_Sprite[1].QueueStopAnimation(theMediaTime);
				pMainAreaAward_Sprite[2].QueueStartAnimation(theMediaTime);
				theMediaTime += 9470f;
			}
			if (3 <= iCurrentCelebrationLevel)
			{
				pMainAreaAward_Sprite[2].QueueStopAnimation(theMediaTime);
				pMainAreaAward_Sprite[3].QueueStartAnimation(theMediaTime);
			}
		}

		protected override bool IsCounterLoop(int celebrationLevel)
		{
			// Returns false for every level.
			return false;
		}

		protected override void InitThresholdLevels()
		{
			// Win/bet ratios: 10x starts a big win, 20x a super win and 30x a mega win;
			// fThresholds[0] is left as the base set it.
			fThresholds[1] = 10f;
			fThresholds[2] = 20f;
			fThresholds[3] = 30f;
		}

		public virtual int GetPayoutLevel(long betAmount, long winAmount)
		{
			return GetPayoutThreshold(betAmount, winAmount);
		}

		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// Ignores the level argument and picks the bangup by iBangupIndex; returns null before
			// GetCountupDuration has set an index or when the slot is empty.
			if (iBangupIndex > 0 && pSample_Bangups[iBangupIndex - 1] != null)
			{
				return pSample_Bangups[iBangupIndex - 1];
			}
			return null;
		}

		public void SetBangups(PhantomSample[] pBangUps)
		{
			pSample_Bangups = pBangUps;
		}

		public void SetStingers(PhantomSample[] pStingers)
		{
			pSample_Stingers = pStingers;
		}

		public virtual void SetBigWinSounds(PhantomSample pSample_BW, PhantomSample pSample_SW, PhantomSample pSample_MW)
		{
			pSample_RevisedBigWin = pSample_BW;
			pSample_RevisedSuperWin = pSample_SW;
			pSample_RevisedMegaWin = pSample_MW;
		}

		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			float fCountupDuration = 0f;
			// A zero bet makes the float ratio infinite (index 8), or NaN when the win is also
			// zero, which fails every test and gives index 1.
			float fWinRatio = (float)totalWinAmount / (float)betAmount;
			iBangupIndex = 0;
			// Eight ratio bands give bangup indexes 1–8. Example: bet 100 and win 450 give a ratio
			// of 4.5, which is above 3, so index 5 and a 4200 ms countup.
			if (fWinRatio > 20f)
			{
				iBangupIndex = 8;
			}
			else if (fWinRatio > 10f)
			{
				iBangupIndex = 7;
			}
			else if (fWinRatio > 6f)
			{
				iBangupIndex = 6;
			}
			else if (fWinRatio > 3f)
			{
				iBangupIndex = 5;
			}
			else if (fWinRatio > 1.5f)
			{
				iBangupIndex = 4;
			}
			else if (fWinRatio > 1f)
			{
				iBangupIndex = 3;
			}
			else if (fWinRatio > 0.2f)
			{
				iBangupIndex = 2;
			}
			else
			{
				iBangupIndex = 1;
			}
			// Keeps the index within 1..8, the range the sample arrays are read with.
			if (iBangupIndex <= 0)
			{
				iBangupIndex = 1;
			}
			else if (iBangupIndex > 8)
			{
				iBangupIndex = 8;
			}
			// Index 1 has no case, so its duration stays 0 and PlayPayingOutSound then skips the
			// base countup sound on non-big wins.
			switch (iBangupIndex)
			{
			case 2:
				fCountupDuration = 400f;
				break;
			case 3:
				fCountupDuration = 1400f;
				break;
			case 4:
				fCountupDuration = 2400f;
				break;
			case 5:
				fCountupDuration = 4200f;
				break;
			case 6:
				fCountupDuration = 18045f;
				break;
			case 7:
				fCountupDuration = 32481f;
				break;
			case 8:
				fCountupDuration = 46917f;
				break;
			}
			fGlobalCountupDuration = fCountupDuration;
			return fCountupDuration;
		}

		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();
			// The bangup is stopped only if it is still playing; the matching stinger then plays
			// at its current volume.
			if (iBangupIndex > 0)
			{
				if (pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying())
				{
					pSample_Bangups[iBangupIndex - 1].Stop();
					StopBangupFade();
				}
				if (pSample_Stingers[iBangupIndex - 1] != null)
				{
					pSample_Stingers[iBangupIndex - 1].Play(pSample_Stingers[iBangupIndex - 1].GetVolume());
				}
			}
			if (m_bDoingFreeSpins)
			{
				FadeInFreeSpinMusic(500f);
			}
			// Drops whatever RB_Timer still has queued after a bonus, such as a pending dummy
			// action or sound.
			if (bHasFreeSpinsJustEnded)
			{
				pSprite_RB_Timer.ClearActionsQueue();
			}
		}

		public override void StopNonCounterLoopSounds()
		{
			// Bounds-checks the index against the array, since this can run before any countup has
			// set it.
			if (pSample_Bangups != null && iBangupIndex - 1 > -1 && iBangupIndex - 1 < pSample_Bangups.Length && pSample_Bangups[iBangupIndex - 1] != null)
			{
				pSample_Bangups[iBangupIndex - 1].Stop();
				StopBangupFade();
			}
		}

		public override float GetFreeSpinMusicVolumeDuringCountup()
		{
			// Mutes the free-spin music while the win counts up.
			return 0f;
		}

		public virtual void SetFreeSpinMusicVolume(float volumeLevel)
		{
			if (pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetVolume(volumeLevel);
			}
		}

		protected virtual bool ShouldDoBigWin()
		{
			// Big-win sounds need celebrations enabled, a level above 0, and no free spins running
			// or just ended.
			if (!bHasFreeSpinsJustEnded && !m_bDoingFreeSpins && GetShowCelebrations() && iCurrentCelebrationLevel > 0)
			{
				return true;
			}
			return false;
		}

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			float fWinMusicFadeDuration = 250f;
			float fBonusEndFadeDuration = 350f;
			float theMediaTime = PhantomUtil.PhantomGetTimeMS();
			// This sample comes from the bangup index, not the celebration level.
			PhantomSample celebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
			PhantomSample celebrationStinger = GetCelebrationStinger(iBangupIndex);
			if (celebrationStinger != null)
			{
				// Restores the stinger in case an earlier fade left it muted.
				celebrationStinger.SetVolume(100f);
			}
			if (pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetVolume(GetFreeSpinMusicVolumeDuringCountup());
			}
			// Marks the end of the countup on RB_Timer.
			pSprite_RB_Timer.QueueDummyAction(theMediaTime + fGlobalCountupDuration, 1f);
			if (ShouldDoBigWin())
			{
				if (celebrationSample != null)
				{
					// The bangup starts silent; StartBangupFade raises it once the win music
					// fades.
					celebrationSample.Play(0f);
				}
				if (iCurrentCelebrationLevel == 1)
				{
					if (pSample_RevisedBigWin != null)
					{
						pSprite_RB_Timer.QueuePlaySound(theMediaTime, pSample_RevisedBigWin, false);
						// The win music plays for a fixed time and is then faded over 250 ms;
						// theMediaTime becomes that fade time, so the bangup rises as the music
						// goes. If this level has no music, theMediaTime stays at now and the
						// bangup fades in at once.
						theMediaTime += 15700f;
						pSprite_RB_Timer.QueueFadeOutSound(theMediaTime, fWinMusicFadeDuration, pSample_RevisedBigWin, false);
					}
				}
				else if (iCurrentCelebrationLevel == 2)
				{
					if (pSample_RevisedSuperWin != null)
					{
						pSprite_RB_Timer.QueuePlaySound(theMediaTime, pSample_RevisedSuperWin, false);
						theMediaTime += 25000f;
						pSprite_RB_Timer.QueueFadeOutSound(theMediaTime, fWinMusicFadeDuration, pSample_RevisedSuperWin, false);
					}
				}
				else if (iCurrentCelebrationLevel == 3 && pSample_RevisedMegaWin != null)
				{
					pSprite_RB_Timer.QueuePlaySound(theMediaTime, pSample_RevisedMegaWin, false);
					theMediaTime += 34500f;
					pSprite_RB_Timer.QueueFadeOutSound(theMediaTime, fWinMusicFadeDuration, pSample_RevisedMegaWin, false);
				}
				if (celebrationSample != null)
				{
					StartBangupFade(theMediaTime, fWinMusicFadeDuration, celebrationSample, celebrationStinger);
				}
			}
			else if (bHasFreeSpinsJustEnded && pSample_BonusEnd != null)
			{
				if (celebrationSample != null)
				{
					celebrationSample.Play(0f);
				}
				if (celebrationSample != null)
				{
					StartBangupFade(fTimeToWaitForBangupToFadeInForBonusEnd, fBonusEndFadeDuration, celebrationSample, celebrationStinger);
				}
			}
			else if (fGlobalCountupDuration > 0f)
			{
				// Ordinary wins fall back to the base sound, asking for the free-spin counter only
				// if one exists.
				base.PlayPayingOutSound(m_bDoingFreeSpins && pSample_FreeSpinsCounter != null);
			}
		}

		protected override int GetPayoutThreshold(long betAmount, long winAmount)
		{
			int result = 0;
			// Example: bet 100 and win 2500 give a ratio of 25, which is at least 20 and below 30,
			// so level 2; ratios below fThresholds[1] give 0.
			float fWinRatio = (float)winAmount / (float)betAmount;
			if (fWinRatio < fThresholds[0])
			{
				result = 0;
			}
			else if (fWinRatio < fThresholds[1])
			{
				result = 0;
			}
			else if (fWinRatio < fThresholds[2])
			{
				result = 1;
			}
			else if (fWinRatio < fThresholds[3])
			{
				result = 2;
			}
			else
			{
				result = 3;
			}
			return result;
		}

		public virtual bool IsDoingBigWin()
		{
			return bDoingBigWin;
		}

		protected override void HandleMainAreaCelebrations()
		{
			// No main-area celebration during free spins or on the win that ends them.
			if (!bHasFreeSpinsJustEnded && !m_bDoingFreeSpins)
			{
				base.HandleMainAreaCelebrations();
			}
		}

		protected override void HandleFreeSpinsEnded(SlotEvent e)
		{
			// The flag stays set until the next SPIN_STARTED event clears it.
			bHasFreeSpinsJustEnded = true;
			base.HandleFreeSpinsEnded(e);
		}

		protected override void HandleSlotEvent(SlotEvent e)
		{
			base.HandleSlotEvent(e);
			SlotEventTypes eventType = e.eventType;
			if (eventType != SlotEventTypes.SPIN_STARTED)
			{
				return;
			}
			// On the next spin the post-bonus state is cleared and the bonus-end sample fades out
			// over 150 ms.
			if (bHasFreeSpinsJustEnded)
			{
				bHasFreeSpinsJustEnded = false;
				fTimeToWaitForBangupToFadeInForBonusEnd = 0f;
				if (pSample_BonusEnd != null)
				{
					pSample_BonusEnd.SetFadeOut(150f);
				}
			}
		}

		public virtual void SetBonusEndSample(PhantomSample pSample, float fLengthOfSample)
		{
			pSample_BonusEnd = pSample;
			fBonusEndSampleLength = fLengthOfSample;
		}

		protected virtual void HandleBonusStarted(SlotEvent e)
		{
			SlotEventBonusStarted slotEventBonusStarted = e as SlotEventBonusStarted;
			// Only this bonus id queues the bonus-end sample.
			if (slotEventBonusStarted.bonusID == 96)
			{
				float theMediaTime = PhantomUtil.PhantomGetTimeMS() + fBonusEndPlayDelay;
				if (pSample_BonusEnd != null)
				{
					pSprite_RB_Timer.QueuePlaySound(theMediaTime, pSample_BonusEnd);
					// Records when the sample will have finished, so the bangup can fade in after
					// it.
					fTimeToWaitForBangupToFadeInForBonusEnd = theMediaTime + fBonusEndSampleLength;
				}
			}
		}

		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			// Paired with the removal in RemoveSlotEventListeners.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, HandleBonusStarted);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, HandleBonusStarted);
		}

		public void SetBonusEndPlayDelay(float _fDelay)
		{
			fBonusEndPlayDelay = _fDelay;
		}

		protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
		{
			if (iBangupIndex > 0)
			{
				// Assumes GetCountupDuration has kept the index within 1..8, so the slot exists.
				return pSample_Stingers[iBangupIndex - 1];
			}
			return null;
		}
	}
}
