/*
 * Runs a five-reel, 40-line slot on top of HydraReelSlotGame, with reel set 0 for base spins and
 * reel sets 1 and 2 for two free-spin modes, swapped in and out by CalibrateFreeSpins and
 * CalibrateNormalSpins. A spin flows through SpinActiveReels, which decides on mystery or meteor
 * wilds and schedules staggered reel stops. HandleReelLandedEvent then counts scatter, bonus and
 * moon symbols as each reel lands and starts anticipation. OnBounceFinished turns the chosen
 * positions into wilds. AddPrePayBonusRoundsToQueue turns the spin's counters into queued bonus
 * IDs, which InitBonus and UpdateBonus play out. ResetSpinBasedVariables clears the per-spin
 * counters and sprites before the next spin.
 */
using System;
using System.Collections.Generic;

using Unity.IL2CPP.CompilerServices;
using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra.Velranex;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex {

	/// <summary>
	/// These IL2CPP options drop the generated null, array-bounds and divide-by-zero checks from
	/// this class's methods, so every reel, row and sprite index used below must be kept in range
	/// by the game logic itself, since no IndexOutOfRangeException will stop a bad index in an
	/// IL2CPP build.
	/// </summary>
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	public class EvraRexSlotGame : HydraReelSlotGame {

		#region Instance Variables

		//symbol lists
		private EvraRexUnclippedSymbol[] _symbols = new EvraRexUnclippedSymbol[25];

		//reel set stuffs
		private HydraReelSet _reelSet_Active;

		//assets
		private EvraRexAssetMap _assetMap_Game;

		//scatter variables
		private int _iNumberOfQuickHitScatterSymbolsLanded;
		/// <summary>
		/// Running count of bonus symbols landed so far this spin, across reels in landing order.
		/// SetNumberOfBonusSymbolsLanding compares it with the landing reel's 0-based ID, so
		/// anticipation continues only while it equals that ID, for example 1 after reel 1 and 2
		/// after reel 2. AddWheelBonusesToQueue needs it above 2.
		/// </summary>
		private int _iNumberOfBonusSymbolsLanded;

		/// <summary>
		/// Shared colour controller for every symbol except 18 and 19; one QueueColorShift on it
		/// dims or restores all those symbols at once.
		/// </summary>
		private PhantomSprite _sprite_SymbolController;
		/// <summary>
		/// Separate controller for symbols 18 and 19, so meteor wilds and scatter anticipation can
		/// dim the other symbols without touching these two; DoValAnimation shifts both controllers
		/// together.
		/// </summary>
		private PhantomSprite _sprite_SymbolScatterController;

		/// <summary>
		/// Clone of the base black box sized to the reel plate rect; it starts fully faded and is
		/// faded to 0.65 behind the scatter transition, and RenderSymbolOverlayLayer draws it only
		/// outside free spins.
		/// </summary>
		private PhantomSprite _sprite_BlackBox;
		/// <summary>
		/// Plain white texture tinted dark blue and sized to the reel plate rect; it is drawn under
		/// the reels and is hidden during free spins.
		/// </summary>
		private PhantomSprite _sprite_ReelPlate;

		/// <summary>
		/// Set in SpinActiveReels for the current spin only; never true during free spins.
		/// </summary>
		private bool _bDoingMysteryWilds;
		/// <summary>
		/// Positions chosen by the math model for this spin's mystery wilds; read by
		/// PlaceMysteryWilds, OnBounceFinished and SetNumberOfBonusSymbolsLanding.
		/// </summary>
		private List<SlotSymbolPosition> _symbolPositions_MysteryWilds = new List<SlotSymbolPosition>();
		/// <summary>
		/// Indexed [reel][row], five by five. Entries stay null until PlaceMysteryWilds fills the
		/// chosen positions, and ResetSpinBasedVariables sets them back to null, which is why every
		/// update and draw loop checks for null.
		/// </summary>
		private PhantomSprite[][] _sprites_MysteryWilds = new PhantomSprite[5][];

		/// <summary>
		/// Set when the wheel awards meteor wild free spins and cleared by ResetSpinBasedVariables
		/// outside free spins or in the other free-spin mode, and by CalibrateNormalSpins.
		/// </summary>
		private bool _bDoingMeteorWilds;
		/// <summary>
		/// Positions for the current free spin, fetched in SpinActiveReels by spin index from the
		/// layout the math model set up.
		/// </summary>
		private List<SlotSymbolPosition> _symbolPositions_MeteorWilds = new List<SlotSymbolPosition>();
		/// <summary>
		/// Indexed [reel][row], five by five, each a clone of the meteor wild sprite built once in
		/// InitPhantomSprites and kept for the game's lifetime.
		/// </summary>
		private PhantomSprite[][] _sprites_MeteorWilds = new PhantomSprite[5][];
		/// <summary>
		/// Impact sprites at the same [reel][row] slots; each is shown during the hit and then
		/// faded out as the matching wild sprite fades in.
		/// </summary>
		private PhantomSprite[][] _sprites_MeteorWildsHit = new PhantomSprite[5][];

		/// <summary>
		/// Bonus line built over the trigger symbols when the wheel is queued; the free-spin and
		/// pick entries reuse it as their line.
		/// </summary>
		private WinningLineInfo _winningLine_Wheel;

		//bonus instance variables
		private EvraRexWheelBonus _wheelBonus;
		/// <summary>
		/// Shared by the wheel bonus, the pick tally and the free-spin exit; InitBonusObjects
		/// builds it first because the wheel bonus takes it in its constructor.
		/// </summary>
		private EvraRexTransitionHandler _transitionHandler;
		private EvraRexMoonGoddesMoonFeature _moonGoddesFeature;
		private PhantomPickemPrizeList _prize_list;
		/// <summary>
		/// True while the awarded free spins are the moon mode (reel set 2) and false for meteor
		/// mode (reel set 1); it picks the reel set, music, meter and several render paths.
		/// </summary>
		private bool _bIsMoonGoddess;

		/// <summary>
		/// Credits won from a plain wheel credit prize or from the pick rounds, in the same units
		/// as the bet amounts it is multiplied from.
		/// </summary>
		private long _lWheelCreditsWon;
		/// <summary>
		/// Accumulated respin award, added into the wheel credits and to the free-spin line.
		/// </summary>
		private long _lRespinWinAmount;
		/// <summary>
		/// Set to 1 when moon free spins are awarded and replaced by the feature's multiplier award
		/// after each moon feature; GetMultiplierForPayout caps it at 10.
		/// </summary>
		private int _iMoonGoddessMultiplier;

		/// <summary>
		/// Filled by FadeBackToBaseReelPlate and returned by GetTransitionOutOfFreeSpinModeDuration
		/// when insta spins are off.
		/// </summary>
		private float _fDurationOfTransitionOut;

		/// <summary>
		/// Whether the most recently landed bonus symbol is one of the IsValSymbol indexes; it
		/// suppresses the anticipation hit and the reel-3 sound.
		/// </summary>
		private bool _bisLastSymbolVal;
		/// <summary>
		/// Timer with callback SetSymbolAnimation; DoValAnimation starts it at the end of the
		/// sequence.
		/// </summary>
		private int _iTimerIDForVal;
		/// <summary>
		/// Timer with callback StartBonusSymbolAnimations; DoValAnimation starts it whether or not
		/// the val path runs.
		/// </summary>
		private int _iTimerIDForBonusTrigger;
		/// <summary>
		/// Bonus symbols landed this spin in landing order; DoValAnimation and SetSymbolAnimation
		/// use the last one, so it must not be empty when bonus 8 runs.
		/// </summary>
		private List<EvraRexUnclippedSymbol> _symbols_BNS;
		/// <summary>
		/// Total length of the val sequence in ms, built up in DoValAnimation and used as the
		/// length of a dummy action that UpdateBonus waits on.
		/// </summary>
		private float _fDurationOfVal;
		/// <summary>
		/// Set in DoValAnimation and cleared in ResetSpinBasedVariables only outside free spins, so
		/// it carries into the free spins that the wheel awards; HandleShowWinningLine reads it.
		/// </summary>
		private bool _bIsValTriggered; //uses free spins but plays PayoutMultiplierXOverSymbolsBaseGame animation
		/// <summary>
		/// Set once reels 3 and 4 have been held back for bonus anticipation, so the next landing
		/// reel plays the anticipation hit instead of killing it.
		/// </summary>
		private bool _bShouldPlayBonusAnt;

		/// <summary>
		/// Makes the pick bonus show its tally and transition once, after the last level.
		/// </summary>
		private bool _bHasPlayedTally;
		/// <summary>
		/// Set only by a plain credit prize from the wheel; UpdateWheelBonus pays _lWheelCreditsWon
		/// only when it is set.
		/// </summary>
		private bool _bHasWonCreditsBonus;

		private HydraPickemBonus _pickemBonus;
		private IPickemBonusMediaController _pickemBonusMediaController;

		/// <summary>
		/// Multiplying colour used to dim symbols during features and anticipation; _color_Normal
		/// restores them.
		/// </summary>
		private readonly PhantomColor _color_Dark = new PhantomColor(0.45f, 0.45f, 0.45f, 1.0f);
		private readonly PhantomColor _color_Normal = new PhantomColor(1f, 1f, 1f, 1f);

		//variables for moon goddess features that have to check landings on previous reels
		private int _iNumOfMoonSymbolLanded;
		/// <summary>
		/// Prize list for the moons counted this spin, fetched when bonus 7 is queued and handed to
		/// the feature in InitBonus.
		/// </summary>
		private PhantomPickemPrizeList _ppp_MoonAwards;

		//cheats
		private int _iCheatForceMysteryWildsFeatureID;
		private int _iCheatNumberOfMysteryWildsFeatureID;

		private int _iCycleValkyrieCheatID;
		/// <summary>
		/// Cycles 0 to 6 on each press of the symbol cheat button.
		/// </summary>
		private int _iCycleValkyrieTracker;

		private int _iCheatFirstWheelID;
		private int _iCheatSecondWheelID;
		private int _iCheatThirdWheelID;

		private int _iCheatRefreshMeteorWildsID;

		private int _iCheatFirstMoon;
		private int _iCheatSecondMoon;
		private int _iCheatThirdMoon;

		/// <summary>
		/// Per-moon cheat position, cycling 0 to 17; CycleMoonPrizes maps each value to a text and
		/// a cheated landing value.
		/// </summary>
		private int _iFirstMoonTracker;
		private int _iSecondMoonTracker;
		private int _iThirdMoonTracker;

		private int _iCheatPickLevelOne;
		private int _iCheatPickCheatLevelThree;
		private int _iCheatPickCheatLevelTwo;
		private int _iCheatPickCheatLevelFour;

		/// <summary>
		/// Both start at -1 and hold the IDs HydraTime.StartTimer returns, so each timer can be
		/// stopped and restarted in place.
		/// </summary>
		private int _iTurnDownSpinMusicTimerID = -1;
		private int _iTurnUpSpinMusicTimerID = -1;

		#endregion Instance Variables

		#region Public Functions

		//function to pass the pLoadedBundles dictionary off to an asset processing method
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			// The base call runs first; the game's map is built from the "EvraRex.unity3d" entry,
			// which must be present or the dictionary indexer throws KeyNotFoundException.
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			_assetMap_Game = new EvraRexAssetMap(pLoadedBundles["EvraRex.unity3d"], assetMap_HydraBase);
		}

		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();
			// 40 paylines with a feature bet of 20; the paylines bet count is kept equal to the
			// line count and is passed to each reel set in InitReelSet.
			m_iNumberOfPaylines = 40;
			m_iFeatureBet = 20;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		/// <summary>
		/// Builds the bonus objects, the payline timing and the pick bonus buttons once the game's
		/// assets are loaded.
		/// </summary>
		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();

			// Runs before the pick bonus setup below; it builds the transition handler, wheel and
			// moon feature and creates the two val timers.
			InitBonusObjects();

			// Paylines cycle every 5 ms with insta spins and every 3000 ms otherwise; the same
			// value becomes the default symbol animation length for winning lines.
			m_fPaylineCycleRate = bInstaSpinsEnabled ? 5f : 3000f;
			WinningLineInfo.fDefaultAnimationDurationForSymbols = m_fPaylineCycleRate;

			_winningLine_Wheel = new WinningLineInfo();

			int i;
			HydraPhantomButtonPalette keypadButtonPalette = new HydraPhantomButtonPalette();
			// Coord rect indexes per pick level; levels 0 to 2 have four picks and level 3 has
			// six, matching the PhantomRect array sizes below.
			int[][] texCoordsForPowPick = new int[][] {
				new int [] { 6, 7, 8, 9 },
				new int [] { 10, 12, 14, 15 },
				new int [] { 16, 17, 19, 20 },
				new int [] { 21, 22, 23, 24, 25, 26 }
			};
			// Same layout for the hover state; only a few entries differ from the table above.
			int[][] texCoordsForPowPick_Overs = new int[][] {
				new int [] { 6, 7, 8, 9 },
				new int [] { 11, 12, 14, 15 },
				new int [] { 16, 18, 19, 20 },
				new int [] { 21, 22, 23, 24, 25, 26 }
			};

			//level, row
			string[][] _sReelSetNames_PickLevel = new string[][] {
				new string [] { "PB_Lvl_One_Pick_01", "PB_Lvl_One_Pick_02", "PB_Lvl_One_Pick_03", "PB_Lvl_One_Pick_04" },
				new string [] { "PB_Lvl_Two_Pick_01", "PB_Lvl_Two_Pick_02", "PB_Lvl_Two_Pick_03", "PB_Lvl_Two_Pick_04" },
				new string [] { "PB_Lvl_Three_Pick_01", "PB_Lvl_Three_Pick_02", "PB_Lvl_Three_Pick_03", "PB_Lvl_Three_Pick_04" },
				new string [] { "PB_Lvl_Four_Pick_01", "PB_Lvl_Four_Pick_02", "PB_Lvl_Four_Pick_03", "PB_Lvl_Four_Pick_04", "PB_Lvl_Four_Pick_5", "PB_Lvl_Four_Pick_6" }
			};

			PhantomRect[][] rects_TexCoordArrays = new PhantomRect[4][];
			PhantomRect[][] rects_TexCoordOverArrays = new PhantomRect[4][];

			HydraPhantomButton[] _buttons = new HydraPhantomButton[6];
			rects_TexCoordArrays[0] = new PhantomRect[4];
			rects_TexCoordArrays[1] = new PhantomRect[4];
			rects_TexCoordArrays[2] = new PhantomRect[4];
			rects_TexCoordArrays[3] = new PhantomRect[6];

			rects_TexCoordOverArrays[0] = new PhantomRect[4];
			rects_TexCoordOverArrays[1] = new PhantomRect[4];
			rects_TexCoordOverArrays[2] = new PhantomRect[4];
			rects_TexCoordOverArrays[3] = new PhantomRect[6];

			//grab the rects for the texcoords based on if there are four or six selections.
			for (i = 0; i < rects_TexCoordArrays.Length; i++) {
				for (int j = 0; j < rects_TexCoordArrays[i].Length; j++) {
					rects_TexCoordArrays[i][j] = _assetMap_Game.Coords.GetRect(texCoordsForPowPick[i][j]);
					rects_TexCoordOverArrays[i][j] = _assetMap_Game.Coords.GetRect(texCoordsForPowPick_Overs[i][j]);
				}
			}

			//setup the button hitrects and add them to the button palette
			for (i = 0; i < _buttons.Length; i++) {
				if (i >= 4) {
					_buttons[i] = new HydraPhantomButton(rects_TexCoordArrays[3][i], rects_TexCoordOverArrays[3][i].Center());
				} else {
					_buttons[i] = new HydraPhantomButton(rects_TexCoordArrays[0][i], rects_TexCoordOverArrays[0][i].Center());
				}

				// The event ID is the button index, and each button starts disabled until the pick
				// bonus enables it.
				_buttons[i].SetEventID(i);
				_buttons[i].SetEnabled(false);
				keypadButtonPalette.AddButton(_buttons[i]);
				keypadButtonPalette.SetActive(true);
			}
			// The media controller owns the buttons and rect tables and turns picks into visuals;
			// the pick bonus drives it through the palette.
			_pickemBonusMediaController = new EvraRexPickemMediaController(_assetMap_Game, _buttons, _sReelSetNames_PickLevel, rects_TexCoordArrays, rects_TexCoordOverArrays, pSlotCelebrationManager, ShowAsCash);
			_pickemBonus = new HydraPickemBonus(_pickemBonusMediaController, keypadButtonPalette, bInstaSpinsEnabled, bInstaSpinsEnabled);

			// Created here so ResetSpinBasedVariables and SetNumberOfBonusSymbolsLanding always
			// have a list to clear or add to.
			_symbols_BNS = new List<EvraRexUnclippedSymbol>();
		}

		private void InitBonusObjects() {
			// Built before the wheel bonus because the wheel bonus takes it as a constructor
			// argument.
			_transitionHandler = new EvraRexTransitionHandler(_assetMap_Game, ShowAsCash, bInstaSpinsEnabled);
			_wheelBonus = new EvraRexWheelBonus(_assetMap_Game, _transitionHandler, pSlotCelebrationManager, bInstaSpinsEnabled, ShowAsCash);
			_moonGoddesFeature = new EvraRexMoonGoddesMoonFeature(_assetMap_Game, bInstaSpinsEnabled, ShowAsCash);

			// Both timers are created with a -1 duration and only run when DoValAnimation starts
			// them at a set time.
			_iTimerIDForVal = HydraTime.InitializeTimer(-1, SetSymbolAnimation);
			_iTimerIDForBonusTrigger = HydraTime.InitializeTimer(-1, StartBonusSymbolAnimations);
		}

		public override void InitMathModel() {
			// The loader must be attached before InitMathVars, which reads from it.
			mathModel = new EvraRexMathModel();
			mathModel.SetMathLoader(_assetMap_Game.mathLoader);
			mathModel.InitMathVars();
		}

		protected override void InitPaylineConfigData() {
			// Payline shapes come from the "EvraRexPaylineConfig" text asset and are attached to
			// every reel set in InitReelSets.
			pPaylineConfigData = new PaylineConfigData(_assetMap_Game.GetTextAssetData("EvraRexPaylineConfig"));
		}

		public override void InitPhantomSprites() {
			// Coord rect 2 is the reel plate area; the black box and the tinted plate are both
			// sized and centred on it.
			base.InitPhantomSprites();
			PhantomRect reelPlateRect = _assetMap_Game.Coords.GetRect(2);
			spriteReelPlate = _assetMap_Game.sprite_ReelPlate;
			_sprite_BlackBox = pSprite_BlackBox.Clone();
			_sprite_BlackBox.SetDesiredDimensions(reelPlateRect.w, reelPlateRect.h);
			_sprite_BlackBox.SetMidPosition(reelPlateRect.Center());
			// Starts invisible; PlayTriggeredFeatureSound fades it in and out.
			_sprite_BlackBox.SetFadeLevel(0f);

			_sprite_ReelPlate = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, reelPlateRect.Center(), 1f);
			_sprite_ReelPlate.SetDesiredDimensions(reelPlateRect.w, reelPlateRect.h);

			// Red and green zero, blue 49 of 255, fully opaque.
			_sprite_ReelPlate.SetColor(new PhantomColor(0, 0, 49f/255f, 1f));

			#region Mystery Wild Stuff
			// Only the rows are allocated here; the sprites themselves are assigned per spin from
			// the asset map, so the entries start null.
			for (int j = 0; j < _sprites_MysteryWilds.Length; j++) {
				_sprites_MysteryWilds[j] = new PhantomSprite[5];
			}
			#endregion

			#region Meteor Wild Stuff
			// Meteor wild and hit sprites are cloned once for every reel and row and start hidden,
			// so meteor sequences only move, fade and animate existing objects.
			for (int i = 0; i < _sprites_MeteorWilds.Length; i++) {
				_sprites_MeteorWilds[i] = new PhantomSprite[5];
				for (int j = 0; j < _sprites_MeteorWilds[i].Length; j++) {
					_sprites_MeteorWilds[i][j] = _assetMap_Game.sprite_MeteorWild.Clone();
					_sprites_MeteorWilds[i][j].SetFadeLevel(0f);
				}
			}

			for (int i = 0; i < _sprites_MeteorWildsHit.Length; i++) {
				_sprites_MeteorWildsHit[i] = new PhantomSprite[5];
				for (int j = 0; j < _sprites_MeteorWildsHit[i].Length; j++) {
					_sprites_MeteorWildsHit[i][j] = _assetMap_Game.sprite_MeteorWildHit.Clone();
					_sprites_MeteorWildsHit[i][j].SetFadeLevel(0f);
				}
			}
			#endregion

			// Empty placeholder; CalibrateFreeSpins replaces it with the plate for the chosen
			// free-spin mode.
			spriteFreeSpinReelPlate = new PhantomSprite();
		}

		public override void InitFreeSpinsTriggered() {
			base.InitFreeSpinsTriggered();
			// Clears the celebration win offset at the start of free spins so earlier amounts do
			// not carry into the free-spin count-up.
			pSlotCelebrationManager.ResetWinOffset();
		}

		public override void InitCelebrations() {
			// Builds the celebration manager with this game's count-up loop, stinger and free-spin
			// samples.
			pSlotCelebrationManager = new EvraRexCelebrations(ShowAsCash, _assetMap_Game);
			pSlotCelebrationManager.SetCounterLoopAndStinger(_assetMap_Game.sample_AL_BG_CreditSync, _assetMap_Game.sample_AL_BG_CreditStop);
			pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_Game.sample_AL_MGFG_Loop, _assetMap_Game.sample_AL_MGFG_CR_Sync, _assetMap_Game.sample_AL_MGFG_CR_Stop);

			((EvraRexCelebrations)pSlotCelebrationManager).soundManager.iStoryboardFadeInEndVolume = 0;
			((EvraRexCelebrations)pSlotCelebrationManager).soundManager.iAmbientFadeInEndVolume = 0;

			// Celebration levels 1 to 3 start at 10, 25 and 50; AddCelebrationsToQueue turns level
			// 2 into bonus 9 and level 3 or more into bonus 10.
			pSlotCelebrationManager.SetThreshold(1, 10f);
			pSlotCelebrationManager.SetThreshold(2, 25f);
			pSlotCelebrationManager.SetThreshold(3, 50f);
		}

		public override void SetAllReelsToSpin() {
			// Outside free spins the music fade-ins are restored to full volume and both pending
			// music timers are stopped, so a fade queued after the previous spin cannot fire
			// during this one.
			if (!IsDoingFreeSpins) {
				((EvraRexCelebrations)pSlotCelebrationManager).soundManager.iStoryboardFadeInEndVolume = 100;
				((EvraRexCelebrations)pSlotCelebrationManager).soundManager.iAmbientFadeInEndVolume = 100;

				HydraTime.StopTimer(_iTurnDownSpinMusicTimerID, false);
				HydraTime.StopTimer(_iTurnUpSpinMusicTimerID, false);
			}
			base.SetAllReelsToSpin();

		}

		public override void SpinActiveReels() {
			// Held at -1 for the base spin call and set back to 500 after it; 500 is the default
			// first stop time, and any other value after the mystery wild check marks a longer
			// spin.
			fFirstReelSpinDuration = -1;
			base.SpinActiveReels();
			fFirstReelSpinDuration = 500;

			// Counts the bonus symbols the iterator reads from the active reel set, and the math
			// model uses the count to decide on base-game mystery wilds.
			int iNumOfValsLanded = 0;
			HydraReelSetIterator reelIterator = new HydraReelSetIterator(_reelSet_Active);
			while (reelIterator.GetNext()) {
				HydraSymbol capturedSymbol = reelIterator.pSet.GetHydraSymbolImage(reelIterator.iReelID, reelIterator.iRowID);
				if (capturedSymbol.IsBonusSymbol()) {
					iNumOfValsLanded++;
				}
			}

			// Assigns and tests the flag in one step: mystery wilds are never chosen in free
			// spins. When chosen, the first stop moves to 5750 ms, the same time PlaceMysteryWilds
			// starts fading its movie out.
			if (_bDoingMysteryWilds = (!IsDoingFreeSpins && (mathModel as EvraRexMathModel).ShouldDoBaseMysteryWild(iNumOfValsLanded))) {
				_symbolPositions_MysteryWilds = (mathModel as EvraRexMathModel).GetBaseMysteryWildPositions();
				fFirstReelSpinDuration = 5750f;
			}

			// Only the mystery wild delay changes the first stop before this point, so only then
			// is the spin music faded out at once and faded back in when the first reel is due to
			// stop.
			if (fFirstReelSpinDuration != 500) {
				HydraTime.StopTimer(_iTurnDownSpinMusicTimerID, false);
				_iTurnDownSpinMusicTimerID = HydraTime.StartTimer(0, false, _iTurnDownSpinMusicTimerID, FadeOutSpinMusic);

				HydraTime.StopTimer(_iTurnUpSpinMusicTimerID, false);
				_iTurnUpSpinMusicTimerID = HydraTime.StartTimer(fFirstReelSpinDuration, false, _iTurnUpSpinMusicTimerID, FadeInSpinMusic);

			}

			if (_bDoingMeteorWilds) {
				//f there are less than the iNumberInitialFreeSpins free spins left this time, Then
				//the wilds the mathmodel returns will not be the top wilds in the array.
				//The minus 1 is to accout for 0 base index arrays.
				_symbolPositions_MeteorWilds = (mathModel as EvraRexMathModel).GetMeteorWildPositionThisSpin((mathModel as EvraRexMathModel).GetNumberInitialMeteorFreeSpins() - m_iNumberOfFreeSpins - 1);
			}

			// Extra ms added by the last-free-games banner; it delays both the reel stops and the
			// start of the meteor sequence.
			float fTimeAdded = 0f;
			//last free spin changes whether wild happens or not. So1 we do this before the MW check.
			if (IsDoingFreeSpins && !FreeSpinsRemain()) {
				// The banner length is added to the first stop so the reels stay spinning while it
				// plays.
				fTimeAdded = DoLastFreeGamesMG();
				fFirstReelSpinDuration += fTimeAdded;
			}

			//this has to go before the wilds meteor and mysteyr wild code.
			if (_bDoingMysteryWilds) {
				// Placed before the meteor code, which overwrites fFirstReelSpinDuration.
				PlaceMysteryWilds();
			}

			if (_bDoingMeteorWilds) {
				// The meteor sequence starts after any last-free-games banner and sets
				// fFirstReelSpinDuration to its own end time.
				PlaceMeteorWilds(PhantomUtil.PhantomGetTimeMS() + fTimeAdded);
			}

			// Stops are 375 ms apart: with the default 500, reels 0 to 4 stop at 500, 875, 1250,
			// 1625 and 2000 ms. The anticipation code re-stops later reels from 1625 ms.
			for (int i = 0; i < _reelSet_Active.GetNumberOfReels(); i++) {
				_reelSet_Active.StopReel(i, fFirstReelSpinDuration + (i * (375)));
			}
		}

		/// <summary>
		/// Queues the last-free-games banner with the sound for the current mode and returns its
		/// animation length, which the caller adds to the reel spin time. OkayToDoSkillStop waits
		/// for this banner's actions to finish.
		/// </summary>
		private float DoLastFreeGamesMG() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_assetMap_Game.sprite_MG_LastFreeGames.QueuePlaySound(fTime, _bIsMoonGoddess ? _assetMap_Game.sample_AL_MGFG_LastFG : _assetMap_Game.sample_AL_MFG_LastFG);
			_assetMap_Game.sprite_MG_LastFreeGames.QueueFade(fTime, 0f, 1f, 0);
			_assetMap_Game.sprite_MG_LastFreeGames.QueueStartAnimation(fTime);
			return _assetMap_Game.sprite_MG_LastFreeGames.GetAEComp().GetAnimationDuration(-1, -1, -1f);
		}

		/// <summary>
		/// Plays the meteor wild sequence: dim the symbols, run the meteor movie, then hit the
		/// chosen positions reel by reel. It ends by setting fFirstReelSpinDuration to the time
		/// left until the last hit and pushing the end of the spin 3000 ms beyond that.
		/// </summary>
		private void PlaceMeteorWilds(float fTime) {
			// Time from a helix starting to its hit landing; it also spaces separate meteors 900
			// ms apart.
			float fDelayToHit = 900f;
			float fHitDuration = _assetMap_Game.sprite_MeteorWildHit.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);

			_sprite_SymbolController.ClearActionsQueue();
			// Dims the shared symbol controller over 500 ms; symbols 18 and 19 use the other
			// controller and stay lit.
			_sprite_SymbolController.QueueColorShift(fTime, _color_Normal, _color_Dark, 500f);
			_assetMap_Game.sprite_MeteorWildOverlay.ClearActionsQueue();

			_assetMap_Game.sprite_MeteorWildsMovie.ClearActionsQueue();
			_assetMap_Game.sprite_MeteorWildsMovie.StopAnimation();
			_assetMap_Game.sprite_MeteorWildsMovie.QueueStartAnimation(fTime);
			_assetMap_Game.sprite_MeteorWildsMovie.QueuePlaySound(fTime, _assetMap_Game.sample_AL_MFG_Anim1);

			_assetMap_Game.sprite_MeteorWildsMovieOverlay.ClearActionsQueue();
			_assetMap_Game.sprite_MeteorWildsMovieOverlay.StopAnimation();
			_assetMap_Game.sprite_MeteorWildsMovieOverlay.QueueStartAnimation(fTime);

			// The movie fades in over the overlay particle system's estimated duration, while the
			// overlay itself appears at once.
			_assetMap_Game.sprite_MeteorWildsMovie.QueueFade(fTime, 0f, 1f, _assetMap_Game.sprite_MeteorWildsMovieOverlay.GetParticleSystem().GetEstimatedDuration());
			_assetMap_Game.sprite_MeteorWildsMovieOverlay.QueueFade(fTime, 0f, 1f, 0);

			// Movie and overlay play for 2750 ms, fade out over 500 ms, and stop at 3250 ms; the
			// hits are scheduled from that point.
			fTime += 2750f;
			_assetMap_Game.sprite_MeteorWildsMovie.QueueFade(fTime, 1f, 0f, 500f);
			_assetMap_Game.sprite_MeteorWildsMovieOverlay.QueueFade(fTime, 1f, 0f, 500f);
			fTime += 500f;

			_assetMap_Game.sprite_MeteorWildsMovie.QueueStopAnimation(fTime);
			_assetMap_Game.sprite_MeteorWildsMovieOverlay.QueueStopAnimation(fTime);

			// Free spins still remain, so meteors are spread reel by reel; the else branch handles
			// the last free spin with one central meteor.
			if (m_iNumberOfFreeSpins > 0) {
				//this is to sort the symbolPoisitons by reel. It gets converted into a true array when we pass it off to the information below.
				List<SlotSymbolPosition>[] _symbolPositions_PerReel = new List<SlotSymbolPosition>[5];
				// Groups positions by reel into five lists, left null for reels with no meteor
				// wild, which PlayMeteorHitAnimation and the loop below test for.
				for (int i = 0; i < _symbolPositions_MeteorWilds.Count; i++) {
					int iReelID = _symbolPositions_MeteorWilds[i].reel;
					if (_symbolPositions_PerReel[iReelID] == null) {
						_symbolPositions_PerReel[iReelID] = new List<SlotSymbolPosition>();
					}
					_symbolPositions_PerReel[iReelID].Add(_symbolPositions_MeteorWilds[i]);
				}

				bool hasPlayed = false;
				// One generator picks meteor sizes and one picks hit sounds, each drawing without
				// repeats from the range given by 0 and 3.
				HydraRandomWithoutRepeat randomMeteorHitForOne = new HydraRandomWithoutRepeat(0, 3);
				HydraRandomWithoutRepeat randomMeteorHit = new HydraRandomWithoutRepeat(0, 3);
				PhantomSample sample = _assetMap_Game.samples_AL_MFG_MeteorHit[randomMeteorHit.GetNextIndex()];
				int meteorType = -1;
				// Walks reels from right to left. meteorType counts the reels a meteor still
				// covers: below 0 and on a reel with wilds, a new meteor spans meteorType + 1
				// reels, capped by the reel index so it cannot pass reel 0.
				for (int i = _reelSet_Active.GetNumberOfReels() - 1; i >= 0; i--) {
					if (meteorType < 0 && _symbolPositions_PerReel[i] != null) {
						sample = _assetMap_Game.samples_AL_MFG_MeteorHit[randomMeteorHit.GetNextIndex()];
						// For example, wilds on reels 4 and 3 and a draw of 1 give a two-reel
						// meteor at reel 4; at reel 3 hasPlayed is still true, so reel 3 only gets
						// its hits at the same time, and meteorType then reaches -1, adding the
						// 900 ms gap before the next meteor.
						meteorType = Mathf.Min(i, randomMeteorHitForOne.GetNextIndex());
						hasPlayed = false;
					}

					if (!hasPlayed && _symbolPositions_PerReel[i] != null) {
						hasPlayed = true;
						if (meteorType == 0) { //one reel meteor wild
							PlaceOneReelMeteorWilds(fTime, fDelayToHit, sample, i);
						} else if (meteorType == 1) { //two reel meteor wild
							PlaceTwoReelsMeteorWilds(fTime, fDelayToHit, sample, i);
						} else if (meteorType == 2) { //three reel meteor wild
							PlaceThreeReelsMeteorWilds(fTime, fDelayToHit, sample, i);
						}
					}

					// Hits run for every reel, including those inside another meteor's span; the
					// method does nothing for reels without wilds.
					PlayMeteorHitAnimation(fTime, fDelayToHit, fHitDuration, _symbolPositions_PerReel, i);

					// Only reaching exactly -1 adds the gap, so reels with no wilds between
					// meteors, which take the count from -1 to -2 and below, add no delay.
					if (--meteorType == -1) {
						fTime += fDelayToHit;
					}
				}

				// Leaves time for the last hit animation to finish.
				fTime += fHitDuration;
			} else {
				// On the last free spin a single helix moves to the centre of the whole reel set
				// and every position is hit together.
				_assetMap_Game.sprites_MeteorWildHelix[0].QueueMove(fTime, _assetMap_Game.sprites_MeteorWildHelix[0].GetMidPosition(), _reelSet_Active.GetClipRect().Center());
				_assetMap_Game.sprites_MeteorWildHelix[0].QueueStartAnimation(fTime);
				_assetMap_Game.sprite_MeteorWildOverlay.QueueStartAnimation(fTime + fDelayToHit);

				PlayLastFreeGameMeteorHitAnimation(fTime, fDelayToHit, _assetMap_Game.samples_AL_MFG_MeteorHit[0]);
				fTime = fTime + fDelayToHit + fHitDuration;
			}


			// Stored as time from now, so the reel stop loop in SpinActiveReels holds every reel
			// until the hits are done.
			fFirstReelSpinDuration = fTime - PhantomUtil.PhantomGetTimeMS();
			_sprite_SymbolController.QueueColorShift(fTime, _color_Dark, _color_Normal, 500f);

			// Keeps the spin from ending until 3000 ms after the symbols are restored.
			DelayEndOfSpin = fTime + 3000f;
		}

		/// <summary>
		/// Hits every meteor position at once: both sprites are cleared, hidden and moved to the
		/// symbol centre, the hit fades in after the helix delay, and when the hit animation ends
		/// the hit fades out as the wild fades in. One sound plays for all hits.
		/// </summary>
		private void PlayLastFreeGameMeteorHitAnimation(float fTime, float fHelixDuration, PhantomSample sample_ToPlay) {
			for (int i = 0; i < _symbolPositions_MeteorWilds.Count; i++) {
				int iReelID = _symbolPositions_MeteorWilds[i].reel;
				int iRowID = _symbolPositions_MeteorWilds[i].row;

				_sprites_MeteorWilds[iReelID][iRowID].ClearActionsQueue();
				_sprites_MeteorWilds[iReelID][iRowID].SetFadeLevel(0f);
				_sprites_MeteorWilds[iReelID][iRowID].QueueMove(fTime, _sprites_MeteorWilds[iReelID][iRowID].GetMidPosition(), _reelSet_Active.GetSymbolMidPosition(iReelID, iRowID));

				_sprites_MeteorWildsHit[iReelID][iRowID].ClearActionsQueue();
				_sprites_MeteorWildsHit[iReelID][iRowID].SetFadeLevel(0f);
				_sprites_MeteorWildsHit[iReelID][iRowID].QueueMove(fTime, _sprites_MeteorWilds[iReelID][iRowID].GetMidPosition(), _reelSet_Active.GetSymbolMidPosition(iReelID, iRowID));
				_sprites_MeteorWildsHit[iReelID][iRowID].QueueFade(fTime + fHelixDuration, 0f, 1f, 500f);
				_sprites_MeteorWildsHit[iReelID][iRowID].QueueStartAnimation(fTime + fHelixDuration);

				_sprites_MeteorWildsHit[iReelID][iRowID].QueueFade(fTime + fHelixDuration + _sprites_MeteorWildsHit[iReelID][iRowID].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f), 1f, 0f);
				_sprites_MeteorWilds[iReelID][iRowID].QueueFade(fTime + fHelixDuration + _sprites_MeteorWildsHit[iReelID][iRowID].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f), 0f, 1f);
			}

			_sprite_ReelPlate.QueuePlaySound(fTime + fHelixDuration, sample_ToPlay);
		}

		/// <summary>
		/// Per-reel form of the hit sequence, used when several meteors land; the hit length comes
		/// from the caller instead of from each sprite. Reels with no list are skipped.
		/// </summary>
		private void PlayMeteorHitAnimation(float fTime, float fHelixDuration, float fHitDuration, List<SlotSymbolPosition>[] _symbolPositions_PerReel, int iReelID) {
			if (_symbolPositions_PerReel[iReelID] != null) {
				for (int i = 0; i < _symbolPositions_PerReel[iReelID].Count; i++) {
					int iRowID = _symbolPositions_PerReel[iReelID][i].row;
					_sprites_MeteorWilds[iReelID][iRowID].ClearActionsQueue(); _sprites_MeteorWilds[iReelID][iRowID].SetFadeLevel(0f);
					_sprites_MeteorWildsHit[iReelID][iRowID].ClearActionsQueue(); _sprites_MeteorWildsHit[iReelID][iRowID].SetFadeLevel(0f);
					_sprites_MeteorWilds[iReelID][iRowID].QueueMove(fTime, _sprites_MeteorWilds[iReelID][iRowID].GetMidPosition(), _reelSet_Active.GetSymbolMidPosition(iReelID, iRowID));
					_sprites_MeteorWildsHit[iReelID][iRowID].QueueMove(fTime, _sprites_MeteorWilds[iReelID][iRowID].GetMidPosition(), _reelSet_Active.GetSymbolMidPosition(iReelID, iRowID));

					_sprites_MeteorWildsHit[iReelID][iRowID].QueueFade(fTime + fHelixDuration, 0f, 1f, 500f);
					_sprites_MeteorWildsHit[iReelID][iRowID].QueueStartAnimation(fTime + fHelixDuration);

					_sprites_MeteorWildsHit[iReelID][iRowID].QueueFade(fTime + fHelixDuration + fHitDuration, 1f, 0f);
					_sprites_MeteorWilds[iReelID][iRowID].QueueFade(fTime + fHelixDuration + fHitDuration, 0f, 1f);
				}

			}
		}

		/// <summary>
		/// Queues a helix and three-reel overlay whose point is the centre of the reel left of
		/// iReelID, the middle of a span from iReelID to two reels left; for reel 0 the point used
		/// is reel 1's centre. The overlay starts and the sound plays after the helix delay.
		/// </summary>
		private void PlaceThreeReelsMeteorWilds(float fTime, float fHelixDuration, PhantomSample sample_ToPlay, int iReelID) {
			PhantomPoint p;
			if (iReelID == 0) {
				p = _reelSet_Active.GetClipRectForReel(iReelID).Center();
				p = _reelSet_Active.GetClipRectForReel(1).Center();
			} else {
				p = _reelSet_Active.GetClipRectForReel(iReelID - 1).Center();
			}

			_sprite_ReelPlate.QueuePlaySound(fTime + fHelixDuration, sample_ToPlay);
			_assetMap_Game.sprites_MeteorWildHelix[iReelID].QueueMove(fTime, _assetMap_Game.sprites_MeteorWildHelix[iReelID].GetMidPosition(), p);
			_assetMap_Game.sprites_MeteorWildHelix[iReelID].QueueStartAnimation(fTime);
			_assetMap_Game.sprites_MeteorWildOverlayThreeReels[iReelID].QueueMove(fTime + fHelixDuration, _assetMap_Game.sprites_MeteorWildHelix[iReelID].GetMidPosition(), p);
			_assetMap_Game.sprites_MeteorWildOverlayThreeReels[iReelID].QueueStartAnimation(fTime + fHelixDuration);
		}

		/// <summary>
		/// Places the helix and two-reel overlay between iReelID and its neighbour: the left one,
		/// or the right one for reel 0. x is the mean of the two centres, so centres at 300 and 500
		/// give 400, and y stays at this reel's centre.
		/// </summary>
		private void PlaceTwoReelsMeteorWilds(float fTime, float fHelixDuration, PhantomSample sample_ToPlay, int iReelID) {
			PhantomPoint p = _reelSet_Active.GetClipRectForReel(iReelID).Center();
			if (iReelID == 0) {
				float x = _reelSet_Active.GetClipRectForReel(iReelID + 1).Center().x;
				p.x = (p.x + x) / 2;
			} else {
				float x = _reelSet_Active.GetClipRectForReel(iReelID - 1).Center().x;
				p.x = (p.x + x) / 2;
			}

			_assetMap_Game.sprites_MeteorWildHelix[iReelID].QueueMove(fTime, _assetMap_Game.sprites_MeteorWildHelix[iReelID].GetMidPosition(), p);
			_assetMap_Game.sprites_MeteorWildHelix[iReelID].QueueStartAnimation(fTime);

			_sprite_ReelPlate.QueuePlaySound(fTime + fHelixDuration, sample_ToPlay);
			_assetMap_Game.sprites_MeteorWildOverlayTwoReels[iReelID].QueueMove(fTime + fHelixDuration, _assetMap_Game.sprites_MeteorWildHelix[iReelID].GetMidPosition(), p);
			_assetMap_Game.sprites_MeteorWildOverlayTwoReels[iReelID].QueueStartAnimation(fTime + fHelixDuration);
		}

		/// <summary>
		/// Single-reel meteor centred on the reel's clip rect; unlike the wider versions it clears
		/// the helix's queued actions first.
		/// </summary>
		private void PlaceOneReelMeteorWilds(float fTime, float fHelixDuration, PhantomSample sample_ToPlay, int iReelID) {
			_assetMap_Game.sprites_MeteorWildHelix[iReelID].ClearActionsQueue();
			_assetMap_Game.sprites_MeteorWildHelix[iReelID].QueueMove(fTime, _assetMap_Game.sprites_MeteorWildHelix[iReelID].GetMidPosition(), _reelSet_Active.GetClipRectForReel(iReelID).Center());
			_assetMap_Game.sprites_MeteorWildHelix[iReelID].QueueStartAnimation(fTime);

			_sprite_ReelPlate.QueuePlaySound(fTime + fHelixDuration, sample_ToPlay);
			_assetMap_Game.sprites_MeteorWildOverlayOneReel[iReelID].QueueMove(fTime + fHelixDuration, _assetMap_Game.sprites_MeteorWildHelix[iReelID].GetMidPosition(), _reelSet_Active.GetClipRectForReel(iReelID).Center());
			_assetMap_Game.sprites_MeteorWildOverlayOneReel[iReelID].QueueStartAnimation(fTime + fHelixDuration);
		}

		/// <summary>
		/// Starts the mystery wild movie at once and staggers the wild reveals: 4250 ms is shared
		/// out evenly, so five wilds start 850 ms apart and each fades in 1000 ms after its start.
		/// With an empty list the division gives infinity, but the loop then does not run.
		/// </summary>
		private void PlaceMysteryWilds() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			//this is the entire time of the animation including all animations and transitions.
			//4250ms is the time from the transition ends to start transitions back starting point.
			float fMWAnimationTime = 4250f / _symbolPositions_MysteryWilds.Count;

			_assetMap_Game.sprite_MysteryWildsMovie.ClearActionsQueue();
			_assetMap_Game.sprite_MysteryWildsMovie.StopAnimation();
			_assetMap_Game.sprite_MysteryWildsMovie.QueueFade(fTime, 0f, 0.75f, 500f);
			// The movie and trapeze sound start at once; only the fades are queued.
			_assetMap_Game.sprite_MysteryWildsMovie.StartAnimation();
			_assetMap_Game.sample_AL_BG_MW_Trapeeze.Play();

			// Fade-out at 5750 ms matches the first reel stop SpinActiveReels set for mystery
			// wilds.
			_assetMap_Game.sprite_MysteryWildsMovie.QueueFade(fTime + 5750f, 0.75f, 0f, 500f);
			_assetMap_Game.sprite_MysteryWildsMovie.QueueStopAnimation(fTime + 5750f + 500f);

			for (int i = 0; i < _symbolPositions_MysteryWilds.Count; i++) {
				int iReelID = _symbolPositions_MysteryWilds[i].reel;
				int iRowID = _symbolPositions_MysteryWilds[i].row;

				// The sprite is chosen from the symbol currently at that position, before the
				// reels land.
				SetupMysteryWildSprites(iReelID, iRowID);

				_sprites_MysteryWilds[iReelID][iRowID].SetFadeLevel(0f);
				_sprites_MysteryWilds[iReelID][iRowID].SetMidPosition(_reelSet_Active.GetSymbolMidPosition(_symbolPositions_MysteryWilds[i].reel, _symbolPositions_MysteryWilds[i].row));
				_sprites_MysteryWilds[iReelID][iRowID].QueueFade(fTime + 1000f, 0f, 1f, 500f);
				fTime += fMWAnimationTime;
			}
		}

		/// <summary>
		/// Chooses the reveal sprite by symbol index: 20, 18 and 0 each get their own sprite and
		/// every other symbol gets the generic one. OnBounceFinished later hides or replaces the
		/// sprite according to the landed symbol.
		/// </summary>
		private void SetupMysteryWildSprites(int iReelID, int iRowID) {
			HydraSymbol currentSymbol = _reelSet_Active.GetHydraSymbolImage(iReelID, iRowID);

			switch (currentSymbol.GetIndex()) {
				case 20:
					_sprites_MysteryWilds[iReelID][iRowID] = _assetMap_Game.GetMysteryWildWheelSprite();
					break;
				case 18:
					_sprites_MysteryWilds[iReelID][iRowID] = _assetMap_Game.GetMysteryWildScatterSprite();
					break;
				case 0:
					_sprites_MysteryWilds[iReelID][iRowID] = _assetMap_Game.GetMysteryWildWildSprite();
					break;
				default:
					_sprites_MysteryWilds[iReelID][iRowID] = _assetMap_Game.GetMysteryWildSprite();
					break;
			}
		}

		protected override void InitSymbolLists() {
			EvraRexUnclippedSymbol currentSymbol;

			// Rect 4 gives the size of a normal symbol, rect 39 the tall pop-up area and rect 5 a
			// single vertical symbol.
			PhantomRect currentSymbolRectNormal = _assetMap_Game.Coords.GetRect(4); //this is the symbol size of the single symbols.
			PhantomRect rectForTallPopUpArea = _assetMap_Game.Coords.GetRect(39); //this is the rect for Tall 'popUp areas
			PhantomRect rectForSingleVertRect = _assetMap_Game.Coords.GetRect(5); //this is the height of single vertical symbols

			//these indexes are the unclipped symbols and their pop up rects. There is one rect for tall symbols and one for just vertical symbols
			//with this being the case, the fourth reel drawn tall symbols will not draw off the 5th reel
			PhantomRect rectForTallSymbol = new PhantomRect(rectForTallPopUpArea.x - (rectForTallPopUpArea.w / 2), rectForTallPopUpArea.y, rectForSingleVertRect.w + rectForTallPopUpArea.w, rectForTallPopUpArea.h);

			_sprite_SymbolController = new PhantomSprite();
			_sprite_SymbolScatterController = new PhantomSprite();

			for (int j = 0; j < 3; j++) { //this is for all three reels to go through their respective symbols.
				for (int i = 0; i < 25; i++) {
					// Every symbol gets its pay table from the math model, and the pay for symbol
					// 0 as its wild-only pay.
					currentSymbol = new EvraRexUnclippedSymbol(i, _assetMap_Game.animaTileMap_MainStaticSymbols[i], currentSymbolRectNormal.w, currentSymbolRectNormal.h, true, rectForTallSymbol);
					currentSymbol.SetRenderBehavior(false);
					currentSymbol.SetWildBehavior(false);
					currentSymbol.SetReelSetAlsoControlsFadeLevel(false);
					currentSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
					currentSymbol.SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays(0));
					// Symbols 18 and 19 join the scatter controller; every other index shares the
					// main controller.
					if (i != 18 && i != 19) {
						currentSymbol.sprite_Controller = _sprite_SymbolController;
					} else {
						currentSymbol.sprite_Controller = _sprite_SymbolScatterController;
					}
					// Each pass stores its symbols in _symbols, so the array holds the objects
					// from the last pass when the setup calls below run.
					_assetMap_Game.SetupSymbolAnimations(currentSymbol);
					_symbols[i] = currentSymbol;
				}
			}

			// Links pairs that pay as one symbol; the pays must already be set by the loop above,
			// because the second symbol copies the first one's pay array.
			SetupAnyPaySymbols(2, 1); //can nudge
			SetupAnyPaySymbols(4, 3); //can nudge
			SetupAnyPaySymbols(5, 6);
			SetupAnyPaySymbols(8, 9);
			SetupAnyPaySymbols(11, 12);
			SetupAnyPaySymbols(13, 14);
			SetupAnyPaySymbols(16, 17);

			// Wilds are set up before bonus symbols, so SetBonusSymbolConditions sees symbol 21
			// already marked wild.
			SetupWildSymbols();
			SetupBonusSymbols();
			SetupScatterPaySymbols();
		}

		/// <summary>
		/// Marks symbols 0, 19 and 21 to 24 as wild. 23, the symbol ClearOverlaysAndSetSymbolTypes
		/// swaps low-paying meteor positions to, is the only one given the two-argument
		/// SetRenderBehavior with false.
		/// </summary>
		private void SetupWildSymbols() {
			for (int i = 0; i < 3; i++) { //this is to set all three reels. 
				EvraRexUnclippedSymbol currentSymbol;
				currentSymbol = _symbols[0]; //wild01
				currentSymbol.SetWildBehavior(true);

				currentSymbol = _symbols[19]; //wild02
				currentSymbol.SetWildBehavior(true);

				currentSymbol = _symbols[21];//wild03
				currentSymbol.SetWildBehavior(true);

				currentSymbol = _symbols[22];//wild04
				currentSymbol.SetWildBehavior(true);

				currentSymbol = _symbols[23];//wild05
				currentSymbol.SetWildBehavior(true);

				currentSymbol = _symbols[24];//wild06
				currentSymbol.SetWildBehavior(true);

				_symbols[0].SetRenderBehavior(true); //wild01
				_symbols[19].SetRenderBehavior(true);//wild02
				_symbols[21].SetRenderBehavior(true); //wild03
				_symbols[22].SetRenderBehavior(true); //wild04
				_symbols[23].SetRenderBehavior(false, false); //wild05
				_symbols[24].SetRenderBehavior(true);//wild06
			}
		}

		/// <summary>
		/// 18 and 19 are the symbols HandleQuickHitScatterSymbolAnimations counts; 19 is also wild.
		/// </summary>
		private void SetupScatterPaySymbols() {
			//these indexers are the symbol iDs now
			//Scatter A
			_symbols[18].SetIsScatterSymbol(true);

			//Scatter D
			_symbols[19].SetIsScatterSymbol(true);
		}

		/// <summary>
		/// These indexes count as bonus symbols when spins start and when reels land; the wheel
		/// trigger line covers all of them except 21.
		/// </summary>
		private void SetupBonusSymbols() {
			SetBonusSymbolConditions(6);
			SetBonusSymbolConditions(9);
			SetBonusSymbolConditions(12);
			SetBonusSymbolConditions(14);
			SetBonusSymbolConditions(17);
			SetBonusSymbolConditions(20);
			SetBonusSymbolConditions(21);
		}

		/// <summary>
		/// Marks the symbol as a bonus and renders it on top; symbol 21 keeps its wild behaviour as
		/// well.
		/// </summary>
		private void SetBonusSymbolConditions(int iSymbolID) {
			_symbols[iSymbolID].SetIsBonusSymbol(true);
			_symbols[iSymbolID].SetRenderBehavior(true);
			if (iSymbolID == 21) {//wild3 is a bonus symbol and wild so we dont want to set these wild render symbols as true or it will 'cover' the player
				_symbols[iSymbolID].SetWildBehavior(true);
			}
		}

		/// <summary>
		/// Each symbol of the pair gets its own any-pay table and a link to the other, then the
		/// second symbol's normal pay array is replaced with the first's, so both pay by the first
		/// symbol's table.
		/// </summary>
		private void SetupAnyPaySymbols(int iSymbol1, int iSymbol2) {
			HydraSymbol currentSymbol1 = _symbols[iSymbol1];
			HydraSymbol currentSymbol2 = _symbols[iSymbol2];
			currentSymbol1.SetAnySymbolPay(mathModel.GetHydraSymbolPays(iSymbol1));
			currentSymbol2.SetAnySymbolPay(mathModel.GetHydraSymbolPays(iSymbol2));
			currentSymbol2.AddAnyPaySymbol(iSymbol1);
			currentSymbol1.AddAnyPaySymbol(iSymbol2);
			currentSymbol2.SetSymbolPay(currentSymbol1.GetSymbolPayArray());
		}

		public override float GetPaylineCycleInterval() {
			// The cycle rate set in InitPostAssetVariables: 5 ms with insta spins, 3000 ms
			// otherwise.
			return m_fPaylineCycleRate;
		}

		protected override void InitReelSets() {
			// Builds reel sets 0, 1 and 2 from the same symbols and payline shapes, each with its
			// own reel probabilities from the math model.
			for (int i = 0; i < 3; i++) {
				InitReelSet(i, m_iBetPerLine, _symbols, pPaylineConfigData.GetPaylineShapes(), null, (mathModel as EvraRexMathModel).GetReelProbsForSet(i));
			}
		}
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
			// Only reel set 0 starts active, visible and broadcasting line info, and becomes
			// _reelSet_Active; sets 1 and 2 wait for CalibrateFreeSpins.
			var bActive = reelSetID == 0;

			HydraReelSet reelSet = new HydraReelSet(ShowAsCash);
			reelSet.SetNumberOfReels(5);
			// Landing, multiplier and bounce callbacks all point back into this class, so every
			// reel set reports through the same handlers.
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.SetReelSetID(reelSetID);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetBetPerLine(m_iBetPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			reelSet.AttachPaylineRenderer(null);
			reelSet.onBounceFinished = OnBounceFinished;
			reelSet.SetDoBroadcastLineInfo(bActive);
			reelSet.SetIsActive(bActive);
			reelSet.SetIsVisible(bActive);

			if (bActive) {
				_reelSet_Active = reelSet;
			}


			// Five reels, each using its probability row and clip rect 39 + i, so coord rects 39
			// to 43 are the reel windows.
			for (var i = 0; i < 5; i++) {
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 4, _assetMap_Game.Coords.GetRect(39 + i), true);


				reel.SetUseDirectSymbolSizeOption(true);
				reel.SetAlwaysAdjustReelWhenStopping(true);
				reel.SetFadingControlledByRenderTransform(true);
				if (bActive) {
					// Only the base reel set gets a reel stop sound.
					reel.SetReelStopSound(_assetMap_Game.sample_Set3_ReelStop_4);
				}

				// Spin speed is fixed and bounces run five times faster and 1.75 times higher than
				// the reel defaults.
				reel.SetStandardReelSpinSpeed(0.0025f);
				reel.fBouncePixelsPerSecond *= 5f;

				reel.SetBounceHeight(reel.fBounceHeight[0] * 1.75f, reel.fBounceHeight[1] * 1.75f, reel.fBounceHeight[2] * 1.75f);
				reelSet.Add(reel);
			}
			// Init is called after all five reels are added.
			reelSet.Init();

			pListReelSets.Add(reelSet);
		}

		/// <summary>
		/// Shows one winning line: hides every payline sprite, then for each winning symbol fixes
		/// tall-symbol visibility, starts overlays for val or moon symbols, and places a payline
		/// sprite on ordinary symbols. The i-th winning symbol uses the i-th payline sprite.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e) {
			int i;

			SlotEventShowWinningLine eventShowWinningLine = e as SlotEventShowWinningLine;
			WinningLineInfo currentLine = eventShowWinningLine.winningLines.At(eventShowWinningLine.currentShowingIndex);
			PhantomArrayList<HydraSymbol> winningSymbols = currentLine.GetSymbolsInPayline();

			//turn off previous drawn paylines 
			for (i = 0; i < _assetMap_Game.sprites_Payline.Length; i++) {
				_assetMap_Game.sprites_Payline[i].SetFadeLevel(0f);
			}

			EvraRexUnclippedSymbol currentSymbol;
			SlotSymbolPosition winningPosition;
			for (i = 0; i < currentLine.winningSymbolCount; i++) {
				currentSymbol = winningSymbols.At(i) as EvraRexUnclippedSymbol;
				winningPosition = currentLine.GetSlotSymbolPositionForWinningSymbol(i);

				// Top halves of tall symbols (1 and 3) show the whole symbol and hide the row
				// below so it is not drawn twice.
				if (CheckIfTopTallSymbol(currentSymbol.GetIndex())) {
					currentSymbol.SetVisibility(true);
					_reelSet_Active.GetHydraSymbolImage(winningPosition.reel, winningPosition.row + 1).SetVisibility(false);
				}

				// A line through row 0 (the row above the window) has no row above it to hide.
				if (CheckIfBottomTallSymbol(currentSymbol.GetIndex()) && winningPosition.row > 0) {
					currentSymbol.SetVisibility(true);
					_reelSet_Active.GetHydraSymbolImage(winningPosition.reel, winningPosition.row - 1).SetVisibility(false);
				}

				// && binds tighter than ||, so this holds for a val symbol once the val sequence
				// has run, or for symbol 24 during moon free spins.
				if (IsValSymbol(currentSymbol.GetIndex()) && _bIsValTriggered || (_bIsMoonGoddess && currentSymbol.GetIndex() == 24)) {
					currentSymbol.GetOverlayPersistentAnimationSprites()[0].SetFadeLevel(1f);
					currentSymbol.GetOverlayPersistentAnimationSprites()[0].StartAnimation();
				}

				// Bonus, scatter and wild symbols get no payline sprite.
				if (!currentSymbol.IsBonusSymbol() && !currentSymbol.IsScatterSymbol() && !currentSymbol.SymbolIsWild()) {
					_assetMap_Game.sprites_Payline[i].SetMidPosition(currentSymbol.GetMidPosition());
					_assetMap_Game.sprites_Payline[i].SetFadeLevel(1f);
					_assetMap_Game.sprites_Payline[i].StartAnimation();
				}
			}
		}

		/// <summary>
		/// Top halves of tall symbols; each is linked in SetupAnyPaySymbols with the bottom half
		/// listed in CheckIfBottomTallSymbol (2 with 1, 4 with 3).
		/// </summary>
		private bool CheckIfTopTallSymbol(int iSymbolIndex) {
			switch (iSymbolIndex) {
				case 1: //outlier
				case 3: //clowns
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Bottom halves of tall symbols; their partner row above is hidden when a line shows them.
		/// </summary>
		private bool CheckIfBottomTallSymbol(int iSymbolIndex) {
			switch (iSymbolIndex) {
				case 2: //outlier
				case 4: //masks
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Sums creditsWon over the winning lines of each active reel set; the resort only reorders
		/// lines and leaves the total unchanged.
		/// </summary>
		public override long GetTotalWinAmount() {
			int i, j;
			long amount = 0;
			for (j = 0; j < pListReelSets.Size(); j++) {
				if (pListReelSets[j].GetIsActive()) {
					PhantomArrayList<WinningLineInfo> lineList = pListReelSets[j].GetCurrentWinningLines();
					lineList = ResortWinningLines(lineList);

					WinningLineInfo line;
					for (i = 0; i < lineList.Size(); i++) {
						line = lineList[i];
						amount += line.creditsWon;
					}
				}
			}

			return amount;
		}

		/// <summary>
		/// Sorts lines by payout, highest first, then moves scatter lines to the front. The scan
		/// stays correct because moving index i to the front shifts only earlier items: [A, S1, B,
		/// S2] becomes [S1, A, B, S2] at i = 1 and [S2, S1, A, B] at i = 3.
		/// </summary>
		public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines) {
			int i;
			WinningLineInfo tempLine;
			var lines = PaylineSortingStrategies.SortByHighestPayout(pList_Lines);
			for (i = 0; i < lines.Count; i++) {
				tempLine = lines.At(i);
				if (tempLine.winningLineType == WinningLineTypes.SCATTER) {
					PhantomLog.Debug("Scatter pay");
					lines.RemoveAt(i);
					lines.PushFront(tempLine);
				}
			}
			return lines;
		}

		/// <summary>
		/// Runs as each reel finishes bouncing: stops that reel's scatter anticipation, then turns
		/// its meteor and mystery positions into wilds. Doing this per reel lets wilds appear as
		/// each reel settles, not after all five.
		/// </summary>
		public override void OnBounceFinished(int iReelSetID, int iReelID) {
			base.OnBounceFinished(iReelSetID, iReelID);
			_assetMap_Game.sprites_QuickHitScatterJackpotAnticipation[iReelID].KillParticles();
			_assetMap_Game.sprites_QuickHitScatterJackpotAnticipationHit[iReelID].StopAnimation();

			if (_bDoingMeteorWilds) {
				for (int i = 0; i < _symbolPositions_MeteorWilds.Count; i++) {
					// Skips positions on other reels; each reel's bounce handles its own.
					if (_symbolPositions_MeteorWilds[i].reel != iReelID) continue;
					int iRowID = _symbolPositions_MeteorWilds[i].row;
					EvraRexUnclippedSymbol currentSymbol = _reelSet_Active.GetHydraSymbolImage(iReelID, iRowID) as EvraRexUnclippedSymbol;

					_sprites_MeteorWilds[iReelID][iRowID].ClearActionsQueue();
					_sprites_MeteorWildsHit[iReelID][iRowID].ClearActionsQueue();
					_sprites_MeteorWildsHit[iReelID][iRowID].StopAnimation();
					_sprites_MeteorWildsHit[iReelID][iRowID].SetFadeLevel(0f);

					// Low-paying symbols get no wild overlay here; ClearOverlaysAndSetSymbolTypes
					// later swaps them to symbol 23 and hides the sprite.
					if (!IsLowPayingSymbol(currentSymbol.GetIndex())) {
						_sprites_MeteorWilds[iReelID][iRowID].SetFadeLevel(1f);
						currentSymbol.AddOverlayAnimationSprite(_sprites_MeteorWilds[iReelID][iRowID]);
					}

					// Every meteor position becomes wild whatever its symbol, and the dirty flag
					// makes the reel redraw it.
					currentSymbol.SetWildBehavior(true);
					currentSymbol.SetSymbolAsDirty();
				}
			}

			if (_bDoingMysteryWilds) {
				for (int i = 0; i < _symbolPositions_MysteryWilds.Count; i++) {
					if (_symbolPositions_MysteryWilds[i].reel != iReelID) continue;
					int iRowID = _symbolPositions_MysteryWilds[i].row;
					HydraSymbol currentSymbol = _reelSet_Active.GetReel(iReelID).GetReelSymbol(iRowID);

					_sprites_MysteryWilds[iReelID][iRowID].ClearActionsQueue();

					// Scatter 18 becomes 19, which is both scatter and wild, with the generic
					// reveal sprite on top; the symbol is fetched again because SetSymbolType puts
					// a different symbol at that row.
					if (currentSymbol.GetIndex() == 18) { //scatter B
						_sprites_MysteryWilds[iReelID][iRowID] = _assetMap_Game.GetMysteryWildSprite();
						_sprites_MysteryWilds[iReelID][iRowID].SetFadeLevel(1f);
						_reelSet_Active.GetReel(iReelID).SetSymbolType(iRowID, 19); //Wild B
						currentSymbol = _reelSet_Active.GetReel(iReelID).GetReelSymbol(iRowID);
						currentSymbol.AddOverlayAnimationSprite(_sprites_MysteryWilds[iReelID][iRowID]);
					} else if (currentSymbol.GetIndex() == 20) { //wheel
						_sprites_MysteryWilds[iReelID][iRowID].SetFadeLevel(0f);
						_reelSet_Active.GetReel(iReelID).SetSymbolType(iRowID, 21); //wild C
					} else if (currentSymbol.GetIndex() == 0) { //wild
						_sprites_MysteryWilds[iReelID][iRowID].SetFadeLevel(0f);
					} else {
						_sprites_MysteryWilds[iReelID][iRowID].SetFadeLevel(1f);
						currentSymbol.AddOverlayAnimationSprite(_sprites_MysteryWilds[iReelID][iRowID]);
						currentSymbol.SetWildBehavior(true);
					}

					currentSymbol.SetSymbolAsDirty();
				}
			}
		}

		/// <summary>
		/// Runs only in meteor mode: each meteor position on a low-paying symbol has its wild
		/// sprite hidden and its symbol replaced by 23, the wild that SetupWildSymbols sets to
		/// render differently.
		/// </summary>
		public override void ClearOverlaysAndSetSymbolTypes() {
			if (_bDoingMeteorWilds) {
				int i = 0;
				for (i = 0; i < _reelSet_Active.GetNumberOfReels(); i++) {
					for (int iRowID = 0; iRowID < _symbolPositions_MeteorWilds.Count; iRowID++) {
						if (_symbolPositions_MeteorWilds[iRowID].reel != i) continue;

						int iPosition = _symbolPositions_MeteorWilds[iRowID].row;
						HydraSymbol currentSymbol = _reelSet_Active.GetReel(i).GetReelSymbol(iPosition);
						if (IsLowPayingSymbol(currentSymbol.GetIndex())) {
							_sprites_MeteorWilds[i][iPosition].SetFadeLevel(0f);
							SetSymbolType(_reelSet_Active.GetReelSetID(), i, iPosition, 23);
						}
					}
				}
			}
		}

		/// <summary>
		/// Symbols swapped to 23 under a meteor instead of keeping an overlay.
		/// </summary>
		private bool IsLowPayingSymbol(int iSymbolIndex) {
			switch (iSymbolIndex) {
				case 5: //Hat
				case 7: //Sword
				case 8: //Club
				case 10: //Spear
				case 11: //Shield
				case 13: //Heart
				case 15: //Horn
				case 16: //Helmet
					return true;
				default:
					return false;
			}
		}

		public override void HandleReelLandedEvent(int reelSetID, int reelID) {
			// 4 is the 0-based index of the last reel.
			int iMaxReels = 4;

			int iNextReel = reelID + 1;

			// Passed as 0; each handler sets its own starting row.
			int iRowID = 0;
			// Moon landings are only handled in free spins on reel set 2 and on reels 1 to 3.
			if (IsDoingFreeSpins && reelSetID == 2 && reelID > 0 && reelID < iMaxReels) {
				HandleMoonLandingAnimations(reelID, iRowID);
			}

			SetNumberOfBonusSymbolsLanding(reelSetID, reelID, iNextReel, iMaxReels);
			HandleQuickHitScatterSymbolAnimations(reelSetID, reelID, iRowID, iNextReel, iMaxReels);
		}

		/// <summary>
		/// For each moon (24) in the visible rows of a reel, plays its landing animation and sound,
		/// fires the next particle sprite at its centre for 500 ms, and tells the moon feature
		/// where it landed. Rows start at 1 because row 0 sits above the window.
		/// </summary>
		private void HandleMoonLandingAnimations(int reelID, int iRowID) {
			int iNumOfMoons = _reelSet_Active.GetNumberOfSymbolsOnReel(reelID, 24);
			HydraSlotReel cachedSlotReel = GetReelSet(_reelSet_Active.GetReelSetID()).GetReel(reelID);
			if (iNumOfMoons > 0) {
				iRowID = 1;
				for (; iRowID < _reelSet_Active.GetNumberOfVisibleRowsForReel(reelID) + 1; iRowID++) {
					var cachedHydraSymbol = cachedSlotReel.GetReelSymbol(iRowID) as EvraRexUnclippedSymbol;
					if (cachedHydraSymbol.GetIndex() == 24) {
						_assetMap_Game.sample_AL_MGFG_Ant_Moon.Play();
						cachedHydraSymbol.PlayLandingAnimation(_assetMap_Game.GetMoonLandingAnimationSprite());
						// Particle sprites are used in landing order, one per moon, so the array
						// must be at least as long as the most moons one spin can land.
						_assetMap_Game.sprites_MG_Particle[_iNumOfMoonSymbolLanded].SetMidPosition(_reelSet_Active.GetSymbolMidPosition(reelID, iRowID));
						_assetMap_Game.sprites_MG_Particle[_iNumOfMoonSymbolLanded].SetFadeLevel(1);
						_assetMap_Game.sprites_MG_Particle[_iNumOfMoonSymbolLanded].StartAnimation();
						_assetMap_Game.sprites_MG_Particle[_iNumOfMoonSymbolLanded].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + 500f);
						_moonGoddesFeature.SetupMoonAnimation(_reelSet_Active.GetSymbolMidPosition(reelID, iRowID));
						_iNumOfMoonSymbolLanded++;
					}
				}
			}
		}

		/// <summary>
		/// Adds the reel's count of symbols 18 and 19 to the spin total and drives scatter landing
		/// animations and anticipation. Once 4 or more have landed before the last reel, the
		/// remaining reels are held back and the next reel's anticipation starts.
		/// </summary>
		private void HandleQuickHitScatterSymbolAnimations(int reelSetID, int reelID, int iRowID, int iNextReel, int iLastReel) {
			int iNumberofQuickHitScatter = GetReelSet(reelSetID).GetNumberOfSymbolsOnReel(reelID, 18) + GetReelSet(reelSetID).GetNumberOfSymbolsOnReel(reelID, 19);
			var bIsLastReel = reelID == iLastReel;
			bool bShouldPlayAnticipation = false;
			var cachedSlotReel = GetReelSet(reelSetID).GetReel(reelID);
			var cachedNextReel = bIsLastReel ? null : GetReelSet(reelSetID).GetReel(iNextReel);

			_iNumberOfQuickHitScatterSymbolsLanded += iNumberofQuickHitScatter;

			//this will handle the scatter animations when they land
			if (iNumberofQuickHitScatter > 0) {
				// Landings animate on every reel but the last, and on the last reel only if the
				// spin total has reached 3.
				if (!bIsLastReel || _iNumberOfQuickHitScatterSymbolsLanded >= 3) {
					if (!_bDoingMysteryWilds) {
						iRowID = 1;
						for (; iRowID <= cachedSlotReel.GetNumberOfVisibleRows(); iRowID++) {
							var cachedHydraSymbol = cachedSlotReel.GetReelSymbol(iRowID) as EvraRexUnclippedSymbol;
							if (cachedHydraSymbol.GetIndex() == 18) {
								var anim = _assetMap_Game.GetScatterLandingAnimationSprite();
								cachedHydraSymbol.PlayLandingAnimation(anim);

								// The end of the spin waits for the longer of the landing
								// animation and the particle system on layer 4 of the same
								// animation.
								DelayEndOfSpin = PhantomUtil.PhantomGetTimeMS() + Mathf.Max(anim.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1), anim.GetAEComp().GetLayer(4).GetReplacementSprite().GetParticleSystem().GetEstimatedDuration());
							}
						}
					}

					bShouldPlayAnticipation = true;
				}
			}

			if (bShouldPlayAnticipation && iNumberofQuickHitScatter > 0) {
				// While anticipation is running, a landing scatter stops the loop on this reel and
				// plays its hit, unless a skill stop is in progress; four or more on one reel play
				// the stacked sound.
				if (m_bDoingAnticipation) {
					if (!m_bDoingSkillStop) {
						_assetMap_Game.sprites_QuickHitScatterJackpotAnticipation[reelID].StopAnimation();
						_assetMap_Game.sprites_QuickHitScatterJackpotAnticipationHit[reelID].SetMidPosition(cachedSlotReel.GetClipRect().Center());
						_assetMap_Game.sprites_QuickHitScatterJackpotAnticipationHit[reelID].StartAnimation();
					}

					if (iNumberofQuickHitScatter < 4) {
						_assetMap_Game.sample_AL_BG_QH_PS_Ant.Play();
					} else {
						_assetMap_Game.sample_AL_BG_QH_PS_Ant_Stack.Play();
					}

				} else {
					if (iNumberofQuickHitScatter < 4) {
						_assetMap_Game.sample_AL_BG_QH_Ant.Play();
					} else {
						_assetMap_Game.sample_AL_BG_QH_Ant_Stack.Play();
					}
				}
			} else {
				_assetMap_Game.sprites_QuickHitScatterJackpotAnticipation[reelID].KillParticles();
			}

			// Nothing can be anticipated after the last reel.
			if (bIsLastReel) return;

			if (!m_bDoingSkillStop && _iNumberOfQuickHitScatterSymbolsLanded >= 4) {
				if (!m_bDoingAnticipation) {
					// Only the first time: reels after this one are re-stopped 2000 ms apart from
					// 1625 ms, so 4 scatters by reel 1 stop reels 2, 3 and 4 at 1625, 3625 and
					// 5625 ms.
					float fTimeOfStop = 1625f;
					for (int i = iNextReel; i < _reelSet_Active.GetNumberOfReels(); i++) {
						_reelSet_Active.StopReel(i, fTimeOfStop);
						fTimeOfStop += 2000f;
					}
					m_bDoingAnticipation = true;
				}

				_assetMap_Game.sample_AL_BG_Ant_02a.Play();
				// Dims from the current colour, so repeated calls continue from wherever the shift
				// has reached.
				_sprite_SymbolController.QueueColorShift(PhantomUtil.PhantomGetTimeMS(), _sprite_SymbolController.GetRenderTransform().color, _color_Dark, 500f);
				_assetMap_Game.sprites_QuickHitScatterJackpotAnticipation[iNextReel].SetMidPosition(cachedNextReel.GetClipRect().Center());
				_assetMap_Game.sprites_QuickHitScatterJackpotAnticipation[iNextReel].StartAnimation();
			}
		}

		/// <summary>
		/// Counts bonus symbols in the visible rows of a landed reel and drives the bonus
		/// anticipation. It continues only while the running count equals the reel ID, one bonus
		/// per reel from reel 1; for example two bonuses by reel 2 hold back reels 3 and 4.
		/// </summary>
		private void SetNumberOfBonusSymbolsLanding(int reelSetID, int reelID, int iNextReel, int iLastReel) {
			HydraReelSet currentReelSet = GetReelSet(reelSetID);

			for (int i = 1; i <= currentReelSet.GetNumberOfVisibleRowsForReel(reelID); i++) {
				HydraSymbol currentLandedSymbol = currentReelSet.GetReel(reelID).GetReelSymbol(i);
				if (currentLandedSymbol.IsBonusSymbol()) { //increment the number of bonus symbols landed
					_iNumberOfBonusSymbolsLanded++;

					_bisLastSymbolVal = IsValSymbol(currentLandedSymbol.GetIndex());
					_symbols_BNS.Add(currentLandedSymbol as EvraRexUnclippedSymbol);
					// The wheel landing animation plays only for symbol 20 that keeps the unbroken
					// run and is not at a mystery wild position, since those get their own reveal.
					if (_iNumberOfBonusSymbolsLanded == reelID && !_symbolPositions_MysteryWilds.Contains(currentLandedSymbol.SymbolPosition) && currentLandedSymbol.GetIndex() == 20) {
						(currentLandedSymbol as EvraRexUnclippedSymbol).PlayLandingAnimation(_assetMap_Game.GetWheelLandingAnimationSprite());
					}
				}
			}

			// A broken run ends the bonus anticipation for the rest of the spin.
			if (_iNumberOfBonusSymbolsLanded != reelID) {
				_assetMap_Game.sprite_BG_Anticipation.KillParticles();
				_assetMap_Game.sprite_BG_AnticipationHit.StopAnimation();
				_bShouldPlayBonusAnt = false;
				return;
			}

			// Anticipation was set up when reel 2 landed, so this landing ends the loop and plays
			// the hit unless the symbol is a val symbol, whose own sequence follows.
			if (_bShouldPlayBonusAnt) {
				if (!m_bDoingSkillStop) {
					_assetMap_Game.sprite_BG_Anticipation.StopAnimation();
					if (!_bisLastSymbolVal) {
						_assetMap_Game.sprite_BG_AnticipationHit.StartAnimation();
					}
				}
			} else {
				_assetMap_Game.sprite_BG_Anticipation.KillParticles();
			}

			//Start Anticipation
			if (!m_bDoingSkillStop) {
				//do anticipation here
				if (!m_bDoingAnticipation && iNextReel == 3) {
					float fTimeOfStop = 1625f;
					_reelSet_Active.StopReel(iNextReel, fTimeOfStop);
					_reelSet_Active.StopReel(iNextReel + 1, fTimeOfStop + 375f);
					_bShouldPlayBonusAnt = true;
				}

			} else {
				_assetMap_Game.sprite_BG_Anticipation.ClearActionsQueue();
				_assetMap_Game.sprite_BG_Anticipation.KillParticles();
			}

			if (reelID == 1) { //masks
				_assetMap_Game.sample_AL_BG_Ant_01.Play();
			} else if (reelID == 2) { //wheel
				_assetMap_Game.sample_AL_BG_Ant_02a.Play();
				_assetMap_Game.sprite_BG_Anticipation.StartAnimation();
			} else if (reelID == 3 && !_bisLastSymbolVal) { //wild
				_assetMap_Game.sample_AL_BG_Ant_03.Play();
			}
		}

		/// <summary>
		/// Bonus symbols that run the val sequence; of the bonus symbols set up in
		/// SetupBonusSymbols, only 20 and 21 are left out.
		/// </summary>
		private bool IsValSymbol(int iSymbolIndex) {
			switch (iSymbolIndex) {
				case 12://clown bonus
				case 14://mask bonus
				case 17://wheel bonus
				case 6://black wild bonus
				case 9://white wild bonus
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// After every spin anticipation is reset and each symbol's landing animation is stopped.
		/// </summary>
		protected override void PostSpinCleanup() {
			base.PostSpinCleanup();
			ResetAnticipation();
			HydraReelSetIterator it = new HydraReelSetIterator(_reelSet_Active);
			while (it.GetNext()) {
				(it.pSymbol as EvraRexUnclippedSymbol).StopLandingAnimation();
			}
		}

		/// <summary>
		/// Skill stop is refused while a mystery or meteor sequence holds reel 0; otherwise
		/// anticipation is cleared and its sound faded before the base skill stop runs.
		/// </summary>
		public override void DoSkillStop() {
			if (_bDoingMysteryWilds || _bDoingMeteorWilds) {
				if (_reelSet_Active.GetReel(0).IsSpinning()) { //prevents from doing skill stop during slowdown but before first reel has stopped.
					return;
				}
			}

			if (OkayToDoSkillStop()) {
				ResetAnticipation();
				if (_assetMap_Game.sample_AL_BG_Ant_02a.IsPlaying()) {
					_assetMap_Game.sample_AL_BG_Ant_02a.SetFadeOut(250.0f);
				}
			}
			base.DoSkillStop();
		}

		/// <summary>
		/// Also blocks skill stop until the last-free-games banner has finished its queued actions.
		/// </summary>
		public override bool OkayToDoSkillStop() {
			return base.OkayToDoSkillStop() && _assetMap_Game.sprite_MG_LastFreeGames.ActionsComplete();
		}

		/// <summary>
		/// Ends all scatter anticipation: the flag is cleared, the sound fades over 500 ms, every
		/// reel's anticipation particles are killed and the symbols shift back from their current
		/// colour to normal.
		/// </summary>
		private void ResetAnticipation() {
			m_bDoingAnticipation = false;
			_assetMap_Game.sample_AL_BG_Ant_02a.SetFadeOut(500.0f);

			for (int i = 0; i < 5; i++) {
				_assetMap_Game.sprites_QuickHitScatterJackpotAnticipation[i].KillParticles();
				_assetMap_Game.sprites_QuickHitScatterJackpotAnticipationHit[i].KillParticles();
			}
			_sprite_SymbolController.ClearActionsQueue();
			_sprite_SymbolController.QueueColorShift(PhantomUtil.PhantomGetTimeMS(), _sprite_SymbolController.GetRenderTransform().color, _color_Normal, 500f);
		}

		public override void AddSlotEventListeners() {
			base.AddSlotEventListeners();
			// Finished payouts and losing spins both start the delayed music fade-out.
			SlotGameEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayouts);
		}

		private void HandleFinishedPayouts(SlotEvent e) {
			FadeOutStoryBoardMusicAfterDelay();
		}

		protected override void HandleLosingSpin() {
			base.HandleLosingSpin();
			FadeOutStoryBoardMusicAfterDelay();
		}

		/// <summary>
		/// In base spins a win count-up restarts the ambient and storyboard music, fading in over
		/// 1000 ms.
		/// </summary>
		public override void StartCountup(long winAmount) {
			base.StartCountup(winAmount);
			if (!IsDoingFreeSpins) {
				((EvraRexCelebrations)pSlotCelebrationManager).soundManager.StartAmbientAndStoryboardMusic(1000f);
			}
		}

		/// <summary>
		/// Restarts the timer so the fade-out happens 4000 ms after the latest call, replacing any
		/// pending fade.
		/// </summary>
		private void FadeOutStoryBoardMusicAfterDelay() {
			HydraTime.StopTimer(_iTurnDownSpinMusicTimerID, false);
			_iTurnDownSpinMusicTimerID = HydraTime.StartTimer(4000f, false, _iTurnDownSpinMusicTimerID, FadeOutSpinMusic);
		}

		private void FadeOutSpinMusic() {
			((EvraRexCelebrations)pSlotCelebrationManager).soundManager.StopAmbientAndStoryboardMusic(1000f);
		}

		private void FadeInSpinMusic() {
			((EvraRexCelebrations)pSlotCelebrationManager).soundManager.StartAmbientAndStoryboardMusic(1000f);
		}


		#region Bonus Logic
		/// <summary>
		/// Order in the queue is the order the bonuses play: the scatter event first, then the
		/// wheel entries, the moon feature, and a celebration for the line win.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// Five or more scatters queue bonus 0; its 5290 ms covers the transition
			// PlayTriggeredFeatureSound fades out at 4790 + 500 ms.
			if (_iNumberOfQuickHitScatterSymbolsLanded > 4) {
				BonusInformation newInfo = new BonusInformation();
				BonusInformationFactory.CreateGenericInfo(newInfo, 0, 5290f, 0f);
				AddBonusToQueue(newInfo, theQueue);
			}
			AddWheelBonusesToQueue(theQueue);
			if (_bIsMoonGoddess && IsDoingFreeSpins && _iNumOfMoonSymbolLanded > 0) {
				AddMoonGoddessFeature(theQueue);
			}
			// Uses the dummy line total because the real payout has not been made yet when the
			// queue is built.
			AddCelebrationsToQueue(theQueue, GetDummyTotalWinAmount());
		}
		/// <summary>
		/// Sums the dummy paylines of each active reel set for the current bet, so the celebration
		/// level can be chosen before lines are paid.
		/// </summary>
		public override long GetDummyTotalWinAmount() {
			int i, j;
			long amount = 0;
			for (j = 0; j < pListReelSets.Size(); j++) {
				if (pListReelSets[j].GetIsActive()) {
					PhantomArrayList<WinningLineInfo> lineList = pListReelSets[j].GetDummyPaylines(m_iBetPerLine, m_iBetPerLine, IsDoingFreeSpins);

					WinningLineInfo line;
					for (i = 0; i < lineList.Size(); i++) {
						line = lineList[i];
						amount += line.creditsWon;
					}
				}
			}

			return amount;
		}

		/// <summary>
		/// Queues bonus 9 for celebration level 2 and bonus 10 for level 3 or more, levels set in
		/// InitCelebrations; lower levels queue nothing.
		/// </summary>
		private void AddCelebrationsToQueue(PhantomArrayList<BonusInformation> theQueue, long lWinAmount) {
			if (((EvraRexCelebrations)pSlotCelebrationManager).GetCelebrationLevel(GetTotalBetAmount(true), lWinAmount) == 2) {
				AddBonusByIDToQueue(theQueue, 9);
			} else if (((EvraRexCelebrations)pSlotCelebrationManager).GetCelebrationLevel(GetTotalBetAmount(true), lWinAmount) >= 3) {
				AddBonusByIDToQueue(theQueue, 10);
			}
		}

		private void AddBonusByIDToQueue(PhantomArrayList<BonusInformation> theQueue, int iBonusID) {
			BonusInformation newInfo = new BonusInformation();
			BonusInformationFactory.CreateGenericInfo(newInfo, iBonusID);
			AddBonusToQueue(newInfo, theQueue);
		}

		/// <summary>
		/// Queues bonus 7 with the prizes for the moons counted this spin. If any prize has type 2,
		/// one bonus line over the moon symbols is built and added; the flag stops a second line
		/// being built for a later prize.
		/// </summary>
		private void AddMoonGoddessFeature(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation newInfo = new BonusInformation();
			BonusInformationFactory.CreateGenericInfo(newInfo, 7);
			_ppp_MoonAwards = (mathModel as EvraRexMathModel).GetMoonScatterAwards(_iNumOfMoonSymbolLanded);
			//here for visual representation of scatters.
			for (int i = 0; i < _ppp_MoonAwards.prizes.Count; i++) {
				if (_ppp_MoonAwards.prizes[i].iPrizeType == 2 && !newInfo.bNeedsToShowPaylineInfo) {
					newInfo.bNeedsToShowPaylineInfo = true;
					newInfo.line = SetupBonusWinningLine(_reelSet_Active, newInfo.line, new int[] { 24 });
					_reelSet_Active.AddWinningLine(newInfo.line);
				}
			}


			AddBonusToQueue(newInfo, theQueue);
		}

		/// <summary>
		/// Base game only: three or more bonus symbols reset the wheel state, build the trigger
		/// line, and queue bonus 8 before the wheel bonus 1, then one set of entries per prize in
		/// the math model's wheel result.
		/// </summary>
		private void AddWheelBonusesToQueue(PhantomArrayList<BonusInformation> theQueue) {
			if (!IsDoingFreeSpins) {
				if (_iNumberOfBonusSymbolsLanded > 2) {
					_lWheelCreditsWon = 0;
					_lRespinWinAmount = 0; //purposefully do not set to a value here so free spin amounts are properly adjusted with the below prize code.
					iFreeSpinWinOffset = 0;
					_bHasWonCreditsBonus = false;

					BonusInformation newInfo = new BonusInformation();
					BonusInformationFactory.CreateGenericInfo(newInfo, 1);

					_prize_list = (mathModel as EvraRexMathModel).GetAllWheelStopsAndAwards();

					_winningLine_Wheel = new WinningLineInfo();
					// Symbol 21 is not in this list, so a revealed wild bonus does not join the
					// line.
					newInfo.line = SetupBonusWinningLine(_reelSet_Active, _winningLine_Wheel, new int[] { 6, 9, 12, 14, 17, 20 });
					_reelSet_Active.AddWinningLine(_winningLine_Wheel);

					AddBonusByIDToQueue(theQueue, 8);
					AddBonusToQueue(newInfo, theQueue);

					for (int i = 0; i < _prize_list.prizes.Count; i++) {
						AddWheelPrizeBonusesToQueue(theQueue, _prize_list.prizes[i].iPrizeValue, newInfo.line);
					}
				}
			}
		}

		/// <summary>
		/// Walks every position of the reel set and adds each symbol whose index is in the list to
		/// the line as a zero-credit bonus line. With one symbol per reel, the first match on a
		/// reel moves the iterator to the next reel.
		/// </summary>
		protected WinningLineInfo SetupBonusWinningLine(HydraReelSet reelSet, WinningLineInfo line, int[] iWinningSymbolTypes, bool bOneSymbolPerReel = true) {
			HydraReelSetIterator reelIterator = new HydraReelSetIterator(reelSet);
			reelIterator.Reset();
			while (reelIterator.GetNext()) {
				for (int j = 0; j < iWinningSymbolTypes.Length; j++) {
					if (iWinningSymbolTypes[j] == reelIterator.pSymbol.GetIndex()) {
						line.winningLineType = WinningLineTypes.BONUS;
						line.AddSymbolOfInterest(reelIterator.iReelID, reelIterator.iRowID);
						line.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(reelIterator.iReelID, reelIterator.iRowID));
						line.SetWinningHydraSymbol(reelIterator.pSymbol);
						line.GetSymbolsInPayline().Add(reelIterator.pSymbol);
						line.winningSymbolCount++;
						line.creditsWon = 0;

						if (bOneSymbolPerReel) {
							reelIterator.ShiftToNextReel(); //jump to the next reel to keep one symbol per reel rule
						}
					}
				}
			}

			return line;
		}

		public override string GetBonusPaidText(long credits) {
			// Both texts share the same format; a bet per line of 100 or more is passed as a
			// formatting flag.
			return "Feature Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
		}

		public override string GetFreeSpinsPaidText(long credits) {
			return "Feature Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
		}

		/// <summary>
		/// The free-spin line pays the free-spin win plus any respin award, and a trigger line is
		/// added to reel set 0. A celebration is pushed to the front of the bonus queue according
		/// to the free-spin win alone.
		/// </summary>
		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line) {
			BonusInformation newInfo = new BonusInformation();

			line.creditsWon = m_i64FreeSpinWinAmount;
			line.creditsWon += _lRespinWinAmount;
			AddTriggerLine();
			if (((EvraRexCelebrations)pSlotCelebrationManager).GetCelebrationLevel(GetTotalBetAmount(true), m_i64FreeSpinWinAmount) == 2) {
				BonusInformationFactory.CreateGenericInfo(newInfo, 9);
				m_BonusQueue.PushFront(newInfo);
			} else if (((EvraRexCelebrations)pSlotCelebrationManager).GetCelebrationLevel(GetTotalBetAmount(true), m_i64FreeSpinWinAmount) >= 3) {
				// start vs
				BonusInformationFactory.CreateGenericInfo(newInfo, 10);
				m_BonusQueue.PushFront(newInfo);
			}
			line.text = GetFreeSpinsPaidText(line.creditsWon);
		}

		/// <summary>
		/// Builds a line on reel set 0 over the trigger symbols, pays it one total bet with its own
		/// text, and adds it to that set's winning lines.
		/// </summary>
		private long AddTriggerLine() {
			WinningLineInfo line = SetupBonusWinningLine(pListReelSets[0], new WinningLineInfo(), new int[] { 6, 9, 12, 14, 17, 20 });
			line.iReelSet = 0;
			line.creditsWon = GetTotalBetAmount(true);
			line.text = "Trigger Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(line.creditsWon, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			pListReelSets[line.iReelSet].AddWinningLine(line);
			return line.creditsWon;
		}

		/// <summary>
		/// Turns one wheel prize into queue entries. Negative values are codes: -1 respin credits,
		/// -2 the pick bonus, -3 meteor free spins, -4 moon free spins; any other value is a credit
		/// award times the bet per line, so 500 at a bet of 3 gives 1500.
		/// </summary>
		private void AddWheelPrizeBonusesToQueue(PhantomArrayList<BonusInformation> theQueue, long lPrizeValue, WinningLineInfo line) {
			if (lPrizeValue == -1) {
				// The respin award from the math model is scaled by the bet per line and added to
				// the free-spin win offset.
				_lRespinWinAmount += (mathModel as EvraRexMathModel).GetRespinAndWinCreditAmount() * m_iBetPerLine;
				iFreeSpinWinOffset += _lRespinWinAmount;
			} else if (lPrizeValue == -2) {
				_lWheelCreditsWon += _lRespinWinAmount;
				List<PhantomPickemPrizeList> pickemPrizeLists = new List<PhantomPickemPrizeList>();

				PhantomPickemPrizeList rd1PrizeList = (mathModel as EvraRexMathModel).GetShuffledPickemPrizeAwardRoundOne();
				// Each round adds its first prize's value times the total bet; a prize of type 0
				// leads to the next round, up to four rounds.
				_lWheelCreditsWon += (rd1PrizeList.prizes[0].iPrizeValue * GetTotalBetAmount(true));
				pickemPrizeLists.Add(rd1PrizeList);
				if (rd1PrizeList.prizes[0].iPrizeType == 0) { //this is a level up prize
					PhantomPickemPrizeList rd2PrizeList = (mathModel as EvraRexMathModel).GetShuffledPickemPrizeAwardRoundTwo();
					_lWheelCreditsWon += (rd2PrizeList.prizes[0].iPrizeValue * GetTotalBetAmount(true));
					pickemPrizeLists.Add(rd2PrizeList);
					if (rd2PrizeList.prizes[0].iPrizeType == 0) {
						PhantomPickemPrizeList rd3PrizeList = (mathModel as EvraRexMathModel).GetShuffledPickemPrizeAwardRoundThree();
						_lWheelCreditsWon += (rd3PrizeList.prizes[0].iPrizeValue * GetTotalBetAmount(true));
						pickemPrizeLists.Add(rd3PrizeList);
						if (rd3PrizeList.prizes[0].iPrizeType == 0) {
							PhantomPickemPrizeList rd4PrizeList = (mathModel as EvraRexMathModel).GetShuffledPickemPrizeAwardRoundFour();
							_lWheelCreditsWon += (rd4PrizeList.prizes[0].iPrizeValue * GetTotalBetAmount(true));
							pickemPrizeLists.Add(rd4PrizeList);
						}
					}
				}

				// The media controller gets the drawn rounds and bet values and starts at level 0
				// before the pick entry is queued.
				_assetMap_Game.ResetPickMovies();
				(_pickemBonusMediaController as EvraRexPickemMediaController).SetPrizes(pickemPrizeLists);
				(_pickemBonusMediaController as EvraRexPickemMediaController).iCurrentLevel = 0;
				(_pickemBonusMediaController as EvraRexPickemMediaController).lTotalBetAmount = GetTotalBetAmount(true);
				(_pickemBonusMediaController as EvraRexPickemMediaController).lBetPerLine = m_iBetPerLine;

				AddPickemToQueue(theQueue);
				AddCelebrationsToQueue(theQueue, _lWheelCreditsWon);
				ResetPickemCheats();

			} else if (lPrizeValue == -3) { //meteor wilds
				_bIsMoonGoddess = false;
				AddMeteorWildsFreeSpins(theQueue);
				// Entering either free-spin mode adds one total bet to the win offset shown on the
				// tally.
				iFreeSpinWinOffset += GetTotalBetAmount(true);
			} else if (lPrizeValue == -4) { //luna goddess feature
				_bIsMoonGoddess = true;
				_iMoonGoddessMultiplier = 1;
				AddMoonGoddessFreeSpins(theQueue);
				iFreeSpinWinOffset += GetTotalBetAmount(true);
			} else {
				_bHasWonCreditsBonus = true;
				// Marks the most recent queue entry, the wheel bonus queued just before, so the
				// queue is never empty here.
				theQueue[theQueue.Count - 1].bNeedsToShowPaylineInfo = true;
				_lWheelCreditsWon = lPrizeValue * m_iBetPerLine;
				AddCelebrationsToQueue(theQueue, _lWheelCreditsWon);
			}
		}

		/// <summary>
		/// Queues meteor free spins with the math model's initial count and has the math model lay
		/// out the wilds for every spin, which SpinActiveReels then reads one spin at a time.
		/// </summary>
		private void AddMeteorWildsFreeSpins(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation newInfo = new BonusInformation();
			BonusInformationFactory.CreateGenericFreeSpinsInfo(newInfo, 4);
			newInfo.iFreeSpinCount = (mathModel as EvraRexMathModel).GetNumberInitialMeteorFreeSpins();
			_bDoingMeteorWilds = true;
			(mathModel as EvraRexMathModel).SetupMeteorWilds();
			pCheatWindow.SetCheatText(_iCheatRefreshMeteorWildsID, CheatGetMeteorWildsListText());
			newInfo.line = _winningLine_Wheel;
			AddBonusToQueue(newInfo, theQueue);
		}

		/// <summary>
		/// Queues moon free spins with the math model's initial count, sharing the wheel trigger
		/// line.
		/// </summary>
		private void AddMoonGoddessFreeSpins(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation newInfo = new BonusInformation();
			BonusInformationFactory.CreateGenericFreeSpinsInfo(newInfo, 3);
			newInfo.iFreeSpinCount = (mathModel as EvraRexMathModel).GetNumberInitialMoonFreeSpins();
			newInfo.line = _winningLine_Wheel;
			AddBonusToQueue(newInfo, theQueue);
		}

		/// <summary>
		/// Queues the pick bonus with payline info shown on the wheel trigger line.
		/// </summary>
		private void AddPickemToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation newInfo = new BonusInformation();
			BonusInformationFactory.CreateGenericInfo(newInfo, 5);
			newInfo.bNeedsToShowPaylineInfo = true;
			newInfo.line = _winningLine_Wheel;
			AddBonusToQueue(newInfo, theQueue);
		}

		protected override float GetTransitionOutOfBonusRoundDuration() {
			return 0;
		}
		protected override float GetTransitionOutOfFreeSpinModeDuration() {
			// With insta spins the exit takes 10 ms; otherwise the duration
			// FadeBackToBaseReelPlate computed.
			return bInstaSpinsEnabled ? 10 : _fDurationOfTransitionOut;
		}
		#endregion

		#region Update QuickHit Scatter
		private void UpdateQuickHitScatterJackpotBonus() {
			CheckPayoutStatus();
		}

		public override void PlayTriggeredFeatureSound(int triggeringSymbol) {
			base.PlayTriggeredFeatureSound(triggeringSymbol);
			// Bonus 0 darkens the reels to 0.65, shows the transition with the scatter count as
			// its text, plays the event sounds and fades everything back out at 4790 ms.
			if (0 == GetCurrentBonusID()) {
				_sprite_BlackBox.ClearActionsQueue();
				_sprite_BlackBox.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, .65f, 500f);

				_assetMap_Game.sprite_QuickHitScatterJackpotTransition.SetFadeLevel(1f);
				_assetMap_Game.sprite_QuickHitScatterJackpotTransition.GetAEComp().GetLayer(2).GetReplacementSprite().SetText(_iNumberOfQuickHitScatterSymbolsLanded.ToString());
				_assetMap_Game.sprite_QuickHitScatterJackpotTransition.StartAnimation();
				_assetMap_Game.sample_AL_BG_QH_Event.Play();
				_assetMap_Game.sample_AlarmBell.Play();
				_assetMap_Game.sprite_QuickHitScatterJackpotTransition.QueueFade(PhantomUtil.PhantomGetTimeMS() + 4790, 1f, 0, 500);

				_sprite_BlackBox.QueueFade(PhantomUtil.PhantomGetTimeMS() + 4790f, .65f, 0f, 500f);
			}
		}
		#endregion

		public override void InitBonus() {
			// Taken before base.InitBonus, so the queued animations are timed from entry into this
			// method.
			float fTimeStart = PhantomUtil.PhantomGetTimeMS();
			base.InitBonus();
			switch (GetCurrentBonusID()) {
			case 1: //wheel
				((EvraRexCelebrations)pSlotCelebrationManager).soundManager.FadeOutStoryboardMusic(250);
				((EvraRexCelebrations)pSlotCelebrationManager).soundManager.FadeOutAmbientStoryboardMusic(250);
				// Story and ambient music fade over 250 ms before the wheel starts with the prize
				// list and current wheel amounts.
				_wheelBonus.Start(_prize_list, m_iBetPerLine, _lRespinWinAmount, _lWheelCreditsWon);
				break;
			case 7: //moon gogggess
				_moonGoddesFeature.InitBonus(_ppp_MoonAwards, m_iBetPerLine, _iMoonGoddessMultiplier);
				ResetMoonGoddessCheats();
				break;
			case 5: //pick bonus
				InitPickBonus();
				break;
			case 8://val anim
				DoValAnimation(PhantomUtil.PhantomGetTimeMS());
				break;
			case 10://fan
				var sample = IsDoingFreeSpins ? _assetMap_Game.sample_AL_FG_HugeWin : _assetMap_Game.sample_AL_BG_HugeWin;
				var hugeWinFanScreenTime = IsDoingFreeSpins ? _assetMap_Game.sample_AL_FG_HugeWin.GetSampleLength() : _assetMap_Game.sample_AL_BG_HugeWin.GetSampleLength();
				// Both celebration screens end with a dummy action as long as their sample, so
				// ActionsComplete in UpdateBonus turns true when the sound ends.
				_assetMap_Game.sprite_Fan.QueueFade(fTimeStart, 0f, 1f, 0f);
				_assetMap_Game.sprite_Fan.QueueStartAnimation(fTimeStart);
				_assetMap_Game.sprite_Fan.QueuePlaySound(fTimeStart, sample);
				_assetMap_Game.sprite_Fan.QueueDummyAction(fTimeStart, hugeWinFanScreenTime);
				break;
			case 9:
				var excSample = IsDoingFreeSpins ? _assetMap_Game.sample_AL_FG_BigWin : _assetMap_Game.sample_AL_BG_BigWin;
				var bigWinExcScreenTime = IsDoingFreeSpins ? _assetMap_Game.sample_AL_FG_BigWin.GetSampleLength() : _assetMap_Game.sample_AL_BG_BigWin.GetSampleLength();
				_assetMap_Game.sprite_Exc.QueueFade(fTimeStart, 0f, 1f, 0f);
				_assetMap_Game.sprite_Exc.QueueStartAnimation(fTimeStart);
				_assetMap_Game.sprite_Exc.QueuePlaySound(fTimeStart, excSample);
				_assetMap_Game.sprite_Exc.QueueDummyAction(fTimeStart, bigWinExcScreenTime);
				break;
			}
		}

		/// <summary>
		/// Plays the sequence for the last landed bonus symbol. For a val symbol: frame at once,
		/// symbols dim over 500 ms, movie at 500, the animation at 1600 and its move to reel 3 at
		/// 2200. The timers then hand over to the symbol animations, and a dummy action of
		/// _fDurationOfVal tells UpdateBonus when to finish.
		/// </summary>
		private void DoValAnimation(float fTime) {
			((EvraRexCelebrations)pSlotCelebrationManager).soundManager.FadeOutAmbientStoryboardMusic(250);
			// Only val symbols take the full path; for others only the trigger timer, bell length
			// and dummy action are set.
			if (IsValSymbol(_symbols_BNS[_symbols_BNS.Count - 1].GetIndex())) {
				_bIsValTriggered = true;
				_assetMap_Game.sprite_Val_BonusAnimaitons.GetAEComp().SetCurrentFrame(0);
				_assetMap_Game.sprite_Val_BonusAnimaitons.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(0));

				_assetMap_Game.sprite_Val_ReelFrame.QueueFade(fTime, 0f, 1f, 0);
				_assetMap_Game.sprite_Val_ReelFrameParticle.QueueFade(fTime, 0f, 1f, 0);
				_assetMap_Game.sprite_Val_ReelFrame.QueueStartAnimation(fTime);
				_assetMap_Game.sprite_Val_ReelFrameParticle.QueueStartAnimation(fTime);
				_assetMap_Game.sprite_Val_ReelFrame.QueuePlaySound(fTime, _assetMap_Game.sample_AL_BG_WheelSave);

				_sprite_SymbolScatterController.ClearActionsQueue();
				_sprite_SymbolScatterController.QueueColorShift(fTime, _color_Normal, _color_Dark, 500f);
				_sprite_SymbolController.ClearActionsQueue();
				_sprite_SymbolController.QueueColorShift(fTime, _color_Normal, _color_Dark, 500f);

				fTime += 500; //force following animations to happen after the previous transition
				_fDurationOfVal += 500;

				// The movie sprite is rebuilt on every run so that it always starts from its first
				// frame, from the clip the asset map made it from.
				_assetMap_Game.sprite_Val_Movie.nullPointers();
				_assetMap_Game.sprite_Val_Movie = PhantomSpriteFactory.CreateMovieSprite("EvraRex_VAL_BNS_Movie",
																						_assetMap_Game.Coords.GetMidPoint(2),
																						0,
																						-1,
																						-1,
																						32.0f,
																						1);
				_assetMap_Game.sprite_Val_Movie.AddComponent(new GlobalClipRectPhantomSpriteComponent(_assetMap_Game.Coords.GetRect(2)));
				_assetMap_Game.sprite_Val_Movie.ClearActionsQueue();
				_assetMap_Game.sprite_Val_Movie.StopAnimation();
				_assetMap_Game.sprite_Val_Movie.QueueStartAnimation(fTime);
				_assetMap_Game.sprite_Val_Movie.QueueFade(fTime, 0, .5f, 250);

				fTime += 1100f; //force following animations to happen after the previous transition + 1100ms to let the fade finish before starting the valanimation;
				_fDurationOfVal += 1100;
				_assetMap_Game.sprite_Val_BonusAnimaitons.QueueFade(fTime, 0, 1, 250);
				_assetMap_Game.sprite_Val_BonusAnimaitons.QueueStartAnimation(fTime);

				fTime += 600;
				_fDurationOfVal += 500 + 700;
				// The animation always moves to reel 3, to the row of the last landed bonus
				// symbol.
				_assetMap_Game.sprite_Val_BonusAnimaitons.QueueMove(fTime, _assetMap_Game.Coords.GetMidPoint(0), _reelSet_Active.GetSymbolMidPosition(3, _symbols_BNS[_symbols_BNS.Count - 1].pSymbolInfo.iRowID), 750);
				_assetMap_Game.sprite_BG_AnticipationHit.QueueStartAnimation(fTime + 750);
				_assetMap_Game.sprite_Val_Movie.QueueFade(fTime + 1200, .5f, 0, 500);
				_assetMap_Game.sprite_Val_Movie.QueueStopAnimation(fTime + 1200 + 500);
				fTime += _assetMap_Game.sprite_Val_BonusAnimaitons.GetAEComp().GetAnimationDuration(-1, -1, -1);
				_assetMap_Game.sprite_Val_ReelFrame.QueueFade(fTime, 1, 0, 500);
				_assetMap_Game.sprite_Val_BonusAnimaitons.QueueFade(fTime, 1, 0, 500);

				// Swaps the symbol's animation at the end of the animation via SetSymbolAnimation.
				HydraTime.GetHydraTimerByID(_iTimerIDForVal).StartAtSpecificTime(fTime, 0, false);
				_symbols_BNS[_symbols_BNS.Count - 1].GetOverlayPersistentAnimationSprites()[0].QueueFade(fTime, 0f, 1f, 250);
				_symbols_BNS[_symbols_BNS.Count - 1].GetOverlayPersistentAnimationSprites()[0].QueueStartAnimation(fTime);

				//this searches for the first anim which is _aeComp_BG_Sym_BNS_Trigger_AECompData start
				_symbols_BNS[_symbols_BNS.Count - 1].GetOverlayPersistentAnimationSprites()[0].QueueStartAnimation(fTime + _assetMap_Game.aeComp_BG_Sym_BNS_Trigger_AECompData.GetAnimationDuration(-1, -1, -1));

				_sprite_SymbolScatterController.QueueColorShift(fTime, _color_Dark, _color_Normal, 500);
				_sprite_SymbolController.QueueColorShift(fTime, _color_Dark, _color_Normal, 500);
			}
			// For a non-val symbol fTime is still the start time, so the bonus symbols start
			// animating at once.
			HydraTime.GetHydraTimerByID(_iTimerIDForBonusTrigger).StartAtSpecificTime(fTime, 0, false);

			//if the last symbol is not called symbols 9 or 12, then the bell will not play anywhere, so after the dummy frames are done, bell is played.
			if (!IsValSymbol(_symbols_BNS[_symbols_BNS.Count - 1].GetIndex())) {
				// The bell plays through StartBonusSymbolAnimations, so its length is added to
				// keep bonus 8 running until it ends.
				_fDurationOfVal += _assetMap_Game.sample_AlarmBell.GetSampleLength();
			}
			//this is basically a catch all that will always complete at _fDurationOfVal time.
			_sprite_SymbolController.QueueDummyAction(fTime, _fDurationOfVal);
		}

		/// <summary>
		/// Timer callback: gives the last landed bonus symbol the trigger animation and marks it
		/// for redraw.
		/// </summary>
		private void SetSymbolAnimation() {
			_symbols_BNS[_symbols_BNS.Count - 1].SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_BG_Sym_BNS_Trigger_AECompData);
			_symbols_BNS[_symbols_BNS.Count - 1].SetSymbolAsDirty();
		}

		/// <summary>
		/// Timer callback: rings the bell and starts every landed bonus symbol's animation twice,
		/// now and again after the trigger animation's length; val symbols use animation 1 and the
		/// rest animation 0.
		/// </summary>
		private void StartBonusSymbolAnimations() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_SymbolController.QueuePlaySound(fTime, _assetMap_Game.sample_AlarmBell);
			for (int i = 0; i < _symbols_BNS.Count; i++) {
				if (IsValSymbol(_symbols_BNS[i].GetIndex())) {
					_symbols_BNS[i].GetAECompSymbolAnimations()[1].QueueStartAnimation(fTime);
					_symbols_BNS[i].GetAECompSymbolAnimations()[1].QueueStartAnimation(fTime + _assetMap_Game.aeComp_BG_Sym_BNS_Trigger_AECompData.GetAnimationDuration(-1, -1, -1));
				} else {
					_symbols_BNS[i].GetAECompSymbolAnimations()[0].QueueStartAnimation(fTime);
					_symbols_BNS[i].GetAECompSymbolAnimations()[0].QueueStartAnimation(fTime + _assetMap_Game.aeComp_BG_Sym_BNS_Trigger_AECompData.GetAnimationDuration(-1, -1, -1));
				}
			}
		}

		public override void UpdateBonus() {
			base.UpdateBonus();

			// Each case calls CheckPayoutStatus once its bonus has ended to move on.
			switch (GetCurrentBonusID()) {
				case 0://base game
					UpdateQuickHitScatterJackpotBonus();
					break;
				case 1://wheel
					UpdateWheelBonus();
					break;
				case 7://moon goddess
					UpdateMoonGoddessFeature();
					break;
				case 8: //val transition
					// Bonus 8 ends when the dummy action from DoValAnimation completes.
					if (_sprite_SymbolController.ActionsComplete()) {
						CheckPayoutStatus();
					}
					break;
				case 5://pick bonus
					UpdatePickBonus();
					break;
				case 10://fan
					// A mouse press or insta spins cut the screen short, fading out the sound if
					// it is still playing.
					if (_assetMap_Game.sprite_Fan.ActionsComplete() || PhantomUtil.IsMouseButtonDown() || bInstaSpinsEnabled) {
						_assetMap_Game.sprite_Fan.ClearActionsQueue();
						_assetMap_Game.sprite_Fan.SetFadeLevel(0f);
						_assetMap_Game.sprite_Fan.StopAnimation();
						if (IsDoingFreeSpins) {
							if (_assetMap_Game.sample_AL_FG_HugeWin.IsPlaying()) {
								_assetMap_Game.sample_AL_FG_HugeWin.SetFadeOut(250);
							}
						} else {
							if (_assetMap_Game.sample_AL_BG_HugeWin.IsPlaying()) {
								_assetMap_Game.sample_AL_BG_HugeWin.SetFadeOut(250);
							}
						}

						CheckPayoutStatus();
					}
					break;
				case 9:
					if (_assetMap_Game.sprite_Exc.ActionsComplete() || PhantomUtil.IsMouseButtonDown() || bInstaSpinsEnabled) {
						_assetMap_Game.sprite_Exc.ClearActionsQueue();
						_assetMap_Game.sprite_Exc.StopAnimation();
						_assetMap_Game.sprite_Exc.SetFadeLevel(0f);

						if (IsDoingFreeSpins) {
							if (_assetMap_Game.sample_AL_FG_BigWin.IsPlaying()) {
								_assetMap_Game.sample_AL_FG_BigWin.SetFadeOut(250);
							}
						} else {
							if (_assetMap_Game.sample_AL_BG_BigWin.IsPlaying()) {
								_assetMap_Game.sample_AL_BG_BigWin.SetFadeOut(250);
							}
						}

						CheckPayoutStatus();
					}
					break;
			}
		}

		/// <summary>
		/// Resets the pick bonus and allows one tally screen for this bonus.
		/// </summary>
		private void InitPickBonus() {
			_pickemBonus.ResetState();
			_bHasPlayedTally = false;
		}

		/// <summary>
		/// Runs the pick bonus as a chain: play the current level, reset for the next level on a
		/// level-up, then play the tally and transition once, and pay when the black box's dummy
		/// action covering them ends.
		/// </summary>
		private void UpdatePickBonus() {
			if (!_pickemBonus.IsFinished()) {
				_pickemBonus.UpdateBonus();
			} else if ((_pickemBonusMediaController as EvraRexPickemMediaController).bLevelUp) {
				_pickemBonus.ResetState();
			} else if (!_bHasPlayedTally) { /*We always want there to be a Tally screen after.*/
				_bHasPlayedTally = true;
				_transitionHandler.TransitionSample = _assetMap_Game.sample_AL_Transition;

				_assetMap_Game.sample_AL_PF_Loop2.SetFadeOut(250);
				_assetMap_Game.sample_AL_PF_TransOut.Play();
				// Tally length plus a 2000 ms pause plus the transition becomes the length of the
				// black box's dummy action.
				float fTime = _transitionHandler.DoTallyScreen(PhantomUtil.PhantomGetTimeMS(), false, _lWheelCreditsWon, m_iBetPerLine, 0);
				fTime += 2000;
				fTime += _transitionHandler.DoTransition(PhantomUtil.PhantomGetTimeMS() + fTime);
				_sprite_BlackBox.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fTime);

			} else if (_sprite_BlackBox.ActionsComplete()) {
				// Adds to any bonus win already recorded, unlike the wheel and moon paths, which
				// replace it.
				m_i64BonusWinAmount += _lWheelCreditsWon;
				pSlotCelebrationManager.ResetWinAmount();
				pSlotCelebrationManager.ResetWinOffset();
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// When the moon feature ends, its credits become the bonus win, its multiplier replaces
		/// the current one and its retrigger spins are added.
		/// </summary>
		private void UpdateMoonGoddessFeature() {
			if (_moonGoddesFeature.IsFinished) {
				m_i64BonusWinAmount = _moonGoddesFeature.CreditsWon;
				_iMoonGoddessMultiplier = _moonGoddesFeature.MultiplierAward;
				AdjustNumberOfFreeSpins(_moonGoddesFeature.RetriggerAward, true);
				CheckPayoutStatus();
			}
		}

		private void UpdateWheelBonus() {
			if (_wheelBonus.IsFinished) {
				// Only a plain credit prize is paid here; other prizes pay through their own
				// queued entries.
				if (_bHasWonCreditsBonus) {
					m_i64BonusWinAmount = _lWheelCreditsWon;
				}
				ResetBonusCheats();
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// During moon free spins a multiplier other than 1 is used, capped at 10, so 12 pays 10x;
		/// otherwise the base multiplier applies.
		/// </summary>
		public override int GetMultiplierForPayout() {
			if (_bIsMoonGoddess && IsDoingFreeSpins && _iMoonGoddessMultiplier != 1) {
				return (_iMoonGoddessMultiplier <= 10) ? _iMoonGoddessMultiplier : 10;
			} else {
				return base.GetMultiplierForPayout();
			}
		}
		#endregion

		#region Meteor Wild Stuffs
		/// <summary>
		/// Puts all three wheel cheats back to wedge 8, which each cycle method's switch shows as
		/// inactive, and restores their button text and colour.
		/// </summary>
		private void ResetBonusCheats() {
			(mathModel as EvraRexMathModel).bCheatForceBonusWheelWedge = false;
			(mathModel as EvraRexMathModel).iCheatBonusWheelWedge = 8;
			pCheatWindow.SetCheatText(_iCheatFirstWheelID, "Cycle Bonus Wheel");
			pCheatWindow.SetCheatTextColor(_iCheatFirstWheelID, false);
			(mathModel as EvraRexMathModel).bCheatForceCreditsWheelWedge = false;
			(mathModel as EvraRexMathModel).iCheatCreditsWheelWedge = 8;
			pCheatWindow.SetCheatText(_iCheatSecondWheelID, "Cycle Credits Wheel");
			pCheatWindow.SetCheatTextColor(_iCheatSecondWheelID, false);
			(mathModel as EvraRexMathModel).bCheatForceFeaturesWheelWedge = false;
			(mathModel as EvraRexMathModel).iCheatFeatureWheelWedge = 8;
			pCheatWindow.SetCheatText(_iCheatThirdWheelID, "Cycle Feature Wheel");
			pCheatWindow.SetCheatTextColor(_iCheatThirdWheelID, false);
		}

		/// <summary>
		/// Clears and hides every meteor wild and hit sprite.
		/// </summary>
		private void ResetMeteorWilds() {
			for (int i = 0; i < _sprites_MeteorWilds.Length; i++) {
				for (int j = 0; j < _sprites_MeteorWilds[i].Length; j++) {
					_sprites_MeteorWilds[i][j].ClearActionsQueue();
					_sprites_MeteorWilds[i][j].SetFadeLevel(0f);
				}
			}

			for (int i = 0; i < _sprites_MeteorWildsHit.Length; i++) {
				for (int j = 0; j < _sprites_MeteorWildsHit[i].Length; j++) {
					_sprites_MeteorWildsHit[i][j].ClearActionsQueue();
					_sprites_MeteorWildsHit[i][j].SetFadeLevel(0f);
				}
			}
		}

		/// <summary>
		/// Clears per-spin state before a new spin. Meteor mode survives only inside meteor free
		/// spins, and the val flag only inside free spins.
		/// </summary>
		protected override void ResetSpinBasedVariables() {
			base.ResetSpinBasedVariables();

			if (_bIsMoonGoddess && IsDoingFreeSpins) {
				_moonGoddesFeature.ResetSpinVariables();
			}

			if (!(IsDoingFreeSpins) || _bIsMoonGoddess) {
				_bDoingMeteorWilds = false;
			}

			if (!IsDoingFreeSpins) {
				_bIsValTriggered = false;
			}

			//Clear Mystery Wilds and Meteor Wilds Objects

			ResetMeteorWilds();

			// Mystery wild entries go back to null so update and draw loops skip them until the
			// next reveal.
			for (int i = 0; i < _sprites_MysteryWilds.Length; i++) {
				for (int j = 0; j < _sprites_MysteryWilds[i].Length; j++) {
					if (_sprites_MysteryWilds[i][j] != null) {
						_sprites_MysteryWilds[i][j].ClearActionsQueue();
						_sprites_MysteryWilds[i][j] = null;
					}
				}
			}

			//symbol Reset Variables
			_iNumberOfQuickHitScatterSymbolsLanded = 0;
			_iNumberOfBonusSymbolsLanded = 0;
			_iNumOfMoonSymbolLanded = 0;

			//val
			_bisLastSymbolVal = false;
			_bShouldPlayBonusAnt = false;
			_symbols_BNS.Clear();
			_fDurationOfVal = 0f;

			for (int i = 0; i < _assetMap_Game.sprites_Payline.Length; i++) {
				_assetMap_Game.sprites_Payline[i].KillParticles();
				_assetMap_Game.sprites_Payline[i].SetFadeLevel(0);
			}
		}
		#endregion

		#region Extra Variable Setting
		/// <summary>
		/// Reel set 0 is passed the bet per line for both amounts; the free-spin sets use the total
		/// bet, with or without the feature bet as DoesScatterIncludeFeatureBet decides.
		/// </summary>
		public override void SetScatterPayout() {
			for (int i = 0; i < pListReelSets.Size(); i++) {
				if (pListReelSets[i].GetIsActive() && i != 0) {
					pListReelSets[i].SetScatterPayout(GetTotalBetAmount(DoesScatterIncludeFeatureBet()), m_iBetPerLine, IsDoingFreeSpins);
				} else if (pListReelSets[i].GetIsActive() && i == 0) {
					pListReelSets[i].SetScatterPayout(m_iBetPerLine, m_iBetPerLine, IsDoingFreeSpins);
				}
			}
		}
		#endregion

		public override void InitPaycharts() {
			base.InitPaycharts();
			// The pay glass is drawn inside coord rect 3.
			m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(3));
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
		}

		protected override HydraPaychart GetNewHydraPaychart() {
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}

		public override void HandleReturnToGamePaychart(SlotEvent e) {
			base.HandleReturnToGamePaychart(e);

			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e) {
			base.HandlePreviousPaychart(e);

			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleNextPaychart(SlotEvent e) {
			base.HandleNextPaychart(e);

			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		#region Render and Update Overrides
		/// <summary>
		/// The reel frame is drawn here, under the symbols, except while the mystery wild movie
		/// plays; RenderSymbolOverlayLayer then draws it above the movie instead.
		/// </summary>
		public override void RenderReelPlateLayer() {
			base.RenderReelPlateLayer();

			_sprite_ReelPlate.Draw();

			if (!_assetMap_Game.sprite_MysteryWildsMovie.GetMovieTexture().IsPlaying()) {
				_assetMap_Game.sprite_ReelFrame.Draw();
			}

			for (int i = 0; i < _assetMap_Game.sprites_MG_Particle.Length; i++) {
				_assetMap_Game.sprites_MG_Particle[i].Draw();
			}
		}


		/// <summary>
		/// Meteor helix, overlay and wild sprites are updated only in meteor free spins; the val
		/// movie is updated in RenderSymbolOverlayLayer, not here.
		/// </summary>
		public override void UpdateGameObjects() {
			base.UpdateGameObjects();

			_sprite_ReelPlate.Update();

			_assetMap_Game.sprite_ReelFrame.Update();

			for (int i = 0; i < 5; i++) {
				_assetMap_Game.sprites_QuickHitScatterJackpotAnticipation[i].Update();
				_assetMap_Game.sprites_QuickHitScatterJackpotAnticipationHit[i].Update();
			}

			for (int i = 0; i < _sprites_MysteryWilds.Length; i++) {
				for (int j = 0; j < _sprites_MysteryWilds[i].Length; j++) {
					if (_sprites_MysteryWilds[i][j] != null) {
						_sprites_MysteryWilds[i][j].Update();
					}
				}
			}

			if (IsDoingFreeSpins && _bDoingMeteorWilds) {
				for (int i = 0; i < _sprites_MeteorWilds.Length; i++) {
					for (int j = 0; j < _sprites_MeteorWilds[i].Length; j++) {
						_sprites_MeteorWilds[i][j].Update();
					}
				}

				for (int i = 0; i < _sprites_MeteorWildsHit.Length; i++) {
					for (int j = 0; j < _sprites_MeteorWildsHit[i].Length; j++) {
						_sprites_MeteorWildsHit[i][j].Update();
					}
				}
			}

			_sprite_BlackBox.Update();

			_assetMap_Game.sprite_MG_LastFreeGames.Update();
			_assetMap_Game.sprite_MeteorWildsMovie.Update();
			_assetMap_Game.sprite_MeteorWildsMovieOverlay.Update();
			if (IsDoingFreeSpins && _bDoingMeteorWilds) {
				for (int i = 0; i < _assetMap_Game.sprites_MeteorWildHelix.Length; i++) {
					_assetMap_Game.sprites_MeteorWildHelix[i].Update();
				}

				for (int i = 0; i < _assetMap_Game.sprites_MeteorWildOverlayOneReel.Length; i++) {
					_assetMap_Game.sprites_MeteorWildOverlayOneReel[i].Update();
				}

				for (int i = 0; i < _assetMap_Game.sprites_MeteorWildOverlayTwoReels.Length; i++) {
					_assetMap_Game.sprites_MeteorWildOverlayTwoReels[i].Update();
				}

				for (int i = 0; i < _assetMap_Game.sprites_MeteorWildOverlayThreeReels.Length; i++) {
					_assetMap_Game.sprites_MeteorWildOverlayThreeReels[i].Update();
				}
			}
			_assetMap_Game.sprite_MeteorWildOverlay.Update();
			_assetMap_Game.sprite_MysteryWildsMovie.Update();
			_assetMap_Game.sprite_QuickHitScatterJackpotTransition.Update();

			_transitionHandler.Update();

			_wheelBonus.Update();

			_assetMap_Game.sprite_MG_Meter.Update();
			_assetMap_Game.sprite_MG_Meter_Font.Update();
			// The moon feature updates only while bonus 7 runs, but its meter is updated at all
			// times.
			if (GetCurrentBonusID() == 7) {
				_moonGoddesFeature.Update();
			}
			if (IsDoingFreeSpins && _bIsMoonGoddess) {
				for (int i = 0; i < _assetMap_Game.sprites_MG_Particle.Length; i++) {
					_assetMap_Game.sprites_MG_Particle[i].Update();
				}
			}

			if (_pickemBonus != null) {
				_pickemBonus.Update();
			}

			_assetMap_Game.sprite_Val_ReelFrame.Update();
			_assetMap_Game.sprite_Val_ReelFrameParticle.Update();
			_assetMap_Game.sprite_Val_BonusAnimaitons.Update();
			_assetMap_Game.sprite_BG_Anticipation.Update();
			_assetMap_Game.sprite_BG_AnticipationHit.Update();

			for (int i = 0; i < _assetMap_Game.sprites_Payline.Length; i++) {
				_assetMap_Game.sprites_Payline[i].Update();
			}
		}

		/// <summary>
		/// Draws overlays in layer order: scatter anticipation, clipped mystery and meteor wilds,
		/// the base-game black box, feature movies, meteor effects, then val and payline sprites on
		/// top.
		/// </summary>
		public override void RenderSymbolOverlayLayer() {
			base.RenderSymbolOverlayLayer();

			int i, j;
			for (i = 0; i < 5; i++) {
				_assetMap_Game.sprites_QuickHitScatterJackpotAnticipation[i].Draw();
				_assetMap_Game.sprites_QuickHitScatterJackpotAnticipationHit[i].Draw();
			}

			PhantomRect clipRect = _reelSet_Active.GetClipRect();
			clipRect.x = 0;
			clipRect.w = 1;
			DrawUtils.AddClipRect(clipRect);
			for (i = 0; i < _sprites_MysteryWilds.Length; i++) {
				for (j = 0; j < _sprites_MysteryWilds[i].Length; j++) {
					if (_sprites_MysteryWilds[i][j] != null) {
						_sprites_MysteryWilds[i][j].Draw();
					}
				}
			}

			// Meteor wilds and effects are drawn only in meteor free spins.
			if (IsDoingFreeSpins && !_bIsMoonGoddess) {
				for (i = 0; i < _sprites_MeteorWilds.Length; i++) {
					for (j = 0; j < _sprites_MeteorWilds[i].Length; j++) {
						_sprites_MeteorWilds[i][j].Draw();
					}
				}

				//draw above meteor wilds, below symbols and under anything that lands in front of the wild layer
				for (i = 0; i < _sprites_MeteorWildsHit.Length; i++) {
					for (j = 0; j < _sprites_MeteorWildsHit[i].Length; j++) {
						_sprites_MeteorWildsHit[i][j].Draw();
					}
				}
			}
			DrawUtils.RemoveLastClipRectAdded();

			if (!IsDoingFreeSpins) {
				_sprite_BlackBox.Draw();
			}


			_assetMap_Game.sprite_MysteryWildsMovie.Draw();
			if (IsDoingFreeSpins && !_bIsMoonGoddess) {
				_assetMap_Game.sprite_MeteorWildsMovie.Draw();
				_assetMap_Game.sprite_MeteorWildsMovieOverlay.Draw();


				for (i = 0; i < _assetMap_Game.sprites_MeteorWildHelix.Length; i++) {
					_assetMap_Game.sprites_MeteorWildHelix[i].Draw();
				}

				for (i = 0; i < _assetMap_Game.sprites_MeteorWildOverlayOneReel.Length; i++) {
					_assetMap_Game.sprites_MeteorWildOverlayOneReel[i].Draw();
				}

				for (i = 0; i < _assetMap_Game.sprites_MeteorWildOverlayTwoReels.Length; i++) {
					_assetMap_Game.sprites_MeteorWildOverlayTwoReels[i].Draw();
				}

				for (i = 0; i < _assetMap_Game.sprites_MeteorWildOverlayThreeReels.Length; i++) {
					_assetMap_Game.sprites_MeteorWildOverlayThreeReels[i].Draw();
				}

				_assetMap_Game.sprite_MeteorWildOverlay.Draw();
			}

			_assetMap_Game.sprite_QuickHitScatterJackpotTransition.Draw();

			if (_assetMap_Game.sprite_MysteryWildsMovie.GetMovieTexture().IsPlaying()) {
				_assetMap_Game.sprite_ReelFrame.Draw();
			}

			_assetMap_Game.sprite_MG_Meter.Draw();
			_assetMap_Game.sprite_MG_Meter_Font.Draw();
			if (GetCurrentBonusID() == 7) {
				_moonGoddesFeature.Render();
			}
			_assetMap_Game.sprite_Val_ReelFrame.Draw();
			_assetMap_Game.sprite_Val_ReelFrameParticle.Draw();

			// While the reel frame is at or below half fade, the val movie follows its fade level,
			// so the movie fades out with the frame.
			if (_assetMap_Game.sprite_Val_ReelFrame.GetFadeLevel() <= .5f) {
				_assetMap_Game.sprite_Val_Movie.SetFadeLevel(_assetMap_Game.sprite_Val_ReelFrame.GetFadeLevel());
			}
			_assetMap_Game.sprite_Val_Movie.Update();
			_assetMap_Game.sprite_Val_Movie.Draw();

			_assetMap_Game.sprite_Val_BonusAnimaitons.Draw();
			_assetMap_Game.sprite_BG_Anticipation.Draw();
			_assetMap_Game.sprite_BG_AnticipationHit.Draw();

			for (i = 0; i < _assetMap_Game.sprites_Payline.Length; i++) {
				_assetMap_Game.sprites_Payline[i].Draw();
			}
		}

		/// <summary>
		/// The last-free-games banner and, during bonus 5, the pick bonus draw above the game; the
		/// transition handler draws last.
		/// </summary>
		public override void RenderGameOverlay() {
			base.RenderGameOverlay();

			_assetMap_Game.sprite_MG_LastFreeGames.Draw();

			if (GetCurrentBonusID() == 5 && _pickemBonus != null) {
				_pickemBonus.Draw();
			}

			_transitionHandler.Render();
		}

		/// <summary>
		/// The pick bonus draws without the game layers; the wheel draws them only when it asks to.
		/// Every other bonus draws the game layers and then the base bonus rendering.
		/// </summary>
		public override void RenderBonusRound() {
			if (GetCurrentBonusID() == 5) {
				_pickemBonus.Draw();
				_transitionHandler.Render();
			} else if (GetCurrentBonusID() == 1) {
				if (_wheelBonus.ShouldRenderBaseGame) {
					RenderGameLayers();
				}

				_wheelBonus.Render();
				_transitionHandler.Render();
			} else {
				RenderGameLayers();
				base.RenderBonusRound();
			}
		}
		#endregion

		public override void Awake() {
			base.Awake();
		}

		public override PhantomSample GetIntroMusic() {
			// The intro music is the game's own intro sample.
			return _assetMap_Game.sample_CDSA_Intro;
		}

		#region CheatWindow
		/// <summary>
		/// Sets the default free-spin cheat to land symbol 20 on every reel and registers the
		/// custom buttons, storing the indexes needed to update their text. The moon cheats are the
		/// only ones usable while reels spin.
		/// </summary>
		protected override void InitCheatWindow() {
			base.InitCheatWindow();
			pCheatWindow.ActivateFreeSpinCheat(GetDesiredReelStopsForSymbol(20));
			CreateCustomCheatButton("Set Stops to Jackpot", SetStopsToJackpot);
			_iCycleValkyrieCheatID = CreateCustomCheatButton("Cycle Valkyrie Symbol", CycleValkyrieSymbol);

			_iCheatForceMysteryWildsFeatureID = CreateCustomCheatButton("Force Mystery Wilds", CheatToggleForceMysteryWildsFeature, true);
			pCheatWindow.SetCheatTextColor(_iCheatForceMysteryWildsFeatureID, (mathModel as EvraRexMathModel).bCheatForceMysteryWildsFeature);
			_iCheatNumberOfMysteryWildsFeatureID = CreateCustomCheatButton("Mystery Wilds: Random", CheatNumberOfMysteryWildsFeature);
			pCheatWindow.SetCheatTextColor(_iCheatNumberOfMysteryWildsFeatureID, (mathModel as EvraRexMathModel).bCheatForceMysteryWildsFeature);

			_iCheatFirstWheelID = CreateCustomCheatButton("Cycle Bonus Wheel", CheatFirstWheel, true);
			_iCheatSecondWheelID = CreateCustomCheatButton("Cycle Credits Wheel", CheatCreditWheel, true);
			_iCheatThirdWheelID = CreateCustomCheatButton("Cycle Feature Wheel", CheatReSpinWheel, true);

			CreateCustomCheatButton("Does Nothing", DoesNothing);

			_iCheatFirstMoon = CreateCustomCheatButton("Cycle First Moon", CheatFirstMoon, true, true);
			_iCheatSecondMoon = CreateCustomCheatButton("Cycle Second Moon", CheatSecondMoon, true, true);
			_iCheatThirdMoon = CreateCustomCheatButton("Cycle Third Moon", CheatThirdMoon, true, true);

			_iCheatRefreshMeteorWildsID = CreateCustomCheatButton(CheatGetMeteorWildsListText(), CheatRefreshMeteorWilds);

			_iCheatPickLevelOne = CreateCustomCheatButton("Pickem LV1", CycleLevelOne);
			_iCheatPickCheatLevelTwo = CreateCustomCheatButton("Pickem LV2", CycleLevelTwo);
			_iCheatPickCheatLevelThree = CreateCustomCheatButton("Pickem LV3", CycleLevelThree);
			_iCheatPickCheatLevelFour = CreateCustomCheatButton("Pickem LV4", CycleLevelFour);
		}

		/// <summary>
		/// Restores the four pick cheat buttons and clears the math model's cheated flags for
		/// levels 0 to 3.
		/// </summary>
		private void ResetPickemCheats() {
			pCheatWindow.SetCheatTextColor(_iCheatPickLevelOne, false);
			pCheatWindow.SetCheatText(_iCheatPickLevelOne, "Pickem LV1");
			pCheatWindow.SetCheatTextColor(_iCheatPickCheatLevelTwo, false);
			pCheatWindow.SetCheatText(_iCheatPickCheatLevelTwo, "Pickem LV2");
			pCheatWindow.SetCheatTextColor(_iCheatPickCheatLevelThree, false);
			pCheatWindow.SetCheatText(_iCheatPickCheatLevelThree, "Pickem LV3");
			pCheatWindow.SetCheatTextColor(_iCheatPickCheatLevelFour, false);
			pCheatWindow.SetCheatText(_iCheatPickCheatLevelFour, "Pickem LV4");
			(mathModel as EvraRexMathModel)._bCheatedPickLevels[0] = false;
			(mathModel as EvraRexMathModel)._bCheatedPickLevels[1] = false;
			(mathModel as EvraRexMathModel)._bCheatedPickLevels[2] = false;
			(mathModel as EvraRexMathModel)._bCheatedPickLevels[3] = false;
		}

		/// <summary>
		/// Shows the cheated first-level prize on its button; the other levels work the same way.
		/// </summary>
		private void CycleLevelOne(ButtonEvent e) {
			PhantomPickemPrize prize = (mathModel as EvraRexMathModel).GetCheatedPickemPrizeListForLevelOne().prizes[0];
			CyclePickemPrize(prize, _iCheatPickLevelOne, 0);
		}

		private void CycleLevelTwo(ButtonEvent e) {
			PhantomPickemPrize prize = (mathModel as EvraRexMathModel).GetCheatedPickemPrizeListForLevelTwo().prizes[0];
			CyclePickemPrize(prize, _iCheatPickCheatLevelTwo, 1);
		}

		private void CycleLevelThree(ButtonEvent e) {
			PhantomPickemPrize prize = (mathModel as EvraRexMathModel).GetCheatedPickemPrizeListForLevelThree().prizes[0];
			CyclePickemPrize(prize, _iCheatPickCheatLevelThree, 2);
		}

		private void CycleLevelFour(ButtonEvent e) {
			PhantomPickemPrize prize = (mathModel as EvraRexMathModel).GetCheatedPickemPrizeListForLevelFour().prizes[0];
			CyclePickemPrize(prize, _iCheatPickCheatLevelFour, 3);
		}

		/// <summary>
		/// Flags the level as cheated and shows the prize value times the total bet and whether it
		/// is a level-up, prize type 0.
		/// </summary>
		private void CyclePickemPrize(PhantomPickemPrize prize, int iCheatButtonName, int iLevel) {
			(mathModel as EvraRexMathModel)._bCheatedPickLevels[iLevel] = true;
			pCheatWindow.SetCheatTextColor(iCheatButtonName, true);
			pCheatWindow.SetCheatText(iCheatButtonName, HydraUtil.GetFormattedNumberStringFromPennies(prize.iPrizeValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 0, ShowAsCash) + " Level UP: " + (prize.iPrizeType == 0));
		}

		/// <summary>
		/// Clears the three moon cheats and their trackers after a moon feature starts.
		/// </summary>
		private void ResetMoonGoddessCheats() {
			for (int i = 0; i < 3; i++) {
				(mathModel as EvraRexMathModel)._bCheatedMoonGoddess[i] = false;
			}

			_iFirstMoonTracker = 0; _iSecondMoonTracker = 0; _iThirdMoonTracker = 0;

			pCheatWindow.SetCheatTextColor(_iCheatFirstMoon, false);
			pCheatWindow.SetCheatText(_iCheatFirstMoon, "Cycle First Moon");
			pCheatWindow.SetCheatTextColor(_iCheatSecondMoon, false);
			pCheatWindow.SetCheatText(_iCheatSecondMoon, "Cycle Second Moon");
			pCheatWindow.SetCheatTextColor(_iCheatThirdMoon, false);
			pCheatWindow.SetCheatText(_iCheatThirdMoon, "Cycle Third Moon");
		}

		private void CheatFirstMoon(ButtonEvent e) {
			// Works only with cheating enabled and reel set 2 active; the tracker wraps from 17 to
			// 0, and the reel is forced to a fixed cheat stop.
			if (PhantomGame.CONFIG_IsCheatingEnabled && _reelSet_Active.GetReelSetID() == 2) {
				_iFirstMoonTracker++;
				if (_iFirstMoonTracker > 17) {
					_iFirstMoonTracker = 0;
				}

				CycleMoonPrizes(_iCheatFirstMoon, "Cycle First Moon", _iFirstMoonTracker, 0);
				_reelSet_Active.GetReel(1).SetReelToCheat(3);
			}
		}

		private void CheatSecondMoon(ButtonEvent e) {
			if (PhantomGame.CONFIG_IsCheatingEnabled && _reelSet_Active.GetReelSetID() == 2) {
				_iSecondMoonTracker++;
				if (_iSecondMoonTracker > 17) {
					_iSecondMoonTracker = 0;
				}

				CycleMoonPrizes(_iCheatSecondMoon, "Cycle Second Moon", _iSecondMoonTracker, 1);
				_reelSet_Active.GetReel(2).SetReelToCheat(26);
			}
		}

		private void CheatThirdMoon(ButtonEvent e) {
			if (PhantomGame.CONFIG_IsCheatingEnabled && _reelSet_Active.GetReelSetID() == 2) {
				_iThirdMoonTracker++;
				if (_iThirdMoonTracker > 17) {
					_iThirdMoonTracker = 0;
				}

				CycleMoonPrizes(_iCheatThirdMoon, "Cycle Third Moon", _iThirdMoonTracker, 2);
				_reelSet_Active.GetReel(3).SetReelToCheat(33);
			}
		}

		/// <summary>
		/// Maps a tracker value to a cheated landing value for one moon: 1 to 3 free-game codes -10
		/// to -12, 4 to 6 multiplier codes -13 to -15, and 7 to 17 credit values. Value 0 keeps the
		/// starting text and leaves the button uncoloured.
		/// </summary>
		private void CycleMoonPrizes(int iButtonID, string string_StartingText, int iTrackerID, int iReelID) {
			(mathModel as EvraRexMathModel)._bCheatedMoonGoddess[iReelID] = true;
			switch (iTrackerID) {
				default:
					pCheatWindow.SetCheatTextColor(iButtonID, false);
					break;
				case 1:
					string_StartingText = "Free Games: +1";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = -10;
					break;
				case 2:
					string_StartingText = "Free Games: +2";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = -11;
					break;
				case 3:
					string_StartingText = "Free Games: +3";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = -12;
					break;
				case 4:
					string_StartingText = "Multiplier: 1x";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = -13;
					break;
				case 5:
					string_StartingText = "Multiplier: 2x";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = -14;
					break;
				case 6:
					string_StartingText = "Multiplier: 3x";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = -15;
					break;
				case 7:
					string_StartingText = "Credits: 200";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 200;
					break;
				case 8:
					string_StartingText = "Credits: 250";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 250;
					break;
				case 9:
					string_StartingText = "Credits: 300";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 300;
					break;
				case 10:
					string_StartingText = "Credits: 350";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 350;
					break;
				case 11:
					string_StartingText = "Credits: 450";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 450;
					break;
				case 12:
					string_StartingText = "Credits: 600";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 600;
					break;
				case 13:
					string_StartingText = "Credits: 750";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 750;
					break;
				case 14:
					string_StartingText = "Credits: 1000";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 1000;
					break;
				case 15:
					string_StartingText = "Credits: 1250";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 1250;
					break;
				case 16:
					string_StartingText = "Credits: 1500";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 1500;
					break;
				case 17:
					string_StartingText = "Credits: 2500";
					(mathModel as EvraRexMathModel)._iCheatedMoonLandings[iReelID] = 2500;
					break;
			}
			pCheatWindow.SetCheatTextColor(iButtonID, (iTrackerID == 0 ? false : true));
			pCheatWindow.SetCheatText(iButtonID, string_StartingText);
		}

		/// <summary>
		/// Re-rolls the meteor layout only while meteor mode is on and before the first free spin
		/// is used.
		/// </summary>
		private void CheatRefreshMeteorWilds(ButtonEvent e) {
			if (_bDoingMeteorWilds) {
				if (!IsDoingFreeSpins || (IsDoingFreeSpins && m_iNumberOfFreeSpins == (mathModel as EvraRexMathModel).GetNumberInitialMeteorFreeSpins())) {
					(mathModel as EvraRexMathModel).SetupMeteorWilds();
					pCheatWindow.SetCheatText(_iCheatRefreshMeteorWildsID, CheatGetMeteorWildsListText());
				}
			}
		}

		/// <summary>
		/// Lists the meteor count per spin, so counts 1, 2 and 3 read "MW: [1, 2, 3]"; an empty
		/// array gives "MW: [".
		/// </summary>
		private string CheatGetMeteorWildsListText() {
			if (_bDoingMeteorWilds) {
				string s = "[";
				for (int i = 0; i < (mathModel as EvraRexMathModel).GetArrayOfNumberOfMeteorWildsPerSpin().Length; i++) {
					s += ((mathModel as EvraRexMathModel).GetArrayOfNumberOfMeteorWildsPerSpin()[i]);
					if (i == (mathModel as EvraRexMathModel).GetArrayOfNumberOfMeteorWildsPerSpin().Length - 1) {
						s += "]";
					} else {
						s += ", ";
					}
				}
				return "MW: " + s;
			} else {
				return "MW Not Activated Yet!";
			}
		}

		/// <summary>
		/// Works only in the base reel set: each press moves the forced wheel wedge on by one and
		/// labels it. Values 0 to 7 force that wedge, and any other value turns forcing off.
		/// </summary>
		private void CheatFirstWheel(ButtonEvent e) {
			if (PhantomGame.CONFIG_IsCheatingEnabled && _reelSet_Active.GetReelSetID() == 0) {
				(mathModel as EvraRexMathModel).iCheatBonusWheelWedge++;

				switch ((mathModel as EvraRexMathModel).iCheatBonusWheelWedge) {
					case (0):
					case 2:
					case 4:
					case 6:
						SetCheatWheelButtonsColorAndText(_iCheatFirstWheelID, "Credits", true);
						break;
					case (1):
						SetCheatWheelButtonsColorAndText(_iCheatFirstWheelID, "Meteor Wilds", true);
						break;
					case (3):
						SetCheatWheelButtonsColorAndText(_iCheatFirstWheelID, "ReSpin and Win", true);
						break;
					case (5):
						SetCheatWheelButtonsColorAndText(_iCheatFirstWheelID, "Moon Goddess", true);
						break;
					case (7):
						SetCheatWheelButtonsColorAndText(_iCheatFirstWheelID, "Pick Bonus", true);
						break;
					default:
						SetCheatWheelButtonsColorAndText(_iCheatFirstWheelID, "Cycle Bonus Wheel", false);
						break;
				}
			}
		}

		/// <summary>
		/// Sets the force flag for the bonus wheel and mirrors it in the button's text and colour;
		/// the two helpers below do the same for the other wheels.
		/// </summary>
		private void SetCheatWheelButtonsColorAndText(int iButtonID, string string_Text, bool bActive) {
			(mathModel as EvraRexMathModel).bCheatForceBonusWheelWedge = bActive;
			pCheatWindow.SetCheatText(iButtonID, string_Text);
			pCheatWindow.SetCheatTextColor(iButtonID, bActive);
		}

		/// <summary>
		/// Same cycle for the credits wheel; each wedge index 0 to 7 is labelled with its credit
		/// value.
		/// </summary>
		private void CheatCreditWheel(ButtonEvent e) {
			if (PhantomGame.CONFIG_IsCheatingEnabled && _reelSet_Active.GetReelSetID() == 0) {
				(mathModel as EvraRexMathModel).iCheatCreditsWheelWedge++;

				switch ((mathModel as EvraRexMathModel).iCheatCreditsWheelWedge) {
					case (0):
						SetCheatCreditWheelButtonsColorAndText(_iCheatSecondWheelID, "1500", true);
						break;
					case (1):
						SetCheatCreditWheelButtonsColorAndText(_iCheatSecondWheelID, "500", true);
						break;
					case (2):
						SetCheatCreditWheelButtonsColorAndText(_iCheatSecondWheelID, "2500", true);
						break;
					case (3):
						SetCheatCreditWheelButtonsColorAndText(_iCheatSecondWheelID, "350", true);
						break;
					case (4):
						SetCheatCreditWheelButtonsColorAndText(_iCheatSecondWheelID, "1000", true);
						break;
					case (5):
						SetCheatCreditWheelButtonsColorAndText(_iCheatSecondWheelID, "600", true);
						break;
					case (6):
						SetCheatCreditWheelButtonsColorAndText(_iCheatSecondWheelID, "1250", true);
						break;
					case (7):
						SetCheatCreditWheelButtonsColorAndText(_iCheatSecondWheelID, "750", true);
						break;
					default:
						SetCheatCreditWheelButtonsColorAndText(_iCheatSecondWheelID, "Cycle Credits Wheel", false);
						break;
				}
			}
		}

		private void SetCheatCreditWheelButtonsColorAndText(int iButtonID, string string_Text, bool bActive) {
			(mathModel as EvraRexMathModel).bCheatForceCreditsWheelWedge = bActive;
			pCheatWindow.SetCheatText(iButtonID, string_Text);
			pCheatWindow.SetCheatTextColor(iButtonID, bActive);
		}

		/// <summary>
		/// Same cycle for the feature wheel, whose eight wedges hold three features.
		/// </summary>
		private void CheatReSpinWheel(ButtonEvent e) {
			if (PhantomGame.CONFIG_IsCheatingEnabled && _reelSet_Active.GetReelSetID() == 0) {
				(mathModel as EvraRexMathModel).iCheatFeatureWheelWedge++;

				switch ((mathModel as EvraRexMathModel).iCheatFeatureWheelWedge) {
					case (1):
					case (3):
					case (5):
					case (7):
						SetCheatRespinWheelButtonsColorAndText(_iCheatThirdWheelID, "Pickem", true);
						break;
					case (0):
					case (4):
						SetCheatRespinWheelButtonsColorAndText(_iCheatThirdWheelID, "Moon Goddess", true);
						break;
					case (2):
					case (6):
						SetCheatRespinWheelButtonsColorAndText(_iCheatThirdWheelID, "Metoer Wilds", true);
						break;
					default:
						SetCheatRespinWheelButtonsColorAndText(_iCheatThirdWheelID, "Cycle Feature Wheel", false);
						break;
				}
			}
		}

		private void SetCheatRespinWheelButtonsColorAndText(int iButtonID, string string_Text, bool bActive) {
			(mathModel as EvraRexMathModel).bCheatForceFeaturesWheelWedge = bActive;
			pCheatWindow.SetCheatText(iButtonID, string_Text);
			pCheatWindow.SetCheatTextColor(iButtonID, bActive);
		}

		/// <summary>
		/// Cycles the forced count from 4 to 11 and back to 4; 11 is shown as random, so 10 goes to
		/// "Random" and then to 4.
		/// </summary>
		private void CheatNumberOfMysteryWildsFeature(ButtonEvent e) {
			(mathModel as EvraRexMathModel).iCheatNumberOfMysteryWildsToPlace++;

			if ((mathModel as EvraRexMathModel).iCheatNumberOfMysteryWildsToPlace > 11) {
				(mathModel as EvraRexMathModel).iCheatNumberOfMysteryWildsToPlace = 4;
			}

			if ((mathModel as EvraRexMathModel).iCheatNumberOfMysteryWildsToPlace > 10) {
				pCheatWindow.SetCheatText(_iCheatNumberOfMysteryWildsFeatureID, "Mystery Wilds: Random");
			} else {
				pCheatWindow.SetCheatText(_iCheatNumberOfMysteryWildsFeatureID, "Mystery Wilds: " + (mathModel as EvraRexMathModel).iCheatNumberOfMysteryWildsToPlace.ToString());
			}
		}

		/// <summary>
		/// Toggles forced mystery wilds and colours both mystery wild buttons to match.
		/// </summary>
		private void CheatToggleForceMysteryWildsFeature(ButtonEvent e) {
			(mathModel as EvraRexMathModel).bCheatForceMysteryWildsFeature = !(mathModel as EvraRexMathModel).bCheatForceMysteryWildsFeature;
			pCheatWindow.SetCheatTextColor(_iCheatForceMysteryWildsFeatureID, (mathModel as EvraRexMathModel).bCheatForceMysteryWildsFeature);
			pCheatWindow.SetCheatTextColor(_iCheatNumberOfMysteryWildsFeatureID, (mathModel as EvraRexMathModel).bCheatForceMysteryWildsFeature);
		}

		/// <summary>
		/// Cycles 0 to 6; each case sets the free-spin cheat to land symbol 20 on every reel except
		/// reel 3, which lands the chosen symbol. Value 6 matches no case and leaves the button and
		/// stops unchanged.
		/// </summary>
		private void CycleValkyrieSymbol(ButtonEvent e) {
			_iCycleValkyrieTracker++;

			if (_iCycleValkyrieTracker > 6) {
				_iCycleValkyrieTracker = 0;
			}

			switch (_iCycleValkyrieTracker) {
				case 0:
					pCheatWindow.SetCheatText(_iCycleValkyrieCheatID, "Mask");
					pCheatWindow.ActivateFreeSpinCheat(GetDesiredReelStopsForSymbol(20, 6));
					break;
				case 1:
					pCheatWindow.SetCheatText(_iCycleValkyrieCheatID, "Flower Red");
					pCheatWindow.ActivateFreeSpinCheat(GetDesiredReelStopsForSymbol(20, 9));
					break;
				case 2:
					pCheatWindow.SetCheatText(_iCycleValkyrieCheatID, "A");
					pCheatWindow.ActivateFreeSpinCheat(GetDesiredReelStopsForSymbol(20, 12));
					break;
				case 3:
					pCheatWindow.SetCheatText(_iCycleValkyrieCheatID, "K");
					pCheatWindow.ActivateFreeSpinCheat(GetDesiredReelStopsForSymbol(20, 14));
					break;
				case 4:
					pCheatWindow.SetCheatText(_iCycleValkyrieCheatID, "J");
					pCheatWindow.ActivateFreeSpinCheat(GetDesiredReelStopsForSymbol(20, 17));
					break;
				case 5:
					pCheatWindow.SetCheatText(_iCycleValkyrieCheatID, "Bonus");
					pCheatWindow.ActivateFreeSpinCheat(GetDesiredReelStopsForSymbol(20, 20));
					break;
			}
		}

		/// <summary>
		/// One fixed stop per reel, applied to the active reel set.
		/// </summary>
		private void SetStopsToJackpot(ButtonEvent e) {
			int[][] stops =
				new int[][] { // a single set of jackpot stops
				new int[] { 61 },
				new int[] { 48 },
				new int[] { 30 },
				new int[] { 12 },
				new int[] { 55 },
			};

			SetReelStops(stops);
		}

		/// <summary>
		/// Sets each of the five reels to the first stop in its row, then locks those positions in
		/// as the cheated result.
		/// </summary>
		void SetReelStops(int[][] iStops) {
			for (var i = 0; i < 5; i++) {
				_reelSet_Active.GetReel(i).SetReelPosition(iStops[i][0]);
			}

			_reelSet_Active.SetReelsToCheatCurrentReelPositions();
		}

		/// <summary>
		/// Builds one random stop per reel for all three reel sets that lands the bonus symbol, or,
		/// when iValkyrieSymbol is given, the other symbol on reel 3.
		/// </summary>
		int[][][] GetDesiredReelStopsForSymbol(int iBonusSymbolIndex, int iValkyrieSymbol = -1) {
			HydraSlotReel currentReel;
			int iReelSet, iReelID;
			int iBonusSymbol = iBonusSymbolIndex;
			int[][][] iReelStops = new int[3][][]; //remember, visible symbols on reel = 3, so the last int pointer is for the number of possible stops

			for (iReelSet = 0; iReelSet < iReelStops.Length; iReelSet++) {
				iReelStops[iReelSet] = new int[5][];
				for (iReelID = 0; iReelID < iReelStops[iReelSet].Length; iReelID++) {
					currentReel = GetReelSet(iReelSet).GetReel(iReelID);
					iReelStops[iReelSet][iReelID] = new int[1]; //remember, visible symbols on reel = 3, so the last int pointer is for the number of possible stops

					if (iReelID == 3 && iValkyrieSymbol != -1) {
						iReelStops[iReelSet][iReelID][0] = currentReel.GetRandomReelStopForDesiredLandingSymbol(iValkyrieSymbol);
					} else {
						iReelStops[iReelSet][iReelID][0] = currentReel.GetRandomReelStopForDesiredLandingSymbol(iBonusSymbol);
					}
				}
			}

			return iReelStops;
		}

		/// <summary>
		/// Adds a custom cheat and returns its index, read back as the last button added; buttons
		/// that use coloured text start uncoloured.
		/// </summary>
		protected int CreateCustomCheatButton(string sTextForButton, HydraPhantomButton.HandleButtonEvent newCheat, bool bUseColorText = false, bool bActiveDuringSpinning = false) {
			pCheatWindow.AddCustomCheat(sTextForButton, newCheat, bActiveDuringSpinning);
			int iButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
			if (bUseColorText) {
				pCheatWindow.SetCheatTextColor(iButtonIndex, false);
			}

			return iButtonIndex;
		}

		private void DoesNothing(ButtonEvent e) { }
		#endregion CheatWindow

		/// <summary>
		/// Plays the exit sound for the current mode and queues the tally of the free-spin win plus
		/// offset, a 2000 ms pause and the transition. The total is kept for
		/// GetTransitionOutOfFreeSpinModeDuration.
		/// </summary>
		public override void FadeBackToBaseReelPlate(float fDuration) {
			float fTime = PhantomUtil.PhantomGetTimeMS();

			_fDurationOfTransitionOut = 0f;
			_transitionHandler.TransitionSample = _assetMap_Game.sample_AL_Transition;
			pSlotCelebrationManager.StopFreeSpinMusic(500f);
			if (_bIsMoonGoddess) {
				_assetMap_Game.sample_AL_MGFG_TransOut.Play();
			} else {
				_assetMap_Game.sample_AL_MFG_TransOut.Play();
			}
			_fDurationOfTransitionOut += _transitionHandler.DoTallyScreen(fTime, false, (m_i64FreeSpinWinAmount + iFreeSpinWinOffset), m_iBetPerLine, 0);
			_fDurationOfTransitionOut += 2000f;
			_fDurationOfTransitionOut += _transitionHandler.DoTransition(fTime + _fDurationOfTransitionOut);
		}

		/// <summary>
		/// The free-spin plate is switched without a fade in CalibrateFreeSpins, which sets the
		/// fade levels directly.
		/// </summary>
		public override void FadeToFreeSpinReelPlate(float fDuration) {

		}
		/// <summary>
		/// Picks reel set 2 for moon mode or 1 for meteor mode, sets that mode's plate, music and
		/// meter, and hides the base plates. The old reel set is then retired and the new one
		/// randomized and activated; _reelSet_Active changes last, so the lines before still act on
		/// the base set.
		/// </summary>
		public override void CalibrateFreeSpins() {
			base.CalibrateFreeSpins();
			HydraReelSet tempReelSet = GetReelSet(_bIsMoonGoddess ? 2 : 1);
			if (_bIsMoonGoddess) {
				spriteFreeSpinReelPlate = _assetMap_Game.sprite_MG_ReelPlate;
				pSlotCelebrationManager.SetFreeSpinsMusic(_assetMap_Game.sample_AL_MGFG_Loop);
				pSlotCelebrationManager.SetFreeSpinsCounter(_assetMap_Game.sample_AL_MGFG_CR_Sync);
				pSlotCelebrationManager.SetFreeSpinStinger(_assetMap_Game.sample_AL_MGFG_CR_Stop);
				_assetMap_Game.sprite_MG_Meter.SetFadeLevel(1f);
				// The meter shows the current payout multiplier.
				_assetMap_Game.sprite_MG_Meter_Font.SetText(GetMultiplierForPayout().ToString() + "x");
				_assetMap_Game.sprite_MG_Meter_Font.SetFadeLevel(1f);
			} else {
				spriteFreeSpinReelPlate = _assetMap_Game.sprite_MeteorWildReelPlate;
				pSlotCelebrationManager.SetFreeSpinsMusic(_assetMap_Game.sample_AL_MFG_Loop);
				pSlotCelebrationManager.SetFreeSpinsCounter(_assetMap_Game.sample_AL_MFG_CR_Sync);
				pSlotCelebrationManager.SetFreeSpinStinger(_assetMap_Game.sample_AL_MFG_CR_Stop);
			}
			pSlotCelebrationManager.StartFreeSpinMusic();

			spriteReelPlate.ClearActionsQueue();
			spriteReelPlate.SetFadeLevel(0f);
			spriteFreeSpinReelPlate.ClearActionsQueue();
			spriteFreeSpinReelPlate.SetFadeLevel(1f);
			_sprite_ReelPlate.ClearActionsQueue();
			_sprite_ReelPlate.SetFadeLevel(0f);
			_assetMap_Game.sprite_ReelFrame.ClearActionsQueue();
			_assetMap_Game.sprite_ReelFrame.SetFadeLevel(0f);

			_reelSet_Active.EndPaylineCycle(false);
			_reelSet_Active.SetDoBroadcastLineInfo(false);
			_reelSet_Active.SetIsActive(false);
			_reelSet_Active.SetIsVisible(false);

			tempReelSet.EndPaylineCycle(true);
			tempReelSet.RandomizeReels();
			tempReelSet.SetDoBroadcastLineInfo(true);
			tempReelSet.SetIsActive(true);
			tempReelSet.SetIsVisible(true);

			_reelSet_Active = tempReelSet;
		}

		/// <summary>
		/// Restores the base plates, clears both free-spin modes and their meteor sprites, and
		/// reactivates reel set 0 without randomizing it.
		/// </summary>
		public override void CalibrateNormalSpins() {
			base.CalibrateNormalSpins();

			if (_bIsMoonGoddess) {
				_assetMap_Game.sprite_MG_Meter.SetFadeLevel(0f);
				_assetMap_Game.sprite_MG_Meter_Font.SetFadeLevel(0f);
			}

			spriteReelPlate.ClearActionsQueue();
			spriteReelPlate.SetFadeLevel(1f);
			spriteFreeSpinReelPlate.ClearActionsQueue();
			spriteFreeSpinReelPlate.SetFadeLevel(0f);
			_sprite_ReelPlate.ClearActionsQueue();
			_sprite_ReelPlate.SetFadeLevel(1f);
			_assetMap_Game.sprite_ReelFrame.ClearActionsQueue();
			_assetMap_Game.sprite_ReelFrame.SetFadeLevel(1f);

			ResetMeteorWilds();
			_bDoingMeteorWilds = false;
			_bIsMoonGoddess = false;
			pCheatWindow.SetCheatText(_iCheatRefreshMeteorWildsID, CheatGetMeteorWildsListText());

			HydraReelSet tempReelSet = GetReelSet(0);

			_reelSet_Active.EndPaylineCycle(false);
			_reelSet_Active.SetDoBroadcastLineInfo(false);
			_reelSet_Active.SetIsActive(false);
			_reelSet_Active.SetIsVisible(false);

			tempReelSet.SetDoBroadcastLineInfo(true);
			tempReelSet.SetIsActive(true);
			tempReelSet.SetIsVisible(true);

			_reelSet_Active = tempReelSet;
		}

		protected override void Dispose() {
			base.Dispose();

			// Releases the game's asset map once and drops the reference.
			if (_assetMap_Game != null) {
				_assetMap_Game.OnDispose();
				_assetMap_Game = null;
			}
		}

		public override bool CollectablesEnabled() {
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
			base.SetupCollectablesInfo(collectableInfo);

			// Sets up collectables for all three reel sets around symbol 20, with an extra value
			// for sets 1 and 2.
			collectableInfo.SetReelSetInfo(0, 20);
			collectableInfo.SetReelSetInfo(1, 20, 4);
			collectableInfo.SetReelSetInfo(2, 20, 3);

			// Symbols 1 and 3, the top halves of tall symbols, are added to the symbol filter of
			// each reel set.
			for (int i = 0; i <= 2; i++) {
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(i, 1);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(i, 3);
			}
		}

		public override void HandleToggleCheating(SlotEvent e) {
			base.HandleToggleCheating(e);

			// Copies the global cheat setting into the math model when one exists.
			if (mathModel != null) {
				(mathModel as EvraRexMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
	}
}
