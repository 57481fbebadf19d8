/*
 * Loads the game's art, math and sound from its bundle into public fields during InitializeAssets.
 * After the base setup it fetches the math and coordinate loaders, then six Setup methods each
 * fill one kind of asset. Single assets use fixed names. Numbered groups are built in loops that
 * append counters, and particle groups are jagged arrays with a separate system in every slot. The
 * IL2CPP options on the class turn off its null, array-bounds and divide-by-zero checks in IL2CPP
 * builds, so indexes into these arrays must stay within the sizes set below.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	/// <summary>
	/// Assets of the Epic Monopoly slot (bundle "EpicMonopoly.unity3d"): the five reel sets and
	/// their symbols, the epic wheel, the Chance pick, free spins, and the Around the Board bonus
	/// with its Community Chest, Chance, Railroad, Property, Water Works and Electric Company
	/// screens. Every field stays null until InitializeAssets runs. Asset names follow the field
	/// names without their type prefix.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class EpicMonopolyAssetMap : AssetMap
	{
		/// <summary>
		/// Name of the coordinate document. InitializeAssets hands the loaded result both to the
		/// coordinate field below and to the inherited assetMapCoordLoader.
		/// </summary>
		private const string _DOC_COORDS = "EpicMonopoly_Coords";

		/// <summary>
		/// Frames per second of the looping tile map animations (electric company dog and wheel).
		/// </summary>
		private const float _TILEMAP_FRAMERATE = 16f;

		/// <summary>
		/// Refers to the same object as assetMapCoordLoader once InitializeAssets has run.
		/// </summary>
		public CoordLoader coords_EpicMonopoly;

		/// <summary>
		/// The loader returned by GetMathLoader, assigned before any other asset of this map.
		/// </summary>
		public MathLoader mathModel;

		/// <summary>
		/// Single compositions are fetched by name plus the suffix _AECompData. Of these, only
		/// CCCardIdle and PPLoop are switched to looping when they are loaded.
		/// </summary>
		public AnimatingAEComposition aeComp_CCCardEnter;
		public AnimatingAEComposition aeComp_CCCardIdle;
		public AnimatingAEComposition aeComp_CCCardLoser;
		public AnimatingAEComposition aeComp_CCCardReveal;
		public AnimatingAEComposition aeComp_CCCardWinner;
		public AnimatingAEComposition aeComp_ElectricEnd;
		public AnimatingAEComposition aeComp_ElectricIntro;
		public AnimatingAEComposition aeComp_EpicChanceCardsEnter;
		public AnimatingAEComposition aeComp_EpicChanceIntro;
		public AnimatingAEComposition aeComp_EpicChanceOutro;
		public AnimatingAEComposition aeComp_EpicChanceWinningCard;
		public AnimatingAEComposition aeComp_FreeSpinsIntro;
		public AnimatingAEComposition aeComp_GoToJail;
		public AnimatingAEComposition aeComp_PPLoop;
		public AnimatingAEComposition aeComp_PPReveal;
		public AnimatingAEComposition aeComp_RRPrize;
		public AnimatingAEComposition aeComp_RRSparkle;
		public AnimatingAEComposition aeComp_Retrigger;
		public AnimatingAEComposition aeComp_SpecialAward;
		public AnimatingAEComposition aeComp_Tally;
		/// <summary>
		/// Three entries, with index i holding WWGrey{i+1}_AECompData; WWSelect below has the same
		/// shape and naming.
		/// </summary>
		public AnimatingAEComposition[] aeComp_WWGrey;
		public AnimatingAEComposition aeComp_WWIntro;
		public AnimatingAEComposition aeComp_WWMrMBlink;
		public AnimatingAEComposition aeComp_WWMrMTurnToLook;
		public AnimatingAEComposition aeComp_WWNumbersFall;
		public AnimatingAEComposition[] aeComp_WWSelect;

		/// <summary>
		/// Filled by SetupTextures, one JSON lookup each; no texture of this map is grouped into an
		/// array.
		/// </summary>
		public PhantomTexture pTexture_BaseReelPlate;
		public PhantomTexture pTexture_BigWinText;
		public PhantomTexture pTexture_Board;
		public PhantomTexture pTexture_CCChanceCardBack;
		public PhantomTexture pTexture_CCCommunityCardBack;
		public PhantomTexture pTexture_ElectricBG;
		public PhantomTexture pTexture_EpicWheel;
		public PhantomTexture pTexture_EpicWheelBanner;
		public PhantomTexture pTexture_EpicWheelBorder;
		public PhantomTexture pTexture_EpicWheelBotReplacement;
		public PhantomTexture pTexture_EpicWheelFlasher;
		public PhantomTexture pTexture_EpicWheelPointer;
		public PhantomTexture pTexture_EpicWheelTopReplacement;
		public PhantomTexture pTexture_EpicWinText;
		public PhantomTexture pTexture_FSMultiplierText;
		public PhantomTexture pTexture_FSReelFrame;
		public PhantomTexture pTexture_FSReelPlate;
		public PhantomTexture pTexture_LargeReelFrame;
		public PhantomTexture pTexture_LargeSymbolWildTall;
		public PhantomTexture pTexture_LensFlare;
		public PhantomTexture pTexture_LightBulbGlow;
		public PhantomTexture pTexture_Logo;
		public PhantomTexture pTexture_PickChanceCardText;
		public PhantomTexture pTexture_PickChanceCardTextADD;
		public PhantomTexture pTexture_RRBackground;
		public PhantomTexture pTexture_RRPickText;
		public PhantomTexture pTexture_RectangleBorder;
		public PhantomTexture pTexture_RollsRemaining;
		public PhantomTexture pTexture_SmallReelFrameOne;
		public PhantomTexture pTexture_SmallReelFrameThree;
		public PhantomTexture pTexture_SmallReelFrameTwo;
		public PhantomTexture pTexture_SmallSymbolWildTall;
		public PhantomTexture pTexture_SpecialAwardFreeParking;
		public PhantomTexture pTexture_SpecialAwardFreeParkingExtraRoll;
		public PhantomTexture pTexture_SpecialAwardGo;
		public PhantomTexture pTexture_SpecialAwardJustVisiting;
		public PhantomTexture pTexture_SpecialAwardTaxRefund;
		public PhantomTexture pTexture_SquareBorder;
		public PhantomTexture pTexture_TapToRoll;
		public PhantomTexture pTexture_TwentyLines;
		public PhantomTexture pTexture_WaterWorksBG;

		/// <summary>
		/// Plain tile maps loaded in SetupTileMaps. The two fields spelled pTilemap_ are loaded by
		/// the same call as the pTileMap_ ones.
		/// </summary>
		public PhantomTileMap pTileMap_CCChanceCard;
		public PhantomTileMap pTileMap_CCCommunityCard;
		public PhantomTileMap pTileMap_ChanceCard;
		public PhantomTileMap pTileMap_ChanceCardGrey;
		public PhantomTileMap pTileMap_InfoText;
		public PhantomTileMap pTileMap_PPColors;
		public PhantomTileMap pTileMap_PPPrize;
		public PhantomTileMap pTileMap_RRName;
		public PhantomTileMap pTileMap_RRPrize;
		public PhantomTileMap pTileMap_WWPrize;
		public PhantomTileMap pTilemap_ElectricDoggyFlip;
		public PhantomTileMap pTilemap_MrMonopolyBoardAnims;

		/// <summary>
		/// These two animations loop over every frame of their tile maps at 16 frames per second.
		/// They are built by CreateLoopingTileMapAnimation rather than by the symbol loader used
		/// for the arrays below.
		/// </summary>
		public AnimatingTileMap pAnimTilemap_ElectricDoggy;
		public AnimatingTileMap pAnimTilemap_ElectricWheel;
		/// <summary>
		/// Each of these three arrays holds 16 symbol animations indexed from 0. Their asset names
		/// carry that same 0-based index.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemaps_FS;
		public AnimatingTileMap[] pAnimTilemaps_Main;
		public AnimatingTileMap[] pAnimTilemaps_SmallMain;

		/// <summary>
		/// All fifteen fonts come from the "Fonts" source. The prefix for each is the field name's
		/// ending plus a trailing underscore.
		/// </summary>
		public PhantomFont pFont_CCGold;
		public PhantomFont pFont_CCGrey;
		public PhantomFont pFont_ChanceCard;
		public PhantomFont pFont_ChanceCardGrey;
		public PhantomFont pFont_FSMultiplierFont;
		public PhantomFont pFont_Feature;
		public PhantomFont pFont_PropertyGold;
		public PhantomFont pFont_PropertyGrey;
		public PhantomFont pFont_RRGold;
		public PhantomFont pFont_RRGrey;
		public PhantomFont pFont_ReelFrameMessage;
		public PhantomFont pFont_RollsRemaining;
		public PhantomFont pFont_Tally;
		public PhantomFont pFont_WWGold;
		public PhantomFont pFont_WWGrey;

		/// <summary>
		/// The single fields below come from GetParticleSystem. The arrays are sized in
		/// SetupParticles as [5][4], [5][5] or [5][5][5], or as flat arrays of 2 to 6 entries.
		/// </summary>
		public PhantomParticleSystem pPart_FullReelAnticipation;
		public PhantomParticleSystem pPart_FullReelAnticipationFS;
		public PhantomParticleSystem pPart_FullReelAnticipationSmall;
		public PhantomParticleSystem pPart_MrMonopolyAnims;
		public PhantomParticleSystem pPart_MrMonopolyAnimsNoMultiplier;
		/// <summary>
		/// Both transfer arrays are 5 by 4: outer index 0 to 4, inner index 0 to 3.
		/// </summary>
		public PhantomParticleSystem[][] pPart_MultiplierTransferToSet;
		public PhantomParticleSystem[][] pPart_MultiplierTransferToSetNoMultiplier;
		public PhantomParticleSystem pPart_TransferMultipliersOverlay;
		public PhantomParticleSystem pPart_WWWaterFaucet;
		public PhantomParticleSystem pParticle_BigWinParticles;
		public PhantomParticleSystem pParticle_ElectricityBonus_Exit;
		public PhantomParticleSystem pParticle_ElectricityBonus_MiddleToFull;
		public PhantomParticleSystem pParticle_ElectricityBonus_StartToMiddleLoop;
		/// <summary>
		/// The two-level arrays here have 5 entries per level and so hold 25 systems each. The
		/// three-level ones hold 5 × 5 × 5 = 125 systems each.
		/// </summary>
		public PhantomParticleSystem[][] pParts_AnticipationBonusFS;
		public PhantomParticleSystem[][] pParts_AnticipationBonusLarge;
		public PhantomParticleSystem[][][] pParts_AnticipationBonusSmall;
		public PhantomParticleSystem[][] pParts_BonusLargeTrigger;
		public PhantomParticleSystem[][][] pParts_BonusSmallTrigger;
		/// <summary>
		/// Four chaser-light arrays with three systems each, indices 0 to 2.
		/// </summary>
		public PhantomParticleSystem[] pParts_CCChaserLightsOneLoser;
		public PhantomParticleSystem[] pParts_CCChaserLightsOneWinner;
		public PhantomParticleSystem[] pParts_CCChaserLightsTwoLoser;
		public PhantomParticleSystem[] pParts_CCChaserLightsTwoWinner;
		/// <summary>
		/// Two systems. The left and right dice-roll arrays below hold six each, and the sparkle
		/// array holds four.
		/// </summary>
		public PhantomParticleSystem[] pParts_DiceHold;
		public PhantomParticleSystem[][] pParts_FreeSpinsBonusTrigger;
		public PhantomParticleSystem[][] pParts_FreeSpinsWildTrigger;
		public PhantomParticleSystem[] pParts_LeftDiceRolls;
		public PhantomParticleSystem[] pParts_RRSparkle;
		public PhantomParticleSystem[] pParts_RightDiceRolls;
		public PhantomParticleSystem[][] pParts_WildLargeTrigger;
		public PhantomParticleSystem[][][] pParts_WildSmallTrigger;
		/// <summary>
		/// Five systems in a flat array, while the small win box below is 5 by 5.
		/// </summary>
		public PhantomParticleSystem[] pParts_WinboxLarge;
		public PhantomParticleSystem[][] pParts_WinboxSmall;

		/// <summary>
		/// Loaded in SetupSounds, every one with true as the second argument.
		/// </summary>
		public PhantomSample pSample_ATBChanceCCCardAppear;
		public PhantomSample pSample_ATBChanceCCCardPickReveal;
		public PhantomSample pSample_ATBDiceHitBoard1;
		public PhantomSample pSample_ATBDiceRollStart1;
		public PhantomSample pSample_ATBElectricalBuzz1;
		public PhantomSample pSample_ATBPropertyCardReveal;
		public PhantomSample pSample_ATBTrainAppear;
		public PhantomSample pSample_ATBTrainPick;
		public PhantomSample pSample_ATBWaterPour;
		public PhantomSample pSample_ATBWaterWheelTurn;
		public PhantomSample pSample_BANGUP2;
		public PhantomSample pSample_BANGUP2END;
		public PhantomSample pSample_BANGUP3;
		public PhantomSample pSample_BANGUP3END;
		public PhantomSample pSample_BANGUPNotLooped;
		public PhantomSample pSample_ChanceIntroAnimationSFX;
		public PhantomSample pSample_ChanceMusic;
		public PhantomSample pSample_ChanceMusicEnd;
		public PhantomSample pSample_ChanceNumberReveal;
		public PhantomSample pSample_ChancePick;
		public PhantomSample pSample_Coinsplosion2;
		public PhantomSample pSample_EM_AroundTheBoardMusic;
		public PhantomSample pSample_EM_AroundTheBoardMusicEnd;
		public PhantomSample pSample_EM_AroundTheBoardMusicIntro;
		public PhantomSample pSample_Elev_M_Ending;
		public PhantomSample pSample_Elev_M_Loop;
		public PhantomSample pSample_EpicReelSpinLoop;
		public PhantomSample pSample_EpicTrigger1;
		public PhantomSample pSample_EpicTrigger2;
		public PhantomSample pSample_EpicTrigger3;
		public PhantomSample pSample_EpicWilds1stBuzzLoop;
		public PhantomSample pSample_EpicWilds1stLeverWBuzz;
		public PhantomSample pSample_EpicWilds2ndBuzzLoop;
		public PhantomSample pSample_EpicWilds2ndLeverWBuzz;
		public PhantomSample pSample_EpicWildsAnimationAll4Music;
		public PhantomSample pSample_EpicWildsAnimationRight3Music;
		public PhantomSample pSample_EpicWildsMrDrop;
		public PhantomSample pSample_EpicWildsMrPopup;
		/// <summary>
		/// Three voice samples, with index i holding EpicWildsVO{i+1}.
		/// </summary>
		public PhantomSample[] pSample_EpicWildsVO;
		public PhantomSample pSample_EpicWildsWildAppear;
		public PhantomSample pSample_MINIBONUS_ROCKETS_REVEAL_MUSIC_LOOP;
		public PhantomSample pSample_MultiplierAppearAll;
		public PhantomSample pSample_MultiplierAppearSide3;
		public PhantomSample pSample_REELSTOP_GRP_REELS;
		public PhantomSample pSample_SFX_High_x;
		public PhantomSample pSample_SUPER_SYMBOL_TRANSFER;
		public PhantomSample pSample_TrumpetsUp;
		public PhantomSample pSample_WheelMusic1;
		public PhantomSample pSample_WheelMusic2;
		public PhantomSample pSample_WheelSpinMusic;
		/// <summary>
		/// The three wheel voice arrays each hold two samples, with suffixes 1 and 2 at indices 0
		/// and 1.
		/// </summary>
		public PhantomSample[] pSample_WheelVOBigWin;
		public PhantomSample[] pSample_WheelVOFirstMultiplier;
		public PhantomSample[] pSample_WheelVOSmallWin;
		public PhantomSample pSample_WildReelAppear;
		public PhantomSample pSample_anticipation;
		public PhantomSample pSample_bigwin;
		public PhantomSample pSample_en_US_ATB_AdvanceToRR;
		public PhantomSample pSample_en_US_ATB_AdvanceToUtility2;
		public PhantomSample pSample_en_US_ATB_Boardwalk1;
		public PhantomSample pSample_en_US_ATB_Chance;
		public PhantomSample pSample_en_US_ATB_CommunityChest;
		public PhantomSample pSample_en_US_ATB_ElectricCompany;
		public PhantomSample pSample_en_US_ATB_ExtraRoll1;
		public PhantomSample pSample_en_US_ATB_ExtraRoll3;
		public PhantomSample pSample_en_US_ATB_FreeParking;
		public PhantomSample pSample_en_US_ATB_Go1;
		public PhantomSample pSample_en_US_ATB_GoToJail2;
		public PhantomSample pSample_en_US_ATB_JustVisiting;
		public PhantomSample pSample_en_US_ATB_PickACard1;
		public PhantomSample pSample_en_US_ATB_PressButtonToRoll;
		public PhantomSample pSample_en_US_ATB_Railroad;
		public PhantomSample pSample_en_US_ATB_RailroadPickOne1;
		public PhantomSample pSample_en_US_ATB_TaxRefund;
		public PhantomSample pSample_en_US_ATB_WaterWorks;
		public PhantomSample pSample_en_US_ATB_WaterWorksPickAWheel1;
		public PhantomSample pSample_en_US_ATB_WonAllCards1;
		public PhantomSample pSample_en_US_AroundTheBoard;
		public PhantomSample pSample_en_US_AroundTheBoardRolls10;
		public PhantomSample pSample_en_US_AroundTheBoardRolls2;
		public PhantomSample pSample_en_US_AroundTheBoardRolls5;
		public PhantomSample pSample_en_US_BigWin1;
		public PhantomSample pSample_en_US_BigWin2;
		public PhantomSample pSample_en_US_Chance;
		public PhantomSample pSample_en_US_ChancePickACard1;
		public PhantomSample pSample_en_US_FreeSpins10;
		public PhantomSample pSample_en_US_FreeSpins25;
		public PhantomSample pSample_en_US_FreeSpins5;
		public PhantomSample pSample_en_US_PickAgain1;
		public PhantomSample pSample_en_US_PickAgain2;
		public PhantomSample pSample_en_US_PickAgain3;
		public PhantomSample pSample_en_US_WheelLetsSpin;
		public PhantomSample pSample_en_US_WheelSpinAgainMultiplier4x;
		/// <summary>
		/// Eleven rows of two. [i][j] holds DiceRolls{i+1}_{j+1}, so [10][1] is DiceRolls11_2.
		/// </summary>
		public PhantomSample[][] pSamples_DiceRolls;
		/// <summary>
		/// Numbered groups, each indexed from 0 with names suffixed from 1: DingArray has 3,
		/// VOKeepRolling 2, VOLastRoll 2, VOWheelSpins 5, WheelSpinClicks 3 and ZapArray 3.
		/// </summary>
		public PhantomSample[] pSamples_DingArray;
		public PhantomSample[] pSamples_VOKeepRolling;
		public PhantomSample[] pSamples_VOLastRoll;
		public PhantomSample[] pSamples_VOWheelSpins;
		public PhantomSample[] pSamples_WheelSpinClicks;
		public PhantomSample[] pSamples_ZapArray;

		/// <summary>
		/// Only forwards to the base with true as the fourth argument; no asset is fetched in the
		/// constructor.
		/// </summary>
		public EpicMonopolyAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Overrides the base hook. Every field this map exposes is assigned here or in the Setup
		/// methods it calls, in a fixed order. Running it again reassigns every field.
		/// </summary>
		protected override void InitializeAssets()
		{
			// The base setup runs before any lookup below.
			base.InitializeAssets();

			// The math and the coordinates are loaded first: the symbol and pick screens are placed
			// from the coordinates, and the game hands the math loader to its math model.
			mathModel = GetMathLoader();
			// The result is kept in two fields: the one here and the inherited one on the next
			// line.
			coords_EpicMonopoly = GetCoordLoader(_DOC_COORDS);
			// The inherited coordinate field gets the same loader object.
			assetMapCoordLoader = coords_EpicMonopoly;

			// Each Setup call writes only its own fields and reads none set by the others. A new
			// asset belongs in the Setup method of its kind.
			SetupAEComps();
			SetupTextures();
			SetupTileMaps();
			SetupFonts();
			SetupParticles();
			SetupSounds();
		}

		/// <summary>
		/// A tile map animation over every frame of the named tile map, looping.
		/// </summary>
		private AnimatingTileMap CreateLoopingTileMapAnimation(string sName)
		{
			// Only the tile count is read from the map, and it decides the last frame of the
			// animation.
			PhantomTileMap tileMap = GetPhantomTileMap(sName);
			// Plays frames 0 through the last tile at 16 frames per second and loops. With 32
			// tiles the range is 0 to 31, and one cycle takes two seconds. A map with no tiles
			// gives an end frame of -1.
			return new AnimatingTileMap(tileMap, 0, tileMap.GetNumTiles() - 1, _TILEMAP_FRAMERATE, true);
		}

		/// <summary>
		/// Loads every AE composition. Two singles are set to loop right after loading, and two
		/// three-entry groups are built from numbered names.
		/// </summary>
		private void SetupAEComps()
		{
			aeComp_CCCardEnter = GetAeComposition("CCCardEnter_AECompData");
			aeComp_CCCardIdle = GetAeComposition("CCCardIdle_AECompData");
			// Only this composition and PPLoop are switched to looping here; the others keep
			// whatever setting they load with.
			aeComp_CCCardIdle.SetLoops(true);
			aeComp_CCCardLoser = GetAeComposition("CCCardLoser_AECompData");
			aeComp_CCCardReveal = GetAeComposition("CCCardReveal_AECompData");
			aeComp_CCCardWinner = GetAeComposition("CCCardWinner_AECompData");
			aeComp_ElectricEnd = GetAeComposition("ElectricEnd_AECompData");
			aeComp_ElectricIntro = GetAeComposition("ElectricIntro_AECompData");
			aeComp_EpicChanceCardsEnter = GetAeComposition("EpicChanceCardsEnter_AECompData");
			aeComp_EpicChanceIntro = GetAeComposition("EpicChanceIntro_AECompData");
			aeComp_EpicChanceOutro = GetAeComposition("EpicChanceOutro_AECompData");
			aeComp_EpicChanceWinningCard = GetAeComposition("EpicChanceWinningCard_AECompData");
			aeComp_FreeSpinsIntro = GetAeComposition("FreeSpinsIntro_AECompData");
			aeComp_GoToJail = GetAeComposition("GoToJail_AECompData");
			aeComp_PPLoop = GetAeComposition("PPLoop_AECompData");
			// The second and last composition set to loop at load time.
			aeComp_PPLoop.SetLoops(true);
			aeComp_PPReveal = GetAeComposition("PPReveal_AECompData");
			aeComp_RRPrize = GetAeComposition("RRPrize_AECompData");
			aeComp_RRSparkle = GetAeComposition("RRSparkle_AECompData");
			aeComp_Retrigger = GetAeComposition("Retrigger_AECompData");
			aeComp_SpecialAward = GetAeComposition("SpecialAward_AECompData");
			aeComp_Tally = GetAeComposition("Tally_AECompData");
			// Names run from WWGrey1_AECompData to WWGrey3_AECompData. The number goes before the
			// suffix, and i + 1 is summed before the join.
			aeComp_WWGrey = new AnimatingAEComposition[3];
			for (int i = 0; i < 3; i++)
			{
				// For i = 2 this asks for WWGrey3_AECompData.
				aeComp_WWGrey[i] = GetAeComposition("WWGrey" + (i + 1) + "_AECompData");
			}
			aeComp_WWIntro = GetAeComposition("WWIntro_AECompData");
			aeComp_WWMrMBlink = GetAeComposition("WWMrMBlink_AECompData");
			aeComp_WWMrMTurnToLook = GetAeComposition("WWMrMTurnToLook_AECompData");
			aeComp_WWNumbersFall = GetAeComposition("WWNumbersFall_AECompData");
			// Same pattern as WWGrey: WWSelect1_AECompData to WWSelect3_AECompData.
			aeComp_WWSelect = new AnimatingAEComposition[3];
			for (int i = 0; i < 3; i++)
			{
				// For i = 0 this asks for WWSelect1_AECompData.
				aeComp_WWSelect[i] = GetAeComposition("WWSelect" + (i + 1) + "_AECompData");
			}
		}

		/// <summary>
		/// One JSON texture lookup per field, with no grouped textures.
		/// </summary>
		private void SetupTextures()
		{
			pTexture_BaseReelPlate = GetPhantomTextureFromJSON("BaseReelPlate");
			pTexture_BigWinText = GetPhantomTextureFromJSON("BigWinText");
			pTexture_Board = GetPhantomTextureFromJSON("Board");
			pTexture_CCChanceCardBack = GetPhantomTextureFromJSON("CCChanceCardBack");
			pTexture_CCCommunityCardBack = GetPhantomTextureFromJSON("CCCommunityCardBack");
			pTexture_ElectricBG = GetPhantomTextureFromJSON("ElectricBG");
			pTexture_EpicWheel = GetPhantomTextureFromJSON("EpicWheel");
			pTexture_EpicWheelBanner = GetPhantomTextureFromJSON("EpicWheelBanner");
			pTexture_EpicWheelBorder = GetPhantomTextureFromJSON("EpicWheelBorder");
			pTexture_EpicWheelBotReplacement = GetPhantomTextureFromJSON("EpicWheelBotReplacement");
			pTexture_EpicWheelFlasher = GetPhantomTextureFromJSON("EpicWheelFlasher");
			pTexture_EpicWheelPointer = GetPhantomTextureFromJSON("EpicWheelPointer");
			pTexture_EpicWheelTopReplacement = GetPhantomTextureFromJSON("EpicWheelTopReplacement");
			pTexture_EpicWinText = GetPhantomTextureFromJSON("EpicWinText");
			pTexture_FSMultiplierText = GetPhantomTextureFromJSON("FSMultiplierText");
			pTexture_FSReelFrame = GetPhantomTextureFromJSON("FSReelFrame");
			pTexture_FSReelPlate = GetPhantomTextureFromJSON("FSReelPlate");
			pTexture_LargeReelFrame = GetPhantomTextureFromJSON("LargeReelFrame");
			pTexture_LargeSymbolWildTall = GetPhantomTextureFromJSON("LargeSymbolWildTall");
			pTexture_LensFlare = GetPhantomTextureFromJSON("LensFlare");
			pTexture_LightBulbGlow = GetPhantomTextureFromJSON("LightBulbGlow");
			pTexture_Logo = GetPhantomTextureFromJSON("Logo");
			pTexture_PickChanceCardText = GetPhantomTextureFromJSON("PickChanceCardText");
			pTexture_PickChanceCardTextADD = GetPhantomTextureFromJSON("PickChanceCardTextADD");
			pTexture_RRBackground = GetPhantomTextureFromJSON("RRBackground");
			pTexture_RRPickText = GetPhantomTextureFromJSON("RRPickText");
			pTexture_RectangleBorder = GetPhantomTextureFromJSON("RectangleBorder");
			pTexture_RollsRemaining = GetPhantomTextureFromJSON("RollsRemaining");
			pTexture_SmallReelFrameOne = GetPhantomTextureFromJSON("SmallReelFrameOne");
			pTexture_SmallReelFrameThree = GetPhantomTextureFromJSON("SmallReelFrameThree");
			pTexture_SmallReelFrameTwo = GetPhantomTextureFromJSON("SmallReelFrameTwo");
			pTexture_SmallSymbolWildTall = GetPhantomTextureFromJSON("SmallSymbolWildTall");
			pTexture_SpecialAwardFreeParking = GetPhantomTextureFromJSON("SpecialAwardFreeParking");
			pTexture_SpecialAwardFreeParkingExtraRoll = GetPhantomTextureFromJSON("SpecialAwardFreeParkingExtraRoll");
			pTexture_SpecialAwardGo = GetPhantomTextureFromJSON("SpecialAwardGo");
			pTexture_SpecialAwardJustVisiting = GetPhantomTextureFromJSON("SpecialAwardJustVisiting");
			pTexture_SpecialAwardTaxRefund = GetPhantomTextureFromJSON("SpecialAwardTaxRefund");
			pTexture_SquareBorder = GetPhantomTextureFromJSON("SquareBorder");
			pTexture_TapToRoll = GetPhantomTextureFromJSON("TapToRoll");
			pTexture_TwentyLines = GetPhantomTextureFromJSON("TwentyLines");
			pTexture_WaterWorksBG = GetPhantomTextureFromJSON("WaterWorksBG");
		}

		/// <summary>
		/// Loads the plain tile maps, the two looping animations and the three 16-entry symbol
		/// arrays.
		/// </summary>
		private void SetupTileMaps()
		{
			pTileMap_CCChanceCard = GetPhantomTileMap("CCChanceCard");
			pTileMap_CCCommunityCard = GetPhantomTileMap("CCCommunityCard");
			pTileMap_ChanceCard = GetPhantomTileMap("ChanceCard");
			pTileMap_ChanceCardGrey = GetPhantomTileMap("ChanceCardGrey");
			pTileMap_InfoText = GetPhantomTileMap("InfoText");
			pTileMap_PPColors = GetPhantomTileMap("PPColors");
			pTileMap_PPPrize = GetPhantomTileMap("PPPrize");
			pTileMap_RRName = GetPhantomTileMap("RRName");
			pTileMap_RRPrize = GetPhantomTileMap("RRPrize");
			pTileMap_WWPrize = GetPhantomTileMap("WWPrize");
			pTilemap_ElectricDoggyFlip = GetPhantomTileMap("ElectricDoggyFlip");
			pTilemap_MrMonopolyBoardAnims = GetPhantomTileMap("MrMonopolyBoardAnims");
			// Built through CreateLoopingTileMapAnimation, so each of these two plays its whole
			// tile map on a loop at 16 frames per second.
			pAnimTilemap_ElectricDoggy = CreateLoopingTileMapAnimation("ElectricDoggy");
			pAnimTilemap_ElectricWheel = CreateLoopingTileMapAnimation("ElectricWheel");
			// The loop runs to the array length, so the 16 here alone sets how many symbols load:
			// Sym_FS_0 to Sym_FS_15. These are numbered from 0, unlike the 1-based groups
			// elsewhere in this map.
			pAnimTilemaps_FS = new AnimatingTileMap[16];
			for (int i = 0; i < pAnimTilemaps_FS.Length; i++)
			{
				// For i = 15 this asks for Sym_FS_15. An int joined to a string takes its plain
				// decimal form, so no padding is added.
				pAnimTilemaps_FS[i] = GetSymbolAnimTileMapFromString("Sym_FS_" + i);
			}
			// Sym_Main_0 to Sym_Main_15, built the same way as the array above.
			pAnimTilemaps_Main = new AnimatingTileMap[16];
			for (int i = 0; i < pAnimTilemaps_Main.Length; i++)
			{
				pAnimTilemaps_Main[i] = GetSymbolAnimTileMapFromString("Sym_Main_" + i);
			}
			// Sym_SmallMain_0 to Sym_SmallMain_15.
			pAnimTilemaps_SmallMain = new AnimatingTileMap[16];
			for (int i = 0; i < pAnimTilemaps_SmallMain.Length; i++)
			{
				pAnimTilemaps_SmallMain[i] = GetSymbolAnimTileMapFromString("Sym_SmallMain_" + i);
			}
		}

		/// <summary>
		/// Every font comes from the same "Fonts" source. The second argument is the field name's
		/// ending plus an underscore, for example "CCGold_" for pFont_CCGold.
		/// </summary>
		private void SetupFonts()
		{
			pFont_CCGold = GetPhantomFont("Fonts", "CCGold_");
			pFont_CCGrey = GetPhantomFont("Fonts", "CCGrey_");
			pFont_ChanceCard = GetPhantomFont("Fonts", "ChanceCard_");
			pFont_ChanceCardGrey = GetPhantomFont("Fonts", "ChanceCardGrey_");
			pFont_FSMultiplierFont = GetPhantomFont("Fonts", "FSMultiplierFont_");
			pFont_Feature = GetPhantomFont("Fonts", "Feature_");
			pFont_PropertyGold = GetPhantomFont("Fonts", "PropertyGold_");
			pFont_PropertyGrey = GetPhantomFont("Fonts", "PropertyGrey_");
			pFont_RRGold = GetPhantomFont("Fonts", "RRGold_");
			pFont_RRGrey = GetPhantomFont("Fonts", "RRGrey_");
			pFont_ReelFrameMessage = GetPhantomFont("Fonts", "ReelFrameMessage_");
			pFont_RollsRemaining = GetPhantomFont("Fonts", "RollsRemaining_");
			pFont_Tally = GetPhantomFont("Fonts", "Tally_");
			pFont_WWGold = GetPhantomFont("Fonts", "WWGold_");
			pFont_WWGrey = GetPhantomFont("Fonts", "WWGrey_");
		}

		private void SetupParticles()
		{
			// Arrays get one system per entry (CreateParticleSystem), since every entry is drawn
			// by its own sprite at its own place.
			pPart_FullReelAnticipation = GetParticleSystem("FullReelAnticipation");
			// The singles here and below are fetched once; only array slots go through
			// CreateParticleSystem.
			pPart_FullReelAnticipationFS = GetParticleSystem("FullReelAnticipationFS");
			pPart_FullReelAnticipationSmall = GetParticleSystem("FullReelAnticipationSmall");
			pPart_MrMonopolyAnims = GetParticleSystem("MrMonopolyAnims");
			pPart_MrMonopolyAnimsNoMultiplier = GetParticleSystem("MrMonopolyAnimsNoMultiplier");
			// Five rows of four. The same name is passed for all 20 slots, so each slot gets a
			// separate system of the same asset.
			pPart_MultiplierTransferToSet = new PhantomParticleSystem[5][];
			for (int i = 0; i < 5; i++)
			{
				pPart_MultiplierTransferToSet[i] = new PhantomParticleSystem[4];
				for (int j = 0; j < 4; j++)
				{
					// The loop bounds repeat the literals 5 and 4 from the allocations, so
					// changing a size means changing both places.
					pPart_MultiplierTransferToSet[i][j] = CreateParticleSystem("MultiplierTransferToSet");
				}
			}
			// Same 5 by 4 shape with the NoMultiplier asset, which makes another 20 systems.
			pPart_MultiplierTransferToSetNoMultiplier = new PhantomParticleSystem[5][];
			for (int i = 0; i < 5; i++)
			{
				pPart_MultiplierTransferToSetNoMultiplier[i] = new PhantomParticleSystem[4];
				for (int j = 0; j < 4; j++)
				{
					pPart_MultiplierTransferToSetNoMultiplier[i][j] = CreateParticleSystem("MultiplierTransferToSetNoMultiplier");
				}
			}
			// Singles resume here, up to the electricity systems.
			pPart_TransferMultipliersOverlay = GetParticleSystem("TransferMultipliersOverlay");
			pPart_WWWaterFaucet = GetParticleSystem("WWWaterFaucet");
			pParticle_BigWinParticles = GetParticleSystem("BigWinParticles");
			pParticle_ElectricityBonus_Exit = GetParticleSystem("ElectricityBonus_Exit");
			pParticle_ElectricityBonus_MiddleToFull = GetParticleSystem("ElectricityBonus_MiddleToFull");
			pParticle_ElectricityBonus_StartToMiddleLoop = GetParticleSystem("ElectricityBonus_StartToMiddleLoop");
			// 5 by 5, giving 25 systems of AnticipationBonusFS. AnticipationBonusLarge,
			// BonusLargeTrigger, FreeSpinsBonusTrigger, FreeSpinsWildTrigger, WildLargeTrigger and
			// WinboxSmall below share this shape.
			pParts_AnticipationBonusFS = new PhantomParticleSystem[5][];
			for (int i = 0; i < 5; i++)
			{
				pParts_AnticipationBonusFS[i] = new PhantomParticleSystem[5];
				for (int j = 0; j < 5; j++)
				{
					// Called 25 times with one name, once per [i][j].
					pParts_AnticipationBonusFS[i][j] = CreateParticleSystem("AnticipationBonusFS");
				}
			}
			// Same 5 by 5 shape, with 25 AnticipationBonusLarge systems.
			pParts_AnticipationBonusLarge = new PhantomParticleSystem[5][];
			for (int i = 0; i < 5; i++)
			{
				pParts_AnticipationBonusLarge[i] = new PhantomParticleSystem[5];
				for (int j = 0; j < 5; j++)
				{
					pParts_AnticipationBonusLarge[i][j] = CreateParticleSystem("AnticipationBonusLarge");
				}
			}
			// Three levels of 5. Each second-level array is created before its innermost slots are
			// filled, so none of the 25 inner arrays is null and all 125 slots hold a system.
			pParts_AnticipationBonusSmall = new PhantomParticleSystem[5][][];
			for (int i = 0; i < 5; i++)
			{
				pParts_AnticipationBonusSmall[i] = new PhantomParticleSystem[5][];
				for (int j = 0; j < 5; j++)
				{
					pParts_AnticipationBonusSmall[i][j] = new PhantomParticleSystem[5];
					for (int k = 0; k < 5; k++)
					{
						// Called 125 times with one name. The three [5][5][5] arrays in this
						// method make 375 of the 625 systems it creates.
						pParts_AnticipationBonusSmall[i][j][k] = CreateParticleSystem("AnticipationBonusSmall");
					}
				}
			}
			// 5 by 5, with 25 BonusLargeTrigger systems.
			pParts_BonusLargeTrigger = new PhantomParticleSystem[5][];
			for (int i = 0; i < 5; i++)
			{
				pParts_BonusLargeTrigger[i] = new PhantomParticleSystem[5];
				for (int j = 0; j < 5; j++)
				{
					pParts_BonusLargeTrigger[i][j] = CreateParticleSystem("BonusLargeTrigger");
				}
			}
			// The second three-level array, with 125 BonusSmallTrigger systems.
			pParts_BonusSmallTrigger = new PhantomParticleSystem[5][][];
			for (int i = 0; i < 5; i++)
			{
				pParts_BonusSmallTrigger[i] = new PhantomParticleSystem[5][];
				for (int j = 0; j < 5; j++)
				{
					pParts_BonusSmallTrigger[i][j] = new PhantomParticleSystem[5];
					for (int k = 0; k < 5; k++)
					{
						// Fills [i][j][k] for i, j and k each from 0 to 4.
						pParts_BonusSmallTrigger[i][j][k] = CreateParticleSystem("BonusSmallTrigger");
					}
				}
			}
			// Each chaser-light array has three slots, indices 0 to 2, and the four arrays make 12
			// systems.
			pParts_CCChaserLightsOneLoser = new PhantomParticleSystem[3];
			for (int i = 0; i < 3; i++)
			{
				pParts_CCChaserLightsOneLoser[i] = CreateParticleSystem("CCChaserLightsOneLoser");
			}
			pParts_CCChaserLightsOneWinner = new PhantomParticleSystem[3];
			for (int i = 0; i < 3; i++)
			{
				pParts_CCChaserLightsOneWinner[i] = CreateParticleSystem("CCChaserLightsOneWinner");
			}
			pParts_CCChaserLightsTwoLoser = new PhantomParticleSystem[3];
			for (int i = 0; i < 3; i++)
			{
				pParts_CCChaserLightsTwoLoser[i] = CreateParticleSystem("CCChaserLightsTwoLoser");
			}
			pParts_CCChaserLightsTwoWinner = new PhantomParticleSystem[3];
			for (int i = 0; i < 3; i++)
			{
				pParts_CCChaserLightsTwoWinner[i] = CreateParticleSystem("CCChaserLightsTwoWinner");
			}
			// Two slots. Every flat array here is filled in full by its loop, which is bounded by
			// the same literal as the allocation.
			pParts_DiceHold = new PhantomParticleSystem[2];
			for (int i = 0; i < 2; i++)
			{
				pParts_DiceHold[i] = CreateParticleSystem("DiceHold");
			}
			// 5 by 5, with 25 FreeSpinsBonusTrigger systems.
			pParts_FreeSpinsBonusTrigger = new PhantomParticleSystem[5][];
			for (int i = 0; i < 5; i++)
			{
				pParts_FreeSpinsBonusTrigger[i] = new PhantomParticleSystem[5];
				for (int j = 0; j < 5; j++)
				{
					pParts_FreeSpinsBonusTrigger[i][j] = CreateParticleSystem("FreeSpinsBonusTrigger");
				}
			}
			// 5 by 5, with 25 FreeSpinsWildTrigger systems.
			pParts_FreeSpinsWildTrigger = new PhantomParticleSystem[5][];
			for (int i = 0; i < 5; i++)
			{
				pParts_FreeSpinsWildTrigger[i] = new PhantomParticleSystem[5];
				for (int j = 0; j < 5; j++)
				{
					pParts_FreeSpinsWildTrigger[i][j] = CreateParticleSystem("FreeSpinsWildTrigger");
				}
			}
			// Six slots for left rolls and six for right rolls, with four sparkle slots created
			// between them.
			pParts_LeftDiceRolls = new PhantomParticleSystem[6];
			for (int i = 0; i < 6; i++)
			{
				pParts_LeftDiceRolls[i] = CreateParticleSystem("LeftDiceRolls");
			}
			pParts_RRSparkle = new PhantomParticleSystem[4];
			for (int i = 0; i < 4; i++)
			{
				pParts_RRSparkle[i] = CreateParticleSystem("RRSparkle");
			}
			pParts_RightDiceRolls = new PhantomParticleSystem[6];
			for (int i = 0; i < 6; i++)
			{
				pParts_RightDiceRolls[i] = CreateParticleSystem("RightDiceRolls");
			}
			// 5 by 5, with 25 WildLargeTrigger systems.
			pParts_WildLargeTrigger = new PhantomParticleSystem[5][];
			for (int i = 0; i < 5; i++)
			{
				pParts_WildLargeTrigger[i] = new PhantomParticleSystem[5];
				for (int j = 0; j < 5; j++)
				{
					pParts_WildLargeTrigger[i][j] = CreateParticleSystem("WildLargeTrigger");
				}
			}
			// The last three-level array, with 125 WildSmallTrigger systems.
			pParts_WildSmallTrigger = new PhantomParticleSystem[5][][];
			for (int i = 0; i < 5; i++)
			{
				pParts_WildSmallTrigger[i] = new PhantomParticleSystem[5][];
				for (int j = 0; j < 5; j++)
				{
					pParts_WildSmallTrigger[i][j] = new PhantomParticleSystem[5];
					for (int k = 0; k < 5; k++)
					{
						pParts_WildSmallTrigger[i][j][k] = CreateParticleSystem("WildSmallTrigger");
					}
				}
			}
			// A flat array of five, unlike the 5 by 5 small win box below.
			pParts_WinboxLarge = new PhantomParticleSystem[5];
			for (int i = 0; i < 5; i++)
			{
				pParts_WinboxLarge[i] = CreateParticleSystem("WinboxLarge");
			}
			// The last array, with 25 WinboxSmall systems, which brings the method's total of
			// created systems to 625.
			pParts_WinboxSmall = new PhantomParticleSystem[5][];
			for (int i = 0; i < 5; i++)
			{
				pParts_WinboxSmall[i] = new PhantomParticleSystem[5];
				for (int j = 0; j < 5; j++)
				{
					pParts_WinboxSmall[i][j] = CreateParticleSystem("WinboxSmall");
				}
			}
		}

		/// <summary>
		/// Loads every sample with true as the second argument. Singles use fixed names, and groups
		/// use 1-based numbered names.
		/// </summary>
		private void SetupSounds()
		{
			pSample_ATBChanceCCCardAppear = GetPhantomSample("ATBChanceCCCardAppear", true);
			pSample_ATBChanceCCCardPickReveal = GetPhantomSample("ATBChanceCCCardPickReveal", true);
			pSample_ATBDiceHitBoard1 = GetPhantomSample("ATBDiceHitBoard1", true);
			pSample_ATBDiceRollStart1 = GetPhantomSample("ATBDiceRollStart1", true);
			pSample_ATBElectricalBuzz1 = GetPhantomSample("ATBElectricalBuzz1", true);
			pSample_ATBPropertyCardReveal = GetPhantomSample("ATBPropertyCardReveal", true);
			pSample_ATBTrainAppear = GetPhantomSample("ATBTrainAppear", true);
			pSample_ATBTrainPick = GetPhantomSample("ATBTrainPick", true);
			pSample_ATBWaterPour = GetPhantomSample("ATBWaterPour", true);
			pSample_ATBWaterWheelTurn = GetPhantomSample("ATBWaterWheelTurn", true);
			pSample_BANGUP2 = GetPhantomSample("BANGUP2", true);
			pSample_BANGUP2END = GetPhantomSample("BANGUP2END", true);
			pSample_BANGUP3 = GetPhantomSample("BANGUP3", true);
			pSample_BANGUP3END = GetPhantomSample("BANGUP3END", true);
			pSample_BANGUPNotLooped = GetPhantomSample("BANGUPNotLooped", true);
			pSample_ChanceIntroAnimationSFX = GetPhantomSample("ChanceIntroAnimationSFX", true);
			pSample_ChanceMusic = GetPhantomSample("ChanceMusic", true);
			pSample_ChanceMusicEnd = GetPhantomSample("ChanceMusicEnd", true);
			pSample_ChanceNumberReveal = GetPhantomSample("ChanceNumberReveal", true);
			pSample_ChancePick = GetPhantomSample("ChancePick", true);
			pSample_Coinsplosion2 = GetPhantomSample("Coinsplosion2", true);
			pSample_EM_AroundTheBoardMusic = GetPhantomSample("EM_AroundTheBoardMusic", true);
			pSample_EM_AroundTheBoardMusicEnd = GetPhantomSample("EM_AroundTheBoardMusicEnd", true);
			pSample_EM_AroundTheBoardMusicIntro = GetPhantomSample("EM_AroundTheBoardMusicIntro", true);
			pSample_Elev_M_Ending = GetPhantomSample("Elev_M_Ending", true);
			pSample_Elev_M_Loop = GetPhantomSample("Elev_M_Loop", true);
			pSample_EpicReelSpinLoop = GetPhantomSample("EpicReelSpinLoop", true);
			pSample_EpicTrigger1 = GetPhantomSample("EpicTrigger1", true);
			pSample_EpicTrigger2 = GetPhantomSample("EpicTrigger2", true);
			pSample_EpicTrigger3 = GetPhantomSample("EpicTrigger3", true);
			pSample_EpicWilds1stBuzzLoop = GetPhantomSample("EpicWilds1stBuzzLoop", true);
			pSample_EpicWilds1stLeverWBuzz = GetPhantomSample("EpicWilds1stLeverWBuzz", true);
			pSample_EpicWilds2ndBuzzLoop = GetPhantomSample("EpicWilds2ndBuzzLoop", true);
			pSample_EpicWilds2ndLeverWBuzz = GetPhantomSample("EpicWilds2ndLeverWBuzz", true);
			pSample_EpicWildsAnimationAll4Music = GetPhantomSample("EpicWildsAnimationAll4Music", true);
			pSample_EpicWildsAnimationRight3Music = GetPhantomSample("EpicWildsAnimationRight3Music", true);
			pSample_EpicWildsMrDrop = GetPhantomSample("EpicWildsMrDrop", true);
			pSample_EpicWildsMrPopup = GetPhantomSample("EpicWildsMrPopup", true);
			// Three voice clips, EpicWildsVO1 to EpicWildsVO3, at indices 0 to 2.
			pSample_EpicWildsVO = new PhantomSample[3];
			for (int i = 0; i < 3; i++)
			{
				// i + 1 in parentheses gives EpicWildsVO1 for i = 0 rather than EpicWildsVO01.
				pSample_EpicWildsVO[i] = GetPhantomSample("EpicWildsVO" + (i + 1), true);
			}
			pSample_EpicWildsWildAppear = GetPhantomSample("EpicWildsWildAppear", true);
			pSample_MINIBONUS_ROCKETS_REVEAL_MUSIC_LOOP = GetPhantomSample("MINIBONUS_ROCKETS_REVEAL_MUSIC_LOOP", true);
			pSample_MultiplierAppearAll = GetPhantomSample("MultiplierAppearAll", true);
			pSample_MultiplierAppearSide3 = GetPhantomSample("MultiplierAppearSide3", true);
			pSample_REELSTOP_GRP_REELS = GetPhantomSample("REELSTOP_GRP_REELS", true);
			pSample_SFX_High_x = GetPhantomSample("SFX_High_x", true);
			pSample_SUPER_SYMBOL_TRANSFER = GetPhantomSample("SUPER_SYMBOL_TRANSFER", true);
			pSample_TrumpetsUp = GetPhantomSample("TrumpetsUp", true);
			pSample_WheelMusic1 = GetPhantomSample("WheelMusic1", true);
			pSample_WheelMusic2 = GetPhantomSample("WheelMusic2", true);
			pSample_WheelSpinMusic = GetPhantomSample("WheelSpinMusic", true);
			// Two clips each for the big-win, first-multiplier and small-win wheel voices, named
			// with suffixes 1 and 2.
			pSample_WheelVOBigWin = new PhantomSample[2];
			for (int i = 0; i < 2; i++)
			{
				pSample_WheelVOBigWin[i] = GetPhantomSample("WheelVOBigWin" + (i + 1), true);
			}
			pSample_WheelVOFirstMultiplier = new PhantomSample[2];
			for (int i = 0; i < 2; i++)
			{
				pSample_WheelVOFirstMultiplier[i] = GetPhantomSample("WheelVOFirstMultiplier" + (i + 1), true);
			}
			pSample_WheelVOSmallWin = new PhantomSample[2];
			for (int i = 0; i < 2; i++)
			{
				pSample_WheelVOSmallWin[i] = GetPhantomSample("WheelVOSmallWin" + (i + 1), true);
			}
			pSample_WildReelAppear = GetPhantomSample("WildReelAppear", true);
			pSample_anticipation = GetPhantomSample("anticipation", true);
			pSample_bigwin = GetPhantomSample("bigwin", true);
			pSample_en_US_ATB_AdvanceToRR = GetPhantomSample("en_US_ATB_AdvanceToRR", true);
			pSample_en_US_ATB_AdvanceToUtility2 = GetPhantomSample("en_US_ATB_AdvanceToUtility2", true);
			pSample_en_US_ATB_Boardwalk1 = GetPhantomSample("en_US_ATB_Boardwalk1", true);
			pSample_en_US_ATB_Chance = GetPhantomSample("en_US_ATB_Chance", true);
			pSample_en_US_ATB_CommunityChest = GetPhantomSample("en_US_ATB_CommunityChest", true);
			pSample_en_US_ATB_ElectricCompany = GetPhantomSample("en_US_ATB_ElectricCompany", true);
			pSample_en_US_ATB_ExtraRoll1 = GetPhantomSample("en_US_ATB_ExtraRoll1", true);
			pSample_en_US_ATB_ExtraRoll3 = GetPhantomSample("en_US_ATB_ExtraRoll3", true);
			pSample_en_US_ATB_FreeParking = GetPhantomSample("en_US_ATB_FreeParking", true);
			pSample_en_US_ATB_Go1 = GetPhantomSample("en_US_ATB_Go1", true);
			pSample_en_US_ATB_GoToJail2 = GetPhantomSample("en_US_ATB_GoToJail2", true);
			pSample_en_US_ATB_JustVisiting = GetPhantomSample("en_US_ATB_JustVisiting", true);
			pSample_en_US_ATB_PickACard1 = GetPhantomSample("en_US_ATB_PickACard1", true);
			pSample_en_US_ATB_PressButtonToRoll = GetPhantomSample("en_US_ATB_PressButtonToRoll", true);
			pSample_en_US_ATB_Railroad = GetPhantomSample("en_US_ATB_Railroad", true);
			pSample_en_US_ATB_RailroadPickOne1 = GetPhantomSample("en_US_ATB_RailroadPickOne1", true);
			pSample_en_US_ATB_TaxRefund = GetPhantomSample("en_US_ATB_TaxRefund", true);
			pSample_en_US_ATB_WaterWorks = GetPhantomSample("en_US_ATB_WaterWorks", true);
			pSample_en_US_ATB_WaterWorksPickAWheel1 = GetPhantomSample("en_US_ATB_WaterWorksPickAWheel1", true);
			pSample_en_US_ATB_WonAllCards1 = GetPhantomSample("en_US_ATB_WonAllCards1", true);
			pSample_en_US_AroundTheBoard = GetPhantomSample("en_US_AroundTheBoard", true);
			pSample_en_US_AroundTheBoardRolls10 = GetPhantomSample("en_US_AroundTheBoardRolls10", true);
			pSample_en_US_AroundTheBoardRolls2 = GetPhantomSample("en_US_AroundTheBoardRolls2", true);
			pSample_en_US_AroundTheBoardRolls5 = GetPhantomSample("en_US_AroundTheBoardRolls5", true);
			pSample_en_US_BigWin1 = GetPhantomSample("en_US_BigWin1", true);
			pSample_en_US_BigWin2 = GetPhantomSample("en_US_BigWin2", true);
			pSample_en_US_Chance = GetPhantomSample("en_US_Chance", true);
			pSample_en_US_ChancePickACard1 = GetPhantomSample("en_US_ChancePickACard1", true);
			pSample_en_US_FreeSpins10 = GetPhantomSample("en_US_FreeSpins10", true);
			pSample_en_US_FreeSpins25 = GetPhantomSample("en_US_FreeSpins25", true);
			pSample_en_US_FreeSpins5 = GetPhantomSample("en_US_FreeSpins5", true);
			pSample_en_US_PickAgain1 = GetPhantomSample("en_US_PickAgain1", true);
			pSample_en_US_PickAgain2 = GetPhantomSample("en_US_PickAgain2", true);
			pSample_en_US_PickAgain3 = GetPhantomSample("en_US_PickAgain3", true);
			pSample_en_US_WheelLetsSpin = GetPhantomSample("en_US_WheelLetsSpin", true);
			pSample_en_US_WheelSpinAgainMultiplier4x = GetPhantomSample("en_US_WheelSpinAgainMultiplier4x", true);
			// Each row is allocated before its two entries are filled. With i = 0 and j = 1 the
			// name is DiceRolls1_2.
			pSamples_DiceRolls = new PhantomSample[11][];
			for (int i = 0; i < 11; i++)
			{
				pSamples_DiceRolls[i] = new PhantomSample[2];
				for (int j = 0; j < 2; j++)
				{
					// Both counters are shifted by one inside parentheses, so i = 10, j = 0 gives
					// DiceRolls11_1. Without them the text would read DiceRolls101_01.
					pSamples_DiceRolls[i][j] = GetPhantomSample("DiceRolls" + (i + 1) + "_" + (j + 1), true);
				}
			}
			// DingArray1 to DingArray3 at indices 0 to 2.
			pSamples_DingArray = new PhantomSample[3];
			for (int i = 0; i < 3; i++)
			{
				pSamples_DingArray[i] = GetPhantomSample("DingArray" + (i + 1), true);
			}
			// VOKeepRolling1 and VOKeepRolling2; the VOLastRoll group below has the same shape.
			pSamples_VOKeepRolling = new PhantomSample[2];
			for (int i = 0; i < 2; i++)
			{
				pSamples_VOKeepRolling[i] = GetPhantomSample("VOKeepRolling" + (i + 1), true);
			}
			pSamples_VOLastRoll = new PhantomSample[2];
			for (int i = 0; i < 2; i++)
			{
				pSamples_VOLastRoll[i] = GetPhantomSample("VOLastRoll" + (i + 1), true);
			}
			// Five wheel-spin voice clips, VOWheelSpins1 to VOWheelSpins5.
			pSamples_VOWheelSpins = new PhantomSample[5];
			for (int i = 0; i < 5; i++)
			{
				pSamples_VOWheelSpins[i] = GetPhantomSample("VOWheelSpins" + (i + 1), true);
			}
			// WheelSpinClicks1 to WheelSpinClicks3.
			pSamples_WheelSpinClicks = new PhantomSample[3];
			for (int i = 0; i < 3; i++)
			{
				pSamples_WheelSpinClicks[i] = GetPhantomSample("WheelSpinClicks" + (i + 1), true);
			}
			// The last group, ZapArray1 to ZapArray3, built like every other numbered sample group
			// in this method.
			pSamples_ZapArray = new PhantomSample[3];
			for (int i = 0; i < 3; i++)
			{
				pSamples_ZapArray[i] = GetPhantomSample("ZapArray" + (i + 1), true);
			}
		}
	}
}
