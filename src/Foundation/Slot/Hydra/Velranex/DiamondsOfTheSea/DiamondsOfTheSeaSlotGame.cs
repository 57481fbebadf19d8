/*
 * Runs one five-reel slot game on top of HydraReelSlotGame. The Init overrides load the asset maps
 * and math model, build a main reel set and a free-spin reel set with their symbols, sprites and
 * celebrations, and the update and render overrides tick and draw them each frame. Reel landing
 * events chain the reel stops one after another and start wild and scatter anticipation, while
 * winning-line events swap pooled symbol animations in and out. Three or more scatters queue bonus
 * tasks by numeric id, and InitBonus and UpdateBonus dispatch on that id to small substate
 * machines that wait on pSprite_BonusTimer's queued dummy actions between steps. A pick-one round
 * of four jewel boxes sets the free-spin count, a retrigger pick adds to it, and a closing tally
 * counts up the free-spin win. Cheat buttons cycle mystery symbols per reel and force scatter
 * stops.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondsOfTheSea
{
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DiamondsOfTheSeaSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Twelve symbols for reel set 0, indexed by symbol id 0 to 11. InitSymbolLists fills them
        /// through InitSymbols.
        /// </summary>
        private HydraSymbol[] pSymbol_Main { get; set; }

        /// <summary>
        /// Free-spin counterpart of pSymbol_Main, built from the free-spin assets for reel set 1.
        /// </summary>
        private HydraSymbol[] pSymbol_Free { get; set; }

        /// <summary>
        /// Pool of five pre-cloned winning animations per symbol id, laid out as [symbol][slot].
        /// GetIndexForAEComp hands the slots out in order, so several winning copies of one symbol
        /// each get their own composition instead of sharing one.
        /// </summary>
        private AnimatingAEComposition[][] pAEComp_Main { get; set; }

        /// <summary>
        /// Free-spin counterpart of pAEComp_Main, used while IsDoingFreeSpins is true.
        /// </summary>
        private AnimatingAEComposition[][] pAEComp_Free { get; set; }

        public DiamondsOfTheSeaSlotGame()
        {
        }

        /// <summary>
        /// Formats a penny amount as credit text. It is passed to the incrementer as its
        /// ValueToStringDelegate, so each intermediate count-up value uses the same formatting as
        /// the final value that UpdateFsTransOutTally writes when the count-up is skipped.
        /// </summary>
        protected virtual string CreditsDisplay(long lValue)
        {
            return HydraUtil.GetFormattedNumberStringFromPennies(lValue, true, this.m_iBetPerLine >= 100L, true, 1, this.ShowAsCash);
        }

        /// <summary>
        /// Snaps a count-up to its final text and drops every incrementer that targets the same
        /// sprite. Without the removal, the next RenderGameOverlay tick would call Update on that
        /// incrementer and overwrite the final text with an intermediate value. Under insta spins
        /// nothing is done, because InitFsTransOutTally adds no incrementer then.
        /// </summary>
        protected virtual void EndCountUp(string creditValue, PhantomSprite pSprite_Font)
        {
            if (!this.bInstaSpinsEnabled)
            {
                pSprite_Font.SetText(creditValue);
                // The loop indexes forward while it removes items, so the i-- makes the item that
                // slides into slot i get checked too. For example, with matches at 0 and 1,
                // removing 0 moves the second match to 0, and the decrement re-examines it.
                for (int i = 0; i < this.pList_Actions.Count; i++)
                {
                    DiamondsOfTheSeaSlotGame.DiamondsOfTheSeaNumberIncrementer diamondsOfTheSeaNumberIncrementer = this.pList_Actions[i] as DiamondsOfTheSeaSlotGame.DiamondsOfTheSeaNumberIncrementer;
                    if (diamondsOfTheSeaNumberIncrementer != null && diamondsOfTheSeaNumberIncrementer.GetTarget() == pSprite_Font)
                    {
                        this.pList_Actions.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the bundle named first in SlotInfo.GameSpecificBundles and a shared bundle by a
        /// fixed name. The Dictionary indexer throws KeyNotFoundException if either bundle was not
        /// loaded. Both asset maps must exist before any later Init step reads assetMapPreciousJade
        /// or pAssetMap_Velranex.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            this.assetMapPreciousJade = new DiamondsOfTheSeaAssetMap(pLoadedBundles[this.SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
            this.pAssetMap_Velranex = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
            // InitReelSets later reads the payline shapes and colours from this config, so it has
            // to be set first.
            this.pPaylineConfigData = this.assetMapPreciousJade.payLineConfigData;
        }

        /// <summary>
        /// Creates the game's math model and keeps a typed alias in pjMathModel for the cheat and
        /// pick-prize calls. The loader is attached before InitMathVars is called.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            this.mathModel = new DiamondsOfTheSeaMathModel();
            this.pjMathModel = (this.mathModel as DiamondsOfTheSeaMathModel);
            this.mathModel.SetMathLoader(this.assetMapPreciousJade.mathLoader);
            (this.mathModel as HydraPhantomMathModel).InitMathVars();
        }

        protected override void InitCoords()
        {
            base.InitCoords();
            // Midpoint 0 from the coordinate loader is the anchor position passed to nearly every
            // sprite created in InitSymbols, InitSymbolLists and InitPhantomSprites, so it must be
            // set before those run.
            this._pMidPoint = this.assetMapPreciousJade.coordLoader.GetMidPoint(0);
        }

        /// <summary>
        /// Allocates the lists and placeholder sprites that later Init steps and the per-frame
        /// hooks use. InitPhantomSprites replaces many of these sprites.
        /// pSprite_FontPaylineCreditValue, pSprite_FontFGWin and pSprite_FontFGCredit keep these
        /// instances and only get their text later. pSprite_Sound and pSprite_BonusTimer stay plain
        /// sprites that serve as action queues.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // Fifty paylines, and the bet count copies the total, so every line is bet.
            this.m_iNumberOfPaylines = 50;
            this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
            this.m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            // The action list, pick objects, prizes and overlay lists are created empty here.
            // Later code appends to them and clears them per spin instead of reallocating.
            this.pList_Actions = new List<DiamondsOfTheSeaSlotGame.DiamondsOfTheSeaAction>();
            this.fsForEachJwelbox = new List<long>();
            this.pList_PickemObjects = new List<HydraPickemObject>();
            this.pList_SymbolsOnOverlayLayer = new List<HydraSymbol>();
            this.pList_SymbolsOnOverlayLayer_SecondLayer = new List<HydraSymbol>();
            this.ListOfWiningSymbols = new List<HydraSymbol>();
            this.ListOfWiningSymbol_Aecomps = new List<AnimatingAEComposition>();
            this.pSprite_anticipatioinPickem = new List<PhantomSprite>();
            this.pSprite_ReelFrameMain = new PhantomSprite();
            this.pSprite_BkgMain = new PhantomSprite();
            this.pSprite_BkgFree = new PhantomSprite();
            this.pSprite_ReelFrameFree = new PhantomSprite();
            this.pSprite_aeCompPaylineTally = new PhantomSprite();
            this.pSprite_FontPaylineCreditValue = new PhantomSprite();
            this.pSprite_FontBigWinCreditValue = new PhantomSprite();
            this.pSprite_anticipatioinOnReelFourth = new PhantomSprite();
            this.pSprite_anticipatioinOnReelFivth = new PhantomSprite();
            this.pSprite_Sound = new PhantomSprite();
            this.pSprite_particlePicOneTransIn = new PhantomSprite();
            this.pSprite_PickOneShowDoors = new PhantomSprite();
            this.pSprite_PickOneShowDoorsRetrigger = new PhantomSprite();
            this.pSprite_pickOneJwelBoxForDoorOpen = new PhantomSprite();
            this.pSprite_PickOneAwardAnim = new PhantomSprite();
            this.pSprite_PickOneparticle = new PhantomSprite();
            this.pSprite_BonusTimer = new PhantomSprite();
            this.pSprite_aeFGWin = new PhantomSprite();
            this.pSprite_FontFGWin = new PhantomSprite();
            this.pSprite_particleFGWin = new PhantomSprite();
            this.pSprite_aeFGCredit = new PhantomSprite();
            this.pSprite_aeFGCreditGreenRays = new PhantomSprite();
            this.pSprite_aeFGCreditShine = new PhantomSprite();
            this.pSprite_FontFGCredit = new PhantomSprite();
            this.pSprite_partclePicOneOutro = new PhantomSprite();
            // Only the outer sizes are set here: four royal symbols (ids 7 to 10) and five static
            // wild columns. InitPhantomSprites fills the inner arrays of five.
            this.pSprite_RoyalSymbols = new PhantomSprite[4][];
            this.pSprite_RoyalSymbols_Free = new PhantomSprite[4][];
            this.pSprite_DragonStaticSymbols = new PhantomSprite[5][];
            this.pSprite_DragonStaticSymbols_Free = new PhantomSprite[5][];
        }

        /// <summary>
        /// Builds the twelve HydraSymbol objects for one reel set, giving each its pay table and a
        /// clone of its base animation. Royal symbols also get a texture sprite on the given attach
        /// layer, and fixed ids then get their special roles. The compositions set here are the
        /// originals that AddSymbolAeComps saves and ResetSymbolAeComps puts back.
        /// </summary>
        private void InitSymbols(HydraSymbol[] symbols, AnimatingAEComposition[] aeSymbols, int attachLayer, string[] symbolNames)
        {
            // Rect 8 gives the width and height shared by all twelve symbols.
            PhantomRect rect = this.assetMapPreciousJade.coordLoader.GetRect(8);
            for (int i = 0; i < 12; i++)
            {
                HydraSymbol hydraSymbol = new HydraSymbol(i, null, rect.w, rect.h);
                hydraSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
                // Each symbol gets its own clone, so the twelve symbols never share one
                // composition instance.
                hydraSymbol.SetAECompAsSymbolAnimation(aeSymbols[i].Clone());
                // Only ids 7 to 10 take a texture, looked up by the symbol name at the same index
                // in symbolNames.
                if (this.IsRoyalSymbol(i))
                {
                    PhantomTexture phantomTextureFromJSON = this.assetMapPreciousJade.GetPhantomTextureFromJSON(symbolNames[i]);
                    PhantomSprite pSprite = PhantomSpriteFactory.CreateTextureSprite(phantomTextureFromJSON, this._pMidPoint, 1f);
                    hydraSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().ReplaceLayerWithPhantomSprite(attachLayer, pSprite, false);
                }
                symbols[i] = hydraSymbol;
                // Attached layers, such as the royal texture or a particle layer, animate together
                // with their composition.
                symbols[i].GetAECompSymbolAnimations().At(0).GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }
            // Id 11 is marked as bonus and scatter. AddPrePayBonusRoundsToQueue counts it, and
            // SetWinningLinesForBonus finds it through IsBonusSymbol.
            symbols[11].SetIsBonusSymbol(true);
            symbols[11].SetIsScatterSymbol(true);
            symbols[11].SetRenderBehavior(true, true);
            // Id 0 is the wild. IsWildLandedOnEntireReelsUpto, CheckDragonWildSymbolLanded and
            // ResortWinningLines test for it.
            symbols[0].SetWildBehavior(true, true);
            symbols[0].SetRenderBehavior(true, true);
            // Only ids 2 and 3 get a winning sound here. ResortWinningLines and
            // PlayWinningSymbolSound both rely on that sound.
            symbols[2].SetWinningSound(this.assetMapPreciousJade.pSample_Tree);
            symbols[3].SetWinningSound(this.assetMapPreciousJade.pSample_Coins);
        }

        /// <summary>
        /// True for ids 0 to 4 and 11; false for every other id.
        /// </summary>
        private bool IsOverSizedSymbol(int symbolId)
        {
            return symbolId == 0 || symbolId == 11 || symbolId == 1 || symbolId == 3 || symbolId == 2 || symbolId == 4;
        }

        /// <summary>
        /// Reels 0 to 4 use coordinate rects 3 to 7. For example, reel 2 reads rect 5.
        /// </summary>
        private PhantomRect GetClipRectForReel(int iReelID)
        {
            return this.assetMapPreciousJade.coordLoader.GetRect(3 + iReelID);
        }

        /// <summary>
        /// Always reports false.
        /// </summary>
        private bool IsBigWin()
        {
            return false;
        }

        public override void InitPhantomSamples()
        {
            base.InitPhantomSamples();
            // The reel-spin sample serves as the storyboard music that StartStoryboardMusic fades
            // in.
            this.m_pSampleStoryBoardMusic = this.assetMapPreciousJade.pSample_Reel_Spin;
        }

        /// <summary>
        /// Fades the storyboard music in only in the base game, so free spins keep their own music.
        /// The intro is faded out in both cases.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            if (!this.IsDoingFreeSpins && this.m_pSampleStoryBoardMusic != null)
            {
                this.m_pSampleStoryBoardMusic.SetFade(fFadeInTime, this.m_pSampleStoryBoardMusic.GetVolume(), 100);
            }
            this.FadeOutIntro(fFadeInTime);
        }

        protected override void FadeOutIntro(float fFadeTime)
        {
            // The flag is cleared before the fade is queued, so a repeat call does not queue a
            // second fade on the same intro sample.
            if (this.bSampleIntroPlaying)
            {
                this.bSampleIntroPlaying = false;
                this.pSprite_IntroMusicController.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fFadeTime, this.m_pSampleIntro, true);
            }
        }

        public override void UpdateSpinningReelsState()
        {
            base.UpdateSpinningReelsState();
            // Once no reel is still spinning, the storyboard music is stopped with 3000.
            if (!this.AreAnyReelsSpinning())
            {
                this.StopStoryboardMusic(3000f);
            }
        }

        /// <summary>
        /// Switches to reel set 1 and cross-fades the backgrounds and frames. Both sets stay in
        /// pListReelSets, and only the active, visible one spins and draws. Insta spins skip the
        /// fades, so the fade levels stay as they were.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            this.pListReelSets.At(0).SetIsActive(false);
            this.pListReelSets.At(0).SetIsVisible(false);
            this.pListReelSets.At(1).SetIsActive(true);
            this.pListReelSets.At(1).SetIsVisible(true);
            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_BkgFree.SetFadeLevel(1f);
                this.pSprite_ReelFrameFree.SetFadeLevel(1f);
                this.pSprite_BkgMain.SetFadeLevel(0f);
                this.pSprite_ReelFrameMain.SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// Mirror of CalibrateFreeSpins: restores reel set 0 and shows the main background and
        /// frame.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            this.pListReelSets.At(1).SetIsActive(false);
            this.pListReelSets.At(1).SetIsVisible(false);
            this.pListReelSets.At(0).SetIsActive(true);
            this.pListReelSets.At(0).SetIsVisible(true);
            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_BkgFree.SetFadeLevel(0f);
                this.pSprite_ReelFrameFree.SetFadeLevel(0f);
                this.pSprite_BkgMain.SetFadeLevel(1f);
                this.pSprite_ReelFrameMain.SetFadeLevel(1f);
            }
        }

        public override void UpdateFreeSpinsTriggeredState()
        {
            base.UpdateFreeSpinsTriggeredState();
        }

        public override PhantomSample GetIntroMusic()
        {
            return this.assetMapPreciousJade.pSample_Game_Intro;
        }

        /// <summary>
        /// Registers the game's cheat buttons. The free-spin cheat fills the first stop of each of
        /// the five reels in the first of three entries. Each reel button's index is stored in
        /// cheatButtonIndexes, so CheatRefreshButtons and the cycle handlers relabel and recolour
        /// the right button.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            int[][][] pCheatFreespinReelStops = HydraUtil.CreateActiveReelStops(3, 5);
            pCheatFreespinReelStops[0][0][0] = 136;
            pCheatFreespinReelStops[0][1][0] = 143;
            pCheatFreespinReelStops[0][2][0] = 121;
            pCheatFreespinReelStops[0][3][0] = 123;
            pCheatFreespinReelStops[0][4][0] = 0;
            this.pCheatWindow.AddCustomCheat("Reel0", new HydraPhantomButton.HandleButtonEvent(this.CheatReel0MysterySymbol), true);
            this.cheatButtonIndexes[0] = this.pCheatWindow.GetLastCustomButtonIndex();
            this.pCheatWindow.AddCustomCheat("Reel1", new HydraPhantomButton.HandleButtonEvent(this.CheatReel1MysterySymbol), true);
            this.cheatButtonIndexes[1] = this.pCheatWindow.GetLastCustomButtonIndex();
            this.pCheatWindow.AddCustomCheat("Reel2", new HydraPhantomButton.HandleButtonEvent(this.CheatReel2MysterySymbol), true);
            this.cheatButtonIndexes[2] = this.pCheatWindow.GetLastCustomButtonIndex();
            this.pCheatWindow.AddCustomCheat("Reel3", new HydraPhantomButton.HandleButtonEvent(this.CheatReel3MysterySymbol), true);
            this.cheatButtonIndexes[3] = this.pCheatWindow.GetLastCustomButtonIndex();
            this.pCheatWindow.AddCustomCheat("Reel4", new HydraPhantomButton.HandleButtonEvent(this.CheatReel4MysterySymbol), true);
            this.cheatButtonIndexes[4] = this.pCheatWindow.GetLastCustomButtonIndex();
            this.pCheatWindow.AddCustomCheat("Clear Mystery Cheat", new HydraPhantomButton.HandleButtonEvent(this.CheatClear), true);
            this.cheatMysterySymbolIndex = this.pCheatWindow.GetLastCustomButtonIndex();
            this.pCheatWindow.AddCustomCheat("Kill FS", new HydraPhantomButton.HandleButtonEvent(this.KillFs), true);
            this.pCheatWindow.AddCustomCheat("Free Spin", new HydraPhantomButton.HandleButtonEvent(this.CheatFreeSpins), false);
            this.pCheatWindow.ActivateFreeSpinCheat(pCheatFreespinReelStops);
            this.CheatRefreshButtons();
        }

        /// <summary>
        /// Sets the free-spin count to 0 while any reel is spinning, and to 1 when all reels are
        /// idle.
        /// </summary>
        private void KillFs(ButtonEvent e)
        {
            if (this.AreAnyReelsSpinning())
            {
                this.SetNumberOfFreeSpins(0);
            }
            else
            {
                this.SetNumberOfFreeSpins(1);
            }
        }

        /// <summary>
        /// Colours each reel button by whether it holds a mystery symbol (index not -1). The clear
        /// button is always passed true.
        /// </summary>
        private void CheatRefreshButtons()
        {
            this.pCheatWindow.SetCheatTextColor(this.cheatButtonIndexes[0], this.iCheatReel0MysterySymbolIndex != -1);
            this.pCheatWindow.SetCheatTextColor(this.cheatButtonIndexes[1], this.iCheatReel1MysterySymbolIndex != -1);
            this.pCheatWindow.SetCheatTextColor(this.cheatButtonIndexes[2], this.iCheatReel2MysterySymbolIndex != -1);
            this.pCheatWindow.SetCheatTextColor(this.cheatButtonIndexes[3], this.iCheatReel3MysterySymbolIndex != -1);
            this.pCheatWindow.SetCheatTextColor(this.cheatButtonIndexes[4], this.iCheatReel4MysterySymbolIndex != -1);
            this.pCheatWindow.SetCheatTextColor(this.cheatMysterySymbolIndex, true);
        }

        /// <summary>
        /// Clears the model's cheat and resets all five reel indexes to -1, the "no mystery symbol"
        /// value used by the cycle handlers. isMysteryCheatOff is toggled here, not set.
        /// </summary>
        private void CheatClear(ButtonEvent e)
        {
            this.pjMathModel.ClearCheat();
            this.isMysteryCheatOff = !this.isMysteryCheatOff;
            this.iCheatReel0MysterySymbolIndex = -1;
            this.iCheatReel1MysterySymbolIndex = -1;
            this.iCheatReel2MysterySymbolIndex = -1;
            this.iCheatReel3MysterySymbolIndex = -1;
            this.iCheatReel4MysterySymbolIndex = -1;
            this.CheatRefreshButtons();
        }

        /// <summary>
        /// Returns the label for a cheat index. Values 0 to 11 match the symbol ids used elsewhere
        /// in this class, 12 is the OFF step of the cycle, and any other value gives "Invalid ID".
        /// </summary>
        private string getMysterySymbolName(int symbolId)
        {
            if (symbolId == 0)
            {
                return "Dragon(Wild)";
            }
            if (symbolId == 1)
            {
                return "Knocker";
            }
            if (symbolId == 2)
            {
                return "tree";
            }
            if (symbolId == 3)
            {
                return "coins";
            }
            if (symbolId == 4)
            {
                return "fan";
            }
            if (symbolId == 5)
            {
                return "white flower";
            }
            if (symbolId == 6)
            {
                return "blue flower";
            }
            if (symbolId == 7)
            {
                return "Ace";
            }
            if (symbolId == 8)
            {
                return "King";
            }
            if (symbolId == 9)
            {
                return "Queen";
            }
            if (symbolId == 10)
            {
                return "Jack";
            }
            if (symbolId == 11)
            {
                return "Butterfly(Scatter)";
            }
            if (symbolId == 12)
            {
                return "OFF";
            }
            return "Invalid ID";
        }

        /// <summary>
        /// Each press moves reel 0's mystery symbol forward through 0 to 12, wrapping by the
        /// modulo. Index 12 is labelled OFF and then stored as -1, so the model receives -1 for
        /// that reel. For example, from 11 a press gives 12, labelled "Reel 0 OFF" and stored as
        /// -1; the next press gives 0, labelled "Reel 0 Dragon(Wild)".
        /// </summary>
        private void CheatReel0MysterySymbol(ButtonEvent e)
        {
            this.isMysteryCheatOff = false;
            this.iCheatReel0MysterySymbolIndex++;
            this.iCheatReel0MysterySymbolIndex %= 13;
            this.pCheatWindow.SetCheatText(this.cheatButtonIndexes[0], "Reel 0 " + this.getMysterySymbolName(this.iCheatReel0MysterySymbolIndex));
            // The label is set before the reset to -1, so the OFF text shows even though -1 is
            // what gets stored and sent.
            if (this.iCheatReel0MysterySymbolIndex == 12)
            {
                this.iCheatReel0MysterySymbolIndex = -1;
            }
            this.pjMathModel.cheatSetMysterySymbolOnReel(this.iCheatReel0MysterySymbolIndex, 0);
            this.CheatRefreshButtons();
        }

        /// <summary>
        /// Runs the same cycle as CheatReel0MysterySymbol for reel 1. The handlers for reels 2 to 4
        /// below follow the same pattern.
        /// </summary>
        private void CheatReel1MysterySymbol(ButtonEvent e)
        {
            this.iCheatReel1MysterySymbolIndex++;
            this.iCheatReel1MysterySymbolIndex %= 13;
            this.pCheatWindow.SetCheatText(this.cheatButtonIndexes[1], "Reel 1 " + this.getMysterySymbolName(this.iCheatReel1MysterySymbolIndex));
            if (this.iCheatReel1MysterySymbolIndex == 12)
            {
                this.iCheatReel1MysterySymbolIndex = -1;
            }
            this.pjMathModel.cheatSetMysterySymbolOnReel(this.iCheatReel1MysterySymbolIndex, 1);
            this.CheatRefreshButtons();
        }

        private void CheatReel2MysterySymbol(ButtonEvent e)
        {
            this.iCheatReel2MysterySymbolIndex++;
            this.iCheatReel2MysterySymbolIndex %= 13;
            this.pCheatWindow.SetCheatText(this.cheatButtonIndexes[2], "Reel 2 " + this.getMysterySymbolName(this.iCheatReel2MysterySymbolIndex));
            if (this.iCheatReel2MysterySymbolIndex == 12)
            {
                this.iCheatReel2MysterySymbolIndex = -1;
            }
            this.pjMathModel.cheatSetMysterySymbolOnReel(this.iCheatReel2MysterySymbolIndex, 2);
            this.CheatRefreshButtons();
        }

        private void CheatReel3MysterySymbol(ButtonEvent e)
        {
            this.iCheatReel3MysterySymbolIndex++;
            this.iCheatReel3MysterySymbolIndex %= 13;
            this.pCheatWindow.SetCheatText(this.cheatButtonIndexes[3], "Reel 3 " + this.getMysterySymbolName(this.iCheatReel3MysterySymbolIndex));
            if (this.iCheatReel3MysterySymbolIndex == 12)
            {
                this.iCheatReel3MysterySymbolIndex = -1;
            }
            this.pjMathModel.cheatSetMysterySymbolOnReel(this.iCheatReel3MysterySymbolIndex, 3);
            this.CheatRefreshButtons();
        }

        private void CheatReel4MysterySymbol(ButtonEvent e)
        {
            this.iCheatReel4MysterySymbolIndex++;
            this.iCheatReel4MysterySymbolIndex %= 13;
            this.pCheatWindow.SetCheatText(this.cheatButtonIndexes[4], "Reel 4 " + this.getMysterySymbolName(this.iCheatReel4MysterySymbolIndex));
            if (this.iCheatReel4MysterySymbolIndex == 12)
            {
                this.iCheatReel4MysterySymbolIndex = -1;
            }
            this.pjMathModel.cheatSetMysterySymbolOnReel(this.iCheatReel4MysterySymbolIndex, 4);
            this.CheatRefreshButtons();
        }

        /// <summary>
        /// Forces a scatter (id 11) onto the first stop of every reel in the current set. It picks
        /// a random matching stop per reel, moves each reel to that stop, then hands the stops to
        /// the set's cheat.
        /// </summary>
        private void CheatFreeSpins(ButtonEvent e)
        {
            int[][] reelStops = HydraUtil.CreateReelStops(5);
            HydraReelSet reelSet = this.GetReelSet(this.GetAppropriateReelSetId());
            reelStops[0][0] = this.GetRandomReelStopForSymbol(0, 11);
            reelStops[1][0] = this.GetRandomReelStopForSymbol(1, 11);
            reelStops[2][0] = this.GetRandomReelStopForSymbol(2, 11);
            reelStops[3][0] = this.GetRandomReelStopForSymbol(3, 11);
            reelStops[4][0] = this.GetRandomReelStopForSymbol(4, 11);
            // reelStops holds five reels, so this loop expects the set to have no more than five.
            for (int i = 0; i < reelSet.GetNumberOfReels(); i++)
            {
                reelSet.GetReel(i).SetReelPosition(reelStops[i][0]);
            }
            this.pListReelSets.At(this.GetAppropriateReelSetId()).CheatAllReels(reelStops);
            this.pListReelSets.At(this.GetAppropriateReelSetId()).SetReelsToCheat();
        }

        /// <summary>
        /// Asks the current mode's reel for a random stop at which the given symbol lands.
        /// </summary>
        private int GetRandomReelStopForSymbol(int reel, int symbolID)
        {
            int randomReelStopForDesiredLandingSymbol = this.pListReelSets.At(this.GetAppropriateReelSetId()).GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(symbolID);
            return randomReelStopForDesiredLandingSymbol;
        }

        /// <summary>
        /// Builds pools of five animation clones per symbol for both main and free play. Each clone
        /// gets its own particle sprite on that symbol's particle attach layer. The symbols
        /// themselves are built afterwards, so each winning instance can run its own animation and
        /// particles.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            int i = 0;
            int j = 0;
            this.pSymbol_Main = new HydraSymbol[12];
            this.pAEComp_Main = new AnimatingAEComposition[12][];
            this.pSymbol_Free = new HydraSymbol[12];
            this.pAEComp_Free = new AnimatingAEComposition[12][];
            for (i = 0; i < 12; i++)
            {
                this.pAEComp_Main[i] = new AnimatingAEComposition[5];
                this.pAEComp_Free[i] = new AnimatingAEComposition[5];
                j = 0;
                while (j < this.pAEComp_Main[i].Length)
                {
                    // A fresh particle clone for each slot keeps two pooled compositions from
                    // sharing one particle system.
                    PhantomSprite replacementSpriteForParticles = PhantomSpriteFactory.CreateParticleSprite(this.assetMapPreciousJade.particle_SymbolsMain[i].Clone(), this._pMidPoint, 1f, true, true);
                    this.pAEComp_Main[i][j] = this.assetMapPreciousJade.ae_SymbolsMain[i].Clone();
                    this.pAEComp_Main[i][j].ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.particle_AttachLayerMain[i], replacementSpriteForParticles, false);
                    PhantomSprite replacementSpriteForParticles2 = PhantomSpriteFactory.CreateParticleSprite(this.assetMapPreciousJade.particle_SymbolsFree[i].Clone(), this._pMidPoint, 1f, true, true);
                    this.pAEComp_Free[i][j] = this.assetMapPreciousJade.ae_SymbolsFree[i].Clone();
                    this.pAEComp_Free[i][j].ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.particle_AttachLayerFree[i], replacementSpriteForParticles2, false);
                    j++;
                }
            }
            // InitSymbols receives the unaltered base compositions, not the pool, and clones them
            // for each symbol's default animation.
            this.InitSymbols(this.pSymbol_Main, this.assetMapPreciousJade.ae_SymbolsMain, this.assetMapPreciousJade.attachLayerRoyalSymbolsMain, this.assetMapPreciousJade.symbolNames_main);
            this.InitSymbols(this.pSymbol_Free, this.assetMapPreciousJade.ae_SymbolsFree, this.assetMapPreciousJade.attachLayerRoyalSymbolsFree, this.assetMapPreciousJade.symbolNames_free);
        }

        /// <summary>
        /// Creates one reel set with five reels and appends it to pListReelSets. InitReelSets calls
        /// this for id 0 and then id 1, so a set's list index equals its id. At(0), At(1) and
        /// GetAppropriateReelSetId all rely on that.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            HydraReelSet hydraReelSet = new HydraReelSet(this.ShowAsCash);
            // Landing callbacks go to HandleReelLandedEvent, which drives the reel-by-reel stop
            // chain.
            hydraReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEvent));
            hydraReelSet.AttachPaylineRenderer(new HydraPaylineRenderer(null, null));
            // Payout multipliers come from the GetMultiplierForPayout override, and each spin's
            // winning lines pass through ResortWinningLines before they cycle.
            hydraReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));
            hydraReelSet.AttachPaylineShapes(paylines);
            hydraReelSet.SetReelSetID(reelSetID);
            hydraReelSet.SetBetPerLine(betPerLine);
            hydraReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
            hydraReelSet.SetMathModel(this.mathModel as DiamondsOfTheSeaMathModel);
            hydraReelSet.SetDoBroadcastLineInfo(true);
            hydraReelSet.SetUseConstantPaylineCycleRate(false);
            hydraReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            hydraReelSet.AttachResortWinningLinesDelegate(new HydraReelSet.DelegateResortWinningLines(this.ResortWinningLines));
            for (int i = 0; i < 5; i++)
            {
                // Each reel gets its own probability strip reelProbs[i], the value 4, and its clip
                // rect from GetClipRectForReel.
                HydraSlotReel hydraSlotReel = new HydraSlotReel(i, symbols, reelProbs[i], 4, this.GetClipRectForReel(i), true);
                // The secondary clip keeps the reel's vertical span but runs from x 0 with width
                // 1.
                hydraSlotReel.SetSecondaryClipRect(new PhantomRect(0f, this.GetClipRectForReel(i).y, 1f, this.GetClipRectForReel(i).h));
                // Stop sounds are read from slot i + 1, so reel 0 uses entry 1 and reel 4 uses
                // entry 5.
                hydraSlotReel.SetReelStopSound(this.assetMapPreciousJade.pSample_reelStop[i + 1]);
                hydraReelSet.Add(hydraSlotReel);
            }
            hydraReelSet.Init();
            hydraReelSet.SetIsActive(true);
            hydraReelSet.SetIsVisible(true);
            // The free-spin set starts hidden and inactive. CalibrateFreeSpins and UpdateFsTransIn
            // switch it on.
            if (reelSetID == 1)
            {
                hydraReelSet.SetIsActive(false);
                hydraReelSet.SetIsVisible(false);
            }
            this.pListReelSets.Add(hydraReelSet);
        }

        /// <summary>
        /// Set 0 uses the main symbols and probabilities, and set 1 the free-spin ones. Both share
        /// the payline shapes and colours from the config loaded in InitPaylineRenderer.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();
            this.InitReelSet(0, this.m_iBetPerLine, this.pSymbol_Main, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as DiamondsOfTheSeaMathModel).GetReelProbsForSet(0));
            this.InitReelSet(1, this.m_iBetPerLine, this.pSymbol_Free, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as DiamondsOfTheSeaMathModel).GetReelProbsForSet(1));
        }

        /// <summary>
        /// Builds the backgrounds, overlays and bonus animations. The free-spin frame and
        /// background start at fade 0, so only the main pair shows. Sprites placed into composition
        /// layers are also kept as fields, so later code can change their text or start them
        /// directly.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            this.pSprite_ReelFrameMain = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_ReelFrameMain, this._pMidPoint, 1f);
            this.pSprite_BkgMain = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_ReelBkgMain, this._pMidPoint, 1f);
            this.pSprite_ReelFrameFree = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_ReelFrameFree, this._pMidPoint, 0f);
            this.pSprite_BkgFree = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_ReelBkgFree, this._pMidPoint, 0f);
            this.pSprite_aeCompPaylineTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PaylineFont, this._pMidPoint, 1f);
            // Placeholder text only; HandleShowWinningLine sets the real credit amount before the
            // tally becomes visible.
            this.pSprite_FontPaylineCreditValue.CreateFromText("123", this.assetMapPreciousJade.pPaylineFont);
            this.pSprite_FontPaylineCreditValue.SetFadeLevel(1f);
            this.pSprite_FontPaylineCreditValue.SetMidPosition(this._pMidPoint);
            this.pSprite_aeCompPaylineTally.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerPaylineTallyFont, this.pSprite_FontPaylineCreditValue, false);
            // The anticipation effects sit at the centres of reels 3 and 4. The second uses a
            // clone so the two can run independently.
            this.pSprite_anticipatioinOnReelFourth = PhantomSpriteFactory.CreateParticleSprite(this.assetMapPreciousJade.particle_Anticipation, this.GetClipRectForReel(3).Center(), 1f, true, true);
            this.pSprite_anticipatioinOnReelFivth = PhantomSpriteFactory.CreateParticleSprite(this.assetMapPreciousJade.particle_Anticipation.Clone(), this.GetClipRectForReel(4).Center(), 1f, true, true);
            // Three more anticipation sprites sit at reels 2, 3 and 4. PlayNextScatterAnticipation
            // uses entry iReelID - 1; for example, iReelID 1 uses entry 0, centred on reel 2, the
            // next reel to stop.
            for (int i = 0; i < 3; i++)
            {
                this.pSprite_anticipatioinPickem.Add(PhantomSpriteFactory.CreateParticleSprite(this.assetMapPreciousJade.particle_Anticipation.Clone(), this.GetClipRectForReel(i + 2).Center(), 1f, true, true));
            }
            this.pSprite_particlePicOneTransIn = PhantomSpriteFactory.CreateParticleSprite(this.assetMapPreciousJade.particle_PicOneIntroButterfly, this._pMidPoint, 1f, true, true);
            this.pSprite_partclePicOneOutro = PhantomSpriteFactory.CreateParticleSprite(this.assetMapPreciousJade.particle_PickOneOutroAnim, this._pMidPoint, 1f, true, true);
            this.pSprite_pickOneJwelBoxForDoorOpen = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PickOneJwelBoxDoorOpen.Clone(), this._pMidPoint, 0f);
            // One fade-in jewel box for each door layer. Separate clones let each box's prize text
            // and playback direction be set on its own.
            PhantomSprite replacementSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), this._pMidPoint, 0f);
            PhantomSprite replacementSprite2 = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), this._pMidPoint, 0f);
            PhantomSprite replacementSprite3 = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), this._pMidPoint, 0f);
            PhantomSprite replacementSprite4 = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), this._pMidPoint, 0f);
            this.pSprite_PickOneShowDoors = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PickOneDoorAnimation, this._pMidPoint, 0f);
            this.pSprite_PickOneShowDoors.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerPicOneJweleBox01, replacementSprite.Clone(), false);
            this.pSprite_PickOneShowDoors.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerPicOneJweleBox02, replacementSprite2.Clone(), false);
            this.pSprite_PickOneShowDoors.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerPicOneJweleBox03, replacementSprite3.Clone(), false);
            this.pSprite_PickOneShowDoors.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerPicOneJweleBox04, replacementSprite4.Clone(), false);
            // Each box animates on its own schedule, so PlayFadeOutForAllButtonsExcept can start
            // them individually.
            this.pSprite_PickOneShowDoors.GetAEComp().SetAttachedLayersToAnimateSimultaneously(false);
            this.pSprite_PickOneShowDoorsRetrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PickOneDoorAnimation.Clone(), this._pMidPoint, 0f);
            this.pSprite_PickOneShowDoorsRetrigger.GetAEComp().SetAttachedLayersToAnimateSimultaneously(false);
            this.pSprite_PickOneAwardAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PickOneAwardAnim, this._pMidPoint, 1f);
            this.pSprite_PickOneparticle = PhantomSpriteFactory.CreateParticleSprite(this.assetMapPreciousJade.particle_PicOneParticle, this._pMidPoint, 1f, true, true);
            // The award particle rides on its attach layer and animates along with the award
            // composition.
            this.pSprite_PickOneAwardAnim.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerPicOneParticles, this.pSprite_PickOneparticle, false);
            this.pSprite_PickOneAwardAnim.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this.pSprite_aeFGWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_FGWin, this._pMidPoint, 0f);
            this.pSprite_FontFGWin.CreateFromText("0", this.assetMapPreciousJade.pCommonFont);
            this.pSprite_aeFGWin.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerFGwinFont, this.pSprite_FontFGWin, false);
            this.pSprite_particleFGWin = PhantomSpriteFactory.CreateParticleSprite(this.assetMapPreciousJade.particle_FGWinParticle, this._pMidPoint, 1f, true, true);
            this.pSprite_aeFGWin.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerFGwinParticle, this.pSprite_particleFGWin, false);
            this.pSprite_aeFGWin.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this.pSprite_aeFGCredit = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_FGCredit, this._pMidPoint, 0f);
            this.pSprite_FontFGCredit.CreateFromText("0", this.assetMapPreciousJade.pCreditsFont);
            this.pSprite_aeFGCredit.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerFGCreditFont, this.pSprite_FontFGCredit, false);
            // The FG win particle sprite is attached to both the FG win and FG credit
            // compositions, so the two share one particle system.
            this.pSprite_aeFGCredit.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerFGCreditParticle, this.pSprite_particleFGWin, false);
            this.pSprite_aeFGCredit.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            this.pSprite_aeFGCreditGreenRays = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_FGCreditGreenRays, this._pMidPoint, 0f);
            this.pSprite_aeFGCreditShine = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_FGCreditShine, this._pMidPoint, 0f);
            // Royal sprites: entry j is symbol id j + 7, with five sprites each. Up to five copies
            // of one royal can then show their own texture at once, and AddRoyalTextures picks one
            // by GetIndexForRoyalSymbols.
            for (int j = 0; j < this.pSprite_RoyalSymbols.Length; j++)
            {
                this.pSprite_RoyalSymbols[j] = new PhantomSprite[5];
                this.pSprite_RoyalSymbols_Free[j] = new PhantomSprite[5];
                int symbolId = j + 7;
                for (int k = 0; k < this.pSprite_RoyalSymbols[j].Length; k++)
                {
                    PhantomTexture phantomTextureFromJSON = this.assetMapPreciousJade.GetPhantomTextureFromJSON(this.assetMapPreciousJade.symbolNames_main[symbolId]);
                    PhantomTexture phantomTextureFromJSON2 = this.assetMapPreciousJade.GetPhantomTextureFromJSON(this.assetMapPreciousJade.symbolNames_free[symbolId]);
                    this.pSprite_RoyalSymbols[j][k] = PhantomSpriteFactory.CreateTextureSprite(phantomTextureFromJSON, this._pMidPoint, 1f);
                    this.pSprite_RoyalSymbols_Free[j][k] = PhantomSpriteFactory.CreateTextureSprite(phantomTextureFromJSON2, this._pMidPoint, 1f);
                }
            }
            // Static wild sprites are indexed [reel][row], with a main and a free copy per cell,
            // and they start hidden. CheckDragonWildSymbolLanded moves and shows them, and the
            // update, draw and reset loops cover rows 1 to 4.
            for (int l = 0; l < 5; l++)
            {
                this.pSprite_DragonStaticSymbols[l] = new PhantomSprite[5];
                this.pSprite_DragonStaticSymbols_Free[l] = new PhantomSprite[5];
                for (int m = 0; m <= 4; m++)
                {
                    this.pSprite_DragonStaticSymbols[l][m] = PhantomSpriteFactory.CreateTextureSprite(this.assetMapPreciousJade.GetPhantomTextureFromJSON(this.assetMapPreciousJade.symbolNames_main[0]), this._pMidPoint, 1f);
                    this.pSprite_DragonStaticSymbols[l][m].SetFadeLevel(0f);
                    this.pSprite_DragonStaticSymbols_Free[l][m] = PhantomSpriteFactory.CreateTextureSprite(this.assetMapPreciousJade.GetPhantomTextureFromJSON(this.assetMapPreciousJade.symbolNames_free[0]), this._pMidPoint, 1f);
                    this.pSprite_DragonStaticSymbols_Free[l][m].SetFadeLevel(0f);
                }
            }
        }

        /// <summary>
        /// Sets up the celebration manager with its base and free-spin sounds and win tiers. The
        /// two arrays below are paired by index: thresholds[k] goes with
        /// winAmountCountupDurations[k]. For example, threshold 12 at index 5 pairs with 3040, and
        /// threshold 30 at index 8 pairs with 24107.
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            this.pSlotCelebrationManager = new DiamondsOfTheSeaCelebrations(this.ShowAsCash, this.assetMapPreciousJade);
            float[] winAmountCountupDurations = new float[]
            {
                100f,
                300f,
                500f,
                1000f,
                1500f,
                3040f,
                3040f,
                3040f,
                24107f,
                24107f,
                24107f,
                24107f
            };
            int[] thresholds = new int[]
            {
                1,
                2,
                3,
                5,
                8,
                12,
                15,
                20,
                30,
                50,
                100,
                10000000
            };
            this.pSlotCelebrationManager.InitBaseSamples(this.assetMapPreciousJade.pSample_BaseGame_BangUps, this.assetMapPreciousJade.pSample_BaseGame_Stingers);
            this.pSlotCelebrationManager.InitFreeSpinSamples(this.assetMapPreciousJade.pSample_picOneMusicLoop, this.assetMapPreciousJade.pSample_FreeSpinsBangUps, this.assetMapPreciousJade.pSample_FreeSpinsStinger);
            this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(thresholds, winAmountCountupDurations);
            this.pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(20f);
            // The glow-coin particle comes from the shared asset map and is set to loop before it
            // is handed to the manager.
            PhantomParticleSystem phantomParticleSystem = this.pAssetMap_Velranex.pParticle_GlowCoins;
            phantomParticleSystem.SetLoopFlag(true);
            this.pSlotCelebrationManager.AddMainParticleSystem(phantomParticleSystem, 1);
            this.pSlotCelebrationManager.SetThreshold(1, 20f);
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart(this.SlotInfo.PaychartFolderName);
        }

        /// <summary>
        /// Both reel sets report 20 symbols. The third argument differs: -1 for set 0 and 3 for set
        /// 1.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            int iNumSymbols = 20;
            collectableInfo.SetReelSetInfo(0, iNumSymbols, -1);
            collectableInfo.SetReelSetInfo(1, iNumSymbols, 3);
        }

        /// <summary>
        /// Does not call base. The paychart object and its draw rect (coordinate rect 1) are set
        /// only here.
        /// </summary>
        public override void InitPaycharts()
        {
            this.m_pPaychartObject = this.GetNewHydraPaychart();
            this.m_pPaychartObject.SetPayglassDrawRect(this.assetMapPreciousJade.coordLoader.GetRect(1));
        }

        /// <summary>
        /// Each paychart navigation handler runs the base behaviour and then plays the shared click
        /// sample.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e)
        {
            base.HandleShowPaycharts(e);
            this.assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            this.assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            this.assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            this.assetMap_HydraBase.pSample_Click.Play();
        }

        /// <summary>
        /// Draws the main pair and then the free pair. Only the pair at fade level 1 is visible;
        /// the calibrate methods and the pick-one bonus set those levels.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            this.pSprite_BkgMain.Draw();
            this.pSprite_ReelFrameMain.Draw();
            this.pSprite_BkgFree.Draw();
            this.pSprite_ReelFrameFree.Draw();
        }

        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();
            this.pSprite_ReelFrameMain.Update();
            this.pSprite_BkgMain.Update();
            this.pSprite_ReelFrameFree.Update();
            this.pSprite_BkgFree.Update();
        }

        /// <summary>
        /// Ticks every queued action here, on the render pass, and then draws the bonus and tally
        /// overlays. RenderGameOverlay calls Update just before IsComplete, so each action gets a
        /// last tick in the pass that removes it.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            // The i-- after RemoveAt re-examines the action that moved into slot i.
            for (int i = 0; i < this.pList_Actions.Count; i++)
            {
                this.pList_Actions[i].Update();
                if (this.pList_Actions[i].IsComplete())
                {
                    this.pList_Actions.RemoveAt(i);
                    i--;
                }
            }
            // Later draws sit on top. The order is pick-one doors, award, payline tally, FG win,
            // the transitions, and then the FG credit stack with the shine last.
            this.pSprite_PickOneShowDoors.Draw();
            this.pSprite_PickOneShowDoorsRetrigger.Draw();
            this.pSprite_PickOneAwardAnim.Draw();
            this.pSprite_aeCompPaylineTally.Draw();
            this.pSprite_aeFGWin.Draw();
            this.pSprite_particlePicOneTransIn.Draw();
            this.pSprite_partclePicOneOutro.Draw();
            this.pSprite_aeFGCreditGreenRays.Draw();
            this.pSprite_aeFGCredit.Draw();
            this.pSprite_aeFGCreditShine.Draw();
        }

        /// <summary>
        /// Updates only the static wild sprites for the active mode, over reels 0 to 4 and rows 1
        /// to 4, and then the overlay animations drawn in RenderGameOverlay.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    if (this.IsDoingFreeSpins)
                    {
                        this.pSprite_DragonStaticSymbols_Free[i][j].Update();
                    }
                    else
                    {
                        this.pSprite_DragonStaticSymbols[i][j].Update();
                    }
                }
            }
            this.pSprite_PickOneShowDoors.Update();
            this.pSprite_PickOneShowDoorsRetrigger.Update();
            this.pSprite_PickOneAwardAnim.Update();
            this.pSprite_aeFGWin.Update();
            this.pSprite_particlePicOneTransIn.Update();
            this.pSprite_partclePicOneOutro.Update();
            this.pSprite_aeCompPaylineTally.Update();
            this.pSprite_aeFGCreditGreenRays.Update();
            this.pSprite_aeFGCredit.Update();
            this.pSprite_aeFGCreditShine.Update();
        }

        /// <summary>
        /// pSprite_BonusTimer must be updated every frame so its queued dummy actions run out.
        /// Every bonus state machine waits on its ActionsComplete.
        /// </summary>
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();
            if (this.pSprite_Sound != null)
            {
                this.pSprite_Sound.Update();
            }
            this.pSprite_BonusTimer.Update();
            foreach (HydraPickemObject hydraPickemObject in this.pList_PickemObjects)
            {
                hydraPickemObject.Update();
            }
        }

        /// <summary>
        /// Clears per-spin state: pick-one flags and prizes, scatter counters, swapped symbol
        /// animations and static wilds. fsForEachJwelbox must be empty here, because both pick
        /// rounds append four prizes and read them back by button id 0 to 3.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            // With insta spins, the sound queue and the tally fades are left as they were.
            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_Sound.ClearActionsQueue();
                this.pSprite_aeCompPaylineTally.SetFadeLevel(0f);
                this.pSprite_FontBigWinCreditValue.SetFadeLevel(0f);
            }
            this._iPickOneSubstate = 0;
            this.bIsPicOneButtonClicked = false;
            this.fsForEachJwelbox.Clear();
            this._iFreeSpinAwardedCountUp = 0;
            this._iNumberOfScatterLanded = 0;
            this._iNumberOfScatterSymbol = 0;
            // ResetSymbolAeComps restores the originals before the lists are cleared. Clearing
            // first would lose the record of which symbols need restoring.
            this.ResetSymbolAeComps();
            this.ResetDragonStaticSymbols();
            this.pList_SymbolsOnOverlayLayer.Clear();
            this.pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
        }

        /// <summary>
        /// Hides rows 1 to 4 of both static wild grids and clears the flag, so
        /// HandleShowWinningLine places them again on the next spin's first winning line.
        /// </summary>
        private void ResetDragonStaticSymbols()
        {
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    this.pSprite_DragonStaticSymbols[i][j].SetFadeLevel(0f);
                    this.pSprite_DragonStaticSymbols_Free[i][j].SetFadeLevel(0f);
                }
            }
            this.isDragonWildSymbolLanded = false;
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            this.RenderGameLayers();
        }

        /// <summary>
        /// Draws the static wilds first, then the symbols lifted onto the overlay (second layer
        /// above the first), and finally the anticipation effects on top.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    if (this.IsDoingFreeSpins)
                    {
                        this.pSprite_DragonStaticSymbols_Free[i][j].Draw();
                    }
                    else
                    {
                        this.pSprite_DragonStaticSymbols[i][j].Draw();
                    }
                }
            }
            for (int k = 0; k < this.pList_SymbolsOnOverlayLayer.Count; k++)
            {
                HydraSymbol hydraSymbol = this.pList_SymbolsOnOverlayLayer[k];
                hydraSymbol.Draw(hydraSymbol.GetRenderTransform());
            }
            for (int l = 0; l < this.pList_SymbolsOnOverlayLayer_SecondLayer.Count; l++)
            {
                HydraSymbol hydraSymbol2 = this.pList_SymbolsOnOverlayLayer_SecondLayer[l];
                hydraSymbol2.Draw(hydraSymbol2.GetRenderTransform());
            }
            this.pSprite_anticipatioinOnReelFourth.Draw();
            this.pSprite_anticipatioinOnReelFivth.Draw();
            foreach (PhantomSprite phantomSprite in this.pSprite_anticipatioinPickem)
            {
                phantomSprite.Draw();
            }
        }

        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
            this.pSprite_anticipatioinOnReelFourth.Update();
            this.pSprite_anticipatioinOnReelFivth.Update();
            foreach (PhantomSprite phantomSprite in this.pSprite_anticipatioinPickem)
            {
                phantomSprite.Update();
            }
        }

        /// <summary>
        /// Queues bonus id 0, the pick-one transition in.
        /// </summary>
        private void AddPickemTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bNeedsToShowPaylineInfo = true;
            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.iUniqueID = 0;
            theQueue.Add(bonusInformation);
        }

        /// <summary>
        /// Queues bonus id 1, the pick-one round itself.
        /// </summary>
        private void AddPickembonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bNeedsToShowPaylineInfo = true;
            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.iUniqueID = 1;
            theQueue.Add(bonusInformation);
        }

        /// <summary>
        /// Queues bonus id 3 for free spins. Its payout task queue carries bonus id 2, the switch
        /// to the free-spin reels, and its line highlights the scatters on set 0.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bNeedsToShowPaylineInfo = true;
            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            // Takes _lFreeSpinsAwarded as it stands when queued. HandleObjectPicked is what sets
            // it from the chosen box.
            bonusInformation.iFreeSpinCount = (int)this._lFreeSpinsAwarded;
            bonusInformation.iUniqueID = 3;
            bonusInformation.m_bUsePayoutTaskQueue = true;
            this.SetWinningLinesForBonus(bonusInformation, 0);
            bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
            this.AddFreeSpinTransInBonusToQueue(bonusInformation.m_TaskQueue);
            this.AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// Queues bonus id 6, the end-of-free-spins credit tally, with no payline shown.
        /// </summary>
        private void AddFreeSpinsTransOutTally(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.iUniqueID = 6;
            this.AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// Builds bonus id 2 and adds it to the given queue, which here is the free-spin bonus's
        /// task queue.
        /// </summary>
        private void AddFreeSpinTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.iUniqueID = 2;
            this.AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// Builds a line that highlights bonus symbols on set iSetID. For each reel it scans rows 1
        /// to the visible row count and keeps only the first bonus symbol found. For example,
        /// scatters on reels 0, 2 and 4 give winningSymbolCount 3. The line is added to the set
        /// only when the bonus shows payline info, but it is always stored on pBonusInfo.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetID)
        {
            PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
            HydraSymbol hydraSymbol = null;
            HydraReelSet hydraReelSet = this.pListReelSets.At(iSetID);
            WinningLineInfo winningLineInfo = new WinningLineInfo();
            winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
            {
                for (int j = 1; j < hydraReelSet.GetNumberOfVisibleRowsForReel(i) + 1; j++)
                {
                    hydraSymbol = hydraReelSet.GetHydraSymbolImage(i, j);
                    if (hydraSymbol.IsBonusSymbol())
                    {
                        winningLineInfo.AddSymbolOfInterest(i, j);
                        winningLineInfo.SetWinningHydraSymbol(hydraSymbol);
                        phantomArrayList.Add(hydraSymbol);
                        // The break limits each reel to one highlighted symbol, even if a reel
                        // holds two scatters.
                        break;
                    }
                }
            }
            winningLineInfo.winningSymbolCount = phantomArrayList.Size();
            winningLineInfo.SetSymbolsInPayline(phantomArrayList);
            winningLineInfo.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0f, 1f);
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                hydraReelSet.AddWinningLine(winningLineInfo);
            }
            pBonusInfo.line = winningLineInfo;
        }

        /// <summary>
        /// Checks both sets, but only an active one counts. With three or more id-11 symbols it
        /// stores the count for the pick prizes. It then queues a retrigger during free spins, or,
        /// in the base game, the transition in, pick-one and free spins, in that order.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            for (int i = 0; i < 2; i++)
            {
                HydraReelSet hydraReelSet = this.pListReelSets.At(i);
                int totalNumberOfSymbolsOnReels = hydraReelSet.GetTotalNumberOfSymbolsOnReels(11, true);
                if (hydraReelSet.GetIsActive() && totalNumberOfSymbolsOnReels >= 3)
                {
                    this._iNumberOfBonusLanded = totalNumberOfSymbolsOnReels;
                    if (this.IsDoingFreeSpins)
                    {
                        this.AddRetriggerBonusToQueue(theQueue);
                    }
                    else
                    {
                        this.AddPickemTransInBonusToQueue(theQueue);
                        this.AddPickembonusToQueue(theQueue);
                        this.AddFreeSpinsBonusToQueue(theQueue);
                    }
                }
            }
        }

        /// <summary>
        /// Queues the closing tally on the spin where free spins have run out. If that last spin
        /// itself shows three or more scatters on the active set, the tally is not queued.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            for (int i = 0; i < 2; i++)
            {
                HydraReelSet hydraReelSet = this.pListReelSets.At(i);
                if (this.IsDoingFreeSpins && this.m_iNumberOfFreeSpins == 0 && hydraReelSet.GetIsActive() && hydraReelSet.GetTotalNumberOfSymbolsOnReels(11, true) < 3)
                {
                    this.AddFreeSpinsTransOutTally(theQueue);
                }
            }
        }

        /// <summary>
        /// Runs the entry step of the current bonus. Id 2 has no entry work, and ids not listed,
        /// such as 3, do nothing here.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            switch (this.GetCurrentBonusID())
            {
                case 0:
                    this.InitPickemTransInBonus();
                    break;
                case 1:
                    this.InitPickemBonus();
                    break;
                case 2:
                    break;
                case 4:
                    this.InitRetriggerBonus();
                    break;
                case 6:
                    this.InitFsTransOutTally();
                    break;
            }
        }

        /// <summary>
        /// Runs one tick of the current bonus's state machine, then updates the game layers so
        /// animations keep advancing during bonuses.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            switch (this.GetCurrentBonusID())
            {
                case 0:
                    this.UpdatePickemTransInBonus();
                    break;
                case 1:
                    this.UpdatePickemBonus();
                    break;
                case 2:
                    this.UpdateFsTransIn();
                    break;
                case 4:
                    this.UpdateRetriggerBonus();
                    break;
                case 6:
                    this.UpdateFsTransOutTally();
                    break;
            }
            this.UpdateGameLayers();
        }

        public override void InitFreeSpinsTriggered()
        {
            base.InitFreeSpinsTriggered();
            // _iFsSubstate is set to 0 only here; UpdateFsTransIn starts from whatever it holds.
            this._iFsSubstate = 0;
        }

        public override void TriggerFreeSpins()
        {
            base.TriggerFreeSpins();
            // Grants the spin count chosen in the pick-one round.
            this.SetNumberOfFreeSpins((int)this._lFreeSpinsAwarded);
        }

        public override void AwardRemainingCredits()
        {
            base.AwardRemainingCredits();
        }

        /// <summary>
        /// Toggles the playback direction of a door sprite and its four jewel boxes. The door flip
        /// is skipped under insta spins. This matches the closing steps, which flip the doors only
        /// when insta spins are off but flip the boxes always, so calling this afterwards returns
        /// both to forward playback.
        /// </summary>
        private void FlipDoorAndJwelBoxAnim(PhantomSprite spriteForDoorAnim)
        {
            if (!this.bInstaSpinsEnabled)
            {
                spriteForDoorAnim.FlipAnimationPlayback();
            }
            for (int i = 0; i < 4; i++)
            {
                this.GetPickemButtonAeLayerForButtonID(spriteForDoorAnim, i).GetReplacementSprite().FlipAnimationPlayback();
            }
        }

        /// <summary>
        /// Queues bonus id 4, the retrigger pick on set 1, with the scatters highlighted.
        /// </summary>
        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bNeedsToShowPaylineInfo = true;
            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.iUniqueID = 4;
            bonusInformation.m_bUsePayoutTaskQueue = true;
            this.SetWinningLinesForBonus(bonusInformation, 1);
            this.AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// Starts the end-of-free-spins tally. With a positive win it shows the credit animations
        /// and the rollup loop and enters substate 2. With no win it goes straight to 3. The
        /// incrementer counts from 0 up by _lFsCreditWon over 20000, formatted by CreditsDisplay.
        /// </summary>
        private void InitFsTransOutTally()
        {
            float timeNow = PhantomUtil.PhantomGetTimeMS();
            float tallyDuration = 20000f;
            if (this.m_i64FreeSpinWinAmount > 0L)
            {
                if (!this.bInstaSpinsEnabled)
                {
                    this.pSprite_aeFGWin.SetFadeLevel(0f);
                    this.pSprite_aeFGWin.StopAnimation();
                    this.pSprite_aeFGCreditGreenRays.StartAnimation();
                    this.pSprite_aeFGCredit.StartAnimation();
                    this.pSprite_aeFGCreditShine.StartAnimation();
                    this.pSprite_aeFGCreditGreenRays.SetFadeLevel(1f);
                    this.pSprite_aeFGCredit.SetFadeLevel(1f);
                    this.pSprite_aeFGCreditShine.SetFadeLevel(1f);
                    this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_FreeSpinsCongrats);
                    this.pSprite_FontFGCredit.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_FreeSpinsRollupLoop, true);
                }
                this._iFsTallySubstate = 2;
            }
            else
            {
                this._iFsTallySubstate = 3;
            }
            this._lFsCreditWon = this.m_i64FreeSpinWinAmount;
            if (!this.bInstaSpinsEnabled)
            {
                // The incrementer parses the sprite's current text as its start value, so "0" must
                // be set first. Formatted credit text would make long.Parse throw.
                this.pSprite_FontFGCredit.SetText("0");
                // For example, a win of 5000 pennies reaches fraction 0.25 at 5000 into the 20000,
                // so 1250 is shown formatted.
                this.pList_Actions.Add(new DiamondsOfTheSeaSlotGame.DiamondsOfTheSeaNumberIncrementer(this.pSprite_FontFGCredit, null, null, this._lFsCreditWon, timeNow, tallyDuration, new DiamondsOfTheSeaSlotGame.DiamondsOfTheSeaNumberIncrementer.ValueToStringDelegate(this.CreditsDisplay)));
            }
            this.EndPaylineCycling();
        }

        /// <summary>
        /// Advances the tally once the bonus timer is idle. Substate 2 waits for the count-up to
        /// end or be skipped, 3 hides the credit display and plays the transition, and 4 hands
        /// control back through CheckPayoutStatus.
        /// </summary>
        private void UpdateFsTransOutTally()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                switch (this._iFsTallySubstate)
                {
                    case 2:
                        // Skips the count-up under insta spins, or on a mouse press while the
                        // first queued action is still running. This treats pList_Actions[0] as
                        // the tally's incrementer.
                        if (this.bInstaSpinsEnabled || (this.pList_Actions.Count > 0 && !this.pList_Actions[0].IsComplete() && PhantomUtil.IsMouseButtonDown()))
                        {
                            string creditValue = HydraUtil.GetFormattedNumberStringFromPennies(this._lFsCreditWon, true, this.m_iBetPerLine >= 100L, true, 1, this.ShowAsCash);
                            // EndCountUp writes the exact final amount and removes the
                            // incrementer, so the incrementer cannot overwrite it afterwards.
                            this.EndCountUp(creditValue, this.pSprite_FontFGCredit);
                            if (!this.bInstaSpinsEnabled)
                            {
                                this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1500f);
                                this.pSprite_FontFGCredit.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_FreeSpinsRollupLoop);
                                this.pSprite_FontFGCredit.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_FreeSpinsrollupSnap);
                            }
                            this.pSlotCelebrationManager.StopFreeSpinMusic(0f);
                            this._iFsTallySubstate = 3;
                        }
                        else if (this.pList_Actions.Count == 0 || this.pList_Actions[0].IsComplete())
                        {
                            if (!this.bInstaSpinsEnabled)
                            {
                                this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1500f);
                                this.pSprite_FontFGCredit.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_FreeSpinsRollupLoop);
                                this.pSprite_FontFGCredit.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_FreeSpinsrollupSnap);
                            }
                            this._iFsTallySubstate = 3;
                        }
                        break;
                    case 3:
                        if (!this.bInstaSpinsEnabled)
                        {
                            // Free-spin music stops here as well, so it is stopped whichever path
                            // led into substate 3.
                            this.pSlotCelebrationManager.StopFreeSpinMusic(0f);
                            this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 50f);
                        }
                        this._iFsTallySubstate = 4;
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_aeFGCreditGreenRays.StopAnimation();
                            this.pSprite_aeFGCreditShine.StopAnimation();
                            this.pSprite_aeFGCredit.StopAnimation();
                            this.pSprite_aeFGCreditGreenRays.ClearActionsQueue();
                            this.pSprite_aeFGCredit.ClearActionsQueue();
                            this.pSprite_aeFGCreditShine.ClearActionsQueue();
                            this.pSprite_aeFGCreditGreenRays.SetFadeLevel(0f);
                            // Credit and shine fade over 300, while the green rays are hidden at
                            // once.
                            this.pSprite_aeFGCredit.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 300f);
                            this.pSprite_aeFGCreditShine.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 300f);
                            this.pSprite_particlePicOneTransIn.StartAnimation();
                            this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_ButterFlyTrasnIn);
                        }
                        break;
                    case 4:
                        // This repeats the outer condition, so the step acts on the first idle
                        // tick after substate 3's wait.
                        if (this.pSprite_BonusTimer.ActionsComplete())
                        {
                            this.CheckPayoutStatus();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sets up the retrigger pick. It creates four pick objects on coordinate rects 9 to 12 and
        /// gets four prizes from the math model for _iNumberOfBonusLanded scatters, which are
        /// written onto the jewel boxes of the retrigger door sprite. Button id j, prize
        /// fsForEachJwelbox[j] and the box layer for j line up only while the list was empty on
        /// entry.
        /// </summary>
        private void InitRetriggerBonus()
        {
            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_FreeSpinsReTrigger);
                this.pSprite_partclePicOneOutro.SetFadeLevel(1f);
                this.pSprite_partclePicOneOutro.StartAnimation();
                this.pSprite_partclePicOneOutro.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_picOneTransOutFlowers);
            }
            // Clearing the timer drops any leftover wait, so the pause queued below controls the
            // first step.
            this.pSprite_BonusTimer.ClearActionsQueue();
            this.pList_PickemObjects.Clear();
            for (int i = 0; i < 4; i++)
            {
                HydraPickemObject hydraPickemObject = new HydraPickemObject(this.assetMapPreciousJade.coordLoader.GetRect(9 + i), new HydraPickemObject.TransferPrizeInfo(this.HandleObjectPicked), 0, i);
                hydraPickemObject.SetInstaSpinsEnabled(this.bInstaSpinsEnabled);
                this.pList_PickemObjects.Add(hydraPickemObject);
            }
            PhantomPrizeList<PhantomPrize> freeSpinPicks = this.pjMathModel.GetFreeSpinPicks(this._iNumberOfBonusLanded);
            for (int j = 0; j < 4; j++)
            {
                PhantomSprite phantomSprite = new PhantomSprite();
                this.fsForEachJwelbox.Add(freeSpinPicks.GetNext().iPrizeValue);
                if (!this.bInstaSpinsEnabled)
                {
                    // Under insta spins the text sprite stays empty, but the prize is still
                    // stored.
                    phantomSprite.CreateFromText(this.fsForEachJwelbox[j].ToString(), this.assetMapPreciousJade.pCommonFont);
                }
                this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoorsRetrigger, j).GetReplacementSprite().GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerPicOneJwelBoxFadeIn, phantomSprite, false);
            }
            if (!this.bInstaSpinsEnabled)
            {
                // Waits for half the outro particle's length before the doors open.
                this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.pSprite_partclePicOneOutro.GetParticleSystem().GetAssetDuration() * 0.5f);
            }
            this._iFsRetrigSubstate = 1;
        }

        /// <summary>
        /// Retrigger steps, each taken only when the bonus timer is idle: 1 opens the doors, 2
        /// enables picks, 3 waits for a pick and adds the spins, 4 closes the boxes and doors, 5
        /// hides the doors, and 6 restores the sprites and returns to payout.
        /// </summary>
        private void UpdateRetriggerBonus()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                switch (this._iFsRetrigSubstate)
                {
                    case 1:
                        if (!this.bInstaSpinsEnabled)
                        {
                            // The door sound is scheduled 2000 after now, during the door
                            // animation.
                            this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 2000f, this.assetMapPreciousJade.pSample_pickemDoorOpen);
                        }
                        this._iFsRetrigSubstate = 2;
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_PickOneShowDoorsRetrigger.SetFadeLevel(1f);
                            this.pSprite_PickOneShowDoorsRetrigger.StartAnimation();
                            // The timer waits for the full door animation before the picks are
                            // enabled.
                            this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.pSprite_PickOneShowDoorsRetrigger.GetAEComp().GetAnimationDuration(-1, -1, -1f));
                        }
                        break;
                    case 2:
                        this._iFsRetrigSubstate = 3;
                        foreach (HydraPickemObject hydraPickemObject in this.pList_PickemObjects)
                        {
                            hydraPickemObject.SetButtonEnabled(true);
                        }
                        break;
                    case 3:
                        if (this.bInstaSpinsEnabled)
                        {
                            // Insta spins pick a random box. Random.Range with int arguments
                            // excludes the upper bound, so it yields ids 0 to 3.
                            int index = UnityEngine.Random.Range(0, 4);
                            this.pList_PickemObjects[index].Handle_AutomatedClick();
                        }
                        if (this.bIsPicOneButtonClicked)
                        {
                            this.bIsPicOneButtonClicked = false;
                            this._iFsRetrigSubstate = 4;
                            // Adds the picked spin count to the spins remaining.
                            this.AdjustNumberOfFreeSpins((int)this._lFreeSpinsAwarded, true);
                        }
                        break;
                    case 4:
                        this._iFsRetrigSubstate = 5;
                        // Reversing each box and starting it plays the reveal backwards, which
                        // closes the box.
                        for (int i = 0; i < 4; i++)
                        {
                            this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoorsRetrigger, i).GetReplacementSprite().FlipAnimationPlayback();
                            this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoorsRetrigger, i).GetReplacementSprite().StartAnimation();
                        }
                        if (!this.bInstaSpinsEnabled)
                        {
                            float animationDuration = this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, 0).GetReplacementSprite().GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + animationDuration, this.assetMapPreciousJade.pSample_picOneJwelBoxClose);
                            this.pSprite_PickOneShowDoorsRetrigger.FlipAnimationPlayback();
                            float animationDuration2 = this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoorsRetrigger, 0).GetReplacementSprite().GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            this.pSprite_PickOneShowDoorsRetrigger.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + animationDuration2);
                            this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + animationDuration2 + 800f, this.assetMapPreciousJade.pSample_picOneDoorClose);
                            float animationDuration3 = this.pSprite_PickOneShowDoorsRetrigger.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            // The outro starts once boxes and doors have finished closing. The
                            // timer waits for both plus 40 percent of the outro.
                            this.pSprite_partclePicOneOutro.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + animationDuration3 + animationDuration2);
                            this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), animationDuration3 + animationDuration2 + this.pSprite_partclePicOneOutro.GetParticleSystem().GetAssetDuration() * 0.4f);
                            this.pSprite_partclePicOneOutro.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + animationDuration3 + animationDuration2, this.assetMapPreciousJade.pSample_picOneTransOutFlowers);
                        }
                        break;
                    case 5:
                        this._iFsRetrigSubstate = 6;
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_PickOneShowDoorsRetrigger.SetFadeLevel(0f);
                            this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 800f);
                        }
                        break;
                    case 6:
                        this._iFsRetrigSubstate = 0;
                        // Undoes the reversal from substate 4. The picked box, which
                        // HandleObjectPicked swapped for the door-open sprite, is then replaced
                        // with a fresh fade-in box, so the next retrigger starts from the same
                        // setup.
                        this.FlipDoorAndJwelBoxAnim(this.pSprite_PickOneShowDoorsRetrigger);
                        PhantomSprite replacementSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), this._pMidPoint, 1f);
                        this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoorsRetrigger, this._iJwelBoxIdSelected).SetReplacementSprite(replacementSprite);
                        this.CheckPayoutStatus();
                        break;
                }
            }
        }

        public override string GetFreeSpinsPaidText(long credits)
        {
            return "Free Spins Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, this.m_iBetPerLine >= 100L, true, 1, this.ShowAsCash);
        }

        /// <summary>
        /// Switches into free spins. Substate 0 restores the pick-one sprites, swaps to reel set 1,
        /// restores the symbol animations, and waits 30 percent of the outro length. Substate 1
        /// hands control back to payout.
        /// </summary>
        private void UpdateFsTransIn()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                switch (this._iFsSubstate)
                {
                    case 0:
                        // Undoes the reversal left by UpdatePickemBonus substate 6 on the
                        // base-game doors and boxes.
                        this.FlipDoorAndJwelBoxAnim(this.pSprite_PickOneShowDoors);
                        PhantomSprite replacementSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapPreciousJade.ae_PickOneJwelBoxFadeIn.Clone(), this._pMidPoint, 1f);
                        this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, this._iJwelBoxIdSelected).SetReplacementSprite(replacementSprite);
                        this.pListReelSets.At(0).SetIsActive(false);
                        this.pListReelSets.At(0).SetIsVisible(false);
                        this.pListReelSets.At(1).SetIsActive(true);
                        this.pListReelSets.At(1).SetIsVisible(true);
                        this.ResetSymbolAeComps();
                        this._iFsSubstate = 1;
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.pSprite_partclePicOneOutro.GetParticleSystem().GetAssetDuration() * 0.3f);
                        }
                        break;
                    case 1:
                        this.CheckPayoutStatus();
                        break;
                }
            }
        }

        /// <summary>
        /// Called by a pick object when a box is chosen. It disables all four boxes so no second
        /// pick lands, records the id and its prize as _lFreeSpinsAwarded, and shows the door-open
        /// box with the prize on the chosen layer of the current bonus's door sprite. It then
        /// raises bIsPicOneButtonClicked for the state machine and schedules the other boxes to
        /// fade.
        /// </summary>
        private void HandleObjectPicked(int iID, int iValue, float fRevealDuration)
        {
            foreach (HydraPickemObject hydraPickemObject in this.pList_PickemObjects)
            {
                hydraPickemObject.SetButtonEnabled(false);
            }
            this._iJwelBoxIdSelected = iID;
            if (!this.bInstaSpinsEnabled)
            {
                PhantomSprite phantomSprite = new PhantomSprite();
                phantomSprite.CreateFromText(this.fsForEachJwelbox[iID].ToString(), this.assetMapPreciousJade.pCommonFont);
                this.pSprite_pickOneJwelBoxForDoorOpen.GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerPicOneJwelBoxTallFont, phantomSprite, false);
                this.pSprite_pickOneJwelBoxForDoorOpen.SetFadeLevel(1f);
                this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_picOneJwelBox);
                // Bonus 1 uses the base-game doors and bonus 4 the retrigger doors. Any other
                // bonus id gets no reveal.
                if (this.GetCurrentBonusID() == 1)
                {
                    this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, iID).SetReplacementSprite(this.pSprite_pickOneJwelBoxForDoorOpen.Clone());
                    this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, iID).StartAnimating();
                }
                else if (this.GetCurrentBonusID() == 4)
                {
                    this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoorsRetrigger, iID).SetReplacementSprite(this.pSprite_pickOneJwelBoxForDoorOpen.Clone());
                    this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoorsRetrigger, iID).StartAnimating();
                }
            }
            this._lFreeSpinsAwarded = this.fsForEachJwelbox[iID];
            this.bIsPicOneButtonClicked = true;
            // Frame count divided by 30. For example, 60 frames gives 2, so the timer below waits
            // 1502.
            float waitDuration = (float)this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, iID).GetFrameCount() / 30f;
            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), waitDuration + 1500f);
            }
            this.PlayFadeOutForAllButtonsExcept(iID, waitDuration);
        }

        /// <summary>
        /// Schedules every box except iID to start its animation at now + waitForDuration + 500.
        /// For example, picking id 2 of 4 starts boxes 0, 1 and 3 together.
        /// </summary>
        private void PlayFadeOutForAllButtonsExcept(int iID, float waitForDuration)
        {
            int buttonID = 0;
            float timeNow = PhantomUtil.PhantomGetTimeMS();
            while (buttonID < this.pList_PickemObjects.Count)
            {
                if (buttonID == iID)
                {
                    buttonID++;
                }
                else
                {
                    if (this.GetCurrentBonusID() == 1)
                    {
                        this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, buttonID).GetReplacementSprite().QueueStartAnimation(timeNow + waitForDuration + 500f);
                    }
                    else if (this.GetCurrentBonusID() == 4)
                    {
                        this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoorsRetrigger, buttonID).GetReplacementSprite().QueueStartAnimation(timeNow + waitForDuration + 500f);
                    }
                    buttonID++;
                }
            }
        }

        /// <summary>
        /// Maps a button id to its jewel-box layer: 0 to box 02, 1 to 01, 2 to 04, 3 to 03, and any
        /// other id to 02. Every box access goes through this method, so the prize text, reveal,
        /// fade and reset for one id all hit the same layer.
        /// </summary>
        private PhantomAfterEffectsLayer GetPickemButtonAeLayerForButtonID(PhantomSprite spriteForDoorAnim, int iID)
        {
            switch (iID)
            {
                case 0:
                    return spriteForDoorAnim.GetAEComp().GetLayer(this.assetMapPreciousJade.attachLayerPicOneJweleBox02);
                case 1:
                    return spriteForDoorAnim.GetAEComp().GetLayer(this.assetMapPreciousJade.attachLayerPicOneJweleBox01);
                case 2:
                    return spriteForDoorAnim.GetAEComp().GetLayer(this.assetMapPreciousJade.attachLayerPicOneJweleBox04);
                case 3:
                    return spriteForDoorAnim.GetAEComp().GetLayer(this.assetMapPreciousJade.attachLayerPicOneJweleBox03);
                default:
                    return spriteForDoorAnim.GetAEComp().GetLayer(this.assetMapPreciousJade.attachLayerPicOneJweleBox02);
            }
        }

        /// <summary>
        /// Sets up the base-game pick with four pick objects and four prizes, as in
        /// InitRetriggerBonus. It then makes every box and the door sprite play forward, in case an
        /// earlier round left them reversed.
        /// </summary>
        private void InitPickemBonus()
        {
            this.pList_PickemObjects.Clear();
            for (int i = 0; i < 4; i++)
            {
                HydraPickemObject hydraPickemObject = new HydraPickemObject(this.assetMapPreciousJade.coordLoader.GetRect(9 + i), new HydraPickemObject.TransferPrizeInfo(this.HandleObjectPicked), 0, i);
                hydraPickemObject.SetInstaSpinsEnabled(this.bInstaSpinsEnabled);
                this.pList_PickemObjects.Add(hydraPickemObject);
            }
            PhantomPrizeList<PhantomPrize> freeSpinPicks = this.pjMathModel.GetFreeSpinPicks(this._iNumberOfBonusLanded);
            for (int j = 0; j < 4; j++)
            {
                PhantomSprite phantomSprite = new PhantomSprite();
                long iPrizeValue = freeSpinPicks.GetNext().iPrizeValue;
                this.fsForEachJwelbox.Add(iPrizeValue);
                if (!this.bInstaSpinsEnabled)
                {
                    phantomSprite.CreateFromText(iPrizeValue.ToString(), this.assetMapPreciousJade.pCommonFont);
                }
                this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, j).GetReplacementSprite().GetAEComp().ReplaceLayerWithPhantomSprite(this.assetMapPreciousJade.attachLayerPicOneJwelBoxFadeIn, phantomSprite, false);
                if (this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, j).GetReplacementSprite().IsAnimationPlaybackFlipped())
                {
                    this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, j).GetReplacementSprite().FlipAnimationPlayback();
                }
            }
            if (this.pSprite_PickOneShowDoors.IsAnimationPlaybackFlipped())
            {
                this.pSprite_PickOneShowDoors.FlipAnimationPlayback();
            }
            this._iPickOneSubstate = 0;
        }

        /// <summary>
        /// Base-game pick steps, each run only when the bonus timer is idle: 0 shows the free-spin
        /// background and opens the doors, 1 plays the award animation and starts free-spin music,
        /// 2 enables picks, 3 waits for a pick, 4 shows the win panel, 5 counts up the spins, 6
        /// closes boxes and doors, 7 plays the outro, and 8 hides the doors and returns to payout.
        /// </summary>
        private void UpdatePickemBonus()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                switch (this._iPickOneSubstate)
                {
                    case 0:
                        this._iPickOneSubstate = 1;
                        if (!this.bInstaSpinsEnabled)
                        {
                            // The free-spin background and frame appear here, before the reels
                            // swap in UpdateFsTransIn.
                            this.pSprite_BkgFree.SetFadeLevel(1f);
                            this.pSprite_ReelFrameFree.SetFadeLevel(1f);
                            this.pSprite_BkgMain.SetFadeLevel(0f);
                            this.pSprite_ReelFrameMain.SetFadeLevel(0f);
                            this.pSprite_PickOneShowDoors.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                            this.pSprite_PickOneShowDoors.SetFadeLevel(1f);
                            this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 2000f, this.assetMapPreciousJade.pSample_pickemDoorOpen);
                            this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.pSprite_PickOneShowDoors.GetAEComp().GetAnimationDuration(-1, -1, -1f));
                        }
                        break;
                    case 1:
                        this._iPickOneSubstate = 2;
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_PickOneAwardAnim.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                            this.pSlotCelebrationManager.StartFreeSpinMusic();
                            this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.pSprite_PickOneAwardAnim.GetAEComp().GetAnimationDuration(-1, -1, -1f));
                        }
                        break;
                    case 2:
                        this._iPickOneSubstate = 3;
                        foreach (HydraPickemObject hydraPickemObject in this.pList_PickemObjects)
                        {
                            hydraPickemObject.SetButtonEnabled(true);
                        }
                        break;
                    case 3:
                        if (this.bInstaSpinsEnabled)
                        {
                            // Insta spins pick a random box in place of a player click.
                            int index = SDRandomSingleton.Instance.IntRange(0, 4);
                            this.pList_PickemObjects[index].Handle_AutomatedClick();
                        }
                        if (this.bIsPicOneButtonClicked)
                        {
                            this.bIsPicOneButtonClicked = false;
                            this._iPickOneSubstate = 4;
                        }
                        break;
                    case 4:
                        this._iPickOneSubstate = 5;
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_aeFGWin.StartAnimation();
                            this.pSprite_aeFGWin.SetFadeLevel(1f);
                            this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2260f);
                        }
                        break;
                    case 5:
                        // Waits for the queued text changes on the count sprite to finish.
                        // CountupFreeSpinsAwarded queues those changes, so this check holds
                        // substate 5 until the count has been shown.
                        if (this.pSprite_FontFGWin.ActionsComplete())
                        {
                            float timeNow = PhantomUtil.PhantomGetTimeMS();
                            // CountupFreeSpinsAwarded leaves the counter at awarded + 1, so the
                            // next pass takes the else branch. For example, 10 spins queue the
                            // texts 1 to 10 and set the counter to 11.
                            if (this._iFreeSpinAwardedCountUp < this._lFreeSpinsAwarded)
                            {
                                this.CountupFreeSpinsAwarded(timeNow, this.pSprite_FontFGWin, (int)this._lFreeSpinsAwarded, false);
                            }
                            else
                            {
                                if (!this.bInstaSpinsEnabled)
                                {
                                    // The tick sound is stopped one sample length after now,
                                    // letting the last tick finish.
                                    this.pSprite_FontFGWin.QueueStopSound(timeNow + this.assetMapPreciousJade.pSample_picOneFsAwardTillCountup.GetSampleLength(), this.assetMapPreciousJade.pSample_picOneFsAwardTillCountup);
                                    this._iFreeSpinAwardedCountUp = 0;
                                    this.pSprite_aeFGWin.QueueFade(timeNow, 0f, 1800f);
                                    this.pSprite_particleFGWin.QueueKillParticles(timeNow);
                                }
                                this._iPickOneSubstate = 6;
                                if (!this.bInstaSpinsEnabled)
                                {
                                    // Waits a third of the win panel's animation before closing.
                                    this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.pSprite_aeFGWin.GetAEComp().GetAnimationDuration(-1, -1, -1f) / 3f);
                                }
                            }
                        }
                        break;
                    case 6:
                        this._iPickOneSubstate = 7;
                        for (int i = 0; i < 4; i++)
                        {
                            this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, i).GetReplacementSprite().FlipAnimationPlayback();
                            this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, i).GetReplacementSprite().StartAnimation();
                        }
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_PickOneShowDoors.FlipAnimationPlayback();
                        }
                        // Box 0's reverse animation sets the timing: the box close sound and the
                        // door start come after it, and the door close sound 800 later.
                        float animationDuration = this.GetPickemButtonAeLayerForButtonID(this.pSprite_PickOneShowDoors, 0).GetReplacementSprite().GetAEComp().GetAnimationDuration(-1, -1, -1f);
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + animationDuration, this.assetMapPreciousJade.pSample_picOneJwelBoxClose);
                            this.pSprite_PickOneShowDoors.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + animationDuration);
                            this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + animationDuration + 800f, this.assetMapPreciousJade.pSample_picOneDoorClose);
                            float animationDuration2 = this.pSprite_PickOneShowDoors.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                            this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), animationDuration2);
                        }
                        break;
                    case 7:
                        this._iPickOneSubstate = 8;
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_partclePicOneOutro.SetFadeLevel(1f);
                            this.pSprite_partclePicOneOutro.StartAnimation();
                            this.pSprite_partclePicOneOutro.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_picOneTransOutFlowers);
                            this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.pSprite_partclePicOneOutro.GetParticleSystem().GetAssetDuration() * 0.5f);
                        }
                        break;
                    case 8:
                        this._iPickOneSubstate = 0;
                        if (!this.bInstaSpinsEnabled)
                        {
                            this.pSprite_PickOneShowDoors.SetFadeLevel(0f);
                        }
                        this.CheckPayoutStatus();
                        break;
                }
            }
        }

        /// <summary>
        /// Plays the butterfly transition and waits 36 percent of its particle length. Under insta
        /// spins nothing is queued, so UpdatePickemTransInBonus moves on in its first tick.
        /// </summary>
        private void InitPickemTransInBonus()
        {
            if (!this.bInstaSpinsEnabled)
            {
                this.pSprite_particlePicOneTransIn.StartAnimation();
                this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_ButterFlyTrasnIn);
                this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.pSprite_particlePicOneTransIn.GetParticleSystem().GetAssetDuration() * 0.36f);
            }
        }

        private void UpdatePickemTransInBonus()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                this.CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Called when a reel of set iSetID lands. Each landing before reel 4 asks the next reel to
        /// stop, so the reels stop one after another. It also plays a sound when every row so far
        /// is wild, extends the next reel's stop with anticipation when reels 0 to 2 or 0 to 3 are
        /// all wild, runs scatter anticipation in the base game, and stops the anticipation sample
        /// when reel 4 lands.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);
            if (iReelID < 4)
            {
                this.pListReelSets[iSetID].StopReel(iReelID + 1, 50f);
            }
            if (this.IsWildLandedOnEntireReelsUpto(iReelID) && !this.bInstaSpinsEnabled)
            {
                // The sample index is reel + 1, so reel 0 uses entry 1.
                this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_Top[iReelID + 1]);
            }
            if (iReelID < 4 && !this.IsDoingFreeSpins)
            {
                this.PlayNextScatterAnticipation(iSetID, iReelID);
            }
            if (iReelID == 2 && this.IsWildLandedOnEntireReelsUpto(2) && !this.bInstaSpinsEnabled)
            {
                this.pSprite_anticipatioinOnReelFourth.StartAnimation();
                // Issues a second StopReel for the same next reel, with 2000 in place of the 50
                // above.
                this.pListReelSets.At(iSetID).StopReel(iReelID + 1, 2000f);
                this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_Anticipation);
            }
            if (iReelID == 3 && this.IsWildLandedOnEntireReelsUpto(3))
            {
                float timeNow = PhantomUtil.PhantomGetTimeMS();
                if (!this.bInstaSpinsEnabled)
                {
                    // Unlike the reel-3 case, this branch is entered even under insta spins, but
                    // it does nothing there.
                    this.pSprite_anticipatioinOnReelFivth.QueueStartAnimation(timeNow);
                    this.pListReelSets.At(iSetID).StopReel(iReelID + 1, 2000f);
                    this.pSprite_Sound.QueuePlaySound(timeNow, this.assetMapPreciousJade.pSample_Anticipation);
                }
            }
            if (iReelID == 4 && this.assetMapPreciousJade.pSample_Anticipation.IsPlaying())
            {
                this.assetMapPreciousJade.pSample_Anticipation.Stop();
            }
            // Scatter counting and the bell run only in the base game.
            if (!this.IsDoingFreeSpins)
            {
                this.CheckScatterSymbolLanded(iSetID, iReelID);
            }
        }

        /// <summary>
        /// Adds the id-11 symbols in rows 1 to 4 of the reel that just landed to
        /// _iNumberOfScatterSymbol, which accumulates across the spin until
        /// ResetSpinBasedVariables. When reel 4 lands with three or more in total, the bell plays.
        /// For example, one scatter each on reels 0, 2 and 4 reaches 3 at reel 4.
        /// </summary>
        private void CheckScatterSymbolLanded(int iSetID, int iReelID)
        {
            for (int i = 1; i <= 4; i++)
            {
                if (this.GetSymbolImageIndex(iSetID, iReelID, i) == 11)
                {
                    this._iNumberOfScatterSymbol++;
                }
            }
            if (iReelID == 4 && this._iNumberOfScatterSymbol >= 3)
            {
                this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_Bell);
            }
        }

        /// <summary>
        /// For every wild (id 0) in rows 1 to 4 of every reel, queues a fade on that cell's static
        /// wild sprite for the current mode and moves the sprite to the symbol's position.
        /// </summary>
        private void CheckDragonWildSymbolLanded(int iSetID)
        {
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    if (this.GetSymbolImageIndex(iSetID, i, j) == 0)
                    {
                        if (this.IsDoingFreeSpins)
                        {
                            this.pSprite_DragonStaticSymbols_Free[i][j].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 0f);
                            this.pSprite_DragonStaticSymbols_Free[i][j].SetMidPosition(this.GetSymbolMidPosition(this.GetAppropriateReelSetId(), i, j));
                        }
                        else
                        {
                            this.pSprite_DragonStaticSymbols[i][j].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 0f);
                            this.pSprite_DragonStaticSymbols[i][j].SetMidPosition(this.GetSymbolMidPosition(this.GetAppropriateReelSetId(), i, j));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rescans every reel from 0 up to the one that just landed, so a scatter already seen is
        /// counted again on each later landing. _iNumberOfScatterLanded is therefore a running
        /// total across calls, not the number of scatters on screen. scatterCount counts only this
        /// scan.
        /// </summary>
        private void PlayNextScatterAnticipation(int iSetID, int iReelID)
        {
            int symbolIndex = -1;
            int scatterCount = 0;
            for (int i = 0; i <= iReelID; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    symbolIndex = this.pListReelSets.At(this.GetAppropriateReelSetId()).GetReel(i).GetSymbolImageIndex(j);
                    if (symbolIndex == 11)
                    {
                        scatterCount++;
                        this._iNumberOfScatterLanded++;
                        // The bonus-landing sound plays only when the running total reaches
                        // exactly 1 on reels 0 to 2. Because earlier reels are rescanned, the
                        // total is above 1 on later landings, so the sound does not replay. A
                        // first scatter on reel 3 plays no landing sound.
                        if ((this._iNumberOfScatterLanded == 1 && i == 0) || (this._iNumberOfScatterLanded == 1 && i == 1) || (this._iNumberOfScatterLanded == 1 && i == 2))
                        {
                            this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_BonusLanding);
                        }
                        else if (scatterCount >= 2 && iReelID >= 1)
                        {
                            int index = iReelID - 1;
                            if (!this.bInstaSpinsEnabled)
                            {
                                this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_Anticipation);
                                this.pSprite_anticipatioinPickem[index].StartAnimation();
                                this.pListReelSets.At(iSetID).StopReel(iReelID + 1, 2000f);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns set 1 during free spins and set 0 otherwise. This matches the list because
        /// InitReelSets registered the sets in id order.
        /// </summary>
        private int GetAppropriateReelSetId()
        {
            if (!this.IsDoingFreeSpins)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// True only when every row 1 to 4 of reels 0 to reelId holds id 0. For example, reelId 2
        /// needs all 12 cells to be wild. It reads the set for the current mode, not the set that
        /// landed.
        /// </summary>
        private bool IsWildLandedOnEntireReelsUpto(int reelId)
        {
            int symbolIndex = -1;
            for (int i = 0; i <= reelId; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    symbolIndex = this.pListReelSets.At(this.GetAppropriateReelSetId()).GetReel(i).GetSymbolImageIndex(j);
                    // The first non-wild cell ends the scan with false.
                    if (symbolIndex != 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True for ids 7 to 10, which receive textures through AddRoyalTextures.
        /// </summary>
        private bool IsRoyalSymbol(int symbolId)
        {
            return symbolId == 7 || symbolId == 8 || symbolId == 9 || symbolId == 10;
        }

        /// <summary>
        /// Shows one winning line. It swaps in pooled animations for the line's paying symbols,
        /// places the static wilds once per spin, positions the credit tally on the first paying
        /// symbol, and lifts the symbols onto the overlay lists, where they play with their
        /// particle layers restarted.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);
            SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
            WinningLineInfo winningLineInfo = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);
            PhantomArrayList<HydraSymbol> payingSymbolsInPayline = winningLineInfo.GetPayingSymbolsInPayline();
            // A line with no paying symbols returns before any of the work below.
            if (payingSymbolsInPayline.Count == 0)
            {
                return;
            }
            // AddSymbolAeComps also clears the overlay lists, so only this line's symbols are
            // lifted by the loop below.
            this.AddSymbolAeComps(payingSymbolsInPayline);
            if (!this.isDragonWildSymbolLanded)
            {
                this.CheckDragonWildSymbolLanded(this.GetAppropriateReelSetId());
                this.isDragonWildSymbolLanded = true;
            }
            // Unlike CreditsDisplay, the fourth formatting flag is false here.
            string creditsText = HydraUtil.GetFormattedNumberStringFromPennies(winningLineInfo.creditsWon, true, this.m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
            this.pSprite_FontPaylineCreditValue.SetText(creditsText);
            this.pSprite_aeCompPaylineTally.SetMidPosition(payingSymbolsInPayline[0].GetMidPosition());
            this.pSprite_aeCompPaylineTally.SetFadeLevel(1f);
            this.pSprite_aeCompPaylineTally.StartAnimation();
            for (int i = 0; i < payingSymbolsInPayline.Count; i++)
            {
                HydraSymbol hydraSymbol = payingSymbolsInPayline.At(i);
                int index = hydraSymbol.GetIndex();
                if (hydraSymbol.DoesSymbolRenderOnSecondLayer())
                {
                    this.pList_SymbolsOnOverlayLayer_SecondLayer.Add(hydraSymbol);
                }
                else
                {
                    this.pList_SymbolsOnOverlayLayer.Add(hydraSymbol);
                }
                // During free spins, a scatter in the line hides the credit tally.
                if (index == 11 && this.IsDoingFreeSpins)
                {
                    this.pSprite_aeCompPaylineTally.SetFadeLevel(0f);
                    this.pSprite_aeCompPaylineTally.StopAnimation();
                }
                if (this.IsDoingFreeSpins)
                {
                    // Stopping the particle layer before StartAnimation and starting it again
                    // afterwards restarts the particles each time the line is shown.
                    hydraSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().GetLayer(this.assetMapPreciousJade.particle_AttachLayerFree[index]).StopAnimating();
                    hydraSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    hydraSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().GetLayer(this.assetMapPreciousJade.particle_AttachLayerFree[index]).StartAnimating();
                }
                else
                {
                    hydraSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().GetLayer(this.assetMapPreciousJade.particle_AttachLayerMain[index]).StopAnimating();
                    hydraSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    hydraSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().GetLayer(this.assetMapPreciousJade.particle_AttachLayerMain[index]).StartAnimating();
                }
            }
        }

        /// <summary>
        /// Puts a royal texture on the symbol's attach layer, using the free-spin or main texture
        /// for the current mode. The row is symbolIndex - 7 (7 gives 0, 10 gives 3), and the slot
        /// is the next one from GetIndexForRoyalSymbols, which advances its counter.
        /// </summary>
        private void AddRoyalTextures(HydraSymbol symbol, int symbolIndex)
        {
            int a = (!this.IsDoingFreeSpins) ? this.assetMapPreciousJade.attachLayerRoyalSymbolsMain : this.assetMapPreciousJade.attachLayerRoyalSymbolsFree;
            int indexForRoyalSymbols = this.GetIndexForRoyalSymbols(symbolIndex, true);
            symbol.GetAECompSymbolAnimations().At(0).GetAEComp().ReplaceLayerWithPhantomSprite(a, (!this.IsDoingFreeSpins) ? this.pSprite_RoyalSymbols[symbolIndex - 7][indexForRoyalSymbols] : this.pSprite_RoyalSymbols_Free[symbolIndex - 7][indexForRoyalSymbols], false);
        }

        /// <summary>
        /// Restores the previous line's symbols first, then gives each winning symbol the next
        /// unused pooled composition for its id. The original composition is kept so
        /// ResetSymbolAeComps can put it back, and royals get their texture again on the new
        /// composition. ListOfWiningSymbols and ListOfWiningSymbol_Aecomps stay parallel by index.
        /// </summary>
        private void AddSymbolAeComps(PhantomArrayList<HydraSymbol> winningSymbols)
        {
            this.ResetSymbolAeComps();
            for (int i = 0; i < winningSymbols.Count; i++)
            {
                HydraSymbol hydraSymbol = winningSymbols.At(i);
                hydraSymbol.StopAnimation();
                // The original composition is read before the list is cleared; after
                // ClearListOfAECompsAsSymbolsAnimations it can no longer be reached through the
                // symbol.
                AnimatingAEComposition originalAEComp = hydraSymbol.GetAECompSymbolAnimations().At(0).GetAEComp();
                hydraSymbol.ClearListOfAECompsAsSymbolsAnimations();
                int index = hydraSymbol.GetIndex();
                int indexForAEComp = this.GetIndexForAEComp(index, true);
                // Ids outside 0 to 11 return -1; they are logged and skipped, leaving that symbol
                // with its list cleared.
                if (indexForAEComp < 0)
                {
                    PhantomLog.Error("Index returned is wrong: " + indexForAEComp, new object[0]);
                }
                else
                {
                    if (this.IsDoingFreeSpins)
                    {
                        // For example, two winning id-5 symbols in one line get pAEComp_Main[5][0]
                        // and pAEComp_Main[5][1].
                        hydraSymbol.SetAECompAsSymbolAnimation(this.pAEComp_Free[index][indexForAEComp]);
                    }
                    else
                    {
                        hydraSymbol.SetAECompAsSymbolAnimation(this.pAEComp_Main[index][indexForAEComp]);
                    }
                    if (this.IsRoyalSymbol(index))
                    {
                        this.AddRoyalTextures(hydraSymbol, index);
                    }
                    this.ListOfWiningSymbols.Add(hydraSymbol);
                    this.ListOfWiningSymbol_Aecomps.Add(originalAEComp);
                }
            }
        }

        /// <summary>
        /// Zeroes the per-symbol slot counters, restores every swapped symbol's original
        /// composition with its royal texture, and clears the tracking and overlay lists. The royal
        /// counters are zeroed before restoring so textures are reassigned from slot 0, and again
        /// afterwards so the next AddSymbolAeComps also starts at 0.
        /// </summary>
        private void ResetSymbolAeComps()
        {
            this.iCounter_SYMBOL_WILD = 0;
            this.iCounter_SYMBOL_A = 0;
            this.iCounter_SYMBOL_B = 0;
            this.iCounter_SYMBOL_C = 0;
            this.iCounter_SYMBOL_D = 0;
            this.iCounter_SYMBOL_E = 0;
            this.iCounter_SYMBOL_F = 0;
            this.iCounter_SYMBOL_G = 0;
            this.iCounter_SYMBOL_H = 0;
            this.iCounter_SYMBOL_I = 0;
            this.iCounter_SYMBOL_J = 0;
            this.iCounter_SYMBOL_SCATTER = 0;
            this.iCounter_RoyalSym_G = 0;
            this.iCounter_RoyalSym_H = 0;
            this.iCounter_RoyalSym_I = 0;
            this.iCounter_RoyalSym_J = 0;
            for (int i = 0; i < this.ListOfWiningSymbols.Count; i++)
            {
                // Under insta spins the pooled composition stays on the symbol, and only the royal
                // texture is applied again.
                if (!this.bInstaSpinsEnabled)
                {
                    this.ListOfWiningSymbols[i].StopAnimation();
                    this.ListOfWiningSymbols[i].ClearListOfAECompsAsSymbolsAnimations();
                    this.ListOfWiningSymbols[i].SetAECompAsSymbolAnimation(this.ListOfWiningSymbol_Aecomps[i]);
                }
                if (this.IsRoyalSymbol(this.ListOfWiningSymbols[i].GetIndex()))
                {
                    this.AddRoyalTextures(this.ListOfWiningSymbols[i], this.ListOfWiningSymbols[i].GetIndex());
                }
            }
            this.ListOfWiningSymbols.Clear();
            this.ListOfWiningSymbol_Aecomps.Clear();
            this.pList_SymbolsOnOverlayLayer.Clear();
            this.pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
            this.iCounter_RoyalSym_G = 0;
            this.iCounter_RoyalSym_H = 0;
            this.iCounter_RoyalSym_I = 0;
            this.iCounter_RoyalSym_J = 0;
        }

        /// <summary>
        /// Returns the current pool slot for a symbol id and, when asked, advances that id's
        /// counter. The first call after a reset gives 0 and the next gives 1. Ids outside 0 to 11
        /// give -1.
        /// </summary>
        private int GetIndexForAEComp(int symbolIndex, bool incrementAfterwards)
        {
            int result = -1;
            switch (symbolIndex)
            {
                case 0:
                    result = this.iCounter_SYMBOL_WILD;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_WILD++;
                    }
                    break;
                case 1:
                    result = this.iCounter_SYMBOL_A;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_A++;
                    }
                    break;
                case 2:
                    result = this.iCounter_SYMBOL_B;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_B++;
                    }
                    break;
                case 3:
                    result = this.iCounter_SYMBOL_C;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_C++;
                    }
                    break;
                case 4:
                    result = this.iCounter_SYMBOL_D;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_D++;
                    }
                    break;
                case 5:
                    result = this.iCounter_SYMBOL_E;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_E++;
                    }
                    break;
                case 6:
                    result = this.iCounter_SYMBOL_F;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_F++;
                    }
                    break;
                case 7:
                    result = this.iCounter_SYMBOL_G;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_G++;
                    }
                    break;
                case 8:
                    result = this.iCounter_SYMBOL_H;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_H++;
                    }
                    break;
                case 9:
                    result = this.iCounter_SYMBOL_I;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_I++;
                    }
                    break;
                case 10:
                    result = this.iCounter_SYMBOL_J;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_J++;
                    }
                    break;
                case 11:
                    result = this.iCounter_SYMBOL_SCATTER;
                    if (incrementAfterwards)
                    {
                        this.iCounter_SYMBOL_SCATTER++;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Works the same way for royal texture slots, covering ids 7 to 10 only; any other id
        /// gives -1.
        /// </summary>
        private int GetIndexForRoyalSymbols(int symbolIndex, bool incrementAfterwards)
        {
            int result = -1;
            switch (symbolIndex)
            {
                case 7:
                    result = this.iCounter_RoyalSym_G;
                    if (incrementAfterwards)
                    {
                        this.iCounter_RoyalSym_G++;
                    }
                    break;
                case 8:
                    result = this.iCounter_RoyalSym_H;
                    if (incrementAfterwards)
                    {
                        this.iCounter_RoyalSym_H++;
                    }
                    break;
                case 9:
                    result = this.iCounter_RoyalSym_I;
                    if (incrementAfterwards)
                    {
                        this.iCounter_RoyalSym_I++;
                    }
                    break;
                case 10:
                    result = this.iCounter_RoyalSym_J;
                    if (incrementAfterwards)
                    {
                        this.iCounter_RoyalSym_J++;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Dragging the reels clears the swapped animations and hides the static wilds, since the
        /// symbols under them change.
        /// </summary>
        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            base.HandleDraggingReels(mousePos);
            this.ResetSymbolAeComps();
            this.ResetDragonStaticSymbols();
        }

        /// <summary>
        /// Plays the tree or coin sound depending on line length. Three symbols need at least one
        /// tree or coin, four need at least as many as wildCount, and five need at least two; other
        /// lengths play nothing. For example, four symbols with 2 wilds and 2 coins play the coin
        /// sound.
        /// </summary>
        private void PlayTreeOrCoinSound(PhantomArrayList<HydraSymbol> winningSymbols, int wildCount, int treeOrCoinCount, int winningSymbolIndex)
        {
            if (winningSymbols.Count == 3)
            {
                if (treeOrCoinCount >= 1)
                {
                    this.PlaySymbolTreeOrCoinSound(winningSymbolIndex);
                }
            }
            else if (winningSymbols.Count == 4)
            {
                if (treeOrCoinCount >= wildCount)
                {
                    this.PlaySymbolTreeOrCoinSound(winningSymbolIndex);
                }
            }
            else if (winningSymbols.Count == 5)
            {
                if (treeOrCoinCount >= 2)
                {
                    this.PlaySymbolTreeOrCoinSound(winningSymbolIndex);
                }
            }
        }

        /// <summary>
        /// Id 2 plays the tree sample and id 3 the coins sample. Other ids, and any id under insta
        /// spins, play nothing.
        /// </summary>
        private void PlaySymbolTreeOrCoinSound(int winningSymbolIndex)
        {
            if (winningSymbolIndex == 2 && !this.bInstaSpinsEnabled)
            {
                this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_Tree);
            }
            if (winningSymbolIndex == 3 && !this.bInstaSpinsEnabled)
            {
                this.pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), this.assetMapPreciousJade.pSample_Coins);
            }
        }

        /// <summary>
        /// Queues text changes 1 to winAmount on the sprite, one step apart, with a tick sound
        /// after each. The step is 200 up to 5, 160 up to 15, 135 up to 20, 80 up to 50, and 40
        /// above that; for example, 10 spins at 160 take 1600. It leaves _iFreeSpinAwardedCountUp
        /// at winAmount + 1, or at 1 when winAmount is 0 or less.
        /// </summary>
        protected void CountupFreeSpinsAwarded(float fTime, PhantomSprite pSpriteText, int winAmount, bool isString = false)
        {
            float fStepDelay;
            if (winAmount <= 5)
            {
                fStepDelay = 200f;
            }
            else if (winAmount <= 15)
            {
                fStepDelay = 160f;
            }
            else if (winAmount <= 20)
            {
                fStepDelay = 135f;
            }
            else if (winAmount <= 50)
            {
                fStepDelay = 80f;
            }
            else
            {
                fStepDelay = 40f;
            }
            int i;
            for (i = 1; i <= winAmount; i++)
            {
                if (isString)
                {
                    // With isString set, each step is formatted as a money amount instead of a
                    // bare count.
                    if (!this.bInstaSpinsEnabled)
                    {
                        pSpriteText.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies((long)i, true, this.m_iBetPerLine >= 100L, true, 1, this.ShowAsCash));
                    }
                }
                else if (!this.bInstaSpinsEnabled)
                {
                    pSpriteText.QueueChangeText(fTime, i.ToString());
                }
                fTime += fStepDelay;
                if (!this.bInstaSpinsEnabled)
                {
                    pSpriteText.QueuePlaySound(fTime, this.assetMapPreciousJade.pSample_picOneFsAwardTillCountup);
                }
            }
            // After the loop, i is one past winAmount, and that value is what stops
            // UpdatePickemBonus from counting again.
            this._iFreeSpinAwardedCountUp = i;
        }

        /// <summary>
        /// Moves to the front the first line whose winning symbol has a winning sound, using the
        /// first non-wild symbol when the winner is wild. The other lines keep their order. For
        /// example, [A, B, C] with only B's symbol having a sound becomes [B, A, C].
        /// </summary>
        public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            bool bMoved = false;
            for (int i = 0; !bMoved && i < pList_Lines.Size(); i++)
            {
                HydraSymbol hydraSymbol = pList_Lines[i].GetWinningHydraSymbol();
                if (hydraSymbol.SymbolIsWild())
                {
                    hydraSymbol = this.FindAndReturnFirstNonWildSymbolInLine(pList_Lines[i]);
                }
                if (hydraSymbol.GetWinningSymbolSound() != null)
                {
                    pList_Lines.PushFront(pList_Lines[i]);
                    // PushFront shifted the original entry up by one, so the duplicate to drop is
                    // now at i + 1.
                    pList_Lines.RemoveAt(i + 1);
                    bMoved = true;
                    break;
                }
            }
            return pList_Lines;
        }

        /// <summary>
        /// Returns the first non-wild symbol among the counted symbols, or the first symbol when
        /// all of them are wild.
        /// </summary>
        private HydraSymbol FindAndReturnFirstNonWildSymbolInLine(WinningLineInfo winningLine)
        {
            PhantomArrayList<HydraSymbol> symbolsInPayline = winningLine.GetSymbolsInPayline();
            for (int i = 0; i < winningLine.winningSymbolCount; i++)
            {
                if (!symbolsInPayline[i].SymbolIsWild())
                {
                    return symbolsInPayline[i];
                }
            }
            return symbolsInPayline[0];
        }

        /// <summary>
        /// Plays the winning sound of the first winning line on an active set whose winning symbol
        /// has one. Insta spins skip the playback but still end the search.
        /// </summary>
        public override void PlayWinningSymbolSound()
        {
            for (int i = 0; i < this.pListReelSets.Size(); i++)
            {
                if (this.pListReelSets[i].GetIsActive())
                {
                    PhantomArrayList<WinningLineInfo> currentWinningLines = this.pListReelSets[i].GetCurrentWinningLines();
                    if (currentWinningLines.Size() > 0)
                    {
                        HydraSymbol winningHydraSymbol = currentWinningLines[0].GetWinningHydraSymbol();
                        if (winningHydraSymbol != null)
                        {
                            PhantomSample winningSymbolSound = winningHydraSymbol.GetWinningSymbolSound();
                            if (winningSymbolSound != null)
                            {
                                if (!this.bInstaSpinsEnabled)
                                {
                                    winningSymbolSound.Play();
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Game asset map, set in InitAssetBundles and read by nearly every method.
        /// </summary>
        private DiamondsOfTheSeaAssetMap assetMapPreciousJade;

        private PhantomSprite pSprite_ReelFrameMain;

        private PhantomSprite pSprite_BkgMain;

        private PhantomSprite pSprite_ReelFrameFree;

        private PhantomSprite pSprite_BkgFree;

        /// <summary>
        /// Anchor position from InitCoords, shared by most sprites.
        /// </summary>
        private PhantomPoint _pMidPoint;

        private PhantomRect pRect_AllReels;

        private PhantomSprite pSprite_aeCompPaylineTally;

        private PhantomSprite pSprite_FontPaylineCreditValue;

        private PhantomSprite pSprite_FontBigWinCreditValue;

        private PhantomSprite pSprite_anticipatioinOnReelFourth;

        private PhantomSprite pSprite_anticipatioinOnReelFivth;

        private PhantomSprite pSprite_particlePicOneTransIn;

        private PhantomSprite pSprite_PickOneShowDoors;

        private PhantomSprite pSprite_PickOneShowDoorsRetrigger;

        private PhantomSprite pSprite_pickOneJwelBoxForDoorOpen;

        private PhantomSprite pSprite_PickOneAwardAnim;

        private PhantomSprite pSprite_PickOneparticle;

        /// <summary>
        /// Never drawn. Its queued dummy actions serve as the wait timer for every bonus substate
        /// machine.
        /// </summary>
        private PhantomSprite pSprite_BonusTimer;

        private PhantomSprite pSprite_aeFGWin;

        private PhantomSprite pSprite_FontFGWin;

        /// <summary>
        /// Starts at -1; InitFsTransOutTally sets it to 2 or 3.
        /// </summary>
        private int _iFsTallySubstate = -1;

        /// <summary>
        /// Starts at -1; InitRetriggerBonus sets it to 1, and substate 6 returns it to 0.
        /// </summary>
        private int _iFsRetrigSubstate = -1;

        /// <summary>
        /// Button id of the last pick, set by HandleObjectPicked and used to restore that box's
        /// sprite.
        /// </summary>
        private int _iJwelBoxIdSelected = -1;

        /// <summary>
        /// Plain sprite used only to queue timed sound playback.
        /// </summary>
        private PhantomSprite pSprite_Sound;

        private PhantomSprite pSprite_particleFGWin;

        private PhantomSprite pSprite_aeFGCredit;

        private PhantomSprite pSprite_aeFGCreditGreenRays;

        private PhantomSprite pSprite_aeFGCreditShine;

        private PhantomSprite pSprite_FontFGCredit;

        private PhantomSprite pSprite_partclePicOneOutro;

        /// <summary>
        /// CountupFreeSpinsAwarded sets it to awarded + 1 to end substate 5; it is reset per spin.
        /// </summary>
        private int _iFreeSpinAwardedCountUp;

        /// <summary>
        /// Prize from the picked box, read by TriggerFreeSpins and by the retrigger.
        /// </summary>
        private long _lFreeSpinsAwarded;

        private int _iPickOneSubstate;

        private int _iFsSubstate;

        /// <summary>
        /// Set by HandleObjectPicked, then polled and cleared by substate 3 of both pick rounds.
        /// </summary>
        private bool bIsPicOneButtonClicked;

        /// <summary>
        /// True once the static wilds have been placed for this spin.
        /// </summary>
        private bool isDragonWildSymbolLanded;

        private long _lFsCreditWon;

        private int _iNumberOfScatterLanded;

        /// <summary>
        /// Scatter count from AddPrePayBonusRoundsToQueue, passed to GetFreeSpinPicks.
        /// </summary>
        private int _iNumberOfBonusLanded;

        /// <summary>
        /// Scatters counted per landed reel by CheckScatterSymbolLanded.
        /// </summary>
        private int _iNumberOfScatterSymbol;

        /// <summary>
        /// Timed actions ticked in RenderGameOverlay and removed once complete.
        /// </summary>
        protected List<DiamondsOfTheSeaSlotGame.DiamondsOfTheSeaAction> pList_Actions;

        private List<PhantomSprite> pSprite_anticipatioinPickem;

        /// <summary>
        /// Prizes of the four boxes, indexed by button id.
        /// </summary>
        private List<long> fsForEachJwelbox;

        private List<HydraPickemObject> pList_PickemObjects;

        private List<HydraSymbol> pList_SymbolsOnOverlayLayer;

        private List<HydraSymbol> pList_SymbolsOnOverlayLayer_SecondLayer;

        /// <summary>
        /// Symbols given pooled compositions. It is parallel to ListOfWiningSymbol_Aecomps, which
        /// holds their original compositions.
        /// </summary>
        private List<HydraSymbol> ListOfWiningSymbols;

        private List<AnimatingAEComposition> ListOfWiningSymbol_Aecomps;

        private PhantomSprite[][] pSprite_RoyalSymbols;

        private PhantomSprite[][] pSprite_RoyalSymbols_Free;

        private PhantomSprite[][] pSprite_DragonStaticSymbols;

        private PhantomSprite[][] pSprite_DragonStaticSymbols_Free;

        /// <summary>
        /// Next pool slot for each symbol id, handed out by GetIndexForAEComp.
        /// </summary>
        private int iCounter_SYMBOL_WILD;

        private int iCounter_SYMBOL_A;

        private int iCounter_SYMBOL_B;

        private int iCounter_SYMBOL_C;

        private int iCounter_SYMBOL_D;

        private int iCounter_SYMBOL_E;

        private int iCounter_SYMBOL_F;

        private int iCounter_SYMBOL_G;

        private int iCounter_SYMBOL_H;

        private int iCounter_SYMBOL_I;

        private int iCounter_SYMBOL_J;

        private int iCounter_SYMBOL_SCATTER;

        /// <summary>
        /// Next royal texture slot for each royal id, handed out by GetIndexForRoyalSymbols.
        /// </summary>
        private int iCounter_RoyalSym_G;

        private int iCounter_RoyalSym_H;

        private int iCounter_RoyalSym_I;

        private int iCounter_RoyalSym_J;

        private HydraVelranexAssetMap pAssetMap_Velranex;

        /// <summary>
        /// Same object as mathModel, typed for the game-specific calls.
        /// </summary>
        private DiamondsOfTheSeaMathModel pjMathModel;

        private int cheatMysterySymbolIndex = -1;

        /// <summary>
        /// -1 means no mystery symbol is set on that reel; otherwise the value is 0 to 11.
        /// </summary>
        private int iCheatReel0MysterySymbolIndex = -1;

        private int iCheatReel1MysterySymbolIndex = -1;

        private int iCheatReel2MysterySymbolIndex = -1;

        private int iCheatReel3MysterySymbolIndex = -1;

        private int iCheatReel4MysterySymbolIndex = -1;

        /// <summary>
        /// Cheat-window button indexes for reels 0 to 4.
        /// </summary>
        private int[] cheatButtonIndexes = new int[5];

        private bool isMysteryCheatOff = true;

        /// <summary>
        /// An action that RenderGameOverlay ticks each render pass until IsComplete returns true.
        /// </summary>
        [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
        [Il2CppSetOption(Option.NullChecks, false)]
        [Il2CppSetOption(Option.DivideByZeroChecks, false)]
        protected abstract class DiamondsOfTheSeaAction
        {
            protected DiamondsOfTheSeaAction()
            {
            }

            public abstract void Update();

            public abstract bool IsComplete();
        }

        /// <summary>
        /// Rolls a sprite's number from its current value up by a given amount over a time window.
        /// It can play a trigger sample when counting begins and a stinger near the end.
        /// </summary>
        [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
        [Il2CppSetOption(Option.NullChecks, false)]
        [Il2CppSetOption(Option.DivideByZeroChecks, false)]
        protected class DiamondsOfTheSeaNumberIncrementer : DiamondsOfTheSeaSlotGame.DiamondsOfTheSeaAction
        {
            public DiamondsOfTheSeaNumberIncrementer(PhantomSprite pSprite, PhantomSample pTriggerSample, PhantomSample pStingerSample, long iIncrementNum, float fStartTime, float fDuration, DiamondsOfTheSeaSlotGame.DiamondsOfTheSeaNumberIncrementer.ValueToStringDelegate funcValueToString = null)
            {
                this.pSprite = pSprite;
                this.pTriggerSample = pTriggerSample;
                this.pStingerSample = pStingerSample;
                // The start value is parsed from the sprite's text, so that text must be a plain
                // integer.
                this.iStartNum = long.Parse(this.pSprite.GetText());
                this.dRange = (double)iIncrementNum;
                this.fStartTime = fStartTime;
                this.fEndTime = this.fStartTime + fDuration;
                this.funcValueToString = funcValueToString;
            }

            /// <summary>
            /// Writes the current value to the sprite. Before fStartTime the fraction is 0, after
            /// fEndTime it is 1, and in between it rises linearly. For example, start 0 and range
            /// 1000 a quarter of the way through gives 250.
            /// </summary>
            public override void Update()
            {
                double dFraction = 0.0;
                float fTimeNow = PhantomUtil.PhantomGetTimeMS();
                // The stinger fires once, when now is within fStringerOffsetFromEndTime (1) of the
                // end, stopping the trigger sample first if that was played.
                if (this.pStingerSample != null && !this.bStingerSamplePlayed && fTimeNow + this.fStringerOffsetFromEndTime >= this.fEndTime)
                {
                    this.bStingerSamplePlayed = true;
                    if (this.bTriggerSamplePlayed && this.pTriggerSample != null)
                    {
                        this.pTriggerSample.Stop();
                    }
                    this.pStingerSample.Play();
                }
                if (fTimeNow > this.fEndTime)
                {
                    dFraction = 1.0;
                }
                else if (fTimeNow > this.fStartTime)
                {
                    if (!this.bTriggerSamplePlayed)
                    {
                        this.bTriggerSamplePlayed = true;
                        // A zero range plays the stinger at once instead of the trigger sample,
                        // since there is nothing to count.
                        if (this.dRange == 0.0)
                        {
                            this.bStingerSamplePlayed = true;
                            if (this.pStingerSample != null)
                            {
                                this.pStingerSample.Play();
                            }
                        }
                        else if (this.pTriggerSample != null)
                        {
                            this.pTriggerSample.Play();
                        }
                    }
                    // A zero duration never reaches this division: the start and end times are
                    // equal, so either the first branch or neither branch applies.
                    dFraction = (double)((fTimeNow - this.fStartTime) / (this.fEndTime - this.fStartTime));
                }
                // Math.Round rounds half to even by default. For example, fraction 0.5 of range 5
                // gives 2.5, which becomes 2.
                long lValue = this.iStartNum + (long)Math.Round(dFraction * this.dRange);
                string strValue = (this.funcValueToString == null) ? lValue.ToString() : this.funcValueToString(lValue);
                this.pSprite.SetText(strValue);
            }

            /// <summary>
            /// Completion means strictly after the end time, the same point at which Update
            /// switches to fraction 1.
            /// </summary>
            public override bool IsComplete()
            {
                return PhantomUtil.PhantomGetTimeMS() > this.fEndTime;
            }

            public PhantomSprite GetTarget()
            {
                return this.pSprite;
            }

            private readonly PhantomSprite pSprite;

            private readonly PhantomSample pTriggerSample;

            private readonly PhantomSample pStingerSample;

            private readonly long iStartNum;

            private readonly double dRange;

            private readonly float fStartTime;

            private readonly float fEndTime;

            private readonly DiamondsOfTheSeaSlotGame.DiamondsOfTheSeaNumberIncrementer.ValueToStringDelegate funcValueToString;

            private bool bTriggerSamplePlayed;

            private bool bStingerSamplePlayed;

            private readonly float fStringerOffsetFromEndTime = 1f;

            public delegate string ValueToStringDelegate(long lValue);
        }
    }
}
