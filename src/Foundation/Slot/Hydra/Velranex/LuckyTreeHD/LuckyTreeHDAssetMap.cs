/*
 * Loads the Lucky Tree HD slot's assets and holds them in public fields: loaders, still textures,
 * AE compositions, fonts, one particle system and sounds. InitializeAssets overrides the base
 * AssetMap hook and runs the private Setup methods in a fixed order. Each Setup method fills its
 * own fields through base-class getters, using asset names. Most groups are arrays filled by fixed
 * index, so the index an asset sits at is what any reader of these fields must use. Moving an
 * entry changes what that index returns. Single sound fields start as empty PhantomSample objects
 * and are replaced once SetupSounds runs.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD {
    public class LuckyTreeHDAssetMap : AssetMap {

        /// <summary>
        /// Name of the coordinates document that SetupLoaders hands to GetCoordLoader.
        /// </summary>
        private const string _DOC_COORDS = "LuckyTree_Coords";
        private const float _STANDARD_FRAMERATE = 16f;

        #region ae comps
        public PhantomTexture pTexture_BO_BtnBack;
        /// <summary>
        /// Five static pickem symbol textures: index 0 cat, 1 pig, 2 monkey, 3 tiger, 4 snake by
        /// asset name. This is the same order as aeCompPickemSymAnimation, so one index selects
        /// both the still and the animated form of a pick.
        /// </summary>
        public PhantomTexture[] pTexutre_PickemSymbols;
        public PhantomTexture pTexture_PickemSphere;

        /// <summary>
        /// Twenty-two general compositions filled by SetupAECompAnimations, reached only by index.
        /// </summary>
        public AnimatingAEComposition[] aeCompAnimations;
        public AnimatingAEComposition[] aeCompPickemSymAnimation;
        public PhantomTexture pTexture_PickemBox;
        /// <summary>
        /// Main and free-spin symbol compositions, thirteen each, filled in parallel so the same
        /// index names the same symbol in both arrays. For example, index 0 is the dragon in each
        /// and index 12 the yin.
        /// </summary>
        public AnimatingAEComposition[] aeComp_MainSymbols;
        public AnimatingAEComposition[] aeComp_FreeSymbols;
        /// <summary>
        /// Eight paychart page compositions; slot n holds PLT_PAY_Pn.
        /// </summary>
        public AnimatingAEComposition[] aeComp_PayCharts;
        #endregion


        #region fonts
        /// <summary>
        /// All five fonts are looked up in the Fonts1 set by SetupFonts.
        /// </summary>
        public PhantomFont pFont_PickemPayout;
        public PhantomFont pFont_PickemPayoutYellow;
        public PhantomFont pFont_PickemRemaining;
        public PhantomFont pFont_Tally;
        public PhantomFont pFont_SymbolPay;


        #endregion

        #region particles

        /// <summary>
        /// Loaded from BigWinCoinSpraylow by SetupParticles.
        /// </summary>
        public PhantomParticleSystem pParticle_BigWin;

        #endregion

        #region other
        /// <summary>
        /// Both loaders are set by SetupLoaders, the first step of InitializeAssets. coordLoader is
        /// bound to the LuckyTree_Coords document.
        /// </summary>
        public CoordLoader coordLoader;
        public MathLoader mathLoader;
        public PhantomTexture pTexture_PickemMatchBox;
        public PhantomTexture pTexture_Transparent;


        #endregion

        #region Sounds
        /// <summary>
        /// Each single sound field is created here as an empty sample, so it is non-null even
        /// before SetupSounds replaces it. The array fields below only allocate slots, which stay
        /// null until SetupSounds fills every one.
        /// </summary>
        public PhantomSample pSample_base_game_music1 = new PhantomSample();
        public PhantomSample pSample_big_winner = new PhantomSample();
        public PhantomSample pSample_big_winner_rollup = new PhantomSample();
        public PhantomSample pSample_box_open = new PhantomSample();
        public PhantomSample pSample_catpick = new PhantomSample();
        public PhantomSample pSample_CoinDropSound = new PhantomSample();
        public PhantomSample pSample_congrats = new PhantomSample();
        public PhantomSample pSample_Cymbal = new PhantomSample();
        public PhantomSample pSample_door_open = new PhantomSample();
        /// <summary>
        /// Three slots; slot i loads fg(i+1).
        /// </summary>
        public PhantomSample[] pSample_fg = new PhantomSample[3];
        public PhantomSample pSample_fish = new PhantomSample();
        public PhantomSample pSample_flower = new PhantomSample();
        public PhantomSample pSample_freespin_intro = new PhantomSample();
        public PhantomSample pSample_freespin_music = new PhantomSample();
        public PhantomSample pSample_freespin_outro = new PhantomSample();
        public PhantomSample pSample_frog = new PhantomSample();
        public PhantomSample pSample_fs_rollup_snap = new PhantomSample();
        public PhantomSample pSample_fsrollup = new PhantomSample();
        /// <summary>
        /// Five slots; slot i loads rstop(i+1), so slot 0 is rstop1 and slot 4 is rstop5.
        /// </summary>
        public PhantomSample[] pSamples_rstop = new PhantomSample[5];
        public PhantomSample pSample_pickball_close = new PhantomSample();
        public PhantomSample pSample_pickball_open = new PhantomSample();
        public PhantomSample pSample_pickem_loop = new PhantomSample();
        public PhantomSample pSample_pickgong = new PhantomSample();
        public PhantomSample pSample_reelstart = new PhantomSample();
        public PhantomSample pSample_rollup_long = new PhantomSample();
        /// <summary>
        /// Slot 0 loads rollup_long_loop and slot 1 loads big_winner_snap, the same asset name as
        /// slot 1 of pSample_rollupSnap.
        /// </summary>
        public PhantomSample[] pSample_rollup_long_loop = new PhantomSample[2];
        public PhantomSample[] pSample_rollupSnap = new PhantomSample[2];
        /// <summary>
        /// Slots load thump1, thump2 and thump5, so slot 2 does not follow the index-plus-one
        /// naming of the other sound arrays.
        /// </summary>
        public PhantomSample[] pSample_thump = new PhantomSample[3];
        public PhantomSample pSample_tortoise = new PhantomSample();
        public PhantomSample pSample_transition1 = new PhantomSample();
        public PhantomSample pSample_transition_freespin_in = new PhantomSample();
        public PhantomSample pSample_transition_freespin_out = new PhantomSample();
        public PhantomSample pSample_tree_move = new PhantomSample();
        public PhantomSample pSample_windup = new PhantomSample();
        public PhantomSample pSample_bamboo = new PhantomSample();
        public PhantomSample pSample_dragon = new PhantomSample();
        #endregion

        public LuckyTreeHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true) {}

        /// <summary>
        /// Loaders come first, then textures, compositions (general tables before symbol tables),
        /// fonts, sounds and particles. Each step assigns only its own fields, so a field read
        /// before this has run is still null, or still the empty placeholder for a single sound
        /// field.
        /// </summary>
        protected override void InitializeAssets() {
            this.SetupLoaders();
            this.SetupTextures();
            this.SetupAECompAnimations();
            this.SetupAECompSymbols();
            this.SetupFonts();
            this.SetupSounds();
            this.SetupParticles();
        }

        /// <summary>
        /// Both loaders come from the base class; only the coordinate loader takes a document name.
        /// </summary>
        private void SetupLoaders() {
            this.mathLoader = GetMathLoader();
            this.coordLoader = GetCoordLoader(_DOC_COORDS);
        }

        /// <summary>
        /// The field name and the lookup name differ for some fonts: pFont_Tally is BigWin,
        /// pFont_PickemPayoutYellow is yellowfont and pFont_SymbolPay is SymbolScore.
        /// </summary>
        private void SetupFonts() {
            this.pFont_PickemPayout = GetPhantomFont("Fonts1", "PickemPoints");
            pFont_PickemPayoutYellow = GetPhantomFont("Fonts1", "yellowfont");
            pFont_PickemRemaining = GetPhantomFont("Fonts1", "PickemRemaining");
            pFont_Tally = GetPhantomFont("Fonts1", "BigWin");
            pFont_SymbolPay = GetPhantomFont("Fonts1", "SymbolScore");

        }

        private void SetupTextures() {

            // Slots are filled from 4 down to 0. Only the final mapping matters: slot 0 cat
            // through slot 4 snake, lining up with aeCompPickemSymAnimation.
            this.pTexutre_PickemSymbols = new PhantomTexture[5];
            this.pTexutre_PickemSymbols[4] = this.GetPhantomTextureFromJSON("SYM_BO_StaticSnake");
            this.pTexutre_PickemSymbols[3] = this.GetPhantomTextureFromJSON("SYM_BO_StaticTiger");
            this.pTexutre_PickemSymbols[2] = this.GetPhantomTextureFromJSON("SYM_BO_StaticMonkey");
            this.pTexutre_PickemSymbols[1] = this.GetPhantomTextureFromJSON("SYM_BO_StaticPig");
            this.pTexutre_PickemSymbols[0] = this.GetPhantomTextureFromJSON("SYM_BO_StaticCat");

            // The pickem box cover is a single still texture taken from the
            // SYM_BO_Anim_CoverComplete asset.
            this.pTexture_PickemBox = GetPhantomTextureFromJSON("SYM_BO_Anim_CoverComplete");

            this.pTexture_BO_BtnBack = GetPhantomTextureFromJSON("BO_BtnBack");

            // The match box texture uses the SnakePointsRect1 asset.
            this.pTexture_PickemMatchBox = GetPhantomTextureFromJSON("SnakePointsRect1");

            pTexture_Transparent = GetPhantomTextureFromJSON("texturetransparent");


        }

        private void SetupParticles() {
            pParticle_BigWin = GetParticleSystem("BigWinCoinSpraylow");
        }

        /// <summary>
        /// Fills both thirteen-slot symbol arrays, one composition per slot, leaving no slot null.
        /// </summary>
        private void SetupAECompSymbols() {
            this.aeComp_MainSymbols = new AnimatingAEComposition[13];
            this.aeComp_FreeSymbols = new AnimatingAEComposition[13];

            // The index order is dragon, coin, frog, turtle, fish, bamboo, lotus, A, K, Q, J, cat,
            // yin. The free-spin array below repeats it, so a symbol index works in either.
            this.aeComp_MainSymbols[0] = this.GetAeComposition("SYM_BG_Anim_DragonAECompData");
            this.aeComp_MainSymbols[1] = this.GetAeComposition("SYM_BG_Anim_CoinAECompData");
            this.aeComp_MainSymbols[2] = this.GetAeComposition("SYM_BG_Anim_FrogAECompData");
            this.aeComp_MainSymbols[3] = this.GetAeComposition("SYM_BG_Anim_TurtleAECompData");
            this.aeComp_MainSymbols[4] = this.GetAeComposition("SYM_BG_Anim_FishAECompData");
            this.aeComp_MainSymbols[5] = this.GetAeComposition("SYM_BG_Anim_BambooAECompData");
            this.aeComp_MainSymbols[6] = this.GetAeComposition("SYM_BG_Anim_LotusAECompData");
            this.aeComp_MainSymbols[7] = this.GetAeComposition("SYM_BG_Anim_AAECompData");
            this.aeComp_MainSymbols[8] = this.GetAeComposition("SYM_BG_Anim_KAECompData");
            this.aeComp_MainSymbols[9] = this.GetAeComposition("SYM_BG_Anim_QAECompData");
            this.aeComp_MainSymbols[10] = this.GetAeComposition("SYM_BG_Anim_JAECompData");
            this.aeComp_MainSymbols[11] = this.GetAeComposition("SYM_FS_Anim_CatAECompData");
            this.aeComp_MainSymbols[12] = this.GetAeComposition("SYM_BG_Anim_YinAECompData");
            // Free-spin compositions, indexed the same as the main ones above.
            this.aeComp_FreeSymbols[0] = this.GetAeComposition("SYM_FS_Anim_DragonAECompData");
            this.aeComp_FreeSymbols[1] = this.GetAeComposition("SYM_FS_Anim_CoinAECompData");
            this.aeComp_FreeSymbols[2] = this.GetAeComposition("SYM_FS_Anim_FrogAECompData");
            this.aeComp_FreeSymbols[3] = this.GetAeComposition("SYM_FS_Anim_TurtleAECompData");
            this.aeComp_FreeSymbols[4] = this.GetAeComposition("SYM_FS_Anim_FishAECompData");
            this.aeComp_FreeSymbols[5] = this.GetAeComposition("SYM_FS_Anim_BambooAECompData");
            this.aeComp_FreeSymbols[6] = this.GetAeComposition("SYM_FS_Anim_LotusAECompData");
            this.aeComp_FreeSymbols[7] = this.GetAeComposition("SYM_FS_Anim_AAECompData");
            this.aeComp_FreeSymbols[8] = this.GetAeComposition("SYM_FS_Anim_KAECompData");
            this.aeComp_FreeSymbols[9] = this.GetAeComposition("SYM_FS_Anim_QAECompData");
            this.aeComp_FreeSymbols[10] = this.GetAeComposition("SYM_FS_Anim_JAECompData");
            this.aeComp_FreeSymbols[11] = this.GetAeComposition("SYM_BG_Anim_CatAECompData");
            this.aeComp_FreeSymbols[12] = this.GetAeComposition("SYM_FS_Anim_YinAECompData");
        }

        /// <summary>
        /// Builds the paychart pages, the pickem symbol animations and the general composition
        /// table, in that order.
        /// </summary>
        private void SetupAECompAnimations() {

            // Page n loads PLT_PAY_Pn, for n from 0 to 7.
            this.aeComp_PayCharts = new AnimatingAEComposition[8];
            this.aeComp_PayCharts[0] = this.GetAeComposition("PLT_PAY_P0AECompData");
            this.aeComp_PayCharts[1] = this.GetAeComposition("PLT_PAY_P1AECompData");
            this.aeComp_PayCharts[2] = this.GetAeComposition("PLT_PAY_P2AECompData");
            this.aeComp_PayCharts[3] = this.GetAeComposition("PLT_PAY_P3AECompData");
            this.aeComp_PayCharts[4] = this.GetAeComposition("PLT_PAY_P4AECompData");
            this.aeComp_PayCharts[5] = this.GetAeComposition("PLT_PAY_P5AECompData");
            this.aeComp_PayCharts[6] = this.GetAeComposition("PLT_PAY_P6AECompData");
            this.aeComp_PayCharts[7] = this.GetAeComposition("PLT_PAY_P7AECompData");

            // Order cat, pig, monkey, tiger, snake matches pTexutre_PickemSymbols.
            this.aeCompPickemSymAnimation = new AnimatingAEComposition[5];
            this.aeCompPickemSymAnimation[0] = this.GetAeComposition("SYM_BO_Anim_CatAECompData");
            this.aeCompPickemSymAnimation[1] = this.GetAeComposition("SYM_BO_Anim_PigAECompData");
            this.aeCompPickemSymAnimation[2] = this.GetAeComposition("SYM_BO_Anim_MonkeyAECompData");
            this.aeCompPickemSymAnimation[3] = this.GetAeComposition("SYM_BO_Anim_TigerAECompData");
            this.aeCompPickemSymAnimation[4] = this.GetAeComposition("SYM_BO_Anim_SnakeAECompData");

            // Entries are reached by index, so inserting or reordering one changes which
            // composition an existing index returns.
            this.aeCompAnimations = new AnimatingAEComposition[22];
            // Slots 0 to 2 are the PLT_BG, PLT_BO and PLT_FS backgrounds.
            this.aeCompAnimations[0] = this.GetAeComposition("PLT_BG_BackAECompData");
            this.aeCompAnimations[1] = this.GetAeComposition("PLT_BO_BackAECompData");
            this.aeCompAnimations[2] = this.GetAeComposition("PLT_FS_BackAECompData");
            // Slots 4 to 8 are the TRN_BO door and pickem-button compositions.
            this.aeCompAnimations[4] = this.GetAeComposition("TRN_BO_Anim_Doorclose_AECompData");
            this.aeCompAnimations[5] = this.GetAeComposition("TRN_BO_Anim_Dooropenpanels_AECompData");
            this.aeCompAnimations[6] = this.GetAeComposition("TRN_BO_Anim_Doorcloseopen_AECompData");
            this.aeCompAnimations[7] = this.GetAeComposition("TRN_BO_Anim_PickemBtnOpenAECompData");
            this.aeCompAnimations[8] = this.GetAeComposition("TRN_BO_Anim_PickemBtnfadeAECompData");
            this.aeCompAnimations[9] = this.GetAeComposition("SYM_Anim_FallingCoin_AECompData");
            this.aeCompAnimations[10] = this.GetAeComposition("SYM_BG_Anim_YinWildAECompData");
            this.aeCompAnimations[11] = this.GetAeComposition("SYM_FS_Anim_YinWildAECompData");
            this.aeCompAnimations[12] = this.GetAeComposition("TRN_PLT_Doorclosed_AECompData");
            // Slots 13 to 16 are the CEL compositions for congrats, big win, pick one and match.
            this.aeCompAnimations[13] = this.GetAeComposition("CEL_Anims_Congrats_AECompData");
            this.aeCompAnimations[14] = this.GetAeComposition("CEL_Anims_BigWin_AECompData");
            this.aeCompAnimations[15] = this.GetAeComposition("CEL_Anims_PickOne_AECompData");
            this.aeCompAnimations[16] = this.GetAeComposition("CEL_Anims_Match_AECompData");
            // Slots 17 to 21 are the tree, free-spin transition, reel flowers, ten-free
            // celebration and pickem buttons.
            this.aeCompAnimations[17] = this.GetAeComposition("PLT_XX_Tree_AECompData");
            this.aeCompAnimations[18] = this.GetAeComposition("TRN_FS_Anim_AECompData");
            this.aeCompAnimations[19] = this.GetAeComposition("ReelFlowers_Anim_AECompData");
            this.aeCompAnimations[20] = this.GetAeComposition("CEL_Anims_10Free_AECompData");
            this.aeCompAnimations[21] = this.GetAeComposition("PLT_BO_Buttons_AECompData");
        }

        /// <summary>
        /// Loads every sample by name with the same true flag. This replaces each placeholder
        /// single field and fills every array slot allocated above.
        /// </summary>
        private void SetupSounds() {
            this.pSample_base_game_music1 = this.GetPhantomSample("base_game_music1", true);
            this.pSample_big_winner = this.GetPhantomSample("big_winner", true);
            this.pSample_big_winner_rollup = this.GetPhantomSample("big_winner_rollup", true);
            this.pSample_box_open = this.GetPhantomSample("box_open", true);
            this.pSample_catpick = this.GetPhantomSample("catpick", true);
            this.pSample_CoinDropSound = this.GetPhantomSample("CoinDropSound", true);
            this.pSample_congrats = this.GetPhantomSample("congrats", true);
            this.pSample_Cymbal = this.GetPhantomSample("Cymbal", true);
            this.pSample_door_open = this.GetPhantomSample("door_open", true);
            this.pSample_fg[0] = this.GetPhantomSample("fg1", true);
            this.pSample_fg[1] = this.GetPhantomSample("fg2", true);
            this.pSample_fg[2] = this.GetPhantomSample("fg3", true);
            this.pSample_fish = this.GetPhantomSample("fish", true);
            this.pSample_flower = this.GetPhantomSample("flower", true);
            this.pSample_freespin_intro = this.GetPhantomSample("freespin_intro", true);
            this.pSample_freespin_music = this.GetPhantomSample("freespin_music", true);
            this.pSample_freespin_outro = this.GetPhantomSample("freespin_outro", true);
            this.pSample_frog = this.GetPhantomSample("frog", true);
            this.pSample_fs_rollup_snap = this.GetPhantomSample("fs_rollup_snap", true);
            this.pSample_fsrollup = this.GetPhantomSample("fsrollup", true);
            // Slot index plus one gives the rstop asset number.
            this.pSamples_rstop[0] = this.GetPhantomSample("rstop1", true);
            this.pSamples_rstop[1] = this.GetPhantomSample("rstop2", true);
            this.pSamples_rstop[2] = this.GetPhantomSample("rstop3", true);
            this.pSamples_rstop[3] = this.GetPhantomSample("rstop4", true);
            this.pSamples_rstop[4] = this.GetPhantomSample("rstop5", true);
            this.pSample_pickball_close = this.GetPhantomSample("pickball_close", true);
            this.pSample_pickball_open = this.GetPhantomSample("pickball_open", true);
            this.pSample_pickem_loop = this.GetPhantomSample("pickem_loop", true);
            this.pSample_pickgong = this.GetPhantomSample("pickgong", true);
            this.pSample_reelstart = this.GetPhantomSample("reelstart", true);
            this.pSample_rollup_long = this.GetPhantomSample("rollup_long", true);
            // Slot 1 here and slot 1 of pSample_rollupSnap both load big_winner_snap, each through
            // its own GetPhantomSample call.
            this.pSample_rollup_long_loop[0] = this.GetPhantomSample("rollup_long_loop", true);
            this.pSample_rollup_long_loop[1] = this.GetPhantomSample("big_winner_snap", true);
            this.pSample_rollupSnap[0] = this.GetPhantomSample("rollupSnap", true);
            this.pSample_rollupSnap[1] = this.GetPhantomSample("big_winner_snap", true);
            this.pSample_thump[0] = this.GetPhantomSample("thump1", true);
            this.pSample_thump[1] = this.GetPhantomSample("thump2", true);
            // Slot 2 loads thump5, not thump3.
            this.pSample_thump[2] = this.GetPhantomSample("thump5", true);
            this.pSample_tortoise = this.GetPhantomSample("tortoise", true);
            this.pSample_transition1 = this.GetPhantomSample("transition1", true);
            this.pSample_transition_freespin_in = this.GetPhantomSample("transition_freespin_in", true);
            this.pSample_transition_freespin_out = this.GetPhantomSample("transition_freespin_out", true);
            this.pSample_tree_move = this.GetPhantomSample("tree_move", true);
            this.pSample_windup = this.GetPhantomSample("windup", true);
            this.pSample_bamboo = this.GetPhantomSample("bamboo", true);
            this.pSample_dragon = this.GetPhantomSample("dragon", true);
        }
    }
}
