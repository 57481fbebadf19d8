/*
 * Customizes slot win celebrations so the countup is driven by one bang-up sample supplied through
 * SetBangups, with an optional stinger supplied through SetStingers. GetCountupDuration ranks the
 * win by how many per-line bets it equals, shifts that rank by bet size, and stores both the rank
 * and the duration. StopCreditCounterLoop later reads these to decide whether to cut the bang-up
 * and play the stinger. PlayPayingOutSound picks a main-area, free-spin or counter-loop sound
 * path, and DrawMainAreaCelebrations draws ten levels of sprites followed by the countup and win
 * amount.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.HotHotPenny
{
	public class HydraHotHotPennySlotCelebrations : HydraSlotCelebrations 
	{
		protected PhantomSample pSample_Bangup;
		protected PhantomSample pSample_Stinger;

		/// <summary>
		/// Tier from 1 to 19, set by GetCountupDuration. It is 0 until that method first runs,
		/// which makes StopCreditCounterLoop skip the bang-up handling.
		/// </summary>
		protected int iBangupIndex;
		protected bool bDoesBangupSyncWithFreeSpinMusic;

		/// <summary>
		/// Countup duration from the last GetCountupDuration call. It is compared with the
		/// bang-up's play position in milliseconds when the counter stops.
		/// </summary>
		protected float iGlobal_CountupDuration;

		public HydraHotHotPennySlotCelebrations(bool showingCash) : base(showingCash){}

		/// <summary>
		/// Always true, so PlayPayingOutSound takes its counter-loop branch whenever no main-area
		/// texture or free spins apply. Its final else runs only if a subclass overrides this.
		/// </summary>
		protected override bool IsCounterLoop(int celebrationLevel)
		{
			return true;
		}

		protected override void InitVariables()
		{								
			base.InitVariables();
		}

		/// <summary>
		/// Sets only threshold index 1, to a very large value, and does not call the base version.
		/// </summary>
		protected override void InitThresholdLevels()
		{
			fThresholds[1]		= 300000000000000000.0f;
		}

		public override void InitCelebrationCountupFont(PhantomFont pCountupFont, PhantomRect pRect)
		{
			base.InitCelebrationCountupFont(pCountupFont,pRect);

			pSprite_CelebrationCountup.SetScale(.85f);
		}

		/// <summary>
		/// Returns the bang-up set by SetBangups for every level, or null if none was set.
		/// </summary>
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			return (pSample_Bangup != null) ? pSample_Bangup : null;
		}

		public void SetBangups(PhantomSample pBangUp)
		{
			pSample_Bangup = pBangUp;
		}
		
		public void SetStingers(PhantomSample pStinger)
		{
			pSample_Stinger = pStinger;
		}
		
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			float fCurrentCountUpDuration = 0;
			
			// Integer division gives whole bets. For example, a win of 5000 at 20 per line is 250
			// bets, which lands in tier 12 below.
			long lNumberOfBets			= totalWinAmount / GetBetPerLine();
			
			iBangupIndex = 0;
			
			if(lNumberOfBets > 10000000) 			 iBangupIndex = 19;
			else if(lNumberOfBets > 1500)			 iBangupIndex = 18;
			else if(lNumberOfBets > 1250)			 iBangupIndex = 17;
			else if(lNumberOfBets > 1000)			 iBangupIndex = 16;
			else if(lNumberOfBets > 800) 			 iBangupIndex = 15;
			else if(lNumberOfBets > 520) 			 iBangupIndex = 14;
			else if(lNumberOfBets > 281) 			 iBangupIndex = 13;
			else if(lNumberOfBets > 241) 			 iBangupIndex = 12;
			else if(lNumberOfBets > 201) 			 iBangupIndex = 11;
			else if(lNumberOfBets > 161) 			 iBangupIndex = 10;
			else if(lNumberOfBets > 129) 			 iBangupIndex = 9;
			else if(lNumberOfBets > 97)  			 iBangupIndex = 8;
			else if(lNumberOfBets > 65)  			 iBangupIndex = 7;
			else if(lNumberOfBets > 41)  			 iBangupIndex = 6;
			else if(lNumberOfBets > 33)  			 iBangupIndex = 5;
			else if(lNumberOfBets > 25)  			 iBangupIndex = 4;
			else if(lNumberOfBets > 17)  			 iBangupIndex = 3;
			else if(lNumberOfBets > 9)   			 iBangupIndex = 2;
			else										 iBangupIndex = 1;
			
			
			// A bet above two-thirds of the max bet moves the tier up one, and a bet below
			// one-third moves it down one. With the 250-bet win and a high bet, tier 12 becomes
			// 13, which gives 9800.
			if(betAmount > (float)(GetTotalMaxBet() * 0.6666667f)) 			iBangupIndex++;
			else if(betAmount < (float)(GetTotalMaxBet() * 0.33333334f))		iBangupIndex--;
			
					
			// Clamps the tier to 1 through 19. Tier 19 plus the high-bet step would be 20, and
			// tier 1 minus the low-bet step would be 0.
			if(iBangupIndex <= 0) 					iBangupIndex = 1;
			else if(iBangupIndex > 19)				iBangupIndex = 19;
			
			
			// Tiers 1 and 2 get no countup time. From tier 3 the duration rises step by step to
			// 48000 at tier 19.
			switch(iBangupIndex)
			{
				case 1:
					fCurrentCountUpDuration		= 0;
					break;
				case 2:
					fCurrentCountUpDuration		= 0;
					break;
				case 3:
					fCurrentCountUpDuration		= 450;
					break;	
				case 4:
					fCurrentCountUpDuration		= 900;
					break;
				case 5:
					fCurrentCountUpDuration		= 1200;
					break;
				case 6:
					fCurrentCountUpDuration		= 1500;
					break;
				case 7:
					fCurrentCountUpDuration		= 2400;
					break;
				case 8:
					fCurrentCountUpDuration		= 2800;
					break;
				case 9:
					fCurrentCountUpDuration		= 3500;
					break;
				case 10:
					fCurrentCountUpDuration		= 3700;
					break;
				case 11:
					fCurrentCountUpDuration		= 5400;
					break;
				case 12:
					fCurrentCountUpDuration		= 6800;
					break;
				case 13:
					fCurrentCountUpDuration		= 9800;
					break;
				case 14:
					fCurrentCountUpDuration		= 15500;
					break;
				case 15:
					fCurrentCountUpDuration		= 22250;
					break;
				case 16:
					fCurrentCountUpDuration		= 28000;
					break;
				case 17:
					fCurrentCountUpDuration		= 34000;
					break;
				case 18:
					fCurrentCountUpDuration		= 39500;
					break;
				case 19:
					fCurrentCountUpDuration		= 48000;
					break;
			}
			
			// Kept for StopCreditCounterLoop. The inherited field is set too, because the local
			// variable of the same name hides it.
			iGlobal_CountupDuration				= fCurrentCountUpDuration;
			
			this.fCurrentCountUpDuration = fCurrentCountUpDuration;
			return this.fCurrentCountUpDuration;
		}
		
		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();

			pSprite_Timer.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), pSample_FreeSpinsCounter);
	
			
			if(iBangupIndex > 0)
			{
				// Tiers 1 to 3 cut the bang-up only once it has played at least the countup
				// duration. Tiers 4 and up cut it whenever it is still playing and then play the
				// stinger, if one was set.
				if(iBangupIndex < 4)
				{
					if(pSample_Bangup != null && pSample_Bangup.IsPlaying() && pSample_Bangup.GetCurrentPosMS() >= (int)iGlobal_CountupDuration)
					{
						pSample_Bangup.Stop();
					}
				}
				else
				{
					if(pSample_Bangup != null && pSample_Bangup.IsPlaying())
					{
						pSample_Bangup.Stop();
						if(pSample_Stinger != null)
						{
							pSample_Stinger.Play();
						}
					}
				}
			}

			// Brings the free-spins music back to full volume once the countup stops.
			if(m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetVolume(100.0f);
			}
		}

		public override float GetFreeSpinMusicVolumeDuringCountup()
		{
			return 100.0f;
		}

		/// <summary>
		/// Calls the sample without a null check, so pSample_FreeSpinsMusic has to be set before
		/// this is used.
		/// </summary>
		public virtual void SetFreeSpinMusicVolume(float volumeLevel)
		{
			pSample_FreeSpinsMusic.SetVolume(volumeLevel);
		}

		protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
		{
			return pSample_Bangup;
		}

		/// <summary>
		/// No stinger is handed to the counter loop; the stinger set through SetStingers is played
		/// from StopCreditCounterLoop instead.
		/// </summary>
		protected override PhantomSample GetStinger(int iCelebrationLevel)
		{
			return null;
		}

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if(m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetVolume(GetFreeSpinMusicVolumeDuringCountup());
			}

			float timeOfDay = PhantomUtil.PhantomGetTimeMS();

			// When the level has a main-area texture, the celebration sample is faded out over
			// zero time and the big-win sample (null in this class) is queued. Except at level 3,
			// the bang-up then fades back in over GetBangupFadeInDurationForCelebrationLevel.
			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
			{
				pSprite_Timer.QueueFadeOutSound(timeOfDay, 0.0f, GetCelebrationSample(iCurrentCelebrationLevel), false);
				pSprite_Timer.QueuePlaySound(timeOfDay, GetBigWinSampleForCelebrationLevel(), false);

				if(iCurrentCelebrationLevel != 3)
				{
					pSprite_Timer.QueueFadeInSound(timeOfDay, GetBangupFadeInDurationForCelebrationLevel(), GetCelebrationSample(iCurrentCelebrationLevel), false, 100);
				}

				timeOfDay += 500;
			}
			else if(m_bDoingFreeSpins)
			{
				// The counter sound starts looping only when the slot counter loop, the counter
				// sample and the stinger sample all exist.
				if(m_pSlotCounterLoop != null && pSample_FreeSpinsCounter != null && pSample_FreeSpinsStinger != null)
				{
					pSprite_Timer.QueuePlaySound(timeOfDay, pSample_FreeSpinsCounter, true);

				}

				// This syncs the counter to the music's position when both samples exist.
				if(pSample_FreeSpinsMusic != null && pSample_FreeSpinsCounter != null)
				{
					pSample_FreeSpinsCounter.SetCurrentPosMS(pSample_FreeSpinsMusic.GetCurrentPosMS());
				}
			}
			else if(IsCounterLoop(iCurrentCelebrationLevel))
			{
				PhantomSample pLoop		= GetCounterLoop(iCurrentCelebrationLevel);
				PhantomSample pStinger	= GetStinger(iCurrentCelebrationLevel);
				
				if(m_pSlotCounterLoop != null && pLoop != null)
				{
					m_pSlotCounterLoop.Start(pLoop, pStinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
				}
			}
			else
			{
				
				PhantomSample pSample	= GetCelebrationSample(iCurrentCelebrationLevel);
				
				if(pSample != null) 
				{
					pSprite_Timer.QueuePlaySound(timeOfDay, pSample);
				}
			}
		}
		
		/// <summary>
		/// Empty override, so the base handling of main-area textures is not called for this game.
		/// </summary>
		protected override void HandleMainAreaTextures()
		{
		}
		
		protected override void StopMainAreaCelebrations()
		{
		}

		public bool GetDoesBangupSyncWithFreeSpinMusic()
		{
			return false;
		}

		public PhantomSample GetBigWinSampleForCelebrationLevel()
		{
			return null;
		}

        public float GetBangupFadeInDurationForCelebrationLevel()
		{
			// Levels 1 and 2 fade in over 13000, level 3 over 39000, and any other level over
			// 9000.
			if(iCurrentCelebrationLevel == 1 || iCurrentCelebrationLevel == 2)
				return 13000;
			else if(iCurrentCelebrationLevel == 3)
				return 39000;

			return 9000;
		}

		public override void AddMainParticleSystem(PhantomParticleSystem pParticle, int celebrationLevel)
		{
			base.AddMainParticleSystem(pParticle, celebrationLevel);
			
			// After the base call, moves the middle of this level's award sprite to 0.5, 0.485.
			pMainAreaAward_Sprite[celebrationLevel].SetMidPosition(.5f,.485f);
		}

		public override void Update()
		{
			base.Update();

		}

		public override void DrawMainAreaCelebrations()
		{
			// Covers levels 0 to 9. For each level, the texture, award and exclamation sprites are
			// drawn in that order when present, and the countup and win amount follow after all
			// levels.
			for(int i=0; i<10; i++)
			{
				if(pSprite_MainAreaTexture[i] != null)
				{
					pSprite_MainAreaTexture[i].Draw();
				}

				if(pMainAreaAward_Sprite[i] != null)
				{
					pMainAreaAward_Sprite[i].Draw();
				}

				if(pWinTypeExclamation_Sprite[i] != null)
				{					
					pWinTypeExclamation_Sprite[i].Draw();
				}

			}

			if(pSprite_CelebrationCountup != null)
			{
				pSprite_CelebrationCountup.Draw();
			}

			if(pSprite_WinAmount != null)
			{
				pSprite_WinAmount.Draw();
			}

		}

	}
}
