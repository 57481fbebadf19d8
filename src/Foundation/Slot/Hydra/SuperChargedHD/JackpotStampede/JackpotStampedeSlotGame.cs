using System.Collections.Generic;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.SuperChargedHD.JackpotStampede
{
	/*
	 * Main slot of the Jackpot Stampede game; its responsibilities are to perform all aspects of the Jackpot Stampede play sequence. These include
	 * state transitions, asset allocation and initilization, updates, event handling, etc.
	 */
	public class JackpotStampedeSlotGame : HydraSuperChargedReelsHD
	{
		/*************CONSTANTS*************/
		private PhantomPoint _CENTER_POINT;             //Center of the stage

		private const string _GAME_NAME = "Jackpot Stampede"; //Game name
		/*************END OF CONSTANTS*************/

		protected JackpotStampedeAssetMap assetMap_JS;				//Asset map with all assets used by this game

		/// <summary>
		/// Kept separate from the base iSubGameState. Values used here: 1 to 3 for the free-spin
		/// intro, 4 and 5 for killing mini sets, 10 to 15 for unlocking mini sets.
		/// </summary>
		protected JackpotStampedeMathModel JS_MathClass;
		protected int JS_iSubGameState = 0;
		private int iTotalWildReels = 0;
		/// <summary>
		/// Set when a later reel lands a bonus symbol while reel 0 already shows one. It makes
		/// AddPrePayBonusRoundsToQueue add a delay so the hit animation can finish.
		/// ResetSpinBasedVariables clears it each spin.
		/// </summary>
		private bool bIsLastReelPlayingHitAnimation = false;
		/// <summary>
		/// Holds the redeem button's enabled state from when the pay chart opened, so
		/// HandleReturnToGamePaychart can put it back.
		/// </summary>
		private bool bIsRedeemButtonEnabledBeforeOpenPaychart = false; // used to reset the button, after exiting from the pay chart.

		/// <summary>
		/// Indexed by symbol ID 0 to 15. Entry 13 is the kill symbol, 14 the bonus/scatter and 15
		/// the spin symbol, matching GetKillMultiplierSymbol, GetBonusSymbol and GetSpinSymbol.
		/// </summary>
		private HydraSymbol[] pSymbols_Main	= new HydraSymbol[16];		//All symbols used by this game
		private HydraSymbol[] pSymbols_Free	= new HydraSymbol[16];

		/// <summary>
		/// The six mini-set arrays hold the same HydraSymbol objects. A change made through one
		/// array shows in all six.
		/// </summary>
		private HydraSymbol[] pSymbols_Small_Left	= new HydraSymbol[12];
		private HydraSymbol[] pSymbols_Small_Middle	= new HydraSymbol[12];
		private HydraSymbol[] pSymbols_Small_Right	= new HydraSymbol[12];

		private HydraSymbol[] pSymbols_FS_Small_Left	= new HydraSymbol[12];
		private HydraSymbol[] pSymbols_FS_Small_Middle	= new HydraSymbol[12];
		private HydraSymbol[] pSymbols_FS_Small_Right	= new HydraSymbol[12];

		protected PhantomSprite pSprite_TouchToStart = new PhantomSprite();
		protected PhantomSprite pSprite_WhiteBox = new PhantomSprite();
		protected PhantomSprite pSprite_MoreFS = new PhantomSprite();
		protected PhantomSprite pSprite_CreditsWon = new PhantomSprite();
		protected PhantomSprite pSprite_TallyNumText = new PhantomSprite();

		protected PhantomSprite pSprite_Background = new PhantomSprite();
		protected PhantomSprite pSprite_Background_BG = new PhantomSprite();
		protected PhantomSprite pSprite_Background_FS = new PhantomSprite();
		protected PhantomSprite pSprite_ReelFrame = new PhantomSprite();
		protected PhantomSprite pSprite_KillSymbolTally = new PhantomSprite();
        /// <summary>
        /// Slot 0 marks a bonus symbol on reel 0 and slot 1 marks one on a later reel. Each slot
        /// gets its own clone of the hit composition so both can play at once.
        /// </summary>
        protected PhantomSprite[] pSprite_BonusHitAnim = new PhantomSprite[2];

		protected PhantomSprite pSprite_SuperWildDummyTimer = new PhantomSprite ();

		/************CONSTRUCTOR AND INITILIZATIONS************/
		public JackpotStampedeSlotGame() : base()
		{

		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The bundle must be in the dictionary under this exact key, or the indexer throws
			// KeyNotFoundException. The base bundles are loaded first because later setup reads
			// both asset maps.
			assetMap_JS = new JackpotStampedeAssetMap(pLoadedBundles["JackpotStampede.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Initializes anything related to symbols, reels or paylines that must be done before the big pAsset (my little pAsset map thingy) initialization.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			_CENTER_POINT = new PhantomPoint();

			//Number of paylines and the ammount added to the bet per line
			m_iNumberOfPaylines = 20;
			iTotalWildReels = 0;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
		}

		/// <summary>
		/// Initializes everything related to the big asset map initialization (post-asset stuff).
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
		}

		/// <summary>
		/// Initializes everything related to the celebrations in the game.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).InitFreeSpinSamples(assetMap_JS.pSample_Jackpot_Stampede_Loop, null, null);

			// Set the value of how fast volume should become full when entering a win dialog.
			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).SetFreeSpinMusicFadeInDuration(0.0f);

			// Hides the three mini-set win labels so no leftover amount shows before the first
			// spin.
			HideMiniSetWinAmount ();
		}

		/// <summary>
		/// Initializes all important Math Class variables.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new JackpotStampedeMathModel();
			// The loader must be set before InitMathVars, which reads from it.
			mathModel.SetMathLoader(assetMap_JS.pMath_96Percent);	//Initializes the math package used by the MathModel object as well as any other Math-centric objects
			mathModel.InitMathVars();								//Initializes Math package with the necessary game-specific information
		}

		/// <summary>
		/// Initializes all postions of everything on darn tootin' stage.
		/// </summary>
		protected override void InitCoords()
		{
			base.InitCoords();

			// Coordinate indices: 3 is under the main reels, and 10, 16 and 22 are under the three
			// mini sets.
			_CENTER_POINT = assetMap_JS.Coords.GetMidPoint(0);
			// Setup center-bottom of reels points, for the win amount labels.
			PhantomPoint l_middleBottomOfReels0 = assetMap_JS.Coords.GetMidPoint(3);
			PhantomPoint l_middleBottomOfReels1 = assetMap_JS.Coords.GetMidPoint(10);
			PhantomPoint l_middleBottomOfReels2 = assetMap_JS.Coords.GetMidPoint(16);
			PhantomPoint l_middleBottomOfReels3 = assetMap_JS.Coords.GetMidPoint(22);

			// Adding half a rect's height to its mid y moves the point to the rect's bottom edge.
			// For example, mid y 0.50 with height 0.20 gives 0.60. The main set uses rect 3; the
			// mini sets share the height of rect 10.
			float offsetValueSmall = assetMap_JS.Coords.GetRect(3).h / 2;
			float offsetValue = assetMap_JS.Coords.GetRect(10).h / 2;
			l_middleBottomOfReels0 = new PhantomPoint(l_middleBottomOfReels0.x, l_middleBottomOfReels0.y + offsetValueSmall);
			l_middleBottomOfReels1 = new PhantomPoint(l_middleBottomOfReels1.x, l_middleBottomOfReels1.y + offsetValue);
			l_middleBottomOfReels2 = new PhantomPoint(l_middleBottomOfReels2.x, l_middleBottomOfReels2.y + offsetValue);
			l_middleBottomOfReels3 = new PhantomPoint(l_middleBottomOfReels3.x, l_middleBottomOfReels3.y + offsetValue);
			pPoints_MiddleBottomOfReelSets [0] = l_middleBottomOfReels0;
			pPoints_MiddleBottomOfReelSets [1] = l_middleBottomOfReels1;
			pPoints_MiddleBottomOfReelSets [2] = l_middleBottomOfReels2;
			pPoints_MiddleBottomOfReelSets [3] = l_middleBottomOfReels3;

			// Free-spin sets 4 to 7 sit where sets 0 to 3 sit, so they reuse the same label
			// points.
			pPoints_MiddleBottomOfReelSets [4] = l_middleBottomOfReels0;
			pPoints_MiddleBottomOfReelSets [5] = l_middleBottomOfReels1;
			pPoints_MiddleBottomOfReelSets [6] = l_middleBottomOfReels2;
			pPoints_MiddleBottomOfReelSets [7] = l_middleBottomOfReels3;
		}

		/// <summary>
		/// Initializes all phantom sprites. Must override and add more phantom sprites as the slot game requires (using base.InitPhantomSprites
		/// before any additions). This entire functions should only need to be alter or altered in descendant games, but never removed.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			// Background
			pSprite_Background_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JS.pAEComp_Background_BG, _CENTER_POINT, 1.0f);
			pSprite_Background_FS = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JS.pAEComp_Background_FS, _CENTER_POINT, 1.0f);
            pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JS.pAEComp_ReelFrame, _CENTER_POINT, 1.0f);

			//Free Spins Sprites
			pSprite_MoreFS = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JS.pAEComp_Retrigger, _CENTER_POINT, 0.0f);
			pSprite_CreditsWon = PhantomSpriteFactory.CreateTextureSprite(assetMap_JS.pTexture_CreditsWon, assetMap_JS.Coords.GetMidPoint(3), 0.0f);
			// The text is placed from this asset map's coords but its width comes from the shared
			// SuperChargedReels coords, so both maps must agree on entry 49.
			pSprite_TallyNumText = PhantomSpriteFactory.CreateFontSprite(pAssetMap_SuperChargedReels.pFont_EndCredits, assetMap_JS.Coords.GetMidPoint(49), 0.0f, string.Empty, pAssetMap_SuperChargedReels.Coords.GetRect(49).w);

            // White Box (Free Spin transition flash overlay).
			pSprite_WhiteBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, _CENTER_POINT, 0.0f);
			pSprite_KillSymbolTally = PhantomSpriteFactory.CreateTextureSprite(assetMap_JS.pTexture_Tally_Meter, _CENTER_POINT, 0.0f);
			// Scaled up so one small texture covers the whole stage during flashes and dims.
			pSprite_WhiteBox.SetScale(40.0f);
			pSprite_BlackBox.SetScale(40.0f);
			// Setup active BG.
			pSprite_Background = pSprite_Background_BG;

			// Bonus hit animation.
			for(int i = 0; i < pSprite_BonusHitAnim.Length; i++) {
				pSprite_BonusHitAnim [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JS.pAEComp_HitBonus.Clone(), _CENTER_POINT, 0.0f);
			}

			// The multiplier labels start hidden and show "0x". They are faded in only when a mini
			// set unlocks (state 15 of UpdateUnlockMiniReelSetsBonus).
			for (int i = 0; i < pSprite_SuperChargedMutliplierText.Length; i++) {
				pSprite_SuperChargedMutliplierText [i].SetText ("0x");
				pSprite_SuperChargedMutliplierText [i].SetFadeLevel (0f);
			}

			SetupSpinAndKillSounds();
		}

		/// <summary>
		/// Initializes all payline stuffs with the config data loaded from the pAssetMap.
		/// </summary>
		protected override void InitPaylineConfigData()
		{
			pPaylineConfigData = new PaylineConfigData(assetMap_JS.GetTextAssetData("PaylineConfiguration_20_Lines_5x3_JackpotStampede"));
		}

		/// <summary>
		/// Initializes the lists of symbols to be used by each symbolic reel set.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			int i;
			HydraSymbol l_newSymbol;
			// Rect 6 sizes the main-board symbols and rect 25 sizes the mini-board symbols. The
			// wild and kill compositions are clipped to these rects so their animation stays
			// inside the reel window.
			PhantomRect l_reelRect = pAssetMap_SuperChargedReels.Coords.GetRect(6);
			PhantomRect l_reelRectMini = pAssetMap_SuperChargedReels.Coords.GetRect(25);

			assetMap_JS.pAEComp_MiniWild.CreateRelativeClipRect(l_reelRectMini);
			assetMap_JS.pAEComp_Wild.CreateRelativeClipRect(l_reelRect);
			assetMap_JS.pAEComp_KillSymbol.CreateRelativeClipRect(l_reelRect);

			for (i = 0; i < 16; i++) {
				// Symbol 14 is built from the bonus animation composition instead of a static
				// entry in symbols_Main.
				if(i == 14) {
					l_newSymbol = new HydraSymbol(i, assetMap_JS.pAEComp_Bonus, l_reelRect.w, l_reelRect.h);
				} else {
					l_newSymbol = new HydraSymbol(i, assetMap_JS.symbols_Main[i], l_reelRect.w, l_reelRect.h);
				}

				// Set the symbol's pay all at once.
				l_newSymbol.SetSymbolPay(((JackpotStampedeMathModel)mathModel).GetHydraSymbolPays(i));
				// Set the priority of win animation for this symbol.
				l_newSymbol.SetSymbolRank(iSymbolRank[i]);

				// Add more symbol behavior/specifications as necessary below.
				switch (i) {
				case 14:	//Bonus Symbol
					l_newSymbol.SetAECompAsSymbolAnimation(assetMap_JS.pAEComp_Bonus);
					break;

				case 13:	//Kill Symbol
					// A clone is used so the symbol's copy has its own disabled layers. Layers 8
					// and 9 are also disabled on the shared composition in
					// SetupSpinSymbolAndKillSymbolOverlayAnims. Animation stays off for this
					// symbol.
					AnimatingAEComposition killSymbol = assetMap_JS.pAEComp_KillSymbol.Clone();

					killSymbol.SetLayerDisabled(8, true);
					killSymbol.SetLayerDisabled(9, true);

					l_newSymbol.SetAECompAsSymbolAnimation(killSymbol);
					l_newSymbol.SetAnimationEnabled(false);

					break;
				}

				// Add the symbols to the list of symbols (make sure is added to both the main and free spin symbol containers).
				pSymbols_Main[i] = l_newSymbol;
				// The main and free-spin arrays share each symbol object, so setup applied to
				// either array affects both.
				pSymbols_Free[i] = l_newSymbol;
			}

			for (i = 0; i < 12; i++) {
				// Mini symbols use IDs 0 to 11 and look up pays and rank with the same index as
				// main symbols.
				l_newSymbol = new HydraSymbol(i, assetMap_JS.symbols_Mini[i], l_reelRectMini.w, l_reelRectMini.h);


				// Set the symbol's pay all at once.
				l_newSymbol.SetSymbolPay(((JackpotStampedeMathModel)mathModel).GetHydraSymbolPays(i));
				// Set the priority of win animation for this symbol.
				l_newSymbol.SetSymbolRank(iSymbolRank[i]);

				pSymbols_Small_Left[i] = l_newSymbol;
				pSymbols_Small_Middle[i] = l_newSymbol;
				pSymbols_Small_Right[i] = l_newSymbol;

				pSymbols_FS_Small_Left[i] = l_newSymbol;
				pSymbols_FS_Small_Middle[i] = l_newSymbol;
				pSymbols_FS_Small_Right[i] = l_newSymbol;
			}

			// Symbols 0 and 12 are wild. Symbol 14 is a bonus that pays and counts as a scatter.
			// Symbol 12 is what HasSuperWildInReel looks for.
			pSymbols_Main [0].SetWildBehavior (true, true);
			pSymbols_Main [12].SetWildBehavior (true, true);
			pSymbols_Main [14].SetIsBonusSymbol (true);
			pSymbols_Main [14].SetIsScatterSymbol (true);
            pSymbols_Main[14].SetScatterCountingBehavior(true);
            pSymbols_Main[14].SetRenderBehavior(true, true);

			// These lines repeat the setup above on the same shared objects, so the two sets stay
			// in step even if the arrays are later filled separately.
			pSymbols_Free [0].SetWildBehavior (true, true);
			pSymbols_Free [12].SetWildBehavior (true, true);
			pSymbols_Free [14].SetIsBonusSymbol (true);
			pSymbols_Free [14].SetIsScatterSymbol (true);
            pSymbols_Free[14].SetScatterCountingBehavior(true);
            pSymbols_Free[14].SetRenderBehavior(true, true);

			// On the mini boards only symbol 0 is wild.
			pSymbols_Small_Left [0].SetWildBehavior (true, true);
			pSymbols_Small_Middle [0].SetWildBehavior (true, true);
			pSymbols_Small_Right [0].SetWildBehavior (true, true);

			pSymbols_FS_Small_Left [0].SetWildBehavior (true, true);
			pSymbols_FS_Small_Middle [0].SetWildBehavior (true, true);
			pSymbols_FS_Small_Right [0].SetWildBehavior (true, true);
		}

		/// <summary>
		/// Gets the size and position for a reel/reelframe
		/// </summary>
		protected override PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			// Maps a reel set and reel to a coordinate index. Main sets 0 and 4 use indices 5 down
			// to 1, so reel 0 maps to 5. Mini sets use ascending runs: 8 to 12, 14 to 18 and 20 to
			// 24. Set IDs outside 0 to 7 and reel IDs outside 0 to 4 leave the index at -1.
			int testReelIdx = -1;
			if ((iSetID == 0) || (iSetID == 4)) {
				switch (iReelID) {
				case 0:
					testReelIdx = 5;
					break;
				case 1:
					testReelIdx = 4;
					break;
				case 2:
					testReelIdx = 3;
					break;
				case 3:
					testReelIdx = 2;
					break;
				case 4:
					testReelIdx = 1;
					break;
				}
			} else if ((iSetID == 1) || (iSetID == 5)) {
				switch (iReelID) {
				case 0:
					testReelIdx = 8;
					break;
				case 1:
					testReelIdx = 9;
					break;
				case 2:
					testReelIdx = 10;
					break;
				case 3:
					testReelIdx = 11;
					break;
				case 4:
					testReelIdx = 12;
					break;
				}
			} else if ((iSetID == 2) || (iSetID == 6)) {
				switch (iReelID) {
				case 0:
					testReelIdx = 14;
					break;
				case 1:
					testReelIdx = 15;
					break;
				case 2:
					testReelIdx = 16;
					break;
				case 3:
					testReelIdx = 17;
					break;
				case 4:
					testReelIdx = 18;
					break;
				}
			} else if ((iSetID == 3) || (iSetID == 7)) {
				switch (iReelID) {
				case 0:
					testReelIdx = 20;
					break;
				case 1:
					testReelIdx = 21;
					break;
				case 2:
					testReelIdx = 22;
					break;
				case 3:
					testReelIdx = 23;
					break;
				case 4:
					testReelIdx = 24;
					break;
				}
			}

			PhantomRect theRect = pAssetMap_SuperChargedReels.Coords.GetRect(testReelIdx);

            // Moves the top down by a small amount and shrinks the height by twice that amount, so
            // the reel window stays centred but is slightly shorter.
            theRect.y += 0.00086805556f;
            theRect.h -= 0.0017361111f;

			return theRect;
		}

		/// <summary>
		/// Initializes the reel sets to be used by this game. Make sure the correct number of ReelSetListener
		/// inner classes are instantiated -- one for each set used.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();

			int reelSetIndex = 0;
			// Reel set IDs: 0 is the main board, 1 to 3 are the left, middle and right mini
			// boards, and 4 to 7 are the same four boards during free spins. Other code relies on
			// these offsets of 4.
			InitReelSet (reelSetIndex, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes (), pPaylineConfigData.GetPaylineColors(), ((mathModel as JackpotStampedeMathModel)).GetReelProbsForSet (reelSetIndex));
			reelSetIndex = 1;
			InitReelSet (reelSetIndex, m_iBetPerLine, pSymbols_Small_Left, pPaylineConfigData.GetPaylineShapes (), pPaylineConfigData.GetPaylineColors(), ((mathModel as JackpotStampedeMathModel)).GetReelProbsForSet (reelSetIndex));
			reelSetIndex = 2;
			InitReelSet (reelSetIndex, m_iBetPerLine, pSymbols_Small_Middle, pPaylineConfigData.GetPaylineShapes (), pPaylineConfigData.GetPaylineColors(), ((mathModel as JackpotStampedeMathModel)).GetReelProbsForSet (reelSetIndex));
			reelSetIndex = 3;
			InitReelSet (reelSetIndex, m_iBetPerLine, pSymbols_Small_Right, pPaylineConfigData.GetPaylineShapes (), pPaylineConfigData.GetPaylineColors(), ((mathModel as JackpotStampedeMathModel)).GetReelProbsForSet (reelSetIndex));

			reelSetIndex = 4;
			InitReelSet (reelSetIndex, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes (), pPaylineConfigData.GetPaylineColors(), ((mathModel as JackpotStampedeMathModel)).GetReelProbsForSet (reelSetIndex));
			reelSetIndex = 5;
			InitReelSet (reelSetIndex, m_iBetPerLine, pSymbols_FS_Small_Left, pPaylineConfigData.GetPaylineShapes (), pPaylineConfigData.GetPaylineColors(), ((mathModel as JackpotStampedeMathModel)).GetReelProbsForSet (reelSetIndex));
			reelSetIndex = 6;
			InitReelSet (reelSetIndex, m_iBetPerLine, pSymbols_FS_Small_Middle, pPaylineConfigData.GetPaylineShapes (), pPaylineConfigData.GetPaylineColors(), ((mathModel as JackpotStampedeMathModel)).GetReelProbsForSet (reelSetIndex));
			reelSetIndex = 7;
			InitReelSet (reelSetIndex, m_iBetPerLine, pSymbols_FS_Small_Right, pPaylineConfigData.GetPaylineShapes (), pPaylineConfigData.GetPaylineColors(), ((mathModel as JackpotStampedeMathModel)).GetReelProbsForSet (reelSetIndex));

			for (int i = 0; i < 8; i++) {
				PhantomTexture l_symbolShadow;
				PhantomTexture l_symbolOutline;
				PhantomTexture l_symbolNoShading;
				AnimatingAEComposition l_wildSymbolAnimation;
				PhantomParticleSystem l_wildSymbolParticle;

				// This index is passed to the payline renderer as its wild symbol index.
				int INDEX_WILD = 9;
				if (i == 4 || i == 0) {	//Set 0 Sets 4
					l_symbolShadow = GetBaseSymbolShadow();
					l_symbolOutline = GetBaseSymbolOutline();
					l_symbolNoShading = GetBaseSymbolShadow();
					// Each main set gets its own wild animation clone. All mini sets share the
					// single pAEComp_MiniWild instance, while their particles are cloned per set.
					l_wildSymbolAnimation = assetMap_JS.pAEComp_Wild.Clone();
					l_wildSymbolParticle = assetMap_JS.pParticle_Wild.Clone();
				} else {
					l_symbolShadow = GetMiniSymbolShadow();
					l_symbolOutline = GetMiniSymbolOutline();
					l_symbolNoShading = GetMiniSymbolShadow();
					l_wildSymbolAnimation = assetMap_JS.pAEComp_MiniWild;
					l_wildSymbolParticle = assetMap_JS.pParticle_MiniWild.Clone();
				}

				PhantomPoint l_reelplateScaleOffset = new PhantomPoint(0.0048828125f, 0.008680556f);
				// The payline cycle scale rate is set to 0.4 of the base rate, as noted in the
				// inline comment.
				JackpotStampedeScalingPaylineRenderer l_scalingPaylineRenderer = new JackpotStampedeScalingPaylineRenderer(GetGlobalReelframeScale, null, GetScaleFactorForReels(i), m_fPaylineCycleRate * 0.4f,												// fScaleFactorWithLineCycle = 0.4 (overriden).
					pPoints_MiddleBottomOfReelSets[i], l_symbolShadow, l_symbolOutline, l_symbolNoShading, l_reelplateScaleOffset);					// This payline's center bottom point
				l_scalingPaylineRenderer.SetWildSymbolAnimation(l_wildSymbolAnimation, l_wildSymbolParticle, INDEX_WILD);			// Wild Animation	// Wild Particle	// Wild Symbol index
					l_scalingPaylineRenderer.SetShouldAllClonedSymbolsAnimate (true);									// Enable symbol animation when winning
					l_scalingPaylineRenderer.SetPaylineCycleRate (GetPaylineCycleInterval ());							// Payline cycle rate

				pListReelSets.At(i).AttachPaylineRenderer(l_scalingPaylineRenderer);
			}

			// Custom line-pay text is attached only to the two main sets. The mini sets keep the
			// default text.
			pListReelSets.At(0).AttachGetLinePayForPayline (GetLinePayTextForPayline);
			pListReelSets.At (4).AttachGetLinePayForPayline (GetLinePayTextForPayline);
		}

		private float GetScaleFactorForReels(int setID) 
		{
			float factor = 1.0f;
			if (setID == 0 || setID == 4) {	//Set 0 Sets 4
				factor = GetWinningSymbolMaxScale();
			} else {	//Small Sets
				// Mini-board winning symbols grow to 1.075 times their size. Main boards use the
				// shared maximum scale.
				factor = 1.075f;
			}

			return factor;
		}

		/// <summary>
		/// setID is 1 to 3. The celebration manager indexes its mini-set fonts from 0, so setID - 1
		/// is passed.
		/// </summary>
		public void ShowMiniSetWinAmount(int setID)
		{
			PhantomSprite miniSetCredits = GetSuperChargedReelSetFont (setID, GetSuperChargedWinAmountRect (setID), 0f);
			miniSetCredits.SetFadeLevel (1.0f);
			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).SetMiniSetWinFont(miniSetCredits, setID - 1);
		}

		public void HideMiniSetWinAmount() 
		{
			// Hides the labels for sets 1 to 3. The free-spin sets 5 to 7 share the same labels.
			for (int i = 0; i < 3; i++) {
				PhantomSprite miniSetCredits = GetSuperChargedReelSetFont (i + 1, GetSuperChargedWinAmountRect (i + 1), 0f);
				miniSetCredits.SetFadeLevel (0.0f);
				((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).SetMiniSetWinFont(miniSetCredits, i);
			}
		}

		/// <summary>
		/// Initializes all the sprite and clip rects for the locked panel overlays used on Super Charge Reels.
		/// </summary>
		protected override void SetupMiniSetsLockedScreens()
		{
			for (int i = 0; i < 3; i++) {
				// Each lock screen starts fully visible, which means every mini board starts
				// locked. They are placed over coordinate mids 7, 13 and 19.
				pSprite_MiniSetsLockScreens [i] = PhantomSpriteFactory.CreateTextureSprite (assetMap_JS.pTexture_LockScreens [i], new PhantomPoint (), 1f);
			}

			pSprite_MiniSetsLockScreens [0].SetMidPosition (pAssetMap_SuperChargedReels.Coords.GetMidPoint (7));
			pSprite_MiniSetsLockScreens [1].SetMidPosition (pAssetMap_SuperChargedReels.Coords.GetMidPoint (13));
			pSprite_MiniSetsLockScreens [2].SetMidPosition (pAssetMap_SuperChargedReels.Coords.GetMidPoint (19));
		}

		/// <summary>
		/// Initializes all the sprite and clip rects for the reel explosion overlays used on Super Charge Reels.
		/// </summary>
		protected override void SetupKillReelSetAnims()
		{
			// The kill composition is clipped to the first mini set's rect and shared by all three
			// sprites. This assumes the three mini sets are the same size.
			assetMap_JS.pAEComp_KillReelSet.CreateRelativeClipRect(pAssetMap_SuperChargedReels.Coords.GetRect(7));
			for (int i = 0; i < 3; i++) {
				pSprite_KillReelSetAnims [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JS.pAEComp_KillReelSet, _CENTER_POINT, 0.0f);
			}

			pSprite_KillReelSetAnims [0].SetMidPosition (pAssetMap_SuperChargedReels.Coords.GetMidPoint (7));
			pSprite_KillReelSetAnims [1].SetMidPosition (pAssetMap_SuperChargedReels.Coords.GetMidPoint (13));
			pSprite_KillReelSetAnims [2].SetMidPosition (pAssetMap_SuperChargedReels.Coords.GetMidPoint (19));
		}

		/// <summary>
		/// Initializes the spin symbol and kill symbol overlay animations.
		/// </summary>
		protected override void SetupSpinSymbolAndKillSymbolOverlayAnims()
		{
			pSprite_SpinSymbolAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JS.pAEComp_SpinSymbol, _CENTER_POINT, 0f);
			// Turns off layers 8 and 9 on the shared kill composition before the overlay sprite is
			// built from it.
			assetMap_JS.pAEComp_KillSymbol.SetLayerDisabled(8, true);
			assetMap_JS.pAEComp_KillSymbol.SetLayerDisabled(9, true);
			pSprite_KillSymbolAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JS.pAEComp_KillSymbol, _CENTER_POINT, 0f);
			pSprite_KillSymbolText = PhantomSpriteFactory.CreateFontSprite (pAssetMap_SuperChargedReels.pFont_MultiFont, _CENTER_POINT, 0, string.Empty, 1.0f);
		}


		protected override void SetupSpinAndKillSounds() {
			pSample_KillSymbolSFX = assetMap_JS.pSample_Jackpot_Stampede_Kill_Symbol_3;

			pSample_SpinSymbolSFX = assetMap_JS.pSample_Jackpot_Stampede_Spin_Symbol;
		}

		/// <summary>
		/// Prepares the game-specific spin bonus round.
		/// </summary>
		protected override void InitSuperChargeSpinBonus()
		{
			// Moves the base state to 1 here. The JS_iSubGameState values are separate.
			iSubGameState = 1;
			float l_tempStartTime = PhantomUtil.PhantomGetTimeMS();
			bool hasHit = false;

			// A multiplier above 1 plays the multiplier bursts. In that case the plain spin-hit
			// sounds below are skipped so the sounds don't overlap.
			iSpinMultiplier = GetSpinMultiplierFromMathModel(IsDoingFreeSpins);
			if (iSpinMultiplier > 1) {
				hasHit = true;
				ActivateMultiplierBursts (l_tempStartTime);
			}

			// Show multiplying layer on the spin symbol animation based on the current active spin multiplier.
			ChangeSpinSymbolAnimationMultiplierLayer(iSpinMultiplier);

			if (!IsDoingFreeSpins) {
				// The position is always taken from set 0, while the row comes from the active set
				// (0 or 4). This works because both sets share the same reel rects in
				// GetRectForReel.
				pSprite_SpinSymbolAnimation.SetMidPosition (GetSymbolMidPosition (0, 4, GetSymbolRowOnReel (0, 4, GetSpinSymbol ())));
			} else {
				pSprite_SpinSymbolAnimation.SetMidPosition (GetSymbolMidPosition (0, 4, GetSymbolRowOnReel (4, 4, GetSpinSymbol ())));
			}

			if (!hasHit && pSample_SpinSymbolSFX != null) {
				pSprite_SpinSymbolAnimation.QueuePlaySound(l_tempStartTime, pSample_SpinSymbolSFX);
				pSprite_SpinSymbolAnimation.QueuePlaySound(l_tempStartTime, pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Spin_Hit);
			}
			pSprite_SpinSymbolAnimation.QueueFade(l_tempStartTime, 0.0f, 1.0f, 10.0f);
			pSprite_SpinSymbolAnimation.QueueStartAnimation(l_tempStartTime);
			// The dummy timer starts after the spin-symbol animation ends, plus 250 ms, so the
			// next bonus step waits for both.
			l_tempStartTime += pSprite_SpinSymbolAnimation.GetAEComp().GetAnimationDuration();

			// Wait for the spin symbol animation before continuing.
			pSprite_SuperChargedDummyTimer.QueueDummyAction(l_tempStartTime, 250.0f);
		}

		/// <summary>
		/// Searches the current reelset for full reels of wilds.
		/// </summary>
		protected override void SearchReelsForStackedWilds()
		{
			int reelIdx, symbolCount;
			int stackedSymbolCount = 0;
			int reelSetOffset = IsDoingFreeSpins ? 4 : 0;
			int totalReelsWithWilds;

			HydraReelSet l_currentReels = pListReelSets.At(reelSetOffset);

			//Loop through the reel indexes - the range for the current reels is based on the number of reels in said set.
			for(reelIdx = 0, totalReelsWithWilds = 0; reelIdx < l_currentReels.GetNumberOfReels(); reelIdx++) {
				stackedSymbolCount = 0;
				//Loop through the symbol indexes - the range of symbol index on the current reel goes from 1 to the number of rows on that reel.
				for(symbolCount = 1; symbolCount < iRowCountVisible + 1; symbolCount++) {
					HydraSymbol l_currentSymbol = l_currentReels.GetHydraSymbolImage(reelIdx, symbolCount);

					if(l_currentSymbol.SymbolIsWild()) {
						stackedSymbolCount++;
					} else {
						break;
					}
				}
				if(stackedSymbolCount == iRowCountVisible) {
					bHasFullReelWildsLanded[reelIdx] = true;
					totalReelsWithWilds++;
				}
			}

			// Called here so that iTotalWildReels is refreshed as a side effect.
			AnyFullWildReels ();
		}

		protected override void IncrementMultiplierForReel(int reelID) {
			// A reel holding a super wild (symbol 12) adds the math model's spin multiplier for
			// that reel. Any other reel falls back to the base increment.
			if (HasSuperWildInReel (reelID)) {
				iArray_SuperChargedMultipliers[reelID] += ((JackpotStampedeMathModel)(mathModel)).GetSpinMultiplier(IsDoingFreeSpins, reelID);
			} else {
				base.IncrementMultiplierForReel (reelID);
			}
		}

		protected override void ChangeSpinSymbolAnimationMultiplierLayer(int iSpinMulti)
		{
			// Layer 4 is enabled whatever the iSpinMulti value is.
			int l_multiSpinAnimationLayer = 4;
			pSprite_SpinSymbolAnimation.GetAEComp().SetLayerDisabled(l_multiSpinAnimationLayer, false);
		}

		/// <summary>
		/// Gets the winnings that will be granted to the player after arbitrarily killing the sets that didn't acquire any feature.
		/// </summary>
		/// <returns>Consolation winnings for the sets killed.</returns>
		protected override long GetConsolationWinningsForKilledSets()
		{
			// Pays the kill symbol's pay at index 0 times the total bet. For example, a pay of 2
			// with a total bet of 100 gives 200.
			return mathModel.GetHydraSymbolPay(13, 0) * GetTotalBetAmount(true);
		}

		/// <summary>
		/// Gets the value for the desired bounce. In this case, the height of the mini symbols.
		/// </summary>
		protected override float GetBounceHeightForMiniSymbol()
		{
			return pAssetMap_SuperChargedReels.Coords.GetRect (25).h / 2;
		}

		/// <summary>
		/// Gets the kill symbol.
		/// </summary>
		/// <returns>The kill symbol.</returns>
		protected override HydraSymbol GetKillSymbol()
		{
			return IsDoingFreeSpins ? pSymbols_Free [13] : pSymbols_Main [13];
		}

		/// <summary>
		/// Gets the redeem credits award value.
		/// </summary>
		/// <returns>The redeem credits award value.</returns>
		/// <param name="iSetOfInterest">Set of interest.</param>
		protected override long GetRedeemCreditsAwardValueOnSet(int iSetOfInterest)
		{
			long l_redeemChargeAwardValue = 0;
			long l_multiplierWin = 0;

			// Sets with no multiplier award 0. The cashout multiplier for the set's position (1
			// left, 2 middle, 3 right) is the value used in the product. For example, multiplier 3
			// with bet per line 5 and cashout 10 gives 150.
			if (iArray_SuperChargedMultipliers[iSetOfInterest] > 0) {
				l_multiplierWin = ((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).GetWinAmountForMiniSetID(GetSetForRedeemPanelExcludingFSSets(iSetOfInterest));

				if (iSetOfInterest == 1 || iSetOfInterest == 5) {
					l_multiplierWin = ((JackpotStampedeMathModel)(mathModel)).GetCashoutMultiplier (0x01);
				} else if(iSetOfInterest == 2 || iSetOfInterest == 6) {
					l_multiplierWin = ((JackpotStampedeMathModel)(mathModel)).GetCashoutMultiplier (0x02);
				} else if(iSetOfInterest == 3 || iSetOfInterest == 7) {
					l_multiplierWin = ((JackpotStampedeMathModel)(mathModel)).GetCashoutMultiplier (0x03);
				}

				l_redeemChargeAwardValue = iArray_SuperChargedMultipliers [iSetOfInterest] * m_iBetPerLine * l_multiplierWin;
			}

			return l_redeemChargeAwardValue;
		}

		public override string GetFreeSpinsPaidText(long credits)
		{
			if(!ShowAsCash) {
				return "Bonus Pay " + PhantomSlotUtil.	GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !SlotGame.CONFIG_usingCredits, m_iBetPerLine);
			} 
			else {
				// In cash mode, bets of 100 or more per line switch the number formatting.
				return "Bonus Pay " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
			}
		}

		private string GetScatterPaidText(long credits)
		{
			return getLinePayScatterTextForPayline() + " " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
		}

		private string getLinePayScatterTextForPayline() {
			return "Scatter Pay";
		}

		private string GetLinePayTextForPayline( int paylineIndex, long creditsWon, int paylineMultiplier )
		{
			HydraReelSet l_ReelSetPayline = pListReelSets.At(0);
			string linePayTxt = "";

			// A payline index of -1 stands for a scatter win and gets the "Scatter Pay" label
			// instead of a line description.
			string paylineIdxDescription = paylineIndex == -1 ? getLinePayScatterTextForPayline() : l_ReelSetPayline.getLinePayNormalTextForPayline( paylineIndex );
			linePayTxt = paylineIdxDescription + l_ReelSetPayline.getLinePayMulitplierText(paylineMultiplier) + " " + l_ReelSetPayline.getLinePayCreditsWonText(creditsWon);
			return linePayTxt;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			// With insta spins the exit from free spins takes 10 ms instead of 1000 ms.
			return bInstaSpinsEnabled ? 10.0f : 1000.0f;
		}

		/// <summary>
		/// Gets the bonus symbol.
		/// </summary>
		/// <returns>The bonus symbol.</returns>
		protected override int GetBonusSymbol()
		{
			// This is the Bonus symbol ID that is to be associated with this slot. Make sure it is a valid ID as per the math model being used.
			return 14;
		}

		/// <summary>
		/// Gets the kill multiplier symbol.
		/// </summary>
		/// <returns>The kill multiplier symbol.</returns>
		protected override int GetKillMultiplierSymbol()
		{
			// This is the kill multiplier symbol ID that is to be associated with this slot. Same validation as above applies.
			return 13;
		}

		/// <summary>
		/// Gets the spin symbol.
		/// </summary>
		/// <returns>The spin symbol.</returns>
		protected override int GetSpinSymbol()
		{
			// Same as above but for spin symbol.
			return 15;
		}

		/// <summary>
		/// Gets the number of free spins awarded.
		/// </summary>
		/// <returns>The number of free spins awarded.</returns>
		protected override int GetNumberOfFreeSpinsAwarded()
		{
			// Free spins come from the bonus symbol (14) count on main set 0. Retriggers count on
			// set 4.
			return mathModel.GetNumberOfInitialFreeSpins(GetNumberOfSymbols(0, 14, true));
		}

		/// <summary>
		/// Gets the number of retrigger spins.
		/// </summary>
		/// <returns>The number of retrigger spins.</returns>
		protected override int GetNumberOfRetriggerSpins()
		{
			return mathModel.GetNumberOfRetriggerFreeSpins(GetNumberOfSymbols(4, 14, true));
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_JS.pSample_Jackpot_Stampede_GameIntro;
		}

		protected override PhantomTexture GetBaseSymbolShadow()
		{
			return pAssetMap_SuperChargedReels.pTexture_MainSymbolShadow;
		}

		protected override PhantomTexture GetBaseSymbolOutline()
		{
			return null;
		}

		protected override PhantomTexture GetMiniSymbolShadow()
		{
			return pAssetMap_SuperChargedReels.pTexture_MiniSymbolShadow;
		}

		protected override PhantomTexture GetMiniSymbolOutline()
		{
			return null;
		}

		/// <summary>
		/// Gets the total win amount.
		/// </summary>
		/// <returns>The total win amount.</returns>
		public override long GetTotalWinAmount()
		{
			int i, j;
			long l_totalWin = 0;
			WinningLineInfo l_currentWin;
			PhantomArrayList<WinningLineInfo> l_currentWinningLinesArray;

			//Set this to the appropriate reelsets that depend on state showing.
			int l_offset = IsDoingFreeSpins ? 5 : 1;
			int l_max = IsDoingFreeSpins ? 7 : 3;
			for (i = l_offset; i <= l_max; i++) {
				l_totalWin = 0;
				//The total win for this set should be greater than zero.
				int l_setID = GetSetForThisMultiplier (i);
				if(iArray_SuperChargedMultipliers[l_setID] > 0)	{
					l_currentWinningLinesArray = pListReelSets [i].GetCurrentWinningLines ();
					for (j = 0; j < l_currentWinningLinesArray.Size(); j++) {
						l_currentWin = l_currentWinningLinesArray [j];
						l_totalWin += l_currentWin.creditsWon;
					}
					((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).SetWinAmountForMiniSetID(l_totalWin, GetSetForThisMultiplier(i) - 1);
	
					//If the total is greater than 0, this is a winning reel set and we must show the number on it.
					if (l_totalWin > 0) {
						if (IsDoingFreeSpins) {
							// Free-spin set 5 maps to display set 1, so both modes share labels 1
							// to 3.
							ShowMiniSetWinAmount (i - 4);				//FS sets have an offset of 4 sets.
						} else {
							ShowMiniSetWinAmount (i);
						}
					}
				}
			}

			return base.GetTotalWinAmount();
		}

		private bool HasSuperWildInReel(int reelID) {
			HydraReelSet l_reels = GetAppropriateReelSet();
			// Counts symbol 12 on the given reel of the active main set (0 or 4).
			return l_reels.GetNumberOfSymbolsOnReel (reelID, 12) > 0 ? true : false;
		}

		private HydraReelSet GetAppropriateReelSet() {
			int reelSetOffset = IsDoingFreeSpins ? 4 : 0;	//FS or Regular game reel set.
			return pListReelSets[reelSetOffset];
		}


		/// <summary>
		/// Counts flagged reels from index 1 up to Length - 2, so the first and last reels never
		/// count. It also stores that count in iTotalWildReels, which GetTimerOffSet reads.
		/// </summary>
		bool AnyFullWildReels() {
			bool result = false;
			iTotalWildReels = 0;
			for (int i = 1; i < bHasFullReelWildsLanded.Length - 1; i++) {
				if(bHasFullReelWildsLanded[i]) {
					iTotalWildReels++;
					result = true;
				}
			}

			return result;
		}

		private float GetTimerOffSet() {
			float result = 0f;
			// For example, 3 full wild reels give 150 ms.
			result =  iTotalWildReels * 50; //50ms per full wild reel
			return result;
		}

		/// <summary>
		/// Gets the time to show triggered for bonus.
		/// </summary>
		/// <returns>The time to show triggered for bonus.</returns>
		/// <param name="iBonusID">Bonus I.</param>
		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			// To get the default/base time to show triggered.
			float result = base.GetTimeToShowTriggeredForBonus (iBonusID);

			// For the free-spin bonus (ID 0) the display time is the hit animation's length. When
			// a full wild reel landed it drops to 1 ms so the following steps are not held up.
			if (GetCurrentBonusID() == 0) {
				result = assetMap_JS.pAEComp_HitBonus.GetAnimationDuration();
				if (AnyFullWildReels ()) {
					result = 1.0f;
				}
			}

			return result;
		}


		/// <summary>
		/// Gets the bonus stats' name to be shown in the stats reports.
		/// </summary>
		/// <returns>The bonus stats name.</returns>
		/// <param name="iUniqueID">Bonus unique ID to fetch the corresponding name.</param>
		public static string GetBonusStatsName(int iUniqueID)
		{
			switch (iUniqueID) {
			case 0x0:
				return "Free Spins";

			default:
				break;
			}

			return string.Empty;
		}

		/// <summary>
		/// Adds all pre-pay bonus rounds to the queue.
		/// </summary>
		/// <param name="theQueue">Queue.</param>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			//Unlock or lock reel sets when a full reel of wilds landed without a kill symbol
			if (HasAFullReelOfWildsLanded () && GetNumberOfSymbolsOnReel(GetMainReelSetEnum(IsDoingFreeSpins), 4, GetKillMultiplierSymbol()) == 0) {
				ShouldTheMiniSetsBeLocked ();

				//Add a mini reel unlock if all mini reel sets have not been unlocked
				if (!AreAllMiniReelSetsLocked()) {
					AddUnlockMinisBonusToQueue(theQueue);
				}
			}

			//Should You Add a Delay for Hit Animation when any full wild reel there?
			if (bIsLastReelPlayingHitAnimation == true) {
				AddHitAnimationDelayBonusToQueue (theQueue);
			}

			//Play Super Charge Animation based on if we have a Full Wild Reel - Change Multipliers
			if (ShouldWeSpinOrKillSuperChargeReels (true)) {
				// If no mini set can spin yet, the super-charge spin is queued only when a full
				// wild reel landed.
				if (!IsSuperChargedSetAvailableForSpinning (1) && !IsSuperChargedSetAvailableForSpinning (2) && !IsSuperChargedSetAvailableForSpinning (3)) {
					if (AnyFullWildReels ()) {
						AddSuperChargeSpinBonusToQueue (theQueue);
					}
				} else {
					AddSuperChargeSpinBonusToQueue(theQueue);
				}
			}

			//Add the kill mini sets bonus.
			if(ShouldWeSpinOrKillSuperChargeReels(false)) {
				AddKillMiniSetsBonusToQueue(theQueue);
			}


			//If we get a FS landed - we give it to the player! YAY
			if (HasTheFreeSpinConditionsBeenMet()) {
				if (!IsDoingFreeSpins) {
					AddTransInBonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue);
				} else {
					// Landing the trigger during free spins counts as a retrigger and does not
					// start a second free-spin entry.
					bHasRetriggered = true;
					AddRetriggerBonusToQueue(theQueue);
				}
			}
		}

		private void AddHitAnimationDelayBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation newBonus = new BonusInformation();
				
			//No need to show any dialog for this bonus round, just using the win line info.
			newBonus.bHideHUDItems = false;
			newBonus.bNeedsToShowPaylineInfo = true;
			newBonus.bNeedToShowTriggeredText = false;
			newBonus.eTaskType = BonusRoundTasks.BONUS;
			newBonus.iUniqueID = 0;
			newBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(newBonus.iUniqueID);
			// The delay bonus has ID 0, so its display time comes from
			// GetTimeToShowTriggeredForBonus(0).
			newBonus.fTimeToTransitionOutOf = 1.0f;
			newBonus.m_bUsePayoutTaskQueue = false;
			newBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(newBonus, theQueue);
		}

		protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus = new BonusInformation();

			//No need to show any dialog for this bonus round, just using the win line info.
			newBonus.bHideHUDItems 						= false;
			newBonus.bNeedsToShowPaylineInfo 			= false;
			newBonus.bNeedToShowTriggeredText 			= true;
			newBonus.eTaskType 							= BonusRoundTasks.BONUS;
			newBonus.iUniqueID 							= HydraSuperChargedSlotEnumsHD.BONUS_TRANS_IN;
			newBonus.fTimeToShowTriggered 				= GetTimeToShowTriggeredForBonus(newBonus.iUniqueID);
			newBonus.fTimeToTransitionOutOf 			= GetTimeToTransitionOutOfForBonus(newBonus.iUniqueID);
			newBonus.m_bUsePayoutTaskQueue 				= false;
			newBonus.line.winningLineType 				= WinningLineTypes.SPECIFIC_SYMBOLS;
			// Bonus symbols are always read from set 0, because this bonus only starts from the
			// base game.
			SetWinningLinesForBonus(newBonus, 0);
			AddBonusToQueue(newBonus, theQueue);
		}

		/// <summary>
		/// Inits the bonus.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();

			if (GetCurrentBonusID () == 0) {
				if (!IsDoingFreeSpins) {
					assetMap_JS.pSample_Jackpot_Stampede_Its_A_Stampede.Play ();
					CheckPayoutStatus ();
				} else {
					CheckPayoutStatus ();
				}
			}
		}

		/// <summary>
		/// Inits the bonus triggered.
		/// </summary>
		public override void InitBonusTriggered()
		{
			float l_currentTime = PhantomUtil.PhantomGetTimeMS();

			if (GetCurrentBonusID() == HydraSuperChargedSlotEnumsHD.BONUS_TRANS_IN) {
				// The bells are timed to start after the stampede voice-over and the
				// full-wild-reel offset.
				pSprite_TransitionDummy.QueuePlaySound (l_currentTime  + GetTimerOffSet() + assetMap_JS.pSample_Jackpot_Stampede_Its_A_Stampede.GetAssetDuration (), assetMap_Blade.pSample_Bells, false);
			}
		}

		/// <summary>
		/// Wrapper function that initializes free-spin bonus sequence.
		/// </summary>
		protected override void InitFSTransIn()
		{
			float l_currentTime = PhantomUtil.PhantomGetTimeMS();

			SetFreeSpinWinOffset();

			SlotEventDispatcher.Broadcast(new SlotEventSetDashText(GetScatterPaidText(iFreeSpinWinOffset)));

			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).DoPrePayCountup (iFreeSpinWinOffset, 0, l_currentTime);

			((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).UpdateAccumulator ();

			pSprite_TransitionDummy.QueuePlaySound(l_currentTime, assetMap_JS.pSample_Jackpot_Stampede_Intro, false);
			pSprite_TransitionDummy.QueuePlaySound(l_currentTime + assetMap_JS.pSample_Jackpot_Stampede_Intro.GetAssetDuration(), assetMap_JS.pSample_Jackpot_Stampede_Intro_Loop, true);

			AnimatingAEComposition l_pressToStart = assetMap_JS.pAEComp_PressToStart.Clone();
			// Frames 0 to 15 are the part that plays while waiting for a tap. UpdateFSTransIn
			// plays frame 15 to the end once the player taps.
			l_pressToStart.SetPlaybackInfo(0, 15, l_pressToStart.GetFrameRate());
			pSprite_TouchToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(l_pressToStart, _CENTER_POINT, 0.0f);

			// At the end of this intro animation, we wait for user's input (tap) to trigger the actual
			// transition to free spins. This second button follows whatever the INSTA SPIN's state is at. 

			pSprite_TouchToStart.QueueStartAnimation(l_currentTime + assetMap_JS.pSample_Jackpot_Stampede_Its_A_Stampede.GetAssetDuration());

			// UpdateFSTransIn waits in state 1 until the dummy timer ends and a tap (or insta
			// spins) arrives.
			JS_iSubGameState = 1;	//Waiting for user's input

			pSprite_TransitionDummy.QueueDummyAction(l_currentTime, 100.0f);
			pSprite_TouchToStart.QueueFade(l_currentTime, 1.0f, 100.0f);

			// Setting SPECIFIC_SYMBOLS on the current bonus keeps the reels from rotating back
			// once the transition ends.
			m_CurrentBonusStack[m_CurrentBonusStack.Size () - 1].line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS; //Keep reels from rotating back when transition out is complete.
			SetWinningLinesForBonus (m_CurrentBonusStack [m_CurrentBonusStack.Size () - 1], GetAppropriateReelSet ().GetReelSetID ());
			StartPaylineCycling (GetAppropriateReelSet ().GetReelSetID ());
		}

		/// <summary>
		/// Sets the winning lines for bonus.
		/// </summary>
		/// <param name="pBonusInfo">BonusInfo.</param>
		/// <param name="iSetIDToQuery">SetIDTo query.</param>
		protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery) 
		{
			PhantomArrayList<HydraSymbol> l_inPaylineSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol l_tempSymbol = null;
			int l_FSsetIDToQuery = iSetIDToQuery;
			int reelIdx, rowIdx;

			WinningLineInfo l_winningLine = new WinningLineInfo();
			l_winningLine.winningLineType = WinningLineTypes.BONUS;

			// Rows are 1-based. Hit animations are placed only for bonus symbols on reels 0 and 4.
			// Other reels still join the winning line.
			for (reelIdx = 0; reelIdx < pListReelSets.At(l_FSsetIDToQuery).GetNumberOfReels(); reelIdx++) {
				for (rowIdx = 1; rowIdx < pListReelSets.At(l_FSsetIDToQuery).GetNumberOfVisibleRowsForReel(reelIdx) + 1; rowIdx++) {
					l_tempSymbol = pListReelSets.At(l_FSsetIDToQuery).GetHydraSymbolImage(reelIdx, rowIdx);

					if (l_tempSymbol.IsBonusSymbol()) {
						l_winningLine.AddSymbolOfInterest(reelIdx, rowIdx);
						l_winningLine.SetWinningHydraSymbol(l_tempSymbol);
						l_inPaylineSymbols.Add(l_tempSymbol);

						//Set the midpositions of the hit animations here as well!!
						if (reelIdx == 0) {
							pSprite_BonusHitAnim [0].SetMidPosition (pListReelSets.At (l_FSsetIDToQuery).GetSymbolMidPosition (reelIdx, rowIdx));
						} else if (reelIdx == 4) {
							pSprite_BonusHitAnim [1].SetMidPosition (pListReelSets.At (l_FSsetIDToQuery).GetSymbolMidPosition (reelIdx, rowIdx));
						}
					}
				}
			}

			l_winningLine.winningSymbolCount = l_inPaylineSymbols.Size();
			l_winningLine.SetSymbolsInPayline(l_inPaylineSymbols);
			// The line is added to the reel set only when the bonus shows payline info, but it is
			// always stored on the bonus.
			if (pBonusInfo.bNeedsToShowPaylineInfo) {
				pListReelSets.At(l_FSsetIDToQuery).AddWinningLine(l_winningLine);
			}

			pBonusInfo.line = l_winningLine;
		}

		/// <summary>
		/// Wrapper function that initializes free-spin bonus sequence.
		/// </summary>
		protected override void InitFSTransOut()
		{
			float l_currentTime = PhantomUtil.PhantomGetTimeMS();
	
			ResetEnhancedSpinMultipliersForMiniSets (l_currentTime);

			EndPaylineCycling ();

			// The tally shows the free-spin winnings plus the pre-pay scatter offset.
			pSprite_TallyNumText.SetText (HydraUtil.GetFormattedNumberStringFromPennies (m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			pSprite_BlackBox.QueueFade(l_currentTime, 0f, 0.6f, 250f);
			pSprite_CreditsWon.QueueFade(l_currentTime, 0f, 1.0f, 250f);
			pSprite_TallyNumText.QueueFade(l_currentTime, 0f, 1.0f, 250f);

			// The tally is held for 3500 ms, fades out, and the white flash starts 150 ms later.
			// UpdateFSTransOut waits for that flash.
			l_currentTime += 3500.0f;
			pSprite_BlackBox.QueueFade(l_currentTime, 0.6f, 0f, 250f);
			pSprite_CreditsWon.QueueFade(l_currentTime, 1.0f, 0f, 250f);
			pSprite_TallyNumText.QueueFade(l_currentTime, 1.0f, 0f, 250f);

			pSprite_WhiteBox.QueueFade(l_currentTime + 150.0f, 0f, 1.0f, 250f);
			pSprite_TransitionDummy.QueueDummyAction(l_currentTime, 100.0f);
			pSprite_TransitionDummy.QueueStopSound (l_currentTime + 1500.0f, assetMap_JS.pSample_Jackpot_Stampede_Loop, false);
		}

		protected override void InitFSRetrigger() 
		{
			float l_currentTime = PhantomUtil.PhantomGetTimeMS();

			pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Retrigger.Play ();

			pSprite_MoreFS.QueueFade(l_currentTime, 0f, 1.0f, 250f);

			l_currentTime += 3500.0f;
			pSprite_MoreFS.QueueFade(l_currentTime, 1.0f, 0f, 250f);
			pSprite_TransitionDummy.QueueDummyAction(l_currentTime, 150.0f);
		}

		/// <summary>
		/// Updates the free-spin bonus sequence.
		/// </summary>
		protected override void UpdateFSTransIn()
		{
			float l_currentTime = PhantomUtil.PhantomGetTimeMS();

			AdvanceWinningLines();

			//S0
			if (JS_iSubGameState == 1 && pSprite_TransitionDummy.ActionsComplete() == true) {
				pSprite_TouchToStart.SetFadeLevel(1.0f);
				// Insta spins skip the wait for a tap.
				if (PhantomUtil.IsMouseButtonUp() == true || bInstaSpinsEnabled == true) {
					float l_flashDuration = 250.0f;
					AnimatingAEComposition l_continueToStart = assetMap_JS.pAEComp_PressToStart.Clone();
					l_continueToStart.SetPlaybackInfo(15, l_continueToStart.GetEndFrame(), l_continueToStart.GetFrameRate());

					pSprite_TouchToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(l_continueToStart, _CENTER_POINT, 1.0f);
					pSprite_TouchToStart.GetAEComp().SetCurrentFrame(15);

					pSprite_WhiteBox.QueueFade(l_currentTime, 0.0f, 1.0f, l_flashDuration);
					pSprite_WhiteBox.QueueFade(l_currentTime + l_flashDuration, 1.0f, 0.0f, l_flashDuration);
					pSprite_TransitionDummy.QueueDummyAction(l_currentTime, l_flashDuration);

					JS_iSubGameState = 2;
					pSprite_TransitionDummy.QueueStopSound (l_currentTime, assetMap_JS.pSample_Jackpot_Stampede_Intro_Loop, false);

					// The redeem button is hidden for the whole of free spins. UpdateFSTransOut
					// shows it again.
					pHydraButton_RedeemChargeButton.SetEnabled(false);
					pHydraButton_RedeemChargeButton.SetVisible(false);
					pSlotCelebrationManager.StartFreeSpinMusic ();
				}
			}

			//S1
			else if (JS_iSubGameState == 2 && pSprite_TransitionDummy.ActionsComplete() == true) {
				pSprite_Background = pSprite_Background_FS;
				pSprite_TouchToStart.StartAnimation();

				pSprite_BonusHitAnim [1].SetFadeLevel (0f);
				pSprite_BonusHitAnim [0].SetFadeLevel (0f);

				CalibrateFreeSpins();

				// Waits for 20 percent of the continue animation before fading it out.
				pSprite_TransitionDummy.QueueDummyAction(l_currentTime, pSprite_TouchToStart.GetAEComp().GetAnimationDuration() * 0.20f);

				JS_iSubGameState = 3;
			}

			//S2
			else if (JS_iSubGameState == 3 && pSprite_TransitionDummy.ActionsComplete() == true) {
				float l_fadeOutDuration = 300.0f;
				pSprite_TouchToStart.QueueFade(l_currentTime, 1.0f, 0.0f, l_fadeOutDuration);

				// Hide the possible leftover "pay for bonus" amount.
				pSlotCelebrationManager.ResetWinOffset();

				CheckPayoutStatus();
			}
		}

		public override void UpdateFreeSpinsTriggeredState()
		{
			// Free-spin mode starts only once the triggered display time has passed.
			if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered) {
				m_eGameState = GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED;

				// Remove any payline lockup.
				ClearWinningLines();

				// Transition to free spins mode.
				IsDoingFreeSpins = true;

				// Throw STARTED event.
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted(iFreeSpinWinOffset));

				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}

		/// <summary>
		/// Updates the free-spin bonus sequence.
		/// </summary>
		protected override void UpdateFSTransOut()
		{
			float l_currentTime = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_WhiteBox.ActionsComplete() == true) {
				pSprite_WhiteBox.QueueFade(l_currentTime, 1.0f, 0.0f, 250.0f);
				pHydraButton_RedeemChargeButton.SetVisible(true);
				CalibrateNormalSpins();
				pSlotCelebrationManager.StopFreeSpinMusic (250.0f);

				// Change the background back to normal state.
				pSprite_Background = pSprite_Background_BG;
				CheckPayoutStatus();
			}
		}

		protected override void UpdateFSRetrigger() 
		{
			if(pSprite_TransitionDummy.ActionsComplete() == true) {
				AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpins(), true);
				CheckPayoutStatus();
			}
		}
			
		protected override void InitUnlockMiniReelSetsBonus() 
		{
			int i;
			float l_currentTime = PhantomUtil.PhantomGetTimeMS();
			bool l_reelStacked = false;
			bool l_shouldShowWhipCrack = false;

			// Flashes are played only for reels 1 to 3, one per mini set. A full wild reel 0 or 4
			// sets l_reelStacked but shows no flash.
			for (i = 0; i < iReelCount; i++) {
				if (bHasFullReelWildsLanded [i]) {
					l_reelStacked = true;
					if (i == 1) {
						pSprite_ReelFlashes [0].QueueFade (l_currentTime, 0f, 1f, 200f);
						pSprite_ReelFlashes [0].QueueStartAnimation (l_currentTime);
					} else if (i == 2) {
						pSprite_ReelFlashes [1].QueueFade (l_currentTime, 0f, 1f, 200f);
						pSprite_ReelFlashes [1].QueueStartAnimation (l_currentTime);
					} else if (i == 3) {
						pSprite_ReelFlashes [2].QueueFade (l_currentTime, 0f, 1f, 200f);
						pSprite_ReelFlashes [2].QueueStartAnimation (l_currentTime);
					}
				}
			}

			if (l_reelStacked) {
				pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Activate_SFX.Play ();
			}

			l_currentTime += 1000.0f;
			// State 10 is entered after a 1 s wait, which lets the flashes play.
			pSprite_SuperChargedDummyTimer.QueueDummyAction(l_currentTime, 10.0f);
			JS_iSubGameState = 10;	//Step 10

			//Whip-crack Sound if any full wild reel has a super wild
			for (i = 0; i < iReelCount; i++) {
				if (bHasFullReelWildsLanded [i]) {
					l_shouldShowWhipCrack = HasSuperWildInReel (i);
					if (l_shouldShowWhipCrack) {
						break;
					}
				}
			}

			if (l_shouldShowWhipCrack) {
				assetMap_JS.pSample_Jackpot_Stampede_HeeYa.Play ();
				// The whip crack is queued to follow the "hee-ya" sample.
				pSprite_SuperWildDummyTimer.QueuePlaySound (PhantomUtil.PhantomGetTimeMS() + assetMap_JS.pSample_Jackpot_Stampede_HeeYa.GetSampleLength (), assetMap_JS.pSample_Jackpot_Stampede_Whip_Crack);
			}
		}

		protected override void UpdateUnlockMiniReelSetsBonus() 
		{
			// Each step waits for the dummy timer, so queued delays of 250 ms or the wild-reel
			// offset set the pacing between unlocks.
			if (pSprite_SuperChargedDummyTimer.ActionsComplete() == false) {
				return;			
			}

			int i;
			float l_currentTime = PhantomUtil.PhantomGetTimeMS();
			for (i = 0; i < 3; i++) {
				pSprite_ReelFlashes[i].SetFadeLevel(0f);
			}

			switch (JS_iSubGameState) {
			case 10:
				JS_iSubGameState = 11;
				break;
			case 11:
				// The left mini board is unlocked when the lock flag for the active mode's set is
				// clear (1 in the base game, 5 in free spins). Its multiplier goes up only if reel
				// 1 was full of wilds. Reels 2 and 3 drive the middle and right boards in the same
				// way.
				if ((!bIsMiniSetLocked [1] && GetAppropriateReelSet().GetReelSetID() == 0) || (!bIsMiniSetLocked [5] && GetAppropriateReelSet().GetReelSetID() == 4)) {
					pSprite_ReelFlashes [0].QueuePlaySound (l_currentTime, pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Increase_End);
					pSprite_MiniSetsLockScreens [0].SetFadeLevel (0f);

					if (bHasFullReelWildsLanded [1]) {
						IncrementMultiplierForReelSet(1, 0f);
					}
					pSprite_SuperChargedDummyTimer.QueueDummyAction (l_currentTime, 250f);
				}
				JS_iSubGameState = 12;
				break;
			case 12:
				if ((!bIsMiniSetLocked [2] && GetAppropriateReelSet().GetReelSetID() == 0) || (!bIsMiniSetLocked [6] && GetAppropriateReelSet().GetReelSetID() == 4)) {
					pSprite_ReelFlashes [1].QueuePlaySound (l_currentTime, pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Increase_End);
					pSprite_MiniSetsLockScreens [1].SetFadeLevel (0f);

					if (bHasFullReelWildsLanded [2]) {
						IncrementMultiplierForReelSet(2, 0f);
					}
					pSprite_SuperChargedDummyTimer.QueueDummyAction (l_currentTime, 250f);
				}
				JS_iSubGameState = 13;
				break;
			case 13:
				if ((!bIsMiniSetLocked [3] && GetAppropriateReelSet().GetReelSetID() == 0) || (!bIsMiniSetLocked [7] && GetAppropriateReelSet().GetReelSetID() == 4)) {
					pSprite_ReelFlashes [2].QueuePlaySound (l_currentTime, pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Increase_End);
					pSprite_MiniSetsLockScreens [2].SetFadeLevel (0f);

					if (bHasFullReelWildsLanded [3]) {
						IncrementMultiplierForReelSet (3, 0f);
					}
					pSprite_SuperChargedDummyTimer.QueueDummyAction (l_currentTime, 250f);
				}
				JS_iSubGameState = 14;
				break;
			case 14:
				if(AnyFullWildReels() == true) {
					pSprite_SuperChargedDummyTimer.QueueDummyAction (l_currentTime, GetTimerOffSet());
				}
				JS_iSubGameState = 15;
				break;
			case 15:
				// Last step: enables redeem and shows multipliers for unlocked sets 1 to 3. These
				// are the base-game flags, even during free spins.
				bRedeemChargeShouldBeActive = true;
				for (i = 1; i < 4; i++) {
					//If the set is an unlocked super charge set, show its multiplier.
					if (IsThisSetASuperChargeSet (i)) {
						if (!bIsMiniSetLocked [i]) {
							pSprite_SuperChargedMutliplierText [i].SetFadeLevel (1f);
						}
					}
				}
				CheckPayoutStatus();
				break;
			};
		}

		protected override void InitKillReelSetsBonus()
		{
			float l_currentTime = PhantomUtil.PhantomGetTimeMS();

			int reelSetOffset = -1;

			m_i64BonusWinAmount = GetConsolationWinningsForKilledSets();

			if(!IsDoingFreeSpins) {
				reelSetOffset = 0;
			} else {
				reelSetOffset = 4;
			}

			// The text width is capped so large amounts fit on the kill symbol.
			pSprite_KillSymbolText.SetText(HydraUtil.GetFormattedNumberStringFromPennies( GetConsolationWinningsForKilledSets(), true, m_iBetPerLine >= 100, false, 1, ShowAsCash ));

			pSprite_KillSymbolText.SetDrawWithinWidth(0.048828125f);

			pSprite_KillSymbolAnimation.SetMidPosition(GetSymbolMidPosition (reelSetOffset, 4, GetSymbolRowOnReel (reelSetOffset, 4, GetKillMultiplierSymbol ())));
			PhantomPoint l_symbolMiddle = pSprite_KillSymbolAnimation.GetMidPosition();

			// The offset places the amount text and the tally meter just below the kill symbol's
			// centre.
			l_symbolMiddle = new PhantomPoint(l_symbolMiddle.x + 0.001953125f, l_symbolMiddle.y + 0.052083332f);
			pSprite_KillSymbolText.SetMidPosition(l_symbolMiddle);
			pSprite_KillSymbolTally.SetMidPosition (l_symbolMiddle);

			// If all mini reel sets are locked, do not play the kill symbol animations/sfx.
			if(!AreAllMiniReelSetsLocked()) {
				pSprite_KillSymbolAnimation.QueueFade(l_currentTime, 0.0f, 1.0f, 10.0f);
				pSprite_KillSymbolAnimation.QueueStartAnimation(l_currentTime);
				pSprite_KillSymbolAnimation.QueueStopAnimation (l_currentTime + pSprite_KillSymbolAnimation.GetAEComp().GetAnimationDuration () * 0.75f);

				// Queue Spin Kill SFX.
				if(pSample_KillSymbolSFX != null) {
					pSprite_KillSymbolAnimation.QueuePlaySound(l_currentTime, pSample_KillSymbolSFX);
				}
			}
				// The paid amount appears at half the kill sample's length. If every mini set is
				// locked, no kill animation plays and a fixed 937.5 ms is used instead.
				float durationForPayRecognize = (pSample_KillSymbolSFX.GetAssetDuration () * 0.5f);
			if (AreAllMiniReelSetsLocked ()) {
				durationForPayRecognize = 937.5f;
				pSprite_KillSymbolTally.QueueFade(l_currentTime + durationForPayRecognize, 0f, 1f, 50.0f);
			} else {
				pSprite_KillSymbolTally.QueueFade(l_currentTime + (durationForPayRecognize * 0.75f), 0f, 1f, 1f);
			}


			pSprite_KillSymbolText.QueueFade(l_currentTime + durationForPayRecognize, 0f, 1f, 50.0f);
			pSprite_KillSymbolText.QueuePlaySound (l_currentTime + durationForPayRecognize, pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Increase_End, false);

			//Assign to end out paid value.
			pSprite_KillSymbolTally.QueueFade (l_currentTime + (durationForPayRecognize + 3000f), 1f, 0f, 100.0f);
			//Assign to end out paid value.
			pSprite_KillSymbolText.QueueFade (l_currentTime + (durationForPayRecognize + 3000f), 1f, 0f, 100.0f);

			JS_iSubGameState = 4;	//Step off

			pSprite_SuperChargedDummyTimer.QueueDummyAction(l_currentTime, durationForPayRecognize);	//Duration of KILL animation.
		}

		protected bool AreAllMiniReelSetsLocked() {
			bool retVal = false;
			// True only when every mini set in both modes (1 to 3 and 5 to 7) is locked.
			if (bIsMiniSetLocked[1] && bIsMiniSetLocked[2] && bIsMiniSetLocked[3] && bIsMiniSetLocked[5] && bIsMiniSetLocked[6] && bIsMiniSetLocked[7]) {
				retVal = true;
			}
			return retVal;
		}

		protected override void UpdateKillReelSetsBonus()
		{
			int i;
			float l_currentTime = PhantomUtil.PhantomGetTimeMS();

			if (JS_iSubGameState == 4 && pSprite_SuperChargedDummyTimer.ActionsComplete() == true) {
				//Only play KILL SFX when Mini Reels are not all locked.
				if (!AreAllMiniReelSetsLocked ()) {
					pSprite_RedeemPanel.QueuePlaySound (l_currentTime, pAssetMap_SuperChargedReels.pSample_Super_Charged_Reels_Kill_Animation);
				}
				//Kill Reel Set Anims
				if (!IsDoingFreeSpins) 
				{
					// The explosion is played only on mini sets that are unlocked and able to spin
					// in the current mode.
					if(IsSuperChargedSetAvailableForSpinning(1)) 
					{
						KillReelSetAnimAtTarget(0);
					}
					if(IsSuperChargedSetAvailableForSpinning(2)) 
					{
						KillReelSetAnimAtTarget(1);
					}
					if(IsSuperChargedSetAvailableForSpinning(3)) 
					{
						KillReelSetAnimAtTarget(2);
					}
				}
				else
				{
					if(IsSuperChargedSetAvailableForSpinning(5)) 
					{
						KillReelSetAnimAtTarget(0);
					}
					if(IsSuperChargedSetAvailableForSpinning(6)) 
					{
						KillReelSetAnimAtTarget(1);
					}
					if(IsSuperChargedSetAvailableForSpinning(7)) 
					{
						KillReelSetAnimAtTarget(2);
					}
				}

				bRedeemChargeShouldBeActive = false;
				for (i = 0; i < iReelCount; i++) {
					bHasFullReelWildsLanded[i] = false;
				}

				// After a kill every set is locked again in both modes, all multipliers are reset
				// and the full-wild flags are cleared.
				for (i = 0; i < 8; i++) {
					bIsMiniSetLocked[i] = true;
				}

				ResetAndClearMultipliersForMiniSets();

				JS_iSubGameState = 5;
				pSprite_SuperChargedDummyTimer.QueueDummyAction(l_currentTime, 450.0f);
			}

			// State 5 hands each frame to the base kill update.
			if(JS_iSubGameState == 5) {
				base.UpdateKillReelSetsBonus(); //Lock Down for Kill Animation
				HideMiniSetWinAmount ();
			}
		}

		protected override void UpdateRedeemButtonBonus()
		{
			// State 4 shows the in-panel buttons, then waits for state 7, which is set elsewhere
			// once a choice is made.
			if(iSubGameState == 4 && pSprite_SuperChargedDummyTimer.ActionsComplete() == true) {
				pHydraButton_InPanelRedeemCharge.SetEnabled(true);
				pHydraButton_InPanelReturnToGame.SetEnabled(true);
				pHydraButton_InPanelReturnToGame.SetVisible(true);
				pHydraButton_InPanelRedeemCharge.SetVisible(true);
				iSubGameState = 6;
			} else if(iSubGameState == 7 && pSprite_SuperChargedDummyTimer.ActionsComplete() == true) {
				if(bHasPressedPanelRedeemCharge == true) {
					if(!IsDoingFreeSpins) {
						pListReelSets.At(0).EndPaylineCycle();
						pListReelSets.At(1).EndPaylineCycle();
						pListReelSets.At(2).EndPaylineCycle();
						pListReelSets.At(3).EndPaylineCycle();

						((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).ResetMiniSetWinnings();
					} else {
						pListReelSets.At(4).EndPaylineCycle();
						pListReelSets.At(5).EndPaylineCycle();
						pListReelSets.At(6).EndPaylineCycle();
						pListReelSets.At(7).EndPaylineCycle();

						((HydraSuperChargedReelsCelebrationsHD)pSlotCelebrationManager).ResetMiniSetWinnings();
					}

					AddLinePayForRedeemPanelFunction();
					// The redeem payout takes the accumulated bonus win, which is then zeroed so
					// it is not paid twice.
					lRedeemChargePayout = m_i64BonusWinAmount;
					m_i64BonusWinAmount = 0;
					m_bNeedToCheckPayoutStatus = true;

					HideMiniSetWinAmount();
					AddBroadcastSpecialEventBonusRoundToQueue(GetRelevantTaskQueue());
				} else {
					m_i64BonusWinAmount = 0;
					if(!IsDoingFreeSpins) {
						pListReelSets.At(0).EndPaylineCycle();
						pListReelSets.At(1).EndPaylineCycle();
						pListReelSets.At(2).EndPaylineCycle();
						pListReelSets.At(3).EndPaylineCycle();
					} else {
						pListReelSets.At(4).EndPaylineCycle();
						pListReelSets.At(5).EndPaylineCycle();
						pListReelSets.At(6).EndPaylineCycle();
						pListReelSets.At(7).EndPaylineCycle();
					}
				}

				SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
				// CheckPayoutStatus runs with the free-spin flag set, and afterwards the flag is
				// set back to the value it had before.
				bool bWasDoingFreeSpins = IsDoingFreeSpins;
				IsDoingFreeSpins = true;
				CheckPayoutStatus();
				IsDoingFreeSpins = bWasDoingFreeSpins;
			}
		}

		/// <summary>
		/// Updates any specific game objects.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			pSprite_Background.Update();
			pSprite_ReelFrame.Update();
			pSprite_BlackBox.Update();
			pSprite_TouchToStart.Update();
			pSprite_MoreFS.Update();
			pSprite_CreditsWon.Update();
			pSprite_TallyNumText.Update();
			pSprite_KillSymbolTally.Update ();
			pSprite_WhiteBox.Update();
			pSprite_SuperWildDummyTimer.Update ();
			for (int i = 0; i < pSprite_BonusHitAnim.Length; i++) {
				pSprite_BonusHitAnim[i].Update(); 
			}
		}

		public override void RenderReelPlateLayer()
		{
			// The background is drawn first, then the frame, so reels sit on top of both.
			pSprite_Background.Draw();
			pSprite_ReelFrame.Draw ();
		}

		// After reel symbol layer...
		public override void RenderSymbolOverlayLayer()
		{
			// Hit animations draw before the base overlays, and the kill tally and text draw after
			// them.
			for (int i = 0; i < pSprite_BonusHitAnim.Length; i++) {
				pSprite_BonusHitAnim[i].Draw();
			}

			base.RenderSymbolOverlayLayer ();
			pSprite_KillSymbolTally.Draw ();
			pSprite_KillSymbolText.Draw ();
		}

		// Before symbol layer...
		public override void RenderPreSymbolLayer()
		{
			for(int i = 0; i < pSprite_ReelFlashes.Length; i++) {
				pSprite_ReelFlashes[i].Draw();
			}

			base.RenderPreSymbolLayer();
		}

		// After everything else... overlays and panels and stuff
		public override void RenderGameOverlay()
		{
			// Draw order sets the stacking: panel, then dimming box, then the free-spin overlays,
			// with the white flash on top of everything.
			for (int i = 0; i < pSprite_KillReelSetAnims.Length; i++) {
				pSprite_KillReelSetAnims [i].Draw ();
			}

			pSprite_RedeemPanel.Draw();
			pHydraButton_InPanelRedeemCharge.Draw(null);
			pHydraButton_InPanelReturnToGame.Draw(null);
			pSprite_RedeemPanelText.Draw();
			pSprite_BlackBox.Draw ();
			pSprite_TouchToStart.Draw();
			pSprite_MoreFS.Draw();
			pSprite_CreditsWon.Draw();
			pSprite_TallyNumText.Draw();
			pSprite_WhiteBox.Draw();
		}

		/// <summary>
		/// Gets whether the game uses collectables.
		/// </summary>
		/// <returns>Whether the collectables are enabled or not.</returns>
		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			// Set the info for reels where spin symbols are (15)
			collectableInfo.SetReelSetInfo(0, 15, -1);
			// The set used during free spins mode (after info checked, copies over to normal set)
			collectableInfo.SetReelSetInfo(4, 15, 92);

			// Set the filters for the mini reel sets within the collectable column filter table.
			for (int filterIndex = 0; filterIndex < 5; filterIndex += 1) {
				// Adds the same filter value to every reel of all six mini sets.
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, filterIndex, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, filterIndex, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, filterIndex, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(5, filterIndex, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(6, filterIndex, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(7, filterIndex, 63);
			}
		}

		/// <summary>
		/// Initializes the cheat window. If no overrides are provided, cheats for free spins are surpressed.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			int i,j;
			int[][][] l_cheatArray = new int[8][][];

			// Eight sets of five reels, each with one stop position.
			for(i = 0; i < 8; i++) {
				l_cheatArray[i] = new int[5][];
				for(j = 0; j < 5; j++) {
					l_cheatArray[i][j] = new int[1];
				}
			}

			if (!IsDoingFreeSpins) {
				// These values are reel stop positions, so they only make sense for the current
				// reel strips in the math data.
				l_cheatArray[0][0][0] = 38;
				l_cheatArray[0][1][0] = 41;
				l_cheatArray[0][2][0] = 115;
				l_cheatArray[0][3][0] = 44;
				l_cheatArray[0][4][0] = 184;

				pCheatWindow.ActivateFreeSpinCheat(l_cheatArray);
			} else {
				l_cheatArray[4][0][0] = 32;
				l_cheatArray[4][1][0] = 78;
				l_cheatArray[4][2][0] = 23;
				l_cheatArray[4][3][0] = 89;
				l_cheatArray[4][4][0] = 195;
				pListReelSets.At (4).CheatAllReels (l_cheatArray [4]);
				pListReelSets.At (4).SetReelsToCheat ();

				pCheatWindow.ActivateFreeSpinCheat(l_cheatArray);
			}

			//Add in new cheats right here and don't forget to update the math class with the additional reel strips as well.
			pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);
			pCheatWindow.AddCustomCheat("Kill Free Spins", KillFreeSpins, true);
			pCheatWindow.AddCustomCheat("Trigger BigWin", TriggerBigWin, true);
			pCheatWindow.AddCustomCheat("Spin Mini Reels", GaffToGreenTrumpet, true);
			pCheatWindow.AddCustomCheat("Kill Mini Reels", GaffToRedTrumpet, false);
			pCheatWindow.AddCustomCheat("Wilds and Scatter", WildsAndScatter, true);
			pCheatWindow.AddCustomCheat("Charge The Reels", ChargeTheReels, true);
			pCheatWindow.AddCustomCheat("Cheat Placeholder", CheatDummyPlaceholder, true);
			pCheatWindow.AddCustomCheat ("Super Charge The Reels", SuperChargeTheReels, true);
		}

		private void CheatDummyPlaceholder(ButtonEvent e) {

		}

		private void CheatKillBankRoll(ButtonEvent e)
		{
			// Credits are set to the largest total bet, which the cheat spin then takes, leaving
			// the bankroll empty.
			m_iCredits = GetMaxTotalBetAmount(true); 
			//All credits are removed when using a cheat from spinning normally, thus we need to invert that amount
			// just to make it appear 100% accurately that we have lost the bankroll.
		}

		private void KillFreeSpins(ButtonEvent e) {
			//Lazy cheat to only get a single free spin.
			if (m_iNumberOfFreeSpins > 1) {
				m_iNumberOfFreeSpins = 1;
			}
		}

		private void GaffToGreenTrumpet(ButtonEvent e) {
			HydraReelSet l_tempCheatSet;

			if (!IsDoingFreeSpins) {
				l_tempCheatSet = pListReelSets.At (0);
			} else {
				l_tempCheatSet = pListReelSets.At (4);
			}

			int j;
			int[][] l_cheatArray = new int[5][];

			// Arrays are made for the active set's reel count. The fixed size of 5 limits a set to
			// at most five reels.
			for (j = 0; j < l_tempCheatSet.GetNumberOfReels(); j ++) {
				l_cheatArray[j] = new int[1];
			}

			if (!IsDoingFreeSpins) {
				l_cheatArray [0] [0] = 76;
				l_cheatArray [1] [0] = 26;
				l_cheatArray [2] [0] = 43;
				l_cheatArray [3] [0] = 99;
				l_cheatArray [4] [0] = 606;
			} else {
				l_cheatArray [0] [0] = 72;
				l_cheatArray [1] [0] = 15;
				l_cheatArray [2] [0] = 6;
				l_cheatArray [3] [0] = 33;
				l_cheatArray [4] [0] = 82;
			}

			// Reels are positioned directly first, then the stops are stored as the cheat for the
			// next spin.
			for (j = 0; j < l_tempCheatSet.GetNumberOfReels(); j++) {
				l_tempCheatSet.GetReel (j).SetReelPosition (l_cheatArray [j] [0]);
			}

			if (!IsDoingFreeSpins) {
				pListReelSets.At (0).CheatAllReels (l_cheatArray);
				pListReelSets.At (0).SetReelsToCheat ();
			} else {
				pListReelSets.At (4).CheatAllReels (l_cheatArray);
				pListReelSets.At (4).SetReelsToCheat ();
			}
		}

		private void SuperChargeTheReels (ButtonEvent e) {
			HydraReelSet l_tempCheatSet;

			if (!IsDoingFreeSpins) {
				l_tempCheatSet = pListReelSets.At (0);
			} else {
				l_tempCheatSet = pListReelSets.At (4);
			}

			int j;
			int[][] l_cheatArray = new int[5][];

			for (j = 0; j < l_tempCheatSet.GetNumberOfReels(); j ++) {
				l_cheatArray[j] = new int[1];
			}

			if (!IsDoingFreeSpins) {
				l_cheatArray [0] [0] = 76;
				l_cheatArray [1] [0] = 6;
				l_cheatArray [2] [0] = 27;
				l_cheatArray [3] [0] = 84;
				l_cheatArray [4] [0] = 412;
			} else {
				l_cheatArray [0] [0] = 72;
				l_cheatArray [1] [0] = 18;
				l_cheatArray [2] [0] = 9;
				l_cheatArray [3] [0] = 37;
				l_cheatArray [4] [0] = 129;
			}

			for (j = 0; j < l_tempCheatSet.GetNumberOfReels(); j++) {
				l_tempCheatSet.GetReel (j).SetReelPosition (l_cheatArray [j] [0]);
			}

			if (!IsDoingFreeSpins) {
				pListReelSets.At (0).CheatAllReels (l_cheatArray);
				pListReelSets.At (0).SetReelsToCheat ();
			} else {
				pListReelSets.At (4).CheatAllReels (l_cheatArray);
				pListReelSets.At (4).SetReelsToCheat ();
			}
		}

		private void ChargeTheReels (ButtonEvent e) {
			HydraReelSet l_tempCheatSet;

			if (!IsDoingFreeSpins) {
				l_tempCheatSet = pListReelSets.At (0);
			} else {
				l_tempCheatSet = pListReelSets.At (4);
			}

			int j;
			int[][] l_cheatArray = new int[5][];

			for (j = 0; j < l_tempCheatSet.GetNumberOfReels(); j ++) {
				l_cheatArray[j] = new int[1];
			}

			if (!IsDoingFreeSpins) {
				l_cheatArray [0] [0] = 76;
				l_cheatArray [1] [0] = 7;
				l_cheatArray [2] [0] = 28;
				l_cheatArray [3] [0] = 85;
				l_cheatArray [4] [0] = 412; 
			} else {
				l_cheatArray [0] [0] = 72;
				l_cheatArray [1] [0] = 48;
				l_cheatArray [2] [0] = 10;
				l_cheatArray [3] [0] = 55;
				l_cheatArray [4] [0] = 129;
			}

			for (j = 0; j < l_tempCheatSet.GetNumberOfReels(); j++) {
				l_tempCheatSet.GetReel (j).SetReelPosition (l_cheatArray [j] [0]);
			}

			if (!IsDoingFreeSpins) {
				pListReelSets.At (0).CheatAllReels (l_cheatArray);
				pListReelSets.At (0).SetReelsToCheat ();
			} else {
				pListReelSets.At (4).CheatAllReels (l_cheatArray);
				pListReelSets.At (4).SetReelsToCheat ();
			}
		}

		private void GaffToRedTrumpet(ButtonEvent e) {
			int i;

			HydraReelSet l_tempCheatSet = pListReelSets.At(0);
			int[][] l_cheatArray = new int[5][];

			for(i = 0; i < l_tempCheatSet.GetNumberOfReels(); i++) {
				l_cheatArray[i] = new int[1];
			}

			// Only works in the base game; during free spins this cheat does nothing.
			if (!IsDoingFreeSpins) {
				l_cheatArray [0] [0] = 76;
				l_cheatArray [1] [0] = 26;
				l_cheatArray [2] [0] = 43;
				l_cheatArray [3] [0] = 99; 
				l_cheatArray [4] [0] = 734;

				for (i = 0; i < l_tempCheatSet.GetNumberOfReels ();i ++) 
				{
					l_tempCheatSet.GetReel (i).SetReelPosition (l_cheatArray [i] [0]);
				}
				pListReelSets.At (0).CheatAllReels (l_cheatArray);
				pListReelSets.At (0).SetReelsToCheat ();
			}
		}

		private void TriggerBigWin(ButtonEvent e) {
			HydraReelSet l_tempCheatSet;

			if (!IsDoingFreeSpins) {
				l_tempCheatSet = pListReelSets.At (0);
			} else {
				l_tempCheatSet = pListReelSets.At (4);
			}

			int j;
			int[][] l_cheatArray = new int[5][];

			for (j = 0; j < l_tempCheatSet.GetNumberOfReels(); j ++) {
				l_cheatArray[j] = new int[1];
			}

			if (!IsDoingFreeSpins) {
				l_cheatArray [0] [0] = 66;
				l_cheatArray [1] [0] = 18;
				l_cheatArray [2] [0] = 115;
				l_cheatArray [3] [0] = 3;
				l_cheatArray [4] [0] = 405;
			} else {
				l_cheatArray [0] [0] = 70;
				l_cheatArray [1] [0] = 9;
				l_cheatArray [2] [0] = 84;
				l_cheatArray [3] [0] = 23;
				l_cheatArray [4] [0] = 62;
			}

			for (j = 0; j < l_tempCheatSet.GetNumberOfReels(); j++) {
				l_tempCheatSet.GetReel (j).SetReelPosition (l_cheatArray [j] [0]);
			}

			if (!IsDoingFreeSpins) {
				pListReelSets.At (0).CheatAllReels (l_cheatArray);
				pListReelSets.At (0).SetReelsToCheat ();
			} else {
				pListReelSets.At (4).CheatAllReels (l_cheatArray);
				pListReelSets.At (4).SetReelsToCheat ();
			}
		}

		private void WildsAndScatter(ButtonEvent e) {
			HydraReelSet l_tempCheatSet;

			if (!IsDoingFreeSpins) {
				l_tempCheatSet = pListReelSets.At (0);
			} else {
				l_tempCheatSet = pListReelSets.At (4);
			}
				
			int j;
			int[][] l_cheatArray = new int[5][];

			for (j = 0; j < l_tempCheatSet.GetNumberOfReels(); j ++) {
				l_cheatArray[j] = new int[1];
			}

			if (!IsDoingFreeSpins) {
				// Wild 12, Scatter 14
				l_cheatArray [0] [0] = l_tempCheatSet.GetReel (0).GetRandomReelStopForDesiredLandingSymbol (14);
				l_cheatArray [1] [0] = l_tempCheatSet.GetReel (1).GetRandomReelStopForDesiredLandingSymbol (12);
				l_cheatArray [2] [0] = l_tempCheatSet.GetReel (2).GetRandomReelStopForDesiredLandingSymbol (12);
				l_cheatArray [3] [0] = l_tempCheatSet.GetReel (3).GetRandomReelStopForDesiredLandingSymbol (12);
				l_cheatArray [4] [0] = l_tempCheatSet.GetReel (4).GetRandomReelStopForDesiredLandingSymbol (14);
			} else {
				l_cheatArray [0] [0] = l_tempCheatSet.GetReel (0).GetRandomReelStopForDesiredLandingSymbol (14);
				l_cheatArray [1] [0] = l_tempCheatSet.GetReel (1).GetRandomReelStopForDesiredLandingSymbol (12);
				l_cheatArray [2] [0] = l_tempCheatSet.GetReel (2).GetRandomReelStopForDesiredLandingSymbol (12);
				l_cheatArray [3] [0] = l_tempCheatSet.GetReel (3).GetRandomReelStopForDesiredLandingSymbol (12);
				l_cheatArray [4] [0] = l_tempCheatSet.GetReel (4).GetRandomReelStopForDesiredLandingSymbol (14);
			}
			
			for (j = 0; j < l_tempCheatSet.GetNumberOfReels(); j++) {
				l_tempCheatSet.GetReel (j).SetReelPosition (l_cheatArray [j] [0]);
			}

			if (!IsDoingFreeSpins) {
				pListReelSets.At (0).CheatAllReels (l_cheatArray);
				pListReelSets.At (0).SetReelsToCheat ();
			} else {
				pListReelSets.At (4).CheatAllReels (l_cheatArray);
				pListReelSets.At (4).SetReelsToCheat ();
			}

		}
			
		/// <summary>
		/// Gets a new instance of a hydra pay chart.
		/// </summary>
		/// <returns>The new hydra pay chart object.</returns>
		protected override HydraPaychart GetNewHydraPaychart()
		{
            return new HydraOnDemandPaychart("JackpotStampede");
		}
			
		/// <summary>
		/// Initializes the pay charts.
		/// </summary>
		public override void InitPaycharts()
		{
			m_pPaychartObject = GetNewHydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(assetMap_JS.Coords.GetRect(0));
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}

		/// <summary>
		/// Handles the show paychart event
		/// </summary>
		public override void HandleShowPaycharts(SlotEvent e)
		{
			// Stored before disabling so HandleReturnToGamePaychart can restore the exact state.
			bIsRedeemButtonEnabledBeforeOpenPaychart = pHydraButton_RedeemChargeButton.GetEnabled();
			bRedeemChargeShouldBeActive = false;
	
			pHydraButton_RedeemChargeButton.SetEnabled(false);
			pHydraButton_RedeemChargeButton.SetVisible(false);
		}

		/// <summary>
		/// Handles the next paychart event
		/// </summary>
		public override void HandleNextPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		/// <summary>
		/// Handles the previous paychart event
		/// </summary>
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		/// <summary>
		/// Handles the return to game paychart event
		/// </summary>
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
			bRedeemChargeShouldBeActive = bIsRedeemButtonEnabledBeforeOpenPaychart;
			pHydraButton_RedeemChargeButton.SetEnabled(bIsRedeemButtonEnabledBeforeOpenPaychart);
			pHydraButton_RedeemChargeButton.SetVisible(true);
		}

		protected override void EndPaylineCycling() {
			// Checks all eight sets and stops the animations only on symbols in current wins of
			// active sets. The kill readouts are also cleared, since the base cleanup doesn't
			// touch them.
			for (int setIdx = 0; setIdx < 8; setIdx++) {
				if (pListReelSets.At(setIdx).GetIsActive()) {
					int totalWins;
					int symbolsInWin;
					
					PhantomArrayList<WinningLineInfo> l_currentWins = pListReelSets.At(setIdx).GetCurrentWinningLines();
					for (totalWins = 0; totalWins < l_currentWins.Size(); totalWins++) {
						WinningLineInfo l_currentWin = l_currentWins.At(totalWins);
						for (symbolsInWin = 0; symbolsInWin < l_currentWin.winningSymbolCount; symbolsInWin++) {
							HydraSymbol l_finalSymbol = l_currentWin.GetSymbolsInPayline().At(symbolsInWin);
							l_finalSymbol.StopAnimation();
						}
					}
				}
			}

			pSprite_KillSymbolText.ClearActionsQueue ();
			pSprite_KillSymbolText.SetFadeLevel (0f);
			pSprite_KillSymbolTally.ClearActionsQueue ();
			pSprite_KillSymbolTally.SetFadeLevel (0f);

			base.EndPaylineCycling ();
		}

		public override void HandleReelLandedEvent (int iSetID, int iReelID) {
			base.HandleReelLandedEvent (iSetID, iReelID);
			PlayBonusSymbolHitAnimation (iSetID, iReelID);

		}


		private void PlayBonusSymbolHitAnimation(int iSetID, int iReelID) {
			int reelRowIdx;
			HydraReelSet l_currentReelSet = pListReelSets.At (iSetID);
			for (reelRowIdx = 1; reelRowIdx <= iRowCountVisible; reelRowIdx++) {
				if(l_currentReelSet.GetHydraSymbolImage(iReelID, reelRowIdx).IsBonusSymbol()) {
					float hitAnimInterval = 200.0f;
					// Starts 250 ms after landing: a 200 ms interval plus 50 ms.
					float startPlayBack = PhantomUtil.PhantomGetTimeMS() + hitAnimInterval + 50.0f;
					float hitAnimDuration = assetMap_JS.pAEComp_HitBonus.GetAnimationDuration();

					// A later reel's hit animation plays only if reel 0 also holds a bonus. In the
					// base game it fades out right away and only flags the delay bonus; in free
					// spins it stays for its whole length.
					if(iReelID > 0) {
						if (ReelContainsBonusSymbol (iSetID, 0)) {
							pSprite_BonusHitAnim [1].SetMidPosition (l_currentReelSet.GetSymbolMidPosition (iReelID, reelRowIdx));
							pSprite_BonusHitAnim [1].QueueFade (startPlayBack, 0f, 1f, 1.0f);
							pSprite_BonusHitAnim [1].QueueStartAnimation (startPlayBack);
							if (!IsDoingFreeSpins) {
								pSprite_BonusHitAnim [1].QueueFade (startPlayBack, 1f, 0f, 1.0f);
							} else {
								pSprite_BonusHitAnim [1].QueueFade (startPlayBack + hitAnimDuration, 1f, 0f, 1.0f);
							}

							bIsLastReelPlayingHitAnimation = true;
						}
					} else {
						pSprite_BonusHitAnim [0].SetMidPosition (l_currentReelSet.GetSymbolMidPosition (iReelID, reelRowIdx));
						pSprite_BonusHitAnim [0].QueueFade (startPlayBack, 0f, 1f, 1.0f);
						pSprite_BonusHitAnim [0].QueueStartAnimation (startPlayBack);
						pSprite_BonusHitAnim [0].QueueFade (startPlayBack + hitAnimDuration, 1f, 0f, 0.5f);
					}


				}
			}
		}

		protected override void ResetSpinBasedVariables()
		{
			// Kill readouts are cleared before the base reset, and the hit animations and labels
			// after it.
			pSprite_KillSymbolTally.ClearActionsQueue ();
			pSprite_KillSymbolTally.SetFadeLevel (0f);
			pSprite_KillSymbolText.SetFadeLevel (0f);
			
			base.ResetSpinBasedVariables();

			bIsLastReelPlayingHitAnimation = false;
			for(int i = 0; i < pSprite_BonusHitAnim.Length; i++) {
				pSprite_BonusHitAnim[i].ClearActionsQueue();
				pSprite_BonusHitAnim[i].StopAnimation();
				pSprite_BonusHitAnim[i].SetFadeLevel(0f);
			}
			HideMiniSetWinAmount ();
			iTotalWildReels = 0;
		}

		protected override void HandleShowWinningLine(SlotEvent e)
		{
			SlotEventShowWinningLine l_showPaylineEvent = (SlotEventShowWinningLine)e;
			WinningLineInfo l_showPayline = l_showPaylineEvent.winningLines.At(l_showPaylineEvent.currentShowingIndex);

			// The hit animations show only while a bonus line, or a line for symbol 14, is
			// displayed.
			if(l_showPayline.winningLineType == WinningLineTypes.BONUS || (l_showPayline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && l_showPayline.IsWinningSymbolType(14))) {
				pSprite_BonusHitAnim[0].SetFadeLevel(1f);
				pSprite_BonusHitAnim[1].SetFadeLevel(1f);
			} else {
				pSprite_BonusHitAnim[0].SetFadeLevel(0f);
				pSprite_BonusHitAnim[1].SetFadeLevel(0f);
			}

			base.HandleShowWinningLine(e);
		}


		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);
			// The math model's cheat flag follows the global setting whenever cheating is toggled.
			if(mathModel != null) {
				((JackpotStampedeMathModel)mathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
	}
}
