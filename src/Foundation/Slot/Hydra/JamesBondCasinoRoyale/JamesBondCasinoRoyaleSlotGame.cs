/*
 * Builds and runs a slot game on eleven reel sets. Set 0 is the visible 5x5 base game, built from
 * five stacked columns of one-row sub reels. Sets 1 to 9 reuse that stacked layout, with sets 1 to
 * 3 using small symbols, and set 10 holds a single plain reel. Reel events from every sub reel
 * arrive through per-column delegates. These look up the reel set in play and drive the
 * bonus-symbol and chip landing effects, recording per-column flags and chip counts. After each
 * spin, the pre-pay and post-pay hooks read those records to queue numbered bonus rounds.
 * InitBonus and UpdateBonus then dispatch on the number to local methods or to the chip feature,
 * _doubleOSevenBonus and the casino bonus objects built in InitBonusObjects. A cheat window adds
 * symbol, chip-prize and pickem-card overrides that write into the math model and those feature
 * objects.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Interpreter;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale;
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public class JamesBondCasinoRoyaleSlotGame : HydraReelSlotGame
{
	/// <summary>
	/// Wrapper over the loaded bundle, built in InitAssetBundles. The math loader, symbol tile
	/// maps, coordinate rects, sprites and samples used below all come from it, so InitAssetBundles
	/// has to run before the other Init methods that read it.
	/// </summary>
	private JamesBondCasinoRoyaleAssetMap _assetMap_Game;

	/// <summary>
	/// One symbol array per reel set, indexed [reelSetID][symbolIndex], 11 by 22. Each set owns its
	/// own array, so InitBlackChipReelSet overwriting slot 0 of set 10 leaves the other sets' wild
	/// in place.
	/// </summary>
	private HydraSymbol[][] _symbols_Game;

	private PhantomPoint _point_WorldMid;

	/// <summary>
	/// One point per column, taken from the stacked-column rects 27 to 31. The full-reel overlay
	/// and gold card sprites of each column are centred on it.
	/// </summary>
	private PhantomPoint[] _points_FullReelWild;

	private PhantomColor _color_BG_ReelFrame_Bkg;

	private JamesBondCasinoRoyaleChipFeature _chipFeature;

	private JamesBondCasinoRoyaleDoubleOSevenBonus _doubleOSevenBonus;

	private JamesBondCasinoRoyaleCasinoBonus _casinoBonus;

	/// <summary>
	/// Its bDoingCasinoBonusPayout flag changes several things: the payout multiplier, the payline
	/// cycle interval, whether SubmitPayout and HandleLosingSpin reach the base class, and whether
	/// HandleWinningSpin advances the game state.
	/// </summary>
	private JamesBondCasinoRoyaleCasinoBonusReelSetActions _casinoBonusReelSetActions;

	/// <summary>
	/// Has no image. It is used only as a timed action queue for sounds, and UpdateGameObjects
	/// advances it every frame.
	/// </summary>
	private PhantomSprite _sprite_Sounds;

	/// <summary>
	/// Holds only a dummy action spanning one full logo and infotext cycle. When its actions
	/// complete, PerformLogoAndInfotextAnimatics queues the next cycle.
	/// </summary>
	private PhantomSprite _sprite_LogoInfoTextTimer;

	private PhantomSprite _sprite_BG_Bkg;

	private PhantomSprite _sprite_BG_ReelFrame_Bkg;

	private PhantomSprite _sprite_BG_ReelFrame;

	private PhantomSprite _sprite_Logo;

	private PhantomSprite _sprite_LogoAdditive;

	private PhantomSprite _sprite_InfotextParticle;

	private PhantomSprite _sprite_BG_Ambient;

	private PhantomSprite _sprite_BigWinMovie;

	private PhantomSprite _sprite_BigWinAmbiantParticles;

	private PhantomSprite _sprite_BigWinBox;

	private PhantomSprite _sprite_BigWinTallyFrame;

	private PhantomSprite _sprite_BigWinTallyBG_Particles;

	private PhantomSprite _sprite_BigWinGoldText;

	private PhantomSprite _sprite_BigWinGoldParticles;

	private PhantomSprite _sprite_BigWinMinorMajorParticles;

	/// <summary>
	/// Dummy timer whose completion ends the big win movie bonus (bonus 2).
	/// </summary>
	private PhantomSprite _sprite_DummyForBigWinBonus;

	/// <summary>
	/// Dummy timer that paces the waits between steps of the bonus symbol respin state machine.
	/// </summary>
	private PhantomSprite _sprite_DummyforBonusSymRespinBonus;

	private PhantomSprite _sprite_InfoText_For_BonusSymbolRespinBonus;

	private PhantomSprite _sprite_InfoText_RespinBonusBackground;

	/// <summary>
	/// Five infotext panels that fade in one after another, 9000 ms apart, during the small-logo
	/// phase.
	/// </summary>
	private PhantomSprite[] _sprites_Infotext;

	/// <summary>
	/// Four divider positions each for vertical and horizontal dividers. The flipped arrays hold
	/// mirrored copies that pulse in the opposite phase.
	/// </summary>
	private PhantomSprite[] _sprites_VerticalReelFrameDividers;

	private PhantomSprite[] _sprites_VerticalFlippedReelFrameDividers;

	private PhantomSprite[] _sprites_HorizontalReelFrameDividers;

	private PhantomSprite[] _sprites_HorizontalFlippedReelFrameDividers;

	/// <summary>
	/// One gold card animation above each column. Columns that landed a bonus symbol this spin show
	/// it.
	/// </summary>
	private PhantomSprite[] _sprites_BonusSymRespinAboveReelGoldCardAnims;

	private PhantomSprite[] _sprites_FullReelBonusSymbolOverlayIntros;

	private PhantomSprite[] _sprites_FullReelBonusSymbolOverlayIdles;

	/// <summary>
	/// Indexed [column][row] with rows 1 to 5; index 0 of each inner array stays null. Every loop
	/// in this class runs rows 1 to 5, so payline shape rows and SymbolPosition.row index it
	/// directly.
	/// </summary>
	private PhantomSprite[][] _sprites_SymbolAnimations;

	/// <summary>
	/// Bonus-symbol land animations, laid out like _sprites_SymbolAnimations: rows 1 to 5, with
	/// slot 0 unused.
	/// </summary>
	private PhantomSprite[][] _sprites_BonusLandAnimations;

	/// <summary>
	/// Base-set winning lines cached by ShouldDoPaylineGroupingBonus and read later by
	/// InitPaylineGroupingBonus.
	/// </summary>
	private PhantomArrayList<WinningLineInfo> _winningLines_BaseGame;

	/// <summary>
	/// Queue entry of the casino bonus (bonus 13), created in AddCasinoBonusToQueue. Its
	/// line.creditsWon first receives the _doubleOSevenBonus win, then has the casino bonus total
	/// added to it.
	/// </summary>
	private BonusInformation _bonusInformation_CasinoBonus;

	/// <summary>
	/// True from InitBigWinMovieBonus until UpdatePayingOutState sees the payout finished. While it
	/// is set, the logo, infotext and infotext particles are not drawn.
	/// </summary>
	private bool _bDoingMovieBigWinCelebration;

	/// <summary>
	/// Set by DidTriggerRespinBonusRound when all five columns hold a bonus symbol. In that case
	/// the respin round is skipped and five hands go straight to the casino bonus.
	/// </summary>
	private bool _bTriggeredCasinoBonusWithMaxColumnsOfBonusSymbols;

	/// <summary>
	/// Set whenever full-reel overlays are queued. The casino bonus init (bonus 13) checks it to
	/// schedule their removal.
	/// </summary>
	private bool _bFullReelOverlaysStillPresentOnReels;

	/// <summary>
	/// While true, the pre-symbol layer draws the respin info text instead of the logo and infotext
	/// panels.
	/// </summary>
	private bool _bShouldRenderRespinBonusInfoText;

	/// <summary>
	/// True from casino bonus init until it completes. While true, AddCasinoPickemPrize only runs
	/// if the casino bonus accepts cheats.
	/// </summary>
	private bool _bIsInCasinoBonus;

	/// <summary>
	/// Per column: true once a bonus symbol (index 11) has landed in that column this spin.
	/// Counting these flags decides the respin trigger, and they pick which columns get overlays
	/// and gold cards.
	/// </summary>
	private bool[] _bHasBonusLandSoundPlayForThisReel;

	/// <summary>
	/// Columns whose first bonus symbol landed on the respin reel set (5). These get their overlays
	/// queued when the respin ends.
	/// </summary>
	private bool[] _bShouldPlayOverlaysOnNewlyAddedReels;

	/// <summary>
	/// Next free slot, 0 to 24, in the math model's CHEAT_iUpgradeIDs. It wraps by resetting after
	/// 25 picks.
	/// </summary>
	private int _iCheatUpgradeIterator;

	/// <summary>
	/// Count of chip symbols (13 to 16) visible on base set 0. At 6 or more, the chip feature
	/// sequence is queued and the big win movie is not.
	/// </summary>
	private int _iChipCountOnReels;

	/// <summary>
	/// Cheat window button index, stored so the button text colour can follow the pause toggle.
	/// </summary>
	private int _iTogglePauseChipFeatureButtonID;

	/// <summary>
	/// Step 0 to 4 of UpdateBonusSymbolRespinBonus.
	/// </summary>
	private int _iState_For_BonusSymRespinBonus;

	private int _iTogglePauseCasinoBonusButtonID;

	/// <summary>
	/// Chips landed this spin, reset in ResetSpinBasedVariables. On set 0, the first five chips
	/// play random clicks and later ones play the plain chip-land sound.
	/// </summary>
	private int _iChipTrackerForSounds;

	/// <summary>
	/// Columns counted when the respin ends. Three or more are added as casino bonus hands, and
	/// ResetBonusSymbolRespinBonus zeroes it.
	/// </summary>
	private int _iNumberOfFullReelBonusOverlays;

	/// <summary>
	/// Column and 1-based row of each column's first bonus symbol on the respin set. Their land
	/// animations fade out after the respin.
	/// </summary>
	private List<SlotSymbolPosition> _slotSymbolPositions_BonusSymbolsLandedDuringRespinBonus;

	/// <summary>
	/// Five delegates, one per column, shared by the sub reels of every stacked reel set. The reel
	/// event carries only the row, so each delegate fixes the column.
	/// </summary>
	private HydraSlotReel.DelegateHandleReelLandedEvent[] _handleReelLandedDelegatesForStackedReel;

	private HydraSlotReel.DelegateOnBounceFinished[] _onBounceFinishedDelegatesForStackedReel;

	private RandomWithoutRepeat _random_ReelSpinMusic;

	private RandomWithoutRepeat _random_ChipClickSound;

	/// <summary>
	/// Prize types of casino pickem cheat buttons still active after the last cheat press. They are
	/// handed to the casino bonus in InitBonus case 13.
	/// </summary>
	private List<int> _iPrizeTypesForCasinoPickemThatDidntGetPicked;

	/// <summary>
	/// Counts cheat card presses since the last RESET. Presses two to four decide whether shuffle
	/// mode starts.
	/// </summary>
	private int _iCurrentCheatButtonPick;

	/// <summary>
	/// Presses made after shuffle mode began. The first non-MULTI press, or the second press,
	/// disables the buttons.
	/// </summary>
	private int _iCurrentShuffledCheatButtonPick;

	/// <summary>
	/// Index 0 to 2 of the casino reel set that the next cheated card targets. It advances only on
	/// card buttons 0 to 3.
	/// </summary>
	private int _iCurrentCardCheatReelSetToActivate;

	private bool _bShouldShuffleCheatCards;

	private bool _bHasPickedWildCardCheatButton;

	private bool _bHasPickedBondCardCheatButton;

	/// <summary>
	/// Set when the sub reel that SetSlowDownTimesAndStopSubReelsAndGetLastSubReel returned
	/// finishes bouncing on set 5. This lets respin state 2 proceed.
	/// </summary>
	private bool _bHasLastSubReelBouncedOnBonusRespin;

	/// <summary>
	/// Large-logo keyframes. Entry i of a durations array is the time from keyframe i-1 to i, so
	/// index 0 is unused. The four scale steps total 1666+8300+9100+800 = 19866 ms.
	/// </summary>
	private float[] _fLogoAndAdditiveXScales = new float[5] { 1.17f, 1.19f, 1.32f, 1.19f, 1.12f };

	private float[] _fLogoAndAdditiveYScales = new float[5] { 1.258f, 1.28f, 1.32f, 1.28f, 1.188f };

	private float[] _fLogoAndAdditiveScaleDurations = new float[5] { 0f, 1666f, 8300f, 9100f, 800f };

	private float[] _fLogoAdditiveFadeValues = new float[5] { 0f, 0.7f, 0f, 0.2f, 0f };

	/// <summary>
	/// Additive fade steps 0 to 0.7 to 0 to 0.2 to 0, lasting 3833+3633+5066+3966 = 16498 ms.
	/// </summary>
	private float[] _fLogoAdditiveFadeDurations = new float[5] { 0f, 3833f, 3633f, 5066f, 3966f };

	private float[] _fSmallLogoAndAdditiveXScales = new float[9] { 0.585f, 0.595f, 0.66f, 0.595f, 0.66f, 0.595f, 0.66f, 0.595f, 0.56f };

	private float[] _fSmallLogoAndAdditiveYScales = new float[9] { 0.629f, 0.64f, 0.66f, 0.64f, 0.66f, 0.64f, 0.66f, 0.64f, 0.594f };

	/// <summary>
	/// Small-logo keyframes. The eight scale steps total 45000 ms, the same as five infotext panels
	/// of 9000 ms each.
	/// </summary>
	private float[] _fSmallLogoAndAdditiveScaleDurations = new float[9] { 0f, 1666f, 6664f, 7514f, 6664f, 7514f, 6664f, 7514f, 800f };

	/// <summary>
	/// The 0, 0.7, 0, 0.2, 0 additive pattern repeats three times. That is 12 steps of 14178 ms per
	/// repeat, 42534 ms in all.
	/// </summary>
	private float[] _fSmallLogoAdditiveFadeValues = new float[13]
	{
		0f, 0.7f, 0f, 0.2f, 0f, 0.7f, 0f, 0.2f, 0f, 0.7f,
		0f, 0.2f, 0f
	};

	private float[] _fSmallLogoAdditiveFadeDurations = new float[13]
	{
		0f, 3261f, 3119f, 4395f, 3403f, 3261f, 3119f, 4395f, 3403f, 3261f,
		3119f, 4395f, 3403f
	};

	/// <summary>
	/// Chip upgrade cheat labels. Button i maps to symbol 13+i, the last button maps to -1, and the
	/// first letter of the label is logged.
	/// </summary>
	private string[] _sChipUpgradeButtons = new string[5] { "White", "Red", "Black", "Gold", "X - Blank" };

	/// <summary>
	/// Black chip prize labels. The array index equals the button eventID handled in
	/// AddBlackChipPrize.
	/// </summary>
	private string[] _sBlackChipButtons = new string[5] { "500", "750", "1000", "Gold Chip Upgrade", "Casino Bonus" };

	/// <summary>
	/// Gold chip prize labels. The array index equals the button eventID handled in
	/// AddGoldChipPrize.
	/// </summary>
	private string[] _sGoldChipButtons = new string[13]
	{
		"1000", "1250", "1500", "1750", "2000", "2500", "5000", "7500", "10000", "3 - Casino Bonus",
		"7 - Casino Bonus", "Minor", "Major"
	};

	/// <summary>
	/// Five log rows of upgrade picks, five picks per row.
	/// </summary>
	private string[] _sUpgradeCheatTextToDisplay = new string[5]
	{
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty
	};

	/// <summary>
	/// Sub reel ID (column + row * 5) expected to land last on the respin set. It stays -1 until
	/// the first respin.
	/// </summary>
	private int _iLastBonusRespinSubReelLanding = -1;

	/// <summary>
	/// Indexed by card target 0 to 2. Marks targets on which the MULTI card was pressed.
	/// </summary>
	private bool[] _bHasAttemptedToApplyMultiplierOnReelSetWithCheats = new bool[3];

	/// <summary>
	/// Indexed by card target 0 to 2. Marks targets that the cheated card will unlock, per
	/// IsCheatedCardGoingToUnlockReelSet.
	/// </summary>
	private bool[] _bWillUnlockCasinoBonusReelSetViaCheat = new bool[3];

	/// <summary>
	/// Casino pickem cheat labels, indexed by eventID. Index 5 resets all cheat card state.
	/// </summary>
	private string[] _sPickemButtons = new string[6] { "WILD CARD", "BOND CARD", "CHIFFRE CARD", "FELIX CARD", "MULTI CARD", "RESET CHOICES" };

	private bool[] _bIsCasinoPickemCheatButtonActive = new bool[5];

	/// <summary>
	/// Prize type per card button 0 to 4, matching the values set in AddCasinoPickemPrize. The -1
	/// of MULTI is left out when only four cards shuffle back.
	/// </summary>
	private int[] _pickemCheatPrizeTypes = new int[5] { 0, 1, 3, 4, -1 };

	public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
	{
		base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
		// The Dictionary indexer throws KeyNotFoundException if this bundle key was not loaded.
		_assetMap_Game = new JamesBondCasinoRoyaleAssetMap(pLoadedBundles["JamesBondCasinoRoyale.unity3d"], stageWidth, stageHeight);
	}

	public override void InitMathModel()
	{
		base.InitMathModel();
		// Replaces the base math model. The loader comes from _assetMap_Game, so the asset map
		// must already exist here.
		mathModel = new JamesBondCasinoRoyaleMathModel();
		mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
		mathModel.InitMathVars();
	}

	protected override void InitSymbolLists()
	{
		base.InitSymbolLists();
		// Each reel set gets its own 22 symbol instances, so per-set changes such as visibility or
		// the slot 0 swap for set 10 do not leak between sets.
		_symbols_Game = new HydraSymbol[11][];
		for (int i = 0; i < 11; i++)
		{
			_symbols_Game[i] = new HydraSymbol[22];
			for (int j = 0; j < _symbols_Game[i].Length; j++)
			{
				PhantomRect rect;
				AnimatingTileMap anim_tile_map = _assetMap_Game.animTileMaps_Symbols[j];
				int[] symbolPays;
				// Indices 17 and up have no paytable entry. They get a single zero pay so
				// SetSymbolPay always receives an symbolPays.
				if (j < 17)
				{
					// Reel sets 1 to 3 use small tile maps and rect 155 for the paying symbols.
					// This matches the small sub reel rects chosen in GetRectForStackedSubReel.
					if (i >= 1 && i <= 3)
					{
						rect = _assetMap_Game.Coords.GetRect(155);
						anim_tile_map = _assetMap_Game.animTileMaps_Symbols_Small[j];
					}
					else
					{
						rect = _assetMap_Game.Coords.GetRect(32);
					}
					symbolPays = mathModel.GetHydraSymbolPays(j);
				}
				else
				{
					rect = _assetMap_Game.Coords.GetRect(77);
					symbolPays = new int[1];
				}
				HydraSymbol hydraSymbol = new HydraSymbol(j, anim_tile_map, rect.w, rect.h);
				hydraSymbol.SetSymbolPay(symbolPays);
				// In every reel set, only index 0 gets wild behaviour.
				if (j == 0)
				{
					hydraSymbol.SetWildBehavior(true, true);
				}
				this._symbols_Game[i][j] = hydraSymbol;
			}
		}
	}

	public override void InitPaylineRenderer()
	{
		base.InitPaylineRenderer();
		pPaylineConfigData = _assetMap_Game.paylineConfigData;
	}

	protected override void InitReelSets()
	{
		base.InitReelSets();
		int reelSetID = 0;
		// Built once and then attached to the sub reels of sets 0 to 9. This is why the handlers
		// resolve the reel set at call time through GetAppropriateReelSetID.
		_handleReelLandedDelegatesForStackedReel = new HydraSlotReel.DelegateHandleReelLandedEvent[5]
		{
			HandleReelLandedEventForFirstReel,
			HandleReelLandedEventForSecondReel,
			HandleReelLandedEventForThirdReel,
			HandleReelLandedEventForFourthReel,
			HandleReelLandedEventForFifthReel
		};
		_onBounceFinishedDelegatesForStackedReel = new HydraSlotReel.DelegateOnBounceFinished[5]
		{
			OnBounceFinishedForFirstReel,
			OnBounceFinishedForSecondReel,
			OnBounceFinishedForThirdReel,
			OnBounceFinishedForFourthReel,
			OnBounceFinishedForFifthReel
		};
		// Reel sets 0 to 9 are stacked 5x5 sets. The loop leaves reelSetID at 10, so the black chip reel
		// set gets ID 10 and is added last. Its index in pListReelSets must stay 10, because IDs
		// are hard-coded elsewhere.
		for (reelSetID = 0; reelSetID <= 9; reelSetID++)
		{
			// The strip list from GetReelProbsForSet must hold at least 25 strips, because
			// InitReelSet indexes it by sub reel ID 0 to 24.
			InitReelSet(reelSetID, m_iBetPerLine, _symbols_Game[reelSetID], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((object)mathModel as JamesBondCasinoRoyaleMathModel).GetReelProbsForSet(reelSetID));
		}
		InitBlackChipReelSet(reelSetID, m_iBetPerLine, _symbols_Game[reelSetID], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((object)mathModel as JamesBondCasinoRoyaleMathModel).GetBlackChipReelProb());
	}

	public override float GetPaylineCycleInterval()
	{
		// For example, the full-screen cycle between lines is 800 ms, and while casino bonus reel
		// sets pay out it halves to 400 ms.
		return (_casinoBonusReelSetActions.bDoingCasinoBonusPayout ? 400 : 800);
	}

	protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
	{
		base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
		JamesBondCasinoRoyaleReelSet jamesBondCasinoRoyaleReelSet = new JamesBondCasinoRoyaleReelSet(ShowAsCash);
		bool bIsBaseReelSet = reelSetID == 0;
		// Sets 1 to 3 take their rects from the small layout (180 and 155 onward) instead of the
		// full-size one (27 and 2 onward).
		bool bIsSmallReelSet = reelSetID >= 1 && reelSetID <= 3;
		jamesBondCasinoRoyaleReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
		jamesBondCasinoRoyaleReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
		jamesBondCasinoRoyaleReelSet.SetReelSetID(reelSetID);
		jamesBondCasinoRoyaleReelSet.AttachPaylineShapes(paylines);
		jamesBondCasinoRoyaleReelSet.AttachPaylineColors(paylineColors);
		jamesBondCasinoRoyaleReelSet.SetBetPerLine(betPerLine);
		jamesBondCasinoRoyaleReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
		jamesBondCasinoRoyaleReelSet.SetNumberOfReels(5);
		jamesBondCasinoRoyaleReelSet.SetUseConstantPaylineCycleRate(true);
		for (int i = 0; i < 5; i++)
		{
			// The column itself uses strip reelProbs[i] for i from 0 to 4. Each of its sub reels
			// uses reelProbs[column + row * 5]; for example, column 1, row 2 uses strip 11.
			HydraStackedSlotReel hydraStackedSlotReel = new HydraStackedSlotReel(i, symbols, reelProbs[i], 5, GetRectForStackedReel(i, bIsSmallReelSet));
			hydraStackedSlotReel.SetNumberOfStackedReels(5);
			for (int j = 0; j < 5; j++)
			{
				HydraSlotReel hydraSlotReel = new HydraSlotReel(j, symbols, reelProbs[GetSubReelIDFromPosition(i, j)], 1, GetRectForStackedSubReel(i, j, bIsSmallReelSet));
				// All five sub reels of column i share that column's delegate, so the delegate
				// identifies the column and the argument gives the row.
				hydraSlotReel.AttachHandleReelLandedEventDelegate(_handleReelLandedDelegatesForStackedReel[i]);
				hydraSlotReel.AttachOnBounceFinishedDelegate(_onBounceFinishedDelegatesForStackedReel[i]);
				// Sets 5 to 9 get a slower stop and a small bounce on every sub reel.
				if (reelSetID >= 5 && reelSetID <= 9)
				{
					hydraSlotReel.SetSlowDownAmount(0.003f);
					hydraSlotReel.SetBounceHeight(0.1f, 0.1f, 0.1f);
				}
				hydraStackedSlotReel.AttachSlotReel(j, hydraSlotReel);
			}
			// Only base-set columns get a reel stop sound.
			if (bIsBaseReelSet)
			{
				hydraStackedSlotReel.SetReelStopSound(_assetMap_Game.sample_reelstop);
			}
			// Called after all five sub reels are attached.
			hydraStackedSlotReel.SetMappingForAttachedReels();
			jamesBondCasinoRoyaleReelSet.Add(hydraStackedSlotReel);
			jamesBondCasinoRoyaleReelSet.SetReelIsStacked(i);
		}
		jamesBondCasinoRoyaleReelSet.AttachPaylineRenderer(GetPaylineRenderer());
		// Only set 0 starts active, visible and broadcasting line info. Features switch the other
		// sets on later.
		jamesBondCasinoRoyaleReelSet.SetIsActive(bIsBaseReelSet);
		jamesBondCasinoRoyaleReelSet.SetIsVisible(bIsBaseReelSet);
		jamesBondCasinoRoyaleReelSet.SetDoBroadcastLineInfo(bIsBaseReelSet);
		jamesBondCasinoRoyaleReelSet.Init();
		pListReelSets.Add(jamesBondCasinoRoyaleReelSet);
	}

	public override int GetMultiplierForPayout()
	{
		// Outside a casino bonus payout this is always 1.
		if (!_casinoBonusReelSetActions.bDoingCasinoBonusPayout)
		{
			return 1;
		}
		// During the payout, the multiplier of the current character's reel set applies.
		return _casinoBonusReelSetActions.iReelsetMultiplier[_casinoBonusReelSetActions.iCurrentCharacterID];
	}

	protected void InitBlackChipReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
	{
		// Unlike sets 0 to 9, this single reel uses reel-set-level landed and bounce delegates.
		// Its events therefore reach the HandleReelLandedEvent and OnBounceFinished overrides with
		// ID 10.
		HydraReelSet hydraReelSet = new HydraReelSet(ShowAsCash);
		hydraReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
		hydraReelSet.AttachOnBounceFinishedDelegate(OnBounceFinished);
		hydraReelSet.SetReelSetID(reelSetID);
		hydraReelSet.SetBetPerLine(betPerLine);
		hydraReelSet.SetNumberOfReels(1);
		hydraReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
		hydraReelSet.AttachPaylineShapes(paylines);
		PhantomRect rect = _assetMap_Game.Coords.GetRect(75);
		// Any strip entry for index 0 on this reel resolves to the symbol built for index 17
		// rather than the wild.
		symbols[0] = symbols[17];
		HydraSlotReel reel = new HydraSlotReel(0, symbols, reelProbs[0], 3, rect);
		reel.SetUseDirectSymbolSizeOption(true);
		reel.SetStandardReelSpinSpeed(0.0025f);
		reel.SetSlowDownAmount(0.0018f);
		reel.SetBounceHeight(0.1f, 0.1f, 0.1f);
		hydraReelSet.Add(reel);
		// Starts hidden and inactive. OnBounceFinished reports its stop to the chip feature.
		hydraReelSet.SetIsActive(false);
		hydraReelSet.SetIsVisible(false);
		hydraReelSet.Init();
		pListReelSets.Add(hydraReelSet);
	}

	/// <summary>
	/// The five wrappers differ only in the column they pass. Each resolves the reel set in play
	/// when the event fires.
	/// </summary>
	private void HandleReelLandedEventForFirstReel(int iRowID)
	{
		int appropriateReelSetID = GetAppropriateReelSetID();
		HandleReelLandedEventForStackedReels(appropriateReelSetID, 0, iRowID);
	}

	private void HandleReelLandedEventForSecondReel(int iRowID)
	{
		int appropriateReelSetID = GetAppropriateReelSetID();
		HandleReelLandedEventForStackedReels(appropriateReelSetID, 1, iRowID);
	}

	private void HandleReelLandedEventForThirdReel(int iRowID)
	{
		int appropriateReelSetID = GetAppropriateReelSetID();
		HandleReelLandedEventForStackedReels(appropriateReelSetID, 2, iRowID);
	}

	private void HandleReelLandedEventForFourthReel(int iRowID)
	{
		int appropriateReelSetID = GetAppropriateReelSetID();
		HandleReelLandedEventForStackedReels(appropriateReelSetID, 3, iRowID);
	}

	private void HandleReelLandedEventForFifthReel(int iRowID)
	{
		int appropriateReelSetID = GetAppropriateReelSetID();
		HandleReelLandedEventForStackedReels(appropriateReelSetID, 4, iRowID);
	}

	/// <summary>
	/// The same per-column pattern as the landed wrappers, for bounce completion.
	/// </summary>
	private void OnBounceFinishedForFirstReel(int iRowID)
	{
		int appropriateReelSetID = GetAppropriateReelSetID();
		OnBounceFinishedForStackedReels(appropriateReelSetID, 0, iRowID);
	}

	private void OnBounceFinishedForSecondReel(int iRowID)
	{
		int appropriateReelSetID = GetAppropriateReelSetID();
		OnBounceFinishedForStackedReels(appropriateReelSetID, 1, iRowID);
	}

	private void OnBounceFinishedForThirdReel(int iRowID)
	{
		int appropriateReelSetID = GetAppropriateReelSetID();
		OnBounceFinishedForStackedReels(appropriateReelSetID, 2, iRowID);
	}

	private void OnBounceFinishedForFourthReel(int iRowID)
	{
		int appropriateReelSetID = GetAppropriateReelSetID();
		OnBounceFinishedForStackedReels(appropriateReelSetID, 3, iRowID);
	}

	private void OnBounceFinishedForFifthReel(int iRowID)
	{
		int appropriateReelSetID = GetAppropriateReelSetID();
		OnBounceFinishedForStackedReels(appropriateReelSetID, 4, iRowID);
	}

	private int GetAppropriateReelSetID()
	{
		// The chip feature's reel set is overwritten by the first active set found, so it is
		// returned only when no set is active. For example, during the respin, set 0 is inactive
		// and set 5 active, so this returns 5.
		int result = 0;
		if (_chipFeature.bIsChipFeatureInProgress)
		{
			result = _chipFeature.iCurrentReelSet;
		}
		for (int i = 0; i < 11; i++)
		{
			if (pListReelSets[i].GetIsActive())
			{
				result = i;
				break;
			}
		}
		return result;
	}

	private HydraPaylineRenderer GetPaylineRenderer()
	{
		// Each reel set gets its own renderer instance.
		return new HydraPaylineRendererHD(null, null);
	}

	private PhantomRect GetRectForStackedReel(int iReelID, bool bIsSmallReelSet)
	{
		// For example, column 3 gives rect 30 at full size and rect 183 in the small layout.
		int firstRectIndex = ((!bIsSmallReelSet) ? 27 : 180);
		return _assetMap_Game.Coords.GetRect(firstRectIndex + iReelID);
	}

	private PhantomRect GetRectForStackedSubReel(int iReelID, int iRowID, bool bIsSmallReelSet)
	{
		// For example, column 1, row 2 in the small layout gives sub reel ID 11, so rect 166.
		int firstRectIndex = ((!bIsSmallReelSet) ? 2 : 155);
		int index = firstRectIndex + GetSubReelIDFromPosition(iReelID, iRowID);
		return _assetMap_Game.Coords.GetRect(index);
	}

	private PhantomRect GetAnimationRectForStackedSubReel(int iReelID, int iRowID)
	{
		// Animation target rects start at 49, so sub reel IDs 0 to 24 map to rects 49 to 73.
		int index = 49 + GetSubReelIDFromPosition(iReelID, iRowID);
		return _assetMap_Game.Coords.GetRect(index);
	}

	private int GetSubReelIDFromPosition(int iReelID, int iRowID)
	{
		// Row-major order: column 4, row 4 gives 24, the highest ID. Row 0 holds IDs 0 to 4.
		return iReelID + iRowID * 5;
	}

	public override void InitCelebrations()
	{
		base.InitCelebrations();
		// Count-up durations come from the lengths of the first two bang-up samples.
		float[] countupDurations = new float[2]
		{
			_assetMap_Game.samples_BangUps[0].GetSampleLength(),
			_assetMap_Game.samples_BangUps[1].GetSampleLength()
		};
		// Three lower bounds for win amounts, paired with the count-up durations in
		// SetWinAmountsAndCountupDurations.
		int[] winToBeAwardedLowerBounds = new int[3] { 0, 24, 10000000 };
		pSlotCelebrationManager = new JamesBondCasinoRoyaleCelebrations(ShowAsCash, _assetMap_Game);
		pSlotCelebrationManager.SetThreshold(0, 0f);
		pSlotCelebrationManager.SetThreshold(1, 15f);
		// Threshold 2 is 30, the same number ShouldBigWinMoviePlay uses as a bet multiple. The
		// casts that follow pass sprite fields created in InitPhantomSprites, so that method has
		// to run before this one.
		pSlotCelebrationManager.SetThreshold(2, 30f);
		((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).AddMainParticleSystem(_assetMap_Game.particle_Coinspray, 1);
		((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).AddMainParticleSystem(_assetMap_Game.particle_Coinspray, 2);
		((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).AddBigWinAssets(_sprite_BigWinMovie, _sprite_BigWinBox, _sprite_BigWinAmbiantParticles, _sprite_BigWinMinorMajorParticles);
		((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).AddBigWinTallyAssets(_sprite_BigWinTallyFrame, _sprite_BigWinTallyBG_Particles, _sprite_BigWinGoldText, _sprite_BigWinGoldParticles);
		((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).AddBaseGameAmbiantParticles(_sprite_BG_Ambient, _sprite_InfotextParticle);
		((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).AddBigWinBangupsAndStingers(_assetMap_Game.sample_BIGWIN, _assetMap_Game.sample_BIGWIN2, _assetMap_Game.sample_BIGWIN_STINGER);
		pSlotCelebrationManager.InitCelebrationCountupFont(_assetMap_Game.font_Tally, _assetMap_Game.Coords.GetRect(46));
		pSlotCelebrationManager.InitBaseSamples(_assetMap_Game.samples_BangUps, _assetMap_Game.samples_BangUpStingers);
		pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winToBeAwardedLowerBounds, countupDurations);
		pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
	}

	protected override HydraPaychart GetNewHydraPaychart()
	{
		return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
	}

	public override void InitPaycharts()
	{
		base.InitPaycharts();
		m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(1));
	}

	public override bool CollectablesEnabled()
	{
		return true;
	}

	protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
	{
		base.SetupCollectablesInfo(collectableInfo);
		// Set 0 is registered with 25 and -1. Sets 1 to 9, except 4, get a filter entry for every
		// column and row pair. Set 10 gets a single entry, and set 4 none.
		collectableInfo.SetReelSetInfo(0, 25, -1);
		for (int i = 1; i < 11; i++)
		{
			if (i == 10)
			{
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(i, 0, 63);
				continue;
			}
			if (i == 4)
			{
				continue;
			}
			for (int j = 0; j < 5; j++)
			{
				for (int k = 0; k < 5; k++)
				{
					pSlotCollectablesManager.filterTableController.ReelFilterAdd(i, j, k);
				}
			}
		}
	}

	public override void InitPreAssetVariables()
	{
		base.InitPreAssetVariables();
		m_iNumberOfPaylines = 25;
		m_iPaylinesBetCount = m_iNumberOfPaylines;
		m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
		// Feature bet fixed at 65.
		m_iFeatureBet = 65L;
	}

	public override void InitPostAssetVariables()
	{
		base.InitPostAssetVariables();
		// Per-column flags used across landing, respin and reset logic. The explicit false loop
		// below matches the array defaults.
		_bHasBonusLandSoundPlayForThisReel = new bool[5];
		_bShouldPlayOverlaysOnNewlyAddedReels = new bool[5];
		_slotSymbolPositions_BonusSymbolsLandedDuringRespinBonus = new List<SlotSymbolPosition>();
		_iPrizeTypesForCasinoPickemThatDidntGetPicked = new List<int>();
		for (int i = 0; i < 5; i++)
		{
			_bHasBonusLandSoundPlayForThisReel[i] = false;
			_bShouldPlayOverlaysOnNewlyAddedReels[i] = false;
		}
		// All five casino pickem cheat buttons start active.
		for (int j = 0; j < _bIsCasinoPickemCheatButtonActive.Length; j++)
		{
			_bIsCasinoPickemCheatButtonActive[j] = true;
		}
		InitBonusObjects();
	}

	private void InitBonusObjects()
	{
		// The construction order matters. The reel-set actions are passed into the casino bonus,
		// and the casino bonus is passed into the chip feature and _doubleOSevenBonus, which also
		// takes the chip feature. The chip feature also receives reel frame sprites and the gold
		// card array, so InitPhantomSprites and InitReelSets must already have run.
		_casinoBonusReelSetActions = new JamesBondCasinoRoyaleCasinoBonusReelSetActions(_assetMap_Game, (JamesBondCasinoRoyaleMathModel)mathModel, pListReelSets, SetSlotToPayout, ShowAsCash, bInstaSpinsEnabled, InstaSpinReels);
		_casinoBonus = new JamesBondCasinoRoyaleCasinoBonus(_assetMap_Game, assetMap_HydraBase, (JamesBondCasinoRoyaleMathModel)mathModel, _casinoBonusReelSetActions, bInstaSpinsEnabled);
		_chipFeature = new JamesBondCasinoRoyaleChipFeature(_assetMap_Game, assetMap_HydraBase, (JamesBondCasinoRoyaleMathModel)mathModel, CheckPayoutStatus, ResetPayAndLandAnimationsAndCorrespondingSymbols, pListReelSets, _sprite_BG_ReelFrame, _sprite_BG_ReelFrame_Bkg, _sprites_BonusSymRespinAboveReelGoldCardAnims, _casinoBonus, InstaSpinReels, bInstaSpinsEnabled);
		_doubleOSevenBonus = new JamesBondCasinoRoyaleDoubleOSevenBonus(_assetMap_Game, (JamesBondCasinoRoyaleMathModel)mathModel, GetReelSet(0), _chipFeature, (JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager, _casinoBonus, bInstaSpinsEnabled);
	}

	protected override void SubmitPayout(long lWinAmount, InterpreterSpinData spinData = null, bool bForceSubmit = false)
	{
		// While casino bonus reel sets pay out, no payout is submitted here. The bonus total is
		// added to the casino bonus line in UpdateBonus instead.
		if (!_casinoBonusReelSetActions.bDoingCasinoBonusPayout)
		{
			base.SubmitPayout(lWinAmount, spinData, bForceSubmit);
		}
	}

	public override void InitPhantomSprites()
	{
		base.InitPhantomSprites();
		// One shared start time keeps all divider pulses in phase with each other.
		float timeMS = PhantomUtil.PhantomGetTimeMS();
		_random_ReelSpinMusic = new RandomWithoutRepeat(0, 15);
		_random_ChipClickSound = new RandomWithoutRepeat(0, 11);
		_point_WorldMid = _assetMap_Game.Coords.GetMidPoint(0);
		_color_BG_ReelFrame_Bkg = new PhantomColor(0.5803922f, 0.06666667f, 0.27058825f, 1f);
		_sprite_Sounds = new PhantomSprite();
		_sprite_LogoInfoTextTimer = new PhantomSprite();
		_sprite_BG_Bkg = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_BG_Bkg, _point_WorldMid, 1f);
		_sprite_BG_Bkg.SetScale(2f);
		_sprite_BG_ReelFrame_Bkg = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_BG_ReelFrame_Bkg, _assetMap_Game.Coords.GetMidPoint(33), 1f);
		_sprite_BG_ReelFrame_Bkg.SetScale(2f);
		_sprite_BG_ReelFrame_Bkg.SetColor(_color_BG_ReelFrame_Bkg);
		_sprite_BG_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_ReelFrame_AECompData, _point_WorldMid, 1f);
		_sprite_BG_Ambient = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_BG_Bkg_Ambient, _point_WorldMid, 1f, bStartAnimation: true, bLoop: true);
		_sprite_BG_Ambient.StartAnimation();
		PhantomPoint midPoint = _assetMap_Game.Coords.GetMidPoint(43);
		// The logo and its additive copy share a midpoint and both start at fade 0.
		// PerformLogoAndInfotextAnimatics fades them in.
		_sprite_Logo = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_Logo, midPoint, 0f);
		_sprite_LogoAdditive = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_Logo, midPoint, 0f);
		_sprite_LogoAdditive.SetAdditive(additive: true);
		midPoint = _assetMap_Game.Coords.GetMidPoint(42);
		_sprite_InfotextParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_BG_Info_Ambient, _point_WorldMid, 1f, bStartAnimation: true, bLoop: true);
		_sprites_Infotext = new PhantomSprite[5];
		for (int i = 0; i < 5; i++)
		{
			_sprites_Infotext[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.textures_Infotext[i], midPoint, 0f);
		}
		_sprites_VerticalReelFrameDividers = new PhantomSprite[4];
		_sprites_VerticalFlippedReelFrameDividers = new PhantomSprite[4];
		_sprites_HorizontalReelFrameDividers = new PhantomSprite[4];
		_sprites_HorizontalFlippedReelFrameDividers = new PhantomSprite[4];
		// For each of four positions, the vertical divider sits at midpoint 34+j and the
		// horizontal one at 38+j. Each flipped copy is mirrored with scale -1 and pulses from 0.2
		// to 0.3 while the plain one pulses from 0.3 to 0.2 over 1000 ms, so each pair alternates.
		for (int j = 0; j < 4; j++)
		{
			midPoint = _assetMap_Game.Coords.GetMidPoint(34 + j);
			_sprites_VerticalReelFrameDividers[j] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_ReelFrameDivider, midPoint, 0.3f);
			_sprites_VerticalFlippedReelFrameDividers[j] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_ReelFrameDivider, midPoint, 0.2f);
			_sprites_VerticalFlippedReelFrameDividers[j].SetScale(-1f);
			midPoint = _assetMap_Game.Coords.GetMidPoint(38 + j);
			_sprites_HorizontalReelFrameDividers[j] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_ReelFrameDivider, midPoint, 0.3f);
			_sprites_HorizontalReelFrameDividers[j].SetRotation(90f);
			_sprites_HorizontalFlippedReelFrameDividers[j] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_ReelFrameDivider, midPoint, 0.2f);
			_sprites_HorizontalFlippedReelFrameDividers[j].SetRotation(90f);
			_sprites_HorizontalFlippedReelFrameDividers[j].SetScale(-1f);
			_sprites_VerticalReelFrameDividers[j].SetPulseFade(timeMS, 0.3f, 0.2f, 1000f, 0f, 0.0f);
			_sprites_VerticalFlippedReelFrameDividers[j].SetPulseFade(timeMS, 0.2f, 0.3f, 1000f, 0f, 0.0f);
			_sprites_HorizontalReelFrameDividers[j].SetPulseFade(timeMS, 0.3f, 0.2f, 1000f, 0f, 0.0f);
			_sprites_HorizontalFlippedReelFrameDividers[j].SetPulseFade(timeMS, 0.2f, 0.3f, 1000f, 0f, 0.0f);
		}
		_sprites_SymbolAnimations = new PhantomSprite[5][];
		_sprites_BonusLandAnimations = new PhantomSprite[5][];
		// For each column, the row 1 to 5 sprites sit on the visible symbol (position 1) of
		// base-set sub reel row-1. Each land animation gets its own cloned composition so cells
		// animate independently.
		for (int k = 0; k < 5; k++)
		{
			HydraStackedSlotReel hydraStackedSlotReel = GetReelSet(0).GetReel(k) as HydraStackedSlotReel;
			_sprites_SymbolAnimations[k] = new PhantomSprite[6];
			_sprites_BonusLandAnimations[k] = new PhantomSprite[6];
			for (int l = 1; l <= 5; l++)
			{
				HydraSlotReel subReel = hydraStackedSlotReel.GetSubReel(l - 1);
				midPoint = subReel.GetSymbolMidPosition(1);
				_sprites_SymbolAnimations[k][l] = new PhantomSprite();
				_sprites_SymbolAnimations[k][l].SetVisible(_visible: false);
				_sprites_BonusLandAnimations[k][l] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Sym_Bns_AECompData.Clone(), midPoint, 0f);
			}
		}
		_sprite_BigWinMovie = PhantomSpriteFactory.CreateMovieSprite("JamesBondCasinoRoyale_BigWin2", _assetMap_Game.Coords.GetMidPoint(47), 0f, -1, -1, 16f, 1);
		_sprite_BigWinBox = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_BigWin_Box, _assetMap_Game.Coords.GetMidPoint(47), 0f);
		// The box is scaled by 4 behind the movie, and both fade in at 250 ms in
		// InitBigWinMovieBonus.
		_sprite_BigWinBox.SetScale(4f);
		_sprite_BigWinAmbiantParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_BigWin_Movie_Ambient, _point_WorldMid, 1f, bStartAnimation: true, bLoop: true);
		_sprite_DummyForBigWinBonus = new PhantomSprite();
		_sprite_BigWinTallyBG_Particles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Tally, _point_WorldMid, 1f, bStartAnimation: true, bLoop: true);
		_sprite_BigWinTallyFrame = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_TallyFrame, _assetMap_Game.Coords.GetMidPoint(45), 1f);
		_sprite_BigWinTallyFrame.SetScale(0f);
		_sprite_BigWinGoldText = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Cel_BigWin_AECompData, _point_WorldMid, 0f);
		_assetMap_Game.SetupCelBigWinLayers(false, false);
		_sprite_BigWinGoldParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Cel_BigWin, _point_WorldMid, 1f, bStartAnimation: true, bLoop: true);
		_sprite_BigWinMinorMajorParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Cel_MinorMajor, _assetMap_Game.rect_CenterScreen.Center(), 1f, bStartAnimation: true, bLoop: true);
		_sprite_DummyforBonusSymRespinBonus = new PhantomSprite();
		AnimatingAEComposition aeCompToClone = _assetMap_Game.aeComp_BnsRespin_Top_AECompData;
		_sprite_InfoText_RespinBonusBackground = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_BnsRespin_Top, _assetMap_Game.rect_CenterScreen.Center(), 1f, bStartAnimation: true, bLoop: true);
		_sprite_InfoText_For_BonusSymbolRespinBonus = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompToClone, _assetMap_Game.rect_CenterScreen.Center(), 0f);
		_points_FullReelWild = new PhantomPoint[5]
		{
			_assetMap_Game.Coords.GetMidPoint(27),
			_assetMap_Game.Coords.GetMidPoint(28),
			_assetMap_Game.Coords.GetMidPoint(29),
			_assetMap_Game.Coords.GetMidPoint(30),
			_assetMap_Game.Coords.GetMidPoint(31)
		};
		_sprites_FullReelBonusSymbolOverlayIntros = new PhantomSprite[5];
		_sprites_FullReelBonusSymbolOverlayIdles = new PhantomSprite[5];
		_sprites_BonusSymRespinAboveReelGoldCardAnims = new PhantomSprite[5];
		// Per column: the intro and idle compositions are cloned, layer 12 of each is replaced by
		// a clone of the particle sprite, and the idle is set to loop. All three sprites are
		// centred on the column midpoint.
		for (int m = 0; m < 5; m++)
		{
			AnimatingAEComposition animatingAEComposition = _assetMap_Game.aeComp_BnsRespin_Intro_AECompData.Clone();
			AnimatingAEComposition aECompToBeAdded = _assetMap_Game.aeComp_BnsRespin_Idle_AECompData.Clone();
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_BnsRespin_Bkg.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 1f, bStartAnimation: true, bLoop: true);
			animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
			aECompToBeAdded.SetAttachedLayersToAnimateSimultaneously(true);
			aECompToBeAdded.SetLoopFlag(true);
			animatingAEComposition.ReplaceLayerWithPhantomSprite(12, phantomSprite.Clone());
			aECompToBeAdded.ReplaceLayerWithPhantomSprite(12, phantomSprite.Clone());
			_sprites_FullReelBonusSymbolOverlayIntros[m] = PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, _assetMap_Game.rect_CenterScreen.Center(), 0f);
			_sprites_BonusSymRespinAboveReelGoldCardAnims[m] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BnsRespin_Trans_AECompData.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 0f);
			_sprites_FullReelBonusSymbolOverlayIdles[m] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aECompToBeAdded.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 0f);
			_sprites_FullReelBonusSymbolOverlayIntros[m].SetMidPosition(_points_FullReelWild[m]);
			_sprites_FullReelBonusSymbolOverlayIdles[m].SetMidPosition(_points_FullReelWild[m]);
			_sprites_BonusSymRespinAboveReelGoldCardAnims[m].SetMidPosition(_points_FullReelWild[m]);
		}
	}

	public override void UpdateGameObjects()
	{
		base.UpdateGameObjects();
		// Logo timing is queued first so the sprite updates below already see this frame's
		// actions.
		PerformLogoAndInfotextAnimatics();
		_chipFeature.UpdateGameObjects();
		_doubleOSevenBonus.UpdateGraphics();
		_casinoBonus.UpdateGraphics();
		_casinoBonusReelSetActions.UpdateGameObjects();
		_sprite_Sounds.Update();
		_sprite_LogoInfoTextTimer.Update();
		_sprite_BG_Bkg.Update();
		_sprite_BG_ReelFrame_Bkg.Update();
		_sprite_BG_ReelFrame.Update();
		_sprite_Logo.Update();
		_sprite_LogoAdditive.Update();
		_sprite_InfotextParticle.Update();
		_sprite_BG_Ambient.Update();
		_sprite_BigWinMovie.Update();
		_sprite_BigWinAmbiantParticles.Update();
		_sprite_BigWinMinorMajorParticles.Update();
		_sprite_BigWinBox.Update();
		_sprite_DummyForBigWinBonus.Update();
		_sprite_DummyforBonusSymRespinBonus.Update();
		_sprite_BigWinTallyFrame.Update();
		_sprite_BigWinTallyBG_Particles.Update();
		_sprite_BigWinGoldText.Update();
		_sprite_BigWinGoldParticles.Update();
		_sprite_InfoText_For_BonusSymbolRespinBonus.Update();
		_sprite_InfoText_RespinBonusBackground.Update();
		for (int i = 0; i < 5; i++)
		{
			_sprites_Infotext[i].Update();
		}
		for (int j = 0; j < 5; j++)
		{
			for (int k = 1; k <= 5; k++)
			{
				_sprites_SymbolAnimations[j][k].Update();
				_sprites_BonusLandAnimations[j][k].Update();
			}
		}
		for (int l = 0; l < 4; l++)
		{
			_sprites_VerticalReelFrameDividers[l].Update();
			_sprites_HorizontalReelFrameDividers[l].Update();
			_sprites_VerticalFlippedReelFrameDividers[l].Update();
			_sprites_HorizontalFlippedReelFrameDividers[l].Update();
		}
		for (int m = 0; m < _sprites_BonusSymRespinAboveReelGoldCardAnims.Length; m++)
		{
			_sprites_BonusSymRespinAboveReelGoldCardAnims[m].Update();
		}
		for (int n = 0; n < _sprites_FullReelBonusSymbolOverlayIntros.Length; n++)
		{
			_sprites_FullReelBonusSymbolOverlayIntros[n].Update();
		}
		for (int idleIndex = 0; idleIndex < _sprites_FullReelBonusSymbolOverlayIdles.Length; idleIndex++)
		{
			_sprites_FullReelBonusSymbolOverlayIdles[idleIndex].Update();
		}
	}

	public override void UpdatePayingOutState()
	{
		base.UpdatePayingOutState();
		// The movie flag is cleared only once the win count-up has stopped and the finished-payout
		// broadcast has been sent.
		if (!pSlotCelebrationManager.IsWinAmountAdjusting() && m_bBroadcastedFinishedPayout)
		{
			_bDoingMovieBigWinCelebration = false;
		}
	}

	private void PerformLogoAndInfotextAnimatics()
	{
		// A cycle is queued when the timer's actions are done, or on every frame while insta spins
		// are on.
		if (_sprite_LogoInfoTextTimer.ActionsComplete() || bInstaSpinsEnabled)
		{
			float timeMS = PhantomUtil.PhantomGetTimeMS();
			// Additive fades start 1766 ms into the cycle and run 0 to 0.7 to 0 to 0.2 to 0 over
			// 16498 ms.
			float actionTime = timeMS + 1766f;
			for (int i = 1; i < _fLogoAdditiveFadeValues.Length; i++)
			{
				_sprite_LogoAdditive.QueueFade(actionTime, _fLogoAdditiveFadeValues[i - 1], _fLogoAdditiveFadeValues[i], _fLogoAdditiveFadeDurations[i]);
				actionTime += _fLogoAdditiveFadeDurations[i];
			}
			// The large phase runs from now. The logo moves between midpoints 44 and 43, fades in
			// over the first 1666 ms step and out over the last 800 ms step, and its scale steps
			// total 19866 ms.
			actionTime = timeMS;
			_sprite_InfotextParticle.QueueStopAnimation(actionTime);
			_sprite_Logo.QueueMove(actionTime, _assetMap_Game.Coords.GetMidPoint(44), _assetMap_Game.Coords.GetMidPoint(43));
			_sprite_LogoAdditive.QueueMove(actionTime, _assetMap_Game.Coords.GetMidPoint(44), _assetMap_Game.Coords.GetMidPoint(43));
			for (int j = 1; j < _fLogoAndAdditiveScaleDurations.Length; j++)
			{
				if (j == 1)
				{
					_sprite_Logo.QueueFade(actionTime, 0f, 1f, _fLogoAndAdditiveScaleDurations[j]);
				}
				else if (j == 4)
				{
					_sprite_Logo.QueueFade(actionTime, 1f, 0f, _fLogoAndAdditiveScaleDurations[j]);
				}
				_sprite_Logo.QueueXScale(actionTime, _fLogoAndAdditiveXScales[j - 1], _fLogoAndAdditiveXScales[j], _fLogoAndAdditiveScaleDurations[j]);
				_sprite_Logo.QueueYScale(actionTime, _fLogoAndAdditiveYScales[j - 1], _fLogoAndAdditiveYScales[j], _fLogoAndAdditiveScaleDurations[j]);
				_sprite_LogoAdditive.QueueXScale(actionTime, _fLogoAndAdditiveXScales[j - 1], _fLogoAndAdditiveXScales[j], _fLogoAndAdditiveScaleDurations[j]);
				_sprite_LogoAdditive.QueueYScale(actionTime, _fLogoAndAdditiveYScales[j - 1], _fLogoAndAdditiveYScales[j], _fLogoAndAdditiveScaleDurations[j]);
				actionTime += _fLogoAndAdditiveScaleDurations[j];
			}
			// time marks the end of the large phase, 19866 ms from now. The infotext particles
			// restart there and the logo moves back between the two midpoints.
			float time = actionTime;
			_sprite_InfotextParticle.QueueStartAnimation(actionTime);
			_sprite_Logo.QueueMove(actionTime, _assetMap_Game.Coords.GetMidPoint(43), _assetMap_Game.Coords.GetMidPoint(44));
			_sprite_LogoAdditive.QueueMove(actionTime, _assetMap_Game.Coords.GetMidPoint(43), _assetMap_Game.Coords.GetMidPoint(44));
			// Small-phase additive fades start 1666 ms after the large phase ends.
			actionTime = time + 1666f;
			for (int k = 1; k < _fSmallLogoAdditiveFadeValues.Length; k++)
			{
				_sprite_LogoAdditive.QueueFade(actionTime, _fSmallLogoAdditiveFadeValues[k - 1], _fSmallLogoAdditiveFadeValues[k], _fSmallLogoAdditiveFadeDurations[k]);
				actionTime += _fSmallLogoAdditiveFadeDurations[k];
			}
			// The small phase fades in on step 1 and out on step 8. Its eight scale steps total
			// 45000 ms.
			actionTime = time;
			for (int l = 1; l < _fSmallLogoAndAdditiveScaleDurations.Length; l++)
			{
				if (l == 1)
				{
					_sprite_Logo.QueueFade(actionTime, 0f, 1f, _fSmallLogoAndAdditiveScaleDurations[l]);
				}
				else if (l == 8)
				{
					_sprite_Logo.QueueFade(actionTime, 1f, 0f, _fSmallLogoAndAdditiveScaleDurations[l]);
				}
				_sprite_Logo.QueueXScale(actionTime, _fSmallLogoAndAdditiveXScales[l - 1], _fSmallLogoAndAdditiveXScales[l], _fSmallLogoAndAdditiveScaleDurations[l]);
				_sprite_Logo.QueueYScale(actionTime, _fSmallLogoAndAdditiveYScales[l - 1], _fSmallLogoAndAdditiveYScales[l], _fSmallLogoAndAdditiveScaleDurations[l]);
				_sprite_LogoAdditive.QueueXScale(actionTime, _fSmallLogoAndAdditiveXScales[l - 1], _fSmallLogoAndAdditiveXScales[l], _fSmallLogoAndAdditiveScaleDurations[l]);
				_sprite_LogoAdditive.QueueYScale(actionTime, _fSmallLogoAndAdditiveYScales[l - 1], _fSmallLogoAndAdditiveYScales[l], _fSmallLogoAndAdditiveScaleDurations[l]);
				actionTime += _fSmallLogoAndAdditiveScaleDurations[l];
			}
			actionTime = time;
			// Each panel fades in and grows to 1.33 over 833 ms, holds until 8000 ms after its
			// start, then fades out over 1000 ms. That is 9000 ms per panel, or 45000 ms for all
			// five.
			for (int m = 0; m < 5; m++)
			{
				_sprites_Infotext[m].QueueFade(actionTime, 0f, 1f, 833f);
				_sprites_Infotext[m].QueueScale(actionTime, 1f, 1.33f, 833f);
				actionTime += 8000f;
				_sprites_Infotext[m].QueueFade(actionTime, 1f, 0f, 1000f);
				actionTime += 1000f;
			}
			// The timer spans 19866 + 45000 = 64866 ms, so the next cycle is queued once this one
			// ends.
			_sprite_LogoInfoTextTimer.QueueDummyAction(timeMS, actionTime - timeMS);
		}
	}

	public override void RenderReelPlateLayer()
	{
		base.RenderReelPlateLayer();
		_sprite_BG_Bkg.Draw();
		_chipFeature.RenderReelPlateLayer();
	}

	public override void RenderPreSymbolLayer()
	{
		base.RenderPreSymbolLayer();
		// Infotext particles are hidden during the big win movie, and whenever the chip feature
		// turns base-game infotext off.
		if (!_bDoingMovieBigWinCelebration && _chipFeature.bShouldRenderBaseGameInfotext)
		{
			_sprite_InfotextParticle.Draw();
		}
		_sprite_BG_Ambient.Draw();
		// The logo and panels are also hidden while the respin bonus shows its own info text,
		// which is drawn just below.
		if (!_bDoingMovieBigWinCelebration && _chipFeature.bShouldRenderBaseGameInfotext && !_bShouldRenderRespinBonusInfoText)
		{
			_sprite_Logo.Draw();
			_sprite_LogoAdditive.Draw();
			for (int i = 0; i < 5; i++)
			{
				_sprites_Infotext[i].Draw();
			}
		}
		if (_bShouldRenderRespinBonusInfoText)
		{
			_sprite_InfoText_RespinBonusBackground.Draw();
			_sprite_InfoText_For_BonusSymbolRespinBonus.Draw();
		}
		_sprite_BigWinAmbiantParticles.Draw();
		_sprite_BigWinBox.Draw();
		// The movie is drawn under the reel frame, so the frame and the reels appear above it.
		_sprite_BigWinMovie.Draw();
		_sprite_BG_ReelFrame_Bkg.Draw();
		if (_chipFeature.bShouldRenderBaseGameInfotext)
		{
			for (int dividerIndex = 0; dividerIndex < 4; dividerIndex++)
			{
				_sprites_VerticalReelFrameDividers[dividerIndex].Draw();
				_sprites_HorizontalReelFrameDividers[dividerIndex].Draw();
				_sprites_VerticalFlippedReelFrameDividers[dividerIndex].Draw();
				_sprites_HorizontalFlippedReelFrameDividers[dividerIndex].Draw();
			}
		}
		_sprite_BG_ReelFrame.Draw();
		_chipFeature.RenderPreSymbolLayer();
	}

	public override void RenderSymbolsLayer()
	{
		for (int i = 0; i < pListReelSets.Size(); i++)
		{
			// Sets 1, 2, 3 and 10 are not drawn in this layer. Render is called on every other set
			// whatever its active flag.
			if (i != 10 && i != 1 && i != 2 && i != 3)
			{
				pListReelSets[i].Render();
			}
		}
	}

	public override void RenderSymbolOverlayLayer()
	{
		base.RenderSymbolOverlayLayer();
		for (int i = 0; i < 5; i++)
		{
			// Rows are drawn from 5 down to 1, so row 1 ends up on top where sprites overlap.
			for (int row = 5; row >= 1; row--)
			{
				_sprites_BonusLandAnimations[i][row].Draw();
			}
		}
		for (int j = 0; j < 5; j++)
		{
			for (int row = 5; row >= 1; row--)
			{
				_sprites_SymbolAnimations[j][row].Draw();
			}
		}
		for (int k = 0; k < _sprites_BonusSymRespinAboveReelGoldCardAnims.Length; k++)
		{
			_sprites_BonusSymRespinAboveReelGoldCardAnims[k].Draw();
		}
		for (int l = 0; l < _sprites_FullReelBonusSymbolOverlayIdles.Length; l++)
		{
			_sprites_FullReelBonusSymbolOverlayIdles[l].Draw();
		}
		// Intros are drawn after idles, so an intro covers its idle during their 10 ms crossfade.
		for (int m = 0; m < _sprites_FullReelBonusSymbolOverlayIntros.Length; m++)
		{
			_sprites_FullReelBonusSymbolOverlayIntros[m].Draw();
		}
		_chipFeature.RenderSymbolOverlayLayer();
		_doubleOSevenBonus.RenderSymbolOverlayLayer();
	}

	protected override void RenderCelebrations()
	{
		_sprite_BigWinGoldText.Draw();
		// The else-if is the exact complement, so exactly one of the two particle sprites is drawn
		// each frame.
		if (!((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).bDoingMajorCelebration && !((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).bDoingMinorCelebration)
		{
			_sprite_BigWinGoldParticles.Draw();
		}
		else if (((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).bDoingMajorCelebration || ((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).bDoingMinorCelebration)
		{
			_sprite_BigWinMinorMajorParticles.Draw();
		}
		base.RenderCelebrations();
	}

	public override void RenderCelebrationsOverlayLayer()
	{
		base.RenderCelebrationsOverlayLayer();
		// The tally frame is drawn under the custom win meter font, and the tally particles over
		// it.
		_sprite_BigWinTallyFrame.Draw();
		((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).DrawCustomWinMeterFontLayer();
		_sprite_BigWinTallyBG_Particles.Draw();
	}

	public override void RenderGameOverlay()
	{
		base.RenderGameOverlay();
		_chipFeature.RenderGameOverlay();
		_casinoBonus.RenderGameOverlayLayer();
		_casinoBonusReelSetActions.RenderGameOverlay();
		_casinoBonus.pickemMediaController.RenderAboveReelSets();
	}

	protected override void InitCheatWindow()
	{
		base.InitCheatWindow();
		// The pickem windows are added before the custom cheats. Each toggle's button index is
		// read right after it is added, for later recolouring.
		InitPickemMenu();
		pCheatWindow.AddCustomCheat("Remove Overlays", delegate
		{
			ResetPayAndLandAnimationsAndCorrespondingSymbols();
		});
		pCheatWindow.AddCustomCheat("Toggle Pause Chip Feature", CheatTogglePauseChipFeature);
		_iTogglePauseChipFeatureButtonID = pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.AddCustomCheat("Toggle Pause Casino Bonus", CheatTogglePauseCasinoBonus);
		_iTogglePauseCasinoBonusButtonID = pCheatWindow.GetLastCustomButtonIndex();
	}

	private void InitPickemMenu()
	{
		// Window 0 holds symbol cheats, 1 chip upgrades, 2 black chip prizes, 3 gold chip prizes
		// and 4 casino pickem cards. Window index i is passed to each button.
		for (int i = 0; i < 5; i++)
		{
			pCheatWindow.AddPickemCheatWindow();
			if (i == 1)
			{
				for (int j = 0; j < _sChipUpgradeButtons.Length; j++)
				{
					pCheatWindow.AddPickemCheatButton(_sChipUpgradeButtons[j], AddChipUpgrade, i);
				}
			}
			else if (i == 2)
			{
				for (int k = 0; k < _sBlackChipButtons.Length; k++)
				{
					pCheatWindow.AddPickemCheatButton(_sBlackChipButtons[k], AddBlackChipPrize, i);
				}
			}
			else if (i == 3)
			{
				for (int l = 0; l < _sGoldChipButtons.Length; l++)
				{
					pCheatWindow.AddPickemCheatButton(_sGoldChipButtons[l], AddGoldChipPrize, i);
				}
			}
			else if (i == 4)
			{
				for (int m = 0; m < _sPickemButtons.Length; m++)
				{
					pCheatWindow.AddPickemCheatButton(_sPickemButtons[m], AddCasinoPickemPrize, i);
				}
			}
			else
			{
				// Letters map to symbols 1 to 10, wild to 0 and bonus to 11. Chips 13 to 16 apply
				// only while the chip feature allows cheating, and Chip Symbols (-2) only outside
				// sets 1 to 3.
				pCheatWindow.AddPickemCheatButton("A Symbols", delegate(ButtonEvent e)
				{
					CheatSymbol(1);
				});
				pCheatWindow.AddPickemCheatButton("B Symbols", delegate
				{
					CheatSymbol(2);
				});
				pCheatWindow.AddPickemCheatButton("C Symbols", delegate
				{
					CheatSymbol(3);
				});
				pCheatWindow.AddPickemCheatButton("D Symbols", delegate
				{
					CheatSymbol(4);
				});
				pCheatWindow.AddPickemCheatButton("E Symbols", delegate
				{
					CheatSymbol(5);
				});
				pCheatWindow.AddPickemCheatButton("F Symbols", delegate
				{
					CheatSymbol(6);
				});
				pCheatWindow.AddPickemCheatButton("G Symbols", delegate
				{
					CheatSymbol(7);
				});
				pCheatWindow.AddPickemCheatButton("H Symbols", delegate
				{
					CheatSymbol(8);
				});
				pCheatWindow.AddPickemCheatButton("I Symbols", delegate
				{
					CheatSymbol(9);
				});
				pCheatWindow.AddPickemCheatButton("J Symbols", delegate
				{
					CheatSymbol(10);
				});
				pCheatWindow.AddPickemCheatButton("Wild Symbols", delegate
				{
					CheatSymbol(0);
				});
				pCheatWindow.AddPickemCheatButton("Bonus Symbols", delegate
				{
					CheatSymbol(11);
				});
				pCheatWindow.AddPickemCheatButton("White Chip", delegate(ButtonEvent e)
				{
					CheatSymbol(13, _chipFeature.bShouldBeCheating);
				});
				pCheatWindow.AddPickemCheatButton("Red Chip", delegate(ButtonEvent e)
				{
					CheatSymbol(14, _chipFeature.bShouldBeCheating);
				});
				pCheatWindow.AddPickemCheatButton("Black Chip", delegate(ButtonEvent e)
				{
					CheatSymbol(15, _chipFeature.bShouldBeCheating);
				});
				pCheatWindow.AddPickemCheatButton("Gold Chip", delegate(ButtonEvent e)
				{
					CheatSymbol(16, _chipFeature.bShouldBeCheating);
				});
				pCheatWindow.AddPickemCheatButton("Chip Symbols", delegate(ButtonEvent e)
				{
					CheatSymbol(-2, GetAppropriateReelSetID() < 1 || GetAppropriateReelSetID() > 3);
				});
			}
		}
		// Prev and Next belong to window -1. Reset belongs to window 1 and clears the upgrade
		// picks.
		pCheatWindow.AddPickemCheatButton("Prev", Prev, -1);
		pCheatWindow.AddPickemCheatButton("Next", Next, -1);
		pCheatWindow.AddPickemCheatButton("Reset", delegate
		{
			ResetUpgradeCheats();
		}, 1);
	}

	private void AddChipUpgrade(ButtonEvent e)
	{
		int eventID = e.eventID;
		// For example, Red (eventID 1) becomes symbol 14, and X - Blank (eventID 4) becomes -1.
		int upgradeSymbolID = ((eventID < 4) ? (eventID + 13) : (-1));
		string source = _sChipUpgradeButtons[eventID].Substring(0, 1);
		// After 25 picks, the next pick clears everything and starts again at slot 0.
		if (_iCheatUpgradeIterator == 25)
		{
			ResetUpgradeCheats();
		}
		// For example, pick 13 (iterator 12) goes on log row 2 as " . " plus the label's first
		// letter.
		int displayRow = _iCheatUpgradeIterator / 5;
		_sUpgradeCheatTextToDisplay[displayRow] += " . " + source;
		((JamesBondCasinoRoyaleMathModel)mathModel).CHEAT_iUpgradeIDs[_iCheatUpgradeIterator] = upgradeSymbolID;
		// The whole five-row log is rewritten on every pick.
		pCheatWindow.ResetTextOnWindow(1);
		for (int i = 0; i < _sUpgradeCheatTextToDisplay.Length; i++)
		{
			pCheatWindow.AddPickemPickedText(_sUpgradeCheatTextToDisplay[i]);
		}
		_iCheatUpgradeIterator++;
	}

	private void ResetUpgradeCheats()
	{
		_iCheatUpgradeIterator = 0;
		for (int i = 0; i < 25; i++)
		{
			((JamesBondCasinoRoyaleMathModel)mathModel).CHEAT_iUpgradeIDs[i] = -1;
		}
		for (int j = 0; j < 5; j++)
		{
			_sUpgradeCheatTextToDisplay[j] = string.Empty;
		}
		pCheatWindow.ResetTextOnWindow(1);
	}

	private void AddBlackChipPrize(ButtonEvent e)
	{
		int eventID = e.eventID;
		int iRelativePos = -2;
		int iPickemPrizePickeCount = 5;
		// Does nothing if no black chip prize is queued. Otherwise only the head prize is
		// replaced.
		if (_chipFeature.prizes_BlackChipReelStops.Count <= 0)
		{
			return;
		}
		long lValue;
		int rawPrizeType;
		if (eventID == 0)
		{
			lValue = 500L;
			rawPrizeType = 0;
		}
		else if (eventID == 1)
		{
			lValue = 750L;
			rawPrizeType = 3;
		}
		else if (eventID == 2)
		{
			lValue = 1000L;
			rawPrizeType = 1;
		}
		else if (eventID == 3)
		{
			lValue = -99L;
			rawPrizeType = 2;
		}
		else
		{
			lValue = -2L;
			rawPrizeType = 4;
		}
		// Rotates the prize type by -2 modulo 5 so it lines up with the pickem's own prize
		// ordering. Worked example: the Black button maps to rawPrizeType 2, giving (2 - 2 + 5) % 5 = 0.
		// The 500 button maps to rawPrizeType 0, giving (0 - 2 + 5) % 5 = 3.
		int iPrizeType = (rawPrizeType + iRelativePos + iPickemPrizePickeCount) % iPickemPrizePickeCount;
		// The same rotation gives 750 to 1, 1000 to 4, Gold Chip Upgrade to 0 and Casino Bonus to
		// 2.
		PhantomPickemPrize value = new PhantomPickemPrize(lValue, iPrizeType);
		// Removing and reinserting at 0 swaps the head prize and keeps the rest of the list.
		_chipFeature.prizes_BlackChipReelStops.RemoveAt(0);
		_chipFeature.prizes_BlackChipReelStops.Insert(0, value);
		pCheatWindow.ResetTextOnWindow(2);
		pCheatWindow.AddPickemPickedText(_sBlackChipButtons[eventID]);
	}

	private void AddGoldChipPrize(ButtonEvent e)
	{
		int eventID = e.eventID;
		// Does nothing without a queued gold chip prize. Only the head prize is replaced.
		if (_doubleOSevenBonus.pickemPrizes_GoldChips.Count <= 0)
		{
			return;
		}
		long lValue;
		int iPrizeType;
		if (eventID == 0)
		{
			lValue = 1000L;
			iPrizeType = 2;
		}
		else if (eventID == 1)
		{
			lValue = 1250L;
			iPrizeType = 2;
		}
		else if (eventID == 2)
		{
			lValue = 1500L;
			iPrizeType = 2;
		}
		else if (eventID == 3)
		{
			lValue = 1750L;
			iPrizeType = 2;
		}
		else if (eventID == 4)
		{
			lValue = 2000L;
			iPrizeType = 2;
		}
		else if (eventID == 5)
		{
			lValue = 2500L;
			iPrizeType = 2;
		}
		else if (eventID == 6)
		{
			lValue = 5000L;
			iPrizeType = 2;
		}
		else if (eventID == 7)
		{
			lValue = 7500L;
			iPrizeType = 2;
		}
		else if (eventID == 8)
		{
			lValue = 10000L;
			iPrizeType = 2;
		}
		else if (eventID == 9)
		{
			// Buttons 9 and 10 carry values 3 and 7 with prize type 3. Buttons 0 to 8 carry credit
			// values with type 2, button 11 type 1, and any other ID 200000 with type 0.
			lValue = 3L;
			iPrizeType = 3;
		}
		else if (eventID == 10)
		{
			lValue = 7L;
			iPrizeType = 3;
		}
		else if (eventID == 11)
		{
			lValue = 50000L;
			iPrizeType = 1;
		}
		else
		{
			lValue = 200000L;
			iPrizeType = 0;
		}
		PhantomPickemPrize value = new PhantomPickemPrize(lValue, iPrizeType);
		_doubleOSevenBonus.pickemPrizes_GoldChips.RemoveAt(0);
		_doubleOSevenBonus.pickemPrizes_GoldChips.Insert(0, value);
		pCheatWindow.ResetTextOnWindow(3);
		pCheatWindow.AddPickemPickedText(_sGoldChipButtons[eventID]);
	}

	private void AddCasinoPickemPrize(ButtonEvent e)
	{
		// During the casino bonus, presses count only if the bonus accepts cheats. Outside it,
		// picks collect for the next casino bonus.
		if (_bIsInCasinoBonus && !_casinoBonus.bShouldBeCheating)
		{
			return;
		}
		int currentCardCheatReelSetToActivate;
		int eventID = e.eventID;
		int iPrizeType = -23;
		long lValue = 0L;
		// Rebuilt from scratch on every press.
		_iPrizeTypesForCasinoPickemThatDidntGetPicked.Clear();
		_iCurrentCheatButtonPick++;
		if (_bShouldShuffleCheatCards)
		{
			_iCurrentShuffledCheatButtonPick++;
		}
		if (_casinoBonus.pickemMediaController != null)
		{
			if (eventID == 1)
			{
				_bHasPickedBondCardCheatButton = true;
				lValue = 1L;
				iPrizeType = 1;
			}
			else if (eventID == 2)
			{
				lValue = 3L;
				iPrizeType = 3;
			}
			else if (eventID == 3)
			{
				lValue = 4L;
				iPrizeType = 4;
			}
			else if (eventID == 0)
			{
				_bHasPickedWildCardCheatButton = true;
				lValue = 0L;
				iPrizeType = 0;
			}
			else if (eventID == 4)
			{
				// MULTI marks the current card target without advancing it, so it applies to the
				// next card picked.
				_bHasAttemptedToApplyMultiplierOnReelSetWithCheats[_iCurrentCardCheatReelSetToActivate] = true;
				lValue = -1L;
				iPrizeType = -1;
			}
			else if (eventID == 5)
			{
				// RESET clears queued cheated results and every counter and flag, then re-enables
				// buttons 0 to 4.
				if (_casinoBonus.pickemMediaController.prizeList_CheatedCardResults.prizes.Count > 0)
				{
					_casinoBonus.pickemMediaController.prizeList_CheatedCardResults.Clear();
				}
				_iCurrentCheatButtonPick = 0;
				_iCurrentShuffledCheatButtonPick = 0;
				_iCurrentCardCheatReelSetToActivate = 0;
				_bShouldShuffleCheatCards = false;
				_bHasPickedWildCardCheatButton = false;
				_bHasPickedBondCardCheatButton = false;
				_casinoBonus.pickemMediaController.bShouldShuffleJustFourCardsBackToPlayer = false;
				for (currentCardCheatReelSetToActivate = 0; currentCardCheatReelSetToActivate < _bHasAttemptedToApplyMultiplierOnReelSetWithCheats.Length; currentCardCheatReelSetToActivate++)
				{
					_bHasAttemptedToApplyMultiplierOnReelSetWithCheats[currentCardCheatReelSetToActivate] = false;
				}
				for (currentCardCheatReelSetToActivate = 0; currentCardCheatReelSetToActivate < _bWillUnlockCasinoBonusReelSetViaCheat.Length; currentCardCheatReelSetToActivate++)
				{
					_bWillUnlockCasinoBonusReelSetViaCheat[currentCardCheatReelSetToActivate] = false;
				}
				EnableCasinoBonusCheatButtons(activate: true);
				pCheatWindow.ResetTextOnWindow(4);
			}
		}
		// Only card buttons 0 to 3 advance the target index, up to 3 targets.
		if (eventID != 4 && eventID != 5)
		{
			_iCurrentCardCheatReelSetToActivate++;
		}
		if (eventID != 5)
		{
			// The pressed button is disabled and logged. RESET is never disabled here.
			_bIsCasinoPickemCheatButtonActive[eventID] = false;
			pCheatWindow.SetPickemButtonActive(4, eventID, activate: false);
			pCheatWindow.AddPickemPickedText(_sPickemButtons[eventID]);
		}
		// After three card targets all buttons close. Otherwise, if WILD and BOND were both picked
		// within the second to fourth press, shuffle mode starts and all buttons reopen. For
		// example, WILD then BOND gives pick count 2.
		if (_iCurrentCardCheatReelSetToActivate >= 3)
		{
			EnableCasinoBonusCheatButtons(activate: false);
		}
		else if (_iCurrentCheatButtonPick >= 2 && _iCurrentCheatButtonPick <= 4 && _bHasPickedWildCardCheatButton && _bHasPickedBondCardCheatButton)
		{
			_bShouldShuffleCheatCards = true;
			_bHasPickedWildCardCheatButton = false;
			_bHasPickedBondCardCheatButton = false;
			EnableCasinoBonusCheatButtons(activate: true);
		}
		// The target index was already advanced, so the pick applies to index minus 1. For
		// example, WILD as the first card checks target 0, and prize 0 unlocks it.
		if (_iCurrentCardCheatReelSetToActivate < 3 && IsCheatedCardGoingToUnlockReelSet(iPrizeType, _iCurrentCardCheatReelSetToActivate - 1))
		{
			_bWillUnlockCasinoBonusReelSetViaCheat[_iCurrentCardCheatReelSetToActivate - 1] = true;
		}
		// MULTI on an unlocked target 0 or 1, in shuffle mode, makes only four cards shuffle back
		// and disables MULTI.
		if ((_bHasAttemptedToApplyMultiplierOnReelSetWithCheats[0] && _bWillUnlockCasinoBonusReelSetViaCheat[0]) || (_bHasAttemptedToApplyMultiplierOnReelSetWithCheats[1] && _bWillUnlockCasinoBonusReelSetViaCheat[1]))
		{
			if (_bShouldShuffleCheatCards)
			{
				_casinoBonus.pickemMediaController.bShouldShuffleJustFourCardsBackToPlayer = true;
				pCheatWindow.SetPickemButtonActive(4, 4, activate: false);
				_bIsCasinoPickemCheatButtonActive[4] = false;
			}
		}
		// In shuffle mode, one more card pick closes the buttons. If that first shuffled pick is
		// MULTI, a second pick is allowed first.
		if ((_iCurrentShuffledCheatButtonPick == 1 && eventID != 4) || _iCurrentShuffledCheatButtonPick == 2)
		{
			EnableCasinoBonusCheatButtons(activate: false);
		}
		// Collects prize types of buttons still flagged active. When only four cards shuffle back,
		// MULTI's -1 is skipped.
		for (currentCardCheatReelSetToActivate = 0; currentCardCheatReelSetToActivate < _pickemCheatPrizeTypes.Length; currentCardCheatReelSetToActivate++)
		{
			if (_bIsCasinoPickemCheatButtonActive[currentCardCheatReelSetToActivate] && (!_casinoBonus.pickemMediaController.bShouldShuffleJustFourCardsBackToPlayer || (_casinoBonus.pickemMediaController.bShouldShuffleJustFourCardsBackToPlayer && _pickemCheatPrizeTypes[currentCardCheatReelSetToActivate] != -1)))
			{
				_iPrizeTypesForCasinoPickemThatDidntGetPicked.Add(_pickemCheatPrizeTypes[currentCardCheatReelSetToActivate]);
			}
		}
		PhantomPickemPrize item = new PhantomPickemPrize(lValue, iPrizeType);
		// The RESET press adds no prize.
		if (eventID != 5)
		{
			_casinoBonus.pickemMediaController.prizeList_CheatedCardResults.prizes.Add(item);
		}
	}

	public bool IsCheatedCardGoingToUnlockReelSet(int iPrizeType, int iCurrentReelSetTryingToUnlock)
	{
		// Identity lookup. Prize 0 unlocks any target, 3 only target 0, 4 only target 1, and 1
		// only target 2. For example, prize 4 on target 0 returns false.
		int[] reelSetIDs = new int[3] { 0, 1, 2 };
		bool result = false;
		if (iPrizeType == 0)
		{
			result = true;
		}
		else if (iPrizeType == 3 && reelSetIDs[iCurrentReelSetTryingToUnlock] == 0)
		{
			result = true;
		}
		else if (iPrizeType == 4 && reelSetIDs[iCurrentReelSetTryingToUnlock] == 1)
		{
			result = true;
		}
		else if (iPrizeType == 1 && reelSetIDs[iCurrentReelSetTryingToUnlock] == 2)
		{
			result = true;
		}
		return result;
	}

	private void EnableCasinoBonusCheatButtons(bool activate)
	{
		// Covers buttons 0 to 4 only. Deactivating leaves the active flags true, so buttons closed
		// this way still count as unpicked.
		for (int i = 0; i < 5; i++)
		{
			pCheatWindow.SetPickemButtonActive(4, i, activate);
			if (activate)
			{
				_bIsCasinoPickemCheatButtonActive[i] = activate;
			}
		}
	}

	private void CheatSymbol(int iSymbolID, bool bShouldAllowCheating = true)
	{
		if (!bShouldAllowCheating)
		{
			return;
		}
		int appropriateReelSetID = GetAppropriateReelSetID();
		HydraReelSet reelSet = GetReelSet(appropriateReelSetID);
		// On base set 0, cheats apply only while placing bets. Other sets accept them at any time.
		if (m_eGameState != GameStates.PLACING_BETS && appropriateReelSetID == 0)
		{
			return;
		}
		// Pay animations are cleared first so hidden symbols reappear before the positions change.
		ResetPayAnimations();
		int[][] reelStops = new int[5][];
		for (int i = 0; i < reelSet.GetNumberOfReels(); i++)
		{
			HydraStackedSlotReel hydraStackedSlotReel = reelSet.GetReel(i) as HydraStackedSlotReel;
			reelStops[i] = new int[5];
			for (int j = 0; j < 5; j++)
			{
				int reelStop;
				if (iSymbolID != -2)
				{
					// A stop is chosen per sub reel so each one lands the requested symbol. For
					// -2, Unity's integer Random.Range(9, 13) picks a stop from 9 to 12.
					reelStop = hydraStackedSlotReel.GetSubReel(j).GetRandomReelStopForDesiredLandingSymbol(iSymbolID);
				}
				else
				{
					reelStop = UnityEngine.Random.Range(9, 13);
				}
				reelStops[i][j] = reelStop;
				hydraStackedSlotReel.GetSubReel(j).SetReelPosition(reelStops[i][j]);
			}
		}
		(reelSet as HydraStackedReelsReelSet).CheatAllReels(reelStops);
		(reelSet as HydraStackedReelsReelSet).SetReelsToCheat();
	}

	private void CheatTogglePauseChipFeature(ButtonEvent e)
	{
		_chipFeature.bIsCheatingBonus = !_chipFeature.bIsCheatingBonus;
		pCheatWindow.SetCheatTextColor(_iTogglePauseChipFeatureButtonID, _chipFeature.bIsCheatingBonus);
	}

	private void CheatTogglePauseCasinoBonus(ButtonEvent e)
	{
		// Both flags flip separately, so they match only if they started equal. The button colour
		// follows the reel-set actions flag.
		_casinoBonusReelSetActions.bIsCheatingBonus = !_casinoBonusReelSetActions.bIsCheatingBonus;
		_casinoBonus.bIsCheatingBonus = !_casinoBonus.bIsCheatingBonus;
		pCheatWindow.SetCheatTextColor(_iTogglePauseCasinoBonusButtonID, _casinoBonusReelSetActions.bIsCheatingBonus);
	}

	public override void InstaSpinReels(bool bBroadcastSpinStarted)
	{
		if (bBroadcastSpinStarted)
		{
			// The spin broadcast and SpinActiveReels happen only for a fresh spin. The respin
			// bonus calls this with false after spinning set 5 itself.
			SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(), GetMaxTotalBetAmount(), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
		}
		if (bBroadcastSpinStarted)
		{
			SpinActiveReels();
		}
		// Every sub reel of each active set lands at once. Its landed event goes through the reel
		// set handler and then the column delegate.
		for (int i = 0; i < pListReelSets.Size(); i++)
		{
			if (!pListReelSets[i].GetIsActive())
			{
				continue;
			}
			for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
			{
				if (pListReelSets[i].GetReel(j) is HydraStackedSlotReel hydraStackedSlotReel)
				{
					for (int k = 0; k < hydraStackedSlotReel.GetNumberOfStackedReels(); k++)
					{
						hydraStackedSlotReel.GetSubReel(k).InstaSpinHandleReelLandedEvent(k);
						pListReelSets[i].HandleReelLandedEvent(j);
						_handleReelLandedDelegatesForStackedReel[j](k);
						// For sets 5 to 10, the column bounce delegate runs, so chip and
						// last-sub-reel logic fires. For sets 0 to 4, only the reel set's
						// OnBounceFinished runs.
						if ((i <= 9 && i >= 6) || i == 5 || i == 10)
						{
							_onBounceFinishedDelegatesForStackedReel[j](k);
						}
						else
						{
							pListReelSets[i].OnBounceFinished(j);
						}
					}
				}
				else
				{
					pListReelSets[i].GetReel(j).InstaSpinHandleReelLandedEvent(j);
					pListReelSets[i].HandleReelLandedEvent(j);
					pListReelSets[i].OnBounceFinished(j);
				}
			}
		}
		// Post-spin setup runs only after every landing event has fired.
		SetupPostSpinVariables();
	}

	protected override void ResetSpinBasedVariables()
	{
		base.ResetSpinBasedVariables();
		_iChipTrackerForSounds = 0;
		_bDoingMovieBigWinCelebration = false;
		((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).SetMinorMajorCelebration(false, false);
		_bTriggeredCasinoBonusWithMaxColumnsOfBonusSymbols = false;
		_chipFeature.ResetSpinBasedVariables();
		_doubleOSevenBonus.ClearLingeringGraphicsBeforeAnotherSpin(true, true);
		ResetPayAndLandAnimationsAndCorrespondingSymbols();
		// Upgrade picks and the black chip log are cleared on every spin reset, so those cheats
		// must be re-entered.
		ResetUpgradeCheats();
		pCheatWindow.ResetTextOnWindow(2);
		for (int i = 0; i < 5; i++)
		{
			// Gold cards are cleared only for columns that showed them. All per-column flags start
			// the next spin false.
			if (_bHasBonusLandSoundPlayForThisReel[i])
			{
				_sprites_BonusSymRespinAboveReelGoldCardAnims[i].ClearActionsQueue();
				_sprites_BonusSymRespinAboveReelGoldCardAnims[i].SetFadeLevel(0f);
			}
			_bHasBonusLandSoundPlayForThisReel[i] = false;
			_bShouldPlayOverlaysOnNewlyAddedReels[i] = false;
		}
	}

	public override void AwardRemainingCredits()
	{
		base.AwardRemainingCredits();
		_bDoingMovieBigWinCelebration = false;
		((JamesBondCasinoRoyaleCelebrations)pSlotCelebrationManager).SetMinorMajorCelebration(false, false);
	}

	public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
	{
		base.HandleReelLandedEvent(iReelSetID, iReelID);
		HydraReelSet reelSet = GetReelSet(iReelSetID);
		bool bIsLastReel = iReelID + 1 >= 5;
		// Sets 0 to 4 chain their stops, so column 0 landing stops column 1 and so on up to column
		// 4. Sets 5 to 10 stop their reels without this chaining.
		if (!bIsLastReel && (iReelSetID < 5 || iReelSetID > 10))
		{
			reelSet.StopReel(iReelID + 1);
		}
	}

	public override void OnBounceFinished(int iReelSetID, int iReelID)
	{
		base.OnBounceFinished(iReelSetID, iReelID);
		if (iReelSetID == 10)
		{
			// The chip feature waits on this flag for reel set 10 to finish.
			_chipFeature.bBlackChipReelHasFinishedSpinning = true;
		}
	}

	private void HandleReelLandedEventForStackedReels(int iReelSetID, int iReelID, int iRowID)
	{
		int reelID = 0;
		float timeMS = PhantomUtil.PhantomGetTimeMS();
		HydraReelSet reelSet = GetReelSet(iReelSetID);
		HydraStackedSlotReel hydraStackedSlotReel = reelSet.GetReel(iReelID) as HydraStackedSlotReel;
		HydraSlotReel subReel = hydraStackedSlotReel.GetSubReel(iRowID);
		// If the visible symbol is a bonus symbol (11), its land animation starts at row iRowID+1
		// because the sprite rows are 1-based.
		if (subReel.GetSymbolImageIndex(1) == 11)
		{
			_sprites_BonusLandAnimations[iReelID][iRowID + 1].SetFadeLevel(1f);
			_sprites_BonusLandAnimations[iReelID][iRowID + 1].StartAnimation();
			if (!_bHasBonusLandSoundPlayForThisReel[iReelID])
			{
				// Runs only for the first bonus symbol in a column. Each such column plays the
				// next trigger sample in order. On the respin set, it also marks the column for
				// overlays and records the cell.
				_bHasBonusLandSoundPlayForThisReel[iReelID] = true;
				if (iReelSetID == 5)
				{
					_bShouldPlayOverlaysOnNewlyAddedReels[iReelID] = true;
					_slotSymbolPositions_BonusSymbolsLandedDuringRespinBonus.Add(new SlotSymbolPosition(iReelID, iRowID + 1));
				}
				_sprite_Sounds.QueuePlaySound(timeMS, _assetMap_Game.samples_BonusTrigs[m_nBonusTriggerSoundsPlayed]);
				m_nBonusTriggerSoundsPlayed++;
			}
			// Each bonus landing pushes the end of the spin to its own time plus the land
			// animation length.
			DelayEndOfSpin = timeMS + _assetMap_Game.aeComp_Sym_Bns_AECompData.GetAnimationDuration();
		}
		// Gold cards appear only on set 0, when column 4, row 4 lands and at least two trigger
		// sounds have played. For example, bonus symbols in columns 1 and 3 fade in both their
		// cards over 10 ms.
		if (m_nBonusTriggerSoundsPlayed < 2 || iRowID != 4 || iReelID != 4 || iReelSetID != 0)
		{
			return;
		}
		for (reelID = 0; reelID < 5; reelID++)
		{
			if (_bHasBonusLandSoundPlayForThisReel[reelID])
			{
				_sprites_BonusSymRespinAboveReelGoldCardAnims[reelID].QueueFade(timeMS, 0f, 1f, 10f);
				_sprites_BonusSymRespinAboveReelGoldCardAnims[reelID].QueueStartAnimation(timeMS);
			}
		}
	}

	private void OnBounceFinishedForStackedReels(int iReelSetID, int iReelID, int iRowID)
	{
		float timeMS = PhantomUtil.PhantomGetTimeMS();
		HydraReelSet reelSet = GetReelSet(iReelSetID);
		HydraStackedSlotReel hydraStackedSlotReel = reelSet.GetReel(iReelID) as HydraStackedSlotReel;
		HydraSlotReel subReel = hydraStackedSlotReel.GetSubReel(iRowID);
		int symbolImageIndex = subReel.GetSymbolImageIndex(1);
		if (symbolImageIndex >= 13 && symbolImageIndex <= 16)
		{
			PhantomSprite phantomSprite = _chipFeature.sprites_ChipLandParticles[iReelID][iRowID + 1];
			PhantomSprite phantomSprite2 = _chipFeature.sprites_ChipAmbientParticles[iReelID][iRowID + 1];
			PhantomSample chipLandSoundToBePlayed = GetChipLandSoundToBePlayed(iReelSetID, symbolImageIndex);
			_sprite_Sounds.QueuePlaySound(timeMS, chipLandSoundToBePlayed);
			// Records the chip type at sub reel ID column + row * 5 for the chip feature.
			_chipFeature.iChipsOnReels[GetSubReelIDFromPosition(iReelID, iRowID)] = symbolImageIndex;
			if (symbolImageIndex == 16)
			{
				// A gold chip highlight rises to 0.7 over 250 ms and falls back over the next 250
				// ms.
				_chipFeature.sprites_GoldChipHighlight[iReelID][iRowID + 1].QueueFade(timeMS, 0f, 0.7f, 250f);
				_chipFeature.sprites_GoldChipHighlight[iReelID][iRowID + 1].QueueFade(timeMS + 250f, 0.7f, 0f, 250f);
			}
			if (_chipFeature.iChipFeaturePhase == 2)
			{
				// In chip phase 2, no land burst plays; only the second-chip ambient particles do.
				phantomSprite = null;
				phantomSprite2.SetParticleSystem(_assetMap_Game.particle_Sym_SecondChipLand.Clone());
			}
			else if (symbolImageIndex == 16)
			{
				phantomSprite.SetParticleSystem(_assetMap_Game.particle_Sym_ChipGoldLand.Clone());
				phantomSprite2.SetParticleSystem(_assetMap_Game.particle_Sym_ChipGoldAmbient.Clone());
			}
			else
			{
				phantomSprite.SetParticleSystem(_assetMap_Game.particle_Sym_ChipLand.Clone());
				phantomSprite2.SetParticleSystem(_assetMap_Game.particle_Sym_ChipAmbient.Clone());
			}
			if (phantomSprite != null)
			{
				phantomSprite.QueueStartAnimation(timeMS);
			}
			phantomSprite2.QueueStartAnimation(timeMS);
			_iChipTrackerForSounds++;
			// Counts the chip for the sound choice and holds the end of the spin 500 ms after this
			// bounce.
			DelayEndOfSpin = timeMS + 500f;
		}
		// The expected last sub reel bouncing signals the end of a chip respin on sets 6 to 9, or
		// of the bonus respin on set 5.
		if (iReelSetID >= 6 && iReelSetID <= 9 && _chipFeature.iLastSubReelToLand == GetSubReelIDFromPosition(iReelID, iRowID))
		{
			_chipFeature.bLastSubReelHasBounced = true;
		}
		else if (iReelSetID == 5 && _iLastBonusRespinSubReelLanding == GetSubReelIDFromPosition(iReelID, iRowID))
		{
			_bHasLastSubReelBouncedOnBonusRespin = true;
		}
	}

	private PhantomSample GetChipLandSoundToBePlayed(int iReelSetID, int iSymbolID)
	{
		PhantomSample result;
		// On set 0, gold chips play the gold sound. The first five other chips, with tracker 0 to
		// 4, play random clicks, and from the sixth on they play the plain land sound.
		if (iReelSetID == 0)
		{
			if (iSymbolID == 16)
			{
				result = _assetMap_Game.sample_GOLD_CHIP_LANDS_ON_REEL_OD_EVEN_LESS_TAIL;
			}
			else if (_iChipTrackerForSounds >= 5)
			{
				result = _assetMap_Game.sample_CHIP_LANDS_ON_REEL;
			}
			else
			{
				int nextIndex = _random_ChipClickSound.GetNextIndex();
				result = _assetMap_Game.samples_ChipClicks[nextIndex];
			}
		}
		else if (iSymbolID == 14)
		{
			result = _assetMap_Game.sample_CHIP_LANDS_ON_REEL;
		}
		else if (iSymbolID == 15)
		{
			result = _assetMap_Game.sample_CHIP_AWARD_FLASH_FINAL_OD;
		}
		else if (iSymbolID == 16)
		{
			result = _assetMap_Game.sample_GOLD_CHIP_LANDS_ON_REEL_OD_EVEN_LESS_TAIL;
		}
		else
		{
			result = _assetMap_Game.samples_ChipLandRespin[_chipFeature.iChipRespinSoundTracker];
			_chipFeature.iChipRespinSoundTracker = (_chipFeature.iChipRespinSoundTracker + 1) % 6;
		}
		return result;
	}

	protected override void HandleWinningSpin(long lWinAmount)
	{
		if (lWinAmount > 0)
		{
			m_bBroadcastedFinishedPayout = false;
			m_bShownAllWinningPaylines = false;
			// During a casino bonus payout, lines still cycle but the game state does not advance
			// to showing payouts.
			if (!_casinoBonusReelSetActions.bDoingCasinoBonusPayout)
			{
				AdvanceGameToShowingPayouts();
			}
			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				if (pListReelSets[i].GetIsActive())
				{
					StartPaylineCycling(i);
				}
			}
			PlayWinningSymbolSound();
		}
	}

	protected override void HandleLosingSpin()
	{
		if (!_casinoBonusReelSetActions.bDoingCasinoBonusPayout)
		{
			base.HandleLosingSpin();
		}
	}

	protected override void HandleShowWinningLine(SlotEvent e)
	{
		base.HandleShowWinningLine(e);
		SlotEventShowWinningLine showLineEvent = e as SlotEventShowWinningLine;
		WinningLineInfo winningLineInfo = showLineEvent.winningLines.At(showLineEvent.currentShowingIndex);
		HydraReelSet reelSet = GetReelSet(winningLineInfo.iReelSet);
		float timeMS = PhantomUtil.PhantomGetTimeMS();
		ResetPayAnimations();
		for (int i = 0; i < winningLineInfo.winningSymbolCount; i++)
		{
			// On small sets 1 to 3, payline lines use per-column pay boxes. Payline rows are
			// 1-based, so column 2, shape row 3 gives sub reel ID 12, which is rect 167.
			if (winningLineInfo.winningLineType != WinningLineTypes.AGGREGATION && reelSet.GetReelSetID() >= 1 && reelSet.GetReelSetID() <= 3)
			{
				int[] paylineShape = reelSet.GetPaylineShape(winningLineInfo.paylineIndex);
				int reelID = i;
				int paylineRow = paylineShape[reelID];
				int subReelIDFromPosition = GetSubReelIDFromPosition(reelID, paylineRow - 1);
				_casinoBonusReelSetActions.sprites_PayBox[reelID].SetMidPosition(_assetMap_Game.Coords.GetMidPoint(155 + subReelIDFromPosition));
				_casinoBonusReelSetActions.sprites_PayBox[reelID].QueueStartAnimation(timeMS);
				_casinoBonusReelSetActions.sprites_PayBox[reelID].QueueKillParticles(timeMS + 400f);
				continue;
			}
			// Otherwise, SymbolPosition (with a 1-based row) selects the animation sprite over
			// that cell.
			HydraSymbol hydraSymbol = winningLineInfo.GetSymbolsInPayline()[i];
			int reel = hydraSymbol.SymbolPosition.reel;
			int row = hydraSymbol.SymbolPosition.row;
			DoPayAnimationActions(timeMS, hydraSymbol, _sprites_SymbolAnimations[reel][row], reel, row);
		}
	}

	protected override void HandleDraggingReels(PhantomPoint mousePos)
	{
		ResetPayAnimations();
		base.HandleDraggingReels(mousePos);
	}

	protected override void EndPaylineCycling()
	{
		base.EndPaylineCycling();
		ResetPayAnimations();
	}

	private void DoPayAnimationActions(float fTime, HydraSymbol symbol_Winning, PhantomSprite sprite, int iReelID, int iRowID)
	{
		// The row is converted to 0-based for the rect helpers. The sprite bobs from the full-size
		// cell to the animation rect and back.
		PhantomPoint pos = GetRectForStackedSubReel(iReelID, iRowID - 1, false).Center();
		PhantomPoint phantomPoint = GetAnimationRectForStackedSubReel(iReelID, iRowID - 1).Center();
		// Only indices 0 to 11 have compositions. For higher indices, the reel symbol stays
		// visible and the sprite is neither given a composition nor made visible here.
		if (symbol_Winning.GetIndex() <= 11)
		{
			sprite.SetAnimatingComposition(_assetMap_Game.aeComps_SymbolAnimations[symbol_Winning.GetIndex()]);
			sprite.SetVisible(true);
			sprite.SetMidPosition(pos);
			symbol_Winning.SetVisibility(false);
		}
		// The 800 ms bob moves out and grows to 1.08 over 400 ms, then returns over the next 400
		// ms.
		sprite.QueueStartAnimation(fTime);
		sprite.QueueMove(fTime, pos, phantomPoint, 400f);
		sprite.QueueMove(fTime + 400f, phantomPoint, pos, 400f);
		sprite.QueueScale(fTime, 1f, 1.08f, 400f);
		sprite.QueueScale(fTime + 400f, 1.08f, 1f, 400f);
	}

	public override void AdvanceWinningLines()
	{
		HydraReelSet reelSet = GetReelSet(0);
		// Once every payline has shown, the aggregation line at the front is dropped so later
		// cycles show only individual lines.
		if (reelSet.GetIsActive() && reelSet.GetCurrentWinningLines().Size() > 0 && reelSet.GetCurrentWinningLines().First().winningLineType == WinningLineTypes.AGGREGATION && HasShownAllWinningPaylines())
		{
			reelSet.GetCurrentWinningLines().RemoveAt(0);
		}
		base.AdvanceWinningLines();
	}

	private void ResetPayAndLandAnimationsAndCorrespondingSymbols()
	{
		// Bonus land animations are also cleared and hidden at fade 0.
		ResetPayAnimations();
		for (int i = 0; i < 5; i++)
		{
			for (int row = 1; row <= 5; row++)
			{
				_sprites_BonusLandAnimations[i][row].ClearActionsQueue();
				_sprites_BonusLandAnimations[i][row].SetFadeLevel(0f);
			}
		}
	}

	private void ResetPayAnimations()
	{
		for (int i = 0; i < 5; i++)
		{
			HydraStackedSlotReel hydraStackedSlotReel = GetReelSet(0).GetReel(i) as HydraStackedSlotReel;
			for (int j = 1; j <= 5; j++)
			{
				// A visible sprite marks a base-set cell whose symbol was hidden or claimed. The
				// symbol is restored and the sprite reset to its cell and hidden.
				if (_sprites_SymbolAnimations[i][j].GetVisible())
				{
					HydraSlotReel subReel = hydraStackedSlotReel.GetSubReel(j - 1);
					HydraSymbol reelSymbol = subReel.GetReelSymbol(1);
					reelSymbol.EndAllActions();
					reelSymbol.SetVisibility(true);
					_sprites_SymbolAnimations[i][j].ClearActionsQueue();
					_sprites_SymbolAnimations[i][j].StopAnimation();
					_sprites_SymbolAnimations[i][j].SetScale(1f);
					_sprites_SymbolAnimations[i][j].SetMidPosition(GetRectForStackedSubReel(i, j - 1, false).Center());
					_sprites_SymbolAnimations[i][j].SetAnimatingTileMap(null);
					_sprites_SymbolAnimations[i][j].SetVisible(_visible: false);
				}
			}
		}
	}

	public override void HandleClosePaycharts(SlotEvent e)
	{
		base.HandleClosePaycharts(e);
		assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
	}

	public override void HandleNextPaychart(SlotEvent e)
	{
		base.HandleNextPaychart(e);
		assetMap_HydraBase.pSample_helpNext[1].Play();
	}

	public override void HandlePreviousPaychart(SlotEvent e)
	{
		base.HandlePreviousPaychart(e);
		assetMap_HydraBase.pSample_helpPrevious[1].Play();
	}

	public override PhantomSample GetIntroMusic()
	{
		return _assetMap_Game.sample_JBCR_Intro;
	}

	public override PhantomSample GetStoryboardMusicSample()
	{
		// The non-repeating random pick avoids playing the same track twice in a row.
		int nextIndex = _random_ReelSpinMusic.GetNextIndex();
		return _assetMap_Game.samples_ReelSpinMusic[nextIndex];
	}

	public override void StartStoryboardMusic(float fFadeInTime)
	{
		// Any running track stops before the new one is chosen.
		m_pSampleStoryBoardMusic.Stop();
		m_pSampleStoryBoardMusic = GetStoryboardMusicSample();
		base.StartStoryboardMusic(fFadeInTime);
	}

	protected override float GetTransitionOutOfFreeSpinModeDuration()
	{
		return 0f;
	}

	protected override float GetTransitionOutOfFreeSpinsFadeDuration()
	{
		return 0f;
	}

	protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		base.AddPrePayBonusRoundsToQueue(theQueue);
		// Grouping is queued before the movie so the aggregated line is shown first.
		if (ShouldDoPaylineGroupingBonus())
		{
			AddPaylineGroupingBonusToQueue(theQueue);
		}
		// The chip count is computed here. AddPostPayBonusRoundsToQueue and bonus 3 read it, so
		// this call must come first.
		NumberOfChipsOnReels();
		// Passing 0 counts line wins only. With 6 or more chips, the chip sequence is queued
		// instead of the movie.
		if (ShouldBigWinMoviePlay(0L) && _iChipCountOnReels < 6)
		{
			AddBigWinMovieBonusToQueue(theQueue, bAfterFeatures: false);
		}
	}

	private bool ShouldBigWinMoviePlay(long lBonusCreditsWon)
	{
		bool result = false;
		long totalCreditsWon = 0L;
		PhantomArrayList<WinningLineInfo> dummyPaylines = new PhantomArrayList<WinningLineInfo>();
		// Sums dummy payline credits over all active sets. For example, a total bet of 50 needs at
		// least 1500 including bonus credits.
		for (int i = 0; i < 11; i++)
		{
			if (GetReelSet(i).GetIsActive())
			{
				dummyPaylines = GetReelSet(i).GetDummyPaylines(GetTotalBetAmount(), m_iBetPerLine, IsDoingFreeSpins);
				for (int j = 0; j < dummyPaylines.Size(); j++)
				{
					totalCreditsWon += dummyPaylines[j].creditsWon;
				}
			}
		}
		totalCreditsWon += lBonusCreditsWon;
		if (totalCreditsWon >= GetTotalBetAmount() * 30f)
		{
			result = true;
		}
		return result;
	}

	private bool ShouldDoPaylineGroupingBonus()
	{
		HydraReelSet reelSet = GetReelSet(0);
		// The lines are cached even when set 0 is inactive, but this returns true only when set 0
		// is active and has a winning line.
		_winningLines_BaseGame = reelSet.GetDummyPaylines(GetTotalBetAmount(), m_iBetPerLine, IsDoingFreeSpins);
		if (reelSet.GetIsActive())
		{
			return _winningLines_BaseGame.Count > 0;
		}
		return false;
	}

	protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		base.AddPostPayBonusRoundsToQueue(theQueue);
		if (_iChipCountOnReels >= 6)
		{
			// Chip sequence: intro, then three rounds of cheat, respin and transition, ending on a
			// cheat without transition. The upgrade, the two flips and _doubleOSevenBonus follow.
			AddChipRespinIntroBonusToQueue(theQueue);
			AddChipCheatBonusToQueue(theQueue);
			AddChipRespinBonusToQueue(theQueue);
			AddChipTransitionBonusToQueue(theQueue);
			AddChipCheatBonusToQueue(theQueue);
			AddChipRespinBonusToQueue(theQueue);
			AddChipTransitionBonusToQueue(theQueue);
			AddChipCheatBonusToQueue(theQueue);
			AddChipUpgradeBonusToQueue(theQueue);
			AddWhiteAndRedChipFlipBonusToQueue(theQueue);
			AddBlackChipFlipBonusToQueue(theQueue);
			// _doubleOSevenBonus and the later bonuses go straight to m_BonusQueue, while the chip
			// rounds go to theQueue.
			AddDoubleOSevenBonusToQueue();
		}
		// This call sets the five-column flag, so it must run before the else branch reads it.
		// With five columns, no respin happens and five hands are added directly.
		if (DidTriggerRespinBonusRound())
		{
			AddBonusSymbolRespinRoundToQueue();
		}
		else if (_bTriggeredCasinoBonusWithMaxColumnsOfBonusSymbols)
		{
			_casinoBonus.AddToTheTotalNumberOfHands(5);
		}
		// The casino bonus entry is queued on every call.
		AddCasinoBonusToQueue(theQueue);
	}

	private bool DidTriggerRespinBonusRound()
	{
		bool result = false;
		int bonusColumnCount = 0;
		for (int i = 0; i < _bHasBonusLandSoundPlayForThisReel.Length; i++)
		{
			if (_bHasBonusLandSoundPlayForThisReel[i])
			{
				bonusColumnCount++;
			}
		}
		// For example, 3 bonus columns trigger the respin, while 1 column or all 5 columns return
		// false.
		if (bonusColumnCount >= 2 && bonusColumnCount < 5)
		{
			result = true;
		}
		if (bonusColumnCount == 5)
		{
			_bTriggeredCasinoBonusWithMaxColumnsOfBonusSymbols = true;
		}
		return result;
	}

	private void NumberOfChipsOnReels()
	{
		// Counts visible chip symbols over the 25 base-set sub reels, so the result runs from 0 to
		// 25.
		_iChipCountOnReels = 0;
		HydraReelSet reelSet = GetReelSet(0);
		for (int i = 0; i < 5; i++)
		{
			HydraStackedSlotReel hydraStackedSlotReel = reelSet.GetReel(i) as HydraStackedSlotReel;
			for (int j = 0; j < 5; j++)
			{
				HydraSlotReel subReel = hydraStackedSlotReel.GetSubReel(j);
				if (subReel.GetSymbolImageIndex(1) >= 13 && subReel.GetSymbolImageIndex(1) <= 16)
				{
					_iChipCountOnReels++;
				}
			}
		}
	}

	private void AddPaylineGroupingBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInformation = new BonusInformation();
		// IDs 1, 3, 4, 6, 7, 8, 9 and 11 in these builders match the cases in InitBonus and
		// UpdateBonus.
		bonusInformation.iUniqueID = 1;
		bonusInformation.bNeedsToShowPaylineInfo = false;
		bonusInformation.bNeedToShowTriggeredText = false;
		bonusInformation.fTimeToShowTriggered = 0f;
		bonusInformation.fTimeToTransitionOutOf = 0f;
		AddBonusToQueue(bonusInformation, theQueue);
	}

	private void AddBigWinMovieBonusToQueue(PhantomArrayList<BonusInformation> theQueue, bool bAfterFeatures)
	{
		BonusInformation bonusInformation = new BonusInformation();
		BonusInformationFactory.CreateGenericInfo(bonusInformation, 2);
		// After features, the movie is inserted at the front so it plays before the PAYOUT task
		// queued right after.
		if (!bAfterFeatures)
		{
			AddBonusToQueue(bonusInformation, theQueue);
		}
		else
		{
			theQueue.Insert(0, bonusInformation);
		}
	}

	private void AddDoubleOSevenBonusToQueue()
	{
		BonusInformation bonusInformation = new BonusInformation();
		BonusInformationFactory.CreateGenericInfo(bonusInformation, 10);
		bonusInformation.bNeedsToShowPaylineInfo = false;
		bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
		bonusInformation.line.iReelSet = 0;
		AddBonusToQueue(bonusInformation, m_BonusQueue);
	}

	private void AddBonusSymbolRespinRoundToQueue()
	{
		BonusInformation bonusInformation = new BonusInformation();
		BonusInformationFactory.CreateGenericInfo(bonusInformation, 12);
		bonusInformation.bNeedsToShowPaylineInfo = false;
		bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
		bonusInformation.line.iReelSet = 0;
		AddBonusToQueue(bonusInformation, m_BonusQueue);
	}

	private void AddChipRespinIntroBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInformation = new BonusInformation();
		bonusInformation.iUniqueID = 3;
		bonusInformation.bNeedsToShowPaylineInfo = false;
		bonusInformation.bNeedToShowTriggeredText = false;
		bonusInformation.fTimeToShowTriggered = 0f;
		bonusInformation.fTimeToTransitionOutOf = 0f;
		AddBonusToQueue(bonusInformation, theQueue);
	}

	private void AddChipTransitionBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInformation = new BonusInformation();
		bonusInformation.iUniqueID = 6;
		bonusInformation.bNeedsToShowPaylineInfo = false;
		bonusInformation.bNeedToShowTriggeredText = false;
		bonusInformation.fTimeToShowTriggered = 0f;
		bonusInformation.fTimeToTransitionOutOf = 0f;
		AddBonusToQueue(bonusInformation, theQueue);
	}

	private void AddChipUpgradeBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInformation = new BonusInformation();
		bonusInformation.iUniqueID = 7;
		bonusInformation.bNeedsToShowPaylineInfo = false;
		bonusInformation.bNeedToShowTriggeredText = false;
		bonusInformation.fTimeToShowTriggered = 0f;
		bonusInformation.fTimeToTransitionOutOf = 0f;
		AddBonusToQueue(bonusInformation, theQueue);
	}

	private void AddWhiteAndRedChipFlipBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInformation = new BonusInformation();
		bonusInformation.iUniqueID = 8;
		bonusInformation.bNeedsToShowPaylineInfo = false;
		bonusInformation.bNeedToShowTriggeredText = false;
		bonusInformation.fTimeToShowTriggered = 0f;
		bonusInformation.fTimeToTransitionOutOf = 0f;
		AddBonusToQueue(bonusInformation, theQueue);
	}

	private void AddBlackChipFlipBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInformation = new BonusInformation();
		bonusInformation.iUniqueID = 9;
		bonusInformation.bNeedsToShowPaylineInfo = false;
		bonusInformation.bNeedToShowTriggeredText = false;
		bonusInformation.fTimeToShowTriggered = 0f;
		bonusInformation.fTimeToTransitionOutOf = 0f;
		AddBonusToQueue(bonusInformation, theQueue);
	}

	private void AddChipRespinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInformation = new BonusInformation();
		bonusInformation.iUniqueID = 4;
		bonusInformation.bNeedsToShowPaylineInfo = false;
		bonusInformation.bNeedToShowTriggeredText = false;
		bonusInformation.fTimeToShowTriggered = 0f;
		bonusInformation.fTimeToTransitionOutOf = 0f;
		AddBonusToQueue(bonusInformation, theQueue);
	}

	private void AddChipCheatBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInformation = new BonusInformation();
		bonusInformation.iUniqueID = 11;
		bonusInformation.bNeedsToShowPaylineInfo = false;
		bonusInformation.bNeedToShowTriggeredText = false;
		bonusInformation.fTimeToShowTriggered = 0f;
		bonusInformation.fTimeToTransitionOutOf = 0f;
		AddBonusToQueue(bonusInformation, theQueue);
	}

	private void AddCasinoBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		// Kept in a field so bonuses 10 and 13 can add their wins to its line.
		_bonusInformation_CasinoBonus = new BonusInformation();
		BonusInformationFactory.CreateGenericInfo(_bonusInformation_CasinoBonus, 13);
		_bonusInformation_CasinoBonus.bNeedsToShowPaylineInfo = true;
		_bonusInformation_CasinoBonus.line.winningLineType = WinningLineTypes.BONUS;
		_bonusInformation_CasinoBonus.line.iReelSet = 0;
		AddBonusToQueue(_bonusInformation_CasinoBonus, m_BonusQueue);
	}

	public override void RenderBonusRound()
	{
		base.RenderBonusRound();
		RenderGameLayers();
	}

	public override void InitBonus()
	{
		switch (GetCurrentBonusID())
		{
		case 1:
			InitPaylineGroupingBonus();
			break;
		case 2:
			InitBigWinMovieBonus();
			break;
		case 3:
			// Payline cycling ends before the chip intro, which receives the chip count.
			EndPaylineCycling();
			_chipFeature.InitChipRespinIntroBonus(_iChipCountOnReels);
			break;
		case 6:
			_chipFeature.InitChipTransitionBonus();
			break;
		case 4:
			_chipFeature.InitChipRespinBonus();
			break;
		case 10:
			_doubleOSevenBonus.InitBonus(m_iBetPerLine, ShowAsCash);
			break;
		case 12:
			InitBonusSymbolRespinBonus();
			break;
		case 13:
			_bIsInCasinoBonus = true;
			_casinoBonus.InitBonus(m_iBetPerLine, _iPrizeTypesForCasinoPickemThatDidntGetPicked, _doubleOSevenBonus);
			if (_bFullReelOverlaysStillPresentOnReels)
			{
				// A zero-delay timer removes overlays that were still shown from the respin.
				HydraTime.StartTimer(0f, false, -1, RemoveFullReelBonusOverlaysAndPlayCardAnimationAboveReelsOneMoreTime);
				_bFullReelOverlaysStillPresentOnReels = false;
			}
			break;
		case 7:
			_chipFeature.InitChipUpgradeBonus();
			break;
		case 8:
			_chipFeature.InitWhiteAndRedChipFlipBonus(m_iBetPerLine, ShowAsCash);
			break;
		case 9:
			_chipFeature.InitBlackChipFlipBonus();
			break;
		case 11:
			_chipFeature.InitChipCheatBonus();
			break;
		}
	}

	public override void UpdateBonus()
	{
		switch (GetCurrentBonusID())
		{
		case 1:
			UpdatePaylineGroupingBonus();
			break;
		case 2:
			UpdateBigWinMovieBonus();
			break;
		case 3:
			// With insta spins on, chip animations are skipped and the bonus completes at once.
			if (!bInstaSpinsEnabled)
			{
				_chipFeature.UpdateChipRespinIntroBonus();
			}
			else
			{
				CheckPayoutStatus();
			}
			break;
		case 6:
			if (!bInstaSpinsEnabled)
			{
				_chipFeature.UpdateChipTransitionBonus();
			}
			else
			{
				CheckPayoutStatus();
			}
			break;
		case 4:
			if (!bInstaSpinsEnabled)
			{
				_chipFeature.UpdateChipRespinBonus();
			}
			else if (_chipFeature.bLastSubReelHasBounced)
			{
				CheckPayoutStatus();
			}
			break;
		case 10:
			_doubleOSevenBonus.UpdateBonusStates();
			if (_doubleOSevenBonus.IsFeatureComplete())
			{
				// The _doubleOSevenBonus win seeds the casino bonus line before this bonus
				// completes.
				m_i64BonusWinAmount = _doubleOSevenBonus.GetBonusWinAmount();
				_bonusInformation_CasinoBonus.line.creditsWon = m_i64BonusWinAmount;
				CheckPayoutStatus();
			}
			break;
		case 12:
			UpdateBonusSymbolRespinBonus();
			break;
		case 13:
		{
			_casinoBonus.UpdateBonusStates();
			if (!_casinoBonus.IsFeatureComplete())
			{
				break;
			}
			float value = 500f;
			// For example, a _doubleOSevenBonus win of 2000 plus a casino total of 3000 makes
			// 5000.
			m_i64BonusWinAmount = _bonusInformation_CasinoBonus.line.creditsWon + _casinoBonus.GetTotalWinAmount();
			_bonusInformation_CasinoBonus.line.creditsWon = m_i64BonusWinAmount;
			if (_bonusInformation_CasinoBonus.line.creditsWon > 0)
			{
				// The big win check uses the combined win. Otherwise, base infotext returns right
				// away.
				if (ShouldBigWinMoviePlay(_bonusInformation_CasinoBonus.line.creditsWon))
				{
					AddBigWinMovieBonusToQueue(m_BonusQueue, bAfterFeatures: true);
				}
				else
				{
					_chipFeature.bShouldRenderBaseGameInfotext = true;
				}
				// A PAYOUT task is queued, and the base-set winning lines are replaced by the
				// casino bonus line.
				BonusInformation bonusInformation = new BonusInformation();
				bonusInformation.eTaskType = BonusRoundTasks.PAYOUT;
				bonusInformation.bAddPaylinePayoutsEvent = false;
				bonusInformation.bAddScatterPayoutsEvent = false;
				bonusInformation.bAddBonusOnlyPayoutEvent = false;
				AddBonusToQueue(bonusInformation, m_BonusQueue);
				GetReelSet(0).ClearWinningLines();
				GetReelSet(0).AddWinningLine(_bonusInformation_CasinoBonus.line);
			}
			else
			{
				_chipFeature.bShouldRenderBaseGameInfotext = true;
			}
			if (_assetMap_Game.sample_FS_PICK_SCREEN_MUSIC2.IsPlaying())
			{
				// Pick music fades out over 500 ms if it is still playing.
				_sprite_Sounds.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), value, _assetMap_Game.sample_FS_PICK_SCREEN_MUSIC2);
			}
			_bIsInCasinoBonus = false;
			CheckPayoutStatus();
			break;
		}
		case 7:
			if (!bInstaSpinsEnabled)
			{
				_chipFeature.UpdateChipUpgradeBonus();
			}
			else
			{
				CheckPayoutStatus();
			}
			break;
		case 8:
			if (!bInstaSpinsEnabled)
			{
				_chipFeature.UpdateWhiteAndRedChipFlipBonus();
			}
			else
			{
				CheckPayoutStatus();
			}
			break;
		case 9:
			// Bonuses 9 and 11 always run their full update, even with insta spins on.
			_chipFeature.UpdateBlackChipFlipBonus();
			break;
		case 11:
			_chipFeature.UpdateChipCheatBonus();
			break;
		}
	}

	private void InitBonusSymbolRespinBonus()
	{
		float timeMS = PhantomUtil.PhantomGetTimeMS();
		// Overlays start 1200 ms from now on bonus columns. State 0 waits on a 1300 ms dummy.
		GetReelSet(0).EndPaylineCycle();
		for (int i = 0; i < _bHasBonusLandSoundPlayForThisReel.Length; i++)
		{
			if (_bHasBonusLandSoundPlayForThisReel[i])
			{
				QueuePlayBonusSymbolRespinSymbolOverlayAnimations(timeMS + 1200f, i);
			}
		}
		_bShouldRenderRespinBonusInfoText = true;
		_chipFeature.bShouldRenderBaseGameInfotext = true;
		_sprite_DummyforBonusSymRespinBonus.QueueDummyAction(timeMS, 1300f);
		_iState_For_BonusSymRespinBonus = 0;
	}

	private void UpdateBonusSymbolRespinBonus()
	{
		JamesBondCasinoRoyaleReelSet jamesBondCasinoRoyaleReelSet = GetReelSet(5) as JamesBondCasinoRoyaleReelSet;
		float timeMS = PhantomUtil.PhantomGetTimeMS();
		if ((_sprite_DummyforBonusSymRespinBonus.ActionsComplete() || bInstaSpinsEnabled) && _iState_For_BonusSymRespinBonus == 0)
		{
			// State 0 clears effects and hides chip values. It starts the respin text, copies the
			// base result onto set 5 and swaps it in for set 0.
			ResetPayAndLandAnimationsAndCorrespondingSymbols();
			_chipFeature.bShouldRenderChipsAndValues = false;
			_chipFeature.ResetSpinBasedVariables();
			_doubleOSevenBonus.ClearLingeringGraphicsBeforeAnotherSpin(false, false);
			QueueFadeInAndStartBonusSymbolRespinInfoTextAnimation(timeMS, 0f, 1f, 250f, bShouldKillParticles: false);
			SetSymbolTypesFromBaseGameOnRespinReelSetBeforeInitialSpin();
			DisplayBonusSymbolRespinBonusReelSet(bShouldDisplay: true);
			_sprite_DummyforBonusSymRespinBonus.QueueDummyAction(timeMS, 500f);
			_iState_For_BonusSymRespinBonus = 1;
		}
		else if ((_sprite_DummyforBonusSymRespinBonus.ActionsComplete() || bInstaSpinsEnabled) && _iState_For_BonusSymRespinBonus == 1)
		{
			// State 1 locks every sub reel in bonus columns so only the other columns spin.
			for (int i = 0; i < 5; i++)
			{
				if (!_bHasBonusLandSoundPlayForThisReel[i])
				{
					continue;
				}
				for (int j = 0; j < 5; j++)
				{
					(jamesBondCasinoRoyaleReelSet.GetReel(i) as HydraStackedSlotReel).GetSubReel(j).SetReelLocked();
				}
			}
			jamesBondCasinoRoyaleReelSet.SpinAllReels(-1f, mathModel);
			_sprite_Sounds.QueuePlaySound(timeMS, _assetMap_Game.sample_ANTIC_v3);
			// The last sub reel is stored and its bounce flag cleared before an insta spin, so the
			// insta landing can set it.
			_iLastBonusRespinSubReelLanding = _chipFeature.SetSlowDownTimesAndStopSubReelsAndGetLastSubReel(jamesBondCasinoRoyaleReelSet);
			_bHasLastSubReelBouncedOnBonusRespin = false;
			if (bInstaSpinsEnabled)
			{
				InstaSpinReels(bBroadcastSpinStarted: false);
			}
			_iState_For_BonusSymRespinBonus = 2;
		}
		else if (_bHasLastSubReelBouncedOnBonusRespin && _iState_For_BonusSymRespinBonus == 2)
		{
			// State 2 runs only once the last sub reel has bounced. A column is scanned for symbol
			// 11 only if already flagged, so the count equals the flagged columns.
			_sprite_Sounds.QueueStopSound(timeMS, _assetMap_Game.sample_ANTIC_v3);
			bool[] reelHasBonusSymbol = new bool[5];
			for (int k = 0; k < 5; k++)
			{
				reelHasBonusSymbol[k] = false;
				if (!_bHasBonusLandSoundPlayForThisReel[k])
				{
					continue;
				}
				for (int l = 0; l < 5; l++)
				{
					if ((jamesBondCasinoRoyaleReelSet.GetReel(k) as HydraStackedSlotReel).GetSubReel(l).GetSymbolImageIndex(1) == 11)
					{
						reelHasBonusSymbol[k] = true;
					}
				}
			}
			for (int m = 0; m < 5; m++)
			{
				if (_bShouldPlayOverlaysOnNewlyAddedReels[m])
				{
					QueuePlayBonusSymbolRespinSymbolOverlayAnimations(timeMS + 1200f, m);
				}
				if (_bHasBonusLandSoundPlayForThisReel[m] || reelHasBonusSymbol[m])
				{
					_iNumberOfFullReelBonusOverlays++;
				}
			}
			// Land animations of bonus symbols added during the respin fade out 1500 ms later.
			if (_slotSymbolPositions_BonusSymbolsLandedDuringRespinBonus.Count > 0)
			{
				for (int n = 0; n < _slotSymbolPositions_BonusSymbolsLandedDuringRespinBonus.Count; n++)
				{
					int reel = _slotSymbolPositions_BonusSymbolsLandedDuringRespinBonus[n].reel;
					int row = _slotSymbolPositions_BonusSymbolsLandedDuringRespinBonus[n].row;
					_sprites_BonusLandAnimations[reel][row].QueueFade(timeMS + 1500f, 1f, 0f, 10f);
				}
			}
			_sprite_Sounds.QueuePlaySound(timeMS, _assetMap_Game.sample_RESPIN_ENDS_NO_BONUS_v2_EQ);
			_sprite_DummyforBonusSymRespinBonus.QueueDummyAction(timeMS, 500f);
			_iState_For_BonusSymRespinBonus = 3;
		}
		else if ((_sprite_DummyforBonusSymRespinBonus.ActionsComplete() || bInstaSpinsEnabled) && _iState_For_BonusSymRespinBonus == 3)
		{
			// State 3 turns three or more counted columns into that many hands. For example, 2
			// triggering columns plus 1 new column gives 3 hands, while staying at 2 gives none.
			if (_iNumberOfFullReelBonusOverlays >= 3)
			{
				_casinoBonus.AddToTheTotalNumberOfHands(_iNumberOfFullReelBonusOverlays);
			}
			_sprite_DummyforBonusSymRespinBonus.QueueDummyAction(timeMS, 1000f);
			_iState_For_BonusSymRespinBonus = 4;
		}
		else if ((_sprite_DummyforBonusSymRespinBonus.ActionsComplete() || bInstaSpinsEnabled) && _iState_For_BonusSymRespinBonus == 4)
		{
			// State 4 restores set 0 and chip values, then completes the bonus.
			ResetBonusSymbolRespinBonus(timeMS);
			_doubleOSevenBonus.ClearLingeringGraphicsBeforeAnotherSpin(true, false);
			_slotSymbolPositions_BonusSymbolsLandedDuringRespinBonus.Clear();
			_chipFeature.bShouldRenderChipsAndValues = true;
			CheckPayoutStatus();
		}
	}

	private void SetSymbolTypesFromBaseGameOnRespinReelSetBeforeInitialSpin()
	{
		HydraReelSet reelSet = GetReelSet(5);
		HydraReelSet reelSet2 = GetReelSet(0);
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				// Copies each base cell's visible symbol so the respin starts from the base
				// result.
				int symbolImageIndex = (reelSet2.GetReel(i) as HydraStackedSlotReel).GetSubReel(j).GetSymbolImageIndex(1);
				(reelSet.GetReel(i) as HydraStackedSlotReel).GetSubReel(j).SetSymbolType(1, symbolImageIndex);
			}
		}
	}

	private void ResetBonusSymbolRespinBonus(float fTime)
	{
		_iNumberOfFullReelBonusOverlays = 0;
		JamesBondCasinoRoyaleReelSet jamesBondCasinoRoyaleReelSet = GetReelSet(5) as JamesBondCasinoRoyaleReelSet;
		_bShouldRenderRespinBonusInfoText = false;
		// The info text fades out over 10 ms and its particles are killed.
		QueueFadeInAndStartBonusSymbolRespinInfoTextAnimation(fTime, 1f, 0f, 10f, bShouldKillParticles: true);
		DisplayBonusSymbolRespinBonusReelSet(bShouldDisplay: false);
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				(jamesBondCasinoRoyaleReelSet.GetReel(i) as HydraStackedSlotReel).GetSubReel(j).SetReelLocked(bLocked: false);
			}
		}
	}

	private void DisplayBonusSymbolRespinBonusReelSet(bool bShouldDisplay)
	{
		// Sets 5 and 0 swap visibility and activity. Exactly one of them is shown.
		GetReelSet(5).SetIsVisible(bShouldDisplay);
		GetReelSet(5).SetIsActive(bShouldDisplay);
		GetReelSet(0).SetIsVisible(!bShouldDisplay);
		GetReelSet(0).SetIsActive(!bShouldDisplay);
	}

	private void QueueFadeInAndStartBonusSymbolRespinInfoTextAnimation(float fTime, float fStartFade, float fEndFade, float fFadeDuration, bool bShouldKillParticles)
	{
		// When killing, queued actions are cleared first so a pending start cannot restart the
		// animation.
		if (bShouldKillParticles)
		{
			_sprite_InfoText_For_BonusSymbolRespinBonus.ClearActionsQueue();
			_sprite_InfoText_RespinBonusBackground.ClearActionsQueue();
		}
		_sprite_InfoText_For_BonusSymbolRespinBonus.QueueFade(fTime, fStartFade, fEndFade, fFadeDuration);
		if (!bShouldKillParticles)
		{
			_sprite_InfoText_For_BonusSymbolRespinBonus.QueueStartAnimation(fTime);
			_sprite_InfoText_RespinBonusBackground.QueueStartAnimation(fTime);
		}
		else
		{
			_sprite_InfoText_For_BonusSymbolRespinBonus.QueueStopAnimation(fTime);
			_sprite_InfoText_RespinBonusBackground.QueueKillParticles(fTime);
		}
	}

	private void QueuePlayBonusSymbolRespinSymbolOverlayAnimations(float fTime, int iReel)
	{
		float introDuration = 0f;
		// Column 0's intro length is used for every column.
		introDuration = _sprites_FullReelBonusSymbolOverlayIntros[0].GetAEComp().GetAnimationDuration();
		_sprites_FullReelBonusSymbolOverlayIntros[iReel].QueueFade(fTime, 0f, 1f, 10f);
		_sprites_FullReelBonusSymbolOverlayIntros[iReel].QueueStartAnimation(fTime);
		fTime += introDuration;
		// The idle fades in when the intro ends, and the intro fades out 10 ms later.
		_sprites_FullReelBonusSymbolOverlayIntros[iReel].QueueFade(fTime + 10f, 1f, 0f, 10f);
		_sprites_FullReelBonusSymbolOverlayIdles[iReel].QueueFade(fTime, 0f, 1f, 10f);
		_sprites_FullReelBonusSymbolOverlayIdles[iReel].QueueStartAnimation(fTime);
		_bFullReelOverlaysStillPresentOnReels = true;
	}

	private void RemoveFullReelBonusOverlaysAndPlayCardAnimationAboveReelsOneMoreTime()
	{
		float timeMS = PhantomUtil.PhantomGetTimeMS();
		for (int i = 0; i < _bHasBonusLandSoundPlayForThisReel.Length; i++)
		{
			if (_bHasBonusLandSoundPlayForThisReel[i])
			{
				_sprites_FullReelBonusSymbolOverlayIntros[i].ClearActionsQueue();
				_sprites_FullReelBonusSymbolOverlayIntros[i].QueueStopAnimation(timeMS);
				_sprites_FullReelBonusSymbolOverlayIntros[i].QueueFade(timeMS, 1f, 0f, 10f);
				_sprites_FullReelBonusSymbolOverlayIdles[i].ClearActionsQueue();
				_sprites_FullReelBonusSymbolOverlayIdles[i].QueueFade(timeMS, 1f, 0f, 10f);
				// The gold card fades from its current level to 1 over 250 ms.
				_sprites_BonusSymRespinAboveReelGoldCardAnims[i].QueueFade(timeMS, _sprites_BonusSymRespinAboveReelGoldCardAnims[i].GetFadeLevel(), 1f, 250f);
				// With hands left, the card animates. Otherwise it jumps to its end frame.
				if (_casinoBonus.GetCurrentTotalNumberOfHands() > 0)
				{
					_sprites_BonusSymRespinAboveReelGoldCardAnims[i].QueueStartAnimation(timeMS + 250f);
				}
				else
				{
					_sprites_BonusSymRespinAboveReelGoldCardAnims[i].SetCurrentTile(_sprites_BonusSymRespinAboveReelGoldCardAnims[i].GetAEComp().GetEndFrame());
				}
			}
		}
	}

	private void InitPaylineGroupingBonus()
	{
		HydraReelSet reelSet = GetReelSet(0);
		WinningLineInfo winningLineInfo = new WinningLineInfo();
		PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
		// Builds one aggregation line holding every cell from all base-set winning lines.
		foreach (WinningLineInfo winningLines_BaseGame in _winningLines_BaseGame)
		{
			if (winningLines_BaseGame.GetSymbolsInPayline() == null)
			{
				continue;
			}
			int[] paylineShape = reelSet.GetPaylineShape(winningLines_BaseGame.paylineIndex);
			for (int i = 0; i < winningLines_BaseGame.winningSymbolCount; i++)
			{
				int reelID = i;
				int paylineRow = paylineShape[reelID];
				// The sprite's visible flag marks cells already added, so a cell shared by two
				// lines is added once.
				if (!_sprites_SymbolAnimations[reelID][paylineRow].GetVisible())
				{
					HydraSymbol hydraSymbol = winningLines_BaseGame.GetSymbolsInPayline()[i];
					symbolsInPayline.Add(hydraSymbol);
					hydraSymbol.SetSymbolAsDirty();
					hydraSymbol.SymbolPosition.reel = reelID;
					hydraSymbol.SymbolPosition.row = paylineRow;
					_sprites_SymbolAnimations[reelID][paylineRow].SetVisible(true);
				}
			}
		}
		winningLineInfo.SetSymbolsInPayline(symbolsInPayline);
		// The index is -1 because the line matches no payline. AdvanceWinningLines removes it
		// after one full cycle.
		winningLineInfo.paylineIndex = -1;
		winningLineInfo.winningLineType = WinningLineTypes.AGGREGATION;
		winningLineInfo.winningSymbolCount = symbolsInPayline.Count;
		reelSet.AddWinningLine(winningLineInfo);
	}

	private void UpdatePaylineGroupingBonus()
	{
		CheckPayoutStatus();
	}

	private void InitBigWinMovieBonus()
	{
		float timeMS = PhantomUtil.PhantomGetTimeMS();
		// The movie plays for 5666 ms plus a 334 ms tail, for 6000 ms in total.
		float movieDuration = 5666f;
		float tailDuration = 6000f - movieDuration;
		_sprite_BigWinAmbiantParticles.QueueStartAnimation(timeMS);
		_bDoingMovieBigWinCelebration = true;
		_chipFeature.bShouldRenderBaseGameInfotext = true;
		_sprite_InfotextParticle.KillParticles();
		_sprite_BG_Ambient.KillParticles();
		_sprite_BigWinBox.QueueFade(timeMS, 0f, 1f, 250f);
		_sprite_BigWinMovie.QueueFade(timeMS, 0f, 1f, 250f);
		_sprite_BigWinMovie.QueueStartAnimation(timeMS);
		_sprite_BigWinMovie.QueuePlaySound(timeMS, _assetMap_Game.sample_BW_TheNamesBondJamesBond_3);
		_sprite_BigWinBox.QueueFade(timeMS + movieDuration, 1f, 0f, 250f);
		_sprite_BigWinMovie.QueueFade(timeMS + movieDuration, 1f, 0f, 250f);
		_sprite_DummyForBigWinBonus.QueueDummyAction(timeMS, movieDuration + tailDuration);
	}

	private void UpdateBigWinMovieBonus()
	{
		// With insta spins on, the bonus completes without waiting.
		if (_sprite_DummyForBigWinBonus.ActionsComplete() || bInstaSpinsEnabled)
		{
			CheckPayoutStatus();
		}
	}
}
