/*
 * Runs the Royal Series win celebrations on top of HydraSlotCelebrations. A win is measured
 * against the total bet to pick one of six bangup levels, and that level sets both the countup
 * duration and the sample played while credits count up. At celebration level 1 or above,
 * StartBigWin fades in a white reel-plate sprite and plays the big-win sound, and
 * RenderReelPlateTopCelebration then cycles the sprite through a color list.
 * SetupCelebrationSprites, SetBigWinSound and SetBangups must run before a win is shown.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
	public class HydraRoyalSeriesCelebrations : HydraSlotCelebrations
	{
		protected bool bIsAnimatingBigWin;

		protected int iCurrentBigWinSkittleColor;

		/// <summary>
		/// Bangup level from 1 to 6, chosen by GetCountupDuration. While it is below 1,
		/// GetCelebrationSample returns null and StopCreditCounterLoop skips its fade.
		/// </summary>
		protected int iBangupIndex = -1;

		protected bool bDoesFreeSpinWinCountupInstantly;

		/// <summary>
		/// One-shot flag. HandleFreeSpinsEnded sets it when instant countup is enabled.
		/// SPIN_STARTED clears it, and the next payout uses it up.
		/// </summary>
		protected bool bCountupThisWinInstantly;

		protected PhantomSprite pSprite_ReelPlateTopCelebration = new PhantomSprite();

		protected PhantomColor[] pColors_BigWinColors;

		protected PhantomSample pSample_BigWin;

		protected PhantomSample[] pSample_Bangups = new PhantomSample[6];

		public HydraRoyalSeriesCelebrations(bool showingCash)
			: base(showingCash)
		{
		}

		/// <summary>
		/// Color 0 is the resting color. The sprite starts fully faded out, so it stays hidden
		/// until StartBigWin. pColors_Input needs at least one entry.
		/// </summary>
		public void SetupCelebrationSprites(PhantomTexture pTexture_Whitebox, PhantomRect pRect_WhiteBoxDimensions, PhantomColor[] pColors_Input)
		{
			pColors_BigWinColors = pColors_Input;
			pSprite_ReelPlateTopCelebration.CreateFromPhantomTexture(pTexture_Whitebox);
			pSprite_ReelPlateTopCelebration.SetMidPosition(pRect_WhiteBoxDimensions.Center());
			pSprite_ReelPlateTopCelebration.SetDesiredDimensions(pRect_WhiteBoxDimensions.w, pRect_WhiteBoxDimensions.h);
			pSprite_ReelPlateTopCelebration.SetColor(pColors_BigWinColors[0]);
			pSprite_ReelPlateTopCelebration.SetFadeLevel(0f);
		}

		public virtual void SetBigWinSound(PhantomSample pSample)
		{
			pSample_BigWin = pSample;
		}

		protected override void InitThresholdLevels()
		{
			// Level 1 is set to 50 and levels 2 to 4 to a far larger value. Entry 0 keeps whatever
			// the base class set.
			fThresholds[1] = 50f;
			fThresholds[2] = 3E+19f;
			fThresholds[3] = 3E+19f;
			fThresholds[4] = 3E+19f;
		}

		/// <summary>
		/// The ratio uses GetTotalBetAmount, not the betAmount argument. Example: a win of 100 on a
		/// total bet of 10 gives 10, which is in the 8.333 band, so level 4 and a duration of 6000.
		/// An instant countup returns 0 and leaves iBangupIndex unchanged. With a zero total bet, a
		/// positive win gives infinity and level 6, while a zero win gives NaN, fails every
		/// comparison and gets level 1.
		/// </summary>
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			float fDuration = 0f;
			if (bCountupThisWinInstantly)
			{
				return fDuration;
			}
			float fWinRatio = (float)totalWinAmount / (float)GetTotalBetAmount();
			iBangupIndex = 0;
			if (fWinRatio >= 30f)
			{
				iBangupIndex = 6;
			}
			else if (fWinRatio >= 16.667f)
			{
				iBangupIndex = 5;
			}
			else if (fWinRatio >= 8.333f)
			{
				iBangupIndex = 4;
			}
			else if (fWinRatio >= 3.333f)
			{
				iBangupIndex = 3;
			}
			else if (fWinRatio >= 2.667f)
			{
				iBangupIndex = 2;
			}
			else
			{
				iBangupIndex = 1;
			}
			switch (iBangupIndex)
			{
			case 1:
			default:
				fDuration = 292f;
				break;
			case 2:
				fDuration = 573f;
				break;
			case 3:
				fDuration = 5704f;
				break;
			case 4:
				fDuration = 6000f;
				break;
			case 5:
				fDuration = 12738f;
				break;
			case 6:
				fDuration = 19305f;
				break;
			}
			fCurrentCountUpDuration = fDuration;
			return fCurrentCountUpDuration;
		}

		/// <summary>
		/// Ignores its argument and returns the sample for the level GetCountupDuration last
		/// picked, so it must be called after that method for the current win.
		/// </summary>
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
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

		public virtual void StartBigWin()
		{
			bIsAnimatingBigWin = true;
			pSprite_ReelPlateTopCelebration.SetFadeLevel(1f);
			pSample_BigWin.Play();
		}

		protected override void HandleMainAreaTextures()
		{
			if (1 <= iCurrentCelebrationLevel)
			{
				StartBigWin();
			}
		}

		protected override void HandleFreeSpinsStarted(SlotEvent e)
		{
			// Starts the win meter at the offset carried by the event and moves the win amount
			// sprite into celebration rect 1. The font swap and fade-in happen only when a
			// free-spin font is set.
			SlotEventFreeSpinsStarted slotEventFreeSpinsStarted = (SlotEventFreeSpinsStarted)(object)e;
			SetDoingFreeSpins(true);
			m_Accumulator_winAmount.iCurrentValue = slotEventFreeSpinsStarted.iFreeSpinWinOffset;
			if (pSprite_WinAmount != null)
			{
				if (pFont_FS_WinAmount != null)
				{
					pSprite_WinAmount.SetFont(pFont_FS_WinAmount);
					pSprite_WinAmount.SetFadeLevel(1f);
				}
				pSprite_WinAmount.SetMidPosition(pList_CelebrationRects[1].Center());
				pSprite_WinAmount.SetDrawWithinWidth(pList_CelebrationRects[1].w);
			}
		}

		protected override void HandleFreeSpinsEnded(SlotEvent e)
		{
			base.HandleFreeSpinsEnded(e);
			if (bDoesFreeSpinWinCountupInstantly)
			{
				bCountupThisWinInstantly = true;
			}
		}

		protected override void HandleSlotEvent(SlotEvent e)
		{
			base.HandleSlotEvent(e);
			switch (e.eventType)
			{
			case SlotEventTypes.SPIN_STARTED:
				bCountupThisWinInstantly = false;
				break;
			}
		}

		/// <summary>
		/// Order matters here. The level is fixed first. GetCountupDuration then picks the bangup
		/// level that PlayPayingOutSound reads. lPrePayOffset is taken off the win and then
		/// cleared. On an instant countup the win is still added, with zero duration, but
		/// celebrations and sound are skipped and the flag is used up.
		/// </summary>
		protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
		{
			iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			float countupDuration = GetCountupDuration(betAmount, credits - lPrePayOffset);
			AddToAccumulator(credits - lPrePayOffset, countupDuration, currentTime);
			lPrePayOffset = 0L;
			if (!bCountupThisWinInstantly)
			{
				if (GetShowCelebrations())
				{
					HandleMainAreaCelebrations();
					HandleWinMeterCelebrations();
				}
				PlayPayingOutSound(bDoingFreeSpins);
			}
			else
			{
				bCountupThisWinInstantly = false;
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			if (bIsAnimatingBigWin)
			{
				pSprite_ReelPlateTopCelebration.ClearActionsQueue();
				pSprite_ReelPlateTopCelebration.SetColor(pColors_BigWinColors[0]);
				pSprite_ReelPlateTopCelebration.SetFadeLevel(0f);
				pSample_BigWin.SetFadeOut(500f);
				bIsAnimatingBigWin = false;
			}
		}

		public virtual void RenderReelPlateTopCelebration()
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			// A new shift, with a length of 10, is queued only after the previous one has
			// finished. With three colors the steps run 0 to 1, 1 to 2, then 2 back to 0.
			if (bIsAnimatingBigWin && pSprite_ReelPlateTopCelebration.ActionsComplete())
			{
				if (iCurrentBigWinSkittleColor == pColors_BigWinColors.Length - 1)
				{
					pSprite_ReelPlateTopCelebration.QueueColorShift(currentTime, pColors_BigWinColors[iCurrentBigWinSkittleColor], pColors_BigWinColors[0], 10f);
					iCurrentBigWinSkittleColor = 0;
				}
				else
				{
					pSprite_ReelPlateTopCelebration.QueueColorShift(currentTime, pColors_BigWinColors[iCurrentBigWinSkittleColor], pColors_BigWinColors[iCurrentBigWinSkittleColor + 1], 10f);
					iCurrentBigWinSkittleColor++;
				}
			}
			pSprite_ReelPlateTopCelebration.Update();
			pSprite_ReelPlateTopCelebration.Draw();
		}

		/// <summary>
		/// Fades the bangup sample for the current level, then drops any sound still queued on the
		/// timer sprite.
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();
			if (pSample_Bangups != null && iBangupIndex > 0)
			{
				pSample_Bangups[iBangupIndex - 1].SetFadeOut(500f);
			}
			pSprite_Timer.ClearActionsQueue();
		}

		public void SetDoesFreeSpinWinsCountupInstantly(bool bCountupInstantly)
		{
			bDoesFreeSpinWinCountupInstantly = bCountupInstantly;
		}

		/// <summary>
		/// Counter-loop levels start a looping sample together with a stinger. Other levels queue
		/// the bangup sample on the timer sprite.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			if (IsCounterLoop(iCurrentCelebrationLevel))
			{
				PhantomSample counterLoop = GetCounterLoop(iCurrentCelebrationLevel);
				PhantomSample stinger = GetStinger(iCurrentCelebrationLevel);
				if (m_pSlotCounterLoop != null && counterLoop != null)
				{
					m_pSlotCounterLoop.Start(counterLoop, stinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
				}
			}
			else
			{
				PhantomSample celebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				if (celebrationSample != null)
				{
					pSprite_Timer.QueuePlaySound(currentTime, celebrationSample);
				}
			}
		}
	}
}
