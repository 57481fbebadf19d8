/*
 * Loads and holds the shared art, animation, particle, font and sound references for one slot
 * game, and builds the sprites a win-stack display asks for through IWinstackAssets.
 * InitializeAssets runs the base setup, creates the coordinate and math loaders, then fills the
 * fields group by group. Several groups post-process what they load: they disable, re-enable or
 * replace composition layers and turn looping on. Parallel arrays share one index order, three
 * entries for the Major, Minor and Mini asset names and six for their A, B and C variants, so one
 * index picks matching art, particles and sounds. The IWinstackAssets methods read coordLoader and
 * the fonts, so they rely on InitializeAssets having run first.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DancingInRioHD
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class DancingInRioHDAssetMap : AssetMap, IWinstackAssets
    {
        #region Constants
        /// <summary>
        /// Name of the coordinate document handed to GetCoordLoader; every GetMidPoint and GetRect
        /// index used by the win-stack methods below is looked up in it.
        /// </summary>
        private const string _DOC_COORDS = "DancingInRioHDcoords";
        /// <summary>
        /// Frame rate passed to every AnimatingTileMap built in SetupSymbols, for main, free-spin
        /// and jackpot frame maps alike.
        /// </summary>
        private const float _STANDARD_FRAMERATE = 16;
        #endregion

        #region Refernences to assets created here

        /// <summary>
        /// Fifteen tile maps each, filled in SetupSymbols; index i of the main and free-spin arrays
        /// holds the same symbol name except index 0, whose wild art differs between the two.
        /// </summary>
        public AnimatingTileMap[] pAnims_MainSymbols;
        public AnimatingTileMap[] pAnims_FreeSymbols;
        /// <summary>
        /// Also sized fifteen, but SetupSymbols fills only indices 0 to 6 from the seven-name frame
        /// lists: top edge, four middle pieces, bottom edge and an empty piece.
        /// </summary>
        public AnimatingTileMap[] pAnims_JackPotSymbols;
        public AnimatingTileMap[] pAnims_JackPotSymbolsFS;

        public AnimatingAEComposition pAEComp_PLT_BG;
        public AnimatingAEComposition pAEComp_PLT_FS;

        public AnimatingAEComposition pAEComp_SYM_Bonus;
        public AnimatingAEComposition pAEComp_SYM_BonusHit;
        public AnimatingAEComposition pAEComp_SYM_Wild;
        /// <summary>
        /// Three-entry arrays use the order Major, Minor, Mini taken from their asset names;
        /// pAEComp_CEL_JP_CenterWin and pSample_JackpotWon follow the same order.
        /// </summary>
        public AnimatingAEComposition[] pAEComp_WIN_JP_BackBG;
        public AnimatingAEComposition[] pAEComp_WIN_JP_ReelBG;
        public AnimatingAEComposition[] pAEComp_WIN_JP_Text;
        /// <summary>
        /// Six-entry arrays use Major, Minor A, Minor B, Mini A, Mini B, Mini C, matching
        /// pAEComp_ReelAnticipations, pParticle_Anticipations and pParticle_WIN_JP_ReelGlow, so one
        /// index selects the matching glow, anticipation and particle effect.
        /// </summary>
        public AnimatingAEComposition[] pAEComp_WIN_JP_MeterGlow;
        public AnimatingAEComposition[] pAEComp_WIN_JP_BlueGlow;
        public AnimatingAEComposition[] pAEComp_ReelAnticipations;
        public AnimatingAEComposition[] pAEComp_CEL_JP_CenterWin;
        /// <summary>
        /// Index 0 loads the base-game win-stack background, index 1 the free-spin one, going by
        /// their asset names.
        /// </summary>
        public AnimatingAEComposition[] pAEComp_PLT_WIN_Back;
        public AnimatingAEComposition pAEComp_CEL_JP_CenterWinBack;
        public AnimatingAEComposition pAEComp_TransitionFS;

        public PhantomTexture pTexture_Logo;
        public PhantomTexture pTexture_Shadow;

        public PhantomParticleSystem pParticle_TransitionFS;
        public PhantomParticleSystem[] pParticle_Anticipations;
        public PhantomParticleSystem[] pParticle_WIN_JP_ReelGlow;

        /// <summary>
        /// SetupFonts must set the small and large fonts before any win-stack getter runs, since
        /// those getters pass them straight to the sprite factory.
        /// </summary>
        public PhantomFont pFont_LargeWinstackFont;
        public PhantomFont pFont_SmallWinstackFont;
        public PhantomFont pFont_FS_TallyFont;
        public PhantomFont pFont_InfoYellowText;


        /// <summary>
        /// Created in InitializeAssets before any other setup step; the IWinstackAssets methods
        /// call it without checking for null.
        /// </summary>
        public CoordLoader coordLoader;
        public MathLoader mathLoader;

        public PhantomSample pSample_Intro;
        public PhantomSample pSample_Anticipation;
        public PhantomSample pSample_BonusLoop;
        public PhantomSample pSample_BonusEnd;
        public PhantomSample pSample_Rio_Major;
        public PhantomSample pSample_Rio_Mini_Minor;
        /// <summary>
        /// Index 0, 1, 2 load major, minor, mini for JackpotWon and DING_5, DING_4, DING_3 for
        /// JackpotReelLanded.
        /// </summary>
        public PhantomSample[] pSample_JackpotWon;
        public PhantomSample[] pSample_JackpotReelLanded;
        #endregion


        #region Constructor

        /// <summary>
        /// The constructor only forwards its arguments to AssetMap; no field is set here, all of
        /// them are filled by InitializeAssets.
        /// </summary>
        public DancingInRioHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        { //Constructor

            /*
             * This class is a good place to setup central references that all game classes will use, such as:
             * back/front textures, common animating tile maps, audio tracks.
             *
             * Pool specific assets in here since only one instance of this class is created.
             */

        } //Constructor


        #endregion

        #region AssetMap implementation

        /// <summary>
        /// Fills every field of this map. The base call comes first and the loaders next, because
        /// the win-stack getters read coordLoader. None of the remaining setup steps reads a field
        /// that another step sets.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            coordLoader = GetCoordLoader(_DOC_COORDS);
            mathLoader = GetMathLoader();

            SetupAEComps();

            SetupTextures();

            SetupSymbols();

            SetupParticles();

            SetupFonts();

            SetupSounds();
        }

        /// <summary>
        /// Loads four fonts from the same "Fonts1" group, each by its own name prefix.
        /// </summary>
        private void SetupFonts()
        {
            this.pFont_LargeWinstackFont = this.GetPhantomFont("Fonts1", "WinstackFontLarge_");
            this.pFont_SmallWinstackFont = this.GetPhantomFont("Fonts1", "WinstackFontSmall_");

            this.pFont_FS_TallyFont = this.GetPhantomFont("Fonts1", "WinstackTallyFont_");

            this.pFont_InfoYellowText = this.GetPhantomFont("Fonts1", "WinstackInfoFont_");
        }

        /// <summary>
        /// Loads every composition field and finishes them. The bonus and jackpot-title comps get
        /// layer ranges disabled, the two minor meter glows get a looping sub-composition attached,
        /// each blue glow gets a particle sprite in layer 2, and all six meter and blue glows are
        /// set to loop.
        /// </summary>
        private void SetupAEComps()
        {
            //BG
            this.pAEComp_PLT_BG = this.GetAeComposition("DancingInRio_PLT_BG_AECompData");
            this.pAEComp_PLT_FS = this.GetAeComposition("DancingInRio_PLT_FS_AECompData");

            this.pAEComp_SYM_Wild = this.GetAeComposition("DancingInRio_SYM_BG_Wild_AECompData");

            //jp
            this.CreateBonusAeComp();

            CreateJPCenterWinAeComp();

            this.pAEComp_TransitionFS = this.GetAeComposition("DancingInRio_TRN_GreenBack_AECompData");

            this.pAEComp_WIN_JP_BackBG = new AnimatingAEComposition[3];
            this.pAEComp_WIN_JP_Text = new AnimatingAEComposition[3];
            this.pAEComp_WIN_JP_ReelBG = new AnimatingAEComposition[3];

            this.pAEComp_WIN_JP_BackBG[0] = this.GetAeComposition("DancingInRio_WIN_JP_MajorBack_AECompData");
            this.pAEComp_WIN_JP_BackBG[1] = this.GetAeComposition("DancingInRio_WIN_JP_MinorBack_AECompData");
            this.pAEComp_WIN_JP_BackBG[2] = this.GetAeComposition("DancingInRio_WIN_JP_MiniBack_AECompData");

            this.pAEComp_WIN_JP_Text[0] = this.GetAeComposition("DancingInRio_WIN_JP_MajorText_AECompData");
            this.pAEComp_WIN_JP_Text[1] = this.GetAeComposition("DancingInRio_WIN_JP_MinorText_AECompData");
            this.pAEComp_WIN_JP_Text[2] = this.GetAeComposition("DancingInRio_WIN_JP_MiniText_AECompData");

            this.pAEComp_WIN_JP_ReelBG[0] = this.GetAeComposition("DancingInRio_WIN_JP_MajorReels_AECompData");
            this.pAEComp_WIN_JP_ReelBG[1] = this.GetAeComposition("DancingInRio_WIN_JP_MinorReels_AECompData");
            this.pAEComp_WIN_JP_ReelBG[2] = this.GetAeComposition("DancingInRio_WIN_JP_MiniReels_AECompData");

            // MinorMeterGlow is not kept in a field. It is set to loop and the same instance is
            // passed to two sprites, which go into the two minor meter glow compositions.
            AnimatingAEComposition MinorMeterGlow = this.GetAeComposition("DancingInRio_WIN_JP_MinorMeterGlow_AECompData");
            MinorMeterGlow.SetLoopFlag(true, -1);

            this.pAEComp_WIN_JP_MeterGlow = new AnimatingAEComposition[6];
            this.pAEComp_WIN_JP_MeterGlow[0] = this.GetAeComposition("DancingInRio_WIN_JP_MajorMeterGlow_AECompData");
            this.pAEComp_WIN_JP_MeterGlow[1] = this.GetAeComposition("DancingInRio_WIN_JP_MinorGlowAttach_AECompData");
            // The clone is taken before index 1 has its layer 0 replaced, so index 2 starts from
            // the MinorGlowAttach layers and receives the sub-composition in layer 1 instead.
            this.pAEComp_WIN_JP_MeterGlow[2] = this.pAEComp_WIN_JP_MeterGlow[1].Clone();
            this.pAEComp_WIN_JP_MeterGlow[1].ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateAnimatingAECompSprite(MinorMeterGlow, new PhantomPoint(), 1), false);
            this.pAEComp_WIN_JP_MeterGlow[1].SetAttachedLayersToAnimateSimultaneously(true);
            this.pAEComp_WIN_JP_MeterGlow[2].ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateAnimatingAECompSprite(MinorMeterGlow, new PhantomPoint(), 1), true);
            this.pAEComp_WIN_JP_MeterGlow[2].SetAttachedLayersToAnimateSimultaneously(true);

            // Indices 3 to 5 each make their own GetAeComposition call with the same name, one
            // call per mini slot.
            this.pAEComp_WIN_JP_MeterGlow[3] = this.GetAeComposition("DancingInRio_WIN_JP_MiniMeterGlow_AECompData");
            this.pAEComp_WIN_JP_MeterGlow[4] = this.GetAeComposition("DancingInRio_WIN_JP_MiniMeterGlow_AECompData");
            this.pAEComp_WIN_JP_MeterGlow[5] = this.GetAeComposition("DancingInRio_WIN_JP_MiniMeterGlow_AECompData");


            this.pAEComp_WIN_JP_BlueGlow = new AnimatingAEComposition[6];
            this.pAEComp_WIN_JP_BlueGlow[0] = this.GetAeComposition("DancingInRio_WIN_JP_MajorBlueGlow_AECompData");
            this.pAEComp_WIN_JP_BlueGlow[1] = this.GetAeComposition("DancingInRio_WIN_JP_MinorBlueGlowA_AECompData");
            this.pAEComp_WIN_JP_BlueGlow[2] = this.GetAeComposition("DancingInRio_WIN_JP_MinorBlueGlowB_AECompData");

            this.pAEComp_WIN_JP_BlueGlow[3] = this.GetAeComposition("DancingInRio_WIN_JP_MiniBlueGlowA_AECompData");
            this.pAEComp_WIN_JP_BlueGlow[4] = this.GetAeComposition("DancingInRio_WIN_JP_MiniBlueGlowB_AECompData");
            this.pAEComp_WIN_JP_BlueGlow[5] = this.GetAeComposition("DancingInRio_WIN_JP_MiniBlueGlowC_AECompData");

            //setting up custom particle systems
            this.pAEComp_WIN_JP_BlueGlow[0].ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(this.GetParticleSystem("WIN_JP_Major"), new PhantomPoint(), 1, true, true), false);
            // Like index 0 just above, each blue glow has layer 2 replaced with a particle sprite
            // built from the particle system named for its slot. These systems are fetched here
            // directly, not from the pParticle_ fields, which SetupParticles fills later.
            this.pAEComp_WIN_JP_BlueGlow[1].ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(this.GetParticleSystem("WIN_JP_MinorA"), new PhantomPoint(), 1, true, true), false);
            this.pAEComp_WIN_JP_BlueGlow[2].ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(this.GetParticleSystem("WIN_JP_MinorB"), new PhantomPoint(), 1, true, true), false);
            this.pAEComp_WIN_JP_BlueGlow[3].ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(this.GetParticleSystem("WIN_JP_MiniA"), new PhantomPoint(), 1, true, true), false);
            this.pAEComp_WIN_JP_BlueGlow[4].ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(this.GetParticleSystem("WIN_JP_MiniB"), new PhantomPoint(), 1, true, true), false);
            this.pAEComp_WIN_JP_BlueGlow[5].ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(this.GetParticleSystem("WIN_JP_MiniC"), new PhantomPoint(), 1, true, true), false);

            // Reel anticipation comps in the six-entry order; unlike the glows, nothing here sets
            // them to loop.
            this.pAEComp_ReelAnticipations = new AnimatingAEComposition[6];
            this.pAEComp_ReelAnticipations[0] = this.GetAeComposition("DancingInRio_ANTI_Major_AECompData");
            this.pAEComp_ReelAnticipations[1] = this.GetAeComposition("DancingInRio_ANTI_Minor_A_AECompData");
            this.pAEComp_ReelAnticipations[2] = this.GetAeComposition("DancingInRio_ANTI_Minor_B_AECompData");
            this.pAEComp_ReelAnticipations[3] = this.GetAeComposition("DancingInRio_ANTI_Mini_A_AECompData");
            this.pAEComp_ReelAnticipations[4] = this.GetAeComposition("DancingInRio_ANTI_Mini_B_AECompData");
            this.pAEComp_ReelAnticipations[5] = this.GetAeComposition("DancingInRio_ANTI_Mini_C_AECompData");

            //set glows to loop
            for (int i = 0; i < 6; i++)
            {
                // Touches all six slots of both glow arrays, so this loop must stay after both
                // arrays are completely filled.
                this.pAEComp_WIN_JP_MeterGlow[i].SetLoopFlag(true, -1);
                this.pAEComp_WIN_JP_BlueGlow[i].SetLoopFlag(true, -1);
                this.pAEComp_WIN_JP_BlueGlow[i].SetAttachedLayersToAnimateSimultaneously(true);
            }

            // Two entries: base-game winstack back at 0, free-spin back at 1.
            this.pAEComp_PLT_WIN_Back = new AnimatingAEComposition[2];
            this.pAEComp_PLT_WIN_Back[0] = this.GetAeComposition("DancingInRio_CEL_BG_Winstack_AECompData");
            this.pAEComp_PLT_WIN_Back[1] = this.GetAeComposition("DancingInRio_CEL_FS_Winstack_AECompData");

            this.pAEComp_CEL_JP_CenterWinBack = this.GetAeComposition("DancingInRio_CEL_JP_Base_AECompData");
        }


        /// <summary>
        /// Disables each listed layer index in array order; an empty array changes nothing.
        /// </summary>
        private void AECompTurnOffLayers(AnimatingAEComposition aeComp, int[] layers)
        {
            for (int i = 0; i < layers.Length; i++)
            {
                aeComp.SetLayerDisabled(layers[i], true);
            }
        }

        /// <summary>
        /// Disables layers startLayer through endLayer inclusive, so (0, 7) disables eight layers;
        /// when startLayer is greater than endLayer nothing happens.
        /// </summary>
        private void AECompTurnOffLayersRange(AnimatingAEComposition aeComp, int startLayer, int endLayer)
        {
            for (int i = startLayer; i <= endLayer; i++)
            {
                aeComp.SetLayerDisabled(i, true);
            }
        }


        /// <summary>
        /// Builds three title compositions from one asset. Layers 0 to 7 are disabled on the first,
        /// it is cloned twice, and each of the three then re-enables a single layer (0, 3 or 7).
        /// </summary>
        private void CreateJPCenterWinAeComp()
        {
            this.pAEComp_CEL_JP_CenterWin = new AnimatingAEComposition[3];
            this.pAEComp_CEL_JP_CenterWin[0] = GetAeComposition("DancingInRio_CEL_JP_Titles_AECompData");
            AECompTurnOffLayersRange(this.pAEComp_CEL_JP_CenterWin[0], 0, 7);

            // Cloning happens after the range is disabled and before any layer is re-enabled, so
            // each copy differs only in the one layer it turns back on.
            this.pAEComp_CEL_JP_CenterWin[1] = this.pAEComp_CEL_JP_CenterWin[0].Clone();
            this.pAEComp_CEL_JP_CenterWin[2] = this.pAEComp_CEL_JP_CenterWin[0].Clone();

            //main
            this.pAEComp_CEL_JP_CenterWin[0].SetLayerDisabled(0, false);

            //minor
            this.pAEComp_CEL_JP_CenterWin[1].SetLayerDisabled(3, false);

            //mini
            this.pAEComp_CEL_JP_CenterWin[2].SetLayerDisabled(7, false);

        }

        /// <summary>
        /// Loads the full and hit bonus compositions and disables a nine-layer range on each, 48 to
        /// 56 and 36 to 44 inclusive.
        /// </summary>
        private void CreateBonusAeComp()
        {
            this.pAEComp_SYM_Bonus = GetAeComposition("DancingInRio_SYM_Bonus_Full_AECompData");
            this.pAEComp_SYM_BonusHit = GetAeComposition("DancingInRio_SYM_Bonus_Hit_AECompData");
            AECompTurnOffLayersRange(this.pAEComp_SYM_Bonus, 48, 56);
            AECompTurnOffLayersRange(this.pAEComp_SYM_BonusHit, 36, 44);
        }

        /// <summary>
        /// Loads the free-spin transition particles, then the six anticipation and six reel-glow
        /// systems in the six-entry order, and sets all twelve of those to loop.
        /// </summary>
        private void SetupParticles()
        {
            this.pParticle_TransitionFS = this.GetParticleSystem("DancingInRio_BG_FS_Transition");

            //set anticipation particles
            this.pParticle_Anticipations = new PhantomParticleSystem[6];
            this.pParticle_Anticipations[0] = this.GetParticleSystem("DancingInRio_5ReelAnticipation_Major");
            this.pParticle_Anticipations[1] = this.GetParticleSystem("DancingInRio_4ReelAnticipation_MinorA");
            this.pParticle_Anticipations[2] = this.GetParticleSystem("DancingInRio_4ReelAnticipation_MinorB");
            this.pParticle_Anticipations[3] = this.GetParticleSystem("DancingInRio_3ReelAnticipation_MiniA");
            this.pParticle_Anticipations[4] = this.GetParticleSystem("DancingInRio_3ReelAnticipation_MiniB");
            this.pParticle_Anticipations[5] = this.GetParticleSystem("DancingInRio_3ReelAnticipation_MiniC");

            //reel glows
            this.pParticle_WIN_JP_ReelGlow = new PhantomParticleSystem[6];
            this.pParticle_WIN_JP_ReelGlow[0] = this.GetParticleSystem("DancingInRio_Major_CEL_JP");
            this.pParticle_WIN_JP_ReelGlow[1] = this.GetParticleSystem("DancingInRio_MinorA_CEL_JP");
            this.pParticle_WIN_JP_ReelGlow[2] = this.GetParticleSystem("DancingInRio_MinorB_CEL_JP");
            this.pParticle_WIN_JP_ReelGlow[3] = this.GetParticleSystem("DancingInRio_MiniA_CEL_JP");
            this.pParticle_WIN_JP_ReelGlow[4] = this.GetParticleSystem("DancingInRio_MiniB_CEL_JP");
            this.pParticle_WIN_JP_ReelGlow[5] = this.GetParticleSystem("DancingInRio_MiniC_CEL_JP");

            for (int i = 0; i < 6; i++)
            {
                this.pParticle_Anticipations[i].SetLoopFlag(true);
                this.pParticle_WIN_JP_ReelGlow[i].SetLoopFlag(true);
            }
        }

        /// <summary>
        /// The logo texture is loaded into a field here, although GetWinstackLogo looks the same
        /// name up again on each call.
        /// </summary>
        private void SetupTextures()
        {
            this.pTexture_Logo = GetPhantomTextureFromJSON("INF_Over_Logo");
            this.pTexture_Shadow = GetPhantomTextureFromJSON("SYM_FS_empty");
        }

        /// <summary>
        /// Builds one AnimatingTileMap per name from a tile map holding just that name, all at
        /// _STANDARD_FRAMERATE. The fifteen-name symbol lists differ only at index 0, so a symbol
        /// index means the same symbol in both arrays. The seven-name jackpot lists differ only in
        /// their edge and empty pieces.
        /// </summary>
        private void SetupSymbols()
        {
            string[] SymbolTexGroups_MainGame = { "SYM_BG_Wild", "SYM_XX_Dancer1", "SYM_XX_Dancer2", "SYM_XX_Dancer3", "SYM_XX_Dancer4", "SYM_XX_RedGirl", "SYM_XX_BlueBoy", "SYM_XX_GreenGirl", "SYM_XX_Ace", "SYM_XX_King", "SYM_XX_Queen", "SYM_XX_Jack", "SYM_XX_Ten", "SYM_XX_Nine", "TEX_5x5Transparent" };
            string[] SymbolTexGroups_FS = { 
                    "SYM_FS_Wild", 
                    "SYM_XX_Dancer1", 
                    "SYM_XX_Dancer2", 
                    "SYM_XX_Dancer3", 
                    "SYM_XX_Dancer4", 
                    "SYM_XX_RedGirl", 
                    "SYM_XX_BlueBoy", 
                    "SYM_XX_GreenGirl", 
                    "SYM_XX_Ace", 
                    "SYM_XX_King", 
                    "SYM_XX_Queen", 
                    "SYM_XX_Jack", 
                    "SYM_XX_Ten", 
                    "SYM_XX_Nine", 
                    "TEX_5x5Transparent"
                };

            string[] aJackPotSymTexGroups_MG = { 
                    "FRM_BG_ReelProgEdgeTop", 
                    "FRM_XX_ReelProg", 
                    "FRM_XX_ReelProg", 
                    "FRM_XX_ReelProg", 
                    "FRM_XX_ReelProg", 
                    "FRM_BG_ReelProgEdgeBtm", 
                    "SYM_BG_empty"
                };

            string[] aJackPotSymTexGroups_FS = { 
                    "FRM_FS_ReelProgEdgeTop", 
                    "FRM_XX_ReelProg", 
                    "FRM_XX_ReelProg", 
                    "FRM_XX_ReelProg", 
                    "FRM_XX_ReelProg", 
                    "FRM_FS_ReelProgEdgeBtm", 
                    "SYM_FS_empty"
                };

            this.pAnims_MainSymbols = new AnimatingTileMap[15];
            this.pAnims_FreeSymbols = new AnimatingTileMap[15];

            this.pAnims_JackPotSymbols = new AnimatingTileMap[15];
            this.pAnims_JackPotSymbolsFS = new AnimatingTileMap[15];

            // The bound of 15 matches both the array sizes and the two symbol name lists, which
            // are all fifteen long.
            for (int i = 0; i < 15; i++)
            {
                pAnims_MainSymbols[i] = new AnimatingTileMap(this.GetPhantomTileMap(new string[] { SymbolTexGroups_MainGame[i] }), null, 0, 0, 0, _STANDARD_FRAMERATE);
                pAnims_FreeSymbols[i] = new AnimatingTileMap(this.GetPhantomTileMap(new string[] { SymbolTexGroups_FS[i] }), null, 0, 0, 0, _STANDARD_FRAMERATE);
            }

            // The bound of 7 is the length of the jackpot name lists, not the 15 the jackpot
            // arrays were sized to.
            for (int i = 0; i < 7; i++)
            {
                pAnims_JackPotSymbols[i] = new AnimatingTileMap(this.GetPhantomTileMap(new string[] { aJackPotSymTexGroups_MG[i] }), null, 0, 0, 0, _STANDARD_FRAMERATE);
                pAnims_JackPotSymbolsFS[i] = new AnimatingTileMap(this.GetPhantomTileMap(new string[] { aJackPotSymTexGroups_FS[i] }), null, 0, 0, 0, _STANDARD_FRAMERATE);
            }

        }

        /// <summary>
        /// Loads every sound sample, each with the same true flag.
        /// </summary>
        private void SetupSounds()
        {
            // //select sound
            this.pSample_Intro = this.GetPhantomSample("DIR_SLOT_INTRO", true);
            this.pSample_Anticipation = this.GetPhantomSample("ANTICIPATION_01", true);
            this.pSample_BonusLoop = this.GetPhantomSample("BonusLoop", true);
            this.pSample_BonusEnd = this.GetPhantomSample("BonusEnd", true);

            this.pSample_Rio_Major = GetPhantomSample("rio_progressive", true);
            this.pSample_Rio_Mini_Minor = this.GetPhantomSample("rio_progressive_mini_or_minor", true);

            this.pSample_JackpotWon = new PhantomSample[3];
            this.pSample_JackpotWon[0] = this.GetPhantomSample("major", true);
            this.pSample_JackpotWon[1] = this.GetPhantomSample("minor", true);
            this.pSample_JackpotWon[2] = this.GetPhantomSample("mini", true);

            this.pSample_JackpotReelLanded = new PhantomSample[3];
            this.pSample_JackpotReelLanded[0] = this.GetPhantomSample("DING_5", true);
            this.pSample_JackpotReelLanded[1] = this.GetPhantomSample("DING_4", true);
            this.pSample_JackpotReelLanded[2] = this.GetPhantomSample("DING_3", true);
        }

        #endregion

        #region IWinstackAssets Implementation

        /// <summary>
        /// Each win-stack getter builds a new sprite on every call, from a texture or font placed
        /// at a coordLoader midpoint whose index is an entry in the coordinate document; nothing is
        /// cached in fields.
        /// </summary>
        public PhantomSprite GetWinstackLogo()
        {
            return PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("INF_Over_Logo"), coordLoader.GetMidPoint(62), 1);
        }

        public PhantomSprite GetWinstackPanel()
        {
            return PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("TEX_5x5Transparent"), coordLoader.GetMidPoint(1), 1);
        }

        public PhantomSprite GetWinstackCellBackground()
        {
            return PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("TEX_5x5Transparent"), coordLoader.GetMidPoint(21), 0);
        }

        public PhantomSprite GetWinstackPaysGraphic()
        {
            return PhantomSpriteFactory.CreateFontSprite(this.pFont_SmallWinstackFont, coordLoader.GetMidPoint(52), 1, "PAYS",1);
        }

        public PhantomSprite GetWinstackPaysFont()
        {
            return PhantomSpriteFactory.CreateFontSprite(this.pFont_LargeWinstackFont, coordLoader.GetMidPoint(51), 1, "$15.23",1);
        }

        public PhantomSprite GetWinstackLineIndexFont()
        {
            return PhantomSpriteFactory.CreateFontSprite(this.pFont_SmallWinstackFont, coordLoader.GetMidPoint(50), 0, "1",1);
        }

        /// <summary>
        /// Returns three label sprites in the order LINE, SCATTER, BONUS. LINE is placed at
        /// coordinate 49 with a final argument of 1. SCATTER and BONUS both go at coordinate 48 and
        /// pass that rectangle's width instead, so the two share one spot.
        /// </summary>
        public PhantomSprite[] GetWinstackLineType()
        {
            PhantomSprite[] images = new PhantomSprite[3];
            const string TYPE_LINE_PAYS = "LINE";
            const string TYPE_SCATTER_PAYS = "SCATTER";
            const string TYPE_BONUS_PAYS = "BONUS";
            string[] lineTypes =
            {
                TYPE_LINE_PAYS,
                TYPE_SCATTER_PAYS,
                TYPE_BONUS_PAYS
            };
            images[0] = PhantomSpriteFactory.CreateFontSprite(this.pFont_SmallWinstackFont, coordLoader.GetMidPoint(49), 0, lineTypes[0],1);
            // Starts at 1 because index 0 was built above with its own coordinate.
            for (int i = 1; i < lineTypes.Length; i++)
            {
                images[i] = PhantomSpriteFactory.CreateFontSprite(this.pFont_SmallWinstackFont, coordLoader.GetMidPoint(48), 0, lineTypes[i], coordLoader.GetRect(48).w);
            }
            return images;
        }

        /// <summary>
        /// Returns five empty sprites placed at midpoints 53 to 57; GetWinstackMiniSymbolOriginRect
        /// returns the rectangle of 53, the first of them.
        /// </summary>
        public PhantomSprite[] GetWinstackMiniSymbols()
        {
            PhantomSprite[] images = new PhantomSprite[5];
            for (int i = 0; i < images.Length; i++)
            {
                images[i] = new PhantomSprite();
                images[i].SetMidPosition(coordLoader.GetMidPoint(53 + i));
            }
            return images;
        }

        /// <summary>
        /// Builds a 5 by 4 grid of cells, each with a normal and a highlight sprite cut from the
        /// same mini-reel texture at the same midpoint. Coordinate indices run on from 28: row 0
        /// uses 28 to 31, row 1 uses 32 to 35, and row 4 ends at 47, just below the 48 to 57 used
        /// by the other win-stack getters.
        /// </summary>
        public WinstackGridCell[][] GetWinstackCells()
        {
            PhantomTexture pTexture_WinstackSymbol = this.GetPhantomTextureFromJSON("WIN_MiniReelSym");
            WinstackGridCell[][] gridCells = new WinstackGridCell[5][];

            PhantomSprite sprite, highlightSprite;
            int index = 28;
            for (int i = 0; i < gridCells.Length; ++i)
            {
                //create sprite possibility 
                gridCells[i] = new WinstackGridCell[4];
                //generating symbol possibilities
                int spriteIndex = 0;
                for (; spriteIndex < gridCells[i].Length; spriteIndex++)
                {
                    sprite = PhantomSpriteFactory.CreateTextureSprite(pTexture_WinstackSymbol, coordLoader.GetMidPoint(index + spriteIndex), 1);
                    highlightSprite = PhantomSpriteFactory.CreateTextureSprite(pTexture_WinstackSymbol, coordLoader.GetMidPoint(index + spriteIndex), 1);
                    gridCells[i][spriteIndex] = new WinstackGridCell(sprite, highlightSprite);
                }
                // After the inner loop spriteIndex equals the row length of 4, so this moves index
                // to the first coordinate of the next row.
                index += spriteIndex;
            }
            return gridCells;
        }

        /// <summary>
        /// The same rectangle whose midpoint places the first mini symbol.
        /// </summary>
        public PhantomRect GetWinstackMiniSymbolOriginRect()
        {
            return coordLoader.GetRect(53);
        }
        #endregion
    }
}
