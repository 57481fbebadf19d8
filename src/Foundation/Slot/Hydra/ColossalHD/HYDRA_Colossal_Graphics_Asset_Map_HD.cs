/*
 * Sets up the HD graphics for the same slot game and the base of its math model.
 * HydraColossalGraphicsAssetMapHD.InitializeAssets first lets the AssetMap base load what it
 * knows. It then fetches textures, tile maps, AE compositions, particle systems, fonts and a
 * coordinate loader by name into public fields that other code reads afterwards. Tile maps are
 * loaded before the AnimatingTileMap wrappers that reuse them, with three update rates for each
 * meter part and chase-light strip. HydraColossalMathClassHD holds reel probabilities for two reel
 * sets and leaves the bonus-symbol tests and scatter payouts to subclasses.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD
{
    /// <summary>
    /// The HydraColossal graphics asset map, defines and loads game graphics for the slot.
    /// </summary>
    public class HydraColossalGraphicsAssetMapHD : AssetMap
    {
        //animating exclamation text

		public PhantomTexture[] pTexture_Texts = new PhantomTexture[11];
		
		#region DATA STRUCTURES
        private const int NUMBER_OF_NON_ALPHA = 1;

        private const int NUMBER_OF_ALPHA = 2;

        private const string UNBELIEVABLE_TEXT = "UnbelievableText";

        private const string TERRIFIC_TEXT = "TerrificText";

        private const string OUTSTANDING_TEXT = "OutstandingText";

        private const string MAGNIFICENT_TEXT = "MagnificentText";

        private const string INCREDIBLE_TEXT = "IncredibleText";

        private const string INCONCEIVABLE_TEXT = "InconceivableText";

        private const string IMPOSSIBLE_TEXT = "ImpossibleText";

        private const string FANTASTIC_TEXT = "FantasticText";

        private const string EXCELLENT_TEXT = "ExcellentText";

        private const string AWESOME_TEXT = "AwesomeText";

        private const string AMAZING_TEXT = "AmazingText";

        public PhantomTexture pTexture_HelpInterface;
        public PhantomTexture pTexture_NormalReelFrame;
        public PhantomTexture pTexture_ColossalReelFrame;

        public PhantomTexture pTexture_BigWinBackground;
        public PhantomTexture pTexture_HeatMeter;
        public PhantomTexture pTexture_RetriggerScreen;

        public PhantomTexture pTexture_SearchlightBase;
        public PhantomTexture pTexture_Searchlight;

        public PhantomTexture pTexture_FreeSpinsWonText;

        public PhantomTexture pTexture_BigWinCore;
        public PhantomTexture pTexture_BigWinTitle;
        public PhantomTexture pTexture_SuperBigWinTitle;
        public PhantomTexture pTexture_MegaBigWinTitle;

        public PhantomTexture pTexture_TouchToStartTop;
        public PhantomTexture pTexture_TouchToStartBottom;
        public PhantomTexture pTexture_TouchToStartLeft;
        public PhantomTexture pTexture_TouchToStartRight;

        public PhantomTexture pTexture_TouchToStartOverlay;

        public PhantomTileMap pTileMap_BigWinMeterCenter;
        public PhantomTileMap pTileMap_BigWinMeterLeft;
        public PhantomTileMap pTileMap_BigWinMeterRight;

        public PhantomTileMap pTileMap_TouchToStartCenter;

        public PhantomTileMap pTileMap_ChaseLightsLeft;
        public PhantomTileMap pTileMap_ChaseLightsRight;

        /// <summary>
        /// Each meter part and chase-light strip gets three wrappers over one shared tile map that
        /// differ only in update rate: normal 6, super 10 and mega 16.
        /// </summary>
        public AnimatingTileMap pAnimTileMap_BigWinMeterCenter;
        public AnimatingTileMap pAnimTileMap_BigWinMeterCenterSuper;
        public AnimatingTileMap pAnimTileMap_BigWinMeterCenterMega;

        public AnimatingTileMap pAnimTileMap_BigWinMeterLeft;
        public AnimatingTileMap pAnimTileMap_BigWinMeterLeftSuper;
        public AnimatingTileMap pAnimTileMap_BigWinMeterLeftMega;

        public AnimatingTileMap pAnimTileMap_BigWinMeterRight;
        public AnimatingTileMap pAnimTileMap_BigWinMeterRightSuper;
        public AnimatingTileMap pAnimTileMap_BigWinMeterRightMega;

        public AnimatingTileMap pAnimTileMap_MainSet_Anticipation;
        public AnimatingTileMap pAnimTileMap_ColossalSet_Anticipation;

        public AnimatingTileMap pAnimTileMap_TouchToStartCenter;

        public AnimatingTileMap pAnimTileMap_ChaseLightsLeft;
        public AnimatingTileMap pAnimTileMap_ChaseLightsLeftSuper;
        public AnimatingTileMap pAnimTileMap_ChaseLightsLeftMega;

        public AnimatingTileMap pAnimTileMap_ChaseLightsRight;
        public AnimatingTileMap pAnimTileMap_ChaseLightsRightSuper;
        public AnimatingTileMap pAnimTileMap_ChaseLightsRightMega;

        public PhantomFont pFont_TallyFont;
        public PhantomFont pFont_RetriggerFont;
        public PhantomFont pFont_FreeSpinsFont;

		public PhantomTexture pTexture_UnbelievableText;
		public PhantomTexture pTexture_TerrificText;
		public PhantomTexture pTexture_OutstandingText;
		public PhantomTexture pTexture_MagnificentText;
		public PhantomTexture pTexture_IncredibleText;
        public PhantomTexture pTexture_ImpossibleText;
        public PhantomTexture pTexture_FantasticText;
        public PhantomTexture pTexture_ExcellentText;
        public PhantomTexture pTexture_AwesomeText;
        public PhantomTexture pTexture_AmazingText;
        public PhantomTexture pTexture_InconceivableText;

        public AnimatingAEComposition ae_SymbolHighlightsSmall;
        public AnimatingAEComposition ae_SymbolHighlights;
        public AnimatingAEComposition ae_SearchLightAnimationRight;
        public AnimatingAEComposition ae_SearchLightAnimationLeft;
        public AnimatingAEComposition ae_SymbolHighlightsSmallTall;
        public AnimatingAEComposition ae_SymbolHighlightsTall;

        #endregion

        #region ETERNALS
        /// <summary>
        /// InitializeAssets passes these names to GetAeComposition for the four symbol-highlight
        /// compositions.
        /// </summary>
        private const string AE_SYMBOL_HIGHLIGHTS_SMALL = "SymbolHighlightsSmallAECompData";

		private const string AE_SYMBOL_HIGHLIGHTS_SMALL_TALL = "SymbolHighlightsSmallTallAECompData";

        private const string AE_SYMBOL_HIGHLIGHTS = "SymbolHighlightsAECompData";
		private const string AE_SYMBOL_HIGHLIGHTS_TALL = "SymbolHighlightsTallAECompData";

        private const string PARTICLE_UNITY_FIREWORKS = "Unity_Fireworks";
        private const string PARTICLE_TITLE_GLOW = "TitleGlow";
        private const string PARTICLE_MORE_FREESPINS_AWARDED = "MoreFSAwarded";
        private const string PARTICLE_ANTICIPATION_SMALL_FRAME_COLOSSAL = "ColossalAnticipation2";
        private const string PARTICLE_ANTICIPATION_FRAME_COLOSSAL = "ColossalAnticipation1";
        private const string PARTICLE_3_GEMS = "3Gems";
        private const string PARTICLE_2_COINS = "2Coins";
        private const string PARTICLE_1_SPARKLES = "1Sparkles";

        /// <summary>
        /// COLOSSAL_UNITY_COORDS feeds GetCoordLoader, and FONTS feeds GetPhantomFont for all three
        /// fonts.
        /// </summary>
        private const string COLOSSAL_UNITY_COORDS = "ColossalHDUnityCoords";
        private const string FONTS = "Font1"; //all the fonts used for the game
        public PhantomParticleSystem pParticle_BigWin;
        public PhantomParticleSystem pParticle_SuperBigWin;
        public PhantomParticleSystem pParticle_MegaBigWin;
        public PhantomParticleSystem pParticle_Fireworks;
        public PhantomParticleSystem pParticle_TitleGlow;
        public PhantomParticleSystem pParticle_MoreFreeSpinsAwarded;
        public PhantomParticleSystem pParticle_AnticipationSmallFrameColossal;
        public PhantomParticleSystem pParticle_AnticipationFrameColossal;
        public PhantomParticleSystem pParticle_DescriptiveText;

        public CoordLoader coordLoader_HydraColossal;

        #endregion

        public HydraColossalGraphicsAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// Order matters here. base.InitializeAssets runs first, so the assignments after it
        /// replace anything it set. Each tile map is loaded before the AnimatingTileMap wrappers
        /// that take it, and each AE composition is fetched before SetLoopFlag is called on it.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets(); // call the base version to init everything it knows about, overwrite only stuff we need to change

            pTexture_NormalReelFrame = GetPhantomTextureFromJSON("MainReelFrame");
            pTexture_ColossalReelFrame = GetPhantomTextureFromJSON("ColossalReelFrame");

            pTexture_BigWinBackground = GetPhantomTextureFromJSON("BigWinBackground");
            pTexture_HeatMeter = GetPhantomTextureFromJSON("Heatmeter");
            pTexture_RetriggerScreen = GetPhantomTextureFromJSON("MoreSpinsAwarded");

            pTexture_SearchlightBase = GetPhantomTextureFromJSON("SearchlightBase");
            pTexture_Searchlight = GetPhantomTextureFromJSON("Searchlight");

            pTexture_FreeSpinsWonText = GetPhantomTextureFromJSON("FreeSpinsAwardedText");

            pTexture_BigWinCore = GetPhantomTextureFromJSON("BigWinMeterCore");
            pTexture_BigWinTitle = GetPhantomTextureFromJSON("BigWinText");
            pTexture_SuperBigWinTitle = GetPhantomTextureFromJSON("SuperBigWinText");
            pTexture_MegaBigWinTitle = GetPhantomTextureFromJSON("MegaBigWinText");

            // The Length of this list is reused below as Length - 1 for every AnimatingTileMap
            // built on this map. That argument therefore follows the list when names are added or
            // removed: with three names it is 2.
            string[] tileMapNames = { "BigWinMeterCenter", "BigWinMeterCenter_02", "BigWinMeterCenter_03" };
            this.pTileMap_BigWinMeterCenter = GetPhantomTileMap(tileMapNames);

            string[] tileMapNamesLeft = { "BigWinMeterLeft", "BigWinMeterLeft_02", "BigWinMeterLeft_03" };
            this.pTileMap_BigWinMeterLeft = GetPhantomTileMap(tileMapNamesLeft);

            string[] tileMapNamesRight = { "BigWinMeterRight", "BigWinMeterRight_02", "BigWinRight_03" };
            this.pTileMap_BigWinMeterRight = GetPhantomTileMap(tileMapNamesRight);

            string[] tileMapNamesStartCenter = { "TouchToStartCenter", "TouchToStartCenter_02" };
            this.pTileMap_TouchToStartCenter = GetPhantomTileMap(tileMapNamesStartCenter);

            string[] tileMapNamesChaseLeft = { "ChaseLightsLeft_01", "ChaseLightsLeft_02", "ChaseLightsLeft_03" };
            this.pTileMap_ChaseLightsLeft = GetPhantomTileMap(tileMapNamesChaseLeft);
            
            string[] tileMapNamesChaseRight = { "ChaseLightsRight_01", "ChaseLightsRight_02", "ChaseLightsRight_03" };
            this.pTileMap_ChaseLightsRight = GetPhantomTileMap(tileMapNamesChaseRight);

            // These rates are shared by the three speed variants of each meter part and chase
            // strip. SUPER_UPDATE_RATE works out to 40 / 4 = 10, between NORMAL_UPDATE_RATE at 6
            // and MEGA_UPDATE_RATE at 16.
            const float NORMAL_UPDATE_RATE = 6;
            const float SUPER_UPDATE_RATE = 40.0f / 4.0f;
            const float MEGA_UPDATE_RATE = 16.0f;

            // All three center wrappers take pTileMap_BigWinMeterCenter and the range 0 to 2, so
            // they share their tiles and differ only in rate.
            this.pAnimTileMap_BigWinMeterCenter = new AnimatingTileMap(this.pTileMap_BigWinMeterCenter, 0, tileMapNames.Length - 1, NORMAL_UPDATE_RATE);
            this.pAnimTileMap_BigWinMeterCenterSuper = new AnimatingTileMap(this.pTileMap_BigWinMeterCenter, 0, tileMapNames.Length - 1, SUPER_UPDATE_RATE);
            this.pAnimTileMap_BigWinMeterCenterMega = new AnimatingTileMap(this.pTileMap_BigWinMeterCenter, 0, tileMapNames.Length - 1, MEGA_UPDATE_RATE);

            this.pAnimTileMap_BigWinMeterLeft = new AnimatingTileMap(this.pTileMap_BigWinMeterLeft, 0, tileMapNamesLeft.Length - 1, NORMAL_UPDATE_RATE);
            this.pAnimTileMap_BigWinMeterLeftSuper = new AnimatingTileMap(this.pTileMap_BigWinMeterLeft, 0, tileMapNamesLeft.Length - 1, SUPER_UPDATE_RATE);
            this.pAnimTileMap_BigWinMeterLeftMega = new AnimatingTileMap(this.pTileMap_BigWinMeterLeft, 0, tileMapNamesLeft.Length - 1, MEGA_UPDATE_RATE);

            this.pAnimTileMap_BigWinMeterRight = new AnimatingTileMap(this.pTileMap_BigWinMeterRight, 0, tileMapNamesRight.Length - 1, NORMAL_UPDATE_RATE);
            this.pAnimTileMap_BigWinMeterRightSuper = new AnimatingTileMap(this.pTileMap_BigWinMeterRight, 0, tileMapNamesRight.Length - 1, SUPER_UPDATE_RATE);
            this.pAnimTileMap_BigWinMeterRightMega = new AnimatingTileMap(this.pTileMap_BigWinMeterRight, 0, tileMapNamesRight.Length - 1, MEGA_UPDATE_RATE);

            // The touch-to-start center has two names, so its range is 0 to 1. It uses its own
            // literal rate of 4 rather than one of the shared constants.
            this.pAnimTileMap_TouchToStartCenter = new AnimatingTileMap(this.pTileMap_TouchToStartCenter, 0, tileMapNamesStartCenter.Length - 1, 4.0f);

            this.pAnimTileMap_ChaseLightsLeft = new AnimatingTileMap(this.pTileMap_ChaseLightsLeft, 0, tileMapNamesChaseLeft.Length - 1, NORMAL_UPDATE_RATE);
            this.pAnimTileMap_ChaseLightsLeftSuper = new AnimatingTileMap(this.pTileMap_ChaseLightsLeft, 0, tileMapNamesChaseLeft.Length - 1, SUPER_UPDATE_RATE);
            this.pAnimTileMap_ChaseLightsLeftMega = new AnimatingTileMap(this.pTileMap_ChaseLightsLeft, 0, tileMapNamesChaseLeft.Length - 1, MEGA_UPDATE_RATE);

            this.pAnimTileMap_ChaseLightsRight = new AnimatingTileMap(this.pTileMap_ChaseLightsRight, 0, tileMapNamesChaseRight.Length - 1, NORMAL_UPDATE_RATE);
            this.pAnimTileMap_ChaseLightsRightSuper = new AnimatingTileMap(this.pTileMap_ChaseLightsRight, 0, tileMapNamesChaseRight.Length - 1, SUPER_UPDATE_RATE);
            this.pAnimTileMap_ChaseLightsRightMega = new AnimatingTileMap(this.pTileMap_ChaseLightsRight, 0, tileMapNamesChaseRight.Length - 1, MEGA_UPDATE_RATE);

            pTexture_TouchToStartTop = GetPhantomTextureFromJSON("StartButtonTop_01");
            pTexture_TouchToStartBottom = GetPhantomTextureFromJSON("StartButtonBottom");
            pTexture_TouchToStartLeft = GetPhantomTextureFromJSON("StartButtonLeft");
            pTexture_TouchToStartRight = GetPhantomTextureFromJSON("StartButtonRight");

            pTexture_TouchToStartOverlay = GetPhantomTextureFromJSON("StartButtonOnlickOverlay");

			//animating exclamation text
			pTexture_AwesomeText = GetPhantomTextureFromJSON(AWESOME_TEXT);
			// Each text goes into its own field and also into pTexture_Texts, so both hold the
			// same texture object.
			pTexture_Texts[1] = pTexture_AwesomeText;

			pTexture_AmazingText = GetPhantomTextureFromJSON(AMAZING_TEXT);
			pTexture_Texts[0] = pTexture_AmazingText;

			pTexture_ExcellentText = GetPhantomTextureFromJSON(EXCELLENT_TEXT);
			pTexture_Texts[2] = pTexture_ExcellentText;

			pTexture_FantasticText = GetPhantomTextureFromJSON(FANTASTIC_TEXT);
			pTexture_Texts[3] = pTexture_FantasticText;

			pTexture_ImpossibleText = GetPhantomTextureFromJSON(IMPOSSIBLE_TEXT);
			pTexture_Texts[4] = pTexture_ImpossibleText;

			pTexture_IncredibleText = GetPhantomTextureFromJSON(INCREDIBLE_TEXT);
			pTexture_Texts[6] = pTexture_IncredibleText;

			pTexture_MagnificentText = GetPhantomTextureFromJSON(MAGNIFICENT_TEXT);
			pTexture_Texts[7] = pTexture_MagnificentText;

			pTexture_OutstandingText = GetPhantomTextureFromJSON(OUTSTANDING_TEXT);
			pTexture_Texts[8] = pTexture_OutstandingText;

			pTexture_TerrificText = GetPhantomTextureFromJSON(TERRIFIC_TEXT);
			pTexture_Texts[9] = pTexture_TerrificText;

			pTexture_UnbelievableText = GetPhantomTextureFromJSON(UNBELIEVABLE_TEXT);
			pTexture_Texts[10] = pTexture_UnbelievableText;
			
			// Inconceivable is loaded last but still lands at index 5, between Impossible at 4 and
			// Incredible at 6, which keeps the alphabetical order.
			pTexture_InconceivableText = GetPhantomTextureFromJSON(INCONCEIVABLE_TEXT);
			pTexture_Texts[5] = pTexture_InconceivableText;

            // Each of the four symbol-highlight compositions is fetched and then given the same
            // SetLoopFlag arguments.
            ae_SymbolHighlights = GetAeComposition(AE_SYMBOL_HIGHLIGHTS);
            ae_SymbolHighlights.SetLoopFlag(true, -1);

            ae_SymbolHighlightsSmall = GetAeComposition(AE_SYMBOL_HIGHLIGHTS_SMALL);
            ae_SymbolHighlightsSmall.SetLoopFlag(true, -1);

            ae_SymbolHighlightsSmallTall = GetAeComposition(AE_SYMBOL_HIGHLIGHTS_SMALL_TALL);
            ae_SymbolHighlightsSmallTall.SetLoopFlag(true, -1);

            ae_SymbolHighlightsTall = GetAeComposition(AE_SYMBOL_HIGHLIGHTS_TALL);
            ae_SymbolHighlightsTall.SetLoopFlag(true, -1);

            // The three win tiers map to particle assets in rising order: big to sparkles, super
            // to coins and mega to gems.
            pParticle_BigWin = GetParticleSystem(PARTICLE_1_SPARKLES);
            pParticle_SuperBigWin = GetParticleSystem(PARTICLE_2_COINS);
            pParticle_MegaBigWin = GetParticleSystem(PARTICLE_3_GEMS);
            pParticle_Fireworks = GetParticleSystem(PARTICLE_UNITY_FIREWORKS);
            pParticle_TitleGlow = GetParticleSystem(PARTICLE_TITLE_GLOW);
            pParticle_MoreFreeSpinsAwarded = GetParticleSystem(PARTICLE_MORE_FREESPINS_AWARDED);
            pParticle_AnticipationSmallFrameColossal = GetParticleSystem(PARTICLE_ANTICIPATION_SMALL_FRAME_COLOSSAL);
            pParticle_AnticipationFrameColossal = GetParticleSystem(PARTICLE_ANTICIPATION_FRAME_COLOSSAL);

            // All three fonts come from the one FONTS asset and are told apart by the name prefix
            // passed as the second argument.
            pFont_TallyFont = GetPhantomFont(FONTS, "TallyFont_");
            pFont_RetriggerFont = GetPhantomFont(FONTS, "MoreSpinsAwardedFont_");
            pFont_FreeSpinsFont = GetPhantomFont(FONTS, "BigWinFont_");

            this.coordLoader_HydraColossal = GetCoordLoader(COLOSSAL_UNITY_COORDS);
        }
    }

    /// <summary>
    /// Subclasses fill the per-set tables and override the bonus tests. Until they do, no symbol
    /// counts as a bonus.
    /// </summary>
    public abstract class HydraColossalMathClassHD : LegacyMathModel
    {
        public HydraColossalMathClassHD()
        {
            // Only the outer arrays of two sets are made here. Each set's int[][] stays null until
            // it is assigned elsewhere, and the same holds for SavedReelProbs.
            ReelProbs = new int[2][][];
            SavedReelProbs = new int[2][][];
        }

        /// <summary>
        /// Returns the stored table for set 0 or 1 itself, not a copy, so a caller's changes alter
        /// ReelProbs. Any other ID throws IndexOutOfRangeException, and a set that was never filled
        /// returns null.
        /// </summary>
        public int[][] GetReelProbsForSet(int iReelSetID)
        {
            return ReelProbs[iReelSetID];
        }

        /// <summary>
        /// The main test runs first, and the short-circuit || skips the colossal test when it
        /// returns true. If neither test is overridden, every ID gives false.
        /// </summary>
        public bool IsBonusSymbol(int iSymbolID)
        {
            return IsMainBonusSymbol(iSymbolID) || IsColossalBonusSymbol(iSymbolID);
        }

        protected virtual bool IsMainBonusSymbol(int iSymbolID)
        {
            return false;
        }

        protected virtual bool IsColossalBonusSymbol(int iSymbolID)
        {
            return false;
        }

        /// <summary>
        /// Each concrete subclass supplies the payout array for a scatter symbol ID. This class
        /// sets no length or layout for it.
        /// </summary>
        public abstract int[] GetScatterPayout(int iSymbolID);
    }
}
