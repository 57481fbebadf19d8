/*
 * Runs a slot game with a free-spins mode and a Ruby Link feature that locks feature symbols onto
 * a board of sub-reels, on top of OriginalIPSlotGame2015HD. The Init overrides fill the asset
 * maps, math model, symbol lists, reel sets and sprites that the rest of the class reads, so their
 * order matters: assets first, then the math model, then symbols and reels, then sprites. On each
 * spin, SetupPostSpinVariables counts bonus and feature symbols in view. HandleReelLandedEvent,
 * GetDelayTimeToStopNextReel and OnBounceFinished then use those counts to chain reel stops, add
 * anticipation and play landing sounds and overlays. The bonus-queue overrides pick which rounds
 * follow, and free-spin transitions run as a substate machine of enter and update delegates, timed
 * by dummy actions queued on empty timer sprites. UpdateGameObjects and the Render overrides tick
 * and draw every sprite each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra.RubyLink;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkCleopatrasEmpire
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class RubyLinkCleopatrasEmpireSlotGame : OriginalIPSlotGame2015HD
	{
#region Assetmaps
		/// <summary>
		/// Game-specific assets built in InitAssetBundles. The math loader, symbol tile maps,
		/// samples and compositions all come from here, so every later Init step depends on it
		/// existing.
		/// </summary>
		private RubyLinkCleopatrasEmpireAssetMap _assetMap_Game;
		/// <summary>
		/// Shared Ruby Link assets. Its Coords supply the reel rects, sub-reel board rects,
		/// paychart rect, jackpot meter positions and the symbol size used when building symbols.
		/// </summary>
		private RENNOTIA.Foundation.Slot.Hydra.RubyLink.RubyLinkAssetMap _assetMap_RubyLink;
#endregion
		
#region Symbol Lists
		/// <summary>
		/// One 28-entry symbol array per reel set, indexed by symbol id. Entry 0 is the wild, 10 is
		/// the bonus scatter, 11 to 14 are jackpot symbols and 15 to 26 are credit symbols.
		/// </summary>
		private HydraSymbol[][] _symbols_Game;
		/// <summary>
		/// Symbol array for the Ruby Link reel set. Entries 11 to 26 are the same objects as in the
		/// base-game array, not copies, so visibility changes on one show in the other.
		/// </summary>
		private HydraSymbol[] _symbols_RubyLink;
#endregion
		
#region Sprites
		//Global
		private PhantomSprite _sprite_SoundHandler;
		/// <summary>
		/// Empty sprite used only as a clock. Its queued dummy action finishing is what most bonus
		/// substates and the retrigger wait on in their update functions.
		/// </summary>
		private PhantomSprite _sprite_BonusDummyTimer;
		
		//Base Game
		private PhantomSprite _sprite_BaseBkg;
		private PhantomSprite _sprite_BaseBkgOverlay;
		private PhantomSprite _sprite_BaseReels;
		private PhantomSprite _sprite_BaseReelFrame;
		private PhantomSprite _sprite_BgBkgFishEFX;
		private PhantomSprite _sprite_BgBkgAmbient;
		/// <summary>
		/// Base-game wild overlays, indexed [reel][variant]. Variant 0 and 1 are single-cell, 2 is
		/// clipped to two cells high, and 3 is clipped to three cells high.
		/// </summary>
		private PhantomSprite[][] _sprites_WildAnims;
		/// <summary>
		/// Free-spins wild overlays, indexed [reel][variant]. Each one wraps a clone of the base
		/// variant with the same index inside the free-games wild composition.
		/// </summary>
		private PhantomSprite[][] _sprites_FGWildAnims;
		/// <summary>
		/// Wild overlays started during the current payline cycle. Only these are updated and
		/// drawn, and EndPaylineCycling stops them and empties the list.
		/// </summary>
		private List<PhantomSprite> _sprites_WildAnimsToPlay;
		/// <summary>
		/// Feature-symbol landing animations, indexed [reel][row]. Rows are 1-based here to match
		/// the reel set's row ids.
		/// </summary>
		private PhantomSprite[][] _sprites_SymbolFeatAnims;
		/// <summary>
		/// Maps a symbol id to one overlay sprite per reel. The index is the payline position, or
		/// the reel id for scatter symbols.
		/// </summary>
		private Dictionary<int, PhantomSprite[]> _dict_BaseSymbolAnims;
		/// <summary>
		/// Front particle effects for PIRATE_OF_PALACE, one per payline position, started alongside
		/// that symbol's overlay.
		/// </summary>
		private PhantomSprite[] _sprites_SymAParticles;
		/// <summary>
		/// Symbols hidden while their win overlay plays. SetSymbolsInAPaylineVisible shows them
		/// again and empties the list.
		/// </summary>
		private List<HydraSymbol> _symbols_Payline;
		/// <summary>
		/// Feature symbols hidden while their landing animation covers them.
		/// SetFeatureSymbolVisible and EndPaylineCycling make them visible again.
		/// </summary>
		private List<RENNOTIA.Foundation.Slot.Hydra.RubyLink.RubyLinkDecoratedHydraSymbol> _symbols_FeatureSymbolsThatLanded;

		//Intro
		private bool _bIsIntroClickedThrough;
		/// <summary>
		/// True from InitPostAssetVariables until UpdateGameIntro tears the intro down.
		/// UpdateGameObjects only calls UpdateGameIntro while it is set.
		/// </summary>
		private bool _bShouldUpdateIntro;
		private bool _bPlayingIntro;

		private PhantomSprite _sprite_IntroTimer;
		private PhantomSprite _sprite_IM_rubyLinkNeptunesDynasty;
		private PhantomSprite _sprite_IntroBKG;
		private PhantomSprite _sprite_IntroWave;
		private PhantomSprite _sprite_IntroBKGOverlay;
		
		//Bonus
		private PhantomPoint _point_ScreenCenter;
		/// <summary>
		/// One rect per reel from Coords. InitReelSet uses them to place reels, and anticipation
		/// effects are centred on the next reel's rect.
		/// </summary>
		private PhantomRect[] _rects_Reels;
		/// <summary>
		/// Index into pListReelSets of the set currently shown. GetCurrentReelSet reads it and
		/// SwitchReelSet changes it.
		/// </summary>
		private int _iCurrentReelSet;
		
		/// <summary>
		/// Bonus symbols that met their reel's threshold in SetupPostSpinVariables.
		/// AddPrePayBonusRoundsToQueue compares this count with NUMBER_OF_BONUS_SYMBOLS_FOR_BONUS
		/// to start or retrigger free spins.
		/// </summary>
		private int _iNumberOfBonusSymbolsLanded;
		/// <summary>
		/// Running count of bonus reels seen so far as reels stop. GetDelayTimeToStopNextReel uses
		/// it to decide on anticipation.
		/// </summary>
		private int _iNumberOfBonusSymbolsLandedSoFar;
		/// <summary>
		/// Index into _samples_BonusLanding. It advances with each bonus landing sound, so each
		/// later bonus reel plays the next sample in the array.
		/// </summary>
		private int _iNumberOfBonusSymbolsTrigSoundsPlayedSoFar;
		
		/// <summary>
		/// Total symbols with id at or above GRAND_JACPOT in view after the spin.
		/// AddPrePayBonusRoundsToQueue passes it to HasFeatureTriggered.
		/// </summary>
		private int _iNumberOfFeatureSymbolsLanded;
		/// <summary>
		/// Index into _samples_FeatureLanding during normal spins. It advances once per reel that
		/// plays a feature landing sound.
		/// </summary>
		private int _iNumberOfReelsWithFeatureSymbolsSoFar;
		/// <summary>
		/// Running total of feature symbols on the flagged reels stopped so far. It is compared
		/// against anticipation and per-reel thresholds.
		/// </summary>
		private int _iNumberOfFeatureSymbolsLandedSoFar;
		/// <summary>
		/// Feature symbols on each reel, recounted by SetupPostSpinVariables after
		/// ResetFeatureSymbolPerReelCount zeroes it.
		/// </summary>
		private int[] _ints_NumberOfFeatureSymbolsOnReel;
		/// <summary>
		/// Per-reel flag set when a bonus symbol on that reel counted toward the trigger. It drives
		/// the bonus landing effect, its sound and the bonus overlay.
		/// </summary>
		private bool[] _bools_ShouldPlayBonusLandingSoundOnReel;
		/// <summary>
		/// Per-reel flag set when the running feature total reached that reel's threshold. It
		/// selects the feature landing sound and the landing animations.
		/// </summary>
		private bool[] _bools_ShouldPlayFeatureLandingSoundOnReel;
		/// <summary>
		/// During Ruby Link respins, marks reels that already played a feature landing sound.
		/// Further locks on the same reel stay silent until UpdateBonus clears the flags.
		/// </summary>
		private bool[] _bools_HavePlayedFeatureLandingSoundOnReelThisSpin;
		/// <summary>
		/// Highest jackpot rank landed per reel, from _dict_SymbolIdToJackpotId. 0 means none; a
		/// value above 0 makes PlayJackpotSymbolLandingSound play once for the reel.
		/// </summary>
		private int[] _ints_HighestJackpotSymbolLandedOnReel;
		/// <summary>
		/// Jackpot symbol id to rank. Ids 14, 13 and 12 map to 1, 2 and 3; these are the same ids
		/// given to SetMiniMinorMajorJackpotSymbolIDs as mini, minor and major. Id 11 has no entry,
		/// so it never changes a reel's rank.
		/// </summary>
		private Dictionary<int, int> _dict_SymbolIdToJackpotId;
		
		/// <summary>
		/// Index into _samples_FeatureLanding during the Ruby Link feature. It is reset when the
		/// feature starts and after each respin settles.
		/// </summary>
		private int _iCurrentFeatureTrigSoundIndex;
		
		/// <summary>
		/// Set when a feature symbol locks while the Ruby Link feature is unfinished. UpdateBonus
		/// clears it once the bonus reaches its lock state, which triggers the per-respin sound
		/// reset only once.
		/// </summary>
		private bool _bReelsCurrentlySpinningDuringRubyLinkBonus;
		
		
		/// <summary>
		/// Reel id to the number of bonus symbols that must already have counted before a bonus on
		/// that reel counts too.
		/// </summary>
		private Dictionary<int, int> _dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound;
		/// <summary>
		/// Reel id to the minimum running feature-symbol total, including that reel, needed for its
		/// landing sound and for late-reel anticipation.
		/// </summary>
		private Dictionary<int, int> _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound;
		/// <summary>
		/// Credit symbol id to the award value shown as text on its landing animation. It is filled
		/// in CreateSymbolList from the math model's credit awards.
		/// </summary>
		private Dictionary<int, long> _dict_SymbolIDToValueOnSymbol;
		
		private PhantomSprite _sprite_InfotextBkg;
		private PhantomSprite _sprite_InfotextParticle;
		private PhantomSprite _sprite_JackpotGrandInfotextHeader;
		private PhantomSprite _sprite_JackpotMajorInfotextHeader;
		private PhantomSprite _sprite_JackpotMinorInfotextHeader;
		private PhantomSprite _sprite_JackpotMiniInfotextHeader;
		private PhantomSprite _sprite_JackpotGrandInfotextFont;
		private PhantomSprite _sprite_JackpotMajorInfotextFont;
		private PhantomSprite _sprite_JackpotMinorInfotextFont;
		private PhantomSprite _sprite_JackpotMiniInfotextFont;
		
		//Ruby Link Bonus
		private Dictionary<int, System.Action<float>> bonusEnterFuncs;
		/// <summary>
		/// Substate id to per-frame update delegate. It pairs with bonusEnterFuncs:
		/// SwitchToSubstate runs the enter delegate once, and UpdateMyBonuses runs the update
		/// delegate every frame.
		/// </summary>
		private Dictionary<int, System.Action> bonusUpdateFuncs;
		/// <summary>
		/// Active transition substate. UpdateMyBonuses runs its update delegate, or calls
		/// CheckPayoutStatus when it equals NON_STATE.
		/// </summary>
		private int _iCurrentSubstate;
		
		private PhantomSprite _sprite_FreeGamesBkg;
		private PhantomSprite _sprite_FreeGamesBkgWaves;
		private PhantomSprite _sprite_FreeGamesBkgOverlay;
		private PhantomSprite _sprite_FreeGamesBkgAmbient;
		private PhantomSprite _sprite_FreeGamesReels;
		
		/// <summary>
		/// Empty timer sprite. When its dummy action completes while waves are enabled,
		/// UpdateGameObjects schedules the next wave.
		/// </summary>
		private PhantomSprite _sprite_FreeGamesWavesTimer;
		
		private PhantomSprite[] _sprites_Anticipation;
		/// <summary>
		/// Next unused entry in _sprites_Anticipation. It resets to 0 each spin, and
		/// HandleBonusSymbolLanding stops the entry before it when the next reel lands.
		/// </summary>
		private int _iCurrentAnticipationIndex;
		
		/// <summary>
		/// Per-reel bonus-landing effect. Each has a particle layer of its own, so several reels
		/// can play at once.
		/// </summary>
		private PhantomSprite[] _sprites_SymbolBonusLand;
		
		
		/// <summary>
		/// Bonus symbols hidden under their landing effect.
		/// ClearBonusSymbolOverlaysAndTurnSymbolsOn shows them and clears the list.
		/// </summary>
		private List<HydraSymbol> _symbols_BonusSymbolsToBeTurnedOff;
		
		/// <summary>
		/// Per-reel flag set by GetDelayTimeToStopNextReel. When that reel's bounce finishes,
		/// HandleBonusSymbolLanding starts anticipation on the next reel.
		/// </summary>
		private bool[] _bools_PlayAnticipationOnThisReel;
		
		/// <summary>
		/// While true, UpdateGameObjects starts a new randomly delayed wave each time the wave
		/// timer completes.
		/// </summary>
		private bool _bPlayingFreeGamesWaves;

		//Trans In
		private PhantomSprite _sprite_BaseBkgForTransition;
		private PhantomSprite _sprite_FGBkgForTransition;
		private PhantomSprite _sprite_FGBkgOverlayForTransition;

		/// <summary>
		/// Empty timer whose dummy action marks when base-game music should stop during the
		/// free-games intro.
		/// </summary>
		private PhantomSprite _sprite_StopBaseGameMusicTimer;
		/// <summary>
		/// Ensures UpdateFreeGamesTransInIntroSubstate stops the base music once per intro, not on
		/// every frame after the timer ends.
		/// </summary>
		private bool _bHaveQueuedDummyActionForStoppingBaseMusic;
		
		private PhantomSprite _sprite_FGIntroEnterAEComp;
		private PhantomSprite _sprite_FGIntroIdleAEComp;
		private PhantomSprite _sprite_FGIntroExitAEComp;
		
		private PhantomSprite _sprite_FGIntroExitParticle;

		//Trans Out
		private PhantomSprite _sprite_FGOutroEnterAEComp;
		private PhantomSprite _sprite_TallyFont;
		
		private PhantomSprite _sprite_FGOutroExitAEComp;
		
		private PhantomSprite _sprite_WhiteBox;
		
		//Retrigger
		private bool _bNeedToRetrigger;
		private PhantomSprite _sprite_Retrigger;
		
		//Ruby Link
		private bool _hasRubyLinkFeatureTriggered;
		private RENNOTIA.Foundation.Slot.Hydra.RubyLink.RubyLinkBonus _bonus_RubyLink;
		/// <summary>
		/// Set when the Ruby Link round starts. The next winning spin clears it instead of playing
		/// wild animations, so the feature's payout shows no wild overlays.
		/// </summary>
		private bool _bDidRubyLinkFeature;
		/// <summary>
		/// Records that the Ruby Link board was used in base game, so the next base-game spin
		/// clears it in ResetSpinBasedVariables.
		/// </summary>
		private bool _bHasRubyLinkFeatureTriggeredInBase;
		/// <summary>
		/// Free-spins counterpart of the base flag. The next free spin or the free-games outro
		/// clears the board and resets it.
		/// </summary>
		private bool _bHasRubyLinkFeatureTriggeredInFreeSpins;
		
		//Ruby Link Animations
		private Dictionary<int, Dictionary<int, PhantomSprite>> _dict_RubyLinkBorderAEComp;
		/// <summary>
		/// Reel to 1-based row to the looping additive border drawn with each frame.
		/// </summary>
		private Dictionary<int, Dictionary<int, PhantomSprite>> _dict_RubyLinkBorderFrameStack;
		
		//Ruby Link Cheats
		private bool _bCheatGaffingRubyLink;
		
		/// <summary>
		/// Custom cheat button index of "Gaff Ruby Link", kept so its text colour can follow the
		/// toggle.
		/// </summary>
		private int _iCheatRubyLinkGaffingCheatId;
		
		/// <summary>
		/// Pickem buttons with an index below this are the header and a blank, and stay inactive.
		/// </summary>
		private const int CHEAT_FIRST_NON_HEADER_BUTTON_ID = 2;
		
		/// <summary>
		/// Index of the first blank label in _sCHEATFeatureSymbolTypes. Button ids above it are
		/// shifted down by one when turned into symbol ids.
		/// </summary>
		private const int CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID = 15;
		/// <summary>
		/// Index of the second blank label. Button ids at or above it are shifted down by two.
		/// </summary>
		private const int CHEAT_SECOND_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID = 17;
		
		/// <summary>
		/// True while a cheated feature symbol is set on the math model.
		/// </summary>
		private bool _bIsCheatingFeatureSymbolType;
		/// <summary>
		/// Symbol id chosen in the pickem menu, or -1 when nothing is chosen. Set requires a value
		/// above -1.
		/// </summary>
		private int _iCHEATFeatureSymbolId;
		
		/// <summary>
		/// Pickem labels, whose positions are the button indexes. The empty entries are
		/// placeholders that keep the numbering aligned with symbol ids.
		/// </summary>
		private string[] _sCHEATFeatureSymbolTypes;

		//Ruby Link Vars
		private List<SlotSymbolPosition> _sspFeatureAvailablePositions = new List<SlotSymbolPosition>();
#endregion
		
		public RubyLinkCleopatrasEmpireSlotGame()
			: base()
		{
		}

#region Music
		/// <summary>
		/// Also faded out by UpdateGameIntro when the player clicks through the intro.
		/// </summary>
		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_Game.sample_RLGameIntro;
		}

		public override PhantomSample GetStoryboardMusicSample()
		{
			return _assetMap_Game.sample_RLStoryboard;
		}

		public override PhantomSample GetAmbientStoryboardMusicSample()
		{
			return _assetMap_Game.sample_RLStoryboardAmb;
		}
#endregion

#region Inits
		/// <summary>
		/// Both bundle keys must be in pLoadedBundles. A missing key throws KeyNotFoundException
		/// from the dictionary indexer before any asset map is built.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			//Game
			_assetMap_Game = new RubyLinkCleopatrasEmpireAssetMap(pLoadedBundles["RubyLinkCleopatrasEmpire.unity3d"], 
																  stageWidth, stageHeight);
			//RubyLink
			_assetMap_RubyLink = new RENNOTIA.Foundation.Slot.Hydra.RubyLink.RubyLinkAssetMap(pLoadedBundles["RubyLink.unity3d"], 
																						stageWidth, stageHeight);
		}
		
		/// <summary>
		/// Replaces the base math model with this game's model. Its loader comes from
		/// _assetMap_Game, so InitAssetBundles must run first, and InitMathVars runs after the
		/// loader is set.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new RubyLinkCleopatrasEmpireMathModel();
			mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
			mathModel.InitMathVars();
		}
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			// All 50 lines are bet. InitCelebrations also scales its win thresholds by this count.
			m_iNumberOfPaylines = 50;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			// Set before the reel sets exist so GetCurrentReelSet starts on the base game set.
			_iCurrentReelSet = 0;
			
			_dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound = new Dictionary<int, int>();
			// A bonus on reels 0 to 2 always counts. On reel 3 it needs one earlier counted bonus,
			// and on reel 4 two. For example, bonuses on reels 1 and 4 only: reel 1 counts (0 ≥ 0,
			// total 1), but reel 4 does not (1 < 2).
			_dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[0] = 0;
			_dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[1] = 0;
			_dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[2] = 0;
			_dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[3] = 1;
			_dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[4] = 2;
			      
			_dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound = new Dictionary<int, int>();
			// The running feature total, including the current reel's symbols, must reach 3 on
			// reel 3 or 6 on reel 4. For example, two features on reels 0–2 and one on reel 3 give
			// 3, so reel 3 is flagged.
			_dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[0] = 0;
			_dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[1] = 0;
			_dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[2] = 0;
			_dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[3] = 3;
			_dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[4] = 6;

			_dict_BaseSymbolAnims = new Dictionary<int, PhantomSprite[]>();
			_dict_SymbolIDToValueOnSymbol = new Dictionary<int, long>();
			_symbols_Payline = new List<HydraSymbol>();
			_symbols_FeatureSymbolsThatLanded = new List<RENNOTIA.Foundation.Slot.Hydra.RubyLink.RubyLinkDecoratedHydraSymbol>();
			
			// Sized for five reels; the loops over NUMBER_OF_REELS index these arrays directly.
			_bools_ShouldPlayBonusLandingSoundOnReel = new bool[5];
			_bools_ShouldPlayFeatureLandingSoundOnReel = new bool[5];
			_bools_HavePlayedFeatureLandingSoundOnReelThisSpin = new bool[5];
			_ints_HighestJackpotSymbolLandedOnReel = new int[5];
			
			_dict_SymbolIdToJackpotId = new Dictionary<int, int>();
			// Ranks used by PlayJackpotSymbolLandingSound and by the highest-rank tracking per
			// reel.
			_dict_SymbolIdToJackpotId[14] = 1;
			_dict_SymbolIdToJackpotId[13] = 2;
			_dict_SymbolIdToJackpotId[12] = 3;
			
			_bPlayingFreeGamesWaves = false;
			
			//RubyLink
			bonusEnterFuncs = new Dictionary<int, System.Action<float>>();
			// Each transition substate gets an enter delegate, which SwitchToSubstate calls with
			// the current time in milliseconds.
			bonusEnterFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_IN_INTRO, EnterFreeGamesTransInIntroSubstate);
			bonusEnterFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_IN_IDLE, EnterFreeGamesTransInIdleSubstate);
			bonusEnterFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_IN_EXIT, EnterFreeGamesTransInExitSubstate);
			bonusEnterFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_OUT_ENTER, EnterFreeGamesTransOutEnterSubstate);
			bonusEnterFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_OUT_IDLE, EnterFreeGamesTransOutIdleSubstate);
			bonusEnterFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_OUT_EXIT, EnterFreeGamesTransOutExitSubstate);

			bonusUpdateFuncs = new Dictionary<int, System.Action>();
			// Update delegates for the same six substates. UpdateMyBonuses looks them up by
			// _iCurrentSubstate.
			bonusUpdateFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_IN_INTRO, UpdateFreeGamesTransInIntroSubstate);
			bonusUpdateFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_IN_IDLE, UpdateFreeGamesTransInIdleSubstate);
			bonusUpdateFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_IN_EXIT, UpdateFreeGamesTransInExitSubstate);
			bonusUpdateFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_OUT_ENTER, UpdateFreeGamesTransOutEnterSubstate);
			bonusUpdateFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_OUT_IDLE, UpdateFreeGamesTransOutIdleSubstate);
			bonusUpdateFuncs.Add((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_OUT_EXIT, UpdateFreeGamesTransOutExitSubstate);
			
			_ints_NumberOfFeatureSymbolsOnReel = new int[5];
			_symbols_BonusSymbolsToBeTurnedOff = new List<HydraSymbol>();
			_bools_PlayAnticipationOnThisReel = new bool[5];
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			// The intro starts as soon as sprites exist. InitGameIntro disables input until
			// UpdateGameIntro finishes.
			InitGameIntro();
			_bShouldUpdateIntro = true;
			_bIsIntroClickedThrough = false;
		}

		private void HandleRubyLinkSubReel0OnBounceFinishedEvent(int rowId)
		{
			// Bounce callback for sub-reel 0 of the Ruby Link board. It passes reel set index 2 as
			// written, and rowId+1 turns the sub-reel's 0-based row into the 1-based row the
			// border dictionaries use.
			TurnOnRubyLinkBordersAndAnims(2, 0, rowId+1);
		}
		
		private void HandleRubyLinkSubReel1OnBounceFinishedEvent(int rowId)
		{
			TurnOnRubyLinkBordersAndAnims(2, 1, rowId+1);
		}
		
		private void HandleRubyLinkSubReel2OnBounceFinishedEvent(int rowId)
		{
			TurnOnRubyLinkBordersAndAnims(2, 2, rowId+1);
		}
		
		private void HandleRubyLinkSubReel3OnBounceFinishedEvent(int rowId)
		{
			TurnOnRubyLinkBordersAndAnims(2, 3, rowId+1);
		}
		
		private void HandleRubyLinkSubReel4OnBounceFinishedEvent(int rowId)
		{
			TurnOnRubyLinkBordersAndAnims(2, 4, rowId+1);
		}

		private void SetFeatureSoundPlayedOnThisReel(int reelId)
		{
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				if (i == reelId)
				{
					_bools_HavePlayedFeatureLandingSoundOnReelThisSpin[i] = true;
				}
				else
				{
					_bools_HavePlayedFeatureLandingSoundOnReelThisSpin[i] = false;
				}
			}
		}
		
		protected override void InitSymbolLists()
		{
			// Builds one symbol list per reel set, then the Ruby Link list, which copies base-game
			// entries and so must come last.
			base.InitSymbolLists();
			_symbols_Game = new HydraSymbol[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELSETS][];
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELSETS; i++)
			{
				_symbols_Game[i] = CreateSymbolList(i);
				//Symbol Payouts
				for (int j = 0; j < _symbols_Game[i].Length; ++j)
				{
					// Pays are taken by array position, so position j must equal the symbol id the
					// math model uses. Every symbol first gets rendering turned off.
					_symbols_Game[i][j].SetSymbolPay((mathModel as RubyLinkCleopatrasEmpireMathModel).GetHydraSymbolPays(j));
					_symbols_Game[i][j].SetRenderBehavior(false, false);
				}
				//Symbol Behaviors
				_symbols_Game[i][0].SetWildBehavior(true, true);
				_symbols_Game[i][0].SetRenderBehavior(true, true);
				// Only the free-spins reel set gives the wild a payline multiplier of 2.
				if (i == RubyLinkCleopatrasEmpireHelper.REELSET_FREE_SPINS)
				{
					_symbols_Game[i][0].SetWildOnlyMultiplierBehavior(2, true);
					_symbols_Game[i][0].SetPaylineMultiplierBehavior(2, true);
				}
				// Symbol 10 is the bonus: it never substitutes, renders, and pays as a scatter.
				// AddFreeSpinsBonusToQueue collects it by the BONUS id.
				_symbols_Game[i][10].SetWildBehavior(false, false);
				_symbols_Game[i][10].SetIsBonusSymbol(true);
				_symbols_Game[i][10].SetRenderBehavior(true, true);
				_symbols_Game[i][10].SetIsScatterSymbol(true);
			}
			
			// Must run after the loop because CreateRubyLinkSymbolList reads _symbols_Game for the
			// base-game reel set.
			_symbols_RubyLink = CreateRubyLinkSymbolList();
		}
		
		public HydraSymbol[] CreateSymbolList(int iReelSetID)
		{
			// Layout of the 28 entries: 0–10 regular symbols, 11–14 jackpot symbols, 15–26 credit
			// symbols, and 27 a plain symbol sharing the credit symbols' tile map.
			HydraSymbol[] aSymbolList = new HydraSymbol[28];
			PhantomRect pSymDim = _assetMap_RubyLink.Coords.GetRect(7);

			for (int i = 0; i < 11; ++i)
			{
				HydraSymbol pHydraSym;
				// Reel set 1 builds its wild from a cloned composition with the static wild
				// texture in layer 0 instead of a tile map, so the wild can animate in place.
				if ( i == 0 && iReelSetID == 1)
				{
					pHydraSym = new HydraSymbol (i, null, pSymDim.w, pSymDim.h);
				
					AnimatingAEComposition pSymComp = _assetMap_Game._aeComp_FG_Sym_Wild_Pay_AECompData.Clone();
					PhantomSprite symDummy = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_SymWild, new PhantomPoint(), 1f);

					pSymComp.ReplaceLayerWithPhantomSprite(0, symDummy, false);
					pHydraSym.SetAECompAsSymbolAnimation(pSymComp);
				}
				else
				{
					pHydraSym = new HydraSymbol (i,
							                     _assetMap_Game._animTileMaps_Symbols[i], 
					                             pSymDim.w, 
							                     pSymDim.h);
				}
				aSymbolList[i] = pHydraSym;
			}
			// Grand Jackpot Symbol
			aSymbolList[11] = new RubyLinkDecoratedHydraSymbol (null,
				                                                       new PhantomRect (), 
			                                                       PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_GrandJackpotSymbolOverlay, 
			                                                                                                new PhantomPoint(), 1f),
			                                                       new PhantomRect (), 
			                                                       11,
			                                                       _assetMap_Game._animTileMaps_Symbols [11],
			                                                       pSymDim.w, 
			                                                       pSymDim.h,
			                                                       (mathModel as RubyLinkCleopatrasEmpireMathModel).GetGrandJackpotWinAmount());
			// Major Jackpot Symbol
			aSymbolList[12] = new RubyLinkDecoratedHydraSymbol (null,
			                                                       new PhantomRect (),
																   PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_MajorJackpotSymbolOverlay, 
																											new PhantomPoint(), 1f),
				                                                       new PhantomRect (),  
			                                                       12,
			                                                       _assetMap_Game._animTileMaps_Symbols [12],
			                                                       pSymDim.w, 
			                                                       pSymDim.h,
			                                                       (mathModel as RubyLinkCleopatrasEmpireMathModel).GetMajorJackpotWinAmount());
			// Minor Jackpot Symbol
			aSymbolList[13] = new RubyLinkDecoratedHydraSymbol (null, 
			                                                       new PhantomRect (),
			                                                       PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_MinorJackpotSymbolOverlay, 
			                                                                                                new PhantomPoint(), 1f),
				                                                       new PhantomRect (),  
			                                                       13,
			                                                       _assetMap_Game._animTileMaps_Symbols [13],
			                                                       pSymDim.w, 
			                                                       pSymDim.h,
			                                                       (mathModel as RubyLinkCleopatrasEmpireMathModel).GetMinorJackpotWinAmount());
			// Mini Jackpot Symbol
			aSymbolList[14] = new RubyLinkDecoratedHydraSymbol (null, 
			                                                       new PhantomRect (),
			                                                       PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_MiniJackpotSymbolOverlay, 
			                                                                                                new PhantomPoint(), 1f),
				                                                       new PhantomRect (),  
			                                                       14,
			                                                       _assetMap_Game._animTileMaps_Symbols [14],
			                                                       pSymDim.w, 
			                                                       pSymDim.h,
			                                                       (mathModel as RubyLinkCleopatrasEmpireMathModel).GetMiniJackpotWinAmount());

			// The credit loop reads indexes 0 to 11 of this array, so it must hold at least twelve
			// awards.
			long[] creditAwards = (mathModel as RubyLinkCleopatrasEmpireMathModel).GetCreditAwards();
			
			int creditAwardsIndex = 0;
			// Ids 15 to 26 are credit symbols that share tile map 15 and differ only by the value
			// passed in. For example, id 15 gets creditAwards[0] and id 26 gets creditAwards[11].
			for (int i = 15; i < 27; ++i)
			{
				aSymbolList[i] = new RubyLinkDecoratedHydraSymbol (_assetMap_RubyLink._font_SymFeature, new PhantomRect (-pSymDim.w, 0f, pSymDim.w * 2f, 0f), null, new PhantomRect (), i, _assetMap_Game._animTileMaps_Symbols [15], pSymDim.w, pSymDim.h, creditAwards[creditAwardsIndex]);
				
				// This runs once per reel set, and only the first call records each id's value,
				// which later calls leave unchanged.
				if (!_dict_SymbolIDToValueOnSymbol.ContainsKey(i))
				{
					_dict_SymbolIDToValueOnSymbol.Add(i, creditAwards[creditAwardsIndex]);
				}
				
				creditAwardsIndex++;
			}
			
			aSymbolList[27] = new HydraSymbol (27, _assetMap_Game._animTileMaps_Symbols[15], pSymDim.w, pSymDim.h);
			return aSymbolList;
		}
		
		public HydraSymbol[] CreateRubyLinkSymbolList()
		{
			// Ids 0–10 become decorated symbols with value 0 and the coloured-box texture. Ids
			// 11–26 are the base-game jackpot and credit symbol objects themselves.
			HydraSymbol[] aSymbolList = new HydraSymbol[28];
			PhantomRect pSymDim = _assetMap_RubyLink.Coords.GetRect(7);

			for (int i = 0; i < 11; ++i)
			{
				RubyLinkDecoratedHydraSymbol pHydraSym = new RubyLinkDecoratedHydraSymbol (null, 
				                                                                              new PhantomRect (), 
				                                                                              null, 
				                                                                              new PhantomRect (), 
				                                                                              i, 
				                                                                              _assetMap_Game._animTileMaps_Symbols[i],
				                                                                              pSymDim.w, 
				                                                                              pSymDim.h,
				                                                                              0,
				                                                                              assetMap_HydraBase.pTexture_coloredBox,
				                                                                              true);

				aSymbolList[i] = pHydraSym;
			}
			for (int i = 11; i < 27; ++i)
			{
				aSymbolList[i] = _symbols_Game[RubyLinkCleopatrasEmpireHelper.REELSET_BASE_GAME][i];
			}
			aSymbolList[27] = new HydraSymbol (27, _assetMap_Game._animTileMaps_Symbols[15], pSymDim.w, pSymDim.h);
			return aSymbolList;
		}

		protected override void InitReelSets()
		{
			// Builds the regular reel sets with ids 0 up to REELSET_BONUS_RUBYLINK-1, then appends
			// the Ruby Link set. Later code fetches sets by id with pListReelSets.At, so list
			// position must equal the set id.
			base.InitReelSets();
			for( int i = 0; i < RubyLinkCleopatrasEmpireHelper.REELSET_BONUS_RUBYLINK; ++i )
			{
				InitReelSet( i, m_iBetPerLine, _symbols_Game[i], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), 
				            (mathModel as RubyLinkCleopatrasEmpireMathModel).GetReelProbsForSet(i));
			}
			// Creates _bonus_RubyLink before its reel set is added, because InitReelSet is called
			// on that object.
			SetupRubyLinkBonus();
			pListReelSets.Add( _bonus_RubyLink.InitReelSet(RubyLinkCleopatrasEmpireHelper.REELSET_BONUS_RUBYLINK, _symbols_RubyLink, 
			                                               ((mathModel as RubyLinkCleopatrasEmpireMathModel).GetReelProbsForSet(RubyLinkCleopatrasEmpireHelper.REELSET_BONUS_RUBYLINK)),
			                                               new PhantomSample[]{assetMap_OIPBase.pSample_ReelStop}));
		}
		
		private void SetupRubyLinkBonus()
		{
			// Builds a three-row sub-reel layout per reel and a bounce callback per reel, then
			// creates and configures the Ruby Link bonus with them.
			PhantomRect[][] regSubReelRects = new PhantomRect[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS][];
			HydraSlotReel.DelegateOnBounceFinished[] bounceCBs = new HydraSlotReel.DelegateOnBounceFinished[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS]{
				new HydraSlotReel.DelegateOnBounceFinished(HandleRubyLinkSubReel0OnBounceFinishedEvent),
				new HydraSlotReel.DelegateOnBounceFinished(HandleRubyLinkSubReel1OnBounceFinishedEvent),
				new HydraSlotReel.DelegateOnBounceFinished(HandleRubyLinkSubReel2OnBounceFinishedEvent),
				new HydraSlotReel.DelegateOnBounceFinished(HandleRubyLinkSubReel3OnBounceFinishedEvent),
				new HydraSlotReel.DelegateOnBounceFinished(HandleRubyLinkSubReel4OnBounceFinishedEvent)};

			int numberOfSymbolsInSubReel = 3;
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				regSubReelRects[i] = new PhantomRect[numberOfSymbolsInSubReel];
				for (int j = 0; j < numberOfSymbolsInSubReel; j++)
				{
					// Board rects are stored in reel-major order. For example, reel 2, row 1 reads
					// rect OFFSET_TO_BOARDRECTS + 3·2 + 1 = OFFSET_TO_BOARDRECTS + 7.
					regSubReelRects[i][j] = _assetMap_RubyLink.Coords.GetRect(RubyLinkHelper.OFFSET_TO_BOARDRECTS+numberOfSymbolsInSubReel*i+j);
				}
			}

			List<int> regSubReelMoneySymbolIds = new List<int>();
			// Ids 11 to 26, the jackpot and credit symbols, are the ones the bonus treats as money
			// symbols.
			for (int i = 11; i < 27; i++)
			{
				regSubReelMoneySymbolIds.Add(i);
			}
			
			_bonus_RubyLink = new RubyLinkBonus(RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS, 
			                                    numberOfSymbolsInSubReel, 
			                                    ShowAsCash, 
			                                    6, 
			                                    regSubReelRects, 
			                                    regSubReelMoneySymbolIds, 
			                                    3, 
			                                    _assetMap_RubyLink, 
			                                    mathModel as HydraPhantomMathModel,
			                                    bInstaSpinsEnabled);
			// The bonus shows no triggered text or free-spins-remaining text and has no triggered
			// or exit delay; it does show payline info.
			_bonus_RubyLink.m_bUsePayoutTaskQueue = false;
			_bonus_RubyLink.bNeedToShowTriggeredText = false;
			_bonus_RubyLink.bNeedToShowFreeSpinsRemainText = false;
			_bonus_RubyLink.bNeedsToShowPaylineInfo = true;
			_bonus_RubyLink.iUniqueID = RubyLinkCleopatrasEmpireHelper.BONUS_RUBY_LINK;
			_bonus_RubyLink.eTaskType = BonusRoundTasks.BONUS;
			_bonus_RubyLink.fTimeToShowTriggered = 0f;
		    _bonus_RubyLink.fTimeToTransitionOutOf = 0f;
			// One callback per reel; each one forwards a sub-reel's landed row to
			// TurnOnRubyLinkBordersAndAnims.
			_bonus_RubyLink.OnBounceFinishedEvents = bounceCBs;
			// Same ids and order as _dict_SymbolIdToJackpotId: 14 mini, 13 minor, 12 major.
			_bonus_RubyLink.SetMiniMinorMajorJackpotSymbolIDs(14, 13, 12);
			_bonus_RubyLink.GrandJackpotWinAmount = (mathModel as RubyLinkCleopatrasEmpireMathModel).GetGrandJackpotWinAmount();
		}
		
		protected override void InitReelSet( int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs )
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			int i;

			// Only the base-game set starts active, visible and broadcasting line info.
			// SwitchReelSet enables the others later.
			bool bActivateReelSet = (iSetID == RubyLinkCleopatrasEmpireHelper.REELSET_BASE_GAME);
			HydraReelSet pReelSet = new HydraReelSet( ShowAsCash );		
			pReelSet.SetNumberOfReels( RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS );

			// Routes every reel set's landing and bounce events to this class, which chains reel
			// stops and landing effects.
			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pReelSet.AttachOnBounceFinishedDelegate(OnBounceFinished);

			pReelSet.SetReelSetID( iSetID );
			pReelSet.SetBetPerLine( betPerLine );
			pReelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
			
			pReelSet.AttachPaylineShapes( paylines );
			pReelSet.AttachPaylineColors( paylineColors );
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			
			// A new renderer is made for each call, and this class's paylineRenderer field keeps
			// the last one created.
			paylineRenderer = new HydraPaylineRendererHD( 
				assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable );
			(paylineRenderer as HydraPaylineRendererHD).SetPaylineThickness(9f);
			(paylineRenderer as HydraPaylineRendererHD).SetHighlighterThickness(9f);
			pReelSet.AttachPaylineRenderer( paylineRenderer as HydraPaylineRendererHD );

			for( i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; ++i )
			{
				// Each reel takes its strip probabilities from reelProbs[i] and its rect from
				// _rects_Reels[i], so InitCoords must have filled the rects before this runs.
				HydraSlotReel pReel = new HydraSlotReel( i, symbols, reelProbs[i], 
				                                         RubyLinkCleopatrasEmpireHelper.NUMBER_OF_SYMBOLS_PER_REEL, 
				                                         _rects_Reels[i], 
				                                         true );
				pReel.SetBounceEnabled( true );
				pReel.SetDoesReelWindUpBeforeSpinning(false);
				pReel.SetReelStopSound( assetMap_OIPBase.pSample_ReelStop );
				pReelSet.Add( pReel );
			}

			pReelSet.SetIsActive( bActivateReelSet );
			pReelSet.SetIsVisible( bActivateReelSet );
			pReelSet.SetDoBroadcastLineInfo( bActivateReelSet );
			pReelSet.UsesPayoutEvaluator = false;
			pReelSet.Init();
			
			pListReelSets.Add( pReelSet );
		}
		
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			// Loads the 50-line shape and colour data that InitReelSets passes to every regular
			// reel set.
			pPaylineConfigData = new PaylineConfigData (this.assetMap_HydraBase.GetTextAssetData ("PaylineConfiguration_50_Lines_GPlusDeluxe_5x3"));
		}
		
		protected override void InitCoords()
		{
			base.InitCoords();
			
			_rects_Reels = new PhantomRect[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS];
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				// Reel rects are consecutive in Coords from RubyLinkHelper.OFFSET_TO_REEL, one per
				// reel.
				_rects_Reels[i] = _assetMap_RubyLink.Coords.GetRect(RubyLinkHelper.OFFSET_TO_REEL+i); 
			}
		}
		#region Init Pay Charts
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart( SlotInfo.PaychartFolderName );
		}
		
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			// The payglass is drawn inside the paychart rect from the shared Ruby Link Coords.
			m_pPaychartObject.SetPayglassDrawRect (_assetMap_RubyLink.Coords.GetRect(RubyLinkHelper.OFFSET_TO_PAYCHART)); 
		}

		public override void HandleOpenPaycharts()
		{
			base.HandleOpenPaycharts();
			// The open, close, next and previous paychart handlers each add a button-press sound
			// after the base handling.
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}
		
		public override void HandleClosePaycharts( SlotEvent e ) 
		{
			base.HandleClosePaycharts(e);
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}
		
		public override void HandleNextPaychart( SlotEvent e ) 
		{
			 base.HandleNextPaychart(e);
			
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}
		
		public override void HandlePreviousPaychart( SlotEvent e ) 
		{
			base.HandlePreviousPaychart(e);
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}
		#endregion

		public override void InitCelebrations()
		{
			
			base.InitCelebrations();
			
			// Thresholds scale with the line count and start at 0. Each is one below a multiple of
			// the line count, floored to an int.
			long pLineCount = (long)m_iNumberOfPaylines;
			
			// With 50 lines the thresholds are 0, 5, 11, 24, 36, 49, 149, 249, 374, 499, 624, 749,
			// 1249, 1749, 2124, 2499, 4999 and 6249. For example, 0.75·50 − 1 = 36.5 floors to 36.
			int[] aWinAmounts = new int[18]{ 0, 
				Mathf.FloorToInt( 0.125f * pLineCount - 1f ), 
				Mathf.FloorToInt( 0.25f * pLineCount - 1f ),
					Mathf.FloorToInt( 0.5f * pLineCount - 1f ),
					Mathf.FloorToInt( 0.75f * pLineCount - 1f ),
					Mathf.FloorToInt( 1f * pLineCount - 1f ),
					Mathf.FloorToInt( 3f * pLineCount - 1f ),
					Mathf.FloorToInt( 5f * pLineCount - 1f ),
					Mathf.FloorToInt( 7.5f * pLineCount - 1f ),
                    Mathf.FloorToInt( 10f * pLineCount - 1f ),
                    Mathf.FloorToInt( 12.5f * pLineCount - 1f ),
                    Mathf.FloorToInt( 15f * pLineCount - 1f ),
                    Mathf.FloorToInt( 25f * pLineCount - 1f ),
                    Mathf.FloorToInt( 35f * pLineCount - 1f ),
                    Mathf.FloorToInt( 42.5f * pLineCount - 1f ),
                    Mathf.FloorToInt( 50f * pLineCount - 1f ),
                    Mathf.FloorToInt( 100f * pLineCount - 1f ),
                    Mathf.FloorToInt( 125f * pLineCount - 1f ) 
			};
			
			// Count-up durations pair by index with the thresholds above, so both arrays must keep
			// 18 entries.
			float[] aCountDurations = new float[18]{ 500f, 
													 500f, 
													 1500f, 
													 1500f,
													 1500f,
													 4800f, 
													 7200f, 
					                                 9600f, 
			                                         12000f, 
			                                         14400f, 
			                                         16800f, 
			                                         17454f, 
			                                         26181f, 
			                                         26181f, 
			                                         34908f, 
			                                         34909f, 
			                                         34909f,
			                                         52363.5f};
			
			OriginalIPSlotCelebrationsSample microPaySample = new OriginalIPSlotCelebrationsSample(
				_assetMap_Game._samples_MicroPay,
				null,
				false
				);
			
			OriginalIPSlotCelebrationsSample smallPaySample = new OriginalIPSlotCelebrationsSample(
				_assetMap_Game._samples_SmallPay,
				null,
				false
				);

			OriginalIPSlotCelebrationsSample mediumPaySample = new OriginalIPSlotCelebrationsSample(
				_assetMap_Game._samples_CounterLoop,
				_assetMap_Game._samples_CounterLoopStinger,
				true
				);
			
			OriginalIPSlotCelebrationsSample smallJackSample = new OriginalIPSlotCelebrationsSample(
				_assetMap_Game._samples_SmallJack,
				_assetMap_Game._samples_SmallJackStinger,
				true
				);
			
			OriginalIPSlotCelebrationsSample largeJackSample = new OriginalIPSlotCelebrationsSample(
				_assetMap_Game._samples_LargeJack,
				_assetMap_Game._samples_LargeJackStinger,
				true
				);

			// The celebration manager must be an OriginalIPSlotCelebrations2015HD. The as-cast
			// gives null otherwise, and the next call would throw.
			OriginalIPSlotCelebrations2015HD castSelf = (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD);
			castSelf.InitFreeSpinSamples(_assetMap_Game.sample_RLBonusLoop, 
			                       _assetMap_Game.sample_RLBonusBangUp, 
			                       _assetMap_Game.sample_RLBonusBangUpStinger);
			castSelf.SetFreeSpinMusicFadeInDuration(0f);
			// Levels 1 and 2 get their own samples. Levels 3–5 share the counter loop, 6–7 the
			// small jackpot sample and 8–9 the large one.
			castSelf.AddCelebrationSample(1, microPaySample);
			castSelf.AddCelebrationSample(2, smallPaySample);
			castSelf.AddCelebrationSample(3, mediumPaySample);
			castSelf.AddCelebrationSample(4, mediumPaySample);
			castSelf.AddCelebrationSample(5, mediumPaySample);
			castSelf.AddCelebrationSample(6, smallJackSample);
			castSelf.AddCelebrationSample(7, smallJackSample);
			castSelf.AddCelebrationSample(8, largeJackSample);
			castSelf.AddCelebrationSample(9, largeJackSample);
			castSelf.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[4]);
			castSelf.SetWinAmountsAndCountupDurations(aWinAmounts, aCountDurations);
			// The bang-up index does not shift with bet level, and win-meter celebrations are off.
			castSelf.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			castSelf.SetWinMeterCelebrationsActive(false);
		}
#endregion
		
#region Collectibles
		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			// Passes the value of CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID, 15, as the
			// second argument for the SYMBOL, COIN and PRIZE filters.
			collectableInfo.SetReelSetInfo((int)CollectablesFilters.SYMBOL, CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID, -1);
			collectableInfo.SetReelSetInfo((int)CollectablesFilters.COIN, CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID, 0);
			collectableInfo.SetReelSetInfo((int)CollectablesFilters.PRIZE, CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID, 4);
			
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				for (int j = 0; j < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_SYMBOLS_PER_REEL; j++)
				{
					// Adds every reel and every 0-based row as a PRIZE filter position.
					pSlotCollectablesManager.filterTableController.ReelFilterAdd((int)CollectablesFilters.PRIZE, i, j);
				}
			}
		}
#endregion
		
#region Sprites
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			// Rect 0's midpoint becomes the screen centre, which GetScreenCenter returns for most
			// full-screen sprites.
			_point_ScreenCenter = _assetMap_RubyLink.Coords.GetMidPoint(0);
			
			_sprite_SoundHandler = new PhantomSprite();
			_sprite_BonusDummyTimer = new PhantomSprite();

			_sprite_IntroTimer = new PhantomSprite();
			PhantomSprite pNeptuneParticles = PhantomSpriteFactory.CreateParticleSprite(
				(_assetMap_Game._particle_IM_RubyLinkNeptunesDynasty), new PhantomPoint(), 1f, true, true
			);
			_sprite_IM_rubyLinkNeptunesDynasty = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_Game._aeComp_IM_RubyLinkNeptunesDynasty_AECompData, _point_ScreenCenter, 0f
			);
			// The particle sprite replaces layer 6 of the intro composition and animates with the
			// other layers.
			_sprite_IM_rubyLinkNeptunesDynasty.GetAEComp().ReplaceLayerWithPhantomSprite(6, pNeptuneParticles, false);
			_sprite_IM_rubyLinkNeptunesDynasty.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_IntroBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_Game._aeComp_FG_Bkg_AECompData.Clone(), _point_ScreenCenter, 0f
			);
			_sprite_IntroWave = PhantomSpriteFactory.CreateParticleSprite(
				_assetMap_Game._particle_IM_Waves, _point_ScreenCenter, 1f, true, true 
			);
			_sprite_IntroBKGOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_Game._aeComp_FG_BkgOverlay_AECompData.Clone(), GetScreenCenter(), 0f
			);

			_sprite_BaseBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_Bkg_AECompData, GetScreenCenter(), 1f);
			_sprite_BaseBkgOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_BkgOverlay_AECompData, GetScreenCenter(), 1f);
			_sprite_BaseReels = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_Reels_AECompData, GetScreenCenter(), 1f);
			_sprite_BaseReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_RubyLink._aeComp_ReelFrame_AECompData, GetScreenCenter(), 1f);
			_sprite_BgBkgFishEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Bkg_Fish, _point_ScreenCenter, 1f, true, true);
			_sprite_BgBkgAmbient = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Bkg_Ambient, _point_ScreenCenter, 1f, true, true);

			// The jackpot meter background and particles. The particles start at once and loop for
			// the whole session.
			_sprite_InfotextBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Feat_Jackpot_AECompData, GetScreenCenter(), 1f);
			_sprite_InfotextParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_JackpotMeter, GetScreenCenter(), 1f, true, true);
			_sprite_InfotextParticle.StartAnimation();
			_sprite_JackpotGrandInfotextHeader = PhantomSpriteFactory.CreateTextureSprite(_assetMap_RubyLink._texture_JackpotGrandInfotextHeader, _assetMap_RubyLink.Coords.GetMidPoint(39), 1f);
			_sprite_JackpotGrandInfotextHeader.SetScale(0.5f);
			_sprite_JackpotMajorInfotextHeader = PhantomSpriteFactory.CreateTextureSprite(_assetMap_RubyLink._texture_JackpotMajorInfotextHeader, _assetMap_RubyLink.Coords.GetMidPoint(40), 1f);
			_sprite_JackpotMajorInfotextHeader.SetScale(0.5f);
			_sprite_JackpotMinorInfotextHeader = PhantomSpriteFactory.CreateTextureSprite(_assetMap_RubyLink._texture_JackpotMinorInfotextHeader, _assetMap_RubyLink.Coords.GetMidPoint(41), 1f);
			_sprite_JackpotMinorInfotextHeader.SetScale(0.5f);
			_sprite_JackpotMiniInfotextHeader = PhantomSpriteFactory.CreateTextureSprite(_assetMap_RubyLink._texture_JackpotMiniInfotextHeader, _assetMap_RubyLink.Coords.GetMidPoint(42), 1f);
			_sprite_JackpotMiniInfotextHeader.SetScale(0.5f);

			PhantomRect pRect = _assetMap_RubyLink.Coords.GetRect(43);
			// Amounts are in pennies, scaled by bet per line. For example, a grand amount of 1000
			// at a bet per line of 5 is formatted from 5000. SetBetPerLine rebuilds these strings
			// whenever the bet changes.
			string pStr = HydraUtil.GetFormattedNumberStringFromPennies((mathModel as RubyLinkCleopatrasEmpireMathModel).GetGrandJackpotWinAmount()*m_iBetPerLine, true, m_iBetPerLine >= HydraUtil.PENNIES_TO_TWO_DECS_LIMIT, false, 1, ShowAsCash).ToString();
			_sprite_JackpotGrandInfotextFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_JackpotGrand, pRect.Center(), 1f, pStr, pRect.w);
			
			pRect = _assetMap_RubyLink.Coords.GetRect(44);
			pStr = HydraUtil.GetFormattedNumberStringFromPennies((mathModel as RubyLinkCleopatrasEmpireMathModel).GetMajorJackpotWinAmount()*m_iBetPerLine, true, m_iBetPerLine >= HydraUtil.PENNIES_TO_TWO_DECS_LIMIT, false, 1, ShowAsCash).ToString();
			_sprite_JackpotMajorInfotextFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_JackpotMajor, pRect.Center(), 1f, pStr, pRect.w);
			
			pRect = _assetMap_RubyLink.Coords.GetRect(45);
			pStr = HydraUtil.GetFormattedNumberStringFromPennies((mathModel as RubyLinkCleopatrasEmpireMathModel).GetMinorJackpotWinAmount()*m_iBetPerLine, true, m_iBetPerLine >= HydraUtil.PENNIES_TO_TWO_DECS_LIMIT, false, 1, ShowAsCash).ToString();
			_sprite_JackpotMinorInfotextFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_JackpotMinor, pRect.Center(), 1f, pStr, pRect.w);
			
			pRect = _assetMap_RubyLink.Coords.GetRect(46);
			pStr = HydraUtil.GetFormattedNumberStringFromPennies((mathModel as RubyLinkCleopatrasEmpireMathModel).GetMiniJackpotWinAmount()*m_iBetPerLine, true, m_iBetPerLine >= HydraUtil.PENNIES_TO_TWO_DECS_LIMIT, false, 1, ShowAsCash).ToString();
			_sprite_JackpotMiniInfotextFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_JackpotMini, pRect.Center(), 1f, pStr, pRect.w);
			
			
			//RubyLink
			_sprite_StopBaseGameMusicTimer = new PhantomSprite();
			_bHaveQueuedDummyActionForStoppingBaseMusic = false;
			_sprite_FreeGamesWavesTimer = new PhantomSprite();
			
			// Each free-games background gets its own clone of the composition, so fading one does
			// not affect the intro or transition copies.
			_sprite_FreeGamesBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_Game._aeComp_FG_Bkg_AECompData.Clone(), GetScreenCenter(), 0f
			);
			// Used without Clone, so the asset map's wave composition itself receives the particle
			// layer and looping settings.
			AnimatingAEComposition bkgWaves = _assetMap_Game._aeComp_FG_Bkg_Waves_AECompData;
			bkgWaves.SetAttachedLayersToAnimateSimultaneously(true);
			PhantomSprite pWaveBkgParticles = PhantomSpriteFactory.CreateParticleSprite(
				(_assetMap_Game._particle_FG_Bkg_Waves), new PhantomPoint(), 1f, true, true
			);
			bkgWaves.ReplaceLayerWithPhantomSprite(LAYERS.WAVES_PARTICLES, pWaveBkgParticles, false);
			
			_sprite_FreeGamesBkgWaves = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					bkgWaves, GetScreenCenter(), 0f
			);
			_sprite_FreeGamesBkgOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_Game._aeComp_FG_BkgOverlay_AECompData.Clone(), GetScreenCenter(), 0f
			);
			_sprite_FreeGamesBkgAmbient = PhantomSpriteFactory.CreateParticleSprite(
				(_assetMap_Game._particle_FG_Bkg_Ambient), GetScreenCenter(), 1f, true, true
			);
			_sprite_FreeGamesReels = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_Game._aeComp_FG_Reels_AECompData, GetScreenCenter(), 0f
			);
			
			// One landing effect per reel, each with its own cloned composition and particles, so
			// simultaneous landings on different reels do not share state.
			_sprites_SymbolBonusLand = new PhantomSprite[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS];
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				AnimatingAEComposition aeCompSymbolBonusLandFX = _assetMap_Game._aeComp_Sym_Bns_Land_AECompData.Clone();
				PhantomSprite symBonusLandParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_Bns_Land.Clone(), new PhantomPoint(), 1f, true, true);
				aeCompSymbolBonusLandFX.ReplaceLayerWithPhantomSprite(2, symBonusLandParticles, false);
				aeCompSymbolBonusLandFX.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_SymbolBonusLand[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompSymbolBonusLandFX, new PhantomPoint(), 0f);
			}
			
			// Four anticipation sprites cover the most anticipation starts one spin can make.
			// HandleBonusSymbolLanding only starts them for reels other than the last, one per
			// reel.
			int numberOfAnticipationSprites = 4;
			_sprites_Anticipation = new PhantomSprite[numberOfAnticipationSprites];
			for (int i = 0; i < numberOfAnticipationSprites; i++)
			{
				_sprites_Anticipation[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Anticipation.Clone(), new PhantomPoint(), 1f, true, true);
			}
			
			_sprite_BaseBkgForTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_Game._aeComp_BG_Bkg_AECompData.Clone(), GetScreenCenter(), 0f
			);
			_sprite_FGBkgForTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_Game._aeComp_FG_Bkg_AECompData.Clone(), GetScreenCenter(), 0f
			);
			_sprite_FGBkgOverlayForTransition= PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_Game._aeComp_FG_BkgOverlay_AECompData.Clone(), GetScreenCenter(), 0f
			);
			// The intro-enter composition gets static free-games and base-game backgrounds and a
			// particle layer, so the transition can cross between the two scenes.
			AnimatingAEComposition enterTransition = _assetMap_Game._aeComp_FG_Intro_Enter_AECompData;
			enterTransition.SetAttachedLayersToAnimateSimultaneously(true);
			PhantomSprite enterBkgSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_Game._aeComp_FG_Bkg_AECompData.Clone(), new PhantomPoint(), 1f
			);
			enterTransition.ReplaceLayerWithPhantomSprite(LAYERS.FG_STATIC_BG, enterBkgSprite, false);
			PhantomSprite enterBaseSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				_assetMap_Game._aeComp_BG_Bkg_AECompData.Clone(), new PhantomPoint(), 1f
			);
			enterTransition.ReplaceLayerWithPhantomSprite(LAYERS.BASE_STATIC_BG, enterBaseSprite, false);
			PhantomSprite enterTransParticles = PhantomSpriteFactory.CreateParticleSprite(
				(_assetMap_Game._particle_Transition), new PhantomPoint(), 1f, true, true
			);
			enterTransition.ReplaceLayerWithPhantomSprite(3, enterTransParticles, false);
			_sprite_FGIntroEnterAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					enterTransition, GetScreenCenter(), 0f
			);

		
			AnimatingAEComposition idleTransition = _assetMap_Game._aeComp_FG_Intro_Idle_AECompData;
			idleTransition.SetAttachedLayersToAnimateSimultaneously(true);
			// The idle composition loops until the player clicks, or until insta spins move it to
			// the exit substate.
			idleTransition.SetLoopFlag(true);
			PhantomSprite idleTransParticles = PhantomSpriteFactory.CreateParticleSprite(
					(_assetMap_Game._particle_FG_Idle), new PhantomPoint(), 1f, true, true
				);
			idleTransition.ReplaceLayerWithPhantomSprite(LAYERS.PARTICLE_LAYER, idleTransParticles, false);
			_sprite_FGIntroIdleAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				idleTransition, GetScreenCenter(), 0f
			);
			
			
			_sprite_FGIntroExitAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					_assetMap_Game._aeComp_FG_Intro_Exit_AECompData, GetScreenCenter(), 0f
			);
			_sprite_FGIntroExitParticle = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_Game._particle_FG_Intro_Exit, GetScreenCenter(), 1f, true, true
			);
			
			
			//outro transition
			AnimatingAEComposition leaveTransition = _assetMap_Game._aeComp_FG_Outro_Enter_AECompData;
			leaveTransition.SetAttachedLayersToAnimateSimultaneously(true);
			PhantomSprite outroPartT = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_Game._particle_ATTACH_FG_Outro_Idle, new PhantomPoint(), 1f, true, true
				);
			leaveTransition.ReplaceLayerWithPhantomSprite(LAYERS.FG_OUTRO_PARTICLES_T, outroPartT, false);
			// The tally font is as wide as the composition layer it replaces, so the free-spins
			// total fits that layer.
			_sprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_Tally, 
			                                                        new PhantomPoint(), 
			                                                        1f, string.Empty, 
			                                                        leaveTransition.GetLayer(LAYERS.FG_OUTRO_TOTAL_FONT_T).GetWidth());
			leaveTransition.ReplaceLayerWithPhantomSprite(LAYERS.FG_OUTRO_TOTAL_FONT_T, _sprite_TallyFont, false);
			
			PhantomSprite outroPartES = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_Game._particle_ATTACH_FG_Outro_Enter, new PhantomPoint(), 1f, true, true
				);
			leaveTransition.ReplaceLayerWithPhantomSprite(LAYERS.FG_OUTRO_PARTICLES_S, outroPartES, false);
			
			_sprite_FGOutroEnterAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				leaveTransition, GetScreenCenter(), 0f
			);


			AnimatingAEComposition leaveTransitionE = _assetMap_Game._aeComp_FG_Outro_Exit_AECompData;
			leaveTransitionE.SetAttachedLayersToAnimateSimultaneously(true);
			PhantomSprite outroPartE = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_Game._particle_ATTACH_FG_Outro_Exit, new PhantomPoint(), 1f, true, true
				);
			leaveTransitionE.ReplaceLayerWithPhantomSprite(LAYERS.FG_OUTRO_PARTICLES_E, outroPartE, false);
			PhantomSprite outroPartEI = PhantomSpriteFactory.CreateParticleSprite(
					_assetMap_Game._particle_ATTACH_FG_Outro_Idle, new PhantomPoint(), 1f, true, true
				);
			leaveTransitionE.ReplaceLayerWithPhantomSprite(LAYERS.FG_OUTRO_PARTICLES_I, outroPartEI, false);
			// The same tally sprite sits in the outro-enter and outro-exit compositions, so the
			// single SetText in InitTransOutBonus updates both.
			leaveTransitionE.ReplaceLayerWithPhantomSprite(LAYERS.FG_OUTRO_TOTAL_FONT_E, _sprite_TallyFont, false);
			
			_sprite_FGOutroExitAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(
				leaveTransitionE, GetScreenCenter(), 0f
			);


			//retrigger
			_sprite_WhiteBox = PhantomSpriteFactory.CreateTextureSprite(
					assetMap_HydraBase.pTexture_whiteBox, 
					GetScreenCenter(), 0f
			);
			PhantomRect pWhiteBkgDim = _assetMap_RubyLink.Coords.GetRect(0);
			// The 1×1-style white texture is scaled to rect 0's size. For example, a 1920-wide
			// rect over a 16-pixel texture gives an X scale of 120.
			_sprite_WhiteBox.SetXScale(pWhiteBkgDim.w/_sprite_WhiteBox.GetPhantomTexture().GetWidth());
			_sprite_WhiteBox.SetYScale(pWhiteBkgDim.h/_sprite_WhiteBox.GetPhantomTexture().GetHeight());
			AnimatingAEComposition retriggerComp = _assetMap_Game._aeComp_Retrigger_AECompData;
			retriggerComp.SetAttachedLayersToAnimateSimultaneously(true);
			PhantomSprite retriggerParticles = PhantomSpriteFactory.CreateParticleSprite(
					(_assetMap_Game._particle_Retrigger), new PhantomPoint(), 1f, true, true
				);
			retriggerComp.ReplaceLayerWithPhantomSprite(LAYERS.RETRIG_PARTICLES, retriggerParticles, false);
			
			_sprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					retriggerComp, GetScreenCenter(), 0f
			);
			
			
			// Border dictionaries are built here, before the helper setups and wild animations,
			// because ClearAllRubyLinkBorders and the update and render loops index them.
			_dict_RubyLinkBorderFrameStack = new Dictionary<int, Dictionary<int, PhantomSprite>>();
			_dict_RubyLinkBorderAEComp = new Dictionary<int, Dictionary<int, PhantomSprite>>();
			SetUpParticleOverlayForSymbols();
			SetUpAecompOverlayForSymbols();
			SetupFeatSymbolAnims();
			// The current set is the base-game set here, and border positions come from its symbol
			// midpoints. The same positions are reused for every reel set.
			HydraReelSet pReelSet = GetCurrentReelSet();
			
			for (int i = 0 ; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				_dict_RubyLinkBorderAEComp[i] = new Dictionary<int, PhantomSprite>();
				_dict_RubyLinkBorderFrameStack[i] = new Dictionary<int, PhantomSprite>();
				// Rows are 1-based in both dictionaries, matching GetSymbolMidPosition and
				// GetHydraSymbolImage.
				for (int j = 1; j <= RubyLinkCleopatrasEmpireHelper.NUMBER_OF_SYMBOLS_PER_REEL; j++)
				{
					PhantomPoint pPtmid_boarder = pReelSet.GetSymbolMidPosition(i, j);
				
					_dict_RubyLinkBorderAEComp[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
									_assetMap_RubyLink._aeComp_RubyLink_FeatureFrame_AECompData.Clone(), pPtmid_boarder, 0f
					);
					PhantomSprite borderMarchingAnts = new PhantomSprite();
					borderMarchingAnts.CreateFromAnimatingTileMap(_assetMap_RubyLink._animatingTileMap_RubyBorder);
					borderMarchingAnts.SetMidPosition(pPtmid_boarder);
					// Borders start invisible. TurnOnRubyLinkBordersAndAnims fades them in, and
					// ClearAllRubyLinkBorders hides them again.
					borderMarchingAnts.SetFadeLevel(0f);
					borderMarchingAnts.GetAnimatingComposition().SetLoopFlag(true);
					borderMarchingAnts.SetAdditive(true);
					borderMarchingAnts.SetScale(4f);

					_dict_RubyLinkBorderFrameStack[i][j] = borderMarchingAnts;
				}
			}
			CreateWildAnims();
		}
		
		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			// Recomputes the four jackpot meter strings from the new bet per line, using the same
			// formatting rules as InitPhantomSprites.
			base.SetBetPerLine(lNewBetPerLineAmount);
			
			string pStr = HydraUtil.GetFormattedNumberStringFromPennies((mathModel as RubyLinkCleopatrasEmpireMathModel).GetGrandJackpotWinAmount()*m_iBetPerLine, true, m_iBetPerLine >= HydraUtil.PENNIES_TO_TWO_DECS_LIMIT, false, 1, ShowAsCash).ToString();
			_sprite_JackpotGrandInfotextFont.SetText(pStr);
			
			pStr = HydraUtil.GetFormattedNumberStringFromPennies((mathModel as RubyLinkCleopatrasEmpireMathModel).GetMajorJackpotWinAmount()*m_iBetPerLine, true, m_iBetPerLine >= HydraUtil.PENNIES_TO_TWO_DECS_LIMIT, false, 1, ShowAsCash).ToString();
			_sprite_JackpotMajorInfotextFont.SetText(pStr);

			pStr = HydraUtil.GetFormattedNumberStringFromPennies((mathModel as RubyLinkCleopatrasEmpireMathModel).GetMinorJackpotWinAmount()*m_iBetPerLine, true, m_iBetPerLine >= HydraUtil.PENNIES_TO_TWO_DECS_LIMIT, false, 1, ShowAsCash).ToString();
			_sprite_JackpotMinorInfotextFont.SetText(pStr);
			
			pStr = HydraUtil.GetFormattedNumberStringFromPennies((mathModel as RubyLinkCleopatrasEmpireMathModel).GetMiniJackpotWinAmount()*m_iBetPerLine, true, m_iBetPerLine >= HydraUtil.PENNIES_TO_TWO_DECS_LIMIT, false, 1, ShowAsCash).ToString();
			_sprite_JackpotMiniInfotextFont.SetText(pStr);
		}
		
		private void SetUpParticleOverlayForSymbols()
		{
			// One cloned particle system per reel, so symbol particles on several reels run
			// independently.
			_sprites_SymAParticles = new PhantomSprite[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS];
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				PhantomSprite symeOverlayPart = new PhantomSprite();
				symeOverlayPart = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_A_FrontFish.Clone(), new PhantomPoint(), 1f, true, true);
				_sprites_SymAParticles[i] = symeOverlayPart;
			}
		}
		
		private void SetUpAecompOverlayForSymbols()
		{
			// Builds one overlay per reel for four paying symbols and the bonus symbol. Each
			// overlay is a cloned pay composition with particles inserted and starts fully faded
			// out.
			PhantomSprite[] spritesForSym0 = new PhantomSprite[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS];
			for (int i = 0; i < spritesForSym0.Length; i++)
			{
				spritesForSym0[i] = new PhantomSprite();
				PhantomSprite symBack = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_A_BackFish.Clone(), new PhantomPoint(), 1f, true, true);
				spritesForSym0[i].CreateFromAnimatingComposition(_assetMap_Game._aeComp_Sym_A_Pay_AECompData.Clone());
				spritesForSym0[i].GetAEComp().ReplaceLayerWithPhantomSprite(1, symBack, false);
				spritesForSym0[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				spritesForSym0[i].SetFadeLevel(0f);
			}
			
			
			_dict_BaseSymbolAnims.Add((int)RubyLinkCleopatrasEmpireSymbols.PIRATE_OF_PALACE, spritesForSym0);
			
			PhantomSprite[] spritesForSym1 = new PhantomSprite[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS];
			for (int i = 0; i < spritesForSym1.Length; i++)
			{
				spritesForSym1[i] = new PhantomSprite();
				PhantomSprite symAParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_B.Clone(), new PhantomPoint(), 1f, true, true);
				spritesForSym1[i].CreateFromAnimatingComposition(_assetMap_Game._aeComp_Sym_B_Pay_AECompData.Clone());
				spritesForSym1[i].GetAEComp().ReplaceLayerWithPhantomSprite(0, symAParticles, false);
				spritesForSym1[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				spritesForSym1[i].SetFadeLevel(0f);
			}
			
			_dict_BaseSymbolAnims.Add((int)RubyLinkCleopatrasEmpireSymbols.ANCIENT_CITY_TOWN, spritesForSym1);
			
			PhantomSprite[] spritesForSym2 = new PhantomSprite[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS];
			for (int i = 0; i < spritesForSym2.Length; i++)
			{
				spritesForSym2[i] = new PhantomSprite();
				PhantomSprite symCParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_C.Clone(), new PhantomPoint(), 1f, true, true);
				spritesForSym2[i].CreateFromAnimatingComposition(_assetMap_Game._aeComp_Sym_C_Pay_AECompData.Clone());
				spritesForSym2[i].GetAEComp().ReplaceLayerWithPhantomSprite(0, symCParticles, false);
				spritesForSym2[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				spritesForSym2[i].SetFadeLevel(0f);
			}
			
			_dict_BaseSymbolAnims.Add((int)RubyLinkCleopatrasEmpireSymbols.ANUBIS, spritesForSym2);
			
			PhantomSprite[] spritesForSym3 = new PhantomSprite[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS];
			for (int i = 0; i < spritesForSym3.Length; i++)
			{
				spritesForSym3[i] = new PhantomSprite();
				PhantomSprite symDParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_D.Clone(), new PhantomPoint(), 1f, true, true);
				spritesForSym3[i].CreateFromAnimatingComposition(_assetMap_Game._aeComp_Sym_D_Pay_AECompData.Clone());
				spritesForSym3[i].GetAEComp().ReplaceLayerWithPhantomSprite(0, symDParticles, false);
				spritesForSym3[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				spritesForSym3[i].SetFadeLevel(0f);
			}
			
			_dict_BaseSymbolAnims.Add((int)RubyLinkCleopatrasEmpireSymbols.ATEN, spritesForSym3);
			
			PhantomSprite[] spritesForSym10 = new PhantomSprite[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS];
			for (int i = 0; i < spritesForSym10.Length; i++)
			{
				spritesForSym10[i] = new PhantomSprite();
				PhantomSprite symBnsParticlesA = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_Bns_Pay.Clone(), new PhantomPoint(), 1f, true, true);
				spritesForSym10[i].CreateFromAnimatingComposition(_assetMap_Game._aeComp_Sym_Bns_Pay_AECompData.Clone());
				// The bonus overlay carries two particle layers. HandleShowWinningLine kills both
				// before replaying the overlay for a scatter win.
				spritesForSym10[i].GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS.SYMBOL_DEFAULT_PARTICLES, symBnsParticlesA, false);
				PhantomSprite symBnsParticlesB = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_Bns_Pay02.Clone(), new PhantomPoint(), 1f, true, true
				                                                                          );
				spritesForSym10[i].GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS.SYMBOL_MUD_PARTICLES, symBnsParticlesB, false);
				spritesForSym10[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				spritesForSym10[i].SetFadeLevel(0f);
			}
			
			_dict_BaseSymbolAnims.Add((int)RubyLinkCleopatrasEmpireSymbols.BONUS, spritesForSym10);
		}
		
		private void SetupFeatSymbolAnims()
		{
			// The inner array length of 4 must exceed NUMBER_OF_SYMBOLS_PER_REEL, because rows 0
			// up to that value inclusive are filled and later code uses 1-based rows.
			int numberOfJackpots = 4;
			
			_sprites_SymbolFeatAnims = new PhantomSprite[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS][];
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				_sprites_SymbolFeatAnims[i] = new PhantomSprite[numberOfJackpots];
				for (int j = 0; j <= RubyLinkCleopatrasEmpireHelper.NUMBER_OF_SYMBOLS_PER_REEL; j++)
				{
					PhantomSprite symFeatlandSparticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Sym_Feat_Land.Clone(), new PhantomPoint(), 1f, true, true);
					AnimatingAEComposition symFeatlandS = _assetMap_Game._aeComp_Sym_Feat_Land_AECompData.Clone();
					symFeatlandS.ReplaceLayerWithPhantomSprite(6, symFeatlandSparticles, false);
					symFeatlandS.SetAttachedLayersToAnimateSimultaneously(true);
					
					//Disabling Layers that Aren't necessary for this symbol
					foreach (PhantomAfterEffectsLayer layer in symFeatlandS.GetLayers())
					{
						// Every layer starts disabled. TurnOnAllLayersOnFeatureSymbol re-enables
						// them before each play, then the layers for other tiers are switched off.
						layer.SetDisabled(true);
					}
					
					PhantomSprite valueFeatText = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_SymFeature, new PhantomPoint(), 1f, string.Empty, 1f);
					valueFeatText.SetScale(0.5f);
					// Layer 21 becomes the value text, set from _dict_SymbolIDToValueOnSymbol when
					// a credit symbol lands.
					symFeatlandS.ReplaceLayerWithPhantomSprite(21, valueFeatText, false);
					
					PhantomSprite symFeatLandS = PhantomSpriteFactory.CreateAnimatingAECompSprite(symFeatlandS, new PhantomPoint(), 1f);
					_sprites_SymbolFeatAnims[i][j] = symFeatLandS;
				}
			}
		}
		
		private void CreateWildAnims()
		{
			// For each reel, builds four base-game wild variants that differ in clip height, and
			// four free-games wrappers around clones of them.
			_sprites_WildAnims = new PhantomSprite[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS][];
			_sprites_FGWildAnims = new PhantomSprite[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS][];
			_sprites_WildAnimsToPlay = new List<PhantomSprite>();
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				_sprites_WildAnims[i] = new PhantomSprite[4];
				_sprites_FGWildAnims[i] = new PhantomSprite[4];
				
				PhantomParticleSystem particleSys = _assetMap_Game._particle_ATTACH_Sym_Wild;
				
				AnimatingAEComposition wild1Sym = _assetMap_Game._aeComp_Sym_Wild_Pay_AECompData.Clone();
				AnimatingAEComposition wild1FGSym = _assetMap_Game._aeComp_Sym_Wild_Pay_AECompData.Clone();
				AnimatingAEComposition wild2Sym = _assetMap_Game._aeComp_Sym_2Wild_Pay_AECompData.Clone();
				AnimatingAEComposition wild3Sym = _assetMap_Game._aeComp_Sym_3Wild_Pay_AECompData.Clone();
				
				PhantomSprite symWildPartTemplate = PhantomSpriteFactory.CreateParticleSprite(particleSys.Clone(), new PhantomPoint(), 1f, true, true);
				
				// The template particle sprite goes into the first variant itself. The other
				// variants each get a clone, so no two compositions share a particle instance.
				wild1Sym.ReplaceLayerWithPhantomSprite(LAYERS.FRONT_WIND, symWildPartTemplate, false);
				wild1Sym.SetAttachedLayersToAnimateSimultaneously(true);
				wild1Sym.SetLoopFlag(true);
				wild1Sym.CreateRelativeClipRect(_assetMap_RubyLink.Coords.GetNewRect(RubyLinkCleopatrasEmpireHelper.OFFSET_TO_REEL_RECTS));
				
				wild1FGSym.ReplaceLayerWithPhantomSprite(LAYERS.FRONT_WIND, symWildPartTemplate.Clone(), false);
				wild1FGSym.SetAttachedLayersToAnimateSimultaneously(true);
				wild1FGSym.SetLoopFlag(true);
				wild1FGSym.CreateRelativeClipRect(_assetMap_RubyLink.Coords.GetNewRect(RubyLinkCleopatrasEmpireHelper.OFFSET_TO_REEL_RECTS));
				
				PhantomRect symWild2Rect = _assetMap_RubyLink.Coords.GetNewRect(RubyLinkCleopatrasEmpireHelper.OFFSET_TO_REEL_RECTS);
				// Variant 2's clip rect is two reel cells tall and variant 3's is three, measured
				// from the reel rect at OFFSET_TO_REEL_RECTS.
				symWild2Rect.h *= 2;
				wild2Sym.ReplaceLayerWithPhantomSprite(LAYERS.FRONT_WIND, symWildPartTemplate.Clone(), false);
				wild2Sym.SetAttachedLayersToAnimateSimultaneously(true);
				wild2Sym.SetLoopFlag(true);
				wild2Sym.CreateRelativeClipRect(symWild2Rect);
				
				PhantomRect symWild3Rect = _assetMap_RubyLink.Coords.GetNewRect(RubyLinkCleopatrasEmpireHelper.OFFSET_TO_REEL_RECTS);
				symWild3Rect.h *= 3;
				wild3Sym.ReplaceLayerWithPhantomSprite(LAYERS.FRONT_WIND, symWildPartTemplate.Clone(), false);
				wild3Sym.SetAttachedLayersToAnimateSimultaneously(true);
				wild3Sym.SetLoopFlag(true);
				wild3Sym.CreateRelativeClipRect(symWild3Rect);
				
				_sprites_WildAnims[i][0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					wild1Sym, GetScreenCenter(), 0f
				);
				
				_sprites_WildAnims[i][1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					wild1FGSym, GetScreenCenter(), 0f
				);
				
				_sprites_WildAnims[i][2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					wild2Sym, GetScreenCenter(), 0f
				);
				
				_sprites_WildAnims[i][3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
					wild3Sym, GetScreenCenter(), 0f
				);
				
				PhantomParticleSystem particleWildSys = _assetMap_Game._particle_FG_Sym_Wild_Pay;
				PhantomSprite spritParticleWildSym = PhantomSpriteFactory.CreateParticleSprite(particleWildSys.Clone(), GetScreenCenter(), 1f, true, true);
				AnimatingAEComposition aeCompWildSym = _assetMap_Game._aeComp_FG_Sym_Wild_Pay_AECompData;
				for (int j = 0; j < 4; j++)
				{
					_sprites_FGWildAnims[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
						aeCompWildSym.Clone(), GetScreenCenter(), 0f
					);
					// Free-games variant j wraps a clone of base variant j and adds its own front
					// particle layer. EndPaylineCycling kills that layer's particles when free
					// spins end a cycle.
					_sprites_FGWildAnims[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS.WILD_ANIMATION, _sprites_WildAnims[i][j].Clone(), false);
					_sprites_FGWildAnims[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(LAYERS.WILD_ANIMATION_FRONT, spritParticleWildSym.Clone(), false);
					_sprites_FGWildAnims[i][j].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
					_sprites_FGWildAnims[i][j].GetAEComp().SetLoopFlag(true);
				}
			}
			
		}
#endregion
		
		
#region Instaspin
		public override void InstaSpinReels (bool bBroadcastSpinStarted)
		{
			// Broadcasts spin-started only when asked. It counts the spin as free when in free
			// spins or when the spin was not paid for.
			if (bBroadcastSpinStarted)
				SlotEventDispatcher.Broadcast( new SlotEventSpinStarted( m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine,
			                                                        m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), 
			                                                        (IsDoingFreeSpins) || (!PaidForSpin()), GetTotalFeatureBet(),
			                                                        m_iLinesPerBet ));
			
			SpinActiveReels();
			
			// Runs right after SpinActiveReels so landing handlers read this spin's symbol counts
			// and flags.
			SetupPostSpinVariables();
			
			// Handles every reel of every active set at once and in reel order, so the chained
			// stop delays and bounce-driven effects run without waiting for animation.
			for (int j = 0; j < pListReelSets.Size(); ++j)
			{
				if (pListReelSets[j].GetIsActive())
				{
					for (int i = 0; i < pListReelSets[j].GetNumberOfReels(); ++i)
					{
						// Stacked reels report each sub-reel's landing with the sub-reel index as
						// its id; other reels report with their reel index.
						HydraStackedSlotReel pStackedReel = pListReelSets[j].GetReel(i) as HydraStackedSlotReel;
						if (pStackedReel != null)
						{
							for (int subReelIndex = 0; subReelIndex < pStackedReel.GetNumberOfStackedReels(); subReelIndex++)
							{
								pStackedReel.GetSubReel(subReelIndex).InstaSpinHandleReelLandedEvent(subReelIndex);
							}
						}
						else
						{
							pListReelSets[j].GetReel(i).InstaSpinHandleReelLandedEvent(i);
						}
						// Calls the reel set's landed and bounce handlers for each reel in turn.
						pListReelSets[j].HandleReelLandedEvent(i);
						pListReelSets[j].OnBounceFinished(i);
					}
				}
			}
		}
#endregion
		
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			// Clears every per-spin counter and per-reel flag. SetupPostSpinVariables will recount
			// them for the new spin.
			_iNumberOfBonusSymbolsLanded = 0;
			_iNumberOfBonusSymbolsLandedSoFar = 0;
			_iNumberOfBonusSymbolsTrigSoundsPlayedSoFar = 0;
			_iCurrentAnticipationIndex = 0;
			
			_iNumberOfFeatureSymbolsLanded = 0;
			_iNumberOfReelsWithFeatureSymbolsSoFar = 0;
			_iNumberOfFeatureSymbolsLandedSoFar = 0;

			_bNeedToRetrigger = false;
			
			_sspFeatureAvailablePositions.Clear();
			
			// Restores feature symbols hidden last spin and removes borders and landing animations
			// before the new reels spin.
			SetFeatureSymbolVisible();
			ClearAllRubyLinkBorders();
			ClearAllFeatureSymbolAnimations();
			// Clears the Ruby Link board only when it was used in the same mode as this spin. A
			// board used in base game is cleared on the next base-game spin or, for free spins, on
			// the next free spin or the outro.
			if (IsDoingFreeSpins)
			{
				if (_bHasRubyLinkFeatureTriggeredInFreeSpins)
				{
					ClearRubyLinkBonus();
					_bHasRubyLinkFeatureTriggeredInFreeSpins = false;
				}
			}
			else
			{
				if (_bHasRubyLinkFeatureTriggeredInBase)
				{
					ClearRubyLinkBonus();
					_bHasRubyLinkFeatureTriggeredInBase = false;
				}
			}
		}
		
		private void ClearRubyLinkBonus()
		{
			_bonus_RubyLink.SwitchToTriggeringReelSet();
			// Returns the bonus to the reel set that triggered it and clears its win amount over
			// 300 ms starting now.
			float clearTime = 300f;
			_bonus_RubyLink.ClearWinAmount(PhantomUtil.PhantomGetTimeMS(), clearTime);
		}
		
		private void ClearBonusSymbolOverlaysAndTurnSymbolsOn()
		{
			// Resets every reel's landing effect and anticipation flag, then shows all bonus
			// symbols hidden during landing.
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				_sprites_SymbolBonusLand[i].ClearActionsQueue();
				_sprites_SymbolBonusLand[i].SetFadeLevel(0f);
				_sprites_SymbolBonusLand[i].StopAnimation();
				_bools_PlayAnticipationOnThisReel[i] = false;
			}
			
			foreach (HydraSymbol symbol in _symbols_BonusSymbolsToBeTurnedOff)
			{
				symbol.SetVisibility(true);
			}
			_symbols_BonusSymbolsToBeTurnedOff.Clear();
		}
		
		private void ClearAllRubyLinkBorders()
		{
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				// Rows are 1-based to match the border dictionaries.
				for (int j = 1; j <= RubyLinkCleopatrasEmpireHelper.NUMBER_OF_SYMBOLS_PER_REEL; j++)
				{
					_dict_RubyLinkBorderAEComp[i][j].SetFadeLevel(0f);
					_dict_RubyLinkBorderAEComp[i][j].StopAnimation();
					_dict_RubyLinkBorderFrameStack[i][j].SetFadeLevel(0f);
					_dict_RubyLinkBorderFrameStack[i][j].StopAnimation();
				}
			}
		}
		
		private void ClearAllFeatureSymbolAnimations()
		{
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				for(int j = 1; j <= RubyLinkCleopatrasEmpireHelper.NUMBER_OF_SYMBOLS_PER_REEL; j++)
				{
					// Clears queued fades too, so a landing animation still running cannot fade
					// back in after this reset.
					_sprites_SymbolFeatAnims[i][j].ClearActionsQueue();
					_sprites_SymbolFeatAnims[i][j].SetFadeLevel(0f);
					_sprites_SymbolFeatAnims[i][j].StopAnimation();
				}
			}
		}
		
#region Post-Spin
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			// Reads the symbols the current reel set will show for this spin and turns them into
			// counts and flags that the landing handlers use as each reel stops.
			HydraReelSet pReelSet = GetCurrentReelSet();

			ResetFeatureSymbolPerReelCount();
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				_bools_ShouldPlayBonusLandingSoundOnReel[i] = false;
				_bools_ShouldPlayFeatureLandingSoundOnReel[i] = false;
				_ints_HighestJackpotSymbolLandedOnReel[i] = 0;
				for (int j = 1; j <= RubyLinkCleopatrasEmpireHelper.NUMBER_OF_SYMBOLS_PER_REEL; j++)
				{
					HydraSymbol currentSym = pReelSet.GetHydraSymbolImage(i, j);
					
					int currentSymId = currentSym.GetIndex();
					// Every position holding a non-feature symbol is offered to the math model as
					// a place where a feature symbol could appear in the Ruby Link feature.
					if (currentSymId < (int)RubyLinkCleopatrasEmpireSymbols.GRAND_JACPOT)
					{
						_sspFeatureAvailablePositions.Add(new SlotSymbolPosition(i, j));
					}
					
					if (currentSymId == (int)RubyLinkCleopatrasEmpireSymbols.BONUS)
					{
						// A bonus counts only when enough earlier bonuses have counted for this
						// reel's threshold. A bonus that does not qualify is skipped and scanning
						// goes on with the next row.
						if (_iNumberOfBonusSymbolsLanded >= _dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[i])
						{
							_bools_ShouldPlayBonusLandingSoundOnReel[i] = true;
							_iNumberOfBonusSymbolsLanded++;
							// Only one bonus per reel is counted. The break also ends this reel's
							// scan, so rows below a counted bonus add no feature positions or
							// feature counts.
							break;
						}
					}
					else if (currentSymId >= (int)RubyLinkCleopatrasEmpireSymbols.GRAND_JACPOT)
					{
						_iNumberOfFeatureSymbolsLanded++;
						_ints_NumberOfFeatureSymbolsOnReel[i]++;
						
						// The total includes this symbol. For example, with two feature symbols on
						// reels 0–2, the first feature on reel 3 brings the total to 3 and flags
						// reel 3.
						if (_iNumberOfFeatureSymbolsLanded >= _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[i])
						{
							_bools_ShouldPlayFeatureLandingSoundOnReel[i] = true;
						}
						
						// Keeps the highest jackpot rank on the reel so one jackpot sound plays
						// for it, even with several jackpot symbols.
						UpdateHighestJackpotSymbolLandedOnReel(currentSymId, i);
					}
				}
			}
		}
		
		private void ResetFeatureSymbolPerReelCount()
		{
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				_ints_NumberOfFeatureSymbolsOnReel[i] = 0;
			}
		}
		
		private void UpdateHighestJackpotSymbolLandedOnReel(int symbolID, int reelId)
		{
			// Ids missing from the map, such as the credit symbols and id 11, leave the stored
			// rank unchanged.
			if (_dict_SymbolIdToJackpotId.ContainsKey(symbolID) && _dict_SymbolIdToJackpotId[symbolID] > _ints_HighestJackpotSymbolLandedOnReel[reelId])
			{
				_ints_HighestJackpotSymbolLandedOnReel[reelId] = _dict_SymbolIdToJackpotId[symbolID];
			}
		}
		
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			// Stops the next reel when this one lands, so the stops form a chain. The delay is
			// longer when anticipation is needed.
			base.HandleReelLandedEvent(reelSetID, reelID);
			HydraReelSet pSet = pListReelSets.At(reelSetID);
			bool isLastReel = reelID == RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS-1;
			// Computed for every reel, including the last, because GetDelayTimeToStopNextReel also
			// advances the running counts.
			float timeToStopNextReel = GetDelayTimeToStopNextReel(reelID);
			
			if (!isLastReel)
			{
				pSet.StopReel(reelID+1, timeToStopNextReel);
			}
		}
		
		private float GetDelayTimeToStopNextReel(int iReelID)
		{
			// Adds this reel's symbols to the running totals, then extends the next reel's delay
			// when anticipation applies. Call it exactly once per reel per spin.
			var delayTimeToNextReel = RubyLinkCleopatrasEmpireHelper.DURATION_OF_NORMAL_REEL;
			// A reel flagged for features adds all its feature symbols. Otherwise a flagged bonus
			// reel adds one, so a reel never adds to both totals.
			if (_bools_ShouldPlayFeatureLandingSoundOnReel[iReelID])
			{
					_iNumberOfFeatureSymbolsLandedSoFar += _ints_NumberOfFeatureSymbolsOnReel[iReelID];
			}
			else if (_bools_ShouldPlayBonusLandingSoundOnReel[iReelID])
			{
				_iNumberOfBonusSymbolsLandedSoFar++;
			}
			
			// Anticipation starts once enough bonus symbols have landed. It also starts once
			// enough feature symbols have landed and the total has reached this reel's feature
			// threshold.
			if (_iNumberOfBonusSymbolsLandedSoFar >= RubyLinkCleopatrasEmpireHelper.NUMBER_OF_BONUS_SYMBOLS_FOR_ANTICIPATION
			    || (_iNumberOfFeatureSymbolsLandedSoFar >= RubyLinkCleopatrasEmpireHelper.NUMBER_OF_FEAT_SYMBOLS_FOR_ANTICIPATION
			    && _iNumberOfFeatureSymbolsLandedSoFar >= _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[iReelID]))
			{
				// There is no anticipation during a skill stop, or after the last reel since no
				// reel follows it.
				if(m_bDoingSkillStop == false && iReelID != RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS-1)
				{
					_bools_PlayAnticipationOnThisReel[iReelID] = true;
					// The next reel waits the anticipation sample's length minus a lead time. For
					// example, a 3000 ms sample with a 500 ms lead gives a 2500 ms delay.
					float DURATION_OF_ANTICIPATION = _assetMap_RubyLink._sample_RLFeatureAnticipation.GetSampleLength() - RubyLinkCleopatrasEmpireHelper.TIME_TO_STOP_SAMPLE_BEFORE_REEL;
					delayTimeToNextReel = DURATION_OF_ANTICIPATION;
				}
			}

			return delayTimeToNextReel;
		}
		
		public override void OnBounceFinished(int iReelSetID, int iReelID)
		{
			// Runs the bonus and anticipation effects for the reel, then checks each row for a
			// feature symbol to frame.
			base.OnBounceFinished(iReelSetID,iReelID);
			HydraReelSet pReelSet = pListReelSets.At(iReelSetID);

			HandleBonusSymbolLanding(pReelSet, iReelID);
			

			for (int i = 1; i <= RubyLinkCleopatrasEmpireHelper.NUMBER_OF_SYMBOLS_PER_REEL; i++)
			{
				TurnOnRubyLinkBordersAndAnims(iReelSetID, iReelID, i);
			}
		}
		
		private void HandleBonusSymbolLanding(HydraReelSet reelSet, int iReelID)
		{
			// Handles one reel's bounce end: stops last reel's anticipation and its sound, plays
			// this reel's feature or bonus landing, and may start anticipation for the next reel.
			float pTime = PhantomUtil.PhantomGetTimeMS();
			// Every landing effect uses a clone of the same composition, so reel 0's duration
			// stands for all of them.
			float bonusLandingDuration = _sprites_SymbolBonusLand[0].GetAEComp().GetAnimationDuration();
			if (_assetMap_RubyLink._sample_RLFeatureAnticipation.IsPlaying())
			{
				float durationToFadeOutAnticipationSound = 50;
				_sprite_SoundHandler.QueueFadeOutSound(pTime, durationToFadeOutAnticipationSound, _assetMap_RubyLink._sample_RLFeatureAnticipation, false);
			}
			
			int bonusAnticipeIndex = _iCurrentAnticipationIndex;
			// The anticipation started by the previous reel sits at index−1 and ends now that the
			// reel it pointed at has landed.
			if (bonusAnticipeIndex > 0)
			{
				_sprites_Anticipation[bonusAnticipeIndex-1].StopAnimation();
			}
			// A reel flagged for features plays the next feature landing sample, plus a jackpot
			// sting when it holds a jackpot symbol. Its bonus landing is then skipped.
			if (_bools_ShouldPlayFeatureLandingSoundOnReel[iReelID])
			{
				// The sample index advances per feature reel, so the first flagged reel plays
				// sample 0 and the second plays sample 1.
				_sprite_SoundHandler.QueuePlaySound(pTime, _assetMap_Game._samples_FeatureLanding[_iNumberOfReelsWithFeatureSymbolsSoFar++]);
				if (_ints_HighestJackpotSymbolLandedOnReel[iReelID] > 0)
				{
					PlayJackpotSymbolLandingSound(pTime, _ints_HighestJackpotSymbolLandedOnReel[iReelID]);
				}
			}
			else if (_bools_ShouldPlayBonusLandingSoundOnReel[iReelID])
			{
				// GetSymbolRowOnReel finds the bonus symbol's row, where the landing effect and
				// bonus overlay are placed.
				int symbolRowOnReel = reelSet.GetReel(iReelID).GetSymbolRowOnReel((int)RubyLinkCleopatrasEmpireSymbols.BONUS);
				_sprite_SoundHandler.QueuePlaySound(pTime, _assetMap_Game._samples_BonusLanding[_iNumberOfBonusSymbolsTrigSoundsPlayedSoFar++]);
				PhantomSprite[] symbolOverLayAnims = _dict_BaseSymbolAnims[(int)RubyLinkCleopatrasEmpireSymbols.BONUS];
				symbolOverLayAnims[iReelID].SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, symbolRowOnReel));
				_sprites_SymbolBonusLand[iReelID].SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, symbolRowOnReel));
				_sprites_SymbolBonusLand[iReelID].SetFadeLevel(1f);
				_sprites_SymbolBonusLand[iReelID].StartAnimation();
				HydraSymbol landingBonusSym = reelSet.GetHydraSymbolImage(iReelID, symbolRowOnReel);
				// The real symbol is hidden under the effect and shown again after the effect's
				// duration.
				landingBonusSym.SetVisibility(false); 

				_symbols_BonusSymbolsToBeTurnedOff.Add(landingBonusSym);
				HydraTime.StartTimer(bonusLandingDuration, false, -1, SetBonusSymbolsVisible);
			}
			
			if (_bools_PlayAnticipationOnThisReel[iReelID] == true && m_bDoingSkillStop == false && iReelID != RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS-1)
			{
				_sprite_SoundHandler.QueuePlaySound(pTime, _assetMap_RubyLink._sample_RLFeatureAnticipation);
				// Anticipation is drawn on the next reel, which is still spinning, and the index
				// moves on so that reel's landing can stop it.
				_sprites_Anticipation[bonusAnticipeIndex].SetMidPosition(_rects_Reels[iReelID+1].Center());
				_sprites_Anticipation[bonusAnticipeIndex].StartAnimation();
				
				_iCurrentAnticipationIndex++;
			}
		}
		
		private void SetBonusSymbolsVisible()
		{
			// Only restores visibility. The list is emptied by
			// ClearBonusSymbolOverlaysAndTurnSymbolsOn at the end of the payline cycle.
			foreach (HydraSymbol symbol in _symbols_BonusSymbolsToBeTurnedOff)
			{
				symbol.SetVisibility(true);
			}
		}
		
		private void TurnRubyLinkBoardsBackOn(int iReelSetID)
		{
			// Re-evaluates every cell of the given set and frames any feature symbol still
			// showing. Used after returning to the base-game set.
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				for (int j = 1; j <= RubyLinkCleopatrasEmpireHelper.NUMBER_OF_SYMBOLS_PER_REEL; j++)
				{
					TurnOnRubyLinkBordersAndAnims(iReelSetID, i, j);
				}
			}
		}

		private void TurnOnRubyLinkBordersAndAnims(int iReelSetID, int iReelID, int rowId)
		{
			// Frames a feature symbol at this cell, tells the Ruby Link bonus a sub-reel is
			// locked, and plays landing sounds and animations based on whether the feature is
			// running.
			HydraReelSet pReelSet = pListReelSets.At(iReelSetID);
			HydraSymbol currentSym = pReelSet.GetHydraSymbolImage(iReelID ,rowId);
			int symbolID = currentSym.GetIndex();

			if (symbolID >= (int)RubyLinkCleopatrasEmpireSymbols.GRAND_JACPOT)
			{
				_dict_RubyLinkBorderAEComp[iReelID][rowId].SetFadeLevel(1f);
				_dict_RubyLinkBorderAEComp[iReelID][rowId].StartAnimation();
				_dict_RubyLinkBorderFrameStack[iReelID][rowId].SetFadeLevel(1f);
				_dict_RubyLinkBorderFrameStack[iReelID][rowId].StartAnimation();
				
				// Runs for every feature symbol found, both on normal spins and on respins inside
				// the feature.
				_bonus_RubyLink.IncrementSubReelLocked();

				// When the feature is unfinished, each newly locked symbol resets the respin meter
				// and always plays its landing animation. Only the first lock per reel per respin
				// plays a sound.
				if (!(_bonus_RubyLink.IsFeatureComplete() == true))
				{
					if (!_bReelsCurrentlySpinningDuringRubyLinkBonus)
					{
						_bReelsCurrentlySpinningDuringRubyLinkBonus = true;
					}
					
					if (!_bools_HavePlayedFeatureLandingSoundOnReelThisSpin[iReelID])
					{
						// The index advances with each sounded lock, and UpdateBonus resets it
						// after each respin, so locks within one respin step through the samples
						// in order.
						_assetMap_Game._samples_FeatureLanding[_iCurrentFeatureTrigSoundIndex++].Play();
					}
					
					_bools_HavePlayedFeatureLandingSoundOnReelThisSpin[iReelID] = true;
					
					_bonus_RubyLink.ResetRespinMeter();
					TurnOnRubyLinkLandingAnimations(iReelID, rowId, currentSym);
				}
				else
				{
					// When IsFeatureComplete reports true, landing animations play only on reels
					// that SetupPostSpinVariables flagged for features.
					if (_bools_ShouldPlayFeatureLandingSoundOnReel[iReelID])
					{
						TurnOnRubyLinkLandingAnimations(iReelID, rowId, currentSym);
					}
				}
				
			}
			
			
			// While the feature runs, the reel's jackpot sting plays once, when the callback
			// reaches the reel's last unlocked row, using the highest rank seen on that reel.
			if (!(_bonus_RubyLink.IsFeatureComplete() == true))
			{
				UpdateHighestJackpotSymbolLandedOnReel(symbolID, iReelID);
				System.Collections.Generic.List<int> openGridLocations = _bonus_RubyLink.GetUnlockedRowsOnReel(iReelID);
			
				if (rowId == openGridLocations[openGridLocations.Count-1] && _ints_HighestJackpotSymbolLandedOnReel[iReelID] > 0)
				{
					PlayJackpotSymbolLandingSound(PhantomUtil.PhantomGetTimeMS(), _ints_HighestJackpotSymbolLandedOnReel[iReelID]);
				}
			}
		}
		
		private void TurnOnRubyLinkLandingAnimations(int iReelID, int rowId, HydraSymbol symbol)
		{
			// Layers are all re-enabled first, so a sprite reused for a different tier does not
			// keep the last tier's disabled layers.
			TurnOnAllLayersOnFeatureSymbol(_sprites_SymbolFeatAnims[iReelID][rowId]);
			
			symbol.SetVisibility(false);
			// The symbol is hidden while its animation plays, and the list lets later resets show
			// it again.
			_symbols_FeatureSymbolsThatLanded.Add(symbol as RubyLinkDecoratedHydraSymbol);
			
			// Each jackpot tier keeps only its own particle layer and hides the value text. For
			// example, a major symbol disables the grand, minor and mini particles.
			if (symbol.GetIndex() == (int)RubyLinkCleopatrasEmpireSymbols.GRAND_JACPOT)
			{
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MAJOR_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MINOR_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MINI_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_TEXT, true);
			}
			else if (symbol.GetIndex() == (int)RubyLinkCleopatrasEmpireSymbols.MAJOR_JACPOT)
			{
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_GRAND_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MINOR_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MINI_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_TEXT, true);
			}
			else if (symbol.GetIndex() == (int)RubyLinkCleopatrasEmpireSymbols.MINOR_JACPOT)
			{
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_GRAND_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MAJOR_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MINI_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_TEXT, true);
			}
			else if (symbol.GetIndex() == (int)RubyLinkCleopatrasEmpireSymbols.MINI_JACPOT)
			{
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_GRAND_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MAJOR_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MINOR_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_TEXT, true);
			}
			else if (symbol.GetIndex() > (int)RubyLinkCleopatrasEmpireSymbols.MINI_JACPOT)
			{
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_GRAND_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MAJOR_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MINOR_PARTICLES, true);
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().SetLayerDisabled(LAYERS.FEATURE_MINI_PARTICLES, true);
				// Credit symbols hide all jackpot particles and show the award recorded for their
				// id. The id must have been stored by CreateSymbolList.
				string valueOnSym = _dict_SymbolIDToValueOnSymbol[symbol.GetIndex()].ToString();
				_sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().GetLayer(LAYERS.FEATURE_TEXT).GetReplacementSprite().SetText(valueOnSym);
			}
			
			float featureSymbolAnimationDuration = _sprites_SymbolFeatAnims[iReelID][rowId].GetAEComp().GetAnimationDuration();
			float pTime = PhantomUtil.PhantomGetTimeMS();
			// The animation is placed on the current set's cell, faded in and started now, then
			// faded out and stopped when it ends. The timer restores hidden symbols at that point.
			_sprites_SymbolFeatAnims[iReelID][rowId].SetMidPosition(GetCurrentReelSet().GetSymbolMidPosition(iReelID, rowId));
			_sprites_SymbolFeatAnims[iReelID][rowId].QueueFade(pTime, 0f, 1f, 0f);
			_sprites_SymbolFeatAnims[iReelID][rowId].QueueStartAnimation(pTime);
			HydraTime.StartTimer(featureSymbolAnimationDuration, false, -1, SetFeatureSymbolVisible);
			_sprites_SymbolFeatAnims[iReelID][rowId].QueueFade(pTime+featureSymbolAnimationDuration, 1f, 0f, 0f);
			_sprites_SymbolFeatAnims[iReelID][rowId].QueueStopAnimation(pTime+featureSymbolAnimationDuration);
		}
		
		private void PlayJackpotSymbolLandingSound(float fTime, int jackpotId)
		{
			// Ranks map to stings through the Jackpot values. A rank with no matching branch plays
			// nothing.
			if (jackpotId == (int)Jackpot.MINI)
			{
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_RubyLink._sample_RLMiniTrig);
			}
			else if (jackpotId == (int)Jackpot.MINOR)
			{
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_RubyLink._sample_RLMinorTrig);
			}
			else if (jackpotId == (int)Jackpot.MAJOR)
			{
				_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_RubyLink._sample_RLMajorTrig);
			}
		}
		
		private void StopBaseSymbolAnimations()
		{
			// Stops every base symbol overlay and clears its queued fades, so nothing reappears
			// after the payline cycle ends.
			foreach (int symId in _dict_BaseSymbolAnims.Keys)
			{
				foreach (PhantomSprite pSpriteToStop in _dict_BaseSymbolAnims[symId])
				{
					pSpriteToStop.ClearActionsQueue();
					pSpriteToStop.StopAnimation();
					pSpriteToStop.SetFadeLevel(0f);
				}
			}
		}
		
		protected override void HandleWinningSpin(long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);
			
			// Wild overlays play on normal winning spins. After a Ruby Link feature, the flag is
			// cleared instead, so the feature's payout shows none.
			if (lWinAmount > 0)
			{
				if (!_bDidRubyLinkFeature)
				{
					int[] iReelTotals = new int[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS];
					FindWildPostions(iReelTotals);
					PlayWildAnimations(iReelTotals);
				}
				else
				{
					_bDidRubyLinkFeature = false;
				}
			}
		}
		
		private void FindWildPostions(int[] iReelTotals)
		{
			
			// Adds up squared row numbers of wilds on winning ways lines, at most once per reel
			// and row, so each reel's total names a unique set of wild rows.
			int[][] iWildSpaceTracker = new int[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS][]; 
			for (int i = 0; i < 5; i++)
			{
				iWildSpaceTracker[i] = new int[RubyLinkCleopatrasEmpireHelper.NUMBER_OF_SYMBOLS_PER_REEL];
			}
			
			PhantomArrayList<WinningLineInfo> dummyPaylines = GetCurrentReelSet().GetDummyPaylines(
				GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			for (int i = 0; i < dummyPaylines.Size(); ++i)
			{
				// Only XWAYS lines count, and position j in the line is taken as reel j.
				if(dummyPaylines.At(i).winningLineType == WinningLineTypes.XWAYS)
				{
					PhantomArrayList<HydraSymbol> symbolsInPayline = dummyPaylines.At(i).GetSymbolsInPayline();
					for (int j = 0; j < dummyPaylines.At(i).winningSymbolCount; ++j)
					{
						if (symbolsInPayline.At(j).GetIndex() == 0)
						{
							// The tracker keeps a cell seen on several winning lines from adding
							// its square twice.
							if (iWildSpaceTracker[j][symbolsInPayline.At(j).SymbolPosition.row-1] == 0)
							{
								if (j < iReelTotals.Length)
								{
									// Rows 1, 2 and 3 add 1, 4 and 9, so each combination has its
									// own sum. For example, rows 1 and 3 give 10 and all three
									// give 14.
									iReelTotals[j] += symbolsInPayline.At(j).SymbolPosition.row * symbolsInPayline.At(j).SymbolPosition.row;
								}
							}
							iWildSpaceTracker[j][symbolsInPayline.At(j).SymbolPosition.row - 1] = symbolsInPayline.At(j).SymbolPosition.row;
						}
					}
				}
			}
		}
		
		private void PlayWildAnimations(int[] iReelTotals)
		{
			// Decodes each reel's total from FindWildPostions into which wild variant to show and
			// where, choosing base-game or free-spins sprites by mode.
			bool isNeedToPlay = false;
			bool isNeedToPlayTwo = false;
			
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				PhantomSprite symWildCorrect = null;
				PhantomSprite symWildAdditional = null;
				isNeedToPlay = false;
				isNeedToPlayTwo = false;

				// Totals 1, 4 and 9 mean a single wild on row 1, 2 or 3, shown with variant 0
				// centred on that row.
				if (iReelTotals[i] == 1)
				{
					symWildCorrect = (!IsDoingFreeSpins) ? _sprites_WildAnims[i][0] : 
						_sprites_FGWildAnims[i][0];
					symWildCorrect.SetMidPosition(GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                   RubyLinkCleopatrasEmpireHelper.ONE_ROW));
					isNeedToPlay = true;
				}
				else if(iReelTotals[i] == 4)
				{
					symWildCorrect = (!IsDoingFreeSpins) ? _sprites_WildAnims[i][0] : 
						_sprites_FGWildAnims[i][0];
					symWildCorrect.SetMidPosition(GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                   RubyLinkCleopatrasEmpireHelper.TWO_ROW));
					isNeedToPlay = true;
				}
				else if(iReelTotals[i] == 9)
				{
					symWildCorrect = (!IsDoingFreeSpins) ? _sprites_WildAnims[i][0] :
						_sprites_FGWildAnims[i][0];
					symWildCorrect.SetMidPosition(GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                   RubyLinkCleopatrasEmpireHelper.THREE_ROW));
					isNeedToPlay = true;
				}
				else if(iReelTotals[i] == 10)
				{
					// A total of 10 means rows 1 and 3 with a gap between them, so two single-cell
					// variants are placed on those rows.
					symWildCorrect = (!IsDoingFreeSpins) ? _sprites_WildAnims[i][0] : 
						_sprites_FGWildAnims[i][0];
					symWildAdditional = (!IsDoingFreeSpins) ? _sprites_WildAnims[i][1] : 
						_sprites_FGWildAnims[i][1];
					
					symWildCorrect.SetMidPosition(GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                   RubyLinkCleopatrasEmpireHelper.ONE_ROW));
					symWildAdditional.SetMidPosition(GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i,
					                                                      RubyLinkCleopatrasEmpireHelper.THREE_ROW));
					
					isNeedToPlay = true;
					isNeedToPlayTwo = true;
				}
				else if(iReelTotals[i] == 5)
				{
					// A total of 5 means rows 1 and 2. The TWO_ROW variant is centred halfway
					// between those rows' midpoints.
					PhantomPoint adjustedPos = GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                RubyLinkCleopatrasEmpireHelper.ONE_ROW);
					adjustedPos.y = (GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                           RubyLinkCleopatrasEmpireHelper.ONE_ROW).y 
					                                                           + GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                                                  RubyLinkCleopatrasEmpireHelper.TWO_ROW).y)/2;
					symWildCorrect = (!IsDoingFreeSpins) ? _sprites_WildAnims[i][RubyLinkCleopatrasEmpireHelper.TWO_ROW] : 
						_sprites_FGWildAnims[i][RubyLinkCleopatrasEmpireHelper.TWO_ROW];
					symWildCorrect.SetMidPosition(adjustedPos);
					isNeedToPlay = true;
				}
				else if(iReelTotals[i] == 13)
				{
					// A total of 13 means rows 2 and 3. The TWO_ROW variant is centred halfway
					// between those rows' midpoints.
					PhantomPoint adjustedPos = GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                RubyLinkCleopatrasEmpireHelper.ONE_ROW);
					adjustedPos.y = (GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                           RubyLinkCleopatrasEmpireHelper.TWO_ROW).y 
					                                                           + GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                                                  RubyLinkCleopatrasEmpireHelper.THREE_ROW).y)/2;
					symWildCorrect = (!IsDoingFreeSpins) ? _sprites_WildAnims[i][RubyLinkCleopatrasEmpireHelper.TWO_ROW] : 
						_sprites_FGWildAnims[i][RubyLinkCleopatrasEmpireHelper.TWO_ROW];
					symWildCorrect.SetMidPosition(adjustedPos);
					isNeedToPlay = true;
				}
				else if(iReelTotals[i] == 14)
				{
					// A total of 14 means the whole reel. The THREE_ROW variant is centred on the
					// middle row.
					symWildCorrect = (!IsDoingFreeSpins) ? _sprites_WildAnims[i][RubyLinkCleopatrasEmpireHelper.THREE_ROW] : 
						_sprites_FGWildAnims[i][RubyLinkCleopatrasEmpireHelper.THREE_ROW];
					symWildCorrect.SetMidPosition(GetSymbolMidPosition(GetCurrentReelSet().GetReelSetID(), i, 
					                                                   RubyLinkCleopatrasEmpireHelper.TWO_ROW));
					isNeedToPlay = true;
				}
				
				if (isNeedToPlay)
				{
					symWildCorrect.SetFadeLevel(1f);
					symWildCorrect.StartAnimation();
					_sprites_WildAnimsToPlay.Add(symWildCorrect);
					
					// The wild pay sound starts only if it is not already playing and only at
					// BRONZE celebration level or higher, so several wild reels do not stack it.
					if(!_assetMap_Game.sample_RLWildSymbolPay.IsPlaying() && pSlotCelebrationManager.GetCurrentCelebrationLevel() >= (int)CELEBRATION_LEVELS.BRONZE)
					{
						_assetMap_Game.sample_RLWildSymbolPay.Play();
					}
				}
				
				if (isNeedToPlayTwo)
				{
					symWildAdditional.SetFadeLevel(1f);
					symWildAdditional.StartAnimation();
					_sprites_WildAnimsToPlay.Add(symWildAdditional);
				}
			}
		}
#endregion

		protected override void EndPaylineCycling()
		{
			// Ends every overlay started during the cycle, then shows every symbol that was hidden
			// for them.
			base.EndPaylineCycling();
			foreach (PhantomSprite wildAnimToStop in _sprites_WildAnimsToPlay)
			{
				wildAnimToStop.StopAnimation();
				wildAnimToStop.SetFadeLevel(0f);
				// Free-spins wild wrappers keep their particles in WILD_ANIMATION_FRONT and
				// base-game wilds in FRONT_WIND, so the mode picks which layer's particles to
				// kill.
				if (IsDoingFreeSpins)
				{
					wildAnimToStop.GetAEComp().GetLayer(LAYERS.WILD_ANIMATION_FRONT).GetReplacementSprite().KillParticles();
				}
				else
				{
					wildAnimToStop.GetAEComp().GetLayer(LAYERS.FRONT_WIND).GetReplacementSprite().KillParticles();
				}
			}
				
			_sprites_WildAnimsToPlay.Clear();
			StopBaseSymbolAnimations();
			foreach (PhantomSprite symAParticle in _sprites_SymAParticles)
			{
				symAParticle.KillParticles();
			}
			
			// Shows landed feature symbols but leaves the list as is. SetFeatureSymbolVisible
			// empties it on the next spin reset.
			foreach (RubyLinkDecoratedHydraSymbol symbol in _symbols_FeatureSymbolsThatLanded)
			{
				symbol.SetVisibility(true);
			}
			
			SetSymbolsInAPaylineVisible();
			ClearBonusSymbolOverlaysAndTurnSymbolsOn();
		}
		
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			SlotEventShowWinningLine pShowLineEvt = e as SlotEventShowWinningLine;
			// Plays overlays for the winning line now shown. Each symbol with an overlay is
			// hidden, its overlay is placed on it and played, and the symbol is shown again after
			// the overlay.
			float time = PhantomUtil.PhantomGetTimeMS();
			WinningLineInfo pLine = pShowLineEvt.winningLines.At(pShowLineEvt.currentShowingIndex);
			// With insta spins the line is still shown by the base class, but no overlays play.
			if (!bInstaSpinsEnabled)
			{
				PhantomArrayList<HydraSymbol> pSymbols = pLine.GetSymbolsInPayline();
				for (int j = 0; j < pLine.winningSymbolCount; ++j)
				{
					HydraSymbol currentSym = pSymbols.At(j);
					
					// PIRATE_OF_PALACE also gets a front particle effect at the same payline
					// position.
					if (currentSym.GetIndex() == (int)RubyLinkCleopatrasEmpireSymbols.PIRATE_OF_PALACE)
					{
						_sprites_SymAParticles[j].SetMidPosition(currentSym.GetMidPosition());
						_sprites_SymAParticles[j].QueueStartAnimation(time);
					}
					
					if (_dict_BaseSymbolAnims.ContainsKey(currentSym.GetIndex()))
					{
						
						PhantomSprite[] symbolAnims = _dict_BaseSymbolAnims[currentSym.GetIndex()];
						int animIndex = j;
						// A scatter's place in the line is not its reel, so the overlay is picked
						// by reel id. Particles left from a previous showing are cleared before it
						// restarts.
						if (currentSym.IsScatterSymbol() == true)
						{
							animIndex = currentSym.pSymbolInfo.iReelID;
							symbolAnims[animIndex].GetAEComp().GetLayer(LAYERS.SYMBOL_DEFAULT_PARTICLES).GetReplacementSprite().KillParticles();
							symbolAnims[animIndex].GetAEComp().GetLayer(LAYERS.SYMBOL_MUD_PARTICLES).GetReplacementSprite().KillParticles();
						}
						currentSym.SetVisibility(false);
						_symbols_Payline.Add(currentSym);
						symbolAnims[animIndex].SetMidPosition(currentSym.GetMidPosition());
						symbolAnims[animIndex].SetFadeLevel(1f);
						symbolAnims[animIndex].StartAnimation();
						float animTime = symbolAnims[animIndex].GetAnimatingComposition().GetAnimationDuration();
						// The overlay fades out right when its composition ends, and the timer
						// shows the hidden symbols again then.
						symbolAnims[animIndex].QueueFade(time+animTime, 1f, 0f, 0f);
						HydraTime.StartTimer(animTime, false, -1, SetSymbolsInAPaylineVisible);
				   }
				}
			}
		}
#region Post Spin Helpers
		private void SetFeatureSymbolVisible()
		{
			// Shows all landed feature symbols and empties the list. It is called from the landing
			// timer and from the per-spin reset.
			foreach (RubyLinkDecoratedHydraSymbol symbol in _symbols_FeatureSymbolsThatLanded)
			{
				symbol.SetVisibility(true);
			}
			_symbols_FeatureSymbolsThatLanded.Clear();
		}
		
		//Set Symbol in Payline Back to Visible
		private void SetSymbolsInAPaylineVisible()
		{
			foreach (HydraSymbol symbol in _symbols_Payline)
			{
				symbol.SetVisibility(true);
			}
			_symbols_Payline.Clear();
		}
		
		private void TurnOnAllLayersOnFeatureSymbol(PhantomSprite spriteFeat)
		{
			// Re-enables every layer, undoing the tier-specific disabling from the last landing.
			foreach (PhantomAfterEffectsLayer layer in spriteFeat.GetAEComp().GetLayers())
			{
				layer.SetDisabled(false);
			}
		}
#endregion

#region Bonus
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Decides this spin's Ruby Link trigger here, before line pays.
			// AddPostPayBonusRoundsToQueue reads the result to queue the feature after the pays.
			base.AddPrePayBonusRoundsToQueue(theQueue);
			_hasRubyLinkFeatureTriggered = _bonus_RubyLink.HasFeatureTriggered(_iNumberOfFeatureSymbolsLanded);
			// Enough counted bonus symbols retrigger free spins while in free spins. In the base
			// game they queue the free-games intro, then the free spins themselves.
			if (_iNumberOfBonusSymbolsLanded >= RubyLinkCleopatrasEmpireHelper.NUMBER_OF_BONUS_SYMBOLS_FOR_BONUS)
			{
				if (IsDoingFreeSpins)
				{
					// Also stops AddPostPayBonusRoundsToQueue from queuing the outro when the last
					// free spin retriggers.
					_bNeedToRetrigger = true;
					AddRetriggerBonusToQueue(theQueue);
				}
				else
				{
					AddTransInBonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue);
				}
			}
		}
		
		private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// The intro round shows no text or payline info and uses no payout queue. Its work
			// happens in the transition substates.
			BonusInformation transInBonus = new BonusInformation();
			transInBonus.m_bUsePayoutTaskQueue = false;
			transInBonus.bNeedToShowTriggeredText = false;
			transInBonus.bNeedToShowFreeSpinsRemainText = false;
			transInBonus.bNeedsToShowPaylineInfo = false;
			transInBonus.iUniqueID = RubyLinkCleopatrasEmpireHelper.BONUS_TRANS_IN;
			transInBonus.eTaskType = BonusRoundTasks.BONUS;
			transInBonus.fTimeToShowTriggered = 0f;
			transInBonus.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(transInBonus, theQueue);
		}
		
		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// The free spins round grants NUMBER_OF_FREE_SPINS spins and shows its texts and
			// payline info.
			BonusInformation freeSpinsBonus = new BonusInformation();
			freeSpinsBonus.m_bUsePayoutTaskQueue = true;
			freeSpinsBonus.bNeedToShowTriggeredText = true;
			freeSpinsBonus.bNeedToShowFreeSpinsRemainText = true;
			freeSpinsBonus.bNeedsToShowPaylineInfo = true;
			freeSpinsBonus.iUniqueID = RubyLinkCleopatrasEmpireHelper.FREE_SPINS;
			freeSpinsBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
			freeSpinsBonus.fTimeToShowTriggered = 0f;
			freeSpinsBonus.fTimeToTransitionOutOf = 0f;
			freeSpinsBonus.iFreeSpinCount = RubyLinkCleopatrasEmpireHelper.NUMBER_OF_FREE_SPINS;
			HydraReelSet pSet0 = pListReelSets.At(RubyLinkCleopatrasEmpireHelper.REELSET_BASE_GAME);

			
			// For the payline.
			PhantomArrayList<HydraSymbol> aSymbolsToMoveToBestPlace = new PhantomArrayList<HydraSymbol>();
			// Collects every bonus symbol on the base-game set into one SPECIFIC_SYMBOLS line and
			// adds it as a winning line, so the trigger shows like a payline.
			HydraReelSetIterator pReelSetIter = new HydraReelSetIterator( pSet0, false );
			while ( pReelSetIter.GetNext() )
			{
				if (pReelSetIter.pSymbol.GetIndex() == (int)RubyLinkCleopatrasEmpireSymbols.BONUS)
				{
					aSymbolsToMoveToBestPlace.Add(pReelSetIter.pSymbol);
				}
			}

			freeSpinsBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			freeSpinsBonus.line.winningSymbolCount = aSymbolsToMoveToBestPlace.Count;
			freeSpinsBonus.line.SetSymbolsInPayline( aSymbolsToMoveToBestPlace );
			pSet0.AddWinningLine( freeSpinsBonus.line );
			AddBonusToQueue(freeSpinsBonus, theQueue);
		}
		
		private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Like the intro round, the retrigger shows nothing on its own. InitRetriggerBonus and
			// UpdateRetriggerBonus run it.
			BonusInformation retriggerBonus = new BonusInformation();
			retriggerBonus.m_bUsePayoutTaskQueue = false;
			retriggerBonus.bNeedToShowTriggeredText = false;
			retriggerBonus.bNeedToShowFreeSpinsRemainText = false;
			retriggerBonus.bNeedsToShowPaylineInfo = false;
			retriggerBonus.iUniqueID = RubyLinkCleopatrasEmpireHelper.BONUS_RETRIGGER;
			retriggerBonus.eTaskType = BonusRoundTasks.BONUS;
			retriggerBonus.fTimeToShowTriggered = 0f;
			retriggerBonus.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(retriggerBonus, theQueue);
		}
		
		private void SwitchReelSet(int nextReelSetId)
		{
			// Swaps the active reel set and cross-fades the base-game and free-games scenery by
			// setting fade levels straight to 1 or 0.
			HydraReelSet currReelSet = GetCurrentReelSet();
			HydraReelSet nextReelSet = pListReelSets.At(nextReelSetId);
			_iCurrentReelSet = nextReelSetId;
			
			SetReelsetEnabled(currReelSet, false);
			SetReelsetEnabled(nextReelSet, true);
			
			if (nextReelSetId == RubyLinkCleopatrasEmpireHelper.REELSET_BASE_GAME)
			{
				_sprite_BaseBkg.SetFadeLevel(1f);
				_sprite_BaseBkgOverlay.SetFadeLevel(1f);
				_sprite_BaseReels.SetFadeLevel(1f);
				_sprite_BgBkgAmbient.SetFadeLevel(1f);
				_sprite_BgBkgFishEFX.SetFadeLevel(1f);

				
				_sprite_FreeGamesBkg.SetFadeLevel(0f);
				_sprite_FreeGamesBkgWaves.ClearActionsQueue();
				_sprite_FreeGamesBkgWaves.SetFadeLevel(0f);
				_sprite_FreeGamesBkgOverlay.SetFadeLevel(0f);
				_sprite_FreeGamesReels.SetFadeLevel(0f);
			}
			else
			{
				_sprite_BaseBkg.SetFadeLevel(0f);
				_sprite_BaseBkgOverlay.SetFadeLevel(0f);
				_sprite_BaseReels.SetFadeLevel(0f);
				_sprite_BgBkgAmbient.SetFadeLevel(0f);
				_sprite_BgBkgAmbient.StopAnimation();
				_sprite_BgBkgFishEFX.SetFadeLevel(0f);
				_sprite_BgBkgFishEFX.StopAnimation();
				
				_sprite_FreeGamesBkg.SetFadeLevel(1f);
				_sprite_FreeGamesBkgOverlay.SetFadeLevel(1f);
				_sprite_FreeGamesReels.SetFadeLevel(1f);
				// Any set other than the base game is randomized when it becomes active.
				nextReelSet.RandomizeReels();
			}
		}

		private void RandomizeWaveAnimation()
		{
			// Starts a wave after a random delay of 500 to 3000 ms, and sets the wave timer to end
			// when that wave ends.
			_bPlayingFreeGamesWaves = true;
			float pTime = PhantomUtil.PhantomGetTimeMS();
			float randomWaveDelay = UnityEngine.Random.Range(500f, 3000f);
			float waveDuration = _sprite_FreeGamesBkgWaves.GetAEComp().GetAnimationDuration();
			_sprite_FreeGamesBkgWaves.QueueFade(pTime+randomWaveDelay, 0f, 1f, 0f);
			_sprite_FreeGamesBkgWaves.QueueStartAnimation(pTime+randomWaveDelay);
			// For example, a 400 ms delay with a 2000 ms wave ends the timer at 2400 ms.
			// UpdateGameObjects then starts the next wave while waves are enabled.
			_sprite_FreeGamesWavesTimer.QueueDummyAction(pTime+waveDuration+randomWaveDelay, 0f);
		}
		
		private void SetReelsetEnabled(HydraReelSet pSet, bool bEnabled)
		{
			pSet.SetIsActive(bEnabled);
			pSet.SetIsVisible(bEnabled);
			pSet.SetDoBroadcastLineInfo(bEnabled);
		}
		
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			// The mode flag set here tells the next spin reset which mode's board to clear. The
			// Ruby Link round and a payout round follow the line pays.
			if (_hasRubyLinkFeatureTriggered)
			{
				if (IsDoingFreeSpins)
				{
					_bHasRubyLinkFeatureTriggeredInFreeSpins = _hasRubyLinkFeatureTriggered;
				}
				else
				{
					_bHasRubyLinkFeatureTriggeredInBase = _hasRubyLinkFeatureTriggered;
				}
				
				// Clears the jackpot ranks from the normal landing so that ranks during the
				// feature count only locks made inside it.
				ResetHighJackpotSymbolLandedOnReels();
				AddBonusToQueue(_bonus_RubyLink, theQueue);
				AddPayoutBonusToQueue(theQueue);
			}
			
			// The outro is queued after the last free spin, unless that spin retriggered more
			// spins.
			if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !_bNeedToRetrigger) 
			{
				AddTransOutBonusToQueue(theQueue);
			}
		}
		
		private void ResetHighJackpotSymbolLandedOnReels()
		{
			for (int i = 0; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				_ints_HighestJackpotSymbolLandedOnReel[i] = 0;
			}
		}
		
		private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transInBonus = new BonusInformation();
			transInBonus.m_bUsePayoutTaskQueue = false;
			transInBonus.bNeedToShowTriggeredText = false;
			transInBonus.bNeedToShowFreeSpinsRemainText = false;
			transInBonus.bNeedsToShowPaylineInfo = false;
			transInBonus.iUniqueID = RubyLinkCleopatrasEmpireHelper.BONUS_TRANS_OUT;
			transInBonus.eTaskType = BonusRoundTasks.BONUS;
			transInBonus.fTimeToShowTriggered = 0f;
			transInBonus.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(transInBonus, theQueue);
		}
		
		private void AddPayoutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation payoutBonus = new BonusInformation();
			// A payout round with no payline, scatter or bonus-only payout events of its own.
			payoutBonus.eTaskType = BonusRoundTasks.PAYOUT;
			payoutBonus.bAddPaylinePayoutsEvent = false;
			payoutBonus.bAddScatterPayoutsEvent = false;
			payoutBonus.bAddBonusOnlyPayoutEvent = false;
			AddBonusToQueue(payoutBonus, theQueue);
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0f; //Set to 0 because there is no music when transitioning out of the bonus
		}
		
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0f; //same as above comment
		}
		
		private void SwitchToSubstate(int nStateToBecome)
		{
			float pTime = PhantomUtil.PhantomGetTimeMS();

			// The enter delegate gets the time of the switch, so every enter function schedules
			// relative to the same moment. Ids without an enter delegate only change the state.
			_iCurrentSubstate = nStateToBecome;
			if (bonusEnterFuncs.ContainsKey(_iCurrentSubstate))
			{
				bonusEnterFuncs[_iCurrentSubstate](pTime);
			}
		}
		
		public override void InitBonus()
		{
			base.InitBonus();
			// Starts whichever round the queue reached. Rounds with no case here, such as free
			// spins and payout, run only the base class's setup.
			switch (GetCurrentBonusID())
			{
				case RubyLinkCleopatrasEmpireHelper.BONUS_TRANS_IN:
					InitTransInBonus();
					break;
				case RubyLinkCleopatrasEmpireHelper.BONUS_TRANS_OUT:
					InitTransOutBonus();
					break;
				case RubyLinkCleopatrasEmpireHelper.BONUS_RETRIGGER:
					InitRetriggerBonus();
					break;
				// Offers this spin's non-feature positions to the math model before the bonus
				// starts, so the feature's reel sets can use them.
				case RubyLinkCleopatrasEmpireHelper.BONUS_RUBY_LINK:
					(mathModel as RubyLinkCleopatrasEmpireMathModel).SetupReelSetsForRubyLinkFeature(_sspFeatureAvailablePositions);
					// Clears overlays and hidden symbols from the triggering spin before the
					// feature board takes over.
					EndPaylineCycling();
					_bDidRubyLinkFeature = true;
					// Recorded so ClearRubyLinkBonus can later switch back to the set the feature
					// started from.
					_bonus_RubyLink.TriggeringReelSet = GetCurrentReelSet();
					ClearBonusSymbolOverlaysAndTurnSymbolsOn();
					
					if (!IsDoingFreeSpins)
					{
						// Base-game ambient music or free-spins music fades out, depending on
						// mode, and the feature loop takes over.
						StopAmbientAndStoryboardMusic(RubyLinkCleopatrasEmpireHelper.DURATION_OF_SONG_FADE_OUT);
					}
					else
					{
						pSlotCelebrationManager.StopFreeSpinMusic(RubyLinkCleopatrasEmpireHelper.DURATION_OF_SONG_FADE_OUT);
					}
					
					_assetMap_Game.sample_RLFeatureLoop.Loop();
					_iCurrentFeatureTrigSoundIndex = 0;
					_bonus_RubyLink.InitBonus(m_iBetPerLine);
					break;
				default:
					break;
			}
		}
		
		public override void UpdateBonus()
		{
			// The Ruby Link round runs its own state machine here. Other rounds go to the
			// retrigger update or the transition substates.
			base.UpdateBonus();
			switch (GetCurrentBonusID())
			{
				case RubyLinkCleopatrasEmpireHelper.BONUS_RETRIGGER:
					UpdateRetriggerBonus();
					break;
				case RubyLinkCleopatrasEmpireHelper.BONUS_RUBY_LINK:
					_bonus_RubyLink.UpdateBonusStates();
					_bonus_RubyLink.UpdateGraphics();
					
					// When the bonus returns to its lock state after respin locks, the per-reel
					// sound flags, the sound index and the jackpot ranks reset once for the next
					// respin.
					if (_bReelsCurrentlySpinningDuringRubyLinkBonus 
					    && _bonus_RubyLink.CurrentState == _bonus_RubyLink._STATE_LOCK_SYMBOLS)
					{
						_bReelsCurrentlySpinningDuringRubyLinkBonus = false;
						for (int i = 0; i < _bools_HavePlayedFeatureLandingSoundOnReelThisSpin.Length; i++)
						{
							_bools_HavePlayedFeatureLandingSoundOnReelThisSpin[i] = false;
						}
						_iCurrentFeatureTrigSoundIndex = 0;
						ResetHighJackpotSymbolLandedOnReels();
					}

					// Checked each frame while the feature is complete.
					if (_bonus_RubyLink.IsFeatureComplete())
					{
						SetWinAmountAndEndBonus();
					}
					break;
				default:
					UpdateMyBonuses();
					break;
			}
		}
		
		private void UpdateMyBonuses()
		{
			// Runs the active transition substate's update. With no substate, it checks whether
			// the round's payout is done.
			if (_iCurrentSubstate != (int)RubyLinkCleopatrasEmpireBonusSubstates.NON_STATE)
			{
				bonusUpdateFuncs[_iCurrentSubstate]();
			}
			else
			{
				CheckPayoutStatus();
			}
		}
		
		private void SetWinAmountAndEndBonus()
		{
			// Copies the feature's total into the bonus win and its line, restores the mode's
			// music, and makes the feature line the only winning line shown.
			m_i64BonusWinAmount = _bonus_RubyLink.WinAmount;
			_bonus_RubyLink.line.creditsWon = m_i64BonusWinAmount;
			//for instaspin, this will set the win meter correctly
			if (bInstaSpinsEnabled && IsDoingFreeSpins)
			{
				// In free spins with insta spins, the bonus-ended event is broadcast here so the
				// win meter shows the feature amount.
				SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64BonusWinAmount, m_eCurrentDenomination, bDreamWorld, false, GameLabels.TITLE_FREE_SPINS));
			}
			
			_assetMap_Game.sample_RLFeatureLoop.SetFadeOut(100f);
			
			if (!IsDoingFreeSpins)
			{
				StartAmbientAndStoryboardMusic(RubyLinkCleopatrasEmpireHelper.DURATION_OF_SONG_FADE_OUT);
			}
			else
			{
				pSlotCelebrationManager.StartFreeSpinMusic();
			}
			
			// Earlier winning lines are removed so only the feature's line is shown for its
			// payout.
			GetCurrentReelSet().ClearWinningLines();
			GetCurrentReelSet().AddWinningLine(_bonus_RubyLink.line);

			CheckPayoutStatus();
		}

		//Intro
		private void InitGameIntro()
		{
			// Queues the whole intro against one start time, with input disabled until
			// UpdateGameIntro ends it.
			float pTime = PhantomUtil.PhantomGetTimeMS();
			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
			_sprite_IntroBKGOverlay.QueueFade(pTime, 0f, 1f, 0f);
			_sprite_IntroBKGOverlay.QueueStartAnimation(pTime);
			_sprite_IntroBKG.QueueFade(pTime, 0f, 1f, 0f);
			_sprite_IM_rubyLinkNeptunesDynasty.QueueFade(pTime, 0f, 1f, 0f);
			_sprite_IM_rubyLinkNeptunesDynasty.QueueStartAnimation(pTime);
			_sprite_IntroWave.QueueStartAnimation(pTime);
			// The intro backgrounds fade out over 1000 ms, starting at DURATION_OF_GAME_INTRO.
			float endTime = 1000f;
			_sprite_IntroBKG.QueueFade(pTime+RubyLinkCleopatrasEmpireHelper.DURATION_OF_GAME_INTRO, 1f, 0f, endTime);
			_sprite_IntroBKG.QueueStopAnimation(pTime+RubyLinkCleopatrasEmpireHelper.DURATION_OF_GAME_INTRO);
			_sprite_IntroBKGOverlay.QueueFade(pTime+RubyLinkCleopatrasEmpireHelper.DURATION_OF_GAME_INTRO, 1f, 0f, endTime);
			_sprite_IntroBKGOverlay.QueueStopAnimation(pTime+RubyLinkCleopatrasEmpireHelper.DURATION_OF_GAME_INTRO);
			
			// The base ambience starts at DURATION_OF_GAME_INTRO + 1000 + 2750 − 3000, which is
			// DURATION_OF_GAME_INTRO + 750, 250 ms before the intro fade ends.
			_sprite_BgBkgFishEFX.QueueStartAnimation(pTime+RubyLinkCleopatrasEmpireHelper.DURATION_OF_GAME_INTRO+endTime+2750f-3000f);
			_sprite_BgBkgAmbient.QueueStartAnimation(pTime+RubyLinkCleopatrasEmpireHelper.DURATION_OF_GAME_INTRO+endTime+2750f-3000f);

			// The intro ends at DURATION_OF_GAME_INTRO + 3750 unless the player clicks through
			// first.
			_sprite_IntroTimer.QueueDummyAction(pTime+RubyLinkCleopatrasEmpireHelper.DURATION_OF_GAME_INTRO+endTime+2750f, 0f);
		}
		
		private void UpdateGameIntro()
		{
			// Re-read every frame. A mouse-up or insta spins ends the intro early.
			_bIsIntroClickedThrough = (PhantomUtil.IsMouseButtonUp()) || bInstaSpinsEnabled;
			if (_sprite_IntroTimer.ActionsComplete() || _bIsIntroClickedThrough)
			{
				// Clicking through skips the queued ambience starts and starts it at once, and
				// fades the intro music.
				if(_bIsIntroClickedThrough)
				{
					
					_sprite_BgBkgFishEFX.ClearActionsQueue();
					_sprite_BgBkgFishEFX.StartAnimation();
					_sprite_BgBkgAmbient.ClearActionsQueue();
					_sprite_BgBkgAmbient.StartAnimation();
					GetIntroMusic().SetFadeOut(RubyLinkCleopatrasEmpireHelper.DURATION_FADE_OUT_MAIN_MUSIC);
					_bIsIntroClickedThrough = false;
				}

				// Cancels queued ambient fade-ins and gives input back whether the intro ended by
				// timer or by click.
				pSprite_SoundFadeInAmbientController.ClearActionsQueue();
				SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
				
				//nullify
				_sprite_IntroBKGOverlay.nullPointers();
				// All four intro sprites are nulled together, so UpdateGameObjects and
				// RenderGameOverlay only need to null-check _sprite_IM_rubyLinkNeptunesDynasty.
				_sprite_IntroBKGOverlay = null;
				_sprite_IntroBKG.nullPointers();
				_sprite_IntroBKG = null;
				
				_sprite_IM_rubyLinkNeptunesDynasty.StopAnimation();
				_sprite_IM_rubyLinkNeptunesDynasty.nullPointers();
				_sprite_IM_rubyLinkNeptunesDynasty = null;
				
				_sprite_IntroWave.StopAnimation();
				_sprite_IntroWave.nullPointers();
				_sprite_IntroWave = null;

				_bShouldUpdateIntro = false;
			}
		}

#region Trans In
		private void InitTransInBonus()
		{
			// The free-games intro goes through its intro, idle and exit substates and then leaves
			// the substate machine.
			SwitchToSubstate((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_IN_INTRO);
		}
		
		private void EnterFreeGamesTransInIntroSubstate(float fTime)
		{
			// Everything waits for the bonus landing effect to finish plus 250 ms. For example, a
			// 1500 ms effect gives a 1750 ms delay.
			float delayToStartBonus = GetBonusStartingDelayWhenBonusSymbolsLand();
			HandleBonusSymbolAnimation(delayToStartBonus);
			
			float bonusIntroSoundDuration = _assetMap_Game.sample_RLBonus.GetSampleLength();
			_sprite_SoundHandler.QueuePlaySound(fTime+delayToStartBonus, _assetMap_Game.sample_RLBonus, false);
			// Base music is stopped at the same moment the bonus sound starts.
			// UpdateFreeGamesTransInIntroSubstate carries this out when the timer completes.
			_sprite_StopBaseGameMusicTimer.QueueDummyAction(fTime+delayToStartBonus, 0f);
			_bHaveQueuedDummyActionForStoppingBaseMusic = true;

			// The looping intro music, the enter sound and the enter animation all start after the
			// bonus sound, at delay plus the sample's length.
			_sprite_SoundHandler.QueuePlaySound(fTime+delayToStartBonus+bonusIntroSoundDuration, _assetMap_Game.sample_RLBonusIntro, true);
			_sprite_SoundHandler.QueuePlaySound(fTime+delayToStartBonus+bonusIntroSoundDuration, _assetMap_Game.sample_RLFGEnter);
			// Switches off the wave loop flag when the enter animation starts.
			HydraTime.StartTimer(delayToStartBonus+bonusIntroSoundDuration, false, -1, StopBkgWaves);
			
			_sprite_FGIntroEnterAEComp.QueueFade(fTime+delayToStartBonus+bonusIntroSoundDuration, 0f, 1f, 0f);
			_sprite_FGIntroEnterAEComp.QueueStartAnimation(fTime+delayToStartBonus+bonusIntroSoundDuration);
			float enterTransDuration = _sprite_FGIntroEnterAEComp.GetAnimatingComposition().GetAnimationDuration();
			// The bonus timer ends with the enter animation, at delay + sound length + animation
			// length from the switch time.
			_sprite_BonusDummyTimer.QueueDummyAction(fTime+delayToStartBonus+bonusIntroSoundDuration+enterTransDuration, 0f);
		}
		
		private void StopBkgWaves()
		{
			_bPlayingFreeGamesWaves = false;
		}
		
		//Bonus Symbol Related Functions Only
		private void HandleBonusSymbolAnimation(float delayToStartBonus)
		{
			// Moves every counted bonus reel from its landing effect to its bonus overlay at the
			// same delay, so the trigger shows one continuous animation per symbol.
			float pTime = PhantomUtil.PhantomGetTimeMS();
			PhantomSprite[] symbolOverLayAnims = _dict_BaseSymbolAnims[(int)RubyLinkCleopatrasEmpireSymbols.BONUS];
			for (int i = 0 ; i < RubyLinkCleopatrasEmpireHelper.NUMBER_OF_REELS; i++)
			{
				if (_bools_ShouldPlayBonusLandingSoundOnReel[i])
				{
					symbolOverLayAnims[i].QueueFade(pTime+delayToStartBonus, 0f, 1f, 0f);
					symbolOverLayAnims[i].QueueStartAnimation(pTime+delayToStartBonus);
					_sprites_SymbolBonusLand[i].QueueFade(pTime+delayToStartBonus, 1f, 0f, 0f);
					_sprites_SymbolBonusLand[i].QueueStopAnimation(pTime+delayToStartBonus);
				}
			}
		}
		private void UpdateFreeGamesTransInIntroSubstate()
		{
			// Stops base music only once the intro timer has passed its stop point, and only once
			// per intro.
			if (_sprite_StopBaseGameMusicTimer.ActionsComplete() && _bHaveQueuedDummyActionForStoppingBaseMusic)
			{
				StopAmbientAndStoryboardMusic(RubyLinkCleopatrasEmpireHelper.DURATION_OF_SONG_FADE_OUT);
				_bHaveQueuedDummyActionForStoppingBaseMusic = false;
			}
			
			// When the enter animation is done, the trigger's overlays are cleared and the
			// free-spins set and scenery are swapped in behind the transition.
			if(_sprite_BonusDummyTimer.ActionsComplete())
			{
				ClearAllRubyLinkBorders();
				ClearBonusSymbolOverlaysAndTurnSymbolsOn();
				PhantomSprite[] symbolOverLayAnims = _dict_BaseSymbolAnims[(int)RubyLinkCleopatrasEmpireSymbols.BONUS];
				foreach (PhantomSprite symbolOL in symbolOverLayAnims)
				{
					symbolOL.SetFadeLevel(0f);
					symbolOL.StopAnimation();
				}

				_sprite_FGBkgForTransition.SetFadeLevel(1f);
				SwitchReelSet(RubyLinkCleopatrasEmpireHelper.REELSET_FREE_SPINS);
				SwitchToSubstate((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_IN_IDLE);
			}
		}
		
		private void EnterFreeGamesTransInIdleSubstate(float fTime)
		{
			// The enter animation is replaced right away by the looping idle one. The zero-length
			// dummy action lets the idle update respond from the next frame.
			_sprite_FGIntroEnterAEComp.QueueFade(fTime, 1f, 0f, 0f);
			_sprite_FGIntroEnterAEComp.QueueStopAnimation(fTime);
			_sprite_FGIntroIdleAEComp.QueueFade(fTime, 0f, 1f, 0f);
			_sprite_FGIntroIdleAEComp.QueueStartAnimation(fTime);
			
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
		}
		
		private void UpdateFreeGamesTransInIdleSubstate()
		{
			if(_sprite_BonusDummyTimer.ActionsComplete())
			{
				// The idle animation holds until a mouse-up, or moves on at once with insta spins.
				if ((PhantomUtil.IsMouseButtonUp()) || bInstaSpinsEnabled)
				{
					SwitchToSubstate((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_IN_EXIT);
				}
			}
		}
		
		private void EnterFreeGamesTransInExitSubstate(float fTime)
		{
			float durationToFadeOutMusic = 100;
			// The intro loop fades over 100 ms as free-spins music starts and the exit animation
			// plays.
			_sprite_SoundHandler.QueueFadeOutSound(fTime, durationToFadeOutMusic, _assetMap_Game.sample_RLBonusIntro, false);

			pSlotCelebrationManager.StartFreeSpinMusic();

			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_RLFGIntroExit);
			_sprite_FGIntroIdleAEComp.QueueFade(fTime, 1f, 0f, 0f);
			_sprite_FGIntroIdleAEComp.QueueStartAnimation(fTime);
			_sprite_FGIntroExitAEComp.QueueFade(fTime, 0f, 1f, 0f);
			_sprite_FGIntroExitAEComp.QueueStartAnimation(fTime);
			_sprite_FGIntroExitParticle.QueueStartAnimation(fTime);
			
			float delayStartTransFade = 1000;
			float transitionFadeTime = 500;
			// The transition background starts fading 1000 ms into the exit and is gone 500 ms
			// later, showing the free-spins scene.
			_sprite_FGBkgForTransition.QueueFade(fTime+delayStartTransFade, 1f, 0f, transitionFadeTime);
			float exitTransDuration = _sprite_FGIntroExitAEComp.GetAnimatingComposition().GetAnimationDuration() ;
			// The exit animation, its particles and the ambient particles are timed from the
			// exit's own duration, which also sets the timer.
			_sprite_FGIntroExitAEComp.QueueFade(fTime+exitTransDuration, 1f, 0f, 0f);
			_sprite_FGIntroExitAEComp.QueueStopAnimation(fTime+exitTransDuration);
			_sprite_FGIntroExitParticle.QueueStopAnimation(fTime+exitTransDuration);
			_sprite_FreeGamesBkgAmbient.QueueStartAnimation(fTime+exitTransDuration);
			
			_sprite_BonusDummyTimer.QueueDummyAction(fTime+exitTransDuration, 0f);
		}
		
		private void UpdateFreeGamesTransInExitSubstate()
		{
			if(_sprite_BonusDummyTimer.ActionsComplete())
			{
				// Waves start only once the intro is done, and keep repeating until the outro
				// disables them.
				RandomizeWaveAnimation();
				SwitchToSubstate(-1); //Return to update bonus
			}
		}
#endregion

		private void InitTransOutBonus()
		{
			// Clears the last spin's overlays and writes the free-spins total into the tally shown
			// on both outro compositions.
			EndPaylineCycling();
			ClearBonusSymbolOverlaysAndTurnSymbolsOn();
			_sprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= HydraUtil.PENNIES_TO_TWO_DECS_LIMIT, false, 1, ShowAsCash));
			SwitchToSubstate((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_OUT_ENTER);
		}
		
		#region Trans Out
		private void EnterFreeGamesTransOutEnterSubstate(float fTime)
		{
			float transOutFadeDuration = 300;
			// The outro sound and animation start halfway through the 300 ms fade to the
			// transition backgrounds, at 150 ms.
			float enterTransOutSound = transOutFadeDuration/2;
			
			_sprite_FGBkgForTransition.QueueFade(fTime, 0f, 1f, transOutFadeDuration);
			_sprite_FGBkgOverlayForTransition.QueueFade(fTime, 0f, 1f, transOutFadeDuration);
			_sprite_FreeGamesBkgWaves.QueueStopAnimation(fTime+transOutFadeDuration);
			_sprite_FreeGamesBkgAmbient.QueueStopAnimation(fTime+transOutFadeDuration);
			_bPlayingFreeGamesWaves = false;
			
			pSlotCelebrationManager.StopFreeSpinMusic(200);
			_sprite_SoundHandler.QueuePlaySound(fTime+enterTransOutSound, _assetMap_Game.sample_RLBonusOutro);
			_sprite_FGOutroEnterAEComp.QueueFade(fTime+enterTransOutSound, 0f, 1f, 0f);
			_sprite_FGOutroEnterAEComp.QueueStartAnimation(fTime+enterTransOutSound);
			float sparkleDelay = RubyLinkCleopatrasEmpireHelper.DURATION_OF_REST_OF_FG_OUTRO_ANIM;
			// The white flash is shown DURATION_OF_REST_OF_FG_OUTRO_ANIM after the outro starts,
			// and the idle substate begins at the same moment.
			_sprite_WhiteBox.QueueFade(fTime+enterTransOutSound+sparkleDelay, 0f, 1f, 0f);
			
			_sprite_BonusDummyTimer.QueueDummyAction(fTime+enterTransOutSound+sparkleDelay, 0f);
		}
		
		private void UpdateFreeGamesTransOutEnterSubstate()
		{
			if(_sprite_BonusDummyTimer.ActionsComplete())
			{
				SwitchToSubstate((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_OUT_IDLE);
			}
		}
		
		private void EnterFreeGamesTransOutIdleSubstate(float fTime)
		{
			// The feature board from free spins is cleared here, since no further free spin will
			// reset it.
			if (_bHasRubyLinkFeatureTriggeredInFreeSpins)
			{
				ClearRubyLinkBonus();
				_bHasRubyLinkFeatureTriggeredInFreeSpins = false;
			}
			SwitchReelSet(RubyLinkCleopatrasEmpireHelper.REELSET_BASE_GAME);
			ClearAllRubyLinkBorders();
			// Borders are rebuilt for whatever feature symbols the base-game set is still showing.
			TurnRubyLinkBoardsBackOn(RubyLinkCleopatrasEmpireHelper.REELSET_BASE_GAME);
			
			float transOutDuration = _sprite_FGOutroEnterAEComp.GetAnimatingComposition().GetAnimationDuration();
			float sparkleDuration = RubyLinkCleopatrasEmpireHelper.DURATION_OF_REST_OF_FG_OUTRO_ANIM;
			// The idle substate waits until DURATION_OF_REST_OF_FG_OUTRO_ANIM before the end of
			// the outro-enter animation, so input is accepted as it finishes.
			float delayToRevealBaseBkg = transOutDuration-sparkleDuration;
			
			float fadeOutFlash = 500f;
			// Behind the 500 ms fade of the flash, the free-games transition backgrounds are
			// replaced by the base one.
			_sprite_WhiteBox.QueueFade(fTime, 1f, 0f, fadeOutFlash);
			_sprite_FGBkgForTransition.QueueFade(fTime, 1f, 0f, 0f);
			_sprite_FGBkgOverlayForTransition.QueueFade(fTime, 1f, 0f, 0f);
			_sprite_BaseBkgForTransition.QueueFade(fTime, 0f, 1f, 0f);

			_sprite_BonusDummyTimer.QueueDummyAction(fTime+delayToRevealBaseBkg, 0f);
		}
		
		private void UpdateFreeGamesTransOutIdleSubstate()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				// As with the intro idle, a mouse-up or insta spins moves the outro on.
				if ((PhantomUtil.IsMouseButtonUp()) || bInstaSpinsEnabled)
				{
					SwitchToSubstate((int)RubyLinkCleopatrasEmpireBonusSubstates.FREE_GAMES_TRANS_OUT_EXIT);
				}
			}
		}
		
		private void EnterFreeGamesTransOutExitSubstate(float fTime)
		{
			float durationMusicFadeOut = 100;
			_sprite_SoundHandler.QueueFadeOutSound(fTime, durationMusicFadeOut, _assetMap_Game.sample_RLBonusOutro, false);
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_RLFGOutroExit);
			
			_sprite_FGOutroEnterAEComp.QueueFade(fTime, 1f, 0f, 0f);
			_sprite_FGOutroEnterAEComp.QueueStopAnimation(fTime);
			_sprite_FGOutroExitAEComp.QueueFade(fTime, 0f, 1f, 0f);
			_sprite_FGOutroExitAEComp.QueueStartAnimation(fTime);
			
			float exitOutroTransDuration = _sprite_FGOutroExitAEComp.GetAnimatingComposition().GetAnimationDuration();

			float transitionBkgDuration = 300;
			// The base transition background fades over the last 300 ms of the exit animation. For
			// example, a 2000 ms exit fades it from 1700 ms to 2000 ms.
			float transitionBkgStartDuration = exitOutroTransDuration-transitionBkgDuration;
			
			_sprite_BaseBkgForTransition.QueueFade(fTime+transitionBkgStartDuration, 1f, 0f, transitionBkgDuration);
			
			// Base ambience starts again when the exit animation ends.
			_sprite_BgBkgFishEFX.QueueStartAnimation(fTime+exitOutroTransDuration);
			_sprite_BgBkgAmbient.QueueStartAnimation(fTime+exitOutroTransDuration);
			
			_sprite_BonusDummyTimer.QueueDummyAction(fTime+exitOutroTransDuration, 0f);
		}
		
		private void UpdateFreeGamesTransOutExitSubstate()
		{
			if(_sprite_BonusDummyTimer.ActionsComplete())
			{
				// The exit composition is hidden and stopped once the timer completes, then base
				// music returns and the substate machine is left.
				_sprite_FGOutroExitAEComp.SetFadeLevel(0f);
				_sprite_FGOutroExitAEComp.StopAnimation();
				
				StartAmbientAndStoryboardMusic(RubyLinkCleopatrasEmpireHelper.DURATION_OF_SONG_FADE_OUT);
				
				SwitchToSubstate(-1);
			}
		}
		#endregion

		#region Retrigger
		private void InitRetriggerBonus()
		{
			float pTime = PhantomUtil.PhantomGetTimeMS();
			// Waits for the bonus landing effects plus 250 ms, then plays the retrigger animation
			// and sound. The timer ends when that animation ends.
			float delayToStartBonus = GetBonusStartingDelayWhenBonusSymbolsLand();
			HandleBonusSymbolAnimation(delayToStartBonus);
			_sprite_Retrigger.QueueFade(pTime+delayToStartBonus, 0f, 1f, 0f);
			_sprite_Retrigger.QueueStartAnimation(pTime+delayToStartBonus);
			_sprite_SoundHandler.QueuePlaySound(pTime+delayToStartBonus, _assetMap_Game.sample_RLRetrigger);
			float numberOfSpinsRetrigger = _sprite_Retrigger.GetAnimatingComposition().GetAnimationDuration();
			_sprite_BonusDummyTimer.QueueDummyAction(pTime+delayToStartBonus+numberOfSpinsRetrigger, 0f);
			
		}
		
		private void UpdateRetriggerBonus()
		{
			if(_sprite_BonusDummyTimer.ActionsComplete())
			{
				// Adds NUMBER_OF_FREE_SPINS more spins once the animation finishes, then lets the
				// round's payout check run.
				AdjustNumberOfFreeSpins(RubyLinkCleopatrasEmpireHelper.NUMBER_OF_FREE_SPINS, true);
				CheckPayoutStatus();
			}
		}
#endregion

#endregion

#region Update
		public override void UpdateGameObjects()
		{
			// Ticks every persistent sprite each frame, including timers, so queued fades, sounds
			// and dummy actions move forward.
			base.UpdateGameObjects();
			
			_sprite_SoundHandler.Update();
			_sprite_BonusDummyTimer.Update();
			_sprite_BaseBkg.Update();
			_sprite_BaseBkgOverlay.Update();
			_sprite_BgBkgAmbient.Update();
			_sprite_BgBkgFishEFX.Update();
			_sprite_BaseReels.Update();
			_sprite_BaseReelFrame.Update();
			
			_sprite_FreeGamesBkg.Update();
			// The wave check reads the timer's state before the timer is updated this frame.
			if (_bPlayingFreeGamesWaves)
			{
				if (_sprite_FreeGamesWavesTimer.ActionsComplete())
				{
					RandomizeWaveAnimation();
				}
			}
			_sprite_FreeGamesWavesTimer.Update();
			_sprite_FreeGamesBkgWaves.Update();
			_sprite_FreeGamesBkgOverlay.Update();
			_sprite_FreeGamesBkgAmbient.Update();
			_sprite_FreeGamesReels.Update();
			
			_sprite_InfotextBkg.Update();
			_sprite_InfotextParticle.Update();
			_sprite_JackpotGrandInfotextHeader.Update();
			_sprite_JackpotMajorInfotextHeader.Update();
			_sprite_JackpotMinorInfotextHeader.Update();
			_sprite_JackpotMiniInfotextHeader.Update();
			_sprite_JackpotGrandInfotextFont.Update();
			_sprite_JackpotMajorInfotextFont.Update();
			_sprite_JackpotMinorInfotextFont.Update();
			_sprite_JackpotMiniInfotextFont.Update();
			
			// Intro sprites are ticked only until UpdateGameIntro nulls them.
			if (_sprite_IM_rubyLinkNeptunesDynasty != null)
			{
				_sprite_IntroTimer.Update();
				_sprite_IM_rubyLinkNeptunesDynasty.Update();
				_sprite_IntroBKG.Update();
				_sprite_IntroWave.Update();
				_sprite_IntroBKGOverlay.Update();
			}
			
			if (_bShouldUpdateIntro)
			{
				UpdateGameIntro();
			}

			foreach (int index in _dict_RubyLinkBorderAEComp.Keys)
			{
				foreach (int index2 in _dict_RubyLinkBorderAEComp[index].Keys)
				{
					_dict_RubyLinkBorderAEComp[index][index2].Update();
				}
			}

			foreach (int index in _dict_RubyLinkBorderFrameStack.Keys)
			{
				foreach (int index2 in _dict_RubyLinkBorderFrameStack[index].Keys)
				{
					_dict_RubyLinkBorderFrameStack[index][index2].Update();
				}
			}
			
			foreach (PhantomSprite pSym in _sprites_SymAParticles)
			{
				pSym.Update();
			}
			
			foreach (int id in _dict_BaseSymbolAnims.Keys)
			{
				foreach (PhantomSprite pSym in _dict_BaseSymbolAnims[id])
				{
					pSym.Update();
				}
			}
			
			// Only wild overlays started in this cycle are ticked; the rest stay idle.
			foreach (PhantomSprite pWild in _sprites_WildAnimsToPlay)
			{
				pWild.Update();
			}
			
			foreach (PhantomSprite[] arraySym in _sprites_SymbolFeatAnims)
			{
				foreach (PhantomSprite sym in arraySym)
				{
					sym.Update();
				}
			}
			
			for (int i = 0; i < _sprites_SymbolBonusLand.Length; ++i)
			{
				_sprites_SymbolBonusLand[i].Update();
			}
			
			foreach (PhantomSprite anticipeSprite in _sprites_Anticipation)
			{
				anticipeSprite.Update();
			}
			
			_sprite_StopBaseGameMusicTimer.Update();
			_sprite_BaseBkgForTransition.Update();
			_sprite_FGBkgForTransition.Update();
			_sprite_FGBkgOverlayForTransition.Update();
			_sprite_FGIntroEnterAEComp.Update();
			_sprite_FGIntroIdleAEComp.Update();
			_sprite_FGIntroExitAEComp.Update();
			_sprite_FGIntroExitParticle.Update();
			_sprite_Retrigger.Update();
			_sprite_FGOutroEnterAEComp.Update();
			_sprite_FGOutroExitAEComp.Update();
			_sprite_WhiteBox.Update();
		}
		
		public override void RenderReelPlateLayer()
		{
			// Draws both the base-game and free-games scenery every frame. Fade levels set by
			// SwitchReelSet decide which one shows, and borders are drawn over both.
			base.RenderReelPlateLayer();
			
			_sprite_BaseBkg.Draw();
			_sprite_BgBkgFishEFX.Draw();
			_sprite_BaseBkgOverlay.Draw();
			_sprite_BgBkgAmbient.Draw();
			_sprite_BaseReels.Draw();
			_sprite_FreeGamesBkg.Draw();
			_sprite_FreeGamesBkgWaves.Draw();
			_sprite_FreeGamesBkgOverlay.Draw();
			_sprite_FreeGamesBkgAmbient.Draw();
			_sprite_FreeGamesReels.Draw();
			
			foreach (int index in _dict_RubyLinkBorderAEComp.Keys)
			{
				foreach (int index2 in _dict_RubyLinkBorderAEComp[index].Keys)
				{
					
					_dict_RubyLinkBorderAEComp[index][index2].Draw();
				}
			}
			
			foreach (int index in _dict_RubyLinkBorderFrameStack.Keys)
			{
				foreach (int index2 in _dict_RubyLinkBorderFrameStack[index].Keys)
				{
					
					_dict_RubyLinkBorderFrameStack[index][index2].Draw();
				}
			}
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			// Draws the reel frame, then symbol overlays, particles, wilds, bonus landings and
			// anticipation above the reel symbols.
			_sprite_BaseReelFrame.Draw();
			foreach (int id in _dict_BaseSymbolAnims.Keys)
			{
				foreach (PhantomSprite pSym in _dict_BaseSymbolAnims[id])
				{
					pSym.Draw();
				}
			}
			
			foreach (PhantomSprite pSym in _sprites_SymAParticles)
			{
				pSym.Draw();
			}
			
			foreach(PhantomSprite pWild in _sprites_WildAnimsToPlay)
			{
				pWild.Draw();
			}

			for (int i = 0; i < _sprites_SymbolBonusLand.Length; ++i)
			{
				_sprites_SymbolBonusLand[i].Draw();
			}
			
			foreach (PhantomSprite anticipeSprite in _sprites_Anticipation)
			{
				anticipeSprite.Draw();
			}
		}
		
		public override void RenderGameOverlay()
		{
			// Draws the jackpot meter, the Ruby Link board, the feature landing animations and the
			// board's overlay layer in that order, so landing animations sit between the board's
			// two layers.
			base.RenderGameOverlay();

			_sprite_InfotextBkg.Draw();
			_sprite_InfotextParticle.Draw();
			_sprite_JackpotGrandInfotextHeader.Draw();
			_sprite_JackpotMajorInfotextHeader.Draw();
			_sprite_JackpotMinorInfotextHeader.Draw();
			_sprite_JackpotMiniInfotextHeader.Draw();
			_sprite_JackpotGrandInfotextFont.Draw();
			_sprite_JackpotMajorInfotextFont.Draw();
			_sprite_JackpotMinorInfotextFont.Draw();
			_sprite_JackpotMiniInfotextFont.Draw();

			_bonus_RubyLink.RenderReelSetLayer();

			foreach (PhantomSprite[] featAnims in _sprites_SymbolFeatAnims)
			{
				foreach (PhantomSprite featAnim in featAnims)
				{
					featAnim.Draw();
				}
			}
			
			_bonus_RubyLink.RenderGameOverlayLayer();
			
			// The intro covers the game until it is torn down.
			if (_sprite_IM_rubyLinkNeptunesDynasty != null)
			{
				_sprite_IntroBKG.Draw();
				_sprite_IntroBKGOverlay.Draw();
				_sprite_IM_rubyLinkNeptunesDynasty.Draw();
				_sprite_IntroWave.Draw();
			}
			
			// Transition sprites are drawn last so they cover the whole game. The outro-exit
			// composition and the white flash are drawn over the free-games overlay.
			_sprite_BaseBkgForTransition.Draw();
			_sprite_FGBkgForTransition.Draw();
			_sprite_FGIntroEnterAEComp.Draw();
			_sprite_FGIntroIdleAEComp.Draw();
			_sprite_FGIntroExitAEComp.Draw();
			_sprite_FGIntroExitParticle.Draw();
			_sprite_Retrigger.Draw();
			_sprite_FGOutroEnterAEComp.Draw();
			_sprite_FGBkgOverlayForTransition.Draw();
			_sprite_FGOutroExitAEComp.Draw();
			_sprite_WhiteBox.Draw();
		}
#endregion

#region Cheats
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			// Registers free-spin stops, the custom cheat buttons and the pickem menu for the
			// feature symbol type.
			SetFreeSpinReelStops();
			pCheatWindow.AddCustomCheat("Kill Free Spins",new HydraPhantomButton.HandleButtonEvent(CheatKillFreeSpins), true);
			// Empty-label buttons get a handler that does nothing.
			pCheatWindow.AddCustomCheat(string.Empty,new HydraPhantomButton.HandleButtonEvent(Nothing), false);
			pCheatWindow.AddCustomCheat("Gaff Ruby Link",new HydraPhantomButton.HandleButtonEvent(GaffRubyLink), true);
			// Read right after adding "Gaff Ruby Link", so it holds that button's index.
			_iCheatRubyLinkGaffingCheatId = pCheatWindow.GetLastCustomButtonIndex();
			_bCheatGaffingRubyLink = false;
			pCheatWindow.SetCheatTextColor(_iCheatRubyLinkGaffingCheatId, _bCheatGaffingRubyLink);
			pCheatWindow.AddCustomCheat(string.Empty,new HydraPhantomButton.HandleButtonEvent(Nothing), false);
			pCheatWindow.AddCustomCheat("RL and Bonus",new HydraPhantomButton.HandleButtonEvent(SetRubyLinkAndBonusSymbols), false);
			pCheatWindow.AddCustomCheat("Land All RL symbols",new HydraPhantomButton.HandleButtonEvent(LandAllRubyLinkSymbols), false);
			
			InitPickemMenu();
		}
		
		private void SetFreeSpinReelStops()
		{
			// Two stop sets, each with one stop per reel, handed to the cheat window's free-spin
			// cheat.
			int[][][] freespinreelStops = new int[2][][];
			
			freespinreelStops[0] = new int[5][];
			freespinreelStops[0][0] = new int[1];
			freespinreelStops[0][1] = new int[1];
			freespinreelStops[0][2] = new int[1];
			freespinreelStops[0][3] = new int[1];
			freespinreelStops[0][4] = new int[1];
			
			freespinreelStops[0][0][0] = 21;
			freespinreelStops[0][1][0] = 133;
			freespinreelStops[0][2][0] = 173;
			freespinreelStops[0][3][0] = 192;
			freespinreelStops[0][4][0] = 19;
			
			freespinreelStops[1] = new int[5][];
			freespinreelStops[1][0] = new int[1];
			freespinreelStops[1][1] = new int[1];
			freespinreelStops[1][2] = new int[1];
			freespinreelStops[1][3] = new int[1];
			freespinreelStops[1][4] = new int[1];
			
			freespinreelStops[1][0][0] = 143;
			freespinreelStops[1][1][0] = 140;
			freespinreelStops[1][2][0] = 41;
			freespinreelStops[1][3][0] = 166;
			freespinreelStops[1][4][0] = 0;
			
			pCheatWindow.ActivateFreeSpinCheat(freespinreelStops);
		}
		
		private void CheatKillFreeSpins(ButtonEvent buttonEvent)
		{
			// Leaves one free spin remaining.
			m_iNumberOfFreeSpins = 1;
		}
		
		private void Nothing(ButtonEvent buttonEvent)
		{
			
		}
		
		private void GaffRubyLink(ButtonEvent buttonEvent)
		{
			// Toggles gaffing on the Ruby Link bonus and recolours the button to match.
			_bCheatGaffingRubyLink = !_bCheatGaffingRubyLink;
			_bonus_RubyLink.SetGaffingCheat(_bCheatGaffingRubyLink);
			pCheatWindow.SetCheatTextColor(_iCheatRubyLinkGaffingCheatId, _bCheatGaffingRubyLink);
		}
		
		private void SetRubyLinkAndBonusSymbols(ButtonEvent buttonEvent)
		{
			// These reel cheats apply only while the Ruby Link feature reports complete. The stops
			// chosen depend on whether free spins are running.
			if (_bonus_RubyLink.IsFeatureComplete())
			{
				HydraReelSet pSet = GetCurrentReelSet();
				if (IsDoingFreeSpins)
				{
					CheatIndividualReel(pSet, 0, 4);
					CheatIndividualReel(pSet, 1, 13);
					CheatIndividualReel(pSet, 2, 143);
					CheatIndividualReel(pSet, 3, 181);
					CheatIndividualReel(pSet, 4, 173);
				}
				else
				{
					CheatIndividualReel(pSet, 0, 21);
					CheatIndividualReel(pSet, 1, 61);
					CheatIndividualReel(pSet, 2, 143);
					CheatIndividualReel(pSet, 3, 192);
					CheatIndividualReel(pSet, 4, 19);
				}
			}
		}
		
		private void LandAllRubyLinkSymbols(ButtonEvent buttonEvent)
		{
			// Same guard as above. The stops are forced on whichever set is current.
			if (_bonus_RubyLink.IsFeatureComplete())
			{
				HydraReelSet pSet = GetCurrentReelSet();
				CheatIndividualReel(pSet, 0, 37);
				CheatIndividualReel(pSet, 1, 61);
				CheatIndividualReel(pSet, 2, 74);
				CheatIndividualReel(pSet, 3, 39);
				CheatIndividualReel(pSet, 4, 139);
			}
		}

		private void InitPickemMenu()
		{
			// Labels run from major down to the lowest credit value. Blank entries sit at indexes
			// 15 and 17 so button ids line up with symbol ids in SetFeatureSymbolTypeForNextSpin.
			_sCHEATFeatureSymbolTypes = new string[]{"Feature Symbol Types", string.Empty, "Major", "Minor", "Mini", "5000", "2500", "2000", "1500", "1000", "500", "400", "300", "200", "150", string.Empty, "100", string.Empty, "50"};
			
			_bIsCheatingFeatureSymbolType = false;
			_iCHEATFeatureSymbolId = -1;
			
			pCheatWindow.AddPickemCheatWindow();
			//Set and Clear are last 2
			for (int i = 0; i < (_sCHEATFeatureSymbolTypes.Length); i++)
			{
				pCheatWindow.AddPickemCheatButton(_sCHEATFeatureSymbolTypes[i],new HydraPhantomButton.HandleButtonEvent(SetFeatureSymbolTypeForNextSpin), 0, false);
				// The header, the blank after it and the two blank placeholders are inactive;
				// every other label is selectable.
				if(i < CHEAT_FIRST_NON_HEADER_BUTTON_ID || i == CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID || i == CHEAT_SECOND_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID)
				{
					pCheatWindow.SetPickemButtonActive(0, i, false);
				}
				else
				{
					pCheatWindow.SetPickemButtonActive(0, i, true);
				}
			}
			
			pCheatWindow.AddPickemCheatButton("Set",new HydraPhantomButton.HandleButtonEvent(Set), -1, true);
			pCheatWindow.AddPickemCheatButton("Clear",new HydraPhantomButton.HandleButtonEvent(Clear), -1, true);
		}
		
		private void SetFeatureSymbolTypeForNextSpin(ButtonEvent e)
		{
			// Turns a pickem button id into a feature symbol id, skipping the blank buttons, then
			// marks only that button as chosen.
			int SYM_POST_MINI_JP_OFFSET = 2;	//2 is the id for Major Jackpot, on to Minor, Mini. ... etc.
			int SYM_PRE_MINI_JP_OFFSET = 12;
			
			//This is the ID they set the feature symbols to in RubyLinkHelper for Major, Minor, Mini and 5000, 2500 ... etc.
			int symId = e.eventID;
			int OFFSET_FROM_KEY_POSITION_ID = 0;
			if (symId > CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID)
			{
				if (symId < CHEAT_SECOND_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID)
				{
					OFFSET_FROM_KEY_POSITION_ID = 1;
				}
				else
				{
					OFFSET_FROM_KEY_POSITION_ID = 2;
				}
			}
			
			// For example, id 2 (Major) gives 12, id 5 (5000) gives 15, id 16 (100) gives 16 − 2 +
			// 12 − 1 = 25, and id 18 (50) gives 26.
			_iCHEATFeatureSymbolId = symId - SYM_POST_MINI_JP_OFFSET + SYM_PRE_MINI_JP_OFFSET - OFFSET_FROM_KEY_POSITION_ID;
			
			TurnOnAllFeatureSymbolButtons();
			// All buttons are re-enabled first, then the chosen one is disabled to show the
			// selection.
			pCheatWindow.SetPickemButtonActive(0, symId, false); //Sets the button turned off while choosing it
		}
		
		private void TurnOnAllFeatureSymbolButtons()
		{
			// Starts after the header buttons so they stay inactive.
			for (int i = CHEAT_FIRST_NON_HEADER_BUTTON_ID; i < _sCHEATFeatureSymbolTypes.Length; i++)
			{
				pCheatWindow.SetPickemButtonActive(0, i, true);
			}
		}
		
		protected override void Set(ButtonEvent e)
		{
			// Acts only in pickem window 0, where the feature-symbol buttons live, and only once a
			// symbol is chosen.
			int iActiveWindow = pCheatWindow.GetActiveWindow();
			if (iActiveWindow == 0)
			{
				if (_iCHEATFeatureSymbolId > -1)
				{
					_bIsCheatingFeatureSymbolType = true;
					(mathModel as RubyLinkCleopatrasEmpireMathModel).SetCheatedFeatureSymbol(_bIsCheatingFeatureSymbolType, _iCHEATFeatureSymbolId);
					TurnOnAllFeatureSymbolButtons();
					pCheatWindow.HidePickemCheatMenu();
				}
			}
		}
		
		/// <summary>
		/// Turns the cheated symbol off in the math model, forgets the choice and re-enables the
		/// buttons.
		/// </summary>
		private void Clear(ButtonEvent e)
		{
			int iActiveWindow = pCheatWindow.GetActiveWindow();
			if (iActiveWindow == 0)
			{
				_bIsCheatingFeatureSymbolType = false;
				(mathModel as RubyLinkCleopatrasEmpireMathModel).SetCheatedFeatureSymbol(_bIsCheatingFeatureSymbolType, _iCHEATFeatureSymbolId);
				_iCHEATFeatureSymbolId = -1;
				TurnOnAllFeatureSymbolButtons();
			}
		}

		private void CheatIndividualReel(HydraReelSet pSet, int iReel, int iReelStripIndex)
		{
			// Forces the chosen reel to a strip index and every other reel to its current
			// position, then marks the set to use the cheated stops. Inactive sets are left
			// untouched.
			if(pSet.GetIsActive())
			{
				for( int i = 0; i < pSet.GetNumberOfReels(); ++i )
				{
					// The other reels keep their current position, so only one reel changes per
					// call.
					int iThisReelReelStrip = ( iReel == i ) ? iReelStripIndex : pSet.GetReel( i ).GetReelPosition();
					
					pSet.GetReel(i).SetReelPosition(iThisReelReelStrip);
					pSet.CheatReel( i, iThisReelReelStrip );
				}
				pSet.SetReelsToCheat();
			}
		}
#endregion
		
#region Helpers
		private PhantomPoint GetScreenCenter()
		{
			// Filled in InitPhantomSprites from Coords rect 0. Sprites created before that would
			// get null.
			return _point_ScreenCenter;
		}
		
		private HydraReelSet GetCurrentReelSet()
		{
			// Depends on pListReelSets order matching reel set ids.
			return pListReelSets.At(_iCurrentReelSet);
		}
		
		private float GetBonusStartingDelayWhenBonusSymbolsLand()
		{
			// 250 ms plus the bonus landing effect's length. For example, with a 1500 ms effect it
			// returns 1750.
			float waitTime = 250;
			float bonusSymbolsLandDuration = _sprites_SymbolBonusLand[0].GetAnimatingComposition().GetAnimationDuration();
			return waitTime+bonusSymbolsLandDuration;
		}
		
		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);
			// Keeps the math model's cheat switch in step with the global config after a toggle.
			if (mathModel != null)
			{
				(mathModel as RubyLinkCleopatrasEmpireMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
#endregion
	}
}
