/*
 * Builds every graphic, animation, sound, font, particle effect, coordinate set and payline table
 * this slot game uses from one asset bundle, and hands ready-made sprites to the win-stack
 * display. InitializeAssets runs the loaders in a fixed order: the coordinate loader comes first
 * because the AE composition, symbol and win-stack code all read rectangles and midpoints from it
 * by index. The filename arrays are read by fixed index, so each array's order decides which field
 * gets which asset. The GetWinstack methods build new sprites on each call, using the textures,
 * fonts and coordinates loaded here.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LittleRedAndTheWolf
{
	public class LittleRedAndTheWolfAssetMap : AssetMap, IWinstackAssets
	{
		#region Constants
		/// <summary>
		/// Coordinate file loaded into pCoords; the coordinate indices used throughout refer to
		/// entries in this file.
		/// </summary>
		private const string COORDS_FILENAME = "LittleRedAndTheWolf_Coords";
		private const string MATH_FILENAME = "JungleWarriorMath";
		/// <summary>
		/// Text asset parsed into pcd_JungleWarrior during InitializeAssets.
		/// </summary>
		private const string PAYLINE_FILENAME = "JWPaylineConfig_100_Lines_6x4";
		#endregion
		#region Variables
		//Textures
		public PhantomTexture pTexture_BonusGurantee;
		public PhantomTexture pTexture_BonusTriggered;
		public PhantomTexture pTexture_PressToStart;
		public PhantomTexture pTexture_FSAwarded;
		public PhantomTexture pTexture_FSRetriggered;
		/// <summary>
		/// Sized in LoadTextures: five base-game info texts from sInfotexts[0..4].
		/// </summary>
		public PhantomTexture[] pTexture_Infotexts_BG;
		/// <summary>
		/// Sized in LoadTextures: one free-spin info text taken from sInfotexts[5].
		/// </summary>
		public PhantomTexture[] pTexture_Infotexts_FS;
		public PhantomTexture pTexture_Winstack_Pays;
		public PhantomTexture pTexture_GameLogo;
		/// <summary>
		/// Thirteen textures, one per entry of sMiniSymbolNames, in the same order as sSymbolNames.
		/// </summary>
		public PhantomTexture[] pTextures_MiniSymbols;
		public PhantomTexture pTexture_SymbolShadow;
		public PhantomTexture pTexture_SymbolOutLine;
		public PhantomTexture pTexture_CoordLine;
		public PhantomTexture pTexture_Reel;

		public PhantomTileMap[] pAnim_Symbols_Static;
		//Fonts
		public PhantomFont pFont_PayTally;
		public PhantomFont pFont_FSRetrig;
		public PhantomFont pFont_TallyFS;
		public PhantomFont pFont_WinstackLine;
		//AECompositions
		public AnimatingAEComposition pAEComp_BaseGameBkg;
		public AnimatingAEComposition pAEComp_SymAnim_WildTiger;
		public AnimatingAEComposition pAEComp_SymAnim_Upper_WildTiger;
		public AnimatingAEComposition pAEComp_SymAnim_Bonus;
		public AnimatingAEComposition pAEComp_PicPay_3Reel;
		public AnimatingAEComposition pAEComp_PicPay_4Reel;
		public AnimatingAEComposition pAEComp_PicPay_5Reel;
		public AnimatingAEComposition pAEComp_PicPay_6Reel;

		public AnimatingAEComposition pAEComp_PicPay_Anim;
		public AnimatingAEComposition pAEComp_PicPay_Attach;
		//TileMaps
		public AnimatingTileMap[] pAnim_Symbols;

		public AnimatingTileMap pAnim_BG_DummyBackForWildSym;
		//SymbolRect
		public PhantomRect pRectSymbol;
		//Coord and Math loaders
		public CoordLoader pCoords;
		public MathLoader pMaths;
		//Paylines
		public PaylineConfigData pcd_JungleWarrior;
		//Particles
		public PhantomParticleSystem pParticle_JW_EMS_UP;
		public PhantomParticleSystem pParticle_JW_EMS_DOWN;
		public PhantomParticleSystem pParticle_ReelFrameSparkle;
		//Samples
		public PhantomSample pSample_Intro;
		public PhantomSample pSample_TigerSnarl;
		public PhantomSample pSample_BoxingBell;
		public PhantomSample pSample_WindChime;
		public PhantomSample pSample_FSBangUp;
		public PhantomSample pSample_FSBangUp_EndOverlay;
		public PhantomSample pSample_FreeSpinsMusic;

		//Arrays holding the filenames to lookup assets from the asset bundle
		private string[] sAECompFilenames = new string[]
		{
			"ReelFrame_BGFS_AECompData",
			"Sym_Wild_SymWild_AnimBack_AECompData",
			"BG_Sym_Bonus_AECompData",
			"PLT_3Reel_ParticleAnim_AECompData",
			"PLT_4Reel_ParticleAnim_AECompData",
			"PLT_5Reel_ParticleAnim_AECompData",
			"PLT_6Reel_ParticleAnim_AECompData",
			"PicturePay_Anim_AECompData",
			"PicturePay_AnimZoom_AECompData",
			"Sym_Wild_SymWild_AnimFront_AECompData"
		};

		/// <summary>
		/// Read by fixed index in LoadSamples, which does not take them in array order; the snarl
		/// sample is entry 3.
		/// </summary>
		private string[] sSampleFilenames = new string[]
		{
			"JW_GameIntro",
			"BoxingBell",
			"WindChimes",
			"TIGER_SNARLv2",
			"FS_BANGUP",
			"FS_BANGUP_END_OVERLAY",
			"FS_MUSIC"
		};

		private string[] sParticleFilenames = new string[]
		{
			"JW_Particle_Ems_up",
			"JW_Particle_Ems_down",
			"ReelFrameParticle_UNITY"
		};

		/// <summary>
		/// Both symbol arrays must keep thirteen entries in matching order, because LoadSymbols and
		/// LoadTextures size their arrays to thirteen.
		/// </summary>
		private string[] sSymbolNames = new string[]
		{
			"BG_SYM_Wild",
			"BG_Sym_A1",
			"BG_Sym_A2",
			"BG_SYM_B",
			"BG_Sym_C",
			"BG_Sym_D",
			"BG_Sym_E",
			"BG_Sym_F",
			"BG_Sym_G",
			"BG_Sym_H",
			"BG_Sym_I",
			"BG_Sym_J",
			"BG_SYM_Bonus"
		};

		private string[] sMiniSymbolNames = new string[]
		{
			"BG_SYM_Wild_Mini",
			"BG_Sym_A1_Mini",
			"BG_Sym_A2_Mini",
			"BG_SYM_B_Mini",
			"BG_Sym_C_Mini",
			"BG_Sym_D_Mini",
			"BG_Sym_E_Mini",
			"BG_Sym_F_Mini",
			"BG_Sym_G_Mini",
			"BG_Sym_H_Mini",
			"BG_Sym_I_Mini",
			"BG_Sym_J_Mini",
			"BG_SYM_Bonus_Mini"
		};

		/// <summary>
		/// Six names: LoadTextures sends the first five to pTexture_Infotexts_BG and the sixth to
		/// pTexture_Infotexts_FS.
		/// </summary>
		private string[] sInfotexts = new string[]
		{
			"Infotext_1_creditbuys_2lines",
			"Infotext_Wildiswild_forallsymbols_ExceptScatter",
			"Infotext_FS_UpTo_6reelswild",
			"Infotext_UpTo-_6_Reelwild_inthe_FS",
			"Infotext_Win_upto_100_FS",
			"Infotext_Atleast_2_random_reelswildPerSpin",
		};
		#endregion
		#region Implementation
		//Constructor, takes in an asset bundle, stage width and height
		public LittleRedAndTheWolfAssetMap(PhantomAssetBundle assetBundle, int stageWidth, int stageHeight)
			: base(assetBundle, stageWidth, stageHeight, true)
		{
		}

		override protected void InitializeAssets()
		{
			// The base class must run first so the bundle lookups used below are available.
			base.InitializeAssets();

			pMaths = GetMathLoader();
			// Must come before LoadAEComps and LoadSymbols, which both read rectangles from
			// pCoords.
			pCoords = GetCoordLoader(COORDS_FILENAME);

			pcd_JungleWarrior = new PaylineConfigData(GetTextAssetData(PAYLINE_FILENAME));

			// The order matters: the win-stack getters read pTexture_Winstack_Pays and
			// pFont_PayTally, so LoadTextures and LoadFonts must have run before those getters are
			// called.
			LoadAEComps();
			LoadTextures();
			LoadSymbols();
			LoadSamples();
			LoadFonts();
			LoadParticles();
		}

		/// <summary>
		/// Loads the ten compositions and sets them to animate their attached layers together; the
		/// six pay-line and picture-pay compositions are also set to loop.
		/// </summary>
		private void LoadAEComps()
		{
			pAEComp_BaseGameBkg = GetAeComposition(sAECompFilenames[0]);

			pAEComp_SymAnim_WildTiger = GetAeComposition(sAECompFilenames[1]);
			pAEComp_SymAnim_Bonus = GetAeComposition(sAECompFilenames[2]);

			pAEComp_PicPay_3Reel = GetAeComposition(sAECompFilenames[3]);
			pAEComp_PicPay_4Reel = GetAeComposition(sAECompFilenames[4]);
			pAEComp_PicPay_5Reel = GetAeComposition(sAECompFilenames[5]);
			pAEComp_PicPay_6Reel = GetAeComposition(sAECompFilenames[6]);
			pAEComp_PicPay_Anim = GetAeComposition(sAECompFilenames[7]);
			pAEComp_PicPay_Attach = GetAeComposition(sAECompFilenames[8]);

			pAEComp_SymAnim_Upper_WildTiger = GetAeComposition(sAECompFilenames[9]);

			pAEComp_SymAnim_WildTiger.SetAttachedLayersToAnimateSimultaneously(true);
			// Clips the wild tiger back animation to coordinate rectangle 7, so it is drawn only
			// inside that area.
			pAEComp_SymAnim_WildTiger.CreateRelativeClipRect(pCoords.GetNewRect(7));

			pAEComp_SymAnim_Upper_WildTiger.SetAttachedLayersToAnimateSimultaneously(true);

			pAEComp_SymAnim_Bonus.SetAttachedLayersToAnimateSimultaneously(true);

			pAEComp_PicPay_3Reel.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_PicPay_4Reel.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_PicPay_5Reel.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_PicPay_6Reel.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_PicPay_Anim.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_PicPay_Attach.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_PicPay_Attach.SetLoops(true);
			pAEComp_PicPay_Anim.SetLoops(true);
			pAEComp_PicPay_6Reel.SetLoops(true);
			pAEComp_PicPay_3Reel.SetLoops(true);
			pAEComp_PicPay_4Reel.SetLoops(true);
			pAEComp_PicPay_5Reel.SetLoops(true);
		}

		/// <summary>
		/// Fills the single textures by name, then the info-text and mini-symbol arrays by index;
		/// the loop bounds 5, 1 and 13 must match the array sizes set here.
		/// </summary>
		private void LoadTextures()
		{
			int iter = 0;

			pTexture_Infotexts_BG = new PhantomTexture[5];
			pTexture_Infotexts_FS = new PhantomTexture[1];

			pTexture_BonusGurantee = GetPhantomTextureFromJSON("Info_Winstack_BonusG");
			pTexture_BonusTriggered = GetPhantomTextureFromJSON("WinStack_bonustriggered");
			pTexture_FSAwarded = GetPhantomTextureFromJSON("WinStack_FS_awarded");
			pTexture_FSRetriggered = GetPhantomTextureFromJSON("FS_CEL_FSRetrigger");
			pTexture_PressToStart = GetPhantomTextureFromJSON("WinStack_touch_to_start");
			pTexture_GameLogo = GetPhantomTextureFromJSON("Winstack_GameLogo");
			pTexture_Winstack_Pays = GetPhantomTextureFromJSON("Winstack_PAYS");
			pTexture_CoordLine = GetPhantomTextureFromJSON("Coord_Line");
			pTexture_SymbolShadow = GetPhantomTextureFromJSON("SYM_Shadow");
			pTexture_SymbolOutLine = GetPhantomTextureFromJSON("Sym_Border");
			pTexture_Reel = GetPhantomTextureFromJSON("Reel");

			for (iter = 0; iter < 5; iter++)
			{
				pTexture_Infotexts_BG[iter] = GetPhantomTextureFromJSON(sInfotexts[iter]);
			}
			for (iter = 0; iter < 1; iter++)
			{
				// Free-spin info texts start at index 5 of sInfotexts, after the five base-game
				// ones.
				pTexture_Infotexts_FS[iter] = GetPhantomTextureFromJSON(sInfotexts[5 + iter]);
			}
			//WIN STACK SYMBOLS
			pTextures_MiniSymbols = new PhantomTexture[13];
			for (iter = 0; iter < 13; iter++)
			{
				pTextures_MiniSymbols[iter] = GetPhantomTextureFromJSON(sMiniSymbolNames[iter]);
			}
		}

		private void LoadSymbols()
		{
			//This sets the size of the symbol clip rect on screen
			pRectSymbol = pCoords.GetNewRect(12);
			//Create animating tilemaps for each symbol
			pAnim_Symbols = new AnimatingTileMap[13];
			// The loop runs to sSymbolNames.Length but the array has a fixed size of 13, so adding
			// a name needs the array resized as well.
			for (int i = 0; i < sSymbolNames.Length; i++)
			{
				// Each symbol gets its own tilemap built from a one-name array.
				PhantomTileMap _pTileMap = GetPhantomTileMap(new string[] { sSymbolNames[i] });
				pAnim_Symbols[i] = new AnimatingTileMap(_pTileMap, null, 0, 0, 0, 16f);
			}
			string[] sEmptyWildSymbolName = new string[] { "SYM_Wild_UpperFace" };
			PhantomTileMap pEmptyBackWildSym = GetPhantomTileMap(sEmptyWildSymbolName);
			// A separate tilemap for the wild's upper face, kept apart from the thirteen reel
			// symbols.
			pAnim_BG_DummyBackForWildSym = new AnimatingTileMap(pEmptyBackWildSym,null,0,0,0,30f);
		}
		private void LoadSamples()
		{
			// Each sample is loaded with the same true flag; the index-to-field mapping is not
			// sequential.
			pSample_Intro = GetPhantomSample(sSampleFilenames[0], true);
			pSample_TigerSnarl = GetPhantomSample(sSampleFilenames[3], true);
			pSample_BoxingBell = GetPhantomSample(sSampleFilenames[1], true);
			pSample_WindChime = GetPhantomSample(sSampleFilenames[2], true);
			pSample_FSBangUp = GetPhantomSample(sSampleFilenames[4], true);
			pSample_FSBangUp_EndOverlay = GetPhantomSample(sSampleFilenames[5], true);
			pSample_FreeSpinsMusic = GetPhantomSample(sSampleFilenames[6], true);
		}

		private void LoadFonts()
		{
			// All four fonts come from the same "Fonts1" resource and differ only by prefix.
			pFont_TallyFS = GetPhantomFont("Fonts1", "TallyFS_");
			pFont_PayTally = GetPhantomFont("Fonts1", "PayTally_");
			pFont_WinstackLine = GetPhantomFont("Fonts1", "WinstackLine_");
			pFont_FSRetrig = GetPhantomFont("Fonts1", "Bonus_Re_");
		}

		private void LoadParticles()
		{
			// Both up and down particle systems loop; the reel frame sparkle keeps the default
			// looping setting.
			pParticle_JW_EMS_UP = GetParticleSystem(sParticleFilenames[0]);
			pParticle_JW_EMS_UP.SetLoops(true);
			pParticle_JW_EMS_DOWN = GetParticleSystem(sParticleFilenames[1]);
			pParticle_JW_EMS_DOWN.SetLoops(true);

			pParticle_ReelFrameSparkle = GetParticleSystem(sParticleFilenames[2]);
		}

		/// <summary>
		/// Returns a new default sprite on each call, with no texture or position set here.
		/// </summary>
		public PhantomSprite GetWinstackLogo()
		{
			PhantomSprite localSprite = new PhantomSprite();

			return localSprite;
		}

		public PhantomSprite GetWinstackPanel()
		{
			PhantomSprite localSprite = new PhantomSprite();

			return localSprite;
		}

		/// <summary>
		/// Loads the box texture from the bundle on each call and centres it on coordinate 32.
		/// </summary>
		public PhantomSprite GetWinstackCellBackground()
		{
			return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WinStack_BoxTextureRect"), pCoords.GetMidPoint(32), 0);
		}

		public PhantomSprite GetWinstackPaysGraphic()
		{
			return PhantomSpriteFactory.CreateTextureSprite(pTexture_Winstack_Pays, pCoords.GetMidPoint(69), 0);
		}

		public PhantomSprite GetWinstackPaysFont()
		{
			// Font sprite centred on coordinate 30, started with the text "$100.00" and limited to
			// the width of rectangle 30.
			return PhantomSpriteFactory.CreateFontSprite(pFont_PayTally, pCoords.GetMidPoint(30), 1, "$100.00", pCoords.GetRect(30).w);
		}

		public PhantomSprite GetWinstackLineIndexFont()
		{
			// Line index font sprite at coordinate 71, started with the text "1".
			return PhantomSpriteFactory.CreateFontSprite(pFont_WinstackLine, pCoords.GetMidPoint(71), 0, "1", 1);
		}

		/// <summary>
		/// Returns three sprites in a fixed order: line win at index 0, scatter pay at index 1 and
		/// bonus at index 2, each at its own coordinate (70, 72, 73).
		/// </summary>
		public PhantomSprite[] GetWinstackLineType()
		{
			PhantomSprite[] result = new PhantomSprite[3];

			result[0] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Winstack_LINE"), pCoords.GetMidPoint(70), 0);
			result[1] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Winstack_SCATTER-PAY"), pCoords.GetMidPoint(72), 0);
			result[2] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Winstack_BONUS"), pCoords.GetMidPoint(73), 0);

			return result;
		}

		/// <summary>
		/// Six empty sprites placed at coordinates 13 to 18, one per reel, for the caller to fill
		/// with mini-symbol textures.
		/// </summary>
		public PhantomSprite[] GetWinstackMiniSymbols()
		{
			PhantomSprite[] result = new PhantomSprite[6];

			int iter = 0;
			int[] coordIndicies = { 13, 14, 15, 16, 17, 18 };
			for (iter = 0; iter < result.Length; iter++)
			{
				result[iter] = new PhantomSprite();
				result[iter].SetMidPosition(pCoords.GetMidPoint(coordIndicies[iter]));
			}

			return result;
		}

		/// <summary>
		/// Builds a 6 by 4 grid of cells. Coordinate indices run on from 45 column by column:
		/// column 0 uses 45 to 48, column 1 uses 49 to 52, so column 5 ends at 68.
		/// </summary>
		public WinstackGridCell[][] GetWinstackCells()
		{
			PhantomTexture pTexture = GetPhantomTextureFromJSON("WinStack_SymRect");

			WinstackGridCell[][] result = new WinstackGridCell[6][];

			int coordIndex = 45;

			PhantomSprite PSprite_Regular, PSprite_Highlight;

			for (int i = 0; i < 6; i++)
			{
				result[i] = new WinstackGridCell[4];
				int iter = 0;
				while (iter < result[i].Length)
				{
					PSprite_Regular = PhantomSpriteFactory.CreateTextureSprite(pTexture, pCoords.GetMidPoint(coordIndex + iter), 1);
					// Regular and highlight sprites use the same texture and position but are
					// separate objects, so each can be shown or hidden on its own.
					PSprite_Highlight = PhantomSpriteFactory.CreateTextureSprite(pTexture, pCoords.GetMidPoint(coordIndex + iter), 1);
					result[i][iter] = new WinstackGridCell(PSprite_Regular, PSprite_Highlight);
					++iter;
				}
				// iter equals 4 here, which moves the index to the next column's first coordinate.
				coordIndex += iter;
			}

			return result;
		}

		public PhantomRect GetWinstackMiniSymbolOriginRect()
		{
			// Same rectangle as the first mini-symbol position in GetWinstackMiniSymbols.
			return pCoords.GetRect(13);
		}
		#endregion
	}
}
