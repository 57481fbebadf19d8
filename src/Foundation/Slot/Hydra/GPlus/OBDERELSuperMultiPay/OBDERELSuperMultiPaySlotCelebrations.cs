/*
 * Adds a rollup sparkle sprite and a rollup text sprite to the base slot celebrations, and keeps
 * separate positions for free spins and normal play. HandleMainAreaTextures slides the current
 * level's main texture and countup in from a source rect to their destinations.
 * StopMainAreaCelebrations slides them back to that source and fades them out. From level 1 upward
 * the two rollup sprites fade and scale in and out alongside them, and the free-spin start and end
 * events move the rollup sprites between their two position pairs. InitCoords must have created
 * the six pList_SMPRects entries before any method assigns or reads them by index.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay
{
	//celebrations that items pop in/off with
	public class OBDERELSuperMultiPaySlotCelebrations : WMSGPlusSlotCelebrations
	{
		//sparkle around scatter asking how many free spins they get
		protected PhantomSprite pSprite_RollupSparkle;
		//2x2 font around scatter asking how many free spins they get
		protected PhantomSprite pSprite_RollupFont;
		
		//to keep free spins and non-free spins locations seperated
		protected PhantomRect[] pRect_RollupLocations;
		/// <summary>
		/// Free-spin destination per celebration level, so levels must be 0 to 9. An entry stays
		/// null until AddFreeSpinRectToMainTexture sets it, and free-spin animations read the entry
		/// for the current level.
		/// </summary>
		protected PhantomRect[] pRect_FSMainAreaTexture = new PhantomRect[10];		
		/// <summary>
		/// Index roles: 0 and 1 are the normal sparkle and text positions, 2 and 3 their free-spin
		/// positions, 4 and 5 the normal and free-spin source rects for the main texture slide.
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_SMPRects = new PhantomArrayList<PhantomRect>();
		
		public OBDERELSuperMultiPaySlotCelebrations(bool showingCash) : base(showingCash) {}
		
		public void InitFreeSpinMusic(PhantomSample pSample_FSMusic) {
			pSample_FreeSpinsMusic = pSample_FSMusic;
		}
		
		public override void InitCelebrationCountupFont(PhantomFont pCountupFont, PhantomRect pRect) {
			base.InitCelebrationCountupFont(pCountupFont, pRect);
			// Runs after the base call, which is where the countup sprite this scales is set up.
			pSprite_CelebrationCountup.SetScale(0.85f);
		}
		
		//we have a custom set of levels for OBDEREL games
		protected override void InitThresholdLevels() {
			// Index 0 keeps whatever value the base assigned; only indexes 1 to 3 are replaced.
			fThresholds[1] = 10f;
			fThresholds[2] = 20f;
			fThresholds[3] = 1000000000;
		}
		
		//allocate memory
		protected override void InitCoords() {
			base.InitCoords();
			
			// Placeholders so that indexes 0 to 5 already exist when later calls assign them by
			// index.
			for (int w = 0; w < 6; ++w) {
				pList_SMPRects.Add(new PhantomRect(0, 0, 0, 0));
			}
		}
		
		public override void AddMainTexture(PhantomTexture pTexture, int celebrationLevel, PhantomRect pRect) {
			base.AddMainTexture(pTexture, celebrationLevel, pRect);
			// Source rect is the given rect moved up by 0.2 (a y of 0.5 becomes 0.3). It is shared
			// by all levels, so the last call sets it.
			pList_SMPRects[4] = new PhantomRect(pRect.x, pRect.y - 0.2f, pRect.w, pRect.h);
		}
		
		//different rect to show in free spins, but aren't in the same position
		public void AddFreeSpinRectToMainTexture(int celebrationLevel, PhantomRect pRect_FS) {
			pRect_FSMainAreaTexture[celebrationLevel] = pRect_FS;
			// Shared free-spin source rect, built the same way as index 4 and likewise overwritten
			// by each call.
			pList_SMPRects[5] = new PhantomRect(pRect_FS.x, pRect_FS.y - 0.2f, pRect_FS.w, pRect_FS.h);
		}
		
		public void AddFreeSpinRectToCountup(PhantomRect pRect_FS) {
			// Index 3 is the free-spin countup destination; HandleMainAreaTextures uses index 2
			// outside free spins.
			pList_CelebrationRects[3] = pRect_FS;
		}
		
		public override void AddMainParticleSystem(PhantomParticleSystem pParticle, int celebrationLevel) {
			base.AddMainParticleSystem(pParticle, celebrationLevel);
		}
		
		protected override void StopMainAreaCelebrations() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			bool foundCelebration = false;
			PhantomRect pRect_Dest, pRect_CenterSource, pRect_CountupSource;
			
			//choose locations for leaving the sprite on
			if (m_bDoingFreeSpins) {
				pRect_Dest = pRect_FSMainAreaTexture[iCurrentCelebrationLevel];
				pRect_CenterSource = pList_SMPRects[5];
				pRect_CountupSource = pList_SMPRects[5];
				
			} else {
				pRect_Dest = pRect_MainAreaTexture[iCurrentCelebrationLevel];
				pRect_CenterSource = pList_SMPRects[4];
				pRect_CountupSource = pList_SMPRects[4];
			}
			
			// Every fade, move and scale below starts at this same moment, 500 ms after the call.
			fTime += 500.0f; //move this delay to front so countup and celeb play together
			
			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null) {
				// Reverses the entry slide: the sprite moves from its destination back to the
				// source over 250 ms while fading to zero.
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueMove(fTime, pRect_Dest.Center(), pRect_CenterSource.Center(), 250f);
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(fTime, 1.0f, 0.0f, 250f);
				foundCelebration = true;
			}
			
			// The countup leaves only when the current level has a main texture sprite.
			if (foundCelebration && pSprite_CelebrationCountup != null) {
				pSprite_CelebrationCountup.QueueFade(fTime, 1.0f, 0.0f, 250f);
				pSprite_CelebrationCountup.QueueMove(fTime, pRect_Dest.Center(), pRect_CountupSource.Center(), 250f);
			}
			
			// Matches the level 1 and higher condition used when the rollup sprites are shown.
			if (iCurrentCelebrationLevel >= 1) {
				if (pSprite_RollupSparkle != null) {
					pSprite_RollupSparkle.QueueFade(fTime, 1.0f, 0.0f, 250f);
				}
				if (pSprite_RollupFont != null) {
					pSprite_RollupFont.QueueFade(fTime, 1.0f, 0.0f, 250f);
					pSprite_RollupFont.QueueScale(fTime, 1.0f, 0.0f, 250f);
				}
			}
		}
		
		public void InitRollupInfo(AnimatingTileMap pBackground, PhantomFont pFont, PhantomRect pSparkleLocation, PhantomRect pFontLocation, PhantomRect pSparkleFSLocation, PhantomRect pFontFSLocation) {
			// Each location pair is stored only when its sprite is created. The sprite starts at
			// the normal-play position with a fade level of 0.
			if (pBackground != null) {
				//locations for sparkle when showing FS or non-FS countup
				pList_SMPRects[0] = pSparkleLocation;
				pList_SMPRects[2] = pSparkleFSLocation;
				
				pSprite_RollupSparkle = new PhantomSprite(pBackground);
				pSprite_RollupSparkle.SetMidPosition(pList_SMPRects[0].Center());
				pSprite_RollupSparkle.SetFadeLevel(0.0f);
			}
			
			if (pFont != null) {
				//locations for font when showing FS or non-FS countup
				pList_SMPRects[1] = pFontLocation;
				pList_SMPRects[3] = pFontFSLocation;
				
				pSprite_RollupFont = new PhantomSprite(string.Empty, pFont);
				pSprite_RollupFont.SetMidPosition(pFontLocation.Center());
				// The rollup text is drawn within the width of the normal font location.
				pSprite_RollupFont.SetDrawWithinWidth(pFontLocation.w);
				pSprite_RollupFont.SetFadeLevel(0.0f);
			}
		
		}
		
		protected override void UpdateWinAmount() {
			base.UpdateWinAmount();
			// Rebuilds the rollup text from the accumulator's current value each time the base
			// updates the win amount.
			string str = PhantomSlotUtil.GetCreditsString(m_Accumulator_winAmount.GetCurrentValue(), SlotMachineDenominations.PENNY, true, false, m_iBetPerLine < 100L, m_iBetPerLine);
			if (pSprite_RollupFont != null) {
				pSprite_RollupFont.SetText(str);
			}
		}
		
		protected override void HandleMainAreaTextures() {
			base.HandleMainAreaTextures();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			bool foundCelebration = false;
			PhantomRect pRect_Source, pRect_Dest, pRect_CountupDest;
			
			//choose correct locations to leave sprite on
			if (m_bDoingFreeSpins) {
				pRect_Source = pList_SMPRects[5];
				pRect_Dest = pRect_FSMainAreaTexture[iCurrentCelebrationLevel];
				pRect_CountupDest = pList_CelebrationRects[3];
			} else {
				pRect_Source = pList_SMPRects[4];
				pRect_Dest = pRect_MainAreaTexture[iCurrentCelebrationLevel];
				pRect_CountupDest = pList_CelebrationRects[2];
			}
			
			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null) {
				// Clearing the queue drops any fade-out still pending from
				// StopMainAreaCelebrations. A zero-length fade then shows the sprite at once
				// before it slides for 250 ms.
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue();
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueMove(fTime, pRect_Source.Center(), pRect_Dest.Center(), 250f);
				foundCelebration = true;
			}
			
			if (foundCelebration && pSprite_CelebrationCountup != null) {
				pSprite_CelebrationCountup.ClearActionsQueue();
				pSprite_CelebrationCountup.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
				pSprite_CelebrationCountup.QueueMove(fTime, pRect_Source.Center(), pRect_CountupDest.Center(), 250f);
			}
			
			//only AFTER you show the winning amount, load the persistent info for asking how many free spins!
			bool bFoundCountup = false;
			
			// The sparkle appears only from level 1 upward. The text below also requires the
			// sparkle, so without a sparkle the text never fades in.
			if (pSprite_RollupSparkle != null && iCurrentCelebrationLevel >= 1) {
				pSprite_RollupSparkle.ClearActionsQueue();
				pSprite_RollupSparkle.QueueFade(fTime, 0.0f, 1.0f, 250f);
				pSprite_RollupSparkle.QueueScale(fTime, 0.0f, 1.0f, 250f);
				pSprite_RollupSparkle.QueueStartAnimation(fTime);
				
				bFoundCountup = true;
			}
			
			if (bFoundCountup && pSprite_RollupFont != null && iCurrentCelebrationLevel >= 1) {
				pSprite_RollupFont.ClearActionsQueue();
				pSprite_RollupFont.QueueFade(fTime, 0.0f, 1.0f, 250f);
				pSprite_RollupFont.QueueScale(fTime, 0.0f, 1.0f, 250f);
			}
		}
		
		public override void DrawMainAreaCelebrations() {
			// Drawn after the base celebrations, so the rollup sprites appear on top of them.
			base.DrawMainAreaCelebrations();

			if (pSprite_RollupSparkle != null) {
				pSprite_RollupSparkle.Draw();
			}
			if (pSprite_RollupFont != null) {
				pSprite_RollupFont.Draw();
			}
		}

		public override void Update() {
			// Advances the queued fade, scale and move actions of the rollup sprites.
			base.Update();
			
			if (pSprite_RollupSparkle != null) {
				pSprite_RollupSparkle.Update();
			}
			if (pSprite_RollupFont != null) {
				pSprite_RollupFont.Update();
			}
		}

		protected override void HandleFreeSpinsStarted(SlotEvent e) {
			// Switches to the free-spin positions at indexes 2 and 3; a sprite already shown jumps
			// there.
			base.HandleFreeSpinsStarted(e);
			if (pSprite_RollupSparkle != null) {
				pSprite_RollupSparkle.SetMidPosition(pList_SMPRects[2].Center());
			}
			if (pSprite_RollupFont != null) {
				pSprite_RollupFont.SetMidPosition(pList_SMPRects[3].Center());
			}
		}
		
		protected override void HandleFreeSpinsEnded(SlotEvent e) {
			// Returns to the normal-play positions at indexes 0 and 1.
			base.HandleFreeSpinsEnded(e);
			if (pSprite_RollupSparkle != null) {
				pSprite_RollupSparkle.SetMidPosition(pList_SMPRects[0].Center());
			}
			if (pSprite_RollupFont != null) {
				pSprite_RollupFont.SetMidPosition(pList_SMPRects[1].Center());
			}
		}
		
		/// <summary>
		/// The parameter hides the field of the same name. During free spins the music volume drops
		/// to GetFreeSpinMusicVolumeDuringCountup, which is 0. pSample_FreeSpinsMusic must be set
		/// first, for example through InitFreeSpinMusic.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins) {
			//which sound to play during paying out
			if (m_bDoingFreeSpins) {
				pSample_FreeSpinsMusic.SetVolume(GetFreeSpinMusicVolumeDuringCountup());
			} 
			//always play normal paying out though
			base.PlayPayingOutSound(false);
		}
		
		//silence free spins music during the countup
		public override float GetFreeSpinMusicVolumeDuringCountup() {
			return 0.0f;
		}
		
		public override void StopCreditCounterLoop() {
			base.StopCreditCounterLoop();
			// Brings the free-spin music back to a volume of 100 once the credit counter loop
			// stops.
			pSample_FreeSpinsMusic.SetVolume(100f);
		}

		public void SetMainAreaCelebrationPosition(PhantomPoint pPoint_Coord, int celebrationLevel) {
			// The celebration level indexes the base's pMainAreaAward_Sprite array.
			pMainAreaAward_Sprite[celebrationLevel].SetMidPosition(pPoint_Coord);
		}

	}
}
