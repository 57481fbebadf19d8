/*
 * Loads and holds every asset the game uses, and keeps each one in a public field for other parts
 * of the game to read: coordinate and math loaders, the payline config, reel-stop overlay
 * compositions, symbol tile maps and textures, sounds, textures, After Effects compositions,
 * particle systems and fonts. InitializeAssets runs the base setup first, then the game-level
 * loads, then six private helpers in a fixed order. Each helper writes its own group of fields and
 * reads none written by the others, so their order does not matter to the data. Apart from the two
 * fields given values where they are declared, each field stays null until InitializeAssets has
 * filled it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat
{
    public class DiamondHeatAssetMap : AssetMap
    {
        /// <summary>
        /// Coordinate table read from the "DiamondHeat_Coords" asset; math loader returned by the
        /// base GetMathLoader.
        /// </summary>
        public CoordLoader coordLoader_DiamondHeat;
        public MathLoader mathLoader_DiamondHeat;
        //Reelstop Animation
        public AnimatingTileMap[] animTileMap_MainStaticSymbols;
        public AnimatingTileMap[] animTileMap_FreeStaticSymbols;

        //Backgrounds
        public AnimatingAEComposition aeComp_Background;
        public AnimatingAEComposition aeComp_ExBackground;
        public AnimatingAEComposition aeComp_Reel_BG;
        public AnimatingAEComposition aeComp_Reel_Border;
        public AnimatingAEComposition aeComp_Reel_Curve;
        public AnimatingAEComposition aeComp_Reel_Shadow;
        public AnimatingAEComposition aeComp_BG_JackPotMeter;
        public AnimatingAEComposition aeComp_FG_Multiplier;
        public AnimatingAEComposition aeComp_FG_Reamining;
        public AnimatingAEComposition aeComp_BGSym_USpin;
        public AnimatingAEComposition aeComp_FGSym_USpin;
        public AnimatingAEComposition aeComp_Sym_WaterMark;
        /// <summary>
        /// Three entries, set in InitTextures: index 0 "USPINTnfo", 1 "5xMuiltiplierInfo", 2
        /// "JackpotWild".
        /// </summary>
        public PhantomTexture[] texture_InfoText;
        public PhantomTexture texture_SymbolDimmer;
        public PhantomTexture texture_Pointer;
        public PhantomTexture texture_Watermark_Sym;
        /// <summary>
        /// Index n holds the texture for multiplier n + 1, so multipliers 1 to 5 use indices 0 to
        /// 4.
        /// </summary>
        public PhantomTexture[] texture_Watermark_Count;

        public PhantomParticleSystem particle_FGReelFrame;
        public PhantomParticleSystem particle_USpinSymbol;
        public PhantomParticleSystem particle_YouWon_Fire1;
        public PhantomParticleSystem particle_YouWon_Fire2;
        public PhantomParticleSystem particle_YouWon_Fire3;


        public PhantomFont font_JackpotFont;
        public PhantomFont font_FreeGame_WinAmount;
        public PhantomFont font_FreeGame_Remaining;
        public PhantomFont font_FreeGame_Award;



        // Wheel
        public AnimatingAEComposition aeComp_Wheel_BG;
        public AnimatingAEComposition aeComp_Wheel;
        public AnimatingAEComposition aeComp_Wheel_Pointer;
        public AnimatingAEComposition aeComp_FG_PressToStart;
        public AnimatingAEComposition aeComp_BonusInfo;
        public AnimatingAEComposition aeComp_Wheel_Strip;
        public AnimatingAEComposition aeComp_Wheel_WinnigWedge;
        public AnimatingAEComposition aeComp_Wheel_Centre;
        public AnimatingAEComposition aeComp_Wheel_PressToStart;
        public AnimatingAEComposition aeComp_USPIN_PressToStart;
        public AnimatingAEComposition aeComp_YouWon_Static;
        public AnimatingAEComposition aeComp_YouWon_TransIn;
        public AnimatingAEComposition aeComp_YouWon_TransOut;
        public AnimatingAEComposition aeComp_YouWon_Shine1;
        public AnimatingAEComposition aeComp_YouWon_Shine2;
        public AnimatingAEComposition aeComp_YouWon_Shine3;

        // WinningParticles
        public PhantomParticleSystem particle_Wheel_WedgeAward;
        public PhantomParticleSystem particle_Wheel_Award;
        public PhantomParticleSystem particle_FG_Award;
        public PhantomParticleSystem particle_Total_Award;
        public PhantomParticleSystem particle_WaterWark;
        public PhantomParticleSystem particle_Multiplier;
        public PhantomParticleSystem particle_FreeSpinAward;

        //BigWin - Celebrations
        public PhantomParticleSystem[] particle_BigWinCoin;

        public PhantomTexture[] texture_MainSymbols;

        /// <summary>
        /// Built from the text of the "DiamondHeat_PaylineConfig" asset.
        /// </summary>
        public PaylineConfigData PayLineConfig_DiamondHeat;

        public AnimatingAEComposition aeComp_Winner;

        public PhantomTexture texture_ThanksforPlaying;
        public PhantomTexture texture_NowBonusPlay;
        public PhantomTexture texture_BlackBG;

        public PhantomSample sample_AlarmLoop_1Sec;
        public PhantomSample sample_BTH_LogoExplode_01;
        public PhantomSample sample_BTH_LogoMove_01;
        public PhantomSample sample_BTH_LogoShow_01;
        public PhantomSample sample_BTH_MultiExplode_01;
        public PhantomSample sample_BTH_USpinAnt_01;
        public PhantomSample sample_BTH_USpinStartsNow_01;
        public PhantomSample sample_BTH_VO_PushToStart_01;
        public PhantomSample sample_BTH_VO_TimeToSpin_01;
        public PhantomSample sample_BTH_VO_TouchandSpin_01;
        public PhantomSample sample_BTH_WheelWinBox1CR_01;
        public PhantomSample sample_DH_CreditRackStop_01;
        public PhantomSample sample_DH_CreditRackSync_01;
        public PhantomSample sample_DH_FGLoop_01;
        public PhantomSample sample_DH_fx_ButtonPush_01;
        public PhantomSample sample_DH_IntroSound;
        public PhantomSample sample_DH_OutroTransition_02;
        public PhantomSample sample_DH_TransitionToWheel_01;
        public PhantomSample sample_DH_Wait_02;
        public PhantomSample sample_DH_WheelSpinMusic_01;
        public PhantomSample sample_HP_WheelFlare_FX;
        public PhantomSample sample_ReelStop_SmallVibration;
        /// <summary>
        /// Nine samples, indexed from 0 but named from 1 (index 0 is "ST1_BG_CR1").
        /// </summary>
        public PhantomSample[] samples_BaseGame_BangUps;
        /// <summary>
        /// Eighteen click samples; index k loads the click numbered k + 3.
        /// </summary>
        public PhantomSample[] samples_Wheel_PointerSample;
        public PhantomSample sample_BTH_VO_ThanksForPlaying_01;
        public PhantomSample sample_HP_WheelOutro;
        public PhantomSample sample_FireAnticipation;

        /// <summary>
        /// The outer array of three is allocated here, but InitializeAssets replaces the whole
        /// field with the array built by _pMechanicalLoader, so the shape that readers see is the
        /// loader's.
        /// </summary>
        public AnimatingAEComposition[][][] aeComp_MechOverlays = new AnimatingAEComposition[3][][];

        /// <summary>
        /// Constructed once with the fixed arguments 3 and 22; its only use here is to build
        /// aeComp_MechOverlays in InitializeAssets.
        /// </summary>
        private MechanicalReelLoader _pMechanicalLoader = new MechanicalReelLoader(3, 22);

        /// <summary>
        /// Passes the bundle and stage size to the base along with true; this constructor adds
        /// nothing of its own.
        /// </summary>
        public DiamondHeatAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) {}

        protected override void InitializeAssets()
        {
            // The base setup runs before any game-specific lookup.
            base.InitializeAssets();

            coordLoader_DiamondHeat = GetCoordLoader("DiamondHeat_Coords");
            mathLoader_DiamondHeat = GetMathLoader();

            PayLineConfig_DiamondHeat = new PaylineConfigData(GetTextAssetData("DiamondHeat_PaylineConfig"));

            // GetAeComposition is passed as a method group, so the loader resolves each overlay
            // name through this map's bundle lookup, using the two name fragments given here.
            aeComp_MechOverlays = _pMechanicalLoader.GetMechOverlays(GetAeComposition, "Reel", "_Reelstop");

            // The six helpers below each assign a separate set of fields and none reads another's
            // results.
            InitSymbols();

            InitSounds();

            InitTextures();

            InitAEComps();

            InitParticles();

            SetupFonts();
        }

        private void InitSounds()
        {
            sample_AlarmLoop_1Sec = GetPhantomSample("AlarmLoop_1Sec");
            sample_BTH_LogoExplode_01 = GetPhantomSample("BTH_LogoExplode_01");
            sample_BTH_LogoMove_01 = GetPhantomSample("BTH_LogoMove_01");
            sample_BTH_LogoShow_01 = GetPhantomSample("BTH_LogoShow_01");
            sample_BTH_MultiExplode_01 = GetPhantomSample("BTH_MultiExplode_01");
            sample_BTH_USpinAnt_01 = GetPhantomSample("BTH_USpinAnt_01");
            sample_BTH_USpinStartsNow_01 = GetPhantomSample("BTH_USpinStartsNow_01");
            sample_BTH_VO_PushToStart_01 = GetPhantomSample("BTH_VO_PushToStart_01");
            sample_BTH_VO_TimeToSpin_01 = GetPhantomSample("BTH_VO_TimeToSpin_01");
            sample_BTH_VO_TouchandSpin_01 = GetPhantomSample("BTH_VO_TouchandSpin_01");
            sample_BTH_WheelWinBox1CR_01 = GetPhantomSample("BTH_WheelWinBox1CR_01");
            sample_DH_CreditRackStop_01 = GetPhantomSample("DH_CreditRackStop_01");
            sample_DH_CreditRackSync_01 = GetPhantomSample("DH_CreditRackSync_01");
            sample_DH_FGLoop_01 = GetPhantomSample("DH_FGLoop_01");
            sample_DH_fx_ButtonPush_01 = GetPhantomSample("DH_fx_ButtonPush_01");
            sample_DH_IntroSound = GetPhantomSample("DH_IntroSound");
            sample_DH_OutroTransition_02 = GetPhantomSample("DH_OutroTransition_02");
            sample_DH_TransitionToWheel_01 = GetPhantomSample("DH_TransitionToWheel_01");
            sample_DH_Wait_02 = GetPhantomSample("DH_Wait_02");
            sample_DH_WheelSpinMusic_01 = GetPhantomSample("DH_WheelSpinMusic_01");
            sample_HP_WheelFlare_FX = GetPhantomSample("HP_WheelFlare_FX");
            sample_ReelStop_SmallVibration = GetPhantomSample("ReelStop_SmallVibration");

            // The loop runs i from 1 to Length and stores at i - 1, so names end in 1 to 9: i = 1
            // fills index 0 with "ST1_BG_CR1", and i = 9 fills index 8 with "ST1_BG_CR9". Changing
            // the array size changes which names are loaded.
            samples_BaseGame_BangUps = new PhantomSample[9];
            for (var i = 1; i <= samples_BaseGame_BangUps.Length; i++)
            {
                samples_BaseGame_BangUps[i - 1] = GetPhantomSample("ST1_BG_CR" + i);
            }

            // Index k maps to "WheelClick_" plus the three-digit number k + 3: index 0 is 003 and
            // index 17 is 020.
            samples_Wheel_PointerSample = new PhantomSample[18];

           samples_Wheel_PointerSample[0] = GetPhantomSample("WheelClick_003");
           samples_Wheel_PointerSample[1] = GetPhantomSample("WheelClick_004");
           samples_Wheel_PointerSample[2] = GetPhantomSample("WheelClick_005");
           samples_Wheel_PointerSample[3] = GetPhantomSample("WheelClick_006");
           samples_Wheel_PointerSample[4] = GetPhantomSample("WheelClick_007");
           samples_Wheel_PointerSample[5] = GetPhantomSample("WheelClick_008");
           samples_Wheel_PointerSample[6] = GetPhantomSample("WheelClick_009");
           samples_Wheel_PointerSample[7] = GetPhantomSample("WheelClick_010");
           samples_Wheel_PointerSample[8] = GetPhantomSample("WheelClick_011");
           samples_Wheel_PointerSample[9] = GetPhantomSample("WheelClick_012");
           samples_Wheel_PointerSample[10] = GetPhantomSample("WheelClick_013");
           samples_Wheel_PointerSample[11] = GetPhantomSample("WheelClick_014");
           samples_Wheel_PointerSample[12] = GetPhantomSample("WheelClick_015");
           samples_Wheel_PointerSample[13] = GetPhantomSample("WheelClick_016");
           samples_Wheel_PointerSample[14] = GetPhantomSample("WheelClick_017");
           samples_Wheel_PointerSample[15] = GetPhantomSample("WheelClick_018");
           samples_Wheel_PointerSample[16] = GetPhantomSample("WheelClick_019");
           samples_Wheel_PointerSample[17] = GetPhantomSample("WheelClick_020");

            sample_BTH_VO_ThanksForPlaying_01 = GetPhantomSample("BTH_VO_ThanksForPlaying_01");
            sample_HP_WheelOutro = GetPhantomSample("HP_WheelOutro");
            sample_FireAnticipation = GetPhantomSample("FireAnticipation");
       }
        #region InitSymbols

        private void InitSymbols()
        {
            // A key's position here is its index in both symbol arrays, so reordering keys moves
            // assets between slots. "Sym_Bonus" sits at both 9 and 10, so those two slots load
            // from the same key.
            var sKEY_SYM = new[]
            {
                "Sym_A",
                "Sym_A_Watermark",
                "Sym_B",
                "Sym_C",
                "Sym_D",
                "Sym_D_Watermark",
                "Sym_F",
                "Sym_E",
                "Sym_E_Watermark",
                "Sym_Bonus",
                "Sym_Bonus",
                "Sym_BlankAlpha"
            };

            // Both sizes and the loop bound are the literal 12, matching the key count; adding a
            // key means changing all three, or the loop will skip it or index past the array.
            animTileMap_MainStaticSymbols = new AnimatingTileMap[12];
            texture_MainSymbols = new PhantomTexture[12];

            for (int i = 0; i < 12; i++)
            {
                // Each tile map is built from a one-element key array, with null passed as the
                // second argument.
                animTileMap_MainStaticSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(new[] { sKEY_SYM[i] }), null);
                texture_MainSymbols[i] = GetPhantomTextureFromJSON(sKEY_SYM[i]);
            }
        }

        #endregion

        #region InitAEComps
        private void InitAEComps()
        {
            // Both background fields are loaded from the same composition name.
            aeComp_Background = GetAeComposition("BG_Background_AECompData");
            aeComp_ExBackground = GetAeComposition("BG_Background_AECompData");

            aeComp_Reel_Border = GetAeComposition("BG_Reelborder_AECompData");
            aeComp_Reel_BG = GetAeComposition("BG_ReelRectBG_AECompData");
            aeComp_BG_JackPotMeter = GetAeComposition("BG_Meter_AECompData");
            aeComp_Reel_Shadow = GetAeComposition("BG_ReelShadow_AECompData");
            aeComp_Reel_Curve = GetAeComposition("BG_ReelCurve_AECompData");

            aeComp_FG_Multiplier = GetAeComposition("FG_Multilier_AECompData");
            aeComp_FG_Reamining = GetAeComposition("FG_Remaining_AECompData");

            aeComp_Wheel = GetAeComposition("FG_Wheel_AECompData");

            aeComp_Wheel_Pointer = GetAeComposition("FG_WheelPointer_AECompData");
            // The pointer, the press-to-start prompts and the winner composition are set to loop
            // with SetLoopFlag. The winning-wedge effect further down uses SetLoops instead.
            aeComp_Wheel_Pointer.SetLoopFlag(true);

            aeComp_Wheel_BG = GetAeComposition("FG_WheelBG_AECompData");

            aeComp_FG_PressToStart = GetAeComposition("FG_PressToStrat_AECompData");
            aeComp_FG_PressToStart.SetLoopFlag(true);
            aeComp_BonusInfo = GetAeComposition("FG_5Freegame_AECompData");

            aeComp_Wheel_Strip = GetAeComposition("FG_WheelborderLine_AECompData");

            aeComp_BGSym_USpin = GetAeComposition("FG_Uspin_AECompData");
            aeComp_FGSym_USpin= GetAeComposition("FG_Bonuspay_AECompData");
            aeComp_Sym_WaterMark = GetAeComposition("Sym_WaterMark_AECompData");

            aeComp_YouWon_Static = GetAeComposition("FG_YouWonBannerStatic_AECompData");
            aeComp_YouWon_TransIn= GetAeComposition("FG_YouWonTransIn_AECompData");
            aeComp_YouWon_TransOut = GetAeComposition("FG_YouWonBannerWinner_AECompData");
            aeComp_YouWon_Shine1 = GetAeComposition("FG_YouWonBannerShine1_AECompData");
            aeComp_YouWon_Shine2 = GetAeComposition("FG_YouWonBannerShine2_AECompData");
            aeComp_YouWon_Shine3 = GetAeComposition("FG_YouWonBannerShine3_AECompData");

            aeComp_Wheel_WinnigWedge = GetAeComposition("FG_WedegeEFX_AECompData");
            aeComp_Wheel_WinnigWedge.SetLoops(true);

            aeComp_Wheel_Centre = GetAeComposition("FG_WheelMultipler_AECompData");
            aeComp_Wheel_PressToStart = GetAeComposition("FG_PresstostartWheel_AECompData");
            aeComp_Wheel_PressToStart.SetLoopFlag(true);
            aeComp_USPIN_PressToStart = GetAeComposition("FG_UspinInfo_AECompData");
            aeComp_USPIN_PressToStart.SetLoopFlag(true);

            aeComp_Winner = GetAeComposition("BG_Winner_AECompData");
            aeComp_Winner.SetLoopFlag(true);
        }

        /// <summary>
        /// Returns a new array of the same 28 composition names that InitAEComps loads, in a
        /// different order, with each position marked by its trailing comment.
        /// </summary>
        private string[] GetAECompFileNames()
        {
            var aeArray = new[]
            {
                "BG_Background_AECompData", //0

                "BG_Reelborder_AECompData", //1
                "BG_ReelRectBG_AECompData", //2
                "BG_ReelCurve_AECompData", //3
                "BG_ReelShadow_AECompData", //4
                "BG_Meter_AECompData", //5


                "FG_Multilier_AECompData", //6
                "FG_Remaining_AECompData", //7


                "FG_Wheel_AECompData", //8
                "FG_WheelBG_AECompData", //9
                "FG_WheelPointer_AECompData", //10
                "FG_Uspin_AECompData", //11
                "FG_5Freegame_AECompData", //12
                "FG_PressToStrat_AECompData", //13
                "FG_WheelborderLine_AECompData", //14
                "Sym_WaterMark_AECompData", //15

                "FG_WedegeEFX_AECompData", //16
                "FG_Bonuspay_AECompData", //17
                "FG_YouWonTransIn_AECompData", //18
                "FG_YouWonBannerWinner_AECompData", //19
                "FG_YouWonBannerStatic_AECompData", //20
                "FG_YouWonBannerShine1_AECompData", //21
                "FG_YouWonBannerShine2_AECompData", //22
                "FG_YouWonBannerShine3_AECompData", //23
                "FG_WheelMultipler_AECompData", //24
                "FG_UspinInfo_AECompData", //25
                "FG_PresstostartWheel_AECompData", //26
                "BG_Winner_AECompData" //27
            };
            return aeArray;
        }

        #endregion

        #region InitTextures
        private void InitTextures()
        {
            // Fixed three-slot array; the order here sets the indices callers use.
            texture_InfoText = new PhantomTexture[3];
            texture_InfoText[0] = GetPhantomTextureFromJSON("USPINTnfo");
            texture_InfoText[1] = GetPhantomTextureFromJSON("5xMuiltiplierInfo");
            texture_InfoText[2] = GetPhantomTextureFromJSON("JackpotWild");

            // Filled so that index n holds "(n+1)x_multiplier". For example, a multiplier of 3
            // reads index 2.
            texture_Watermark_Count = new PhantomTexture[5];
            texture_Watermark_Count[0] = GetPhantomTextureFromJSON("1x_multiplier");
            texture_Watermark_Count[1] = GetPhantomTextureFromJSON("2x_multiplier");
            texture_Watermark_Count[2] = GetPhantomTextureFromJSON("3x_multiplier");
            texture_Watermark_Count[3] = GetPhantomTextureFromJSON("4x_multiplier");
            texture_Watermark_Count[4] = GetPhantomTextureFromJSON("5x_multiplier");
            texture_SymbolDimmer = GetPhantomTextureFromJSON("Symbol_Dimmer");
            texture_Watermark_Sym= GetPhantomTextureFromJSON("Watermark_Sym");
            texture_Pointer = GetPhantomTextureFromJSON("Pointer");
            texture_ThanksforPlaying = GetPhantomTextureFromJSON("Thanksforplaying");
            texture_NowBonusPlay = GetPhantomTextureFromJSON("NowspiningBonusWheel");
            // The black backdrop texture is loaded from the "Shadow" key.
            texture_BlackBG = GetPhantomTextureFromJSON("Shadow");
        }
        #endregion

        #region SetupFonts
        private void SetupFonts()
        {

            // The win-amount and remaining-spins fonts are both built from the "Fg_" glyph prefix
            // in "Fonts1".
            font_FreeGame_WinAmount = GetPhantomFont("Fonts1", "Fg_");
            font_JackpotFont= GetPhantomFont("Fonts1", "PickWinFont_");

            font_FreeGame_Award= GetPhantomFont("Fonts1", "FgBlue_");
            font_FreeGame_Remaining = GetPhantomFont("Fonts1", "Fg_");
        }
        #endregion

        #region InitParticles
        private void InitParticles()
        {

            particle_FGReelFrame = GetParticleSystem("Reel_Particle");
            particle_USpinSymbol = GetParticleSystem("Reel_Aniticipation");
            particle_Wheel_WedgeAward = GetParticleSystem("WedgeEFX");
            // The wedge-award effect is set to loop, so it keeps running until something stops it.
            particle_Wheel_WedgeAward.SetLoopFlag(true);
            particle_Wheel_Award = GetParticleSystem("FG_Wins");
            particle_FG_Award = GetParticleSystem("Wheelwin");
            particle_Total_Award = GetParticleSystem("TotalBonuswin");
            particle_WaterWark = GetParticleSystem("WaterMark_EFX");
            particle_Multiplier = GetParticleSystem("Sparkle_Burst");

            particle_YouWon_Fire1 = GetParticleSystem("FG_WinsBurst");
            particle_YouWon_Fire2 = GetParticleSystem("WheelwinBurst");
            particle_YouWon_Fire3 = GetParticleSystem("TotalBonuswinburst");

            particle_BigWinCoin = new PhantomParticleSystem[2];
            particle_BigWinCoin[0] = GetParticleSystem("Coins");
            particle_BigWinCoin[1] = GetParticleSystem("CoinsAndBills");

            // Both big-win coin systems loop; the celebration code starts and stops their
            // animation.
            particle_BigWinCoin[0].SetLoopFlag(true);
            particle_BigWinCoin[1].SetLoopFlag(true);
        }
        #endregion
    }
}
