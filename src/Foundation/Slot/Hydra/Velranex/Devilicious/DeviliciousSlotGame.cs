using Unity.IL2CPP.CompilerServices;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DeviliciousSlotGame : HydraReelSlotGame
	{
		#region private --------------------------------------------------------
		private DeviliciousGameState _gameState_Previous;
		private DeviliciousGameState _gameState_Next;
		private List<DeviliciousGameState> _gameStates;
		private PhantomSprite _sprite_FiveOfAKind;
		private PhantomSprite _sprite_BigWinIntro;
		private PhantomSprite _sprite_BigWinTally;
		private PhantomSprite _sprite_BigWinTallyFont;
		private PhantomSprite _sprite_BigWinOutro;
		private PhantomSprite _sprite_BigWinParticles;
		private PhantomSprite _sprite_FadeOut;
		private DeviliciousAssetMap _assetMap_Game;
		private HydraSymbol[][] _symbols_Game;
		private List<DeviliciousSymbol> _symbols_Winning;
		private bool _bCheatShouldDragMainReelSet;
		private int _iWheelHitCount;
		private int _iFreeSpinHitCount;
		private int[] _iCurrentPrizeValues;
		private int _iHotZoneTimer;
		private RenderTransform _renderTransform_UpdateTransformForSymbolOverlay;

		// Assets coords
		private readonly int[] _iReelRectCoordIDs = { 41, 40, 39, 38, 37 };
		private readonly int[] _iHotZoneReelRectCoordIDs = { 62, 61, 60, 59, 58 };

		// Big Win Info
		private readonly int[] _iWinAmounts = { 1, 3, 7, 11, 15, 25 };
		private readonly float[] _fCountupDurations = { 325f, 1700f, 3416f, 10205f, 28864f, 13750f };

		// Cheats
		private int _iCheatBonusClumpButtonID = -1;
		private int _iCheatClumpIndex = 2;
		private int _iCheatRepeatClumpButtonID = -1;

		private int _iCheatReelSetID = -1;

		private int _iCheatPickemPrizeID = -1;
		private int _iCheatPickemPrizeValue = -1;

		private int _iCheatInnerWheelStopID = -1;
		private int _iCheatInnerWheelStop = -1;

		private int _iCheatOuterWheelStopID = -1;
		private int _iCheatOuterWheelStop = -1;
		#endregion

		public DeviliciousSlotGame()
        {
			_renderTransform_UpdateTransformForSymbolOverlay = new RenderTransform();
			_symbols_Game = new HydraSymbol[4][];

			_bCheatShouldDragMainReelSet = true;

			// Game State Variables
			_gameStates = new List<DeviliciousGameState>();

			// Symbol Info
			_symbols_Winning = new List<DeviliciousSymbol>();

			_iHotZoneTimer = HydraTime.InitializeTimer(-1, EndHotZoneBonus);
		}

		#region Accessors ------------------------------------------------------
		private DeviliciousGameState ActiveState
        {
			get
            {
				if(_gameStates.Count == 0)
                {
					return null;
                }

				// The game states form a stack, and the active state is always the one added last.
				// This returns null only before InitPhantomSprites has pushed the main state. Most
				// callers cast or dereference it without a check, so they assume that push has
				// already happened.
				return _gameStates[_gameStates.Count - 1];
            }
        }

		private DeviliciousGameState PreviousState
        {
			get
            {
				return _gameState_Previous;
            }
			set
            {
				_gameState_Previous = value;
            }
        }

		private DeviliciousGameState NextState
        {
			get
            {
				return _gameState_Next;
            }
			set
            {
				_gameState_Next = value;
            }
        }

		private DeviliciousSlotCelebrations slotCelebrations_Game
        {
			get
            {
				return pSlotCelebrationManager as DeviliciousSlotCelebrations;
            }
        }
		#endregion

		#region Disposal -------------------------------------------------------
		protected override void Dispose()
		{
			int i = 0;
			
			// Destroy all assets that were created by the asset map
			_assetMap_Game.OnDestroy();

			// Release all rows of symbols
			for (i = 0; i < 2; ++i)
            {
				_symbols_Game[i] = null;
            }

			// Release Symbol Array
			_symbols_Game = null;

			// Destroy any active states still in existence
			// Should have finishing destroying something somewhere earlier
			for(i = 0; i < _gameStates.Count; ++i)
            {
				_gameStates[i].Destroy();
            }

			// Clear out the states
			_gameStates.Clear();
			_gameStates.Capacity = 0;

			// Let's the base class do any additional cleanup
			base.Dispose();
		}
		#endregion

		#region SlotGame Behaviors ---------------------------------------------
		public override float GetYCoordForTheTopOfDashboard()
		{
			return _assetMap_Game.Coords.GetRect(1).h;
		}

		private HydraPaylineRenderer CreatePaylineRenderer()
		{
			AnimatingPaylineRenderer paylineRenderer = new AnimatingPaylineRenderer();

			paylineRenderer.AddPayboxSprite(_assetMap_Game.CreateSpritePaylineSparkles(), WinningLineTypes.NORMAL_PAYLINE);
			paylineRenderer.AddPayboxSprite(_assetMap_Game.CreateSpritePaylineSparkles(), WinningLineTypes.BONUS);
			paylineRenderer.AddPayboxSprite(_assetMap_Game.CreateSpritePaylineSparkles(), WinningLineTypes.SCATTER);
			paylineRenderer.AddPayboxSprite(_assetMap_Game.CreateSpritePaylineSparkles(), WinningLineTypes.SPECIFIC_SYMBOLS);

			return paylineRenderer;
		}
		#endregion

		#region Music ----------------------------------------------------------
		public override void StartStoryboardMusic(float fFadeInTime)
        {
			// This assumes the state stack is not empty, and only the main state fades its own
			// ambient music in.
			if(m_pSampleStoryBoardMusic != null && ActiveState.GameStateID == DeviliciousGameStateIDs.MAIN_GAME_STATE_ID)
            {
				((DeviliciousSlotGameState)ActiveState).FadeInAmbientMusic(fFadeInTime);
            }

			FadeOutIntro(fFadeInTime);
		}

		public override void StopStoryboardMusic(float fFadeOutTime)
        {
			// The main state manages its own ambient music. Only other states stop the storyboard
			// music through the base class.
			if(ActiveState.GameStateID != DeviliciousGameStateIDs.MAIN_GAME_STATE_ID)
            {
				base.StopStoryboardMusic(fFadeOutTime);
            }
        }
		#endregion

		#region Spin Related ---------------------------------------------------
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			// Reset Bonus Hit Counter
			_iWheelHitCount = 0;
			_iFreeSpinHitCount = 0;

			// Reset Nudging Symbols and Coins
			ResetPostDrawSymbols();

			// Garbage Collect the Win Offsets
			pSlotCelebrationManager.ResetWinOffset();

			// Tear down any win animations
			_assetMap_Game.ResetPaylineEffects();

			// If the big win outro hasn'd completely finished playing, stop all effects and sounds
			if(!_sprite_BigWinOutro.ActionsComplete())
            {
				// The Big Win sprites and samples are cut off only if the outro had not finished
				// when the new spin started.
				_sprite_BigWinIntro.ClearActionsQueue();
				_sprite_BigWinOutro.ClearActionsQueue();
				_sprite_BigWinTally.ClearActionsQueue();
				_sprite_FadeOut.ClearActionsQueue();

				_assetMap_Game.sample_big_winner_with_rollup.Stop();
				_assetMap_Game.sample_big_winner_snap.Stop();

				_sprite_BigWinOutro.SetFadeLevel(0.0f);
				_sprite_BigWinTally.SetFadeLevel(0.0f);
				_sprite_FadeOut.SetFadeLevel(0.0f);
            }
		}
		#endregion

		#region Samples --------------------------------------------------------
		public override PhantomSample GetIntroMusic()
		{
			return ActiveState.IntroMusic;
		}

		public override PhantomSample GetStoryboardMusicSample()
		{
			return ActiveState.AmbientMusic;
		}
		#endregion

		#region Paychart Related -----------------------------------------------
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("Devilicious");
		}
		#endregion

		#region normal spin methods --------------------------------------------
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();

			// Reset Nudging Symbols and Coins
			ResetPostDrawSymbols();

			// Reset Payline Effects
			_assetMap_Game.ResetPaylineEffects();
		}
		#endregion

		#region Bonus Methods --------------------------------------------------
		public override void ExitBonusRound()
        {
			// Prepare Pre-Pay
			pSlotCelebrationManager.DoPrePayCountup(m_i64BonusWinAmount, 0.0f, HydraTime.Time);
			
			// Let the parent class perform the exit
			base.ExitBonusRound();
		}

		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			float waitTime = GetTransitionOutOfFreeSpinModeDuration();

			// Override the duration for insta-spins
			if (bInstaSpinsEnabled)
			{
				// Insta-spins wait only 5 ms. The normal duration from
				// GetTransitionOutOfFreeSpinModeDuration is 0.
				waitTime = 5.0f;
			}

			// We've lingered for sufficient time
			if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > waitTime)
			{
				// Inform the game that we're no longer doing FreeSpins
				IsDoingFreeSpins = false;

				// Stuff the pre-pay into a bonus queue
				AddMainStateToQueue(m_BonusQueue);

				// Adjust FreeSpin winnings
				AdjustFreeSpinStats();

				// Tell listeners that free-spins has ended
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));

				// Clear out the winning lines
				ClearWinningLines();

				// Calibrate Main Game
				CalibrateNormalSpins();

				// Reset to zero to clear out any 5oaK values left over from free-spins
				pSlotCelebrationManager.ResetWinAmount();

				// Setup Pre-Pay Timer
				pSlotCelebrationManager.DoPrePayCountup(m_i64FreeSpinWinAmount, 0.0f, HydraTime.Time);

				// Re-enable payouts
				m_bPaidOutThisSpin = false;

				// Check Status so that Collectables can be awarded
				CheckPayoutStatus();
			}
		}
		#endregion

		#region Assets ---------------------------------------------------------
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			_assetMap_Game = new DeviliciousAssetMap(pLoadedBundles["Devilicious.unity3d"], stageWidth, stageHeight);
		}
		#endregion

		#region Init -----------------------------------------------------------
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			// Show only a single stop position for the Hot Zone Reel Sets
			for (int iReelSetID = 0; iReelSetID < pListReelSets.Size(); ++iReelSetID)
			{
				if (iReelSetID == DeviliciousReelSetIDs.MAIN_REEL_SET_02 || iReelSetID == DeviliciousReelSetIDs.FREESPIN_REEL_SET_02)
				{
					for (int iReelID = 0; iReelID < pListReelSets.At(iReelSetID).GetNumberOfReels(); ++iReelID)
					{
						HydraSlotReel reel = pListReelSets.At(iReelSetID).GetReel(iReelID);

						// Hot Zone sets offer a single stop position in the cheat window, placed
						// at the middle of row 1.
						PhantomPoint[] pPoint_ReelStops = new PhantomPoint[1];
						pPoint_ReelStops[0] = reel.GetSymbolMidPosition(1);
						reel.SetReelStopDisplayPositions(pPoint_ReelStops);
					}
				}
			}

			pCheatWindow.AddCustomCheat("Toggle Clumps", new HydraPhantomButton.HandleButtonEvent(CheatSetClumps), false);
			_iCheatBonusClumpButtonID = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Repeat Clumps", new HydraPhantomButton.HandleButtonEvent(CheatRepeatClumps), false);
			_iCheatRepeatClumpButtonID = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Drag Reel Set", new HydraPhantomButton.HandleButtonEvent(CheatToggleReelSet), true);
			_iCheatReelSetID = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Big Win", new HydraPhantomButton.HandleButtonEvent(CheatBigWin), true);

			pCheatWindow.AddCustomCheat("Set Free-spins to 1", new HydraPhantomButton.HandleButtonEvent(CheatSetFreeSpinsToOne), true);

			pCheatWindow.AddCustomCheat("Inner Wheel Stop: Random", new HydraPhantomButton.HandleButtonEvent(CheatSetInnerWheelStopIndex), true);
			_iCheatInnerWheelStopID = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Outer Wheel Stop: Random", new HydraPhantomButton.HandleButtonEvent(CheatSetOuterWheelStopIndex), true);
			_iCheatOuterWheelStopID = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Pick'em Prize: Random", new HydraPhantomButton.HandleButtonEvent(CheatSetPickemPrize), true);
			_iCheatPickemPrizeID = pCheatWindow.GetLastCustomButtonIndex();
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			// Setup the Paylines Bet Count
			m_iPaylinesBetCount = 30L;

			// Set Feature Bet
			m_iFeatureBet = 20L;

			// Set number of paylines
			m_iNumberOfPaylines = 30;
		}

		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();

			// Replace the first Rectangle with the game's reel outline
			pList_HydraBaseCoords.ReplaceAt(0, _assetMap_Game.Coords.GetRect(1));
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = _assetMap_Game.mathModel;
		}

		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			pPaylineConfigData = _assetMap_Game.paylineConfigData_Game;
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();

			DeviliciousSlotCelebrations slotCelebrations = new DeviliciousSlotCelebrations(ShowAsCash);
			pSlotCelebrationManager = slotCelebrations;
			
			slotCelebrations.InitBaseSamples(_assetMap_Game.samples_BangUps[DeviliciousGameStateIDs.MAIN_GAME_STATE_ID], _assetMap_Game.samples_Snaps[DeviliciousGameStateIDs.MAIN_GAME_STATE_ID]);
			slotCelebrations.InitFreeSpinSamples(_assetMap_Game.samples_Ambient[DeviliciousGameStateIDs.FREESPIN_GAME_STATE_ID], _assetMap_Game.samples_BangUps[DeviliciousGameStateIDs.FREESPIN_GAME_STATE_ID][0], _assetMap_Game.samples_Snaps[DeviliciousGameStateIDs.FREESPIN_GAME_STATE_ID][0]);

			slotCelebrations.SetDoesBangupLoop(true);
			slotCelebrations.SetBetPerLine(m_iBetPerLine);

			slotCelebrations.SetWinAmountsAndCountupDurations(_iWinAmounts, _fCountupDurations);
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();
			
			// Paytable graphic's will click when revealed as the page flips, so null it out so it's not heard
			m_pPaychartObject.SetPaychartOpenSound(null);
		}

		protected override void InitSymbolLists()
		{
			// Initialize all asset-based data
			base.InitSymbolLists();

			// Setup Symbol Rows for every reel set
			for (int i = 0; i < 4; ++i)
			{
				_symbols_Game[i] = _assetMap_Game.CreateSymbolList(i);
			}

			int[] symbolPayouts_Page_01 = mathModel.GetHydraSymbolPays(DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX);

			// first symbol of the main reel set pays like the Lady as Fire wild
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][0].SetWildBehavior(true, false);
			// Symbol 0 of the main and free-spin sets acts as a wild that pays with the Lady as
			// Fire wild's pay table.
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][0].AddAnyPaySymbol(DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX);
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][0].SetAnySymbolPay(symbolPayouts_Page_01);

			// first symbol of the free-spin reel set pays like the Lady as Fire wild
			_symbols_Game[DeviliciousReelSetIDs.FREESPIN_REEL_SET_01][0].SetWildBehavior(true, false);
			_symbols_Game[DeviliciousReelSetIDs.FREESPIN_REEL_SET_01][0].AddAnyPaySymbol(DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX);
			_symbols_Game[DeviliciousReelSetIDs.FREESPIN_REEL_SET_01][0].SetAnySymbolPay(symbolPayouts_Page_01);

			// initialize wheel symbols
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][DeviliciousSymbols.WHEEL_SYMBOL_INDEX].SetWildBehavior(false, false);
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][DeviliciousSymbols.WHEEL_SYMBOL_INDEX].SetIsBonusSymbol(true);

			// initialize devil symbols
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][DeviliciousSymbols.DEVIL_SYMBOL_INDEX].SetWildBehavior(false, false);
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][DeviliciousSymbols.DEVIL_SYMBOL_INDEX].SetIsBonusSymbol(true);

			// initialize wild devil symbols
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][13].SetWildBehavior(true, false);
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][13].SetIsBonusSymbol(true);

			// initialize Lady as Fire wild symbols
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX].SetWildBehavior(true, false);
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX].AddAnyPaySymbol(0);
			_symbols_Game[DeviliciousReelSetIDs.MAIN_REEL_SET_01][DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX].SetAnySymbolPay(symbolPayouts_Page_01);

			// initialize Lady as Fire wild symbols on the free-spin reel set
			_symbols_Game[DeviliciousReelSetIDs.FREESPIN_REEL_SET_01][DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX].SetWildBehavior(true, false);
			_symbols_Game[DeviliciousReelSetIDs.FREESPIN_REEL_SET_01][DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX].AddAnyPaySymbol(0);
			_symbols_Game[DeviliciousReelSetIDs.FREESPIN_REEL_SET_01][DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX].SetAnySymbolPay(symbolPayouts_Page_01);
		}

		protected override void InitReelSets()
		{
			// Let the parent class call all the required initialization routines
			base.InitReelSets();

			for (int reelSetID = 0; reelSetID < 4; ++reelSetID)
            {
				InitReelSet(reelSetID, m_iBetPerLine, _symbols_Game[reelSetID], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((DeviliciousMathModel)mathModel).GetReelProbsForSet(reelSetID));
			}
		}

		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Initialize base
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			// Setup variables
			int iReelID;
			bool bIsBonusReelSet = (reelSetID == DeviliciousReelSetIDs.MAIN_REEL_SET_02 || reelSetID == DeviliciousReelSetIDs.FREESPIN_REEL_SET_02);
			PhantomRect rectReelClipRegion;
			HydraReelSet reelSet;

			//Setup the Reel Set (only standard reels are required in this game)
			if (bIsBonusReelSet == true)
			{
				// Hot Zone sets use the linked reel set type, and each of their reels also gets
				// the Hot Zone clip rectangle.
				reelSet = new HydraLinkedReelSet(true);
			}
			else
			{
				reelSet = new HydraReelSet(true);
			}
			reelSet.SetNumberOfReels(5);
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.SetReelSetID(reelSetID);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);

			for (iReelID = 0; iReelID < 5; iReelID++)
			{
				rectReelClipRegion = _assetMap_Game.Coords.GetRect(_iReelRectCoordIDs[iReelID]);

				// Standard Reels
				HydraSlotReel reel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], 3, rectReelClipRegion, true);
				if (bIsBonusReelSet == true)
				{
					// Attach Secondary Reel clip regions if this Reel Set is the Bonus one
					rectReelClipRegion = _assetMap_Game.Coords.GetRect(_iHotZoneReelRectCoordIDs[iReelID]);
					reel.SetSecondaryClipRect(rectReelClipRegion);
				}

				// Does not lag a lot after 0.003
				reel.SetStandardReelSpinSpeed(0.003f);

				// Attach Sounds for when the reel stops
				reel.SetReelStopSound((bIsBonusReelSet == true) ? (null) : (_assetMap_Game.samples_ReelStops[iReelID]));

				// Disable this feature since we'll be starting reels in sequence, not at the same time
				reel.SetBounceEnabled(false);

				// Don't wind up reels since we'll just be cheating
				reel.SetDoesReelWindUpBeforeSpinning(false);

				// Ensure we never reset on cheat stoppage for the Hot Zone
				if (bIsBonusReelSet == true)
					reel.SetReelPosition(0);

				// Add the reel
				reelSet.Add(reel);
			}

			// Only the standard Reel Sets use payline renderers
			if (bIsBonusReelSet == false)
			{
				reelSet.AttachPaylineRenderer(CreatePaylineRenderer());
			}

            reelSet.SetIsActive(false);
            reelSet.SetIsVisible(false);
			reelSet.SetDoBroadcastLineInfo(false);
			reelSet.SetMathModel(mathModel as HydraPhantomMathModel);
			reelSet.UsesPayoutEvaluator = false;
			reelSet.Init();

			// Add to the reel group
			pListReelSets.Add(reelSet);
		}

		public override void InitPhantomSprites()
		{
			// Initialize the AE comp for the phantom sprite
			base.InitPhantomSprites();

			// Get midpoint of the game to alter position of central Rainbow Beam for Big Win and Five of a Kind bonus rounds
			PhantomPoint gameMidPoint = _assetMap_Game.Coords.GetMidPoint(1);
			PhantomSprite spriteActualParticle = _assetMap_Game.CreateSprite("ATTACH_BigWinIntro01", 1, gameMidPoint);

			// Create a Asset Sprite for the fade out layer
			_sprite_FadeOut = new PhantomSprite();

			// Create an Asset Sprite for the specific Five of a KInd Rainbow Beam
			_sprite_FiveOfAKind = _assetMap_Game.CreateSprite(_assetMap_Game.string_Celebrations_FiveofaKind, 0, gameMidPoint);

			// Create an Asset Sprite for the specific Big Win Intro Rainbow Beam
			_sprite_BigWinIntro = _assetMap_Game.CreateSprite(_assetMap_Game.string_Celebrations_BigWinIntro01, 0, gameMidPoint);
			
			// Create an animation system asset sprite for the specific Big Win Intro Particles
			_sprite_BigWinParticles = _assetMap_Game.CreateSprite("ATTACH_BigWinIntro02", 1, gameMidPoint);
			
			// Create an Asset Sprite for the specific Big Win Intro Rainbow Beam
			_sprite_BigWinTally = _assetMap_Game.CreateSprite(_assetMap_Game.string_Celebrations_BigWinIntro02, 0, gameMidPoint);
			
			// Create an Asset Sprite for the specific Big Win TExt Intro Rainbow Beam
			_sprite_BigWinTallyFont = _assetMap_Game.CreateSpriteCelebrationFont();

			// Create a Asset Sprite for the specific Big Win Outro Rainbow Beam
			_sprite_BigWinOutro = _assetMap_Game.CreateSprite("ATTACH_BigWinOutro", 1, gameMidPoint);

			//Prepare internal Phantom Sprite that ShowWinningLine will display
			_sprite_FiveOfAKind.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_FiveOfAKind.GetAEComp().ReplaceLayerWithPhantomSprite(9, _assetMap_Game.CreateSprite("ATTACH_Fiveofakind", 1, gameMidPoint), false);

			// Attach the color overlay for the fading
			_sprite_FadeOut.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
			_sprite_FadeOut.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(1));
			_sprite_FadeOut.SetFadeLevel(0.0f);
			_sprite_FadeOut.SetScale(100.0f);

			//big win intro setup
			_sprite_BigWinIntro.SetFadeLevel(0.0f);

			// Attach the particle sprites into the AE composition
			spriteActualParticle.GetParticleSystem().ActivateFullOffset(false);
			_sprite_BigWinIntro.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_BigWinIntro.GetAEComp().ReplaceLayerWithPhantomSprite(0, spriteActualParticle, false);
			_sprite_BigWinIntro.GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprite_BigWinParticles, false);

			// big win tally setup
			_sprite_BigWinTally.SetFadeLevel(0.0f);
			AnimatingAEComposition tallyAEComp = _sprite_BigWinTally.GetAEComp();
			tallyAEComp.SetAttachedLayersToAnimateSimultaneously(true);
			tallyAEComp.ReplaceLayerWithPhantomSprite(8, _sprite_BigWinParticles, false);
			tallyAEComp.ReplaceLayerWithPhantomSprite(17, _sprite_BigWinTallyFont, false);

			// setup initial state and enter the base state
			_gameStates.Add(InitState(new DeviliciousMainSlotGameState(bInstaSpinsEnabled)));
			ActiveState.Enter(BonusRoundIDs.NO_BONUS_ID);
		}
		#endregion

		#region Bonus Methods --------------------------------------------------
		public override void InitBonus()
		{
			base.InitBonus();

			int iBonusUniqueID = GetCurrentBonusID();

			switch(iBonusUniqueID)
            {
				case BonusRoundIDs.TRANSITION_IN_WHEEL:
					ResetPostDrawSymbols();
					NextState.Enter(BonusRoundIDs.TRANSITION_IN_WHEEL);
					break;
				case BonusRoundIDs.TRANSITION_OUT_WHEEL:
					ResetPostDrawSymbols();
					PreviousState.Exit(BonusRoundIDs.TRANSITION_OUT_WHEEL);
					break;
				case BonusRoundIDs.HOT_ZONE:
					if (ActiveState.GameStateID == DeviliciousGameStateIDs.MAIN_GAME_STATE_ID)
					{
						InitHotZoneBonus(DeviliciousReelSetIDs.MAIN_REEL_SET_01, DeviliciousReelSetIDs.MAIN_REEL_SET_02);
					}
					else if (ActiveState.GameStateID == DeviliciousGameStateIDs.FREESPIN_GAME_STATE_ID)
					{
						WinningLineInfo scatterInfo = new WinningLineInfo();
						scatterInfo.winningLineType = WinningLineTypes.SCATTER;
						scatterInfo.paylineIndex = -1;
						InitHotZoneBonus(DeviliciousReelSetIDs.FREESPIN_REEL_SET_01, DeviliciousReelSetIDs.FREESPIN_REEL_SET_02, scatterInfo);
					}
					break;
				case BonusRoundIDs.FIVE_OF_A_KIND:
					InitFiveOfAKindBonus();
					break;
				case BonusRoundIDs.BIG_WIN:
					InitBigWinBonus();
					break;
				case BonusRoundIDs.WHEEL:
					DeviliciousWheelBonusGameState bonusState = (DeviliciousWheelBonusGameState)ActiveState;
					// The wheel award is bet per line × credit value × multiplier. For example,
					// with a bet per line of 2, a value of 50 and a multiplier of 3, the award is
					// 300 credits.
					m_i64BonusWinAmount = m_iBetPerLine * bonusState.GetCreditsValue() * bonusState.GetCreditMultiplier();
					AddWinningLinesForBonus(m_CurrentBonusStack.First(), GetReelSet(DeviliciousReelSetIDs.MAIN_REEL_SET_01));
					break;
			}
		}

		private DeviliciousGameState InitState(DeviliciousGameState gameState)
        {
			// Short circuit for already initialized states
			if(gameState.IsInitialized)
            {
				return gameState;
            }

			// Initialize the state by attaching the appropriate reel sets and other properties
			// This should only be performed once and every time a new game state is created
			gameState.Init(mathModel, _assetMap_Game);

			if (gameState.GameStateID == DeviliciousGameStateIDs.MAIN_GAME_STATE_ID)
			{
				DeviliciousMainSlotGameState mainState = (DeviliciousMainSlotGameState)gameState;

				mainState.AddReelSet(GetReelSet(DeviliciousReelSetIDs.MAIN_REEL_SET_01));
				mainState.AddReelSet(GetReelSet(DeviliciousReelSetIDs.MAIN_REEL_SET_02));
			}
			else if (gameState.GameStateID == DeviliciousGameStateIDs.FREESPIN_GAME_STATE_ID)
			{
				DeviliciousFreeSlotGameState freeSpinState = (DeviliciousFreeSlotGameState)gameState;

				freeSpinState.AddReelSet(GetReelSet(DeviliciousReelSetIDs.FREESPIN_REEL_SET_01));
				freeSpinState.AddReelSet(GetReelSet(DeviliciousReelSetIDs.FREESPIN_REEL_SET_02));
				freeSpinState.Celebrations = pSlotCelebrationManager;
			}
			else if(gameState.GameStateID == DeviliciousGameStateIDs.WHEEL_BONUS_GAME_STATE_ID)
			{
				DeviliciousWheelBonusGameState wheelState = (DeviliciousWheelBonusGameState)gameState;

				wheelState.SlotCelebrations = slotCelebrations_Game;
				wheelState.SetBetAmount(GetTotalBetAmount(true));
				wheelState.SetBetPerLine(m_iBetPerLine);
				wheelState.FadeSprite = _sprite_FadeOut;
			}

			return gameState;
		}

		private void TriggerStateTransitions(DeviliciousGameState gameState_Next, PhantomArrayList<BonusInformation> theQueue = null, bool bIsPrePay = false)
        {
			// Asking to transition to the state that is already active does nothing. This keeps
			// PreviousState and NextState from being overwritten with the same state.
			if(gameState_Next == ActiveState)
            {
				return;
            }

			// These two fields are read later by InitBonus, RenderBonusRound and UpdateBonus while
			// the queued transitions run. They must stay untouched until both transitions have
			// finished.
			PreviousState = ActiveState;
			NextState = InitState(gameState_Next);

			// In the pre-pay path the incoming transition is queued before the outgoing one.
			// Otherwise the outgoing transition comes first. Swapping the two changes which
			// transition plays first.
			if(bIsPrePay)
            {
				gameState_Next.AddTransitionInToQueue(theQueue, bIsPrePay);
				PreviousState.AddTransitionOutToQueue(theQueue, bIsPrePay);
            }
			else
            {
				PreviousState.AddTransitionOutToQueue(theQueue, false);
				gameState_Next.AddTransitionInToQueue(theQueue, false);
            }
        }

		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			return 0.0f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0.0f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0.0f;
		}

		protected bool DidBonusHit()
		{
			// Check to see if we need to enter a bonus
			if (_iFreeSpinHitCount >= 9)
			{
				return true;
			}

			// Check to see if we need to enter a bonus
			if (_iWheelHitCount >= 9)
			{
				return true;
			}

			return false;
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			// Hot Zone is queued on every spin, including free spins. InitHotZoneBonus decides
			// whether anything actually happens.
			AddBonusToQueue(BonusRoundIDs.HOT_ZONE, theQueue);

			// Bonus Hit can't occur during Free-spins so lets ignore the checks below if doing Free-spins
			if (IsDoingFreeSpins == false)
			{
				// When both counts reach nine in the same spin, the free-spin Pick'em takes
				// priority and the wheel is not queued.
				if (_iFreeSpinHitCount >= 9)
				{
					AddPickemBonusToQueue(theQueue);
				}
				else if (_iWheelHitCount >= 9)
				{
					AddWheelBonusToQueue(theQueue);
				}

				AddBonusToQueue(BonusRoundIDs.FIVE_OF_A_KIND, theQueue);
				AddBonusToQueue(BonusRoundIDs.BIG_WIN, theQueue);
			}
		}

		private void AddMainStateToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			TriggerStateTransitions(_gameStates[DeviliciousGameStateIDs.MAIN_GAME_STATE_ID], theQueue, true);
		}

		private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			TriggerStateTransitions(new DeviliciousPickemBonusGameState(bInstaSpinsEnabled), theQueue, false);

			// We don't need to award any credits for the Pickem Bonus
		}

		private void AddWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			DeviliciousWheelBonusGameState state_Wheel = new DeviliciousWheelBonusGameState(bInstaSpinsEnabled);
			TriggerStateTransitions(state_Wheel, theQueue, false);

			// The credits are set after the transition is queued, because InitState has then given
			// the wheel state its bet and celebration references.
			state_Wheel.SetCreditsWon(m_iBetPerLine * state_Wheel.GetCreditsValue() * state_Wheel.GetCreditMultiplier());
		}

		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			TriggerStateTransitions(new DeviliciousFreeSlotGameState(bInstaSpinsEnabled), theQueue, true);

			// Free Spin Bonus Round Loop
			int iBonusPrizeValue = ((DeviliciousPickemBonusGameState)PreviousState).GetPrizeValue();
			_iCurrentPrizeValues = ((DeviliciousMathModel)mathModel).GetHotZoneCredits(iBonusPrizeValue);
			for (int i = 0; i < theQueue.Count; ++i)
			{
				// The first queued entry whose unique ID is 0 receives the free-spin count and the
				// bonus winning line. Later entries with the same ID are left unchanged.
				if (theQueue[i].iUniqueID == 0)
				{
					// Set initial Free Spins based on PickEm result
					theQueue[i].iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(iBonusPrizeValue);

					// Award Minigame Credits
					AddWinningLinesForBonus(theQueue[i], GetReelSet(DeviliciousReelSetIDs.MAIN_REEL_SET_01));
					break;
				}
			}
		}

		private void AddWinningLinesForBonus(BonusInformation bonusInfo, HydraReelSet reelSet)
		{
			PhantomArrayList<HydraSymbol> newSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol tempSymbol = null;

			int reelID;
			int rowID;

			WinningLineInfo winningLine = new WinningLineInfo();
			winningLine.winningLineType = WinningLineTypes.BONUS;

			for(reelID = 0; reelID < reelSet.GetNumberOfReels(); reelID++)
			{
				for(rowID = 1; rowID < (reelSet.GetNumberOfVisibleRowsForReel(reelID) + 1); rowID++)
				{
					tempSymbol = reelSet.GetHydraSymbolImage(reelID, rowID);

					if (tempSymbol.IsBonusSymbol() == true)
					{
						winningLine.AddSymbolOfInterest(reelID, rowID);
						winningLine.SetWinningHydraSymbol(tempSymbol);
						newSymbols.Add(tempSymbol);
					}
				}
			}

			winningLine.winningSymbolCount = newSymbols.Size();
			winningLine.SetSymbolsInPayline(newSymbols);
			winningLine.iReelSet = reelSet.GetReelSetID();

			reelSet.AddWinningLine(winningLine);
			bonusInfo.line = winningLine;
		}

		private bool DidAtLeastOneSymbolLandOnVisibleRows(HydraReelSet reelSet, int iSymbolID)
        {
			int iReelID;
			int iRowID;
			HydraSymbol hydraSymbol_Current;

			// Iterate over active side of the Reel Set
			for (iReelID = 0; iReelID < reelSet.GetNumberOfReels(); ++iReelID)
			{
				for (iRowID = 1; iRowID < (reelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1); ++iRowID)
				{
					// Get the current lading slot for this reel
					hydraSymbol_Current = reelSet.GetHydraSymbolImage(iReelID, iRowID);

					if(hydraSymbol_Current.GetIndex() == iSymbolID)
                    {
						return true;
                    }
				}
			}

			return false;
		}

		private void AddBonusToQueue(int iBonusID, PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInterrupter = new BonusInformation();
			bonusInterrupter.bNeedsToShowPaylineInfo = false;
			bonusInterrupter.bNeedToShowTriggeredText = false;
			bonusInterrupter.eTaskType = BonusRoundTasks.BONUS;
			bonusInterrupter.iUniqueID = iBonusID;
			bonusInterrupter.fTimeToShowTriggered = 0;
			bonusInterrupter.fTimeToTransitionOutOf = 0.0f;
			bonusInterrupter.bNeedsToShowPaylineInfo = false;
			
			AddBonusToQueue(bonusInterrupter, theQueue);
		}

		private void InitFiveOfAKindBonus()
		{
			// Get a reference to the primary reel set
			HydraReelSet reelSet = GetReelSet(DeviliciousReelSetIDs.MAIN_REEL_SET_01);

			// Insert 5oaK iff the player got more than 4 of a kind
			if (ShouldTriggerFiveOfAKind(reelSet) == true && slotCelebrations_Game.IsBigWin(GetTotalBetAmount(true), GetTotalWin()) == false && bInstaSpinsEnabled == false)
			{
				float playTime = HydraTime.Time;

				// Start off by playing the sample
				_sprite_FiveOfAKind.QueuePlaySound(playTime + 500.0f, _assetMap_Game.sample_five_oak);
				// The sample is queued 500 ms after the current time, but the fade and animation
				// begin 150 ms after it. This makes the sound start 350 ms after the visuals.
				playTime += 150.0f;

				// Reset the Sparkles particle effects and rewind
				_sprite_FiveOfAKind.GetAEComp().GetLayer(9).GetReplacementSprite().GetParticleSystem().KillAll();
				// The particle sparkles are cleared and the composition rewound, so a repeat five
				// of a kind starts from the beginning.
				_sprite_FiveOfAKind.GetAEComp().SetCurrentFrame(_sprite_FiveOfAKind.GetAEComp().GetStartFrame());

				// Animate and start the image in
				// The frames are normally defined by the AE comp, but we are compressing them to better sync this one to the win amount
				_sprite_FiveOfAKind.QueueFadeFromCurrent(playTime, 1.0f, 500.0f);
				_sprite_FiveOfAKind.QueueStartAnimation(playTime);

				// Fade out the screen
				_sprite_FadeOut.QueueFadeFromCurrent(playTime, 0.6f, 500.0f);
			}
		}

		private void EndFiveOfAKindBonus()
        {
			float playTime = HydraTime.Time;

			// Clear any queued events
			_sprite_FiveOfAKind.ClearActionsQueue();
			_sprite_FadeOut.ClearActionsQueue();

			// Cut off the start up sample and cut off the frames, otherwise the out anim plays
			_sprite_FiveOfAKind.QueueStopSound(playTime, _assetMap_Game.sample_five_oak);
			_sprite_FiveOfAKind.StopAnimation();

			// Fade out the sprite
			_sprite_FadeOut.QueueFadeFromCurrent(playTime, 0.0f, 500.0f);
		}

		private void InitBigWinBonus()
		{
			if (slotCelebrations_Game.IsBigWin(GetTotalBetAmount(true), GetTotalWin()) == true && bInstaSpinsEnabled == false)
			{
				// Get the Current Time
				float playTime = HydraTime.Time;
				// The composition duration is divided by 1000 here and multiplied by 1000 again
				// below. For example, 3000 gives 3.0, then 3000 ms after the start.
				float durationIntro = _sprite_BigWinIntro.GetAEComp().GetAnimationDuration(-1, -1, -1.0f) / 1000.0f;

				// Fade out the current ambient music
				ActiveState.FadeOutAmbientMusic(0.0f, 150.0f, true);

				// Reset the Sparkles particle effects
				_sprite_BigWinParticles.GetParticleSystem().KillAll();

				// Clear out any existing animations
				_sprite_FadeOut.ClearActionsQueue();

				// Fade out the sprite
				_sprite_FadeOut.QueueFadeFromCurrent(playTime, 0.6f, 500.0f);

				// Animate and start the big win sprite in
				_sprite_BigWinIntro.QueueFadeFromCurrent(playTime, 1.0f, 500.0f);
				_sprite_BigWinIntro.QueuePlaySound(playTime, _assetMap_Game.sample_big_winner_with_rollup);
				_sprite_BigWinIntro.QueueStartAnimation(playTime);

				//Outro AE animation starting
				playTime += (durationIntro * 1000.0f);
				_sprite_BigWinIntro.QueueFadeFromCurrent(playTime, 0.0f, 500.0f);

				// Start the tally intro loop
				_sprite_BigWinTally.QueueStartAnimation(playTime); // Loops
				_sprite_BigWinTally.QueueFadeFromCurrent(playTime, 1.0f, 500.0f);

				// Wait on screen for the Count-Up to Complete
				playTime += (pSlotCelebrationManager.CurrentCountUpDuration + 2000.0f); // Adding in 2 seconds to show final balance at the end

				// Start the big win outro loop
				_sprite_BigWinOutro.QueueStartAnimation(playTime); //Loops
				
				// Fade out the tally elements show that it does not interfere with the outro
				_sprite_BigWinTally.QueueFadeFromCurrent(playTime, 0.0f, 500.0f);
				
				// Fade out the screen
				_sprite_FadeOut.QueueFadeFromCurrent(playTime, 0.0f, 500.0f);
			}
		}

		private void EndBigWinBonus()
		{
			// A skip applies only while a nonzero tally is still counting up. Once it has
			// finished, the normal outro already queued in InitBigWinBonus plays out.
			bool isCounting = ((pSlotCelebrationManager.GetCurrentValue() != 0) && (pSlotCelebrationManager.IsWinAmountAdjusting() == true));

			// Only skip if the tally is adjusting AND we're not already in Instaspin mode.
			if (isCounting && !bInstaSpinsEnabled)
			{
				// Get the Current Time
				float playTime = HydraTime.Time;

				// Clear any queued events
				_sprite_BigWinOutro.ClearActionsQueue();
				_sprite_BigWinTally.ClearActionsQueue();
				_sprite_FadeOut.ClearActionsQueue();

				// Make sure the tally is fully visible
				_sprite_BigWinTally.SetFadeLevel(1.0f);
				// The tally jumps to its final frame so the full amount shows while the snap
				// sample plays. The outro then follows 2500 ms later.
				_sprite_BigWinTally.GetAEComp().SetCurrentFrame(_sprite_BigWinTally.GetAEComp().GetEndFrame());

				// Cut off the bang-up sample
				_sprite_BigWinIntro.QueueStopSound(playTime, _assetMap_Game.sample_big_winner_with_rollup);
				
				// And trigger the snap one
				_sprite_BigWinIntro.QueuePlaySound(playTime, _assetMap_Game.sample_big_winner_snap);

				// Wait a moment for the tally to accept the win and begin the celebration end
				playTime += 2500.0f;

				// Start the Outro and fade anything else left over
				_sprite_BigWinOutro.QueueStartAnimation(playTime);
				_sprite_BigWinTally.QueueFadeFromCurrent(playTime, 0.0f, 500.0f);
				_sprite_FadeOut.QueueFadeFromCurrent(playTime, 0.0f, 500.0f);
			}
		}

		private long GetTotalWin()
		{
			int iCount;
			long iWinningAmount = 0;

			if(!IsDoingFreeSpins)
            {
				// Only base-game wins are totalled. During free spins this returns 0, so the Big
				// Win check never triggers there.
				PhantomArrayList<WinningLineInfo> pWinList = GetReelSet(DeviliciousReelSetIDs.MAIN_REEL_SET_01).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

				for (iCount = 0; iCount < pWinList.Size(); ++iCount)
				{
					iWinningAmount += pWinList[iCount].creditsWon;
				}
			}
			
			return iWinningAmount;
		}

		private void InitHotZoneBonus(int iReelSet, int iHotZoneSet, WinningLineInfo winningLine = null)
		{
			// If no Lady as Fire wild is visible in the Hot Zone set, nothing is converted. The
			// bonus ends at once, so the payout check still runs and the queue does not stall.
			if (!DidAtLeastOneSymbolLandOnVisibleRows(GetReelSet(iHotZoneSet), DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX))
            {
				EndHotZoneBonus();
				return;
            }

			// Setup  values
			HydraReelSet reelSet_Main = GetReelSet(iReelSet);
			HydraReelSet reelSet_Bonus = GetReelSet(iHotZoneSet);
			DeviliciousSymbol symbol_Current = null;
			int iReelID;
			int iRowID;

			// Loop and transform Featured Devil Symbols
			float duration = 0.0f;
			for (iReelID = 0; iReelID < reelSet_Bonus.GetNumberOfReels(); ++iReelID)
			{
				// Iterate over only the visible rows, since we don't want to see the 7 Devils above or below the Hot Zone Window
				for (iRowID = 1; iRowID < (reelSet_Bonus.GetNumberOfVisibleRowsForReel(iReelID) + 1); ++iRowID)
				{
					// Run the nudge routine
					if((symbol_Current = GetNextHotZoneSymbol(reelSet_Main, reelSet_Bonus, DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX, iReelID, iRowID, winningLine)) != null)
                    {
						// Only the last converted symbol's animation duration is kept, not the
						// longest one. The timer below waits that long before ending the Hot Zone.
						duration = symbol_Current.GetHotZoneAnimationDuration();
                    }
				}
			}

			// Adjust Winning Line values if needed
			if (winningLine != null)
			{
				winningLine.winningSymbolCount = _symbols_Winning.Count;
				// The prize table is indexed by how many symbols turned wild, less one. For
				// example, with three symbols converted and a bet per line of 5, entry 2 of the
				// table is used; if that entry is 40, the scatter line pays 5 × 40 = 200 credits.
				// The check at the top of InitHotZoneBonus ensures the count is at least one here.
				winningLine.creditsWon = m_iBetPerLine * _iCurrentPrizeValues[_symbols_Winning.Count - 1];
				winningLine.text = reelSet_Main.GetLinePayTextForPayline(winningLine.paylineIndex, winningLine.creditsWon, GetMultiplierForPayout());
				winningLine.iReelSet = reelSet_Main.GetReelSetID();
				// The winning list is copied into the line, so later changes to the list do not
				// affect the line.
				winningLine.SetSymbolsInPayline(new PhantomArrayList<HydraSymbol>((HydraSymbol[])_symbols_Winning.ToArray()));

				reelSet_Main.AddWinningLine(winningLine);
			}

			if(bInstaSpinsEnabled == false)
            {
				// Continue after a bit
				HydraTime.StartTimer(duration, false, _iHotZoneTimer, null);
				_assetMap_Game.sample_HotZone_Hit[ActiveState.GameStateID].Play();
            }
			else
            {
				EndHotZoneBonus();
            }
		}

		private void EndHotZoneBonus()
		{
			// Clearing the post-draw list before the payout check removes the converted-wild
			// overlay.
			ResetPostDrawSymbols();
			CheckPayoutStatus();
		}

		private DeviliciousSymbol GetNextHotZoneSymbol(HydraReelSet reelSet_Main, HydraReelSet reelSet_HotZone, int iSymbolID, int iReelID, int iRowID, WinningLineInfo winningLineInfo = null)
        {
			HydraSymbol hydraSymbol_Current = null;
			DeviliciousSymbol deviliciousSymbol_Main = null;
			DeviliciousSymbol deviliciousSymbol_Replaced = null;

			// Get the symbol landed in the Hot Zone
			hydraSymbol_Current = reelSet_HotZone.GetHydraSymbolImage(iReelID, iRowID);

			// This applies only where the Hot Zone reel shows the requested symbol in the same
			// reel and row. The Hot Zone symbol is hidden so that only the converted main symbol
			// is drawn.
			if (hydraSymbol_Current.GetIndex() == iSymbolID)
			{
				// Hide the currently displayed Hot Zone Symbol
				hydraSymbol_Current = reelSet_HotZone.GetHydraSymbolImage(iReelID, iRowID);
				// The Hot Zone symbol is hidden so that only the converted main symbol shows.
				hydraSymbol_Current.SetVisibility(false);

				// Get the original symbol and the one being replaced
				deviliciousSymbol_Main = (DeviliciousSymbol)reelSet_Main.GetHydraSymbolImage(iReelID, iRowID);

				// If it wasn't a wild, then we can replace it otherwise lay the seven down on top so we get the triple red 7s
				if (deviliciousSymbol_Main.GetIndex() != 0)
				{
					// Replace the main one
					reelSet_Main.SetSymbolType(iReelID, iRowID, DeviliciousSymbols.LADY_AS_FIRE_WILD_SYMBOL_INDEX);
				}

				// Get the replaced symbol
				deviliciousSymbol_Replaced = (DeviliciousSymbol)reelSet_Main.GetHydraSymbolImage(iReelID, iRowID);

				// Keep treating a bonus symbol which is now a 7, as a bonus symbol
				if (deviliciousSymbol_Main.GetIndex() == DeviliciousSymbols.DEVIL_SYMBOL_INDEX || deviliciousSymbol_Main.GetIndex() == DeviliciousSymbols.WHEEL_SYMBOL_INDEX)
				{
					deviliciousSymbol_Replaced.SetIsBonusSymbol(true);
				}

				// Prepare positional animations
				if (!bInstaSpinsEnabled)
				{
					_assetMap_Game.SetAECompSymbolTransition(ActiveState.GameStateID, deviliciousSymbol_Main);

					// Set up structure for the Hot-Zone stay sequence
					_assetMap_Game.SetAECompHotZoneSymbol(ActiveState.GameStateID, deviliciousSymbol_Main);
              
            		// Play the hot-zone animation
					deviliciousSymbol_Replaced.PlayHotZoneAnimation(deviliciousSymbol_Main);
				}

				// Dirty the-symbol for post-draw effects
				deviliciousSymbol_Replaced.HiddenSymbolID = deviliciousSymbol_Main.GetIndex();
				deviliciousSymbol_Replaced.SetSymbolAsDirty();
				deviliciousSymbol_Replaced.ShouldPostDraw = true;

				// Add to the post-draw list
				_symbols_Winning.Add(deviliciousSymbol_Replaced);

				// Add to the winning line if desired
				if (winningLineInfo != null)
				{
					winningLineInfo.AddSymbolOfInterest(iReelID, iRowID);
					winningLineInfo.SetWinningHydraSymbol(deviliciousSymbol_Replaced);
				}

				// Get animation time
				return deviliciousSymbol_Replaced;
			}

			return null;
		}

		private bool ShouldTriggerFiveOfAKind(HydraReelSet reelSet)
        {
			int iCount;

			// Get a dummy win for the current spin
			PhantomArrayList<WinningLineInfo> winningLines = reelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

			for(iCount = 0; iCount < winningLines.Size(); ++iCount)
            {
				WinningLineInfo winningLine = winningLines.At(iCount);

				// Number of symbols must be greater than four in order to trigger it
				if(winningLine.winningSymbolCount > 4)
                {
					return true;
                }
            }

			return false;
		}

		public override void RenderBonusRound()
		{
			int iCurrentBonusRoundID = GetCurrentBonusID();

			switch (iCurrentBonusRoundID)
			{
				case BonusRoundIDs.TRANSITION_IN_WHEEL:
					NextState.RenderTransition(iCurrentBonusRoundID, PreviousState);
					break;
				case BonusRoundIDs.TRANSITION_OUT_WHEEL:
					PreviousState.RenderTransition(iCurrentBonusRoundID, NextState);
					break;
				case BonusRoundIDs.HOT_ZONE:
					// Render the Symbols Layer
					RenderGameLayers();
					break;
				case BonusRoundIDs.FIVE_OF_A_KIND:
					// Render the Symbols Layer
					RenderGameLayers();

					// Render the 5oaK Sprite on top
					_sprite_FiveOfAKind.Draw();
					break;
				case BonusRoundIDs.BIG_WIN:
					// Render the Symbols Layer
					RenderGameLayers();
					
					// Fade Overlay effect is rendered in the overlay layer
					break;
				default:
					ActiveState.RenderBonus();
					break;
			}

			// Call the base method
			base.RenderBonusRound();
		}

		public override void RenderPreSymbolLayer()
        {
			// Call the base layer method
			base.RenderPreSymbolLayer();

			// Render background specific to the active state
			ActiveState.PreRender();
        }

		public override void RenderSymbolsLayer()
		{
			int nIndex;

			// Render the base layer
			base.RenderSymbolsLayer();
			
			// Call the active state's render function
			// Only paint reel sets that should render below the Rainbow Beam and symbols
			for(nIndex = 0; nIndex < pListReelSets.Count; ++nIndex)
            {
				// Reel sets at even positions in pListReelSets draw here, below the active state's
				// overlay. Odd positions draw in RenderSymbolOverlayLayer. This depends on
				// InitReelSets adding the sets in ID order, so that each Hot Zone set sits at an
				// odd position.
				if (pListReelSets[nIndex].GetIsActive() && ((nIndex & 1) == 0))
				{
					pListReelSets[nIndex].Render();
				}
			}
			
			ActiveState.Render();
		}

		public override void RenderSymbolOverlayLayer()
        {
			// Call the base layer method
			base.RenderSymbolOverlayLayer();

			// Render background specific to the active state
			// This is the Rainbow Beam animation which passes behind the visible reels
			ActiveState.PostRender();
			
			// Only paint reel sets that should render abve the Rainbow Beam and below symbols
			for (int nIndex = 0; nIndex < pListReelSets.Count; ++nIndex)
			{
				// Odd-position sets, which are the Hot Zone sets when the IDs alternate, draw
				// after PostRender. This puts them above the beam but below the post-drawn
				// symbols.
				if (pListReelSets[nIndex].GetIsActive() && ((nIndex & 1) == 1))
				{
					pListReelSets[nIndex].Render();
				}
			}

			// Iterate over all Nudging/Post-Drawn Symbols
			for (int nNudgedSymbolIndex = 0; nNudgedSymbolIndex < _symbols_Winning.Count; ++nNudgedSymbolIndex)
			{
				_symbols_Winning[nNudgedSymbolIndex].PostDraw(_renderTransform_UpdateTransformForSymbolOverlay);
			}
		}
		#endregion

		#region Game Overlay Layer ---------------------------------------------
		public override void RenderGameOverlay()
		{
			// Call the parent class
			base.RenderGameOverlay();

			// Render the Fade layer
			_sprite_FadeOut.Draw();

			// Big Win is drawn here because in order to draw the certain AE comps, we need to hide them behind the reels
			_sprite_BigWinIntro.Draw();
			_sprite_BigWinTally.Draw();
			_sprite_BigWinOutro.Draw();
		}
		#endregion

		#region Update Routines ------------------------------------------------
		public override void UpdateBonus()
		{
			int iBonusID = GetCurrentBonusID();

			switch (iBonusID)
			{
				case BonusRoundIDs.TRANSITION_IN_WHEEL:
					if (!NextState.UpdateBonus(iBonusID))
					{
						return;
					}
					
					// Add next state to the composite
					if (!_gameStates.Contains(NextState))
					{
						_gameStates.Add(NextState);
					}
					break;
				case BonusRoundIDs.TRANSITION_OUT_WHEEL:
					if (!PreviousState.UpdateBonus(iBonusID))
					{
						return;
					}
					
					// Remove state from composite
					while (ActiveState.IsFinished)
					{
						_gameStates.RemoveAt(_gameStates.Count - 1);
					}
					break;
				case BonusRoundIDs.HOT_ZONE:
					// The Hot Zone timer checks the payout status once its animation ends
					return;
				case BonusRoundIDs.BIG_WIN:
					// Big Win holds the queue only until the intro sprite's queued actions finish.
					// The tally and outro keep animating through UpdateGameObjects after that.
					if(!_sprite_BigWinIntro.ActionsComplete())
                    {
						// Wait for the intro to expire
						return;
                    }
					break;
				case BonusRoundIDs.FIVE_OF_A_KIND:
					// Update the Five Of A Kind Sprite Fade layer animations
					_sprite_FiveOfAKind.Update();

					// Wait for the 5oaK animation to complete
					if (!_sprite_FiveOfAKind.ActionsComplete())
					{
						return;
					}

					// Fade out the celebration
					EndFiveOfAKindBonus();
					break;
				default:
					// A true result means the active bonus state is still running. Once it returns
					// false, Pick'em leads on to free spins and every other bonus leads back to
					// the main state.
					if(ActiveState.UpdateBonus(iBonusID))
                    {
						return;
                    }

					// The Pick'em leads into Free-spins, everything else returns to the main state
					if(ActiveState.GameStateID == DeviliciousGameStateIDs.PICKEM_BONUS_GAME_STATE_ID)
					{
						AddFreeSpinsBonusToQueue(m_BonusQueue);
					}
					else
                    {
						AddMainStateToQueue(m_BonusQueue);
					}
					break;
			}

			// Check the bonus queue status
			CheckPayoutStatus();
		}

		public override void UpdateGameObjects()
		{
			// Call the base update method
			base.UpdateGameObjects();

			// Update all slot game states
			for (int i = 0; i < _gameStates.Count; ++i)
			{
				_gameStates[i].Update();
			}

			// Update whatever is displaying the Current amount
			_sprite_BigWinTallyFont.SetText(slotCelebrations_Game.GetFormatedAccumulatorValue());

			// Update all the effect layers
			_sprite_FadeOut.Update();
			_sprite_BigWinIntro.Update();
			_sprite_BigWinTally.Update();
			_sprite_BigWinOutro.Update();
		}
		#endregion

		#region Event Handling -------------------------------------------------
		public override void AddSlotEventListeners()
		{
			// Call the base for the default behavior results
			base.AddSlotEventListeners();

			// Add Post-Bonus HotZone Handles
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
		}

		public override void RemoveSlotEventListeners()
		{
			// Call the base for the default behavior results
			base.RemoveSlotEventListeners();

			// Remove Post-Bonus HotZone Handles
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
		}
		#endregion

		#region Screen line payouts' methods -----------------------------------
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);

			int iNextReelID = iReelID + 1;
			HydraReelSet reelSet = GetReelSet(iSetID);

			// Handle Nudging
			HandleAnySymbolLanding(reelSet, iReelID);

			// The Hot Zone Set does not do cascades
			if (iSetID == DeviliciousReelSetIDs.MAIN_REEL_SET_02 || iSetID == DeviliciousReelSetIDs.FREESPIN_REEL_SET_02)
			{
				return;
			}

			// Check to see if we should stop the next reel?
			if (iNextReelID == reelSet.GetNumberOfReels())
			{
				if (iSetID == DeviliciousReelSetIDs.MAIN_REEL_SET_01)
				{
					GetReelSet(DeviliciousReelSetIDs.MAIN_REEL_SET_02).StopReel(0, 0.0f);
				}
				else if (iSetID == DeviliciousReelSetIDs.FREESPIN_REEL_SET_01)
				{
					GetReelSet(DeviliciousReelSetIDs.FREESPIN_REEL_SET_02).StopReel(0, 0.0f);
				}
			}
			else
			{
				reelSet.StopReel(iNextReelID, 0.0f);
			}
		}

		private void HandleAnySymbolLanding(HydraReelSet reelSet, int iReelID)
        {
			int iWheelCount = reelSet.GetNumberOfSymbolsOnReel(iReelID, DeviliciousSymbols.WHEEL_SYMBOL_INDEX);
			int iDevilCount = reelSet.GetNumberOfSymbolsOnReel(iReelID, DeviliciousSymbols.DEVIL_SYMBOL_INDEX);

			// Check for the main bonus game trigger
			if(iWheelCount >= 3 || iDevilCount >= 3)
            {
				// The counts grow only when this reel is exactly the one after the number of
				// trigger sounds already played, so only a run of consecutive reels adds up. The
				// cap of 3 keeps the sample index within 0 to 3.
				if (m_nBonusTriggerSoundsPlayed + 1 == iReelID && m_nBonusTriggerSoundsPlayed <= 3)
                {
					// Only play a sample if we're in replacement mode
					if (bInstaSpinsEnabled == false)
					{
						_assetMap_Game.samples_BonusHit[m_nBonusTriggerSoundsPlayed].Play();
					}
					
					m_nBonusTriggerSoundsPlayed++;

					// Record wheel + free-spin hit count
					_iWheelHitCount += iWheelCount;
					_iFreeSpinHitCount += iDevilCount;
				}
			}
        }
		#endregion

		#region Bonus Hit Methods ----------------------------------------------
		private void HandleFinishedPayout(SlotEvent slotEvent)
        {
			// Only fade if we're in the main state and are not running free-spins
			if (ActiveState.GameStateID == DeviliciousGameStateIDs.MAIN_GAME_STATE_ID && !IsDoingFreeSpins)
			{
				((DeviliciousSlotGameState)ActiveState).FadeOutAmbientMusic(2000.0f, 1000.0f, true);
			}
		}

		public override void HandleSpinStarted(SlotEvent slotEvent)
		{
			base.HandleSpinStarted(slotEvent);

			// Don't do this unless we're cheating
			if (PhantomGame.CONFIG_IsCheatingEnabled && !IsDoingFreeSpins)
			{
				// Clump cheats apply only to base-game spins and only while cheating is enabled.
				CheatBonusClumps();
			}
		}

		protected override void HandleLosingSpin()
		{
			base.HandleLosingSpin();
			
			// Only fade if we're in the main state and are not running free-spins
			if(ActiveState.GameStateID == DeviliciousGameStateIDs.MAIN_GAME_STATE_ID && !IsDoingFreeSpins)
			{
				((DeviliciousSlotGameState)ActiveState).FadeOutAmbientMusic(2000.0f, 1000.0f, true);
			}
		}
		#endregion

		#region Cheat Methods --------------------------------------------------
		public override void HandleCheatInput()
		{
			if (!PhantomGame.CONFIG_IsCheatingEnabled)
				return;

			// Need to save the current pDrawRectangle
			PhantomRect pRectPrevious = DrawUtils.GetUnscaledDrawRegionRect();

			// It cheat regions don't correspond to Hydra's layout scheme, add a function to fix things here
			DrawUtils.SetDrawRegion(pRect_CheatSubregion);
			pCheatWindow.Update();
			DrawUtils.SetDrawRegion(pRectPrevious);

			// Reacquire the mouse coords
			PhantomPoint ptMouse = PhantomUtil.GetCurrentMouseCoord();

			if (PhantomUtil.IsMouseButtonUp())
			{
				// no longer cheating the reels
				bIsCheatingReels = false;

				// Releasing the mouse either finishes awarding the remaining credits or, once the
				// countup and spin are done, clears the winning lines.
				if (NeedToAwardRemainingCredits())
				{
					AwardRemainingCredits();
					bHaveHandledInputEvent |= true;

					// Clear the winning lines
					ClearWinningLines();
					EndPaylineCycling();
				}
				else if (IsCountupAndSpinCompleted())
				{
					ClearWinningLines();
					EndPaylineCycling();
				}
			}

			// in the event someone is trying to do a mousedraw get to the reel bars
			if (PhantomUtil.IsMouseButtonDown())
			{
				HandleDraggingReels(ptMouse);
			}

			// Cheat controls for Main Reel Set
			if (ActiveState != null)
			{
				// Handle Dragging the Reel Set
				if (_bCheatShouldDragMainReelSet)
				{
					if (IsDoingFreeSpins)
					{
						HandleDragReel(GetReelSet(DeviliciousReelSetIDs.FREESPIN_REEL_SET_01));
					}
					else if (ActiveState.GameStateID == DeviliciousGameStateIDs.MAIN_GAME_STATE_ID)
					{
						HandleDragReel(GetReelSet(DeviliciousReelSetIDs.MAIN_REEL_SET_01));
					}
				}
				else
				{
					if (IsDoingFreeSpins)
					{
						HandleDragReel(GetReelSet(DeviliciousReelSetIDs.FREESPIN_REEL_SET_02));
					}
					else if (ActiveState.GameStateID == DeviliciousGameStateIDs.MAIN_GAME_STATE_ID)
					{
						HandleDragReel(GetReelSet(DeviliciousReelSetIDs.MAIN_REEL_SET_02));
					}
				}
			}

			// Additional cheat codes
			if (PhantomUtil.GetKeyReleased() == 99u)
			{
				if (pSlotCelebrationManager != null)
				{
					pSlotCelebrationManager.SetShowCelebrations(!pSlotCelebrationManager.GetShowCelebrations());
				}
			}
			else if (PhantomUtil.GetKeyReleased() == 116u)
			{
				if (CONFIG_ShowTestingHelpers == true)
					ToggleTestingHelpers();
			}
		}

		private void HandleDragReel(HydraReelSet _reel_ToDrag)
        {
			if (bIsCheatingReels && PhantomUtil.IsMouseButtonBeingHeld())
			{
				// Reset Symbol and Coins
				ResetPostDrawSymbols();

				// Track mouse_y movement vs mouse_y movement from last registered frame
				PhantomPoint ptMouseDown = PhantomUtil.GetCurrentMouseCoord();
				// The mouse must move at least 0.025 units vertically before the reel moves. For
				// example, a delta of 0.06 gives (int)(0.06 / 0.025) = 2, so the reel shifts by −2
				// symbols.
				float fMouseDelta = ptMouseDown.y - fCheatLastYPos;

				// Check to see if mouse has moved a sufficient amount to warrent redraw then calc how
				// many symbol heights the mouse moved
				if (fMouseDelta >= 0.025f || fMouseDelta <= -0.025f)
				{
					// calculate how many "symbol" coordinates the mouse has moved 
					int iSymbolsToShift = ((int)(fMouseDelta / 0.025f));

					_reel_ToDrag.CheatShiftReel(cheatReel[1], -iSymbolsToShift, fCheatLastYPos);

					// should be just enough to move the reels a little on mouse down
					if (_reel_ToDrag.GetIsActive())
					{
						_reel_ToDrag.SetReelsToCheat();
						_reel_ToDrag.SetReelsToCheatCurrentReelPositions();
					}

					// The last Y position is updated only after a shift. Smaller movements add up
					// across frames until they pass the threshold.
					fCheatLastYPos = ptMouseDown.y;

					bHaveHandledInputEvent |= true;
				}
			}
		}

		protected void CollectPostDrawSymbols(PhantomArrayList<WinningLineInfo> winningLines)
		{
			// The list is filled only once per spin. Later winning-line events leave it unchanged
			// until ResetPostDrawSymbols clears it.
			if (_symbols_Winning.Count != 0)
				return;

			for (int winIndex = 0; winIndex < winningLines.Count; ++winIndex)
			{
				WinningLineInfo winningLine = winningLines[winIndex];

				for (int symbolIndex = 0; symbolIndex < winningLine.winningSymbolCount; ++symbolIndex)
				{
					// The cast assumes that every payline symbol is a DeviliciousSymbol. The list
					// is walked up to winningSymbolCount, so the line must hold at least that many
					// symbols.
					DeviliciousSymbol symbol = winningLine.GetSymbolsInPayline().At(symbolIndex) as DeviliciousSymbol;

					if (!_symbols_Winning.Contains(symbol))
					{
						// Attach the AE Comp
						_assetMap_Game.GetAEComp(ActiveState.GameStateID, symbol);

						// Reevaluate the dirty flag for this symbol
						symbol.SetSymbolAsDirty();

						// Let it post-draw itself
						symbol.ShouldPostDraw = true;

						// Wheel and Devil Anims only play the first time
						if (winIndex == 0)
						{
							// Replay it here, just to ensure it is rendered correctly
							symbol.StartAnimation(winningLine.winningLineType, false);
						}

						// Add it to the postdraw list
						_symbols_Winning.Add(symbol);
					}
				}
			}
		}

		private void ResetPostDrawSymbols()
		{
			// Release all the current symbols and empty the list
			for (int i = 0; i < _symbols_Winning.Count; ++i)
			{
				_symbols_Winning[i].ShouldPostDraw = false;
			}

			_symbols_Winning.Clear();
		}

		protected override void HandleShowWinningLine(SlotEvent e)
		{
			CollectPostDrawSymbols(((SlotEventShowWinningLine)e).winningLines);

			base.HandleShowWinningLine(e);
		}
		#endregion

		#region Bonus Round Methods --------------------------------------------
		public override void HandleBonusInput()
		{
			// Call the base class to get the default behaviors
			base.HandleBonusInput();

			// Skip the tally countup for the Wheel if needed
			if (PhantomUtil.IsMouseButtonUp())
			{
				if (ActiveState.GameStateID == DeviliciousGameStateIDs.WHEEL_BONUS_GAME_STATE_ID)
				{
					DeviliciousWheelBonusGameState state = (DeviliciousWheelBonusGameState)ActiveState;
					if (state.IsTallying())
					{
						state.SkipTally();
					}
				}

				// Begin fading out the 5oaK effect, if there was one playing
				if (m_CurrentBonusStack.First().iUniqueID == BonusRoundIDs.FIVE_OF_A_KIND)
				{
					EndFiveOfAKindBonus();
				}
			}
		}

		public override void AwardRemainingCredits()
		{
			// If the win is a Big Win, the celebration is shortened before the base class awards
			// what remains.
			if(slotCelebrations_Game.IsBigWin(GetTotalBetAmount(true), GetTotalWin()))
            {
				EndBigWinBonus();
			}
			
			base.AwardRemainingCredits();
		}
		#endregion

		#region paychart methods -----------------------------------------------
		public override void HandleShowPaycharts(SlotEvent slotEvent)
		{
			base.HandleShowPaycharts(slotEvent);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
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

			// NOTE: This is alter and built around the phantom symbol IDs, so just make sure these are
			// correct per what the art spec documentation says and the pay tables say.
			
			// Set Devil Symbol as bonus trigger in Reel Set 0 (actual ID is 15)
			collectableInfo.SetReelSetInfo(DeviliciousReelSetIDs.MAIN_REEL_SET_01, 15, -1);

			// Set Devil Symbol as bonus trigger in Free Spin Reel Set 0 (actual ID is 15)
			collectableInfo.SetReelSetInfo(DeviliciousReelSetIDs.FREESPIN_REEL_SET_01, 15, 0);

			// Filter the Hot Zone Reel Sets
			for (int iReelID = 0; iReelID <= 5; ++iReelID)
			{
				// Both Hot Zone sets are filtered for each reel index in the loop.
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(DeviliciousReelSetIDs.MAIN_REEL_SET_02, iReelID, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(DeviliciousReelSetIDs.FREESPIN_REEL_SET_02, iReelID, 63);
			}
		}
		#endregion

		#region Cheat Helper Methods -------------------------------------------
		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);

			if(mathModel != null)
            {
				DeviliciousMathModel mainMathModel = mathModel as DeviliciousMathModel;
				mainMathModel.IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }

			if(ActiveState == null)
            {
				return;
            }

			SlotEventToggleCheating cheatEvent = (SlotEventToggleCheating) e;
			// Turning cheating on reapplies the stored wheel and Pick'em choices to the active
			// bonus. Turning it off restores random outcomes with −1.
			if(cheatEvent.bIsCheating)
            {
				// Handle Wheel State
				if(ActiveState.GameStateID == DeviliciousGameStateIDs.WHEEL_BONUS_GAME_STATE_ID)
                {
					((DeviliciousWheelBonusGameState)ActiveState).CheatSetInnerWheelStop(_iCheatInnerWheelStop);
					((DeviliciousWheelBonusGameState)ActiveState).CheatSetOuterWheelStop(_iCheatOuterWheelStop);
					CheatSetWheelCreditsWon();
				}
				// Handle PickEm State
				else if(ActiveState.GameStateID == DeviliciousGameStateIDs.PICKEM_BONUS_GAME_STATE_ID)
                {
					((DeviliciousPickemBonusGameState) ActiveState).CheatSetPrizeValue(_iCheatPickemPrizeValue);
				}
			}
			else
            {
				// Handle Wheel State
				if(ActiveState.GameStateID == DeviliciousGameStateIDs.WHEEL_BONUS_GAME_STATE_ID)
                {
					((DeviliciousWheelBonusGameState) ActiveState).CheatSetInnerWheelStop(-1);
					((DeviliciousWheelBonusGameState) ActiveState).CheatSetOuterWheelStop(-1);
					CheatSetWheelCreditsWon();
				}
				// Handle PickEm State
				else if(ActiveState.GameStateID == DeviliciousGameStateIDs.PICKEM_BONUS_GAME_STATE_ID)
                {
					((DeviliciousPickemBonusGameState) ActiveState).CheatSetPrizeValue(-1);
				}
            }
		}

		private void CheatSetStopForSymbol(int iSymbolID, int iRow)
		{
			// Determine the total number of reels
			HydraReelSet reelSet = GetReelSet(DeviliciousReelSetIDs.MAIN_REEL_SET_01);
			int[][] iStopArrayArray = new int[reelSet.GetNumberOfReels()][];

			for (int iReelID = 0; iReelID < reelSet.GetNumberOfReels(); ++iReelID)
			{
				iStopArrayArray[iReelID] = new int[1];
				// Each reel gets a single stop chosen so that the symbol lands in the requested
				// row.
				iStopArrayArray[iReelID][0] = reelSet.GetReel(iReelID).GetRandomReelStopForDesiredLandingSymbolInPosition(iSymbolID, iRow);
			}

			reelSet.CheatAllReels(iStopArrayArray);
			reelSet.SetReelsToCheat();
		}

		private void CheatBonusClumps()
		{
			if (((DeviliciousMathModel)mathModel).CheatBonusClumps)
			{
				// The Devil clump takes priority over the Wheel clump if both flags are set.
				CheatSetStopForSymbol(DeviliciousSymbols.DEVIL_SYMBOL_INDEX, 3);
			}
			else if (((DeviliciousMathModel)mathModel).CheatWheelClumps)
			{
				CheatSetStopForSymbol(DeviliciousSymbols.WHEEL_SYMBOL_INDEX, 3);
			}
		}

		private void CheatBigWin(ButtonEvent e)
		{
			CheatSetStopForSymbol(0, 2);
		}

		private void CheatRepeatClumps(ButtonEvent e)
		{
			bool bRepeatClumps = ((DeviliciousMathModel)mathModel).CheatRepeatClumps = !((DeviliciousMathModel)mathModel).CheatRepeatClumps;
			pCheatWindow.SetCheatText(_iCheatRepeatClumpButtonID, "Clump Repeat: " + bRepeatClumps.ToString());
		}

		private void CheatToggleReelSet(ButtonEvent e)
		{
			_bCheatShouldDragMainReelSet = !_bCheatShouldDragMainReelSet;
			pCheatWindow.SetCheatText(_iCheatReelSetID, "Drag " + ((_bCheatShouldDragMainReelSet) ? ("Reel Set") : ("Hot Zone")));
		}

		private void CheatSetClumps(ButtonEvent e)
		{
			// The clump mode cycles through 0, 1 and 2. The field starts at 2, so the first press
			// selects 0.
			_iCheatClumpIndex = (++_iCheatClumpIndex) % 3;

			switch (_iCheatClumpIndex)
			{
				// Modes 0 and 1 toggle their own flag and clear the other, so at most one clump
				// cheat is active at a time.
				case 0:
					((DeviliciousMathModel)mathModel).CheatBonusClumps = !((DeviliciousMathModel)mathModel).CheatBonusClumps;
					((DeviliciousMathModel)mathModel).CheatWheelClumps = false;
					pCheatWindow.SetCheatText(_iCheatBonusClumpButtonID, "Bonus Clump");
					break;
				case 1:
					((DeviliciousMathModel)mathModel).CheatWheelClumps = !((DeviliciousMathModel)mathModel).CheatWheelClumps;
					((DeviliciousMathModel)mathModel).CheatBonusClumps = false;
					pCheatWindow.SetCheatText(_iCheatBonusClumpButtonID, "Wheel Clump");
					break;
				default:
					((DeviliciousMathModel)mathModel).CheatBonusClumps = false;
					((DeviliciousMathModel)mathModel).CheatWheelClumps = false;
					pCheatWindow.SetCheatText(_iCheatBonusClumpButtonID, "Random Clumps");
					break;
			}
		}

		private void CheatSetFreeSpinsToOne(ButtonEvent e)
		{
			if(IsDoingFreeSpins)
			{
				m_iNumberOfFreeSpins = 1;
			}
		}

		private void CheatSetPickemPrize(ButtonEvent e)
		{
			if(ActiveState.GameStateID == DeviliciousGameStateIDs.PICKEM_BONUS_GAME_STATE_ID)
            {
				// Starting from −1, the first press asks for 0. The value the state returns is
				// stored, and a negative result is shown as Random.
				_iCheatPickemPrizeValue = ((DeviliciousPickemBonusGameState) ActiveState).CheatSetPrizeValue(++_iCheatPickemPrizeValue);
				pCheatWindow.SetCheatText(_iCheatPickemPrizeID, "Pick'em Prize: " + ((_iCheatPickemPrizeValue < 0) ? ("Random") : (_iCheatPickemPrizeValue.ToString())));
            }
		}

		private void CheatSetInnerWheelStopIndex(ButtonEvent e)
		{
			if(ActiveState.GameStateID == DeviliciousGameStateIDs.WHEEL_BONUS_GAME_STATE_ID)
            {
				// The inner stop advances by one on each press. The stored value is whatever the
				// wheel state accepts, and the credits won are recomputed at once.
				_iCheatInnerWheelStop = ((DeviliciousWheelBonusGameState) ActiveState).CheatSetInnerWheelStop(++_iCheatInnerWheelStop);
				pCheatWindow.SetCheatText(_iCheatInnerWheelStopID, "Inner Wheel Stop: " + ((_iCheatInnerWheelStop < 0) ? ("Random") : (_iCheatInnerWheelStop.ToString())));
				CheatSetWheelCreditsWon();
            }
		}

		private void CheatSetOuterWheelStopIndex(ButtonEvent e)
		{
			if(ActiveState.GameStateID == DeviliciousGameStateIDs.WHEEL_BONUS_GAME_STATE_ID)
            {
				_iCheatOuterWheelStop = ((DeviliciousWheelBonusGameState) ActiveState).CheatSetOuterWheelStop(++_iCheatOuterWheelStop);
				pCheatWindow.SetCheatText(_iCheatOuterWheelStopID, "Outer Wheel Stop: " + ((_iCheatOuterWheelStop < 0) ? ("Random") : (_iCheatOuterWheelStop.ToString())));
				CheatSetWheelCreditsWon();
            }
		}

		private void CheatSetWheelCreditsWon()
        {
			if(ActiveState.GameStateID == DeviliciousGameStateIDs.WHEEL_BONUS_GAME_STATE_ID)
            {
				DeviliciousWheelBonusGameState state = ActiveState as DeviliciousWheelBonusGameState;
				m_i64BonusWinAmount = m_iBetPerLine * state.GetCreditsValue() * state.GetCreditMultiplier();
				state.SetCreditsWon(m_i64BonusWinAmount);
            }
        }
		#endregion
	}
}
