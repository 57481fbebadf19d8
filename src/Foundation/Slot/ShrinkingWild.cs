/*
 * Animates one wild symbol moving from its source reel cell to a target cell, with optional
 * transfer and landing sprites alongside it. The constructor places the sprites at the source
 * cell. Activate starts the move at once, InstantActivate fades the wild in already at the target,
 * and DelayedActivate sets a start time at which Update begins the move. Update must run each
 * frame: it advances every sprite and, once the wild sprite's queued actions finish, starts the
 * landing animation a single time. Draw renders only while active, and Deactivate puts the sprites
 * back at the source cell and clears the flags so the object can be reused.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot
{   
    public class ShrinkingWild
    {
        protected PhantomSprite pShrinkingWildSprite;
        protected PhantomSprite pTransferAnimationSprite;   // This is the animation that is played as the symbol gets transferred up
        protected PhantomSprite pLandingAnimationSprite;    // This is the animation that is played when the symbol lands

        protected SlotTypes m_eSlotType;

        protected bool bIsDelayed;
        protected bool bIsActive;
        protected bool bHasLanded;  // Used to track when the symbol has been transferred and to trigger the landing animation
        /// <summary>
        /// Extra milliseconds that DelayedActivate adds to the current time; it stays 0 unless
        /// SetDelayTime is called.
        /// </summary>
        protected float delayTime;
        /// <summary>
        /// Absolute time in milliseconds after which Update starts a delayed move.
        /// </summary>
        protected float startTime;
        /// <summary>
        /// iReel and iRow are the source cell, and iTargetReel and iTargetRow are where the wild
        /// ends up.
        /// </summary>
        protected int iReel;
        protected int iRow;
        protected int iTargetReel;
        protected int iTargetRow;

        protected bool bInstaSpinsEnabled;

        protected int wildAnim_startFrame;
        protected int wildAnim_endFrame;

        /// <summary>
        /// The main sprite must be non-null because it is positioned here without a check, while
        /// the transfer and landing sprites may be null.
        /// </summary>
        public ShrinkingWild(PhantomSprite pSpriteIn, PhantomSprite pTransferAnimIn, PhantomSprite pLandingAnimIn, SlotTypes slotTypeIn, int iReelIn, int iRowIn, int iTargetReelIn, int iTargetRowIn, int startFrameWildSymbolAnim, int endFrameWildSymbolAnim)
        {
            pShrinkingWildSprite = pSpriteIn;
            pTransferAnimationSprite = pTransferAnimIn;
            pLandingAnimationSprite = pLandingAnimIn;

            m_eSlotType = slotTypeIn;

            bIsDelayed = false;
            bIsActive = false;
            bHasLanded = false;
            iReel = iReelIn;
            iRow = iRowIn;
            iTargetReel = iTargetReelIn;
            iTargetRow = iTargetRowIn;
            delayTime = 0f;

            wildAnim_startFrame = startFrameWildSymbolAnim;
            wildAnim_endFrame = endFrameWildSymbolAnim;

            pShrinkingWildSprite.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType));
            if (pTransferAnimationSprite != null)
            {
                pTransferAnimationSprite.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType));
            }
        }

        public bool GetIsActive()
        {
            return bIsActive;
        }

        /// <summary>
        /// This is true while any queued action on the wild sprite is pending, so queued fades and
        /// tile animations count as well as moves.
        /// </summary>
        public bool GetIsMoving()
        {
            return (!pShrinkingWildSprite.ActionsComplete());
        }

        public bool GetIsDelayed()
        {
            return bIsDelayed;
        }

        public void SetBInstaSpinsEnabled(bool bSkipAnims)
        {
            bInstaSpinsEnabled = bSkipAnims;
        }

        /// <summary>
        /// The move is skipped: the wild appears directly at the target and fades from 0 to 1, and
        /// the transfer sprite is neither moved nor started.
        /// </summary>
        public void InstantActivate(float fFadeInDuration)
        {
            float timeNow = PhantomUtil.PhantomGetTimeMS();
            bIsActive = true;
            pShrinkingWildSprite.SetFadeLevel(0f);
            pShrinkingWildSprite.SetCurrentTile(0);
            pShrinkingWildSprite.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iTargetReel, iTargetRow, m_eSlotType));

            pShrinkingWildSprite.QueueFade(timeNow, 0f, 1f, fFadeInDuration);
        }

        public void Activate()
        {
            float timeNow = PhantomUtil.PhantomGetTimeMS();
            bIsActive = true;
            pShrinkingWildSprite.SetFadeLevel(1f);
            pShrinkingWildSprite.SetCurrentTile(0);

            // The transfer sprite gets the same start time, target and duration below, so both
            // sprites arrive together.
            pShrinkingWildSprite.QueueMove(timeNow, SlotUtilityFunctions.GetSymbolMidPosition(iTargetReel, iTargetRow, m_eSlotType), 450);

            if (pTransferAnimationSprite != null)
            {
                pTransferAnimationSprite.QueueStartAnimation(timeNow);
                pTransferAnimationSprite.QueueMove(timeNow, SlotUtilityFunctions.GetSymbolMidPosition(iTargetReel, iTargetRow, m_eSlotType), 450);
            }
        }

        public void QueueTilemapAnimationOnWildSymbol(float fTime, int startFrame, int endFrame, float fps)
        {
            // Clearing first drops any pending move or fade, so the tile animation runs on its
            // own.
            pShrinkingWildSprite.ClearActionsQueue();
            pShrinkingWildSprite.QueueTileMapAnimation(fTime, startFrame, endFrame, fps);
        }

        // This is used when we have some of the wilds pause before activating
        public void DelayedActivate()
        {
            // With delayTime 200 at time 10000, startTime becomes 10200. bIsActive stays false
            // until then, so Draw shows nothing during the wait.
            float timeNow = (PhantomUtil.PhantomGetTimeMS() + delayTime);
            bIsDelayed = true;
            startTime = timeNow;
        }

        public void Deactivate()
        {
            bIsActive = false;
            bIsDelayed = false;
            bHasLanded = false;
            // Only positions and flags are reset here; actions already queued on the sprites are
            // left as they are.
            pShrinkingWildSprite.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType));
            if (pTransferAnimationSprite != null)
            {
                pTransferAnimationSprite.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType));
            }
        }
        
        public void FadeOutTransferWilds(float TwDelay)
        {
            float timeNow = PhantomUtil.PhantomGetTimeMS();
            // The fade from full to zero lasts 50 and starts TwDelay after now; bIsActive is
            // unchanged, so the sprite keeps being drawn.
            pShrinkingWildSprite.QueueFade(timeNow+TwDelay, 1f, 0f, 50f);
        }
        
        public void SetDelayTime(float DelayInput)
        {
            delayTime = DelayInput;    
        }

        public void Draw()
        {
            if (bIsActive)
            {
                if (pShrinkingWildSprite != null)
                {
                    pShrinkingWildSprite.Draw();
                }
                if (pTransferAnimationSprite != null)
                {
                    pTransferAnimationSprite.Draw();
                }
                if (pLandingAnimationSprite != null)
                {
                    pLandingAnimationSprite.Draw();
                }
            }
        }

        public void Update()
        {
            if (pShrinkingWildSprite != null)
            {
                if (bIsDelayed)
                {
                    // The comparison is strict, so the move starts on the first frame after
                    // startTime.
                    if (PhantomUtil.PhantomGetTimeMS() > startTime)
                    {
                        bIsDelayed = false;
                        bIsActive = true;

                        float timeNow = PhantomUtil.PhantomGetTimeMS();

                        pShrinkingWildSprite.SetCurrentTile(0);

                        // The delayed path moves over 500, whereas Activate uses 450.
                        pShrinkingWildSprite.QueueMove(timeNow, SlotUtilityFunctions.GetSymbolMidPosition(iTargetReel, iTargetRow, m_eSlotType), 500f);
                        if (pTransferAnimationSprite != null)
                        {
                            pTransferAnimationSprite.QueueStartAnimation(timeNow);
                            pTransferAnimationSprite.QueueMove(timeNow, SlotUtilityFunctions.GetSymbolMidPosition(iTargetReel, iTargetRow, m_eSlotType), 500f);

                        }
                    }
                }
                // This runs whether or not the move is delayed, so queued fades and animations
                // keep advancing.
                pShrinkingWildSprite.Update();

            }

            if (pTransferAnimationSprite != null)
            {
                pTransferAnimationSprite.Update();
            }
            if (pLandingAnimationSprite != null)
            {
                if (bIsActive)
                {
                    // bHasLanded stops the landing animation from restarting every frame once the
                    // wild's actions are done; only Deactivate clears it.
                    if (!bHasLanded && pShrinkingWildSprite.ActionsComplete())
                    {
                        bHasLanded = true;
                        pLandingAnimationSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                    }
                }
                // The landing sprite follows the wild sprite's position on every frame, even while
                // inactive.
                pLandingAnimationSprite.SetMidPosition(pShrinkingWildSprite.GetMidPosition());
                pLandingAnimationSprite.Update();
            }
        }
    }
}
