/*
 * Loads the game's art, animation, particle, sound, coordinate, math and font assets from the
 * bundle given to the constructor, and exposes each one as a public field for other game code to
 * read. InitializeAssets runs the base setup first. It then builds two parallel 58-entry sets of
 * symbol tile maps: Main from BG_ names and Free from FG_ names. Each tile map is wrapped in an
 * AnimatingTileMap over its full frame range. After that, compositions, particle systems, samples,
 * loaders, the font and two textures are fetched by name. Scalar fields and array elements stay
 * null until InitializeAssets has run, and array slots are filled by fixed index, so readers
 * depend on those positions.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.VoodooQueen
{
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// In IL2CPP builds these options remove null, array-bounds and divide-by-zero checks from this
    /// class's generated code, so indexes into the fixed-size arrays below have to stay within
    /// their declared lengths.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VoodooQueenAssetMap : AssetMap
    {
        /// <summary>
        /// Filled from the VoodooQueen_GameCoords entry near the end of InitializeAssets, after all
        /// art and sound lookups.
        /// </summary>
        public CoordLoader pCoordLoader;
        /// <summary>
        /// Taken from the base map through GetMathLoader, which is given no name.
        /// </summary>
        public MathLoader pMathLoader;
        /// <summary>
        /// Each composition field is fetched by its own name minus the pAEComp_ prefix. Only the
        /// two TransCrow compositions get a loop flag set after loading.
        /// </summary>
        public AnimatingAEComposition pAEComp_BG_Bkg_AECompData;
        public AnimatingAEComposition pAEComp_FG_Bkg_AECompData;
        public AnimatingAEComposition pAEComp_Retrigger_AECompData;
        public AnimatingAEComposition pAEComp_IM_Voodoo_AECompData;
        public AnimatingAEComposition pAEComp_SymBONUS_TriggerSm_AECompData;
        public AnimatingAEComposition pAEComp_SymBONUS_Trigger_AECompData;
        public AnimatingAEComposition pAEComp_SymWILD_BGTransfer_AECompData;
        public AnimatingAEComposition pAEComp_SymWILD_FGTransfer_AECompData;
        public AnimatingAEComposition pAEComp_TransCrow_AECompData;
        public AnimatingAEComposition pAEComp_TransCrow2_AECompData;
        public AnimatingAEComposition pAEComp_VoodooQueen_InfoText_AECompData;
        public AnimatingAEComposition pAEComp_VoodooQueen_ReelFrames_AECompData;
        /// <summary>
        /// Each particle field is fetched by its own name minus the pParticle_ prefix, so renaming
        /// an asset means changing the string in InitializeAssets, not this field.
        /// </summary>
        public PhantomParticleSystem pParticle_Anticipation_Colossal;
        public PhantomParticleSystem pParticle_Anticipation_Main;
        public PhantomParticleSystem pParticle_BG_Ambient;
        public PhantomParticleSystem pParticle_BG_ReelAmbient;
        public PhantomParticleSystem pParticle_CrowFeathers;
        public PhantomParticleSystem pParticle_FG_Ambient;
        public PhantomParticleSystem pParticle_FG_ReelAmbient;
        public PhantomParticleSystem pParticle_IM_IntroMovie_VooDoo;
        public PhantomParticleSystem pParticle_ReelWild_Land;
        public PhantomParticleSystem pParticle_SymA4T_Pay;
        public PhantomParticleSystem pParticle_SymA8T_Pay;
        public PhantomParticleSystem pParticle_SymB4T_Pay;
        public PhantomParticleSystem pParticle_SymB8T_Pay;
        public PhantomParticleSystem pParticle_SymBONUSsm_Land;
        public PhantomParticleSystem pParticle_SymBONUS_Land;
        public PhantomParticleSystem pParticle_SymWILDsm_Pay;
        public PhantomParticleSystem pParticle_SymWILD_Pay;
        public PhantomParticleSystem pParticle_SymWILD_Transfer;
        public PhantomParticleSystem pParticle_TransInParticles;
        public PhantomParticleSystem pParticle_TransOutParticles;
        /// <summary>
        /// Each single sample is fetched by its field name minus the pSample_ prefix, and every
        /// request passes true as the second argument.
        /// </summary>
        public PhantomSample pSample_VQAnticipation;
        public PhantomSample pSample_VQBonus;
        public PhantomSample pSample_VQBonusBangupLoop;
        public PhantomSample pSample_VQBonusBangupStinger;
        public PhantomSample pSample_VQBonusIntro;
        public PhantomSample pSample_VQBonusLoop;
        public PhantomSample pSample_VQBonusOutro;
        public PhantomSample pSample_VQBonusTransition;
        public PhantomSample pSample_VQIntro;
        public PhantomSample pSample_VQLargeJackLoop;
        public PhantomSample pSample_VQLargeJackStinger;
        public PhantomSample pSample_VQMicroPay;
        public PhantomSample pSample_VQSmallJackLoop;
        public PhantomSample pSample_VQSmallJackStinger;
        public PhantomSample pSample_VQStinger;
        public PhantomSample pSample_VQStoryboard;
        public PhantomSample pSample_VQStoryboardAmb;
        /// <summary>
        /// Loaded from VoodooQueenTallyFont1, with TallyFont_ passed as the second argument.
        /// </summary>
        public PhantomFont pFont_GameFont;
        /// <summary>
        /// These come through the JSON texture lookup, separately from the tile-map tables, even
        /// though their names match slot 23 of those tables.
        /// </summary>
        public PhantomTexture pTexture_BGWild;
        public PhantomTexture pTexture_FGWild;
        /// <summary>
        /// Both tables hold 58 entries indexed 0 to 57. The Main and Free entries at the same index
        /// come from names that differ only in the BG_ or FG_ prefix.
        /// </summary>
        public PhantomTileMap[] pTileMaps_Main = new PhantomTileMap[58];
        public PhantomTileMap[] pTileMaps_Free = new PhantomTileMap[58];
        /// <summary>
        /// One animation per tile map at the same index. Each is built from its tile map, so it can
        /// only be created after that slot is filled.
        /// </summary>
        public AnimatingTileMap[] pAnims_Main = new AnimatingTileMap[58];
        public AnimatingTileMap[] pAnims_Free = new AnimatingTileMap[58];
        /// <summary>
        /// HelpPages holds Help_1 to Help_3 in order. Intros and Outros each hold an In composition
        /// at index 0 and an Out composition at index 1.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_HelpPages = new AnimatingAEComposition[3];
        public AnimatingAEComposition[] pAEComps_FG_Intros = new AnimatingAEComposition[2];
        public AnimatingAEComposition[] pAEComps_FG_Outros = new AnimatingAEComposition[2];
        /// <summary>
        /// Entry i of each numbered sample array is loaded from the name ending in i+1, so the
        /// array sizes must match the count of numbered names assigned in InitializeAssets.
        /// </summary>
        public PhantomSample[] pSamples_VQBonusTrigs = new PhantomSample[6];
        public PhantomSample[] pSamples_VQCounterLoops = new PhantomSample[3];
        public PhantomSample[] pSamples_VQSmallPays = new PhantomSample[3];
        public PhantomSample[] pSamples_VQWildStackTrigs = new PhantomSample[5];
        public PhantomSample[] pSamples_VQWildTransfers = new PhantomSample[5];

        /// <summary>
        /// The body does nothing itself. Asset lookups happen in InitializeAssets, and true is
        /// passed as the base's last argument.
        /// </summary>
        public VoodooQueenAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();
            // The slot order is what callers index by. Slot 0 is WILD, 1–4 SymA, 5–8 SymB, 9–16
            // SymC to SymJ, and 17–18 the BonusT/BonusB pair. Slots 19–22 repeat SymJ, 23 is
            // WILD_Sm, 24–31 SymA_Sm, 32–39 SymB_Sm, 40–47 SymC_Sm to SymJ_Sm, and 48–49 the
            // Bonus_Sm pair. Slots 50–57 repeat SymJ_Sm. The numbers 17–18, 48–49, 19–22 and 50–57
            // are the same ones VoodooQueenMathModel tests as bonus and clump ids.
            string[] strArray = new string[] { 
                "BG_SymWILD", "BG_SymA_1", "BG_SymA_2", "BG_SymA_3", "BG_SymA_4", "BG_SymB_1", "BG_SymB_2", "BG_SymB_3", "BG_SymB_4", "BG_SymC", 
                "BG_SymD", "BG_SymE", "BG_SymF", "BG_SymG", "BG_SymH", "BG_SymI", "BG_SymJ", "BG_SymBonusT", "BG_SymBonusB", "BG_SymJ", 
                "BG_SymJ", "BG_SymJ", "BG_SymJ", "BG_SymWILD_Sm", "BG_SymA_Sm_1", "BG_SymA_Sm_2", "BG_SymA_Sm_3", "BG_SymA_Sm_4", "BG_SymA_Sm_5", "BG_SymA_Sm_6", 
                "BG_SymA_Sm_7", "BG_SymA_Sm_8", "BG_SymB_Sm_1", "BG_SymB_Sm_2", "BG_SymB_Sm_3", "BG_SymB_Sm_4", "BG_SymB_Sm_5", "BG_SymB_Sm_6", "BG_SymB_Sm_7", "BG_SymB_Sm_8", 
                "BG_SymC_Sm", "BG_SymD_Sm", "BG_SymE_Sm", "BG_SymF_Sm", "BG_SymG_Sm", "BG_SymH_Sm", "BG_SymI_Sm", "BG_SymJ_Sm", "BG_SymBonus_SmT", "BG_SymBonus_SmB", 
                "BG_SymJ_Sm", "BG_SymJ_Sm", "BG_SymJ_Sm", "BG_SymJ_Sm", "BG_SymJ_Sm", "BG_SymJ_Sm", "BG_SymJ_Sm", "BG_SymJ_Sm"
             };
            // The loop bound comes from the field's length while the names come from a separate
            // literal, so both must hold 58 entries. Each name goes in as a one-element
            // texture-set array.
            for (int i = 0; i < this.pTileMaps_Main.Length; i++)
            {
                string[] textureSets = new string[] { strArray[i] };
                this.pTileMaps_Main[i] = base.GetPhantomTileMap(textureSets);
            }
            // This loop has to follow the tile-map loop because each animation reads its tile map,
            // and the bound 58 must match pTileMaps_Main. The frame range runs from 0 to the last
            // frame, so a 12-frame map gives 0 to 11. The same map is passed as both of the first
            // two arguments, and 16f as the last.
            for (int j = 0; j < 58; j++)
            {
                this.pAnims_Main[j] = new AnimatingTileMap(this.pTileMaps_Main[j], this.pTileMaps_Main[j], 0, 0, this.pTileMaps_Main[j].GetNumFrames() - 1, 16f);
            }
            // Same slot layout as the Main table with FG_ in place of BG_, so index i names the
            // same symbol kind in both sets.
            string[] strArray2 = new string[] { 
                "FG_SymWILD", "FG_SymA_1", "FG_SymA_2", "FG_SymA_3", "FG_SymA_4", "FG_SymB_1", "FG_SymB_2", "FG_SymB_3", "FG_SymB_4", "FG_SymC", 
                "FG_SymD", "FG_SymE", "FG_SymF", "FG_SymG", "FG_SymH", "FG_SymI", "FG_SymJ", "FG_SymBonusT", "FG_SymBonusB", "FG_SymJ", 
                "FG_SymJ", "FG_SymJ", "FG_SymJ", "FG_SymWILD_Sm", "FG_SymA_Sm_1", "FG_SymA_Sm_2", "FG_SymA_Sm_3", "FG_SymA_Sm_4", "FG_SymA_Sm_5", "FG_SymA_Sm_6", 
                "FG_SymA_Sm_7", "FG_SymA_Sm_8", "FG_SymB_Sm_1", "FG_SymB_Sm_2", "FG_SymB_Sm_3", "FG_SymB_Sm_4", "FG_SymB_Sm_5", "FG_SymB_Sm_6", "FG_SymB_Sm_7", "FG_SymB_Sm_8", 
                "FG_SymC_Sm", "FG_SymD_Sm", "FG_SymE_Sm", "FG_SymF_Sm", "FG_SymG_Sm", "FG_SymH_Sm", "FG_SymI_Sm", "FG_SymJ_Sm", "FG_SymBonus_SmT", "FG_SymBonus_SmB", 
                "FG_SymJ_Sm", "FG_SymJ_Sm", "FG_SymJ_Sm", "FG_SymJ_Sm", "FG_SymJ_Sm", "FG_SymJ_Sm", "FG_SymJ_Sm", "FG_SymJ_Sm"
             };
            // Free tile maps are built exactly like the Main ones and are bound by the same
            // 58-entry rule.
            for (int k = 0; k < this.pTileMaps_Free.Length; k++)
            {
                string[] textureSets = new string[] { strArray2[k] };
                this.pTileMaps_Free[k] = base.GetPhantomTileMap(textureSets);
            }
            // Again uses a written-out 58 that must match pTileMaps_Free, and runs only after
            // every Free tile map exists.
            for (int i = 0; i < 58; i++)
            {
                this.pAnims_Free[i] = new AnimatingTileMap(this.pTileMaps_Free[i], this.pTileMaps_Free[i], 0, 0, this.pTileMaps_Free[i].GetNumFrames() - 1, 16f);
            }
            this.pAEComp_BG_Bkg_AECompData = base.GetAeComposition("BG_Bkg_AECompData");
            this.pAEComp_FG_Bkg_AECompData = base.GetAeComposition("FG_Bkg_AECompData");
            // Help pages go in by fixed index, so page order for readers of pAEComps_HelpPages is
            // Help_1, Help_2, Help_3.
            this.pAEComps_HelpPages[0] = base.GetAeComposition("Help_1_AECompData");
            this.pAEComps_HelpPages[1] = base.GetAeComposition("Help_2_AECompData");
            this.pAEComps_HelpPages[2] = base.GetAeComposition("Help_3_AECompData");
            this.pAEComp_IM_Voodoo_AECompData = base.GetAeComposition("IM_Voodoo_AECompData");
            this.pAEComp_Retrigger_AECompData = base.GetAeComposition("Retrigger_AECompData");
            this.pAEComp_SymBONUS_TriggerSm_AECompData = base.GetAeComposition("SymBONUS_TriggerSm_AECompData");
            this.pAEComp_SymBONUS_Trigger_AECompData = base.GetAeComposition("SymBONUS_Trigger_AECompData");
            this.pAEComp_SymWILD_BGTransfer_AECompData = base.GetAeComposition("SymWILD_BGTransfer_AECompData");
            this.pAEComp_SymWILD_FGTransfer_AECompData = base.GetAeComposition("SymWILD_FGTransfer_AECompData");
            this.pAEComp_TransCrow_AECompData = base.GetAeComposition("TransCrow_AECompData");
            // The loop flag is set immediately after each TransCrow fetch, and -1f is passed
            // through unchanged as the second argument.
            this.pAEComp_TransCrow_AECompData.SetLoopFlag(true, -1f);
            this.pAEComp_TransCrow2_AECompData = base.GetAeComposition("TransCrow2_AECompData");
            this.pAEComp_TransCrow2_AECompData.SetLoopFlag(true, -1f);
            // Intro pair: index 0 is the In composition and index 1 the Out one. The outro pair
            // below keeps the same order.
            this.pAEComps_FG_Intros[0] = base.GetAeComposition("Trans_IntroIn_AECompData");
            this.pAEComps_FG_Intros[1] = base.GetAeComposition("Trans_IntroOut_AECompData");
            this.pAEComps_FG_Outros[0] = base.GetAeComposition("Trans_OutroIn_AECompData");
            this.pAEComps_FG_Outros[1] = base.GetAeComposition("Trans_OutroOut_AECompData");
            this.pAEComp_VoodooQueen_InfoText_AECompData = base.GetAeComposition("VoodooQueen_InfoText_AECompData");
            this.pAEComp_VoodooQueen_ReelFrames_AECompData = base.GetAeComposition("VoodooQueen_ReelFrames_AECompData");
            this.pParticle_Anticipation_Colossal = base.GetParticleSystem("Anticipation_Colossal");
            this.pParticle_Anticipation_Main = base.GetParticleSystem("Anticipation_Main");
            this.pParticle_BG_Ambient = base.GetParticleSystem("BG_Ambient");
            this.pParticle_BG_ReelAmbient = base.GetParticleSystem("BG_ReelAmbient");
            this.pParticle_CrowFeathers = base.GetParticleSystem("CrowFeathers");
            this.pParticle_FG_Ambient = base.GetParticleSystem("FG_Ambient");
            this.pParticle_FG_ReelAmbient = base.GetParticleSystem("FG_ReelAmbient");
            this.pParticle_IM_IntroMovie_VooDoo = base.GetParticleSystem("IM_IntroMovie_VooDoo");
            this.pParticle_ReelWild_Land = base.GetParticleSystem("ReelWild_Land");
            this.pParticle_SymA4T_Pay = base.GetParticleSystem("SymA4T_Pay");
            this.pParticle_SymA8T_Pay = base.GetParticleSystem("SymA8T_Pay");
            this.pParticle_SymB4T_Pay = base.GetParticleSystem("SymB4T_Pay");
            this.pParticle_SymB8T_Pay = base.GetParticleSystem("SymB8T_Pay");
            this.pParticle_SymBONUSsm_Land = base.GetParticleSystem("SymBONUSsm_Land");
            this.pParticle_SymBONUS_Land = base.GetParticleSystem("SymBONUS_Land");
            this.pParticle_SymWILDsm_Pay = base.GetParticleSystem("SymWILDsm_Pay");
            this.pParticle_SymWILD_Pay = base.GetParticleSystem("SymWILD_Pay");
            this.pParticle_SymWILD_Transfer = base.GetParticleSystem("SymWILD_Transfer");
            this.pParticle_TransInParticles = base.GetParticleSystem("TransInParticles");
            this.pParticle_TransOutParticles = base.GetParticleSystem("TransOutParticles");
            this.pSample_VQAnticipation = base.GetPhantomSample("VQAnticipation", true);
            this.pSample_VQBonus = base.GetPhantomSample("VQBonus", true);
            this.pSample_VQBonusBangupLoop = base.GetPhantomSample("VQBonusBangupLoop", true);
            this.pSample_VQBonusBangupStinger = base.GetPhantomSample("VQBonusBangupStinger", true);
            this.pSample_VQBonusIntro = base.GetPhantomSample("VQBonusIntro", true);
            this.pSample_VQBonusLoop = base.GetPhantomSample("VQBonusLoop", true);
            this.pSample_VQBonusOutro = base.GetPhantomSample("VQBonusOutro", true);
            this.pSample_VQBonusTransition = base.GetPhantomSample("VQBonusTransition", true);
            // The six bonus-trigger samples take VQBonusTrig1 to VQBonusTrig6, so index 0 holds
            // number 1.
            this.pSamples_VQBonusTrigs[0] = base.GetPhantomSample("VQBonusTrig1", true);
            this.pSamples_VQBonusTrigs[1] = base.GetPhantomSample("VQBonusTrig2", true);
            this.pSamples_VQBonusTrigs[2] = base.GetPhantomSample("VQBonusTrig3", true);
            this.pSamples_VQBonusTrigs[3] = base.GetPhantomSample("VQBonusTrig4", true);
            this.pSamples_VQBonusTrigs[4] = base.GetPhantomSample("VQBonusTrig5", true);
            this.pSamples_VQBonusTrigs[5] = base.GetPhantomSample("VQBonusTrig6", true);
            // Counter loops and small pays below follow the same rule, three entries each,
            // numbered from 1.
            this.pSamples_VQCounterLoops[0] = base.GetPhantomSample("VQCounterLoop1", true);
            this.pSamples_VQCounterLoops[1] = base.GetPhantomSample("VQCounterLoop2", true);
            this.pSamples_VQCounterLoops[2] = base.GetPhantomSample("VQCounterLoop3", true);
            this.pSample_VQIntro = base.GetPhantomSample("VQIntro", true);
            this.pSample_VQLargeJackLoop = base.GetPhantomSample("VQLargeJackLoop", true);
            this.pSample_VQLargeJackStinger = base.GetPhantomSample("VQLargeJackStinger", true);
            this.pSample_VQMicroPay = base.GetPhantomSample("VQMicroPay", true);
            this.pSample_VQSmallJackLoop = base.GetPhantomSample("VQSmallJackLoop", true);
            this.pSample_VQSmallJackStinger = base.GetPhantomSample("VQSmallJackStinger", true);
            this.pSamples_VQSmallPays[0] = base.GetPhantomSample("VQSmallPay1", true);
            this.pSamples_VQSmallPays[1] = base.GetPhantomSample("VQSmallPay2", true);
            this.pSamples_VQSmallPays[2] = base.GetPhantomSample("VQSmallPay3", true);
            this.pSample_VQStinger = base.GetPhantomSample("VQStinger", true);
            this.pSample_VQStoryboard = base.GetPhantomSample("VQStoryboard", true);
            this.pSample_VQStoryboardAmb = base.GetPhantomSample("VQStoryboardAmb", true);
            // The five wild-stack trigger samples fill indexes 0 to 4 from VQWildStackTrig1 to
            // VQWildStackTrig5.
            this.pSamples_VQWildStackTrigs[0] = base.GetPhantomSample("VQWildStackTrig1", true);
            this.pSamples_VQWildStackTrigs[1] = base.GetPhantomSample("VQWildStackTrig2", true);
            this.pSamples_VQWildStackTrigs[2] = base.GetPhantomSample("VQWildStackTrig3", true);
            this.pSamples_VQWildStackTrigs[3] = base.GetPhantomSample("VQWildStackTrig4", true);
            this.pSamples_VQWildStackTrigs[4] = base.GetPhantomSample("VQWildStackTrig5", true);
            // The wild-transfer array is filled from the VQBonusTransfer names, entry i from
            // number i+1.
            this.pSamples_VQWildTransfers[0] = base.GetPhantomSample("VQBonusTransfer1", true);
            this.pSamples_VQWildTransfers[1] = base.GetPhantomSample("VQBonusTransfer2", true);
            this.pSamples_VQWildTransfers[2] = base.GetPhantomSample("VQBonusTransfer3", true);
            this.pSamples_VQWildTransfers[3] = base.GetPhantomSample("VQBonusTransfer4", true);
            this.pSamples_VQWildTransfers[4] = base.GetPhantomSample("VQBonusTransfer5", true);
            // The coordinate and math loaders are fetched after every art and sound asset, so they
            // stay null during the steps above.
            this.pCoordLoader = base.GetCoordLoader("VoodooQueen_GameCoords");
            this.pMathLoader = base.GetMathLoader();
            this.pFont_GameFont = base.GetPhantomFont("VoodooQueenTallyFont1", "TallyFont_");
            // Both small wild textures are fetched again through GetPhantomTextureFromJSON rather
            // than taken from the tile maps at slot 23.
            this.pTexture_BGWild = base.GetPhantomTextureFromJSON("BG_SymWILD_Sm");
            this.pTexture_FGWild = base.GetPhantomTextureFromJSON("FG_SymWILD_Sm");
        }
    }
}
