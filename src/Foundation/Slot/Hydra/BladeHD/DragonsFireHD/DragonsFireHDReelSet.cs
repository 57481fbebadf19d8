using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD;
using IL2CPP = Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
    /// <summary>
    /// Custom implementation of Hydra's reel set class for Dragons Fire.
    /// Handles the rendering of the Picture Pay dragons and reel frames.
    /// </summary>
    [IL2CPP.Il2CppSetOptionAttribute(IL2CPP.Option.NullChecks, false)]
    [IL2CPP.Il2CppSetOptionAttribute(IL2CPP.Option.ArrayBoundsChecks, false)]
    [IL2CPP.Il2CppSetOptionAttribute(IL2CPP.Option.DivideByZeroChecks, false)]
    public class DragonsFireHDReelSet : HydraReelSet
    {
        // -- Reference to the "DragonsFireHDAssetMap" instance.
        protected DragonsFireHDAssetMap assetMap_DragonsFire = null;

        // -- Reference to the main reel frame.
        protected PhantomPoint pPoint_ReelPlateMin = default(PhantomPoint);

        // -- Animation sprites for when displaying Picture Pays.
        protected PhantomSprite[] pSprite_PicturePays = null;           // Dragons themselves

        /// <summary>
        /// One flame effect per Picture Pay dragon, indexed by the same dragon id as
        /// pSprite_PicturePays, so both arrays must stay the same length.
        /// </summary>
        protected PhantomSprite[] pSprite_FlameParticles = null;        // Vertical flames along the edges of the Picture Pay dragon

        /// <summary>
        /// Indexed by the PAYLINE_MULTIPLIER_* constants, not by the multiplier value itself;
        /// ShowPicturePayDragon maps 2, 3, 5, 10 and 100 onto them.
        /// </summary>
        protected PhantomSprite[] pSprite_Multipliers = null;           // Multiplier icons given to players who won the fifth reel bonus

        /// <summary>
        /// Indexed by the PAYLINE_FRAME_* constants, which ShowPaylineFrame picks from the number
        /// of reels a win covers.
        /// </summary>
        protected PhantomSprite[] pSprite_PaylineFrames = null;         // Reel frame glow animations

        /// <summary>
        /// Created up front so Update, Draw and EndPicturePayTransition can run before any
        /// transition has started; StartPicturePayTransition replaces it.
        /// </summary>
        protected PhantomSprite pSprite_PicturePayTransition = new PhantomSprite();           // Animation to play when transitioning to the 5th reel expanded view

        // -- Clipping rectagle to use when masking the Picture Pay dragon.
        protected PhantomRect pRect_ScaledReelFrame = default(PhantomRect);

        // -- Number of symbols in the expanded 5th reel.
        protected const int iNumReelSymbols = 20;

        // -- Animation constants.
        protected const float fPicturePayDuration	= 4000.0f;
        /// <summary>
        /// Used both as the frame fade length and as the Picture Pay dragon fade-out lead, in
        /// milliseconds like every timestamp here.
        /// </summary>
        protected const float fFrameFadeInDuration	= 100.0f;
        protected const float fMultiplierFadeInDuration = 100.0f;

        // -- Local data.
        /// <summary> Keeps track of the active Picture Pay symbol. </summary>
        private int iPictureDragonId = -1;                      	

        /// <summary> Multiplier that the 5th reel has landed on for the Picture Pay. </summary>
        private int iFifthReelMultiplier = 1;                   		

        /// <summary> Whether the round has a Picture Pay. </summary>
        private bool bPicturePay = false;


        /// <summary>
        /// The asset map must already hold three dragon pictures, three flame systems,
        /// PAYLINE_MULTIPIER_COUNT multiplier comps and PAYLINE_FRAME_COUNT frame systems, because
        /// each loop below indexes it up to those counts.
        /// </summary>
        public DragonsFireHDReelSet(DragonsFireHDAssetMap assetMap, PhantomPoint reelPlateMin) : base(true)
        {
            assetMap_DragonsFire = assetMap;
            pPoint_ReelPlateMin = reelPlateMin;

            // Init reel masking rectangle.
            pRect_ScaledReelFrame = assetMap_DragonsFire.pCoords.GetRect(DragonsFireHDSlotEnums.COORDS_Coord_ReelFrame);

            // Init Picture Pay sprites.
            pSprite_PicturePays = new PhantomSprite[3];
            // Three matches PICTURE_TOTAL, and the index is the dragon id passed to
            // EnablePicturePay.
            for(int i = 0; i < 3; ++i)
            {
                pSprite_PicturePays[i] = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_DragonPictures[i], 0f);
            }

            pSprite_FlameParticles = new PhantomSprite[3];
            for(int i = 0; i < 3; ++i)
            {
                pSprite_FlameParticles[i] = new PhantomSprite();
                // Each sprite gets a clone, so fading or stopping one does not change the shared
                // particle system held by the asset map.
                pSprite_FlameParticles[i].CreateFromParticleSystem(assetMap_DragonsFire.pParticle_DragonFlames[i].Clone());
                pSprite_FlameParticles[i].SetFadeLevel(0f);
            }

            pSprite_Multipliers = new PhantomSprite[DragonsFireHDSlotEnums.PAYLINE_MULTIPIER_COUNT];
            for(int i = 0; i < DragonsFireHDSlotEnums.PAYLINE_MULTIPIER_COUNT; ++i)
            {
                pSprite_Multipliers[i] = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_PicturePay_Multipliers[i], 0f);
            }

            pSprite_PaylineFrames = new PhantomSprite[DragonsFireHDSlotEnums.PAYLINE_FRAME_COUNT];
            for(int i = 0; i < DragonsFireHDSlotEnums.PAYLINE_FRAME_COUNT; ++i)
            {
                pSprite_PaylineFrames[i] = new PhantomSprite();
                // Cloned for the same reason as the flames: every frame sprite animates and fades
                // on its own.
                pSprite_PaylineFrames[i].CreateFromParticleSystem(assetMap_DragonsFire.pParticle_Frames[i].Clone());
                pSprite_PaylineFrames[i].SetFadeLevel(0f);
            }         
        }

        #region Paylines.
        /// <summary>
        /// Unlike the base class, the first line's time on screen comes from ShowExtraAnimation, so
        /// a Picture Pay or a big line gets fPicturePayDuration instead of the plain cycle delay.
        /// </summary>
        public override void SetPaylinesToCycle(float delay)
        {
        	float fNow = PhantomUtil.PhantomGetTimeMS();

            bCyclePaylines = true;
            fPaylineCycleDelay = delay;
            iCurrentWinningLineIndex = 0;
            bShownAllWinningPaylines = false;
            float fDelay = fPaylineCycleDelay;

            // Draw the first winning payline.
            if(pCurrentWinningLines.Size() > 0)
            {
            	WinningLineInfo line = pCurrentWinningLines.At(iCurrentWinningLineIndex);

                // Show the symbol animations.
            	line.SetAllWinningSymbolsToAnimate();

                // Create the payline asset.
                if(paylineRenderer != null)
                {
                    paylineRenderer.Reset();
                    paylineRenderer.CreatePayline(line);
                }

                // Show the message text for the payline.
                SetMessageText(line.text, line.payboxColor);

                // Show any custon animations for the payline.
                fDelay = ShowExtraAnimation(line);

                // Initialize the timer to the duration of the extra Dragons Fire game animations.
                pSprite_PaylineCycleTimer.ClearActionsQueue();
                // The dummy action only serves as a timer: UpdatePaylineCycle moves on to the next
                // line once it finishes.
                pSprite_PaylineCycleTimer.QueueDummyAction(fNow, fDelay);
            }

           	// The index check skips the broadcast when there are no winning lines, because index 0
           	// would then be out of range.
           	if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
            {
            	// This line shows the current winning pay line index and winning lines for external listeners.
            	SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
            }
        }

        /// <summary>
        /// Runs once per frame and does nothing until the timer queued by the last line has
        /// finished.
        /// </summary>
        public override void UpdatePaylineCycle()
        {
        	float fNow = PhantomUtil.PhantomGetTimeMS();

            // If finished with current payline cycle, cycle to next payline.
            if(bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
            {
                // Stop symbol animations for the old line.
                WinningLineInfo currentLine;
                // The bounds check matters because the index keeps growing past the last line
                // after the cycle is over.
                if(pCurrentWinningLines.Size() > 0 && iCurrentWinningLineIndex != -1 && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
                {
                    currentLine = pCurrentWinningLines[iCurrentWinningLineIndex];
                    if(bStopSymbolAnimationsWhenCyclingPaylines)
                    {
                        currentLine.StopSymbolAnimations();
                    }
                }

                // Cycle to next winning payline index.
                iCurrentWinningLineIndex++;

                if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
                {
                	// This line shows the current winning pay line index and winning lines for external listeners.
                	SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
                }

                // If on last winning line index, end cycle.
                if(iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
                {
                    // Once set, the cycle stops moving, but bCyclePaylines stays true, so this
                    // block keeps running on later frames and only increments the index.
                    bShownAllWinningPaylines = true;
                }

                // If there are still more paylines to show, move to the next one.
                if(!bShownAllWinningPaylines)
                {
                    currentLine = pCurrentWinningLines[iCurrentWinningLineIndex];
                    currentLine.SetAllWinningSymbolsToAnimate();

                    // Create the payline asset.
                    if(paylineRenderer != null)
                    {
                        paylineRenderer.Reset();
                        paylineRenderer.CreatePayline(currentLine);
                    }

                    // Update the payline message text.
                    SetMessageText(currentLine.text, currentLine.payboxColor);

                    // Show game specific alternate animations.
                    float fDuration = ShowExtraAnimation(currentLine);

                    // Queue a dummy payline timer to update payline cycle after a given delay.
                    pSprite_PaylineCycleTimer.QueueDummyAction(fNow, fDuration);

                }
            }
        }

        public override void Update()
        {
            base.Update();

            if(paylineRenderer != null)
            {
                // Get the symbol scale factor so that the Picture Pay will snap to the current global scale.
                float fSymScale = (paylineRenderer as DragonsFireHDPaylineRenderer).GetSymbolScale();
                pSprite_PicturePayTransition.Update();

                // Offset the Picture Pays to land on the current global scale.
                // Reason for this is because all reel symbols are scaled by moving
                // them relative to the mid-point of the symbol. Picture Pay is tacked onto
                // the screen outside of the reel set and therefore the offset is required.
                PhantomPoint pPointMid = new PhantomPoint(0.5f, 0.5f);
                // Maps the centre point from the reel plate's frame to screen space at the current
                // symbol scale, so every overlay below shares one anchor.
                PhantomPoint pPointTranslate = PhantomUtil.InterpolatePointsGlobally(pPointMid, pPoint_ReelPlateMin, fSymScale);

                // Update Picture Pay dragons.
                for(int i = 0; i < 3; ++i)
                {
                    pSprite_PicturePays[i].SetScale(fSymScale);
                    pSprite_PicturePays[i].SetMidPosition(pPointTranslate);
                    pSprite_PicturePays[i].Update();
                }

                // Update the flame particle FX.
                for(int i = 0; i < 3; ++i)
                {
                    pSprite_FlameParticles[i].SetMidPosition(pPointTranslate);
                    pSprite_FlameParticles[i].SetScale(fSymScale);
                    pSprite_FlameParticles[i].Update();
                }

                // Update the Picture Pay multipliers.
                for(int i = 0; i < DragonsFireHDSlotEnums.PAYLINE_MULTIPIER_COUNT; ++i)
                {
                    pSprite_Multipliers[i].SetMidPosition(pPointTranslate);
                    pSprite_Multipliers[i].SetScale(fSymScale);
                    pSprite_Multipliers[i].Update();
                }

                // Update the reel frames.
                for(int i = 0; i < DragonsFireHDSlotEnums.PAYLINE_FRAME_COUNT; ++i)
                {
                    pSprite_PaylineFrames[i].SetMidPosition(pPointTranslate);
                    pSprite_PaylineFrames[i].SetScale(fSymScale);
                    pSprite_PaylineFrames[i].Update();
                }

                // Must run after the dragons have been scaled and moved above, because it reads
                // their current mid position and scale.
                UpdateReelFrameClipRect();
            }
        }

        /// <summary>
        /// Draw order sets layering: the transition goes at the bottom, then dragons, flames and
        /// multipliers, with frames on top.
        /// </summary>
        public override void RenderPaylineLayer()
        {
            base.RenderPaylineLayer();

            // Render transition between normal and widened reels. 
            DrawUtils.SetClipRect(GetClipRect());
            pSprite_PicturePayTransition.Draw();
            DrawUtils.UnSetClipRect();

            for(int i = 0; i < 3; ++i)
            {
                pSprite_PicturePays[i].Draw();
            }
                 
            for(int i = 0; i < 3; ++i)
            {
                // Set mask to clip flames to the expanded bounds of the 5th reel.
                DrawUtils.SetClipRect(pRect_ScaledReelFrame);
                pSprite_FlameParticles[i].Draw();
                DrawUtils.UnSetClipRect();
            }

            for(int i = 0; i < DragonsFireHDSlotEnums.PAYLINE_MULTIPIER_COUNT; ++i)
            {
                pSprite_Multipliers[i].Draw();
            }

            // Draw reel frames
            for(int i = 0; i < DragonsFireHDSlotEnums.PAYLINE_FRAME_COUNT; ++i)
            {
                pSprite_PaylineFrames[i].Draw();
            }
        }
        #endregion

        #region Bonus actions
        /// <summary>
        /// This only records state; nothing is shown until ShowExtraAnimation finds a full
        /// 20-symbol line. The dragon id must be 0 to 2 and indexes both dragon arrays.
        /// </summary>
        public void EnablePicturePay(int pictureDragonId, int multiplier)
        {
            bPicturePay = true;
            iPictureDragonId = pictureDragonId;
            iFifthReelMultiplier = multiplier;
        }

        /// <summary>
        /// Puts back the defaults set in the fields (multiplier 1, no dragon), then clears every
        /// overlay with no fade.
        /// </summary>
        public void ResetPicturePay()
        {
            iFifthReelMultiplier = 1;
            iPictureDragonId = -1;
            bPicturePay = false;
            EndPicturePayTransition();
            ClearExtraAnimation(false);
        }

        /// <summary>
        /// Returns the length of the transition so the caller can wait that long; the dragon id
        /// must be a valid index into ae_DragonTransitions.
        /// </summary>
        public float StartPicturePayTransition(int dragonId)
        {
            // Uses a clone so every transition starts from a fresh copy of the composition, and
            // starts it at full fade.
            pSprite_PicturePayTransition = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_DragonTransitions[dragonId].Clone(), 1.0f);
            pSprite_PicturePayTransition.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

            // Play the sample that plays when the 5th reel expands for a Picture Pay.
            assetMap_DragonsFire.pSample_ReelFive_Expanded.Play();   
            return assetMap_DragonsFire.ae_DragonTransitions[dragonId].GetAnimationDuration();
        }

        public void EndPicturePayTransition()
        {
            pSprite_PicturePayTransition.ClearActionsQueue();
            pSprite_PicturePayTransition.StopAnimation();
            pSprite_PicturePayTransition.SetFadeLevel(0);
        }
        #endregion

        #region Helpers.
        private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition anim, float fade = 0f)
        {
            PhantomSprite result = new PhantomSprite();
            PhantomPoint pPointTranslate = new PhantomPoint(0.5f, 0.5f);

            result.CreateFromAnimatingAEComposition(anim);
            result.SetMidPosition(pPointTranslate);
            result.SetScale(1f);
            result.SetFadeLevel(fade);

            return result;
        }

        /// <summary>
        /// The dragon only fades out and stops when there is more than one winning line, so it can
        /// hand over to the next line; with a single line it stays on screen until
        /// ClearExtraAnimation.
        /// </summary>
        private void ShowPicturePayDragon(float duration)
        {
            float fNow = PhantomUtil.PhantomGetTimeMS();

            if(iPictureDragonId != -1)
            {
                pSprite_PicturePays[iPictureDragonId].SetFadeLevel(1.0f);
                pSprite_PicturePays[iPictureDragonId].StartAnimation();

                pSprite_FlameParticles[iPictureDragonId].SetFadeLevel(1.0f);
                pSprite_FlameParticles[iPictureDragonId].StartAnimation();

                if(pCurrentWinningLines.Size() > 1)
                {
                    pSprite_PicturePays[iPictureDragonId].QueueStopAnimation(fNow + duration);
                    // The fade starts fFrameFadeInDuration early so it ends just as the line's
                    // time runs out, for example at 3900 ms of a 4000 ms Picture Pay.
                    pSprite_PicturePays[iPictureDragonId].QueueFade(fNow + duration - fFrameFadeInDuration, 0f,fFrameFadeInDuration);
                }
            }

            // Fade in the multiplier text.
            int iMultiplierIndex = -1;
            // Any multiplier not listed, including the default 1, leaves the index at -1, so no
            // badge is shown.
            switch(iFifthReelMultiplier)
            {
                case 2:
                iMultiplierIndex = DragonsFireHDSlotEnums.PAYLINE_MULTIPLIER_2X;
                break;

                case 3:
                iMultiplierIndex = DragonsFireHDSlotEnums.PAYLINE_MULTIPLIER_3X;
                break;

                case 5:
                iMultiplierIndex = DragonsFireHDSlotEnums.PAYLINE_MULTIPLIER_5X;
                break;

                case 10:
                iMultiplierIndex = DragonsFireHDSlotEnums.PAYLINE_MULTIPLIER_10X;
                break;

                case 100:
                iMultiplierIndex = DragonsFireHDSlotEnums.PAYLINE_MULTIPLIER_100X;
                break;
            }

            if(iMultiplierIndex != -1)
            {       
                pSprite_Multipliers[iMultiplierIndex].QueueFade(fNow, 1.0f, fMultiplierFadeInDuration);
                if(pCurrentWinningLines.Size() > 1)
                {
                    pSprite_Multipliers[iMultiplierIndex].QueueFade(fNow + duration - fMultiplierFadeInDuration, 0f, fMultiplierFadeInDuration);
                }          
            }
        }

        /// <summary>
        /// reelsCount is the number of reels the win covers; counts other than 3, 4 or 5 show no
        /// frame.
        /// </summary>
        private void ShowPaylineFrame(int reelsCount, float duration)
        {
            int iFrameIndex = -1;

            float fNow = PhantomUtil.PhantomGetTimeMS();

            switch(reelsCount)
            {
                case 3:
                iFrameIndex = DragonsFireHDSlotEnums.PAYLINE_FRAME_3REELS;
                break;
                
                case 4:
                iFrameIndex = DragonsFireHDSlotEnums.PAYLINE_FRAME_4REELS;
                break;
                
                case 5:
                // The sparkle frame is used only for a plain five-reel win: no Picture Pay, and no
                // SYMBOL_BONUS_A at reel index 4, row 1.
                if (!bPicturePay && this.GetSymbolImageIndex(4, 1) != DragonsFireHDSlotEnums.SYMBOL_BONUS_A)
                {
                    iFrameIndex = DragonsFireHDSlotEnums.PAYLINE_FRAME_5REELS_SPARKLE;
                }
                else
                {
                    iFrameIndex = DragonsFireHDSlotEnums.PAYLINE_FRAME_5REELS;
                } 
                break;
            }

            if(iFrameIndex != -1)
            {
                // Start the reel glow animation if it hasn't already.
                if(pSprite_PaylineFrames[iFrameIndex].GetFadeLevel() == 0.0f)
                {
                    pSprite_PaylineFrames[iFrameIndex].QueueFade(fNow, 1.0f, fFrameFadeInDuration);
                    pSprite_PaylineFrames[iFrameIndex].StartAnimation();
                }

                if(pCurrentWinningLines.Size() > 1)
                {
                    pSprite_PaylineFrames[iFrameIndex].QueueStopAnimation(fNow + duration);
                    pSprite_PaylineFrames[iFrameIndex].QueueFade(fNow + duration - fFrameFadeInDuration, 0.0f, fFrameFadeInDuration);
                }
            }
        }

        /// <summary>
        /// Starts from the base clip rect each frame, so the scaling below never builds up across
        /// frames.
        /// </summary>
        private void UpdateReelFrameClipRect()
        {
            pRect_ScaledReelFrame = GetClipRect();

            if(iPictureDragonId != -1)
            {
                PhantomPoint pPointMid = pSprite_PicturePays[iPictureDragonId].GetMidPosition();
                float fSymScale = pSprite_PicturePays[iPictureDragonId].GetScale();
                // The rect is scaled about the dragon's centre. For example, width 400 at scale
                // 0.5 becomes 200, and x becomes mid.x - 100.
                pRect_ScaledReelFrame.w = pRect_ScaledReelFrame.w * fSymScale;
                pRect_ScaledReelFrame.h = pRect_ScaledReelFrame.h * fSymScale;
                pRect_ScaledReelFrame.x = pPointMid.x - pRect_ScaledReelFrame.w / 2f;
                pRect_ScaledReelFrame.y = pPointMid.y - pRect_ScaledReelFrame.h / 2f;
            }
        }

        /// <summary>
        /// Returns how long the line stays up before the cycle moves on. It also starts any dragon,
        /// frame or multiplier effects for that line.
        /// </summary>
        private float ShowExtraAnimation(WinningLineInfo winningLine)
        {
            float fDuration = fPaylineCycleDelay;
            int symbolsCount = winningLine.GetSymbolsInPayline().Size();

            // Picture Pay.
            if(symbolsCount >= 12 && winningLine.winningLineType != WinningLineTypes.SCATTER)
            {
                // Twenty symbols fills all five reels of four rows, which is what iNumReelSymbols
                // stands for when a Picture Pay is active.
                if(bPicturePay && symbolsCount == iNumReelSymbols)
                {
                    fDuration = fPicturePayDuration;
                    ShowPicturePayDragon(fDuration);
                    ShowPaylineFrame(5, fDuration);
                }
                else
                {
                    if(symbolsCount >= 16)
                    {
                        fDuration = fPicturePayDuration;
                    }

                    // Turns symbols into reels covered. For example, 16 / 4 gives 4 reels and the
                    // 4-reel frame, and 13 / 4 also gives 3.
                    ShowPaylineFrame(symbolsCount / DragonsFireHDSlotEnums.ROW_COUNT, fDuration);
                }             
            }
            // Non-Picture Pay animations.
            else if(!bUseConstantPaylineCycleRate)
            {
                fDuration = winningLine.GetLongestAnimationInPayline();
            }

            // Until the scatter does a sparkle effect the payline cycle will be increased for it.
            else if(winningLine.winningLineType == WinningLineTypes.SCATTER && IsShowingExtraAnimationDuringPaylineCycle())
            {
                fDuration = fPicturePayDuration;
            }

            return fDuration;
        }

        /// <summary>
        /// Passing false snaps every overlay to hidden and stopped now. Passing true fades them
        /// over the fade durations first.
        /// </summary>
        private void ClearExtraAnimation(bool doFadeOut)
        {
            float fNow = PhantomUtil.PhantomGetTimeMS();
            float fFadeIn = doFadeOut ? fFrameFadeInDuration : 0f;
            float fMultiIn = doFadeOut ? fMultiplierFadeInDuration : 0f;

            // Pay frames
            for(int i = 0; i < 3; ++i)
            {
                pSprite_PicturePays[i].ClearActionsQueue();
                pSprite_PicturePays[i].QueueFade(fNow, 0f , fFadeIn);
                pSprite_PicturePays[i].QueueStopAnimation(fNow + fFadeIn);
            }

            for(int i = 0; i < 3; ++i)
            {
                pSprite_FlameParticles[i].ClearActionsQueue();
                pSprite_FlameParticles[i].QueueFade(fNow, 0f, fFadeIn);
                pSprite_FlameParticles[i].QueueStopAnimation(fNow + fFadeIn);
            }

            for(int i = 0; i < DragonsFireHDSlotEnums.PAYLINE_MULTIPIER_COUNT; ++i)
            {
                pSprite_Multipliers[i].ClearActionsQueue();
                pSprite_Multipliers[i].QueueFade(fNow, 0f, fMultiIn);
            }

            // Reel frames
            for(int i = 0; i < DragonsFireHDSlotEnums.PAYLINE_FRAME_COUNT; ++i)
            {
                pSprite_PaylineFrames[i].ClearActionsQueue();
                // The frames use the multiplier duration here; both are 100 ms, so the timing is
                // the same today.
                pSprite_PaylineFrames[i].QueueFade(fNow, 0f, fMultiIn);
                pSprite_PaylineFrames[i].QueueStopAnimation(fNow + fMultiIn);
            }
        }

        /// <summary>
        /// True if any non-scatter line covers 16 or more symbols, which is the same test
        /// ShowExtraAnimation uses to give a line the long duration.
        /// </summary>
        private bool IsShowingExtraAnimationDuringPaylineCycle()
        {
        	bool bResult = false;
            for(int i = 0; i < pCurrentWinningLines.Size(); i++)
            {
                WinningLineInfo line = pCurrentWinningLines.At(i);

                if(line.GetSymbolsInPayline().Size() >= 16 && line.winningLineType != WinningLineTypes.SCATTER)
                {
                    bResult = true;
                    break;
                }
            }

            return bResult;
        }
        #endregion
    }
}
