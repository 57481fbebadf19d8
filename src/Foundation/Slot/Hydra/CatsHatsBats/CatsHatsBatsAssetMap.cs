/*
 * Declares public references to this game's coordinate data, math data, fonts, textures, tile
 * maps, animated compositions, particle system and sound samples, and fills them in one pass
 * inside InitializeAssets, after the base class has loaded its shared assets. Other game code
 * reads these fields directly, so each stays null until that method has run. Within the method,
 * symbol name lists are built first, then static tile maps from those lists, then animating tile
 * maps that take those tile maps. Symbol slots named House and Knocker get no static tile map.
 * Sound arrays are filled by loops or by hand, and some leave a slot empty.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.CatsHatsBats
{
    /// <summary>  
    ///     All the memory for the game's assets are in here.  I should be the only one that
    ///     talks to the AssetCacher class.
    /// 
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class CatsHatsBatsAssetMap : AssetMap
    {
        /// <summary>
        /// Assigned in InitializeAssets from the coordinate resource named
        /// "CatsHats&amp;BatsCoords".
        /// </summary>
        public CoordLoader cl_pCoords;                              // The coordinates for all the images/animations in the game.

        /// Math file - local variable
        public MathLoader ml_pMath;

        // Textures
        public PhantomTexture pTexture_FGReelPlate;
        /// <summary>
        /// Most of the single textures below are read by GetPhantomTextureFromJSON under an asset
        /// name equal to the field name without its prefix; the exceptions are noted where they
        /// occur.
        /// </summary>
        public PhantomTexture pTexture_BatSplatReelPlate;
        public PhantomTexture pTexture_GreyReelFrame;
        public PhantomTexture pTexture_ReelFrame;
        public PhantomTexture pTexture_FGReelFrame;
        /// <summary>
        /// Sized in InitializeAssets to 12 help text pages, 11 help symbol images and 5 help pay
        /// images, each loaded from a 1-based numbered asset name.
        /// </summary>
        public PhantomTexture[] pTextures_HelpText;
        public PhantomTexture[] pTextures_HelpSymbol;
        public PhantomTexture[] pTextures_HelpPay;
        public PhantomTexture pTexture_PayTable;
        public PhantomTexture pTexture_GameRules;
        public PhantomTexture pTexture_BatFlapFeature;
        public PhantomTexture pTexture_BatSplatFeature;
        public PhantomTexture pTexture_FreeGames;
        public PhantomTexture pTexture_PayLineTitle;
        public PhantomTexture pTexture_PlusCredits;
        public PhantomTexture pTexture_TallyScreen;
        public PhantomTexture pTexture_CreditText;
        public PhantomTexture pTexture_ReelPlate;
        public PhantomTexture pTexture_BatSplatFeaturePayTable;         
        public PhantomTexture pTexture_MajorMeter;
        public PhantomTexture pTexture_MiniMeter;
        public PhantomTexture pTexture_MajorText;                       
        public PhantomTexture pTexture_MiniText;
        public PhantomTexture pTexture_JackpotText;
        public PhantomTexture pTexture_FGInfo;
        /// <summary>
        /// This field and the next are not loaded from background-named assets: they read
        /// "BlankSymbol" and "FGBlankSymbol", the blank tile images for the base and free games.
        /// </summary>
        public PhantomTexture pTexture_BaseBackGround;
        public PhantomTexture pTexture_FSBackGround;
        /// <summary>
        /// Loaded from the asset named ClickToContinue; code that reads it must use the field name
        /// exactly as declared here.
        /// </summary>
        public PhantomTexture pTexture_ClcikToContinue;
        public PhantomTexture pTexture_AceSymbol;
        public PhantomTexture pTexture_CatSymbol;
        public PhantomTexture pTexture_HatSymbol;

        public PhantomTexture pTexture_HouseSymbol;
        public PhantomTexture pTexture_JackOLanternSymbol;
        public PhantomTexture pTexture_JackSymbol;
        public PhantomTexture pTexture_KingSymbol;
        public PhantomTexture pTexture_KnockerSymbol;
        public PhantomTexture pTexture_OwlSymbol;
        public PhantomTexture pTexture_QueenSymbol;
        public PhantomTexture pTexture_TenSymbol;
        public PhantomTexture pTexture_FGAceSymbol;
        public PhantomTexture pTexture_FGCatSymbol;
        public PhantomTexture pTexture_FGHatSymbol;
        public PhantomTexture pTexture_FGJackOLanternSymbol;
        public PhantomTexture pTexture_FGJackSymbol;
        public PhantomTexture pTexture_FGKingSymbol;
        public PhantomTexture pTexture_FGTenSymbol;
        public PhantomTexture pTexture_FGQueenSymbol;
        public PhantomTexture pTexture_GreyAceSymbol;               
        public PhantomTexture pTexture_GreyCatSymbol;
        public PhantomTexture pTexture_GreyHatSymbol;
        public PhantomTexture pTexture_GreyJackOLanternSymbol;
        public PhantomTexture pTexture_GreyJackSymbol;
        public PhantomTexture pTexture_GreyKingSymbol;
        public PhantomTexture pTexture_GreyOwlSymbol;
        public PhantomTexture pTexture_GreyQueenSymbol;
        public PhantomTexture pTexture_GreyTenSymbol;

        // TileMaps
        public PhantomTileMap pTileMap_MainStaticSymbol;
        /// <summary>
        /// Built from the 11-name free-games list, in which only the House and Knocker entries keep
        /// the base-game names.
        /// </summary>
        public PhantomTileMap pTileMap_FGStaticSymbol;
        /// <summary>
        /// Built from the 11-name grey list, which has the same layout as the free-games list with
        /// grey images in slots 1 to 9.
        /// </summary>
        public PhantomTileMap pTileMap_GreyStaticSymbol;
        /// <summary>
        /// Holds one image, the spider web overlay, and is passed as both tile map arguments of
        /// pAnimTileMap_SpiderWeb.
        /// </summary>
        public PhantomTileMap pTileMap_SpiderWebOverlay;

        // AnimatingTileMaps
        public AnimatingTileMap[] pAnimTileMap_Main;
        /// <summary>
        /// Eleven entries over the free-games tile map, one per position in the free-games name
        /// list.
        /// </summary>
        public AnimatingTileMap[] pAnimTileMap_FS;
        public AnimatingTileMap[] pAnimTileMap_FG;
        /// <summary>
        /// Eleven entries over the grey tile map, laid out the same way as pAnimTileMap_FS.
        /// </summary>
        public AnimatingTileMap[] pAnimTileMap_Grey;
        public AnimatingTileMap pAnimTileMap_SpiderWeb;


        // BitmapFonts
        public PhantomFont pFont_BatCount;
        /// <summary>
        /// All three fonts come from the same "Font1" asset and differ only by glyph prefix; this
        /// field uses the "TallyFont_" prefix while pFont_Tally uses "JackpotFont_".
        /// </summary>
        public PhantomFont pFont_FS;
        public PhantomFont pFont_Tally;

        // Animating AE Compositions
        public AnimatingAEComposition ae_TransitionAECompData;
        /// <summary>
        /// The four coloured spider compositions are configured with identical playback arguments
        /// right after loading, so they play in step with one another.
        /// </summary>
        public AnimatingAEComposition ae_SpiderMultiRedAECompData;
        public AnimatingAEComposition ae_SpiderMultiPurpleAECompData;
        public AnimatingAEComposition ae_SpiderMultiGreenAECompData;
        public AnimatingAEComposition ae_SpiderMultiBlueAECompData;
        public AnimatingAEComposition ae_MiniPlusJackpotTallyScreenAECompData;
        public AnimatingAEComposition ae_MiniJackpotTallyScreenAECompData;
        public AnimatingAEComposition ae_MajorJackpotTallyScreenAECompData;
        public AnimatingAEComposition ae_KnockerSymbolAECompData;
        public AnimatingAEComposition ae_HouseSymbolAECompData;
        public AnimatingAEComposition ae_ExtraBatDrawAECompData;
        public AnimatingAEComposition ae_BatSplatSymbolAECompData;
        public AnimatingAEComposition ae_BatFlapAECompData;
        public AnimatingAEComposition ae_BatFlapTransitionAECompData;

        // Particle Systems
        public PhantomParticleSystem pParticle_Bats;
        
        // Samples
        public PhantomSample[] pSamples_Win;
        /// <summary>
        /// Slot 0 holds the unsuffixed "reel_stop" sample; slots 1 to 3 hold "reel_stop_1" to
        /// "reel_stop_3".
        /// </summary>
        public PhantomSample[] pSamples_ReelStop;
        public PhantomSample[] pSamples_Gamble;
        /// <summary>
        /// Slot 0 is never filled; from slot 1 up, the slot index equals the number in the sample
        /// name.
        /// </summary>
        public PhantomSample[] pSamples_Bats;
        /// <summary>
        /// Filled in slots 0 to 2, while pSamples_AnotherBatSpin is filled in slots 1 to 3, so the
        /// "first" sample of each sits at a different index.
        /// </summary>
        public PhantomSample[] pSamples_MoreBatSpins;
        public PhantomSample[] pSamples_AnotherBatSpin;
        public PhantomSample pSample_SmallSplat;
        public PhantomSample pSample_MiniJackpot;
        public PhantomSample pSample_Majorjackpot;
        public PhantomSample pSample_Lightning;                 
        public PhantomSample pSample_FeatureIntro;
        public PhantomSample pSample_FeatureTrigger;
        public PhantomSample pSample_EvilLaugh;
        public PhantomSample pSample_BigBatSplat;
        public PhantomSample pSample_BigBatSlide;                        
        public PhantomSample pSample_Bell;
        public PhantomSample pSample_BatSplatMusic;
        public PhantomSample pSample_AllUp;
        public PhantomSample pSample_CHB_Intro;
        public PhantomSample pSample_BatSplat_Intro;
        public PhantomSample pSample_BatSplat_SymbolSplat;

        /// <summary>
        /// Constructor that calls base class functionality
        /// </summary>
        public CatsHatsBatsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
        : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// Initialize all assets for use by the game
        /// </summary>
        protected override void InitializeAssets()
        {
            // Initialize generic Hydra assets from the base class
            base.InitializeAssets();

            // Coordinates - This is a math file.. it returns raw core data
            this.cl_pCoords = this.GetCoordLoader("CatsHats&BatsCoords");

            // Math File - Handles reading game data from the math file.
            ml_pMath = GetMathLoader();

            // Create our bitmap fonts
            pFont_BatCount = this.GetPhantomFont("Font1", "BatSplatFont_");
            // Both this font and pFont_Tally come from "Font1", with a different glyph prefix for
            // each.
            pFont_FS = this.GetPhantomFont("Font1", "TallyFont_");
            pFont_Tally = this.GetPhantomFont("Font1", "JackpotFont_");

            // Create our textures needed from the default state
            pTexture_PayTable = this.GetPhantomTextureFromJSON("PayTable");
            pTexture_FreeGames = this.GetPhantomTextureFromJSON("FreeGames");
            pTexture_GameRules = this.GetPhantomTextureFromJSON("GameRules");
            pTexture_PayLineTitle = this.GetPhantomTextureFromJSON("PayLineTitle");
            pTexture_ReelPlate = this.GetPhantomTextureFromJSON("ReelPlate");
            pTexture_BatSplatFeature = this.GetPhantomTextureFromJSON("BatSplatFeature");
            pTexture_BatSplatFeaturePayTable = this.GetPhantomTextureFromJSON("BatSplatFeaturePayTable");       
            pTexture_MajorMeter = this.GetPhantomTextureFromJSON("MajorMeter");
            pTexture_MiniMeter = this.GetPhantomTextureFromJSON("MiniMeter");
            pTexture_MajorText = this.GetPhantomTextureFromJSON("MajorText");                   
            pTexture_MiniText = this.GetPhantomTextureFromJSON("MiniText");
            pTexture_JackpotText = this.GetPhantomTextureFromJSON("JackpotText");
            pTexture_FGInfo = this.GetPhantomTextureFromJSON("FGInfo");
            pTexture_BaseBackGround = this.GetPhantomTextureFromJSON("BlankSymbol");
            pTexture_FSBackGround = this.GetPhantomTextureFromJSON("FGBlankSymbol");
            pTexture_ClcikToContinue = this.GetPhantomTextureFromJSON("ClickToContinue");

            // Array sizes must match the loop bounds below. Names are 1-based, so element i holds
            // asset "HelpText" plus i+1: element 0 is "HelpText1" and element 11 is "HelpText12".
            pTextures_HelpText = new PhantomTexture[12];
            pTextures_HelpSymbol = new PhantomTexture[11];
            pTextures_HelpPay = new PhantomTexture[5];
            for (int i = 0; i < 12; i++)
            {
                pTextures_HelpText[i] = this.GetPhantomTextureFromJSON("HelpText" + (i + 1).ToString());
            }
            for (int i = 0; i < 11; i++)
            {
                // Same pattern for the 11 symbol images: element 10 holds "HelpSymbol11".
                pTextures_HelpSymbol[i] = this.GetPhantomTextureFromJSON("HelpSymbol" + (i + 1).ToString());
            }
            for (int i = 0; i < 5; i++)
            {
                // Same pattern for the 5 pay images: element 4 holds "HelpPay5".
                pTextures_HelpPay[i] = this.GetPhantomTextureFromJSON("HelpPay" + (i + 1).ToString());
            }

            pTexture_BatFlapFeature = this.GetPhantomTextureFromJSON("BatFlapFeature");             
            pTexture_BatSplatReelPlate = this.GetPhantomTextureFromJSON("BatSplatReelPlate");
            pTexture_CreditText = this.GetPhantomTextureFromJSON("CreditText");
            pTexture_FGReelPlate = this.GetPhantomTextureFromJSON("FGReelPlate");               
            pTexture_PlusCredits = this.GetPhantomTextureFromJSON("PlusCredits");
            pTexture_ReelFrame = this.GetPhantomTextureFromJSON("ReelFrame");
            pTexture_TallyScreen = this.GetPhantomTextureFromJSON("TallyScreen");               
            pTexture_FGReelFrame = this.GetPhantomTextureFromJSON("FGReelFrame");
            pTexture_GreyReelFrame = this.GetPhantomTextureFromJSON("GreyReelFrame");

            // Twenty-two entries made of the same 11-name sequence twice, so positions n and n+11
            // name the same image. House sits at 0 and 11 and Knocker at 10 and 21, which are the
            // slots given no static tile map below.
            string[] symbolNames = { "HouseSymbol", "OwlSymbol", "JackOLanternSymbol", "CatSymbol", "HatSymbol", "AceSymbol", "KingSymbol", "QueenSymbol", "JackSymbol", "TenSymbol", "KnockerSymbol", "HouseSymbol", "OwlSymbol", "JackOLanternSymbol", "CatSymbol", "HatSymbol", "AceSymbol", "KingSymbol", "QueenSymbol", "JackSymbol", "TenSymbol", "KnockerSymbol"};
            // Only House and Knocker keep the base names here; positions 1 to 9 switch to the
            // free-games images, so slot 3 is "FGCatSymbol".
            string[] freeSymbolNames = { "HouseSymbol", "FGOwlSymbol", "FGJackOLanternSymbol", "FGCatSymbol", "FGHatSymbol", "FGAceSymbol", "FGKingSymbol", "FGQueenSymbol", "FGJackSymbol", "FGTenSymbol", "KnockerSymbol", };
            // Same positions as the free-games list with grey images, so slot 9 is
            // "GreyTenSymbol".
            string[] greySymbolNames = { "HouseSymbol", "GreyOwlSymbol", "GreyJackOLanternSymbol", "GreyCatSymbol", "GreyHatSymbol", "GreyAceSymbol", "GreyKingSymbol", "GreyQueenSymbol", "GreyJackSymbol", "GreyTenSymbol", "KnockerSymbol"};
            // A one-element list, so the overlay tile map holds a single tile at index 0.
            string[] overlayImageNames = { "SpiderWebOverlay" };

            // Create our Static Composition Images
            this.ae_TransitionAECompData = this.GetAeComposition("TransitionAECompData");
            // Each spider composition is fetched and then given its playback settings in the next
            // statement; no other composition in this block gets a SetPlaybackInfo call here.
            this.ae_SpiderMultiRedAECompData = (this.GetAeComposition("SpiderMultiRedAECompData"));
            ae_SpiderMultiRedAECompData.SetPlaybackInfo(0, 33, 16, false, 0, 33, 33);
            this.ae_SpiderMultiPurpleAECompData = (this.GetAeComposition("SpiderMultiPurpleAECompData"));
            ae_SpiderMultiPurpleAECompData.SetPlaybackInfo(0, 33, 16, false, 0, 33, 33);
            this.ae_SpiderMultiGreenAECompData = (this.GetAeComposition("SpiderMultiGreenAECompData"));
            ae_SpiderMultiGreenAECompData.SetPlaybackInfo(0, 33, 16, false, 0, 33, 33);
            this.ae_SpiderMultiBlueAECompData = (this.GetAeComposition("SpiderMultiBlueAECompData"));
            ae_SpiderMultiBlueAECompData.SetPlaybackInfo(0, 33, 16, false, 0, 33, 33);
            this.ae_MiniPlusJackpotTallyScreenAECompData = this.GetAeComposition("MiniPlusJackpotTallyScreenAECompData");
            this.ae_MiniJackpotTallyScreenAECompData = this.GetAeComposition("MiniJackpotTallyScreenAECompData");
            this.ae_MajorJackpotTallyScreenAECompData = this.GetAeComposition("MajorJackpotTallyScreenAECompData");
            this.ae_KnockerSymbolAECompData = this.GetAeComposition("KnockerSymbolAECompData");
            this.ae_HouseSymbolAECompData = this.GetAeComposition("HouseSymbolAECompData");
            this.ae_ExtraBatDrawAECompData = this.GetAeComposition("ExtraBatDrawAECompData");                
            this.ae_BatSplatSymbolAECompData = this.GetAeComposition("BatSplatSymbolAECompData");
            this.ae_BatFlapAECompData = this.GetAeComposition("BatFlapAECompData");
            this.ae_BatFlapTransitionAECompData = this.GetAeComposition("BatFlapTransitionAECompData");

            // Create our Particle System                                                                     
            pParticle_Bats = this.GetParticleSystem("Bats");

            #region Tile Map Stuff

            // These tile maps must exist before the animating tile maps below are built, because
            // those constructors receive these references; building them later would hand null to
            // every entry.
            pTileMap_MainStaticSymbol = this.GetPhantomTileMap(symbolNames);
            pTileMap_FGStaticSymbol = this.GetPhantomTileMap(freeSymbolNames);
            pTileMap_GreyStaticSymbol = this.GetPhantomTileMap(greySymbolNames);
            pTileMap_SpiderWebOverlay = this.GetPhantomTileMap(overlayImageNames);

            // Create our animating character tile maps
            pAnimTileMap_Main = new AnimatingTileMap[22];
            // Slot 0 is House in symbolNames and gets a null tile map. For the filled slots, the
            // third argument equals the slot number and indexes symbolNames: slot 5 uses index 5,
            // which is "AceSymbol".
            pAnimTileMap_Main[0] = new AnimatingTileMap(null, null, 0, 0, 0, 16, false);
            pAnimTileMap_Main[1] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 1, 0, 0, 16, false);
            pAnimTileMap_Main[2] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 2, 0, 0, 16, false);
            pAnimTileMap_Main[3] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 3, 0, 0, 16, false);
            pAnimTileMap_Main[4] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 4, 0, 0, 16, false);
            pAnimTileMap_Main[5] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 5, 0, 0, 16, false);
            pAnimTileMap_Main[6] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 6, 0, 0, 16, false);
            pAnimTileMap_Main[7] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 7, 0, 0, 16, false);
            pAnimTileMap_Main[8] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 8, 0, 0, 16, false);
            pAnimTileMap_Main[9] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 9, 0, 0, 16, false);
            // Slot 10 is the first Knocker position and, like slot 0, gets a null tile map with
            // index 0.
            pAnimTileMap_Main[10] = new AnimatingTileMap(null, null, 0, 0, 0, 16, false);
            // Slot 11 is the second House position: its tile map is null, but unlike slots 0, 10
            // and 21 it passes 11 as its index.
            pAnimTileMap_Main[11] = new AnimatingTileMap(null, null, 11, 0, 0, 16, false);
            // Slots 12 to 20 point into the second copy of the name sequence, so slot 12 uses
            // "OwlSymbol" and slot 20 uses "TenSymbol".
            pAnimTileMap_Main[12] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 12, 0, 0, 16, false);
            pAnimTileMap_Main[13] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 13, 0, 0, 16, false);
            pAnimTileMap_Main[14] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 14, 0, 0, 16, false);
            pAnimTileMap_Main[15] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 15, 0, 0, 16, false);
            pAnimTileMap_Main[16] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 16, 0, 0, 16, false);
            pAnimTileMap_Main[17] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 17, 0, 0, 16, false);
            pAnimTileMap_Main[18] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 18, 0, 0, 16, false);
            pAnimTileMap_Main[19] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 19, 0, 0, 16, false);
            pAnimTileMap_Main[20] = new AnimatingTileMap(pTileMap_MainStaticSymbol, null, 20, 0, 0, 16, false);
            // Slot 21 is the second Knocker position and gets a null tile map, the same as slot
            // 10.
            pAnimTileMap_Main[21] = new AnimatingTileMap(null, null, 0, 0, 0, 16, false);

            // Slots are assigned in the order 10, 1 to 9, 0. Each slot is set exactly once, so the
            // order has no effect on the result. Slots 0 and 10 (House and Knocker) get no tile
            // map, and slot 3 maps to "FGCatSymbol".
            pAnimTileMap_FS = new AnimatingTileMap[11];
            pAnimTileMap_FS[10] = new AnimatingTileMap(null, null, 0, 0, 0, 16, false);
            pAnimTileMap_FS[1] = new AnimatingTileMap(pTileMap_FGStaticSymbol, null, 1, 0, 0, 16, false);
            pAnimTileMap_FS[2] = new AnimatingTileMap(pTileMap_FGStaticSymbol, null, 2, 0, 0, 16, false);
            pAnimTileMap_FS[3] = new AnimatingTileMap(pTileMap_FGStaticSymbol, null, 3, 0, 0, 16, false);
            pAnimTileMap_FS[4] = new AnimatingTileMap(pTileMap_FGStaticSymbol, null, 4, 0, 0, 16, false);
            pAnimTileMap_FS[5] = new AnimatingTileMap(pTileMap_FGStaticSymbol, null, 5, 0, 0, 16, false);
            pAnimTileMap_FS[6] = new AnimatingTileMap(pTileMap_FGStaticSymbol, null, 6, 0, 0, 16, false);
            pAnimTileMap_FS[7] = new AnimatingTileMap(pTileMap_FGStaticSymbol, null, 7, 0, 0, 16, false);
            pAnimTileMap_FS[8] = new AnimatingTileMap(pTileMap_FGStaticSymbol, null, 8, 0, 0, 16, false);
            pAnimTileMap_FS[9] = new AnimatingTileMap(pTileMap_FGStaticSymbol, null, 9, 0, 0, 16, false);
            pAnimTileMap_FS[0] = new AnimatingTileMap(null, null, 0, 0, 0, 16, false);


            // Same layout as the free-games array: slots 0 and 10 have no tile map, and slots 1 to
            // 9 index the grey list, so slot 1 is "GreyOwlSymbol".
            pAnimTileMap_Grey = new AnimatingTileMap[11];
            pAnimTileMap_Grey[0] = new AnimatingTileMap(null, null, 0, 0, 0, 16, false);
            pAnimTileMap_Grey[1] = new AnimatingTileMap(pTileMap_GreyStaticSymbol, null, 1, 0, 0, 16, false);
            pAnimTileMap_Grey[2] = new AnimatingTileMap(pTileMap_GreyStaticSymbol, null, 2, 0, 0, 16, false);
            pAnimTileMap_Grey[3] = new AnimatingTileMap(pTileMap_GreyStaticSymbol, null, 3, 0, 0, 16, false);
            pAnimTileMap_Grey[4] = new AnimatingTileMap(pTileMap_GreyStaticSymbol, null, 4, 0, 0, 16, false);
            pAnimTileMap_Grey[5] = new AnimatingTileMap(pTileMap_GreyStaticSymbol, null, 5, 0, 0, 16, false);
            pAnimTileMap_Grey[6] = new AnimatingTileMap(pTileMap_GreyStaticSymbol, null, 6, 0, 0, 16, false);
            pAnimTileMap_Grey[7] = new AnimatingTileMap(pTileMap_GreyStaticSymbol, null, 7, 0, 0, 16, false);
            pAnimTileMap_Grey[8] = new AnimatingTileMap(pTileMap_GreyStaticSymbol, null, 8, 0, 0, 16, false);
            pAnimTileMap_Grey[9] = new AnimatingTileMap(pTileMap_GreyStaticSymbol, null, 9, 0, 0, 16, false);
            pAnimTileMap_Grey[10] = new AnimatingTileMap(null, null, 0, 0, 0, 16, false);

            // Create Overlaying Animating Composition Image(Requires A Tile Map too)
            pAnimTileMap_SpiderWeb = new AnimatingTileMap(pTileMap_SpiderWebOverlay, pTileMap_SpiderWebOverlay, 0, 0, 0, 16, false);

            #endregion

            #region Sound Stuff

            // Create our samples for local scope
            // Load in sounds using the new Phantom model

            // Win Sounds
            pSamples_Win = new PhantomSample[16];
            // Slot i holds "win" plus i+1: slot 0 is "win1" and slot 15 is "win16".
            for (int i = 0; i < 16; i++)
            {
                pSamples_Win[i] = this.GetPhantomSample("win" + (i + 1).ToString(), true);
            }
            // Bat Flap/Flick Sounds
            pSamples_Bats = new PhantomSample[16];
            // Slot 1 uses the singular name "bat1"; the loop starts at 2 with "bats2" and ends at
            // slot 15 with "bats15", and slot 0 stays null.
            pSamples_Bats[1] = GetPhantomSample("bat1", true);
            for (int i = 2; i < 16; i++)
            {
                pSamples_Bats[i] = this.GetPhantomSample("bats" + i.ToString(), true);
            }
            pSamples_ReelStop = new PhantomSample[4];
            // The first reel stop has no numeric suffix, so it is loaded outside the loop, and the
            // loop starts at 1.
            pSamples_ReelStop[0] = GetPhantomSample("reel_stop", true);
            for (int i = 1; i < 4; i++)
            {
                pSamples_ReelStop[i] = this.GetPhantomSample("reel_stop_" + i.ToString(), true);
            }

            // Bat Flap Extra Samples
            pSamples_Gamble = new PhantomSample[5];
            // Slot i holds "gamble_win" plus i+1, giving "gamble_win1" to "gamble_win5" in slots 0
            // to 4.
            for (int i = 0; i < 5; i++)
            {
                pSamples_Gamble[i] = GetPhantomSample("gamble_win" + (i + 1).ToString(), true);
            }
            // Four slots are allocated but only 0 to 2 are assigned, so slot 3 stays null.
            pSamples_MoreBatSpins = new PhantomSample[4];
            pSamples_MoreBatSpins[0] = GetPhantomSample("more_bat_spins_first", true);
            pSamples_MoreBatSpins[1] = GetPhantomSample("more_bat_spins_second", true);
            pSamples_MoreBatSpins[2] = GetPhantomSample("more_bat_spins_third", true);
            // Here slot 0 stays null and the "first" to "third" samples occupy slots 1 to 3, one
            // position higher than in pSamples_MoreBatSpins.
            pSamples_AnotherBatSpin = new PhantomSample[4];
            pSamples_AnotherBatSpin[1] = GetPhantomSample("another_bat_spin_first", true);
            pSamples_AnotherBatSpin[2] = GetPhantomSample("another_bat_spin_second", true);
            pSamples_AnotherBatSpin[3] = GetPhantomSample("another_bat_spin_third", true);

            // Other Various Sound Effects
            pSample_SmallSplat = GetPhantomSample("smallbatsplat", true);
            pSample_MiniJackpot = GetPhantomSample("minijackpot", true);
            pSample_Majorjackpot = GetPhantomSample("majorjackpot", true);
            pSample_Lightning = GetPhantomSample("lightning", true);
            pSample_FeatureIntro = GetPhantomSample("featureIntro", true);
            pSample_FeatureTrigger = GetPhantomSample("feature_trigger", true);
            pSample_EvilLaugh = GetPhantomSample("evillaugh", true);
            pSample_BigBatSplat = GetPhantomSample("bigbatsplat", true);
            pSample_BigBatSlide = GetPhantomSample("bigbatslide", true);
            pSample_Bell = GetPhantomSample("bell", true);
            pSample_BatSplatMusic = GetPhantomSample("batsplatmusic", true);
            pSample_AllUp = GetPhantomSample("allup", true);
            // The three intro and splat samples below use mixed-case asset names, unlike the
            // lowercase names above, so the names must be kept exactly as written.
            pSample_CHB_Intro = GetPhantomSample("CHB_INTRO", true);
            pSample_BatSplat_Intro = GetPhantomSample("BatSplat_Intro", true);
            pSample_BatSplat_SymbolSplat = GetPhantomSample("BatSplat_SymbolSplat", true);

            #endregion
        }
    }
}
