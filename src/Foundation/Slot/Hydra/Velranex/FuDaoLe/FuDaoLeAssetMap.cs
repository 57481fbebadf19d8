/*
 * Loads one slot game's assets from its bundle into public fields that other game code reads. The
 * constructor passes the bundle, the stage size and a true flag to AssetMap. The InitializeAssets
 * override first runs the base setup, then fetches textures, AE compositions, particle systems,
 * fonts, samples, a coordinate loader and a math loader by name through base helpers. From those
 * results it builds derived sets: two 22-slot symbol tile-map arrays, three cloned big-win cord
 * compositions, three cloned firework particle systems, and nine-entry bang-up and stinger sample
 * tables. Each derived set reads fields filled earlier in the same method, so the order of the
 * fetch blocks matters.
 */
using UnityEngine;
using System;
using RENNOTIA.Slot.AE;
using RENNOTIA.Slot.NativeRendering;
using RENNOTIA.Slot.PloopFramework;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
	// Class: FuDaoLeAssetMap
	// A class that initializes and stores all of this games assets from its asset bundle
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class FuDaoLeAssetMap : AssetMap
	{
		// Constructor
		public FuDaoLeAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			:base(pBundle, stageWidth, stageHeight, true){}
		
		// Function: InitializeAssets
		// Overridden:PhantomTexture holder virtual to initialize textures local to our SlotGame
		protected override void InitializeAssets()
		{
			// Runs the inherited AssetMap setup before this class fetches anything, so every base
			// helper call below comes after it.
			base.InitializeAssets();

			// Animated symbol creation set
			string[] symbolA = new string[1] {"SymbolF"};
			// Each of these one-element arrays holds a single symbol name and is later passed to
			// GetPhantomTileMap. The local names do not match the strings they hold: symbolA holds
			// "SymbolF", symbolB "SymbolH", symbolC "SymbolI", and symbolD through symbolH hold
			// "SymbolA" through "SymbolE". When changing a slot, go by the string, not the
			// variable name.
			string[] symbolB = new string[1] {"SymbolH"};
			string[] symbolC = new string[1] {"SymbolI"};
			string[] symbolD = new string[1] {"SymbolA"};
			string[] symbolE = new string[1] {"SymbolB"};
			string[] symbolF = new string[1] {"SymbolC"};
			string[] symbolG = new string[1] {"SymbolD"};
			string[] symbolH = new string[1] {"SymbolE"};
			// symbolI holds "SymbolG", while symbolJ holds "SymbolJ", so only symbolJ and the wild
			// and MS entries carry names that match their contents.
			string[] symbolI = new string[1] {"SymbolG"};
			string[] symbolJ = new string[1] {"SymbolJ"};
			string[] symbolMS01 = new string[1] {"SymbolMS01"};
			string[] symbolMS02 = new string[1] {"SymbolMS02"};
			string[] symbolMS03 = new string[1] {"SymbolMS03"};
			string[] symbolWild = new string[1] {"SymbolWild"};
			string[] symbolWild2x = new string[1] {"SymbolWild2x"};
			// symbolWildFix holds "SymbolWild3x" and fills slot 2 of both symbol arrays.
			// symbolWild2x fills slot 1.
			string[] symbolWildFix = new string[1] {"SymbolWild3x"};

			// Each texture is fetched by a string that matches its field's suffix, for example
			// "BigWin" into pTexture_BigWin. These assignments run in a different order from the
			// field declarations, so search by name, not by position, when adding or removing one.
			pTexture_BWFirework = base.GetPhantomTextureFromJSON("BWFirework");
			pTexture_BWFireworkBack = base.GetPhantomTextureFromJSON("BWFireworkBack");
			pTexture_BigWin = base.GetPhantomTextureFromJSON("BigWin");
			pTexture_CardA = base.GetPhantomTextureFromJSON("CardA");
			pTexture_CardC = base.GetPhantomTextureFromJSON("CardC");
			pTexture_DragonA = base.GetPhantomTextureFromJSON("DragonA");
			pTexture_DragonB = base.GetPhantomTextureFromJSON("DragonB");
			pTexture_DragonC = base.GetPhantomTextureFromJSON("DragonC");
			pTexture_FlyingDragon = base.GetPhantomTextureFromJSON("FlyingDragon");
			pTexture_FreeGames = base.GetPhantomTextureFromJSON("FreeGames");
			pTexture_FreeGamesCreditMeter = base.GetPhantomTextureFromJSON("FreeGamesCreditMeter");
			pTexture_MajorCheck = base.GetPhantomTextureFromJSON("MajorCheck");
			pTexture_MaxiCheck = base.GetPhantomTextureFromJSON("MaxiCheck");
			pTexture_MiniAward = base.GetPhantomTextureFromJSON("MiniAward");
			pTexture_MiniCheck = base.GetPhantomTextureFromJSON("MiniCheck");
			pTexture_MinorCheck = base.GetPhantomTextureFromJSON("MinorCheck");
			pTexture_PickMeterOrnament = base.GetPhantomTextureFromJSON("PickMeterOrnament");	
			pTexture_PickString = base.GetPhantomTextureFromJSON("PickString");
			pTexture_PickTassle = base.GetPhantomTextureFromJSON("PickTassle");
			pTexture_PickWinner = base.GetPhantomTextureFromJSON("PickWinner");
			pTexture_RedEnvelopeFlap = base.GetPhantomTextureFromJSON("RedEnvelopeFlap");
			pTexture_SymAGirl = base.GetPhantomTextureFromJSON("SymAGirl");
			pTexture_SymATailA = base.GetPhantomTextureFromJSON("SymATailA");
			pTexture_SymATailB = base.GetPhantomTextureFromJSON("SymATailB");
			pTexture_SymBIngot = base.GetPhantomTextureFromJSON("SymBIngot");
			pTexture_SymCLantern = base.GetPhantomTextureFromJSON("SymCLantern");
			pTexture_SymFGB = base.GetPhantomTextureFromJSON("SymFGB");
			pTexture_SymFGD = base.GetPhantomTextureFromJSON("SymFGD");
			pTexture_SymFGEmblem = base.GetPhantomTextureFromJSON("SymFGEmblem");
			pTexture_SymFGGong = base.GetPhantomTextureFromJSON("SymFGGong");
			pTexture_SymFGI = base.GetPhantomTextureFromJSON("SymFGI");
			pTexture_SymFGL = base.GetPhantomTextureFromJSON("SymFGL");
			pTexture_SymFGN = base.GetPhantomTextureFromJSON("SymFGN");
			pTexture_SymFGO = base.GetPhantomTextureFromJSON("SymFGO");
			pTexture_SymFGS = base.GetPhantomTextureFromJSON("SymFGS");
			pTexture_SymFGU = base.GetPhantomTextureFromJSON("SymFGU");
			pTexture_SymFGW = base.GetPhantomTextureFromJSON("SymFGW");
			pTexture_SymWildBar = base.GetPhantomTextureFromJSON("SymWildBar");
			pTexture_SymWildCharacter = base.GetPhantomTextureFromJSON("SymWildCharacter");
			pTexture_SymWildDiamondB = base.GetPhantomTextureFromJSON("SymWildDiamondB");
			pTexture_SymWildText = base.GetPhantomTextureFromJSON("SymWildText");
			pTexture_TransitionBackArm = base.GetPhantomTextureFromJSON("TransitionBackArm");
			pTexture_TransitionBoyFace = base.GetPhantomTextureFromJSON("TransitionBoyFace");
			pTexture_TransitionEyeA = base.GetPhantomTextureFromJSON("TransitionEyeA");
			pTexture_TransitionEyeB = base.GetPhantomTextureFromJSON("TransitionEyeB");
			pTexture_TransitionFrontForeArm = base.GetPhantomTextureFromJSON("TransitionFrontForeArm");
			pTexture_TransitionGirlEyes = base.GetPhantomTextureFromJSON("TransitionGirlEyes");
			pTexture_TransitionLanternBase = base.GetPhantomTextureFromJSON("TransitionLanternBase");
			pTexture_TransitionLanternCharacterB = base.GetPhantomTextureFromJSON("TransitionLanternCharacterB");
			pTexture_Won = base.GetPhantomTextureFromJSON("Won");
			// From here on the fetch order moves away from alphabetical order. CardB, for example,
			// comes after Won, so a new texture can go anywhere in this block as long as its name
			// string matches its field.
			pTexture_CardB = base.GetPhantomTextureFromJSON("CardB");
			pTexture_EightFreeGames = base.GetPhantomTextureFromJSON("EightFreeGames");
			pTexture_ExtraSpinOne = base.GetPhantomTextureFromJSON("ExtraSpinOne");
			pTexture_FreeGamesButton = base.GetPhantomTextureFromJSON("FreeGamesButton");
			pTexture_FreeGamesDragonOrnament = base.GetPhantomTextureFromJSON("FreeGamesDragonOrnament");
			pTexture_MajorAward = base.GetPhantomTextureFromJSON("MajorAward");
			pTexture_MaxiAward = base.GetPhantomTextureFromJSON("MaxiAward");
			pTexture_MinorAward = base.GetPhantomTextureFromJSON("MinorAward");
			pTexture_PickCoin = base.GetPhantomTextureFromJSON("PickCoin");
			pTexture_SymABG = base.GetPhantomTextureFromJSON("SymABG");
			pTexture_SymBBG = base.GetPhantomTextureFromJSON("SymBBG");
			pTexture_SymCBG = base.GetPhantomTextureFromJSON("SymCBG");
			pTexture_SymDBG = base.GetPhantomTextureFromJSON("SymDBG");
			pTexture_SymDOranges = base.GetPhantomTextureFromJSON("SymDOranges");
			pTexture_SymFGBackground = base.GetPhantomTextureFromJSON("SymFGBackground");
			pTexture_SymWild2x = base.GetPhantomTextureFromJSON("SymWild2x");
			pTexture_SymWild3x = base.GetPhantomTextureFromJSON("SymWild3x");
			pTexture_SymWildDiamondA = base.GetPhantomTextureFromJSON("SymWildDiamondA");
			pTexture_TransitionBody = base.GetPhantomTextureFromJSON("TransitionBody");
			pTexture_TransitionBoyMouth = base.GetPhantomTextureFromJSON("TransitionBoyMouth");
			pTexture_TransitionFrontBicep = base.GetPhantomTextureFromJSON("TransitionFrontBicep");
			pTexture_TransitionGirlFace = base.GetPhantomTextureFromJSON("TransitionGirlFace");
			pTexture_You = base.GetPhantomTextureFromJSON("You");
			pTexture_CardMiniGlow = base.GetPhantomTextureFromJSON("CardMiniGlow");
			pTexture_FreeGamesBackground = base.GetPhantomTextureFromJSON("FreeGamesBackground");
			pTexture_ReelPlateBase = base.GetPhantomTextureFromJSON("ReelPlateBase");
			pTexture_SymSparkle = base.GetPhantomTextureFromJSON("SymSparkle");
			pTexture_TransitionBG = base.GetPhantomTextureFromJSON("TransitionBG");
			pTexture_EnvelopeBG = base.GetPhantomTextureFromJSON("EnvelopeBG");
			pTexture_PickMeter = base.GetPhantomTextureFromJSON("PickMeter");
			pTexture_PickTallyBackground = base.GetPhantomTextureFromJSON("PickTallyBackground");
			pTexture_RedEnvelope = base.GetPhantomTextureFromJSON("RedEnvelope");
			pTexture_RedEnvelopeTally = base.GetPhantomTextureFromJSON("RedEnvelopeTally");
			pTexture_ReelPlateFG = base.GetPhantomTextureFromJSON("ReelPlateFG");
			pTexture_DragonBG = base.GetPhantomTextureFromJSON("DragonBG");
			pTexture_SymWildBG1x = base.GetPhantomTextureFromJSON("SymWildBG1x");
			pTexture_SymWildBG2x = base.GetPhantomTextureFromJSON("SymWildBG2x");
			pTexture_SymWildBG3x = base.GetPhantomTextureFromJSON("SymWildBG3x");
			pTexture_TransitionLanternCharacterA = base.GetPhantomTextureFromJSON("TransitionLanternCharacterA");
			

			// Animated tile maps
			pAnimTileMap_MainStaticSymbols = new AnimatingTileMap[22];
			// Both arrays have 22 slots, and a slot's position is how callers pick a symbol's tile
			// map. In most slots the third constructor argument equals the slot index. The
			// exceptions are noted at the lines where they occur.
			pAnimTileMap_FreeStaticSymbols = new AnimatingTileMap[22];

			// Main Reel playfield
			pAnimTileMap_MainStaticSymbols[0] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 0, 0, 0, 16);
			// Main slots 0 to 2 hold the three wild variants (plain, 2x, 3x) with third arguments
			// 0, 1 and 2.
			pAnimTileMap_MainStaticSymbols[1] = new AnimatingTileMap(GetPhantomTileMap(symbolWild2x), null, 1, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[2] = new AnimatingTileMap(GetPhantomTileMap(symbolWildFix), null, 2, 0, 0, 16);
			// Main slots 3 to 5 use the MS01, MS02 and MS03 tile maps, and all three pass 0 as the
			// third argument rather than their slot index.
			pAnimTileMap_MainStaticSymbols[3] = new AnimatingTileMap(GetPhantomTileMap(symbolMS01), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[4] = new AnimatingTileMap(GetPhantomTileMap(symbolMS02), null, 0, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[5] = new AnimatingTileMap(GetPhantomTileMap(symbolMS03), null, 0, 0, 0, 16);
			// Slots 6 to 15 take their tile maps from the symbol name arrays above. Slot 6 uses
			// symbolD, which holds "SymbolA", so slot 6 shows SymbolA. Slot 11 uses symbolA, which
			// holds "SymbolF".
			pAnimTileMap_MainStaticSymbols[6] = new AnimatingTileMap(GetPhantomTileMap(symbolD), null, 6, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[7] = new AnimatingTileMap(GetPhantomTileMap(symbolE), null, 7, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[8] = new AnimatingTileMap(GetPhantomTileMap(symbolF), null, 8, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[9] = new AnimatingTileMap(GetPhantomTileMap(symbolG), null, 9, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[10] = new AnimatingTileMap(GetPhantomTileMap(symbolH), null, 10, 0, 0, 16);
			// Slot 11 gets "SymbolF" through symbolA, and slot 12 gets "SymbolG" through symbolI,
			// so the slot order here follows the strings, not the local names.
			pAnimTileMap_MainStaticSymbols[11] = new AnimatingTileMap(GetPhantomTileMap(symbolA), null, 11, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[12] = new AnimatingTileMap(GetPhantomTileMap(symbolI), null, 12, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[13] = new AnimatingTileMap(GetPhantomTileMap(symbolB), null, 13, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[14] = new AnimatingTileMap(GetPhantomTileMap(symbolC), null, 14, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[15] = new AnimatingTileMap(GetPhantomTileMap(symbolJ), null, 15, 0, 0, 16);
			// Slots 16 to 19 and 21 all reuse the plain wild tile map, each with its own slot
			// index as the third argument.
			pAnimTileMap_MainStaticSymbols[16] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 16, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[17] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 17, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[18] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 18, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[19] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 19, 0, 0, 16);
			pAnimTileMap_MainStaticSymbols[21] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 21, 0, 0, 16);
			
			// Free Reel playfield
			pAnimTileMap_FreeStaticSymbols[0] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 0, 0, 0, 16);
			// Unlike the main array, free slots 1 and 2 pass 0 as the third argument for the 2x
			// and 3x wild tile maps.
			pAnimTileMap_FreeStaticSymbols[1] = new AnimatingTileMap(GetPhantomTileMap(symbolWild2x), null, 0, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[2] = new AnimatingTileMap(GetPhantomTileMap(symbolWildFix), null, 0, 0, 0, 16);
			// Free slots 3 to 5 use the plain wild tile map where the main array has MS01 to MS03,
			// and pass their own slot index as the third argument.
			pAnimTileMap_FreeStaticSymbols[3] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 3, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[4] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 4, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[5] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 5, 0, 0, 16);
			// Free slots 6 to 21 match the main array slot for slot, including the symbol-name
			// mapping: slot 6 shows "SymbolA", and slots 16 to 19 and 21 hold the wild tile map.
			pAnimTileMap_FreeStaticSymbols[6] = new AnimatingTileMap(GetPhantomTileMap(symbolD), null, 6, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[7] = new AnimatingTileMap(GetPhantomTileMap(symbolE), null, 7, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[8] = new AnimatingTileMap(GetPhantomTileMap(symbolF), null, 8, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[9] = new AnimatingTileMap(GetPhantomTileMap(symbolG), null, 9, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[10] = new AnimatingTileMap(GetPhantomTileMap(symbolH), null, 10, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[11] = new AnimatingTileMap(GetPhantomTileMap(symbolA), null, 11, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[12] = new AnimatingTileMap(GetPhantomTileMap(symbolI), null, 12, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[13] = new AnimatingTileMap(GetPhantomTileMap(symbolB), null, 13, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[14] = new AnimatingTileMap(GetPhantomTileMap(symbolC), null, 14, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[15] = new AnimatingTileMap(GetPhantomTileMap(symbolJ), null, 15, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[16] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 16, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[17] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 17, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[18] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 18, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[19] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 19, 0, 0, 16);
			pAnimTileMap_FreeStaticSymbols[21] = new AnimatingTileMap(GetPhantomTileMap(symbolWild), null, 21, 0, 0, 16);

			
			// AE comps
			pAEComp_BigWin_Awarded_AECompData				= base.GetAeComposition("BigWin_Awarded_AECompData");
			// Most composition fields are fetched by a name equal to the field name without the
			// leading "pAEComp_". The single-cord composition fetched here is cloned further down
			// into pAEComps_BigWinCords, so it must be assigned before that step.
			pAEComp_BigWin_SingleCord_AECompData			= base.GetAeComposition("BigWin_SingleCord_AECompData");
			pAEComp_FreeGames_ButtonLoop_AECompData			= base.GetAeComposition("FreeGames_ButtonLoop_AECompData");
			// The button loop composition is the only one in this method that gets a loop flag,
			// set straight after its fetch so it is configured before any later code reads the
			// field.
			pAEComp_FreeGames_ButtonLoop_AECompData.SetLoopFlag(true, -1f);
			pAEComp_FreeGames_CreditsIntro_AECompData		= base.GetAeComposition("FreeGames_CreditsIntro_AECompData");
			pAEComp_FreeGames_CreditsOutro_AECompData		= base.GetAeComposition("FreeGames_CreditsOutro_AECompData");
			pAEComp_FreeGames_Intro_AECompData				= base.GetAeComposition("FreeGames_Intro_AECompData");
			pAEComp_FreeGames_Outro_AECompData				= base.GetAeComposition("FreeGames_Outro_AECompData");
			pAEComp_SymAnim_MysteryPot_AECompData			= base.GetAeComposition("SymAnim_MysteryPot_AECompData");
			pAEComp_Pick_CheckMarkMajor_AECompData			= base.GetAeComposition("Pick_CheckMarkMajor_AECompData");
			pAEComp_Pick_CheckMarkMaxi_AECompData			= base.GetAeComposition("Pick_CheckMarkMaxi_AECompData");
			pAEComp_Pick_CheckMarkMini_AECompData			= base.GetAeComposition("Pick_CheckMarkMini_AECompData");
			pAEComp_Pick_CheckMarkMinor_AECompData			= base.GetAeComposition("Pick_CheckMarkMinor_AECompData");
			pAEComp_Pick_MajorAward_AECompData				= base.GetAeComposition("Pick_MajorAward_AECompData");
			pAEComp_Pick_MaxiAward_AECompData				= base.GetAeComposition("Pick_MaxiAward_AECompData");
			pAEComp_Pick_MiniAward_AECompData				= base.GetAeComposition("Pick_MiniAward_AECompData");
			pAEComp_Pick_MinorAward_AECompData				= base.GetAeComposition("Pick_MinorAward_AECompData");
			pAEComp_Pick_ScoreBoard_AECompData				= base.GetAeComposition("Pick_ScoreBoard_AECompData");
			pAEComp_Pick_SingleCord_AECompData				= base.GetAeComposition("Pick_SingleCord_AECompData");
			pAEComp_Pick_StaticCord_AECompData				= base.GetAeComposition("Pick_StaticCord_AECompData");
			pAEComp_Pick_TransIn_AECompData					= base.GetAeComposition("Pick_TransIn_AECompData");
			pAEComp_Pick_TransOut_AECompData				= base.GetAeComposition("Pick_TransOut_AECompData");
			pAEComp_Pick_WinnerTallyIn_AECompData			= base.GetAeComposition("Pick_WinnerTallyIn_AECompData");
			pAEComp_Pick_WinnerTallyOut_AECompData			= base.GetAeComposition("Pick_WinnerTallyOut_AECompData");
			pAEComp_RedEnvelope_DragonSymbolStartLeft_AECompData		= base.GetAeComposition("RedEnvelope_DragonSymbolStartLeft_AECompData");
			pAEComp_RedEnvelope_DragonSymbolStartRight_AECompData		= base.GetAeComposition("RedEnvelope_DragonSymbolStartRight_AECompData");
			pAEComp_RedEnvelope_DragonSymbolStartRight_JACK_AECompData			= base.GetAeComposition("RedEnvelope_DragonRight_Jack_AECompData");
			pAEComp_RedEnvelope_DragonSymbolStartRight_TEN_AECompData			= base.GetAeComposition("RedEnvelope_DragonRight_Ten_AECompData");
			pAEComp_RedEnvelope_DragonSymbolStartLeft_NINE_AECompData		    = base.GetAeComposition("RedEnvelope_DragonLeft_Nine_AECompData");
			pAEComp_RedEnvelope_DragonSymbolStartRight_NINE_AECompData			= base.GetAeComposition("RedEnvelope_DragonRight_Nine_AECompData");
			// These four static variants do match their fetched names, unlike the four lines above
			// them.
			pAEComp_RedEnvelope_DragonRight_JackStatic_AECompData				= base.GetAeComposition("RedEnvelope_DragonRight_JackStatic_AECompData");
			pAEComp_RedEnvelope_DragonRight_TenStatic_AECompData				= base.GetAeComposition("RedEnvelope_DragonRight_TenStatic_AECompData");
			pAEComp_RedEnvelope_DragonRight_NineStatic_AECompData				= base.GetAeComposition("RedEnvelope_DragonRight_NineStatic_AECompData");
			pAEComp_RedEnvelope_DragonLeft_NineStatic_AECompData				= base.GetAeComposition("RedEnvelope_DragonLeft_NineStatic_AECompData");
			pAEComp_RedEnvelope_RedPacketIntro_AECompData					= base.GetAeComposition("RedEnvelope_RedPacketIntro_AECompData");
			pAEComp_RedEnvelope_RedPacketOut_AECompData						= base.GetAeComposition("RedEnvelope_RedPacketOut_AECompData");
			pAEComp_RedEnvelope_RedPacketWait_AECompData					= base.GetAeComposition("RedEnvelope_RedPacketWait_AECompData");
			pAEComp_ReelPlate_Base_AECompData				= base.GetAeComposition("ReelPlate_Base_AECompData");
			pAEComp_ReelPlate_FG_AECompData					= base.GetAeComposition("ReelPlate_FG_AECompData");
			pAEComp_Reel_Anticipation_AECompData			= base.GetAeComposition("Reel_Anticipation_AECompData");
			pAEComp_SymAnim_MysteryStack_AECompData			= base.GetAeComposition("SymAnim_MysteryStack_AECompData");
			pAEComp_SymAnim_ModReveal_AECompData			= base.GetAeComposition("SymAnim_ModReveal_AECompData");
			pAEComp_SymAnim_SymbolA_AECompData				= base.GetAeComposition("SymAnim_SymbolA_AECompData");
			pAEComp_SymAnim_SymbolB_AECompData				= base.GetAeComposition("SymAnim_SymbolB_AECompData");
			pAEComp_SymAnim_SymbolC_AECompData				= base.GetAeComposition("SymAnim_SymbolC_AECompData");
			pAEComp_SymAnim_SymbolD_AECompData				= base.GetAeComposition("SymAnim_SymbolD_AECompData");
			pAEComp_SymAnim_SymbolE_AECompData				= base.GetAeComposition("SymAnim_SymbolE_AECompData");
			pAEComp_SymAnim_SymbolFGBonus_AECompData		= base.GetAeComposition("SymAnim_SymbolFGBonus_AECompData");
			pAEComp_SymAnim_SymbolFGShake_AECompData		= base.GetAeComposition("SymAnim_SymbolFGShake_AECompData");
			pAEComp_SymAnim_SymbolFGWild_AECompData			= base.GetAeComposition("SymAnim_SymbolFGWild_AECompData");
			pAEComp_SymAnim_SymbolFreeGames_AECompData		= base.GetAeComposition("SymAnim_SymbolFreeGames_AECompData");
			pAEComp_SymAnim_SymbolF_AECompData				= base.GetAeComposition("SymAnim_SymbolF_AECompData");
			pAEComp_SymAnim_SymbolG_AECompData				= base.GetAeComposition("SymAnim_SymbolG_AECompData");
			pAEComp_SymAnim_SymbolH_AECompData				= base.GetAeComposition("SymAnim_SymbolH_AECompData");
			pAEComp_SymAnim_SymbolI_AECompData				= base.GetAeComposition("SymAnim_SymbolI_AECompData");
			pAEComp_SymAnim_SymbolJ_AECompData				= base.GetAeComposition("SymAnim_SymbolJ_AECompData");
			pAEComp_SymAnim_SymbolWild2x_AECompData			= base.GetAeComposition("SymAnim_SymbolWild2x_AECompData");
			pAEComp_SymAnim_SymbolWild3x_AECompData			= base.GetAeComposition("SymAnim_SymbolWild3x_AECompData");
			pAEComp_SymAnim_SymbolWild_AECompData			= base.GetAeComposition("SymAnim_SymbolWild_AECompData");
			pAEComp_Transition_Anim_AECompData				= base.GetAeComposition("Transition_Anim_AECompData");
			pAEComp_SymAnim_MysteryPay_AECompData			= base.GetAeComposition("SymAnim_MysteryPay_AECompData");

			pAEComps_BigWinCords = new AnimatingAEComposition[3];
			pAEComps_BigWinCords[0] = pAEComp_BigWin_SingleCord_AECompData.Clone();
			pAEComps_BigWinCords[1] = pAEComp_BigWin_SingleCord_AECompData.Clone();	
			pAEComps_BigWinCords[2] = pAEComp_BigWin_SingleCord_AECompData.Clone();

			pParticleSystem_AwardCoin = base.GetParticleSystem("AwardCoin");
			pParticleSystem_BigWinExplosion = base.GetParticleSystem("BigWinExplosion");
			pParticleSystem_ButtonExplosion = base.GetParticleSystem("ButtonExplosion");
			pParticleSystem_BWFirework = base.GetParticleSystem("BWFirework");
			pParticleSystem_CreditExplosion = base.GetParticleSystem("CreditExplosion");
			pParticleSystem_CreditsShower = base.GetParticleSystem("CreditsShower");
			pParticleSystem_EnvelopeOutro = base.GetParticleSystem("EnvelopeOutro");
			pParticleSystem_EnvelopeShower = base.GetParticleSystem("EnvelopeShower");
			pParticleSystem_FireworkSparks = base.GetParticleSystem("FireworkSparks");
			pParticleSystem_GreenExplosion = base.GetParticleSystem("GreenExplosion");
			pParticleSystem_GreenFireWorks = base.GetParticleSystem("GreenFireWorks");
			pParticleSystem_PickCoinIdle = base.GetParticleSystem("PickCoinIdle");
			pParticleSystem_RedTrail = base.GetParticleSystem("RedTrail");
			// The fetched name here is "MysteryPot", not the field suffix SymMysteryPotParticle.
			pParticleSystem_SymMysteryPotParticle = base.GetParticleSystem("MysteryPot");
			pParticleSystem_TransitionAmbience = base.GetParticleSystem("TransitionAmbience");
			pParticleSystem_WhiteSparks = base.GetParticleSystem("WhiteSparks");
			pParticleSystem_YellowSparks = base.GetParticleSystem("YellowSparks");

			pPartSys_BWFireWorks = new PhantomParticleSystem[3];
			// The loop bound comes from the array's length, so resizing the allocation above
			// changes the clone count with no other edit. For example, a size of 4 gives four
			// clones.
			for (int i = 0; i < pPartSys_BWFireWorks.Length; i++)
			{
				// Each pass clones the same source system fetched earlier, not the previous clone.
				pPartSys_BWFireWorks[i] = pParticleSystem_BWFirework.Clone();
			}
			

			// Fonts
			pFont_CreditMeterFont = base.GetPhantomFont ("Font1", "CreditMeterFont_");
			// All three fonts are read from the same "Font1" source and differ only by the prefix
			// string in the second argument.
			pFont_PickWinFont = base.GetPhantomFont("Font1", "PickWinFont_");
			pFont_RedPacketFont = base.GetPhantomFont("Font1", "RedPacketFont_");
			
			// Sounds
			pSample_Asian_BG_CR1 = base.GetPhantomSample("Asian_BG_CR1", true);
			// Every sample is fetched with true as its second argument, and each result replaces
			// the PhantomSample the field initializer created. The nine bang-up and four stinger
			// samples fetched in this block feed the two tables built next, so the tables must be
			// filled after this block.
			pSample_Asian_BG_CR2 = base.GetPhantomSample("Asian_BG_CR2", true);
			pSample_Asian_BG_CR3 = base.GetPhantomSample("Asian_BG_CR3", true);
			pSample_Asian_BG_CR4 = base.GetPhantomSample("Asian_BG_CR4", true);
			pSample_Asian_BG_CR5 = base.GetPhantomSample("Asian_BG_CR5", true);
			pSample_Asian_BG_CR5_Stinger = base.GetPhantomSample("Asian_BG_CR5_Stinger", true);
			pSample_Asian_BG_CR6 = base.GetPhantomSample("Asian_BG_CR6", true);
			pSample_Asian_BG_CR6_Stinger = base.GetPhantomSample("Asian_BG_CR6_Stinger", true);
			pSample_Asian_BG_CR7 = base.GetPhantomSample("Asian_BG_CR7", true);
			pSample_Asian_BG_CR7_Stinger = base.GetPhantomSample("Asian_BG_CR7_Stinger", true);
			pSample_Asian_BG_CR8 = base.GetPhantomSample("Asian_BG_CR8", true);
			pSample_Asian_BG_CR9 = base.GetPhantomSample("Asian_BG_CR9", true);
			pSample_Asian_BG_CR9_Stinger = base.GetPhantomSample("Asian_BG_CR9_Stinger", true);
			// The FDL_ samples from here down are fetched one per field. The field name is always
			// "pSample_" followed by the exact fetched string.
			pSample_FDL_BG_BabyCoinInBucket = base.GetPhantomSample("FDL_BG_BabyCoinInBucket", true);
			pSample_FDL_BG_BabyCoinInBucket_WildMoveUp = base.GetPhantomSample("FDL_BG_BabyCoinInBucket_WildMoveUp", true);
			pSample_FDL_BG_Gong = base.GetPhantomSample("FDL_BG_Gong", true);
			pSample_FDL_BG_MStackReveal = base.GetPhantomSample("FDL_BG_MStackReveal", true);
			pSample_FDL_BG_Precog = base.GetPhantomSample("FDL_BG_Precog", true);
			pSample_FDL_FG_BigWin = base.GetPhantomSample("FDL_FG_BigWin", true);
			pSample_FDL_FG_CreditStop = base.GetPhantomSample("FDL_FG_CreditStop", true);
			pSample_FDL_FG_CreditSync = base.GetPhantomSample("FDL_FG_CreditSync", true);
			pSample_FDL_FG_GameIntro = base.GetPhantomSample("FDL_FG_GameIntro", true);
			pSample_FDL_FG_Loop = base.GetPhantomSample("FDL_FG_Loop", true);
			pSample_FDL_FG_SFX_RetriggerGong = base.GetPhantomSample("FDL_FG_SFX_RetriggerGong", true);
			pSample_FDL_FG_TransIn = base.GetPhantomSample("FDL_FG_TransIn", true);
			pSample_FDL_FG_TransOut = base.GetPhantomSample("FDL_FG_TransOut", true);
			pSample_FDL_FG_TransToFG = base.GetPhantomSample("FDL_FG_TransToFG", true);
			pSample_FDL_FG_WaitLoop = base.GetPhantomSample("FDL_FG_WaitLoop", true);
			pSample_FDL_PF_SFX_PickMajor = base.GetPhantomSample("FDL_PF_SFX_PickMajor", true);
			pSample_FDL_PF_SFX_PickMaxi = base.GetPhantomSample("FDL_PF_SFX_PickMaxi", true);
			pSample_FDL_PF_SFX_PickMini = base.GetPhantomSample("FDL_PF_SFX_PickMini", true);
			pSample_FDL_PF_SFX_PickMinor = base.GetPhantomSample("FDL_PF_SFX_PickMinor", true);
			pSample_FDL_PF_TransIn = base.GetPhantomSample("FDL_PF_TransIn", true);
			pSample_FDL_PF_TransOut = base.GetPhantomSample("FDL_PF_TransOut", true);
			pSample_FDL_Pick_Loop = base.GetPhantomSample("FDL_Pick_Loop", true);
			pSample_FDL_Pick_Loop1 = base.GetPhantomSample("FDL_Pick_Loop1", true);
			pSample_FDL_Reelstop_01 = base.GetPhantomSample("FDL_Reelstop_01", true);
			pSample_FDL_Reelstop_02 = base.GetPhantomSample("FDL_Reelstop_02", true);
			pSample_FDL_Reelstop_03 = base.GetPhantomSample("FDL_Reelstop_03", true);
			pSample_FDL_Reelstop_04 = base.GetPhantomSample("FDL_Reelstop_04", true);
			pSample_FDL_Reelstop_05 = base.GetPhantomSample("FDL_Reelstop_05", true);
			pSample_RPMusic = base.GetPhantomSample("RPMusic", true);
			pSample_Set3_CoinsAndGems = base.GetPhantomSample("Set3_CoinsAndGems", true);
			pSample_UWinBell = base.GetPhantomSample("UWinBell", true);

			// Bang ups and Stingers
			pSamples_BangUps[0]	= pSample_Asian_BG_CR1;
			// Bang-up index i holds the CR sample numbered i+1, so index 0 is CR1 and index 8 is
			// CR9. The array already has 9 slots from its field initializer, so only indices 0 to
			// 8 may be used.
			pSamples_BangUps[1]	= pSample_Asian_BG_CR2;
			pSamples_BangUps[2]	= pSample_Asian_BG_CR3;
			pSamples_BangUps[3]	= pSample_Asian_BG_CR4;
			pSamples_BangUps[4]	= pSample_Asian_BG_CR5;
			pSamples_BangUps[5]	= pSample_Asian_BG_CR6;
			pSamples_BangUps[6]	= pSample_Asian_BG_CR7;
			pSamples_BangUps[7]	= pSample_Asian_BG_CR8;
			pSamples_BangUps[8]	= pSample_Asian_BG_CR9;

			// The nine stinger slots share four stinger samples. Indices 0 to 4 get the CR5
			// stinger, 5 gets CR6, 6 gets CR7, and 7 and 8 get CR9. Index 7 sits at the same
			// position as the CR8 bang-up, yet holds the CR9 stinger, because no CR8 stinger is
			// fetched.
			pSamples_Stingers[0] = pSample_Asian_BG_CR5_Stinger;
			pSamples_Stingers[1] = pSample_Asian_BG_CR5_Stinger;
			pSamples_Stingers[2] = pSample_Asian_BG_CR5_Stinger;
			pSamples_Stingers[3] = pSample_Asian_BG_CR5_Stinger;
			pSamples_Stingers[4] = pSample_Asian_BG_CR5_Stinger;
			// Indices 5 and 6 are the only places where the stinger number matches the bang-up at
			// the same index (CR6 and CR7).
			pSamples_Stingers[5] = pSample_Asian_BG_CR6_Stinger;
			pSamples_Stingers[6] = pSample_Asian_BG_CR7_Stinger;
			// Indices 7 and 8 both take the CR9 stinger, so the CR8 and CR9 bang-ups share one
			// stinger.
			pSamples_Stingers[7] = pSample_Asian_BG_CR9_Stinger;
			pSamples_Stingers[8] = pSample_Asian_BG_CR9_Stinger;

			// Permutation tables
			pSlotCoords = base.GetCoordLoader("FuDaoLeCoords");
			
			// Math
			pMaths = base.GetMathLoader();

		}

		
		// Fonts
		public PhantomFont pFont_CreditMeterFont;
		/// <summary>
		/// The font fields stay null until InitializeAssets assigns them from the "Font1" source.
		/// </summary>
		public PhantomFont pFont_PickWinFont;
		public PhantomFont pFont_RedPacketFont;

		
		// Bundle phantom textures
		public PhantomTexture pTexture_BWFirework;
		/// <summary>
		/// The texture fields have no initializer, so each stays null until its line in
		/// InitializeAssets assigns it. Code that reads them before that call gets null.
		/// </summary>
		public PhantomTexture pTexture_BWFireworkBack;
		public PhantomTexture pTexture_BigWin;
		public PhantomTexture pTexture_CardA;
		public PhantomTexture pTexture_CardC;
		public PhantomTexture pTexture_DragonA;
		public PhantomTexture pTexture_DragonB;
		public PhantomTexture pTexture_DragonC;
		public PhantomTexture pTexture_FlyingDragon;
		public PhantomTexture pTexture_FreeGames;
		public PhantomTexture pTexture_FreeGamesCreditMeter;
		public PhantomTexture pTexture_MajorCheck;
		public PhantomTexture pTexture_MaxiCheck;
		public PhantomTexture pTexture_MiniAward;
		public PhantomTexture pTexture_MiniCheck;
		public PhantomTexture pTexture_MinorCheck;
		public PhantomTexture pTexture_PickMeterOrnament;
		/// <summary>
		/// The PickScoreBoard texture fields are declared here among the others. The field list is
		/// not in the same order as the assignments in InitializeAssets.
		/// </summary>
		public PhantomTexture pTexture_PickScoreBoardMajor;
		public PhantomTexture pTexture_PickScoreBoardMaxi;
		public PhantomTexture pTexture_PickScoreBoardMini;
		public PhantomTexture pTexture_PickString;
		public PhantomTexture pTexture_PickTassle;
		public PhantomTexture pTexture_PickWinner;
		public PhantomTexture pTexture_RedEnvelopeFlap;
		public PhantomTexture pTexture_SymAGirl;
		public PhantomTexture pTexture_SymATailA;
		public PhantomTexture pTexture_SymATailB;
		public PhantomTexture pTexture_SymBIngot;
		public PhantomTexture pTexture_SymCLantern;
		public PhantomTexture pTexture_SymFGB;
		public PhantomTexture pTexture_SymFGD;
		public PhantomTexture pTexture_SymFGEmblem;
		public PhantomTexture pTexture_SymFGGong;
		public PhantomTexture pTexture_SymFGI;
		public PhantomTexture pTexture_SymFGL;
		public PhantomTexture pTexture_SymFGN;
		public PhantomTexture pTexture_SymFGO;
		public PhantomTexture pTexture_SymFGS;
		public PhantomTexture pTexture_SymFGU;
		public PhantomTexture pTexture_SymFGW;
		public PhantomTexture pTexture_SymWildBar;
		public PhantomTexture pTexture_SymWildCharacter;
		public PhantomTexture pTexture_SymWildDiamondB;
		public PhantomTexture pTexture_SymWildText;
		public PhantomTexture pTexture_TransitionBackArm;
		public PhantomTexture pTexture_TransitionBoyFace;
		public PhantomTexture pTexture_TransitionEyeA;
		public PhantomTexture pTexture_TransitionEyeB;
		public PhantomTexture pTexture_TransitionFrontForeArm;
		public PhantomTexture pTexture_TransitionGirlEyes;
		public PhantomTexture pTexture_TransitionLanternBase;
		public PhantomTexture pTexture_TransitionLanternCharacterB;
		public PhantomTexture pTexture_Won;
		public PhantomTexture pTexture_CardB;
		public PhantomTexture pTexture_EightFreeGames;
		public PhantomTexture pTexture_ExtraSpinOne;
		public PhantomTexture pTexture_FreeGamesButton;
		public PhantomTexture pTexture_FreeGamesDragonOrnament;
		public PhantomTexture pTexture_MajorAward;
		public PhantomTexture pTexture_MaxiAward;
		public PhantomTexture pTexture_MinorAward;
		public PhantomTexture pTexture_PickCoin;
		public PhantomTexture pTexture_PickScoreBoardMinor;
		public PhantomTexture pTexture_SymABG;
		public PhantomTexture pTexture_SymBBG;
		public PhantomTexture pTexture_SymCBG;
		public PhantomTexture pTexture_SymDBG;
		public PhantomTexture pTexture_SymDOranges;
		public PhantomTexture pTexture_SymFGBackground;
		public PhantomTexture pTexture_SymWild2x;
		public PhantomTexture pTexture_SymWild3x;
		public PhantomTexture pTexture_SymWildDiamondA;
		public PhantomTexture pTexture_TransitionBody;
		public PhantomTexture pTexture_TransitionBoyMouth;
		public PhantomTexture pTexture_TransitionFrontBicep;
		public PhantomTexture pTexture_TransitionGirlFace;
		public PhantomTexture pTexture_You;
		public PhantomTexture pTexture_CardMiniGlow;
		public PhantomTexture pTexture_FreeGamesBackground;
		public PhantomTexture pTexture_ReelPlateBase;
		public PhantomTexture pTexture_SymSparkle;
		public PhantomTexture pTexture_TransitionBG;
		public PhantomTexture pTexture_EnvelopeBG;
		public PhantomTexture pTexture_PickMeter;
		public PhantomTexture pTexture_PickTallyBackground;
		public PhantomTexture pTexture_RedEnvelope;
		public PhantomTexture pTexture_RedEnvelopeTally;
		public PhantomTexture pTexture_ReelPlateFG;
		public PhantomTexture pTexture_DragonBG;
		public PhantomTexture pTexture_SymWildBG1x;
		public PhantomTexture pTexture_SymWildBG2x;
		public PhantomTexture pTexture_SymWildBG3x;
		public PhantomTexture pTexture_TransitionLanternCharacterA;

		// Bundle animating anim tile maps
		public AnimatingTileMap[] pAnimTileMap_MainStaticSymbols;
		/// <summary>
		/// The free-games counterpart of the main symbol array. Both arrays are allocated with 22
		/// slots inside InitializeAssets, so both are null before it runs.
		/// </summary>
		public AnimatingTileMap[] pAnimTileMap_FreeStaticSymbols;

		// Bundle aecomps
		public AnimatingAEComposition[]	pAEComp_PayCharts;
		/// <summary>
		/// Each composition field holds the result of its GetAeComposition call in
		/// InitializeAssets. The loop flag is set only on the button loop one.
		/// </summary>
		public AnimatingAEComposition	pAEComp_BigWin_Awarded_AECompData;
		public AnimatingAEComposition 	pAEComp_BigWin_SingleCord_AECompData;
		/// <summary>
		/// Holds three compositions, each made by its own Clone call on
		/// pAEComp_BigWin_SingleCord_AECompData. The array is allocated inside InitializeAssets, so
		/// it is null before that method runs.
		/// </summary>
		public AnimatingAEComposition[]	pAEComps_BigWinCords;
		public AnimatingAEComposition 	pAEComp_FreeGames_ButtonLoop_AECompData;
		public AnimatingAEComposition 	pAEComp_FreeGames_CreditsIntro_AECompData;
		public AnimatingAEComposition 	pAEComp_FreeGames_CreditsOutro_AECompData;
		public AnimatingAEComposition 	pAEComp_FreeGames_Intro_AECompData;
		public AnimatingAEComposition 	pAEComp_FreeGames_Outro_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_MysteryPot_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_CheckMarkMajor_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_CheckMarkMaxi_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_CheckMarkMini_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_CheckMarkMinor_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_MajorAward_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_MaxiAward_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_MiniAward_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_MinorAward_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_ScoreBoard_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_SingleCord_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_StaticCord_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_TransIn_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_TransOut_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_WinnerTallyIn_AECompData;
		public AnimatingAEComposition 	pAEComp_Pick_WinnerTallyOut_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_DragonSymbolStartLeft_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_DragonSymbolStartRight_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_DragonSymbolStartRight_JACK_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_DragonSymbolStartRight_TEN_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_DragonSymbolStartLeft_NINE_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_DragonSymbolStartRight_NINE_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_DragonRight_JackStatic_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_DragonRight_TenStatic_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_DragonRight_NineStatic_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_DragonLeft_NineStatic_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_RedPacketIntro_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_RedPacketOut_AECompData;
		public AnimatingAEComposition 	pAEComp_RedEnvelope_RedPacketWait_AECompData;
		public AnimatingAEComposition 	pAEComp_ReelPlate_Base_AECompData;
		public AnimatingAEComposition 	pAEComp_ReelPlate_FG_AECompData;
		public AnimatingAEComposition 	pAEComp_Reel_Anticipation_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_MysteryStack_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_ModReveal_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolA_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolB_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolC_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolD_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolE_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolFGBonus_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolFGShake_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolFGWild_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolFreeGames_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolF_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolG_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolH_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolI_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolJ_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolWild2x_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolWild3x_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_SymbolWild_AECompData;
		public AnimatingAEComposition 	pAEComp_Transition_Anim_AECompData;
		public AnimatingAEComposition 	pAEComp_SymAnim_MysteryPay_AECompData;


		// Bundle particle systems
		public PhantomParticleSystem pParticleSystem_AwardCoin;
		/// <summary>
		/// Each particle field is assigned once by name in InitializeAssets.
		/// pParticleSystem_BWFirework is also the source for the cloned set below.
		/// </summary>
		public PhantomParticleSystem pParticleSystem_BigWinExplosion;
		public PhantomParticleSystem pParticleSystem_ButtonExplosion;
		public PhantomParticleSystem pParticleSystem_BWFirework;
		public PhantomParticleSystem pParticleSystem_CreditExplosion;
		public PhantomParticleSystem pParticleSystem_CreditsShower;
		public PhantomParticleSystem pParticleSystem_EnvelopeOutro;
		public PhantomParticleSystem pParticleSystem_EnvelopeShower;
		public PhantomParticleSystem pParticleSystem_FireworkSparks;
		public PhantomParticleSystem pParticleSystem_GreenExplosion;
		public PhantomParticleSystem pParticleSystem_GreenFireWorks;
		public PhantomParticleSystem pParticleSystem_PickCoinIdle;
		public PhantomParticleSystem pParticleSystem_RedTrail;
		public PhantomParticleSystem pParticleSystem_SymMysteryPotParticle;
		public PhantomParticleSystem pParticleSystem_TransitionAmbience;
		public PhantomParticleSystem pParticleSystem_WhiteSparks;
		public PhantomParticleSystem pParticleSystem_YellowSparks;
		/// <summary>
		/// Three cloned firework systems, filled by the loop in InitializeAssets. The count comes
		/// from the array length set there.
		/// </summary>
		public PhantomParticleSystem[] pPartSys_BWFireWorks;

		// Bundle Sounds
		public PhantomSample pSample_Asian_BG_CR1 = new PhantomSample();
		/// <summary>
		/// Each sample field starts as a fresh PhantomSample from its initializer, and
		/// InitializeAssets replaces it with the GetPhantomSample result. Code reading a sample
		/// before that call sees the initial object, not null.
		/// </summary>
		public PhantomSample pSample_Asian_BG_CR2 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR3 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR4 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR5 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR5_Stinger = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR6 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR6_Stinger = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR7 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR7_Stinger = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR8 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR9 = new PhantomSample();
		public PhantomSample pSample_Asian_BG_CR9_Stinger = new PhantomSample();
		public PhantomSample pSample_FDL_BG_BabyCoinInBucket = new PhantomSample();
		public PhantomSample pSample_FDL_BG_BabyCoinInBucket_WildMoveUp = new PhantomSample();
		public PhantomSample pSample_FDL_BG_Gong = new PhantomSample();
		public PhantomSample pSample_FDL_BG_MStackReveal = new PhantomSample();
		public PhantomSample pSample_FDL_BG_Precog = new PhantomSample();
		public PhantomSample pSample_FDL_FG_BigWin = new PhantomSample();
		public PhantomSample pSample_FDL_FG_CreditStop = new PhantomSample();
		public PhantomSample pSample_FDL_FG_CreditSync = new PhantomSample();
		public PhantomSample pSample_FDL_FG_GameIntro = new PhantomSample();
		public PhantomSample pSample_FDL_FG_Loop = new PhantomSample();
		public PhantomSample pSample_FDL_FG_SFX_RetriggerGong = new PhantomSample();
		public PhantomSample pSample_FDL_FG_TransIn = new PhantomSample();
		public PhantomSample pSample_FDL_FG_TransOut = new PhantomSample();
		public PhantomSample pSample_FDL_FG_TransToFG = new PhantomSample();
		public PhantomSample pSample_FDL_FG_WaitLoop = new PhantomSample();
		public PhantomSample pSample_FDL_PF_SFX_PickMajor = new PhantomSample();
		public PhantomSample pSample_FDL_PF_SFX_PickMaxi = new PhantomSample();
		public PhantomSample pSample_FDL_PF_SFX_PickMini = new PhantomSample();
		public PhantomSample pSample_FDL_PF_SFX_PickMinor = new PhantomSample();
		public PhantomSample pSample_FDL_PF_TransIn = new PhantomSample();
		public PhantomSample pSample_FDL_PF_TransOut = new PhantomSample();
		public PhantomSample pSample_FDL_Pick_Loop = new PhantomSample();
		public PhantomSample pSample_FDL_Pick_Loop1 = new PhantomSample();
		public PhantomSample pSample_FDL_Reelstop_01 = new PhantomSample();
		public PhantomSample pSample_FDL_Reelstop_02 = new PhantomSample();
		public PhantomSample pSample_FDL_Reelstop_03 = new PhantomSample();
		public PhantomSample pSample_FDL_Reelstop_04 = new PhantomSample();
		public PhantomSample pSample_FDL_Reelstop_05 = new PhantomSample();
		public PhantomSample pSample_RPMusic = new PhantomSample();
		public PhantomSample pSample_Set3_CoinsAndGems = new PhantomSample();
		public PhantomSample pSample_UWinBell = new PhantomSample();
		/// <summary>
		/// C# runs field initializers before the base constructor, so this nine-slot array already
		/// exists whenever InitializeAssets fills it, even if that happens during base
		/// construction. The class turns off IL2CPP array bounds checks, so an index past 8 is not
		/// reported in those builds. Keep writes within 0 to 8.
		/// </summary>
		public PhantomSample[] pSamples_BangUps = new PhantomSample[9];
		/// <summary>
		/// Same length as the bang-up table, so stinger i sits at the same index as bang-up i. Both
		/// arrays must stay at nine entries for that pairing to hold.
		/// </summary>
		public PhantomSample[] pSamples_Stingers = new PhantomSample[9];

		// Blocks
		public CoordLoader pSlotCoords;
		/// <summary>
		/// The math loader is fetched with no name argument, unlike the coordinate loader, which is
		/// fetched by "FuDaoLeCoords". It is the last thing InitializeAssets assigns.
		/// </summary>
		public MathLoader pMaths;

	}
}
