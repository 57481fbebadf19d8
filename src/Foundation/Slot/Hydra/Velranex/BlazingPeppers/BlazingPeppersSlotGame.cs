/*
 * Runs one five-reel, thirty-line slot game on top of the shared reel-slot base: it builds two
 * reel sets, one for the base game and one for free spins, and switches between them as free spins
 * start and end. After each spin, AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue
 * queue bonus entries (transitions, free-spin feature, touch-to-start, jackpot, five of a kind).
 * InitBonus and UpdateBonus then dispatch on the current bonus ID, and each update step calls
 * CheckPayoutStatus once its animation or timer has finished. The _Bonus object holds the
 * free-spin meter state; its locked full-reel wild count drives which reels on the free-spin set
 * are locked and forced to wilds. Setup runs as InitAssetBundles, then InitMathModel, then the
 * symbol, reel-set and sprite init methods, because each of these reads objects the earlier steps
 * created.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra.Velranex;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BlazingPeppers
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public partial class BlazingPeppersSlotGame : HydraReelSlotGame
	{
		// ASSET MAP
		private BlazingPeppersAssetMap _assetMap_Game;
		/// <summary>
		/// Shared asset map; this file only uses its particle systems for the win celebrations.
		/// </summary>
		private HydraVelranexAssetMap _assetMap_Velranex;
		
		// STORYBOARD MUSIC
		HydraRandomWithoutRepeat _randomWithoutRepeat_Storyboard;
		
		// JACKPOT
		private PhantomSprite _sprite_JackpotWinner;
		/// <summary>
		/// Animated jackpot sprites; InitJackpotBonus chooses between the major and minor ones.
		/// </summary>
		private PhantomSprite _sprite_JackpotMajor;
		private PhantomSprite _sprite_JackpotMinor;
		/// <summary>
		/// Points at whichever of the major or minor jackpot sprites is animating, and is null when
		/// neither is. EndPaylineCycling stops it and sets it back to null.
		/// </summary>
		private PhantomSprite _sprite_JackpotActive;
		
		// BONUS
		private PhantomSprite _sprite_FiveOfAKind;
		/// <summary>
		/// Transition sprites for entering and leaving free spins; the particle sprite also sets
		/// the length of the second exit transition.
		/// </summary>
		private PhantomSprite _sprite_TransIn;
		private PhantomSprite _sprite_TransOut;
		private PhantomSprite _sprite_TransOutParticle;
		/// <summary>
		/// Shown by the touch-to-start bonus and hidden again once the player releases the mouse
		/// button.
		/// </summary>
		private PhantomSprite _sprite_PressSpinToStart;
		/// <summary>
		/// Text sprite for the free-spin total shown on exit. It is created empty and invisible,
		/// and only filled in by InitTransOutABonus.
		/// </summary>
		private PhantomSprite _sprite_TallyText;
		/// <summary>
		/// Text sprites for the major and minor jackpot amounts, which scale with the bet per line.
		/// They are visible only while the base reel set is active.
		/// </summary>
		private PhantomSprite _sprite_JackpotMajorTallyText;
		private PhantomSprite _sprite_JackpotMinorTallyText;
		/// <summary>
		/// Free-spin feature state: bullseye meters, locked full-reel wilds and their sprites. It
		/// is created here but filled with positions and sprites in InitPhantomSprites.
		/// </summary>
		private BlazingPeppersBonus _Bonus = new BlazingPeppersBonus();
		/// <summary>
		/// Set by InitTouchToStartBonus and cleared by UpdateTouchToStartBonus once input arrives,
		/// so that bonus finishes only once.
		/// </summary>
		private bool _bWaitingForTouchToStart;
		
		// CHEATS
		private int _iCheatForceJackpotChoicesID;
		
		// OTHER
		private readonly PhantomColor _color_BonusWinningLine = new PhantomColor(253.0f / 255.0f, 140.0f / 255.0f, 0.0f, 1);
		/// <summary>
		/// Symbol tables indexed by reel set: [0] is the base game and [1] the free-spin set, each
		/// with BlazingPeppersSymbol.NUM_TYPES entries filled by InitSymbolLists.
		/// </summary>
		HydraSymbol[][] _symbols_Game = new HydraSymbol[2][];
		/// <summary>
		/// Coordinate IDs of the reel rectangles, indexed by reel number; GetRectForReel indexes it
		/// directly, so it needs one entry per reel.
		/// </summary>
		private readonly int[] _iReelRectCoordIDs = { 1, 2, 3, 4, 5 };
		/// <summary>
		/// Wild pool sprites whose two AE layers were given replacement sprites for the current
		/// winning line. The next HandleShowWinningLine call releases and detaches them.
		/// </summary>
		private List<PhantomSprite> _sprites_WildsToClean = new List<PhantomSprite>();


		
		public BlazingPeppersSlotGame()
		{
		}
		
		/// <summary>
		/// Releases the game asset map's instance references before the base class disposes. The
		/// null check covers disposal before InitAssetBundles has run.
		/// </summary>
		protected override void Dispose()
		{
			if (_assetMap_Game != null)
			{
				_assetMap_Game.ClearInstanceReferences();
			}

			base.Dispose();
		}
		
		public override float GetYCoordForTheTopOfDashboard()
		{
			// Returns the height of the reel plate rect, not its y origin.
			return _assetMap_Game.Coords.GetRect(BlazingPeppersCoords.REEL_PLATE).h;
		}
		
		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			// The base bet update runs first, so m_iBetPerLine below already holds the new value.
			base.SetBetPerLine(lNewBetPerLineAmount);

			// Bets can be set before InitMathModel has created the model; in that case the jackpot
			// texts are left as they are.
			if (mathModel == null)
			{
				return;
			}
			
			// UPDATE PROGRESSIVE COUNTDOWN TOTALS
			long lJackpotMajor = (mathModel as BlazingPeppersMathModel).GetJackpotPay(BlazingPeppersMathModel.JACKPOT_TYPE_MAJOR) * m_iBetPerLine;
			long lJackpotMinor = (mathModel as BlazingPeppersMathModel).GetJackpotPay(BlazingPeppersMathModel.JACKPOT_TYPE_MINOR) * m_iBetPerLine;
			string strFormatMajor = HydraUtil.GetFormattedNumberStringFromPennies(lJackpotMajor, true, m_iBetPerLine >= 100, false, 1, true);
			string strFormatMinor = HydraUtil.GetFormattedNumberStringFromPennies(lJackpotMinor, true, m_iBetPerLine >= 100, false, 1, true);
			_sprite_JackpotMajorTallyText.SetText(strFormatMajor);
			_sprite_JackpotMinorTallyText.SetText(strFormatMinor);
		}


		/// <summary>
		/// Count-up durations handed to the celebration manager in InitCelebrations, with no win
		/// amounts. The 18 values come in equal pairs.
		/// </summary>
		private readonly float[] _fCountupDurations =
		{
			669f, 669f, 2611f, 2611f, 3215f, 3215f, 5088f, 5088f, 10176f, 10176f,
			23035f, 23035f, 33740f, 33740f, 76606f, 76606f, 181604f, 181604f
		};


		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_Game.sample_BP_GameIntro;
		}
		
		public override PhantomSample GetStoryboardMusicSample()
		{
			// The random-without-repeat picker is built on first use, because the reel-spin sample
			// array only exists after InitAssetBundles.
			if (_randomWithoutRepeat_Storyboard == null)
			{
				_randomWithoutRepeat_Storyboard = new HydraRandomWithoutRepeat(0, _assetMap_Game.samples_S_ReelSpin.Length);
			}
			
			return _assetMap_Game.samples_S_ReelSpin[_randomWithoutRepeat_Storyboard.GetNextIndex()];
		}
		
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// Picks a new spin track before the base starts playback, so each call may play a
			// different sample.
			m_pSampleStoryBoardMusic = GetStoryboardMusicSample();
			base.StartStoryboardMusic(fFadeInTime);
		}
		
		/// <summary>
		/// Fades every reel-spin sample that is still playing instead of only the current one, and
		/// does not call the base implementation.
		/// </summary>
		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			for (int i = 0; i < _assetMap_Game.samples_S_ReelSpin.Length; ++i)
			{
				PhantomSample pSample = _assetMap_Game.samples_S_ReelSpin[i];
				if (pSample.IsPlaying())
				{
					pSample.SetFadeOut(fFadeOutTime);
				}
			}
		}
		
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// Both bundles are looked up by key, so each must be among the loaded bundles or the
			// indexer throws.
			_assetMap_Game = new BlazingPeppersAssetMap(pLoadedBundles["BlazingPeppers.unity3d"], stageWidth, stageHeight);
			_assetMap_Velranex = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
		}
		
		public override void InitMathModel()
		{
			base.InitMathModel();

			// The model reads its data from the game asset map, so InitAssetBundles must have run
			// first.
			mathModel = new BlazingPeppersMathModel();
			mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
			mathModel.InitMathVars();
		}
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			// All 30 paylines are always bet.
			m_iNumberOfPaylines = 30;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			
			// Each transition timer ID starts at -1 and is replaced by the ID HydraTime returns
			// here. The bonus steps later start and poll timers by these IDs.
			_iTransInTimerID = HydraTime.InitializeTimer(_iTransInTimerID);
			_iTransOutATimerID = HydraTime.InitializeTimer(_iTransOutATimerID);
			_iTransOutBTimerID = HydraTime.InitializeTimer(_iTransOutBTimerID);
			_iTransOutBTallyObscuredTimerID = HydraTime.InitializeTimer(_iTransOutBTallyObscuredTimerID);
			_iStartFreeSpinMusicTimerID = HydraTime.InitializeTimer(_iStartFreeSpinMusicTimerID);
			_iStopFreeSpinSoundTimerID = HydraTime.InitializeTimer(_iStopFreeSpinSoundTimerID);
		}

		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();

			// Stops and forgets the jackpot animation so UpdateGameObjects and RenderGameOverlay
			// stop touching it.
			if (_sprite_JackpotActive != null)
				{
					_sprite_JackpotActive.StopAnimation();
					_sprite_JackpotActive = null;
				}

			// Win exclamation samples fade over 200 ms instead of cutting off.
			if (_assetMap_Game.sample_HotWin_01.IsPlaying())
			{
				_assetMap_Game.sample_HotWin_01.SetFadeOut(200f);
			}

			if (_assetMap_Game.sample_BigWin_01.IsPlaying())
			{
				_assetMap_Game.sample_BigWin_01.SetFadeOut(200);
			}

			// STOP ANY POOLED SPRITE ANIMATIONS THAT ARE PLAYING
			for (int i = 0; i < _sprites_ActivePooledInstances.Count; ++i)
			{
				// Clears each pooled win sprite's queued actions before the list is emptied, so a
				// sprite reused on the next line starts from a clean queue.
				if (_sprites_ActivePooledInstances[i] != null)
				{
					_sprites_ActivePooledInstances[i].ClearActionsQueue();
				}
			}
			_sprites_ActivePooledInstances.Clear();
		}

		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			// The base setup runs first, then this game's payline config from its asset map
			// replaces whatever it set.
			this.pPaylineConfigData = _assetMap_Game.paylineConfigData_Game;
		}

		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();

			HydraSymbol hydraSymbol;
			// Every symbol is sized to the reel symbol rect. The second rect, read from the coords
			// table, is the clip rect given to unclipped symbols.
			PhantomRect reelSymbolRect = _assetMap_Game.Coords.GetRect(BlazingPeppersCoords.REEL_SYMBOLS);
			PhantomRect wildClipRect = _assetMap_Game.Coords.GetRect(31);
			// Builds two full symbol tables: index 0 for the base reel set and 1 for the free-spin
			// set.
			for (int i = 0; i < 2; ++i)
			{
				_symbols_Game[i] = new HydraSymbol[BlazingPeppersSymbol.NUM_TYPES];
				for (int s_iSymbolType = 0; s_iSymbolType < BlazingPeppersSymbol.NUM_TYPES; ++s_iSymbolType)
				{
					// WILD, A and M use the unclipped symbol class in both sets, and so does BONUS
					// in the base set. In the free-spin set BONUS is a normal symbol with its own
					// AE animation, attached after this loop.
					if (s_iSymbolType == BlazingPeppersSymbol.WILD ||
						s_iSymbolType == BlazingPeppersSymbol.A ||
						s_iSymbolType == BlazingPeppersSymbol.M ||
						(i != 1 && s_iSymbolType == BlazingPeppersSymbol.BONUS))
					{
						hydraSymbol = new HydraSymbolUnclipped(s_iSymbolType, _assetMap_Game.animTileMaps_Symbols[i][s_iSymbolType], reelSymbolRect.w, reelSymbolRect.h, true, wildClipRect);
						hydraSymbol.SetRenderBehavior(true, true);
					}
					else
					{
						hydraSymbol = new HydraSymbol(s_iSymbolType, _assetMap_Game.animTileMaps_Symbols[i][s_iSymbolType], reelSymbolRect.w, reelSymbolRect.h);
					}
					// Each symbol also gets the WILD pay table as its wild-only pay.
					hydraSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(s_iSymbolType));
					hydraSymbol.SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays(BlazingPeppersSymbol.WILD));
					
					// BONUS acts as a scatter and bonus symbol and never substitutes as a wild.
					if (s_iSymbolType == BlazingPeppersSymbol.BONUS)
					{
						hydraSymbol.SetIsBonusSymbol(true);
						hydraSymbol.SetIsScatterSymbol(true);
						hydraSymbol.SetWildBehavior(false, false);
						
						// NULL OUT THE SYMBOL PAYS FOR ANYTHING BUT THE BASE SET
						if (i == 1)
						{
							// In the free-spin set the BONUS symbol gets an all-zero pay table, so
							// it pays nothing there.
							hydraSymbol.SetSymbolPay(new int[HydraSymbol.NUM_SYMBOL_PAY_ARRAY_SPOTS]);
						}
					}
					else if (s_iSymbolType == BlazingPeppersSymbol.WILD)
					{
						hydraSymbol.SetWildBehavior(true, true);
					}
					
					_symbols_Game[i][s_iSymbolType] = hydraSymbol;
				}
			}
			
			// Only the base-set BONUS comp gets a relative clip rect; the pooled BONUS sprites
			// below clone this comp data after the call.
			_assetMap_Game.aeComp_BG_Sym_BONUS_AECompData.CreateRelativeClipRect(reelSymbolRect);
			_symbols_Game[1][BlazingPeppersSymbol.BONUS].SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_FG_Sym_BONUS_AECompData.Clone());
			
			// Fills the BONUS, WILD and A pools with one clone of each per default visible slot
			// count. HandleShowWinningLine indexes the pools by a symbol's position in a winning
			// line, so each pool needs at least as many entries as a line has winning symbols.
			for (int spriteIndex_Pool = 0; spriteIndex_Pool < HydraSlotReel.NUM_REEL_SLOTS_VISIBLE_VERTICALLY_DEFAULT; ++spriteIndex_Pool)
			{
				PhantomSprite pSprite_Bonus = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Sym_BONUS_AECompData.Clone(), new PhantomPoint(0, 0), 1f);
				_sprites_MainBonusPool.Add(pSprite_Bonus);
				PhantomSprite pSprite_Wild = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Sym_WILD_AECompData.Clone(), new PhantomPoint(0, 0), 1f);
				_sprites_MainWildPool.Add(pSprite_Wild);
				PhantomSprite pSprite_A = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Sym_A_AECompData.Clone(), new PhantomPoint(0, 0), 1f);
				_sprites_MainAPool.Add(pSprite_A);
			}
		}
		
		/// <summary>
		/// Pools of reusable animated sprites, one per symbol kind, drawn over base-game winning
		/// symbols.
		/// </summary>
		private readonly List<PhantomSprite> _sprites_MainBonusPool = new List<PhantomSprite>();
		private readonly List<PhantomSprite> _sprites_MainWildPool = new List<PhantomSprite>();
		private readonly List<PhantomSprite> _sprites_MainAPool = new List<PhantomSprite>();
		/// <summary>
		/// Pool sprites currently positioned and animating for the shown winning line.
		/// UpdateGameObjects updates them and RenderGameOverlay draws them.
		/// </summary>
		private readonly List<PhantomSprite> _sprites_ActivePooledInstances = new List<PhantomSprite>();
		
		// TIMERS
		private int _iTransInTimerID = -1;
		private int _iTransOutATimerID = -1;
		private int _iTransOutBTimerID = -1;
		private int _iTransOutBTallyObscuredTimerID = -1;
		private int _iStartFreeSpinMusicTimerID = -1;
		private int _iStopFreeSpinSoundTimerID = -1;
				
		protected override void InitReelSets()
		{
			// Reel sets are added to pListReelSets in ID order, so set 0 (base) lands at index 0
			// and set 1 (free spins) at index 1. SwitchToSet, LockWildReels and the cheats rely on
			// that order.
			base.InitReelSets();

			// THE 2 BASIC REEL SETS, IDLE AND BONUS LOOP
			for (int i = 0; i < 2; ++i)
			{
				// Each set gets its own symbol table and reel strip probabilities from the math
				// model, but both share the payline shapes and colors.
				InitReelSet(i, m_iBetPerLine, _symbols_Game[i], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as BlazingPeppersMathModel).GetReelProbsForSet(i));
			}
		}

		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols
		                                    , int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			// Only set 0 starts active, visible and broadcasting line info; set 1 stays hidden
			// until CalibrateFreeSpins switches to it.
			HydraReelSet reelSet = new HydraReelSet(true);
			int i;
			bool bSetIsActive = iSetID == 0;
			
			reelSet.SetNumberOfReels(BlazingPeppersCoords.NUM_REELS);

			// EASIER, SINCE THIS IS A SIMPLE GAME
			reelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent));
			// Both sets report reel landings to HandleReelLandedEvent, which makes each landing
			// stop the next reel.
			reelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));

			reelSet.SetReelSetID(iSetID);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);

			for (i = 0; i < BlazingPeppersCoords.NUM_REELS; ++i)
			{
				// Each reel takes its rect from _iReelRectCoordIDs and plays the shared reel-stop
				// sample.
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], BlazingPeppersCoords.NUM_VISIBLE_ROWS, GetRectForReel(i), true);
				reel.SetUseDirectSymbolSizeOption(true);
				reel.SetReelStopSound(_assetMap_Game.sample_Reelstop);
				reelSet.Add(reel);
			}
			
			reelSet.AttachPaylineRenderer(CreatePaylineRenderer());

			// ALL SETTINGS BASED ON WHETHER THIS IS BASE OR BONUS SET
			reelSet.SetIsActive(bSetIsActive);
			reelSet.SetIsVisible(bSetIsActive);
			reelSet.SetDoBroadcastLineInfo(bSetIsActive);
			
			// Init is called only after all reels, delegates and the payline renderer are
			// attached.
			reelSet.Init();

			pListReelSets.Add(reelSet);
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();

			// Three win tiers are configured, with thresholds 0, 10 and 75 at indices 0 to 2.
			this.pSlotCelebrationManager = new HydraSlotCelebrations(ShowAsCash);
			this.pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
			this.pSlotCelebrationManager.SetThreshold(0, 0);
			this.pSlotCelebrationManager.SetThreshold(1, 10);
			this.pSlotCelebrationManager.SetThreshold(2, 75);

			// The hot-win and big-win particle systems loop with a 2500 delay; hot wins use coins
			// and big wins use coins and bills.
			this.pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(CELEBRATION_TYPE_BASE_HOT_WIN, true, 2500, null);
			this.pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(CELEBRATION_TYPE_BASE_BIG_WIN, true, 2500, null);
			this.pSlotCelebrationManager.AddMainParticleSystem(_assetMap_Velranex.pParticle_Coins, CELEBRATION_TYPE_BASE_HOT_WIN);
			this.pSlotCelebrationManager.AddMainParticleSystem(_assetMap_Velranex.pParticle_CoinsAndBills, CELEBRATION_TYPE_BASE_BIG_WIN);
			this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(null, _fCountupDurations);
			
			this.pSlotCelebrationManager.InitBaseSamples(_assetMap_Game.samples_Rack);
			this.pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_Game.sample_CashBurst_3_Loop_b, _assetMap_Game.sample_SJSFGRack, _assetMap_Game.sample_SJSFGRackEnd);
			this.pSlotCelebrationManager.InitCelebrationCountupFont(_assetMap_Game.font_Tally, _assetMap_Game.Coords.GetRect(BlazingPeppersCoords.HOT_BIG_COUNTUP));
			
			this.pSlotCelebrationManager.SetWinExclamationSample(_assetMap_Game.sample_HotWin_01, CELEBRATION_TYPE_BASE_HOT_WIN);
			this.pSlotCelebrationManager.SetWinExclamationSample(_assetMap_Game.sample_BigWin_01, CELEBRATION_TYPE_BASE_BIG_WIN);
		}
		
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			
			// Replaces the first base HUD coordinate with this game's credit button rect.
			this.pList_HydraBaseCoords.ReplaceAt(0, _assetMap_Game.Coords.GetRect(BlazingPeppersCoords.BUTTON_CREDIT_0));
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			// The base and free-spin reel plates share one centre; the free-spin plate starts
			// fully faded out.
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Background_AECompData, GetReelPlateDrawRect().Center(), 1f);
			spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FG_Background_AECompData, GetReelPlateDrawRect().Center(), 0f);

			// PROGRESSIVE STUFF
			_sprite_JackpotWinner = _assetMap_Game.CreateSpriteJackpotWinner();
			_sprite_JackpotMinor = _assetMap_Game.CreateSpriteJackpot(false);	
			_sprite_JackpotMajor = _assetMap_Game.CreateSpriteJackpot(true);	
			_sprite_FiveOfAKind = _assetMap_Game.CreateSpriteFiveOfAKind();
			_sprite_TransIn = _assetMap_Game.CreateSpriteTransIn();
			_sprite_TransOut = _assetMap_Game.CreateSpriteTransOut();
			_sprite_TransOutParticle = _assetMap_Game.CreateSpriteTransOutParticle();	
			_sprite_PressSpinToStart = _assetMap_Game.CreateSpritePressSpinToStart();
			
			// FANCY FONTS
			PhantomRect rect = _assetMap_Game.Coords.GetRect(BlazingPeppersCoords.LOGO_FREEGAME);
			// The tally text starts empty at fade 0 and is sized to fit the free-game logo rect
			// width.
			_sprite_TallyText = new PhantomSprite();
			_sprite_TallyText.CreateFromText(string.Empty, _assetMap_Game.font_Tally);
			_sprite_TallyText.SetMidPosition(rect.Center());
			_sprite_TallyText.SetDrawWithinWidth(rect.w);
			_sprite_TallyText.SetFadeLevel(0f);

			// Same amounts and formatting as SetBetPerLine, so the initial texts match what a
			// later bet change writes.
			long lJackpotMajor = (mathModel as BlazingPeppersMathModel).GetJackpotPay(BlazingPeppersMathModel.JACKPOT_TYPE_MAJOR) * m_iBetPerLine;
			long lJackpotMinor = (mathModel as BlazingPeppersMathModel).GetJackpotPay(BlazingPeppersMathModel.JACKPOT_TYPE_MINOR) * m_iBetPerLine;

			string strFormatMajor = HydraUtil.GetFormattedNumberStringFromPennies(lJackpotMajor, true, m_iBetPerLine >= 100, false, 1, true);
			string strFormatMinor = HydraUtil.GetFormattedNumberStringFromPennies(lJackpotMinor, true, m_iBetPerLine >= 100, false, 1, true);

			rect = _assetMap_Game.Coords.GetRect(BlazingPeppersCoords.PROGRESSIVE_MAJOR);
			_sprite_JackpotMajorTallyText = new PhantomSprite();
			_sprite_JackpotMajorTallyText.CreateFromText(strFormatMajor, _assetMap_Game.font_Progressive);
			_sprite_JackpotMajorTallyText.SetMidPosition(rect.Center());
			_sprite_JackpotMajorTallyText.SetDrawWithinWidth(rect.w);
			_sprite_JackpotMajorTallyText.SetFadeLevel(1f);
			
			rect = _assetMap_Game.Coords.GetRect(BlazingPeppersCoords.PROGRESSIVE_MINOR);
			_sprite_JackpotMinorTallyText = new PhantomSprite();
			_sprite_JackpotMinorTallyText.CreateFromText(strFormatMinor, _assetMap_Game.font_Progressive);
			_sprite_JackpotMinorTallyText.SetMidPosition(rect.Center());
			_sprite_JackpotMinorTallyText.SetDrawWithinWidth(rect.w);
			_sprite_JackpotMinorTallyText.SetFadeLevel(1f);
			
			// Each reel position in lock order maps index 0 to reel-next 6, 1 to 5, 2 to 4, and
			// any later index to 3.
			for (int i = 0; i < _Bonus.points_FullReelPositionsInLockOrder.Length; ++i)
			{
				_Bonus.points_FullReelPositionsInLockOrder[i] = _assetMap_Game.Coords.GetMidPoint(GetCoordForReelInLockOrder(i));
			}
			
			for (int i = 0; i < _Bonus.sprites_FullReelWilds.Length; ++i)
			{
				_Bonus.sprites_FullReelWilds[i] = _assetMap_Game.CreateSpriteFullReelWildIdle(GetCoordForReelInLockOrder(i));
			}
			
			for (int i = 0; i < _Bonus.sprites_FGLockedMeter.Length; ++i)
			{
				_Bonus.sprites_FGLockedMeter[i] = _assetMap_Game.CreateSpriteFGMeterLocked(GetCoordForMeterInLockOrder(i));
			}
			
			// Builds one bullseye row per meter index, each with NUM_METER_BULLSEYES sprites
			// placed by GetCoordForBullseye.
			for (int i = 0; i < BlazingPeppersBonus.NUM_METER_BULLSEYES; ++i)
			{
				_Bonus.sprites_MeterBullseye[i] = new PhantomSprite[BlazingPeppersBonus.NUM_METER_BULLSEYES];
				for (int j = 0; j < _Bonus.sprites_MeterBullseye[i].Length; ++j)
				{
					_Bonus.sprites_MeterBullseye[i][j] = _assetMap_Game.CreateSpriteFGBullseye(GetCoordForBullseye(i, j));
				}
			}
			
			_Bonus.sprite_FullReelWildIntro = _assetMap_Game.CreateSpriteFullReelWildIntro();
		}
		
		public override void InitPhantomSamples()
		{
			base.InitPhantomSamples();

			// Hands the target-fill and wild-reel samples to the bonus object, which plays them
			// itself.
			_Bonus.sample_TargetFill = _assetMap_Game.sample_PW_TargetFill;
			_Bonus.sample_WildReel = _assetMap_Game.sample_WildReelWinner_09;
		}
		
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			
			for (int i = 0; i < _assetMap_Game.aeComps_Help_Page_AECompData.Length; ++i)
			{
				// Adds one paychart page per help-page AE comp, in array order.
				m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComps_Help_Page_AECompData[i], new PhantomPoint(), 1f));
			}
			
			// Clearing the open sound leaves HandleShowPaycharts' button click as the only sound
			// when the paychart opens.
			m_pPaychartObject.SetPaychartOpenSound(null);
		}


		public override void HandleShowPaycharts(SlotEvent e)
		{
			// Each paychart navigation handler runs the base behaviour, then plays the shared
			// button click.
			base.HandleShowPaycharts (e);
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart (e);
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart (e);
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart (e);
			this.assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			
			HydraReelSet pReelSet = GetReelSet(iSetID);
			// Only the last reel of the set ends the chain.
			bool bIsLastReel = iReelID == pReelSet.GetNumberOfReels() - 1;
			
			// DO THE HARD WORK
			if (!bIsLastReel)
			{
				// Each landing stops the next reel, so reels stop one after another from left to
				// right. Locked reels are skipped. LockWildReels locks only a run of reels at the
				// right end, so the chain ends at the first locked reel.
				if (!_Bonus.IsReelLocked(iReelID + 1))
				{
					pReelSet.StopReel(iReelID + 1, 0);
				}
			}
			
			// Bonus-symbol sounds and animations are handled after the stop chain for every reel,
			// including the last.
			HandleAnySymbolLanding(pReelSet, iReelID);
		}
		
		// SAME BEHAVIOR, JUST USING DIFFERENT VARS FOR FANCY WILDS
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);

		    // Fade timing for ordinary winning symbols: four 200 ms fades starting 250 ms apart.
		    float start = PhantomUtil.PhantomGetTimeMS();
		    const float sFadeTime = 200f;
		    float startAlpha = 1f;
		    float endAlpha = 0f;
		    float switchPeriod = 0f;
		    const int iNumSwitches = 4;
		    bool bShouldFadeIn = true;
		    
		    SlotEventShowWinningLine pSlotEvent = e as SlotEventShowWinningLine;
			WinningLineInfo winLineInfo = pSlotEvent.winningLines.At(pSlotEvent.currentShowingIndex);
			PhantomArrayList<HydraSymbol> pSymbols_InPayline = winLineInfo.GetSymbolsInPayline();
			
			List<HydraSymbol> pSymbols_ToFade = new List<HydraSymbol>();
			int iNumActivePooledSprites = 0;
			
			// CLEANUP FROM PREVIOUS
			for (int i = 0; i < _sprites_WildsToClean.Count; ++i)
			{
				PhantomAfterEffectsLayer pAELayer_A = _sprites_WildsToClean[i].GetAEComp().GetLayer(BlazingPeppersAssetMap.AE_COMP_LAYER_SYM_WILD_A);
				PhantomAfterEffectsLayer pAELayer_B = _sprites_WildsToClean[i].GetAEComp().GetLayer(BlazingPeppersAssetMap.AE_COMP_LAYER_SYM_WILD_B);
				pAELayer_A.GetReplacementSprite().nullPointers();
				pAELayer_B.GetReplacementSprite().nullPointers();
				pAELayer_A.SetReplacementSprite(null);
				pAELayer_B.SetReplacementSprite(null);
			}
			_sprites_WildsToClean.Clear();
			
			// Only empties the tracking list; EndPaylineCycling clears the pooled sprites' action
			// queues.
			_sprites_ActivePooledInstances.Clear();
			// The loop index is the symbol's position in the winning line, and the same number
			// selects the pool sprite. Two special symbols in one line therefore never share a
			// pooled sprite.
			for (iNumActivePooledSprites = 0; iNumActivePooledSprites < winLineInfo.winningSymbolCount; ++iNumActivePooledSprites)
			{
				HydraSymbol pSymbol_WinningInPayline = pSymbols_InPayline.At(iNumActivePooledSprites);
				// Symbols that get the blink: any non-BONUS symbol during free spins, and anything
				// other than BONUS, A or WILD in the base game.
				if (pSymbol_WinningInPayline.GetIndex() != BlazingPeppersSymbol.BONUS &&
					(IsDoingFreeSpins || (pSymbol_WinningInPayline.GetIndex() != BlazingPeppersSymbol.A && pSymbol_WinningInPayline.GetIndex() != BlazingPeppersSymbol.WILD)))
				{
					pSymbols_ToFade.Add(pSymbol_WinningInPayline);
					continue;
				}
				
				// During free spins the BONUS symbol gets neither a fade nor a pooled sprite.
				if (IsDoingFreeSpins)
				{
					continue;
				}
				
				// In the base game BONUS, A and WILD are covered by a pooled animation placed at
				// the symbol's position.
				if (pSymbol_WinningInPayline.GetIndex() == BlazingPeppersSymbol.BONUS)
				{
					TrackPooledInstance(_sprites_MainBonusPool[iNumActivePooledSprites], pSymbol_WinningInPayline);
				}
				else if (pSymbol_WinningInPayline.GetIndex() == BlazingPeppersSymbol.A)
				{
					TrackPooledInstance(_sprites_MainAPool[iNumActivePooledSprites], pSymbol_WinningInPayline);
				}
				else if (pSymbol_WinningInPayline.GetIndex() == BlazingPeppersSymbol.WILD)
				{
					TrackPooledInstance(_sprites_MainWildPool[iNumActivePooledSprites], pSymbol_WinningInPayline);
					PhantomSprite pSprite = _sprites_MainWildPool[iNumActivePooledSprites];
					// Pooled wilds get position-specific replacement sprites on their two AE
					// layers; the next call releases them through _sprites_WildsToClean.
					pSprite.GetAEComp().GetLayer(BlazingPeppersAssetMap.AE_COMP_LAYER_SYM_WILD_A).SetReplacementSprite(_assetMap_Game.CreateSpriteWildA(iNumActivePooledSprites));
					pSprite.GetAEComp().GetLayer(BlazingPeppersAssetMap.AE_COMP_LAYER_SYM_WILD_B).SetReplacementSprite(_assetMap_Game.CreateSpriteWildB(iNumActivePooledSprites));
					
					_sprites_WildsToClean.Add(pSprite);
				}
			}
			
			// Alternates fades 1→0, 0→1, 1→0, 0→1 starting at start, +250, +500 and +750 ms, so
			// the symbols end fully visible.
			for (int i = 0; i < iNumSwitches; ++i)
			{
				startAlpha = bShouldFadeIn ? 1 : 0;
				endAlpha = bShouldFadeIn ? 0 : 1;
				
				for (int j = 0; j < pSymbols_ToFade.Count; ++j)
				{
					pSymbols_ToFade[j].AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(start, sFadeTime, startAlpha, endAlpha, switchPeriod));
				}
				
				bShouldFadeIn = !bShouldFadeIn;
				start += 250f;
			}
		}
		
		/// <summary>
		/// Maps the number of full-reel wilds already locked to the meter coordinate: 0→reel 6,
		/// 1→reel 5, 2→reel 4, and 3 or more→reel 3.
		/// </summary>
		private static int GetCoordForMeterInLockOrder(int iFullReelWildsLocked)
		{
			if (iFullReelWildsLocked == 0) return BlazingPeppersCoords.BONUS_METER_REEL6;
			if (iFullReelWildsLocked == 1) return BlazingPeppersCoords.BONUS_METER_REEL5;
			if (iFullReelWildsLocked == 2) return BlazingPeppersCoords.BONUS_METER_REEL4;
			return BlazingPeppersCoords.BONUS_METER_REEL3;
		}
		
		/// <summary>
		/// Same lock-order mapping as the meter, applied to the reel-next coordinates.
		/// </summary>
		private static int GetCoordForReelInLockOrder(int iFullReelWildsLocked)
		{
			if (iFullReelWildsLocked == 0) return BlazingPeppersCoords.REEL_NEXT_6;
			if (iFullReelWildsLocked == 1) return BlazingPeppersCoords.REEL_NEXT_5;
			if (iFullReelWildsLocked == 2)  return BlazingPeppersCoords.REEL_NEXT_4;
			return BlazingPeppersCoords.REEL_NEXT_3;
		}
		
		private static int GetCoordForBullseye(int iFullReelWildsLocked, int iBullseyesAlreadyDrawnOnMeter)
		{
			// Bullseye coordinate IDs come just before their meter's ID. With N bullseyes per
			// meter, j = 0 gives meter − N and j = N − 1 gives meter − 1.
			return GetCoordForMeterInLockOrder(iFullReelWildsLocked) - BlazingPeppersBonus.NUM_METER_BULLSEYES + iBullseyesAlreadyDrawnOnMeter;
		}
		
		private void TrackPooledInstance(PhantomSprite instance, HydraSymbol symbol_WinningInPayline)
		{
			// Restarts the pooled sprite from tile 0, fully visible, at the winning symbol's
			// middle, and marks it active for update and draw.
			_sprites_ActivePooledInstances.Add(instance);
			instance.SetCurrentTile(0);
			instance.SetMidPosition(symbol_WinningInPayline.GetMidPosition());
			instance.SetFadeLevel(1);
			instance.StartAnimation();
		}
		
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			// Free-spin trigger cheat stops are rebuilt each spin, so each spin gets a new random
			// BONUS stop per reel.
			CheatInitFreeSpinsTriggersStops();
		}
		
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			pCheatWindow.AddCustomCheat("Find Wilds", CheatFindWilds, true);
			// The jackpot cheat button's index is stored right after adding it, so its label and
			// color can be refreshed later.
			pCheatWindow.AddCustomCheat(GetCheatForcedJackpotString(), CheatForceJackpot, true);
			_iCheatForceJackpotChoicesID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatForceJackpotChoicesID, false);

			pCheatWindow.AddCustomCheat("Hide Symbols", CheatToggleSymbolVisibility, true);
			CheatInitFreeSpinsTriggersStops();
		}
		
		private void HandleAnySymbolLanding(HydraReelSet pReelSet, int iReelID)
		{
			// Only reels that landed showing a BONUS symbol get sounds or animations.
			if (pReelSet.GetNumberOfSymbolsOnReel(iReelID, BlazingPeppersSymbol.BONUS) == 0)
			{
				return;
			}

			if (IsDoingFreeSpins)
			{
				// Rows are addressed from 1 through the visible row count.
				for (int j = 1; j <= pReelSet.GetNumberOfVisibleRowsForReel(iReelID); ++j)
				{
					HydraSymbol pSymbol = pReelSet.GetHydraSymbolImage(iReelID, j);
					
					if (pSymbol.GetIndex() != BlazingPeppersSymbol.BONUS)
					{
						continue;
					}
					
					// Insta-spins skip the BONUS landing animation, but the landing sample below
					// still plays.
					if (!bInstaSpinsEnabled)
					{
						pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
					}
				}
				
				_assetMap_Game.sample_CherryRed_Wild_1.Play();
			}
			else
			{
				// CALC WILD REEL INFO
				int iNumLeftReelsAfterThisOne = pReelSet.GetNumberOfReels() - iReelID;

				if (iNumLeftReelsAfterThisOne + m_nBonusTriggerSoundsPlayed >= 3)
				{
					if (!bInstaSpinsEnabled)
					{
						// The sample index grows with each BONUS sound this spin and is capped at
						// the third sample.
						_assetMap_Game.samples_newant_02[Mathf.Min(m_nBonusTriggerSoundsPlayed, 2)].Play();
					}
					++m_nBonusTriggerSoundsPlayed;
				}
			}
		}

		private HydraPaylineRenderer CreatePaylineRenderer()
		{
			return new BlazingPeppersPaylineRenderer(null, null);
		}

		/// <summary>
		/// iReelID must be a valid index into _iReelRectCoordIDs.
		/// </summary>
		private PhantomRect GetRectForReel(int iReelID)
		{
			return _assetMap_Game.Coords.GetRect(_iReelRectCoordIDs[iReelID]);
		}

		private void CheatInitFreeSpinsTriggersStops()
		{
			int i, j;
			HydraReelSet pSet;
			// Builds cheat stops shaped [reel set][reel][one stop], each stop chosen so the reel
			// lands on BONUS, for both sets and five reels.
			int[][][] iDliRandomReelStops = new int[2][][];

			for (i = 0; i < 2; ++i)
			{
				iDliRandomReelStops[i] = new int[5][];
				pSet = GetReelSet(i);

				for (j = 0; j < iDliRandomReelStops[i].Length; ++j)
				{
					iDliRandomReelStops[i][j] = new int[1];
					iDliRandomReelStops[i][j][0] = pSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(BlazingPeppersSymbol.BONUS);
				}
			}

			pCheatWindow.ActivateFreeSpinCheat(iDliRandomReelStops);
		}
		
		/// <summary>
		/// Sets every reel of both sets to a random stop that lands a WILD, then applies the
		/// positions as cheat positions.
		/// </summary>
		private void CheatFindWilds(ButtonEvent e)
		{
			int i, j;
			HydraReelSet pSet;
			int[][][] iDliRandomReelStops = new int[2][][];
			
			for (i = 0; i < 2; ++i)
			{
				iDliRandomReelStops[i] = new int[5][];
				pSet = GetReelSet(i);

				for (j = 0; j < iDliRandomReelStops[i].Length; ++j)
				{
					HydraSlotReel pReel = pSet.GetReel(j);

					iDliRandomReelStops[i][j] = new int[1];
					iDliRandomReelStops[i][j][0] = pSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(BlazingPeppersSymbol.WILD);
					pReel.SetReelPosition(iDliRandomReelStops[i][j][0]);
					pReel.SetReelToCheat(iDliRandomReelStops[i][j][0]);
				}
				
				pSet.CheatAllReels(pSet.GetAllReelPositions());
				pSet.SetReelsToCheat();
			}
		}
		
		private void CheatForceJackpot(ButtonEvent e)
		{
			// Steps the forced jackpot type up by one each press and wraps to -1, the unset value,
			// once the next step would pass the major type.
			if ((mathModel as BlazingPeppersMathModel).CHEAT_iJackpotType + 1 > BlazingPeppersMathModel.JACKPOT_TYPE_MAJOR)
			{
				(mathModel as BlazingPeppersMathModel).CHEAT_iJackpotType = -1;
			}
			else
			{
				++(mathModel as BlazingPeppersMathModel).CHEAT_iJackpotType;
			}
			
			// The button is highlighted only while a jackpot type is forced.
			pCheatWindow.SetCheatTextColor(_iCheatForceJackpotChoicesID, (mathModel as BlazingPeppersMathModel).CHEAT_iJackpotType != -1 );
		}
		
		private void CheatToggleSymbolVisibility(ButtonEvent e)
		{
			int i;
			// Only the base reel set is toggled. Cells more than half visible fade to 0 and the
			// rest to 1, with zero duration, so the change is instant.
			HydraReelSet pSet = GetReelSet(0);
			
			for (i = 0; i < 5; ++i)
			{
				for (int j = 1; j < pSet.GetNumberOfVisibleRowsForReel(i) + 1; ++j)
				{
					HydraSymbol pSymbol = pSet.GetHydraSymbolImage(i, j);
					float curFade = pSymbol.pSprite_Controller.GetFadeLevel();
					float desiredFade = curFade > 0.5f ? 0f : 1f;
					pSymbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(HydraTime.Time, 0f, curFade, desiredFade, 0f));
				}
			}
		}
		
		private HydraReelSet GetAppropriateReelSet()
		{
			// Set 1 during free spins, set 0 otherwise.
			int iReelSetID = IsDoingFreeSpins ? 1 : 0;
			return GetReelSet(iReelSetID);
		}
		
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			base.AddPrePayBonusRoundsToQueue(bonuses_Queue);

			// Three or more BONUS symbols in the base game queue, in order, the entry transition,
			// the free-spin round and the second exit transition.
			if (!IsDoingFreeSpins && GetAppropriateReelSet().GetTotalNumberOfSymbolsOnReels(BlazingPeppersSymbol.BONUS, false) >= 3)
			{
				AddTransInABonusRoundToQueue(bonuses_Queue);
				AddFreeSpinsBonusRoundToQueue(bonuses_Queue);
				AddTransOutBBonusRoundToQueue(bonuses_Queue);
			}
			
			if (ShouldTriggerJackpot())
			{
				AddJackpotBonusRoundToQueue(bonuses_Queue);
			}
			
			// Five-of-a-kind is skipped under insta-spins.
			if (ShouldTriggerFiveOfAKind() && !bInstaSpinsEnabled)
			{
				AddFiveOfAKindBonusRoundToQueue(bonuses_Queue);
			}
		}
		
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			
			// After each spin the locked wild reels on the free-spin set are refilled with WILD
			// symbols, so they keep showing wilds.
			SetSymbolsInLockedWildReels();
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			base.AddPostPayBonusRoundsToQueue(bonuses_Queue);

			if (IsDoingFreeSpins)
			{
				// On the last free spin the first exit transition goes onto the relevant task
				// queue, not the post-pay list passed in. Otherwise any visible BONUS queues a
				// further meter feature.
				if (m_iNumberOfFreeSpins == 0)
				{
					AddTransOutABonusRoundToQueue(GetRelevantTaskQueue());
				}
				else if (GetAppropriateReelSet().GetTotalNumberOfSymbolsOnReels(BlazingPeppersSymbol.BONUS, true) > 0)
				{
					AddFreeSpinFeatureToQueue(bonuses_Queue);
				}
			}
		}
		
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			
			// Free spins switch to set 1 and randomize its reels; normal spins return to set 0
			// without randomizing.
			SwitchToSet(1, true);
		}
		
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			SwitchToSet(0, false);
		}
		
		/// <summary>
		/// Transition durations are 0 here; the game's own TRANS bonus steps time the transitions.
		/// </summary>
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
		
		private void SwitchToSet(int iSwitchToSetID, bool bShouldRandomizeReels)
		{
			// Only the chosen set stays active, visible and broadcasting. Every set ends its
			// payline cycle and clears its locked reels, whichever set is chosen.
			for (int i = 0; i < pListReelSets.Size(); ++i)
			{
				bool bNewSetIsActive = i == iSwitchToSetID;
				HydraReelSet pReelSet = GetReelSet(i);

				pReelSet.SetIsActive(bNewSetIsActive);
				pReelSet.SetIsVisible(bNewSetIsActive);
				pReelSet.SetDoBroadcastLineInfo(bNewSetIsActive);
				pReelSet.EndPaylineCycle(bNewSetIsActive && bShouldRandomizeReels);
				pReelSet.ResetAllLockedReels();
				
				if (bNewSetIsActive && bShouldRandomizeReels)
				{
					pReelSet.RandomizeReels();
				}
			}
			
			// Jackpot amount texts are shown on the base set and hidden on the free-spin set.
			bool bObscureProgressiveCountdown = iSwitchToSetID == 0;
			_sprite_JackpotMajorTallyText.SetFadeLevel(bObscureProgressiveCountdown ? 1 : 0);
			_sprite_JackpotMinorTallyText.SetFadeLevel(bObscureProgressiveCountdown ? 1 : 0);
			
			if (bObscureProgressiveCountdown)
			{
				// Meter and locked wild state reset only on the return to the base set, so it
				// carries across spins within one free-spin session.
				_Bonus.Reset();
			}
		}

		protected void AddFreeGamesTouchToStartBonusToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			BonusInformation bonusInfo = new BonusInformation();
			// The touch-to-start step leaves the HUD in place and shows no payline or triggered
			// text.
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.bNeedToShowTriggeredText = false;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = BONUS_TYPE_FREE_GAMES_TOUCH_TO_START;
			bonusInfo.m_bUsePayoutTaskQueue = false;
			
			AddBonusToQueue(bonusInfo, bonuses_Queue);
		}

		protected void AddFreeSpinsBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			HydraReelSet reels = GetAppropriateReelSet();
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = true;
			bonusInfo.bNeedToShowTriggeredText = true;
			bonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInfo.iUniqueID = BONUS_TYPE_FREE_SPINS;
			bonusInfo.fTimeToShowTriggered = 0;
			bonusInfo.fTimeToTransitionOutOf = 0;
			bonusInfo.m_bUsePayoutTaskQueue = true;
			// The initial free-spin count comes from the number of BONUS symbols on the reels that
			// triggered the round.
			bonusInfo.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(reels.GetTotalNumberOfSymbolsOnReels(BlazingPeppersSymbol.BONUS, true));
			bonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			bonusInfo.line.iReelSet = 0;

			// INTRO TASK
			AddTransInBBonusRoundToQueue(bonusInfo.m_TaskQueue);
			
			// INSERT THE NEXT BONUS, THE TOUCH TO START
			AddFreeGamesTouchToStartBonusToQueue(bonusInfo.m_TaskQueue);

			// Collects the BONUS symbols and, since bNeedsToShowPaylineInfo is true, adds them to
			// the reels as a winning line.
			SetWinningLinesForBonus(bonusInfo, GetAppropriateReelSet(), BlazingPeppersSymbol.BONUS);
			
			// INSERT THE BONUS TO THE QUEUE
			AddBonusToQueue(bonusInfo, bonuses_Queue);
		}
		
		private void AddTransInABonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.iUniqueID = BONUS_TYPE_TRANS_IN_A;
			bonusInfo.fTimeToShowTriggered = 0;
			bonusInfo.fTimeToTransitionOutOf = 0;
			bonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			// The scatter line is always built from the base set, and is not added to its winning
			// lines because bNeedsToShowPaylineInfo is left at its default.
			SetWinningLinesForBonus(bonusInfo, GetReelSet(0), BlazingPeppersSymbol.BONUS);
			
			AddBonusToQueue(bonusInfo, bonuses_Queue);
		}
		
		private void AddTransInBBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.iUniqueID = BONUS_TYPE_TRANS_IN_B;
			bonusInfo.fTimeToShowTriggered = 0;
			bonusInfo.fTimeToTransitionOutOf = 0;
			bonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			
			// KICK OFF THE FREE SPIN FEATURE START
			AddFreeSpinFeatureToQueue(bonusInfo.GetTaskQueue());
			
			AddBonusToQueue(bonusInfo, bonuses_Queue);
		}
		
		protected void AddTransOutABonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.iUniqueID = BONUS_TYPE_TRANS_OUT_A;
			// The trigger time is 3000 normally and 0 under insta-spins.
			bonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : 3000;
			bonusInfo.fTimeToTransitionOutOf = 0;
			
			AddBonusToQueue(bonusInfo, bonuses_Queue);
		}
		
		protected void AddTransOutBBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.iUniqueID = BONUS_TYPE_TRANS_OUT_B;
			bonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : 3000;
			bonusInfo.fTimeToTransitionOutOf = 0;
			
			AddBonusToQueue(bonusInfo, bonuses_Queue);
		}
		
		private void AddJackpotBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.bNeedsToShowPaylineInfo = true;
			bonusInfo.bNeedToShowTriggeredText = false;
			bonusInfo.bNeedToShowFreeSpinsRemainText = false;
			bonusInfo.fTimeToShowTriggered = 0;
			bonusInfo.fTimeToTransitionOutOf = 0;
			bonusInfo.iUniqueID = BONUS_TYPE_JACKPOT;
			
			HydraReelSet pSet_Visible = GetAppropriateReelSet();
			// The jackpot's line is registered with the visible reel set so it is shown along with
			// the other winning lines.
			pSet_Visible.AddWinningLine(bonusInfo.line);
			
			AddBonusToQueue(bonusInfo, bonuses_Queue);
		}
		
		private void AddFreeSpinFeatureToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			// The same round is tagged as more free games during free spins and as the first
			// feature otherwise; InitFreeSpinFeatureBonus reads the tag to choose which reel set
			// to count.
			bonusInfo.iUniqueID = IsDoingFreeSpins ? BONUS_TYPE_MORE_FREE_GAMES : BONUS_TYPE_FREE_GAMES;
			bonusInfo.fTimeToShowTriggered = 0;
			bonusInfo.fTimeToTransitionOutOf = 0;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.line.winningLineType = WinningLineTypes.BONUS;

			AddBonusToQueue(bonusInfo, bonuses_Queue);
		}
		
		private void AddFiveOfAKindBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
		{
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.bNeedToShowTriggeredText = false;
			bonusInfo.bNeedToShowFreeSpinsRemainText = false;
			bonusInfo.fTimeToShowTriggered = 0;
			bonusInfo.fTimeToTransitionOutOf = 0;
			bonusInfo.iUniqueID = BONUS_TYPE_FIVE_OF_A_KIND;
			
			AddBonusToQueue(bonusInfo, bonuses_Queue);
		}
		
		override public void InitBonus()
		{
			base.InitBonus();

			// Dispatches the one-time start of each bonus type by the current bonus ID; unknown
			// IDs do nothing here.
			switch (GetCurrentBonusID())
			{
				case BONUS_TYPE_FIVE_OF_A_KIND:
					InitFiveOfAKindBonus();
					break;
				case BONUS_TYPE_JACKPOT:
					InitJackpotBonus();
					break;
				case BONUS_TYPE_FREE_GAMES:
					InitFreeSpinFeatureBonus(BONUS_TYPE_FREE_GAMES);
					break;
				case BONUS_TYPE_MORE_FREE_GAMES:
					InitFreeSpinFeatureBonus(BONUS_TYPE_MORE_FREE_GAMES);
					break;
				case BONUS_TYPE_TRANS_IN_A:
					InitTransInABonus();
					break;
				case BONUS_TYPE_TRANS_IN_B:
					InitTransInBBonus();
					break;
				case BONUS_TYPE_TRANS_OUT_A:
					InitTransOutABonus();
					break;
				case BONUS_TYPE_TRANS_OUT_B:
					InitTransOutBBonus();
					break;
				case BONUS_TYPE_FREE_GAMES_TOUCH_TO_START:
					InitTouchToStartBonus();
					break;
			}
		}
		
		private void InitJackpotBonus()
		{
			// The win amount is always set, but the jackpot animations only run without
			// insta-spins.
			m_i64BonusWinAmount = (mathModel as BlazingPeppersMathModel).GetCurrentJackpotPay() * m_iBetPerLine;
			bool bIsMajor = (mathModel as BlazingPeppersMathModel).GetMysteryJackpotType() == BlazingPeppersMathModel.JACKPOT_TYPE_MAJOR;
			
			if (!bInstaSpinsEnabled)
			{
				_sprite_JackpotActive = bIsMajor ? _sprite_JackpotMajor : _sprite_JackpotMinor;
				
				// START THE ANIMATIONS
				_sprite_JackpotActive.StartAnimation();
				_sprite_JackpotWinner.SetFadeLevel(1f);
				_sprite_JackpotWinner.StartAnimation();
			}
		}
		
		private void InitFiveOfAKindBonus()
		{
			_sprite_FiveOfAKind.SetFadeLevel(1f);
			_sprite_FiveOfAKind.StartAnimation();
			_assetMap_Game.sample_WoHo.Play();

		}

		private void InitFreeSpinFeatureBonus(int iBonusID)
		{
			bool bIsFirstFreeSpinFeature = iBonusID == BONUS_TYPE_FREE_GAMES;
			// The first feature counts bullseyes from the base set that triggered it; repeats
			// count them on the free-spin set.
			HydraReelSet reels = GetReelSet(bIsFirstFreeSpinFeature ? 0 : 1);
			// Gives the bonus object LockWildReels so it can lock reels on the free-spin set when
			// a meter fills.
			_Bonus.SetOnWildReelLockedHandler(LockWildReels);
			_Bonus.bInstaSpinsEnabled = bInstaSpinsEnabled;

			_Bonus.HandleLandedBullseyes(reels.GetTotalNumberOfSymbolsOnReels(BlazingPeppersSymbol.BONUS, true));
		}

		private void InitTransInABonus()
		{
			if (!bInstaSpinsEnabled)
			{
				_assetMap_Game.sample_WelcomeToTheBullseyeFreeGames_01.Play();
				_assetMap_Game.sample_Set3_AlarmBell.Play();
				_assetMap_Game.sample_HHH_FX_Intro.Play();
				
				// Free-spin music starts after its own delay, while a 3000 ms timer sets how long
				// the entry transition lasts.
				HydraTime.StartTimer(BlazingPeppersMathModel.START_FREE_SPIN_MUSIC_FROM_TRANS_OUT_A_TIME, false, _iStartFreeSpinMusicTimerID, new System.Action(pSlotCelebrationManager.StartFreeSpinMusic));
				_sprite_TransIn.SetFadeLevel(1f);
				_sprite_TransIn.StartAnimation();
				HydraTime.StartTimer(3000f, false, _iTransInTimerID);
			}
		}
		
		private void InitTransInBBonus()
		{
		}
		
		private void InitTransOutABonus()
		{
			// Adds the model's free-spin pay for the visible BONUS count on set 0, scaled by the
			// bet per line, to the free-spin total before it is formatted.
			int iNumVisibleBonusSymbols = GetReelSet(0).GetTotalNumberOfSymbolsOnReels(BlazingPeppersSymbol.BONUS, true);
			m_i64FreeSpinWinAmount += (mathModel as BlazingPeppersMathModel).GetCurrentFreeSpinBonusPay(iNumVisibleBonusSymbols) * m_iBetPerLine;
			
			if (!bInstaSpinsEnabled)
			{
				_sprite_TransOutParticle.StartAnimation();
				// UpdateTransOutABonus waits for this timer before showing the exit art and tally.
				HydraTime.StartTimer(BlazingPeppersMathModel.TRANS_OUT_A_TIME, false, _iTransOutATimerID);
				
				string strFormattedAmount = HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100, false, 1, true);
				_sprite_TallyText.SetText(strFormattedAmount);
				_assetMap_Game.sample_CongratulationsAndThanksForPlaying_05.Play();
				// When the congratulations sample ends, OnFinishedCongratulationsSound plays the
				// outro and stops the free-spin music.
				HydraTime.StartTimer(_assetMap_Game.sample_CongratulationsAndThanksForPlaying_05.GetSampleLength(), false, _iStopFreeSpinSoundTimerID, new System.Action(OnFinishedCongratulationsSound));
			}
		}
		
		private void InitTransOutBBonus()
		{
			if (!bInstaSpinsEnabled)
			{
				_sprite_TransOutParticle.StartAnimation();
				// Two timers: one hides the tally and exit art at the first exit time, the other
				// ends the step at the particle duration minus the second exit time.
				HydraTime.StartTimer(BlazingPeppersMathModel.TRANS_OUT_A_TIME, false, _iTransOutBTallyObscuredTimerID, new System.Action(OnTallyObscured));
				HydraTime.StartTimer(_sprite_TransOutParticle.GetParticleSystem().GetEstimatedDuration() - BlazingPeppersMathModel.TRANS_OUT_B_TIME, false, _iTransOutBTimerID);
			}
		}
		
		private void InitTouchToStartBonus()
		{
			_sprite_PressSpinToStart.SetFadeLevel(1f);
			_sprite_PressSpinToStart.StartAnimation();
			_bWaitingForTouchToStart = true;
		}
		
		override public void UpdateBonus()
		{
			base.UpdateBonus();
			
			// Each frame, forwards to the current bonus's update; each update calls
			// CheckPayoutStatus once its step is done.
			switch (GetCurrentBonusID())
			{
				case BONUS_TYPE_FIVE_OF_A_KIND:
					UpdateFiveOfAKindBonus();
					break;
				case BONUS_TYPE_JACKPOT:
					UpdateJackpotBonus();
					break;
				case BONUS_TYPE_FREE_GAMES:
				case BONUS_TYPE_MORE_FREE_GAMES:
					UpdateFreeSpinFeatureBonus();
					break;
				case BONUS_TYPE_TRANS_IN_A:
					UpdateTransInABonus();
					break;
				case BONUS_TYPE_TRANS_IN_B:
					UpdateTransInBBonus();
					break;
				case BONUS_TYPE_TRANS_OUT_A:
					UpdateTransOutABonus();
					break;
				case BONUS_TYPE_TRANS_OUT_B:
					UpdateTransOutBBonus();
					break;
				case BONUS_TYPE_FREE_GAMES_TOUCH_TO_START:
					UpdateTouchToStartBonus();
					break;
			}
		}
		
		private void UpdateJackpotBonus()
		{
			CheckPayoutStatus();
		}

		private void UpdateFiveOfAKindBonus()
		{
			// Waits until the five-of-a-kind animation's queued actions have finished, then hides
			// it.
			if (!_sprite_FiveOfAKind.ActionsComplete())
			{
				return;
			}
			_sprite_FiveOfAKind.SetFadeLevel(0f);

			CheckPayoutStatus();
		}
		
		private void UpdateFreeSpinFeatureBonus()
		{
			// The bonus object advances the meter every frame, and payout is checked only once it
			// reports finished.
			_Bonus.UpdateBonus();
			
			if (_Bonus.IsFinished())
			{
				CheckPayoutStatus();
			}
		}
		
		private void UpdateTransInABonus()
		{
			if (!HydraTime.GetHydraTimerByID(_iTransInTimerID).IsFinished())
			{
				return;
			}
			
			CheckPayoutStatus();
		}
		
		private void UpdateTransInBBonus()
		{
			// Waits on the entry-transition sprite that InitTransInABonus started.
			if (!_sprite_TransIn.ActionsComplete())
			{
				return;
			}
			
			CheckPayoutStatus();
		}
		
		private void UpdateTransOutABonus()
		{
			if (!HydraTime.GetHydraTimerByID(_iTransOutATimerID).IsFinished())
			{
				return;
			}
			
			_sprite_TransOut.SetFadeLevel(1f);
			_sprite_TallyText.SetFadeLevel(1f);
			
			CheckPayoutStatus();
		}
		
		private void UpdateTransOutBBonus()
		{
			if (!HydraTime.IsTimerFinished(_iTransOutBTimerID))
			{
				return;
			}
			
			CheckPayoutStatus();
		}
		
		private void UpdateTouchToStartBonus()
		{
			if (!_bWaitingForTouchToStart)
			{
				return;
			}
			
			// Waits for a mouse button release, except under insta-spins where it continues at
			// once.
			if (!PhantomUtil.IsMouseButtonUp() && !bInstaSpinsEnabled)
			{
				return;
			}
			
			_sprite_PressSpinToStart.SetFadeLevel(0f);
			_bWaitingForTouchToStart = false;
			
			CheckPayoutStatus();
		}
		
		public override void RenderBonusRound()
		{
			// Game layers are updated and rendered before the base draws the bonus round over
			// them.
			UpdateGameLayers();
			RenderGameLayers();
			
			base.RenderBonusRound();
		}
		
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();

			if (_sprite_JackpotActive != null)
			{
				_sprite_JackpotActive.Update();
			}
			
			for (int i = 0; i < _sprites_ActivePooledInstances.Count; ++i)
			{
				_sprites_ActivePooledInstances[i].Update();
			}
			
			_sprite_TallyText.Update();
			_sprite_JackpotWinner.Update();
			_sprite_JackpotMajorTallyText.Update();
			_sprite_JackpotMinorTallyText.Update();
			_Bonus.UpdateSprites();
			_sprite_FiveOfAKind.Update();
			_sprite_TransOutParticle.Update();
			_sprite_TransOut.Update();
			_sprite_TransIn.Update();
			_sprite_PressSpinToStart.Update();
			
			// While cheats are enabled, the jackpot cheat label and highlight are refreshed every
			// frame.
			if (PhantomGame.CONFIG_IsCheatingEnabled)
			{
				pCheatWindow.SetCheatText(_iCheatForceJackpotChoicesID, GetCheatForcedJackpotString());
				pCheatWindow.SetCheatTextColor(_iCheatForceJackpotChoicesID, (mathModel as BlazingPeppersMathModel).CHEAT_iJackpotType != -1 );
			}
		}
		
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			// Draw order sets layering: pooled win sprites and jackpot texts go first, and the
			// exit particles last, on top.
			for (int i = 0; i < _sprites_ActivePooledInstances.Count; ++i)
			{
				_sprites_ActivePooledInstances[i].Draw();
			}
			
			_sprite_JackpotMajorTallyText.Draw();
			_sprite_JackpotMinorTallyText.Draw();
			
			if (_sprite_JackpotActive != null)
			{
				_sprite_JackpotActive.Draw();
			}
			
			_Bonus.Draw();
			_sprite_FiveOfAKind.Draw();
			_sprite_TransOut.Draw();
			_sprite_TransIn.Draw();
			_sprite_PressSpinToStart.Draw();
			_sprite_TallyText.Draw();
			_sprite_TransOutParticle.Draw();
		}
		
		protected override void RenderCelebrations()
		{
			base.RenderCelebrations();
			// The jackpot winner sprite is drawn after the celebration, so it appears above it.
			_sprite_JackpotWinner.Draw();
		}	
		
		public override string GetBonusPaidText(long credits)
		{
			if (GetCurrentBonusID() == BONUS_TYPE_JACKPOT)
			{
				// Jackpot payouts show the word JACKPOT and the amount, using the same formatting
				// as the jackpot texts.
				return "JACKPOT " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, false, 1, true);
			}
			
			return base.GetBonusPaidText(credits);
		}
		
		private void SetWinningLinesForBonus(BonusInformation bonusInfo, HydraReelSet reelSet, int iSymbolType)
		{
			PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSymbol = null;
			int i, j;
			
			WinningLineInfo winInfo = new WinningLineInfo();
			winInfo.winningLineType = bonusInfo.line.winningLineType;
			
			// Scans every visible cell and records each one showing the given symbol. The last
			// match becomes the line's winning symbol.
			for (i = 0; i < reelSet.GetNumberOfReels(); ++i)
			{
				for (j = 1; j < reelSet.GetNumberOfVisibleRowsForReel(i) + 1; ++j)
				{
					pSymbol = reelSet.GetHydraSymbolImage(i, j);
					
					if (pSymbol.GetIndex() == iSymbolType)
					{
						winInfo.AddSymbolOfInterest(i, j);
						winInfo.SetWinningHydraSymbol(pSymbol);
						symbols.Add(pSymbol);
					}
				}
			}
			
			// THIS IS DIFFERENT FROM HOW THE LINE INFO WILL BE INSERTED IN THE QUEUE (IF NEEDED), THE INSERT MUST BE DONE IN A MODEL SPECIFIC MANNER
			winInfo.winningSymbolCount = symbols.Size();
			winInfo.SetSymbolsInPayline(symbols);
			winInfo.payboxColor = _color_BonusWinningLine;
			winInfo.iReelSet = reelSet.GetReelSetID();
			
			// The line is added to the reels only when the bonus asks for payline info, but it is
			// always stored as the bonus's line.
			if (bonusInfo.bNeedsToShowPaylineInfo)
			{
				reelSet.AddWinningLine(winInfo);
			}
			
			bonusInfo.line = winInfo;
		}
		
		private bool ShouldTriggerFiveOfAKind()
		{
			int i;
			// Evaluates trial paylines for the current bet on the visible set. Any normal payline
			// whose winning symbol count equals the default visible slot count triggers.
			PhantomArrayList<WinningLineInfo> temp = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			
			for (i = 0; i < temp.Size(); ++i)
			{
				WinningLineInfo line = temp.At(i);
				
				if (line.winningSymbolCount == HydraSlotReel.NUM_REEL_SLOTS_VISIBLE_VERTICALLY_DEFAULT && line.winningLineType == WinningLineTypes.NORMAL_PAYLINE)
				{
					return true;
				}
			}
			
			return false;
		}
		
		private bool ShouldTriggerJackpot()
		{
			// Jackpots trigger only in the base game, when the model reports a hit type above
			// not-hit and a pay above 0.
			if (!IsDoingFreeSpins && (mathModel as BlazingPeppersMathModel).GetMysteryJackpotType() > BlazingPeppersMathModel.MYSTERY_BLOCK_POSITION_NOT_HIT)
			{
				int iMysteryJackpotPay = (mathModel as BlazingPeppersMathModel).GetCurrentJackpotPay();
				if (iMysteryJackpotPay > 0)
				{
					return true;
				}
			}
			
			return false;
		}
		
		// CALLED BY THE TIMER
		private void OnFinishedCongratulationsSound()
		{
			_assetMap_Game.sample_HHH_Music_FX_Outro.Play();
			pSlotCelebrationManager.StopFreeSpinMusic(0);
		}
		
		private void OnTallyObscured()
		{
			// Hides the tally and exit art and clears their queued actions so no queued fade can
			// bring them back.
			_sprite_TallyText.SetFadeLevel(0f);
			_sprite_TallyText.ClearActionsQueue();
			_sprite_TransOut.SetFadeLevel(0f);
			_sprite_TransOut.ClearActionsQueue();
		}
		
		private string GetCheatForcedJackpotString()
		{
			string strCheatForceJackpot = "Trigger Jackpot : ";
			
			// Builds the cheat label from the forced jackpot type; a value matching no case leaves
			// only the prefix.
			switch((mathModel as BlazingPeppersMathModel).CHEAT_iJackpotType)
			{
				case -1:
					strCheatForceJackpot += "Unset";
					break;
				case BlazingPeppersMathModel.JACKPOT_TYPE_MAJOR:
					strCheatForceJackpot += "Major";
					break;
				case BlazingPeppersMathModel.JACKPOT_TYPE_MINOR:
					strCheatForceJackpot += "Minor";
					break;
				case BlazingPeppersMathModel.MYSTERY_BLOCK_POSITION_NOT_HIT:
					strCheatForceJackpot += "None";
					break;
			}
			
			return strCheatForceJackpot;
		}
		
		private void LockWildReels()
		{
			// Locks the last FullReelWildsLocked reels of the free-spin set. With 5 reels and 2
			// locked, iReelID is 3, so reels 4 and 3 lock.
			HydraReelSet set = pListReelSets.At(1);
			int iReelID = set.GetNumberOfReels() - _Bonus.FullReelWildsLocked;
			
			for (int i = set.GetNumberOfReels() - 1; i >= iReelID; --i)
			{
				set.GetReel(i).SetReelLocked(true);
			}
		}
		
		private void SetSymbolsInLockedWildReels()
		{
			int i, j;
			int iEnd;
			HydraReelSet pSet;

			pSet = pListReelSets.At(1);
			// Same reel range as LockWildReels. Every visible row (1-based) of those reels is set
			// to WILD.
			iEnd = pSet.GetNumberOfReels() - _Bonus.FullReelWildsLocked;
			
			for (i = pSet.GetNumberOfReels() - 1; i >= iEnd; --i)
			{
				for (j = 1; j < pSet.GetNumberOfVisibleRowsForReel(i) + 1; ++j)
				{
					pSet.SetSymbolType(i, j, BlazingPeppersSymbol.WILD);
				}
			}
		}
		
		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			// Registers collectables info for both reel sets; only the third argument differs
			// between set 0 and set 1.
			collectableInfo.SetReelSetInfo(0, 15, -1);
			collectableInfo.SetReelSetInfo(1, 15, 1);
		}
	}
}
