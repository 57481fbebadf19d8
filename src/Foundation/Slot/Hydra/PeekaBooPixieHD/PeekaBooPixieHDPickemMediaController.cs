/*
 * Plays the free-games pick-em bonus: four windows bob, one is picked and opens to show the
 * awarded prize, the other three open with the prizes not chosen, and a leaf transition leaves the
 * bonus. Each Play method queues fades, animations and sounds at absolute times starting from
 * fTime and returns how long its step lasts, or 0 when insta-spins are on. The calls depend on one
 * another: SetPrizes has to come before PlayShowPicked, which stores the clicked ID that
 * PlayShowUnpicked skips, and PlayOutro calls the calibrate delegate. Update and Draw drive the
 * sprites on each call.
 */
using UnityEngine;
using Core.BitmapNumerals.Scripts;
using RENNOTIA.Core;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

using sg.Platform;

using RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD;

namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class PeekaBooPixieHDPickemMediaController : IPickemBonusMediaController
	{
		// Asset Map
        private PeekaBooPixieHDAssetMap assetMap_PP;
        
        // Events
        public delegate void DelegateCalibrateFreeSpins();
        /// <summary>
        /// PlayOutro calls this once, at its start. It is set through
        /// AttachCalibrateFreeSpinsDelegate.
        /// </summary>
        public DelegateCalibrateFreeSpins delegateCalibrateFreeSpins;
        
        // SoundPlayer
        private PhantomSprite pSprite_SoundPlayer;

        // Personal Phantom Sprites
        private PhantomSprite pSprite_CongratsAnim;
        private PhantomSprite pSprite_IntroAnim;
        private PhantomSprite pSprite_PickBackgroundAnim;
        /// <summary>
        /// Each array has four entries, one per pick button ID from 0 to 3. The font sprites are
        /// placed inside the opening window animations.
        /// </summary>
        private PhantomSprite[] pSprite_BobbingWindows;
        private PhantomSprite[] pSprite_OpeningWindows;
        private PhantomSprite[] pSprite_OpeningWindowsFonts;
        private PhantomSprite pSprite_OutroAnim;

        // Static Window Phantom Sprites
        private PhantomSprite pSprite_BlueWindow;
        private PhantomSprite pSprite_GreenWindow;
        private PhantomSprite pSprite_PurpleWindow;
        private PhantomSprite pSprite_RedWindow;
        
        /// <summary>
        /// SetPrizes fills the prize to award and the three unchosen prizes. PlayShowPicked sets
        /// clickedButtonID.
        /// </summary>
        private int iPrizeToBeAwarded;
        private int[] iNotChosenPrizes;
        private int clickedButtonID;

        /// <summary>
        /// When this is true, every Play method reports a duration of 0, but its animations and
        /// sounds are still queued.
        /// </summary>
        private bool bInstaSpinsEnabled;

        public PeekaBooPixieHDPickemMediaController(PeekaBooPixieHDAssetMap assetMap_Game, bool bInstaSpinning)
        {
            assetMap_PP = assetMap_Game;
            InitPhantomSprites();

            bInstaSpinsEnabled = bInstaSpinning;
        }

        private void InitPhantomSprites()
        {
            // PhantomSprites Init
            pSprite_SoundPlayer = new PhantomSprite();
            pSprite_CongratsAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.Congratulations_Anim_For_Free_Spins, new PhantomPoint(0.5f, 0.5f));
            pSprite_IntroAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.CEL_XX_Leaf_Transition_Intro_Anim_AECompData, new PhantomPoint(0.5f, 0.5f));
            pSprite_OutroAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.CEL_XX_Leaf_Transition_Exit_Anim_AECompData, new PhantomPoint(0.5f, 0.5f));
            pSprite_PickBackgroundAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.CEL_XX_Leaf_Transition_Pick_Background_Anim_AECompData, new PhantomPoint(0.5f, 0.5f));
            // The window count is fixed at four, so the asset map's bobbing, opening and font
            // arrays each need at least four entries.
            pSprite_BobbingWindows = new PhantomSprite[4];
            pSprite_OpeningWindows = new PhantomSprite[4];
            int i;
            for (i = 0; i < pSprite_BobbingWindows.Length; i++)
            {
                pSprite_BobbingWindows[i]= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.ae_pickem_bobbing_windows[i], new PhantomPoint(0.5f, 0.5f));
                pSprite_OpeningWindows[i]= PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.ae_pickem_opening_windows[i], new PhantomPoint(0.5f, 0.5f));
            }
            pSprite_OpeningWindowsFonts= new PhantomSprite[pSprite_OpeningWindows.Length];
            for (i = 0; i < pSprite_BobbingWindows.Length; i++)
            {
                pSprite_OpeningWindowsFonts[i] = new PhantomSprite();
                // Each font starts with empty text and replaces the font layer of its opening
                // animation. Text set later in PlayShowPicked then shows inside that window's
                // animation.
                pSprite_OpeningWindowsFonts[i].CreateFromText(string.Empty, assetMap_PP.pFont_Pickem_Window_Fonts[i]);
                pSprite_OpeningWindows[i].GetAEComp().ReplaceLayerWithPhantomSprite(PeekaBooPixieHDEnums.LAYERS_PICKEM_OPENING_WINDOW_FONT, pSprite_OpeningWindowsFonts[i]);
            }
        }

        public void SetPrizes(int[] prizes)
        {
            // prizes needs at least four entries. Index 0 is the award, and indexes 1 to 3 fill
            // the unpicked windows in order.
            iPrizeToBeAwarded = prizes[0];
            iNotChosenPrizes = new int[3];
            iNotChosenPrizes[0] = prizes[1];
            iNotChosenPrizes[1] = prizes[2];
            iNotChosenPrizes[2] = prizes[3];
        }

        public void AttachCalibrateFreeSpinsDelegate(DelegateCalibrateFreeSpins delegateMethod)
        {
            this.delegateCalibrateFreeSpins = delegateMethod;
        }
   
        public void Update()
        {
            // The sound player is updated here but never drawn.
            pSprite_SoundPlayer.Update();
            pSprite_CongratsAnim.Update();
            pSprite_IntroAnim.Update();            
            pSprite_PickBackgroundAnim.Update();
            for (int i = 0; i < pSprite_BobbingWindows.Length; i++)
            {
                pSprite_BobbingWindows[i].Update();
                pSprite_OpeningWindows[i].Update();
            }
            pSprite_OutroAnim.Update();
           
        }

        public void Draw()
        {
            pSprite_CongratsAnim.Draw();
            pSprite_IntroAnim.Draw();            
            pSprite_PickBackgroundAnim.Draw();
            
            for (int i = 0; i < pSprite_BobbingWindows.Length; i++)
            {
                pSprite_BobbingWindows[i].Draw();
                pSprite_OpeningWindows[i].Draw();
            }
            
            pSprite_OutroAnim.Draw();
        }
 
        public void ResetGFX()
        {
            // Undoes the layer changes from PlayShowPicked: the pick-your-free-games layer is
            // re-enabled, bobbing-window shadows are hidden and opening-window shadows are shown
            // again.
            pSprite_PickBackgroundAnim.GetAEComp().SetLayerDisabled(PeekaBooPixieHDEnums.LAYERS_PICKEM_BACKGROUND_PICK_YOUR_FREE_GAMES,false);
            for (int i = 0; i < pSprite_BobbingWindows.Length; i++)
            {
                pSprite_BobbingWindows[i].GetAEComp().SetLayerDisabled(PeekaBooPixieHDEnums.LAYERS_PICKEM_BOBBING_WINDOW_SHADOW,true);
                pSprite_OpeningWindows[i].GetAEComp().SetLayerDisabled(PeekaBooPixieHDEnums.LAYERS_PICKEM_OPENING_WINDOW_SHADOW,false);
            }            
        }

        public float PlayIntro(float fTime)
        {
            float baseTime = fTime;

            // The congratulations animation runs first. The intro leaf transition is queued for
            // the moment it ends.
            pSprite_CongratsAnim.QueueFadeFromCurrent(fTime, 1f, 0f);
            pSprite_CongratsAnim.QueueStartAnimation(fTime);
            pSprite_SoundPlayer.QueuePlaySound(fTime, assetMap_PP.pSample_Base1);
            fTime += pSprite_CongratsAnim.GetAEComp().GetAnimationDuration();

            pSprite_CongratsAnim.QueueFadeFromCurrent(fTime, 0f, 0f);
            pSprite_CongratsAnim.QueueStopAnimation(fTime);

            pSprite_IntroAnim.QueueFadeFromCurrent(fTime, 1f, 0f);
            pSprite_IntroAnim.QueueStartAnimation(fTime);
            pSprite_SoundPlayer.QueuePlaySound(fTime, assetMap_PP.pSample_swipe_up);
            // Example: animation durations of 2000 and 1000 plus the 1500 hold move fTime ahead by
            // 4500, so 4500 is returned.
            fTime += pSprite_IntroAnim.GetAEComp().GetAnimationDuration()+1500;
            return bInstaSpinsEnabled ? 0f : fTime-baseTime;
        }

        public float PlayActivateButtons(float fTime)
        {
            float baseTime = fTime;
            
            pSprite_IntroAnim.QueueFadeFromCurrent(fTime, 0f, 0f);
            pSprite_IntroAnim.QueueStopAnimation(fTime);
            // The wait sample is queued with an extra true argument and is stopped only in
            // PlayOutro.
            pSprite_SoundPlayer.QueuePlaySound(fTime, assetMap_PP.pSample_wait1, true);

            pSprite_PickBackgroundAnim.QueueFadeFromCurrent(fTime, 1f, 0f);
            pSprite_PickBackgroundAnim.QueueStartAnimation(fTime);
            for (int i = 0; i < pSprite_BobbingWindows.Length; i++)
            {
                pSprite_BobbingWindows[i].QueueFadeFromCurrent(fTime, 1f, 0f);
                pSprite_BobbingWindows[i].QueueStartAnimation(fTime);
            }
            // This step always reports 500, whatever the lengths of the window animations.
            fTime += 500f;
            
            return bInstaSpinsEnabled ? 0f : fTime-baseTime;
        }

        public float PlayShowPicked(float fTime, int iWinningID)
        {
            float baseTime = fTime;

            this.clickedButtonID = iWinningID;
            pSprite_SoundPlayer.QueuePlaySound(fTime, assetMap_PP.pSample_pickem); 
            pSprite_PickBackgroundAnim.QueueStopAnimation(fTime);
            pSprite_PickBackgroundAnim.GetAEComp().SetLayerDisabled(PeekaBooPixieHDEnums.LAYERS_PICKEM_BACKGROUND_PICK_YOUR_FREE_GAMES,true);
            
            int i;
            // y counts the unpicked windows, so they take iNotChosenPrizes in window order. If
            // window 2 is clicked, windows 0, 1 and 3 get entries 0, 1 and 2.
            int y=0;
            for (i = 0; i < pSprite_BobbingWindows.Length; i++)
            {
                pSprite_BobbingWindows[i].QueueStopAnimation(fTime);
                // All four texts are set now, but only the clicked window opens. The others show
                // their prize when PlayShowUnpicked opens them.
                if (i == this.clickedButtonID)
                {
                    pSprite_OpeningWindowsFonts[i].SetText(iPrizeToBeAwarded.ToString());
                    pSprite_BobbingWindows[i].QueueFadeFromCurrent(fTime, 0f, 0f);
                    pSprite_OpeningWindows[i].QueueFadeFromCurrent(fTime, 1f, 0f);
                    pSprite_OpeningWindows[i].QueueStartAnimation(fTime);
                    // The clicked window's opening shadow is hidden, and each unpicked bobbing
                    // window's shadow is shown. ResetGFX reverses both changes.
                    pSprite_OpeningWindows[i].GetAEComp().SetLayerDisabled(PeekaBooPixieHDEnums.LAYERS_PICKEM_OPENING_WINDOW_SHADOW,true);
                }
                else
                {
                    pSprite_OpeningWindowsFonts[i].SetText(iNotChosenPrizes[y].ToString());
                    y++;
                    pSprite_BobbingWindows[i].GetAEComp().SetLayerDisabled(PeekaBooPixieHDEnums.LAYERS_PICKEM_BOBBING_WINDOW_SHADOW,false);
                }
            }
            
            // The duration uses window 0's animation length, so the opening animations are assumed
            // to run equally long.
            fTime += pSprite_OpeningWindows[0].GetAEComp().GetAnimationDuration()+500;
            return bInstaSpinsEnabled ? 0f : fTime-baseTime;
        }

        public float PlayShowUnpicked(float fTime)
        {
            float baseTime = fTime;
            
            for (int i = 0; i < pSprite_BobbingWindows.Length; i++)
            {
                if (i == this.clickedButtonID)
                    continue;
                pSprite_BobbingWindows[i].QueueFadeFromCurrent(fTime, 0f, 0f);
                pSprite_OpeningWindows[i].QueueFadeFromCurrent(fTime, 1f, 0f);
                pSprite_OpeningWindows[i].QueueStartAnimation(fTime);
            }
            
            // Only the three unpicked windows open here. The returned duration adds 1000 to the
            // opening animation length.
            fTime += pSprite_OpeningWindows[0].GetAEComp().GetAnimationDuration()+1000;
            return bInstaSpinsEnabled ? 0f : fTime-baseTime;
        }

        public float PlayOutro(float fTime)
        {
            float baseTime = fTime;
            
            // The delegate runs immediately when the outro is scheduled, not at any queued time.
            delegateCalibrateFreeSpins();
            pSprite_SoundPlayer.QueueStopSound(fTime, assetMap_PP.pSample_wait1);
            pSprite_SoundPlayer.QueuePlaySound(fTime, assetMap_PP.pSample_swipe_up);
            pSprite_OutroAnim.QueueFadeFromCurrent(fTime, 1f, 0f);
            pSprite_OutroAnim.QueueStartAnimation(fTime);
            int i;
            // The windows and background fade out at a fixed offset after the outro starts. The
            // outro itself lasts as long as the swipe-up sample.
            float fFadeTime = 533.8672f;
            for (i = 0; i < pSprite_OpeningWindows.Length; i++)
            {
                pSprite_OpeningWindows[i].QueueStopAnimation(fTime+fFadeTime);
                pSprite_OpeningWindows[i].QueueFadeFromCurrent(fTime+fFadeTime, 0f, 0f);
            }
            pSprite_PickBackgroundAnim.QueueFadeFromCurrent(fTime+fFadeTime, 0f, 0f);
            fTime += assetMap_PP.pSample_swipe_up.GetSampleLength();
            pSprite_OutroAnim.QueueFadeFromCurrent(fTime, 0f, 0f);
            pSprite_OutroAnim.QueueStopAnimation(fTime);
            
            
            return bInstaSpinsEnabled ? 0f : fTime - baseTime;
        }
        
        public float PlayPayAndLeave(float fTime)
        {
            // Do nothing for now as the state will transition the game.    
            return 0f;
        }
        
        public void DeInit()
        {
            
        }

        /// <summary>
        /// Returns false for every ID.
        /// </summary>
        public bool ShouldPickAgain(int iWinningID)
        {
            return false;
        }
    }
}
