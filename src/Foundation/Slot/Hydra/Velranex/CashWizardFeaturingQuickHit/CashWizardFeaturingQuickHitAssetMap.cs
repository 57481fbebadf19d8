/*
 * Looks up this game's textures, fonts, animation compositions, particle systems and sounds by
 * name and stores each one in a public field for other code to read. The constructor does no
 * loading of its own; InitializeAssets fills the fields. It runs the base version first, then the
 * coordinate, math and payline data, then the visual and audio assets. Related assets go into
 * arrays or int-keyed dictionaries whose indices follow fixed orders. The most important of these
 * is the symbol order in symbolNames, which both the symbol tile entries and the symbol animation
 * keys depend on.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWizardFeaturingQuickHit
{
	public class CashWizardFeaturingQuickHitAssetMap : AssetMap
	{
		/// <summary>
		/// Passes the bundle, the stage size and a fixed true straight to AssetMap and adds
		/// nothing. All lookups happen later, in InitializeAssets.
		/// </summary>
		public CashWizardFeaturingQuickHitAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}
		
		/// <summary>
		/// Fills the public fields. The order of steps matters in one place: pSamples_FS_Landing
		/// copies the pSample_CW3_FG_TransIn field, so that field has to be assigned earlier in
		/// this method.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Base setup runs before any of the game-specific lookups below, all of which go
			// through base getters.
			base.InitializeAssets();

			// The coordinate, math and payline data are loaded before the art and sound. The
			// payline config is parsed from the raw data of the text asset named here.
			this.pCoords = base.GetCoordLoader("CashWizardCoords");
			this.pMaths = base.GetMathLoader();
			this.pPaylines = new PaylineConfigData(base.GetTextAssetData("CashWizard_Paylines"));

			int i;
			// The position of each name here is the symbol index used throughout this class. Wild
			// is 0, LeafThree 1, LeafTwo 2, LeafOne 3, Bar5 4, Bar 5, SnowFlake 6, Cherry 7,
			// QuickHit 8, FreeGames 9 and CashWheel 10. For example, Cherry sits at 7, so
			// pAnims_Symbols[7] and pDict_SymbolAnimations[7] both belong to it. Reordering this
			// list shifts every one of those indices.
			string[] symbolNames = new string[]
			{
				"WildSymbol",
				"LeafThreeSymbol",
				"LeafTwoSymbol",
				"LeafOneSymbol",
				"Bar5Symbol",
				"BarSymbol",
				"SnowFlakeSymbol",
				"CherrySymbol",
				"QuickHitSymbol",
				"FreeGamesSymbol",
				"CashWheelSymbol"
			};
			// One tile map is built from all eleven names and shared by every entry of
			// pAnims_Symbols.
			PhantomTileMap phantomTileMap = base.GetPhantomTileMap(symbolNames);
			// The literal 11 in the array size and in the loop bound must both equal the length of
			// symbolNames. If a twelfth name is added without changing them, it gets no entry, and
			// the loop does not read the list's length.
			this.pAnims_Symbols = new AnimatingTileMap[11];
			for (i = 0; i < 11; i++)
			{
				// Each symbol gets its own entry built from the shared tile map. The same index
				// i is passed for all three frame arguments, so entry i always points at tile
				// i of the map.
				this.pAnims_Symbols[i] = new AnimatingTileMap(phantomTileMap, phantomTileMap, i, i, i, 0f, false, 0f, 0, 0);
			}
			// The five pick-card textures that follow run in the same spin/multiplier order as the
			// check housings below, but they are stored as separate fields rather than in an
			// indexed collection.
			this.pTexture_PickCard = base.GetPhantomTextureFromJSON("PickCard");
			this.pTexture_OneSpin1xPick = base.GetPhantomTextureFromJSON("OneSpin1xPick");
			this.pTexture_TwoSpins1xPick = base.GetPhantomTextureFromJSON("TwoSpins1xPick");
			this.pTexture_ThreeSpins1xPick = base.GetPhantomTextureFromJSON("ThreeSpins1xPick");
			this.pTexture_OneSpin2xPick = base.GetPhantomTextureFromJSON("OneSpin2xPick");
			this.pTexture_TwoSpins2xPick = base.GetPhantomTextureFromJSON("TwoSpins2xPick");
			this.pTexture_PickemInfoText = base.GetPhantomTextureFromJSON("PickemInfoText");
			this.pTexture_CardsShadow = base.GetPhantomTextureFromJSON("CardsShadow");
			this.pTexture_Scroll_Top = base.GetPhantomTextureFromJSON("Scroll_Top");
			this.pTexture_FSScroll_Top = base.GetPhantomTextureFromJSON("FSScroll_Top");
			this.pTexture_Infotext01 = base.GetPhantomTextureFromJSON("Infotext01");
			this.pTexture_Infotext02 = base.GetPhantomTextureFromJSON("Infotext02");
			this.pTexture_FGInfotext = base.GetPhantomTextureFromJSON("FGInfotext");
			// Index order is fixed: 0 OneSpinOneX, 1 TwoSpinsOneX, 2 ThreeSpinsOneX, 3
			// OneSpinTwoX, 4 TwoSpinsTwoX. The same index selects the matching entry in
			// pDict_CheckTextures.
			this.pTextures_CheckHousings = new PhantomTexture[5];
			this.pTextures_CheckHousings[0] = base.GetPhantomTextureFromJSON("OneSpinOneX");
			this.pTextures_CheckHousings[1] = base.GetPhantomTextureFromJSON("TwoSpinsOneX");
			this.pTextures_CheckHousings[2] = base.GetPhantomTextureFromJSON("ThreeSpinsOneX");
			this.pTextures_CheckHousings[3] = base.GetPhantomTextureFromJSON("OneSpinTwoX");
			this.pTextures_CheckHousings[4] = base.GetPhantomTextureFromJSON("TwoSpinsTwoX");
			// Keys 0 to 4 follow the housing array's order, so housing i and check texture i
			// describe the same award. Dictionary.Add throws ArgumentException on a repeated key,
			// so a key added twice fails here rather than overwriting.
			this.pDict_CheckTextures = new Dictionary<int,PhantomTexture>();
			this.pDict_CheckTextures.Add(0, base.GetPhantomTextureFromJSON("OneSpinOneXCheck"));
			this.pDict_CheckTextures.Add(1, base.GetPhantomTextureFromJSON("TwoSpinsOneXCheck"));
			this.pDict_CheckTextures.Add(2, base.GetPhantomTextureFromJSON("ThreeSpinsOneXCheck"));
			this.pDict_CheckTextures.Add(3, base.GetPhantomTextureFromJSON("OneSpinTwoXCheck"));
			this.pDict_CheckTextures.Add(4, base.GetPhantomTextureFromJSON("TwoSpinsTwoXCheck"));
			this.pTexture_QuickHits_Five = base.GetPhantomTextureFromJSON("QuickHits_Five");
			this.pTexture_QuickHits_Six = base.GetPhantomTextureFromJSON("QuickHits_Six");
			this.pTexture_QuickHits_Seven = base.GetPhantomTextureFromJSON("QuickHits_Seven");
			this.pTexture_QuickHits_Eight = base.GetPhantomTextureFromJSON("QuickHits_Eight");
			this.pTexture_QuickHits_Nine = base.GetPhantomTextureFromJSON("QuickHits_Nine");
			this.pTexture_WheelCap = base.GetPhantomTextureFromJSON("WheelCap");
			this.pTexture_WheelNumbers = base.GetPhantomTextureFromJSON("WheelNumbers");
			this.pTexture_WheelTotalWheel = base.GetPhantomTextureFromJSON("WheelTotalWheel");
			this.pTexture_WheelTotalText = base.GetPhantomTextureFromJSON("WheelTotalText");
			this.pTexture_XLineBetText = base.GetPhantomTextureFromJSON("XLineBetText");
			// All four fonts come from the same "Fonts1" source and are told apart only by their
			// name prefix.
			this.pFont_FG_TotalBonusWin = base.GetPhantomFont("Fonts1", "FG_TotalBonusWinFont_");
			this.pFont_QuickHits = base.GetPhantomFont("Fonts1", "QuickHitsFont_");
			this.pFont_Yellow = base.GetPhantomFont("Fonts1", "YellowFont_");
			this.pFont_WheelTotal = base.GetPhantomFont("Fonts1", "WheelTotal_");
			// Help pages are stored zero-based, so page file 01 is index 0 and page 07 is index 6.
			// The array length of 7 must match the number of assignments.
			this.pAEComps_HelpPage = new AnimatingAEComposition[7];
			this.pAEComp_FiveOfAKind_AECompData = base.GetAeComposition("FiveOfAKind_AECompData");
			this.pAEComps_HelpPage[0] = base.GetAeComposition("Help_AE_Page01_AECompData");
			this.pAEComps_HelpPage[1] = base.GetAeComposition("Help_AE_Page02_AECompData");
			this.pAEComps_HelpPage[2] = base.GetAeComposition("Help_AE_Page03_AECompData");
			this.pAEComps_HelpPage[3] = base.GetAeComposition("Help_AE_Page04_AECompData");
			this.pAEComps_HelpPage[4] = base.GetAeComposition("Help_AE_Page05_AECompData");
			this.pAEComps_HelpPage[5] = base.GetAeComposition("Help_AE_Page06_AECompData");
			this.pAEComps_HelpPage[6] = base.GetAeComposition("Help_AE_Page07_AECompData");
			this.pAEComp_Background_BaseGameBkg_AECompData = base.GetAeComposition("Background_BaseGameBkg_AECompData");
			this.pAEComp_Background_FreeGameBkg_AECompData = base.GetAeComposition("Background_FreeGameBkg_AECompData");
			// Keys are symbol indices from symbolNames, not insertion order. They cover 1 to 5, 7
			// and 8 only. SnowFlake (6) has no entry at all, and Wild (0), FreeGames (9) and
			// CashWheel (10) are served by the separate fields below. Because the indexer throws
			// KeyNotFoundException for a missing key, lookups by arbitrary symbol index need
			// TryGetValue or ContainsKey.
			this.pDict_SymbolAnimations = new Dictionary<int, AnimatingAEComposition>();
			this.pDict_SymbolAnimations.Add(4, base.GetAeComposition("SymbolAnimations_Bar5Symbol_AECompData"));
			this.pDict_SymbolAnimations.Add(5, base.GetAeComposition("SymbolAnimations_BarSymbol_AECompData"));
			this.pDict_SymbolAnimations.Add(7, base.GetAeComposition("SymbolAnimations_CherrySymbol_AECompData"));
			this.pDict_SymbolAnimations.Add(3, base.GetAeComposition("SymbolAnimations_LeafOne_AECompData"));
			this.pDict_SymbolAnimations.Add(1, base.GetAeComposition("SymbolAnimations_LeafThree_AECompData"));
			this.pDict_SymbolAnimations.Add(2, base.GetAeComposition("SymbolAnimations_LeafTwo_AECompData"));
			this.pDict_SymbolAnimations.Add(8, base.GetAeComposition("SymbolAnimations_QuickHitSymbol_AECompData"));
			this.pAEComp_SymbolAnimations_QuickHitAntic_AECompData = base.GetAeComposition("SymbolAnimations_QuickHitAntic_AECompData");
			this.pAEComp_SymbolAnimations_CashWheelAntic_AECompData = base.GetAeComposition("SymbolAnimations_CashWheelAntic_AECompData");
			this.pAEComp_SymbolAnimations_FreeGamesAntic_AECompData = base.GetAeComposition("SymbolAnimations_FreeGamesAntic_AECompData");
			this.pAEComp_SymbolAnimations_FreeGamesSymbol_AECompData = base.GetAeComposition("SymbolAnimations_FreeGamesSymbol_AECompData");
			this.pAEComp_SymbolAnimations_Wild_AECompData = base.GetAeComposition("SymbolAnimations_Wild_AECompData");
			this.pAEComp_TallyScreens_FSWheelTotalCongrats_AECompData = base.GetAeComposition("TallyScreens_FSWheelTotalCongrats_AECompData");
			this.pAEComp_TallyScreens_WheelTotalCongrats_AECompData = base.GetAeComposition("TallyScreens_WheelTotalCongrats_AECompData");
			this.pAEComp_TouchtoStart_AECompData = base.GetAeComposition("TouchtoStart_AECompData");
			// This is the only composition in this method whose looping is set after loading;
			// every other one keeps whatever state GetAeComposition returns.
			this.pAEComp_TouchtoStart_AECompData.SetLoopFlag(true, -1f);
			this.pAEComp_Wizard_WizardAnim_AECompData = base.GetAeComposition("Wizard_WizardAnim_AECompData");
			this.pAEComp_Wizard_MysteryWizardStart_AECompData = base.GetAeComposition("Wizard_MysteryWizardStart_AECompData");
			this.pAEComp_Wizard_MysteryWizardExit_AECompData = base.GetAeComposition("Wizard_MysteryWizardExit_AECompData");
			this.pAEComp_MoreFG_AECompData = base.GetAeComposition("MoreFG_AECompData");
			this.pParticle_ATTACH_FSYouWonCredits = base.GetParticleSystem("ATTACH_FSYouWonCredits");
			this.pParticle_ATTACH_Sparkles = base.GetParticleSystem("ATTACH_Sparkles");
			this.pParticle_ATTACH_Wand = base.GetParticleSystem("ATTACH_Wand");
			this.pParticle_ATTACH_YouWonCredits = base.GetParticleSystem("ATTACH_YouWonCredits");
			// Colour order is 0 Blue, 1 Pink, 2 Green, 3 Orange, 4 Yellow. The matching "Matched"
			// effects below are separate fields, so code that pairs a reveal index with its
			// matched effect must map the colour itself.
			this.pParticles_CardReveals = new PhantomParticleSystem[5];
			this.pParticles_CardReveals[0] = base.GetParticleSystem("BlueCardReveal");
			this.pParticles_CardReveals[1] = base.GetParticleSystem("PinkCardReveal");
			this.pParticles_CardReveals[2] = base.GetParticleSystem("GreenCardReveal");
			this.pParticles_CardReveals[3] = base.GetParticleSystem("OrangeCardReveal");
			this.pParticles_CardReveals[4] = base.GetParticleSystem("YellowCardReveal");
			this.pParticle_BlueMatched = base.GetParticleSystem("BlueMatched");
			this.pParticle_CardWinSparkles = base.GetParticleSystem("CardWinSparkles");
			this.pParticle_CashWheel = base.GetParticleSystem("CashWheel");
			this.pParticle_DragonTrail = base.GetParticleSystem("DragonTrail");
			this.pParticle_FiveofaKind = base.GetParticleSystem("FiveofaKind");
			this.pParticle_GreenMatched = base.GetParticleSystem("GreenMatched");
			this.pParticle_OrangeMatched = base.GetParticleSystem("OrangeMatched");
			this.pParticle_PinkMatched = base.GetParticleSystem("PinkMatched");
			this.pParticle_QuickHits_Left = base.GetParticleSystem("QuickHits_Left");
			this.pParticle_QuickHits_Right = base.GetParticleSystem("QuickHits_Right");
			this.pParticle_QuickHitsMystery = base.GetParticleSystem("QuickHitsMystery");
			this.pParticle_SnowFlake = base.GetParticleSystem("SnowFlake");
			this.pParticle_Transition = base.GetParticleSystem("Transition");
			this.pParticle_WheelIndicator = base.GetParticleSystem("WheelIndicator");
			this.pParticle_WheelResults = base.GetParticleSystem("WheelResults");
			this.pParticle_WheelSpin = base.GetParticleSystem("WheelSpin");
			this.pParticle_WizardTrail = base.GetParticleSystem("WizardTrail");
			this.pParticle_YellowMatched = base.GetParticleSystem("YellowMatched");
			this.pSample_CW3_BG_CreditStop = base.GetPhantomSample("CW3_BG_CreditStop", true);
			this.pSample_CW3_BG_CreditSync = base.GetPhantomSample("CW3_BG_CreditSync", true);
			this.pSample_CW3_BG_Loop = base.GetPhantomSample("CW3_BG_Loop", true);
			// Two alternatives held in an array, so callers can choose one by index 0 or 1.
			this.pSamples_Wizard_Anticipations = new PhantomSample[2];
			this.pSamples_Wizard_Anticipations[0] = base.GetPhantomSample("CW3_BG_PreCog_01", true);
			this.pSamples_Wizard_Anticipations[1] = base.GetPhantomSample("CW3_BG_PreCog_02", true);
			this.pSample_CW3_BG_QuickHitAnt = base.GetPhantomSample("CW3_BG_QuickHitAnt", true);
			this.pSample_CW3_FG_12MoreFG = base.GetPhantomSample("CW3_FG_12MoreFG", true);
			// Three entries, indices 0 to 2, for the base-game cash wheel sounds. The free-game
			// set below has the same length and order, so one index can pick from either set.
			this.pSamples_CW_Landing = new PhantomSample[3];
			this.pSamples_CW_Landing[0] = base.GetPhantomSample("CW3_CashWheel_Ant1", true);
			this.pSamples_CW_Landing[1] = base.GetPhantomSample("CW3_CashWheel_Ant2", true);
			this.pSamples_CW_Landing[2] = base.GetPhantomSample("CW3_CashWheel_Ant3", true);
			this.pSamples_FG_CW_Landing = new PhantomSample[3];
			this.pSamples_FG_CW_Landing[0] = base.GetPhantomSample("CW3_FG_CashWheel_Ant1", true);
			this.pSamples_FG_CW_Landing[1] = base.GetPhantomSample("CW3_FG_CashWheel_Ant2", true);
			this.pSamples_FG_CW_Landing[2] = base.GetPhantomSample("CW3_FG_CashWheel_Ant3", true);
			// Six celebration voice lines, indices 0 to 5, in the order assigned here.
			this.pSamples_VO_Celebrations = new PhantomSample[6];
			this.pSamples_VO_Celebrations[0] = base.GetPhantomSample("CW3_VO_Congratulations", true);
			this.pSamples_VO_Celebrations[1] = base.GetPhantomSample("CW3_VO_MagicalWin", true);
			this.pSamples_VO_Celebrations[2] = base.GetPhantomSample("CW3_VO_Wonderful", true);
			this.pSamples_VO_Celebrations[3] = base.GetPhantomSample("CW3_VO_BigWin", true);
			this.pSamples_VO_Celebrations[4] = base.GetPhantomSample("CW3_VO_WhatAWin", true);
			this.pSamples_VO_Celebrations[5] = base.GetPhantomSample("CW3_VO_AbsolutelyMagical", true);
			this.pSample_CW3_FG_CreditStop = base.GetPhantomSample("CW3_FG_CreditStop", true);
			this.pSample_CW3_FG_CreditSync = base.GetPhantomSample("CW3_FG_CreditSync", true);
			this.pSample_CW3_FG_LastFG = base.GetPhantomSample("CW3_FG_LastFG", true);
			this.pSample_CW3_FG_Loop = base.GetPhantomSample("CW3_FG_Loop", true);
			this.pSample_CW3_FG_ReTriggerDing = base.GetPhantomSample("CW3_FG_ReTriggerDing", true);
			this.pSample_CW3_FG_TransIn = base.GetPhantomSample("CW3_FG_TransIn", true);
			this.pSample_CW3_FG_TransInFX = base.GetPhantomSample("CW3_FG_TransInFX", true);
			this.pSample_CW3_FG_TransOut = base.GetPhantomSample("CW3_FG_TransOut", true);
			this.pSample_CW3_FG_WaitLoop = base.GetPhantomSample("CW3_FG_WaitLoop", true);
			this.pSample_CW3_Mystery_QuickHitAnt = base.GetPhantomSample("CW3_Mystery_QuickHitAnt", true);
			this.pSample_CW3_VO_FreeGames = base.GetPhantomSample("CW3_VO_FreeGames", true);
			this.pSample_CW3_VO_GoAheadPickOne = base.GetPhantomSample("CW3_VO_GoAheadPickOne", true);
			// These five wheel samples cover the same spin/multiplier combinations as the check
			// housings, but as separate fields. Code that goes from a housing index 0 to 4 to one
			// of these sounds has to do that mapping itself.
			this.pSample_CW3_Wheel_1Spin1X = base.GetPhantomSample("CW3_Wheel_1Spin1X", true);
			this.pSample_CW3_Wheel_1Spin2X = base.GetPhantomSample("CW3_Wheel_1Spin2X", true);
			this.pSample_CW3_Wheel_2Spin1X = base.GetPhantomSample("CW3_Wheel_2Spin1X", true);
			this.pSample_CW3_Wheel_2Spin2X = base.GetPhantomSample("CW3_Wheel_2Spin2X", true);
			this.pSample_CW3_Wheel_3Spin1X = base.GetPhantomSample("CW3_Wheel_3Spin1X", true);
			this.pSample_CW3_Wheel_CreditStop = base.GetPhantomSample("CW3_Wheel_CreditStop", true);
			this.pSample_CW3_Wheel_CreditSync = base.GetPhantomSample("CW3_Wheel_CreditSync", true);
			this.pSample_CW3_Wheel_Loop = base.GetPhantomSample("CW3_Wheel_Loop", true);
			this.pSample_CW3_Wheel_Pick = base.GetPhantomSample("CW3_Wheel_Pick", true);
			this.pSample_CW3_Wheel_SpinAwarded = base.GetPhantomSample("CW3_Wheel_SpinAwarded", true);
			this.pSample_CW3_Wheel_TouchToStartFX = base.GetPhantomSample("CW3_Wheel_TouchToStartFX", true);
			this.pSample_CW3_Wheel_TouchToStart = base.GetPhantomSample("CW3_Wheel_TouchToStart", true);
			this.pSample_CW3_Wheel_TransIn = base.GetPhantomSample("CW3_Wheel_TransIn", true);
			this.pSample_CW3_Wheel_TransOut = base.GetPhantomSample("CW3_Wheel_TransOut", true);
			this.pSample_CW3_Wheel_WheelHit = base.GetPhantomSample("CW3_Wheel_WheelHit", true);
			this.pSample_CW3_Wheel_WheelSpin = base.GetPhantomSample("CW3_Wheel_WheelSpin", true);
			// Both arrays are created before either is filled, and each holds three entries,
			// indices 0 to 2.
			this.pSamples_FS_Landing = new PhantomSample[3];
			this.pSamples_FS_RetriggerLanding = new PhantomSample[3];
			this.pSamples_FS_Landing[0] = base.GetPhantomSample("QHCW_BG_FGAnt1", true);
			this.pSamples_FS_Landing[1] = base.GetPhantomSample("QHCW_BG_FGAnt2", true);
			// This slot reuses the sample already stored in pSample_CW3_FG_TransIn instead of
			// loading a new one. If the TransIn assignment above were moved below this line, the
			// slot would receive null.
			this.pSamples_FS_Landing[2] = this.pSample_CW3_FG_TransIn;
			// The first two retrigger entries ask for the same two names as the landing set. Only
			// index 2 differs between the sets: a third anticipation sample here versus the
			// transition-in sample there.
			this.pSamples_FS_RetriggerLanding[0] = base.GetPhantomSample("QHCW_BG_FGAnt1", true);
			this.pSamples_FS_RetriggerLanding[1] = base.GetPhantomSample("QHCW_BG_FGAnt2", true);
			this.pSamples_FS_RetriggerLanding[2] = base.GetPhantomSample("QHCW_BG_FGAnt3", true);
			this.pSample_Set3AlarmBell = base.GetPhantomSample("Set3_AlarmBell", true);
			this.pSample_CW3_Game_Intro = base.GetPhantomSample("CW3_Game_Intro", true);
			this.pSample_ST_BG_ReelStop1_4 = base.GetPhantomSample("ST_BG_ReelStop1_4", true);
			this.pSample_ST_BG_ReelStop5 = base.GetPhantomSample("ST_BG_ReelStop5", true);
			this.pSample_CW3_BG_5OfAKind = base.GetPhantomSample("CW3_BG_5OfAKind", true);
		}
		
		public PhantomTexture pTexture_CardsShadow;
		
		public PhantomTexture pTexture_FiveSymbolSpin;
		
		public PhantomTexture pTexture_FreeGames_Text;
		
		public PhantomTexture pTexture_FSScroll_Top;
		
		public PhantomTexture pTexture_Infotext01;
		
		public PhantomTexture pTexture_Infotext02;
		
		public PhantomTexture pTexture_FGInfotext;
		
		/// <summary>
		/// Five housing textures indexed 0 to 4 in the spin/multiplier order set in
		/// InitializeAssets, parallel to the keys of pDict_CheckTextures.
		/// </summary>
		public PhantomTexture[] pTextures_CheckHousings;
		
		public PhantomTexture pTexture_OneSpinOneX;
		
		public PhantomTexture pTexture_TwoSpinsOneX;
		
		public PhantomTexture pTexture_ThreeSpinsOneX;
		
		public PhantomTexture pTexture_OneSpinTwoX;
		
		public PhantomTexture pTexture_TwoSpinsTwoX;
		
		/// <summary>
		/// Keyed 0 to 4, each key matching the same index of pTextures_CheckHousings.
		/// </summary>
		public Dictionary<int, PhantomTexture> pDict_CheckTextures;
		
		public PhantomTexture pTexture_PickCard;
		
		public PhantomTexture pTexture_PickemInfoText;
		
		public PhantomTexture pTexture_OneSpin1xPick;
		
		public PhantomTexture pTexture_TwoSpins1xPick;
		
		public PhantomTexture pTexture_ThreeSpins1xPick;
		
		public PhantomTexture pTexture_OneSpin2xPick;
		
		public PhantomTexture pTexture_TwoSpins2xPick;
		
		public PhantomTexture pTexture_QuickHits_Eight;
		
		public PhantomTexture pTexture_QuickHits_Five;
		
		public PhantomTexture pTexture_QuickHits_Nine;
		
		public PhantomTexture pTexture_QuickHits_Seven;
		
		public PhantomTexture pTexture_QuickHits_Six;
		
		public PhantomTexture pTexture_Scroll_Top;
		
		public PhantomTexture pTexture_WheelCap;
		
		public PhantomTexture pTexture_WheelNumbers;
		
		public PhantomTexture pTexture_WheelTally;
		
		public PhantomTexture pTexture_WildSymbol;
		
		public PhantomTexture pTexture_WheelTotalWheel;
		
		public PhantomTexture pTexture_WheelTotalText;
		
		public PhantomTexture pTexture_XLineBetText;
		
		/// <summary>
		/// One entry per symbol, indexed by the symbol's position in symbolNames, all drawn from
		/// the one shared tile map.
		/// </summary>
		public AnimatingTileMap[] pAnims_Symbols;
		
		public PhantomFont pFont_FG_TotalBonusWin;
		
		public PhantomFont pFont_QuickHits;
		
		public PhantomFont pFont_Yellow;
		
		public PhantomFont pFont_WheelTotal;
		
		public AnimatingAEComposition pAEComp_FiveOfAKind_AECompData;
		
		/// <summary>
		/// Help pages in display order, index 0 for the first page.
		/// </summary>
		public AnimatingAEComposition[] pAEComps_HelpPage;
		
		public AnimatingAEComposition pAEComp_Background_BaseGameBkg_AECompData;
		
		public AnimatingAEComposition pAEComp_Background_FreeGameBkg_AECompData;
		
		public AnimatingAEComposition pAEComp_SymbolAnimations_CashWheelAntic_AECompData;
		
		public AnimatingAEComposition pAEComp_SymbolAnimations_FreeGamesAntic_AECompData;
		
		public AnimatingAEComposition pAEComp_SymbolAnimations_FreeGamesSymbol_AECompData;
		
		/// <summary>
		/// Keyed by symbol index. Only symbols 1 to 5, 7 and 8 are present, so missing keys must be
		/// handled by the caller.
		/// </summary>
		public Dictionary<int, AnimatingAEComposition> pDict_SymbolAnimations;
		
		public AnimatingAEComposition pAEComp_SymbolAnimations_Wild_AECompData;
		
		public AnimatingAEComposition pAEComp_SymbolAnimations_QuickHitAntic_AECompData;
		
		public AnimatingAEComposition pAEComp_TallyScreens_FSWheelTotalCongrats_AECompData;
		
		public AnimatingAEComposition pAEComp_TallyScreens_WheelTotalCongrats_AECompData;
		
		public AnimatingAEComposition pAEComp_TouchtoStart_AECompData;
		
		public AnimatingAEComposition pAEComp_Wizard_WizardAnim_AECompData;
		
		public AnimatingAEComposition pAEComp_Wizard_MysteryWizardStart_AECompData;
		
		public AnimatingAEComposition pAEComp_Wizard_MysteryWizardExit_AECompData;
		
		public AnimatingAEComposition pAEComp_MoreFG_AECompData;
		
		public PhantomParticleSystem pParticle_ATTACH_FSYouWonCredits;
		
		public PhantomParticleSystem pParticle_ATTACH_Sparkles;
		
		public PhantomParticleSystem pParticle_ATTACH_Wand;
		
		public PhantomParticleSystem pParticle_ATTACH_YouWonCredits;
		
		public PhantomParticleSystem pParticle_BlueMatched;
		
		public PhantomParticleSystem pParticle_CardWinSparkles;
		
		public PhantomParticleSystem pParticle_CashWheel;
		
		public PhantomParticleSystem pParticle_DragonTrail;
		
		public PhantomParticleSystem pParticle_FiveofaKind;
		
		/// <summary>
		/// Card reveal effects indexed by colour: Blue, Pink, Green, Orange, Yellow.
		/// </summary>
		public PhantomParticleSystem[] pParticles_CardReveals;
		
		public PhantomParticleSystem pParticle_GreenMatched;
		
		public PhantomParticleSystem pParticle_OrangeMatched;
		
		public PhantomParticleSystem pParticle_PinkMatched;
		
		public PhantomParticleSystem pParticle_QuickHits_Left;
		
		public PhantomParticleSystem pParticle_QuickHits_Right;
		
		public PhantomParticleSystem pParticle_QuickHitsMystery;
		
		public PhantomParticleSystem pParticle_SnowFlake;
		
		public PhantomParticleSystem pParticle_Transition;
		
		public PhantomParticleSystem pParticle_WheelIndicator;
		
		public PhantomParticleSystem pParticle_WheelResults;
		
		public PhantomParticleSystem pParticle_WheelSpin;
		
		public PhantomParticleSystem pParticle_WizardTrail;
		
		public PhantomParticleSystem pParticle_YellowMatched;
		
		public PhantomSample pSample_CW3_BG_CreditStop;
		
		public PhantomSample pSample_CW3_BG_CreditSync;
		
		public PhantomSample pSample_CW3_BG_Loop;
		
		public PhantomSample[] pSamples_Wizard_Anticipations;
		
		public PhantomSample pSample_CW3_BG_QuickHitAnt;
		
		public PhantomSample pSample_CW3_FG_12MoreFG;
		
		public PhantomSample pSample_CW3_FG_CreditStop;
		
		public PhantomSample pSample_CW3_FG_CreditSync;
		
		public PhantomSample pSample_CW3_FG_LastFG;
		
		public PhantomSample pSample_CW3_FG_Loop;
		
		public PhantomSample pSample_CW3_FG_ReTriggerDing;
		
		public PhantomSample pSample_CW3_FG_TransIn;
		
		public PhantomSample pSample_CW3_FG_TransInFX;
		
		public PhantomSample pSample_CW3_FG_TransOut;
		
		public PhantomSample pSample_CW3_FG_WaitLoop;
		
		public PhantomSample pSample_CW3_Game_Intro;
		
		public PhantomSample pSample_CW3_Mystery_QuickHitAnt;
		
		public PhantomSample[] pSamples_VO_Celebrations;
		
		public PhantomSample pSample_CW3_VO_FreeGames;
		
		public PhantomSample pSample_CW3_VO_GoAheadPickOne;
		
		public PhantomSample pSample_CW3_Wheel_1Spin1X;
		
		public PhantomSample pSample_CW3_Wheel_1Spin2X;
		
		public PhantomSample pSample_CW3_Wheel_2Spin1X;
		
		public PhantomSample pSample_CW3_Wheel_2Spin2X;
		
		public PhantomSample pSample_CW3_Wheel_3Spin1X;
		
		public PhantomSample pSample_CW3_Wheel_CreditStop;
		
		public PhantomSample pSample_CW3_Wheel_CreditSync;
		
		public PhantomSample pSample_CW3_Wheel_Loop;
		
		public PhantomSample pSample_CW3_Wheel_Pick;
		
		public PhantomSample pSample_CW3_Wheel_SpinAwarded;
		
		public PhantomSample pSample_CW3_Wheel_TouchToStart;
		
		public PhantomSample pSample_CW3_Wheel_TouchToStartFX;
		
		public PhantomSample pSample_CW3_Wheel_TransIn;
		
		public PhantomSample pSample_CW3_Wheel_TransOut;
		
		public PhantomSample pSample_CW3_Wheel_WheelHit;
		
		public PhantomSample pSample_CW3_Wheel_WheelSpin;
		
		/// <summary>
		/// Index 2 is the same object as pSample_CW3_FG_TransIn, so anything done to that entry
		/// also affects the field.
		/// </summary>
		public PhantomSample[] pSamples_FS_Landing;
		
		public PhantomSample[] pSamples_FS_RetriggerLanding;
		
		public PhantomSample[] pSamples_CW_Landing;
		
		public PhantomSample[] pSamples_FG_CW_Landing;
		
		public PhantomSample pSample_Set3AlarmBell;
		
		public PhantomSample pSample_ST_BG_ReelStop1_4;
		
		public PhantomSample pSample_ST_BG_ReelStop5;
		
		public PhantomSample pSample_CW3_BG_5OfAKind;

		/// <summary>
		/// Filled at the start of InitializeAssets, together with pMaths and pPaylines, before any
		/// art or sound is fetched.
		/// </summary>
		public CoordLoader pCoords;

		public MathLoader pMaths;

		public PaylineConfigData pPaylines;
	}
}
