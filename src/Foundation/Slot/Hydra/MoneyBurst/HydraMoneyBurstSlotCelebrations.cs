using System;
using System.Xml.Serialization;
using UnityEngine;
using PhantomOnGUI;
using Utils=UnityUtils;
using SpinUtils=UnityUtils.Spin;
using vCurrencyType = VBucksDefines.vCurrencyType;
using vBucksFont = VBucksFont;
using vBucksWrapper = VBucksVisualScriptWrapper;
#if UNITY_IPHONE
#endif
namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst
{
    public class HydraMoneyBurstSlotCelebrations : HydraSlotCelebrations
	{
        protected PhantomSprite pSprite_BigWin;
        protected PhantomSprite pSprite_BigWinTally;
        protected PhantomSprite pSprite_BigWinTallyFont;
        protected PhantomSprite[] pSprite_Fireworks = new PhantomSprite[HydraMoneyBurstSlotEnums.FIREWORKS_COUNT];

        protected PhantomSample pSample_Bangup;
        protected PhantomSample pSample_Stinger;
        protected PhantomSample pSample_BigWin;
        protected PhantomSample pSample_FireworksSequence;
        
        protected CoordLoader coords;
    
		protected int iBangupIndex;
		protected bool bDisplayingBigWin;
	
	    public HydraMoneyBurstSlotCelebrations(bool showingCash) : base(showingCash)
        {
	    }

        protected override bool IsCounterLoop(int celebrationLevel)
        {
            return true;
        }

        protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
        {
            return GetCelebrationSample(iCelebrationLevel);
        }

        protected override void InitThresholdLevels()
        {
            fThresholds[1] = 25f;
        }
  
		public override void InitWinFonts( PhantomFont pWinFont, PhantomFont pFSWinFont, PhantomRect pRect_WinFont, PhantomRect pRect_FSWinFont )
		{
			pRect_WinFont.x += 0.1328125f;
			pRect_FSWinFont.x += 0.1328125f;
            base.InitWinFonts(pWinFont, pFSWinFont, pRect_WinFont, pRect_FSWinFont);
            if(pFont_WinAmount != null)
            {
                pSprite_WinAmount.SetRightAligned();
            }
        }

        protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
        {
            return pSample_Stinger;
        }

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            if(pSample_Bangup != null)
            {
                return pSample_Bangup;
            }
            else
            {               
                return null;
            }
        }

        public void SetBangup(PhantomSample pBangUp)
        {
            pSample_Bangup = pBangUp;
        }

        public void SetStinger(PhantomSample pStinger)
        {
	        pSample_Stinger = pStinger;
        }

        public void SetBigWinSounds(PhantomSample pBigWin)
        {
            if(pBigWin != null)
            {
	        pSample_BigWin = pBigWin;
            }
        }

        public virtual int GetPayoutLevel(long betAmount, long winAmount)
	    {
		    return GetPayoutThreshold(betAmount, winAmount);
	    }
			 
        protected override void HandleMainAreaCelebrations()
        { 
            if (!m_bDoingFreeSpins)
            {
                base.HandleMainAreaCelebrations();
            }
        }

        public virtual float StartBigWinAnimation()
        {
	        float fTime =  PhantomUtil.PhantomGetTimeMS();
            if (bDisplayingBigWin)
            {
                return fTime;   
            }   

            PhantomPoint pPoint_Meter = coords.GetNewMidPoint("BigWinMeter");  
            PhantomPoint pPoint_TopMeter = new PhantomPoint(pPoint_Meter.x + 0.3125f, pPoint_Meter.y);
            PhantomPoint pPoint_BigWinCenter = coords.GetNewMidPoint("Bigwin_Center");
            PhantomPoint pPoint_Top = coords.GetNewMidPoint("Bigwin_Top"); 
            pPoint_Top.y -= 0.0069444445f;
            
	        if(pSample_BigWin != null)
    	    { 
        	    pSample_BigWin.Play();
	        }
			
			if(m_bDoingFreeSpins)
			{
				FadeOutFreeSpinMusic(150, 25);
			}
			
            if (pSprite_BigWin != null)
            {
                pSprite_BigWin.SetFadeLevel(1.0f);
                pSprite_BigWin.SetMidPosition(pPoint_BigWinCenter);
            }    
            
            if (pSprite_BigWinTally != null)
            {
                pSprite_BigWinTally.QueueFade(fTime, 0.0f, 1.0f, 1.0f);
                pSprite_BigWinTally.QueueMove(fTime, pPoint_TopMeter, pPoint_Meter, 500.0f);
            }         

            fTime += 500.0f;
            
            if (pSprite_BigWin != null)
            { 
                pSprite_BigWin.QueueMove(fTime, pPoint_BigWinCenter, pPoint_Top, 1000.0f);
            }
           
            
            fTime += 1000.0f;
            
            if (pSprite_BigWin != null)
            {
                pSprite_BigWin.QueueStartAnimation(fTime);
            }
            
            fTime += 500.0f;
            
            if (pSprite_BigWinTallyFont != null)
            {
                pSprite_BigWinTallyFont.QueueFade(fTime, 0.0f, 1.0f, 1.0f);
            }
            
            if (pSprite_CelebrationCountup != null)
            {
                pSprite_CelebrationCountup.ClearActionsQueue();
                pSprite_CelebrationCountup.QueueFade(fTime, 0.0f, 1.0f, 250.0f);
            }

            StartFireworks(fTime);
            bDisplayingBigWin = true;
            return fTime;
        }

        protected virtual void StartFireworks(float fTime)
        {
            //Fireworks sequence
            int iFireworksIndex = 0;
            pSprite_Timer.QueuePlaySound(fTime, pSample_FireworksSequence, true);

            if (pSprite_Fireworks != null)
            {
                for (iFireworksIndex = 0; iFireworksIndex < pSprite_Fireworks.Length; iFireworksIndex++)
                {
                    if (pSprite_Fireworks[iFireworksIndex] != null)
                    {                        
                        pSprite_Fireworks[iFireworksIndex].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                        pSprite_Fireworks[iFireworksIndex].QueueStartAnimation(fTime);
                        fTime += pSprite_Fireworks[iFireworksIndex].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f);
                    }
                }
            }
        }

        protected virtual void StopFireworks()
        {
            float fTime =  PhantomUtil.PhantomGetTimeMS();
            int iFireworksIndex = 0;

            pSample_FireworksSequence.SetFadeOut(150.0f);

            if (pSprite_Fireworks != null)
            {
                for (iFireworksIndex = 0; iFireworksIndex < pSprite_Fireworks.Length; iFireworksIndex++)
                {
                    if (pSprite_Fireworks[iFireworksIndex] != null)
                    {
                        pSprite_Fireworks[iFireworksIndex].ClearActionsQueue();   
                        pSprite_Fireworks[iFireworksIndex].QueueStopAnimation(fTime);
                        pSprite_Fireworks[iFireworksIndex].SetFadeLevel(0.0f); 
                    }
                }
            }
        }

        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();

            if(!m_bDoingFreeSpins)
            {
				if(pSample_FreeSpinsMusic != null && pSample_FreeSpinsMusic.IsPlaying())
				{
					pSample_FreeSpinsMusic.Stop();
				}
            
	            if(GetCelebrationSample(iCurrentCelebrationLevel) != null)
	            {
	                // If we've ended up adding a whole lot of queued actions to the timer sprite, then remove them all
	                if (!pSprite_Timer.ActionsQueueEmpty())
	                {
	                    pSprite_Timer.ClearActionsQueue();
	                }
	    
	                if(GetCelebrationSample(iCurrentCelebrationLevel).IsPlaying())
	                {
	                    GetCelebrationSample(iCurrentCelebrationLevel).Stop();
	                    
	                    if(GetCelebrationStinger(iCurrentCelebrationLevel) != null)
	                    {
	                        GetCelebrationStinger(iCurrentCelebrationLevel).Play();
	                    }
	                }
	            }
            }
            else
            {
            	StartFreeSpinMusic(); 
				if(pSample_FreeSpinsMusic != null)
				{ 
					pSample_FreeSpinsMusic.SetVolume(100.0f);
				}    	
            }
        }      
        
        protected override void StopMainAreaCelebrations()
        {
			if(!bDisplayingBigWin)
			{
				return;
			}
			
            float fTime =  PhantomUtil.PhantomGetTimeMS();
            PhantomPoint pPoint_Meter = coords.GetNewMidPoint("BigWinMeter");
            PhantomPoint pPoint_TopMeter = new PhantomPoint(pPoint_Meter.x + 0.3125f, pPoint_Meter.y);
            PhantomPoint pPoint_BigWinCenter = coords.GetNewMidPoint("Bigwin_Center");
            
            if(pSample_BigWin != null && pSample_BigWin.IsPlaying())
            {            
                pSample_BigWin.Stop();
            }
            
            if (pSprite_BigWin != null)
            {
                pSprite_BigWin.ClearActionsQueue();
                pSprite_BigWin.QueueStopAnimation(fTime);
                pSprite_BigWin.SetFadeLevel(0.0f);
                pSprite_BigWin.SetMidPosition(pPoint_BigWinCenter);
            }    
            
            if (pSprite_BigWinTally != null)
            {
                pSprite_BigWinTally.ClearActionsQueue();
                pSprite_BigWinTally.QueueStopAnimation(fTime);
                pSprite_BigWinTally.QueueFade(fTime, 1.0f, 0.0f, 1.0f);
                pSprite_BigWinTally.QueueMove(fTime, pPoint_Meter, pPoint_TopMeter, 10.0f);
            }         
            
            if (pSprite_BigWinTallyFont != null)
            {
                pSprite_BigWinTallyFont.ClearActionsQueue();
                pSprite_BigWinTallyFont.QueueFade(fTime, 1.0f, 0.0f, 1.0f);
            }
            
            if (pSprite_CelebrationCountup != null)
            {
                pSprite_CelebrationCountup.ClearActionsQueue();
                pSprite_CelebrationCountup.QueueFade(fTime, 1.0f, 0.0f, 250.0f);
            }
            
            StopFireworks();
            bDisplayingBigWin = false;

        }

        public virtual void InitMoneyBurstCelebrationCoords(CoordLoader coordsInput)
        {
            coords = coordsInput;
        }

        public virtual void InitFireworks(AssetMap assetMap)
        {
            if (assetMap != null)
            {
                HydraMoneyBurstAssetMap hydraMoneyBurstAssetMap = assetMap as HydraMoneyBurstAssetMap;

                PhantomPoint pPoint_Look = hydraMoneyBurstAssetMap.cl_HydraMoneyBurst.GetNewMidPoint(HydraMoneyBurstSlotEnums.COORDS_Fireworks);

                for (int index = 0; index < pSprite_Fireworks.Length; ++index)
                {
                    pSprite_Fireworks[index] = new PhantomSprite();
                    pSprite_Fireworks[index].CreateFromAnimatingTileMap(hydraMoneyBurstAssetMap.pAnim_Fireworks.Clone());
                }

                pSprite_Fireworks[HydraMoneyBurstSlotEnums.FIREWORKS_ONE].SetMidPosition(hydraMoneyBurstAssetMap.cl_HydraMoneyBurst.GetNewMidPoint(HydraMoneyBurstSlotEnums.COORDS_Fireworks));
                pSprite_Fireworks[HydraMoneyBurstSlotEnums.FIREWORKS_TWO].SetMidPosition(hydraMoneyBurstAssetMap.cl_HydraMoneyBurst.GetNewMidPoint(HydraMoneyBurstSlotEnums.COORDS_Fireworks));
                pSprite_Fireworks[HydraMoneyBurstSlotEnums.FIREWORKS_TWO].SetHorizontalFlip(true);

                pSprite_Fireworks[HydraMoneyBurstSlotEnums.FIREWORKS_THREE].SetMidPositionXY(pPoint_Look.x - 0.1f, pPoint_Look.y + 0.02f);
                pSprite_Fireworks[HydraMoneyBurstSlotEnums.FIREWORKS_FOUR].SetMidPositionXY(pPoint_Look.x + 0.1f, pPoint_Look.y + 0.02f);
                pSprite_Fireworks[HydraMoneyBurstSlotEnums.FIREWORKS_FOUR].SetHorizontalFlip(true);

                pSample_FireworksSequence = hydraMoneyBurstAssetMap.pSample_MBFireworksSequence;
            }
        }

		public void AddTallyMeter(AnimatingTileMap pAnim_BigWin,  PhantomTexture pTexture_BigWinTally, PhantomFont pFontTally)
		{
    	    if (pAnim_BigWin != null)
    	    {
        	    pSprite_BigWin = new PhantomSprite();
        	    pSprite_BigWin.CreateFromAnimatingTileMap(pAnim_BigWin);
        	    pSprite_BigWin.SetMidPosition(coords.GetNewMidPoint("Bigwin_Center"));
        	    pSprite_BigWin.SetFadeLevel(0.0f);
    	    }
    
    	    if (pTexture_BigWinTally != null)
    	    {
        	    pSprite_BigWinTally = new PhantomSprite();
        	    pSprite_BigWinTally.CreateFromPhantomTexture(pTexture_BigWinTally);
        	    pSprite_BigWinTally.SetFadeLevel(0.0f);
    	    }
    
    	    if (pFontTally != null)
    	    {
        	    pSprite_BigWinTallyFont = new PhantomSprite();
        	    pSprite_BigWinTallyFont.CreateFromText(String.Empty, pFontTally);
        	    pSprite_BigWinTallyFont.SetMidPositionXY(coords.GetNewMidPoint("BigWinMeterFontRect").x + 0.140625f, coords.GetNewMidPoint("BigWinMeterFontRect").y);
        	    pSprite_BigWinTallyFont.SetFadeLevel(0.0f);
                pSprite_BigWinTallyFont.SetDrawWithinWidth(coords.GetNewRect("BigWinMeterFontRect").w);
        	    pSprite_BigWinTallyFont.SetRightAligned();
    	    }
		}

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();
            
            if (pSprite_BigWin != null)
            {
                pSprite_BigWin.Draw();
            }
            
            if (pSprite_BigWinTally != null)
            {
                pSprite_BigWinTally.Draw();
            }
            
            if (pSprite_BigWinTallyFont != null)
            {
                pSprite_BigWinTallyFont.Draw();
            }

            if (pSprite_Fireworks != null)
            {
                for (int index = 0; index < pSprite_Fireworks.Length; ++index)
                {
                    if (pSprite_Fireworks[index] != null)
                    {
                        pSprite_Fireworks[index].Draw();
                    }
                }
            }
        }

        public override void Update()
        {
            base.Update();

            if (pSprite_BigWin != null)
            {
                pSprite_BigWin.Update();
            }
            
            if (pSprite_BigWinTally != null)
            {
                pSprite_BigWinTally.Update();
            }
            
            if (pSprite_BigWinTallyFont != null)
            {
                pSprite_BigWinTallyFont.Update();
            }

            if (pSprite_Fireworks != null)
            {
                for (int index = 0; index < pSprite_Fireworks.Length; ++index)
                {
                    if (pSprite_Fireworks[index] != null)
                    {
                        pSprite_Fireworks[index].Update();
                    }
                }
            }
        }

        protected override void UpdateWinAmount()
        {
            base.UpdateWinAmount();

            string winAmountString = PhantomSlotUtil.GetCreditsString(m_Accumulator_winAmount.GetCurrentValue(),SlotMachineDenominations.PENNY, m_bShowWinAsCash, false,m_iBetPerLine < 100, m_iBetPerLine);

            if (pSprite_BigWinTallyFont != null)
            {
                pSprite_BigWinTallyFont.SetText(winAmountString);
            }
        }
	}
}
