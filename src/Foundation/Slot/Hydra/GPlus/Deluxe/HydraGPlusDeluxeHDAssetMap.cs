/*
 * Loads the HD G Plus Deluxe art into public fields in an InitializeAssets override that first
 * runs the base version. It fetches particle systems, four compositions and several textures, then
 * builds tile maps and big-win meter and chase-light animations. Each animation comes in three
 * variants that differ only in a value taken from fPhantomAPSBigWin, fPhantomAPSSuperWin or
 * fPhantomAPSMegaWin. A second group of branded textures, plus the start-button animation, depends
 * on HydraGPlusDeluxeSlotGame.CONFIG_UsingBrandedGraphics, which is read once while the method
 * runs. The tally font and HD coordinate loader come last.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
    public class HydraGPlusDeluxeHDAssetMap : AssetMap
    {
        #region Public Phantom Assets Access Variables
        public PhantomTexture pTexture_BigWinHilite;
        public PhantomTexture pTexture_Searchlight;
        public PhantomTexture pTexture_SearchlightBase;
        public PhantomTexture pTexture_SmallHighlight2;
        public PhantomTexture pTexture_Sparkle;

        public PhantomTexture pTexture_AmazingText;
        public PhantomTexture pTexture_AwesomeText;
        public PhantomTexture pTexture_ExcellentText;
        public PhantomTexture pTexture_FantasticText;
        public PhantomTexture pTexture_ImpossibleText;
        public PhantomTexture pTexture_InconceivableText;
        public PhantomTexture pTexture_IncredibleText;
        public PhantomTexture pTexture_MagnificentText;
        public PhantomTexture pTexture_OutstandingText;
        public PhantomTexture pTexture_TerrificText;
        public PhantomTexture pTexture_UnbelievableText;

        public PhantomTexture pTexture_BigWinBackground;
        public PhantomTexture pTexture_BigWinMeterCore;

        /// <summary>
        /// Built from strBigWin, so its names are in the order BigWinText, SuperBigWinText,
        /// MegaBigWinText. Code that picks an entry by position depends on that order.
        /// </summary>
        public PhantomTileMap pTileMap_BigWinText;
        public PhantomTileMap pTileMap_Exclamations;
        /// <summary>
        /// Center, Left and Right meter pieces, each with a plain, Super and Mega variant. All
        /// three variants of a piece share one tile map.
        /// </summary>
        public AnimatingTileMap pAnim_BigWinMeterCenter;
        public AnimatingTileMap pAnim_BigWinMeterLeft;
        public AnimatingTileMap pAnim_BigWinMeterRight;
        public AnimatingTileMap pAnim_BigWinMeterCenterSuper;
        public AnimatingTileMap pAnim_BigWinMeterLeftSuper;
        public AnimatingTileMap pAnim_BigWinMeterRightSuper;
        public AnimatingTileMap pAnim_BigWinMeterCenterMega;
        public AnimatingTileMap pAnim_BigWinMeterLeftMega;
        public AnimatingTileMap pAnim_BigWinMeterRightMega;
        /// <summary>
        /// Left and Right chase lights, each in three variants over one shared tile map per side.
        /// </summary>
        public AnimatingTileMap pAnim_ChaseLightsRight;
        public AnimatingTileMap pAnim_ChaseLightsLeft;
        public AnimatingTileMap pAnim_ChaseLightsRightSuper;
        public AnimatingTileMap pAnim_ChaseLightsLeftSuper;
        public AnimatingTileMap pAnim_ChaseLightsRightMega;
        public AnimatingTileMap pAnim_ChaseLightsLeftMega;

        public PhantomFont pFont_Tally;

        public PhantomParticleSystem pParticleSys_Unity_GPlus_Fireworks;
        public PhantomParticleSystem pParticleSys_TitleGlow;
        public PhantomParticleSystem pParticleSys_MoreFSAwarded;
        public PhantomParticleSystem pParticleSys_AnticipationFrameG_Plus5x4;
        public PhantomParticleSystem pParticleSys_3Gems;
        public PhantomParticleSystem pParticleSys_2Coins;
        public PhantomParticleSystem pParticleSys_1Sparkles;

        public AnimatingAEComposition pAEComp_SymbolHighlights;
        public AnimatingAEComposition pAEComp_SymbolHighlights2;
        public AnimatingAEComposition pAEComp_SearchLightAnimRight;
        public AnimatingAEComposition pAEComp_SearchLightAnimLeft;
        public AnimatingAEComposition pAEComp_AmazingText;
        public AnimatingAEComposition pAEComp_AwesomeText;
        public AnimatingAEComposition pAEComp_ExcellentText;
        public AnimatingAEComposition pAEComp_FantasticText;
        public AnimatingAEComposition pAEComp_ImpossibleText;
        public AnimatingAEComposition pAEComp_InconceivableText;
        public AnimatingAEComposition pAEComp_IncredibleText;
        public AnimatingAEComposition pAEComp_MagnificentText;
        public AnimatingAEComposition pAEComp_OutstandingText;

        public CoordLoader pCoordsHD;
        #endregion

        #region Branded Template Variables
        // Branded template assets
        public PhantomTexture pTexture_MoreSpinsAwarded;
        /// <summary>
        /// All fields in this group except pFont_BigWin are loaded under names that become empty,
        /// or None_ for the start-button core, when branded graphics are off.
        /// </summary>
        public PhantomTexture pTexture_FreeSpinsAwardedText;
        public PhantomTexture pTexture_ReelFrameCore;
        public PhantomTexture pTexture_ReelFrameLeft;
        public PhantomTexture pTexture_ReelFrameRight;
        public PhantomTexture pTexture_TallyScreenCenter;
        public PhantomTexture pTexture_TallyScreenBottom;
        public PhantomTexture pTexture_TallyScreenLeft;
        public PhantomTexture pTexture_TallyScreenRight;
        public PhantomTexture pTexture_StartButtonBottom;
        public PhantomTexture pTexture_StartButtonLeft;
        public PhantomTexture pTexture_StartButtonRight;
        public PhantomTexture pTexture_StartButtonTop;
        public AnimatingTileMap pAnim_StartButtonCore;
        public PhantomTexture pTexture_StartButtonOnClickOverlay;
        public PhantomFont pFont_BigWin;
        #endregion

        #region Public Functions.
        /// <summary>
        /// Passes the caller's stage size through unchanged.
        /// </summary>
        public HydraGPlusDeluxeHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }
        /// <summary>
        /// Runs base.InitializeAssets first, then fetches tile maps before the animations that use
        /// them. The branded names are chosen before any branded texture is requested.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            // Animations And Particles
            pParticleSys_Unity_GPlus_Fireworks = GetParticleSystem("Unity_GPlus_Fireworks");
            pParticleSys_TitleGlow = GetParticleSystem("TitleGlow");
            pParticleSys_MoreFSAwarded = GetParticleSystem("MoreFSAwarded");
            pParticleSys_AnticipationFrameG_Plus5x4 = GetParticleSystem("AnticipationFrameG_Plus_5x4");
            pParticleSys_3Gems = GetParticleSystem("3Gems");
            pParticleSys_2Coins = GetParticleSystem("2Coins");
            // The field is loaded from SparklesParticle, while the standard-definition map loads
            // 1Sparkles for its matching field.
            pParticleSys_1Sparkles = GetParticleSystem("SparklesParticle");

            // Each composition name is the field's suffix plus AECompData; for example,
            // SymbolHighlights becomes SymbolHighlightsAECompData.
            pAEComp_SymbolHighlights = GetAeComposition("SymbolHighlightsAECompData");
            pAEComp_SymbolHighlights2 = GetAeComposition("SymbolHighlights2AECompData");
            pAEComp_SearchLightAnimRight = GetAeComposition("SearchLightAnimRightAECompData");
            pAEComp_SearchLightAnimLeft = GetAeComposition("SearchLightAnimLeftAECompData");

            pTexture_BigWinHilite = GetPhantomTextureFromJSON("BigWinHilite");
            pTexture_Searchlight = GetPhantomTextureFromJSON("Searchlight");
            pTexture_SearchlightBase = GetPhantomTextureFromJSON("SearchlightBase");
            pTexture_SmallHighlight2 = GetPhantomTextureFromJSON("SmallHighlight2");
            pTexture_Sparkle = GetPhantomTextureFromJSON("Sparkle");
            pTexture_BigWinBackground = GetPhantomTextureFromJSON("BigWinBackground");
            pTexture_BigWinMeterCore = GetPhantomTextureFromJSON("BigWinMeterCore");

            // Eleven names, whose order becomes the entry order of pTileMap_Exclamations.
            string[] strExclamations = new string[]
            {
                "AmazingText",
                "AwesomeText",
                "ExcellentText",
                "FantasticText",
                "ImpossibleText",
                "InconceivableText",
                "IncredibleText",
                "MagnificentText",
                "OutstandingText",
                "TerrificText",
                "UnbelievableText"
            };
            // Each meter piece has three names: the first has no suffix, then come _02 and _03.
            // This makes Length - 1 below equal to 2.
            string[] strBigWinMeterCenter = new string[]
            {
                "BigWinMeterCenter",
                "BigWinMeterCenter_02",
                "BigWinMeterCenter_03"
            };
            string[] strBigWinMeterLeft = new string[]
            {
                "BigWinMeterLeft",
                "BigWinMeterLeft_02",
                "BigWinMeterLeft_03"
            };
            string[] strBigWinMeterRight = new string[]
            {
                "BigWinMeterRight",
                "BigWinMeterRight_02",
                "BigWinRight_03"
            };

            string[] strBigWin = new string[]
            {
                "BigWinText",
                "SuperBigWinText",
                "MegaBigWinText"
            };

            pTileMap_BigWinText = GetPhantomTileMap(strBigWin);
            pTileMap_Exclamations = GetPhantomTileMap(strExclamations);
            // The three meter tile maps are kept only as locals; only the animations built from
            // them are stored in fields.
            PhantomTileMap pBigWinMeterCenter = GetPhantomTileMap(strBigWinMeterCenter);
            PhantomTileMap pBigWinMeterLeft = GetPhantomTileMap(strBigWinMeterLeft);
            PhantomTileMap pBigWinMeterRight = GetPhantomTileMap(strBigWinMeterRight);

            // Chase-light tile maps are requested with one name ending in an underscore rather
            // than a name list, so their entry count is read back with GetNumFrames below.
            PhantomTileMap pChaseLightsRight = GetPhantomTileMap("ChaseLightsRight_");
            PhantomTileMap pChaseLightsLeft = GetPhantomTileMap("ChaseLightsLeft_");

            // One value per tier is shared by the meter and chase-light animations. Changing
            // fPhantomAPSSuperWin, for example, changes all five Super variants at once.
            float fPhantomAPSBigWin = 6f;
            float fPhantomAPSSuperWin = 10f;
            float fPhantomAPSMegaWin = 16f;

            // Each call passes the tile map twice and, as the fifth argument, Length - 1 of its
            // name array. With 3 names, that argument is 2.
            pAnim_BigWinMeterCenter = new AnimatingTileMap(pBigWinMeterCenter, pBigWinMeterCenter, 0, 0, strBigWinMeterCenter.Length - 1, fPhantomAPSBigWin, true, 0f);
            pAnim_BigWinMeterCenterSuper = new AnimatingTileMap(pBigWinMeterCenter, pBigWinMeterCenter, 0, 0, strBigWinMeterCenter.Length - 1, fPhantomAPSSuperWin, true, 0f);
            pAnim_BigWinMeterCenterMega = new AnimatingTileMap(pBigWinMeterCenter, pBigWinMeterCenter, 0, 0, strBigWinMeterCenter.Length - 1, fPhantomAPSMegaWin, true, 0f);
            pAnim_BigWinMeterLeft = new AnimatingTileMap(pBigWinMeterLeft, pBigWinMeterLeft, 0, 0, strBigWinMeterLeft.Length - 1, fPhantomAPSBigWin, true, 0f);
            pAnim_BigWinMeterLeftSuper = new AnimatingTileMap(pBigWinMeterLeft, pBigWinMeterLeft, 0, 0, strBigWinMeterLeft.Length - 1, fPhantomAPSSuperWin, true, 0f);
            pAnim_BigWinMeterLeftMega = new AnimatingTileMap(pBigWinMeterLeft, pBigWinMeterLeft, 0, 0, strBigWinMeterLeft.Length - 1, fPhantomAPSMegaWin, true, 0f);
            pAnim_BigWinMeterRight = new AnimatingTileMap(pBigWinMeterRight, pBigWinMeterRight, 0, 0, strBigWinMeterRight.Length - 1, fPhantomAPSBigWin, true, 0f);
            pAnim_BigWinMeterRightSuper = new AnimatingTileMap(pBigWinMeterRight, pBigWinMeterRight, 0, 0, strBigWinMeterRight.Length - 1, fPhantomAPSSuperWin, true, 0f);
            pAnim_BigWinMeterRightMega = new AnimatingTileMap(pBigWinMeterRight, pBigWinMeterRight, 0, 0, strBigWinMeterRight.Length - 1, fPhantomAPSMegaWin, true, 0f);
            // Here the fifth argument is GetNumFrames() - 1, because the chase-light names are not
            // listed in this method. A tile map reporting 8 frames would pass 7.
            pAnim_ChaseLightsLeft = new AnimatingTileMap(pChaseLightsLeft, pChaseLightsLeft, 0, 0, pChaseLightsLeft.GetNumFrames() - 1, fPhantomAPSBigWin, true, 0f);
            pAnim_ChaseLightsLeftSuper = new AnimatingTileMap(pChaseLightsLeft, pChaseLightsLeft, 0, 0, pChaseLightsLeft.GetNumFrames() - 1, fPhantomAPSSuperWin, true, 0f);
            pAnim_ChaseLightsLeftMega = new AnimatingTileMap(pChaseLightsLeft, pChaseLightsLeft, 0, 0, pChaseLightsLeft.GetNumFrames() - 1, fPhantomAPSMegaWin, true, 0f);
            pAnim_ChaseLightsRight = new AnimatingTileMap(pChaseLightsRight, pChaseLightsRight, 0, 0, pChaseLightsRight.GetNumFrames() - 1, fPhantomAPSBigWin, true, 0f);
            pAnim_ChaseLightsRightSuper = new AnimatingTileMap(pChaseLightsRight, pChaseLightsRight, 0, 0, pChaseLightsRight.GetNumFrames() - 1, fPhantomAPSSuperWin, true, 0f);
            pAnim_ChaseLightsRightMega = new AnimatingTileMap(pChaseLightsRight, pChaseLightsRight, 0, 0, pChaseLightsRight.GetNumFrames() - 1, fPhantomAPSMegaWin, true, 0);

            // Branded template assets
            bool useBrands = HydraGPlusDeluxeSlotGame.CONFIG_UsingBrandedGraphics;
            // With branding on, each texture request below uses the asset name; with it off, each
            // gets string.Empty instead.
            string strPhantomMoreSpinsAwarded = useBrands ? "MoreSpinsAwarded" : string.Empty;
            string strPhantomFreeSpinsAwardedText = useBrands ? "FreeSpinsAwardedText" : string.Empty;
            string strPhantomReelFrameCore = useBrands ? "ReelFrameCore" : string.Empty;
            string strPhantomReelFrameLeft = useBrands ? "ReelFrameLeft" : string.Empty;
            string strPhantomReelFrameRight = useBrands ? "ReelFrameRight" : string.Empty;
            string strPhantomTallyScreenCenter = useBrands ? "TallyScreenCenter" : string.Empty;
            string strPhantomTallyScreenBottom = useBrands ? "TallyScreenBottom" : string.Empty;
            string strPhantomTallyScreenLeft = useBrands ? "TallyScreenLeft" : string.Empty;
            string strPhantomTallyScreenRight = useBrands ? "TallyScreenRight" : string.Empty;
            string strPhantomStartButtonBottom = useBrands ? "StartButtonBottom" : string.Empty;
            string strPhantomStartButtonLeft = useBrands ? "StartButtonLeft" : string.Empty;
            string strPhantomStartButtonRight = useBrands ? "StartButtonRight" : string.Empty;
            // The top piece uses StartButtonTop_01, while the other start-button pieces have no
            // numeric suffix.
            string strPhantomStartButtonTop = useBrands ? "StartButtonTop_01" : string.Empty;
            string strPhantomStartButtonOnClickOverlay = useBrands ? "StartButtonOnlickOverlay" : string.Empty;
            // Unlike the texture names, the core tile-map name falls back to None_ rather than to
            // an empty string. pStartButtonCore is then used below whichever way the flag is set.
            string strPhantomStartButtonCore = useBrands ? "StartButtonCore_" : "None_";

            pTexture_MoreSpinsAwarded = GetPhantomTextureFromJSON(strPhantomMoreSpinsAwarded);
            pTexture_FreeSpinsAwardedText = GetPhantomTextureFromJSON(strPhantomFreeSpinsAwardedText);

            pTexture_ReelFrameCore = GetPhantomTextureFromJSON(strPhantomReelFrameCore);
            pTexture_ReelFrameLeft = GetPhantomTextureFromJSON(strPhantomReelFrameLeft);
            pTexture_ReelFrameRight = GetPhantomTextureFromJSON(strPhantomReelFrameRight);

            pTexture_TallyScreenCenter = GetPhantomTextureFromJSON(strPhantomTallyScreenCenter);
            pTexture_TallyScreenBottom = GetPhantomTextureFromJSON(strPhantomTallyScreenBottom);
            pTexture_TallyScreenLeft = GetPhantomTextureFromJSON(strPhantomTallyScreenLeft);
            pTexture_TallyScreenRight = GetPhantomTextureFromJSON(strPhantomTallyScreenRight);

            pTexture_StartButtonBottom = GetPhantomTextureFromJSON(strPhantomStartButtonBottom);
            pTexture_StartButtonLeft = GetPhantomTextureFromJSON(strPhantomStartButtonLeft);
            pTexture_StartButtonRight = GetPhantomTextureFromJSON(strPhantomStartButtonRight);
            pTexture_StartButtonTop = GetPhantomTextureFromJSON(strPhantomStartButtonTop);
            pTexture_StartButtonOnClickOverlay = GetPhantomTextureFromJSON(strPhantomStartButtonOnClickOverlay);

            // The tile map returned here is read by GetNumFrames and passed to the animation below
            // in both branded and unbranded mode.
            PhantomTileMap pStartButtonCore = GetPhantomTileMap(strPhantomStartButtonCore);
            pFont_BigWin = GetPhantomFont("Fonts1", "BigWinFont_");

            // Uses a fixed 1.2f where the win animations pass a tier value. Its fifth argument
            // comes from GetNumFrames() - 1, as with the chase lights.
            pAnim_StartButtonCore = new AnimatingTileMap(pStartButtonCore, pStartButtonCore, 0, 0, pStartButtonCore.GetNumFrames() - 1, 1.2f, true, 0f);

            // Fonts
            pFont_Tally = GetPhantomFont("Fonts1", "TallyFont_");
            // The HD coordinate loader is loaded last, and no earlier step in this method reads
            // it.
            pCoordsHD = GetCoordLoader("GPlusDeluxeBaseHDScreenCoords");
        }
        #endregion
    }
}
