/*
 * Loads the Alice game's textures, tile maps, compositions, fonts, sound samples and a coordinate
 * loader into public fields, using loader helpers inherited from AssetMap. The constructor only
 * hands the bundle and stage size to the base class, and the loading happens in the
 * InitializeAssets override. That override calls the base version first and then assigns each
 * field from an asset name. Array fields get fixed sizes from their initializers and are filled
 * slot by slot, so callers pick a variant by index. Three AnimatingTileMap objects are built from
 * tile maps loaded earlier in the same method, so the order of those statements matters.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Alice {
	/// <summary>
	/// Other code reads assets straight from these public fields. A reference field stays null
	/// until InitializeAssets assigns it, so a field read before that call has run holds nothing.
	/// </summary>
	public class AliceCommonAssetMap : AssetMap {		
		/// <summary>
		/// The base call comes first, so the base class's assets are in place before any assignment
		/// here. After that, each statement writes one field or one array slot. If any loader
		/// throws, the method stops there and the fields assigned after that statement stay
		/// unassigned.
		/// </summary>
		protected override void InitializeAssets() {
			base.InitializeAssets();
			
			// These ten names, 2x through 15x, are passed only to the string-array overload of
			// GetPhantomTileMap for pTileMap_CaterpillarMultiplier. Adding, removing or reordering
			// an entry changes what that map is built from.
			string[] megaStrings = new string[] {
				"2x", "3x", "4x", "5x", "6x", "7x", "8x", "9x", "10x", "15x"
			};
			
			// Each texture here is looked up by one exact name. No numbering or prefix is
			// involved, unlike the tile maps below.
			pTexture_PickACard 		= GetPhantomTextureFromJSON("PickACard");
			pTexture_PickATeacup 	= GetPhantomTextureFromJSON("PickATeacup");
			pTexture_ReelOverlay 	= GetPhantomTextureFromJSON("ReelOverlay");
			pTexture_SuperBigWin 	= GetPhantomTextureFromJSON("SuperBigWin");
			pTexture_HatterBonusIntroTable = GetPhantomTextureFromJSON("HatterBonusIntroTable");
			pTexture_HatterArmOut	= GetPhantomTextureFromJSON("HatterArmOut");
			pTexture_FreeSpinsAwarded = GetPhantomTextureFromJSON("FreeSpinsAwarded");
			pTexture_FiveOfAKind 	= GetPhantomTextureFromJSON("FiveOfAKind");
			pTexture_BigWin      	= GetPhantomTextureFromJSON("BigWin");
			pTexture_CakeGrey    	= GetPhantomTextureFromJSON("CakeGrey");
			pTexture_KeepPicking 	= GetPhantomTextureFromJSON("KeepPicking");
			// CardWalk_31 is taken as a standalone texture. It is one name past the 1 to 30 range
			// that pTileMap_CardWalk loads below, so this frame is held separately from the walk
			// tile map.
			pTexture_CardHighlight	= GetPhantomTextureFromJSON("CardWalk_31");
			pTexture_CrownWild   	= GetPhantomTextureFromJSON("WildCrown");
			// HatterBonusRabbit_15 is a single frame name from the rabbit sequence, loaded as a
			// texture of its own. The whole rabbit tile map is loaded below by prefix.
			pTexture_WhiteRabbitGrey = GetPhantomTextureFromJSON("HatterBonusRabbit_15");
			// HatterBonusDiamond_10 is one past the 1 to 9 range that pTileMap_HatterBonusDiamond
			// is given below, so frame 10 lives only in this texture.
			pTexture_DiamondGrey 	= GetPhantomTextureFromJSON("HatterBonusDiamond_10");
			
			// Cake1_ to Cake7_ fill slots 0 to 6, which is all seven slots pTileMaps_Cake is
			// allocated with. The number in each name is one more than its slot: Cake3_ sits in
			// slot 2. Adding an eighth cake needs the array size raised as well, or the assignment
			// throws IndexOutOfRangeException.
			pTileMaps_Cake[0] = GetPhantomTileMap("Cake1_");
			pTileMaps_Cake[1] = GetPhantomTileMap("Cake2_");
			pTileMaps_Cake[2] = GetPhantomTileMap("Cake3_");
			pTileMaps_Cake[3] = GetPhantomTileMap("Cake4_");
			pTileMaps_Cake[4] = GetPhantomTileMap("Cake5_");
			pTileMaps_Cake[5] = GetPhantomTileMap("Cake6_");
			pTileMaps_Cake[6] = GetPhantomTileMap("Cake7_");
			
			// Cup1_ to Cup4_ fill all four slots of pTileMaps_Cup, with the same off-by-one
			// numbering as the cakes: Cup1_ is slot 0.
			pTileMaps_Cup[0] = GetPhantomTileMap("Cup1_");
			pTileMaps_Cup[1] = GetPhantomTileMap("Cup2_");
			pTileMaps_Cup[2] = GetPhantomTileMap("Cup3_");
			pTileMaps_Cup[3] = GetPhantomTileMap("Cup4_");
			
			// Slots 0, 1 and 2 hold the 3x, 5x and 10x maps, so the slot index is not the
			// multiplier value. A caller that wants the 5x map must use slot 1.
			pTileMaps_HatterMultiplier[0] = GetPhantomTileMap("HatterMultiplier3x_");
			pTileMaps_HatterMultiplier[1] = GetPhantomTileMap("HatterMultiplier5x_");
			pTileMaps_HatterMultiplier[2] = GetPhantomTileMap("HatterMultiplier10x_");

			// This overload takes two numbers before the prefix. The trailing comment says
			// counting starts at 1, so the frames run from CardWalk_1 and end at CardWalk_30.
			pTileMap_CardWalk				= GetPhantomTileMap(1, 30, "CardWalk_");  // Start counting at 1
			pTileMap_CatIdleHairball		= GetPhantomTileMap("CatIdleHairball_");
			pTileMap_CatTail				= GetPhantomTileMap("CatTail_");
			pTileMap_CaterpillarIdle		= GetPhantomTileMap("CaterpillarIdle_");
			// The same numbered overload covers HatterBonusDiamond_1 through _9. The next name,
			// _10, was loaded above as pTexture_DiamondGrey.
			pTileMap_HatterBonusDiamond 	= GetPhantomTileMap(1, 9, "HatterBonusDiamond_");  // Start counting at 1
			// Intro frames run from HatterBonusIntro_1 to _15. The intro table is a separate
			// texture loaded earlier.
			pTileMap_HatterBonusIntro		= GetPhantomTileMap(1, 15, "HatterBonusIntro_");  // Start counting at 1
			pTileMap_HatterIdle				= GetPhantomTileMap("HatterIdle_");
			pTileMap_AliceBonus				= GetPhantomTileMap("AliceBonus_");
			pTileMap_AliceIdleEnter			= GetPhantomTileMap("AliceIdleEnter_");
			pTileMap_CaterpillarExit		= GetPhantomTileMap("CaterpillarExit_");
			pTileMap_CaterpillarIntro		= GetPhantomTileMap("CaterpillarIntro_");
			pTileMap_CaterpillarSmokes		= GetPhantomTileMap("CaterpillarSmokes_");
			// This is the only tile map built from a list of names (megaStrings) rather than from
			// a prefix or a number range.
			pTileMap_CaterpillarMultiplier	= GetPhantomTileMap(megaStrings);
			pTileMap_QueenIdle				= GetPhantomTileMap("QueenIdle_");
			pTileMap_AliceIdleTurnAndBlink	= GetPhantomTileMap("AliceTurnAndBlink_");
			pTileMap_BonusSymbolHit			= GetPhantomTileMap("BonusSymbolHit_");
			pTileMap_CatLicking				= GetPhantomTileMap("CatLicking_");
			pTileMap_CaterpillarIdleWalk	= GetPhantomTileMap("CaterpillarIdleWalk_");
			pTileMap_CheshireWild			= GetPhantomTileMap("CheshireWild_");
			pTileMap_QueenEnters			= GetPhantomTileMap("QueenEnters_");

			pTileMap_CatShrug				= GetPhantomTileMap("CatShrug_");
			pTileMap_CupDisappearFX			= GetPhantomTileMap("CupDisappearFX_");
			pTileMap_HatterBonusRabbit		= GetPhantomTileMap("HatterBonusRabbit_");
			pTileMap_AliceExit				= GetPhantomTileMap("AliceExit_");
			pTileMap_AliceWildHit			= GetPhantomTileMap("AliceWildHit_");
			pTileMap_CardRevealStart		= GetPhantomTileMap("CardRevelStart_");
			pTileMap_HatterClapping			= GetPhantomTileMap("HatterClapping_");
			pTileMap_HatterCoversFace		= GetPhantomTileMap("HatterCoversFace_");
			pTileMap_HatterBlinks			= GetPhantomTileMap("HatterBlinks_");

			// Each AnimatingTileMap must come after the tile map it wraps. If these lines moved
			// above the tile map block, they would receive null fields. Here the same map is
			// passed twice, and one argument is derived from it. For example, with 20 frames,
			// GetNumFrames() - 1 gives 19, the last zero-based frame index. If the map were null,
			// this call would throw NullReferenceException.
			pAnim_BonusSymbolHit	 	= new AnimatingTileMap(pTileMap_BonusSymbolHit, pTileMap_BonusSymbolHit, 0, 0, pTileMap_BonusSymbolHit.GetNumFrames() - 1, 16.0f);
			// The queen idle animation uses a fixed 4 where the line above derives its value. That
			// number stays 4 even if the count of QueenIdle_ frames changes.
			pAnim_QueenIdle 			= new AnimatingTileMap(pTileMap_QueenIdle, pTileMap_QueenIdle, 0, 0, 4, 12.0f);
			// This overload takes the caterpillar walk map only once, followed by the numbers 0
			// and 3.
			pAnim_CaterpillarWalks 		= new AnimatingTileMap(pTileMap_CaterpillarIdleWalk, 0, 3, 12.0f);
			
			
			// Both compositions are fetched by name through GetAeComposition and kept as
			// AnimatingAEComposition fields.
			pAEComp_CurtainTransitionIn	= GetAeComposition("MobileAliceCurtainTransitionIn");
			pAEComp_CurtainTally		= GetAeComposition("MobileAliceCurtainTally");

			// Every font comes from the same AliceFonts group and is told apart by its prefix.
			// Only the card and hatter pick fonts have a Grey counterpart loaded.
			pFont_CardFont				= GetPhantomFont("AliceFonts", "CardFont_");
			pFont_CardFontGrey			= GetPhantomFont("AliceFonts", "CardFontGrey_");
			pFont_HatterPickFont		= GetPhantomFont("AliceFonts", "HatterPickFont_");
			pFont_HatterPickFontGrey	= GetPhantomFont("AliceFonts", "HatterPickFontGrey_");
			pFont_MessageFont			= GetPhantomFont("AliceFonts", "MessageFont_");
			pFont_OrangeFont			= GetPhantomFont("AliceFonts", "OrangeFont_");
			pFont_PurpleFont			= GetPhantomFont("AliceFonts", "PurpleFont_");

			// Every sample is fetched with the same true second argument. The statements are
			// grouped by asset name rather than by field, so slots of one array are assigned far
			// apart. A sound's slot decides what a caller gets, not where its statement stands.
			pSample_AliceBangup							= GetPhantomSample("AliceBangup", true);
			// Bangup level sounds Lv1 to Lv3 go into slots 0 to 2. Each level's stinger goes into
			// the same index of pSamples_AliceBangupLvNEW_Stinger, so one level value indexes both
			// arrays.
			pSamples_AliceBangupLvNEW[0]				= GetPhantomSample("AliceBangupLv1NEW", true);
			pSamples_AliceBangupLvNEW_Stinger[0]		= GetPhantomSample("AliceBangupLv1NEW_Stinger", true);
			pSamples_AliceBangupLvNEW[1]				= GetPhantomSample("AliceBangupLv2NEW", true);
			pSamples_AliceBangupLvNEW_Stinger[1]		= GetPhantomSample("AliceBangupLv2NEW_Stinger", true);
			pSamples_AliceBangupLvNEW[2]				= GetPhantomSample("AliceBangupLv3NEW", true);
			pSamples_AliceBangupLvNEW_Stinger[2]		= GetPhantomSample("AliceBangupLv3NEW_Stinger", true);
			// The two continuous reel spin variants fill both slots of their two-slot array.
			pSamples_AliceContinuousReelSpin[0]			= GetPhantomSample("AliceContinuousReelSpin1", true);
			pSamples_AliceContinuousReelSpin[1]			= GetPhantomSample("AliceContinuousReelSpin2", true);
			// Feature music parts 1 to 3 go into slots 0 to 2.
			pSamples_AliceFeatureMusicPart[0]			= GetPhantomSample("AliceFeatureMusicPart1", true);
			pSamples_AliceFeatureMusicPart[1]			= GetPhantomSample("AliceFeatureMusicPart2", true);
			pSamples_AliceFeatureMusicPart[2]			= GetPhantomSample("AliceFeatureMusicPart3", true);
			// pSamples_AliceReveal is filled across three distant statements: First in slot 0
			// here, Second in slot 1 and Third in slot 2 further down.
			pSamples_AliceReveal[0]						= GetPhantomSample("AliceFirstReveal", true);
			pSample_AliceMEGABigWinOnline				= GetPhantomSample("AliceMEGABigWinOnline", true);
			pSample_AliceReturnToBaseGameStinger		= GetPhantomSample("AliceReturnToBaseGameStinger", true);
			pSamples_AliceReveal[1]						= GetPhantomSample("AliceSecondReveal", true);
			// The left and right potion arrays follow the same level order, Level1 in slot 0
			// through Level3 in slot 2, so one index selects the matching pair.
			pSamples_AliceSprinklesPotionLeftLevel[0]	= GetPhantomSample("AliceSprinklesPotionLeftLevel1", true);
			pSamples_AliceSprinklesPotionLeftLevel[1]	= GetPhantomSample("AliceSprinklesPotionLeftLevel2", true);
			pSamples_AliceSprinklesPotionLeftLevel[2]	= GetPhantomSample("AliceSprinklesPotionLeftLevel3", true);
			pSamples_AliceSprinklesPotionRightLevel[0]	= GetPhantomSample("AliceSprinklesPotionRightLevel1", true);
			pSamples_AliceSprinklesPotionRightLevel[1]	= GetPhantomSample("AliceSprinklesPotionRightLevel2", true);
			pSamples_AliceSprinklesPotionRightLevel[2]	= GetPhantomSample("AliceSprinklesPotionRightLevel3", true);
			pSample_AliceSymbol							= GetPhantomSample("AliceSymbol", true);
			pSamples_AliceReveal[2]						= GetPhantomSample("AliceThirdReveal", true);
			// Wild level sounds follow the same pattern: slot equals level minus one.
			pSamples_AliceWildLevel[0]					= GetPhantomSample("AliceWildLevel1", true);
			pSamples_AliceWildLevel[1]					= GetPhantomSample("AliceWildLevel2", true);
			pSamples_AliceWildLevel[2]					= GetPhantomSample("AliceWildLevel3", true);
			pSample_AllReelsSpinDown					= GetPhantomSample("AllReelsSpinDown", true);
			pSample_BigWin								= GetPhantomSample("BigWin", true);
			pSample_BigWinWindChimeLoop					= GetPhantomSample("BigWinWindChimeLoop", true);
			pSample_BonusTrigger1						= GetPhantomSample("BonusTrigger1", true);
			pSample_BonusTrigger2						= GetPhantomSample("BonusTrigger2", true);
			pSample_BonusTrigger3						= GetPhantomSample("BonusTrigger3", true);
			pSample_BonusTriggered						= GetPhantomSample("BonusTriggered", true);
			pSample_Card_ScratchingFX					= GetPhantomSample("Card_ScratchingFX", true);
			pSample_CaterpillarDisappearsStinger		= GetPhantomSample("CaterpillarDisappearsStinger", true);
			pSample_CaterpillarDrumRoll					= GetPhantomSample("CaterpillarDrumRoll", true);
			pSample_CaterpillarHookahBubbles			= GetPhantomSample("CaterpillarHookahBubbles", true);
			pSample_CaterpillarInhaleExhale				= GetPhantomSample("CaterpillarInhaleExhale", true);
			pSample_CaterpillarMultiplier				= GetPhantomSample("CaterpillarMultiplier", true);
			pSample_CaterpillarMusic					= GetPhantomSample("CaterpillarMusic", true);
			pSample_CheshireCatMusic					= GetPhantomSample("CheshireCatMusic", true);
			pSample_CheshireCatMusicEnd					= GetPhantomSample("CheshireCatMusicEnd", true);
			pSample_CheshireCatMusic_INTRO				= GetPhantomSample("CheshireCatMusic_INTRO", true);
			pSample_CheshireCatMusic_LOOP				= GetPhantomSample("CheshireCatMusic_LOOP", true);
			pSample_CheshireCatTailWild					= GetPhantomSample("CheshireCatTailWild", true);
			pSample_CurtainComesDown					= GetPhantomSample("CurtainComesDown", true);
			pSample_CurtainGoesUp						= GetPhantomSample("CurtainGoesUp", true);
			pSample_en_US_A_Bravo						= GetPhantomSample("en_US_A_Bravo", true);
			pSample_en_US_A_ExcellentChoice				= GetPhantomSample("en_US_A_ExcellentChoice", true);
			pSample_en_US_A_GulpFX2						= GetPhantomSample("en_US_A_GulpFX2", true);
			pSample_en_US_A_Oh_1						= GetPhantomSample("en_US_A_Oh_1", true);
			pSample_en_US_A_Oh_2						= GetPhantomSample("en_US_A_Oh_2", true);
			pSample_en_US_A_Oh_3						= GetPhantomSample("en_US_A_Oh_3", true);
			pSample_en_US_A_Spectacular					= GetPhantomSample("en_US_A_Spectacular", true);
			pSample_en_US_A_WelcomeToWonderlandGoodLuck	= GetPhantomSample("en_US_A_WelcomeToWonderlandGoodLuck", true);
			pSample_en_US_A_WellDone					= GetPhantomSample("en_US_A_WellDone", true);
			// The Ahem, Here and NoMe arrays are sized 3, 4 and 5, matching the takes loaded for
			// each, and every slot is filled. Adding a take means raising both the array size and
			// the index used here.
			pSamples_en_US_Card_Ahem_MM[0]				= GetPhantomSample("en_US_Card_Ahem1_MM", true);
			pSamples_en_US_Card_Ahem_MM[1]				= GetPhantomSample("en_US_Card_Ahem2_MM", true);
			pSamples_en_US_Card_Ahem_MM[2]				= GetPhantomSample("en_US_Card_Ahem3_MM", true);
			pSamples_en_US_Card_Here_MM[0]				= GetPhantomSample("en_US_Card_Here1_MM", true);
			pSamples_en_US_Card_Here_MM[1]				= GetPhantomSample("en_US_Card_Here2_MM", true);
			pSamples_en_US_Card_Here_MM[2]				= GetPhantomSample("en_US_Card_Here3_MM", true);
			pSamples_en_US_Card_Here_MM[3]				= GetPhantomSample("en_US_Card_Here4_MM", true);
			pSamples_en_US_Card_NoMe_MM[0]				= GetPhantomSample("en_US_Card_NoMe1_MM", true);
			pSamples_en_US_Card_NoMe_MM[1]				= GetPhantomSample("en_US_Card_NoMe2_MM", true);
			pSamples_en_US_Card_NoMe_MM[2]				= GetPhantomSample("en_US_Card_NoMe3_MM", true);
			pSamples_en_US_Card_NoMe_MM[3]				= GetPhantomSample("en_US_Card_NoMe4_MM", true);
			pSamples_en_US_Card_NoMe_MM[4]				= GetPhantomSample("en_US_Card_NoMe5_MM", true);
			// The two Oh takes fill both slots of pSamples_en_US_Card_Oh.
			pSamples_en_US_Card_Oh[0]					= GetPhantomSample("en_US_Card_Oh1", true);
			pSamples_en_US_Card_Oh[1]					= GetPhantomSample("en_US_Card_Oh2", true);
			// pSamples_en_US_MH_Praise gets nine lines in alphabetical order of name, from
			// AbsolutelySplendid in slot 0 to WellDone in slot 8. Slots 5 to 8 are assigned
			// between other hatter lines further down.
			pSamples_en_US_MH_Praise[0]					= GetPhantomSample("en_US_MH_AbsolutelySplendid", true);
			pSamples_en_US_MH_Praise[1]					= GetPhantomSample("en_US_MH_Bravo", true);
			pSamples_en_US_MH_Praise[2]					= GetPhantomSample("en_US_MH_ExcellentChoice", true);
			pSamples_en_US_MH_Praise[3]					= GetPhantomSample("en_US_MH_Fantabulous", true);
			pSamples_en_US_MH_Praise[4]					= GetPhantomSample("en_US_MH_Fantastic", true);
			pSample_en_US_MH_FindBiscuits				= GetPhantomSample("en_US_MH_FindBiscuits", true);
			pSample_en_US_MH_GoOnPickATeaCup			= GetPhantomSample("en_US_MH_GoOnPickATeaCup", true);
			pSamples_en_US_MH_Praise[5]					= GetPhantomSample("en_US_MH_HowExciting", true);
			pSample_en_US_MH_NowLookAtThatYouFoundTheWhiteRabbit = GetPhantomSample("en_US_MH_NowLookAtThatYouFoundTheWhiteRabbit", true);
			pSample_en_US_MH_PickAgain					= GetPhantomSample("en_US_MH_PickAgain", true);
			pSample_en_US_MH_PickATeacup				= GetPhantomSample("en_US_MH_PickATeacup", true);
			pSamples_en_US_MH_Praise[6]					= GetPhantomSample("en_US_MH_PositivelySpectacular", true);
			pSamples_en_US_MH_Praise[7]					= GetPhantomSample("en_US_MH_Spectacular", true);
			pSamples_en_US_MH_Praise[8]					= GetPhantomSample("en_US_MH_WellDone", true);
			// Queen praise fills all eleven slots of pSamples_en_US_Q_Praise, from Brilliant in
			// slot 0 to YouMakeMeProud in slot 10, interleaved with the other queen lines.
			pSamples_en_US_Q_Praise[0]					= GetPhantomSample("en_US_Q_Brilliant_MM", true);
			// pSamples_en_US_Q_AreNowWild slots are fixed by suit, not by statement order: 0
			// hearts, 1 spades, 2 clubs, 3 diamonds. Index 2 yields the clubs line even though
			// clubs is loaded first.
			pSamples_en_US_Q_AreNowWild[2]				= GetPhantomSample("en_US_Q_ClubsAreNowWild_MM", true);
			pSamples_en_US_Q_AreNowWild[3]				= GetPhantomSample("en_US_Q_DiamondsAreNowWild_MM", true);
			pSamples_en_US_Q_Praise[1]					= GetPhantomSample("en_US_Q_Excellent_MM", true);
			pSamples_en_US_Q_Praise[2]					= GetPhantomSample("en_US_Q_Exquisite_MM", true);
			pSamples_en_US_Q_AreNowWild[0]				= GetPhantomSample("en_US_Q_HeartsAreNowWild_MM", true);
			pSamples_en_US_Q_Praise[3]					= GetPhantomSample("en_US_Q_HowDelicious_MM", true);
			// Slot 0 of pSamples_en_US_Q_Shhh holds HushNow, and slots 1 to 3 hold Shhh1, Shhh2
			// and Shhh4. The numbers in the names do not follow the slot numbers.
			pSamples_en_US_Q_Shhh[0]					= GetPhantomSample("en_US_Q_HushNow_MM", true);
			pSamples_en_US_Q_Praise[4]					= GetPhantomSample("en_US_Q_IAmHappyToRewardYourEfforts_MM", true);
			pSamples_en_US_Q_Praise[5]					= GetPhantomSample("en_US_Q_IncomparableEffort_MM", true);
			pSamples_en_US_Q_Praise[6]					= GetPhantomSample("en_US_Q_Marvelous_MM", true);
			pSamples_en_US_Q_Praise[7]					= GetPhantomSample("en_US_Q_MySincerestPraiseForYourEfforts_MM", true);
			pSample_en_US_Q_NoNoNo_MM					= GetPhantomSample("en_US_Q_NoNoNo_MM", true);
			pSample_en_US_Q_PickACardAndOffWItsHead_MM	= GetPhantomSample("en_US_Q_PickACardAndOffWItsHead_MM", true);
			pSamples_en_US_Q_Shhh[1]					= GetPhantomSample("en_US_Q_Shhh1_MM", true);
			pSamples_en_US_Q_Shhh[2]					= GetPhantomSample("en_US_Q_Shhh2_MM", true);
			pSamples_en_US_Q_Shhh[3]					= GetPhantomSample("en_US_Q_Shhh4_MM", true);
			pSamples_en_US_Q_AreNowWild[1]				= GetPhantomSample("en_US_Q_SpadesAreNowWild_MM", true);
			pSamples_en_US_Q_Praise[8]					= GetPhantomSample("en_US_Q_Superb_MM", true);
			pSamples_en_US_Q_Praise[9]					= GetPhantomSample("en_US_Q_Wonderful_MM", true);
			pSamples_en_US_Q_Praise[10]					= GetPhantomSample("en_US_Q_YouMakeMeProud_MM", true);
			// Five-of-a-kind levels Lv1 to Lv3 fill slots 0 to 2, like the other level arrays.
			pSamples_FiveOfAKind[0]						= GetPhantomSample("Alice5OAKLv1", true);
			pSamples_FiveOfAKind[1]						= GetPhantomSample("Alice5OAKLv2", true);
			pSamples_FiveOfAKind[2]						= GetPhantomSample("Alice5OAKLv3", true);
			pSample_MadHatterAppears					= GetPhantomSample("MadHatterAppears", true);
			pSample_MadHatterClaps						= GetPhantomSample("MadHatterClaps", true);
			pSample_MadHatterKeySparkle					= GetPhantomSample("MadHatterKeySparkle", true);
			pSample_MadHatterMarchHarePooper			= GetPhantomSample("MadHatterMarchHarePooper", true);
			pSample_MadHatterMarchHarePooperOld			= GetPhantomSample("MadHatterMarchHarePooperOld", true);
			pSample_MadHatterMultiplierReveal			= GetPhantomSample("MadHatterMultiplierReveal", true);
			pSample_MadHatterMusic						= GetPhantomSample("MadHatterMusic", true);
			pSample_MadHatterPooperTag					= GetPhantomSample("MadHatterPooperTag", true);
			pSample_MadHatterTouchItem					= GetPhantomSample("MadHatterTouchItem", true);
			pSample_NUBUTTON							= GetPhantomSample("NUBUTTON", true);
			pSample_QueenChompChewSwallow				= GetPhantomSample("QueenChompChewSwallow", true);
			pSample_QueenOfHeartsEnding					= GetPhantomSample("QueenOfHeartsEnding", true);
			pSample_QueenOfHeartsMusic					= GetPhantomSample("QueenOfHeartsMusic", true);
			pSample_QueenOfHeartsMusic_INTRO			= GetPhantomSample("QueenOfHeartsMusic_INTRO", true);
			pSample_QueenOfHeartsMusic_LOOP				= GetPhantomSample("QueenOfHeartsMusic_LOOP", true);
			pSample_QueenOfHeartsTag					= GetPhantomSample("QueenOfHeartsTag", true);
			pSample_QueenOfHeartsWalkOutWand			= GetPhantomSample("QueenOfHeartsWalkOutWand", true);
			pSample_QueenSoldierArmRaiseFlag			= GetPhantomSample("QueenSoldierArmRaiseFlag", true);
			pSample_QueenSoldierArmSwish				= GetPhantomSample("QueenSoldierArmSwish", true);
			pSample_QueenTroopsMarchIn					= GetPhantomSample("QueenTroopsMarchIn", true);
			pSample_QueenTroopsMarchInSHORT				= GetPhantomSample("QueenTroopsMarchInSHORT", true);
			pSample_QueenZapsMultiplier					= GetPhantomSample("QueenZapsMultiplier", true);
			pSample_ReelOneGlowFX						= GetPhantomSample("ReelOneGlowFX", true);
			// The six reel spin sounds are separate fields, not an array. Choosing one by number
			// therefore needs code that names each field.
			pSample_ReelSpin1							= GetPhantomSample("ReelSpin1", true);
			pSample_ReelSpin2							= GetPhantomSample("ReelSpin2", true);
			pSample_ReelSpin3							= GetPhantomSample("ReelSpin3", true);
			pSample_ReelSpin4							= GetPhantomSample("ReelSpin4", true);
			pSample_ReelSpin5							= GetPhantomSample("ReelSpin5", true);
			pSample_ReelSpin6							= GetPhantomSample("ReelSpin6", true);
			pSample_REEL_STOP_01						= GetPhantomSample("REEL_STOP_01", true);
			pSample_RetriggerSwell						= GetPhantomSample("RetriggerSwell", true);
			pSample_SpinDownLong						= GetPhantomSample("SpinDownLong", true);
			pSample_SpinDownShort						= GetPhantomSample("SpinDownShort", true);
			pSample_SuperBigWin							= GetPhantomSample("SuperBigWin", true);
			pSample_SuperBigWinCrowdLoop				= GetPhantomSample("SuperBigWinCrowdLoop", true);
			pSample_TeapotBell							= GetPhantomSample("TeapotBell", true);
			pSample_TeapotPickingMusic					= GetPhantomSample("TeapotPickingMusic", true);
			pSample_WildReelSparkle						= GetPhantomSample("WildReelSparkle", true);
			// pSample_FreeSpinBangup is filled from the _LOOP variant of the level-2 bangup name,
			// not from a name that matches the field.
			pSample_FreeSpinBangup						= GetPhantomSample("AliceBangupLv2NEW_LOOP", true);

			// The coordinate loader is fetched last, after all media, and it is the only
			// CoordLoader this class sets.
			cl_AliceCommon									= GetCoordLoader("AliceCommonCoords");
		}
		
		/// <summary>
		/// Forwards the bundle and stage size to AssetMap, along with a fixed true flag, and adds
		/// nothing of its own. The fields are filled by the InitializeAssets override, not in this
		/// constructor.
		/// </summary>
		public AliceCommonAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) {
			// nothing
		}
		
		// General
		public PhantomTexture		pTexture_PickACard;
		public PhantomTexture		pTexture_PickATeacup;
		public PhantomTexture 		pTexture_ReelOverlay;
		
		// Card walk
		public PhantomTileMap       pTileMap_CardWalk;
		
		// Cat
		public PhantomTileMap       pTileMap_CatTail;
		/// <summary>
		/// Loaded by prefix in InitializeAssets, like the other cat tile maps in this group.
		/// </summary>
		public PhantomTileMap       pTileMap_CheshireWild;
		public PhantomTileMap       pTileMap_CatIdleHairball;
		public PhantomTileMap		pTileMap_CatShrug;
		public PhantomTileMap		pTileMap_CatLicking;
		public PhantomSample		pSample_CheshireCatMusic;
		public PhantomSample		pSample_CheshireCatMusicEnd;
		public PhantomSample		pSample_CheshireCatMusic_INTRO;
		public PhantomSample		pSample_CheshireCatMusic_LOOP;
		public PhantomSample		pSample_CheshireCatTailWild;
			
		// Caterpillar
		public PhantomTileMap		pTileMap_CaterpillarIdle;
		public PhantomTileMap		pTileMap_CaterpillarIdleWalk;
		public PhantomTileMap		pTileMap_CaterpillarExit;
		public PhantomTileMap		pTileMap_CaterpillarIntro;
		public PhantomTileMap		pTileMap_CaterpillarSmokes;
		
		/// <summary>
		/// Built in InitializeAssets from pTileMap_CaterpillarIdleWalk, so it is only valid once
		/// that map has been loaded.
		/// </summary>
		public AnimatingTileMap		pAnim_CaterpillarWalks;
		
		/// <summary>
		/// Built from the ten megaStrings names rather than from a prefix.
		/// </summary>
		public PhantomTileMap		pTileMap_CaterpillarMultiplier;
		public PhantomSample		pSample_CaterpillarDrumRoll;
		public PhantomSample		pSample_CaterpillarMusic;
		public PhantomSample		pSample_CaterpillarDisappearsStinger;
		public PhantomSample		pSample_CaterpillarInhaleExhale;
		public PhantomSample		pSample_CaterpillarHookahBubbles;
		public PhantomSample		pSample_CaterpillarMultiplier;
		
		// Cake
		public PhantomTileMap[]		pTileMaps_Cake = new PhantomTileMap[7];
		/// <summary>
		/// Field initializers run before any base constructor. So this array and the seven-slot
		/// cake array already exist even if the base class reaches InitializeAssets during
		/// construction.
		/// </summary>
		public PhantomTileMap[]		pTileMaps_Cup = new PhantomTileMap[4];
		public PhantomSample		pSample_TeapotBell;
		public PhantomSample		pSample_TeapotPickingMusic;
		
		// Hatter
		public PhantomTexture		pTexture_HatterArmOut;
		public PhantomTileMap		pTileMap_HatterIdle;
		/// <summary>
		/// Holds the 3x, 5x and 10x maps in slots 0, 1 and 2. The highest index assigned is 2,
		/// which matches the size of 3.
		/// </summary>
		public PhantomTileMap[]		pTileMaps_HatterMultiplier = new PhantomTileMap[3];
		public PhantomTileMap		pTileMap_CupDisappearFX;
		public PhantomSample		pSample_MadHatterAppears;
		public PhantomSample		pSample_MadHatterKeySparkle;
		/// <summary>
		/// Nine slots, indices 0 to 8. The size must stay in step with the highest praise index
		/// assigned in InitializeAssets.
		/// </summary>
		public PhantomSample[]		pSamples_en_US_MH_Praise = new PhantomSample[9];
		public PhantomSample		pSample_en_US_MH_FindBiscuits;
		public PhantomSample		pSample_en_US_MH_GoOnPickATeaCup;
		public PhantomSample		pSample_en_US_MH_NowLookAtThatYouFoundTheWhiteRabbit;
		public PhantomSample		pSample_en_US_MH_PickAgain;
		public PhantomSample		pSample_en_US_MH_PickATeacup;
		public PhantomSample		pSample_MadHatterClaps;
		public PhantomSample		pSample_MadHatterTouchItem;
		public PhantomSample		pSample_MadHatterMarchHarePooper;
		public PhantomSample		pSample_MadHatterMarchHarePooperOld;
		public PhantomSample		pSample_MadHatterMultiplierReveal;
		public PhantomSample		pSample_MadHatterMusic;
		public PhantomSample		pSample_MadHatterPooperTag;
		
		// Hatter Bonus
		public PhantomTexture			pTexture_HatterBonusIntroTable;
		public PhantomTileMap			pTileMap_HatterBonusIntro;
		public PhantomTileMap			pTileMap_HatterBonusRabbit;
		public PhantomTileMap			pTileMap_HatterBonusDiamond;
		public PhantomTileMap			pTileMap_HatterClapping;
		public PhantomTileMap			pTileMap_HatterCoversFace;
		public PhantomTileMap			pTileMap_HatterBlinks;
		
		// Curtain FX
		public AnimatingAEComposition	pAEComp_CurtainTransitionIn;
		public AnimatingAEComposition	pAEComp_CurtainTally;
		
		// Alice general
		public PhantomTexture			pTexture_FreeSpinsAwarded;
		public PhantomTileMap			pTileMap_AliceExit;
		public PhantomTileMap			pTileMap_AliceBonus;
		public PhantomTileMap			pTileMap_AliceIdleEnter;
		public PhantomSample			pSample_AliceSymbol;
		public PhantomSample			pSample_AliceBangup;
		/// <summary>
		/// Indexed by level minus one: slot 0 is Lv1.
		/// </summary>
		public PhantomSample[]			pSamples_AliceBangupLvNEW = new PhantomSample[3];
		public PhantomSample			pSample_FreeSpinBangup;
		/// <summary>
		/// Shares its index with pSamples_AliceBangupLvNEW, so both arrays must keep the same size
		/// of 3.
		/// </summary>
		public PhantomSample[]			pSamples_AliceBangupLvNEW_Stinger = new PhantomSample[3];
		public PhantomSample[]			pSamples_AliceContinuousReelSpin = new PhantomSample[2];
		public PhantomSample[]			pSamples_AliceFeatureMusicPart = new PhantomSample[3];
		/// <summary>
		/// The slot order is first, second and third reveal.
		/// </summary>
		public PhantomSample[]			pSamples_AliceReveal = new PhantomSample[3];
		public PhantomSample			pSample_AliceMEGABigWinOnline;
		public PhantomSample			pSample_AliceReturnToBaseGameStinger;
		/// <summary>
		/// Left and right potion arrays share the level index, so both keep size 3.
		/// </summary>
		public PhantomSample[]			pSamples_AliceSprinklesPotionLeftLevel = new PhantomSample[3];
		public PhantomSample[]			pSamples_AliceSprinklesPotionRightLevel = new PhantomSample[3];
		public PhantomSample[]			pSamples_AliceWildLevel = new PhantomSample[3];
		/// <summary>
		/// Size 3 matches Ahem1 to Ahem3.
		/// </summary>
		public PhantomSample[]			pSamples_en_US_Card_Ahem_MM = new PhantomSample[3];
		/// <summary>
		/// Size 4 matches Here1 to Here4.
		/// </summary>
		public PhantomSample[]			pSamples_en_US_Card_Here_MM = new PhantomSample[4];
		/// <summary>
		/// Size 5 matches NoMe1 to NoMe5.
		/// </summary>
		public PhantomSample[]			pSamples_en_US_Card_NoMe_MM = new PhantomSample[5];
		public PhantomSample[]			pSamples_en_US_Card_Oh = new PhantomSample[2];
		public PhantomSample			pSample_AllReelsSpinDown;
		public PhantomSample			pSample_BigWin;
		public PhantomSample			pSample_BigWinWindChimeLoop;
		public PhantomSample			pSample_BonusTrigger1;
		public PhantomSample			pSample_BonusTrigger2;
		public PhantomSample			pSample_BonusTrigger3;
		public PhantomSample			pSample_BonusTriggered;
		public PhantomSample			pSample_Card_ScratchingFX;
		public PhantomSample			pSample_CurtainComesDown;
		public PhantomSample			pSample_CurtainGoesUp;
		public PhantomSample			pSample_en_US_A_Bravo;
		public PhantomSample			pSample_en_US_A_ExcellentChoice;
		public PhantomSample			pSample_en_US_A_GulpFX2;
		public PhantomSample			pSample_en_US_A_Oh_1;
		public PhantomSample			pSample_en_US_A_Oh_2;
		public PhantomSample			pSample_en_US_A_Oh_3;
		public PhantomSample			pSample_en_US_A_Spectacular;
		public PhantomSample			pSample_en_US_A_WelcomeToWonderlandGoodLuck;
		public PhantomSample			pSample_en_US_A_WellDone;
		/// <summary>
		/// Level order, Lv1 in slot 0 through Lv3 in slot 2.
		/// </summary>
		public PhantomSample[]			pSamples_FiveOfAKind = new PhantomSample[3];
		/// <summary>
		/// Eleven slots, indices 0 to 10, in alphabetical order of the loaded names.
		/// </summary>
		public PhantomSample[]			pSamples_en_US_Q_Praise = new PhantomSample[11];
		/// <summary>
		/// Four slots holding HushNow, Shhh1, Shhh2 and Shhh4, in that order.
		/// </summary>
		public PhantomSample[]			pSamples_en_US_Q_Shhh = new PhantomSample[4];
		/// <summary>
		/// Suit order is hearts, spades, clubs, diamonds.
		/// </summary>
		public PhantomSample[]			pSamples_en_US_Q_AreNowWild = new PhantomSample[4];
		public PhantomSample			pSample_en_US_Q_NoNoNo_MM;
		public PhantomSample			pSample_en_US_Q_PickACardAndOffWItsHead_MM;
		public PhantomSample			pSample_QueenChompChewSwallow;
		public PhantomSample			pSample_QueenOfHeartsEnding;
		public PhantomSample			pSample_QueenOfHeartsMusic;
		public PhantomSample			pSample_QueenOfHeartsMusic_INTRO;
		public PhantomSample			pSample_QueenOfHeartsMusic_LOOP;
		public PhantomSample			pSample_QueenOfHeartsTag;
		public PhantomSample			pSample_QueenOfHeartsWalkOutWand;
		public PhantomSample			pSample_QueenSoldierArmRaiseFlag;
		public PhantomSample			pSample_QueenSoldierArmSwish;
		public PhantomSample			pSample_QueenTroopsMarchIn;
		public PhantomSample			pSample_QueenTroopsMarchInSHORT;
		public PhantomSample			pSample_QueenZapsMultiplier;
		public PhantomSample			pSample_ReelOneGlowFX;
		public PhantomSample			pSample_ReelSpin1;
		public PhantomSample			pSample_ReelSpin2;
		public PhantomSample			pSample_ReelSpin3;
		public PhantomSample			pSample_ReelSpin4;
		public PhantomSample			pSample_ReelSpin5;
		public PhantomSample			pSample_ReelSpin6;
		public PhantomSample			pSample_REEL_STOP_01;
		public PhantomSample			pSample_RetriggerSwell;
		public PhantomSample			pSample_SpinDownLong;
		public PhantomSample			pSample_SpinDownShort;
		public PhantomSample			pSample_SuperBigWin;
		public PhantomSample			pSample_SuperBigWinCrowdLoop;
		public PhantomSample			pSample_WildReelSparkle;
		public PhantomSample			pSample_NUBUTTON;
		public PhantomTexture			pTexture_SuperBigWin;
		public PhantomTileMap			pTileMap_QueenIdle;
		public PhantomTileMap			pTileMap_QueenEnters;
		public PhantomTexture			pTexture_FiveOfAKind;
		public PhantomTexture			pTexture_BigWin;
		public PhantomTexture			pTexture_CakeGrey;
		public PhantomTexture			pTexture_KeepPicking;
		/// <summary>
		/// These two animations, like pAnim_CaterpillarWalks, are constructed from tile maps rather
		/// than fetched from the bundle. They become valid only after their source maps load.
		/// </summary>
		public AnimatingTileMap			pAnim_BonusSymbolHit;
		public AnimatingTileMap			pAnim_QueenIdle;
		public PhantomTileMap			pTileMap_BonusSymbolHit;
		public PhantomTileMap			pTileMap_AliceIdleTurnAndBlink;
		public PhantomTileMap			pTileMap_AliceWildHit;
		public PhantomTileMap			pTileMap_CardRevealStart;

		// Alice fonts
		public PhantomFont			pFont_CardFont;
		/// <summary>
		/// A grey twin of pFont_CardFont, from the same AliceFonts group.
		/// </summary>
		public PhantomFont			pFont_CardFontGrey;
		public PhantomFont			pFont_HatterPickFont;
		/// <summary>
		/// A grey twin of pFont_HatterPickFont.
		/// </summary>
		public PhantomFont			pFont_HatterPickFontGrey;
		public PhantomFont			pFont_MessageFont;
		public PhantomFont			pFont_OrangeFont;
		public PhantomFont			pFont_PurpleFont;

		// Color textures for bonus
		public PhantomTexture		pTexture_CardHighlight;
		public PhantomTexture		pTexture_CrownWild;
		/// <summary>
		/// Holds frame 15 of the rabbit sequence as a single texture.
		/// </summary>
		public PhantomTexture		pTexture_WhiteRabbitGrey;
		/// <summary>
		/// Holds frame 10 of the diamond sequence, the frame just past the diamond tile map's 1 to
		/// 9 range.
		/// </summary>
		public PhantomTexture		pTexture_DiamondGrey;
		
		// For getting coordinates specific to Alice
		public CoordLoader			cl_AliceCommon;
	}
}
