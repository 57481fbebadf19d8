/*
 * Represents one wild symbol held at a reel and row across spins, with optional spins-left label
 * and counter sprites and an activation sound. The constructor fixes the display point. One of
 * SetTexture, SetTilemap or SetAnimatingTilemap has to create the main sprite before Activate,
 * Hide, Show, Update or Draw, because those use it without a null check. Activate queues fades,
 * animation and sound and sets the spin count. DecrementSpinsRemaining counts down and deactivates
 * when the count drops below zero, unless the wild is permanent. Hide and Show change visibility
 * and the active flag but keep the count.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Generic Sticky Wild Activator
    /// </summary>
    public class StickyWild
    {
        /// <summary>
        /// When true, DecrementSpinsRemaining and IncrementSpinsRemaining leave the count alone, so
        /// the wild stays until DeActivate is called directly.
        /// </summary>
        protected bool bIsPermanentSticky;

        protected bool bSampleLoops;
        protected bool bUsesAnimatingTilemap;

        /// <summary>
        /// Frame range and rate set by SetTilemap and used by Activate when the sprite is not an
        /// animating tile map.
        /// </summary>
        protected int startFrame;
        protected int endFrame;

        protected float frameRate;

        /// <summary>
        /// The sprite centre. It is computed in the constructor and can be replaced through
        /// SetMidPosition.
        /// </summary>
        protected PhantomPoint display_Point;

        protected PhantomSprite pSprite;
        protected PhantomSprite pSpinsLeft_Sprite;
        protected PhantomSprite pSpinsLeftCounter_Sprite;

        protected PhantomSample pSample;

        /// <summary>
        /// Flag for insta spinning.
        /// </summary>
        protected bool bSkipAnimations;

        protected SlotTypes eSlotType;

        /// <summary>
        /// Set by Activate, shown by the counter sprite, and cleared by DeActivate.
        /// </summary>
        protected int spinsRemaining;
        protected int reel;         // column of reel 
        protected int row;          // what row of active reel
        protected bool bIsActive;
        protected bool bIsHidden;
        protected bool bIsFullReel;

        /// <summary>
        /// Construct sticky wild with all starting values and position
        /// </summary>
        /// <param name="slotType"></param>
        /// <param name="reel"></param>
        /// <param name="row"></param>
        /// <param name="fullReelWild"></param>
        public StickyWild(
                          SlotTypes slotType,
                          int reel,
                          int row,
                          bool fullReelWild,
                          bool bIsPermaSticky
                          )
        {
            // All sprites and the sample start null. The label sprites stay optional, and every
            // use of them checks for null.
            pSprite = null;
            pSpinsLeft_Sprite = null;
            pSpinsLeftCounter_Sprite = null;

            pSample = null;

            eSlotType = slotType;
            spinsRemaining = 0;

            bIsFullReel = fullReelWild;
            bIsActive = false;
            bIsHidden = false;
            bIsPermanentSticky = bIsPermaSticky;

            bSampleLoops = false;
            bUsesAnimatingTilemap = false;

            this.reel = reel;
            this.row = row;

            // Computes the midpoint from the reel, row and slot type given.
            display_Point = SlotUtilityFunctions.GetSymbolMidPosition(reel, row, eSlotType);

            // For a full-reel wild on a four-row slot, the row argument is ignored: y is row 2's
            // midpoint plus half a symbol height.
            if (bIsFullReel && SlotUtilityFunctions.GetSlotRowCount(eSlotType) == 4)
            {
                display_Point = SlotUtilityFunctions.GetSymbolMidPosition(reel, 2, eSlotType);
                display_Point.y += SlotUtilityFunctions.GetSymbolHeight(eSlotType) / 2f;
            }

            bSkipAnimations = false;
        }

        /// <summary>
        /// Set whether or not the sticky wild will play animations to hide and reveal. Used for insta spinning.
        /// </summary>
        /// <param name="bInstaSpinning"></param>
        public void SetInstaSpinning(bool bInstaSpinning)
        {
            // Only the queued fades, moves, animations and sounds are skipped. The active, hidden
            // and count fields still change.
            bSkipAnimations = bInstaSpinning;
        }

        public bool IsActive() { return bIsActive; }
        public bool IsHidden() { return bIsHidden; }
        public int GetReel() { return reel; }
        public int GetRow() { return row; }

        /// <summary>
        /// Sets the state first, so the wild counts as active even when animations are skipped. The
        /// main sprite fades in over 250, and the labels fade in over 500 starting 500 later.
        /// </summary>
        public virtual void Activate(float fWhen, int activeSpinCount)
        {
            bIsActive = true;
            bIsHidden = false;
            spinsRemaining = activeSpinCount;

            if (!bSkipAnimations)
            {
                pSprite.QueueFade(fWhen, 0.0f, 1.0f, 250.0f);
                if (bUsesAnimatingTilemap)
                {
                    pSprite.QueueStartAnimation(fWhen);
                }
                else
                {
                    // Uses the frame range stored by SetTilemap. SetTexture does not set a range.
                    pSprite.QueueTileMapAnimation(fWhen, startFrame, endFrame, frameRate);
                }

                if (pSpinsLeft_Sprite != null)
                {
                    pSpinsLeft_Sprite.QueueFade(fWhen + 500.0f, 0.0f, 1.0f, 500.0f);
                }

                if (pSpinsLeftCounter_Sprite != null)
                {
                    pSpinsLeftCounter_Sprite.SetText(StringConverter.ToString(spinsRemaining));
                    pSpinsLeftCounter_Sprite.QueueFade(fWhen + 500.0f, 0.0f, 1.0f, 500.0f);
                }

                if (pSample != null)
                {
                    pSprite.QueuePlaySound(fWhen, pSample, bSampleLoops);
                }
            }
        }

        /// <summary>
        /// Same as the other Activate, but it also moves the sprite from pStartPos to the display
        /// point over fMovementDuration, starting with the fade. Unlike the other overload, it is
        /// not virtual.
        /// </summary>
        public void Activate(float fWhen, int activeSpinCount, PhantomPoint pStartPos, float fMovementDuration)
        {
            bIsActive = true;
            bIsHidden = false;
            spinsRemaining = activeSpinCount;

            if (!bSkipAnimations)
            {
                pSprite.QueueFade(fWhen, 0.0f, 1.0f, 250.0f);
                pSprite.QueueMove(fWhen, pStartPos, display_Point, fMovementDuration);

                if (bUsesAnimatingTilemap)
                {
                    pSprite.QueueStartAnimation(fWhen);
                }
                else
                {
                    pSprite.QueueTileMapAnimation(fWhen, startFrame, endFrame, frameRate);
                }

                if (pSpinsLeft_Sprite != null)
                {
                    pSpinsLeft_Sprite.QueueFade(fWhen + 500.0f, 0.0f, 1.0f, 500.0f);
                }

                if (pSpinsLeftCounter_Sprite != null)
                {
                    pSpinsLeftCounter_Sprite.SetText(StringConverter.ToString(spinsRemaining));
                    pSpinsLeftCounter_Sprite.QueueFade(fWhen + 500.0f, 0.0f, 1.0f, 500.0f);
                }

                if (pSample != null)
                {
                    pSprite.QueuePlaySound(fWhen, pSample, bSampleLoops);
                }
            }
        }

        /// <summary>
        /// Resets the count to 0 and clears both flags, then fades every sprite out over 500.
        /// </summary>
        public virtual void DeActivate(float fWhen)
        {
            spinsRemaining = 0;

            bIsActive = false;
            bIsHidden = false;

            if (!bSkipAnimations)
            {
                pSprite.QueueFade(fWhen, 1.0f, 0.0f, 500.0f);

                if (bUsesAnimatingTilemap)
                {
                    // The animation stops at fWhen + 500, when the 500 fade ends.
                    pSprite.QueueStopAnimation(fWhen + 500);
                }

                if (pSpinsLeft_Sprite != null)
                {
                    pSpinsLeft_Sprite.QueueFade(fWhen, 1.0f, 0.0f, 500.0f);
                }

                if (pSpinsLeftCounter_Sprite != null)
                {
                    pSpinsLeftCounter_Sprite.QueueFade(fWhen, 1.0f, 0.0f, 500.0f);
                }

                // Only a looping sample is faded out. A non-looping one is left alone.
                if (pSample != null && bSampleLoops)
                {
                    pSprite.QueueFadeOutSound(fWhen, 500.0f, pSample, false);
                }
            }
        }

        /// <summary>
        /// Worked example: after Activate with 2, decrements leave 1, then 0 on the counter, and
        /// the third decrement reaches -1, which deactivates the wild. A wild activated with N
        /// spins therefore lasts through N + 1 decrements.
        /// </summary>
        public virtual void DecrementSpinsRemaining()
        {
            if (!bIsPermanentSticky)
            {
                if (--spinsRemaining < 0)
                {
                    DeActivate(PhantomUtil.PhantomGetTimeMS());
                }
                else if (pSpinsLeftCounter_Sprite != null)
                {
                    pSpinsLeftCounter_Sprite.SetText(StringConverter.ToString(spinsRemaining));
                }
            }
        }

        /// <summary>
        /// Adds to the count whether or not the wild is active, and updates the counter text.
        /// </summary>
        public virtual void IncrementSpinsRemaining(int nAdditionalSpins)
        {
            if (!bIsPermanentSticky)
            {
                spinsRemaining += nAdditionalSpins;

                if (pSpinsLeftCounter_Sprite != null)
                {
                    pSpinsLeftCounter_Sprite.SetText(StringConverter.ToString(spinsRemaining));
                }
            }
        }

        /// <summary>
        /// Also marks the wild inactive, and takes each fade's start time from a fresh time read.
        /// </summary>
        public virtual void Hide()
        {
            bIsHidden = true;
            bIsActive = false;

            if (!bSkipAnimations)
            {
                pSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0.0f, 500.0f);

                if (pSpinsLeft_Sprite != null)
                {
                    pSpinsLeft_Sprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0.0f, 500.0f);
                }

                if (pSpinsLeftCounter_Sprite != null)
                {
                    pSpinsLeftCounter_Sprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0.0f, 500.0f);
                }
            }
        }

        /// <summary>
        /// Marks the wild active even if it was never activated. The spin count is not touched.
        /// </summary>
        public virtual void Show()
        {
            bIsHidden = false;
            bIsActive = true;

            if (!bSkipAnimations)
            {
                pSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 1.0f, 500.0f);

                if (pSpinsLeft_Sprite != null)
                {
                    pSpinsLeft_Sprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 1.0f, 500.0f);
                }

                if (pSpinsLeftCounter_Sprite != null)
                {
                    pSpinsLeftCounter_Sprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 1.0f, 500.0f);
                }
            }
        }

        /// <summary>
        /// The main sprite has to exist. The label sprites update only when they are set.
        /// </summary>
        public virtual void Update()
        {
            pSprite.Update();

            if (pSpinsLeft_Sprite != null)
            {
                pSpinsLeft_Sprite.Update();
            }
            if (pSpinsLeftCounter_Sprite != null)
            {
                pSpinsLeftCounter_Sprite.Update();
            }
        }

        public virtual void Draw()
        {
            pSprite.Draw();

            if (pSpinsLeft_Sprite != null)
            {
                pSpinsLeft_Sprite.Draw();
            }
            if (pSpinsLeftCounter_Sprite != null)
            {
                pSpinsLeftCounter_Sprite.Draw();
            }
        }

        /// <summary>
        /// A null texture leaves any existing label sprite in place. The new sprite starts fully
        /// faded out and appears on Activate.
        /// </summary>
        public void SetSpinsLeftCounterTexture(PhantomTexture pTexture, PhantomPoint point)
        {
            if (pTexture != null)
            {
                pSpinsLeft_Sprite = new PhantomSprite(pTexture);
                pSpinsLeft_Sprite.SetMidPosition(point);
                pSpinsLeft_Sprite.SetFadeLevel(0.0f);
            }
        }

        /// <summary>
        /// The text is taken from the current count when this is called. Activate rewrites it
        /// later.
        /// </summary>
        public void SetSpinsLeftCounterFont(PhantomFont pFont, PhantomPoint point)
        {
            if (pFont != null)
            {
                pSpinsLeftCounter_Sprite = new PhantomSprite(StringConverter.ToString(spinsRemaining), pFont);
                pSpinsLeftCounter_Sprite.SetMidPosition(point);
                pSpinsLeftCounter_Sprite.SetFadeLevel(0.0f);
            }
        }

        /// <summary>
        /// Returns true while any sprite still has queued actions, checking the main sprite first.
        /// </summary>
        public bool IsRevealing()
        {
            if (!pSprite.ActionsComplete())
            {
                return true;
            }
            else if (pSpinsLeft_Sprite != null && !pSpinsLeft_Sprite.ActionsComplete())
            {
                return true;
            }
            else if (pSpinsLeftCounter_Sprite != null && !pSpinsLeftCounter_Sprite.ActionsComplete())
            {
                return true;
            }

            return false;
        }

        public void SetTexture(PhantomTexture pTexture)
        {
            // Clears the animating flag, so Activate takes the tile map animation branch for this
            // sprite too.
            bUsesAnimatingTilemap = false;

            pSprite = new PhantomSprite(pTexture);
            pSprite.SetMidPosition(display_Point);
            pSprite.SetFadeLevel(0.0f);
        }

        /// <summary>
        /// Stores the frame range for Activate and shows the start frame. The sprite starts fully
        /// faded out, at the display point.
        /// </summary>
        public void SetTilemap(PhantomTileMap pTilemap, int startFrame, int endFrame, float fps)
        {
            bUsesAnimatingTilemap = false;

            this.startFrame = startFrame;
            this.endFrame = endFrame;
            this.frameRate = fps;

            pSprite = new PhantomSprite(pTilemap);
            pSprite.SetMidPosition(display_Point);
            pSprite.SetFadeLevel(0.0f);
            pSprite.SetCurrentTile(startFrame);
        }

        public void SetSample(PhantomSample pActivationSample, bool bLoop)
        {
            pSample = pActivationSample;
            bSampleLoops = bLoop;
        }

        /// <summary>
        /// Sets the animating flag, so Activate and DeActivate start and stop this animation
        /// instead of queuing a frame range.
        /// </summary>
        public void SetAnimatingTilemap(AnimatingTileMap pAnim)
        {
            bUsesAnimatingTilemap = true;

            pSprite = new PhantomSprite(pAnim);
            pSprite.SetMidPosition(display_Point);
            pSprite.SetFadeLevel(0.0f);
        }

        /// <summary>
        /// Moves only the main sprite. The label sprites keep their own positions.
        /// </summary>
        public void SetMidPosition(PhantomPoint position)
        {
            display_Point = position;

            if (pSprite != null)
            {
                pSprite.SetMidPosition(display_Point);
            }
        }

        public PhantomPoint GetMidPosition()
        {
            return display_Point;
        }

        /// <summary>
        /// Queries whether or not the actions are complete for this sprite
        /// </summary>
        /// <returns></returns>
        public bool ActionsComplete()
        {
            // An animating tile map sprite counts as complete when its action queue is empty.
            // Other sprites use ActionsComplete.
            if (bUsesAnimatingTilemap)
            {
                return pSprite.ActionsQueueEmpty();
            }

            return pSprite.ActionsComplete();
        }

        public int GetSpinsRemaining()
        {
            return spinsRemaining;
        }
    }
}   // namespace RENNOTIA.Foundation.Slot
