/*
 * Loads the graphics, sounds, fonts and particle systems for one slot game from an asset bundle,
 * and builds the sprites for its winstack panel. InitializeAssets fills the public fields in one
 * pass: symbol tile maps, AE compositions (some clipped to a shared coordinate rect, two sharing
 * one attached sprite), textures, numbered texture and sound series, fonts and particle systems.
 * The winstack getters then build new sprites on demand from textures named in the bundle, placed
 * at indexed entries in Coords. Those indexes must therefore match the loaded coordinate data.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MuGuiying
{
	/// <summary>
	/// The IWinstackAssets members are the Get* methods at the end of the class.
	/// </summary>
	public class MuGuiyingAssetMap : AssetMap, IWinstackAssets
	{
		public MathLoader mathLoader_DH;

		/// <summary>
		/// Seventeen tile maps filled in the same order as baseSymbolNames, so index i here and in
		/// animTileMaps_FreeSymbols stands for the same symbol name.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_BaseSymbols;

		public AnimatingTileMap[] animTileMaps_FreeSymbols;

		public AnimatingAEComposition aeComp_BaseGameBackground;

		public AnimatingAEComposition aeComp_FreeGameBackground;

		public AnimatingAEComposition aeComp_ReelFrame;

		public AnimatingAEComposition aeComp_BaseGameReelBackground;

		public AnimatingAEComposition aeComp_FreeGameReelBackground;

		public AnimatingAEComposition aeComp_FreeGameIntroBanner;

		public AnimatingAEComposition aeComp_RetriggerBanner;

		public AnimatingAEComposition aeComp_BonusSymLandingAnim;

		public AnimatingAEComposition aeComp_BonusSymAnim;

		public AnimatingAEComposition aeComp_DiamondSymAnim;

		public AnimatingAEComposition aeComp_DiamondSymLandingAnim;

		public AnimatingAEComposition aeComp_ScatterSymLandingCount;

		public AnimatingAEComposition aeComp_BonusGirlAnim1;

		public AnimatingAEComposition aeComp_BonusGirlAnim2;

		public AnimatingAEComposition aeComp_BonusGirlAnim3;

		public AnimatingAEComposition aeComp_BonusGirlAnim4;

		public AnimatingAEComposition aeComp_TallSymScatter;

		public PhantomTexture texture_BaseGameReelBkg;

		public PhantomTexture texture_FreeGameReelBkg;

		public PhantomTexture texture_SymbolShadow;

		public PhantomTexture texture_SymbolOutline;

		public PhantomTexture texture_WinningPay;

		public PhantomTexture texture_WinningPayLetter_S;

		public PhantomTexture texture_CombinationPay;

		public PhantomTexture texture_CombinationPayLetter_S;

		public PhantomTexture texture_ScatterPayCombinationText;

		public PhantomTexture texture_ScatterPayLetter_X;

		public PhantomTexture texture_BonusTriggered;

		public PhantomTexture texture_FreeSpinAwarded;

		public PhantomTexture texture_PressToStart;

		public PhantomTexture texture_BonusGuaranteeWinStackBanner;

		public PhantomTexture texture_BonusSymShadow;

		public PhantomTexture texture_BonusSymVoid;

		public PhantomTexture texture_BigSymOutline;

		/// <summary>
		/// Entry j holds texture "ScatterCount_" followed by j + 5, so index 0 is ScatterCount_5
		/// and index 15 is ScatterCount_20.
		/// </summary>
		public PhantomTexture[] textures_ScatterLandingCount;

		public PhantomSample sample_GameIntroSound;

		public PhantomSample sample_FreeGameLoopMusic;

		public PhantomSample sample_FreeGameEndSound;

		/// <summary>
		/// Entry k holds sample "SCATTER" followed by k + 5, giving four samples from SCATTER5 to
		/// SCATTER8.
		/// </summary>
		public PhantomSample[] samples_ScatterLandingSound;

		/// <summary>
		/// Private and read only by GetWinstackPaysFont; _font_Winstack_LinePayFont below is read
		/// only by GetWinstackLineIndexFont.
		/// </summary>
		private PhantomFont _font_Winstacks_TotalPaysFont;

		private PhantomFont _font_Winstack_LinePayFont;

		public PhantomFont font_WinningPayFont;

		public PhantomFont font_CombinationPayFont;

		public PhantomFont font_ScatterPayCombinationFont;

		public PhantomFont font_NumberOfFreeGamesWon;

		public PhantomParticleSystem particle_ScatterSymbolAnim;

		public PhantomParticleSystem particle_TallSymbolAnim;

		public MuGuiyingAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			// Assigned before any of the Coords lookups further down, which are rect 13 here and
			// the coordinate indexes used by the winstack getters.
			this.assetMapCoordLoader = base.GetCoordLoader("DiamondHunt_Coords");
			this.mathLoader_DH = base.GetMathLoader();
			// The base and free lists hold the same seventeen names in the same order, and the
			// loop below reads both by the same i. Any added symbol must go into both lists, and
			// the count 17 in the array sizes and the loop bound must change with it.
			string[] baseSymbolNames = new string[]
			{
				"Sym_A_BG1",
				"Sym_A_BG2",
				"Sym_A_BG3",
				"Sym_A_BG4",
				"Sym_A_FG1",
				"Sym_A_FG2",
				"Sym_A_FG3",
				"Sym_A_FG4",
				"Sym_B",
				"Sym_C",
				"Sym_D",
				"Sym_E",
				"Sym_F",
				"Sym_G",
				"Sym_H",
				"Sym_Scatter",
				"Sym_Bonus"
			};
			string[] freeSymbolNames = new string[]
			{
				"Sym_A_BG1",
				"Sym_A_BG2",
				"Sym_A_BG3",
				"Sym_A_BG4",
				"Sym_A_FG1",
				"Sym_A_FG2",
				"Sym_A_FG3",
				"Sym_A_FG4",
				"Sym_B",
				"Sym_C",
				"Sym_D",
				"Sym_E",
				"Sym_F",
				"Sym_G",
				"Sym_H",
				"Sym_Scatter",
				"Sym_Bonus"
			};
			this.animTileMaps_BaseSymbols = new AnimatingTileMap[17];
			this.animTileMaps_FreeSymbols = new AnimatingTileMap[17];
			for (int i = 0; i < 17; i++)
			{
				string[] args = new string[]
				{
					baseSymbolNames[i]
				};
				// GetPhantomTileMap takes an array of names; each call here passes exactly one.
				PhantomTileMap animatingTileMap = base.GetPhantomTileMap(args);
				this.animTileMaps_BaseSymbols[i] = new AnimatingTileMap(animatingTileMap, null, 0, 0);
				args = new string[]
				{
					freeSymbolNames[i]
				};
				animatingTileMap = base.GetPhantomTileMap(args);
				this.animTileMaps_FreeSymbols[i] = new AnimatingTileMap(animatingTileMap, null, 0, 0);
			}
			this.aeComp_BaseGameBackground = base.GetAeComposition("BG_BKG_AECompData");
			this.aeComp_FreeGameBackground = base.GetAeComposition("FG_BKG_AECompData");
			this.aeComp_ReelFrame = base.GetAeComposition("DH_ReelFrame_AECompData");
			this.aeComp_BaseGameReelBackground = base.GetAeComposition("BG_ReelBKG_AECompData");
			this.aeComp_FreeGameReelBackground = base.GetAeComposition("FG_ReelBKG_AECompData");
			this.aeComp_FreeGameIntroBanner = base.GetAeComposition("FS_Intro_AECompData");
			this.aeComp_RetriggerBanner = base.GetAeComposition("FS_Retrigger_AECompData");
			this.aeComp_BonusSymLandingAnim = base.GetAeComposition("Sym_BonusLanding_AECompData");
			this.aeComp_BonusSymAnim = base.GetAeComposition("Sym_Bonus_AECompData");
			this.aeComp_DiamondSymAnim = base.GetAeComposition("Sym_Scatter_AECompData");
			// Rect 13 is the one clip origin shared by the scatter animation and all four Sym_A
			// compositions below.
			PhantomRect relativeOrigin = this.Coords.GetRect(13);
			this.aeComp_DiamondSymAnim.CreateRelativeClipRect(relativeOrigin);
			this.aeComp_DiamondSymLandingAnim = base.GetAeComposition("Sym_ScatterLanding_AECompData");
			this.aeComp_ScatterSymLandingCount = base.GetAeComposition("Scatter_Count_AECompData");
			this.aeComp_TallSymScatter = base.GetAeComposition("Sym_A_Attach_AECompData");
			// Layers 0, 1, 2, 14 and 15 of the attach composition are disabled before it is
			// wrapped in the sprite that Sym_A1 and Sym_A2 receive.
			this.aeComp_TallSymScatter.SetLayerDisabled(0, true);
			this.aeComp_TallSymScatter.SetLayerDisabled(1, true);
			this.aeComp_TallSymScatter.SetLayerDisabled(2, true);
			this.aeComp_TallSymScatter.SetLayerDisabled(14, true);
			this.aeComp_TallSymScatter.SetLayerDisabled(15, true);
			// A single sprite instance is created here and placed into layer 7 of both Sym_A1 and
			// Sym_A2, so those two share one attached composition. Sym_A3 and Sym_A4 get no
			// attachment.
			PhantomSprite animatingAECompSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_TallSymScatter, MuGuiyingSlotGame.point_WorldMid);
			this.aeComp_BonusGirlAnim1 = base.GetAeComposition("Sym_A1_AECompData");
			this.aeComp_BonusGirlAnim1.ReplaceLayerWithPhantomSprite(7, animatingAECompSprite, true);
			this.aeComp_BonusGirlAnim1.CreateRelativeClipRect(relativeOrigin);
			this.aeComp_BonusGirlAnim1.SetAttachedLayersToAnimateSimultaneously(true);
			this.aeComp_BonusGirlAnim2 = base.GetAeComposition("Sym_A2_AECompData");
			this.aeComp_BonusGirlAnim2.ReplaceLayerWithPhantomSprite(7, animatingAECompSprite, true);
			this.aeComp_BonusGirlAnim2.CreateRelativeClipRect(relativeOrigin);
			this.aeComp_BonusGirlAnim2.SetAttachedLayersToAnimateSimultaneously(true);
			this.aeComp_BonusGirlAnim3 = base.GetAeComposition("Sym_A3_AECompData");
			this.aeComp_BonusGirlAnim3.CreateRelativeClipRect(relativeOrigin);
			this.aeComp_BonusGirlAnim3.SetAttachedLayersToAnimateSimultaneously(true);
			this.aeComp_BonusGirlAnim4 = base.GetAeComposition("Sym_A4_AECompData");
			this.aeComp_BonusGirlAnim4.CreateRelativeClipRect(relativeOrigin);
			this.aeComp_BonusGirlAnim4.SetAttachedLayersToAnimateSimultaneously(true);
			this.texture_BaseGameReelBkg = base.GetPhantomTextureFromJSON("BG_BKG");
			this.texture_FreeGameReelBkg = base.GetPhantomTextureFromJSON("FG_BKG");
			this.texture_SymbolShadow = base.GetPhantomTextureFromJSON("Sym_Shadow");
			this.texture_SymbolOutline = base.GetPhantomTextureFromJSON("Sym_Outline");
			this.texture_WinningPay = base.GetPhantomTextureFromJSON("Winningpay");
			this.texture_WinningPayLetter_S = base.GetPhantomTextureFromJSON("Winningpay_s");
			this.texture_CombinationPay = base.GetPhantomTextureFromJSON("Combinations");
			this.texture_CombinationPayLetter_S = base.GetPhantomTextureFromJSON("Combination_S");
			// Loads the same "Combinations" texture name as texture_CombinationPay two lines
			// above.
			this.texture_ScatterPayCombinationText = base.GetPhantomTextureFromJSON("Combinations");
			this.texture_ScatterPayLetter_X = base.GetPhantomTextureFromJSON("X");
			this.texture_BonusTriggered = base.GetPhantomTextureFromJSON("BonusTriggered");
			this.texture_FreeSpinAwarded = base.GetPhantomTextureFromJSON("FreeSpinsAwarded");
			this.texture_PressToStart = base.GetPhantomTextureFromJSON("Presstostart");
			this.texture_BonusGuaranteeWinStackBanner = base.GetPhantomTextureFromJSON("Bonusguarantee_Winstack");
			this.texture_BonusSymShadow = base.GetPhantomTextureFromJSON("Sym_BonusShadow");
			this.texture_BonusSymVoid = base.GetPhantomTextureFromJSON("Sym_BonusVoid");
			this.texture_BigSymOutline = base.GetPhantomTextureFromJSON("Sym_Dummyoutline");
			// Sixteen entries: j runs from 0 to 15 and the name suffix is j + 5, so j = 3 loads
			// "ScatterCount_8".
			this.textures_ScatterLandingCount = new PhantomTexture[16];
			for (int j = 0; j < this.textures_ScatterLandingCount.Length; j++)
			{
				this.textures_ScatterLandingCount[j] = base.GetPhantomTextureFromJSON("ScatterCount_" + (j + 5));
			}
			this.sample_GameIntroSound = base.GetPhantomSample("BONUS_MUSIC_INTRO_NOLOOP_VERS", true);
			this.sample_FreeGameLoopMusic = base.GetPhantomSample("BONUS_MUSIC", true);
			// Four samples with suffixes 5 to 8, so k = 0 loads "SCATTER5".
			this.samples_ScatterLandingSound = new PhantomSample[4];
			for (int k = 0; k < this.samples_ScatterLandingSound.Length; k++)
			{
				this.samples_ScatterLandingSound[k] = base.GetPhantomSample("SCATTER" + (k + 5), true);
			}
			this.sample_FreeGameEndSound = base.GetPhantomSample("BONUS_MUSIC_END", true);
			// Two pairs of fonts share a prefix. The winning-pay and combination-pay fonts both
			// use "WinningpayTally_", and the line-pay and scatter-combination fonts both use
			// "ScatterlinesTally_".
			this._font_Winstacks_TotalPaysFont = base.GetPhantomFont("Font1", "PaysTally_");
			this._font_Winstack_LinePayFont = base.GetPhantomFont("Font1", "ScatterlinesTally_");
			this.font_WinningPayFont = base.GetPhantomFont("Font1", "WinningpayTally_");
			this.font_CombinationPayFont = base.GetPhantomFont("Font1", "WinningpayTally_");
			this.font_ScatterPayCombinationFont = base.GetPhantomFont("Font1", "ScatterlinesTally_");
			this.font_NumberOfFreeGamesWon = base.GetPhantomFont("Font1", "FreespinsawardedTally_");
			this.particle_ScatterSymbolAnim = base.GetParticleSystem("Sym_Scatter");
			this.particle_TallSymbolAnim = base.GetParticleSystem("Sym_A");
		}

		/// <summary>
		/// Builds a new logo sprite on each call. It is centred on coord rect 36 and given that
		/// rect's width and height as its desired dimensions.
		/// </summary>
		public PhantomSprite GetWinstackLogo()
		{
			PhantomTexture textureFromJSON = this.GetPhantomTextureFromJSON("DiamondHunt_logo");
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateTextureSprite(textureFromJSON, this.Coords.GetMidPoint(36));
			PhantomRect rect = this.Coords.GetRect(36);
			phantomSprite.SetDesiredDimensions(rect.w, rect.h);
			return phantomSprite;
		}

		public PhantomSprite GetWinstackPanel()
		{
			return new PhantomSprite();
		}

		/// <summary>
		/// Each call looks the texture up again and returns a new sprite centred on coord 14.
		/// </summary>
		public PhantomSprite GetWinstackCellBackground()
		{
			PhantomTexture textureFromJSON = this.GetPhantomTextureFromJSON("Winstack_MiniReel_Bkg");
			return PhantomSpriteFactory.CreateTextureSprite(textureFromJSON, this.Coords.GetMidPoint(14));
		}

		/// <summary>
		/// New sprite on each call, centred on coord 47.
		/// </summary>
		public PhantomSprite GetWinstackPaysGraphic()
		{
			PhantomTexture textureFromJSON = this.GetPhantomTextureFromJSON("Pays");
			return PhantomSpriteFactory.CreateTextureSprite(textureFromJSON, this.Coords.GetMidPoint(47));
		}

		/// <summary>
		/// Font sprite centred on coord 46 that starts with empty text.
		/// </summary>
		public PhantomSprite GetWinstackPaysFont()
		{
			return PhantomSpriteFactory.CreateFontSprite(this._font_Winstacks_TotalPaysFont, this.Coords.GetMidPoint(46), 1f, string.Empty, 1f);
		}

		/// <summary>
		/// Uses the "ScatterlinesTally_" font, centred on coord 49, with empty text.
		/// </summary>
		public PhantomSprite GetWinstackLineIndexFont()
		{
			return PhantomSpriteFactory.CreateFontSprite(this._font_Winstack_LinePayFont, this.Coords.GetMidPoint(49), 1f, string.Empty, 1f);
		}

		/// <summary>
		/// The result order is fixed by textureNames: index 0 is "Line" at coord 48, index 1 is
		/// "Winstack_ScatterPays" at coord 35 and index 2 is "Bonus!" at coord 50. Both arrays must
		/// stay the same length as the result.
		/// </summary>
		public PhantomSprite[] GetWinstackLineType()
		{
			PhantomSprite[] lineTypeSprites = new PhantomSprite[3];
			string[] textureNames = new string[]
			{
				"Line",
				"Winstack_ScatterPays",
				"Bonus!"
			};
			int[] coordIndexes = new int[]
			{
				48,
				35,
				50
			};
			for (int i = 0; i < textureNames.Length; i++)
			{
				PhantomTexture textureFromJSON = this.GetPhantomTextureFromJSON(textureNames[i]);
				lineTypeSprites[i] = PhantomSpriteFactory.CreateTextureSprite(textureFromJSON, this.Coords.GetMidPoint(coordIndexes[i]));
			}
			return lineTypeSprites;
		}

		/// <summary>
		/// Five sprites with no texture, each only positioned at one of coords 3 to 7. Coord 3 is
		/// also the rect that GetWinstackMiniSymbolOriginRect returns.
		/// </summary>
		public PhantomSprite[] GetWinstackMiniSymbols()
		{
			int[] coordIndexes = new int[]
			{
				3,
				4,
				5,
				6,
				7
			};
			PhantomSprite[] miniSymbols = new PhantomSprite[5];
			for (int i = 0; i < miniSymbols.Length; i++)
			{
				miniSymbols[i] = new PhantomSprite();
				miniSymbols[i].SetMidPosition(this.Coords.GetMidPoint(coordIndexes[i]));
			}
			return miniSymbols;
		}

		/// <summary>
		/// Builds a 5 by 4 grid in which cell [i][j] sits at coord 15 + j + 4i, so coords run from
		/// 15 to 34. For example, cell [2][1] uses 15 + 1 + 8 = 24. A cell's background and union
		/// sprites use the same "Winstack_MiniReel_1" texture and the same position.
		/// </summary>
		public WinstackGridCell[][] GetWinstackCells()
		{
			PhantomTexture textureFromJSON = this.GetPhantomTextureFromJSON("Winstack_MiniReel_1");
			WinstackGridCell[][] cells = new WinstackGridCell[5][];
			int columnOffset = 0;
			for (int i = 0; i < cells.Length; i++)
			{
				cells[i] = new WinstackGridCell[4];
				int j = 0;
				while (j < cells[i].Length)
				{
					PhantomSprite backgroundSprite = PhantomSpriteFactory.CreateTextureSprite(textureFromJSON, this.Coords.GetMidPoint(15 + j + columnOffset));
					PhantomSprite unionSprite = PhantomSpriteFactory.CreateTextureSprite(textureFromJSON, this.Coords.GetMidPoint(15 + j + columnOffset));
					cells[i][j] = new WinstackGridCell(backgroundSprite, unionSprite);
					j++;
				}
				// After the inner loop j equals the row length, 4, so columnOffset moves on by one row.
				columnOffset += j;
			}
			return cells;
		}

		/// <summary>
		/// The same coord 3 as the first mini symbol position.
		/// </summary>
		public PhantomRect GetWinstackMiniSymbolOriginRect()
		{
			return this.Coords.GetRect(3);
		}
	}
}
