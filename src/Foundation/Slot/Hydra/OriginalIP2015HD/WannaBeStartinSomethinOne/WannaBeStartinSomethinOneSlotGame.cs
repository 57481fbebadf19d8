/*
 * Runs a five-reel slot game with two themed modes, warm and cold, which the player picks on an
 * intro screen and which flips each time CalibrateNormalSpins runs. Five reel sets are built: a
 * base set and a free-spin set for each mode, plus a bonus-overlay set that spins alongside the
 * shown set and is the one scanned for bonus symbols. A game-specific math model supplies the reel
 * strips, the wild locations and a per-reel inferno flag. This class turns that data into wild
 * overlay sprites, reel-plate and frame level-ups, landing effects and pay animations. Bonus
 * rounds are queued as BonusInformation tasks and advanced through GetCurrentBonusID by InitBonus
 * and UpdateBonus. Most steps wait on a never-drawn dummy-timer sprite whose queued action lasts
 * as long as an animation or sample.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WannaBeStartinSomethinOne
{
	using Unity.IL2CPP.CompilerServices;
	/// <summary>
	/// IL2CPP is told to drop null, array-bounds and divide-by-zero checks for this class, so every
	/// index used here, such as a reel ID into list_IsReelInInfernoMode or a symbol index into
	/// _pSymbols, must already be in range.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]

    public class WannaBeStartinSomethinOneSlotGame : OriginalIPSlotGame2015HD
	{
		#region Assets / Sprites
		/// <summary>
		/// Created in InitAssetBundles. Coordinates, the math loader, symbol animations, sprites
		/// and samples all come from it, so every init step that reads it must run after bundle
		/// loading.
		/// </summary>
		private WannaBeStartinSomethinOneAssetMap _assetMap_Game;

		/// <summary>
		/// Set by AddFreeSpinsBonusToQueue to the free-spins trigger line. InitBonusTriggered reads
		/// it for TRANS_IN_A to play the bonus pay animation on the line's first symbol.
		/// </summary>
		private WinningLineInfo _winningLine_StoredFreeSpins = null;

		/// <summary>
		/// Intro buttons built in InitGameIntro. Their event IDs carry the warm or cold choice.
		/// They are enabled only while the intro waits for input, and disabled again on the first
		/// click.
		/// </summary>
		private HydraPhantomButton _pButton_GameIntro_Warm = null;
		private HydraPhantomButton _pButton_GameIntro_Cold = null;
		#endregion

		#region State
		/// <summary>
		/// Step of the roving-wilds sequence. Any value other than NO_LONGER_DOING_ROVING_WILDS
		/// makes UpdateGameObjects call UpdateRovingWildsBonus every frame.
		/// </summary>
		private int _iRovingWildsBonusState;
		/// <summary>
		/// Step of the change-reel bonus, advanced by UpdateChangeReelBonus.
		/// </summary>
		private int _iChangeReelBonusState;
		/// <summary>
		/// Set when a change-reel bonus is queued during free spins and cleared when it finishes.
		/// While set during free spins, HandleDraggingReels ignores reel-drag cheats.
		/// </summary>
		private bool _bAboutToSwitchReel;
		/// <summary>
		/// Set at the end of every SpinActiveReels and cleared by ResetWildFeature.
		/// HasSpecialAwardPending returns it, so it decides whether cash-out and bet-change
		/// requests show the warning prompt.
		/// </summary>
		private bool _bHasSpunOnce;

		/// <summary>
		/// Button indices from GetLastCustomButtonIndex, used later to recolor each cheat toggle's
		/// text.
		/// </summary>
		private int iCheatToggleAdvanceWildStateID;
		private int iCheatToggleWarmWildAddedID;
		private int iCheatToggleWarmMoveDirectionID;
		#endregion

		#region Classes
		/// <summary>
		/// One symbol table per reel-set ID, each with 16 symbols indexed by symbol type. Reels are
		/// reskinned by pointing pListSymbols at another table and copying its compositions onto
		/// the reel symbols.
		/// </summary>
		private HydraSymbol[][] _pSymbols = new HydraSymbol[5][];

		/// <summary>
		/// Replaced by LevelUpWildFeatureGraphicsAndSounds with the frame for the current set and
		/// level. It is drawn in RenderSymbolOverlayLayer under the shown set's stored render
		/// transform.
		/// </summary>
		private PhantomSprite _pSprite_ReelFrame = new PhantomSprite();
		/// <summary>
		/// Intro-screen sprites: the trans-in plays once, the loop holds while the player chooses,
		/// and MJCold or MJHot plays the chosen mode's reveal. InitPhantomSprites overwrites these
		/// instances with asset-map sprites.
		/// </summary>
		private PhantomSprite _pSprite_ChooseTransIn = new PhantomSprite();
		private PhantomSprite _pSprite_ChooseLoop = new PhantomSprite();
		private PhantomSprite _pSprite_ChooseMJCold = new PhantomSprite();
		private PhantomSprite _pSprite_ChooseMJHot = new PhantomSprite();
		private PhantomSprite _pSprite_ChooseAmbient = new PhantomSprite();
		/// <summary>
		/// Bonus transition sprites. The A parts wait for a click or a timer, and the B parts run
		/// straight after them in the same screen.
		/// </summary>
		private PhantomSprite _pSprite_TransInA = new PhantomSprite();
		private PhantomSprite _pSprite_TransInB = new PhantomSprite();
		private PhantomSprite _pSprite_TransOutA = new PhantomSprite();
		private PhantomSprite _pSprite_TransOutB = new PhantomSprite();
		/// <summary>
		/// Font sprite from the asset map. InitTransOutABonus writes the formatted free-spin win
		/// total into it.
		/// </summary>
		private PhantomSprite _pSprite_TransOutAttachedFont = new PhantomSprite();
		private PhantomSprite _pSprite_ChangeReelAnim = new PhantomSprite();

		/// <summary>
		/// Landing effects, each a single shared sprite. HandleAnySymbolLanding picks the warm or
		/// cold one from the landing reel's inferno flag.
		/// </summary>
		private PhantomSprite _pSprite_BonusLandParticleWarm = new PhantomSprite();
		private PhantomSprite _pSprite_BonusLandParticleCold = new PhantomSprite();
		private PhantomSprite _pSprite_BonusLandAECompWarm = new PhantomSprite();
		private PhantomSprite _pSprite_BonusLandAECompCold = new PhantomSprite();
		private PhantomSprite _pSprite_SpecSymLandingWarm = new PhantomSprite();
		private PhantomSprite _pSprite_SpecSymLandingCold = new PhantomSprite();
		/// <summary>
		/// Warm pass effect. A warm wild landing moves it onto that wild, and
		/// CreateAndMoveWildOverlaySprite glides it to where the next warm overlay starts.
		/// </summary>
		private PhantomSprite _pSprite_SpecSymPassWarm = new PhantomSprite();

		/// <summary>
		/// Free-spin counter animations. They are drawn only while IsDoingFreeSpins is true.
		/// </summary>
		private PhantomSprite _pSprite_FreeSpinsCounterIntro = new PhantomSprite();
		private PhantomSprite _pSprite_FreeSpinsCounterOutro = new PhantomSprite();

		/// <summary>
		/// Timer sprites that are never drawn. A queued dummy action keeps ActionsComplete false
		/// until its duration has passed, which delays the state machines. These two are updated in
		/// UpdateGameObjects; the other timers are updated inside their own Update methods.
		/// </summary>
		private PhantomSprite _pSprite_TransInDummyTimer = new PhantomSprite();
		private PhantomSprite _pSprite_TransOutDummyTimer = new PhantomSprite();

		private PhantomSprite _pSprite_GameIntroDummyTimer = new PhantomSprite();

		private PhantomSprite _pSprite_RovingWildsDummyTimer = new PhantomSprite();
		private PhantomSprite _pSprite_ChangeReelDummyTimer = new PhantomSprite();
		private PhantomSprite _pSprite_AddWildsDummyTimer = new PhantomSprite();
		#endregion

		#region Collections
		/// <summary>
		/// Drawn last in RenderGameOverlay, above the transitions and the intro.
		/// </summary>
		private PhantomSprite _pSprite_Border = new PhantomSprite();
		/// <summary>
		/// Pay animations currently playing. StopAndClearPayAnimations stops them, kills their
		/// particles and empties the list.
		/// </summary>
		private List<PhantomSprite> _list_PayAnimSprites = new List<PhantomSprite>();
		/// <summary>
		/// Parallel lists of wild overlays: warm particle i pairs with warm texture i.
		/// UpdateRovingWildsBonus also pairs it with entry i of the math model's inferno wild
		/// locations. ClearWildOverlays empties all four lists together.
		/// </summary>
		private List<PhantomSprite> _list_WildOverlayParticleSprites_Warm = new List<PhantomSprite>();
		private List<PhantomSprite> _list_WildOverlayParticleSprites_Cold = new List<PhantomSprite>();
		private List<PhantomSprite> _list_WildOverlayTextureSprites_Warm = new List<PhantomSprite>();
		private List<PhantomSprite> _list_WildOverlayTextureSprites_Cold = new List<PhantomSprite>();
		#endregion

		#region Game Intro Variables
		/// <summary>
		/// The intro starts in INITIALIZING, and InitGameIntro sets it again. Leaving
		/// NO_LONGER_DOING_GAME_INTRO is what ends intro rendering and music suppression.
		/// </summary>
		private int _iGameIntroState = (int)GAME_INTRO_STATES_T.INITIALIZING;
		/// <summary>
		/// True means the warm mode. It selects reel sets, symbol tables, music and pay sprites
		/// throughout.
		/// </summary>
		private bool _bWarmCurrentlySelected = true;
		#endregion

		#region Text

		/// <summary>
		/// Handed to SetGameEncouragementText in InitPostAssetVariables.
		/// </summary>
		private string[] str_EncouragementTexts = new string[]
		{
			"I said you wanna be startin' somethin'",
			"You got to be startin' somethin'",
			"It's too high to get over",
			"Too low to get under"
		};

		#endregion
		#region Game Intro Helper Properties
		/// <summary>
		/// True from construction until the AWAITING_SWITCH_TO_BEGIN step finishes. While true,
		/// RenderGameLayers draws only the overlay and the music start calls do nothing.
		/// </summary>
		private bool _bDoingGameIntro
		{
			get
			{
				return _iGameIntroState != (int)GAME_INTRO_STATES_T.NO_LONGER_DOING_GAME_INTRO;
			}
		}

		/// <summary>
		/// True while the roving-wilds state machine has work left.
		/// </summary>
		private bool _bDoingRovingWildsBonus
		{
			get
			{
				return _iRovingWildsBonusState != (int)BONUS_STATE_T.NO_LONGER_DOING_ROVING_WILDS;
			}
		}
		#endregion

		/// <summary>
		/// The pixel-hack flag is set after base.Awake, so it overrides whatever the base sets.
		/// </summary>
		public override void Awake ()
		{
			base.Awake ();

			UsePhantomSpriteMeshRenderablePixelHack = true;
		}

		/// <summary>
		/// Sets 40 paylines before assets load. InitPaylineRenderer later replaces the count with
		/// the number of shapes in the loaded configuration.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		#region Sounds
		public override PhantomSample GetIntroMusic ()
		{
			return _assetMap_Game.pSample_WBSSSlotIntro;
		}

		/// <summary>
		/// Picks the storyboard loop for a wild level from the current mode's array.
		/// LevelUpWildFeatureGraphicsAndSounds passes a level in the WARM_0..WARM_3 range, and
		/// StartAmbientAndStoryboardMusic loops four entries of each array.
		/// </summary>
		private PhantomSample GetStoryboardMusicSampleForLevel(int iLevelID)
		{
			return _bWarmCurrentlySelected ? _assetMap_Game.pSamples_WBSSWarmStoryboard[iLevelID] : _assetMap_Game.pSamples_WBSSColdStoryboard[iLevelID];
		}

		/// <summary>
		/// The starting storyboard is always level 0 of the current mode.
		/// </summary>
		public override PhantomSample GetStoryboardMusicSample ()
		{
			return GetStoryboardMusicSampleForLevel(0);
		}

		public override PhantomSample GetAmbientStoryboardMusicSample ()
		{
			return _bWarmCurrentlySelected ? _assetMap_Game.pSample_WBSSWarmStoryboardAmb : _assetMap_Game.pSample_WBSSColdStoryboardAmb;
		}
		#endregion

		/// <summary>
		/// The indexer throws KeyNotFoundException if this game's bundle is not among the loaded
		/// bundles.
		/// </summary>
		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);

			_assetMap_Game = new WannaBeStartinSomethinOneAssetMap (pLoadedBundles ["WannaBeStartinSomethinOne.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Must run after InitAssetBundles, because the math loader comes from the game asset map.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			
			mathModel = new WannaBeStartinSomethinOneMathModel();
			mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
			mathModel.InitMathVars();
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();

			// The bet count is taken from the configuration's shape count, so the rendered lines
			// and the bet lines stay the same length.
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines"));

			m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		/// <summary>
		/// Builds five tables of 16 symbols, one table per reel set, using that set's animations
		/// and the coordinate rect's size. Every symbol gets its pay from the math model and the
		/// HIGH_PAY_1 pay as its wild-only pay.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();

			HydraSymbol pSymbol;
			PhantomRect pRect = _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.symbols);

			int iReelSetID = 0;
			int iSymbolID = 0;

			for(iReelSetID = 0; iReelSetID < 5; iReelSetID++)
			{
				_pSymbols[iReelSetID] = new HydraSymbol[16];
				for (iSymbolID = 0; iSymbolID < 16; iSymbolID++) 
				{
					pSymbol = new HydraSymbol(iSymbolID, _assetMap_Game.pAnims_Symbols[iReelSetID][iSymbolID], pRect.w, pRect.h);
					pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(iSymbolID));

					// The four HIGH_PAY symbols get four tall-symbol pieces each and are made
					// non-adjustable. GetNumberOfTallSymbolPiecesVisibleOnReel and the pay
					// animations treat them as slices of one tall symbol.
					if(IsSymbolA(iSymbolID))
					{
						pSymbol.AddTallSymbolPiece((int)SYMBOL_PIECE_T.PIECE_1);
						pSymbol.AddTallSymbolPiece((int)SYMBOL_PIECE_T.PIECE_2);
						pSymbol.AddTallSymbolPiece((int)SYMBOL_PIECE_T.PIECE_3);
						pSymbol.AddTallSymbolPiece((int)SYMBOL_PIECE_T.PIECE_4);
						pSymbol.SetRenderBehavior(true, true);
						pSymbol.SetIsAdjustable(false);
					}

					pSymbol.SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays((int)SYMBOL_TYPES_T.HIGH_PAY_1));

					_pSymbols[iReelSetID][iSymbolID] = pSymbol;
				}
			}			
		}

		/// <summary>
		/// True only for HIGH_PAY_1 through HIGH_PAY_4, the slices of the tall symbol.
		/// </summary>
		private bool IsSymbolA(int iSymbolType)
		{
			if(iSymbolType == (int)SYMBOL_TYPES_T.HIGH_PAY_1 ||
			   iSymbolType == (int)SYMBOL_TYPES_T.HIGH_PAY_2 ||
			   iSymbolType == (int)SYMBOL_TYPES_T.HIGH_PAY_3 ||
			   iSymbolType == (int)SYMBOL_TYPES_T.HIGH_PAY_4)
				return true;

			return false;
		}

		/// <summary>
		/// Builds one five-reel set and appends it to pListReelSets. InitReelSets calls it for IDs
		/// 0 to 4 in order. Only the current mode's base set and the overlay set start active,
		/// visible and broadcasting line info; the rest wait for SwitchToSet.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			HydraReelSet reelSet = new HydraReelSet(true);
			int iReelID = 0;

			// Uses the mode flag as it stands at init time, before any intro choice.
			bool bIsRegularGame = iSetID == GetDesiredModeReelSetID(false, _bWarmCurrentlySelected);
			bool bIsBonusOverlaySet = (iSetID == (int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS);

            reelSet.SetNumberOfReels(5);
            // Every set reports reel landings to HandleReelLandedEvent, which chains the stop of
            // the next reel.
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet.SetReelSetID(iSetID);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetUseConstantPaylineCycleRate(false);			

			for(iReelID = 0; iReelID < 5; iReelID++)
			{
                // The reel rect depends only on the reel ID, so all five sets share the same
                // screen positions.
                HydraSlotReel reel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], 4, GetRectForReel(iSetID, iReelID), true);

                reelSet.Add(reel);
			}

			reelSet.AttachPaylineRenderer(GetPaylineRenderer());
			reelSet.SetIsActive(bIsRegularGame || bIsBonusOverlaySet);
			reelSet.SetIsVisible(bIsRegularGame || bIsBonusOverlaySet);
			reelSet.SetDoBroadcastLineInfo(bIsRegularGame || bIsBonusOverlaySet);
			
			reelSet.Init();
			
			pListReelSets.Add(reelSet);
		}

		/// <summary>
		/// Each call builds a new renderer with 8-unit-thick lines, so no two sets share one.
		/// </summary>
		private HydraPaylineRenderer GetPaylineRenderer()
		{
			HydraPaylineRendererHD paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
			paylineRenderer.SetPaylineThickness(8f);

			return paylineRenderer;
		}

		/// <summary>
		/// Ignores iSetID. An ID outside ONE..FIVE returns an empty rect at the origin.
		/// </summary>
		private PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			switch(iReelID)
			{
				case (int)SLOT_REEL_T.FIVE:
					return _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.slot_5);
				case (int)SLOT_REEL_T.FOUR:
					return _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.slot_4);
				case (int)SLOT_REEL_T.THREE:
					return _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.slot_3);
				case (int)SLOT_REEL_T.TWO:
					return _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.slot_2);
				case (int)SLOT_REEL_T.ONE:
					return _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.slot_1);
				default:
					return new PhantomRect(0f, 0f, 0f, 0f);
			}
		}

		/// <summary>
		/// Spans from reel 1's origin to reel 5's far corner. For example, reel 1 at (100,50) and
		/// reel 5 at (500,50) with size 90×400 give the rect (100,50,490,400).
		/// </summary>
		private PhantomRect GetRectForAllReels(int iSetID)
		{
			PhantomRect pRect_Reel1 = GetRectForReel(iSetID, (int)SLOT_REEL_T.ONE); 
			PhantomRect pRect_Reel5 = GetRectForReel(iSetID, (int)SLOT_REEL_T.FIVE); 

			PhantomPoint topLeft = new PhantomPoint(pRect_Reel5.x + pRect_Reel5.w, pRect_Reel5.y + pRect_Reel5.h);
			PhantomPoint bottomRight = new PhantomPoint(pRect_Reel1.x, pRect_Reel1.y);

			PhantomRect pRect = new PhantomRect(pRect_Reel1.x, pRect_Reel1.y, 
				                                topLeft.x - bottomRight.x, topLeft.y - bottomRight.y);

			return pRect;
		}

		/// <summary>
		/// Reskins each landed wild and bonus in rows 1 to 4, stops the next reel and then starts
		/// the landing effects. Wilds use the per-reel inferno flag only while a free-spin set is
		/// visible. Otherwise they follow whether a warm set is visible. For example, in cold free
		/// spins a reel flagged inferno gets the fire wild. Bonuses follow only whether a warm set
		/// is visible.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);

			int iRowID = 0;
			HydraReelSet pSet = GetReelSet(iSetID);
			// The checks look at which sets are visible, not at pSet, so the overlay set's reels
			// take the look of the shown mode.
			bool bIsLastReelInSet = iReelID == pSet.GetNumberOfReels() - 1;
			bool bInfernoSetPlaying = GetReelSet((int)REEL_SET_T.WANNABEONE_FREESPIN_WARM).GetIsVisible() || GetReelSet((int)REEL_SET_T.WANNABEONE_WARM).GetIsVisible(); 
			bool bIsReelInInfernoMode = (mathModel as WannaBeStartinSomethinOneMathModel).list_IsReelInInfernoMode[iReelID];
			bool bAllWarm = GetReelSet((int)REEL_SET_T.WANNABEONE_FREESPIN_WARM).GetIsVisible() || GetReelSet((int)REEL_SET_T.WANNABEONE_FREESPIN_COLD).GetIsVisible();
			
			// Skips the row scan when the reel has no wild or bonus at all.
			if(pSet.GetNumberOfSymbolsOnReel(iReelID, (int)SYMBOL_TYPES_T.WILD) + 
			   pSet.GetNumberOfSymbolsOnReel(iReelID, (int)SYMBOL_TYPES_T.BONUS) > 0)
			{
				for(iRowID = 1; iRowID <= 4; iRowID++)
				{
					HydraSymbol pSym = pSet.GetHydraSymbolImage(iReelID, iRowID);

					if(pSet.GetSymbolImageIndex(iReelID, iRowID) == (int)SYMBOL_TYPES_T.WILD)
                  	{
						if(bAllWarm)
						{
							if(bIsReelInInfernoMode)
								pSym.SetAnimatingComposition(_assetMap_Game.pAnim_WildFire);
							else
								pSym.SetAnimatingComposition(_assetMap_Game.pAnim_WildIce);
						}
						else if(bInfernoSetPlaying)
						{
							pSym.SetAnimatingComposition(_assetMap_Game.pAnim_WildFire);
						}
						else
						{
							pSym.SetAnimatingComposition(_assetMap_Game.pAnim_WildIce);
						}
						pSym.SetSymbolAsDirty();
					}
					else if(pSet.GetSymbolImageIndex(iReelID, iRowID) == (int)SYMBOL_TYPES_T.BONUS)
                 	{
						if(bInfernoSetPlaying)
						{
							pSym.SetAnimatingComposition(_assetMap_Game.pAnim_BonusFire);
						}
						else
						{
							pSym.SetAnimatingComposition(_assetMap_Game.pAnim_BonusIce);
						}
						pSym.SetSymbolAsDirty();
					}

				}
			}

			// Each landing stops the reel to its right with no delay, so the reels stop one after
			// another from left to right.
			if (!bIsLastReelInSet) 
				pSet.StopReel(iReelID + 1, 0);

			// Runs for every reel, including the last one.
			HandleAnySymbolLanding(pSet, iReelID);
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();

			// Each set gets its own symbol table and its own strips from the math model.
			int iDesiredSetID = 0;
			for (iDesiredSetID = 0; iDesiredSetID < 5; iDesiredSetID++) 
			{
				InitReelSet(iDesiredSetID, m_iBetPerLine, _pSymbols[iDesiredSetID], 
							pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), 
				            (mathModel as WannaBeStartinSomethinOneMathModel).GetReelProbsForSet(iDesiredSetID));
			}
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// Index 0 selects the level-0 plate for each mode.
			int iConvIterator = 0;

			_pSprite_ChooseTransIn = _assetMap_Game.CreateChooseTransInSprite();
			_pSprite_ChooseLoop = _assetMap_Game.CreateChooseLoopSprite();
			_pSprite_ChooseMJCold = _assetMap_Game.CreateChooseMJColdSprite();
			_pSprite_ChooseMJHot = _assetMap_Game.CreateChooseMJHotSprite();
			_pSprite_ChooseAmbient = _assetMap_Game.CreateChooseAmbientSprite();
			_pSprite_TransInA = _assetMap_Game.CreateTransInASprite();
			_pSprite_TransInB = _assetMap_Game.CreateTransInBSprite();
			_pSprite_TransOutA = _assetMap_Game.CreateTransOutASprite();
			_pSprite_TransOutB = _assetMap_Game.CreateTransOutBSprite();
			_pSprite_ChangeReelAnim = _assetMap_Game.CreateChangeReelSprite();
			_pSprite_Border = _assetMap_Game.CreateBorderSprite();
			_pSprite_TransOutAttachedFont = _assetMap_Game.GetTransOutTallyFontSprite();
			_pSprite_BonusLandParticleWarm = _assetMap_Game.CreateBonusLandParticleSprite (true);
			_pSprite_BonusLandParticleCold = _assetMap_Game.CreateBonusLandParticleSprite (false);
			_pSprite_BonusLandAECompWarm = _assetMap_Game.CreateBonusLandAECompSprite (true);
			_pSprite_BonusLandAECompCold = _assetMap_Game.CreateBonusLandAECompSprite (false);
			_pSprite_SpecSymLandingWarm = _assetMap_Game.CreateSpecialSymbolLandingSprite (true);
			_pSprite_SpecSymLandingCold = _assetMap_Game.CreateSpecialSymbolLandingSprite (false);
			_pSprite_SpecSymPassWarm = _assetMap_Game.CreateSpecialSymbolPassSprite (true);
			_pSprite_FreeSpinsCounterIntro = _assetMap_Game.CreateFreeSpinsCounterSprite (true);
			_pSprite_FreeSpinsCounterOutro = _assetMap_Game.CreateFreeSpinsCounterSprite (false);

			// The plates match the current mode's base and free-spin sets.
			// LevelUpWildFeatureGraphicsAndSounds swaps them later.
			spriteReelPlate = _assetMap_Game.pSprites_ReelPlates [GetDesiredModeReelSetID(false, _bWarmCurrentlySelected)] [iConvIterator];
			spriteFreeSpinReelPlate = _assetMap_Game.pSprites_ReelPlates [GetDesiredModeReelSetID(true, _bWarmCurrentlySelected)] [iConvIterator];
		}

		private HydraReelSet GetDesiredModeReelSet(bool bWantFreeSpinsSet, bool bWantWarmSet)
		{
			return GetReelSet(GetDesiredModeReelSetID(bWantFreeSpinsSet, bWantWarmSet));
		}

		/// <summary>
		/// Maps the free-spin and warm flags to one of the four mode set IDs. The overlay set is
		/// never returned.
		/// </summary>
		private int GetDesiredModeReelSetID(bool bWantFreeSpinsSet, bool bWantWarmSet)
		{
			if(bWantFreeSpinsSet)
				return (bWantWarmSet ? (int)REEL_SET_T.WANNABEONE_FREESPIN_WARM : (int)REEL_SET_T.WANNABEONE_FREESPIN_COLD);
			else
				return (bWantWarmSet ? (int)REEL_SET_T.WANNABEONE_WARM : (int)REEL_SET_T.WANNABEONE_COLD);
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();

			int iPaychartIterator = 0;
			// The paychart has three pages, and it opens with no sound.
			for(iPaychartIterator = 0; iPaychartIterator < 3; iPaychartIterator++){
				m_pPaychartObject.AddPaychartPageSprite(_assetMap_Game.CreatePaychartPageSprite(iPaychartIterator));
			}
			m_pPaychartObject.SetPaychartOpenSound(null);
		}

		#region Handle Buttons

		/// <summary>
		/// The paychart handlers add a click sound after the base behavior.
		/// </summary>
		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		#endregion

		#region Celebrations
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).SetThresholds(GetCelebrationThresholds());
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddAssetMap(assetMap_OIPBase);
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddEffects(CONFIG_GraphicsMode);

			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[0]);
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationWinSamples(assetMap_OIPBase.pSample_CelebrationWins);

			pSlotCelebrationManager.SetSinScaleModifier(750f, 1.0f, 1.1f);

			pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_Game.pSample_WBSSBonusMusic, 
				_assetMap_Game.pSample_WBSSBonusBangup, 
				_assetMap_Game.pSample_WBSSBonusBangupStinger);

			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample((int)POPUP_CELEBRATIONS_T.MICROPAY, _assetMap_Game.celSample_MicroPay);
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample((int)POPUP_CELEBRATIONS_T.SMALL, _assetMap_Game.celSample_SmallPay);
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample((int)POPUP_CELEBRATIONS_T.MAJOR, _assetMap_Game.celSample_CounterLoop);
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample((int)POPUP_CELEBRATIONS_T.AMAZING, _assetMap_Game.celSample_CounterLoop);
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample((int)POPUP_CELEBRATIONS_T.SPECTACULAR, _assetMap_Game.celSample_CounterLoop);
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample((int)POPUP_CELEBRATIONS_T.RIDICULOUS, _assetMap_Game.celSample_SmallJack);
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample((int)POPUP_CELEBRATIONS_T.DIVINE, _assetMap_Game.celSample_SmallJack);
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample((int)POPUP_CELEBRATIONS_T.COLOSSAL, _assetMap_Game.celSample_LargeJack);
			(pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD).AddCelebrationSample((int)POPUP_CELEBRATIONS_T.HOLY_BEEJEEZUS, _assetMap_Game.celSample_LargeJack);

			// Free-spin music starts at full volume with no fade.
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(0f);
		}

		#endregion

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			SetGameEncouragementText(str_EncouragementTexts);

			// Runs last because it needs the coordinates and broadcasts the input disable that
			// holds until the intro ends.
			InitGameIntro();
		}

		#region Cheats
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			// Every overlay-set reel gets the single stop display point (2,2) for the cheat
			// window.
			HydraReelSet pSet = GetReelSet((int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS);

			HydraSlotReel pReel = null;

			int iReelID = 0;
			for(iReelID = 0; iReelID < pSet.GetNumberOfReels(); iReelID++)
			{
				pReel = pSet.GetReel(iReelID);

				PhantomPoint[] points = new PhantomPoint[]
				{
					new PhantomPoint(2f, 2f)
				};

				pReel.SetReelStopDisplayPositions(points);
			}

			// Each toggle's text color shows whether its math-model override is currently on.
			pCheatWindow.AddCustomCheat("Advance Wild State", new HydraPhantomButton.HandleButtonEvent(CheatAdvanceWildState), false);
			iCheatToggleAdvanceWildStateID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatToggleAdvanceWildStateID, (mathModel as WannaBeStartinSomethinOneMathModel).ForceAdvanceWildState);

			pCheatWindow.AddCustomCheat("Try to Force Warm Wild Added Location", new HydraPhantomButton.HandleButtonEvent(CheatWarmWildAddedLocation), false);
			iCheatToggleWarmWildAddedID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatToggleWarmWildAddedID, (mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoAddDirection > 0);

			pCheatWindow.AddCustomCheat("Try to Force Warm Wild Move Direction", new HydraPhantomButton.HandleButtonEvent(CheatWarmWildMoveDirection), false);
			iCheatToggleWarmMoveDirectionID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(iCheatToggleWarmMoveDirectionID, (mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoRoamDirection > 0);

			// Builds the per-set reel stops that the cheat window uses to force free spins.
			GenerateFreeSpinsCheat();
		}

		/// <summary>
		/// Flips the override, but the result is always false during free spins. Outside free spins
		/// it goes from false to true and from true to false. AddPostPayBonusRoundsToQueue calls it
		/// to turn a set override back off once a trigger is found.
		/// </summary>
		private void CheatAdvanceWildState(ButtonEvent e)
		{
			(mathModel as WannaBeStartinSomethinOneMathModel).ForceAdvanceWildState = 
				!IsDoingFreeSpins && !(mathModel as WannaBeStartinSomethinOneMathModel).ForceAdvanceWildState;

			pCheatWindow.SetCheatTextColor(iCheatToggleAdvanceWildStateID, (mathModel as WannaBeStartinSomethinOneMathModel).ForceAdvanceWildState);
		}

		/// <summary>
		/// Cycles the forced add direction through every value from UP to RIGHT. A value below UP,
		/// or RIGHT itself, is reset to UP - 1 so the increment lands on UP. For example, RIGHT
		/// goes to UP, and UP goes to UP + 1.
		/// </summary>
		private void CheatWarmWildAddedLocation(ButtonEvent e)
		{
			if((mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoAddDirection < (int)WILD_DIRECTIONS_T.UP ||
				(mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoAddDirection >= (int)WILD_DIRECTIONS_T.RIGHT)
			{
				(mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoAddDirection = (int)WILD_DIRECTIONS_T.UP - 1;
			}
			
			(mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoAddDirection++;
			PhantomLog.Debug("Wild should be added" + GetDirectionString((mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoAddDirection, false) + "the last wild added");
		}

		/// <summary>
		/// Cycles the forced roam direction with the same wrap rule as the add direction, then logs
		/// it.
		/// </summary>
		private void CheatWarmWildMoveDirection(ButtonEvent e)
		{
			if((mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoRoamDirection < (int)WILD_DIRECTIONS_T.UP ||
				(mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoRoamDirection >= (int)WILD_DIRECTIONS_T.RIGHT)
			{
				(mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoRoamDirection = (int)WILD_DIRECTIONS_T.UP - 1;
			}
			
			(mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoRoamDirection++;
			PhantomLog.Debug("Wilds should move " + GetDirectionString((mathModel as WannaBeStartinSomethinOneMathModel).ForceInfernoRoamDirection, true));
		}
		/// <summary>
		/// Returns the fragment for the debug log: a movement word when bMove is set, otherwise a
		/// relative-position phrase. Any other value returns the invalid marker.
		/// </summary>
		private string GetDirectionString(int iDirection, bool bMove)
		{
			switch(iDirection)
			{
				case (int)WILD_DIRECTIONS_T.UP:		return bMove ? " up" : " above ";
				case (int)WILD_DIRECTIONS_T.DOWN:	return bMove ? " down " : " below ";
                case (int)WILD_DIRECTIONS_T.LEFT:	return bMove ? " left " : " to the left of ";
				case (int)WILD_DIRECTIONS_T.RIGHT:	return bMove ? " right " : " to the right of ";
				default: return " INVALID_CHEAT_DIRECTION";
			}
		}

		/// <summary>
		/// For each of the five sets and each of their five reels, stores one random stop that
		/// lands HIGH_PAY_1. The cheat window gets a 5×5×1 array.
		/// </summary>
		private void GenerateFreeSpinsCheat()
		{
			int iReelSetID = 0;
			int iReelID = 0;
			HydraReelSet pReelSet;
            int[][][] iScatterPositions = new int[5][][];

			// fill in a default return value for all scatter combos
            for (iReelSetID = 0; iReelSetID < 5; iReelSetID++)
			{
				iScatterPositions[iReelSetID] = new int[5][];
                pReelSet = GetReelSet(iReelSetID);

                for (iReelID = 0; iReelID < iScatterPositions[iReelSetID].Length; iReelID++)
				{
					iScatterPositions[iReelSetID][iReelID] = new int[1];
                    iScatterPositions[iReelSetID][iReelID][0] = pReelSet.GetReel(iReelID).GetRandomReelStopForDesiredLandingSymbol((int)SYMBOL_TYPES_T.HIGH_PAY_1);
				}
			}
			
			pCheatWindow.ActivateFreeSpinCheat(iScatterPositions);
		}
		#endregion

		#region Popups
		/// <summary>
		/// Scans visible rows 1 to N of every reel in pSet for iSymbolType. Each match becomes a
		/// symbol of interest and joins the line, and the last match becomes the winning symbol.
		/// Three bonuses give winningSymbolCount 3; none give 0 and no winning symbol. The line is
		/// added to the set only when payline info is wanted, but it always replaces
		/// pBonusInfo.line.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, HydraReelSet pSet, int iSymbolType)
		{
			PhantomArrayList<HydraSymbol> pWinningTrailTypeSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pCurrSymbol = null;
			
			int iReelID = 0;
			int iRowID = 0;


			WinningLineInfo winningLine = new WinningLineInfo();
			winningLine.winningLineType = pBonusInfo.line.winningLineType;

			for (iReelID = 0; iReelID < pSet.GetNumberOfReels(); iReelID++) 
			{
				for(iRowID = 1; iRowID < pSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; iRowID++)
				{
					pCurrSymbol = pSet.GetHydraSymbolImage(iReelID, iRowID); 
					
					if(pCurrSymbol.GetIndex() == iSymbolType)
					{
						winningLine.AddSymbolOfInterest(iReelID, iRowID);
						winningLine.SetWinningHydraSymbol(pCurrSymbol);
						pWinningTrailTypeSymbols.Add(pCurrSymbol);
					}
				}
			}
			
			winningLine.winningSymbolCount = pWinningTrailTypeSymbols.Size();
			winningLine.SetSymbolsInPayline(pWinningTrailTypeSymbols);
			winningLine.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0f, 1f);
			if (pBonusInfo.bNeedsToShowPaylineInfo)
				pSet.AddWinningLine(winningLine);
			
			pBonusInfo.line = winningLine;
		}

		/// <summary>
		/// Starts landing effects 350 ms after the landing, for rows 0 to the visible count
		/// inclusive. Warm or cold follows the reel's inferno flag. The effects are single shared
		/// sprites, so if several bonuses land on one reel they end up on the last one scanned.
		/// Each bonus or wild found plays the trigger sample.
		/// </summary>
		public void HandleAnySymbolLanding(HydraReelSet pSet, int iReelID)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			float ANIM_DURATION = 350f;

			int iRowID = 0;
			HydraSlotReel pLandingReel = pSet.GetReel(iReelID);
			HydraSymbol symbol;

			PhantomPoint symbolMidPosition;
			PhantomSprite pSprite;
			bool bIsReelInInfernoMode = (mathModel as WannaBeStartinSomethinOneMathModel).list_IsReelInInfernoMode[iReelID];

			for(iRowID = 0; iRowID < pLandingReel.GetNumberOfVisibleRows() + 1; iRowID++)
			{
				symbol = pSet.GetHydraSymbolImage(iReelID, iRowID);
				symbolMidPosition = pLandingReel.GetSymbolMidPosition(iRowID);

				if(symbol.GetIndex() == (int)SYMBOL_TYPES_T.BONUS)
				{
					pSprite = bIsReelInInfernoMode ? _pSprite_BonusLandParticleWarm : _pSprite_BonusLandParticleCold;
					pSprite.SetMidPosition(symbolMidPosition);
					pSprite.QueueStartAnimation(fCurrentTime + ANIM_DURATION);

					pSprite = bIsReelInInfernoMode ? _pSprite_BonusLandAECompWarm : _pSprite_BonusLandAECompCold;
					pSprite.ClearActionsQueue();
					pSprite.QueueFade(fCurrentTime + ANIM_DURATION, 0, 1f, 0f);
					pSprite.SetMidPosition(symbolMidPosition);
					// Clips the composition to the symbol's width and the reel's full clip height,
					// centered on the symbol.
					pSprite.GetAEComp().CreateRelativeClipRect(PhantomUtil.CreateRectFromCenterCoord(symbolMidPosition.x, symbolMidPosition.y, symbol.GetSymbolWidth(), pLandingReel.GetClipRect().h));
					pSprite.QueueStartAnimation(fCurrentTime + ANIM_DURATION);
					// The fade-out time uses the warm composition's length for both modes. It
					// fades out once that time after the start has passed.
					pSprite.QueueFade(fCurrentTime + ANIM_DURATION + _pSprite_BonusLandAECompWarm.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1f), 1f, 0f, 0f);
					_assetMap_Game.pSample_WBSSSpecialTrig.Play();
				}
				else if(symbol.GetIndex() == (int)SYMBOL_TYPES_T.WILD)
				{
					pSprite = bIsReelInInfernoMode ? _pSprite_SpecSymLandingWarm : _pSprite_SpecSymLandingCold;
					pSprite.SetMidPosition(symbolMidPosition);
					pSprite.QueueStartAnimation(fCurrentTime + ANIM_DURATION);

					// Only inferno-reel wilds move the warm pass sprite, which later starts from
					// here.
					if(bIsReelInInfernoMode)
						_pSprite_SpecSymPassWarm.SetMidPosition(symbolMidPosition);

					_assetMap_Game.pSample_WBSSSpecialTrig.Play();
				}
			}
		}

		#endregion

		protected override void Dispose()
		{
			// The game map's pointers are released before the base dispose runs.
			_assetMap_Game.NullPointers();

			base.Dispose();
		}

		public override float GetYCoordForTheTopOfDashboard()
		{
			// Returns the height of the dashboard coordinate rect, which serves as the top of the
			// dashboard.
			return _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.dashboard).h;
		}

		#region Rendering
		/// <summary>
		/// Draws the sprite only when its midpoint lies inside pRect.
		/// </summary>
		private void DrawSpriteIfInRect(PhantomSprite pSprite, PhantomRect pRect)
		{
			if (pRect.Contains (pSprite.GetMidPosition ())) 
				pSprite.Draw ();
		}

		/// <summary>
		/// Draws each effect under the reel whose test rect holds its midpoint, clipped to that
		/// reel's rect. The test rect is the reel rect with its height cut to 1. Then it draws the
		/// change-reel animation clipped to all reels, the frame, the wild overlays, the warm pass
		/// sprite and, during free spins, the counters.
		/// </summary>
		public override void RenderSymbolOverlayLayer ()
		{
			base.RenderSymbolOverlayLayer ();

			int iDesiredReelSetID = GetDesiredModeReelSetID (IsDoingFreeSpins, _bWarmCurrentlySelected);
			int iReelIterator = 0;
			int iPayIterator = 0;

			for (iReelIterator = 0; iReelIterator < 5; iReelIterator++) 
			{
                PhantomRect pRectForReel;
                PhantomRect pRect = GetRectForReel (iDesiredReelSetID, iReelIterator);
                pRectForReel = pRect.Clone ();
                pRectForReel.h = 1.0f;

                DrawUtils.SetClipRect (pRect);

                DrawSpriteIfInRect (_pSprite_BonusLandAECompWarm, pRectForReel); 
                DrawSpriteIfInRect (_pSprite_BonusLandAECompCold, pRectForReel);

                for (iPayIterator = 0; iPayIterator < _list_PayAnimSprites.Count; iPayIterator++) {
                    DrawSpriteIfInRect (_list_PayAnimSprites [iPayIterator], pRectForReel);
                }

                DrawSpriteIfInRect (_pSprite_BonusLandParticleWarm, pRectForReel);
                DrawSpriteIfInRect (_pSprite_BonusLandParticleCold, pRectForReel);
                DrawSpriteIfInRect (_pSprite_SpecSymLandingCold, pRectForReel);
                DrawSpriteIfInRect (_pSprite_SpecSymLandingWarm, pRectForReel);

                DrawUtils.UnSetClipRect ();
			}

			DrawUtils.SetClipRect (GetRectForAllReels (iDesiredReelSetID));
			_pSprite_ChangeReelAnim.Draw ();
			DrawUtils.UnSetClipRect ();

			// The frame follows the shown set's render transform so it moves with the reels.
			_pSprite_ReelFrame.SetModifierRenderTransform (GetReelSet (iDesiredReelSetID).GetStoredRenderTransform ());
			_pSprite_ReelFrame.Update ();
			_pSprite_ReelFrame.Draw ();

			// Textures are always drawn. Particles are skipped once their queued actions have
			// finished.
			for (iPayIterator = 0; iPayIterator < _list_WildOverlayTextureSprites_Cold.Count; iPayIterator++) {
				_list_WildOverlayTextureSprites_Cold [iPayIterator].Draw ();
			}
			for (iPayIterator = 0; iPayIterator < _list_WildOverlayParticleSprites_Cold.Count; iPayIterator++) {
				if (!_list_WildOverlayParticleSprites_Cold [iPayIterator].ActionsComplete ()) {
					_list_WildOverlayParticleSprites_Cold [iPayIterator].Draw ();
				}
			}

			for (iPayIterator = 0; iPayIterator < _list_WildOverlayTextureSprites_Warm.Count; iPayIterator++) {
				_list_WildOverlayTextureSprites_Warm [iPayIterator].Draw ();
			}
			for (iPayIterator = 0; iPayIterator < _list_WildOverlayParticleSprites_Warm.Count; iPayIterator++) {
				if (!_list_WildOverlayParticleSprites_Warm [iPayIterator].ActionsComplete ()) {
					_list_WildOverlayParticleSprites_Warm [iPayIterator].Draw ();
				}
			}

			_pSprite_SpecSymPassWarm.Draw ();

			if (IsDoingFreeSpins) {
				_pSprite_FreeSpinsCounterIntro.Draw ();
				_pSprite_FreeSpinsCounterOutro.Draw ();
			}
		}

		/// <summary>
		/// The intro state machine advances here, during rendering, so it only progresses while
		/// this overlay is drawn.
		/// </summary>
		public override void RenderGameOverlay ()
		{
			base.RenderGameOverlay ();

			_pSprite_TransInA.Draw ();
			_pSprite_TransInB.Draw ();
			_pSprite_TransOutA.Draw ();
			_pSprite_TransOutB.Draw ();

			if(_bDoingGameIntro)
				UpdateGameIntro();

			_pSprite_Border.Draw ();
		}

		/// <summary>
		/// Builds the warm and cold buttons from their coordinate rects and blocks input until the
		/// AWAITING_SWITCH_TO_BEGIN step broadcasts the enable.
		/// </summary>
		private void InitGameIntro()
		{
			PhantomRect btnRect_Warm = _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.chooseMJ_warm);
			_pButton_GameIntro_Warm = GetGameIntroButton((int)GAME_INTRO_MODE_STATIC_T.WARM, btnRect_Warm);

			PhantomRect btnRect_Cold = _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.chooseMJ_cold);
			_pButton_GameIntro_Cold = GetGameIntroButton((int)GAME_INTRO_MODE_STATIC_T.COLD, btnRect_Cold);
			
			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
			_iGameIntroState = (int)GAME_INTRO_STATES_T.INITIALIZING;
		}

		/// <summary>
		/// The button's click area is mouseOverRect, placed at its center. The mode ID travels as
		/// the event ID.
		/// </summary>
		private HydraPhantomButton GetGameIntroButton(int iSetID, PhantomRect mouseOverRect)
		{
			HydraPhantomButton button = new HydraPhantomButton(mouseOverRect, mouseOverRect.Center(), null, null, null, null);
			button.buttonEventHandler = new HydraPhantomButton.HandleButtonEvent(HandleGameIntroClick);
			button.SetEventID(iSetID);
			
			return button;
		}

		/// <summary>
		/// Records the choice and sets up the base-game wild lists and overlay for that mode. Both
		/// buttons are disabled so a second click cannot arrive. The mode switch itself happens on
		/// the next intro update.
		/// </summary>
		private void HandleGameIntroClick(ButtonEvent e)
		{
			int iSetID = e.eventID;
			_bWarmCurrentlySelected = iSetID == (int)GAME_INTRO_MODE_STATIC_T.WARM;
			
			ResetWildFeature(false);
			_pButton_GameIntro_Cold.SetEnabled(false);
			_pButton_GameIntro_Warm.SetEnabled(false);
			
			_iGameIntroState = (int)GAME_INTRO_STATES_T.DETERMINED_MODE_SWITCH_ABOUT_TO_BEGIN;
		}

		/// <summary>
		/// Draws the intro pieces every frame, but changes state only once the intro timer has no
		/// pending action. With InstaSpins the timer is never queued, so the steps follow on
		/// consecutive frames.
		/// </summary>
		private void UpdateGameIntro()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			int iDesiredSetID = 0;
			int iReelID = 0;
			int iRowID = 0;

			_pSprite_GameIntroDummyTimer.Update();			
			
			_pSprite_ChooseTransIn.Draw();
			_pSprite_ChooseLoop.Draw();
			_pSprite_ChooseMJCold.Draw();
			_pSprite_ChooseMJHot.Draw();
			
			_pButton_GameIntro_Warm.Update();
			_pButton_GameIntro_Warm.Draw();
			_pButton_GameIntro_Cold.Update();
			_pButton_GameIntro_Cold.Draw();
			
			if(_pSprite_GameIntroDummyTimer.ActionsComplete())
			{				
				switch(_iGameIntroState)
				{
					// Shows the trans-in and ambient and hides the other pieces. It waits the
					// trans-in's length before the loop starts.
					case (int)GAME_INTRO_STATES_T.INITIALIZING:
						_pSprite_ChooseTransIn.SetFadeLevel(1);
						_pSprite_ChooseTransIn.StartAnimation();
						_pSprite_ChooseAmbient.SetFadeLevel(1);
						_pSprite_ChooseAmbient.StartAnimation();
						_pSprite_ChooseMJCold.SetFadeLevel(0);
						_pSprite_ChooseMJHot.SetFadeLevel(0);
						_pSprite_ChooseLoop.SetFadeLevel(0);
						
						if(!bInstaSpinsEnabled)
						{
							_pSprite_GameIntroDummyTimer.QueueDummyAction(fCurrentTime, 
								_pSprite_ChooseTransIn.GetAnimatingAEComp().GetAnimationDuration());
						}
						_iGameIntroState = (int)GAME_INTRO_STATES_T.PLAYING_TRANSITION_INTRO;
						break;
					// Swaps to the loop, fades in the choose-screen ambience and enables the
					// buttons.
					case (int)GAME_INTRO_STATES_T.PLAYING_TRANSITION_INTRO:
						_pSprite_ChooseTransIn.SetFadeLevel(0);
						_pSprite_ChooseTransIn.StopAnimation();
						_pSprite_ChooseLoop.SetFadeLevel(1);
						_pSprite_ChooseLoop.StartAnimation();
						_pSprite_ChooseLoop.GetAEComp().GetLayer((int)GAME_INTRO_PIECES_T.BUTTON_WARM).GetReplacementSprite().StartAnimation();
						_assetMap_Game.pSample_WBSSChooseAmb.SetFadeIn(150f);

						_pButton_GameIntro_Cold.SetEnabled(true);
						_pButton_GameIntro_Warm.SetEnabled(true);
						_iGameIntroState = (int)GAME_INTRO_STATES_T.WAITING_FOR_INPUT;
						break;
					case (int)GAME_INTRO_STATES_T.WAITING_FOR_INPUT:
						
						// InstaSpins or bypassed bonuses choose for the player. Range(0, 2) gives
						// 0 or 1, and warm is picked only if that equals WARM's value.
						if(bInstaSpinsEnabled || SlotGame.CONFIG_byPassBonusRounds)
						{
							ButtonEvent e = new ButtonEvent();
							e.eventID = UnityEngine.Random.Range(0, 2);
							HandleGameIntroClick(e);
						}
						
						break;
					// Switches to the chosen base set with random stops. Then it copies each
					// visible symbol's composition into the matching layer of the reveal
					// animation, so the reveal shows the real reels, and adds the wild overlays as
					// two more layers.
					case (int)GAME_INTRO_STATES_T.DETERMINED_MODE_SWITCH_ABOUT_TO_BEGIN:
						iDesiredSetID = _bWarmCurrentlySelected ? (int)REEL_SET_T.WANNABEONE_WARM : (int)REEL_SET_T.WANNABEONE_COLD;						
						
						SwitchToSet(iDesiredSetID, true);
						
						HydraReelSet pSet = GetReelSet(iDesiredSetID);
						AnimatingAEComposition pAEComp = _bWarmCurrentlySelected ? _pSprite_ChooseMJHot.GetAEComp() : _pSprite_ChooseMJCold.GetAEComp();
						for(iReelID = 0; iReelID < pSet.GetNumberOfReels(); iReelID++)
						{
							for(iRowID = 1; iRowID <= pSet.GetReel(iReelID).GetNumberOfVisibleRows(); iRowID++)
							{
								HydraSymbol pSymbol = pSet.GetHydraSymbolImage(iReelID, iRowID);
								PhantomSprite pChooseMJSprite = new PhantomSprite();
								
								pChooseMJSprite.CreateFromAnimatingComposition(pSymbol.GetAnimatingComposition());
								pAEComp.GetLayer(MapReelAndRowToLayerIDForChooseAEComp(iReelID, iRowID)).SetReplacementSprite(pChooseMJSprite);
							}
						}
						
						PhantomSprite pWildParticleOverlay = _assetMap_Game.GetWildOverlayParticleSpriteForGameIntro(_bWarmCurrentlySelected);
						pWildParticleOverlay.StartAnimation();
						PhantomSprite pWildTextureOverlay = _assetMap_Game.GetWildOverlayTextureSpriteForGameIntro(_bWarmCurrentlySelected);
						pWildTextureOverlay.SetFadeLevel(1);
						
						pAEComp.GetLayer((int)GAME_INTRO_PIECES_T.PAPER_OVERLAY07).SetReplacementSprite(pWildParticleOverlay);
						pAEComp.GetLayer((int)GAME_INTRO_PIECES_T.PAPER_OVERLAY06).SetReplacementSprite(pWildTextureOverlay);
						
						_pSprite_ChooseAmbient.StopAnimation();
						_assetMap_Game.pSample_WBSSChooseAmb.SetFadeOut(150f);
						
						if(_bWarmCurrentlySelected)
						{
							_pSprite_ChooseMJHot.SetFadeLevel(1);
							_pSprite_ChooseMJHot.StartAnimation();
							_assetMap_Game.pSample_WBSSWarmTransition.Play();
							_assetMap_Game.pSample_WBSSWarmIntro.Play();
						}
						else
						{
							_pSprite_ChooseMJCold.SetFadeLevel(1);
							_pSprite_ChooseMJCold.StartAnimation();
							_assetMap_Game.pSample_WBSSColdTransition.Play();
							_assetMap_Game.pSample_WBSSColdIntro.Play();
						}
						
						_pSprite_ChooseLoop.SetFadeLevel(0);
						_pSprite_ChooseLoop.StopAnimation();
						// The choice-loop button sprite's particles are killed right away.
						_pSprite_ChooseLoop.GetAEComp().GetLayer((int)GAME_INTRO_PIECES_T.BUTTON_COLD).GetReplacementSprite().QueueKillParticles(fCurrentTime);

						if(!bInstaSpinsEnabled)
						{
							// The wait length always comes from the hot reveal's animation,
							// whichever mode was picked.
							_pSprite_GameIntroDummyTimer.QueueDummyAction(fCurrentTime, _pSprite_ChooseMJHot.GetAnimatingAEComp().GetAnimationDuration());
						}

						_iGameIntroState = (int)GAME_INTRO_STATES_T.AWAITING_SWITCH_TO_BEGIN;
						
						break;
					case (int)GAME_INTRO_STATES_T.AWAITING_SWITCH_TO_BEGIN:
						// Waits until both reveal sprites have finished, then hands control to the
						// game: input is enabled, the intro ends and the storyboard music starts.
						// InstaSpins then spins right away.
						if(_pSprite_ChooseMJHot.ActionsComplete() && _pSprite_ChooseMJCold.ActionsComplete())
						{
							_pSprite_ChooseMJCold.SetFadeLevel(0);
							_pSprite_ChooseMJHot.SetFadeLevel(0);
							
							SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
							
							_iGameIntroState = (int)GAME_INTRO_STATES_T.NO_LONGER_DOING_GAME_INTRO;

							m_pSampleAmbientStoryBoardMusic = GetAmbientStoryboardMusicSample();
							m_pSampleStoryBoardMusic = GetStoryboardMusicSample();
							StartAmbientAndStoryboardMusic(150f);

							if(bInstaSpinsEnabled)
								FireAction(SlotActions.PLAY_REPEAT_BET);
						}
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Maps a visible cell to its layer in the reveal animation. For reels ONE to FOUR, the
		/// layer number falls by 1 per reel and by 4 per row; for example, reel THREE row 2 gives
		/// SYMBOL_09_IN. Reel FIVE uses SYMBOL_15 to SYMBOL_12. Any other cell returns -1.
		/// </summary>
		private int MapReelAndRowToLayerIDForChooseAEComp(int iReelID, int iRowID)
		{
			int iID = -1;

			switch (iReelID) 
			{
				case (int)SLOT_REEL_T.ONE:
					switch (iRowID) 
					{
						case 1: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_15_IN; break;
						case 2: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_11_IN; break;
						case 3: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_07_IN; break;
						case 4: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_03_IN; break;
					}
					break;
				case (int)SLOT_REEL_T.TWO:
					switch (iRowID) 
					{
						case 1: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_14_IN; break;
						case 2: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_10_IN; break;
						case 3: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_06_IN; break;
						case 4: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_02_IN; break;
					}
					break;
				case (int)SLOT_REEL_T.THREE:
					switch (iRowID) 
					{
						case 1: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_13_IN; break;
						case 2: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_09_IN; break;
						case 3: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_05_IN; break;
						case 4: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_01_IN; break;
					}
					break;
				case (int)SLOT_REEL_T.FOUR:
					switch (iRowID) 
					{
						case 1: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_12_IN; break;
						case 2: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_08_IN; break;
						case 3: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_04_IN; break;
						case 4: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_00_IN; break;
					}
					break;
				case (int)SLOT_REEL_T.FIVE:
					switch (iRowID) 
					{
						case 1: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_15; break;
						case 2: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_14; break;
						case 3: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_13; break;
						case 4: iID = (int)GAME_INTRO_PIECES_T.SYMBOL_12; break;
					}
					break;
			}

			return iID;
		}
		#endregion
		#region Bank Management
		/// <summary>
		/// Makes only the target set and the overlay set active, visible and broadcasting. It
		/// reskins both to the current mode's table and hides the overlay set, which stays active.
		/// The target set can get random stops, then has its level reset to WARM_0 and its strips
		/// reloaded. The table index is read from IsDoingFreeSpins at the time of the call.
		/// </summary>
		private void SwitchToSet(int iSwitchToSetID, bool bShouldRandomizeReels)
		{
			int iSetIterator = 0;

			int iReelIterator = 0;
			int iRowIterator = 0;

			int[][] iReelProbs;

			HydraSlotReel pReelIterator;
			HydraSymbol pSymbol;
			AnimatingComposition pComp;

			bool bGoingToSwitch = false;
			bool iGoingToBonus = false;

			// Old pay sprites are cleared first so none stay on screen over reels that are about
			// to change.
			StopAndClearPayAnimations();

			for(iSetIterator = 0; iSetIterator < pListReelSets.Size(); iSetIterator++)
			{
				HydraReelSet pSet = GetReelSet(iSetIterator);

				bGoingToSwitch = iSetIterator == iSwitchToSetID;
				iGoingToBonus = iSetIterator == (int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS;

				pSet.SetIsActive(bGoingToSwitch || iGoingToBonus);
				pSet.SetIsVisible(bGoingToSwitch || iGoingToBonus);
				pSet.SetDoBroadcastLineInfo(bGoingToSwitch || iGoingToBonus);
				// Only the target set is passed true.
				pSet.EndPaylineCycle(bGoingToSwitch);

				if (iGoingToBonus) 
				{
					for (iReelIterator = 0; iReelIterator < pSet.GetNumberOfReels(); iReelIterator++) 
					{
						pReelIterator = pSet.GetReel(iReelIterator);
						pReelIterator.pListSymbols = _pSymbols[GetDesiredModeReelSetID(IsDoingFreeSpins, _bWarmCurrentlySelected)];

						// The row loop goes past the visible count by two, so the buffer symbols
						// above and below are reskinned too.
						for(iRowIterator = 0; iRowIterator < pReelIterator.GetNumberOfVisibleRows() + 2; iRowIterator++)
						{
							pSymbol = pReelIterator.GetReelSymbol(iRowIterator);
							pComp = _pSymbols[GetDesiredModeReelSetID(IsDoingFreeSpins, _bWarmCurrentlySelected)][pSymbol.GetIndex()].GetAnimatingComposition();
							pSymbol.SetAnimatingComposition(pComp);
							pSymbol.SetSymbolAsDirty();
						}
					}

					pSet.SetIsVisible(false);
				}

				if (bGoingToSwitch) 
				{
					if (bShouldRandomizeReels) 
						pSet.RandomizeReels();

					LevelUpWildFeatureGraphicsAndSounds(iSetIterator, (int)REEL_STRIP_WILD_INDEX_T.WARM_0);

					(mathModel as WannaBeStartinSomethinOneMathModel).UpdateFreeSpinReelProbs();
					iReelProbs = (mathModel as WannaBeStartinSomethinOneMathModel).GetReelProbsForSet(iSetIterator);

					for (iReelIterator = 0; iReelIterator < pSet.GetNumberOfReels(); iReelIterator++) 
					{
						pReelIterator = pSet.GetReel(iReelIterator);
						pReelIterator.pListSymbols = _pSymbols[GetDesiredModeReelSetID(IsDoingFreeSpins, _bWarmCurrentlySelected)];
						pReelIterator.InitReelStrip(iReelProbs[iReelIterator], iReelProbs[iReelIterator].Length);

						for(iRowIterator = 0; iRowIterator < pReelIterator.GetNumberOfVisibleRows() + 2; iRowIterator++)
						{
							pSymbol = pReelIterator.GetReelSymbol(iRowIterator);
							pComp = _pSymbols[GetDesiredModeReelSetID(IsDoingFreeSpins, _bWarmCurrentlySelected)][pSymbol.GetIndex()].GetAnimatingComposition();
							pSymbol.SetAnimatingComposition(pComp);
							pSymbol.SetSymbolAsDirty();
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing for a level outside WARM_0..WARM_3. On a base set it hides the free-spin
		/// plate, shows the plate and frame for that level and picks the level's storyboard loop.
		/// Only the WARM_3 level turns the logo layer on. On a free-spin set it shows the free-spin
		/// plate, keeps the current frame and hides the logo.
		/// </summary>
		private void LevelUpWildFeatureGraphicsAndSounds(int iSetID, int iLevelID)
		{
			if(iLevelID >= (int)REEL_STRIP_WILD_INDEX_T.WARM_0 && 
			   iLevelID <= (int)REEL_STRIP_WILD_INDEX_T.WARM_3)
			{
				if(iSetID == (int)REEL_SET_T.WANNABEONE_WARM || iSetID == (int)REEL_SET_T.WANNABEONE_COLD)
				{
					spriteFreeSpinReelPlate.StopAnimation();
					spriteFreeSpinReelPlate.SetFadeLevel(0);

					spriteReelPlate = _assetMap_Game.pSprites_ReelPlates[iSetID][iLevelID];
					spriteReelPlate.SetFadeLevel(1);
					spriteReelPlate.StartAnimation();

					_pSprite_ReelFrame = _assetMap_Game.pSprites_ReelFrames[iSetID][iLevelID];
					_pSprite_ReelFrame.StartAnimation();
					
					if(iLevelID == (int)REEL_STRIP_WILD_INDEX_T.WARM_3)
					{
						_pSprite_ReelFrame.GetAEComp().SetLayerDisabled((int)FOREGROUND_PIECES_T.LOGO, false);
					}

					m_pSampleStoryBoardMusic = GetStoryboardMusicSampleForLevel(iLevelID);
				}
				else
				{
					spriteReelPlate.StopAnimation();
					spriteReelPlate.SetFadeLevel(0);
					
					spriteFreeSpinReelPlate = _assetMap_Game.pSprites_ReelPlates[iSetID][iLevelID];
					spriteFreeSpinReelPlate.SetFadeLevel(1);
					spriteFreeSpinReelPlate.StartAnimation();				

					_pSprite_ReelFrame.GetAEComp().SetLayerDisabled((int)FOREGROUND_PIECES_T.LOGO, true);
				}
			}
		}
		
		/// <summary>
		/// Updates the two transition timers and the asset-map sprites every frame, and advances
		/// roving wilds while that sequence is running.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			
			_pSprite_TransInDummyTimer.Update();
			_pSprite_TransOutDummyTimer.Update();

			// Guards against frames that run before InitAssetBundles has created the map.
			if(_assetMap_Game != null)
				_assetMap_Game.UpdateSprites();

			if(_bDoingRovingWildsBonus)
				UpdateRovingWildsBonus();
		}
		#endregion
		#region Override
		/// <summary>
		/// No music is queued or started during the intro. The AWAITING_SWITCH_TO_BEGIN step calls
		/// the start itself afterward.
		/// </summary>
		protected override void QueueAmbientAndStoryboardMusic(float fStartTime)
		{
			if(!_bDoingGameIntro)
				base.QueueAmbientAndStoryboardMusic(fStartTime);
		}
		protected override void StartAmbientAndStoryboardMusic(float fFadeInTime)
		{
			if(!_bDoingGameIntro)
			{
				// Loops the ambient tracks of both modes and all four storyboard levels of both.
				// Only the chosen ambient gets a fade-in, at volume 100 in the ambience group.
				int iIterator = 0;

				// Start all samples playing before fading ambient in so that we don't get bollocksed up on the rotating transition
				_assetMap_Game.pSample_WBSSColdStoryboardAmb.Loop();
				_assetMap_Game.pSample_WBSSWarmStoryboardAmb.Loop();
				if(m_pSampleAmbientStoryBoardMusic != null){
					m_pSampleAmbientStoryBoardMusic.SetFadeIn(fFadeInTime, 100f, (int)SOUND_GROUP_T.AMBIENCE);
				}
				for(iIterator = 0; iIterator < 4; iIterator++)
				{
					_assetMap_Game.pSamples_WBSSColdStoryboard[iIterator].Loop();
					_assetMap_Game.pSamples_WBSSWarmStoryboard[iIterator].Loop();
				}
			}
		}
		#endregion

		#region Cheat Window Tabs

		/// <summary>
		/// Reel cheats are taken only while showing payouts, placing bets or spinning.
		/// </summary>
		protected virtual bool ShouldHandleCheatInput()
		{
			return m_eGameState == GameStates.SHOWING_PAYOUTS || 
				m_eGameState == GameStates.PLACING_BETS || 
				m_eGameState == GameStates.SPINNING_REELS;
		}

		public override void HandleCheatInput ()
		{ 
			if (!PhantomGame.CONFIG_IsCheatingEnabled || !ShouldHandleCheatInput()) 
				return;

			base.HandleCheatInput ();
		}
		
		/// <summary>
		/// Records which set and reel the drag started on. The overlay set is never picked, and
		/// during free spins no drag is taken while a reel switch is pending. The break leaves only
		/// the reel loop, so if several active sets contain the point, the last one in list order
		/// is picked.
		/// </summary>
		protected override void HandleDraggingReels (PhantomPoint mousePos)
		{
			if (IsDoingFreeSpins && _bAboutToSwitchReel)
				return;

			bool bFlag = false;
			fCheatLastYPos = mousePos.y;
			cheatReel [0] = -1;
			cheatReel [1] = -1;
			
			int iSetIterator = 0;
			int iReelIterator = 0;
			for (iSetIterator = 0; iSetIterator < pListReelSets.Size(); iSetIterator++) 
			{
				HydraReelSet pSet = GetReelSet (iSetIterator);
				if (pSet.GetIsActive ()) 
				{
					for (iReelIterator = 0; iReelIterator < pSet.GetNumberOfReels (); iReelIterator++) 
					{
						PhantomRect pRect = pSet.GetClipRectForReel (iReelIterator);
						if (iSetIterator != (int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS && pRect.Contains (mousePos)) 
						{
							cheatReel [0] = iSetIterator;
							cheatReel [1] = iReelIterator;
							bFlag = true;
							break;
						}
					}
				}
			}
			
			if (bFlag) 
			{
				bIsCheatingReels = true;
				fCheatLastYPos = mousePos.y;
			}
		}
		#endregion Cheat Window Tabs
		#region Pay Animations
		/// <summary>
		/// Plays the current mode's pay sprite for the line's first symbol, at reel slot 0, at that
		/// symbol's position. The stored trigger line always holds at least one bonus symbol,
		/// because it is built only after the overlay set showed one.
		/// </summary>
		private void PlayBonusPayAnimation(WinningLineInfo winningLine)
		{
			HydraSymbol pSym = winningLine.GetSymbolsInPayline ().At (0);
			PhantomSprite pSprite = new PhantomSprite ();
			pSprite = _assetMap_Game.GetSymPaySprite (_bWarmCurrentlySelected, 0, pSym.GetIndex ());
			pSprite.SetMidPosition (pSym.GetMidPosition ());
			pSprite.StartAnimation ();
			_list_PayAnimSprites.Add (pSprite);
		}

		/// <summary>
		/// Works only when InstaSpins is off and the game is showing payouts. For every active set
		/// it walks the first winningSymbolCount reels along the line's shape. For example, a
		/// 3-of-a-kind uses reels 0 to 2, each at the row the shape gives. Each cell's pay sprite
		/// follows that reel's inferno flag.
		/// </summary>
		private void PlayPayAnimation(WinningLineInfo winningLine, int iLineIndex)
		{
			int i = 0;
			int j = 0;
			int index = 0;
			HydraSymbol symbol = null;
			HydraReelSet reelSet;
			HydraSlotReel reel;
			PhantomSprite pPaySprite = new PhantomSprite();
            bool bInfernoModePaying = false;
			if (!bInstaSpinsEnabled && m_eGameState == GameStates.SHOWING_PAYOUTS) 
			{
				for (i = 0; i < pListReelSets.Size(); i++)
				{
					reelSet = GetReelSet (i);
					
					if(reelSet.GetIsActive())
					{
						for(j = 0; j < winningLine.winningSymbolCount; j++)
						{
							reel = reelSet.GetReel(j);
							
							index = pPaylineConfigData.GetPaylineShapes()[winningLine.paylineIndex][j];
							symbol = reel.GetReelSymbol(index);

                            bInfernoModePaying = (mathModel as WannaBeStartinSomethinOneMathModel).list_IsReelInInfernoMode[j];

							pPaySprite = new PhantomSprite();
							// A tall-symbol slice gets one sprite for the whole tall symbol, keyed
							// by the visible-slice count. This happens when the line was won by a
							// tall symbol or the slice is not wild. Otherwise an empty sprite is
							// added to the list.
							if(IsSymbolA(symbol.GetIndex()))
							{
								if(IsSymbolA(winningLine.GetWinningHydraSymbol().GetIndex()) || !symbol.SymbolIsWild())
								{
									pPaySprite = _assetMap_Game.GetSymPaySprite(bInfernoModePaying, reel.GetSlotReelID(), GetNumberOfTallSymbolPiecesVisibleOnReel(reelSet, reel));
									pPaySprite.SetMidPosition(GetMidPositionForTallSymbolPayAnimation(reelSet, reel, index));
								}
							}
							else
							{
								pPaySprite = _assetMap_Game.GetSymPaySprite(bInfernoModePaying, reel.GetSlotReelID(), symbol.GetIndex()); 
								pPaySprite.SetMidPosition(symbol.GetMidPosition());
							}
							pPaySprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
							
							_list_PayAnimSprites.Add(pPaySprite);
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts at the reel's center and reads the tall symbol's position from the top visible
		/// row (1) and the bottom row (4). It then shifts y by 1 to 3 symbol heights so the pay
		/// sprite sits on the tall symbol. For example, HIGH_PAY_4 on top with row 1 paying gives
		/// the center y minus three heights.
		/// </summary>
		private PhantomPoint GetMidPositionForTallSymbolPayAnimation(HydraReelSet pSet, HydraSlotReel pReel, int iRowID)
		{
			PhantomPoint pPoint;
			pPoint = new PhantomPoint ();
			HydraSymbol pSymPre = pReel.GetReelSymbol(1);
			HydraSymbol pSymPost = pReel.GetReelSymbol(4);
			pPoint = GetRectForReel (pSet.GetReelSetID (), pReel.GetSlotReelID ()).Center ();
			
			if (pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_4 && iRowID == 1 || 
		         pSymPost.GetIndex () == (int)SYMBOL_TYPES_T.HIGH_PAY_1 && iRowID == 4) 
			{
				if(pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_4 && iRowID == 1)
					pPoint.y -= pSymPre.GetSymbolHeight() * 3;
				else
					pPoint.y += pSymPost.GetSymbolHeight() * 3;
			}
			else if(pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_3 && (iRowID == 1 || iRowID == 2) || 
		         pSymPost.GetIndex () == (int)SYMBOL_TYPES_T.HIGH_PAY_2 && (iRowID == 3 || iRowID == 4))
			{
				if(pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_3)
				{
					if(iRowID == 1 ||
					   iRowID == 2)
					{
						pPoint.y -= pSymPre.GetSymbolHeight() * 2;
					}
					else
					{
						pPoint.y += pSymPost.GetSymbolHeight() * 2;
					}
				}
				else
				{
					pPoint.y += pSymPost.GetSymbolHeight() * 2;
				}
			}
			else if(pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_2 && (iRowID >= 1 && iRowID <= 3) || 
		         pSymPost.GetIndex () == (int)SYMBOL_TYPES_T.HIGH_PAY_3 && (iRowID >= 2 && iRowID <= 4))
			{
				if(pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_2 && (iRowID >= 1 && iRowID <= 3))
				{
					pPoint.y -= pSymPre.GetSymbolHeight() * 1;
				}
				else
				{
					pPoint.y += pSymPost.GetSymbolHeight() * 1;
				}
			}
			else if(pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_1)
			{
				pPoint = GetRectForReel (pSet.GetReelSetID (), pReel.GetSlotReelID ()).Center ();
			}
			
			return pPoint;
		}


		/// <summary>
		/// Maps which slice shows on the top or bottom row to a pay-sprite index. HIGH_PAY_4 on top
		/// or HIGH_PAY_1 at the bottom gives 0, HIGH_PAY_3 on top or HIGH_PAY_2 at the bottom gives
		/// 1, and so on up to 3. When nothing matches, 0 is returned.
		/// </summary>
		private int GetNumberOfTallSymbolPiecesVisibleOnReel(HydraReelSet pSet, HydraSlotReel pReel)
		{
			HydraSymbol pSymPre  = pReel.GetReelSymbol(1);
			HydraSymbol pSymPost = pReel.GetReelSymbol(4);
			int iCount = 0;

			if (pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_4 ||
			    pSymPost.GetIndex () == (int)SYMBOL_TYPES_T.HIGH_PAY_1) 
			{
				iCount = 0;
			}
			else if(pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_3 || 
			         pSymPost.GetIndex () == (int)SYMBOL_TYPES_T.HIGH_PAY_2)
			{
				iCount = 1;
			}
			else if(pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_2 || 
			        pSymPost.GetIndex () == (int)SYMBOL_TYPES_T.HIGH_PAY_3)
			{
				iCount = 2;
			}
			else if(pSymPre.GetIndex () == (int) SYMBOL_TYPES_T.HIGH_PAY_1 ||
			        pSymPost.GetIndex () == (int)SYMBOL_TYPES_T.HIGH_PAY_4)
			{
				iCount = 3;
			}

			return iCount;
		}
		#endregion

		/// <summary>
		/// Only lines of type SPECS start pay animations. The previous line's sprites are cleared
		/// first, so one line animates at a time.
		/// </summary>
		protected override void HandleShowWinningLine (SlotEvent e)
		{
			base.HandleShowWinningLine (e);
			SlotEventShowWinningLine te = e as SlotEventShowWinningLine;
			WinningLineInfo winningLine = te.winningLines.At(te.currentShowingIndex);
			
			if(winningLine.winningLineType != WinningLineTypes.SPECS)
				return;
			
			StopAndClearPayAnimations();
			PlayPayAnimation(winningLine, te.currentShowingIndex);
		}

		/// <summary>
		/// Waits up to 3000 ms, or 5 ms with InstaSpins, for a click. Its line holds the overlay
		/// set's bonus symbols, but no payline is drawn for it.
		/// </summary>
		private void AddTransInABonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BONUS_INDICE_T.TRANS_IN_A;
			pBonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 5f : 3000f;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			SetWinningLinesForBonus(pBonusInfo, GetReelSet ((int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS), (int)SYMBOL_TYPES_T.BONUS);

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		/// <summary>
		/// Queued only inside the free-spins bonus's own task queue, so it runs as part of that
		/// bonus.
		/// </summary>
		private void AddTransInBBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BONUS_INDICE_T.TRANS_IN_B;
            pBonusInfo.fTimeToShowTriggered = 0;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(pBonusInfo, theQueue);
		}


		
		/// <summary>
		/// Builds the free-spins bonus with the math model's remaining spin count. Its payline is
		/// drawn on the overlay set, and the line is also stored for the trans-in pay animation.
		/// </summary>
		private void AddFreeSpinsBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			HydraReelSet pOverlayBonusSet = GetReelSet ((int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS);
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			pBonusInfo.iUniqueID = (int)BONUS_INDICE_T.FREESPINS;
			pBonusInfo.fTimeToShowTriggered = 0;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			pBonusInfo.m_bUsePayoutTaskQueue = true;
			pBonusInfo.iFreeSpinCount = (mathModel as WannaBeStartinSomethinOneMathModel).GetNumberOfRemainingWinningSpins();
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddTransInBBonusToQueue( pBonusInfo.m_TaskQueue);

			SetWinningLinesForBonus(pBonusInfo, pOverlayBonusSet, (int)SYMBOL_TYPES_T.BONUS);

			_winningLine_StoredFreeSpins = pBonusInfo.line;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		/// <summary>
		/// Not queued with the trigger. InitChangeReelBonus adds it once the remaining spins reach
		/// DONE.
		/// </summary>
		protected virtual void AddTransOutABonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BONUS_INDICE_T.TRANS_OUT_A;
			pBonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 5f : 3000f;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			pBonusInfo.bNeedsToShowPaylineInfo = false;

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected virtual void AddTransOutBBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BONUS_INDICE_T.TRANS_OUT_B;
			pBonusInfo.fTimeToShowTriggered = 0;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			pBonusInfo.bNeedsToShowPaylineInfo = false;

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		private void AddAddWildsBonusRoundToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BONUS_INDICE_T.PREPAY_ADD_WILDS;
			pBonusInfo.fTimeToShowTriggered = 0;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}
		
		private void AddChangeReelBonusRoundToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BONUS_INDICE_T.CHANGE_REELS;
			pBonusInfo.fTimeToShowTriggered = 0;
			pBonusInfo.fTimeToTransitionOutOf = 0;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		/// <summary>
		/// Wilds are added before every payout, whether or not anything was won.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue (theQueue);

			AddAddWildsBonusRoundToQueue(theQueue); // always add the wilds               
		}

		/// <summary>
		/// When the overlay set shows a bonus, it queues the trans-in, the free spins, the
		/// trans-out B screen and a payout, in that order. During free spins, a win on the
		/// free-spin set queues a change-reel bonus and blocks reel drags. With no win, only the
		/// spin count is refreshed.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			HydraReelSet pOverlayBonusSet = GetReelSet((int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS);
			
			if(pOverlayBonusSet.GetTotalNumberOfSymbolsOnReels((int)SYMBOL_TYPES_T.BONUS, false) >= 1)
			{
                // An active advance-wild override is turned off once a trigger is found, because
                // the toggle always ends false here.
                if ((mathModel as WannaBeStartinSomethinOneMathModel).ForceAdvanceWildState)
                {
                    CheatAdvanceWildState(new ButtonEvent());
                }

				AddTransInABonusToQueue(theQueue);
				AddFreeSpinsBonusToQueue(theQueue);
				AddTransOutBBonusToQueue(theQueue);

                AddPostPayFreeSpinPayoutEventToQueue(theQueue);
			}
			
			if (IsDoingFreeSpins) 
			{
                HydraReelSet set = GetDesiredModeReelSet(IsDoingFreeSpins, _bWarmCurrentlySelected);
                // Gets the would-be winning lines for the current bet from the current free-spin
                // set. Any line at all counts as a win here.
                PhantomArrayList<WinningLineInfo> paylines = set.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

                if (paylines.Size() > 0)
				{
					_bAboutToSwitchReel = true;
					AddChangeReelBonusRoundToQueue(theQueue);					
				}
				else
				{
					m_iNumberOfFreeSpins = (mathModel as WannaBeStartinSomethinOneMathModel).GetNumberOfRemainingWinningSpins();
				}
			}
		}

        /// <summary>
        /// A payout task that requests none of the three payout events.
        /// </summary>
        protected void AddPostPayFreeSpinPayoutEventToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.eTaskType = BonusRoundTasks.PAYOUT;
            pBonusInfo.bAddPaylinePayoutsEvent = false;
            pBonusInfo.bAddScatterPayoutsEvent = false;
            pBonusInfo.bAddBonusOnlyPayoutEvent = false;
            AddBonusToQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Only the TRANS_IN_A screen uses this game's trigger sample. Every other feature uses the
        /// base sample.
        /// </summary>
        public override PhantomSample GetTriggeredFeatureSample(int triggeringSymbol)
		{
			if(GetCurrentBonusID() == (int)BONUS_INDICE_T.TRANS_IN_A)
				return _assetMap_Game.pSample_WBSSBonusTriggered;
				
			return base.GetTriggeredFeatureSample(triggeringSymbol);
		}

		/// <summary>
		/// For TRANS_IN_A it stops the storyboard music, shows the overlay set, stops the base
		/// set's line cycle and animates the trigger symbol. For TRANS_OUT_A it swaps the free-spin
		/// counter intro for the outro.
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			switch(GetCurrentBonusID())
			{
				case (int)BONUS_INDICE_T.TRANS_IN_A:
					HydraReelSet pOverlayBonusSet = GetReelSet ((int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS);
					StopAmbientAndStoryboardMusic(150f);
					pOverlayBonusSet.SetIsActive(true);
					pOverlayBonusSet.SetIsVisible(true);
					GetDesiredModeReelSet(IsDoingFreeSpins, _bWarmCurrentlySelected).EndPaylineCycle(false);

					PlayBonusPayAnimation(_winningLine_StoredFreeSpins);
					break;
				case (int)BONUS_INDICE_T.TRANS_OUT_A:
					_pSprite_FreeSpinsCounterIntro.SetFadeLevel(0);
					_pSprite_FreeSpinsCounterOutro.SetFadeLevel(1);
					_pSprite_FreeSpinsCounterOutro.StartAnimation();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Sends the current bonus ID to its Init method. IDs not listed here do nothing.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();

			switch(GetCurrentBonusID())
			{
				case (int)BONUS_INDICE_T.PREPAY_ADD_WILDS:
					InitAddWildsBonus();
					break;
				case (int)BONUS_INDICE_T.TRANS_IN_A:
					InitTransInABonus();
					break;
				case (int)BONUS_INDICE_T.TRANS_IN_B:
					InitTransInBBonus();
					break;
				case (int)BONUS_INDICE_T.TRANS_OUT_A:
					InitTransOutABonus();
					break;
				case (int)BONUS_INDICE_T.TRANS_OUT_B:
					InitTransOutBBonus();
					break;
				case (int)BONUS_INDICE_T.CHANGE_REELS:
					InitChangeReelBonus();
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Called every frame while a bonus runs. Each Update method ends its bonus by calling
		/// CheckPayoutStatus.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			switch(GetCurrentBonusID())
			{
				case (int)BONUS_INDICE_T.PREPAY_ADD_WILDS:
					UpdateAddWildsBonus();
					break;
				case (int)BONUS_INDICE_T.TRANS_IN_A:
					UpdateTransInABonus();
					break;
				case (int)BONUS_INDICE_T.TRANS_IN_B:
					UpdateTransInBBonus();
					break;
				case (int)BONUS_INDICE_T.TRANS_OUT_A:
					UpdateTransOutABonus();
					break;
				case (int)BONUS_INDICE_T.TRANS_OUT_B:
					UpdateTransOutBBonus();
					break;
				case (int)BONUS_INDICE_T.CHANGE_REELS:
					UpdateChangeReelBonus();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Advances the free-spin reel state in the math model and re-reads the spin count. When
		/// none remain, the trans-out is queued on the current task queue before the animation
		/// starts.
		/// </summary>
		private void InitChangeReelBonus()
		{
			GetDesiredModeReelSet (IsDoingFreeSpins, _bWarmCurrentlySelected).EndPaylineCycle (true);
			(mathModel as WannaBeStartinSomethinOneMathModel).AdvanceFSReelState();
			m_iNumberOfFreeSpins = (mathModel as WannaBeStartinSomethinOneMathModel).GetNumberOfRemainingWinningSpins();

			if(m_iNumberOfFreeSpins == (int)FREE_SPINS_T.DONE)
			{
				AddTransOutABonusToQueue(GetRelevantTaskQueue());
			}

			_iChangeReelBonusState = (int)CHANGE_REELS_STATES_T.SHOWING_CHANGE_REEL_ANIM;
		}

		/// <summary>
		/// Three timed steps, each waiting half the estimated animation length, or no time with
		/// InstaSpins. First it plays the change animation on reel FSChangedReelCounter. Then it
		/// rebuilds that reel's strip and skins on the free-spin set and the overlay set. Last it
		/// releases the drag lock and resumes payouts.
		/// </summary>
		private void UpdateChangeReelBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			// Despite its name, this starts as the current mode's free-spin set and is swapped to
			// the overlay set partway through.
			HydraReelSet pOverlayBonusSet = _bWarmCurrentlySelected ? GetReelSet((int)REEL_SET_T.WANNABEONE_FREESPIN_WARM) : GetReelSet((int)REEL_SET_T.WANNABEONE_FREESPIN_COLD);

			_pSprite_ChangeReelDummyTimer.Update();
			
			if(_pSprite_ChangeReelDummyTimer.ActionsComplete())
			{
				switch(_iChangeReelBonusState)
				{
					case (int)CHANGE_REELS_STATES_T.SHOWING_CHANGE_REEL_ANIM:

						(mathModel as WannaBeStartinSomethinOneMathModel).UpdateFreeSpinReelProbs();

						int iCurrentReelID = (mathModel as WannaBeStartinSomethinOneMathModel).FSChangedReelCounter;

						_pSprite_ChangeReelAnim.SetMidPosition(GetRectForReel(pOverlayBonusSet.GetReelSetID(), iCurrentReelID).Center());
						_pSprite_ChangeReelAnim.StartAnimation();

						_assetMap_Game.pSample_WBSSBonusBlast.Play();
						
						if(!bInstaSpinsEnabled)
						{
							_pSprite_ChangeReelDummyTimer.QueueDummyAction(fCurrentTime, _assetMap_Game.GetChangeReelAnimEstimatedDuration() / 2);
						}
						
						_iChangeReelBonusState = (int)CHANGE_REELS_STATES_T.PERFORMING_REEL_STRIP_SWITCH;
						break;
					case (int)CHANGE_REELS_STATES_T.PERFORMING_REEL_STRIP_SWITCH:

						iCurrentReelID = (mathModel as WannaBeStartinSomethinOneMathModel).FSChangedReelCounter;
						// The reel's own inferno flag picks its table. For example, if counter 2
						// is flagged inferno, reel 2 takes the warm free-spin symbols even in cold
						// mode.
						bool bIsReelInInfernoMode = (mathModel as WannaBeStartinSomethinOneMathModel).list_IsReelInInfernoMode[iCurrentReelID];

						HydraSlotReel pReel = pOverlayBonusSet.GetReel(iCurrentReelID);
						pReel.pListSymbols = _pSymbols[GetDesiredModeReelSetID(IsDoingFreeSpins, bIsReelInInfernoMode)];
						int[] iNewReelProbs = (mathModel as WannaBeStartinSomethinOneMathModel).GetUpdatedReelProbs(pOverlayBonusSet.GetReelSetID(), iCurrentReelID);
						pReel.InitReelStrip(iNewReelProbs, iNewReelProbs.Length);

						// The counter now shows the spin count after AdvanceFSReelState.
						_assetMap_Game.GetFreeSpinsCounterFontSprite().SetText((mathModel as WannaBeStartinSomethinOneMathModel).GetNumberOfRemainingWinningSpins().ToString());
						_assetMap_Game.GetFreeSpinsCounterFontSprite().Update();

						int iRowIterator = 0;
						for(iRowIterator = 0; iRowIterator < pReel.GetNumberOfVisibleRows() + 2; iRowIterator++)
						{
							HydraSymbol pSymbol = pReel.GetReelSymbol(iRowIterator);
							AnimatingComposition pComp = _pSymbols[GetDesiredModeReelSetID(IsDoingFreeSpins, bIsReelInInfernoMode)][pSymbol.GetIndex()].GetAnimatingComposition();
							pSymbol.SetAnimatingComposition(pComp);
							pSymbol.SetSymbolAsDirty();
						}

						pOverlayBonusSet = GetReelSet((int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS);
						pReel = pOverlayBonusSet.GetReel(iCurrentReelID);
						pReel.pListSymbols = _pSymbols[GetDesiredModeReelSetID(IsDoingFreeSpins, bIsReelInInfernoMode)];
						
						for(iRowIterator = 0; iRowIterator < pReel.GetNumberOfVisibleRows() + 2; iRowIterator++)
						{
							HydraSymbol pSymbol = pReel.GetReelSymbol(iRowIterator);
							AnimatingComposition pComp = _pSymbols[GetDesiredModeReelSetID(IsDoingFreeSpins, bIsReelInInfernoMode)][pSymbol.GetIndex()].GetAnimatingComposition();
							pSymbol.SetAnimatingComposition(pComp);
							pSymbol.SetSymbolAsDirty();
						}


						if(!bInstaSpinsEnabled)
						{
							_pSprite_ChangeReelDummyTimer.QueueDummyAction(fCurrentTime, 
								_assetMap_Game.GetChangeReelAnimEstimatedDuration() / 2);
						}
						_iChangeReelBonusState = (int)CHANGE_REELS_STATES_T.FINISHING_UP_FOR_NEXT;

						break;

					case (int)CHANGE_REELS_STATES_T.FINISHING_UP_FOR_NEXT:
						_iChangeReelBonusState = (int)CHANGE_REELS_STATES_T.NO_LONGER_SHOWING_CHANGE_REEL;

						_bAboutToSwitchReel = false;
						CheckPayoutStatus();
						break;
				}
			}
		}

		/// <summary>
		/// Does nothing with InstaSpins. Otherwise it plays the intro sounds, stops the base plate
		/// and pay sprites, and kills wild particles once the trans-in animation ends. The
		/// forced-finish timer lasts as long as the intro sample.
		/// </summary>
		private void InitTransInABonus()
		{
			if(!bInstaSpinsEnabled)
			{				
				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
				
				_assetMap_Game.pSample_WBSSBonusIntro.Play();
				_assetMap_Game.pSample_WBSSCrowdCheer.Play();
				
				spriteReelPlate.ClearActionsQueue();
				spriteReelPlate.StopAnimation();

				StopWildOverlayParticles();
				KillWildOverlayParticles(fCurrentTime + _pSprite_TransInA.GetAnimatingAEComp().GetAnimationDuration());
				StopAndClearPayAnimations();

				_pSprite_TransInA.SetFadeLevel(1);
				_pSprite_TransInA.StartAnimation();

				_pSprite_TransInDummyTimer.QueueDummyAction(fCurrentTime, _assetMap_Game.pSample_WBSSBonusIntro.GetSampleLength());
			}
		}

		/// <summary>
		/// Kills particles as of now and empties the list, so later draws never see the old
		/// sprites.
		/// </summary>
		private void StopAndClearPayAnimations()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			int iIterator = 0;
			for(iIterator = 0; iIterator < _list_PayAnimSprites.Count; iIterator++)
			{
				_list_PayAnimSprites[iIterator].StopAnimation();
				_list_PayAnimSprites[iIterator].QueueKillParticles(fCurrentTime);
			}
			_list_PayAnimSprites.Clear();
		}

		/// <summary>
		/// Ends on a mouse release once the animation is done. It also ends when the timer runs out
		/// or InstaSpins is on, whether or not the animation is done.
		/// </summary>
		private void UpdateTransInABonus()
		{
			bool bForceDone = false;
			
			if(_pSprite_TransInDummyTimer.ActionsComplete())
			{
				bForceDone = true;
			}
			
			if(_pSprite_TransInA.ActionsComplete() || bForceDone)
			{
				if(PhantomUtil.IsMouseButtonUp() || bForceDone || bInstaSpinsEnabled)
				{
					assetMap_OIPBase.pSample_ClickToStart.Play();
					_assetMap_Game.pSample_WBSSBonusIntro.Stop();
					_assetMap_Game.pSample_WBSSCrowdCheer.Stop();
					pSlotCelebrationManager.StartFreeSpinMusic();
					CheckPayoutStatus();
				}
			}
		}

		private void InitTransInBBonus()
		{
			if(!bInstaSpinsEnabled)
			{	
				_pSprite_TransInA.SetFadeLevel(0);
				_pSprite_TransInB.SetFadeLevel(1);
				_pSprite_TransInB.StartAnimation();
			}
		}

		/// <summary>
		/// When part B finishes, it writes the remaining spins into the counter font. Without
		/// InstaSpins it also swaps the outro counter for the intro counter, then resumes payouts.
		/// </summary>
		private void UpdateTransInBBonus()
		{
			if(_pSprite_TransInB.ActionsComplete())
			{
				if(!bInstaSpinsEnabled)
				{
					_pSprite_TransInB.SetFadeLevel(0);
					_pSprite_FreeSpinsCounterOutro.SetFadeLevel(0);
				}

				_assetMap_Game.GetFreeSpinsCounterFontSprite().SetText((mathModel as WannaBeStartinSomethinOneMathModel).GetNumberOfRemainingWinningSpins().ToString());
				_assetMap_Game.GetFreeSpinsCounterFontSprite().Update();

				if(!bInstaSpinsEnabled)
				{
					_pSprite_FreeSpinsCounterIntro.SetFadeLevel(1);
					_pSprite_FreeSpinsCounterIntro.StartAnimation();
				}

				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Shuts down free-spin visuals and music and always plays the outro sample. Without
		/// InstaSpins it shows part A with the formatted free-spin win. The text layer stops after
		/// 9000 ms and its particles are killed when the outro sample ends. At least 3000 ms must
		/// pass before a click is taken.
		/// </summary>
		private void InitTransOutABonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			spriteFreeSpinReelPlate.ClearActionsQueue();
			spriteFreeSpinReelPlate.StopAnimation();

			StopWildOverlayParticles();
			KillWildOverlayParticles(fCurrentTime + _pSprite_TransOutA.GetAnimatingAEComp().GetAnimationDuration());
			StopAndClearPayAnimations();
			GetDesiredModeReelSet(IsDoingFreeSpins, _bWarmCurrentlySelected).EndPaylineCycle(true);
			pSlotCelebrationManager.StopFreeSpinMusic();

			_assetMap_Game.pSample_WBSSBonusOutro.Play();
			if(!bInstaSpinsEnabled)
			{
				_pSprite_TransOutA.SetFadeLevel(1);
				_pSprite_TransOutA.StartAnimation();
				_pSprite_TransOutA.GetAEComp().GetLayer((int)BONUS_PIECES_T.TEXT).GetReplacementSprite().QueueStopAnimation(fCurrentTime + 9000);
				_pSprite_TransOutA.GetAEComp().GetLayer((int)BONUS_PIECES_T.TEXT).GetReplacementSprite().QueueKillParticles(fCurrentTime + _assetMap_Game.pSample_WBSSBonusOutro.GetSampleLength());

				_pSprite_TransOutAttachedFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100), false, 1, true));

				_pSprite_TransOutDummyTimer.QueueDummyAction(fCurrentTime, 3000f);
			}


		}

		/// <summary>
		/// Needs both the animation and the 3000 ms wait to be done. Then a mouse release, or
		/// InstaSpins, ends it.
		/// </summary>
		private void UpdateTransOutABonus()
		{
			if(_pSprite_TransOutA.ActionsComplete() && _pSprite_TransOutDummyTimer.ActionsComplete())
			{
				if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					assetMap_OIPBase.pSample_ClickToStart.Play();
					_assetMap_Game.pSample_WBSSBonusOutro.SetFadeOut(150f);
					CheckPayoutStatus();
				}
			}
		}

		private void InitTransOutBBonus()
		{
			if(!bInstaSpinsEnabled)
			{
				_pSprite_TransOutA.SetFadeLevel(0);
				_pSprite_TransOutB.SetFadeLevel(1);
				_pSprite_TransOutB.StartAnimation();
			}
		}
		
		/// <summary>
		/// With InstaSpins the storyboard music is not restarted here.
		/// </summary>
		private void UpdateTransOutBBonus()
		{
			if(_pSprite_TransOutB.ActionsComplete())
			{
				if(!bInstaSpinsEnabled)
				{
					_pSprite_TransOutB.SetFadeLevel(0);
					StartAmbientAndStoryboardMusic(150f);
				}
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// The overlay is added at init. UpdateAddWildsBonus then waits only for the movement
		/// timer.
		/// </summary>
		private void InitAddWildsBonus()
		{
			AddWildOverlay();
		}
		private void UpdateAddWildsBonus()
		{
			_pSprite_AddWildsDummyTimer.Update();

			if( _pSprite_AddWildsDummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Uses the inferno or frozen wild list depending on which kind the last added wild was.
		/// The current wild cells are marked wild. A sprite is added only when the list is
		/// non-empty and its length differs from the overlay count. For example, 2 warm overlays
		/// and 3 locations add a third, moving from location 2 to location 3. In the base game the
		/// level then becomes the new count minus 1, here 2.
		/// </summary>
		private void AddWildOverlay()
		{
			HydraReelSet pOverlayedReelSet = GetDesiredModeReelSet(IsDoingFreeSpins, _bWarmCurrentlySelected);
			HydraReelSet pOverlayBonusSet = GetReelSet((int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS);
			List<SlotSymbolPosition> pList;
			List<PhantomSprite> pWildOverlayParticleSprites;
			HydraSymbol pSymRecent = null;
			HydraSymbol pSymPrevious = null;
			float fSymMoveDuration = 500f;
			if((mathModel as WannaBeStartinSomethinOneMathModel).LastWildAddedWasInferno)
			{
				pList = (mathModel as WannaBeStartinSomethinOneMathModel).GetListOfCurrentInfernoWildLocations();
				pWildOverlayParticleSprites = _list_WildOverlayParticleSprites_Warm;
			}
			else
			{
				pList = (mathModel as WannaBeStartinSomethinOneMathModel).GetListOfFrozenWildLocations();
				pWildOverlayParticleSprites = _list_WildOverlayParticleSprites_Cold;
			}

			if(!(mathModel as WannaBeStartinSomethinOneMathModel).ShowBonusSymbol)
				pOverlayBonusSet.SetIsVisible(false);
			
			SetOverlayedSymbolsWild();
			if(pList.Count > 0 && pWildOverlayParticleSprites.Count != pList.Count)
			{
				SlotSymbolPosition pSymPosRecent = pList[pList.Count - 1];
				// With only one location, the start and end are the same cell, so the first warm
				// overlay does not travel.
				SlotSymbolPosition pSymPosPrevious = pList.Count > 1 ? pList[pList.Count - 2] : pSymPosRecent;
				pSymRecent = pOverlayedReelSet.GetReel(pSymPosRecent.reel).GetReelSymbol(pSymPosRecent.row);
				pSymPrevious = pOverlayedReelSet.GetReel(pSymPosPrevious.reel).GetReelSymbol(pSymPosPrevious.row);

				CreateAndMoveWildOverlaySprite(pSymPrevious.GetMidPosition(), pSymRecent.GetMidPosition(), (mathModel as WannaBeStartinSomethinOneMathModel).LastWildAddedWasInferno);

				if(!bInstaSpinsEnabled)
				{
					_pSprite_AddWildsDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fSymMoveDuration);
				}

				if(!IsDoingFreeSpins)
					LevelUpWildFeatureGraphicsAndSounds(pOverlayedReelSet.GetReelSetID(), pWildOverlayParticleSprites.Count - 1);
			}
		}

		/// <summary>
		/// Starts the new overlay at the current time. For a warm overlay after the first one, or
		/// during free spins, the pass sprite first glides 500 ms to startPos and the overlay
		/// starts when that ends. Warm overlays then travel 500 ms from startPos to endPos, and
		/// cold overlays appear at endPos. The sprite is appended to its mode's lists and the burn
		/// or freeze sample plays.
		/// </summary>
		private void CreateAndMoveWildOverlaySprite(PhantomPoint startPos, PhantomPoint endPos, bool bWarm)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			float fSymMoveDuration = 500f;
			PhantomSprite pWildOverlayParticleSprite =  _assetMap_Game.GetWildOverlayParticleSprite(bWarm);
			PhantomSprite pWildOverlayTextureSprite = _assetMap_Game.GetWildOverlayTextureSprite(bWarm);

			if (bWarm) 
			{
				if (_list_WildOverlayParticleSprites_Warm.Count > 0 || IsDoingFreeSpins) 
				{
					_pSprite_SpecSymPassWarm.QueueMove(fCurrentTime, _pSprite_SpecSymPassWarm.GetMidPosition(), startPos, fSymMoveDuration);
					_pSprite_SpecSymPassWarm.QueueStartAnimation(fCurrentTime);

					if(!bInstaSpinsEnabled)
						_pSprite_AddWildsDummyTimer.QueueDummyAction(fCurrentTime, fSymMoveDuration);
					fCurrentTime += fSymMoveDuration;

					_pSprite_SpecSymPassWarm.QueueStopAnimation(fCurrentTime);
				}
			}
			pWildOverlayTextureSprite.QueueFade(fCurrentTime, 0, 1f, 0);
			
			pWildOverlayParticleSprite.QueueStartAnimation(fCurrentTime);
			if (bWarm) 
			{
				pWildOverlayParticleSprite.SetMidPosition(startPos);
				pWildOverlayParticleSprite.QueueMove(fCurrentTime, startPos, endPos, fSymMoveDuration);
				pWildOverlayTextureSprite.SetMidPosition(startPos);
				pWildOverlayTextureSprite.QueueMove(fCurrentTime, startPos, endPos, fSymMoveDuration);
			} 
			else 
			{
				pWildOverlayParticleSprite.SetMidPosition(endPos);
				pWildOverlayTextureSprite.SetMidPosition(endPos);
			}

			if(!bInstaSpinsEnabled)
				_pSprite_AddWildsDummyTimer.QueueDummyAction(fCurrentTime, fSymMoveDuration);

			if(bWarm)
			{
				_list_WildOverlayParticleSprites_Warm.Add(pWildOverlayParticleSprite);
				_list_WildOverlayTextureSprites_Warm.Add(pWildOverlayTextureSprite);
				_assetMap_Game.pSample_WBSSWildsBurn.Play();
			}
			else
			{
				_list_WildOverlayParticleSprites_Cold.Add(pWildOverlayParticleSprite);
				_list_WildOverlayTextureSprites_Cold.Add(pWildOverlayTextureSprite);
				_assetMap_Game.pSample_WBSSWildsFreeze.Play();
			}
		}

		/// <summary>
		/// Sends the InstaSpins flag to every set and spins each active one. The first active set
		/// in list order and the overlay set get the first-reel spin duration; other sets pass -1.
		/// The spin is recorded for analytics, and roving starts when any inferno wild exists.
		/// </summary>
		public override void SpinActiveReels ()
		{
			bool bPlayFirstReelWhine = true;
			
			for(int i = 0; i < pListReelSets.Size(); i++)
			{
				HydraReelSet pReelSet = GetReelSet(i);
				pReelSet.m_bInstaSpinsEnabled = bInstaSpinsEnabled;

				if(pReelSet.GetIsActive())
				{
					if(bPlayFirstReelWhine || i == (int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS)
					{
						bPlayFirstReelWhine = false;
						pReelSet.SpinAllReels(fFirstReelSpinDuration, mathModel);
					}
					else
					{
						pReelSet.SpinAllReels(-1, mathModel);
					}
				}
			}
			
			RecordSlotAnalyticsThisSpin();

			if((mathModel as WannaBeStartinSomethinOneMathModel).GetListOfCurrentInfernoWildLocations().Count > 0)
			{			
				InitRovingWildsBonus();
			}
			
			_bHasSpunOnce = true;
		}

		private void InitRovingWildsBonus()
		{
			_iRovingWildsBonusState = (int)BONUS_STATE_T.MOVE_WILDS_TO_CURRENT_POSITIONS;
		}

		/// <summary>
		/// After each timer wait, the first step queues a 500 ms glide of each warm overlay to
		/// entry i of the current inferno locations. The next step clears the queues and snaps the
		/// overlays onto those cells. The location list must have at least as many entries as the
		/// warm overlay list.
		/// </summary>
		private void UpdateRovingWildsBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			int iIterator = 0;
			int iSetID = 0;

			float fSymMoveDuration = 500f;

			_pSprite_RovingWildsDummyTimer.Update();
			
			if(_pSprite_RovingWildsDummyTimer.ActionsComplete())
			{
				switch(_iRovingWildsBonusState)
				{
					case (int)BONUS_STATE_T.MOVE_WILDS_TO_CURRENT_POSITIONS:
					{
						List<SlotSymbolPosition> pList = (mathModel as WannaBeStartinSomethinOneMathModel).GetListOfCurrentInfernoWildLocations();
						
						iSetID = GetDesiredModeReelSetID(IsDoingFreeSpins, _bWarmCurrentlySelected);
						
						for(iIterator = 0; iIterator < _list_WildOverlayParticleSprites_Warm.Count; iIterator++)
						{
							PhantomSprite pWildOverlayParticleSprite = _list_WildOverlayParticleSprites_Warm[iIterator];
							PhantomSprite pWildOverlayTextureSprite = _list_WildOverlayTextureSprites_Warm[iIterator];
							SlotSymbolPosition pSymPos = pList[iIterator];
							PhantomPoint symPointDest = GetSymbolMidPosition(iSetID, pSymPos.reel, pSymPos.row);
							pWildOverlayParticleSprite.QueueMove(fCurrentTime, pWildOverlayParticleSprite.GetMidPosition(), symPointDest, fSymMoveDuration);
							pWildOverlayTextureSprite.QueueMove(fCurrentTime, pWildOverlayTextureSprite.GetMidPosition(), symPointDest, fSymMoveDuration);
						}
						_assetMap_Game.pSample_WBSSWarmWildMove.Play();

						if(!bInstaSpinsEnabled)
						{
							_pSprite_RovingWildsDummyTimer.QueueDummyAction(fCurrentTime, fSymMoveDuration);
						}
						
						_iRovingWildsBonusState = (int)BONUS_STATE_T.FINISHING_UP_FOR_NEXT_PART;
						break;
					}
					case (int)BONUS_STATE_T.FINISHING_UP_FOR_NEXT_PART:
					{
						List<SlotSymbolPosition> pList = (mathModel as WannaBeStartinSomethinOneMathModel).GetListOfCurrentInfernoWildLocations();
						
						iSetID = GetDesiredModeReelSetID(IsDoingFreeSpins, _bWarmCurrentlySelected);
						
						for(iIterator = 0; iIterator < _list_WildOverlayParticleSprites_Warm.Count; iIterator++)
						{
							PhantomSprite pWildOverlayParticleSprite = _list_WildOverlayParticleSprites_Warm[iIterator];
							PhantomSprite pWildOverlayTextureSprite = _list_WildOverlayTextureSprites_Warm[iIterator];
							SlotSymbolPosition pSymPos = pList[iIterator];
							PhantomPoint symPointDest = GetSymbolMidPosition(iSetID, pSymPos.reel, pSymPos.row);
							pWildOverlayParticleSprite.ClearActionsQueue();
							pWildOverlayParticleSprite.SetMidPosition(symPointDest);
							pWildOverlayTextureSprite.ClearActionsQueue();
							pWildOverlayTextureSprite.SetMidPosition(symPointDest);
						}
						_iRovingWildsBonusState = (int)BONUS_STATE_T.NO_LONGER_DOING_ROVING_WILDS;
						
						break;
					}
				}
			}
			
		}
	
		/// <summary>
		/// A skill stop during roving drops the remaining glide and jumps to the snap step.
		/// </summary>
		public override void DoSkillStop()
		{
			base.DoSkillStop();
			
			if(_bDoingRovingWildsBonus && m_bDoingSkillStop)
			{
				_pSprite_RovingWildsDummyTimer.ClearActionsQueue();
				_iRovingWildsBonusState = (int)BONUS_STATE_T.FINISHING_UP_FOR_NEXT_PART;
			}
		}

		/// <summary>
		/// Resets the level to WARM_0 on the base or free-spin set of the current mode and starts
		/// new wild lists in the math model. The free-spin path only clears the overlays. The base
		/// path also rebuilds at most one overlay from the new lists. Either way the spun-once flag
		/// is cleared.
		/// </summary>
		private void ResetWildFeature(bool bWantToResetFreeSpinsFeature)
		{
			m_pSampleAmbientStoryBoardMusic = GetAmbientStoryboardMusicSample();

			LevelUpWildFeatureGraphicsAndSounds(GetDesiredModeReelSetID(bWantToResetFreeSpinsFeature, _bWarmCurrentlySelected), (int)REEL_STRIP_WILD_INDEX_T.WARM_0);


			if(bWantToResetFreeSpinsFeature)
			{
				(mathModel as WannaBeStartinSomethinOneMathModel).InitNewFreeSpinRound(_bWarmCurrentlySelected);
				ClearWildOverlays();
			}
			else
			{
				(mathModel as WannaBeStartinSomethinOneMathModel).InitNewBaseGameWildLists(_bWarmCurrentlySelected);
				ClearWildOverlays();
				AddWildOverlay();
			}
			
			_bHasSpunOnce = false;
		}
		
		/// <summary>
		/// Free spins start with fresh wilds on the current mode's free-spin set, with random
		/// stops.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();

			ResetWildFeature(true);


			int iModeFree = _bWarmCurrentlySelected ? (int)REEL_SET_T.WANNABEONE_FREESPIN_WARM : (int)REEL_SET_T.WANNABEONE_FREESPIN_COLD;
			SwitchToSet(iModeFree, true);
		}

		private void StopWildOverlayParticles()
		{
			int iWildOverlayIterator = 0;
			for(iWildOverlayIterator = 0; iWildOverlayIterator < _list_WildOverlayParticleSprites_Cold.Count; iWildOverlayIterator++)
			{
				_list_WildOverlayParticleSprites_Cold[iWildOverlayIterator].StopAnimation();
			}
			for(iWildOverlayIterator = 0; iWildOverlayIterator < _list_WildOverlayParticleSprites_Warm.Count; iWildOverlayIterator++)
			{
				_list_WildOverlayParticleSprites_Warm[iWildOverlayIterator].StopAnimation();
			}
		}

		private void KillWildOverlayParticles(float fTime)
		{
			int iWildOverlayIterator = 0;
			for(iWildOverlayIterator = 0; iWildOverlayIterator < _list_WildOverlayParticleSprites_Cold.Count; iWildOverlayIterator++)
			{
				_list_WildOverlayParticleSprites_Cold[iWildOverlayIterator].QueueKillParticles (fTime);
			}
			for(iWildOverlayIterator = 0; iWildOverlayIterator < _list_WildOverlayParticleSprites_Warm.Count; iWildOverlayIterator++)
			{
				_list_WildOverlayParticleSprites_Warm[iWildOverlayIterator].QueueKillParticles (fTime);
			}
		}

		private void ClearWildOverlays()
		{
			StopWildOverlayParticles();
			KillWildOverlayParticles(PhantomUtil.PhantomGetTimeMS());
			
			_list_WildOverlayParticleSprites_Cold.Clear();
			_list_WildOverlayParticleSprites_Warm.Clear();
			_list_WildOverlayTextureSprites_Cold.Clear();
			_list_WildOverlayTextureSprites_Warm.Clear();
		}
		
		/// <summary>
		/// Every call swaps warm and cold before resetting the base wilds and switching sets
		/// without random stops.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			_bWarmCurrentlySelected = !_bWarmCurrentlySelected;	
			ResetWildFeature(false);
			
			int iConvIterator = _bWarmCurrentlySelected ? (int)REEL_SET_T.WANNABEONE_WARM : (int)REEL_SET_T.WANNABEONE_COLD;
			SwitchToSet(iConvIterator, false);
		}

	
		/// <summary>
		/// All free-spin and bonus transition fades are zero, because this game plays its own
		/// transition sprites.
		/// </summary>
		public override float GetTransitionIntoFreeSpinsFadeDuration ()
		{
			return 0f;
		}

		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			return 0f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0f;
		}

		/// <summary>
		/// The wild cells are marked again after the base clears its overlays, so wilds stay wild
		/// from spin to spin.
		/// </summary>
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();
			SetOverlayedSymbolsWild();
		}
		
		/// <summary>
		/// Marks every current wild location, both inferno and frozen, as wild on the current
		/// mode's set and flags those symbols for redraw.
		/// </summary>
		private void SetOverlayedSymbolsWild()
		{
			HydraReelSet pOverlayedReelSet = GetDesiredModeReelSet(IsDoingFreeSpins, _bWarmCurrentlySelected);
			HydraSymbol pSymbol;
			foreach(SlotSymbolPosition pPos in (mathModel as WannaBeStartinSomethinOneMathModel).GetListOfAllCurrentWildLocations())
			{
				pSymbol = pOverlayedReelSet.GetReel(pPos.reel).GetReelSymbol(pPos.row);
				pSymbol.SetWildBehavior(true, true);
				pSymbol.SetSymbolAsDirty();
			}
		}

		/// <summary>
		/// Pay sprites are cleared whenever payline cycling ends.
		/// </summary>
		protected override void EndPaylineCycling ()
		{
			base.EndPaylineCycling ();
			
			StopAndClearPayAnimations();
		}
		
		/// <summary>
		/// Free-spin win lines are also added to the overlay set.
		/// </summary>
		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			base.AddFreeSpinWinInfoToRelevantPaylineList(line);
			HydraReelSet pSet = GetReelSet ((int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS);
			pSet.AddWinningLine(line);
		}

		/// <summary>
		/// A winning spin deactivates the overlay set. ResetSpinBasedVariables reactivates it
		/// before the next spin.
		/// </summary>
		protected override void HandleWinningSpin (long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);

			HydraReelSet pSet = GetReelSet((int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS);
			pSet.SetIsActive(false);
		}

		/// <summary>
		/// During free spins, the count is re-read from the math model before each spin.
		/// </summary>
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			if(IsDoingFreeSpins)
			{
				m_iNumberOfFreeSpins = (mathModel as WannaBeStartinSomethinOneMathModel).GetNumberOfRemainingWinningSpins();
			}
		}
		
		/// <summary>
		/// Each spin the overlay set is active and visible again, with its cheat stops cleared.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			HydraReelSet pSet = GetReelSet((int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS);
			pSet.SetIsActive(true);
			pSet.SetIsVisible(true);
			pSet.ResetCheatVariables();
		}

		protected override void InitChangeBetWarningInterface()
		{
			pSlotChangeBetWarningInterface = new HydraChangeBetWarningInterface(_assetMap_Game.pTexture_ChangeBetBKG);
			pSlotChangeBetWarningInterface.ActivatePopupTexture(_assetMap_Game.pTexture_ChangeBetBKG);
			pSlotChangeBetWarningInterface.ActivateChoiceButton((int)CHANGE_BET_PROMPT_PSPRITES_INDICE_T.CHANGE_BET_YES, _assetMap_Game.pTextures_ChangeBet, 
			                                                    _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.change_bet_button_yes), _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.change_bet_button_yes).Center(), assetMap_OIPBase.pSample_ButtonSounds);
			pSlotChangeBetWarningInterface.ActivateChoiceButton((int)CHANGE_BET_PROMPT_PSPRITES_INDICE_T.CHANGE_BET_NO, _assetMap_Game.pTextures_DoNotChangeBet, 
			                                                    _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.change_bet_button_no), _assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.change_bet_button_no).Center(), assetMap_OIPBase.pSample_ButtonSounds);
			pSlotChangeBetWarningInterface.SetPopupMidPosition(_assetMap_Game.coordLoader_Game.GetRect((int)GAME_COORDS.change_bet_modal_bkg).Center());
		}

		/// <summary>
		/// Warns only while placing bets, outside free spins and after at least one spin in this
		/// mode. MIN_BET never warns. MAX_BET warns only when the bet is not already at its
		/// maximum; for example, MAX_BET at the current maximum returns false. Every other change
		/// type warns.
		/// </summary>
		public override bool WarnOnBetChangeTypeRequest(SlotBetChangeTypes type, long value)
		{
			if (type != SlotBetChangeTypes.MIN_BET && 
				!IsDoingFreeSpins &&
                _bHasSpunOnce &&
				((type == SlotBetChangeTypes.MAX_BET && 
			  m_iBetPerLine != m_iMaxBetPerLine) || 
			 type != SlotBetChangeTypes.MAX_BET))
			{
				if(m_eGameState == GameStates.PLACING_BETS)
				{
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// A forced cash-out, or one with nothing pending, goes straight through. Otherwise it
		/// shows the warning prompt once and vetoes the action; while the prompt is up, further
		/// requests do nothing.
		/// </summary>
		protected override void DoCashOut (bool bForceCashOut)
		{
            if (bForceCashOut)
            {
                base.DoCashOut(true);
            }
            else if (!HasSpecialAwardPending())
            {
                base.DoCashOut(false);
            }
			else if (!pSlotChangeBetWarningInterface.IsActive ()) 
			{
				pSlotChangeBetWarningInterface.Show (SlotBetChangeTypes.BET_PER_LINE, m_iBetPerLine);
				SlotEventDispatcher.Broadcast (new SlotEventVetoHasBeenCalled ());
			}
		}

        public override bool HasSpecialAwardPending()
        {
            return _bHasSpunOnce;
        }

		/// <summary>
		/// Rebuilds the wilds for the current mode and phase, then reselects its set without random
		/// stops.
		/// </summary>
		public override void ResetSavedData ()
		{
			ResetWildFeature(IsDoingFreeSpins);
			SwitchToSet(GetDesiredModeReelSetID(IsDoingFreeSpins, _bWarmCurrentlySelected), false);
		}

		/// <summary>
		/// During the intro, only the overlay layer is rendered, and that is where the intro itself
		/// draws.
		/// </summary>
		protected override void RenderGameLayers ()
		{
			if(!_bDoingGameIntro)
				base.RenderGameLayers ();
			else
				RenderGameOverlay();
		}

		public override void HandleToggleCheating (SlotEvent e)
		{
			base.HandleToggleCheating (e);

			// Keeps the math model's cheat flag in line with the global setting whenever cheating
			// is toggled.
			if(mathModel != null)
				(mathModel as WannaBeStartinSomethinOneMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
		}

		#region Collectables
		
		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// Gives every set a symbol count of reel 0's visible rows times 5. Sets with an ID below
		/// FREESPIN_WARM get -1 and the rest get 3. Each of the overlay set's five reels also gets
		/// a filter entry.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			int ReelId;
			int reelSymbols;
			
			for (ReelId = 0; ReelId < 5; ReelId++)
			{
				reelSymbols = pListReelSets[ReelId].GetNumberOfVisibleRowsForReel(0) * 5;
				
				collectableInfo.SetReelSetInfo(ReelId, reelSymbols, (ReelId < (int)REEL_SET_T.WANNABEONE_FREESPIN_WARM) ? -1 : 3);
				if (ReelId == (int)REEL_SET_T.WANNABEONE_BONUS_OVERLAYS)
				{
					for (int i = 0; i < 5; i++)
					{
						pSlotCollectablesManager.filterTableController.ReelFilterAdd(ReelId, i, 63);
					}
				}
			}
		}
		#endregion
		
	}
}
