/*
 * Runs a five-reel slot game with two reel sets: set 0 for base spins and set 1 for free spins. It
 * has a wild multiplier, a free-spins trigger from bonus symbols, and a dice bonus with white and
 * gold rounds. After a spin lands, SetupPostSpinVariables records wild positions and the reels
 * holding bonus symbols. AddPrePayBonusRoundsToQueue then queues numeric bonus ids. InitBonus and
 * UpdateBonus route those ids either to dedicated handlers or to an int-keyed substate machine
 * built from the enter and update dictionaries. Timing is done by queueing timed actions on
 * sprites and polling ActionsComplete each frame. UpdateGameObjects ticks every sprite, and the
 * Render methods draw them in a fixed back-to-front order. Tester pickem windows can replace the
 * random dice values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.YahtzeeShakeIt
{
	/// <summary>
	/// These IL2CPP options turn off the null, array-bounds and divide-by-zero checks for this
	/// class. In such builds, a bad index into the many fixed-size arrays below is not reported as
	/// an exception.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class YahtzeeShakeItSlotGame : HydraReelSlotGame
	{
		//Dictionaries of the enter, update and exit functions for this game's bonus substates.
		//Key: substate int
		//Value: call to relevant substate function
		private Dictionary<int, Action<float>> bonusEnterFuncs;
		/// <summary>
		/// Both dice-roll substates (223 for gold, 323 for white) share one update function. The
		/// white or gold difference lives in the enter functions and in the _bIsGoldDiceBonus and
		/// _bIsWhiteDiceBonus flags.
		/// </summary>
		private Dictionary<int, Action> bonusUpdateFuncs;
		/// <summary>
		/// Created empty in InitPreAssetVariables and never filled, so SwitchToSubstate finds no
		/// exit function for any substate. All leaving work is done inside the update functions
		/// before they switch.
		/// </summary>
		private Dictionary<int, Action<float>> bonusExitFuncs;
		
		//Private Member Variables
		private YahtzeeShakeItAssetMap _assetMap_Game;
		/// <summary>
		/// Invisible sprite used only as a timer. A dummy action is queued 4000 ms after a payout,
		/// a losing spin or the end of a big win. When it completes with bDummyActionQueued set,
		/// UpdateGameObjects fades the reel-spin music to zero over 2000 ms.
		/// </summary>
		private PhantomSprite _sprite_AmbientControllerSprite;
		/// <summary>
		/// Guards that fade so it runs once per queued timer. Every place that restarts the timer
		/// first clears this flag and the sprite's queue, then sets it again.
		/// </summary>
		private bool bDummyActionQueued = false;
		
		/// <summary>
		/// Index 0 is set up as the wild and index 10 as the bonus and scatter symbol. Several
		/// methods below test for these two indices directly.
		/// </summary>
		private HydraSymbol[] _symbols_Game;
		/// <summary>
		/// Two infotext sprites drawn at the same point and cross-faded. _int_InfotextIndexTracker
		/// picks the visible one, and it wraps between 0 and 1.
		/// </summary>
		private PhantomSprite[] _sprites_Infotext;
		/// <summary>
		/// Counts SPIN_ENDED events. It resets to 0 on every third spin, when the infotext
		/// switches.
		/// </summary>
		private int _int_InfotextSpinCount = 0;
		private int _int_InfotextIndexTracker = 0;
		
		/// <summary>
		/// Set when a base-game winning spin arrives while the big win celebration is playing.
		/// UpdateGameObjects polls it and starts the 4-second ambient fade timer once the big win
		/// is no longer in progress.
		/// </summary>
		private bool _bDoingBigWin;
		/// <summary>
		/// -1 means no substate is running. In that case InitMyBonus and UpdateMyBonuses call
		/// CheckPayoutStatus instead of a substate function.
		/// </summary>
		private int iCurrentSubstate;
		/// <summary>
		/// 0 is the base reel set and 1 the free-spins reel set. It also indexes _aeComp_BKG, so
		/// the background tint follows the active reel set.
		/// </summary>
		private int iCurrentReelSet;
		private PhantomPoint _point_CenterScreen;
		/// <summary>
		/// Element 0 is tinted blue and element 1 red in InitPhantomSprites, matching reel sets 0
		/// and 1.
		/// </summary>
		private AnimatingAEComposition[] _aeComp_BKG;
		private PhantomSprite _sprite_ReelFrame;
		private PhantomSprite _sprite_SoundHandler;
		private PhantomSprite _sprite_BonusDummyAction;
		private PhantomSprite _sprite_BlackBackground;
		private List<PhantomRect> _rects_Reels;
		private PhantomSprite _sprite_MovieDummyTimer;
		/// <summary>
		/// Filled in SetupPostSpinVariables with every wild that is part of a winning payline.
		/// InitWildMultiplierBonus consumes the list and clears it.
		/// </summary>
		private List<SlotSymbolPosition> _symbolPositions_WildSymbolPosition;
		/// <summary>
		/// Either the sum or the product of the two wild-multiplier dice, or 11 when both dice show
		/// 1. See SetupWildMultiplierValues.
		/// </summary>
		private int _iTotalMultiplier;
		/// <summary>
		/// Scale 0.44 is applied only when the two landed wild-multiplier dice are drawn in
		/// RenderGameOverlay.
		/// </summary>
		private RenderTransform _renderTransform_WildMultiplierDice;
		private bool _bShouldDoWildMultiplier;
		/// <summary>
		/// Set on the spin where the infotext is due to switch. If the wild multiplier also runs,
		/// the visible switch is skipped, and EnterWildMultiplierIntroSubstate advances the index
		/// so the other text fades back in afterwards.
		/// </summary>
		private bool _bSwitchingInfotext;
		/// <summary>
		/// True means the two dice are added and false means multiplied. It also sets the wheel
		/// spin length (4500 or 4650 ms) and whether the plus sign stops on an even or odd multiple
		/// of 45 degrees.
		/// </summary>
		private bool _bWildMultiplierShouldAdd;
		/// <summary>
		/// Indexed as [dice colour][roll value], giving the pip layers to enable. Colour 0 is white
		/// and 1 is gold, and roll keys run 1 through 6.
		/// </summary>
		private Dictionary<int, List<int>>[] _dicts_DiceColorToDiceRollNumberToLayersToEnable;
		private int[][] _ints_PipLayerIdsForDiceColors;
		/// <summary>
		/// The two landed-dice compositions for the wild multiplier. RenderGameOverlay draws entry
		/// i at _points_DiceLandingPositions[i], so the landing list's length decides how many
		/// appear.
		/// </summary>
		private AnimatingAEComposition[] _aeComps_LandedDice;
		/// <summary>
		/// These two flags make each landing point be added only once per wild-multiplier intro,
		/// even though the frame check runs every update.
		/// </summary>
		private bool _bFirstDiceLanded;
		private bool _bSecondDiceLanded;
		/// <summary>
		/// Grows to at most two points while the dice-enter animation plays. Clearing it, in
		/// TurnOffDice or ResetSpinBasedVariables, hides the landed dice.
		/// </summary>
		private List<PhantomPoint> _points_DiceLandingPositions;
		private PhantomPoint[] _points_WildMultiplierDiceLandingPoints;
		private PhantomSprite _sprite_WildMultiplierTextParticle;
		private PhantomSprite _sprite_WildMultiplierBridgeExitParticle;
		private PhantomSprite _sprite_WildMultBridgeEnter;
		private PhantomSprite _sprite_WildMultDiceEnter;
		private PhantomSprite _sprite_WildMultPlusSign;
		private PhantomSprite _sprite_WildMultMultiplierNumber;
		private PhantomSprite _sprite_WildMultiplierFont;
		private PhantomSprite _sprite_WildMultBridgeExit;
		/// <summary>
		/// Milliseconds of wheel rotation so far. It is compared against _fTotalTimeToRotate to
		/// move through the spin-up, slow-down and stop phases.
		/// </summary>
		private float _fTotalTimeRotated;
		private float _fTotalTimeToRotate;
		/// <summary>
		/// Paces the rotation update. Each pass queues the next dummy action about 8.33 ms ahead,
		/// roughly 120 steps a second.
		/// </summary>
		private PhantomSprite _sprite_WheelTimer;
		/// <summary>
		/// currentSpeed and nextSpeed are in degrees per millisecond. In the slowing and stopping
		/// phases, currentSpeed closes in on nextSpeed in proportion to elapsed time.
		/// </summary>
		private float currentSpeed;
		private float nextSpeed;
		private bool bSlowingDown;
		private bool bStopping;
		private bool bStopped;
		/// <summary>
		/// Current wheel angle, kept in the range 0 to 360 by GetDegreeValueAfterAdjustment.
		/// finalDegrees is the angle picked for the stop.
		/// </summary>
		private float currentDegrees;
		private float previousTime;
		private float oneSecondLeftTime;
		private float fTimeUntilOneSecond;
		private float fTimeLeft;
		private float finalDegrees;
		/// <summary>
		/// Counts bonus symbols landed this spin and indexes samples_BonusSymbolLandings, so each
		/// further symbol plays the next sound in the array.
		/// </summary>
		private int _iNumberBonusSymbolsLandedSoFar;
		/// <summary>
		/// Toggles between 0 and 1 on each free-spins trigger. It picks which free-spin music,
		/// dice-bonus music and outro samples are used.
		/// </summary>
		private int _iCurrentFreeSpinMusicIndex;
		/// <summary>
		/// Set in InitFreeSpinsTransInBonus. While true, RenderGameOverlay draws the bonus-trigger
		/// intro, movie and exit animations.
		/// </summary>
		private bool bDoingFreeSpinsTransIn;
		private bool bMoviePlaying;
		private PhantomSprite _sprite_BonusTriggeredIntro;
		private PhantomSprite _sprite_BonusTriggeredMovie;
		private PhantomSprite _sprite_BonusTriggeredIntroOverlay;
		private PhantomSprite _sprite_BonusTriggeredAni;
		private PhantomSprite _sprite_BonusTriggeredExit;
		private bool _bBonusTriggeredAniColorChanging;
		/// <summary>
		/// Landing animations exist only for reels 0, 2 and 4. HandleAnySymbolLanding,
		/// UpdateGameObjects and AddPrePayBonusRoundsToQueue look them up by reel id.
		/// </summary>
		private Dictionary<int, PhantomSprite> _dict_ReelIdToBonusSymbolLandingAnimation;
		/// <summary>
		/// Bonus symbols hidden while their landing animation covers them.
		/// AddPrePayBonusRoundsToQueue makes them visible again, and ResetSpinBasedVariables clears
		/// the map.
		/// </summary>
		private Dictionary<int, HydraSymbol> _dict_ReelIdToBonusSymbol;
		private WinningLineInfo _line_BonusSymbols;
		/// <summary>
		/// Reels with at least one bonus symbol, each reel listed once. More than one entry
		/// triggers free spins in the base game, or a retrigger during free spins.
		/// </summary>
		private List<int> _list_bonusSymbolReels;
		private bool bHaveSwitchedToBaseGame;
		private bool bTallyFontDisplayed;
		private bool _bWildMultiplierTriggeredBeforeFreeGames;
		private int _iWildMultiplierBeforeFreeSpinsValue;
		private PhantomPoint _point_WildMultiplierBeforeFreeGamesNumberMidPoint;
		private PhantomSprite _sprite_TransitionParticle;
		/// <summary>
		/// Reel ids in the order their bonus symbols landed. ColorSwapOnBonusSymbol walks this list
		/// with _iCurrentBonusSymbolIndex, one entry per timer that fires.
		/// </summary>
		private List<int> _ints_BonusSymbolReelLandingOrder;
		private int _iCurrentBonusSymbolIndex;
		private bool _bIsWhiteDiceBonus;
		private bool _bIsGoldDiceBonus;
		private bool _bDidGoldDiceBonus;
		private bool _bIsRetrigger;
		private bool _bWonJackpot;
		private bool _bIsExitingDiceBonus;
		private bool _bWaitingForUserToPress;
		private bool _bIsChance;
		private bool _bIsNaturalYahtzee;
		/// <summary>
		/// Rolls done so far in the current dice round, against a limit of 3 for white dice and 1
		/// for gold.
		/// </summary>
		private int _iDiceRollCount;
		private int _iMaxDiceRollCount;
		/// <summary>
		/// Face value and size of the largest group of matching dice, from LockHighestSet. -1 and 0
		/// mean no pair yet, so every die is rolled again.
		/// </summary>
		private int _iHighestPair;
		private int _iHighestPairCount;
		private int _iWonFreeSpins;
		/// <summary>
		/// 0 selects the white dice set, 1 the gold set, and 2 hides the dice bonus entirely.
		/// UpdateGameObjects and RenderGameOverlay skip all dice sprites unless the value is below
		/// 2.
		/// </summary>
		private uint _iActiveDiceSet;
		/// <summary>
		/// Current face of each of the five dice, reset to 0 between rounds. Dice equal to
		/// _iHighestPair are held and not rolled again.
		/// </summary>
		private int[] _iDiceRolls;
		private PhantomSprite _sprite_Bonus_BKG;
		private PhantomSprite _sprite_Bonus_Ambient;
		private PhantomSprite _sprite_Bonus_JackpotMeter;
		private PhantomSprite _sprite_Bonus_JackpotFont;
		private PhantomSprite[] _sprites_Bonus_Dice_Roll;
		private PhantomSprite[] _sprites_Bonus_Dice;
		private PhantomSprite[] _sprites_Dice_Lock;
		private HydraPhantomButton _button_TouchToRoll;
		private PhantomParticleSystem _particleSystem_RedBonus;
		private PhantomParticleSystem _particleSystem_BlueBonus;
		private PhantomSprite _sprite_PressCup;
		private PhantomSprite _sprite_ShakeCup;
		private PhantomSprite _sprite_ShakeCup_Dice;
		/// <summary>
		/// These RandomWithoutRepeat objects index the voice-sample arrays, so the same dialogue
		/// line is not picked on consecutive draws.
		/// </summary>
		private RandomWithoutRepeat random_TouchDialog;
		private RandomWithoutRepeat random_FreeSpinDialog;
		private RandomWithoutRepeat random_AdditionalFreeSpinDialog;
		private PhantomSprite _sprite_MainPanel;
		private PhantomSprite _sprite_MainPanelText;
		private PhantomSprite _spriteFont_Large;
		private PhantomSprite _spriteFont_YellowFreeSpins;
		private PhantomSprite _spriteFont_YellowBonus;
		private PhantomSprite _spriteFont_YellowAwarded;
		private PhantomSprite _spriteFont_YellowAdditional;
		private PhantomSprite _spriteFont_FreeGamesTally;
		private PhantomSprite _spriteFont_JackpotFreeSpins;
		private PhantomSprite _spriteFont_JackpotTotal;
		/// <summary>
		/// Set by the tester's Set button once two dice and an add or multiply choice have been
		/// picked. SetupWildMultiplierValues then uses those picks in place of the math model.
		/// </summary>
		private bool _bCheatWildMultiplierUsingPickem;
		private bool _bCheatWildMultiplierShouldAdd;
		private const int CHEAT_LAST_TITLE_BUTTON_ID = 1;
		private int CHEAT_WILD_MULT_LAST_DICE_ROLL_BUTTON_ID;
		private int CHEAT_WILD_MULT_FIRST_ADD_MULTIPLY_BUTTON_ID;
		private int CHEAT_WILD_MULT_RESET_BUTTON_ID;
		private int CHEAT_WILD_MULT_ADD_BUTTON_ID;
		private int CHEAT_WILD_MULT_MULTIPLY_BUTTON_ID;
		/// <summary>
		/// The custom-cheat button index of the wild multiplier toggle, used to recolour its text
		/// when toggled.
		/// </summary>
		private int _iCheatWildMultiplierCheatId;
		private bool _bCheatWildMultiplierCheatOn;
		/// <summary>
		/// Counts picks in the wild multiplier pickem window: two dice, then one add or multiply
		/// press. Set only accepts exactly 3.
		/// </summary>
		private int _iCheatWildMultiplierNumberOfDiceSelections;
		private List<int> _cheatWildMultiplierDiceRolls;
		private List<int> _cheatDiceBonusDiceRolls;
		private int CHEAT_DICE_BONUS_RESET_BUTTON_ID;
		private bool _bCheatUseDiceBonusSelectDicePickem;
		/// <summary>
		/// Next entry of _cheatDiceBonusDiceRolls to hand out in SetDieLayers.
		/// StartPressCupAnimation resets it to 0 before each roll.
		/// </summary>
		private int _iCheatCurrentDiceSelectionIndex;
		private int _iCheatDiceBonusSelectDicePickemCheatId;
		private int _iCheatDiceBonusNumberOfDiceSelections;
		private string[] _sWildMultiplierCheatText;
		private string[] _sDiceBonusSelectDiceCheatText;
		private RenderTransform _renderTransform_TransformForLayerDrawCalls = new RenderTransform();
		/// <summary>
		/// Delay in ms from the plus sign starting to spin until the multiplier number appears on
		/// the wild. It matches the 4500 ms add-mode spin length.
		/// </summary>
		private float _fTimeBeforeMultiplierAppearsOnSymbol = 4500f;
		/// <summary>
		/// Milliseconds per full turn at top speed. (360 / (360 / 1000)) / 1000 gives a speed of 1
		/// degree per millisecond.
		/// </summary>
		private float timeForOneRotation = 360f;
		/// <summary>
		/// Paired by index with fCountupDurations; both arrays have 18 entries.
		/// ResetSpinBasedVariables passes them to the celebration manager before each base-game
		/// spin.
		/// </summary>
		private int[] iWinAmounts = new int[] {0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 201, 241, 281, 520, 800, 1250, 1500, 10000000};
		/// <summary>
		/// Countup durations that go with the win amounts of the same index. For example, the
		/// amount 9 goes with 450.
		/// </summary>
		private float[] fCountupDurations = new float[] {0f, 450f, 900f, 1200f, 1500f, 2400f, 2800f, 3500f, 3700f, 5400f, 6800f, 9800f, 15500f, 22250f, 28000f, 34000f, 39500f, 48000f};
		
		//Constructor
		public YahtzeeShakeItSlotGame() : base()
		{
		
		}
		
		//Public Methods

		public override void Awake()
		{
			// Starting value 2 keeps the dice-bonus sprites out of update and render until a dice
			// substate sets the set to 0 or 1.
			base.Awake();
			
			_iActiveDiceSet = 2;
		}
		
		/// <summary>
		/// Outside free spins this first cancels any pending ambient fade timer. If the reel-spin
		/// track is still playing, it ramps the volume back to 100 from its current level, except
		/// with insta spins. Otherwise it queues a fade-in and restarts the bangups. FadeOutIntro
		/// runs in every case.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			if(!IsDoingFreeSpins)
			{
				bDummyActionQueued = false;
				_sprite_AmbientControllerSprite.ClearActionsQueue();
			
				PhantomSample pSample = GetStoryboardMusicSample();
				if(pSample != null)
				{
					_sprite_SoundHandler.ClearActionsQueue();
					if(pSample.IsPlaying())
					{
						if(!bInstaSpinsEnabled)
						{
							pSample.SetFade(fFadeInTime, pSample.GetVolume(), 100);
						}
					}
					else
					{
						_sprite_SoundHandler.QueueFadeInSound(Time, fFadeInTime, pSample, true);
						(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).StartBangups();
					}
				}
			}
			FadeOutIntro(fFadeInTime);
		}	

		public override PhantomSample GetStoryboardMusicSample()
		{
			return _assetMap_Game.sample_YAHTZEE_REELSPINS;
		}

		/// <summary>
		/// Left with no body, so calls here leave the reel-spin track playing. That track is faded
		/// by the ambient timer in UpdateGameObjects and stopped in StopAllAmbientSounds.
		/// </summary>
		public override void StopStoryboardMusic(float fFadeOutTime)
		{

		}

		/// <summary>
		/// Also stops the looping reel-spin track and the bangups started in InitPostAssetVariables
		/// and StartStoryboardMusic.
		/// </summary>
		protected override void StopAllAmbientSounds()
		{
			base.StopAllAmbientSounds();
			_assetMap_Game.sample_YAHTZEE_REELSPINS.Stop();
			
			(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).StopBangups();
		}

		public override  bool HasPostSpinDataSupport
		{
			get { return true; }
		}	

		protected override void OnDelayedCleanup()
		{
			// Both references are dropped before the base cleanup runs. Any later call that
			// reaches the asset map, such as GetStoryboardMusicSample, would hit a null reference.
			_assetMap_Game = null;
			_sprite_SoundHandler = null;

			base.OnDelayedCleanup();
		}

		public override bool OkayToDoSkillStop ()
		{
			return base.OkayToDoSkillStop();
		}
		
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			
			// The base setup runs first and then its payline data is replaced with this game's
			// asset-map data. InitReelSets later reads shapes and colours from it.
			pPaylineConfigData = _assetMap_Game._PaylineConfigData_Paylines;
		}
		
		/// <summary>
		/// The set id is not used: both reel sets share the same five reel rectangles.
		/// </summary>
		private PhantomRect GetRectForReel (int iSetID, int iReelID)
		{
			return _assetMap_Game.Coords.GetRect(YahtzeeShakeItSlotEnums.COORDS_StandardReelRects[iReelID]);
		}
		
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("YahtzeeShakeIt");
		}

		public override PhantomSample GetIntroMusic()
		{
			// The intro music is the first free-spin outro sample.
			return _assetMap_Game.samples_FreeSpinOutros[0];
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// The bundle is looked up by a fixed key. A missing key raises KeyNotFoundException
			// from the dictionary before any asset is read.
			_assetMap_Game = new YahtzeeShakeItAssetMap(pLoadedBundles["YahtzeeShakeIt.unity3d"], stageWidth, stageHeight);
		}

		public override void InitPreAssetVariables ()
		{
			base.InitPreAssetVariables();
			
			// All 40 paylines are always bet; the line count and the bet count are kept equal.
			m_iNumberOfPaylines = 40;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			
			iCurrentReelSet = 0;
			// -1 marks that no bonus substate is active.
			iCurrentSubstate = -1;
			
			bonusEnterFuncs = new Dictionary<int, Action<float>>();
			// Keys are substate ids and values are the enter functions that SwitchToSubstate calls
			// with the current time. An id missing here, such as -1, is entered with no work done.
			bonusEnterFuncs.Add(123, EnterWildMultiplierIntroSubstate);
			bonusEnterFuncs.Add(223, EnterGoldDiceRollSubstate);
			bonusEnterFuncs.Add(323, EnterDiceRollSubstate);
			bonusEnterFuncs.Add(325, EnterDiceOutroSubstate);
			
			bonusUpdateFuncs = new Dictionary<int, Action>();
			bonusUpdateFuncs.Add(123, UpdateWildMultiplierIntroSubstate);
			bonusUpdateFuncs.Add(223, UpdateDiceRollSubstate);
			bonusUpdateFuncs.Add(323, UpdateDiceRollSubstate);
			bonusUpdateFuncs.Add(325, UpdateDiceOutroSubstate);
			
			bonusExitFuncs = new Dictionary<int, Action<float>>();
			
			// Fills the pip-layer lookup used by DisableAppropriatePipLayers. It must run before
			// any die face is set.
			SetupDiceLayerConfigurations();
			
			_points_DiceLandingPositions = new List<PhantomPoint>();
			_symbolPositions_WildSymbolPosition = new List<SlotSymbolPosition>();
			_list_bonusSymbolReels = new List<int>();
			_ints_BonusSymbolReelLandingOrder = new List<int>();
			
			_iCurrentFreeSpinMusicIndex = 0;
			
			_iDiceRolls = new int[5];
		}
		
		protected override void InitCoords()
		{
			base.InitCoords();
			
			_rects_Reels = new List<PhantomRect>();
			_rects_Reels.Add(_assetMap_Game.Coords.GetRect(29));
			_rects_Reels.Add(_assetMap_Game.Coords.GetRect(28));
			_rects_Reels.Add(_assetMap_Game.Coords.GetRect(27));
			_rects_Reels.Add(_assetMap_Game.Coords.GetRect(26));
			_rects_Reels.Add(_assetMap_Game.Coords.GetRect(25));
		}

		public override void InitInfotexts()
		{
			base.InitInfotexts();
			
			_int_InfotextSpinCount = 0;
			_int_InfotextIndexTracker = 0;
			// infotextA starts fully visible and infotextB hidden, both at the same coordinate, so
			// SwitchInfoText only needs to cross-fade them.
			_sprites_Infotext = new PhantomSprite[2];
			_sprites_Infotext[0] = _assetMap_Game.CreateSprite("infotextA", 2, _assetMap_Game.Coords.GetMidPoint(24), 1f);
			_sprites_Infotext[1] = _assetMap_Game.CreateSprite("infotextB", 2, _assetMap_Game.Coords.GetMidPoint(24), 0f);
		}
		
		private void HandleUpdateInfoText(SlotEvent e)
		{
			// Runs on each SPIN_ENDED event. On every third spin it marks a switch and resets the
			// counter to 0.
			_int_InfotextSpinCount++;
			
			if(_int_InfotextSpinCount == 3)
			{
				_bSwitchingInfotext = true;
				// While the wild multiplier is about to play, the visible cross-fade is skipped.
				// EnterWildMultiplierIntroSubstate reads _bSwitchingInfotext and advances the
				// index itself.
				if(!_bShouldDoWildMultiplier)
				{
					SwitchInfoText();	
				}
				_int_InfotextSpinCount = 0;
			}
		}
		
		private void UpdateInfotextIndex()
		{
			// With two sprites the index goes 0, 1, 0 and so on.
			_int_InfotextIndexTracker = (_int_InfotextIndexTracker + 1) % _sprites_Infotext.Length;
		}
		
		protected virtual void SwitchInfoText()
		{
			// Both fades start at the same moment and last 500 ms, so the old text fades out while
			// the new one fades in.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			_sprites_Infotext[_int_InfotextIndexTracker].QueueFade(fCurrentTime, 1f, 0f, 500);
			
			UpdateInfotextIndex();
			
			_sprites_Infotext[_int_InfotextIndexTracker].QueueFade(fCurrentTime, 0f, 1f, 500);
		}
		
		public override	void AddSlotEventListeners ()
		{
			base.AddSlotEventListeners();
			
			// Adds the infotext and payout handlers. It also swaps the base DO_CASHOUT handler for
			// HandleCashOut, which ignores cash-out while the big win is turning off. Removal
			// happens before the add so only one handler is active.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleUpdateInfoText);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandlePayoutFinished);
			
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DO_CASHOUT, HandleDoCashout);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DO_CASHOUT, HandleCashOut);
		}
		
		public override	void RemoveSlotEventListeners ()
		{
			base.RemoveSlotEventListeners();
			
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_ENDED, HandleUpdateInfoText);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandlePayoutFinished);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DO_CASHOUT, HandleCashOut);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			// The loader has to be attached before InitMathVars, which prepares the math model's
			// values from it.
			mathModel = new YahtzeeShakeItMathModel();
			mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
			mathModel.InitMathVars();
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			YahtzeeShakeItSlotCelebrations pSlotCelebrations = new YahtzeeShakeItSlotCelebrations (_assetMap_Game, pSprite_BlackBox, ShowAsCash);
			pSlotCelebrationManager = pSlotCelebrations;
			// Configures the game's celebration manager: 135 ms free-spin music fade-in, no bangup
			// index change by bet level, a 500 ms bangup fade-out and looping bangups.
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(135f);
			pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			pSlotCelebrationManager.InitBaseSamples(_assetMap_Game.samples_Bangups,_assetMap_Game.samples_Stingers);
			pSlotCelebrationManager.SetBangupFadeOutDuration(500f);
			pSlotCelebrationManager.SetDoesBangupLoop(true);
			(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).BigWinShouldBangup = true;
			
			// Two celebration thresholds, at 0 and 20. A single big-win particle system is
			// registered for level 1.
			pSlotCelebrations.SetThreshold (0, 0f);
			pSlotCelebrations.SetThreshold (1, 20f);
			
			
			pSlotCelebrations.AddMainParticleSystem(_assetMap_Game.GetParticleSystem("BigWin"), 1);
			pSlotCelebrations.SetBetPerLine(m_iBetPerLine);
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			_point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(1);
			
			_sprite_BonusDummyAction = new PhantomSprite();
			_sprite_SoundHandler = new PhantomSprite();
			_sprite_AmbientControllerSprite = new PhantomSprite();
			// A fade level of 0 keeps this timer sprite invisible; it only carries queued dummy
			// actions.
			_sprite_AmbientControllerSprite.SetFadeLevel(0f);
			_sprite_MovieDummyTimer = new PhantomSprite();

			_aeComp_BKG = new AnimatingAEComposition[2];
			
			// The same background composition is used twice. The second copy is cloned so each can
			// hold its own tint on layers 0 to 4: blue for reel set 0 and red for reel set 1.
			_aeComp_BKG[0] = _assetMap_Game.GetAeComposition(_assetMap_Game.string_BKG_BG);
			PhantomColor colorBase0 = new PhantomColor(0f, 0f, 1f, 1f);
			_aeComp_BKG[0].SetColorForLayer(4, colorBase0);
			_aeComp_BKG[0].SetColorForLayer(3, colorBase0);
			_aeComp_BKG[0].SetColorForLayer(2, colorBase0);
			_aeComp_BKG[0].SetColorForLayer(1, colorBase0);
			_aeComp_BKG[0].SetColorForLayer(0, colorBase0);
			
			_aeComp_BKG[1] = _assetMap_Game.GetAeComposition(_assetMap_Game.string_BKG_BG).Clone();
			PhantomColor colorBase1 = new PhantomColor(1f, 0f, 0f, 1f);
			_aeComp_BKG[1].SetColorForLayer(4, colorBase1);
			_aeComp_BKG[1].SetColorForLayer(3, colorBase1);
			_aeComp_BKG[1].SetColorForLayer(2, colorBase1);
			_aeComp_BKG[1].SetColorForLayer(1, colorBase1);
			_aeComp_BKG[1].SetColorForLayer(0, colorBase1);
			
			_sprite_ReelFrame = _assetMap_Game.CreateSprite(_assetMap_Game.string_ReelFrame, 0, _assetMap_Game.Coords.GetMidPoint(1), 1f);
			
			_sprite_BonusDummyAction = new PhantomSprite();
			
			// A coloured box stretched 40 by 20 and starting fully transparent. The trigger and
			// tally sequences fade it to 0.5 to dim the screen.
			_sprite_BlackBackground = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, GetScreenCenter(), 0f);
			_sprite_BlackBackground.SetYScale(20f);
			_sprite_BlackBackground.SetXScale(40f);

			_sprite_MainPanel = _assetMap_Game.CreateSprite("MainPanel_Animation", 0, GetScreenCenter(), 0f);
			
			_sprite_WheelTimer = new PhantomSprite();
			
			_renderTransform_WildMultiplierDice = new RenderTransform();
			_renderTransform_WildMultiplierDice.globalScale = 0.44f;
			
			_aeComps_LandedDice = _assetMap_Game.GetLandedDiceAnimations();
			
			_sprite_WildMultBridgeEnter = _assetMap_Game.CreateSprite("WildMulti_Enter", 0, GetScreenCenter(), 1f);
			_assetMap_Game.AttachEFX(_sprite_WildMultBridgeEnter.GetAEComp(), 1, "ATTACH_WildMulti_Enter", true, true, false, false);
			
			_sprite_WildMultDiceEnter = _assetMap_Game.CreateSprite("WildMulti_DiceEnter", 0, GetScreenCenter(), 0f);
			_assetMap_Game.AttachEFX(_sprite_WildMultDiceEnter.GetAEComp(), 3, "ATTACH_WildMulti_Dice", true, true, false, false);
			_assetMap_Game.AttachEFX(_sprite_WildMultDiceEnter.GetAEComp(), 1, "ATTACH_WildMulti_Dice", true, true, false, false);
			
			_sprite_WildMultPlusSign = _assetMap_Game.CreateSprite("WildMulti_Plus", 0, _assetMap_Game.Coords.GetMidPoint(59), 0f);
			
			_sprite_WildMultMultiplierNumber = _assetMap_Game.CreateSprite("WildMulti_Multi", 0, GetScreenCenter(), 0f);
			
			// The font sprite replaces layer 0 of the multiplier-number composition, so the "Nx"
			// text animates with it. Its width is limited to that of coord rect 23.
			_sprite_WildMultiplierFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_CommonFont, new PhantomPoint(), 1f, string.Empty, _assetMap_Game.Coords.GetRect(23).w);	
			_sprite_WildMultMultiplierNumber.GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprite_WildMultiplierFont);
			
			_sprite_WildMultBridgeExit = _assetMap_Game.CreateSprite("WildMulti_Exit", 0, GetScreenCenter(), 0f);
			
			_sprite_WildMultiplierTextParticle = _assetMap_Game.CreateSprite("WildMulti_Multi", 1, new PhantomPoint(), 1f);
			
			_sprite_WildMultiplierBridgeExitParticle = _assetMap_Game.CreateSprite("WildMulti_Exit", 1, GetScreenCenter(), 1f);
			
			_sprite_TransitionParticle = _assetMap_Game.CreateSprite("Trans_Stars", 1, GetScreenCenter(), 1f);
			
			_dict_ReelIdToBonusSymbolLandingAnimation = new Dictionary<int, PhantomSprite>();
			// Bonus landing animations exist for reels 0, 2 and 4 only. Each starts hidden and is
			// moved onto the landed symbol when used.
			_dict_ReelIdToBonusSymbolLandingAnimation.Add(0, _assetMap_Game.CreateSprite("BG_Sym_Bonus_Hit", 0, new PhantomPoint(), 0f));
			_dict_ReelIdToBonusSymbolLandingAnimation.Add(2, _assetMap_Game.CreateSprite("BG_Sym_Bonus_Hit", 0, new PhantomPoint(), 0f));
			_dict_ReelIdToBonusSymbolLandingAnimation.Add(4, _assetMap_Game.CreateSprite("BG_Sym_Bonus_Hit", 0, new PhantomPoint(), 0f));
			
			_dict_ReelIdToBonusSymbol = new Dictionary<int, HydraSymbol>();
			
			_sprite_BonusTriggeredIntro = _assetMap_Game.CreateSprite("Bonus_Trigger_Intro", 0, GetScreenCenter(), 0f);
			PhantomColor colorBlack = new PhantomColor(0.0f, 0.0f, 0.0f, 1f);
			// Layer 0 of the intro, the looping animation and the exit animation is tinted black.
			_sprite_BonusTriggeredIntro.GetAEComp().SetColorForLayer(0, colorBlack);
			_sprite_BonusTriggeredIntroOverlay = _assetMap_Game.CreateSprite("Bonus_Trigger_IntroOverlay", 0, GetScreenCenter(), 0f);
			
			_sprite_BonusTriggeredAni = _assetMap_Game.CreateSprite("Bonus_Trigger_Ani", 0, GetScreenCenter(), 0f);
			_sprite_BonusTriggeredAni.GetAEComp().SetColorForLayer(0, colorBlack);
			_sprite_BonusTriggeredExit = _assetMap_Game.CreateSprite("Bonus_Trigger_Exit", 0, GetScreenCenter(), 0f);
			_sprite_BonusTriggeredExit.GetAEComp().SetColorForLayer(0, colorBlack);
			
			_sprite_Bonus_BKG = _assetMap_Game.CreateSprite("Bonus_Bkg", 0, _point_CenterScreen, 0f);
			_sprite_Bonus_Ambient = _assetMap_Game.CreateSprite("Bonus_Blue", 1, _point_CenterScreen, 0f);
			_sprite_Bonus_JackpotMeter = _assetMap_Game.CreateSprite("Bonus_Jackpots", 0, _point_CenterScreen, 0f);
			
			PhantomRect rectForJackpotFont = _assetMap_Game.Coords.GetRect(45);
			// Font used for the progressive value on the jackpot meter, fitted to the width of
			// rect 45 and squashed to 0.4 height.
			_sprite_Bonus_JackpotFont = _assetMap_Game.CreateSprite("BigWin_Font_", 4, rectForJackpotFont.Center(), 0f);
			_sprite_Bonus_JackpotFont.SetDrawWithinWidth(rectForJackpotFont.w);
			_sprite_Bonus_JackpotFont.SetYScale(0.4f);
			
			_sprites_Dice_Lock = new PhantomSprite[5];
			_sprites_Bonus_Dice = new PhantomSprite[5];
			_sprites_Bonus_Dice_Roll = new PhantomSprite[2];
						
			// Index 0 is the white roll animation and index 1 the gold one. Both loop and play
			// their attached layers together, so per-die particles move with the roll.
			for(int i = 0; i < 2; i++)
			{
				_sprites_Bonus_Dice_Roll[i] = _assetMap_Game.CreateSprite("Bonus_Dice_Rolls", 0, _point_CenterScreen, 0f);
				_sprites_Bonus_Dice_Roll[i].GetAEComp().SetLoopFlag(true);
				_sprites_Bonus_Dice_Roll[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			}

			for(int i = 0; i < 5; i++)
			{
				// For each die, the lock and pop-in sprites sit at that die's coordinate.
				PhantomPoint dicePoint = _assetMap_Game.Coords.GetMidPoint(YahtzeeShakeItSlotEnums.COORDS_Dice[i]);
				_sprites_Dice_Lock[i] = _assetMap_Game.CreateSprite("Bonus_Dice_LockIn", 0, dicePoint, 0f);
				_sprites_Bonus_Dice[i] = _assetMap_Game.CreateSprite("Bonus_Dice_PopIn", 0, dicePoint, 0f);
				
				PhantomSprite sprite_AttachedParticleWhite = _assetMap_Game.CreateSprite("ATTACH_Dice", 1, _point_CenterScreen, 1f);
				sprite_AttachedParticleWhite.GetParticleSystem().bKillOnStop = true;
				
				PhantomSprite sprite_AttachedParticleGold = _assetMap_Game.CreateSprite("ATTACH_DiceGold", 1, _point_CenterScreen, 1f);
				sprite_AttachedParticleGold.GetParticleSystem().bKillOnStop = true;
				
				// Layer i of each roll composition is replaced by die i's white or gold particle.
				// RollDice turns layer i on and off to show or hide the roll effect for die i
				// only.
				_sprites_Bonus_Dice_Roll[0].GetAEComp().ReplaceLayerWithPhantomSprite(i, sprite_AttachedParticleWhite);
				_sprites_Bonus_Dice_Roll[1].GetAEComp().ReplaceLayerWithPhantomSprite(i, sprite_AttachedParticleGold);
			}
			
			// The touch area uses coord rect 1 and has no images. It starts disabled;
			// UpdateDiceRollSubstate enables it once the cup is shown and nothing else is queued.
			_button_TouchToRoll = new HydraPhantomButton(_assetMap_Game.Coords.GetRect(1), _assetMap_Game.Coords.GetMidPoint(1), null, null, null, null);
			_button_TouchToRoll.buttonEventHandler = HandleUserPress;
			_button_TouchToRoll.SetEnabled(false);
			
			_sprite_PressCup = _assetMap_Game.CreateSprite("Bonus_PressCup", 0, _point_CenterScreen, 0f);
			// Layer 12 of the press-cup animation is tinted with the cup colour from the enums.
			_sprite_PressCup.GetAEComp().SetColorForLayer(12, YahtzeeShakeItSlotEnums.COLOR_CUP);
			
			_sprite_ShakeCup = _assetMap_Game.CreateSprite("Bonus_PressCup_Shake", 0, _point_CenterScreen, 0f);
			
			_sprite_ShakeCup_Dice = _assetMap_Game.CreateSprite("ATTACH_PressCup_Dice", 1, new PhantomPoint(), 1f);
			_sprite_ShakeCup_Dice.GetParticleSystem().bKillOnStop = true;
			
			// The dice particle sprite is placed into layer 0 of the shake animation.
			// StartDiceRoll stops it when the shake ends.
			_sprite_ShakeCup.GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprite_ShakeCup_Dice);
			_sprite_ShakeCup.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			
			_particleSystem_RedBonus = _assetMap_Game.GetParticleSystem("Bonus_Red");
			_particleSystem_BlueBonus = _assetMap_Game.GetParticleSystem("Bonus_Blue");
			
			_sprite_MainPanel = _assetMap_Game.CreateSprite("MainPanel_Animation", 0, _assetMap_Game.Coords.GetMidPoint(51), 0f);
			_sprite_MainPanelText = _assetMap_Game.CreateSprite("MainPanel_Text", 0, _point_CenterScreen, 0f);

			_spriteFont_FreeGamesTally = _assetMap_Game.CreateSprite("Common_Font_", 4, _assetMap_Game.Coords.GetMidPoint(31), 0f);
			_spriteFont_Large = _assetMap_Game.CreateSprite("Large_Font_", 4, new PhantomPoint(), 0f);
			_spriteFont_Large.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_CENTER);
			_spriteFont_YellowFreeSpins = _assetMap_Game.CreateSprite("Yellow_Font_", 4, new PhantomPoint(), 0f);
			_spriteFont_YellowFreeSpins.SetText("FREE SPINS");
			_spriteFont_YellowAwarded = _assetMap_Game.CreateSprite("Yellow_Font_", 4, new PhantomPoint(), 0f);
			_spriteFont_YellowAwarded.SetText("AWARDED");
			_spriteFont_YellowAdditional = _assetMap_Game.CreateSprite("Yellow_Font_", 4, new PhantomPoint(), 0f);
			_spriteFont_YellowAdditional.SetText("ADDITIONAL");
			_spriteFont_YellowBonus = _assetMap_Game.CreateSprite("Yellow_Font_", 4, _assetMap_Game.Coords.GetMidPoint(40), 0f);
			_spriteFont_YellowBonus.SetText("BONUS");
			_spriteFont_JackpotFreeSpins = _assetMap_Game.CreateSprite("White_Font_", 4, _assetMap_Game.Coords.GetMidPoint(42), 0f);
			PhantomRect rectForNumberFreeSpinsFont = _assetMap_Game.Coords.GetRect(42);
			_spriteFont_JackpotFreeSpins.SetDrawWithinWidth(rectForNumberFreeSpinsFont.w);
			_spriteFont_JackpotTotal = _assetMap_Game.CreateSprite("White_Font_", 4, _assetMap_Game.Coords.GetMidPoint(43), 0f);
			PhantomRect rectForTotalFont = _assetMap_Game.Coords.GetRect(43);
			_spriteFont_JackpotTotal.SetDrawWithinWidth(rectForTotalFont.w);
		}
		
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			
			// The reel-spin track loops from start-up and the bangups start with it.
			// StopAllAmbientSounds stops both.
			_assetMap_Game.sample_YAHTZEE_REELSPINS.Loop();
			
			(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).StartBangups();
			
			_points_WildMultiplierDiceLandingPoints = new PhantomPoint[2];
			// The first wild-multiplier die lands at coord 61 and the second at coord 60.
			// UpdateWildMultiplierIntroSubstate appends them in that order.
			_points_WildMultiplierDiceLandingPoints[0] = _assetMap_Game.Coords.GetMidPoint(61);
			_points_WildMultiplierDiceLandingPoints[1] = _assetMap_Game.Coords.GetMidPoint(60);
			
			// Each picker's range is the length of its sample array, so the index it returns is
			// always a valid element.
			random_TouchDialog = new RandomWithoutRepeat(0, _assetMap_Game.sample_NR_TOUCH_THE_CUP.Length);
			random_FreeSpinDialog = new RandomWithoutRepeat(0, _assetMap_Game.sample_NR_FREE_SPINS.Length);
			random_AdditionalFreeSpinDialog = new RandomWithoutRepeat(0, _assetMap_Game.samples_NR_MORE_FREESPINS.Length);
		}
		
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			
			// The paychart magnifier draws inside coord rect 58.
			m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(58));
		}
		
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			
			// These paychart navigation handlers play element 1 of the matching help sound arrays
			// after the base handling.
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}
		
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();

			// Every symbol gets its pay from the math model by index, with render behaviour turned
			// off. Symbol 0 is then made wild. Symbol 10 is made a non-wild bonus and scatter
			// symbol with render behaviour turned on.
			_symbols_Game = _assetMap_Game.CreateSymbolList(0);
			
			for(int i = 0; i < _symbols_Game.Length; i++)
			{
				_symbols_Game[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				
				_symbols_Game[i].SetRenderBehavior(false, false);
			}
			
			_symbols_Game[0].SetWildBehavior(true, true);
			_symbols_Game[10].SetWildBehavior(false, false);
			_symbols_Game[10].SetIsBonusSymbol(true);
			_symbols_Game[10].SetRenderBehavior(true, true);
			_symbols_Game[10].SetIsBonusSymbol(true);
			_symbols_Game[10].SetIsScatterSymbol(true);
		}
		
		protected override void InitReelSets()
		{
			base.InitReelSets();
			
			CreatePaylineRenderer();
			// Builds two reel sets in order 0 then 1, each with its own reel probabilities.
			// InitReelSet appends them, so list position equals reel set id.
			for(int iReelSetID = 0; iReelSetID < 2; iReelSetID++)
			{
					InitReelSet(iReelSetID, m_iBetPerLine, _symbols_Game, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((YahtzeeShakeItMathModel)mathModel).GetReelProbsForSet(iReelSetID));
			}
		}
		
		private HydraPaylineRenderer CreatePaylineRenderer()
		{
			// Creates the renderer only once. Its clip rect is rect 29 with its width multiplied
			// by 5, covering five reel widths from reel 29's origin.
			if(paylineRenderer == null)
			{
				PhantomRect rectOnePayreel = _assetMap_Game.Coords.GetRect(29);
				rectOnePayreel.w *= 5f;
	
				paylineRenderer = new YahtzeeShakeItPaylineRenderer(_assetMap_Game.aeComps_Symbols, null, CreatePayBoxAnimations(), null, null);
				(paylineRenderer as YahtzeeShakeItPaylineRenderer).ClipRect = rectOnePayreel;
				(paylineRenderer as YahtzeeShakeItPaylineRenderer).SymbolRect = _assetMap_Game.Coords.GetRect(23);
			}
			return paylineRenderer as HydraPaylineRenderer;
		}
		
		private AnimatingAEComposition[] CreatePayBoxAnimations()
		{
			return _assetMap_Game.SetupPayboxAnimations();
		}
		
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Each set gets 5 reels of 4 visible rows with bounce, no wind-up and a shared stop
			// sound. Every landed reel goes to HandleReelLandedEvent, which stops the next reel.
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			int iReelNum;
			
			bool isMainReelSet = (reelSetID == 0);
			
			PhantomRect rectReel;
			HydraReelSet pSet = new HydraReelSet(ShowAsCash);
			pSet.SetNumberOfReels(5);
			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.SetReelSetID(reelSetID);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pSet.AttachPaylineShapes(paylines);
			pSet.AttachPaylineColors(paylineColors);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pSet.AttachPaylineRenderer(paylineRenderer as HydraPaylineRenderer); 

			for(iReelNum = 0; iReelNum < 5; iReelNum++)
			{
				rectReel = _assetMap_Game.Coords.GetRect(YahtzeeShakeItSlotEnums.COORDS_StandardReelRects[iReelNum]);
				int iNumberOfVisibleRowsForReel = 4;
				HydraSlotReel pYahtzeeShakeItReel = new HydraSlotReel(iReelNum, symbols, reelProbs[iReelNum], iNumberOfVisibleRowsForReel, rectReel);
				
				pYahtzeeShakeItReel.SetBounceEnabled(true);
				pYahtzeeShakeItReel.SetDoesReelWindUpBeforeSpinning(false);
				pYahtzeeShakeItReel.SetReelStopSound(_assetMap_Game.sample_reelstop4);
				
				pSet.Add(pYahtzeeShakeItReel);
			}
			
			// Only reel set 0 starts active, visible and broadcasting line info. SwitchReelSets
			// moves these three flags together.
			pSet.SetIsActive(isMainReelSet);
			pSet.SetIsVisible(isMainReelSet);
			pSet.SetDoBroadcastLineInfo(isMainReelSet);
			pSet.SetMathModel (mathModel as HydraPhantomMathModel);
			// Payout evaluation is turned off for this set, and multipliers come through
			// GetMultiplierForPayout.
			pSet.UsesPayoutEvaluator = false;
			pSet.Init ();
			pListReelSets.Add(pSet);
		}

		//-------------------------------------
		//Handling events
		//--------------------------------------
		protected override void StartPaylineCycling(int iSetID)
		{
			// When a wild multiplier fired on the same base spin that triggered free games, this
			// re-shows its "Nx" label at the saved wild position once payline cycling starts. It
			// then clears the flag so it shows only once.
			base.StartPaylineCycling(iSetID);
			
			if(!IsDoingFreeSpins)
			{
				if(_bWildMultiplierTriggeredBeforeFreeGames)
				{
					_sprite_WildMultiplierFont.SetText(_iWildMultiplierBeforeFreeSpinsValue + "x");
					_sprite_WildMultMultiplierNumber.SetMidPosition(_point_WildMultiplierBeforeFreeGamesNumberMidPoint);
					_sprite_WildMultMultiplierNumber.SetFadeLevel(1f);
					_sprite_WildMultMultiplierNumber.StartAnimation();
					_bWildMultiplierTriggeredBeforeFreeGames = false;
				}
			}
		}
		
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			(paylineRenderer as YahtzeeShakeItPaylineRenderer).IsPayboxVisible = false;
		}
		
		/// <summary>
		/// A base-game payout finishing restarts the 4-second ambient timer that later fades out
		/// the reel-spin music.
		/// </summary>
		private void HandlePayoutFinished(SlotEvent e)
		{
			if(!IsDoingFreeSpins)
			{
				bDummyActionQueued = false;
				_sprite_AmbientControllerSprite.ClearActionsQueue();
				_sprite_AmbientControllerSprite.QueueDummyAction(Time + 4000f, 0f);
				bDummyActionQueued = true;
			}
		}
		
		private void TurnOnBaseAmbientMusic()
		{
			// Ramps the reel-spin track from 0 to 100 volume over 100 ms.
			GetStoryboardMusicSample().SetFade(100f, 0, 100);
		}
		
		private void HandleCashOut(SlotEvent e)
		{
			// Cash-out requests are dropped while the big win celebration is turning off.
			// Otherwise the base cash-out handler runs.
			if(!(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).IsBigWinTurningOff())
			{
				HandleDoCashout(e);
			}
		}
		
		protected override void HandleWinningSpin (long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);
			
			// On a base-game win the reel-spin music is brought back up, unless a big win is
			// playing. In that case _bDoingBigWin defers the ambient fade timer to
			// UpdateGameObjects.
			if(!IsDoingFreeSpins)
			{
				if(!(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).IsPlayingBigWin)
				{
					StartStoryboardMusic(100f);
				}
				else
				{
					_bDoingBigWin = true;
				}
			}
		}
		
		protected override void HandleLosingSpin()
		{
			base.HandleLosingSpin();
			
			if(!IsDoingFreeSpins)
			{
				// A losing base spin also restarts the 4-second ambient fade timer.
				bDummyActionQueued = false;
				_sprite_AmbientControllerSprite.ClearActionsQueue();
				_sprite_AmbientControllerSprite.QueueDummyAction(Time + 4000f, 0f);
				bDummyActionQueued = true;
			}
		}
		
		public override	void HandleSpinStarted (SlotEvent e)
		{
			base.HandleSpinStarted(e);
		}

		public override	void HandleSpinEnded (SlotEvent e)
		{
			base.HandleSpinEnded(e);
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			// Clears every per-spin record before the next spin: the multiplier state and label,
			// dice landing points, hidden bonus symbols, bonus reel list, landing order, and
			// retrigger, chance and natural-roll flags.
			if(_bShouldDoWildMultiplier)
			{
				_bShouldDoWildMultiplier = false;
			}
			_sprite_WildMultMultiplierNumber.StopAnimation();
			_sprite_WildMultMultiplierNumber.SetFadeLevel(0f);
			_bSwitchingInfotext = false;
			_points_DiceLandingPositions.Clear();
			_dict_ReelIdToBonusSymbol.Clear();
			_list_bonusSymbolReels.Clear();
			_ints_BonusSymbolReelLandingOrder.Clear();
			_iCurrentBonusSymbolIndex = 0;
			_iNumberBonusSymbolsLandedSoFar = 0;
			_bIsRetrigger = false;
			_bIsChance = false;
			_bIsNaturalYahtzee = false;
			
			// During free spins any leftover dim overlay is removed. In the base game a running
			// big win is killed and the normal win tables are restored, undoing the zeroed tables
			// set after a dice bonus or free spins.
			if(IsDoingFreeSpins)
			{
				if(_sprite_BlackBackground.GetFadeLevel() > 0f)
				{
					_sprite_BlackBackground.SetFadeLevel(0f);
				} 
			}
			else
			{
				if((pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).BigWinInProgress)
				{
					(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).KillBigWin();
				}
				
				_bDoingBigWin = false;
				(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).BigWinShouldBangup = true;
				pSlotCelebrationManager.SetWinAmountsAndCountupDurations(iWinAmounts, fCountupDurations);
			}
		}
		
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			
			HydraReelSet pCurrentReelSet = GetCurrentReelSet();
			// The tester toggle or pickem forces the multiplier. Otherwise the math model decides,
			// with the free-spins state passed in.
			_bShouldDoWildMultiplier = _bCheatWildMultiplierCheatOn || _bCheatWildMultiplierUsingPickem ? true : ((YahtzeeShakeItMathModel)mathModel).ShouldWeDoMultiplierBonus(IsDoingFreeSpins);
			if(_bShouldDoWildMultiplier)
			{
				bool bFoundAThreeOfAKindWild = false;
				// The dummy paylines for the current bet are scanned for winning symbols with
				// index 0, the wild. Each such position is stored for InitWildMultiplierBonus, and
				// without one the multiplier is cancelled.
				PhantomArrayList<WinningLineInfo> pLines = pCurrentReelSet.GetDummyPaylines((GetTotalBetAmount(false)), m_iBetPerLine, IsDoingFreeSpins);
				for(int i = 0; i < pLines.Size(); i++)
				{
					WinningLineInfo pLine = pLines.At(i);
					PhantomArrayList<HydraSymbol> pSymbols = pLine.GetSymbolsInPayline();
					for(int j = 0; j < pLine.winningSymbolCount; j++)
					{
						if(pSymbols.At(j).GetIndex() == 0)
						{
							_symbolPositions_WildSymbolPosition.Add(pSymbols.At(j).SymbolPosition);
							bFoundAThreeOfAKindWild = true;
						}
					}
				}
				
				if(!bFoundAThreeOfAKindWild)
				{
					_bShouldDoWildMultiplier = false;
				}
			}
			
			// Rows are checked from 1 to 4 on each of the five reels. The break makes each reel
			// appear once however many bonus symbols it shows.
			for(int i = 0; i < 5; i++)
			{
				for(int j = 1; j <= 4; j++)
				{
					if(pCurrentReelSet.GetHydraSymbolImage(i, j).IsBonusSymbol())
					{
						_list_bonusSymbolReels.Add(i);
						break;
					}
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
			// Collectables are set up for both reel sets with the values shown.
			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 2);
		}
		
		//----
		//Handling bonus related events
		//---
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			// Makes every bonus symbol hidden during landing visible again and hides its landing
			// animation. Layer 3 is reset to the red colour so the next landing starts red before
			// ColorSwapOnBonusSymbol turns it black.
			foreach (int i in _dict_ReelIdToBonusSymbol.Keys)
			{
				_dict_ReelIdToBonusSymbol[i].SetVisibility(true);
				_dict_ReelIdToBonusSymbolLandingAnimation[i].SetFadeLevel(0f);
				_dict_ReelIdToBonusSymbolLandingAnimation[i].GetAEComp().SetColorForLayer(3, new PhantomColor(0.99607843f, 0.25882354f, 0.25882354f, 1f));
			}
		
			// The multiplier bonus is queued first, and its dice and total are worked out now.
			// This way _iTotalMultiplier is known before any free-spins decision below.
			if(_bShouldDoWildMultiplier)
			{
				AddBonusIDToQueue(0, theQueue);
				SetupWildMultiplierValues();
			}
			
			// Two or more reels with bonus symbols start free spins in the base game, or add spins
			// during free spins.
			if(_list_bonusSymbolReels.Count > 1)
			{
				if(!IsDoingFreeSpins)
				{
					if(_bShouldDoWildMultiplier)
					{
						// If the multiplier also fired, its value is kept so StartPaylineCycling
						// can show it again later. The free-spin win offset is then set in
						// InitWildMultiplierBonus rather than here.
						_bWildMultiplierTriggeredBeforeFreeGames = true;
						_iWildMultiplierBeforeFreeSpinsValue = _iTotalMultiplier;
					}
					else
					{
						SetFreeSpinWinOffset();
					}
					AddFreeSpinsToQueue(theQueue);
				}
				else
				{
					// A retrigger queues only the dice bonus, id 5. There is no transition movie,
					// and EnterDiceOutroSubstate adds the won spins to the running count.
					AddRetriggerToQueue(theQueue);
				}
			}
		}
		
		private BonusInformation AddBonusIDToQueue(int iBonusID, PhantomArrayList<BonusInformation> theQueue, bool bPushFront = false)
		{
			// Builds a plain bonus task with no triggered text, no remaining-spins text, no
			// payline info and no timing. The id is what InitBonus and UpdateBonus switch on.
			BonusInformation pInfo = new BonusInformation();
			pInfo.bNeedToShowTriggeredText = false;
			pInfo.bNeedToShowFreeSpinsRemainText = false;
			pInfo.bNeedsToShowPaylineInfo = false;
			pInfo.iUniqueID = iBonusID;
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			
			// Push-front puts the task at the head of the queue so it runs next. The default
			// appends it through the base AddBonusToQueue.
			if(bPushFront)
			{
				AddPrePayBonusToQueue (pInfo, theQueue);
			}
			else
			{
				AddBonusToQueue(pInfo, theQueue);
			}
			return pInfo;
		}
		
		public virtual void AddPrePayBonusToQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
		{
			pQueue.PushFront(bonusInfo);
		}
		
		private void SetupWildMultiplierValues()
		{
			// Two dice are rolled, from the pickem list or the math model. Each result is shown on
			// its landed-dice composition using the white pip layers.
			int[] iDiceWildRolls = new int[2];
			
			for(int i = 0; i < 2; i++)
			{
				int iRollForDie;
				if (_bCheatWildMultiplierUsingPickem)
				{
					iRollForDie = _cheatWildMultiplierDiceRolls[i];
				}
				else
				{
					iRollForDie = ((YahtzeeShakeItMathModel)mathModel).GetRollOfDie();	
				}
				iDiceWildRolls[i] = iRollForDie;
				DisableAppropriatePipLayers(_aeComps_LandedDice[i], 0, iRollForDie);
			}
		
			if (_bCheatWildMultiplierUsingPickem)
			{
				_bWildMultiplierShouldAdd = _bCheatWildMultiplierShouldAdd;
				// A pickem choice applies to one trigger only: the reset clears the picks and
				// turns the pickem flag off again.
				WildMultiplierReset(new ButtonEvent());
			}
			else
			{
				_bWildMultiplierShouldAdd = ((YahtzeeShakeItMathModel)mathModel).GetAddOrMultiply(IsDoingFreeSpins);	
			}
			
			// Multiply mode spins 150 ms longer than add mode.
			_fTotalTimeToRotate = _bWildMultiplierShouldAdd ? 4500f : 4650f;
			
			// Examples: rolls 3 and 4 give 7 when adding and 12 when multiplying, while 1 and 1
			// give 11 in either mode.
			if(iDiceWildRolls[0] == 1 && iDiceWildRolls[1] == 1)
			{
				_iTotalMultiplier = 11;
			}
			else if(_bWildMultiplierShouldAdd)
			{
				_iTotalMultiplier = iDiceWildRolls[0] + iDiceWildRolls[1];	
			}
			else
			{
				_iTotalMultiplier = iDiceWildRolls[0] * iDiceWildRolls[1];
			}
		}
		
		private void AddFreeSpinsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Builds the bonus-symbol line without adding it to the reel set. It is kept in
			// _line_BonusSymbols for SetTriggeredBonusSymbolsToAnimate.
			AddWinningLinesForBonus(GetCurrentReelSet(), false);
			
			// Queues the trigger transition, id 1, shown for 1000 ms (5 ms with insta spins),
			// followed by the dice bonus, id 5.
			BonusInformation pInfo = AddBonusIDToQueue(1, theQueue);
			pInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 5f : 1000f;
		
			AddBonusIDToQueue(5, theQueue);
		}
		
		private void AddRetriggerToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			_bIsRetrigger = true;
			
			AddBonusIDToQueue(5, theQueue);
		}
		
		/// <summary>
		/// Collects every visible bonus symbol on the given set into a BONUS-type line. The line
		/// keeps the positions of interest, the count and the reel set id, and the last bonus
		/// symbol found becomes its winning symbol. When asked, it is also added to the reel set's
		/// winning lines.
		/// </summary>
		private WinningLineInfo AddWinningLinesForBonus(HydraReelSet reelSet, bool bAddToReelSet)
		{
			PhantomArrayList<HydraSymbol> tempWinningSymbols = new PhantomArrayList<HydraSymbol>();
			
			HydraSymbol tempWinningSymbol = null;
			_line_BonusSymbols = new WinningLineInfo();
			_line_BonusSymbols.winningLineType = WinningLineTypes.BONUS;
			
			for(int i = 0; i < reelSet.GetNumberOfReels(); i++)
			{
				for(int j = 1; j < reelSet.GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					tempWinningSymbol = reelSet.GetHydraSymbolImage(i, j);
					if(tempWinningSymbol.IsBonusSymbol())
					{
						_line_BonusSymbols.AddSymbolOfInterest(i, j);
						_line_BonusSymbols.SetWinningHydraSymbol(tempWinningSymbol);
						tempWinningSymbols.Add(tempWinningSymbol);
					}
				}
			}
			
			_line_BonusSymbols.winningSymbolCount = tempWinningSymbols.Size();
			_line_BonusSymbols.SetSymbolsInPayline(tempWinningSymbols);
			_line_BonusSymbols.iReelSet = reelSet.GetReelSetID();
			
			if(bAddToReelSet)
			{
				reelSet.AddWinningLine(_line_BonusSymbols);
			}
			return _line_BonusSymbols;
		}
		
		protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
		{
			// Works from _line_BonusSymbols, not the passed line. The passed line is only used for
			// its reel set id and the null check.
			if(line == null)
			{
				return;
			}
			
			// Make sure this isn't an scfg test spin, since we can just explicitly start our features automatically.
			if (!bInstaSpinsEnabled)
			{
				// Animation and sound play only while the base reel set is active.
				if(iCurrentReelSet == 0)
				{
					pListReelSets[line.iReelSet].CreatePayline(_line_BonusSymbols);
					_line_BonusSymbols.SetAllWinningSymbolsToAnimate();
					PlayTriggeredFeatureSound(_line_BonusSymbols.GetWinningSymbol());
				}
			}

		}
		
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			// When the last free spin has been used, the tally screen, id 3, follows the pays.
			if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
				AddTallyBonusToQueue(theQueue);
			}
		}
		
		private void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pInfo = new BonusInformation();
			pInfo.bNeedToShowTriggeredText = false;
			pInfo.bNeedToShowFreeSpinsRemainText = false;
			pInfo.bNeedsToShowPaylineInfo = false;
			pInfo.iUniqueID = 3;
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.fTimeToShowTriggered = 0;
			pInfo.fTimeToTransitionOutOf = 0;
			
			AddBonusToQueue(pInfo, theQueue);
		}
		
		public override void InitBonus()
		{
			base.InitBonus();
			
			int iCurrentBonusID = GetCurrentBonusID();
			
			// Bonus ids: 0 wild multiplier, 1 trigger transition, 3 free-spins tally, 4 gold dice
			// substate, 5 white dice substate. Any other id resumes or finishes through
			// InitMyBonus.
			switch(iCurrentBonusID)
			{
				case 0:
					InitWildMultiplierBonus();
					break;
				
				case 1:
					InitFreeSpinsTransInBonus();
					break;
				
				case 3:
					InitFreeSpinsTallyBonus();
					break;
				
				case 4:
					SwitchToSubstate(223);
					break;	
				
				case 5:
					SwitchToSubstate(323);
					break;	
				
				default:
					InitMyBonus();
					break;
			}
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			int iCurrentBonusID = GetCurrentBonusID();
			
			// Ids 4 and 5 have no case here and fall to the default. The dice substate update
			// functions are therefore reached through UpdateMyBonuses.
			switch(iCurrentBonusID)
			{
				case 0:
					UpdateWildMultiplierBonus();
					break;
				
				case 1:
					UpdateFreeSpinsTransInBonus();
					break;
				
				case 3:
					UpdateFreeSpinsTallyBonus();
					break;
				
				default:
				{
					UpdateMyBonuses();
					break;
				}
			}
		}
		
		private void InitMyBonus()
		{
			// Re-enters the active substate, or hands control back to the payout flow when none is
			// active.
			if(iCurrentSubstate != -1)
			{
				SwitchToSubstate(iCurrentSubstate);
			}
			else
			{
				CheckPayoutStatus();
			}
		}
		
		private void UpdateMyBonuses()
		{
			if(iCurrentSubstate != -1)
			{
				// Indexes the update dictionary directly, so iCurrentSubstate has to be one of the
				// four registered ids or -1.
				bonusUpdateFuncs[iCurrentSubstate]();
			}
			else
			{
				CheckPayoutStatus();
			}
		}
		
		private void SwitchToSubstate(int nStateToBecome)
		{
			// The exit of the old substate and the enter of the new one share one timestamp.
			// Switching to -1 runs no enter function, and the next update then calls
			// CheckPayoutStatus.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			if(bonusExitFuncs.ContainsKey(iCurrentSubstate))
			{
				bonusExitFuncs[iCurrentSubstate](fCurrentTime);
			}
			
			iCurrentSubstate = nStateToBecome;
			
			if(bonusEnterFuncs.ContainsKey(iCurrentSubstate))
			{
				bonusEnterFuncs[iCurrentSubstate](fCurrentTime);
			}
		}
		
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			
			RenderGameLayers();
		}
		
		private void InitWildMultiplierBonus()
		{
			HydraReelSet pReelSet = GetCurrentReelSet();
			bool bHaveSetMultipliersAndPosition = false;
			_bFirstDiceLanded = false;
			_bSecondDiceLanded = false;
			// Every stored wild gets the total as both its wild-only and payline multiplier. The
			// first wild alone positions the "Nx" label and particle, and in the base game its
			// position is saved when free games were also triggered.
			foreach(SlotSymbolPosition pWildPos in _symbolPositions_WildSymbolPosition)
			{
				HydraSymbol wildSym = pReelSet.GetHydraSymbolImage(pWildPos.reel, pWildPos.row);
				wildSym.SetWildOnlyMultiplierBehavior(_iTotalMultiplier, false);
				wildSym.SetPaylineMultiplierBehavior(_iTotalMultiplier, false);
				if(!bHaveSetMultipliersAndPosition)
				{
					PhantomPoint wildSymMidPos = wildSym.GetMidPosition();
					_sprite_WildMultMultiplierNumber.SetMidPosition(wildSym.GetMidPosition());
					_sprite_WildMultiplierTextParticle.SetMidPosition(wildSym.GetMidPosition());
					_sprite_WildMultiplierFont.SetText(_iTotalMultiplier + "x");
					bHaveSetMultipliersAndPosition = true;
					
					if(!IsDoingFreeSpins)
					{
						if(_bWildMultiplierTriggeredBeforeFreeGames)
						{
							_point_WildMultiplierBeforeFreeGamesNumberMidPoint = new PhantomPoint(wildSymMidPos.x, wildSymMidPos.y);
						}
					}
				}
				
			}
			// The free-spin win offset deferred in AddPrePayBonusRoundsToQueue is applied here,
			// once the multiplier is in place on the wilds.
			if(_bWildMultiplierTriggeredBeforeFreeGames)
			{
				if(!IsDoingFreeSpins)
				{
					SetFreeSpinWinOffset();
				}
			}
			_symbolPositions_WildSymbolPosition.Clear();
			// The stored wild positions are cleared before the intro substate starts, so a later
			// spin cannot reuse them.
			SwitchToSubstate(123);
		}
		
		private void DisableAppropriatePipLayers(AnimatingAEComposition aeComp_Die, int diceColor, int diceRoll)
		{
			// Hides every dice layer in the enum list, then shows the base layer for the colour
			// and the pip layers for the roll. Example: white roll 3 shows layers 8, 6 and 4. A
			// roll outside 1 to 6 raises KeyNotFoundException.
			for(int i = 0; i < YahtzeeShakeItSlotEnums.LAYERS_Bonus_Dice_Disable.Length; i++)
			{
				aeComp_Die.SetLayerDisabled(YahtzeeShakeItSlotEnums.LAYERS_Bonus_Dice_Disable[i], true);
			}
			aeComp_Die.SetLayerDisabled(YahtzeeShakeItSlotEnums.LAYERS_Bonus_Dice[diceColor], false);
			List<int> layers = _dicts_DiceColorToDiceRollNumberToLayersToEnable[diceColor][diceRoll];
			for(int i = 0; i < layers.Count; i++)
			{
				aeComp_Die.SetLayerDisabled(layers[i], false);
			}
		}
		
		private void QueueDisableAppropriatePipLayers(PhantomSprite sprite_Die, float fTime, int diceColor, int diceRoll)
		{
			// Same as DisableAppropriatePipLayers but queued on a sprite at fTime, so a die
			// changes face exactly when its landing animation starts.
			for(int i = 0; i < YahtzeeShakeItSlotEnums.LAYERS_Bonus_Dice_Disable.Length; i++)
			{
				sprite_Die.QueueDisableAECompLayer(fTime, YahtzeeShakeItSlotEnums.LAYERS_Bonus_Dice_Disable[i], true);
			}
			sprite_Die.QueueDisableAECompLayer(fTime, YahtzeeShakeItSlotEnums.LAYERS_Bonus_Dice[diceColor], false);
			List<int> layers = _dicts_DiceColorToDiceRollNumberToLayersToEnable[diceColor][diceRoll];
			for(int i = 0; i < layers.Count; i++)
			{
				sprite_Die.QueueDisableAECompLayer(fTime, layers[i], false);
			}
		}
		
		private void UpdateWildMultiplierBonus()
		{
			UpdateMyBonuses();
		}
		
		private void EnterWildMultiplierIntroSubstate(float fTime)
		{
			// Builds the whole wild-multiplier timeline in one go, with fTime moving forward.
			// Bridge enter, then dice enter, then the spinning plus sign, the number reveal after
			// 4500 ms, a 1000 ms hold, the bridge exit and a 250 ms tail. The last dummy action
			// marks the end.
			float fTimeForStuff = 0f;
			float fTimeForMinorBufferSpacing = 250f;
			if(!IsDoingFreeSpins)
			{
				// Ducks the running music from 100 to 50 over 250 ms.
				// UpdateWildMultiplierIntroSubstate raises it back when the sequence ends.
				GetStoryboardMusicSample().SetFade(250f, 100, 50);
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_WILD_SEQUENCE_LONGER);
			}
			else
			{
				_assetMap_Game.samples_FreeSpinSamples[_iCurrentFreeSpinMusicIndex].SetFade(250f, 100, 50);
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_WILD_SEQUENCE_LONGER_BONUS);
			}
			
			// The visible infotext fades out at the start. If a switch was due this spin, the
			// index moves now, so the other text fades in at the end.
			_sprites_Infotext[_int_InfotextIndexTracker].QueueFade(fTime, 1, 0, fTimeForMinorBufferSpacing);		
			if(_bSwitchingInfotext)
			{
				UpdateInfotextIndex();
			}
			
			_sprite_WildMultBridgeEnter.QueueStartAnimation(fTime);
			
			float fBridgeEnterAniDuration = _sprite_WildMultBridgeEnter.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);
			fTime += fBridgeEnterAniDuration;
			fTimeForStuff += fBridgeEnterAniDuration;
			
			// Stopping the dice-enter animation first restarts it from the beginning. Its frame
			// number then drives the two dice landings.
			_sprite_WildMultDiceEnter.StopAnimation();
			_sprite_WildMultDiceEnter.QueueFade(fTime, 0, 1, 0);
			_sprite_WildMultDiceEnter.QueueStartAnimation(fTime);
			
			float fDiceEnterAni = _sprite_WildMultDiceEnter.GetAEComp().GetAnimationDuration(-1, -1, -1f);
			fTime += fDiceEnterAni;
			fTimeForStuff += fDiceEnterAni;
			
			// Resets all wheel state so each intro starts at 0 degrees with the top-speed phase.
			_fTotalTimeRotated = 0f;
			bSlowingDown = false;
			bStopping = false;
			bStopped = false;
			oneSecondLeftTime = 0f;
			currentDegrees = 0f;
			previousTime = 0f;
			_sprite_WildMultPlusSign.SetRotation(0);
			
			_sprite_WildMultPlusSign.QueueFade(fTime, 0, 1, 0);
			_sprite_WildMultPlusSign.QueueStartAnimation(fTime);
			
			// The wheel timer's first action completes when the plus sign appears, so rotation
			// updates start only then.
			_sprite_WheelTimer.QueueDummyAction(fTime, 0);
			
			fTime += _fTimeBeforeMultiplierAppearsOnSymbol;
			fTimeForStuff += _fTimeBeforeMultiplierAppearsOnSymbol;
			
			_sprite_WildMultMultiplierNumber.QueueFade(fTime, 0, 1, 0);
			_sprite_WildMultMultiplierNumber.QueueStartAnimation(fTime);
			
			_sprite_WildMultiplierTextParticle.QueueStartAnimation(fTime);
			
			if(IsDoingFreeSpins)
			{
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_WILD_CREDIT_REVEAL_SPARKLE_BONUS);
			}
			else
			{
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_WILD_CREDIT_REVEAL_SPARKLE);
			}
			
			fTime += 1000f;
			fTimeForStuff += 1000f;
			
			// fTimeForStuff adds the same steps as fTime up to this point, but relative to now, so
			// TurnOffDice runs as the bridge exit begins. Insta spins call it at once.
			if(!bInstaSpinsEnabled)
			{
				HydraTime.StartTimer(fTimeForStuff, false, -1, TurnOffDice);
			}
			else
			{
				TurnOffDice();
			}
			
			_sprite_WildMultBridgeEnter.QueueFade(fTime, 1, 0, 0);
			_sprite_WildMultBridgeEnter.QueueStopAnimation(fTime);
						
			_sprite_WildMultBridgeExit.QueueFade(fTime, 0, 1, 0);
			_sprite_WildMultBridgeExit.QueueStartAnimation(fTime);
			_sprite_WildMultiplierBridgeExitParticle.QueueStartAnimation(fTime);
			
			_sprite_SoundHandler.QueueStopSound(fTime, _assetMap_Game.sample_WILD_SEQUENCE_LONGER);
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_WILD_SEQUENCE_END_SWOOSH);
			
			fTime += _sprite_WildMultBridgeExit.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);
			_sprite_WildMultBridgeEnter.QueueFade(fTime, 0, 1, fTimeForMinorBufferSpacing);
			_sprites_Infotext[_int_InfotextIndexTracker].QueueFade(fTime, 0, 1, fTimeForMinorBufferSpacing);
			
			fTime += fTimeForMinorBufferSpacing;
			
			_sprite_WildMultBridgeExit.QueueFade(fTime, 1, 0, 0);
			_sprite_WildMultBridgeExit.QueueStopAnimation(fTime);
			
			// This dummy action completes after the exit animation and the 250 ms tail.
			// UpdateWildMultiplierIntroSubstate waits for it before leaving the substate.
			_sprite_BonusDummyAction.QueueDummyAction(fTime, 0);
		}
		
		private void TurnOffDice()
		{
			// An empty landing list stops RenderGameOverlay from drawing the landed dice, and the
			// plus sign is hidden and stopped.
			_points_DiceLandingPositions.Clear();
			_sprite_WildMultPlusSign.SetFadeLevel(0f);
			_sprite_WildMultPlusSign.StopAnimation();
		}
		
		private void UpdateWildMultiplierIntroSubstate()
		{
			// Runs one rotation step each time the roughly 8.33 ms wheel timer expires, until the
			// stop angle is reached. The first step only records previousTime, so no rotation
			// happens on it.
			if(_sprite_WheelTimer.ActionsComplete() && !bStopped)
			{
				float currentTime = Time;
					
				if(previousTime != 0f)
				{
					float timeElapsed = currentTime - previousTime;
				
					_fTotalTimeRotated += timeElapsed;
				
					if(!bSlowingDown)
					{
						// Top speed is 1 degree per ms while the first 500 ms of rotation pass.
						currentSpeed = (360f / (timeForOneRotation / 1000)) / 1000;
						SetNewRotation(timeElapsed, false);
									
						if(_fTotalTimeRotated >= 500f)
						{
							bSlowingDown = true;
						}
					}
					else if(!bStopping)
					{
						// On the first slowing step the target speed for the 1-second-left mark is
						// set. Example in add mode: total 4500 ms and about 500 ms rotated give a
						// mark at 3500 ms. Then 3000 of 4000 remaining ms lie before it, so
						// nextSpeed = 1 * (1 - 0.75) = 0.25 degrees per ms.
						if(oneSecondLeftTime == 0f)
						{
							float totalTimeRemainingInRotation = _fTotalTimeToRotate - _fTotalTimeRotated;
							oneSecondLeftTime = _fTotalTimeToRotate - 1000f;
							
							fTimeUntilOneSecond = oneSecondLeftTime - _fTotalTimeRotated;
							
							float percentTime = fTimeUntilOneSecond / totalTimeRemainingInRotation;
							nextSpeed = currentSpeed * (1f - percentTime);
						}
						else if(_fTotalTimeRotated <= oneSecondLeftTime)
						{	
							// Each step closes the gap to nextSpeed by the share of the remaining
							// time to the mark that this step used.
							float percentageTimeElapsed = timeElapsed / fTimeUntilOneSecond;
							
							currentSpeed -= ((currentSpeed - nextSpeed) * percentageTimeElapsed);
							fTimeUntilOneSecond = oneSecondLeftTime - _fTotalTimeRotated;
							
							SetNewRotation(timeElapsed, false);
						}
						else
						{
							// In the final second the stop angle is chosen and speed is eased
							// towards 0 over the remaining time.
							bStopping = true;
							fTimeLeft = _fTotalTimeToRotate - _fTotalTimeRotated;
							nextSpeed = 0;
							
							finalDegrees = currentDegrees;
							
							// curDegInt is the 45-degree sector the wheel is in. Add mode stops on
							// the next even sector past it, for example 100 degrees (sector 2)
							// stops at 180, and 300 degrees (sector 6) stops at 360. Multiply mode
							// stops on the next odd sector, wrapping past 7: 330 degrees (sector
							// 7) stops at 45.
							int curDegInt = (int)currentDegrees / 45;
							int isOdd = curDegInt % 2;
							if(_bWildMultiplierShouldAdd)
							{
								int toEven;
		                        if (isOdd == 0)
		                        {
		                            toEven = curDegInt + 2;
		                        }
		                        else
		                        {
		                            toEven = curDegInt + 1;
		                        }
								finalDegrees = 45f * toEven;
							}
							else
							{
								int toOdd;
								if (isOdd == 0)
		                        {
		                            toOdd = curDegInt + 1;
		                            if (toOdd > 7)
		                            {
		                                toOdd = curDegInt + 1 - 8;
		                            }
		                        }
		                        else
		                        {
		                            toOdd = curDegInt + 2;
		                            if (toOdd > 7)
		                            {
		                                toOdd = curDegInt + 2 - 8;
		                            }
		                        }
								finalDegrees = 45f * toOdd;
							}
							
							SetNewRotation(timeElapsed, true);
						}
					}
					else
					{
						// Same proportional slowdown as above, now towards zero over fTimeLeft.
						float percentageTimeElapsed = timeElapsed / fTimeLeft;
						currentSpeed -= ((currentSpeed - nextSpeed) * percentageTimeElapsed);
						fTimeLeft = _fTotalTimeToRotate - _fTotalTimeRotated;
						
						SetNewRotation(timeElapsed, true);
					}
				}
				previousTime = currentTime;
				// Schedules the next rotation step about 8.33 ms later, roughly 120 steps per
				// second.
				_sprite_WheelTimer.QueueDummyAction(currentTime + 8.333333f, 0);
			}
			// The first die is marked landed when the dice-enter animation reaches frame 35, and
			// the second at frame 44. The list count keeps the order fixed.
			if(_sprite_WildMultDiceEnter.GetAEComp().GetCurrentFrame() >= 35 && _points_DiceLandingPositions.Count == 0 && !_bFirstDiceLanded)
			{
				_bFirstDiceLanded = true;
				_points_DiceLandingPositions.Add(_points_WildMultiplierDiceLandingPoints[0]);
			}
			else if(_sprite_WildMultDiceEnter.GetAEComp().GetCurrentFrame() >= 44 && _points_DiceLandingPositions.Count == 1 && !_bSecondDiceLanded)
			{
				_bSecondDiceLanded = true;
				_points_DiceLandingPositions.Add(_points_WildMultiplierDiceLandingPoints[1]);
			}
			
			// When the final dummy action completes, the music ducked on entry is raised from 50
			// back to 100 and the substate ends.
			if(_sprite_BonusDummyAction.ActionsComplete())
			{	
				if(!IsDoingFreeSpins)
				{
					GetStoryboardMusicSample().SetFade(250f, 50, 100);
				}
				else
				{
					_assetMap_Game.samples_FreeSpinSamples[_iCurrentFreeSpinMusicIndex].SetFade(250f, 50, 100);
				}
				SwitchToSubstate(-1);
			}
		}
		
		private void SetNewRotation(float elapsedTime, bool bStopping)
		{
			// Advances the angle by speed × elapsed ms. Outside the stop phase it simply wraps at
			// 360. In the stop phase it clamps to finalDegrees and sets bStopped.
			float amountToAdd = currentSpeed * elapsedTime;
			
			if(bStopping)
			{
				// When the stop angle lies behind the current angle, for example current 330 and
				// target 45, the wheel first wraps past 360 and is only clamped once it has
				// reached the target on the next lap.
				if(currentDegrees > finalDegrees)
				{
					if(currentDegrees + amountToAdd >= 360f)
					{
						currentDegrees = GetDegreeValueAfterAdjustment(currentDegrees, amountToAdd);
						if(currentDegrees >= finalDegrees)
						{
							currentDegrees = finalDegrees;	
							bStopped = true;
						}
					}
					else
					{
						currentDegrees = GetDegreeValueAfterAdjustment(currentDegrees, amountToAdd);
					}
				}
				else
				{
					if(currentDegrees + amountToAdd >= finalDegrees)
					{
						currentDegrees = finalDegrees;	
						bStopped = true;
					}
					else
					{
						currentDegrees += amountToAdd;
					}
				}
			}
			else
			{
				currentDegrees = GetDegreeValueAfterAdjustment(currentDegrees, amountToAdd);
			}
			_sprite_WildMultPlusSign.SetRotation(currentDegrees);
		}
		
		private float GetDegreeValueAfterAdjustment(float currentDegreeValue, float adjustment)
		{
			float toReturn;
			// Wraps only once, so the result stays below 360 only when the adjustment itself is
			// under 360 degrees.
			if(currentDegreeValue + adjustment >= 360f)
			{
				toReturn = currentDegreeValue + adjustment - 360f;
			}
			else
			{
				toReturn = currentDegreeValue + adjustment;
			}
			return toReturn;
		}
		
		private void InitFreeSpinsTransInBonus()
		{
			float fCurrentTime = Time;
			
			// Starts the free-spins trigger sequence. The reel-spin music fades out, bangups stop,
			// the screen dims to half, and the intro plays with trigger sounds. The movie timer
			// expires when the intro ends. A 2500 ms dummy action sets the minimum length.
			bDoingFreeSpinsTransIn = true;
			_bBonusTriggeredAniColorChanging = false;
			(_sprite_BonusTriggeredAni.GetAEComp()).SetColorForLayer(11, new PhantomColor(1f, 1f, 0f, 1f));
			// A new movie sprite is created for each trigger, and TurnOffBonusIntroAnimations
			// releases it and nulls the field.
			_sprite_BonusTriggeredMovie = _assetMap_Game.CreateSprite("YahtzeeShakeItMovie", 3, _assetMap_Game.Coords.GetMidPoint(62), 1f);
			
			_sprite_SoundHandler.QueueFadeOutSound(fCurrentTime, 100f, GetStoryboardMusicSample(), false);
			(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).StopBangups();
			_sprite_BlackBackground.QueueFade(fCurrentTime, 0f, 0.5f, 0f);
			_sprite_BonusTriggeredIntro.QueueFade(fCurrentTime, 0f, 1f, 0f);
			_sprite_BonusTriggeredIntro.QueueStartAnimation(fCurrentTime);
			_sprite_MovieDummyTimer.QueueDummyAction(fCurrentTime + _sprite_BonusTriggeredIntro.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f), 0f);
			_sprite_BonusTriggeredIntroOverlay.QueueFade(fCurrentTime, 0f, 1f, 0f);
			_sprite_BonusTriggeredIntroOverlay.QueueStartAnimation(fCurrentTime);
			float fIntroAnimationDuration = _sprite_BonusTriggeredIntroOverlay.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);
			_sprite_BonusTriggeredIntroOverlay.QueueFade(fCurrentTime + fIntroAnimationDuration, 1f, 0f, 0);
			_sprite_BonusTriggeredIntroOverlay.QueueStopAnimation(fCurrentTime + fIntroAnimationDuration);
			
			_sprite_SoundHandler.QueuePlaySound(fCurrentTime, _assetMap_Game.sample_yahtzee_bonus_triggered);
			_sprite_SoundHandler.QueuePlaySound(fCurrentTime, _assetMap_Game.sample_BONUS_TRIGGERED_CROWD);
			(paylineRenderer as YahtzeeShakeItPaylineRenderer).Reset();
			// Alternates the free-spin music set between 0 and 1 on each trigger and loads the
			// matching free-spin samples and bangups.
			if(_iCurrentFreeSpinMusicIndex == 0)
			{
				_iCurrentFreeSpinMusicIndex = 1;
				pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_Game.samples_FreeSpinSamples[1], _assetMap_Game.samples_FreeSpinBangups[1], _assetMap_Game.sample_bangup_sparkle);
			}
			else
			{
				_iCurrentFreeSpinMusicIndex = 0;
				pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_Game.samples_FreeSpinSamples[0], _assetMap_Game.samples_FreeSpinBangups[0], _assetMap_Game.sample_bangup_sparkle);
			}
			_sprite_BonusDummyAction.QueueDummyAction(Time + 2500f, 0);
		}
		
		private void TurnOffBonusIntroAnimations()
		{
			// Hides the intro layers, releases the movie, then queues the looping trigger
			// animation followed right after by the exit animation.
			_sprite_BonusTriggeredIntro.SetFadeLevel(0f);
			_sprite_BonusTriggeredIntroOverlay.SetFadeLevel(0f);
			
			_sprite_BonusTriggeredMovie.nullPointers();
			_sprite_BonusTriggeredMovie = null;
			
			float fCurrentTime = Time;
			_sprite_BonusTriggeredAni.QueueFade(fCurrentTime, 0f, 1f, 0f);
			_sprite_BonusTriggeredAni.QueueStartAnimation(fCurrentTime);
			
			fCurrentTime += _sprite_BonusTriggeredAni.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);
			
			_sprite_BonusTriggeredAni.QueueFade(fCurrentTime, 1f, 0f, 0f);
			_sprite_BonusTriggeredAni.QueueStopAnimation(fCurrentTime);
			
			_sprite_BonusTriggeredExit.QueueFade(fCurrentTime, 0f, 1f, 0f);
			_sprite_BonusTriggeredExit.QueueStartAnimation(fCurrentTime);
			
			fCurrentTime += _sprite_BonusTriggeredExit.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f) - 200;
		}
		
		private void UpdateFreeSpinsTransInBonus()
		{	
			// Once the intro animation's time has passed, the movie starts. 2300 ms later, or at
			// once with insta spins, the intro is swapped for the trigger and exit animations.
			// bMoviePlaying stops this from repeating.
			if(_sprite_MovieDummyTimer.ActionsComplete() && !bMoviePlaying)
			{
				bMoviePlaying = true;
				_sprite_BonusTriggeredMovie.QueueStartAnimation(Time);
				
				// Don't do anything special if this is a scfg test spin.
				if (!bInstaSpinsEnabled)
				{
					HydraTime.StartTimer(2300f, false, -1, TurnOffBonusIntroAnimations);
				}
				else
				{
					TurnOffBonusIntroAnimations(); //Turn off stuff immediately if we're doing scfg tests.
				}
			}
			
			// When the trigger animation reaches frame 2, layer 11 is shifted from yellow to white
			// over 134 ms, once per trigger.
			if(!_bBonusTriggeredAniColorChanging)
			{
				if(_sprite_BonusTriggeredAni.GetAEComp().IsAnimating())
				{
					if(_sprite_BonusTriggeredAni.GetAEComp().GetCurrentFrame() >= 2)
					{
						PhantomColor colorStartColor = new PhantomColor(1f, 1f, 0f, 1f);
						PhantomColor colorEndColor = new PhantomColor(1f, 1f, 1f, 1f);
						_sprite_BonusTriggeredAni.QueueColorShiftOnAECompLayer(Time, colorStartColor, colorEndColor, 134f, 11);
						_bBonusTriggeredAniColorChanging = true;	
					}
				}
			}
			
			// The sequence ends when the 2500 ms minimum has passed and the exit animation has
			// finished both its queued actions and its playback.
			if(_sprite_BonusDummyAction.ActionsComplete() && _sprite_BonusTriggeredExit.ActionsComplete() && !_sprite_BonusTriggeredExit.GetAEComp().IsAnimating())
			{
				_sprite_BlackBackground.SetFadeLevel(0f);
				bMoviePlaying = false;
				CheckPayoutStatus();
			}
		}
		
		private void InitFreeSpinsTallyBonus()
		{
			// The tally screen shows unless this was a retrigger without a chance award. In that
			// case UpdateFreeSpinsTallyBonus returns straight to the payout flow.
			if(!_bIsRetrigger || _bIsChance)
			{
				float fCurrentTime = Time;
				bTallyFontDisplayed = false;
				
				// The shown total is the free-spin winnings plus iFreeSpinWinOffset, which holds
				// amounts added outside the free spins themselves, such as a gold dice award.
				_spriteFont_FreeGamesTally.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
				
				QueueChangeMainPanelTextPosition(_spriteFont_FreeGamesTally, fCurrentTime, 31, false);
				
				SetupMainPanelAnimations(fCurrentTime, 0);
				
				_sprite_BlackBackground.QueueFade(fCurrentTime, 0f, 0.5f, 0);
				
				_sprite_MainPanel.StopAnimation();
				_sprite_MainPanel.QueueFade(fCurrentTime, 0f, 1f, 0);
				_sprite_MainPanel.QueueStartAnimation(fCurrentTime);
				
				// The sound queue is cleared before the outro plays. The outro sample is stopped
				// first so the fade-in starts from the beginning.
				_sprite_SoundHandler.ClearActionsQueue();
				_sprite_SoundHandler.QueuePlaySound(fCurrentTime, _assetMap_Game.sample_TOPBOX_OUTRO_SFX);
				_assetMap_Game.samples_FreeSpinOutros[_iCurrentFreeSpinMusicIndex].Stop();
				_sprite_SoundHandler.QueueFadeInSound(fCurrentTime, 100f, _assetMap_Game.samples_FreeSpinOutros[_iCurrentFreeSpinMusicIndex], false);
				pSlotCelebrationManager.StopFreeSpinMusic(100f);
				
				// The tally panel stays up for 3000 ms.
				fCurrentTime += 3000f;
				_sprite_BonusDummyAction.QueueDummyAction(fCurrentTime, 0f);
			}
		}
		
		private void UpdateFreeSpinsTallyBonus()
		{
			if(_bIsRetrigger && !_bIsChance)
			{
				CheckPayoutStatus();
			}
			else
			{
				// The tally number and panel text appear once the main panel animation reaches
				// frame 7, and payline cycling ends then.
				if(_sprite_MainPanel.GetAEComp().GetCurrentFrame() >= 7 && !bTallyFontDisplayed)
				{
					_spriteFont_FreeGamesTally.SetFadeLevel(1f);
					bTallyFontDisplayed = true;
					
					_sprite_MainPanelText.SetFadeLevel(1f);
					_sprite_MainPanelText.StartAnimation();
					
					EndPaylineCycling();
				}	
				
				// After the 3 seconds everything on the tally screen is hidden. The win table is
				// zeroed so the payout shows no further countup or big-win bangup.
				if(_sprite_BonusDummyAction.ActionsComplete())
				{
					_sprite_MainPanel.StopAnimation();
					_sprite_MainPanel.SetFadeLevel(0f);
					_sprite_MainPanelText.StopAnimation();
					_sprite_MainPanelText.SetFadeLevel(0f);
					_spriteFont_FreeGamesTally.SetFadeLevel(0f);
					_sprite_WildMultMultiplierNumber.StopAnimation();
					_sprite_WildMultMultiplierNumber.SetFadeLevel(0f);
					_sprite_BlackBackground.SetFadeLevel(0f);
					_sprite_SoundHandler.QueuePlaySound(Time, _assetMap_Game.sample_TOPBOX_OUTRO_SFX);
					SetupWinAmountsAndDurationsForAfterDiceOrFreeSpins();
					CheckPayoutStatus();
				}
			}
		}
		
		private void SetupWinAmountsAndDurationsForAfterDiceOrFreeSpins()
		{
			// A single row of amount 0 and duration 0 replaces the normal win table.
			// ResetSpinBasedVariables puts the full table back before the next base spin.
			int[] afterDiceOrFreeSpinWinAmounts = new int[1];
			afterDiceOrFreeSpinWinAmounts[0] = 0;
			
			float[] afterDiceOrFreeSpinCountupDurations = new float[1];
			afterDiceOrFreeSpinCountupDurations[0] = 0f;
			
			(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).BigWinShouldBangup = false;
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations(afterDiceOrFreeSpinWinAmounts, afterDiceOrFreeSpinCountupDurations);	
		}
		
		private void EnterGoldDiceRollSubstate(float fTime)
		{
			// Entered after a white round ends in five of a kind. ResetDiceVariables clears the
			// gold flag, so it is set again below. _iWonFreeSpins from the white round is not
			// touched by the reset and is kept.
			ResetDiceVariables();
			
			_iActiveDiceSet = 1;
			_iDiceRollCount = 0;
			// The gold round has a single roll.
			_iMaxDiceRollCount = 1;
			
			for(int i = 0; i < 4; i++)
			{
				// The four background layers switch from white to gold at once, with a duration of
				// 0, and the ambient particles change to the red system.
				_sprite_Bonus_BKG.QueueColorShiftOnAECompLayer(fTime, YahtzeeShakeItSlotEnums.COLOR_WHITE, YahtzeeShakeItSlotEnums.COLOR_GOLD, 0f, i);
			}

			_sprite_Bonus_Ambient.QueueKillParticles(fTime);
			_sprite_Bonus_Ambient.QueueChangeParticleSystem(fTime, _particleSystem_RedBonus);

			_bIsGoldDiceBonus = true;
			_bDidGoldDiceBonus = true;
			_bWonJackpot = false;
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_BONUS_GOLD_DICE_CROWD);
			
			StartDiceAnimation(fTime);
		}
		
		private void EnterDiceRollSubstate(float fTime)
		{
			// The jackpot meter shows the progressive amount multiplied by bet per line.
			_sprite_Bonus_JackpotFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(((YahtzeeShakeItMathModel)mathModel).GetProgressiveWinAmount() * m_iBetPerLine , true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).BigWinShouldBangup = false;
			ResetDiceVariables();
			
			// On a retrigger an intro panel (type 2) and start sound come first. Dice start 1700
			// ms later instead of 200.
			if(_bIsRetrigger)
			{
				float fFadeDuration = 25f;
				SetupMainPanelAnimations(fTime, 2);
				
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_YAHTZEE_TOUCH_TO_START);
				
				PlayMainPanelAnimation(fTime, 250f);
				
				fTime += 1500f;
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_TOPBOX_OUTRO_SFX);
				_sprite_TransitionParticle.QueueStartAnimation(fTime);
				
				fTime += 200f;
				_sprite_MainPanel.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
				_sprite_MainPanelText.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			}
			else
			{
				_sprite_TransitionParticle.QueueStartAnimation(fTime);
				
				fTime += 200f;
			}
			
			// White round: up to 3 rolls with no spins won yet. The background layers are set back
			// to white at once in case a gold round tinted them.
			_iActiveDiceSet = 0;
			_iDiceRollCount = 0;
			_iMaxDiceRollCount = 3;
			_iWonFreeSpins = 0;
			
			_bIsWhiteDiceBonus = true;
			
			for(int i = 0; i < 4; i++)
			{
				_sprite_Bonus_BKG.GetAEComp().GetLayer(i).SetColorForLayer(YahtzeeShakeItSlotEnums.COLOR_WHITE);
			}
			
			_sprite_Bonus_Ambient.QueueKillParticles(fTime);
			_sprite_Bonus_Ambient.QueueChangeParticleSystem(fTime, _particleSystem_BlueBonus);
							
			StartDiceAnimation(fTime);
			
			// The dice-bonus music starts only on a first trigger; a retrigger keeps the free-spin
			// music.
			if(!_bIsRetrigger)
			{
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.samples_DiceBonus[_iCurrentFreeSpinMusicIndex], true);
			}
		}
		
		private void StartDiceAnimation(float fTime)
		{
			// Returns without work for set values above 2.
			if(_iActiveDiceSet > 2)
			{
				return;
			}
			
			float fFadeDuration = 25f;
			// Resetting the held pair to -1 means no die matches it, so the first roll rolls all
			// five dice.
			_iHighestPair = -1;
			_iHighestPairCount = 0;
		
			_sprite_Bonus_BKG.QueueFade(fTime, 0f, 1f, fFadeDuration);
			_sprite_Bonus_Ambient.QueueFade(fTime, 0f, 1f, fFadeDuration);
			_sprite_Bonus_Ambient.QueueStartAnimation(fTime);
			
			_sprite_Bonus_JackpotMeter.QueueFade(fTime, 0f, 1f, fFadeDuration);
			_sprite_Bonus_JackpotFont.QueueFade(fTime, 0f, 1f, fFadeDuration);
			
			// In the base game a multiplier label still on screen fades out 100 ms after the dice
			// bonus starts.
			if(!IsDoingFreeSpins)
			{
				if(_bShouldDoWildMultiplier)
				{
					_sprite_WildMultMultiplierNumber.QueueStopAnimation(fTime + 100f);
					_sprite_WildMultMultiplierNumber.QueueFade(fTime + 100f, 1f, 0f, 0);
					_bShouldDoWildMultiplier = false;
				}
			}
			
			
			_sprites_Bonus_Dice_Roll[_iActiveDiceSet].QueueFade(fTime, 0f, 1f, fFadeDuration);
			
			for(int i = 0; i < 5; i++)
			{
				_sprites_Bonus_Dice[i].ClearActionsQueue();
				
				// Every die starts showing face 6 in the active colour. Jumping to the end frame
				// shows the pop-in's final pose instead of replaying it.
				QueueDisableAppropriatePipLayers(_sprites_Bonus_Dice[i], fTime, (int)_iActiveDiceSet, 6);
				_sprites_Bonus_Dice[i].GetAEComp().SetCurrentFrame(_sprites_Bonus_Dice[i].GetAEComp().GetEndFrame());
				_sprites_Bonus_Dice[i].QueueFade(fTime, 0f, 1f, fFadeDuration);
	
				// The gold round hides lock overlays left over from the white round.
				if(_iActiveDiceSet == 1)
				{
					_sprites_Dice_Lock[i].StopAnimation();
					_sprites_Dice_Lock[i].SetFadeLevel(0f);
				}
			}

			StartPressCupAnimation(fTime);
		}
		
		private void ReadyNextRoll()
		{
			// Another roll is offered only while rolls remain and five of a kind is not reached,
			// and only in the white round. Otherwise the round ends. The gold round's single roll
			// always leads to ExitDiceRoll here.
			if(_iDiceRollCount < _iMaxDiceRollCount && _iHighestPairCount != 5)
			{
				if(_bIsWhiteDiceBonus)
				{
					StartPressCupAnimation(Time);
				}
			}
			else
			{
				ExitDiceRoll(Time);
			}
		}
		
		private void StartPressCupAnimation(float fTime)
		{
			float fFadeDuration = 250f;
			// With the dice pickem cheat on, the next values are cleared and the pickem window
			// opens each time the cup is offered. The touch button then stays disabled until the
			// tester presses Set.
			if(PhantomGame.CONFIG_IsCheatingEnabled && _bCheatUseDiceBonusSelectDicePickem)
			{
				_iCheatCurrentDiceSelectionIndex = 0;
				ToggleDiceBonusDiceSelectCheatButtons(true);
				pCheatWindow.SetPickemButtonActive(1, CHEAT_DICE_BONUS_RESET_BUTTON_ID, true);
				_cheatDiceBonusDiceRolls.Clear();
				
				MoveToPickemWindow(1);
				pCheatWindow.HandleActivateInterface(new ButtonEvent());
			}
			
			_bWaitingForUserToPress = true;
			
			// Only the text layer matching the current roll count is shown, for example the second
			// entry after one roll. The gold round hides all of them and uses layer 11 in place of
			// layer 10.
			for(int i = 0; i < YahtzeeShakeItSlotEnums.LAYERS_PressCup_Text.Length; i++)
			{
				_sprite_PressCup.GetAEComp().SetLayerDisabled(YahtzeeShakeItSlotEnums.LAYERS_PressCup_Text[i], _iDiceRollCount != i || _bIsGoldDiceBonus);
			}
			
			_sprite_PressCup.GetAEComp().SetLayerDisabled(10, _bIsGoldDiceBonus);
			_sprite_PressCup.GetAEComp().SetLayerDisabled(11, !_bIsGoldDiceBonus);
			
			_sprite_PressCup.StopAnimation();
			_sprite_PressCup.SetFadeLevel(0f);
			_sprite_PressCup.QueueFade(fTime, 0, 1, fFadeDuration);
			_sprite_PressCup.QueueDisableAECompLayer(fTime, 6, false);
			_sprite_PressCup.QueueStartAnimation(fTime);
			
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_NR_TOUCH_THE_CUP[random_TouchDialog.GetNextIndex()]);
			// This dummy action completes at fTime. The touch button is enabled only after the cup
			// has started to fade in.
			_sprite_BonusDummyAction.QueueDummyAction(Time, fTime - Time);
		}
		
		private void StartDiceRoll(float fTime)
		{
			// Clearing the exit flag lets UpdateDiceRollSubstate call ReadyNextRoll once this
			// roll's queued actions have finished.
			_bIsExitingDiceBonus = false;
			
			float fFadeDuration = 250f;
			
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_yahtzee_dice_shake);
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_YAHTZEE_TOUCH_TO_START);
			
			_sprite_ShakeCup.StopAnimation();
			_sprite_ShakeCup.QueueFade(fTime, 0, 1, 0);
			_sprite_ShakeCup.QueueStartAnimation(fTime);
			
			_sprite_PressCup.QueueDisableAECompLayer(fTime, 6, true);
			
			// The cup sprites fade out when the shake animation ends, and the dice roll starts at
			// that time.
			fTime += _sprite_ShakeCup.GetAEComp().GetAnimationDuration(-1, -1, -1f);
			
			_sprite_ShakeCup_Dice.QueueStopAnimation(fTime);
			_sprite_PressCup.QueueFade(fTime, 1, 0, fFadeDuration);
			_sprite_ShakeCup.QueueFade(fTime, 1f, 0, fFadeDuration);
			
			// The rolling crowd sound is chosen by the held face value (face 1 uses element 0).
			// One array is used when exactly one roll has been made, the other for later rolls.
			if(_iHighestPair > 0)
			{
				if(_iDiceRollCount == 1)
				{
					_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_BONUS_ROLLING_CROWD[_iHighestPair - 1]);
				}
				else
				{
					_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_BONUS_ROLLING_CROWD_SINGLES[_iHighestPair - 1]);
				}	
			}

			FadeOutCheers (fTime);
			RollDice(fTime);
		}
		
		private void FadeOutCheers(float fTime)
		{	
			float fFadeDuration = 250f;
			
			// The cheers queued after the previous roll fade out. The level (2 or 3, 4 or 5,
			// anything else) matches the group RollDice chose.
			switch(_iHighestPairCount)
			{
				case 2:
				case 3:
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CHEERS_MEDIUM, false);
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CHEERS_MEDIUM_CLAPS, false);
					break;
				case 4:
				case 5:
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CHEERS_HIGH, false);
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CHEERS_HIGH_CLAPS, false);
					break;
				default:
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CHEERS_LOW, false);
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CHEERS_LOW_CLAPS, false);
					break;
			}	
		}
		
		private void PlayDiceOutro(float fTime)
		{
			float fFadeDuration = 250f;
			
			// The gold round plays its award voice line: one for five of a kind and another
			// otherwise, along with high cheers. The white round's conclusion depends on the group
			// size.
			if(_bIsGoldDiceBonus)
			{
				if(_iHighestPairCount == 5)
				{
					_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_NR_PROG_AWARDED_1, false);	
				}
				else
				{
					_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_NR_NON_PROG_AWARDED_2, false);
				}
				_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CHEERS_HIGH, false);
				return;	
			}
			
			switch(_iHighestPairCount)
			{
				case 2:
					_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CONCLUSION_2OAK, false);
					_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CONCLUSION_2OAK_CLAP, false);
					break;
				case 3:
					_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CONCLUSION_3OAK, false);
					_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CONCLUSION_3OAK_CLAP, false);
					break;
				case 4:
					_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CONCLUSION_4OAK, false);
					_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CONCLUSION_4OAK_CLAP, false);
					break;
				case 5:
					// Five of a kind counts as natural when it appears on the first roll.
					// EndDiceOutroSound reads this flag to fade out the same sample.
					_bIsNaturalYahtzee = (_iDiceRollCount == 1);
					if(_bIsNaturalYahtzee)
					{
						_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CONCLUSION_NATURAL_YAHTZEE, false);	
						
					}
					else
					{
						_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CONCLUSION_YAHTZEE, false);	
					}
					break;
				default:
					_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CONCLUSION_CHANCE, false);
					_sprite_SoundHandler.QueueFadeInSound(fTime, fFadeDuration, _assetMap_Game.sample_BONUS_CONCLUSION_CHANCE_CLAP, false);
					break;
			}	
		}
		
		private void EndDiceOutroSound(float fTime, float fDuration)
		{
			// After a gold round only the high cheers are faded. The white conclusion samples are
			// faded according to the same group size.
			if(_bDidGoldDiceBonus)
			{
				_sprite_SoundHandler.QueueFadeOutSound(fTime, fDuration, _assetMap_Game.sample_BONUS_CHEERS_HIGH, false);
				return;
			}
						
			switch(_iHighestPairCount)
			{
				case 2:
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fDuration, _assetMap_Game.sample_BONUS_CONCLUSION_2OAK_CLAP, false);
					break;
				case 3:
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fDuration, _assetMap_Game.sample_BONUS_CONCLUSION_3OAK_CLAP, false);	
					break;
				case 4:
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fDuration, _assetMap_Game.sample_BONUS_CONCLUSION_4OAK_CLAP, false);	
					break;
				case 5:	
					if(_bIsNaturalYahtzee)
					{
						_sprite_SoundHandler.QueueFadeOutSound(fTime, fDuration, _assetMap_Game.sample_BONUS_CONCLUSION_NATURAL_YAHTZEE, false);	
					}
					else
					{
						_sprite_SoundHandler.QueueFadeOutSound(fTime, fDuration, _assetMap_Game.sample_BONUS_CONCLUSION_YAHTZEE, false);
					}
					break;
				default:
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fDuration, _assetMap_Game.sample_BONUS_CONCLUSION_CHANCE_CLAP, false);
					_sprite_SoundHandler.QueueFadeOutSound(fTime, fDuration, _assetMap_Game.samples_DiceBonus[_iCurrentFreeSpinMusicIndex], false);
					break;
			}
		}
		
		private void RollDice(float fTime)
		{
			// Post-increment: with a limit of 3, counts 0, 1 and 2 pass and leave 1, 2 and 3.
			// Later code sees the count after this roll.
			if(_iDiceRollCount++ < _iMaxDiceRollCount)
			{
				_sprites_Bonus_Dice_Roll[_iActiveDiceSet].StopAnimation();
				_sprites_Bonus_Dice_Roll[_iActiveDiceSet].QueueStartAnimation(fTime);
				
				// Only dice not matching the held face are rolled. They are hidden and their
				// particle layer in the roll animation is shown.
				for(int i = 0; i < 5; i++)
				{
					if(_iDiceRolls[i] != _iHighestPair)
					{
						_sprites_Bonus_Dice[i].QueueFade(fTime, 0f, 0f);
						_sprites_Bonus_Dice_Roll[_iActiveDiceSet].QueueDisableAECompLayer(fTime, i, false);
					}
				}
				
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_spinFX);
				
				// The roll lasts 2750 ms. Each rolled die then lands 1000 ms after the one before.
				// Five rolled dice land at +2750, +3750 and so on, leaving fTime at +7750.
				fTime += 2750f;
				
				for(int i = 0; i < 5; i++)
				{
					if(_iDiceRolls[i] != _iHighestPair)
					{
						// Each die's new value is picked here. Its face is queued to change at its
						// own landing time.
						SetDieLayers(_sprites_Bonus_Dice[i], fTime, i);
						_sprites_Bonus_Dice_Roll[_iActiveDiceSet].QueueDisableAECompLayer(fTime, i, true);
						_sprites_Bonus_Dice[i].QueueFade(fTime, 0f, 1f, 0f);
						_sprites_Bonus_Dice[i].QueueStartAnimation(fTime);
						_sprite_SoundHandler.QueuePlaySound(fTime, _bIsWhiteDiceBonus ? _assetMap_Game.sample_TOPBOX_DICE_LOCK : _assetMap_Game.sample_TOPBOX_DICE_LOCK_GOLD);
						fTime += 1000f; //Buffer time after each dice lands
					}
				}
				
				// The roll sound fades at the moment the last die lands.
				_sprite_SoundHandler.QueueFadeOutSound(fTime - 1000f, 500f, _assetMap_Game.sample_spinFX, false);
				
				if(_iHighestPair > 0)
				{
					// The count is now one higher than in StartDiceRoll, so == 2 here fades the
					// same sample StartDiceRoll started when it saw 1.
					if(_iDiceRollCount == 2)
					{
						_sprite_SoundHandler.QueueFadeOutSound(fTime, 500f, _assetMap_Game.sample_BONUS_ROLLING_CROWD[_iHighestPair - 1], false);
					}
					else
					{
						_sprite_SoundHandler.QueueFadeOutSound(fTime, 500f, _assetMap_Game.sample_BONUS_ROLLING_CROWD_SINGLES[_iHighestPair - 1], false);
					}
				}
				// The new held group is worked out immediately, although the dice visibly land
				// later. The following sound and lock steps use the new values.
				LockHighestSet();
				if(_iDiceRollCount < _iMaxDiceRollCount && _iHighestPairCount != 5)
				{
					switch(_iHighestPairCount)
					{
						case 2:
						case 3:
							_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_BONUS_CHEERS_MEDIUM);
							_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_BONUS_CHEERS_MEDIUM_CLAPS);
							break;
						case 4:
						case 5:
							_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_BONUS_CHEERS_HIGH);
							_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_BONUS_CHEERS_HIGH_CLAPS);
							break;
						default:
							_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_BONUS_CHEERS_LOW);
							_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_BONUS_CHEERS_LOW_CLAPS);
							break;
					}
				}
				// A jackpot needs five of a kind in the gold round. Lock glows show for any pair
				// in the white round, but in the gold round only for a jackpot.
				_bWonJackpot = _bIsGoldDiceBonus && _iHighestPairCount == 5;
				if( (_bIsWhiteDiceBonus && _iHighestPairCount > 0) || _bWonJackpot )
				{
					float fLockDelay = 250;
					// Dice in the held group fade their lock overlay in if hidden and replay it.
					// Other dice fade theirs out over 250 ms.
					for(int i = 0; i < 5; i++)
					{
						if(_iDiceRolls[i] == _iHighestPair)
						{
							if(_sprites_Dice_Lock[i].GetFadeLevel() <= 0)
							{
								_sprites_Dice_Lock[i].QueueFadeFromCurrent(fTime, 1f, 0f);
							}
							_sprites_Dice_Lock[i].QueueStartAnimation(fTime);
						}
						else
						{
							_sprites_Dice_Lock[i].QueueFadeFromCurrent(fTime, 0f, fLockDelay);
						}
					}
					_sprite_SoundHandler.QueuePlaySound(fTime + fLockDelay, _assetMap_Game.sample_TOPBOX_DICE_LOCK_GLOW);
					fTime += fLockDelay*2f;
				}
				// One extra second follows. This dummy action then holds UpdateDiceRollSubstate
				// back until the whole roll has played out.
				fTime += 1000f;
				_sprite_BonusDummyAction.QueueDummyAction(Time, fTime - Time);
			}
		}

		private void LockHighestSet()
		{
			// Counts matches for each die, keeping the largest group of two or more and preferring
			// the higher face on a tie. Example: 2, 2, 5, 5, 3 gives face 5 with count 2. 4, 4, 4,
			// 1, 1 gives face 4 with count 3. Without any pair the previous values stay.
			int count = 0;
			int dieSet;
			for(int i = 0; i < _iDiceRolls.Length; i++)
			{
				count = 0;
				dieSet = _iDiceRolls[i];
				count++;
				for(int k = 0; k < _iDiceRolls.Length; k++)
				{
					if(k != i && dieSet == _iDiceRolls[k])
					{
						count++;
					}
				}
				if(count > 1)
				{
					if(count >= _iHighestPairCount)
					{
						if(_iHighestPairCount == count && _iHighestPair > _iDiceRolls[i])
						{
							continue;
						}
						_iHighestPairCount = count;
						_iHighestPair = _iDiceRolls[i];						
						if(_iHighestPairCount == 5)
						{
							break;
						}
					}
				}
			}
		}
		
		private void SetDieLayers(PhantomSprite sprite_Die, float fTime, int iDiceID)
		{
			// Dice values come from the pickem list in pick order when that cheat is on, otherwise
			// from the math model.
			if(PhantomGame.CONFIG_IsCheatingEnabled && _bCheatUseDiceBonusSelectDicePickem)
			{
				_iDiceRolls[iDiceID] = _cheatDiceBonusDiceRolls[_iCheatCurrentDiceSelectionIndex];
				_iCheatCurrentDiceSelectionIndex++;
			}
			else
			{
				_iDiceRolls[iDiceID] = ((YahtzeeShakeItMathModel)mathModel).GetRollOfDie();	
			}
			QueueDisableAppropriatePipLayers(sprite_Die, fTime, (int)_iActiveDiceSet, _iDiceRolls[iDiceID]);
		}

		private void UpdateDiceRollSubstate()
		{
			// These sprites are also updated in UpdateGameObjects, so during this substate they
			// advance twice per frame.
			_button_TouchToRoll.Update();
			_sprite_PressCup.Update();
			_sprite_ShakeCup.Update();
			
			// With insta spins, an enabled button is pressed automatically so the dice bonus runs
			// without input.
			if(bInstaSpinsEnabled && _button_TouchToRoll.GetEnabled())
			{
				_bWaitingForUserToPress = false;
				_button_TouchToRoll.SetEnabled(false);
				StartDiceRoll(Time);
			}
			
			
			// When no press is awaited and all queued actions are done, the next roll is offered
			// or the round ends. While a press is awaited, the button is enabled once the cup is
			// in. With the dice pickem cheat it stays disabled, and Set enables it.
			if(!_bIsExitingDiceBonus && !_bWaitingForUserToPress && _sprite_BonusDummyAction.ActionsComplete())
			{
				ReadyNextRoll();
			}
			else if(_bWaitingForUserToPress && !_button_TouchToRoll.GetEnabled() && _sprite_BonusDummyAction.ActionsComplete())
			{
				_button_TouchToRoll.SetEnabled(!(PhantomGame.CONFIG_IsCheatingEnabled && _bCheatUseDiceBonusSelectDicePickem));
			}
			
			// The round is finished when the background has no queued actions left and is fully
			// faded out. A five-of-a-kind white round moves to the gold substate, and anything
			// else moves to the outro.
			if(_sprite_Bonus_BKG.ActionsQueueEmpty())
			{
				if(_sprite_Bonus_BKG.GetFadeLevel() <= 0)
				{
					SwitchToSubstate(_bIsGoldDiceBonus ? 223 : 325);
				}
			}
		}
		
		private void ExitDiceRoll(float fTime)
		{
			_bIsExitingDiceBonus = true;
			// Builds the result screen one second after the last roll: cheers and outro sounds,
			// the dice and meters fading out, free spins from the math model for the white round,
			// and the main panel in type 1.
			float fCounterDuration = 0f;
			float fFadeDuration = 250f;
			fTime += 1000f;
			FadeOutCheers(fTime);
			PlayDiceOutro(fTime);
			_sprites_Bonus_Dice_Roll[_iActiveDiceSet].QueueFade(fTime, 1f, 0f, fFadeDuration);
			
			_sprite_Bonus_JackpotMeter.QueueFadeFromCurrent(fTime, 0, 50);
			_sprite_Bonus_JackpotFont.QueueFadeFromCurrent(fTime, 0, 50);
			
			for(int i = 0; i < 5; i++)
			{
				_sprites_Bonus_Dice[i].QueueFadeFromCurrent(fTime, 0, fFadeDuration);
				_sprites_Dice_Lock[i].QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			}
			
			if(_bIsWhiteDiceBonus)
			{
				// The spins won depend on the size of the held group and the number of rolls used.
				_iWonFreeSpins = ((YahtzeeShakeItMathModel)mathModel).GetFreeSpinCount(_iHighestPairCount, _iDiceRollCount);
			}

			SetupMainPanelAnimations(fTime, 1);
				
			fTime = PlayMainPanelAnimation(fTime, fFadeDuration);
				
			// With spins won, the gold round shows its smaller free-spins and bonus labels plus
			// the total, and the tally font only on a jackpot. The white round shows the
			// free-spins label unless five of a kind was rolled. With no spins, the chance award
			// amount is shown instead.
			if(_iWonFreeSpins != 0)
			{
				_spriteFont_Large.QueueFade(fTime, 0f, 1f, fFadeDuration);
				
				if(_bIsGoldDiceBonus)
				{
					_spriteFont_YellowFreeSpins.QueueScale(fTime, 1f, 0.52f, 0f);
					_spriteFont_YellowFreeSpins.QueueFade(fTime, 0, 1, fFadeDuration);
						
					_spriteFont_YellowBonus.QueueScale(fTime, 1f, 0.52f, 0f);
					_spriteFont_YellowBonus.QueueFade(fTime, 0, 1, fFadeDuration);
						
					_spriteFont_JackpotTotal.QueueFade(fTime, 0, 1, fFadeDuration);
						
					if(_bWonJackpot)
					{
						_spriteFont_Large.ClearActionsQueue();
						_spriteFont_JackpotFreeSpins.QueueFade(fTime, 0, 1, fFadeDuration);
						_spriteFont_FreeGamesTally.QueueFade(fTime, 0, 1, fFadeDuration);
					}
				}
				else
				{
					if(_iHighestPairCount != 5)
					{
						_spriteFont_YellowFreeSpins.QueueFade(fTime, 0, 1, fFadeDuration);
					}
				}
			}
			else
			{
				_spriteFont_FreeGamesTally.QueueFade(fTime, 0, 1, fFadeDuration);
				_spriteFont_YellowAwarded.QueueFade(fTime, 0, 1, fFadeDuration);
			}
				
			// The result stays on screen for 4500 ms.
			fTime += 4500f;
			
			// A white round ending in five of a kind becomes the gold round. ExitDiceBonus fades
			// the background, and UpdateDiceRollSubstate then sees the gold flag and enters
			// substate 223.
			if(_bIsWhiteDiceBonus && _iHighestPairCount == 5)
			{
				_bIsGoldDiceBonus = true;
				_bIsWhiteDiceBonus = false;

				_sprite_TransitionParticle.QueueStartAnimation(fTime);
				
				fTime += 200f;
				
				ExitDiceBonus(fTime);
				return;
			}

			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_TOPBOX_OUTRO_SFX);
			_sprite_TransitionParticle.QueueStartAnimation(fTime);

			fTime += 200f;

			fTime = ExitDiceBonus(fTime);

			// Clearing both flags after the exit fade is queued sends UpdateDiceRollSubstate to
			// the outro substate, 325.
			_bIsGoldDiceBonus = false;
			_bIsWhiteDiceBonus = false;
		}

		private void ResetDiceVariables()
		{
			// Clears the round flags and all dice values so the first roll rerolls all five.
			// _iWonFreeSpins and _iActiveDiceSet are left for the callers to set.
			_bIsGoldDiceBonus = false;
			_bIsWhiteDiceBonus = false;
			_bIsExitingDiceBonus = false;
			_bDidGoldDiceBonus = false;
			_iHighestPair = -1;
			_iHighestPairCount = 0;
			_iDiceRollCount = 0;
			for(int i = 0; i < _iDiceRolls.Length; i++)
			{
				_iDiceRolls[i] = 0;
			}
		}
		
		private float ExitDiceBonus(float fTime)
		{
			
			// Fades the main panel, every result font and the bonus background to zero within 25
			// ms. The background fade is what ends the dice substate. The two yellow labels get
			// their full scale back once the fade is done.
			float fFadeDuration = 25f;

			_sprite_MainPanel.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			_sprite_MainPanelText.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			_spriteFont_YellowFreeSpins.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			_spriteFont_YellowAwarded.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			_spriteFont_YellowBonus.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			_spriteFont_YellowAdditional.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			_spriteFont_FreeGamesTally.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			_spriteFont_JackpotFreeSpins.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			_spriteFont_JackpotTotal.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			_spriteFont_Large.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			
			_sprite_Bonus_BKG.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			_sprite_Bonus_Ambient.QueueFadeFromCurrent(fTime, 0, fFadeDuration);
			
			_spriteFont_YellowFreeSpins.QueueScale(fTime + fFadeDuration, 1f, 1f, 0);
			_spriteFont_YellowBonus.QueueScale(fTime + fFadeDuration, 1f, 1f, 0);

			return fTime;
		}
		
		private void EnterDiceOutroSubstate(float fTime)
		{
			float duration = 250f;
			float delayBeforeCleanUp = 1000f;	
			
			// With spins won, the award panel (type 3) shows the count with voice lines for 1500
			// ms after the panel's midpoint. On a retrigger the "additional" label and a different
			// set of voice lines are used.
			if(_iWonFreeSpins > 0)
			{
				SetupMainPanelAnimations(fTime, 3);
				_sprite_MainPanel.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(51));
				_sprite_MainPanel.SetFadeLevel(0f);
				_sprite_MainPanel.QueueFade(fTime, 0, 1, duration);
				_sprite_MainPanel.QueueStartAnimation(fTime);
				
				fTime += _sprite_MainPanel.GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.5f; 
				_spriteFont_YellowFreeSpins.QueueFadeFromCurrent(fTime, 1, duration);
				_spriteFont_YellowAwarded.QueueFadeFromCurrent(fTime, 1, duration);
				_spriteFont_Large.QueueFadeFromCurrent(fTime, 1, duration);
				
				if(_bIsRetrigger)
				{
					_spriteFont_YellowAdditional.QueueFadeFromCurrent(fTime, 1, duration);
					_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.samples_NR_MORE_FREESPINS[random_AdditionalFreeSpinDialog.GetNextIndex()]);
				}
				else
				{
					_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_NR_FREE_SPINS[random_FreeSpinDialog.GetNextIndex()]);
				}
				
				fTime += 1500f;
				
				_sprite_MainPanel.QueueFade(fTime, 1, 0, duration);
				_spriteFont_YellowFreeSpins.QueueFade(fTime, 1, 0, duration);
				_spriteFont_YellowAwarded.QueueFade(fTime, 1, 0, duration);
				_spriteFont_Large.QueueFade(fTime, 1, 0, duration);
				if(_bIsRetrigger)
				{
					_spriteFont_YellowAdditional.QueueFade(fTime, 1, 0, duration);
				}
				
				// A retrigger adds the spins to the running count. A first trigger pushes a
				// free-spins task to the front of the relevant queue with the bonus-symbol line
				// and the spin count. It then switches to reel set 1 with randomized reels.
				if(_bIsRetrigger)
				{
					m_iNumberOfFreeSpins += _iWonFreeSpins;
				}
				else
				{
					BonusInformation pInfo = AddBonusIDToQueue(2, GetRelevantTaskQueue(), true);
					pInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
					pInfo.line = AddWinningLinesForBonus(GetCurrentReelSet(), true);
					pInfo.iFreeSpinCount = _iWonFreeSpins;
					pInfo.m_bUsePayoutTaskQueue = true;
					
					SwitchReelSets(1, true);
				}
				// Clearing the count ensures the award is applied only once.
				_iWonFreeSpins = 0;
			}
			
			EndDiceOutroSound(fTime, delayBeforeCleanUp);

			// The outro sound fades during a final one-second gap. The dummy action then
			// completes, and UpdateDiceOutroSubstate switches to -1.
			fTime += delayBeforeCleanUp; //Final spacing to signal that we're heading to the next state.
			
			_sprite_BonusDummyAction.QueueDummyAction(Time, fTime - Time);
		}
		
		private void UpdateDiceOutroSubstate()
		{
			if(_sprite_BonusDummyAction.ActionsComplete())
			{
				SwitchToSubstate(-1);
			}
		}
		
		private void HandleUserPress(ButtonEvent e)
		{
			// A press while the button is enabled starts the roll at once and disables the button,
			// so repeated presses do nothing.
			if(_button_TouchToRoll.GetEnabled())
			{
				_bWaitingForUserToPress = false;
				_button_TouchToRoll.SetEnabled(false);
				StartDiceRoll(Time);
				
				// The pickem dice buttons and reset are turned off for the duration of the roll.
				if(_bCheatUseDiceBonusSelectDicePickem)
				{
					ToggleDiceBonusDiceSelectCheatButtons(false);
					
					pCheatWindow.SetPickemButtonActive(1, CHEAT_DICE_BONUS_RESET_BUTTON_ID, false);
				}
			}
		}
		
		private void SetupMainPanelAnimations(float fTime, int mainPanelType)
		{
			// Every panel type first resets scale to 0.88, position to coord 51 and all text
			// layers. Type 0 is the tally, 1 the dice result, 2 the retrigger intro and 3 the
			// award.
			_sprite_MainPanel.QueueScale(fTime, 1f, 0.88f, 0f);
			_sprite_MainPanel.QueueMoveFromCurrentPosition(fTime, _assetMap_Game.Coords.GetMidPoint(51), 0f);

			DisableAllMainPanelTextLayers(fTime, _sprite_MainPanelText);

			switch(mainPanelType)
			{
				case 0:
					SwitchMainPanelColor(fTime, false);
					QueueChangeMainPanelTextPosition(_spriteFont_FreeGamesTally, fTime, 31, true);
					
					_sprite_MainPanelText.QueueDisableAECompLayer(fTime, 10, false);
					break;
					
				case 1:
					if(_bIsGoldDiceBonus)
					{
						SetUpMainPanelForJackpot(fTime,  _sprite_MainPanelText);
					}
					else if(_iWonFreeSpins > 0)
					{
						SetUpMainPanelForFreeSpins(fTime, _sprite_MainPanelText, _iWonFreeSpins);
					}
					else
					{
						// Neither a gold round nor spins won means a chance award. In the base
						// game the win table is also zeroed so the payout adds no countup.
						_bIsChance = true;
						
						if(!IsDoingFreeSpins)
						{
							SetupWinAmountsAndDurationsForAfterDiceOrFreeSpins();
						}
						
						SwitchMainPanelColor(fTime, true);
						SetUpMainPanelForChanceAward(fTime, _sprite_MainPanelText);
					}
					break;
					
				case 3:
					SwitchMainPanelColor(fTime, false);
					
					QueueChangeMainPanelTextPosition(_spriteFont_Large, fTime, 32, false);
					QueueChangeMainPanelTextPosition(_spriteFont_YellowFreeSpins, fTime, 35, false);
					QueueChangeMainPanelTextPosition(_spriteFont_YellowAwarded, fTime, 33, false);
					if(_bIsRetrigger)
					{
						QueueChangeMainPanelTextPosition(_spriteFont_YellowAdditional, fTime, 34, true);
					}
					break;
				
				case 2:
					SwitchMainPanelColor(fTime, false);

					_sprite_MainPanelText.QueueDisableAECompLayer(fTime, 0, false);
					_sprite_MainPanelText.QueueDisableAECompLayer(fTime, 1, false);
					break;
				default:
					break;
			}
		}
		
		private float PlayMainPanelAnimation(float fTime, float fFadeDuration)
		{
			// The panel fades in from 0 and its text starts at half the panel animation's length.
			// That half-way time is returned so callers can place later steps after it.
			_sprite_MainPanel.SetFadeLevel(0f);
			_sprite_MainPanel.QueueFade(fTime, 0, 1, fFadeDuration);
			_sprite_MainPanel.QueueStartAnimation(fTime);
			
			fTime += _sprite_MainPanel.GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.5f; 
			_sprite_MainPanelText.QueueFade(fTime, 0, 1, fFadeDuration);
			_sprite_MainPanelText.QueueStartAnimation(fTime);
			
			return fTime;		
		} 
		
		private void DisableAllMainPanelTextLayers(float fTime, PhantomSprite sprite_MainPanelText)
		{
			// Hides text layers 0 to 14 of the given sprite at fTime, so each panel type only
			// turns on the layers it needs.
			for(int i = 0; i < 15; i++)
			{
				sprite_MainPanelText.QueueDisableAECompLayer(fTime, i, true);
			}
		}
		
		private void EnableAllMainPanelLayers()
		{
			// Enables layers 0 to 36 of the main panel at once, without queueing.
			for(int i = 0; i <= 36; i++)
			{
				_sprite_MainPanel.GetAEComp().SetLayerDisabled(i, false);
			}
		}
		
		private void SetUpMainPanelForJackpot(float fTime, PhantomSprite sprite_MainPanelText)
		{
			// The gold award is the math model's gold-dice amount multiplied by total bet. A
			// jackpot adds the progressive amount multiplied by bet per line. Their sum becomes
			// the bonus win.
			long progBonusAmount = 0L;
			long bonusTotalWon = ((YahtzeeShakeItMathModel)mathModel).GetGoldDiceWinAmount() * GetTotalBetAmount(true);
			
			SwitchMainPanelColor(fTime, false);
			_sprite_MainPanel.QueueScale(fTime, 1f, 1f, 0f);
			_sprite_MainPanel.QueueMoveFromCurrentPosition(fTime, _assetMap_Game.Coords.GetMidPoint(50), 0f);

			// During an insta-spin base game the award is broadcast as a bonus-ended event right
			// away, under id 997 and, for the jackpot, 999.
			if (bInstaSpinsEnabled && !IsDoingFreeSpins)
			{
				// Handle total won.
				SlotEventDispatcher.Broadcast (new SlotEventBonusEnded (bonusTotalWon, m_eCurrentDenomination, bDreamWorld, false, 997));
			}
			
			if (_bWonJackpot)
			{
				progBonusAmount = ((YahtzeeShakeItMathModel)mathModel).GetProgressiveWinAmount() * m_iBetPerLine;

				if (bInstaSpinsEnabled && !IsDoingFreeSpins)
				{
					// Also handle progressive.
					SlotEventDispatcher.Broadcast (new SlotEventBonusEnded (progBonusAmount, m_eCurrentDenomination, bDreamWorld, false, 999));
				}
				
				sprite_MainPanelText.QueueDisableAECompLayer(fTime, 12, false);
				sprite_MainPanelText.QueueDisableAECompLayer(fTime, 13, false);
				 
				QueueChangeMainPanelTextPosition(_spriteFont_FreeGamesTally, fTime, 41, true);
				QueueChangeMainPanelTextPosition(_spriteFont_YellowFreeSpins, fTime, 39, false);
				QueueChangeMainPanelTextPosition(_spriteFont_YellowBonus, fTime, 40, false);
				QueueChangeMainPanelTextPosition(_spriteFont_JackpotTotal, fTime, 43, true);
				
				_spriteFont_FreeGamesTally.SetText(HydraUtil.GetFormattedNumberStringFromPennies(progBonusAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			}
			else
			{
				sprite_MainPanelText.QueueDisableAECompLayer(fTime, 14, false);
				
				QueueChangeMainPanelTextPosition(_spriteFont_Large, fTime, 49, true);
				QueueChangeMainPanelTextPosition(_spriteFont_YellowFreeSpins, fTime, 46, false);
				QueueChangeMainPanelTextPosition(_spriteFont_YellowBonus, fTime, 47, false);
				QueueChangeMainPanelTextPosition(_spriteFont_JackpotTotal, fTime, 48, true);		
			}
			
			_spriteFont_JackpotFreeSpins.SetText(_iWonFreeSpins.ToString());
			_spriteFont_JackpotTotal.SetText(HydraUtil.GetFormattedNumberStringFromPennies(bonusTotalWon, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
			
			// The current bonus task is set to show payline info for a fresh bonus-symbol line
			// added to the reel set.
			m_CurrentBonusStack.Last().bNeedsToShowPaylineInfo = true;
			m_CurrentBonusStack.Last().line = AddWinningLinesForBonus(GetCurrentReelSet(), true);
			
			m_i64BonusWinAmount = bonusTotalWon + progBonusAmount;
			
			// In the base game the award is added to the free-spin win offset. This way the tally
			// after the won free spins includes it.
			if(!IsDoingFreeSpins)
			{
				iFreeSpinWinOffset += m_i64BonusWinAmount;
			}
		}
		
		private void SetUpMainPanelForFreeSpins(float fTime, PhantomSprite sprite_MainPanelText, int iNumberOfFreeSpins)
		{
			// The panel uses one colour group (layers 12 to 23) for five of a kind and the other
			// (0 to 11) for smaller groups. The text layers chosen depend on the group size, with
			// layer 3 added only for five of a kind on the first roll.
			SwitchMainPanelColor(Time, _iHighestPairCount != 5);
			_spriteFont_Large.SetScale(1f);
			_spriteFont_Large.SetText(iNumberOfFreeSpins.ToString());
			
			QueueChangeMainPanelTextPosition(_spriteFont_Large, fTime, 36, false);
			QueueChangeMainPanelTextPosition(_spriteFont_YellowFreeSpins, fTime, 37, false);
			
			switch(_iHighestPairCount)
			{
		        case 5:
		            _sprite_MainPanel.QueueMoveFromCurrentPosition(fTime, _assetMap_Game.Coords.GetMidPoint(52), 0f);
		            if (_iDiceRollCount == 1)
		            {
		                sprite_MainPanelText.QueueDisableAECompLayer(fTime, 3, false);
		            }
		            sprite_MainPanelText.QueueDisableAECompLayer(fTime, 2, false);
		            sprite_MainPanelText.QueueDisableAECompLayer(fTime, 4, false);
		            sprite_MainPanelText.QueueDisableAECompLayer(fTime, 5, false);
		            break;
		        case 4:
		            sprite_MainPanelText.QueueDisableAECompLayer(fTime, 7, false);
		            sprite_MainPanelText.QueueDisableAECompLayer(fTime, 9, false);
		            break;
		        case 3:
		            sprite_MainPanelText.QueueDisableAECompLayer(fTime, 7, false);
		            sprite_MainPanelText.QueueDisableAECompLayer(fTime, 6, false);
		            break;
		        case 2:
		            sprite_MainPanelText.QueueDisableAECompLayer(fTime, 7, false);
		            sprite_MainPanelText.QueueDisableAECompLayer(fTime, 8, false);
		            break;
		        default:
		            // Do Nothing.
		            return;

			}
		}
		
		private void QueueChangeMainPanelTextPosition(PhantomSprite sprite_Font, float fTime, int iPositionCoordID, bool bSetDrawWithinWidth = false)
		{
			// Moves the font to the centre of the given coord rect at fTime and can also fit it to
			// that rect's width.
			PhantomRect text = _assetMap_Game.Coords.GetRect(iPositionCoordID);
			
			sprite_Font.QueueMoveFromCurrentPosition(fTime, text.Center(), 0f);
			if(bSetDrawWithinWidth)
			{
				sprite_Font.SetDrawWithinWidth(text.w);
			}
		}
		
		private void SetUpMainPanelForChanceAward(float fTime, PhantomSprite sprite_MainPanelText)
		{
			// The chance award, from the math model multiplied by total bet, is added to the bonus
			// win and shown on the tally font. Insta-spin base games also broadcast it under id
			// 998.
			m_CurrentBonusStack.Last().bNeedsToShowPaylineInfo = true;
			m_CurrentBonusStack.Last().line = AddWinningLinesForBonus(GetCurrentReelSet(), true);

			sprite_MainPanelText.QueueDisableAECompLayer(fTime, 11, false);
			
			m_i64BonusWinAmount += ((YahtzeeShakeItMathModel)mathModel).GetChanceAward() * GetTotalBetAmount(true);
			
			if (bInstaSpinsEnabled && !IsDoingFreeSpins)
			{
				long lBonusAmount = ((YahtzeeShakeItMathModel)mathModel).GetChanceAward() * GetTotalBetAmount(true);
				SlotEventDispatcher.Broadcast (new SlotEventBonusEnded (lBonusAmount, m_eCurrentDenomination, bDreamWorld, false, 998));
			}
			
			_spriteFont_FreeGamesTally.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));

			QueueChangeMainPanelTextPosition(_spriteFont_YellowAwarded, fTime, 38, false);
			QueueChangeMainPanelTextPosition(_spriteFont_FreeGamesTally, fTime, 31, false);
		}
		
		private void SwitchMainPanelColor(float fTime, bool bSwitchToBlue)
		{
			// true disables layers 0 to 11 and enables 12 to 23; false does the reverse. Exactly
			// one of the two 12-layer groups is visible.
			for(int i = 0; i < 12; i++)
			{
				_sprite_MainPanel.QueueDisableAECompLayer(fTime, i, bSwitchToBlue);
				_sprite_MainPanel.QueueDisableAECompLayer(fTime, 12 + i, !bSwitchToBlue);
			}
		}
		
		//-----
		//Handling calibration-related events.
		//-----
		
		public override void CalibrateFreeSpins()
		{
			// Entering free spins plays the start sound and starts free-spin music. The dice-bonus
			// music fades over the same duration as the free-spin music fades in.
			base.CalibrateFreeSpins();
			_assetMap_Game.sample_YAHTZEE_TOUCH_TO_START.Play();
			pSlotCelebrationManager.StartFreeSpinMusic();
			_sprite_SoundHandler.QueueFadeOutSound(Time, pSlotCelebrationManager.FreeSpinMusicFadeInDuration, _assetMap_Game.samples_DiceBonus[_iCurrentFreeSpinMusicIndex], false);
		}
		
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			// Leaving free spins goes back to the base reel set without randomizing it.
			SwitchReelSets(0);
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0f;
		}
		
		//------
		//Handling events
		//------
		
		//Handle all the reel landings
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			// Reels stop one after another. Each landing handles bonus-symbol effects and then
			// asks the set to stop the next reel 100 ms later, until the last reel has landed.
			base.HandleReelLandedEvent(iSetID, iReelID);
			int iNextReel = iReelID + 1;
			HydraReelSet pSet = pListReelSets.At(iSetID);
			bool bAllReelsOnReelSetLanded = iNextReel == pSet.GetNumberOfReels();	//are we on the last reel? if not, stop the next reel
			
			const float fDelayBetweenReelStops = 100f;
			
			HandleAnySymbolLanding(pSet, iReelID);
			
			if(!bAllReelsOnReelSetLanded)
			{
				pSet.StopReel(iNextReel, fDelayBetweenReelStops);
			}
		}
		
		private float HandleAnySymbolLanding(HydraReelSet reelSet, int iReelID)
		{
			// Only the last matching row on this reel is used. Reels 0 to 3 always play the
			// landing effect. Reel 4 plays it only when _list_bonusSymbolReels already holds more
			// than one reel. The return value is 0 in every path.
			int iLowestBonusLandingReelID = 4;
			float totalDelay = 0f;
			
			int iCurrentRow = GetSymbolRow(reelSet, iReelID, 10);
			
			if(iCurrentRow > 0)
			{
				bool shouldQueueBlockLanding = false;
				if(iReelID < iLowestBonusLandingReelID)
				{
					shouldQueueBlockLanding = true;
				}
				else if (_list_bonusSymbolReels.Count > 1)
				{
					shouldQueueBlockLanding = true;
				}
				
				if(shouldQueueBlockLanding)
				{
					_dict_ReelIdToBonusSymbolLandingAnimation[iReelID].SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, iCurrentRow));
					
					_dict_ReelIdToBonusSymbolLandingAnimation[iReelID].SetFadeLevel(1f);
					_dict_ReelIdToBonusSymbolLandingAnimation[iReelID].StartAnimation();
					// Each further bonus symbol this spin plays the next sample in the
					// landing-sound array.
					_sprite_SoundHandler.QueuePlaySound(Time, _assetMap_Game.samples_BonusSymbolLandings[_iNumberBonusSymbolsLandedSoFar]);
					_iNumberBonusSymbolsLandedSoFar++;
					_ints_BonusSymbolReelLandingOrder.Add(iReelID);
					// 300 ms after landing, or at once with insta spins, layer 3 of the landing
					// animation turns black.
					if(!bInstaSpinsEnabled)
					{
						HydraTime.StartTimer(300f, false, -1, ColorSwapOnBonusSymbol);	
					}
					else
					{
						ColorSwapOnBonusSymbol();
					}
					HydraSymbol pSymbol = reelSet.GetHydraSymbolImage(iReelID, iCurrentRow);

					// The real symbol is hidden while the animation covers it. Adding the same
					// reel twice in one spin would throw, and ResetSpinBasedVariables clears the
					// map for the next spin.
					pSymbol.SetVisibility(false);
					_dict_ReelIdToBonusSymbol.Add(iReelID, pSymbol);

				}
			}
			return totalDelay;
		}
		
		private void ColorSwapOnBonusSymbol()
		{
			PhantomColor colorBlack = new PhantomColor(0.0f, 0.0f, 0.0f, 1.0f);
			// Timers fire in landing order, so walking the landing list with a running index
			// recolours each reel's animation in the same order the symbols landed.
			_dict_ReelIdToBonusSymbolLandingAnimation[_ints_BonusSymbolReelLandingOrder[_iCurrentBonusSymbolIndex]].GetAEComp().SetColorForLayer(3, colorBlack);
			_iCurrentBonusSymbolIndex++;
		}
		
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			
			_sprite_BonusDummyAction.Update();
			_sprite_SoundHandler.Update();
			_sprite_AmbientControllerSprite.Update();
			_sprite_MovieDummyTimer.Update();
			
			if(!IsDoingFreeSpins)
			{
				// When the 4-second ambient timer completes in the base game, the reel-spin track
				// fades from its current volume to 0 over 2 seconds, once.
				if(bDummyActionQueued && _sprite_AmbientControllerSprite.ActionsComplete())
				{
					bDummyActionQueued = false;
					_assetMap_Game.sample_YAHTZEE_REELSPINS.SetFade(2000f, _assetMap_Game.sample_YAHTZEE_REELSPINS.GetVolume(), 0);
				}
			}
			 
			// Only the background of the active reel set is updated and drawn.
			_aeComp_BKG[iCurrentReelSet].Update();
			_sprite_ReelFrame.Update();
			_sprite_BlackBackground.Update();
			
			foreach(PhantomSprite tempSprite in _sprites_Infotext)
			{
				tempSprite.Update();
			}
			
			_sprite_WildMultBridgeEnter.Update();
			_sprite_WildMultDiceEnter.Update();
			_sprite_WildMultPlusSign.Update();
			_sprite_WildMultiplierTextParticle.Update();
			_sprite_WildMultMultiplierNumber.Update();
			_sprite_WildMultBridgeExit.Update();
			_sprite_WildMultiplierBridgeExitParticle.Update();
			
			foreach(AnimatingAEComposition aeComp in _aeComps_LandedDice)
			{
				aeComp.Update();
			}
			

			_sprite_WheelTimer.Update();
			
			// Each landing animation follows its symbol's current position every frame, so it
			// stays on the symbol while the reel bounces.
			foreach(int iReelID in _dict_ReelIdToBonusSymbolLandingAnimation.Keys)
			{
				if(_dict_ReelIdToBonusSymbol.ContainsKey(iReelID))
				{
					_dict_ReelIdToBonusSymbolLandingAnimation[iReelID].SetMidPosition(_dict_ReelIdToBonusSymbol[iReelID].GetMidPosition());
				}
				_dict_ReelIdToBonusSymbolLandingAnimation[iReelID].Update();
			}
			

			_sprite_BonusTriggeredIntro.Update();
			
			if(_sprite_BonusTriggeredMovie != null)
			{
				_sprite_BonusTriggeredMovie.Update();
			}
			
			// Dice-bonus sprites advance only while a dice set (0 or 1) is active.
			if(_iActiveDiceSet < 2)
			{
				_sprite_Bonus_BKG.Update();
				_sprite_Bonus_Ambient.Update();
				_sprites_Bonus_Dice_Roll[_iActiveDiceSet].Update();
				
				for(int i = 0; i < 5; i++)
				{
					_sprites_Bonus_Dice[i].Update();
					_sprites_Dice_Lock[i].Update();
				}
			}

			_button_TouchToRoll.Update();
			_sprite_PressCup.Update();
			_sprite_ShakeCup.Update();
			_sprite_BonusTriggeredIntroOverlay.Update();
			_sprite_TransitionParticle.Update();
			
			_sprite_MainPanel.Update();
			_sprite_MainPanelText.Update();
			
			_spriteFont_FreeGamesTally.Update();
			_spriteFont_YellowFreeSpins.Update();
			_spriteFont_YellowBonus.Update();
			_spriteFont_YellowAdditional.Update();
			_spriteFont_YellowAwarded.Update();
			_spriteFont_Large.Update();
			_spriteFont_JackpotTotal.Update();
			_spriteFont_JackpotFreeSpins.Update();
			
			_sprite_BonusTriggeredAni.Update();
			_sprite_BonusTriggeredExit.Update();
			
			// When a deferred big win ends, the 4-second ambient fade timer is started that the
			// winning spin skipped.
			if(_bDoingBigWin)
			{
				if(!(pSlotCelebrationManager as YahtzeeShakeItSlotCelebrations).BigWinInProgress)
				{
					_bDoingBigWin = false;
					
					bDummyActionQueued = false;
					_sprite_AmbientControllerSprite.ClearActionsQueue();
					_sprite_AmbientControllerSprite.QueueDummyAction(Time + 4000f, 0f);
					bDummyActionQueued = true;
				}
			}
			_sprite_Bonus_JackpotMeter.Update();
			_sprite_Bonus_JackpotFont.Update();
		}

		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			
			// The background is drawn centred on screen before the symbols, using the active reel
			// set's tint.
			_aeComp_BKG[iCurrentReelSet].Draw(_point_CenterScreen.x, _point_CenterScreen.y, _renderTransform_TransformForLayerDrawCalls);
		}
		
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
		}
		
		protected override void RenderGameLayers()
		{
			base.RenderGameLayers();
		}
		
		public override void RenderSymbolOverlayLayer ()
		{
			base.RenderSymbolOverlayLayer();

			// The reel frame and bonus landing animations are drawn over the symbols.
			_sprite_ReelFrame.Draw();
			foreach(int iReelID in _dict_ReelIdToBonusSymbolLandingAnimation.Keys)
			{
				_dict_ReelIdToBonusSymbolLandingAnimation[iReelID].Draw();
			}
		}
		
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			// Overlays are drawn back to front. Infotext and wild-multiplier parts come first,
			// then the dim box, the trigger sequence, the dice bonus, the cup, the main panel and
			// its fonts, and the transition stars on top.
			foreach(PhantomSprite sprite_tempInfotext in _sprites_Infotext)
			{
				sprite_tempInfotext.Draw();
			}
			
			_sprite_WildMultiplierBridgeExitParticle.Draw();
			_sprite_WildMultBridgeExit.Draw();
			_sprite_WildMultBridgeEnter.Draw();

			// Draws one landed die for each landing point recorded so far, from zero up to two.
			for(int i = 0; i < _points_DiceLandingPositions.Count; i++)
			{
				_aeComps_LandedDice[i].Draw(_points_DiceLandingPositions[i].x, _points_DiceLandingPositions[i].y, _renderTransform_WildMultiplierDice);
			}

			_sprite_WildMultDiceEnter.Draw();
			
			_sprite_WildMultPlusSign.Draw();
			_sprite_WildMultiplierTextParticle.Draw();
			_sprite_WildMultMultiplierNumber.Draw();
			
			_sprite_BlackBackground.Draw();
			
			if(bDoingFreeSpinsTransIn)
			{
				_sprite_BonusTriggeredIntro.Draw();
				if(_sprite_BonusTriggeredMovie != null)
				{
					// The trigger movie is drawn clipped to coord rect 63.
					DrawUtils.SetClipRect(_assetMap_Game.Coords.GetRect(63));
					_sprite_BonusTriggeredMovie.Draw();
					DrawUtils.UnSetClipRect();
				}
				_sprite_BonusTriggeredIntroOverlay.Draw();
				_sprite_BonusTriggeredAni.Draw();
				_sprite_BonusTriggeredExit.Draw();
			}
			if(_iActiveDiceSet < 2)
			{
				_sprite_Bonus_BKG.Draw();
				_sprite_Bonus_Ambient.Draw();
				// Both roll compositions are drawn. The one not started stays invisible because
				// its fade level was never raised.
				for(int i = 0; i < _sprites_Bonus_Dice_Roll.Length; i++)
				{
					_sprites_Bonus_Dice_Roll[i].Draw();
				}
				for(int i = 0; i < 5; i++)
				{
					_sprites_Dice_Lock[i].Draw();
					_sprites_Bonus_Dice[i].Draw();
				}
			}
			_sprite_Bonus_JackpotMeter.Draw();
			_sprite_Bonus_JackpotFont.Draw();
			
			_sprite_PressCup.Draw();
			_sprite_ShakeCup.Draw();
			
			_sprite_MainPanel.Draw();
			_sprite_MainPanelText.Draw();
			
			_spriteFont_Large.Draw();
			_spriteFont_YellowFreeSpins.Draw();
			_spriteFont_YellowBonus.Draw();
			_spriteFont_YellowAwarded.Draw();
			_spriteFont_YellowAdditional.Draw();
			_spriteFont_FreeGamesTally.Draw();
			_spriteFont_JackpotTotal.Draw();
			_spriteFont_JackpotFreeSpins.Draw();
			
			_sprite_TransitionParticle.Draw();
		}
		
		public override void RenderPaylineLayer()
		{
			base.RenderPaylineLayer();
		}
		
		//------------
		//Handling cheat-related events
		//------------
			
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			// Adds the game's custom cheats. The two toggles remember their button indices so
			// their text colour can show the on or off state. The free-spins trigger, the pickem
			// windows and the navigation buttons follow.
			pCheatWindow.AddCustomCheat(@"Kill Free Spins", CheatKillFreeSpins, true);
			pCheatWindow.AddCustomCheat(@"Big Win", CheatBigWin, false);
			pCheatWindow.AddCustomCheat(@"Wild Multiplier", WildMultiplierCheat, true);
			_iCheatWildMultiplierCheatId = pCheatWindow.GetLastCustomButtonIndex();
			_bCheatWildMultiplierCheatOn = false;
			pCheatWindow.SetCheatTextColor(_iCheatWildMultiplierCheatId, _bCheatWildMultiplierCheatOn);
			
			pCheatWindow.AddCustomCheat(@"Dice Bonus Pickem", UseDiceBonusSelectDiceCheat, true);
			_iCheatDiceBonusSelectDicePickemCheatId = pCheatWindow.GetLastCustomButtonIndex();
			_bCheatUseDiceBonusSelectDicePickem = false;
			pCheatWindow.SetCheatTextColor(_iCheatDiceBonusSelectDicePickemCheatId, _bCheatUseDiceBonusSelectDicePickem);

			GenerateFreeSpinsCheatingTrigger();
			InitPickemMenu();
			CheatPickemAddNavigationButtons(-1);
		}
		
		private void InitPickemMenu()
		{
			InitWildMultiplierPickem();
			InitDiceBonusPickem();
		}
		
		private void GenerateFreeSpinsCheatingTrigger()
		{
			// For each reel set and reel, a random stop that lands bonus symbol 10 is prepared.
			// This gives the free-spin cheat a full board of bonus symbols.
			int[][][] cheatingFreeSpinsInts = new int[2][][];
			HydraReelSet pSet;
			for(int k = 0; k < 2; k++)
			{
				cheatingFreeSpinsInts[k] = new int[5][];
				pSet = pListReelSets.At(k);
				for(int i = 0; i < 5; i++)
				{
					cheatingFreeSpinsInts[k][i] = new int[] {pSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(10)};
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(cheatingFreeSpinsInts);
		}
		
		private void CheatTriggerFreeSpins(ButtonEvent e)
		{
			// Only works in base spins. Reels 1 to 3 are forced to land a bonus symbol, while
			// reels 0 and 4 get random stops.
			if(IsDoingFreeSpins || bTestFreeSpins)
			{
				return;
			}

			int[][] newReelStops = new int[5][] {new int[1], new int[1], new int[1], new int[1], new int[1]};

			HydraReelSet pSet = pListReelSets.At(0);

			newReelStops[0][0] = pSet.GetReel(0).GetRandomReelStop();
			newReelStops[1][0] = pSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(10);
			newReelStops[2][0] = pSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(10);
			newReelStops[3][0] = pSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(10);
			newReelStops[4][0] = pSet.GetReel(4).GetRandomReelStop();

			for(int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				pSet.GetReel(i).SetReelPosition(newReelStops[i][0]);
			}
			pListReelSets.At(0).CheatAllReels(newReelStops);
			pListReelSets.At(0).SetReelsToCheat();
		}
		
		private void CheatKillFreeSpins(ButtonEvent buttonEvent)
		{
			// Setting the remaining count to 1 makes the current free spin the last one.
			m_iNumberOfFreeSpins = 1;
		}
		
		private void CheatBigWin(ButtonEvent e)
		{
			// Only works in base spins. Fixed strip positions are applied one reel at a time.
			if(IsDoingFreeSpins || bTestFreeSpins)
			{
				return;
			}
			
			HydraReelSet pSet = pListReelSets.At(0);
		
			CheatIndividualReel(pSet, 34, 0);
			CheatIndividualReel(pSet, 8, 1);
			CheatIndividualReel(pSet, 69, 2);
			CheatIndividualReel(pSet, 14, 3);
			CheatIndividualReel(pSet, 41, 4);
		}
		
		private void CheatIndividualReel(HydraReelSet pSet, int iReelStripIndex, int iReel)
		{
			// Rewrites every reel's stop, changing only the target reel and keeping the others'
			// current positions. Nothing happens when the set is inactive.
			if(pSet.GetIsActive())
			{
				for(int i = 0; i < pSet.GetNumberOfReels(); i++)
				{
					int iCheatReelStop = iReel == i ? iReelStripIndex : pSet.GetReel(i).GetReelPosition();
					
					pSet.GetReel(i).SetReelPosition(iCheatReelStop);
					pSet.CheatReel(i, iCheatReelStop);
				}
				pSet.SetReelsToCheat();
			}
		}
		
		private void MoveToPickemWindow(int windowId)
		{
			// Steps through windows 0, 1 and 2 cyclically, counting steps until the target is
			// reached, then advances by that many. Example: active 2 and target 1 passes 0 then 1,
			// so it advances by 2.
			int activeWindow = pCheatWindow.GetActiveWindow();
			for(int i = 0; i < 3; i++)
			{
				if(activeWindow == windowId)
				{
					pCheatWindow.AdvanceActiveWindow(i);
					break;
				}
				else
				{
					activeWindow = activeWindow == 2 ? 0 : activeWindow + 1;
				}
			}
		}
		
		private void WildMultiplierCheat(ButtonEvent e)
		{
			_bCheatWildMultiplierCheatOn = !_bCheatWildMultiplierCheatOn;
			pCheatWindow.SetCheatTextColor(_iCheatWildMultiplierCheatId, _bCheatWildMultiplierCheatOn);
		}
		
		private void InitWildMultiplierPickem()
		{
			// Index 0 is the title and index 1 blank. Indices 2 to 7 are the faces 1 to 6, 8 and 9
			// blank, 10 and 11 Add and Multiply, and 12 Reset. Titles and Add or Multiply start
			// inactive.
			_sWildMultiplierCheatText = new string[] {"Wild Multiplier", string.Empty,
													"1", "2", "3", "4", "5", "6", string.Empty, string.Empty, 
													"Add", "Multiply", "Reset"};
			pCheatWindow.AddPickemCheatWindow();
			CHEAT_WILD_MULT_LAST_DICE_ROLL_BUTTON_ID = 7;
			CHEAT_WILD_MULT_FIRST_ADD_MULTIPLY_BUTTON_ID = 10;
			CHEAT_WILD_MULT_RESET_BUTTON_ID = 12;

			CHEAT_WILD_MULT_ADD_BUTTON_ID = 10;
			CHEAT_WILD_MULT_MULTIPLY_BUTTON_ID = 11;
			_iCheatWildMultiplierNumberOfDiceSelections = 0;
			_cheatWildMultiplierDiceRolls = new List<int>();
			_cheatDiceBonusDiceRolls = new List<int>();
			
			_bCheatWildMultiplierShouldAdd = false;
			
			for(int i = 0; i < _sWildMultiplierCheatText.Length; i++)
			{
				if(i <= CHEAT_LAST_TITLE_BUTTON_ID || (i >= CHEAT_WILD_MULT_FIRST_ADD_MULTIPLY_BUTTON_ID && i < CHEAT_WILD_MULT_RESET_BUTTON_ID))
				{
					pCheatWindow.AddPickemCheatButton(_sWildMultiplierCheatText[i], WildMultiplierPickem, 0, false);
					pCheatWindow.SetPickemButtonActive(0, i, false);
				}
				else if (i < CHEAT_WILD_MULT_RESET_BUTTON_ID)
				{
					pCheatWindow.AddPickemCheatButton(_sWildMultiplierCheatText[i], WildMultiplierPickem, 0, false);
				}
				else
				{
					pCheatWindow.AddPickemCheatButton(_sWildMultiplierCheatText[i], WildMultiplierReset, 0, false);
				}
			}
		}		
		
		private void WildMultiplierPickem(ButtonEvent e)
		{
			// The first two presses record dice. With an event id equal to the button index, the
			// "1" button at index 2 gives 2 - 1 = 1. After the second die the dice buttons are
			// switched off and Add or Multiply on. The third press records the mode and brings the
			// pick count to 3.
			if(_iCheatWildMultiplierNumberOfDiceSelections < 2)
			{
				int diceRoll = e.eventID - 1;
				_cheatWildMultiplierDiceRolls.Add(diceRoll);
				_iCheatWildMultiplierNumberOfDiceSelections++;
				pCheatWindow.AddPickemPickedText("Dice " + _iCheatWildMultiplierNumberOfDiceSelections + ": " + diceRoll);
				
				if(_iCheatWildMultiplierNumberOfDiceSelections == 2)
				{
					ToggleWildMultiplierCheatButtons(false);
				}
			}
			else
			{
				_iCheatWildMultiplierNumberOfDiceSelections++;
				if(e.eventID == CHEAT_WILD_MULT_ADD_BUTTON_ID)
				{
					_bCheatWildMultiplierShouldAdd = true;
					pCheatWindow.AddPickemPickedText("Add");
				}
				else if(e.eventID == CHEAT_WILD_MULT_MULTIPLY_BUTTON_ID)
				{
					_bCheatWildMultiplierShouldAdd = false;
					pCheatWindow.AddPickemPickedText("Multiply");
				}
				
				pCheatWindow.SetPickemButtonActive(0, CHEAT_WILD_MULT_ADD_BUTTON_ID, false);
				pCheatWindow.SetPickemButtonActive(0, CHEAT_WILD_MULT_MULTIPLY_BUTTON_ID, false);
			}
		}
		
		private void WildMultiplierReset(ButtonEvent e)
		{
			// Clears the picks, re-enables the dice buttons and turns pickem use off, so the next
			// multiplier uses the math model until Set is pressed again.
			_iCheatWildMultiplierNumberOfDiceSelections = 0;
			_cheatWildMultiplierDiceRolls.Clear();
			ToggleWildMultiplierCheatButtons(true);
			_bCheatWildMultiplierUsingPickem = false;
			pCheatWindow.ResetTextOnWindow(0);
		}
		
		private void ToggleWildMultiplierCheatButtons(bool bDiceEnabled)
		{
			// Dice buttons (indices 2 to 7) take the given state, and Add and Multiply (10 and 11)
			// take the opposite.
			for(int i = 0; i <= _sWildMultiplierCheatText.Length; i++)
			{
				if(i > CHEAT_LAST_TITLE_BUTTON_ID && i <= CHEAT_WILD_MULT_LAST_DICE_ROLL_BUTTON_ID)
				{
					pCheatWindow.SetPickemButtonActive(0, i, bDiceEnabled);
				}
				else if (i >= CHEAT_WILD_MULT_FIRST_ADD_MULTIPLY_BUTTON_ID && i < CHEAT_WILD_MULT_RESET_BUTTON_ID)
				{
					pCheatWindow.SetPickemButtonActive(0, i, !bDiceEnabled);
				}
			}
		}
		
		private void UseDiceBonusSelectDiceCheat(ButtonEvent e)
		{
			_bCheatUseDiceBonusSelectDicePickem = !_bCheatUseDiceBonusSelectDicePickem;
			pCheatWindow.SetCheatTextColor(_iCheatDiceBonusSelectDicePickemCheatId, _bCheatUseDiceBonusSelectDicePickem);
		}
		
		private void InitDiceBonusPickem()
		{
			// Index 0 is the title, 1 blank, 2 to 7 the faces 1 to 6 and 8 Reset. Every button
			// starts inactive, and StartPressCupAnimation turns the dice and reset buttons on.
			_sDiceBonusSelectDiceCheatText = new string[] {"Dice Bonus", string.Empty,
															"1", "2", "3", "4", "5", "6", "Reset"};
			pCheatWindow.AddPickemCheatWindow();
			CHEAT_DICE_BONUS_RESET_BUTTON_ID = 8;
			
			for(int i = 0; i < _sDiceBonusSelectDiceCheatText.Length; i++)
			{
				if(i < CHEAT_DICE_BONUS_RESET_BUTTON_ID)
				{
					pCheatWindow.AddPickemCheatButton(_sDiceBonusSelectDiceCheatText[i], DiceBonusPickem, 1, false);
					pCheatWindow.SetPickemButtonActive(1, i, false);
				}
				else
				{
					pCheatWindow.AddPickemCheatButton(_sDiceBonusSelectDiceCheatText[i], DiceBonusReset, 1, false);
					pCheatWindow.SetPickemButtonActive(1, i, false);
				}
			}
		}
		
		private void DiceBonusPickem(ButtonEvent e)
		{
			// The number of picks equals the number of dice to roll: 5 minus the held group size.
			// With three held dice, two picks are taken. Before the first roll, with a count of 0,
			// five are taken.
			if(_iCheatDiceBonusNumberOfDiceSelections < (5 - _iHighestPairCount))
			{
				int diceRoll = e.eventID - 1;
				_cheatDiceBonusDiceRolls.Add(diceRoll);
				_iCheatDiceBonusNumberOfDiceSelections++;
				pCheatWindow.AddPickemPickedText("Dice " + _iCheatDiceBonusNumberOfDiceSelections + ": " + diceRoll);
				
				if(_iCheatDiceBonusNumberOfDiceSelections == (5 - _iHighestPairCount))
				{
					ToggleDiceBonusDiceSelectCheatButtons(false);
				}
			}
		}
		
		private void DiceBonusReset(ButtonEvent e)
		{
			// Clears the pending picks and text and re-enables the dice buttons.
			_iCheatDiceBonusNumberOfDiceSelections = 0;
			_cheatDiceBonusDiceRolls.Clear();
			ToggleDiceBonusDiceSelectCheatButtons(true);
			pCheatWindow.ResetTextOnWindow(1);
		}
		
		private void ToggleDiceBonusDiceSelectCheatButtons(bool bDiceEnabled)
		{
			for(int i = 0; i <= _sDiceBonusSelectDiceCheatText.Length; i++)
			{
				if(i > CHEAT_LAST_TITLE_BUTTON_ID && i < CHEAT_DICE_BONUS_RESET_BUTTON_ID)
				{
					pCheatWindow.SetPickemButtonActive(1, i, bDiceEnabled);
				}
			}
		}
		
		private void CheatPickemAddNavigationButtons(int iWindowID)
		{
			// Window id -1 is passed for these shared Prev, Next and Set buttons.
			pCheatWindow.AddPickemCheatButton("Prev", Prev, iWindowID, true);
			pCheatWindow.AddPickemCheatButton("Next", Next, iWindowID, true);
			pCheatWindow.AddPickemCheatButton("Set", Set, iWindowID, true);
		}
		
		protected override void Set(ButtonEvent e)
		{
			base.Set(e);
			
			// In window 0 a complete pick (two dice and a mode) turns pickem on and closes the
			// menu. In window 1 a full set of picks resets the count and text for the next roll
			// and enables the touch button.
			int activeWindow = pCheatWindow.GetActiveWindow();
			
			if(activeWindow == 0)
			{
				if(_iCheatWildMultiplierNumberOfDiceSelections == 3)
				{
					_bCheatWildMultiplierUsingPickem = true;
			 		pCheatWindow.HidePickemCheatMenu();
				}
			}
			else if(activeWindow == 1 && _iCheatDiceBonusNumberOfDiceSelections == (5 - _iHighestPairCount))
			{
				_iCheatDiceBonusNumberOfDiceSelections = 0;
				pCheatWindow.ResetTextOnWindow(1);
				_button_TouchToRoll.SetEnabled(true);	
				pCheatWindow.HandleActivateInterface(e);
			}
		}
		
		//-------
		//Handling substate/state-related functions
		//-------
		private void SwitchReelSets(int nNextReelSet, bool bRandomizeReels = false)
		{
			(paylineRenderer as YahtzeeShakeItPaylineRenderer).Reset();
			
			// Turns off active, visible and broadcast on the current set and turns them on for the
			// new one, after resetting the payline renderer. Randomizing the new set's reels is
			// optional.
			pListReelSets[iCurrentReelSet].SetIsActive(false);
			pListReelSets[iCurrentReelSet].SetIsVisible(false);
			pListReelSets[iCurrentReelSet].SetDoBroadcastLineInfo(false);

			pListReelSets[nNextReelSet].SetIsActive(true);
			pListReelSets[nNextReelSet].SetIsVisible(true);
			pListReelSets[nNextReelSet].SetDoBroadcastLineInfo(true);
			
			iCurrentReelSet = nNextReelSet;

			if(bRandomizeReels)
			{
				GetCurrentReelSet().RandomizeReels();
			}
		}
		
		//-------
		//Various helper functions
		//-------
		
		private HydraReelSet GetCurrentReelSet()
		{
			return pListReelSets.At(iCurrentReelSet);
		}
		
		private PhantomPoint GetScreenCenter()
		{
			return _assetMap_Game.Coords.GetMidPoint(1);
		}
		
		//This helper function will return the row number on a specified reel that has a certain symbol.
		private int GetSymbolRow(HydraReelSet pSet, int iReelID, int iSymID)
		{
			// Returns the lowest-placed matching visible row, counting rows from 1, or -1 when the
			// symbol is not shown on that reel.
			int i;
			int numVisibleRowsForReel = pSet.GetNumberOfVisibleRowsForReel(iReelID);
			int retVal = -1;
			for(i = 1; i <= numVisibleRowsForReel; i++)
			{
				if(pSet.GetHydraSymbolImage(iReelID, i).GetIndex() == iSymID)
				{
					retVal = i;
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Same search as GetSymbolRow, matching any of three symbol ids and returning the last
		/// matching row or -1.
		/// </summary>
		private int GetBonusSymbolRow(HydraReelSet pSet, int iReelID, int iSymID1, int iSymID2, int iSymID3)
		{
			int i;
			int numVisibleRowsForReel = pSet.GetNumberOfVisibleRowsForReel(iReelID);
			int retVal = -1;
			for(i = 1; i <= numVisibleRowsForReel; i++)
			{
				if(pSet.GetHydraSymbolImage(iReelID, i).GetIndex() == iSymID1 || pSet.GetHydraSymbolImage(iReelID, i).GetIndex() == iSymID2 || pSet.GetHydraSymbolImage(iReelID, i).GetIndex() == iSymID3)
				{
					retVal = i;
				}
			}
			return retVal;
		}
		
		private void SetupDiceLayerConfigurations()
		{
			// White Dice
			_dicts_DiceColorToDiceRollNumberToLayersToEnable = new Dictionary<int, List<int>>[2];
			// White dice use pip layers 3 to 9 and gold dice 10 to 16, with the gold ids 7 above
			// the white ones. Example: a white 2 shows layers 8 and 4, and a gold 2 shows 15 and
			// 11.
			Dictionary<int, List<int>> diceRollNumberToLayersToEnable = new Dictionary<int, List<int>>();
			List<int> layersToEnable = new List<int>();
			layersToEnable.Add(6);
			diceRollNumberToLayersToEnable.Add(1, layersToEnable);
			
			layersToEnable = new List<int>();
			layersToEnable.Add(8);
			layersToEnable.Add(4);
			diceRollNumberToLayersToEnable.Add(2, layersToEnable);
			
			layersToEnable = new List<int>();
			layersToEnable.Add(8);
			layersToEnable.Add(6);
			layersToEnable.Add(4);
			diceRollNumberToLayersToEnable.Add(3, layersToEnable);
			
			layersToEnable = new List<int>();
			layersToEnable.Add(8);
			layersToEnable.Add(9);
			layersToEnable.Add(3);
			layersToEnable.Add(4);
			diceRollNumberToLayersToEnable.Add(4, layersToEnable);
			
			layersToEnable = new List<int>();
			layersToEnable.Add(8);
			layersToEnable.Add(9);
			layersToEnable.Add(6);
			layersToEnable.Add(3);
			layersToEnable.Add(4);
			diceRollNumberToLayersToEnable.Add(5, layersToEnable);
			
			layersToEnable = new List<int>();
			layersToEnable.Add(8);
			layersToEnable.Add(9);
			layersToEnable.Add(5);
			layersToEnable.Add(7);
			layersToEnable.Add(3);
			layersToEnable.Add(4);
			diceRollNumberToLayersToEnable.Add(6, layersToEnable);
			
			_dicts_DiceColorToDiceRollNumberToLayersToEnable[0] = diceRollNumberToLayersToEnable;
			
			// Gold Dice
			diceRollNumberToLayersToEnable = new Dictionary<int, List<int>>();
			layersToEnable = new List<int>();
			layersToEnable.Add(13);
			diceRollNumberToLayersToEnable.Add(1, layersToEnable);
			
			layersToEnable = new List<int>();
			layersToEnable.Add(15);
			layersToEnable.Add(11);
			diceRollNumberToLayersToEnable.Add(2, layersToEnable);
			
			layersToEnable = new List<int>();
			layersToEnable.Add(15);
			layersToEnable.Add(13);
			layersToEnable.Add(11);
			diceRollNumberToLayersToEnable.Add(3, layersToEnable);
			
			layersToEnable = new List<int>();
			layersToEnable.Add(15);
			layersToEnable.Add(16);
			layersToEnable.Add(10);
			layersToEnable.Add(11);
			diceRollNumberToLayersToEnable.Add(4, layersToEnable);
			
			layersToEnable = new List<int>();
			layersToEnable.Add(15);
			layersToEnable.Add(16);
			layersToEnable.Add(13);
			layersToEnable.Add(10);
			layersToEnable.Add(11);
			diceRollNumberToLayersToEnable.Add(5, layersToEnable);
			
			layersToEnable = new List<int>();
			layersToEnable.Add(15);
			layersToEnable.Add(16);
			layersToEnable.Add(12);
			layersToEnable.Add(14);
			layersToEnable.Add(10);
			layersToEnable.Add(11);
			diceRollNumberToLayersToEnable.Add(6, layersToEnable);
			
			_dicts_DiceColorToDiceRollNumberToLayersToEnable[1] = diceRollNumberToLayersToEnable;
			
			_ints_PipLayerIdsForDiceColors = new int[2][];
			// Builds per-colour arrays of seven pip layer ids: 3 to 9 for white and 10 to 16 for
			// gold.
			int numPipLayersForDiceColor = 7;
			_ints_PipLayerIdsForDiceColors[0] = new int[numPipLayersForDiceColor];
			_ints_PipLayerIdsForDiceColors[1] = new int[numPipLayersForDiceColor];
			for(int i = 0; i < numPipLayersForDiceColor; i++)
			{
				_ints_PipLayerIdsForDiceColors[0][i] = 3 + i; //There are 3 layers before the "1 pip" layer
				_ints_PipLayerIdsForDiceColors[1][i] = 10 + i; //There are 10 layers before the "1 pip" layer
			}
		}
	}
}
