/*
 * Loads this game's assets from a PhantomAssetBundle and keeps them in public fields that other
 * classes of the game read, such as the banner textures the celebrations draw. The constructor
 * only passes the bundle and stage size to the base class; the fields stay unset until the
 * InitializeAssets override runs. That method first runs the base loading, then sets the
 * coordinate loader, math loader and payline config, and then fills fonts, textures, symbol tile
 * maps, particles, AE compositions and sounds in turn. None of those Init steps reads a field that
 * another one writes, so their order among themselves does not matter to these fields.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FiftiesSeriesDriveIn
{
    public class FiftiesSeriesDriveInAssetMap : AssetMap
    {
        #region asset references
        /// <summary>
        /// Each composition is looked up by name in InitAEComps, for example "Bkg_BG_AECompData"
        /// for this field.
        /// </summary>
        public AnimatingAEComposition aeComp_Bkg_BG;
        public AnimatingAEComposition aeComp_Bkg_FG;
        public AnimatingAEComposition aeComp_RF_BG;
        public AnimatingAEComposition aeComp_RF_FG;
        public AnimatingAEComposition aeComp_RF_ReelSet;
        public AnimatingAEComposition aeComp_WheelSpanner;
        public AnimatingAEComposition aeComp_WheelBase;
        public AnimatingAEComposition aeComp_Transition;
        public AnimatingAEComposition aeComp_PressToSpin;
        public AnimatingAEComposition aeComp_WinBanner;
        public AnimatingAEComposition aeComp_ProgBanner;
		
		// sound samples
        public PhantomSample sample_CR_SLOT_INTRO;
        /// <summary>
        /// Nine reel-spin samples: InitSounds loads index i from the name "rs" + (i + 5), so index
        /// 0 is rs5 and index 8 is rs13.
        /// </summary>
        public PhantomSample[] sample_rs;
        /// <summary>
        /// Five reel-stop samples: index i comes from "rstop" + (i + 1), so indices 0 to 4 hold
        /// rstop1 to rstop5.
        /// </summary>
        public PhantomSample[] sample_rstop;
        public PhantomSample sample_CreditRack_End;
        public PhantomSample sample_CreditRack_STEREO;
        public PhantomSample sample_FreeSpinMusic1;
        /// <summary>
        /// Three samples, logo1, logo2 and logo3, in that index order.
        /// </summary>
        public PhantomSample[] sample_Logo;
        public PhantomSample sample_WheelStop;
        public PhantomSample sample_WheelStart;
        public PhantomSample sample_WindUp;
        public PhantomSample sample_Curtains;
        public PhantomSample sample_WinBanner;
        public PhantomSample sample_ProgAward;

        //font references
        public PhantomFont font_BannerFont;
        public PhantomFont font_ProgFont1;
        public PhantomFont font_ProgFont2;
        public PhantomFont font_ProgFont3;
        public PhantomFont font_PaylineFont;

        //texture references
        public PhantomTexture texture_BigBanner;
        public PhantomTexture texture_WinnerBanner;
        public PhantomTexture texture_ProgMeter1;
        public PhantomTexture texture_ProgMeter2;
        public PhantomTexture texture_ProgMeter3;
        public PhantomTexture texture_SYM_XX_Border;
        public PhantomTexture texture_SYM_XX_Borderflames;

        //particle references
        public PhantomParticleSystem particle_BigWinner;

        //animating sprite references
        public AnimatingTileMap[][] animTileMaps_Symbol;

        //payline configs
        public PaylineConfigData paylineConfigData_FiftiesSeriesDriveIn;

        #endregion

        private SlotGameInfo _slotGameInfo;

        MathLoader _mathLoader_FiftiesSeriesDriveIn;
        /// <summary>
        /// Read-only access to the math loader that InitializeAssets stores; it returns null if
        /// read before that method has run.
        /// </summary>
        public MathLoader MathLoader_FiftiesSeriesDriveIn { get { return _mathLoader_FiftiesSeriesDriveIn; } }

        /// <summary>
        /// The final true is passed to the base constructor unchanged; no asset is loaded here.
        /// </summary>
        public FiftiesSeriesDriveInAssetMap(PhantomAssetBundle pLoadedBundles, int stageWidth, int stageHeight)
            : base(pLoadedBundles, stageWidth, stageHeight, true)
        {
        }

        protected override void InitializeAssets()
        {
            // The base loading runs before anything below, so every getter used afterwards works
            // on a map the base has already prepared.
            base.InitializeAssets();

            //load math
            assetMapCoordLoader = GetCoordLoader("50sDriveIn_Coords");
            _mathLoader_FiftiesSeriesDriveIn = GetMathLoader();

            // configdata
            paylineConfigData_FiftiesSeriesDriveIn = new PaylineConfigData(GetTextAssetData("FiftiesSeriesDriveIn96PaylineConfig"));

            InitFonts();

            InitTextures();

            InitSymbols();

            InitParticles();

            InitAEComps();

            InitSounds();
        }

        #region loading

        /// <summary>
        /// Every font comes from the "Font1" asset with a prefix: "TF_" for the banner, "MF_" for
        /// the three progressive fonts and "SF_" for paylines.
        /// </summary>
        private void InitFonts()
        {
            font_BannerFont = GetPhantomFont("Font1", "TF_");
            font_ProgFont1 = GetPhantomFont("Font1", "MF_");
            font_ProgFont2 = GetPhantomFont("Font1", "MF_");
            font_ProgFont3 = GetPhantomFont("Font1", "MF_");
            font_PaylineFont = GetPhantomFont("Font1", "SF_");
        }

        private void InitTextures()
        {
            // Textures are looked up by name in JSON data; MeterL1 to MeterL3 fill the three
            // progressive meter fields in the same order.
            texture_BigBanner = GetPhantomTextureFromJSON("BW_Big");
            texture_WinnerBanner = GetPhantomTextureFromJSON("BW_Winner");
            texture_ProgMeter1 = GetPhantomTextureFromJSON("MeterL1");
            texture_ProgMeter2 = GetPhantomTextureFromJSON("MeterL2");
            texture_ProgMeter3 = GetPhantomTextureFromJSON("MeterL3");
            texture_SYM_XX_Border = GetPhantomTextureFromJSON("SYM_XX_Border");
            texture_SYM_XX_Borderflames = GetPhantomTextureFromJSON("SYM_XX_Borderflames");
        }

        private void InitSymbols()
        {
            // One counter serves both loops below, first over the 2 rows and then over the 13
            // symbols.
            int symbolIndex = -1;

            string[] sRegularSym = new string[] { "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_J", "Sym_K", "Sym_Scatter" };
            string[] sHiligtedSym = new string[] { "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_J", "Sym_K", "Sym_Scatter" };

            // The outer array is allocated and both rows are sized to 13 before the filling loop,
            // which writes into both rows on every pass.
            animTileMaps_Symbol = new AnimatingTileMap[2][];

            for (symbolIndex = 0; symbolIndex < 2; symbolIndex++)
            {
                animTileMaps_Symbol[symbolIndex] = new AnimatingTileMap[13];
            }

            for (symbolIndex = 0; symbolIndex < 13; symbolIndex++)
            {
                // Each map wraps a single symbol name, and every symbol gets the same trailing
                // arguments: null, three zeros and 16f.
                animTileMaps_Symbol[0][symbolIndex] = new AnimatingTileMap(GetPhantomTileMap(new string[] { sRegularSym[symbolIndex] }), null, 0, 0, 0, 16f);
                animTileMaps_Symbol[1][symbolIndex] = new AnimatingTileMap(GetPhantomTileMap(new string[] { sHiligtedSym[symbolIndex] }), null, 0, 0, 0, 16f);
            }
        }

        private void InitAEComps()
        {
            aeComp_Bkg_BG = GetAeComposition("Bkg_BG_AECompData");
            aeComp_Bkg_FG = GetAeComposition("Bkg_FG_AECompData");
            aeComp_RF_BG = GetAeComposition("RF_BG_AECompData");
            aeComp_RF_FG = GetAeComposition("RF_FG_AECompData");
            aeComp_RF_ReelSet = GetAeComposition("RF_ReelSet_AECompData");
            aeComp_WheelSpanner = GetAeComposition("Wheel_Spanner_AECompData");
            aeComp_WheelBase = GetAeComposition("Wheel_Base_AECompData");
            aeComp_Transition = GetAeComposition("Transition_Screen_AECompData");
            aeComp_PressToSpin = GetAeComposition("Wheel_PATS_AECompData");
            aeComp_WinBanner = GetAeComposition("Banner_TallyBanner_AECompData");
            aeComp_ProgBanner = GetAeComposition("Banner_Progressive_AECompData");
        }

        private void InitParticles()
        {
            particle_BigWinner = GetParticleSystem("AmbientFireworks");
            // Looping is switched on once at load, so particle_BigWinner starts out looping
            // wherever it is first used.
            particle_BigWinner.SetLoopFlag(true);
        }

        private void InitSounds()
        {
            // Every sample in this method is requested with true as its second argument.
            sample_CR_SLOT_INTRO = GetPhantomSample("CR_SLOT_INTRO", true);
            sample_rs = new PhantomSample[9];
            for (int i = 0; i < sample_rs.Length; i++)
                sample_rs[i] = GetPhantomSample("rs" + ((i + 5).ToString()), true);
            sample_rstop = new PhantomSample[5];
            for (int i = 0; i < sample_rstop.Length; i++)
                sample_rstop[i] = GetPhantomSample("rstop" + ((i + 1).ToString()), true);
            sample_CreditRack_End = GetPhantomSample("CreditRack_End", true);
            sample_CreditRack_STEREO = GetPhantomSample("CreditRack_STEREO", true);
            sample_FreeSpinMusic1 = GetPhantomSample("freespinmusic1", true);
            sample_WheelStop = GetPhantomSample("RW_WheelStop_02", true);
            sample_WheelStart = GetPhantomSample("RW_WheelSpin_01c", true);
            sample_Logo = new PhantomSample[3];
            sample_Logo[0] = GetPhantomSample("logo1", true);
            sample_Logo[1] = GetPhantomSample("logo2", true);
            sample_Logo[2] = GetPhantomSample("logo3", true);
            sample_WindUp = GetPhantomSample("newWindup", true);
            sample_Curtains = GetPhantomSample("curtains", true);
            sample_WinBanner = GetPhantomSample("total_box", true);
            sample_ProgAward = GetPhantomSample("top_prog_award", true);
        }
        #endregion
    }
}
