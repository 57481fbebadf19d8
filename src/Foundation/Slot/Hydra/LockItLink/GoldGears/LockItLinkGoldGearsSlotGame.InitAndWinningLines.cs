/*
 * Sets up this game's base play and how it shows wins: fields created before assets load, timers
 * and bonus objects after, the game's own math model, three symbol tables, three reel sets, win
 * celebrations, per-spin resets and pay animations for each winning line shown. Symbol pays and
 * reel weights are read by casting mathModel to LockItLinkGoldGearsMathModel, so symbol and
 * reel-set setup depend on InitMathModel having already run. Reel sets 0 and 1 share symbol_Main
 * as anyway-pay reels. Reel set 2 uses symbol_LockIt on stacked reels, each built from three
 * one-row sub-reels.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
	public partial class LockItLinkGoldGearsSlotGame : OriginalIPSlotGame2015HD, IBonusController
	{
		/// <summary>
		/// Runs after assets load and depends on InitPreAssetVariables having run first: that
		/// method allocates the 5 by 4 anticipation grid this one clears, and sets the -1 starting
		/// value for the intro spin-delay timer.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			// InitializeTimer receives the -1 stored in InitPreAssetVariables, and its result
			// replaces the field.
			_iTransitionIntroLickItSpinDelay = HydraTime.InitializeTimer(_iTransitionIntroLickItSpinDelay);

			// LockItLink Bonus post asset variables
			InitGameIntro();
			SetupBonusInformationObjects();
			InitLockItLinkBonusObject();
			// End

			_list_OldPositionsBeforeInitialClump = new List<Cell>();
			// Both lists are recreated empty on every call, so no positions from an earlier
			// session are kept.
			_list_NewPositionsAfterIntialClump = new List<Cell>();

			// Anti-Spam Variables
			_bReelCheckedAfterStopping = new bool[5];
			// One flag per reel, and all five start cleared.
			for (int i = 0; i < _bReelCheckedAfterStopping.Length; i++)
			{
				_bReelCheckedAfterStopping[i] = false;

			}

			// The bounds 5 and 4 are written out by hand and must match the new bool[5, 4] made in
			// InitPreAssetVariables, or this loop goes out of range.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					_bHasFeatureAnticipationAnimationBeenPlayed[i, j] = false;

				}
			}
			// End
			CalibrateNormalSpins();
		}

		/// <summary>
		/// Runs the base cleanup first, then broadcasts a special event and stops any landing
		/// animations still running.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();

			SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(8675309, 8675309));

			KillAllLandAnim();
		}

		/// <summary>
		/// Replaces whatever model the base set up with this game's model. Later code casts
		/// mathModel with "as", and if it were another type the cast would give null and the next
		/// call would throw.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();

			mathModel = new LockItLinkGoldGearsMathModel();

			// The loader must be attached before InitMathVars, which sets up the model's values
			// from it.
			mathModel.SetMathLoader(_assetMap_GoldGears.mathLoader_GoldGears);
			mathModel.InitMathVars();
		}

		/// <summary>
		/// Fills three 18-entry tables indexed by symbol id. symbol_Main and symbol_Free share the
		/// same objects, and symbol_LockIt holds separate objects for reel set 2.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();

			int i = 0;

			// Shared fallback tile map for symbols that have no animation map of their own.
			AnimatingTileMap dummyAnimTileMap = new AnimatingTileMap();
			// Rect 23 gives every symbol's width and height. Rect 25 gives only the width of the
			// value text. The text rect is centred on the symbol: with a width of 200 it starts at
			// x = -100 and spans 200.
			PhantomRect symbolRect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect(23);
			PhantomRect symbolDeco = _assetMap_GoldGears.coordLoader_GoldGears.GetRect(25);

			HydraSymbol symbol = null;

			//Normal Symbols
			symbol_Main = new HydraSymbol[18];
			symbol_LockIt = new HydraSymbol[18];
			symbol_Free = new HydraSymbol[18];

			for (i = 0; i < 18; ++i)
			{
				// Normal feature symbols are decorated with the tally font and get the total-bet
				// and bet-per-line delegates, so their shown value can follow the bet. Jackpot
				// feature symbols are decorated but get no bet delegates. All other ids become
				// plain HydraSymbols.
				if (IsNormalFeatureSymbol(i))
				{
					symbol = new LockItLinkDecoratedSymbol(_assetMap_GoldGears.font_Tally, new PhantomRect(-symbolDeco.w / 2.0f, 0.0f, symbolDeco.w, 0.0f), null, new PhantomRect(), i, dummyAnimTileMap, symbolRect.w, symbolRect.h);
					(symbol as LockItLinkDecoratedSymbol).SetUnderlayDrawnInPresymbolLayer(true);
					(symbol as LockItLinkDecoratedSymbol).AutoMatchTextToCredit = false;
					(symbol as LockItLinkDecoratedSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
					(symbol as LockItLinkDecoratedSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
					(symbol as LockItLinkDecoratedSymbol).SetAnimatingComposition(_assetMap_GoldGears.animTileMaps_MainStaticSymbols[i]);
				}
				else if (IsJackpotFeatureSymbol(i))
				{
					symbol = new LockItLinkDecoratedSymbol(_assetMap_GoldGears.font_Tally, new PhantomRect(-symbolDeco.w / 2.0f, 0.0f, symbolDeco.w, 0.0f), null, new PhantomRect(), i, dummyAnimTileMap, symbolRect.w, symbolRect.h);
					(symbol as LockItLinkDecoratedSymbol).SetUnderlayDrawnInPresymbolLayer(true);
					(symbol as LockItLinkDecoratedSymbol).SetAnimatingComposition(_assetMap_GoldGears.animTileMaps_MainStaticSymbols[i]);
				}
				else
				{
					// Uses the dummy map when the asset map has no entry for this id, so the
					// symbol is never built with a null map.
					if (_assetMap_GoldGears.animTileMaps_MainStaticSymbols[i] != null)
					{
						symbol = new HydraSymbol(i, _assetMap_GoldGears.animTileMaps_MainStaticSymbols[i], symbolRect.w, symbolRect.h);
					}
					else
					{
						symbol = new HydraSymbol(i, dummyAnimTileMap, symbolRect.w, symbolRect.h);
					}

					symbol.SetRenderBehavior(false, false);
				}
				// Each symbol's pay table is read from the math model by the same index.
				symbol.SetSymbolPay((mathModel as LockItLinkGoldGearsMathModel).GetHydraSymbolPays(i));

				// Both arrays hold the same instance, so any setting made through either array
				// applies to both.
				symbol_Main[i] = symbol;
				symbol_Free[i] = symbol;

				symbol_Main[i].SetRenderBehavior(false, false);
				symbol_Main[i].SetAnimationDuration(2000);

				//Free uses the same symbol because it uses the same assets
				symbol_Free[i].SetAnimationDuration(4000);
			}

			// Ids 0 to 2 are set as wilds. The win handler plays the wild pay animation for id 0
			// only.
			symbol_Main[0].SetWildBehavior(true, true);
			symbol_Main[1].SetWildBehavior(true, true);
			symbol_Main[2].SetWildBehavior(true, true);
			symbol_Main[0].SetRenderBehavior(false, false);
			symbol_Main[1].SetRenderBehavior(false, false);
			symbol_Main[2].SetRenderBehavior(false, false);

			// Id 12 is both the bonus and the scatter symbol, and it is the only one here with
			// wild behaviour turned off. Its pay is set again after its flags are changed.
			symbol_Main[12].SetIsBonusSymbol(true);
			symbol_Main[12].SetIsScatterSymbol(true);
			symbol_Main[12].SetWildBehavior(false, false);
			symbol_Main[12].SetRenderBehavior(true, true);
			symbol_Main[12].SetSymbolPay((mathModel as LockItLinkGoldGearsMathModel).GetHydraSymbolPays(12));

			// For Lock It Link Bonus
			// Feature Grand
			symbol_Main[14].SetAECompAsSymbolAnimation(_assetMap_GoldGears._aeComp_Sym_Feature_GRAND_AECompData);
			// Feature Major
			symbol_Main[CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID].SetAECompAsSymbolAnimation(_assetMap_GoldGears._aeComp_Sym_Feature_MAJOR_AECompData);
			// Feature Mini
			symbol_Main[17].SetAECompAsSymbolAnimation(_assetMap_GoldGears._aeComp_Sym_Feature_MINI_AECompData);
			// Feature Minor
			symbol_Main[16].SetAECompAsSymbolAnimation(_assetMap_GoldGears._aeComp_Sym_Feature_MINOR_AECompData);

			// Make them appear by allowing shadow rendered
			symbol_Main[13].SetRenderBehavior(true, true);
			// Feature ids 13 to 17 draw with shadow so they show on the reels.
			symbol_Main[14].SetRenderBehavior(true, true);
			symbol_Main[15].SetRenderBehavior(true, true);
			symbol_Main[17].SetRenderBehavior(true, true);
			symbol_Main[16].SetRenderBehavior(true, true);

			// Second Spin
			for (i = 0; i < 18; ++i)
			{
				// Second table, for the lock-it reels. Feature symbols are decorated with no font
				// and get the bet delegates. Id 13 takes the shadowless feature map in place of
				// its static map, and every feature symbol renders with shadow.
				if (IsFeatureSymbol(i)) // Feature Symbols
				{
					symbol = new LockItLinkDecoratedSymbol(null, new PhantomRect(), null, new PhantomRect(), i, i == 13 ? _assetMap_GoldGears.animTileMap_FeatureShadowLess : _assetMap_GoldGears.animTileMaps_MainStaticSymbols[i], symbolRect.w, symbolRect.h);
					(symbol as LockItLinkDecoratedSymbol).AutoMatchTextToCredit = false;
					(symbol as LockItLinkDecoratedSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
					(symbol as LockItLinkDecoratedSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
					symbol.SetRenderBehavior(true, true);
				}
				else
				{
					// Non-feature ids take the static map directly here, with no dummy fallback.
					symbol = new HydraSymbol(i, _assetMap_GoldGears.animTileMaps_MainStaticSymbols[i], symbolRect.w, symbolRect.h);
				}

				symbol_LockIt[i] = symbol;
			}

			// Flags all five feature ids as bonus symbols, so they also count as bonus in
			// symbol_Free.
			symbol_Main[13].SetIsBonusSymbol(true);
			symbol_Main[14].SetIsBonusSymbol(true);
			symbol_Main[15].SetIsBonusSymbol(true);
			symbol_Main[17].SetIsBonusSymbol(true);
			symbol_Main[16].SetIsBonusSymbol(true);

			// Gives the four jackpot ids their AE comps: 14 Grand, 15 Major, 17 Mini, 16 Minor.
			symbol_Main[14].SetAECompAsSymbolAnimation(_assetMap_GoldGears._aeComp_Sym_Feature_GRAND_AECompData);
			symbol_Main[15].SetAECompAsSymbolAnimation(_assetMap_GoldGears._aeComp_Sym_Feature_MAJOR_AECompData);
			symbol_Main[17].SetAECompAsSymbolAnimation(_assetMap_GoldGears._aeComp_Sym_Feature_MINI_AECompData);
			symbol_Main[16].SetAECompAsSymbolAnimation(_assetMap_GoldGears._aeComp_Sym_Feature_MINOR_AECompData);
		}

		/// <summary>
		/// Builds the three reel sets in id order. Sets 0 and 1 get null payline data. Set 2 gets
		/// empty arrays and the lock-it symbol table.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();

			InitReelSet(0, m_iBetPerLine, symbol_Main, null, null, (mathModel as LockItLinkGoldGearsMathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, symbol_Main, null, null, (mathModel as LockItLinkGoldGearsMathModel).GetReelProbsForSet(1));

			InitReelSet(2, m_iBetPerLine, symbol_LockIt, new int[0][], new PhantomColor[0], (mathModel as LockItLinkGoldGearsMathModel).GetReelProbsForSet(2));
			// At(2) fetches the third entry, which is the stacked set only while the list starts
			// empty and sets are added in the order shown. The overlay is drawn after that set's
			// first symbol layer.
			pListReelSets.At(2).AttachRenderAfterFirstSymbolsLayerDelegate(RenderBlackOverlay);
		}

		/// <summary>
		/// Builds one reel set and appends it to pListReelSets. Only set 0 starts active and
		/// visible and broadcasts line info; the others stay hidden until switched in.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			int i;
			bool isCurrentReelSet = reelSetID == 0;
			HydraReelSet newReelSet;
			PhantomRect reelRect;

			// Set 2 is five stacked reels. Each has three sub-reels one row high, giving a 5 by 3
			// grid of cells that can each spin and land on their own.
			if (reelSetID == 2)
			{
				newReelSet = new HydraStackedReelsReelSet(ShowAsCash);
				int iSubReelID = 0;

				newReelSet.SetNumberOfReels(5);

				for (i = 0; i < 5; ++i)
				{
					HydraStackedSlotReel stackedReel = new HydraStackedSlotReel(i, symbols, reelProbs[i], 3, GetRectForStackedReel(i));
					stackedReel.SetNumberOfStackedReels(3);

					for (iSubReelID = 0; iSubReelID < 3; ++iSubReelID)
					{
						// Sub-reel weights come from reelProbs at GetSubReelIDFromPosition(i,
						// iSubReelID), so reelProbs for set 2 must have an entry for every id that
						// call returns. Each sub-reel reports landing through its column's
						// handler. Bounce and wind-up are turned off.
						HydraSlotReel subReel = new HydraSlotReel(iSubReelID, symbols, reelProbs[GetSubReelIDFromPosition(i, iSubReelID)], 1, GetRectForStackedSubReel(i, iSubReelID), true);
						subReel.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(i));
						subReel.bBounceDisabled = true;
						subReel.SetDoesReelWindUpBeforeSpinning(false);
						stackedReel.AttachSlotReel(iSubReelID, subReel);
					}
					// Called only after all three sub-reels are attached, so the mapping covers
					// all of them.
					stackedReel.SetMappingForAttachedReels();

					newReelSet.Add(stackedReel);
					(newReelSet as HydraStackedReelsReelSet).SetReelIsStacked(i);
				}

				(newReelSet as HydraStackedReelsReelSet).SetDelayBetweenStackedReels(0.0f);
				newReelSet.m_bInstaSpinsEnabled = bInstaSpinsEnabled;
			}
			else
			{
				newReelSet = new HydraReelSet(ShowAsCash);

				for (i = 0; i < 5; ++i)
				{
					// Rect ids for the five reels come from _iReelRectCoordIDs. Each reel shows 3
					// rows and gets GetValueForNormalLockItSymbol and ShowAsCash to produce the
					// values feature symbols display.
					reelRect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect(_iReelRectCoordIDs[i]);
					HydraSlotReel newReel = new LockItLinkGoldGearsLockItLinkReel(i, symbols, reelProbs[i], 3, reelRect, 13, GetValueForNormalLockItSymbol, ShowAsCash, true);
					newReel.SetUseDirectSymbolSizeOption(true);
					newReelSet.Add(newReel);
				}

				// Pays count as anyway pays, not as fixed paylines.
				newReelSet.SetIsAnywayPayGame(true, true, true);
				if (reelSetID != 2)
				{
					newReelSet.AttachPaylineRenderer(GetPaylineRenderer());
				}
			}

			// Every set, stacked or not, shares the same landing, bounce-finished and
			// payout-multiplier handlers.
			newReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			newReelSet.AttachOnBounceFinishedDelegate(OnBounceFinished);
			newReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

			newReelSet.SetReelSetID(reelSetID);
			newReelSet.AttachPaylineShapes(paylines);
			newReelSet.AttachPaylineColors(paylineColors);
			newReelSet.SetBetPerLine(betPerLine);
			newReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

			newReelSet.SetIsActive(isCurrentReelSet);
			newReelSet.SetIsVisible(isCurrentReelSet);

			newReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			newReelSet.SetDoBroadcastLineInfo(isCurrentReelSet);

			// Init comes after every setting, so the set starts with its final configuration.
			newReelSet.Init();

			// Appended at the end, so a set's place in the list depends on the order of the
			// InitReelSet calls.
			pListReelSets.Add(newReelSet);
		}

		/// <summary>
		/// Sets defaults and allocates containers before assets load. The 5 by 4 grid and the -1
		/// timer value made here are used by InitPostAssetVariables.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			m_iNumberOfPaylines = 50;
			// The bet count equals the payline count, 50.
			m_iPaylinesBetCount = m_iNumberOfPaylines;

			// For LockItLinkBonusGameScreen
			list_LandedFeatureSymbolPositions = new PhantomArrayList<int>[3];

			// Allocates each of the three position lists, so none is left null.
			for (int i = 0; i < list_LandedFeatureSymbolPositions.Length; ++i)
			{
				list_LandedFeatureSymbolPositions[i] = new PhantomArrayList<int>();
			}

			_sprite_FeatureSymbolFlashAnim = new List<PhantomSprite>();
			_sprite_FeatureSymbolLandingPops = new List<PhantomSprite>();

			// An empty sprite that only serves as the target for playing audio.
			_sprite_DummyForAudio = new PhantomSprite();	// There has to be a target for plying audio, this is just for it

			_slotsymbolpositions_FeatureSymbols = new List<SlotSymbolPosition>();

			_bHasFeatureAnticipationAnimationBeenPlayed = new bool[5, 4]{
				{ false, false, false, false },
				{ false, false, false, false },
				{ false, false, false, false },
				{ false, false, false, false },
				{ false, false, false, false }
			};

			// Four counters, one for each of the four rows used by the anticipation grid.
			_iNumberOfFeatureSymbolsLandedPerRow = new int[4];
			// ****** For Testing ***
			_iCheatButtonIndex = -1;
			// For Testing

			_iCurrentNumOfLockItLinkRespins = 0;
			// The -1 here is the value InitPostAssetVariables passes to InitializeTimer.
			_iTransitionIntroLickItSpinDelay = -1;
			_iNumLandedFeatureSymbolsInLockItLinkFeature = 0;
		}

		/// <summary>
		/// Stops pay and landing animations, along with the symbol A pay sprites, before a
		/// transition.
		/// </summary>
		private void ResetSymbolAnimationsForTransitions()
		{
			KillAllPayAnim();
			KillAllLandAnim();
			KillAll2DSpriteAecompPayAnim(_sprite_Symbol_A_Pay_Anim, 0, 1, -1, -1);
		}

		/// <summary>
		/// Runs at the start of each spin to clear debug choices, animations, anticipation state
		/// and bonus totals from the spin before.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			// CHEATING for Debug
			_bIsCheatingFeatureSymbolType = false;
			_iCHEATMultValue = 1;	// When the mult value == 1 the game will determine the random multiplier
			CheatInitFreeSpins();
			// End

			KillAllPayAnim();
			KillAllLandAnim();
			// Same three stop calls as ResetSymbolAnimationsForTransitions.
			KillAll2DSpriteAecompPayAnim(_sprite_Symbol_A_Pay_Anim, 0, 1, -1, -1);

			// LockItLinkBonus
			ResetFeatureSymbolAnticipationVariables();

			m_i64BonusWinAmount = 0;	//Reset the Feature Wins
			_bShouldDoBonusAnticipation = false;
			_bPreventBankrollIncrement = false;

			// In free spins this keeps the free-spin total won so far before the new spin adds to
			// it.
			if (IsDoingFreeSpins)
			{
				_long_PreviousWinAmount = m_i64FreeSpinWinAmount;
			}

			ResetLockItBonusInformationObject();

			// Re-enable the layers of the sprites
			_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.GetAEComp().SetLayerDisabled(2, false);	// Particles
			_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.GetAEComp().SetLayerDisabled(3, false);	// Sprite
		}

		/// <summary>
		/// Sets up win celebrations. winFrames gives 18 count-up durations in milliseconds, and no
		/// win-amount array is passed. Celebration levels 1 and 2 get their own sounds, while 3 to
		/// 5, 6 and 7, and 8 and 9 share one sample set each. Only the three largest sets add
		/// stingers and pass true.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			float[] winFrames = new float[] { 500.0f, 500.0f, 1500.0f, 1500.0f, 1500.0f, 2400.0f, 4800.0f, 7200.0f, 9600.0f, 12000.0f, 14400.0f, 14000.0f, 21000.0f, 28000.0f, 35000.0f, 40500.0f, 54000.0f, 74250.0f };
			OriginalIPSlotCelebrations2015HD celeb = pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;

			// Meter Celebration samples
			OriginalIPSlotCelebrationsSample swSampMicro = new OriginalIPSlotCelebrationsSample(new PhantomSample[1] { _assetMap_GoldGears.sample_GGMicroPay }, null, false);
			OriginalIPSlotCelebrationsSample swSampSmall = new OriginalIPSlotCelebrationsSample(_assetMap_GoldGears.sample_GGSmallPay, null, false);
			OriginalIPSlotCelebrationsSample swSampBig = new OriginalIPSlotCelebrationsSample(_assetMap_GoldGears.sample_GGCounterLoop, new PhantomSample[] { _assetMap_GoldGears.sample_GGStinger }, true);
			OriginalIPSlotCelebrationsSample swSampSuper = new OriginalIPSlotCelebrationsSample(new PhantomSample[1] { _assetMap_GoldGears.sample_GGSmallJackLoop }, new PhantomSample[] { _assetMap_GoldGears.sample_GGSmallJackStinger }, true);
			OriginalIPSlotCelebrationsSample swSampMega = new OriginalIPSlotCelebrationsSample(new PhantomSample[1] { _assetMap_GoldGears.sample_GGLargeJackLoop }, new PhantomSample[] { _assetMap_GoldGears.sample_GGLargeJackStinger }, true);

			celeb.AddCelebrationVoiceSamples(_assetMap_OIP2015.pSample_CelebrationVoice[2]);
			celeb.InitFreeSpinSamples(_assetMap_GoldGears.sample_GGBonusLoop, _assetMap_GoldGears.sample_GGBonusBangup, _assetMap_GoldGears.sample_GGBonusBangupStinger);
			celeb.AddCelebrationSample(1, swSampMicro);
			celeb.AddCelebrationSample(2, swSampSmall);
			celeb.AddCelebrationSample(3, swSampBig);
			celeb.AddCelebrationSample(4, swSampBig);
			celeb.AddCelebrationSample(5, swSampBig);
			celeb.AddCelebrationSample(6, swSampSuper);
			celeb.AddCelebrationSample(7, swSampSuper);
			celeb.AddCelebrationSample(8, swSampMega);
			celeb.AddCelebrationSample(9, swSampMega);
			celeb.SetWinAmountsAndCountupDurations(null, winFrames);
			celeb.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			// Win-meter celebrations are off, and the bet level cannot move the bang-up index.
			celeb.SetWinMeterCelebrationsActive(false);
		}

		public override void ClearWinningLines()
		{
			base.ClearWinningLines();
		}

		/// <summary>
		/// When InstaSpins are on, nothing here runs, including the base call. Otherwise every
		/// animation is queued at the same tClock, so all of them start together for the line that
		/// is showing.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			// Skip payline animations when InstaSpins are enabled (since only payoff animations are played during InstaSpins)
			if (!bInstaSpinsEnabled)
			{
				base.HandleShowWinningLine(e);

				int iIndex;
				float tClock = PhantomUtil.PhantomGetTimeMS();
				HydraReelSet currentReelSet = GetAppropriateReelSet();
				// The line shown is the one at the current index in the active reel set's
				// winning-line list.
				WinningLineInfo winningLineInfo = currentReelSet.GetCurrentWinningLines().At(currentReelSet.GetCurrentWinningLineIndex());

				PhantomRect decoratorRect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect(25);

				if (winningLineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)	// This controls the symbol pay animation when it is a normal winning line
				{
					// For a normal winning line, id 3 plays the A animation, id 0 plays the wild
					// animation with its effect, and id 12 plays the bonus comp with its
					// particles.
					for (iIndex = 0; iIndex < winningLineInfo.GetPayingSymbolsInPayline().Count; iIndex++)
					{
						if (winningLineInfo.GetPayingSymbolsInPayline()[iIndex].GetIndex() == 3)	// A
						{
							PlaySymbolAPayAnimation(tClock, _sprite_Symbol_A_Pay_Anim, winningLineInfo.GetPayingSymbolsInPayline()[iIndex]);
						}

						if (winningLineInfo.GetPayingSymbolsInPayline()[iIndex].GetIndex() == 0 && !bInstaSpinsEnabled)	// Wild
						{
							PlayWildPayAnimation(tClock, _sprite_Symbol_Wild_Pay_Anim, winningLineInfo.GetPayingSymbolsInPayline()[iIndex]);
							PlayWildPayAnimEfx(tClock, _sprite_Symbol_Wild_Pay_Anim_Efx, winningLineInfo.GetPayingSymbolsInPayline()[iIndex]);
						}

						if (winningLineInfo.GetPayingSymbolsInPayline()[iIndex].GetIndex() == 12)	// Bonus
						{
							PlayAECompPayAnimation(tClock, _sprite_Symbol_Bonus_Pay_Anim, winningLineInfo.GetPayingSymbolsInPayline()[iIndex]);
							PlayParticlePayAnimation(tClock, _sprite_Symbol_Bonus_Pay_Anim_Efx, winningLineInfo.GetPayingSymbolsInPayline()[iIndex]);
						}
					}
				}

				if (winningLineInfo.winningLineType == WinningLineTypes.BONUS) // Bonus Winning Line
				{
					// For specific symbol wins these pay animations are used
					for (iIndex = 0; iIndex < winningLineInfo.GetPayingSymbolsInPayline().Count; iIndex++)
					{
						// This disables the other sprites
						for (int iIndexPayAnim = 11; iIndexPayAnim <= 14; iIndexPayAnim++)
						{
							// Each reel has one jackpot pay sprite. Layers 11 to 14 are all
							// switched off first, and then the branch below turns one back on for
							// this symbol's jackpot type.
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].GetAEComp().SetLayerDisabled(iIndexPayAnim, true);
						}


						if (winningLineInfo.GetPayingSymbolsInPayline()[iIndex].GetIndex() == 13) // Feature Symbol PopUp Sprite
						{
							// Set the Win Amount
							_sprite_Symbol_Feature_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel][winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.row].GetAEComp().GetLayer(11).GetReplacementSprite().SetText(((winningLineInfo.GetSymbolsInPayline().At(iIndex)) as LockItLinkDecoratedSymbol).GetDecoratorFontSprite().GetText());
							_sprite_Symbol_Feature_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel][winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.row].GetAEComp().GetLayer(11).GetReplacementSprite().SetDrawWithinWidth(new PhantomRect(-decoratorRect.w / 2.0f, 0.0f, decoratorRect.w, 0.0f).w);
							// Set the position
							_sprite_Symbol_Feature_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel][winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.row].SetMidPosition(currentReelSet.GetSymbolMidPosition(winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel, winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.row));
							// Animate
							_sprite_Symbol_Feature_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel][winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.row].QueueFade(tClock, 0.0f, 1.0f, 0.0f);
							_sprite_Symbol_Feature_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel][winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.row].QueueStartAnimation(tClock);
						}

						if (winningLineInfo.GetPayingSymbolsInPayline()[iIndex].GetIndex() == 14) // Feature Symbol Grand
						{
							// Grand: particle set 3 and layer 14. Major uses set 2 and layer 13,
							// Mini uses set 0 and layer 12, Minor uses set 1 and layer 11. Each
							// sprite is then centred on its symbol and faded in from 0 to 1.
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].GetAEComp().GetLayer(4).GetReplacementSprite().SetParticleSystem(_assetMap_GoldGears._particle_Sym_Feature_Pay[3][winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel]);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].GetAEComp().SetLayerDisabled(14, false);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].SetMidPosition(currentReelSet.GetSymbolMidPosition(winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel, winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.row));
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].QueueFade(tClock, 0.0f, 1.0f, 0.0f);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].QueueStartAnimation(tClock);
						}

						if (winningLineInfo.GetPayingSymbolsInPayline()[iIndex].GetIndex() == 15) // Feature Symbol Major
						{
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].GetAEComp().GetLayer(4).GetReplacementSprite().SetParticleSystem(_assetMap_GoldGears._particle_Sym_Feature_Pay[2][winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel]);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].GetAEComp().SetLayerDisabled(13, false);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].SetMidPosition(currentReelSet.GetSymbolMidPosition(winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel, winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.row));
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].QueueFade(tClock, 0.0f, 1.0f, 0.0f);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].QueueStartAnimation(tClock);
						}

						if (winningLineInfo.GetPayingSymbolsInPayline()[iIndex].GetIndex() == 17) // Feature Symbol Mini
						{
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].GetAEComp().GetLayer(4).GetReplacementSprite().SetParticleSystem(_assetMap_GoldGears._particle_Sym_Feature_Pay[0][winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel]);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].GetAEComp().SetLayerDisabled(12, false);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].SetMidPosition(currentReelSet.GetSymbolMidPosition(winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel, winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.row));
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].QueueFade(tClock, 0.0f, 1.0f, 0.0f);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].QueueStartAnimation(tClock);
						}

						if (winningLineInfo.GetPayingSymbolsInPayline()[iIndex].GetIndex() == 16) // Feature Symbol Minor
						{
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].GetAEComp().GetLayer(4).GetReplacementSprite().SetParticleSystem(_assetMap_GoldGears._particle_Sym_Feature_Pay[1][winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel]);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].GetAEComp().SetLayerDisabled(11, false);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].SetMidPosition(currentReelSet.GetSymbolMidPosition(winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel, winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.row));
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].QueueFade(tClock, 0.0f, 1.0f, 0.0f);
							_sprite_Symbol_Feature_Jackpot_Pay_Anim[winningLineInfo.GetPayingSymbolsInPayline()[iIndex].SymbolPosition.reel].QueueStartAnimation(tClock);
						}
					}// End of for loop
				}//End of Bonus paying check
			}
		}

		/// <summary>
		/// No post-pay delay when the lock-it feature is due, so the move into the bonus is not
		/// held back. Otherwise the base delay is used.
		/// </summary>
		protected override float GetPostPayDelayTime()
		{
			return ShouldDoLockItFeature() ? 0.0f : base.GetPostPayDelayTime();
		}
	}
}
