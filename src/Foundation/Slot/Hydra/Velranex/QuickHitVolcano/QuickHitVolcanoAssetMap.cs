/*
 * Loads this slot game's animations, particle systems, tile maps, textures, sounds, fonts,
 * coordinate, math and payline data out of the asset bundle, and keeps each one in a public field
 * or array for the rest of the game to read. InitializeAssets runs the base setup first and then
 * fills the fields by name lookups. Along the way it calls InitSymbolTextures and later
 * InitSounds. Until it has run, these fields keep their defaults: null or arrays of nulls.
 * GetWinningPickCelebrations must come after it, because it reads the pick'em award compositions
 * and the pick'em particle system, then builds sprites from them.
 */
using AssetMapClasses;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano
{
    /// <summary>
    /// Asset map used to store and instantiate all assets for this game.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class QuickHitVolcanoAssetMap : AssetMap
    {

        //Names of SFX
        private const string STR_QH_VOLCANO_BG_LOOP = "QHV_BG_Loop";
        /// <summary>
        /// Each of these names is passed to GetPhantomSample in InitSounds, and the result goes
        /// into the matching pSample_QHV_ field.
        /// </summary>
        private const string STR_QH_VOLCANO_BIGWIN = "QHV_BG_BigWin";
        private const string STR_QH_VOLCANO_SYMBOL_LANDING = "CW3_Mystery_QuickHitAnt";
        private const string STR_QH_VOLCANO_ANTICIPATION = "QHV_BG_Ant_Spinup";
        private const string STR_QH_VOLCANO_BONUS_LANDING = "Set3_AlarmBell";
        private const string STR_QH_VOLCANO_PICKEM_FG_TRANSIN = "QHV_FG_PF_TransIn";
        private const string STR_QH_VOLCANO_PICKEM_BG_LOOP = "QHV_FG_PF_Loop";
        private const string STR_QH_VOLCANO_FS_TRANSIN = "QHV_FG_TransIn";
        private const string STR_QH_VOLCANO_FS_BANGUP_LOOP = "QHV_FG_CR_Sync";
        /// <summary>
        /// This holds the same text as STR_QH_VOLCANO_PICKEM_BG_LOOP. InitSounds does not look it
        /// up; it gives pSample_QHV_FS_Loop the value already loaded for the pick'em loop.
        /// </summary>
        private const string STR_QH_VOLCANO_FS_LOOP = "QHV_FG_PF_Loop";
        private const string STR_QH_VOLCANO_FS_WIN_LOOP = "QHV_FG_Loop";
        private const string STR_QH_VOLCANO_FS_STOP_STINGER = "QHV_FG_CR_Stop";
        private const string STR_QH_VOLCANO_FS_TRANSOUT = "QHV_FG_TransOut";
        private const string STR_QH_VOLCANO_PICKEM_BUTTON_INTRO = "QHV_FG_PF_Button";
        private const string STR_QH_VOLCANO_PICKEM_POPUP = "QHV_BannerPopup";
        private const string STR_QH_VOLCANO_PRE_COG = "QHV_BG_Precog";

        /// <summary>
        /// InitSounds assigns these sample fields. The ones it assigns stay null until
        /// InitializeAssets has run.
        /// </summary>
        public PhantomSample pSample_QHV_PreCog;
        public PhantomSample pSample_QHV_PickemPopUp;
        public PhantomSample pSample_QHV_ButtonIntro;
        /// <summary>
        /// InitSounds does not load this by its own name. It copies the value of
        /// pSample_QHV_FS_TransIn, so the intro and the free-spin transition-in use one sample.
        /// </summary>
        public PhantomSample pSample_QHV_Intro;
        public PhantomSample pSample_QHV_BaseGameLoop;
        public PhantomSample pSample_QHV_BigWin;
        public PhantomSample pSample_QHV_QHSymbolLanding;
        public PhantomSample pSample_QHV_Anticipation;
        public PhantomSample pSample_QHV_BonusTriggered;
        public PhantomSample pSample_QHV_PickemTransIn;
        public PhantomSample pSample_QHV_PickemBGLoop;
        public PhantomSample pSample_QHV_Pickem7X;
        public PhantomSample pSample_QHV_Pickem8X;
        public PhantomSample pSample_QHV_Pickem10X;
        public PhantomSample pSample_QHV_Pickem12X;
        public PhantomSample pSample_QHV_Pickem15X;
        public PhantomSample pSample_QHV_FS_TransIn;
        public PhantomSample pSample_QHV_FS_BangUpLoop;
        /// <summary>
        /// Gets the value of pSample_QHV_PickemBGLoop in InitSounds, so the free-spin loop and the
        /// pick'em background loop refer to the same loaded sample.
        /// </summary>
        public PhantomSample pSample_QHV_FS_Loop;
        public PhantomSample pSample_QHV_FS_WinLoop;
        public PhantomSample pSample_QHV_FS_StopStinger;
        public PhantomSample pSample_QHV_FS_TransOut;

        //Bonus trigger sound names
        private string[] STR_QH_VOLCANO_BONUS_TRIGGERED = new string[] { "QHV_BG_Ant1", "QHV_BG_Ant2", "QHV_BG_Ant3" };

        //Reel lock ins
        private string[] STR_QH_VOLCANO_REEL_STOP = new string[] { "Block_ReelStop_01", "Block_ReelStop_02", "Block_ReelStop_03", "Block_ReelStop_04", "Block_ReelStop_05" };

        //Bang up sounds
        private string[] STR_QH_VOLCANO_BANGUPS = new string[] { "ArgOS_LowDenom_CR_01", "ArgOS_LowDenom_CR_02", "ArgOS_LowDenom_CR_03", "ArgOS_LowDenom_CR_04", "ArgOS_LowDenom_CR_05", "ArgOS_LowDenom_CR_06", "ArgOS_LowDenom_CR_07", "ArgOS_LowDenom_CR_08", "ArgOS_LowDenom_CR_09", "ArgOS_LowDenom_CR_10", "ArgOS_LowDenom_CR_11", "ArgOS_LowDenom_CR_12" };

        //Bang up sound stingers
        private string[] STR_QH_VOLCANO_BANGUPS_STINGERS = new string[] { "ArgOS_LowDenom_CR_01_SnapOut", "ArgOS_LowDenom_CR_02_SnapOut", "ArgOS_LowDenom_CR_03_SnapOut", "ArgOS_LowDenom_CR_04_SnapOut", "ArgOS_LowDenom_CR_05_SnapOut", "ArgOS_LowDenom_CR_06_SnapOut", "ArgOS_LowDenom_CR_07_SnapOut", "ArgOS_LowDenom_CR_08_SnapOut", "ArgOS_LowDenom_CR_09_SnapOut", "ArgOS_LowDenom_CR_10_SnapOut", "ArgOS_LowDenom_CR_11_SnapOut", "ArgOS_LowDenom_CR_12_SnapOut" };

        //Pickem button click resolve
        private string[] STR_QH_PICKEM_BTN_CLICK = new string[] { "QHV_FG_PF_Pick_7x", "QHV_FG_PF_Pick_8x", "QHV_FG_PF_Pick_10x", "QHV_FG_PF_Pick_12x", "QHV_FG_PF_Pick_15x", "QHV_FG_PF_Pick_Wild" };

        /// <summary>
        /// Sound array so they can be addressed by BangUpVisualQH
        /// </summary>
        public PhantomSample[] pSample_QHVBonusTrigger = new PhantomSample[3];

        /// <summary>
        /// Sound array so they can be addressed by BangUpVisualQH
        /// </summary>
        public PhantomSample[] pSample_QHVReelStop = new PhantomSample[5];

        /// <summary>
        /// Sound array so they can be addressed by BangUpVisualQH
        /// </summary>
        public PhantomSample[] pSample_QHVBangUp = new PhantomSample[12];

        /// <summary>
        /// Sound array override for the stingers to their own respective bang ups
        /// </summary>
        public PhantomSample[] pSample_QHVBangUpStinger = new PhantomSample[12];

        /// <summary>
        /// Sound array so the pickem button full resolves can be addressed
        /// </summary>
        public PhantomSample[] pSample_QHV_PickemBtnClicked = new PhantomSample[6];

        /// <summary>
        /// Tilemap array for the quick hit symbols on the respective symbol kitty
        /// </summary>
        public PhantomTileMap[] pTilemaps_MainStaticSymbols = new PhantomTileMap[10];

        /// <summary>
        /// Tilemap array for the quick hit symbols on the respective FG symbol kitty
        /// </summary>
        public PhantomTileMap[] pTilemaps_FreeStaticSymbols = new PhantomTileMap[11];

        //Anim tilemaps to store and address
        public AnimatingTileMap[] pAnimTilemaps_Main;
        /// <summary>
        /// Both arrays are created in InitializeAssets. The free array's length comes from its name
        /// list (11). The main array is given 11 slots, but only its first 10 are filled, one per
        /// main symbol name, so index 10 stays null.
        /// </summary>
        public AnimatingTileMap[] pAnimTilemaps_Free;

        //BG Meter Tilemaps
        public PhantomTileMap pTileMap_LeftMeters;
        /// <summary>
        /// Built in InitializeAssets from the three names in sRightMeters. The left meters come
        /// from sLeftMeters in the same way.
        /// </summary>
        public PhantomTileMap pTileMap_RightMeters;

        /// <summary>
        /// AE for the Paychart pages
        /// </summary>
        public AnimatingAEComposition[] aeComp_PaychartPages = new AnimatingAEComposition[5];

        //Paychart AE Names and animation arrays so they can be presented and animated out
        private string[] string_PaychartNames =
        {
            "HelpScreen_1_AECompData", "HelpScreen_2_AECompData", "HelpScreen_3_AECompData",
            "HelpScreen_4_AECompData", "HelpScreen_5_AECompData"
        };

        /// <summary>
        /// Info text element ECs as they are split to be displayed differently
        /// </summary>
        public AnimatingAEComposition[] aeComps_InfoTextsIntro = new AnimatingAEComposition[2];

        /// <summary>
        /// Info text element ECs as they are split to be displayed differently
        /// </summary>
        public AnimatingAEComposition[] aeComps_InfoTextsOutro = new AnimatingAEComposition[2];

        //Info text names of ECs constant intro and outro
        private string[] string_InfoTextIntro =
        {
            "Infotext_BG_Infotext1_Intro_AECompData", "Infotext_BG_Infotext2_Intro_AECompData"
        };

        /// <summary>
        /// The names are matched by index to aeComps_InfoTextsOutro, and the intro names to
        /// aeComps_InfoTextsIntro. Both loops in InitializeAssets run exactly two times, so a third
        /// name here would not be loaded unless the loop bound and array size grow too.
        /// </summary>
        private string[] string_InfoTextOutro =
        {
            "Infotext_BG_Infotext1_Outro_AECompData", "Infotext_BG_Infotext2_Outro_AECompData"
        };

        /// <summary>
        /// Progs left ECs as they are easier to store as an array due to the fake form they are
        /// </summary>
        public AnimatingAEComposition[,] aeComps_Progressive_ProgQH59 = new AnimatingAEComposition[2, 3];

        /// <summary>
        /// These three names feed the left meter tile map. Row 1 of aeComps_Progressive_ProgQH59
        /// loads progressive compositions in this same order: QH5, QH7, QH9.
        /// </summary>
        private string[] sLeftMeters = { "ProgQH5", "ProgQH7", "ProgQH9" };
        /// <summary>
        /// Feeds the right meter tile map. Row 0 of aeComps_Progressive_ProgQH59 loads compositions
        /// in this same order: QH6, QH8, QH5.
        /// </summary>
        private string[] sRightMeters = { "ProgQH6", "ProgQH8", "ProgQH5" };

        //Pickem win prizes
        private string[] string_PickemWinPrizes =
        {
            "Pickem_07FG", "Pickem_08FG", "Pickem_10FG", "Pickem_12FG", "Pickem_15FG"
        };

        /// <summary>
        /// Particle objects for the pickem prize win and celebrate
        /// </summary>
        public PhantomParticleSystem[] pParticle_PickemWinPrize = new PhantomParticleSystem[5];

        /// <summary>
        /// Particle systems for the Quick Hit symbol
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymQuickHit_Shine = new PhantomParticleSystem[27];

        /// <summary>
        /// Particle systems for the Quick Hit symbol
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymQuickHit_Star_1 = new PhantomParticleSystem[27];

        /// <summary>
        /// Particle systems for the Quick Hit symbol
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymQuickHit_Star_2 = new PhantomParticleSystem[27];

        /// <summary>
        /// Particle systems for the Quick Hit symbol
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymQuickHit_Star_3 = new PhantomParticleSystem[27];

        /// <summary>
        /// Particle systems for the Quick Hit Wild symbol
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymQuickHitWild_Star_1 = new PhantomParticleSystem[27];

        /// <summary>
        /// Particle systems for the Quick Hit Wild symbol
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymQuickHitWild_Star_2 = new PhantomParticleSystem[27];

        /// <summary>
        /// Particle systems for the Quick Hit Wild symbol
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymQuickHitWild_Star_3 = new PhantomParticleSystem[27];

        /// <summary>
        /// Particle systems for the Quick Hit Wild symbol
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymQuickHitWild_Shine = new PhantomParticleSystem[27];

        /// <summary>
        /// Particle systems for the Quick Hit Wild symbol
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymQuickHitWild_Star = new PhantomParticleSystem[27];

        //group Theme Particles
        public PhantomParticleSystem[] pParticle_SymSeven_Single = new PhantomParticleSystem[10];

        /// <summary>
        /// This array and the other ten-slot symbol particle arrays are filled in a single loop of
        /// 10 in InitializeAssets. Each index gets its own GetParticleSystem call.
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymSeven_Double = new PhantomParticleSystem[10];

        public PhantomParticleSystem[] pParticle_SymSeven_Triple = new PhantomParticleSystem[10];

        /// <summary>
        /// The loop stores the GetParticleSystem result for this array directly, without Clone. The
        /// BAR5 foreground array beside it is cloned.
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymBar_BG = new PhantomParticleSystem[10];

        public PhantomParticleSystem[] pParticle_SymWild = new PhantomParticleSystem[10];

        public PhantomParticleSystem[] pParticle_SymWild_Lava = new PhantomParticleSystem[10];

        public PhantomParticleSystem[] pParticle_SymWild_Red = new PhantomParticleSystem[10];

        public PhantomParticleSystem[] pParticle_SymWild_Purple = new PhantomParticleSystem[10];

        public PhantomParticleSystem[] pParticle_SymScatter_Normal = new PhantomParticleSystem[10];

        public PhantomParticleSystem[] pParticle_SymScatter_Landing = new PhantomParticleSystem[10];

        public PhantomParticleSystem[] pParticle_SymScatter_Bonus = new PhantomParticleSystem[10];

        /// <summary>
        /// Every slot holds the result of Clone on the "SymBAR5" system. The loop makes a new
        /// GetParticleSystem call for each slot before cloning.
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymBar_Five = new PhantomParticleSystem[10];

        public PhantomParticleSystem[] pParticle_SymHibiscus = new PhantomParticleSystem[10];

        public PhantomParticleSystem[] pParticle_SymOhelo = new PhantomParticleSystem[10];

        //base Game anims by type
        public AnimatingAEComposition aeComp_ReelPlate;

        public AnimatingAEComposition aeComp_ReelFrame;

        public AnimatingAEComposition aeComp_ForeGroundFrame;

        public AnimatingAEComposition aeComp_Infotext_FreeGame;

        public AnimatingAEComposition aeComp_BigWin;

        public AnimatingAEComposition aeComp_PickemIntro;

        /// <summary>
        /// The free-spin reel plate is set in InitializeAssets so that its attached layers animate
        /// together.
        /// </summary>
        public AnimatingAEComposition aeComp_FSReelPlate;

        public AnimatingAEComposition aeComp_FSReelFrame;

        public AnimatingAEComposition aeComp_FSIntro;

        public AnimatingAEComposition aeComp_FSOutro;

        public AnimatingAEComposition aeComp_FSTallyYouWon;

        public AnimatingAEComposition aeComp_FSQHWildPay;

        //spinning reels symbols
        public AnimatingAEComposition aeComp_SymbolScatter_Landing;

        /// <summary>
        /// The scatter bonus and landing compositions are loaded without the simultaneous-layer
        /// setting. The wild and normal scatter compositions both get it.
        /// </summary>
        public AnimatingAEComposition aeComp_SymbolScatter_Bonus;

        public AnimatingAEComposition aeComp_SymbolWild;

        public AnimatingAEComposition aeComp_SymbolScatter_Normal;

        //Symbols
        public AnimatingAEComposition aeComp_Symbol_QuickHitJackpot;

        public AnimatingAEComposition aeComp_Symbol_QuickHitWildJackpot;

        public AnimatingAEComposition aeComp_Symbol_SymBar;

        public AnimatingAEComposition aeComp_Symbol_SymBarFive;

        public AnimatingAEComposition aeComp_Symbol_SymSeven_Single;

        public AnimatingAEComposition aeComp_Symbol_SymSeven_Double;

        public AnimatingAEComposition aeComp_Symbol_SymSeven_Triple;

        /// <summary>
        /// Shares the simultaneous-layer setting with the symbol compositions. The ProgMeterWinner
        /// particle systems are loaded separately into the left and right fields.
        /// </summary>
        public AnimatingAEComposition aeComp_ProgMeter_WinnerAnim;

        public AnimatingAEComposition aeComp_Symbol_SymHibiscus;

        public AnimatingAEComposition aeComp_Symbol_SymOhelo;

        //rest
        public AnimatingAEComposition aeComp_PickemParticleVolcano;

        public AnimatingAEComposition aeComp_FSParticleVolcano;

        /// <summary>
        /// The idle composition is set to loop as soon as it is loaded. Intro and reveal are not,
        /// and reveal gets the simultaneous-layer setting later in InitializeAssets.
        /// </summary>
        public AnimatingAEComposition aeComp_PrizeButtonIdle;

        public AnimatingAEComposition aeComp_PrizeButtonIntro;

        public AnimatingAEComposition aeComp_PrizeButtonReveal;

        //Pickem award prizes and each layering style when selected
        public AnimatingAEComposition[] pAnims_BonusPickemPrizes;

        /// <summary>
        /// Eight entries, for 7, 8, 10, 12, 13, 15, 17 and 20 free games in that index order.
        /// GetWinningPickCelebrations replaces layer 4 in each one, which changes these stored
        /// compositions.
        /// </summary>
        public AnimatingAEComposition[] pAnims_PickemWinPrizes;

        //Symbol Kitty units to be merged into base
        public AnimatingAEComposition[] ae_Symbols;

        //SFX
        public PhantomParticleSystem pParticle_BG_Ambient;
        /// <summary>
        /// Single particle systems for backgrounds, transitions, the tally and the pick'em. The
        /// ambient, tally, free-spin ambient and pick'em pick systems are set to loop when loaded.
        /// </summary>
        public PhantomParticleSystem pParticle_PickemBG_Ambient;
        public PhantomParticleSystem pParticle_BigWin;
        public PhantomParticleSystem pParticle_PickemTrans;
        public PhantomParticleSystem pParticle_FSTransIn;
        public PhantomParticleSystem pParticle_FSTransOut;
        public PhantomParticleSystem pParticle_FSTallyYouWon;
        public PhantomParticleSystem pParticle_FSAmbient;
        public PhantomParticleSystem pParticle_PickemRevealPrize;
        public PhantomParticleSystem pParticle_PickemRevealPrizeFire;
        public PhantomParticleSystem pParticle_PickemPickPrize;
        public PhantomParticleSystem pParticle_InfoText1;
        public PhantomParticleSystem pParticle_InfoText2;
        /// <summary>
        /// The left and right winner fields come from two separate lookups of the same
        /// "ProgMeterWinner" name.
        /// </summary>
        public PhantomParticleSystem pParticle_ProgMeterWinnerLeft;
        public PhantomParticleSystem pParticle_ProgMeterWinnerRight;
        public PhantomParticleSystem pParticleFreeGameAnticipation;
        public PhantomParticleSystem pParticle_SymBar;
        public PhantomParticleSystem pParticle_BonusSymbolAnticipation;

        //Phantom textures for the windows
        public PhantomTexture pTexture_SymbolG_DropShadow;
        public PhantomTexture pTexture_SymbolF_DropShadow;
        public PhantomTexture pTexture_ProgMeterBox;
        public PhantomTexture pTexture_ProgMeterText;
        public PhantomTexture pTexture_PickemCheckMarkerActive;
        public PhantomTexture pTexture_FreeGamesOverlay;
        public PhantomTexture pTexture_WildOverlay;
        /// <summary>
        /// Six textures whose indices match pAnims_BonusPickemPrizes and
        /// pSample_QHV_PickemBtnClicked: 7, 8, 10, 12, 15, then the wild 5-game prize.
        /// </summary>
        public PhantomTexture[] pTextures_BonusPickemPrizes;
        public PhantomSprite pSprite_PickemSparkles;
        /// <summary>
        /// Replaced by a new list on each call to GetWinningPickCelebrations, and that call returns
        /// it. It holds only the sprites from the latest call.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pList_PickCelebrations;

        //Fonts
        public PhantomFont pFont_Progressive;
        /// <summary>
        /// All three fonts come from the "Fonts1" font asset. They differ only in the name prefix
        /// passed to GetPhantomFont.
        /// </summary>
        public PhantomFont pFont_Pickem;
        public PhantomFont pFont_FreeSpin;

        //Loaders
        public CoordLoader pCoordLoader_QuickHitVolcano;
        /// <summary>
        /// Unlike the coordinate loader, the math loader is fetched without a name.
        /// </summary>
        public MathLoader pMathLoader_QuickHitVolcano;
        /// <summary>
        /// Built from the text asset for the 30-line, 5x3 payline configuration when
        /// InitializeAssets runs.
        /// </summary>
        public PaylineConfigData pcd_QuickHitVolcano;

        /// <summary>
        /// Constructor for asset map
        /// </summary>
        public QuickHitVolcanoAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// Loads in all the fancy asset instances for use in the game and represents them in the asset script
        /// </summary>
        protected override void InitializeAssets()
        {
            // The base setup runs before any lookup in this class, so every Get call below comes
            // after it.
            base.InitializeAssets();

            //Coordinate Loader
            pCoordLoader_QuickHitVolcano = GetCoordLoader("QuickHitVolcanoCoords");
            // The coordinate loader has to be assigned before the clip rectangles further down,
            // which read rectangle 1 from it.
            pMathLoader_QuickHitVolcano = GetMathLoader();

            //Create the payline configuration

            pcd_QuickHitVolcano = new PaylineConfigData(GetTextAssetData("PaylineConfiguration_30_Lines_5x3_QuickHitVolcano"));

            //Base Background Elements
            aeComp_ReelPlate = GetAeComposition("Bkg_BGBkg_AECompData");
            // The base-game background, reel frame, foreground, info text, big win and transition
            // compositions are looked up by name one at a time.
            aeComp_ReelFrame = GetAeComposition("ReelCoords_BaseGame_AECompData");
            aeComp_ForeGroundFrame = GetAeComposition("Bkg_BGBkgForeGround_AECompData");
            aeComp_Infotext_FreeGame = GetAeComposition("Infotext_FS_Infotext_3_AECompData");
            aeComp_BigWin = GetAeComposition("BigWin_BigWin_AECompData");
            aeComp_PickemIntro = GetAeComposition("Transition_Pickem_Intro_AECompData");
            // Despite their field names, these two fields hold the free-spin intro and outro
            // attachment compositions.
            aeComp_PickemParticleVolcano = GetAeComposition("Transition_ATTACH_FSIntro_AECompData");
            aeComp_FSParticleVolcano = GetAeComposition("Transition_ATTACH_FSOutro_AECompData");
            aeComp_PrizeButtonIdle = GetAeComposition("Pickem_PrizeTileIdle_AECompData");
            // Only the idle prize-tile animation loops. The intro and reveal compositions play
            // without the loop flag.
            aeComp_PrizeButtonIdle.SetLoopFlag(true);
            aeComp_PrizeButtonIntro = GetAeComposition("Pickem_PrizeTileIntro_AECompData");
            aeComp_PrizeButtonReveal = GetAeComposition("Pickem_PrizeTileReveal_AECompData");

            //BG Freespin items
            aeComp_FSIntro = GetAeComposition("Transition_FreeGame_Intro_AECompData");
            aeComp_FSOutro = GetAeComposition("Transition_BGBkg_Outro_AECompData");
            aeComp_FSTallyYouWon = GetAeComposition("Tally_YouWon_AECompData");
            aeComp_FSReelFrame = GetAeComposition("ReelCoords_FreeGame_AECompData");
            aeComp_FSReelPlate = GetAeComposition("Bkg_FSBkg_AECompData");
            // From here on, many compositions get SetAttachedLayersToAnimateSimultaneously(true)
            // right after loading. A new composition gets it only when it is called explicitly.
            aeComp_FSReelPlate.SetAttachedLayersToAnimateSimultaneously(true);

            //Bonus Pickem Prizes
            pAnims_BonusPickemPrizes = new AnimatingAEComposition[6];
            // Index order is 7, 8, 10, 12, 15, then wild 5. It lines up with
            // pTextures_BonusPickemPrizes and the six pick'em click sounds.
            pAnims_BonusPickemPrizes[0] = GetAeComposition("MiniPickem_7FG_Reveal_AECompData");
            pAnims_BonusPickemPrizes[1] = GetAeComposition("MiniPickem_8FG_Reveal_AECompData");
            pAnims_BonusPickemPrizes[2] = GetAeComposition("MiniPickem_10FG_Reveal_AECompData");
            pAnims_BonusPickemPrizes[3] = GetAeComposition("MiniPickem_12FG_Reveal_AECompData");
            pAnims_BonusPickemPrizes[4] = GetAeComposition("MiniPickem_15FG_Reveal_AECompData");
            pAnims_BonusPickemPrizes[5] = GetAeComposition("MiniPickem_Wild5FG_Reveal_AECompData");

            //Win award prizes
            pAnims_PickemWinPrizes = new AnimatingAEComposition[8];
            // GetWinningPickCelebrations loops exactly eight times over this array. Adding or
            // removing an entry means changing both the array size here and that loop bound.
            pAnims_PickemWinPrizes[0] = GetAeComposition("PickemFSAward_7FG_AECompData");
            pAnims_PickemWinPrizes[1] = GetAeComposition("PickemFSAward_8FG_AECompData");
            pAnims_PickemWinPrizes[2] = GetAeComposition("PickemFSAward_10FG_AECompData");
            pAnims_PickemWinPrizes[3] = GetAeComposition("PickemFSAward_12FG_AECompData");
            pAnims_PickemWinPrizes[4] = GetAeComposition("PickemFSAward_13FG_AECompData");
            pAnims_PickemWinPrizes[5] = GetAeComposition("PickemFSAward_15FG_AECompData");
            pAnims_PickemWinPrizes[6] = GetAeComposition("PickemFSAward_17FG_AECompData");
            pAnims_PickemWinPrizes[7] = GetAeComposition("PickemFSAward_20FG_AECompData");

            //Spinning symbols
            aeComp_SymbolScatter_Bonus = GetAeComposition("SymFreeGame_Bonus_AECompData");
            aeComp_SymbolScatter_Landing = GetAeComposition("SymFreeGame_Land_AECompData");
            aeComp_SymbolWild = GetAeComposition("SymWild_Pay_AECompData");
            // The wild and the normal scatter get simultaneous attached layers. The landing and
            // bonus scatter compositions just above do not.
            aeComp_SymbolWild.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_SymbolScatter_Normal = GetAeComposition("SymFreeGame_Normal_AECompData");
            aeComp_SymbolScatter_Normal.SetAttachedLayersToAnimateSimultaneously(true);

            //Symbols
            aeComp_Symbol_QuickHitJackpot = GetAeComposition("SymQuickHit_Pay_AECompData");
            // Each paying symbol composition is loaded and then set to animate its attached layers
            // together. InitSymbolTextures later loads the same names into ae_Symbols with its own
            // GetAeComposition calls.
            aeComp_Symbol_QuickHitJackpot.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Symbol_QuickHitWildJackpot = GetAeComposition("SymQuickHit_WildPay_AECompData");
            aeComp_Symbol_QuickHitWildJackpot.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Symbol_SymBar = GetAeComposition("SymBar_Anim_AECompData");
            aeComp_Symbol_SymBar.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Symbol_SymBarFive = GetAeComposition("SymBar_Anim5_AECompData");
            aeComp_Symbol_SymBarFive.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Symbol_SymSeven_Single = GetAeComposition("SymSeven_Single_AECompData");
            aeComp_Symbol_SymSeven_Single.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Symbol_SymSeven_Double = GetAeComposition("SymSeven_Double_AECompData");
            aeComp_Symbol_SymSeven_Double.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Symbol_SymSeven_Triple = GetAeComposition("SymSeven_Triple_AECompData");
            aeComp_Symbol_SymSeven_Triple.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Symbol_SymHibiscus = GetAeComposition("SymHibiscus_Pay_AECompData");
            aeComp_Symbol_SymHibiscus.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Symbol_SymOhelo = GetAeComposition("SymOhelo_Pay_AECompData");
            aeComp_Symbol_SymOhelo.SetAttachedLayersToAnimateSimultaneously(true);

            //left and right filler progressives
            aeComps_Progressive_ProgQH59[1, 0] = GetAeComposition("Progressive_ProgQH5_AECompData");
            // Row 1 holds the left meter compositions, in the same order as sLeftMeters: QH5, QH7,
            // QH9.
            aeComps_Progressive_ProgQH59[1, 1] = GetAeComposition("Progressive_ProgQH7_AECompData");
            aeComps_Progressive_ProgQH59[1, 2] = GetAeComposition("Progressive_ProgQH9_AECompData");

            // Row 0 holds the right meter compositions, in the same order as sRightMeters: QH6,
            // QH8, QH5.
            aeComps_Progressive_ProgQH59[0, 0] = GetAeComposition("Progressive_ProgQH6_AECompData");
            aeComps_Progressive_ProgQH59[0, 1] = GetAeComposition("Progressive_ProgQH8_AECompData");
            aeComps_Progressive_ProgQH59[0, 2] = GetAeComposition("Progressive_ProgQH5_AECompData");

            aeComp_ProgMeter_WinnerAnim = GetAeComposition("ProgMeter_WinnerAnim_AECompData");
            // The winner animation for the progressive meters animates its attached layers
            // together, like the symbols.
            aeComp_ProgMeter_WinnerAnim.SetAttachedLayersToAnimateSimultaneously(true);

            //Symbol textures
            InitSymbolTextures();

            //Sym bar frame clipping to match the image
            aeComp_Symbol_SymBar.CreateRelativeClipRect(pCoordLoader_QuickHitVolcano.GetNewRect(1));
            // Both bar compositions are clipped to rectangle 1 from the coordinate loader. This
            // needs the loader and both bar fields to be assigned earlier in InitializeAssets.
            aeComp_Symbol_SymBarFive.CreateRelativeClipRect(pCoordLoader_QuickHitVolcano.GetNewRect(1));

            //init particles
            aeComp_PrizeButtonReveal.SetAttachedLayersToAnimateSimultaneously(true);
            // These three compositions get the simultaneous-layer setting here, away from where
            // they were loaded, before the particle systems are fetched.
            aeComp_PickemIntro.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_FSTallyYouWon.SetAttachedLayersToAnimateSimultaneously(true);
            pParticle_BG_Ambient = GetParticleSystem("BG_Ambient");
            // Background ambient effects are set to loop immediately. One-shot effects such as
            // BigWin and the transitions are left without the loop flag.
            pParticle_BG_Ambient.SetLoopFlag(true);
            pParticle_PickemBG_Ambient = GetParticleSystem("PickemAmbient");
            pParticle_PickemBG_Ambient.SetLoopFlag(true);
            pParticle_BigWin = GetParticleSystem("BigWin");
            pParticle_PickemTrans = GetParticleSystem("FSTransition_Intro");
            pParticle_FSTransOut = GetParticleSystem("FSTransition_Outro");
            pParticle_FSTallyYouWon = GetParticleSystem("YouWon");
            pParticle_FSTallyYouWon.SetLoopFlag(true);
            pParticle_FSAmbient = GetParticleSystem("FGBkgAmbient");
            pParticle_FSAmbient.SetLoopFlag(true);
            pParticle_PickemRevealPrize = GetParticleSystem("PickemReveal");
            pParticle_PickemRevealPrizeFire = GetParticleSystem("PickemReveal_FireParticle");
            // Set to loop here. GetWinningPickCelebrations clones this system once for each of its
            // eight celebration sprites.
            pParticle_PickemPickPrize = GetParticleSystem("Pick'em_FS_Particle");
            pParticle_PickemPickPrize.SetLoopFlag(true);
            // The IL2CPP options on the class switch off null, bounds and divide-by-zero checks in
            // IL2CPP builds. Each hard-coded loop bound, such as this 5, has to match both its
            // name array and its target array, or an index past the end is not caught.
            for (int i = 0; i < 5; i++)
            {
                // Index i takes the i-th prize name, so slot 0 is the 7-game prize and slot 4 the
                // 15-game prize.
                pParticle_PickemWinPrize[i] = GetParticleSystem(string_PickemWinPrizes[i]);
            }
            // A single loop of 10 fills every ten-slot symbol particle array. Each array gets a
            // fresh GetParticleSystem call per index, and some of them are passed through Clone.
            for (int i = 0; i < 10; i++)
            {
                pParticle_SymWild[i] = GetParticleSystem("SymWild");
                pParticle_SymWild_Lava[i] = GetParticleSystem("SymWild_Lava");
                pParticle_SymWild_Red[i] = GetParticleSystem("SymWild_Red");
                pParticle_SymWild_Purple[i] = GetParticleSystem("SymWild_Purple");
                pParticle_SymSeven_Triple[i] = GetParticleSystem("SymSevenTriple");
                pParticle_SymSeven_Single[i] = GetParticleSystem("SymSevenSingle");
                pParticle_SymSeven_Double[i] = GetParticleSystem("SymSevenDouble");
                // Clone is applied to the BAR5, hibiscus, ohelo and three scatter systems. The
                // wild, seven and BAR5 background entries store the GetParticleSystem result as
                // returned.
                pParticle_SymBar_Five[i] = GetParticleSystem("SymBAR5").Clone();

                pParticle_SymHibiscus[i] = GetParticleSystem("SymHibiscus_Pay").Clone();
                pParticle_SymOhelo[i] = GetParticleSystem("SymOhelo_Pay").Clone();

                pParticle_SymScatter_Normal[i] = GetParticleSystem("SymFreeGame_Normal").Clone();
                pParticle_SymScatter_Landing[i] = GetParticleSystem("SymFreeGame_Land").Clone();
                pParticle_SymScatter_Bonus[i] = GetParticleSystem("SymFreeGame_Bonus").Clone();

                // The BAR5 background is stored without Clone, unlike the BAR5 foreground above.
                pParticle_SymBar_BG[i] = GetParticleSystem("SymBAR5Bkg");
            }

            //quick hit renderer
            for (int i = 0; i < 27; i++)
            {
                // Both the quick-hit and the quick-hit wild shine arrays get 27 lookups of the
                // same "SymQuickHitShine" name. The star arrays are not filled in this loop.
                pParticle_SymQuickHit_Shine[i] = GetParticleSystem("SymQuickHitShine");
                pParticle_SymQuickHitWild_Shine[i] = GetParticleSystem("SymQuickHitShine");
            }

            //others
            pParticle_InfoText1 = GetParticleSystem("InfoText1");
            pParticle_InfoText2 = GetParticleSystem("InfoText2");
            pParticle_ProgMeterWinnerLeft = GetParticleSystem("ProgMeterWinner");
            // Same name as the left winner system. Each side still gets its own GetParticleSystem
            // call.
            pParticle_ProgMeterWinnerRight = GetParticleSystem("ProgMeterWinner");
            pParticleFreeGameAnticipation = GetParticleSystem("BGTransition");
            // The reel anticipation particles go to the bonus symbol field. The "BGTransition"
            // system feeds the free-game anticipation field.
            pParticle_BonusSymbolAnticipation = GetParticleSystem("ReelAnticipation");

            //Phantom texture initialization
            pTexture_ProgMeterBox = GetPhantomTextureFromJSON("ProgMeterBox");
            // Textures come from JSON-described entries, looked up by name through
            // GetPhantomTextureFromJSON.
            pTexture_PickemCheckMarkerActive = GetPhantomTextureFromJSON("Mini_CheckMarkerACTIVE");
            pTexture_FreeGamesOverlay = GetPhantomTextureFromJSON("BG_Sym_SCATTER_OverlayBLACK");
            pTexture_WildOverlay = GetPhantomTextureFromJSON("BG_Sym_WILD_OverlayBLACK");

            //Add the prizes
            pTextures_BonusPickemPrizes = new PhantomTexture[6];

            // Slots 0 to 4 are the 7, 8, 10, 12 and 15 game prizes, and slot 5 is the wild 5-game
            // prize. This matches pAnims_BonusPickemPrizes.
            pTextures_BonusPickemPrizes[0] = GetPhantomTextureFromJSON("MniPick'em_7FG");
            pTextures_BonusPickemPrizes[1] = GetPhantomTextureFromJSON("MniPick'em_8FG");
            pTextures_BonusPickemPrizes[2] = GetPhantomTextureFromJSON("MniPick'em_10FG");
            pTextures_BonusPickemPrizes[3] = GetPhantomTextureFromJSON("MniPick'em_12FG");
            pTextures_BonusPickemPrizes[4] = GetPhantomTextureFromJSON("MniPick'em_15FG");
            pTextures_BonusPickemPrizes[5] = GetPhantomTextureFromJSON("MiniPick'em_Wild5FG");

            // Each meter tile map is built from an array of three names, unlike the symbol tile
            // maps, which get a single-name array each.
            pTileMap_LeftMeters = GetPhantomTileMap(sLeftMeters);
            pTileMap_RightMeters = GetPhantomTileMap(sRightMeters);

            //Initialize the unique aecomposition sections
            for (int j = 0; j < 5; j++)
            {
                // Five paychart pages are loaded by index from string_PaychartNames. The loop
                // bound, the name count and the array size all equal 5.
                aeComp_PaychartPages[j] = GetAeComposition(string_PaychartNames[j]);
            }
            for (int j = 0; j < 2; j++)
            {
                // Intro and outro info text compositions come from two separate loops over their
                // own two-name arrays.
                aeComps_InfoTextsIntro[j] = GetAeComposition(string_InfoTextIntro[j]);
            }
            for (int j = 0; j < 2; j++)
            {
                aeComps_InfoTextsOutro[j] = GetAeComposition(string_InfoTextOutro[j]);
            }

            //Main Game Symbols
            string[] sMainTilemaps = { "BG_Sym_WILD", "BG_Sym_A", "BG_Sym_B", "BG_Sym_C", "BG_Sym_D", "BG_Sym_E", "BG_Sym_F", "BG_Sym_G", "BG_Sym_SCATTER", "BG_Sym_PROGRESSIVE" };

            //Symbols Free Games
            string[] sFreeGameTilemaps = { "BG_Sym_WILD", "BG_Sym_A", "BG_Sym_B", "BG_Sym_C", "BG_Sym_D", "BG_Sym_E", "BG_Sym_F", "BG_Sym_G", "BG_Sym_SCATTER", "BG_Sym_PROGRESSIVE", "BG_Sym_PROGRESSIVEWild" };

            // Given 11 slots to match the free-game count. The loop below only fills as many as
            // sMainTilemaps has names (10), so the last slot stays null.
            pAnimTilemaps_Main = new AnimatingTileMap[11];
            // Sized from the name list, so the free array always matches its 11 names.
            pAnimTilemaps_Free = new AnimatingTileMap[sFreeGameTilemaps.Length];
            // Runs 10 times, which equals the 10 slots of pTilemaps_MainStaticSymbols. One more
            // main name would overrun that array.
            for (int j = 0; j < sMainTilemaps.Length; j++)
            {
                // Each symbol gets its own tile map from a one-name array. It is then wrapped in
                // an AnimatingTileMap whose second argument is null.
                pTilemaps_MainStaticSymbols[j] = GetPhantomTileMap(new string[] { sMainTilemaps[j] });
                pAnimTilemaps_Main[j] = new AnimatingTileMap(pTilemaps_MainStaticSymbols[j], null);
            }

            // Runs over 11 names, the main 10 plus "BG_Sym_PROGRESSIVEWild". That matches the 11
            // slots of pTilemaps_FreeStaticSymbols.
            for (int j = 0; j < sFreeGameTilemaps.Length; j++)
            {
                pTilemaps_FreeStaticSymbols[j] = GetPhantomTileMap(new string[] { sFreeGameTilemaps[j] });
                // Free-game symbols are wrapped the same way as the main ones, with null as the
                // second argument.
                pAnimTilemaps_Free[j] = new AnimatingTileMap(pTilemaps_FreeStaticSymbols[j], null);
            }

            //Sounds
            InitSounds();

            //Fonts
            pFont_Progressive = GetPhantomFont("Fonts1", "ProgTallyFont_");
            // The pick'em and free-spin fonts come from the same "Fonts1" source, each with its
            // own prefix.
            pFont_Pickem = GetPhantomFont("Fonts1", "Pick'emTallyFont_");
            pFont_FreeSpin = GetPhantomFont("Fonts1", "FSTallyFont_");
        }

        /// <summary>
        /// Initialize the Quick Hit reels symbols
        /// </summary>
        void InitSymbolTextures()
        {
            // Eleven compositions are indexed in symbol order: 0 wild, 1 to 3 triple/double/single
            // seven, 4 BAR5, 5 bar, 6 hibiscus, 7 ohelo, 8 normal scatter, 9 quick hit, 10
            // quick-hit wild.
            ae_Symbols = new AnimatingAEComposition[11];
            // Each entry is a separate GetAeComposition call by name. The simultaneous-layer and
            // clip settings from InitializeAssets are applied to the aeComp_ fields, not to these
            // calls' results.
            ae_Symbols[0] = GetAeComposition("SymWild_Pay_AECompData");
            ae_Symbols[1] = GetAeComposition("SymSeven_Triple_AECompData");
            ae_Symbols[2] = GetAeComposition("SymSeven_Double_AECompData");
            ae_Symbols[3] = GetAeComposition("SymSeven_Single_AECompData");
            ae_Symbols[4] = GetAeComposition("SymBar_Anim5_AECompData");
            ae_Symbols[5] = GetAeComposition("SymBar_Anim_AECompData");
            ae_Symbols[6] = GetAeComposition("SymHibiscus_Pay_AECompData");
            ae_Symbols[7] = GetAeComposition("SymOhelo_Pay_AECompData");
            ae_Symbols[8] = GetAeComposition("SymFreeGame_Normal_AECompData");
            // Indices 9 and 10 hold the two quick-hit compositions, which match the extra
            // progressive wild entry in the free-game tile maps.
            ae_Symbols[9] = GetAeComposition("SymQuickHit_Pay_AECompData");
            ae_Symbols[10] = GetAeComposition("SymQuickHit_WildPay_AECompData");
        }

        /// <summary>
        /// Initialize all the sound objects from the asset map
        /// </summary>
        void InitSounds()
        {
            // Every sample in this method is fetched with true as the second argument.
            pSample_QHV_Anticipation = GetPhantomSample(STR_QH_VOLCANO_ANTICIPATION, true);
            pSample_QHV_BaseGameLoop = GetPhantomSample(STR_QH_VOLCANO_BG_LOOP, true);
            pSample_QHV_BonusTriggered = GetPhantomSample(STR_QH_VOLCANO_BONUS_LANDING, true);
            pSample_QHV_FS_BangUpLoop = GetPhantomSample(STR_QH_VOLCANO_FS_BANGUP_LOOP, true);
            pSample_QHV_FS_StopStinger = GetPhantomSample(STR_QH_VOLCANO_FS_STOP_STINGER, true);
            pSample_QHV_FS_TransIn = GetPhantomSample(STR_QH_VOLCANO_FS_TRANSIN, true);
            pSample_QHV_FS_TransOut = GetPhantomSample(STR_QH_VOLCANO_FS_TRANSOUT, true);
            pSample_QHV_FS_WinLoop = GetPhantomSample(STR_QH_VOLCANO_FS_WIN_LOOP, true);
            // Uses the literal name instead of a constant, and the name has the same text as
            // STR_QH_VOLCANO_PICKEM_BG_LOOP.
            pSample_QHV_PickemBGLoop = GetPhantomSample("QHV_FG_PF_Loop", true);
            // Reuses the pick'em loop value rather than making a second lookup, so these two
            // fields hold the same sample.
            pSample_QHV_FS_Loop = pSample_QHV_PickemBGLoop;
            pSample_QHV_PickemTransIn = GetPhantomSample(STR_QH_VOLCANO_PICKEM_FG_TRANSIN, true);
            pSample_QHV_QHSymbolLanding = GetPhantomSample(STR_QH_VOLCANO_SYMBOL_LANDING, true);
            pSample_QHV_BigWin = GetPhantomSample(STR_QH_VOLCANO_BIGWIN, true);
            // Reuses the value assigned two lines earlier to pSample_QHV_FS_TransIn. That line has
            // to run before this one, or Intro would get null.
            pSample_QHV_Intro = pSample_QHV_FS_TransIn;
            pSample_QHV_ButtonIntro = GetPhantomSample(STR_QH_VOLCANO_PICKEM_BUTTON_INTRO, true);
            pSample_QHV_PickemPopUp = GetPhantomSample(STR_QH_VOLCANO_PICKEM_POPUP, true);
            pSample_QHV_PreCog = GetPhantomSample(STR_QH_VOLCANO_PRE_COG, true);

            //Bang Up Arrays
            for (int i = 0; i < 12; i++)
            {
                // Index i loads the i-th bang-up name. For example, slot 0 gets the _01 count-up
                // sound and slot 11 the _12 one.
                pSample_QHVBangUp[i] = GetPhantomSample(STR_QH_VOLCANO_BANGUPS[i], true);
            }

            for (int i = 0; i < 12; i++)
            {
                // Stinger i is loaded from the name with the same number as bang-up i, so a caller
                // can pair them by index.
                pSample_QHVBangUpStinger[i] = GetPhantomSample(STR_QH_VOLCANO_BANGUPS_STINGERS[i], true);
            }

            for (int i = 0; i < 3; i++)
            {
                // Three bonus trigger sounds, in the order of STR_QH_VOLCANO_BONUS_TRIGGERED.
                pSample_QHVBonusTrigger[i] = GetPhantomSample(STR_QH_VOLCANO_BONUS_TRIGGERED[i], true);
            }

            for (int i = 0; i < 5; i++)
            {
                // Five reel stop sounds. Slot i takes the i-th name in STR_QH_VOLCANO_REEL_STOP.
                pSample_QHVReelStop[i] = GetPhantomSample(STR_QH_VOLCANO_REEL_STOP[i], true);
            }

            //Pickem Award Sounds
            for (int i = 0; i < 6; i++)
            {
                // Six pick'em click results, ordered 7x, 8x, 10x, 12x, 15x, wild, which matches
                // the six bonus pick'em prize indices.
                pSample_QHV_PickemBtnClicked[i] = GetPhantomSample(STR_QH_PICKEM_BTN_CLICK[i], true);
            }
        }

        /// <summary>
        /// Set up the celebration rasters for winning pickem prizes
        /// </summary>
        public PhantomArrayList<PhantomSprite> GetWinningPickCelebrations()
        {
            // Eight sprite slots, one for each entry in pAnims_PickemWinPrizes.
            PhantomSprite[] temp_Pickem_Celebrations = new PhantomSprite[8];

            // Anchors each particle sprite and composition sprite at (0.5, 0.5), the centre.
            PhantomPoint PointAnchor = new PhantomPoint(0.5f, 0.5f);

            // A new list replaces the stored one on every call. Sprites from earlier calls stay
            // only with whoever kept the older list.
            pList_PickCelebrations = new PhantomArrayList<PhantomSprite>();

            // Runs exactly eight times. pAnims_PickemWinPrizes and pParticle_PickemPickPrize must
            // already be set by InitializeAssets.
            for (int i = 0; i < 8; i++)
            {
                // Each celebration is built from its own Clone of the pick'em pick particle
                // system, so the eight sprites do not get a single system object passed in
                // together.
                temp_Pickem_Celebrations[i] = PhantomSpriteFactory.CreateParticleSprite(pParticle_PickemPickPrize.Clone(), PointAnchor);
                // Entry i runs in the award order 7, 8, 10, 12, 13, 15, 17, 20. For example, i = 4
                // handles the 13-game award.
                AnimatingAEComposition temp_PlaceHolder = pAnims_PickemWinPrizes[i];
                // The simultaneous-layer setting is applied on every call, just before the layer
                // swap.
                temp_PlaceHolder.SetAttachedLayersToAnimateSimultaneously(true);
                // Layer 4 of the award composition is swapped for the new particle sprite. Each
                // award composition must have a layer at index 4, and a later call puts another
                // sprite in that layer.
                temp_PlaceHolder.ReplaceLayerWithPhantomSprite(4, temp_Pickem_Celebrations[i]);
                // The list holds a sprite wrapping the changed composition, not the particle
                // sprite on its own. The list order follows the award order.
                pList_PickCelebrations.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(temp_PlaceHolder, PointAnchor));
            }

            // Returns the list that was just built. The same object is also stored in
            // pList_PickCelebrations.
            return pList_PickCelebrations;
        }
    }
}
