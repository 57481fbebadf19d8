/*
 * Runs the reel-boost slot's big, super and mega win celebrations on top of HydraSlotCelebrations.
 * It overrides the base hooks to pick a level from the win-to-bet ratio, choose a bangup sample
 * and countup length, and queue timed fades, scales, animations and sounds on sprites. Setup calls
 * place the borders, tally meter and white borders from a coordinate list. Each Update steps a
 * small SubGameState machine, which speeds up the tally and the border pulses when dummy timing
 * sprites finish, and stops the celebration once the RB timer's queue has run out. Free spins, and
 * the payout right after them, skip the main-area celebration. Two constant classes supply the
 * coordinate-list indices.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OBDERELReelBoost
{
	/// <summary>
	/// Setup order: InitReelBoostCelebrationCoords, then AddTallyMeter and AddBigWinBorders, then
	/// SetBigWinBorderTexture, along with the sprite and sample setters. All of these must run
	/// before the first Update.
	/// </summary>
	public class OBDERELReelBoostSlotCelebrations: HydraSlotCelebrations
	{
		/// <summary>
		/// Sub-states for UpdateFlashingAssets. They run INITIAL, BIGWIN, SUPER, END, MEGA and back
		/// to INITIAL, so END comes before MEGA even though its value is larger.
		/// </summary>
		protected const	int BW_STATE_INITIAL = 0;
		protected const	int BW_STATE_BIGWIN = 1;
		protected const	int BW_STATE_SUPER = 2;
		protected const int BW_STATE_MEGA = 3;
		protected const int BW_STATE_END = 4;
		/// <summary>
		/// Starts at -1, but the constructor sets it to BW_STATE_INITIAL straight away.
		/// </summary>
		protected int SubGameState = -1;
		/// <summary>
		/// Countup length in milliseconds, chosen by GetCountupDuration. PlayPayingOutSound uses it
		/// to place the end-of-celebration dummy on pSprite_RB_Timer.
		/// </summary>
		protected float iBigWinDuration;
		
		protected PhantomTexture pTexture_BigWinBorderR;
		protected AnimatingTileMap pAnimTilemap_TallyMeterFont;
		
		protected PhantomSprite pSprite_BorderLeft;
		protected PhantomSprite pSprite_BorderColorLeft;
		protected PhantomSprite pSprite_BorderRight;
		protected PhantomSprite pSprite_BorderColorRight;
		protected PhantomSprite pSprite_WhiteBorderRight;
		protected PhantomSprite pSprite_WhiteBorderLeft;
		protected PhantomSprite pSprite_BigWinBackground;		
		protected PhantomSprite pSprite_BigWin;
		protected PhantomSprite pSprite_SuperBigWin;
		protected PhantomSprite pSprite_MegaBigWin;
		protected PhantomSprite pSprite_TallyMeter;
		protected PhantomSprite pSprite_CreditsFont;
		protected PhantomSprite pSprite_BigWinCoins;
		protected PhantomSprite pSprite_BigWinGems;
		protected PhantomSprite pSprite_BigWinStar;
		protected PhantomSprite pSprite_WhiteBox;
		/// <summary>
		/// Scaled down in steps from 1.0 to 0.8, 0.7 and 0.6 as the celebration climbs, and scaled
		/// back to 1.0 by StopBigWinCelebration.
		/// </summary>
		protected PhantomSprite pControlSprite;
		/// <summary>
		/// Timing-only sprites. Each gets a single dummy action at the moment its next step is due,
		/// and UpdateFlashingAssets polls ActionsComplete on them to advance SubGameState.
		/// </summary>
		protected PhantomSprite pSprite_SBW_Dummy;
		protected PhantomSprite pSprite_MBW_Dummy;
		/// <summary>
		/// Holds a celebration's sound schedule and the dummy action that marks its end.
		/// WaitingForBigWinToEnd stops the celebration once this queue is complete.
		/// </summary>
		protected PhantomSprite pSprite_RB_Timer;
		
		/// <summary>
		/// Indexed by iBangupIndex - 1, so both arrays need eight entries. The initial arrays hold
		/// only nulls until SetBangups and SetStingers replace them.
		/// </summary>
		protected PhantomSample[] pSample_Bangups= new PhantomSample[8];
		protected PhantomSample[] pSample_Stingers= new PhantomSample[8];
		protected PhantomSample pSample_RevisedBigWin;
		protected PhantomSample pSample_RevisedSuperWin;
		protected PhantomSample pSample_RevisedMegaWin;

		/// <summary>
		/// Centres of the coloured-border OFF rects, recorded in AddBigWinBorders and used by
		/// SetupWhiteBorderSprites to place the white borders over them.
		/// </summary>
		protected PhantomPoint	pPoint_WhiteBorderR;
		protected PhantomPoint	pPoint_WhiteBorderL;		
		/// <summary>
		/// Read with OBDERELReelBoostSlotCelebrationsEnums indices up to POSITION_TALLY_FONT, so it
		/// needs at least POSITION_COUNT entries.
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_RBCelebrationCoords;
		
		
		/// <summary>
		/// Holds 1 to 8 once GetCountupDuration has run and 0 before that. The methods that check
		/// it touch no bangup or stinger while it is 0.
		/// </summary>
		protected	int		iBangupIndex;
		/// <summary>
		/// True from DoBigWinCelbration until StopBigWinCelebration. WaitingForBigWinToEnd acts
		/// only while it is set.
		/// </summary>
		protected bool bDoingBigWin = false;
		/// <summary>
		/// Set when free spins end and cleared when the next spin starts. While it is set, the
		/// main-area celebration, the base StopCelebrations and the celebration sounds are skipped.
		/// </summary>
		protected bool bBigWinIsResultOfFreeSpins = false;
		protected bool bLastSpinWasFreeSpins = false;
		/// <summary>
		/// Calls Stop on every slot, so every element of pSample_Bangups must be non-null when this
		/// runs.
		/// </summary>
		protected void StopAllBangups()
		{
			for (int i = 0; i < pSample_Bangups.Length; i ++)
			{ 
				pSample_Bangups[i].Stop();
			}
		} //StopAllBangups()
		
		
		
		/// <summary>
		/// The two dummy sprites and the RB timer are created here because Update and
		/// UpdateFlashingAssets use them every frame with no null check. The other sprites come
		/// from the setup calls.
		/// </summary>
		public OBDERELReelBoostSlotCelebrations(bool showingCash):
			base(showingCash)
		{
			pSprite_SBW_Dummy = new PhantomSprite();
			pSprite_MBW_Dummy = new PhantomSprite();
			pSprite_RB_Timer = new PhantomSprite();
			SubGameState = BW_STATE_INITIAL;
		} 
		
		
		/// <summary>
		/// This must run before AddTallyMeter and AddBigWinBorders, which read positions from this
		/// list using the OBDERELReelBoostSlotCelebrationsEnums indices.
		/// </summary>
		public		 virtual void InitReelBoostCelebrationCoords(PhantomArrayList<PhantomRect> pList_CoordInput)
		{
			pList_RBCelebrationCoords = pList_CoordInput;
		} // InitReelBoostCelebrations
		
		
		public	override void AddMainTexture(PhantomTexture pTexture, int celebrationLevel, PhantomRect pRect)
		{
			base.AddMainTexture(pTexture, celebrationLevel, pRect);
		} //AddMainTexture
		
		
		/// <summary>
		/// Builds the tally animation and the win-amount text at their rect centres, both hidden at
		/// fade 0 until HandleMainAreaTextures fades them in. The 2.0 rate argument is the same
		/// value that UpdateFlashingAssets raises to 5 and 10 and that StopBigWinCelebration resets
		/// to 2.
		/// </summary>
		public		void 	AddTallyMeter(PhantomTileMap pTilemapTallyMeter, PhantomFont pFontTally)
		{ 
			pAnimTilemap_TallyMeterFont = new AnimatingTileMap(pTilemapTallyMeter, 0, 2, 2.0f);
			pSprite_TallyMeter = new PhantomSprite(pAnimTilemap_TallyMeterFont);
			pSprite_TallyMeter.SetMidPosition(pList_RBCelebrationCoords[OBDERELReelBoostSlotCelebrationsEnums.POSITION_TALLY_METER].Center());
			pSprite_TallyMeter.SetFadeLevel(0.0f);
			
			// Starts with empty text. UpdateWinAmount fills it in as the win counts up.
			pSprite_CreditsFont = new PhantomSprite(string.Empty, pFontTally);
			pSprite_CreditsFont.SetMidPosition(pList_RBCelebrationCoords[OBDERELReelBoostSlotCelebrationsEnums.POSITION_TALLY_FONT].Center());
			pSprite_CreditsFont.SetFadeLevel(0.0f);
			pSprite_CreditsFont.SetDrawWithinWidth(0.1953125f);//100f * 5f / 256f); 
		} //AddTallyMeter
		
		/// <summary>
		/// Makes the left and right borders and their colour overlays from one texture each,
		/// flipping the left copies, and places them hidden at the OFF rects. It also records the
		/// white-border points, so it must run before SetBigWinBorderTexture. The ON rects are
		/// never read here.
		/// </summary>
		public		void 	AddBigWinBorders(PhantomTexture pTextureBorder, PhantomTexture pTextureBorderColor)
		{ 
			pSprite_BorderLeft = new PhantomSprite(pTextureBorder);
			pSprite_BorderLeft.SetHorizontalFlip(true);
			pSprite_BorderLeft.SetMidPosition(pList_RBCelebrationCoords[OBDERELReelBoostSlotCelebrationsEnums.POSITION_BORDER_LEFT_OFF].Center());
			pSprite_BorderLeft.SetFadeLevel(0.0f);
			
			pSprite_BorderColorLeft = new PhantomSprite(pTextureBorderColor);
			pSprite_BorderColorLeft.SetHorizontalFlip(true);
			pSprite_BorderColorLeft.SetMidPosition(pList_RBCelebrationCoords[OBDERELReelBoostSlotCelebrationsEnums.POSITION_BORDER_LEFT_COLOR_OFF].Center());
			pSprite_BorderColorLeft.SetFadeLevel(0.0f);

			
			pSprite_BorderRight = new PhantomSprite(pTextureBorder);
			pSprite_BorderRight.SetMidPosition(pList_RBCelebrationCoords[OBDERELReelBoostSlotCelebrationsEnums.POSITION_BORDER_RIGHT_OFF].Center());
			pSprite_BorderRight.SetFadeLevel(0.0f);
			
			pSprite_BorderColorRight = new PhantomSprite(pTextureBorderColor);
			pSprite_BorderColorRight.SetMidPosition(pList_RBCelebrationCoords[OBDERELReelBoostSlotCelebrationsEnums.POSITION_BORDER_RIGHT_COLOR_OFF].Center());
			pSprite_BorderColorRight.SetFadeLevel(0.0f);

			pPoint_WhiteBorderL = pList_RBCelebrationCoords[OBDERELReelBoostSlotCelebrationsEnums.POSITION_BORDER_LEFT_COLOR_OFF].Center();
			pPoint_WhiteBorderR = pList_RBCelebrationCoords[OBDERELReelBoostSlotCelebrationsEnums.POSITION_BORDER_RIGHT_COLOR_OFF].Center();

		} //AddBigWinBorders
		
		
		/// <summary>
		/// During free spins, or right after them, the base stop is skipped. The base timer's queue
		/// is always cleared. If a bangup was chosen, all bangups stop and the stinger with the
		/// same index is queued on the RB timer at once; for example, index 7 queues stinger entry
		/// 6.
		/// </summary>
		public override void StopCelebrations()
		{
			if (!m_bDoingFreeSpins && !bBigWinIsResultOfFreeSpins)
				base.StopCelebrations();
			
			float fSampleTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_Timer.ClearActionsQueue();
			if (iBangupIndex > 0)
			{
				StopAllBangups();
				if (pSample_Stingers[iBangupIndex - 1] != null)
				{
					pSprite_RB_Timer.QueuePlaySound(fSampleTime, pSample_Stingers[iBangupIndex - 1]);
				}
			}
		} // StopCelebrations()
		
		
		/// <summary>
		/// The background, control and white-box sprites belong to the caller. They must be set
		/// before the first Update, which updates and draws them with no null check.
		/// </summary>
		public virtual void SetBigWinBackgroundSprite(PhantomSprite pSprite_In)
		{
			pSprite_BigWinBackground = pSprite_In;
		} //SetBigWinBackgroundSprite
		
		
		public virtual void SetControlSpriteForScaling(PhantomSprite pSprite_In)
		{
			pControlSprite = pSprite_In;
		} //SetControlSpriteForScaling
		
		
		public virtual void SetWhiteBoxForFlash(PhantomSprite pSprite_In)
		{
			pSprite_WhiteBox = pSprite_In;
		} //SetWhiteBoxForFlash
		
		
		/// <summary>
		/// Rebuilds both white borders from the new texture, using the points that AddBigWinBorders
		/// recorded.
		/// </summary>
		public virtual void SetBigWinBorderTexture(PhantomTexture pTexture_In)
		{
			pTexture_BigWinBorderR	= pTexture_In;
			SetupWhiteBorderSprites();
		}//SetBigWinBorderTexture()
		
		
		/// <summary>
		/// Both white borders share one texture, with the left copy flipped. They start hidden and
		/// appear only through the pulse fades started in HandleMainAreaTextures and
		/// UpdateFlashingAssets.
		/// </summary>
		public virtual void SetupWhiteBorderSprites()
		{
			//Right White Border Sprite
			pSprite_WhiteBorderRight = new PhantomSprite(pTexture_BigWinBorderR);
			pSprite_WhiteBorderRight.SetFadeLevel(0.0f);
			pSprite_WhiteBorderRight.SetMidPosition(pPoint_WhiteBorderR);
			
			//Left White Border Sprite
			pSprite_WhiteBorderLeft = new PhantomSprite(pTexture_BigWinBorderR);
			pSprite_WhiteBorderLeft.SetHorizontalFlip(true);
			pSprite_WhiteBorderLeft.SetFadeLevel(0.0f);
			pSprite_WhiteBorderLeft.SetMidPosition(pPoint_WhiteBorderL);
		} // SetupWhiteBorderSprites()
		
		/// <summary>
		/// Back layer of the celebration. The order of the Draw calls sets which of these sprites
		/// is layered over which. The tally and amount are drawn separately by
		/// RenderBigWinForegroundLayer.
		/// </summary>
		public	void RenderBigWinBackgroundLayer()
		{
			pSprite_BigWinBackground.Draw();
			pSprite_WhiteBox.Draw();
			pSprite_BorderLeft.Draw();
			pSprite_BorderColorLeft.Draw();
			pSprite_BorderRight.Draw();
			pSprite_BorderColorRight.Draw();
			pSprite_WhiteBorderLeft.Draw();
			pSprite_WhiteBorderRight.Draw();
		}//RenderBigWinBackgroundLayer
		
		
		public	void	RenderBigWinForegroundLayer()
		{
			pSprite_TallyMeter.Draw();
			pSprite_CreditsFont.Draw();
		} //RenderBigWinForegroundLayer
		
		
		
		
		
		public		override	void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();
			
		}//DrawMainAreaCelebrations
		
		
		
		
		public		override	void DrawWinMeterCelebrations()
		{
			base.DrawWinMeterCelebrations();
			
			
			
		}//DrawWinMeterCelebrations
		
		
		/// <summary>
		/// Advances the dummy sprites, then steps SubGameState. BIGWIN only waits. SUPER waits for
		/// the SBW dummy, due 12190 ms after the big win starts, then sets the tally rate to 5 and
		/// restarts the white-border pulses with 500 in place of 850, moving to END. END waits for
		/// the MBW dummy, due 9470 ms later. MEGA at once sets the rate to 10 and the pulse to 200,
		/// then returns to INITIAL, where nothing further happens.
		/// </summary>
		public virtual void UpdateFlashingAssets()
		{
			float fSampleTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_SBW_Dummy.Update();
			pSprite_MBW_Dummy.Update();
			if (SubGameState == BW_STATE_BIGWIN)
			{
				return;
			}
			else if (SubGameState == BW_STATE_SUPER)
			{
				if (pSprite_SBW_Dummy.ActionsComplete())
				{ 
					pAnimTilemap_TallyMeterFont.SetPlaybackInfo(0, 2, 5.0f, true);
					pSprite_TallyMeter.ClearActionsQueue();
					pSprite_TallyMeter.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
					pSprite_WhiteBorderLeft.SetPulseFade(fSampleTime, 0f, 1.0f, 500f, 0f, 0f);
					pSprite_WhiteBorderRight.SetPulseFade(fSampleTime, 0f, 1.0f, 500f, 0f, 0f);
					SubGameState = BW_STATE_END;
				}
			}
			else if (SubGameState == BW_STATE_END)
			{
				if (pSprite_MBW_Dummy.ActionsComplete())
				{
					// The MBW dummy is queued whenever the level reaches super, so this step
					// follows any super-or-higher win, not only a mega win.
					SubGameState = BW_STATE_MEGA;
				}
			}
			else if (SubGameState == BW_STATE_MEGA)
			{
					pAnimTilemap_TallyMeterFont.SetPlaybackInfo(0, 2, 10.0f, true);					    
					pSprite_TallyMeter.ClearActionsQueue();
					pSprite_TallyMeter.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS()); 
					pSprite_WhiteBorderLeft.SetPulseFade(fSampleTime, 0f, 1.0f, 200f, 0f, 0f);
					pSprite_WhiteBorderRight.SetPulseFade(fSampleTime, 0f, 1.0f, 200f, 0f, 0f);
					SubGameState = BW_STATE_INITIAL;
			}
		}//UpdateFlashingAssets
		
		/// <summary>
		/// Polled from Update. Once a big win is running and the RB timer has worked through its
		/// queue, including the dummy that PlayPayingOutSound placed at the end of the countup, the
		/// celebration is stopped.
		/// </summary>
		public virtual void WaitingForBigWinToEnd()
		{
			if ( bDoingBigWin && pSprite_RB_Timer.ActionsComplete() == true)
			{
				StopBigWinCelebration();
			}
		}
		
		
		/// <summary>
		/// The state machine and the end check run before this frame's sprite updates. Every sprite
		/// listed here must already exist, because none is null-checked.
		/// </summary>
		public override void Update()
		{
			base.Update();
			UpdateFlashingAssets();
			WaitingForBigWinToEnd();
			pSprite_RB_Timer.Update();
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
			
		}//Update
		
		
		/// <summary>
		/// Copies the accumulator's current value into the tally text each time the base updates
		/// the win amount. The null check covers calls made before AddTallyMeter.
		/// </summary>
		protected	override void UpdateWinAmount()
		{
			base.UpdateWinAmount();
			string strWinAmount = PhantomSlotUtil.GetCreditsString(m_Accumulator_winAmount.GetCurrentValue(), SlotMachineDenominations.PENNY, true, false, m_iBetPerLine < 100L, m_iBetPerLine);
			if (pSprite_CreditsFont != null)
			{
				pSprite_CreditsFont.SetText(strWinAmount);
			}
		}//UpdateWinAmount
		
		
		/// <summary>
		/// Undoes the whole celebration. Each sprite's queue is cleared before its fade-out, so
		/// fades queued for later steps, such as the super win 12190 ms in, cannot start after the
		/// stop. Fades run from the current level down to 0 over 250 ms, so a part-faded sprite
		/// does not jump.
		/// </summary>
		public	 virtual void StopBigWinCelebration()
		{ bDoingBigWin = false;
			// Runs before StopAllBangups so it can still find the bangup playing and play its
			// stinger.
			StopCreditCounterLoop();			
			SubGameState = BW_STATE_INITIAL;
			float fSampleTime = PhantomUtil.PhantomGetTimeMS();

			// Clearing removes the pending end dummy and the sound steps that PlayPayingOutSound
			// queued, before the 150 ms fade-outs are queued.
			pSprite_RB_Timer.ClearActionsQueue();

			StopAllBangups();
			pSprite_WhiteBox.ClearActionsQueue();
			pSprite_WhiteBox.SetFadeLevel(0.0f);
			
			pSprite_RB_Timer.QueueFadeOutSound(fSampleTime, 150f, pSample_RevisedBigWin);
			pSprite_RB_Timer.QueueFadeOutSound(fSampleTime, 150f, pSample_RevisedSuperWin);
			pSprite_RB_Timer.QueueFadeOutSound(fSampleTime, 150f, pSample_RevisedMegaWin);
						
			pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].ClearActionsQueue();
			pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].ClearActionsQueue();
			pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN].ClearActionsQueue();
			pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].QueueStopAnimation(fSampleTime);
			pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].QueueStopAnimation(fSampleTime);
			pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN].QueueStopAnimation(fSampleTime);
			pControlSprite.ClearActionsQueue();
			// Scales from wherever the step-down has reached back to 1.0 over 750 ms.
			pControlSprite.QueueScale(fSampleTime, pControlSprite.GetScale(), 1.0f, 750.0f);

			
			// Ending the pulses and pinning the fade at 0 hides the white borders at once instead
			// of letting them fade.
			pSprite_WhiteBorderLeft.EndPulseFade(0.0f);
			pSprite_WhiteBorderRight.EndPulseFade(0.0f);	
			pSprite_WhiteBorderLeft.SetFadeLevel(0.0f);
			pSprite_WhiteBorderRight.SetFadeLevel(0.0f);	
			
			pAnimTilemap_TallyMeterFont.SetPlaybackInfo(0, 2, 2.0f, true);
			pSprite_TallyMeter.ClearActionsQueue();
			pSprite_TallyMeter.QueueStopAnimation(fSampleTime);
			pSprite_TallyMeter.QueueFade(fSampleTime, pSprite_TallyMeter.GetFadeLevel(), 0.0f, 250.0f);

			pSprite_CreditsFont.ClearActionsQueue();
			pSprite_CreditsFont.QueueFade(fSampleTime, pSprite_CreditsFont.GetFadeLevel(), 0.0f, 250.0f);

			pSprite_BorderLeft.ClearActionsQueue();
			pSprite_BorderLeft.QueueFade(fSampleTime, pSprite_BorderLeft.GetFadeLevel(), 0.0f , 250.0f);
			pSprite_BorderColorLeft.ClearActionsQueue();
			pSprite_BorderColorLeft.QueueFade(fSampleTime, pSprite_BorderColorLeft.GetFadeLevel(), 0.0f, 250.0f);
			pSprite_BorderRight.ClearActionsQueue();
			pSprite_BorderRight.QueueFade(fSampleTime, pSprite_BorderRight.GetFadeLevel(), 0.0f, 250.0f);
			pSprite_BorderColorRight.ClearActionsQueue();
			pSprite_BorderColorRight.QueueFade(fSampleTime, pSprite_BorderColorRight.GetFadeLevel(), 0.0f, 250.0f);
			
			pSprite_BigWinBackground.ClearActionsQueue();
			pSprite_BigWinBackground.QueueFade(fSampleTime, pSprite_BigWinBackground.GetFadeLevel(), 0.0f, 250.0f);		
			
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].ClearActionsQueue();
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].ClearActionsQueue();
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN].ClearActionsQueue();

			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].QueueFade(fSampleTime, pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].GetFadeLevel(), 0.0f , 250.0f);
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].QueueFade(fSampleTime, pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].GetFadeLevel(), 0.0f , 250.0f);
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN].QueueFade(fSampleTime, pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN].GetFadeLevel(), 0.0f , 250.0f);
		}//StopBigWinCelebration
		
		/// <summary>
		/// Starts the first step at fDelayTime. It sets bDoingBigWin, which WaitingForBigWinToEnd
		/// needs, fades the borders and background in over 250 ms, and places the big-win texture
		/// at its rect centre. The control sprite goes from 1.0 to 0.8 over 1.5 times
		/// SC_ONE_THOUSAND. The super and mega steps start from 0.8 and 0.7, so the three steps
		/// must run in this order.
		/// </summary>
		protected virtual void DoBigWinCelbration(float fDelayTime)
		{
			bDoingBigWin = true;
			SubGameState = BW_STATE_BIGWIN;
			float fSampleTime = fDelayTime;

			pControlSprite.QueueScale(fSampleTime, 1.0f, 0.8f, PhantomSlotCommon.SC_ONE_THOUSAND * 1.5f);
			
			pSprite_BorderLeft.QueueFade(fSampleTime, 0.0f, 1.0f, 250f);
			pSprite_BorderColorLeft.QueueFade(fSampleTime, 0.0f, 1.0f , 250f);
			pSprite_BorderRight.QueueFade(fSampleTime, 0.0f, 1.0f , 250f);
			pSprite_BorderColorRight.QueueFade(fSampleTime, 0.0f, 1.0f, 250f);		
			pSprite_BigWinBackground.QueueFade(fSampleTime, pSprite_BigWinBackground.GetFadeLevel(), 1.0f, 250f);
			
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].ClearActionsQueue();			
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].SetMidPosition(pRect_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].Center());
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].QueueFade(fSampleTime, 0.0f, 1.0f , 250.0f);
		}//DoBigWinCelbration
		
		
		/// <summary>
		/// Cross-fades the big-win texture out and the super texture in at fDelayTime. SubGameState
		/// becomes SUPER at call time even though the visuals start later; UpdateFlashingAssets
		/// waits on the SBW dummy for the actual moment.
		/// </summary>
		protected virtual void DoSuperWinCelbration(float fDelayTime)
		{
			SubGameState = BW_STATE_SUPER;
			float fSampleTime = fDelayTime;

			pControlSprite.QueueScale(fSampleTime, 0.8f, 0.7f, PhantomSlotCommon.SC_ONE_THOUSAND * 1.5f);

			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].QueueFade(fSampleTime, 1.0f, 0f , 250.0f);
			
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].ClearActionsQueue();
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].SetMidPosition(pRect_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].Center());
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].QueueFade(fSampleTime, 0.0f, 1.0f , 250.0f);
		}//DoSuperWinCelbration
		
		
		/// <summary>
		/// Same cross-fade, from super to mega, with the scale going from 0.7 to 0.6. It leaves
		/// SubGameState alone; the END-to-MEGA step in UpdateFlashingAssets drives the mega
		/// flashing.
		/// </summary>
		protected virtual void DoMegaWinCelebration(float fDelayTime)
		{
			float fSampleTime = fDelayTime;
			pControlSprite.QueueScale(fSampleTime, 0.7f, 0.6f, PhantomSlotCommon.SC_ONE_THOUSAND * 1.5f);
			
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].QueueFade(fSampleTime, 1.0f, 0f , 250.0f);
			
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN].ClearActionsQueue();
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN].SetMidPosition(pRect_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN].Center());
			pSprite_MainAreaTexture[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN].QueueFade(fSampleTime, 0.0f, 1.0f , 250.0f);
		}//DoMegaWinCelebration
		
		/// <summary>
		/// Queues the cumulative sequence for the current level and is skipped during free spins.
		/// Taking now as t, big starts at t, super at t + 12190 and mega at t + 21660; a super win
		/// runs only the first two. The dummy actions are queued at those same times for
		/// UpdateFlashingAssets.
		/// </summary>
		protected	override void HandleMainAreaTextures()
		{
			float fSampleTime = PhantomUtil.PhantomGetTimeMS();
			 bool bDoBigWinTallyMeter = false;
			if (! m_bDoingFreeSpins)
			{
				if (HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN <= iCurrentCelebrationLevel)
				{
					bDoBigWinTallyMeter = true;

					// White flash: the fade rises over 200 ms, and the fade back down starts
					// exactly when the rise ends.
					pSprite_WhiteBox.QueueFade(fSampleTime, 0.0f, 1.0f, 200f);
					pSprite_WhiteBox.QueueFade(fSampleTime + 200f, 1.0f, 0.0f, 200f);
					
					pSprite_WhiteBorderLeft.SetPulseFade(fSampleTime, 0f, 1.0f, 850, 0f, 0f);
					pSprite_WhiteBorderRight.SetPulseFade(fSampleTime, 0f, 1.0f, 850, 0f, 0f);
					DoBigWinCelbration(fSampleTime);
					// These offsets must match the ones in HandleMainAreaParticles so the textures
					// and the award animations switch together.
					fSampleTime = fSampleTime + 12190;

					pSprite_SBW_Dummy.QueueDummyAction(fSampleTime, 1);
				}
				 if (HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN <= iCurrentCelebrationLevel)
				{	
					DoSuperWinCelbration(fSampleTime);
					fSampleTime = fSampleTime + 9470;
					
					pSprite_MBW_Dummy.QueueDummyAction(fSampleTime, 1);
				}
				if (HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN <= iCurrentCelebrationLevel)
				{	
					DoMegaWinCelebration(fSampleTime);
				}
			} // if not doing free spins

			// The tally and amount fade in at the current time rather than at fSampleTime, which
			// has been moved forward by this point.
			if (bDoBigWinTallyMeter)
			{
				pSprite_TallyMeter.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250);
				pSprite_TallyMeter.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
								
				pSprite_CreditsFont.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250);
				pSprite_CreditsFont.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			} //if bBigWin
		}//HandleMainAreaTextures()
		
		
		
		
		/// <summary>
		/// Starts the exclamation animation for the current level if one exists. It then chains the
		/// award animations with the same 12190 and 9470 ms offsets as HandleMainAreaTextures,
		/// stopping each level's animation when the next one starts.
		/// </summary>
		protected override void HandleMainAreaParticles()
		{
			float fSampleTime = PhantomUtil.PhantomGetTimeMS();
			if (pWinTypeExclamation_Sprite[iCurrentCelebrationLevel] != null)
			{
				pWinTypeExclamation_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(fSampleTime);
			}
			if (HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN <= iCurrentCelebrationLevel)
			{
				pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].QueueStartAnimation(fSampleTime);
				fSampleTime = fSampleTime + 12190;
			}
			if (HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN <= iCurrentCelebrationLevel)
			{
				pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN].QueueStopAnimation(fSampleTime);
				pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].QueueStartAnimation(fSampleTime);
				fSampleTime = fSampleTime + 9470;
			}
			if (HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN <= iCurrentCelebrationLevel)
			{
				pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN].QueueStopAnimation(fSampleTime);
				pMainAreaAward_Sprite[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN].QueueStartAnimation(fSampleTime);
			}
		} //HandleMainAreaParticles
		
		
		protected	override bool IsCounterLoop(int celebrationLevel)
		{
			//RB never plays a generic counter loop for its win celebrations
			return false;
		}//IsCounterLoop
		
		/// <summary>
		/// Thresholds are win-to-bet ratios read by GetPayoutThreshold: 10, 20 and 30 times the
		/// bet. The line-win entry is left as the base class sets it.
		/// </summary>
		protected	override void InitThresholdLevels()
		{
			fThresholds[HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN] = 10f;
			fThresholds[HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN] = 20.0f;
			fThresholds[HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN] = 30.0f;
		}//InitThresholdLevels()
		
		
		/// <summary>
		/// Public entry to GetPayoutThreshold. For example, bet 50 and win 1000 give a ratio of 20,
		/// which is not below 20 but is below 30, so the result is super win.
		/// </summary>
		public virtual int GetPayoutLevel(long betAmount, long winAmount)
		{	
			return GetPayoutThreshold(betAmount, winAmount);
		}//GetPayoutLevel()

		
		/// <summary>
		/// The level argument is not read here; the sample follows the win ratio through
		/// iBangupIndex.
		/// </summary>
		protected	override PhantomSample GetCelebrationSample (int iCelebrationLevel)
		{
			// iBangupIndex is set by GetCountupDuration; before that it is 0 and there is no
			// sample.
			if (iBangupIndex > 0 && pSample_Bangups[iBangupIndex - 1] != null)
			{
				return pSample_Bangups[iBangupIndex - 1];
			}
			
			return null;
		} // GetCelebrationSample()
		
		
		/// <summary>
		/// The given array replaces the default whole. It needs eight entries, because iBangupIndex
		/// reaches 8 and then reads entry 7.
		/// </summary>
		public void SetBangups(PhantomSample[]  pBangUps)
		{
			pSample_Bangups = pBangUps;
		}//SetBangups
		
		public void SetStingers(PhantomSample[]  pStingers)
		{
			pSample_Stingers = pStingers;
		}//SetStingers
		
		public virtual void SetBigWinSounds(PhantomSample pSample_BW, PhantomSample pSample_SW, PhantomSample pSample_MW)
		{
			pSample_RevisedBigWin	= pSample_BW;
			pSample_RevisedSuperWin	= pSample_SW;
			pSample_RevisedMegaWin	= pSample_MW;
		}//SetBigWinSounds()
		
		
		/// <summary>
		/// Maps the win-to-bet ratio to a bangup index from 1 to 8 and a countup length in ms. For
		/// example, bet 100 and win 1200 give a ratio of 12, which is above 10, so index 7 and
		/// 32460 ms. A ratio of exactly 10 is a big win in GetPayoutThreshold but gets index 6
		/// here, because these tests use &gt; rather than &gt;=.
		/// </summary>
		protected	override float GetCountupDuration (long betAmount, long totalWinAmount)
		{
			float fwinDuration = 0;
			// With a zero bet, float division gives infinity for any positive win, which leads to
			// index 8. A zero win over a zero bet gives NaN, which fails every test and falls
			// through to index 1.
			float fWinRatio = (float) totalWinAmount / (float) betAmount;
			iBangupIndex = 0;
			
			if (fWinRatio > 20f)
				iBangupIndex = 8;
			else if (fWinRatio > 10f)
				iBangupIndex = 7;
			else if (fWinRatio > 6f)
				iBangupIndex = 6;
			else if (fWinRatio > 3f)
				iBangupIndex = 5;
			else if (fWinRatio > 1.5f)
				iBangupIndex = 4;
			else if (fWinRatio > 1f)
				iBangupIndex = 3;
			else if (fWinRatio > 0.2f)
				iBangupIndex = 2;
			else
				iBangupIndex = 1;
			
			// Keeps the index within 1 to 8, the range that the iBangupIndex - 1 lookups rely on.
			if (iBangupIndex <= 0)
				iBangupIndex = 1;
			else if (iBangupIndex > 8)
				iBangupIndex = 8;
			
			switch (iBangupIndex)
			{
					
			case 1:
			default:
				fwinDuration = 0f;
				break;
				
			case 2:
				fwinDuration = 400f;
				break;
				
			case 3:
				fwinDuration = 1400f;
				break;
				
			case 4:
				fwinDuration = 2400f;
				break;
				
			case 5:
				fwinDuration = 4400f;
				break;
				
			case 6:
				fwinDuration = 18000f;
				break;
				
			case 7:
				fwinDuration = 32460f;
				break;
				
			case 8:
				fwinDuration = 46900f;
				break;
			}//switch
			
			// Kept for PlayPayingOutSound, which schedules the end of the celebration this many ms
			// after the payout starts.
			iBigWinDuration = fwinDuration;
			this.fCurrentCountUpDuration = fwinDuration;
			return fCurrentCountUpDuration;
			
		} // GetCountupDuration()
		
		
		/// <summary>
		/// After the base stop, a bangup that is still playing is cut and the stinger with the same
		/// index plays in its place. A bangup that has already finished gets no stinger.
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();
			if (iBangupIndex > 0)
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
					} // if playing
				} // if no null samples
			} // if an index
		} //StopCreditCounterLoop()
		
		
		/// <summary>
		/// Zero mutes the free-spin music while the countup runs. PlayPayingOutSound applies this
		/// value, and SetFreeSpinMusicVolume can set another level afterwards.
		/// </summary>
		public override float GetFreeSpinMusicVolumeDuringCountup()
		{
			return 0.0f;
		} //GetFreeSpinMusicVolumeDuringCountup()
		
		
		public virtual void SetFreeSpinMusicVolume(float volumeLevel)
		{
			pSample_FreeSpinsMusic.SetVolume(volumeLevel);
		} //SetFreeSpinMusicVolume()

		
		/// <summary>
		/// The parameter name hides the m_bDoingFreeSpins field, so the checks below read the
		/// argument, while the base is always called with false. The end dummy is queued on the RB
		/// timer iBigWinDuration ms after now, for WaitingForBigWinToEnd.
		/// </summary>
		protected	override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{			
			pSample_FreeSpinsMusic.SetVolume(GetFreeSpinMusicVolumeDuringCountup());
			base.PlayPayingOutSound(false);
			float fSampleTime = PhantomUtil.PhantomGetTimeMS();
			float deltacountup = iBigWinDuration;
			
			pSprite_RB_Timer.QueueDummyAction(fSampleTime + deltacountup, 1 );
			
			// For a big, super or mega win, the bangup is cut at once and the level's own sound
			// plays for 15700, 25000 or 34500 ms, then fades out over 150 ms. At that point the
			// bangup fades back in over 500 ms. For any other level, both bangup steps are queued
			// at the same moment.
			if ( GetShowCelebrations() && !m_bDoingFreeSpins && !bBigWinIsResultOfFreeSpins && pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
			{
				pSprite_RB_Timer.QueueFadeOutSound(fSampleTime, 0f, GetCelebrationSample(iCurrentCelebrationLevel)); 
				
				if ( iCurrentCelebrationLevel == HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN)
				{
					pSprite_RB_Timer.QueuePlaySound(fSampleTime, pSample_RevisedBigWin);
					fSampleTime = fSampleTime + 15700;
					pSprite_RB_Timer.QueueFadeOutSound(fSampleTime, 150f, pSample_RevisedBigWin);
					
				} 
				else if (iCurrentCelebrationLevel == HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN)
				{
					pSprite_RB_Timer.QueuePlaySound(fSampleTime, pSample_RevisedSuperWin);
					fSampleTime = fSampleTime + 25000;
					pSprite_RB_Timer.QueueFadeOutSound(fSampleTime, 150f, pSample_RevisedSuperWin);
				}
				else if (iCurrentCelebrationLevel == HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN)
				{
					pSprite_RB_Timer.QueuePlaySound(fSampleTime, pSample_RevisedMegaWin);
					fSampleTime = fSampleTime + 34500;
					pSprite_RB_Timer.QueueFadeOutSound(fSampleTime, 150f, pSample_RevisedMegaWin);
				}

				pSprite_RB_Timer.QueueFadeInSound(fSampleTime, 500f, GetCelebrationSample(iCurrentCelebrationLevel), false, 100); 
			} // if not doing freeSpins and something to play

		}//PlayPayingOutSound
		
		/// <summary>
		/// Ratios below the line-win threshold and ratios below the big-win threshold both give
		/// line win. Each test uses &lt;, so a ratio equal to a threshold reaches that level; for
		/// example, bet 10 and win 300 give a ratio of 30, which is mega.
		/// </summary>
		protected	override int GetPayoutThreshold(long betAmount, long winAmount)
		{
			int payoutThreshold = 0;
			float fWinRatio = (float) winAmount / (float) betAmount;
			
			if (fWinRatio < fThresholds[(int)HydraSlotCelebrationsEnums.CELEBRATION_LINE_WIN])
				payoutThreshold = HydraSlotCelebrationsEnums.CELEBRATION_LINE_WIN;
			else if (fWinRatio < fThresholds[(int)HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN])
				payoutThreshold = HydraSlotCelebrationsEnums.CELEBRATION_LINE_WIN;
			else if (fWinRatio < fThresholds[(int)HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN])
				payoutThreshold = HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN;
			else if (fWinRatio < fThresholds[(int)HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN])
				payoutThreshold = HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN;
			else
				payoutThreshold = HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN;
			
			return payoutThreshold;
		}//GetPayoutThreshold()
		
		public virtual bool IsDoingBigWin()
		{
			return bDoingBigWin;
		}
		
		
		protected	override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
		{
			base.HandleSlotPaidOut(gameType, credits, betAmount, denom, bDreamWorld, bDoingFreeSpins, bPaidForSpin);
		}
		
		
		
		
		/// <summary>
		/// Main-area celebrations are skipped during free spins and for the payout right after they
		/// end.
		/// </summary>
		protected	override void HandleMainAreaCelebrations()
		{
			if (!bBigWinIsResultOfFreeSpins && !m_bDoingFreeSpins)
			{
				base.HandleMainAreaCelebrations();
			} //if not lastspin ws freespins
		}//HandleMainAreaCelebrations()
		
		
		
		
		/// <summary>
		/// The flag is set before the base call so it is already true for anything the base handler
		/// calls back into.
		/// </summary>
		protected override void HandleFreeSpinsEnded(SlotEvent e)
		{
			bBigWinIsResultOfFreeSpins = true;
			base.HandleFreeSpinsEnded(e);
		}// HandleFreeSpinsEnded()
		
		
		/// <summary>
		/// The base handles the event first; a new spin then clears the after-free-spins flag.
		/// </summary>
		protected	override void HandleSlotEvent(SlotEvent e)
		{
			base.HandleSlotEvent(e);
			switch(e.eventType)
			{ 
				case SlotEventTypes.SPIN_STARTED:
					bBigWinIsResultOfFreeSpins = false;
				break;
			}
		} //HandleSlotEvent
		
	} // class OBDERELReelBoostSlotCelebrations
	
	
		
	
	/// <summary>
	/// Indices into the list passed to InitReelBoostCelebrationCoords; POSITION_COUNT is the length
	/// that list needs. The ON entries are not read by the celebration class.
	/// </summary>
	public class OBDERELReelBoostSlotCelebrationsEnums
	{
		public const int POSITION_BORDER_LEFT_OFF = 0;
		public const int POSITION_BORDER_LEFT_ON = 1;
		public const int POSITION_BORDER_RIGHT_OFF = 2;
		public const int POSITION_BORDER_RIGHT_ON = 3;
		public const int POSITION_BORDER_LEFT_COLOR_OFF = 4;
		public const int POSITION_BORDER_LEFT_COLOR_ON = 5;
		public const int POSITION_BORDER_RIGHT_COLOR_OFF = 6;
		public const int POSITION_BORDER_RIGHT_COLOR_ON = 7;
		public const int POSITION_TALLY_METER = 8;
		public const int POSITION_TALLY_FONT = 9;
		public const int POSITION_COUNT = 10;
		
		public	OBDERELReelBoostSlotCelebrationsEnums ()
		{
		} //OBDERELReelBoostSlotCelebrationEnums
	} // class OBDERELReelBoostCelebrationEnums
	
	
	
	/// <summary>
	/// Position indices for the main layout followed by the free-spin layout, with POSITION_COUNT
	/// as the total, plus the reel-set indices.
	/// </summary>
	public	class OBDERELReelBoostSlotEnums
	{
		public const int POSITION_REEL_FRAME = 0;
		public const int POSITION_MESSAGE_BAR_FONT = 1;
		public const int POSITION_REEL1 = 2;
		public const int POSITION_REEL2 = 3;
		public const int POSITION_REEL3 = 4;
		public const int POSITION_REEL4 = 5;
		public const int POSITION_REEL5 = 6;
		public const int POSITION_REEL6 = 7;
		public const int POSITION_REEL1_GLOW = 8;
		public const int POSITION_REEL2_GLOW = 9;
		public const int POSITION_REEL3_GLOW = 10;
		public const int POSITION_REEL4_GLOW = 11;
		public const int POSITION_REEL5_GLOW = 12;
		public const int POSITION_REEL6_GLOW = 13;
		public const int POSITION_PAY_DETAILS_OF_A_KIND = 14;
		public const int POSITION_PAY_DETAILS_LINES = 15;
		public const int POSITION_PAY_DETAILS_NUMBER1 = 16;
		public const int POSITION_PAY_DETAILS_NUMBER2 = 17;
		public const int POSITION_PAY_DETAILS_NUMBER3 = 18;
		public const int POSITION_PANEL_METER = 19;	
		public const int POSITION_WIN_METER = 20;
		public const int POSITION_CREDITS_METER = 21;
		public const int POSITION_BET_METER = 22;
		public const int POSITION_WIN_METER_FONT = 23; 
		public const int POSITION_CREDITS_METER_FONT = 24; 
		public const int POSITION_BET_METER_FONT = 25; 
		public const int POSITION_LOGO  = 26;
		public const int POSITION_MENU_BUTTON  = 27;
		public const int POSITION_HEAT_METER = 28;
		public const int POSITION_6_OF_A_KIND = 29;
		public const int POSITION_6_OF_A_KIND_NUMBER = 30;
		public const int POSITION_6_OF_A_KIND_MULTIPLE = 31;
		
		public const int POSITION_FS_MESSAGE_BAR_FONT = 32;		
		public const int POSITION_FS_REEL1 = 33;
		public const int POSITION_FS_REEL2 = 34;	
		public const int POSITION_FS_REEL3 = 35;	
		public const int POSITION_FS_REEL4 = 36;
		public const int POSITION_FS_REEL5 = 37;	
		public const int POSITION_FS_REEL6 = 38;	
		public const int POSITION_FS_REEL1_GLOW = 39;
		public const int POSITION_FS_REEL2_GLOW = 40;	
		public const int POSITION_FS_REEL3_GLOW = 41;	
		public const int POSITION_FS_REEL4_GLOW = 42;
		public const int POSITION_FS_REEL5_GLOW = 43;	
		public const int POSITION_FS_REEL6_GLOW = 44;
		public const int POSITION_FS_PAY_DETAILS_OF_A_KIND = 45;
		public const int POSITION_FS_PAY_DETAILS_LINES = 46;
		public const int POSITION_FS_PAY_DETAILS_NUMBER1 = 47;
		public const int POSITION_FS_PAY_DETAILS_NUMBER2 = 48;
		public const int POSITION_FS_PAY_DETAILS_NUMBER3 = 49;
		public const int POSITION_FS_PANEL_METER = 50;
		
		public const int POSITION_FS_WIN_METER = 51;
		public const int POSITION_FS_CREDITS_METER = 52;
		public const int POSITION_FS_BET_METER = 53;
		public const int POSITION_FS_WIN_METER_FONT = 54; 
		public const int POSITION_FS_CREDITS_METER_FONT = 55; 
		public const int POSITION_FS_BET_METER_FONT = 56;
		
		public const int POSITION_FS_HEAT_METER = 57;
		public const int POSITION_FS_AWARDED = 58;
		public const int POSITION_FS_AWARDED_FONT = 59;
		public const int POSITION_FS_TALLY_FRAME = 60;
		public const int POSITION_FS_CREDITS_WON_TALLY = 61;
		public const int POSITION_FS_CREDITS_WON_FONT = 62;
		public const int POSITION_FS_TOUCH_TO_START = 63;
		public const int POSITION_FS_REMAINING = 64;
		public const int POSITION_FS_REMAINING_FONT = 65;
		public const int POSITION_FS_MORE_SPINS_AWARDED = 66;
		public const int POSITION_FS_MORE_SPINS_AWARDED_FONT = 67;
		public const int POSITION_COUNT = 68;
		
		
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;
		
		
		public	OBDERELReelBoostSlotEnums ()
		{
		} //OBDERELReelBoostSlotEnums
	} // class OBDERELReelBoostEnums
	
} //namespace RENNOTIA.Foundation.Slot.Hydra.OBDERELReelBoost
