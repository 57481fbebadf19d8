/*
 * Loads every Silver Sword asset from the asset bundle by name and exposes each one through a
 * public field for the rest of the game to read. InitializeAssets runs the Setup and Init helpers
 * in a fixed order and then fetches the particle systems. The order matters in two places:
 * SetupSymbols copies compositions that SetupAEComps must already have loaded, and it wraps tile
 * maps that InitTileMaps must already have built. The per-symbol arrays follow the same order as
 * the symbol constants in SilverSwordSlotEnums, so index 0 is the wild and index 10 is the bonus
 * sword.
 */
using UnityEngine;
using DG.Tweening;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPayHD.SilverSword
{
    public class SilverSwordAssetMap : AssetMap
    {
        #region Private Constants
        /// <summary>
        /// Name passed to GetCoordLoader in SetupLoaders to select the coordinate document for this
        /// game.
        /// </summary>
        private const string _DOC_COORDS = "SilverSword_Unity_Export";

        private const float _STANDARD_FRAMERATE = 16f;
        #endregion

        #region Public Variables

        public PhantomTileMap tileMap_InfoFS;
        /// <summary>
        /// Static symbol sheets built in InitTileMaps from name lists. A name's position in its
        /// list is the index that SetupSymbols passes to AnimatingTileMap. The main and free maps
        /// hold full-size art, and the small map holds the _Mini variants.
        /// </summary>
        public PhantomTileMap tileMap_MainStaticSymbols;
        public PhantomTileMap tileMap_SmallStaticSymbols;
        public PhantomTileMap tileMap_FreeStaticSymbols;

        #region Animating As Helpers
        /// <summary>
        /// One AnimatingTileMap per symbol, each wrapping the matching static tile map at that
        /// symbol's index; filled in SetupSymbols.
        /// </summary>
        public AnimatingTileMap[] animTileMaps_MainStaticSymbols;
        public AnimatingTileMap[] animTileMaps_SmallStaticSymbols;
        public AnimatingTileMap[] animTileMaps_FreeStaticSymbols;
        #endregion
        #region Public Fonts
        public PhantomFont font_CreditsWon;
        public PhantomFont font_FreeSpinsMultiplier;
        public PhantomFont font_FreeSpinsMultiplierInfoText;
        #endregion
        #region Public AE Composition
        public AnimatingAEComposition aeComp_BaseGameBackGround;
        public AnimatingAEComposition aeComp_FreeGameBackGround;
        public AnimatingAEComposition aeComp_BaseGameSwordSymbol;
        public AnimatingAEComposition aeComp_BaseGameMiniSwordSymbol;
        public AnimatingAEComposition aeComp_FreeGameSwordSymbol;
        public AnimatingAEComposition aeComp_BaseGameWildSymbol;
        public AnimatingAEComposition aeComp_BaseGameMiniWildSymbol;
        public AnimatingAEComposition aeComp_TransitionDoorSpin00;
        public AnimatingAEComposition aeComp_TransitionSmallDoorsSpins;
        public AnimatingAEComposition aeComp_InfoBackGround00;
        public AnimatingAEComposition aeComp_InfoBackGround01;
        public AnimatingAEComposition aeComp_InfoBackGroundLogo;
        public AnimatingAEComposition aeComp_TransitionDoorExit;
        public AnimatingAEComposition aeComp_TransitionDoorEnter;
        public AnimatingAEComposition aeComp_CelebratingHero;
        public AnimatingAEComposition aeComp_CelebrationFireLady;
        public AnimatingAEComposition aeComp_InfoFreeGameTriggeredByFourReelSets;
        public AnimatingAEComposition aeComp_InfoFreeGameTriggeredByThreeReelSets;
        public AnimatingAEComposition aeComp_InfoFreeGameTriggeredByTwoReelSets;
        public AnimatingAEComposition aeComp_InfoFreeGameTriggeredByOneReelSet;
        public AnimatingAEComposition aeComp_InfoFSAwardedAnimatedBackground;
        public AnimatingAEComposition aeComp_InfoFSAwardedFourReelSets;
        public AnimatingAEComposition aeComp_InfoFSAwardedOneReelSet;
        public AnimatingAEComposition aeComp_InfoFSAwardedThreeReelSets;
        public AnimatingAEComposition aeComp_InfoFSAwardedTwoReelSets;
        public AnimatingAEComposition aeComp_PLTCreditsWon;
        public AnimatingAEComposition aeComp_PLTAttachReelSparkleTrail;
        public AnimatingAEComposition aeComp_CustomSystemTouchToStartButton;
        public AnimatingAEComposition aeComp_SwordSymbolAnimationFreeGame;

        #region Animating Symbols
        /// <summary>
        /// Per-symbol animated compositions, indexed like the tile-map arrays. Only the wild (0)
        /// and bonus sword (10) slots are assigned, and the free-game array only at 10, so every
        /// other entry is null.
        /// </summary>
        public AnimatingAEComposition[] aeComps_MainAnimatingSymbols;
        public AnimatingAEComposition[] aeComps_SmallAnimatingSymbols;
        public AnimatingAEComposition[] aeComps_FreeAnimatingSymbols;
        #endregion
        #endregion
        #region Public Particles
        public PhantomParticleSystem particle_PayboxAnimation;
        public PhantomParticleSystem particle_FlamesLady;
        public PhantomParticleSystem particle_Reel_SparkleTrailOne;
        public PhantomParticleSystem particle_Reel_SparkleTrailTwo;
        public PhantomParticleSystem particle_Reel_SparkleTrailThree;
        public PhantomParticleSystem particle_AnticipationSword1;
        public PhantomParticleSystem particle_AnticipationSword2;
        #endregion
        #region Public Sounds
        public PhantomSample sample_SoundSlotIntro;
        public PhantomSample sample_SoundReelStop;
        public PhantomSample sample_SoundFreeSpinAwardedPlacard;
        public PhantomSample sample_SoundBonusOpenTrans;
        public PhantomSample sample_SoundBonusOpenTransDrums;
        public PhantomSample sample_SoundBonusMusicIntro;
        public PhantomSample sample_SoundBonus;
        public PhantomSample sample_SoundBonusTriggerChimes;
        public PhantomSample sample_SoundRetrigger;
        public PhantomSample sample_SoundDoorAnim;
        public PhantomSample sample_SoundBonusTallyScreen;
        public PhantomSample sample_SoundSilverSwordEnd;
        /// <summary>
        /// Five bonus-trigger samples, filled in SetupSounds from BONUS_TRIG1 through BONUS_TRIG5.
        /// </summary>
        public PhantomSample[] samples_SoundBonusTrigs;
        public PhantomSample sample_SoundBonusTrigsChimes;
        #endregion
        #region Public Coords and Loader
        /// <summary>
        /// Set in SetupLoaders from GetMathLoader.
        /// </summary>
        public MathLoader mathLoader;
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Does no loading of its own; it hands the bundle and stage size to AssetMap, and the
        /// public fields are filled later by InitializeAssets.
        /// </summary>
        public SilverSwordAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true) { }
        #endregion

        #region Initialize Assets
        protected override void InitializeAssets()
        {
            // The base class's assets load before any of this game's own assets.
            base.InitializeAssets();

            // SetupAEComps must run before SetupSymbols, because SetupSymbols copies the wild and
            // sword compositions into the per-symbol arrays. If the two calls were swapped, those
            // array entries would be null.
            SetupAEComps();
            // The tile maps must exist before SetupSymbols wraps them; otherwise each
            // AnimatingTileMap would be built around a null map.
            InitTileMaps();
            SetupSymbols();
            SetupFonts();
            SetupSounds();
            SetupLoaders();

            particle_PayboxAnimation = GetParticleSystem("PayBoxAnimation");
            particle_PayboxAnimation.ActivateFullOffset(true);
            particle_PayboxAnimation.ActivateNewStyleClipping();

            particle_FlamesLady = GetParticleSystem("PART_FlamesLady");
            particle_FlamesLady.SetLoopFlag(true);

            particle_Reel_SparkleTrailThree = GetParticleSystem("PART_AECOMP_REEL_SPARKLE_TRAIL_THREE");
            particle_Reel_SparkleTrailOne = GetParticleSystem("PART_AECOMP_REEL_SPARKLE_TRAIL_ONE");
            particle_Reel_SparkleTrailTwo = GetParticleSystem("PART_AECOMP_REEL_SPARKLE_TRAIL_TWO");
            particle_AnticipationSword1 = GetParticleSystem("PART_ANT_FG_Sword");
            particle_AnticipationSword2 = GetParticleSystem("PART_ANT_FG_Sword2");

            // Only the flames and the two sword-anticipation systems get SetLoopFlag(true) here;
            // the three sparkle trails are left as GetParticleSystem returns them.
            particle_AnticipationSword1.SetLoopFlag(true);
            particle_AnticipationSword2.SetLoopFlag(true);
        }

        private void InitTileMaps()
        {
            // All three lists share one order: the wild, the nine symbols A to J, then the bonus
            // sword. That makes 11 names matching SYMBOL_WILD through SYMBOL_BONUS_Sword, so a
            // symbol's ID is also its position in each list.
            string[] mainSymbols =
            {
                "SYM_BG_Wild",
                "SYM_BG_A_Guy",
                "SYM_BG_B_Woman",
                "SYM_BG_C_Horse",
                "SYM_BG_D_Cat",
                "SYM_BG_E_Helmet",
                "SYM_BG_F_Potion",
                "SYM_BG_G_Shield",
                "SYM_BG_H_Hammer",
                "SYM_BG_J_Horn",
                "SYM_BG_Bonus_Sword"
            };

            string[] freeSymbols =
            {
                "SYM_FG_Wild",
                "SYM_FG_A_Guy",
                "SYM_FG_B_Woman",
                "SYM_FG_C_Horse",
                "SYM_FG_D_Cat",
                "SYM_FG_E_Helmet",
                "SYM_FG_F_Potion",
                "SYM_FG_G_Shield",
                "SYM_FG_H_Hammer",
                "SYM_FG_J_Horn",
                "SYM_FG_Bonus_Sword"
            };

            string[] smallSymbols =
            {
                "SYM_BG_Wild_Mini",
                "SYM_BG_A_Guy_Mini",
                "SYM_BG_B_Woman_Mini",
                "SYM_BG_C_Horse_Mini",
                "SYM_BG_D_Cat_Mini",
                "SYM_BG_E_Helmet_Mini",
                "SYM_BG_F_Potion_Mini",
                "SYM_BG_G_Shield_Mini",
                "SYM_BG_H_Hammer_Mini",
                "SYM_BG_J_Horn_Mini",
                "SYM_BG_Bonus_Sword_Mini"
            };

            tileMap_MainStaticSymbols = GetPhantomTileMap(mainSymbols);
            tileMap_FreeStaticSymbols = GetPhantomTileMap(freeSymbols);
            tileMap_SmallStaticSymbols = GetPhantomTileMap(smallSymbols);
        }

        private void SetupSymbols()
        {
            // All six arrays have 11 entries, which equals SilverSwordSlotEnums.SYMBOL_COUNT and
            // the length of each name list in InitTileMaps.
            animTileMaps_MainStaticSymbols = new AnimatingTileMap[11];
            animTileMaps_FreeStaticSymbols = new AnimatingTileMap[11];
            animTileMaps_SmallStaticSymbols = new AnimatingTileMap[11];
            aeComps_MainAnimatingSymbols = new AnimatingAEComposition[11];
            aeComps_SmallAnimatingSymbols = new AnimatingAEComposition[11];
            aeComps_FreeAnimatingSymbols = new AnimatingAEComposition[11];

            for (int i = 0; i < 11; i++)
            {
                // Each entry points at tile i of its map. For example, i = 4 selects SYM_BG_D_Cat
                // in the main map, SYM_FG_D_Cat in the free map and SYM_BG_D_Cat_Mini in the small
                // map. The remaining arguments are passed as null and zeros.
                animTileMaps_MainStaticSymbols[i] = new AnimatingTileMap(tileMap_MainStaticSymbols, null, i, 0, 0, 0f);
                animTileMaps_FreeStaticSymbols[i] = new AnimatingTileMap(tileMap_FreeStaticSymbols, null, i, 0, 0, 0f);
                animTileMaps_SmallStaticSymbols[i] = new AnimatingTileMap(tileMap_SmallStaticSymbols, null, i, 0, 0, 0f);
            }

            // Only symbols with their own animation get a composition, so indexes 1 to 9 stay null
            // in all three arrays.
            aeComps_MainAnimatingSymbols[0] = aeComp_BaseGameWildSymbol;
            aeComps_MainAnimatingSymbols[10] = aeComp_BaseGameSwordSymbol;

            aeComps_SmallAnimatingSymbols[0] = aeComp_BaseGameMiniWildSymbol;
            aeComps_SmallAnimatingSymbols[10] = aeComp_BaseGameMiniSwordSymbol;

            // The free-game array gets a sword composition at index 10 but nothing at index 0.
            aeComps_FreeAnimatingSymbols[10] = aeComp_FreeGameSwordSymbol;
        }

        private void SetupFonts()
        {
            // All three fonts come from the Fonts1 source, each selected by a name prefix.
            font_CreditsWon = GetPhantomFont("Fonts1", "CreditsWonFont_");
            font_FreeSpinsMultiplier = GetPhantomFont("Fonts1", "FreeSpinsAwardedFont_");
            font_FreeSpinsMultiplierInfoText = GetPhantomFont("Fonts1", "FG_Tally_Font_");
        }

        private void SetupSounds()
        {
            sample_SoundSlotIntro = GetPhantomSample("SS_GameIntro", true);
            sample_SoundReelStop = GetPhantomSample("reelstop", true);

            samples_SoundBonusTrigs = new PhantomSample[5];
            // The loop runs i from 1 to the array length, so sample names are 1-based while array
            // slots are 0-based: BONUS_TRIG1 goes to index 0 and BONUS_TRIG5 to index 4. Resizing
            // the array changes how many names are requested.
            for (int i = 1; i <= samples_SoundBonusTrigs.Length; i++)
            {
                samples_SoundBonusTrigs[i - 1] = GetPhantomSample("BONUS_TRIG" + i, true);
            }

            sample_SoundBonusTrigsChimes = GetPhantomSample("BONUS_TRIG_CHIMES", true);

            sample_SoundFreeSpinAwardedPlacard = GetPhantomSample("FREESPIN_AWARDED_PLACARD", true);
            sample_SoundBonusOpenTrans = GetPhantomSample("BONUS_OPEN_TRANSITION", true);
            sample_SoundBonusOpenTransDrums = GetPhantomSample("BONUS_OPEN_TRANSITION_DRUMS", true);
            sample_SoundBonusMusicIntro = GetPhantomSample("BONUS_MUSIC_INTRO", true);
            sample_SoundBonus = GetPhantomSample("SILVER_SWORD_BONUS", true);
            sample_SoundRetrigger = GetPhantomSample("ZBELL_03a2", true);
            sample_SoundDoorAnim = GetPhantomSample("TALLY_DOOR", true);
            sample_SoundBonusTallyScreen = GetPhantomSample("BONUS_TALLY_SCREEN", true);
            sample_SoundSilverSwordEnd = GetPhantomSample("SILVER_SWORD_END", true);
        }

        private void SetupLoaders()
        {
            mathLoader = GetMathLoader();
            // assetMapCoordLoader is an inherited field; here it is loaded from the document named
            // by _DOC_COORDS.
            assetMapCoordLoader = GetCoordLoader(_DOC_COORDS);
        }

        private void SetupAEComps()
        {
            aeComp_InfoBackGround00 = GetAeComposition("INF_BG_00_AECompData");
            aeComp_InfoBackGround01 = GetAeComposition("INF_BG_01_AECompData");
            aeComp_InfoBackGroundLogo = GetAeComposition("INF_BG_Logo_AECompData");
            aeComp_BaseGameBackGround = GetAeComposition("PLT_BG_BKG_AECompData");
            aeComp_FreeGameBackGround = GetAeComposition("PLT_FG_BKG_AECompData");

            // These are the symbol compositions that SetupSymbols later places at indexes 0 and
            // 10.
            aeComp_BaseGameMiniSwordSymbol = GetAeComposition("SYM_BG_SwordMini_AECompData");
            aeComp_BaseGameMiniWildSymbol = GetAeComposition("SYM_BG_WildMini_AECompData");
            aeComp_BaseGameSwordSymbol = GetAeComposition("SYM_BG_Sword_AECompData");
            aeComp_FreeGameSwordSymbol = GetAeComposition("SYM_FG_Sword_AECompData");
            aeComp_BaseGameWildSymbol = GetAeComposition("SYM_BG_Wild_AECompData");

            aeComp_TransitionDoorEnter = GetAeComposition("TRN_DoorEnter_AECompData");
            aeComp_TransitionDoorExit = GetAeComposition("TRN_DoorExit_AECompData");
            aeComp_TransitionDoorSpin00 = GetAeComposition("TRN_DoorSpin_00_AECompData");
            aeComp_TransitionSmallDoorsSpins = GetAeComposition("TRN_DoorSpinPrime_AECompData");

            aeComp_CelebratingHero = GetAeComposition("PLT_CEL_Hero_AECompData");
            aeComp_CelebrationFireLady = GetAeComposition("PLT_CEL_FireLady_AECompData");

            aeComp_SwordSymbolAnimationFreeGame = GetAeComposition("SYM_ANT_FG_Sword_AECompData");

            aeComp_PLTAttachReelSparkleTrail = GetAeComposition("PLT_Attach_ReelSparkleTrail_AECompData");
            aeComp_CustomSystemTouchToStartButton = GetAeComposition("TRN_PressToStart_AECompData");

            aeComp_InfoFSAwardedAnimatedBackground = GetAeComposition("INF_FSA_Background_AECompData");
            // Three compositions are set to loop right after loading: the free-spins-awarded
            // background, the fire lady celebration and the free-game background. The others keep
            // whatever loop state GetAeComposition gives them.
            aeComp_InfoFSAwardedAnimatedBackground.SetLoopFlag(true, -1f);

            aeComp_CelebrationFireLady.SetLoopFlag(true, -1f);

            aeComp_FreeGameBackGround.SetLoopFlag(true, -1f);

            aeComp_InfoFSAwardedFourReelSets = GetAeComposition("INF_FSA_FourReelSets_AECompData");
            aeComp_InfoFSAwardedOneReelSet = GetAeComposition("INF_FSA_OneReelSet_AECompData");
            aeComp_InfoFSAwardedThreeReelSets = GetAeComposition("INF_FSA_ThreeReelSets_AECompData");
            aeComp_InfoFSAwardedTwoReelSets = GetAeComposition("INF_FSA_TwoReelSets_AECompData");

            aeComp_PLTCreditsWon = GetAeComposition("PLT_FG_BKG_AECompData");
            aeComp_InfoFreeGameTriggeredByFourReelSets = GetAeComposition("INF_FG_FourReelSets_AECompData");
            aeComp_InfoFreeGameTriggeredByOneReelSet = GetAeComposition("INF_FG_OneReelSet_AECompData");
            aeComp_InfoFreeGameTriggeredByThreeReelSets = GetAeComposition("INF_FG_ThreeReelSets_AECompData");
            aeComp_InfoFreeGameTriggeredByTwoReelSets = GetAeComposition("INF_FG_TwoReelSets_AECompData");
        }

        #endregion
    }
}
