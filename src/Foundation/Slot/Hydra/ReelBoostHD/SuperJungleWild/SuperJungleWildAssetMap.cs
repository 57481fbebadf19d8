/*
 * Loads the assets this game needs into public fields when InitializeAssets runs: reel plates,
 * info text, particles, animated compositions, sound samples, symbol animations, coordinates and
 * math data. Symbol animations come from tile maps whose name lists follow the symbol numbering.
 * The four wild symbols are then replaced with animations built from their own single-entry tile
 * maps. The base-game and free-spin arrays share those wild animations.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class SuperJungleWildAssetMap : AssetMap
	{
		/// <summary>
		/// Every field below stays null until InitializeAssets runs.
		/// </summary>
		public PhantomTexture pTexture_BGReelplate;

		public PhantomTexture pTexture_FSReelplate;

		public PhantomTexture[] pTextures_InfoText;

		public PhantomTexture pTexture_FSInfoText;

		public PhantomParticleSystem pParticle_BonusHit;

		public PhantomParticleSystem pParticle_WildSymbol;

		public AnimatingAEComposition pAEComp_BonusAnimation_AECompData;

		public AnimatingAEComposition pAEComp_BonusHitAnimation_AECompData;

		public AnimatingAEComposition[] pAEComps_HelpPages;

		public PhantomSample pSample_BONUS_END;

		public PhantomSample pSample_BONUS_TALLY;

		public PhantomSample[] pSamples_BONUS_TRIGGERs;

		public PhantomSample pSample_Game_Intro;

		public PhantomSample pSample_JLoopGroove;

		public PhantomSample pSample_JMain_Loop;

		/// <summary>
		/// Ordered by string sorting of the names, so position and spin number differ. For example,
		/// index 1 holds REELSPIN10.
		/// </summary>
		public PhantomSample[] pSamples_ReelSpins;

		public PhantomSample pSample_SYMBOL_ANIMATION;

		/// <summary>
		/// Indexed by symbol number. The free-spin array uses the same numbering.
		/// </summary>
		public AnimatingTileMap[] pAnims_SymbolBase;

		public AnimatingTileMap[] pAnims_SymbolFree;

		public CoordLoader pCoords;

		public MathLoader pMaths;

		public SuperJungleWildAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			// The base setup runs first, before any lookups below.
			base.InitializeAssets();
			pTexture_BGReelplate = GetPhantomTextureFromJSON("BGReelplate");
			pTexture_FSReelplate = GetPhantomTextureFromJSON("FSReelplate");
			pTextures_InfoText = new PhantomTexture[2];
			pTextures_InfoText[0] = GetPhantomTextureFromJSON("InfoText01");
			pTextures_InfoText[1] = GetPhantomTextureFromJSON("InfoText02");
			pTexture_FSInfoText = GetPhantomTextureFromJSON("FSInfoText");
			pParticle_BonusHit = GetParticleSystem("BonusHit");
			pParticle_WildSymbol = GetParticleSystem("WildSymbol");
			// Both particle systems get the same offset and clipping modes before use.
			pParticle_BonusHit.ActivateFullOffset();
			pParticle_BonusHit.ActivateNewStyleClipping();
			pParticle_WildSymbol.ActivateFullOffset();
			pParticle_WildSymbol.ActivateNewStyleClipping();
			pAEComp_BonusAnimation_AECompData = GetAeComposition("BonusAnimation_AECompData");
			pAEComp_BonusHitAnimation_AECompData = GetAeComposition("BonusHitAnimation_AECompData");
			pAEComps_HelpPages = new AnimatingAEComposition[7];
			for (int i = 0; i < 7; i++)
			{
				// Builds names Page01 through Page07. The number is not zero-padded, so a count
				// above nine would give "Page010".
				pAEComps_HelpPages[i] = GetAeComposition("HelpPages_Page0" + (i + 1) + "_AECompData");
			}
			pSample_BONUS_END = GetPhantomSample("BONUS_END");
			pSample_BONUS_TALLY = GetPhantomSample("BONUS_TALLY");
			pSamples_BONUS_TRIGGERs = new PhantomSample[5];
			pSamples_BONUS_TRIGGERs[0] = GetPhantomSample("BONUS_TRIGGER_1");
			pSamples_BONUS_TRIGGERs[1] = GetPhantomSample("BONUS_TRIGGER_2");
			pSamples_BONUS_TRIGGERs[2] = GetPhantomSample("BONUS_TRIGGER_3");
			pSamples_BONUS_TRIGGERs[3] = GetPhantomSample("BONUS_TRIGGER_4");
			pSamples_BONUS_TRIGGERs[4] = GetPhantomSample("BONUS_TRIGGER_5");
			pSample_Game_Intro = GetPhantomSample("Game_Intro");
			pSample_JLoopGroove = GetPhantomSample("JLoopGroove");
			pSample_JMain_Loop = GetPhantomSample("JMain_Loop");
			pSamples_ReelSpins = new PhantomSample[11];
			pSamples_ReelSpins[0] = GetPhantomSample("REELSPIN1");
			pSamples_ReelSpins[1] = GetPhantomSample("REELSPIN10");
			pSamples_ReelSpins[2] = GetPhantomSample("REELSPIN11");
			pSamples_ReelSpins[3] = GetPhantomSample("REELSPIN2");
			pSamples_ReelSpins[4] = GetPhantomSample("REELSPIN3");
			pSamples_ReelSpins[5] = GetPhantomSample("REELSPIN4");
			pSamples_ReelSpins[6] = GetPhantomSample("REELSPIN5");
			pSamples_ReelSpins[7] = GetPhantomSample("REELSPIN6");
			pSamples_ReelSpins[8] = GetPhantomSample("REELSPIN7");
			pSamples_ReelSpins[9] = GetPhantomSample("REELSPIN8");
			pSamples_ReelSpins[10] = GetPhantomSample("REELSPIN9");
			pSample_SYMBOL_ANIMATION = GetPhantomSample("SYMBOL_ANIMATION");
			// Entry positions match the symbol numbers, with 14 entries to match the symbol count.
			// The first four entries only fill the wild positions, because those animations are
			// replaced below.
			string[] tileMapJsons = new string[14]
			{
				"SymbolA",
				"SymbolA",
				"SymbolA",
				"SymbolA",
				"SymbolA",
				"SymbolB",
				"SymbolC",
				"SymbolD",
				"SymbolE",
				"SymbolF",
				"SymbolG",
				"SymbolH",
				"SymbolI",
				"SymbolI"
			};
			string[] tileMapJsons2 = new string[1] { "SymbolWild" };
			string[] tileMapJsons3 = new string[1] { "SymbolWild1" };
			string[] tileMapJsons4 = new string[1] { "SymbolWild2" };
			string[] tileMapJsons5 = new string[1] { "SymbolWild3" };
			// Follows the same positions as the base list, using the free-spin textures.
			string[] tileMapJsons6 = new string[14]
			{
				"SymbolAFS",
				"SymbolAFS",
				"SymbolAFS",
				"SymbolAFS",
				"SymbolAFS",
				"SymbolBFS",
				"SymbolCFS",
				"SymbolDFS",
				"SymbolEFS",
				"SymbolFFS",
				"SymbolGFS",
				"SymbolHFS",
				"SymbolIFS",
				"SymbolAFS"
			};
			PhantomTileMap phantomTileMap = GetPhantomTileMap(tileMapJsons);
			PhantomTileMap phantomTileMap2 = GetPhantomTileMap(tileMapJsons6);
			PhantomTileMap phantomTileMap3 = GetPhantomTileMap(tileMapJsons2);
			PhantomTileMap phantomTileMap4 = GetPhantomTileMap(tileMapJsons3);
			PhantomTileMap phantomTileMap5 = GetPhantomTileMap(tileMapJsons4);
			PhantomTileMap phantomTileMap6 = GetPhantomTileMap(tileMapJsons5);
			pAnims_SymbolBase = new AnimatingTileMap[tileMapJsons.Length];
			pAnims_SymbolFree = new AnimatingTileMap[tileMapJsons6.Length];
			// The loop covers every index except the last one. Animation j is built with position
			// j of its combined tile map.
			for (int j = 0; j < pAnims_SymbolBase.Length - 1; j++)
			{
				pAnims_SymbolBase[j] = new AnimatingTileMap(phantomTileMap, phantomTileMap, j, j, j, 16f, false);
				pAnims_SymbolFree[j] = new AnimatingTileMap(phantomTileMap2, phantomTileMap2, j, j, j, 16f, false);
			}
			// The wild positions are overwritten after the loop. Each uses position 0 of its own
			// one-entry tile map.
			pAnims_SymbolBase[0] = new AnimatingTileMap(phantomTileMap3, phantomTileMap3, 0, 0, 0, 16f, false);
			pAnims_SymbolBase[1] = new AnimatingTileMap(phantomTileMap4, phantomTileMap4, 0, 0, 0, 16f, false);
			pAnims_SymbolBase[2] = new AnimatingTileMap(phantomTileMap5, phantomTileMap5, 0, 0, 0, 16f, false);
			pAnims_SymbolBase[3] = new AnimatingTileMap(phantomTileMap6, phantomTileMap6, 0, 0, 0, 16f, false);
			pAnims_SymbolFree[0] = new AnimatingTileMap(phantomTileMap3, phantomTileMap3, 0, 0, 0, 16f, false);
			pAnims_SymbolFree[1] = new AnimatingTileMap(phantomTileMap4, phantomTileMap4, 0, 0, 0, 16f, false);
			pAnims_SymbolFree[2] = new AnimatingTileMap(phantomTileMap5, phantomTileMap5, 0, 0, 0, 16f, false);
			pAnims_SymbolFree[3] = new AnimatingTileMap(phantomTileMap6, phantomTileMap6, 0, 0, 0, 16f, false);
			pCoords = GetCoordLoader("SuperJungleWild");
			pMaths = GetMathLoader();
		}
	}
}
