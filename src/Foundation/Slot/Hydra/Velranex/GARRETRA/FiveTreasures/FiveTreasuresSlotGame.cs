/*
 * Runs a five-reel slot game with six reel sets: set 0 for base play and sets 1–5 for free spins,
 * where the set is chosen by the card the player picks. Init overrides build the math model,
 * symbols, reel sets, sprites and progressive infotexts from the asset map, so InitAssetBundles
 * has to run before them. HandleReelLandedEvent tracks wild (0) and bonus (12) symbols reel by
 * reel to drive gong sounds, bat-bowl animations and a chain counter. SetupPostSpinVariables then
 * sets the pickem and free-spins flags that the queue builders turn into BonusInformation entries
 * with unique IDs 0, 1, 3, 4, 6 and 7. InitBonus and UpdateBonus dispatch on the current bonus ID
 * until CheckPayoutStatus ends each entry, and ResetSpinBasedVariables clears the per-spin state.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.FiveTreasures
{
    using System;
    using System.Collections.Generic;
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    /// <summary>
    /// Turns off IL2CPP's null, array-bounds and divide-by-zero checks for this class, so per-reel
    /// arrays indexed 0–4, symbol arrays indexed 0–12 and the 2×2 progressive arrays must stay in
    /// range by construction.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FiveTreasuresSlotGame : HydraGARRETRASlotGame
    {
        /// <summary>
        /// Created in InitAssetBundles; nearly every later init step and the math loader read from
        /// it, so it must be set before InitMathModel, InitPhantomSprites and the rest.
        /// </summary>
        protected FiveTreasuresAssetMap assetMap_FiveTreasures;
        private FiveTreasuresMathModel pMathModelFiveTreasures;
        public CoordLoader pCoordLoader;
        public MathLoader pMathLoader;
        /// <summary>
        /// Built in InitPostAssetVariables and run as bonus ID 4; UpdateBonusBabyPickem reads its
        /// iBonusSubstate, bShouldEndBonus and iBabyWon fields to find out when the pick is over
        /// and which jackpot was won.
        /// </summary>
        protected FiveTreasuresBabyPickem pCustomBabyPickem;
        /// <summary>
        /// Receives its bats-per-fill count from GetBatsFlyPerFill at construction, and again
        /// whenever the quick-fill cheat is toggled.
        /// </summary>
        protected FiveTreasuresBatBowl pCustomBatBowl;

        /// <summary>
        /// Played by InitFSTransOut for bonus ID 6; its animation length also sets that entry's
        /// transition-out time and the length of the bonus timer.
        /// </summary>
        private PhantomSprite pSprite_FG_Tally_Complete_Anim;
        /// <summary>
        /// Placed inside layer 0x13 of the tally-complete composition by InitPhantomSprites, so it
        /// draws as part of that sprite.
        /// </summary>
        private PhantomSprite pSprite_ParticleFG_Tally;

        // reel stuff
        private PhantomSprite pSprite_ReelPlate;
        private PhantomSprite pSprite_ReelFrame;
        // progressive stuff
        private PhantomSprite pSprite_LeftProgressiveText;
        private PhantomSprite pSprite_RightProgressiveText;
        /// <summary>
        /// Layer indexes, by [side, tier], in each progressive composition where its particle
        /// sprite is placed; side 0 is left and side 1 is right, matching ChangeLeftProgressiveText
        /// and ChangeRightProgressiveText.
        /// </summary>
        private int[,] iProgressive_Jackpot = new int[2, 2];
        // sound stuffs
        private PhantomSprite pSprite_Sounds;
        // pot frame for visual layer issue fix
        private PhantomSprite pSprite_PotFrame;
        /// <summary>
        /// Per-reel flag (reels 0–4) set in HandleReelLandedEvent when a reel joins the gong chain
        /// and read by PlayLandingSounds to choose a gong sample; it is cleared in
        /// ResetSpinBasedVariables.
        /// </summary>
        protected bool[] bPlayGongTrig = new bool[5];
        protected bool[] bPlayGongBatTrig = new bool[5];
        /// <summary>
        /// Set when a reel lands showing a wild; PlayLandingSounds uses it to advance the chain
        /// counter without playing a gong sample.
        /// </summary>
        protected bool[] bPlayBatStop = new bool[5];

        /** Pickem variables **/
        // Pickem card-spins
        private PhantomSprite pickem_Cards;
        private PhantomSprite pickem_Cards_Bg;
        /// <summary>
        /// Hit areas for the five free-spin cards, read from coordinate rects 24–28; the user's
        /// card number 1–5 maps to entry number − 1.
        /// </summary>
        private PhantomRect[] picCard_ClickRects;
        /// <summary>
        /// Symbols animated for the winning line now shown; their animation lists are cleared
        /// before the next line takes their place.
        /// </summary>
        private List<HydraSymbol> ListOfWiningSymbols = new List<HydraSymbol>();
        private PhantomSprite pickem_CardClickGlow;
        /// <summary>
        /// One overlay per card, sized to a card and drawn over the cards in RenderBonusRound; all
        /// start fully faded out.
        /// </summary>
        private PhantomSprite[] pickem_Card_BlackOverlay;

        //Symbol Bonus Overlay
        protected PhantomArrayList<PhantomSprite> pList_BonusSymbolOverlays;
        protected PhantomArrayList<PhantomSprite> pList_FSBonusSymbolOverlays;

        // Bonus trigger timer
        private PhantomSprite pSprite_BonusTimer;

        // bonus triggering SPRITES
        private PhantomSprite[] pSprites_BonusTriggered;
        // bonus triggering particles
        private PhantomSprite[] pSprite_ParticleBonusTriggered;

        /// <summary>
        /// One coin composition per reel, so a reel with wilds in more than one row shows a single
        /// coin at the position set last; AreWildsAnimating polls these to decide on the wild-delay
        /// entry.
        /// </summary>
        private PhantomSprite[] pSprites_WildFuBatCoin;

        // new ae comps
        private AnimatingAEComposition[] aeComp_Wild_Loop;
        /// <summary>
        /// Thirteen clones each, one per possible symbol slot; aeComp_Wild_Loop is indexed by
        /// iSym_Wild, which counts the wilds on the line being shown.
        /// </summary>
        private AnimatingAEComposition[] aeComp_Scatter;
        /// <summary>
        /// Indexed [side, tier] like iProgressive_Jackpot; only one tier per side is faded in at a
        /// time by SetProgressiveAeComp.
        /// </summary>
        private PhantomSprite[,] pSprites_Progressive_Jackpot;
        // particles

        private PhantomSprite[,] pSprites_ParticleProgressive_Jackpot;
        // progressive font infotexts
        private HydraInfotext pInfotext_LeftProgressive;
        /// <summary>
        /// Each rotates between two entries on SPIN_ENDED; its current index picks which multiplier
        /// and which jackpot composition the matching side shows.
        /// </summary>
        private HydraInfotext pInfotext_RightProgressive;

        private PhantomColor pColor_BaseGameBgColor;
        private PhantomColor pColor_FreeSpinBgColor;
        /// <summary>
        /// Centre anchor (0.5, 0.5) for sprites created from compositions and particles.
        /// </summary>
        private PhantomPoint pPoint_Mid;

        /// <summary>
        /// Counts the reels that landed showing a wild during the current spin; reset in
        /// ResetSpinBasedVariables.
        /// </summary>
        protected int m_nWildBatCount;
        /// <summary>
        /// Filled by SetupPostSpinVariables before the reels land; PlayLandingSounds treats 3 or
        /// more as a trigger-level landing for bat stops.
        /// </summary>
        protected int iWildCountBeforeReelsLand;
        private int iCounter = 2;
        protected int bWildCount;
        /// <summary>
        /// Result of the math model's pickem decision for this spin; read through
        /// ShouldWeTriggerPickem when post-pay bonuses are queued.
        /// </summary>
        protected bool bTriggerPickem;
        /// <summary>
        /// Set when at least three reels in a row from reel 0 show a wild or bonus symbol;
        /// HandlePickemClick clears it, which lets UpdateFSTransIn finish the card-pick entry.
        /// </summary>
        protected bool bWillWeTrigerFreespins;
        /// <summary>
        /// Allows only one card pick per card screen; cleared by ResetPickCardGame when free spins
        /// are calibrated.
        /// </summary>
        private bool isPicked;

        /// <summary>
        /// Counts wilds while a winning line is shown and picks which aeComp_Wild_Loop clone the
        /// next wild uses.
        /// </summary>
        private int iSym_Wild;
        /// <summary>
        /// Counts bonus symbols (12) on the shown line; the free-spin award and retrigger counts
        /// are looked up from the math model with this value.
        /// </summary>
        private int iSym_Bonus;

        /// <summary>
        /// Index 0 and 1 match the two infotext entries; filled in InitPostAssetVariables from the
        /// model's jackpot values and multiplied by bet per line for display.
        /// </summary>
        private int[] i64LeftProgressiveMultipliers = new int[2];
        private int[] i64RightProgressiveMultipliers = new int[2];

        // various misc constants
        private float fPotBurstOffset;

        /// <summary>
        /// Shared 0 and 1 values used as fade levels and zero fade durations throughout.
        /// </summary>
        private float _FLOAT0 = 0f;
        private float _FLOAT1 = 1f;

        /// <summary>
        /// Card number 1–5 chosen on the card screen; 0 until a pick is made, which
        /// GetFreeSpinSetToUse maps to reel set 0.
        /// </summary>
        private int m_iUserFGPickIndex; // track user selection in picks game

        /// <summary>
        /// Length of the run of reels, from reel 0, showing a wild or bonus symbol; stored only in
        /// base play and used by InitBonusBabyPickem to stop animations on those reels.
        /// </summary>
        private int iTotalConsecutiveBonusSymbol;
        /// <summary>
        /// Timer sprite whose queued dummy action, queued after a card pick, holds the card screen
        /// open until it completes.
        /// </summary>
        private PhantomSprite pSprite_DummyAction;

        /// <summary>
        /// Timer sprite for bonus ID 7; UpdateWildDelayBonus finishes the entry once its dummy
        /// action completes.
        /// </summary>
        private PhantomSprite pSprite_Dummy_WildDelay;

        /// <summary>
        /// Set when a retrigger entry is queued during free spins, so AddPostPayBonusRoundsToQueue
        /// skips the trans-out tally on that spin.
        /// </summary>
        private bool bRetriggered;

        // cheat options
        protected bool bCheatPickemConditionsBeenMet;
        /// <summary>
        /// When true, GetBatsFlyPerFill returns 1 instead of 5 so the bat bowl fills after a single
        /// bat.
        /// </summary>
        protected bool bCheatQuickPotFill;
        protected int iCheatPickemButtonIdx;
        /// <summary>
        /// Forced pickem prize index; −1 means none, 0–3 index sCheatPickemPrizeTexts, and the
        /// value is passed to the baby pickem when it starts.
        /// </summary>
        protected int iCheatPickemPrize = -1;
        protected int iCheatPickemPrizeButtonIdx;
        protected int iCheatQuickPotFillButtonIdx;
        protected string[] sCheatPickemPrizeTexts = new string[] { "MINI", "MINOR", "MAJOR", "GRAND" };

        /// <summary>
        /// All setup runs in the Init overrides, which the base game calls after construction.
        /// </summary>
        public FiveTreasuresSlotGame()
        {
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Reuses the major-jackpot sample from the asset map as intro music.
        /// </summary>
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_FiveTreasures.pSample_major_jackpot;
        }

        /// <summary>
        /// Registers all six reel sets 0–5 with the collectables info, each with 15; set 0 gets −1
        /// as its last argument and free-spin sets 1–5 get 0.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            collectableInfo.SetReelSetInfo(0, 15, -1);
            collectableInfo.SetReelSetInfo(5, 15, 0);
            collectableInfo.SetReelSetInfo(4, 15, 0);
            collectableInfo.SetReelSetInfo(3, 15, 0);
            collectableInfo.SetReelSetInfo(2, 15, 0);
            collectableInfo.SetReelSetInfo(1, 15, 0);
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The bundle dictionary must hold the "FiveTreasures.unity3d" key, or the indexer
            // throws KeyNotFoundException before the asset map exists.
            this.assetMap_FiveTreasures = new FiveTreasuresAssetMap(pLoadedBundles["FiveTreasures.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // 243 is also used as the paylines bet count, so SetPaylinesBetCount in InitReelSet
            // gives every reel set 243.
            this.m_iNumberOfPaylines = 243;
            this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
            this.m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            this.iProgressive_Jackpot[0, 0] = 9;
            this.iProgressive_Jackpot[1, 0] = 7;
            this.iProgressive_Jackpot[0, 1] = 5;
            this.iProgressive_Jackpot[1, 1] = 5;
            // Clears the per-reel sound flags for reels 0–4; ResetSpinBasedVariables repeats this
            // at the start of every spin.
            for (int i = 0; i < 5; i++)
            {
                this.bPlayGongBatTrig[i] = false;
                this.bPlayGongTrig[i] = false;
                this.bPlayBatStop[i] = false;
            }
            // Placeholder sprites and arrays exist before assets load so Update and Draw calls
            // have targets; InitPhantomSprites replaces several of them with asset-backed sprites.
            this.pSprite_ParticleFG_Tally = new PhantomSprite();
            this.pSprite_LeftProgressiveText = new PhantomSprite();
            this.pSprite_RightProgressiveText = new PhantomSprite();
            this.pSprite_Sounds = new PhantomSprite();
            this.ListOfWiningSymbols = new List<HydraSymbol>();
            this.pickem_Card_BlackOverlay = new PhantomSprite[5];
            // initialize our symbol overlay
            this.pList_BonusSymbolOverlays = new PhantomArrayList<PhantomSprite>();
            this.pList_FSBonusSymbolOverlays = new PhantomArrayList<PhantomSprite>();
            this.pSprite_BonusTimer = new PhantomSprite();
            this.pSprites_BonusTriggered = new PhantomSprite[5];
            this.pSprite_ParticleBonusTriggered = new PhantomSprite[5];
            this.pSprites_WildFuBatCoin = new PhantomSprite[5];
            // Thirteen slots for the wild-loop and scatter clones built in InitPhantomSprites.
            this.aeComp_Wild_Loop = new AnimatingAEComposition[13];
            this.aeComp_Scatter = new AnimatingAEComposition[13];
            this.pSprites_Progressive_Jackpot = new PhantomSprite[2, 2];
            this.pSprites_ParticleProgressive_Jackpot = new PhantomSprite[2, 2];
            this.pColor_BaseGameBgColor = new PhantomColor(0.9607843f, 0.14509805f, 0.91764706f, 1f);
            this.pColor_FreeSpinBgColor = new PhantomColor(0.96862745f, 0.07450981f, 0.07450981f, 1f);
            this.pPoint_Mid = new PhantomPoint(0.5f, 0.5f);
            this.pSprite_DummyAction = new PhantomSprite();
            this.pSprite_Dummy_WildDelay = new PhantomSprite();
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Two dummy paylines of rows 1 and 2; pay is computed anyway-style in
            // DoAnywayPayPayouts rather than along these shapes.
            this.paylines = new int[][]{
                new int[] {0x1, 0x1, 0x1, 0x1, 0x1},
                new int[] {0x2, 0x2, 0x2, 0x2, 0x2}
            };
            // Spreads the four model jackpot values across the two infotexts: left shows value 3
            // then value 1, right shows value 2 then value 0, each by infotext index 0 and 1.
            int[] jackpotValues = this.GetProgreesiveJackpotValues();
            this.i64LeftProgressiveMultipliers[0] = jackpotValues[3];
            this.i64LeftProgressiveMultipliers[1] = jackpotValues[1];
            this.i64RightProgressiveMultipliers[0] = jackpotValues[2];
            this.i64RightProgressiveMultipliers[1] = jackpotValues[0];
            // Uses an `as` cast, so if mathModel is not a FiveTreasuresMathModel the pickem
            // receives null; InitMathModel has to have run first.
            this.pCustomBabyPickem = new FiveTreasuresBabyPickem(assetMap_FiveTreasures, this.mathModel as FiveTreasuresMathModel, this.bInstaSpinsEnabled);
            // Bats per fill is 5 normally, or 1 when the quick-fill cheat is on at this point.
            this.pCustomBatBowl = new FiveTreasuresBatBowl(assetMap_FiveTreasures, GetBatsFlyPerFill());
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            this.mathModel = new FiveTreasuresMathModel();
            // The math loader comes from the asset map, so InitAssetBundles has to run before
            // this.
            this.mathModel.SetMathLoader(assetMap_FiveTreasures.pMathLoader_FiveTreasures);
            // this initializes the math model with the proper data
            this.mathModel.InitMathVars();
            // make sure we've initialized our array of payouts
            this.iSymbolPay = new int[13][];
            for (int i = 0; i < 13; i++)
            {
                this.iSymbolPay[i] = new int[5];
            }
            // takes all the individual symbol pay variables and consolidates them into master array
            this.iSymbolPay = this.mathModel.GetHydraSymbolPayArray();
        }

        /**
        * @brief Init celebrations for gameplay results.
        */
        public override void InitCelebrations()
        {
            // Uses the 18 bang-up samples (indexes 0 through 0x11) as celebration samples; index
            // 0x11 is also handed over as the big-win sample.
            base.InitCelebrations();
            this.pSlotCelebrationManager = new FiveTreasuresCelebrations(ShowAsCash);
            PhantomSample[] samples = new PhantomSample[]{
                this.assetMap_FiveTreasures.pSamples_Bangups[0],
                this.assetMap_FiveTreasures.pSamples_Bangups[1],
                this.assetMap_FiveTreasures.pSamples_Bangups[2],
                this.assetMap_FiveTreasures.pSamples_Bangups[3],
                this.assetMap_FiveTreasures.pSamples_Bangups[4],
                this.assetMap_FiveTreasures.pSamples_Bangups[5],
                this.assetMap_FiveTreasures.pSamples_Bangups[6],
                this.assetMap_FiveTreasures.pSamples_Bangups[7],
                this.assetMap_FiveTreasures.pSamples_Bangups[8],
                this.assetMap_FiveTreasures.pSamples_Bangups[9],
                this.assetMap_FiveTreasures.pSamples_Bangups[10],
                this.assetMap_FiveTreasures.pSamples_Bangups[11],
                this.assetMap_FiveTreasures.pSamples_Bangups[12],
                this.assetMap_FiveTreasures.pSamples_Bangups[13],
                this.assetMap_FiveTreasures.pSamples_Bangups[14],
                this.assetMap_FiveTreasures.pSamples_Bangups[15],
                this.assetMap_FiveTreasures.pSamples_Bangups[0x10],
                this.assetMap_FiveTreasures.pSamples_Bangups[0x11]
            };
            // Keeps the chosen bang-up sample from shifting with bet level.
            this.pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
            this.pSlotCelebrationManager.InitBaseSamples(samples, null);
            this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_FiveTreasures.pParticle_BigWin, 1);
            // Makes main-area particle system 1 loop with a 2500 ms delay between runs.
            this.pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500f, null);
            // Makes the looping particle sample on system 1 stop when forced.
            this.pSlotCelebrationManager.SetForceStopLoopingParticleSample(true, 1);
            (this.pSlotCelebrationManager as FiveTreasuresCelebrations).SetBangups(samples);
            (this.pSlotCelebrationManager as FiveTreasuresCelebrations).SetBigWinSample(this.assetMap_FiveTreasures.pSamples_Bangups[0x11]);
        }

        /**
         * @brief Initializes Payline Renderer
         */
        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
        }

        protected override void InitSymbolLists()
        {
            int index = 0;
            // Rect 6 supplies the width and height of every symbol in both arrays.
            PhantomRect destP = this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(6);
            // Base and free-spin symbols are separate instances over the same tilemaps, so
            // changing one array's symbol state leaves the other untouched.
            this.pSymbols_Main = new HydraSymbol[13];
            this.pSymbols_Free = new HydraSymbol[13];
            for (index = 0; index < 13; index++)
            {
                HydraSymbol symbol = new HydraSymbol(index, this.assetMap_FiveTreasures.pAnimTilemaps_Main[index],
                    destP.w, destP.h);
                symbol.SetSymbolPay((this.mathModel as FiveTreasuresMathModel).GetHydraSymbolPays(index));
                this.pSymbols_Main[index] = symbol;
            }
            for (index = 0; index < 13; index++)
            {
                HydraSymbol symbol2 = new HydraSymbol(index, this.assetMap_FiveTreasures.pAnimTilemaps_Main[index],
                    destP.w, destP.h);
                symbol2.SetSymbolPay((this.mathModel as FiveTreasuresMathModel).GetHydraSymbolPays(index));
                this.pSymbols_Free[index] = symbol2;
            }
            // Turns animation off for all 13 symbols first; only symbols 0 and 12 are switched
            // back on below.
            for (index = 0; index < 13; index++)
            {
                this.pSymbols_Main[index].SetAnimationEnabled(false);
                this.pSymbols_Free[index].SetAnimationEnabled(false);
            }
            // Symbol 0 acts as wild, bonus and scatter at once, with scatters counted only on
            // adjacent reels; this is why the trigger checks treat 0 and 12 alike.
            this.pSymbols_Main[0].SetWildBehavior(true, false);
            this.pSymbols_Free[0].SetWildBehavior(true, false);
            this.pSymbols_Main[0].SetAnimationEnabled(true);
            this.pSymbols_Free[0].SetAnimationEnabled(true);
            this.pSymbols_Main[0].SetIsBonusSymbol(true);
            this.pSymbols_Free[0].SetIsBonusSymbol(true);
            this.pSymbols_Main[0].SetIsScatterSymbol(true);
            this.pSymbols_Free[0].SetIsScatterSymbol(true);
            this.pSymbols_Main[0].SetScattersMustBeAdjacentBehavior(true);
            this.pSymbols_Free[0].SetScattersMustBeAdjacentBehavior(true);

            // Symbol 12 is the pure bonus scatter, also counted only on adjacent reels.
            this.pSymbols_Main[12].SetIsBonusSymbol(true);
            this.pSymbols_Free[12].SetIsBonusSymbol(true);
            this.pSymbols_Main[12].SetAnimationEnabled(true);
            this.pSymbols_Free[12].SetAnimationEnabled(true);
            this.pSymbols_Main[12].SetIsScatterSymbol(true);
            this.pSymbols_Free[12].SetIsScatterSymbol(true);
            this.pSymbols_Main[12].SetScattersMustBeAdjacentBehavior(true);
            this.pSymbols_Free[12].SetScattersMustBeAdjacentBehavior(true);
        }

        /// <summary>
        /// Builds one reel set of five reels (iNumberOfReels), wires its landing and multiplier
        /// callbacks back into this game, and appends it to pListReelSets, so the order of calls
        /// sets each set's list position.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols,
                                            int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            HydraReelSet.DelegateHandleReelLandedEvent callback =
                new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent);
            // Landing events from every reel in this set call HandleReelLandedEvent, which drives
            // the gong and bat logic.
            GARRETRAReelSet set = new GARRETRAReelSet(ShowAsCash);
            set.AttachHandleReelLandedEventDelegate(callback);
            set.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
            set.SetReelSetID(reelSetID);
            set.AttachPaylineShapes(paylines);
            set.AttachPaylineColors(paylineColors);
            set.SetBetPerLine(betPerLine);
            set.SetPaylinesBetCount(this.m_iPaylinesBetCount);
            set.SetMessageFont(GetGARRETRAMessageFont());
            set.SetDashboardMessageRect(GetGARRETRAMessageFontRect());
            set.SetUsePaylineColorOnMessageText(false);
            // Clones symbols 0 through 12 (13 entries) from the base array as the set's paying
            // symbols.
            int index = this.GetFirstSymbolIndex();
            PhantomArrayList<HydraSymbol> payingSymbols = new PhantomArrayList<HydraSymbol>();
            while (index <= this.GetHighestAnywayPayingSymbolIndex())
            {
                payingSymbols.Add(this.pSymbols_Main[index].Clone(false));
                index++;
            }
            set.SetPayingSymbols(payingSymbols);
            for (index = 0; index < this.iNumberOfReels; index++)
            {
                HydraSlotReel reel = new HydraSlotReel(index, symbols, reelProbs[index],
                    3, GetRectForReel(reelSetID, index), true);
                reel.SetReelStopSound(GetReelStopSound());
                // Three decreasing bounce heights for the reel stop.
                reel.SetBounceHeight(0.041666668f, 0.027777778f, 0.013888889f);
                set.Add(reel);
            }
            // Each set gets its own payline renderer, cycling lines every 150 ms.
            GARRETRAPaylineRenderer renderer = new GARRETRAPaylineRenderer(GetBlankSymbolPaysTileMap());
            renderer.SetPaylineCycleRate(150f);
            set.AttachPaylineRenderer(renderer);
            // Set 1, or any set in free-spin test mode, starts hidden without line broadcasts and
            // shows the bonus message; InitReelSets later overrides active and visible state for
            // all sets.
            if ((reelSetID == 1) || base.bTestFreeSpins)
            {
                set.SetIsActive(false);
                set.SetIsVisible(false);
                set.SetDoBroadcastLineInfo(false);
                set.SetEncouragementMessage("Bonus Reels in Play!");
            }
            else
            {
                set.SetIsActive(true);
                set.SetIsVisible(true);
                set.SetDoBroadcastLineInfo(true);
                set.SetEncouragementMessage(string.Empty);
            }
            set.Init();
            this.pListReelSets.Add(set);
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();
            FiveTreasuresMathModel model = this.mathModel as FiveTreasuresMathModel;
            // Built in order 0–5 so that the list position of each set equals its reel set ID,
            // which GetReelSet, At(i) and GetFreeSpinSetToUse rely on.
            this.InitReelSet(0, base.m_iBetPerLine, this.pSymbols_Main, this.paylines, this.paylineColors, model.GetReelProbsForSet(0));
            this.InitReelSet(1, base.m_iBetPerLine, this.pSymbols_Main, this.paylines, this.paylineColors, model.GetReelProbsForSet(1));
            this.InitReelSet(2, base.m_iBetPerLine, this.pSymbols_Main, this.paylines, this.paylineColors, model.GetReelProbsForSet(2));
            this.InitReelSet(3, base.m_iBetPerLine, this.pSymbols_Main, this.paylines, this.paylineColors, model.GetReelProbsForSet(3));
            this.InitReelSet(4, base.m_iBetPerLine, this.pSymbols_Main, this.paylines, this.paylineColors, model.GetReelProbsForSet(4));
            this.InitReelSet(5, base.m_iBetPerLine, this.pSymbols_Main, this.paylines, this.paylineColors, model.GetReelProbsForSet(5));
            // Only set 0 starts active and visible; sets 1–5 stay hidden until CalibrateFreeSpins
            // shows the picked one.
            this.pListReelSets.At(0).SetIsActive(true);
            this.pListReelSets.At(0).SetIsVisible(true);
            this.pListReelSets.At(0).SetDoBroadcastLineInfo(true);
            // Line broadcasting is switched on for every free-spin set here, including set 1,
            // which InitReelSet had switched off.
            for (int index = 1; index < 6; index++)
            {
                this.pListReelSets.At(index).SetIsActive(false);
                this.pListReelSets.At(index).SetIsVisible(false);
                this.pListReelSets.At(index).SetDoBroadcastLineInfo(true);
            }
        }

        /// <summary>
        /// Sets the alpha level of the bonus triggered particles to 0 for all reels.
        /// </summary>
        private void ClearBonusAnimation()
        {
            int index;
            // Clearing each queue first drops any pending fade-in, then a 1→0 fade with zero
            // duration hides the scatter sprite and its particle at once.
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            for (index = 0; index < 5; index++)
            {
                this.pSprites_BonusTriggered[index].ClearActionsQueue();      // make sure the reel cleans up its actions
                pSprite_ParticleBonusTriggered[index].ClearActionsQueue();    // make sure the reel cleans up its actions
                this.pSprites_BonusTriggered[index].QueueFade(fStartTime, this._FLOAT1, this._FLOAT0, this._FLOAT0);         // Fade sprite from 100% to 0%
                this.pSprite_ParticleBonusTriggered[index].QueueFade(fStartTime, this._FLOAT1, this._FLOAT0, this._FLOAT0);  // Fade sprite from 100% to 0%
            }
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            // create an animating ae composition sprite for the logo spin on the reel plate
            this.pSprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_ReelPlate, pPoint_Mid, 1f);
            // The frame and pot frame are drawn after the reel plate in RenderReelPlateLayer, so
            // they sit above it.
            this.pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_ReelFrame, pPoint_Mid, 1f);
            this.pSprite_PotFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_PotFrame, pPoint_Mid, 1f);
            // The card-screen background reuses the reel-plate composition, tinted with the
            // free-spin colour and hidden until InitFSTransIn fades it in.
            this.pickem_Cards_Bg = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_ReelPlate, pPoint_Mid, 1f);
            pickem_Cards_Bg.SetColor(pColor_FreeSpinBgColor);
            pickem_Cards_Bg.SetFadeLevel(this._FLOAT0);
            // Per reel 0–4: a wild coin composition with a particle in layer 4, and a scatter
            // composition with the per-reel particle in layer 3; both start hidden.
            for (int i = 0; i < 5; i++)
            {
                // Each reel clones the composition so the five coins animate independently.
                this.pSprites_WildFuBatCoin[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_FiveTreasures.aeComp_Symbol_WildFuBat_CoinPay.Clone(), pPoint_Mid, this._FLOAT0);
                PhantomSprite wild_CoinPay_bling = PhantomSpriteFactory.CreateParticleSprite(assetMap_FiveTreasures.pParticle_SymWild_FuBatCoin[i], pPoint_Mid, this._FLOAT1, true, true);
                this.pSprites_WildFuBatCoin[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(4, wild_CoinPay_bling, false);
                //symbol scatter animation
                this.pSprites_BonusTriggered[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_FiveTreasures.aeComp_Symbol_Scatter.Clone(), pPoint_Mid, this._FLOAT0);
                this.pSprite_ParticleBonusTriggered[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_FiveTreasures.pParticle_SymScatter_loop[i], pPoint_Mid, this._FLOAT1, true, true);
                // Placing the particle sprite inside the composition makes it move and fade with
                // the scatter sprite; ClearBonusAnimation and PlayBonusTriggeredAnimation still
                // fade it directly as well.
                this.pSprites_BonusTriggered[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, pSprite_ParticleBonusTriggered[i], false);
            }
            // Builds 13 wild-loop and scatter clones with their own particles;
            // pParticle_SymScatter_loop is indexed up to 12 here, so the asset map must supply at
            // least 13 entries.
            for (int index = 0; index < 13; index++)
            {
                this.aeComp_Wild_Loop[index] = this.assetMap_FiveTreasures.aeComp_Symbol_WildLoop.Clone();
                this.aeComp_Wild_Loop[index].ReplaceLayerWithPhantomSprite(12, PhantomSpriteFactory.CreateParticleSprite(this.assetMap_FiveTreasures.pParticle_SymWild_loop.Clone(), pPoint_Mid, 1f, true, true), false);
                this.aeComp_Scatter[index] = this.assetMap_FiveTreasures.aeComp_Symbol_Scatter.Clone();
                this.aeComp_Scatter[index].ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateParticleSprite(assetMap_FiveTreasures.pParticle_SymScatter_loop[index].Clone(), pPoint_Mid, 1f, true, true), false);
            }
            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 2; k++)
                {
                    // Progressive jackpot AECOMP & PARTICLES
                    int rect_id = j == 0 ? 8 : 7;
                    // Both tiers of a side share one midpoint (rect 8 for left, rect 7 for right)
                    // and are told apart only by which one SetProgressiveAeComp fades in.
                    PhantomPoint rectMidPoint = assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetMidPoint(rect_id);
                    this.pSprites_Progressive_Jackpot[j, k] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_FiveTreasures.aeComps_Progressive_JackPot[j, k], rectMidPoint, 1f);
                    this.pSprites_ParticleProgressive_Jackpot[j, k] = PhantomSpriteFactory.CreateParticleSprite(assetMap_FiveTreasures.pParticle_Progressive_JackPot[j, k], pPoint_Mid, 1f, true, true);
                    // Places the particle in the layer given by iProgressive_Jackpot, e.g. left
                    // tier 0 at layer 9.
                    this.pSprites_Progressive_Jackpot[j, k].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(this.iProgressive_Jackpot[j, k], this.pSprites_ParticleProgressive_Jackpot[j, k], false);
                }
            }
            //indicate the progressive jackpot total
            this.pSprite_LeftProgressiveText = PhantomSpriteFactory.CreateFontSprite(this.assetMap_FiveTreasures.pFont_Progressive,
                    this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(10).Center(), 1f, string.Empty, 1f);
            // Left amount text is centred in rect 10 and clipped to its width; the right text uses
            // rect 9 the same way.
            this.pSprite_LeftProgressiveText.SetDrawWithinWidth(this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(10).w);
            this.pSprite_RightProgressiveText = PhantomSpriteFactory.CreateFontSprite(this.assetMap_FiveTreasures.pFont_Progressive,
                assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(9).Center(), 1f, string.Empty, 1f);
            this.pSprite_RightProgressiveText.SetDrawWithinWidth(assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(9).w);
            // Pickem card-spins
            this.picCard_ClickRects = new PhantomRect[5];
            // The card composition starts hidden; InitFSTransIn fades it in and starts it.
            this.pickem_Cards = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_FG_Selection.Clone(), this.pPoint_Mid, this._FLOAT0);
            for (int c = 1; c < 6; c++)
            {
                // Card c (1–5) reads rect 24 + (c − 1), giving rects 24 to 28.
                this.picCard_ClickRects[c - 1] = this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(24 + (c - 1));
                this.pickem_Card_BlackOverlay[c - 1] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, default(PhantomPoint), this._FLOAT1);
                // Overlay size matches one card, as a fraction of the stage.
                this.pickem_Card_BlackOverlay[c - 1].SetDesiredDimensions(0.11669922f, 0.2986111f);
                this.pickem_Card_BlackOverlay[c - 1].SetFadeLevel(this._FLOAT0);
            }
            // Glow starts hidden and is moved over the picked card by HandlePickemClick.
            this.pickem_CardClickGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_FG_SelectionGlowAnim.Clone(), this.pPoint_Mid, this._FLOAT0);
            this.pSprite_FG_Tally_Complete_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_FG_Tally_Complete_anim, this.pPoint_Mid, this._FLOAT1);
            this.pSprite_ParticleFG_Tally = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_FiveTreasures.pParticle_Free_Games_Explosion, this.pPoint_Mid, this._FLOAT1, true, true);
            // The free-games explosion particle lives in layer 0x13 of the tally composition.
            this.pSprite_FG_Tally_Complete_Anim.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0x13, this.pSprite_ParticleFG_Tally, false);
            // Points the base reel-plate field at this game's plate so HandlePickemClick,
            // CalibrateNormalSpins and CalibrateFreeSpins can recolour it between base and
            // free-spin tints.
            this.spriteReelPlate = this.pSprite_ReelPlate;
            this.spriteReelPlate.SetColor(pColor_BaseGameBgColor);
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            // Paychart content is loaded on demand under the "FiveTreasures" key.
            return new HydraOnDemandPaychart("FiveTreasures");
        }

        public override void InitPaycharts()
        {
            this.m_pPaychartObject = this.GetNewHydraPaychart();
            // The paychart draws within coordinate rect 0.
            this.m_pPaychartObject.SetPayglassDrawRect(this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(0));
        }

        /// <summary>
        /// Each paychart navigation handler defers to the base and then plays the shared click
        /// sample.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e)
        {
            base.HandleShowPaycharts(e);
            //Play the showpaychart "click" sound effect
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            //Play the showpaychart "click" sound effect
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            //Play the showpaychart "click" sound effect
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            //Play the showpaychart "click" sound effect
            assetMap_HydraBase.pSample_Click.Play();
        }

        /**
        * @brief Add method calls to initialize your game's infotext objects
        * here.
        *
        * @note Infotext is the 'flashing marquee'-like text displayed below the reels.
        * In earlier games, like the Great White Action Time games, it's referred to
        * as a 'WheelOfProgressives'.  In other games, it's seen as a progressive
        * marquee, a 'flashing' sign type of deal, etc.  Terminology tends to
        * vary slightly, as technology and themes have progressed over time, but
        * all of this stuff is effectively Infotext.
        *
        * @note Infotext contain 'HydraInfotextObjects', represented as a matrix
        * and set with the AddInfotextSpritesAndTransitionDelegates() method.  This
        * method allows us to store lists of sprites and transitions on a per game,
        * as well as a per reel set basis.
        *
        * @note Infotext sprites are responsible for rendering the objects
        * themselves.  Commonly you will see a sprites called for a particular 'tile'
        * of an animated composition, which will be used to show lit or unlit bulbs, etc.
        *
        * @note InfotextTransitionDelegates are the actual methods that are the
        * main part of the Infotext object that you need to implement.  They should
        * be able to take the HydraInfotextObject and cut certain sprites in a
        * specified order.  Their return value is the time in milliseconds that they
        * take to complete.
        */
        public override void InitInfotexts()
        {
            // Each infotext gets two entries with the same placeholder sprite, so its shown index
            // alternates between 0 and 1, matching the two multiplier slots.
            base.InitInfotexts();
            // instantiate the infotext objects
            this.pInfotext_LeftProgressive = new HydraInfotext(1, 3);
            // Infotext controls which rotates the progressive bonus and multipliers.
            this.pInfotext_LeftProgressive.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);

            // The sprite only receives SetCurrentTile calls; the visible amount comes from the
            // separate font sprites.
            PhantomSprite pSprite_Infotext_LeftProgressive_Header1 = new PhantomSprite();
            // add in the transition methods for the progressive transition
            this.pInfotext_LeftProgressive.AddInfotextSpriteAndTransitionDelegates(
                pSprite_Infotext_LeftProgressive_Header1,
                new HydraInfotext.TransitionDelegate(ChangeTileLeft),
                new HydraInfotext.TransitionDelegate(DoNothing));
            this.pInfotext_LeftProgressive.AddInfotextSpriteAndTransitionDelegates(
                pSprite_Infotext_LeftProgressive_Header1,
                new HydraInfotext.TransitionDelegate(ChangeTileLeft),
                new HydraInfotext.TransitionDelegate(DoNothing));

            // The right infotext mirrors the left, with ChangeTileRight as its transition.
            this.pInfotext_RightProgressive = new HydraInfotext(1, 3);
            // Infotext controls which rotates the progressive bonus and multipliers.
            this.pInfotext_RightProgressive.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);

            PhantomSprite pSprite_Infotext_RightProgressive_Header1 = new PhantomSprite();
            // add in the transition methods for the progressive transition
            this.pInfotext_RightProgressive.AddInfotextSpriteAndTransitionDelegates(
                pSprite_Infotext_RightProgressive_Header1,
                new HydraInfotext.TransitionDelegate(ChangeTileRight),
                new HydraInfotext.TransitionDelegate(DoNothing));
            this.pInfotext_RightProgressive.AddInfotextSpriteAndTransitionDelegates(
                pSprite_Infotext_RightProgressive_Header1,
                new HydraInfotext.TransitionDelegate(ChangeTileRight),
                new HydraInfotext.TransitionDelegate(DoNothing));
        }

        /**
         * @brief HydraInfotext transition delegate used to transition the left progressive infotext.
         * @param pSprite - The PhantomSprite containing the textures for the left progressive.
         * @param fStartTime - Time that this transition started.
         * @param iIndex - Index that the inftext object is on.
         */
        private float ChangeTileLeft(PhantomSprite pSprite, float fStartTime, int iIndex)
        {
            // Returns 0, so the infotext treats the switch as taking no time.
            pSprite.SetCurrentTile(iIndex);
            ChangeLeftProgressiveText(iIndex);
            return 0f;
        }

        private void ChangeLeftProgressiveText(int iIndex)
        {
            long nAmount = (long)(this.i64LeftProgressiveMultipliers[iIndex] * m_iBetPerLine);
            // The third flag passed to the formatter is true only when bet per line is at least
            // 100.
            string amountStr = HydraUtil.GetFormattedNumberStringFromPennies(nAmount, true, (m_iBetPerLine >= 100), false, 1, this.ShowAsCash);
            this.pSprite_LeftProgressiveText.SetText(amountStr);
            int index = 0;
            // Side 0 is the left progressive; this fades in tier iIndex and hides the other tier.
            SetProgressiveAeComp(this.pSprites_Progressive_Jackpot[0, iIndex], index);
            SetProgressiveParticle(this.pSprites_ParticleProgressive_Jackpot[0, iIndex]);
        }

        /**
        * @brief HydraInfotext transition delegate used to transition the right progressive infotext.
        * @param pSprite - The PhantomSprite containing the textures for the right progressive.
        * @param fStartTime - Time that this transition started.
        * @param iIndex - Index that the inftext object is on.
        */
        private float ChangeTileRight(PhantomSprite pSprite, float fStartTime, int iIndex)
        {
            pSprite.SetCurrentTile(iIndex);
            this.ChangeRightProgressiveText(iIndex);
            return 0f;
        }

        private void ChangeRightProgressiveText(int iIndex)
        {
            // Same formula as the left side, using the right-side multipliers.
            long amount = this.i64RightProgressiveMultipliers[iIndex] * base.m_iBetPerLine;
            string amountStr = HydraUtil.GetFormattedNumberStringFromPennies(amount, true, (base.m_iBetPerLine >= 100), false, 1, this.ShowAsCash);
            this.pSprite_RightProgressiveText.SetText(amountStr);
            // Side 1 is the right progressive.
            int index = 1;
            this.SetProgressiveAeComp(this.pSprites_Progressive_Jackpot[index, iIndex], index);
            this.SetProgressiveParticle(this.pSprites_ParticleProgressive_Jackpot[index, iIndex]);
        }

        /**
        * @brief For empty infotext transitions, use this.
        */
        private float DoNothing(PhantomSprite pSprite, float fStartTime, int iIndex)
        {
            // Used as the second transition delegate for every infotext entry.
            return 0f;
        }

        /// <summary>
        /// Fades both tiers of the given side out, then fades the chosen sprite fully in and
        /// restarts its animation; the other side is untouched.
        /// </summary>
        private void SetProgressiveAeComp(PhantomSprite pSprite, int side)
        {
            for (int i = 0; i < 2; i++)
            {
                this.pSprites_Progressive_Jackpot[side, i].SetFadeLevel(0);
            }
            pSprite.SetFadeLevel(1);
            pSprite.StartAnimation();
            // iCounter is reset here each time a progressive tier is shown.
            iCounter = 0;
        }

        private void SetProgressiveParticle(PhantomSprite pSprite)
        {
            pSprite.StartAnimation();
        }

        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            // The base applies the new bet first, so the text refresh below reads the updated
            // m_iBetPerLine.
            base.SetBetPerLine(lNewBetPerLineAmount);

            // Bet changes can arrive before InitPhantomSprites or InitInfotexts has run; until
            // then there is nothing to refresh.
            if ((this.pSprite_LeftProgressiveText == null) ||
                 (this.pSprite_RightProgressiveText == null) ||
                 (this.pInfotext_LeftProgressive == null) ||
                 (pInfotext_RightProgressive == null))
            {
                return;
            }

            // Recomputes both amounts for the tiers now shown, so the displayed jackpots follow
            // the bet without waiting for the next SPIN_ENDED rotation.
            ChangeLeftProgressiveText(this.pInfotext_LeftProgressive.GetCurrentlyShownInfotextIndex());
            ChangeRightProgressiveText(this.pInfotext_RightProgressive.GetCurrentlyShownInfotextIndex());
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            // Registers free-spin reel stops that land the bonus symbol on every reel.
            GenerateFreeSpinsCheat();
            this.pCheatWindow.AddCustomCheat("Kill FS", new HydraPhantomButton.HandleButtonEvent(this.CheatKillFS), true);
            this.pCheatWindow.AddCustomCheat("Find Wilds", new HydraPhantomButton.HandleButtonEvent(this.CheatFindWilds), true);
            this.pCheatWindow.AddCustomCheat("Trigger Pickem on Wilds", new HydraPhantomButton.HandleButtonEvent(this.CheatTriggerPickem), true);
            // Each button index is taken right after its AddCustomCheat call, so
            // CheatRefreshButtons can later recolour or retext that exact button.
            this.iCheatPickemButtonIdx = this.pCheatWindow.GetLastCustomButtonIndex();
            this.pCheatWindow.AddCustomCheat("Force Prize: ", new HydraPhantomButton.HandleButtonEvent(this.CheatPickemPrize), true);
            this.iCheatPickemPrizeButtonIdx = this.pCheatWindow.GetLastCustomButtonIndex();
            this.pCheatWindow.AddCustomCheat("Quick Pot Fill", new HydraPhantomButton.HandleButtonEvent(this.CheatQuickPotFill), true);
            this.iCheatQuickPotFillButtonIdx = this.pCheatWindow.GetLastCustomButtonIndex();
            this.CheatRefreshButtons();
        }

        private void GenerateFreeSpinsCheat()
        {
            int i, j;
            HydraReelSet reelSet;
            // One stop array per reel set, per reel, each with a single stop; the window is given
            // stops for all six sets.
            int[][][] freeSpinStops = new int[this.pListReelSets.Size()][][];
            for (i = 0; i < this.pListReelSets.Size(); i++)
            {
                reelSet = this.GetReelSet(i);
                freeSpinStops[i] = new int[reelSet.GetNumberOfReels()][];
                for (j = 0; j < freeSpinStops[i].Length; j++)
                {
                    freeSpinStops[i][j] = new int[1];
                    // A stop that lands symbol 12 on every reel meets the rule of three or more
                    // consecutive reels from reel 0.
                    freeSpinStops[i][j][0] = reelSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(12);
                }
            }
            pCheatWindow.ActivateFreeSpinCheat(freeSpinStops);
        }

        private void CheatTriggerPickem(ButtonEvent e)
        {
            // Toggles the forced pickem flag that SetWillWeTriggerPickem passes to the math model.
            this.bCheatPickemConditionsBeenMet = !this.bCheatPickemConditionsBeenMet;
            this.CheatRefreshButtons();
        }

        private void CheatFindWilds(ButtonEvent e)
        {
            HydraReelSet reelSet = this.GetReelSet(GetAppropriateReelSet());
            int j;
            // Reels 0 and 4 keep the default 0 entries; only reels 1–3 get a stop landing the
            // wild.
            int[][] cheatProbs = new int[reelSet.GetNumberOfReels()][];
            for (j = 0; j < cheatProbs.Length; j++)
            {
                cheatProbs[j] = new int[1];
            }
            for (j = 1; j < 4; j++)
            {
                cheatProbs[j][0] = reelSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(0);
                // Moves each of reels 1–3 to its wild stop right away, as well as queueing the
                // same stops as cheats below.
                reelSet.GetReel(j).SetReelPosition(cheatProbs[j][0]);
            }

            this.GetReelSet(this.GetAppropriateReelSet()).CheatAllReels(cheatProbs);
            this.GetReelSet(this.GetAppropriateReelSet()).SetReelsToCheat();
        }

        private void CheatPickemPrize(ButtonEvent e)
        {
            // Cycles −1 → 0 → 1 → 2 → 3 → −1; e.g. pressed at 3 it becomes 4 and wraps to −1 (no
            // forced prize).
            this.iCheatPickemPrize++;
            if (this.iCheatPickemPrize >= 4)
            {
                this.iCheatPickemPrize = -1;
            }

            this.CheatRefreshButtons();
        }

        private void CheatQuickPotFill(ButtonEvent e)
        {
            this.bCheatQuickPotFill = !this.bCheatQuickPotFill;
            // Pushes the new per-fill count (1 or 5) to the existing bat bowl, since it was built
            // with the old value.
            this.pCustomBatBowl.SetBatsFlyPerFill(this.GetBatsFlyPerFill());
            this.CheatRefreshButtons();
        }

        private void CheatRefreshButtons()
        {
            if (this.bCheatPickemConditionsBeenMet)
            {
                this.pCheatWindow.SetCheatTextColor(this.iCheatPickemButtonIdx, true);
            }
            else
            {
                this.pCheatWindow.SetCheatTextColor(this.iCheatPickemButtonIdx, false);
            }
            // At −1 the prize button shows "None"; otherwise it shows the matching entry of
            // sCheatPickemPrizeTexts.
            if (this.iCheatPickemPrize == -1)
            {
                this.pCheatWindow.SetCheatText(this.iCheatPickemPrizeButtonIdx, "Force Prize: None");
                this.pCheatWindow.SetCheatTextColor(this.iCheatPickemPrizeButtonIdx, false);
            }
            else
            {
                this.pCheatWindow.SetCheatText(this.iCheatPickemPrizeButtonIdx, "Force Prize: " + this.sCheatPickemPrizeTexts[this.iCheatPickemPrize]);
                this.pCheatWindow.SetCheatTextColor(this.iCheatPickemPrizeButtonIdx, true);
            }
            if (this.bCheatQuickPotFill)
            {
                this.pCheatWindow.SetCheatTextColor(this.iCheatQuickPotFillButtonIdx, true);
            }
            else
            {
                this.pCheatWindow.SetCheatTextColor(this.iCheatQuickPotFillButtonIdx, false);
            }
        }

        private void CheatKillFS(ButtonEvent e)
        {
            // Does nothing outside free spins; otherwise leaves one spin, so the next spin ends
            // the round.
            if (!this.FreeSpinsRemain())
            {
                return;
            }
            this.SetNumberOfFreeSpins(1);
        }

        protected override PhantomTileMap GetBlankSymbolPaysTileMap()
        {
            return this.assetMap_FiveTreasures.pTileMap_EmptyPayingSymbols;
        }

        protected override int GetFirstSymbolIndex()
        {
            return 0;
        }

        /// <summary>
        /// Symbols 0 through 12 all pay anyway-style; InitReelSet clones this range as paying
        /// symbols.
        /// </summary>
        protected override int GetHighestAnywayPayingSymbolIndex()
        {
            return 12;
        }

        protected override int GetWildSymbol()
        {
            return 0;
        }

        public override long GetTotalBetAmount(bool includeFeatureBet)
        {
            // Total bet is bet per line times 88 (0x58), e.g. 25 per line gives 2,200; the
            // feature-bet flag is ignored.
            return this.m_iBetPerLine * 0x58L;
        }

        public override long GetMaxTotalBetAmount(bool includeFeatureBet)
        {
            // Same 88 multiplier applied to the maximum bet per line.
            return this.GetMaxBetPerLine() * 0x58L;
        }

        protected override PhantomSample GetReelStopSound()
        {
            return this.assetMap_FiveTreasures.pSample_ReelStop;
        }

        protected override PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            // Reels 0–4 map to coordinate rects 1–5; any other reel ID gets a full-stage rect.
            switch (iReelID)
            {
                case 0:
                    return this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(1);

                case 1:
                    return this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(2);

                case 2:
                    return this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(3);

                case 3:
                    return this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(4);

                case 4:
                    return this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(5);
            }
            return new PhantomRect(0f, 0f, 1f, 1f);
        }

        protected override void ResetSpinBasedVariables()
        {
            // Runs at the start of each spin; every flag and counter that the landing and bonus
            // logic builds up is cleared here.
            base.ResetSpinBasedVariables();
            int index = 0;

            this.bTriggerPickem = false;
            this.bWillWeTrigerFreespins = false;
            this.bRetriggered = false;
            // The chain counter starts from 0 so HandleReelLandedEvent can require that it equals
            // the reel index before a reel joins the chain.
            m_nBonusTriggerSoundsPlayed = 0;
            this.m_nWildBatCount = 0;
            this.iWildCountBeforeReelsLand = 0;
            // reset wild animations after each spin
            StopWildAnimation();
            // clean up sprite alpha levels, particle alpha levels, current action queue
            ClearBonusAnimation();
            // clear the bat-gong play queues

            for (index = 0; index < 5; index++)
            {
                // Clears the gong, bat-gong and bat-stop flags for all five reels.
                this.bPlayGongBatTrig[index] = false;
                this.bPlayGongTrig[index] = false;
                this.bPlayBatStop[index] = false;
            }
            // The pot-burst offset is 0 unless the pickem trigger sets it to 400.
            this.fPotBurstOffset = 0;
        }

        public override void SetupPostSpinVariables()
        {
            int reel, row, startIndex, reelLength, index2;
            // Uses the free-spin set picked by the user during free spins, otherwise set 0.
            HydraReelSet reelSet = this.GetReelSet(GetAppropriateReelSet());

            // Both flags are decided here, before the reels land, so landing sounds and the bonus
            // queue can use them.
            SetWillWeTriggerPickem();
            SetWillWeTriggerFreeSpins();

            // Counts wild and bonus symbols on the run of reels starting at reel 0, only when reel
            // 0 shows a bonus symbol; the result feeds the bat-stop check in PlayLandingSounds.
            for (reel = 0; reel < 5; reel++)
            {
                // Rows 1–3 are read straight from the reel strip after the final stop, wrapping
                // past its end.
                reelLength = reelSet.GetReel(reel).iMaxReelStop;
                startIndex = reelSet.GetReel(reel).iFinalReelStop;
                for (row = 1; row < 4; row++)
                {
                    // Wraps the strip index, e.g. length 40, stop 39, row 2 gives 41 − 40 = stop
                    // 1.
                    if (startIndex + row >= reelLength)
                    {
                        index2 = reelSet.GetReel(reel).GetSymbolIDAtReelStop((startIndex + row) - reelLength);
                    }
                    else
                    {
                        index2 = reelSet.GetReel(reel).GetSymbolIDAtReelStop(startIndex + row);
                    }
                    if (this.GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), 0, 12) > 0)
                    {
                        // A reel showing a bonus or wild has each wild or bonus symbol in its rows
                        // counted.
                        if ((this.GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), reel, 12) > 0) ||
                            (this.GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), reel, 0) > 0))
                        {
                            if ((index2 == 0) || (index2 == 12))
                            {
                                this.iWildCountBeforeReelsLand++;
                            }
                        }
                        else if ((this.GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), reel, 12) == 0) ||
                            (this.GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), reel, 0) == 0))
                        {
                            // The first reel showing neither symbol ends the scan: reel is set
                            // past 4, and break leaves the row loop, so the outer loop stops too.
                            reel = 12;
                            break;
                        }
                    }
                }
            }
        }

        protected void PlayLandingSounds(int iReelID, int iSetID)
        {
            // A reel with a landed wild that either follows a trigger-level run (3 or more) or is
            // already in the gong chain advances the chain counter instead of playing a gong
            // sample.
            if ((this.bPlayBatStop[iReelID] && (this.iWildCountBeforeReelsLand >= 3)) ||
                (this.bPlayBatStop[iReelID] && this.bPlayGongTrig[iReelID]))
            {
                // A gong on this reel may already have been counted in HandleReelLandedEvent.
                if (m_nBonusTriggerSoundsPlayed <= iReelID)
                {
                    // Counts the reel only while the counter is still at or below its index, so a
                    // reel counted earlier is not counted twice.
                    m_nBonusTriggerSoundsPlayed++;
                }
            }
            else if (this.bPlayGongTrig[iReelID])
            {
                // A gong reel without a wild plays the gong sample for the current chain length,
                // so each new reel in the chain plays the next sample.
                assetMap_FiveTreasures.pSamples_GongTrigs[m_nBonusTriggerSoundsPlayed - 1].Play();
            }
            // The bat-flying gong needs a bonus on reel 0 and a wild on this reel, and is skipped
            // for reel 0 itself.
            if (iReelID != 0)
            {
                if ((this.GetNumberOfSymbolsOnReel(iSetID, 0, 12) > 0) &&
                   (this.GetNumberOfSymbolsOnReel(iSetID, iReelID, 0) > 0))
                {
                    // Returns without the bat-flying gong as soon as the check finds the reel
                    // before this one showing neither a bonus nor a wild symbol.
                    for (int j = iReelID; j > 0; j--)
                    {
                        int k = 1;
                        if ((this.GetNumberOfSymbolsOnReel(iSetID, iReelID - k, 12) > 0) ||
                            (this.GetNumberOfSymbolsOnReel(iSetID, iReelID - 1, 0) > 0))
                        {
                            k++;
                        }
                        else
                        {
                            return;
                        }
                    }
                    // Plays sample iReelID + 1, i.e. 2 to 5 for reels 1–4, so the sample array
                    // needs at least six entries.
                    assetMap_FiveTreasures.pSamples_BatFlyingGong[iReelID + 1].Play();
                }
            }
        }

        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            // Runs once per reel as it lands, in reel order 0–4; the chain logic below assumes
            // earlier reels have already been handled.
            base.HandleReelLandedEvent(iSetID, iReelID);
            this.iSym_Wild = 0;
            // After the last reel (4) lands, the iCounter step below runs.
            bool isLastReel = iReelID == 4;
            // Play animations for landed symbols e.g Wild Bat Coinpay etc
            PlaySymbolsAnimation(iSetID, iReelID);
            // When freespins get triggered a gong sound should be played, as all the reels land
            // Each reel that lands with a bonus triggered should play a unique gong sound(1-5)
            if (this.GetNumberOfSymbolsOnReel(iSetID, iReelID, 12) > 0)
            {
                // Reel 0 with a bonus starts the chain; reel n joins only if the counter equals n,
                // e.g. bonuses on reels 0, 1 and 3 give a counter of 2 after reel 1, so reel 3 (2
                // ≠ 3) is not added.
                if (iReelID == 0)
                {
                    m_nBonusTriggerSoundsPlayed++;
                    this.bPlayGongTrig[iReelID] = true;
                }
                else if ((iReelID >= 1) && (m_nBonusTriggerSoundsPlayed == iReelID))
                {
                    // Marks this reel's gong so PlayLandingSounds plays the matching sample.
                    m_nBonusTriggerSoundsPlayed++;
                    this.bPlayGongTrig[iReelID] = true;
                }
            }
            // Reels landing with a wild symbol should play bat stop sound
            if (this.GetNumberOfSymbolsOnReel(iSetID, iReelID, 0) > 0)
            {
                // reel with a wild symbol should play Bat stopping animation
                this.bPlayBatStop[iReelID] = true;
                // Each landed reel showing a wild launches one bat from that wild's row towards
                // the bowl, with the bat-flying sound queued at the same time.
                m_nWildBatCount++;
                float presentTimeMS = PhantomUtil.PhantomGetTimeMS();
                int symbol_row = GetSymbolRowOnReel(iSetID, iReelID, 0);
                this.pCustomBatBowl.StartBatAnim(presentTimeMS, iReelID, symbol_row);
                pSprite_Sounds.QueuePlaySound(presentTimeMS, assetMap_FiveTreasures.pSample_BatFlying);
                // A wild reel also joins the gong chain when reel 0 shows a bonus: reel 1 if reel
                // 0 gonged, reels 2–4 if reel 1 shows a bonus or wild; the check for reels 2–4
                // looks at reel 1 only.
                if (this.GetNumberOfSymbolsOnReel(iSetID, 0, 12) > 0)
                {
                    if (iReelID == 1)
                    {
                        if (this.bPlayGongTrig[iReelID - 1])
                        {
                            this.bPlayGongTrig[iReelID] = true;
                        }
                    }
                    else if (iReelID > 1)
                    {
                        if ((this.GetNumberOfSymbolsOnReel(iSetID, 1, 12) > 0) ||
                            (this.GetNumberOfSymbolsOnReel(iSetID, 1, 0) > 0))
                        {
                            this.bPlayGongTrig[iReelID] = true;
                        }
                    }
                }
            }
            if (isLastReel)
            {
                this.iCounter = this.iCounter++ % 3;
                if (this.iCounter > 3)
                {
                    this.iCounter = 1;
                }
            }
            // Runs after the flags for this reel are set, so the sound choice sees this reel's
            // gong and bat-stop state.
            PlayLandingSounds(iReelID, iSetID);
        }
        /// <summary>
        /// Checks rows 1–3 of the landed reel and starts the delayed coin animation for each wild
        /// found; with one coin sprite per reel, the last wild row found sets its position.
        /// </summary>
        private void PlaySymbolsAnimation(int iSetID, int iReelID)
        {
            // starts from 1st row after 1st visible (due to freespins symbol deduction)
            for (int j = 1; j <= 3; j++)
            {
                //Play wild animations seperately ONLY when it's landed
                if (GetSymbolImageIndex(iSetID, iReelID, j) == 0)
                {
                    PlayWildAnimations(iReelID, j);
                }
            }
        }
        /// <summary>
        /// Sets the loop wild animations when free spins enter
        /// </summary>
        /// <param name="currentSymbol">Any HydraSymbol(image) - set as wildbehavior</param>
        private void PlayWildAnimOnFSEnter(HydraSymbol currentSymbol)
        {
            if (currentSymbol.SymbolIsWild())
            {
                currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_Wild_Loop[this.iSym_Wild]);
                currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
            }
        }
        /// <summary>
        /// Stops wild looping animation when free spins trigger
        /// </summary>
        /// <param name="currentSymbol">Any HydraSymbol(image) - set as wildbehavior</param>
        private void StopWildAnimOnFSEnter(HydraSymbol currentSymbol)
        {
            // Non-wild symbols pass through unchanged; a wild has its animation stopped and its
            // composition list cleared.
            if (currentSymbol.SymbolIsWild())
            {
                currentSymbol.StopAnimation();
                currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
            }
        }
        /// <summary>
        /// Fades the reel's scatter sprite and particle fully in at once, moves both to the
        /// symbol's centre and starts them; one sprite per reel, so a later call for the same reel
        /// moves it.
        /// </summary>
        private void PlayBonusTriggeredAnimation(int reelID, int rowID)
        {
            float start_time = PhantomUtil.PhantomGetTimeMS();

            this.pSprites_BonusTriggered[reelID].QueueFade(start_time, this._FLOAT0, this._FLOAT1, this._FLOAT0);
            this.pSprites_BonusTriggered[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), reelID, rowID));
            this.pSprites_BonusTriggered[reelID].QueueStartAnimation(start_time);

            pSprite_ParticleBonusTriggered[reelID].QueueFade(start_time, this._FLOAT0, this._FLOAT1, this._FLOAT0);
            pSprite_ParticleBonusTriggered[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), reelID, rowID));
            pSprite_ParticleBonusTriggered[reelID].QueueStartAnimation(start_time);
        }

        /// <summary>
        /// Stops the reel's scatter animation and particle without changing their fade level; the
        /// row argument is not used.
        /// </summary>
        private void StopBonusTriggeredAnimation(int reelID, int rowID)
        {
            this.pSprites_BonusTriggered[reelID].StopAnimation();
            pSprite_ParticleBonusTriggered[reelID].StopAnimation();
        }

        /// <summary>
        /// Draw order puts the game layers first, then card background, cards, click glow and the
        /// five black overlays on top.
        /// </summary>
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            RenderGameLayers();
            pickem_Cards_Bg.Draw();
            this.pickem_Cards.Draw();
            this.pickem_CardClickGlow.Draw();
            for (int i = 0; i < 5; i++)
            {
                this.pickem_Card_BlackOverlay[i].Draw();
            }
        }

        /// <summary>
        /// Per-frame updates for the plate layers plus each reel's coin and scatter sprites, whose
        /// queued fades and starts only advance through Update.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            pSprite_ReelPlate.Update();
            pSprite_ReelFrame.Update();
            pSprite_PotFrame.Update();
            for (var i = 0; i < 5; i++)
            {

                pSprites_WildFuBatCoin[i].Update();
                pSprites_BonusTriggered[i].Update();

            }
        }

        /// <summary>
        /// Advances queued actions on the sound, timer and dummy sprites; the bonus and wild-delay
        /// entries poll ActionsComplete on these, so they must be updated every frame.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();
            pSprite_Sounds.Update();
            pSprite_BonusTimer.Update();
            this.pSprite_LeftProgressiveText.Update();
            this.pSprite_RightProgressiveText.Update();
            this.pInfotext_LeftProgressive.Update();
            this.pInfotext_RightProgressive.Update();
            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 2; k++)
                {
                    pSprites_Progressive_Jackpot[j, k].Update();
                }
            }
            // The baby pickem is updated here every frame; its bonus-state logic runs separately
            // through UpdateBonus once the bonus timer has finished.
            this.pCustomBabyPickem.Update();

            this.pickem_Cards_Bg.Update();
            this.pickem_Cards.Update();
            this.pickem_CardClickGlow.Update();
            this.pSprite_FG_Tally_Complete_Anim.Update();
            for (int i = 0; i < 5; i++)
            {
                this.pickem_Card_BlackOverlay[i].Update();
            }
            pSprite_DummyAction.Update();
            pSprite_Dummy_WildDelay.Update();
        }

        /// <summary>
        /// Draws the plate, frame and pot frame, then all four progressive sprites; faded-out tiers
        /// draw nothing visible.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            pSprite_ReelPlate.Draw();
            pSprite_ReelFrame.Draw();
            pSprite_PotFrame.Draw();
            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < 2; k++)
                {
                    pSprites_Progressive_Jackpot[j, k].Draw();
                }
            }

        }
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            this.pCustomBatBowl.Update();
            // Bonus overlays are updated only in base play with insta-spins off; the bat bowl
            // updates in every mode.
            if (!base.bInstaSpinsEnabled && !this.IsDoingFreeSpins)
            {
                if (this.pList_BonusSymbolOverlays != null)
                {
                    for (int i = 0; i < this.pList_BonusSymbolOverlays.Size(); i++)
                    {
                        this.pList_BonusSymbolOverlays.At(i).Update();
                    }
                }
            }
        }
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            // In insta-spin mode nothing of this game's overlay is drawn; the base overlay still
            // is.
            if (base.bInstaSpinsEnabled)
            {
                return;
            }
            // Coins and scatter sprites draw below infotexts, amounts, bowl, pickem and the tally
            // animation, which draws last.
            for (int i = 0; i < 5; i++)
            {
                this.pSprites_WildFuBatCoin[i].Draw();
                this.pSprites_BonusTriggered[i].Draw();
            }
            pInfotext_LeftProgressive.Draw();
            pInfotext_RightProgressive.Draw();
            this.pSprite_LeftProgressiveText.Draw();
            this.pSprite_RightProgressiveText.Draw();
            this.pCustomBatBowl.Draw();
            pCustomBabyPickem.Draw();

            pSprite_FG_Tally_Complete_Anim.Draw();
        }

        public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();
            // already handled by the reelset
        }

        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            // already handled by the reelset
        }

        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
            // already handled by the reelset
        }

        /// <summary>
        /// Dragging the reels hides any wild coin and scatter animations at once.
        /// </summary>
        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            base.HandleDraggingReels(mousePos);
            StopWildAnimation();
            ClearBonusAnimation();
        }
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);
            // Counters restart for each shown line, so iSym_Bonus holds the bonus-symbol count of
            // the most recent line when the free-spin counts are looked up.
            this.iSym_Wild = 0;
            this.iSym_Bonus = 0;
            // Assumes the event is a SlotEventShowWinningLine; any other type makes the cast yield
            // null.
            SlotEventShowWinningLine showLineEvent = e as SlotEventShowWinningLine;
            WinningLineInfo info = showLineEvent.winningLines.At(showLineEvent.currentShowingIndex);
            PhantomArrayList<HydraSymbol> lineSymbols = info.GetSymbolsInPayline();
            // Clears the animations of the previously shown line's symbols before they are dropped
            // from the list.
            foreach (HydraSymbol h in ListOfWiningSymbols)
            {
                h.ClearListOfAECompsAsSymbolsAnimations();
            }
            this.ListOfWiningSymbols.Clear();
            // Only the first winningSymbolCount symbols of the line are visited.
            for (int i = 0; i < info.winningSymbolCount; i++)
            {
                HydraSymbol symbol = lineSymbols.At(i);
                int index = symbol.GetIndex();
                this.ListOfWiningSymbols.Add(symbol);
                // Each wild hides the reel coins and gets its own wild-loop clone, indexed by how
                // many wilds came before it on this line.
                if (symbol.SymbolIsWild())
                {
                    this.StopWildAnimation();
                    symbol.ClearListOfAECompsAsSymbolsAnimations();
                    symbol.SetAECompAsSymbolAnimation(this.aeComp_Wild_Loop[this.iSym_Wild]);
                    symbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iSym_Wild++;
                }
                // Each bonus symbol on the line is counted and gets the per-reel scatter animation
                // at its position.
                if (index == 12)
                {
                    this.iSym_Bonus++;
                    PlayBonusTriggeredAnimation(symbol.SymbolPosition.reel, symbol.SymbolPosition.row);
                }
            }
        }

        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            // Unhooks the infotexts' SPIN_ENDED checks along with the base listeners.
            this.pInfotext_LeftProgressive.RemoveSlotEventListeners();
            this.pInfotext_RightProgressive.RemoveSlotEventListeners();
        }

        /// <summary>
        /// Builds a SPECIFIC_SYMBOLS winning line from the wild and bonus symbols on the reels
        /// counted by the gong chain, and stores it in the bonus info.
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> bonusSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol symbol = null;
            int replabetIDToQuery = iSetIDToQuery;
            WinningLineInfo winningLine = new WinningLineInfo();
            winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            for (int reel = 0; reel < this.pListReelSets.At(replabetIDToQuery).GetNumberOfReels(); reel++)
            {
                // The chain counter is used as the number of leading reels to include, e.g. a
                // counter of 3 takes reels 0–2.
                int nSymbolsShown = m_nBonusTriggerSoundsPlayed;
                // Visible rows are numbered from 1, so the loop runs 1 through the visible row
                // count.
                for (int row = 1; row < (this.pListReelSets.At(replabetIDToQuery).GetNumberOfVisibleRowsForReel(reel) + 1); row++)
                {
                    symbol = this.pListReelSets.At(replabetIDToQuery).GetHydraSymbolImage(reel, row);
                    // Both the wild (0) and the bonus symbol (12) count toward the trigger.
                    if ((symbol.GetIndex() == 12) || (symbol.GetIndex() == 0))
                    {
                        if (reel <= (nSymbolsShown - 1))
                        {
                            winningLine.AddSymbolOfInterest(reel, row);
                            winningLine.SetWinningHydraSymbol(symbol);
                            bonusSymbols.Add(symbol);
                        }
                    }
                }
            }
            // The symbol count and list come from the symbols gathered above.
            winningLine.winningSymbolCount = bonusSymbols.Size();
            winningLine.SetSymbolsInPayline(bonusSymbols);
            winningLine.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0f, this._FLOAT1);
            // The line is shown on the reels only when the bonus asks for payline info, but it is
            // always stored on the bonus info.
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                this.pListReelSets.At(replabetIDToQuery).AddWinningLine(winningLine);
            }
            pBonusInfo.line = winningLine;
        }
        /// <summary>
        /// Makes all wild animations while reel is moving
        /// </summary>
        private void PlayWildAnimations(int reelID, int rowID)
        {
            float start_time = PhantomUtil.PhantomGetTimeMS();
            // The coin appears 300 ms after the reel lands.
            start_time = start_time + 300f;

            // Fades the reel's coin fully in at the delayed time, places it on the wild's centre
            // and starts it then.
            this.pSprites_WildFuBatCoin[reelID].QueueFade(start_time, 0f, 1f, 0f);
            this.pSprites_WildFuBatCoin[reelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), reelID, rowID));
            this.pSprites_WildFuBatCoin[reelID].QueueStartAnimation(start_time);
        }

        private void StopWildAnimation()
        {
            int index;
            // For every reel, pending coin actions are dropped, then a stop and an instant fade to
            // 0 are queued at the current time.
            float start_time = PhantomUtil.PhantomGetTimeMS();
            for (index = 0; index < 5; index++)
            {
                this.pSprites_WildFuBatCoin[index].ClearActionsQueue();
                this.pSprites_WildFuBatCoin[index].QueueStopAnimation(start_time);
                this.pSprites_WildFuBatCoin[index].QueueFade(start_time, 1f, 0f, 0f);
            }
        }
        /// <summary>
        /// True as soon as any reel's coin composition is still animating; a reel with no
        /// composition is skipped.
        /// </summary>
        private bool AreWildsAnimating()
        {
            for (int reel = 0; reel < 5; reel++)
            {
                if (this.pSprites_WildFuBatCoin[reel].GetAEComp() != null)
                {
                    if (this.pSprites_WildFuBatCoin[reel].GetAEComp().IsAnimating())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /**
        * HELPER METHODS
        */
        private int GetBatsFlyPerFill()
        {
            // 1 bat per fill under the quick-fill cheat, 5 otherwise.
            return this.bCheatQuickPotFill ? 1 : 5;
        }

        /**
 * @brief Once we go through the initial reelset, we are going to be
 * checking for WildsCounts to determine whether or not we enter a
 * pickem or not.
 */
        protected void SetWillWeTriggerPickem()
        {
            // Counts every visible wild (symbol 0) across all reels of the active set.
            HydraReelSet reelSet;
            int i, j;
            int bonusCount = 0;

            reelSet = this.GetReelSet(this.GetAppropriateReelSet());
            for (i = 0; i < reelSet.GetNumberOfReels(); i++)
            {
                for (j = 1; j <= reelSet.GetNumberOfVisibleRowsForReel(i); j++)
                {
                    if (reelSet.GetSymbolImageIndex(i, j) == 0)
                    {
                        bonusCount++;
                    }
                }
            }

            // With no wilds the flag keeps the false set by ResetSpinBasedVariables; otherwise the
            // math model decides from the wild count and the forced-pickem flag.
            if (bonusCount > 0)
            {
                this.bTriggerPickem = (this.mathModel as FiveTreasuresMathModel).ShouldTriggerFeature(bonusCount, this.bCheatPickemConditionsBeenMet);
            }
        }

        public bool ShouldWeTriggerPickem()
        {
            return this.bTriggerPickem;
        }
        /**
         * @brief Once we complete a reelset (namely the first reelset), we
         * want to determine whether or not we'll trigger freespins, so that
         * we can trigger the appropriate animations.
         */
        protected void SetWillWeTriggerFreeSpins()
        {
            // Counts how many reels in a row from reel 0 show a wild or bonus symbol in rows 1–3.
            int bonusCount = 0;
            int i, j;
            bool bonusIsOnCurrentReel = false;

            HydraReelSet reelSet = this.GetReelSet(this.GetAppropriateReelSet());

            for (i = 0; i < 5; i++)
            {
                bonusIsOnCurrentReel = false;
                // One matching symbol is enough for a reel; break moves straight to the next reel.
                for (j = 1; j <= 3; j++)
                {
                    if ((reelSet.GetSymbolImageIndex(i, j) == 0) || (reelSet.GetSymbolImageIndex(i, j) == 12))
                    {
                        bonusCount++;
                        bonusIsOnCurrentReel = true;
                        break;
                    }
                }
                // The first reel without one ends the count, e.g. matches on reels 0, 1, 2 and 4
                // give 3; matches on reels 0, 2, 3 and 4 give 1.
                if (!bonusIsOnCurrentReel)
                {
                    break;
                }
            }
            // The run length is kept only in base play, for InitBonusBabyPickem.
            if (!IsDoingFreeSpins)
            {
                this.iTotalConsecutiveBonusSymbol = bonusCount;
            }
            // Three or more consecutive reels trigger free spins, or a retrigger while in free
            // spins.
            this.bWillWeTrigerFreespins = bonusCount >= 3 ? true : false;
        }

        protected override bool HaveFreeSpinsConditionsBeenMet()
        {
            return this.bWillWeTrigerFreespins;
        }

        private int[] GetProgreesiveJackpotValues()
        {
            return (this.mathModel as FiveTreasuresMathModel).GetJackpotValues();
        }
        /**
        * @brief Adds the free spins bonus into the queue.
        */
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The base entries are added first, so this game's entries follow them in the queue.
            base.AddPrePayBonusRoundsToQueue(theQueue);
            // In free-spin test mode nothing is queued here; during free spins a trigger becomes a
            // retrigger (ID 3), otherwise the card pick and the free spins (IDs 1 and 0).
            if (this.HaveFreeSpinsConditionsBeenMet() && !bTestFreeSpins)
            {
                if (this.IsDoingFreeSpins)
                {
                    //transition into retriggering free spins
                    AddRetriggerBonusToQueue(theQueue);
                }
                else
                {
                    //transition into BONUS
                    AddTriggerFSToQueue(theQueue);
                }
            }
            // If any reel's wild coin is still animating, a wild-delay entry (ID 7) goes after the
            // free-spin entries.
            if (AreWildsAnimating())
            {
                AddWilDelayToQueue(theQueue);
            }
        }

        private void AddWilDelayToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation next = new BonusInformation();
            next.bNeedToShowTriggeredText = false;
            next.bNeedToShowFreeSpinsRemainText = false;
            next.bNeedsToShowPaylineInfo = false;
            // ID 7 carries no text, payline or transition time; it lasts until
            // UpdateWildDelayBonus sees the delay timer finish.
            next.iUniqueID = 7;
            next.eTaskType = BonusRoundTasks.BONUS;
            next.fTimeToShowTriggered = 0f;
            next.fTimeToTransitionOutOf = 0f;
            this.AddBonusToQueue(next, theQueue);
        }
        /**
         * @brief Adds the Pickem Bonus into the queue
         */
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Pickem (ID 4) goes after the base post-pay entries.
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if (this.ShouldWeTriggerPickem())
            {
                AddTriggerPickemToQueue(theQueue);
            }
            // After the last free spin (count 0), the tally trans-out (ID 6) is queued unless a
            // retrigger was queued on this spin.
            if (this.IsDoingFreeSpins && base.m_iNumberOfFreeSpins == 0 && !bRetriggered)
            {
                //Bonus is completed, show the FS Tally Transition Out
                AddTransOutBonusToQueue(theQueue);
            }
        }

        private void AddTriggerPickemToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            float triggerTransInTime = this._FLOAT0;
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = true;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = true;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = 4;
            // No trigger display time; the transition-out time is the intro composition's full
            // length, or 0 in insta-spin mode.
            bonusInfo.fTimeToShowTriggered = base.bInstaSpinsEnabled ? 0f : triggerTransInTime;
            bonusInfo.fTimeToTransitionOutOf = base.bInstaSpinsEnabled ? 0f : this.assetMap_FiveTreasures.aeComp_FuBatIntro.GetAnimationDuration(-1, -1, -1);
            bonusInfo.m_bUsePayoutTaskQueue = false;
            bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // Marks the entry so a bonus-only payout event is raised for the pickem win.
            bonusInfo.bAddBonusOnlyPayoutEvent = true;
            this.AddBonusToQueue(bonusInfo, theQueue);
        }

        protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            // ID 6 is handled by InitFSTransOut and UpdateFSTransOut.
            bonusInfo.iUniqueID = 6;

            // A fixed 5 used to force the triggered display to show.
            bonusInfo.fTimeToShowTriggered = 5f; // This is for forceshow
            // Transition-out time equals the tally animation's length, or 0 in insta-spin mode.
            bonusInfo.fTimeToTransitionOutOf = base.bInstaSpinsEnabled ? 0f : this.pSprite_FG_Tally_Complete_Anim.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            bonusInfo.m_bUsePayoutTaskQueue = false;
            bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            this.AddBonusToQueue(bonusInfo, theQueue);
        }

        private void AddTriggerFSToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bNeedToShowTriggeredText = true;
            bonus.bNeedToShowFreeSpinsRemainText = false;
            bonus.bNeedsToShowPaylineInfo = false;
            // ID 1 is the card-pick screen; the free-spins entry itself (ID 0) is queued right
            // after it.
            bonus.iUniqueID = 1;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            // Shows the trigger for 1300 ms, then waits for the pot-close animation's length
            // before moving on.
            bonus.fTimeToShowTriggered = 1300f;
            bonus.fTimeToTransitionOutOf = this.assetMap_FiveTreasures.aeComp_PotClose.GetAnimationDuration(-1, -1, -1f);
            this.AddBonusToQueue(bonus, theQueue);
            this.AddBonus_FreeSpins(theQueue);
        }

        public override void InitBonusTriggered()
        {
            // The overlay fade level when the pickem triggers: overlays go to 0.
            const float DEFAULT_TRANSITION_DURATION = 0f;
            base.InitBonusTriggered();
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            // Only the pickem (ID 4) needs trigger setup here.
            int gameID = GetCurrentBonusID();
            if (gameID == 4)
            {
                if (!IsDoingFreeSpins)
                {
                    // Fades bonus overlays out over 200 ms, in base play only;
                    // UpdateBonusBabyPickem fades them back in.
                    if (this.pList_BonusSymbolOverlays.Size() > 0)
                    {
                        this.BonusSymbolOverlaysQueueFade(fStartTime, DEFAULT_TRANSITION_DURATION, 200f);
                    }
                }
                // Insta-spin mode skips the timer and pot burst, leaving the offset at 0.
                if (!base.bInstaSpinsEnabled)
                {
                    //Queue the pot close animation after the wilds have finished
                    this.pSprite_BonusTimer.QueueDummyAction(fStartTime + 2700f, 500f);

                    // The 400 ms offset is also passed to the pickem in InitBonusBabyPickem.
                    fPotBurstOffset = 400f;
                    // The burst starts after the offset plus the pot-close idle length, e.g. a
                    // 1000 ms idle gives a burst at now + 1400 ms; the 2700 + 500 ms timer above
                    // keeps the pickem from updating until it ends.
                    fStartTime += fPotBurstOffset + this.pCustomBatBowl.pSprite_PotCloseIdle.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);
                    this.pCustomBatBowl.StartPotBurstAnimation(fStartTime);
                }
            }
        }

        public override void InitBonus()
        {
            base.InitBonus();
            // IDs without a case, such as 0 from AddBonus_FreeSpins, need no setup here.
            switch (this.GetCurrentBonusID())
            {
                case 1:// start free spins
                    this.InitFSTransIn();
                    break;

                case 2:// free spins start/end
                    this.InitFSClickToContinue();
                    break;

                case 3:// free spins add
                    this.InitFSRetrigger();
                    break;

                case 4:// pickem
                    this.InitBonusBabyPickem();
                    break;

                case 6:
                    this.InitFSTransOut();
                    break;
                case 7:
                    this.InitWildDelay();
                    break;
            }
        }

        private void InitWildDelay()
        {
            // Waits the wild loop's length minus 2000 ms, e.g. a 3500 ms loop gives 1500 ms.
            this.pSprite_Dummy_WildDelay.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(),
                                                          this.assetMap_FiveTreasures.aeComp_Symbol_WildLoop.GetAnimationDuration(-1, -1, -1f) - 2000f);
        }

        protected virtual void InitFSTransIn()
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            // Background fades in over 900 ms and the cards over 1400 ms; the card animation
            // starts when the cards are fully in.
            pickem_Cards_Bg.QueueFade(fStartTime, _FLOAT0, _FLOAT1, 900);
            this.pickem_Cards.QueueFade(fStartTime, this._FLOAT0, this._FLOAT1, 1400);
            this.pickem_Cards.QueueStartAnimation(fStartTime + 1400);
            // The feature-wait sample starts at once and is faded out by ResetPickCardGame when
            // free spins begin.
            pSprite_Sounds.QueuePlaySound(fStartTime, assetMap_FiveTreasures.pSample_FeatureWait, true);
        }

        protected virtual void InitFSClickToContinue()
        {
        }

        protected virtual void InitFSRetrigger()
        {
            // Adds the retrigger count, looked up from iSym_Bonus, to the free spins remaining.
            base.AdjustNumberOfFreeSpins(this.GetNumberOfRetriggerFreeSpins(), true);
        }

        private void InitBonusBabyPickem()
        {
            // Stops the scatter and wild animations on the reels of the base-game run, rows 1–3
            // each.
            for (var i = 0; i < this.iTotalConsecutiveBonusSymbol; i++)
            {
                for (var j = 1; j <= 3; j++)
                {
                    if (GetSymbolImageIndex(GetAppropriateReelSet(), i, j) == 12)
                    {
                        StopBonusTriggeredAnimation(i, j);
                    }
                    if (GetSymbolImageIndex(GetAppropriateReelSet(), i, j) == 0)
                    {
                        StopWildAnimOnFSEnter(this.pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(i, j));
                    }
                }
            }
            // Clears the active set's lines before the pickem takes the screen.
            this.pListReelSets[GetAppropriateReelSet()].ClearWinningLines();
            float presentTimeInMS = PhantomUtil.PhantomGetTimeMS();
            // The pot-close animation starts 700 ms after the pickem begins.
            pCustomBatBowl.PlayPotCloseAnimation(presentTimeInMS + 700f);
            // The forced prize (−1 for none) and the pot-burst offset go to the pickem.
            this.pCustomBabyPickem.InitBonus(this.iCheatPickemPrize, this.fPotBurstOffset);
            // Queues a 1000 ms sub-region shift with argument 0; UpdateBonusBabyPickem queues the
            // matching shift with argument 1 when the pickem ends.
            this.pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(presentTimeInMS, 1000, 0));
            // Sets the credits of the lines just cleared to 0.
            CleanWinningLines();
            string first, second, third, grand;
            int[] jackpotValues = this.GetProgreesiveJackpotValues();
            // Each jackpot string is the model value times bet per line, formatted the same way as
            // the progressive texts.
            first = HydraUtil.GetFormattedNumberStringFromPennies((long)(jackpotValues[0] * m_iBetPerLine), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
            second = HydraUtil.GetFormattedNumberStringFromPennies((long)(jackpotValues[1] * m_iBetPerLine), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
            third = HydraUtil.GetFormattedNumberStringFromPennies((long)(jackpotValues[2] * m_iBetPerLine), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
            grand = HydraUtil.GetFormattedNumberStringFromPennies((long)(jackpotValues[3] * m_iBetPerLine), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
            this.pCustomBabyPickem.SetJackpotStrings(first, second, third, grand);
        }

        protected virtual void InitFSTransOut()
        {
            float time = PhantomUtil.PhantomGetTimeMS();
            // Fades the tally animation in at once, starts it with its particle, and queues an
            // instant fade-out for when it finishes.
            this.pSprite_FG_Tally_Complete_Anim.QueueFade(time, this._FLOAT0, this._FLOAT1, this._FLOAT0);
            this.pSprite_ParticleFG_Tally.QueueStartAnimation(time);
            this.pSprite_FG_Tally_Complete_Anim.StartAnimation();
            time += this.pSprite_FG_Tally_Complete_Anim.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            this.pSprite_FG_Tally_Complete_Anim.QueueFade(time, this._FLOAT1, this._FLOAT0, this._FLOAT0);
            if (!base.bInstaSpinsEnabled)
            {
                // The timer runs for the animation's length minus 3000 ms, so UpdateFSTransOut
                // ends the entry before the animation does, e.g. 5000 ms gives 2000 ms.
                this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.pSprite_FG_Tally_Complete_Anim.GetAEComp().GetAnimationDuration(-1, -1, -1f) - 3000f);
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            // Game layers keep updating behind the bonus entry shown.
            this.UpdateGameLayers();
            switch (this.GetCurrentBonusID())
            {
                case 1:
                    this.UpdateFSTransIn();
                    break;

                case 2:
                    this.UpdateFSClickToContinue();
                    break;

                case 3:
                    this.UpdateFSRetrigger();
                    break;
                case 4:
                    this.UpdateBonusBabyPickem();
                    break;

                case 6:
                    this.UpdateFSTransOut();
                    break;
                case 7:
                    this.UpdateWildDelayBonus();
                    break;
            }
        }

        private void UpdateWildDelayBonus()
        {
            // Ends the entry once the delay set by InitWildDelay has passed.
            if (this.pSprite_Dummy_WildDelay.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        private void UpdateBonusBabyPickem()
        {
            // The pickem logic advances only after the trigger timer queued in InitBonusTriggered
            // has run out.
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                this.pCustomBabyPickem.UpdateBonus();
            }
            float presentTimeInMS = PhantomUtil.PhantomGetTimeMS();
            // Substate 5 together with the end flag means the pick has finished.
            if (this.pCustomBabyPickem.iBonusSubstate == 5 && this.pCustomBabyPickem.bShouldEndBonus)
            {
                // The bowl is emptied for the next fill.
                this.pCustomBatBowl.ResetBowl();
                if (!IsDoingFreeSpins)
                {
                    if (this.pList_BonusSymbolOverlays.Size() > 0)
                    {
                        this.BonusSymbolOverlaysQueueFade(presentTimeInMS, this._FLOAT1, 200f);
                    }
                }
                // Clearing both flags makes this block run once per pickem.
                this.pCustomBabyPickem.bShouldEndBonus = false;
                this.pCustomBabyPickem.iBonusSubstate = -1;
                int[] replacements = GetProgreesiveJackpotValues();
                base.m_i64BonusWinAmount = replacements[this.pCustomBabyPickem.iBabyWon] * m_iBetPerLine;
                // Adds a one-symbol winning line carrying the win so it is shown and paid like a
                // line win.
                HackyPickemPaysFunction();
                this.pCustomBabyPickem.iBabyWon = -1;
                // Undoes the shift queued in InitBonusBabyPickem.
                this.pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(presentTimeInMS, 1000, 1));
                CheckPayoutStatus();
            }
            this.UpdateGameLayers();
        }

        protected virtual void UpdateFSTransIn()
        {
            // A pick happens on mouse release, or at once in insta-spin mode.
            if (PhantomUtil.IsMouseButtonUp() || base.bInstaSpinsEnabled)
            {
                int i;
                float fStartTime = PhantomUtil.PhantomGetTimeMS();
                PhantomPoint pp = PhantomUtil.GetCurrentMouseCoord();
                if (base.bInstaSpinsEnabled)
                {
                    // Insta-spin mode uses the centre of a random card; Random.Range with ints
                    // excludes its upper bound, so one of cards 0–4 is chosen.
                    pp = this.picCard_ClickRects[UnityEngine.Random.Range(0, this.picCard_ClickRects.Length)].Center();
                }
                // The first card whose rect holds the point is picked, and isPicked blocks any
                // further pick until ResetPickCardGame.
                for (i = 1; i < 6; i++)
                {
                    if ((this.picCard_ClickRects[i - 1].Contains(pp)) && (!isPicked))
                    {
                        this.HandlePickemClick(i, fStartTime);
                        this.isPicked = true;
                        break;
                    }
                }
            }
            // HandlePickemClick clears this flag, so before a pick the screen stays open; after
            // it, the entry ends once the 1900 ms delay (none in insta-spin mode) has run.
            if (!this.bWillWeTrigerFreespins)
            {
                if (this.pSprite_DummyAction.ActionsComplete())
                {
                    this.CheckPayoutStatus();
                }
            }
        }

        private void UpdateFSTransOut()
        {
            // Ends the tally entry when the bonus timer queued by InitFSTransOut runs out.
            if (this.pSprite_BonusTimer.ActionsComplete())
            {
                this.CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Handles a pick of card 1–5: stores it so GetFreeSpinSetToUse can choose the reel set,
        /// plays the selection sound, glows the card and fades out the card screen.
        /// </summary>
        private void HandlePickemClick(int selectedIndex, float fTime)
        {
            this.SetUserPickIndex(selectedIndex);
            // Clearing the flag lets UpdateFSTransIn finish the entry once the dummy delay ends.
            this.bWillWeTrigerFreespins = false;
            if (!base.bInstaSpinsEnabled)
            {
                this.pSprite_DummyAction.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1900.0f);
            }
            this.pSprite_Sounds.QueuePlaySound(fTime, assetMap_FiveTreasures.pSample_FS_Selection);
            this.pickem_CardClickGlow.SetFadeLevel(this._FLOAT1);
            this.pickem_CardClickGlow.SetMidPosition(this.picCard_ClickRects[selectedIndex - 1].Center());
            this.pickem_CardClickGlow.StartAnimation();
            this.pickem_Cards.StopAnimation();
            // Cards fade to 0 over 1500 ms and the background from 1 to 0 over 1800 ms, both
            // starting when the glow animation ends.
            this.pickem_Cards.QueueFade(fTime + this.pickem_CardClickGlow.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f), this._FLOAT0, 1500.0f);
            this.pickem_Cards_Bg.QueueFade(fTime + this.pickem_CardClickGlow.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f), this._FLOAT1, this._FLOAT0, 1800.0f);

            for (int i = 0; i < 5; i++)
            {
                this.pickem_Card_BlackOverlay[i].SetFadeLevel(0.35f);
                this.pickem_Card_BlackOverlay[i].SetMidPosition(this.picCard_ClickRects[i].Center());
            }
            pickem_Card_BlackOverlay[selectedIndex - 1].SetFadeLevel(0f);
            for (int i = 0; i < 5; i++)
            {
                this.pickem_Card_BlackOverlay[i].SetFadeLevel(this._FLOAT0);
            }
            // The reel plate takes the free-spin tint; CalibrateNormalSpins restores the base
            // tint.
            spriteReelPlate.SetColor(this.pColor_FreeSpinBgColor);
        }

        protected virtual void UpdateFSClickToContinue()
        {
            // Both entries finish on their first update.
            this.CheckPayoutStatus();
        }

        protected virtual void UpdateFSRetrigger()
        {
            this.CheckPayoutStatus();
        }

        /// <summary>
        /// Queues the same fade on every bonus overlay.
        /// </summary>
        private void BonusSymbolOverlaysQueueFade(float time, float fade, float duration)
        {
            for (int i = 0; i < this.pList_BonusSymbolOverlays.Size(); i++)
            {
                this.pList_BonusSymbolOverlays.At(i).QueueFade(time, fade, duration);
            }
        }

        protected void HackyPickemPaysFunction()
        {
            PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
            // The line holds one clone of symbol 0 as its shown symbol.
            symbols.Add(this.pSymbols_Main[0].Clone(false));
            WinningLineInfo info = new WinningLineInfo();
            // Credits are the pickem win stored in m_i64BonusWinAmount just before this call.
            info.creditsWon = m_i64BonusWinAmount;
            info.text = "FuBat Pickem pays " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
            info.winningSymbolCount = 1;
            info.payboxColor = new PhantomColor(this._FLOAT0, this._FLOAT0, this._FLOAT0, this._FLOAT1);
            info.SetSymbolsInPayline(symbols);
            info.SetWinningHydraSymbol(base.pSymbols_Main[0].Clone(false));
            this.GetReelSet(GetAppropriateReelSet()).AddWinningLine(info);
        }

        /// <summary>
        /// Sets creditsWon to 0 on every line the active set currently holds; the lines stay in the
        /// list.
        /// </summary>
        public void CleanWinningLines()
        {
            int i;
            PhantomArrayList<WinningLineInfo> winningLinesToClean = this.GetReelSet(GetAppropriateReelSet()).GetCurrentWinningLines();
            for (i = 0; i < winningLinesToClean.Size(); i++)
            {
                winningLinesToClean.At(i).creditsWon = 0;
            }
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();


            HydraReelSet reelSet1 = GetReelSet(0);
            // The free-spin set is chosen by the user's pick, so with pick 5 it is set 1.
            HydraReelSet reelSet2 = GetReelSet(GetFreeSpinSetToUse());
            reelSet1.SetIsActive(true);
            reelSet1.SetIsVisible(true);
            reelSet2.SetIsActive(false);
            reelSet2.SetIsVisible(false);
            reelSet2.EndPaylineCycle();
            reelSet2.ClearWinningLines();

            // Restores the base tint set aside by HandlePickemClick.
            spriteReelPlate.SetColor(pColor_BaseGameBgColor);
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            // Allows a new card pick later and fades out the feature-wait sample.
            ResetPickCardGame();
            HydraReelSet reelSet1 = GetReelSet(0);
            HydraReelSet reelSet2 = GetReelSet(GetFreeSpinSetToUse());
            reelSet1.SetIsActive(false);
            reelSet1.SetIsVisible(false);
            reelSet2.SetIsActive(true);
            reelSet2.SetIsVisible(true);
            // The picked set is shown with random stops when free spins begin.
            reelSet2.RandomizeReels();
        }

        private void ResetPickCardGame()
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            this.isPicked = false;
            // Fades the feature-wait sample out over 300 ms.
            pSprite_Sounds.QueueFadeOutSound(fStartTime, 300, assetMap_FiveTreasures.pSample_FeatureWait, false);
        }

        public override float GetPaylineCycleInterval()
        {
            // Winning lines cycle every 2000 ms.
            return 2000f;
        }

        private int GetFreeSpinSetToUse()
        {
            // Maps card 1 to set 5, 2 to 4, 3 to 3, 4 to 2 and 5 to 1; any other value, including
            // 0 before a pick, gives set 0.
            switch (GetUserPickIndex())
            {
                case 1:
                    return 5;

                case 2:
                    return 4;

                case 3:
                    return 3;

                case 4:
                    return 2;

                case 5:
                    return 1;
            }
            return 0;
        }

        private void SetUserPickIndex(int _usersSelectedFG)
        {
            this.m_iUserFGPickIndex = _usersSelectedFG;
        }

        private int GetUserPickIndex()
        {
            return this.m_iUserFGPickIndex;
        }

        private void AddBonus_FreeSpins(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation next = new BonusInformation();
            next.bHideHUDItems = false;
            next.bNeedsToShowPaylineInfo = true;
            next.bNeedToShowTriggeredText = true;
            next.eTaskType = BonusRoundTasks.FREE_SPINS;
            // ID 0 is the free-spins round itself, paid through the payout task queue.
            next.iUniqueID = 0;
            next.m_bUsePayoutTaskQueue = true;
            next.fTimeToShowTriggered = this._FLOAT0;
            next.fTimeToTransitionOutOf = base.bInstaSpinsEnabled ? 0f : 800.0f;
            // Initial spins come from the math model for the current iSym_Bonus value.
            next.iFreeSpinCount = this.GetNumberOfFreeSpinsAwarded();
            next.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // Attaches the chain's wild and bonus symbols as this entry's line, and shows it
            // because payline info is on.
            this.SetWinningLinesForBonus(next, GetAppropriateReelSet());
            this.AddBonusToQueue(next, theQueue);
        }

        protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Set before queueing so AddPostPayBonusRoundsToQueue skips the trans-out on this
            // spin.
            this.bRetriggered = true;
            BonusInformation next = new BonusInformation();
            next.bHideHUDItems = false;
            next.bNeedsToShowPaylineInfo = false;
            next.bNeedToShowTriggeredText = true;
            next.eTaskType = BonusRoundTasks.BONUS;
            next.iUniqueID = 3;
            next.fTimeToShowTriggered = base.bInstaSpinsEnabled ? 0f : 10.0f;
            next.fTimeToTransitionOutOf = base.bInstaSpinsEnabled ? 0f : 10.0f;
            next.m_bUsePayoutTaskQueue = false;
            next.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            this.SetWinningLinesForBonus(next, GetAppropriateReelSet());
            this.AddBonusToQueue(next, theQueue);
        }

        private int GetNumberOfFreeSpinsAwarded()
        {
            // Looks up the initial award by the bonus-symbol count from the last shown line and
            // truncates it to int.
            return (int)this.mathModel.GetNumberOfInitialFreeSpins(this.iSym_Bonus);
        }

        private int GetNumberOfRetriggerFreeSpins()
        {
            // Retrigger count uses the same bonus-symbol count.
            return (int)this.mathModel.GetNumberOfRetriggerFreeSpins(this.iSym_Bonus);
        }

        protected override int GetAppropriateReelSet()
        {
            // During free spins the user's picked set, otherwise set 0.
            if (this.IsDoingFreeSpins)
            {
                return this.GetFreeSpinSetToUse();
            }
            return 0;
        }

        protected override void DoAnywayPayPayouts()
        {
            // Pays every active set among the six, so only the sets switched on by the Calibrate
            // methods contribute.
            for (int i = 0; i < 6; i++)
            {
                if (this.pListReelSets.At(i).GetIsActive())
                {
                    this.DoAnywayPayForReelset(this.pListReelSets.At(i));
                }
            }
            // Builds dummy paylines on the current set from the total bet (bet per line × 88).
            this.pListReelSets.At(this.GetAppropriateReelSet()).GetDummyPaylines(this.GetTotalBetAmount(false), m_iBetPerLine, this.IsDoingFreeSpins);
        }

        public override string GetBonusPaidText(long credits)
        {
            return "FuBat Pickem Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
        }

        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);
            // Copies the global cheat switch into the model so its pickem decision can honour the
            // forced-pickem flag.
            if (this.mathModel != null)
            {
                (this.mathModel as FiveTreasuresMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }
        }

        protected override string GetAnywayPayWinningLineText(long i64CreditsWon, int iNumUniquePaylines, int iBasePay, int iMultiplier, int iPaylineLength)
        {
            string str = string.Empty;
            str = str + string.Empty + iPaylineLength + " pay at " + HydraUtil.GetFormattedNumberStringFromPennies(iBasePay * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash) + " (x" + iNumUniquePaylines + ") = " + HydraUtil.GetFormattedNumberStringFromPennies(i64CreditsWon, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
            return str;
        }
    }
}
