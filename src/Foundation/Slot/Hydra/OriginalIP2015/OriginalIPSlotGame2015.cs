/*
 * Base for Hydra reel slot games that adds layered storyboard music, winning-line reordering, a
 * fixed celebration setup and encouragement text. After loading, HandleFinishedLoading queues a
 * timed dummy action on an invisible text sprite. UpdateGameOverlayLayer ticks that sprite each
 * frame and starts the ambient and storyboard loops once its actions finish, unless a spin or a
 * payout has already started or stopped them. The bStartedAmbStoryboardMusic flag is shared by
 * these paths, so the delayed start happens at most once. Payout events stop the music quickly and
 * restart it when payouts finish, except during free spins.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015
{
    public abstract class OriginalIPSlotGame2015 : HydraReelSlotGame
    {
        /// <summary>
        /// Fade-in length passed to StartAmbientAndStoryboardMusic when the delayed start fires in
        /// UpdateGameOverlayLayer.
        /// </summary>
        protected float fInitialAmbientFadeInTime = 1000;
        /// <summary>
        /// Delay added to the load time before the music starts. Any value of zero or below, such
        /// as the default -1, makes HandleFinishedLoading use the intro sample's length instead.
        /// </summary>
        protected float fIntroWaitTime = -1;
        /// <summary>
        /// Set once the music has been started, or started or stopped by a spin or payout, so
        /// UpdateGameOverlayLayer does not start it again; nothing here resets it.
        /// </summary>
        bool bStartedAmbStoryboardMusic = false;
        protected int idxTogglingDreamworld = -1;
        /// <summary>
        /// Looping layer under the storyboard music. It stays null unless
        /// GetAmbientStoryboardMusicSample is overridden to return a sample, and every use checks
        /// for null.
        /// </summary>
        protected PhantomSample m_pSampleAmbientStoryBoardMusic;
        /// <summary>
        /// Empty text sprite used only as a timer: when its queued dummy action completes, the
        /// first music may start.
        /// </summary>
        protected PhantomSprite pSprite_SoundFadeInAmbientController;
        protected OriginalIP2015AssetMap assetMap_OIPBase;
        /// <summary>
        /// Index generators for the built-in lines and for the game-supplied lines; the built-in
        /// one is created lazily on first use.
        /// </summary>
        RandomWithoutRepeat rwr_BaseEncouragementText;
        RandomWithoutRepeat rwr_GameEncouragementText;

        /// <summary>
        /// Game-specific encouragement lines. While this is null, GetEncouragementText always uses
        /// the built-in list.
        /// </summary>
        string[] string_GameEncouragementText;

        protected OriginalIPSlotGame2015()
        {
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // Needs a bundle under this exact key; the Dictionary indexer throws
            // KeyNotFoundException when it is absent.
            assetMap_OIPBase = new OriginalIP2015AssetMap(pLoadedBundles["OriginalIPBase.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // Runs after the base call, so the configured default bet per line replaces any value
            // the base set.
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
        }

        public override void AddSlotEventListeners()
        {
            base.AddSlotEventListeners();
            // RemoveSlotEventListeners drops exactly these two handlers, so the add and remove
            // lists must stay matched.
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
        }

        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Turns off line changing; it is set after the base call so it overrides whatever the
            // base set.
            bAllowLineChanging = false;
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            pSprite_SoundFadeInAmbientController = new PhantomSprite();
            // Created with empty text and the base font only so it can hold and run queued
            // actions.
            pSprite_SoundFadeInAmbientController.CreateFromText(string.Empty, assetMap_HydraBase.pFont_BaseText);

        }

        public override void InitPhantomSamples()
        {
            base.InitPhantomSamples();
            // Subclasses supply the ambient loop here; a null result leaves the field unset.
            PhantomSample pAmbSample = GetAmbientStoryboardMusicSample();
            if (pAmbSample != null)
                m_pSampleAmbientStoryBoardMusic = pAmbSample;
        }

        protected override void InitPaychartCoords()
        {
            base.InitPaychartCoords();
        }

        public override void InitPaycharts()
        {
            // Builds the paychart without calling the base implementation and limits its payglass
            // drawing to the reel plate area.
            m_pPaychartObject = new HydraPaychart();

            m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
        }

        protected override void InitSymbolPays()
        {
            base.InitSymbolPays();

            // Replaces the base table with one row per symbol, each holding five pay values that
            // start at zero.
            iSymbolPay = new int[MAX_SYMBOL_COUNT][];

            for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
            {
                iSymbolPay[i] = new int[5];
            }
        }

        protected override void InitCoords()
        {
            base.InitCoords();
        }

        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
            // Overwrites the first base-game rect, which the base call filled, with a rect at the
            // origin of size 1 by 1.
            pList_HydraBaseCoords[0] = new PhantomRect(0f, 0f, 1f, 1f);

        }
        
        protected override void InitCelebrationCoords()
        {
            base.InitCelebrationCoords();
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // Replaces any manager the base created with the OriginalIP celebrations, which take
            // the ShowAsCash setting.
            pSlotCelebrationManager = new OriginalIPSlotCelebrations2015(ShowAsCash);
            ((OriginalIPSlotCelebrations2015)pSlotCelebrationManager).SetThresholds(GetCelebrationThresholds());


            // Celebration indexes 4 through 9 get win-meter particles, but only when the in-game
            // dashboard is used. Indexes 6 through 9 also get main-area particles and a tile map
            // animation, so index 5 gets at most a win-meter effect while index 7 gets all three.
            for (int i = 4; i <= 9; i++)
            {
                if (CONFIG_UsingInGameDashboard)
                    pSlotCelebrationManager.AddWinMeterParticleSystem(assetMap_OIPBase.pParticle_WinMeterCelebrations[i], i);
                if (i >= 6)
                {
                    pSlotCelebrationManager.AddMainParticleSystem(assetMap_OIPBase.pParticle_MainAreaCelebrations[i], i);
                    ((OriginalIPSlotCelebrations2015)pSlotCelebrationManager).SetTileMapAnimations(i, assetMap_OIPBase.pAnimTilemap_CelebrationAnims[i]);
                }
            }

            ((OriginalIPSlotCelebrations2015)pSlotCelebrationManager).AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[5]);

            ((OriginalIPSlotCelebrations2015)pSlotCelebrationManager).AddCelebrationWinSamples(assetMap_OIPBase.pSample_CelebrationWins);
            pSlotCelebrationManager.SetSinScaleModifier(750f, 1f, 1.1f);

        }

        protected virtual float[] GetCelebrationThresholds()
        {
            // Ten thresholds indexed 0 to 9, rising from 0 to 100, with entries 0 and 1 both 0;
            // subclasses can override this to change them.
            float[] fThresholds = new float[10];

            for (int i = 0; i < 10; i++)
            {
                fThresholds[i] = 0f;
            }

            fThresholds[0] = 0f;
            fThresholds[1] = 0f;
            fThresholds[2] = 0.25f;
            fThresholds[3] = 1f;
            fThresholds[4] = 5f;
            fThresholds[5] = 10f;
            fThresholds[6] = 15f;
            fThresholds[7] = 35f;
            fThresholds[8] = 50f;
            fThresholds[9] = 100f;

            return fThresholds;
        }


        protected override void RenderGameLayers()
        {
            // Layers are called from the reel plate through symbols, paylines, dashboard text and
            // celebrations to the change-bet warning; moving a call changes what is drawn over
            // what.
            RenderReelPlateLayer();
            RenderGameLogoAndInfoBanners();
            RenderPreSymbolLayer();
            RenderSymbolsLayer();
            RenderSymbolOverlayLayer();
            RenderPaylineLayer();
            RenderPaylineOverlayLayer();
            RenderCreditAndBetInformation();
            RenderDashboardInformationText();
            RenderGameOverlay();
            RenderCelebrationWinMeters();
            RenderCelebrations();
            RenderCelebrationsOverlayLayer();
            RenderChangeBetWarningInterface();
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            // Draws the normal game layers after the base bonus-round drawing.
            RenderGameLayers();
        }

        public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            WinningLineInfo pWLITemp;
            int i;
            int j;
            HydraSymbol pHydraWinSymb;
            bool bFoundCelebWin = false;

            // Bubble sort on creditsWon, highest first. bSortDone records whether the last pass
            // swapped anything, and a pass with no swap ends the outer loop. Lines with equal
            // credits never swap, so they keep their order.
            bool bSortDone = true;

            //Sort 1 pay from highest to lowest
            //i.e. 3xLuckyClover, 2xLuckyClover
            for (i = 1; bSortDone && i < pList_Lines.Size(); i++)
            {
                bSortDone = false;

                for (j = 0; j < pList_Lines.Size() - 1; j++)
                {
                    if (pList_Lines[j + 1].creditsWon > pList_Lines[j].creditsWon)
                    {
                        pWLITemp = pList_Lines[j];
                        pList_Lines[j] = pList_Lines[j + 1];
                        pList_Lines[j + 1] = pWLITemp;

                        bSortDone = true;
                    }
                }
            }

            // Moves the highest-paying line whose winning symbol has a sound to the front, because
            // PlayWinningSymbolSound only looks at the first line.
            for (i = 0; i < pList_Lines.Size(); i++)
            {
                pHydraWinSymb = pList_Lines[i].GetWinningHydraSymbol();
                // Like in PlayWinningSymbolSound, lines without a winning symbol are skipped.
                if (pHydraWinSymb != null && pHydraWinSymb.GetWinningSymbolSound() != null)
                {
                    // PushFront shifts every entry up by one, so the old copy now sits at i + 1
                    // and is removed there. For example, [A, B, C] with i = 2 becomes [C, A, B,
                    // C], then [C, A, B].
                    pList_Lines.PushFront(pList_Lines[i]);
                    pList_Lines.RemoveAt(i + 1);
                    bFoundCelebWin = true;
                    break;
                }
            }

            // Only when no line's winning symbol has a sound does it fall back to the first line
            // whose paying wild has one.
            if (!bFoundCelebWin)
            {
                for (i = 0; i < pList_Lines.Size(); i++)
                {
                    pHydraWinSymb = pList_Lines[i].GetPayingWildSymbol();
                    if (pHydraWinSymb != null && pHydraWinSymb.GetWinningSymbolSound() != null)
                    {
                        pList_Lines.PushFront(pList_Lines[i]);
                        pList_Lines.RemoveAt(i + 1);
                        break;
                    }
                }
            }

            // Returns the same list instance, reordered in place.
            return pList_Lines;
        }

        public override void PlayWinningSymbolSound()
        {
            // Reel sets are checked in order. The first active set whose first winning line has a
            // symbol sound, or failing that a paying-wild sound, plays it and ends the loop, so at
            // most one sound plays per call. A set whose first line has neither lets the search go
            // on to the next set.
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    HydraSymbol pHydraWinSymb;
                    PhantomSample pWinSymbSound;
                    PhantomArrayList<WinningLineInfo> pList_Lines = pListReelSets[i].GetCurrentWinningLines();
                    if (pList_Lines.Size() > 0)
                    {
                        pHydraWinSymb = pList_Lines[0].GetWinningHydraSymbol();
                        if (pHydraWinSymb != null)
                        {
                            pWinSymbSound = pHydraWinSymb.GetWinningSymbolSound();
                            if (pWinSymbSound != null)
                            {
                                pWinSymbSound.Play();
                                break;
                            }
                        }
                        pHydraWinSymb = pList_Lines[0].GetPayingWildSymbol();
                        if (pHydraWinSymb != null)
                        {
                            pWinSymbSound = pHydraWinSymb.GetWinningSymbolSound();
                            if (pWinSymbSound != null)
                            {
                                pWinSymbSound.Play();
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null here, which skips every ambient step; games override it to supply the loop.
        /// </summary>
        public virtual PhantomSample GetAmbientStoryboardMusicSample()
        {
            return null;
        }

        public override void StartStoryboardMusic(float fFadeInTime)
        {
            // Does nothing during free spins, as StopStoryboardMusic also does.
            if (IsDoingFreeSpins)
                return;
            if (m_pSampleStoryBoardMusic != null)
            {
                // If the storyboard loop is already running, it fades from its current volume to
                // 100 while the ambient layer fades out; otherwise both loops are started.
                if (m_pSampleStoryBoardMusic.IsPlaying())
                {
                    m_pSampleStoryBoardMusic.SetFade(fFadeInTime, m_pSampleStoryBoardMusic.GetVolume(), 100);
                    FadeOutAmbientStoryBoardMusic(fFadeInTime);
                }
                else
                    StartAmbientAndStoryboardMusic(fFadeInTime);
            }
        }

        protected virtual void FadeOutAmbientStoryBoardMusic(float fFadeOutDuration)
        {
            if (m_pSampleAmbientStoryBoardMusic != null)
                m_pSampleAmbientStoryBoardMusic.SetFadeOut(fFadeOutDuration, 100, 2);
        }

        protected virtual void FadeOutStoryBoardMusic(float fFadeOutDuration)
        {
            if (m_pSampleStoryBoardMusic != null)
                m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutDuration, 100, 2);
        }

        public override void UpdateSpinningReelsState()
        {
            // Runs once all reels have stopped. It cleans up and announces the spin end, then
            // switches to showing payouts, clearing the old winning lines before the payout check.
            if (!AreAnyReelsSpinning())
            {
                PostSpinCleanup();
                SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());

                // With insta-spins on, the storyboard music keeps playing between spins.
                if (!bInstaSpinsEnabled)
                    StopStoryboardMusic(2000);
                m_eGameState = GameStates.SHOWING_PAYOUTS;
                ClearWinningLines();
                CheckPayoutStatus();
            }
        }

        public override void SetAllReelsToSpin()
        {
            base.SetAllReelsToSpin();
            // Spinning while the intro is still playing cuts the intro short and starts the music
            // at once; setting the flag cancels the pending start in UpdateGameOverlayLayer.
            if (m_pSampleIntro != null && m_pSampleIntro.IsPlaying())
            {
                m_pSampleIntro.SetFadeOut(250);
                StartStoryboardMusic(500);
                bStartedAmbStoryboardMusic = true;
            }
        }

        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            if (IsDoingFreeSpins)
                return;
            // Fades the storyboard layer out while fading the ambient layer back in, so the
            // ambient layer remains after the storyboard stops.
            if (m_pSampleStoryBoardMusic != null && m_pSampleStoryBoardMusic.IsPlaying(0))
                m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime, -1, 2);
            if (m_pSampleAmbientStoryBoardMusic != null)
                m_pSampleAmbientStoryBoardMusic.SetFadeIn(fFadeOutTime, 100, 2);
        }

        protected virtual void QueueAmbientAndStoryboardMusic(float fStartTime)
        {
            // Queues nothing when neither music sample exists.
            if (m_pSampleAmbientStoryBoardMusic != null || m_pSampleStoryBoardMusic != null)
                pSprite_SoundFadeInAmbientController.QueueDummyAction(fStartTime, 0);
        }

        protected virtual void StartAmbientAndStoryboardMusic(float fFadeInTime)
        {
            // The ambient loop fades in over fFadeInTime, while the storyboard loop starts without
            // a fade.
            if (m_pSampleAmbientStoryBoardMusic != null)
            {
                m_pSampleAmbientStoryBoardMusic.Loop();
                m_pSampleAmbientStoryBoardMusic.SetFadeIn(fFadeInTime, 100, 2);
            }
            if (m_pSampleStoryBoardMusic != null)
                m_pSampleStoryBoardMusic.Loop();
        }

        protected virtual void StopAmbientAndStoryboardMusic(float fFadeOutTime)
        {
            FadeOutAmbientStoryBoardMusic(fFadeOutTime);
            FadeOutStoryBoardMusic(fFadeOutTime);

            // Marks the music as handled, so a delayed start still pending from loading cannot
            // restart it during payouts.
            bStartedAmbStoryboardMusic = true;
        }

        public virtual void HandleStartPayouts(SlotEvent e)
        {
            // Cuts the music with a 50 fade when payouts begin; HandleFinishedPayout restarts it
            // with a 1000 fade.
            if (!IsDoingFreeSpins)
                StopAmbientAndStoryboardMusic(50);
        }

        protected void SetIntroWaitTime(float fNewWait)
        {
            fIntroWaitTime = fNewWait;
        }

        protected override void HandleFinishedLoading(SlotEvent e)
        {
            base.HandleFinishedLoading(e);
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            // The music waits for the intro, using fIntroWaitTime if it is positive and otherwise
            // the intro length. For example, loading at 10000 ms with an intro length of 4000 and
            // the default -1 wait gives a start time of 14000. Without an intro, the start time is
            // the load time itself.
            if (m_pSampleIntro != null)
                fStartTime += fIntroWaitTime > 0 ? fIntroWaitTime : m_pSampleIntro.GetSampleLength();
            QueueAmbientAndStoryboardMusic(fStartTime);
        }

        public virtual void HandleFinishedPayout(SlotEvent e)
        {
            if (!IsDoingFreeSpins)
                StartAmbientAndStoryboardMusic(1000);
        }

        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            // Ticks the timer sprite every frame. Once its queued action is done, the music
            // starts, but only if nothing has started or stopped it first.
            pSprite_SoundFadeInAmbientController.Update();
            if (!bStartedAmbStoryboardMusic && pSprite_SoundFadeInAmbientController.ActionsComplete())
            {
                bStartedAmbStoryboardMusic = true;
                StartAmbientAndStoryboardMusic(fInitialAmbientFadeInTime);
            }
        }

        public void SetGameEncouragementText(string[] string_NewText)
        {
            string_GameEncouragementText = string_NewText;
            // string_NewText must not be null, because its Length sizes the index generator.
            rwr_GameEncouragementText = new RandomWithoutRepeat(0, string_GameEncouragementText.Length);
        }

        public override string GetEncouragementText()
        {
            // Picks the built-in list or the game list with even odds, since Random.Range with int
            // arguments returns 0 or 1. The built-in list is used every time while no game list is
            // set.
            if (UnityEngine.Random.Range(0, 2) == 0 || string_GameEncouragementText == null)
            {
                if (rwr_BaseEncouragementText == null)
                    rwr_BaseEncouragementText = new RandomWithoutRepeat(0, 15);
                // During free spins the built-in branch falls through and returns an empty string.
                if (!IsDoingFreeSpins)
                {
                    switch (rwr_BaseEncouragementText.GetNextIndex())
                    {
                        case 0: return "Good luck!";
                        case 1: return "Happy Spinning!";
                        case 2: return "Win! Win! Win!";
                        case 3: return "Can you get a 5-pay this spin?";
                        case 4: return "You gotta spend big to win big!";
                        case 5: return "Spin to win!";
                        case 6: return "Feed me!";
                        case 7: return "Keep winning!";
                        case 8: return "Best of luck!";
                        case 9: return "Bonne chance!";
                        case 10: return "Luck!";
                        case 11: return "Cash is coming your way!";
                        case 12: return "Don't stop now!";
                        case 13: return "A bonus round cometh!";
                        case 14: return "Big wins are around the corner!";
                    }
                }
            }
            else
            {
                // Game lines are used in free spins as well, since this branch has no free-spin
                // check.
                return string_GameEncouragementText[rwr_GameEncouragementText.GetNextIndex()];
            }
            return string.Empty;
        }

        protected override void UpdateGameLayers()
        {
            base.UpdateGameLayers();
            // Also updates the celebrations overlay each frame, after the base layers.
            UpdateCelebrationsOverlayLayer();
        }


    }
}
