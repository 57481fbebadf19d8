/*
 * Sets the celebration sounds, big-win animations and count-up timing for wins in this slot game,
 * overriding hooks of HydraSlotCelebrations. GetCountupDuration sorts the win into one of ten
 * tiers by its ratio to the bet per line. The tier it picks is kept in iBangupSampleIndex, and
 * that index also chooses the bangup sample that GetCelebrationSample and the stop methods fade.
 * PlayPayingOutSound and HandleMainAreaTextures queue sounds and fades on timers when a
 * celebration starts. StopMainAreaCelebrations, StopWinMeterCelebrations and the skill-stop path
 * take that queued work back down.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HavanaCubanaHD
{
	/// <summary>
	/// Under IL2CPP these options remove the generated divide-by-zero, null and array-bounds checks
	/// for the class, so the preconditions noted below are not reported as managed exceptions
	/// there.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class HavanaCubanaHDSlotCelebrations : HydraSlotCelebrations
	{
		public HavanaCubanaHDSlotCelebrations(bool showingCash) : base(showingCash)
		{
		}

		/// <summary>
		/// Indexed by iBangupSampleIndex, which can reach 9, so the array passed to SetBangups
		/// needs at least ten entries.
		/// </summary>
		private PhantomSample[] pSamples_Bangup;
		protected PhantomSprite pSprite_BigWinParticleSys = new PhantomSprite();
		protected PhantomSample pSample_BigWin;
		protected PhantomSample pSample_Bells;
		protected PhantomSample pSample_CoinBills;
		protected int iBangupIndex;
		protected bool bUseFullAnimations;
		protected bool bDoingSkillStop;
		/// <summary>
		/// Holds one count-up position per celebration level, so levels 0 to 8 can be used.
		/// InitVariables fills every slot with a 1x1 placeholder rect.
		/// </summary>
		protected PhantomRect[] pRects_CelebrationCountupRects = new PhantomRect[9];
		protected float[] stingerTimes = new float[] { 959, 2165, 2600, 4381, 9686, 26107, 35000, 80172, 160922, 0 };

		#region Init Functions

		protected override void InitVariables()
		{
			base.InitVariables();

			for(int i = 0; i < 9; i++)
			{
				pRects_CelebrationCountupRects[i] = new PhantomRect(1, 1, 1, 1);
			}

			iBangupSampleIndex = 0;

			// iWinAmounts and fCountupDurations are parallel tables. A tier is chosen when the
			// win-to-bet-per-line ratio is strictly greater than that tier's entry, and its
			// duration is then used.
			iWinAmounts = new int[] { 0, 9, 25, 41, 97, 161, 241, 520, 1250, 10000000 };
			fCountupDurations = new float[] { 959, 2165, 2600, 4381, 9686, 26107, 35000, 80172, 160922, 0 };
		}

		public void SetBangups(PhantomSample[] pSamples)
		{
			pSamples_Bangup = pSamples;
		}

		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// Ignores the level and returns the sample for the tier GetCountupDuration chose last.
			return pSamples_Bangup[iBangupSampleIndex];
		}

		public virtual bool IsCelebrationPossible(long betAmount, long winAmount)
		{
			return GetPayoutThreshold(betAmount, winAmount) != 0;
		}

		protected override bool IsCounterLoop(int celebrationLevel)
		{
			return false;
		}

		protected override void InitThresholdLevels()
		{
			// Sets only levels 1 and 2 and does not call the base method.
			fThresholds[1] = 25;
			fThresholds[2] = 1000000;
		}

		public override void InitCelebrationCountupFont(PhantomFont pCountupFont, PhantomRect pRect)
		{
			base.InitCelebrationCountupFont(pCountupFont, pRect);
			// Scaling happens after the base call, which is where the count-up sprite gets set up.
			pSprite_CelebrationCountup.SetScale(0.85f);
		}

		public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pCoinBills)
		{
			if(pBigWin != null)
			{
				pSample_BigWin = pBigWin;
			}
			if(pCoinBills != null)
			{
				pSample_CoinBills = pCoinBills;
			}
		}

		#endregion

		#region Core Functions

		public void DoSkillStop()
		{
			// The flag is raised first so any later StopCreditCounterLoop call skips its 1000
			// fade. The base version is called directly for the same reason.
			bDoingSkillStop = true;
			base.StopCreditCounterLoop();

			// Clearing the timer queue drops pending bangup fade-ins and the sounds
			// PlayPayingOutSound queued, so only the quicker 300 fade-out below is left.
			pSprite_Timer.ClearActionsQueue();

			if(pSamples_Bangup[iBangupSampleIndex] != null)
			{
				pSprite_Timer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), 300, pSamples_Bangup[iBangupSampleIndex], false);
			}

			if(m_bDoingFreeSpins)
				pSample_FreeSpinsMusic.SetVolume(100f);
		}

		public void SetSkillStop(bool doingSkillStop)
		{
			bDoingSkillStop = doingSkillStop;
		}

		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();

			if(pSamples_Bangup[iBangupSampleIndex] != null && !bDoingSkillStop)
			{
				pSprite_Timer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), 1000, pSamples_Bangup[iBangupSampleIndex], false);
			}

			if(m_bDoingFreeSpins)
				pSample_FreeSpinsMusic.SetVolume(100f);
		}
		#endregion

		#region Draw Functions

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if(m_bDoingFreeSpins)
			{
				// Lowers the free-spin music under the payout sounds. Both stop paths restore it
				// to 100.
				pSample_FreeSpinsMusic.SetVolume(1.0f);
			}

			// Start paying out sounds from this time
			float iDelayTime = PhantomUtil.PhantomGetTimeMS();

			// Stop main loop, play main sound, and start secondary loop?
			if(pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null && !m_bDoingFreeSpins)
			{
				// With a big-win texture, the bangup is silenced at once and the big-win sample
				// plays. The bangup then fades back in over 1000 to volume 100, after 3900 for
				// level 1 or 9000 for other levels.
				pSprite_Timer.QueueFadeOutSound(iDelayTime, 0, GetCelebrationSample(iCurrentCelebrationLevel), false);
				pSprite_Timer.QueuePlaySound(iDelayTime, GetBigWinSampleForCelebrationLevel(), false);
				pSprite_Timer.QueueFadeInSound(iDelayTime + GetBangupFadeInDurationForCelebrationLevel(), 1000, GetCelebrationSample(iCurrentCelebrationLevel), false, 100);

				iDelayTime += 500;
			}
			else if(m_bDoingFreeSpins)
			{
				FadeInFreeSpinMusicCounter(50);
				FadeOutFreeSpinMusic(500, (int)GetFreeSpinMusicVolumeDuringCountup());
			}
			else if(IsCounterLoop(iCurrentCelebrationLevel))
			{
				PhantomSample pLoopSample = GetCounterLoop(iCurrentCelebrationLevel);
				PhantomSample pStingerSample = GetStinger(iCurrentCelebrationLevel);

				if(m_pSlotCounterLoop != null && pLoopSample != null)
				{
					m_pSlotCounterLoop.Start(pLoopSample, pStingerSample, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
				}
			}
			else
			{
				PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);

				if(pSample != null)
				{
					pSprite_Timer.QueuePlaySound(iDelayTime, pSample);
				}
			}
		}

		protected override void HandleMainAreaTextures()
		{
			// This is for the in-game big win animation
			bool bHasTexture = false;
			float iCurTime = PhantomUtil.PhantomGetTimeMS();

			if(pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
			{
				// A duration of 0 shows the texture and particles at full at once, starting from
				// their current fade level.
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(iCurTime, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel(), 1, 0);
				pSprite_BigWinParticleSys.QueueFade(iCurTime, pSprite_BigWinParticleSys.GetFadeLevel(), 1, 0);

				if(iCurrentCelebrationLevel == 1)
				{
					// Only level 1 restarts its animation. Old particles are killed before the
					// particle animation restarts.
					pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueStartAnimation(iCurTime);
					pSprite_BigWinParticleSys.QueueKillParticles(iCurTime);
					pSprite_BigWinParticleSys.QueueStartAnimation(iCurTime);
				}

				bHasTexture = true;
			}

			if(bHasTexture && pSprite_CelebrationCountup != null)
			{
				pSprite_CelebrationCountup.ClearActionsQueue();
				// The level indexes the nine-entry rect array, so it must be below 9.
				pSprite_CelebrationCountup.SetMidPosition(pRects_CelebrationCountupRects[iCurrentCelebrationLevel].Center());

				pSprite_CelebrationCountup.QueueFade(iCurTime, 0, 1, 250);
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			bool bHasTexture = false;

			float iCurTime = PhantomUtil.PhantomGetTimeMS();

			// pSample_BigWin and pSample_CoinBills are used without a null check, so
			// SetBigWinSounds must have given both.
			if(pSample_BigWin.IsPlaying())
			{
				pSample_BigWin.Stop();
			}

			if(pSample_CoinBills.IsPlaying())
			{
				pSample_CoinBills.Stop();
			}

			pSprite_BigWinParticleSys.QueueFade(iCurTime, pSprite_BigWinParticleSys.GetFadeLevel(), 0, 0);
			pSprite_BigWinParticleSys.QueueKillParticles(iCurTime);

			if(bUseFullAnimations)
			{
				if(pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
				{
					if(iCurrentCelebrationLevel == 1)
					{
						// For level 1 the texture and count-up fade-out starts 187.5 later.
						iCurTime += 187.5f;
					}

					pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(iCurTime, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel(), 0, 0);
					bHasTexture = true;
				}

				if(bHasTexture && pSprite_CelebrationCountup != null)
				{
					pSprite_CelebrationCountup.QueueFade(iCurTime, 1, 0, 250);
				}
			}
			else
			{
				base.StopMainAreaCelebrations();
			}
		}

		public void SetBigWinsUseAnimations(bool bShouldUseAnims)
		{
			bUseFullAnimations = bShouldUseAnims;
		}

		public PhantomSample GetBigWinSampleForCelebrationLevel()
		{
			if(iCurrentCelebrationLevel == 1)
			{
				return pSample_BigWin;
			}
			else
			{
				return pSample_BigWin;
			}
		}

		public float GetBangupFadeInDurationForCelebrationLevel()
		{
			if(iCurrentCelebrationLevel == 1)
			{
				return 3900f;
			}
			else
			{
				return 9000f;
			}
		}

		public override void AddMainParticleSystem(PhantomParticleSystem pParticle, int celebrationLevel)
		{
			base.AddMainParticleSystem(pParticle, celebrationLevel);
			pMainAreaAward_Sprite[celebrationLevel].SetMidPosition(0.5f, 0.5f);
		}

		public void AddMainAreaTileMap(PhantomTileMap pTileMap, int celebrationLevel, PhantomRect pRect)
		{
			pRect_MainAreaTexture[celebrationLevel] = pRect;

			pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pTileMap);
			pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
			pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0);
		}

		public void AddMainAreaAnimatingTileMap(AnimatingComposition pAnimTileMap, int celebrationLevel, PhantomRect pRect)
		{
			pRect_MainAreaTexture[celebrationLevel] = pRect;

			pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pAnimTileMap);
			pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
			pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0);
		}

		public void AddCustomParticleSystemForBigWin(PhantomParticleSystem pParticleSys, PhantomRect pRect)
		{
			pSprite_BigWinParticleSys.CreateFromParticleSystem(pParticleSys);
			pSprite_BigWinParticleSys.SetMidPosition(pRect.Center());
			pSprite_BigWinParticleSys.SetFadeLevel(0);
		}

		protected override void HandleMainAreaParticles()
		{
			float iTime = PhantomUtil.PhantomGetTimeMS();

			if(pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
			{
				// Moves the award from the 0.5, 0.5 centre set in AddMainParticleSystem down to
				// 0.7.
				pMainAreaAward_Sprite[iCurrentCelebrationLevel].SetMidPosition(0.5f, 0.7f);
				iTime += 4000;

				// Queues 200 coin bursts, each with the coin-bills sound, every 2000 starting 4000
				// from now, so the last one runs at 4000 + 199 × 2000 = 402000.
				// StopWinMeterCelebrations clears any that remain.
				for(int i = 0; i < 200; i++)
				{
					pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(iTime);
					pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueuePlaySound(iTime, pSample_CoinBills);
					iTime += 2000;
				}
			}
		}

		protected override void StopWinMeterCelebrations()
		{
			// Goes over all ten level slots, not just the current one, so queued bursts from any
			// level are cancelled.
			for(int i = 0; i < 10; i++)
			{
				if(pMainAreaAward_Sprite[i] != null)
				{
					pMainAreaAward_Sprite[i].ClearActionsQueue();
				}
			}

			base.StopWinMeterCelebrations();
		}

		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			// The tier comes from the win per bet-per-line unit. For a total win of 1000 at 10 per
			// line the ratio is 100. Scanning down, 100 > 97 first matches at index 4, giving
			// 9686. A ratio of exactly 9 fails at index 1 and lands on 0. A ratio of 0 matches
			// nothing and stays 0.
			long iCurrentWin = totalWinAmount / GetBetPerLine();

			iBangupSampleIndex = 0;

			for(int i = iWinAmounts.Length - 1; i >= 0; i--)
			{
				if(iCurrentWin > iWinAmounts[i])
				{
					iBangupSampleIndex = i;
					break;
				}
			}

			if(iBangupSampleIndex <= 0)
				iBangupSampleIndex = 0;
			else if(iBangupSampleIndex > iWinAmounts.Length - 1)
				iBangupSampleIndex = iWinAmounts.Length - 1;

			// During free spins the tier is still stored for sample choice, but the duration is
			// fixed at 2600.
			if(!m_bDoingFreeSpins)
				return fCountupDurations[iBangupSampleIndex];
			else
				return 2600;
		}

		public override void DrawMainAreaCelebrations()
		{
			// The particle system is updated and drawn before the base main-area content.
			pSprite_BigWinParticleSys.Update();
			pSprite_BigWinParticleSys.Draw();

			base.DrawMainAreaCelebrations();
		}

		#endregion
	}
}
