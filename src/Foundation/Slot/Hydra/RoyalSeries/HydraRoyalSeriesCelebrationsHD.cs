/*
 * Runs the Royal Series win celebrations. It picks a countup duration and a bangup sound from the
 * win's size against the total bet, and cycles a full-box sprite through colors during a big win.
 * It can also let the win at the end of free spins count up with no sound or celebration.
 * SetupCelebrationSprites, SetBangups and SetBigWinSound must be called before a win, because
 * StartBigWin and the render loop use their results unchecked. On a payout, HandleSlotPaidOut sets
 * the celebration level, GetCountupDuration records the tier in iBangupIndex, and
 * PlayPayingOutSound and StopCreditCounterLoop read that tier later.
 */
using System.Collections;

using RENNOTIA.Foundation.Token;
using P31RestKit.REST.AmazonAWS;
using P31RestKit.SimpleJSON;
using RENNOTIA.Foundation.Core;
using Hashtable = System.Collections.Hashtable;

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
	public class HydraRoyalSeriesCelebrationsHD : HydraSlotCelebrations 
	{
		protected PhantomSprite pSprite_ReelPlateTopCelebration = new PhantomSprite();
		
		/// <summary>
		/// Set by StartBigWin and cleared by StopMainAreaCelebrations. It gates both the color
		/// cycling in RenderReelPlateTopCelebration and the stop logic.
		/// </summary>
		protected bool bIsAnimatingBigWin				= false;
		/// <summary>
		/// Index of the color the next shift starts from. It wraps back to 0 after the last color.
		/// </summary>
		protected int iCurrentBigWinSkittleColor		= 0;
		
		protected PhantomColor[] pColors_BigWinColors;
		
		protected PhantomSample[] pSample_Bangups	    = new PhantomSample[6];
		protected PhantomSample   pSample_BigWin;
		
		/// <summary>
		/// Bangup tier from 1 to 6, set by GetCountupDuration. It is -1 until the first countup
		/// that is not instant, and the sample used for tier n is pSample_Bangups[n - 1].
		/// </summary>
		protected int iBangupIndex						= -1;
		
		/// <summary>
		/// Option set through SetDoesFreeSpinWinsCountupInstantly. When free spins end, it decides
		/// whether the next payout skips the countup.
		/// </summary>
		protected bool bDoesFreeSpinWinCountupInstantly;
		/// <summary>
		/// True from the end of free spins (if the option is on) until the next payout or the next
		/// spin start, whichever comes first.
		/// </summary>
		protected bool bCountupThisWinInstantly;
		
		public HydraRoyalSeriesCelebrationsHD(bool showingCash) : base(showingCash)
		{
			
		}
		
		/// <summary>
		/// pColors_Input must hold at least one color. Entry 0 is the resting color the sprite
		/// returns to after each big win. The sprite covers the given rect and starts fully faded
		/// out.
		/// </summary>
		public void SetupCelebrationSprites(PhantomTexture pTexture_Whitebox, PhantomRect pRect_WhiteBoxDimensions, PhantomColor[] pColors_Input)
		{
			pColors_BigWinColors = pColors_Input;
			
			pSprite_ReelPlateTopCelebration.CreateFromPhantomTexture(pTexture_Whitebox);
			PhantomPoint pPoint_BackgroundMidPoint 	= pRect_WhiteBoxDimensions.Center();
			pSprite_ReelPlateTopCelebration.SetMidPosition(pPoint_BackgroundMidPoint);
			
			float fBackgroundWidth					= pRect_WhiteBoxDimensions.w;
			float fBackgroundHeight					= pRect_WhiteBoxDimensions.h;
			pSprite_ReelPlateTopCelebration.SetDesiredDimensions(fBackgroundWidth, fBackgroundHeight);
			PhantomColor pColor_ReelPlateTopColor 	= pColors_BigWinColors[0];
			pSprite_ReelPlateTopCelebration.SetColor(pColor_ReelPlateTopColor);
			pSprite_ReelPlateTopCelebration.SetFadeLevel(0.0f);
		}
		
		public virtual void SetBigWinSound(PhantomSample pSample)
		{
			pSample_BigWin				= pSample;
			
		}
		
		
		/// <summary>
		/// Levels 2 to 4 all share the value 3.0E+19, far above level 1's threshold of 50.
		/// </summary>
		protected override void InitThresholdLevels()
		{
			this.fThresholds[1] 				= 50.0f;
			this.fThresholds[2] 					= 3.0E+19f;
			this.fThresholds[3] 					= 3.0E+19f;
			this.fThresholds[4] 					= 3.0E+19f;
		}
		
		/// <summary>
		/// Returns milliseconds. An instant countup returns 0 and leaves iBangupIndex as it was.
		/// The multiple divides by GetTotalBetAmount, not by the betAmount parameter. Example: a
		/// total bet of 100 and a win of 400 give 4.0, which is at least 3.333, so the tier is 3
		/// and the duration 5704 ms.
		/// </summary>
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			double fTimeInMS = 0.0f;
			if (bCountupThisWinInstantly)
			{
				return (float)fTimeInMS;
			}
			
			float winMultiple = (float)totalWinAmount / (float)GetTotalBetAmount();
			iBangupIndex = 0;
			if (winMultiple >= 30.0f)
			{
				iBangupIndex = 6;
			}
			else if (winMultiple >= 16.667f)
			{
				iBangupIndex = 5;
			}
			else if (winMultiple >= 8.333f)
			{
				iBangupIndex = 4;
			}			
			else if (winMultiple >= 3.333f)
			{
				iBangupIndex = 3;
			}
			else if (winMultiple >= 2.667f)
			{
				iBangupIndex = 2;
			}
			else
			{
				iBangupIndex = 1;
				
			}
			
			// Tier 1 and any unexpected value share the shortest duration.
			switch (iBangupIndex)
			{
				case 1:
				default:
					fTimeInMS = 292.0f;
					break;
				case 2:
					fTimeInMS = 573.0f;
					break;
				case 3:
					fTimeInMS = 5704.0f;
					break;
				case 4:
					fTimeInMS = 6000.0f;
					break;
				case 5:
					fTimeInMS = 12738.0f;
					break;
				case 6:
					fTimeInMS = 19305.0f;
					break;
			}
			 
			return (float)fTimeInMS;	
		}
		
		/// <summary>
		/// The level argument is not used. The sample comes from the tier stored by
		/// GetCountupDuration, and the method returns null before any countup or when that slot is
		/// empty.
		/// </summary>
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			
			if (iBangupIndex > 0 && pSample_Bangups[iBangupIndex - 1] != null)
			{
				return pSample_Bangups[iBangupIndex - 1];
			}
			
			return null; 
		}
				
		/// <summary>
		/// Replaces the array reference. Tier 6 reads index 5, so the array needs six entries.
		/// </summary>
		public void SetBangups(PhantomSample[] pBangUps)
		{
			pSample_Bangups			= pBangUps;
		}
		
		
		/// <summary>
		/// Needs SetBigWinSound to have been called. Raising the fade level to 1 makes the hidden
		/// box visible so the color cycling shows.
		/// </summary>
		public virtual void StartBigWin()
		{
			bIsAnimatingBigWin = true;
			pSprite_ReelPlateTopCelebration.SetFadeLevel(1.0f);
			pSample_BigWin.Play();
		}		
		
		/// <summary>
		/// Any celebration level of 1 or more, that is a win past the first threshold, starts the
		/// big win box.
		/// </summary>
		protected override void HandleMainAreaTextures()
		{
			if (1 <= iCurrentCelebrationLevel)
			{
				StartBigWin();
			}

		}
		
		/// <summary>
		/// Does not call the base handler. The accumulator starts at the free-spin win offset, so
		/// the countup continues from the amount already won. The win amount sprite is moved into
		/// celebration rect 1 and kept within its width.
		/// </summary>
		protected override void HandleFreeSpinsStarted(SlotEvent e)
		{
			SlotEventFreeSpinsStarted fsEvent = (SlotEventFreeSpinsStarted)e;

			SetDoingFreeSpins(true);			

			m_Accumulator_winAmount.iCurrentValue = fsEvent.iFreeSpinWinOffset;
			if (pSprite_WinAmount != null)
			{
				if (pFont_FS_WinAmount != null)
				{
					pSprite_WinAmount.SetFont(pFont_FS_WinAmount);
					pSprite_WinAmount.SetFadeLevel(1.0f);
				}
				PhantomPoint pPoint        = pList_CelebrationRects[1].Center();
            	pSprite_WinAmount.SetMidPosition(pPoint);
				float drawWithinWidth			= pList_CelebrationRects[1].w;
				pSprite_WinAmount.SetDrawWithinWidth(drawWithinWidth);
			}
		}
		
		/// <summary>
		/// Arms the instant countup for the payout that follows the end of free spins, when the
		/// option is on.
		/// </summary>
		protected override void HandleFreeSpinsEnded(SlotEvent e)
		{
			base.HandleFreeSpinsEnded(e);
			
			if (bDoesFreeSpinWinCountupInstantly)
			{
				bCountupThisWinInstantly = true;
			}
			
		}
		
		/// <summary>
		/// The base handler runs first. Clearing the flag on spin start limits an instant countup
		/// to the payout before the next spin.
		/// </summary>
		protected override void HandleSlotEvent(SlotEvent e)
		{
			base.HandleSlotEvent(e);
			
			SlotEventTypes slotEventType = e.eventType;
			

			switch (slotEventType)
			{
				case SlotEventTypes.SPIN_STARTED:
				{
					bCountupThisWinInstantly = false;
					break;
				}
				default: {break;}		
			}
		
		}
		
        /// <summary>
        /// Only the amount above lPrePayOffset is counted up, and the offset is then zeroed so it
        /// is used once. An instant payout still feeds the accumulator, with a duration of 0. It
        /// skips the celebrations and the sound, and it clears the flag so the next payout counts
        /// up normally.
        /// </summary>
        protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
        {
            // Calculate how much we have to countup by
            iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);

            // Countup!
            float fNow = PhantomUtil.PhantomGetTimeMS();
            float fCountupDuration = GetCountupDuration(betAmount, credits-lPrePayOffset);
            AddToAccumulator(credits-lPrePayOffset, fCountupDuration, fNow);
            lPrePayOffset = 0;
			if (!bCountupThisWinInstantly)
			{
				if(GetShowCelebrations())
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
		
		/// <summary>
		/// Does nothing unless a big win is animating. It returns the box to color 0 and hides it,
		/// and fades the big win sound over 500.
		/// </summary>
		protected override void StopMainAreaCelebrations()
		{	
			if (!bIsAnimatingBigWin)
			{
				return;
			}
			pSprite_ReelPlateTopCelebration.ClearActionsQueue();
			PhantomColor pColor_ReelPlateTopColor   	= pColors_BigWinColors[0];
			pSprite_ReelPlateTopCelebration.SetColor(pColor_ReelPlateTopColor);
			pSprite_ReelPlateTopCelebration.SetFadeLevel(0.0f);
			pSample_BigWin.SetFadeOut(500.0f);
			bIsAnimatingBigWin = false;
		}
		
		/// <summary>
		/// Meant to be called every frame. Each time the previous color shift finishes, it queues a
		/// shift to the next color. With three colors the order is 0 to 1, 1 to 2, then 2 back to
		/// 0. The sprite is updated and drawn even when idle; while idle it is faded out.
		/// </summary>
		public virtual void RenderReelPlateTopCelebration()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			if (bIsAnimatingBigWin)
			{
				if (pSprite_ReelPlateTopCelebration.ActionsComplete())
				{	            
	            	PhantomColor pColor_CurrentColor = pColors_BigWinColors[iCurrentBigWinSkittleColor];
					PhantomColor pColor_NextColor;
					if (iCurrentBigWinSkittleColor == pColors_BigWinColors.Length - 1)
					{
						pColor_NextColor = pColors_BigWinColors[0];
						pSprite_ReelPlateTopCelebration.QueueColorShift(fNow, pColor_CurrentColor, pColor_NextColor, 10.0f);
						iCurrentBigWinSkittleColor = 0;
						
					}
					else 
					{
						pColor_NextColor =  pColors_BigWinColors[iCurrentBigWinSkittleColor+1];
						pSprite_ReelPlateTopCelebration.QueueColorShift(fNow, pColor_CurrentColor, pColor_NextColor, 10.0f);
						iCurrentBigWinSkittleColor++;
						
					}
				}
			}
			pSprite_ReelPlateTopCelebration.Update();
			pSprite_ReelPlateTopCelebration.Draw();
		}
		
		 /// <summary>
		 /// Fades out the current tier's bangup sample, if a tier has been chosen, then clears the
		 /// timer sprite's queued actions, including any queued bangup.
		 /// </summary>
		 public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();
            if (pSample_Bangups != null)
			{
				if (iBangupIndex > 0)
				{
            		pSample_Bangups[iBangupIndex - 1].SetFadeOut(500.0f);
				}
            }
            
            pSprite_Timer.ClearActionsQueue();
        }
		
		public void SetDoesFreeSpinWinsCountupInstantly(bool bCountupInstantly)
		{
			bDoesFreeSpinWinCountupInstantly = bCountupInstantly;
		}
		
		
		/// <summary>
		/// Levels that use a counter loop start the loop with its stinger and beat time. Other
		/// levels queue a single bangup on the timer sprite, which StopCreditCounterLoop can
		/// cancel.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            float fNow = PhantomUtil.PhantomGetTimeMS();
            // Loop...
            if (IsCounterLoop(iCurrentCelebrationLevel))
            {
                PhantomSample pSample = GetCounterLoop(iCurrentCelebrationLevel);
                PhantomSample pSampleStinger = GetStinger(iCurrentCelebrationLevel);
                float fBeatTime = GetCounterLoopBeatTime(iCurrentCelebrationLevel);

                if (m_pSlotCounterLoop != null && pSample != null)
                {
                    m_pSlotCounterLoop.Start(pSample, pSampleStinger, fBeatTime);
                }
            }
            // Clang...
            else
            {
                PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);
                if (pSample != null)
                {
                    pSprite_Timer.QueuePlaySound(fNow, pSample);
                }
            }
        }
		
		
	}
}
