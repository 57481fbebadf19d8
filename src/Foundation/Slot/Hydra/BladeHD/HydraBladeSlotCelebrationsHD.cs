/*
 * Runs the big-win celebration for this slot. It picks a countup duration and a bangup sound from
 * the win-to-bet ratio, then queues timed sprite actions and sounds that grow with the celebration
 * level. GetCountupDuration sets iBangupIndex and fBigWinPauseBeforeElevatingTime, and
 * GetCelebrationSample, HandleMainAreaTextures and StopCreditCounterLoop read both later, so it
 * has to run first for each win. The Init, Add and Set methods build the sprites and samples.
 * InitBigWinBeams, and InitBigWinMeterGlowAndFlash while the win meter is on, must run before
 * Update, the Draw methods or StopMainAreaCelebrations, because those index the arrays without
 * null checks. Spin and free-spin events reset the bangup index, and a spoofed offset countup lets
 * callers push an extra amount through the win accumulator.
 */
using System;
using UnityEngine;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot.Hydra;


namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD
{
	public partial class HydraBladeSlotCelebrationsHD : HydraSlotCelebrations
	{
		public HydraBladeSlotCelebrationsHD (bool showingCash, bool countupFreeSpinsInstantly ) : base(showingCash) 
		{
			bCountupFreeSpinsInstantly = countupFreeSpinsInstantly;
			bIsSpoofingFreeSpinOffsetCountup = false;
			// The default delegate always returns true, so free-spin music volume changes take
			// effect until a caller replaces it through CanChangeFreeSpinsVolumeDelegate.
			func_canChangeFreeSpinsVolume = new System.Func<bool>(ShouldChangeBangupVolume);
		}

		public bool ShouldCountUpFreeSpinsInstantly
		{
			get { return bCountupFreeSpinsInstantly; }
			set { bCountupFreeSpinsInstantly = value; }
		}

		/// <summary>
		/// The property is write-only. SetFreeSpinsMusicVolume invokes the delegate with no null
		/// check, so assigning null would make the next volume change throw a
		/// NullReferenceException.
		/// </summary>
		public System.Func<bool> CanChangeFreeSpinsVolumeDelegate
		{
			set { func_canChangeFreeSpinsVolume = value; }
		}

		/////////////////////////////////
		//Virtual Functions
		/////////////////////////////////
		protected override  bool IsCounterLoop( int celebrationLevel )
		{
			return false;
		}
		
		protected override void InitVariables()
		{
			// The base runs first; the placeholder rects below then replace whatever it left in
			// the countup slots.
			base.InitVariables();
			int iWinMeterPositionIterator;
			
			// The bound of 9 matches the length of pRects_CelebrationCountupRects. Each slot gets
			// a placeholder rect until AddMainAreaCelebrationCountup replaces it.
			for(iWinMeterPositionIterator = 0; iWinMeterPositionIterator < 9; iWinMeterPositionIterator++)
			{
				pRects_CelebrationCountupRects[iWinMeterPositionIterator] = new PhantomRect(1.0f, 1.0f, 1.0f, 1.0f);
			}
			
			// These two sprites draw nothing. They act only as timers: CycleLightBeams and
			// CycleBigWinGlow queue dummy actions on them, and Update advances them every frame.
			pSprite_BeamCycleTimer = new PhantomSprite();
			pSprite_GlowCycleTimer = new PhantomSprite();
			pRect_ParticleClipRect = new PhantomRect(1.0f, 1.0f, 0.5f, 0.5f);
		}
		
		protected override void InitThresholdLevels()
		{
			// The values rise strictly, and fThresholds[0] is left as the base set it.
			fThresholds[1] = 12.5f;
			fThresholds[2] = 30.0f;
			fThresholds[3] = 75.0f;
			fThresholds[4] = 150.0f;
			fThresholds[5] = 300.0f;
			fThresholds[6] = 100000000000000000000000000.0f;		//this is way larger than what would ever be countable in this game
		}

		public override void InitCelebrationCountupFont( PhantomFont pCountupFont, PhantomRect pRect )
		{
			base.InitCelebrationCountupFont( pCountupFont, pRect );
		}

		protected override PhantomSample GetCelebrationSample( int iCelebrationLevel )
		{
			// iBangupIndex runs from 1 to 20 and maps to array slot iBangupIndex - 1, so index 0
			// (no countup chosen since the last spin) yields null. The celebration level argument
			// plays no part in the choice.
			if( (iBangupIndex > 0) && (pSample_Bangups[iBangupIndex - 1] != null))
			{
				return pSample_Bangups[iBangupIndex - 1];
			}
			
			return null;
		}
		
		/// <summary>
		/// The array replaces the default 21-slot one. It must hold at least as many entries as the
		/// highest iBangupIndex in use, because GetCelebrationSample and StopCreditCounterLoop
		/// index it directly.
		/// </summary>
		public virtual void SetBangups(PhantomSample[] pBangUps)
		{
			pSample_Bangups = pBangUps;
		}

		public virtual void SetStingers( PhantomSample[] pStingers )
		{
			pSample_Stingers = pStingers;
		}

		/// <summary>
		/// A null argument keeps the previously set sample, so callers can update only one tier.
		/// </summary>
		public void SetBigWinSounds( PhantomSample pBigWin, PhantomSample pSuperBigWin, PhantomSample pMegaBigWin )
		{
			if( pBigWin != null )
			{
				pSample_BigWin = pBigWin;
			}

			if( pSuperBigWin != null )
			{
				pSample_SuperBigWin = pSuperBigWin;
			}

			if( pMegaBigWin != null )
			{
				pSample_MegaBigWin = pMegaBigWin;
			}
		}

		protected override float GetCountupDuration( long betAmount, long totalWinAmount )
		{
			// The music is lowered before the instant check below, so it is also lowered when the
			// countup returns 0.
			if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{		
				SetFreeSpinsMusicVolume(VolumeDuringFSBangups);
			}
			
			// This is integer division by GetTotalBetAmount(), which truncates toward zero and
			// needs a nonzero total bet. For example, a win of 2500 at a total bet of 100 gives
			// 25.
			long localTotalWinAmount = totalWinAmount/GetTotalBetAmount();
			float countEndTime = 0.0f;
			
			// This flag is set by HandleFreeSpinsEnded and is consumed once here. On this path
			// iBangupIndex and the big-win sound keep their previous values.
			if(bShouldNextCountupBeInstant) 
			{
				bShouldNextCountupBeInstant = false;
				return 0.0f;
			}
			
			// The comparisons are strict, so a ratio of exactly 20 falls to index 11 and 25 to
			// index 12. A ratio of 3 or less, including 0 or a negative value, gives index 1.
			if(localTotalWinAmount > 300)
			{
				iBangupIndex = 20;
			}
			else if(localTotalWinAmount > 200)
			{
				iBangupIndex = 19;
			}
			else if(localTotalWinAmount > 150)
			{
				iBangupIndex = 18;
			}
			else if(localTotalWinAmount > 100)
			{
				iBangupIndex = 17;
			}
			else if(localTotalWinAmount > 75)
			{
				iBangupIndex = 16;
			}
			else if(localTotalWinAmount > 50)
			{
				iBangupIndex = 15;
			}
			else if(localTotalWinAmount > 40)
			{
				iBangupIndex = 14;
			}
			else if(localTotalWinAmount > 30)
			{
				iBangupIndex = 13;
			}
			else if(localTotalWinAmount > 20)
			{
				iBangupIndex = 12;
			}
			else if(localTotalWinAmount > 15)
			{
				iBangupIndex = 11;
			}
			else if(localTotalWinAmount > 12)
			{
				iBangupIndex = 10;
			}
			else if(localTotalWinAmount > 10)
			{
				iBangupIndex = 9;
			}
			else if(localTotalWinAmount > 9)
			{
				iBangupIndex = 8;
			}
			else if(localTotalWinAmount > 8)
			{
				iBangupIndex = 7;
			}
			else if(localTotalWinAmount > 7)
			{
				iBangupIndex = 6;
			}
			else if(localTotalWinAmount > 6)
			{
				iBangupIndex = 5;
			}
			else if(localTotalWinAmount > 5)
			{
				iBangupIndex = 4;
			}
			else if(localTotalWinAmount > 4)
			{
				iBangupIndex = 3;
			}
			else if(localTotalWinAmount > 3)
			{
				iBangupIndex = 2;
			}
			else
			{
				iBangupIndex = 1;
			}

			// The three tiers cover indexes 12–14, 15–16 and 17 and up. Below 12, or when the
			// matching sample is null, pSample_BigWinCoins keeps whatever it last held.
			if( pSample_BigWin != null && iBangupIndex >= 12 && iBangupIndex < 15 )
			{
				pSample_BigWinCoins = pSample_BigWin;
			}

			if( pSample_SuperBigWin != null && iBangupIndex >= 15 && iBangupIndex < 17 )
			{
				pSample_BigWinCoins = pSample_SuperBigWin;
			}

			if( pSample_MegaBigWin != null && iBangupIndex >= 17 )
			{
				pSample_BigWinCoins = pSample_MegaBigWin;
			}
			
			// Each index maps to a fixed duration in milliseconds. Index 12 gives 14409, which
			// becomes both the countup length and the hold budget that HandleMainAreaTextures
			// divides up.
			switch(iBangupIndex)
			{
			case 0:
			default:
				countEndTime = 1327.0f;
				break;
			case 1:
				countEndTime = 1327.0f;
				break;
			case 2:
				countEndTime = 2255.0f;
				break;
			case 3:
				countEndTime = 3189.0f;
				break;
			case 4:
				countEndTime = 4400.0f;
				break;
			case 5:
				countEndTime = 4934.0f;
				break;
			case 6:
				countEndTime = 5603.0f;
				break;
			case 7:
				countEndTime = 6541.0f;
				break;
			case 8:
				countEndTime = 7612.0f;
				break;
			case 9:
				countEndTime = 8950.0f;
				break;
			case 10:
				countEndTime = 9755.0f;
				break;
			case 11:
				countEndTime = 11570.0f;
				break;
			case 12:
				countEndTime = 14409.0f;
				break;
			case 13:
				countEndTime = 16295.0f;
				break;
			case 14:
				countEndTime = 18680.0f;
				break;
			case 15:
				countEndTime = 28510.0f;
				break;
			case 16:
				countEndTime = 30710.0f;
				break;
			case 17:
				countEndTime = 39404.0f;
				break;
			case 18:
				countEndTime = 41170.0f;
				break;
			case 19:
				countEndTime = 46182.0f;
				break;
			case 20:
				countEndTime = 55730.0f;
				break;
			}

			// HandleMainAreaTextures reads this stored value later to space the celebration
			// levels, so it must be set before textures are handled.
			fBigWinPauseBeforeElevatingTime = countEndTime;
			
			fCurrentCountUpDuration = fBigWinPauseBeforeElevatingTime;
			return fCurrentCountUpDuration;
		}

		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();

			if(iBangupIndex > 0)
			{
				// Index 1 stops the bangup only while it is still within its first 1100 ms. After
				// that it is left to finish, and no stinger plays. Higher indexes stop it at any
				// point while it plays.
				if(iBangupIndex < 2)
				{
					// interrupt the big win sound slightly before the ending spike
					if( pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying() && pSample_Bangups[iBangupIndex - 1].GetCurrentPosMS() <= 1100.0f )
					{
						pSample_Bangups[iBangupIndex - 1].Stop();
						
						// The stinger comes from the same slot as the bangup, so pSample_Stingers
						// must be at least as long as pSample_Bangups.
						if( pSample_Stingers[iBangupIndex - 1] != null )
						{
							pSample_Stingers[iBangupIndex - 1].Play();
						}
					}
				}
				else
				{
					if( pSample_Bangups[iBangupIndex - 1] != null )
					{
						if( pSample_Bangups[iBangupIndex - 1].IsPlaying() )
						{
							pSample_Bangups[iBangupIndex - 1].Stop();
							if( pSample_Stingers[iBangupIndex - 1] != null )
							{
								pSample_Stingers[iBangupIndex - 1].Play();
							}
						}
						else if( !pSprite_Timer.ActionsComplete() )
						{
							pSprite_Timer.ClearActionsQueue();
						}
					}
				}
			}
			// This restores the free-spin music that GetCountupDuration and PlayPayingOutSound
			// lowered to VolumeDuringFSBangups.
			if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{		
				SetFreeSpinsMusicVolume(DefaultFSMusicVolume);
			}
		}

		/// <summary>
		/// The parameter hides the field of the same name, so the checks below use the caller's
		/// value.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{		
				SetFreeSpinsMusicVolume(VolumeDuringFSBangups);
			}
			
			//The way this gets played in different games changes as need for symbols/bangups is required etc... e95 bobst2, p31 blade fs count etc...
			if( pSample_FreeSpinsCounter == null )
			{
				base.PlayPayingOutSound(false);
			}
			else
			{
				base.PlayPayingOutSound(m_bDoingFreeSpins && iCurrentCelebrationLevel == 0);
			}
		}

		protected override void HandleMainAreaParticles()
		{
		}
		
		/// <summary>
		/// Every action is queued with an absolute start time, built by adding to the current time
		/// step by step. Take a hold budget of 14409 at level 4: the hold slot is 2401.5, the flash
		/// starts at +3401.5 and fades at +4201.5, award 3 and the coins sound start at +5603, and
		/// award 4, the screen fade and the beams start at +8004.5.
		/// </summary>
		protected override void HandleMainAreaTextures()
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			float fadeTextTime = 400.0f;
			float iCelebrationLevelHoldMax = fBigWinPauseBeforeElevatingTime;
			float iCelebrationLevelHoldSlot = GetCelebrationLevelHoldTime( iCelebrationLevelHoldMax );
			
			if(iCurrentCelebrationLevel >= 1)
			{
				// Level 1 starts at once. From level 2 on, one hold slot passes first.
				currentTime = currentTime
					+ ( (iCurrentCelebrationLevel >= 2)  ? iCelebrationLevelHoldSlot:  0.0f );			//BigWin
				
				if(iCurrentCelebrationLevel >= 2)
				{
					if( pSprite_WinMeterFlash != null && pSprite_BigWinMeterBackground != null && pSprite_BigWinCountupText != null)
					{
						if( bUseWinMeter )
						{
							//Final countup 1.0f delay to allow user to see win total before flourishing banners
							currentTime += 1000.0f;
							
							//Cash Meter Burst
							pSprite_WinMeterFlash.QueueMove(currentTime, pRects_WinMeterFlashPositions[0].Center(), pRects_WinMeterFlashPositions[1].Center(), fadeTextTime*2.0f);
							// Inside this branch bUseWinMeter is already true, so only the glow
							// array's null check adds anything here.
							if (pSprite_WinMeterGlow != null && bUseWinMeter)
							{
								CycleBigWinGlow(currentTime);
							}
							// The move and the scale share the 800 ms window, and the flash fades
							// out only after both finish.
							pSprite_WinMeterFlash.QueueScale(currentTime, pSprite_WinMeterFlash.GetScale(), fWinMeterFlashScales[1], fadeTextTime * 2.0f);
							currentTime += fadeTextTime*2.0f;
							pSprite_WinMeterFlash.QueueFade(currentTime, 1.0f, 0.0f, fadeTextTime);
							//Win Meter Text
							pSprite_BigWinCountupText.QueueFade(currentTime, 0.0f, 1.0f, fadeTextTime);
							pSprite_BigWinMeterBackground.QueueFade(currentTime, 0.0f, 1.0f, fadeTextTime);
						}
						else
						{
							// Without the win meter, no sprites are queued, but the same 1800 ms
							// is still added. That keeps later levels on the same timeline as the
							// meter path.
							currentTime += 1000.0f;
							//Big Win Final Creditcounter Countup needs to still apply to the 1.75f seconds till credits should update ( matches behavior of regular bigwin )
							currentTime += fadeTextTime*2.0f;
						}
					}
					else
					{
						//Final countup 1.0f delay to allow user to see win total before flourishing banners
						currentTime += 1000.0f;
						
						//Big Win Final Creditcounter Countup needs to still apply to the 1.75f seconds till credits should update ( matches behavior of regular bigwin )
						currentTime += fadeTextTime*2.0f;
					}
					
					//Big Win Flourishing UI animations and whatnot
					currentTime += ( (iCurrentCelebrationLevel >= 3) ? iCelebrationLevelHoldSlot - 1000.0f :  0.0f);		// minus the final countup delay because of the extra long queue moves we do above
					
					// Level 3 and above add one hold slot less the 1000 ms lead-in already counted
					// above.
					if(iCurrentCelebrationLevel >= 3)
					{
						if(pMainAreaAward_Sprite[3] != null)
						{
							pMainAreaAward_Sprite[3].QueueStartAnimation(currentTime);
						}
						
						//this is kind of silly but this is the only place I found that had the same lenght of the win meter flash
						//if this has to change we'll probably want to have our own sound triggers that are not attached to any sprite action
						if (pSample_BigWinCoins != null && pSprite_WinMeterFlash != null)
						{
							// The coins sound rides on the flash sprite's queue so it starts
							// together with award sprite 3.
							pSprite_WinMeterFlash.QueuePlaySound( currentTime , pSample_BigWinCoins );
						}
						
						currentTime += ( (iCurrentCelebrationLevel >= 4) ?  iCelebrationLevelHoldSlot :  0.0f );
						if(iCurrentCelebrationLevel >= 4)
						{
							if(pMainAreaAward_Sprite[3] != null)
							{
								pMainAreaAward_Sprite[3].QueueStopAnimation(currentTime);
							}
							
							if(pMainAreaAward_Sprite[4] != null)
							{
								pMainAreaAward_Sprite[4].QueueStartAnimation(currentTime);
							}

							// The fader rises from 0 to the target set in InitBigWinFaderSprite
							// over 400 ms, at the same time as the beam cycle starts.
							pSprite_ScreenFader.QueueFade(currentTime, 0.0f, fScreenFadeTarget, fadeTextTime);
							CycleLightBeams(currentTime);
						}
					}
				}
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			// Everything below is queued with zero duration, so it snaps rather than animates. The
			// win-meter restore is placed 200 ms after the fade-outs.
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			float fadeTextTime = 200.0f;
			
			if (pSample_BigWinCoins != null)
			{
				pSample_BigWinCoins.Stop();
			}
			
			// Clearing both flags first marks the beam and glow cycles as stopped before their
			// sprites are cleared.
			bCyclingBeams = false;
			bCyclingGlow = false;
			
			// The glow array is indexed with the beam array's length, so with the win meter on it
			// needs at least that many entries.
			for(int i = 0; i < pSprite_LightBeams.Length; i++)
			{
				pSprite_LightBeams[i].ClearActionsQueue();
				pSprite_LightBeams[i].QueueKillParticles(currentTime);
				pSprite_LightBeams[i].QueueFade(currentTime, pSprite_LightBeams[i].GetFadeLevel(), 0.0f, 0.0f);
				
				if( bUseWinMeter )
				{
					pSprite_WinMeterGlow[i].ClearActionsQueue();
					pSprite_WinMeterGlow[i].QueueKillParticles(currentTime);
					pSprite_WinMeterGlow[i].QueueFade(currentTime, pSprite_WinMeterGlow[i].GetFadeLevel(), 0.0f, 0.0f);
				}
			}
			
			if( bUseWinMeter )
			{
				// Clearing the queues first drops any fade-ins still pending from
				// HandleMainAreaTextures, so they cannot replay after this fade-out.
				pSprite_BigWinCountupText.ClearActionsQueue();
				pSprite_BigWinMeterBackground.ClearActionsQueue();
				
				pSprite_BigWinCountupText.QueueFade(currentTime, pSprite_BigWinCountupText.GetFadeLevel(), 0.0f, 0.0f);
				pSprite_BigWinMeterBackground.QueueFade(currentTime, pSprite_BigWinMeterBackground.GetFadeLevel(), 0.0f, 0.0f);
			}

			pSprite_ScreenFader.ClearActionsQueue();
			pSprite_ScreenFader.QueueFade(currentTime, pSprite_ScreenFader.GetFadeLevel(), 0.0f, 0.0f);
			
			// Each check covers its own award sprite, so either of slots 3 and 4 may be left
			// null.
			if(pMainAreaAward_Sprite[3] != null)
			{
				pMainAreaAward_Sprite[3].ClearActionsQueue();
				pMainAreaAward_Sprite[3].QueueStopAnimation(currentTime);
			}
			
			if(pMainAreaAward_Sprite[4] != null)
			{
				pMainAreaAward_Sprite[4].ClearActionsQueue();
				pMainAreaAward_Sprite[4].QueueStopAnimation(currentTime);
			}
			currentTime += fadeTextTime;
			
			// This puts the normal win display back: the win amount and meter background return to
			// full opacity, and the flash returns to its small position and first scale.
			if( bUseWinMeter )
			{
				pSprite_WinAmountControl.ClearActionsQueue();
				pSprite_WinAmountControl.QueueFade(currentTime, pSprite_WinAmountControl.GetFadeLevel(), 1.0f, 0.0f);
				
				pSprite_WinMeterFlash.ClearActionsQueue();
				pSprite_WinMeterFlash.QueueFade(currentTime, 1.0f, 0.0f, 0.0f);
				pSprite_WinMeterFlash.QueueMove(currentTime, pSprite_WinMeterFlash.GetMidPosition(), pRects_WinMeterFlashPositions[0].Center(), 0.0f);
				pSprite_WinMeterFlash.QueueScale(currentTime, pSprite_WinMeterFlash.GetScale(), fWinMeterFlashScales[0], 0.0f);
				
				if(pSprite_WinMeterBackground != null)
				{
					pSprite_WinMeterBackground.ClearActionsQueue();
					pSprite_WinMeterBackground.QueueFade(currentTime, pSprite_WinMeterBackground.GetFadeLevel(), 1.0f, 0.0f);
				}
			}
		}

		public void SetBigWinsUseAnimations( bool bShouldUseAnims )
		{
			bUseFullAnimations = bShouldUseAnims;
		}

		public void AddMainAreaTileMap(PhantomTileMap pTileMap, int celebrationLevel, PhantomRect pRect)
		{
			// celebrationLevel indexes base-class arrays directly and must be within their bounds.
			// The sprite starts fully transparent and centred on the rect until an animation fades
			// it in.
			pRect_MainAreaTexture[celebrationLevel] = pRect;
			pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pTileMap);
			pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
			pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0.0f);
		}

		public void AddMainAreaAnimatingTileMap(AnimatingTileMap pAnimTileMap, int celebrationLevel, PhantomRect pRect )
		{
			pRect_MainAreaTexture[ celebrationLevel ] = pRect;
			pSprite_MainAreaTexture[ celebrationLevel ] = new PhantomSprite( pAnimTileMap );
			pSprite_MainAreaTexture[ celebrationLevel ].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
			pSprite_MainAreaTexture[ celebrationLevel ].SetFadeLevel( 0.0f );
		}

		public void AddMainAreaCelebrationCountup(int iCelebrationLevel, PhantomRect pRectPosition)
		{
			// The index must be 0 to 8, the size of the countup rect array.
			pRects_CelebrationCountupRects[iCelebrationLevel] = pRectPosition;
		}

		public void AddWinMeterBackgroundTexture( PhantomTexture pBackground, PhantomRect pRect )
		{
			// The normal meter background starts visible, while the big-win background below
			// starts hidden. StopMainAreaCelebrations fades this one back to 1.
			pSprite_WinMeterBackground = new PhantomSprite(pBackground);
			pSprite_WinMeterBackground.SetMidPosition(pRect.Center());
			pSprite_WinMeterBackground.SetFadeLevel(1.0f);
		}
		
		public void AddBigWinMeterBackgroundTextureAndCountupRect( PhantomTexture pBackground, PhantomRect pRectBigWin, PhantomRect pRectCountup )
		{
			pSprite_BigWinMeterBackground = new PhantomSprite(pBackground);
			pSprite_BigWinMeterBackground.SetMidPosition(pRectBigWin.Center());
			pSprite_BigWinMeterBackground.SetFadeLevel(0.0f);
			
			// These rects are only stored here; no code shown reads them.
			pRect_BigWinMeterPosition = pRectBigWin;
			pRect_BigWinTextPosition = pRectCountup;
		}
		
		public override void DrawWinMeterCelebrations()
		{
			base.DrawWinMeterCelebrations();
			
			// The fader is drawn before the meter pieces, so those are drawn after it. Further
			// down, the flash is drawn after the text.
			if(pSprite_ScreenFader != null)
			{
				pSprite_ScreenFader.Draw();
			}
			
			if( bUseWinMeter )
			{
				// No null check is made here: with the win meter on, InitBigWinMeterGlowAndFlash
				// must have built the glow array from a non-null particle system.
				for(int i = 0; i < pSprite_WinMeterGlow.Length; i++)
				{
					pSprite_WinMeterGlow[i].Draw();
				}
				
				if(pSprite_WinMeterBackground != null)
				{
					pSprite_WinMeterBackground.Draw();
				}
				if(pSprite_BigWinMeterBackground != null)
				{
					pSprite_BigWinMeterBackground.Draw();
				}
				
				if(pSprite_BigWinCountupText != null)
				{
					pSprite_BigWinCountupText.Draw();
				}
				
				if(pSprite_WinAmount != null)
				{
					pSprite_WinAmount.Draw();
				}
				if(pSprite_WinMeterFlash != null)
				{
					pSprite_WinMeterFlash.Draw();
				}
			}
		}

		public override void Update()
		{
			base.Update();
			
			// The timer sprites have to be advanced every frame for their queued dummy actions to
			// finish.
			pSprite_BeamCycleTimer.Update();
			pSprite_GlowCycleTimer.Update();

			if(pSprite_ScreenFader != null)
			{
				pSprite_ScreenFader.Update();
			}
			int i;

			// pSprite_LightBeams must exist, so InitBigWinBeams has to have run before the first
			// Update.
			for(i = 0; i < pSprite_LightBeams.Length; i++)
			{
				pSprite_LightBeams[i].Update();
			}
			
			if( bUseWinMeter )
			{
				for(i = 0; i < pSprite_WinMeterGlow.Length; i++)
				{
					pSprite_WinMeterGlow[i].Update();
				}
				
				if(pSprite_WinMeterBackground != null)
				{
					pSprite_WinMeterBackground.Update();
				}
				if(pSprite_BigWinMeterBackground != null)
				{
					pSprite_BigWinMeterBackground.Update();
				}
				if(pSprite_BigWinCountupText != null)
				{
					pSprite_BigWinCountupText.Update();
				}
				if(pSprite_WinMeterFlash != null)
				{
					pSprite_WinMeterFlash.Update();
				}
			}
		}
		
		protected override void UpdateWinAmount()
		{
			base.UpdateWinAmount();
			
			// From level 2 on, the big-win text tracks the accumulator's running value each frame.
			// It formats that value with flags for a bet per line of at least 100 and for showing
			// the win as cash.
			if(iCurrentCelebrationLevel >= 2 && pSprite_BigWinCountupText != null)
			{
				pSprite_BigWinCountupText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), false, m_iBetPerLine >= 100, false, 1, m_bShowWinAsCash ));
			}
		}

		public void SetBigWinFont(PhantomFont pFont, PhantomRect pRect)
		{
			// The text starts empty and transparent. UpdateWinAmount fills it, and
			// HandleMainAreaTextures fades it in.
			pSprite_BigWinCountupText = new PhantomSprite(string.Empty, pFont);
			pSprite_BigWinCountupText.SetMidPosition(pRect.Center());
			pSprite_BigWinCountupText.SetDrawWithinWidth(pRect.w);
			pSprite_BigWinCountupText.SetFadeLevel(0.0f);
			pSprite_BigWinCountupText.SetScale(0.95f);
		}

		public void SetWinMeterFlashPositions(PhantomRect pRectNormal, PhantomRect pRectLarge)
		{
			// Slot 0 is where the flash rests and slot 1 is where it grows to during a big win.
			pRects_WinMeterFlashPositions[0] = pRectNormal;
			pRects_WinMeterFlashPositions[1] = pRectLarge;
		}
		
		public void SetWinMeterGlowPositions(PhantomRect pRectNormal, PhantomRect pRectLarge)
		{
			pRects_WinMeterGlowPositions[0] = pRectNormal;
			pRects_WinMeterGlowPositions[1] = pRectLarge;
		}

		public void InitBigWinFaderSprite(PhantomTexture pTexture, float fFadeLevelOfFaderSprite = 0.75f)
		{
			pSprite_ScreenFader = new PhantomSprite(pTexture);
			// A scale of 64 around the mid point 0.5, 0.5 spreads one texture over the draw area.
			// The sprite stays transparent until HandleMainAreaTextures fades it to
			// fScreenFadeTarget.
			pSprite_ScreenFader.SetScale(64.0f);
			pSprite_ScreenFader.SetMidPosition(0.5f, 0.5f);
			pSprite_ScreenFader.SetFadeLevel(0.0f);
			
			fScreenFadeTarget = fFadeLevelOfFaderSprite;
		}

		public void InitBigWinMeterGlowAndFlash(PhantomParticleSystem glowParticle)
		{
			// The flash sprite is always created, but the glow array exists only when a particle
			// system is given.
			pSprite_WinMeterFlash = new PhantomSprite();
			if(glowParticle != null)
			{
				pSprite_WinMeterGlow = new PhantomSprite[1];
				fWinMeterGlowScales[0] = 1.0f;			// adjust these to match the png not needed for flash as that has an already size correct png the glow does not matter those are just what I measured
				fWinMeterGlowScales[1] = 1.0f;
				
				for(int i = 0; i < pSprite_WinMeterGlow.Length; i++)
				{
					pSprite_WinMeterGlow[i] = new PhantomSprite();
					pSprite_WinMeterGlow[i].CreateFromParticleSystem(glowParticle);
					pSprite_WinMeterGlow[i].SetMidPosition(new PhantomPoint(0.5f, 0.5f));
					pSprite_WinMeterGlow[i].SetFadeLevel(0.0f);
					pSprite_WinMeterGlow[i].SetAdditive(true);
					pSprite_WinMeterGlow[i].SetScale(fWinMeterGlowScales[0]);
				}
			}
		}

		public void InitBigWinBeams(PhantomParticleSystem particleSystem)
		{
			// There is always exactly one beam sprite. It begins transparent and fades in only
			// when CycleLightBeams runs.
			pSprite_LightBeams = new PhantomSprite[1];
			for(int i = 0; i < pSprite_LightBeams.Length; i++)
			{
				pSprite_LightBeams[i] = new PhantomSprite();
				pSprite_LightBeams[i].CreateFromParticleSystem(particleSystem);
				pSprite_LightBeams[i].SetFadeLevel(0.0f);
				pSprite_LightBeams[i].SetMidPosition(new PhantomPoint(0.5f, 0.5f));
			}
		}
		protected override void HandleSlotEvent(SlotEvent e)
		{
			base.HandleSlotEvent(e);
			
			switch(e.eventType)
			{
			case SlotEventTypes.SPIN_STARTED:
				// Resetting to 0 makes GetCelebrationSample return null and leaves
				// StopCreditCounterLoop with nothing to stop until the next countup picks an
				// index.
				iBangupIndex = 0;
				bCyclingBeams = false;
				bCyclingGlow = false;
				break;
			}
		}
		
		protected override void HandleFreeSpinsEnded(SlotEvent e)
		{
			base.HandleFreeSpinsEnded(e);
			
			// This makes the first countup after free spins end take zero time. GetCountupDuration
			// clears the flag again.
			if( bCountupFreeSpinsInstantly )
			{
				bShouldNextCountupBeInstant = true;
			}
			
			switch(e.eventType)
			{
			case SlotEventTypes.FREE_SPINS_ENDED:
				iBangupIndex = 0;
				break;
			}
		}
		
		protected void CycleLightBeams(float fTime)
		{
			bCyclingBeams = true;
			
			int i;
			float betweenBeamsTime = 500.0f;
			
			for(i = 0; i < pSprite_LightBeams.Length; i++)
			{
				// Each beam fades in over 500 ms, and each later beam starts 500 ms after the one
				// before. With one beam, the timer action falls 250 ms after fTime.
				pSprite_LightBeams[i].QueueFade(fTime, 0.0f, 1.0f, betweenBeamsTime);
				pSprite_LightBeams[i].QueueStartAnimation( fTime ); 
				fTime += betweenBeamsTime;
			}
			
			pSprite_BeamCycleTimer.QueueDummyAction( fTime - (betweenBeamsTime / 2.0f), 1.0f );
		}
		
		protected virtual void CycleBigWinGlow(float fTime)
		{
			bCyclingGlow = true;
			
			int i;
			float betweenGlowTime = 350.0f;
			
			// The count comes from the beam array, so the glow array needs at least that many
			// entries. With one of each, the glow fades in over 350 ms and the timer action starts
			// at fTime + 350.
			for(i = 0; i < pSprite_LightBeams.Length; i++)
			{
				pSprite_WinMeterGlow[i].QueueFade(fTime, 0.0f, 1.0f, betweenGlowTime);
				pSprite_WinMeterGlow[i].QueueStartAnimation(fTime);
				fTime += betweenGlowTime;
			}
			
			pSprite_GlowCycleTimer.QueueDummyAction(fTime, 1.0f);
		}
		
		protected float GetCelebrationLevelHoldTime(float fHoldTimeMax)
		{
			// Half the hold budget is shared out by level. Level 1 gets 0, levels 2 and 3 each get
			// a quarter, and level n ≥ 3 gets half divided by n − 1. For 14409, levels 2 and 3 get
			// 3602.25 and level 4 gets 2401.5.
			float totalHoldTime = (float) (fHoldTimeMax / 2.0f);
			float celHoldTime = 0.0f;
			
			int iPayoutIndex = iCurrentCelebrationLevel - 1;
			if(iPayoutIndex == 0)
			{
				celHoldTime = 0.0f;
			}
			else if(iPayoutIndex == 1)
			{
				celHoldTime = (float) (totalHoldTime/2.0f);
			}
			else
			{
				celHoldTime = (float) (totalHoldTime/(float) iPayoutIndex);
			}
			
			return celHoldTime;
		}
		
		public void SetUsingWinMeter(bool isUsingWinMeter)
		{
			bUseWinMeter = isUsingWinMeter;
		}

		public override void DrawMainAreaCelebrations()
		{
			int i;
			// The bound of 10 assumes the base-class texture, award and exclamation arrays hold at
			// least 10 slots. Within each slot the texture is drawn first, then the award, then
			// the exclamation.
			for(i = 0; i < 10; i++)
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
			
			for(i = 0; i < pSprite_LightBeams.Length; i++)
			{
				pSprite_LightBeams[i].Draw();
			}
		}

		public void AddPickemWinsToAccumulator(long lAmount, float fCountupDuration)
		{
			// The amount counts up from the current time over the given duration, on top of any
			// value already in the accumulator.
			m_Accumulator_winAmount.Add(lAmount, fCountupDuration, PhantomUtil.PhantomGetTimeMS());
		}
		
		protected override void HandleFreeSpinsStarted(SlotEvent e)
		{
			// A spoofed offset left over from the base game is cleared before the base starts free
			// spins, and this is the only place the spoof flag goes back to false.
			if(bIsSpoofingFreeSpinOffsetCountup)
			{
				m_Accumulator_winAmount.Reset();
				bIsSpoofingFreeSpinOffsetCountup = false;
			}
			
			base.HandleFreeSpinsStarted(e);
		}
		
		public float GetSpoofFreeSpinOffsetCountupDuration(long i64TotalBet, long i64OffsetAmount)
		{
			// This calls GetCountupDuration, so it has the same side effects: it sets iBangupIndex
			// and the big-win sound, may lower the music, and uses up a pending instant countup.
			return GetCountupDuration(i64TotalBet, i64OffsetAmount);
		}
		
		public void DoSpoofFreeSpinOffsetCountup(long i64Offset, long totalBet, float fWhen)
		{
			// GetCountupDuration runs first so the bangup index is set before PlayPayingOutSound,
			// and the level is taken from the offset against the total bet.
			m_Accumulator_winAmount.Add(i64Offset, GetCountupDuration(totalBet, i64Offset), fWhen);
			iCurrentCelebrationLevel = GetPayoutThreshold(totalBet, i64Offset);
			
			PlayPayingOutSound(m_bDoingFreeSpins);
			
			bIsSpoofingFreeSpinOffsetCountup = true;
		}
		
		public void StopSpoofFreeSpinOffsetCountup()
		{
			if(bIsSpoofingFreeSpinOffsetCountup)
			{
				// This runs only while a spoof is active. The flag stays set afterwards, so a
				// second call awards again until HandleFreeSpinsStarted clears it.
				m_Accumulator_winAmount.AwardRemainingCredits();
				StopCreditCounterLoop();
			}
		}
		
		public bool IsSpoofingFreeSpinOffsetCountup()
		{
			return bIsSpoofingFreeSpinOffsetCountup;
		}

		public void SetBigWinFontScale( float fScale )
		{
			if( pSprite_BigWinCountupText != null )
			{
				pSprite_BigWinCountupText.SetScale( fScale );
			}
		}

		private void SetFreeSpinsMusicVolume(float fVolume)
		{
			// The volume changes only when the delegate agrees. Both callers have already checked
			// that the music sample is not null.
			if(func_canChangeFreeSpinsVolume())
			{
				pSample_FreeSpinsMusic.SetVolume(fVolume);
			}
		}
		
		private bool ShouldChangeBangupVolume()
		{
			return true;
		}

		/// <summary>
		/// With 21 slots, every index that GetCountupDuration can produce (1 to 20, used as slot
		/// index − 1) fits.
		/// </summary>
		protected PhantomSample[] pSample_Bangups = new PhantomSample[21];
		protected PhantomSample[] pSample_Stingers = new PhantomSample[21];
		protected int iBangupIndex;
		
		/// <summary>
		/// The field starts at 100, while the bangup volume below starts at 0, so the music goes
		/// silent during bangups unless VolumeDuringFSBangups is set.
		/// </summary>
		private float fDefaultFSMusicVolume = 100.0f;
		
		protected PhantomSample pSample_BigWin;
		protected PhantomSample pSample_SuperBigWin;
		protected PhantomSample pSample_MegaBigWin;
		protected PhantomSample pSample_Bells;
		/// <summary>
		/// This holds the tier sample chosen by GetCountupDuration. HandleMainAreaTextures plays it
		/// at level 3 and above, and StopMainAreaCelebrations stops it.
		/// </summary>
		protected PhantomSample pSample_BigWinCoins;
		
		protected PhantomSprite pSprite_WinMeterBackground;
		protected PhantomSprite pSprite_ScreenFader;
		protected PhantomSprite pSprite_BigWinMeterBackground;
		protected PhantomSprite pSprite_BigWinCountupText;
		protected PhantomSprite[] pSprite_WinMeterGlow;			// allow particle to fade in and out
		protected PhantomSprite pSprite_WinMeterFlash;			// allow particle to fade in and out
		protected PhantomSprite[] pSprite_LightBeams;
		protected PhantomSprite pSprite_BeamCycleTimer;			//keeping track of time between beam cycles 
		protected PhantomSprite pSprite_GlowCycleTimer;			//keeping track of time between glow cycles
		
		
		protected float fScreenFadeTarget;
		protected float[] fWinMeterFlashScales = new float[2];
		protected float[] fWinMeterGlowScales = new float[2];
		protected float fWinMeterTextScale;
		/// <summary>
		/// This is the countup duration in milliseconds from GetCountupDuration, reused as the hold
		/// budget that GetCelebrationLevelHoldTime splits into per-level slots.
		/// </summary>
		protected float fBigWinPauseBeforeElevatingTime;
		
		/// <summary>
		/// This starts true, so the glow array is used unless SetUsingWinMeter(false) is called.
		/// </summary>
		protected bool bUseWinMeter = true;
		protected bool bUseFullAnimations;
		
		//cycle timing
		protected bool bCyclingBeams;
		protected bool bCyclingGlow;
		
		protected PhantomRect[] pRects_CelebrationCountupRects = new PhantomRect[9];
		
		protected PhantomRect[] pRects_WinMeterGlowPositions = new PhantomRect[2];
		protected PhantomRect[] pRects_WinMeterFlashPositions = new PhantomRect[2];
		protected PhantomRect pRect_BigWinMeterPosition;
		protected PhantomRect pRect_BigWinTextPosition;
		protected PhantomRect pRect_ParticleClipRect;
		
		//these are kind of silly but due to the nature of the big win sound indexs dependent on how long the content
		//of the sounds themselves I did not want them to try this in the base
		protected bool bShouldNextCountupBeInstant;
		protected bool bIsSpoofingFreeSpinOffsetCountup;
		protected bool bCountupFreeSpinsInstantly;
		
		private System.Func<bool> func_canChangeFreeSpinsVolume;
		private float fVolumeDuringFSBangups;

		public float VolumeDuringFSBangups
		{
			get { return fVolumeDuringFSBangups; }
			set { fVolumeDuringFSBangups = value; }
		}
		
		public float DefaultFSMusicVolume
		{
			get { return fDefaultFSMusicVolume; }
			set { fDefaultFSMusicVolume = value; }
		}

	}
}
