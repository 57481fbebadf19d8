/*
 * Loads every asset the game's presentation uses from the asset bundle into public fields: math
 * and coordinate loaders, seven payline configurations, fonts, textures, After Effects
 * compositions, particle systems, symbol tile animations and sound samples. The constructor does
 * no work of its own. InitializeAssets fills the fields by calling the base version first, then
 * the payline loads, then one Setup method per asset kind. None of the Setup methods reads a field
 * that another one sets, so their order among themselves is not required by this code. Most arrays
 * are filled by fixed index, so any reader of them depends on that positional order.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotProgressiveDualWheelHD
{
	public class HotShotProgressiveDualWheelHDAssetMap : AssetMap
	{
        #region-- FIELDS --
        /// <summary>
        /// Document name handed to GetCoordLoader in InitializeAssets.
        /// </summary>
        private const string _DOC_COORDS = "HS_DualWheelHD_Coords";
        /// <summary>
        /// Frame rate given to every AnimatingTileMap built in SetupSymbols, for main and GIG
        /// symbols alike.
        /// </summary>
        private const float _STANDARD_FRAMERATE = 16;
		
		/// <summary>
		/// Both loaders stay null until InitializeAssets runs.
		/// </summary>
		public CoordLoader coordLoader;
        public MathLoader mathLoader;
         
        /// <summary>
        /// Fifteen entries, one per name in the mainSyms list, all built over one shared tile map.
        /// </summary>
        public AnimatingTileMap[] pAnims_MainSymbols;
        /// <summary>
        /// Fifty-one entries, each built over its own single-tile map.
        /// </summary>
        public AnimatingTileMap[] pAnims_GIGSymbols;
        /// <summary>
        /// Seven entries: indices 0 and 1 are separate objects parsed from the same Base
        /// configuration, and indices 2 to 6 each come from their own configuration.
        /// </summary>
        public PaylineConfigData[] paylines;

        public  AnimatingAEComposition pAEComp_PLT_BG;
        public  AnimatingAEComposition pAEComp_PLT_FG;
        public  AnimatingAEComposition pAEComp_PLT_FRM;
        public  AnimatingAEComposition pAEComp_PLT_Winstack;
        public  AnimatingAEComposition pAEComp_PLT_CredtisWonRed;
        public  AnimatingAEComposition pAEComp_PLT_CredtisWonBlue;
        /// <summary>
        /// Seven pay chart compositions, HELP_Pay01 through HELP_Pay07.
        /// </summary>
        public  AnimatingAEComposition[] pAEComp_Paycharts;
        public  AnimatingAEComposition pAEComp_GIG_Frame;
        public  AnimatingAEComposition pAEComp_GIG_WinBox;
        /// <summary>
        /// Five logo compositions, in the same order as pTexture_GIG_StaticSymbols: Blazing,
        /// DiamondLine, DoubleJackpot, TripleJackpot, BlazingSevenTimes.
        /// </summary>
        public  AnimatingAEComposition[] pAEComp_GIG_Logo;
        /// <summary>
        /// Five pays compositions, in the same order as pAEComp_GIG_Logo.
        /// </summary>
        public  AnimatingAEComposition[] pAEComp_GIG_Pays;
        public  AnimatingAEComposition pAEComp_SYM_7;
        public  AnimatingAEComposition pAEComp_SYM_77;
        public  AnimatingAEComposition pAEComp_SYM_777;
        public  AnimatingAEComposition pAEComp_SYM_Bonus_A;
        public  AnimatingAEComposition pAEComp_SYM_Bonus_B;
        public  AnimatingAEComposition pAEComp_SYM_Wild;
        public  AnimatingAEComposition pAEComp_FiveOfAKind;
        public  AnimatingAEComposition pAEComp_PayboxYellow;
        public  AnimatingAEComposition pAEComp_PayboxFire;
        public  AnimatingAEComposition pAEComp_Retrigger;
        /// <summary>
        /// Three entries: the main big win composition, then its intro, then its outro.
        /// </summary>
        public  AnimatingAEComposition[] pAEComp_BigWin;
        /// <summary>
        /// Eleven wheel compositions; entries 7, 8 and 9 (spin triggers A and B, and the wheel win)
        /// are set to loop in SetupAEComps.
        /// </summary>
        public  AnimatingAEComposition[] pAEComp_WheelAssets;
        /// <summary>
        /// Six multiplier compositions; entry 0 is loaded by the same name as
        /// pAEComp_WheelAssets[4].
        /// </summary>
        public  AnimatingAEComposition[] pAEComp_WheelAssetsMulti;
        public PhantomTexture pTexture_PayLine;
        public PhantomTexture pTexture_PayLineDiamond;
        public PhantomTexture pTexture_WheelShadow;
        public PhantomTexture pTexture_SYM_WintextGlow;
        /// <summary>
        /// Five static logo textures whose names match main symbol tiles 8 to 12, in the same
        /// order.
        /// </summary>
        public PhantomTexture[] pTexture_GIG_StaticSymbols;
        public  PhantomParticleSystem  pPart_MeterFire;
        public  PhantomParticleSystem  pPart_FireGIG;
        public  PhantomParticleSystem  pPart_FireBigWin;
        /// <summary>
        /// Three anticipation fire variants, V1 to V3.
        /// </summary>
        public  PhantomParticleSystem[]  pPart_Anticipation;
        public PhantomFont pFont_CELMeter;
        public PhantomFont pFont_Green;
        public PhantomFont pFont_Yellow;
        public PhantomFont pFont_Blue;
        public PhantomFont pFont_FS_Awarded;

        public PhantomSample pSample_Intro;
        public PhantomSample pSample_Bangup;
        public PhantomSample pSample_Stinger;
        public PhantomSample pSample_BigWin;
        public PhantomSample pSample_SymbolBell;
        public  PhantomSample pSample_BonusHit_3 ;
        public  PhantomSample pSample_GIGReelSpin;
        public  PhantomSample pSample_GIGReelStop;
        public  PhantomSample pSample_FS_Intro;
        public  PhantomSample pSample_FS_Loop;
        public  PhantomSample pSample_FS_ReelStart;
        public  PhantomSample pSample_FS_Retrigger;
        public  PhantomSample pSample_FS_Bangup;
        public  PhantomSample pSample_FS_Stinger;
        public  PhantomSample pSample_FS_TotalWon;
        public  PhantomSample pSample_FS_Outro;
        /// <summary>
        /// Six reel spin samples, rs1 to rs6; the reel stop array that follows has five.
        /// </summary>
        public  PhantomSample[] pSample_ReelSpin;
        public  PhantomSample[] pSample_ReelStop;
        /// <summary>
        /// Five samples, thump1 to thump5.
        /// </summary>
        public  PhantomSample[] pSample_ThumpBonusLanding;
        /// <summary>
        /// Five entries: thump1, thump2, then bon_hit3 three times.
        /// </summary>
        public  PhantomSample[] pSample_ThumpGIGLanding;
        public  PhantomSample[] pSample_ReelAnticipate;
        /// <summary>
        /// Ten entries; only entry 7 (rollup) is set to loop.
        /// </summary>
        public  PhantomSample[] pSample_GIG;
        public  PhantomSample[] pSample_GIG_VoiceOver;
        /// <summary>
        /// Fourteen wheel samples, filled by fixed index in SetupSounds.
        /// </summary>
        public  PhantomSample[] pSample_Wheel;
        #endregion

        #region-- CONSTRUCTION --
        /// <summary>
        /// Passes the bundle, stage size and true straight to the base; every field here is filled
        /// later by InitializeAssets.
        /// </summary>
        public HotShotProgressiveDualWheelHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) 
		{
			
		}
        #endregion

        #region-- FUNCTIONS --
        /// <summary>
        /// After this returns, every field declared above has been assigned by one of the lookups
        /// below.
        /// </summary>
        protected override void InitializeAssets()
        {
            // Runs the base initialization before any lookup made here.
            base.InitializeAssets();

            mathLoader = GetMathLoader();
            coordLoader = GetCoordLoader(_DOC_COORDS);
            
            // Seven configuration slots, read from text assets by name.
            paylines = new PaylineConfigData[7];
            paylines[0] = new PaylineConfigData(GetTextAssetData("HotShotProgressivePaylineConfig_Base"));
            paylines[1] = new PaylineConfigData(GetTextAssetData("HotShotProgressivePaylineConfig_Base"));
            paylines[2] = new PaylineConfigData(GetTextAssetData("HotShotProgressivePaylineConfig_BlazingSevens"));
            paylines[3] = new PaylineConfigData(GetTextAssetData("HotShotProgressivePaylineConfig_DiamondLine"));
            paylines[4] = new PaylineConfigData(GetTextAssetData("HotShotProgressivePaylineConfig_DoubleJP"));
            paylines[5] = new PaylineConfigData(GetTextAssetData("HotShotProgressivePaylineConfig_TripleJP"));
            paylines[6] = new PaylineConfigData(GetTextAssetData("HotShotProgressivePaylineConfig_B7X"));

            // Each Setup method writes only its own group of fields.
            SetupFonts();
            SetupTextures();
            SetupAEComps();
            SetupParticles();
            SetupSymbols();
            SetupSounds();

        }

        private void SetupFonts()
        {
            // All five fonts come from the same "Fonts1" source, each picked by its name prefix.
            pFont_CELMeter = GetPhantomFont("Fonts1", "CELMetreFont_");
            pFont_Green = GetPhantomFont("Fonts1", "MainTallyFont_");
            pFont_Yellow = GetPhantomFont("Fonts1", "PayOutFont_");
            pFont_Blue = GetPhantomFont("Fonts1", "SymFont_");
            pFont_FS_Awarded = GetPhantomFont("Fonts1", "CELFGFont_");
        }

        private void SetupTextures()
        {
            pTexture_PayLine = GetPhantomTextureFromJSON("SYM_B0_PyLn1");
            pTexture_PayLineDiamond = GetPhantomTextureFromJSON("SYM_B0_PyLnDiamondo");
            pTexture_WheelShadow = GetPhantomTextureFromJSON("Bonus_Wheel_Shadow");
            pTexture_SYM_WintextGlow = GetPhantomTextureFromJSON("Sym_FontGlow");

            // Index order matches the main symbol tiles 8 to 12 and the pAEComp_GIG_Logo array.
            pTexture_GIG_StaticSymbols = new PhantomTexture[5];
            pTexture_GIG_StaticSymbols[0] = GetPhantomTextureFromJSON("SYM_B0_01_StaticLogo_Blazing");
            pTexture_GIG_StaticSymbols[1] = GetPhantomTextureFromJSON("SYM_B0_02_StaticLogo_DiamondLine");
            pTexture_GIG_StaticSymbols[2] = GetPhantomTextureFromJSON("SYM_B0_03_StaticLogo_DblJackpot");
            pTexture_GIG_StaticSymbols[3] = GetPhantomTextureFromJSON("SYM_B0_04_StaticLogo_TrplJackpot");
            pTexture_GIG_StaticSymbols[4] = GetPhantomTextureFromJSON("SYM_B0_00_StaticLogo_BlazingSevenTimes");
        }

        private void SetupAEComps()
        {
            pAEComp_PLT_BG = GetAeComposition("PLT_BG_AECompData");
            pAEComp_PLT_FG = GetAeComposition("PLT_FG_AECompData");
            pAEComp_PLT_FRM = GetAeComposition("PLT_FRM_AECompData");
            pAEComp_PLT_Winstack = GetAeComposition("PLT_WinStack_AECompData");

            pAEComp_Paycharts = new AnimatingAEComposition[7];
            // Builds HELP_Pay01 to HELP_Pay07; for example i = 0 gives "HELP_Pay0" + "1". The
            // fixed "0" prefix only yields two-digit names while the count stays at nine or below.
            for (int i = 0; i < 7; i++)
            {
                pAEComp_Paycharts[i] = GetAeComposition("HELP_Pay0" + (i + 1).ToString() + "_AECompData");
            }

            pAEComp_GIG_Frame = GetAeComposition("SYM_B0_Reels_BKG_AECompData");
            pAEComp_GIG_WinBox = GetAeComposition("SYM_B0_Reels_Win_AECompData");

            // Five logos, ordered as the static logo textures.
            pAEComp_GIG_Logo = new AnimatingAEComposition[5];
            pAEComp_GIG_Logo[0] = GetAeComposition("SYM_B0_Logo_Blazing_AECompData");
            pAEComp_GIG_Logo[1] = GetAeComposition("SYM_B0_Logo_DiamondLine_AECompData");
            pAEComp_GIG_Logo[2] = GetAeComposition("SYM_B0_Logo_DoubleJackpot_AECompData");
            pAEComp_GIG_Logo[3] = GetAeComposition("SYM_B0_Logo_TripleJackpot_AECompData");
            pAEComp_GIG_Logo[4] = GetAeComposition("SYM_B0_Logo_BlazingSevenTimes_AECompData");

            pAEComp_GIG_Pays = new AnimatingAEComposition[5];
            pAEComp_GIG_Pays[0] = GetAeComposition("GIG_Pays_Blazing_AECompData");
            pAEComp_GIG_Pays[1] = GetAeComposition("GIG_Pays_DiamondLine_AECompData");
            pAEComp_GIG_Pays[2] = GetAeComposition("GIG_Pays_DoubleJackpot_AECompData");
            pAEComp_GIG_Pays[3] = GetAeComposition("GIG_Pays_TripleJackpot_AECompData");
            pAEComp_GIG_Pays[4] = GetAeComposition("GIG_Pays_BlazingSevenTimes_AECompData");

            pAEComp_SYM_7 = GetAeComposition("SYM_XX_7_AECompData");
            pAEComp_SYM_77 = GetAeComposition("SYM_XX_77_AECompData");
            pAEComp_SYM_777 = GetAeComposition("SYM_XX_777_AECompData");
            pAEComp_SYM_Bonus_A = GetAeComposition("SYM_XX_Bonus_A_AECompData");
            pAEComp_SYM_Bonus_B = GetAeComposition("SYM_XX_Bonus_B_AECompData");
            pAEComp_SYM_Wild = GetAeComposition("SYM_XX_Wild_AECompData");         
            pAEComp_FiveOfAKind = GetAeComposition("CEL_5OAK_AECompData");

            // Order is main, intro, outro.
            pAEComp_BigWin = new AnimatingAEComposition[3];
            pAEComp_BigWin[0] = GetAeComposition("CEL_BigWin_AECompData");
            pAEComp_BigWin[1] = GetAeComposition("CEL_BigWin_Intro_AECompData");
            pAEComp_BigWin[2] = GetAeComposition("CEL_BigWin_Outro_AECompData");

            pAEComp_Retrigger = GetAeComposition("CEL_Retrigger_AECompData");

            // Entries are filled by fixed index, so readers rely on this exact order.
            pAEComp_WheelAssets = new AnimatingAEComposition[11];
            pAEComp_WheelAssets[0] = GetAeComposition("BONUS_Wheel_1_AECompData");
            pAEComp_WheelAssets[1] = GetAeComposition("BONUS_Wheel_1_Credits_AECompData");
            pAEComp_WheelAssets[2] = GetAeComposition("BONUS_Wheel_1_FreeGames_AECompData");
            pAEComp_WheelAssets[3] = GetAeComposition("BONUS_Wheel_2_AECompData");
            pAEComp_WheelAssets[4] = GetAeComposition("BONUS_Wheel_2_Multiplier_v5_7_AECompData");
            pAEComp_WheelAssets[5] = GetAeComposition("BONUS_Wheel_Pointer_AECompData");
            pAEComp_WheelAssets[6] = GetAeComposition("BONUS_Wheel_2_Reveal_AECompData");
            pAEComp_WheelAssets[7] = GetAeComposition("BONUS_Wheel_SpinTrigger_A_AECompData");
            pAEComp_WheelAssets[8] = GetAeComposition("BONUS_Wheel_SpinTrigger_B_AECompData");
            pAEComp_WheelAssets[9] = GetAeComposition("BONUS_Wheel_Win_AECompData");
            pAEComp_WheelAssets[10] = GetAeComposition("BONUS_Wheel_FS_Overlay_AECompData");
            
            // Only the win composition and the two spin trigger compositions are made to loop;
            // every other wheel entry keeps whatever looping it loads with.
            pAEComp_WheelAssets[9].SetLoops(true);
            pAEComp_WheelAssets[7].SetLoops(true);
            pAEComp_WheelAssets[8].SetLoops(true);

            // Six multiplier variants; entry 0 repeats the lookup name used for
            // pAEComp_WheelAssets[4].
            pAEComp_WheelAssetsMulti = new AnimatingAEComposition[6];
            pAEComp_WheelAssetsMulti[0] = GetAeComposition("BONUS_Wheel_2_Multiplier_v5_7_AECompData");
            pAEComp_WheelAssetsMulti[1] = GetAeComposition("BONUS_Wheel_2_Multiplier_v10_AECompData");
            pAEComp_WheelAssetsMulti[2] = GetAeComposition("BONUS_Wheel_2_Multiplier_v12_AECompData");
            pAEComp_WheelAssetsMulti[3] = GetAeComposition("BONUS_Wheel_2_Multiplier_v15_20_AECompData");
            pAEComp_WheelAssetsMulti[4] = GetAeComposition("BONUS_Wheel_2_Multiplier_v25_AECompData");
            pAEComp_WheelAssetsMulti[5] = GetAeComposition("BONUS_Wheel_2_Multiplier_v50_AECompData");

            // Red uses the base congratulations composition and blue uses the FG one.
            pAEComp_PLT_CredtisWonRed = GetAeComposition("CEL_Congrats_AECompData");
            pAEComp_PLT_CredtisWonBlue = GetAeComposition("CEL_Congrats_FG_AECompData");

            // Both paybox fields are looked up by the same composition name, in two separate
            // calls.
            pAEComp_PayboxYellow = GetAeComposition("SYM_CycleResults_AECompData");
            pAEComp_PayboxFire = GetAeComposition("SYM_CycleResults_AECompData");

        }
        /// <summary>
        /// Disables each layer index in the given array; an empty array changes nothing, and a null
        /// array throws at layers.Length.
        /// </summary>
        private void DisableAELayers(AnimatingAEComposition aeComp,int[] layers)
        {
            for (int i = 0; i < layers.Length; i++)
            {
                aeComp.SetLayerDisabled(layers[i],true);
            }
        }

        private void SetupSymbols()
        {
            // Fifteen tile names, where a name's position is the tile index used in SetupSymbols:
            // blanks sit at 0 to 3, 13 and 14, and the five static logos at 8 to 12.
            string[] mainSyms = new string[] { "SYM_Blank_Rect",  "SYM_Blank_Rect", "SYM_Blank_Rect",
                                                "SYM_Blank_Rect", "SYM_XX_Bar5",    "SYM_XX_Bar",   
                                                "SYM_XX_Bell",    "SYM_XX_Cherry",  "SYM_B0_01_StaticLogo_Blazing",
                                                "SYM_B0_02_StaticLogo_DiamondLine","SYM_B0_03_StaticLogo_DblJackpot","SYM_B0_04_StaticLogo_TrplJackpot",
                                                "SYM_B0_00_StaticLogo_BlazingSevenTimes","SYM_Blank_Rect","SYM_Blank_Rect"};

            // Fifty-one names, one per GIG symbol slot; repeats are allowed because each slot gets
            // its own map.
            string[] GIGSyms = new string[] {"SYM_Blank_Mini_Rect", "SYM_Blank_Mini_Rect", "SYM_Blank_Mini_Rect","SYM_Blank_Mini_Rect","SYM_Blank_Mini_Rect",
                                                    "SYM_Blank_Mini_Rect", "SYM_Blank_Mini_Rect","SYM_Blank_Mini_Rect","SYM_Blank_Mini_Rect","SYM_Blank_Mini_Rect",
                                                    "SYM_Blank_Mini_Rect","SYM_Blank_Mini_Rect","SYM_Blank_Mini_Rect","SYM_Blank_Mini_Rect","SYM_Blank_Mini_Rect",
                                                    "SYM_B0_Triple7s_Mini", "SYM_B0_Double7s_Mini", "SYM_B0_Single7_Mini",  "SYM_B0_Jacketpot5_Mini",  "SYM_B0_Jackpot_Mini",
                                                    "SYM_Blank_Mini_Rect", "SYM_B0_Single7_Mini", "SYM_B0_7_NoFlames_Mini", "SYM_B0_MiniSym_3", "SYM_B0_MiniSym_2",
                                                    "SYM_B0_MiniSym_1", "SYM_Blank_Mini_Rect", "SYM_Blank_Mini_Rect" ,"SYM_Blank_Mini_Rect", "SYM_Blank_Mini_Rect",
                                                    "SYM_B0_DoubleJackpot_Mini", "SYM_B0_Triple7s_Mini","SYM_B0_Double7s_Mini","SYM_B0_Single7_Mini","SYM_B0_Jacketpot5_Mini",
                                                    "SYM_B0_Jackpot_Mini", "SYM_Blank_Mini_Rect", "SYM_B0_TripleJackpot_Mini", "SYM_B0_Triple7s_Mini", "SYM_B0_Double7s_Mini",
                                                    "SYM_B0_Single7_Mini", "SYM_B0_Jacketpot5_Mini", "SYM_B0_Jackpot_Mini", "SYM_Blank_Mini_Rect", "SYM_B0_22", "SYM_B0_Single7_Mini",
                                                    "SYM_B0_MiniSym_3", "SYM_B0_MiniSym_2", "SYM_B0_MiniSym_1", "SYM_B0_12", "SYM_Blank_Mini_Rect"
                                                    };




            // One tile map holds all fifteen main symbol tiles, and every main symbol animation
            // shares it.
            PhantomTileMap tileMap_MainSyms =GetPhantomTileMap(mainSyms);
            pAnims_MainSymbols = new AnimatingTileMap[15];
            pAnims_GIGSymbols = new AnimatingTileMap[51];

            // Passes i for all three index arguments, so entry i is tied to tile i of the shared
            // map.
            for (int i = 0; i < 15; i++)
            {
                pAnims_MainSymbols[i] = new AnimatingTileMap(tileMap_MainSyms, null, i, i, i, _STANDARD_FRAMERATE);
            }

            // The bound must match the GIGSyms length: names past 51 would be ignored, and fewer
            // than 51 would throw IndexOutOfRangeException.
            for (int i = 0; i < 51; i++)
            {
                // Each map holds a single tile, so the index arguments are all 0.
                pAnims_GIGSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(new string[] { GIGSyms[i] }), null, 0, 0, 0, _STANDARD_FRAMERATE);
            }

        }
        private void SetupParticles()
        {
            pPart_MeterFire = GetParticleSystem("MeterFire");

            // Three variants, matching the three pSample_ReelAnticipate entries.
            pPart_Anticipation = new PhantomParticleSystem[3];
            pPart_Anticipation[0] = GetParticleSystem("AnticipationFire_V1");
            pPart_Anticipation[1] = GetParticleSystem("AnticipationFire_V2");
            pPart_Anticipation[2] = GetParticleSystem("AnticipationFire_V3");
	
			pPart_FireGIG = GetParticleSystem("GiGFire");
			pPart_FireBigWin = GetParticleSystem("BigWinFire");
		}
        /// <summary>
        /// Every sample is requested with true as its second argument.
        /// </summary>
        private void SetupSounds()
        {
            pSample_Intro = GetPhantomSample("intro", true);

            pSample_ReelSpin = new PhantomSample[6];
            // Bounds come from array lengths, so the names run rs1 to rs6 and, below, rstop1 to
            // rstop5.
            for (int i = 0; i < pSample_ReelSpin.Length; i++)
            {
                pSample_ReelSpin[i] = GetPhantomSample("rs" + (i + 1).ToString(), true);
            }

            pSample_ReelStop = new PhantomSample[5];
            for (int i = 0; i < pSample_ReelStop.Length; i++)
            {
                pSample_ReelStop[i] = GetPhantomSample("rstop" + (i + 1).ToString(), true);
            }
            pSample_Bangup = GetPhantomSample("rollup", true);
            pSample_Stinger = GetPhantomSample("snap", true);
            pSample_BigWin = GetPhantomSample("bigwin", true);
            pSample_SymbolBell = GetPhantomSample("bell", true);

            pSample_ThumpBonusLanding = new PhantomSample[5];
            for (int i = 0; i < pSample_ThumpBonusLanding.Length; i++)
            {
                pSample_ThumpBonusLanding[i] = GetPhantomSample("thump" + (i + 1).ToString(), true);
            }

            pSample_ThumpGIGLanding = new PhantomSample[5];
            // Reuses thump1 and thump2 for the first two landings, then bon_hit3 for the last
            // three.
            pSample_ThumpGIGLanding[0] = GetPhantomSample("thump1", true);
            pSample_ThumpGIGLanding[1] = GetPhantomSample("thump2", true);
            pSample_ThumpGIGLanding[2] = GetPhantomSample("bon_hit3", true);
            pSample_ThumpGIGLanding[3] = GetPhantomSample("bon_hit3", true);
            pSample_ThumpGIGLanding[4] = GetPhantomSample("bon_hit3", true);

            pSample_ReelAnticipate = new PhantomSample[3];
            pSample_ReelAnticipate[0] = GetPhantomSample("wind_up_r3",true);
            pSample_ReelAnticipate[1] = GetPhantomSample("wind_up_r4", true);
            pSample_ReelAnticipate[2] = GetPhantomSample("wind_up_r5", true);

            // Several names here (intro, rollup, snap, spin) are also requested for other fields,
            // each in a separate call.
            pSample_GIG = new PhantomSample[10];
            pSample_GIG[0] = GetPhantomSample("intro",true);
            pSample_GIG[1] = GetPhantomSample("bg_loop", true);
            pSample_GIG[2] = GetPhantomSample("outro", true);
            pSample_GIG[3] = GetPhantomSample("paytable_up_flame", true);
            pSample_GIG[4] = GetPhantomSample("thumpA", true);
            pSample_GIG[5] = GetPhantomSample("thumpB", true);
            pSample_GIG[6] = GetPhantomSample("thumpC", true);
            pSample_GIG[7] = GetPhantomSample("rollup", true);
            pSample_GIG[8] = GetPhantomSample("snap", true);
            pSample_GIG[9] = GetPhantomSample("spin", true);
            // Rollup is the only GIG sample set to loop.
            pSample_GIG[7].SetLoops(true);

            pSample_GIG_VoiceOver = new PhantomSample[5];
            for (int i = 0; i < pSample_GIG_VoiceOver.Length; i++)
            {
                pSample_GIG_VoiceOver[i] = GetPhantomSample("vox" + (i + 1).ToString(), true);
            }

            pSample_GIGReelSpin = GetPhantomSample("spin",true);
            pSample_GIGReelStop = GetPhantomSample("spinstop",true);

            // Fourteen wheel sounds, filled by fixed index; entries 12 and 13 repeat the rollup
            // and snap names.
            pSample_Wheel = new PhantomSample[14];
            pSample_Wheel[0] = GetPhantomSample("stop",true);
            pSample_Wheel[1] = GetPhantomSample("upScroll", true);
            pSample_Wheel[2] = GetPhantomSample("Cwheel_loop", true);
            pSample_Wheel[3] = GetPhantomSample("Cwheel_spin", true);
            pSample_Wheel[4] = GetPhantomSample("Cwheel_hit", true);
            pSample_Wheel[5] = GetPhantomSample("wheel_cred1", true);
            pSample_Wheel[6] = GetPhantomSample("wheel_cred2", true);
            pSample_Wheel[7] = GetPhantomSample("wheel_cred3", true);
            pSample_Wheel[8] = GetPhantomSample("FGwheel_loop", true);
            pSample_Wheel[9] = GetPhantomSample("FGwheel_spin", true);
            pSample_Wheel[10] = GetPhantomSample("FGwheel_hit", true);
            pSample_Wheel[11] = GetPhantomSample("wheel_beep", true);
            pSample_Wheel[12] = GetPhantomSample("rollup", true);
            pSample_Wheel[13] = GetPhantomSample("snap", true);

            // Free spin samples; the stinger reuses the "snap" name.
            pSample_FS_Intro = GetPhantomSample("FGbonus_intro", true);
            pSample_FS_Loop = GetPhantomSample("freespin_music", true);
            pSample_FS_ReelStart = GetPhantomSample("reelstart1", true);
            pSample_FS_Retrigger = GetPhantomSample("FGretrigger", true);
            pSample_FS_Bangup = GetPhantomSample("FGrollup", true);
            pSample_FS_Stinger = GetPhantomSample("snap", true);
            pSample_FS_TotalWon = GetPhantomSample("FGtotal_win", true);
            pSample_FS_Outro = GetPhantomSample("FGbonus_outro", true);
            pSample_BonusHit_3 = GetPhantomSample("bon_hit3", true);
        }
        #endregion
    }
}
