/*
 * Runs one slot game with three five-reel sets: set 0 is the base game, set 1 is the "Leave Me
 * Alone" (LMA) free game and set 2 is the Boom Box free game. The Init overrides build the game in
 * dependency order: the asset map comes first, then coordinates, the math model, sprites, symbol
 * lists and reel sets, and last the bonus objects that hold references to those reel sets. On a
 * spin, SetupPostSpinVariables reads the landed symbols and the math model to choose a feature and
 * starts the first reel. HandleReelLandedEvent then stops the following reels one by one, and
 * OnBounceFinished plays the landing effects. AddPrePayBonusRoundsToQueue and
 * AddPostPayBonusRoundsToQueue queue bonuses, and ResetSpinBasedVariables advances free-game state
 * before the next spin. _iCurrentReelSet decides what UpdateGameObjects updates and what the
 * Render layers draw; the cheat-window handlers write forced outcomes into the math model.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	/// <summary>
	/// These IL2CPP options turn off null, array-bounds and divide-by-zero checks in the generated
	/// native code for this class. In such builds a bad index into the fixed-size arrays below is
	/// not reported as a managed exception, so indexes such as reelId - 1 must be kept in range by
	/// the logic that computes them.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class MichaelJacksonIconLeaveMeAloneSlotGame : HydraReelSlotGame
	{
		
		/// <summary>
		/// Built in InitAssetBundles and read by almost every later init step, so InitAssetBundles
		/// must run before them. OnDelayedCleanup sets it to null.
		/// </summary>
		private MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;
		
		/// <summary>
		/// Holds one symbol array per reel set (0 base, 1 LMA, 2 Boom Box), indexed by symbol ID.
		/// InitSymbolLists fills it and InitReelSets hands each row to InitReelSet.
		/// </summary>
		private HydraSymbol[][] _symbols_Game;
		
		/// <summary>
		/// Normal-height rectangles for base reels 0–4, indexed by reel number. InitReelSet passes
		/// the matching _rects_ReelsExt entry as each reel's second rectangle.
		/// </summary>
		private List<PhantomRect> _rects_Reels;
		private List<PhantomRect> _rects_ReelsExt;
		/// <summary>
		/// Hit areas for dragging reels in HandleDraggingReels. InitCoords also spans entries 0–1
		/// and 3–4 of this list to build the left and right dimming rectangles.
		/// </summary>
		private List<PhantomRect> _rects_CheatReels;
		
		/// <summary>
		/// Midpoint of coordinate 1, returned by GetScreenCenter and used to place most full-screen
		/// sprites. It is assigned at the start of InitPhantomSprites, so sprites placed before
		/// that would get its default value.
		/// </summary>
		private PhantomPoint _point_CenterScreen;
		
		/// <summary>
		/// First prize of the wheel result, chosen in AddPrePayBonusRoundsToQueue.
		/// SetWheelWinAmount later multiplies its value into the credit award.
		/// </summary>
		private PhantomPickemPrize _prize_WheelPrize;
		
		/// <summary>
		/// Used only as a timed action queue for sounds (delayed plays and fades). Its queue
		/// advances when UpdateGameObjects calls Update on it.
		/// </summary>
		private PhantomSprite _sprite_SoundHandler;
		/// <summary>
		/// Holds a single dummy action whose completion marks when the base music should be lowered
		/// after a spin; see _bDummyActionQueued.
		/// </summary>
		private PhantomSprite _sprite_AmbientMusicTimer;
		
		/// <summary>
		/// True while _sprite_AmbientMusicTimer holds a pending dummy action. UpdateGameObjects
		/// lowers the base music once when that action completes and then clears this flag, so the
		/// fade is not repeated.
		/// </summary>
		private bool _bDummyActionQueued;
		
		/// <summary>
		/// Index into pListReelSets of the active reel set. Set 1 is built with the LMA rectangles
		/// and set 2 with the Boom Box ones. SwitchReelSets is the only method that changes it once
		/// play starts.
		/// </summary>
		private int _iCurrentReelSet;
		
		private PhantomSprite _sprite_BaseReelFrame;
		private PhantomSprite _sprite_BaseMeter;
		private PhantomSprite _sprite_BaseLogo;
		
		/// <summary>
		/// Taller reel frame. ExtendReelSet and ResetReelSet cross-fade it against
		/// _sprite_BaseReelFrame.
		/// </summary>
		private PhantomSprite _sprite_BaseReelFrame_Ext;
		
		/// <summary>
		/// Colored-box texture at screen center. InitPostAssetVariables hands clones of it to
		/// several bonuses to use as a dark backdrop.
		/// </summary>
		private PhantomSprite _sprite_blackBKG;
		private PhantomSprite _sprite_BaseBKG;
		
		/// <summary>
		/// Taller background variant. It starts at fade level 0 and is shown only while the base
		/// reels are extended.
		/// </summary>
		private PhantomSprite _sprite_BaseBKG_Ext;
		
		/// <summary>
		/// While true, UpdateGameObjects updates _currentBonus on each update call until it reports
		/// complete, and OkayToDoSkillStop refuses a skill stop. SetupPostSpinVariables sets it
		/// when a LMA wild placement runs during a spin.
		/// </summary>
		private bool _bDoingMidSpinBonus;
		private MichaelJacksonIconLeaveMeAloneBonus _currentBonus;
		
		/// <summary>
		/// Clip rectangles for symbol animations. One of them is assigned to the payline renderer's
		/// ClipRect depending on the active reel set and on whether the base reels are extended.
		/// </summary>
		private PhantomRect _rect_BaseSymbolAnimClipRect;
		private PhantomRect _rect_BaseSymbolAnimClipRect_Ext;
		private PhantomRect _rect_LeaveMeAloneSymbolAnimClipRect;
		
		private PhantomRect _rect_BoomBoxSymbolAnimClipRect;
		
		/// <summary>
		/// Bonus-symbol landing effects for reels 1–3, stored at index reelId - 1. Each slot has
		/// its own cloned composition and particles, so all three reels can play at once.
		/// </summary>
		private PhantomSprite[] _sprite_BonusSymLandingAecomp = new PhantomSprite[3];
		private PhantomSprite[] _sprite_BonusSymLandTopEFX = new PhantomSprite[3];
		private PhantomSprite[] _sprite_BonusSymLandEFX = new PhantomSprite[3];
		/// <summary>
		/// Pre-spin movie that can play when the wheel bonus is already decided. While its texture
		/// is playing, OkayToDoSkillStop blocks a skill stop.
		/// </summary>
		private PhantomSprite _sprite_PreCogMovie;
		private PhantomSprite _sprite_PreCogParticle;
		
		/// <summary>
		/// _bBlinkJackpotText is set when the wheel lands on the jackpot. _bIsJackpotPulsing makes
		/// HandleShowWinningLine start the pulse once. EndPaylineCycling clears both flags.
		/// </summary>
		private bool _bBlinkJackpotText;
		private bool _bIsJackpotPulsing;
		
		/// <summary>
		/// Multiplier applied to the wheel credit prize. It is 1 by default and is reset to 1 on
		/// each spin; the pickem branch replaces it with the first pickem prize value when that
		/// value is not 0.
		/// </summary>
		private long _iPickemMultiplier;
		/// <summary>
		/// Meter text showing the wheel jackpot prize times bet per line. It is refreshed whenever
		/// the bet changes.
		/// </summary>
		private PhantomSprite _sprite_Jackpot_Font;
		
		/// <summary>
		/// Bangup tables keyed by rollup type: 0 holds the base tables, and the LMA and BOOM_BOX
		/// feature types have their own. A key's amount array and duration array are paired by
		/// position, so both must have the same length.
		/// </summary>
		private Dictionary<int, float[]> _dict_CountupDurations;
		private Dictionary<int, int[]> _dict_WinAmounts;
		
		/// <summary>
		/// Result of a forced credit-pickem selection built by CreditPickemPrize: the chosen prize
		/// first, then the two remaining ones in their original order.
		/// </summary>
		private PhantomPrizeList<PhantomPrize> _prizelist_CheatSortedPrizes = new PhantomPrizeList<PhantomPrize>();
		
		/// <summary>
		/// Wheel credit won this spin, computed by SetWheelWinAmount and reset to 0 at the start of
		/// each base-game spin.
		/// </summary>
		private long lWheelCreditWinAmount;
		
		/// <summary>
		/// Set by AddTransOutBonusToQueue when the free game ends. ResetSpinBasedVariables clears
		/// the trans-out sprites on the next spin and then resets this flag.
		/// </summary>
		private bool bLeavingFreeSpins;
		
		/// <summary>
		/// Most recent bonus winning line. AddWinningLinesForBonus replaces it on every call, so it
		/// only refers to the last bonus that was queued.
		/// </summary>
		private WinningLineInfo _line_BonusSymbols;
		
		/// <summary>
		/// These two flags gate the wheel and pickem updates and drawing. ResetSpinBasedVariables
		/// sets both back to false on each spin.
		/// </summary>
		private bool _bDoingWheelBonus;
		private bool _bDoingPickem;
		
		private MichaelJacksonIconLeaveMeAloneWheelBonus _bonus_Wheel;
		
		/// <summary>
		/// Maps reels 1–3 to whether a landed BONUS symbol should play its landing animation.
		/// SetupPostSpinVariables fills it from left to right and stops at the first reel without a
		/// BONUS symbol, so entry 3 is true only when entries 1 and 2 are true as well.
		/// </summary>
		private Dictionary<int, bool> _dict_ReelIDToShouldBonusSymAnimate;
		
		private MichaelJacksonIconLeaveMeAloneFreeGameTransInBonus _bonus_FreeGamesTransIn;
		private MichaelJacksonIconLeaveMeAloneCreditBonus _bonus_CreditsTransIn;
		private MichaelJacksonIconLeaveMeAlonePickemBonus _bonus_PickemCredits;
		private MichaelJacksonIconLeaveMeAloneFreeGameTransOutBonus _bonus_FreeGamesTransOut;
		
		private MichaelJacksonIconLeaveMeAloneLMAWildPlacementBonus _bonus_LMAWildPlacement;
		
		/// <summary>
		/// Marks which reels are covered by full-reel wilds during LMA spins, indexed 0–4. Index 2
		/// starts out true, and ResetLeaveMeAloneCoveredReels never changes index 2.
		/// </summary>
		private bool[] _bools_LeaveMeAloneCoveredReels;
		/// <summary>
		/// Reels that HandleReelLandedEvent has already told to stop as part of a run of covered
		/// reels. When such a reel lands later, it does not start another chain. The list is
		/// cleared on every LMA spin reset.
		/// </summary>
		private List<int> _ints_LeaveMeAloneSkippedReels;
		private List<PhantomRect> _rects_LeaveMeAloneReels;
		private List<PhantomRect> _rects_LeaveMeAloneReelsExt;
		/// <summary>
		/// Two light sprites that UpdateGameObjects rotates in opposite directions back and forth
		/// while the LMA set is shown.
		/// </summary>
		private PhantomSprite[] _sprites_LeaveMeAloneLightsForFish;
		
		private PhantomSprite _sprite_LeaveMeAloneBKG;
		private PhantomSprite _sprite_LeaveMeAloneReelFrame;
		/// <summary>
		/// Created on the first LMA spin and released on later spins. Code that reads it checks for
		/// null first.
		/// </summary>
		private PhantomSprite _sprite_LeaveMeAloneMovie;
		private PhantomSprite _sprite_LeaveMeAloneMovieStill;
		private PhantomSprite _sprite_LeaveMeAloneMovieStillAlpha;
		
		/// <summary>
		/// Wild layout for the whole LMA free game, fetched from the math model at trigger time.
		/// Entry k describes spin k + 1; inside an entry, position i equal to 1 marks reel i as
		/// covered, and containing NO_WILD_ON_REEL means no placement on that spin.
		/// </summary>
		private List<List<int>> _ints_WildReelsForEntireLMABonus;
		
		/// <summary>
		/// False when a free game is triggered. The first free-spin reset adds the initial pay to
		/// the free-spin win and sets it to true, so that amount is added once per free game.
		/// </summary>
		private bool _bFreeSpinWinAmountAdjusted;
		
		private MichaelJacksonIconLeaveMeAloneBoomBoxAddFreeGamesBonus _bonus_BoomBoxPlusOneFreeGame;
		private MichaelJacksonIconLeaveMeAloneBoomBoxSwitchMultiplierBonus _bonus_BoomBoxSwitchMultiplier;
		
		/// <summary>
		/// Boom Box reel rectangles and backdrop sprites. They are shown and hidden together by
		/// SwitchReelSets.
		/// </summary>
		private List<PhantomRect> _rects_BoomBoxReels;
		private List<PhantomRect> _rects_BoomBoxReelsExt;
		private PhantomSprite _sprite_BoomBoxBKG;
		private PhantomSprite _sprite_BoomBoxReelFrame;
		private PhantomSprite _sprite_BoomBoxScrubTexture;
		private PhantomSprite _sprite_BoomBoxScrubBarTexture;
		private PhantomSprite _sprite_BoomBoxSpeakerParticle;
		private PhantomSprite _sprite_BoomBoxSpeakerAEComp;
		private PhantomSprite _sprite_BoomBoxDiscoParticle;
		private PhantomSprite _sprite_BoomBoxTotalNumberOfSpinsText;
		private PhantomSprite _sprite_BoomBoxSpinCountText;
		
		/// <summary>
		/// Clip rectangle that reveals the scrub bar from the left. Its width grows by
		/// _fScrubXDistanceToMoveEachSpin on each Boom Box spin after the first and is reset to 0
		/// in the base game.
		/// </summary>
		private PhantomRect _rect_BoomBoxScrubBarClipRect;
		
		/// <summary>
		/// "+1 free game" landing animations, one per reel 1–3. Each uses its own cloned
		/// composition so the three reels can animate at the same time.
		/// </summary>
		private Dictionary<int, PhantomSprite> _dict_ReelIdToBoomBoxPlusOneAnim;
		/// <summary>
		/// Set when at least one +1 symbol is accepted this spin. The recorded positions are passed
		/// to the add-free-games bonus, and both are cleared at the next Boom Box spin reset.
		/// </summary>
		private bool _bShouldDoPlusOneFreeSpinsBonus;
		private Dictionary<int, PhantomPoint> _points_LocationsOfPlusOneFreeGameSymbols;
		
		/// <summary>
		/// _iBoomBoxTotalNumberOfSpins is the displayed total.
		/// _iBoomBoxTotalNumberOfSpinsAfterThisSpin counts ahead as +1 symbols land and is capped
		/// at 25. _iBoomBoxSpinCount is the current spin number, which starts at 0 and is
		/// incremented at each spin reset.
		/// </summary>
		private int _iBoomBoxTotalNumberOfSpins;
		private int _iBoomBoxTotalNumberOfSpinsAfterThisSpin;
		private int _iBoomBoxSpinCount;
		private float _fScrubXDistanceToMoveEachSpin;
		
		/// <summary>
		/// Index (0–3) of the multiplier graphic and of the spin threshold currently in use.
		/// _ints_BoomBoxLastSpinAtMultiplierIndex holds the spin count that ends each stage.
		/// </summary>
		private int _iBoomBoxCurrentMultiplierIndex;
		private int[] _ints_BoomBoxLastSpinAtMultiplierIndex;
		private PhantomSprite[] _sprites_BoomBoxMultipliers;
		/// <summary>
		/// _bBoomBoxSwitchMultiplierNextSpin asks AddPostPayBonusRoundsToQueue to queue the switch
		/// bonus. _bBoomBoxDidSwitchMultiplier then blocks skill stop until
		/// AllowSkillStopAfterMultiplierSwitch clears it.
		/// </summary>
		private bool _bBoomBoxSwitchMultiplierNextSpin;
		private bool _bBoomBoxDidSwitchMultiplier;
		
		/// <summary>
		/// Set when reel 2 shows a BOOM_BOX symbol and the random roll passes. It dims the outer
		/// reels and plays the wind-up until reel 2 finishes bouncing.
		/// </summary>
		private bool _bShouldAnticipateForWildFeature;
		private PhantomSprite _sprite_WildLandingParticle;
		private PhantomRect _rect_LeftReelsDimmingRect;
		private PhantomRect _rect_RightReelsDimmingRect;
		private PhantomSprite _sprite_LeftReelsDimmingBlackBox;
		private PhantomSprite _sprite_RightReelsDimmingBlackBox;
		private PhantomSprite _sprite_WildFeatureAnticipation;
		private bool _bShouldPlayWildAnticipation;
		
		/// <summary>
		/// Per-spin flags for the two random wild features picked by the math model's
		/// black-or-white result. While either is set, the bonus-symbol landings on reels 1–3 are
		/// replaced by the wild landing effect.
		/// </summary>
		private bool _bDoingEqualizerThisSpin;
		private MichaelJacksonIconLeaveMeAloneEqualizerBonus _bonus_Equalizer;
		private PhantomSprite _sprite_EQBurstParticleForSwitchingToNormalReelSet;
		
		private bool _bDoingBadWildsThisSpin;
		private MichaelJacksonIconLeaveMeAloneBadWildsBonus _bonus_BadWilds;
		
		/// <summary>
		/// Cheat-window state. Button IDs and the chosen wheel stop, bucket or bin are held here
		/// until Set applies them to the math model; -1 means nothing is selected.
		/// </summary>
		private string[] _sWheelCheatText;
		private int _iCheatWheelStop;
		
		private int _iCheatPickemBucketID;
		private int _iCheatPickemFirstActiveButtonID;
		private int _iCheatCreditPickemFirstPrizeButtonID;
		private int _iCheatCreditPickemResetButtonID;
		
		private bool _bCHEATShowingTallReels;
		private int _iCHEATShowingTallReelsCheatButtonId;
		
		private bool _bCHEATForcePickem;
		private int _iCHEATForcePickemCheatButtonId;
		
		private string[] _sPickemCheatText;
		
		private PhantomPrizeList<PhantomPrize> _prizelist_CheatPickemPrizes;
		private PhantomPrizeList<PhantomPrize> _prizelist_CopiedPickemPrizes;
		private bool _bCheatCreditPickemPrizeSelected;
		
		private string[] _strings_BadWildsCheatText;
		private int _iBadWildCheatBin;
		private int _iBadWildWindowCheatID;
		private int _iEQWindowCheatID;
		
		/// <summary>
		/// Creates the two action-queue sprites before any asset is loaded. All other sprites need
		/// the asset map and are built in InitPhantomSprites.
		/// </summary>
		public MichaelJacksonIconLeaveMeAloneSlotGame()
		{
			_sprite_SoundHandler = new PhantomSprite();
			_sprite_AmbientMusicTimer = new PhantomSprite();
			
			_bDoingWheelBonus = false;
			_bDoingPickem = false;
			_bDummyActionQueued = false;
			_iPickemMultiplier = 1;
		}
		
		/// <summary>
		/// Current time in milliseconds from PhantomGetTimeMS. Every queued sprite or sound action
		/// in this class is timed on this clock.
		/// </summary>
		private float CurrentTime
		{
			get
			{
				return PhantomUtil.PhantomGetTimeMS();
			}
		}
		
		public override void Awake()
		{
			base.Awake();
		}
		
		/// <summary>
		/// Builds the game's asset map from the bundle stored under this exact key. The dictionary
		/// indexer throws KeyNotFoundException if the key is missing.
		/// </summary>
		public override void InitAssetBundles( Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight )
		{
			base.InitAssetBundles( pLoadedBundles, stageWidth, stageHeight );
			
			_assetMap_Game = new MichaelJacksonIconLeaveMeAloneAssetMap( pLoadedBundles[ "MichaelJacksonIconLeaveMeAlone.unity3d" ], stageWidth, stageHeight );
		}
		
		/// <summary>
		/// Sets defaults that need no assets: 30 paylines, feature bet 20 and bet-per-line from the
		/// shared config. It also creates the per-reel bookkeeping for the bonus symbols, the LMA
		/// covered reels and the Boom Box multipliers.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			m_iNumberOfPaylines = 30;
			m_iFeatureBet = 20;
			
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			
			_iCurrentReelSet = 0;
			
			_bDoingMidSpinBonus = false;
			_dict_ReelIDToShouldBonusSymAnimate = new Dictionary<int, bool>();
			// Fills keys 1–3 with false so the dictionary lookups in the landing code find an
			// entry before the first spin.
			ResetBonusSymAnimationDictionary();
			
			_bools_LeaveMeAloneCoveredReels = new bool[5];
			// Reel 2 starts out covered, so a LMA spin treats the middle reel as a wild reel
			// unless SetupPostSpinVariables rewrites this entry.
			_bools_LeaveMeAloneCoveredReels[2] = true;
			_ints_LeaveMeAloneSkippedReels = new List<int>();
			
			_bIsJackpotPulsing = false;
			_bBlinkJackpotText = false;
			
			// A spin count equal to the entry at the current index ends that stage. For example,
			// with index 0 the reset that brings _iBoomBoxSpinCount to 5 schedules a switch to
			// multiplier graphic 1.
			_ints_BoomBoxLastSpinAtMultiplierIndex = new int[4];
			_ints_BoomBoxLastSpinAtMultiplierIndex[0] = 5;
			_ints_BoomBoxLastSpinAtMultiplierIndex[1] = 10;
			_ints_BoomBoxLastSpinAtMultiplierIndex[2] = 15;
			_ints_BoomBoxLastSpinAtMultiplierIndex[3] = 25;			
			
			_points_LocationsOfPlusOneFreeGameSymbols = new Dictionary<int, PhantomPoint>();
			_bShouldDoPlusOneFreeSpinsBonus = false;
		}
		
		/// <summary>
		/// Reads every reel and clip rectangle from the coordinate map. Coordinate IDs are not in
		/// reel order, so each list's position, not the ID, gives the reel number.
		/// </summary>
		protected override void InitCoords() 
		{
			base.InitCoords();
			
			_rects_Reels = new List<PhantomRect>();
			_rects_Reels.Add( _assetMap_Game.Coords.GetRect( 29 ) ); // reel0
			_rects_Reels.Add( _assetMap_Game.Coords.GetRect( 31 ) ); // reel1
			_rects_Reels.Add( _assetMap_Game.Coords.GetRect( 30 ) ); // reel2
			_rects_Reels.Add( _assetMap_Game.Coords.GetRect( 32 ) ); // reel3
			_rects_Reels.Add( _assetMap_Game.Coords.GetRect( 33 ) ); // reel4
			
			_rects_ReelsExt = new List<PhantomRect>();
			_rects_ReelsExt.Add( _assetMap_Game.Coords.GetRect( 39 ) ); // reel0_ext
			_rects_ReelsExt.Add( _assetMap_Game.Coords.GetRect( 40 ) ); // reel1_ext
			_rects_ReelsExt.Add( _assetMap_Game.Coords.GetRect( 41 ) ); // reel2_ext
			_rects_ReelsExt.Add( _assetMap_Game.Coords.GetRect( 42 ) ); // reel3_ext
			_rects_ReelsExt.Add( _assetMap_Game.Coords.GetRect( 43 ) ); // reel4_ext
			
			_rects_CheatReels = new List<PhantomRect>();
			_rects_CheatReels.Add( _assetMap_Game.Coords.GetRect( 34 ) ); // cheatReel0
			_rects_CheatReels.Add( _assetMap_Game.Coords.GetRect( 36 ) ); // cheatReel1
			_rects_CheatReels.Add( _assetMap_Game.Coords.GetRect( 35 ) ); // cheatReel2
			_rects_CheatReels.Add( _assetMap_Game.Coords.GetRect( 37 ) ); // cheatReel3
			_rects_CheatReels.Add( _assetMap_Game.Coords.GetRect( 38 ) ); // cheatReel4
			
			_rects_LeaveMeAloneReels = new List<PhantomRect>();
			_rects_LeaveMeAloneReels.Add( _assetMap_Game.Coords.GetRect( 14 ) ); // rect_LVMA_Reel_01
			_rects_LeaveMeAloneReels.Add( _assetMap_Game.Coords.GetRect( 15 ) ); // rect_LVMA_Reel_02
			_rects_LeaveMeAloneReels.Add( _assetMap_Game.Coords.GetRect( 16 ) ); // rect_LVMA_Reel_03
			_rects_LeaveMeAloneReels.Add( _assetMap_Game.Coords.GetRect( 17 ) ); // rect_LVMA_Reel_04
			_rects_LeaveMeAloneReels.Add( _assetMap_Game.Coords.GetRect( 18 ) ); // rect_LVMA_Reel_05
			
			_rects_LeaveMeAloneReelsExt = new List<PhantomRect>();
			_rects_LeaveMeAloneReelsExt.Add( _assetMap_Game.Coords.GetRect( 19 ) ); // rect_LVMA_Ext_Reel_03
			_rects_LeaveMeAloneReelsExt.Add( _assetMap_Game.Coords.GetRect( 20 ) ); // rect_LVMA_Ext_Reel_02
			_rects_LeaveMeAloneReelsExt.Add( _assetMap_Game.Coords.GetRect( 21 ) ); // rect_LVMA_Ext_Reel_01
			_rects_LeaveMeAloneReelsExt.Add( _assetMap_Game.Coords.GetRect( 22 ) ); // rect_LVMA_Ext_Reel_05
			_rects_LeaveMeAloneReelsExt.Add( _assetMap_Game.Coords.GetRect( 23 ) ); // rect_LVMA_Ext_Reel_04
			
			_rects_BoomBoxReels = new List<PhantomRect>();
			_rects_BoomBoxReels.Add( _assetMap_Game.Coords.GetRect( 49 ) ); // rect_BB_Reel_01
			_rects_BoomBoxReels.Add( _assetMap_Game.Coords.GetRect( 50 ) ); // rect_BB_Reel_02
			_rects_BoomBoxReels.Add( _assetMap_Game.Coords.GetRect( 51 ) ); // rect_BB_Reel_03
			_rects_BoomBoxReels.Add( _assetMap_Game.Coords.GetRect( 52 ) ); // rect_BB_Reel_04
			_rects_BoomBoxReels.Add( _assetMap_Game.Coords.GetRect( 53 ) ); // rect_BB_Reel_05
			
			_rects_BoomBoxReelsExt = new List<PhantomRect>();
			_rects_BoomBoxReelsExt.Add( _assetMap_Game.Coords.GetRect( 54 ) ); // rect_BB_Ext_Reel_01
			_rects_BoomBoxReelsExt.Add( _assetMap_Game.Coords.GetRect( 55 ) ); // rect_BB_Ext_Reel_02
			_rects_BoomBoxReelsExt.Add( _assetMap_Game.Coords.GetRect( 56 ) ); // rect_BB_Ext_Reel_03
			_rects_BoomBoxReelsExt.Add( _assetMap_Game.Coords.GetRect( 57 ) ); // rect_BB_Ext_Reel_04
			_rects_BoomBoxReelsExt.Add( _assetMap_Game.Coords.GetRect( 58 ) ); // rect_BB_Ext_Reel_05
			
			_rect_BaseSymbolAnimClipRect = _assetMap_Game.Coords.GetRect( 144 );
			_rect_BaseSymbolAnimClipRect_Ext = _assetMap_Game.Coords.GetRect( 143 );
			_rect_LeaveMeAloneSymbolAnimClipRect = _assetMap_Game.Coords.GetRect( 7 );
			_rect_BoomBoxSymbolAnimClipRect = _assetMap_Game.Coords.GetRect( 142 );
			
			// The left dimming rectangle spans from the upper-left of cheat reel 0 to the
			// lower-right of cheat reel 1. For example, corners (100, 50) and (400, 650) give w =
			// 300 and h = 600.
			PhantomPoint ul = _rects_CheatReels[0].UpperLeft;
			PhantomPoint lr = _rects_CheatReels[1].LowerRight;
			float w = lr.x - ul.x;
			float h = lr.y - ul.y;
			
			_rect_LeftReelsDimmingRect = new PhantomRect( ul.x, ul.y, w, h );
			
			// The right dimming rectangle is built the same way from cheat reels 3 and 4, which
			// leaves reel 2 outside both rectangles.
			ul = _rects_CheatReels[3].UpperLeft;
			lr = _rects_CheatReels[4].LowerRight;
			w = lr.x - ul.x;
			h = lr.y - ul.y;
			
			_rect_RightReelsDimmingRect = new PhantomRect( ul.x, ul.y, w, h );
			
			_rect_BoomBoxScrubBarClipRect = _assetMap_Game.Coords.GetRect( 65 );
		}
		
		/// <summary>
		/// Creates the game math model and loads its variables. InitSymbolLists (symbol pays),
		/// InitReelSets (reel probabilities) and the jackpot text in InitPhantomSprites all read
		/// it, so it must run before them.
		/// </summary>
		public override void InitMathModel() 
		{
			base.InitMathModel();
			
			mathModel = new MichaelJacksonIconLeaveMeAloneMathModel();
			mathModel.SetMathLoader( _assetMap_Game.mathLoader_Game );
			mathModel.InitMathVars();
		}
		
		/// <summary>
		/// Builds the sprites for all three reel sets and their effects. Besides the asset map, it
		/// needs mathModel for the jackpot text and an initialised reel set for the wild landing
		/// position, so it must run after InitMathModel and InitReelSets.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			_point_CenterScreen = _assetMap_Game.Coords.GetMidPoint( 1 );
			
			_sprite_BaseBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BG_Bkg_AECompData, GetScreenCenter() );
			// Layer 4 of the background composition is replaced by a looping ambient particle
			// sprite, so the particles play inside the composition.
			_sprite_BaseBKG.GetAEComp().ReplaceLayerWithPhantomSprite( 4, PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_BG_BKG_Ambient, new PhantomPoint(), 1, true, true ), false );
			_sprite_BaseBKG.StartAnimation();
			
			// The tall background is created at fade level 0 and is not started here;
			// ExtendReelSet fades it in and starts it.
			_sprite_BaseBKG_Ext = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BG_Bkg_Ext_AECompData, GetScreenCenter(), 0 );
			_sprite_BaseBKG_Ext.GetAEComp().ReplaceLayerWithPhantomSprite( 3, PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_BG_BKG_EXT_Ambient, new PhantomPoint(), 1, true, true ), false );
			
			// Three separate landing compositions are built, each with its own cloned particles,
			// then the particles are set into layers 9 and 4.
			for ( int i = 0; i < 3; i++ )
			{
				_sprite_BonusSymLandTopEFX[i] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Sym_Bonus_LandTop.Clone(), new PhantomPoint(), 1, true, true );
				_sprite_BonusSymLandEFX[i] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_ATTACH_Sym_Bonus_Land.Clone(), new PhantomPoint(), 1, true, true );
				_sprite_BonusSymLandingAecomp[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BG_Sym_Bonus_Land_AECompData.Clone(), new PhantomPoint(), 0 );
				_sprite_BonusSymLandingAecomp[i].GetAEComp().ReplaceLayerWithPhantomSprite( 9, _sprite_BonusSymLandTopEFX[i], false );
				_sprite_BonusSymLandingAecomp[i].GetAEComp().ReplaceLayerWithPhantomSprite( 4, _sprite_BonusSymLandEFX[i], false );
			}
			
			_sprite_BaseReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BG_ReelFrame_AECompData, GetScreenCenter() );
			_sprite_BaseReelFrame_Ext = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BG_ReelFrame_Ext_AECompData, GetScreenCenter(), 0 );
			
			_sprite_BaseMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BG_Meter_AECompData, GetScreenCenter() );
			
			// This edits the asset map's logo composition itself rather than a clone: its layer 3
			// becomes a particle sprite before the logo sprite is created from it.
			AnimatingAEComposition aecomp = _assetMap_Game._aeComp_BG_Logo_AECompData;
			PhantomSprite logoLayer = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_BG_Logo, new PhantomPoint(), 1, true, true );
			aecomp.ReplaceLayerWithPhantomSprite( 3, logoLayer, false );
			_sprite_BaseLogo = PhantomSpriteFactory.CreateAnimatingAECompSprite( aecomp, GetScreenCenter() );
			
			// The dummy action ends 1000 ms after the logo animation finishes. UpdateGameObjects
			// restarts the logo when the queue is empty, which leaves a one-second pause between
			// loops.
			float startTime = CurrentTime;
			_sprite_BaseLogo.QueueStartAnimation( startTime );
			_sprite_BaseLogo.QueueDummyAction( startTime + _sprite_BaseLogo.GetAnimatingAEComp().GetAnimationDuration( -1, -1, -1.0f ) + 1000 );
			
			_sprite_LeaveMeAloneBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_LMA_TopFrame_AECompData, GetScreenCenter(), 0 );
			_sprite_LeaveMeAloneReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_LMA_ReelFrame_AECompData, GetScreenCenter(), 0 );
			
			// The still frame is drawn at twice its size. The alpha overlay at the same point is
			// faded in later, when the LMA movie hands over to the still.
			_sprite_LeaveMeAloneMovieStill = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game._texture_LeaveMeAloneMovieStill, _assetMap_Game.Coords.GetMidPoint( 124 ), 0 );
			_sprite_LeaveMeAloneMovieStill.SetScale( 2.0f );
			_sprite_LeaveMeAloneMovieStillAlpha = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game._texture_LeaveMeAloneMovieStillAlpha, _assetMap_Game.Coords.GetMidPoint( 124 ), 0 );
			
			// Two light sprites share one texture and start at x = 0 and x = 1. They are scaled 8x
			// and drawn additively.
			_sprites_LeaveMeAloneLightsForFish = new PhantomSprite[2];
			_sprites_LeaveMeAloneLightsForFish[0] = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game._texture_LMALightsForGoldfish, new PhantomPoint( (0.0f), 0.0f ), 0 );
			_sprites_LeaveMeAloneLightsForFish[0].SetScale( 8.0f );
			_sprites_LeaveMeAloneLightsForFish[0].SetAdditive( true );
			
			_sprites_LeaveMeAloneLightsForFish[1] = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game._texture_LMALightsForGoldfish, new PhantomPoint( (1.0f), 0.0f ), 0 );
			_sprites_LeaveMeAloneLightsForFish[1].SetScale( 8.0f );
			_sprites_LeaveMeAloneLightsForFish[1].SetAdditive( true );
			
			_sprite_BoomBoxBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BB_Bkg_AECompData, GetScreenCenter(), 0 );
			_sprite_BoomBoxReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BB_ReelFrame_AECompData, GetScreenCenter(), 0 );
			_sprite_BoomBoxScrubTexture = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game._texture_BoomBoxScrubber, _assetMap_Game.Coords.GetMidPoint( 64 ) );
			// The scrub marker moves 1/24 of the distance between points 64 and 63 on each spin.
			// For example, x = 420 and x = 900 give 480 / 24 = 20 units per spin.
			_fScrubXDistanceToMoveEachSpin = ( _assetMap_Game.Coords.GetMidPoint( 63 ).x - _assetMap_Game.Coords.GetMidPoint( 64 ).x ) / ( 24.0f );
			_sprite_BoomBoxScrubBarTexture = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game._texture_BoomBoxScrubBar, _assetMap_Game.Coords.GetMidPoint( 66 ) );
			_sprite_BoomBoxSpeakerParticle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_BB_BkgSpeakers, GetScreenCenter(), 1, true, true );
			_sprite_BoomBoxSpeakerAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BB_Speaker_AECompData, GetScreenCenter(), 0 );
			_sprite_BoomBoxDiscoParticle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_BB_BkgDisco, GetScreenCenter(), 1, true, true );
			_sprite_BoomBoxTotalNumberOfSpinsText = PhantomSpriteFactory.CreateFontSprite( _assetMap_Game._font_BB, _assetMap_Game.Coords.GetMidPoint( 138 ), 0, string.Empty, 1.0f );
			_sprite_BoomBoxSpinCountText = PhantomSpriteFactory.CreateFontSprite( _assetMap_Game._font_BB, _assetMap_Game.Coords.GetMidPoint( 139 ), 0, string.Empty, 1.0f );
			
			_dict_ReelIdToBoomBoxPlusOneAnim = new Dictionary<int, PhantomSprite>();
			// Keys 1–3 match the reels that OnBounceFinished checks for +1 free-game symbols.
			for ( int i = 1; i <= 3; i++ )
			{
				AnimatingAEComposition aeCompToReplace = _assetMap_Game._aeComp_BB_Sym_PlusOne_AECompData.Clone();
				PhantomSprite particleSprite = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_BB_Sym_PlusOne.Clone(), new PhantomPoint(), 1, true, true );
				aeCompToReplace.ReplaceLayerWithPhantomSprite( 0, particleSprite, false );
				_dict_ReelIdToBoomBoxPlusOneAnim[ i ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeCompToReplace, new PhantomPoint(), 0 );
			}
			
			// The movie comes from game-specific bundle 2, is decoded as RGB16 and is drawn at
			// twice its size.
			_sprite_PreCogMovie = PhantomSpriteFactory.CreateMovieSprite( SlotInfo.GameSpecificBundles[2], _assetMap_Game.Coords.GetMidPoint( 125 ), 0, -1, -1, 16.0f, PavTextureFormat.RGB16 );
			float scale_MJMovie = 2.0f;
			_sprite_PreCogMovie.SetScale( scale_MJMovie );
			_sprite_PreCogParticle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_BG_Precog_Movie, GetScreenCenter(), 0, true, true );
			
			// Despite the variable name, the color is RGBA (1, 0, 0, 1).
			PhantomColor grayPaytableColor = new PhantomColor( 1.0f, 0.0f, 0.0f, 1.0f );
			// The font size is taken from the width of coordinate rectangle 137, the same
			// rectangle whose midpoint places the text.
			float wheelFontSize = _assetMap_Game.Coords.GetRect( 137 ).w;
			_sprite_Jackpot_Font = PhantomSpriteFactory.CreateFontSprite( _assetMap_Game._font_Dot_Font, _assetMap_Game.Coords.GetMidPoint( 137 ), 1, string.Empty, wheelFontSize );
			// Shows the wheel jackpot prize times bet-per-line as a formatted amount. The two
			// flags passed to the formatter depend on whether the bet is at least 1,000,000,000
			// and at least 100.
			_sprite_Jackpot_Font.SetText( HydraUtil.GetFormattedNumberStringFromPennies( ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetWheelJackpotPrizeAmount() * m_iBetPerLine, ( m_iBetPerLine >= 1000000000L ), ( m_iBetPerLine >= 100L ), false, 1, ShowAsCash ) );
			_sprite_Jackpot_Font.SetColor( grayPaytableColor );
			float scale_ = 0.49f;
			_sprite_Jackpot_Font.SetYScale( scale_ );
			
			// The dimming boxes are scaled 20x so they cover their rectangles completely. The draw
			// code clips them back to the left and right reel pairs.
			_sprite_LeftReelsDimmingBlackBox = PhantomSpriteFactory.CreateTextureSprite( assetMap_HydraBase.pTexture_coloredBox, _rect_LeftReelsDimmingRect.Center(), 0 );
			_sprite_LeftReelsDimmingBlackBox.SetScale( 20.0f );
			
			_sprite_RightReelsDimmingBlackBox = PhantomSpriteFactory.CreateTextureSprite( assetMap_HydraBase.pTexture_coloredBox, _rect_RightReelsDimmingRect.Center(), 0 );
			_sprite_RightReelsDimmingBlackBox.SetScale( 20.0f );
			
			_sprite_WildFeatureAnticipation = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_BG_Reel_Anticipation, GetScreenCenter(), 1, true, true );
			
			// Placed at the midpoint of reel 2, row 5, of the current reel set, which is why the
			// reel sets must already exist.
			_sprite_WildLandingParticle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_BG_Wild_Trans_In_Symbol.Clone(), GetCurrentReelSet().GetSymbolMidPosition( 2, 5 ) );
			
			_sprite_EQBurstParticleForSwitchingToNormalReelSet = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_PickEm_GoldBurst.Clone(), _assetMap_Game.Coords.GetMidPoint( 103 ), 1, true, true );
			
			// Multiplier graphic i belongs to _iBoomBoxCurrentMultiplierIndex i. SwitchReelSets
			// shows index 0, and SwitchToNextMultiplierGraphic cross-fades from one index to the
			// next.
			_sprites_BoomBoxMultipliers = new PhantomSprite[4];
			_sprites_BoomBoxMultipliers[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BB_Mulit_OneX_AECompData, GetScreenCenter(), 0 );
			_sprites_BoomBoxMultipliers[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BB_Mulit_TwoX_AECompData, GetScreenCenter(), 0 );
			_sprites_BoomBoxMultipliers[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BB_Mulit_ThreeX_AECompData, GetScreenCenter(), 0 );
			_sprites_BoomBoxMultipliers[3] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BB_Mulit_FiveX_AECompData, GetScreenCenter(), 0 );
		}
		
		/// <summary>
		/// Refreshes the jackpot meter so the amount it shows follows the new bet-per-line.
		/// </summary>
		public override void SetBetPerLine( long lNewBetPerLineAmount )
		{
			base.SetBetPerLine( lNewBetPerLineAmount );
			
			//bet text
			_sprite_Jackpot_Font.SetText( HydraUtil.GetFormattedNumberStringFromPennies( ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetWheelJackpotPrizeAmount() * m_iBetPerLine, ( m_iBetPerLine >= 1000000000L ), ( m_iBetPerLine >= 100L ), false, 1, ShowAsCash ) );
		}
		
		public override long GetTotalBetAmount( bool includeFeatureBet )
		{
			long lBetAmount = 0;
			if ( includeFeatureBet )
			{
				lBetAmount = GetTotalFeatureBet() + ( 30L * m_iBetPerLine / m_iLinesPerBet );
			}
			else
			{
				lBetAmount = ( 30L * m_iBetPerLine / m_iLinesPerBet );
			}
			
			return lBetAmount;
		}
		
		/// <summary>
		/// Reel sets call this through their payout delegate. In Boom Box free games the math
		/// model's multiplier for the current spin count replaces the base multiplier; everywhere
		/// else the base value is kept.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			int iMultiplier = base.GetMultiplierForPayout();
			
			if ( IsDoingFreeSpins && _iCurrentReelSet == 2 )
			{
				iMultiplier = ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetBoomBoxFGMultiplier( _iBoomBoxSpinCount );
			}
			
			return iMultiplier;
		}

		/// <summary>
		/// Builds the feature bonus objects. Each one is bound to the reel set it works on,
		/// receives a clone of the dark backdrop where it needs one, and is linked back to this
		/// class through delegates. The payline renderer then starts with the base clip rectangle.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			
			_sprite_blackBKG = PhantomSpriteFactory.CreateTextureSprite( assetMap_HydraBase.pTexture_coloredBox, GetScreenCenter() );
			
			PhantomSprite wipeShine = PhantomSpriteFactory.CreateTextureSprite( assetMap_HydraBase.pTexture_whiteBox, GetScreenCenter(), 0 );
			PhantomRect rectToUse = _assetMap_Game.Coords.GetRect( 1 );
			wipeShine.SetDesiredDimensions( rectToUse.w, rectToUse.h );
			wipeShine.SetAdditive( true );
			
			PhantomSprite stripeSprite = PhantomSpriteFactory.CreateTextureSprite( assetMap_HydraBase.pTexture_whiteBox, GetScreenCenter(), 0 );
			stripeSprite.SetDesiredDimensions( rectToUse.w, rectToUse.h );
			
			
			// The equalizer gets ExtendReelSet as a delegate so it can switch the base reels to
			// the tall layout. ResetSpinBasedVariables restores them through a timer on the next
			// spin.
			_bonus_Equalizer = new MichaelJacksonIconLeaveMeAloneEqualizerBonus( _assetMap_Game, pListReelSets[0] as MichaelJacksonIconLeaveMeAloneReelSet, wipeShine );
			_bonus_Equalizer.bNeedToShowTriggeredText = false;
			_bonus_Equalizer.bNeedToShowFreeSpinsRemainText = false;
			_bonus_Equalizer.bNeedsToShowPaylineInfo = false;
			_bonus_Equalizer.iUniqueID = 100;
			_bonus_Equalizer.eTaskType = BonusRoundTasks.BONUS;
			_bonus_Equalizer.fTimeToShowTriggered = 0.0f;
			_bonus_Equalizer.fTimeToTransitionOutOf = 0.0f;
			_bonus_Equalizer.AttachExtendReelSet( ExtendReelSet );
			
			_bonus_BadWilds = new MichaelJacksonIconLeaveMeAloneBadWildsBonus( _assetMap_Game, pListReelSets[0] as MichaelJacksonIconLeaveMeAloneReelSet );
			_bonus_BadWilds.bNeedToShowTriggeredText = false;
			_bonus_BadWilds.bNeedToShowFreeSpinsRemainText = false;
			_bonus_BadWilds.bNeedsToShowPaylineInfo = false;
			_bonus_BadWilds.iUniqueID = 109;
			_bonus_BadWilds.eTaskType = BonusRoundTasks.BONUS;
			_bonus_BadWilds.fTimeToShowTriggered = 0.0f;
			_bonus_BadWilds.fTimeToTransitionOutOf = 0.0f;
			
			_bonus_Wheel = new MichaelJacksonIconLeaveMeAloneWheelBonus( _assetMap_Game, pListReelSets[0] as MichaelJacksonIconLeaveMeAloneReelSet, _sprite_blackBKG.Clone(), stripeSprite, bInstaSpinsEnabled );
			_bonus_Wheel.bNeedToShowTriggeredText = false;
			_bonus_Wheel.bNeedToShowFreeSpinsRemainText = false;
			_bonus_Wheel.bNeedsToShowPaylineInfo = false;
			_bonus_Wheel.iUniqueID = 103;
			_bonus_Wheel.eTaskType = BonusRoundTasks.BONUS;
			// The wheel's triggered delay equals the bonus-symbol landing animation, so the wheel
			// waits for the landing to finish.
			_bonus_Wheel.fTimeToShowTriggered = _assetMap_Game._aeComp_BG_Sym_Bonus_Land_AECompData.GetAnimationDuration( -1, -1, -1.0f );
			_bonus_Wheel.fTimeToTransitionOutOf = 0.0f;
			_bonus_Wheel.AttachBonusSymbolAnimationDelegate( HandleBonusSymbolAnimation );
			_bonus_Wheel.AttachTurnOffBaseAnimationDelegate( TurnOffBaseAnimations );
			
			// The credit and pickem bonuses share the same three delegates, so either path sets
			// the wheel win, brings the base visuals back and restarts base music and bangups.
			// Both use unique ID 105.
			_bonus_CreditsTransIn = new MichaelJacksonIconLeaveMeAloneCreditBonus( _assetMap_Game, _sprite_blackBKG.Clone() );
			_bonus_CreditsTransIn.bNeedToShowTriggeredText = false;
			_bonus_CreditsTransIn.bNeedToShowFreeSpinsRemainText = false;
			_bonus_CreditsTransIn.bNeedsToShowPaylineInfo = true;
			_bonus_CreditsTransIn.iUniqueID = 105;
			_bonus_CreditsTransIn.eTaskType = BonusRoundTasks.BONUS;
			_bonus_CreditsTransIn.fTimeToShowTriggered = 0.0f;
			_bonus_CreditsTransIn.fTimeToTransitionOutOf = 0.0f;
			_bonus_CreditsTransIn.AttachSetWinAmountDelegate( SetWheelWinAmount );
			_bonus_CreditsTransIn.AttachTurnOnBaseAnimationDelegate( TurnOnBaseAnimations );
			_bonus_CreditsTransIn.AttachStartStoryboardMusicAndBangupsForBaseDelegate( StartStoryboardMusicAndBangupsAfterWheelCredits );
			
			_bonus_PickemCredits = new MichaelJacksonIconLeaveMeAlonePickemBonus( _assetMap_Game, _sprite_blackBKG.Clone(), bInstaSpinsEnabled );
			_bonus_PickemCredits.bNeedToShowTriggeredText = false;
			_bonus_PickemCredits.bNeedToShowFreeSpinsRemainText = false;
			_bonus_PickemCredits.bNeedsToShowPaylineInfo = true;
			_bonus_PickemCredits.iUniqueID = 105;
			_bonus_PickemCredits.eTaskType = BonusRoundTasks.BONUS;
			_bonus_PickemCredits.fTimeToShowTriggered = 0.0f;
			_bonus_PickemCredits.fTimeToTransitionOutOf = 0.0f;
			_bonus_PickemCredits.AttachSetWinAmountDelegate( SetWheelWinAmount );
			_bonus_PickemCredits.AttachTurnOnBaseAnimationDelegate( TurnOnBaseAnimations );
			_bonus_PickemCredits.AttachStartStoryboardMusicAndBangupsForBaseDelegate( StartStoryboardMusicAndBangupsAfterWheelCredits );

			// The free-game transition in and out both switch reel sets through SwitchReelSets.
			// The transition out also reads the accumulated free-spin win through a delegate.
			_bonus_FreeGamesTransIn = new MichaelJacksonIconLeaveMeAloneFreeGameTransInBonus( _assetMap_Game, pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations );
			_bonus_FreeGamesTransIn.bNeedToShowTriggeredText = false;
			_bonus_FreeGamesTransIn.bNeedToShowFreeSpinsRemainText = false;
			_bonus_FreeGamesTransIn.bNeedsToShowPaylineInfo = false;
			_bonus_FreeGamesTransIn.iUniqueID = 104;
			_bonus_FreeGamesTransIn.eTaskType = BonusRoundTasks.BONUS;
			_bonus_FreeGamesTransIn.fTimeToShowTriggered = 0.0f;
			_bonus_FreeGamesTransIn.fTimeToTransitionOutOf = 0.0f;
			_bonus_FreeGamesTransIn.AttachSwitchReelSets( SwitchReelSets );
			
			_bonus_FreeGamesTransOut = new MichaelJacksonIconLeaveMeAloneFreeGameTransOutBonus( _assetMap_Game, _sprite_blackBKG.Clone() );
			_bonus_FreeGamesTransOut.bNeedToShowTriggeredText = false;
			_bonus_FreeGamesTransOut.bNeedToShowFreeSpinsRemainText = false;
			_bonus_FreeGamesTransOut.bNeedsToShowPaylineInfo = false;
			_bonus_FreeGamesTransOut.iUniqueID = 106;
			_bonus_FreeGamesTransOut.eTaskType = BonusRoundTasks.BONUS;
			_bonus_FreeGamesTransOut.fTimeToShowTriggered = 0.0f;
			_bonus_FreeGamesTransOut.fTimeToTransitionOutOf = 0.0f;
			_bonus_FreeGamesTransOut.AttachSwitchReelSets( SwitchReelSets );
			_bonus_FreeGamesTransOut.AttachGetFreeSpinsWinAmount( GetFreeSpinsWinAmountForTransOut );
			_bonus_FreeGamesTransOut.ShowAsCash = ShowAsCash;
			
			// The LMA wild placement works on reel set 1, unlike the base-game features, which are
			// bound to set 0.
			_bonus_LMAWildPlacement = new MichaelJacksonIconLeaveMeAloneLMAWildPlacementBonus( _assetMap_Game, pListReelSets[1] as MichaelJacksonIconLeaveMeAloneReelSet, _sprite_blackBKG.Clone() );
			_bonus_LMAWildPlacement.bNeedToShowTriggeredText = false;
			_bonus_LMAWildPlacement.bNeedToShowFreeSpinsRemainText = false;
			_bonus_LMAWildPlacement.bNeedsToShowPaylineInfo = false;
			_bonus_LMAWildPlacement.iUniqueID = 107;
			_bonus_LMAWildPlacement.eTaskType = BonusRoundTasks.BONUS;
			_bonus_LMAWildPlacement.fTimeToShowTriggered = 0.0f;
			_bonus_LMAWildPlacement.fTimeToTransitionOutOf = 0.0f;
			
			_bonus_BoomBoxPlusOneFreeGame = new MichaelJacksonIconLeaveMeAloneBoomBoxAddFreeGamesBonus( _assetMap_Game );
			_bonus_BoomBoxPlusOneFreeGame.bNeedToShowTriggeredText = false;
			_bonus_BoomBoxPlusOneFreeGame.bNeedToShowFreeSpinsRemainText = false;
			_bonus_BoomBoxPlusOneFreeGame.bNeedsToShowPaylineInfo = false;
			_bonus_BoomBoxPlusOneFreeGame.iUniqueID = 108;
			_bonus_BoomBoxPlusOneFreeGame.eTaskType = BonusRoundTasks.BONUS;
			_bonus_BoomBoxPlusOneFreeGame.fTimeToShowTriggered = 0.0f;
			_bonus_BoomBoxPlusOneFreeGame.fTimeToTransitionOutOf = 0.0f;
			// The +1 bonus calls back to raise the free-game count and to fade out the landing
			// animation on a reel.
			_bonus_BoomBoxPlusOneFreeGame.AttachIncrementTotalFreeGameCount( IncrementTotalBoomBoxFreeGameCount );
			_bonus_BoomBoxPlusOneFreeGame.AttachTurnOffLandingAnimation( TurnOffPlusOneLandingAnimation );
			
			_bonus_BoomBoxSwitchMultiplier = new MichaelJacksonIconLeaveMeAloneBoomBoxSwitchMultiplierBonus( _assetMap_Game, _sprite_blackBKG.Clone(), pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations );
			_bonus_BoomBoxSwitchMultiplier.bNeedToShowTriggeredText = false;
			_bonus_BoomBoxSwitchMultiplier.bNeedToShowFreeSpinsRemainText = false;
			_bonus_BoomBoxSwitchMultiplier.bNeedsToShowPaylineInfo = false;
			_bonus_BoomBoxSwitchMultiplier.iUniqueID = 110;
			_bonus_BoomBoxSwitchMultiplier.eTaskType = BonusRoundTasks.BONUS;
			_bonus_BoomBoxSwitchMultiplier.fTimeToShowTriggered = 0.0f;
			_bonus_BoomBoxSwitchMultiplier.fTimeToTransitionOutOf = 0.0f;
			_bonus_BoomBoxSwitchMultiplier.AttachSwitchMultiplierGraphic( SwitchToNextMultiplierGraphic );
			
			( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).ClipRect = _rect_BaseSymbolAnimClipRect;
		}

		/// <summary>
		/// Resets the bangups to the base tables, loops the base music and starts the bangups. It
		/// is called from the credit and pickem bonuses once they finish.
		/// </summary>
		private void StartStoryboardMusicAndBangupsAfterWheelCredits()
		{
			UpdateCelebrationBangups( 0 );
			GetStoryboardMusicSample().Loop();
			( pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations ).StartBangups();
		}
		
		/// <summary>
		/// Switches the base game to the tall reel layout: it hides the logo, normal frame and
		/// background, shows their tall versions and disables meter layer 4. It also makes the
		/// reels use their tall rectangles, raises the paylines to 70 and widens the payline clip.
		/// ResetReelSet reverses every step.
		/// </summary>
		private void ExtendReelSet()
		{
			_sprite_BaseLogo.SetFadeLevel( 0 );
			
			_sprite_BaseReelFrame.SetFadeLevel( 0 );
			_sprite_BaseReelFrame_Ext.SetFadeLevel( 1.0f );
			
			_sprite_BaseBKG.SetFadeLevel( 0 );
			_sprite_BaseBKG.StopAnimation();
			_sprite_BaseBKG_Ext.SetFadeLevel( 1.0f );
			_sprite_BaseBKG_Ext.StartAnimation();
			
			_sprite_BaseMeter.GetAEComp().SetLayerDisabled( 4, true );
			
			MichaelJacksonIconLeaveMeAloneReelSet reelSet = GetCurrentReelSet();
			for ( int i = 0; i < 5; i++ )
			{
				( reelSet.GetReel( i ) as MichaelJacksonIconLeaveMeAloneSlotReel ).SetUseTallReelRect( true );
			}
			
			m_iNumberOfPaylines = 70;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			reelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
			( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).ClipRect = _rect_BaseSymbolAnimClipRect_Ext;
		}
		
		private void ResetReelSet()
		{
			_sprite_BaseLogo.SetFadeLevel( 1.0f );
			
			_sprite_BaseReelFrame.SetFadeLevel( 1.0f );
			_sprite_BaseReelFrame_Ext.SetFadeLevel( 0 );
			
			_sprite_BaseBKG.SetFadeLevel( 1.0f );
			_sprite_BaseBKG.StartAnimation();
			_sprite_BaseBKG_Ext.SetFadeLevel( 0 );
			_sprite_BaseBKG_Ext.StopAnimation();
			
			_sprite_BaseMeter.GetAEComp().SetLayerDisabled( 4, false );
			
			MichaelJacksonIconLeaveMeAloneReelSet reelSet = GetCurrentReelSet();
			for ( int i = 0; i < 5; i++ )
			{
				( reelSet.GetReel( i ) as MichaelJacksonIconLeaveMeAloneSlotReel  ).SetUseTallReelRect( false );
			}
			
			m_iNumberOfPaylines = 30;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			reelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
			( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).ClipRect = _rect_BaseSymbolAnimClipRect;
		}
		
		/// <summary>
		/// Creates the symbol objects for the three reel sets. For set 1, symbols up to THRILLER
		/// use the LMA compositions, and WILD_BASE there gets no animation. Particle attachments
		/// and animation durations are set up on the first pass only.
		/// </summary>
		protected override void InitSymbolLists() 
		{
			base.InitSymbolLists();
			
			_symbols_Game = new HydraSymbol[3][];
			
			PhantomRect[] symbolRects = new PhantomRect[3];
			symbolRects[0] = _assetMap_Game.Coords.GetRect( 4 );
			symbolRects[1] = _assetMap_Game.Coords.GetRect( 3 );
			symbolRects[2] = _assetMap_Game.Coords.GetRect( 5 );
			
			bool bFirstSymbolComplete = false;
			for ( int i = 0; i < 3; i++ )
			{
				_symbols_Game[ i ] = new HydraSymbol[ MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_COUNT_FOR_REEL_SET[ i ] ];
				for ( int j = 0; j < MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_COUNT_FOR_REEL_SET[ i ]; j++ )
				{
					HydraSymbol symbol; 
					
					if ( ShouldSetupLeaveMeAloneSymbols( i, j ) )
					{
						// Symbols are built without an image, sized to this reel set's symbol
						// rectangle.
						symbol = new HydraSymbol( j, null, symbolRects[i].w, symbolRects[i].h );
						if ( j != ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.WILD_BASE )
						{
							symbol.SetAECompAsSymbolAnimation( _assetMap_Game._aeComps_LeaveMeAloneSymbolAECompsForReels[ j ] );
						}
					}
					else
					{
						symbol = new HydraSymbol( j, null, symbolRects[i].w, symbolRects[i].h );
						symbol.SetAECompAsSymbolAnimation( _assetMap_Game._aeComps_BaseSymbolAECompsForReels[ j ] );
					}
					
					// The shared per-symbol compositions get their particle attachments only while
					// reel set 0 is processed, so later passes do not attach a second time.
					// Symbols of sets 1 and 2 therefore get no SetAnimationDuration call here.
					if ( !bFirstSymbolComplete && _assetMap_Game._aeComps_BaseSymbolAEComps.ContainsKey( j ) )
					{
						SetupSymbolAttaches( _assetMap_Game._aeComps_BaseSymbolAEComps[ j ], j, 0 );
						
						if ( _assetMap_Game._aeComps_LeaveMeAloneSymbolAEComps.ContainsKey( j ) )
						{
							SetupSymbolAttaches( _assetMap_Game._aeComps_LeaveMeAloneSymbolAEComps[ j ], j, 1 );
						}
						
						symbol.SetAnimationDuration( _assetMap_Game._aeComps_BaseSymbolAEComps[ j ].GetAnimationDuration( -1, -1, -1.0f ) );
					}
					
					symbol.SetSymbolPay( mathModel.GetHydraSymbolPays( j ) );
					symbol.SetRenderBehavior( false, false );
					_symbols_Game[ i ][ j ] = symbol;
				}
				
				// After the first pass (i == 0) the flag stays true for sets 1 and 2.
				bFirstSymbolComplete |= ( i == 0 );
			}
			
			// Wild and bonus roles differ per set. In the base set WILD_BASE, BOOM_BOX and
			// LEAVE_ME_ALONE act as wilds and BONUS is the bonus symbol; set 1 has only WILD_BASE
			// as a wild; set 2 adds ADD_ONE_FREE_GAME as a wild.
			_symbols_Game[ 0 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.WILD_BASE ].SetWildBehavior( true, true );
			_symbols_Game[ 0 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.BOOM_BOX ].SetWildBehavior( true, true );
			_symbols_Game[ 0 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.LEAVE_ME_ALONE ].SetWildBehavior( true, true );
			_symbols_Game[ 0 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.BONUS ].SetIsBonusSymbol( true );
			_symbols_Game[ 1 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.WILD_BASE ].SetWildBehavior( true, true );
			_symbols_Game[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.WILD_BASE ].SetWildBehavior( true, true );
			_symbols_Game[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.ADD_ONE_FREE_GAME ].SetWildBehavior( true, true );
		}
		
		/// <summary>
		/// True for reel set 1 and symbol IDs up to and including THRILLER. This depends on the low
		/// symbols having the smallest enum values.
		/// </summary>
		private bool ShouldSetupLeaveMeAloneSymbols( int reelSetID, int symbolID )
		{
			return( reelSetID == 1 && symbolID <= ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.THRILLER );
		}
		
		/// <summary>
		/// Attaches particle and composition layers to one symbol's composition by symbol ID.
		/// REMIX, DUET and THRILLER get different layers for set 0 and set 1 (set 1 adds clip
		/// rectangles for REMIX), and the other symbols ignore reelSetID. Symbol IDs not listed are
		/// left unchanged.
		/// </summary>
		private void SetupSymbolAttaches( AnimatingAEComposition aeCompToAttachTo, int symEnum, int reelSetID )
		{
			aeCompToAttachTo.SetAttachedLayersToAnimateSimultaneously( true );
			switch( symEnum )
			{
				case ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.WILD_BASE:
					AttachAECompSpriteToLayer( aeCompToAttachTo, 0, _assetMap_Game._aeComp_BG_Sym_WildClipped_AECompData );
					AttachParticleSpriteToLayer( aeCompToAttachTo, 8, _assetMap_Game._particle_BG_Sym_Wild );
					break;
				
				case ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.REMIX:
					if ( reelSetID == 0 )
					{
						AttachParticleSpriteToLayer( aeCompToAttachTo, 3, _assetMap_Game._particle_BG_Sym_A_Mid );
						AttachParticleSpriteToLayer( aeCompToAttachTo, 7, _assetMap_Game._particle_BG_Sym_Front );
					}
					else if ( reelSetID == 1 )
					{
						aeCompToAttachTo.CreateRelativeClipRect( _assetMap_Game.Coords.GetRect( 8 ) );
						
						AttachParticleSpriteToLayer( aeCompToAttachTo, 1, _assetMap_Game._particle_LMA_Sym_A_Bkg );
						AttachParticleSpriteToLayer( aeCompToAttachTo, 6, _assetMap_Game._particle_LMA_Sym_A_FrameEFX );
						
						aeCompToAttachTo.GetLayer( 1 ).SetAnchorClipRect( _assetMap_Game.Coords.GetRect( 9 ) );
					}
					break;
				
				case ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.DUET:
					if ( reelSetID == 0 )
					{
						AttachParticleSpriteToLayer( aeCompToAttachTo, 6, _assetMap_Game._particle_BG_Sym_B_Mid );
						AttachParticleSpriteToLayer( aeCompToAttachTo, 10, _assetMap_Game._particle_BG_Sym_Front );
					}
					else if ( reelSetID == 1 )
					{
						AttachParticleSpriteToLayer( aeCompToAttachTo, 3, _assetMap_Game._particle_LMA_Sym_B );
					}
					break;
				
				case ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.THRILLER:
					if ( reelSetID == 0 )
					{
						AttachParticleSpriteToLayer( aeCompToAttachTo, 3, _assetMap_Game._particle_BG_Sym_C_Mid );
						AttachParticleSpriteToLayer( aeCompToAttachTo, 7, _assetMap_Game._particle_BG_Sym_Front );
					}
					else if ( reelSetID == 1 )
					{
						AttachParticleSpriteToLayer( aeCompToAttachTo, 2, _assetMap_Game._particle_LMA_Sym_C );
					}
					break;
				
				case ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.BEAT_IT:
					AttachParticleSpriteToLayer( aeCompToAttachTo, 1, _assetMap_Game._particle_BG_Sym_D );
					AttachParticleSpriteToLayer( aeCompToAttachTo, 13, _assetMap_Game._particle_BG_Sym_D_AboveSparkles );
					break;
				
				case ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.BILLIE_JEAN:
					AttachParticleSpriteToLayer( aeCompToAttachTo, 1, _assetMap_Game._particle_BG_Sym_E );
					break;
				
				case ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.SMOOTH_CRIMINAL:
					AttachParticleSpriteToLayer( aeCompToAttachTo, 1, _assetMap_Game._particle_BG_Sym_F );
					break;
				
				case ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.BONUS:
					AttachParticleSpriteToLayer( aeCompToAttachTo, 16, _assetMap_Game._particle_Sym_Bonus_PayTop );
					AttachParticleSpriteToLayer( aeCompToAttachTo, 9, _assetMap_Game._particle_ATTACH_Sym_Bonus_Pay );
					break;
				
				case ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.ADD_ONE_FREE_GAME:
					AttachParticleSpriteToLayer( aeCompToAttachTo, 1, _assetMap_Game._particle_ATTACH_BB_Sym_Wild );
					break;
				
				case ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.BOOM_BOX:
					AttachParticleSpriteToLayer( aeCompToAttachTo, 14, _assetMap_Game._particle_BG_Sym_Wild );
					break;
			}
		}
		
		/// <summary>
		/// Clones the particle system for every call, so symbols never share one particle instance.
		/// The clone is wrapped in a sprite and put in the given layer.
		/// </summary>
		public void AttachParticleSpriteToLayer( AnimatingAEComposition aeComp_AttachTo, int iLayer, PhantomParticleSystem particleToAttach, bool bLayersAnimateSimultaneously = true, bool bActivateFullOffset = false, bool bCloneInsteadOfReplace = true, bool bLoops = false )
		{
			PhantomSprite containerForParticle = PhantomSpriteFactory.CreateParticleSprite( particleToAttach.Clone(), new PhantomPoint(), 1, bActivateFullOffset, true );
			aeComp_AttachTo.ReplaceLayerWithPhantomSprite( iLayer, containerForParticle, bCloneInsteadOfReplace );
			aeComp_AttachTo.SetAttachedLayersToAnimateSimultaneously( bLayersAnimateSimultaneously );
		}
		
		/// <summary>
		/// Same as the particle version, but wraps a cloned composition and does not clone when
		/// replacing by default.
		/// </summary>
		public void AttachAECompSpriteToLayer( AnimatingAEComposition aeComp_AttachTo, int iLayer, AnimatingAEComposition aeCompToAttach, bool bLayersAnimateSimultaneously = true, bool bCloneInsteadOfReplace = false )
		{
			PhantomSprite containerForAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeCompToAttach.Clone(), new PhantomPoint() );
			aeComp_AttachTo.ReplaceLayerWithPhantomSprite( iLayer, containerForAEComp, bCloneInsteadOfReplace );
			aeComp_AttachTo.SetAttachedLayersToAnimateSimultaneously( bLayersAnimateSimultaneously );
		}
		
		/// <summary>
		/// The payline renderer must exist before InitReelSet attaches it. The sets are added in
		/// order 0, 1, 2, so each set's index in pListReelSets equals its ID.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();
			
			CreatePaylineRenderer();
			
			for ( int i = 0; i < 3; i++ )
			{
				InitReelSet( i, m_iBetPerLine, _symbols_Game[ i ], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as MichaelJacksonIconLeaveMeAloneMathModel).GetReelProbsForSet( i ) );
			}
		}
		
		/// <summary>
		/// Creates the renderer on first use and returns the existing one after that.
		/// </summary>
		private MichaelJacksonIconLeaveMeAlonePaylineRenderer CreatePaylineRenderer()
		{
			if ( paylineRenderer == null )
			{
				paylineRenderer = new MichaelJacksonIconLeaveMeAlonePaylineRenderer( _assetMap_Game._aeComps_BaseSymbolAEComps, _assetMap_Game._aeComps_LeaveMeAloneSymbolAEComps, _assetMap_Game._particle_LMA_Payline );
			}
			
			return paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer;
		}
		
		/// <summary>
		/// Each winning payline is shown for 3000 ms before the next one.
		/// </summary>
		public override float GetPaylineCycleInterval()
		{
			return 3000.0f;
		}
		
		/// <summary>
		/// Builds one five-reel set and registers this class's landing, bounce and multiplier
		/// handlers on it. The reels use the rectangles of their set, and only set 0 gets reel-stop
		/// sounds. Only set 0 starts out active, visible and reporting line info.
		/// </summary>
		protected override void InitReelSet( int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs ) 
		{
			base.InitReelSet( reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			int i;
			bool bIsActive = ( reelSetID == 0 );
			
			MichaelJacksonIconLeaveMeAloneReelSet reelSet = new MichaelJacksonIconLeaveMeAloneReelSet( ShowAsCash );
			reelSet.SetNumberOfReels( 5 );
			reelSet.AttachHandleReelLandedEventDelegate( this.HandleReelLandedEvent );
			reelSet.AttachOnBounceFinishedDelegate( this.OnBounceFinished );
			reelSet.SetReelSetID( reelSetID );
			reelSet.SetBetPerLine( betPerLine );
			
			reelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
			reelSet.AttachPaylineShapes( paylines );
			reelSet.AttachPaylineColors( paylineColors );
			
			reelSet.AttachGetMultiplierForPayoutDelegate( GetMultiplierForPayout );
			
			reelSet.AttachPaylineRenderer( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer );
			
			for ( i = 0; i < 5; i++ )
			{
				MichaelJacksonIconLeaveMeAloneSlotReel reel;
				if ( reelSetID == 0 )
				{
					reel = new MichaelJacksonIconLeaveMeAloneSlotReel( i, symbols, reelProbs[ i ], 3, 6, _rects_Reels[ i ], _rects_ReelsExt[ i ] );
					reel.SetReelStopSound( _assetMap_Game._samples_Reel_Stops[ i ] );
				}
				else if ( reelSetID == 1 )
				{
					reel = new MichaelJacksonIconLeaveMeAloneSlotReel( i, symbols, reelProbs[ i ], 3, 6, _rects_LeaveMeAloneReels[ i ], _rects_LeaveMeAloneReelsExt[ i ] );
				}
				else
				{
					reel = new MichaelJacksonIconLeaveMeAloneSlotReel( i, symbols, reelProbs[ i ], 3, 6, _rects_BoomBoxReels[ i ], _rects_BoomBoxReelsExt[ i ] );
				}
				reel.SetBounceEnabled( true );
				reel.SetDoesReelWindUpBeforeSpinning( false );
				reelSet.Add( reel );
			}
			
			reelSet.SetIsActive( bIsActive );
			reelSet.SetIsVisible( bIsActive );
			reelSet.SetDoBroadcastLineInfo( bIsActive );
			
			// The reel set evaluates wins with the math model because UsesPayoutEvaluator is
			// turned off.
			reelSet.SetMathModel( mathModel as HydraPhantomMathModel );
			
			reelSet.UsesPayoutEvaluator = false;
			
			reelSet.Init();
			// Adding the set here keeps pListReelSets in the same order as the reelSetID values.
			this.pListReelSets.Add(reelSet);
		}
		
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			
			pPaylineConfigData = _assetMap_Game.pPaylines;
		}
		
		/// <summary>
		/// Builds the bangup tables and the celebration manager. The base table pairs 18 win
		/// thresholds with 18 count-up durations, and each feature table pairs 4 with 4. The
		/// manager's celebration thresholds are 0, 10, 20, 30 and 50 for levels 0–4; levels 1–2 use
		/// coin particles and 3–4 gem particles, each repeating after a 2000 ms delay.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			int[] amountArray = { 0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 201, 241, 281, 520, 800, 1250, 1500, 10000000 };
			float[] durationArray = { 0.0f, 450.0f, 900.0f, 1200.0f, 1500.0f, 2400.0f, 2800.0f, 3500.0f, 3700.0f, 5400.0f, 6800.0f, 9800.0f, 15500.0f, 22250.0f, 28000.0f, 34000.0f, 39500.0f, 48000.0f };
			
			_dict_CountupDurations = new Dictionary<int, float[]>();
			_dict_WinAmounts = new Dictionary<int, int[]>();
			
			_dict_CountupDurations.Add( 0, durationArray );
			_dict_WinAmounts.Add( 0, amountArray );
			
			// Leave Me Alone
			float[] durationArray_Jackpot = new float[] { 1890.0f, 9620.0f, 17415.0f, 27200.0f };
			int[] amountArray_Jackpot = { 0, 499, 999, 2499 };
			_dict_CountupDurations.Add( ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.LEAVE_ME_ALONE, durationArray_Jackpot );
			_dict_WinAmounts.Add( ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.LEAVE_ME_ALONE, amountArray_Jackpot );
			
			// Boom Box
			float[] durationArray_MichaelFace = new float[] { 10390.0f, 16558.0f, 24350.0f, 38327f };
			int[] amountArray_MichaelFace = { 0, 499, 999, 2499 };
			_dict_CountupDurations.Add( ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.BOOM_BOX, durationArray_MichaelFace );
			_dict_WinAmounts.Add( ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.BOOM_BOX, amountArray_MichaelFace );
			
			MichaelJacksonIconLeaveMeAloneSlotCelebrations celebrationManager = new MichaelJacksonIconLeaveMeAloneSlotCelebrations( _assetMap_Game, ShowAsCash );
			celebrationManager.SetBangupFadeOutDuration( 500.0f );
			celebrationManager.SetDoesBangupLoop( true );
			celebrationManager.SetBetPerLine( m_iBetPerLine );
			
			celebrationManager.InitFreeSpinSamples( null, null, null );
			
			celebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel( false );
			
			celebrationManager.SetThreshold( 0, 0.0f );
			celebrationManager.SetThreshold( 1, 10.0f );
			celebrationManager.SetThreshold( 2, 20.0f );
			celebrationManager.SetThreshold( 3, 30.0f );
			celebrationManager.SetThreshold( 4, 50.0f );
			
			celebrationManager.AddMainParticleSystem( _assetMap_Game._particle_MJ_BigWin_Coins, 1 );
			celebrationManager.AddMainParticleSystem( _assetMap_Game._particle_MJ_BigWin_Coins, 2 );
			celebrationManager.AddMainParticleSystem( _assetMap_Game._particle_MJ_BigWin_Gems, 3 );
			celebrationManager.AddMainParticleSystem( _assetMap_Game._particle_MJ_BigWin_Gems, 4 );
			
			celebrationManager.SetMainAreaParticleSystemToLoopWithDelay( 1, true, 2000.0f, null );
			celebrationManager.SetMainAreaParticleSystemToLoopWithDelay( 2, true, 2000.0f, null );
			celebrationManager.SetMainAreaParticleSystemToLoopWithDelay( 3, true, 2000.0f, null );
			celebrationManager.SetMainAreaParticleSystemToLoopWithDelay( 4, true, 2000.0f, null );
			
			// Assigned before UpdateCelebrationBangups, which casts and uses
			// pSlotCelebrationManager.
			pSlotCelebrationManager = celebrationManager;
			
			UpdateCelebrationBangups( 0 );
		}
		
		/// <summary>
		/// Picks the bangup and stinger samples and the bangup table for a rollup type. EQUALIZER
		/// and BADWILD use their own samples with the base table and set DoingRandomWildFeature.
		/// Any other type uses the LMA samples if it is LEAVE_ME_ALONE and the Boom Box samples
		/// otherwise, sets fade-out to 0 and looks up its own table, which throws if that type has
		/// no entry.
		/// </summary>
		private void UpdateCelebrationBangups( int iRollupType )
		{
			int winAmountArrayIndex;

			if ( iRollupType == ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.BASE )
			{
				( pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations ).DoingRandomWildFeature = false;
				pSlotCelebrationManager.InitBaseSamples( _assetMap_Game._samples_BaseBangups, _assetMap_Game._samples_BaseStingers );
				
				winAmountArrayIndex = iRollupType;
			}
			else if ( iRollupType == ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.EQUALIZER )
			{
				( pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations ).DoingRandomWildFeature = true;
				pSlotCelebrationManager.InitBaseSamples( _assetMap_Game._samples_BaseEqualizerBangups, _assetMap_Game._samples_BaseEqualizerStingers );
				
				winAmountArrayIndex = ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.BASE;
			}
			else if ( iRollupType == ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.BADWILD )
			{
				( pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations ).DoingRandomWildFeature = true;
				pSlotCelebrationManager.InitBaseSamples( _assetMap_Game._samples_BaseBadWildBangups, _assetMap_Game._samples_BaseBadWildStingers );
				
				winAmountArrayIndex = ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.BASE;
			}
			else
			{
				if ( iRollupType == ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.LEAVE_ME_ALONE )
				{
					pSlotCelebrationManager.InitBaseSamples( _assetMap_Game._samples_LeaveMeAloneBangups, _assetMap_Game._samples_LeaveMeAloneStingers );
				}
				else
				{
					pSlotCelebrationManager.InitBaseSamples( _assetMap_Game._samples_BoomBoxBangups, _assetMap_Game._samples_BoomBoxStingers );
				}

				pSlotCelebrationManager.SetBangupFadeOutDuration( 0.0f );
				
				winAmountArrayIndex = iRollupType;
			}

			pSlotCelebrationManager.SetWinAmountsAndCountupDurations( _dict_WinAmounts[ winAmountArrayIndex ], _dict_CountupDurations[ winAmountArrayIndex ] );
		}
		
		/// <summary>
		/// Delegate for the free-game transition out, which reads the accumulated free-spin win
		/// from here.
		/// </summary>
		private long GetFreeSpinsWinAmountForTransOut()
		{
			return m_i64FreeSpinWinAmount;
		}
		
		/// <summary>
		/// Picks a variation from 0 to 3 by comparing the win with entries 1 to 3 of bangup table
		/// 3, using strict greater-than. A win exactly equal to a threshold falls to the lower
		/// variation.
		/// </summary>
		private int GetTransOutSoundTypeFromWinAmount( long winAmount )
		{
			int transOutSoundVariation;
			
			if ( winAmount > _dict_WinAmounts[ 3 ][ 3 ] )
			{
				transOutSoundVariation = 3;
			}
			else if ( winAmount > _dict_WinAmounts[ 3 ][ 2 ] )
			{
				transOutSoundVariation = 2;
			}
			else if ( winAmount > _dict_WinAmounts[ 3 ][ 1 ] )
			{
				transOutSoundVariation = 1;
			}
			else
			{
				transOutSoundVariation = 0;
			}
			
			return transOutSoundVariation;
		}

		/// <summary>
		/// Registers for FINISHED_PAYOUT; RemoveSlotEventListeners removes the same handler.
		/// </summary>
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.FINISHED_PAYOUT, HandlePayoutFinished );
		}
		
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.FINISHED_PAYOUT, HandlePayoutFinished );
		}
		
		/// <summary>
		/// In the base game, restarts or reinforces the base music. If it is already playing it is
		/// faded over fFadeInTime toward its current volume. Otherwise the bangups are reset to the
		/// base tables, a fade-in is queued and the bangups start. FadeOutIntro runs in free games
		/// too.
		/// </summary>
		public override void StartStoryboardMusic( float fFadeInTime )
		{
			if ( !IsDoingFreeSpins )
			{
				_bDummyActionQueued = false;
				_sprite_AmbientMusicTimer.ClearActionsQueue();
				PhantomSample storyboardMusicSample = GetStoryboardMusicSample();
				if ( storyboardMusicSample != null )
				{
					_sprite_SoundHandler.ClearActionsQueue();
					if ( storyboardMusicSample.IsPlaying() )
					{
						storyboardMusicSample.SetFade( fFadeInTime, storyboardMusicSample.GetVolume(), ( int )PhantomGame.eFadeType.LINEAR );
					}
					else
					{
						UpdateCelebrationBangups( 0 );
						
						_sprite_SoundHandler.QueueFadeInSound( CurrentTime, fFadeInTime, storyboardMusicSample, true );
						
						( pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations ).StartBangups();
					}
				}
			}
            FadeOutIntro(fFadeInTime);
        }
		
		public override PhantomSample GetStoryboardMusicSample()
		{
			return _assetMap_Game._sample_MJ3_BG_ReelSpin;
		}
		
		public override PhantomSample GetIntroMusic() 
		{
			return _assetMap_Game._sample_MJ3_Intro;
		}

		/// <summary>
		/// Does nothing. The base music is lowered through fades elsewhere and stopped in
		/// StopAllAmbientSounds.
		/// </summary>
		public override void StopStoryboardMusic( float fFadeOutTime )
		{
		}
		
		/// <summary>
		/// Stops the base music and, if the celebration manager exists, its bangups.
		/// </summary>
		protected override void StopAllAmbientSounds()
		{
			base.StopAllAmbientSounds();
			_assetMap_Game._sample_MJ3_BG_ReelSpin.Stop();
			
			MichaelJacksonIconLeaveMeAloneSlotCelebrations celebrationManager = pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations;
			if ( celebrationManager != null )
			{
				celebrationManager.StopBangups();
			}
		}
		
		/// <summary>
		/// Stops reels one after another: each landed reel stops the next, after the delay from
		/// HandleAnySymbolLanding. During LMA spins a covered reel is turned wild when it lands.
		/// Without a skill stop, a run of covered reels is stopped together.
		/// </summary>
		public override void HandleReelLandedEvent( int reelSetID, int reelID )
		{
			base.HandleReelLandedEvent( reelSetID, reelID );
			
			int iNextReelID = reelID + 1;
			
			MichaelJacksonIconLeaveMeAloneReelSet mjReelSet = pListReelSets[ reelSetID ] as MichaelJacksonIconLeaveMeAloneReelSet;
			bool isLastReel = ( iNextReelID == mjReelSet.GetNumberOfReels() );
			float fStopDelay = HandleAnySymbolLanding( mjReelSet, reelID );
			if ( IsDoingFreeSpins )
			{
				if ( _iCurrentReelSet == 1 )
				{
					if ( _bools_LeaveMeAloneCoveredReels[ reelID ] )
					{
						// Turns the landed covered reel wild and makes it visible, because
						// SetupPostSpinVariables hid nothing but ResetSpinBasedVariables and the
						// placement bonus may have changed visibility.
						TurnAllSymbolsOnReelToWild( reelID );
						
						GetCurrentReelSet().GetReel( reelID ).SetVisible();
					}
					
					if ( !isLastReel && !_ints_LeaveMeAloneSkippedReels.Contains( reelID ) )
					{
						if ( !m_bDoingSkillStop )
						{
							// Example with reels 2 and 3 covered and 4 uncovered: when reel 1
							// lands, reels 2 and 3 are stopped and recorded as skipped, then reel
							// 4 is stopped and the loop ends. When reels 2 and 3 land later they
							// are in the skipped list, so they start no new chain.
							for ( int i = iNextReelID; i < 5; i++ )
							{
								mjReelSet.StopReel( i, fStopDelay );
								
								if ( _bools_LeaveMeAloneCoveredReels[ i ] )
								{
									_ints_LeaveMeAloneSkippedReels.Add( i );
								}
								else
								{
									break;
								}
							}
						}
						else
						{
							// During a skill stop only the next reel is stopped, with no lookahead
							// over covered reels.
							mjReelSet.StopReel( iNextReelID, fStopDelay );
						}
					}
				}
				else
				{
					if ( !isLastReel )
					{
						mjReelSet.StopReel( iNextReelID, fStopDelay );
					}
				}
			}
			else
			{
				if ( !isLastReel )
				{
					mjReelSet.StopReel( iNextReelID, fStopDelay );
				}
			}
		}
		
		/// <summary>
		/// Runs when a reel finishes its bounce. In the base game it ends the wild anticipation at
		/// reel 2 and plays either the wild landing (reel 2 starts it, reel 4 stops it) or the
		/// bonus-symbol hits on reels 1–3. In the Boom Box game it checks reels 1–3 for +1 symbols.
		/// </summary>
		public override void OnBounceFinished( int iReelSetID, int iReelID )
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			if ( !IsDoingFreeSpins )
			{
				if ( _bShouldAnticipateForWildFeature && iReelID == 2 )
				{
					if ( _assetMap_Game._sample_MJ3_BG_Wild_WindUp_Middle.IsPlaying() )
					{
						_assetMap_Game._sample_MJ3_BG_Wild_WindUp_Middle.SetFadeOut();
					}
					
					// The dimming fades from 0.4 back to 0 starting 200 ms later, and the wind-up
					// sound fades out.
					_sprite_LeftReelsDimmingBlackBox.QueueFade( fStartTime + 200, 0.4f, 0.0f );
					_sprite_RightReelsDimmingBlackBox.QueueFade( fStartTime + 200, 0.4f, 0.0f );
					_sprite_WildFeatureAnticipation.QueueStopAnimation( fStartTime );
					_sprite_SoundHandler.QueueFadeOutSound( fStartTime, MichaelJacksonIconLeaveMeAloneSlotSoundEnums.TIME_TO_FADE_FOR_MID_REEL_ANTICIPATION_STOP, _assetMap_Game._sample_MJ3_BG_Wild_WindUp_Middle, false );
					
					// Cleared so the anticipation ends once per spin.
					_bShouldAnticipateForWildFeature = false;
				}
				
				if ( _bDoingEqualizerThisSpin || _bDoingBadWildsThisSpin )
				{
					if ( iReelID == 2 )
					{
						PlayWildLandingOnMiddleReel( fStartTime );
					}
					else if ( iReelID == 4 )
					{
						_sprite_WildLandingParticle.QueueStopAnimation( fStartTime );
					}
				}
				else
				{
					switch ( iReelID )
					{
						case 1:
							PlayBonusHitOnReelID1( fStartTime );
							break;
						
						case 2:
							PlayBonusHitOnReelID2( fStartTime );
							break;
						
						case 3:
							PlayBonusHitOnReelID3( fStartTime );
							break;
						
						default:
							break;
					}
				}
			}
			else if ( _iCurrentReelSet == 2 && _iBoomBoxTotalNumberOfSpins <= 25 && iReelID >= 1 && iReelID <= 3 )
			{
				MichaelJacksonIconLeaveMeAloneReelSet mjReelSet = GetCurrentReelSet();
				int iRow = GetSymbolRow( mjReelSet, iReelID, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.ADD_ONE_FREE_GAME );
				if ( iRow > -1 )
				{
					// Each accepted symbol counts toward the next total right away, so the cap of
					// 25 holds across reels within one spin. Example: at 24, the symbol on reel 1
					// raises it to 25, and a symbol on reel 2 is then ignored.
					if ( _iBoomBoxTotalNumberOfSpinsAfterThisSpin + 1 <= 25 )
					{
						_iBoomBoxTotalNumberOfSpinsAfterThisSpin++;
						_bShouldDoPlusOneFreeSpinsBonus = true;
						
						PhantomPoint point = mjReelSet.GetSymbolMidPosition( iReelID, iRow );
						_points_LocationsOfPlusOneFreeGameSymbols[ iReelID ] = point;
						
						_dict_ReelIdToBoomBoxPlusOneAnim[ iReelID ].SetMidPosition( point );
						_dict_ReelIdToBoomBoxPlusOneAnim[ iReelID ].SetFadeLevel( 1.0f );
						_dict_ReelIdToBoomBoxPlusOneAnim[ iReelID ].StartAnimation();
						
						// Spins 1–10 use one set of landing sounds and later spins use the other,
						// indexed by reel ID.
						if ( _iBoomBoxSpinCount <= 10 )
						{
							_assetMap_Game._samples_PlusOneFreeGameLandingSoundsBillieJean[ iReelID ].Play();
						}
						else
						{
							_assetMap_Game._samples_PlusOneFreeGameLandingSoundsBeatIt[ iReelID ].Play();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Plays the reel 1 bonus-symbol landing if SetupPostSpinVariables flagged it.
		/// </summary>
		private void PlayBonusHitOnReelID1( float fTime )
		{
			int iReelID = 1;
			MichaelJacksonIconLeaveMeAloneReelSet mjReelSet = GetCurrentReelSet();
			MichaelJacksonIconLeaveMeAloneSlotReel pReel = mjReelSet.GetReel( iReelID ) as MichaelJacksonIconLeaveMeAloneSlotReel;
			bool bShouldAnimateBonusHit = _dict_ReelIDToShouldBonusSymAnimate[ iReelID ];
			
			if ( bShouldAnimateBonusHit )
			{
				HandleBonusSymbolLanding( fTime, iReelID, mjReelSet, pReel );
			}
		}
		
		/// <summary>
		/// Plays the reel 2 landing and lowers the base music, because a second bonus symbol has
		/// landed.
		/// </summary>
		private void PlayBonusHitOnReelID2( float fTime )
		{
			int iReelID = 2;
			MichaelJacksonIconLeaveMeAloneReelSet mjReelSet = GetCurrentReelSet();
			MichaelJacksonIconLeaveMeAloneSlotReel pReel = mjReelSet.GetReel( iReelID ) as MichaelJacksonIconLeaveMeAloneSlotReel;
			bool bShouldAnimateBonusHit = _dict_ReelIDToShouldBonusSymAnimate[ iReelID ];
			
			if ( bShouldAnimateBonusHit )
			{
				HandleBonusSymbolLanding( fTime, iReelID, mjReelSet, pReel );
				
				_assetMap_Game._sample_MJ3_BG_ReelSpin.SetFade( MichaelJacksonIconLeaveMeAloneSlotSoundEnums.TIME_TO_LOWER_MUSIC_FOR_BONUS_COMPLETE, _assetMap_Game._sample_MJ3_BG_ReelSpin.GetVolume(), 0 );
			}
		}
		
		/// <summary>
		/// For reel 3, a skill stop first stops the trigger sound played for reel 2, which is at
		/// index iReelID - 2 = 1. Without a landing here the base music is lowered with a linear
		/// fade.
		/// </summary>
		private void PlayBonusHitOnReelID3( float fTime )
		{
			int iReelID = 3;
			MichaelJacksonIconLeaveMeAloneReelSet mjReelSet = GetCurrentReelSet();
			MichaelJacksonIconLeaveMeAloneSlotReel pReel = mjReelSet.GetReel( iReelID ) as MichaelJacksonIconLeaveMeAloneSlotReel;
			bool bShouldAnimateBonusHit = _dict_ReelIDToShouldBonusSymAnimate[ iReelID ];
			
			if ( m_bDoingSkillStop )
			{
				_assetMap_Game._samples_Bonus_Triggers[ iReelID - 2 ].Stop();
			}
			
			if ( bShouldAnimateBonusHit )
			{
				HandleBonusSymbolLanding( fTime, iReelID, mjReelSet, pReel );
			}
			else
			{
				_assetMap_Game._sample_MJ3_BG_ReelSpin.SetFade( MichaelJacksonIconLeaveMeAloneSlotSoundEnums.TIME_TO_LOWER_MUSIC_FOR_BONUS_COMPLETE, _assetMap_Game._sample_MJ3_BG_ReelSpin.GetVolume(), ( int )PhantomGame.eFadeType.LINEAR );
			}
		}
		
		/// <summary>
		/// Hides the landed BONUS symbol and plays this reel's landing composition in its place,
		/// using slot iReelId - 1 for reels 1–3. Callers check the reel's flag first; the flag was
		/// set only when a BONUS row was found, so iRow is valid. HandleBonusSymbolAnimation makes
		/// the symbols visible again.
		/// </summary>
		private void HandleBonusSymbolLanding( float fTime, int iReelId, MichaelJacksonIconLeaveMeAloneReelSet reelset, MichaelJacksonIconLeaveMeAloneSlotReel pReel )
		{
			int iRow = GetSymbolRow( reelset, iReelId, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.BONUS );
			HydraSymbol symbolToLand = pReel.GetReelSymbol( iRow );
			PhantomPoint symMidPt = symbolToLand.GetMidPosition();
			
			symbolToLand.SetVisibility( false );
			
			_sprite_BonusSymLandingAecomp[ iReelId - 1 ].SetMidPosition( symMidPt );
			_sprite_BonusSymLandingAecomp[ iReelId - 1 ].QueueFade( fTime, 1.0f, 0 );
			_sprite_BonusSymLandingAecomp[ iReelId - 1 ].QueueStartAnimation( fTime );
			_assetMap_Game._samples_Bonus_Triggers[ iReelId - 1 ].Play();
		}
		
		private void PlayWildLandingOnMiddleReel( float fTime )
		{
			_sprite_WildLandingParticle.QueueStartAnimation( fTime );
			_assetMap_Game._sample_MJ3_WildFeature_WildHit.Play();
			_assetMap_Game._sample_MJ3_BG_ReelSpin.SetFade( MichaelJacksonIconLeaveMeAloneSlotSoundEnums.TIME_TO_LOWER_MUSIC_FOR_BONUS_COMPLETE, _assetMap_Game._sample_MJ3_BG_ReelSpin.GetVolume(), 0 );
		}
		
		/// <summary>
		/// -1 is the "not found" value returned by GetSymbolRow.
		/// </summary>
		private static bool IsRowIdValid( int iRow )
		{
			return ( -1 != iRow );
		}
		
		/// <summary>
		/// Returns how long to wait before stopping the next reel. In the base game, when the reel
		/// with ID REEL_ID.LAST lands with a bonus landing pending, no skill stop and no wild
		/// feature, the first bonus animation's length is added. Example: landing duration D plus
		/// animation A gives D + A.
		/// </summary>
		private float HandleAnySymbolLanding( MichaelJacksonIconLeaveMeAloneReelSet reelSet, int iReelID )
		{
			float fStopDelay = MichaelJacksonIconLeaveMeAloneSlotSoundEnums.SAMPLE_DURATION_REEL_LAND;
			
			if ( !IsDoingFreeSpins )
			{
				bool bIsThirdReel = ( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.LAST == iReelID );

				if ( bIsThirdReel && !_bDoingEqualizerThisSpin && !_bDoingBadWildsThisSpin )
				{
					bool bShouldAnimateBonusHit = _dict_ReelIDToShouldBonusSymAnimate[ iReelID ];
					if ( bShouldAnimateBonusHit && !m_bDoingSkillStop )
					{
						fStopDelay = MichaelJacksonIconLeaveMeAloneSlotSoundEnums.DURATION_FIRST_BONUS_SYMBOL_ANIMATION + MichaelJacksonIconLeaveMeAloneSlotSoundEnums.SAMPLE_DURATION_REEL_LAND;
					}
				}
			}
			
			return fStopDelay;
		}
		
		/// <summary>
		/// Sets WILD_BASE from the row above the first rendered row up to row 7. On reel 2 the
		/// center row is skipped, so the symbol there stays as it is.
		/// </summary>
		private void TurnAllSymbolsOnReelToWild( int reelID )
		{
			HydraReelSet currentReelSet = GetCurrentReelSet();
			for ( int row = currentReelSet.GetReel( reelID ).FirstRenderedRow - 1; row <= 7; row++ )
			{
				if ( ( reelID != 2 ) || row != ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.ROW_ID.CENTER )
				{
					currentReelSet.SetSymbolType( reelID, row, ( int ) MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.WILD_BASE );
				}
			}
		}
		
		/// <summary>
		/// After the payout in the base game: a wild feature schedules the base music to return and
		/// fades out the feature loop, leaving free games ends the statue animations, and a normal
		/// spin restarts the ambient timer so the music drops after TIME_TO_WAIT_AFTER_WIN.
		/// </summary>
		private void HandlePayoutFinished( SlotEvent e )
		{
			if ( !IsDoingFreeSpins )
			{
				if ( _bDoingEqualizerThisSpin )
				{
					HydraTime.StartTimer( MichaelJacksonIconLeaveMeAloneSlotBonusEqualizerEnums.TIME_TO_WAIT_AFTER_EQUALIZER_COMPLETE, false, -1, StartBaseAmbientMusicAfterDelay );
					_assetMap_Game._sample_MJ3_WildFeature_Loop.SetFadeOut();
				}
				else if ( _bDoingBadWildsThisSpin )
				{
					HydraTime.StartTimer( MichaelJacksonIconLeaveMeAloneSlotBonusBadWildsEnums.TIME_TO_WAIT_AFTER_BAD_WILDS_COMPLETE, false, -1, StartBaseAmbientMusicAfterDelay );
					_assetMap_Game._sample_MJ3_Wild_Loop_Bad.SetFadeOut();
				}
				else if ( bLeavingFreeSpins )
				{
					_bonus_FreeGamesTransOut.EndStatueAnimations();	
				}
				else
				{
					// The old dummy action is cleared before a new one is queued, so only one
					// lowering is pending at a time.
					_bDummyActionQueued = false;
					_sprite_AmbientMusicTimer.ClearActionsQueue();
					_sprite_AmbientMusicTimer.QueueDummyAction( CurrentTime + MichaelJacksonIconLeaveMeAloneSlotSoundEnums.TIME_TO_WAIT_AFTER_WIN );
					_bDummyActionQueued = true;
				}
			}
		}
		
		/// <summary>
		/// Brings the base music back after a wild feature and arms the same timed lowering used
		/// after normal wins.
		/// </summary>
		private void StartBaseAmbientMusicAfterDelay()
		{
			StartStoryboardMusic( MichaelJacksonIconLeaveMeAloneSlotSoundEnums.TIME_TO_RAISE_BASE_AMBIENT_AFTER_BONUS_COMPLETE );
			_sprite_AmbientMusicTimer.QueueDummyAction( CurrentTime + MichaelJacksonIconLeaveMeAloneSlotSoundEnums.TIME_TO_WAIT_AFTER_WIN );
			_bDummyActionQueued = true;
		}
		
		protected override void HandleWinningSpin( long lWinAmount )
		{
			base.HandleWinningSpin( lWinAmount );
			
			// The base music is raised for ordinary base-game wins. During free-game exit the
			// celebration manager is told instead, so it can treat the win as a free-game total.
			if ( !IsDoingFreeSpins && !_bDoingEqualizerThisSpin && !bLeavingFreeSpins && !_bDoingBadWildsThisSpin )
			{
				StartStoryboardMusic( MichaelJacksonIconLeaveMeAloneSlotSoundEnums.TIME_TO_RAISE_BASE_AMBIENT_FOR_WIN );
			}
			else if ( bLeavingFreeSpins )
			{
				( pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations ).LeavingFreeSpins = true;
			}
		}
		
		/// <summary>
		/// Like HandlePayoutFinished for losing base-game spins. The wild features also stop their
		/// first bangup sample, since no count-up will run.
		/// </summary>
		protected override void HandleLosingSpin()
		{
			base.HandleLosingSpin();
			
			if ( !IsDoingFreeSpins )
			{
				if ( _bDoingEqualizerThisSpin )
				{
					HydraTime.StartTimer( MichaelJacksonIconLeaveMeAloneSlotBonusEqualizerEnums.TIME_TO_WAIT_AFTER_EQUALIZER_COMPLETE, false, -1, StartBaseAmbientMusicAfterDelay );
					_assetMap_Game._sample_MJ3_WildFeature_Loop.SetFadeOut();
					
					_assetMap_Game._samples_BaseEqualizerBangups[0].Stop();
				}
				else if ( _bDoingBadWildsThisSpin )
				{
					HydraTime.StartTimer( MichaelJacksonIconLeaveMeAloneSlotBonusBadWildsEnums.TIME_TO_WAIT_AFTER_BAD_WILDS_COMPLETE, false, -1, StartBaseAmbientMusicAfterDelay );
					_assetMap_Game._sample_MJ3_Wild_Loop_Bad.SetFadeOut();
					
					_assetMap_Game._samples_BaseBadWildBangups[0].Stop();
				}
				else
				{
					_bDummyActionQueued = false;
					_sprite_AmbientMusicTimer.ClearActionsQueue();
					_sprite_AmbientMusicTimer.QueueDummyAction( CurrentTime + MichaelJacksonIconLeaveMeAloneSlotSoundEnums.TIME_TO_WAIT_AFTER_WIN );
					_bDummyActionQueued = true;
				}
			}
		}
		
		/// <summary>
		/// Lands all reels at once. For each reel of an active set, in order, it runs the reel's
		/// land handler, the set's land handler and the bounce handler, so the landing logic runs
		/// without animation.
		/// </summary>
		public override void InstaSpinReels( bool bBroadcastSpinStarted )
		{
			if ( bBroadcastSpinStarted )
			{
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
			}
			
			SpinActiveReels();
			SetupPostSpinVariables();
			
			for ( int i = 0; i < pListReelSets.Size(); ++i )
			{
				if ( pListReelSets[ i ].GetIsActive() )
				{
					for ( int j = 0; j < pListReelSets[ i ].GetNumberOfReels(); ++j )
					{
						pListReelSets[ i ].GetReel( j ).InstaSpinHandleReelLandedEvent( j );
						pListReelSets[ i ].HandleReelLandedEvent( j );
						pListReelSets[ i ].OnBounceFinished( j );
					}
				}
			}
		}
		
		/// <summary>
		/// Finds which reel the pointer is over using the cheat rectangles, trying active reel sets
		/// in order. The matched set and reel are stored in cheatReel, and dragging starts only if
		/// a rectangle contained the point.
		/// </summary>
		protected override void HandleDraggingReels( PhantomPoint mousePos )
		{   
			bool bPassedInInputWasOnReel = false;
			
			fCheatLastYPos = mousePos.y;
			cheatReel[0] = -1;
			cheatReel[1] = -1;
			
			for ( int i = 0; i < pListReelSets.Size(); ++i )
			{		
				if ( pListReelSets[ i ].GetIsActive() )
				{
					for ( int j = 0; j < pListReelSets[ i ].GetNumberOfReels(); ++j )
					{
						if ( _rects_CheatReels[ j ].Contains( mousePos ) ) 
						{ 
							cheatReel[0] = i; 
							cheatReel[1] = j;
							bPassedInInputWasOnReel = true; 
							break;
						}
					}
				}
			}
			
			if ( bPassedInInputWasOnReel ) 
			{ 
				bIsCheatingReels = true; 
				fCheatLastYPos = mousePos.y; 
			}
		}
		
		/// <summary>
		/// Starts the jackpot text pulse on the first winning line shown after a jackpot. The flag
		/// keeps later lines from restarting it.
		/// </summary>
		protected override void HandleShowWinningLine( SlotEvent e )
		{
			base.HandleShowWinningLine( e );
			
			if ( _bBlinkJackpotText && !_bIsJackpotPulsing )
			{
				float halfPulseDuration = MichaelJacksonIconLeaveMeAloneSlotWheelBonusEnums.JACKPOT_SYMBOL_DURATION_TO_BLINK;
				_sprite_Jackpot_Font.SetPulseFade( PhantomUtil.PhantomGetTimeMS(), 1.0f, 0, halfPulseDuration, halfPulseDuration );
				_bIsJackpotPulsing = true;
			}
		}
		
		public override bool CollectablesEnabled() 
		{
			return true;
		}
		
		/// <summary>
		/// Registers the three reel sets with the collectables system.
		/// </summary>
		protected override void SetupCollectablesInfo( CollectablesSlotInfo collectableInfo )
		{
			base.SetupCollectablesInfo( collectableInfo );
			
			collectableInfo.SetReelSetInfo( 0, 15, -1 );
			collectableInfo.SetReelSetInfo( 1, 15, 101 );
			collectableInfo.SetReelSetInfo( 2, 15, 102 );
		}

		/// <summary>
		/// Adds row filters for rows 1–3 on all five reels of all three sets. The reel filter on
		/// set 1, reel 2 uses the same value 63 that the covered-reel code adds and removes for the
		/// other reels.
		/// </summary>
		protected override void InitCollectables()
		{
			base.InitCollectables();

			for( int iReel = 0; iReel < 5; ++iReel )
				for( int iRow = 1; iRow < 4; iRow++ )
				{
					pSlotCollectablesManager.filterTableController.RowFilterAdd( 0, iReel, iRow );
					pSlotCollectablesManager.filterTableController.RowFilterAdd( 1, iReel, iRow );
					pSlotCollectablesManager.filterTableController.RowFilterAdd( 2, iReel, iRow );
				}
				
			pSlotCollectablesManager.filterTableController.ReelFilterAdd( 1, 2, 63 );
		}

		/// <summary>
		/// Resets per-spin state and advances free-game progress before the reels spin. In LMA
		/// spins it handles the one-time pay adjustment, the intro movie and the covered reels. In
		/// Boom Box spins it moves the scrub bar and checks the multiplier stage. In base spins it
		/// undoes last spin's wild feature or fades out the celebration sounds.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			_bDoingWheelBonus = false;
			_bDoingPickem = false;
			
			ClearBonusSymbolAnimation();
			
			_iPickemMultiplier = 1;
			
			( pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations ).CanDoBigWin = false;
			
			if ( bLeavingFreeSpins )
			{
				_bonus_FreeGamesTransOut.ClearSprites();
			}
			
			bLeavingFreeSpins = false;
			( pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations ).LeavingFreeSpins = false;
			
			if ( _bCHEATShowingTallReels )
			{
				// The handler toggles, so calling it while the tall-reels cheat is on turns it off
				// before the spin.
				CheatShowTallReels( new ButtonEvent() );
			}
			
			if ( IsDoingFreeSpins )
			{
				if ( _iCurrentReelSet == 1 )
				{
					if ( !_bFreeSpinWinAmountAdjusted )
					{
						// Added once per free game; _bFreeSpinWinAmountAdjusted keeps later spins
						// from adding it again.
						m_i64FreeSpinWinAmount += GetTotalBetAmount( true ) * ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetFGInitialPayMultiplier();
						_bFreeSpinWinAmountAdjusted = true;
						
						ClearFreeSpinWinOffset();
						
						// The movie is created for the first LMA spin only. It fades in at once
						// and starts, with the wild-lock sound after a fixed offset.
						_sprite_LeaveMeAloneMovie = PhantomSpriteFactory.CreateMovieSprite( SlotInfo.GameSpecificBundles[1], _assetMap_Game.Coords.GetMidPoint( 124 ), 0, -1, -1, 16.0f, PavTextureFormat.RGB16 );
						float scale = 2.0f;
						_sprite_LeaveMeAloneMovie.SetScale( scale );
						
						float timeForMJMovie = CurrentTime;
						_sprite_LeaveMeAloneMovie.QueueFade( timeForMJMovie, 0, 1.0f, 0.0f );
						_sprite_LeaveMeAloneMovie.QueueStartAnimation( timeForMJMovie );
						
						_sprite_SoundHandler.QueuePlaySound( timeForMJMovie + MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.MJ_MOVIE_PLAY_AFTER_START_TIME, _assetMap_Game._sample_MJ3_LMA_WildLock );
						
						// After MJ_MOVIE_DURATION_UNTIL_STILL_TRANS, the alpha still fades in over
						// MJ_MOVIE_STILL_TRANS_TIME. After that the movie's dummy action ends and
						// the still appears at once. OkayToDoSkillStop waits on this queue for one
						// spin.
						timeForMJMovie += MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.MJ_MOVIE_DURATION_UNTIL_STILL_TRANS;
						_sprite_LeaveMeAloneMovieStillAlpha.QueueFade( timeForMJMovie, 0.0f, 1.0f, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.MJ_MOVIE_STILL_TRANS_TIME );
						timeForMJMovie += MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.MJ_MOVIE_STILL_TRANS_TIME;
						_sprite_LeaveMeAloneMovie.QueueDummyAction( timeForMJMovie );
						_sprite_LeaveMeAloneMovieStill.QueueFade( timeForMJMovie, 0.0f, 1.0f, 0.0f );
					}
					else if ( _sprite_LeaveMeAloneMovie != null )
					{
						// On later LMA spins the movie sprite is released.
						_sprite_LeaveMeAloneMovie.nullPointers();
						_sprite_LeaveMeAloneMovie = null;
					}
					// Covered reels other than 2 are uncovered here, and SetupPostSpinVariables
					// marks the new ones.
					ResetLeaveMeAloneCoveredReels();
					_ints_LeaveMeAloneSkippedReels.Clear();
				}
				else
				{
					if ( !_bFreeSpinWinAmountAdjusted )
					{
						m_i64FreeSpinWinAmount += GetTotalBetAmount( true ) * ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetFGInitialPayMultiplier();
						_bFreeSpinWinAmountAdjusted = true;
						
						ClearFreeSpinWinOffset();
					}
					
					// The scrub marker and its bar move on every spin except the first, so spin 1
					// starts at the left point.
					if ( _iBoomBoxSpinCount > 0 )
					{
						PhantomPoint scrubPos = _sprite_BoomBoxScrubTexture.GetMidPosition();
						PhantomPoint newPos = new PhantomPoint( scrubPos.x + _fScrubXDistanceToMoveEachSpin, scrubPos.y );
						_sprite_BoomBoxScrubTexture.QueueMove( CurrentTime, scrubPos, newPos );
						_rect_BoomBoxScrubBarClipRect.w += _fScrubXDistanceToMoveEachSpin;
					}
					
					_iBoomBoxSpinCount++;
					_sprite_BoomBoxSpinCountText.SetText( _iBoomBoxSpinCount.ToString() );
					
					// Example: at index 0 (threshold 5), the reset that makes the count 5 records
					// stage 0 on the switch bonus, asks for the switch and moves to index 1. At
					// index 3 the index stays at 3.
					if ( _ints_BoomBoxLastSpinAtMultiplierIndex[ _iBoomBoxCurrentMultiplierIndex ] == _iBoomBoxSpinCount )
					{
						_bonus_BoomBoxSwitchMultiplier.CurrentMultiplierIndex = _iBoomBoxCurrentMultiplierIndex;
						_bBoomBoxSwitchMultiplierNextSpin = true;
						
						if ( _iBoomBoxCurrentMultiplierIndex + 1 <= 3 )
						{
							_iBoomBoxCurrentMultiplierIndex++;
						}
					}
					
					// +1 symbols from the previous spin are forgotten before this spin's bounces
					// record new ones.
					_points_LocationsOfPlusOneFreeGameSymbols.Clear();
					_bShouldDoPlusOneFreeSpinsBonus = false;
				}
			}
			else
			{
				lWheelCreditWinAmount = 0;
				// Base-game spin: the wheel credit and the scrub bar clip are reset for the next
				// Boom Box entry.
				_rect_BoomBoxScrubBarClipRect.w = 0.0f;
				
				if ( _bDoingEqualizerThisSpin )
				{
					// The equalizer's tall reels are reset after the burst, using a timer; the
					// feature flag is cleared at once.
					_sprite_EQBurstParticleForSwitchingToNormalReelSet.StartAnimation();
					HydraTime.StartTimer( MichaelJacksonIconLeaveMeAloneSlotBonusEqualizerEnums.DURATION_SWITCH_TO_NORMAL_REEL_SET, false, -1, ResetReelSet );
					
					_bDoingEqualizerThisSpin = false;
				}
				else if ( _bDoingBadWildsThisSpin )
				{
					HydraTime.StartTimer( MichaelJacksonIconLeaveMeAloneSlotBonusBadWildsEnums.DURATION_SWITCH_TO_NORMAL_REEL_SET, false, -1, ResetReelSet );
					_bDoingBadWildsThisSpin = false;
				}
				else
				{
					for ( int i = 0; i < 2; ++i )
					{
						if ( _assetMap_Game._samples_Celebrations [ i ].IsPlaying() )
						{
							_assetMap_Game._samples_Celebrations[ i ].SetFadeOut();
						}
						if ( _assetMap_Game._samples_CelebrationStingers [ i ].IsPlaying() )
						{
							_assetMap_Game._samples_CelebrationStingers[ i ].SetFadeOut();
						}
					}
				}
			}
			
			// Runs after the branches so SetupPostSpinVariables starts from a clean reel 1–3 map.
			ResetBonusSymAnimationDictionary();
			
			SetFirstReelSpinDuration( -1.0f );
		}
		
		/// <summary>
		/// Stops and hides all three bonus landing effects.
		/// </summary>
		private void ClearBonusSymbolAnimation()
		{
			for ( int i = 0; i < 3; ++i )
			{
				_sprite_BonusSymLandingAecomp[ i ].StopAnimation();
				_sprite_BonusSymLandingAecomp[ i ].SetFadeLevel( 0 );
				_sprite_BonusSymLandEFX[ i ].StopAnimation();
				_sprite_BonusSymLandTopEFX[ i ].StopAnimation();
			}
		}
		
		/// <summary>
		/// Uncovers reels 0, 1, 3 and 4 and removes the collectables reel filter from those that
		/// were covered. This pairs with ReelFilterAdd in SetupPostSpinVariables. Reel 2 is left
		/// unchanged.
		/// </summary>
		private void ResetLeaveMeAloneCoveredReels()
		{
			for ( int i = 0; i < 5; i++ )
			{
				if ( i != 2 )
				{
					if ( _bools_LeaveMeAloneCoveredReels[ i ] )
					{
						pSlotCollectablesManager.filterTableController.ReelFilterRemove( 1, i, 63 );
					}
					
					_bools_LeaveMeAloneCoveredReels[ i ] = false;
				}
			}
		}
		
		/// <summary>
		/// Called by the +1 bonus: raises the displayed total and adds one free spin.
		/// </summary>
		private void IncrementTotalBoomBoxFreeGameCount()
		{
			_iBoomBoxTotalNumberOfSpins++;
			_sprite_BoomBoxTotalNumberOfSpinsText.SetText( _iBoomBoxTotalNumberOfSpins.ToString() );
			
			AdjustNumberOfFreeSpins( 1 );
		}
		
		/// <summary>
		/// Fades the reel's +1 animation out over 400 ms and stops it when the fade ends.
		/// </summary>
		private void TurnOffPlusOneLandingAnimation( int iReelID )
		{
			_dict_ReelIdToBoomBoxPlusOneAnim[ iReelID ].QueueFade( CurrentTime, 1.0f, 0, 400.0f );
			_dict_ReelIdToBoomBoxPlusOneAnim[ iReelID ].QueueStopAnimation( CurrentTime + 400.0f );
		}
		
		/// <summary>
		/// Cross-fades over 200 ms from the previous multiplier graphic to the current one. It
		/// relies on ResetSpinBasedVariables having already raised _iBoomBoxCurrentMultiplierIndex,
		/// so the index is at least 1.
		/// </summary>
		private void SwitchToNextMultiplierGraphic()
		{
			float currentTime = CurrentTime;
			_sprites_BoomBoxMultipliers[ _iBoomBoxCurrentMultiplierIndex - 1 ].QueueFade( currentTime, 1.0f, 0, 200 );
			_sprites_BoomBoxMultipliers[ _iBoomBoxCurrentMultiplierIndex ].QueueFade( currentTime, 0, 1.0f, 200 );
		}
		
		/// <summary>
		/// Decides this spin's features from the landed reels and starts the first reel with the
		/// right delay. LMA spins may start a wild placement bonus mid-spin. Boom Box spins wait
		/// after a multiplier switch. Base spins check reel 2 for BOOM_BOX (anticipation and wild
		/// features) and reels 1–3 for BONUS (wheel and pre-spin movie).
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			
			float skillStopDelay = MichaelJacksonIconLeaveMeAloneSlotSoundEnums.STANDARD_SKILL_STOP_DELAY;
			
			if ( IsDoingFreeSpins )
			{
				if ( _iCurrentReelSet == 1 )
				{
					for ( int i = 0; i < 5; i++ )
					{
						GetCurrentReelSet().GetReel( i ).SetVisible();
					}
					
					_bonus_LMAWildPlacement.ClearWildReels();
					
					// With N = NUMBER_OF_SPINS and r free spins remaining, CurrentSpin is N - r
					// and the wild layout for this spin is entry N - r - 1.
					_bonus_LMAWildPlacement.CurrentSpin = MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.NUMBER_OF_SPINS - m_iNumberOfFreeSpins;
					List<int> reelPositions = _ints_WildReelsForEntireLMABonus[ MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.NUMBER_OF_SPINS - m_iNumberOfFreeSpins - 1 ];
					if ( !reelPositions.Contains( MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.NO_WILD_ON_REEL ) )
					{
						_bonus_LMAWildPlacement.WildReelsForSpin = _ints_WildReelsForEntireLMABonus[ MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.NUMBER_OF_SPINS - m_iNumberOfFreeSpins - 1 ];
						_currentBonus = _bonus_LMAWildPlacement;
						_bDoingMidSpinBonus = true;
						
						// Position i equal to 1 covers reel i; any other value uncovers it. The
						// collectables filter is added for covered reels other than 2.
						for ( int i = 0; i < reelPositions.Count; ++i )
						{
							if ( reelPositions[ i ] == 1 )
							{
								_bools_LeaveMeAloneCoveredReels[ i ] = true;
								
								if ( i != 2 )
								{
									pSlotCollectablesManager.filterTableController.ReelFilterAdd( 1, i, 63 );
								}
							}
							else
							{
								_bools_LeaveMeAloneCoveredReels[ i ] = false;
							}
						}
						
						// This branch does not call SetStopFirstReel; the reels are left to the
						// placement bonus run through _bDoingMidSpinBonus.
						_currentBonus.InitBonus();
					}
					else if ( m_iNumberOfFreeSpins == MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.FIRST_SPIN_TO_STOP_FIRST_REEL_OUTSIDE_OF_FIRST_SPIN )
					{
						skillStopDelay = MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.STOP_FIRST_REEL_DELAY;
						SetStopFirstReel( GetCurrentReelSet(), skillStopDelay );
					}
					else
					{
						SetStopFirstReel( GetCurrentReelSet(), skillStopDelay );
					}
				}
				else
				{
					if ( _bBoomBoxDidSwitchMultiplier )
					{
						// After a multiplier switch the first reel waits longer, and a timer of
						// the same length clears _bBoomBoxDidSwitchMultiplier so skill stop is
						// allowed again.
						skillStopDelay = MichaelJacksonIconLeaveMeAloneSlotBonusBoomBoxEnums.DELAY_FIRST_REEL_AFTER_MULTIPLIER_SWITCH;
						HydraTime.StartTimer( skillStopDelay, false, -1, AllowSkillStopAfterMultiplierSwitch );
					}
					
					SetStopFirstReel( GetCurrentReelSet(), skillStopDelay );
				}
			}
			else
			{
				MichaelJacksonIconLeaveMeAloneReelSet reelSet = GetCurrentReelSet();
				int iRowOnWildPlaceReel = GetSymbolRow( reelSet, 2, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.BOOM_BOX );
				// BOOM_BOX must be on a row between ROW_ID.FIRST and ROW_ID.LAST of reel 2 for
				// anticipation to be considered.
				if ( iRowOnWildPlaceReel >= ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.ROW_ID.FIRST && iRowOnWildPlaceReel <= ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.ROW_ID.LAST )
				{
					int percent = 2;
					// Random.Range with int arguments returns 0–9, so values 3–9 pass: a 7 in 10
					// chance.
					if ( UnityEngine.Random.Range( 0, 10 ) > percent )
					{
						_bShouldAnticipateForWildFeature = true;
						
						float fStartTime = CurrentTime;
						_sprite_LeftReelsDimmingBlackBox.QueueFade( fStartTime, 0, 0.4f );
						_sprite_RightReelsDimmingBlackBox.QueueFade( fStartTime, 0, 0.4f );
						_sprite_WildFeatureAnticipation.QueueStartAnimation( fStartTime );
						_sprite_SoundHandler.QueuePlaySound( fStartTime, _assetMap_Game._sample_MJ3_BG_Wild_WindUp_Middle );
						
						skillStopDelay = MichaelJacksonIconLeaveMeAloneSlotSoundEnums.STOP_REEL_DELAY_FOR_MID_REEL_ANTICIPATION;
					}
				}
				
				int iRowOnBonusSymbolWheelReel = ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.ROW_ID.CENTER;                 
				// A BOOM_BOX on the center row of reel 2 triggers a wild feature. The math model's
				// black-or-white result picks the equalizer (BLACK) or bad wilds (WHITE), and any
				// other result runs neither.
				if ( iRowOnWildPlaceReel == iRowOnBonusSymbolWheelReel )
				{
					int iBlackOrWhiteFeatureID = ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).BlackOrWhiteFeature();
					List<SlotSymbolPosition> arrWildPositions = ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetBlackOrWhiteWildPositions();
					if ( iBlackOrWhiteFeatureID == ( int )MichaelJacksonIconLeaveMeAloneMathModel.BLACK_AND_WHITE_FEATURE_TYPE.BLACK )
					{
						_bDoingEqualizerThisSpin = true;
						_bonus_Equalizer.WildLocations = arrWildPositions;
						UpdateCelebrationBangups( ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.EQUALIZER );
					}
					else if ( iBlackOrWhiteFeatureID == ( int )MichaelJacksonIconLeaveMeAloneMathModel.BLACK_AND_WHITE_FEATURE_TYPE.WHITE )
					{
						_bDoingBadWildsThisSpin = true;
						_bonus_BadWilds.SetBadWildSymbolPositions( arrWildPositions );
						UpdateCelebrationBangups( ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.BADWILD );
					}					
				}
				else
				{
					UpdateCelebrationBangups( ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.BASE );
					
					// Flags reels 1, 2, 3 in order and stops at the first reel without BONUS.
					// Example: BONUS on reels 1 and 3 only flags reel 1.
					for ( int reelId = 1; reelId <= 3; reelId++ )
					{
						iRowOnBonusSymbolWheelReel = GetSymbolRow( reelSet, reelId, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.BONUS );
						if ( IsRowIdValid( iRowOnBonusSymbolWheelReel ) )
						{
							_dict_ReelIDToShouldBonusSymAnimate[ reelId ] = true;
						}
						else
						{
							break;
						}
					}
					// The wheel triggers only when reel 3 is flagged, which by the loop means
					// reels 1–3 all show BONUS.
					_bDoingWheelBonus = _dict_ReelIDToShouldBonusSymAnimate[ 3 ];
					
					// Precog movie
					int percent = 2;
					// The same 7 in 10 chance plays the pre-spin movie on a wheel spin and
					// lengthens the first-reel delay by the movie's extra time.
					if ( _bDoingWheelBonus && UnityEngine.Random.Range( 0, 10 ) > percent )
					{
						float skillStopDelayForMoW = MichaelJacksonIconLeaveMeAloneSlotSoundEnums.STANDARD_SKILL_STOP_DELAY + MichaelJacksonIconLeaveMeAloneSlotSoundEnums.DURATION_TO_DELAY_SKILL_STOP_FOR_MOVIE_OF_WHEEL;
						float fStartTime = PhantomUtil.PhantomGetTimeMS();
						float startTimeForMJMovie = fStartTime + MichaelJacksonIconLeaveMeAloneSlotSoundEnums.START_TIME_FOR_MJ_MOVIE;
						float durationForMJMovie = MichaelJacksonIconLeaveMeAloneSlotSoundEnums.FADE_OUT_DURATION_FOR_MJ_MOVIE;
						float timeToEndMJMovie = fStartTime + MichaelJacksonIconLeaveMeAloneSlotSoundEnums.DURATION_OF_MJ_MOVIE_STOP;
						skillStopDelay = skillStopDelayForMoW;
						
						_sprite_PreCogMovie.SetFadeLevel( 0.85f );
						_sprite_PreCogParticle.SetFadeLevel( 1.0f );
						
						_sprite_PreCogParticle.StartAnimation();
						_sprite_PreCogMovie.StartAnimation();
						_assetMap_Game._sample_MJ3_PreCog.Play();
						
						_sprite_PreCogMovie.QueueFade( startTimeForMJMovie, 0.85f, 0, durationForMJMovie );
						_sprite_PreCogMovie.QueueStopAnimation( timeToEndMJMovie );
					}
				}
				
				// Only the first reel is started here; HandleReelLandedEvent stops the rest.
				SetStopFirstReel( reelSet, skillStopDelay );
			}
		}
		
		private void SetStopFirstReel( MichaelJacksonIconLeaveMeAloneReelSet mjReelSet, float fStopDelay )
		{
			mjReelSet.StopReel( (int)MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.FIRST, fStopDelay );
		}
		
		/// <summary>
		/// Timer callback that ends the skill-stop block after a multiplier switch.
		/// </summary>
		private void AllowSkillStopAfterMultiplierSwitch()
		{
			_bBoomBoxDidSwitchMultiplier = false;
		}

		protected override void OnDelayedCleanup()
		{
			_assetMap_Game = null;
			_sprite_SoundHandler = null;
			base.OnDelayedCleanup();
		}

		/// <summary>
		/// Skill stop is refused during a mid-spin bonus, while the pre-spin movie plays and right
		/// after a multiplier switch. On the LMA spin that equals
		/// FIRST_SPIN_TO_STOP_FIRST_REEL_OUTSIDE_OF_FIRST_SPIN it waits for the movie's queue.
		/// Otherwise the base rule applies.
		/// </summary>
		public override bool OkayToDoSkillStop()
		{
			bool okayForSkillStop;
			if ( _bDoingMidSpinBonus || _sprite_PreCogMovie.GetMovieTexture().IsPlaying() )
			{
				okayForSkillStop = false;
			}
			else if ( ( _iCurrentReelSet == 1 ) && ( m_iNumberOfFreeSpins == MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.FIRST_SPIN_TO_STOP_FIRST_REEL_OUTSIDE_OF_FIRST_SPIN ) )
			{
				okayForSkillStop = _sprite_LeaveMeAloneMovie.ActionsComplete();
			}
			else if ( _bBoomBoxDidSwitchMultiplier )
			{
				okayForSkillStop = false;
			}
			else
			{
				okayForSkillStop = base.OkayToDoSkillStop();
			}
			
			return okayForSkillStop;
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();
			
			m_pPaychartObject.SetPayglassDrawRect( _assetMap_Game.Coords.GetRect( AssetCoordinateMap.PAYCHART_DRAW_RECT ) );
			
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
		}
		
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart( SlotInfo.PaychartFolderName );
		}

		/// <summary>
		/// The paychart navigation handlers only play the button click.
		/// </summary>
		public override void HandleNextPaychart( SlotEvent e )
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart( SlotEvent e )
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart( SlotEvent e )
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		/// <summary>
		/// Queues base-game bonuses before payout, in this priority order: equalizer, bad wilds,
		/// wheel. A wheel result may add a pickem or credit award and a free game. During Boom Box
		/// free games a pending +1 bonus is queued.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue( PhantomArrayList< BonusInformation > theQueue )
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			if ( !IsDoingFreeSpins )
			{
				if ( _bDoingEqualizerThisSpin )
				{
					AddBonusToQueue( _bonus_Equalizer, theQueue );
				}
				else if ( _bDoingBadWildsThisSpin )
				{
					AddBonusToQueue( _bonus_BadWilds, theQueue );
				}
				else if ( _bDoingWheelBonus )
				{
					int iWheelPickID = ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetWheelPickID();
					PhantomPickemPrizeList prizeList = ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetWheelPrizeList( iWheelPickID );
					
					_bonus_Wheel.iWheelStop = iWheelPickID;
					AddBonusToQueue( _bonus_Wheel, theQueue );
					
					// Only the first prize of the wheel list is used, and its type picks the
					// branch.
					_prize_WheelPrize = prizeList.prizes[ 0 ];
					if ( _prize_WheelPrize.iPrizeType == ( int )MichaelJacksonIconLeaveMeAloneMathModel.JACKPOT_TYPES.PICKEM )
					{
						PhantomPrizeList< PhantomPrize > pickemPrizeList = ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetPickemPrizeList( _bCHEATForcePickem );
						if ( !pickemPrizeList.IsEmpty() )
						{
							_bDoingPickem = true;
							// A first pickem prize of 0 means a 1x multiplier and also starts Boom
							// Box free games. A prize equal to the LMA code starts LMA free games.
							_iPickemMultiplier = ( pickemPrizeList.prizes[ 0 ].iPrizeValue == 0 ) ? 1 : pickemPrizeList.prizes[ 0 ].iPrizeValue;
							
							_bonus_PickemCredits.PickemPrizes = pickemPrizeList;
							AddBonusToQueue( _bonus_PickemCredits, theQueue );
							
							_bonus_PickemCredits.prizeValue = _prize_WheelPrize.iPrizeValue;
							_bonus_PickemCredits.SetTallyInfo( ShowAsCash, m_iBetPerLine );
							
							AddWinningLinesForBonus( _bonus_PickemCredits, pListReelSets[0] as MichaelJacksonIconLeaveMeAloneReelSet );
							
							if ( pickemPrizeList.prizes[ 0 ].iPrizeValue == 0 )
							{
								HandleBoomBoxPrizeType( theQueue );
							}
							else if ( pickemPrizeList.prizes[ 0 ].iPrizeValue == ( int)MichaelJacksonIconLeaveMeAloneMathModel.JACKPOT_TYPES.LEAVE_ME_ALONE )
							{
								HandleLMAPrizeType( theQueue );
							}
						}
						else
						{
							// An empty pickem list falls back to awarding the wheel credit
							// directly.
							AddBonusToQueue( _bonus_CreditsTransIn, theQueue );
							_bonus_CreditsTransIn.prizeValue = HydraUtil.GetFormattedNumberStringFromPennies( _prize_WheelPrize.iPrizeValue * m_iBetPerLine, ( m_iBetPerLine > 1000000000L ), ( m_iBetPerLine >= 100L ), false, 1, ShowAsCash );
							
							AddWinningLinesForBonus( _bonus_CreditsTransIn, pListReelSets[0] as MichaelJacksonIconLeaveMeAloneReelSet );
						}
					}
					else if ( _prize_WheelPrize.iPrizeType == ( int )MichaelJacksonIconLeaveMeAloneMathModel.JACKPOT_TYPES.JACKPOT )
					{
						AddBonusToQueue( _bonus_CreditsTransIn, theQueue );
						_bonus_CreditsTransIn.prizeValue = HydraUtil.GetFormattedNumberStringFromPennies( _prize_WheelPrize.iPrizeValue * m_iBetPerLine, ( m_iBetPerLine > 1000000000L ), ( m_iBetPerLine >= 100L ), false, 1, ShowAsCash );
						
						AddWinningLinesForBonus( _bonus_CreditsTransIn, pListReelSets[0] as MichaelJacksonIconLeaveMeAloneReelSet );
						
						// Makes the jackpot meter pulse while the winning lines are shown.
						_bBlinkJackpotText = true;
						
					}
					else if ( _prize_WheelPrize.iPrizeType == ( int )MichaelJacksonIconLeaveMeAloneMathModel.JACKPOT_TYPES.LEAVE_ME_ALONE )
					{
						HandleLMAPrizeType( theQueue );
					}
					else if ( _prize_WheelPrize.iPrizeType == ( int )MichaelJacksonIconLeaveMeAloneMathModel.JACKPOT_TYPES.BOOM_BOX )
					{
						HandleBoomBoxPrizeType( theQueue );
					}
				}
			}
			else if ( _iCurrentReelSet == 2 && _bShouldDoPlusOneFreeSpinsBonus )
			{
				// Passes the +1 symbol positions recorded during the bounces to the add-free-games
				// bonus.
				_bonus_BoomBoxPlusOneFreeGame.CurrentSpin = _iBoomBoxSpinCount;
				_bonus_BoomBoxPlusOneFreeGame.PlusOneFreeGameSymolMidPositions = _points_LocationsOfPlusOneFreeGameSymbols;
				AddBonusToQueue( _bonus_BoomBoxPlusOneFreeGame, theQueue );
			}
		}
		
		/// <summary>
		/// Prepares the LMA free game: it sets the transition graphics, resets the pay adjustment
		/// and covered reels, and sets the win offset to total bet times the initial pay
		/// multiplier. It then makes the LMA reels visible, loads the wild layout for all spins and
		/// queues the transition and the free spins.
		/// </summary>
		private void HandleLMAPrizeType( PhantomArrayList<BonusInformation> theQueue )
		{
			_bonus_FreeGamesTransIn.FreeGamesType = ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE;
			_bonus_FreeGamesTransIn.SetRecordGraphicsBasedOnFreeGameType();
			_bonus_FreeGamesTransOut.FreeGamesType = ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE;
			_bFreeSpinWinAmountAdjusted = false;
			
			ResetLeaveMeAloneCoveredReels();
			
			iFreeSpinWinOffset = GetTotalBetAmount( true ) * ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetFGInitialPayMultiplier();
			
			for ( int i = 0; i < 5; i++ )
			{
				( pListReelSets[1] as MichaelJacksonIconLeaveMeAloneReelSet ).GetReel( i ).SetVisible();
			}
			_bonus_LMAWildPlacement.ClearWildReels();
			
			_ints_WildReelsForEntireLMABonus = ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetFullWildPositionsForLMA();
			
			AddBonusToQueue( _bonus_FreeGamesTransIn, theQueue );
			
			UpdateCelebrationBangups( ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.LEAVE_ME_ALONE );
			AddFreeSpinsToQueue( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.BONUS_ID.LMA_BASE, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.NUMBER_OF_SPINS, theQueue );
		}
		
		/// <summary>
		/// Prepares the Boom Box free game: it resets the spin counter, total, multiplier stage and
		/// pay adjustment, and shows spin "1" of the total. It then queues the transition, switches
		/// to Boom Box bangups and queues the free spins.
		/// </summary>
		private void HandleBoomBoxPrizeType( PhantomArrayList<BonusInformation> theQueue )
		{
			_bonus_FreeGamesTransIn.FreeGamesType = ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX;
			_bonus_FreeGamesTransIn.SetRecordGraphicsBasedOnFreeGameType();
			_bonus_FreeGamesTransOut.FreeGamesType = ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX;
			_bFreeSpinWinAmountAdjusted = false;
			_bBoomBoxSwitchMultiplierNextSpin = false;
			
			iFreeSpinWinOffset = GetTotalBetAmount( true ) * ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetFGInitialPayMultiplier();
			_iBoomBoxSpinCount = 0;
			_iBoomBoxTotalNumberOfSpins = MichaelJacksonIconLeaveMeAloneSlotBonusBoomBoxEnums.NUMBER_OF_SPINS;
			_iBoomBoxTotalNumberOfSpinsAfterThisSpin = _iBoomBoxTotalNumberOfSpins;
			_sprite_BoomBoxTotalNumberOfSpinsText.SetText( _iBoomBoxTotalNumberOfSpins.ToString() );
			_sprite_BoomBoxSpinCountText.SetText( "1" );
			
			_iBoomBoxCurrentMultiplierIndex = 0;
			
			AddBonusToQueue( _bonus_FreeGamesTransIn, theQueue );
			
			UpdateCelebrationBangups( ( int )MichaelJacksonIconLeaveMeAloneSlotCelebrations.SPECIAL_FEATURE_TYPES.BOOM_BOX );
			AddFreeSpinsToQueue( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.BONUS_ID.BOOM_BOX_BASE, MichaelJacksonIconLeaveMeAloneSlotBonusBoomBoxEnums.NUMBER_OF_SPINS, theQueue );
		}
		
		/// <summary>
		/// Wraps a free-spin round in a BonusInformation with its spin count. It shows the
		/// spins-remaining text and the payline info, attaches the base reels' bonus-symbol line
		/// and queues it.
		/// </summary>
		private void AddFreeSpinsToQueue( int nBonusID, int nFreeSpinsCount, PhantomArrayList< BonusInformation > theQueue )
		{
			BonusInformation bonus = new BonusInformation();
			bonus.bNeedToShowTriggeredText = false;
			bonus.bNeedToShowFreeSpinsRemainText = true;
			bonus.bNeedsToShowPaylineInfo = true;
			bonus.iUniqueID = nBonusID;
			bonus.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonus.fTimeToShowTriggered = 0.0f;
			bonus.fTimeToTransitionOutOf = 0.0f;
			bonus.iFreeSpinCount = nFreeSpinsCount;
			
			AddWinningLinesForBonus( bonus, pListReelSets[0] as MichaelJacksonIconLeaveMeAloneReelSet );

			AddBonusToQueue( bonus, theQueue );
		}
		
		/// <summary>
		/// Collects the bonus symbols on rows FirstActiveRow up to (not including) LastRenderedRow
		/// of every reel into one BONUS winning line. The line is added to the reel set and
		/// attached to the bonus, and _line_BonusSymbols is replaced on each call.
		/// </summary>
		private void AddWinningLinesForBonus( BonusInformation bonusInfo, MichaelJacksonIconLeaveMeAloneReelSet reelSet )
		{
			PhantomArrayList< HydraSymbol > symbolsForHighlight = new PhantomArrayList< HydraSymbol >();
			HydraSymbol currentSymbol = null;
			_line_BonusSymbols = new WinningLineInfo();
			_line_BonusSymbols.winningLineType = WinningLineTypes.BONUS;
			
			for ( int i = 0; i < reelSet.GetNumberOfReels(); i++ )
			{
				MichaelJacksonIconLeaveMeAloneSlotReel reel = reelSet.GetReel( i ) as MichaelJacksonIconLeaveMeAloneSlotReel;
				for ( int j = reel.FirstActiveRow; j < reel.LastRenderedRow; j++ )
				{
					currentSymbol = reelSet.GetHydraSymbolImage( i, j );
					
					if ( currentSymbol.IsBonusSymbol() )
					{
						_line_BonusSymbols.AddSymbolOfInterest( i, j );
						_line_BonusSymbols.SetWinningHydraSymbol( currentSymbol );
						
						symbolsForHighlight.Add( currentSymbol );
					}
				}
			}
			_line_BonusSymbols.winningSymbolCount = symbolsForHighlight.Size();
			_line_BonusSymbols.SetSymbolsInPayline( symbolsForHighlight );
			_line_BonusSymbols.iReelSet = reelSet.GetReelSetID();
			
			reelSet.AddWinningLine( _line_BonusSymbols );
			
			bonusInfo.line = _line_BonusSymbols;
		}
		
		/// <summary>
		/// After payout in free games: LMA ends when no spins remain. Boom Box ends when no spins
		/// remain or spin 25 is reached, unless a +1 bonus is pending this spin; otherwise a
		/// requested multiplier switch is queued and the request cleared.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			if ( IsDoingFreeSpins )
			{
				if ( _iCurrentReelSet == 1 )
				{
					if ( m_iNumberOfFreeSpins == 0 )
					{
						AddTransOutBonusToQueue( theQueue );
					}
				}
				else if ( _iCurrentReelSet == 2 )
				{
					if ( ( m_iNumberOfFreeSpins == 0 || _iBoomBoxSpinCount == 25 ) && !_bShouldDoPlusOneFreeSpinsBonus )
					{
						AddTransOutBonusToQueue( theQueue );
					}
					else if ( _bBoomBoxSwitchMultiplierNextSpin )
					{
						_bBoomBoxDidSwitchMultiplier = true;
						AddBonusToQueue( _bonus_BoomBoxSwitchMultiplier, theQueue );
						_bBoomBoxSwitchMultiplierNextSpin = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Turns on big-win handling, marks the free-game exit for HandleWinningSpin and the next
		/// reset, and queues the transition out with the current bet and reel set.
		/// </summary>
		private void AddTransOutBonusToQueue( PhantomArrayList< BonusInformation > theQueue )
		{
			( pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations ).CanDoBigWin = true;

			bLeavingFreeSpins = true;
			_bonus_FreeGamesTransOut.BetPerLine = m_iBetPerLine;
			_bonus_FreeGamesTransOut.CurrentReelSet = GetCurrentReelSet();
			AddBonusToQueue( _bonus_FreeGamesTransOut, theQueue );
		}
		
		/// <summary>
		/// The top bonus on the stack must be one of this game's bonus types, because the cast
		/// result is used without a check.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			( m_CurrentBonusStack.Last() as MichaelJacksonIconLeaveMeAloneBonus ).InitBonus();
		}

		/// <summary>
		/// Updates the top bonus and calls CheckPayoutStatus on every update while that bonus
		/// reports complete.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			MichaelJacksonIconLeaveMeAloneBonus currentBonus = m_CurrentBonusStack[ m_CurrentBonusStack.Size() - 1 ] as MichaelJacksonIconLeaveMeAloneBonus;
			currentBonus.UpdateBonus();
			EndBonusIfComplete( currentBonus );
		}
		
		private void EndBonusIfComplete( MichaelJacksonIconLeaveMeAloneBonus bonus )
		{
			if ( bonus.IsBonusComplete )
			{
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Stops the jackpot pulse and resets its flags when payline cycling ends.
		/// </summary>
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			
			if ( _bBlinkJackpotText )
			{
				_bBlinkJackpotText = false;
				_bIsJackpotPulsing = false;
				_sprite_Jackpot_Font.EndPulseFade( 1.0f );
			}
		}
		
		/// <summary>
		/// In the base game, at bangup index 3 or higher, may cut the celebration short with its
		/// stinger.
		/// </summary>
		public override void AwardRemainingCredits()
		{
			base.AwardRemainingCredits();
			
			if ( !IsDoingFreeSpins && ( ( pSlotCelebrationManager as MichaelJacksonIconLeaveMeAloneSlotCelebrations ).GetBangupSampleIndex() >= 3 ) )
			{
				PlayBangupStingerIfNecessary();
			}
		}
		
		/// <summary>
		/// Finds the first celebration sample that is playing. If it is earlier than its cutoff
		/// (35114 ms for sample 0, 44879 ms for sample 1), it plays the matching stinger and fades
		/// the sample out over 300 ms. The search stops at the first playing sample either way.
		/// </summary>
		private void PlayBangupStingerIfNecessary()
		{
			float[] timeToPlayStinger = { 35114f , 44879f };
			PhantomSample celebrationSample;
			
			for ( int i = 0; i < _assetMap_Game._samples_Celebrations.Length; ++i )
			{
				celebrationSample = _assetMap_Game._samples_Celebrations[ i ];
				if ( celebrationSample.IsPlaying() )
				{
					if ( celebrationSample.GetCurrentPosMS() < timeToPlayStinger[ i ] ) 
					{
						if ( _assetMap_Game._samples_CelebrationStingers[ i ] != null )
						{
							_assetMap_Game._samples_CelebrationStingers[ i ].Play();
						}
						_sprite_SoundHandler.QueueFadeOutSound( Time, 300, celebrationSample, false );
					}
					
					break;
				}
			}
		}

		/// <summary>
		/// The transition out of free spins takes no time here; the trans-out bonus handles that
		/// step.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0;
		}

		/// <summary>
		/// Advances all sprites and bonuses that are updated here. Set-specific sprites are updated
		/// only while their set is active. This method also restarts the logo loop, re-queues the
		/// LMA light rotation, lowers the base music when the ambient timer finishes and runs the
		/// mid-spin bonus.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			
			_sprite_SoundHandler.Update();
			
			_sprite_BaseReelFrame.Update();
			
			_sprite_BaseReelFrame_Ext.Update();
			
			for ( int i = 0; i < 3; i++ )
			{
				_sprite_BonusSymLandingAecomp[ i ].Update();
			}

			_sprite_BaseMeter.Update();
			
			_sprite_BaseLogo.Update();
			// In the base set, the logo restarts when its queue empties, including the one-second
			// pause.
			if ( _iCurrentReelSet == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_SET_TYPE.TALL_LOGO && _sprite_BaseLogo.ActionsComplete() )
			{
				_sprite_BaseLogo.QueueStartAnimation( CurrentTime );
				_sprite_BaseLogo.QueueDummyAction( CurrentTime + _sprite_BaseLogo.GetAnimatingAEComp().GetAnimationDuration( -1, -1, -1.0f ) + 1000 );
			}
			else if ( _iCurrentReelSet == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_SET_TYPE.LMA )
			{
				_sprite_LeaveMeAloneReelFrame.Update();
				if ( _sprite_LeaveMeAloneMovie != null )
				{
					_sprite_LeaveMeAloneMovie.Update();
				}
				_sprite_LeaveMeAloneMovieStill.Update();
				_sprite_LeaveMeAloneMovieStillAlpha.Update();

				_sprites_LeaveMeAloneLightsForFish[ 0 ].Update();
				_sprites_LeaveMeAloneLightsForFish[ 1 ].Update();

				// The rotation is re-queued only while the lights are at their shown fade level
				// and idle. SwitchReelSets fades them to 0 when leaving LMA, which stops the loop.
				if ( ( _sprites_LeaveMeAloneLightsForFish[ 1 ].GetFadeLevel() == (MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_FADE_LEVEL) ) && ( _sprites_LeaveMeAloneLightsForFish[ 1 ].ActionsComplete() ) )
				{
					_sprites_LeaveMeAloneLightsForFish[ 0 ].QueueRotation( CurrentTime, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_TIME, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_END, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_START );
					_sprites_LeaveMeAloneLightsForFish[ 1 ].QueueRotation( CurrentTime, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_TIME, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_START, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_END );
					_sprites_LeaveMeAloneLightsForFish[ 1 ].QueueDummyAction( CurrentTime + MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_TIME );
				}
			}
			else if ( _iCurrentReelSet == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_SET_TYPE.BOOM_BOX )
			{
				_bonus_BoomBoxSwitchMultiplier.UpdateBonusGameObjects();
				
				_sprite_BoomBoxBKG.Update();
				_sprite_BoomBoxReelFrame.Update();
				_sprite_BoomBoxScrubTexture.Update();
				_sprite_BoomBoxScrubBarTexture.Update();
				_sprite_BoomBoxSpeakerParticle.Update();
				_sprite_BoomBoxSpeakerAEComp.Update();
				_sprite_BoomBoxDiscoParticle.Update();
				_sprite_BoomBoxTotalNumberOfSpinsText.Update();
				_sprite_BoomBoxSpinCountText.Update();
				
				for ( int i = 0; i < _sprites_BoomBoxMultipliers.Length; i++ )
				{
					_sprites_BoomBoxMultipliers[ i ].Update();
				}
				
				foreach( int key in _dict_ReelIdToBoomBoxPlusOneAnim.Keys )
				{
					_dict_ReelIdToBoomBoxPlusOneAnim[ key ].Update();
				}
			}
			
			_sprite_AmbientMusicTimer.Update();
			// Lowers the base music once after the wait following a spin, and never during free
			// games.
			if ( !IsDoingFreeSpins && _bDummyActionQueued && _sprite_AmbientMusicTimer.ActionsComplete() )
			{
				_bDummyActionQueued = false;
				_assetMap_Game._sample_MJ3_BG_ReelSpin.SetFade( MichaelJacksonIconLeaveMeAloneSlotSoundEnums.TIME_TO_LOWER_BASE_AMBIENT_AFTER_WIN, _assetMap_Game._sample_MJ3_BG_ReelSpin.GetVolume(), 0 );
			}
			
			// The mid-spin bonus is updated until it reports complete; clearing the flag then
			// allows skill stop again.
			if ( _bDoingMidSpinBonus )
			{
				_currentBonus.UpdateBonus();
				if ( _currentBonus.IsBonusComplete )
				{
					_bDoingMidSpinBonus = false;
				}
			}
			
			if ( _bDoingWheelBonus )
			{
				_bonus_Wheel.UpdateBonusGameObjects();
				_bonus_FreeGamesTransIn.UpdateBonusGameObjects();
			}
			
			if ( _bDoingPickem )
			{
				_bonus_PickemCredits.UpdateBonusGameObjects();
			}
			
			_sprite_BaseBKG.Update();
			_sprite_BaseBKG_Ext.Update();
			
			_sprite_LeaveMeAloneBKG.Update();
			_sprite_WildLandingParticle.Update();
			_sprite_EQBurstParticleForSwitchingToNormalReelSet.Update();
			_sprite_LeftReelsDimmingBlackBox.Update();
			_sprite_RightReelsDimmingBlackBox.Update();
			_sprite_WildFeatureAnticipation.Update();
			_sprite_PreCogMovie.Update();
			_sprite_PreCogParticle.Update();
			_sprite_Jackpot_Font.Update();
			_bonus_FreeGamesTransOut.Update();
		}
		
		/// <summary>
		/// Draws the reel backplates from back to front. In the Boom Box set, the scrub bar is
		/// clipped to the growing rectangle so only the covered part shows.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			
			_sprite_BaseBKG.Draw();
			_sprite_BaseBKG_Ext.Draw();
			
			if ( _iCurrentReelSet == 2 )
			{
				_sprite_BoomBoxBKG.Draw();
				DrawUtils.SetClipRect( _rect_BoomBoxScrubBarClipRect );
				_sprite_BoomBoxScrubBarTexture.Draw();
				DrawUtils.UnSetClipRect();
				for ( int i = 0; i < _sprites_BoomBoxMultipliers.Length; i++ )
				{
					_sprites_BoomBoxMultipliers[ i ].Draw();
				}
				_sprite_BoomBoxScrubTexture.Draw();
				_sprite_BoomBoxTotalNumberOfSpinsText.Draw();
				_sprite_BoomBoxSpinCountText.Draw();
			}
		}
		
		/// <summary>
		/// Draws what sits behind the symbols: the meter, the jackpot text and, in LMA, the frame,
		/// the movie and the full-reel wilds. Wilds for the first two reels are drawn under the
		/// alpha still and wilds for the last two over it. The bonus landing effects are clipped to
		/// coordinate rectangle 144.
		/// </summary>
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			
			_sprite_BaseMeter.Draw();
			_sprite_Jackpot_Font.Draw();
			
			if ( _iCurrentReelSet == 1 )
			{
				_sprite_LeaveMeAloneReelFrame.Draw();
				_sprite_LeaveMeAloneMovieStill.Draw();

				if ( _sprite_LeaveMeAloneMovie != null )
				{
					_sprite_LeaveMeAloneMovie.Draw();
				}
				
				DrawUtils.SetClipRect( _rect_LeaveMeAloneSymbolAnimClipRect );
				_bonus_LMAWildPlacement.RenderFullReelWildsFirstTwoReels();
				DrawUtils.UnSetClipRect();
				_sprite_LeaveMeAloneMovieStillAlpha.Draw();
				DrawUtils.SetClipRect( _rect_LeaveMeAloneSymbolAnimClipRect );
				_bonus_LMAWildPlacement.RenderFullReelWildsLastTwoReels();
				DrawUtils.UnSetClipRect();
			}

			PhantomRect wildLandingClipRect = _assetMap_Game.Coords.GetRect(144);
			DrawUtils.SetClipRect( wildLandingClipRect );
			for ( int i = 0; i < 3; i++ )
			{
				_sprite_BonusSymLandingAecomp[ i ].Draw();
			}
			DrawUtils.UnSetClipRect();
		}
		
		/// <summary>
		/// Each dimming box is clipped to its own pair of reels, so reel 2 stays undimmed during
		/// the anticipation. Frames and the wild landing effect are drawn on top.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			DrawUtils.SetClipRect( _rect_LeftReelsDimmingRect );
			_sprite_LeftReelsDimmingBlackBox.Draw();
			DrawUtils.UnSetClipRect();
			
			DrawUtils.SetClipRect( _rect_RightReelsDimmingRect );
			_sprite_RightReelsDimmingBlackBox.Draw();
			DrawUtils.UnSetClipRect();
			
			_sprite_WildFeatureAnticipation.Draw();
			_sprite_BaseReelFrame.Draw();
			_sprite_BaseReelFrame_Ext.Draw();
			
			_sprite_WildLandingParticle.Draw();
		}
		
		/// <summary>
		/// Draws overlays for the active free-game set, then the logo, the wheel-related bonuses
		/// while a wheel is running, the wild features, the pre-spin movie and the transition out,
		/// in that order.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			if ( _iCurrentReelSet == 1 )
			{
				_bonus_LMAWildPlacement.RenderGameOverlay();
				
				_sprite_LeaveMeAloneBKG.Draw();
				
				_sprites_LeaveMeAloneLightsForFish[ 0 ].Draw();
				_sprites_LeaveMeAloneLightsForFish[ 1 ].Draw();
			}
			else if ( _iCurrentReelSet == 2 )
			{
				_sprite_BoomBoxDiscoParticle.Draw();
				foreach( int key in _dict_ReelIdToBoomBoxPlusOneAnim.Keys )
				{
					_dict_ReelIdToBoomBoxPlusOneAnim[ key ].Draw();
				}
				
				_bonus_BoomBoxSwitchMultiplier.RenderBlackBackground();
				_sprite_BoomBoxSpeakerAEComp.Draw();
				_sprite_BoomBoxSpeakerParticle.Draw();
				_sprite_BoomBoxReelFrame.Draw();
				_bonus_BoomBoxPlusOneFreeGame.Draw();
				_bonus_BoomBoxSwitchMultiplier.Draw();
			}
			
			_sprite_BaseLogo.Draw();
			
			if ( _bDoingWheelBonus )
			{
				_bonus_Wheel.Draw();
				_bonus_CreditsTransIn.Draw();
				_bonus_PickemCredits.Draw();
				_bonus_FreeGamesTransIn.Draw();
			}
			
			if ( _bDoingEqualizerThisSpin )
			{
				_bonus_Equalizer.Draw();
			}
			
			if ( _bDoingBadWildsThisSpin )
			{
				_bonus_BadWilds.Draw();
			}
			
			_sprite_PreCogMovie.Draw();
			_sprite_PreCogParticle.Draw();
			_sprite_EQBurstParticleForSwitchingToNormalReelSet.Draw();
			_bonus_FreeGamesTransOut.Draw();
		}
		
		/// <summary>
		/// Draws the game layers under the bonus round so the reels stay visible.
		/// </summary>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}
		
		/// <summary>
		/// Wheel delegate that shows the BONUS symbols on reels 1–3 again and clears the landing
		/// effects. It relies on all three reels showing BONUS, which is what triggers the wheel.
		/// </summary>
		private void HandleBonusSymbolAnimation()
		{
			MichaelJacksonIconLeaveMeAloneReelSet reelSet = GetCurrentReelSet();
			for ( int iReelID = 1; iReelID <= 3; iReelID++ )
			{
				MichaelJacksonIconLeaveMeAloneSlotReel reel = reelSet.GetReel( iReelID ) as MichaelJacksonIconLeaveMeAloneSlotReel;
				int iRow = GetSymbolRow( reelSet, iReelID, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_ID.BONUS );
				HydraSymbol symbol = reel.GetReelSymbol( iRow );
				symbol.SetVisibility( true );
			}
			
			ClearBonusSymbolAnimation();
		}
		
		private void SetWheelWinAmount()
		{
			lWheelCreditWinAmount = _prize_WheelPrize.iPrizeValue * m_iBetPerLine * _iPickemMultiplier;
			m_i64BonusWinAmount = lWheelCreditWinAmount;
		}
		
		/// <summary>
		/// Hands control to another reel set: the old one stops being active, visible and reporting
		/// lines, and the new one starts. Going back to the base set restores the base visuals and
		/// hides all LMA and Boom Box art. The LMA and Boom Box sets randomize their reels, show
		/// their art and set their clip rectangle.
		/// </summary>
		private void SwitchReelSets( int nNextReelSet )
		{
			pListReelSets[ _iCurrentReelSet ].SetIsActive( false );
			pListReelSets[ _iCurrentReelSet ].SetIsVisible( false );
			pListReelSets[ _iCurrentReelSet ].SetDoBroadcastLineInfo( false );
			
			pListReelSets[ nNextReelSet ].SetIsActive( true );
			pListReelSets[ nNextReelSet ].SetIsVisible( true );
			pListReelSets[ nNextReelSet ].SetDoBroadcastLineInfo( true );
			
			if ( nNextReelSet == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_SET_TYPE.TALL_LOGO )
			{
				TurnOnBaseAnimations();
				
				_sprite_LeaveMeAloneBKG.SetFadeLevel( 0 );
				_sprite_LeaveMeAloneBKG.StopAnimation();
				
				_sprites_LeaveMeAloneLightsForFish[ 0 ].SetFadeLevel( 0 );
				_sprites_LeaveMeAloneLightsForFish[ 0 ].ClearActionsQueue();
				_sprites_LeaveMeAloneLightsForFish[ 0 ].SetRotation( 0 );
				_sprites_LeaveMeAloneLightsForFish[ 1 ].SetFadeLevel( 0 );
				_sprites_LeaveMeAloneLightsForFish[ 1 ].ClearActionsQueue();
				_sprites_LeaveMeAloneLightsForFish[ 1 ].SetRotation( 0 );
				
				_sprite_LeaveMeAloneReelFrame.SetFadeLevel( 0 );
				_sprite_LeaveMeAloneMovieStill.SetFadeLevel( 0 );
				_sprite_LeaveMeAloneMovieStillAlpha.SetFadeLevel( 0 );
				
				_sprite_BoomBoxBKG.SetFadeLevel( 0 );
				_sprite_BoomBoxReelFrame.SetFadeLevel( 0 );
				_sprite_BoomBoxScrubBarTexture.SetFadeLevel( 0 );
				_sprite_BoomBoxScrubTexture.SetMidPosition( _assetMap_Game.Coords.GetMidPoint( 64 ) );
				_sprite_BoomBoxScrubTexture.SetFadeLevel( 0 );
				_sprite_BoomBoxSpeakerAEComp.SetFadeLevel( 0 );
				_sprite_BoomBoxSpeakerParticle.StopAnimation();
				_sprite_BoomBoxSpeakerParticle.KillParticles();
				_sprite_BoomBoxDiscoParticle.StopAnimation();
				_sprite_BoomBoxTotalNumberOfSpinsText.SetFadeLevel( 0 );
				_sprite_BoomBoxSpinCountText.SetFadeLevel( 0 );
				
				( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).ClipRect = _rect_BaseSymbolAnimClipRect;
			}
			else
			{
				pListReelSets[ nNextReelSet ].RandomizeReels();
				if ( nNextReelSet == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_SET_TYPE.LMA )
				{
					_sprite_LeaveMeAloneBKG.SetFadeLevel( 1.0f );
					_sprite_LeaveMeAloneBKG.StartAnimation();
					
					_sprites_LeaveMeAloneLightsForFish[ 0 ].SetFadeLevel( MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_FADE_LEVEL );
					_sprites_LeaveMeAloneLightsForFish[ 0 ].QueueRotation( CurrentTime, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_TIME, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_END, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_START );
					_sprites_LeaveMeAloneLightsForFish[ 1 ].SetFadeLevel( MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_FADE_LEVEL );
					_sprites_LeaveMeAloneLightsForFish[ 1 ].QueueRotation( CurrentTime, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_TIME, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_START, MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_END );
					_sprites_LeaveMeAloneLightsForFish[ 1 ].QueueDummyAction( CurrentTime + MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums.LIGHTS_FOR_GOLDFISH_ROTATIONAL_TIME );
					
					_sprite_LeaveMeAloneReelFrame.SetFadeLevel( 1.0f );
					
					( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).ClipRect = _rect_LeaveMeAloneSymbolAnimClipRect;
				}
				else if ( nNextReelSet == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_SET_TYPE.BOOM_BOX )
				{
					_sprite_BoomBoxBKG.SetFadeLevel( 1.0f );
					_sprite_BoomBoxReelFrame.SetFadeLevel( 1.0f );
					_sprite_BoomBoxScrubBarTexture.SetFadeLevel( 1.0f );
					_sprite_BoomBoxScrubTexture.SetFadeLevel( 1.0f );
					_sprite_BoomBoxSpeakerAEComp.SetFadeLevel( 1.0f );
					_sprite_BoomBoxSpeakerAEComp.StartAnimation();
					_sprite_BoomBoxSpeakerParticle.StartAnimation();
					_sprite_BoomBoxDiscoParticle.StartAnimation();
					_sprite_BoomBoxTotalNumberOfSpinsText.SetFadeLevel( 1.0f );
					_sprite_BoomBoxSpinCountText.SetFadeLevel( 1.0f );
					foreach ( PhantomSprite sprite in _sprites_BoomBoxMultipliers )
					{
						sprite.SetFadeLevel( 0 );
					}
					// All multiplier graphics are hidden, then stage 0 is shown.
					_sprites_BoomBoxMultipliers[ 0 ].SetFadeLevel( 1.0f );
					
					( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).ClipRect = _rect_BoomBoxSymbolAnimClipRect;
				}
			}
			
			// The index and the renderer's reel set are updated last, after the visuals of the new
			// set are in place.
			_iCurrentReelSet = nNextReelSet;
			( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).CurrentReelSet = _iCurrentReelSet;
		}
		
		/// <summary>
		/// Shows the base visuals and restarts the logo loop with its one-second pause.
		/// </summary>
		private void TurnOnBaseAnimations()
		{
			_sprite_BaseBKG.SetFadeLevel( 1.0f );
			_sprite_Jackpot_Font.SetFadeLevel( 1.0f );
			_sprite_BaseReelFrame.SetFadeLevel( 1.0f );
			_sprite_BaseMeter.SetFadeLevel( 1.0f );
			
			float fStartTime = CurrentTime;
			_sprite_BaseLogo.SetFadeLevel( 1.0f );
			_sprite_BaseLogo.QueueStartAnimation( fStartTime );
			_sprite_BaseLogo.QueueDummyAction( fStartTime + _sprite_BaseLogo.GetAnimatingAEComp().GetAnimationDuration( -1, -1, -1.0f ) + 1000 );
		}
		
		/// <summary>
		/// Hides the base visuals and stops the logo; it is called by the wheel bonus.
		/// </summary>
		private void TurnOffBaseAnimations()
		{
			_sprite_BaseBKG.SetFadeLevel( 0 );
			_sprite_Jackpot_Font.SetFadeLevel( 0 );
			_sprite_BaseReelFrame.SetFadeLevel( 0 );
			_sprite_BaseMeter.SetFadeLevel( 0 );
			
			_sprite_BaseLogo.SetFadeLevel( 0 );
			_sprite_BaseLogo.StopAnimation();
		}
		
		private void ResetBonusSymAnimationDictionary()
		{
			for ( int i = 1; i <= 3; i++ )
			{
				_dict_ReelIDToShouldBonusSymAnimate[ i ] = false;
			}
		}
		
		/// <summary>
		/// Scans ITERATIONS_TALL rows starting at the reel's first rendered row and returns the
		/// last row that shows the symbol, or -1 if none does.
		/// </summary>
		private int GetSymbolRow( MichaelJacksonIconLeaveMeAloneReelSet reelSet, int iReelID, int iSymID )
		{
			int firstRow = reelSet.GetReel( iReelID ).FirstRenderedRow;
			int iRow, rowID = -1;
			for ( iRow = firstRow; iRow < firstRow + MichaelJacksonIconLeaveMeAloneSlotEnums.ITERATIONS_TALL; iRow++ )
			{
				if ( reelSet.GetHydraSymbolImage( iReelID, iRow ).GetIndex() == iSymID )
				{
					rowID = iRow;
				}
			}
			
			return rowID;
		}
		
		/// <summary>
		/// The cast result is not checked; pListReelSets holds only this game's reel sets, built in
		/// InitReelSet.
		/// </summary>
		private MichaelJacksonIconLeaveMeAloneReelSet GetCurrentReelSet()
		{
			return pListReelSets[ _iCurrentReelSet ] as MichaelJacksonIconLeaveMeAloneReelSet;
		}
		
		private PhantomPoint GetScreenCenter()
		{
			return _point_CenterScreen;
		}

		/// <summary>
		/// Adds the custom cheat buttons. The toggle buttons' text color shows whether they are on.
		/// It also registers the free-spin trigger positions and the pickem menus.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			_bCHEATShowingTallReels = false;
			
			pCheatWindow.AddCustomCheat( "Kill Free Spins", CheatKillFreeSpins, true );
			pCheatWindow.AddCustomCheat( "Kill Bankroll", CheatKillBankRoll, true );
			pCheatWindow.AddCustomCheat( "Big Win Coins", CheatBigWinCoins, true );
			pCheatWindow.AddCustomCheat( "Big Win Gems", CheatBigWinGems, true );
			pCheatWindow.AddCustomCheat( "Trigger Bad Wild", CheatBadWild, true );
			_iBadWildWindowCheatID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor( _iBadWildWindowCheatID, false );
			pCheatWindow.AddCustomCheat( "Trigger EQ Wild", CheatEQWild, true );
			_iEQWindowCheatID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor( _iEQWindowCheatID, false );
			pCheatWindow.AddCustomCheat( "Show Tall Reels", CheatShowTallReels, false );
			_iCHEATShowingTallReelsCheatButtonId = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor( _iCHEATShowingTallReelsCheatButtonId, _bCHEATShowingTallReels );
			pCheatWindow.AddCustomCheat( "Force Pickem", CheatForcePickem, false );
			_bCHEATForcePickem = false;
			_iCHEATForcePickemCheatButtonId = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor( _iCHEATForcePickemCheatButtonId, _bCHEATForcePickem );

			GenerateFreeSpinsCheatingTrigger();
			InitPickemMenu();
		}
		
		/// <summary>
		/// Builds three pickem cheat windows. In each, the first two buttons are labels and are
		/// inactive, so a button ID minus 2 gives the wheel stop, bad-wild bin or bucket. In the
		/// credit window, buttons 12–14 hold the prize slots and 15 is Reset. Prev, Next, Set and
		/// Clear are shared navigation buttons.
		/// </summary>
		private void InitPickemMenu()
		{
			_iCheatPickemFirstActiveButtonID = 2;
			
			_sWheelCheatText = new string[]{ "Wheel Stops", string.Empty, "Jackpot", "200", "Boom Box", "1000", "400", "Boom Box", "750", "500", "Leave me alone", "300" };
			_iCheatWheelStop = -1;
			pCheatWindow.AddPickemCheatWindow();
			for ( int i = 0; i < _sWheelCheatText.Length; i++ ) 
			{
				pCheatWindow.AddPickemCheatButton( _sWheelCheatText[i], WheelPickem, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.WHEEL, false );
				if ( i < _iCheatPickemFirstActiveButtonID )
				{
					pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.WHEEL, i, false );
				}
			}
			
			_strings_BadWildsCheatText = new string[]{ "Bad Wild", string.Empty, "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18" };
			_iBadWildCheatBin = -1;
			pCheatWindow.AddPickemCheatWindow();
			for ( int i = 0; i < _strings_BadWildsCheatText.Length; i++ )
			{
				pCheatWindow.AddPickemCheatButton( _strings_BadWildsCheatText[i], BadWildPickem, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.BAD_WILD, false );
				if ( i < _iCheatPickemFirstActiveButtonID )
				{
					pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.BAD_WILD, i, false );
				}
			}
			
			_bCheatCreditPickemPrizeSelected = false;
			_iCheatPickemBucketID = -1;
			_sPickemCheatText = new string[] { "Credit pickem", "Select bucket", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", string.Empty, string.Empty, string.Empty, "Reset" };
			_iCheatCreditPickemFirstPrizeButtonID = 12;
			_iCheatCreditPickemResetButtonID = 15;
			pCheatWindow.AddPickemCheatWindow();
			for ( int i = 0; i < _sPickemCheatText.Length; i++ )
			{
				if ( i < _iCheatCreditPickemFirstPrizeButtonID )
				{
					pCheatWindow.AddPickemCheatButton( _sPickemCheatText[ i ], CreditPickemBucket, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, false );
					
					//first row is text; second row is always inactive
					if ( i < _iCheatPickemFirstActiveButtonID )
					{
						pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i, false );
					}
				}
				else if ( i < _iCheatCreditPickemResetButtonID )
				{
					pCheatWindow.AddPickemCheatButton( _sPickemCheatText[ i ], CreditPickemPrize, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, false );
					pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i, false );
				}
				else
				{
					pCheatWindow.AddPickemCheatButton( _sPickemCheatText[ i ], ResetPickem, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, false );
				}
			}

			pCheatWindow.AddPickemCheatButton( "Prev", Prev, -1, true );
			pCheatWindow.AddPickemCheatButton( "Next", Next, -1 , true );
			pCheatWindow.AddPickemCheatButton( "Set", Set, -1, true );
			pCheatWindow.AddPickemCheatButton( "Clear", Remove, -1, true );
		}
		
		/// <summary>
		/// Puts the clicked prize first and keeps the other two in order. Example: bucket prizes
		/// [A, B, C] and button 13 give index 1, so the sorted list is [B, A, C]. The clicked slot
		/// is greyed out.
		/// </summary>
		private void CreditPickemPrize( ButtonEvent e )
		{
			int iButtonId = e.eventID;
			_prizelist_CopiedPickemPrizes = _prizelist_CheatPickemPrizes.Clone();
			int iPrizeIdx = iButtonId - _iCheatCreditPickemFirstPrizeButtonID;
			
			for ( int i = _iCheatCreditPickemFirstPrizeButtonID; i < _iCheatCreditPickemResetButtonID; ++i )
			{
				pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i, true );
			}
			
			pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, iButtonId, false );
			_prizelist_CheatSortedPrizes.Clear();
			_prizelist_CheatSortedPrizes.Add( _prizelist_CopiedPickemPrizes.prizes[ iPrizeIdx ] );
			_prizelist_CopiedPickemPrizes.prizes.RemoveAt( iPrizeIdx );
			_prizelist_CheatSortedPrizes.Add( _prizelist_CopiedPickemPrizes.prizes[ 0 ] );
			_prizelist_CheatSortedPrizes.Add( _prizelist_CopiedPickemPrizes.prizes[ 1 ] );
			
			_bCheatCreditPickemPrizeSelected = true;
		}
		
		/// <summary>
		/// Selects a bucket: button 5 gives bucket 3. The bucket's prizes fill the prize slots,
		/// labelled "NX" for values above 1, "LMA" for 1 and "BoomBox" for 0 or below.
		/// </summary>
		private void CreditPickemBucket( ButtonEvent e )
		{
			int iButtonId = e.eventID;
			_iCheatPickemBucketID = iButtonId - _iCheatPickemFirstActiveButtonID;
			
			for ( int i = _iCheatPickemFirstActiveButtonID; i < _sPickemCheatText.Length; ++i )
			{
				pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i, true );
			}
			
			_prizelist_CheatPickemPrizes = ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetPrizeListForBucket( _iCheatPickemBucketID );
			for ( int i = 0; i < _prizelist_CheatPickemPrizes.prizes.Count; ++i )
			{
				PhantomPrize prize = _prizelist_CheatPickemPrizes.prizes[ i ];
				
				if ( prize.iPrizeValue > 1 )
				{
					pCheatWindow.SetPickemButtonText( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i + _iCheatCreditPickemFirstPrizeButtonID, prize.iPrizeValue + "X" );
				}
				else if ( prize.iPrizeValue == 1 )
				{
					pCheatWindow.SetPickemButtonText( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i + _iCheatCreditPickemFirstPrizeButtonID, "LMA" );
				}
				else
				{
					pCheatWindow.SetPickemButtonText( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i + _iCheatCreditPickemFirstPrizeButtonID, "BoomBox" );
				}
			}
			
			pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, iButtonId, false );
		}
		
		/// <summary>
		/// Clears the bucket and prize choices, tells the math model to drop both cheats and
		/// restores the buttons to their starting state.
		/// </summary>
		private void ResetPickem( ButtonEvent e )
		{
			_bCheatCreditPickemPrizeSelected = false;
			_iCheatPickemBucketID = -1;
			_prizelist_CheatSortedPrizes.Clear();
			( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetCheatedPrizeList( _bCheatCreditPickemPrizeSelected, _prizelist_CheatSortedPrizes );
			( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetCheatSecondChanceBucket( false, _iCheatPickemBucketID );
			
			for ( int i = _iCheatPickemFirstActiveButtonID; i < _sPickemCheatText.Length; ++i )
			{
				if ( i < _iCheatCreditPickemFirstPrizeButtonID )
				{
					pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i, true );
				}
				else if ( i < _iCheatCreditPickemResetButtonID )
				{
					pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i, false );
					pCheatWindow.SetPickemButtonText( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i, string.Empty );
				}
			}
		}
		
		/// <summary>
		/// Stores the chosen wheel stop (button ID - 2) and greys out only the clicked button.
		/// </summary>
		private void WheelPickem( ButtonEvent e )
		{
			int iButtonId = e.eventID;
			_iCheatWheelStop = iButtonId - _iCheatPickemFirstActiveButtonID;
			
			for ( int i = _iCheatPickemFirstActiveButtonID; i < _sWheelCheatText.Length; ++i )
			{
				pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.WHEEL, i, true );
			}
			
			pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.WHEEL, iButtonId, false );
		}
		
		/// <summary>
		/// Stores the chosen bad-wild bin (button ID - 2) and greys out only the clicked button.
		/// </summary>
		private void BadWildPickem( ButtonEvent e )
		{
			int iButtonId = e.eventID;
			_iBadWildCheatBin = iButtonId - 2;
			
			for ( int i = _iCheatPickemFirstActiveButtonID; i < _strings_BadWildsCheatText.Length; ++i )
			{
				pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.BAD_WILD, i, true );
			}
			
			pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.BAD_WILD, iButtonId, false );
		}
		
		/// <summary>
		/// In the bad-wild window, clears the forced feature and its bin only if the WHITE cheat is
		/// the one on, then re-enables the bin buttons.
		/// </summary>
		protected override void Remove( ButtonEvent e )
		{
			base.Remove( e );
			
			int iActiveWindow = pCheatWindow.GetActiveWindow();
			if ( iActiveWindow == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.BAD_WILD )
			{
				if ( ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetWhichBlackOrWhiteCheatOn() == ( int )MichaelJacksonIconLeaveMeAloneMathModel.BLACK_AND_WHITE_FEATURE_TYPE.WHITE )
				{
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetBlackOrWhiteFeature( false, -1 );
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetBlackFeatureBin( -1 );
					pCheatWindow.SetCheatTextColor( _iEQWindowCheatID, false );
					pCheatWindow.SetCheatTextColor( _iBadWildWindowCheatID, false );
				}
				for ( int i = _iCheatPickemFirstActiveButtonID; i < _strings_BadWildsCheatText.Length; ++i )
				{
					pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.BAD_WILD, i, true );
				}
			}
		}
		
		/// <summary>
		/// Applies the selection in the active cheat window. Wheel: forces the stop and starts free
		/// spins. Credit pickem: forces the bucket, and the prize order if one was picked, then
		/// returns to the wheel window. Bad wild: forces feature 1 with the chosen bin and moves
		/// reel 2 to strip index 43.
		/// </summary>
		protected override void Set( ButtonEvent e )
		{
			base.Set( e );
			
			int iActiveWindow = pCheatWindow.GetActiveWindow();
			if ( iActiveWindow == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.WHEEL )
			{
				if ( _iCheatWheelStop > -1 )
				{
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetWheelCheat( true, _iCheatWheelStop );
					pCheatWindow.HidePickemCheatMenu();
					for ( int i = _iCheatPickemFirstActiveButtonID; i < _sWheelCheatText.Length; ++i )
					{
						pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.WHEEL, i, true );
					}
					pCheatWindow.HandleStartFreeSpins( e );
					_iCheatWheelStop = -1;
				}
			}
			else if ( iActiveWindow == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM )
			{
				if ( _iCheatPickemBucketID > -1 )
				{
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetCheatSecondChanceBucket( true, _iCheatPickemBucketID );
					for ( int i = _iCheatPickemFirstActiveButtonID; i < _sPickemCheatText.Length; ++i )
					{
						if ( i < _iCheatCreditPickemFirstPrizeButtonID )
						{
							pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i, true );
						}
						else if ( i < _iCheatCreditPickemResetButtonID )
						{
							pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i, false );
							pCheatWindow.SetPickemButtonText( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM, i, string.Empty );
						}
					}
					if ( _bCheatCreditPickemPrizeSelected )
					{
						( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetCheatedPrizeList( true, _prizelist_CheatSortedPrizes );
					}
					_bCheatCreditPickemPrizeSelected = false;
					_iCheatPickemBucketID = -1;
					MoveToPickemWindow( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.WHEEL );
				}
			}
			else if (  iActiveWindow == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.BAD_WILD )
			{ 
				if ( _iBadWildCheatBin > -1 && _iBadWildCheatBin <= ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.SYMBOL_CHEAT.HIGHEST )
				{
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetBlackOrWhiteFeature( true, 1 );
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetBlackFeatureBin( _iBadWildCheatBin );
					
					MichaelJacksonIconLeaveMeAloneReelSet reelSet = GetCurrentReelSet();
					CheatIndividualReel( reelSet, 43, 2 );
					
					pCheatWindow.SetCheatTextColor( _iBadWildWindowCheatID, true );
					pCheatWindow.SetCheatTextColor( _iEQWindowCheatID, false );
					pCheatWindow.HidePickemCheatMenu();
					
					for ( int i = _iCheatPickemFirstActiveButtonID; i < _strings_BadWildsCheatText.Length; ++i )
					{
						if ( i != _iBadWildCheatBin + _iCheatPickemFirstActiveButtonID )
						{
							pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.BAD_WILD, i, true );
						}
					}
					
					for ( int i = _iCheatPickemFirstActiveButtonID; i < _strings_BadWildsCheatText.Length; ++i )
					{
						pCheatWindow.SetPickemButtonActive( ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.BAD_WILD, i, true );
					}
					
					_iBadWildCheatBin = -1;
				}
			}
		}
		
		/// <summary>
		/// Registers strip positions for the free-spin trigger cheat, indexed by free-game type,
		/// reel and reel list. Only the REEL_LIST_ID.FIRST entries are set; C# initialises the
		/// other int entries to 0.
		/// </summary>
		private void GenerateFreeSpinsCheatingTrigger()
		{
			int[][][] arrFreeSpinsCheatingProbabilities = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.NUMBER_FREE_GAME_TYPES ][][];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.NUMBER_REELS ][];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.FIRST ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.MIDDLE ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.LAST ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA0 ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA1 ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.FIRST ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 32;
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.MIDDLE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 17;
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.LAST ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 32;
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA0 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 83;
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.LEAVE_ME_ALONE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA1 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 30;
			
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.NUMBER_REELS ][];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.FIRST ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.MIDDLE ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.LAST ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA0 ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA1 ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.FIRST ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 0;
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.MIDDLE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 0;
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.LAST ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 0;
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA0 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 0;
			arrFreeSpinsCheatingProbabilities[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.FREE_GAME_TYPE.BOOM_BOX ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA1 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 0;
			
			arrFreeSpinsCheatingProbabilities[ 2 ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.NUMBER_REELS ][];
			arrFreeSpinsCheatingProbabilities[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.FIRST ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.MIDDLE ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.LAST ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA0 ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA1 ] = new int[ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.NUMBER_REEL_PROB_LIST ];
			arrFreeSpinsCheatingProbabilities[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.FIRST ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 26;
			arrFreeSpinsCheatingProbabilities[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.MIDDLE ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 33;
			arrFreeSpinsCheatingProbabilities[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.LAST ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 48;
			arrFreeSpinsCheatingProbabilities[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA0 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 22;
			arrFreeSpinsCheatingProbabilities[ 2 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA1 ][ ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_LIST_ID.FIRST ] = 19;
			
			pCheatWindow.ActivateFreeSpinCheat( arrFreeSpinsCheatingProbabilities );
		}
		
		/// <summary>
		/// Leaves one free spin remaining.
		/// </summary>
		private void CheatKillFreeSpins( ButtonEvent buttonEvent )
		{
			m_iNumberOfFreeSpins = 1;
		}
		
		/// <summary>
		/// Sets the credits to exactly the maximum total bet, including the feature bet.
		/// </summary>
		private void CheatKillBankRoll( ButtonEvent buttonEvent )
		{
			m_iCredits = GetMaxTotalBetAmount( true );
		}
		
		/// <summary>
		/// In the base game, moves all five reels to fixed strip positions; in free games it does
		/// nothing. CheatBigWinGems works the same with other positions.
		/// </summary>
		private void CheatBigWinCoins( ButtonEvent e )
		{
			MichaelJacksonIconLeaveMeAloneReelSet reelSet = GetCurrentReelSet();
			if ( IsDoingFreeSpins )
			{
			}
			else
			{
				CheatIndividualReel( reelSet, 11, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.FIRST );
				CheatIndividualReel( reelSet, 0, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.MIDDLE );
				CheatIndividualReel( reelSet, 44, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.LAST );
				CheatIndividualReel( reelSet, 80, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA0 );
				CheatIndividualReel( reelSet, 33, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA1 );
			}
		}
		
		private void CheatBigWinGems( ButtonEvent e )
		{
			MichaelJacksonIconLeaveMeAloneReelSet reelSet = GetCurrentReelSet();
			if ( IsDoingFreeSpins )
			{
			}
			else
			{
				CheatIndividualReel( reelSet, 46, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.FIRST );
				CheatIndividualReel( reelSet, 53, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.MIDDLE );
				CheatIndividualReel( reelSet, 37, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.LAST );
				CheatIndividualReel( reelSet, 73, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA0 );
				CheatIndividualReel( reelSet, 20, ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.REEL_ID.EXTRA1 );
			}
		}

		/// <summary>
		/// Toggles the forced bad-wild feature. Turning it on clears any forced bin, moves reel 2
		/// to strip index 43 and forces WHITE. Turning it off clears the feature and both button
		/// colors. It does nothing during free games.
		/// </summary>
		private void CheatBadWild( ButtonEvent e )
		{
			if ( !IsDoingFreeSpins )
			{
				if ( ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetWhichBlackOrWhiteCheatOn() == ( int )MichaelJacksonIconLeaveMeAloneMathModel.BLACK_AND_WHITE_FEATURE_TYPE.WHITE )
				{
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetBlackOrWhiteFeature( false, -1 );
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetBlackFeatureBin( -1 );
					pCheatWindow.SetCheatTextColor( _iEQWindowCheatID, false );
					pCheatWindow.SetCheatTextColor( _iBadWildWindowCheatID, false );
				}
				else
				{
					pCheatWindow.SetCheatTextColor( _iBadWildWindowCheatID, true );
					pCheatWindow.SetCheatTextColor( _iEQWindowCheatID, false );
					
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetBlackFeatureBin( -1 );
					MichaelJacksonIconLeaveMeAloneReelSet reelSet = GetCurrentReelSet();
					CheatIndividualReel( reelSet, 43, 2 );
					
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetBlackOrWhiteFeature( true, ( int ) MichaelJacksonIconLeaveMeAloneMathModel.BLACK_AND_WHITE_FEATURE_TYPE.WHITE );
				}
			}
		}
		
		/// <summary>
		/// Toggles the forced equalizer feature (BLACK) in the same way as CheatBadWild, but leaves
		/// the bin untouched.
		/// </summary>
		private void CheatEQWild( ButtonEvent e )
		{
			if ( !IsDoingFreeSpins )
			{
				if ( ( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).GetWhichBlackOrWhiteCheatOn() == ( int )MichaelJacksonIconLeaveMeAloneMathModel.BLACK_AND_WHITE_FEATURE_TYPE.BLACK )
				{
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetBlackOrWhiteFeature( false, -1 );
					pCheatWindow.SetCheatTextColor( _iEQWindowCheatID, false );
					pCheatWindow.SetCheatTextColor( _iBadWildWindowCheatID, false );
				}
				else
				{
					pCheatWindow.SetCheatTextColor( _iEQWindowCheatID, true );
					pCheatWindow.SetCheatTextColor( _iBadWildWindowCheatID, false );
					
					MichaelJacksonIconLeaveMeAloneReelSet reelSet = GetCurrentReelSet();
					CheatIndividualReel( reelSet, 43, 2 );
					
					( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).SetBlackOrWhiteFeature( true, ( int ) MichaelJacksonIconLeaveMeAloneMathModel.BLACK_AND_WHITE_FEATURE_TYPE.BLACK );
				}
			}
		}
		
		/// <summary>
		/// Toggles the tall reel layout and hides the logo while it is shown. It does nothing
		/// during free games.
		/// </summary>
		private void CheatShowTallReels( ButtonEvent e )
		{
			if ( !IsDoingFreeSpins )
			{
				_bCHEATShowingTallReels = !_bCHEATShowingTallReels;
				pCheatWindow.SetCheatTextColor( _iCHEATShowingTallReelsCheatButtonId, _bCHEATShowingTallReels );
				
				MichaelJacksonIconLeaveMeAloneReelSet reelSet = GetCurrentReelSet();
				for ( int i = 0; i < 5; i++ )
				{
					( reelSet.GetReel( i ) as MichaelJacksonIconLeaveMeAloneSlotReel ).SetUseTallReelRect( _bCHEATShowingTallReels );
				}
				
				float fadeLevel = _bCHEATShowingTallReels ? 0 : 1.0f;
				_sprite_BaseLogo.SetFadeLevel( fadeLevel );
			}
		}
		
		private void CheatForcePickem( ButtonEvent e )
		{
			_bCHEATForcePickem = !_bCHEATForcePickem;
			pCheatWindow.SetCheatTextColor( _iCHEATForcePickemCheatButtonId, _bCHEATForcePickem );
		}
		
		/// <summary>
		/// Cheats every reel of an active set: the chosen reel goes to the given strip index and
		/// the others keep their current position. An inactive set is left unchanged.
		/// </summary>
		private void CheatIndividualReel( HydraReelSet pSet, int iReelStripIndex, int iReel )
		{
			if ( pSet.GetIsActive() )
			{
				for ( int i = 0; i < pSet.GetNumberOfReels(); i++ )
				{
					int reelStripIndex = ( iReel == i ) ? iReelStripIndex : pSet.GetReel( i ).GetReelPosition();
					pSet.GetReel( i ).SetReelPosition( reelStripIndex );
					pSet.CheatReel( i, reelStripIndex );
				}
				
				pSet.SetReelsToCheat();
			}
		}
		
		/// <summary>
		/// Counts how many steps lead from the active window to windowId, moving forward but
		/// jumping from CREDIT_PICKEM to WHEEL, and advances by that count. Example: from
		/// CREDIT_PICKEM to WHEEL, step 0 jumps to WHEEL and step 1 matches, so it advances 1.
		/// </summary>
		private void MoveToPickemWindow( int windowId )
		{
			int iActiveWindow = pCheatWindow.GetActiveWindow();
			
			for ( int i = 0; i < ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.NUMBER_WINDOWS; ++i )
			{
				if ( iActiveWindow == windowId )
				{
					pCheatWindow.AdvanceActiveWindow( i );
					break;
				}
				else if ( iActiveWindow == ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.CREDIT_PICKEM )
				{
					iActiveWindow = ( int )MichaelJacksonIconLeaveMeAloneSlotEnums.PICK_EM_CHEAT_WINDOW.WHEEL;
				}
				else
				{
					iActiveWindow++;
				}
			}
		}

		/// <summary>
		/// Copies the global cheating switch into the math model, which reads IsCheatingEnabled.
		/// </summary>
		public override void HandleToggleCheating( SlotEvent e )
		{
			base.HandleToggleCheating( e );
			if ( mathModel != null )
			{
				( mathModel as MichaelJacksonIconLeaveMeAloneMathModel ).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
	}
}
