/*
 * Runs a six-reel, four-row slot game with two reel sets: set 0 for base spins and set 1 for free
 * spins, which CalibrateReelSet swaps when free spins start and end. Setup goes assets, sprites
 * and timers, then symbols (38 indices made of base symbols, tall pieces, wild and any-pay
 * groups), math model, reel sets and win stack. As each reel lands, HandleReelLandedEvent counts
 * bonus symbols (11 or 37), queues their landing effects and picks the next reel to stop, pairing
 * reels under double-wide symbols in free spins. That count then decides the free-spin trigger,
 * retriggers, the guarantee multiple and the extra summary paylines. Timer callbacks set up in
 * InitTimers drive the free-spin intro: count-up, flashing prompt, click-through and the music
 * swap.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRainbows
{
	using Unity.IL2CPP.CompilerServices;
	using System;
	using System.Collections.Generic;
	[Il2CppSetOption(Option.DivideByZeroChecks, false), Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class ReelRainbowsSlotGame : HydraBladeSlotGameHD
	{
		/// <summary>
		/// Built in InitAssetBundles. Nearly every sprite, sample, coordinate rect and the math
		/// loader come from it, so InitPhantomSprites, InitMathModel and InitSymbolLists need it to
		/// exist first.
		/// </summary>
		private ReelRainbowsAssetMap _assetMap;

		/// <summary>
		/// Built by SetupWinStack at the end of InitSymbolLists, because building it clones the
		/// animation of _symbols[12].
		/// </summary>
		private NewWinstack _winStack;

		protected const float fSymbolShadowOffset = 0f;

		/// <summary>
		/// Normalized centre of the screen, used to place the full-size bonus guarantee sprite.
		/// </summary>
		private PhantomPoint _point_Center;

		/// <summary>
		/// Base-game payline cycle rate. SetupPaylineRenderer, HandleSpinStarted and
		/// GetPaylineCycleInterval write the same value as a literal and do not read this constant.
		/// </summary>
		private const float fBGPaylineCycleRate = 1500f;

		/// <summary>
		/// Free-spin payline cycle rate. The same value is written as a literal in the places that
		/// use the base-game rate.
		/// </summary>
		private const float fFGPaylineCycleRate = 450f;

		/// <summary>
		/// Duration of the first bonus-landing animation, read in InitPhantomSprites. It sets how
		/// long the landing buffer holds a wait, and 95% of it is the fade span of a landed bonus
		/// symbol.
		/// </summary>
		private float _fBonusLandingDuration;

		/// <summary>
		/// Bonus entry with unique ID 0. AddPrePayBonusRoundsToQueue queues it while a landing
		/// animation is still running, and UpdateBonus holds the payout check until that wait ends.
		/// </summary>
		private BonusInformation _bi_ReelLandingBuffer;

		/// <summary>
		/// Bonus entry with unique ID 1, set up in InitPhantomSprites like the other two entries.
		/// </summary>
		private BonusInformation _bi_FullScreenWilds;

		/// <summary>
		/// Bonus entry with unique ID 2, queued when free spins trigger. While it is current, the
		/// header is replaced by the free-spin trigger sprites in the update and render methods.
		/// </summary>
		private BonusInformation _bi_FreeSpinsTriggered;

		/// <summary>
		/// Delay added to the current time before bonus-landing effects start, so they begin after
		/// the reel's bounce.
		/// </summary>
		private float _fBounceDuration;

		private float _fReelSpinDuration;

		/// <summary>
		/// Set in HandleReelLandedEvent when more than two bonus symbols land in the base game, and
		/// cleared at spin start. It makes AddPrePayBonusRoundsToQueue queue the trigger bonus.
		/// </summary>
		private bool _bHasTriggeredFreeSpins;

		/// <summary>
		/// True from spin start until the first full payline cycle. AdvanceWinningLines then strips
		/// the summary lines and clears it.
		/// </summary>
		private bool _bFirstPaylineCycle;

		private bool _bHasPlayedGuaranteeBell;

		/// <summary>
		/// Set by AddAggregatePaylines and cleared at spin start. AdvanceWinningLines removes lines
		/// only when this is set.
		/// </summary>
		private bool _bAddedWinningLines;

		/// <summary>
		/// When set, HandleWinningSpin skips building aggregate paylines.
		/// </summary>
		private bool _bExitingFreeSpins;

		/// <summary>
		/// True when every visible cell holds a wild index. While set, each GetTotalWinAmount call
		/// rebuilds the winning lines through DoFullScreenWildPay.
		/// </summary>
		private bool _bIsFullScreenWilds;

		/// <summary>
		/// Armed by DoFSTransIn so that the first click during the count-up stops the trans-in
		/// timer. It is consumed by that click.
		/// </summary>
		private bool _bAllowClickThroughFSCountUp;

		/// <summary>
		/// Set by AllowClickThrough and consumed by UpdateFSTransIn when a click enters free spins.
		/// </summary>
		private bool _bAllowEnterFreeSpins;

		/// <summary>
		/// Set when a big free-spin win ducks the music volume. CheckFreeSpinMusicMuted clears it
		/// once the win count-up ends.
		/// </summary>
		private bool _bFreeSpinMusicMuted;

		/// <summary>
		/// Number of bonus symbols landed this spin. It is reset in HandleSpinStarted and increased
		/// per symbol in HandleReelLandedEvent. It picks landing animations, trigger sounds,
		/// retrigger size, the guarantee multiple and the free spins awarded.
		/// </summary>
		private int _iNumBonusSymbolsLanded;

		/// <summary>
		/// Free spins awarded, cached by GetNumberOfFreeSpinsAwarded. DoFSTransIn and ExitTransIn
		/// use it for the count-up text.
		/// </summary>
		private int _iFSAwarded;

		/// <summary>
		/// Count of lines that AddAggregatePaylines pushed to the front of the winning lines.
		/// AdvanceWinningLines removes exactly this many.
		/// </summary>
		private int _iAddedWinningLines;

		/// <summary>
		/// Number of reels flagged in _bSimultaneousReel. It is reset in ResetSpinBasedVariables.
		/// In free spins, bonus landing animations are skipped once it reaches two.
		/// </summary>
		private int _iNumLargeSymbols;

		/// <summary>
		/// One flag per reel, set in free spins when a left-half symbol lands on that reel.
		/// HandleReelLandedEvent then stops that reel together with the next.
		/// SetupPostSpinVariables clears all six flags before repopulating them.
		/// </summary>
		private bool[] _bSimultaneousReel;

		/// <summary>
		/// Symbols that FadeLandedBonusSymbol gave fade actions. DoSkillStop ends their actions,
		/// and the list is cleared each spin.
		/// </summary>
		private List<HydraSymbol> _symbolList_Overlays;

		/// <summary>
		/// Reel indices recorded by StopTwoReelsSimultaneously. HandleReelLandedEvent removes
		/// landed reels from it and, once one entry is left, stops that reel next.
		/// </summary>
		private List<int> _iReelIndicesToStop;

		/// <summary>
		/// Winning lines taken from the active reel set when a spin ends.
		/// </summary>
		private PhantomArrayList<WinningLineInfo> currentSpinWinningLines;

		/// <summary>
		/// Each timer ID starts at -1 and is replaced by InitTimers. The press-to-start timer calls
		/// StartFlashTimer.
		/// </summary>
		private int _timerID_PressToStartTimer;

		/// <summary>
		/// Calls CheckPayoutStatus. It is started with different delays by the bonus, retrigger and
		/// transition steps.
		/// </summary>
		private int _timerID_PayoutStatusTimer;

		private int _timerID_FlashTimer;

		/// <summary>
		/// Calls ExitTransIn when the free-spin count-up finishes.
		/// </summary>
		private int _timerID_TransInTimer;

		/// <summary>
		/// Calls AllowClickThrough a short time after ExitTransIn.
		/// </summary>
		private int _timerID_AllowClickTimer;

		/// <summary>
		/// Calls StartFreeSpinsMusic a fixed time after EnterFreeSpins.
		/// </summary>
		private int _timerID_FreeSpinsMusic;

		/// <summary>
		/// Symbol indices treated as the left half of a double-wide symbol. In free spins, one of
		/// these on a reel pairs that reel with the next when stopping.
		/// </summary>
		private List<int> _iLeftSymbolHalves;

		/// <summary>
		/// Indices counted as wild for the full-screen check. PopulateLandedSymbolArray needs a
		/// match in all 24 visible cells.
		/// </summary>
		private List<int> _iWildSymbolIndexes;

		/// <summary>
		/// All 38 symbols, indexed by symbol ID and filled in InitSymbolLists. The reel sets, win
		/// stack and payline renderer all use this array.
		/// </summary>
		private HydraSymbol[] _symbols;

		/// <summary>
		/// Used only as a timed sound queue. Its queued sounds play only if Update is called on it
		/// each frame, which happens in the overlay and transition update methods.
		/// </summary>
		private PhantomSprite _sprite_Sounds;

		/// <summary>
		/// Holds a single dummy action as long as the latest bonus landing. ActionsComplete on it
		/// tells the bonus queue and UpdateBonus whether a landing animation is still playing.
		/// </summary>
		private PhantomSprite _sprite_LandingBuffer;

		/// <summary>
		/// Full-size bonus guarantee image, replaced in InitPhantomSprites and drawn during a
		/// guaranteed win count-up.
		/// </summary>
		private PhantomSprite _sprite_BonusGuarantee;

		/// <summary>
		/// Smaller copy of the guarantee image, placed and scaled in InitPhantomSprites.
		/// </summary>
		private PhantomSprite _sprite_BonusGuaranteeIcon;

		/// <summary>
		/// Only allocates containers and sets defaults. Assets do not exist yet, so anything built
		/// from the asset map is made later in the Init methods.
		/// </summary>
		public ReelRainbowsSlotGame()
		{
			this._point_Center = new PhantomPoint(0.5f, 0.5f);
			this._fBounceDuration = 350f;
			this._fReelSpinDuration = 150f;
			this._bFirstPaylineCycle = true;
			this._bSimultaneousReel = new bool[6];
			this._symbolList_Overlays = new List<HydraSymbol>();
			this.currentSpinWinningLines = new PhantomArrayList<WinningLineInfo>();
			this._timerID_PressToStartTimer = -1;
			this._timerID_PayoutStatusTimer = -1;
			this._timerID_FlashTimer = -1;
			this._timerID_TransInTimer = -1;
			this._timerID_AllowClickTimer = -1;
			this._timerID_FreeSpinsMusic = -1;
			this._iLeftSymbolHalves = new List<int>() { 17, 18, 21, 22, 25, 26, 29, 30, 33, 34 };
			this._iWildSymbolIndexes = new List<int>() { 17, 18, 19, 20, 0, 12 };
			this._symbols = new HydraSymbol[38];
			this._sprite_Sounds = new PhantomSprite();
			this._sprite_LandingBuffer = new PhantomSprite();
			this._sprite_BonusGuarantee = new PhantomSprite();
			this._sprite_BonusGuaranteeIcon = new PhantomSprite();
			this._bi_ReelLandingBuffer = new BonusInformation();
			this._bi_FullScreenWilds = new BonusInformation();
			this._bi_FreeSpinsTriggered = new BonusInformation();
		}

		public override PhantomSample GetIntroMusic()
		{
			return this._assetMap.sample_RainbowReelsShortOutro;
		}

		/// <summary>
		/// The base call runs first, then the bundle under the key "ReelRainbows.unity3d" is
		/// wrapped. If that key is missing, the dictionary indexer throws.
		/// </summary>
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			this._assetMap = new ReelRainbowsAssetMap(pLoadedBundles["ReelRainbows.unity3d"], stageWidth, stageHeight);
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			this.spriteReelPlate = this._assetMap.sprite_BG_Bkg;
			// Only the first landing sprite's duration is read, and every reel's landing uses it.
			this._fBonusLandingDuration = this._assetMap.sprites_BonusLanding[0].GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
			// The three bonus entries get IDs 0, 1 and 2, which the GetCurrentBonusID checks
			// elsewhere compare against.
			this._bi_ReelLandingBuffer.iUniqueID = 0;
			this._bi_ReelLandingBuffer.fTimeToShowTriggered = 0.0f;
			this._bi_ReelLandingBuffer.eTaskType = BonusRoundTasks.BONUS;
			this._bi_FullScreenWilds.iUniqueID = 1;
			this._bi_FullScreenWilds.fTimeToShowTriggered = 0.0f;
			this._bi_FullScreenWilds.eTaskType = BonusRoundTasks.BONUS;
			this._bi_FreeSpinsTriggered.iUniqueID = 2;
			this._bi_FreeSpinsTriggered.fTimeToShowTriggered = 0.0f;
			this._bi_FreeSpinsTriggered.eTaskType = BonusRoundTasks.BONUS;
			// Replaces the placeholder sprite from the constructor, centred on the screen.
			this._sprite_BonusGuarantee = PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_Blade.pTexture_BonusGuarantee, this._point_Center, 0.0f);
			// The icon uses the same texture, centred on rect 58 and shrunk to 35% on the next
			// line.
			this._sprite_BonusGuaranteeIcon = PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_Blade.pTexture_BonusGuarantee, this._assetMap.coordLoader_ReelRainbows.GetRect(58).Center(), 0.0f);
			this._sprite_BonusGuaranteeIcon.SetScale(0.35f);
			// Timers come last, once all sprites their callbacks touch exist.
			this.InitTimers();
		}

		/// <summary>
		/// Each InitializeTimer call gets the current ID (-1 at first) and returns the ID later
		/// calls use. The chain runs: the trans-in timer calls ExitTransIn, which starts the
		/// press-to-start timer, and that timer's callback starts the flash timer.
		/// </summary>
		public void InitTimers()
		{
			this._timerID_PressToStartTimer = HydraTime.InitializeTimer(this._timerID_PressToStartTimer, this.StartFlashTimer);
			this._timerID_FlashTimer = HydraTime.InitializeTimer(this._timerID_FlashTimer, this.FlashPressToStart);
			this._timerID_PayoutStatusTimer = HydraTime.InitializeTimer(this._timerID_PayoutStatusTimer, this.CheckPayoutStatus);
			this._timerID_TransInTimer = HydraTime.InitializeTimer(this._timerID_TransInTimer, this.ExitTransIn);
			this._timerID_AllowClickTimer = HydraTime.InitializeTimer(this._timerID_AllowClickTimer, this.AllowClickThrough);
			this._timerID_FreeSpinsMusic = HydraTime.InitializeTimer(this._timerID_FreeSpinsMusic, this.StartFreeSpinsMusic);
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// Eighty paylines are bet. GetTotalBetAmount still multiplies bet per line by 40, not
			// by this count.
			this.m_iNumberOfPaycharts = 5;
			this.m_iNumberOfPaylines = 80;
			this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			this.m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			WinningLineInfo.fDefaultAnimationDurationForSymbols = 450.0f;
			// Created here and cleared every spin in ResetSpinBasedVariables.
			this._iReelIndicesToStop = new List<int>();
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
		}

		/// <summary>
		/// Must run after InitSymbolLists has filled _symbols, because wild indices 17 to 20 take a
		/// clone of symbol 12's animation.
		/// </summary>
		private void SetupWinStack()
		{
			this._winStack = new NewWinstack(this._assetMap, this.ShowAsCash);
			this._winStack.MiniSymbolScale = 0.42f;
			int iSymbol;
			// Combination sprites are centred on rect 17.
			this._winStack.AddCombinationsSprites(this._assetMap.sprite_WS_Combination, this._assetMap.sprite_WS_LetterSCombo, this._assetMap.sprite_WS_FontCombo, this._assetMap.coordLoader_ReelRainbows.GetRect(17).Center());
			this._winStack.AddWinningPaysSprites(this._assetMap.sprite_WS_WinningPay, this._assetMap.sprite_WS_LetterSWinningPays, this._assetMap.sprite_WS_FontWinningPays);
			for (iSymbol = 0; iSymbol < 38; iSymbol++)
			{
				bool bUsePhantomSprite = false;
				// The two bonus symbols, 11 and 37, use their phantom sprite for the mini symbol.
				// Every other symbol uses its animating composition.
				if (iSymbol == 11 || iSymbol == 37)
				{
					bUsePhantomSprite = true;
				}

				this._winStack.AddSymbolUsesAECompForMiniSymbol(iSymbol, bUsePhantomSprite);
				// For wild pieces 17 to 20, combinations show the clone of symbol 12 instead of
				// the piece. All wild pieces therefore look the same in the win stack.
				if (iSymbol >= 17 && iSymbol <= 20)
				{
					PhantomSprite wildSymPhantomSprite = new PhantomSprite();
					wildSymPhantomSprite.CreateFromAnimatingComposition(this._symbols[12].GetAnimatingComposition().Clone());
					this._winStack.AddSymbolUsesReplacementSpriteForCombinations(iSymbol, true);
					this._winStack.AddReplacementSpriteForCombinations(iSymbol, wildSymPhantomSprite);
				}
			}

			// Reset once all symbols are registered.
			this._winStack.Reset(true);
		}

		/// <summary>
		/// Builds all 38 symbols in three ranges, each sized to rect 8, with zero animation
		/// duration and pays from the math model. That model must already exist when this runs. 0
		/// to 11 are base symbols, 12 to 16 are tall pieces paired with 0 to 4, and 17 to 37 are
		/// further pieces grouped in fours plus bonus 37.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			PhantomRect phantomRect = this._assetMap.coordLoader_ReelRainbows.GetRect(8);
			for (int i = 0; i < 12; i++)
			{
				HydraSymbol hydraSymbol = new HydraSymbol(i, this._assetMap.animTileMaps_SharedStaticSymbols[i], phantomRect.w, phantomRect.h);
				hydraSymbol.SetAnimationDuration(0f);
				hydraSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
				switch (i)
				{
					// Symbol 0 is wild, pairs with tall piece 12 and counts as an any-pay match
					// for wild pieces 17 to 20.
					case 0:
						hydraSymbol.SetWildBehavior(true, true);
						hydraSymbol.AddTallSymbolPiece(12);
						hydraSymbol.AddAnyPaySymbol(17);
						hydraSymbol.AddAnyPaySymbol(18);
						hydraSymbol.AddAnyPaySymbol(19);
						hydraSymbol.AddAnyPaySymbol(20);
						break;
					// Symbols 1 to 4 each pair with one tall piece (13 to 16) and one run of four
					// pieces, for example 2 with 14 and 25 to 28.
					case 1:
						hydraSymbol.AddTallSymbolPiece(13);
						hydraSymbol.AddAnyPaySymbol(21);
						hydraSymbol.AddAnyPaySymbol(22);
						hydraSymbol.AddAnyPaySymbol(23);
						hydraSymbol.AddAnyPaySymbol(24);
						break;
					case 2:
						hydraSymbol.AddTallSymbolPiece(14);
						hydraSymbol.AddAnyPaySymbol(25);
						hydraSymbol.AddAnyPaySymbol(26);
						hydraSymbol.AddAnyPaySymbol(27);
						hydraSymbol.AddAnyPaySymbol(28);
						break;
					case 3:
						hydraSymbol.AddTallSymbolPiece(15);
						hydraSymbol.AddAnyPaySymbol(29);
						hydraSymbol.AddAnyPaySymbol(30);
						hydraSymbol.AddAnyPaySymbol(31);
						hydraSymbol.AddAnyPaySymbol(32);
						break;
					case 4:
						hydraSymbol.AddTallSymbolPiece(16);
						hydraSymbol.AddAnyPaySymbol(33);
						hydraSymbol.AddAnyPaySymbol(34);
						hydraSymbol.AddAnyPaySymbol(35);
						hydraSymbol.AddAnyPaySymbol(36);
						break;
					// Symbol 11 is the base bonus: a scatter with its own cloned AE animation.
					// HandleReelLandedEvent counts it.
					case 11:
						hydraSymbol.SetIsBonusSymbol(true);
						hydraSymbol.SetIsScatterSymbol(true);
						hydraSymbol.SetRenderBehavior(true, true);
						hydraSymbol.SetAECompAsSymbolAnimation(this._assetMap.aeComp_Sym_Bonus_AECompData.Clone());
						break;
				}

				this._symbols[i] = hydraSymbol;
			}

			// Each tall piece 12 to 16 points back to its base symbol 0 to 4. Only 12 is wild,
			// like 0.
			for (int j = 12; j < 17; j++)
			{
				HydraSymbol hydraSymbol2 = new HydraSymbol(j, this._assetMap.animTileMaps_SharedStaticSymbols[j], phantomRect.w, phantomRect.h);
				hydraSymbol2.SetAnimationDuration(0f);
				hydraSymbol2.SetSymbolPay(this.mathModel.GetHydraSymbolPays(j));
				switch (j)
				{
					case 12:
						hydraSymbol2.SetWildBehavior(true, true);
						hydraSymbol2.AddTallSymbolPiece(0);
						break;
					case 13:
						hydraSymbol2.AddTallSymbolPiece(1);
						break;
					case 14:
						hydraSymbol2.AddTallSymbolPiece(2);
						break;
					case 15:
						hydraSymbol2.AddTallSymbolPiece(3);
						break;
					case 16:
						hydraSymbol2.AddTallSymbolPiece(4);
						break;
				}

				this._symbols[j] = hydraSymbol2;
			}

			for (int k = 17; k < 38; k++)
			{
				HydraSymbol hydraSymbol3 = new HydraSymbol(k, this._assetMap.animTileMaps_SharedStaticSymbols[k], phantomRect.w, phantomRect.h);
				hydraSymbol3.SetAnimationDuration(0f);
				hydraSymbol3.SetSymbolPay(this.mathModel.GetHydraSymbolPays(k));
				// The range is picked by upper bound. For example, k = 26 fails k < 21 and k < 25
				// and lands in the k < 29 branch, so it is linked to base 2, pieces 25 to 28 and
				// their tall pieces.
				if (k < 21)
				{
					// Pieces 17 to 20 are wild and linked only to symbol 0, with no any-pay list.
					hydraSymbol3.SetWildBehavior(true, true);
					hydraSymbol3.AddTallSymbolPiece(0);
				}
				else if (k < 25)
				{
					hydraSymbol3.AddAnyPaySymbol(1);
					hydraSymbol3.AddAnyPaySymbol(21);
					hydraSymbol3.AddAnyPaySymbol(22);
					hydraSymbol3.AddAnyPaySymbol(23);
					hydraSymbol3.AddAnyPaySymbol(24);
					hydraSymbol3.AddTallSymbolPiece(1);
					hydraSymbol3.AddTallSymbolPiece(21);
					hydraSymbol3.AddTallSymbolPiece(22);
					hydraSymbol3.AddTallSymbolPiece(23);
					hydraSymbol3.AddTallSymbolPiece(24);
				}
				else if (k < 29)
				{
					hydraSymbol3.AddAnyPaySymbol(2);
					hydraSymbol3.AddAnyPaySymbol(25);
					hydraSymbol3.AddAnyPaySymbol(26);
					hydraSymbol3.AddAnyPaySymbol(27);
					hydraSymbol3.AddAnyPaySymbol(28);
					hydraSymbol3.AddTallSymbolPiece(2);
					hydraSymbol3.AddTallSymbolPiece(25);
					hydraSymbol3.AddTallSymbolPiece(26);
					hydraSymbol3.AddTallSymbolPiece(27);
					hydraSymbol3.AddTallSymbolPiece(28);
				}
				else if (k < 33)
				{
					hydraSymbol3.AddAnyPaySymbol(3);
					hydraSymbol3.AddAnyPaySymbol(29);
					hydraSymbol3.AddAnyPaySymbol(30);
					hydraSymbol3.AddAnyPaySymbol(31);
					hydraSymbol3.AddAnyPaySymbol(32);
					hydraSymbol3.AddTallSymbolPiece(3);
					hydraSymbol3.AddTallSymbolPiece(29);
					hydraSymbol3.AddTallSymbolPiece(30);
					hydraSymbol3.AddTallSymbolPiece(31);
					hydraSymbol3.AddTallSymbolPiece(32);
				}
				else if (k < 37)
				{
					hydraSymbol3.AddAnyPaySymbol(4);
					hydraSymbol3.AddAnyPaySymbol(33);
					hydraSymbol3.AddAnyPaySymbol(34);
					hydraSymbol3.AddAnyPaySymbol(35);
					hydraSymbol3.AddAnyPaySymbol(36);
					hydraSymbol3.AddTallSymbolPiece(4);
					hydraSymbol3.AddTallSymbolPiece(33);
					hydraSymbol3.AddTallSymbolPiece(34);
					hydraSymbol3.AddTallSymbolPiece(35);
					hydraSymbol3.AddTallSymbolPiece(36);
				}
				else
				{
					// Index 37 is the second bonus symbol. It gets a clone as its symbol animation
					// and the uncloned composition as its animating composition.
					hydraSymbol3.SetIsBonusSymbol(true);
					hydraSymbol3.SetAECompAsSymbolAnimation(this._assetMap.aeComp_Sym_Bonus_AECompData.Clone());
					hydraSymbol3.SetAnimatingComposition(this._assetMap.aeComp_Sym_Bonus_AECompData);
					hydraSymbol3.SetIsScatterSymbol(true);
					hydraSymbol3.SetRenderBehavior(true, true);
				}

				this._symbols[k] = hydraSymbol3;
			}

			// The win stack is built last because it reads _symbols[12].
			this.SetupWinStack();
		}

		/// <summary>
		/// Replaces the base model with ReelRainbowsMathModel, loaded from the asset map's math
		/// loader. Later code casts mathModel to this type for reel probabilities, rainbow strips
		/// and full-screen pay.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			this.mathModel = new ReelRainbowsMathModel();
			this.mathModel.SetMathLoader(this._assetMap.mathLoader_ReelRainbows);
			this.mathModel.InitMathVars();
		}

		/// <summary>
		/// Builds one six-reel scatter-pay set. Each reel has four rows, sits in rect 2 plus its
		/// index and uses direct symbol sizing. Landed reels call HandleReelLandedEvent, and
		/// payouts ask GetMultiplierForPayout. InitReelSets calls this for IDs 0 and 1, in that
		/// order, before calibrating both.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			MultiScatterPayReelSet multiScatterPayReelSet = new MultiScatterPayReelSet(true, this.ShowAsCash);
			multiScatterPayReelSet.SetNumberOfReels(6);
			multiScatterPayReelSet.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);
			multiScatterPayReelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
			multiScatterPayReelSet.SetReelSetID(reelSetID);
			multiScatterPayReelSet.AttachPaylineShapes(paylines);
			multiScatterPayReelSet.AttachPaylineColors(paylineColors);
			multiScatterPayReelSet.SetBetPerLine(betPerLine);
			multiScatterPayReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			multiScatterPayReelSet.SetDoBroadcastLineInfo(true);
			multiScatterPayReelSet.AttachPaylineRenderer(this.SetupPaylineRenderer(reelSetID));
			multiScatterPayReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			// Only the base set uses a constant cycle rate. The free-spin set's renderer turns on
			// a dynamic rate in SetupPaylineRenderer.
			multiScatterPayReelSet.SetUseConstantPaylineCycleRate(reelSetID == 0);
			for (int reelIndex = 0; reelIndex < 6; reelIndex++)
			{
				HydraSlotReel hydraSlotReel = new HydraSlotReel(reelIndex, symbols, reelProbs[reelIndex], 4, this.GetRectForReel(reelIndex), true);
				hydraSlotReel.SetUseDirectSymbolSizeOption(true);
				hydraSlotReel.SetReelStopSound(this.pAssetMap_Blade.pSample_ReelStop);
				multiScatterPayReelSet.Add(hydraSlotReel);
			}

			multiScatterPayReelSet.SetMathModel(this.mathModel as HydraPhantomMathModel);
			multiScatterPayReelSet.Init();
			// The model is attached before Init, and the set is added to the list only after Init.
			this.pListReelSets.Add(multiScatterPayReelSet);
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();
			this.InitReelSet(0, this.m_iBetPerLine, this._symbols, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as ReelRainbowsMathModel).GetReelProbsForSet(0));
			this.InitReelSet(1, this.m_iBetPerLine, this._symbols, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as ReelRainbowsMathModel).GetReelProbsForSet(1));
			// The base set starts active and the free-spin set starts hidden.
			this.CalibrateReelSet(this.GetReelSet(0), true);
			this.CalibrateReelSet(this.GetReelSet(1), false);
		}

		/// <summary>
		/// Active state, visibility and line broadcasting are always switched together, so only one
		/// set shows and reports wins at a time.
		/// </summary>
		private void CalibrateReelSet(HydraReelSet reelSet, bool isActive)
		{
			reelSet.SetIsActive(isActive);
			reelSet.SetIsVisible(isActive);
			reelSet.SetDoBroadcastLineInfo(isActive);
		}

		public override void CalibrateFreeSpins()
		{
			long guaranteeMultiple = 0L;
			switch (this._iNumBonusSymbolsLanded)
			{
				case 5:
					guaranteeMultiple = 10L;
					break;
				case 6:
					guaranteeMultiple = 100L;
					break;
			}

			this.SetFreeSpinWinOffset();
			this.SetBonusGuaranteeOffset(this.GetTotalBetAmount(false) * guaranteeMultiple);
			// Swaps to the free-spin background. The next lines hand control to reel set 1 and
			// remove the skill-stop delay.
			this.spriteReelPlate = this._assetMap.sprite_FG_Bkg;
			(this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).ShouldCountUpFreeSpinsInstantly = true;
			this.CalibrateReelSet(this.GetReelSet(0), false);
			this.CalibrateReelSet(this.GetReelSet(1), true);
			this.m_fSkillStopDelay = 0f;
			// Hides the leftover intro sprites before free spins play.
			this.FreeSpinsTransitionCleanUp();
			// The free-spin reels start at random stops from the math model, one per reel.
			int[] randomReelStopsForFreeSpinSetup = (this.mathModel as ReelRainbowsMathModel).GetRandomReelStopsForFreeSpinSetup();
			for (int reelID = 0; reelID < 6; reelID++)
			{
				this.GetReelSet(1).GetReel(reelID).SetReelPosition(randomReelStopsForFreeSpinSetup[reelID]);
			}
		}

		/// <summary>
		/// Restores the base skill-stop delay and fades in the guarantee sprites when a guarantee
		/// is in use. EndFreeSpins then rebuilds the base set's winning lines.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			this.m_fSkillStopDelay = 50f;
			if (this.bUseBonusGuarantee)
			{
				this._sprite_BonusGuarantee.QueueFade(HydraTime.Time, 0f, 1f, 150f);
				this._sprite_BonusGuaranteeIcon.QueueFade(HydraTime.Time, 0f, 1f, 150f);
			}

			this.EndFreeSpins();
		}

		/// <summary>
		/// Scans rows 1 to 4 of all six reels in the given set, reel by reel, and keeps symbols
		/// whose index equals iSymbolIndex exactly. Asking for 11 does not collect 37. The result
		/// is empty when nothing matches.
		/// </summary>
		private PhantomArrayList<HydraSymbol> CreateLandedSymbolList(int iSymbolIndex, int iReelSet)
		{
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			for (int reelID = 0; reelID < 6; reelID++)
			{
				for (int rowID = 1; rowID <= 4; rowID++)
				{
					HydraSymbol hydraSymbolImage = this.GetReelSet(iReelSet).GetHydraSymbolImage(reelID, rowID);
					if (hydraSymbolImage.GetIndex() == iSymbolIndex)
					{
						phantomArrayList.Add(hydraSymbolImage);
					}
				}
			}

			return phantomArrayList;
		}

		/// <summary>
		/// Replaces every winning line on base set 0 with one line built from the symbol-11 cells,
		/// reusing the credits and text of the first existing line. This needs at least one current
		/// winning line and at least one symbol 11 on set 0, because both are read at index 0.
		/// </summary>
		private void EndFreeSpins()
		{
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			phantomArrayList = this.CreateLandedSymbolList(11, 0);
			PhantomArrayList<WinningLineInfo> currentWinningLines = this.GetReelSet(0).GetCurrentWinningLines();
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.paylineIndex = 0;
			winningLineInfo.winningSymbolCount = phantomArrayList.Count;
			winningLineInfo.SetSymbolsInPayline(phantomArrayList);
			winningLineInfo.iReelSet = 0;
			winningLineInfo.creditsWon = currentWinningLines[0].creditsWon;
			winningLineInfo.text = currentWinningLines[0].text;
			winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			winningLineInfo.SetWinningHydraSymbol(phantomArrayList.At(0).Clone(false));
			winningLineInfo.GetWinningHydraSymbol().SetIsScatterSymbol(true);
			// Fixed colour for the bonus paybox.
			winningLineInfo.payboxColor = new PhantomColor(0.9411765f, 0.15294118f, 0.47843137f, 1f);
			// Each bonus cell becomes both a symbol of interest and a winning position, so it is
			// highlighted.
			for (int pos = 0; pos < phantomArrayList.Size(); pos++)
			{
				SlotSymbolPosition symbolPosition = phantomArrayList[pos].SymbolPosition;
				winningLineInfo.AddSymbolOfInterest(symbolPosition.reel, symbolPosition.row);
				winningLineInfo.AddSlotSymbolPositionForWinningSymbol(symbolPosition);
			}

			currentWinningLines.Clear();
			currentWinningLines.Add(winningLineInfo);
			// Advances any queued sounds once.
			this._sprite_Sounds.Update();
		}

		private void ShowBonusGuarantee()
		{
			this._sprite_BonusGuarantee.Update();
			this._sprite_BonusGuarantee.Draw();
		}

		private void ShowBonusGuaranteeIcon()
		{
			this._sprite_BonusGuaranteeIcon.Update();
			this._sprite_BonusGuaranteeIcon.Draw();
		}

		/// <summary>
		/// Reels 0 to 5 map to coordinate rects 2 to 7.
		/// </summary>
		private PhantomRect GetRectForReel(int iReelID)
		{
			return this._assetMap.coordLoader_ReelRainbows.GetRect(2 + iReelID);
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// The intro/outro sample is the first free-spin music. StartFreeSpinsMusic later swaps
			// it for the loop.
			this.pSlotCelebrationManager.SetFreeSpinsMusic(this._assetMap.sample_RainbowReelsIntroOutro);
			(this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).VolumeDuringFSBangups = 100f;
			(this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).CanChangeFreeSpinsVolumeDelegate = this.CanChangeVolumeDuringFSBangups;
			(this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetFreeSpinMusicFadeInDuration(0f);
		}

		protected override void InitPaylineConfigData()
		{
			this.pPaylineConfigData = new PaylineConfigData(this._assetMap.GetTextAssetData("PaylineConfiguration_80_Lines"));
		}

		/// <summary>
		/// The base set gets a 600 value in the renderer constructor and a 1500 cycle rate. The
		/// free-spin set gets 225 and 450 with a dynamic rate. The shadow size scalar is 10/2048 by
		/// 12.5/1440, and both bonus symbols use the bonus shadow texture.
		/// </summary>
		private HydraSymbolScalingPaylineRenderer SetupPaylineRenderer(int reelSetID)
		{
			PhantomTexture texture_Shadow = this._assetMap.texture_Shadow;
			float x = 10.0f / 2048.0f;
			float y = 12.5f / 1440.0f;
			PhantomPoint sizeScalar = new PhantomPoint(x, y);
			HydraSymbolScalingPaylineRenderer hydraSymbolScalingPaylineRenderer = new HydraSymbolScalingPaylineRenderer(this.GetGlobalReelframeScale, this.pWinstack, 1.05f, (reelSetID == 0) ? 600f : 225f, new PhantomPoint(0.5f, 0.83f), texture_Shadow, null, null, sizeScalar);
			hydraSymbolScalingPaylineRenderer.SetPaylineCycleRate((reelSetID == 0) ? 1500f : 450f);
			hydraSymbolScalingPaylineRenderer.SetUsesDynamicCycleRate(reelSetID == 1);
			hydraSymbolScalingPaylineRenderer.SetRenderSymbolsOrder(false);
			hydraSymbolScalingPaylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
			hydraSymbolScalingPaylineRenderer.SetCustomShadowTextureForSymbol(this._symbols[11], this._assetMap.texture_BonusShadow);
			hydraSymbolScalingPaylineRenderer.SetCustomShadowTextureForSymbol(this._symbols[37], this._assetMap.texture_BonusShadow);
			return hydraSymbolScalingPaylineRenderer;
		}

		/// <summary>
		/// After the base skill stop, hides every landing sprite and clears the landing buffer's
		/// queued wait. It also ends the fade actions on symbols recorded in _symbolList_Overlays,
		/// so no landing effect outlives the forced stop.
		/// </summary>
		public override void DoSkillStop()
		{
			base.DoSkillStop();
			this.ResetLandedBonusSymbols();
			this._sprite_LandingBuffer.ClearActionsQueue();
			foreach (HydraSymbol item in this._symbolList_Overlays)
			{
				item.EndAllActions();
			}
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			this.assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}

		/// <summary>
		/// Spin start resets all per-spin state: winning lines, summary-line flags, bonus count,
		/// guarantee bell and guarantee use, trigger flag. It also sets the active set's cycle
		/// rate: 1500 for set 0, 450 for set 1.
		/// </summary>
		public override void HandleSpinStarted(SlotEvent e)
		{
			// Cleared before the base call so the previous spin's full-screen state does not carry
			// into this spin.
			this._bIsFullScreenWilds = false;
			base.HandleSpinStarted(e);
			if (!this.IsDoingFreeSpins && this.bUseBonusGuarantee)
			{
				this.bUseBonusGuarantee = false;
			}

			this.currentSpinWinningLines.Clear();
			this._bAddedWinningLines = false;
			this.ResetLandedBonusSymbols();
			this._iNumBonusSymbolsLanded = 0;
			this._bFirstPaylineCycle = true;
			this._bHasPlayedGuaranteeBell = false;
			// Fading in pays and fading out the logo is switched off here. InitFSTransOut switches
			// it back on.
			this._winStack.ShouldFadeInPaysAndFadeOutLogo = false;
			this.bUseBonusGuarantee = false;
			this._bHasTriggeredFreeSpins = false;
			int appropriateReelSet = this.GetAppropriateReelSet();
			this.ChangePaylineCycleRate(appropriateReelSet, (appropriateReelSet == 0) ? 1500f : 450f);
		}

		public override void HandleSpinEnded(SlotEvent e)
		{
			// Takes the active set's lines before the base handler runs.
			this.currentSpinWinningLines = this.GetReelSet(this.GetAppropriateReelSet()).GetCurrentWinningLines();
			base.HandleSpinEnded(e);
		}

		/// <summary>
		/// Clears every reel's double-wide flag, runs the base setup, then scans the set that
		/// matches the mode: 1 in free spins, 0 otherwise.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			for (int i = 0; i < this._bSimultaneousReel.Length; i++)
			{
				this._bSimultaneousReel[i] = false;
			}

			base.SetupPostSpinVariables();
			this.PopulateLandedSymbolArray(this.IsDoingFreeSpins ? 1 : 0);
		}

		/// <summary>
		/// Reads the 24 visible cells of the given set. Wild indices are counted, and in free spins
		/// any reel holding a left-half symbol is flagged. For example, symbol 21 on reel 3 flags
		/// reel 3, so when reel 2 lands, reels 3 and 4 are stopped together.
		/// </summary>
		private void PopulateLandedSymbolArray(int reelSetID)
		{
			int wildCount = 0;
			bool leftHalfOnFirstReel = false;
			for (int reelID = 0; reelID < 6; reelID++)
			{
				for (int rowID = 1; rowID <= 4; rowID++)
				{
					HydraSymbol hydraSymbolImage = this.pListReelSets.At(reelSetID).GetHydraSymbolImage(reelID, rowID);
					int index = hydraSymbolImage.GetIndex();
					if (this._iWildSymbolIndexes.Contains(index))
					{
						wildCount++;
					}

					if (this.IsDoingFreeSpins && this._iLeftSymbolHalves.IndexOf(index) != -1)
					{
						this._bSimultaneousReel[reelID] = true;
						if (reelID == 0)
						{
							leftHalfOnFirstReel = true;
						}
					}
				}
			}

			// Adds the flagged reels to _iNumLargeSymbols, which is only zeroed in
			// ResetSpinBasedVariables.
			for (int i = 0; i < 6; i++)
			{
				if (this._bSimultaneousReel[i])
				{
					this._iNumLargeSymbols++;
				}
			}

			// A left half on reel 0 cannot be caught by an earlier landing, so reels 0 and 1 are
			// stopped now with the first-reel duration and reel 2 is recorded.
			if (leftHalfOnFirstReel)
			{
				this.StopTwoReelsSimultaneously(reelSetID, 0, 1, 2, this.fFirstReelSpinDuration);
			}

			// 24 wild matches means every cell of the six-by-four grid is wild.
			if (wildCount == 24)
			{
				this._bIsFullScreenWilds = true;
			}
		}

		/// <summary>
		/// Stops both reels with the same duration and records the first, second and following reel
		/// in _iReelIndicesToStop without duplicates. The following reel is only recorded, not
		/// stopped. For example, (0, 1, 2) on an empty list gives [0, 1, 2].
		/// </summary>
		private void StopTwoReelsSimultaneously(int reelSetID, int nFirstReel, int nSecondReel, int nReelAfterDoubleWideSymbol, float spinDuration)
		{
			this.pListReelSets.At(reelSetID).StopReel(nFirstReel, spinDuration);
			this.pListReelSets.At(reelSetID).StopReel(nSecondReel, spinDuration);
			if (!this._iReelIndicesToStop.Contains(nFirstReel))
			{
				this._iReelIndicesToStop.Add(nFirstReel);
			}

			if (!this._iReelIndicesToStop.Contains(nSecondReel))
			{
				this._iReelIndicesToStop.Add(nSecondReel);
			}

			if (!this._iReelIndicesToStop.Contains(nReelAfterDoubleWideSymbol))
			{
				this._iReelIndicesToStop.Add(nReelAfterDoubleWideSymbol);
			}
		}

		/// <summary>
		/// Clears all winning lines and builds two lines covering all 24 cells. Pass 0 is a
		/// zero-credit aggregation line. Pass 1 is a combination line paying the model's
		/// full-screen pay times the total bet including the feature bet; a pay of 50 on a total
		/// bet of 300 gives 15000. The lines are cleared first, so repeated calls do not stack
		/// copies.
		/// </summary>
		private void DoFullScreenWildPay(int reelSetID)
		{
			this.GetReelSet(reelSetID).ClearWinningLines();
			this.ClearWinningLines();
			PhantomArrayList<WinningLineInfo> currentWinningLines = this.GetReelSet(reelSetID).GetCurrentWinningLines();
			currentWinningLines.Clear();
			for (int pass = 0; pass < 2; pass++)
			{
				WinningLineInfo winningLineInfo = new WinningLineInfo();
				PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
				for (int reelID = 0; reelID < 6; reelID++)
				{
					for (int rowID = 1; rowID <= 4; rowID++)
					{
						HydraSymbol hydraSymbolImage = this.pListReelSets.At(reelSetID).GetHydraSymbolImage(reelID, rowID);
						phantomArrayList.Add(hydraSymbolImage);
						winningLineInfo.AddSymbolOfInterest(reelID, rowID);
						winningLineInfo.AddSlotSymbolPositionForWinningSymbol(hydraSymbolImage.SymbolPosition);
					}
				}

				winningLineInfo.iReelSet = reelSetID;
				winningLineInfo.winningSymbolCount = phantomArrayList.Size();
				winningLineInfo.SetSymbolsInPayline(phantomArrayList);
				winningLineInfo.SetWinningHydraSymbol(phantomArrayList.At(0).Clone(false));
				winningLineInfo.GetWinningHydraSymbol().SetIsScatterSymbol(true);
				winningLineInfo.payboxColor = new PhantomColor(0f, 0f, 0f, 1f);
				winningLineInfo.paylineIndex = 0;
				winningLineInfo.winningLineType = (pass == 0) ? WinningLineTypes.AGGREGATION : WinningLineTypes.COMBINATION;
				winningLineInfo.paylineCombinations = 1;
				winningLineInfo.creditsWon = ((pass == 1) ? ((this.mathModel as ReelRainbowsMathModel).GetFullScreenWildPay() * this.GetTotalBetAmount(true)) : 0L);
				// Only the paying pass gets text. The formatter's fourth argument is whether bet
				// per line is at least 100.
				winningLineInfo.text = ((pass == 1) ? ("Scatter Pay: " + HydraUtil.GetFormattedNumberStringFromPennies(winningLineInfo.creditsWon, true, this.m_iBetPerLine >= 100, false, 1, this.ShowAsCash)) : string.Empty);
				currentWinningLines.PushBack(winningLineInfo);
			}
		}

		/// <summary>
		/// After the base handler, scans the reel's four visible rows. Each bonus symbol (11 or 37)
		/// raises _iNumBonusSymbolsLanded, whether or not it animates. Landing effects start after
		/// the bounce delay, and are skipped during a skill stop.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			float landingTime = HydraTime.Time + this._fBounceDuration;
			for (int rowID = 1; rowID < 5; rowID++)
			{
				HydraSymbol hydraSymbolImage = this.GetReelSet(reelSetID).GetHydraSymbolImage(reelID, rowID);
				if (hydraSymbolImage.GetIndex() == 11 || hydraSymbolImage.GetIndex() == 37)
				{
					if (!this.m_bDoingSkillStop)
					{
						// Base game: reels 0 to 3 always animate, reel 4 needs at least one
						// earlier bonus, reel 5 needs at least two. Free spins:
						// ShouldBonusSymbolAnimateInFS decides, and nothing animates once two
						// reels hold double-wide symbols. The count rises inside the row loop, so
						// a second bonus on the same reel sees the first.
						if ((!this.IsDoingFreeSpins && (reelID < 4 || (reelID == 4 && this._iNumBonusSymbolsLanded > 0) || (reelID == 5 && this._iNumBonusSymbolsLanded > 1))) || (this.IsDoingFreeSpins && this.ShouldBonusSymbolAnimateInFS(reelID) && this._iNumLargeSymbols < 2))
						{
							this.FadeLandedBonusSymbol(hydraSymbolImage, this._fBonusLandingDuration * 0.95f, landingTime);
							this.DoBonusSymbolLanding(reelID, this.GetReelSet(reelSetID).GetReel(reelID).GetSymbolMidPosition(rowID), landingTime);
						}
					}

					this._iNumBonusSymbolsLanded++;
				}
			}

			// Only reels 0 to 4 stop another reel. Trace with a left half on reel 0 in free spins:
			// the list starts as [0, 1, 2]. Reel 0 lands, giving [1, 2], and nothing is stopped.
			// Reel 1 lands, giving [2], so reel 2 is stopped and the list is cleared.
			if (reelID + 1 < 6)
			{
				if (this.IsDoingFreeSpins && this._iReelIndicesToStop.Contains(reelID))
				{
					this._iReelIndicesToStop.Remove(reelID);
				}

				// A left half on the next reel pairs it with the one after, and the reel beyond
				// that is recorded.
				if (this._bSimultaneousReel[reelID + 1] && this.IsDoingFreeSpins)
				{
					this.StopTwoReelsSimultaneously(reelSetID, reelID + 1, reelID + 2, reelID + 3, 150f);
				}
				else
				{
					// The default is the next reel. A single leftover recorded reel replaces it,
					// and with two or more recorded the paired stop already covers them, so
					// nothing is stopped.
					int nextReelToStop = reelID + 1;
					if (this._iReelIndicesToStop.Count == 1)
					{
						nextReelToStop = this._iReelIndicesToStop[0];
						this._iReelIndicesToStop.Clear();
					}

					if (this._iReelIndicesToStop.Count < 2)
					{
						this.pListReelSets.At(reelSetID).StopReel(nextReelToStop, 150f);
					}
				}
			}

			// A free-spin retrigger is decided only when the last reel lands. The base trigger
			// flag is set as soon as the count passes two on any reel.
			if (reelID == 5 && this.IsDoingFreeSpins && this._iNumBonusSymbolsLanded > 2)
			{
				this.bHasRetriggered = true;
			}
			else if (!this.IsDoingFreeSpins && this._iNumBonusSymbolsLanded > 2)
			{
				this._bHasTriggeredFreeSpins = true;
			}
		}

		/// <summary>
		/// Reels 0 and 1 always animate. Reel 2 is held back while reel 3 or 4 has a double-wide
		/// symbol and no bonus has landed. Reel 3 is held back while reel 4 has one and fewer than
		/// two have landed. Reels 4 and 5 need at least one and two earlier bonuses, as in the base
		/// game.
		/// </summary>
		private bool ShouldBonusSymbolAnimateInFS(int reelID)
		{
			switch (reelID)
			{
				case 0:
				case 1:
					return true;
				case 2:
					return !((this._bSimultaneousReel[3] || this._bSimultaneousReel[4]) && this._iNumBonusSymbolsLanded < 1);
				case 3:
					return !(this._bSimultaneousReel[4] && this._iNumBonusSymbolsLanded < 2);
				case 4:
					return this._iNumBonusSymbolsLanded > 0;
				case 5:
					return this._iNumBonusSymbolsLanded > 1;
				default:
					return false;
			}
		}

		/// <summary>
		/// Also caches the result for the count-up text. AddFreeSpinsBonusToQueue calls this before
		/// the intro reads _iFSAwarded.
		/// </summary>
		protected override int GetNumberOfFreeSpinsAwarded()
		{
			this._iFSAwarded = this.mathModel.GetNumberOfInitialFreeSpins(this._iNumBonusSymbolsLanded);
			return this._iFSAwarded;
		}

		/// <summary>
		/// Places this reel's landing sprite on the symbol and shows and starts it at fTime. It
		/// queues the trigger sound indexed by how many bonus symbols had landed before this one,
		/// so the first plays index 0. It then resets the landing buffer to one wait of the landing
		/// duration and hides the sprite when that ends.
		/// </summary>
		private void DoBonusSymbolLanding(int reelID, PhantomPoint pPoint, float fTime)
		{
			this._assetMap.sprites_BonusLanding[reelID].SetMidPosition(pPoint);
			this._assetMap.sprites_BonusLanding[reelID].QueueFade(fTime, 0f, 1f, 0f);
			this._assetMap.sprites_BonusLanding[reelID].QueueStartAnimation(fTime);
			this._sprite_Sounds.QueuePlaySound(fTime, this.pAssetMap_Blade.pSamples_BladeBonusTrigs[this._iNumBonusSymbolsLanded]);
			// Clearing first means the buffer only tracks the most recent landing, which always
			// ends last.
			this._sprite_LandingBuffer.ClearActionsQueue();
			this._sprite_LandingBuffer.QueueDummyAction(fTime, this._fBonusLandingDuration);
			fTime += this._fBonusLandingDuration;
			this._assetMap.sprites_BonusLanding[reelID].QueueFade(fTime, 1f, 0f, 0f);
		}

		/// <summary>
		/// Queues two fade actions on the symbol, one at fCurrentTime and one fDuration later. It
		/// records the symbol so DoSkillStop can end them. HandleReelLandedEvent passes 95% of the
		/// landing duration.
		/// </summary>
		public void FadeLandedBonusSymbol(HydraSymbol pSymbol, float fDuration, float fCurrentTime)
		{
			pSymbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fCurrentTime, 0f, 1f, 0f, 0f));
			pSymbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fCurrentTime + fDuration, 0f, 0f, 1f, 0f));
			this._symbolList_Overlays.Add(pSymbol);
		}

		/// <summary>
		/// Clears, stops and hides every per-reel landing sprite. Used at spin start and on skill
		/// stop.
		/// </summary>
		private void ResetLandedBonusSymbols()
		{
			for (int i = 0; i < this._assetMap.sprites_BonusLanding.Length; i++)
			{
				this._assetMap.sprites_BonusLanding[i].ClearActionsQueue();
				this._assetMap.sprites_BonusLanding[i].StopAnimation();
				this._assetMap.sprites_BonusLanding[i].SetFadeLevel(0f);
			}
		}

		private void SortWinningLinesForTransIn()
		{
		}

		/// <summary>
		/// A null array is ignored. Each element is updated in order.
		/// </summary>
		public void UpdateAssetArray(PhantomSprite[] pSprites)
		{
			if (pSprites != null)
			{
				for (int i = 0; i < pSprites.Length; i++)
				{
					pSprites[i].Update();
				}
			}
		}

		/// <summary>
		/// A null array is ignored. Each element is drawn in order.
		/// </summary>
		public void RenderAssetArray(PhantomSprite[] pSprites)
		{
			if (pSprites != null)
			{
				for (int i = 0; i < pSprites.Length; i++)
				{
					pSprites[i].Draw();
				}
			}
		}

		private void UpdateGameHeader()
		{
			this._winStack.Update();
		}

		private void RenderGameHeader()
		{
			this._winStack.Draw();
			this._assetMap.sprite_FSAwarded.Draw();
			this._assetMap.sprite_FSCountUp.Draw();
			this._assetMap.sprite_PressStart.Draw();
			this._assetMap.sprite_BonusTriggered.Draw();
		}

		/// <summary>
		/// Each frame checks whether ducked music can come back. The header is updated except while
		/// bonus 2 is current, when the trigger sprites are updated instead. The sound queue,
		/// landing buffer and reel frame also advance here.
		/// </summary>
		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			this.CheckFreeSpinMusicMuted();
			if (this.GetCurrentBonusID() != 2)
			{
				this.UpdateGameHeader();
			}
			else
			{
				this._assetMap.sprite_FSTrigger_Font.Update();
				this._assetMap.sprite_FSTrigger_WinningPays.Update();
			}

			this._sprite_Sounds.Update();
			this._sprite_LandingBuffer.Update();
			this._assetMap.sprite_Reel_Frame.Update();
		}

		/// <summary>
		/// The retrigger sprite is always drawn and stays invisible unless a retrigger faded it in.
		/// While a guaranteed win is counting up, the guarantee image is shown, and the bell plays
		/// once per spin because HandleSpinStarted resets its flag.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			this._assetMap.sprite_Retrigger.Draw();
			if (this.bUseBonusGuarantee && this.pSlotCelebrationManager.IsWinAmountAdjusting())
			{
				if (!this._bHasPlayedGuaranteeBell)
				{
					this._assetMap.sample_BoxingBell.Play();
					this._bHasPlayedGuaranteeBell = true;
				}

				this.ShowBonusGuarantee();
			}
		}

		/// <summary>
		/// Mirrors UpdateGameOverlayLayer: reel frame first, then either the header or, during
		/// bonus 2, the trigger sprites.
		/// </summary>
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			this._assetMap.sprite_Reel_Frame.Draw();
			if (this.GetCurrentBonusID() != 2)
			{
				this.RenderGameHeader();
			}
			else
			{
				this._assetMap.sprite_FSTrigger_WinningPays.Draw();
				this._assetMap.sprite_FSTrigger_Font.Draw();
			}
		}

		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
			this.UpdateAssetArray(this._assetMap.sprites_BonusLanding);
		}

		/// <summary>
		/// The guarantee icon is drawn before the base overlay, so symbol overlays appear on top of
		/// it. Landing sprites are drawn after.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			if (this.bUseBonusGuarantee && this.pSlotCelebrationManager.IsWinAmountAdjusting())
			{
				this.ShowBonusGuaranteeIcon();
			}

			base.RenderSymbolOverlayLayer();
			this.RenderAssetArray(this._assetMap.sprites_BonusLanding);
		}

		/// <summary>
		/// Before each spin, reloads any reel whose rainbow state changed, then empties the
		/// per-spin overlay list, large-symbol count and stop list.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			this.UpdateReelsForRainbowStrips();
			this._symbolList_Overlays.Clear();
			this._iNumLargeSymbols = 0;
			this._iReelIndicesToStop.Clear();
		}

		protected override void Dispose()
		{
			base.Dispose();
			this._winStack.Destroy();
		}

		/// <summary>
		/// Reads the current set's reel probabilities and reloads only the reels that the model
		/// reports as having changed rainbow state in the current mode, using each reel's
		/// probability array length as the strip size.
		/// </summary>
		protected void UpdateReelsForRainbowStrips()
		{
			int bonusSetID = this.GetAppropriateReelSet();
			int[][] reelProbsForSet = (this.mathModel as ReelRainbowsMathModel).GetReelProbsForSet(bonusSetID);
			for (int reelID = 0; reelID < 6; reelID++)
			{
				if ((this.mathModel as ReelRainbowsMathModel).DidReelChangeRainbowState(reelID, this.IsDoingFreeSpins))
				{
					this.pListReelSets.At(bonusSetID).GetReel(reelID).InitReelStrip(reelProbsForSet[reelID], reelProbsForSet[reelID].Length);
				}
			}
		}

		/// <summary>
		/// Adds a free-spin cheat with fixed stops for set 0, a full-screen-wild cheat and six
		/// "Rainbow Reel" toggle buttons, one per reel, each toggled green at creation.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			int[][][] reelStops = HydraUtil.CreateActiveReelStops(2, 6);
			reelStops[0][0][0] = 31;
			reelStops[0][1][0] = 56;
			reelStops[0][2][0] = 31;
			reelStops[0][3][0] = 15;
			reelStops[0][4][0] = 31;
			reelStops[0][5][0] = 13;
			this.pCheatWindow.ActivateFreeSpinCheat(reelStops);
			this.pCheatWindow.AddCustomCheat("FullScreenWild", this.CheatFullScreenWild, false);
			this.pCheatWindow.AddPickemCheatWindow();
			for (int i = 0; i < 6; i++)
			{
				this.pCheatWindow.AddPickemCheatButton("Rainbow Reel " + i, this.CheatSetRainbowReel, 0, false);
				this.pCheatWindow.ToggleButtonGreen(0, i);
			}
		}

		/// <summary>
		/// The event ID serves both as the reel index into the model's cheat state and as the
		/// button to toggle. Strips are rebuilt for the current mode, then reloaded on the reels.
		/// </summary>
		public void CheatSetRainbowReel(ButtonEvent e)
		{
			int eventID = e.eventID;
			(this.mathModel as ReelRainbowsMathModel).bCHEATRainbowReelState[eventID] = !(this.mathModel as ReelRainbowsMathModel).bCHEATRainbowReelState[eventID];
			(this.mathModel as ReelRainbowsMathModel).UpdateReelStripsForCheating(this.IsDoingFreeSpins);
			this.UpdateReelsForRainbowStrips();
			this.pCheatWindow.ToggleButtonGreen(0, eventID);
		}

		/// <summary>
		/// Ignored during free spins or the free-spin test mode. Otherwise it moves each reel of
		/// the active set to a fixed position and hands the same stops to the cheat so the next
		/// spin lands there.
		/// </summary>
		private void CheatFullScreenWild(ButtonEvent e)
		{
			if (this.IsDoingFreeSpins || this.bTestFreeSpins)
			{
				return;
			}

			int[][] reelStop = new int[6][];
			reelStop[0] = new int[1];
			reelStop[1] = new int[1];
			reelStop[2] = new int[1];
			reelStop[3] = new int[1];
			reelStop[4] = new int[1];
			reelStop[5] = new int[1];
			HydraReelSet hydraReelSet = this.pListReelSets.At(this.GetAppropriateReelSet());
			reelStop[0][0] = 34;
			reelStop[1][0] = 3;
			reelStop[2][0] = 1;
			reelStop[3][0] = 0;
			reelStop[4][0] = 60;
			reelStop[5][0] = 60;
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				hydraReelSet.GetReel(i).SetReelPosition(reelStop[i][0]);
			}

			this.pListReelSets.At(this.GetAppropriateReelSet()).CheatAllReels(reelStop);
			this.pListReelSets.At(this.GetAppropriateReelSet()).SetReelsToCheat();
		}

		/// <summary>
		/// Insta spins cycle every 5, free spins every 450, base spins every 1500.
		/// </summary>
		public override float GetPaylineCycleInterval()
		{
			if (this.bInstaSpinsEnabled)
			{
				return 5.0f;
			}

			if (this.IsDoingFreeSpins)
			{
				return 450.0f;
			}

			return 1500.0f;
		}

		protected override bool GameDoesRetriggerFreeSpins()
		{
			return true;
		}

		protected override bool GameDoesDoTransIn()
		{
			return true;
		}

		protected override bool GameDoesDoTransOut()
		{
			return true;
		}

		/// <summary>
		/// Loads the free-spin samples, hides the win stack at once and starts the intro timeline
		/// from now.
		/// </summary>
		protected override void InitFSTransIn()
		{
			float time = HydraTime.Time;
			this.pSlotCelebrationManager.InitFreeSpinSamples(this._assetMap.sample_RainbowReelsIntroOutro, null, null);
			this._winStack.Fade(false, 0f);
			this.DoFSTransIn(time);
		}

		/// <summary>
		/// Timeline from t: "bonus triggered" fades in, then out at t+1000. From t+1150 the
		/// count-up shows 1 to N, one step every 150, each with a sound. One step is taken back so
		/// the timer fires on the last number. For N = 8 the last number shows at t+2200, so
		/// ExitTransIn runs after 2200. For N = 0 the delay is 1000.
		/// </summary>
		private void DoFSTransIn(float fTime)
		{
			float time = fTime;
			float countUpStep = 150f;
			// Arms the click that can stop the count-up early in UpdateFSTransIn.
			this._bAllowClickThroughFSCountUp = true;
			this._assetMap.sprite_BonusTriggered.QueueFade(time, 0f, 1f, 150f);
			time += 1000f;
			this._assetMap.sprite_BonusTriggered.QueueFade(time, 1f, 0f, 150f);
			time += 150f;
			this._assetMap.sprite_FSAwarded.QueueFade(time, 0f, 1f, 0f);
			this._assetMap.sprite_FSCountUp.QueueFade(time, 0f, 1f, 0f);
			for (int spinCount = 1; spinCount <= this._iFSAwarded; spinCount++)
			{
				this._assetMap.sprite_FSCountUp.QueueChangeText(time, spinCount.ToString());
				this._sprite_Sounds.QueuePlaySound(time, this.assetMap_HydraBase.pSample_menuup);
				time += countUpStep;
			}

			time -= countUpStep;
			if (!this.bInstaSpinsEnabled)
			{
				HydraTime.StartTimer(time - fTime, false, this._timerID_TransInTimer, null);
			}
			else
			{
				this.ExitTransIn();
			}
		}

		/// <summary>
		/// One pulse of the prompt: fades in over 500, then out over 500. The flash timer's 1000
		/// interval matches one full pulse.
		/// </summary>
		private void FlashPressToStart()
		{
			float time = HydraTime.Time;
			this._assetMap.sprite_PressStart.QueueFade(time, 0f, 1f, 500f);
			time += 500f;
			this._assetMap.sprite_PressStart.QueueFade(time, 1f, 0f, 500f);
		}

		private void StartFlashTimer()
		{
			HydraTime.StartTimer(1000f, true, this._timerID_FlashTimer, null);
		}

		/// <summary>
		/// Opens the second click in UpdateFSTransIn, the one that enters free spins.
		/// </summary>
		private void AllowClickThrough()
		{
			this._bAllowEnterFreeSpins = true;
		}

		/// <summary>
		/// Hides every intro sprite, stops the flashing, then runs one UpdateFSTransIn pass so the
		/// new fade levels are applied.
		/// </summary>
		private void FreeSpinsTransitionCleanUp()
		{
			this._assetMap.sprite_FSCountUp.SetFadeLevel(0f);
			this._assetMap.sprite_FSAwarded.SetFadeLevel(0f);
			this._assetMap.sprite_BonusTriggered.SetFadeLevel(0f);
			this._assetMap.sprite_PressStart.ClearActionsQueue();
			this._assetMap.sprite_PressStart.SetFadeLevel(0f);
			HydraTime.StopTimer(this._timerID_FlashTimer, false);
			this.UpdateFSTransIn();
		}

		/// <summary>
		/// Ends the count-up: pending count-up sounds and fades are dropped, the awarded count is
		/// shown in full, and one prompt pulse is queued. Clicks to enter are allowed after 10, or
		/// at once with insta spins.
		/// </summary>
		private void ExitTransIn()
		{
			float startTime = HydraTime.Time;
			float time = startTime;
			HydraTime.StopTimer(this._timerID_FlashTimer, false);
			this._sprite_Sounds.ClearActionsQueue();
			this._assetMap.sprite_BonusTriggered.ClearActionsQueue();
			this._assetMap.sprite_BonusTriggered.SetFadeLevel(0f);
			this._assetMap.sprite_FSAwarded.ClearActionsQueue();
			this._assetMap.sprite_FSAwarded.SetFadeLevel(1f);
			this._assetMap.sprite_FSCountUp.ClearActionsQueue();
			this._assetMap.sprite_FSCountUp.SetFadeLevel(1f);
			this._assetMap.sprite_FSCountUp.QueueChangeText(time, this._iFSAwarded.ToString());
			this._assetMap.sprite_PressStart.QueueFade(time, 0f, 1f, 500f);
			this._assetMap.sprite_PressStart.QueueFade(time + 500f, 1f, 0f, 500f);
			if (!this.bInstaSpinsEnabled)
			{
				// The interval is time − startTime, which is 0, so the press-to-start flashing
				// starts immediately.
				HydraTime.StartTimer(time - startTime, false, this._timerID_PressToStartTimer, null);
				HydraTime.StartTimer(10f, false, this._timerID_AllowClickTimer, null);
			}
			else
			{
				this.AllowClickThrough();
			}
		}

		/// <summary>
		/// Starts the intro music and, 7000 later, swaps it for the loop. The prompt and count-up
		/// are hidden at once. Without insta spins the logo fades in and the payout check follows
		/// after 1000.
		/// </summary>
		private void EnterFreeSpins()
		{
			float time = HydraTime.Time;
			HydraTime.StopTimer(this._timerID_FlashTimer, true);
			this.pSlotCelebrationManager.StartFreeSpinMusic();
			HydraTime.StartTimer(7000f, false, this._timerID_FreeSpinsMusic, null);
			this._assetMap.sprite_PressStart.ClearActionsQueue();
			this._assetMap.sprite_PressStart.QueueFade(time, 1f, 0f, 0f);
			this._assetMap.sprite_FSAwarded.QueueFade(time, 1f, 0f, 0f);
			this._assetMap.sprite_FSCountUp.QueueFade(time, 1f, 0f, 0f);
			if (!this.bInstaSpinsEnabled)
			{
				this._winStack.FadeLogo(true, 250f);
				HydraTime.StartTimer(1000f, false, this._timerID_PayoutStatusTimer, null);
			}
			else
			{
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Adds 8 spins when exactly three bonus symbols landed and 20 for any other count. Four
		/// bonus symbols therefore give 20. Layer 10 of the retrigger animation shows the matching
		/// number sprite, plays for 2500 and fades. The payout check follows 100 later, 2600 in
		/// all.
		/// </summary>
		protected override void InitFSRetrigger()
		{
			float startTime = HydraTime.Time;
			float time = startTime;
			this.pAssetMap_Blade.pSample_Bells.Play();
			this.m_iNumberOfFreeSpins += ((this._iNumBonusSymbolsLanded == 3) ? 8 : 20);
			this._assetMap.sprite_Retrigger.GetAEComp().ReplaceLayerWithPhantomSprite(10, (this._iNumBonusSymbolsLanded == 3) ? this._assetMap.sprite_8FS : this._assetMap.sprite_20FS, false);
			this._assetMap.sprite_Retrigger.QueueFade(time, 0f, 1f, 0f);
			this._assetMap.sprite_Retrigger.QueueStartAnimation(time);
			time += 2500f;
			this._assetMap.sprite_Retrigger.QueueStopAnimation(time);
			this._assetMap.sprite_Retrigger.QueueFade(time, 1f, 0f, 0f);
			time += 100f;
			if (!this.bInstaSpinsEnabled)
			{
				HydraTime.StartTimer(time - startTime, false, this._timerID_PayoutStatusTimer, null);
			}
			else
			{
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// The start time is taken before the base call so the outro sounds queue from the moment
		/// the exit began. With a guarantee, the free-spin win is counted up rather than shown
		/// instantly.
		/// </summary>
		protected override void InitFSTransOut()
		{
			float time = HydraTime.Time;
			base.InitFSTransOut();
			if (this.bUseBonusGuarantee)
			{
				(this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).ShouldCountUpFreeSpinsInstantly = false;
				(this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).DoSpoofFreeSpinOffsetCountup(this.m_i64FreeSpinWinAmount, this.GetTotalBetAmount(true), HydraTime.Time);
			}

			this._winStack.Reset(true);
			this._winStack.Update();
			// Switched back on for base spins after being off for the whole spin and transition.
			this._winStack.ShouldFadeInPaysAndFadeOutLogo = true;
			// Hands control back to the base set and background, stops the music and celebrations
			// and pays any remaining credits before the payout check.
			this.CalibrateReelSet(this.GetReelSet(0), true);
			this.CalibrateReelSet(this.GetReelSet(1), false);
			this.spriteReelPlate = this._assetMap.sprite_BG_Bkg;
			this.pSlotCelebrationManager.StopFreeSpinMusic(0f);
			this.pSlotCelebrationManager.AwardRemainingCredits();
			this.pSlotCelebrationManager.StopCreditCounterLoop();
			this.pSlotCelebrationManager.StopCelebrations();
			if (!this.bInstaSpinsEnabled)
			{
				this._sprite_Sounds.QueuePlaySound(time, this._assetMap.sample_RainbowReelsShortOutro);
				this._sprite_Sounds.QueuePlaySound(time, this._assetMap.sample_SynthFlourish2);
				this._sprite_Sounds.QueuePlaySound(time, this._assetMap.sample_CymbalSwellFast);
				HydraTime.StartTimer(100f, false, this._timerID_PayoutStatusTimer, null);
			}
			else
			{
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Points the current-spin lines at base set 0's winning lines.
		/// </summary>
		private void SetupFSTransOutWinningLines()
		{
			this.currentSpinWinningLines = this.GetReelSet(0).GetCurrentWinningLines();
		}

		/// <summary>
		/// Runs each frame of the intro. On mouse-up, or every frame with insta spins, an armed
		/// count-up click stops the trans-in timer, and a later click enters free spins once
		/// AllowClickThrough has run. With insta spins, ExitTransIn has already called
		/// AllowClickThrough, so the next frame enters free spins.
		/// </summary>
		protected override void UpdateFSTransIn()
		{
			this._sprite_Sounds.Update();
			this._assetMap.sprite_FSAwarded.Update();
			this._assetMap.sprite_PressStart.Update();
			this._assetMap.sprite_FSCountUp.Update();
			this._assetMap.sprite_BonusTriggered.Update();
			this._winStack.Update();
			if (PhantomUtil.IsMouseButtonUp() || this.bInstaSpinsEnabled)
			{
				if (this._bAllowClickThroughFSCountUp)
				{
					HydraTime.StopTimer(this._timerID_TransInTimer, true);
					this._bAllowClickThroughFSCountUp = false;
				}
			}

			if (PhantomUtil.IsMouseButtonUp() || this.bInstaSpinsEnabled)
			{
				if (this._bAllowEnterFreeSpins)
				{
					this._bAllowEnterFreeSpins = false;
					this.EnterFreeSpins();
				}
			}
		}

		/// <summary>
		/// Swaps the intro music for the loop. If a big win is ducking the music, the loop is faded
		/// out at once so it stays silent until CheckFreeSpinMusicMuted fades it back in.
		/// </summary>
		private void StartFreeSpinsMusic()
		{
			this.pSlotCelebrationManager.StopFreeSpinMusic(0f);
			this.pSlotCelebrationManager.SetFreeSpinsMusic(this._assetMap.sample_RainbowReelsBonusMusicLoop);
			this.pSlotCelebrationManager.StartFreeSpinMusic();
			if (this._bFreeSpinMusicMuted)
			{
				this.pSlotCelebrationManager.FadeOutFreeSpinMusic(0f, 0);
			}
		}

		protected override void UpdateFSRetrigger()
		{
			this._assetMap.sprite_Retrigger.Update();
			this._sprite_Sounds.Update();
		}

		protected override void UpdateFSTransOut()
		{
			this._winStack.Update();
			this._sprite_Sounds.Update();
		}

		/// <summary>
		/// After the base entries, queues in order: the landing wait (ID 0) if a landing animation
		/// is still playing, a retrigger when free spins see more than two bonus symbols, and the
		/// trigger entry (ID 2) when the base game triggered. The trigger entry gets a zero-credit
		/// aggregation line over the symbol-11 cells of set 0 and shows for 10. That line reads
		/// index 0, so it needs one such cell.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			if (!this._sprite_LandingBuffer.ActionsComplete())
			{
				this.AddBonusToQueue(this._bi_ReelLandingBuffer, theQueue);
			}

			if (this.IsDoingFreeSpins && this._iNumBonusSymbolsLanded > 2)
			{
				this.AddRetriggerBonusToQueue(theQueue);
			}

			if (this._bHasTriggeredFreeSpins)
			{
				PhantomArrayList<HydraSymbol> lineSymbols = this.CreateLandedSymbolList(11, 0);
				this._bi_FreeSpinsTriggered.line = this.CreateWinningLine(lineSymbols, 0, WinningLineTypes.AGGREGATION, 1, 0L, lineSymbols[0]);
				this._bi_FreeSpinsTriggered.fTimeToShowTriggered = 10f;
				this.AddBonusToQueue(this._bi_FreeSpinsTriggered, theQueue);
			}
		}

		/// <summary>
		/// Both amounts are long, so the quotient is truncated before the comparison. A win of 799
		/// on a total bet of 200 gives 3 and returns false, while 800 gives 4 and returns true.
		/// When it returns true, bangup volume fading is set to 0.
		/// </summary>
		private bool CanChangeVolumeDuringFSBangups()
		{
			if (this.GetTotalWinAmount() / this.GetTotalBetAmount(true) >= 4.0f)
			{
				(this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).FreeSpinFadeVolumeDuringBangup = 0;
				return true;
			}

			(this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).FreeSpinFadeVolumeDuringBangup = 100;
			return false;
		}

		/// <summary>
		/// During bonus 0 the game layers keep updating until the landing buffer finishes, then the
		/// payout check runs. During bonus 2 only the layers update, and the timer started in
		/// InitBonus ends it.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			if (this.GetCurrentBonusID() == 0)
			{
				this.UpdateGameLayers();
				if (this._sprite_LandingBuffer.ActionsComplete())
				{
					this.CheckPayoutStatus();
				}
			}
			else if (this.GetCurrentBonusID() == 2)
			{
				this.UpdateGameLayers();
			}
		}

		/// <summary>
		/// When bonus 93 triggers, the base renderer's actions end and the lines on active sets are
		/// cleared.
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			if (this.GetCurrentBonusID() == 93)
			{
				this.GetReelSet(0).GetPaylineRenderer().EndAllActions();
				this.ClearWinningLinesOnActiveSets();
			}
		}

		/// <summary>
		/// For bonus 2, hides the logo, rings the bells and shows the trigger sprites at once. The
		/// payout check follows after 1500, or immediately with insta spins.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			float time = HydraTime.Time;
			if (this.GetCurrentBonusID() == 2)
			{
				this._winStack.FadeLogo(false, 0f);
				this._winStack.Update();
				this.pAssetMap_Blade.pSample_Bells.Play();
				this._assetMap.sprite_FSTrigger_WinningPays.QueueFade(time, 0.0f, 1f, 0.0f);
				this._assetMap.sprite_FSTrigger_Font.QueueFade(time, 0f, 1f, 0f);
				if (!this.bInstaSpinsEnabled)
				{
					HydraTime.StartTimer(1500f, false, this._timerID_PayoutStatusTimer, null);
				}
				else
				{
					this.CheckPayoutStatus();
				}
			}
		}

		/// <summary>
		/// Builds the free-spin entry with ID 92, which also tags reel set 1 in
		/// SetupCollectablesInfo. The spin count comes from GetNumberOfFreeSpinsAwarded, which
		/// caches it for the intro. Winning lines are taken from reel set 0.
		/// </summary>
		protected override void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInformation.iUniqueID = 92;
			bonusInformation.fTimeToShowTriggered = 0.0f;
			bonusInformation.fTimeToTransitionOutOf = 0.0f;
			bonusInformation.m_bUsePayoutTaskQueue = true;
			bonusInformation.iFreeSpinCount = this.GetNumberOfFreeSpinsAwarded();
			bonusInformation.line.winningLineType = this.freeSpinsLineType;
			this.SetWinningLinesForBonus(bonusInformation, 0);
			this.AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// The cast matches SetupPaylineRenderer, which builds this renderer type for both sets.
		/// </summary>
		private void ChangePaylineCycleRate(int iReelSet, float fCycleRate)
		{
			(this.GetReelSet(iReelSet).GetPaylineRenderer() as HydraSymbolScalingPaylineRenderer).SetPaylineCycleRate(fCycleRate);
		}

		/// <summary>
		/// After the first full cycle on a spin that added summary lines, removes the
		/// _iAddedWinningLines lines from the front, where AddAggregatePaylines pushed them. Later
		/// cycles then show only the original lines. The gate reads base set 0's cycling state.
		/// </summary>
		public override void AdvanceWinningLines()
		{
			PhantomArrayList<WinningLineInfo> currentWinningLines = this.GetReelSet(this.GetAppropriateReelSet()).GetCurrentWinningLines();
			if (this._bFirstPaylineCycle && this._bAddedWinningLines && this.HasShownAllWinningPaylines() && this.GetReelSet(0).CyclePaylines)
			{
				for (int i = 0; i < this._iAddedWinningLines; i++)
				{
					currentWinningLines.RemoveAt(0);
				}

				this._bFirstPaylineCycle = false;
			}

			base.AdvanceWinningLines();
		}

		/// <summary>
		/// Groups winning lines by winning symbol, folding tall pieces 12 to 16 into 0 to 4. Each
		/// group gets summed credits, a line count and the union of its paying symbols. For
		/// example, symbol 2 paying 50 on cells a, b, c and symbol 14 paying 30 on cells a, d, e
		/// make group 2 with 80 credits, 2 combinations and cells a to e.
		/// </summary>
		private void AddAggregatePaylines(PhantomArrayList<WinningLineInfo> pLines, int iReelSet)
		{
			int sourceLineCount = 0;
			PhantomArrayList<HydraSymbol> payingSymbols;
			Dictionary<int, PhantomArrayList<HydraSymbol>> symbolsByGroup = new Dictionary<int, PhantomArrayList<HydraSymbol>>();
			Dictionary<int, long> creditsByGroup = new Dictionary<int, long>();
			Dictionary<int, int> lineCountByGroup = new Dictionary<int, int>();
			PhantomArrayList<HydraSymbol> allSymbols = new PhantomArrayList<HydraSymbol>();
			PhantomArrayList<WinningLineInfo> summaryLines = new PhantomArrayList<WinningLineInfo>();
			PhantomArrayList<WinningLineInfo> currentWinningLines = this.GetReelSet(iReelSet).GetCurrentWinningLines();
			this._iAddedWinningLines = 0;
			if (pLines != null)
			{
				for (int lineIndex = 0; lineIndex < pLines.Count; lineIndex++)
				{
					payingSymbols = pLines[lineIndex].GetPayingSymbolsInPayline();
					int baseSymbol = pLines[lineIndex].GetWinningSymbol();
					if (baseSymbol > 11 && baseSymbol < 17)
					{
						baseSymbol -= 12;
					}

					if (symbolsByGroup.ContainsKey(baseSymbol))
					{
						creditsByGroup[baseSymbol] += pLines[lineIndex].creditsWon;
						lineCountByGroup[baseSymbol]++;
						for (int symbolIndex = 0; symbolIndex < payingSymbols.Count; symbolIndex++)
						{
							if (!symbolsByGroup[baseSymbol].Contains(payingSymbols[symbolIndex]))
							{
								symbolsByGroup[baseSymbol].Add(payingSymbols[symbolIndex]);
							}
						}
					}
					else
					{
						symbolsByGroup.Add(baseSymbol, payingSymbols);
						creditsByGroup.Add(baseSymbol, pLines[lineIndex].creditsWon);
						lineCountByGroup.Add(baseSymbol, 1);
					}

					sourceLineCount++;
				}
			}

			// Builds one combination line per group in symbol order. The shown symbol is the first
			// member whose folded index equals the group, and the symbol stays unset if none does.
			// All members are also gathered for the aggregation line.
			for (int baseSymbol = 0; baseSymbol < 17; baseSymbol++)
			{
				bool foundShownSymbol = false;
				if (symbolsByGroup.ContainsKey(baseSymbol))
				{
					WinningLineInfo winningLineInfo = new WinningLineInfo();
					winningLineInfo.paylineIndex = 0;
					winningLineInfo.winningSymbolCount = symbolsByGroup[baseSymbol].Count;
					winningLineInfo.SetSymbolsInPayline(symbolsByGroup[baseSymbol]);
					winningLineInfo.iReelSet = iReelSet;
					winningLineInfo.creditsWon = creditsByGroup[baseSymbol];
					winningLineInfo.winningLineType = WinningLineTypes.COMBINATION;
					winningLineInfo.paylineCombinations = lineCountByGroup[baseSymbol];
					for (int memberIndex = 0; memberIndex < symbolsByGroup[baseSymbol].Count; memberIndex++)
					{
						int memberBaseSymbol = symbolsByGroup[baseSymbol][memberIndex].GetIndex();
						if (memberBaseSymbol > 11 && memberBaseSymbol < 17)
						{
							memberBaseSymbol -= 12;
						}

						if (!foundShownSymbol && memberBaseSymbol == baseSymbol)
						{
							winningLineInfo.SetWinningHydraSymbol(symbolsByGroup[baseSymbol][memberIndex]);
							foundShownSymbol = true;
						}

						winningLineInfo.AddSymbolOfInterest(symbolsByGroup[baseSymbol][memberIndex].SymbolPosition.reel, symbolsByGroup[baseSymbol][memberIndex].SymbolPosition.row);
						winningLineInfo.AddSlotSymbolPositionForWinningSymbol(symbolsByGroup[baseSymbol][memberIndex].SymbolPosition);
					}

					summaryLines.PushFront(winningLineInfo);
					this._iAddedWinningLines++;
					for (int memberIndex = 0; memberIndex < symbolsByGroup[baseSymbol].Count; memberIndex++)
					{
						if (!allSymbols.Contains(symbolsByGroup[baseSymbol][memberIndex]))
						{
							allSymbols.Add(symbolsByGroup[baseSymbol][memberIndex]);
						}
					}
				}
			}

			// Three or four bonus symbols add a combination line over the symbol-11 cells, with
			// credits of total bet times 1001.
			if (this._iNumBonusSymbolsLanded > 2)
			{
				if (this._iNumBonusSymbolsLanded < 5)
				{
					PhantomArrayList<HydraSymbol> lineSymbols = this.CreateLandedSymbolList(11, 0);
					summaryLines.PushFront(this.CreateWinningLine(lineSymbols, 0, WinningLineTypes.COMBINATION, 1, this.GetTotalBetAmount(true) * 1001L, lineSymbols[0]));
					this._iAddedWinningLines++;
					foreach (HydraSymbol item in lineSymbols)
					{
						allSymbols.Add(item);
					}
				}

				for (int lineIndex = 0; lineIndex < currentWinningLines.Size(); lineIndex++)
				{
					if (currentWinningLines[lineIndex].GetWinningHydraSymbol().GetIndex() == 11 && pLines[lineIndex].creditsWon == 0L)
					{
						currentWinningLines.RemoveAt(lineIndex);
					}
				}
			}

			// Sorted by ascending credits, then each line is pushed to the front with credits
			// zeroed. The highest-credit line ends up first, so the credit values only decide
			// order and the bonus line comes before any group line with fewer credits.
			summaryLines.Sort((WinningLineInfo line1, WinningLineInfo line2) => { return line1.creditsWon.CompareTo(line2.creditsWon); });
			for (int summaryIndex = 0; summaryIndex < summaryLines.Count; summaryIndex++)
			{
				summaryLines[summaryIndex].creditsWon = 0L;
				currentWinningLines.PushFront(summaryLines[summaryIndex]);
			}

			// The aggregation line covers every summarized cell and is pushed last, so it shows
			// first. Its combination count drops by one when five or more bonus symbols landed.
			// The resulting order is aggregation line, summaries by descending credits, then the
			// original lines.
			WinningLineInfo aggregationLine = new WinningLineInfo();
			aggregationLine.paylineIndex = 0;
			aggregationLine.winningSymbolCount = allSymbols.Count;
			aggregationLine.SetSymbolsInPayline(allSymbols);
			if (allSymbols.Size() > 0)
			{
				aggregationLine.SetWinningHydraSymbol(allSymbols[0]);
			}

			aggregationLine.iReelSet = iReelSet;
			aggregationLine.winningLineType = WinningLineTypes.AGGREGATION;
			aggregationLine.paylineCombinations = sourceLineCount - ((this._iNumBonusSymbolsLanded > 4) ? 1 : 0);
			for (int symbolIndex = 0; symbolIndex < allSymbols.Count; symbolIndex++)
			{
				aggregationLine.AddSymbolOfInterest(allSymbols[symbolIndex].SymbolPosition.reel, allSymbols[symbolIndex].SymbolPosition.row);
				aggregationLine.AddSlotSymbolPositionForWinningSymbol(allSymbols[symbolIndex].SymbolPosition);
			}

			currentWinningLines.PushFront(aggregationLine);
			this._iAddedWinningLines++;
			this._bAddedWinningLines = true;
		}

		/// <summary>
		/// Builds a line at payline index 0 from the given symbols and marks each symbol's position
		/// as a symbol of interest and a winning position. The winning symbol defaults to null when
		/// not passed.
		/// </summary>
		private WinningLineInfo CreateWinningLine(PhantomArrayList<HydraSymbol> lineSymbols, int iReelSet, WinningLineTypes iLineType, int iNumCombinations, long lCreditsWon, HydraSymbol pWinningSymbol = null)
		{
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.paylineIndex = 0;
			winningLineInfo.winningSymbolCount = lineSymbols.Count;
			winningLineInfo.SetSymbolsInPayline(lineSymbols);
			winningLineInfo.iReelSet = iReelSet;
			winningLineInfo.winningLineType = iLineType;
			winningLineInfo.SetWinningHydraSymbol(pWinningSymbol);
			winningLineInfo.paylineCombinations = iNumCombinations;
			winningLineInfo.creditsWon = lCreditsWon;
			for (int index = 0; index < lineSymbols.Count; index++)
			{
				SlotSymbolPosition symbolPosition = lineSymbols[index].SymbolPosition;
				winningLineInfo.AddSymbolOfInterest(symbolPosition.reel, symbolPosition.row);
				winningLineInfo.AddSlotSymbolPositionForWinningSymbol(symbolPosition);
			}

			return winningLineInfo;
		}

		/// <summary>
		/// Only positive wins run this. In free spins a win of at least four times the total bet
		/// ducks bangup volume to 0.01 and marks the music muted; for example, 900 on a bet of 200
		/// gives 4.5. Summary paylines are added only for base spins that are not full-screen wilds
		/// or exiting free spins, and only on active sets, before cycling starts.
		/// </summary>
		protected override void HandleWinningSpin(long lWinAmount)
		{
			if (lWinAmount > 0L)
			{
				float totalBetAmount = this.GetTotalBetAmount(true);
				float winMultiple = lWinAmount / totalBetAmount;
				if (winMultiple >= 4.0f && this.IsDoingFreeSpins)
				{
					(this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).VolumeDuringFSBangups = 0.01f;
					this._bFreeSpinMusicMuted = true;
				}

				this.m_bBroadcastedFinishedPayout = false;
				this.m_bShownAllWinningPaylines = false;
				this.AdvanceGameToShowingPayouts();
				for (int reelSetIndex = 0; reelSetIndex < this.pListReelSets.Size(); reelSetIndex++)
				{
					if (this.pListReelSets[reelSetIndex].GetIsActive())
					{
						if (!this.IsDoingFreeSpins && !this._bIsFullScreenWilds && !this._bExitingFreeSpins)
						{
							this.AddAggregatePaylines(this.GetReelSet(reelSetIndex).GetCurrentWinningLines(), reelSetIndex);
						}

						this.StartPaylineCycling(reelSetIndex);
					}
				}

				this.PlayWinningSymbolSound();
			}
		}

		/// <summary>
		/// Runs every frame from UpdateGameOverlayLayer. Once the win stops counting, the muted
		/// flag is cleared, bangup volume goes back to 100 and the music fades in over 150.
		/// </summary>
		private void CheckFreeSpinMusicMuted()
		{
			if (this._bFreeSpinMusicMuted && !this.pSlotCelebrationManager.IsWinAmountAdjusting())
			{
				this._bFreeSpinMusicMuted = false;
				(this.pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).VolumeDuringFSBangups = 100f;
				this.pSlotCelebrationManager.FadeInFreeSpinMusic(150f);
			}
		}

		public override long GetTotalBetAmount(bool includeFeatureBet)
		{
			return this.m_iBetPerLine * 40L + (includeFeatureBet ? this.m_iFeatureBet : 0L);
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("ReelRainbows");
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();
			this.m_pPaychartObject.SetPaychartOpenSound(this.assetMap_HydraBase.pSample_help);
			// The paychart's payglass is drawn in rect 59.
			this.m_pPaychartObject.SetPayglassDrawRect(this._assetMap.coordLoader_ReelRainbows.GetRect(59));
		}

		/// <summary>
		/// While full-screen wilds are set, each call rebuilds the active set's lines before the
		/// base total is read.
		/// </summary>
		public override long GetTotalWinAmount()
		{
			if (this._bIsFullScreenWilds)
			{
				this.DoFullScreenWildPay(this.GetAppropriateReelSet());
			}

			return base.GetTotalWinAmount();
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			// Both sets report 24 cells. Set 0 passes -1 where set 1 passes the free-spin bonus ID
			// 92.
			collectableInfo.SetReelSetInfo(0, 24, -1);
			collectableInfo.SetReelSetInfo(1, 24, 92);
		}

		/// <summary>
		/// Returns 10 for bonus 93 and for every other ID.
		/// </summary>
		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			if (iBonusID == 93)
			{
				return 10f;
			}

			return 10f;
		}
	}
}
