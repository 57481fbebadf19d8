using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.HotShotBlazingSevensProgressiveVideoCashWheel
{
	#if ENABLE_IL2CPP
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	#endif
	public class HotShotBlazingSevensProgressiveCashWheelAssetMap : AssetMap
	{
		// REEL 1-4 pTextures
		public PhantomTexture[] 				pTextures_ProMeters; 		// "POST_Petite_D50_032922" 36

		public PhantomTexture[] 				pTextures_ProLogo; 			// "POST_Petite_D58_032922" 32

		// Texture[] used on the "Payline" for GIGs that are paid on lines
		public PhantomTexture[] 				pTextures_PaylineTexture; 	// "POST_Petite_D70_032922" 16

		// REEL 2-5 AnimTileMaps
		public AnimatingTileMap[] 				pAnimTileMap_MainStaticSymbols;	// "POST_Petite_D46_032922" 25
												// "POST_Petite_D48_032922" 26
												// "POST_Petite_D49_032922" 27

		// HELP PAGES
		public PhantomSprite[][]				pSprites_MiniPayFonts;		// "HelpPageCash_MC1Text"	51 // "HelpPageCash_MC2Text"	52
												// "HelpPageCash_MC3Text"	53 // "HelpPageCash_MC4Text"	54
												// "HelpPageCash_MC5Text"	55 hidden so it doesn't stream in

		// GIG SPRITES
		public PhantomSprite[]					pSprites_ProMeters; 		// "POST_Petite_D43_032922" 28 // "POST_Petite_D44_032922" 29
												// "POST_Petite_D45_032922" 30 // "POST_Petite_D46Copy_032922" 31
												// "POST_Petite_D46Copy2_032922" 32

		public PhantomSprite[] 					pSprites_GigWinFonts;		// "POST_Petite_D38_032922" 8  // "POST_Petite_D39_032922" 10
												// "POST_Petite_D40_032922" 18 // "POST_Petite_D42_032922" 27
												// "POST_Petite_D41_032922" 26

		public AnimatingAEComposition[]			pAEcomps_HelpPages;			// "POST_Petite_D10_032922" HelpPageCash_HelpPages 27
												// "POST_Petite_D8_032922" 48 // "POST_Petite_D7_032922" 46
												// "POST_Petite_D6_032922" 43 // "POST_Petite_D5_032922" 41		

		public AnimatingAEComposition[]			pAEComps_MiniPays;			// "POST_Petite_D102_032922" 42 // "POST_Petite_D103_032922" 45
												// "POST_Petite_D104_032922" 46 // "POST_Petite_D105_032922" 47
												// "POST_Petite_D106_032922" 48

		public AnimatingAEComposition[]			pAEComps_MiniPayline;		// "POST_Petite_D40_032922" 12 // "POST_Petite_D45_032922" 30
												// "POST_Petite_D60_032922" 64 // "POST_Petite_D65_032922" 78
												// "POST_Petite_D70_032922" 92
		
		public AnimatingAEComposition 			pAEComp_FirePayBoxAECompData;				// "FirePayBox" 20

		public AnimatingAEComposition 			pAEComp_GigPayLineAECompData;				// "POST_Petite_D48_032922" 26

		public AnimatingAEComposition 			pAEComp_GigReelOverlayAECompData;		// "POST_Petite_D43_032922" 6 // "POST_Petite_D44_032922" 11

		public AnimatingAEComposition 			pAEComp_GigWinMeterAECompData;			// "POST_Petite_D35_032922" 3  

		public AnimatingAEComposition  			pAEComp_ReelPlateAECompData;				// "ReelPlate" 1

		public AnimatingAEComposition 			pAEComp_SymbolAAECompData;				// "SymbolA" 2  

		public AnimatingAEComposition 			pAEComp_SymbolBAECompData;				// "SymbolB" 4  

		public AnimatingAEComposition			pAEComp_SymbolEAECompData;				// "SymbolE" 4  

		public AnimatingAEComposition			pAEComp_SymbolGigBonusAECompData;			// "SymbolGigBonus" 5  

		public AnimatingAEComposition			pAEComp_TopAwardAECompData;				// "POST_Petite_D30_032922" 19

		public AnimatingAEComposition			pAEComp_TopAwardMeterAECompData;			// "POST_Petite_D35_032922" 25

		public AnimatingAEComposition			pAEComp_WheelFeatureBackgroundAECompData;	// "POST_Petite_D12_032922" 33 

		public AnimatingAEComposition			pAEComp_WheelFeatureIndicatorAECompData;	// "POST_Petite_D19_032922" 13

		public AnimatingAEComposition			pAEComp_WheelFeatureOpenTransitionAECompData; // "POST_Petite_D17_032922" 30

		public AnimatingAEComposition			pAEComp_WheelFeatureOutroTransitionAECompData; // "POST_Petite_D18_032922" 31

		public AnimatingAEComposition			pAEComp_WheelFeaturePressToStartAECompData; // "POST_Petite_D15_032922" 22

		public AnimatingAEComposition			pAEComp_WheelFeatureWheelAECompData;		// "POST_Petite_D20_032922" 14

		public AnimatingAEComposition			pAEComp_SevenHighlightAECompData;			// "SevenHighlight" 2

		// PARTICLE SYSTEMS

		public PhantomParticleSystem			pParticleSystem_BellSparkle;			// "BellSparkle" 3  

		public PhantomParticleSystem			pParticleSystem_FirePayBox;			// "FirePayboxExplosion" 22

		public PhantomParticleSystem			pParticleSystem_TopAwardBGExplosion;		// "POST_Petite_D31_032922" 21

		public PhantomParticleSystem			pParticleSystem_TopAwardBGExplosionEnding; // "POST_Petite_D32_032922" 22

		public PhantomParticleSystem			pParticleSystem_TopAwardMeterExplosion;	// "POST_Petite_D36_032922" 29

		public PhantomParticleSystem			pParticleSystem_WheelFeatureOpenBackground;	// "POST_Petite_D13_032922" 35

		public PhantomParticleSystem			pParticleSystem_WheelFeatureOutroBackground; // "POST_Petite_D14_032922" 36

		public PhantomParticleSystem			pParticleSystem_WinBurn;					// "POST_Petite_D37_032922" 31

		public PhantomParticleSystem			pParticlesSystem_FlamingSevens;			// "POST_Petite_D50_032922" 39

		// FONTS

		public PhantomFont						pFont_GigWinFont;		// "POST_Petite_D34_032922" 24

		public PhantomFont						pFont_MiniPayFont;  	// "HelpPageCash_Page3_Mini_x2_Pays" 55

		public PhantomFont						pFont_ProFont;			// "POST_Petite_D34_032922" 24

		public PhantomFont						pFont_TallyFont;		// "POST_Petite_D28_032922" 8

		public PhantomFont						pFont_TopAwardFont;		// "POST_Petite_D34_032922" 27

		// BONUS SAMPLES

		public PhantomSample[]					pSamples_ReelSpins;		// "sfx/rs1"
		public PhantomSample[]					pSamples_GIGTriggerSounds;	// "sfx/progressive_winbell_1"
		public PhantomSample[] 					pSamples_GIGAnt;		// "sfx/gig_ant1"
		public PhantomSample[] 					pSamples_GIGIntro;		// sfx/"Trip1"
		public PhantomSample[] pSamples_GIGScat;		// "sfx/scat1"
		public PhantomSample	pSample_Bell;	         	// "sfx/Bell"
		public PhantomSample 	pSample_bonus_trigger_hot_shot;
		public PhantomSample 	pSample_cash_wheel_hit;	// "sfx/cash_wheel_hit"
		public PhantomSample 	pSample_Explosion;
		public PhantomSample 	pSample_Explosion_SFX;
		public PhantomSample 	pSample_gig_reelspin;
		public PhantomSample 	pSample_introj;
		public PhantomSample 	pSample_jackpot_vox;
		public PhantomSample 	pSample_loopj;
		public PhantomSample 	pSample_outro;
		public PhantomSample 	pSample_paytable_up5;
		public PhantomSample 	pSample_pinball_hit;
		public PhantomSample 	pSample_reelstop;
		public PhantomSample 	pSample_rollup;
		public PhantomSample 	pSample_rollupSnap;
		public PhantomSample 	pSample_RW_Congratulations;
		public PhantomSample 	pSample_RW_Congratulations_loop;
		public PhantomSample 	pSample_RW_WheelSpin_01d;
		public PhantomSample 	pSample_RW_WheelStop_01;
		public PhantomSample 	pSample_small_reelstop;
		public PhantomSample 	pSample_spinloop;
		public PhantomSample 	pSample_start;
		public PhantomSample 	pSample_Transition;
		public PhantomSample 	pSample_wait_loop1;
		public PhantomSample 	pSample_Wind_up;




        public PhantomSample 	pSample_HSCW_GameIntro;	// "sfx/GameIntro"		

		
		public CoordLoader					pCoordLoader_HotShotBlazingSevensProgressiveCashWheel; // "Coords/HotShotCashWheel"

		public MathLoader					pMathLoader_HotShotBlazingSevensProgressiveCashWheel; 


		public HotShotBlazingSevensProgressiveCashWheelAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) 
			: base (pBundle, stageWidth, stageHeight, true)
		{

			
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			
			// #301 SYMBOL ART : 12 Graphics
			// array is needed to make it easier to access later.

			string[] strCommaC = { "SymbolC" };
			string[] strCommaD = { "SymbolD" };
			string[] strCommaF = { "SymbolF" };
			string[] strCommaG = { "SymbolG" };
			string[] strCommaBlazing = { "SymbolBlazing" };
			string[] strCommaDiamond = { "SymbolDiamond" };
			string[] strCommaTriple = { "SymbolTriple" };
			string[] strCommaDouble = { "SymbolDouble" };
			string[] strCommaBlazingSeven = { "SymbolBlazingSeven" };


			pAnimTileMap_MainStaticSymbols = new AnimatingTileMap[49];
			// the gap
			pAnimTileMap_MainStaticSymbols[0] = new AnimatingTileMap(null, null);
			// the gap
			pAnimTileMap_MainStaticSymbols[1] = new AnimatingTileMap(null, null);
			// SymbolC
			pAnimTileMap_MainStaticSymbols[2] = new AnimatingTileMap(GetPhantomTileMap(strCommaC), null);
			// SymbolD
			pAnimTileMap_MainStaticSymbols[3] = new AnimatingTileMap(GetPhantomTileMap(strCommaD), null);
			// the gap
			pAnimTileMap_MainStaticSymbols[4] = new AnimatingTileMap(null, null);
			// SymbolF
			pAnimTileMap_MainStaticSymbols[5] = new AnimatingTileMap(GetPhantomTileMap(strCommaF), null);
			// SymbolG
			pAnimTileMap_MainStaticSymbols[6] = new AnimatingTileMap(GetPhantomTileMap(strCommaG), null);
			// SymbolBlazing
			pAnimTileMap_MainStaticSymbols[7] = new AnimatingTileMap(GetPhantomTileMap(strCommaBlazing), null);
			// SymbolDiamond
			pAnimTileMap_MainStaticSymbols[8] = new AnimatingTileMap(GetPhantomTileMap(strCommaDiamond), null);
			// SymbolDouble
			pAnimTileMap_MainStaticSymbols[9] = new AnimatingTileMap(GetPhantomTileMap(strCommaDouble), null);
			// SymbolTriple
			pAnimTileMap_MainStaticSymbols[10] = new AnimatingTileMap(GetPhantomTileMap(strCommaTriple), null);
			// SymbolBlazingSeven
			pAnimTileMap_MainStaticSymbols[11] = new AnimatingTileMap(GetPhantomTileMap(strCommaBlazingSeven), null);

			// #301 CUSTOM GIG SYMBOL ART	     
			SetupBlazingGigSymbolArt(pAnimTileMap_MainStaticSymbols);
			SetupDiamondGigSymbolArt(pAnimTileMap_MainStaticSymbols);
			SetupDoubleGigSymbolArt(pAnimTileMap_MainStaticSymbols);
			SetupTripleGigSymbolArt(pAnimTileMap_MainStaticSymbols);
			SetupBlazingSevenGigSymbolArt(pAnimTileMap_MainStaticSymbols);

			pTextures_ProMeters = new PhantomTexture[5]; 
			pTextures_ProMeters[0] = GetPhantomTextureFromJSON("ProMeterBlazing"); // "POST_Petite_D50_032922"  // #302 GIG 2
			pTextures_ProMeters[1] = GetPhantomTextureFromJSON("ProMeterDiamond");// "POST_Petite_D50_032922"  // #302 GIG 3
			pTextures_ProMeters[2] = GetPhantomTextureFromJSON("ProMeterDouble");// "POST_Petite_D50_032922"  // #302 GIG 4
			pTextures_ProMeters[3] = GetPhantomTextureFromJSON("ProMeterTriple");// "POST_Petite_D50_032922"  // #302 GIG 5
			pTextures_ProMeters[4] = GetPhantomTextureFromJSON("ProMeterBlazingSeven");// "POST_Petite_D50_032922"  // #302 GIG 6

			pTextures_ProLogo = new PhantomTexture[5];
			pTextures_ProLogo[0] = GetPhantomTextureFromJSON("ProLogoBlazing"); // "POST_Petite_D58_032922" // #302 GIG 2
			pTextures_ProLogo[1] = GetPhantomTextureFromJSON("ProLogoDiamond");// "POST_Petite_D58_032922" // #302 GIG 3 fire
			pTextures_ProLogo[2] = GetPhantomTextureFromJSON("ProLogoDouble");// "POST_Petite_D58_032922" // #302 GIG 4 fire
			pTextures_ProLogo[3] = GetPhantomTextureFromJSON("ProLogoTriple");// "POST_Petite_D58_032922" // #302 GIG 5
			pTextures_ProLogo[4] = GetPhantomTextureFromJSON("ProLogoBlazingSeven");// "POST_Petite_D58_032922" // #302 GIG 6

			pTextures_PaylineTexture = new PhantomTexture[5];
			pTextures_PaylineTexture[0] = GetPhantomTextureFromJSON("GigPayLine"); // "POST_Petite_D70_032922"  //  14// #302 GIG 2
			pTextures_PaylineTexture[1] = GetPhantomTextureFromJSON("GigPayDiamond");// "POST_Petite_D70_032922"  //  14// #302 GIG 3
			pTextures_PaylineTexture[2] = GetPhantomTextureFromJSON("GigPayLine"); // "POST_Petite_D70_032922"  //  14// #302 GIG 4
			pTextures_PaylineTexture[3] = GetPhantomTextureFromJSON("GigPayLine"); // "POST_Petite_D70_032922"  //  14// #302 GIG 5
			pTextures_PaylineTexture[4] = GetPhantomTextureFromJSON("GigPayLine"); // "POST_Petite_D70_032922"  //  14// #302 GIG 6

			// HELP SCREEN ANIMS
			pAEcomps_HelpPages = new AnimatingAEComposition[5];
			pAEcomps_HelpPages[0] = GetAeComposition("HelpScreen_Help1_AECompData");
			pAEcomps_HelpPages[1] = GetAeComposition("HelpScreen_Page2_AECompData");
			pAEcomps_HelpPages[2] = GetAeComposition("HelpScreen_Page3_AECompData");
			pAEcomps_HelpPages[3] = GetAeComposition("HelpScreen_Page4_AECompData");
			pAEcomps_HelpPages[4] = GetAeComposition("HelpScreen_Page5_AECompData");

			// THE 5 GIG PAYLINES
			pAEComps_MiniPayline = new AnimatingAEComposition[5];
			pAEComps_MiniPays = new AnimatingAEComposition[5];

			for ( int i = 0; i < pAEComps_MiniPayline.Length; ++i )
			{
				pAEComps_MiniPayline[i] = GetAeComposition("MiniPayCoord_MiniPay" + (i+1).ToString() + "_AECompData");
				pAEComps_MiniPays[i] = GetAeComposition("MiniPay" + (i+1).ToString() + "AECompData");

			}

//			#87 GAME ART GIG 2
			pAEComp_FirePayBoxAECompData = GetAeComposition("FirePayBoxAECompData");
//			#46 GAME ART GIG 2
			pAEComp_GigPayLineAECompData = GetAeComposition("GigPayLineAECompData");
//			#43 #44  GAME ART GIG 2
			pAEComp_GigReelOverlayAECompData = GetAeComposition("GigReelOverlayAECompData");
//			#35
			pAEComp_GigWinMeterAECompData = GetAeComposition("GigWinMeterAECompData");
			pAEComp_ReelPlateAECompData = GetAeComposition("ReelPlate_ReelPlate_AECompData");
			pAEComp_SymbolAAECompData = GetAeComposition("SymbolAAECompData");
			pAEComp_SymbolBAECompData = GetAeComposition("SymbolBAECompData");
			pAEComp_SymbolEAECompData = GetAeComposition("SymbolEAECompData");
			pAEComp_SymbolGigBonusAECompData = GetAeComposition("SymbolGigBonusAECompData");
//			#30 GIG 2 LOGO
			pAEComp_TopAwardAECompData = GetAeComposition("TopAwardAECompData");
//			#32 JACKPOT CELEBRATION
			pAEComp_TopAwardMeterAECompData = GetAeComposition("TopAwardMeterAECompData");
//			#12 POST PETITE
			pAEComp_WheelFeatureBackgroundAECompData = GetAeComposition("WheelFeatureBackgroundAECompData");
//			#19 POST PETITE
			pAEComp_WheelFeatureIndicatorAECompData = GetAeComposition("WheelFeatureIndicatorAECompData");
//			#17 POST PETITE
			pAEComp_WheelFeatureOpenTransitionAECompData = GetAeComposition("WheelFeatureOpenTransitionAECompData");
//			#	18
			pAEComp_WheelFeatureOutroTransitionAECompData = GetAeComposition("WheelFeatureOutroTransitionAECompData");
//			#	15
			pAEComp_WheelFeaturePressToStartAECompData = GetAeComposition("WheelFeaturePressToStartAECompData");
//			#20
			pAEComp_WheelFeatureWheelAECompData = GetAeComposition("WheelFeatureWheelAECompData");

//			#89 SYMBOL HIGHLIGHT
			pAEComp_SevenHighlightAECompData = GetAeComposition("SevenHighlightAECompData");

			// PARTICLES SYSTEMS

//			#37 BONUS SPARKLES
			pParticleSystem_BellSparkle = GetParticleSystem("BellSparkle");

			// #87 GAME ART GIG FIRE
			pParticleSystem_FirePayBox = GetParticleSystem("FirePayBox");
			// #21 GIG 2 QUEST FALLOUT
			pParticleSystem_TopAwardBGExplosion = GetParticleSystem("TopAwardBGExplosion");
			// #31
			pParticleSystem_TopAwardBGExplosionEnding = GetParticleSystem("TopAwardBGExplosionEnding");
			// #29 JACKPOT CELEBRATION
			pParticleSystem_TopAwardMeterExplosion = GetParticleSystem("TopAwardMeterExplosion");
			// #35
			pParticleSystem_WheelFeatureOpenBackground = GetParticleSystem("WheelFeatureOpenBackground");
			// #36
			pParticleSystem_WheelFeatureOutroBackground = GetParticleSystem("WheelFeatureOutroBackground");
			// #31 POST PETITE
			pParticleSystem_WinBurn = GetParticleSystem("WinBurn");
			// #? GIG 2
			pParticlesSystem_FlamingSevens = GetParticleSystem("FlamingSevens");

		    pFont_GigWinFont = GetPhantomFont("Font1", "GigWinFont_");
		    pFont_MiniPayFont = GetPhantomFont("Font1", "MiniPayFont_");
		    pFont_ProFont = GetPhantomFont("Font1", "ProFont_");
		    pFont_TallyFont = GetPhantomFont("Font1", "TallyFont_");
		    pFont_TopAwardFont = GetPhantomFont("Font1", "TopAwardFont_");

			pSamples_ReelSpins = new PhantomSample[7];
			for ( int i = 0; i < pSamples_ReelSpins.Length; ++i )
			{
				pSamples_ReelSpins[i] = GetPhantomSample("rs" + (i+1).ToString(), true);
			}
			pSamples_GIGTriggerSounds = new PhantomSample[5];
			for ( int i = 0; i < pSamples_GIGTriggerSounds.Length; ++i )
			{
				pSamples_GIGTriggerSounds[i] = GetPhantomSample("progressive_winbell_" + (i+1).ToString(), true);
			}
			pSamples_GIGAnt = new PhantomSample[3];
			for ( int i = 0; i < pSamples_GIGAnt.Length; ++i )
			{
				pSamples_GIGAnt[i] = GetPhantomSample("gig_ant" + (i+1).ToString(), true);
			}
			pSamples_GIGScat = new PhantomSample[5];
			pSamples_GIGScat[0] = GetPhantomSample("scat1", true);
			pSamples_GIGScat[1] = GetPhantomSample("scat2", true);
			pSamples_GIGScat[2] = new PhantomSample();
			pSamples_GIGScat[3] = GetPhantomSample("scat4", true);
			pSamples_GIGScat[4] = GetPhantomSample("scat5", true);

			pSamples_GIGIntro = new PhantomSample[5];
			pSamples_GIGIntro[0] = GetPhantomSample("Trip1", true);
			pSamples_GIGIntro[1] = GetPhantomSample("DimndLn1", true);
			pSamples_GIGIntro[2] = GetPhantomSample("DJ1", true);
			pSamples_GIGIntro[3] = GetPhantomSample("TJ1", true);
			pSamples_GIGIntro[4] = GetPhantomSample("7xPay1", true);

			pSample_Bell = GetPhantomSample("Bell", true);
	        

			pSample_bonus_trigger_hot_shot = GetPhantomSample("bonus_trigger_hot_shot", true);
			pSample_cash_wheel_hit = GetPhantomSample("cash_wheel_hit", true);
			pSample_Explosion = GetPhantomSample("explosion", true);
			pSample_Explosion_SFX = GetPhantomSample("explosion_sfx", true);
			pSample_gig_reelspin = GetPhantomSample("gig_reelspin", true);
			pSample_introj = GetPhantomSample("introj", true);
			pSample_jackpot_vox = GetPhantomSample("jackpot_vox", true);
			pSample_loopj = GetPhantomSample("loopj", true);
			pSample_loopj.bUseNewSoundFunctionality = true;
			pSample_outro = GetPhantomSample("outro", true);
			pSample_paytable_up5 = GetPhantomSample("paytable_up5", true);
			pSample_pinball_hit = GetPhantomSample("pinball_hit", true);
			pSample_reelstop = GetPhantomSample("reelstop", true);
			pSample_rollup = GetPhantomSample("rollup", true);
			pSample_rollupSnap = GetPhantomSample("rollupSnap", true);
			pSample_RW_Congratulations = GetPhantomSample("RW_Congratulations_Stinger", true);
			pSample_RW_Congratulations_loop = GetPhantomSample("RW_Congratulations_loop", true);
			pSample_RW_WheelSpin_01d = GetPhantomSample("RW_WheelSpin_01d", true);
			pSample_RW_WheelStop_01 = GetPhantomSample("RW_WheelStop_01", true);
			pSample_small_reelstop = GetPhantomSample("small_reelstop", true);
			pSample_spinloop = GetPhantomSample("spinloop", true);
			pSample_start = GetPhantomSample("start", true);
			pSample_Transition = GetPhantomSample("RW_Transition", true);
			pSample_wait_loop1 = GetPhantomSample("wait_loop1", true);
			pSample_Wind_up = GetPhantomSample("wind_up_7sec", true);
			pSample_HSCW_GameIntro = GetPhantomSample("HSCW_GameIntro", true);

			pCoordLoader_HotShotBlazingSevensProgressiveCashWheel = GetCoordLoader("HotShotCashWheel");
			pMathLoader_HotShotBlazingSevensProgressiveCashWheel = GetMathLoader();

		}


		// REEL 2 GIG
		private void SetupBlazingGigSymbolArt(AnimatingTileMap[] pAnimTileMap)
		{
			pAnimTileMap[12] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigE" }), null);
			pAnimTileMap[13] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigF" }), null);
			pAnimTileMap[14] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigG" }), null);
			pAnimTileMap[15] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigJ" }), null);
			pAnimTileMap[16] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigI" }), null);
			pAnimTileMap[17] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigBlank" }), null);
		}

		// REEL 3 GIG
		private void SetupDiamondGigSymbolArt(AnimatingTileMap[] pAnimTileMap)
		{
			pAnimTileMap[18] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigG" }), null);
			pAnimTileMap[19] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigBlank" }), null);
			pAnimTileMap[20] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigH" }), null);
			pAnimTileMap[21] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigBlank" }), null);
			pAnimTileMap[22] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigK" }), null);
			pAnimTileMap[23] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigL" }), null);
			pAnimTileMap[24] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigM" }), null);
			pAnimTileMap[25] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigBlank" }), null);
			pAnimTileMap[26] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigBlank" }), null);
		}

		// REEL 4 GIG
		private void SetupDoubleGigSymbolArt(AnimatingTileMap[] pAnimTileMap)
		{
			pAnimTileMap[27] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigC" }), null);
			pAnimTileMap[28] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigE" }), null);
			pAnimTileMap[29] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigF" }), null);
			pAnimTileMap[30] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigG" }), null);
			pAnimTileMap[31] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigJ" }), null);
			pAnimTileMap[32] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigI" }), null);
			pAnimTileMap[33] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigBlank" }), null);
		}

		// REEL 5 GIG
		private void SetupTripleGigSymbolArt(AnimatingTileMap[] pAnimTileMap)
		{
			pAnimTileMap[34] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigB" }), null);
			pAnimTileMap[35] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigE" }), null);
			pAnimTileMap[36] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigF" }), null);
			pAnimTileMap[37] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigG" }), null);
			pAnimTileMap[38] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigJ" }), null);
			pAnimTileMap[39] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigI" }), null);
			pAnimTileMap[40] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigBlank" }), null);
		}

		// REEL 6 GIG
		private void SetupBlazingSevenGigSymbolArt(AnimatingTileMap[] pAnimTileMap)
		{
			pAnimTileMap[41] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigA" }), null);
			pAnimTileMap[42] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigG" }), null);
			pAnimTileMap[43] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigK" }), null);
			pAnimTileMap[44] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigL" }), null);
			pAnimTileMap[45] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigM" }), null);
			pAnimTileMap[46] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigD" }), null);
			pAnimTileMap[47] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigBonus" }), null);
			pAnimTileMap[48] = new AnimatingTileMap(GetPhantomTileMap(new string[] { "SymbolGigBlank" }), null);
		}

		public PhantomPoint GetCenterScreenPoint()
		{
			return pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(0).Center();
		}

		public PhantomSprite GetReelPlate()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_ReelPlateAECompData, GetCenterScreenPoint(), 1.0f);
		}


		public PhantomSprite[] GetHelpPages()
		{
			PhantomSprite[] pArray = new PhantomSprite[pAEcomps_HelpPages.Length];
			for (int i = 0; i < pArray.Length; i++)
			{
				pArray[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEcomps_HelpPages[i], GetCenterScreenPoint(), 1.0f);
			}
			
			return pArray;
		}

		public PhantomSample GetReelStopSample()
		{
			return pSample_reelstop;
		}

		public PhantomSample GetIntroMusicSample()
		{
			return pSample_HSCW_GameIntro;
		}

		public PhantomSprite[] GetBellSparkleForPayline()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];
			for (int i = 0; i < pArray.Length; i++)
			{
				pArray[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BellSparkle.Clone(), GetCenterScreenPoint(), 1.0f, true, true);
			}
			
			return pArray;
		}

		public AnimatingAEComposition GetBellAEcomp(int i, PhantomSprite pSprite)
		{

			AnimatingAEComposition pAEcomp = pAEComp_SymbolEAECompData.Clone();
			pAEcomp.ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BellSparkle.Clone(), GetCenterScreenPoint(), 1.0f, false, true), false);
			pAEcomp.SetAttachedLayersToAnimateSimultaneously(true);
			return pAEcomp;
		}

		public PhantomSprite[] GetProMetersSprites()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];			
			for (int i = 0; i < pArray.Length; i++)
			{
				pArray[i] = PhantomSpriteFactory.CreateTextureSprite(pTextures_ProMeters[i], GetMeterPoints(i), 1.0f);
			}

			
			
			return pArray;
		}

		private PhantomPoint GetMeterPoints(int i)
		{
			// #"POST_Petite_D50_032922" replacment linux style
			PhantomPoint pPoint = new PhantomPoint();
			switch (i)
			{
				case 0:
					pPoint = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(7).Center();
					break;
				case 1:
					pPoint = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(8).Center();
					break;
				case 2:
					pPoint = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(9).Center();
					break;
				case 3:
					pPoint = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(10).Center();
					break;
				case 4:
					pPoint = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(11).Center();
					break;
				default:
					break;
			}
			return pPoint;
		}

		public PhantomSprite[] GetProMetersFontSprites()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];

			for (int i = 0; i < pArray.Length; i++)
			{
				PhantomRect rArea = GetMeterFontPoints(i);
				
				PhantomPoint pPoint = rArea.Center();
				
				pArray[i] = PhantomSpriteFactory.CreateFontSprite(pFont_ProFont, pPoint, 1.0f, string.Empty, rArea.w);
			}
			
			return pArray;
		}

		public PhantomSprite[] GetMiniPayProMeterFonts()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];

			for (int i = 0; i < pArray.Length; i++)
			{
				PhantomRect rArea = GetMeterFontPoints(i);
				
				PhantomPoint pPoint = rArea.Center();
				
				pArray[i] = PhantomSpriteFactory.CreateFontSprite(pFont_ProFont, pPoint, 0.0f, string.Empty, rArea.w);
			}
			
			return pArray;
		}

		private PhantomRect GetMeterFontPoints(int i)
		{
			PhantomRect pRect = new PhantomRect();
			switch (i)
			{
				case 0:
					pRect = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(12);
					break;
				case 1:
					pRect = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(13);
					break;
				case 2:
					pRect = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(14);
					break;
				case 3:
					pRect = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(15);
					break;
				case 4:
					pRect = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(16);
					break;
				default:
					break;
			}
			
			return pRect;
		
		}

		public PhantomSprite[] GetPayBoxAnimationSprites()
		{
			PhantomSprite[] pSprites = new PhantomSprite[5];
			for(int i = 0; i < pSprites.Length; i++)
			{

				AnimatingAEComposition pAE = pAEComp_FirePayBoxAECompData.Clone();
				PhantomSprite ps = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_FirePayBox.Clone(), GetCenterScreenPoint(), 1.0f, false, true);
				pAE.ReplaceLayerWithPhantomSprite(0, ps, false);
				pAE.SetAttachedLayersToAnimateSimultaneously(true);
				pAE.SetLoopFlag(true, -1);
				pSprites[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAE, new PhantomPoint(), 1f);
			}

			return pSprites;
		}

		public PhantomSprite[] GetSymbolAHighlighterSprites()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];
			for (int i = 0; i < pArray.Length; i++)
			{
				pArray[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_SevenHighlightAECompData.Clone(), GetCenterScreenPoint(), 0.0f);
			}
			return pArray;
		}

		public PhantomSprite GetTopAwardSprite()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_TopAwardAECompData, GetCenterScreenPoint(), 0f);
		}

		public PhantomSprite GetTopAwardMeterSprite()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_TopAwardMeterAECompData, GetCenterScreenPoint(), 0f);
		}

		public PhantomSprite GetTopAwardParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_TopAwardBGExplosion, GetCenterScreenPoint(), 0f, true, true);
		}

		public PhantomSprite GetTopAwardParticleEnding()
		{
			return PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_TopAwardBGExplosionEnding, GetCenterScreenPoint(), 0f, true, true);
		}

		public PhantomSprite GetTopAwardMeterExplosion()
		{
			return PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_TopAwardMeterExplosion, GetCenterScreenPoint(), 0f, true, true);
		}

        public PhantomSprite GetTopAwardMeterFontSprite()
        {
        	PhantomRect rArea = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(27);
        
        	PhantomPoint pPoint = rArea.Center();
        	
        	return PhantomSpriteFactory.CreateFontSprite(pFont_TopAwardFont, pPoint, 0.0f, string.Empty, rArea.w);
        }
        
		public PhantomSprite GetTopAwardNumberOfSymbolsSprites(int iNumberOfSymbols)
		{
			PhantomSprite pPS = new PhantomSprite();
			pPS = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("TopAwardNumber" + iNumberOfSymbols.ToString()), new PhantomPoint(), 1f);
				
			return pPS;
		}

		public PhantomSprite GetTopAwardFlamingSevensSprite()
		{
			return PhantomSpriteFactory.CreateParticleSprite(pParticlesSystem_FlamingSevens, GetCenterScreenPoint(), 0f, true, true);
		}

		public PhantomSprite GetWheelBGSprite()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_WheelFeatureBackgroundAECompData, GetCenterScreenPoint(), 0.0f);
		}

		public PhantomSprite GetWheelFeatureTransitions(bool bEntering)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite((bEntering == true) ? pAEComp_WheelFeatureOpenTransitionAECompData : pAEComp_WheelFeatureOutroTransitionAECompData, GetCenterScreenPoint(), 0.0f);
		}

		public PhantomSprite GetWheel()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_WheelFeatureWheelAECompData, pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(17).Center(), 0.0f);
		}

		public PhantomSprite GetWheelPressToStart()
		{
			pAEComp_WheelFeaturePressToStartAECompData.SetLoopFlag(true, -1);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_WheelFeaturePressToStartAECompData, GetCenterScreenPoint(), 0.0f);
		}

		public PhantomSprite GetWheelIndicator()
		{
			pAEComp_WheelFeatureIndicatorAECompData.SetLoopFlag(true, -1);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_WheelFeatureIndicatorAECompData, GetCenterScreenPoint(), 0.0f);
		}

		public PhantomSprite GetWheelOpenParticle(bool bEntering)
		{
			return PhantomSpriteFactory.CreateParticleSprite((bEntering == true) ? pParticleSystem_WheelFeatureOpenBackground : pParticleSystem_WheelFeatureOutroBackground, GetCenterScreenPoint(), 1.0f, true, true);
		}

        public PhantomSprite GetWheelTallyFont()
        {
        	PhantomRect rArea = pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(19);
        
        	PhantomPoint pPoint = rArea.Center();
        	
        	return PhantomSpriteFactory.CreateFontSprite(pFont_TallyFont, pPoint, 0.0f, string.Empty, rArea.w);
        }

		public PhantomSample GetTopAwardTriggerSound()
		{
			return pSample_Explosion;
		}

		public PhantomSample GetTopAwardPlayingSound()
		{
			return pSample_Explosion_SFX;
		}

		public PhantomSprite[] GetGigMiniPays()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];
			PhantomSprite[] pGigMiniPAyLines = GetGIGMiniPaylines();

			pSprites_ProMeters = GetMiniPayProMeterFonts();

			for (int i = 0; i < pArray.Length; i++)
			{		
				AnimatingAEComposition pAEcomp = pAEComps_MiniPays[i];
				if (i == 0)
				{
					pAEcomp.ReplaceLayerWithPhantomSprite(1, pGigMiniPAyLines[i], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(2, pSprites_MiniPayFonts[i][0], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(3, pSprites_MiniPayFonts[i][1], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(4, pSprites_MiniPayFonts[i][2], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(5, pSprites_MiniPayFonts[i][3], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(6, pSprites_MiniPayFonts[i][4], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(7, pSprites_MiniPayFonts[i][5], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(9, pSprites_ProMeters[i], false);
				}
				else if (i == 1)
				{
					pAEcomp.ReplaceLayerWithPhantomSprite(1, pGigMiniPAyLines[i], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(2, pSprites_MiniPayFonts[i][0], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(3, pSprites_MiniPayFonts[i][1], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(4, pSprites_MiniPayFonts[i][2], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(5, pSprites_MiniPayFonts[i][3], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(6, pSprites_MiniPayFonts[i][4], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(7, pSprites_MiniPayFonts[i][5], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(8, pSprites_MiniPayFonts[i][6], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(9, pSprites_MiniPayFonts[i][7], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(10, pSprites_MiniPayFonts[i][8], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(12, pSprites_ProMeters[i], false);
				}
				else
				{
					pAEcomp.ReplaceLayerWithPhantomSprite(1, pGigMiniPAyLines[i], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(2, pSprites_MiniPayFonts[i][0], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(3, pSprites_MiniPayFonts[i][1], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(4, pSprites_MiniPayFonts[i][2], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(5, pSprites_MiniPayFonts[i][3], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(6, pSprites_MiniPayFonts[i][4], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(7, pSprites_MiniPayFonts[i][5], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(8, pSprites_MiniPayFonts[i][6], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(9, pSprites_MiniPayFonts[i][7], false);
					pAEcomp.ReplaceLayerWithPhantomSprite(11, pSprites_ProMeters[i], false);					
				}

				pArray[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEcomp, GetCenterScreenPoint(), 0.0f);
			}
			
			return pArray;
		}

		public int GetNumberOfFontsNeeded(int reelID)
		{
			switch (reelID)
			{
				case 0:
					return 6;
				case 1:
					return 9;
			}
			return 8;
		}

		public PhantomSprite[][] GetMiniPayFonts()
		{
			pSprites_MiniPayFonts = new PhantomSprite[5][];

			for (int i = 0; i < pSprites_MiniPayFonts.Length; i++)
			{
				pSprites_MiniPayFonts[i] = new PhantomSprite[GetNumberOfFontsNeeded(i)];
						
				for (int j = 0; j < pSprites_MiniPayFonts[i].Length; j++)
				{
					pSprites_MiniPayFonts[i][j] = PhantomSpriteFactory.CreateFontSprite(pFont_MiniPayFont, GetCenterScreenPoint(), 1.0f, string.Empty, pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(25).w);
				}
			}			
			
			return pSprites_MiniPayFonts;
		}

		public PhantomSprite[] GetGIGMiniPaylines()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];
			for (int i = 0; i < pArray.Length; i++)
			{
				AnimatingAEComposition pAE = pAEComps_MiniPayline[i];

				pArray[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAE, new PhantomPoint(), 1f);
			}
			return pArray;
		}

		public PhantomSprite[] GetGIGOverlay()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];
			for (int i = 0; i < pArray.Length; i++)
			{
				AnimatingAEComposition pAE = pAEComp_GigReelOverlayAECompData.Clone();

				// JSON TEXTURES
				pAE.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateTextureSprite(pTextures_ProLogo[i], new PhantomPoint(), 1.0f), false);

				pArray[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAE, GetCenterScreenPoint(), 0.0f);

			}
			return pArray;
		}

		public PhantomSprite[] GetGigWinMeter()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];
			pSprites_GigWinFonts = GetGigWinFonts();

			for (int i = 0; i < pArray.Length; i++)
			{
				AnimatingAEComposition pAE = pAEComp_GigWinMeterAECompData.Clone();

				pAE.ReplaceLayerWithPhantomSprite(1, pSprites_GigWinFonts[i], false);

				pArray[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAE, GetCenterScreenPoint(), 0.0f);
			}
						
			return pArray;
		}

		public PhantomSprite[] GetGigWinFonts()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];
			for (int i = 0; i < pArray.Length; i++)
			{
				   pArray[i] = PhantomSpriteFactory.CreateFontSprite(pFont_GigWinFont, GetCenterScreenPoint(), 1.0f, string.Empty, pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(24).w);
			}

			return pArray;
		}

		public PhantomSprite GetProMeterParticle()
		{
			   return PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_WinBurn, GetCenterScreenPoint(), 0.0f, true, true);
		}

		public PhantomSprite[] GetPaylineSprites()
		{
			PhantomSprite[] pArray = new PhantomSprite[5];
			AnimatingAEComposition pAEComp = pAEComp_GigPayLineAECompData.Clone();
			for (int i = 0; i < pArray.Length; i++)
			{
				pAEComp.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(pTextures_PaylineTexture[i], new PhantomPoint(), 1f), false);
				pArray[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp, GetCenterScreenPoint(), 0.0f);
				pAEComp = pAEComp_GigPayLineAECompData.Clone();
				
			}

			return pArray;
		}

		public PhantomSprite GetWheelSymbolSprite()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_SymbolGigBonusAECompData.Clone(), GetCenterScreenPoint(), 0.0f);
		}

		public PhantomSprite GetPayChartBanner()
		{
			return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("HotShotLogo"), pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect(28).Center(), 0f);
		}
	}

}
