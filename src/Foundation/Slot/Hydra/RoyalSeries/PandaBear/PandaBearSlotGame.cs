/*
 * Configures and runs a 27-symbol, 30-payline slot game on top of the Hydra royal series base
 * class. It builds its sprites, paychart help pages, infotexts, symbols and reel set from the
 * loaded PandaBear bundle, then adjusts payout, bonus, progressive and rendering behavior through
 * overrides. InitAssetBundles must run before the other Init methods because each of them reads
 * assetMap_PandaBear, and InitMathModel must come before InitSymbolLists and InitReelSets, which
 * read mathModel. Symbols 0 to 12 are base images, 13 to 25 are their tall pieces, and 26 is the
 * bonus scatter. HandleShowWinningLine places and starts the wild particle sprites,
 * RenderSymbolOverlayLayer draws them, and KillWinningLineParticles stops them.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using SlotMachineConfigNS;
using Facebook.MiniJSON;

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries.PandaBear
{
	public class PandaBearSlotGame : HydraRoyalSeriesSlotGameHD
	{
		/// <summary>
		/// Built in InitAssetBundles and null until then, so every later Init and render method
		/// depends on that call having run.
		/// </summary>
		protected PandaBearAssetMap assetMap_PandaBear;
		protected HydraInfotext pInfoText_Main;
		protected HydraInfotext pInfoText_Free;

		/// <summary>
		/// Number of per-position wild particle effects. A wild at the fifth position of a winning
		/// line uses the gold effect instead.
		/// </summary>
		private const int NUMBER_OF_WILD_SYMBOLS = 4;
		
		PhantomSprite pSprite_Background;
		PhantomSprite pSprite_BackgroundTop;
		PhantomSprite pSprite_BackgroundBottom;
		PhantomSprite pSprite_GoldWildAnimation;
		PhantomSprite pSprite_BlackInfoBackground;
		PhantomSprite pSprite_BlackFSInfoBackground;

		/// <summary>
		/// Indexed by symbol number 0 to 26. InitSymbolLists fills it and InitReelSets hands it to
		/// reel set 0.
		/// </summary>
		public HydraSymbol[] pSymbols_Main = new HydraSymbol[27];

		/// <summary>
		/// Elements stay null until InitPhantomSprites creates them, as do those of
		/// wildSymbolPositions.
		/// </summary>
		PhantomSprite[] pSprite_WildAnimation = new PhantomSprite[NUMBER_OF_WILD_SYMBOLS];
		
		/// <summary>
		/// Centers written by HandleShowWinningLine and read every frame by
		/// RenderSymbolOverlayLayer to build each clip rectangle.
		/// </summary>
		PhantomPoint[] wildSymbolPositions = new PhantomPoint[NUMBER_OF_WILD_SYMBOLS];
		PhantomPoint goldWildSymbolPosition = new PhantomPoint();

#region replace EditorFakeReelPlate with white BG
		/// <summary>
		/// Replaced in InitPhantomSprites by a coloredBox sprite, which RenderGameLayers draws
		/// first, beneath every other layer.
		/// </summary>
		private PhantomSprite pSprite_FakeReelPlate = new PhantomSprite();
#endregion replace

		public PandaBearSlotGame() : base()
		{
		}
		
		public override void Awake()
		{
			base.Awake();
			FitFullscreen = true;
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}
		
		public override PhantomSample GetIntroMusic()
		{
			// Picks the intro sample by the count of bonus symbols that landed, so the sample
			// array must have an entry at that count.
			return assetMap_RoyalSeries.pSamples_BONUS_SYMBOL_v3[iNumberOfBonusSymbolsLanded];
		}
		
		public override void InitAssetBundles(Dictionary < string, PhantomAssetBundle > pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The bundle key must be present in pLoadedBundles, or the dictionary indexer throws
			// KeyNotFoundException.
			assetMap_PandaBear = new PandaBearAssetMap(pLoadedBundles["PandaBear.unity3d"], stageWidth, stageHeight);
		}
		
		#region asset mapping and initialization
		
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			
			reelPlateDrawable = assetMap_PandaBear.pTexture_ReelPlateDrawable;
			
			freeSpinReelPlateDrawable = assetMap_PandaBear.pTexture_FSReelPlateDrawable;
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			pSprite_Background = new PhantomSprite();
			pSprite_Background.CreateFromPhantomTexture(assetMap_PandaBear.pTexture_Background);
			// Coord rect 0 is also the paychart draw rect in InitPaycharts, so the background and
			// the help pages share one frame.
			pSprite_Background.SetMidPosition(assetMap_PandaBear.coordLoader.GetRect(0).Center());
			pSprite_Background.SetFadeLevel(1.0f);
			
			pSprite_BackgroundTop = new PhantomSprite();
			pSprite_BackgroundTop.CreateFromPhantomTexture(assetMap_PandaBear.pTexture_BambooBackground);
			// The top and bottom strips reuse one bamboo texture and differ only by the coord rect
			// they are centered on (2 and 1).
			pSprite_BackgroundTop.SetMidPosition(assetMap_PandaBear.coordLoader.GetRect(2).Center());
			pSprite_BackgroundTop.SetFadeLevel(1.0f);
			
			pSprite_BackgroundBottom = new PhantomSprite();
			pSprite_BackgroundBottom.CreateFromPhantomTexture(assetMap_PandaBear.pTexture_BambooBackground);
			pSprite_BackgroundBottom.SetMidPosition(assetMap_PandaBear.coordLoader.GetRect(1).Center());
			pSprite_BackgroundBottom.SetFadeLevel(1.0f);
			
			int symbol;
			// Each wild slot gets its own particle system from the asset map, which therefore
			// needs at least NUMBER_OF_WILD_SYMBOLS entries.
			for (symbol = 0; symbol < NUMBER_OF_WILD_SYMBOLS; symbol++)
			{
				pSprite_WildAnimation[symbol] = new PhantomSprite();
				pSprite_WildAnimation[symbol].CreateFromParticleSystem(assetMap_PandaBear.particle_WildAnimation[symbol]);
				pSprite_WildAnimation[symbol].SetFadeLevel(1.0f);
				
				wildSymbolPositions[symbol] = new PhantomPoint();
			}
			
			pSprite_GoldWildAnimation = new PhantomSprite();
			pSprite_GoldWildAnimation.CreateFromParticleSystem(assetMap_PandaBear.particle_GoldWildAnimation);
			pSprite_GoldWildAnimation.SetFadeLevel(1.0f);

#region replace EditorFakeReelPlate with white BG
			pSprite_FakeReelPlate = new PhantomSprite(assetMap_HydraBase.pTexture_coloredBox);
			pSprite_FakeReelPlate.SetFadeLevel(1.0f);
			pSprite_FakeReelPlate.SetMidPositionXY(0.5f, 0.5f);
			// Centered at relative (0.5, 0.5) and scaled by 32 from the coloredBox texture.
			pSprite_FakeReelPlate.SetScale(32.0f);
#endregion replace
		}
		
		public override void InitPaycharts()
		{
			// Six pages, matching m_iNumberOfPaycharts in InitPreAssetVariables, each backed by
			// the main background texture. GenerateHelpPage then adds elements to them by page
			// index.
			m_pPaychartObject = new HydraPaychart();
			
			CoordLoader coordLoader = assetMap_PandaBear.coordLoader;
			PhantomRect payglassDrawRect = coordLoader.GetRect(0);
			m_pPaychartObject.SetPayglassDrawRect(payglassDrawRect);
			
			int i;
			for (i = 0; i < 6; i++)
			{
				m_pPaychartObject.AddPaychartPage(assetMap_PandaBear.pTexture_Background);
			}
			
			int numberOfPageHelpTextures;
			int pageNumberIndex;
			string helpPrefix;
			int[] coords;
			PhantomRect[] rects;

			// Pages take 5, 4, 3, 2, 2 and 3 help textures. Their coord indices run down from 27
			// to 9 without gaps, with the first page using 27 to 23.
			numberOfPageHelpTextures = 5;
			pageNumberIndex = 0;				
			helpPrefix = "Help010";	
			coords = new int[]{
				27, 
				26,
				25,
				24,
				23
			};
			rects = new PhantomRect[]{
				coordLoader.GetRect(coords[0]),
				coordLoader.GetRect(coords[1]),
				coordLoader.GetRect(coords[2]), 
				coordLoader.GetRect(coords[3]), 
				coordLoader.GetRect(coords[4])
			};
			
			GenerateHelpPage(numberOfPageHelpTextures, pageNumberIndex, coords, helpPrefix, rects);

			numberOfPageHelpTextures = 4;
			pageNumberIndex = 1;				
			helpPrefix = "Help020";	
			coords = new int[]{
				22, 
				21,
				20,
				19
			};
			rects = new PhantomRect[]{
				coordLoader.GetRect(coords[0]),
				coordLoader.GetRect(coords[1]),
				coordLoader.GetRect(coords[2]), 
				coordLoader.GetRect(coords[3])
			};
			
			GenerateHelpPage(numberOfPageHelpTextures, pageNumberIndex, coords, helpPrefix, rects);

			numberOfPageHelpTextures = 3;
			pageNumberIndex = 2;				
			helpPrefix = "Help030";	
			coords = new int[]{
				18, 
				17,
				16
			};
			rects = new PhantomRect[]{
				coordLoader.GetRect(coords[0]),
				coordLoader.GetRect(coords[1]),
				coordLoader.GetRect(coords[2])
			};
			
			GenerateHelpPage(numberOfPageHelpTextures, pageNumberIndex, coords, helpPrefix, rects);

			numberOfPageHelpTextures = 2;
			pageNumberIndex = 3;				
			helpPrefix = "Help040";	
			coords = new int[]{
				15, 
				14
			};
			rects = new PhantomRect[]{
				coordLoader.GetRect(coords[0]),
				coordLoader.GetRect(coords[1])
			};
			
			GenerateHelpPage(numberOfPageHelpTextures, pageNumberIndex, coords, helpPrefix, rects);

			numberOfPageHelpTextures = 2;
			pageNumberIndex = 4;				
			helpPrefix = "Help050";	
			coords = new int[]{
				13, 
				12
			};
			rects = new PhantomRect[]{
				coordLoader.GetRect(coords[0]),
				coordLoader.GetRect(coords[1])
			};
			
			GenerateHelpPage(numberOfPageHelpTextures, pageNumberIndex, coords, helpPrefix, rects);

			numberOfPageHelpTextures = 3;
			pageNumberIndex = 5;				
			helpPrefix = "Help060";	
			coords = new int[]{
				11, 
				10,
				9
			};
			rects = new PhantomRect[]{
				coordLoader.GetRect(coords[0]),
				coordLoader.GetRect(coords[1]),
				coordLoader.GetRect(coords[2])
			};
			
			GenerateHelpPage(numberOfPageHelpTextures, pageNumberIndex, coords, helpPrefix, rects);
		}
		
		/// <summary>
		/// Loads numberOfPageHelpTextures textures named helpPrefix plus a 1-based counter and
		/// places texture i in rects[i]. For example, prefix Help020 with count 4 loads Help0201
		/// through Help0204. It then adds the same four decorations to the page: two logos with
		/// last argument 2 and two bamboo strips with 0. rects needs at least
		/// numberOfPageHelpTextures entries, or the loop throws.
		/// </summary>
		private void GenerateHelpPage(
			int numberOfPageHelpTextures,
			int pageNumberIndex,
			int[] coords,
			string helpPrefix,
			PhantomRect[] rects
			)
		{
			CoordLoader coordLoader = assetMap_PandaBear.coordLoader;
			
			PhantomTexture[] symbolHelpTextures = new PhantomTexture[numberOfPageHelpTextures];
			int i;
			for (i = 0; i < numberOfPageHelpTextures; i++)
			{
				string textureName = helpPrefix + (i + 1);
				symbolHelpTextures[i] = assetMap_PandaBear.GetPhantomTextureFromJSON(textureName);
				m_pPaychartObject.AddElementTexture(
					symbolHelpTextures[i],
					rects[i],
					pageNumberIndex,
					false,
					2
					);
			}
			
			PhantomTexture pTextureHelper;
			PhantomRect rectHelper;
			
			pTextureHelper = assetMap_PandaBear.GetPhantomTextureFromJSON("HelpPBLogo");
			rectHelper = coordLoader.GetRect(SlotCoordIndexes.PAYCHART_LOGO_1);
			m_pPaychartObject.AddElementTexture(
				pTextureHelper,
				rectHelper,
				pageNumberIndex,
				false,
				2
				);
			
			pTextureHelper = assetMap_PandaBear.pTexture_BambooBackground;
			rectHelper = coordLoader.GetRect(SlotCoordIndexes.PAYCHART_LOGO_3);
			m_pPaychartObject.AddElementTexture(
				pTextureHelper,
				rectHelper,
				pageNumberIndex,
				false,
				0
				);
			
			pTextureHelper = assetMap_PandaBear.pTexture_BambooBackground;
			rectHelper = coordLoader.GetRect(SlotCoordIndexes.PAYCHART_LOGO_4);
			m_pPaychartObject.AddElementTexture(
				pTextureHelper,
				rectHelper,
				pageNumberIndex,
				false,
				0
				);
			
			pTextureHelper = assetMap_PandaBear.GetPhantomTextureFromJSON("HelpObderelLogo");
			rectHelper = coordLoader.GetRect(SlotCoordIndexes.PAYCHART_LOGO_2);
			m_pPaychartObject.AddElementTexture(
				pTextureHelper,
				rectHelper,
				pageNumberIndex,
				false,
				2
				);
		}
		
		public override void InitMathModel()
		{
			// The concrete type matters, because InitReelSets and ResetProgressiveAwardValue cast
			// mathModel back to PandaBearMathModel.
			mathModel = new PandaBearMathModel();
			mathModel.SetMathLoader(assetMap_PandaBear.mathLoader_GC);
			mathModel.InitMathVars();
		}
		
		protected override void InitReelSets()
		{
			// The base sets up its reel sets first. The loop below then attaches the multiplier
			// rule to every set in pListReelSets, including set 0 built here.
			base.InitReelSets();
			InitReelSet(
				0, 
				m_iBetPerLine, 
				pSymbols_Main, 
				pPaylineConfigData.GetPaylineShapes(), 
				pPaylineConfigData.GetPaylineColors(), 
				(mathModel as PandaBearMathModel).GetReelProbsForSet(0)
				);
			
			int iReelSet;
			for (iReelSet = 0; iReelSet < pListReelSets.Size(); iReelSet++)
			{
				HydraReelSet reelSetObj = pListReelSets.At(iReelSet);
				reelSetObj.AttachPaylineUsesMultiplierForPayoutDelegate(PandaBearPaylineUsesMultiplier);
			}
		}
		
		bool PandaBearPaylineUsesMultiplier(PhantomArrayList<HydraSymbol> pSymbolsInPayline, int iPaylineIndex)
		{
			int iNumberOfSymbolsInPayline = pSymbolsInPayline.Size();
			if (iNumberOfSymbolsInPayline == 5)
			{
				int i;
				for (i = 0; i < iNumberOfSymbolsInPayline - 1; i++)
				{
					HydraSymbol pSym = pSymbolsInPayline.At(i);
					bool bShouldStop = !(pSym.GetIndex() == 1 || pSym.GetIndex() == 0);
					if (bShouldStop)
					{
						return true;
					}
				}
				
				// After the loop, i equals 4, so this reads the fifth symbol.
				HydraSymbol pLastSymbol = pSymbolsInPayline.At(i);
				bool bLastSymbolIsntType = !(pLastSymbol.GetIndex() == 14 || pLastSymbol.GetIndex() == 13);					
				return bLastSymbolIsntType;
			}
			
			return true;
		}
		
		public override void InitInfotexts()
		{
			base.InitInfotexts();
			
			pInfoText_Main = new HydraInfotext(1, 3);
			pInfoText_Main.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
			PhantomSprite pInfoTextSprite = new PhantomSprite();
			pInfoTextSprite.CreateFromTileMap(assetMap_PandaBear.pTileMap_InfoText);
			// Both infotexts and both black boxes are centered on royal base coord 13, so they
			// overlap. The visibility toggles in ResetSpinBasedVariables keep only one pair
			// active.
			pInfoTextSprite.SetMidPosition(pList_RoyalBaseCoords.At(13).Center());
			
			pSprite_BlackInfoBackground = new PhantomSprite();
			pSprite_BlackInfoBackground.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_BlackInfoBox);
			pSprite_BlackInfoBackground.SetMidPosition(pList_RoyalBaseCoords.At(13).Center());
			pSprite_BlackInfoBackground.SetFadeLevel(0.5f);
			
			// Eight entries share one tilemap sprite, and EnterNewInfotext switches its tile to
			// the index it is passed.
			int numberOfInfotexts = 8;
			int i;
			for (i = 0; i < numberOfInfotexts; i++)
			{
				pInfoText_Main.AddInfotextSpriteAndTransitionDelegates(
					pInfoTextSprite,
					EnterNewInfotext,
					null
					);
			}
			
			// The free-spin infotext has one static sprite whose enter and exit delegates do
			// nothing. It starts disabled, and so does its black box.
			pInfoText_Free = new HydraInfotext(1, 1);
			
			pInfoTextSprite = new PhantomSprite();
			pInfoTextSprite.CreateFromPhantomTexture(assetMap_PandaBear.pTexture_FSInfotext);
			pInfoTextSprite.SetMidPosition(pList_RoyalBaseCoords.At(13).Center());
			pInfoText_Free.AddInfotextSpriteAndTransitionDelegates(
				pInfoTextSprite,
				DoNothingForInfotext,
				DoNothingForInfotext
				);
			
			pSprite_BlackFSInfoBackground = new PhantomSprite();
			pSprite_BlackFSInfoBackground.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_BlackInfoBox);
			pSprite_BlackFSInfoBackground.SetMidPosition(pList_RoyalBaseCoords.At(13).Center());
			pSprite_BlackFSInfoBackground.SetFadeLevel(0.5f);
			pSprite_BlackFSInfoBackground.SetVisible(false);
			
			pInfoText_Free.SetEnabled(false);
		}

		protected override void InitSymbolLists()
		{
			int i;
			
			CoordLoader coordLoader = assetMap_PandaBear.coordLoader;
			// Coord rect 3 sets the size of every symbol. RenderSymbolOverlayLayer uses the same
			// rect to clip the wild particles.
			PhantomRect pSymbolRect = coordLoader.GetRect(3);
			float fSymbolWidth = pSymbolRect.w;
			float fSymbolHeight = pSymbolRect.h;

			for (i = 0; i < 27; i++)
			{
				HydraSymbol pSymbol = new HydraSymbol(
					i, 
					assetMap_PandaBear.pAnimTilemaps_Main[i], 
					fSymbolWidth, 
					fSymbolHeight
					);
				
				// Symbols 1, 14 and 26 get an extra animation from the asset map on top of their
				// tilemap.
				if (i == 1)
				{
					pSymbol.SetAECompAsSymbolAnimation(assetMap_PandaBear.ae_PandaAnim);
				}
				
				if (i == 14)
				{
					pSymbol.SetAECompAsSymbolAnimation(assetMap_PandaBear.ae_GoldPandaAnim);
				}
				
				if (i == 26)
				{
					pSymbol.SetAECompAsSymbolAnimation(assetMap_PandaBear.ae_BonusAnim);
				}

				pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				// iSymbolRank must have an entry for each of the 27 symbols.
				pSymbol.SetSymbolRank(iSymbolRank[i]);

				pSymbols_Main[i] = pSymbol;
			}

			// Symbols 0 and 13 are wilds with a payline multiplier of 2.
			// PandaBearPaylineUsesMultiplier decides whether the multiplier counts on a given
			// line.
			pSymbols_Main[0].SetWildBehavior(true, true);
			pSymbols_Main[0].SetPaylineMultiplierBehavior(2, false);
			pSymbols_Main[0].SetUsesMultiplierWithMaxPay(false);
			
			pSymbols_Main[13].SetWildBehavior(true, true);
			pSymbols_Main[13].SetPaylineMultiplierBehavior(2, false);
			pSymbols_Main[13].SetUsesMultiplierWithMaxPay(false);
			
			// Symbol 26 is both bonus and scatter and is never wild. GetScatterPaySymbol and
			// GetTimeToShowTriggeredForBonus refer to the same index.
			pSymbols_Main[26].SetIsBonusSymbol(true);
			pSymbols_Main[26].SetWildBehavior(false, false);
			pSymbols_Main[26].SetIsScatterSymbol(true);
			pSymbols_Main[26].SetRenderBehavior(true, true);
			
			// Each base symbol i gets i+13 as its tall piece, and the piece takes i's pays,
			// overwriting the pays set in the loop above. For example, symbol 13 ends up paying
			// like symbol 0.
			for (i = 0; i < 13; i++)
			{
				pSymbols_Main[i].AddTallSymbolPiece(i+13);
				pSymbols_Main[i+13].SetSymbolPay(mathModel.GetHydraSymbolPays(i));			
			}
		}
		
		#endregion
		
		#region bet details
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// 30 paylines and 6 paycharts. The 6 matches the page count built in InitPaycharts.
			m_iNumberOfPaylines = 30;
			m_iPaylinesBetCount = 30;
			m_iNumberOfPaycharts = 6;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
		}
		
		#endregion
		
		#region game specific logic

		protected override PhantomFont GetPayDetailsFont()
		{
			return assetMap_PandaBear.pFont_InfoBoxWin;
		}
		
		protected override string GetSymbolsStringRepresentation(int iSymbolInput)
		{
			// One character per symbol index, 27 in all, drawn with the font from
			// GetPayDetailsFont. An index outside 0 to 26 throws IndexOutOfRangeException.
			string[] fontCharMap = { "}", "{", "-", "'", "%", ")", "@", "\"", "<", "]", ":", "[", "Q", "z", "|", "/", "(", "&", "*", ">", "#", "?", "^", ";", "\\", "Z", "_" };
			return fontCharMap[iSymbolInput];
		}
		
		protected override int GetScatterPaySymbol()
		{
			return 26;
		}
				
		public override void RenderInfoBox()
		{
			base.RenderInfoBox();

			// The black boxes are drawn before the infotexts so the text sits on top of them.
			pSprite_BlackInfoBackground.Update();
			pSprite_BlackInfoBackground.Draw();

			pSprite_BlackFSInfoBackground.Update();
			pSprite_BlackFSInfoBackground.Draw();

			pInfoText_Main.Update();
			pInfoText_Main.Draw();

			pInfoText_Free.Update();
			pInfoText_Free.Draw();
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			// One infotext and its black box are active per spin: the main pair in base play and
			// the free-spin pair during free spins.
			pInfoText_Main.SetEnabled(!IsDoingFreeSpins);

			if (!IsDoingFreeSpins)
			{
				pSprite_BlackInfoBackground.SetVisible(true);
				pSprite_BlackFSInfoBackground.SetVisible(false);
			}
			else
			{
				pSprite_BlackInfoBackground.SetVisible(false);
				pSprite_BlackFSInfoBackground.SetVisible(true);
			}

			pInfoText_Free.SetEnabled(IsDoingFreeSpins);
			
			// Stops any wild particles left over from the previous spin's winning lines.
			float startTime = PhantomUtil.PhantomGetTimeMS();
			KillWinningLineParticles(startTime);
		}

		protected override void HandleWinningSpin(long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);
			
			// Both infotexts stay off for the rest of a winning spin, until
			// ResetSpinBasedVariables enables one again.
			pInfoText_Main.SetEnabled(false);
			pInfoText_Free.SetEnabled(false);
		}

		protected override bool FreeSpinTriggerConditionsMet()
		{
			// Three or more triggering bonus symbols start free spins.
			return (GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(GetAppropriateReelSet()) >= 3);
		}

		/// <summary>
		/// Transition delegate for the main infotext. It queues a fade on the shared sprite from
		/// fStartTime, switches it to the tile for the entry index, and shows the main black box.
		/// </summary>
		float EnterNewInfotext (PhantomSprite infoTextSprite, float fStartTime, int iInfoTextIndex)
		{
			infoTextSprite.QueueFade(fStartTime, 0.0f, 1.0f, 0.0f);
			infoTextSprite.SetCurrentTile(iInfoTextIndex);
			
			pSprite_BlackInfoBackground.SetVisible(true);
			
			return 0.0f;
		}
		
		float DoNothingForInfotext (PhantomSprite infoTextSprite, float fStartTime, int iInfoTextIndex)
		{
			return 0.0f;
		}

		/// <summary>
		/// Free-spin payouts are multiplied by 3, while base play uses the base class multiplier.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			bool isConditionOK = IsDoingFreeSpins; 
			
			if (isConditionOK)
			{
				return 3;
			}
			else
			{
				return base.GetMultiplierForPayout();
			}
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			int iFreeSpinCheat;
			int iReel;
			
			// One cheat with a single stop per reel. The five assignments below require
			// iNumberOfReels to be at least 5.
			int[][][] pFreeSpinCheatReels = new int[1][][];
			int iNumberOfCheats = 1;
			for (iFreeSpinCheat = 0; iFreeSpinCheat < iNumberOfCheats; iFreeSpinCheat++)
			{
				pFreeSpinCheatReels[iFreeSpinCheat] = new int[iNumberOfReels][];
				for (iReel = 0; iReel < iNumberOfReels; iReel++)
				{
					pFreeSpinCheatReels[iFreeSpinCheat][iReel] = new int[1];
				}
			}
			
			pFreeSpinCheatReels[0][0][0] = 12;
			pFreeSpinCheatReels[0][1][0] = 47;
			pFreeSpinCheatReels[0][2][0] = 18;
			pFreeSpinCheatReels[0][3][0] = 53;
			pFreeSpinCheatReels[0][4][0] = 33;
			
			pCheatWindow.ActivateFreeSpinCheat(pFreeSpinCheatReels);
		}
		
		/// <summary>
		/// Eligible symbols are 0 to 6 and their tall pieces 13 to 19, the same set that
		/// GetProgressiveAwardLevelFromSymbolIndex maps.
		/// </summary>
		protected override bool IsSymbolEligibleForProgressive(int iSymbolImageIndex)
		{
			return (
				(iSymbolImageIndex <= 6)
				||
				((iSymbolImageIndex >= 13) && (iSymbolImageIndex <= 19))
				);
		}
		
		protected override bool DoesGameHaveProgressivePayout()
		{
			return true;
		}
		
		/// <summary>
		/// Maps a symbol and its tall piece to the same level. 0 and 1 (13, 14) give level 0, 2 and
		/// 3 (15, 16) give level 1, and 4 to 6 (17 to 19) give level 2. Any other index throws.
		/// </summary>
		protected override int GetProgressiveAwardLevelFromSymbolIndex(int iImageIndex)
		{
			switch (iImageIndex)
			{
				case 0:
				case 1:
				case 13:
				case 14:
					return 0;
				case 2:
				case 3:
				case 15:
				case 16:
					return 1;
				case 4:
				case 5:
				case 6:						
				case 17:
				case 18:
				case 19:						
					return 2;
				default:
					throw new Exception("GetProgressiveAwardLevelFromSymbolIndex cannot find the progressive level from the symbol provided");
			}
		}

		public override void InitBonusTriggered()
		{	
			base.InitBonusTriggered();
			
			// Bonus 99 with five triggering bonus symbols broadcasts special event 0.
			if (GetCurrentBonusID() == 99)
			{
				if (GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(GetAppropriateReelSet()) == 5)
				{
					SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(0, 1));
					PhantomLog.Debug("Achievement Broadcast: #24 Hit the 50 Free Spins Bonus Round.  Special Event, ID = 0, Incr. = 1");
				}
			}
			else if (GetCurrentBonusID() == 110)
			{
				// For bonus 110, the last entry on the bonus stack supplies the winning line. A
				// null line skips the broadcast, and a line at progressive level 0 sends special
				// event 1.
				WinningLineInfo pWinningLineInfoMenu = m_CurrentBonusStack.Last().line;
				if (pWinningLineInfoMenu != null)
				{
					if (GetProgressiveAwardLevelFromWinningLineInfo(pWinningLineInfoMenu) == 0)
					{
						SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(1, 1));
						PhantomLog.Debug("Achievement Broadcast: #25 Win the Grand Progressive.  Special Event, ID = 1, Incr. = 1");
					}
				}
			}
		}
		
		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			// For bonus 96, the trigger display lasts 10 when insta spins are on; otherwise it
			// lasts as long as the bonus symbol's animation.
			if (iBonusID == 96)
			{
				if (bInstaSpinsEnabled)
				{
					return 10.0f;
				}
				
				return pSymbols_Main[26].GetAnimationDuration();
			}
			else
			{
				return base.GetTimeToShowTriggeredForBonus(iBonusID);
			}			
		}

		protected override bool DoesGameInstantlyCountUpFreeSpins() 
		{
			return true;
		}
		
		protected override void InitFSRetrigger()
		{
			// A retrigger hides both infotexts, the same as a winning spin does.
			base.InitFSRetrigger();
			pInfoText_Main.SetEnabled(false);
			pInfoText_Free.SetEnabled(false);
		}	
		
		#endregion

		#region rendering

		protected override void RenderGameLayers()
		{
#region replace EditorFakeReelPlate with white BG
			// Draw order is back to front: the coloredBox sprite, the background, the bottom then
			// top bamboo strips, and only then the base layers, which draw over all of them.
			pSprite_FakeReelPlate.Update();
			pSprite_FakeReelPlate.Draw();
#endregion 
			pSprite_Background.Update();
			pSprite_Background.Draw();
			
			pSprite_BackgroundBottom.Update();
			pSprite_BackgroundBottom.Draw();
			
			pSprite_BackgroundTop.Update();
			pSprite_BackgroundTop.Draw();
			
			base.RenderGameLayers();
		}
		
		public override void RenderReelPlateLayer()
		{
			// Both plate sprites are set invisible right after the base pass. The plate textures
			// they use were assigned in InitPhantomTextures.
			base.RenderReelPlateLayer();

			spriteReelPlate.SetVisible(false);
			spriteFreeSpinReelPlate.SetVisible(false);
		}

		/// <summary>
		/// Draws the four wild effects and the gold effect every frame. Each is clipped to a
		/// symbol-sized rect centered on the position HandleShowWinningLine stored for it, so
		/// particles stay inside their symbol cell. Each SetClipRect is paired with UnSetClipRect
		/// before the next draw.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			int i;
			CoordLoader coordLoader = assetMap_PandaBear.coordLoader;
			PhantomRect pSymbolRect = coordLoader.GetRect(3);
			float fSymbolWidth = pSymbolRect.w;
			float fSymbolHeight = pSymbolRect.h;
			
			for (i = 0; i < 4; i++)
			{
				float fSymbolX = wildSymbolPositions[i].x;
				float fSymbolY = wildSymbolPositions[i].y;
				
				PhantomRect rect = pSymbolRect.CreateRectFromCenterCoord(fSymbolX, fSymbolY, fSymbolWidth, fSymbolHeight);
				DrawUtils.SetClipRect(rect);

				pSprite_WildAnimation[i].Update();
				pSprite_WildAnimation[i].Draw();

				DrawUtils.UnSetClipRect();
			}
			
			PhantomRect rectGold = pSymbolRect.CreateRectFromCenterCoord(
				goldWildSymbolPosition.x, 
				goldWildSymbolPosition.y, 
				fSymbolWidth, 
				fSymbolHeight);

			DrawUtils.SetClipRect(rectGold);

			pSprite_GoldWildAnimation.Update();
			pSprite_GoldWildAnimation.Draw();

			DrawUtils.UnSetClipRect();
		}
		
		/// <summary>
		/// Clears old particles, then walks the first winningSymbolCount symbols of the shown line.
		/// A wild at position 0 to 3 starts the matching wild effect there, and a wild at position
		/// 4 starts the gold effect. For a line with wilds at positions 0, 1 and 4, effects 0 and 1
		/// and the gold effect start, while effects 2 and 3 stay killed.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			
			SlotEventShowWinningLine eventLine = e as SlotEventShowWinningLine;
			WinningLineInfo pWinningLine = eventLine.winningLines.At(eventLine.currentShowingIndex);
			PhantomArrayList<HydraSymbol> pSymbolsInLine = pWinningLine.GetSymbolsInPayline();
			int iSymbolsInLine = pWinningLine.winningSymbolCount;
			int i;
			
			float startTime = PhantomUtil.PhantomGetTimeMS();
			KillWinningLineParticles(startTime);

			for (i = 0; i < iSymbolsInLine; i++)
			{
				HydraSymbol pWinningSymbol = pSymbolsInLine.At(i);
				PhantomPoint winningSymbolPosition = pWinningSymbol.GetMidPosition();
				if ((i < NUMBER_OF_WILD_SYMBOLS) && (pWinningSymbol.SymbolIsWild()))
				{
					wildSymbolPositions[i].Init(winningSymbolPosition.x, winningSymbolPosition.y);
					pSprite_WildAnimation[i].SetMidPosition(winningSymbolPosition);
					pSprite_WildAnimation[i].QueueStartAnimation(startTime);
				}
				else if ((i == NUMBER_OF_WILD_SYMBOLS) && (pWinningSymbol.SymbolIsWild()))
				{
					goldWildSymbolPosition.Init(winningSymbolPosition.x, winningSymbolPosition.y);
					pSprite_GoldWildAnimation.SetMidPosition(winningSymbolPosition);
					pSprite_GoldWildAnimation.QueueStartAnimation(startTime);
				}
			}
		}

		/// <summary>
		/// Queues a particle kill at startTime for the gold effect and every wild effect, whether
		/// or not they were started.
		/// </summary>
		private void KillWinningLineParticles(float startTime)
		{
			pSprite_GoldWildAnimation.QueueKillParticles(startTime);
			
			int i;
			for (i = 0; i < pSprite_WildAnimation.Length; i++)
			{
				pSprite_WildAnimation[i].QueueKillParticles(startTime);
			}
		}

		protected override void ResetProgressiveAwardValue(int iProgressiveLevel)
		{
			// Each level resets to the value the math model gives for it.
			i64CurrentProgressiveValues[iProgressiveLevel] = (mathModel as PandaBearMathModel).GetProgressiveResetValue(iProgressiveLevel);
		}
		
		#endregion

		#region Collectables
		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			int reelSet;
			int totalSymbols;
			for (reelSet = 0; reelSet < pListReelSets.Size(); reelSet++)
			{
				// Counts symbols as reels times the visible rows of reel 0, applying that row
				// count to every reel. For example, a 5-reel set with 3 rows gives 15.
				totalSymbols = (pListReelSets[reelSet].GetNumberOfReels() * pListReelSets[reelSet].GetNumberOfVisibleRowsForReel(0));
				collectableInfo.SetReelSetInfo(reelSet, totalSymbols, -1);
			}
		}
		#endregion
	}
}
