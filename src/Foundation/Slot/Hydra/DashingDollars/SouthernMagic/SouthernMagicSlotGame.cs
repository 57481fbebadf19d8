/*
 * Builds a five-reel slot game on the Dashing Dollars base. It loads its own asset bundle, builds
 * separate main and free-spin symbol sets for reel sets 0 and 1, and configures paylines,
 * paycharts and overlay sprites. As reels land it counts how many reels show a bonus-flagged
 * symbol, and that count decides free-spin triggers, retriggers and the number of spins awarded.
 * During free spins, wilds found in the top or bottom row are recorded per reel in _iMoveWildRow.
 * These recorded wilds and any five-of-a-kind lines queue two extra pre-pay bonuses, ids 6 and 7,
 * which run on a dummy timer until their animations finish. InitAssetBundles must run before any
 * method that reads _assetMap_SouthernMagic, and InitMathModel must run before InitSymbolLists,
 * which reads symbol pays from the model; the cheat buttons only flip flags on that math model.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.SouthernMagic
{
    using System.Collections.Generic;
    
    using Unity.IL2CPP.CompilerServices;
    /// <summary>
    /// These IL2CPP options turn off generated null, array-bounds and divide-by-zero checks for the
    /// whole class, so every reel, row and symbol index used below must already be in range.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class SouthernMagicSlotGame : HydraDashingDollarsSlotGame
    {
		/// <summary>
		/// Number of bounces passed to QueueMoveBounce when a moving wild slides one symbol toward
		/// the middle row.
		/// </summary>
		const int _WILDMOVE_BOUNCE_COUNT = 1;
		/// <summary>
		/// Length of the moving-wild slide, in the same millisecond clock that
		/// PhantomUtil.PhantomGetTimeMS returns.
		/// </summary>
		const float _WILDMOVE_DURATION = 1000f;
		
		/// <summary>
		/// Both values are set in InitSymbolLists. The bounce distance is 20% of the symbol height,
		/// so a 200-unit-tall symbol bounces 40 units.
		/// </summary>
		float 
			_fWildMoveBounceDistance,
			_fSymbolHeight;
		
		/// <summary>
		/// Indexed by symbol id (0 to _iGAME_NOOFSYMBOLS - 1). The Main array feeds reel set 0 and
		/// the Free array feeds reel set 1, so each set can carry different animation, wild and pay
		/// settings.
		/// </summary>
		HydraSymbol[]
			_pSymbols_Main,
			_pSymbols_Free;
		
		SouthernMagicAssetMap
			_assetMap_SouthernMagic;
		
		/// <summary>
		/// Counts reels, not symbols: HandleReelLandedEvent adds one per landed reel that shows at
		/// least one bonus-flagged symbol. It is reset to 0 every spin.
		/// </summary>
		int
			_iNumBonusLanded;
		
		/// <summary>
		/// One entry per reel. It holds the row (1 or 3) where a free-spin wild was detected, and
		/// -1 once ResetMovingWildVariables has cleared it. Note that the entries start as 0 when
		/// the array is allocated, not -1.
		/// </summary>
		int[]
			_iMoveWildRow;
		
		/// <summary>
		/// Rectangle covering all reels. Unclipped scatter symbols are bounded by it, and the
		/// moving-wild overlay is clipped to it when drawn.
		/// </summary>
		PhantomRect
			_rectAlReels;
		
		PhantomSprite
			_sprite_FreeSpinTextSingle,
			_sprite_FreeSpinTextPlural,
			_sprite_FreeSpinCountFont,
			_sprite_InfoTextLogo,
			_sprite_FOKBanner;
		
		/// <summary>
		/// One moving-wild sprite per reel, each with its own cloned animation so reels can animate
		/// independently.
		/// </summary>
		PhantomSprite[]
			_sprites_MovingWilds;
		
		/// <summary>
		/// Indexed [reel][row - 1], with three highlight sprites per reel for visible rows 1 to 3.
		/// </summary>
		PhantomSprite[][]
			_sprites_FOKHighlight;
		
		/// <summary>
		/// Positions of every symbol in a five-of-a-kind dummy payline, keyed by the position's
		/// hash code, so a symbol shared by two winning lines is highlighted only once.
		/// </summary>
		Dictionary<int, SlotSymbolPosition>
			_symbolPos_FOK;
		
		/// <summary>
		/// Maps a free-spin award of 6, 9 or 15 to banner slot 0, 1 or 2. Any other award count has
		/// no key and makes the lookup in InitTransInBonus throw KeyNotFoundException.
		/// </summary>
		Dictionary<int, int>
			_iFSAwardedToEnum;
		
		/// <summary>
		/// For each banner slot, the intro animation layers that show that award. Every other
		/// slot's layers are disabled.
		/// </summary>
		int[][]
			_iFreeSpinBannerLayersIntro;
		
		/// <summary>
		/// For each banner slot, the single loop animation layer that shows that award.
		/// </summary>
		int[]
			_iFreeSpinBannerLayersLoop;
		
		/// <summary>
		/// Button indexes are recorded as each cheat is added, so the text and colour of a button
		/// can be changed later. The maximum caps the progressive-count cheats at 3.
		/// </summary>
		int
			_iCheatMaxNumberOfProgressives = 3,
			_iCheatButtonDashingDollarsAndFreeSpins,
			_iCheatButtonDashingDollarsToggle,
			_iCheatButtonNumberOfProgressivesPickemOne,
			_iCheatButtonNumberOfProgressivesPickemTwo,
			_iCheatButtonProgressiveOnePickemOne,
			_iCheatButtonProgressiveTwoPickemOne,
			_iCheatButtonProgressiveThreePickemOne,
			_iCheatButtonProgressiveOnePickemTwo,
			_iCheatButtonProgressiveTwoPickemTwo,
			_iCheatButtonProgressiveThreePickemTwo,
			_iCheatButtonGuaranteeProgressivePickemOne,
			_iCheatButtonGuaranteeProgressivePickemTwo;
		
		/// <summary>
		/// Indexed by the math model's progressive cheat values 0 to 3. A value of -1, or one past
		/// the end, means inactive.
		/// </summary>
		string[]
			_sCheatProgressiveList = new string[]
			{
				"Grand",
				"Major",
				"Minor",
				"Mini"
			};
		
		
		public SouthernMagicSlotGame()
            : base()
		{
		}
        	
		public override void Awake ()
        {	
			base.Awake();
        }

        /// <summary>
        /// The bundle is fetched with the Dictionary indexer, so a missing "SouthernMagic.unity3d"
        /// entry throws KeyNotFoundException instead of leaving the asset map null.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			_assetMap_SouthernMagic = new SouthernMagicAssetMap(pLoadedBundles["SouthernMagic.unity3d"], stageWidth, stageHeight);
		}
		
		/// <summary>
		/// Reads the game asset map, so this can only be called after InitAssetBundles has run.
		/// </summary>
		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_SouthernMagic.sample_SM_GameIntro;
		}
		
		/// <summary>
		/// Worked example for the tables below: an award of 9 maps to slot 1, whose intro layers
		/// are {7, 6} and whose loop layer is 4. The base call runs first, so _iGAME_NUMREELS is
		/// expected to be set by the time the wild-row array is sized.
		/// </summary>
		public override void InitPreAssetVariables ()
		{
			base.InitPreAssetVariables();
			
			_iMoveWildRow = new int[_iGAME_NUMREELS];
			_symbolPos_FOK = new Dictionary<int, SlotSymbolPosition>();
			
			_iFSAwardedToEnum = new Dictionary<int, int>();
			_iFSAwardedToEnum.Add(6, 0);
			_iFSAwardedToEnum.Add(9, 1);
			_iFSAwardedToEnum.Add(15, 2);
			
			_iFreeSpinBannerLayersIntro = new int[3][];
			_iFreeSpinBannerLayersIntro[_iFSAwardedToEnum[6]] = new int[] {4, 5};
			_iFreeSpinBannerLayersIntro[_iFSAwardedToEnum[9]] = new int[] {7, 6};
			_iFreeSpinBannerLayersIntro[_iFSAwardedToEnum[15]] = new int[] {8, 9};
			
			_iFreeSpinBannerLayersLoop = new int[3];
			_iFreeSpinBannerLayersLoop[_iFSAwardedToEnum[6]] = 5;
			_iFreeSpinBannerLayersLoop[_iFSAwardedToEnum[9]] = 4;
			_iFreeSpinBannerLayersLoop[_iFSAwardedToEnum[15]] = 3;
		}
		
		/// <summary>
		/// The game-specific model replaces whatever the base created. It needs the math loader and
		/// payline configs before InitMathVars, so that call comes last.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new SouthernMagicMathModel();
			mathModel.SetMathLoader(_assetMap_SouthernMagic.mathLoader);
			
			// Registers the same payline config twice, matching the two reel sets built in
			// InitReelSets.
			for(int i = 0 ; i < 2 ; i++)
			{
				(mathModel as HydraPhantomMathModel).AddPaylineConfig(_assetMap_SouthernMagic.paylineConfigData);
			}
			
			UsesPayoutEvaluator = false;
			
			mathModel.InitMathVars();
		}
		
		/// <summary>
		/// Runs after the base sprites exist and replaces the reel plate sprites with this game's
		/// background and foreground comps.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SouthernMagic.aeComp_PLT_BG, _CENTER, ( float )1);
			spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SouthernMagic.aeComp_PLT_FG, _CENTER, ( float )0);
			
			_sprites_MovingWilds = new PhantomSprite[_iGAME_NUMREELS];
			for(int i = 0 ; i < _iGAME_NUMREELS ; i++)
			{
				// Each reel gets a cloned comp so its wild can play and fade on its own. The
				// sprite starts at the reel's centre and is repositioned in InitMoveWildBonus.
				_sprites_MovingWilds[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SouthernMagic.aeComp_ShamanFull.Clone(), GetRectForReel(i).Center(), 0f);
			}
			
			_sprite_InfoTextLogo = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SouthernMagic.aeComp_Logo, _CENTER, ( float )1);
			
			_sprite_FreeSpinTextSingle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SouthernMagic.aeComp_FreeGamesSingle, _CENTER, ( float )0);
			_sprite_FreeSpinTextPlural = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SouthernMagic.aeComp_FreeGamesPlural, _CENTER, ( float )0);
			
			// The font sprite starts with empty text; SetFreeSpinTally fills in the number and
			// shows or hides it.
			_sprite_FreeSpinCountFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_SouthernMagic.font_FSTally, _assetMap_SouthernMagic.Coords.GetMidPoint(3), ( float )0, string.Empty, ( float )1);
			_sprite_FOKBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SouthernMagic.aeComp_FOK_Banner, _CENTER, ( float )0);
		}
		
		protected override PhantomSprite GetFreeSpinsAwardedBannerIntro()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SouthernMagic.aeComp_FreeGamesBannerIntro, _CENTER, ( float )0);
		}
		
		protected override PhantomSprite GetFreeSpinsAwardedBannerLoop()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SouthernMagic.aeComp_FreeGamesBannerLoop, _CENTER, ( float )0);
		}

		protected override PhantomSprite GetFreeSpinsPressToStart()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SouthernMagic.aeComp_FreeGamesPressToStart, _CENTER, ( float )0);
		}
		
		/// <summary>
		/// Builds both symbol sets from the model's pay tables, so mathModel must already be
		/// initialised.
		/// </summary>
		protected override void InitSymbolLists()
		{
			// Symbol size comes from the Dashing Dollars coordinate rectangle. Its height also
			// drives the moving-wild offsets, for example 200 gives half-symbol shifts of 100 and
			// a bounce of 40.
			PhantomRect rectForSymbol = _assetMap_DashingDollars.Coords.GetRect(8);
			_rectAlReels = _assetMap_SouthernMagic.Coords.GetRect(2);
			_fSymbolHeight = rectForSymbol.h;
			_fWildMoveBounceDistance = _fSymbolHeight * 0.2f;
			
			_pSymbols_Main = new HydraSymbol[_iGAME_NOOFSYMBOLS];
			_pSymbols_Free = new HydraSymbol[_iGAME_NOOFSYMBOLS];
			
			HydraSymbol pSymbol_New_Main;
			HydraSymbol pSymbol_New_Free;
			
			for(int iSymbol = 0 ; iSymbol < _iGAME_NOOFSYMBOLS ; iSymbol += 1)
			{
				// Symbols 0, 1 and 14 become unclipped scatter symbols bounded by the all-reels
				// rectangle. In both sets they all take the pay table of symbol 14, so the two
				// wild ids pay as scatters of 14.
				if(iSymbol == 0 || iSymbol == 1 || iSymbol == 14)
				{
					pSymbol_New_Main = new HydraSymbolUnclipped(iSymbol, null, rectForSymbol.w, rectForSymbol.h, true, _rectAlReels);
					pSymbol_New_Main.SetIsScatterSymbol(true);
					pSymbol_New_Main.SetScatterCountingBehavior(true);
					(pSymbol_New_Main as HydraSymbol).SetSymbolPay(mathModel.GetHydraSymbolPays(14));
						
					pSymbol_New_Free = new HydraSymbolUnclipped(iSymbol, null, rectForSymbol.w, rectForSymbol.h, true, _rectAlReels);
					pSymbol_New_Free.SetIsScatterSymbol(true);
					pSymbol_New_Free.SetScatterCountingBehavior(true);
					(pSymbol_New_Free as HydraSymbol).SetSymbolPay(mathModel.GetHydraSymbolPays(14));
				}
				else
				{
					// The Dashing Dollars symbols (10 to 13) blink layer 1 in the main set only;
					// their free-set copies get no blinking layers.
					if(IsDashingDollarSymbol(iSymbol))
					{
						pSymbol_New_Main = new HydraDashingDollarsHydraSymbol(iSymbol, null, rectForSymbol.w, rectForSymbol.h);
						(pSymbol_New_Main as HydraDashingDollarsHydraSymbol).SetBlinkingLayers(0, new int[] {1});
						
						pSymbol_New_Free = new HydraDashingDollarsHydraSymbol(iSymbol, null, rectForSymbol.w, rectForSymbol.h);
					}
					else
					{
						pSymbol_New_Main = new HydraSymbol(iSymbol, null, rectForSymbol.w, rectForSymbol.h);
						pSymbol_New_Free = new HydraSymbol(iSymbol, null, rectForSymbol.w, rectForSymbol.h);
					}
					(pSymbol_New_Main as HydraSymbol).SetSymbolPay(mathModel.GetHydraSymbolPays(iSymbol));
					(pSymbol_New_Free as HydraSymbol).SetSymbolPay(mathModel.GetHydraSymbolPays(iSymbol));
				}
				
				// Each slot holds a distinct instance per set, so changes made to a main symbol
				// never reach its free-spin counterpart.
				_pSymbols_Main[iSymbol] = pSymbol_New_Main;
				_pSymbols_Free[iSymbol] = pSymbol_New_Free;
				
				// Symbol 1's animation is drawn half a symbol higher (for example -100 for a
				// height of 200). In the main set it plays only once until ResetAllSymbolsBase
				// resets it.
				if(iSymbol == 1)
				{
					PhantomPoint nudgeUp = new PhantomPoint(0, rectForSymbol.h * -0.5f);
					
					(_pSymbols_Main[iSymbol] as HydraSymbol).SetAECompAsSymbolAnimationWithOffset(_assetMap_SouthernMagic.aeComp_Symbols[iSymbol].Clone(), nudgeUp);
					(_pSymbols_Main[iSymbol] as HydraSymbol).SetToAnimateOnce();
					
					(_pSymbols_Free[iSymbol] as HydraSymbol).SetAECompAsSymbolAnimationWithOffset(_assetMap_SouthernMagic.aeComp_Symbols[iSymbol].Clone(),nudgeUp);
				}
				else
				{
					(_pSymbols_Main[iSymbol] as HydraSymbol).SetAECompAsSymbolAnimation(_assetMap_SouthernMagic.aeComp_Symbols[iSymbol].Clone());
					(_pSymbols_Free[iSymbol] as HydraSymbol).SetAECompAsSymbolAnimation(_assetMap_SouthernMagic.aeComp_Symbols[iSymbol].Clone());
				}
				
				(_pSymbols_Free[iSymbol] as HydraSymbol).SetAnimationEnabled(false);
			}
			(_pSymbols_Main[0] as HydraSymbol).SetAnimationEnabled(false);
			
			// After the loop, free-set animation is off for every symbol while the main set
			// disables only symbol 0. Symbols 0 and 1 are wild in both sets, and 0, 1 and 14 are
			// flagged as bonus, which is the flag AtLeastOneBonusSymbolOnReel tests.
			_pSymbols_Main[0].SetWildBehavior(true, true);
			_pSymbols_Main[1].SetWildBehavior(true, true);
			
			(_pSymbols_Main[0] as HydraSymbol).SetRenderBehavior(true, true);
			(_pSymbols_Main[1] as HydraSymbol).SetRenderBehavior(true, true);
			
			(_pSymbols_Main[0] as HydraSymbol).SetIsBonusSymbol(true);
			(_pSymbols_Main[1] as HydraSymbol).SetIsBonusSymbol(true);
			(_pSymbols_Main[14] as HydraSymbol).SetIsBonusSymbol(true);
			
			(_pSymbols_Main[14] as HydraSymbol).SetRenderBehavior(true, true);
			(_pSymbols_Free[0] as HydraSymbol).SetWildBehavior(true, true);
			(_pSymbols_Free[1] as HydraSymbol).SetWildBehavior(true, true);
			(_pSymbols_Free[0] as HydraSymbol).SetRenderBehavior(true, true);
			(_pSymbols_Free[1] as HydraSymbol).SetRenderBehavior(true, true);
			
			(_pSymbols_Free[0] as HydraSymbol).SetIsBonusSymbol(true);
			(_pSymbols_Free[1] as HydraSymbol).SetIsBonusSymbol(true);
			(_pSymbols_Free[14] as HydraSymbol).SetIsBonusSymbol(true);
			
			(_pSymbols_Free[14] as HydraSymbol).SetRenderBehavior(true, true);
			
			// Links symbols 6 to 9 with 10 to 13 as any-pay partners in the main set only. Each
			// pair appears twice because each call links both directions.
			SetAnyPaySymbolMain(6, 10);
			SetAnyPaySymbolMain(7, 11);
			SetAnyPaySymbolMain(8, 12);
			SetAnyPaySymbolMain(9, 13);
			SetAnyPaySymbolMain(10, 6);
			SetAnyPaySymbolMain(11, 7);
			SetAnyPaySymbolMain(12, 8);
			SetAnyPaySymbolMain(13, 9);
			
			// Overrides the pays set in the loop so symbols 10 to 13 pay exactly like 6 to 9 in
			// the base game. The free set keeps their own pay tables.
			_pSymbols_Main[10].SetSymbolPay(mathModel.GetHydraSymbolPays(6));
			_pSymbols_Main[11].SetSymbolPay(mathModel.GetHydraSymbolPays(7));
			_pSymbols_Main[12].SetSymbolPay(mathModel.GetHydraSymbolPays(8));
			_pSymbols_Main[13].SetSymbolPay(mathModel.GetHydraSymbolPays(9));
		}
		
		/// <summary>
		/// Links two symbols to each other, so symA counts as symB and symB counts as symA.
		/// </summary>
		void SetAnyPaySymbolMain(int symA, int symB)
		{
			_pSymbols_Main[symA].AddAnyPaySymbol(symB);
			_pSymbols_Main[symB].AddAnyPaySymbol(symA);
		}
		
		/// <summary>
		/// pPaylineConfigData is read by InitReelSets, so it has to be set here first.
		/// </summary>
		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			pPaylineConfigData = _assetMap_SouthernMagic.paylineConfigData;
		}
		
		
		/// <summary>
		/// Set 0 uses the main symbols and reel probabilities, set 1 uses the free-spin ones. Only
		/// set 0 is switched on at start.
		/// </summary>
		protected override void InitReelSets()
		{
			InitReelSet(0, m_iBetPerLine, _pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as SouthernMagicMathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, _pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as SouthernMagicMathModel).GetReelProbsForSet(1));
			
			ToggleReelSet(0, true);
			
			List<int> blinkSymbols = new List<int>();
			
			// Symbols 6 through 13 blink on base-game wins; this covers both the regular symbols
			// and their Dashing Dollars partners.
			for(int i = 6 ; i <= 13 ; i++)
			{
				blinkSymbols.Add(i);
			}
			
			(GetReelSet(0).GetPaylineRenderer() as HydraDashingDollarsPaylineRenderer).SetBlinkSymbol(_GAME_BLINKYWINNYTIME, 2, blinkSymbols);
			(GetReelSet(0).GetPaylineRenderer() as HydraDashingDollarsPaylineRenderer).SetBlinkPayline(_GAME_BLINKYWINNYTIME, 2);
			(GetReelSet(1).GetPaylineRenderer() as HydraDashingDollarsPaylineRenderer).SetBlinkPayline(1500f, 1);
			
			(GetReelSet(0).GetPaylineRenderer() as HydraDashingDollarsPaylineRenderer).SetCustomPaylineColour(new PhantomColor(0.9019608f, 0f, 1f, 1f));
			(GetReelSet(1).GetPaylineRenderer() as HydraDashingDollarsPaylineRenderer).SetCustomPaylineColour(new PhantomColor(0f, 0.78431374f, 1f, 1f));
		}
		
		/// <summary>
		/// Supplies the game-specific reel set type that InitReelSet constructs for both sets.
		/// </summary>
		protected override HydraReelSet InitReelSetGetNewReelSet(bool bShowAsCash)
		{
			return new SouthernMagicHydraReelSet(bShowAsCash);
		}
		
		/// <summary>
		/// The current bonus id is checked first, so bonus 0 always gets 1980 whatever else
		/// applies. After that, 1985 is used once all winning lines have been shown, and otherwise
		/// the interval is 1500 during free spins and 2000 in the base game.
		/// </summary>
		public override float GetPaylineCycleInterval()
		{
			int iCurrentBonusType = GetCurrentBonusID();
			
			if(iCurrentBonusType == 0)
			{
				return 1980f;
			}
			
			if(HasShownAllWinningPaylines() == true)
			{
				return 1985f;
			}
			
			return IsDoingFreeSpins == true ? 1500f : 2000f;
		}
		
		
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("SouthernMagic");
		}
		
		/// <summary>
		/// The payglass is drawn in coordinate rectangle 1 of this game's map, and the open sound
		/// is cleared because HandleShowPaycharts plays its own help sample.
		/// </summary>
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			
			m_pPaychartObject.SetPayglassDrawRect(_assetMap_SouthernMagic.Coords.GetRect(1));
			m_pPaychartObject.SetPaychartOpenSound(null);
		}
		
		/// <summary>
		/// Hides the coin meter and every coin sprite while the paychart is open;
		/// HandleReturnToGamePaychart restores them.
		/// </summary>
		public override void HandleShowPaycharts(SlotEvent e)
		{
			assetMap_HydraBase.pSample_help.Play();
			
			_sprite_CoinMeter.SetFadeLevel(0f);
			SetFadeSpriteArray(_sprites_Coin, 0f);
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}
		
		/// <summary>
		/// Only the first _iNumCoinsLanded coins are faded back in, so coins that were never earned
		/// stay hidden.
		/// </summary>
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
			
			_sprite_CoinMeter.SetFadeLevel(1f);
			for(int i = 0 ; i < _iNumCoinsLanded ; i++)
			{
				_sprites_Coin[i].SetFadeLevel(1f);
			}
		}
		
		
		/// <summary>
		/// Builds three particle highlights per reel at visible rows 1 to 3. Positions are taken
		/// from whichever reel set is active when this runs and are cloned so each sprite owns its
		/// point.
		/// </summary>
		public override void InitAllOtherAssets()
		{
			_sprites_FOKHighlight = new PhantomSprite[_iGAME_NUMREELS][];
			for(int i = 0 ; i < _iGAME_NUMREELS ; i++)
			{
				_sprites_FOKHighlight[i] = new PhantomSprite[3];
				for(int j = 0 ; j < 3 ; j++)
				{
					_sprites_FOKHighlight[i][j] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_SouthernMagic.particle_FOK.Clone(), GetReelSet(GetAppropriateReelSet()).GetSymbolMidPosition(i, j + 1).Clone(), 0f, true, true);
				}
			}
		}
		
		/// <summary>
		/// During free spins the symbols are left as they are; base-game symbols have their
		/// animations and blink layers reset once cycling ends.
		/// </summary>
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			
			if(IsDoingFreeSpins == false)
			{
				ResetAllSymbolsBase();
			}
		}
		
		/// <summary>
		/// Runs every spin. In free spins it refreshes the tally and undoes the previous spin's
		/// moving wilds before new ones are detected.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			//reset to 0 each spin
			_iNumBonusLanded = 0;
			
			if(IsDoingFreeSpins == true)
			{
				SetFreeSpinTally(m_iNumberOfFreeSpins);
				ResetMovingWildVariables();
			}
		}
		
		/// <summary>
		/// For each reel with a recorded wild row, the tall-wild images are faded back to full. The
		/// row is then set to -1 and the overlay hidden. The toggle reads _iMoveWildRow[i], so it
		/// has to run before the entry is cleared.
		/// </summary>
		void ResetMovingWildVariables()
		{
			float startTime = PhantomUtil.PhantomGetTimeMS();
			for(int i = 0 ; i < _iGAME_NUMREELS ; i++)
			{
				if(_iMoveWildRow[i] != -1)
				{
					ToggleTallWildSymbol(i, _iMoveWildRow[i], startTime, 1f);
				}
				_iMoveWildRow[i] = -1;
				_sprites_MovingWilds[i].SetFadeLevel(0);
			}
		}
		
		/// <summary>
		/// Called once per reel as it stops. The bonus count only grows on reels that show a
		/// bonus-flagged symbol.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			if(AtLeastOneBonusSymbolOnReel(reelSetID, reelID) == true)
			{
				_iNumBonusLanded += 1;
				// The scatter sound for the first bonus reel plays only if it landed on reels 0 to
				// 2, and for the second only on reels 0 to 3. The third and later always play. For
				// example, if the first bonus lands on reel 3 the count becomes 1 but no sound
				// plays. The sample index is count - 1.
				if((_iNumBonusLanded != 1 || reelID < 3) && (_iNumBonusLanded != 2 || reelID < 4))
				{
					_assetMap_DashingDollars.samples_fx_scatter[_iNumBonusLanded - 1].Play();
				}
			}
			
			// On the last reel, three or more bonus reels play the trigger sound and hold the end
			// of the spin until 500 ms before that sound finishes; a 3000 ms sample ends the spin
			// 2500 ms from now.
			if(reelID == GetReelSet(reelSetID).GetNumberOfReels() - 1)
			{
				if(_iNumBonusLanded >= 3)
				{
					_assetMap_DashingDollars.sample_fx_feature_trigger.Play();
					DelayEndOfSpin = PhantomUtil.PhantomGetTimeMS() + _assetMap_DashingDollars.sample_fx_feature_trigger.GetSampleLength() - 500f;
				}
			}
		}
		
		/// <summary>
		/// Scans visible rows 1 through GetNumberOfVisibleRowsForReel inclusive and stops at the
		/// first bonus-flagged image.
		/// </summary>
		bool AtLeastOneBonusSymbolOnReel(int iSetID, int iReelID)
		{
			bool atLeastOneBonus = false;
			int iReelSetRow;
			for(iReelSetRow = 1; iReelSetRow <= pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID); ++iReelSetRow)
			{
				if(pListReelSets[iSetID].GetHydraSymbolImage(iReelID, iReelSetRow).IsBonusSymbol() == true)
				{
					atLeastOneBonus = true;
					break;
				}

			}
			return atLeastOneBonus;
		}

		/// <summary>
		/// Only acts during free spins. A symbol 1 in the top row records row 1; otherwise a symbol
		/// 0 in the bottom row records row 3. In either case the middle row becomes wild and is
		/// marked dirty so it is re-evaluated. If neither condition is met, the reel's entry is
		/// left unchanged.
		/// </summary>
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			if(IsDoingFreeSpins == true)
			{
				for(int i = 0 ; i < _iGAME_NUMREELS ; i++)
				{
					bool needRefresh = false;
					
					if(GetSymbolImageIndex(GetAppropriateReelSet(), i, 1) == 1)
					{
						_iMoveWildRow[i] = 1;
						needRefresh = true;
					}
					else if(GetSymbolImageIndex(GetAppropriateReelSet(), i, 3) == 0)
					{
						_iMoveWildRow[i] = 3;
						needRefresh = true;
					}
					
					if(needRefresh == true)
					{
						GetReelSet(GetAppropriateReelSet()).GetHydraSymbolImage(i, 2).SetWildBehavior(true, true);
						GetReelSet(GetAppropriateReelSet()).GetHydraSymbolImage(i, 2).SetSymbolAsDirty();
					}
				}
			}
		}
		
		/// <summary>
		/// Returns a new list ordered as bonus lines, then scatter lines, then the other lines by
		/// symbol count 5, 4, then 3. Non-bonus, non-scatter lines with counts outside 3 to 5 are
		/// dropped. For example [3-line, bonus, 5-line] becomes [bonus, 5-line, 3-line].
		/// </summary>
		public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
		{
			PhantomArrayList<WinningLineInfo> pList_SortedLines = new PhantomArrayList<WinningLineInfo>();

			//search for bonus line
			int i;
			for(i = 0; i < pList_Lines.Size(); ++i)
			{
				if (pList_Lines.At(i).winningLineType == WinningLineTypes.BONUS)
				{
					pList_SortedLines.Add(pList_Lines.At(i));
				}
			}
			//search for scatter lines not associated with paylines
			for(i = 0; i < pList_Lines.Size(); ++i)
			{
				if(IsScatterLine(pList_Lines.At(i)))
				{
					pList_SortedLines.Add(pList_Lines.At(i));
				}
			}
			//search waterfall
			int count;
			for(count = 5; count >= 3; --count)
			{
				for(i = 0; i < pList_Lines.Size(); ++i)
				{
					if((pList_Lines.At(i).winningSymbolCount == count) && (pList_Lines.At(i).winningLineType != WinningLineTypes.BONUS) && !IsScatterLine(pList_Lines.At(i)))
					{
						pList_SortedLines.Add(pList_Lines.At(i));
					}
				}
			}
			return pList_SortedLines;
		}
		
		/// <summary>
		/// A scatter line is a specific-symbols win with no payline index (-1); such lines are
		/// pulled out ahead of the waterfall.
		/// </summary>
		private bool IsScatterLine(WinningLineInfo lineInfo)
		{
			return lineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && lineInfo.paylineIndex == -1;
			
		}
		
		/// <summary>
		/// Base game only: for the line being shown, any paying symbol 0 plays its winning
		/// animation.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			if(IsDoingFreeSpins == false)
			{
				SlotEventShowWinningLine showWinningLineEvent = e as SlotEventShowWinningLine;
				WinningLineInfo winningLineInfo = showWinningLineEvent.winningLines.At(showWinningLineEvent.currentShowingIndex);
				
				AnimateWinningShamanSymbol(winningLineInfo.GetPayingSymbolsInPayline());
			}
		}
		
		protected override void HandleShowDummyPayoutWinningLine(WinningLineInfo winningLine)
		{
			AnimateWinningShamanSymbol(winningLine.GetPayingSymbolsInPayline());
		}

		/// <summary>
		/// Only symbol index 0 is animated. The stored position's row is increased by 1 before the
		/// reel set's symbol image is looked up.
		/// </summary>
		private void AnimateWinningShamanSymbol(PhantomArrayList<HydraSymbol> winningSymbols)
		{
			for(int i = 0 ; i < winningSymbols.Count ; i++)
			{
				if(winningSymbols.At(i).GetIndex() == 0)
				{
					GetReelSet(GetAppropriateReelSet()).GetHydraSymbolImage(winningSymbols.At(i).SymbolPosition.reel, winningSymbols.At(i).SymbolPosition.row + 1).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
				}
			}
		}
		
		/// <summary>
		/// Resets rows 1 through visible rows + 1, one row past the visible range. It stops each
		/// symbol's animation and re-arms play-once animations.
		/// </summary>
		void ResetAllSymbolsBase()
		{
			HydraReelSet reelSetToReset = GetReelSet(GetAppropriateReelSet());
			
			for(int i = 0 ; i < reelSetToReset.GetNumberOfReels() ; i++)
			{
				int visRowCount = reelSetToReset.GetReel(i).GetNumberOfVisibleRows();
				
				for(int j = 1 ; j <= visRowCount + 1 ; j++)
				{

					HydraSymbol currSym = reelSetToReset.GetHydraSymbolImage(i, j);
					
					//Stop Animations if one is running
					currSym.StopAnimation();
					
					currSym.ResetAnimateOnce();
					
					// For Dashing Dollars symbols, queued actions are dropped and layer 1, the
					// blink layer set up in InitSymbolLists, is enabled again.
					if(IsDashingDollarSymbol(currSym.GetIndex()) == true)
					{
						//Clear any actions queued up
						currSym.GetAECompSymbolAnimations().At(0).ClearActionsQueue();
						
						//Reenable the blink layer
						currSym.GetAECompSymbolAnimations().At(0).GetAEComp().SetLayerDisabled(1, false);
					}
				}
			}
		}
						
		/// <summary>
		/// Only during free spins: the wild-move bonus (6) is queued before the five-of-a-kind
		/// bonus (7), so both can run on the same spin in that order.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			if(IsDoingFreeSpins == true)
			{
				if(ShouldTriggerWildMoveBonus() == true)
				{
					AddBonusToQueue(CreateNewBonus(6), theQueue);
				}
				if(ShouldTriggerFOKBonus() == true)
				{
					AddBonusToQueue(CreateNewBonus(7), theQueue);
				}
			}
		}
		
		/// <summary>
		/// True if any reel has a recorded wild row other than -1.
		/// </summary>
		bool ShouldTriggerWildMoveBonus()
		{
			bool triggerWildMove = false;
			for(int i = 0 ; i < _iMoveWildRow.Length ; i++)
			{
				if(_iMoveWildRow[i] != -1)
				{
					triggerWildMove = true;
					break;
				}
			}
			return triggerWildMove;
		}
		
		/// <summary>
		/// Rebuilds _symbolPos_FOK from the dummy paylines as a side effect, and InitFOKBonus
		/// relies on that. Only lines with exactly five winning symbols contribute, and positions
		/// shared by several lines are added once.
		/// </summary>
		bool ShouldTriggerFOKBonus()
		{
			PhantomArrayList<WinningLineInfo> dummyPaylines = GetReelSet(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			
			_symbolPos_FOK.Clear();
			
			for(int i = 0 ; i < dummyPaylines.Size() ; i++)
			{
				if(dummyPaylines.At(i).winningSymbolCount == 5)
				{
					List<SlotSymbolPosition> positions = dummyPaylines.At(i).GetSlotSymbolPositionsForWinningSymbols();
					
					for(int j = 0 ; j < positions.Count ; j++)
					{
						if(_symbolPos_FOK.ContainsKey(positions[j].GetHashCode()) == false)
						{
							_symbolPos_FOK.Add(positions[j].GetHashCode(), positions[j]);
						}
					}
				}
			}
			
			return _symbolPos_FOK.Count > 0;
		}
		
		/// <summary>
		/// Sends bonus ids 6 and 7 to this game's init routines; other ids are handled by the base
		/// only.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			if(GetCurrentBonusID() == 6)
			{
				InitMoveWildBonus();
			}
			else if(GetCurrentBonusID() == 7)
			{
				InitFOKBonus();
			}
		}
		
		/// <summary>
		/// Per-frame dispatch matching InitBonus; each update ends the bonus once its dummy timer
		/// has finished.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			if(GetCurrentBonusID() == 6)
			{
				UpdateMoveWildBonus();
			}
			else if(GetCurrentBonusID() == 7)
			{
				UpdateFOKBonus();
			}
		}
		
		/// <summary>
		/// For each recorded reel, the wild sprite starts half a symbol outside its row and slides
		/// one symbol toward the middle. With a mid y of 300 and height 200: row 1 goes from 200 to
		/// 400, and row 3 goes from 400 to 200.
		/// </summary>
		void InitMoveWildBonus()
		{
			float startTime = PhantomUtil.PhantomGetTimeMS();
			for(int i = 0 ; i < _iMoveWildRow.Length ; i++)
			{
				if(_iMoveWildRow[i] != -1)
				{
					PhantomPoint startPos = GetReelSet(GetAppropriateReelSet()).GetSymbolMidPosition(i, _iMoveWildRow[i]);
					PhantomPoint endPoint; endPoint = new PhantomPoint();
					
					endPoint.x = startPos.x;
					
					if(_iMoveWildRow[i] == 1)
					{
						startPos.y -= _fSymbolHeight * 0.5f;
						endPoint.y = startPos.y + _fSymbolHeight;
					}
					else if(_iMoveWildRow[i] == 3)
					{
						startPos.y += _fSymbolHeight * 0.5f;
						endPoint.y = startPos.y - _fSymbolHeight;
					}
					
					_sprites_MovingWilds[i].SetMidPosition(startPos);
					
					// With insta spins the fade and slide are skipped, but the tall-wild images
					// are still hidden below.
					if(!bInstaSpinsEnabled)
					{
						_sprites_MovingWilds[i].QueueFade(startTime, 0f, 1f, 0f);
						
						_sprites_MovingWilds[i].QueueMoveBounce(startTime, startTime + _WILDMOVE_DURATION, startTime + 500, startPos, endPoint, _fWildMoveBounceDistance, _WILDMOVE_BOUNCE_COUNT);
					}
					// Hides the tall-wild images 10 ms after start so the sliding overlay replaces
					// them.
					ToggleTallWildSymbol(i, _iMoveWildRow[i], startTime + 10, 0f);
				}
			}
			
			_assetMap_SouthernMagic.sample_fx_shaman_appear.Play();
			// The dummy action 2000 ms after start keeps the bonus alive until UpdateMoveWildBonus
			// sees the timer's actions finish. With insta spins none is queued.
			startTime += 2000f;
			
			if(!bInstaSpinsEnabled)
			{
				_sprite_DummyTimer.QueueDummyAction(startTime, 0);
			}
		}
		
		/// <summary>
		/// Fades the recorded row and the row beyond it, always on the free-spin reel set (1). Row
		/// 1 pairs with row 0 and row 3 pairs with row 4. The first image uses _iMoveWildRow[reel]
		/// rather than the row argument, so callers pass that same value.
		/// </summary>
		void ToggleTallWildSymbol(int reel, int row, float fTime, float fadeLevel)
		{
			int newRow = row == 1 ? row - 1 : row + 1;
			GetReelSet(1).GetHydraSymbolImage(reel, _iMoveWildRow[reel]).pSprite_Controller.QueueFadeFromCurrent(fTime, fadeLevel, 0f);
			GetReelSet(1).GetHydraSymbolImage(reel, newRow).pSprite_Controller.QueueFadeFromCurrent(fTime, fadeLevel, 0f);
		}
		
		/// <summary>
		/// Ends the bonus once the dummy timer has no pending actions.
		/// </summary>
		void UpdateMoveWildBonus()
		{
			if(_sprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Plays the banner and lights each stored position's highlight at [reel][row - 1].
		/// </summary>
		void InitFOKBonus()
		{
			float startTime = PhantomUtil.PhantomGetTimeMS();
			
			_assetMap_SouthernMagic.sample_fx_FOK.Play();
			
			_sprite_FOKBanner.SetFadeLevel(1f);
			_sprite_FOKBanner.StartAnimation();
			
			foreach(SlotSymbolPosition ssp in _symbolPos_FOK.Values)
			{
				_sprites_FOKHighlight[ssp.reel][ssp.row - 1].SetFadeLevel(1f);
				if(!bInstaSpinsEnabled)
				{
					_sprites_FOKHighlight[ssp.reel][ssp.row - 1].QueueStartAnimation(startTime);
					// Each highlight fades out starting at 30% of _GAME_BLINKYWINNYTIME and
					// lasting 5% of it; with 2000 that is a fade from 600 ms to 700 ms after
					// start.
					_sprites_FOKHighlight[ssp.reel][ssp.row - 1].QueueFade(startTime + _GAME_BLINKYWINNYTIME * 0.3f, 1f, 0f, _GAME_BLINKYWINNYTIME * 0.05f);
				}
			}
			
			// The bonus lasts as long as the banner animation.
			startTime += _sprite_FOKBanner.GetAEComp().GetAnimationDuration();
			
			if(!bInstaSpinsEnabled)
			{
				_sprite_DummyTimer.QueueDummyAction(startTime, 0);
			}
		}
		
		/// <summary>
		/// Hides the banner before handing control back to payout.
		/// </summary>
		void UpdateFOKBonus()
		{
			if(_sprite_DummyTimer.ActionsComplete())
			{
				_sprite_FOKBanner.SetFadeLevel(0f);
				CheckPayoutStatus();
			}
		}
		
		protected override PhantomSample GetFreeSpinSample()
		{
			return _assetMap_SouthernMagic.sample_music_southern_magic_feature_loop;
		}
		
		/// <summary>
		/// Both the trigger and the retrigger need at least three reels showing a bonus symbol this
		/// spin.
		/// </summary>
		protected override bool FreeSpinsConditionsMet()
		{
			return _iNumBonusLanded >= 3;
		}
		
		protected override bool RetriggerConditionMet()
		{
			return _iNumBonusLanded >= 3;
		}
		
		/// <summary>
		/// The award depends on the bonus reel count. It has to be 6, 9 or 15 for InitTransInBonus
		/// to find a banner slot.
		/// </summary>
		protected override int GetNumberOfFreeSpinsAwarded()
		{
			return (mathModel as SouthernMagicMathModel).GetNumberOfInitialFreeSpins(_iNumBonusLanded);
		}
		
		protected override int GetNumberOfRetriggerSpinsAwarded()
		{
			return (mathModel as SouthernMagicMathModel).GetNumberOfRetriggerFreeSpins(_iNumBonusLanded);
		}
		
		/// <summary>
		/// Keeps the on-screen tally in step with the spin count after calibration.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			SetFreeSpinTally(m_iNumberOfFreeSpins);
		}
		
		/// <summary>
		/// Clears any leftover moving wilds and shows all landed coins again when returning to
		/// normal play.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			ResetMovingWildVariables();
			for(int i = 0 ; i < _iNumCoinsLanded ; i++)
			{
				_sprites_Coin[i].SetFadeLevel(1f);
			}
		}
		
		/// <summary>
		/// Resets base symbols, then enables only the banner layers for the awarded count before
		/// the base transition runs.
		/// </summary>
		protected override void InitTransInBonus()
		{
			ResetAllSymbolsBase();
			
			int numFreeSpins = GetNumberOfFreeSpinsAwarded();
			
			// Example: with 15 spins, slot 2 is chosen. Intro layers 8 and 9 stay enabled while 4,
			// 5, 7 and 6 are disabled, and loop layer 3 stays enabled while 5 and 4 are disabled.
			for(int i = 0 ; i < 3 ; i++)
			{
				for(int j = 0 ; j < _iFreeSpinBannerLayersIntro[i].Length ; j++)
				{
					_sprite_FreeSpinsAwardedIntro.GetAEComp().SetLayerDisabled(_iFreeSpinBannerLayersIntro[i][j], _iFSAwardedToEnum[numFreeSpins] != i);
				}
				
				_sprite_FreeSpinsAwardedLoop.GetAEComp().SetLayerDisabled(_iFreeSpinBannerLayersLoop[i], _iFSAwardedToEnum[numFreeSpins] != i);
			}
			
			base.InitTransInBonus();
			
			// Darkens the transition shadow to 0.9 after the base setup, then starts the feature
			// intro sample and the free-spin music.
			_sprite_TransInShadow.SetFadeLevel(0.9f);
			
			_assetMap_SouthernMagic.sample_music_southern_magic_feature_intro.Play();
			pSlotCelebrationManager.StartFreeSpinMusic();
		}
		
		/// <summary>
		/// Refreshes the tally after the base adds retrigger spins.
		/// </summary>
		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();
			
			SetFreeSpinTally(m_iNumberOfFreeSpins);
		}
		
		/// <summary>
		/// The number text is only updated when insta spins are off. A count of 0 hides the number
		/// and both labels, 1 shows the singular label, and anything else shows the plural label.
		/// </summary>
		void SetFreeSpinTally(int iNumFreeSpins)
		{
			if(!bInstaSpinsEnabled)
			{
				_sprite_FreeSpinCountFont.SetText(iNumFreeSpins.ToString());
			}
			
			_sprite_FreeSpinCountFont.SetFadeLevel(iNumFreeSpins == 0 ? 0f : 1f);
			
			if(iNumFreeSpins == 0)
			{
				_sprite_FreeSpinTextSingle.SetFadeLevel(0);
				_sprite_FreeSpinTextPlural.SetFadeLevel(0);
			}
			else if(iNumFreeSpins == 1)
			{
				_sprite_FreeSpinTextSingle.SetFadeLevel(1);
				_sprite_FreeSpinTextPlural.SetFadeLevel(0);
			}
			else
			{
				_sprite_FreeSpinTextSingle.SetFadeLevel(0);
				_sprite_FreeSpinTextPlural.SetFadeLevel(1);
			}
		}
		
		/// <summary>
		/// Formats the win from pennies. Whether the formatter receives true for its bet-related
		/// flag depends on m_iBetPerLine being at least 100.
		/// </summary>
		public override string GetFreeSpinsPaidText(long credits)
		{
			return "Free Games Bonus pays: "+HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
		}
		
		/// <summary>
		/// The model's coin-flip value counts as a win only when it equals 1.
		/// </summary>
		protected override bool GetCoinFlipResult()
		{
			return (mathModel as SouthernMagicMathModel).GetCoinFlipResult() == 1;
		}
		
		/// <summary>
		/// Must match the blink and any-pay setup in InitSymbolLists, which treats 10 to 13 as the
		/// Dashing Dollars symbols.
		/// </summary>
		protected override bool IsDashingDollarSymbol(int symbolID)
		{
			return symbolID == 10 || symbolID == 11 || symbolID == 12 || symbolID == 13;
		}
		
		/// <summary>
		/// Round 0 uses the first pick'em prize list; every other round uses the second.
		/// </summary>
		protected override PhantomPickemPrizeList GetPickemPrizeList(int iRound)
		{
			return iRound == 0 ? (mathModel as SouthernMagicMathModel).GetShuffledPickemOnePrizeList() : (mathModel as SouthernMagicMathModel).GetShuffledPickemTwoPrizeList();
		}
		
		/// <summary>
		/// When not showing cash, the win is formatted as a credit string at penny denomination;
		/// otherwise it is formatted from pennies as cash.
		/// </summary>
		public override string GetBonusPaidText(long credits)
		{
			return (!ShowAsCash) ? "Dashing Dollars Bonus pays: " + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !SlotGame.CONFIG_usingCredits, m_iBetPerLine) : "Dashing Dollars Bonus pays: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100), false, 1, true);
		}
		
		/// <summary>
		/// The logo and free-spin labels are updated after the base banners, in the same order they
		/// are drawn.
		/// </summary>
		public override void UpdateGameLogoAndInfoBanners()
		{
			base.UpdateGameLogoAndInfoBanners();
			_sprite_InfoTextLogo.Update();
			_sprite_FreeSpinTextSingle.Update();
			_sprite_FreeSpinTextPlural.Update();
			_sprite_FreeSpinCountFont.Update();
		}
		
		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();
			_sprite_InfoTextLogo.Draw();
			_sprite_FreeSpinTextSingle.Draw();
			_sprite_FreeSpinTextPlural.Draw();
			_sprite_FreeSpinCountFont.Draw();
		}

		/// <summary>
		/// Advances the moving wilds, every reel's highlights and the banner once per frame.
		/// </summary>
		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
			
			SpriteArrayUpdate(_sprites_MovingWilds);
			for(int i = 0 ; i < _sprites_FOKHighlight.Length ; i++)
			{
				SpriteArrayUpdate(_sprites_FOKHighlight[i]);
			}
			
			_sprite_FOKBanner.Update();
		}
		
		/// <summary>
		/// The moving wilds are clipped to the all-reels rectangle so their slide does not show
		/// outside the reels. Highlights and banner are drawn afterwards, unclipped, on top.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			DrawUtils.SetClipRect(_rectAlReels);
			SpriteArrayDraw(_sprites_MovingWilds);
			DrawUtils.UnSetClipRect();
			
			for(int i = 0 ; i < _sprites_FOKHighlight.Length ; i++)
			{
				SpriteArrayDraw(_sprites_FOKHighlight[i]);
			}
			
			_sprite_FOKBanner.Draw();
		}
		
		protected override bool GameDoesDummyPayoutBeforeBonus()
		{
			return true;
		}
		
		protected override bool GameDoesRetriggerFreeSpins()
		{
			return true;
		}
		
		/// <summary>
		/// Check for collectables
		/// </summary>
		public override bool CollectablesEnabled()
		{ 
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			collectableInfo.SetReelSetInfo(0, 15, -1);
			collectableInfo.SetReelSetInfo(1, 15, 1);
		}
		
		/// <summary>
		/// Each button's index is read with GetLastCustomButtonIndex right after it is added, so
		/// each add must stay directly before its index read. "Fake Cheat" and "Trigger Big Win"
		/// keep no index.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			pCheatWindow.AddCustomCheat("Trigger DD and FS: inactive", Cheat_TriggerDashingDollarsAndFreeSpins, false);
			
			_iCheatButtonDashingDollarsAndFreeSpins = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsAndFreeSpins, false);
			
			pCheatWindow.AddCustomCheat("Trigger Dashing Dollars: inactive", Cheat_TriggerDashingDollars, false);
			
			_iCheatButtonDashingDollarsToggle = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsToggle, false);
			
			pCheatWindow.AddCustomCheat("Num Pickem 1 Prog: inactive", Cheat_NumberOfProgressivesInPickemOne, false);
			
			_iCheatButtonNumberOfProgressivesPickemOne = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemOne, false);
			
			pCheatWindow.AddCustomCheat("Num Pickem 2 Prog: inactive", Cheat_NumberOfProgressivesInPickemTwo, false);
			
			_iCheatButtonNumberOfProgressivesPickemTwo = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemTwo, false);
			
			pCheatWindow.AddCustomCheat("Prog 1, Pickem 1: inactive", Cheat_ProgressiveOnePickemOne, false);
			
			_iCheatButtonProgressiveOnePickemOne = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemOne, false);
			
			pCheatWindow.AddCustomCheat("Prog 2, Pickem 1: inactive", Cheat_ProgressiveTwoPickemOne, false);
			
			_iCheatButtonProgressiveTwoPickemOne = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemOne, false);
			
			pCheatWindow.AddCustomCheat("Prog 3, Pickem 1: inactive", Cheat_ProgressiveThreePickemOne, false);
			
			_iCheatButtonProgressiveThreePickemOne = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemOne, false);
			
			pCheatWindow.AddCustomCheat("Fake Cheat", Cheat_FakeCheat, false);
			
			pCheatWindow.AddCustomCheat("Prog 1, Pickem 2: inactive", Cheat_ProgressiveOnePickemTwo, false);
			
			_iCheatButtonProgressiveOnePickemTwo = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemTwo, false);
			
			pCheatWindow.AddCustomCheat("Prog 2, Pickem 2: inactive", Cheat_ProgressiveTwoPickemTwo, false);
			
			_iCheatButtonProgressiveTwoPickemTwo = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemTwo, false);
			
			pCheatWindow.AddCustomCheat("Prog 3, Pickem 2: inactive", Cheat_ProgressiveThreePickemTwo, false);
			
			_iCheatButtonProgressiveThreePickemTwo = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemTwo, false);
			
			pCheatWindow.AddCustomCheat("Force Pickem 1 Prog: inactive", Cheat_GuaranteeProgressivePickemOne, false);
			
			_iCheatButtonGuaranteeProgressivePickemOne = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemOne, false);
			
			pCheatWindow.AddCustomCheat("Force Pickem 2 Prog: inactive", Cheat_GuaranteeProgressivePickemTwo, false);
			
			_iCheatButtonGuaranteeProgressivePickemTwo = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemTwo, false);
            
			pCheatWindow.AddCustomCheat("Trigger Big Win", Cheat_TriggeBigWin, false);
		}

		/// <summary>
		/// Builds stops that make reels 0, 2, 3 and 4 land symbols 14, 0, 1 and 14, all of which
		/// are bonus-flagged. Reel 1 keeps whatever CreateActiveReelStops put there.
		/// </summary>
		protected override int[][][] Cheat_GetFreeSpinReelStops()
		{
			int[][][] pReelstops = HydraUtil.CreateActiveReelStops(2, _iGAME_NUMREELS);
			
			HydraReelSet reelSet = GetReelSet(GetAppropriateReelSet());
			
			pReelstops[0][0][0] = reelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(14);
			pReelstops[0][2][0] = reelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(0);
			pReelstops[0][3][0] = reelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(1);
			pReelstops[0][4][0] = reelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(14);
			
			return pReelstops;
		}
		
		/// <summary>
		/// Toggle: the enabled flag stops the second block from undoing a switch-on made in the
		/// same press. Switching on sets the reel stops and also turns off the Dashing Dollars-only
		/// cheat.
		/// </summary>
		protected void Cheat_TriggerDashingDollarsAndFreeSpins(ButtonEvent e)
		{
			int[][] reelstops = HydraUtil.CreateReelStops(_iGAME_NUMREELS);
			
			bool enabled = false;
			if((mathModel as SouthernMagicMathModel).bCheatDashingDollarsAndFreeSpins == false)
			{
				enabled = true;
				
				(mathModel as SouthernMagicMathModel).bCheatDashingDollarsAndFreeSpins = true;
				
				pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsAndFreeSpins, "Trigger DD and FS: ACTIVE");
				pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsAndFreeSpins, true);
					
				reelstops[0][0] = 29;
				reelstops[1][0] = 27;
				reelstops[2][0] = 7;
				reelstops[3][0] = 16;
				reelstops[4][0] = 22;
				
				CheatSetMultiReelStops(GetAppropriateReelSet(), reelstops);
				
				if((mathModel as SouthernMagicMathModel).bCheatTriggerDashingDollars == true)
				{
					(mathModel as SouthernMagicMathModel).bCheatTriggerDashingDollars = false;
					
					pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsToggle, "Trigger Dashing Dollars: inactive");
					pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsToggle, false);
				}
			}
			
			if((mathModel as SouthernMagicMathModel).bCheatDashingDollarsAndFreeSpins == true && enabled == false)
			{
				(mathModel as SouthernMagicMathModel).bCheatDashingDollarsAndFreeSpins = false;
				
				pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsAndFreeSpins, "Trigger DD and FS: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsAndFreeSpins, false);
			}
		}
		
		/// <summary>
		/// Toggle like the one above, but only reels 0 to 2 get fixed stops. Pressing it always
		/// clears the combined cheat as well, so the two are never active together.
		/// </summary>
		protected void Cheat_TriggerDashingDollars(ButtonEvent e)
		{
			int[][] reelstops = HydraUtil.CreateReelStops(_iGAME_NUMREELS);
			
			bool enabled = false;
			if((mathModel as SouthernMagicMathModel).bCheatTriggerDashingDollars == false)
			{
				enabled = true;
				
				(mathModel as SouthernMagicMathModel).bCheatTriggerDashingDollars = true;
				
				pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsToggle, "Trigger Dashing Dollars: ACTIVE");
				pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsToggle, true);
					
				reelstops[0][0] = 61;
				reelstops[1][0] = 0;
				reelstops[2][0] = 1;
				
				CheatSetMultiReelStops(GetAppropriateReelSet(), reelstops);
			}
			
			if((mathModel as SouthernMagicMathModel).bCheatTriggerDashingDollars == true && enabled == false)
			{
				(mathModel as SouthernMagicMathModel).bCheatTriggerDashingDollars = false;
				
				pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsToggle, "Trigger Dashing Dollars: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsToggle, false);
			}
			
			if((mathModel as SouthernMagicMathModel).bCheatDashingDollarsAndFreeSpins == true)
			{
				(mathModel as SouthernMagicMathModel).bCheatDashingDollarsAndFreeSpins = false;
				
				pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsAndFreeSpins, "Trigger DD and FS: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsAndFreeSpins, false);
			}
		}
		
		/// <summary>
		/// Each press advances the count, skipping 0. Starting from -1 the presses give 1, 2, 3,
		/// then 4, which is over the maximum and resets to -1 and shows "inactive".
		/// </summary>
		protected void Cheat_NumberOfProgressivesInPickemOne(ButtonEvent e)
		{
			(mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemOne += 1;
			
			if((mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemOne == 0)
			{
				(mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemOne += 1;
			}
			
			pCheatWindow.SetCheatText(_iCheatButtonNumberOfProgressivesPickemOne, "Num Pickem 1 Prog: "+(mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemOne.ToString());
			pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemOne, true);
			
			if((mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemOne > _iCheatMaxNumberOfProgressives)
			{
				(mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemOne = -1;
				pCheatWindow.SetCheatText(_iCheatButtonNumberOfProgressivesPickemOne, "Num Pickem 1 Prog: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemOne, false);
			}
		}
		
		/// <summary>
		/// Same cycle as the first pick'em count: 1, 2, 3, then back to inactive at -1.
		/// </summary>
		protected void Cheat_NumberOfProgressivesInPickemTwo(ButtonEvent e)
		{
			(mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemTwo += 1;
			
			if((mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemTwo == 0)
			{
				(mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemTwo += 1;
			}
			
			pCheatWindow.SetCheatText(_iCheatButtonNumberOfProgressivesPickemTwo, "Num Pickem 2 Prog: "+(mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemTwo.ToString());
			pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemTwo, true);
			
			if((mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemTwo > _iCheatMaxNumberOfProgressives)
			{
				(mathModel as SouthernMagicMathModel).iCheatNumberOfProgressivesPickemTwo = -1;
				pCheatWindow.SetCheatText(_iCheatButtonNumberOfProgressivesPickemTwo, "Num Pickem 2 Prog: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemTwo, false);
			}
		}
		
		/// <summary>
		/// Each press steps through Grand, Major, Minor and Mini (indexes 0 to 3). The press after
		/// Mini resets to -1 and shows "inactive".
		/// </summary>
		protected void Cheat_ProgressiveOnePickemOne(ButtonEvent e)
		{
			(mathModel as SouthernMagicMathModel).iCheatProgressiveOnePickemOne += 1;
			
			if((mathModel as SouthernMagicMathModel).iCheatProgressiveOnePickemOne < _sCheatProgressiveList.Length)
			{
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveOnePickemOne, "Prog 1, Pickem 1: "+_sCheatProgressiveList[(mathModel as SouthernMagicMathModel).iCheatProgressiveOnePickemOne]);
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemOne, true);
			}
			else
			{
				(mathModel as SouthernMagicMathModel).iCheatProgressiveOnePickemOne = -1;
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveOnePickemOne, "Prog 1, Pickem 1: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemOne, false);
			}
		}
		
		protected void Cheat_ProgressiveTwoPickemOne(ButtonEvent e)
		{
			(mathModel as SouthernMagicMathModel).iCheatProgressiveTwoPickemOne += 1;
			
			if((mathModel as SouthernMagicMathModel).iCheatProgressiveTwoPickemOne < _sCheatProgressiveList.Length)
			{
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveTwoPickemOne, "Prog 2, Pickem 1: "+_sCheatProgressiveList[(mathModel as SouthernMagicMathModel).iCheatProgressiveTwoPickemOne]);
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemOne, true);
			}
			else
			{
				(mathModel as SouthernMagicMathModel).iCheatProgressiveTwoPickemOne = -1;
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveTwoPickemOne, "Prog 2, Pickem 1: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemOne, false);
			}
		}
		
		protected void Cheat_ProgressiveThreePickemOne(ButtonEvent e)
		{
			(mathModel as SouthernMagicMathModel).iCheatProgressiveThreePickemOne += 1;
			
			if((mathModel as SouthernMagicMathModel).iCheatProgressiveThreePickemOne < _sCheatProgressiveList.Length)
			{
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveThreePickemOne, "Prog 3, Pickem 1: "+_sCheatProgressiveList[(mathModel as SouthernMagicMathModel).iCheatProgressiveThreePickemOne]);
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemOne, true);
			}
			else
			{
				(mathModel as SouthernMagicMathModel).iCheatProgressiveThreePickemOne = -1;
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveThreePickemOne, "Prog 3, Pickem 1: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemOne, false);
			}
		}
		
		/// <summary>
		/// Registered as "Fake Cheat" and does nothing when pressed.
		/// </summary>
		protected void Cheat_FakeCheat(ButtonEvent e)
		{
		}
		
		protected void Cheat_ProgressiveOnePickemTwo(ButtonEvent e)
		{
			(mathModel as SouthernMagicMathModel).iCheatProgressiveOnePickemTwo += 1;
			
			if((mathModel as SouthernMagicMathModel).iCheatProgressiveOnePickemTwo < _sCheatProgressiveList.Length)
			{
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveOnePickemTwo, "Prog 1, Pickem 2: "+_sCheatProgressiveList[(mathModel as SouthernMagicMathModel).iCheatProgressiveOnePickemTwo]);
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemTwo, true);
			}
			else
			{
				(mathModel as SouthernMagicMathModel).iCheatProgressiveOnePickemTwo = -1;
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveOnePickemTwo, "Prog 1, Pickem 2: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemTwo, false);
			}
		}
		
		protected void Cheat_ProgressiveTwoPickemTwo(ButtonEvent e)
		{
			(mathModel as SouthernMagicMathModel).iCheatProgressiveTwoPickemTwo += 1;
			
			if((mathModel as SouthernMagicMathModel).iCheatProgressiveTwoPickemTwo < _sCheatProgressiveList.Length)
			{
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveTwoPickemTwo, "Prog 2, Pickem 2: "+_sCheatProgressiveList[(mathModel as SouthernMagicMathModel).iCheatProgressiveTwoPickemTwo]);
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemTwo, true);
			}
			else
			{
				(mathModel as SouthernMagicMathModel).iCheatProgressiveTwoPickemTwo = -1;
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveTwoPickemTwo, "Prog 2, Pickem 2: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemTwo, false);
			}
		}
		
		protected void Cheat_ProgressiveThreePickemTwo(ButtonEvent e)
		{
			(mathModel as SouthernMagicMathModel).iCheatProgressiveThreePickemTwo += 1;
			
			if((mathModel as SouthernMagicMathModel).iCheatProgressiveThreePickemTwo < _sCheatProgressiveList.Length)
			{
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveThreePickemTwo, "Prog 3, Pickem 2: "+_sCheatProgressiveList[(mathModel as SouthernMagicMathModel).iCheatProgressiveThreePickemTwo]);
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemTwo, true);
			}
			else
			{
				(mathModel as SouthernMagicMathModel).iCheatProgressiveThreePickemTwo = -1;
				pCheatWindow.SetCheatText(_iCheatButtonProgressiveThreePickemTwo, "Prog 3, Pickem 2: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemTwo, false);
			}
		}
		
		/// <summary>
		/// Simple on/off toggle of the model flag, using the same enabled guard as the trigger
		/// cheats.
		/// </summary>
		protected void Cheat_GuaranteeProgressivePickemOne(ButtonEvent e)
		{
			bool enabled = false;
			if((mathModel as SouthernMagicMathModel).bCheatGuaranteeProgressivePickemOne == false)
			{
				enabled = true;
				(mathModel as SouthernMagicMathModel).bCheatGuaranteeProgressivePickemOne = true;
				
				pCheatWindow.SetCheatText(_iCheatButtonGuaranteeProgressivePickemOne, "Force Pickem 1 Prog: YES");
				pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemOne, true);
			}
			
			if((mathModel as SouthernMagicMathModel).bCheatGuaranteeProgressivePickemOne == true && enabled == false)
			{
				(mathModel as SouthernMagicMathModel).bCheatGuaranteeProgressivePickemOne = false;
				
				pCheatWindow.SetCheatText(_iCheatButtonGuaranteeProgressivePickemOne, "Force Pickem 1 Prog: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemOne, false);
			}
		}
		
		protected void Cheat_GuaranteeProgressivePickemTwo(ButtonEvent e)
		{
			bool enabled = false;
			if((mathModel as SouthernMagicMathModel).bCheatGuaranteeProgressivePickemTwo == false)
			{
				enabled = true;
				(mathModel as SouthernMagicMathModel).bCheatGuaranteeProgressivePickemTwo = true;
				
				pCheatWindow.SetCheatText(_iCheatButtonGuaranteeProgressivePickemTwo, "Force Pickem 2 Prog: YES");
				pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemTwo, true);
			}
			
			if((mathModel as SouthernMagicMathModel).bCheatGuaranteeProgressivePickemTwo == true && enabled == false)
			{
				(mathModel as SouthernMagicMathModel).bCheatGuaranteeProgressivePickemTwo = false;
				
				pCheatWindow.SetCheatText(_iCheatButtonGuaranteeProgressivePickemTwo, "Force Pickem 2 Prog: inactive");
				pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemTwo, false);
			}
		}
		
		/// <summary>
		/// Sets fixed stops on all five reels of the active reel set.
		/// </summary>
		void Cheat_TriggeBigWin(ButtonEvent e)
		{
			int[][] reelstops = HydraUtil.CreateReelStops(_iGAME_NUMREELS);
			
			reelstops[0][0] = 2;
			reelstops[1][0] = 8;
			reelstops[2][0] = 8;
			reelstops[3][0] = 28;
			reelstops[4][0] = 14;
			
			CheatSetMultiReelStops(GetAppropriateReelSet(), reelstops);
		}
		
		/// <summary>
		/// Copies the current cheating setting into the model, but only once the model exists.
		/// </summary>
		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);
			
			if(mathModel != null)
			{
				(mathModel as SouthernMagicMathModel).IsCheatingEnabled = CONFIG_IsCheatingEnabled;
			}
		}
	}
}
