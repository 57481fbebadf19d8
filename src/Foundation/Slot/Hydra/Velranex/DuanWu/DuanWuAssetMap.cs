/*
 * Loads and holds every resource a slot game needs: coordinate, math and payline data, plus symbol
 * tile maps, After Effects compositions, particle systems, fonts, textures and sound samples. The
 * constructor only forwards to the base class. The InitializeAssets override then allocates the
 * arrays and runs the setup steps in a fixed order, ending with a step that puts particle and font
 * sprites into layers of the loaded compositions. The public helpers at the end build new sprites
 * on each call. They combine the compositions and particle systems stored in the fields with the
 * shared midpoint, so they can only be used after loading has finished.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DuanWu
{
    /// <summary>
    /// The AssetMap contains all resources (Textures, Animations, Sounds too) required by the game.
    /// </summary>
    public class DuanWuAssetMap : AssetMap
    {
        /// <summary>
        /// Filled in InitializeAssets, from the "DuanWu_Coords" coordinate data. This field and the
        /// two below stay null until that method has run.
        /// </summary>
        public CoordLoader coordLoader_DuanWu;
        public MathLoader mathLoader_DuanWu;
        public PaylineConfigData paylineConfig_DuanWu;

        /// <summary>
        /// Set to (.5, .5) in InitalizeAssetVariables. It is passed as the point argument to every
        /// factory-built sprite below that is not given default(PhantomPoint).
        /// </summary>
        PhantomPoint _pointMid;
        
        /// <summary>
        /// Backing field for slotGameInfo. None of the setup steps in this class assign it, so it
        /// holds only what callers store through the property.
        /// </summary>
        private SlotGameInfo _slotGameInfo;
        public SlotGameInfo slotGameInfo
        {
            get { return _slotGameInfo; }
            set { _slotGameInfo = value;}
        }

        /// Textures
        public AnimatingTileMap[] animTileMap_MainStaticSymbols;
        /// <summary>
        /// Holds only the first 14 entries of the main symbol order, so Sym_ScatterJadeCase (main
        /// index 14) has no free-game tile map and indexing 14 here throws.
        /// </summary>
        public AnimatingTileMap[] animTileMap_FreeStaticSymbols;
        /// <summary>
        /// Two rows of 15 compositions. The column is the symbol index used in SetupSymbols (0
        /// wild, 1 to 11 Sym_A to Sym_K, 12 QuickShot, 13 ScatterCoin, 14 JadeCase), and both rows
        /// are loaded from the same asset names.
        /// </summary>
        public AnimatingAEComposition[][] aeComps_Symbols;
        public AnimatingAEComposition aeComp_BGReelPlate; 
        public AnimatingAEComposition aeComp_BGReelFrame;
        public AnimatingAEComposition aeComp_FGReelPlate;
        public AnimatingAEComposition aeComp_FGReelFrame; 
        public AnimatingAEComposition aeComp_FSTranInIntro;
        public AnimatingAEComposition aeComp_FSTranInLoop;
        public AnimatingAEComposition aeComp_FSTranInOutro;
        public AnimatingAEComposition aeComp_FSTranInCelebrations;
        public AnimatingAEComposition aeComp_FSWildMultiplier;
        public AnimatingAEComposition aeComp_FSOutro;
        /// <summary>
        /// 2x2 layout: [0][0] Maxi, [0][1] Major, [1][0] Minor, [1][1] Mini jackpot meter.
        /// </summary>
        public AnimatingAEComposition[][] aeComps_Progressive_ProgQH59;
        public AnimatingAEComposition aeComp_ProgMeter_WinnerAnim;    
        /// <summary>
        /// Same 2x2 layout as the meters. GetJackpotWinnerAnimation maps a flat index 0 to 3 onto
        /// it, row first.
        /// </summary>
        public AnimatingAEComposition[][] aeComps_JackpotWinning;
        public AnimatingAEComposition aeComp_ScatterCoinLanding;
        public AnimatingAEComposition aeComp_ScatterCoinFsTriggring;
        public AnimatingAEComposition aeComp_JadeCaseLanding;
        public AnimatingAEComposition aeComp_JadeCaseThreeMatch;
        public AnimatingAEComposition aeComp_JadeCaseThreeMathcLoop;
        public AnimatingAEComposition aeComp_JadeCaseBoxReveal;
        public AnimatingAEComposition aeComp_JadeCaseBoxRevealIntro;
        public AnimatingAEComposition aeComp_JadeCaseBoxClose;
        public AnimatingAEComposition aeComp_JadeCaseOutro;   
        public AnimatingAEComposition aeComp_RocketCelebrations;
        public AnimatingAEComposition aeComp_BabyPreCog;


        /// <summary>
        /// Starts as an empty sprite and is replaced in SetUpAttachLayers by a font sprite with
        /// empty text. GetFreeSpinOutro places this same field, not a clone, into its layer 21.
        /// </summary>
        public PhantomSprite sprite_CreditsFont;
        public PhantomSprite sprite_FSParticleFireWork;
        public PhantomTexture texture_JadeCaseTitle;
        public PhantomTexture texture_JadeCaseBox;
        public PhantomTexture texture_BonusReelInPlay;
        public PhantomTexture texture_FSRemaining;
        public PhantomTexture texture_LastFS;
        /// <summary>
        /// Four base-game info texts, A to D, in index order. The size is set in
        /// InitalizeAssetVariables.
        /// </summary>
        public PhantomTexture[] textures_Infotexts;
        /// <summary>
        /// Three award textures in index order: N10, N15, N20.
        /// </summary>
        public PhantomTexture[] textures_FSWinText;


        /// Paraticle
        public PhantomParticleSystem particle_SymbolA;
        /// <summary>
        /// The per-symbol particle systems are loaded in SetupParticles and attached to symbol
        /// compositions in SetUpAttachLayers.
        /// </summary>
        public PhantomParticleSystem particle_SymbolB;
        public PhantomParticleSystem particle_SymbolC;
        public PhantomParticleSystem particle_SymbolD;
        public PhantomParticleSystem particle_SymbolE;
        public PhantomParticleSystem particle_SymbolWild;
        public PhantomParticleSystem particle_SymbolScatterCoin;
        /// <summary>
        /// Coin spray, fireworks and ruby spray have looping switched on at load, so every sprite
        /// later built from them uses a looping system.
        /// </summary>
        public PhantomParticleSystem particle_CoinSpray;
        public PhantomParticleSystem particle_RubySpray;
        public PhantomParticleSystem particle_FireWorks;
        public PhantomParticleSystem particle_JackpotMeter_FireWorks;
        public PhantomParticleSystem particle_JackpotMeter_Spark;
        public PhantomParticleSystem particle_Rockets;
        public PhantomParticleSystem particle_Baby;
        public PhantomParticleSystem particle_FSIntroFireWorks;
        public PhantomParticleSystem particle_FSIntroCelebrations1;
        public PhantomParticleSystem particle_FSIntroCelebrations3;
        public PhantomParticleSystem particle_WildReel_TextParticles;
        public PhantomParticleSystem particle_WildReel_FrameParticles;
        public PhantomParticleSystem particle_WildReel_FadeParticles;


        /// Fonts
        public PhantomFont font_JackpotFont;
        public PhantomFont font_Pickem;
        public PhantomFont font_FreeSpin;
        public PhantomFont font_FSCredits;


        /// Samples
        public PhantomSample[] samples_CreditRack;
        /// <summary>
        /// Filled index for index from STR_DUANWU_STINGERS, in the same loop as samples_CreditRack.
        /// </summary>
        public PhantomSample[] samples_Stingers;
        public PhantomSample[] samples_CoinBonusTriggred;
        public PhantomSample[] samples_JadeCaseBonusTriggred;
        /// <summary>
        /// Order is Maxi, Major, Minor, Mini, which is the same index order that
        /// GetJackpotWinnerAnimation uses for its animations.
        /// </summary>
        public PhantomSample[] samples_JackpotWinner;
        public PhantomSample[] samples_JackpotWinnerFreeSpin;
        public PhantomSample sample_GameIntro;
        public PhantomSample sample_ReelStop;
        public PhantomSample sample_QSDW_QuickShot_MiniMinor_OutWoosh;
        public PhantomSample sample_Set3_AlarmBell;
        public PhantomSample sample_QSDW_BG_Precog;
        public PhantomSample sample_QSDW_BG_FGAnt_Spinup;
        public PhantomSample sample_QSDW_FG_TransIn;
        public PhantomSample sample_QSDW_FG_WaitLoop;
        public PhantomSample sample_QSDW_FG_Touch;
        public PhantomSample sample_QSDW_FG_Loop;
        public PhantomSample sample_QSDW_FG_CR_Sync;
        public PhantomSample sample_QSDW_FG_CR_Stop;
        public PhantomSample sample_QSDW_FG_WildReel_NoStop;
        public PhantomSample sample_QSDW_FG_WildReel_Stop;
        public PhantomSample sample_QSDW_FG_QuickShot_Grand;
        public PhantomSample sample_QSDW_FG_QuickShot_Major;
        public PhantomSample sample_QSDW_FG_QuickShot_Minor;
        public PhantomSample sample_QSDW_FG_QuickShot_Mini;
        public PhantomSample sample_QSDW_FG_TransOut;
        public PhantomSample sample_QSDW_BG_PFAnt_Spinup;
        public PhantomSample sample_QSDW_PF_TransIn;
        public PhantomSample sample_QSDW_PF_Loop;
        public PhantomSample sample_QSDW_PF_Pick;
        public PhantomSample sample_QSDW_PF_Reveal;
       
        /// <summary>
        /// Loaded in order into samples_CreditRack. This table's length, the array size in
        /// InitalizeAssetVariables and the loop bound in SetupSounds must all stay 12. A shorter
        /// table makes the loop throw, and a smaller bound leaves null slots.
        /// </summary>
        string[] STR_DUANWU_BANGUPS = {
                "ArgOS_LowDenom_CR_01",
                "ArgOS_LowDenom_CR_02",
                "ArgOS_LowDenom_CR_03",
                "ArgOS_LowDenom_CR_04",
                "ArgOS_LowDenom_CR_05",
                "ArgOS_LowDenom_CR_06",
                "ArgOS_LowDenom_CR_07",
                "ArgOS_LowDenom_CR_08",
                "ArgOS_LowDenom_CR_09",
                "ArgOS_LowDenom_CR_10",
                "ArgOS_LowDenom_CR_11",
                "ArgOS_LowDenom_CR_12"
            };

        /// <summary>
        /// Parallel to samples_Stingers by index, and bound by the same 12-count rule as the table
        /// above.
        /// </summary>
        string[] STR_DUANWU_STINGERS = {
                "ArgOS_LowDenom_CR_Ending_01",
                "ArgOS_LowDenom_CR_Ending_02",
                "ArgOS_LowDenom_CR_Ending_03",
                "ArgOS_LowDenom_CR_Ending_04",
                "ArgOS_LowDenom_CR_Ending_05",
                "ArgOS_LowDenom_CR_Ending_06",
                "ArgOS_LowDenom_CR_Ending_07",
                "ArgOS_LowDenom_CR_Ending_08",
                "ArgOS_LowDenom_CR_Ending_09",
                "ArgOS_LowDenom_CR_Ending_10",
                "ArgOS_LowDenom_CR_Ending_11",
                "ArgOS_LowDenom_CR_Ending_12"
            };

        /// <summary>
        /// Five names for samples_CoinBonusTriggred. The array size and the loop bound in
        /// SetupSounds must both stay 5.
        /// </summary>
        string[] STR_COIN_BONUS_TRIGGRED = {
                "QSDW_BG_FGAnt1",
                "QSDW_BG_FGAnt2",
                "QSDW_BG_FGAnt3",
                "QSDW_BG_FGAnt4",
                "QSDW_BG_FGAnt5"
            };
        
        /// <summary>
        /// Three names for samples_JadeCaseBonusTriggred. The array size and the loop bound must
        /// both stay 3.
        /// </summary>
        string[] STR_JADECASE_BONUS_TRIGGRED = {
                "QSDW_BG_PFAnt1",
                "QSDW_BG_PFAnt2",
                "QSDW_BG_PFAnt3"
            };

        /// <summary>
        /// Index order Maxi, Major, Minor, Mini. This fixes which sample samples_JackpotWinner[i]
        /// holds.
        /// </summary>
        string[] STR_JACKPOT_WINNERS = {
                "QSDW_BG_QuickShot_Maxi",
                "QSDW_BG_QuickShot_Major",
                "QSDW_BG_QuickShot_Minor",
                "QSDW_BG_QuickShot_Mini"
            };

        /// <summary>
        /// Free-game counterpart of the table above, loaded in the same loop, so both tables need
        /// exactly 4 entries.
        /// </summary>
        string[] STR_FS_JACKPOT_WINNERS = {
                "QSDW_FG_QuickShot_Maxi",
                "QSDW_FG_QuickShot_Major",
                "QSDW_FG_QuickShot_Minor",
                "QSDW_FG_QuickShot_Mini"
            };

        #region Initialization

        /// <summary>
        /// Only forwards the bundle and stage size to the base class. All loading here happens in
        /// the InitializeAssets override.
        /// </summary>
        public DuanWuAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {

        }
        
        /// <summary>
        /// Must run before any Setup method, because those methods write into these arrays by index
        /// and would throw NullReferenceException on unallocated fields. Each size here must match
        /// its name table and its loop bound.
        /// </summary>
        private void InitalizeAssetVariables()
        {
            _pointMid = new PhantomPoint(.5f, .5f);
            // Only the outer dimension is created here; SetupAEComps creates the rows. Likewise,
            // the two jackpot arrays below get their rows there.
            aeComps_Symbols = new AnimatingAEComposition[2][];
            aeComps_Progressive_ProgQH59 = new AnimatingAEComposition[2][];
            aeComps_JackpotWinning = new AnimatingAEComposition[2][];
            samples_CreditRack = new PhantomSample[12];
            samples_Stingers = new PhantomSample[12];
            samples_CoinBonusTriggred = new PhantomSample[5];
            samples_JadeCaseBonusTriggred = new PhantomSample[3];
            samples_JackpotWinner = new PhantomSample[4];
            samples_JackpotWinnerFreeSpin = new PhantomSample[4];
            sprite_CreditsFont = new PhantomSprite();
            textures_Infotexts = new PhantomTexture[4];
            textures_FSWinText = new PhantomTexture[3];

        }

        /// <summary>
        /// Called when the AssetMap gets created.
        /// </summary>
        protected override void InitializeAssets()
        {
            // Order matters. The arrays are allocated before the Setup steps fill them, and fonts,
            // compositions and particles are all loaded before SetUpAttachLayers, which reads
            // aeComps_Symbols, the symbol particles and font_FSCredits.
            base.InitializeAssets();
            InitalizeAssetVariables();

            coordLoader_DuanWu = this.GetCoordLoader("DuanWu_Coords");
            mathLoader_DuanWu = this.GetMathLoader();
            // The payline configuration is parsed from a text asset, not from the coordinate or
            // math loaders.
            paylineConfig_DuanWu = new PaylineConfigData(GetTextAssetData("DuanWuPaylineConfiguration_50_Lines_5x4"));
        
            SetupTextures();
            SetupSymbols();
            SetupAEComps();
            SetupParticles();
            SetupFonts();
            SetupSounds();
            SetUpAttachLayers();
        }

        /// <summary>
        /// Loads the four fonts from the "Fonts1" source by name prefix. font_FSCredits must exist
        /// before SetUpAttachLayers builds sprite_CreditsFont from it.
        /// </summary>
        void SetupFonts()
        {
            font_JackpotFont = GetPhantomFont("Fonts1", "JMeterFont_");
            font_Pickem = GetPhantomFont("Fonts1", "JadeCase_MultiplierFont_");
            font_FreeSpin = GetPhantomFont("Fonts1", "FG_InfoFont_");
            font_FSCredits = GetPhantomFont("Fonts1", "CreditNumbFont_");
        }

        /// <summary>
        /// Fills textures_Infotexts and textures_FSWinText by fixed index, so it depends on
        /// InitalizeAssetVariables having sized them to 4 and 3.
        /// </summary>
        void SetupTextures()
        {
            texture_JadeCaseTitle = GetPhantomTextureFromJSON("JadeCase_Infotext");
            texture_JadeCaseBox = GetPhantomTextureFromJSON("Sym_JadeBox_A");
            texture_BonusReelInPlay = GetPhantomTextureFromJSON("FG_InfoBRIP");
            texture_LastFS = GetPhantomTextureFromJSON("FG_InfoLFGR");
            texture_FSRemaining = GetPhantomTextureFromJSON("FG_InfoFGR");

            textures_Infotexts[0] = GetPhantomTextureFromJSON("BG_Infotext_A");
            textures_Infotexts[1] = GetPhantomTextureFromJSON("BG_Infotext_B");
            textures_Infotexts[2] = GetPhantomTextureFromJSON("BG_Infotext_C");
            textures_Infotexts[3] = GetPhantomTextureFromJSON("BG_Infotext_D");

            textures_FSWinText[0] = GetPhantomTextureFromJSON("FG_Award_N10");
            textures_FSWinText[1] = GetPhantomTextureFromJSON("FG_Award_N15");
            textures_FSWinText[2] = GetPhantomTextureFromJSON("FG_Award_N20");
        }

        void SetupSymbols()
        {
            // The position in this table is the symbol index used across the symbol arrays. For
            // example, index 1 is "Sym_A" and index 14 is "Sym_ScatterJadeCase".
            string[] mainSymbols = new string[15] { "Sym_WildLantern", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G",
                                            "Sym_H", "Sym_I", "Sym_J", "Sym_K", "Sym_QuickShot", "Sym_ScatterCoin", "Sym_ScatterJadeCase" };

             animTileMap_MainStaticSymbols = new AnimatingTileMap[15];
             animTileMap_FreeStaticSymbols = new AnimatingTileMap[14];
             for (int i = 0; i < 15; i++)
             {
                 animTileMap_MainStaticSymbols[i] = (GetSymbolAnimTileMapFromString(mainSymbols[i]));
             }
             // Bound 14 copies indices 0 to 13 from the same table, so the free-game tile maps
             // stop at Sym_ScatterCoin.
             for (int i = 0; i < 14; i++)
             {
                 animTileMap_FreeStaticSymbols[i] = (GetSymbolAnimTileMapFromString(mainSymbols[i]));
             }

        }

        void SetupAEComps()
        {
            aeComp_BGReelPlate = GetAeComposition("BaseGame_Background_AECompData");
            aeComp_BGReelFrame = GetAeComposition("BaseGame_ReelFrame_AECompData");
            aeComp_FGReelPlate = GetAeComposition("FreeGame_Background_AECompData");
            aeComp_FGReelFrame = GetAeComposition("FreeGame_ReelFrame_AECompData");
            aeComp_FSTranInIntro = GetAeComposition("FreeGame_PressToStart_Intro_Anim_AECompData");
            aeComp_FSTranInLoop = GetAeComposition("FreeGame_PressToStart_Loop_Anim_AECompData");
            // Looping is set on the stored composition here, at load time, rather than in any
            // getter.
            aeComp_FSTranInLoop.SetLoopFlag(true, -1);
            aeComp_FSTranInOutro = GetAeComposition("FreeGame_PressToStart_Outro_Anim_AECompData");
            aeComp_FSTranInCelebrations = GetAeComposition("FreeGame_PressToStart_Celebration_Anim_AECompData");
            // The attached-layers flag for the celebration composition is set here at load.
            // GetFSTransInCelebrationAnimation does not set it again on the sprite it builds.
            aeComp_FSTranInCelebrations.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_FSWildMultiplier = GetAeComposition("FreeGame_WildReel_Anim_AECompData");
            aeComp_FSOutro = GetAeComposition("FreeGame_CreditsWon_Anim_AECompData");

            // Creates the 2x2 rows that InitalizeAssetVariables left unallocated; indexing [i][j]
            // below needs them first.
            for (int i = 0; i < 2; i++)
            {
                aeComps_Progressive_ProgQH59[i] = new AnimatingAEComposition[2];
                aeComps_JackpotWinning[i] = new AnimatingAEComposition[2];          
            }

            aeComps_Progressive_ProgQH59[0][0] = GetAeComposition("BaseGame_Maxi_JackpotMeter_AECompData");
            aeComps_Progressive_ProgQH59[0][1] = GetAeComposition("BaseGame_Major_JackpotMeter_AECompData");
            aeComps_Progressive_ProgQH59[1][0] = GetAeComposition("BaseGame_Minor_JackpotMeter_AECompData");
            aeComps_Progressive_ProgQH59[1][1] = GetAeComposition("BaseGame_Mini_JackpotMeter_AECompData");

            aeComps_JackpotWinning[0][0] = GetAeComposition("BaseGame_Winner_MaxiJackpot_Anim_AECompData");
            aeComps_JackpotWinning[0][1] = GetAeComposition("BaseGame_Winner_MajorJackpot_Anim_AECompData");
            aeComps_JackpotWinning[1][0] = GetAeComposition("BaseGame_Winner_MinorJackpot_Anim_AECompData");
            aeComps_JackpotWinning[1][1] = GetAeComposition("BaseGame_Winner_MiniJackpot_Anim_AECompData");

            
            
            aeComp_ScatterCoinLanding = GetAeComposition("Symbol_ScattreCoin_Landing_Anim_AECompData");
            aeComp_ScatterCoinFsTriggring = GetAeComposition("Symbol_ScattreCoin_FSTrigger_Anim_AECompData");
            aeComp_JadeCaseLanding = GetAeComposition("Symbol_JadeCase_Landing_Anim_AECompData");
            aeComp_JadeCaseThreeMatch = GetAeComposition("Symbol_JadeCase_3Match_Anim_AECompData");
            aeComp_JadeCaseThreeMathcLoop = GetAeComposition("Symbol_JadeCase_3MatchLooping_Anim_AECompData");
            aeComp_JadeCaseThreeMathcLoop.SetLoopFlag(true, -1);
            aeComp_JadeCaseBoxReveal = GetAeComposition("Symbol_JadeCase_BoxReveal_B_Anim_AECompData");
            aeComp_JadeCaseBoxRevealIntro = GetAeComposition("Symbol_JadeCase_BoxReveal_A_Anim_AECompData");
            aeComp_JadeCaseBoxClose = GetAeComposition("Symbol_JadeCase_BoxClose_Anim_AECompData");
            aeComp_JadeCaseOutro = GetAeComposition("Symbol_JadeCase_Outro_Anim_AECompData");
            aeComp_RocketCelebrations = GetAeComposition("BaseGame_RocketCelebration_Anim_AECompData");
            aeComp_BabyPreCog = GetAeComposition("FreeGame_PreCog_Anim_AECompData");

            // A temporary name table with the same shape as aeComps_Symbols. Both rows receive
            // identical names.
            string[][] SymbolsAeCompsString = new string[2][];
            
            for (int i = 0; i < 2; i++)
            {
                aeComps_Symbols[i] = new AnimatingAEComposition[15];
                SymbolsAeCompsString[i] = new string[15];
                SymbolsAeCompsString[i][0] = "Symbol_WildLantern_Anim_AECompData";
                SymbolsAeCompsString[i][1] = "Symbol_SymA_Anim_AECompData";            
                SymbolsAeCompsString[i][2] = "Symbol_SymB_Anim_AECompData";
                SymbolsAeCompsString[i][3] = "Symbol_SymC_Anim_AECompData";
                SymbolsAeCompsString[i][4] = "Symbol_SymD_Anim_AECompData";
                SymbolsAeCompsString[i][5] = "Symbol_SymE_Anim_AECompData";
                SymbolsAeCompsString[i][6] = "Symbol_F_RoyalA_Anim_AECompData";
                SymbolsAeCompsString[i][7] = "Symbol_G_RoyalK_Anim_AECompData";
                SymbolsAeCompsString[i][8] = "Symbol_H_RoyalQ_Anim_AECompData";
                SymbolsAeCompsString[i][9] = "Symbol_I_RoyalJ_Anim_AECompData";
                SymbolsAeCompsString[i][10] = "Symbol_J_Royal10_Anim_AECompData";
                SymbolsAeCompsString[i][11] = "Symbol_K_Royal9_Anim_AECompData";
                SymbolsAeCompsString[i][12] = "Symbol_QuickShot_Anim_AECompData";
                SymbolsAeCompsString[i][13] = "Symbol_ScattreCoin_Payline_Anim_AECompData";          
                SymbolsAeCompsString[i][14] = "Symbol_JadeCase_Payline_Anim_AECompData";
            }
          

            // Walks column by column over both rows. Every entry is filled in the table above, so
            // each slot gets a composition; the null branch applies only to an entry left unset.
            for (int i = 0; i < 15; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    if (SymbolsAeCompsString[j][i] != null)
                    { aeComps_Symbols[j][i] = GetAeComposition(SymbolsAeCompsString[j][i]); }
                    else
                    { aeComps_Symbols[j][i] = null; }
                }
            }
            
        }

        /// <summary>
        /// Loads every particle system by name. The symbol and celebration systems are later
        /// wrapped into sprites by SetUpAttachLayers and the getters.
        /// </summary>
        void SetupParticles()
        {
            particle_CoinSpray = GetParticleSystem("QuickHit_Celebration_CoinSpray");
            particle_FireWorks = GetParticleSystem("QuickHit_Celebration_Fireworks");
            particle_RubySpray = GetParticleSystem("QuickHit_Celebration_GemSpray");
            particle_CoinSpray.SetLoopFlag(true);
            particle_FireWorks.SetLoopFlag(true);
            particle_RubySpray.SetLoopFlag(true);

            particle_JackpotMeter_FireWorks = GetParticleSystem("JMeter_WinnerParticles_A");
            particle_JackpotMeter_Spark = GetParticleSystem("JMeter_WinnerParticles_B");
            particle_Rockets = GetParticleSystem("RocketCelebration");
            particle_Baby = GetParticleSystem("PreCog_LotusParticles");
            particle_FSIntroFireWorks = GetParticleSystem("FGPTS_Celebration2");
            particle_FSIntroCelebrations1 = GetParticleSystem("FGPTS_Celebration1");
            particle_FSIntroCelebrations3 = GetParticleSystem("FGPTS_Celebration3");
            particle_WildReel_TextParticles = GetParticleSystem("WildReel_TextParticles");
            particle_WildReel_FrameParticles = GetParticleSystem("WildReel_FrameParticles");
            particle_WildReel_FadeParticles = GetParticleSystem("WildReel_FadeParticles");

            particle_SymbolA = GetParticleSystem("SymA_CoinParticles");
            particle_SymbolB = GetParticleSystem("SymB_Boatparticles");
            particle_SymbolC = GetParticleSystem("SymC_Drumfire");
            particle_SymbolD = GetParticleSystem("SymD_Particles");
            particle_SymbolE = GetParticleSystem("SymE_Particles");
            particle_SymbolWild = GetParticleSystem("Sym_WildTextParticles");
            particle_SymbolScatterCoin = GetParticleSystem("SymScatterCoin_FSTrigger");
        }

      

        /// <summary>
        /// Each loop bound equals the length of its name table and the size of its target array
        /// from InitalizeAssetVariables.
        /// </summary>
        void SetupSounds()
        {

            for (int i = 0; i < 12; i++)
            {     
                samples_CreditRack[i] = GetPhantomSample(STR_DUANWU_BANGUPS[i], true);
                samples_Stingers[i] = GetPhantomSample(STR_DUANWU_STINGERS[i], true);
            }
            for (int i = 0; i < 5; i++)
            {
                samples_CoinBonusTriggred[i] = GetPhantomSample(STR_COIN_BONUS_TRIGGRED[i], true);
            }
            for (int i = 0; i < 4; i++)
            {
                samples_JackpotWinner[i] = GetPhantomSample(STR_JACKPOT_WINNERS[i], true);
                samples_JackpotWinnerFreeSpin[i] = GetPhantomSample(STR_FS_JACKPOT_WINNERS[i], true);
            }
            for (int i = 0; i < 3; i++)
            {
                samples_JadeCaseBonusTriggred[i] = GetPhantomSample(STR_JADECASE_BONUS_TRIGGRED[i], true);
            }


            // Single samples are loaded by name with the same second argument as the arrays above.
            sample_GameIntro = GetPhantomSample("QSDW_Intro", true);
            sample_ReelStop = GetPhantomSample("ArgOS_ReelStop_03", true);
            sample_QSDW_BG_Precog = GetPhantomSample("QSDW_BG_Precog", true);
            sample_Set3_AlarmBell = GetPhantomSample("Set3_AlarmBell", true);
            sample_QSDW_QuickShot_MiniMinor_OutWoosh = GetPhantomSample("QSDW_QuickShot_MiniMinor_OutWoosh", true);
            sample_QSDW_BG_PFAnt_Spinup = GetPhantomSample("QSDW_BG_PFAnt_Spinup", true);
            sample_QSDW_BG_FGAnt_Spinup = GetPhantomSample("QSDW_BG_FGAnt_Spinup", true);
            sample_QSDW_FG_CR_Sync = GetPhantomSample("QSDW_FG_CR_Sync", true);
            sample_QSDW_FG_CR_Stop = GetPhantomSample("QSDW_FG_CR_Stop", true);
            sample_QSDW_FG_Loop = GetPhantomSample("QSDW_FG_Loop", true);
            sample_QSDW_FG_Touch = GetPhantomSample("QSDW_FG_Touch", true);
            sample_QSDW_FG_TransIn = GetPhantomSample("QSDW_FG_TransIn", true);
            sample_QSDW_FG_TransOut = GetPhantomSample("QSDW_FG_TransOut", true);
            sample_QSDW_FG_WaitLoop = GetPhantomSample("QSDW_FG_WaitLoop", true);
            sample_QSDW_FG_WildReel_NoStop = GetPhantomSample("QSDW_FG_WildReel_NoStop", true);
            sample_QSDW_FG_WildReel_Stop = GetPhantomSample("QSDW_FG_WildReel_Stop", true);
            sample_QSDW_PF_Loop = GetPhantomSample("QSDW_PF_Loop", true);
            sample_QSDW_PF_Pick = GetPhantomSample("QSDW_PF_Pick", true);
            sample_QSDW_PF_TransIn = GetPhantomSample("QSDW_PF_TransIn", true);
            sample_QSDW_PF_Reveal = GetPhantomSample("QSDW_PF_Reveal", true);

        }

        /// <summary>
        /// Puts particle sprites into fixed layer numbers of the loaded compositions. It runs last
        /// because it needs the compositions, particles and fonts that the earlier steps load.
        /// </summary>
        void SetUpAttachLayers()
        {
            // One sprite object is created once and rebuilt from particle_SymbolA on each pass.
            // That same instance goes into layers 3 and 4 of Sym_A's composition (column 1) in
            // both rows.
            PhantomSprite sprite_FGFX = new PhantomSprite();
            for (int i = 0; i < 2; i++)
            {
                sprite_FGFX.CreateFromParticleSystem(particle_SymbolA);
                aeComps_Symbols[i][1].ReplaceLayerWithPhantomSprite(3, sprite_FGFX, true);
                aeComps_Symbols[i][1].ReplaceLayerWithPhantomSprite(4, sprite_FGFX, true);
                aeComps_Symbols[i][1].SetAttachedLayersToAnimateSimultaneously(true);

                // The factory builds a new sprite on each pass, but both rows wrap the same
                // particle system field, which is not cloned.
                PhantomSprite sprite_FGFX2 = PhantomSpriteFactory.CreateParticleSprite(particle_SymbolB, default(PhantomPoint), 1f, true, true);
                aeComps_Symbols[i][2].ReplaceLayerWithPhantomSprite(4, sprite_FGFX2, true);
                aeComps_Symbols[i][2].SetAttachedLayersToAnimateSimultaneously(true);

                PhantomSprite sprite_FGFX3 = PhantomSpriteFactory.CreateParticleSprite(particle_SymbolC, default(PhantomPoint), 1f, true, true);
                aeComps_Symbols[i][3].ReplaceLayerWithPhantomSprite(4, sprite_FGFX3, true);
                aeComps_Symbols[i][3].SetAttachedLayersToAnimateSimultaneously(true);
                
                PhantomSprite sprite_FGFX4 = PhantomSpriteFactory.CreateParticleSprite(particle_SymbolD, default(PhantomPoint), 1f, true, true);
                // Layer numbers differ by symbol: B and C use 4, D and the wild use 5, E uses 2.
                // Each number has to match the layer order in that composition's data.
                aeComps_Symbols[i][4].ReplaceLayerWithPhantomSprite(5, sprite_FGFX4, true);
                aeComps_Symbols[i][4].SetAttachedLayersToAnimateSimultaneously(true);

                PhantomSprite sprite_FGFX5 = PhantomSpriteFactory.CreateParticleSprite(particle_SymbolE, default(PhantomPoint), 1f, true, true);
                aeComps_Symbols[i][5].ReplaceLayerWithPhantomSprite(2, sprite_FGFX5, true);
                aeComps_Symbols[i][5].SetAttachedLayersToAnimateSimultaneously(true);

                PhantomSprite sprite_FGFX6 = PhantomSpriteFactory.CreateParticleSprite(particle_SymbolWild, default(PhantomPoint), 1f, true, true);
                aeComps_Symbols[i][0].ReplaceLayerWithPhantomSprite(5, sprite_FGFX6, true);
                aeComps_Symbols[i][0].SetAttachedLayersToAnimateSimultaneously(true);
            }

            // The scatter-coin trigger particles go into layer 0 of the FS-trigger composition,
            // once, outside the symbol loop.
            PhantomSprite bb = PhantomSpriteFactory.CreateParticleSprite(particle_SymbolScatterCoin, default(PhantomPoint), 1f, true, true);
            aeComp_ScatterCoinFsTriggring.ReplaceLayerWithPhantomSprite(0, bb, true);
            aeComp_ScatterCoinFsTriggring.SetAttachedLayersToAnimateSimultaneously(true);

            aeComp_FSTranInLoop.SetAttachedLayersToAnimateSimultaneously(true);

            // A credits font sprite with empty text at the midpoint; GetFreeSpinOutro embeds this
            // field.
            sprite_CreditsFont = PhantomSpriteFactory.CreateFontSprite(font_FSCredits, _pointMid, 1f, string.Empty, 1f);
        }

       

        #endregion
        #region easyAccessMethods

        /// <summary>
        /// Draws in index order. A null array or a null element throws NullReferenceException.
        /// </summary>
        public void DrawArraysOfSprites(PhantomSprite[] sprites)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].Draw();
            }
        }

        /// <summary>
        /// Updates in index order, with the same null rule as DrawArraysOfSprites.
        /// </summary>
        public void UpdatesArrayOfSprites(PhantomSprite[] sprites)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].Update();
            }
        }

        /// <summary>
        /// Builds a new sprite on each call around the shared fireworks system, which was set to
        /// loop at load; the system itself is not cloned.
        /// </summary>
        public PhantomSprite GetFireWorksParticle()
        {
            PhantomSprite temp = new PhantomSprite();
            temp = PhantomSpriteFactory.CreateParticleSprite(particle_FireWorks, _pointMid, 1f, true, true);
            return temp;
        }

        /// <summary>
        /// Same pattern as GetFireWorksParticle, using the looping ruby spray system.
        /// </summary>
        public PhantomSprite GetRubyParticle()
        {
            PhantomSprite temp = new PhantomSprite();
            temp = PhantomSpriteFactory.CreateParticleSprite(particle_RubySpray, _pointMid, 1f, true, true);
            return temp;
        }

        /// <summary>
        /// Maps 0 to 3 onto the 2x2 winner array. For example, 2 selects
        /// aeComps_JackpotWinning[1][0] (Minor), matching samples_JackpotWinner[2]. Any other value
        /// runs no case, so temp keeps the plain sprite made below when GetAEComp is called on it.
        /// </summary>
        public PhantomSprite GetJackpotWinnerAnimation(int iJackpotWinner)
        {
            PhantomSprite temp = new PhantomSprite();
            PhantomSprite tempParticle = new PhantomSprite();
            // Passes a Clone() of the stored meter fireworks system, not the field itself. That
            // clone is then placed into layer 14 of whichever composition is chosen.
            tempParticle = PhantomSpriteFactory.CreateParticleSprite(particle_JackpotMeter_FireWorks.Clone(), default(PhantomPoint), 1f, true, true);
            switch(iJackpotWinner)
            {
                case 0:
                    temp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComps_JackpotWinning[0][0], _pointMid, 0f);
                    temp.GetAEComp().ReplaceLayerWithPhantomSprite(14, tempParticle, false);
                    break;
                case 1:
                    temp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComps_JackpotWinning[0][1], _pointMid, 0f);
                    temp.GetAEComp().ReplaceLayerWithPhantomSprite(14, tempParticle, false);
                    break;
                case 2:
                    temp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComps_JackpotWinning[1][0], _pointMid, 0f);
                    temp.GetAEComp().ReplaceLayerWithPhantomSprite(14, tempParticle, false);
                    break;
                case 3:
                    temp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComps_JackpotWinning[1][1], _pointMid, 0f);
                    temp.GetAEComp().ReplaceLayerWithPhantomSprite(14, tempParticle, false);
                    break;
            }

            // Applied to the built sprite's composition after the layer 14 replacement.
            temp.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            return temp;
        }

        /// <summary>
        /// Builds one rocket particle sprite, then places a separate Clone() of it into each of the
        /// six odd layers, 1 through 11.
        /// </summary>
        public PhantomSprite GetRocketCelebrations()
        {
            PhantomSprite temp;
            PhantomSprite tempParticle = new PhantomSprite();
            tempParticle.CreateFromParticleSystem(particle_Rockets);
            temp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_RocketCelebrations, _pointMid, 0f);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(1, tempParticle.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(3, tempParticle.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(5, tempParticle.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(7, tempParticle.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(9, tempParticle.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(11, tempParticle.Clone(), false);
            temp.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            return temp;          
        }

        /// <summary>
        /// The lotus particle sprite fills layer 20 of the pre-cog composition. Both sprites are
        /// placed at the midpoint.
        /// </summary>
        public PhantomSprite GetBabyPreCogAnimation()
        {
            PhantomSprite particle = PhantomSpriteFactory.CreateParticleSprite(particle_Baby, _pointMid, 1f, true, true);
            PhantomSprite temp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_BabyPreCog, _pointMid, 0f);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(20, particle, true);
            temp.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            return temp;
        }

        /// <summary>
        /// Layers 0 and 1 get clones of the first celebration system, and layers 2 to 11 (ten
        /// layers) get clones of the third.
        /// </summary>
        public PhantomSprite GetFSTransInCelebrationAnimation()
        {
            PhantomSprite particle = new PhantomSprite();
            PhantomSprite particle1 = new PhantomSprite();

            PhantomSprite temp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FSTranInCelebrations, _pointMid, 0f);
           

            particle.CreateFromParticleSystem(particle_FSIntroCelebrations1);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(0, particle.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(1, particle.Clone(), false);

            particle1.CreateFromParticleSystem(particle_FSIntroCelebrations3);

            temp.GetAEComp().ReplaceLayerWithPhantomSprite(2, particle1.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(3, particle1.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(4, particle1.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(5, particle1.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(6, particle1.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(7, particle1.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(8, particle1.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(9, particle1.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(10, particle1.Clone(), false);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(11, particle1.Clone(), false);

            return temp;
            
        }

        /// <summary>
        /// Unlike the other getters, this one clones the composition itself as well as the frame
        /// particle system used for layer 7.
        /// </summary>
        public PhantomSprite GetWildReelMultiperAnticipation()
        {
            PhantomSprite sprite = new PhantomSprite();
            sprite.CreateFromParticleSystem(particle_WildReel_FrameParticles.Clone());
            PhantomSprite particle_TextFX = PhantomSpriteFactory.CreateParticleSprite(particle_WildReel_TextParticles, default(PhantomPoint), 1f, true, true);
            PhantomSprite particle_FadeFX = PhantomSpriteFactory.CreateParticleSprite(particle_WildReel_FadeParticles, default(PhantomPoint), 1f, true, true);
            PhantomSprite temp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FSWildMultiplier.Clone(), _pointMid, 0f);

            temp.GetAEComp().ReplaceLayerWithPhantomSprite(1, particle_TextFX, true);            
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(8, particle_FadeFX, true);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(7, sprite, true);
            // The same sprite object is rebuilt from the uncloned frame system after being placed
            // in layer 7. A Clone() of the rebuilt sprite then goes into layer 6.
            sprite.CreateFromParticleSystem(particle_WildReel_FrameParticles);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(6, sprite.Clone(), true);


            temp.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            return temp;
        }

        /// <summary>
        /// Layer 21 receives sprite_CreditsFont itself, and layers 1 to 8 receive eight clones of
        /// one particle sprite built from the third intro celebration system.
        /// </summary>
        public PhantomSprite GetFreeSpinOutro()
        {
            PhantomSprite particle;

            particle = new PhantomSprite();
            particle.CreateFromParticleSystem(particle_FSIntroCelebrations3);
           

            PhantomSprite temp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FSOutro, _pointMid, 0f);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(21, sprite_CreditsFont, true);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(1, particle.Clone(), true);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(2, particle.Clone(), true);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(3, particle.Clone(), true);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(4, particle.Clone(), true);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(5, particle.Clone(), true);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(6, particle.Clone(), true);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(7, particle.Clone(), true);
            temp.GetAEComp().ReplaceLayerWithPhantomSprite(8, particle.Clone(), true);

            temp.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            return temp;
        }

        /// <summary>
        /// Returns a new sprite at the midpoint, wrapping the intro fireworks particle system.
        /// </summary>
        public PhantomSprite GetFSTransInOutParticleSprite()
        {
            PhantomSprite temp;

            temp = PhantomSpriteFactory.CreateParticleSprite(particle_FSIntroFireWorks, _pointMid, 1f, true, true);

            return temp;

        }

        #endregion
    }
}
