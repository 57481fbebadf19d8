/*
 * Defines one colossal-reel slot game on top of HydraColossalSlotGameHD. It loads its own asset
 * map and sets 5 normal and 5 colossal reels, with 4 and 12 rows and 100 paylines. From the math
 * model it builds two 58-entry symbol tables, main and free spins, with sizes, pays and wild,
 * scatter and tall-symbol rules, and feeds them to reel sets 0 and 1. Bonus flow is timed:
 * InitBonus queues fades and sounds from the current clock plus a dummy-timer action, and
 * UpdateBonus waits for that action, or a click, before calling CheckPayoutStatus. Landing
 * overlays are drawn clipped per reel area until cleared. InitAssetBundles must precede any asset
 * use, and InitMathModel must come before InitSymbolLists, which must come before InitReelSets.
 */
#pragma warning disable 1116, 1717, 1720
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.ForbiddenDragonsHD
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using RENNOTIA.Foundation;
    using RENNOTIA;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.Slot.Hydra;
    using RENNOTIA.Foundation.Slot.Hydra.ColossalHD;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// Under IL2CPP these three attributes remove the runtime null, array-bounds and divide-by-zero
    /// checks from this class's code. Symbol ids, reel indexes and row indexes used below must
    /// therefore stay inside their arrays, because a bad index is not stopped by a managed
    /// exception.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class ForbiddenDragonsHDSlotGame : HydraColossalSlotGameHD
    {
        /// <summary>
        /// Null until InitAssetBundles runs, and every texture, sample, particle system and
        /// coordinate loader read later in this class comes through it.
        /// </summary>
        public ForbiddenDragonsHDAssetMap assetMap_ForbiddenDragons;
        /// <summary>
        /// Indexed directly by symbol id for reel set 0. Ids 0 to 22 get the normal size and ids 23
        /// to 57 the colossal size. Clump ids 19 to 22 and 50 to 57 are skipped by InitSymbolLists,
        /// so those slots stay null.
        /// </summary>
        public HydraSymbol[] pSymbols_Main_Normal = new HydraSymbol[58];
        /// <summary>
        /// Same layout and rules as pSymbols_Main_Normal, but built from the free-spin tilemap and
        /// handed to reel set 1.
        /// </summary>
        public HydraSymbol[] pSymbols_Free_Normal = new HydraSymbol[58];
        /// <summary>
        /// Holds one overlay sprite per bonus symbol that lands on reels 0 to 4. PlayBonusLanding
        /// fills it, DrawBonusLandingSymbols draws it clipped to the normal area, and
        /// ClearOverlaysAndSetSymbolTypes empties it.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_NormalBonusLandingSprites;
        /// <summary>
        /// Counterpart of the normal list for reels 5 to 9, drawn clipped to the colossal area.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_ColossalBonusLandingSprites;
        /// <summary>
        /// Particle sprite that InitBonus fades in and then out at the start of the free-spin
        /// bonus. It also carries the open and intro sounds, and UpdateBonus later fades the intro
        /// sound out from this sprite.
        /// </summary>
        protected PhantomSprite pSprite_TransitionAnim;
        /// <summary>
        /// Starts at fade 0. InitBonus fades it in 800 ms into the bonus-start sequence and hides
        /// it at once when play returns to the base game.
        /// </summary>
        protected PhantomSprite pSprite_FiveXInfoText;
        /// <summary>
        /// Starts fully opaque, so it shows as soon as ShowPaylineBonusGraphic starts its
        /// particles. ResetSpinBasedVariables kills those particles when a new free spin resets.
        /// </summary>
        protected PhantomSprite pSprite_FiveXBonus;
        /// <summary>
        /// Particle sprite that plays while the game moves from the bonus back to the base game.
        /// </summary>
        protected PhantomSprite pSprite_TransitionAnimOut;
        /// <summary>
        /// Rotating info banner for the base game. It is disabled when the free-spin bonus starts
        /// and re-enabled, rewound to its first frame, when the base game resumes.
        /// </summary>
        protected HydraInfotext pInfoText_Base;

        public ForbiddenDragonsHDSlotGame() : base()
        {
        }

        public override void Awake()
        {
            base.Awake();
            UsePhantomSpriteMeshRenderablePixelHack = true;
        }

        public override PhantomSample GetIntroMusic()
        {
            return assetMap_ForbiddenDragons.pSample_Bonus_End_Transition;
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth,
            int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The Dictionary indexer throws KeyNotFoundException if this bundle name was not
            // loaded, so the bundle must be in pLoadedBundles before this override runs.
            assetMap_ForbiddenDragons = new ForbiddenDragonsHDAssetMap(pLoadedBundles["ForbiddenDragonsHD.unity3d"],
                stageWidth, stageHeight);
        }

        /// <summary>
        /// Base defaults are applied first and then overwritten here, so these values win.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = 100;
            m_iPaylinesBetCount = 100L;
            m_iNumberOfPaycharts = 5;
            nNumberOfNormalReels = 5;
            nNumberOfColossalReels = 5;
            // Computed after both reel counts are set: 5 + 5 = 10. Reels 0 to 4 are therefore the
            // normal set and 5 to 9 the colossal set, the split that PlayBonusLanding, the cheats
            // and the collectable filters rely on.
            nNumberOfTotalReels = nNumberOfNormalReels + nNumberOfColossalReels;
            nNumberOfNormalRows = 4;
            nNumberOfColossalRows = 12;
        }

        /// <summary>
        /// Returns the same 23 as GetNumberOfNormalSymbols and GetFirstColossalSymbolImageIndex.
        /// InitSymbolLists also splits sizes at id 23, so all four must change together.
        /// </summary>
        protected override int GetColossalSymbolHeightIndex()
        {
            return 23; // Index of the colossal symbol's height
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Configures collectables for reel set 0 (main) and reel set 1 (free spins), the same ids
        /// InitReelSets uses. It then adds one filter entry for each colossal reel 5 to 9 in both
        /// sets.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            // Set 0 and set 1 share the same second argument, 20, but pass different third
            // arguments, -1 and 94.
            collectableInfo.SetReelSetInfo(0, 20, -1);
            collectableInfo.SetReelSetInfo(1, 20, 94);
            // This is to help the divider reels generate. This will prevent a locked symbol when you are on a divider reel
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 5, 63); // Index 63 would be a black (aka 11's) on all colossal reels (main set)
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 6, 63); // Index 63 would be a black (aka 11's) on all colossal reels (main set)
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 7, 63); // Index 63 would be a black (aka 11's) on all colossal reels (main set)
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 8, 63); // Index 63 would be a black (aka 11's) on all colossal reels (main set)
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 9, 63); // Index 63 would be a black (aka 11's) on all colossal reels (main set)

            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 5, 63); // Index 63 would be a black (aka 11's) on all colossal reels (freespins set)
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 6, 63); // Index 63 would be a black (aka 11's) on all colossal reels (freespins set)
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 7, 63); // Index 63 would be a black (aka 11's) on all colossal reels (freespins set)
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 8, 63); // Index 63 would be a black (aka 11's) on all colossal reels (freespins set)
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 9, 63); // Index 63 would be a black (aka 11's) on all colossal reels (freespins set)
        }

        /// <summary>
        /// Builds one logo sprite centred on the "InfoText" rect of the game's coordinate loader
        /// and wraps it in a HydraInfotext that InitBonus enables and disables and
        /// RenderGameLogoAndInfoBanners draws.
        /// </summary>
        public override void InitInfotexts()
        {

            base.InitInfotexts();

            CoordLoader pLoader = assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon;

            PhantomRect infotextRect = pLoader.GetRect("InfoText");
            PhantomPoint center = infotextRect.Center();

            PhantomSprite p1Sprite = new PhantomSprite();
            p1Sprite.CreateFromPhantomTexture(assetMap_ForbiddenDragons.pTexture_LogoInfoText);
            p1Sprite.SetMidPosition(center);

            pInfoText_Base = new HydraInfotext(1, 3);
            pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
            pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(p1Sprite, ShowInfotext, HideInfotext);
            // The same sprite object is registered twice, so a fade queued through either entry
            // acts on that one sprite. ShowInfotext and HideInfotext only fade for index 0 and
            // return 0 for any other index.
            pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(p1Sprite, ShowInfotext, HideInfotext);

        }

        /// <summary>
        /// Queues a 250 ms fade from 0 to 1 starting at fStartTime, but only when iInfotextIndex is
        /// 0. It returns fCurrentTime - fStartTime, which is 0 because fCurrentTime is not advanced
        /// after the fade is queued, so the returned duration does not include the 250 ms fade.
        /// </summary>
        private float ShowInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
        {
            if (iInfotextIndex != 0)
            {
                return 0.0f;
            }

            float fCurrentTime = fStartTime;
            pSprite.QueueFade(fCurrentTime, 0.0f, 1.0f, 250.0f);

            return fCurrentTime - fStartTime;
        }

        /// <summary>
        /// Mirror of ShowInfotext: a 250 ms fade from 1 to 0 for index 0 only, also returning 0.
        /// </summary>
        private float HideInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
        {
            if (iInfotextIndex != 0)
            {
                return 0.0f;
            }

            float fCurrentTime = fStartTime;
            pSprite.QueueFade(fCurrentTime, 1.0f, 0.0f, 250.0f);
            return fCurrentTime - fStartTime;
        }

        #region pillars

        /// <summary>
        /// Creates a fresh paychart, adds six pages that share one background texture, then places
        /// each help texture at a numbered rect from coordLoader_ForbiddenDragon. The third
        /// argument of AddElementTexture runs from 0 to 5, one value for each page added, so an
        /// element's page follows from that number and not from call order.
        /// </summary>
        public override void InitPaycharts()
        {
            m_pPaychartObject = new HydraPaychart();

            // Rect 4 sets the payglass draw area, which is separate from the element rects 6 to 50
            // used below.
            m_pPaychartObject.SetPayglassDrawRect(assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(4));

            int i = 0;
            PhantomTexture pPageBackgroundTexture = assetMap_ForbiddenDragons.pTexture_HelpScreenBackGround;
            // Exactly six pages are added, so the page values 0 to 5 used below all exist. A page
            // value of 6 or more would need another AddPaychartPage call.
            for (i = 0; i < 6; i++)
                m_pPaychartObject.AddPaychartPage(pPageBackgroundTexture);

            // Page 0 elements. Rects 6, 7, 8, 9, 10 and 13 are reused on page 1, so the same
            // textures appear in the same spots on both pages.
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_Paytable,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(6), 0, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(0),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(7), 0, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_HelpBonusSymbol,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(8), 0, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_HelpWildSymbol,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(9), 0, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_Period,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(10), 0, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpSymbol.At(0),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(11), 0, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpSymbol.At(1),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(12), 0, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(1),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(13), 0, false);

            // Page 1 repeats the shared header elements and adds help symbols 2 to 9 at rects 14
            // to 21.
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_Paytable,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(6), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(0),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(7), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_HelpBonusSymbol,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(8), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_HelpWildSymbol,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(9), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(1),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(13), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpSymbol.At(2),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(14), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpSymbol.At(3),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(15), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpSymbol.At(4),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(16), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpSymbol.At(5),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(17), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpSymbol.At(6),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(18), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpSymbol.At(7),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(19), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpSymbol.At(8),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(20), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpSymbol.At(9),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(21), 1, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_Period,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(10), 1, false);

            // Page 2 has two images, each paired with a help text, at rects 22 to 25.
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_BaseGamePlay,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(22), 2, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(2),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(23), 2, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_ReelSet,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(24), 2, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(3),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(25), 2, false);

            // Page 3 mixes two images with six help texts. The touch button uses rect 31, which
            // sits between the text rects 27 to 30 and 32 to 33.
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_FreeSpinBonus,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(26), 3, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_TouchButton,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(31), 3, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(4),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(27), 3, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(5),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(28), 3, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(6),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(29), 3, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(7),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(30), 3, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(8),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(32), 3, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(9),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(33), 3, false);

            // Page 4 starts with the win-line image and two texts, then help pay entries 0 to 7 at
            // rects 37 to 44.
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_WinLine,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(34), 4, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(10),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(35), 4, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(11),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(36), 4, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(0),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(37), 4, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(1),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(38), 4, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(2),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(39), 4, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(3),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(40), 4, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(4),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(41), 4, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(5),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(42), 4, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(6),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(43), 4, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(7),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(44), 4, false);

            // Page 5 reuses the win-line image and text 10 at rects 34 and 35, then places help
            // pay entries 8 to 13 at rects 45 to 50.
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pTexture_WinLine,
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(34), 5, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPayText.At(10),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(35), 5, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(8),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(45), 5, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(9),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(46), 5, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(10),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(47), 5, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(11),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(48), 5, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(12),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(49), 5, false);
            m_pPaychartObject.AddElementTexture(assetMap_ForbiddenDragons.pList_HelpPay.At(13),
                assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(50), 5, false);
        }
        #endregion

        public override void InitMathModel()
        {
            base.InitMathModel();
            // Replaces the model set up by base.InitMathModel. InitSymbolLists, InitReelSets and
            // GetColossalReelMultiplier cast mathModel to ForbiddenDragonsHDMathModel, so putting
            // any other type here would make those casts throw InvalidCastException.
            mathModel = new ForbiddenDragonsHDMathModel();
            mathModel.SetMathLoader(assetMap_ForbiddenDragons.mathLoader_ForbiddenDragons);
            mathModel.InitMathVars();
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();

            // Runs after the base call so these game-specific reel plates replace whatever the
            // base assigned.
            reelPlateDrawable = assetMap_ForbiddenDragons.pTexture_ReelPlate;
            freeSpinReelPlateDrawable = assetMap_ForbiddenDragons.pTexture_FreeSpinReelPlateDrawable;
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
        }

        /// <summary>
        /// Builds both symbol tables with identical rules; only the animation tilemap (MainNormal
        /// or FreeNormal) and the target array differ. The math model must already be in place,
        /// because it decides which ids are scatter-style bonus symbols and what each id pays.
        /// </summary>
        protected override void InitSymbolLists()
        {
            int i = 0;

            #region coordloading

            CoordLoader pLoader = assetMap_Colossal_Graphics.coordLoader_HydraColossal;
            // Rects 156 and 157 of the shared colossal loader give the normal and colossal symbol
            // sizes. PlayBonusLanding reuses their heights for its landing offsets.
            PhantomRect originalNormalRect = pLoader.GetRect(156);
            PhantomRect originalColossalRect = pLoader.GetRect(157);

            float fSymbolNormalHeight = originalNormalRect.h;
            float fSymbolNormalWidth = originalNormalRect.w;

            float fSymbolColossalHeight = originalColossalRect.h;
            float fSymbolColossalWidth = originalColossalRect.w;

            #endregion

            // Visits ids 0 to 57. Clump ids 19 to 22 and 50 to 57 are skipped, so the highest id
            // actually built is 49, and the tilemap must hold at least 50 entries.
            for (i = 0; i < 58; i++)
            {
                if (IsClumpSymbol(i))
                {
                    continue;
                }

                float fSymbolHeight = 0.0f;
                float fSymbolWidth = 0.0f;

                // The size switches at id 23. For example, id 17 gets rect 156's width and height,
                // while ids 23 and 48 get rect 157's.
                if (i < 23)
                {
                    fSymbolHeight = fSymbolNormalHeight;
                    fSymbolWidth = fSymbolNormalWidth;
                }
                else
                {
                    fSymbolHeight = fSymbolColossalHeight;
                    fSymbolWidth = fSymbolColossalWidth;
                }

                HydraSymbol pNewSymbol = new HydraSymbol(i, assetMap_ForbiddenDragons.pAnimTilemap_MainNormal[i],
                    fSymbolWidth, fSymbolHeight);

                // Id 0 is the normal-size wild and id 23 the colossal wild. Each gets its own
                // after-effects composition set to play once, and both are marked wild after the
                // loops.
                if (i == 0)
                {
                    pNewSymbol.SetAECompAsSymbolAnimation(assetMap_ForbiddenDragons.ae_WildSymbol);
                    pNewSymbol.SetToAnimateOnce();
                }

                if (i == 23)
                {
                    pNewSymbol.SetAECompAsSymbolAnimation(assetMap_ForbiddenDragons.ae_ColossalWildSymbol);
                    pNewSymbol.SetToAnimateOnce();
                }

                // A bonus id takes its pay from the math model's scatter payout and has wild
                // behaviour turned off. Every other id takes the line pays from
                // GetHydraSymbolPays.
                if (((ForbiddenDragonsHDMathModel)mathModel).IsBonusSymbol(i))
                {
                    pNewSymbol.SetIsScatterSymbol(true);
                    pNewSymbol.SetSymbolPay(((ForbiddenDragonsHDMathModel)mathModel).GetScatterPayout(i));
                    pNewSymbol.SetWildBehavior(false, false);
                }
                else
                {
                    pNewSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                }

                // Only non-clump ids are written, so the array slots for 19 to 22 and 50 to 57
                // stay null.
                pSymbols_Main_Normal[i] = pNewSymbol;
            }

            // Second pass for reel set 1. It differs from the first pass only in using
            // pAnimTilemap_FreeNormal and writing to pSymbols_Free_Normal.
            for (i = 0; i < 58; i++)
            {
                if (IsClumpSymbol(i))
                {
                    continue;
                }

                float fSymbolHeight = 0.0f;
                float fSymbolWidth = 0.0f;

                if (i < 23)
                {
                    fSymbolHeight = fSymbolNormalHeight;
                    fSymbolWidth = fSymbolNormalWidth;
                }
                else
                {
                    fSymbolHeight = fSymbolColossalHeight;
                    fSymbolWidth = fSymbolColossalWidth;
                }

                HydraSymbol pNewSymbol = new HydraSymbol(i, assetMap_ForbiddenDragons.pAnimTilemap_FreeNormal[i],
                    fSymbolWidth, fSymbolHeight);

                if (i == 0)
                {
                    pNewSymbol.SetAECompAsSymbolAnimation(assetMap_ForbiddenDragons.ae_WildSymbol);
                    pNewSymbol.SetToAnimateOnce();
                }

                if (i == 23)
                {
                    pNewSymbol.SetAECompAsSymbolAnimation(assetMap_ForbiddenDragons.ae_ColossalWildSymbol);
                    pNewSymbol.SetToAnimateOnce();
                }

                if (((ForbiddenDragonsHDMathModel)mathModel).IsBonusSymbol(i))
                {
                    pNewSymbol.SetIsScatterSymbol(true);
                    pNewSymbol.SetSymbolPay(((ForbiddenDragonsHDMathModel)mathModel).GetScatterPayout(i));
                    pNewSymbol.SetWildBehavior(false, false);
                }
                else
                {
                    pNewSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                }

                pSymbols_Free_Normal[i] = pNewSymbol;
            }

            // Each SetupTallSymbol call gets the symbol, its own id and the first and last id of
            // its group. The groups are 1 to 4, 5 to 8, 24 to 31, 32 to 39, 17 to 18 and 48 to 49.
            // None of these ids is a clump id, so every array slot touched here is non-null.
            for (i = 1; i <= 4; i++)
            {
                SetupTallSymbol(pSymbols_Main_Normal[i], i, 1, 4);
                SetupTallSymbol(pSymbols_Free_Normal[i], i, 1, 4);
            }

            for (i = 5; i <= 8; i++)
            {
                SetupTallSymbol(pSymbols_Main_Normal[i], i, 5, 8);
                SetupTallSymbol(pSymbols_Free_Normal[i], i, 5, 8);
            }

            for (i = 24; i <= 31; i++)
            {
                SetupTallSymbol(pSymbols_Main_Normal[i], i, 24, 31);
                SetupTallSymbol(pSymbols_Free_Normal[i], i, 24, 31);
            }

            for (i = 32; i <= 39; i++)
            {
                SetupTallSymbol(pSymbols_Main_Normal[i], i, 32, 39);
                SetupTallSymbol(pSymbols_Free_Normal[i], i, 32, 39);
            }

            for (i = 17; i <= 18; i++)
            {
                SetupTallSymbol(pSymbols_Main_Normal[i], i, 17, 18);
                SetupTallSymbol(pSymbols_Free_Normal[i], i, 17, 18);
            }

            for (i = 48; i <= 49; i++)
            {
                SetupTallSymbol(pSymbols_Main_Normal[i], i, 48, 49);
                SetupTallSymbol(pSymbols_Free_Normal[i], i, 48, 49);
            }

            #region symbolRenderBehaviors

            // Render behaviour is set on ids 1, 4, 17, 18, 24, 31, 48 and 49. These are the first
            // and last ids of the groups 1 to 4, 24 to 31, 17 to 18 and 48 to 49, and groups 5 to
            // 8 and 32 to 39 get no such call.
            pSymbols_Main_Normal[1].SetRenderBehavior(true, true);
            pSymbols_Main_Normal[4].SetRenderBehavior(true, true);
            pSymbols_Main_Normal[17].SetRenderBehavior(true, true);
            pSymbols_Main_Normal[18].SetRenderBehavior(true, true);
            pSymbols_Main_Normal[24].SetRenderBehavior(true, true);
            pSymbols_Main_Normal[31].SetRenderBehavior(true, true);
            pSymbols_Main_Normal[48].SetRenderBehavior(true, true);
            pSymbols_Main_Normal[49].SetRenderBehavior(true, true);

            // Ids 17 and 18 (normal size) and 48 and 49 (colossal size) are marked as bonus
            // symbols that count toward the scatter total. TriggerFreeSpins and
            // TriggerWildTransferAndFreeSpins aim reels at ids 17 and 48.
            pSymbols_Main_Normal[17].SetIsBonusSymbol(true);
            pSymbols_Main_Normal[18].SetIsBonusSymbol(true);
            pSymbols_Main_Normal[17].SetScatterCountingBehavior(true);
            pSymbols_Main_Normal[18].SetScatterCountingBehavior(true);
            pSymbols_Main_Normal[48].SetIsBonusSymbol(true);
            pSymbols_Main_Normal[49].SetIsBonusSymbol(true);
            pSymbols_Main_Normal[48].SetScatterCountingBehavior(true);
            pSymbols_Main_Normal[49].SetScatterCountingBehavior(true);

            // These calls come after the loop, so any wild flags the loop set for ids 0 and 23 are
            // replaced here with (true, true).
            pSymbols_Main_Normal[0].SetWildBehavior(true, true);
            pSymbols_Main_Normal[23].SetWildBehavior(true, true);

            pSymbols_Free_Normal[1].SetRenderBehavior(true, true);
            pSymbols_Free_Normal[4].SetRenderBehavior(true, true);
            pSymbols_Free_Normal[17].SetRenderBehavior(true, true);
            pSymbols_Free_Normal[18].SetRenderBehavior(true, true);
            pSymbols_Free_Normal[24].SetRenderBehavior(true, true);
            pSymbols_Free_Normal[31].SetRenderBehavior(true, true);
            pSymbols_Free_Normal[48].SetRenderBehavior(true, true);
            pSymbols_Free_Normal[49].SetRenderBehavior(true, true);

            pSymbols_Free_Normal[17].SetIsBonusSymbol(true);
            pSymbols_Free_Normal[18].SetIsBonusSymbol(true);
            pSymbols_Free_Normal[17].SetScatterCountingBehavior(true);
            pSymbols_Free_Normal[18].SetScatterCountingBehavior(true);
            pSymbols_Free_Normal[48].SetIsBonusSymbol(true);
            pSymbols_Free_Normal[49].SetIsBonusSymbol(true);
            pSymbols_Free_Normal[48].SetScatterCountingBehavior(true);
            pSymbols_Free_Normal[49].SetScatterCountingBehavior(true);

            pSymbols_Free_Normal[0].SetWildBehavior(true, true);
            pSymbols_Free_Normal[23].SetWildBehavior(true, true);

            #endregion
        }

        /// <summary>
        /// Returns true for ids 19 to 22 and 50 to 57. For example, 21 gives true, so
        /// InitSymbolLists builds no symbol for it, while 23 and 49 give false.
        /// </summary>
        private bool IsClumpSymbol(int iSymbolType)
        {
            return IsMainClumpSymbol(iSymbolType) || IsColossalClumpSymbol(iSymbolType);
        }

        /// <summary>
        /// Covers the normal-size clump ids 19 to 22.
        /// </summary>
        private bool IsMainClumpSymbol(int iSymbolID)
        {
            return iSymbolID == 19 || // Played Scatter Land (used for animations)
                   iSymbolID == 20 || // Played Scatter Land 1 (used for animations)
                   iSymbolID == 21 || // Played Scatter Land Stay (used for animations)
                   iSymbolID == 22; // Needed to be the same here since coloossal lands as well
        }

        /// <summary>
        /// Covers the colossal clump ids 50 to 57.
        /// </summary>
        private bool IsColossalClumpSymbol(int iSymbolID)
        {
            return iSymbolID == 50 || // All Clumps (used for animations)
                   iSymbolID == 51 || // All Clumps 1 (used for animations)
                   iSymbolID == 52 || // All Clumps 2 (used for animations)
                   iSymbolID == 53 || // All Clumps 3 (used for animations)
                   iSymbolID == 54 || // All Clumps 4 (used for animations)
                   iSymbolID == 55 || // All Clumps 5 (used for animations)
                   iSymbolID == 56 || // All Clumps 6 (used for animations)
                   iSymbolID == 57; // Needed to be the same here since colossal lands as well
        }

        /// <summary>
        /// Set 0 is built from the main-game symbols and the math model's set 0 probabilities, and
        /// set 1 from the free-spin symbols and set 1 probabilities. Each set passes its symbol
        /// array for both symbol arguments. InitSymbolLists must already have filled both arrays.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();
            InitColossalReelSet(0, m_iBetPerLine, pSymbols_Main_Normal, pSymbols_Main_Normal,
                pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(),
                ((ForbiddenDragonsHDMathModel)mathModel).GetReelProbsForSet(0));
            InitColossalReelSet(1, m_iBetPerLine, pSymbols_Free_Normal, pSymbols_Free_Normal,
                pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(),
                ((ForbiddenDragonsHDMathModel)mathModel).GetReelProbsForSet(1));
        }

        /// <summary>
        /// Creates the overlay lists and every effect sprite this game draws. Only
        /// pSprite_FiveXBonus starts at fade 1; the others start at fade 0 and stay hidden until
        /// InitBonus queues a fade-in.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            pList_NormalBonusLandingSprites = new PhantomArrayList<PhantomSprite>();
            pList_ColossalBonusLandingSprites = new PhantomArrayList<PhantomSprite>();

            pSprite_TransitionAnim = new PhantomSprite();
            pSprite_TransitionAnim.CreateFromParticleSystem(assetMap_ForbiddenDragons.pParticle_Transition);
            // The intro transition is centred on rect 0 of the shared colossal loader.
            pSprite_TransitionAnim.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(0)
                .Center());
            pSprite_TransitionAnim.SetFadeLevel(0.0f);

            pSprite_TransitionAnimOut = new PhantomSprite();
            pSprite_TransitionAnimOut.CreateFromParticleSystem(assetMap_ForbiddenDragons.pParticle_TransitionOut);
            pSprite_TransitionAnimOut.SetMidPositionXY(0.5f, 0.5f);
            pSprite_TransitionAnimOut.SetFadeLevel(0.0f);

            pSprite_TallyScreen = new PhantomSprite();
            pSprite_TallyScreen.CreateFromAnimatingAEComposition(assetMap_ForbiddenDragons.ae_TallyScreen.Clone());
            pSprite_TallyScreen.SetMidPosition(assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(1)
                .Center());
            pSprite_TallyScreen.SetFadeLevel(0.0f);

            pSprite_TallyFont = new PhantomSprite();
            // Starts with empty text. InitBonus sets the tally amount when the tally bonus begins,
            // and SetDrawWithinWidth limits the text to rect 3's width.
            pSprite_TallyFont.CreateFromText(String.Empty, assetMap_ForbiddenDragons.pFont_TallyFont);
            pSprite_TallyFont.SetMidPosition(assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(3)
                .Center());
            pSprite_TallyFont.SetDrawWithinWidth(assetMap_ForbiddenDragons.coordLoader_ForbiddenDragon.GetRect(3).w);
            pSprite_TallyFont.SetFadeLevel(0.0f);

            pSprite_FiveXInfoText = new PhantomSprite();
            pSprite_FiveXInfoText.CreateFromAnimatingAEComposition(assetMap_ForbiddenDragons.ae_Free_Spins_InfoFiveX
                .Clone());
            pSprite_FiveXInfoText.SetMidPositionXY(0.5f, 0.5f);
            pSprite_FiveXInfoText.SetFadeLevel(0.0f);

            pSprite_FiveXBonus = new PhantomSprite();
            pSprite_FiveXBonus.CreateFromParticleSystem(assetMap_ForbiddenDragons.pParticle_InfoFiveX);
            pSprite_FiveXBonus.SetMidPositionXY(0.5f, 0.5f);
            // Visible from the start, so its particles show as soon as ShowPaylineBonusGraphic
            // calls QueueStartAnimation, with no separate fade-in.
            pSprite_FiveXBonus.SetFadeLevel(1.0f);
        }

        /// <summary>
        /// Kills the 5x particles at the start of each free spin's reset, so an effect started by a
        /// colossal win on one free spin does not continue into the next. Outside free spins
        /// nothing extra is queued.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

            if (IsDoingFreeSpins)
            {
                pSprite_FiveXBonus.QueueKillParticles(fCurrentTime);
            }
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // Gives the celebration manager this game's free-spin loop, bang-up loop and bang-up
            // end samples, in that order.
            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_ForbiddenDragons.pSample_Forbidden_Dragons_Loop,
                assetMap_ForbiddenDragons.pSample_Forbidden_Dragons_Bangup_Loop,
                assetMap_ForbiddenDragons.pSample_Forbidden_Dragons_Bangup_End);
        }

        /// <summary>
        /// Builds fixed cheat stops for two reel sets by ten reels, indexed as [set][reel][0] with
        /// one stop per reel. Set 0 is main and set 1 free spins, the same ids as InitReelSets. It
        /// then registers three buttons that force particular landings.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            int[][][] cheatArray = HydraUtil.CreateActiveReelStops(2, nNumberOfTotalReels);
            
            // Fixed stops for reel set 0, reels 0 to 9.
            cheatArray[0][0][0] = 73;
            cheatArray[0][1][0] = 24;
            cheatArray[0][2][0] = 134;
            cheatArray[0][3][0] = 133;
            cheatArray[0][4][0] = 55;
            cheatArray[0][5][0] = 11;
            cheatArray[0][6][0] = 160;
            cheatArray[0][7][0] = 104;
            cheatArray[0][8][0] = 110;
            cheatArray[0][9][0] = 118;

            // Fixed stops for reel set 1, reels 0 to 9.
            cheatArray[1][0][0] = 15;
            cheatArray[1][1][0] = 178;
            cheatArray[1][2][0] = 168;
            cheatArray[1][3][0] = 177;
            cheatArray[1][4][0] = 142;
            cheatArray[1][5][0] = 56;
            cheatArray[1][6][0] = 54;
            cheatArray[1][7][0] = 106;
            cheatArray[1][8][0] = 103;
            cheatArray[1][9][0] = 113;

            pCheatWindow.ActivateFreeSpinCheat(cheatArray);

            pCheatWindow.AddCustomCheat("Trigger Free Spins", TriggerFreeSpins, true);
            pCheatWindow.AddCustomCheat("Trigger Wild Transfer", TriggerWildTransfer, true);
            pCheatWindow.AddCustomCheat("Trigger Wild Transfer + FS", TriggerWildTransferAndFreeSpins, true);
        }

        /// <summary>
        /// Forces a free-spin trigger. Normal reels 0 to 4 each get a random stop that lands id 17,
        /// one of the bonus symbols, and colossal reels 5 to 9 get any random stop. Each reel's
        /// position is set first, and then the same stops are handed to the set as cheat stops.
        /// </summary>
        private void TriggerFreeSpins(ButtonEvent e)
        {
            int[][] pCheatStops = new int[nNumberOfTotalReels][];
            for (int i = 0; i < nNumberOfTotalReels; i++)
                pCheatStops[i] = new int[1];

            HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());

            pCheatStops[0][0] = pReelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(17);
            pCheatStops[1][0] = pReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(17);
            pCheatStops[2][0] = pReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(17);
            pCheatStops[3][0] = pReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(17);
            pCheatStops[4][0] = pReelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(17);
            pCheatStops[5][0] = pReelSet.GetReel(5).GetRandomReelStop();
            pCheatStops[6][0] = pReelSet.GetReel(6).GetRandomReelStop();
            pCheatStops[7][0] = pReelSet.GetReel(7).GetRandomReelStop();
            pCheatStops[8][0] = pReelSet.GetReel(8).GetRandomReelStop();
            pCheatStops[9][0] = pReelSet.GetReel(9).GetRandomReelStop();

            // pCheatStops has nNumberOfTotalReels (10) rows, so this loop relies on the chosen
            // reel set having no more than 10 reels.
            for (int i = 0; i < pReelSet.GetNumberOfReels(); i++)
            {
                pReelSet.GetReel(i).SetReelPosition(pCheatStops[i][0]);
            }

            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(pCheatStops);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        /// <summary>
        /// Normal reels 0 to 4 get fixed stops that depend on IsDoingFreeSpins; for example, reel 0
        /// uses 9 in free spins and 10 otherwise. Colossal reels 5 to 9 are random. Otherwise it
        /// follows the same position-then-cheat sequence as TriggerFreeSpins.
        /// </summary>
        private void TriggerWildTransfer(ButtonEvent e)
        {
            int[][] pCheatStops = new int[nNumberOfTotalReels][];
            for (int i = 0; i < nNumberOfTotalReels; i++)
                pCheatStops[i] = new int[1];

            HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());

            pCheatStops[0][0] = IsDoingFreeSpins ? 9 : 10;
            pCheatStops[1][0] = IsDoingFreeSpins ? 12 : 26;
            pCheatStops[2][0] = IsDoingFreeSpins ? 64 : 57;
            pCheatStops[3][0] = IsDoingFreeSpins ? 9 : 38;
            pCheatStops[4][0] = IsDoingFreeSpins ? 133 : 43;
            pCheatStops[5][0] = pReelSet.GetReel(5).GetRandomReelStop();
            pCheatStops[6][0] = pReelSet.GetReel(6).GetRandomReelStop();
            pCheatStops[7][0] = pReelSet.GetReel(7).GetRandomReelStop();
            pCheatStops[8][0] = pReelSet.GetReel(8).GetRandomReelStop();
            pCheatStops[9][0] = pReelSet.GetReel(9).GetRandomReelStop();

            for (int i = 0; i < pReelSet.GetNumberOfReels(); i++)
            {
                pReelSet.GetReel(i).SetReelPosition(pCheatStops[i][0]);
            }

            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(pCheatStops);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        /// <summary>
        /// Uses the same fixed normal-reel stops as TriggerWildTransfer. Colossal reels 5 to 9 each
        /// get a random stop that lands id 48, the colossal bonus symbol.
        /// </summary>
        private void TriggerWildTransferAndFreeSpins(ButtonEvent e)
        {
            int[][] pCheatStops = new int[nNumberOfTotalReels][];
            for (int i = 0; i < nNumberOfTotalReels; i++)
                pCheatStops[i] = new int[1];

            HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());

            pCheatStops[0][0] = IsDoingFreeSpins ? 9 : 10;
            pCheatStops[1][0] = IsDoingFreeSpins ? 12 : 26;
            pCheatStops[2][0] = IsDoingFreeSpins ? 64 : 57;
            pCheatStops[3][0] = IsDoingFreeSpins ? 9 : 38;
            pCheatStops[4][0] = IsDoingFreeSpins ? 133 : 43;
            pCheatStops[5][0] = pReelSet.GetReel(5).GetRandomReelStopForDesiredLandingSymbol(48);
            pCheatStops[6][0] = pReelSet.GetReel(6).GetRandomReelStopForDesiredLandingSymbol(48);
            pCheatStops[7][0] = pReelSet.GetReel(7).GetRandomReelStopForDesiredLandingSymbol(48);
            pCheatStops[8][0] = pReelSet.GetReel(8).GetRandomReelStopForDesiredLandingSymbol(48);
            pCheatStops[9][0] = pReelSet.GetReel(9).GetRandomReelStopForDesiredLandingSymbol(48);

            for (int i = 0; i < pReelSet.GetNumberOfReels(); i++)
            {
                pReelSet.GetReel(i).SetReelPosition(pCheatStops[i][0]);
            }

            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(pCheatStops);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

            if (GetCurrentBonusID() == HydraBonustypes.HYDRA_BASE_GAME_BONUS_ID)
            {
                // Runs after the base handler, and only when the trigger is the base-game bonus
                // id.
                SetFreeSpinWinOffset();
            }
        }

        /// <summary>
        /// Queues each bonus phase's visuals on sprite timelines measured from the current clock.
        /// Each phase ends with a pSprite_DummyTimer action that UpdateBonus waits for. With insta
        /// spins enabled, no visuals and no dummy action are queued by these branches.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            // Used as a frame count: each use below divides by 16 to turn it into a time.
            float fDummyDuration = 12f;

            if (GetCurrentBonusID() == HydraBonustypes.HYDRA_BASE_GAME_BONUS_ID)
            {
                pInfoText_Base.SetEnabled(false);

                if (!bInstaSpinsEnabled)
                {
                    // Bonus-start timeline from time t. The transition fades in over 250 ms with
                    // its open sound, the 5x info text fades in at t+800, and the dummy action and
                    // looping intro sound start at t+1100. Then 4000 × 12 / 16 = 3000 ms more puts
                    // the transition fade-out at t+4100.
                    pSprite_TransitionAnim.QueueFade(fCurrentTime, 0.0f, 1.0f, 250.0f);
                    pSprite_TransitionAnim.QueuePlaySound(fCurrentTime, assetMap_ForbiddenDragons.pSample_Vanhelsing_Bonus_Open);
                    pSprite_TransitionAnim.QueueStartAnimation(fCurrentTime);

                    pSprite_FiveXInfoText.QueueFade(fCurrentTime + 800.0f, 0.0f, 1.0f, 250.0f);
                    pSprite_FiveXInfoText.QueueStartAnimation(fCurrentTime);

                    fCurrentTime += 1100.0f;

                    // UpdateBonus calls CalibrateFreeSpins and CheckPayoutStatus once this action
                    // completes, so the bonus-start phase lasts about 1100 ms.
                    pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1.0f);

                    pSprite_TransitionAnim.QueuePlaySound(fCurrentTime, assetMap_ForbiddenDragons.pSample_Forbidden_Dragons_Intro, true);

                    fCurrentTime += 4000.0f * fDummyDuration / 16.0f;
                    pSprite_TransitionAnim.QueueFade(fCurrentTime, 1.0f, 0.0f, 250.0f);
                }
            }

            else if (GetCurrentBonusID() == HydraBonustypes.HYDRA_BONUS_CONTINUE_CLICKTOSTART_ID)
            {

            }
            else if (GetCurrentBonusID() == HydraBonustypes.HYDRA_BONUS_TALLY_ID)
            {
                // The free-spin music is stopped with a 0 argument as the tally starts. The tally
                // branch of UpdateBonus calls StopFreeSpinMusic again, with 250, when the tally
                // ends.
                pSlotCelebrationManager.StopFreeSpinMusic(0.0f);

                if (!bInstaSpinsEnabled)
                {
                    // The tally screen fades in at t, and its amount text fades in 350 ms later,
                    // at t+350. The text is the celebration manager's current value in pennies,
                    // abbreviated; the second formatting flag is true when m_iBetPerLine is 100 or
                    // more.
                    pSprite_TallyScreen.QueueFade(fCurrentTime, 0.0f, 1.0f, 250.0f);
                    pSprite_TallyScreen.QueueStartAnimation(fCurrentTime);

                    pSprite_TallyFont.QueueFade(fCurrentTime + 350.0f, 0.0f, 1.0f, 250.0f);

                    pSprite_TallyScreen.QueuePlaySound(fCurrentTime, assetMap_ForbiddenDragons.pSample_Forbidden_Dragons_Bonus_Tally);
                    pSprite_TallyFont.SetText(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(pSlotCelebrationManager.GetCurrentValue(),
                        m_iBetPerLine >= 100L, true, 1));

                    fCurrentTime += 3000.0f;
                    // The tally stays up for 3000 ms. After that, UpdateBonus fades the tally out
                    // and calls CheckPayoutStatus.
                    pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1.0f);
                }
            }
            else if (GetCurrentBonusID() == HydraBonustypes.HYDRA_BASE_GAME_ID)
            {
                pInfoText_Base.SetEnabled(true);
                pInfoText_Base.ResetToFirstFrame();

                if (!bInstaSpinsEnabled)
                {
                    // A zero-length fade, so the 5x info text disappears at once on the return to
                    // the base game.
                    pSprite_FiveXInfoText.QueueFade(fCurrentTime, 1.0f, 0.0f, 0.0f);

                    pSprite_TransitionAnimOut.QueueFade(fCurrentTime, 0.0f, 1.0f, 150.0f);
                    pSprite_TransitionAnimOut.QueueStartAnimation(fCurrentTime);

                    // From t, the out-transition fades in over 150 ms and the dummy action is
                    // queued at t+450. Then 1200 × 12 / 16 = 900 ms moves the out-transition's
                    // fade-out to t+900.
                    pSprite_DummyTimer.QueueDummyAction(fCurrentTime + 450.0f, 1.0f);

                    fCurrentTime += 1200.0f * fDummyDuration / 16.0f;

                    pSprite_TransitionAnimOut.QueueFade(fCurrentTime, 1.0f, 0.0f, 150.0f);
                }
            }
        }

        /// <summary>
        /// Does not call the base method; it queues every click-to-start element to fade in at
        /// fTime+3100 over 250 ms. With fTime = 1000, they begin at 4100 and are fully shown at
        /// 4350. The black overlay stops at 0.4 opacity, and the free-spin count text is set from
        /// m_iNumberOfFreeSpins before its fade is queued.
        /// </summary>
        protected override void InitClickToContinueBonus(float fTime)
        {
            pSprite_TouchToStartTop.QueueFade(fTime + 3100.0f, 0.0f, 1.0f, 250.0f);
            pSprite_TouchToStartBottom.QueueFade(fTime + 3100.0f, 0.0f, 1.0f, 250.0f);
            pSprite_TouchToStartLeft.QueueFade(fTime + 3100.0f, 0.0f, 1.0f, 250.0f);
            pSprite_TouchToStartRight.QueueFade(fTime + 3100.0f, 0.0f, 1.0f, 250.0f);
            pSprite_TouchToStartCenter.QueueFade(fTime + 3100.0f, 0.0f, 1.0f, 250.0f);
            pSprite_TouchToStartCenter.QueueStartAnimation(fTime + 3100.0f);

            pSprite_TouchToStartOverlay.QueueFade(fTime + 3100.0f, 0.0f, 1.0f, 250.0f);

            pSprite_BlackOverlay.QueueFade(fTime + 3100.0f, 0.0f, 0.4f, 250.0f);

            pSprite_FreeSpinsWonFont.SetText(m_iNumberOfFreeSpins.ToString());
            pSprite_FreeSpinsWonFont.QueueFade(fTime + 3100.0f, 0.0f, 1.0f, 250.0f);
            pSprite_FreeSpinsWonText.QueueFade(fTime + 3100.0f, 0.0f, 1.0f, 250.0f);
        }

        /// <summary>
        /// Advances whichever bonus phase is current. Every branch ends by calling
        /// CheckPayoutStatus, but only once its dummy-timer action is complete or, for
        /// click-to-start, a click or insta spins arrives.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            
            if (GetCurrentBonusID() == HydraBonustypes.HYDRA_BASE_GAME_BONUS_ID)
            {
                if (pSprite_DummyTimer.ActionsComplete())
                {
                    // CalibrateFreeSpins is called before CheckPayoutStatus, and both wait until
                    // the intro timeline's dummy action has finished.
                    CalibrateFreeSpins();
                    CheckPayoutStatus();
                }
            }

            else if (GetCurrentBonusID() == HydraBonustypes.HYDRA_BONUS_CONTINUE_CLICKTOSTART_ID)
            {
                // The check runs on each UpdateBonus call, so the phase holds until a
                // mouse-button-up is seen. Insta spins skip the wait and also skip fading out the
                // intro sound that InitBonus started.
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    pSlotCelebrationManager.StartFreeSpinMusic();

                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_TransitionAnim.QueueFadeOutSound(fCurrentTime, 0.0f, assetMap_ForbiddenDragons.pSample_Forbidden_Dragons_Intro, true);
                    }
                    
                    CheckPayoutStatus();
                }
            }

            else if (GetCurrentBonusID() == HydraBonustypes.HYDRA_BONUS_TALLY_ID)
            {
                if (pSprite_DummyTimer.ActionsComplete())
                {
                    if (!bInstaSpinsEnabled)
                    {
                        // Skipped under insta spins. Otherwise the music stops with a 250 argument
                        // and the tally font and screen fade out over 50 and 250 ms, with the
                        // screen's animation restarted at the same moment.
                        pSlotCelebrationManager.StopFreeSpinMusic(250.0f);

                        pSprite_TallyFont.QueueFade(fCurrentTime, 1.0f, 0.0f, 50.0f);
                        pSprite_TallyScreen.QueueFade(fCurrentTime, 1.0f, 0.0f, 250.0f);
                        pSprite_TallyScreen.QueueStartAnimation(fCurrentTime);
                    }

                    CheckPayoutStatus();
                }
            }
        }

        protected override bool ShouldGameAnticipateFullReelWilds()
        {
            return true;
        }

        /// <summary>
        /// Plays a landing sound and queues an overlay animation for a bonus symbol that lands on
        /// iReelID. A count of 1 plays the first trigger sound, and any count of 2 or more plays
        /// the second. The overlay's vertical position comes from GetMidPositionForBonusSymbol,
        /// adjusted by whether positions 1 and 2 of the reel also hold bonus symbols.
        /// </summary>
        protected override void PlayBonusLanding(int iReelID, float fTime)
        {
            base.PlayBonusLanding(iReelID, fTime);
            PhantomPoint ptOffset;
            ptOffset = GetMidPositionForBonusSymbol(iReelID);

            if (GetNumberOfBonusSymbolsSoFar(iReelID) == 1)
            {
                assetMap_ForbiddenDragons.pSample_Bonus_Trigger_1.Play();
            }
            else if (GetNumberOfBonusSymbolsSoFar(iReelID) == 2)
            {
                assetMap_ForbiddenDragons.pSample_Bonus_Trigger_2.Play();
            }
            else if (GetNumberOfBonusSymbolsSoFar(iReelID) == 3)
            {
                assetMap_ForbiddenDragons.pSample_Bonus_Trigger_2.Play();
            }
            else if (GetNumberOfBonusSymbolsSoFar(iReelID) >= 4)
            {
                assetMap_ForbiddenDragons.pSample_Bonus_Trigger_2.Play();
            }

            //NormalReel Bonus Symbol Landing
            if (iReelID < nNumberOfNormalReels)
            {
                // If we have a bonus symbol - above the landing symbol - adjust accordingly
                if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, 1).IsBonusSymbol())
                {
                    if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, 2).IsBonusSymbol())
                    {
                        // We have one above, and then the landing symbol is the "2nd in the chain"
                        ptOffset.y += (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(156).h/1.63f);
                    }
                    else
                    {
                        // We have one above, move it down
                        ptOffset.y -= (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(156).h / 2.6f );
                    }
                }
                else // We have no bonus symbol above the landing one - so move the center down
                {
                    ptOffset.y += (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(156).h / 1.63f);
                }
            }


            //Colossal Reel Bonus Symbol Landing
            else
            {
                // If we have a bonus symbol - above the landing symbol - adjust accordingly
                if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, 1).IsBonusSymbol())
                {
                    if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, 2).IsBonusSymbol())
                    {
                        // We have one above, and then the landing symbol is the "2nd in the chain"
                        ptOffset.y += (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(157).h /1.721f);
                    }
                    else
                    {
                        // We have one above, move it down
                        ptOffset.y -= (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(157).h / 2.3f );
                    }
                }
                else // We have no bonus symbol above the landing one - so move the center down
                {
                    ptOffset.y += (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(157).h / 1.721f);
                }
            }

            // Both a normal and a colossal overlay are built at the same offset. The branch below
            // keeps only the one matching the reel, and the other is discarded.
            PhantomSprite pSprite = new PhantomSprite();
            pSprite.CreateFromAnimatingAEComposition(assetMap_ForbiddenDragons.ae_BonusSymbol.Clone());
            pSprite.SetMidPosition(ptOffset);
            pSprite.SetFadeLevel(0.0f);

            PhantomSprite pColossalSprite = new PhantomSprite();
            pColossalSprite.CreateFromAnimatingAEComposition(assetMap_ForbiddenDragons.ae_ColossalBonusSymbol.Clone());
            pColossalSprite.SetMidPosition(ptOffset);
            pColossalSprite.SetFadeLevel(0.0f);

            // The overlay starts 375 ms after the landing time. It appears instantly and plays for
            // 1200 × endFrame / 16 ms, so an end frame of 32 gives 2400 ms. It is then hidden
            // instantly but stays in its list until ClearOverlaysAndSetSymbolTypes.
            fTime += 375.0f;

            if (iReelID < nNumberOfNormalReels)
            {
                pSprite.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                pSprite.QueueStartAnimation(fTime);

                fTime += 1200.0f * pSprite.GetAnimatingAEComp().GetEndFrame() / 16.0f;

                pSprite.QueueFade(fTime, 1.0f, 0.0f, 0.0f);

                pList_NormalBonusLandingSprites.Add(pSprite);
            }
            else
            {
                pColossalSprite.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                pColossalSprite.QueueStartAnimation(fTime);

                // The colossal overlay reads its end frame through GetAnimatingComposition, while
                // the normal one uses GetAnimatingAEComp.
                fTime += 1200.0f * pColossalSprite.GetAnimatingComposition().GetEndFrame() / 16.0f;

                pColossalSprite.QueueFade(fTime, 1.0f, 0.0f, 0.0f);

                pList_ColossalBonusLandingSprites.Add(pColossalSprite);
            }
        }

        /// <summary>
        /// Each overlay sprite is updated just before it is drawn, so queued fades and animations
        /// advance only through these calls. The draw order is landing symbols, then 5x particles,
        /// 5x info text, tally screen and tally font last.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            DrawBonusLandingSymbols();

            pSprite_FiveXBonus.Update();
            pSprite_FiveXBonus.Draw();

            pSprite_FiveXInfoText.Update();
            pSprite_FiveXInfoText.Draw();

            pSprite_TallyScreen.Update();
            pSprite_TallyScreen.Draw();

            pSprite_TallyFont.Update();
            pSprite_TallyFont.Draw();
        }

        /// <summary>
        /// Draws the base symbol overlay layer first, then the landing sprites. The normal list is
        /// clipped to the normal set's rect and the colossal list to the colossal set's rect, and
        /// the clip is unset after each. An empty list skips both its clip and its loop.
        /// </summary>
        private void DrawBonusLandingSymbols()
        {
            base.RenderSymbolOverlayLayer();
            if (pList_NormalBonusLandingSprites.Size() > 0)
            {
                DrawUtils.SetClipRect(GetRectForNormalSet());

                for (int i = 0; i < pList_NormalBonusLandingSprites.Size(); i++)
                {
                    pList_NormalBonusLandingSprites.At(i).Update();
                    pList_NormalBonusLandingSprites.At(i).Draw();
                }

                DrawUtils.UnSetClipRect();
            }

            if (pList_ColossalBonusLandingSprites.Size() > 0)
            {
                DrawUtils.SetClipRect(GetRectForColossalSet());

                for (int i = 0; i < pList_ColossalBonusLandingSprites.Size(); i++)
                {
                    pList_ColossalBonusLandingSprites.At(i).Update();
                    pList_ColossalBonusLandingSprites.At(i).Draw();
                }

                DrawUtils.UnSetClipRect();
            }
        }

        /// <summary>
        /// Advances and draws both transition sprites on the movie layer after the base content.
        /// </summary>
        public override void RenderMovieLayer()
        {
            base.RenderMovieLayer();

            pSprite_TransitionAnim.Update();
            pSprite_TransitionAnim.Draw();

            pSprite_TransitionAnimOut.Update();
            pSprite_TransitionAnimOut.Draw();
        }

        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();

            // The banner is neither updated nor drawn while a big win is showing, so its rotation
            // pauses. The cast requires pSlotCelebrationManager to be a
            // HydraColossalSlotCelebrationsHD.
            if (!((HydraColossalSlotCelebrationsHD)pSlotCelebrationManager).CurrentlyDoingBigWin())
            {
                pInfoText_Base.Update();
                pInfoText_Base.Draw();
            }
        }

        protected override PhantomParticleSystem GetTransferBorderParticles(int row, int reel)
        {
            // The asset map's jagged array is indexed [row][reel], so the caller's row and reel
            // must fall within its bounds.
            return assetMap_ForbiddenDragons.pParticle_FireTransfer[row][reel];
        }

         protected override int GetNumberOfNormalSymbols()
        {
            // Matches the size split at id 23 in InitSymbolLists and the value returned by
            // GetColossalSymbolHeightIndex.
            return 23;
        }

        protected override int GetFirstColossalSymbolImageIndex()
        {
            return 23;
        }

        public override void ClearOverlaysAndSetSymbolTypes()
        {
            // The previous spin's landing overlays are dropped before the base call.
            pList_NormalBonusLandingSprites.Clear();
            pList_ColossalBonusLandingSprites.Clear();

            base.ClearOverlaysAndSetSymbolTypes();
        }

        protected override float GetDelayBeforeColossalReelsStop()
        {
            // Returned as a fixed delay of 1700.
            return 1700.0f;
        }

        protected override int GetNumberOfFreeSpinsAwarded()
        {
            // Adds the bonus count so far on the last reel (index 10 - 1 = 9) to
            // iNumberOfBonusSymbolsBeforeTransfer and passes the total to the math model. For
            // example, 3 + 1 passes 4 to GetNumberOfInitialFreeSpins.
            return mathModel.GetNumberOfInitialFreeSpins(GetNumberOfBonusSymbolsSoFar(nNumberOfTotalReels - 1) + iNumberOfBonusSymbolsBeforeTransfer);
        }

        protected override int GetNumberOfRetriggerSpinsAwarded()
        {
            // Uses the same combined count as GetNumberOfFreeSpinsAwarded, but asks the math model
            // for the retrigger award.
            return mathModel.GetNumberOfRetriggerFreeSpins(GetNumberOfBonusSymbolsSoFar(nNumberOfTotalReels - 1) + iNumberOfBonusSymbolsBeforeTransfer);
        }

        protected override void PlayBonusTallySound()
        {
            base.PlayBonusTallySound();
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
        }

        protected override void StartPaylineCycling(int iSetID)
        {
            base.StartPaylineCycling(iSetID);

            // Runs after the base starts cycling, so the wild animations start on the winning
            // lines of the same set.
            StartAllWildAnimations(iSetID);
        }

        protected override void EndHeatMeter()
        {
            base.EndHeatMeter();

            // The 5x particle effect starts only when a colossal line wins during free spins. In
            // the base game this check runs but shows nothing.
            bool bHasColossalWinningPayline = DoesColossalHaveWinningLine();

            if (bHasColossalWinningPayline && IsDoingFreeSpins)
            {
                ShowPaylineBonusGraphic();
            }
        }

        /// <summary>
        /// Asks the reel set for its dummy paylines at the current total bet and bet per line, then
        /// stops at the first line whose paylineIndex is not a multiple of 4. For example, indexes
        /// 0, 4 and 8 do not count, while 1, 2, 3 and 5 do. An empty list returns false.
        /// </summary>
        private bool DoesColossalHaveWinningLine()
        {
            bool bHasColossalWinningPayline = false;
            int iSetID = GetAppropriateReelSet();

            PhantomArrayList<WinningLineInfo> pWinningLinesForSpin =
                pListReelSets.At(iSetID).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

            for (int i = 0; i < pWinningLinesForSpin.Size(); i++)
            {
                if (pWinningLinesForSpin.At(i).paylineIndex % 4 != 0)
                {
                    bHasColossalWinningPayline = true;
                    break;
                }
            }

            return bHasColossalWinningPayline;
        }

        private void ShowPaylineBonusGraphic()
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();

            // Only the animation start is queued; fade level 1 was set in InitPhantomSprites.
            // ResetSpinBasedVariables kills the particles on the next free spin.
            pSprite_FiveXBonus.QueueStartAnimation(fCurTime);
        }

        public override int GetColossalReelMultiplier(int iPaylineID)
        {
            // During free spins every payline gets the math model's single free-spin colossal
            // multiplier, and iPaylineID is ignored. Otherwise the base rule decides.
            if (IsDoingFreeSpins)
            {
                return ((ForbiddenDragonsHDMathModel)mathModel).GetFreeSpinsColossalMultiplier();
            }
            else
            {
                return base.GetColossalReelMultiplier(iPaylineID);
            }
        }

        /// <summary>
        /// For each current winning line, checks only the first winningSymbolCount symbols in that
        /// line and starts the NORMAL_PAYLINE animation on any that are wild. A wild shared by
        /// several winning lines has its animation started once per line.
        /// </summary>
        private void StartAllWildAnimations(int iSetID)
        {
            PhantomArrayList<WinningLineInfo> pWinningLinesInCurrentSpin = pListReelSets.At(iSetID).GetCurrentWinningLines();

            for (int i = 0; i < pWinningLinesInCurrentSpin.Size(); i++)
            {
                WinningLineInfo eachWinningLine = pWinningLinesInCurrentSpin.At(i);
                PhantomArrayList<HydraSymbol> symbols = eachWinningLine.GetSymbolsInPayline();

                for (int j = 0; j < eachWinningLine.winningSymbolCount; j++)
                {
                    HydraSymbol pCurrentSymbol = symbols.At(j);

                    if (pCurrentSymbol.SymbolIsWild())
                    {
                        pCurrentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
                    }
                }
            }
        }
    }
}
