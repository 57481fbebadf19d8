/*
 * Loads the game's art, sound, font, math and payline assets from its bundle and exposes them as
 * public fields for the game's other classes. The InitializeAssets override runs the base loading,
 * then five private loaders in a fixed order. InitializeSymbolList must run before InitVariables,
 * because it allocates the sprite_GIGOutro array that InitVariables fills. Each GIG mini-reel
 * symbol owns a pool of pre-built intro and outro sprites. GetGIGSymbolIntroTexture and
 * GetGIGSymbolOutroTexture hand these out one at a time through per-symbol counters, which
 * ResetGIGIntroIndices and ResetGIGOutroIndices rewind to zero before the next round.
 */
using System;
using AssetBundles;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GoldenPharaohAssetMap : AssetMap
    {
        public const string GP_UNITY_BUNDLE = "GoldenPharaoh.unity3d";

        // lookup tables
        private const string GP_COORDS = "GoldenPharaoh_Coords";

        // Paylines
        public const string GP_PAYLINES = "PayConfigGoldenPharaohBaseFG5Lines";
        /// <summary>
        /// Feeds the five GIG entries of paylineConfigData (indices 2 to 6); GP_PAYLINES above
        /// feeds indices 0 and 1.
        /// </summary>
        public const string GP_GIG_5PAYLINES = "PayConfigGoldenPharaoh5Lines";

        // Standard framerate
        private const float STANDARD_FRAMERATE = 16.0f;

        // the bundle details.
        private const int NUMBER_OF_NON_ALPHA_SHEETS = 1;
        private const int NUMBER_OF_ALPHA_SHEETS     = 1;
        private const int NUMBER_OF_FONTS            = 1;

        // sound filenames

        private const string SND_GP_INTRO                           = "gp_gameintro";
        private const string SND_GP_FX_PAYTABLE                     = "fx_paytable";
        private const string SND_GP_REELSTOP                        = "fx_reel_stop";
        private const string SND_GP_BLAZING_SCARAB_MINI_REEL_INTRO  = "blazing_scarab_mini_reel_intro";
        private const string SND_GP_BLAZING_SCARAB_MINI_REEL_MUSIC  = "blazing_scarab_mini_reel_music";
        private const string SND_GP_BLAZING_SCARAB_MINI_REEL_OUTRO  = "blazing_scarab_mini_reel_outro";
        private const string SND_GP_FG_MUSIC                        = "free_games_music";
        private const string SND_GP_FG_SCROLL_OPEN                  = "free_games_scroll_open";
        private const string SND_GP_FG_FEATURE_TRIGGER              = "fx_feature_trigger";
        private const string SND_GP_MATCH_CREDIT                    = "fx_match_credit";
        private const string SND_GP_MATCH_SCARAB                    = "fx_match_scarab";
        private const string SND_GP_SCARAB_FEATURE_TRIGGER          = "fx_scarab_feature_trigger";
        private const string SND_GP_SCARAB_OPEN                     = "fx_scarab_open";
        private const string SND_GP_START_FEATURE                   = "fx_start_feature";
        private const string SND_GP_TOPBOX_TRANSITION               = "fx_topbox_transition";
        private const string SND_GP_LIQUID_BIGWINCOINSLOOP          = "Liquid_BigWinCoinsLoop";

        /// <summary>
        /// Eighteen names, index-aligned with pSamples_Bangups. InitSounds loads them with a
        /// hard-coded count of 18, so adding or removing a name means changing that loop and the
        /// array size too.
        /// </summary>
        private string[] SND_GP_BANGUPS = { "wina", "winb", "win1", "win2", "win3", "win4", "win5", "win6", "win7", "win8", "win9", "win10", "win11", "win12", "win13", "win14", "win15", "win16" };

        // math loaders and variables
        public MathLoader                   mathLoader_GP;
        public CoordLoader                  coordLoader_GP;

        // Payline Config
        public PaylineConfigData[]          paylineConfigData;

        // Anim Tiles containers
        public AnimatingTileMap[]           pAnimTilemaps_Main;
        public AnimatingTileMap[]           pAnimTilemaps_Free;
        /// <summary>
        /// Indexed by main symbol id 0 to 15, in the order of the exceptedSymbols list in
        /// InitializeSymbolList; pAnimTilemaps_Main uses the same ids.
        /// </summary>
        public PhantomTileMap[]             pTilemaps_MainStaticSymbols;
        public PhantomTileMap[]             pTilemaps_FreeStaticSymbols;
        /// <summary>
        /// The GIG arrays are sized 29 but filled only at indices 16 to 28, because GIG symbol ids
        /// start at 16. That is the same offset the GIG texture getters subtract.
        /// </summary>
        public AnimatingTileMap[]           pAnimTilemaps_GIGSymbols;
        public PhantomTileMap[]             pTilemaps_GIGStaticSymbols;

        // AE Compositions

        public AnimatingAEComposition       aeComp_ReelPlate;
        public AnimatingAEComposition       aeComp_Reel;
        public AnimatingAEComposition       aeComp_ReelFrame;
        public AnimatingAEComposition       aeComp_ReelFG;
        public AnimatingAEComposition       aeComp_MeterShine;
        public AnimatingAEComposition       aeComp_Wild;
        public AnimatingAEComposition       aeComp_WildFG;
        public AnimatingAEComposition       aeComp_Bonus;
        public AnimatingAEComposition       aeComp_FGPopup;
        public AnimatingAEComposition       aeComp_GiGHitAnim;
        public AnimatingAEComposition       aeComp_GiGTriggerAnim;

        /// <summary>
        /// Five entries, each from its own GetAeComposition call on the same pay chart transition
        /// data, so each entry is a separate object.
        /// </summary>
        public AnimatingAEComposition[]     aeComp_PayTable_kind;

        public AnimatingAEComposition       aeComp_GIGIntro;
        public AnimatingAEComposition       aeComp_GIGOutro;

        // Sounds
        public PhantomSample                pSample_GameIntro;
        public PhantomSample                pSample_BigWin;
        public PhantomSample                pSample_FGGameIntro;
        public PhantomSample                pSample_GiGIntroMusic;
        public PhantomSample                pSample_ReelStop;
        public PhantomSample                pSamples_ScarabTrigger;
        public PhantomSample                pSample_JackpotSound;
        public PhantomSample                pSample_MatchCredit;
        public PhantomSample                pSample_GiGMiniReelIntro;
        public PhantomSample                pSample_GiGMiniReelOutro;
        public PhantomSample                pSample_GiGMiniPaychart;
        public PhantomSample                pSample_GiGScrabOpen;
        public PhantomSample                pSample_GiGFGSrollOpen;
        public PhantomSample                pSample_GiGTopBoxTrans;

        /// <summary>
        /// Filled by position from SND_GP_BANGUPS; pSamples_Free_Game and pSamples_BonusTriggerdGIG
        /// below are filled the same way from SND_GP_FREE_GAME and SND_GP_GOLD_SCATTER.
        /// </summary>
        public PhantomSample[]              pSamples_Bangups;
        public PhantomSample[]              pSamples_Free_Game;
        public PhantomSample[]              pSamples_BonusTriggerdGIG;
        public PhantomSample                pSamples_FGTrigger;

        /// <summary>
        /// InitSounds reads exactly five names from this list and exactly three from
        /// SND_GP_FREE_GAME, so the list lengths and those loop counts must match.
        /// </summary>
        private string[] SND_GP_GOLD_SCATTER = { "fx_gold_scatter_1", "fx_gold_scatter_2", "fx_gold_scatter_3", "fx_gold_scatter_4", "fx_gold_scatter_5" };
        private string[] SND_GP_FREE_GAME = { "fx_free_games_1", "fx_free_games_2", "fx_free_games_3" };


        // Industry graphics
        public PhantomTexture[]             pTexture_JackpotMeter_Bkg;
        /// <summary>
        /// Parallel to pTexture_JackpotMeter_Bkg: the same index, 0 to 3, picks the emerald,
        /// sapphire, ruby or gold meter in both arrays.
        /// </summary>
        public PhantomTexture[]             pTexture_JackpotmMeter_Icon;
        /// <summary>
        /// Reuses the GIG mini-symbol A to D textures, so these icons share art with the GIG sprite
        /// pools.
        /// </summary>
        public PhantomTexture[]             pTexture_Jackpot_Icon;

        public PhantomTexture               pTexture_Gig_MiniReelFrame;
        public PhantomTexture               pTexture_Gig_MiniReelMeter;
        public PhantomTexture               pTexture_Gig_MiniJackpotText;

        // FG
        public PhantomTexture               pTexture_FGPressToStart;
        public PhantomTexture               pTexture_FGWonInfoText;
        public PhantomTexture               pTexture_FGRemainingBox;
        public PhantomTexture               pTexture_FGRemainingText;

        // GiG
        public PhantomTexture[]             pTexture_GIG_Payline;
        public PhantomTexture               pTexture_GIG_Paytable_WindHighlighter;
        public PhantomTexture               pTexture_GIG_JackpotText;
        public PhantomTexture               pTexture_GIG_BlackOverlay;


        // transition textures
        public PhantomSprite[][]            texture_GIG_Symbols_Intro;
        /// <summary>
        /// Sprite pools per GIG symbol. The outer index is the symbol id minus 16 (0 to 12); intro
        /// pools hold 5 sprites and outro pools hold 25.
        /// </summary>
        public PhantomSprite[][]            texture_GIG_Symbols_Outro;

        /// <summary>
        /// Per-symbol cursor into the matching pool: the count of sprites handed out for that
        /// symbol since the last reset, which is also the index of the next one.
        /// </summary>
        private int[]                       GIG_SymbolsCounter_Intro;
        private int[]                       GIG_SymbolsCounter_Outro;

        // Particle systems
        public  PhantomParticleSystem       particle_Coins;
        public  PhantomParticleSystem       particle_BkgLoop;
        public  PhantomParticleSystem       particle_WildLoop;
        public  PhantomParticleSystem       particle_WildFGLoop;
        public  PhantomParticleSystem       particle_GIGIntro;
        public  PhantomParticleSystem       particle_BonusLoop;

        public  PhantomParticleSystem       particle_FGPopup;

        // Fonts
        public  PhantomFont                 pFont_Progressive;
        public  PhantomFont                 pFont_FreeSpinRemaining;
        public  PhantomFont                 pFont_MiniReelPay;

        // Misc.
        public  PhantomSprite               sprite_GIGIntro;
        /// <summary>
        /// One outro sprite per reel, indices 0 to 4, each built over its own clone of the zoom-out
        /// composition.
        /// </summary>
        public  PhantomSprite[]             sprite_GIGOutro; 
        public  PhantomSprite               sprite_ParticleGIGIntro;

        /// <summary>
        /// Only forwards the bundle and stage size to AssetMap; the assets themselves are loaded by
        /// the InitializeAssets override.
        /// </summary>
        public GoldenPharaohAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// The order matters: InitVariables writes into sprite_GIGOutro, which InitializeSymbolList
        /// allocates, so swapping those two calls would index a null array.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            InitMathCoordPaylines();
            InitializeSymbolList();
            InitVariables();            
            InitFont();
            InitSounds();            
            
        }

        /// <summary>
        /// Stores the coordinate and math loaders and builds a seven-entry payline table. Each
        /// entry is parsed from its own GetTextAssetData call, so no two entries share a
        /// PaylineConfigData object.
        /// </summary>
        private void InitMathCoordPaylines()
        {
            // Retrieve coord loaders
            coordLoader_GP      = GetCoordLoader(GP_COORDS);

            // get the mathloader for this asset.
            mathLoader_GP       = GetMathLoader();

            // Get paylines
            paylineConfigData   = new PaylineConfigData[7];
            paylineConfigData[0] = new PaylineConfigData(GetTextAssetData(GP_PAYLINES));
            paylineConfigData[1] = new PaylineConfigData(GetTextAssetData(GP_PAYLINES));

            paylineConfigData[2] = new PaylineConfigData(GetTextAssetData(GP_GIG_5PAYLINES));
            paylineConfigData[3] = new PaylineConfigData(GetTextAssetData(GP_GIG_5PAYLINES));
            paylineConfigData[4] = new PaylineConfigData(GetTextAssetData(GP_GIG_5PAYLINES));
            paylineConfigData[5] = new PaylineConfigData(GetTextAssetData(GP_GIG_5PAYLINES));
            paylineConfigData[6] = new PaylineConfigData(GetTextAssetData(GP_GIG_5PAYLINES));


        }

        /// <summary>
        /// Allocates the symbol tile maps and GIG sprite pools, loads the main symbols by name and
        /// builds the intro and outro sprites for GIG symbol ids 16 to 28.
        /// </summary>
        private void InitializeSymbolList()
        {
            // The main and free arrays need 16 slots, one per exceptedSymbols name. The GIG count
            // of 29 equals the gigSymbols list length, although positions 0 to 15 are skipped by
            // the loading loop.
            const int SYMBOLS_COUNT_MAIN    = 16;
            const int SYMBOLS_COUNT_FREE    = 16;
            const int SYMBOLS_COUNT_GIG     = 29;

            pTilemaps_MainStaticSymbols     = new PhantomTileMap[SYMBOLS_COUNT_MAIN];
            pTilemaps_FreeStaticSymbols     = new PhantomTileMap[SYMBOLS_COUNT_FREE];
            pTilemaps_GIGStaticSymbols      = new PhantomTileMap[SYMBOLS_COUNT_GIG];

            pAnimTilemaps_Main              = new AnimatingTileMap[SYMBOLS_COUNT_MAIN];
            pAnimTilemaps_Free              = new AnimatingTileMap[SYMBOLS_COUNT_FREE];
            pAnimTilemaps_GIGSymbols        = new AnimatingTileMap[SYMBOLS_COUNT_GIG];

            // Thirteen pools, one per GIG symbol id from 16 to 28 (29 minus 16).
            texture_GIG_Symbols_Intro       = new PhantomSprite[13][];
            texture_GIG_Symbols_Outro       = new PhantomSprite[13][];

            GIG_SymbolsCounter_Intro        = new int[13];
            GIG_SymbolsCounter_Outro        = new int[13];

            // Placeholder only: InitVariables replaces this with the sprite built over the zoom-in
            // composition.
            sprite_GIGIntro                 = new PhantomSprite();
            // The five outro slots are filled later by InitVariables, which relies on this
            // allocation.
            sprite_GIGOutro                 = new PhantomSprite[5];

            int i, j;
                        
            // A name's position is its main symbol id; for example, id 0 is BG_Sym_WildBlack, id
            // 12 is Sym_ScatterA and id 15 is FG_Sym_WildGold.
            string[]    exceptedSymbols     = {
                "BG_Sym_WildBlack", "Symbol_A", "Symbol_B", "Symbol_C", "Symbol_D", "Symbol_E", "Symbol_F", "Symbol_G",
                "Symbol_H",   "Symbol_I",   "Symbol_J", "Symbol_K", "Sym_ScatterA", "Sym_ScatterB", "Symbol_Bonus",
                "FG_Sym_WildGold"};

            // Init symbols
            for (i = 0; i < exceptedSymbols.Length; i++)
            {
                pTilemaps_MainStaticSymbols[i]      = GetPhantomTileMap(exceptedSymbols[i]);
                pAnimTilemaps_Main[i]               = new AnimatingTileMap(pTilemaps_MainStaticSymbols[i], null, 0, 0, 0, STANDARD_FRAMERATE);
                
            }

            // A name's position is its GIG symbol id. Ids 0 to 16 repeat the wild name; ids 17 to
            // 22 and 23 to 28 each run A to F, so id 17 and id 23 both map to GIG_MiniSym_A.
            string[]    gigSymbols      = { "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild",
                                            "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild", "GIG_MiniSym_Wild",
            "GIG_MiniSym_A", "GIG_MiniSym_B", "GIG_MiniSym_C", "GIG_MiniSym_D", "GIG_MiniSym_E", "GIG_MiniSym_F",
            "GIG_MiniSym_A", "GIG_MiniSym_B", "GIG_MiniSym_C", "GIG_MiniSym_D", "GIG_MiniSym_E", "GIG_MiniSym_F"};
            // Starts at 16, so only GIG ids 16 to 28 get tile maps; the lower slots stay null.
            for (i = 16; i < gigSymbols.Length; i++)
            {
                pTilemaps_GIGStaticSymbols[i]   = GetPhantomTileMap(gigSymbols[i]);
                pAnimTilemaps_GIGSymbols[i]     = new AnimatingTileMap(pTilemaps_GIGStaticSymbols[i], null, 0, 0, 0, STANDARD_FRAMERATE);
                
            }

            // i + 16 turns a pool index back into a symbol id; for example, pool 1 takes its
            // texture from gigSymbols[17], GIG_MiniSym_A.
            for (i = 0; i < 13; i++)
            {
                texture_GIG_Symbols_Intro[i] = new PhantomSprite[5];
                for (j = 0; j < texture_GIG_Symbols_Intro[i].Length; j++)
                {
                    // A separate CreateTextureSprite call fills each slot, so the five intro
                    // sprites of a symbol are distinct objects over the same texture.
                    texture_GIG_Symbols_Intro[i][j] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(gigSymbols[i + 16]), new PhantomPoint(0.5f, 0.5f), 1.00f);

                }

                // Outro pools hold 25 sprites against 5 for intro. A pool's size caps how many
                // sprites of one symbol can be requested before the next reset.
                texture_GIG_Symbols_Outro[i] = new PhantomSprite[25];
                for (j = 0; j < texture_GIG_Symbols_Outro[i].Length; j++)
                {
                    texture_GIG_Symbols_Outro[i][j] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(gigSymbols[i + 16]), new PhantomPoint(0.5f, 0.5f), 1.00f);

                }
            }
        }

        /// <summary>
        /// Loads the AE compositions, textures, particle systems and GIG transition sprites, and
        /// sets their loop and layer-animation flags right after each load.
        /// </summary>
        private void InitVariables()
        {
            // AE Comps
            aeComp_ReelPlate    = GetAeComposition("BgFg_Background_AECompData");
            aeComp_Reel         = GetAeComposition("BaseGame_Reels_Bkg_AECompData");
            aeComp_ReelFG       = GetAeComposition("FreeGame_Reels_Bkg_AECompData");
            aeComp_ReelFrame    = GetAeComposition("BgFg_ReelFrame_AECompData");
            aeComp_MeterShine   = GetAeComposition("BgFg_JMeters_ShineAnim_AECompData");
            // Only the meter shine and bonus compositions are flagged to loop in this method.
            aeComp_MeterShine.SetLoopFlag(true);

            aeComp_Wild         = GetAeComposition("Symbol_Wild_NormalPay_Anim_AECompData");
            // Makes the attached layers of the composition animate together; the same call follows
            // most composition loads below.
            aeComp_Wild.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_WildFG        = GetAeComposition("Symbol_FS_GoldWild_NormalPay_Anim_AECompData");
            aeComp_WildFG.SetAttachedLayersToAnimateSimultaneously(true);

            aeComp_Bonus        = GetAeComposition("Symbol_BonusTrigger_AECompData");
            aeComp_Bonus.SetLoopFlag(true);
            aeComp_Bonus.SetAttachedLayersToAnimateSimultaneously(true);

            aeComp_FGPopup      = GetAeComposition("FreeGame_Trigger_Popup_AECompData");
            aeComp_FGPopup.SetAttachedLayersToAnimateSimultaneously(true);

            aeComp_GiGHitAnim    = GetAeComposition("Symbol_FS_GoldWild_MiniReelHit_Anim_AECompData");
            aeComp_GiGTriggerAnim    = GetAeComposition("Symbol_FS_GoldWild_MiniReelTrigger_Anim_AECompData");
            aeComp_GiGTriggerAnim.SetAttachedLayersToAnimateSimultaneously(true);


            aeComp_PayTable_kind = new AnimatingAEComposition[5];
            aeComp_PayTable_kind[0] = GetAeComposition("MiniReel_PayChart_Transition_Anim_AECompData");
            aeComp_PayTable_kind[0].SetAttachedLayersToAnimateSimultaneously(true);

            aeComp_PayTable_kind[1] = GetAeComposition("MiniReel_PayChart_Transition_Anim_AECompData");
            aeComp_PayTable_kind[1].SetAttachedLayersToAnimateSimultaneously(true);

            aeComp_PayTable_kind[2] = GetAeComposition("MiniReel_PayChart_Transition_Anim_AECompData");
            aeComp_PayTable_kind[2].SetAttachedLayersToAnimateSimultaneously(true);

            aeComp_PayTable_kind[3] = GetAeComposition("MiniReel_PayChart_Transition_Anim_AECompData");
            aeComp_PayTable_kind[3].SetAttachedLayersToAnimateSimultaneously(true);

            aeComp_PayTable_kind[4] = GetAeComposition("MiniReel_PayChart_Transition_Anim_AECompData");
            aeComp_PayTable_kind[4].SetAttachedLayersToAnimateSimultaneously(true);

            // Textures
            pTexture_FGPressToStart         = GetPhantomTextureFromJSON("FS_PressToStart");
            pTexture_FGWonInfoText          = GetPhantomTextureFromJSON("FS_Won_Message");
            pTexture_FGRemainingBox         = GetPhantomTextureFromJSON("FS_Remaining_box");
            pTexture_FGRemainingText        = GetPhantomTextureFromJSON("FS_Remaining_Text");

            // The four jackpot meters are stored in emerald, sapphire, ruby, gold order, the same
            // order used for pTexture_JackpotmMeter_Icon.
            pTexture_JackpotMeter_Bkg       = new PhantomTexture[4];
            pTexture_JackpotMeter_Bkg[0]    = GetPhantomTextureFromJSON("Emerald_JMBkg");
            pTexture_JackpotMeter_Bkg[1]    = GetPhantomTextureFromJSON("Sapphire_JMBkg");
            pTexture_JackpotMeter_Bkg[2]    = GetPhantomTextureFromJSON("Ruby_JMBkg");
            pTexture_JackpotMeter_Bkg[3]    = GetPhantomTextureFromJSON("Gold_JMBkg");

            pTexture_JackpotmMeter_Icon     = new PhantomTexture[4];
            pTexture_JackpotmMeter_Icon[0]  = GetPhantomTextureFromJSON("Emerald_JMIcon");
            pTexture_JackpotmMeter_Icon[1]  = GetPhantomTextureFromJSON("Sapphire_JMIcon");
            pTexture_JackpotmMeter_Icon[2]  = GetPhantomTextureFromJSON("Ruby_JMIcon");
            pTexture_JackpotmMeter_Icon[3]  = GetPhantomTextureFromJSON("Gold_JMIcon");


            pTexture_Jackpot_Icon           = new PhantomTexture[4];
            pTexture_Jackpot_Icon[0]        = GetPhantomTextureFromJSON("GIG_MiniSym_A");
            pTexture_Jackpot_Icon[1]        = GetPhantomTextureFromJSON("GIG_MiniSym_B");
            pTexture_Jackpot_Icon[2]        = GetPhantomTextureFromJSON("GIG_MiniSym_C");
            pTexture_Jackpot_Icon[3]        = GetPhantomTextureFromJSON("GIG_MiniSym_D");



            pTexture_GIG_Payline            = new PhantomTexture[3];
            pTexture_GIG_Payline[0]         = GetPhantomTextureFromJSON("MiniReel_Line_1to3");
            pTexture_GIG_Payline[1]         = GetPhantomTextureFromJSON("MiniReel_Line_4");
            pTexture_GIG_Payline[2]         = GetPhantomTextureFromJSON("MiniReel_Line_5");
            pTexture_GIG_Paytable_WindHighlighter = GetPhantomTextureFromJSON("GIG_Chart_Highlighter");

            pTexture_GIG_BlackOverlay       = GetPhantomTextureFromJSON("FS_Won_BlackOverlay");
            // Loads the same GIG_MiniJackpotText texture that pTexture_Gig_MiniJackpotText loads
            // below, as two separate calls.
            pTexture_GIG_JackpotText        = GetPhantomTextureFromJSON("GIG_MiniJackpotText");

            pTexture_Gig_MiniReelFrame      = GetPhantomTextureFromJSON("GIG_MiniReelFrame");
            pTexture_Gig_MiniReelMeter      = GetPhantomTextureFromJSON("GIG_MiniReelMeter");
            pTexture_Gig_MiniJackpotText     = GetPhantomTextureFromJSON("GIG_MiniJackpotText");

            //Particles

            particle_Coins                  = GetParticleSystem("Coin_Celebration");

            particle_WildLoop               = GetParticleSystem("BlackWILD_SymStars");
            particle_WildFGLoop             = GetParticleSystem("GoldWILD_SymStars");
            particle_GIGIntro               = GetParticleSystem("MiniReel_HitStars");
            particle_BonusLoop              = GetParticleSystem("Bonus_SymStars");
            // The bonus, background and free-spin popup particles are set to loop; the coin, wild
            // and GIG intro particles are left as loaded.
            particle_BonusLoop.SetLoopFlag(true);
            particle_BkgLoop                = GetParticleSystem("Bkg_Loop");
            particle_BkgLoop.SetLoopFlag(true);
            particle_FGPopup                = GetParticleSystem("FS_Won_Stars");
            particle_FGPopup.SetLoopFlag(true);
            

            // Transitions

            aeComp_GIGIntro = GetAeComposition("MiniReel_Trigger_ZoomIn_Anim_AECompData");
            aeComp_GIGIntro.SetAttachedLayersToAnimateSimultaneously(true);
            // Builds the single GIG intro sprite over the zoom-in composition;
            // GetGIGIntroAnimation returns this same object on every call.
            sprite_GIGIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_GIGIntro, new PhantomPoint(0.5f, 0.5f), 0.0f);
            sprite_ParticleGIGIntro = PhantomSpriteFactory.CreateParticleSprite(particle_GIGIntro, new PhantomPoint(0.5f, 0.5f), 1.0f);

            aeComp_GIGOutro = GetAeComposition("MiniReel_ZoomOut_Anim_AECompData");
            aeComp_GIGOutro.SetAttachedLayersToAnimateSimultaneously(true);

            // Fills the five slots allocated in InitializeSymbolList, one per reel.
            for (int i = 0; i < 5; i++)
            {
                sprite_GIGOutro[i] = new PhantomSprite();
                // Clone so each reel gets its own composition
                sprite_GIGOutro[i].CreateFromAnimatingAEComposition(aeComp_GIGOutro.Clone());
                // Each outro sprite starts at fade level 0 and is returned in that state until a
                // caller changes it.
                sprite_GIGOutro[i].SetFadeLevel(0);
            }
        }

        /// <summary>
        /// Loads three fonts from the same Fonts1 sheet, told apart only by the second name
        /// argument.
        /// </summary>
        private void InitFont()
        {
            pFont_Progressive       = GetPhantomFont("Fonts1", "JackpotMeters_Fonts_");
            pFont_FreeSpinRemaining = GetPhantomFont("Fonts1", "FS_Remaining_");
            pFont_MiniReelPay       = GetPhantomFont("Fonts1", "MiniReelPay_Fonts_");
        }

        /// <summary>
        /// Allocates the sample arrays, then loads each named sample. It sets looping on the
        /// free-game music and the GIG music, which GoldenPharaohCelebrations fades out and back in
        /// around bangups.
        /// </summary>
        private void InitSounds()
        {
            pSamples_Bangups              = new PhantomSample[18];
            pSamples_Free_Game            = new PhantomSample[3];
            pSamples_BonusTriggerdGIG     = new PhantomSample[5];

            pSample_GameIntro             = GetPhantomSample(SND_GP_INTRO);
            pSample_FGGameIntro           = GetPhantomSample(SND_GP_FG_MUSIC);
            pSample_FGGameIntro.SetLoops(true);
            pSample_GiGIntroMusic         = GetPhantomSample(SND_GP_BLAZING_SCARAB_MINI_REEL_MUSIC);
            pSample_GiGIntroMusic.SetLoops(true);
            pSample_ReelStop              = GetPhantomSample(SND_GP_REELSTOP);
            pSamples_FGTrigger            = GetPhantomSample(SND_GP_FG_FEATURE_TRIGGER);
            // GoldenPharaohCelebrations queues this coins loop for celebration levels above 0 and
            // stops it when the bangup ends.
            pSample_BigWin                = GetPhantomSample(SND_GP_LIQUID_BIGWINCOINSLOOP);
            pSamples_ScarabTrigger        = GetPhantomSample(SND_GP_SCARAB_FEATURE_TRIGGER);
            // Loads the same feature-trigger sample name as pSamples_FGTrigger above.
            pSample_JackpotSound          = GetPhantomSample(SND_GP_FG_FEATURE_TRIGGER);
            pSample_MatchCredit           = GetPhantomSample(SND_GP_MATCH_CREDIT);
            pSample_GiGMiniReelIntro      = GetPhantomSample(SND_GP_BLAZING_SCARAB_MINI_REEL_INTRO);
            pSample_GiGMiniReelOutro      = GetPhantomSample(SND_GP_BLAZING_SCARAB_MINI_REEL_OUTRO);
            pSample_GiGMiniReelOutro.SetLoops(false);
            pSample_GiGMiniPaychart       = GetPhantomSample(SND_GP_FX_PAYTABLE);
            pSample_GiGScrabOpen          = GetPhantomSample(SND_GP_SCARAB_OPEN);
            pSample_GiGFGSrollOpen        = GetPhantomSample(SND_GP_FG_SCROLL_OPEN);
            pSample_GiGTopBoxTrans        = GetPhantomSample(SND_GP_TOPBOX_TRANSITION);

            // The counts 18, 3 and 5 must equal the lengths of SND_GP_BANGUPS, SND_GP_FREE_GAME
            // and SND_GP_GOLD_SCATTER.
            for (int i = 0; i<18 ; i++)
            {
                pSamples_Bangups[i] = GetPhantomSample(SND_GP_BANGUPS[i]);
            }

            for (int i = 0; i < 3 ; i++)
            {
                pSamples_Free_Game[i] = GetPhantomSample(SND_GP_FREE_GAME[i]);
            }

            for (int i = 0; i < 5; i++)
            {
                pSamples_BonusTriggerdGIG[i] = GetPhantomSample(SND_GP_GOLD_SCATTER[i]);
            }
        }

        /// <summary>
        /// Hands out the next unused intro sprite for a GIG symbol id. For example, id 18 maps to
        /// pool 2: the first call returns texture_GIG_Symbols_Intro[2][0] and moves the counter to
        /// 1. A sixth call before ResetGIGIntroIndices logs an error naming symbol 18 and index 5,
        /// and returns a new empty sprite instead.
        /// </summary>
        public PhantomSprite GetGIGSymbolIntroTexture(int symbolIndex)
        {
            // Precondition: symbolIndex must be a GIG id from 16 to 28, so that it becomes a pool
            // index from 0 to 12.
            symbolIndex     -= 16;
            // This new empty sprite is what callers receive when the pool is exhausted.
            PhantomSprite texture = new PhantomSprite();
            if (GIG_SymbolsCounter_Intro[symbolIndex] < texture_GIG_Symbols_Intro[symbolIndex].Length)
            {
                texture     = texture_GIG_Symbols_Intro[symbolIndex][GIG_SymbolsCounter_Intro[symbolIndex]];
                GIG_SymbolsCounter_Intro[symbolIndex]++;

            }
            else
            {
                PhantomLog.Error("Array out of range for symbol: " + (int)(symbolIndex + 16) + " :: index = " +
                    GIG_SymbolsCounter_Intro[symbolIndex]);
            }
            return texture;
        }

        /// <summary>
        /// Rewinds every intro counter to 0 so the next intro can take sprites from the start of
        /// each pool again.
        /// </summary>
        public void ResetGIGIntroIndices()
        {
            for (int i = 0; i < GIG_SymbolsCounter_Intro.Length; i++)
            {
                GIG_SymbolsCounter_Intro[i]   = 0;
            }
        }

        /// <summary>
        /// Works like GetGIGSymbolIntroTexture, but uses the 25-sprite outro pools and their own
        /// counters; ResetGIGOutroIndices rewinds them.
        /// </summary>
        public PhantomSprite GetGIGSymbolOutroTexture(int symbolIndex)
        {
            symbolIndex     -= 16;
            PhantomSprite texture = new PhantomSprite();

            if (GIG_SymbolsCounter_Outro[symbolIndex] < texture_GIG_Symbols_Outro[symbolIndex].Length)
            {
                texture     = texture_GIG_Symbols_Outro[symbolIndex][GIG_SymbolsCounter_Outro[symbolIndex]];
                GIG_SymbolsCounter_Outro[symbolIndex]++;
            }
            else
            {
                PhantomLog.Error("Array out of range for symbol: " + (int)(symbolIndex + 16) + " :: index = " +
                    GIG_SymbolsCounter_Outro[symbolIndex]);
            }
            return texture;
        }

        public void ResetGIGOutroIndices()
        {
            for (int i = 0; i < GIG_SymbolsCounter_Outro.Length; i++)
            {
                GIG_SymbolsCounter_Outro[i] = 0;
            }
        }

        public PhantomSprite GetGIGIntroAnimation()
        {
            return sprite_GIGIntro;
        }
        /// <summary>
        /// iReelID must be 0 to 4, matching the five outro sprites built in InitVariables.
        /// </summary>
        public PhantomSprite GetGIGOutroAnimation(int iReelID)
        {
            return sprite_GIGOutro[iReelID];
        }
    }
}
