/*
 * Runs a five-reel, three-row, 25-payline slot on top of HydraReelSlotGame by overriding its
 * setup, spin, reel-landing, rendering and bonus hooks. Each spin resets the per-spin state and
 * draws a wild multiplier. The reels then stop one after another. Each landing may turn a symbol
 * into the 2x wild and counts how many leading reels keep a line of bonus or wild symbols alive;
 * when the first two already do, the third reel gets an anticipation. A count of three or more
 * queues a pick bonus whose triggering line is built here, and the bonus object runs with a
 * transition delegate that moves the reels and swaps the backgrounds. Timer sprites that are never
 * drawn carry delayed sounds and the wait before the bonus starts, so UpdateGame must keep
 * updating them, while a cheat window sets fields that steer the multiplier, reel stops and bonus
 * picks.
 */
using System.Collections.Generic;
using Phantom;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
    /// <summary>
    /// These IL2CPP options drop the runtime null, array-bounds and divide-by-zero checks for this
    /// class, so an out-of-range symbol, sample or reel index here is not reported by those checks.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LuckyMeerkatsSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Milliseconds for each infotext fade in or out; ShowInfotext and HideInfotext also return
        /// it so the infotext rotation knows how long a transition lasts.
        /// </summary>
        private const float fINFOTEXT_FADE_DURATION = 250f;

        /// <summary>
        /// Milliseconds used to fade out samples, and reused as the delay before the 2x multiplier
        /// sound and before the anticipation overlay is hidden.
        /// </summary>
        private const float fSAMPLE_FADEOUT_DURATION = 500f;

        /// <summary>
        /// Frame where the anticipation animation pauses: DoReelAnticipation plays from the comp's
        /// start frame up to it, and StopReelAnticipation plays from it to the comp's end frame.
        /// </summary>
        private const int iANTICIPATION_HOLD_FRAME = 23;

        /// <summary>
        /// Layer of the logo-disappear comp that InitPhantomSprites replaces with the money
        /// particle sprite.
        /// </summary>
        private const int iINFOTEXT_LOGO_INDEX = 0;

        /// <summary>
        /// Mid point of coordinate 3, the anchor for the full-screen sprites and the resting place
        /// of both backgrounds.
        /// </summary>
        private PhantomPoint _CENTER;

        private LuckyMeerkatsAssetMap _assetMap_LuckyMeerkats;

        private HydraSymbol[] _pSymbols_Main;

        private ReelsetMoverList _pReelsetMoverList;

        /// <summary>
        /// Never drawn; InitLuckyMeerkatsBonus queues a dummy action on it that lasts as long as
        /// the logo-disappear animation, and UpdateLuckyMeerkatsBonus holds the bonus until its
        /// actions complete.
        /// </summary>
        private PhantomSprite _pSprite_DummyTimer;

        /// <summary>
        /// Never drawn; it holds delayed sound actions such as the 2x multiplier sound, and
        /// EndPaylineCycling clears its queue so a pending sound does not play after cycling ends.
        /// </summary>
        private PhantomSprite _pSprite_SoundTimer;

        private PhantomSprite _pSprite_Background_BG;

        private PhantomSprite _pSprite_Background_Marquees;

        private PhantomSprite _pSprite_Background_Bonus;

        private PhantomSprite _pSprite_Anticipation;

        private PhantomSprite _pSprite_Infotext_Logo_Disappear;

        private PhantomSprite _pSprite_Infotext_Logo_Money;

        private PhantomSprite _pSprite_Infotext_AllWins2x;

        private HydraInfotext pInfoText_Base;

        /// <summary>
        /// Created by InitLuckyMeerkatsBonus when null and set back to null when the bonus
        /// finishes, so UpdateGame and RenderGameOverlay touch it only while a bonus exists.
        /// </summary>
        private LuckyMeerkatsBonus _pBonus_LuckyMeerkats;

        /// <summary>
        /// Holds whichever symbol sound HandleShowWinningLine played last so EndPaylineCycling can
        /// stop it; it starts as an empty sample so Stop has an object to act on before any win.
        /// </summary>
        private PhantomSample pSample_SymbolAnimation;

        /// <summary>
        /// The reel spin sound now playing, or null when none is.
        /// </summary>
        private PhantomSample pSample_ReelSpin;

        /// <summary>
        /// Supplies the indices into samples_ReelSpin for each paid spin.
        /// </summary>
        private RandomWithoutRepeat rworReelSpinSample;

        /// <summary>
        /// Per-spin flags, reset in ResetSpinBasedVariables, that let the wild, scatter and symbol
        /// 3 sounds each play at most once while winning lines cycle.
        /// </summary>
        private bool bHasWildAnimationSoundPlayed;

        private bool bHasScatterAnimationSoundPlayed;

        private bool bHasGreenMeerkatAnimationSoundPlayed;

        private const int _iCheatMeerkatPrizesWindow = 0;

        /// <summary>
        /// Pickem cheat picks stored as prize-button indices into _strings_MeerkatPrizeTypes;
        /// Cheat_AddPickToList caps the list at 20 entries and Cheat_ClearList empties it.
        /// </summary>
        public static List<int> CheatMeerkatPrizes = new List<int>();

        /// <summary>
        /// Passed to HydraTime.StartTimer and replaced with the ID that call returns.
        /// </summary>
        private int iInitBonusTimerID = -1;

        private int iCheatCratePickemButtonID;

        private int iCheatMotoClearButtonID;

        /// <summary>
        /// Labels for the seven pickem cheat buttons; Cheat_AddPickToList also uses a button's
        /// event ID as an index into this array.
        /// </summary>
        private string[] _strings_MeerkatPrizeTypes = new string[]
        {
                "Burrow",
                "Hammer Time",
                "How High",
                "Daring Dive",
                "Moto Madness",
                "Whale",
                "Splash"
        };

        public LuckyMeerkatsSlotGame()
        {
        }

        public override PhantomSample GetIntroMusic()
        {
            return _assetMap_LuckyMeerkats.sample_LM_GameIntro;
        }

        public override void SpinActiveReels()
        {
            base.SpinActiveReels();

            // The previous spin sound is faded out before a new one is chosen, so spin sounds do
            // not stack.
            StopReelSpinSample();

            // Free spins start no spin sound of their own.
            if (!IsDoingFreeSpins)
            {
                pSample_ReelSpin = _assetMap_LuckyMeerkats.samples_ReelSpin[rworReelSpinSample.GetNextIndex()];
                pSample_ReelSpin.Play();
            }

            // When this spin carries a wild multiplier above 1, the All Wins 2x banner comes up as
            // the reels start; the last reel's landing reverses it.
            if (iWildMultiplier > 1)
            {
                ShowAllWins2x();
            }
        }

        private void StopReelSpinSample()
        {
            // Nulling the field after the fade makes a second call a no-op, which matters because
            // spin start, the last reel landing and anticipation all call this.
            if (pSample_ReelSpin != null)
            {
                pSample_ReelSpin.SetFadeOut(fSAMPLE_FADEOUT_DURATION);
                pSample_ReelSpin = null;
            }
        }

        public override void InitPreAssetVariables()
        {
            // Runs before assets load: sets 25 paylines, all of them bet, at the default bet per
            // line, and creates the two timer sprites and the placeholder symbol sample that later
            // code calls directly.
            base.InitPreAssetVariables();

            m_iNumberOfPaylines = 25;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

            _pSprite_DummyTimer = new PhantomSprite();
            _pSprite_SoundTimer = new PhantomSprite();

            pSample_SymbolAnimation = new PhantomSample();
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Depends on _assetMap_LuckyMeerkats, set in InitAssetBundles, for the number of spin
            // sounds; the reelset mover list is told whether insta spins are on.
            rworReelSpinSample = new RandomWithoutRepeat(0, _assetMap_LuckyMeerkats.samples_ReelSpin.Length);
            _pReelsetMoverList = new ReelsetMoverList(bInstaSpinsEnabled);
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The game's bundle must be in pLoadedBundles under this key, or the dictionary lookup
            // throws KeyNotFoundException.
            _assetMap_LuckyMeerkats = new LuckyMeerkatsAssetMap(pLoadedBundles["LuckyMeerkats.unity3d"], stageWidth, stageHeight);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            // The base model is replaced with this game's model, which gets the asset map's math
            // loader before InitMathVars runs.
            mathModel = new LuckyMeerkatsMathModel();
            (mathModel as HydraPhantomMathModel).SetMathLoader(_assetMap_LuckyMeerkats.ml_LuckyMeerkats);
            mathModel.InitMathVars();
        }

        public override bool CollectablesEnabled()
        {
            // Collectables are on exactly when insta spins are off.
            return (!bInstaSpinsEnabled) ? true : false;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            collectableInfo.SetReelSetInfo(0, 15, -1);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("LuckyMeerkats");
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();

            // The payglass is drawn in coordinate rect 6 and the open sound is cleared; the
            // paychart handlers below each play the shared button click.
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_LuckyMeerkats.Coords.GetRect(6));
            m_pPaychartObject.SetPaychartOpenSound(null);
        }

        public override void HandleShowPaycharts(SlotEvent e)
        {
            // Each paychart handler here plays the button click and does not call the base
            // handler.
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();

            LuckyMeerkatsCelebration luckyMeerkatsCelebration = new LuckyMeerkatsCelebration(ShowAsCash, _assetMap_LuckyMeerkats);
            luckyMeerkatsCelebration.SetCounterLoopAndStinger(_assetMap_LuckyMeerkats.sample_lmngs_bangup_loop, _assetMap_LuckyMeerkats.sample_lmngs_bangup_stinger);

            luckyMeerkatsCelebration.SetUsesCounterloop(true);
            luckyMeerkatsCelebration.SetThreshold(0, 0f);
            luckyMeerkatsCelebration.SetThreshold(1, 25f);
            pSlotCelebrationManager = luckyMeerkatsCelebration;
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            _CENTER = _assetMap_LuckyMeerkats.Coords.GetMidPoint(3);

            _pSprite_Background_Marquees = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LuckyMeerkats.pAEComp_Marquees, this._CENTER, 1f);
            _pSprite_Background_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LuckyMeerkats.pAEComp_BG_Background, this._CENTER, 1f);
            // The bonus background and the anticipation overlay start at fade level 0, hidden
            // until BonusScreenTransition or DoReelAnticipation raises them; the marquees and base
            // background start visible.
            _pSprite_Background_Bonus = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LuckyMeerkats.pAEComp_Bonus_Background, this._CENTER, 0f);
            _pSprite_Anticipation = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LuckyMeerkats.pAEComp_Anticipation.Clone(), this._CENTER, 0f);

            _pSprite_Infotext_Logo_Money = PhantomSpriteFactory.CreateParticleSprite(_assetMap_LuckyMeerkats.pParticle_InfoText, this._CENTER, 1f, true, true);
            _pSprite_Infotext_Logo_Disappear = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LuckyMeerkats.pAEComp_InfoText_Logo_Disappear, _CENTER, 0f);

            // The money particle sprite goes into the logo-disappear comp's layer and is set to
            // animate with it, so starting that comp in InitLuckyMeerkatsBonus drives both.
            _pSprite_Infotext_Logo_Disappear.GetAEComp().ReplaceLayerWithPhantomSprite(iINFOTEXT_LOGO_INDEX, _pSprite_Infotext_Logo_Money, false);
            _pSprite_Infotext_Logo_Disappear.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            _pSprite_Infotext_AllWins2x = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LuckyMeerkats.pAEComp_InfoText_AllWins2x, this._CENTER, 0f);
        }

        public override void InitInfotexts()
        {
            base.InitInfotexts();

            pInfoText_Base = new HydraInfotext(0, 3);
            // The infotexts advance when a SPIN_ENDED event arrives.
            pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);

            // Entry 0 is the animated logo, and InitLuckyMeerkatsBonus checks for index 0 to
            // decide whether to play the logo-disappear animation; entries 1 to 3 are static
            // textures at their own coordinate mid points.
            pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LuckyMeerkats.pAEComp_InfoText_Logo, _CENTER, 0f), ShowInfotext, HideInfotext);

            pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(PhantomSpriteFactory.CreateTextureSprite(_assetMap_LuckyMeerkats.pTextures_InfoText[0], _assetMap_LuckyMeerkats.Coords.GetMidPoint(87), 0f), ShowInfotext, HideInfotext);
            pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(PhantomSpriteFactory.CreateTextureSprite(_assetMap_LuckyMeerkats.pTextures_InfoText[1], _assetMap_LuckyMeerkats.Coords.GetMidPoint(86), 0f), ShowInfotext, HideInfotext);
            pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(PhantomSpriteFactory.CreateTextureSprite(_assetMap_LuckyMeerkats.pTextures_InfoText[2], _assetMap_LuckyMeerkats.Coords.GetMidPoint(88), 0f), ShowInfotext, HideInfotext);

            pInfoText_Base.SetEnabled(true);
        }

        private float ShowInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
        {
            // Clearing the queue first drops any transition still pending on the sprite; animated
            // comps restart at fStartTime, and the fade runs from 0 to 1.
            pSprite.ClearActionsQueue();

            if (pSprite.GetAEComp() != null)
            {
                pSprite.QueueStartAnimation(fStartTime);
            }

            pSprite.QueueFade(fStartTime, 0, 1, fINFOTEXT_FADE_DURATION);

            return fINFOTEXT_FADE_DURATION;
        }

        private float HideInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
        {
            // Mirror of ShowInfotext without restarting an animation: the sprite fades from 1 to 0
            // starting at fStartTime.
            pSprite.ClearActionsQueue();
            pSprite.QueueFade(fStartTime, 1, 0, fINFOTEXT_FADE_DURATION);

            return fINFOTEXT_FADE_DURATION;
        }

        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            // The infotext listens for SPIN_ENDED itself, so its listeners are removed along with
            // the game's.
            pInfoText_Base.RemoveSlotEventListeners();
        }

        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();

            int i;

            HydraSymbol hydraSymbol = null;
            PhantomRect rectSymbol = _assetMap_LuckyMeerkats.Coords.GetNewRect(18);
            // Builds 11 symbols, indices 0 to 10, each with its animation comp clipped to
            // coordinate rect 18 and pays taken from the math model.
            _pSymbols_Main = new HydraSymbol[11];

            for (i = 0; i < 11; i++)
            {
                // Every symbol is given the same rect object, so all symbol cells share one size.
                _assetMap_LuckyMeerkats.pAEComp_SymbolAnim[i].CreateRelativeClipRect(rectSymbol);
                hydraSymbol = new HydraSymbol(i, null, rectSymbol.w, rectSymbol.h);
                hydraSymbol.SetAECompAsSymbolAnimation(_assetMap_LuckyMeerkats.pAEComp_SymbolAnim[i]);
                hydraSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));

                _pSymbols_Main[i] = hydraSymbol;
            }

            // Symbol 10 is flagged as bonus and explicitly not scatter; the landing check and the
            // bonus-line search treat 10, 0 and 1 as the symbols that count toward the bonus.
            _pSymbols_Main[10].SetIsBonusSymbol(true);
            _pSymbols_Main[10].SetIsScatterSymbol(false);
            _pSymbols_Main[9].SetIsScatterSymbol(true);

            // Symbols 0 and 1 both act as wild. Symbol 1 also carries a 2x payline and wild-only
            // multiplier, and HandleReelLandedEvent turns a landed cell into type 1 when the
            // spin's wild multiplier is above 1.
            _pSymbols_Main[0].SetWildBehavior(true, true);
            _pSymbols_Main[1].SetWildBehavior(true, true);
            _pSymbols_Main[1].SetPaylineMultiplierBehavior(2, false);
            _pSymbols_Main[1].SetWildOnlyMultiplierBehavior(2, false);
            _pSymbols_Main[1].SetUsesMultiplierWithMaxPay(false);
        }

        protected override void InitPaylineConfigData()
        {
            // The payline shapes and colours come from a text asset in the game's bundle.
            pPaylineConfigData = new PaylineConfigData(_assetMap_LuckyMeerkats.GetTextAssetData("PaylineConfiguration_25_Lines_5x3_LuckyMeerkats"));
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();
            // Only reel set 0 is built, using the math model's reel probabilities for set 0.
            InitReelSet(0, m_iBetPerLine, _pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as LuckyMeerkatsMathModel).GetReelProbsForSet(0));
        }

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            HydraReelSet pReelSet = new HydraReelSet(ShowAsCash);
            // Landings are routed to HandleReelLandedEvent, which drives the reel-by-reel stopping
            // and the bonus count.
            pReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent));
            pReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
            pReelSet.SetReelSetID(iSetID);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            // Each set gets 5 reels of 3 rows, placed in the rects from GetRectForReel.
            for (int i = 0; i < 5; i++)
            {
                HydraSlotReel pSlotReel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel(i), true);
                pSlotReel.SetUseDirectSymbolSizeOption(false);
                pReelSet.Add(pSlotReel);
            }

            pReelSet.SetUseConstantPaylineCycleRate(false);
            pReelSet.AttachPaylineRenderer(GetPaylineRenderer());
            // Only set 0 is active, visible and broadcasting line info; BonusScreenTransition
            // later toggles its active flag around the bonus.
            pReelSet.SetIsActive(iSetID == 0);
            pReelSet.SetIsVisible(iSetID == 0);
            pReelSet.SetDoBroadcastLineInfo(iSetID == 0);
            pReelSet.SetMathModel(mathModel as HydraPhantomMathModel);

            pReelSet.Init();
            pListReelSets.Add(pReelSet);
        }

        private HydraPaylineRenderer GetPaylineRenderer()
        {
            HydraPaylineRendererHD pRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            pRenderer.SetPaylineThickness(4);
            return pRenderer;
        }

        private PhantomRect GetRectForReel(int iReelID)
        {
            PhantomRect rectReel;

            // Reels 0 to 4 map to coordinate rects 8 to 12, the same base rects
            // BonusScreenTransition moves the reels from; any other ID gets a 1 by 1 rect at the
            // origin.
            switch (iReelID)
            {
                case 0:
                    {
                        rectReel = _assetMap_LuckyMeerkats.Coords.GetRect(8);
                        break;
                    }
                case 1:
                    {
                        rectReel = _assetMap_LuckyMeerkats.Coords.GetRect(9);
                        break;
                    }
                case 2:
                    {
                        rectReel = _assetMap_LuckyMeerkats.Coords.GetRect(10);
                        break;
                    }
                case 3:
                    {
                        rectReel = _assetMap_LuckyMeerkats.Coords.GetRect(11);
                        break;
                    }
                case 4:
                    {
                        rectReel = _assetMap_LuckyMeerkats.Coords.GetRect(12);
                        break;
                    }
                default:
                    return new PhantomRect(0, 0, 1, 1);
            }

            return rectReel;
        }

        protected override void HandleShowWinningLine(SlotEvent e)
        {
            int i;

            SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
            WinningLineInfo pWinningLine = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);

            // Only the first winningSymbolCount positions of the shown line are checked, which is
            // the run that actually won.
            for (i = 0; i < pWinningLine.winningSymbolCount; i++)
            {
                int iSymbolType = pWinningLine.GetSymbolsInPayline().At(i).GetIndex();

                // The first wild, 0 or 1, seen this spin plays the wild sound; if it is the 2x
                // wild, the multiplier sound is queued on the sound timer 500 ms later so the two
                // do not start together.
                if(!bHasWildAnimationSoundPlayed)
                {
                    if(iSymbolType == 0 || iSymbolType == 1)
                    {
                        bHasWildAnimationSoundPlayed = true;

                        pSample_SymbolAnimation = _assetMap_LuckyMeerkats.sample_LogoWildREV2;
                        pSample_SymbolAnimation.Play();

                        if(iSymbolType == 1)
                        {
                            _pSprite_SoundTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + fSAMPLE_FADEOUT_DURATION, _assetMap_LuckyMeerkats.sample_TwoXMultiplier);
                        }

                        // The continue skips the scatter and symbol 3 checks for this position;
                        // once the wild flag is set, later wilds fall through to them but match
                        // neither.
                        continue;
                    }
                }
                
                // The else-if lets one position trigger at most one of these two sounds. Example:
                // a line whose first winning symbols are 9 then 3 plays the scatter sound at i 0
                // and the high-pay sound at i 1.
                if(!bHasScatterAnimationSoundPlayed && iSymbolType == 9)
                {
                    bHasScatterAnimationSoundPlayed = true;

                    pSample_SymbolAnimation = _assetMap_LuckyMeerkats.sample_ScatterAnim;
                    pSample_SymbolAnimation.Play();
                }
                else if(!bHasGreenMeerkatAnimationSoundPlayed && iSymbolType == 3)
                {
                    bHasGreenMeerkatAnimationSoundPlayed = true;

                    pSample_SymbolAnimation = _assetMap_LuckyMeerkats.sample_HighPayAnim;
                    pSample_SymbolAnimation.Play();
                }
            }
        }

        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();

            // Stops the last symbol sound and the 2x sample, and drops any 2x sound still queued
            // on the sound timer.
            _pSprite_SoundTimer.ClearActionsQueue();
            _assetMap_LuckyMeerkats.sample_TwoXMultiplier.Stop();
            pSample_SymbolAnimation.Stop();
        }

        private void BonusScreenTransition(float fTime, float fDuration, bool bToBonus)
        {
            // Moves reel set 0 between its base rects 8 to 12 and bonus rects 13 to 17 with a
            // ReelsetMover that UpdateGame advances, and swaps the backgrounds; entering is
            // animated over fDuration, leaving is instant. LuckyMeerkatsBonus receives this method
            // as a delegate, and TransitionOutOfBonus calls the leaving direction.
            HydraReelSet pReelSet = GetReelSet(0);
            List<PhantomRect> listRectsBase = new List<PhantomRect>();
            List<PhantomRect> listRectsBonus = new List<PhantomRect>();

            int[] aryBaseRectIndices = { 8, 9, 10, 11, 12 };
            int[] aryBonusRectIndices = { 13, 14, 15, 16, 17 };

            for (int i = 0; i < 5; i++)
            {
                PhantomRect rectBase = _assetMap_LuckyMeerkats.Coords.GetRect(aryBaseRectIndices[i]);
                PhantomRect rectBonus = _assetMap_LuckyMeerkats.Coords.GetRect(aryBonusRectIndices[i]);

                listRectsBase.Add(rectBase);
                listRectsBonus.Add(rectBonus);
            }

            if(bToBonus)
            {
                ReelsetMover rsmBonus;

                rsmBonus = new ReelsetMover(pReelSet, listRectsBase, listRectsBonus);
                _pReelsetMoverList.AddMover(rsmBonus);
                rsmBonus.Start(fTime, fDuration);

                PhantomPoint centerBonus = _assetMap_LuckyMeerkats.Coords.GetMidPoint(1);
                PhantomPoint offscreenBonus = _assetMap_LuckyMeerkats.Coords.GetMidPoint(2);

                // The zero-length fade shows the bonus background at once. It then slides from
                // coordinate 1's mid point to the center while the base background slides from the
                // center to coordinate 2's mid point, and the base background is hidden only when
                // that move ends at fTime + fDuration.
                _pSprite_Background_Bonus.QueueFade(fTime, 0, 1, 0f);
                _pSprite_Background_Bonus.QueueMove(fTime, centerBonus, this._CENTER, fDuration);

                _pSprite_Background_BG.QueueMove(fTime, this._CENTER, offscreenBonus, fDuration);
                _pSprite_Background_BG.QueueFade(fTime + fDuration, 1, 0, 0f);

                // The reel set is inactive during the bonus; the return branch reactivates it.
                pReelSet.SetIsActive(false);
            }
            else
            {
                ReelsetMover rsmBase = new ReelsetMover(pReelSet, listRectsBonus, listRectsBase);
                _pReelsetMoverList.AddMover(rsmBase);
                // A duration of 0 snaps the reels back, and the backgrounds are set directly
                // instead of queued: the bonus background is hidden, and the base background is
                // shown and re-centered after its move on entry.
                rsmBase.Start(fTime, 0f);
                
                _pSprite_Background_Bonus.SetFadeLevel(0f);

                _pSprite_Background_BG.SetFadeLevel(1f);
                _pSprite_Background_BG.SetMidPosition(this._CENTER);

                pReelSet.SetIsActive(true);
            }
        }

        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            // Clearing these lets each symbol sound play again on the coming spin's winning lines.
            bHasWildAnimationSoundPlayed = false;
            bHasScatterAnimationSoundPlayed = false;
            bHasGreenMeerkatAnimationSoundPlayed = false;

            // The trigger count restarts at 0 each spin and is rebuilt by HandleReelLandedEvent as
            // the reels land.
            iBonusTriggerCount = 0;
            // The multiplier is 2 when the math model has cheating on and the All Wins 2X cheat is
            // toggled, otherwise whatever the math model returns; SpinActiveReels and
            // HandleReelLandedEvent act only on a value above 1.
            iWildMultiplier = (mathModel as LuckyMeerkatsMathModel).IsCheatingEnabled && bCheatWildMultiplier ? 2 : (mathModel as LuckyMeerkatsMathModel).GetWildMultiplier();
        }

        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);

            PhantomSample stopSound = _assetMap_LuckyMeerkats.sample_reelstop;
            int iStartStoppingOnReel = 4;
            int iNextReel = reelID + 1;

            // With a multiplier above 1, the row returned by GetSymbolRowOnReel(reelID, 0) is
            // changed to symbol 1, the 2x wild; a negative result leaves the reel as it landed.
            if (iWildMultiplier > 1)
            {
                int iWildSymbolIndex = GetReelSet(reelSetID).GetSymbolRowOnReel(reelID, 0);
                if (iWildSymbolIndex >= 0)
                {
                    GetReelSet(reelSetID).SetSymbolType(reelID, iWildSymbolIndex, 1);
                }
            }

            // Reels stop in sequence: the landing of reel r, from 0 to 3, requests a stop of reel
            // r + 1 with 100 as its stop time. Reel 4 is last, so its landing fades the spin sound
            // and reverses the 2x banner.
            if (reelID < iStartStoppingOnReel)
            {
                GetReelSet(reelSetID).StopReel(iNextReel, 100f);
            }
            else
            {
                StopReelSpinSample();

                if (iWildMultiplier > 1)
                {
                    HideAllWins2x();
                }
            }

            // An anticipation started when reel 1 landed ends when the next reel lands; this runs
            // before the check below, so the landing that starts an anticipation does not cancel
            // it.
            if (m_bDoingAnticipation)
            {
                StopReelAnticipation(reelSetID, reelID);
            }

            // Example for a payline starting 10, 0, 1: reel 0 needs 1 leading match, so the count
            // becomes 1; reel 1 needs 2, the count becomes 2 and reel 2 gets anticipation; reel 2
            // needs 3, and a count of 3 triggers the bonus. A reel that fails makes every later
            // check fail too, so the count equals the number of leading qualifying reels, and
            // samples_BonusTrigger is indexed 0 to 4.
            if (ShouldPlayBonusSymbolLandingSound(reelSetID, reelID))
            {
                if (reelID == 1)
                {
                    // This anticipation call comes after the 100 stop-time request for the same
                    // reel made above.
                    DoReelAnticipation(reelSetID, reelID + 1);
                }

                stopSound = _assetMap_LuckyMeerkats.samples_BonusTrigger[iBonusTriggerCount];
                iBonusTriggerCount++;
            }

            stopSound.Play();
        }

        private bool ShouldPlayBonusSymbolLandingSound(int iSetID, int iReelID)
        {
            // Asks whether any payline on reel set 0 has at least iReelID + 1 leading
            // bonus-or-wild symbols, that is, whether every reel landed so far keeps such a line
            // alive.
            if (DoesAPaylineWithBonusAndWildSymbolsExist(iReelID + 1, GetReelSet(0), pPaylineConfigData.GetPaylineShapes()))
            {
                return true;
            }

            return false;
        }

        private bool DoesAPaylineWithBonusAndWildSymbolsExist(int iRequiredCount, HydraReelSet reelset, int[][] paylineShape)
        {
            for (int iPayline = 0; iPayline < paylineShape.Length; iPayline++)
            {
                int iNumberOfSymbolsOnPayline = 0;

                for (int iReelIndex = 0; iReelIndex < paylineShape[iPayline].Length; iReelIndex++)
                {
                    int iSymbolIndex = reelset.GetSymbolImageIndex(iReelIndex, paylineShape[iPayline][iReelIndex]);

                    if(iSymbolIndex == 10 || iSymbolIndex == 0 || iSymbolIndex == 1)
                    {
                        iNumberOfSymbolsOnPayline++;
                     
                        if (iNumberOfSymbolsOnPayline >= iRequiredCount)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return false;
        }

        private void DoReelAnticipation(int iSetID, int iReelID)
        {
            // A skill stop skips the anticipation entirely.
            if(m_bDoingSkillStop)
            {
                return;
            }

            m_bDoingAnticipation = true;

            // Plays the comp from its start frame up to iANTICIPATION_HOLD_FRAME and shows it
            // centered on the reel being anticipated.
            _pSprite_Anticipation.GetAEComp().SetPlaybackInfo(_assetMap_LuckyMeerkats.pAEComp_Anticipation.GetStartFrame(), iANTICIPATION_HOLD_FRAME, _assetMap_LuckyMeerkats.pAEComp_Anticipation.GetFrameRate(), false, 0, 0, 0);
            _pSprite_Anticipation.StartAnimation();
            _pSprite_Anticipation.SetFadeLevel(1);
            _pSprite_Anticipation.SetMidPosition(GetRectForReel(iReelID).Center());

            // The spin sound gives way to the two anticipation sounds.
            StopReelSpinSample();
            _assetMap_LuckyMeerkats.sample_AnticipationSpinREVISED.Play();
            _assetMap_LuckyMeerkats.sample_MeerkoRiseAgain.Play();

            // The anticipated reel is given 1710 as its stop time instead of the 100 used by the
            // normal stop chain.
            float fHoldTime = 1710f;
            pListReelSets.At(iSetID).StopReel(iReelID, fHoldTime);
        }

        private void StopReelAnticipation(int iSetID, int iReelID)
        {
            m_bDoingAnticipation = false;

            // Resumes the animation from the hold frame to the comp's end and hides the overlay
            // 500 ms later; the anticipation spin sound fades over the same 500 ms.
            _pSprite_Anticipation.GetAEComp().SetPlaybackInfo(iANTICIPATION_HOLD_FRAME, _assetMap_LuckyMeerkats.pAEComp_Anticipation.GetEndFrame(), _assetMap_LuckyMeerkats.pAEComp_Anticipation.GetFrameRate(), false, 0, 0, 0);
            _pSprite_Anticipation.StartAnimation();
            _pSprite_Anticipation.QueueFade(PhantomUtil.PhantomGetTimeMS() + fSAMPLE_FADEOUT_DURATION, 1f, 0f, 0f);

            _assetMap_LuckyMeerkats.sample_AnticipationSpinREVISED.SetFadeOut(fSAMPLE_FADEOUT_DURATION);
        }

        public override void UpdateGame()
        {
            base.UpdateGame();

            // Movers are advanced before finished ones are removed from the list.
            _pReelsetMoverList.Update();
            _pReelsetMoverList.RemoveFinishedMoves();

            // The timer sprites must be updated here for their queued sounds and delays to fire.
            _pSprite_DummyTimer.Update();
            _pSprite_SoundTimer.Update();

            _pSprite_Background_BG.Update();
            _pSprite_Background_Marquees.Update();
            _pSprite_Background_Bonus.Update();

            pInfoText_Base.Update();
            _pSprite_Anticipation.Update();
            _pSprite_Infotext_Logo_Disappear.Update();
            _pSprite_Infotext_AllWins2x.Update();

            if (_pBonus_LuckyMeerkats != null)
            {
                _pBonus_LuckyMeerkats.Update();
            }
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();

            // The base background is drawn after the bonus background, so it covers it until it
            // has moved away and been hidden.
            _pSprite_Background_Bonus.Draw();
            _pSprite_Background_BG.Draw();
        }

        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            _pSprite_Anticipation.Draw();
        }

        public override void RenderSymbolsLayer()
        {
            // Infotexts are drawn before the base symbols, under them, and are skipped while
            // paycharts are showing.
            if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                pInfoText_Base.Draw();
                _pSprite_Infotext_Logo_Disappear.Draw();
                _pSprite_Infotext_AllWins2x.Draw();
            }

            base.RenderSymbolsLayer();
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            // The bonus draws in the game overlay, and the marquees are drawn after it, on top.
            if (_pBonus_LuckyMeerkats != null)
            {
                _pBonus_LuckyMeerkats.Draw();
            }

            _pSprite_Background_Marquees.Draw();
        }

        public override void RenderBonusRound()
        {
            // The bonus round uses the normal layer rendering, which reaches the bonus through
            // RenderGameOverlay.
            RenderGameLayers();
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            // The bonus is added to the pre-pay queue once at least three leading reels kept a
            // bonus-or-wild line this spin.
            if (ShouldTriggerLuckyMeerkatsBonus())
            {
                AddLuckyMeerkatsBonusToQueue(theQueue);
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
        }

        private bool ShouldTriggerLuckyMeerkatsBonus()
        {
            return (iBonusTriggerCount >= 3);
        }

        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

            _assetMap_LuckyMeerkats.sample_BonusTriggeredHooray.Play();
        }
        /// <summary>
        /// Set by SetWinningLineForBonus and passed to the bonus in InitLuckyMeerkatsBonus.
        /// </summary>
        private bool _bBonusWild2x = false;
        /// <summary>
        /// Number of consecutive reels from reel 0 that kept a bonus line alive; it also indexes
        /// the next bonus landing sound.
        /// </summary>
        private int iBonusTriggerCount;
        /// <summary>
        /// Wild multiplier drawn for the current spin in ResetSpinBasedVariables.
        /// </summary>
        private int iWildMultiplier;

        private void SetWinningLineForBonus(BonusInformation bonusInfo)
        {
            PhantomArrayList<HydraSymbol> pSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
            PhantomArrayList<SlotSymbolPosition> pSymbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
            int[][] paylineShapes = pPaylineConfigData.GetPaylineShapes();
            HydraReelSet reelSet = GetReelSet(0);
            WinningLineInfo winningLineInfo = null;
            HydraSymbol symbolImage = null;

            // For each payline this counts the leading run of 10, 0 or 1, and the iSymbolCount ==
            // iReelIndex test ignores matches after the first break while every symbol on the line
            // is still collected. Example: 10, 1, 0, 5, 10 gives a run of 3 with the 2x wild flag
            // set; the last 10 is ignored because the count is 3 at reel 4.
            for(int iPayline = 0; iPayline < paylineShapes.Length; iPayline++)
            {
                // Reset for each payline, so it ends with the value from the payline that was
                // chosen.
                _bBonusWild2x = false;
                pSymbolsInPayline.Clear();
                pSymbolsOfInterest.Clear();
                int iSymbolCount = 0;

                for (int iReelIndex = 0; iReelIndex < paylineShapes[iPayline].Length; iReelIndex++)
                {
                    symbolImage = reelSet.GetHydraSymbolImage(iReelIndex, paylineShapes[iPayline][iReelIndex]);
                    pSymbolsInPayline.Add(symbolImage);

                    int iSymbolIndex = symbolImage.GetIndex();
                    bool bIsMatchingSymbol = iSymbolIndex == 10 || iSymbolIndex == 0 || iSymbolIndex == 1;

                    if (bIsMatchingSymbol && iSymbolCount == iReelIndex)
                    {
                        pSymbolsOfInterest.Add(new SlotSymbolPosition(iReelIndex, paylineShapes[iPayline][iReelIndex]));

                        iSymbolCount++;

                        if (iSymbolIndex == 1)
                        {
                            _bBonusWild2x = true;
                        }
                    }
                }

                // The first payline with a run of 3 or more is used; the shared lists are handed
                // to the line and the loop breaks at once, so they are not cleared afterwards.
                if (iSymbolCount >= 3)
                {
                    winningLineInfo = new WinningLineInfo();
                    winningLineInfo.SetSymbolsInPayline(pSymbolsInPayline);
                    winningLineInfo.symbolsOfInterest = pSymbolsOfInterest;
                    // Symbol 10 is recorded as the winning symbol and the paybox uses the bonus
                    // colour, even when the run starts with a wild.
                    winningLineInfo.AddWinningSymbol(10);
                    winningLineInfo.SetWinningHydraSymbol(pSymbolsInPayline.At(0));
                    winningLineInfo.winningSymbolCount = iSymbolCount;
                    winningLineInfo.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
                    winningLineInfo.payboxColor = GetBonusPayboxColor();
                    winningLineInfo.paylineIndex = iPayline;

                    break;
                }
            }

            // The line is also kept on bonusInfo, so DelegateMeerKatBonusPayout can show it again
            // after the bonus pays.
            if (bonusInfo.bNeedsToShowPaylineInfo)
            {
                reelSet.AddWinningLine(winningLineInfo);
            }

            bonusInfo.line = winningLineInfo;
        }

        private void AddLuckyMeerkatsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = true;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            // Unique ID 0 is the value that InitBonus and UpdateBonus compare GetCurrentBonusID
            // against.
            bonusInfo.iUniqueID = 0;
            // The triggered display lasts as long as the bonus symbol's animation.
            bonusInfo.fTimeToShowTriggered = _assetMap_LuckyMeerkats.pAEComp_SymbolAnim[10].GetAnimationDuration();
            bonusInfo.fTimeToTransitionOutOf = 0f;

            SetWinningLineForBonus(bonusInfo);
            AddBonusToQueue(bonusInfo, theQueue);
        }

        public override void InitBonus()
        {
            base.InitBonus();

            if (GetCurrentBonusID() == 0)
            {
                InitLuckyMeerkatsBonus();
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            if (GetCurrentBonusID() == 0)
            {
                UpdateLuckyMeerkatsBonus();
            }
        }

        private void ShowAllWins2x()
        {
            // The queue is cleared and playback set forward, so a hide still in progress from the
            // previous spin is replaced by a fresh show with the zip sound.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            _pSprite_Infotext_AllWins2x.ClearActionsQueue();
            
            if(_pSprite_Infotext_AllWins2x.GetAEComp().IsFlippedPlayback())
            {
                _pSprite_Infotext_AllWins2x.GetAEComp().FlipPlayback();
            }

            _pSprite_Infotext_AllWins2x.QueueFadeFromCurrent(fTime, 1f, 0f);
            _pSprite_Infotext_AllWins2x.QueueStartAnimation(fTime);
            _pSprite_Infotext_AllWins2x.QueuePlaySound(fTime, _assetMap_LuckyMeerkats.sample_TwoxWildZIP);
        }

        private void HideAllWins2x()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Reversed playback runs the banner animation backwards, and the banner is faded out
            // once that animation's duration has passed.
            if (!_pSprite_Infotext_AllWins2x.GetAEComp().IsFlippedPlayback())
            {
                _pSprite_Infotext_AllWins2x.GetAEComp().FlipPlayback();
            }

            _pSprite_Infotext_AllWins2x.QueueStartAnimation(fTime);
            fTime += _pSprite_Infotext_AllWins2x.GetAEComp().GetAnimationDuration();
            _pSprite_Infotext_AllWins2x.QueueFadeFromCurrent(fTime, 0f, 0f);
        }

        private void InitLuckyMeerkatsBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fMoneyLogoTime = 0;

            // Infotext rotation pauses for the bonus and resumes in TransitionOutOfBonus.
            pInfoText_Base.SetEnabled(false);
            _assetMap_LuckyMeerkats.sample_BonusPickingTune.Loop();

            // A new bonus object is built for each bonus because UpdateLuckyMeerkatsBonus nulls it
            // when finished; it receives BonusScreenTransition to move the reels.
            if (_pBonus_LuckyMeerkats == null)
            {
                _pBonus_LuckyMeerkats = new LuckyMeerkatsBonus(_assetMap_LuckyMeerkats, bInstaSpinsEnabled, BonusScreenTransition, ShowAsCash);
                _pBonus_LuckyMeerkats.AttachPayoutDelegate(DelegateMeerKatBonusPayout);
            }

            // When the logo infotext is showing, the logo-disappear animation plays with its sound
            // and the bonus waits for its duration; otherwise the wait is 0.
            if(pInfoText_Base.GetCurrentlyShownInfotextIndex() == 0)
            {
                fMoneyLogoTime = _pSprite_Infotext_Logo_Disappear.GetAEComp().GetAnimationDuration();

                _pSprite_Infotext_Logo_Disappear.SetFadeLevel(1);
                _pSprite_Infotext_Logo_Disappear.StartAnimation();
                _assetMap_LuckyMeerkats.sample_LogoPoof.Play();
            }

            // The dummy action keeps _pSprite_DummyTimer busy for fMoneyLogoTime, and
            // UpdateLuckyMeerkatsBonus waits on it.
            _pSprite_DummyTimer.QueueDummyAction(fTime, fMoneyLogoTime);

            // With insta spins, payline cycling ends after the same delay through a timer;
            // otherwise it ends now.
            if (bInstaSpinsEnabled)
            {
                iInitBonusTimerID = HydraTime.StartTimer(fMoneyLogoTime, false, this.iInitBonusTimerID, EndPaylineCycling);
            }
            else
            {
                EndPaylineCycling();
            }

            // The bonus receives the trigger count, total bet, bet per line, current credits and
            // whether the bonus line contained the 2x wild.
            _pBonus_LuckyMeerkats.InitBonus(mathModel as LuckyMeerkatsMathModel, iBonusTriggerCount, GetTotalBetAmount(true), m_iBetPerLine, m_iCredits, _bBonusWild2x);
        }

        private void UpdateLuckyMeerkatsBonus()
        {
            // Nothing in the bonus updates until the logo delay has passed; when the bonus
            // finishes, the reels return, the payout status is checked and the object is dropped.
            if (_pSprite_DummyTimer.ActionsComplete())
            {
                if (_pBonus_LuckyMeerkats.IsFinished())
                {
                    TransitionOutOfBonus();
                    CheckPayoutStatus();
                    _pBonus_LuckyMeerkats = null;
                }
                else
                {
                    _pBonus_LuckyMeerkats.UpdateBonus();
                }
            }
        }

        public override void TransitionOutOfBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // A zero duration snaps the reels and backgrounds back to the base layout.
            BonusScreenTransition(fTime, 0f, false);
            pInfoText_Base.SetEnabled(true);
        }

        public void DelegateMeerKatBonusPayout(long value)
        {
            // Records the bonus win and adds the line stored on the last m_CurrentBonusStack entry
            // to reel set 0 so it is shown again.
            m_i64BonusWinAmount = value;
            GetReelSet(0).AddWinningLine(m_CurrentBonusStack.Last().line);
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            int j;
            // Fixed landing stops for the free spin cheat, one for each of the five reels of set
            // 0.
            int[][][] iCheatLandingStops = HydraUtil.CreateActiveReelStops(1, 5);
            iCheatLandingStops[0][0][0] = 33;
            iCheatLandingStops[0][1][0] = 6;
            iCheatLandingStops[0][2][0] = 42;
            iCheatLandingStops[0][3][0] = 26;
            iCheatLandingStops[0][4][0] = 2;
            pCheatWindow.ActivateFreeSpinCheat(iCheatLandingStops);

            pCheatWindow.AddCustomCheat("Kill Bankroll", new HydraPhantomButton.HandleButtonEvent(CheatKillBankRoll), false);
            pCheatWindow.AddCustomCheat("Skip Crate Pickem", new HydraPhantomButton.HandleButtonEvent(CheatToggleCratePickem), true);
            // Toggle and cycling buttons keep their IDs so their text and colour can be updated
            // later; the colour is on while the cheat is active.
            iCheatCratePickemButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCheatCratePickemButtonID, bCheatSkipCratePickem);

            pCheatWindow.AddCustomCheat("Locate Wilds", new HydraPhantomButton.HandleButtonEvent(CheatLocateWildSymbols), false);
            pCheatWindow.AddCustomCheat("Locate Bonus", new HydraPhantomButton.HandleButtonEvent(CheatLocateBonusSymbols), false);

            pCheatWindow.AddCustomCheat("Bounce x0", new HydraPhantomButton.HandleButtonEvent(CheatBounceMultiplier), true);
            iCheatBounceMultiplierButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCheatBounceMultiplierButtonID, false);

            pCheatWindow.AddCustomCheat("Burrow 0", new HydraPhantomButton.HandleButtonEvent(CheatBurrowIndex), true);
            iCheatBurrowIndexButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCheatBurrowIndexButtonID, false);

            pCheatWindow.AddCustomCheat("Path 0", new HydraPhantomButton.HandleButtonEvent(CheatPathIndex), true);
            iCheatPathIndexButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCheatPathIndexButtonID, false);

            pCheatWindow.AddCustomCheat(" ", new HydraPhantomButton.HandleButtonEvent(CheatNull), true);
            pCheatWindow.AddCustomCheat("Moto Cleared", new HydraPhantomButton.HandleButtonEvent(CheatToggleMotoClear), true);
            iCheatMotoClearButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCheatMotoClearButtonID, bCheatMotoClear);

            pCheatWindow.AddCustomCheat("All Wins 2X", new HydraPhantomButton.HandleButtonEvent(CheatAllWins2X), false);
            iCheatWildMultiplierButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCheatWildMultiplierButtonID, false);

            pCheatWindow.AddCustomCheat("How High Scenario", new HydraPhantomButton.HandleButtonEvent(CheatHowHighScenario), true);
            iCheatHowHighScenarioButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCheatHowHighScenarioButtonID, false);

            pCheatWindow.AddCustomCheat("How High Bird Count 0", new HydraPhantomButton.HandleButtonEvent(CheatHowHighBirdCount), true);
            iCheatHowHighBirdCountButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCheatHowHighBirdCountButtonID, false);

            // Adds a pickem window with one button per prize name plus a clear button; each prize
            // button appends to CheatMeerkatPrizes.
            pCheatWindow.AddPickemCheatWindow();

            for (j = 0; j < 7; j++)
            {
                pCheatWindow.AddPickemCheatButton(_strings_MeerkatPrizeTypes[j], Cheat_AddPickToList, 0, false);
            }

            pCheatWindow.AddPickemCheatButton("Clear List", Cheat_ClearList, 0, true);
        }

        private void Cheat_AddPickToList(ButtonEvent e)
        {
            // A pick is stored only while the active cheat window is 0 and fewer than 20 picks are
            // held.
            if (pCheatWindow.GetActiveWindow() == 0 && CheatMeerkatPrizes.Count < 20)
            {
                CheatMeerkatPrizes.Add(e.eventID);
                pCheatWindow.AddPickemPickedText(_strings_MeerkatPrizeTypes[e.eventID]);
            }
        }

        private void CheatNull(ButtonEvent e)
        {
        }

        private void Cheat_ClearList(ButtonEvent e)
        {
            // Empties the shared pick list and the picked text on the active window.
            CheatMeerkatPrizes.Clear();
            pCheatWindow.ResetTextOnWindow(pCheatWindow.GetActiveWindow());
        }

        private void CheatKillBankRoll(ButtonEvent e)
        {
            // Leaves credits equal to the maximum total bet.
            m_iCredits = GetMaxTotalBetAmount(true);
        }

        /// <summary>
        /// Flipped by its cheat button, with the button colour tracking its state.
        /// </summary>
        public static bool bCheatSkipCratePickem = false;
        private void CheatToggleCratePickem(ButtonEvent e)
        {
            bCheatSkipCratePickem = !bCheatSkipCratePickem;
            pCheatWindow.SetCheatTextColor(iCheatCratePickemButtonID, bCheatSkipCratePickem);
        }

        /// <summary>
        /// Flipped by its cheat button, with the button colour tracking its state.
        /// </summary>
        public static bool bCheatMotoClear = false;
        private void CheatToggleMotoClear(ButtonEvent e)
        {
            bCheatMotoClear = !bCheatMotoClear;
            pCheatWindow.SetCheatTextColor(iCheatMotoClearButtonID, bCheatMotoClear);
        }

        private void CheatLocateWildSymbols(ButtonEvent e)
        {
            CheatLocateSymbol(0);
        }

        private void CheatLocateBonusSymbols(ButtonEvent e)
        {
            CheatLocateSymbol(10);
        }

        private void CheatLocateSymbol(int iSymbolType)
        {
            // For each reel, picks a random stop that lands iSymbolType, moves the reel there, and
            // hands all the stops to the reel set as a cheat; it is called with 0 for wilds and 10
            // for the bonus symbol.
            HydraReelSet reelSet = GetReelSet(0);
            int[][] pCheatStops = new int[reelSet.GetNumberOfReels()][];

            for(int i = 0; i < reelSet.GetNumberOfReels(); i++)
            {
                pCheatStops[i] = new int[1];
                pCheatStops[i][0] = reelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(iSymbolType);
                reelSet.GetReel(i).SetReelPosition(pCheatStops[i][0]);
            }

            reelSet.CheatAllReels(pCheatStops);
            reelSet.SetReelsToCheat();
        }

        private bool bCheatWildMultiplier;
        private int iCheatWildMultiplierButtonID;
        private void CheatAllWins2X(ButtonEvent e)
        {
            // Read by ResetSpinBasedVariables only while the math model has cheating enabled.
            bCheatWildMultiplier = !bCheatWildMultiplier;
            pCheatWindow.SetCheatTextColor(iCheatWildMultiplierButtonID, bCheatWildMultiplier);
        }

        public static int iCheatBounceMultiplier = 0;
        private int iCheatBounceMultiplierButtonID;
        private void CheatBounceMultiplier(ButtonEvent e)
        {
            // Cycles 0 to 4 and back to 0 and is highlighted when nonzero; the burrow, path and
            // bird count buttons follow the same pattern over 0 to 14, 0 to 4 and 0 to 5.
            iCheatBounceMultiplier = (iCheatBounceMultiplier + 1) % 5;
            pCheatWindow.SetCheatText(iCheatBounceMultiplierButtonID, "Bounce x" + iCheatBounceMultiplier);
            pCheatWindow.SetCheatTextColor(iCheatBounceMultiplierButtonID, (iCheatBounceMultiplier > 0));
        }

        public static int iCheatBurrowIndex = 0;
        private int iCheatBurrowIndexButtonID;
        private void CheatBurrowIndex(ButtonEvent e)
        {
            iCheatBurrowIndex = (iCheatBurrowIndex + 1) % 15;
            pCheatWindow.SetCheatText(iCheatBurrowIndexButtonID, "Burrow " + iCheatBurrowIndex);
            pCheatWindow.SetCheatTextColor(iCheatBurrowIndexButtonID, (iCheatBurrowIndex > 0));
        }

        public static int iCheatPathIndex = 0;
        private int iCheatPathIndexButtonID;
        private void CheatPathIndex(ButtonEvent e)
        {
            iCheatPathIndex = (iCheatPathIndex + 1) % 5;
            pCheatWindow.SetCheatText(iCheatPathIndexButtonID, "Path " + iCheatPathIndex);
            pCheatWindow.SetCheatTextColor(iCheatPathIndexButtonID, (iCheatPathIndex > 0));
        }

        public static int iCheatHowHighScenario = 0;
        private int iCheatHowHighScenarioButtonID;
        private void CheatHowHighScenario(ButtonEvent e)
        {
            // Cycles 0 to 6; 0 shows no number and a value n shows n - 1, so a value of 1 reads
            // How High Scenario 0.
            iCheatHowHighScenario = (iCheatHowHighScenario + 1) % 7;
            pCheatWindow.SetCheatText(iCheatHowHighScenarioButtonID, string.Concat("How High Scenario ", iCheatHowHighScenario > 0 ? (iCheatHowHighScenario - 1).ToString() : string.Empty));
            pCheatWindow.SetCheatTextColor(iCheatHowHighScenarioButtonID, (iCheatHowHighScenario > 0));
        }

        public static int iCheatHowHighBirdCount = 0;
        private int iCheatHowHighBirdCountButtonID;
        private void CheatHowHighBirdCount(ButtonEvent e)
        {
            iCheatHowHighBirdCount = (iCheatHowHighBirdCount + 1) % 6;
            pCheatWindow.SetCheatText(iCheatHowHighBirdCountButtonID, string.Concat("How High Bird Count ", iCheatHowHighBirdCount.ToString()));
            pCheatWindow.SetCheatTextColor(iCheatHowHighBirdCountButtonID, (iCheatHowHighBirdCount > 0));
        }

        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);

            // Mirrors the global cheating flag into the math model, which ResetSpinBasedVariables
            // checks before applying the All Wins 2X cheat.
            if(mathModel != null)
            {
                (mathModel as LuckyMeerkatsMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }
        }
    }
}
