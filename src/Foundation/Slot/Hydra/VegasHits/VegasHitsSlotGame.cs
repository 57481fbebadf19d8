/*
 * Runs a five-reel slot game with one base reel set and three free-spin reel sets, as overrides
 * that HydraReelSlotGame calls during set-up, on each spin and in each bonus. Set-up needs an
 * order: the VegasHits asset map is loaded first, then the math model, symbols, paylines and reel
 * sets. InitPostAssetVariables then creates the wheel bonus object and the music picker that later
 * callbacks use. After a base spin, bonus rounds are queued by unique ID (0 wheel, 1 free spins, 2
 * tally, 3 chip scatter, 5 locked-reel set-up), and InitBonus and UpdateBonus dispatch on that ID.
 * The wheel prize kept in iStoredWheelPrizeID is the shared state that picks the free-spin reel
 * set, the locked reels and the extra wilds, and the tally bonus undoes those changes before play
 * returns to the base reel set.
 */
using System;
using OOSSpecifics;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using PH.Core.Universal.Math;
using PH.Core.Universal;
using PH.Core.Unity.Graphics;
using PH.Core.Unity.Graphics.Collision;
using PH.Core.Universal.Extension;
using PH.Core.Universal.Encryption;
using PH.Core.Unity.Util;
using RENNOTIA.Foundation.Core.Unity.Math.Geometry;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits
{
    /// <summary>
    /// IL2CPP builds of this class skip null, array-bounds and divide-by-zero checks, so indexes
    /// used here, such as reel IDs into bCurrentLockedReels or prize-mapped sprite arrays, must
    /// already be in range.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VegasHitsSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Index into pSamples_rs of the reel-spin track chosen by the most recent
        /// StartStoryboardMusic call; -1 until the first one.
        /// </summary>
        private int iCurrentReelSpinTrackID = -1;
        /// <summary>
        /// Position of the wheel cheat button in the cheat window, read right after AddCustomCheat
        /// so later text and colour updates reach that button and not another custom cheat.
        /// </summary>
        private int iWheelCheatIndex = 0;
        /// <summary>
        /// Toggled by the cheat button and forwarded to wheelBonus; starts false to match the
        /// initial "Disabled" button label.
        /// </summary>
        private bool bCheatingWheel = false;

        // Private ----------------------------------------------------
        private VegasHitsAssetMap assetMap_VegasHits;
        /// <summary>
        /// Created with the game and handed to the VegasHitsWheelBonusObject built in
        /// InitPostAssetVariables.
        /// </summary>
        private VegasHitsWheelBonusMediaController wheelMediaController = new VegasHitsWheelBonusMediaController();
        /// <summary>
        /// Built in InitPostAssetVariables over 0 to the number of pSamples_rs tracks;
        /// StartStoryboardMusic takes its next index as the track, so it must exist before music
        /// starts.
        /// </summary>
        private HydraRandomWithoutRepeat rwr_ReelSpinTracker;
        /// <summary>
        /// Four transition pieces that FadeTransitionPieces fades as one group; InitPhantomSprites
        /// replaces this array with populated sprites.
        /// </summary>
        private PhantomSprite[] pSprites_TransitionPieces = new PhantomSprite[4];
        /// <summary>
        /// One plate per free-spin reel set, drawn over the base plate in RenderReelPlateLayer and
        /// faded in or out together.
        /// </summary>
        private PhantomSprite[] pSprites_FSReelPlate = new PhantomSprite[3];
        /// <summary>
        /// Tally panel; InitTally switches its texture between the congratulations art and a plain
        /// transition background depending on whether anything was won.
        /// </summary>
        private PhantomSprite pSprite_Tally = new PhantomSprite();
        /// <summary>
        /// Text sprite for the tallied amount, created with empty text and filled in by InitTally.
        /// </summary>
        private PhantomSprite pSprite_TallyFont = new PhantomSprite();
        /// <summary>
        /// Not drawn; it only carries a zero-length dummy action queued at the end of the tally
        /// timeline, and UpdateTally waits for that action to complete.
        /// </summary>
        private PhantomSprite pSprite_TallyDummyTimer = new PhantomSprite();
        /// <summary>
        /// Four wild overlay sprites, one for each row position 0 to 3 passed to
        /// GetSymbolMidPosition, that follow the moving lock of prize 1.
        /// </summary>
        private PhantomSprite[] pSprites_Wild = new PhantomSprite[4];
        /// <summary>
        /// Banner shown at full fade from InitFreeSpinsTriggered until UpdateTally hides it.
        /// </summary>
        private PhantomSprite pSprite_BonusReelsInPlay = new PhantomSprite();
        /// <summary>
        /// Used only as a timer that plays pSample_loop1 after a delay when the money wheel takes
        /// over.
        /// </summary>
        private PhantomSprite pSprite_SoundController = new PhantomSprite();
        /// <summary>
        /// Last prize ID from the lower wheel, set only in HandleBonusWheelAwards; -1 until the
        /// first award, which GetFSReelSetForPrizeID maps to reel set 1, and it is not cleared
        /// after the tally.
        /// </summary>
        private int iStoredWheelPrizeID = -1;
        /// <summary>
        /// Reel that holds the moving lock for prize 1; InitSetupLockedSymbolsFS sets it to 4 and
        /// ResetSpinBasedVariables steps it left.
        /// </summary>
        private int iCurrentLockedReel = -1;
        /// <summary>
        /// One flag per reel of the five-reel sets for the locked wild reels of the current free
        /// spins; HandleReelLandedEvent skips all landing sounds for flagged reels.
        /// </summary>
        private bool[] bCurrentLockedReels = new bool[5];
        /// <summary>
        /// Created in InitPostAssetVariables; the cheat toggle, wheel set-up, Update and Draw all
        /// use it, so none of them may run earlier.
        /// </summary>
        private VegasHitsWheelBonusObject wheelBonus;
        /// <summary>
        /// Snapshot of symbol types, five reels by four entries, taken before locked reels are
        /// overwritten so ChangeAllReelsBackToNormal can restore them; InitPostAssetVariables fills
        /// it with -1.
        /// </summary>
        private int[][] iPreviousSymbolTypes = new int[5][];
        /// <summary>
        /// Line built from the visible bonus symbols when the wheel bonus is queued; InitTally
        /// later writes the tallied credits and the "Bonus Paid" text into it.
        /// </summary>
        private WinningLineInfo lineInfoWheelPrize;
        /// <summary>
        /// Money-wheel win in credits (upper wheel prize times total bet); ResetSpinBasedVariables
        /// clears it only in the base game, so it survives free spins until InitTally adds it to
        /// the free-spin win.
        /// </summary>
        private long lStoredWinAmount = 0;

        // Public Symbol Data -----------------------------------------
        public VegasHitsSymbol[] pSymbols_Main = new VegasHitsSymbol[16];
        /// <summary>
        /// Sixteen symbols indexed by symbol type: pSymbols_Main feeds reel set 0, and this array
        /// is shared by all three free-spin sets, so wild changes to entries 4 to 7 apply to
        /// whichever free-spin set is active.
        /// </summary>
        public VegasHitsSymbol[] pSymbols_Free = new VegasHitsSymbol[16];

        #region Cheat window & Cheats
        /// <summary>
        /// Adds the free-spin stop cheat and the wheel cheat toggle after the base cheats are in
        /// place.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            GenerateFreeSpinsCheat();
            pCheatWindow.AddCustomCheat("Wheel Cheat Disabled", HandleWheelCheating, false);
            iWheelCheatIndex = pCheatWindow.GetLastCustomButtonIndex();
        }

        /// <summary>
        /// Builds one stop per reel for each of the four reel sets, each stop chosen so symbol 12
        /// lands on that reel; the array is indexed [reel set][reel][stop]. GetReelSet is called
        /// for sets 0 to 3, so the reel sets must already exist when the cheat window is
        /// initialised.
        /// </summary>
        private void GenerateFreeSpinsCheat()
        {
            int[][][] iStopsArray = new int[4][][]; // 4 for reelsets
            for (int i = 0; i < 4; ++i)
            {
                HydraReelSet reelSet = GetReelSet(i);
                iStopsArray[i] = new int[reelSet.GetNumberOfReels()][];
                for (int j = 0; j < reelSet.GetNumberOfReels(); ++j)
                {
                    iStopsArray[i][j] = new int[1];
                    iStopsArray[i][j][0] = reelSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(12);
                }
            }

            pCheatWindow.ActivateFreeSpinCheat(iStopsArray); // this is part of the hydra cheat window
        }

        /// <summary>
        /// Flips the wheel cheat, recolours and relabels its button, then forwards the new state to
        /// wheelBonus, which must already have been created.
        /// </summary>
        private void HandleWheelCheating(ButtonEvent e)
        {
            bCheatingWheel = !bCheatingWheel;
            pCheatWindow.SetCheatTextColor(iWheelCheatIndex, bCheatingWheel);
            pCheatWindow.SetCheatText(iWheelCheatIndex, bCheatingWheel ? "Wheel Cheat Enabled" : "Wheel Cheat Disabled");

            wheelBonus.SetCheating(bCheatingWheel);
        }
        #endregion

        public override void Awake()
        {
            base.Awake();
            UsePhantomSpriteMeshRenderablePixelHack = true;
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // Every later set-up step reads assets from this map, so the "VegasHits.unity3d" key
            // must be in pLoadedBundles and this method must run before the other Init overrides
            // use assetMap_VegasHits.
            assetMap_VegasHits = new VegasHitsAssetMap(pLoadedBundles["VegasHits.unity3d"], stageWidth, stageHeight);
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            // Reel set 0 is registered with -1 as the last argument while free-spin sets 1 to 3
            // use 1; all four use 15.
            collectableInfo.SetReelSetInfo(0, 15, -1);
            collectableInfo.SetReelSetInfo(1, 15, 1);
            collectableInfo.SetReelSetInfo(2, 15, 1);
            collectableInfo.SetReelSetInfo(3, 15, 1);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            // Replaces the base model with the game's own and loads it from the asset map;
            // InitSymbolLists reads symbol pays from it and InitReelSets reads reel probabilities,
            // so this must run before both.
            mathModel = new VegasHitsMathModel();
            mathModel.SetMathLoader(assetMap_VegasHits.ml_VegasHits);
            mathModel.InitMathVars();
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // The manager is replaced with the game's own celebrations type; SetSlotToPayout casts
            // it back to VegasHitsSlotCelebrations, so this type must stay.
            pSlotCelebrationManager = new VegasHitsSlotCelebrations(ShowAsCash);
            (pSlotCelebrationManager as VegasHitsSlotCelebrations).SetupBigWinSounds(assetMap_VegasHits.pSample_10xpay_short_win, null);
            pSlotCelebrationManager.InitBaseSamples(assetMap_VegasHits.pSamples_Bangups);
            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_VegasHits.pSample_fs1, assetMap_VegasHits.pSample_freespin_rollup, assetMap_VegasHits.pSample_freespin_rollup_snap);

            // Level 0 shows the five-of-a-kind art and level 1 the big-winner art together with
            // the looping fireworks.
            pSlotCelebrationManager.SetThreshold(1, 25);
            pSlotCelebrationManager.AddMainTexture(assetMap_VegasHits.pTexture_FiveofAKind, 0, assetMap_VegasHits.cl_VegasHits.GetRect(18));
            pSlotCelebrationManager.AddMainTexture(assetMap_VegasHits.pTexture_BigWinner, 1, assetMap_VegasHits.cl_VegasHits.GetRect(17));
            assetMap_VegasHits.pParticle_Fireworks.SetLoopFlag(true);
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_VegasHits.pParticle_Fireworks, 1);
        }

        /// <summary>
        /// Creates one paychart page per entry in pTextures_Page, each backed by the reel plate
        /// texture, then places every page's element textures at coordinate-list rects; each page
        /// index passed below must be lower than the number of pages created here.
        /// </summary>
        public override void InitPaycharts()
        {
            base.InitPaycharts();
            int i = 0;

            for (i = 0; i < assetMap_VegasHits.pTextures_Page.Length; ++i)
            {
                m_pPaychartObject.AddPaychartPage(assetMap_VegasHits.pTexture_ReelPlate);
            }

            // Help background goes on page 0 and is the only element added with the true flag.
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTexture_HelpPageBackground, assetMap_VegasHits.cl_VegasHits.GetRect(26), 0, true, 1);

            // Page 1
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[0][0], assetMap_VegasHits.cl_VegasHits.GetRect(28), 0, false, 1);     // 500 Bar Bar Bar
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[0][1], assetMap_VegasHits.cl_VegasHits.GetRect(29), 0, false, 1);     // 250 7 7 7         
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[0][2], assetMap_VegasHits.cl_VegasHits.GetRect(30), 0, false, 1);     // 100 Cherry Cherry Cherry    
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[0][3], assetMap_VegasHits.cl_VegasHits.GetRect(31), 0, false, 1);     // 30 BBB ***         
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[0][4], assetMap_VegasHits.cl_VegasHits.GetRect(32), 0, false, 1);     // 16 77* ***  
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[0][5], assetMap_VegasHits.cl_VegasHits.GetRect(33), 0, false, 1);     // 10 C** ***  
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[0][6], assetMap_VegasHits.cl_VegasHits.GetRect(34), 0, false, 1);     // 6 ***** Hitbar 
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[0][7], assetMap_VegasHits.cl_VegasHits.GetRect(35), 0, false, 1);     // 2 BB*** 
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[0][8], assetMap_VegasHits.cl_VegasHits.GetRect(27), 0, false, 1);     // 4 7** 77*

            // Page 2
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[1][0], assetMap_VegasHits.cl_VegasHits.GetRect(37), 1, false, 1);     // 20 x bet on bonus level 1
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[1][1], assetMap_VegasHits.cl_VegasHits.GetRect(36), 1, false, 1);     // 3 bonus for 11 free spins   

            // Page 3
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[2][0], assetMap_VegasHits.cl_VegasHits.GetRect(39), 2, false, 1);     // 15 x bet on bonus level 2
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[2][1], assetMap_VegasHits.cl_VegasHits.GetRect(38), 2, false, 1);     // 3 bonus for 7 free spins    

            // Page 4
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[3][0], assetMap_VegasHits.cl_VegasHits.GetRect(41), 3, false, 1);     // 10 x bet on bonus level 3
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[3][1], assetMap_VegasHits.cl_VegasHits.GetRect(40), 3, false, 1);     // 3 bonus for 11 free spins   

            // Page 5
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[4][0], assetMap_VegasHits.cl_VegasHits.GetRect(42), 4, false, 1);     // 50 x bet on bonus level 4
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[4][1], assetMap_VegasHits.cl_VegasHits.GetRect(43), 4, false, 1);     // 10 x bet on the bonus green character
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[4][2], assetMap_VegasHits.cl_VegasHits.GetRect(40), 4, false, 1);     // 3 bonus for 11 free spins

            // Page 6
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[5][0], assetMap_VegasHits.cl_VegasHits.GetRect(44), 5, false, 1);     // The second bonus
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[5][1], assetMap_VegasHits.cl_VegasHits.GetRect(46), 5, false, 1);     // The second free spins modifiers
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[5][2], assetMap_VegasHits.cl_VegasHits.GetRect(45), 5, false, 1);     // 1 bonus for 11 free spins

            // Page 7 - Page 10
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[6][0], assetMap_VegasHits.cl_VegasHits.GetRect(47), 6, false, 1);     // Scatter Paytable pt. 1
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[6][1], assetMap_VegasHits.cl_VegasHits.GetRect(48), 6, false, 1);     //                   pt. 2
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[6][2], assetMap_VegasHits.cl_VegasHits.GetRect(49), 6, false, 1);     //                   pt. 3
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[6][3], assetMap_VegasHits.cl_VegasHits.GetRect(50), 6, false, 1);     //                   pt. 4
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[7][0], assetMap_VegasHits.cl_VegasHits.GetRect(47), 7, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[7][1], assetMap_VegasHits.cl_VegasHits.GetRect(48), 7, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[7][2], assetMap_VegasHits.cl_VegasHits.GetRect(49), 7, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[7][3], assetMap_VegasHits.cl_VegasHits.GetRect(50), 7, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[8][0], assetMap_VegasHits.cl_VegasHits.GetRect(47), 8, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[8][1], assetMap_VegasHits.cl_VegasHits.GetRect(48), 8, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[8][2], assetMap_VegasHits.cl_VegasHits.GetRect(49), 8, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[8][3], assetMap_VegasHits.cl_VegasHits.GetRect(50), 8, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[9][0], assetMap_VegasHits.cl_VegasHits.GetRect(47), 9, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[9][1], assetMap_VegasHits.cl_VegasHits.GetRect(48), 9, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[9][2], assetMap_VegasHits.cl_VegasHits.GetRect(49), 9, false, 1);
            m_pPaychartObject.AddElementTexture(assetMap_VegasHits.pTextures_Page[9][3], assetMap_VegasHits.cl_VegasHits.GetRect(50), 9, false, 1);

            // The payglass uses rect 0, the same rect that InitPhantomTextures and
            // InitBaseGameCoords place as base coordinate 0.
            m_pPaychartObject.SetPayglassDrawRect(assetMap_VegasHits.cl_VegasHits.GetRect(0));
            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();

            // Base and free-spin games share one reel plate texture; the free-spin look comes from
            // pSprites_FSReelPlate drawn over it.
            reelPlateDrawable = assetMap_VegasHits.pTexture_ReelPlate;
            freeSpinReelPlateDrawable = assetMap_VegasHits.pTexture_ReelPlate;

            pList_HydraBaseCoords.ReplaceAt(0, assetMap_VegasHits.cl_VegasHits.GetRect(0));
        }

        /// <summary>
        /// Creates the overlay sprites from asset-map textures at coordinate-list mid points, each
        /// at fade 0 so nothing shows until a bonus queues a fade or sets a level.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            int i = 0;

            pSprite_Tally.CreateFromPhantomTexture(assetMap_VegasHits.pTexture_Congratulations);
            pSprite_Tally.SetMidPosition(assetMap_VegasHits.cl_VegasHits.GetMidPoint(14));
            pSprite_Tally.SetFadeLevel(0.0f);

            pSprite_TallyFont.CreateFromText(string.Empty, assetMap_VegasHits.pFont_CongratulationsFont);
            pSprite_TallyFont.SetMidPosition(assetMap_VegasHits.cl_VegasHits.GetMidPoint(15));
            pSprite_TallyFont.SetDrawWithinWidth(assetMap_VegasHits.cl_VegasHits.GetRect(15).w);
            pSprite_TallyFont.SetFadeLevel(0.0f);

            // Replaces the field's array of nulls; each piece then gets its own background texture
            // and mid point 4 to 7.
            pSprites_TransitionPieces = new PhantomSprite[] { new PhantomSprite(), new PhantomSprite(), new PhantomSprite(), new PhantomSprite() };

            pSprites_TransitionPieces[0].CreateFromPhantomTexture(assetMap_VegasHits.pTexture_TransitionBackground1);
            pSprites_TransitionPieces[0].SetMidPosition(assetMap_VegasHits.cl_VegasHits.GetMidPoint(4));
            pSprites_TransitionPieces[0].SetFadeLevel(0.0f);

            pSprites_TransitionPieces[1].CreateFromPhantomTexture(assetMap_VegasHits.pTexture_TransitionBackground2);
            pSprites_TransitionPieces[1].SetMidPosition(assetMap_VegasHits.cl_VegasHits.GetMidPoint(5));
            pSprites_TransitionPieces[1].SetFadeLevel(0.0f);

            pSprites_TransitionPieces[2].CreateFromPhantomTexture(assetMap_VegasHits.pTexture_TransitionBackground3);
            pSprites_TransitionPieces[2].SetMidPosition(assetMap_VegasHits.cl_VegasHits.GetMidPoint(6));
            pSprites_TransitionPieces[2].SetFadeLevel(0.0f);

            pSprites_TransitionPieces[3].CreateFromPhantomTexture(assetMap_VegasHits.pTexture_TransitionBackground4);
            pSprites_TransitionPieces[3].SetMidPosition(assetMap_VegasHits.cl_VegasHits.GetMidPoint(7));
            pSprites_TransitionPieces[3].SetFadeLevel(0.0f);

            // reel plates for the free spin reelsets
            pSprites_FSReelPlate[0] = new PhantomSprite();
            pSprites_FSReelPlate[0].CreateFromPhantomTexture(assetMap_VegasHits.pTexture_ReelPlateBonus1);
            pSprites_FSReelPlate[0].SetMidPosition(assetMap_VegasHits.cl_VegasHits.GetMidPoint(1));
            pSprites_FSReelPlate[0].SetFadeLevel(0.0f);

            pSprites_FSReelPlate[1] = new PhantomSprite();
            pSprites_FSReelPlate[1].CreateFromPhantomTexture(assetMap_VegasHits.pTexture_ReelPlateBonus2);
            pSprites_FSReelPlate[1].SetMidPosition(assetMap_VegasHits.cl_VegasHits.GetMidPoint(2));
            pSprites_FSReelPlate[1].SetFadeLevel(0.0f);

            pSprites_FSReelPlate[2] = new PhantomSprite();
            pSprites_FSReelPlate[2].CreateFromPhantomTexture(assetMap_VegasHits.pTexture_ReelPlateBonus3);
            pSprites_FSReelPlate[2].SetMidPosition(assetMap_VegasHits.cl_VegasHits.GetMidPoint(3));
            pSprites_FSReelPlate[2].SetFadeLevel(0.0f);

            // locked reels wild animations
            for (i = 0; i < pSprites_Wild.Length; ++i)
            {
                pSprites_Wild[i] = new PhantomSprite();
                // Each wild sprite gets its own Clone() of composition 15, the composition also
                // used for wild symbol 15; no position is set here, MoveWildsToReel places them
                // later.
                pSprites_Wild[i].CreateFromAnimatingAEComposition(assetMap_VegasHits.aeComps_Main[15].Clone());
                pSprites_Wild[i].SetFadeLevel(0.0f);
            }

            // bonus reels in play sprite
            pSprite_BonusReelsInPlay.CreateFromPhantomTexture(assetMap_VegasHits.pTexture_BonusReelsInPlay);
            pSprite_BonusReelsInPlay.SetMidPosition(assetMap_VegasHits.cl_VegasHits.GetMidPoint(16));
            pSprite_BonusReelsInPlay.SetFadeLevel(0.0f);
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();

            // Payline count and bet count both come from the config's shape list; InitReelSets
            // reads this config and m_iPaylinesBetCount, so this must run first.
            pPaylineConfiguration = new VegasHitsPaylineConfig();
            m_iNumberOfPaylines = pPaylineConfiguration.GetPaylineShapes().Length;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
        }

        /// <summary>
        /// Builds pSymbols_Main on the first pass and pSymbols_Free on the other three, with a navy
        /// or black background and different composition sources; symbol pays come from mathModel,
        /// so InitMathModel must already have run.
        /// </summary>
        protected override void InitSymbolLists()
        {
            VegasHitsSymbol pSymbol;
            int i;

            int iSetOfSymbols = 0;
            PhantomRect rectSymbol = default(PhantomRect);
            bool bUseMainReelSetTextures = false;

            rectSymbol = assetMap_VegasHits.cl_VegasHits.GetRect(13);

            for (iSetOfSymbols = 0; iSetOfSymbols < 4; ++iSetOfSymbols)
            {
                bUseMainReelSetTextures = (iSetOfSymbols == 0);

                for (i = 0; i < 16; ++i)
                {
                    if (bUseMainReelSetTextures)
                        pSymbol = new VegasHitsSymbol(i, assetMap_VegasHits.pAnims_Main[i], rectSymbol.w, rectSymbol.h, assetMap_VegasHits.pTexture_NavySymbolBG);
                    else
                        pSymbol = new VegasHitsSymbol(i, assetMap_VegasHits.pAnims_Main[i], rectSymbol.w, rectSymbol.h, assetMap_VegasHits.pTexture_BlackSymbolBG);

                    // BONUS SYMBOLS
                    if (pSymbol.GetIndex() == 12 || pSymbol.GetIndex() == 13)
                    {
                        // Symbols 12 and 13 are the bonus symbols that SetWinningLinesForBonus
                        // collects and AddPrePayBonusRoundsToQueue counts; symbol 15, set up next,
                        // is the wild type that locked reels get filled with.
                        pSymbol.SetIsBonusSymbol(true);
                        pSymbol.SetRenderBehavior(true, true);
                    }

                    // WILD SYMBOLS
                    if (pSymbol.GetIndex() == 15)
                        pSymbol.SetWildBehavior(true, true);

                    // SETUP PAYS
                    if (IsChipSymbol(pSymbol.GetIndex()))
                    {
                        // Chip symbols 8 to 11 take a single chip pay from the first entry of
                        // their pay table; all other symbols get the full table.
                        pSymbol.SetIsChip(true);
                        pSymbol.SetChipPay(mathModel.GetHydraSymbolPays(i)[0]);
                    }
                    else
                    {
                        pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                    }

                    // Symbol 14 keeps only the pAnims_Main animation given to its constructor and
                    // gets no AE composition on either set.
                    if (bUseMainReelSetTextures)
                    {
                        if (i != 14)
                        {
                            pSymbol.SetAECompAsSymbolAnimation(assetMap_VegasHits.aeComps_Main[i].Clone());
                            // On the main set the composition animation replaces the animating
                            // composition, which is cleared here; free symbols do not get this
                            // clear.
                            pSymbol.SetAnimatingComposition(null);
                        }

                        pSymbols_Main[i] = pSymbol;
                    }
                    else
                    {
                        if (i != 14)
                            pSymbol.SetAECompAsSymbolAnimation(assetMap_VegasHits.aeComps_Free[i].Clone());

                        pSymbols_Free[i] = pSymbol;
                    }
                }
            }

            // winning symbol samples
            pSymbols_Main[0].SetWinningSound(assetMap_VegasHits.pSample_logo_top_award_2pay);
            // Only main symbols 0 to 7 get win sounds, and FadeOutWinningSymbolSounds fades these
            // same eight samples at each spin reset.
            pSymbols_Main[1].SetWinningSound(assetMap_VegasHits.pSample_reels);
            pSymbols_Main[2].SetWinningSound(assetMap_VegasHits.pSample_roulette_wheel);
            pSymbols_Main[3].SetWinningSound(assetMap_VegasHits.pSample_cards);
            pSymbols_Main[4].SetWinningSound(assetMap_VegasHits.pSample_7s);
            pSymbols_Main[5].SetWinningSound(assetMap_VegasHits.pSample_bar);
            pSymbols_Main[6].SetWinningSound(assetMap_VegasHits.pSample_cherries);
            pSymbols_Main[7].SetWinningSound(assetMap_VegasHits.pSample_dice);
        }

        /// <summary>
        /// Builds one five-reel set with its own payline renderer, wires this game's landing and
        /// multiplier callbacks, and appends it to pListReelSets; InitReelSets calls it for IDs 0
        /// to 3 in order, so list position matches set ID.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            VegasHitsReelSet pReelSet = new VegasHitsReelSet();
            int j;

            // enable main reel set on the first set
            bool bAllReelsAreActive = iSetID == 0;

            // Only set 0 starts active, visible and broadcasting line info; CalibrateFreeSpins and
            // CalibrateNormalSpinsDuringTally move these flags between sets.
            pReelSet.SetNumberOfReels(5);
            pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pReelSet.SetReelSetID(iSetID);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            for (j = 0; j < 5; ++j)
            {
                // Each reel uses the probabilities for its own index and a rect that depends only
                // on the reel index, so all four sets occupy the same screen area.
                HydraSlotReel pReel = new HydraSlotReel(j, symbols, reelProbs[j], 3, GetRectForReel(iSetID, j), true);

                // Reel j plays pSamples_rstop[j], so that array needs at least five entries.
                pReel.SetReelStopSound(assetMap_VegasHits.pSamples_rstop[j]);

                pReelSet.Add(pReel);
            }

            pReelSet.AttachPaylineRenderer(GetPaylineRenderer());
            pReelSet.SetIsActive(bAllReelsAreActive);
            pReelSet.SetIsVisible(bAllReelsAreActive);
            pReelSet.SetDoBroadcastLineInfo(bAllReelsAreActive);
            pReelSet.Init();

            pListReelSets.Add(pReelSet);
        }

        /// <summary>
        /// A fresh renderer per reel set; ResetSpinBasedVariables later pushes the bet per line
        /// into each active set's own renderer.
        /// </summary>
        private HydraPaylineRenderer GetPaylineRenderer()
        {
            VegasHitsPaylineRenderer pRenderer = new VegasHitsPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable, assetMap_VegasHits.pAEComp_CycleResultsAECompData, assetMap_VegasHits.pFont_CongratulationsFont);
            pRenderer.SetPaylineThickness(4 * 1);
            pRenderer.SetDisplayPayboxes(false);

            return pRenderer;
        }

        /// <summary>
        /// Set 0 uses pSymbols_Main; sets 1 to 3 share pSymbols_Free and take reel probabilities
        /// for their own set index from the math model.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();
            int i = 0;

            for (i = 0; i < 4; ++i)
            {
                if (i == 0)
                {
                    InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(),
                        (mathModel as VegasHitsMathModel).GetReelProbsForSet(0));
                }
                else
                {
                    InitReelSet(i, m_iBetPerLine, pSymbols_Free, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(),
                        (mathModel as VegasHitsMathModel).GetReelProbsForSet(i));
                }
            }
        }

        /// <summary>
        /// Picks the next reel-spin track and stores it in m_pSampleStoryBoardMusic before the base
        /// call; rwr_ReelSpinTracker is created in InitPostAssetVariables, which must have run
        /// first.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            iCurrentReelSpinTrackID = rwr_ReelSpinTracker.GetNextIndex();
            m_pSampleStoryBoardMusic = assetMap_VegasHits.pSamples_rs[iCurrentReelSpinTrackID];
            base.StartStoryboardMusic(fFadeInTime);
        }

        /// <summary>
        /// Reels 0 to 4 map to coordinate-list rects 8 to 12 in every set; any other reel ID gets a
        /// 1 by 1 rect at the origin.
        /// </summary>
        private PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            switch (iReelID)
            {
                case 0: return assetMap_VegasHits.cl_VegasHits.GetNewRect(8);
                case 1: return assetMap_VegasHits.cl_VegasHits.GetNewRect(9);
                case 2: return assetMap_VegasHits.cl_VegasHits.GetNewRect(10);
                case 3: return assetMap_VegasHits.cl_VegasHits.GetNewRect(11);
                case 4: return assetMap_VegasHits.cl_VegasHits.GetNewRect(12);
            }

            return new PhantomRect(0, 0, 1, 1);
        }

        /// <summary>
        /// Called as each reel of a set lands. It chains the stop of the next reel, then, unless
        /// the landed reel is a locked one, plays anticipation, drum and thump sounds; iReelID
        /// indexes the five lock flags, so it must be 0 to 4.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);

            HydraReelSet reelSet = GetReelSet(iSetID);
            // Each landing asks the next reel to stop with no delay, so reels stop in order 0 to
            // 4; reel 4 has no successor.
            if (iReelID < 4)
                reelSet.StopReel(iReelID + 1, 0);

            // don't play any sounds when reel is locked
            if (bCurrentLockedReels[iReelID])
                return;

            // antici-pation
            if (reelSet.GetTotalNumberOfSymbolsOnReels(0, true) > 0)
            {
                // Anticipation needs symbol 0 visible somewhere on the set. This reel's ant sample
                // then plays if a winning payline at the current total bet touches the row where
                // symbol 0 sits on this reel, or if this is reel 0 and it shows symbol 0.
                if (reelSet.DoesAWinningPaylineTouchSymbolSpot(iReelID, reelSet.GetSymbolRowOnReel(iReelID, 0), false, GetTotalBetAmount(true)) ||
                    (iReelID == 0 && reelSet.GetNumberOfSymbolsOnReel(iReelID, 0) > 0))
                {
                    assetMap_VegasHits.pSamples_ant[iReelID].Play();
                }
            }

            // stop the windup drums
            if (iReelID == 3)
            {
                // Drums started when reel 2 lands fade out over 150 when reel 3 lands.
                assetMap_VegasHits.pSample_windup_drums2.SetFadeOut(150);
            }

            // bouncy sound
            if (iReelID > 0 && iReelID < (reelSet.GetNumberOfReels() - 1))
            {
                // Thumps apply only to middle reels 1 to 3. A reel thumps when it shows a 12 and
                // at least iReelID - 1 earlier reels show a 12, or the same with 13. Example: reel
                // 1 with a 12 thumps whenever it shows one (needs 0 earlier reels), reel 2 needs a
                // 12 on reel 0 or 1, reel 3 needs 12s on two of reels 0 to 2.
                if (GetNumberOfSymbolsThroughReel(iReelID, 12) >= (iReelID - 1) && reelSet.GetNumberOfSymbolsOnReel(iReelID, 12) > 0
                    || (GetNumberOfSymbolsThroughReel(iReelID, 13) >= (iReelID - 1) && reelSet.GetNumberOfSymbolsOnReel(iReelID, 13) > 0)
                )
                {
                    assetMap_VegasHits.pSamples_thump[iReelID - 1].Play();
                    if (iReelID == 2)
                    {
                        // On reel 2 a qualifying bonus symbol also starts the drums and issues a
                        // second stop request for reel 3, this time with a 1500 delay, after the
                        // zero-delay request made at the top of this method.
                        assetMap_VegasHits.pSample_windup_drums2.Play();
                        reelSet.StopReel(iReelID + 1, 1500);
                    }
                }
            }
        }

        /// <summary>
        /// Counts how many reels left of iReelID show the symbol type in visible rows 1 to N of the
        /// active set; the break counts each reel once. Example: reel 0 showing two 12s and reel 1
        /// showing one gives 2, not 3.
        /// </summary>
        private int GetNumberOfSymbolsThroughReel(int iReelID, int iSymbolType)
        {
            HydraReelSet set = GetCurrentlyActiveSet();
            int iNumberOfSymbols = 0;
            int i = 0;
            int j = 0;

            for (i = 0; i < iReelID; ++i)
            {
                for (j = 1; j < set.GetNumberOfVisibleRowsForReel(i) + 1; ++j)
                {
                    if (set.GetReel(i).GetReelSymbol(j).GetIndex() == iSymbolType)
                    {
                        iNumberOfSymbols++;
                        break;
                    }
                }
            }

            return iNumberOfSymbols;
        }

        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            // Only the wheel bonus (ID 0) plays a triggered voice-over.
            int iBonusID = GetCurrentBonusID();

            if (iBonusID == 0)
            {
                assetMap_VegasHits.pSample_transition_intro1_vox.Play();
            }
        }

        /// <summary>
        /// Sets up the bonus with the current unique ID; IDs that have no case here add nothing
        /// beyond the base call.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            switch (GetCurrentBonusID())
            {
                case 0: // Wheel Bonus
                    SetFreeSpinWinOffset(); // hack to get wins tallied for free spins happening after a wheel bonus
                    pSlotCelebrationManager.UpdateAccumulator();

                    // check to see which wheel is being played
                    if (GetReelSet(0).GetTotalNumberOfSymbolsOnReels(12, true) == 3)
                        InitBonusWheel();
                    else
                        InitMoneyWheel();

                    // The wheel was chosen above: exactly three 12s on set 0 start the bonus
                    // wheel, and any other trigger (three or more 13s, or four or more 12s) starts
                    // the money wheel. Example: 12,12,12 gives the bonus wheel, 12,12,12,12 the
                    // money wheel. Wheels are then reset and the transition pieces fade in over
                    // 500, drawn under the wheel.
                    wheelBonus.ResetAllWheels();

                    FadeTransitionPieces(PhantomUtil.PhantomGetTimeMS(), 0, 1, 500);
                    break;

                case 2: // Tally
                    InitTally();
                    break;

                case 3: // Chip Scatter Bonus
                    InitChipScatterBonus();
                    break;

                case 5: // Setup Locked Reels for Free Spins
                    InitSetupLockedSymbolsFS();
                    break;
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            // Handle the updates for dumping paylines and similar
            UpdateGameLayers();

            switch (GetCurrentBonusID())
            {
                case 0: // Wheel Bonus
                    wheelBonus.UpdateBonus();
                    // Payout status is checked only after the wheel reports it has finished.
                    if (wheelBonus.IsFinished())
                    {
                        CheckPayoutStatus();
                    }
                    break;

                case 2: // Tally
                    UpdateTally();
                    break;
            }
        }

        /// <summary>
        /// Clears any reel locks left on the prize's free-spin set and shows the bonus reels banner
        /// at once, dropping queued actions so an older fade cannot override it.
        /// </summary>
        public override void InitFreeSpinsTriggered()
        {
            base.InitFreeSpinsTriggered();

            HydraReelSet reelset = GetFSReelSetForPrizeID(iStoredWheelPrizeID);
            reelset.ResetAllLockedReels();

            pSprite_BonusReelsInPlay.ClearActionsQueue();
            pSprite_BonusReelsInPlay.SetFadeLevel(1);
        }

        /// <summary>
        /// Runs as bonus 5, which PushFrontFreeSpinsBonusToQueue nests inside free spins for
        /// locked-reel prizes. Prize 6 locks reel 0; 5 locks 3 and 4; 1 locks 4; 2 locks 0 and 4;
        /// 13 locks 1 and 3; 15 locks 0, 2 and 4; 3 and 11 lock 1 to 3.
        /// </summary>
        private void InitSetupLockedSymbolsFS()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iPrizeID = iStoredWheelPrizeID;
            int i = 0;
            HydraReelSet reelset = GetFSReelSetForPrizeID(iPrizeID);

            ResetCurrentLockedReels();

            if (iPrizeID == 6)
                bCurrentLockedReels[0] = true;
            else if (iPrizeID == 5)
            {
                bCurrentLockedReels[3] = true;
                bCurrentLockedReels[4] = true;
            }
            else if (iPrizeID == 1)
            {
                // Prize 1 starts its moving lock on reel 4 and snapshots the symbol types first,
                // so ChangeAllReelsBackToNormal can restore them each time the lock steps left.
                bCurrentLockedReels[4] = true;
                iCurrentLockedReel = 4;

                SaveCurrentSymbolTypes(iPrizeID);
                ChangeSymbolsOnReelToStackedSymbols(4, iPrizeID);
            }
            else if (iPrizeID == 2)
            {
                bCurrentLockedReels[0] = true;
                bCurrentLockedReels[4] = true;
            }
            else if (iPrizeID == 13)
            {
                bCurrentLockedReels[1] = true;
                bCurrentLockedReels[3] = true;
            }
            else if (iPrizeID == 15)
            {
                bCurrentLockedReels[0] = true;
                bCurrentLockedReels[2] = true;
                bCurrentLockedReels[4] = true;
            }
            else if (iPrizeID == 3 || iPrizeID == 11)
            {
                bCurrentLockedReels[1] = true;
                bCurrentLockedReels[2] = true;
                bCurrentLockedReels[3] = true;
            }

            // lock the reels, but exclude the prize id 1 because of the cascading lock wild reels
            if (iPrizeID != 1)
            {
                // Fixed-lock prizes mark each flagged reel locked on the free-spin set and fill it
                // with stacked symbols. Prize 1 leaves reel 4 unlocked on the reel set and instead
                // snaps the wild sprites onto it, since MoveWildsToReel sets positions directly
                // for reel 4.
                for (i = 0; i < bCurrentLockedReels.Length; ++i)
                {
                    if (bCurrentLockedReels[i])
                    {
                        reelset.GetReel(i).SetReelLocked(true);
                        ChangeSymbolsOnReelToStackedSymbols(i, iStoredWheelPrizeID);
                    }
                }
            }
            else
                MoveWildsToReel(fTime, 4, 0);

            // Called once the locks and symbol changes are in place, as the other bonus set-ups
            // do.
            CheckPayoutStatus();
        }

        /// <summary>
        /// True for the eight prizes that get a locked-reel set-up: 1, 2, 3, 5, 6, 11, 13 and 15.
        /// </summary>
        private bool IsPrizeALockedReelsPrize(int iPrizeID)
        {
            switch (iPrizeID)
            {
                case 1:
                case 2:
                case 3:
                case 5:
                case 6:
                case 11:
                case 13:
                case 15:
                    return true;
            }

            return false;
        }

        public override void ClearOverlaysAndSetSymbolTypes()
        {
            // After the base clear, while a locked-reel prize's free-spin set is active, the
            // current types are snapshotted and each locked reel is refilled, keeping the stacked
            // symbols on screen.
            base.ClearOverlaysAndSetSymbolTypes();
            int i = 0;

            // set all symbol types so symbols don't get removed
            if (IsPrizeALockedReelsPrize(iStoredWheelPrizeID) && GetFSReelSetForPrizeID(iStoredWheelPrizeID).GetIsActive())
            {
                SaveCurrentSymbolTypes(iStoredWheelPrizeID);

                for (i = 0; i < bCurrentLockedReels.Length; ++i)
                {
                    if (bCurrentLockedReels[i])
                        ChangeSymbolsOnReelToStackedSymbols(i, iStoredWheelPrizeID);
                }
            }
        }

        /// <summary>
        /// Snapshots four entries, rows 0 to 3, for each of the five reels from the prize's
        /// free-spin set, allocating new arrays on every call.
        /// </summary>
        private void SaveCurrentSymbolTypes(int iPrizeID)
        {
            int i = 0;
            int j = 1;
            for (i = 0; i < iPreviousSymbolTypes.Length; ++i)
            {
                iPreviousSymbolTypes[i] = new int[4];
                for (j = 0; j < iPreviousSymbolTypes[i].Length; ++j)
                {
                    iPreviousSymbolTypes[i][j] = GetSymbolImageIndex(GetFSReelSetForPrizeID(iPrizeID).GetReelSetID(), i, j);
                }
            }
        }

        /// <summary>
        /// Overwrites visible rows 1 to N of one reel on the prize's free-spin set: prize 11 fills
        /// with symbol 0, every other prize with wild symbol 15.
        /// </summary>
        private void ChangeSymbolsOnReelToStackedSymbols(int iReelID, int iPrizeID)
        {
            HydraReelSet reelSet = GetFSReelSetForPrizeID(iPrizeID);
            int i = 1;

            for (i = 1; i < reelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; ++i)
            {
                if (iPrizeID == 11)
                    reelSet.SetSymbolType(iReelID, i, 0);
                else
                    reelSet.SetSymbolType(iReelID, i, 15);
            }
        }

        /// <summary>
        /// Writes the snapshot back into visible rows 1 to N of every reel of the prize's free-spin
        /// set; a snapshot must have been taken first, and visible rows must not exceed 3 since
        /// each snapshot reel holds four entries.
        /// </summary>
        private void ChangeAllReelsBackToNormal(int iPrizeID)
        {
            HydraReelSet reelSet = GetFSReelSetForPrizeID(iPrizeID);
            int i = 0;
            int j = 1;
            for (i = 0; i < reelSet.GetNumberOfReels(); ++i)
            {
                for (j = 1; j < reelSet.GetNumberOfVisibleRowsForReel(i) + 1; ++j)
                {
                    reelSet.SetSymbolType(i, j, iPreviousSymbolTypes[i][j]);
                }
            }
        }

        /// <summary>
        /// Lower-wheel award callback. It stores the prize, then either hands over to the money
        /// wheel (prize 9) or applies the prize's free-spin change and puts free spins at the front
        /// of the bonus queue.
        /// </summary>
        private void HandleBonusWheelAwards(int iPrizeID)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            VegasHitsSymbol Symbol = null;

            iStoredWheelPrizeID = iPrizeID;

            if (iPrizeID == 9)
            {
                assetMap_VegasHits.pSample_loop1.SetFadeOut(250);
                assetMap_VegasHits.pSample_money_wheel.Play();
                // Restarts pSample_loop1 3666 after fTime, once the money wheel sample has had
                // time to play.
                pSprite_SoundController.QueuePlaySound(fTime + 3666,
                    assetMap_VegasHits.pSample_loop1, true);

                // Switching wheels also swaps the award callback, so the money wheel's result goes
                // to HandleMoneyWheelAwards and not back here.
                wheelBonus.SetWheelToUse(1);
                wheelBonus.SetExternalPrizeAwardFunction(HandleMoneyWheelAwards);
                wheelBonus.SwitchWheels(fTime);
                wheelBonus.ResetWheel();
                wheelBonus.SubmitResultIndices(new int[] { (mathModel as VegasHitsMathModel).GetUpperWheelStop() });
                wheelBonus.StartFirstSpin();
            }
            else
            {
                // Prize 7 marks reel set 1 as a super scatter set; prizes 0, 12, 4 and 8 make free
                // symbols 4, 5, 6 and 7 wild with the wild background. InitTally reverts all of
                // these after free spins.
                assetMap_VegasHits.pSample_Win_fanfare.Play();

                if (iPrizeID == 7)
                {
                    (GetReelSet(1) as VegasHitsReelSet).SetIsSuperScatterSet(true);
                }
                else if (iPrizeID == 0)
                {
                    Symbol = pSymbols_Free[4];
                }
                else if (iPrizeID == 12)
                {
                    Symbol = pSymbols_Free[5];
                }
                else if (iPrizeID == 4)
                {
                    Symbol = pSymbols_Free[6];
                }
                else if (iPrizeID == 8)
                {
                    Symbol = pSymbols_Free[7];
                }

                if (Symbol != null)
                {
                    Symbol.SetWildBehavior(true, true);
                    Symbol.SetBackground(assetMap_VegasHits.pTexture_WildSymbolBG);
                }

                // PushFront puts the free spins ahead of anything already queued.
                PushFrontFreeSpinsBonusToQueue(m_BonusQueue);
            }
        }

        private void ResetCurrentLockedReels()
        {
            int i = 0;

            for (i = 0; i < bCurrentLockedReels.Length; ++i)
            {
                bCurrentLockedReels[i] = false;
            }
        }

        /// <summary>
        /// Money-wheel award callback: queues the tally at the front and stores the win as upper
        /// prize times total bet, for example a prize of 20 at a total bet of 50 stores 1000.
        /// </summary>
        private void HandleMoneyWheelAwards(int iPrizeID)
        {
            PushFrontTallyBonusToQueue(m_BonusQueue);
            lStoredWinAmount = (mathModel as VegasHitsMathModel).GetUpperWheelPrize(iPrizeID) * GetTotalBetAmount(true);

            // With insta spins the amount is also broadcast as special event 99, cast to int.
            if (bInstaSpinsEnabled)
            {
                // update the credit meter
                SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(99, (int)lStoredWinAmount));
            }

            assetMap_VegasHits.pSample_Win_fanfare.Play();
        }

        /// <summary>
        /// Queues the same fade on all four pieces so they appear and vanish together.
        /// </summary>
        private void FadeTransitionPieces(float fTimeToStart, float fInitialFade, float fFinalFade, float fTimeToFade)
        {
            int i = 0;
            for (i = 0; i < pSprites_TransitionPieces.Length; ++i)
            {
                pSprites_TransitionPieces[i].QueueFade(fTimeToStart, fInitialFade, fFinalFade, fTimeToFade);
            }
        }

        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
            pList_HydraBaseCoords.ReplaceAt(0, assetMap_VegasHits.cl_VegasHits.GetRect(0));
        }

        /// <summary>
        /// Fills the snapshot with -1, then builds the track picker and the wheel object; spin
        /// speed 5000 and extra rotation 5 drop to 500 and 1 with insta spins. The lower-wheel
        /// callback is the default until a wheel is chosen.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            int i = 0;
            int j = 0;
            for (i = 0; i < iPreviousSymbolTypes.Length; ++i)
            {
                iPreviousSymbolTypes[i] = new int[4];
                for (j = 0; j < iPreviousSymbolTypes[i].Length; ++j)
                {
                    iPreviousSymbolTypes[i][j] = -1;
                }
            }

            rwr_ReelSpinTracker = new HydraRandomWithoutRepeat(0, assetMap_VegasHits.pSamples_rs.Length);
            wheelBonus = new VegasHitsWheelBonusObject(wheelMediaController, null, assetMap_VegasHits, bInstaSpinsEnabled);
            wheelBonus.SetSpinSpeed(5000);
            wheelBonus.SetExtraSpinRotation(5);

            if (bInstaSpinsEnabled)
            {
                wheelBonus.SetSpinSpeed(500);
                wheelBonus.SetExtraSpinRotation(1);
            }

            wheelBonus.SetExternalPrizeAwardFunction(HandleBonusWheelAwards);
        }

        /// <summary>
        /// Lower wheel: its result is the math model's lower wheel prize and the award goes to
        /// HandleBonusWheelAwards.
        /// </summary>
        private void InitBonusWheel()
        {
            wheelBonus.SetWheelToUse(0);
            wheelBonus.SetExternalPrizeAwardFunction(HandleBonusWheelAwards);
            wheelBonus.SubmitResultIndices(new int[] { (mathModel as VegasHitsMathModel).GetLowerWheelPrize() });
            wheelBonus.StartFirstSpin();
            wheelBonus.PlayIntro();
        }

        /// <summary>
        /// Upper wheel: its result is the math model's upper wheel stop and the award goes to
        /// HandleMoneyWheelAwards.
        /// </summary>
        private void InitMoneyWheel()
        {
            wheelBonus.SetWheelToUse(1);
            wheelBonus.SetExternalPrizeAwardFunction(HandleMoneyWheelAwards);
            wheelBonus.SubmitResultIndices(new int[] { (mathModel as VegasHitsMathModel).GetUpperWheelStop() });
            wheelBonus.StartFirstSpin();
            wheelBonus.PlayIntro();
        }

        /// <summary>
        /// Builds the tally timeline. After the base game it only plays the wheel outro; after free
        /// spins it undoes the prize changes, stops free-spin music and fades the transition pieces
        /// in. With a win it shows the congratulations panel and amount, otherwise a plain
        /// transition background, and it ends with a dummy action that UpdateTally waits on.
        /// </summary>
        private void InitTally()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Insta spins shrink the fades and the hold to 1 each.
            float fTransitionTime = bInstaSpinsEnabled ? 1 : 500;
            float fTimeToFade = bInstaSpinsEnabled ? 1 : 3500;
            float fSoundOffset = 1800;
            // The int overload of UnityEngine.Random.Range excludes its upper bound, so the ID is
            // 0, 1 or 2, one per congratulations sample below.
            int iRandomCongratulationsSoundID = UnityEngine.Random.Range(0, 3);
            PhantomSample sampleToPlay = null;

            if (!IsDoingFreeSpins)
            {
                wheelBonus.PlayWheelOutro(fTime);
            }
            else
            {
                (GetReelSet(1) as VegasHitsReelSet).SetIsSuperScatterSet(false);
                pSymbols_Free[4].SetWildBehavior(false, true);
                pSymbols_Free[4].SetBackground(assetMap_VegasHits.pTexture_BlackSymbolBG);
                pSymbols_Free[5].SetWildBehavior(false, true);
                pSymbols_Free[5].SetBackground(assetMap_VegasHits.pTexture_BlackSymbolBG);
                pSymbols_Free[6].SetWildBehavior(false, true);
                pSymbols_Free[6].SetBackground(assetMap_VegasHits.pTexture_BlackSymbolBG);
                pSymbols_Free[7].SetWildBehavior(false, true);
                pSymbols_Free[7].SetBackground(assetMap_VegasHits.pTexture_BlackSymbolBG);

                pSlotCelebrationManager.StopFreeSpinMusic(150);

                // this is for transitioning from free spins back to the main reel set
                FadeTransitionPieces(fTime, 0, 1, fTransitionTime);
            }

            assetMap_VegasHits.pSample_total_boxoutro_novox.Play();

            // Credits combine the money-wheel win and the free-spin win; iFreeSpinWinOffset joins
            // only the on-screen amount and the show-panel test. Example: 1000 from the money
            // wheel plus 250 from free spins gives 1250; with an offset of 100 the big text shows
            // 1350 while "Bonus Paid" reads 1250.
            lineInfoWheelPrize.creditsWon = lStoredWinAmount + m_i64FreeSpinWinAmount;

            if (lineInfoWheelPrize.creditsWon + iFreeSpinWinOffset > 0)
            {
                if (lineInfoWheelPrize.creditsWon > 0)
                    lineInfoWheelPrize.text = "Bonus Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(lineInfoWheelPrize.creditsWon, true, m_iBetPerLine >= 100, true, 1, true);
                else
                    lineInfoWheelPrize.text = string.Empty;

                pSprite_Tally.QueueChangeTexture(fTime, assetMap_VegasHits.pTexture_Congratulations);
                pSprite_Tally.QueueFade(fTime, 0, 1, fTransitionTime);

                pSprite_TallyFont.QueueFade(fTime, 0, 1, fTransitionTime);
                pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lineInfoWheelPrize.creditsWon + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, true, 1, true));

                // determine which random congratulations sound to play
                if (iRandomCongratulationsSoundID == 0)
                    sampleToPlay = assetMap_VegasHits.pSample_congrat_youve_won;
                else if (iRandomCongratulationsSoundID == 1)
                    sampleToPlay = assetMap_VegasHits.pSample_oh_man_ilove_this_town;
                else if (iRandomCongratulationsSoundID == 2)
                    sampleToPlay = assetMap_VegasHits.pSample_this_is_your_kinda_town;

                pSprite_Tally.QueuePlaySound(fTime + fSoundOffset, sampleToPlay, false);

                // Normal timing: fade in 500, hold 3500, so fade-out and the dummy action start
                // 4000 after the original fTime.
                fTime += fTransitionTime + fTimeToFade;

                // this is for transitional pieces for going back to normal spins
                FadeTransitionPieces(fTime, 1, 0, fTransitionTime);

                pSprite_TallyFont.QueueFade(fTime, 1, 0, fTransitionTime);
                pSprite_Tally.QueueFade(fTime, 1, 0, fTransitionTime);
            }
            else
            {
                pSprite_Tally.QueueChangeTexture(fTime, assetMap_VegasHits.pTexture_TransitionBackground);
                pSprite_Tally.QueueFade(fTime, 0, 1, fTransitionTime);

                // Without a win the hold is halved: fade-out starts 500 + 1750 = 2250 after the
                // original fTime.
                fTime += fTransitionTime + (fTimeToFade / 2);
                FadeTransitionPieces(fTime, 1, 0, fTransitionTime);
                pSprite_Tally.QueueFade(fTime, 1, 0, fTransitionTime);
            }

            pSprite_TallyDummyTimer.QueueDummyAction(fTime, 0);
        }

        // Note that this happens immediately after the wheel bonus is over
        private void UpdateTally()
        {
            // Once the dummy action from InitTally completes, it hides the banner, returns to the
            // base set, reports the prize with insta spins as event prize ID + 10, clears the lock
            // flags and continues the payout.
            if (pSprite_TallyDummyTimer.ActionsComplete())
            {
                // done
                pSprite_BonusReelsInPlay.ClearActionsQueue();
                pSprite_BonusReelsInPlay.SetFadeLevel(0);

                CalibrateNormalSpinsDuringTally();
                if (bInstaSpinsEnabled)
                    SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(iStoredWheelPrizeID + 10, (int)m_i64FreeSpinWinAmount));

                ResetCurrentLockedReels();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Does not call the base method. In the base game three or more 12s or three or more 13s
        /// on set 0 queue the wheel bonus; the chip scatter bonus is queued on every call, in base
        /// and free spins alike.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            if (!IsDoingFreeSpins)
            {
                if (GetReelSet(0).GetTotalNumberOfSymbolsOnReels(12, true) >= 3 || GetReelSet(0).GetTotalNumberOfSymbolsOnReels(13, true) >= 3)
                    AddBonusWheelBonusToQueue(theQueue);
            }

            AddChipScatterBonusToQueue(theQueue);
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            // The tally is queued after the last free spin, when the remaining count reaches 0.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
                AddTallyBonusToQueue(theQueue);
        }

        /// <summary>
        /// Wheel bonus, ID 0: shown for 5000 and left over 3000 unless insta spins. Its line lists
        /// the bonus symbols on set 0 and is added to that set's winning lines because payline info
        /// is shown.
        /// </summary>
        private void AddBonusWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 0;
            pBonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0.0f : 5000.0f;
            pBonusInfo.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 0.0f : 3000.0f;
            pBonusInfo.m_bUsePayoutTaskQueue = true;

            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            SetWinningLinesForBonus(pBonusInfo, 0);
            AddBonusToQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Free spins bonus, ID 1, with the math model's initial spin count for the stored prize;
        /// it goes to the front of the queue, ahead of the tally and other entries.
        /// </summary>
        private void PushFrontFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            pBonusInfo.iUniqueID = 1;
            pBonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0.0f : 3000.0f;
            pBonusInfo.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 0.0f : 3000.0f;
            pBonusInfo.m_bUsePayoutTaskQueue = true;

            pBonusInfo.iFreeSpinCount = (mathModel as VegasHitsMathModel).GetNumberOfInitialFreeSpins(iStoredWheelPrizeID);

            // add an extra free spins bonus for the FS locked reels
            if (IsPrizeALockedReelsPrize(iStoredWheelPrizeID))
            {
                // Locked-reel prizes nest bonus 5 in the free spins entry's own m_TaskQueue with
                // zero trigger and transition time; InitBonus sets up the locks when ID 5 comes
                // up.
                BonusInformation pFSExtraBonusInfo = new BonusInformation();
                pFSExtraBonusInfo.bHideHUDItems = false;
                pFSExtraBonusInfo.bNeedsToShowPaylineInfo = false;
                pFSExtraBonusInfo.eTaskType = BonusRoundTasks.BONUS;
                pFSExtraBonusInfo.iUniqueID = 5;

                pFSExtraBonusInfo.fTimeToShowTriggered = 0.0f;
                pFSExtraBonusInfo.fTimeToTransitionOutOf = 0.0f;

                pBonusInfo.m_TaskQueue.Add(pFSExtraBonusInfo);
            }

            theQueue.PushFront(pBonusInfo);
        }

        /// <summary>
        /// Appends the tally, ID 2, at the end of the queue; PushFrontTallyBonusToQueue builds the
        /// same entry but puts it first.
        /// </summary>
        private void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 2;
            pBonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0.0f : 3000.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0.0f;
            pBonusInfo.m_bUsePayoutTaskQueue = true;

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        private void PushFrontTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 2;
            pBonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0.0f : 3000.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0.0f;
            pBonusInfo.m_bUsePayoutTaskQueue = true;

            theQueue.PushFront(pBonusInfo);
        }

        /// <summary>
        /// Walks visible rows 1 to N of every reel in the given set and gathers each bonus-flagged
        /// symbol into a new line of the bonus's line type. The last bonus symbol found becomes the
        /// winning symbol and the count is how many were found. The line is kept in
        /// lineInfoWheelPrize for InitTally and added to the set's winning lines only when the
        /// bonus shows payline info.
        /// </summary>
        protected void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> pSymbolList = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pCurrImage = null;
            int iSet = iSetIDToQuery;
            int j = 0;
            int j2 = 0;

            WinningLineInfo retLine = new WinningLineInfo();
            retLine.winningLineType = pBonusInfo.line.winningLineType;

            for (j = 0; j < pListReelSets.At(iSet).GetNumberOfReels(); ++j)
            {
                for (j2 = 1; j2 < pListReelSets.At(iSet).GetNumberOfVisibleRowsForReel(j) + 1; ++j2)
                {
                    pCurrImage = pListReelSets.At(iSet).GetHydraSymbolImage(j, j2);
                    if (pCurrImage.IsBonusSymbol())
                    {
                        retLine.AddSymbolOfInterest(j, j2);
                        retLine.SetWinningHydraSymbol(pCurrImage);
                        pSymbolList.Add(pCurrImage);
                    }
                }
            }
            retLine.winningSymbolCount = pSymbolList.Size();
            retLine.SetSymbolsInPayline(pSymbolList);
            retLine.payboxColor = GetColorForBonusPaybox();
            lineInfoWheelPrize = retLine;

            if (pBonusInfo.bNeedsToShowPaylineInfo)
                pListReelSets.At(iSet).AddWinningLine(retLine);

            pBonusInfo.line = retLine;
        }

        /// <summary>
        /// Bonus payboxes use the first payline colour of the configuration.
        /// </summary>
        protected PhantomColor GetColorForBonusPaybox()
        {
            return pPaylineConfiguration.GetPaylineColors()[0];
        }

        private void FadeOutWinningSymbolSounds()
        {
            assetMap_VegasHits.pSample_logo_top_award_2pay.SetFadeOut(150);
            assetMap_VegasHits.pSample_reels.SetFadeOut(150);
            assetMap_VegasHits.pSample_roulette_wheel.SetFadeOut(150);
            assetMap_VegasHits.pSample_cards.SetFadeOut(150);
            assetMap_VegasHits.pSample_7s.SetFadeOut(150);
            assetMap_VegasHits.pSample_bar.SetFadeOut(150);
            assetMap_VegasHits.pSample_cherries.SetFadeOut(150);
            assetMap_VegasHits.pSample_dice.SetFadeOut(150);
        }

        /// <summary>
        /// Per spin: fades out symbol win sounds, clears the money-wheel win in the base game,
        /// pushes the bet per line into active renderers and steps the prize 1 lock.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            float fTime = PhantomUtil.PhantomGetTimeMS();
            int i = 0;
            HydraReelSet reelSet = null;

            FadeOutWinningSymbolSounds();

            // save the tally value for the base game
            if (!IsDoingFreeSpins)
                lStoredWinAmount = 0;

            for (i = 0; i < pListReelSets.Size(); ++i)
            {
                reelSet = GetReelSet(i);

                if (reelSet.GetIsActive())
                {
                    (reelSet.GetPaylineRenderer() as VegasHitsPaylineRenderer).SetBetPerLine(m_iBetPerLine);
                }
            }

            // exceptions for locks on free spins sets in free spins
            if (iStoredWheelPrizeID == 1)
            {
                // Prize 1 moving lock: once fewer than four free spins remain, each reset moves
                // the lock one reel left until it reaches reel 0, restores the snapshot symbols
                // and slides the wild sprites over 500. Example: with 3 spins left the lock goes
                // from reel 4 to 3, and the next reset moves it to 2.
                if (iCurrentLockedReel > 0 && m_iNumberOfFreeSpins < 4)
                {
                    bCurrentLockedReels[iCurrentLockedReel] = false;
                    iCurrentLockedReel--;
                    bCurrentLockedReels[iCurrentLockedReel] = true;

                    ChangeAllReelsBackToNormal(iStoredWheelPrizeID);
                    MoveWildsToReel(fTime, iCurrentLockedReel, 500);
                }
            }
        }

        /// <summary>
        /// Advances the wheel and every overlay sprite once per overlay update, so queued fades,
        /// moves, sounds and the tally dummy action progress only while this runs.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            int i = 0;

            wheelBonus.Update();
            pSprite_SoundController.Update();
            pSprite_Tally.Update();
            pSprite_TallyFont.Update();
            pSprite_TallyDummyTimer.Update();
            pSprite_BonusReelsInPlay.Update();

            // locked reels wild animations
            for (i = 0; i < pSprites_Wild.Length; ++i)
            {
                pSprites_Wild[i].Update();
            }

            for (i = 0; i < pSprites_TransitionPieces.Length; ++i)
            {
                pSprites_TransitionPieces[i].Update();
            }

            for (i = 0; i < pSprites_FSReelPlate.Length; ++i)
            {
                pSprites_FSReelPlate[i].Update();
            }
        }

        /// <summary>
        /// Free-spin plates and the banner are drawn after the base reel plate, on top of it.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();

            int i = 0;
            for (i = 0; i < pSprites_FSReelPlate.Length; ++i)
            {
                pSprites_FSReelPlate[i].Draw();
            }

            pSprite_BonusReelsInPlay.Draw();
        }

        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            // locked reels wild animations
            int i = 0;
            for (i = 1; i < pSprites_Wild.Length; ++i)
            {
                pSprites_Wild[i].Draw();
            }
        }

        /// <summary>
        /// Draw order: transition pieces, then the wheel, then the tally panel and its text, each
        /// over the previous.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            //Draws elements over the game

            //Helps draw over the reels and everything in the reels
            int i = 0;

            for (i = 0; i < pSprites_TransitionPieces.Length; ++i)
            {
                pSprites_TransitionPieces[i].Draw();
            }

            wheelBonus.Draw();

            pSprite_Tally.Draw();
            pSprite_TallyFont.Draw();
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();

            RenderGameLayers();
        }

        /// <summary>
        /// Builds dummy paylines from the active set at the current bets and, for payline payouts,
        /// hands them to the celebrations; the active set also gets the total bet before the base
        /// payout runs.
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            PhantomArrayList<WinningLineInfo> paylines = GetCurrentlyActiveSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

            if (bDoPaylinePayouts)
            {
                (pSlotCelebrationManager as VegasHitsSlotCelebrations).SetCurrentWinningLines(paylines);
            }

            // animation console needs some data on sets
            VegasHitsReelSet pVHReelSet = GetCurrentlyActiveSet();
            pVHReelSet.SetTotalBetAmount(GetTotalBetAmount(true));

            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
        }

        /// <summary>
        /// Returns the first active reel set in list order; if none is active, it returns the last
        /// set checked.
        /// </summary>
        private VegasHitsReelSet GetCurrentlyActiveSet()
        {
            int i = 0;
            VegasHitsReelSet pCurrReelSet = null;

            for (i = 0; i < pListReelSets.Size(); ++i)
            {
                pCurrReelSet = GetReelSet(i) as VegasHitsReelSet;
                if (pCurrReelSet.GetIsActive())
                    break;
            }

            return pCurrReelSet;
        }

        public override PhantomSample GetIntroMusic()
        {
            return assetMap_VegasHits.pSample_VH_Intro;
        }

        private void AddChipScatterBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 3;
            pBonusInfo.fTimeToShowTriggered = 0.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0.0f;
            pBonusInfo.m_bUsePayoutTaskQueue = false;

            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Symbols 8 to 11 are the chip symbols that get a chip pay in InitSymbolLists.
        /// </summary>
        private bool IsChipSymbol(int iSymbolType)
        {
            if (iSymbolType == 8 ||
                iSymbolType == 9 ||
                iSymbolType == 10 ||
                iSymbolType == 11)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Bonus 3: the active set builds its chip lines from the total bet, then the payout
        /// continues.
        /// </summary>
        private void InitChipScatterBonus()
        {
            VegasHitsReelSet reelset = GetCurrentlyActiveSet();

            reelset.SetupChipWinningLines(GetTotalBetAmount(true));

            CheckPayoutStatus();
        }

        /// <summary>
        /// Prize 10 uses set 3 and prize 14 set 2; every other prize, including -1 before any
        /// award, uses set 1.
        /// </summary>
        private HydraReelSet GetFSReelSetForPrizeID(int iPrizeID)
        {
            switch (iPrizeID)
            {
                case 10: return GetReelSet(3);
                case 14: return GetReelSet(2);
            }

            return GetReelSet(1);
        }

        /// <summary>
        /// Switches from set 0 to the prize's free-spin set: ends both payline cycles, randomises
        /// the free-spin reels, moves the active, visible and broadcast flags over, fades the
        /// transition pieces out over 500, plays the wheel outro and starts free-spin music.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();

            float fTime = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet MainReelSet = GetReelSet(0);
            HydraReelSet FSReelSet = GetFSReelSetForPrizeID(iStoredWheelPrizeID);

            MainReelSet.EndPaylineCycle(false);
            MainReelSet.SetIsActive(false);
            MainReelSet.SetIsVisible(false);
            MainReelSet.SetDoBroadcastLineInfo(false);

            FSReelSet.EndPaylineCycle(false);
            FSReelSet.RandomizeReels();
            FSReelSet.SetIsActive(true);
            FSReelSet.SetIsVisible(true);
            FSReelSet.SetDoBroadcastLineInfo(true);
            FadeTransitionPieces(fTime, 1, 0, 500);
            wheelBonus.PlayWheelOutro(fTime);

            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        /// <summary>
        /// Empty and without a base call, so the return to set 0 happens only in
        /// CalibrateNormalSpinsDuringTally.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
        }

        /// <summary>
        /// Called from UpdateTally. During free spins it reactivates set 0, retires the free-spin
        /// set and hides the wild sprites for locked-reel prizes; in the base game it changes
        /// nothing.
        /// </summary>
        private void CalibrateNormalSpinsDuringTally()
        {
            HydraReelSet reelSet = GetReelSet(0);
            HydraReelSet SecondaryReelSet = GetFSReelSetForPrizeID(iStoredWheelPrizeID);
            int i = 0;

            // go back to normal spins if free spins are going on
            if (IsDoingFreeSpins)
            {
                reelSet.SetIsActive(true);
                reelSet.SetIsVisible(true);
                reelSet.SetDoBroadcastLineInfo(true);

                SecondaryReelSet.EndPaylineCycle(false);
                SecondaryReelSet.SetIsActive(false);
                SecondaryReelSet.SetIsVisible(false);
                SecondaryReelSet.SetDoBroadcastLineInfo(false);

                if (IsPrizeALockedReelsPrize(iStoredWheelPrizeID))
                {
                    for (i = 0; i < pSprites_Wild.Length; ++i)
                    {
                        pSprites_Wild[i].SetFadeLevel(0);
                    }
                }
            }
        }

        /// <summary>
        /// Fades are queued with zero duration, so the plates swap at once whatever fDuration is,
        /// and all three free-spin plates fade in together.
        /// </summary>
        public override void FadeToFreeSpinReelPlate(float fDuration)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int i = 0;

            if (pSprites_FSReelPlate != null)
            {
                spriteReelPlate.QueueFade(fTime, 1, 0, 0);
                spriteFreeSpinReelPlate.QueueFade(fTime, 0, 1, 0);

                for (i = 0; i < pSprites_FSReelPlate.Length; ++i)
                {
                    pSprites_FSReelPlate[i].QueueFade(fTime, 0, 1, 0);
                }
            }
        }

        /// <summary>
        /// Also zero-length fades, so the base plate returns at once.
        /// </summary>
        public override void FadeBackToBaseReelPlate(float fDuration)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int i = 0;

            if (pSprites_FSReelPlate != null)
            {
                spriteReelPlate.QueueFade(fTime, 0, 1, 0);
                // The base plate is faded back in, and the free spin plates are faded from 1
                // to 0.
                spriteFreeSpinReelPlate.QueueFade(fTime, 1, 0, 0);

                for (i = 0; i < pSprites_FSReelPlate.Length; ++i)
                {
                    pSprites_FSReelPlate[i].QueueFade(fTime, 1, 0, 0);
                }
            }
        }

        /// <summary>
        /// Transition durations are 500, or 1 with insta spins.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return bInstaSpinsEnabled ? 1 : 500;
        }

        public override float GetTransitionIntoFreeSpinsFadeDuration()
        {
            return bInstaSpinsEnabled ? 1 : 500;
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return bInstaSpinsEnabled ? 1 : 500;
        }

        /// <summary>
        /// Shows all four wild sprites and targets row positions 0 to 3 of the given reel on the
        /// active set. For reel 4 they are placed at once; for other reels they move from their
        /// current spot over fDuration.
        /// </summary>
        private void MoveWildsToReel(float fTime, int iReelID, float fDuration)
        {
            int i = 0;

            for (i = 0; i < pSprites_Wild.Length; ++i)
            {
                PhantomPoint Start = pSprites_Wild[i].GetMidPosition();
                PhantomPoint End = GetCurrentlyActiveSet().GetSymbolMidPosition(iReelID, i);

                pSprites_Wild[i].SetFadeLevel(1);

                if (iReelID != 4)
                    pSprites_Wild[i].QueueMove(fTime, Start, End, fDuration);
                else
                    pSprites_Wild[i].SetMidPosition(End);
            }
        }

        /// <summary>
        /// Each paychart navigation handler plays the button click after the base behaviour.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e)
        {
            base.HandleShowPaycharts(e);

            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);

            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);

            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);

            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Each payline shows for twice the length of the cycle-results animation.
        /// </summary>
        public override float GetPaylineCycleInterval()
        {
            return (assetMap_VegasHits.pAEComp_CycleResultsAECompData.GetAnimationDuration() * 2.0F);
        }

        /// <summary>
        /// Returns the last lower-wheel prize, or -1 before any award.
        /// </summary>
        public int GetStoredLowerWheelPrize()
        {
            return iStoredWheelPrizeID;
        }
    }
}
