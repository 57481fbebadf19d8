/*
 * Runs a slot's win celebration. It picks a count-up duration and a bangup/stinger sound pair from
 * the win-to-bet multiplier, then queues timed fades, moves and scales on the win-meter, glow,
 * flash, light-beam and screen-fader sprites, and these grow with the celebration level.
 * GetCountupDuration sets iBangupIndex and fBigWinPauseBeforeElevatingTime. GetCelebrationSample,
 * StopCreditCounterLoop and HandleMainAreaTextures read those two values, so it must run first.
 * Update advances every sprite and restarts the beam and glow cycles when their timer sprites run
 * out of queued actions, and the Draw overrides render them. The Init, Add and Set methods must
 * fill the beam array, and the glow array when the win meter is on, before Update, Draw or
 * StopMainAreaCelebrations run, because those arrays are indexed without null checks.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Blade {
	/// <summary>
	/// The bangup and stinger arrays are read at iBangupIndex - 1, so index 1 selects element 0 and
	/// index 20 selects element 19.
	/// </summary>
	public class HydraBladeSlotCelebrations : HydraSlotCelebrations {
		protected PhantomSample pSample_BigWin = null;
		protected PhantomSample pSample_SuperBigWin = null;
		protected PhantomSample pSample_MegaBigWin = null;
		protected PhantomSample pSample_Bells = null;

		protected PhantomSprite pSprite_WinMeterBackground = null;
		protected PhantomSprite pSprite_ScreenFader = null;
		protected PhantomSprite pSprite_BigWinMeterBackground = null;
		protected PhantomSprite pSprite_BigWinCountupText = null;

		protected PhantomSprite [] pSprite_WinMeterGlow = null;
		protected PhantomSprite pSprite_WinMeterFlash = null;
		protected PhantomSprite [] pSprite_LightBeams = null;

		protected PhantomSprite pSprite_BeamCycleTimer = null;
		protected PhantomSprite pSprite_GlowCycleTimer = null;

		/// <summary>
		/// SetBangups and SetStingers replace these arrays outright, so a supplied array needs at
		/// least 20 entries to cover index 20; lookups have no bounds check.
		/// </summary>
		protected PhantomSample [] pSample_Bangups = new PhantomSample[21];
		protected PhantomSample [] pSample_Stingers = new PhantomSample[21];

		/// <summary>
		/// 0 means no bangup has been chosen. GetCountupDuration sets it to a value from 1 to 20,
		/// and SPIN_STARTED or FREE_SPINS_ENDED set it back to 0.
		/// </summary>
		protected int iBangupIndex = 0;

		/// <summary>
		/// Element 0 is the resting scale and element 1 the enlarged scale used once the meter
		/// grows; InitBigWinMeterGlowAndFlash fills both pairs.
		/// </summary>
		protected float[] fWinMeterFlashScales = new float[2];
		protected float[] fWinMeterGlowScales = new float[2];
		protected float fScreenFadeTarget = 0;
		protected float fWinMeterTextScale = 0;
		/// <summary>
		/// The last count-up duration in ms. HandleMainAreaTextures splits it into per-level hold
		/// times.
		/// </summary>
		protected float fBigWinPauseBeforeElevatingTime = 0;
		protected bool bUseWinMeter = true;
		protected bool bUseFullAnimations = false;
		protected bool bDoesBangupSyncWithFreeSpinMusic = false;
		/// <summary>
		/// Set by CycleLightBeams and CycleBigWinGlow and cleared on spin start and in
		/// StopMainAreaCelebrations; while true, Update queues a new cycle whenever the matching
		/// timer sprite is idle.
		/// </summary>
		protected bool bCyclingBeams = false;
		protected bool bCyclingGlow = false;

		protected PhantomRect pRect_BigWinMeterPosition = default(PhantomRect);
		protected PhantomRect pRect_BigWinTextPosition = default(PhantomRect);
		protected PhantomRect pRect_ParticleClipRect = default(PhantomRect);

		/// <summary>
		/// InitVariables fills all 9 entries with a placeholder rect, and
		/// AddMainAreaCelebrationCountup overwrites one level at a time, so levels must be 0 to 8.
		/// </summary>
		protected PhantomRect [] pRects_CelebrationCountupRects = new PhantomRect[9];
		/// <summary>
		/// Index 0 is the normal position and index 1 the large one. InitBigWinMeterGlowAndFlash
		/// reads index 0, so set these positions before calling it.
		/// </summary>
		protected PhantomRect [] pRects_WinMeterGlowPositions = new PhantomRect[2];
		protected PhantomRect [] pRects_WinMeterFlashPositions = new PhantomRect[2];

		protected bool bCountupFreeSpinsInstantly = false;
		/// <summary>
		/// One-shot flag. HandleFreeSpinsEnded sets it when instant free-spin count-ups are
		/// enabled, and the next GetCountupDuration clears it and returns 0.
		/// </summary>
		protected bool bShouldNextCountupBeInstant = false;
		/// <summary>
		/// True from DoSpoofFreeSpinOffsetCountup until the next HandleFreeSpinsStarted, which
		/// resets the accumulator and clears it.
		/// </summary>
		protected bool bIsSpoofingFreeSpinOffsetCountup = false;
		public HydraBladeSlotCelebrations(bool showingCash,bool countupFreeSpinsInstantly) : base (showingCash)
		{
			bCountupFreeSpinsInstantly = countupFreeSpinsInstantly;
			bIsSpoofingFreeSpinOffsetCountup = false;
		}
		/// <summary>
		/// Returns false for every level, so no celebration level counts as a looping counter here.
		/// </summary>
		protected override bool IsCounterLoop (int celebrationLevel)
		{
			return false;
		}
		/// <summary>
		/// Creates the two timer sprites that Update uses without a null check, so this must run
		/// before the first Update.
		/// </summary>
		protected override void InitVariables ()
		{
			base.InitVariables ();

			for (int i = 0; i < 9; i++)
			{
				pRects_CelebrationCountupRects[i] = new PhantomRect(1, 1, 1, 1);
			}
			pSprite_BeamCycleTimer = new PhantomSprite();
			pSprite_GlowCycleTimer = new PhantomSprite();
			pRect_ParticleClipRect = new PhantomRect(1, 1, .5f, .5f);
		}
		/// <summary>
		/// Overwrites entries 1 to 6. Entry 6 is far above entry 5, so it closes the table and any
		/// win above 300 stays below it.
		/// </summary>
		protected override void InitThresholdLevels ()
		{
			fThresholds[1] = 12.5f;
			fThresholds[2] = 30f;
			fThresholds[3] = 75f;
			fThresholds[4] = 150f;
			fThresholds[5] = 300f;
			fThresholds[6] = 1e26f;
		}

		public override void InitCelebrationCountupFont (PhantomFont pCountupFont, PhantomRect pRect)
		{
			base.InitCelebrationCountupFont (pCountupFont, pRect);
		}
		
		/// <summary>
		/// Ignores iCelebrationLevel and returns the bangup chosen by the last GetCountupDuration;
		/// returns null when the index is 0 or that slot is empty.
		/// </summary>
		protected override PhantomSample GetCelebrationSample (int iCelebrationLevel)
		{
			if (iBangupIndex > 0 && pSample_Bangups[iBangupIndex - 1] != null)
			{
				return pSample_Bangups[iBangupIndex - 1];
			}
			return null;
		}
		public virtual void SetBangups(PhantomSample[] pBangUps)
		{
			pSample_Bangups = pBangUps;
		}

		public virtual void SetStingers(PhantomSample[] pStingers)
		{
			pSample_Stingers = pStingers;
		}
		/// <summary>
		/// A null argument keeps the previously stored sample, so one sound can be replaced without
		/// clearing the others.
		/// </summary>
		public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pSuperBigWin, PhantomSample pMegaBigWin)
		{

			if (pBigWin != null)
			{
				pSample_BigWin = pBigWin;
			}
			if (pSuperBigWin != null)
			{
				pSample_SuperBigWin = pSuperBigWin;
			}
			if (pMegaBigWin != null)
			{
				pSample_MegaBigWin = pMegaBigWin;
			}
		}
		/// <summary>
		/// Turns the win into a multiplier, maps it to bangup index 1 to 20, then to a fixed
		/// duration in ms. Example: total bet 100 and win 2500 give multiplier 25, which beats 20,
		/// so index 12 and 14407 ms.
		/// </summary>
		protected override float GetCountupDuration (long betAmount, long totalWinAmount)
		{
			// The music volume drops to 1 for the count-up; StopCreditCounterLoop sets it back to
			// 100.
			if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetVolume(1f);
			}
			// Integer division truncates: a win of 349 on a bet of 100 gives 3, which falls
			// through to index 1. A total bet of 0 throws DivideByZeroException.
			long winMultiplier = totalWinAmount / GetTotalBetAmount ();
			float countupDuration = 0f;
			// This early return leaves iBangupIndex and fBigWinPauseBeforeElevatingTime at their
			// previous values.
			if (bShouldNextCountupBeInstant)
			{
				bShouldNextCountupBeInstant = false;
				return 0f;
			}
			// Every comparison is strict, so a multiplier of exactly 300 gives 19, and any
			// multiplier of 3 or less, including 0, gives 1.
			if (winMultiplier > 300)
			{
				iBangupIndex = 20;
			}
			else if (winMultiplier > 200)
			{
				iBangupIndex = 19;
			}
			else if (winMultiplier > 150)
			{
				iBangupIndex = 18;
			}
			else if (winMultiplier > 100)
			{
				iBangupIndex = 17;
			}
			else if (winMultiplier > 75)
			{
				iBangupIndex = 16;
			}
			else if (winMultiplier > 50)
			{
				iBangupIndex = 15;
			}
			else if (winMultiplier > 40)
			{
				iBangupIndex = 14;
			}
			else if (winMultiplier > 30)
			{
				iBangupIndex = 13;
			}
			else if (winMultiplier > 20)
			{
				iBangupIndex = 12;
			}
			else if (winMultiplier > 15)
			{
				iBangupIndex = 11;
			}
			else if (winMultiplier > 12)
			{
				iBangupIndex = 10;
			}
			else if (winMultiplier > 10)
			{
				iBangupIndex = 9;
			}
			else if (winMultiplier > 9)
			{
				iBangupIndex = 8;
			}
			else if (winMultiplier > 8)
			{
				iBangupIndex = 7;
			}
			else if (winMultiplier > 7)
			{
				iBangupIndex = 6;
			}
			else if (winMultiplier > 6)
			{
				iBangupIndex = 5;
			}
			else if (winMultiplier > 5)
			{
				iBangupIndex = 4;
			}
			else if (winMultiplier > 4)
			{
				iBangupIndex = 3;
			}
			else if (winMultiplier > 3)
			{
				iBangupIndex = 2;
			}
			else
			{
				iBangupIndex = 1;
			}

			// Each index maps to a fixed duration in ms. The chain above never yields 0, but case
			// 0 and default still return the shortest duration.
			switch (iBangupIndex)
			{
				case 0: default:
					countupDuration = 1332;
					break;
				case 1:
					countupDuration = 1332;
					break;
				case 2:
					countupDuration = 2256;
					break;
				case 3:
					countupDuration = 3192;
					break;
				case 4:
					countupDuration = 4396;
					break;
				case 5:
					countupDuration = 4933;
					break;
				case 6:
					countupDuration = 5604;
					break;
				case 7:
					countupDuration = 6542;
					break;
				case 8:
					countupDuration = 7611;
					break;
				case 9:
					countupDuration = 8954;
					break;
				case 10:
					countupDuration = 9754;
					break;
				case 11:
					countupDuration = 11569;
					break;
				case 12:
					countupDuration = 14407;
					break;
				case 13:
					countupDuration = 16301;
					break;
				case 14:
					countupDuration = 18683;
					break;
				case 15:
					countupDuration = 28510;
					break;
				case 16:
					countupDuration = 30716;
					break;
				case 17:
					countupDuration = 39409;
					break;
				case 18:
					countupDuration = 41182;
					break;
				case 19:
					countupDuration = 46182;
					break;
				case 20:
					countupDuration = 55728;
					break;
			}

			// The same duration is both the base for level hold times and the base class's current
			// count-up duration.
			fBigWinPauseBeforeElevatingTime = countupDuration;
			fCurrentCountUpDuration = fBigWinPauseBeforeElevatingTime;
			return fCurrentCountUpDuration;
		}
		/// <summary>
		/// Index 1 cuts its bangup short only if it is 1100 ms or less into playback; later it
		/// plays out with no stinger. Higher indices always swap a playing bangup for its stinger,
		/// and if the bangup has already ended they clear the pending timer actions instead.
		/// </summary>
		public override void StopCreditCounterLoop ()
		{
			base.StopCreditCounterLoop ();
			if (iBangupIndex > 0)
			{
				if (iBangupIndex < 2)
				{
					if (pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying() && pSample_Bangups[iBangupIndex - 1].GetCurrentPosMS() <= 1100)
					{
						pSample_Bangups[iBangupIndex - 1].Stop();
						if (pSample_Stingers[iBangupIndex - 1] != null)
						{
							pSample_Stingers[iBangupIndex - 1].Play();
						}
					}
				}
				else
				{
					if (pSample_Bangups[iBangupIndex - 1] != null)
					{
						if (pSample_Bangups[iBangupIndex - 1].IsPlaying())
						{
							pSample_Bangups[iBangupIndex - 1].Stop();
							if (pSample_Stingers[iBangupIndex - 1] != null)
							{
								pSample_Stingers[iBangupIndex - 1].Play();
							}
						}
						else if (!pSprite_Timer.ActionsComplete())
						{
							pSprite_Timer.ClearActionsQueue();
						}
					}
				}
			}
			
			// Sets the music back to the level it had before GetCountupDuration or
			// PlayPayingOutSound lowered it.
			if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetVolume(100f);
			}
		}
		/// <summary>
		/// The parameter hides the field of the same name and only controls the volume drop. The
		/// base call gets GetDoesBangupSyncWithFreeSpinMusic(), which is always false.
		/// </summary>
		protected override void PlayPayingOutSound (bool m_bDoingFreeSpins)
		{
			if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetVolume(1f);
			}
			base.PlayPayingOutSound (GetDoesBangupSyncWithFreeSpinMusic());
		}
		protected override void HandleMainAreaParticles()
		{

		}
		/// <summary>
		/// Builds a timeline from now. Example: duration 14407 at level 4 gives a hold time of
		/// 2401.17. The flash starts at +2401, moves at +3401, the big meter appears at +4201,
		/// award 3 starts at +5602, and award 4, the fader and the beams start at +8003.
		/// </summary>
		protected override void HandleMainAreaTextures()
		{
			float myTime = PhantomUtil.PhantomGetTimeMS();
			float FADE_TIME = 400;
			float countUpDuration = fBigWinPauseBeforeElevatingTime;
			float levelHoldTime = GetCelebrationLevelHoldTime(countUpDuration);

			if (iCurrentCelebrationLevel >= 1)
			{
				if (pSprite_WinMeterGlow != null && bUseWinMeter)
				{
					CycleBigWinGlow(myTime);
				}
				// The offset is added before the level check, so it is non-zero only from level 2
				// up.
				myTime += iCurrentCelebrationLevel >= 2 ? levelHoldTime : 0;
				if (iCurrentCelebrationLevel >= 2)
				{


					// Every branch adds the same 1800 ms, so level 3 and 4 events happen at the
					// same times whether or not the meter is shown.
					if (pSprite_WinMeterFlash != null && pSprite_WinMeterBackground != null &&
					    pSprite_WinAmount != null)
					{
						if (bUseWinMeter)
						{
							pSprite_WinMeterFlash.QueueFade(myTime, 0, 1, FADE_TIME);
							pSprite_WinAmountControl.QueueFade(myTime, 1, 0, FADE_TIME);
							pSprite_WinMeterBackground.QueueFade(myTime, 1, 0, FADE_TIME);

							myTime += 1000;

							pSprite_WinMeterFlash.QueueMove(myTime, pRects_WinMeterFlashPositions[0].Center(), pRects_WinMeterFlashPositions[1].Center(), FADE_TIME * 2);
							for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
							{
								pSprite_WinMeterGlow[i].QueueMove(myTime, pRects_WinMeterGlowPositions[0].Center(), pRects_WinMeterGlowPositions[1].Center(), FADE_TIME * 2);
								pSprite_WinMeterGlow[i].QueueScale(myTime, pSprite_WinMeterGlow[i].GetScale(), fWinMeterGlowScales[1], FADE_TIME * 2);
							}
							pSprite_WinMeterFlash.QueueScale(myTime, pSprite_WinMeterFlash.GetScale(), fWinMeterFlashScales[1], FADE_TIME * 2);

							myTime += FADE_TIME * 2;

							pSprite_WinMeterFlash.QueueFade(myTime, 1, 0, FADE_TIME);
							pSprite_BigWinCountupText.QueueFade(myTime, 0, 1, FADE_TIME);
							pSprite_BigWinMeterBackground.QueueFade(myTime, 0, 1, FADE_TIME);
						}
						else
						{
							myTime += 1000;
							myTime += FADE_TIME * 2;
						}
					}
					else
					{
						myTime += 1000;
						myTime += FADE_TIME * 2;
					}

					// Subtracting 1000 absorbs the fixed gap above, so level 3 starts 800 ms plus
					// one hold time after level 2 begins.
					myTime += iCurrentCelebrationLevel >= 3 ? levelHoldTime - 1000 : 0;
					if (iCurrentCelebrationLevel >= 3)
					{

						if (pMainAreaAward_Sprite[3] != null)
						{
							pMainAreaAward_Sprite[3].QueueStartAnimation(myTime);
						}
						myTime += iCurrentCelebrationLevel >= 4 ? levelHoldTime : 0;
						if (iCurrentCelebrationLevel >= 4)
						{
							if (pMainAreaAward_Sprite[3] != null)
							{
								pMainAreaAward_Sprite[3].QueueStopAnimation(myTime);
							}
							if (pMainAreaAward_Sprite[4] != null)
							{
								pMainAreaAward_Sprite[4].QueueStartAnimation(myTime);
							}
							// pSprite_ScreenFader is used without a null check, so
							// InitBigWinFaderSprite must run before a level 4 celebration.
							pSprite_ScreenFader.QueueFade(myTime, 0, fScreenFadeTarget, FADE_TIME);
							CycleLightBeams(myTime);
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the cycling flags first so Update queues no new cycles, then snaps beams, glows,
		/// big meter, fader and awards off. After EXIT_TIME it brings the small meter back and
		/// returns the flash and glows to their normal positions and scales. With the win meter on,
		/// the glow array is indexed by the beam counter, so it must have at least as many entries
		/// as the beam array.
		/// </summary>
		protected override void StopMainAreaCelebrations()
		{
			float myTime = PhantomUtil.PhantomGetTimeMS();
			float EXIT_TIME = 200;
			bCyclingBeams = false;
			bCyclingGlow = false;
			for (int i = 0; i < pSprite_LightBeams.Length; i++)
			{
				pSprite_LightBeams[i].ClearActionsQueue();
				pSprite_LightBeams[i].QueueFade(myTime, pSprite_LightBeams[i].GetFadeLevel(), 0, 0);

				if (bUseWinMeter)
				{
					pSprite_WinMeterGlow[i].ClearActionsQueue();
					pSprite_WinMeterGlow[i].QueueFade(myTime, pSprite_WinMeterGlow[i].GetFadeLevel(), 0, 0);
				}
			}
			if (bUseWinMeter)
			{
				pSprite_BigWinCountupText.ClearActionsQueue();
				pSprite_BigWinMeterBackground.ClearActionsQueue();
				pSprite_BigWinCountupText.QueueFade(myTime, pSprite_WinAmount.GetFadeLevel(), 0, 0);
				pSprite_BigWinMeterBackground.QueueFade(myTime, pSprite_BigWinMeterBackground.GetFadeLevel(), 0, 0);
			}

			pSprite_ScreenFader.ClearActionsQueue();
			pSprite_ScreenFader.QueueFade(myTime, pSprite_ScreenFader.GetFadeLevel(), 0, 0);
			if (pMainAreaAward_Sprite[3] != null)
			{
				pMainAreaAward_Sprite[3].ClearActionsQueue();
				pMainAreaAward_Sprite[3].QueueStopAnimation(myTime);
			}
			if (pMainAreaAward_Sprite[4] != null)
			{
				pMainAreaAward_Sprite[4].ClearActionsQueue();
				pMainAreaAward_Sprite[4].QueueStopAnimation(myTime);
			}
			// Shifts the restore steps below 200 ms after the hide steps queued above.
			myTime += EXIT_TIME;
			if (bUseWinMeter)
			{
				pSprite_WinAmountControl.ClearActionsQueue();
				pSprite_WinAmountControl.QueueFade(myTime, pSprite_WinAmount.GetFadeLevel(), 1, 0);

				pSprite_WinMeterFlash.ClearActionsQueue();
				pSprite_WinMeterFlash.QueueFade(myTime, 1, 0, 0);

				pSprite_WinMeterFlash.QueueMove(myTime, pSprite_WinMeterFlash.GetMidPosition(), pRects_WinMeterFlashPositions[0].Center(), 0);
				pSprite_WinMeterFlash.QueueScale(myTime, pSprite_WinMeterFlash.GetScale(), fWinMeterFlashScales[0], 0);
				for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
				{
					pSprite_WinMeterGlow[i].QueueMove(myTime, pRects_WinMeterGlowPositions[1].Center(), pRects_WinMeterGlowPositions[0].Center(), 0);
					pSprite_WinMeterGlow[i].QueueScale(myTime, pSprite_WinMeterGlow[i].GetScale(), fWinMeterGlowScales[0], 0);
				}
				if (pSprite_WinMeterBackground != null)
				{
					pSprite_WinMeterBackground.ClearActionsQueue();
					pSprite_WinMeterBackground.QueueFade(myTime, pSprite_WinMeterBackground.GetFadeLevel(), 1, 0);
				}
			}
		}
		public void SetBigWinsUseAnimations(bool bShouldUseAnims)
		{
			bUseFullAnimations = bShouldUseAnims;
		}
		/// <summary>
		/// Always returns false.
		/// </summary>
		public bool GetDoesBangupSyncWithFreeSpinMusic()
		{
			return false;
		}
		/// <summary>
		/// celebrationLevel indexes the base arrays directly. The sprite starts invisible, centred
		/// on the rect.
		/// </summary>
		public void AddMainAreaTileMap(PhantomTileMap pTileMap, int celebrationLevel, PhantomRect pRect)
		{
			pRect_MainAreaTexture[celebrationLevel] = pRect;
			pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pTileMap);
			pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
			pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0);
		}
		public void AddMainAreaAnimatingTileMap(AnimatingTileMap pAnimTileMap, int celebrationLevel, PhantomRect pRect)
		{
			pRect_MainAreaTexture[celebrationLevel] = pRect;
			pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pAnimTileMap);
			pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
			pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0);
		}
		/// <summary>
		/// iCelebrationLevel must be 0 to 8 to fit the 9-entry array.
		/// </summary>
		public void AddMainAreaCelebrationCountup(int iCelebrationLevel, PhantomRect pRectPosition)
		{
			pRects_CelebrationCountupRects[iCelebrationLevel] = pRectPosition;
		}
		/// <summary>
		/// Starts fully visible as the resting meter; HandleMainAreaTextures fades it out at level
		/// 2.
		/// </summary>
		public void AddWinMeterBackgroundTexture(PhantomTexture pBackground, PhantomRect pRect)
		{
			pSprite_WinMeterBackground = new PhantomSprite(pBackground);
			pSprite_WinMeterBackground.SetMidPosition(pRect.Center());
			pSprite_WinMeterBackground.SetFadeLevel(1f);
		}
		/// <summary>
		/// Starts hidden. HandleMainAreaTextures fades it in at level 2 after the flash.
		/// </summary>
		public void AddBigWinMeterBackgroundTextureAndCountupRect(PhantomTexture pBackground, PhantomRect pRectBigWin, PhantomRect pRectCountup)
		{
			pSprite_BigWinMeterBackground = new PhantomSprite(pBackground);
			pSprite_BigWinMeterBackground.SetMidPosition(pRectBigWin.Center());
			pSprite_BigWinMeterBackground.SetFadeLevel(0f);

			pRect_BigWinMeterPosition = pRectBigWin;
			pRect_BigWinTextPosition = pRectCountup;
		}
		/// <summary>
		/// Base content is drawn first, then the fader over it, then glow, meter backgrounds,
		/// count-up text, win amount and finally the flash on top.
		/// </summary>
		public override void DrawWinMeterCelebrations ()
		{
			base.DrawWinMeterCelebrations ();

			if (pSprite_ScreenFader != null)
			{
				pSprite_ScreenFader.Draw();
			}
			if (bUseWinMeter)
			{
				for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
				{
					pSprite_WinMeterGlow[i].Draw();
				}
				if (pSprite_WinMeterBackground != null)
				{
					pSprite_WinMeterBackground.Draw();
				}
				if (pSprite_BigWinMeterBackground != null)
				{
					pSprite_BigWinMeterBackground.Draw();
				}
				if (pSprite_BigWinCountupText != null)
				{
					pSprite_BigWinCountupText.Draw();
				}
				if (pSprite_WinAmount != null)
				{
					pSprite_WinAmount.Draw();
				}
				if (pSprite_WinMeterFlash != null)
				{
					pSprite_WinMeterFlash.Draw();
				}
			}
		}
		/// <summary>
		/// The timer sprites update before the cycle checks, so a cycle ending this frame restarts
		/// in the same frame. Beams update whatever the win-meter setting is; glow and meter
		/// sprites update only when it is on.
		/// </summary>
		public override void Update ()
		{
			base.Update ();
			pSprite_BeamCycleTimer.Update();
			pSprite_GlowCycleTimer.Update();

			if (pSprite_ScreenFader != null)
			{
				pSprite_ScreenFader.Update();
			}

			for (int i = 0; i < pSprite_LightBeams.Length; i++)
			{
				pSprite_LightBeams[i].Update();
			}
			if (bUseWinMeter)
			{
				for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
				{
					pSprite_WinMeterGlow[i].Update();
				}
				if (pSprite_WinMeterBackground != null)
				{
					pSprite_WinMeterBackground.Update();
				}
				if (pSprite_BigWinMeterBackground != null)
				{
					pSprite_BigWinMeterBackground.Update();
				}
				if (pSprite_BigWinCountupText != null)
				{
					pSprite_BigWinCountupText.Update();
				}
				if (pSprite_WinMeterFlash != null)
				{
					pSprite_WinMeterFlash.Update();
				}

				// A new glow cycle starts from the current time only when the previous one's timer
				// action is done and cycling is still on.
				if (pSprite_GlowCycleTimer.ActionsComplete() && bCyclingGlow)
				{
					CycleBigWinGlow(PhantomUtil.PhantomGetTimeMS());
				}
			}

			if (pSprite_BeamCycleTimer.ActionsComplete() && bCyclingBeams)
			{
				CycleLightBeams(PhantomUtil.PhantomGetTimeMS());
			}
		}
		/// <summary>
		/// The big-meter text is refreshed only from level 2, when that meter is shown. Whether bet
		/// per line is below 100 is passed as one of the format flags.
		/// </summary>
		protected override void UpdateWinAmount ()
		{
			base.UpdateWinAmount ();
			if (iCurrentCelebrationLevel >= 2 && pSprite_BigWinCountupText != null)
			{
				pSprite_BigWinCountupText.SetText
				(
				PhantomSlotUtil.GetCreditsString(m_Accumulator_winAmount.GetCurrentValue(), SlotMachineDenominations.PENNY, true, false, (m_iBetPerLine < 100), m_iBetPerLine)
				);
			}
		}
		/// <summary>
		/// Creates an empty, hidden text sprite at scale 0.95, limited to the rect's width.
		/// SetBigWinFontScale can change the scale later.
		/// </summary>
		public void SetBigWinFont(PhantomFont pFont, PhantomRect pRect)
		{
			pSprite_BigWinCountupText = new PhantomSprite(string.Empty, pFont);
			pSprite_BigWinCountupText.SetMidPosition(pRect.Center());
			pSprite_BigWinCountupText.SetDrawWithinWidth(pRect.w);
			pSprite_BigWinCountupText.SetFadeLevel(0);
			pSprite_BigWinCountupText.SetScale(0.95f);
		}
		public void SetWinMeterFlashPositions(PhantomRect pRectNormal, PhantomRect pRectLarge)
		{
			pRects_WinMeterFlashPositions[0] = pRectNormal;
			pRects_WinMeterFlashPositions[1] = pRectLarge;
		}
		public void SetWinMeterGlowPositions(PhantomRect pRectNormal, PhantomRect pRectLarge)
		{
			pRects_WinMeterGlowPositions[0] = pRectNormal;
			pRects_WinMeterGlowPositions[1] = pRectLarge;
		}
		/// <summary>
		/// Starts invisible, centred at 0.5, 0.5 and scaled by 16. Its 0.75 target is used by the
		/// level 4 fade.
		/// </summary>
		public void InitBigWinFaderSprite(PhantomTexture pTexture)
		{
			pSprite_ScreenFader = new PhantomSprite(pTexture);
			pSprite_ScreenFader.SetScale(16);
			pSprite_ScreenFader.SetMidPosition(0.5f, 0.5f);
			pSprite_ScreenFader.SetFadeLevel(0f);
			fScreenFadeTarget = 0.75f;
		}
		/// <summary>
		/// A null argument leaves the matching sprite and its scale pair unchanged. Glows are
		/// additive and start hidden at their resting scale.
		/// </summary>
		public void InitBigWinMeterGlowAndFlash(PhantomTexture[] pTextureArray, PhantomTexture pTexture)
		{
			if (pTextureArray != null)
			{
				// One glow sprite per texture.
				pSprite_WinMeterGlow = new PhantomSprite[pTextureArray.Length];
				fWinMeterGlowScales[0] = .65f;
				fWinMeterGlowScales[1] = 1f;
				for (int i = 0; i < pTextureArray.Length; i++)
				{
					pSprite_WinMeterGlow[i] = new PhantomSprite(pTextureArray[i]);
					pSprite_WinMeterGlow[i].SetMidPosition(pRects_WinMeterGlowPositions[0].Center());
					pSprite_WinMeterGlow[i].SetFadeLevel(0f);
					pSprite_WinMeterGlow[i].SetAdditive(true);
					pSprite_WinMeterGlow[i].SetScale(fWinMeterGlowScales[0]);
				}
			}
			if (pTexture != null)
			{
				pSprite_WinMeterFlash = new PhantomSprite(pTexture);
				pSprite_WinMeterFlash.SetMidPosition(pRects_WinMeterFlashPositions[0].Center());
				pSprite_WinMeterFlash.SetFadeLevel(0f);
				fWinMeterFlashScales[0] = .67f;
				fWinMeterFlashScales[1] = 1f;
				pSprite_WinMeterFlash.SetScale(fWinMeterFlashScales[0]);
			}
		}
		/// <summary>
		/// A null pTextures throws. Every beam starts hidden at the same point, rotated 45 and
		/// drawn additively.
		/// </summary>
		public void InitBigWinBeams(PhantomTexture[] pTextures, PhantomPoint pPoint)
		{
			pSprite_LightBeams = new PhantomSprite[pTextures.Length];
			for (int i = 0; i < pTextures.Length; i++)
			{
				pSprite_LightBeams[i] = new PhantomSprite(pTextures[i]);
				pSprite_LightBeams[i].SetFadeLevel(0);
				pSprite_LightBeams[i].SetMidPosition(pPoint);
				pSprite_LightBeams[i].SetRotation(45);
				pSprite_LightBeams[i].SetAdditive(true);
			}
		}
		/// <summary>
		/// A new spin clears the chosen bangup and stops both cycles from being requeued by Update.
		/// </summary>
		protected override void HandleSlotEvent (SlotEvent e)
		{
			base.HandleSlotEvent (e);
			switch (e.eventType)
			{
				case SlotEventTypes.SPIN_STARTED:
					iBangupIndex = 0;
					bCyclingBeams = false;
					bCyclingGlow = false;
					break;
			}
		}
		/// <summary>
		/// The instant flag is set before the event type is checked, so it applies for any event
		/// that reaches this handler.
		/// </summary>
		protected override void HandleFreeSpinsEnded (SlotEvent e)
		{
			base.HandleFreeSpinsEnded (e);
			if (bCountupFreeSpinsInstantly)
			{
				bShouldNextCountupBeInstant = true;
			}
			switch (e.eventType)
			{
				case SlotEventTypes.FREE_SPINS_ENDED:
					iBangupIndex = 0;
					break;
			}
		}
		/// <summary>
		/// Staggers beams 500 ms apart. With 3 beams from t=0, beam i fades in at 500i and out at
		/// 500(i+1), and fTime ends at 1500. The timer action at 1250 makes the next cycle overlap
		/// the last fade-out.
		/// </summary>
		protected void CycleLightBeams(float fTime)
		{
			bCyclingBeams = true;
			int i = 0;
			float time = 500;
			for (i = 0; i < pSprite_LightBeams.Length; i++)
			{
				pSprite_LightBeams[i].QueueFade(fTime, 0, 1, time);
				fTime += time;
				pSprite_LightBeams[i].QueueFade(fTime, 1, 0, time);
			}
			pSprite_BeamCycleTimer.QueueDummyAction(fTime - (time / 2f), 1);
		}
		/// <summary>
		/// Same stagger at 350 ms, but the loop runs once per light beam and indexes the glow
		/// array, so the glow array needs at least that many entries. The timer action sits at the
		/// very end, so cycles do not overlap.
		/// </summary>
		protected void CycleBigWinGlow(float fTime)
		{
			bCyclingGlow = true;
			int i = 0;
			float time = 350;
			for (i = 0; i < pSprite_LightBeams.Length; i++)
			{
				pSprite_WinMeterGlow[i].QueueFade(fTime, 0, 1, time);
				fTime += time;
				pSprite_WinMeterGlow[i].QueueFade(fTime, 1, 0, time);
			}
			pSprite_GlowCycleTimer.QueueDummyAction(fTime, 1);
		}
		/// <summary>
		/// With n = current level - 1: n=0 gives 0, n=1 gives max/4, and n of 2 or more gives
		/// max/(2n). For 14407, levels 2 and 3 both give 3601.75 and level 4 gives 2401.17. At
		/// level 0 the divisor is -1 and the result is negative; HandleMainAreaTextures adds it
		/// only from level 2.
		/// </summary>
		protected float GetCelebrationLevelHoldTime(float fHoldTimeMax)
		{
			float division = fHoldTimeMax / 2f;
			float levelHoldTime = 0;
			int level = (iCurrentCelebrationLevel - 1);

			if (level == 0)
			{
				levelHoldTime = 0;
			}
			else if (level == 1)
			{
				levelHoldTime = division / 2f;
			}
			else
			{
				levelHoldTime = division / (level);
			}
			return levelHoldTime;
		}
		public void SetUsingWinMeter(bool bShouldUseWinMeter)
		{
			bUseWinMeter = bShouldUseWinMeter;
		}
		/// <summary>
		/// Reads the first 10 entries of each base array, so those arrays need at least 10 slots.
		/// Beams are drawn last, over everything, with no null check.
		/// </summary>
		public override void DrawMainAreaCelebrations ()
		{
			for (int i = 0; i < 10; i++)
			{
				if (pSprite_MainAreaTexture[i] != null)
				{
					pSprite_MainAreaTexture[i].Draw();
				}
				if (pMainAreaAward_Sprite[i] != null)
				{
					pMainAreaAward_Sprite[i].Draw();
				}
				if (pWinTypeExclamation_Sprite[i] != null)
				{
					pWinTypeExclamation_Sprite[i].Draw();
				}
			}
			if (pSprite_CelebrationCountup != null)
			{
				pSprite_CelebrationCountup.Draw();
			}
			for (int i = 0; i < pSprite_LightBeams.Length; i++)
			{
				pSprite_LightBeams[i].Draw();
			}
		}
		/// <summary>
		/// Adds the amount to the running win with the caller's duration, starting now.
		/// </summary>
		public void AddPickemWinsToAccumulator(long lAmount, float fCountupDuration)
		{
			m_Accumulator_winAmount.Add(lAmount, fCountupDuration, PhantomUtil.PhantomGetTimeMS());
		}
		/// <summary>
		/// Resets the accumulator only when a spoof count-up is pending, and before the base
		/// handler runs.
		/// </summary>
		protected override void HandleFreeSpinsStarted (SlotEvent e)
		{
			if (bIsSpoofingFreeSpinOffsetCountup)
			{
				m_Accumulator_winAmount.Reset();
				bIsSpoofingFreeSpinOffsetCountup = false;
			}
			base.HandleFreeSpinsStarted (e);
		}
		/// <summary>
		/// Uses the normal duration rules, so it also sets iBangupIndex and the hold-time base and
		/// consumes a pending instant flag.
		/// </summary>
		public float GetSpoofFreeSpinOffsetCountupDuration(long i64TotalBet, long i64OffsetAmount)
		{
			return GetCountupDuration (i64TotalBet, i64OffsetAmount);
		}
		/// <summary>
		/// The duration is computed first, which also sets iBangupIndex for GetCelebrationSample.
		/// Then the level is set and the paying-out sound plays.
		/// </summary>
		public void DoSpoofFreeSpinOffsetCountup(long i64Offset, long totalBet, float fWhen)
		{
			m_Accumulator_winAmount.Add(i64Offset, GetCountupDuration(totalBet, i64Offset), fWhen);

			iCurrentCelebrationLevel = GetPayoutThreshold(totalBet, i64Offset);
			PlayPayingOutSound(m_bDoingFreeSpins);

			bIsSpoofingFreeSpinOffsetCountup = true;
		}
		/// <summary>
		/// Does nothing unless a spoof is active. It awards the remaining credits at once and runs
		/// the stop logic, including the stinger swap; the flag stays true until
		/// HandleFreeSpinsStarted.
		/// </summary>
		public void StopSpoofFreeSpinOffsetCountup()
		{
			if (bIsSpoofingFreeSpinOffsetCountup)
			{
				m_Accumulator_winAmount.AwardRemainingCredits ();
				StopCreditCounterLoop ();
			}
		}
		public bool IsSpoofingFreeSpinOffsetCountup()
		{
			return bIsSpoofingFreeSpinOffsetCountup;
		}
		/// <summary>
		/// Does nothing until SetBigWinFont has created the sprite.
		/// </summary>
		public void SetBigWinFontScale(float fScale)
		{
			if (pSprite_BigWinCountupText != null)
			{
				pSprite_BigWinCountupText.SetScale(fScale);
			}
		}
	}
}
