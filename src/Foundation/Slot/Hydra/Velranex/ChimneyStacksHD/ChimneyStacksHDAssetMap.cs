/*
 * Loads and wires the game's symbols, particles, After Effects compositions, tally font and sounds
 * out of an asset bundle, so other code can reach them by array position. InitializeAssets fetches
 * the math and coordinate loaders, then runs the setup steps in a fixed order. Compositions are
 * built after particles because several composition layers are replaced with sprites made from
 * clones of pParticle_Animations entries. Each array is filled in the order of its name list, so a
 * name's position is the index callers use.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
    using RENNOTIA.Commons;

    public class ChimneyStacksHDAssetMap : AssetMap
    {
        #region Reference Arrays
        private const string _DOC_COORDS = "ChimneyStacksCoords";
        private const float _STANDARD_FRAMERATE = 16f;
        private const float _FLOAT_HALF = 0.5f;

        public AnimatingTileMap[] pAnims_MainSymbols;
        public AnimatingTileMap[] pAnims_FreeSymbols;

        public CoordLoader coordLoader;
        public MathLoader mathLoader;

        public AnimatingAEComposition[] aeCompAnims;
        public PhantomSample[] ChimneyStackstSounds;
        public PhantomParticleSystem[] pParticle_Animations;

        /// <summary>
        /// Position in this list is the index into aeCompAnims and the case number in
        /// SetupAeCompAnimations, so inserting or reordering a name shifts every switch case and
        /// loop-flag index.
        /// </summary>
        string[] aeComptTextFileNames = new string[] {
    "BigWinAnim_BigWinAnim_AECompData",
    "BkgReelPlates_BGCoords_AECompData",
    "BkgReelPlates_Bkg_AECompData",
    "BkgReelPlates_BrickReelOverlay_AECompData",
    "BkgReelPlates_FGCoords_AECompData",
    "FiveOfAKindAnim_FiveOfAKind_AECompData",
    "FreeSpins_SpinFreeGames_AECompData",
    "FreeSpins_TransIn_AECompData",
    "FreeSpins_TransOut_AECompData",
    "SYMAnim_SymbolHitSmoke_AECompData",
    "SYMAnim_SymbolScatterAnim_AECompData",
    "SYMAnim_SymbolWildAnim_AECompData",
    "SYMAnim_WinHighlight_AECompData",
    "TallyCelebrations_Tally_AECompData",
    "TallyCelebrations_YouVeWon_AECompData",
    "WildSymbolAnims_SymbolAHit_AECompData",
    "WildSymbolAnims_SymbolAReelStop_AECompData",
    "WildSymbolAnims_SymbolATrail_AECompData",
    "SYMAnim_SymbolScatterAnimTop_AECompData",
    "SYMAnim_SymbolWildAnimTop_AECompData",
    "BkgReelPlates_FSBkg_AECompData",
    "WildSymbolAnims_SymbolAReelSmoke_AECompData"
};

        /// <summary>
        /// Loaded into ChimneyStackstSounds at the same positions; LoadSoundFiles reads exactly 25
        /// entries.
        /// </summary>
        string[] soundsTextFileNames = new string[] {
    "anticipation1",
    "anticipation2",
    "anticipation3",
    "CSGameIntro",
    "FGIntro",
    "FGLoop",
    "FGOutro",
    "FGRollUp",
    "FGRollUpEnd",
    "fgstartpress",
    "fgstartpressloop",
    "Fiveofakind",
    "ST_BG_ReelStop1_4",
    "ST_BG_ReelStop5",
    "ST1_BG_CR1",
    "ST1_BG_CR2",
    "ST1_BG_CR3",
    "ST1_BG_CR4",
    "ST1_BG_CR5",
    "ST1_BG_CR6",
    "ST1_BG_CR7",
    "ST1_BG_CR8",
    "ST1_BG_CR9",
    "WildFullStack",
    "WildWoosh"
};

        /// <summary>
        /// Loaded into pParticle_Animations at the same positions; the layer swaps in
        /// SetupAeCompAnimations refer to entries by these positions, e.g. 11 is SmokeTrans and 21
        /// is WildSymbolSparkles.
        /// </summary>
        string[] particleTextFileNames = new string[] {
    "BigWinSparklesOne",
    "BigWinSparklesTwo",
    "FGSymbolSparkles",
    "5_of_a_kind_backgroundSmoke",
    "5_of_a_kind_forgroundWisps",
    "FiveSparkles",
    "FiveSparklesBack",
    "LargeSymbolAReelStop",
    "LargeSymbolASparkles",
    "LargeSymbolATrail",
    "SmokeStack",
    "SmokeTrans",
    "SpinSparkleFive",
    "SpinSparkleFour",
    "SpinSparkleOne",
    "SpinSparkleSix",
    "SpinSparkleThree",
    "SpinSparkleTwo",
    "SymbolHitChaser",
    "TallyTransOut",
    "TallyTransSides",
    "WildSymbolSparkles",
    "SymbolHitBkgChaser",
    "WildStar"
};

        /// <summary>
        /// Fetched by name for the tally transition smoke, each with its own centred sprite, in
        /// addition to the entries at indexes 19 and 20 of pParticle_Animations, which are fetched
        /// under the same names.
        /// </summary>
        public PhantomParticleSystem pParticle_WildSmoke;
        public PhantomParticleSystem pParticle_SideSmoke;
        public PhantomFont pFont_Tally;

        public PhantomSprite pSprite_WildSmoke, pSprite_SideSmoke;

        /// <summary>
        /// Centre anchor shared by every particle sprite built in replaceParticleLayer.
        /// </summary>
        PhantomPoint mPhantomMidPoint = new PhantomPoint(.5f, .5f);

        #endregion

        public ChimneyStacksHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();
            this.mathLoader = GetMathLoader();
            this.coordLoader = GetCoordLoader(ChimneyStacksHDAssetMap._DOC_COORDS);

            SetupSymbols();
            SetupParticles();
            SetupAeCompAnimations();
            SetupFonts();
            LoadSoundFiles();
        }

        private void SetupSymbols()
        {
            string[] mainSymbols = {
        "SymbolWild",
        "SymbolA",
        "SymbolB",
        "SymbolC",
        "SymbolD",
        "SymbolE",
        "SymbolF",
        "SymbolG",
        "SymbolH",
        "SymbolI",
        "SymbolScatter"
    };

            string[] freeSpinSymbols = {
        "FGSymbolWildA",
        "FGSymbolWildB",
        "FGSymbolWildC",
        "FGSymbolWildD",
        "SymbolA",
        "SymbolB",
        "SymbolC",
        "SymbolD",
        "SymbolE",
        "SymbolF",
        "SymbolG",
        "SymbolH",
        "SymbolI"
    };

            // Each symbol's tile index equals its position in its name list, and the loops pass i
            // for all three index arguments, so animation i uses tile i.
            PhantomTileMap pMaintileMap = this.GetPhantomTileMap(mainSymbols);
            PhantomTileMap pFreetileMap = this.GetPhantomTileMap(freeSpinSymbols);
            this.pAnims_MainSymbols = new AnimatingTileMap[11];
            this.pAnims_FreeSymbols = new AnimatingTileMap[13];

            for (int i = 0; i < 11; i++)
            {
                this.pAnims_MainSymbols[i] = new AnimatingTileMap(pMaintileMap, null, i, i, i, _STANDARD_FRAMERATE);
            }

            // Overwrites the scatter entry built in the loop with an empty AnimatingTileMap,
            // leaving the first 10 main symbols tile-backed.
            this.pAnims_MainSymbols[this.pAnims_MainSymbols.Length - 1] = new AnimatingTileMap();

            for (int i = 0; i < 13; i++)
            {
                this.pAnims_FreeSymbols[i] = new AnimatingTileMap(pFreetileMap, null, i, i, i, _STANDARD_FRAMERATE);
            }

            // The four FG wild entries are likewise replaced with empty instances, leaving tiles 4
            // to 12 (SymbolA to SymbolI) in use.
            this.pAnims_FreeSymbols[0] = new AnimatingTileMap();
            this.pAnims_FreeSymbols[1] = new AnimatingTileMap();
            this.pAnims_FreeSymbols[2] = new AnimatingTileMap();
            this.pAnims_FreeSymbols[3] = new AnimatingTileMap();
        }

        private void SetupParticles()
        {
            // The count of 24 is fixed here and in the loop bound, so adding a particle name needs
            // both raised as well.
            this.pParticle_Animations = new PhantomParticleSystem[24];

            for (int index = 0; index < 24; index++)
            {
                this.pParticle_Animations[index] = this.GetParticleSystem(this.particleTextFileNames[index]);
            }

            this.pParticle_WildSmoke = this.GetParticleSystem("TallyTransOut");
            this.pSprite_WildSmoke = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_WildSmoke, new PhantomPoint(.5f, .5f), 0, true, true);

            this.pParticle_SideSmoke = this.GetParticleSystem("TallyTransSides");
            this.pSprite_SideSmoke = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_SideSmoke, new PhantomPoint(.5f, .5f), 0, true, true);
        }

        private void SetupAeCompAnimations()
        {
            // The array length must stay equal to the 22 composition names, since the loop bound
            // comes from the name list rather than from this array.
            this.aeCompAnims = new AnimatingAEComposition[22];

            for (int index = 0; index < this.aeComptTextFileNames.Length; index++)
            {
                this.aeCompAnims[index] = this.GetAeComposition(this.aeComptTextFileNames[index]);

                // Cases select compositions by their position in aeComptTextFileNames and replace
                // numbered layers with particle sprites; case 6 (FreeSpins_SpinFreeGames) replaces
                // layers 38 to 42 with particles 15, 12, 16, 14 and 10 (SpinSparkleSix,
                // SpinSparkleFive, SpinSparkleThree, SpinSparkleOne, SmokeStack). Every
                // replacement builds its sprite from a separate Clone() call on the stored system.
                switch (index)
                {
                    case 0:
                        // BigWinAnim_BigWinAnim_AECompData
                        this.replaceParticleLayer(index, 10, this.pParticle_Animations[0].Clone());
                        this.replaceParticleLayer(index, 11, this.pParticle_Animations[1].Clone());
                        break;

                    case 5:
                        // FiveOfAKindAnim_FiveofaKind_AECompData
                        this.replaceParticleLayer(index, 0, this.pParticle_Animations[3].Clone());
                        this.replaceParticleLayer(index, 1, this.pParticle_Animations[6].Clone());
                        this.replaceParticleLayer(index, 13, this.pParticle_Animations[5].Clone());
                        this.replaceParticleLayer(index, 14, this.pParticle_Animations[4].Clone());
                        break;

                    case 6:
                        this.replaceParticleLayer(index, 38, this.pParticle_Animations[15].Clone());
                        this.replaceParticleLayer(index, 39, this.pParticle_Animations[12].Clone());
                        this.replaceParticleLayer(index, 40, this.pParticle_Animations[16].Clone());
                        this.replaceParticleLayer(index, 41, this.pParticle_Animations[14].Clone());
                        this.replaceParticleLayer(index, 42, this.pParticle_Animations[10].Clone());
                        break;

                    case 10:
                        //SYMAnim_SymbolScatterAnim_AECompData
                        this.replaceParticleLayer(index, 11, this.pParticle_Animations[2].Clone());
                        break;

                    case 11:
                        // SYMAnim_SymbolWildAnim_AECompData, 
                        this.replaceParticleLayer(index, 7, this.pParticle_Animations[21].Clone());
                        break;

                    case 14:
                        // TallyCelebrations_YouVeWon_AECompData
                        this.replaceParticleLayer(index, 32, this.pParticle_Animations[11].Clone());
                        // Both YouVeWon layers use SmokeTrans (particle 11), each from its own
                        // Clone() call.
                        this.replaceParticleLayer(index, 33, this.pParticle_Animations[11].Clone());
                        break;

                    case 15:
                        // WildSymbolAnims_SymbolAHit_AECompData
                        this.replaceParticleLayer(index, 8, this.pParticle_Animations[21].Clone());
                        break;

                    case 16:
                        // WildSymbolAnims_SymbolAReelStop_AECompData
                        this.replaceParticleLayer(index, 4, this.pParticle_Animations[7].Clone());
                        break;

                    case 12:
                        // SYMAnim_WinHighlight_AECompData
                        this.replaceParticleLayer(index, 0, this.pParticle_Animations[18].Clone());
                        break;

                    case 21:
                        // WildSymbolAnims_SymbolAReelSmoke_AECompData
                        this.replaceParticleLayer(index, 0, this.pParticle_Animations[9].Clone());
                        break;
                }

                // Set for every composition, whether or not any of its layers were replaced.
                this.aeCompAnims[index].SetAttachedLayersToAnimateSimultaneously(true);
            }

            // SpinFreeGames (6) and SymbolAHit (15) are set to loop and SymbolHitSmoke (9) is set
            // not to loop; the other compositions are not changed here.
            this.aeCompAnims[6].SetLoopFlag(true, -1f);
            this.aeCompAnims[9].SetLoopFlag(false, -1f);
            this.aeCompAnims[15].SetLoopFlag(true, -1f);
        }

        /// <summary>
        /// Wraps the particle system in a sprite anchored at mPhantomMidPoint and puts it in place
        /// of layer replaceMentID of composition pos; pos indexes aeCompAnims, so that entry must
        /// already be loaded.
        /// </summary>
        private void replaceParticleLayer(int pos, int replaceMentID, PhantomParticleSystem partcileToReplace)
        {
            this.aeCompAnims[pos].ReplaceLayerWithPhantomSprite(replaceMentID, PhantomSpriteFactory.CreateParticleSprite(partcileToReplace, mPhantomMidPoint, 1, true, true), false);
        }

        private void LoadSoundFiles()
        {
            // Positions match soundsTextFileNames, e.g. index 5 is FGLoop, and each sample is
            // loaded with the flag argument set to true.
            this.ChimneyStackstSounds = new PhantomSample[25];

            for (int index = 0; index < 25; index++)
            {
                this.ChimneyStackstSounds[index] = this.GetPhantomSample(this.soundsTextFileNames[index], true);
            }
        }

        private void SetupFonts()
        {
            this.pFont_Tally = this.GetPhantomFont("Font1", "TallyFont_");
        }
    }
}
