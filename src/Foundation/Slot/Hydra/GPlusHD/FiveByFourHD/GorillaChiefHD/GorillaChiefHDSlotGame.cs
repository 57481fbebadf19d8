/*
 * Sets up and runs a 5-reel, 4-row, 50-line slot game on top of HydraGPlusFiveByFourSlotGameHD by
 * overriding its setup, bonus and free-spin hooks. The Init methods load this game's asset map,
 * math model, symbol sets, paycharts and sprites, and later hooks read those fields, so
 * InitAssetBundles and InitMathModel must run before the rest. On each spin,
 * ResetSpinBasedVariables picks the symbol that symbol 11 will become. When any 11 lands,
 * AddPrePayBonusRoundsToQueue queues bonus 3, which UpdateBonus runs in two states: it swaps the
 * 11s, then rebuilds the lines of pending bonus entries. Timing for the reveal and for the
 * free-spin transitions comes from actions queued on a dummy sprite that RenderGameOverlay updates
 * every frame.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD.FiveByFourHD.GorillaChiefHD
{
    using Phantom;
    using Phantom.Utils;
    using System.Collections.Generic;
    using UnityEngine;
    using Unity.IL2CPP.CompilerServices;
    /// <summary>
    /// The attribute turns off IL2CPP's generated null, array-bounds and divide-by-zero checks for
    /// every method of this class.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GorillaChiefHDSlotGame : HydraGPlusFiveByFourSlotGameHD
    {
        /// <summary>
        /// Asset map for this game, created in InitAssetBundles; nearly every other method reads
        /// sounds, textures or coordinates from it, so it must be set first.
        /// </summary>
        protected GorillaChiefHDAssetMap pAssetMap_GCHD;
        /// <summary>
        /// Main-game symbols indexed by symbol ID 0 to 12, filled by InitSymbolLists and handed to
        /// reel set 0 in InitReelSets.
        /// </summary>
        public HydraSymbol[] pSymbols_Main = new HydraSymbol[13];
        /// <summary>
        /// Free-spin counterparts given to reel set 1; unlike the main set they get no rank and no
        /// symbol animation components.
        /// </summary>
        public HydraSymbol[] pSymbols_Free = new HydraSymbol[13];
        /// <summary>
        /// Never drawn; only its queued dummy actions and sounds matter. RenderGameOverlay updates
        /// it each frame, and the bonus, transition-in, transition-out and after-transition updates
        /// wait on its ActionsComplete before moving on.
        /// </summary>
        protected PhantomSprite pSprite_GC_DummyTimer = new PhantomSprite();
        /// <summary>
        /// Transition image centred on the reel plate, created invisible in InitPhantomSprites and
        /// faded in and out by InitFSTransIn and InitFSTransOut.
        /// </summary>
        public PhantomSprite pSprite_TransitionAnim;
        /// <summary>
        /// Holds one reveal-animation sprite per symbol-11 cell of the current reveal; UpdateBonus
        /// fills and clears it and RenderGameOverlay draws it.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_RevealAnims;
        /// <summary>
        /// Symbol ID that symbol 11 turns into during the reveal bonus, chosen in
        /// ResetSpinBasedVariables; -99 matches no symbol, so WillBonusSymbolReveal is false until
        /// the first reset.
        /// </summary>
        protected int iSymbolThatsGoingToReveal = -99;
        /// <summary>
        /// Reveal bonus step: InitBonus sets 1 for bonus 3, UpdateBonus sets 2 after swapping the
        /// symbols and 0 once the bonus is finished.
        /// </summary>
        protected int iSubGameState;
        /// <summary>
        /// Toggled by the RevealBonus cheat; while it is set, each spin's reveal symbol is forced
        /// to 12, and it is cleared when a reveal bonus completes.
        /// </summary>
        protected bool bRevealABonusCheatEnabled;

        public GorillaChiefHDSlotGame()
        {
        }

        public override void Awake()
        {
            base.Awake();
            base.UsePhantomSpriteMeshRenderablePixelHack = true;
        }

        /// <summary>
        /// Rewrites an already queued line in place so it lists the bonus-flagged symbols on the
        /// leading run of reels that hold symbol 11 or 12. UpdateBonus calls it after the reveal
        /// has swapped the symbol-11 cells, so lines queued earlier match the revealed grid. The
        /// scan is the same as in SetWinningLinesForBonus, which builds a new line instead.
        /// </summary>
        private void AddCorrectAmountOfBonusSymbolsToTheWinningLineInfoForFreeSpinsAndTransInBonuses(WinningLineInfo line)
        {
            PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
            HydraSymbol item = null;
            int iReelSet = line.iReelSet;
            line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            for (int i = 0; i < base.pListReelSets[iReelSet].GetNumberOfReels(); i++)
            {
                // Scanning stops at the first reel that has neither symbol 12 nor 11, so only
                // reels contiguous from reel 0 count; with hits on reels 0, 1 and 3, only reels 0
                // and 1 are scanned.
                if ((this.GetNumberOfSymbolsOnReel(iReelSet, i, 12)==0) && (this.GetNumberOfSymbolsOnReel(iReelSet, i, 11)==0))
                {
                    break;
                }
                // Rows are read from index 1 through the visible row count, so with 4 visible rows
                // j runs from 1 to 4.
                for (int j = 1; j < (base.pListReelSets[iReelSet].GetNumberOfVisibleRowsForReel(i) + 1); j++)
                {
                    item = base.pListReelSets[iReelSet].GetHydraSymbolImage(i, j);
                    // GameDoesAdjacentBonusTriggers always returns true in this class, so the test
                    // reduces to a bonus-flagged symbol on a reel that the base counts as holding
                    // bonus symbols.
                    if (item.IsBonusSymbol() && (this.GameDoesAdjacentBonusTriggers() && (this.GetNumberOfBonusSymbolsOnReel(iReelSet, i) != 0)))
                    {
                        line.AddSymbolOfInterest(i, j);
                        line.SetWinningHydraSymbol(item);
                        symbolsInPayline.Add(item);
                    }
                }
            }
            // The count is the number of matching cells, not reels, so two bonus symbols on one
            // reel add two.
            line.winningSymbolCount = symbolsInPayline.Size();
            line.SetSymbolsInPayline(symbolsInPayline);
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            bool hasRevealSymbol = false;
            // If a free-spin trigger is already met while free spins are running, a retrigger is
            // marked before any bonus is queued.
            if (this.FreeSpinTriggerConditionsMet() && base.IsDoingFreeSpins)
            {
                this.bHasRetriggered = true;
            }
            // Checks reels 0 to 4 of the active reel set for symbol 11; one on any reel, not only
            // on a leading run, is enough to queue the reveal bonus.
            for (int i = 0; i < 5; i++)
            {
                if (base.pListReelSets.At(this.GetAppropriateReelSet()).GetNumberOfSymbolsOnReel(i, 11) > 0)
                {
                    hasRevealSymbol = true;
                    break;
                }
            }
            if (hasRevealSymbol)
            {
                // Bonus 3 is the reveal bonus that InitBonus and UpdateBonus handle; because
                // bNeedsToShowPaylineInfo is false, SetWinningLinesForBonus does not add its line
                // to the reel set.
                BonusInformation info = new BonusInformation();
                info.bHideHUDItems = false;
                info.bNeedsToShowPaylineInfo = false;
                info.bNeedToShowTriggeredText = false;
                info.eTaskType = BonusRoundTasks.BONUS;
                info.iUniqueID = 3;
                info.fTimeToShowTriggered = 10f;
                info.fTimeToTransitionOutOf = 10f;
                info.m_bUsePayoutTaskQueue = false;
                info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                this.AddBonusToQueue(info, theQueue);
            }
            // The reveal entry is added before the base class adds its own pre-pay rounds.
            base.AddPrePayBonusRoundsToQueue(theQueue);
        }

        protected override bool GameDoesAdjacentBonusTriggers()
        {
            return true;
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void DoClickToStartClicked()
        {
            base.DoClickToStartClicked();
            // Fades out the ambience that UpdateFSTransIn queued, at the point where the free-spin
            // music is started.
            this.pAssetMap_GCHD.pSample_PUSH_TO_START_AMBIENCE.SetFadeOut(250f);
            this.pAssetMap_GCHD.pSample_HIT_GROWL.Play();
            base.pSlotCelebrationManager.StartFreeSpinMusic();
        }

        public override int GetMultiplierForPayout()
        {
            // Free-spin wins use the math model's multiplier and every other payout uses 1; the
            // cast relies on InitMathModel having set a GorillaChiefHDMathModel, since `as`
            // otherwise yields null.
            if (base.IsDoingFreeSpins)
            {
                return (this.mathModel as GorillaChiefHDMathModel).GetFreeSpinMultiplier();
            }
            return 1;
        }

        protected override int GetNumberOfBonusSymbolsNecessaryToShowAnticipation()
        {
            return 2;
        }

        /// <summary>
        /// Counts symbol 12, plus symbol 11 when this spin's reveal symbol is 12, on the leading
        /// run of reels in the active set; neither parameter is used. Example: reel 0 has one 12,
        /// reel 1 one 11, reel 2 two 12s, reel 3 none. With reveal 12 the total is 1+1+2 = 4. With
        /// any other reveal symbol, reel 1 adds zero, the loop stops there and the result is 1.
        /// </summary>
        protected override int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID)
        {
            int iBonusSymbolCount = 0;
            for (int i = 0; i < 5; i++)
            {
                int iBonusOnReel = base.GetNumberOfSymbolsOnReel(this.GetAppropriateReelSet(), i, 12);
                int iMysteryOnReel = this.WillBonusSymbolReveal() ? base.GetNumberOfSymbolsOnReel(this.GetAppropriateReelSet(), i, 11) : 0;
                if ((iBonusOnReel == 0) && (iMysteryOnReel == 0))
                {
                    break;
                }
                iBonusSymbolCount += iBonusOnReel + iMysteryOnReel;
            }
            return iBonusSymbolCount;
        }

        protected override int GetNumberOfBonusSymbolsToTriggerFreeSpins()
        {
            return 5;
        }

        protected override int GetNumberOfFreeSpinsAwarded(int iSetID)
        {
            // The count comes from the active reel set whatever iSetID is, because the counting
            // method does not read its arguments.
            return (this.mathModel as GorillaChiefHDMathModel).GetNumberOfInitialFreeSpins(this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, 1));
        }

        protected override int GetNumberOfRetriggerSpinsAwarded()
        {
            // Retriggers use the same count-to-spins lookup as the initial award.
            return (this.mathModel as GorillaChiefHDMathModel).GetNumberOfInitialFreeSpins(this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(this.GetAppropriateReelSet(), 1));
        }

        public override PhantomSample GetIntroMusic()
        {
            return this.pAssetMap_GCHD.pSample_GC_Intro;
        }

        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);
            // The per-reel trigger sound plays only when the landed reel and every reel before it
            // contain symbol 12, so a bonus that lands after a reel without symbol 12 stays
            // silent; pSample_BonusTrigs is indexed by reel ID.
            if ((base.GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0) && this.AllPreviousReelsHaveSymbol(iSetID, iReelID, 12))
            {
                this.pAssetMap_GCHD.pSample_BonusTrigs[iReelID].Play();
            }
        }

        public override void HandleShowPaycharts(SlotEvent e)
        {
            base.assetMap_HydraBase.pSample_help.Play();
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The bundle key must be present in pLoadedBundles, or the dictionary indexer throws
            // KeyNotFoundException; every later Init step needs this map.
            this.pAssetMap_GCHD = new GorillaChiefHDAssetMap(pLoadedBundles["GorillaChiefHD.unity3d"], stageWidth, stageHeight);
        }

        public override void InitBonus()
        {
            base.InitBonus();
            // Bonus 3 starts the reveal: state 1 lets UpdateBonus build the reveal animations once
            // the dummy timer has no pending actions.
            if (this.GetCurrentBonusID() == 3)
            {
                this.pAssetMap_GCHD.pSample_MYSTERY_SYMBOL.Play();
                this.pAssetMap_GCHD.pSample_Leaves.Play();
                this.iSubGameState = 1;
            }
        }

        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            if (this.GetCurrentBonusID() == 93)
            {
                base.SetFreeSpinWinOffset();
            }
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // Registers the free-spin sample with the celebration manager, whose
            // StartFreeSpinMusic and StopFreeSpinMusic are called in DoClickToStartClicked and
            // InitFSTransOut.
            base.pSlotCelebrationManager.InitFreeSpinSamples(this.pAssetMap_GCHD.pSample_BONUS_TUNE_W_AMBIENCE, null, null);
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            // Builds a 2 by 5 by 1 table for the free-spin cheat; only the first set's five
            // entries are filled, so the second set keeps zeros.
            int[][][] cheats = new int[2][][];
            for (int i = 0; i < 2; i++)
            {
                cheats[i] = new int[5][];
                for (int j = 0; j < 5; j++)
                {
                    cheats[i][j] = new int[1];
                }
            }
            cheats[0][0][0] = 0x26;
            cheats[0][1][0] = 30;
            cheats[0][2][0] = 0x54;
            cheats[0][3][0] = 20;
            cheats[0][4][0] = 0x27;
            base.pCheatWindow.ActivateFreeSpinCheat(cheats);
            // Both custom cheats call back into this class: TriggerBigWin sets the reels and
            // RevealABonus toggles the forced reveal.
            base.pCheatWindow.AddCustomCheat("Big Win", TriggerBigWin, true);
            base.pCheatWindow.AddCustomCheat("RevealBonus", RevealABonus, true);
        }

        protected override void InitFSTallyBonus()
        {
            base.InitFSTallyBonus();
            this.pAssetMap_GCHD.pSample_CYMROLL.Play();
            this.pAssetMap_GCHD.pSample_GONG.Play();
        }

        protected override void InitFSTransIn()
        {
            base.InitFSTransIn();
            float time = PhantomUtil.PhantomGetTimeMS();
            if (!base.bInstaSpinsEnabled)
            {
                // Unless insta spins are on, the transition image fades in at once, starts fading
                // out 500 ms later, and the transition sound plays at the start.
                this.pSprite_TransitionAnim.QueueFade(time, 0f, 1f, 250f);
                this.pSprite_TransitionAnim.QueueFade((time + 500f), 1f, 0f, 250f);
                this.pSprite_TransitionAnim.QueuePlaySound(time, this.pAssetMap_GCHD.pSample_GC_Transition, false);
                // The dummy action starts 250 ms in, when the fade-in is due to end, and
                // UpdateFSTransIn waits for it; with insta spins nothing is queued for the timer
                // to hold.
                time += 250f;
                this.pSprite_GC_DummyTimer.QueueDummyAction(time, 1f);
            }
        }

        protected override void InitFSTransOut()
        {
            base.InitFSTransOut();
            float time = PhantomUtil.PhantomGetTimeMS();
            // The music stops even with insta spins; only the visuals are skipped.
            base.pSlotCelebrationManager.StopFreeSpinMusic(500f);
            if (!base.bInstaSpinsEnabled)
            {
                this.pSprite_TransitionAnim.QueuePlaySound(time, this.pAssetMap_GCHD.pSample_GC_Transition, false);
                this.pSprite_TransitionAnim.QueueFade(time, 0f, 1f, 250f);
                // The 300 ms dummy action lines up with the fade-out that starts at +300, so
                // UpdateFSTransOut restores normal spins when the fade-out is due to begin.
                this.pSprite_GC_DummyTimer.QueueDummyAction(time, 300f);
                this.pSprite_TransitionAnim.QueueFade((time + 300f), 1f, 0f, 250f);
            }
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            // Replaces whatever the base created; every `as GorillaChiefHDMathModel` cast in this
            // class depends on it, and pMaths needs InitAssetBundles to have run.
            this.mathModel = new GorillaChiefHDMathModel();
            this.mathModel.SetMathLoader(this.pAssetMap_GCHD.pMaths);
            this.mathModel.InitMathVars();
        }

        public override void InitPaycharts()
        {
            // Adds five pages, each from help texture 2, to match m_iNumberOfPaycharts = 5; each
            // element below pairs a help texture with the coordinate rect of the same index.
            base.m_pPaychartObject = new HydraPaychart();
            base.m_pPaychartObject.SetPayglassDrawRect(this.pAssetMap_GCHD.pSlotCoords.GetRect(2));
            base.m_pPaychartObject.AddPaychartPage(this.pAssetMap_GCHD.pTextures_HelpPieces[2]);
            base.m_pPaychartObject.AddPaychartPage(this.pAssetMap_GCHD.pTextures_HelpPieces[2]);
            base.m_pPaychartObject.AddPaychartPage(this.pAssetMap_GCHD.pTextures_HelpPieces[2]);
            base.m_pPaychartObject.AddPaychartPage(this.pAssetMap_GCHD.pTextures_HelpPieces[2]);
            base.m_pPaychartObject.AddPaychartPage(this.pAssetMap_GCHD.pTextures_HelpPieces[2]);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x1f], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x1f), 0, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[30], this.pAssetMap_GCHD.pSlotCoords.GetRect(30), 0, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[5], this.pAssetMap_GCHD.pSlotCoords.GetRect(5), 0, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[3], this.pAssetMap_GCHD.pSlotCoords.GetRect(3), 0, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[4], this.pAssetMap_GCHD.pSlotCoords.GetRect(4), 0, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x1d], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x1d), 1, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x1c], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x1c), 1, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x1b], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x1b), 1, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x1a], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x1a), 1, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x19], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x19), 1, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[3], this.pAssetMap_GCHD.pSlotCoords.GetRect(3), 0, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[4], this.pAssetMap_GCHD.pSlotCoords.GetRect(4), 0, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[5], this.pAssetMap_GCHD.pSlotCoords.GetRect(5), 1, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x13], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x13), 1, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x18], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x18), 2, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x17], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x17), 2, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x16], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x16), 2, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x15], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x15), 2, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[20], this.pAssetMap_GCHD.pSlotCoords.GetRect(20), 2, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x13], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x13), 2, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[5], this.pAssetMap_GCHD.pSlotCoords.GetRect(5), 2, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x12], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x12), 3, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[11], this.pAssetMap_GCHD.pSlotCoords.GetRect(11), 3, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[12], this.pAssetMap_GCHD.pSlotCoords.GetRect(12), 3, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[13], this.pAssetMap_GCHD.pSlotCoords.GetRect(13), 3, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[14], this.pAssetMap_GCHD.pSlotCoords.GetRect(14), 3, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[15], this.pAssetMap_GCHD.pSlotCoords.GetRect(15), 3, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x10], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x10), 3, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[0x11], this.pAssetMap_GCHD.pSlotCoords.GetRect(0x11), 3, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[10], this.pAssetMap_GCHD.pSlotCoords.GetRect(10), 4, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[9], this.pAssetMap_GCHD.pSlotCoords.GetRect(9), 4, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[7], this.pAssetMap_GCHD.pSlotCoords.GetRect(7), 4, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[8], this.pAssetMap_GCHD.pSlotCoords.GetRect(8), 4, false, 2);
            base.m_pPaychartObject.AddElementTexture(this.pAssetMap_GCHD.pTextures_HelpPieces[6], this.pAssetMap_GCHD.pSlotCoords.GetRect(6), 4, false, 2);
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            // The list must exist before the first RenderGameOverlay, which walks it every frame.
            this.pList_RevealAnims = new PhantomArrayList<PhantomSprite>();
            this.pSprite_TransitionAnim = new PhantomSprite();
            this.pSprite_TransitionAnim.CreateFromPhantomTexture(this.pAssetMap_GCHD.pTexture_Transition);
            this.pSprite_TransitionAnim.SetMidPosition(base.GetReelPlateDrawRect().Center());
            // Starts fully transparent, so it stays hidden until a free-spin transition fades it
            // in.
            this.pSprite_TransitionAnim.SetFadeLevel(0f);
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
            base.reelPlateDrawable = this.pAssetMap_GCHD.pTexture_ReelPlateA;
            base.freeSpinReelPlateDrawable = this.pAssetMap_GCHD.pTexture_FSReelPlateA;
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // 13 matches the symbol arrays and the 0 to 12 loops in InitSymbolLists; 5 reels by 4
            // rows gives the 20 cells per set used by SetupCollectablesInfo.
            this.animatingSymbolCount = 13;
            this.m_iNumberOfPaylines = 50;
            this.m_iNumberOfPaycharts = 5;
            this.m_iPaylinesBetCount = 50L;
            this.m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            this.iNumberOfReels = 5;
            this.iNumberOfRows = 4;
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();
            // Reel set 0 uses the main symbols and set 1 the free-spin symbols, both with the
            // payline shapes and colours from InitPaylineRenderer.
            this.InitReelSet(0, this.m_iBetPerLine, this.pSymbols_Main, this.pPaylineConfiguration.GetPaylineShapes(), this.pPaylineConfiguration.GetPaylineColors(), (this.mathModel as GorillaChiefHDMathModel).GetReelProbsForSet(0));
            this.InitReelSet(1, this.m_iBetPerLine, this.pSymbols_Free, this.pPaylineConfiguration.GetPaylineShapes(), this.pPaylineConfiguration.GetPaylineColors(), (this.mathModel as GorillaChiefHDMathModel).GetReelProbsForSet(0));
        }

        protected override void InitSymbolLists()
        {
            int iSymbolID = 0;
            // Rect 6 of the shared layout clips the reveal and bonus animations and also sets the
            // width and height of every symbol.
            PhantomRect rect = this.pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(6);
            this.pAssetMap_GCHD.pAEC_RevealAnim.CreateRelativeClipRect(rect);
            this.pAssetMap_GCHD.pAEC_BonusSymbolAnim.CreateRelativeClipRect(rect);
            for (iSymbolID = 0; iSymbolID < 13; iSymbolID++)
            {
                HydraSymbol symbol1 = new HydraSymbol(iSymbolID, this.pAssetMap_GCHD.pAnimTilemap_Main[iSymbolID], this.pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(6).w, this.pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(6).h);
                symbol1.SetSymbolPay(this.mathModel.GetHydraSymbolPays(iSymbolID));
                // Only main symbols receive ranks; InitSymbolRanks sets ranks 0 to 7 explicitly
                // and leaves 8 to 12 to the base.
                symbol1.SetSymbolRank(this.iSymbolRank[iSymbolID]);
                this.pSymbols_Main[iSymbolID] = symbol1;
            }
            for (iSymbolID = 0; iSymbolID < 13; iSymbolID++)
            {
                HydraSymbol symbol2 = new HydraSymbol(iSymbolID, this.pAssetMap_GCHD.pAnimTilemap_Free[iSymbolID], this.pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(6).w, this.pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(6).h);
                symbol2.SetSymbolPay(this.mathModel.GetHydraSymbolPays(iSymbolID));
                this.pSymbols_Free[iSymbolID] = symbol2;
            }
            // Symbol 0 is the wild in both sets and has the wild sound; only the main set gets
            // animation components, for symbols 0 and 12.
            this.pSymbols_Main[0].SetWinningSound(this.pAssetMap_GCHD.pSample_WILD);
            this.pSymbols_Free[0].SetWinningSound(this.pAssetMap_GCHD.pSample_WILD);
            this.pSymbols_Main[0].SetAECompAsSymbolAnimation(this.pAssetMap_GCHD.pAEC_GorillaChiefSymbolAnim);
            this.pSymbols_Main[12].SetAECompAsSymbolAnimation(this.pAssetMap_GCHD.pAEC_BonusSymbolAnim);
            this.pSymbols_Main[0].SetWildBehavior(true, true);
            this.pSymbols_Free[0].SetWildBehavior(true, true);
            // Symbol 12 is the bonus and scatter symbol in both sets, and its scatters must be on
            // adjacent reels; its math-model pays are replaced by a fixed table that is 0 at
            // indexes 0 to 3 and 2 from index 4 on.
            this.pSymbols_Main[12].SetIsBonusSymbol(true);
            this.pSymbols_Free[12].SetIsBonusSymbol(true);
            this.pSymbols_Main[12].SetIsScatterSymbol(true);
            this.pSymbols_Main[12].SetScatterCountingBehavior(false);
            this.pSymbols_Main[12].SetScattersMustBeAdjacentBehavior(true);
            this.pSymbols_Main[12].SetSymbolPay(new int[] { 0, 0, 0, 0, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 });
            this.pSymbols_Free[12].SetIsScatterSymbol(true);
            this.pSymbols_Free[12].SetScatterCountingBehavior(false);
            this.pSymbols_Free[12].SetScattersMustBeAdjacentBehavior(true);
            this.pSymbols_Free[12].SetSymbolPay(new int[] { 0, 0, 0, 0, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 });
        }

        protected override void InitSymbolRanks()
        {
            base.InitSymbolRanks();
            this.iSymbolRank[0] = 0;
            this.iSymbolRank[1] = 1;
            this.iSymbolRank[2] = 2;
            this.iSymbolRank[3] = 3;
            this.iSymbolRank[4] = 4;
            this.iSymbolRank[5] = 5;
            this.iSymbolRank[6] = 6;
            this.iSymbolRank[7] = 7;
        }

        public override void InitPaylineRenderer()
        {
            // This configuration supplies the payline shapes and colours read in InitReelSets, so
            // it must be set before that call.
            this.pPaylineConfiguration = new PaylineConfiguration_50_Lines_GPlus_5x4();
        }

        public override void InitInfotexts()
        {
            base.InitInfotexts();
        }

        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            // The reveal symbol is chosen once per spin; with the cheat on it is forced to 12, so
            // symbol 11 turns into bonus symbols and counts toward free spins.
            if (!this.bRevealABonusCheatEnabled)
            {
                this.iSymbolThatsGoingToReveal = (this.mathModel as GorillaChiefHDMathModel).GetRevealSymbol();
            }
            else
            {
                this.iSymbolThatsGoingToReveal = 12;
            }
        }

        private void RevealABonus(ButtonEvent e)
        {
            // Toggles rather than sets, so a second press cancels it; UpdateBonus also clears it
            // after a reveal completes.
            this.bRevealABonusCheatEnabled = !this.bRevealABonusCheatEnabled;
            PhantomLog.Debug("Reveal A Bonus == " + this.bRevealABonusCheatEnabled);
        }

        private void TriggerBigWin(ButtonEvent e)
        {
            HydraReelSet reelSet = base.pListReelSets.At(this.GetAppropriateReelSet());
            // Sized for five reels. Each reel takes one fixed position, which is applied to the
            // reel directly, then registered as the cheat positions before the reels are set to
            // use them.
            int[][] positions = new int[5][];
            for (int i = 0; i < reelSet.GetNumberOfReels(); i++)
            {
                positions[i] = new int[1];
            }
            positions[0][0] = 67;
            positions[1][0] = 62;
            positions[2][0] = 60;
            positions[3][0] = 61;
            positions[4][0] = 62;
            for (int i = 0; i < reelSet.GetNumberOfReels(); i++)
            {
                reelSet.GetReel(i).SetReelPosition(positions[i][0]);
            }
            base.pListReelSets.At(this.GetAppropriateReelSet()).CheatAllReels(positions);
            base.pListReelSets.At(this.GetAppropriateReelSet()).SetReelsToCheat();
        }

        protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            // Builds a new line on each call with the same leading-run scan as
            // AddCorrectAmountOfBonusSymbolsToTheWinningLineInfoForFreeSpinsAndTransInBonuses.
            PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
            HydraSymbol item = null;
            int iReelSet = iSetIDToQuery;
            WinningLineInfo info = new WinningLineInfo();
            info.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            for (int i = 0; i < base.pListReelSets[iReelSet].GetNumberOfReels(); i++)
            {
                if ((this.GetNumberOfSymbolsOnReel(iReelSet, i, 12)==0) && (this.GetNumberOfSymbolsOnReel(iReelSet, i, 11)==0))
                {
                    break;
                }
                for (int j = 1; j < (base.pListReelSets[iReelSet].GetNumberOfVisibleRowsForReel(i) + 1); j++)
                {
                    item = base.pListReelSets[iReelSet].GetHydraSymbolImage(i, j);
                    if (item.IsBonusSymbol() && (this.GameDoesAdjacentBonusTriggers() && (this.GetNumberOfBonusSymbolsOnReel(iReelSet, i) != 0)))
                    {
                        info.AddSymbolOfInterest(i, j);
                        info.SetWinningHydraSymbol(item);
                        symbolsInPayline.Add(item);
                    }
                }
            }
            info.winningSymbolCount = symbolsInPayline.Size();
            info.SetSymbolsInPayline(symbolsInPayline);
            info.payboxColor = new PhantomColor(0.9921569f, 0.5490196f, 0f, 1f);
            // The line is added to the reel set's winning lines only for bonuses that show payline
            // info, and is assigned to pBonusInfo in either case.
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                base.pListReelSets[iReelSet].AddWinningLine(info);
            }
            pBonusInfo.line = info;
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            // Updating the dummy timer here is what advances its queued actions, though it is
            // never drawn; the reveal sprites are drawn after the transition image, so they appear
            // on top of it.
            this.pSprite_GC_DummyTimer.Update();
            this.pSprite_TransitionAnim.Update();
            this.pSprite_TransitionAnim.Draw();
            for (int i = 0; i < this.pList_RevealAnims.Size(); i++)
            {
                this.pList_RevealAnims.At(i).Update();
                this.pList_RevealAnims.At(i).Draw();
            }
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            // Reels times the visible rows of reel 0, for example 5 by 4 = 20, is set for both
            // reel sets.
            int ammountOfCollectablesForPopulationPerReel = (base.pListReelSets[0].GetNumberOfReels() * base.pListReelSets[0].GetNumberOfVisibleRowsForReel(0));
            collectableInfo.SetReelSetInfo(0, ammountOfCollectablesForPopulationPerReel, -1);
            collectableInfo.SetReelSetInfo(1, ammountOfCollectablesForPopulationPerReel, 0x5c);
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            // State 1 runs once the dummy timer has no pending actions: it places a reveal
            // animation over every symbol-11 cell in reels 0 to 4, rows 1 to 4, and then swaps
            // those cells.
            if (((this.GetCurrentBonusID() == 3) && this.pSprite_GC_DummyTimer.ActionsComplete()) && (this.iSubGameState == 1))
            {
                float timeMS = PhantomUtil.PhantomGetTimeMS();
                int sizePopulation = 0;
                // Copied before the loops; ResetSpinBasedVariables fixes this value for the spin.
                int symbolType = this.iSymbolThatsGoingToReveal;
                for (int i = 0; i < 5; i++)
                {
                    for (int z = 1; z < 5; z++)
                    {
                        if (this.GetSymbolImageIndex(this.GetAppropriateReelSet(), i, z) == 11)
                        {
                            sizePopulation++;
                            PhantomSprite item = new PhantomSprite(this.pAssetMap_GCHD.pAEC_RevealAnim);
                            item.SetFadeLevel(1f);
                            item.SetMidPosition(this.GetSymbolMidPosition(this.GetAppropriateReelSet(), i, z));
                            item.SetCurrentTile(0);
                            this.pList_RevealAnims.Add(item);
                        }
                    }
                }
                // With insta spins the sprites are still added but not started.
                for (int j = 0; j < this.pList_RevealAnims.Size(); j++)
                {
                    if (!base.bInstaSpinsEnabled)
                    {
                        this.pList_RevealAnims.At(j).QueueStartAnimation(timeMS);
                    }
                }
                // The swap must follow the sprite pass, because it removes the symbol-11 cells
                // that pass looks for; in the other order no animations would be placed.
                for (int i = 0; i < 5; i++)
                {
                    for (int z = 1; z < 5; z++)
                    {
                        if (this.GetSymbolImageIndex(this.GetAppropriateReelSet(), i, z) == 11)
                        {
                            sizePopulation++;
                            this.SetSymbolType(this.GetAppropriateReelSet(), i, z, symbolType);
                        }
                    }
                }
                // The 1000 ms offset holds off state 2 while the animations play; with insta spins
                // no wait is queued.
                timeMS += 1000f;
                if (!base.bInstaSpinsEnabled)
                {
                    this.pSprite_GC_DummyTimer.QueueDummyAction(timeMS, 100f);
                }
                this.iSubGameState = 2;
            }
            else if (((this.GetCurrentBonusID() == 3) && (this.iSubGameState == 2)) && this.pSprite_GC_DummyTimer.ActionsComplete())
            {
                int iAnim;
                // State 2 checks the free-spin conditions again with the revealed symbols in
                // place. A met condition during free spins marks a retrigger, and queued entries
                // with ID 0x5d or 0x5c get their lines rebuilt.
                if (this.FreeSpinTriggerConditionsMet())
                {
                    if (base.IsDoingFreeSpins)
                    {
                        this.bHasRetriggered = true;
                    }
                    int index = 0;
                    PhantomArrayList<BonusInformation> relevantTaskQueue = this.GetRelevantTaskQueue();
                    for (index = 0; index < relevantTaskQueue.Size(); index++)
                    {
                        BonusInformation information = relevantTaskQueue.At(index);
                        if ((information.iUniqueID == 0x5d) || (information.iUniqueID == 0x5c))
                        {
                            this.AddCorrectAmountOfBonusSymbolsToTheWinningLineInfoForFreeSpinsAndTransInBonuses(information.line);
                        }
                    }
                }
                // Pending actions are cleared before the sprites are dropped; then the step resets
                // to 0, CheckPayoutStatus is called, and the reveal cheat is turned off for later
                // spins.
                for (iAnim = 0; iAnim < this.pList_RevealAnims.Size(); iAnim++)
                {
                    this.pList_RevealAnims.At(iAnim).ClearActionsQueue();
                }
                this.pList_RevealAnims.Clear();
                this.iSubGameState = 0;
                this.CheckPayoutStatus();
                this.bRevealABonusCheatEnabled = false;
            }
        }

        protected override void UpdateFSTallyBonus()
        {
            if (this.pSprite_TallyText.ActionsComplete())
            {
                this.CheckPayoutStatus();
            }
        }

        protected override void UpdateFSTransIn()
        {
            base.UpdateFSTransIn();
            // Once the transition's dummy action ends, the ambience and hit sounds are queued 500
            // ms and 300 ms ahead unless insta spins are on, and CheckPayoutStatus is called;
            // DoClickToStartClicked later fades that ambience out.
            if (this.pSprite_GC_DummyTimer.ActionsComplete())
            {
                float timeMS = PhantomUtil.PhantomGetTimeMS();
                if (!base.bInstaSpinsEnabled)
                {
                    this.pSprite_GC_DummyTimer.QueuePlaySound((timeMS + 500f), this.pAssetMap_GCHD.pSample_PUSH_TO_START_AMBIENCE, true);
                    this.pSprite_ReelFrame.QueuePlaySound((timeMS + 300f), this.pAssetMap_GCHD.pSample_TRANSITION_HIT);
                }
                this.CheckPayoutStatus();
            }
        }

        protected override void UpdateFSTransOut()
        {
            base.UpdateFSTransOut();
            if (this.pSprite_GC_DummyTimer.ActionsComplete())
            {
                // Normal spins are restored only after the transition-out dummy action has
                // finished.
                this.CalibrateNormalSpins();
                this.CheckPayoutStatus();
            }
        }

        protected override void InitAfterTransitionBonus()
        {
            float inTimeMS = PhantomUtil.PhantomGetTimeMS();
            if (!base.bInstaSpinsEnabled)
            {
                // Queues a 10 ms pause for UpdateAfterTransitionBonus to wait on; with insta spins
                // nothing is queued.
                this.pSprite_GC_DummyTimer.QueueDummyAction(inTimeMS, 10f);
            }
        }

        protected override void UpdateAfterTransitionBonus()
        {
            base.UpdateAfterTransitionBonus();
            if (this.pSprite_GC_DummyTimer.ActionsComplete())
            {
                this.CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Returns whether the target reel and every reel before it contain iSymbol in rows 1 to 4.
        /// Example: reels 0 and 1 hold it, reel 2 does not, reel 3 does. The first miss is reel 2,
        /// so reels 0 and 1 give true, reels 2 to 4 give false, and reel 3's hit is ignored.
        /// </summary>
        public bool AllPreviousReelsHaveSymbol(int iSetID, int iTargetReel, int iSymbol)
        {
            int index = 0;
            int reel = -1;
            bool[] flagArray = new bool[5];
            bool[] flagArray2 = new bool[5];
            // First pass: one flag per reel, set when any of rows 1 to 4 holds iSymbol.
            for (index = 0; index < 5; index++)
            {
                for (int j = 1; j < 5; j++)
                {
                    if (this.GetSymbolImageIndex(iSetID, index, j) == iSymbol)
                    {
                        flagArray[index] = true;
                        break;
                    }
                    else if (this.GetSymbolImageIndex(iSetID, index, j) != iSymbol)
                    {
                        flagArray[index] = false;
                    }
                }
            }
            // Second pass copies the flags up to the first reel without the symbol and stores that
            // reel's index in reel.
            for (index = 0; index < this.iNumberOfReels; index++)
            {
                if (flagArray[index])
                {
                    flagArray2[index] = true;
                    continue;
                }
                if (!flagArray[index])
                {
                    flagArray2[index] = false;
                    reel = index;
                    break;
                }
            }
            // Third pass clears every reel after that first miss; when no reel misses, reel stays
            // -1 and all flags stand.
            for (index = 0; index < this.iNumberOfReels; index++)
            {
                if ((index > reel) && (reel != -1))
                {
                    flagArray2[index] = false;
                }
            }
            return flagArray2[iTargetReel];
        }

        /// <summary>
        /// True when this spin's reveal turns symbol 11 into bonus symbol 12, so the 11s count
        /// toward the bonus total.
        /// </summary>
        private bool WillBonusSymbolReveal()
        {
            return (this.iSymbolThatsGoingToReveal == 12);
        }
    }
}
