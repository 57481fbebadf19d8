/*
 * Runs one five-reel slot game on two reel sets, the base set at index 0 and the free-spin set at
 * index 1, and swaps which one is active, visible and broadcasting when free spins start or end.
 * After each spin, AddPrePayBonusRoundsToQueue reads the current set and queues numbered bonus
 * rounds (IDs 100 to 107): expanding wilds around symbols 1 to 4, a free-spin pick or a retrigger
 * on exactly three of symbols 15 and 20, and a red-envelope round when an envelope symbol and a
 * partner both land. InitBonus and UpdateBonus dispatch on those IDs, and most rounds wait on
 * queued dummy actions of pSprite_BonusTimer before calling CheckPayoutStatus. Expanding wilds
 * snapshot the symbol grid so that ResetSpinBasedVariables can write it back at the next spin.
 * InitPreAssetVariables must run before InitSymbolLists and InitPhantomSprites, which read the
 * clip list and colour arrays it creates.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using TileMapNamespace;
using Unity.IL2CPP.CompilerServices;

using RENNOTIA.Foundation.Slot.Hydra.Velranex.RedEnvelope;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRedPhoenix
{
    /// <summary>
    /// Super Red Phoenix game class
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class SuperRedPhoenixSlotGame : HydraReelSlotGame
    {
        #region Member variables

        // --- Bun ---
        private SuperRedPhoenixAssetMap
            assetMap_SRP;

        /// <summary>
        /// Second asset map, built in InitAssetBundles from its own bundle; in this class only its
        /// glow-coin particle systems are read, by InitCelebrations.
        /// </summary>
        private HydraVelranexAssetMap
            assetMap_Velranex;

        // --- Symbol stuff ---
        private HydraSymbol[]
            pSymbols_Base;

        /// <summary>
        /// Never drawn; the bonus rounds use it as a clock by queueing a dummy action at their end
        /// time and polling ActionsComplete in their Update methods. When insta-spins are on, those
        /// Init methods queue nothing on it.
        /// </summary>
        private PhantomSprite
            pSprite_BonusTimer;

        /// <summary>
        /// Pool of 20 cloned wild-particle sprites filled in InitPhantomSprites.
        /// InitExpandingWildBonus hands them out by a running index that starts at 0 on each
        /// expansion, one per overlay position, so an expansion must touch fewer than 21 positions.
        /// </summary>
        private PhantomArrayList<PhantomSprite>
            pList_ParticleSprites;

        // --- Infotexts ---
        private HydraInfotext
            pInfoTextBaseLeft,
            pInfoTextBaseRight,
            pInfoTextFSLeft,
            pInfoTextFSRight;

        /// <summary>
        /// Text sprite that pAccum_FS counts the free-spin total into during the outro; it starts
        /// with empty text and a fade level of 0.
        /// </summary>
        private PhantomSprite
            pSprite_FSTallyText;

        // --- Backgrounds ---
        private PhantomSprite
            pSprite_ReelFrame,
            pSprite_FSReelFrame,
            pSprite_ReelBackground,
            pSprite_FSPickBackground,
            pSprite_FlameTransition,
            pSprite_Sounds,
            pSprite_InfotextMultiplier,
            pSprite_Retrigger,
            pSprite_RedRainParticle,
            pSprite_FollowFlameParticle,
            pSprite_FollowFlame2Particle,
            pSprite_FireWorksSplashParticle,
            pSprite_FireWorkHitParticle;

        private PhantomSprite[]
            pSprite_RedEnvelopes;

        /// <summary>
        /// pColors_Backgrounds[0] tints the base reel frame and [2] tints the reel plate and the
        /// pick background; pColors_FSBackgrounds has one entry per pick button (event IDs 0 to 3)
        /// and tints the free-spin plate and frame once a pick is made.
        /// </summary>
        private PhantomColor[]
            pColors_Backgrounds,
            pColors_FSBackgrounds;

        /// <summary>
        /// pSprites_PickUm[0] to [3] are the reveal animations indexed by the chosen button's event
        /// ID and [4] is the still shown while waiting for a pick; pSprites_Tally[0], [1] and [2]
        /// are the enter, cycle and exit stages of the free-spin outro.
        /// </summary>
        private PhantomSprite[]
            pSprites_PickUm,
            pSprites_Tally;

        /// <summary>
        /// Symbol IDs whose compositions get a clip rectangle in InitSymbolLists; filled in
        /// InitPreAssetVariables with 5, 7, 9, 1, 2, 3 and 4.
        /// </summary>
        private List<int>
            pList_SymbolsToBeClipped;

        /// <summary>
        /// Keyed by reel and row, these hold the particle sprites built inside each wild
        /// replacement overlay; HandleShowWinningLine fades and restarts them when a winning line
        /// passes through that position. The base and free-spin dictionaries are kept apart so each
        /// reel set's entries survive while the other set plays.
        /// </summary>
        private Dictionary<SlotSymbolPosition, PhantomSprite> //WildReplacement sprites.
            pDict_WildPaylineAnimationParticles,
            pDict_WildPaylineAnimationParticlesFreeSpins;

        /// <summary>
        /// Counts the free-spin win up onto pSprite_FSTallyText during the outro; built in
        /// InitPostAssetVariables and reset in InitFSWaitBonus.
        /// </summary>
        private CreditAccumulator 
            pAccum_FS;

        /// <summary>
        /// iFSPayoutMultiplier holds the multiplier of the last free-spin pick;
        /// InitPreAssetVariables sets it to 1 and GetMultiplierForPayout returns it only while free
        /// spins run.
        /// </summary>
        private int
            iCurrentReelSet,
            iFSPayoutMultiplier;

        /// <summary>
        /// iBonusSubstate is the pick round's current step (1 intro, 2 setup, 3 wait, 4 end) and -1
        /// when no step is running. iBonusAnt tracks which reels have continued the
        /// scatter-anticipation chain in HandleReelLandedEvent and returns to -1 after the last
        /// reel lands.
        /// </summary>
        private int
            iBonusSubstate = -1,
            iBonusAnt = -1;

        /// <summary>
        /// Parallel tables indexed by the pick button's event ID: pick 0 gives 15 spins at 2x, pick
        /// 1 gives 30 at 1x, pick 2 gives 10 at 3x and pick 3 gives 6 at 5x.
        /// </summary>
        private int[]
            iFreeSpinCount,
            iFreeSpinMultiplier;

        /// <summary>
        /// 5 by 5 snapshots of symbol image indices taken just before expanding wilds change
        /// symbols, one for each reel set; every cell is -1 until the first snapshot, and
        /// ResetSpinBasedVariables writes them back.
        /// </summary>
        private int[][]
            iSymbolState,
            iSymbolStateFreeSpins;

        /// <summary>
        /// bExpandingWildsHappened and bExpandingWildsHappenedFreeSpins tell
        /// ResetSpinBasedVariables that a snapshot needs restoring; bDidRetrigger keeps the
        /// free-spin outro from being queued on a retrigger spin; bShouldAnticipateForRedEnv is set
        /// when reel 0 shows symbol 19 and cleared after the last reel lands.
        /// </summary>
        private bool
            bIsInfotextActionQueued,
            bIsInfotextToBeEnabled,
            bDidRetrigger,
            bShouldAnticipateForRedEnv,
            bExpandingWildsHappened,
            bExpandingWildsHappenedFreeSpins;


        // --- Free spin pick ---
        private HydraPhantomButton[]
            pButtons_FSPicks;

        /// <summary>
        /// pDict_SymbolPositionsToBecomeWild holds the spark overlays of the expansion in progress
        /// and is emptied once the symbols are swapped; the BaseOnly dictionary keeps base-game
        /// positions so UpdateTransOutBonus can swap them again after free spins; the two overlay
        /// dictionaries hold the wild replacement sprites for the base and free-spin sets.
        /// </summary>
        private Dictionary<SlotSymbolPosition, PhantomSprite>
            pDict_SymbolPositionsToBecomeWild,
            pDict_SymbolPositionsToBecomeWildBaseOnly,
            pDict_WildOverlays,
            pDict_WildOverlaysFreeSpins;

        // --- Red envelope bonus ---
        private RENNOTIA.Foundation.Slot.Hydra.Velranex.RedEnvelope.RedEnvelopeBonusRound
            redEnvelopeBonus;

        /// <summary>
        /// Length in milliseconds of the outro count-up that InitTransOutBonus passes to pAccum_FS.
        /// </summary>
        private float 
            fTallyDuration = 5000;

        /// <summary>
        /// ID of the reel set in which wilds last expanded, -1 before any; ResetSpinBasedVariables
        /// and ClearPhoenixOverlays use it to choose which snapshot and which dictionaries to
        /// restore.
        /// </summary>
        private int
            iWildsExpandedInReelSet = -1;
        #endregion

        #region Asset loading functions

        /// <summary>
        /// Initializes any shared phantom textures before loading any game assets. 
        /// </summary>
        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
        }

        /// <summary>
        /// Initializes the game's asset bundles with a prefetched SRP asset bundle.
        /// </summary>
        /// <param name="pLoadedBundles">The bundles.</param>
        /// <param name="stageWidth">The width of the logical game space.</param>
        /// <param name="stageHeight">The height of the logical game space.</param>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // Both bundle keys must be present, since the Dictionary indexer throws
            // KeyNotFoundException on a missing key; the asset maps are built after the base call
            // so base bundles load first.
            assetMap_SRP = new SuperRedPhoenixAssetMap(pLoadedBundles["SuperRedPhoenix.unity3d"], stageWidth, stageHeight);
            assetMap_Velranex = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Initializes the game's math model.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            // Replaces whatever the base call set, and reads math data from assetMap_SRP, so
            // InitAssetBundles must have run first; InitSymbolLists later casts this object to
            // both HydraPhantomMathModel and SuperRedPhoenixMathModel.
            mathModel = new SuperRedPhoenixMathModel();
            mathModel.SetMathLoader(assetMap_SRP.pMaths);
            mathModel.InitMathVars();
        }

        /// <summary>
        /// Initializes the lists of symbol objects to be used.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();

            this.m_iFeatureBet = 15;
            // 23 slots for symbol IDs 0 to 22; every ID configured below, and every ID
            // GetWildReplacementSymbolId returns, must stay under 23.
            this.pSymbols_Base = new HydraSymbol[23];

            // The pay lookup in the loop goes through this cast, so it depends on the model built
            // in InitMathModel also being a HydraPhantomMathModel.
            HydraPhantomMathModel tempHydra = this.mathModel as HydraPhantomMathModel;

            //Used to create symbol images on the reel.  In the base game all the symbols have the same size so we only have to store one.
            PhantomRect symbolRect = assetMap_SRP.pCoords.GetRect(7);

            // Every symbol is sized from coordinate rect 7. A symbol with a composition asset is
            // built from it; otherwise it is built from its animation asset. Wild IDs keep their
            // composition without having it set as the symbol animation, so only non-wild symbols
            // get clipping and the animation.
            for (int symbol = 0; symbol < pSymbols_Base.Length; symbol++)
            {
                if (assetMap_SRP.pAEComps_Symbols[symbol] != null)
                {
                    pSymbols_Base[symbol] = new HydraSymbol(symbol, assetMap_SRP.pAEComps_Symbols[symbol], symbolRect.w, symbolRect.h);

                    //{Pseudo: Dynamically change the layer images without recreating the use } Issue: Dynamic swapping does not work well with clipping.
                    if (!IsWildID(symbol))
                    {
                        // Clipping is applied only to IDs in pList_SymbolsToBeClipped, which is
                        // why InitPreAssetVariables must fill that list before this runs.
                        if (pList_SymbolsToBeClipped.Contains(pSymbols_Base[symbol].GetIndex()))
                            assetMap_SRP.pAEComps_Symbols[symbol].CreateRelativeClipRect(symbolRect);

                        pSymbols_Base[symbol].SetAECompAsSymbolAnimation(assetMap_SRP.pAEComps_Symbols[symbol]);
                    }
                    //--{Pseudo end}---------------
                }
                else
                {
                    if (symbol == 4)
                        pSymbols_Base[symbol] = new HydraSymbol(symbol, assetMap_SRP.pAnims_Symbols[symbol], symbolRect.w, symbolRect.h);
                    else
                        pSymbols_Base[symbol] = new HydraSymbol(symbol, assetMap_SRP.pAnims_Symbols[symbol], symbolRect.w, symbolRect.h);
                }

                // Base pays come from the math model per ID; symbol 15's pays are replaced with
                // the scatter table just after the loop.
                pSymbols_Base[symbol].SetSymbolPay(tempHydra.GetHydraSymbolPays(symbol)); //assigns pays to each symbol
            }

            // Symbol 15 becomes the scatter and bonus symbol with no wild behaviour.
            // AddBonusSymbolsToBonusInfoWinningLine finds bonus symbols through IsBonusSymbol, and
            // AddScatterPayWinningLine prices scatter wins with this symbol's pay table.
            pSymbols_Base[15].SetRenderBehavior(true, true);
            pSymbols_Base[15].SetIsScatterSymbol(true);
            pSymbols_Base[15].SetIsBonusSymbol(true);
            pSymbols_Base[15].SetWildBehavior(false, false);
            pSymbols_Base[15].SetSymbolPay((mathModel as SuperRedPhoenixMathModel).GetScatterPay());
            // Any-pay pairs are added in both directions: 16 with 12, 17 with 13, 18 with 14, 19
            // with 14, and 18 with 19.
            pSymbols_Base[16].SetRenderBehavior(true, true);
            pSymbols_Base[16].AddAnyPaySymbol(12);
            pSymbols_Base[12].AddAnyPaySymbol(16);
            pSymbols_Base[17].SetRenderBehavior(true, true);
            pSymbols_Base[17].AddAnyPaySymbol(13);
            pSymbols_Base[13].AddAnyPaySymbol(17);
            pSymbols_Base[18].SetRenderBehavior(true, true);
            pSymbols_Base[18].AddAnyPaySymbol(14);
            pSymbols_Base[14].AddAnyPaySymbol(18);
            pSymbols_Base[18].AddAnyPaySymbol(19);
            pSymbols_Base[19].SetRenderBehavior(true, true);
            pSymbols_Base[19].AddAnyPaySymbol(14);
            pSymbols_Base[14].AddAnyPaySymbol(19);
            pSymbols_Base[19].AddAnyPaySymbol(18);

            //Wilds
            pSymbols_Base[21].SetRenderBehavior(true, true);
            // Symbols 21, 22, 20 and 0 are made wild, matching IsWildID. Symbol 20 is also a
            // scatter, so DidBonusSymbolLandOnReels and AddScatterPayWinningLine count it along
            // with 15.
            pSymbols_Base[21].SetWildBehavior(true, true);
            pSymbols_Base[22].SetRenderBehavior(true, true);
            pSymbols_Base[22].SetWildBehavior(true, true);
            pSymbols_Base[20].SetRenderBehavior(true, true);
            pSymbols_Base[20].SetWildBehavior(true, true);
            pSymbols_Base[20].SetIsScatterSymbol(true);
            pSymbols_Base[0].SetRenderBehavior(true, true);
            pSymbols_Base[0].SetWildBehavior(true, true);

            //Non-Adjustable Symbols
            pSymbols_Base[1].SetIsAdjustable(false);
            pSymbols_Base[2].SetIsAdjustable(false);
            pSymbols_Base[3].SetIsAdjustable(false);
        }

        /// <summary>
        /// Determines whether scatter and special symbol pays are included in a free spin pay.
        /// </summary>
        /// <returns>Whether special symbol pays are included in a free spin pay.</returns>
        public override bool DoesScatterIncludeFeatureBet()
        {
            return true;
        }

        /// <summary>
        /// Initializes the lists of reel set objects to be used.
        /// </summary>
        protected override void InitReelSets()
        {
            // Both sets share the symbols and payline data and differ only in their reel
            // probability tables. InitReelSet appends to pListReelSets, so set 0 must be built
            // before set 1 for pListReelSets.At(id) to match the ID everywhere else.
            base.InitReelSets();

            HydraPhantomMathModel tempHydra = this.mathModel as HydraPhantomMathModel;

            InitReelSet
            (
                0,
                m_iBetPerLine,
                pSymbols_Base,
                assetMap_SRP.pPaylineData.GetPaylineShapes(),
                assetMap_SRP.pPaylineData.GetPaylineColors(),
                tempHydra.GetReelProbsForSet(0)
            );

            InitReelSet
            (
                1,
                m_iBetPerLine,
                pSymbols_Base,
                assetMap_SRP.pPaylineData.GetPaylineShapes(),
                assetMap_SRP.pPaylineData.GetPaylineColors(),
                tempHydra.GetReelProbsForSet(1)
            );
        }

        /// <summary>
        /// Initializes a reel set with the given reel set ID, bet per line amount, and symbol objects.
        /// </summary>
        /// <param name="reelSetID">The ID of the reelSet.</param>
        /// <param name="betPerLine">The desired bet per line.</param>
        /// <param name="symbols">The symbol objects to be used for this reel set.</param>
        /// <param name="paylines">The payline shapes to be used for this reel set.</param>
        /// <param name="paylineColors">The payline colors to be used for this reel set.</param>
        /// <param name="reelProbs">The symbol placement probabilities to be used.</param>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            // Each reel set is wired to this class: HandleReelLandedEvent chains the reel stops,
            // and the two multiplier delegates decide what multiplier a win uses.
            HydraReelSet reelSet = new HydraReelSet(ShowAsCash);
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet.AttachPaylineUsesMultiplierForPayoutDelegate(PaylineUsesMultiplierForPayout);
            reelSet.SetReelSetID(reelSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            HydraSlotReel reel;
            // Coordinate rects 2 to 6 place reels 0 to 4.
            int[] reelCoords = { 2, 3, 4, 5, 6 };
            for (int i = 0; i < 5; i++)
            {
                PhantomRect rect = assetMap_SRP.pCoords.GetRect(reelCoords[i]);
                // A secondary clip strip one unit wide at x = 0, spanning the reel's y and height.
                PhantomRect secondaryRect = new PhantomRect(0, rect.y, 1, rect.h);
                reel = new HydraSlotReel(i, symbols, reelProbs[i], 4, rect, true);
                reel.SetSecondaryClipRect(secondaryRect);
                // Reels 0 to 3 share one stop sound and reel 4 has its own.
                reel.SetReelStopSound(i < 4 ? assetMap_SRP.pSample_ST_BG_ReelStop1to4 : assetMap_SRP.pSample_ST_BG_ReelStop5);
                reel.SetUseDirectSymbolSizeOption(true);
                reelSet.Add(reel);
            }

            reelSet.AttachPaylineRenderer(new SuperRedPhoenixPaylineRenderer(reelSet.GetClipRect()));

            // Only set 0 starts active, visible and broadcasting line info; CalibrateFreeSpins and
            // CalibrateNormalSpins swap these three flags between the sets.
            reelSet.SetIsActive(reelSetID == 0);
            reelSet.SetIsVisible(reelSetID == 0);
            reelSet.SetDoBroadcastLineInfo(reelSetID == 0);
            reelSet.Init();

            pListReelSets.Add(reelSet);
        }

        /// <summary>
        /// Determines whether a payline uses the multiplier. Used when a bonus multiplies all wins.
        /// </summary>
        /// <param name="pList_PaylineSymbols">The symbol objects for the payline.</param>
        /// <param name="iPaylineIndex">The payline index.</param>
        /// <returns>Whether the payline uses the multiplier,</returns>
        public bool PaylineUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex)
        {
            // Returns false only for a scatter win (payline index -1) during free spins, so those
            // wins skip the pick multiplier; every payline win, and every base-game win, uses it.
            // For example, with a 3x pick a scatter paying 100 stays at 100.
            return (iPaylineIndex != -1 || !IsDoingFreeSpins); //{Pseudo: Return false (no multiplier)} if it's a scatter win and we're doing free spins
        }

        /// <summary>
        /// Initializes the paychart.
        /// </summary>
        public override void InitPaycharts()
        {
            m_pPaychartObject = new HydraPaychart();
            // Each help-page composition becomes one paychart page, added in array order.
            for (int i = 0; i < assetMap_SRP.pAECompsHelpPages.Length; i++)
            {
                PhantomSprite tempSprite = new PhantomSprite();
                tempSprite.CreateFromAnimatingAEComposition(assetMap_SRP.pAECompsHelpPages[i]);
                // The rect is default-constructed, so each page is centred on that rect's centre.
                PhantomRect r = new PhantomRect();
                tempSprite.SetMidPosition(r.Center());
                this.m_pPaychartObject.AddPaychartPageSprite(tempSprite);
            }
        }

        #endregion

        #region Sprite and animation loading functions.

        /// <summary>
        /// Initializes the in-place infotext.
        /// </summary>
        public override void InitInfotexts()
        {
            //Base game infotext.
            pInfoTextBaseLeft = new HydraInfotext(1, 3);
            pInfoTextBaseLeft.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED); //Used to be turned off when base gameplay could spin, but could use it still.
            pInfoTextBaseRight = new HydraInfotext(1, 3);
            pInfoTextBaseRight.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED); //Used to be turned off when base gameplay could spin, but could use it still.

            //Free spins infotext.
            pInfoTextFSLeft = new HydraInfotext(1, 1);
            // Both free-spin infotexts have a single entry and are enabled only in the pick setup
            // step, then disabled again by UpdateTransOutBonus.
            pInfoTextFSRight = new HydraInfotext(1, 1);

            // The loop length comes from the base-left textures, while symbolIDs1 and symbolIDs2,
            // used here as coordinate IDs, have two entries each, so both base texture arrays need
            // at least that many entries and the left one no more than two.
            PhantomSprite s;
            int[] symbolIDs1 = { 15, 15 };
            int[] symbolIDs2 = { 14, 14 };
            for (int i = 0; i < assetMap_SRP.pTexturesInfoTextBaseLeft.Length; i++)
            {
                s = new PhantomSprite();
                s.CreateFromPhantomTexture(assetMap_SRP.pTexturesInfoTextBaseLeft[i]);

                s.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(symbolIDs1[i]));
                pInfoTextBaseLeft.AddInfotextSpriteAndTransitionDelegates(s);

                s = new PhantomSprite();
                s.CreateFromPhantomTexture(assetMap_SRP.pTexturesInfoTextBaseRight[i]);
                s.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(symbolIDs2[i]));
                pInfoTextBaseRight.AddInfotextSpriteAndTransitionDelegates(s);
            }

            s = new PhantomSprite();
            s.CreateFromPhantomTexture(assetMap_SRP.pTextureInfoTextFSLeft);
            s.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(16));
            pInfoTextFSLeft.AddInfotextSpriteAndTransitionDelegates(s);
            pInfoTextFSLeft.SetEnabled(false);

            s = new PhantomSprite();
            s.CreateFromPhantomTexture(assetMap_SRP.pTextureInfoTextFSRight);
            s.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(17));
            pInfoTextFSRight.AddInfotextSpriteAndTransitionDelegates(s);
            pInfoTextFSRight.SetEnabled(false);
        }

        /// <summary>
        /// Initializes the phantom sprites not loaded directly from the game's asset bundle.
        /// </summary>
        public override void InitPhantomSprites()         // Phantom Sprite Version of AE Images
        {
            base.InitPhantomSprites();

            // The base plate and the free-spin plate are built from the same background
            // composition; only the base plate is tinted here, and the free-spin plate gets its
            // tint from the chosen pick.
            spriteReelPlate = new PhantomSprite();
            spriteReelPlate.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            spriteReelPlate.CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_SuperRedPhoenixAELayout_Background_AECompData);
            spriteReelPlate.SetColor(pColors_Backgrounds[2]);

            spriteFreeSpinReelPlate = new PhantomSprite();
            spriteFreeSpinReelPlate.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            spriteFreeSpinReelPlate.CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_SuperRedPhoenixAELayout_Background_AECompData);

            pSprite_ReelFrame = new PhantomSprite();
            pSprite_ReelFrame.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprite_ReelFrame.CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_SuperRedPhoenixAELayout_ReelFrameBase_AECompData);
            pSprite_ReelFrame.SetColor(pColors_Backgrounds[0]);

            pSprite_FSReelFrame = new PhantomSprite();
            pSprite_FSReelFrame.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprite_FSReelFrame.CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_SuperRedPhoenixAELayout_ReelFrameFS_AECompData);
            // Starts fully faded out; EnterFSPickSetupSubstate shows it and hides the base frame,
            // and InitTransOutBonus fades them back.
            pSprite_FSReelFrame.SetFadeLevel(0);

            pSprite_ReelBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_SRP.pAEComp_SuperRedPhoenixAELayout_ReelBackground_AECompData, assetMap_SRP.pCoords.GetMidPoint(0));

            pSprite_FSPickBackground = new PhantomSprite();
            pSprite_FSPickBackground.CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_SuperRedPhoenixAELayout_Background_AECompData);
            pSprite_FSPickBackground.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprite_FSPickBackground.SetColor(pColors_Backgrounds[2]);
            pSprite_FSPickBackground.SetFadeLevel(0);

            pSprite_FlameTransition = new PhantomSprite();
            // Built from a Clone() of the asset's particle system rather than the asset itself,
            // the same way FollowFlame2 is built from the FollowFlame source that FollowFlame also
            // uses.
            pSprite_FlameTransition.CreateFromParticleSystem(assetMap_SRP.pParticle_FlameTransfer.Clone());
            pSprite_FlameTransition.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprite_FlameTransition.SetFadeLevel(0);

            pSprite_InfotextMultiplier = new PhantomSprite();
            // Tile map whose tile OnFSPickSelected selects by the pick's event ID.
            pSprite_InfotextMultiplier.CreateFromTileMap(assetMap_SRP.pTileMapFSMultiplier);
            pSprite_InfotextMultiplier.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(18));
            pSprite_InfotextMultiplier.SetFadeLevel(0);

            // Entries 0 to 3 line up with the pick buttons' event IDs and entry 4 is the still
            // image; all start hidden and are faded in by the pick round.
            pSprites_PickUm = new PhantomSprite[5];
            pSprites_PickUm[0] = new PhantomSprite();
            pSprites_PickUm[0].CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_PickUmAnimations_PickUmBlue_AECompData);
            pSprites_PickUm[0].SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprites_PickUm[0].SetFadeLevel(0);
            pSprites_PickUm[1] = new PhantomSprite();
            pSprites_PickUm[1].CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_PickUmAnimations_PickUmGreen_AECompData);
            pSprites_PickUm[1].SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprites_PickUm[1].SetFadeLevel(0);
            pSprites_PickUm[2] = new PhantomSprite();
            pSprites_PickUm[2].CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_PickUmAnimations_PickUmPurple_AECompData);
            pSprites_PickUm[2].SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprites_PickUm[2].SetFadeLevel(0);
            pSprites_PickUm[3] = new PhantomSprite();
            pSprites_PickUm[3].CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_PickUmAnimations_PickUmYellow_AECompData);
            pSprites_PickUm[3].SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprites_PickUm[3].SetFadeLevel(0);
            pSprites_PickUm[4] = new PhantomSprite();
            pSprites_PickUm[4].CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_PickUmAnimations_PickUmStill_AECompData);
            pSprites_PickUm[4].SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprites_PickUm[4].SetFadeLevel(0);

            // The three outro stages start hidden; InitTransOutBonus chains their fades end to
            // end.
            pSprites_Tally = new PhantomSprite[3];
            pSprites_Tally[0] = new PhantomSprite();
            pSprites_Tally[0].CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_CelebrationAnimations_CreditsWonEnter_AECompData);
            pSprites_Tally[0].SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprites_Tally[0].SetFadeLevel(0);
            pSprites_Tally[1] = new PhantomSprite();
            pSprites_Tally[1].CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_CelebrationAnimations_CreditsWonCycle_AECompData);
            pSprites_Tally[1].SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprites_Tally[1].SetFadeLevel(0);
            pSprites_Tally[2] = new PhantomSprite();
            pSprites_Tally[2].CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_CelebrationAnimations_CreditsWonExit_AECompData);
            pSprites_Tally[2].SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprites_Tally[2].SetFadeLevel(0);

            PhantomRect r = assetMap_SRP.pCoords.GetRect(13);
            pSprite_FSTallyText = new PhantomSprite();
            // Starts with empty text, because pAccum_FS writes the count-up into it.
            pSprite_FSTallyText.CreateFromText(string.Empty, assetMap_SRP.pFont_FSFont);
            pSprite_FSTallyText.SetMidPosition(r.Center());
            // Kept within the width of coordinate rect 13.
            pSprite_FSTallyText.SetDrawWithinWidth(r.w);
            pSprite_FSTallyText.SetFadeLevel(0);

            pSprite_RedRainParticle = new PhantomSprite();
            pSprite_RedRainParticle.CreateFromParticleSystem(assetMap_SRP.pParticle_RedRain);
            pSprite_RedRainParticle.SetFadeLevel(0);

            pSprite_FollowFlameParticle = new PhantomSprite();
            pSprite_FollowFlameParticle.CreateFromParticleSystem(assetMap_SRP.pParticle_FollowFlame);
            pSprite_FollowFlameParticle.SetFadeLevel(0);

            pSprite_FollowFlame2Particle = new PhantomSprite();
            pSprite_FollowFlame2Particle.CreateFromParticleSystem(assetMap_SRP.pParticle_FollowFlame.Clone());
            pSprite_FollowFlame2Particle.SetFadeLevel(0);

            pSprite_FireWorksSplashParticle = new PhantomSprite();
            pSprite_FireWorksSplashParticle.CreateFromParticleSystem(assetMap_SRP.pParticle_FireWorkSplash);
            pSprite_FireWorksSplashParticle.SetFadeLevel(0);

            pSprite_FireWorkHitParticle = new PhantomSprite();
            pSprite_FireWorkHitParticle.CreateFromParticleSystem(assetMap_SRP.pParticle_FireWorkHit);
            pSprite_FireWorkHitParticle.SetFadeLevel(0);

            // Pool size for the wild particles; InitExpandingWildBonus indexes this list directly,
            // so its count sets how many positions one expansion may touch.
            int iPoolSize = 20;
            pList_ParticleSprites = new PhantomArrayList<PhantomSprite>(iPoolSize);
            for (int i = 0; i < iPoolSize; i++)
            {
                PhantomSprite tempSprite = new PhantomSprite();
                tempSprite.CreateFromParticleSystem(assetMap_SRP.pParticle_WildSymbolParticle.Clone());
                tempSprite.SetFadeLevel(0);
                pList_ParticleSprites.Add(tempSprite);
            }

            // The overlay dictionaries are created here, while the particle dictionaries and the
            // spark dictionaries are created in InitPreAssetVariables.
            pDict_WildOverlays = new Dictionary<SlotSymbolPosition, PhantomSprite>();
            pDict_WildOverlaysFreeSpins = new Dictionary<SlotSymbolPosition, PhantomSprite>();

            pSprite_Retrigger = new PhantomSprite();
            pSprite_Retrigger.CreateFromAnimatingAEComposition(assetMap_SRP.pAEComp_CelebrationAnimations_Retrigger_AECompData);
            pSprite_Retrigger.SetMidPosition(assetMap_SRP.pCoords.GetMidPoint(0));
            pSprite_Retrigger.SetFadeLevel(0);
        }
        #endregion

        #region Game Rendering Functions

        /// <summary>
        /// Update all of the phantom sprites and animations in the game.
        /// </summary>
        public override void UpdateGameObjects()
        {
            // Every sprite is updated each frame whether shown or not, so queued fades, animations
            // and sounds keep their timing; pSprite_Sounds and pSprite_BonusTimer are updated here
            // even though neither is drawn.
            base.UpdateGameObjects();

            pSprite_BonusTimer.Update();

            //Infotexts
            pInfoTextBaseLeft.Update();
            pInfoTextBaseRight.Update();
            pInfoTextFSLeft.Update();
            pInfoTextFSRight.Update();

            pSprite_ReelFrame.Update();
            pSprite_FSReelFrame.Update();
            pSprite_ReelBackground.Update();
            pSprite_FSPickBackground.Update();
            pSprite_Sounds.Update();
            pSprite_InfotextMultiplier.Update();
            pSprite_Retrigger.Update();
            pSprite_FlameTransition.Update();

            pSprite_FSTallyText.Update();

            spriteReelPlate.Update();

            //Particles
            pSprite_RedRainParticle.Update();
            pSprite_FollowFlameParticle.Update();
            pSprite_FollowFlame2Particle.Update();
            pSprite_FireWorksSplashParticle.Update();
            pSprite_FireWorkHitParticle.Update();

            for (int i = 0; i < 5; i++)
                pSprites_PickUm[i].Update();

            // pButtons_FSPicks is created in InitButtons, which must run before the first update.
            for (int i = 0; i < pButtons_FSPicks.Length; i++)
                pButtons_FSPicks[i].Update();

            for (int i = 0; i < 3; i++)
                pSprites_Tally[i].Update();

            // The loops only update entries; none of these dictionaries is changed while it is
            // being iterated here.
            foreach (SlotSymbolPosition pos in pDict_SymbolPositionsToBecomeWild.Keys)
            {
                pDict_SymbolPositionsToBecomeWild[pos].Update();
            }
            //---------------------------------------
            foreach (SlotSymbolPosition pos in pDict_SymbolPositionsToBecomeWildBaseOnly.Keys)
            {
                pDict_SymbolPositionsToBecomeWildBaseOnly[pos].Update();
            }

            //Red Envelope Bonus
            assetMap_SRP.RedEnvelopeSpriteManager.UpdateManagedSprites();

            for (int i = 0; i < pList_ParticleSprites.Size(); i++)
                pList_ParticleSprites.At(i).Update();

            foreach (SlotSymbolPosition pos in pDict_WildOverlays.Keys)
            {
                pDict_WildOverlays[pos].Update();
            }
            //---------------------------------
            foreach (SlotSymbolPosition pos in pDict_WildOverlaysFreeSpins.Keys)
            {
                pDict_WildOverlaysFreeSpins[pos].Update();
            }
        }

        /// <summary>
        /// Renders any background objects that don't need to be above reel symbols.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            // Drawn back to front: plate, free-spin frame, base frame, reel background, infotexts,
            // multiplier. Both frames are always drawn, and their fade levels decide which one
            // shows.
            base.RenderPreSymbolLayer();

            spriteReelPlate.Draw();
            pSprite_FSReelFrame.Draw();
            pSprite_ReelFrame.Draw();
            pSprite_ReelBackground.Draw();

            //Infotexts
            pInfoTextBaseLeft.Draw();
            pInfoTextBaseRight.Draw();
            pInfoTextFSLeft.Draw();
            pInfoTextFSRight.Draw();          

            pSprite_InfotextMultiplier.Draw();
        }

        /// <summary>
        /// Renders the reel symbols.
        /// </summary>
        public override void RenderSymbolsLayer()
        {
            // Overlays are drawn after the base symbols so they sit over the reels; the spark
            // overlays come last, while an expansion is in progress.
            base.RenderSymbolsLayer();

            //{Pseudo: Sorting Order modifications on payline/wild animation end to get proper layering.}
            foreach (SlotSymbolPosition pos in pDict_WildOverlays.Keys)
            {
                pDict_WildOverlays[pos].Draw();
            }

            foreach (SlotSymbolPosition pos in pDict_WildOverlaysFreeSpins.Keys)
            {
                pDict_WildOverlaysFreeSpins[pos].Draw();
            }
            //------------------------------------------------------------------------
            foreach (SlotSymbolPosition pos in pDict_SymbolPositionsToBecomeWild.Keys)
            {
                pDict_SymbolPositionsToBecomeWild[pos].Draw();
            }
        }

        /// <summary>
        /// Draws overlay objects on top of reel symbols.
        /// </summary>
        public override void RenderGameOverlay()
        {
            // Drawn over the reels in this order: pick background, pick animations, tally stages,
            // tally text, retrigger animation, flame transition, then the red-envelope sprites on
            // top.
            base.RenderGameOverlay();

            pSprite_FSPickBackground.Draw();

            for (int i = 0; i < 5; i++)
                pSprites_PickUm[i].Draw();

            for (int i = 0; i < 3; i++)
                pSprites_Tally[i].Draw();

            pSprite_FSTallyText.Draw();
            pSprite_Retrigger.Draw();
            pSprite_FlameTransition.Draw();

            assetMap_SRP.RedEnvelopeSpriteManager.DrawManagedSprites();
        }
        #endregion

        #region Initialization.

        /// <summary>
        /// Initializes any variables before initializing assets.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // Never drawn; methods throughout queue timed sounds on it, and UpdateGameObjects
            // advances them.
            pSprite_Sounds = new PhantomSprite();

            // RGB values divided by 255 into the 0 to 1 range with full alpha; for example 196/255
            // is about 0.77.
            pColors_Backgrounds = new PhantomColor[]
            {
                new PhantomColor(196.0f / 255.0f, 15.0f / 255.0f,   21.0f / 255.0f, 1),
                new PhantomColor(223.0f / 255.0f, 153.0f / 255.0f,  9.0f / 255.0f,  1),
                new PhantomColor(194.0f / 255.0f, 78.0f / 255.0f,   0.0f / 255.0f,  1)
            };

            pColors_FSBackgrounds = new PhantomColor[]
            {
                new PhantomColor(59.0f  / 255.0f, 127.0f / 255.0f,  235.0f / 255.0f, 1),
                new PhantomColor(30.0f  / 255.0f, 102.0f / 255.0f,  17.0f / 255.0f,  1),
                new PhantomColor(134.0f / 255.0f, 53.0f / 255.0f,   229.0f / 255.0f, 1),
                new PhantomColor(255.0f / 255.0f, 199.0f / 255.0f,  11.0f / 255.0f,  1)
            };

            pSprite_BonusTimer = new PhantomSprite();
            // All 40 paylines are bet.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = CONFIG_defaultBetPerLine;

            pDict_SymbolPositionsToBecomeWild = new Dictionary<SlotSymbolPosition, PhantomSprite>();
            pDict_SymbolPositionsToBecomeWildBaseOnly = new Dictionary<SlotSymbolPosition, PhantomSprite>();

            pSprite_RedEnvelopes = new PhantomSprite[2];
            pSprite_RedEnvelopes[0] = new PhantomSprite();
            pSprite_RedEnvelopes[1] = new PhantomSprite();

            //Free spin stuff.
            iFSPayoutMultiplier = 1;
            // The two tables are indexed by the same pick event ID and must both have one entry
            // per pick button.
            iFreeSpinCount = new int[] { 15, 30, 10, 6 };
            iFreeSpinMultiplier = new int[] { 2, 1, 3, 5 };

            //State of Wild support.
            iSymbolState = new int[5][];
            // Snapshots start at -1 in every cell until InitExpandingWildBonus fills them.
            for (int i = 0; i < 5; i++)
            {
                iSymbolState[i] = new int[5];
                for (int j = 0; j < 5; j++)
                {
                    iSymbolState[i][j] = -1;
                }
            }
            iSymbolStateFreeSpins = new int[5][];
            for (int i = 0; i < 5; i++)
            {
                iSymbolStateFreeSpins[i] = new int[5];
                for (int j = 0; j < 5; j++)
                {
                    iSymbolStateFreeSpins[i][j] = -1;
                }
            }



            //Symbols to be clipped
            pList_SymbolsToBeClipped = new List<int>();
            // Must be filled before InitSymbolLists, which checks each symbol ID against this
            // list.
            pList_SymbolsToBeClipped.Add(5);
            pList_SymbolsToBeClipped.Add(7);
            pList_SymbolsToBeClipped.Add(9);
            pList_SymbolsToBeClipped.Add(1);
            pList_SymbolsToBeClipped.Add(2);
            pList_SymbolsToBeClipped.Add(3);
            pList_SymbolsToBeClipped.Add(4);


            //Particle.
            pDict_WildPaylineAnimationParticles = new Dictionary<SlotSymbolPosition, PhantomSprite>();
            // Created here because ResetSpinBasedVariables iterates them and may run before any
            // expansion fills them.
            pDict_WildPaylineAnimationParticlesFreeSpins = new Dictionary<SlotSymbolPosition, PhantomSprite>();
        }

        /// <summary>
        /// Initializes variables after assets are initialized.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            // The accumulator writes into pSprite_FSTallyText, so InitPhantomSprites must have
            // created that sprite.
            this.pAccum_FS = new CreditAccumulator(pSprite_FSTallyText);
            pAccum_FS.SetUsesAbbreviatedMoneyString(true);
            pAccum_FS.AttachBangupAndStinger(assetMap_SRP.pSample_TallyBangup, assetMap_SRP.pSample_RP_CreditRackStop_01);
            pAccum_FS.ShowAsCash = ShowAsCash;

            // The red-envelope round is always tied to the base set 0, whichever set is current.
            HydraReelSet trueReelSet = pListReelSets.At(0);
            // GetEnvelopeWinAmountFromMath and BetPerLineGetter are passed as delegates, so the
            // round reads the bet per line when it runs rather than now.
            redEnvelopeBonus = new RedEnvelopeBonusRound
                (
                    assetMap_SRP.RedTallyTextSetter,
                    assetMap_SRP.RedEnvelopeBonusActions,
                    GetEnvelopeWinAmountFromMath,
                    BetPerLineGetter,
                    trueReelSet,
                    assetMap_SRP.LeftEnvelopeSprite,
                    assetMap_SRP.RightEnvelopeSprite,
                    ShowAsCash
                );

            // Descriptor for bonus ID 107, which InitBonus and UpdateBonus route to the
            // red-envelope methods; InitRedEnvelopeBonus adds this line to set 0 as a winning
            // line.
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = true;
            info.bNeedToShowTriggeredText = false;
            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 107; //red envelope bonus
            info.fTimeToShowTriggered = 0;
            info.fTimeToTransitionOutOf = 0;
            info.m_bUsePayoutTaskQueue = false;
            info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            redEnvelopeBonus.BonusInfo = info;
        }
        #endregion

        #region Spin based functions
        /// <summary>
        /// resets spin variables
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            bDidRetrigger = false;

            // The base-only positions are cleared only on base-game spins, so expansions from the
            // spin that started free spins survive the whole free-spin run until
            // UpdateTransOutBonus swaps them again.
            if (!IsDoingFreeSpins)
            {
                pDict_SymbolPositionsToBecomeWildBaseOnly.Clear();
            }

            //{Wild animation layer overlay restores/dynamic sorted layer management}//
            foreach (SlotSymbolPosition position in pDict_WildOverlays.Keys)
            {
                // Hides every wild overlay at the start of a spin; the entries themselves stay
                // unless the restore below clears them.
                pDict_WildOverlays[position].SetFadeLevel(0);
            }

            //{Wild animation layer overlay restores/dynamic sorted layer management}//
            foreach (SlotSymbolPosition position in pDict_WildOverlaysFreeSpins.Keys)
            {
                pDict_WildOverlaysFreeSpins[position].SetFadeLevel(0);
            }

            // The payline particles are hidden the same way.
            foreach (SlotSymbolPosition position in pDict_WildPaylineAnimationParticles.Keys)
            {
                pDict_WildPaylineAnimationParticles[position].SetFadeLevel(0.0f);
            }

            foreach (SlotSymbolPosition position in pDict_WildPaylineAnimationParticlesFreeSpins.Keys)
            {
                pDict_WildPaylineAnimationParticlesFreeSpins[position].SetFadeLevel(0.0f);
            }
            //-------------------------------------------------------------------------------//
            if (bExpandingWildsHappened || bExpandingWildsHappenedFreeSpins)
            {
                // After a free-spin expansion, only the free-spin dictionaries and flag are
                // cleared and set 1's snapshot is written back; otherwise both flags are cleared
                // and set 0 is restored. For example, if a symbol 1 at reel 2 row 1 turned reels 1
                // to 3 of that row wild, this loop writes the three original IDs back before the
                // reels spin.
                if (iWildsExpandedInReelSet == 1)
                {
                    pDict_WildOverlaysFreeSpins.Clear();
                    pDict_WildPaylineAnimationParticlesFreeSpins.Clear();
                    bExpandingWildsHappenedFreeSpins = false;
                    for (int i = 0; i < 5; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            this.SetSymbolType(1 ,i, j, iSymbolStateFreeSpins[i][j]);
                        }
                    }
                }
                else
                {
                    // Both flags are cleared here, even the free-spin one, because this branch
                    // restores only set 0.
                    bExpandingWildsHappened = false;
                    bExpandingWildsHappenedFreeSpins = false;
                    pDict_WildOverlays.Clear();
                    pDict_WildPaylineAnimationParticles.Clear();
                    for (int i = 0; i < 5; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            this.SetSymbolType(0, i, j, iSymbolState[i][j]);
                        }
                    }
                }
            }
        }
        #endregion

        #region Sound stuff.
        /// <summary>
        /// Handles the HydraReelSetEventReelLanded event.
        /// </summary>
        /// <param name="reelSetID">The reel set ID.</param>
        /// <param name="reelID">The reel ID.</param>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            // Each landed reel queues its sounds and then starts stopping the next reel, so the
            // five reels stop one after another through this handler.
            float timeNow = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet theSet = pListReelSets.At(reelSetID);
            // Any symbol 4 or symbol 1 on the landed reel plays the wild-stack sound.
            if (theSet.GetNumberOfSymbolsOnReel(reelID, 4) + theSet.GetNumberOfSymbolsOnReel(reelID, 1) > 0)
            {
                pSprite_Sounds.QueuePlaySound(timeNow, assetMap_SRP.pSample_SRP_WildStack_WithFakeHawk);
            }

            // Chain example, starting at -1: symbol 15 on reel 0 takes iBonusAnt to 0, then to 1
            // with the first sample; reel 1 does not match (2 is not 1); symbol 15 on reel 2
            // matches (2), plays the second sample and sets 2. The Length check keeps the sample
            // index in range.
            if (iBonusAnt + 1 == reelID)
            {
                if (reelID == 0 || reelID == 4)
                {
                    iBonusAnt += 1;
                }
                if (theSet.GetNumberOfSymbolsOnReel(reelID, 15) > 0 && iBonusAnt < assetMap_SRP.pSamples_BonusAnt.Length)
                {
                    pSprite_Sounds.QueuePlaySound(timeNow, assetMap_SRP.pSamples_BonusAnt[iBonusAnt]);
                    iBonusAnt++;
                }

                // Landing reel 3 inside the chain stops the second anticipation sample.
                if (reelID == 3)
                {
                    pSprite_Sounds.QueueStopSound(timeNow, assetMap_SRP.pSamples_BonusAnt[1]);
                }
            }    

            // Symbol 19 on reel 0 starts the first red-envelope sample; reel 4 then plays the
            // second one if it shows 16, 17 or 18, and in both cases stops the first.
            if(reelID == 0 && theSet.GetNumberOfSymbolsOnReel(reelID, 19) > 0)
            {
                pSprite_Sounds.QueuePlaySound(timeNow, assetMap_SRP.pSamples_RedEnvAnt[0]);
                bShouldAnticipateForRedEnv = true;
            }
            if (reelID == 4)
            {
                if ((theSet.GetNumberOfSymbolsOnReel(reelID, 18) > 0
                || theSet.GetNumberOfSymbolsOnReel(reelID, 17) > 0
                || theSet.GetNumberOfSymbolsOnReel(reelID, 16) > 0)
                && bShouldAnticipateForRedEnv)
                {
                    pSprite_Sounds.QueuePlaySound(timeNow, assetMap_SRP.pSamples_RedEnvAnt[1]);
                    pSprite_Sounds.QueueStopSound(timeNow, assetMap_SRP.pSamples_RedEnvAnt[0]);
                }
                else
                {
                    pSprite_Sounds.QueueStopSound(timeNow, assetMap_SRP.pSamples_RedEnvAnt[0]);
                }
            }

            // With five reels, reel 4 is the last, and no further reel is stopped after it.
            bool bIsLastReel = reelID + 1 >= theSet.GetNumberOfReels();
            float fStopDelay = 150.0f;
            float fStopDelayBonus = 1970.0f;
            // Reel 3 waits 1970 ms instead of 150 when iBonusAnt equals 2 after reel 2 lands; in
            // the chain example above, symbol 15 on reels 0 and 2 gives that long delay.
            if (!bIsLastReel)
            { if (reelID + 1 == 3)
                {
                    if (iBonusAnt == reelID)
                    {
                        theSet.StopReel(reelID + 1, fStopDelayBonus);
                    }
                    else
                    {
                        theSet.StopReel(reelID + 1, fStopDelay);
                    }
                }
                else
                {
                    theSet.StopReel(reelID + 1, fStopDelay);
                }
            }

            // Anticipation state resets once per spin, after the last reel lands.
            if (bIsLastReel)
            {
                bShouldAnticipateForRedEnv = false;
                iBonusAnt = -1;
            }
        }
        #endregion

        #region Payout multiplier
        /// <summary>
        /// Gets the multiplier the payout will use.
        /// </summary>
        /// <returns>The payout multiplier.</returns>
        public override int GetMultiplierForPayout()
        {
            // During free spins the pick's multiplier is used; otherwise the base value.
            return (IsDoingFreeSpins ? iFSPayoutMultiplier : base.GetMultiplierForPayout());
        }
        #endregion

        #region Gameplay Initialization
        /// <summary>
        /// Initializes the base game coordinates using the asset map loader coordinates.
        /// </summary>
        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
            // Slot 0 of the base coordinates is replaced with coordinate rect 1.
            pList_HydraBaseCoords.ReplaceAt(0, assetMap_SRP.pCoords.GetRect(1));
        }
        #endregion

        #region BUTTONS

        /// <summary>
        /// Initializes the gameplay buttons for the game.
        /// </summary>
        public override void InitButtons()
        {
            base.InitButtons();

            CoordLoader tempLoader = assetMap_SRP.pCoords;

            //Choose a feature pick.
            int[] iChooseAFeaturePickButtonID = { 9, 8, 10, 11 };
            // Button coordinate IDs 9, 8, 10 and 11 become event IDs 0 to 3 in that order; the
            // event ID indexes iFreeSpinCount, iFreeSpinMultiplier, pSprites_PickUm and
            // pColors_FSBackgrounds.
            pButtons_FSPicks = new HydraPhantomButton[iChooseAFeaturePickButtonID.Length];
            for (int i = 0; i < pButtons_FSPicks.Length; i++)
            {
                PhantomRect r = tempLoader.GetRect(iChooseAFeaturePickButtonID[i]);
                pButtons_FSPicks[i] = new HydraPhantomButton(r, r.Center(), null, null, null, null);
                // Buttons start disabled; EnterFSPickWaitSubstate enables them and
                // OnFSPickSelected disables them again.
                pButtons_FSPicks[i].SetEnabled(false);
                pButtons_FSPicks[i].buttonEventHandler = OnFSPickSelected;
                pButtons_FSPicks[i].SetEventID(i);
            }
        }

        #endregion

        #region Celebrations and paycharts

        /// <summary>
        /// Initializes the win celebrations.
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();

            pSlotCelebrationManager = new SuperRedPhoenixCelebrations(ShowAsCash, 2000.0f);
            float[] countupDurations = { 959f, 959f, 2165f, 2165f, 2600f, 2600f, 4381f, 4381f, 9686f, 9686f, 26107f, 26107f, 35000f, 35000f, 80172f, 80172f, 160922f, 160922f };
            SuperRedPhoenixCelebrations celebrations = pSlotCelebrationManager as SuperRedPhoenixCelebrations;

            celebrations.SetBigWinSound(assetMap_SRP.pSample_SRP_BigWin_NoWingFlap);
            pSlotCelebrationManager.InitBaseSamples(assetMap_SRP.pSamples_BangUp, null);
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(null, countupDurations);
            pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);

            // Thresholds 0 to 3 are set to 0, 10, 20 and 30; tiers 1 to 3 each get a particle
            // system and the big-win tile map below.
            pSlotCelebrationManager.SetThreshold(0, 0.0f);
            pSlotCelebrationManager.SetThreshold(1, 10.0f);
            pSlotCelebrationManager.SetThreshold(2, 20.0f);
            pSlotCelebrationManager.SetThreshold(3, 30.0f);

            // Tiers 1 and 2 share the glow-coins system and tier 3 uses coins and gems; each loops
            // with its delay (2000, 2500 and 2500) and sound.
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoins, 1);
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoins, 2);
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_Velranex.pParticle_GlowCoinsAndGems, 3);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2000.0f, assetMap_SRP.pSample_Set3_Coins);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500.0f, assetMap_SRP.pSample_Set3_Coins);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(3, true, 2500.0f, assetMap_SRP.pSample_Set3_CoinsAndGems);

            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_SRP.pSample_RP_FGLoop_01, assetMap_SRP.pSample_RP_CreditRackSync_01, assetMap_SRP.pSample_RP_CreditRackStop_01);

            celebrations.AddMainAreaAnimatingTileMap(assetMap_SRP.pAEComp_CelebrationAnimations_BigWin_AECompData, assetMap_SRP.pCoords.GetMidPoint(0), 1);
            celebrations.AddMainAreaAnimatingTileMap(assetMap_SRP.pAEComp_CelebrationAnimations_BigWin_AECompData, assetMap_SRP.pCoords.GetMidPoint(0), 2);
            celebrations.AddMainAreaAnimatingTileMap(assetMap_SRP.pAEComp_CelebrationAnimations_BigWin_AECompData, assetMap_SRP.pCoords.GetMidPoint(0), 3);
        }

        /// <summary>
        /// Opens the paycharts with a click sound.
        /// </summary>
        public override void HandleOpenPaycharts()
        {
            // Each paychart handler runs the base behaviour first and then plays the button click.
            base.HandleOpenPaycharts();
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Closes the paycharts with a click sound.
        /// </summary>
        /// <param name="e">The SlotEvent.</param>
        public override void HandleClosePaycharts(SlotEvent e)
        {
            base.HandleClosePaycharts(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Shows the next paychart page with a click sound.
        /// </summary>
        /// <param name="e">The SlotEvent.</param>
        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Shows the previous paychart page with a click sound.
        /// </summary>
        /// <param name="e">The SlotEvent.</param>
        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Gets the music played when the game starts.
        /// </summary>
        /// <returns>The intro music sample.</returns>
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_SRP.pSample_Game_Intro;
        }

        /// <summary>
        /// Plays the full obelisk sound when a whole obelisk lands on a free spin reel.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();

            // During free spins, each reel of set 1 is checked for symbol IDs that equal their row
            // for rows 1 to 4. For example, a reel showing 1, 2, 3, 4 in rows 1 to 4 counts 4 and
            // plays the sound; the break stops the scan after the first such reel.
            HydraReelSet freeSpinSet = pListReelSets.At(1);
            int iObeliskParts;
            float timeNow = PhantomUtil.PhantomGetTimeMS();

            if (IsDoingFreeSpins)
            {
                for (int reel = 0; reel < freeSpinSet.GetNumberOfReels(); reel++)
                {
                    iObeliskParts = 0;
                    for (int row = 1; row <= freeSpinSet.GetNumberOfVisibleRowsForReel(reel); row++)
                    {
                        HydraSymbol symbol = freeSpinSet.GetHydraSymbolImage(reel, row);

                        //Rows 1 to 4 of a whole obelisk hold the parts 1 to 4.
                        if (row <= 4 && symbol.GetIndex() == row)
                            iObeliskParts++;
                    }

                    if (iObeliskParts == 4)
                    {
                        pSprite_Sounds.QueuePlaySound(timeNow, assetMap_SRP.pSample_SRP_PreCog_NoWingFlap);
                        break;
                    }
                }
            }
        }

        #endregion

        #region Cheating

        /// <summary>
        /// Initializes the cheat window items.
        /// </summary>
        protected override void InitCheatWindow()
        {
            // The free-spin cheat takes one stop position per reel for each set; set 0 uses the
            // first block and set 1 the second.
            base.InitCheatWindow();

            // columns, rows
            int[][][] cheatArray = new int[2][][];

            // base game
            cheatArray[0] = new int[5][];
            cheatArray[0][0] = new int[1];
            cheatArray[0][1] = new int[1];
            cheatArray[0][2] = new int[1];
            cheatArray[0][3] = new int[1];
            cheatArray[0][4] = new int[1];
            cheatArray[0][0][0] = 0;
            cheatArray[0][1][0] = 23;
            cheatArray[0][2][0] = 7;
            cheatArray[0][3][0] = 24;
            cheatArray[0][4][0] = 29;


            // free spins
            cheatArray[1] = new int[5][];
            cheatArray[1][0] = new int[1];
            cheatArray[1][1] = new int[1];
            cheatArray[1][2] = new int[1];
            cheatArray[1][3] = new int[1];
            cheatArray[1][4] = new int[1];
            cheatArray[1][0][0] = 0;
            cheatArray[1][1][0] = 26;
            cheatArray[1][2][0] = 7;
            cheatArray[1][3][0] = 7;
            cheatArray[1][4][0] = 29;

            // Also adds four custom cheats; the third argument is true for the first two and false
            // for the other two.
            pCheatWindow.ActivateFreeSpinCheat(cheatArray);


            pCheatWindow.AddCustomCheat("Trigger Red Envelope Jackpot", RedEnvJP, true);
            pCheatWindow.AddCustomCheat("Trigger Radiating Wilds", RadWilds, true);
            pCheatWindow.AddCustomCheat("Free Spins - Cover Bonus", SpinToFreeSpinsAndCoverBonusWithRadiatingWild, false);
            pCheatWindow.AddCustomCheat("Clear Overlays", ClearPhoenixOverlays, false);
        }

        /// <summary>
        /// Puts the base set's five reels at fixed strip positions, both by setting each reel
        /// directly and through CheatAllReels, then marks the set to use the cheat.
        /// </summary>
        private void RedEnvJP(ButtonEvent e)
        {
            int[][] cheatArray = new int[5][];
            cheatArray[0] = new int[1];
            cheatArray[1] = new int[1];
            cheatArray[2] = new int[1];
            cheatArray[3] = new int[1];
            cheatArray[4] = new int[1];

            HydraReelSet theBaseSet = pListReelSets.At(0);
            cheatArray[0][0] = 59;
            cheatArray[1][0] = 9;
            cheatArray[2][0] = 20;
            cheatArray[3][0] = 8;
            cheatArray[4][0] = 11;

            for (int i = 0; i < theBaseSet.GetNumberOfReels(); i++)
            {
                theBaseSet.GetReel(i).SetReelPosition(cheatArray[i][0]);
            }

            // These calls write to set 0 whether or not free spins are running.
            pListReelSets.At(0).CheatAllReels(cheatArray);
            pListReelSets.At(0).SetReelsToCheat();
        }

        /// <summary>
        /// Works on whichever set is current, with one position table for free spins and another
        /// for the base game.
        /// </summary>
        private void RadWilds(ButtonEvent e)
        {
            int[][] cheatArray = new int[5][];
            cheatArray[0] = new int[1];
            cheatArray[1] = new int[1];
            cheatArray[2] = new int[1];
            cheatArray[3] = new int[1];
            cheatArray[4] = new int[1];

            HydraReelSet theSet = pListReelSets.At(GetAppropriateReelSet());
            
            if (this.IsDoingFreeSpins)
            {
                cheatArray[0][0] = 31;
                cheatArray[1][0] = 17;
                cheatArray[2][0] = 6;
                cheatArray[3][0] = 16;
                cheatArray[4][0] = 47;
            }
            else
            {
                cheatArray[0][0] = 60;
                cheatArray[1][0] = 14;
                cheatArray[2][0] = 7;
                cheatArray[3][0] = 15;
                cheatArray[4][0] = 60;
            }

            for (int i = 0; i < theSet.GetNumberOfReels(); i++)
            {
                theSet.GetReel(i).SetReelPosition(cheatArray[i][0]);
            }

            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(cheatArray);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        /// <summary>
        /// Each CheatIndividualReel call rewrites every reel of set 0 with its current position and
        /// changes one; after the five calls, reels 0 to 4 hold 8, 23, 7, 24 and 53. Nothing
        /// changes while set 0 is inactive.
        /// </summary>
        private void SpinToFreeSpinsAndCoverBonusWithRadiatingWild(ButtonEvent e)
        {
            this.CheatIndividualReel(pListReelSets.At(0), 8, 0);
            this.CheatIndividualReel(pListReelSets.At(0), 23, 1);
            this.CheatIndividualReel(pListReelSets.At(0), 7, 2);
            this.CheatIndividualReel(pListReelSets.At(0), 24, 3);
            this.CheatIndividualReel(pListReelSets.At(0), 53, 4);
        }

        /// <summary>
        /// Repeats the restore part of ResetSpinBasedVariables but leaves the expansion flags as
        /// they are.
        /// </summary>
        private void ClearPhoenixOverlays(ButtonEvent e)
        {
            if (!IsDoingFreeSpins)
            {
                pDict_SymbolPositionsToBecomeWildBaseOnly.Clear();
            } 
            if (bExpandingWildsHappened || bExpandingWildsHappenedFreeSpins)
            {
                if (iWildsExpandedInReelSet == 1)
                {
                    pDict_WildOverlaysFreeSpins.Clear();
                    pDict_WildPaylineAnimationParticlesFreeSpins.Clear();
                    for (int i = 0; i < 5; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            this.SetSymbolType(1, i, j, iSymbolStateFreeSpins[i][j]);
                        }
                    }
                } 
                else
                {
                    pDict_WildOverlays.Clear();
                    pDict_WildPaylineAnimationParticles.Clear();
                    for (int i = 0; i < 5; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            this.SetSymbolType(0, i, j, iSymbolState[i][j]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless the set is active. Every reel is re-cheated so that the one changed
        /// reel and all the others are set to cheat together.
        /// </summary>
        private void CheatIndividualReel(HydraReelSet pSet, int iReelStripIndex, int iReel)
        {        
            if (pSet.GetIsActive())
            {
                for (int i = 0; i < pSet.GetNumberOfReels(); i++)
                {
                    int iReelPosition = (iReel == i) ? iReelStripIndex : pSet.GetReel(i).GetReelPosition();

                    pSet.GetReel(i).SetReelPosition(iReelPosition);
                    pSet.CheatReel(i, iReelPosition);
                }
                pSet.SetReelsToCheat();                
             }
        }
        #endregion

        #region Bonus Functions

        /// <summary>
        /// Gets the appropriate reel set ID based upon the some condition.
        /// </summary>
        /// <returns>The reel set ID.</returns>
        protected int GetAppropriateReelSet()
        {
            // Same choice as GetCurrentReelset: 1 during free spins, otherwise 0.
            return (IsDoingFreeSpins ? 1 : 0);
        }

        /// <summary>
        /// Populates a bonus information queue to add any bonus rounds that happen before the payouts are submitted.
        /// </summary>
        /// <param name="theQueue">An empty bonus queue to be populated.</param>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Rounds are added in this order: expanding wilds (100), then the free-spin chain
            // (101, 102 and 106) in the base game or a retrigger (104) during free spins, then the
            // red envelope (107).
            base.AddPrePayBonusRoundsToQueue(theQueue);

            // Any symbol from 1 to 4 anywhere on the current set triggers the expansion.
            if (DidObeliskSymbolLandOnReels())
            {
                AddExpandingWildBonusToQueue(theQueue);
            }

            // Exactly three of symbols 15 and 20 start the pick chain in the base game or a
            // retrigger during free spins; bDidRetrigger then holds back the outro in
            // AddPostPayBonusRoundsToQueue.
            if (DidBonusSymbolLandOnReels())
            {
                if (IsDoingFreeSpins)
                {
                    bDidRetrigger = true;
                    AddRetriggerBonusToQueue(theQueue);
                }
                else if (!IsDoingFreeSpins)
                {
                    AddFreeSpinsBonusToQueue(theQueue);
                    AddTransOutWaitBonusToQueue(theQueue);
                }
            }

            if (DidRedEnvelopeSymbolsLandOnReels())
            {
                AddBonusToQueue(redEnvelopeBonus.BonusInfo, theQueue);
            }
        }

        /// <summary>
        /// Populates a bonus information queue to add any bonus rounds that happen after the payouts are submitted.
        /// </summary>
        /// <param name="theQueue">An empty bonus queue to be populated.</param>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            // The outro is queued only during free spins, once no spins remain and the spin did
            // not retrigger.
            if (m_iNumberOfFreeSpins == 0 && !bDidRetrigger && IsDoingFreeSpins)
            {
                AddTransOutBonusToQueue(theQueue);
            }
        }

        #region Queue test functions
        private bool IsWildID(int iSymbolID)
        {
            // The same four IDs that InitSymbolLists gives wild behaviour.
            return (iSymbolID == 0 || iSymbolID == 22 || iSymbolID == 21 || iSymbolID == 20);
        }

        /// <summary>
        /// The iterator goes over the current set's positions and stops at the first symbol from 1
        /// to 4.
        /// </summary>
        private bool DidObeliskSymbolLandOnReels()
        {
            HydraReelSetIterator setIterator = GetReelSetIteratorForCurrentReelset();
            while (setIterator.GetNext())
            {
                if (IsSymbolPartOfAnObelisk(setIterator.pSymbol))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Needs both an envelope symbol, 19 or its wild version 21, and a partner, 16, 17, 18 or
        /// 22, anywhere on the current set; where they sit does not matter here.
        /// </summary>
        private bool DidRedEnvelopeSymbolsLandOnReels()
        {
            HydraReelSetIterator setIterator = GetReelSetIteratorForCurrentReelset();
            bool bDidPayEnvArm = false;
            bool bDidPayEnvPartner = false;
            while (setIterator.GetNext())
            {
                if(setIterator.pSymbol.GetIndex() == 19 || setIterator.pSymbol.GetIndex() == 21)
                {
                    bDidPayEnvArm = true;
                }
                if(setIterator.pSymbol.GetIndex() == 18 || setIterator.pSymbol.GetIndex() == 17 || setIterator.pSymbol.GetIndex() == 16 || setIterator.pSymbol.GetIndex() == 22)
                {
                    bDidPayEnvPartner = true;
                }
            }


            // bDidPayEnvArm is true whenever this branch returns.
            if (bDidPayEnvArm && bDidPayEnvPartner)
                return bDidPayEnvArm;

            return false;
        }
        /// <summary>
        /// Counts symbols 15 and 20 on the current set; only a count of exactly 3 returns true, so
        /// 2 or 4 return false.
        /// </summary>
        private bool DidBonusSymbolLandOnReels()
        {
            HydraReelSetIterator setIterator = GetReelSetIteratorForCurrentReelset();
            int iCount = 0;
            while (setIterator.GetNext())
            {
                if (setIterator.pSymbol.GetIndex() == 15 || setIterator.pSymbol.GetIndex() == 20)
                    iCount++;
            }

            if (iCount == 3)
                return true;

            return false;
        }

        private bool IsSymbolPartOfAnObelisk(HydraSymbol pSymbol)
        {
            int symbolIndex = pSymbol.GetIndex();
            return (symbolIndex == 1 || symbolIndex == 2 || symbolIndex == 3 || symbolIndex == 4);
        }

        /// <summary>
        /// Builds a fresh iterator over the current set for each call, so each test scans from the
        /// start.
        /// </summary>
        private HydraReelSetIterator GetReelSetIteratorForCurrentReelset()
        {
            HydraReelSet currentReelSet = GetCurrentReelset();
            HydraReelSetIterator iterator = new HydraReelSetIterator(currentReelSet, false);
            return iterator;
        }

        /// <summary>
        /// Reel set 1 during free spins, otherwise reel set 0.
        /// </summary>
        private HydraReelSet GetCurrentReelset()
        {  
            int iReelSetID = (IsDoingFreeSpins ? 1 : 0);
            HydraReelSet reelSet = pListReelSets.At(iReelSetID);
            return reelSet;
        }
        #endregion
        #region Queue add functions
        /// <summary>
        /// Descriptor for bonus 100 with no triggered or transition time.
        /// </summary>
        private void AddExpandingWildBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.iUniqueID = 100;
            info.fTimeToShowTriggered = 0.0f;
            info.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(info, theQueue);
        }

        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            //This text should pop up first.
            BonusInformation info1 = new BonusInformation();
            // Descriptor for bonus 101, the pick round, queued first so the pick happens before
            // the free-spin round.
            info1.bHideHUDItems = false;
            info1.bNeedsToShowPaylineInfo = false; //Need to not do the overall bonus's scatter line if we want to do scatters for the bonus.
            info1.bNeedToShowFreeSpinsRemainText = false;
            info1.eTaskType = BonusRoundTasks.BONUS;
            info1.iUniqueID = 101;
            info1.m_bUsePayoutTaskQueue = false;
            info1.fTimeToShowTriggered = 0.0f;
            info1.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(info1, theQueue);

            //This text should pop up second.
            BonusInformation info2 = new BonusInformation();
            info2.bHideHUDItems = false;
            info2.bNeedsToShowPaylineInfo = true;
            info2.bNeedToShowTriggeredText = true;
            info2.eTaskType = BonusRoundTasks.FREE_SPINS;
            info2.iUniqueID = 102;
            info2.fTimeToShowTriggered = 0.0f;
            info2.fTimeToTransitionOutOf = 0.0f;
            info2.m_bUsePayoutTaskQueue = true;                                    //This has to show the scatter win line.
            info2.iFreeSpinCount = 6;//Setting this here was necessary, as were the following two lines.
            info2.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;        //This tells the gameplay that this win has scatters in it, so it should be funneled into the payout task queue.
            info2.m_bUsePayoutTaskQueue = true;                                    //This tells the gameplay to treat this and the next bonus as a pair to use to do the scatter pays.
            AddBonusSymbolsToBonusInfoWinningLine(info2, 0); //iReelSetID = 0 because of queue handling for FS, the first spin plays in reel set 0. subsequent FS spins play reel set 1.
            BonusInformation info3 = new BonusInformation();                       //This is needed because it ensures there isn't a win after the pay (that would cause infinite loop).
            info3.bHideHUDItems = false;                                           //We don't even have to set anything, only bonus type, to have trivial effects.
            info3.bNeedsToShowPaylineInfo = false;
            info3.bNeedToShowFreeSpinsRemainText = false;
            info3.eTaskType = BonusRoundTasks.BONUS;
            info3.iUniqueID = 103;
            info3.m_bUsePayoutTaskQueue = false;
            info3.fTimeToShowTriggered = 0.0f;
            info3.fTimeToTransitionOutOf = 0.0f;
            // Bonus 103 is nested in info2's task queue before info2 is added to the outer queue.
            AddBonusToQueue(info3, info2.m_TaskQueue);

            // TriggerFreeSpins restores m_iNumberOfFreeSpins after its base call, so the count
            // chosen in OnFSPickSelected is kept whatever the base call sets.
            AddBonusToQueue(info2, theQueue);
        }

        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = true;
            info.bNeedToShowTriggeredText = true;
            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 104;
            // With insta-spins, the triggered display is 5; otherwise it lasts as long as the
            // bonus symbol animation.
            info.fTimeToShowTriggered = (bInstaSpinsEnabled ? 5.0f : assetMap_SRP.pAEComp_SymbolAnimations_BonusSymbol_AECompData.GetAnimationDuration());
            info.fTimeToTransitionOutOf = 0.0f;
            info.m_bUsePayoutTaskQueue = false;

            info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Bonus 105, added after payouts by AddPostPayBonusRoundsToQueue, runs the tally and the
        /// way back to the base game.
        /// </summary>
        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowFreeSpinsRemainText = false;
            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 105;
            info.m_bUsePayoutTaskQueue = false;
            info.fTimeToShowTriggered = 0.0f;
            info.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Bonus 106 is queued after the free-spin chain and waits out most of the outro transition
        /// sample.
        /// </summary>
        private void AddTransOutWaitBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowFreeSpinsRemainText = false;
            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 106;
            info.m_bUsePayoutTaskQueue = false;
            info.fTimeToShowTriggered = 0.0f;
            info.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Gathers every bonus symbol of the given set (only symbol 15 is marked as one in
        /// InitSymbolLists) into the line; SetWinningHydraSymbol is called for each, so the last
        /// one found is the one that stays.
        /// </summary>
        private void AddBonusSymbolsToBonusInfoWinningLine(BonusInformation bonusInfo, int iReelSetID)
        {
            int reel, row;
            HydraReelSet theSet = pListReelSets.At(iReelSetID);
            PhantomArrayList<HydraSymbol> pList_BonusSymbols = new PhantomArrayList<HydraSymbol>();

            for (reel = 0; reel < theSet.GetNumberOfReels(); reel++)
            {
                for (row = 1; row <= theSet.GetNumberOfVisibleRowsForReel(reel); row++)
                {
                    HydraSymbol currentSymbol = theSet.GetHydraSymbolImage(reel, row);

                    if (currentSymbol.IsBonusSymbol())
                    {
                        bonusInfo.line.AddSymbolOfInterest(reel, row);
                        bonusInfo.line.SetWinningHydraSymbol(currentSymbol);
                        pList_BonusSymbols.Add(currentSymbol);
                    }
                }
            }

            bonusInfo.line.winningSymbolCount = pList_BonusSymbols.Size();
            bonusInfo.line.SetSymbolsInPayline(pList_BonusSymbols);
            bonusInfo.line.winningLineType = WinningLineTypes.BONUS;

            // The line is added to the set only when the descriptor shows payline info, which is
            // true for info2.
            if (bonusInfo.bNeedsToShowPaylineInfo)
                theSet.AddWinningLine(bonusInfo.line);
        }

        /// <summary>
        /// Adds the scatter win that triggered the free spins or retrigger.
        /// </summary>
        /// <param name="pSet"></param>
        private void AddScatterPayWinningLine(HydraReelSet pSet)
        {
            // Collects the positions of symbols 15 and 20, but a line is built only if at least
            // one symbol 20 was found. For example, two 15s and one 20 give three symbols paying
            // symbol 15's 3-count pay times the total bet; three 15s alone add nothing here.
            PhantomArrayList<HydraSymbol> pList_BonusSymbols = new PhantomArrayList<HydraSymbol>();
            List<SlotSymbolPosition> pSymbolPositions = new List<SlotSymbolPosition>();
            HydraSymbol current;
            bool bpList_BonusSymbolsIsFull = false;
            for (int reel = 0; reel < pSet.GetNumberOfReels(); reel++)
            {
                for (int row = 1; row <= pSet.GetNumberOfVisibleRowsForReel(reel); row++)
                {
                    current = pSet.GetHydraSymbolImage(reel, row);
                    if (current.GetIndex() == 15)
                    {
                        pList_BonusSymbols.Add(current);
                        pSymbolPositions.Add(new SlotSymbolPosition(reel, row));
                    }
                    else if (current.GetIndex() == 20)//Wild can count as a scatter.
                    {
                        pList_BonusSymbols.Add(current);
                        bpList_BonusSymbolsIsFull = true;
                        pSymbolPositions.Add(new SlotSymbolPosition(reel, row));
                    }
                }
            }

            if (bpList_BonusSymbolsIsFull)
            {
                WinningLineInfo winningLine = new WinningLineInfo();
                winningLine.SetSymbolsInPayline(pList_BonusSymbols);
                winningLine.winningSymbolCount = pList_BonusSymbols.Count;
                winningLine.winningLineType = WinningLineTypes.SCATTER;
                foreach (SlotSymbolPosition sp in pSymbolPositions)
                {
                    winningLine.AddSymbolOfInterest(sp.reel, sp.row);
                }
                winningLine.creditsWon = pSymbols_Base[15].GetSymbolPay(pList_BonusSymbols.Count) * GetTotalBetAmount(true);
                // ChangePaylineTextForScatterPay later rewrites this text with a multiplier of 1.
                winningLine.text = pSet.GetLinePayTextForPayline(-1, winningLine.creditsWon, GetMultiplierForPayout()); //speed up call.
                pSet.AddWinningLine(winningLine);
            }
        }
        #endregion

        /// <summary>
        /// Initializes a just-triggered bonus round.
        /// </summary>
        public override void InitBonusTriggered()
        {
            // For the pick (101) and the retrigger (104), the scatter line is added before the
            // base handling runs: the pick is triggered in the base game, so it uses set 0, and a
            // retrigger uses set 1.
            switch (GetCurrentBonusID())
            {
                case 101:
                case 104:
                    {
                        int index = IsDoingFreeSpins ? 1 : 0;
                        AddScatterPayWinningLine(pListReelSets[index]);
                    }
                    break;
                default:
                    break;
            }

            base.InitBonusTriggered();
        }

        /// <summary>
        /// Initializes the current bonus round.
        /// </summary>
        public override void InitBonus()
        {
            // IDs 102 and any unlisted ID go to the base handling; UpdateBonus below uses the same
            // mapping.
            switch (GetCurrentBonusID())
            {
                case 100:
                    InitExpandingWildBonus();
                    break;

                case 101:
                    InitFSPickBonus();
                    break;

                case 103:
                    InitFSWaitBonus();
                    break;

                case 105:
                    InitTransOutBonus();
                    break;

                case 104:
                    InitRetriggerBonus();
                    break;

                case 106:
                    InitTransOutWaitBonus();
                    break;

                case 107:
                    InitRedEnvelopeBonus();
                    break;

                default:
                    base.InitBonus();
                    break;
            }
        }

        /// <summary>
        /// Updates the current bonus round.
        /// </summary>
        public override void UpdateBonus()
        {
            switch (GetCurrentBonusID())
            {
                case 100:
                    UpdateExpandingWildBonus();
                    break;

                case 101:
                    UpdateFSPickBonus();
                    break;

                case 103:
                    UpdateFSWaitBonus();
                    break;

                case 105:
                    UpdateTransOutBonus();
                    break;

                case 104:
                    UpdateRetriggerBonus();
                    break;

                case 106:
                    UpdateTransOutWaitBonus();
                    break;

                case 107:
                    UpdateRedEnvelopeBonus();
                    break;

                default:
                    base.UpdateBonus();
                    break;
            }
        }

        /// <summary>
        /// Renders the current bonus round.
        /// </summary>
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();

            // The game layers are redrawn under the bonus so the reels and overlays stay visible.
            RenderGameLayers();
        }

        #region Expanding Wild Bonus

        /// <summary>
        /// Each symbol from 1 to 4 turns its own position and its left and right neighbours on the
        /// same row wild. For example, symbol 2 at reel 2 row 1 marks (1,1), (2,1) and (3,1); at
        /// reel 0 there is no left neighbour and at the last reel no right one.
        /// </summary>
        private void InitExpandingWildBonus()
        {
            HydraReelSetIterator iterator = GetReelSetIteratorForCurrentReelset();
            HydraReelSet theSet = GetCurrentReelset();

            // The spark dictionary is emptied, and the overlay dictionary of the current mode is
            // cleared before new entries go in.
            pDict_SymbolPositionsToBecomeWild.Clear();
            //---{Pseudo:Overlay sprites used for Wild animations in bonuses.  Dictionaries for easy animation}----

            if (IsDoingFreeSpins)
                pDict_WildOverlaysFreeSpins.Clear();
            else
                pDict_WildOverlays.Clear();

            //--------------------------------------------------------------------------//
            AnimatingAEComposition animSymbol = assetMap_SRP.pAEComp_SymbolAnimations_WildSymbol_AECompData;
            SlotSymbolPosition currentPos, prevPos, nextPos;
            float startTime = PhantomUtil.PhantomGetTimeMS();
            // totalDelay is the animation length times 1.5; with a 2000 ms wild animation, the
            // timer action lands at start plus 3000.
            float symbolAnimDur = animSymbol.GetAnimationDuration(), spinDelay = 0.0f, totalDelay = 0.0f, delayBetweenExpansions = 0.5f;
            int iParticleSpriteIndex = 0;

            //Supporting wild symbol layer retrieve during spin

            if (this.IsDoingFreeSpins)
            {
                // The grid is snapshotted before any symbol is swapped, so ResetSpinBasedVariables
                // can put the original IDs back.
                iWildsExpandedInReelSet = theSet.GetReelSetID();
                bExpandingWildsHappenedFreeSpins = true;
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        iSymbolStateFreeSpins[i][j] = theSet.GetSymbolImageIndex(i, j);
                    }
                }
            }
            else
            {
                iWildsExpandedInReelSet = theSet.GetReelSetID();
                bExpandingWildsHappened = true;
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        iSymbolState[i][j] = theSet.GetSymbolImageIndex(i, j);
                    }
                }
            }
            //-------------------------------------------------------------------------------//
            while (iterator.GetNext())
            {
                // Only positions that are not yet in the dictionary are added, because
                // Dictionary.Add throws ArgumentException on a repeated key and neighbours of
                // adjacent obelisk symbols overlap.
                if (IsSymbolPartOfAnObelisk(iterator.pSymbol))
                {
                    currentPos = new SlotSymbolPosition(iterator.iReelID, iterator.iRowID);
                    prevPos = new SlotSymbolPosition(currentPos.reel - 1, currentPos.row);
                    nextPos = new SlotSymbolPosition(currentPos.reel + 1, currentPos.row);

                    if (prevPos.reel > -1)
                    {
                        if (!DictionaryContainsKey(pDict_SymbolPositionsToBecomeWild, prevPos))
                        {
                            // A neighbour that is not itself from 1 to 4 starts 500 ms later than
                            // the centre.
                            spinDelay = IsSymbolPartOfAnObelisk(theSet.GetHydraSymbolImage(prevPos.reel, prevPos.row)) ? 0 : 500.0f;
                            CreateAndAnimateExpandingWildOverlay(theSet, animSymbol, prevPos, startTime + spinDelay, iParticleSpriteIndex);
                            iParticleSpriteIndex++;
                        }
                    }

                    if (!DictionaryContainsKey(pDict_SymbolPositionsToBecomeWild, currentPos))
                    {
                        CreateAndAnimateExpandingWildOverlay(theSet, animSymbol, currentPos, startTime, iParticleSpriteIndex);
                        iParticleSpriteIndex++;
                    }

                    if (nextPos.reel < theSet.GetNumberOfReels())
                    {
                        if (!DictionaryContainsKey(pDict_SymbolPositionsToBecomeWild, nextPos))
                        {
                            spinDelay = IsSymbolPartOfAnObelisk(theSet.GetHydraSymbolImage(nextPos.reel, nextPos.row)) ? 0 : 500.0f;
                            CreateAndAnimateExpandingWildOverlay(theSet, animSymbol, nextPos, startTime + spinDelay, iParticleSpriteIndex);
                            iParticleSpriteIndex++;
                        }
                    }
                }
            }

            totalDelay = symbolAnimDur + symbolAnimDur * delayBetweenExpansions;
            pSprite_Sounds.QueuePlaySound(startTime, assetMap_SRP.pSample_SRP_PhoenixExpanding_NoHawk);
            startTime += totalDelay;

            // Without insta-spins, UpdateExpandingWildBonus waits for this action before swapping
            // the symbols.
            if (!bInstaSpinsEnabled)
                this.pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
        }

        /// <summary>
        /// Builds two sprites for each position: a spark overlay from the wild animation with
        /// composition layer 15 replaced by a pooled particle, started at fTime, and a replacement
        /// overlay from the position's wild symbol composition with layer 3 replaced by a new
        /// particle. The replacement is stored only when insta-spins are off.
        /// </summary>
        private void CreateAndAnimateExpandingWildOverlay(HydraReelSet pSet, AnimatingAEComposition originalAEComp, SlotSymbolPosition ssp, float fTime, int nIndex)
        {
            //Wild animation layer overlay restores/dynamic sorted layer management
            //-Wild animation for Particle swap
            PhantomSprite temp;
            AnimatingAEComposition sparkAnim = originalAEComp.Clone();
            // nIndex must be below the pool size of pList_ParticleSprites.
            PhantomSprite p = pList_ParticleSprites.At(nIndex);
            //{ Replace the placeholder image with the layer that will change out the animation instead.}
            sparkAnim.ReplaceLayerWithPhantomSprite(15, p,false);
            //}

            temp = new PhantomSprite();
            temp.CreateFromAnimatingAEComposition(sparkAnim);
            temp.SetMidPosition(pSet.GetSymbolMidPosition(ssp.reel, ssp.row));
            temp.SetFadeLevel(0);
            // With insta-spins, neither the overlay nor the particle is faded in or started.
            if(bInstaSpinsEnabled == false)
            {
            temp.QueueFade(fTime, 0, 1, 0);
            temp.QueueStartAnimation(fTime);
                
            p.QueueFade(fTime, 0, 1, 0);
            p.QueueStartAnimation(fTime);
            }
            // The same sprite also goes into the base-only dictionary during base-game spins.
            pDict_SymbolPositionsToBecomeWild.Add(ssp, temp);
            if (!IsDoingFreeSpins)
            {
                pDict_SymbolPositionsToBecomeWildBaseOnly.Add(ssp, temp);
            }
            //---


            //-Wild replacement animation for wild stacks and visual swapping during spin
            temp = new PhantomSprite();
            //{ Use the wild version of the symbol at this position }
            int symbolIndex = GetWildReplacementSymbolId(ssp.reel, ssp.row, pSet);
            // The wild ID is worked out from the symbol currently at the position, before
            // ChangeSymbolToWildVersion swaps it.
            sparkAnim = assetMap_SRP.pAEComps_Symbols[symbolIndex].Clone();
            //}
            p = new PhantomSprite();
            p.CreateFromParticleSystem(assetMap_SRP.GetWildPaylineAnimationParticle(nIndex));
            //{ Replace the placeholder image with the layer that will change out the animation instead.}
            sparkAnim.ReplaceLayerWithPhantomSprite(3, p,false);
            //}

            temp.CreateFromAnimatingAEComposition(sparkAnim);
            temp.SetFadeLevel(0);
            temp.SetMidPosition(pSet.GetSymbolMidPosition(ssp.reel, ssp.row));
            // The replacement overlay fades in 200 ms before the wild spark animation ends,
            // measured from fTime.
            if (!bInstaSpinsEnabled)
            {
                //{Added some offset to allow even the shortest base games a couple seconds to play}//
                temp.QueueFade(fTime + assetMap_SRP.pAEComp_SymbolAnimations_WildSymbol_AECompData.GetAnimationDuration() - 200.0f, 0, 1, 0);
                //-------
                if (IsDoingFreeSpins)
                {
                    // Adding to the mode's own dictionaries is what lets HandleShowWinningLine
                    // replay these overlays and ResetSpinBasedVariables clear them.
                    pDict_WildOverlaysFreeSpins.Add(ssp, temp);
                    pDict_WildPaylineAnimationParticlesFreeSpins.Add(ssp, p);
                }
                else
                {
                    pDict_WildOverlays.Add(ssp, temp);
                    pDict_WildPaylineAnimationParticles.Add(ssp, p);
                }
            }
            //---------------------------//
        }

        /// <summary>
        /// Checks by a linear scan with SlotSymbolPosition.Equals over a copied key list, so its
        /// cost grows with the dictionary's size.
        /// </summary>
        private bool DictionaryContainsKey(Dictionary<SlotSymbolPosition, PhantomSprite> pDictionary, SlotSymbolPosition sspKey)
        {
            List<SlotSymbolPosition> keysList = new List<SlotSymbolPosition>(pDictionary.Keys);

            for (int i = 0; i < pDictionary.Count; i++)
            {
                if (sspKey.Equals(keysList[i]))
                    return true;
            }
            return false;

        }
        #endregion

        #region Free Spin Bonus Functions

        #region Payline Rendering for base game symbols.
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            // Marks the spin as paid out before any payout work is done.
            m_bPaidOutThisSpin = true;         
            m_bDoingSkillStop = false;

            // Payline and scatter payouts are set first, so the scatter text rewrite below sees
            // every winning line.
            if (bDoPaylinePayouts)
            {
                DoPaylinePayouts();
            }

            if (bDoScatterPayouts)
            {
                SetScatterPayout();
            }

            //Pseudo: When the hawk scatter pays out during FS only, should display
            //{FS remainder + scatter pay win. as white on blue instead of blue on blue.
            ChangePaylineTextForScatterPay();
            //------------------------------------------------------------------------

            if (CONFIG_AntiCheatEnabled)
            {
                // The check compares the bet per line with its tracked value and records the
                // result with analytics.
                valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
                slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
            }

            // The total win is read once and used for submission, the session figures and the
            // win/loss handling.
            long totalWin = GetTotalWinAmount();

            // The payout is submitted here only when the spin was not submitted early.
            if (!SubmitSpinEarly)
            {
                SubmitPayout(totalWin, SetupPostSpinResults(totalWin));
            }

            // Session figures are updated only for base-game spins.
            if (!IsDoingFreeSpins)
            {
                UpdateSessionStats(PaidForSpin());
            }

            if (totalWin > 0)
            {
                HandleWinningSpin(totalWin);
            }
            else
            {
                HandleLosingSpin();
            }

            // Restarts the state timer from now.
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }

        /// <summary>
        /// Sets the pay text of scatter wins without the payout multiplier.
        /// </summary>
        private void ChangePaylineTextForScatterPay()
        {
            // Rewrites the text of scatter and specific-symbol lines on the current set with a
            // multiplier of 1, matching PaylineUsesMultiplierForPayout, which leaves those wins
            // unmultiplied during free spins.
            int index = this.IsDoingFreeSpins ? 1 : 0;
            HydraReelSet theReelSet = pListReelSets.At(index);
            PhantomArrayList<WinningLineInfo> pWinLines = theReelSet.GetCurrentWinningLines();
            foreach(WinningLineInfo wli in pWinLines)
            {
                if(wli.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS || wli.winningLineType == WinningLineTypes.SCATTER)
                {
                    wli.text = theReelSet.GetLinePayTextForPayline(-1, wli.creditsWon, 1); //speed up call if it is SCAT.
                }
            }
        }

        /// <summary>
        /// Handles the SlotEventTypes.SHOW_WINNING_LINE event.  Previously defined in HydraSlotGame.
        /// </summary>
        /// <param name="e">The SlotEvent.</param>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            // For the line being shown, replays the wild overlays of the current mode at that
            // line's positions; nothing is queued when insta-spins are on.
            base.HandleShowWinningLine(e);
            SlotEventShowWinningLine e_casted = e as SlotEventShowWinningLine;

            float queueTime = PhantomUtil.PhantomGetTimeMS();

            int reelSetIndex = IsDoingFreeSpins ? 1 : 0;
            HydraReelSet set = pListReelSets.At(reelSetIndex);

            // The line shown is the entry at currentShowingIndex in the event's list.
            WinningLineInfo line = e_casted.winningLines.At(e_casted.currentShowingIndex);

            //{Wild animation}



            if (IsDoingFreeSpins)
            {
                if (!bInstaSpinsEnabled)
                {
                    //{Wild animation for Normal Payline Index}//
                    if (line.winningLineType == WinningLineTypes.NORMAL)
                    {
                        AnimateWildOverlaysForNormalPayline(queueTime, set, line, pDict_WildOverlaysFreeSpins, pDict_WildPaylineAnimationParticlesFreeSpins);
                        
                    }
                    //{Wild animation for scatter pay line index}
                    else
                        AnimateWildOverlaysForScatterPayline(queueTime, line, pDict_WildOverlaysFreeSpins, pDict_WildPaylineAnimationParticlesFreeSpins);
                }
            }
            else
            {
                if (!bInstaSpinsEnabled)
                {
                    if (line.winningLineType == WinningLineTypes.NORMAL)
                    {
                        AnimateWildOverlaysForNormalPayline(queueTime, set, line, pDict_WildOverlays, pDict_WildPaylineAnimationParticles);
                        
                    }
                    else
                        AnimateWildOverlaysForScatterPayline(queueTime, line, pDict_WildOverlays, pDict_WildPaylineAnimationParticles);
                    
                }

            }
              
        }
        
        #region Wild Animations for Payline Overlays.
        /// <summary>
        /// Positions come from the payline shape for the first winningSymbolCount reels. For
        /// example, a count of 3 with shape rows 1, 2, 3 gives (0,1), (1,2) and (2,3), so wins are
        /// taken to start at reel 0.
        /// </summary>
        private void AnimateWildOverlaysForNormalPayline(float fTime, HydraReelSet pSet, WinningLineInfo line, Dictionary<SlotSymbolPosition, PhantomSprite> wildOverlayDict, Dictionary<SlotSymbolPosition, PhantomSprite> wildParticleDict)
        {
            int[] pShape = pSet.GetPaylineShape(line.paylineIndex);

            for (int reel = 0; reel < line.winningSymbolCount; reel++)
            {
                SlotSymbolPosition wildPos = new SlotSymbolPosition(reel, pShape[reel]);
                //Pseudo: no need to add the wild here, because the wild will be part of the normal payline.
                //---The code for creating wilds must be extracted and appended to the pay animation portion.---//
                //{Wild Overlay} Animation
                if (DictionaryContainsKey(wildOverlayDict, wildPos))
                {
                    wildOverlayDict[wildPos].QueueStartAnimation(fTime);
                    // Each overlay stops after the length of symbol 0's animation.
                    wildOverlayDict[wildPos].QueueStopAnimation(fTime + assetMap_SRP.pAEComps_Symbols[0].GetAnimationDuration());
                }

                //{Wild Replacement}Animation
                if (DictionaryContainsKey(wildParticleDict, wildPos))
                {
                    // The particle is faded in and started at the same moment as its overlay.
                    wildParticleDict[wildPos].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                    wildParticleDict[wildPos].QueueStartAnimation(fTime);
                }
                //---
            }
        }

        private void AnimateWildOverlaysForScatterPayline(float fTime, WinningLineInfo line, Dictionary<SlotSymbolPosition, PhantomSprite> wildOverlayDict, Dictionary<SlotSymbolPosition, PhantomSprite> wildParticleDict)
        {
            for (int i = 0; i < line.GetSymbolsOfInterestCount(); i++)
            {
                // Scatter and other non-normal lines use their symbols of interest rather than a
                // payline shape.
                SlotSymbolPosition wildPos = line.GetSymbolOfInterest(i);
                //Pseudo: no need to add the wild here, because the wild will be part of the normal payline.
                //---The code for creating wilds must be extracted and appended to the pay animation portion.---//


                //{Wild Overlay} Animation
                if (DictionaryContainsKey(wildOverlayDict, wildPos))
                {
                    wildOverlayDict[wildPos].QueueStartAnimation(fTime);
                    wildOverlayDict[wildPos].QueueStopAnimation(fTime + assetMap_SRP.pAEComps_Symbols[0].GetAnimationDuration());
                }
                    

                //{Wild Replacement}Animation
                if (DictionaryContainsKey(wildParticleDict, wildPos))
                {
                    wildParticleDict[wildPos].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                    wildParticleDict[wildPos].QueueStartAnimation(fTime);
                }
                //---
            }
        }
        #endregion

        #endregion 
        #region Free Spins Pick Bonus


        // -- Bonus state updates --

        private void UpdateExpandingWildBonus()
        {
            // Once the timer's actions finish, every marked position is swapped to its wild ID and
            // CheckPayoutStatus moves on to the next step.
            if (this.pSprite_BonusTimer.ActionsComplete())
            { 
                HydraReelSet  theSet = GetCurrentReelset();

                foreach (SlotSymbolPosition pos in pDict_SymbolPositionsToBecomeWild.Keys)
                {
                    ChangeSymbolToWildVersion(theSet, pos);
                }
                
                // Cleared after the loop, since changing a Dictionary inside a foreach over it
                // throws InvalidOperationException.
                pDict_SymbolPositionsToBecomeWild.Clear();
                CheckPayoutStatus();
            }
        }

        private void ChangeSymbolToWildVersion(HydraReelSet pSet, SlotSymbolPosition pos)
        {
            // The swap changes the reel set's symbol type at that position, then marks the new
            // symbol dirty.
            int symbolIndex = GetWildReplacementSymbolId(pos.reel, pos.row, pSet); //{Pseudo: Identifies the specific swap to be done}
            pSet.SetSymbolType(pos.reel, pos.row, symbolIndex);
            AttachAdditionalGraphicsToWildSymbol(pSet.GetHydraSymbolImage(pos.reel, pos.row));
        }

        private void AttachAdditionalGraphicsToWildSymbol(HydraSymbol pSymbol)
        {
            pSymbol.SetSymbolAsDirty(); //Don't set it as un-dirty here it'll look bad.
        }

        /// <summary>
        /// Maps the current symbol to its wild version: 15 to 20, 19 to 21, 16, 17 and 18 to 22,
        /// anything else to 0. For example, a symbol 7 becomes 0.
        /// </summary>
        private int GetWildReplacementSymbolId(int nReel, int nRow, HydraReelSet pSet)
        {
            int nSymbolID = pSet.GetSymbolImageIndex(nReel, nRow);

            switch (nSymbolID)
            {
                case 15:
                    nSymbolID = 20;
                    break;

                case 19:
                    nSymbolID = 21;
                    break;

                case 16:
                case 17:
                case 18:
                    nSymbolID = 22;
                    break;

                default:
                    nSymbolID = 0;
                    break;
            }
            return nSymbolID;
        }

        #endregion

        #region FS Intro.

        /// <summary>
        /// Forces the free spins set to become active.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            // Hides set 0 and shows set 1, randomizing set 1's reels before activation.
            base.CalibrateFreeSpins();

            pListReelSets.At(0).SetIsActive(false);
            pListReelSets.At(0).SetIsVisible(false);
            pListReelSets.At(0).SetDoBroadcastLineInfo(false);

            pListReelSets.At(1).RandomizeReels();
            pListReelSets.At(1).SetIsActive(true);
            pListReelSets.At(1).SetIsVisible(true);
            pListReelSets.At(1).SetDoBroadcastLineInfo(true);
        }

        /// <summary>
        /// Triggers free spins. Overridden to account for the FS pick bonus.
        /// </summary>
        public override void TriggerFreeSpins()
        {
            // Keeps the count OnFSPickSelected set, whatever the base call does with
            // m_iNumberOfFreeSpins.
            int fs = m_iNumberOfFreeSpins;
            base.TriggerFreeSpins();
            SetNumberOfFreeSpins(fs);
        }

        /// <summary>
        /// Forces the normal reel set to become active.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            // The reverse of CalibrateFreeSpins, without randomizing set 0.
            base.CalibrateNormalSpins();

            pListReelSets.At(1).SetIsActive(false);
            pListReelSets.At(1).SetIsVisible(false);
            pListReelSets.At(1).SetDoBroadcastLineInfo(false);

            pListReelSets.At(0).SetIsActive(true);
            pListReelSets.At(0).SetIsVisible(true);
            pListReelSets.At(0).SetDoBroadcastLineInfo(true);
        }
        #endregion
        #region FS Pick





        // -- Free spins pick update --

        private void InitFSPickBonus()
        {
            // The offset is counted up before the pick, then the celebration manager's offset is
            // reset.
            this.SetFreeSpinWinOffset();
            pSlotCelebrationManager.DoPrePayCountup(iFreeSpinWinOffset, 0.0f, PhantomUtil.PhantomGetTimeMS());
            pSlotCelebrationManager.UpdateAccumulator();
            pSlotCelebrationManager.ResetWinOffset();
            SwitchToFSPickSubstate(1);
            // Clearing this flag, with the free-spin flag still false, keeps the next spin's reset
            // from writing the base snapshot back, so base wilds stay on set 0 through free spins.
            bExpandingWildsHappened = false;
        }

        private void UpdateFSPickBonus()
        {
            // Unknown substates, including -1, do nothing.
            switch (iBonusSubstate)
            {
                case 1:
                    UpdateFSPickIntroSubstate();
                    break;
                case 2:
                    UpdateFSPickSetupSubstate();
                    break;
                case 3:
                    UpdateFSPickWaitSubstate();
                    break;
                case 4:
                    UpdateFSPickEndSubstate();
                    break;
            }
        }

        /// <summary>
        /// Runs the old step's exit, then the new step's entry, then stores the new step. With
        /// insta-spins, entering step 3 picks a random button at once; OnFSPickSelected then
        /// switches to step 4 from inside this call, after the stored step is already 3.
        /// </summary>
        private void SwitchToFSPickSubstate(int iNewSubstate)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            ExitFSPickSubstate(iNewSubstate, iBonusSubstate, fTime);
            fTime = PhantomUtil.PhantomGetTimeMS();
            EnterFSPickSubstate(iNewSubstate, iBonusSubstate, fTime);
            iBonusSubstate = iNewSubstate;

            if (this.bInstaSpinsEnabled && this.iBonusSubstate == 3)
            {
                ButtonEvent e = new ButtonEvent();
                // Random.Range with int bounds excludes the upper bound, so the automatic
                // insta-spin pick is any index of the pick buttons.
                e.eventID = UnityEngine.Random.Range(0, pButtons_FSPicks.Length);
                OnFSPickSelected(e);
            }
        }

        /// <summary>
        /// Exit handlers get the step about to start.
        /// </summary>
        private void ExitFSPickSubstate(int iNewSubstate, int iCurrentSubstate, float fTime)
        {
            switch (iCurrentSubstate)
            {
                case 1:
                    ExitFSPickIntroSubstate(iNewSubstate, fTime);
                    break;
                case 2:
                    ExitFSPickSetupSubstate(iNewSubstate, fTime);
                    break;
                case 3:
                    ExitFSPickWaitSubstate(iNewSubstate, fTime);
                    break;
                case 4:
                    ExitFSPickEndSubstate(iNewSubstate, fTime);
                    break;
            }
        }

        /// <summary>
        /// Entry handlers get the step being left.
        /// </summary>
        private void EnterFSPickSubstate(int iNewSubstate, int iCurrentSubstate, float fTime)
        {
            switch (iNewSubstate)
            {
                case 1:
                    EnterFSPickIntroSubstate(iCurrentSubstate, fTime);
                    break;
                case 2:
                    EnterFSPickSetupSubstate(iCurrentSubstate, fTime);
                    break;
                case 3:
                    EnterFSPickWaitSubstate(iCurrentSubstate, fTime);
                    break;
                case 4:
                    EnterFSPickEndSubstate(iCurrentSubstate, fTime);
                    break;
            }
        }

        /// <summary>
        /// Intro timeline from t: alarm and retrigger animation at t, a second sound after the
        /// alarm length plus 300, flame 600 later, background and still 400 after that, and the
        /// timer 1600 later. With a 2000 ms alarm, the timer ends at t plus 4900.
        /// </summary>
        private void EnterFSPickIntroSubstate(int iPreviousSubstate, float fStartTime)
        {
            float fStartTimeNow = fStartTime;
            UpdateReelPlateLayer();
            if (!bInstaSpinsEnabled)
            {
                this.pSprite_Sounds.QueuePlaySound(fStartTimeNow, assetMap_SRP.pSample_AlarmBell);
                this.pSprite_Retrigger.QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);
                this.pSprite_Retrigger.QueueStartAnimation(fStartTimeNow);
                float animLength = this.pSprite_Retrigger.GetAnimatingComposition().GetAnimationDuration();
                this.pSprite_Retrigger.QueueFade(fStartTimeNow + animLength, 1.0f, 0.0f, 0.0f);
                this.pSprite_Retrigger.QueueStopAnimation(fStartTimeNow + animLength);

                fStartTimeNow += assetMap_SRP.pSample_AlarmBell.GetSampleLength() + 300.0f;

                this.pSprite_Sounds.QueuePlaySound(fStartTimeNow, assetMap_SRP.pSample_RP_TransToChooseGame_01);

                fStartTimeNow += 600.0f;
                this.pSprite_FlameTransition.QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);
                this.pSprite_FlameTransition.QueueStartAnimation(fStartTimeNow);

                this.pSprite_Sounds.QueuePlaySound(fStartTimeNow, assetMap_SRP.pSample_RP_FG_WaitLoop_02, true);

                fStartTimeNow += 400.0f;
                this.pSprite_FSPickBackground.QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);
                this.pSprites_PickUm[4].QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);

                fStartTimeNow += 1600f;
                this.pSprite_BonusTimer.QueueDummyAction(fStartTimeNow, 1.0f);
            }
        }

        /// <summary>
        /// Moves to the setup step when the intro timer finishes.
        /// </summary>
        private void UpdateFSPickIntroSubstate()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                SwitchToFSPickSubstate(2);
            }
        }

        private void ExitFSPickIntroSubstate(int iNextSubstate, float fStartTime)
        {
        }

        /// <summary>
        /// Swaps the base infotexts and frame for the free-spin ones at once, without queued
        /// timing.
        /// </summary>
        private void EnterFSPickSetupSubstate(int iPreviousSubstate, float fStartTime)
        {
            if (!bInstaSpinsEnabled)
            {
                pInfoTextBaseLeft.SetEnabled(false);
                pInfoTextBaseRight.SetEnabled(false);
                pInfoTextFSLeft.SetEnabled(true);
                pInfoTextFSRight.SetEnabled(true);

                this.pSprite_FSReelFrame.SetFadeLevel(1.0f);
                this.pSprite_ReelFrame.SetFadeLevel(0.0f);

            }
        }

        /// <summary>
        /// The setup step queues no timer action, so it moves on as soon as the timer reports its
        /// actions complete.
        /// </summary>
        private void UpdateFSPickSetupSubstate()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                SwitchToFSPickSubstate(3);
            }
        }

        private void ExitFSPickSetupSubstate(int iNextSubstate, float fStartTime)
        {
        }

        /// <summary>
        /// Enables every pick button.
        /// </summary>
        private void EnterFSPickWaitSubstate(int iPreviousSubstate, float fStartTime)
        {
            for (int i = 0; i < pButtons_FSPicks.Length; i++)
                pButtons_FSPicks[i].SetEnabled(true);
        }

        /// <summary>
        /// The button's event ID picks the spin count and multiplier; for example, event ID 2 gives
        /// 10 spins at 3x. All buttons are disabled at once so a second pick cannot be made.
        /// </summary>
        private void OnFSPickSelected(ButtonEvent e)
        {
            int iNumberOfFreeSpins = 1;
            float fStartTimeNow = PhantomUtil.PhantomGetTimeMS();
            float pickAnimTime = 0.0f;

            iNumberOfFreeSpins = iFreeSpinCount[e.eventID];
            iFSPayoutMultiplier = iFreeSpinMultiplier[e.eventID];

            for (int i = 0; i < pButtons_FSPicks.Length; i++)
                pButtons_FSPicks[i].SetEnabled(false);

            // The chosen pick animation's length sets when the transition sound plays.
            pickAnimTime = pSprites_PickUm[e.eventID].GetAnimatingComposition().GetAnimationDuration();

            if (!bInstaSpinsEnabled)
            {
                this.pSprites_PickUm[4].QueueFade(fStartTimeNow, 1.0f, 0.0f, 0.0f);
                this.pSprites_PickUm[e.eventID].QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);
                this.pSprites_PickUm[e.eventID].QueueStartAnimation(fStartTimeNow);

                fStartTimeNow += pickAnimTime;

                this.pSprite_Sounds.QueuePlaySound(fStartTimeNow, assetMap_SRP.pSample_RP_TransToFreeGame_01);
                fStartTimeNow += 600.0f;
                this.pSprite_FlameTransition.QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);
                this.pSprite_FlameTransition.QueueStartAnimation(fStartTimeNow);

                fStartTimeNow += 400.0f;
                this.pSprites_PickUm[e.eventID].QueueFade(fStartTimeNow, 1.0f, 0.0f, 0.0f);

                fStartTimeNow += 1600f;
                // The tints and the multiplier tile are applied at once, not at the computed queue
                // time.
                this.spriteFreeSpinReelPlate.SetColor(pColors_FSBackgrounds[e.eventID]);
                this.pSprite_FSReelFrame.SetColor(pColors_FSBackgrounds[e.eventID]);
                this.pSprite_InfotextMultiplier.SetFadeLevel(1.0f);
                this.pSprite_InfotextMultiplier.SetCurrentTile(e.eventID);
            }

            // Hides the base-game wild overlays for the free-spin view; UpdateTransOutBonus shows
            // them again.
            foreach (SlotSymbolPosition pos in pDict_WildOverlays.Keys)
            {
                pDict_WildOverlays[pos].SetFadeLevel(0.0f);
            }

            // The count is stored before switching to the end step.
            SetNumberOfFreeSpins(iNumberOfFreeSpins);
            SwitchToFSPickSubstate(4);
        }

        /// <summary>
        /// Buttons are updated here and also every frame in UpdateGameObjects.
        /// </summary>
        private void UpdateFSPickWaitSubstate()
        {
            for (int i = 0; i < pButtons_FSPicks.Length; i++)
                pButtons_FSPicks[i].Update();
        }

        /// <summary>
        /// Leaving the wait step plays the touch sound unless insta-spins are on.
        /// </summary>
        private void ExitFSPickWaitSubstate(int iNextSubstate, float fStartTime)
        {
            float fStartTimeNow = fStartTime;
            if (!bInstaSpinsEnabled)
            {
                this.pSprite_Sounds.QueuePlaySound(fStartTimeNow, assetMap_SRP.pSample_RP_Touch_01);
            }
        }

        private void EnterFSPickEndSubstate(int iPreviousSubstate, float fStartTime)
        {
            // The end delay uses the yellow pick animation's length plus 1000 ms, whichever pick
            // was made.
            float animLength = assetMap_SRP.pAEComp_PickUmAnimations_PickUmYellow_AECompData.GetAnimationDuration();
            float fStartTimeNow = fStartTime;
            float fDelay = 1000.0f;
            fStartTimeNow += animLength + fDelay;
            if (!bInstaSpinsEnabled)
            {
                this.pSprite_BonusTimer.QueueDummyAction(fStartTimeNow, 1.0f);
            }
        }

        private void UpdateFSPickEndSubstate()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                // Switching to -1 runs the end step's exit, which fades the pick background, stops
                // the wait loop and calls CheckPayoutStatus; no entry handler exists for -1.
                SetFreeSpinWinOffset();
                SwitchToFSPickSubstate(-1);
            }
        }

        private void ExitFSPickEndSubstate(int iNextSubstate, float fStartTime)
        {
            float fStartTimeNow = fStartTime;
            if (!bInstaSpinsEnabled)
            {
                this.pSprite_FSPickBackground.QueueFade(fStartTimeNow, 1.0f, 0.0f, 0.0f);
                this.pSprite_Sounds.QueueStopSound(fStartTimeNow, assetMap_SRP.pSample_RP_FG_WaitLoop_02);
            }
            CheckPayoutStatus();
        }
        #endregion

        #region FS Wait
        // -- Free spins wait --

        private void InitFSWaitBonus()
        {
            // Bonus 103: resets the free-spin accumulator, then waits 2000 ms before starting the
            // free-spin music.
            pAccum_FS.Reset();
            float startTime = PhantomUtil.PhantomGetTimeMS();
            float timeRemaining = 2000.0f;
            if (!bInstaSpinsEnabled)
            {
                this.pSprite_BonusTimer.QueueDummyAction(startTime + timeRemaining, 1.0f);
            }
        }

        private void UpdateFSWaitBonus()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                pSlotCelebrationManager.StartFreeSpinMusic();
                CheckPayoutStatus();
            }
        }
        #endregion

        #region FS Outro and TransOut
        // -- Free spins outro and transition out of free spins --

        private void InitTransOutBonus()
        {
            // Outro timeline from t, for a 1000 ms enter and an 800 ms exit: tally from t plus
            // 1000 over 5000, timer and exit stage at 6500, fade-out at 7300, outro sound at 7600,
            // flame at 8200, frame swap and a second timer action at 8600.
            float fStartTimeNow = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                this.pSprites_Tally[0].QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);
                fStartTimeNow += this.pSprites_Tally[0].GetAnimatingComposition().GetAnimationDuration();
                this.pSprites_Tally[0].QueueFade(fStartTimeNow, 1.0f, 0.0f, 0.0f);
                this.pSprites_Tally[1].QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);
                this.pSprite_FSTallyText.QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);

                // Nothing is counted when the free-spin win plus offset is zero.
                if (m_i64FreeSpinWinAmount + iFreeSpinWinOffset > 0)
                {
                    this.pAccum_FS.Add(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, fTallyDuration, fStartTimeNow);
                }

                fStartTimeNow += fTallyDuration + 500.0f;
                this.pSprite_BonusTimer.QueueDummyAction(fStartTimeNow, 1.0f);                  //Make delay between the tally complete and th exit animation.
                this.pSprites_Tally[1].QueueFade(fStartTimeNow, 1.0f, 0.0f, 0.0f);
                this.pSprites_Tally[2].QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);

                fStartTimeNow += this.pSprites_Tally[2].GetAnimatingComposition().GetAnimationDuration();

                this.pSprites_Tally[2].QueueFade(fStartTimeNow, 1.0f, 0.0f, 0.0f);
                this.pSprite_FSTallyText.QueueFade(fStartTimeNow, 1.0f, 0.0f, 0.0f);

                fStartTimeNow += 300.0f;
                this.pSprite_Sounds.QueuePlaySound(fStartTimeNow, assetMap_SRP.pSample_RP_OutroTransition_01);

                fStartTimeNow += 600.0f;
                this.pSprite_FlameTransition.QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);
                this.pSprite_FlameTransition.QueueStartAnimation(fStartTimeNow);
                fStartTimeNow += 400.0f;
                this.pSprite_BonusTimer.QueueDummyAction(fStartTimeNow, 1.0f);
                this.pSprite_FSReelFrame.QueueFade(fStartTimeNow, 1.0f, 0.0f, 0.0f);
                this.pSprite_ReelFrame.QueueFade(fStartTimeNow, 0.0f, 1.0f, 0.0f);
            }
        }

        private void UpdateTransOutBonus()
        {
            // The accumulator is advanced every frame; the outro finishes only after the count-up
            // stops (or insta-spins are on) and the timer's actions are complete.
            this.pAccum_FS.Update((SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, m_iBetPerLine);

            if (!this.pAccum_FS.IsAdjusting() || bInstaSpinsEnabled)
            {
                if (this.pSprite_BonusTimer.ActionsComplete())
                {
                    this.pSlotCelebrationManager.StopFreeSpinMusic(150.0f);
                    pInfoTextBaseLeft.SetEnabled(true);
                    pInfoTextBaseRight.SetEnabled(true);
                    pInfoTextFSLeft.SetEnabled(false);
                    pInfoTextFSRight.SetEnabled(false);
                    pSprite_InfotextMultiplier.SetFadeLevel(0);

                    //{Pseudo: Overlays move back out of visibility when they return to base}//
                    foreach (SlotSymbolPosition pos in pDict_WildOverlaysFreeSpins.Keys)
                    {
                        // Hides the free-spin overlays and shows the base overlays again.
                        pDict_WildOverlaysFreeSpins[pos].SetFadeLevel(0.0f);
                    }
                    foreach (SlotSymbolPosition pos in pDict_WildOverlays.Keys)
                    {
                        pDict_WildOverlays[pos].SetFadeLevel(1.0f);
                    }
                    //-------
                    foreach (SlotSymbolPosition pos in pDict_SymbolPositionsToBecomeWildBaseOnly.Keys)
                    {
                        // Swaps the base-game positions kept during free spins back to wild on set
                        // 0, and marks set 0 as expanded so the next reset restores its snapshot.
                        ChangeSymbolToWildVersion(pListReelSets[0], pos);
                        bExpandingWildsHappened = true;
                        iWildsExpandedInReelSet = 0;
                    }


                    CheckPayoutStatus();
                }
            }
        }

        private void InitTransOutWaitBonus()
        {
            float fStartTimeNow = PhantomUtil.PhantomGetTimeMS();

            // The wait is the outro sample's length minus 3000 ms; a 5000 ms sample gives 2000.
            float animLength = assetMap_SRP.pSample_RP_OutroTransition_01.GetSampleLength() - 3000.0f;
            if (!bInstaSpinsEnabled)
            {
                this.pSprite_BonusTimer.QueueDummyAction(fStartTimeNow + animLength, 1.0f);
            }
        }

        private void UpdateTransOutWaitBonus()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Both transition-out durations are zero, since bonus 105 plays its own outro.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0.0f; //Skip this.
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0.0f; //Skip this.
        }
        #endregion

        #region Retrigger

        // -- Retrigger --

        private void InitRetriggerBonus()
        {
            // The retrigger waits for the retrigger animation's length, and always adds 5 spins,
            // even with insta-spins.
            float fStartTimeNow = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                this.pSprite_Sounds.QueuePlaySound(fStartTimeNow, assetMap_SRP.pSample_HE_FGTrigger_01);
                float animLength = assetMap_SRP.pAEComp_CelebrationAnimations_Retrigger_AECompData.GetAnimationDuration();
                fStartTimeNow += animLength;
                this.pSprite_BonusTimer.QueueDummyAction(fStartTimeNow, 1.0f);
            }
            m_iNumberOfFreeSpins += 5;
        }

        private void UpdateRetriggerBonus()
        {
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
            #endregion
        #endregion

        #region Red Envelope Bonus
        /// <summary>
        /// The progressive pay from the math model times the bet per line; for example, 500 at 2
        /// per line gives 1000.
        /// </summary>
        public long GetEnvelopeWinAmountFromMath()
        {
            return (mathModel as SuperRedPhoenixMathModel).GetProgPay() * m_iBetPerLine;
        }

        private long BetPerLineGetter()
        {
            return this.m_iBetPerLine;
        }

        /// <summary>
        /// Finds envelope symbols on reel 0 and on the last reel of set 0; within each reel, the
        /// last match wins, and (0,0) is used if none is found. Each symbol gets two fade actions,
        /// one at plus 500 ms and another a quarter of the envelope action duration later (with
        /// 4000, at plus 1500).
        /// </summary>
        private void InitRedEnvelopeBonus()
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet trueReelSet = pListReelSets.At(0);
            trueReelSet.AddWinningLine(redEnvelopeBonus.BonusInfo.line);
            SlotSymbolPosition leftEnv = new SlotSymbolPosition(0, 0);
            SlotSymbolPosition rightEnv = new SlotSymbolPosition(0, 0);
            HydraReelSetIterator tempIterator = new HydraReelSetIterator(trueReelSet, false);

            while (tempIterator.GetNext())
            {
                int symbolIndex = tempIterator.pSymbol.GetIndex();
                if (tempIterator.iReelID == 0)
                {
                    if (IsIndexAnEnvelopeSymbol(symbolIndex))
                        leftEnv = new SlotSymbolPosition(tempIterator.iReelID, tempIterator.iRowID);
                }
                else if (tempIterator.iReelID == trueReelSet.GetNumberOfReels() - 1)
                {
                    if (IsIndexAnEnvelopeSymbol(symbolIndex))
                        rightEnv = new SlotSymbolPosition(tempIterator.iReelID, tempIterator.iRowID);
                }
            }

            HydraSymbol leftEnvSymbol = trueReelSet.GetHydraSymbolImage(leftEnv.reel, leftEnv.row);
            HydraSymbol rightEnvSymbol = trueReelSet.GetHydraSymbolImage(rightEnv.reel, rightEnv.row);

            fStartTime += 500.0f;
            leftEnvSymbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fStartTime, 0.0f, 1.0f, 0.0f, 0.0f));
            rightEnvSymbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fStartTime, 0.0f, 1.0f, 0.0f, 0.0f));
            fStartTime += assetMap_SRP.RedEnvelopeBonusActions.TimeInfo.Duration * (1.0f / 4.0f);
            leftEnvSymbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fStartTime, 0.0f, 0.0f, 1.0f, 0.0f));
            rightEnvSymbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fStartTime, 0.0f, 0.0f, 1.0f, 0.0f));
            // The positions and the insta-spin setting must be set before the round's Init.
            redEnvelopeBonus.SetRedEnvelopePositions(leftEnv, rightEnv);
            redEnvelopeBonus.InstaSpinsEnabled = this.bInstaSpinsEnabled;
            redEnvelopeBonus.Init();
        }

        /// <summary>
        /// Envelope IDs 16 to 19 plus their wild versions 21 and 22.
        /// </summary>
        private bool IsIndexAnEnvelopeSymbol(int nIndex)
        {
            return (nIndex == 16 || nIndex == 17 || nIndex == 18 || nIndex == 19 || nIndex == 21 || nIndex == 22);
        }

        /// <summary>
        /// When the round finishes, it is ended and the bonus win is set from the same math value
        /// the round was given.
        /// </summary>
        private void UpdateRedEnvelopeBonus()
        {
            redEnvelopeBonus.Update();

            if (redEnvelopeBonus.IsFinished)
            {
                redEnvelopeBonus.End();
                m_i64BonusWinAmount = GetEnvelopeWinAmountFromMath();
                CheckPayoutStatus();
            }
        }
        #endregion
        #endregion

        #region Collectables

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            // Both sets pass 20; the third argument for set 1 is 102, the ID of the free-spin
            // round.
            collectableInfo.SetReelSetInfo(0, 20, -1);
            collectableInfo.SetReelSetInfo(1, 20, 102);
        }
        #endregion
    }
}
