/*
 * Runs a five-reel slot game with a base game, free spins and a wild feature, built on
 * OriginalIPSlotGame2015HD by overriding its init, spin, bonus, update and render hooks. Seven
 * reel sets are built in ID order. Sets 0 and 1 are the base and free main sets, whose reels 0 and
 * 1 are stacked pairs of one-row sub-reels. Sets 2 and 3 are one-reel, one-row sets for the base
 * game, 4 and 5 are their free-spin counterparts, and set 6 is a two-row single reel shown only in
 * free spins. Bonus phases run through delegate arrays indexed by bonus ID, and the update
 * functions time them by polling the queued actions on pSprite_Dummy.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Com.Brilara.WheelGames.Math;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BeatItMegaMoneyburst
{
    /// <summary>
    /// These IL2CPP options turn off the runtime null, array-bound and divide-by-zero checks for
    /// this class, so every index into the fixed-size arrays below must stay within the sizes set
    /// in InitPhantomSprites and InitSymbolLists.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class BeatItMegaMoneyburstSlotGame : OriginalIPSlotGame2015HD
    {
        /// <summary>
        /// Created in InitAssetBundles; nearly every other method reads art, sounds, coordinates or
        /// math data from it, so InitAssetBundles has to run before any of them.
        /// </summary>
        private BeatItMegaMoneyburstAssetMap assetMap_BeatItMegaMoneyburst; //AssetMap 4 BeatItMegaMoneyburst

        private PhantomSprite pSprite_FullReelAnticipation = new PhantomSprite();
        /// <summary>
        /// Indexed [reel][row][variant]. Rows count from 1 and slot 0 is never filled. Variant 1 is
        /// the one InitWildFeature picks for odd-indexed symbols and the Michael transfer, variant
        /// 0 for even-indexed symbols and the gang transfer.
        /// </summary>
        private PhantomSprite[][][] pSprites_WildPayAnims = new PhantomSprite[5][][];
        /// <summary>
        /// One landing comp per main reel. RenderReelSpecificSprite moves it onto the reel's BONUS
        /// symbol while its actions run, and the bonus pay comps copy its position each frame.
        /// </summary>
        private PhantomSprite[] pSprites_BonusLanding = new PhantomSprite[5];
        private PhantomSprite[] pSprites_BonusLandingEFX = new PhantomSprite[5];
        /// <summary>
        /// Two pay comps per reel. Variant 0 is drawn clipped to one symbol in
        /// RenderSymbolOverlayLayer. Variant 1 holds the pay particle layer and is drawn unclipped
        /// in RenderPaylineOverlayLayer.
        /// </summary>
        private PhantomSprite[][] pSprites_BonusPayAnim = new PhantomSprite[5][];
        private PhantomSprite[] pSprite_BonusPayFX = new PhantomSprite[5];
        /// <summary>
        /// Per-cell transfer particles, indexed [reel][row] from row 1. InitWildFeature moves them
        /// from a side reel's centre to the cell that turns wild.
        /// </summary>
        private PhantomSprite[][] pSprites_MJWildActivate = new PhantomSprite[5][];
        private PhantomSprite[][] pSprites_GangWildActivate = new PhantomSprite[5][];

        private PhantomSprite pSprite_BaseAmbient = new PhantomSprite();
        private PhantomSprite pSprite_FSAmbient = new PhantomSprite();

        private PhantomSprite pSprite_BaseReelPlate = new PhantomSprite();
        private PhantomSprite pSprite_FreeReelPlate = new PhantomSprite();
        private PhantomSprite pSprite_ReelFrame = new PhantomSprite();
        private PhantomSprite pSprite_ReelFrame2 = new PhantomSprite();
        private PhantomSprite pSprite_FreeSpinsIntro = new PhantomSprite();
        private PhantomSprite pSprite_FreeSpinsIntroEnd = new PhantomSprite();
        private PhantomSprite pSprite_FallingDirtTransIntro = new PhantomSprite();
        private PhantomSprite pSprite_FallingDirtTransIntroExit = new PhantomSprite();
        private PhantomSprite pSprite_SprayTransIntro = new PhantomSprite();
        private PhantomSprite pSprite_FallingDirtTransOutro = new PhantomSprite();
        private PhantomSprite pSprite_FallingDirtTransOutroExit = new PhantomSprite();
        private PhantomSprite pSprite_SprayTransOutro = new PhantomSprite();
        private PhantomSprite pSprite_FreeSpinsOutro = new PhantomSprite();
        private PhantomSprite pSprite_FreeSpinsOutroEnd = new PhantomSprite();
        private PhantomSprite pSprite_BigMichaelLanding = new PhantomSprite();
        private PhantomSprite pSprite_BigMichaelPay = new PhantomSprite();
        private PhantomSprite pSprite_TallyFont = new PhantomSprite();
        private PhantomSprite pSprite_MJLanding = new PhantomSprite();
        private PhantomSprite pSprite_MJLandingFX = new PhantomSprite();
        private PhantomSprite pSprite_GangLanding = new PhantomSprite();
        private PhantomSprite pSprite_GangLandingFX = new PhantomSprite();
        /// <summary>
        /// Never drawn; used only as a timer. Bonus phases queue dummy actions and sounds on it,
        /// and the update functions poll ActionsComplete to know when to move on. UpdateBonus keeps
        /// it updated every bonus frame.
        /// </summary>
        private PhantomSprite pSprite_Dummy = new PhantomSprite();

        private PhantomSprite pSprite_IntroMovie = new PhantomSprite();
        private PhantomSprite pSprite_FallingDirtIntroMovie = new PhantomSprite();
        private PhantomSprite pSprite_SprayIntroMovie = new PhantomSprite();

        /// <summary>
        /// InitGameIntro loads it with the intro sample's length; when its actions finish,
        /// UpdateGameIntro ends the intro.
        /// </summary>
        private PhantomSprite pSprite_IntroTimer = new PhantomSprite();
        /// <summary>
        /// Holds a 4000 ms timer; when it ends, UpdateGameIntro starts the ambient music even if
        /// the intro is still running.
        /// </summary>
        private PhantomSprite pSprite_IntroSoundTimer = new PhantomSprite();

        /// <summary>
        /// Anchor point (0.5, 0.5) for the full-screen comps and ambient particles created in
        /// InitPhantomSprites.
        /// </summary>
        private PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);
        /// <summary>
        /// Point (2, 2), where UpdateGameIntro parks the intro particles before it releases them.
        /// </summary>
        private PhantomPoint pPoint_OffScreen = new PhantomPoint(2f, 2f);

        /// <summary>
        /// Marks the reels whose bonus symbols took part in a free-spins trigger.
        /// AddPrePayBonusRoundsToQueue sets reels 2 to 4. AnimateBonusSymbolPays and
        /// SetWinningLinesForBonus read the marks, and ResetSpinBasedVariables clears them only
        /// outside free spins.
        /// </summary>
        private bool[] bReelTriggeredBonus = new bool[5] {false, false, false, false, false};

        private delegate void BonusFunction();
        /// <summary>
        /// Indexed by GetCurrentBonusID(). Empty slots are skipped by InitBonus and UpdateBonus, so
        /// bonus 0 (the free spins themselves) runs no game-specific code here.
        /// </summary>
        private BonusFunction[] myBonusInitFunctions = new BonusFunction[5];
        private BonusFunction[] myBonusUpdateFunctions = new BonusFunction[5];

        private string[] strings_BeatItMegaMoneyburstEncouragementText;

        /// <summary>
        /// Set from the mouse-down state on each UpdateGameIntro call; a click both starts the
        /// ambient music early and ends the intro.
        /// </summary>
        private bool bIntroClickedThrough;
        /// <summary>
        /// While true, UpdateSymbolOverlayLayer calls UpdateGameIntro every frame.
        /// InitPostAssetVariables sets it; UpdateGameIntro clears it, and so does the start of any
        /// spin.
        /// </summary>
        private bool bShouldUpdateIntro;
        /// <summary>
        /// True only between InitWildFeature and UpdateWildFeature, so that HandleBonusInput lets a
        /// click skip the wild feature and nothing else.
        /// </summary>
        private bool bWildFeatureBonus;
        /// <summary>
        /// Set by SetupPostSpinVariables when the two-row set 6 will land its big symbol in free
        /// spins. HandleStackedReelLandedEvent then leaves the stops of main reels 0 and 1 alone,
        /// since they are already scheduled.
        /// </summary>
        private bool bIsBigMichaelLanding;
        /// <summary>
        /// Makes UpdateGameIntro start the ambient and storyboard music only once, however many
        /// frames the start condition holds.
        /// </summary>
        private bool bAmbientHasBeenPlayedByIntro;

        /// <summary>
        /// Per [reel][row] choice of wild pay variant: 0, 1, or -1 for none. HandleShowWinningLine
        /// and the free-spin transitions use it to find which comp to play or hide.
        /// </summary>
        private int[][] iWhichWildPayAnimToUse = new int[5][];
        /// <summary>
        /// Copy of iWhichWildPayAnimToUse taken when free spins start, so that UpdateFreeSpinsOutro
        /// can restore the base-game wild effects afterwards.
        /// </summary>
        private int[][] iRememberBaseGameWilds = new int[5][];
        /// <summary>
        /// Counts top sub-reel landings within one spin. HandleStackedReelLandedEvent uses it to
        /// tell the first stacked reel's landing from the second, and ResetSpinBasedVariables
        /// zeroes it.
        /// </summary>
        private int iTrackedReel;

        public BeatItMegaMoneyburstSlotGame()
        {

        }

        /// <summary>
        /// Builds this game's asset map after the base bundles are set up. The Dictionary indexer
        /// throws KeyNotFoundException if the bundle key is not among pLoadedBundles.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            assetMap_BeatItMegaMoneyburst = new BeatItMegaMoneyburstAssetMap(pLoadedBundles["BeatItMegaMoneyburst.unity3d"], stageWidth, stageHeight);
        }
        /// <summary>
        /// Fills the bonus dispatch tables before any bonus can run. IDs 1 to 3 get both an init
        /// and an update function, ID 4 only an init, and ID 0 gets neither.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            myBonusInitFunctions[1] = InitFreeSpinsIntro;
            myBonusInitFunctions[2] = InitFreeSpinsOutro;
            myBonusInitFunctions[3] = InitWildFeature;
            myBonusInitFunctions[4] = InitDelay;

            myBonusUpdateFunctions[1] = UpdateFreeSpinsIntro;
            myBonusUpdateFunctions[2] = UpdateFreeSpinsOutro;
            myBonusUpdateFunctions[3] = UpdateWildFeature;

            // All 60 lines are always bet, because m_iPaylinesBetCount is set equal to
            // m_iNumberOfPaylines. InitPaylineConfigData loads the 60-line shape table that
            // matches this count.
            m_iFeatureBet = 15;
            m_iNumberOfPaylines = 60;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
        }
        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
        }
        /// <summary>
        /// The intro can only start after assets exist. Setting bShouldUpdateIntro afterwards hands
        /// the rest of the intro to UpdateSymbolOverlayLayer.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            InitGameIntro();
            bShouldUpdateIntro = true;
        }
        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            // Replaces the configuration set by the base call with the 60-line table from the
            // shared Hydra asset map; every main set's payline shapes and colours come from this
            // object.
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_60_Lines_MoneyBurst"));
        }

        /// <summary>
        /// Seeds the free-spin cheat with a forced-trigger stop table. ResetSpinBasedVariables
        /// regenerates that table every spin, so each use gets fresh random stops. Three
        /// game-specific cheat buttons are added as well.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
            pCheatWindow.AddCustomCheat("Michael Symbol", CheatMichaelSymbol, true);
            pCheatWindow.AddCustomCheat("Gang Symbol", CheatGangSymbol, true);
            pCheatWindow.AddCustomCheat("Set Free Spins to 1", CheatKillFreeSpins, true);
        }

        /// <summary>
        /// Builds a stop table with one entry per reel set that forces a free-spins trigger. For
        /// set 0, reels 2, 3 and 4 get stops that land a BONUS symbol. That gives the three bonuses
        /// AddPrePayBonusRoundsToQueue needs (count &gt; 2). Every other stop is a random value
        /// from 0 to the reel's iMaxReelStop.
        /// </summary>
        protected int[][][] GenerateRandomFreeSpinStops()
        {
            int[][][] reelstops = new int[7][][];
            for (int i = 0; i < 7; i++)
            {
                // Only the main base set (0) and free set (1) have five reels; sets 2 to 6 each
                // have a single reel.
                if (i == 1 || i == 0)
                    reelstops[i] = new int[5][];
                else
                    reelstops[i] = new int[1][];

                for (int j = 0; j < reelstops[i].Length; j++)
                {
                    // Two stops only for reels 0 and 1 of sets 0 and 1, the stacked reels, one per
                    // sub-reel. For example, i=0, j=1 gets int[2], while i=0, j=3 or i=4, j=0 gets
                    // int[1].
                    if (j >= 2 || (i != 1 && i != 0))
                        reelstops[i][j] = new int[1];
                    else
                        reelstops[i][j] = new int[2];

                    if (i == 0)
                    {
                        if (j < 2)
                        {
                            // Each stacked sub-reel has its own strip, so each stop's range comes
                            // from that sub-reel's own iMaxReelStop.
                            reelstops[i][j][0] = SDRandomSingleton.Instance.IntRange(0, (GetMainReelSet().GetReel(j) as HydraStackedSlotReel).GetSubReel(0).iMaxReelStop);
                            reelstops[i][j][1] = SDRandomSingleton.Instance.IntRange(0, (GetMainReelSet().GetReel(j) as HydraStackedSlotReel).GetSubReel(1).iMaxReelStop);
                        }
                        else
                            reelstops[i][j][0] = GetMainReelSet().GetReel(j).GetRandomReelStopForDesiredLandingSymbol((int)MoneyBurstSymbols.BONUS);
                    }
                    else if (i == 1)
                    {
                        reelstops[i][j][0] = SDRandomSingleton.Instance.IntRange(0, GetMainReelSet().GetReel(j).iMaxReelStop);

                        if (j < 2)
                            reelstops[i][j][1] = SDRandomSingleton.Instance.IntRange(0, GetMainReelSet().GetReel(j).iMaxReelStop);
                    }
                    else
                        reelstops[i][j][0] = SDRandomSingleton.Instance.IntRange(0, GetMainReelSet().GetReel(j).iMaxReelStop);
                }
            }

            return reelstops;
        }

        /// <summary>
        /// Leaves exactly one free spin, so the round ends after the next spin; outside free spins
        /// the button does nothing.
        /// </summary>
        private void CheatKillFreeSpins(ButtonEvent e)
        {
            if (IsDoingFreeSpins)
                SetNumberOfFreeSpins(1);
        }

        /// <summary>
        /// Forces the current Michael side reel (set 2 in the base game, set 4 in free spins) to
        /// land MICHEAEL. It picks a matching stop, moves reel 0 there now and registers the stop
        /// as the set's cheat for the next spin.
        /// </summary>
        private void CheatMichaelSymbol(ButtonEvent e)
        {
            int[][] MichealSymPosition = new int[1][];
            HydraReelSet set = GetReelSet(GetAppropriateMichaelReelSetID());

            MichealSymPosition[0] = new int[1];
            MichealSymPosition[0][0] = set.GetReel(0).GetRandomReelStopForDesiredLandingSymbol((int)MoneyBurstSymbols.MICHEAEL);
            set.GetReel(0).SetReelPosition(MichealSymPosition[0][0]);
            set.CheatAllReels(MichealSymPosition);
            set.SetReelsToCheat();
        }
        /// <summary>
        /// Same as CheatMichaelSymbol for the gang side reel (set 3, or set 5 in free spins) and
        /// the GANGNAM symbol.
        /// </summary>
        private void CheatGangSymbol(ButtonEvent e)
        {
            int[][] GangSymPosition = new int[1][];
            HydraReelSet set = GetReelSet(GetAppropriateGangReelSetID());

            GangSymPosition[0] = new int[1];
            GangSymPosition[0][0] = set.GetReel(0).GetRandomReelStopForDesiredLandingSymbol((int)MoneyBurstSymbols.GANGNAM);
            set.GetReel(0).SetReelPosition(GangSymPosition[0][0]);
            set.CheatAllReels(GangSymPosition);
            set.SetReelsToCheat();
        }

        /// <summary>
        /// Side reel set IDs shift by 2 in free spins: 2 becomes 4 here, and 3 becomes 5 in
        /// GetAppropriateGangReelSetID. These are the same sets CalibrateFreeSpins makes active.
        /// </summary>
        private int GetAppropriateMichaelReelSetID()
        {
            int targetReelSetID = IsDoingFreeSpins ? 2 + 2 : 2;

            return targetReelSetID;
        }
        private int GetAppropriateGangReelSetID()
        {
            int targetReelSetID = IsDoingFreeSpins ? 3 + 2 : 3;

            return targetReelSetID;
        }

        /// <summary>
        /// Configures the celebration manager. It sets win thresholds for levels 2 to 9 with a
        /// music sample per level, the free-spin music, one voice sample set, and the rules array.
        /// The manager is rebuilt from scratch each time this runs.
        /// </summary>
        public override void InitCelebrations()
        {
            // Eighteen values, passed unchanged as the second argument of
            // SetWinAmountsAndCountupDurations at the end of this method; nothing else here reads
            // them.
            float[] rules =
            {
                      500.0f,
                      500.0f,
                     1500.0f,
                     1500.0f,
                     1500.0f,
                     1765.25f,
                     3530.5f,
                     5333.25f,
                     7061.25f,
                     8826.25f,
                    10591.5f,
                    14122.5f,
                    28245.0f,
                    42367.5f,
                    56490.0f,
                    24715.0f,
                    49430.0f,
                    98860.0f
                };

            // Created once here and then reached through casts. ShowAsCash and the graphics mode
            // are fixed when it is built, so later changes to either do not reach this manager.
            pSlotCelebrationManager = new OriginalIPSlotCelebrations2015HD(ShowAsCash, HydraReelSlotGame.CONFIG_GraphicsMode);
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).SetThresholds(GetCelebrationThresholds());
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddAssetMap(assetMap_OIPBase);
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddEffects(HydraReelSlotGame.CONFIG_GraphicsMode);
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddCelebrationWinSamples(assetMap_OIPBase.pSample_CelebrationWins);

            pSlotCelebrationManager.SetSinScaleModifier(750, 1.0f, 1.1f);

            // Each celebration sample pairs loop samples with optional stinger samples and a flag.
            // The first two pass no stinger and false; the last three pass a stinger and true.
            OriginalIPSlotCelebrationsSample smallPaySample = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { assetMap_BeatItMegaMoneyburst.pSample_BIMicroPay }, null, false);
            OriginalIPSlotCelebrationsSample lessThan1xSample = new OriginalIPSlotCelebrationsSample(assetMap_BeatItMegaMoneyburst.pSamples_SmallPays, null, false);
            OriginalIPSlotCelebrationsSample lessThanLargeSample = new OriginalIPSlotCelebrationsSample(assetMap_BeatItMegaMoneyburst.pSamples_CounterLoops, new PhantomSample[] { assetMap_BeatItMegaMoneyburst.pSample_BIStinger }, true);
            OriginalIPSlotCelebrationsSample smallJackPotSample = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { assetMap_BeatItMegaMoneyburst.pSample_BISmallJackLoop }, new PhantomSample[] { assetMap_BeatItMegaMoneyburst.pSample_BISmallJackStinger }, true);
            OriginalIPSlotCelebrationsSample largeJackPotSample = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { assetMap_BeatItMegaMoneyburst.pSample_BILargeJackLoop }, new PhantomSample[] { assetMap_BeatItMegaMoneyburst.pSample_BILargeJackStinger }, true);

            OriginalIPSlotCelebrations2015HD celebrationManager = pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
            celebrationManager.InitFreeSpinSamples(assetMap_BeatItMegaMoneyburst.pSample_BIBonusMusicLoop, assetMap_BeatItMegaMoneyburst.pSample_BIBonusMusicCounterLoop, assetMap_BeatItMegaMoneyburst.pSample_BIBonusMusicCounterStinger);

            // Levels 3 to 5 share the counter-loop sample, 6 and 7 the small-jackpot sample, and 8
            // and 9 the large-jackpot sample. The music therefore changes only at levels 2, 3, 6
            // and 8.
            celebrationManager.AddCelebrationSample(1, smallPaySample);
            celebrationManager.AddCelebrationSample(2, lessThan1xSample);
            celebrationManager.AddCelebrationSample(3, lessThanLargeSample);
            celebrationManager.AddCelebrationSample(4, lessThanLargeSample);
            celebrationManager.AddCelebrationSample(5, lessThanLargeSample);
            celebrationManager.AddCelebrationSample(6, smallJackPotSample);
            celebrationManager.AddCelebrationSample(7, smallJackPotSample);
            celebrationManager.AddCelebrationSample(8, largeJackPotSample);
            celebrationManager.AddCelebrationSample(9, largeJackPotSample);

            // Thresholds rise from 0.1675 at level 2 to 66.67 at level 9. Level 1 is not set here,
            // so it keeps whatever SetThresholds(GetCelebrationThresholds()) gave it.
            celebrationManager.SetThreshold(2, 0.1675f);
            celebrationManager.SetThreshold(3, 0.67f);
            celebrationManager.SetThreshold(4, 3.35f);
            celebrationManager.SetThreshold(5, 6.67f);
            celebrationManager.SetThreshold(6, 10.0f);
            celebrationManager.SetThreshold(7, 23.45f);
            celebrationManager.SetThreshold(8, 33.5f);
            celebrationManager.SetThreshold(9, 66.67f);

            celebrationManager.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[1]);

            celebrationManager.SetWinAmountsAndCountupDurations(null, rules);
            // Win-meter celebrations are switched off for this game after the samples and
            // durations are in place.
            celebrationManager.SetWinMeterCelebrationsActive(false);
        }

        /// <summary>
        /// Paychart content is loaded on demand under the key passed here rather than built up
        /// front.
        /// </summary>
        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("BeatItMegaMoneyBurst");
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();
            m_pPaychartObject.SetPayglassDrawRect(assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.PAYCHART_GLASS));
            // No open sound is attached to the paychart, because HandleOpenPaycharts plays the
            // button click itself.
            m_pPaychartObject.SetPaychartOpenSound(null);
        }

        /// <summary>
        /// Replaces the base math model with this game's model. The loader must be attached before
        /// InitMathVars so the variables are read from this game's data. InitSymbolLists and
        /// AddFreeSpinsBonus cast mathModel to this type, so they depend on this having run.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new BeatItMegaMoneyburstMathModel();
            mathModel.SetMathLoader(assetMap_BeatItMegaMoneyburst.mathLoader_BeatItMegaMoneyburst);
            mathModel.InitMathVars();
        }
        public override void InitPhantomSamples()
        {
            base.InitPhantomSamples();
            // The same sample's length also sets the intro timer in InitGameIntro, and
            // UpdateGameIntro fades it out.
            m_pSampleIntro = assetMap_BeatItMegaMoneyburst.pSample_BIIntro;
        }

        public override PhantomSample GetStoryboardMusicSample()
        {
            return assetMap_BeatItMegaMoneyburst.pSample_BIStoryboard;
        }

        public override PhantomSample GetAmbientStoryboardMusicSample()
        {
            return assetMap_BeatItMegaMoneyburst.pSample_BIStoryboardAmb;
        }

        /// <summary>
        /// Creates every sprite the game draws. It needs the reel sets to exist, because positions
        /// come from GetMainReelSet and GetReelSet(2), (3) and (6). Several comps get particle
        /// sprites dropped into named layers and are set to animate attached layers together, so
        /// starting a comp also runs its particles.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            // One timestamp is used for both ambient particle systems, which start at once and
            // keep running. UpdateReelPlateLayer advances only the one that matches the current
            // mode.
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();

            int i = 0;
            int j = 0;

            pSprite_BaseReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_BGBkgCuts_Data, pPoint_WorldMid, 1.0f);
            pSprite_FreeReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_FGBkgCuts_Data, pPoint_WorldMid, 1.0f);
            pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_BeatItMegaMoneyburst_BGReelFrame_Data, pPoint_WorldMid, 1.0f);
            pSprite_ReelFrame2 = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_BeatItMegaMoneyburst_BGReelFrame2_Data, pPoint_WorldMid, 1.0f);
            // The anticipation effect sits on the centre of main reel 4, the only reel
            // HandleReelLandedEvent starts anticipation on.
            pSprite_FullReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_BeatItMegaMoneyburstAnticipationEffect, GetMainReelSet().GetClipRectForReel(4).Center(), 1.0f, true, true);
            pSprite_BaseAmbient = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_BGAmbientAnim, pPoint_WorldMid, 1.0f, true, true);
            pSprite_BaseAmbient.QueueStartAnimation(fTimeMS);
            pSprite_FSAmbient = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_FGAmbientAnim, pPoint_WorldMid, 1.0f, true, true);
            pSprite_FSAmbient.QueueStartAnimation(fTimeMS);
            // Landing comps start at fade 0 on the row-1 symbol of set 2 or set 3.
            // HandleReelLandedEvent fades them in and out around their animation.
            pSprite_MJLanding = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_MJLand, GetReelSet(2).GetSymbolMidPosition(0, 1), 0);
            pSprite_MJLandingFX = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_MJSymLanding, new PhantomPoint(0.0f, 0.0f), 1.0f, true, true);
            pSprite_MJLanding.GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.MJLDG_MGSYMBOL_LANDING, pSprite_MJLandingFX);
            pSprite_MJLanding.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            pSprite_GangLanding = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_GangLand, GetReelSet(3).GetSymbolMidPosition(0, 1), 0);
            pSprite_GangLandingFX = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_GangSymLanding, new PhantomPoint(0.0f, 0.0f), 1.0f, true, true);
            pSprite_GangLanding.GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.GANG_LDG_GANGSYMBOL_LANDING, pSprite_GangLandingFX);
            pSprite_GangLanding.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // Transition comps start invisible (fade 0). The free-spin intro and outro functions
            // show them, and RenderCelebrations draws them above the game.
            pSprite_FreeSpinsIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_TransistionsIntro, pPoint_WorldMid, 0.0f);
            pSprite_FallingDirtTransIntro = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_TransIntro_FallingDirt, new PhantomPoint(0.0f, 0.0f), 1.0f, true, true);
            pSprite_SprayTransIntro = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_TransIntro_Spray, new PhantomPoint(0.0f, 0.0f), 1.0f, false, true);
            pSprite_FreeSpinsIntro.GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.TRANSITIONINTO_FALLINGDIRT, pSprite_FallingDirtTransIntro);
            pSprite_FreeSpinsIntro.GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.TRANSITIONINTO_SPRAYPARTICLES, pSprite_SprayTransIntro);
            pSprite_FreeSpinsIntro.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            pSprite_FreeSpinsIntroEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_TransistionsIntroEnd, pPoint_WorldMid, 0.0f);
            pSprite_FallingDirtTransIntroExit = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_TransIntro_FallingDirt_Exit, new PhantomPoint(0.0f, 0.0f), 1.0f, true, true);
            pSprite_FreeSpinsIntroEnd.GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.FRONT_GRUNGE_EXIT, pSprite_FallingDirtTransIntroExit);
            pSprite_FreeSpinsIntroEnd.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // These layer switches change the shared comp data in the asset map, not a clone, so
            // they affect the intro sprites built from it. The same three settings are applied to
            // the intro-end comp below.
            assetMap_BeatItMegaMoneyburst.ae_TransistionsIntro.SetLayerDisabled((int)BeatItMegaMoneyBurstAEIDs.INTRO_NULL_MASK, true);
            assetMap_BeatItMegaMoneyburst.ae_TransistionsIntro.SetLayerDisabled((int)BeatItMegaMoneyBurstAEIDs.INTRO_BULLET_MASK, false);
            assetMap_BeatItMegaMoneyburst.ae_TransistionsIntro.SetLayerDisabled((int)BeatItMegaMoneyBurstAEIDs.INTRO_WILD_MASK_BULLET, true);

            assetMap_BeatItMegaMoneyburst.ae_TransistionsIntroEnd.SetLayerDisabled((int)BeatItMegaMoneyBurstAEIDs.INTRO_NULL_MASK, true);
            assetMap_BeatItMegaMoneyburst.ae_TransistionsIntroEnd.SetLayerDisabled((int)BeatItMegaMoneyBurstAEIDs.INTRO_BULLET_MASK, false);
            assetMap_BeatItMegaMoneyburst.ae_TransistionsIntroEnd.SetLayerDisabled((int)BeatItMegaMoneyBurstAEIDs.INTRO_WILD_MASK_BULLET, true);

            pSprite_FreeSpinsOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_TransistionsOutro, pPoint_WorldMid, 0.0f);
            pSprite_FallingDirtTransOutro = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_TransOutro_FallingDirt, new PhantomPoint(0.0f, 0.0f), 1.0f, true, true);
            pSprite_SprayTransOutro = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_TransOutro_Spray, new PhantomPoint(0.0f, 0.0f), 1.0f, false, true);
            pSprite_FreeSpinsOutro.GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.TRANSITIONOUT_FALLINGDIRT, pSprite_FallingDirtTransOutro);
            pSprite_FreeSpinsOutro.GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.TRANSITIONOUT_SPRAYPARTICLES, pSprite_SprayTransOutro);
            pSprite_FreeSpinsOutro.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            pSprite_FreeSpinsOutroEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_TransistionsOutroEnd, pPoint_WorldMid, 0.0f);
            pSprite_FallingDirtTransOutroExit = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_TransOutro_FallingDirt_Exit, new PhantomPoint(0.0f, 0.0f), 1.0f, true, true);
            pSprite_FreeSpinsIntroEnd.GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.FRONT_GRUNGE_EXIT, pSprite_FallingDirtTransOutroExit);
            pSprite_FreeSpinsIntroEnd.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // Both big-symbol effects are centred on set 6's clip rect. HandleReelLandedEvent
            // starts the particles, and HandleShowWinningLine plays the comp.
            pSprite_BigMichaelLanding = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_2x2SymLanding, GetReelSet(6).GetClipRect().Center(), 1.0f, true, true);
            pSprite_BigMichaelPay = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_2x2SymAnim, GetReelSet(6).GetClipRect().Center(), 0.0f);
            // One tally font sprite, sized to the draw width of the outro comp's TALLY_TEXT_FONT
            // layer, is placed in both outro comps. The single SetText in InitFreeSpinsOutro
            // therefore shows the same total in both.
            pSprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap_BeatItMegaMoneyburst.pFont_TallyFont, new PhantomPoint(0.0f, 0.0f), 1.0f, "", assetMap_BeatItMegaMoneyburst.ae_TransistionsOutro.GetLayer((int)BeatItMegaMoneyBurstAEIDs.TALLY_TEXT_FONT).GetDrawWidth());
            assetMap_BeatItMegaMoneyburst.ae_TransistionsOutro.ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.TALLY_TEXT_FONT, pSprite_TallyFont);
            assetMap_BeatItMegaMoneyburst.ae_TransistionsOutroEnd.ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.TALLY_TEXT_FONT, pSprite_TallyFont);

            // Intro movie with two particle layers. UpdateGameIntro releases all three sprites and
            // nulls them when the intro ends.
            pSprite_IntroMovie = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_IntroMovie, pPoint_WorldMid, 1.0f);
            pSprite_FallingDirtIntroMovie = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_IM_FallingDirt, new PhantomPoint(0.0f, 0.0f), 1.0f, true, true);
            pSprite_SprayIntroMovie = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_IM_Spray, new PhantomPoint(0.0f, 0.0f), 1.0f, false, true);
            pSprite_IntroMovie.GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.INTROMOVIE_SPRAY, pSprite_FallingDirtIntroMovie);
            pSprite_IntroMovie.GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.INTROMOVIE_FALLINGDIRT, pSprite_SprayIntroMovie);
            pSprite_IntroMovie.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // Per-reel sprites are built from clones, so each reel animates on its own. The loops
            // below assume the main set has at least five reels.
            for (i = 0; i < 5; i++)
            {
                pSprites_BonusLanding[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.ae_BonusSymLandingAnim.Clone(), new PhantomPoint(), 0.0f);
                pSprites_BonusLandingEFX[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_BG_SymBonus_Land.Clone(), new PhantomPoint(), 1.0f, true, true);

                pSprites_BonusPayAnim[i] = new PhantomSprite[2];
                pSprites_BonusPayAnim[i][0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.aes_BonusSymPayAnim[0].Clone(), new PhantomPoint(), 0.0f);
                pSprites_BonusPayAnim[i][1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.aes_BonusSymPayAnim[1].Clone(), new PhantomPoint(), 0.0f);
                pSprite_BonusPayFX[i] = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_BonusPay.Clone(), new PhantomPoint(), 1.0f, true, true);
                // Only pay variant 1 carries the pay particle effect, so that effect appears where
                // variant 1 is drawn, in RenderPaylineOverlayLayer.
                pSprites_BonusPayAnim[i][1].GetAEComp().ReplaceLayerWithPhantomSprite((int)BeatItMegaMoneyBurstAEIDs.PAYING_2X2_BONUS_SYMBOL_FX, pSprite_BonusPayFX[i]);
                pSprites_BonusPayAnim[i][1].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

                // Per-row arrays are sized visible rows + 1 so rows can be indexed from 1, as the
                // reel set numbers them; slot 0 stays null. The wild feature's row limits {2, 2,
                // 4, 4, 4} expect lengths 3, 3, 5, 5 and 5.
                pSprites_MJWildActivate[i] = new PhantomSprite[GetMainReelSet().GetReel(i).GetNumberOfVisibleRows() + 1];
                pSprites_GangWildActivate[i] = new PhantomSprite[GetMainReelSet().GetReel(i).GetNumberOfVisibleRows() + 1];
                pSprites_WildPayAnims[i] = new PhantomSprite[GetMainReelSet().GetReel(i).GetNumberOfVisibleRows() + 1][];
                iWhichWildPayAnimToUse[i] = new int[GetMainReelSet().GetReel(i).GetNumberOfVisibleRows() + 1];
                iRememberBaseGameWilds[i] = new int[GetMainReelSet().GetReel(i).GetNumberOfVisibleRows() + 1];

                for (j = 1; j < pSprites_MJWildActivate[i].Length; j++)
                {
                    pSprites_MJWildActivate[i][j] = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_MJTransferAnim.Clone(), GetMainReelSet().GetSymbolMidPosition(i, j), 1.0f, false, true);
                    pSprites_GangWildActivate[i][j] = PhantomSpriteFactory.CreateParticleSprite(assetMap_BeatItMegaMoneyburst.pPart_GangTransferAnim.Clone(), GetMainReelSet().GetSymbolMidPosition(i, j), 1.0f, false, true);
                    pSprites_WildPayAnims[i][j] = new PhantomSprite[2];
                    pSprites_WildPayAnims[i][j][1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.aes_WildSymAnim[1].Clone(), GetMainReelSet().GetSymbolMidPosition(i, j), 0.0f);
                    pSprites_WildPayAnims[i][j][0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_BeatItMegaMoneyburst.aes_WildSymAnim[0].Clone(), GetMainReelSet().GetSymbolMidPosition(i, j), 0.0f);
                    // -1 marks a cell with no wild animation. InitWildFeature sets 0 or 1, and
                    // ResetSpinBasedVariables resets each cell every spin.
                    iWhichWildPayAnimToUse[i][j] = -1;
                }
            }
        }

        /// <summary>
        /// Fills the first five entries of pSprites_ToUse with clones of one particle system, each
        /// centred on one main reel's clip rect. The array must have at least five slots.
        /// </summary>
        private void InitializeArrayOfReelBasedParticles(PhantomSprite[] pSprites_ToUse, PhantomParticleSystem pPart_ToUse)
        {
            for (int i = 0; i < 5; i++)
            {
                pSprites_ToUse[i] = new PhantomSprite();
                pSprites_ToUse[i].CreateFromParticleSystem(pPart_ToUse.Clone());
                pSprites_ToUse[i].SetMidPosition(GetMainReelSet().GetClipRectForReel(i).Center());
            }
        }

        /// <summary>
        /// Builds four symbol tables from three tile sets: Main for base and free, Special for sets
        /// 2 to 5, and BigMichael for set 6. It then hands each table to InitReelSet with that
        /// set's reel strips from the math model. Every symbol gets its own pay and the WILD pay as
        /// its wild-only pay.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            //create the symbols and reels for the base game and free game. Set all appropriate qualities for this game.

            PhantomRect r = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.SYMBOLS_MAIN);
            // One symbol size, from the SYMBOLS_MAIN rect, is used for all four tables.
            float fSymWidth = r.w;
            float fSymHeight = r.h;
            HydraSymbol pSym;
            int i;
            int j;
            BeatItMegaMoneyburstMathModel pRealMathModel = mathModel as BeatItMegaMoneyburstMathModel;

            // Arrays hold 19 entries, and the loops fill indexes below
            // NUMBER_OF_MONEYBURST_SYMBOLS, so that count must not exceed 19.
            HydraSymbol[] baseReelSymbols = new HydraSymbol[19];
            HydraSymbol[] freeReelSymbols = new HydraSymbol[19];
            HydraSymbol[] mjSymbols = new HydraSymbol[19];
            HydraSymbol[] bigMichaelSym = new HydraSymbol[19];

            for (i = 0; i < (int)MoneyBurstSymbols.NUMBER_OF_MONEYBURST_SYMBOLS; i++)
            {
                pSym = new HydraSymbol(i, assetMap_BeatItMegaMoneyburst.pAnimTilemaps_Main[i], fSymWidth, fSymHeight);
                pSym.SetSymbolPay(pRealMathModel.GetHydraSymbolPays(i));
                pSym.SetWildOnlySymbolPay(pRealMathModel.GetHydraSymbolPays((int)MoneyBurstSymbols.WILD));
                baseReelSymbols[i] = pSym;
            }

            // BONUS is a bonus symbol with wild behaviour off. Its render behaviour is set before
            // and after the tall-piece setup, with the same values both times.
            baseReelSymbols[(int)MoneyBurstSymbols.BONUS].SetRenderBehavior(true, true);
            // Symbols 15 and 16 each register both 15 and 16 as tall pieces. The same pairing is
            // repeated for all four tables.
            for (i = 15; i <= 16; i++)
            {
                for (j = 15; j <= 16; j++)
                {
                    baseReelSymbols[i].AddTallSymbolPiece(j);
                }
            }
            baseReelSymbols[(int)MoneyBurstSymbols.WILD].SetWildBehavior(true, true);
            baseReelSymbols[(int)MoneyBurstSymbols.BONUS].SetIsBonusSymbol(true);
            baseReelSymbols[(int)MoneyBurstSymbols.BONUS].SetWildBehavior(false, false);
            baseReelSymbols[(int)MoneyBurstSymbols.BONUS].SetRenderBehavior(true, true);

            for (i = 0; i < (int)MoneyBurstSymbols.NUMBER_OF_MONEYBURST_SYMBOLS; i++)
            {
                pSym = new HydraSymbol(i, assetMap_BeatItMegaMoneyburst.pAnimTilemaps_Main[i], fSymWidth, fSymHeight);
                pSym.SetSymbolPay(pRealMathModel.GetHydraSymbolPays(i));
                pSym.SetWildOnlySymbolPay(pRealMathModel.GetHydraSymbolPays((int)MoneyBurstSymbols.WILD));
                freeReelSymbols[i] = pSym;
            }

            freeReelSymbols[(int)MoneyBurstSymbols.BONUS].SetRenderBehavior(true, true);
            for (i = 15; i <= 16; i++)
            {
                for (j = 15; j <= 16; j++)
                {
                    freeReelSymbols[i].AddTallSymbolPiece(j);
                }
            }
            freeReelSymbols[(int)MoneyBurstSymbols.WILD].SetWildBehavior(true, true);
            freeReelSymbols[(int)MoneyBurstSymbols.BONUS].SetIsBonusSymbol(true);
            freeReelSymbols[(int)MoneyBurstSymbols.BONUS].SetWildBehavior(false, false);
            freeReelSymbols[(int)MoneyBurstSymbols.BONUS].SetRenderBehavior(true, true);

            for (i = 0; i < (int)MoneyBurstSymbols.NUMBER_OF_MONEYBURST_SYMBOLS; i++)
            {
                pSym = new HydraSymbol(i, assetMap_BeatItMegaMoneyburst.pAnimTilemaps_Special[i], fSymWidth, fSymHeight);
                pSym.SetSymbolPay(pRealMathModel.GetHydraSymbolPays(i));
                pSym.SetWildOnlySymbolPay(pRealMathModel.GetHydraSymbolPays((int)MoneyBurstSymbols.WILD));
                mjSymbols[i] = pSym;
            }

            mjSymbols[(int)MoneyBurstSymbols.BONUS].SetRenderBehavior(true, true);
            for (i = 15; i <= 16; i++)
            {
                for (j = 15; j <= 16; j++)
                {
                    mjSymbols[i].AddTallSymbolPiece(j);
                }
            }
            mjSymbols[(int)MoneyBurstSymbols.WILD].SetWildBehavior(true, true);
            mjSymbols[(int)MoneyBurstSymbols.BONUS].SetIsBonusSymbol(true);
            mjSymbols[(int)MoneyBurstSymbols.BONUS].SetWildBehavior(false, false);
            mjSymbols[(int)MoneyBurstSymbols.BONUS].SetRenderBehavior(true, true);


            for (i = 0; i < (int)MoneyBurstSymbols.NUMBER_OF_MONEYBURST_SYMBOLS; i++)
            {
                pSym = new HydraSymbol(i, assetMap_BeatItMegaMoneyburst.pAnimTilemaps_BigMichael[i], fSymWidth, fSymHeight);
                pSym.SetSymbolPay(pRealMathModel.GetHydraSymbolPays(i));
                pSym.SetWildOnlySymbolPay(pRealMathModel.GetHydraSymbolPays((int)MoneyBurstSymbols.WILD));
                bigMichaelSym[i] = pSym;
            }

            bigMichaelSym[(int)MoneyBurstSymbols.BONUS].SetRenderBehavior(true, true);
            for (i = 15; i <= 16; i++)
            {
                for (j = 15; j <= 16; j++)
                {
                    bigMichaelSym[i].AddTallSymbolPiece(j);
                }
            }
            bigMichaelSym[(int)MoneyBurstSymbols.WILD].SetWildBehavior(true, true);
            // Only the set 6 table gives MICHEAEL_2G and GRASS2 the render behaviour that BONUS
            // gets.
            bigMichaelSym[(int)MoneyBurstSymbols.MICHEAEL_2G].SetRenderBehavior(true, true);
            bigMichaelSym[(int)MoneyBurstSymbols.GRASS2].SetRenderBehavior(true, true);
            bigMichaelSym[(int)MoneyBurstSymbols.BONUS].SetIsBonusSymbol(true);
            bigMichaelSym[(int)MoneyBurstSymbols.BONUS].SetWildBehavior(false, false);
            bigMichaelSym[(int)MoneyBurstSymbols.BONUS].SetRenderBehavior(true, true);

            // Sets must be created in ID order 0 to 6. InitReelSet appends to pListReelSets, and
            // GetMainReelSet and GetFreeReelSet read positions 0 and 1. Only the two main sets are
            // given payline shapes and colours; the side sets get empty arrays.
            InitReelSet(0, m_iBetPerLine, baseReelSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pRealMathModel.GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, freeReelSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pRealMathModel.GetReelProbsForSet(1));
            // Sets 2 to 5 share the same mjSymbols table, so they hold the same HydraSymbol
            // objects.
            InitReelSet(2, m_iBetPerLine, mjSymbols, new int[0][], new PhantomColor[0], pRealMathModel.GetReelProbsForSet(2));
            InitReelSet(3, m_iBetPerLine, mjSymbols, new int[0][], new PhantomColor[0], pRealMathModel.GetReelProbsForSet(3));
            InitReelSet(4, m_iBetPerLine, mjSymbols, new int[0][], new PhantomColor[0], pRealMathModel.GetReelProbsForSet(4));
            InitReelSet(5, m_iBetPerLine, mjSymbols, new int[0][], new PhantomColor[0], pRealMathModel.GetReelProbsForSet(5));
            InitReelSet(6, m_iBetPerLine, bigMichaelSym, new int[0][], new PhantomColor[0], pRealMathModel.GetReelProbsForSet(6));
        }

        /// <summary>
        /// Builds one reel set from its ID and appends it to pListReelSets. IDs 0 and 1 get five
        /// reels of four rows, with reels 0 and 1 stacked. ID 6 gets one two-row reel. Every other
        /// ID gets one one-row reel. All sets share the same landing, multiplier and resort
        /// handlers.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            int i;
            int size = 5;
            int numberOfRows = 4;
            HydraReelSet set;

            if (reelSetID == 0 || reelSetID == 1)
                set = new HydraStackedReelsReelSet(true);
            else if (reelSetID == 6)
            {
                set = new HydraReelSet(true);
                size = 1;
                numberOfRows = 2;
            }
            else
            {
                set = new HydraReelSet(true);
                size = 1;
                numberOfRows = 1;
            }
            set.SetNumberOfReels(size);
            //add event handling stuff
            set.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            set.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            set.SetReelSetID(reelSetID);

            //attach assets to reels
            set.AttachPaylineShapes(paylines);
            set.AttachPaylineColors(paylineColors);
            set.AttachResortWinningLinesDelegate(ResortWinningLines);
            set.SetBetPerLine(betPerLine);
            set.SetPaylinesBetCount(m_iPaylinesBetCount);

            //add reels to the set at the default (overall reel set) 
            //clip rect specified in the asset map.

            for (i = 0; i < size; i++)
            {
                // Sets 2 to 6 hold plain reels only.
                if (reelSetID != 0 && reelSetID != 1)
                {
                    HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], numberOfRows, GetClipRectForReelOnSet(reelSetID, i), true);
                    // Set 6 gets no stop sound. Instead it gets a secondary clip rect three
                    // reel-widths wide around the same centre. For example, a 200-wide reel
                    // centred at x=640 gets a 600-wide rect from x=340 to x=940.
                    if (reelSetID != 6)
                        reel.SetReelStopSound(assetMap_BeatItMegaMoneyburst.pSample_BIReelstop);
                    else
                        reel.SetSecondaryClipRect(reel.GetClipRect().CreateRectFromCenterCoord(reel.GetClipRect().Center().x, reel.GetClipRect().Center().y, reel.GetClipRect().w * 3, reel.GetClipRect().h));

                    set.Add(reel);
                }
                else
                {
                    // In the main sets, reels 0 and 1 are stacked pairs of one-row sub-reels;
                    // reels 2 to 4 are plain four-row reels with a stop sound.
                    if (i < 2)
                    {
                        HydraStackedSlotReel reel = GetStackedReel(reelSetID, i, symbols, reelProbs);
                        set.Add(reel);
                        (set as HydraStackedReelsReelSet).SetReelIsStacked(i);
                    }
                    else
                    {
                        HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], numberOfRows, GetClipRectForReelOnSet(reelSetID, i), true);
                        reel.SetReelStopSound(assetMap_BeatItMegaMoneyburst.pSample_BIReelstop);
                        set.Add(reel);
                    }
                }
            }

            // Each set gets its own payline renderer, 8 units thick.
            HydraPaylineRendererHD pRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            pRenderer.SetPaylineThickness(8.0f);
            set.AttachPaylineRenderer(pRenderer);

            // The start-up state matches CalibrateNormalSpins: the base main set and both base
            // side sets are active and visible, and the free-spin sets are hidden. Only the two
            // main sets broadcast line info.
            if (reelSetID == 0)
            {
                set.SetIsActive(true);
                set.SetIsVisible(true);
                set.SetDoBroadcastLineInfo(true);
            }
            else if (reelSetID == 1)
            {
                set.SetIsActive(false);
                set.SetIsVisible(false);
                set.SetDoBroadcastLineInfo(true);
            }
            else if (reelSetID == 2 || reelSetID == 3)
            {
                set.SetIsActive(true);
                set.SetIsVisible(true);
                set.SetDoBroadcastLineInfo(false);
            }
            else if (reelSetID == 4 || reelSetID == 5 || reelSetID == 6)
            {
                set.SetIsActive(false);
                set.SetIsVisible(false);
                set.SetDoBroadcastLineInfo(false);
            }

            // Init runs after all reels and settings are attached, and the set is appended only
            // after that, so its list position equals its ID.
            set.Init();
            pListReelSets.Add(set);
        }

        /// <summary>
        /// Builds a two-high stacked reel from two one-row sub-reels. Each has its own clip rect
        /// and stop sound, and both use the same strip probabilities reelProbs[iReelID]. Sub-reel
        /// landings go to HandleStackedReelLandedEvent, which drives the stop order after them.
        /// </summary>
        protected HydraStackedSlotReel GetStackedReel(int iSetID, int iReelID, HydraSymbol[] symbols, int[][] reelProbs)
        {
            PhantomRect topRect = GetClipRectForReelOnSet(iSetID, iReelID, 0);
            PhantomRect botRect = GetClipRectForReelOnSet(iSetID, iReelID, 1);

            HydraSlotReel topSubReel = new HydraSlotReel(0, symbols, reelProbs[iReelID], 1, topRect, true);
            topSubReel.SetReelStopSound(assetMap_BeatItMegaMoneyburst.pSample_BIReelstop);
            HydraSlotReel botSubReel = new HydraSlotReel(1, symbols, reelProbs[iReelID], 1, botRect, true);
            botSubReel.SetReelStopSound(assetMap_BeatItMegaMoneyburst.pSample_BIReelstop);

            topSubReel.AttachHandleReelLandedEventDelegate(HandleStackedReelLandedEvent);
            botSubReel.AttachHandleReelLandedEventDelegate(HandleStackedReelLandedEvent);

            float fX = topRect.x;
            float fY = topRect.y;
            float fW = topRect.w;
            // The outer rect runs from the top rect's y to botRect.y + topRect.h. For example, top
            // y=100, h=150 and bottom y=260 give 260 - 100 + 150 = 310, spanning 100 to 410.
            float fH = botRect.y - topRect.y + topRect.h;
            PhantomRect stackedRect = new PhantomRect(fX, fY, fW, fH);

            HydraStackedSlotReel stackedReel = new HydraStackedSlotReel(iReelID, symbols, reelProbs[iReelID], 2, stackedRect);
            stackedReel.SetNumberOfStackedReels(2);
            stackedReel.AttachSlotReel(0, topSubReel);
            stackedReel.AttachSlotReel(1, botSubReel);
            // The mapping is set only after both sub-reels are attached.
            stackedReel.SetMappingForAttachedReels();
            return stackedReel;
        }

        /// <summary>
        /// Width of the top sub-reel clip of base reel 0 (iStack defaults to 0).
        /// </summary>
        private float GetWidthOfReel()
        {
            return GetClipRectForReelOnSet(0, 0).w;
        }

        /// <summary>
        /// Returns true for reels 0 to 3 of sets 0 and 1 and false for every other set, reel or
        /// unknown input.
        /// </summary>
        private bool GetStackedOrNot(int iSet, int iReel)
        {
            bool bStacked = false;

            switch (iSet)
            {
                case 0:
                case 1:
                    switch (iReel)
                    {
                        case 0:
                            bStacked = true;
                            break;
                        case 1:
                            bStacked = true;
                            break;
                        case 2:
                            bStacked = true;
                            break;
                        case 3:
                            bStacked = true;
                            break;
                        case 4:
                            bStacked = false;
                            break;
                        case 5:
                            bStacked = false;
                            break;
                        case 6:
                            bStacked = false;
                            break;
                        default:
                            break;
                    }
                    break;
                case 2:
                case 4:
                    if (iReel == 0)
                        bStacked = false;

                    break;
                case 3:
                case 5:
                    if (iReel == 0)
                        bStacked = false;

                    break;
                case 6:
                    if (iReel == 0)
                        bStacked = false;

                    break;
            }

            return bStacked;
        }

        /// <summary>
        /// Looks up a reel's clip rect in the game's coordinate sheet. For reels 0 and 1 of sets 0
        /// and 1, iStack picks the top (0) or bottom (1) sub-reel rect; other reels ignore it. Sets
        /// 2 and 4 share one rect, as do sets 3 and 5.
        /// </summary>
        private PhantomRect GetClipRectForReelOnSet(int iSet, int iReel, int iStack = 0)
        {

            // Placeholder returned for any set, reel or stack index not matched below.
            PhantomRect cr = new PhantomRect(0, 0, 1, 1);

            switch (iSet)
            {
                case 0:
                case 1:
                    switch (iReel)
                    {
                        case 0:
                            switch (iStack)
                            {
                                case 0:
                                    cr = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.REEL_1_CLIP_TOP);
                                    break;
                                case 1:
                                    cr = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.REEL_1_CLIP_BOTTOM);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case 1:
                            switch (iStack)
                            {
                                case 0:
                                    cr = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.REEL_2_CLIP_TOP);
                                    break;
                                case 1:
                                    cr = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.REEL_2_CLIP_BOTTOM);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case 2:
                            cr = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.REEL_3_CLIP);
                            break;
                        case 3:
                            cr = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.REEL_4_CLIP);
                            break;
                        case 4:
                            cr = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.REEL_5_CLIP);
                            break;
                        default:
                            break;
                    }
                    break;
                case 2:
                case 4:
                    if (iReel == 0)
                        cr = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.MJ_REEL_CLIP);

                    break;
                case 3:
                case 5:
                    if (iReel == 0)
                        cr = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.GANG_REEL_CLIP);

                    break;
                case 6:
                    if (iReel == 0)
                        cr = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.BIG_MICHAEL_REEL_CLIP);

                    break;
                default:
                    break;
            }

            return cr;
        }

        /// <summary>
        /// Switches to the free-spin layout. Sets 0, 2 and 3 are hidden and deactivated; sets 1, 4,
        /// 5 and 6 are shown, activated and given random positions. The free main set's old winning
        /// lines and payline cycle are cleared so none carry into the round.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();

            GetMainReelSet().SetIsActive(false);
            GetMainReelSet().SetIsVisible(false);
            GetReelSet(3).SetIsActive(false);
            GetReelSet(3).SetIsVisible(false);
            GetReelSet(2).SetIsActive(false);
            GetReelSet(2).SetIsVisible(false);

            GetFreeReelSet().SetIsActive(true);
            GetFreeReelSet().SetIsVisible(true);
            GetFreeReelSet().RandomizeReels();
            GetFreeReelSet().ClearWinningLines();
            GetFreeReelSet().EndPaylineCycle();

            GetReelSet(5).SetIsActive(true);
            GetReelSet(5).SetIsVisible(true);
            GetReelSet(5).RandomizeReels();
            GetReelSet(4).SetIsActive(true);
            GetReelSet(4).SetIsVisible(true);
            GetReelSet(4).RandomizeReels();
            GetReelSet(6).SetIsActive(true);
            GetReelSet(6).SetIsVisible(true);
            GetReelSet(6).RandomizeReels();
        }

        /// <summary>
        /// Reverses CalibrateFreeSpins. Sets 4, 5 and 6 are hidden without being randomized, and
        /// set 1's winning lines and payline cycle are cleared.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            GetMainReelSet().SetIsActive(true);
            GetMainReelSet().SetIsVisible(true);
            GetReelSet(3).SetIsActive(true);
            GetReelSet(3).SetIsVisible(true);
            GetReelSet(2).SetIsActive(true);
            GetReelSet(2).SetIsVisible(true);

            GetFreeReelSet().SetIsActive(false);
            GetFreeReelSet().SetIsVisible(false);
            GetFreeReelSet().ClearWinningLines();
            GetFreeReelSet().EndPaylineCycle();

            GetReelSet(5).SetIsActive(false);
            GetReelSet(5).SetIsVisible(false);
            GetReelSet(4).SetIsActive(false);
            GetReelSet(4).SetIsVisible(false);
            GetReelSet(6).SetIsActive(false);
            GetReelSet(6).SetIsVisible(false);
        }

        /// <summary>
        /// Leaving free spins waits on no base-class transition or fade. The outro bonus (ID 2)
        /// plays its own comps and music instead.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0;
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0;
        }

        /// <summary>
        /// Gives SetGameEncouragementText five fixed lines, kept in a field.
        /// </summary>
        public override void InitEncouragementText()
        {
            strings_BeatItMegaMoneyburstEncouragementText = new string[]
                {
                    "So beat it, just beat it",
                    "Don't be a macho man",
                    "You wanna be tough",
                    "Beat it beat it beat it beat it!",
                    "No one wants to be defeated"
                };

            SetGameEncouragementText(strings_BeatItMegaMoneyburstEncouragementText);
        }

        /// <summary>
        /// Spins every active set and then fires each reel's landing and bounce-finished handlers
        /// at once instead of waiting for the reel animations. Sets are walked in list order. As a
        /// result, the main set's landings and the stop chain in HandleStackedReelLandedEvent run
        /// before the side sets land.
        /// </summary>
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            if (bBroadcastSpinStarted)
            {
                // The spin is reported as free when free spins are running or when PaidForSpin()
                // is false.
                SlotEventDispatcher.Broadcast(
                    new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true),
                    (IsDoingFreeSpins || !PaidForSpin()), GetTotalFeatureBet(), m_iLinesPerBet));
            }

            SpinActiveReels();

            int i;
            int j;
            HydraStackedSlotReel pLocalStackReel;

            for (i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    for (j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
                    {
                        // Each sub-reel of a stacked reel reports its sub index k (0 then 1),
                        // which is what HandleStackedReelLandedEvent expects; a plain reel reports
                        // its reel index.
                        if ((pLocalStackReel = pListReelSets[i].GetReel(j) as HydraStackedSlotReel) != null)
                        {
                            for (int k = 0; k < pLocalStackReel.GetNumberOfStackedReels(); k++)
                            {
                                pLocalStackReel.GetSubReel(k).InstaSpinHandleReelLandedEvent(k);
                            }
                        }
                        else
                            pListReelSets[i].GetReel(j).InstaSpinHandleReelLandedEvent(j);

                        pListReelSets[i].HandleReelLandedEvent(j);
                        pListReelSets[i].OnBounceFinished(j);
                    }
                }
            }
        }

        /// <summary>
        /// Clears per-spin state before a spin. It resets the stacked-landing count, the bonus
        /// landing count, intro polling and the big-landing flag, regenerates the cheat stops and
        /// clears all pay effects.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            int i = 0;
            int j = 0;

            // HandleStackedReelLandedEvent tells the first stacked landing from the second by this
            // count, so it must start each spin at 0.
            iTrackedReel = 0;

            // A spin stops intro polling even if the intro has not finished.
            bShouldUpdateIntro = false;
            bIsBigMichaelLanding = false;

            // HandleReelLandedEvent compares this count with reelID - 2, so it must start each
            // spin at 0.
            m_nBonusTriggerSoundsPlayed = 0;

            pCheatWindow.ActivateFreeSpinCheat(GenerateRandomFreeSpinStops());
            ResetAllPayAnimations();

            // With insta spins on, the per-cell sprite reset and the clearing of
            // bReelTriggeredBonus below are skipped.
            if (!bInstaSpinsEnabled)
            {
                pSprite_BigMichaelLanding.QueueKillParticles(fTimeMS);
                for (i = 0; i < 5; i++)
                {
                    for (j = 1; j < GetMainReelSet().GetReel(i).GetNumberOfVisibleRows() + 1; j++)
                    {
                        // In free spins every cell starts on variant 1; in the base game it starts
                        // at -1 until InitWildFeature picks one.
                        iWhichWildPayAnimToUse[i][j] = IsDoingFreeSpins ? 1 : -1;
                        pSprites_WildPayAnims[i][j][1].QueueStopAnimation(fTimeMS);
                        pSprites_WildPayAnims[i][j][1].SetFadeLevel(0.0f);
                        pSprites_WildPayAnims[i][j][0].QueueStopAnimation(fTimeMS);
                        pSprites_WildPayAnims[i][j][0].SetFadeLevel(0.0f);
                    }

                    // During free spins the marks set when the round was triggered are kept.
                    if (!IsDoingFreeSpins)
                        bReelTriggeredBonus[i] = false;

                    pSprites_BonusLanding[i].ClearActionsQueue();
                    pSprites_BonusLanding[i].SetFadeLevel(0.0f);
                    pSprites_BonusLandingEFX[i].ClearActionsQueue();
                    pSprites_BonusLandingEFX[i].QueueKillParticles(fTimeMS);
                    pSprites_BonusPayAnim[i][0].ClearActionsQueue();
                    pSprites_BonusPayAnim[i][0].SetFadeLevel(0.0f);
                    pSprites_BonusPayAnim[i][1].ClearActionsQueue();
                    pSprites_BonusPayAnim[i][1].SetFadeLevel(0.0f);
                }
            }
        }

        /// <summary>
        /// Pay effects are cleared whenever payline cycling ends.
        /// </summary>
        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            ResetAllPayAnimations();
        }


        /// <summary>
        /// Reacts to a reel landing in any set. On the main sets it handles bonus landings, stops
        /// the next reel and manages anticipation. Sets 3 and 5 play the gang landing comp when row
        /// 1 shows GANGNAM, and sets 2 and 4 the Michael comp for MICHEAEL. Any other set starts
        /// the big landing particles when row 1 shows MICHEAEL_2G.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);

            HydraReelSet pSet = GetReelSet(reelSetID);
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();

            if (reelSetID == 0 || reelSetID == 1)
            {
                // The count must equal reelID - 2, so only reels 2 to 4 count, and only in an
                // unbroken run. Bonuses on reels 2 and 3 give counts 1 and then 2. A bonus on reel
                // 3 after none on reel 2 finds count 0, not 1, and is ignored.
                if (pSet.GetNumberOfSymbolsOnReel(reelID, (int)MoneyBurstSymbols.BONUS) > 0 && m_nBonusTriggerSoundsPlayed == reelID - 2)
                    HandleBonusLanded(reelID, pSet);

                // Each landing stops the next reel, up to reel 4. In free spins reel 0's landing
                // does not stop reel 1 here.
                if ((IsDoingFreeSpins && reelID >= 1) || !IsDoingFreeSpins)
                {
                    if (reelID < 4)
                        pSet.StopReel(reelID + 1, 0.0f);
                }

                // Any main-set landing clears anticipation, so the reel 4 anticipation ends when
                // reel 4 itself lands.
                StopAllAnticipations();

                // Two counted bonuses on reels 2 and 3 mean reel 4 can complete the three needed
                // for free spins.
                if (reelID == 3 && m_nBonusTriggerSoundsPlayed == 2)
                    DoReelAnticipation(4);
            }
            else if (reelSetID == 3 || reelSetID == 5)
            {
                // The sound plays at +150 ms. From +250 ms the comp fades in over 150 ms and
                // animates until +1250 ms, then fades out over 150 ms. All of it is skipped with
                // insta spins.
                if (pSet.GetSymbolImageIndex(0, 1) == (int)MoneyBurstSymbols.GANGNAM && !bInstaSpinsEnabled)
                {
                    pSprite_GangLanding.QueuePlaySound(fTimeMS + 150.0f, assetMap_BeatItMegaMoneyburst.pSample_BIGangLand);
                    pSprite_GangLanding.QueueFade(fTimeMS + 250.0f, 0.0f, 1.0f, 150.0f);
                    pSprite_GangLanding.QueueStartAnimation(fTimeMS + 250.0f);
                    pSprite_GangLanding.QueueStopAnimation(fTimeMS + 1250.0f);
                    pSprite_GangLanding.QueueFade(fTimeMS + 1250.0f, 1.0f, 0.0f, 150.0f);
                }
            }
            else if (reelSetID == 2 || reelSetID == 4)
            {
                if (pSet.GetSymbolImageIndex(0, 1) == (int)MoneyBurstSymbols.MICHEAEL && !bInstaSpinsEnabled)
                {
                    pSprite_MJLanding.QueuePlaySound(fTimeMS + 150.0f, assetMap_BeatItMegaMoneyburst.pSample_BIMichaelLand);
                    pSprite_MJLanding.QueueFade(fTimeMS + 250.0f, 0.0f, 1.0f, 150.0f);
                    pSprite_MJLanding.QueueStartAnimation(fTimeMS + 250.0f);
                    pSprite_MJLanding.QueueStopAnimation(fTimeMS + 1250.0f);
                    pSprite_MJLanding.QueueFade(fTimeMS + 1250.0f, 1.0f, 0.0f, 150.0f);
                }
            }
            else
            {
                // Here the sound plays at once and the particles start 250 ms later.
                if (pSet.GetSymbolImageIndex(0, 1) == (int)MoneyBurstSymbols.MICHEAEL_2G && !bInstaSpinsEnabled)
                {
                    pSprite_BigMichaelLanding.QueueStartAnimation(fTimeMS + 250.0f);
                    assetMap_BeatItMegaMoneyburst.pSample_BISuperMichaelTrig.Play();
                }
            }
        }

        /// <summary>
        /// Chains the stops after the stacked reels and acts only when a top sub-reel (index 0)
        /// lands. The first such landing stops stacked reel 1's sub-reel 0 after 50 ms, plus set 6
        /// in free spins. The second stops stacked reel 1's sub-reel 1 (50 ms), main reel 2 (100
        /// ms), the Michael side reel (150 ms) and the gang side reel (200 ms).
        /// </summary>
        protected void HandleStackedReelLandedEvent(int iSubReelId)
        {
            if (iSubReelId == 0)
            {
                float fWaitTime = 50.0f;
                if (iTrackedReel == 0)
                {
                    if (!bIsBigMichaelLanding && IsDoingFreeSpins)
                    {
                        (GetFreeReelSet() as HydraStackedReelsReelSet).StopStackedReel(1, 0, fWaitTime);
                        GetReelSet(6).StopReel(0, fWaitTime);
                    }
                    else if (!IsDoingFreeSpins)
                        (GetMainReelSet() as HydraStackedReelsReelSet).StopStackedReel(1, 0, fWaitTime);
                    // Counted in every case, including when the big landing skips the stops, so
                    // the next top landing takes the second branch.
                    iTrackedReel++;
                }
                else
                {
                    // The stop of stacked reel 1's sub-reel 1 is skipped only in free spins with
                    // the big landing, since SetupPostSpinVariables has already scheduled it.
                    if (!bIsBigMichaelLanding || !IsDoingFreeSpins)
                    {
                        HydraReelSet pSetToUse = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
                        (pSetToUse as HydraStackedReelsReelSet).StopStackedReel(1, 1, fWaitTime);
                    }
                    (IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet()).StopReel(2, fWaitTime * 2.0f);
                    GetReelSet(IsDoingFreeSpins ? 4 : 2).StopReel(0, fWaitTime * 3.0f);
                    GetReelSet(IsDoingFreeSpins ? 5 : 3).StopReel(0, fWaitTime * 4.0f);
                }
            }
        }


        /// <summary>
        /// Starts the full-reel anticipation effect and sound and gives the main set's reel iReel a
        /// 1500 ms stop. It is skipped during insta spins or skill stops and for reels above 4.
        /// m_bDoingAnticipation lets PostSpinCleanup stop the effect if no later landing does.
        /// </summary>
        private void DoReelAnticipation(int iReel)
        {
            if (bInstaSpinsEnabled || m_bDoingSkillStop || iReel > 4)
                return;

            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            m_bDoingAnticipation = true;

            pSprite_FullReelAnticipation.SetFadeLevel(1.0f);
            pSprite_FullReelAnticipation.QueueStartAnimation(fTimeMS);

            GetMainReelSet().StopReel(iReel, 1500f);

            PlayAnticipationSound();
        }

        /// <summary>
        /// Clears queued actions before stopping, so a pending start cannot bring the effect back.
        /// The effect is hidden at once and the sound fades over 300 ms.
        /// </summary>
        protected void StopAllAnticipations()
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();

            pSprite_FullReelAnticipation.ClearActionsQueue();
            pSprite_FullReelAnticipation.QueueStopAnimation(fTimeMS);
            pSprite_FullReelAnticipation.SetFadeLevel(0.0f);

            FadeOutAllAnticipationSounds();
        }

        protected void FadeOutAllAnticipationSounds()
        {
            assetMap_BeatItMegaMoneyburst.pSample_BIAnticipation.SetFadeOut(300f);
        }

        protected void PlayAnticipationSound()
        {
            assetMap_BeatItMegaMoneyburst.pSample_BIAnticipation.Play();
        }

        /// <summary>
        /// Stops anticipation left running at the end of a spin and clears the flag so it is not
        /// stopped twice.
        /// </summary>
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            if (m_bDoingAnticipation)
            {
                StopAllAnticipations();
                m_bDoingAnticipation = false;
            }
        }

        /// <summary>
        /// Plays the landing sound and the reel's landing comp and particles. The comp fades out
        /// and the particles stop when the comp's animation ends. The count rises even with insta
        /// spins, so the reelID - 2 rule and the reel 4 anticipation stay in step.
        /// </summary>
        private void HandleBonusLanded(int reelID, HydraReelSet pSet)
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                // The sample index is reelID - 2, giving 0, 1 or 2 for reels 2, 3 and 4, the only
                // reels that pass the check in HandleReelLandedEvent.
                assetMap_BeatItMegaMoneyburst.pSamples_LandingSounds[reelID - 2].Play();
                pSprites_BonusLanding[reelID].SetFadeLevel(1.0f);
                pSprites_BonusLanding[reelID].SetCurrentTile(0);
                pSprites_BonusLanding[reelID].QueueStartAnimation(fTimeMS);
                pSprites_BonusLanding[reelID].QueueFade(fTimeMS + pSprites_BonusLanding[reelID].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f), 1.0f, 0.0f, 0.0f);
                pSprites_BonusLandingEFX[reelID].QueueStartAnimation(fTimeMS);
                pSprites_BonusLandingEFX[reelID].QueueStopAnimation(fTimeMS + pSprites_BonusLanding[reelID].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f));
            }

            m_nBonusTriggerSoundsPlayed++;
        }

        /// <summary>
        /// Starts the given per-reel sprite at once.
        /// </summary>
        private void HandleSymbolLanded(PhantomSprite[] pSprites_Landed, int iReelID)
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            pSprites_Landed[iReelID].QueueStartAnimation(fTimeMS);
        }

        /// <summary>
        /// Both reel frames are hidden while paycharts are shown and restored by
        /// HandleReelPaychart's return handler below; each paychart handler also plays the click
        /// sound.
        /// </summary>
        override public void HandleOpenPaycharts()
        {
            base.HandleOpenPaycharts();
            assetMap_HydraBase.pSample_ButtonClick.Play();
            pSprite_ReelFrame.SetFadeLevel(0.0f);
            pSprite_ReelFrame2.SetFadeLevel(0.0f);
        }

        override public void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
            pSprite_ReelFrame.SetFadeLevel(1.0f);
            pSprite_ReelFrame2.SetFadeLevel(1.0f);
        }

        override public void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
        override public void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
        /// <summary>
        /// Collectables are off whenever insta spins are on.
        /// </summary>
        public override bool CollectablesEnabled()
        {
            return !bInstaSpinsEnabled;
        }

        /// <summary>
        /// Passes fixed reel set info for sets 0 and 1 and adds the same reel filter (0, 63) for
        /// each side set 2 to 6.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            collectableInfo.SetReelSetInfo(0, 16, -1);
            collectableInfo.SetReelSetInfo(1, 16, 0);

            pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, 0, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, 0, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(5, 0, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(4, 0, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(6, 0, 63);
        }

        /// <summary>
        /// In free spins, this checks set 6 for MICHEAEL_2G or GRASS2 in row 1, or MICHEAEL_2G in
        /// row 2. On a match, all four sub-reels of main reels 0 and 1 are set to stop after
        /// fFirstReelSpinDuration and set 6 50 ms sooner. bIsBigMichaelLanding then tells
        /// HandleStackedReelLandedEvent not to stop them again.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            if (IsDoingFreeSpins)
            {
                if (GetReelSet(6).GetSymbolImageIndex(0, 1) == (int)MoneyBurstSymbols.MICHEAEL_2G || GetReelSet(6).GetSymbolImageIndex(0, 1) == (int)MoneyBurstSymbols.GRASS2 || GetReelSet(6).GetSymbolImageIndex(0, 2) == (int)MoneyBurstSymbols.MICHEAEL_2G)
                {
                    (GetFreeReelSet() as HydraStackedReelsReelSet).StopStackedReel(0, 0, fFirstReelSpinDuration);
                    (GetFreeReelSet() as HydraStackedReelsReelSet).StopStackedReel(0, 1, fFirstReelSpinDuration);
                    (GetFreeReelSet() as HydraStackedReelsReelSet).StopStackedReel(1, 0, fFirstReelSpinDuration);
                    (GetFreeReelSet() as HydraStackedReelsReelSet).StopStackedReel(1, 1, fFirstReelSpinDuration);
                    GetReelSet(6).StopReel(0, fFirstReelSpinDuration - 50.0f);
                    bIsBigMichaelLanding = true;
                }
            }
        }

        /// <summary>
        /// Restarts both bonus pay comps from tile 0 on every reel marked in bReelTriggeredBonus;
        /// nothing plays with insta spins.
        /// </summary>
        private void AnimateBonusSymbolPays()
        {
            int i = 0;
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                for (i = 0; i < 5; i++)
                {
                    if (bReelTriggeredBonus[i] && !bInstaSpinsEnabled)
                    {
                        pSprites_BonusPayAnim[i][0].SetFadeLevel(1.0f);
                        pSprites_BonusPayAnim[i][0].SetCurrentTile(0);
                        pSprites_BonusPayAnim[i][0].QueueStartAnimation(fTimeMS);
                        pSprites_BonusPayAnim[i][1].SetFadeLevel(1.0f);
                        pSprites_BonusPayAnim[i][1].SetCurrentTile(0);
                        pSprites_BonusPayAnim[i][1].QueueStartAnimation(fTimeMS);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the reel's sprite to the given row's symbol centre and restarts it. Stop, kill
        /// particles and start are queued for the same moment, so a running effect is cut off
        /// before it starts again.
        /// </summary>
        private void PlayPayAnimation(PhantomSprite[] pSprites_ToPlay, int iReel, int iRow, HydraReelSet pSet)
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                pSprites_ToPlay[iReel].SetMidPosition(pSet.GetSymbolMidPosition(iReel, iRow));
                pSprites_ToPlay[iReel].QueueStopAnimation(fTimeMS);
                pSprites_ToPlay[iReel].QueueKillParticles(fTimeMS);
                pSprites_ToPlay[iReel].QueueStartAnimation(fTimeMS);
            }
        }

        /// <summary>
        /// Clears pay effects. Both wild pay variants are parked on tile 44 with their queues
        /// cleared, the bonus pay comps are stopped and hidden, and the big pay comp is hidden. Set
        /// 6's symbols then decide whether variant 1 on reels 0 and 1 is also stopped and hidden,
        /// in row 1 or in row 2.
        /// </summary>
        private void ResetAllPayAnimations()
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            int i = 0;
            int j = 0;

            for (i = 0; i < 5; i++)
            {
                for (j = 1; j < pSprites_WildPayAnims[i].Length; j++)
                {
                    pSprites_WildPayAnims[i][j][1].ClearActionsQueue();
                    pSprites_WildPayAnims[i][j][1].SetCurrentTile(44);
                    pSprites_WildPayAnims[i][j][0].ClearActionsQueue();
                    pSprites_WildPayAnims[i][j][0].SetCurrentTile(44);
                }

                pSprites_BonusPayAnim[i][0].ClearActionsQueue();
                pSprites_BonusPayAnim[i][0].QueueStopAnimation(fTimeMS);
                pSprites_BonusPayAnim[i][0].SetFadeLevel(0.0f);
                pSprites_BonusPayAnim[i][1].ClearActionsQueue();
                pSprites_BonusPayAnim[i][1].QueueStopAnimation(fTimeMS);
                pSprites_BonusPayAnim[i][1].SetFadeLevel(0.0f);
            }

            pSprite_BigMichaelPay.ClearActionsQueue();
            pSprite_BigMichaelPay.SetFadeLevel(0.0f);

            //All of the above for all reels and rows, below for big michael in particquilar.

            if (GetReelSet(6).GetSymbolImageIndex(0, 1) == (int)MoneyBurstSymbols.GRASS2)
            {
                // GRASS2 in set 6 row 1 stops and hides variant 1 in row 1 of reels 0 and 1.
                // Otherwise MICHEAEL_2G in row 2 does the same for row 2.
                pSprites_WildPayAnims[0][1][1].QueueStopAnimation(fTimeMS);
                pSprites_WildPayAnims[0][1][1].SetFadeLevel(0.0f);
                pSprites_WildPayAnims[1][1][1].QueueStopAnimation(fTimeMS);
                pSprites_WildPayAnims[1][1][1].SetFadeLevel(0.0f);
            }
            else if (GetReelSet(6).GetSymbolImageIndex(0, 2) == (int)MoneyBurstSymbols.MICHEAEL_2G)
            {
                pSprites_WildPayAnims[0][2][1].QueueStopAnimation(fTimeMS);
                pSprites_WildPayAnims[0][2][1].SetFadeLevel(0.0f);
                pSprites_WildPayAnims[1][2][1].QueueStopAnimation(fTimeMS);
                pSprites_WildPayAnims[1][2][1].SetFadeLevel(0.0f);
            }
        }

        /// <summary>
        /// Only the free-spins intro (ID 1) reacts here. It plays the bonus pay comps, fades
        /// ambient and storyboard music over 250 ms and loops the intro music unless insta spins
        /// are on.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            int iBonusID = GetCurrentBonusID();

            if (iBonusID == 1)
            {
                AnimateBonusSymbolPays();
                StopAmbientAndStoryboardMusic(250.0f);
                if (!bInstaSpinsEnabled)
                    assetMap_BeatItMegaMoneyburst.pSample_BIBonusMusicIntro.Loop();
            }
        }

        /// <summary>
        /// Runs the init function for the current bonus ID, if one is set.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            if (myBonusInitFunctions[GetCurrentBonusID()] != null)
                myBonusInitFunctions[GetCurrentBonusID()]();
        }
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            // pSprite_Dummy must update every bonus frame, since its queued actions time the
            // intro, outro and wild feature through ActionsComplete.
            pSprite_Dummy.Update();
            UpdateGameLayers();
            UpdateGameObjects();

            if (myBonusUpdateFunctions[GetCurrentBonusID()] != null)
                myBonusUpdateFunctions[GetCurrentBonusID()]();
        }

        /// <summary>
        /// Bonus 4 runs no effects of its own: its init only calls CheckPayoutStatus, and it has no
        /// update function.
        /// </summary>
        private void InitDelay()
        {
            CheckPayoutStatus();
        }

        /// <summary>
        /// Starts the intro transition comp and the door sound, then holds pSprite_Dummy for the
        /// comp's full duration, which UpdateFreeSpinsIntro waits on. Only SetFreeSpinWinOffset
        /// also runs when insta spins are on.
        /// </summary>
        private void InitFreeSpinsIntro()
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                pSprite_FreeSpinsIntro.SetCurrentTile(0);
                pSprite_FreeSpinsIntro.SetFadeLevel(1.0f);
                pSprite_FreeSpinsIntro.QueueStartAnimation(fTimeMS);
                pSprite_Dummy.QueuePlaySound(fTimeMS, assetMap_BeatItMegaMoneyburst.pSample_BIGarageDoorToTransition);
            }

            SetFreeSpinWinOffset();

            if (!bInstaSpinsEnabled)
            {
                pSprite_Dummy.QueueDummyAction(fTimeMS, pSprite_FreeSpinsIntro.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f));
            }
        }

        /// <summary>
        /// Once the intro comp's time is up, this waits for a mouse-button release, or continues at
        /// once with insta spins. It plays the intro-end comp, hides the base-game wild effects
        /// while saving each cell's variant, swaps the intro music for free-spin music and ends the
        /// bonus through CheckPayoutStatus.
        /// </summary>
        private void UpdateFreeSpinsIntro()
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            if (pSprite_Dummy.ActionsComplete())
            {
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    int i = 0;
                    int j = 0;

                    if (!bInstaSpinsEnabled)
                    {
                        ResetAllPayAnimations();
                        pSprite_FreeSpinsIntro.SetFadeLevel(0.0f);
                        pSprite_FreeSpinsIntroEnd.SetCurrentTile(0);
                        pSprite_FreeSpinsIntroEnd.SetFadeLevel(1.0f);
                        pSprite_FreeSpinsIntroEnd.QueueStartAnimation(fTimeMS);
                        pSprite_FreeSpinsIntroEnd.QueueFade(fTimeMS + pSprite_FreeSpinsIntroEnd.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f), 1.0f, 0.0f, 0.0f);
                        pSprite_FreeSpinsIntroEnd.QueuePlaySound(fTimeMS, assetMap_BeatItMegaMoneyburst.pSample_BIPressToContinue);
                        pSprite_FreeSpinsIntroEnd.QueuePlaySound(fTimeMS, assetMap_OIPBase.pSample_ClickToStart);
                        for (i = 0; i < 5; i++)
                        {
                            for (j = 1; j < GetMainReelSet().GetReel(i).GetNumberOfVisibleRows() + 1; j++)
                            {
                                if (iWhichWildPayAnimToUse[i][j] != -1)
                                {
                                    pSprites_WildPayAnims[i][j][iWhichWildPayAnimToUse[i][j]].ClearActionsQueue();
                                    pSprites_WildPayAnims[i][j][iWhichWildPayAnimToUse[i][j]].SetFadeLevel(0.0f);
                                }
                                // The saved variants are what UpdateFreeSpinsOutro restores when
                                // free spins end.
                                iRememberBaseGameWilds[i][j] = iWhichWildPayAnimToUse[i][j];
                            }
                        }
                        assetMap_BeatItMegaMoneyburst.pSample_BIBonusMusicIntro.SetFadeOut(250.0f);
                        pSlotCelebrationManager.StartFreeSpinMusic();
                    }

                    CheckPayoutStatus();


                }
            }
        }

        /// <summary>
        /// Ends the free-spin payline cycle on set 1, swaps free-spin music for outro music and
        /// starts the outro comp. pSprite_Dummy holds for the comp's duration. The big-landing flag
        /// is cleared whether or not insta spins are on.
        /// </summary>
        private void InitFreeSpinsOutro()
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet pSet = GetReelSet(1);
            bIsBigMichaelLanding = false;

            if (!bInstaSpinsEnabled)
            {
                pSet.EndPaylineCycle(true);
                pSlotCelebrationManager.StopFreeSpinMusic(500.0f);
                assetMap_BeatItMegaMoneyburst.pSample_BIBonusMusicOutro.Play();
                pSprite_FreeSpinsOutro.SetCurrentTile(0);
                pSprite_FreeSpinsOutro.SetFadeLevel(1.0f);
                pSprite_FreeSpinsOutro.QueueStartAnimation(fTimeMS);
                pSprite_Dummy.QueuePlaySound(fTimeMS, assetMap_BeatItMegaMoneyburst.pSample_BIGarageDoorToTransition);
                // The tally shows m_i64FreeSpinWinAmount + iFreeSpinWinOffset formatted from
                // pennies. The third format argument is true when m_iBetPerLine is 100 or more.
                pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies((long)m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100 ? true : false, false, 1, true));
                pSprite_Dummy.QueueDummyAction(fTimeMS, pSprite_FreeSpinsOutro.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f));
            }
        }

        /// <summary>
        /// After the outro time and a release of the mouse button, or at once with insta spins,
        /// this plays the outro-end comp. It then hides each cell's free-spin wild effect and
        /// restores the variant saved by UpdateFreeSpinsIntro. Finally it restarts ambient and
        /// storyboard music and ends the bonus.
        /// </summary>
        private void UpdateFreeSpinsOutro()
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            if (pSprite_Dummy.ActionsComplete())
            {
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    int i = 0;
                    int j = 0;

                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_FreeSpinsOutro.SetFadeLevel(0.0f);
                        pSprite_FreeSpinsOutroEnd.SetCurrentTile(0);
                        pSprite_FreeSpinsOutroEnd.SetFadeLevel(1.0f);
                        pSprite_FreeSpinsOutroEnd.QueueStartAnimation(fTimeMS);
                        pSprite_FreeSpinsOutroEnd.QueuePlaySound(fTimeMS, assetMap_BeatItMegaMoneyburst.pSample_BIPressToContinue);
                        pSprite_FreeSpinsOutroEnd.QueuePlaySound(fTimeMS, assetMap_OIPBase.pSample_ClickToStart);
                        pSprite_FreeSpinsOutroEnd.QueueFade(fTimeMS + pSprite_FreeSpinsOutroEnd.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f), 1.0f, 0.0f, 0.0f);
                        for (i = 0; i < 5; i++)
                        {
                            for (j = 1; j < GetMainReelSet().GetReel(i).GetNumberOfVisibleRows() + 1; j++)
                            {
                                pSprites_WildPayAnims[i][j][iWhichWildPayAnimToUse[i][j]].ClearActionsQueue();
                                pSprites_WildPayAnims[i][j][iWhichWildPayAnimToUse[i][j]].SetFadeLevel(0.0f);
                                // Restored variants are shown at full fade on tile 44, and cells
                                // restored to -1 are left hidden.
                                iWhichWildPayAnimToUse[i][j] = iRememberBaseGameWilds[i][j];

                                if (iWhichWildPayAnimToUse[i][j] != -1)
                                {
                                    pSprites_WildPayAnims[i][j][iWhichWildPayAnimToUse[i][j]].ClearActionsQueue();
                                    pSprites_WildPayAnims[i][j][iWhichWildPayAnimToUse[i][j]].SetFadeLevel(1.0f);
                                    pSprites_WildPayAnims[i][j][iWhichWildPayAnimToUse[i][j]].SetCurrentTile(44);
                                }
                            }
                        }
                        assetMap_BeatItMegaMoneyburst.pSample_BIBonusMusicOutro.SetFadeOut(250.0f);
                    }

                    StartAmbientAndStoryboardMusic(0);
                    CheckPayoutStatus();
                }
            }
        }

        /// <summary>
        /// Makes main-set cells wild based on the row-1 symbols of the two side reels. A cell turns
        /// wild when its symbol equals either side symbol. It also does when the symbol is odd and
        /// the Michael reel shows MICHEAEL, or even and the gang reel shows GANGNAM, either way at
        /// most NONE. Example: symbol 5 with MICHEAEL showing becomes wild with variant 1.
        /// </summary>
        private void InitWildFeature()
        {
            int iSymNumberMic = GetReelSet(IsDoingFreeSpins ? 4 : 2).GetSymbolImageIndex(0, 1);
            int iSymNumberGang = GetReelSet(IsDoingFreeSpins ? 5 : 3).GetSymbolImageIndex(0, 1);
            int i = 0;
            int j = 0;
            // Highest row checked on each reel: two rows on reels 0 and 1, four on reels 2 to 4,
            // with rows counted from 1.
            int[] iMaxArrayIndex = new int[5] { 2, 2, 4, 4, 4 };
            bool bMakeItWild = false;
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            bWildFeatureBonus = true;
            HydraReelSet pSetToUse = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();

            // In free spins, set 6 decides reels 0 and 1. Each of its two rows that does not show
            // NUMBER makes that row wild on both reels, and the main loop then skips those cells.
            if (IsDoingFreeSpins)
            {
                for (j = 1; j <= 2; j++)
                {
                    if (GetReelSet(6).GetSymbolImageIndex(0, j) != (int)MoneyBurstSymbols.NUMBER)
                    {
                        pSetToUse.GetReel(0).GetReelSymbol(j).SetWildBehavior(true, true);
                        pSetToUse.GetReel(1).GetReelSymbol(j).SetWildBehavior(true, true);
                    }
                }
            }

            for (i = 0; i < 5; i++)
            {
                for (j = 1; j <= iMaxArrayIndex[i]; j++)
                {
                    if (!IsDoingFreeSpins || (i != 0 && i != 1) || GetReelSet(6).GetSymbolImageIndex(0, j) == (int)MoneyBurstSymbols.NUMBER)
                    {
                        bMakeItWild = false;
                        if (pSetToUse.GetSymbolImageIndex(i, j) == iSymNumberMic || pSetToUse.GetSymbolImageIndex(i, j) == iSymNumberGang)
                        {
                            pSetToUse.GetReel(i).GetReelSymbol(j).SetWildBehavior(true, true);

                            // Odd symbol indexes take variant 1 and even ones variant 0, as long
                            // as the index is at most NONE.
                            if (pSetToUse.GetSymbolImageIndex(i, j) % 2 == 1 && pSetToUse.GetSymbolImageIndex(i, j) <= (int)MoneyBurstSymbols.NONE)
                                iWhichWildPayAnimToUse[i][j] = 1;
                            else if (pSetToUse.GetSymbolImageIndex(i, j) % 2 == 0 && pSetToUse.GetSymbolImageIndex(i, j) <= (int)MoneyBurstSymbols.NONE)
                                iWhichWildPayAnimToUse[i][j] = 0;
                            bMakeItWild = true;
                        }
                        else if (pSetToUse.GetSymbolImageIndex(i, j) % 2 == 1 && iSymNumberMic == (int)MoneyBurstSymbols.MICHEAEL && pSetToUse.GetSymbolImageIndex(i, j) <= (int)MoneyBurstSymbols.NONE)
                        {
                            pSetToUse.GetReel(i).GetReelSymbol(j).SetWildBehavior(true, true);
                            iWhichWildPayAnimToUse[i][j] = 1;
                            bMakeItWild = true;
                        }
                        else if (pSetToUse.GetSymbolImageIndex(i, j) % 2 == 0 && iSymNumberGang == (int)MoneyBurstSymbols.GANGNAM && pSetToUse.GetSymbolImageIndex(i, j) <= (int)MoneyBurstSymbols.NONE)
                        {
                            pSetToUse.GetReel(i).GetReelSymbol(j).SetWildBehavior(true, true);
                            iWhichWildPayAnimToUse[i][j] = 0;
                            bMakeItWild = true;
                        }

                        // The transfer particle starts at the side reel's centre, moves to the
                        // cell from +500 ms over 750 ms and stops at +1500 ms. The cell's wild pay
                        // comp starts at +1000 ms and the transfer sound plays at +500 ms. Each
                        // wild also queues another 2500 ms dummy action, which UpdateWildFeature
                        // waits on.
                        if (bMakeItWild && !bInstaSpinsEnabled)
                        {
                            if (pSetToUse.GetSymbolImageIndex(i, j) % 2 == 1)
                            {
                                pSprites_MJWildActivate[i][j].SetMidPosition(GetReelSet(2).GetClipRect().Center());
                                pSprites_MJWildActivate[i][j].QueueMoveFromCurrentPosition(fTimeMS + 500.0f, GetMainReelSet().GetSymbolMidPosition(i, j), 750.0f);
                                pSprites_MJWildActivate[i][j].QueueStartAnimation(fTimeMS);
                                pSprites_MJWildActivate[i][j].QueueStopAnimation(fTimeMS + 1500.0f);
                            }
                            else
                            {
                                pSprites_GangWildActivate[i][j].SetMidPosition(GetReelSet(3).GetClipRect().Center());
                                pSprites_GangWildActivate[i][j].QueueMoveFromCurrentPosition(fTimeMS + 500.0f, GetMainReelSet().GetSymbolMidPosition(i, j), 750.0f);
                                pSprites_GangWildActivate[i][j].QueueStartAnimation(fTimeMS);
                                pSprites_GangWildActivate[i][j].QueueStopAnimation(fTimeMS + 1500.0f);
                            }
                            pSprites_WildPayAnims[i][j][iWhichWildPayAnimToUse[i][j]].SetCurrentTile(0);
                            pSprites_WildPayAnims[i][j][iWhichWildPayAnimToUse[i][j]].SetFadeLevel(1.0f);
                            pSprites_WildPayAnims[i][j][iWhichWildPayAnimToUse[i][j]].QueueStartAnimation(fTimeMS + 1000.0f);
                            pSprite_Dummy.QueueDummyAction(fTimeMS, 2500.0f);
                            pSprite_Dummy.QueuePlaySound(fTimeMS + 500.0f, assetMap_BeatItMegaMoneyburst.pSample_BIWildTransfer, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears every transfer particle and parks both wild pay variants on tile 44 for all cells
        /// up to each reel's row limit. It then fades the transfer sound out over 150 ms.
        /// </summary>
        private void FinishWildFeature()
        {
            int i = 0;
            int j = 0;
            int[] iMaxArrayIndex = new int[5] { 2, 2, 4, 4, 4 };
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();

            for (i = 0; i < 5; i++)
            {
                for (j = 1; j <= iMaxArrayIndex[i]; j++)
                {
                    pSprites_MJWildActivate[i][j].ClearActionsQueue();
                    pSprites_MJWildActivate[i][j].QueueStopAnimation(fTimeMS);
                    pSprites_GangWildActivate[i][j].ClearActionsQueue();
                    pSprites_GangWildActivate[i][j].QueueStopAnimation(fTimeMS);
                    pSprites_WildPayAnims[i][j][1].ClearActionsQueue();
                    pSprites_WildPayAnims[i][j][1].SetCurrentTile(44);
                    pSprites_WildPayAnims[i][j][0].ClearActionsQueue();
                    pSprites_WildPayAnims[i][j][0].SetCurrentTile(44);
                }
            }
            assetMap_BeatItMegaMoneyburst.pSample_BIWildTransfer.SetFadeOut(150);
        }

        /// <summary>
        /// A mouse-button release, or insta spins, during the wild feature clears pSprite_Dummy's
        /// queue, so UpdateWildFeature finishes on its next check.
        /// </summary>
        public override void HandleBonusInput()
        {
            base.HandleBonusInput();

            if (bWildFeatureBonus)
            {
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    pSprite_Dummy.ClearActionsQueue();
                }
            }
        }

        /// <summary>
        /// Ends the wild feature once its queued time is over or has been cleared by a click.
        /// </summary>
        private void UpdateWildFeature()
        {
            if (pSprite_Dummy.ActionsComplete())
            {
                FinishWildFeature();
                bWildFeatureBonus = false;
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Queues the wild feature before pays on every spin. In the base game, three or more BONUS
        /// symbols on the main set (with bTestBaseGameOnly off) mark reels 2 to 4 and append the
        /// free-spins sequence. FreeSpinsShouldBeStarted returns -1 during free spins, so no new
        /// round is queued there.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            AddWildFeatureBonus(theQueue);

            if (FreeSpinsShouldBeStarted() > 2 && !bTestBaseGameOnly)
            {
                // These marks tie the bonus pay comps and SetWinningLinesForBonus to reels 2, 3
                // and 4.
                bReelTriggeredBonus[2] = true;
                bReelTriggeredBonus[3] = true;
                bReelTriggeredBonus[4] = true;
                AddFreeSpinsBonus(theQueue, false);
            }
        }

        /// <summary>
        /// Queues the outro (ID 2) after pays once free spins are running and none remain.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            if (m_iNumberOfFreeSpins == 0 && IsDoingFreeSpins)
                AddFreeSpinsOutroBonus(theQueue);
        }

        /// <summary>
        /// Returns the main set's BONUS count, or -1 during free spins so the caller's &gt; 2 test
        /// fails.
        /// </summary>
        private int FreeSpinsShouldBeStarted()
        {
            if (IsDoingFreeSpins)
                return -1;

            return GetMainReelSet().GetTotalNumberOfSymbolsOnReels((int)MoneyBurstSymbols.BONUS, false);
        }

        /// <summary>
        /// Queues three entries: the intro (ID 1), the free-spins round (ID 0), and a delay (ID 4)
        /// shown after 2000 ms. The intro is shown after 3000 ms, or 0 with insta spins. The round
        /// carries a 1500 ms delay (ID 4) in its own task queue. With bPutOnTop they are pushed to
        /// the front in reverse, so the queue still reads intro, round, delay.
        /// </summary>
        protected void AddFreeSpinsBonus(PhantomArrayList<BonusInformation> theQueue, bool bPutOnTop)
        {
            BonusInformation transIntro = new BonusInformation();
            transIntro.bHideHUDItems = false;
            transIntro.bNeedsToShowPaylineInfo = false;
            transIntro.eTaskType = BonusRoundTasks.BONUS;
            transIntro.iUniqueID = 1;
            transIntro.fTimeToShowTriggered = bInstaSpinsEnabled ? 0.0f : 3000.0f;
            transIntro.fTimeToTransitionOutOf = 0;
            transIntro.m_bUsePayoutTaskQueue = false;
            transIntro.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            // The intro's win line lists the bonus symbols but is not added to the reel set, since
            // its bNeedsToShowPaylineInfo is false; the round's win line is added.
            SetWinningLinesForBonus(transIntro, 0);

            BonusInformation transIntroWIPF = new BonusInformation();
            transIntroWIPF.bHideHUDItems = false;
            transIntroWIPF.bNeedsToShowPaylineInfo = false;
            transIntroWIPF.eTaskType = BonusRoundTasks.BONUS;
            transIntroWIPF.iUniqueID = 4;
            transIntroWIPF.fTimeToShowTriggered = bInstaSpinsEnabled ? 0.0f : 1500.0f;
            transIntroWIPF.fTimeToTransitionOutOf = 0;
            transIntroWIPF.m_bUsePayoutTaskQueue = false;
            transIntroWIPF.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            BonusInformation freeSpins = new BonusInformation();
            freeSpins.bHideHUDItems = false;
            freeSpins.bNeedsToShowPaylineInfo = true;
            freeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
            freeSpins.iUniqueID = 0;
            freeSpins.fTimeToShowTriggered = 0;
            freeSpins.fTimeToTransitionOutOf = 0;
            freeSpins.m_bUsePayoutTaskQueue = true;
            // The initial spin count comes from the math model for a count of 3.
            freeSpins.iFreeSpinCount = (mathModel as BeatItMegaMoneyburstMathModel).GetNumberOfInitialFreeSpins(3);
            freeSpins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            freeSpins.m_TaskQueue.Add(transIntroWIPF);

            SetWinningLinesForBonus(freeSpins, 0);

            BonusInformation transOutroWIPF = new BonusInformation();
            transOutroWIPF.bHideHUDItems = false;
            transOutroWIPF.bNeedsToShowPaylineInfo = false;
            transOutroWIPF.eTaskType = BonusRoundTasks.BONUS;
            transOutroWIPF.iUniqueID = 4;
            transOutroWIPF.fTimeToShowTriggered = bInstaSpinsEnabled ? 0.0f : 2000.0f;
            transOutroWIPF.fTimeToTransitionOutOf = 0;
            transOutroWIPF.m_bUsePayoutTaskQueue = false;
            transOutroWIPF.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            if (!bPutOnTop)
            {
                AddBonusToQueue(transIntro, theQueue);
                AddBonusToQueue(freeSpins, theQueue);
                AddBonusToQueue(transOutroWIPF, theQueue);
            }
            else
            {
                theQueue.PushFront(transOutroWIPF);
                theQueue.PushFront(freeSpins);
                theQueue.PushFront(transIntro);
            }
        }

        /// <summary>
        /// Queues the outro as a plain bonus (ID 2) with no show or exit delay; InitFreeSpinsOutro
        /// and UpdateFreeSpinsOutro run it.
        /// </summary>
        private void AddFreeSpinsOutroBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation outro = new BonusInformation();
            outro.bHideHUDItems = false;
            outro.bNeedsToShowPaylineInfo = false;
            outro.eTaskType = BonusRoundTasks.BONUS;
            outro.iUniqueID = 2;
            outro.fTimeToShowTriggered = 0;
            outro.fTimeToTransitionOutOf = 0;
            outro.m_bUsePayoutTaskQueue = false;
            outro.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(outro, theQueue);
        }

        /// <summary>
        /// Queues the wild feature as bonus ID 3 with no show or exit delay; InitWildFeature and
        /// UpdateWildFeature run it.
        /// </summary>
        private void AddWildFeatureBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            // WILD BONUS
            BonusInformation wildBonus = new BonusInformation();
            wildBonus.bHideHUDItems = false;
            wildBonus.bNeedsToShowPaylineInfo = false;
            wildBonus.eTaskType = BonusRoundTasks.BONUS;
            wildBonus.iUniqueID = 3;
            wildBonus.fTimeToShowTriggered = 0;
            wildBonus.fTimeToTransitionOutOf = 0;
            wildBonus.m_bUsePayoutTaskQueue = false;
            wildBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(wildBonus, theQueue);

        }

        /// <summary>
        /// For each winning line shown, this clears pay effects and plays the effect for the win. A
        /// line win plays the wild pay comp of each wild symbol along the line, using the variant
        /// stored for that cell. A bonus-symbol win (SPECIFIC_SYMBOLS) replays the bonus pay comps.
        /// Nothing plays with insta spins.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            int[] p;
            int i;
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet pSet = IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
            WinningLineInfo info = pSet.GetCurrentWinningLines().At(pSet.GetCurrentWinningLineIndex());

            if (!bInstaSpinsEnabled)
            {
                ResetAllPayAnimations();

                if (info.winningLineType != WinningLineTypes.SPECIFIC_SYMBOLS)
                {
                    // p[i] is the row on reel i for this payline, so [i][p[i]] picks the cell of
                    // the i-th winning symbol.
                    p = pSet.GetPaylineShape(info.paylineIndex);

                    for (i = 0; i < info.winningSymbolCount; i++)
                    {
                        // In free spins with MICHEAEL_2G in set 6 row 1, the first two positions
                        // play the big pay comp instead, which fades out when its animation ends.
                        if (i > 1 || !IsDoingFreeSpins || GetReelSet(6).GetSymbolImageIndex(0, 1) != (int)MoneyBurstSymbols.MICHEAEL_2G)
                        {
                            if (pSet.GetReel(i).GetReelSymbol(p[i]).SymbolIsWild())
                            {
                                pSprites_WildPayAnims[i][p[i]][iWhichWildPayAnimToUse[i][p[i]]].SetCurrentTile(0);
                                pSprites_WildPayAnims[i][p[i]][iWhichWildPayAnimToUse[i][p[i]]].QueueStartAnimation(fTimeMS);
                                pSprites_WildPayAnims[i][p[i]][iWhichWildPayAnimToUse[i][p[i]]].SetFadeLevel(1.0f);
                            }
                        }
                        else if (GetReelSet(6).GetSymbolImageIndex(0, 1) == (int)MoneyBurstSymbols.MICHEAEL_2G)
                        {
                            pSprite_BigMichaelPay.SetCurrentTile(0);
                            pSprite_BigMichaelPay.QueueStartAnimation(fTimeMS);
                            pSprite_BigMichaelPay.SetFadeLevel(1.0f);
                            pSprite_BigMichaelPay.QueueFade(fTimeMS + pSprite_BigMichaelPay.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f), 1.0f, 0.0f, 0.0f);
                        }
                    }
                }
                else
                {
                    AnimateBonusSymbolPays();
                }
            }
        }

        /// <summary>
        /// Builds a win from every bonus symbol in rows 1 up to the visible row count, on reels
        /// marked in bReelTriggeredBonus of set iSetIDToQuery. For example, marks on reels 2 to 4
        /// with one bonus each give winningSymbolCount 3. The win always replaces pBonusInfo.line,
        /// and is added to the reel set only when bNeedsToShowPaylineInfo is true.
        /// </summary>
        protected void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> thePayline = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSym = null;
            int iSet = iSetIDToQuery;
            int i, j;

            WinningLineInfo pWinner = new WinningLineInfo();
            pWinner.winningLineType = pBonusInfo.line.winningLineType;
            for (i = 0; i < pListReelSets.At(iSet).GetNumberOfReels(); i++)
            {
                if (bReelTriggeredBonus[i])
                {
                    for (j = 1; j < pListReelSets.At(iSet).GetNumberOfVisibleRowsForReel(i) + 1; j++)
                    {
                        pSym = pListReelSets.At(iSet).GetHydraSymbolImage(i, j);
                        if (pSym.IsBonusSymbol())
                        {
                            pWinner.AddSymbolOfInterest(i, j);
                            // Each hit overwrites the winning symbol, so the last bonus found is
                            // the one kept.
                            pWinner.SetWinningHydraSymbol(pSym);
                            thePayline.Add(pSym);
                        }
                    }
                }
            }
            pWinner.winningSymbolCount = thePayline.Size();
            pWinner.SetSymbolsInPayline(thePayline);
            pWinner.payboxColor = GetColorForBonusPaybox();

            if (pBonusInfo.bNeedsToShowPaylineInfo)
                pListReelSets.At(iSet).AddWinningLine(pWinner);

            pBonusInfo.line = pWinner;
        }

        /// <summary>
        /// Opaque dark red (0.5, 0, 0, 1) for bonus win boxes.
        /// </summary>
        protected PhantomColor GetColorForBonusPaybox() { return new PhantomColor(0.5f, 0, 0, 1.0f); }

        public override void HandleInput()
        {
            base.HandleInput();
        }

        /// <summary>
        /// Fades the sprite from its current level to 0 over 250 ms, hides it, then resets its fade
        /// to 1 at the same moment so it is fully opaque the next time it is made visible.
        /// </summary>
        private void FadeOutSprite(float fTime, PhantomSprite pSprite_ToFade)
        {
            pSprite_ToFade.QueueFadeFromCurrent(fTime, 0.0f, 250.0f);
            pSprite_ToFade.QueueVisible(fTime + 250.0f, false);
            pSprite_ToFade.QueueFade(fTime + 250.0f, 0.0f, 1.0f, 0.0f);
        }

        /// <summary>
        /// Position 0 of pListReelSets, which is set 0 because InitSymbolLists creates the sets in
        /// ID order.
        /// </summary>
        private HydraReelSet GetMainReelSet()
        {
            return pListReelSets.At(0);
        }

        private HydraReelSet GetFreeReelSet()
        {
            return pListReelSets.At(1);
        }

        /// <summary>
        /// Centre of the row where iSym sits on the reel, plus the reel's current vertical offset,
        /// so the point follows the reel while it moves.
        /// </summary>
        private PhantomPoint GetRealPositionForSymbolOnReel(int reel, int iSym, HydraReelSet pSet)
        {
            return pSet.GetSymbolMidPosition(reel, pSet.GetSymbolRowOnReel(reel, iSym)).Add(new PhantomPoint(0.0f, pSet.GetReel(reel).fCurrentYOffset));
        }

        /// <summary>
        /// Draws the per-reel sprite pair for each of the five main reels, clipped to that reel.
        /// While a landing sprite still has queued actions, it and its effect are moved onto the
        /// symbol's live position each frame.
        /// </summary>
        private void RenderReelSpecificSprite(PhantomSprite[] pSprites_ReelSpecificSprite, PhantomSprite[] pSprites_ReelSpecificSpriteEFX, int iSym, HydraReelSet pSet, bool bLandingSym)
        {
            for (int i = 0; i < 5; i++)
            {
                DrawUtils.SetClipRect(GetMainReelSet().GetClipRectForReel(i));

                if (!pSprites_ReelSpecificSprite[i].ActionsComplete() && bLandingSym)
                {
                    pSprites_ReelSpecificSprite[i].SetMidPosition(GetRealPositionForSymbolOnReel(i, iSym, pSet));
                    pSprites_ReelSpecificSpriteEFX[i].SetMidPosition(GetRealPositionForSymbolOnReel(i, iSym, pSet));
                }

                pSprites_ReelSpecificSprite[i].Draw();
                pSprites_ReelSpecificSpriteEFX[i].Draw();

                DrawUtils.UnSetClipRect();
            }
        }

        /// <summary>
        /// Only the plate and ambient particles of the current mode are advanced.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            if (!IsDoingFreeSpins)
                pSprite_BaseReelPlate.Update();
            else
                pSprite_FreeReelPlate.Update();
            if (IsDoingFreeSpins == false)
                pSprite_BaseAmbient.Update();
            else
                pSprite_FSAmbient.Update();
        }


        /// <summary>
        /// The base ambient is not drawn here while paycharts are shown, because RenderPaycharts
        /// draws it after the paychart. The reel frame is drawn last, on top of the plate.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            if (!IsDoingFreeSpins)
            {
                pSprite_BaseReelPlate.Draw();
                if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
                    pSprite_BaseAmbient.Draw();
            }
            else
            {
                pSprite_FreeReelPlate.Draw();
                pSprite_FSAmbient.Draw();
            }

            pSprite_ReelFrame.Draw();
        }

        public override void RenderPaycharts()
        {
            base.RenderPaycharts();
            if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS && !IsDoingFreeSpins)
                pSprite_BaseAmbient.Draw();
        }

        /// <summary>
        /// Draws every reel set in list order except while paycharts are shown. Sets 2 and 4 are
        /// clipped to coordinate rect 13 and sets 3 and 5 to rect 12. The clip is cleared only
        /// after those sets, so the main sets and set 6 draw unclipped here.
        /// </summary>
        public override void RenderSymbolsLayer()
        {
            if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                for (int i = 0; i < pListReelSets.Size(); i++)
                {
                    if (i == 2 || i == 4)
                        DrawUtils.SetClipRect(assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect(13));
                    else if (i == 3 || i == 5)
                        DrawUtils.SetClipRect(assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect(12));

                    pListReelSets[i].Render();

                    if (i == 2 || i == 4 || i == 3 || i == 5)
                        DrawUtils.UnSetClipRect();
                }
            }
        }
        /// <summary>
        /// Draws the symbol-level effects in a fixed order: second frame, bonus landings, big pay
        /// comp, anticipation, side landings and big landing particles. After those come each
        /// reel's transfer particles and clipped bonus pay comps.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            int i = 0;
            int j = 0;

            pSprite_ReelFrame2.Draw();
            RenderReelSpecificSprite(pSprites_BonusLanding, pSprites_BonusLandingEFX, (int)MoneyBurstSymbols.BONUS, GetMainReelSet(), true);
            pSprite_BigMichaelPay.Draw();
            pSprite_FullReelAnticipation.Draw();
            pSprite_MJLanding.Draw();
            pSprite_GangLanding.Draw();
            pSprite_BigMichaelLanding.Draw();

            for (i = 0; i < 5; i++)
            {
                for (j = 1; j <= GetMainReelSet().GetReel(i).GetNumberOfVisibleRows(); j++)
                {
                    pSprites_GangWildActivate[i][j].Draw();
                    pSprites_MJWildActivate[i][j].Draw();
                }

                // Pay variant 0 follows the landing sprite and is clipped to one symbol-sized rect
                // centred there; variant 1 is drawn unclipped in RenderPaylineOverlayLayer.
                pSprites_BonusPayAnim[i][0].SetMidPosition(pSprites_BonusLanding[i].GetMidPosition());
                PhantomRect symbolRect = assetMap_BeatItMegaMoneyburst.coords_BeatItMegaMoneyburst.GetRect((int)BeatItMegaMoneyBurstTextureArtToEnums.SYMBOLS_MAIN);
                DrawUtils.SetClipRect(new PhantomRect().CreateRectFromCenterCoord(pSprites_BonusLanding[i].GetMidPosition().x, pSprites_BonusLanding[i].GetMidPosition().y, symbolRect.w, symbolRect.h));
                pSprites_BonusPayAnim[i][0].Draw();
                DrawUtils.UnSetClipRect();
            }
        }


        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
            int i = 0;
            int j = 0;

            // The intro is driven from here each frame until UpdateGameIntro or a spin clears the
            // flag.
            if (bShouldUpdateIntro)
                UpdateGameIntro();

            pSprite_MJLanding.Update();
            pSprite_GangLanding.Update();
            pSprite_FullReelAnticipation.Update();
            pSprite_BigMichaelLanding.Update();
            pSprite_BigMichaelPay.Update();

            for (i = 0; i < 5; i++)
            {
                pSprites_BonusLanding[i].Update();
                pSprites_BonusLandingEFX[i].Update();
                pSprites_BonusPayAnim[i][0].Update();
                pSprites_BonusPayAnim[i][1].Update();
                pSprite_BonusPayFX[i].Update();

                for (j = 1; j <= GetMainReelSet().GetReel(i).GetNumberOfVisibleRows(); j++)
                {
                    pSprites_GangWildActivate[i][j].Update();
                    pSprites_MJWildActivate[i][j].Update();
                    pSprites_WildPayAnims[i][j][1].Update();
                    pSprites_WildPayAnims[i][j][0].Update();
                }
            }

            pSprite_ReelFrame.Update();
            pSprite_ReelFrame2.Update();
        }

        /// <summary>
        /// Wild pay comps and pay variant 1 are drawn over the paylines, except while paycharts are
        /// shown. Variant 1 is moved to the landing sprite's position before drawing.
        /// </summary>
        public override void RenderPaylineOverlayLayer()
        {
            base.RenderPaylineOverlayLayer();
            int i = 0;
            int j = 0;

            if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                for (i = 0; i < 5; i++)
                {
                    for (j = 1; j <= GetMainReelSet().GetReel(i).GetNumberOfVisibleRows(); j++)
                    {
                        pSprites_WildPayAnims[i][j][1].Draw();
                        pSprites_WildPayAnims[i][j][0].Draw();
                    }
                }

                for (i = 0; i < 5; i++)
                {
                    pSprites_BonusPayAnim[i][1].SetMidPosition(pSprites_BonusLanding[i].GetMidPosition());
                    pSprites_BonusPayAnim[i][1].Draw();
                }
            }
        }

        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();

            pSprite_FreeSpinsIntro.Update();
            pSprite_FreeSpinsIntroEnd.Update();
            pSprite_FallingDirtTransIntro.Update();
            pSprite_FallingDirtTransIntroExit.Update();
            pSprite_SprayTransIntro.Update();
            pSprite_FreeSpinsOutro.Update();
            pSprite_FreeSpinsOutroEnd.Update();
            pSprite_FallingDirtTransOutro.Update();
            pSprite_FallingDirtTransOutroExit.Update();
            pSprite_SprayTransOutro.Update();

            // A single null check is enough: UpdateGameIntro nulls all three intro sprites
            // together, and after that they are neither updated nor drawn.
            if (pSprite_IntroMovie != null)
            {
                pSprite_SprayIntroMovie.Update();
                pSprite_FallingDirtIntroMovie.Update();
                pSprite_IntroMovie.Update();
            }

            pSprite_IntroTimer.Update();
            pSprite_IntroSoundTimer.Update();
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            if (pSprite_IntroMovie != null)
            {
                pSprite_IntroMovie.Draw();
            }
        }
        /// <summary>
        /// Free-spin transition comps are drawn in the celebration pass, above the game layers.
        /// </summary>
        protected override void RenderCelebrations()
        {
            base.RenderCelebrations();

            pSprite_FreeSpinsIntro.Draw();
            pSprite_FreeSpinsIntroEnd.Draw();
            pSprite_FreeSpinsOutro.Draw();
            pSprite_FreeSpinsOutroEnd.Draw();
        }

        /// <summary>
        /// Disables input and starts the intro movie. It then sets two timers: one for the intro
        /// sample's full length, which ends the intro, and one of 4000 ms, which starts the ambient
        /// music.
        /// </summary>
        private void InitGameIntro()
        {
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();

            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
            if (!bInstaSpinsEnabled)
            {
                pSprite_IntroMovie.StartAnimation();
                // pSprite_IntroMovie must not be null here, so this can only run before
                // UpdateGameIntro releases it.
                pSprite_IntroTimer.QueueDummyAction(fTimeMS, assetMap_BeatItMegaMoneyburst.pSample_BIIntro.GetSampleLength());
                pSprite_IntroSoundTimer.QueueDummyAction(fTimeMS, 4000);
            }
        }

        /// <summary>
        /// Runs each frame while the intro is active. The first block starts ambient music once,
        /// when the 4000 ms timer ends or on a click. The second block ends the intro when the
        /// sample timer ends, on a click or with insta spins, and then releases everything the
        /// intro used.
        /// </summary>
        private void UpdateGameIntro()
        {
            // True only on a frame where the button goes down, so one click can start the music
            // and end the intro in the same call.
            bIntroClickedThrough = PhantomUtil.IsMouseButtonDown();
            // This reads as ((timer done or click) and not yet played) or insta spins. With insta
            // spins on, the block runs every call but only sets the flag.
            if ((pSprite_IntroSoundTimer.ActionsComplete() || bIntroClickedThrough) && !bAmbientHasBeenPlayedByIntro || bInstaSpinsEnabled)
            {
                if (!bInstaSpinsEnabled)
                {
                    StartAmbientAndStoryboardMusic(fInitialAmbientFadeInTime);
                    pSprite_SoundFadeInAmbientController.ClearActionsQueue();
                }
                bAmbientHasBeenPlayedByIntro = true;
            }
            // Input, disabled in InitGameIntro, is enabled again here.
            if (pSprite_IntroTimer.ActionsComplete() || bIntroClickedThrough || bInstaSpinsEnabled)
            {
                SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
                assetMap_BeatItMegaMoneyburst.pSample_BIIntro.SetFadeOut(250.0f);
                pSprite_IntroMovie.SetFadeLevel(0.0f);
                pSprite_FallingDirtIntroMovie.StopAnimation();
                pSprite_FallingDirtIntroMovie.SetMidPosition(pPoint_OffScreen);
                pSprite_SprayIntroMovie.StopAnimation();
                pSprite_SprayIntroMovie.SetMidPosition(pPoint_OffScreen);
                // The three sprites are released and nulled, and their comp data and particle
                // systems are reset or unloaded. After this the intro cannot be replayed, since
                // InitGameIntro uses pSprite_IntroMovie.
                pSprite_FallingDirtIntroMovie.nullPointers();
                pSprite_SprayIntroMovie.nullPointers();
                pSprite_IntroMovie.nullPointers();
                pSprite_FallingDirtIntroMovie = null;
                pSprite_SprayIntroMovie = null;
                pSprite_IntroMovie = null;
                assetMap_BeatItMegaMoneyburst.ae_IntroMovie.ResetData();
                assetMap_BeatItMegaMoneyburst.pPart_IM_FallingDirt.Unload();
                assetMap_BeatItMegaMoneyburst.pPart_IM_Spray.Unload();
                bShouldUpdateIntro = false;
            }
        }
    }
}
