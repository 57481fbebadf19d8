namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
    using UnityEngine;

    using RENNOTIA;
    using RENNOTIA.Foundation;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.FeatureManager;
    using RENNOTIA.Streamliner.Phantom;

#if USING_HYDRA_API
    using RENNOTIA.Foundation.HydraAPI;
#endif

    public class SpiritOfDragonAndHorseAssetMap : AssetMap
    {
        #region Constants

        private const string COORDS_FILENAME = "SpiritOfDragonAndHorse_Coords_UNITY";
        private const string PAYLINES_FILENAME = "PaylineConfiguration_SpiritOfDragonAndHorse_40_Lines_5x4";
        private const string SUBFOLDER = "";
        private const string efxExtn = "";
        private const string txtEntn = "";
		
		// Macau bonus sounds
        private const string strFSIntroSound = "SODAH_MacauBonusTuneIntro";
        private const string strFSLoopSound = "SODAH_MacauBonusTuneLoop";
        private const string strFSEndSound = "SODAH_MacauBonusEnd";
		private const string strGameIntroSound = "SODAH_MacauBonusEnd";
        private const string strProgressiveHit = "GPlus2ProgressiveHit";
        #endregion

        #region Initialization

        public MathLoader Math_Loader;
        public CoordLoader Coord_Loader;
        public PaylineConfigData PaylineConfig;

        // The animating composition data for background movies.
        public AnimatingAEComposition aeComp_BackGroundBG;

        // The animating composition data for the reelframes.
        public AnimatingAEComposition aeComp_ReelFrameBG;
        public AnimatingAEComposition aeComp_ReelFrameFG;

        #region Reel Symbols

        // Aftereffect Animations for Wild symbol
        public AnimatingAEComposition aeComp_WildBG_1;
        public AnimatingAEComposition aeComp_WildBG_2;
        public AnimatingAEComposition aeComp_WildFG_1;
        public AnimatingAEComposition aeComp_WildFG_2;

        // Aftereffect Animations for Bonus symbol
        public AnimatingAEComposition aeComp_BonusBG_1;
        public AnimatingAEComposition aeComp_BonusBG_2;
        public AnimatingAEComposition aeComp_BonusFG_1;
        public AnimatingAEComposition aeComp_BonusFG_2;

        // Retrigger Banner in the FreeSpins Round
        public AnimatingAEComposition aeComp_Banner_Retrigger;

        public AnimatingAEComposition aeComp_FreeSpinsAwardedBanner;

        public PhantomTexture pTexture_BGSymShadow;
        public PhantomTexture pTexture_FGSymShadow;
        public PhantomTexture pTexture_BGSymOutLine;
        public PhantomTexture pTexture_FGSymOutLine;
        public PhantomTexture pTexture_BGSymBlack;
        public PhantomTexture pTexture_FGSymBlack;
        
        #endregion

        #region WinStack
        public PhantomTexture pTexture_WinStackReelFrame;
        public PhantomTileMap pTilemap_MiniReelText;
        public AnimatingTileMap[] pAnims_MiniSymbols;
        public AnimatingAEComposition aeComp_BG_Winstack;
        public PhantomTexture pTexture_WinStackFreeSpinsAwarded;
        public PhantomTexture pTexture_WinStackPays;
        public PhantomTexture pTexture_WinStackBonusAwarded;

        #endregion
        // Texture that plays on attract screen
        public PhantomTexture pTexture_TouchAnyButtonToStart;
        public PhantomTexture[] pTexture_InfoTexts;
        public PhantomTexture[] pTexture_InfoTextsJackpot;
        public PhantomTexture pTexture_whiteBox;

        // Progressive meter
        public AnimatingAEComposition aeComp_ProgressiveMetter;
        public AnimatingAEComposition aeComp_JackpotAnimation_Banner_Intro;
        public AnimatingAEComposition aeComp_JackpotAnimation_Banner_Outro;
        public PhantomTexture pTexture_JakpotBanner_Orange;
        public PhantomTexture pTexture_JakpotBanner_White;
        public PhantomTexture pTexture_JakpotBanner_Yellow;
        public PhantomParticleSystem particleProgressiveMeterAnim;

        public AnimatingTileMap[] pAnimTileMap_Main;

        public PhantomTileMap pTileMap_Main;

        // Audio
        public PhantomSample pSample_GameIntro;
        public PhantomSample pSample_FSIntro;
        public PhantomSample pSample_FSLoop;
        public PhantomSample pSample_FSEnd;
        public PhantomSample pSample_ProgressiveHit;

        // Base game symbols
        public AnimatingTileMap[] pAnims_BaseSymbols;

        // Free games symbols
        public AnimatingTileMap[] pAnims_FreeSymbols;
        
        // Fonts
        public PhantomFont pFont_AdditionalFS;
        public PhantomFont pFont_Lines;
        public PhantomFont pFont_FSAwarded;
        
        // Progressive meter fonts
        public PhantomFont pFont_ProgressiveMeter_Orange;
        public PhantomFont pFont_ProgressiveMeter_White;
        public PhantomFont pFont_ProgressiveMeter_Yellow;

        public SpiritOfDragonAndHorseAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }
        	
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            // Symbols
            string[] strBaseSymbols = new string[]
            {
                "Wild1",
                "Wild2",
                "A1",
                "A2",
                "A3",
                "A4",
                "A5",
                "A6",
                "A7",
                "A8",
                "B",
                "C",
                "D",
                "E",
                "F",
                "G",
                "H",
                "I",
                "J",
                "Scatter1",
                "Scatter2",
            };

            string[] strFreeSymbols = new string[]
            {
                "FG_Wild1",
                "FG_Wild2",
                "FG_A1",
                "FG_A2",
                "FG_A3",
                "FG_A4",
                "FG_A5",
                "FG_A6",
                "FG_A7",
                "FG_A8",
                "FG_B1",
                "FG_B2",
                "FG_C1",
                "FG_C2",
                "FG_D",
                "FG_E",
                "FG_F",
                "FG_G",
                "FG_H",
                "FG_I",
                "FG_J",
                "FG_Scatter1",
                "FG_Scatter2",
            };

            string[] strMiniSymbols = new string[]
            {
                "MiniSym_Wild1",
                "MiniSym_Wild2",
                "MiniSym_A1",
                "MiniSym_A2",
                "MiniSym_A3",
                "MiniSym_A4",
                "MiniSym_A5",
                "MiniSym_A6",
                "MiniSym_A7",
                "MiniSym_A8",
                "MiniSym_B",
                "MiniSym_C",
                "MiniSym_D",
                "MiniSym_E",
                "MiniSym_F",
                "MiniSym_G",
                "MiniSym_H",
                "MiniSym_I",
                "MiniSym_J",
                "MiniSym_Scatter",
                "MiniSym_Scatter",
            };

            string[] strMiniReelText = new string[]
            {
                "MiniReelText_01",
                "MiniReelText_02",
                "MiniReelText_03",
            };
            
            PhantomTileMap baseSymTextureMap = GetPhantomTileMap(strBaseSymbols);
            PhantomTileMap freeSymTextureMap = GetPhantomTileMap(strFreeSymbols);
            PhantomTileMap miniSymbols = GetPhantomTileMap(strMiniSymbols);

            pAnims_BaseSymbols = new AnimatingTileMap[21];
            pAnims_FreeSymbols = new AnimatingTileMap[44];
            pAnims_MiniSymbols = new AnimatingTileMap[21];

            for (int i = 0; i < 21; i++)
            {
                pAnims_BaseSymbols[i] = new AnimatingTileMap(baseSymTextureMap, null, i, 0, 0, 30f, false, 0f, 0, 0);
            }

            for (int i = 21; i < 44; i++)
            {
                pAnims_FreeSymbols[i] = new AnimatingTileMap(freeSymTextureMap, null, i - 21, 0, 0, 30f, false, 0f, 0, 0);
            }

            for (int i = 0; i < 21; i++)
            {
                pAnims_MiniSymbols[i] = new AnimatingTileMap(miniSymbols, null, i, 0, 0, 30f, false, 0f, 0, 0);
            }

            pTilemap_MiniReelText = GetPhantomTileMap(strMiniReelText);
            
            InitMathCoordPaylines();
            LoadTexture();
            LoadParticles();
            InitAEcomps();
            InitFonts();
            InitSounds();
        }

        private void LoadParticles()
        {
            particleProgressiveMeterAnim = GetParticleSystem("PM_Trigger_Anim");
            particleProgressiveMeterAnim.SetLoopFlag(true);
        }

        private void LoadTexture()
        {
            pTexture_BGSymShadow = GetPhantomTextureFromJSON("SymbolShadow");
            pTexture_FGSymShadow = GetPhantomTextureFromJSON("FSSymbolShadow");
            pTexture_BGSymOutLine = GetPhantomTextureFromJSON("SymbolOutline");
            pTexture_FGSymOutLine = GetPhantomTextureFromJSON("FSSymbolOutline");
            pTexture_BGSymBlack = GetPhantomTextureFromJSON("SymbolBlack");
            pTexture_FGSymBlack = GetPhantomTextureFromJSON("FSSymbolBlack");
            pTexture_WinStackReelFrame = GetPhantomTextureFromJSON("MiniReelFrame");
            
            pTexture_WinStackFreeSpinsAwarded = GetPhantomTextureFromJSON("FreeSpinsAwarded");
            pTexture_WinStackPays = GetPhantomTextureFromJSON("Pays_WinStack");
            pTexture_WinStackBonusAwarded = GetPhantomTextureFromJSON("BonusAwarded");

            // Atrract Screen
            pTexture_TouchAnyButtonToStart = GetPhantomTextureFromJSON("TouchAnyButtonToStart");

            pTexture_JakpotBanner_Orange = GetPhantomTextureFromJSON("SPDH_JakpotBanner_Orange");
            pTexture_JakpotBanner_White = GetPhantomTextureFromJSON("SPDH_JakpotBanner_White");
            pTexture_JakpotBanner_Yellow = GetPhantomTextureFromJSON("SPDH_JakpotBanner_Yellow");

            pTexture_InfoTexts = new PhantomTexture[4];
            pTexture_InfoTexts[0] = GetPhantomTextureFromJSON("Logo");
            pTexture_InfoTexts[1] = GetPhantomTextureFromJSON("lafe_vrg_infotext_01");
            pTexture_InfoTexts[2] = GetPhantomTextureFromJSON("lafe_vrg_infotext_02");
            pTexture_InfoTexts[3] = GetPhantomTextureFromJSON("lafe_vrg_infotext_03");

            pTexture_InfoTextsJackpot = new PhantomTexture[3];
            pTexture_InfoTextsJackpot[0] = GetPhantomTextureFromJSON("whitejackpot");
            pTexture_InfoTextsJackpot[1] = GetPhantomTextureFromJSON("yellowjackpot");
            pTexture_InfoTextsJackpot[2] = GetPhantomTextureFromJSON("orangejackpot");
            
            pTexture_whiteBox = GetPhantomTextureFromJSON("bb3_bsg_bot_winstack_minireel_5x4_symbol");
        }

        private void InitAEcomps()
        {
            // Initialize Background
            aeComp_BackGroundBG = GetAeComposition("SPDH_Bkg_BG_AECompData");

            // Initialize ReelFrame
            aeComp_ReelFrameBG = GetAeComposition("SPDH_BG_Reelframe_AECompData");
            aeComp_ReelFrameFG = GetAeComposition("SPDH_FG_Reelframe_AECompData");

            // Initialize Symbols
            aeComp_WildBG_1 = GetAeComposition("Sym_BG_Wild_Head_AECompData");
            aeComp_WildBG_2 = GetAeComposition("Sym_BG_Wild_Body_AECompData");
            aeComp_WildFG_1 = GetAeComposition("Sym_FG_Wild_Head_AECompData");
            aeComp_WildFG_2 = GetAeComposition("Sym_FG_Wild_Body_AECompData");

            aeComp_BonusBG_1 = GetAeComposition("Sym_BG_Scatter_Head_AECompData");
            aeComp_BonusBG_2 = GetAeComposition("Sym_BG_Scatter_Body_AECompData");
            aeComp_BonusFG_1 = GetAeComposition("Sym_FG_Scatter_Head_AECompData");
            aeComp_BonusFG_2 = GetAeComposition("Sym_FG_Scatter_Body_AECompData");
            aeComp_Banner_Retrigger = GetAeComposition("SPDH_Banner_Retrigger_AECompData");

            // Winstack
            aeComp_BG_Winstack = GetAeComposition("SPDH_BG_Winstack_AECompData");
            aeComp_FreeSpinsAwardedBanner = GetAeComposition("SPDH_Banner_FG_Awarded_AECompData");

            // Progressive Meter
            aeComp_ProgressiveMetter = GetAeComposition("SPDH_BG_ProgressiveMeter_AECompData");
            aeComp_JackpotAnimation_Banner_Intro = GetAeComposition("JackpotAnimation_Banner_Intro_AECompData");
            aeComp_JackpotAnimation_Banner_Outro = GetAeComposition("JackpotAnimation_Banner_Outro_AECompData");
        }

        private void InitMathCoordPaylines()
        {
            Coord_Loader = GetCoordLoader(COORDS_FILENAME);
            Math_Loader = GetMathLoader();
        }

        private void InitSounds()
        {
            pSample_GameIntro = GetPhantomSample(strFSEndSound, true);
            pSample_FSLoop = GetPhantomSample(strFSLoopSound, true);
            pSample_FSIntro = GetPhantomSample(strFSIntroSound, true);
            pSample_FSEnd = GetPhantomSample(strFSEndSound, true);
            pSample_ProgressiveHit = GetPhantomSample(strProgressiveHit, true);
        }

        private void InitFonts()
        {
            pFont_AdditionalFS = GetPhantomFont("Fonts1", "AFSBonusFont_"); 
            pFont_Lines = GetPhantomFont("Fonts1", "PaysFont_");
            pFont_FSAwarded = GetPhantomFont("Fonts1", "FSAwarded_"); 

            pFont_ProgressiveMeter_Orange = GetPhantomFont("Fonts1", "OrangeFont_");
            pFont_ProgressiveMeter_White = GetPhantomFont("Fonts1", "WhiteFont_");
            pFont_ProgressiveMeter_Yellow = GetPhantomFont("Fonts1", "YellowFont_");
        }
        #endregion
    }
}
