/*
 * Loads the Great Zeus assets from an asset bundle and builds the sprites the Winstack display
 * asks for. InitializeAssets runs the base initialisation first. It then fills the After Effects
 * compositions, fonts, sound samples, the screen coordinate table, the math loader and one
 * animating tile map per base symbol. The Get methods read pCoords to place each sprite, so they
 * depend on InitializeAssets having run. The coordinate indices they pass are the COORDS_
 * constants of GreatZeusHDSlotEnums written as literal numbers, so that table and these numbers
 * must change together.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.GreatZeusHD
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)] public class GreatZeusHDAssetMap : AssetMap, IWinstackAssets
	{
		//Coords Start
		public CoordLoader pCoords;
        //Coords End

		public MathLoader pMaths;

		public AnimatingAEComposition ae_ATTACH_BonusABlurAEComp_AECompData;

		public AnimatingAEComposition ae_FG_Intro_AECompData;
		
		public AnimatingAEComposition ae_FG_Outro_AECompData;
		
		public AnimatingAEComposition ae_Reel_BG_AECompData;
		
		public AnimatingAEComposition ae_Reel_FG_AECompData;
		
		public AnimatingAEComposition ae_Sym_BonusAHit_AECompData;
		
		public AnimatingAEComposition ae_Sym_BonusBHit_AECompData;
		
		public AnimatingAEComposition ae_Sym_Reveal_AECompData;
		
		public AnimatingAEComposition ae_Sym_Wild_AECompData;
		
		public PhantomFont pFont_Meter;
		
		public PhantomFont pFont_Lines;
		
		public PhantomFont pFont_FSAwarded;
		
		public PhantomFont pFont_WinstackPay;
		
		public PhantomSample pSample_BoxingBell;
		
		public PhantomSample pSample_GreatZeusFSEnd;
		
		public PhantomSample pSample_GreatZeusFSIntro;
		
		public PhantomSample pSample_GreatZeusFSLoop;
		
		public PhantomSample pSample_GZeusExtraSpin;
		
		public PhantomSample pSample_wildanimation;
		
		public PhantomSample pSample_ZeusEndTransition;

		/// <summary>
		/// One entry per base symbol, sized to match SYMBOL_COUNT, in the same order as the symbol
		/// ids, so slot 0 holds the wild.
		/// </summary>
		public AnimatingTileMap[] pAnim_BaseSyms = new AnimatingTileMap[15];

		public GreatZeusHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{

		}

		protected override void InitializeAssets()
		{
			// The base class's own initialisation runs before any game-specific lookup below.
			base.InitializeAssets();

			ae_ATTACH_BonusABlurAEComp_AECompData = GetAeComposition("ATTACH_BonusABlurAEComp_AECompData");
			ae_FG_Intro_AECompData = GetAeComposition("FG_Intro_AECompData");
			ae_FG_Outro_AECompData = GetAeComposition("FG_Outro_AECompData");
			ae_Reel_BG_AECompData = GetAeComposition("Reel_BG_AECompData");
			ae_Reel_FG_AECompData = GetAeComposition("Reel_FG_AECompData");
			ae_Sym_BonusAHit_AECompData = GetAeComposition("Sym_BonusAHit_AECompData");
			ae_Sym_BonusBHit_AECompData = GetAeComposition("Sym_BonusBHit_AECompData");
			ae_Sym_Reveal_AECompData = GetAeComposition("Sym_Reveal_AECompData");
			ae_Sym_Wild_AECompData = GetAeComposition("Sym_Wild_AECompData");
			// All four fonts come from the same Font1 source and differ only by their name prefix.
			pFont_FSAwarded = GetPhantomFont("Font1", "FreeSpinsFont_");
			pFont_Lines = GetPhantomFont("Font1", "LineFont_");
			pFont_Meter = GetPhantomFont("Font1", "PaysFont_");
			pFont_WinstackPay = GetPhantomFont("Font1", "WinningPayFont_");
			pSample_BoxingBell = GetPhantomSample("BoxingBell", true);
			pSample_GreatZeusFSEnd = GetPhantomSample("GreatZeusFSEnd", true);
			pSample_GreatZeusFSIntro = GetPhantomSample("GreatZeusFSIntro", true);
			pSample_GreatZeusFSLoop = GetPhantomSample("GreatZeusFSLoop", true);
			pSample_GZeusExtraSpin = GetPhantomSample("GZeusExtraSpin", true);
			pSample_wildanimation = GetPhantomSample("wildanimation", true);
			pSample_ZeusEndTransition = GetPhantomSample("ZeusEndTransition", true);
			// Every Get method below positions its sprite through pCoords, so this must be loaded
			// before any of them is called.
			pCoords = GetCoordLoader("GreatZeusScreenCoords");
			pMaths = GetMathLoader();
			int i;
			// Names follow symbol id order: Sym_Wild at 0 matches SYMBOL_WILD and Sym_Bonus_A at
			// 11 matches SYMBOL_BONUS. The loop runs over pAnim_BaseSyms.Length, so this array
			// needs at least 15 entries.
			string[] baseSymNames = new string[]
			{
				"Sym_Wild",
				"Sym_A",
				"Sym_B",
				"Sym_C",
				"Sym_D",
				"Sym_E",
				"Sym_F",
				"Sym_G",
				"Sym_H",
				"Sym_I",
				"Sym_J",
				"Sym_Bonus_A",
				"Sym_A_2",
				"Sym_A_1",
				"Sym_Bonus_B"
			};
			for (i = 0; i < pAnim_BaseSyms.Length; i++)
			{
				// Both tile map arguments are loaded from the same single symbol name.
				pAnim_BaseSyms[i] = new AnimatingTileMap(GetPhantomTileMap(new string[]
				{
					baseSymNames[i]
				}), GetPhantomTileMap(new string[]
				{
					baseSymNames[i]
				}), 0, 0, 0, 16f, false, 0f, 0, 0);
			}
		}

		public PhantomSprite GetWinstackLogo()
		{
			// Coordinate 43 is COORDS_WinStack_Logo, and the sprite is centred on its midpoint.
			return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WinStack_Logo"), pCoords.GetMidPoint(43), 1f);
		}

		public PhantomSprite GetWinstackPanel()
		{
			// Returns an empty sprite with no texture and no position.
			return new PhantomSprite();
		}

		public PhantomSprite GetWinstackCellBackground()
		{
			// Centred on coordinate rect 10, COORDS_WinStack_MiniReel.
			return PhantomSpriteFactory.CreateTextureSprite(
				GetPhantomTextureFromJSON("WinStack_MiniReel"),
				pCoords.GetRect(10).Center(),
				0f);
		}

		public PhantomSprite GetWinstackPaysGraphic()
		{
			return PhantomSpriteFactory.CreateTextureSprite(
				GetPhantomTextureFromJSON("WinStack_Pays"),
				pCoords.GetRect(45).Center(),
				0f);
		}

		public PhantomSprite GetWinstackPaysFont()
		{
			// Created with empty text at the midpoint of COORDS_PaysFontRect (39); the last
			// argument is that rect's width.
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateFontSprite(
				pFont_WinstackPay,
				pCoords.GetMidPoint(39),
				1f,
				string.Empty,
				pCoords.GetRect(39).w);
			phantomSprite.SetMidPosition(phantomSprite.GetMidPosition());
			return phantomSprite;
		}

		public PhantomSprite GetWinstackLineIndexFont()
		{
			// Placed at COORDS_LineFontRect (52) with the initial text "Line".
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateFontSprite(pFont_Lines, pCoords.GetMidPoint(52), 1f, "Line", 1f);
			phantomSprite.SetMidPosition(phantomSprite.GetMidPosition());
			return phantomSprite;
		}

		public PhantomSprite[] GetWinstackLineType()
		{
			// Slots are keyed by win type rather than filled in order: 0 is the line info text
			// (coord 51), 1 the scatter pay info text (coord 50) and 2 the bonus info text (coord
			// 46).
			PhantomSprite[] pLineTypeSprites = new PhantomSprite[3];
			pLineTypeSprites[0] = PhantomSpriteFactory.CreateTextureSprite(
				GetPhantomTextureFromJSON("WinStack_Line_InfoText"),
				pCoords.GetMidPoint(51),
				0f);
			pLineTypeSprites[2] = PhantomSpriteFactory.CreateTextureSprite(
				GetPhantomTextureFromJSON("WinStack_Bonus_InfoText"),
				pCoords.GetMidPoint(46),
				0f);
			pLineTypeSprites[1] = PhantomSpriteFactory.CreateTextureSprite(
				GetPhantomTextureFromJSON("WinStack_ScatterPay_InfoText"),
				pCoords.GetMidPoint(50),
				0f);
			return pLineTypeSprites;
		}

		public PhantomSprite[] GetWinstackMiniSymbols()
		{
			// Creates five empty sprites. Only the first is placed, at
			// COORDS_WinStack_BonusPaysSym1 (15), the same rect that
			// GetWinstackMiniSymbolOriginRect returns.
			PhantomSprite[] pMiniSymbols = new PhantomSprite[5];
			for (int i = 0; i < pMiniSymbols.Length; i++)
			{
				pMiniSymbols[i] = new PhantomSprite();
			}
			pMiniSymbols[0].SetMidPosition(pCoords.GetMidPoint(15));
			return pMiniSymbols;
		}

		public WinstackGridCell[][] GetWinstackCells()
		{
			// Builds a 5 by 4 grid, matching NUM_REELS and NUM_ROWS_VISIBLE, indexed
			// [column][row]. Column i, row j uses coordinate 35 - i - 5j, which is MiniSymPays
			// number 5j + i + 1. Column 0 row 0 gets 35 (MiniSymPays01) and column 4 row 3 gets 16
			// (MiniSymPays20), so the 20 cells cover coordinates 16 to 35 once each.
			WinstackGridCell[][] pCells = new WinstackGridCell[5][];
			int iColumnCoord = 35;
			for (int i = 0; i < pCells.Length; i++)
			{
				pCells[i] = new WinstackGridCell[4];
				for (int j = 0; j < pCells[i].Length; j++)
				{
					PhantomSprite pSprite_SymPaysWhite = PhantomSpriteFactory.CreateTextureSprite(
						GetPhantomTextureFromJSON("WinStack_MiniSymPaysWhite"),
						pCoords.GetMidPoint(iColumnCoord - j * 5),
						1f);
					PhantomSprite pSprite_SymPaysGreenStencil = PhantomSpriteFactory.CreateTextureSprite(
						GetPhantomTextureFromJSON("WinStack_MiniSymPaysWhite"),
						pCoords.GetMidPoint(iColumnCoord - j * 5),
						1f);
					pCells[i][j] = new WinstackGridCell(pSprite_SymPaysWhite, pSprite_SymPaysGreenStencil);
				}
				// Each column to the right starts one coordinate lower, while each row down moves
				// five lower.
				iColumnCoord--;
			}
			return pCells;
		}

		public PhantomRect GetWinstackMiniSymbolOriginRect()
		{
			// Returns the same rect that the first mini symbol is placed at in
			// GetWinstackMiniSymbols.
			return pCoords.GetRect(15);
		}
	}
}
