using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflySwordHD
{
    public class ButterflySwordHDCelebrations : HydraSlotCelebrations 
    {
        private const int MaxCelebrationLevels = 10;
        
        private CoordLoader cl_BFS;
        private PhantomSprite[] pSprite_MainAreaAnim;
        private PhantomSprite[] pSprite_MainAreaAnimLoop;
        private PhantomSprite[] pSprite_MainAreaAnimOutro;
        
        private ButterflySwordHDAssetMap assetMap_BFS;
        
        private bool bStopCreditWasCalledByFinishedPayout;
        
        public ButterflySwordHDCelebrations (bool showingCash, ButterflySwordHDAssetMap assetMap) : base (showingCash)
        {
            pSprite_MainAreaAnim = new PhantomSprite[MaxCelebrationLevels];
            pSprite_MainAreaAnimLoop = new PhantomSprite[MaxCelebrationLevels];
            pSprite_MainAreaAnimOutro = new PhantomSprite[MaxCelebrationLevels];
            assetMap_BFS = assetMap;
            SetPlayTrailingAudioForBangups(true);
        }
        
        public void AttachCoordLoader(CoordLoader cl_HotD)
        {
            this.cl_BFS = cl_HotD;
        }
        
        public void AddMainAreaAnimatingTileMap(AnimatingTileMap pAnim, AnimatingTileMap pAnimLoop, AnimatingTileMap pAnimOutro, PhantomPoint pPoint_MidPos, int iCelebLevel)
        {
            pSprite_MainAreaAnim[iCelebLevel] = new PhantomSprite();
            pSprite_MainAreaAnim[iCelebLevel].CreateFromAnimatingTileMap(pAnim);
            pSprite_MainAreaAnim[iCelebLevel].SetMidPosition(pPoint_MidPos);
            pSprite_MainAreaAnim[iCelebLevel].SetFadeLevel(0);
            
            pSprite_MainAreaAnimLoop[iCelebLevel] = new PhantomSprite();
            pSprite_MainAreaAnimLoop[iCelebLevel].CreateFromAnimatingTileMap(pAnimLoop);
            pSprite_MainAreaAnimLoop[iCelebLevel].SetMidPosition(pPoint_MidPos);
            pSprite_MainAreaAnimLoop[iCelebLevel].SetFadeLevel(0);
            
            pSprite_MainAreaAnimOutro[iCelebLevel] = new PhantomSprite();
            pSprite_MainAreaAnimOutro[iCelebLevel].CreateFromAnimatingTileMap(pAnimOutro);
            pSprite_MainAreaAnimOutro[iCelebLevel].SetMidPosition(pPoint_MidPos);
            pSprite_MainAreaAnimOutro[iCelebLevel].SetFadeLevel(0);
        }
        
        public void AddMainAreaAnimatingAEComposition(AnimatingAEComposition pAnim, AnimatingAEComposition pAnimLoop, AnimatingAEComposition pAnimOutro, PhantomPoint pPoint_MidPos, int iCelebLevel)
        {
            pSprite_MainAreaAnim[iCelebLevel] = new PhantomSprite();
            pSprite_MainAreaAnim[iCelebLevel].CreateFromAnimatingAEComposition(pAnim);
            pSprite_MainAreaAnim[iCelebLevel].SetMidPosition(pPoint_MidPos);
            pSprite_MainAreaAnim[iCelebLevel].SetFadeLevel(0);
            
            pSprite_MainAreaAnimLoop[iCelebLevel] = new PhantomSprite();
            pSprite_MainAreaAnimLoop[iCelebLevel].CreateFromAnimatingAEComposition(pAnimLoop);
            pSprite_MainAreaAnimLoop[iCelebLevel].SetMidPosition(pPoint_MidPos);
            pSprite_MainAreaAnimLoop[iCelebLevel].SetFadeLevel(0);
            
            pSprite_MainAreaAnimOutro[iCelebLevel] = new PhantomSprite();
            pSprite_MainAreaAnimOutro[iCelebLevel].CreateFromAnimatingAEComposition(pAnimOutro);
            pSprite_MainAreaAnimOutro[iCelebLevel].SetMidPosition(pPoint_MidPos);
            pSprite_MainAreaAnimOutro[iCelebLevel].SetFadeLevel(0);
        }
        
        private void HandleMainAreaAnims()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            
            if(pSprite_MainAreaAnim[iCurrentCelebrationLevel] != null)
            {
                TurnOnMainAreaAnims(fTime);
            }
        }
        
        private void TurnOnMainAreaAnims(float fTime)
        {
            pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(),1,0);
            pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
            pSprite_MainAreaAnim[iCurrentCelebrationLevel].SetMidPosition(cl_BFS.GetMidPoint (1));
            
            fTime += pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetAnimatingComposition().GetAnimationDuration();
            
            pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(),0,0);
            pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueStopAnimation(fTime);
            
            pSprite_MainAreaAnimLoop[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(),1,0);
            pSprite_MainAreaAnimLoop[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
            pSprite_MainAreaAnimLoop[iCurrentCelebrationLevel].SetMidPosition(cl_BFS.GetMidPoint (1));
            
            assetMap_BFS.pSample_BFS_BigWin_01.Play();
        }
        
        private void StopMainAreaAnims()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            
            if(pSprite_MainAreaAnim[iCurrentCelebrationLevel] != null)
            {
                pSprite_MainAreaAnim[iCurrentCelebrationLevel].ClearActionsQueue();
                pSprite_MainAreaAnimLoop[iCurrentCelebrationLevel].ClearActionsQueue();
                TurnOffMainAreaAnims(fTime);
            }
        }
        
        private void TurnOffMainAreaAnims(float fTime)
        {
            pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(),0,0);
            pSprite_MainAreaAnim[iCurrentCelebrationLevel].QueueStopAnimation(fTime);
            
            pSprite_MainAreaAnimLoop[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(),0,0);
            pSprite_MainAreaAnimLoop[iCurrentCelebrationLevel].QueueStopAnimation(fTime);
            
            pSprite_MainAreaAnimOutro[iCurrentCelebrationLevel].QueueFade(fTime, pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(),1,0);
            pSprite_MainAreaAnimOutro[iCurrentCelebrationLevel].QueueStartAnimation(fTime);
            pSprite_MainAreaAnimOutro[iCurrentCelebrationLevel].SetMidPosition(cl_BFS.GetMidPoint (1));
            
            pSprite_MainAreaAnimOutro[iCurrentCelebrationLevel].QueueFade(fTime + pSprite_MainAreaAnimOutro[iCurrentCelebrationLevel].GetAnimatingComposition().GetAnimationDuration(), pSprite_MainAreaAnim[iCurrentCelebrationLevel].GetFadeLevel(),0,0);
            pSprite_MainAreaAnimOutro[iCurrentCelebrationLevel].QueueStopAnimation(fTime + pSprite_MainAreaAnimOutro[iCurrentCelebrationLevel].GetAnimatingComposition().GetAnimationDuration());
        }
        
        
        protected override void StopMainAreaCelebrations()
        {
            base.StopMainAreaCelebrations ();
            if (m_bDoingFreeSpins == false)
            {
                StopMainAreaAnims();
            }
        }
        
        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations ();
            if (m_bDoingFreeSpins == false)
            {
                HandleMainAreaAnims();
            }
        }
        
        public override void Update()
		{
			base.Update();

            for(int i = 0; i < MaxCelebrationLevels; i++)
            {
                if(pSprite_MainAreaAnim[i] != null)
                {
                    pSprite_MainAreaAnim[i].Update();
                    pSprite_MainAreaAnimLoop[i].Update();
                    pSprite_MainAreaAnimOutro[i].Update();
                }
            }
		}
        
        private void DrawMainAreaAnims()
        {
            for(int i = 0; i < MaxCelebrationLevels; i++)
            {
                if(pSprite_MainAreaAnim[i] != null)
                {
                    pSprite_MainAreaAnim[i].Draw();
                    pSprite_MainAreaAnimLoop[i].Draw();
                    pSprite_MainAreaAnimOutro[i].Draw();
                }
                
            }
        }
		
        protected override void DrawMainAreaParticleSystems()
		{
            DrawMainAreaAnims();
			base.DrawMainAreaParticleSystems ();
            
            
        }
        protected override void HandleSlotEvent(SlotEvent e)
        {
            SlotEventTypes type = e.eventType;
            
            switch (type)
            {
                case SlotEventTypes.FINISHED_PAYOUT:
                    bStopCreditWasCalledByFinishedPayout = true;
                    break;
            }
            
            base.HandleSlotEvent (e);
            bStopCreditWasCalledByFinishedPayout = false;
        }
        
        public override void StopCreditCounterLoop()
        {
            if(m_bDoingFreeSpins || bStopCreditWasCalledByFinishedPayout == false)
            {
                float currTime = PhantomUtil.PhantomGetTimeMS();
                base.StopCreditCounterLoop ();
                if(pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null && m_bDoingFreeSpins)
                {
                    FadeOutFreeSpinMusicCounter(500);
                    if(pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete())
                    {
                        pSprite_FreeSpinStingerController.QueuePlaySound(currTime,pSample_FreeSpinsStinger,false);
                    }
                }
            }
        }
    }
}
