/*
 * Loads and holds the assets this slot game's views use: payline configs, math and coordinate
 * loaders, fonts, textures, AE compositions, particle systems, symbol tile maps and sound samples.
 * InitializeAssets overrides the base hook and runs the base setup first. It then fills the
 * loaders and the nineteen payline configs, and then calls six Setup methods in a fixed order,
 * each writing only its own group of public fields. Other code reads those public fields directly,
 * so they stay null until InitializeAssets has run. Every symbol and GIG reel tile map is built
 * through one helper that turns a single texture name into an AnimatingTileMap, and
 * CreateSpritePaylines wraps the loaded payline-combination composition in a sprite.
 */
using com.phantom.reel;
using RENNOTIA.Foundation.Slot.Hydra;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	/// <summary>
	/// In IL2CPP builds these options drop the generated null, array-bounds and divide-by-zero
	/// checks for this class, so every index used below has to stay inside the sizes allocated in
	/// the Setup methods.
	/// </summary>
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	public class HotShotRevolutionFireAndIceHDAssetMap : AssetMap
	{
		/// <summary>
		/// Document name handed to GetCoordLoader in InitializeAssets; the resulting loader is kept
		/// in coordLoader.
		/// </summary>
		private const string _DOC_COORDS = "HSR_Coords";
	    /// <summary>
	    /// Passed as the last argument of every AnimatingTileMap built by
	    /// CreateAnimatingTileMapFromTextureString, so changing it affects the main, free-spin and
	    /// GIG symbol maps together.
	    /// </summary>
	    private const float _STANDARD_FRAMERATE = 16f;

        public CoordLoader coordLoader;
	    public MathLoader mathLoader_Game;
		/// <summary>
		/// Sixteen entries, one per position in the main symbol name list, so an entry's index is
		/// the symbol id used to look it up.
		/// </summary>
		public AnimatingTileMap[] pAnims_MainSymbols;
        /// <summary>
        /// Jagged array with one inner array per GIG reel strip; the inner lengths follow the name
        /// lists in SetUpSymbols, which are 6, 9, 7, 7 and 7.
        /// </summary>
        public AnimatingTileMap[][] pAnims_GIGSymbols;
        public AnimatingTileMap[] pAnims_FSIceSymbols;
        public AnimatingTileMap[] pAnims_FSFireSymbols;
        public AnimatingTileMap[] pAnims_FSFireAndIceSymbols;
	    /// <summary>
	    /// Nineteen configs: indices 0 to 3 are parsed from the Base payline asset and 4 to 18 from
	    /// the GiG asset.
	    /// </summary>
	    public PaylineConfigData[] paylines;

        public AnimatingAEComposition pAEComp_Spikes;
        public AnimatingAEComposition pAEComp_BaseSpikes;
        public AnimatingAEComposition pAEComp_JPLogos;
        public AnimatingAEComposition pAEComp_JP_BG_Tally;
		public AnimatingAEComposition pAEComp_JP_FG_Fire_Tally;
		public AnimatingAEComposition pAEComp_JP_FG_Ice_Tally;
		public AnimatingAEComposition pAEComp_JP_FG_FireandICe_Tally;
		public AnimatingAEComposition pAEComp_BG_BKG;
        public AnimatingAEComposition pAEComp_FG_BKG_FIRE;
        public AnimatingAEComposition pAEComp_FG_BKG_ICE;
        public AnimatingAEComposition pAEComp_FG_BKG_FIRE_ICE;
        public AnimatingAEComposition pAEComp_BG_FRAME;
		public AnimatingAEComposition pAEComp_FG_FRAME_FIRE;
		public AnimatingAEComposition pAEComp_FG_FRAME_ICE;
		public AnimatingAEComposition pAEComp_FG_FRAME_FIRE_ICE;
        /// <summary>
        /// Index 0 is loaded from the wheel composition and index 1 from the wheel pointer
        /// composition.
        /// </summary>
        public AnimatingAEComposition[] pAEComp_Wheel_Assets;
        public AnimatingAEComposition pAEComp_Wheel_BG;
        public AnimatingAEComposition pAEComp_PayLineComb;
        public AnimatingAEComposition pAEComp_GIG_Frame;
        public AnimatingAEComposition pAEComp_GIG_WinBox;
		/// <summary>
		/// Five entries, the same count as pAEComp_GIG_Pays, pTexture_GIG_StaticSymbols,
		/// pSample_GIG_VoiceOver and the outer GIG name list, so one index from 0 to 4 fits all of
		/// them.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_GIG_Logo;
        public AnimatingAEComposition[] pAEComp_GIG_Pays;
        public AnimatingAEComposition pAEComp_SYM_Purple7;
        public AnimatingAEComposition pAEComp_SYM_Red7;
        public AnimatingAEComposition pAEComp_SYM_Blue7;
        public AnimatingAEComposition pAEComp_SYM_Bonus_Landing;
        public AnimatingAEComposition pAEComp_SYM_Bonus_Triggering;
        public AnimatingAEComposition pAEComp_SYM_Wild;
        public AnimatingAEComposition pAEComp_SYM_Ice_Wild;
        public AnimatingAEComposition pAEComp_SYM_Exploding_Wild;
        public AnimatingAEComposition pAEComp_SYM_Growing_Wild;
        public AnimatingAEComposition pAEComp_SYM_Melting_Wild;
        /// <summary>
        /// The only composition in this map that is given a loop flag after loading.
        /// </summary>
        public AnimatingAEComposition pAEComp_ReelAnticipation;
	    public PhantomParticleSystem pPart_Sym_Red7;
	    public PhantomParticleSystem pPart_Sym_Blue7;
		public AnimatingAEComposition pAEComp_FG_Fire_TransIn;
		public AnimatingAEComposition pAEComp_FG_Ice_TransIn;
		public AnimatingAEComposition pAEComp_FG_FireAndIce_TransIn;
		public AnimatingAEComposition pAEComp_FG_TransOut;
		public AnimatingAEComposition pAEComp_FiveOfAKind;
		public AnimatingAEComposition pAEComp_BigWin;
		public AnimatingAEComposition[] pAEComp_Paycharts;

        public PhantomTexture pTexture_PayLine;
        public PhantomTexture pTexture_PayLineDiamond;
        public PhantomTexture[] pTexture_GIG_StaticSymbols;
        public PhantomTexture pTexture_ExplodingParticle;
        public PhantomTexture pTexture_WinningGlow;

		public PhantomParticleSystem pPart_BG_Ambient;
		public PhantomParticleSystem pPart_Smoke;
		public PhantomParticleSystem pPart_FG_FIRE_Ambient;
		public PhantomParticleSystem pPart_FG_ICE_Ambient;
		public PhantomParticleSystem pPart_FG_FIRE_ICE_Ambient;
        public PhantomParticleSystem pPart_Reel_Anticipation;
		public PhantomParticleSystem pPart_5ofKind;
		public PhantomParticleSystem pPart_BigWinner;
        public PhantomParticleSystem pPart_FireGIG;
        public PhantomParticleSystem pPart_MeterFire;
        public PhantomParticleSystem pPart_MeterFire_Loop;
        public PhantomParticleSystem pPart_PayLine;
        public PhantomParticleSystem pPart_Exploding_1;
        public PhantomParticleSystem pPart_Exploding_2;
        public PhantomParticleSystem pPart_Exploding_3;
        public PhantomParticleSystem pPart_Melting_Wild;

        public PhantomFont pFont_GigWinMeter;
        public PhantomFont pFont_GigPayChart;
        public PhantomFont pFont_FS_TallyFont;
        public PhantomFont pFont_JackPot_TallyFont;
        public PhantomFont pFont_WinGlow;

        public PhantomSample pSample_Intro;
		public PhantomSample pSample_Bangup;
		public PhantomSample pSample_Stinger;
		public PhantomSample pSample_BigWin;
		public PhantomSample pSample_SymbolBell;
		public PhantomSample pSample_BonusBell;
        public PhantomSample pSample_GIGReelStop;
		public PhantomSample pSample_FS_Loop;
        public PhantomSample pSample_FS_Bangup;
        public PhantomSample pSample_FS_Stinger;
        public PhantomSample pSample_FS_TotalWon;
        public PhantomSample pSample_FS_Outro;
        public PhantomSample pSample_FS_Melt;
        public PhantomSample pSample_FS_ExplodingWild_Fuse;
        public PhantomSample pSample_FS_ExplodingWild_Explosion;
        /// <summary>
        /// Seven samples named rs1 through rs7.
        /// </summary>
        public PhantomSample[] pSample_ReelSpin;
		/// <summary>
		/// Five samples named rstop1 through rstop5.
		/// </summary>
		public PhantomSample[] pSample_ReelStop;
		public PhantomSample[] pSample_ThumpBonusLanding;
		public PhantomSample pSample_ReelAnticipate;
        /// <summary>
        /// Eleven fixed slots filled one by one in SetupSounds; callers index them by position.
        /// </summary>
        public PhantomSample[] pSample_GIG;
        public PhantomSample[] pSample_GIG_VoiceOver;
        public PhantomSample[] pSample_FS_Ambient_Loop;
        public PhantomSample pSample_Wheel_SpinStart;
        public PhantomSample pSample_Wheel_SpinStop;
        public PhantomSample pSample_FS_ExplodingWild;
        public PhantomSample pSample_FS_IceWild;
        /// <summary>
        /// Length of each GIG reel's symbol list, filled in SetUpSymbols and parallel to the inner
        /// arrays of pAnims_GIGSymbols.
        /// </summary>
        public int[] GigSymCountArray;

        /// <summary>
        /// Only forwards the bundle and stage size to the base with a fixed true flag; nothing is
        /// loaded here, all asset fields are filled later by InitializeAssets.
        /// </summary>
        public HotShotRevolutionFireAndIceHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{


		}
		protected override void InitializeAssets()
		{
           

            // Runs before any of the Get calls below, so loading in this class comes after the
            // base class's own setup.
            base.InitializeAssets();

            // Sized to 19 so that the slot assignments below, indices 0 through 18, fill every
            // entry.
            paylines = new PaylineConfigData[19];

            mathLoader_Game = GetMathLoader();

            coordLoader = GetCoordLoader(_DOC_COORDS);
            
            // Every slot gets its own PaylineConfigData built from a fresh GetTextAssetData call,
            // so slots sharing a source asset are still separate objects and the order they are
            // assigned in has no effect.
            paylines[0] = new PaylineConfigData( GetTextAssetData("HotShotRevolutionPaylineConfig_Base") );
            paylines[2] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_Base"));
            paylines[1] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_Base"));
            paylines[3] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_Base"));
            // Slots 4 through 18, fifteen in all, are built from the GiG payline asset.
            paylines[4] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[5] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[6] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[7] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[8] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[9] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[10] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[11] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[12] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[13] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[14] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[15] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[16] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[17] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));
            paylines[18] = new PaylineConfigData(GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"));

            // These six calls write disjoint field groups; CreateSpritePaylines depends on
            // SetupAEComps having run, since it reads pAEComp_PayLineComb.
            SetupFonts();
            SetupTextures();
            SetupAEComps();
            SetupParticles();
            SetUpSymbols();
            SetupSounds();

		}

        /// <summary>
        /// All five fonts come from the Fonts1 source and differ only in the name prefix passed as
        /// the second argument.
        /// </summary>
        private void SetupFonts()
		{
			pFont_GigWinMeter = GetPhantomFont("Fonts1", "GIGWin_");
			pFont_GigPayChart = GetPhantomFont("Fonts1", "GIGPaychart_");
			pFont_JackPot_TallyFont = GetPhantomFont("Fonts1", "Jackpot_TallyLarge_");
			pFont_FS_TallyFont = GetPhantomFont("Fonts1", "TransOut_Tallyfont_");
            pFont_WinGlow = GetPhantomFont("Fonts1", "WinpaylineTally_");
        }

        private void SetupTextures()
		{
			pTexture_PayLine = GetPhantomTextureFromJSON("gig_CenterPayline");
			pTexture_PayLineDiamond = GetPhantomTextureFromJSON("gig_DimondLine");
		    // Five static GIG textures; their names match entries 8 to 12 of the main symbol name
		    // list in SetUpSymbols.
		    pTexture_GIG_StaticSymbols = new PhantomTexture[5];
		    pTexture_GIG_StaticSymbols[0] = GetPhantomTextureFromJSON("HSR_SYM_Blazing");
		    pTexture_GIG_StaticSymbols[1] = GetPhantomTextureFromJSON("HSR_SYM_DiamondLine");
		    pTexture_GIG_StaticSymbols[2] = GetPhantomTextureFromJSON("HSR_SYM_DoubleJackpot");
		    pTexture_GIG_StaticSymbols[3] = GetPhantomTextureFromJSON("HSR_SYM_TripleJackpot");
		    pTexture_GIG_StaticSymbols[4] = GetPhantomTextureFromJSON("HSR_SYM_Blazing7TimesPay");
		    pTexture_ExplodingParticle = GetPhantomTextureFromJSON("ExplodingWildParticle");
		    pTexture_WinningGlow = GetPhantomTextureFromJSON("Winglow_txt");
            

        }

        private void SetupAEComps()
		{
            pAEComp_Spikes = GetAeComposition("HSR_ICE_OL_AECompData");
            pAEComp_BaseSpikes = GetAeComposition("HSR_Base_OL_AECompData");
            pAEComp_JPLogos = GetAeComposition("HSR_TopJPMeters_AECompData");
            pAEComp_JP_BG_Tally = GetAeComposition("HSR_JPMeter_TallyBaseGame_AECompData");
            pAEComp_JP_FG_Fire_Tally = GetAeComposition("HSR_JPMeter_TallyFireGame_AECompData");
            pAEComp_JP_FG_Ice_Tally = GetAeComposition("HSR_JPMeter_TallyIceGame_AECompData");
            pAEComp_JP_FG_FireandICe_Tally = GetAeComposition("HSR_JPMeter_TallyFireAndIceGame_AECompData");
            pAEComp_BG_BKG = GetAeComposition("HSR_BG_BKG_AECompData");
            pAEComp_BG_FRAME = GetAeComposition("HSR_BG_ReelFrame_AECompData");
            pAEComp_FG_BKG_FIRE = GetAeComposition("HSR_FG_FireBkg_AECompData");
            pAEComp_FG_FRAME_FIRE = GetAeComposition("HSR_FG_FireReelFrame_AECompData");
			pAEComp_FG_BKG_ICE = GetAeComposition("HSR_ICE_BKG_AECompData");
            pAEComp_FG_FRAME_ICE = GetAeComposition("HSR_FG_IceReelFrame_AECompData");
            pAEComp_FG_BKG_FIRE_ICE = GetAeComposition("HSR_FG_FireIceBkg_AECompData");
            pAEComp_FG_FRAME_FIRE_ICE = GetAeComposition("HSR_FG_FireIceReelFrame_AECompData");
            pAEComp_FiveOfAKind = GetAeComposition("HSR_5ofAKind_AECompData");
            pAEComp_BigWin = GetAeComposition("HSR_BigWinner_AECompData");
			pAEComp_FG_Fire_TransIn = GetAeComposition("HSR_FG_FireIntro_AECompData");
			pAEComp_FG_Ice_TransIn = GetAeComposition("HSR_FG_IceIntro_AECompData");
			pAEComp_FG_FireAndIce_TransIn = GetAeComposition("HSR_FG_FireIceIntro_AECompData");
			pAEComp_FG_TransOut = GetAeComposition("HSR_FG_Outro_AECompData");
            pAEComp_SYM_Purple7 = GetAeComposition("HSR_SYMANIM_Purple7_AECompData");
            pAEComp_SYM_Red7 = GetAeComposition("HSR_SYMANIM_Red7_AECompData");
            pAEComp_SYM_Blue7 = GetAeComposition("HSR_SYMANIM_Blue7_AECompData");
            pAEComp_SYM_Wild = GetAeComposition("HSR_WildSymbolAnim_AECompData");
            pAEComp_SYM_Exploding_Wild = GetAeComposition("HSR_FireWild_AECompData");
            pAEComp_SYM_Growing_Wild = GetAeComposition("HSR_Wild_Form_AECompData");
            pAEComp_SYM_Ice_Wild = GetAeComposition("IceWildWin_AECompData");
            pAEComp_SYM_Melting_Wild = GetAeComposition("IceWildMelt_AECompData");
            pAEComp_SYM_Bonus_Landing = GetAeComposition("HSR_Bonus_Trigger_AECompData");
            pAEComp_SYM_Bonus_Triggering = GetAeComposition("HSR_Bonus_Award_AECompData");
            pAEComp_ReelAnticipation = GetAeComposition("HSR_SYM_ReelAnicipation_AECompData");
            pAEComp_PayLineComb = GetAeComposition("HSR_SYM_BoxWinline_AECompData");
            // The loop flag can only be set here, after GetAeComposition has filled the field;
            // called earlier, it would hit a null field.
            pAEComp_ReelAnticipation.SetLoopFlag(true, -1f);

            pAEComp_GIG_Frame = GetAeComposition("HSR_GIG_Reel_AECompData");
            pAEComp_GIG_WinBox = GetAeComposition("HSR_GIG_WinMeter_AECompData");
			// Logo and pay compositions are both five-entry arrays filled in the same name order,
			// from Blazing to the 777 seven variant.
			pAEComp_GIG_Logo = new AnimatingAEComposition[5];
			pAEComp_GIG_Logo[0] = GetAeComposition("HSR_JP_Blazing7_AECompData");
			pAEComp_GIG_Logo[1] = GetAeComposition("HSR_JP_DiamondLine_AECompData");
			pAEComp_GIG_Logo[2] = GetAeComposition("HSR_JP_DoubleJackpot_AECompData");
			pAEComp_GIG_Logo[3] = GetAeComposition("HSR_JP_TripleJackpot_AECompData");
			pAEComp_GIG_Logo[4] = GetAeComposition("HSR_JP_777Seven_AECompData");
			pAEComp_GIG_Pays = new AnimatingAEComposition[5];
			pAEComp_GIG_Pays[0] = GetAeComposition("HSR_GIGPay_Blaze7pay_AECompData");
			pAEComp_GIG_Pays[1] = GetAeComposition("HSR_GIGPay_DiamondLinePay_AECompData");
			pAEComp_GIG_Pays[2] = GetAeComposition("HSR_GIGPay_DoubleJackpotPay_AECompData");
			pAEComp_GIG_Pays[3] = GetAeComposition("HSR_GIGPay_TripleJackpotPay_AECompData");
			pAEComp_GIG_Pays[4] = GetAeComposition("HSR_GIGPay_Blaze777Seven_AECompData");
            pAEComp_Wheel_Assets = new AnimatingAEComposition[2];
            pAEComp_Wheel_Assets[0] = GetAeComposition("HSR_Wheel_AECompData");
            pAEComp_Wheel_Assets[1] = GetAeComposition("HSR_WheelPointer_AECompData");
            pAEComp_Wheel_BG = GetAeComposition("HSR_WheelBkg_AECompData");
            
        }

		private void SetUpSymbols()
		{
			// Index is the main-game symbol id; Attach_WinTally fills ids 0, 1, 13 and 14, and id
			// 15 is the wild.
			string[] _MAIN_SYM_NAMES = new string[16]{ "Attach_WinTally",
									"Attach_WinTally",
									"BG_Sym_Red7",
									"BG_Sym_Blue7",
									"BG_Sym_5Bar",
									"BG_Sym_Bar",
									"BG_Sym_Bell",
									"BG_Sym_Cherry",
									"HSR_SYM_Blazing",
									"HSR_SYM_DiamondLine",
									"HSR_SYM_DoubleJackpot",
									"HSR_SYM_TripleJackpot",
									"HSR_SYM_Blazing7TimesPay",
									"Attach_WinTally" ,
									"Attach_WinTally",
									"BG_Sym_WILD"};
			// Same as the main list except at id 0, which is BG_Sym_FireWild here, and id 15,
			// which is Attach_WinTally here.
			string[] _FS_FIRE_SYM_NAMES = new string[16]{"BG_Sym_FireWild",
									"Attach_WinTally",
									"BG_Sym_Red7",
									"BG_Sym_Blue7",
									"BG_Sym_5Bar",
									"BG_Sym_Bar",
									"BG_Sym_Bell",
									"BG_Sym_Cherry",
									"HSR_SYM_Blazing",
									"HSR_SYM_DiamondLine",
									"HSR_SYM_DoubleJackpot",
									"HSR_SYM_TripleJackpot",
									"HSR_SYM_Blazing7TimesPay",
									"Attach_WinTally" ,
									"Attach_WinTally",
									"Attach_WinTally"};
			// One name list per GIG reel; lists may repeat names such as gig_blank, and each
			// repeat still gets its own tile map below.
			string[][] _GIG_SYM_NAMES = new string[5][]{new string[6] { "gig_trpl_7", "gig_bdl_7", "gig_7", "gig_Jackpot5Bar", "gig_Jackpot", "gig_blank" }
                                                    , new string[9] { "gig_7", "gig_seven", "gig_3bar", "gig_2bar", "gig_bar", "gig_blank", "gig_blank", "gig_blank", "gig_blank" }
							                        , new string[7] { "gig_dblJp", "gig_trpl_7", "gig_bdl_7", "gig_7", "gig_Jackpot5Bar", "gig_Jackpot", "gig_blank" }
                                                    , new string[7] { "gig_tpljp", "gig_trpl_7", "gig_bdl_7", "gig_7", "gig_Jackpot5Bar", "gig_Jackpot", "gig_blank" }
                                                    , new string[7] { "gig_7pay", "gig_7", "gig_3bar", "gig_2bar", "gig_bar", "gig_cherry", "gig_blank" }};
			// For these lists the counts come out as 6, 9, 7, 7 and 7; GetLength(0) on this jagged
			// array is the outer length, 5.
			GigSymCountArray = new int[_GIG_SYM_NAMES.GetLength(0)];
			for (int i = 0; i < _GIG_SYM_NAMES.GetLength(0); i++) {
				GigSymCountArray[i] = _GIG_SYM_NAMES[i].Length;
			}

			// The arrays are allocated with 16 slots to match the 16-entry name lists. Adding a
			// symbol id means growing both lists and all allocations together.
			pAnims_MainSymbols = new AnimatingTileMap[16];
			pAnims_FSIceSymbols = new AnimatingTileMap[16];
			pAnims_FSFireSymbols = new AnimatingTileMap[16];
			// Bounded by the main list's length of 16, which matches all three allocations and the
			// fire list, so each index is valid for every array touched in the loop.
			for(int i = 0; i < _MAIN_SYM_NAMES.Length; ++i)
			{
				// Each call builds a new tile map, so the four Attach_WinTally ids get four
				// separate objects rather than one shared instance.
				pAnims_MainSymbols[i] = CreateAnimatingTileMapFromTextureString(_MAIN_SYM_NAMES[i]);
				pAnims_FSIceSymbols[i] = CreateAnimatingTileMapFromTextureString(_FS_FIRE_SYM_NAMES[i]);
				pAnims_FSFireSymbols[i] = CreateAnimatingTileMapFromTextureString(_FS_FIRE_SYM_NAMES[i]);
			}
			// Outer size and loop bound are both 5, matching the five GIG name lists.
			pAnims_GIGSymbols = new AnimatingTileMap[5][];
			for(int i = 0; i < 5; ++i)
			{
				// Inner array is sized from its name list, so reel 1 gets 9 maps and the others 6
				// or 7, the same values stored in GigSymCountArray.
				pAnims_GIGSymbols[i] = new AnimatingTileMap[ _GIG_SYM_NAMES[i].Length ];
				for(int j = 0; j < _GIG_SYM_NAMES[i].Length; ++j)
				{
					pAnims_GIGSymbols[i][j] = CreateAnimatingTileMapFromTextureString(_GIG_SYM_NAMES[i][j]);
				}
			}
		}

		private void SetupParticles()
		{
            // Each particle system is fetched by its asset name into its own field; no system is
            // shared between fields.
            pPart_FireGIG = GetParticleSystem("GiGFire");
            pPart_MeterFire = GetParticleSystem("ANIM_BKGFireJackpot");
            pPart_BG_Ambient = GetParticleSystem("ANIM_BKGBase");
            pPart_FG_FIRE_Ambient = GetParticleSystem("ANIM_BKGFire");
            pPart_FG_ICE_Ambient = GetParticleSystem("Ice_Game_Bkg");
			pPart_FG_FIRE_ICE_Ambient = GetParticleSystem("ANIM_BKGFireIce");
            pPart_5ofKind = GetParticleSystem("fiveofkind");
			pPart_BigWinner = GetParticleSystem("Bigwinner_A");
            pPart_Sym_Red7 = GetParticleSystem("Red7");
            pPart_Sym_Blue7 = GetParticleSystem("Blue7");
            pPart_PayLine = GetParticleSystem("Winline_Animation");
            pPart_Reel_Anticipation = GetParticleSystem("Reelframe_Animation");
            pPart_Exploding_1 = GetParticleSystem("ANIM_Flames");
            pPart_Exploding_2 = GetParticleSystem("ANIM_Fuse");
            pPart_Exploding_3 = GetParticleSystem("ANIM_WildExplode");
            pPart_Melting_Wild = GetParticleSystem("ANIM_IceWildMelt");
            pPart_Smoke = GetParticleSystem("Base_Bkg");
        }

        private void SetupSounds()
		{
            pSample_Intro = GetPhantomSample("HSR_GameIntro", true);
            // Names are built from the one-based index: i = 0 gives rs1 and i = 6 gives rs7, so
            // the array length sets how many numbered samples must exist.
            pSample_ReelSpin = new PhantomSample[7];
            for(int i = 0; i < pSample_ReelSpin.Length; i++)
            {
                pSample_ReelSpin[i] = GetPhantomSample("rs"+(i+1).ToString(), true);
            }
            // Same numbering scheme as the spin samples, giving rstop1 to rstop5.
            pSample_ReelStop = new PhantomSample[5];
            for(int i = 0; i < pSample_ReelStop.Length; i++)
            {
                pSample_ReelStop[i] = GetPhantomSample("rstop"+(i+1).ToString(), true);
            }
            pSample_Bangup = GetPhantomSample("rollup", true);
            pSample_Stinger = GetPhantomSample("stop", true);
            pSample_BonusBell = GetPhantomSample("bonusbell", true);
            pSample_ReelAnticipate = GetPhantomSample("wind_up_7sec", true);
            // Three thump variants, A to C, kept in a fixed order.
            pSample_ThumpBonusLanding = new PhantomSample[3];
            pSample_ThumpBonusLanding[0] = GetPhantomSample("thumpA", true);
            pSample_ThumpBonusLanding[1] = GetPhantomSample("thumpB", true);
            pSample_ThumpBonusLanding[2] = GetPhantomSample("thumpC", true);
            // Slots 4 to 6 each request bonusbell, and slots 7 and 8 request the same names as
            // pSample_Bangup and pSample_Stinger; every slot is filled by its own GetPhantomSample
            // call.
            pSample_GIG = new PhantomSample[11];
            pSample_GIG[0] = GetPhantomSample("introj", true);
            pSample_GIG[1] = GetPhantomSample("loopj", true);
            pSample_GIG[2] = GetPhantomSample("outro", true);
            pSample_GIG[3] = GetPhantomSample("paytable_up_flame", true);
            pSample_GIG[4] = GetPhantomSample("bonusbell", true);
            pSample_GIG[5] = GetPhantomSample("bonusbell", true);
            pSample_GIG[6] = GetPhantomSample("bonusbell", true);
            pSample_GIG[7] = GetPhantomSample("rollup", true);
            pSample_GIG[8] = GetPhantomSample("stop", true);
            pSample_GIG[9] = GetPhantomSample("gig_reelspin", true);
            pSample_GIG[10] = GetPhantomSample("gig_stop", true);

            // Requested by the same name as pSample_GIG[10], through a separate call into a field
            // of its own.
            pSample_GIGReelStop = GetPhantomSample("gig_stop", true);

            // Five voice-over clips, one per GIG index 0 to 4, matching the count of the GIG logo
            // and pay arrays.
            pSample_GIG_VoiceOver = new PhantomSample[5];
            pSample_GIG_VoiceOver[0] = GetPhantomSample("Trip1", true);
            pSample_GIG_VoiceOver[1] = GetPhantomSample("DimndLn1", true);
            pSample_GIG_VoiceOver[2] = GetPhantomSample("DJ1", true);
            pSample_GIG_VoiceOver[3] = GetPhantomSample("TJ1", true);
            pSample_GIG_VoiceOver[4] = GetPhantomSample("SevenxPay1", true);

            pSample_Wheel_SpinStart = GetPhantomSample("wheel_13_sec",true);
            pSample_Wheel_SpinStop = GetPhantomSample("WheelStop_01",true);


            pSample_FS_Loop = GetPhantomSample("freespin_music", true);
            // Three ambient loops at fixed indices 0 to 2.
            pSample_FS_Ambient_Loop = new PhantomSample[3];
            pSample_FS_Ambient_Loop[0] = GetPhantomSample("fire_loop", true);
            pSample_FS_Ambient_Loop[1] = GetPhantomSample("windloop", true);
            pSample_FS_Ambient_Loop[2] = GetPhantomSample("fireloop", true);
            pSample_FS_Bangup = GetPhantomSample("FGrollup", true);
            // Uses the same sample name as pSample_Stinger and pSample_GIG[8].
            pSample_FS_Stinger = GetPhantomSample("stop", true);
            pSample_FS_TotalWon = GetPhantomSample("FGtotal_win", true);
            pSample_FS_Outro = GetPhantomSample("FGbonus_outro", true);
            pSample_FS_Melt = GetPhantomSample("melt", true);
            pSample_FS_ExplodingWild = GetPhantomSample("fire_wild", true);
            pSample_FS_ExplodingWild_Fuse = GetPhantomSample("fuse2", true);
            pSample_FS_ExplodingWild_Explosion = GetPhantomSample("explosion1", true);
            pSample_FS_IceWild = GetPhantomSample("ice1", true);
        }

		/// <summary>
		/// Shared builder for every symbol map in this class: it wraps one texture name into a
		/// one-element array for GetPhantomTileMap and animates the result.
		/// </summary>
		private AnimatingTileMap CreateAnimatingTileMapFromTextureString(string str_Name)
		{
		    string[] names = new string[1] { str_Name };
			PhantomTileMap _TileMap = GetPhantomTileMap(names);
			// Passes the last frame index, so a tile map with 12 frames gives 11, and a
			// single-frame map gives 0; the same tile map is passed twice and the shared framerate
			// constant is last.
			AnimatingTileMap _AnimatingTileMap = new AnimatingTileMap(_TileMap, _TileMap, 0, 0, _TileMap.GetNumFrames() - 1, _STANDARD_FRAMERATE);

			return _AnimatingTileMap;
		}

		/// <summary>
		/// Reads pAEComp_PayLineComb, which is null until SetupAEComps has run, so call this only
		/// after InitializeAssets; each call creates a new sprite at the default point with a scale
		/// argument of 1.
		/// </summary>
		public PhantomSprite CreateSpritePaylines() {
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_PayLineComb, default(PhantomPoint), 1f);
			}
	}
}
