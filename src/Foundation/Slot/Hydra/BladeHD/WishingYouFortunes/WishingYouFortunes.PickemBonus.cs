namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.WishingYouFortunes
{
    using RENNOTIA.Foundation.Slot.Hydra.BladeHD.WishingYouFortunes;
    using System;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// WishingYouFortunesPickmMediaController.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class WishingYouFortunesPickmMediaController : IPickemBonusMediaController
    {
        private WishingYouFortunesAssetMap pAssetMap;
        private WishingYouFortunesMathModel pMathModel;

        /// <summary>
        /// Assigned by the owner; nothing in this class calls it.
        /// </summary>
        public Action SwitchToFreeSpins;

        /// <summary>
        /// The card and glow arrays are walked with a shared index, so the glow array must be at
        /// least as long as the card array.
        /// </summary>
        private PhantomSprite[] pSprites_PickCards;
        private PhantomSprite[] pSprites_PickGlows;
        private PhantomSprite[] pSprite_Title;
        private PhantomSprite pSprite_PickBG;
        private PhantomSprite pSprite_Transition;
        private int iNumberOfFreeSpins;
        private bool bBonusIsFadedIn;

        /// <summary>
        /// -1 means no card has been picked yet; Update and PlayOutro depend on this value.
        /// </summary>
        private int iWinningPickID = -1;

        /// <summary>
        /// This sprite is never drawn and only sequences sound playback over time.
        /// </summary>
        private PhantomSprite pSprite_SoundPlayer = new PhantomSprite();

        /// <summary>
        /// Initializes a new instance of the <see cref="WishingYouFortunesPickmMediaController" /> class.
        /// </summary>
        /// <param name="assetMap">Asset map.</param>
        public WishingYouFortunesPickmMediaController(WishingYouFortunesAssetMap assetMap, WishingYouFortunesMathModel mathModel)
        {
            pAssetMap = assetMap;
            pMathModel = mathModel;
            pSprite_PickBG = pAssetMap.pSprite_PickBG;
            pSprite_Title = pAssetMap.pSprites_BonusTitle;
            pSprites_PickCards = pAssetMap.pSprites_PickCards;
            pSprites_PickGlows = pAssetMap.pSprites_PickCardGlow;
        }

        /// <summary>
        /// Gets the number of free spins.
        /// </summary>
        /// <value>The number of free spins.</value>
        public int NumberOfFreeSpins { get { return iNumberOfFreeSpins; } }

        /// <summary>
        /// Gets the index of the winning pick.
        /// </summary>
        /// <value>The index of the winning pick.</value>
        public int WinningPickID { get { return iWinningPickID; } }

        /// <summary>
        /// Sets the transtion sprite.
        /// </summary>
        /// <value>The transtion sprite.</value>
        public PhantomSprite TranstionSprite { set { pSprite_Transition = value; } }

        /// <summary>
        /// Update the pickem graphics.
        /// </summary>
        public void Update()
        {
            int iLoop;
            float fSongTime = HydraTime.Time;

            float TIME_PICK_SELECTED_DISPLAY = 1000.0f;

            pSprite_SoundPlayer.Update();

            pSprite_PickBG.Update();
            for (iLoop = 0; iLoop < pSprite_Title.Length; iLoop++)
            {
                pSprite_Title[iLoop].Update();
            }

            for (iLoop = 0; iLoop < pSprites_PickCards.Length; iLoop++)
            {
                pSprites_PickCards[iLoop].Update();

                /// We want to start the little animation of the icons blinking when they are first faded in, but not after. So we have this.
                if (bBonusIsFadedIn && iLoop != iWinningPickID && iWinningPickID < 0)
                {
                    if (pSprites_PickGlows[iLoop].ActionsComplete())
                    {
                        // Each unpicked glow fades up over one second and back down over the next,
                        // and is re-queued only when both fades finish, so the blink repeats with
                        // a two-second period until a pick is made.
                        pSprites_PickGlows[iLoop].QueueFade(fSongTime, 0.0f, 1.0f, TIME_PICK_SELECTED_DISPLAY);
                        pSprites_PickGlows[iLoop].QueueFade(fSongTime + TIME_PICK_SELECTED_DISPLAY, 1.0f, 0.0f, TIME_PICK_SELECTED_DISPLAY);
                    }
                }

                pSprites_PickGlows[iLoop].Update();
            }
        }

        /// <summary>
        /// Draws the pickem graphics.
        /// </summary>
        public void Draw()
        {
            int iLoop;

            pSprite_PickBG.Draw();
            for (iLoop = 0; iLoop < pSprite_Title.Length; iLoop++)
            {
                pSprite_Title[iLoop].Draw();
            }

            for (iLoop = 0; iLoop < pSprites_PickCards.Length; iLoop++)
            {
                pSprites_PickCards[iLoop].Draw();
                pSprites_PickGlows[iLoop].Draw();
            }
        }

        /// <summary>
        /// Called when SlotBase.ReseaetGFX() is called.
        /// Resets the media pieces.
        /// </summary>
        public void ResetGFX()
        {
            iWinningPickID = -1;
            bBonusIsFadedIn = false;
        }

        /// <summary>
        /// Play the intro.
        /// </summary>
        /// <param name="fTime">F time.</param>
        /// <returns>How long is the intro.</returns>
        public float PlayIntro(float fTime)
        {
            float fTimeStart = fTime;
            float fTimeDuration = 500.0f;

            pSprite_Transition.QueueFade(fTime, pSprite_Transition.GetFadeLevel(), 1.0f, fTimeDuration);
            // The fade takes 500 ms but the returned length is 1000 ms, so the caller waits half a
            // second with the screen fully covered.
            fTime += 1000.0f;

            return fTime - fTimeStart;
        }

        /// <summary>
        /// Play the buttons activation transition.
        /// </summary>
        /// <param name="fTime">F time.</param>
        /// <returns>How long is the buttons activate.</returns>
        public float PlayActivateButtons(float fTime)
        {
            float fTimeStart = fTime;

            // A zero-length fade makes the background appear at once, hidden behind the transition
            // sprite that fades out below.
            pSprite_PickBG.QueueFade(fTime, pSprite_PickBG.GetFadeLevel(), 1.0f, 0.0f);

            pSprite_SoundPlayer.QueuePlaySound(fTime, pAssetMap.pSample_FortuneIntro);
            // The loop is queued to start exactly when the intro sample ends, so the two play back
            // to back.
            pSprite_SoundPlayer.QueuePlaySound(fTime + pAssetMap.pSample_FortuneIntro.GetSampleLength(), pAssetMap.pSample_FortuneIntroLoop, true);

            for (int iIndex = 0; iIndex < pSprite_Title.Length; iIndex++)
            {
                pSprite_Title[iIndex].QueueFade(fTime, pSprite_Title[iIndex].GetFadeLevel(), 1.0f, 0.0f);
            }

            for (int iIndex = 0; iIndex < pSprites_PickGlows.Length; iIndex++)
            {
                pSprites_PickGlows[iIndex].QueueFade(fTime, pSprites_PickGlows[iIndex].GetFadeLevel(), 1.0f, 0.0f);
                pSprites_PickCards[iIndex].QueueFade(fTime, pSprites_PickCards[iIndex].GetFadeLevel(), 1.0f, 0.0f);

                //This causes the little animation that blinks the pick glows to start on intro.
                pSprites_PickGlows[iIndex].StartAnimation();
            }

            // Uncovering the pick screen takes 500 ms, yet this method returns zero, so the caller
            // does not wait for it.
            pSprite_Transition.QueueFade(fTime, pSprite_Transition.GetFadeLevel(), 0.0f, 500.0f);

            bBonusIsFadedIn = true;

            return fTime - fTimeStart;
        }

        /// <summary>
        /// Play the visuals for when a pick item has been selected.
        /// </summary>
        /// <param name="fTime">F time.</param>
        /// <param name="iWinningID">The index of the winning pick.</param>
        /// <returns>How long is the transition in ms.</returns>
        public float PlayShowPicked(float fTime, int iWinningID)
        {
            float fTimeStart = fTime;
            float fTransitionFadeTime = 1000.0f;

            iWinningPickID = iWinningID;
            // The free-spin count is taken from the math model for the chosen index and read later
            // through NumberOfFreeSpins.
            iNumberOfFreeSpins = pMathModel.GetNumberOfInitialFreeSpins(iWinningID);

            // Clearing the queue drops a pending loop start, so the intro loop cannot begin after
            // the pick if the intro sample has not finished yet.
            pSprite_SoundPlayer.ClearActionsQueue();
            pSprite_SoundPlayer.QueueStopSound(fTime, pAssetMap.pSample_FortuneIntro);
            pSprite_SoundPlayer.QueueStopSound(fTime, pAssetMap.pSample_FortuneIntroLoop);
            pSprite_SoundPlayer.QueuePlaySound(fTime, pAssetMap.pSample_FreeSpinChoose);

            //Fade all the title letters out
            for (int iIndex = 0; iIndex < pSprite_Title.Length; iIndex++)
            {
                pSprite_Title[iIndex].QueueFade(fTime, pSprite_Title[iIndex].GetFadeLevel(), 0.0f, fTransitionFadeTime);
            }

            for (int iIndex = 0; iIndex < pSprites_PickGlows.Length; iIndex++)
            {
                //Fade out the cards that were not picked.
                if (iIndex != iWinningID)
                {
                    // Clearing drops the queued blink fades so the fade-out to zero is not
                    // overridden.
                    pSprites_PickGlows[iIndex].ClearActionsQueue();

                    pSprites_PickGlows[iIndex].QueueFade(fTime, pSprites_PickGlows[iIndex].GetFadeLevel(), 0.0f, fTransitionFadeTime);
                    pSprites_PickCards[iIndex].QueueFade(fTime, pSprites_PickCards[iIndex].GetFadeLevel(), 0.0f, fTransitionFadeTime);
                }
            }

            fTime += fTransitionFadeTime;

            return fTime - fTimeStart;
        }

        /// <summary>
        /// Plays the show unpicked.
        /// </summary>
        /// <returns>The show unpicked.</returns>
        /// <param name="fTime">F time.</param>
        public float PlayShowUnpicked(float fTime)
        {
            float fTimeStart = fTime;

            fTime += 500.0f;

            return fTime - fTimeStart;
        }

        /// <summary>
        /// Play the outro the the feature.
        /// </summary>
        /// <param name="fTime">F time.</param>
        /// <returns>How long is the transition in ms.</returns>
        public float PlayOutro(float fTime)
        {
            float fTimeStart = fTime;

            pSprite_Transition.ClearActionsQueue();
            pSprite_Transition.QueueFade(fTime, pSprite_Transition.GetFadeLevel(), 1.0f, 500.0f);

            fTime += 600.0f;

            pSprite_PickBG.QueueFade(fTime, pSprite_PickBG.GetFadeLevel(), 0.0f, 0.0f);

            //Hide the winning pick card.
            pSprites_PickCards[iWinningPickID].QueueFade(fTime, pSprites_PickCards[iWinningPickID].GetFadeLevel(), 0.0f, 0.0f);
            pSprites_PickGlows[iWinningPickID].QueueFade(fTime, pSprites_PickGlows[iWinningPickID].GetFadeLevel(), 0.0f, 0.0f);
            // The transition covers the screen at 500 ms, the pick screen is hidden underneath at
            // 600 ms, and the cover then lifts at 1600 ms over 250 ms.
            pSprite_Transition.QueueFade(fTime + 1000.0f, 1.0f, 0.0f, 250.0f);
            // The returned duration is only the 600 ms up to the hide, not the later uncovering of
            // the transition.
            return fTime - fTimeStart;
        }

        public float PlayPayAndLeave(float fTime)
        {
            float fTimeStart = fTime;

            return fTime - fTimeStart;
        }

        public void DeInit()
        {
        }

        public bool ShouldPickAgain(int iWinningID)
        {
            return false;
        }
    }
}
