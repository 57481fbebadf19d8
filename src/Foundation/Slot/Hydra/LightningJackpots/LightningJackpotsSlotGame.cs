/*
 * Runs a slot game whose base game has five stacked reels, each built from several sub-reels, plus
 * a row of small gig reel sets that stay hidden until a gig is triggered. The overridden Init
 * methods build everything in the host's call order: asset map, math model, coordinates, reel sets
 * wrapped in a GameInGameManager, symbols, sprites, then the helper bonus objects in
 * InitPostAssetVariables. After each spin, AddPrePayBonusRoundsToQueue queues the plasma wild
 * round, the lightning transition in, a transition and tally pair for each triggered gig, and the
 * transition out. InitBonus and UpdateBonus dispatch on the current bonus ID and call
 * CheckPayoutStatus to move to the next entry. Delayed show and hide steps run through HydraTime
 * timer handles, and these steps share _iGiGIDToDisplay, _iSubstateForTransIn and the landing
 * counters.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots
{
	/// <summary>
	/// These settings cover every member of the class, so indexes into the fixed-size arrays below
	/// (15 help pages, 16 control transforms, 3 white boxes) have to stay in range at each call
	/// site.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)] //!! eliminates "null check" and related exception handling code
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)] //!! eliminates "Index was out of the array bounds" exception checks and related code
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)] //!! eliminates "Division by zero" exception checks.
	public class LightningJackpotsSlotGame : HydraReelSlotGame
	{
		//====================================================
		// VARIABLE DECLARATION
		//====================================================

		//---------------------
		// Asset Map
		//---------------------

		private LightningJackpotsAssetMap _assetMap_Game;

		//---------------------
		// Bonus Rounds
		//---------------------    

		private LightningJackpotsPlasmaWildBonus _plasmaWild_Bonus;
		/// <summary>
		/// Counts up one gig's win; it is handed three hide timer handles in InitPostAssetVariables
		/// so it can close the gig itself when its count-up ends.
		/// </summary>
		private LightningJackpotsTally _gameInGame_Tally_Bonus;

		/// <summary>
		/// The transition-into-gig and tally entries are single instances that
		/// AddPrePayBonusRoundsToQueue adds once per triggered gig, so the queue holds repeated
		/// references to the same objects.
		/// </summary>
		private BonusInformation _bonusInformation_PlasmaWild;
		private BonusInformation _bonusInformation_TransitionIntoGameInGame;
		private BonusInformation _bonusInformation_GigTally;

		//---------------------
		// Sprites and Fonts 
		//---------------------   

		private PhantomSprite _sprite_Background_LightningRods;
		/// <summary>
		/// Drawn first in RenderSymbolOverlayLayer, beneath the jackpot value fonts.
		/// </summary>
		private PhantomSprite _sprite_ReelFrame;

		private PhantomSprite _sprite_GiGHelpPageFrame;
		private PhantomSprite _sprite_GigPayline;
		private PhantomSprite _sprite_GigDiamondPayline;
		private PhantomSprite _sprite_GiG_ReelFrameGlow;

		/// <summary>
		/// One white box per gig reel, sized to that reel's rect in InitPhantomSprites and drawn
		/// only while the gig is in the spinning substate.
		/// </summary>
		private PhantomSprite[] _sprites_WhiteBoxesForGigReels;

		/// <summary>
		/// These two sprites are never drawn; they only carry queued sound plays and fades, which
		/// fire because UpdateGameObjects updates them every frame.
		/// </summary>
		private PhantomSprite _sprite_DummyBonusTimer = new PhantomSprite();
		private PhantomSprite _sprite_DummySFX = new PhantomSprite();

		/// <summary>
		/// One help page per gig, indexed directly by _iGiGIDToDisplay in UpdateGiGHelpPage.
		/// </summary>
		private PhantomSprite[] _sprites_GiGHelpPages = new PhantomSprite[15];

		/// <summary>
		/// Fifteen value labels whose text CalculateJackpotLevels sets from _GIG_JACKPOT_LEVELS
		/// times the total bet.
		/// </summary>
		private PhantomSprite[] _fonts_GigJackpotValues;
		

		
		//---------------------	
		// Rects
		//---------------------   

		private PhantomRect _rect_GameScreen;




		//---------------------	
		// Linking 
		//---------------------   

		private RenderTransform[] _renderTransforms_ControlSprite = new RenderTransform[16];

		/// <summary>
		/// Sized to match _renderTransforms_ControlSprite; the transition manager receives these
		/// sprites, and UpdateControlSprite writes into the transforms that the gig reel sets use
		/// for their symbols.
		/// </summary>
		private PhantomSprite[] _sprites_Control_ReelScaling = new PhantomSprite[16];

		/// <summary>
		/// Built in InitGigBonusInfo. The transition-out entry's line is replaced by
		/// SetWinningLineForGigFeature when the out transition ends.
		/// </summary>
		private BonusInformation _bonusInformation_Gig;
		private BonusInformation _bonusInformation_GigLightningTransIn;
		private BonusInformation _bonusInformation_GigLightningTransOut;

		/// <summary>
		/// Holds the gig reel sets keyed by reel set ID starting at 1, which is why every call into
		/// it passes _iGiGIDToDisplay + 1.
		/// </summary>
		private GameInGameManager gameInGameManager;

		/// <summary>
		/// Zero-based index of the gig being shown, or -1 when none is shown. Its value modulo 5
		/// selects the diamond payline type, and dividing it by INT_NUM_GIGS_PER_DENOM selects the
		/// glow colour.
		/// </summary>
		private int _iGiGIDToDisplay = -1;

		/// <summary>
		/// Each handle stays -1 until InitPreAssetVariables registers it; after that, StartTimer
		/// refers to the callback only through the handle.
		/// </summary>
		private int _iTimer_ShowGig = -1;
		private int _iTimer_ShowGigPaycharts = -1;
		private int _iTimer_HideGig = -1;
		private int _iTimer_HideGigPaycharts = -1;
		private int _iTimer_HideGigPayline = -1;
		private int _iTimer_EndLightningTransition = -1;
		private int _iTimer_SpinGig = -1;
		private int _iTimerResetGigHelpAECompToForwards = -1;

		//GiG Specific
		private bool _bShowingGiG = false;
		/// <summary>
		/// Running AND over the gig reels that have landed so far; it stays true only while each
		/// landed reel showed the top symbol, and InitBonus resets it for each gig.
		/// </summary>
		private bool bHighestPayingSymbolsAreLanding = true;

		//---------------------	
		// Symbols
		//---------------------   

		private readonly long[] _GIG_JACKPOT_LEVELS = new long[] { 20, 100, 200, 1000, 10000,
                                                                    15,  75, 150,  750,  7500,
                                                                    10,  50, 100,  500,  5000 };

		/// <summary>
		/// One symbol array per gig, sized from INTS_GIG_SYMBOL_COUNTS_MATH_EDITION plus one slot
		/// for the trailing blank symbol.
		/// </summary>
		private HydraSymbol[][] _symbols_Gig;

		/// <summary>
		/// Slots up to INT_NUM_SYMBOLS_IN_BASE_GAME are filled by InitSymbolLists; this array
		/// becomes the base reel set's symbol list.
		/// </summary>
		private HydraSymbol[] _symbols_Main = new HydraSymbol[25];

		//---------------------
		// Substates
		//---------------------

		private int _iSubstateForTransIn = 0;

		/// <summary>
		/// Set by HandleGigReelLanded when the last gig reel lands and cleared by SpinGig;
		/// UpdateBonus waits on it before ending the gig transition.
		/// </summary>
		private bool _bGigHasLanded = false;

		/// <summary>
		/// Turns the gig payline on for a gig tally with a win; the HideGigPayline timer turns it
		/// off.
		/// </summary>
		private bool _bShowPayline = false;

		/// <summary>
		/// Counts gig reels landed in the current gig and drives the anticipation sample index and
		/// the end-of-spin check; reset in InitBonus.
		/// </summary>
		private int _iNumberOfGigReelsLanded = 0;

		/// <summary>
		/// Counts landed reels while the top-symbol chain holds; the bang-up bell plays when it
		/// reaches INT_PLAY_GIG_BANGUP_ON_HIGHEST_PAYING_SYMBOL_LAND_NUM.
		/// </summary>
		private int _iNumberOfHighestPayingGigSymbolsLanded = 0;

		//---------------------
		// Constants
		//---------------------

		private const int _SUBSTATE_TRANS_IN = 0;
		/// <summary>
		/// The gig transition moves through these in order: TRANS_IN while the lightning plays,
		/// SHORT_PAUSE once the spin timer is set, SPINNING after SpinGig, and STOPPED when the
		/// reels have landed.
		/// </summary>
		private const int _SUBSTATE_SHORT_PAUSE = 1;
		private const int _SUBSTATE_SPINNING = 2;
		private const int _SUBSTATE_STOPPED = 3;

		/// <summary>
		/// Timer and stop delays below use the same units as the HydraTime timers they are passed
		/// to.
		/// </summary>
		private const float _GIG_DELAY_BEFORE_SPINNING = 350.0f;
		private const float _GIG_STOP_DELAY = 1000.0f;
		/// <summary>
		/// Named for the tally count-up; the tally uses its own durations when it runs.
		/// </summary>
		private const float _GIG_TALLY_ACCUMULATOR_DURATION = 4000.0f;
		private const float _GIG_TRANSITION_OUT_DURATION = 4500.0f;

		/// <summary>
		/// Returned from HandleGigReelLanded in place of the normal gap, which holds the next gig
		/// reel back while the wind-up sample plays.
		/// </summary>
		private const float _DURATION_OF_GIG_ANTICIPATION_SOUND = 4000.0f;

		private const float _GIG_REEL_SPIN_SPEED = 0.005f;
		/// <summary>
		/// Also used as the fade-out time for symbol win samples and as the offset for the queued
		/// background sound.
		/// </summary>
		private const float _NORMAL_GIG_REEL_SPIN_DURATION = 100.0f;
		
		//Misc
		private LightningJackpotsTools _lightningJackpotsTools;

		/// <summary>
		/// Detects gig triggers on the base reels and keeps the gig ID list and matching symbol
		/// positions that SortTheGigList reorders.
		/// </summary>
		private LightningJackpotsGameInGameTransitionManager _gameInGame_Transiton;

		private PhantomSample _sample_CurrentReelSpin;
		/// <summary>
		/// Chooses which entry of samples_ReelSpin plays on each spin, drawing from 0 to 6.
		/// </summary>
		private HydraRandomWithoutRepeat _randomWithoutRepeat_CurrentReelSpinIndex;
		/// <summary>
		/// Gap between sub-reel stops; GetReelSpinDuration multiplies it by the sub-reel number.
		/// </summary>
		private const float _DELAY_BETWEEN_STACKED_REELSETS = 70.0f;

		/// <summary>
		/// Last total bet seen by UpdateGame; a change triggers CalculateJackpotLevels so the
		/// labels follow the bet.
		/// </summary>
		private long _lPreviousTotalBetAmount = 0;
		/// <summary>
		/// Gig symbols landed on the base reels this spin. StopStackedSubReels compares it with a
		/// threshold, and ResetSpinBasedVariables zeroes it.
		/// </summary>
		private int _iNumberOfGameInGameSymbolsLanded = 0;




		//====================================================
		// GAME INITIALIZATION
		//====================================================
		public LightningJackpotsSlotGame ()
		{
		}

		public override void Awake ()
		{
			base.Awake ();
		}

        public override PhantomSample GetIntroMusic()
        {
            return _assetMap_Game.sample_LJ_GameIntro;
        }

        /// <summary>
        /// Runs before any assets exist, so it sets only plain values and registers the timers that
        /// InitPostAssetVariables later passes to the tally.
        /// </summary>
        public override void InitPreAssetVariables ()
		{
			base.InitPreAssetVariables ();
			
			//---------------------	
			// Paylines
			//---------------------  
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			// Forty paylines with all forty bet; the gig sets use INT_NUM_PAYLINES_PLAYED_ON_GIG
			// instead.
			m_iNumberOfPaylines = 40;
			m_iPaylinesBetCount = 40;

			m_iFeatureBet = 0;
			
			fFirstReelSpinDuration = 250.0f;


			//---------------------	
			//!! IL2CPP TIMER INITIALIZATION
			//---------------------  
			_iTimerResetGigHelpAECompToForwards = HydraTime.InitializeTimer( _iTimerResetGigHelpAECompToForwards, ResetGigHelpAECompToForwards );
			
			// InitializeTimer takes the current handle and a callback and returns the handle to
			// keep; each field has to be assigned here before any StartTimer call uses it.
			_iTimer_ShowGig = HydraTime.InitializeTimer( _iTimer_ShowGig, ShowGameInGame );
			_iTimer_ShowGigPaycharts = HydraTime.InitializeTimer( _iTimer_ShowGigPaycharts, ShowGameInGamePaycharts );

			_iTimer_HideGig = HydraTime.InitializeTimer( _iTimer_HideGig, HideGiG );
			_iTimer_HideGigPaycharts = HydraTime.InitializeTimer( _iTimer_HideGigPaycharts, HideGigPaycharts );
			
			_iTimer_EndLightningTransition = HydraTime.InitializeTimer( _iTimer_EndLightningTransition, EndLightningTransition );
			_iTimer_HideGigPayline = HydraTime.InitializeTimer( _iTimer_HideGigPayline, HideGigPayline );

			_iTimer_SpinGig = HydraTime.InitializeTimer( _iTimer_SpinGig, SpinGig );


			// The loop bound comes from the transform array, so both arrays must keep length 16,
			// giving one transform and one scaling sprite per reel set slot.
			for ( int iNumberOfReelSetsAvailable = 0 ; iNumberOfReelSetsAvailable < _renderTransforms_ControlSprite.Length ; iNumberOfReelSetsAvailable++ )
			{
				_renderTransforms_ControlSprite[iNumberOfReelSetsAvailable] = new RenderTransform ();
				_sprites_Control_ReelScaling[iNumberOfReelSetsAvailable] = new PhantomSprite( );
			}


			UseLegacyInterpreter = true;
		}


		/// <summary>
		/// True for gig indexes 1, 6 and 11; for example 6 % 5 is 1. A value of -1 gives -1 % 5 =
		/// -1 in C#, so it is false when no gig is shown.
		/// </summary>
		private bool AreWeInADiamondPaylineGig()
		{
			return _iGiGIDToDisplay % 5 == 1;
		}

		/// <summary>
		/// Timer callback shared by both lightning transitions; only the transition out totals
		/// every gig's winnings and builds the feature line before the queue moves on.
		/// </summary>
		private void EndLightningTransition()
		{
			if ( GetCurrentBonusID() == _bonusInformation_GigLightningTransOut.iUniqueID )
			{
				// Sums all gig wins into the bonus win amount, so it has to run after every tally
				// round has finished.
				m_i64BonusWinAmount = gameInGameManager.GetWinningsFromAllGameInGames();

                // Builds the line shown for the whole feature from the gig symbols sitting on the
                // base reels.
                SetWinningLineForGigFeature( _bonusInformation_GigLightningTransOut, (HydraStackedReelsReelSet) GetReelSet( LightningJackpotsSlotEnums.REEL_SET_ID_BASE_GAME ) );
			}

			// Runs for both transitions; it is what moves the bonus queue past the transition
			// entry.
			CheckPayoutStatus();
		}

        /// <summary>
        /// _rect_GameScreen is set here and then used to centre every sprite in InitPhantomSprites,
        /// so coordinates must be initialised before sprites.
        /// </summary>
        protected override void InitBaseGameCoords ()
		{
			base.InitBaseGameCoords ();
			
			_rect_GameScreen = _assetMap_Game.Coords.GetRect ( MAP_CoordsEnums.CFG_VIEWABLE_GAME_SCREEN );
			
			pList_HydraBaseCoords.ReplaceAt ( MAP_CoordsEnums.CFG_BASE_GAME_RECT, _rect_GameScreen );
		}
		
		/// <summary>
		/// Runs after the reel sets and math model exist. It builds the bonus entries and then the
		/// helpers in dependency order: the tools object first, then the plasma and transition
		/// objects that take it, then the tally, which takes the transition manager.
		/// </summary>
		public override void InitPostAssetVariables ()
		{
			base.InitPostAssetVariables ();
			
			_bonusInformation_PlasmaWild = new BonusInformation( );
			_bonusInformation_PlasmaWild.iUniqueID = LightningJackpotsSlotEnums.ID_PLASMA_WILD_BONUS_ROUND;
			_bonusInformation_PlasmaWild.eTaskType = BonusRoundTasks.BONUS;
			_bonusInformation_PlasmaWild.bNeedsToShowPaylineInfo = false;
			_bonusInformation_PlasmaWild.fTimeToShowTriggered = 0.0f;
			_bonusInformation_PlasmaWild.fTimeToTransitionOutOf = 0.0f;

			_bonusInformation_TransitionIntoGameInGame = new BonusInformation( );
			_bonusInformation_TransitionIntoGameInGame.iUniqueID = LightningJackpotsSlotEnums.ID_GIG_TRANSITION_TO_GAME_IN_GAME;
			_bonusInformation_TransitionIntoGameInGame.eTaskType = BonusRoundTasks.BONUS;
			_bonusInformation_TransitionIntoGameInGame.bNeedsToShowPaylineInfo = false;
			_bonusInformation_TransitionIntoGameInGame.fTimeToShowTriggered = 0.0f;
			_bonusInformation_TransitionIntoGameInGame.fTimeToTransitionOutOf = 0.0f;

			_bonusInformation_GigTally = new BonusInformation( );
			_bonusInformation_GigTally.iUniqueID = LightningJackpotsSlotEnums.ID_GAME_IN_GAME_TALLY;
			_bonusInformation_GigTally.eTaskType = BonusRoundTasks.BONUS;
			_bonusInformation_GigTally.bNeedsToShowPaylineInfo = false;
			_bonusInformation_GigTally.fTimeToShowTriggered = 0.0f;
			_bonusInformation_GigTally.fTimeToTransitionOutOf = 0.0f;

			InitGigBonusInfo( );

		
			// The fonts have to exist before CalculateJackpotLevels writes their text on the next
			// line.
			_fonts_GigJackpotValues = _assetMap_Game.CreateSpritesGigWinFonts();
			
			CalculateJackpotLevels( );

			_randomWithoutRepeat_CurrentReelSpinIndex = new HydraRandomWithoutRepeat( 0, 6 );
			
			_lightningJackpotsTools = new LightningJackpotsTools( GetReelSet( LightningJackpotsSlotEnums.REEL_SET_ID_BASE_GAME ) );

			_plasmaWild_Bonus = new LightningJackpotsPlasmaWildBonus( _assetMap_Game, _lightningJackpotsTools, GetReelSet(LightningJackpotsSlotEnums.REEL_SET_ID_BASE_GAME), ((LightningJackpotsMathModel)mathModel).plasmaGenerated );

			_gameInGame_Transiton = new LightningJackpotsGameInGameTransitionManager( _assetMap_Game, _lightningJackpotsTools, GetReelSet( LightningJackpotsSlotEnums.REEL_SET_ID_BASE_GAME ), _sprites_Control_ReelScaling, pListReelSets );
			// Receives the hide timer handles, the celebration manager and the cash flag, so it
			// can count up the win and close the gig view without going through this class.
			_gameInGame_Tally_Bonus = new LightningJackpotsTally( _assetMap_Game, _lightningJackpotsTools, _gameInGame_Transiton, _iTimer_HideGig, _iTimer_HideGigPaycharts, _iTimer_HideGigPayline, pSlotCelebrationManager, ShowAsCash );

			m_pSampleLeverPull = _assetMap_Game.sample_start;
		}

		/// <summary>
		/// Both transition entries set m_bUsePayoutTaskQueue to false, while the gig round entry
		/// sets it to true and shows payline info.
		/// </summary>
		private void InitGigBonusInfo()
		{
			_bonusInformation_GigLightningTransIn = new BonusInformation( );
			_bonusInformation_GigLightningTransIn.fTimeToShowTriggered = 0.0f;
			_bonusInformation_GigLightningTransIn.fTimeToTransitionOutOf = 0.0f;
			_bonusInformation_GigLightningTransIn.iUniqueID = LightningJackpotsSlotEnums.ID_GIG_TRANSITION_IN;
			_bonusInformation_GigLightningTransIn.eTaskType = BonusRoundTasks.BONUS;
			_bonusInformation_GigLightningTransIn.bNeedsToShowPaylineInfo = false;
			_bonusInformation_GigLightningTransIn.m_bUsePayoutTaskQueue = false;

			_bonusInformation_Gig = new BonusInformation( );
			_bonusInformation_Gig.fTimeToShowTriggered = 0.0f;
			_bonusInformation_Gig.fTimeToTransitionOutOf = 0.0f;
			_bonusInformation_Gig.iUniqueID = LightningJackpotsSlotEnums.ID_GIG_ROUND;
			_bonusInformation_Gig.eTaskType = BonusRoundTasks.BONUS;
			_bonusInformation_Gig.bNeedsToShowPaylineInfo = true;
			_bonusInformation_Gig.m_bUsePayoutTaskQueue = true;

			_bonusInformation_GigLightningTransOut = new BonusInformation( );
			_bonusInformation_GigLightningTransOut.fTimeToShowTriggered = 0.0f;
			_bonusInformation_GigLightningTransOut.fTimeToTransitionOutOf = 0.0f;
			_bonusInformation_GigLightningTransOut.iUniqueID = LightningJackpotsSlotEnums.ID_GIG_TRANSITION_OUT;
			_bonusInformation_GigLightningTransOut.eTaskType = BonusRoundTasks.BONUS;
			_bonusInformation_GigLightningTransOut.bNeedsToShowPaylineInfo = true;
			_bonusInformation_GigLightningTransOut.m_bUsePayoutTaskQueue = false;
		}

		/// <summary>
		/// The bundle lookup uses the dictionary indexer, so a missing "LightningJackpots.unity3d"
		/// key throws KeyNotFoundException.
		/// </summary>
		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);
			
			_assetMap_Game = new LightningJackpotsAssetMap ( pLoadedBundles[ "LightningJackpots.unity3d" ] , stageWidth, stageHeight );
		}
		
		/// <summary>
		/// The math loader must be attached before InitMathVars, and the payline configs are added
		/// only after the variables exist.
		/// </summary>
		public override void InitMathModel ()
		{
			base.InitMathModel ();
			
			mathModel = new LightningJackpotsMathModel( );
			mathModel.SetMathLoader( _assetMap_Game.mathLoader_Game );

			UsesPayoutEvaluator = true;

			mathModel.InitMathVars( );
			
			// Adds INT_NUM_PAYLINE_CONFIGS payline tables from the asset map in index order.
			for ( int iIndex = 0 ; iIndex < LightningJackpotsSlotEnums.INT_NUM_PAYLINE_CONFIGS; iIndex++ )
			{
				((HydraPhantomMathModel)mathModel).AddPaylineConfig( _assetMap_Game.paylines[ iIndex ] );
			}
		}
		
		
		public override void InitInterpreterData()
		{
			// The frame generator is given the game's own math model, which SpinGig later passes
			// back when it rewrites frames.
			LightningJackpotsFrameSequenceGenerator frameSequenceGenerator = new LightningJackpotsFrameSequenceGenerator( (LightningJackpotsMathModel)mathModel );
			this.Interpreter = new RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter(frameSequenceGenerator); 
		}
		
		protected override void InitPaylineConfigData ()
		{
			base.InitPaylineConfigData ();
			// Replaces the config the base call created with this game's 40-line table.
			pPaylineConfigData = new PaylineConfigData ( _assetMap_Game.GetTextAssetData( "LightningLines_Velranex_5x3_40_Lines_PaylineConfig" ) );
		}


		
		/// <summary>
		/// Every sprite is centred on the game screen rect from InitBaseGameCoords.
		/// </summary>
		public override void InitPhantomSprites ()
		{
			base.InitPhantomSprites ();

			_sprite_Background_LightningRods = _assetMap_Game.CreateSpriteLightningRodsBackground();
			_sprite_ReelFrame = _assetMap_Game.CreateSpriteReelFrame();
			
			// Builds all fifteen help pages up front; UpdateGiGHelpPage later swaps the current
			// one into the frame composition.
			for ( int iIndex = 0 ; iIndex < 15 ; iIndex++ )
			{
				_sprites_GiGHelpPages[iIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite ( _assetMap_Game.aeComps_GiG_Help_Pages[iIndex] , _rect_GameScreen.Center() , 1.0f );
			}
			
			_sprite_GiGHelpPageFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite ( _assetMap_Game.aeComp_GiG_HelpPage_AECompData , _rect_GameScreen.Center() , 1 );
			
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game.aeComp_Background_AECompData, _rect_GameScreen.Center(), 1 );

			// Both payline particle effects start at once, but RenderGiGPayline updates and draws
			// only the one that matches the gig.
			_sprite_GigPayline = PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game.particle_GIGPayline, _rect_GameScreen.Center(), 1, true, true);
			_sprite_GigPayline.StartAnimation();

			_sprite_GigDiamondPayline = PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game.particle_GIGDiamondPayline, _rect_GameScreen.Center(), 1, true, true);
			_sprite_GigDiamondPayline.StartAnimation();

			_sprite_GiG_ReelFrameGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite ( _assetMap_Game.aeComp_GiG_ReelFrameGlow_AECompData , _rect_GameScreen.Center() , 1 );

			_sprites_WhiteBoxesForGigReels  = new PhantomSprite[3];

			int iGigReelIndex;

			// This value is replaced on the first pass of the loop below.
			PhantomRect rect_GigReelCoords = _assetMap_Game.Coords.GetRect( MAP_CoordsEnums.CFG_REEL_5_GIG_RECT );

			for ( iGigReelIndex = 0; iGigReelIndex < _sprites_WhiteBoxesForGigReels.Length; iGigReelIndex++ )
			{
				// Gig reel rects are consecutive enum values, so box i uses CFG_REEL_5_GIG_RECT +
				// i, the same rect InitThreeReelSets gives gig reel i.
				rect_GigReelCoords = _assetMap_Game.Coords.GetRect( MAP_CoordsEnums.CFG_REEL_5_GIG_RECT + iGigReelIndex );
				_sprites_WhiteBoxesForGigReels[iGigReelIndex] = PhantomSpriteFactory.CreateTextureSprite( assetMap_HydraBase.pTexture_whiteBox, rect_GigReelCoords.Center(), 1 );
				// The scale stretches the white texture to fill the reel rect: a 120-wide rect
				// with an 8-wide texture gives an X scale of 15.
				_sprites_WhiteBoxesForGigReels[iGigReelIndex].SetXScale( rect_GigReelCoords.w / assetMap_HydraBase.pTexture_whiteBox.GetWidth( ) );
				_sprites_WhiteBoxesForGigReels[iGigReelIndex].SetYScale( rect_GigReelCoords.h / assetMap_HydraBase.pTexture_whiteBox.GetHeight( ) );
			}
		}

		
		/// <summary>
		/// Symbols below INT_NUM_SYMBOLS_ANIMATING_OR_FIRST_GIG get an animation composition
		/// clipped to the symbol size. Higher indexes are the gig symbols, which keep only their
		/// static tile maps.
		/// </summary>
		protected override void InitSymbolLists ()
		{
			HydraSymbol pSymbol;
			int iSymbolIndex;

			PhantomRect rect_SymbolCoords = _assetMap_Game.Coords.GetRect( MAP_CoordsEnums.CFG_SYMBOL_0_SIZE_RECT );

			for ( iSymbolIndex = 0 ; iSymbolIndex < LightningJackpotsSlotEnums.INT_NUM_SYMBOLS_IN_BASE_GAME ; iSymbolIndex++ )
			{
				pSymbol = new HydraSymbol( iSymbolIndex , _assetMap_Game.animTileMaps_StaticSymbols[iSymbolIndex] , rect_SymbolCoords.w, rect_SymbolCoords.h );
				
				if ( iSymbolIndex < LightningJackpotsSlotEnums.INT_NUM_SYMBOLS_ANIMATING_OR_FIRST_GIG )
				{
					_assetMap_Game.aeComps_Symbol_Animations[ iSymbolIndex ].CreateRelativeClipRect ( rect_SymbolCoords );
					pSymbol.SetAECompAsSymbolAnimation( _assetMap_Game.aeComps_Symbol_Animations[iSymbolIndex] );
				}
				
				pSymbol.SetToAnimateOnce();
				_symbols_Main[iSymbolIndex] = pSymbol;
			}
			
			// Gives nine symbols their win sounds; these are the same nine samples
			// FadeOutSymbolWinningSamples fades.
			_symbols_Main[LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_BLIMP].SetWinningSound( _assetMap_Game.sample_logo_blimp );
			_symbols_Main[LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_TOWER].SetWinningSound( _assetMap_Game.sample_tower );
			_symbols_Main[LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_KITE].SetWinningSound( _assetMap_Game.sample_kite );
			_symbols_Main[LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_JAR].SetWinningSound( _assetMap_Game.sample_jar );
			_symbols_Main[LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_LBUG].SetWinningSound( _assetMap_Game.sample_lbug );
			_symbols_Main[LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_LIGHTBULB].SetWinningSound( _assetMap_Game.sample_lightbulb );
			_symbols_Main[LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_BELL_WITHOUT_LIGHTNING].SetWinningSound( _assetMap_Game.sample_bell_without_lightning );
			_symbols_Main[LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_SW].SetWinningSound( _assetMap_Game.sample_sw );
			_symbols_Main[LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_KEY].SetWinningSound( _assetMap_Game.sample_key );

			// Gig symbols have to exist before InitReelSets builds the gig reel sets from
			// _symbols_Gig.
			InitGigSymbols();
		}

		/// <summary>
		/// Each gig's list holds INTS_GIG_SYMBOL_COUNTS art symbols, then three blank fillers for
		/// diamond-type gigs, then one final blank. For example, with six art symbols on a diamond
		/// gig, indexes 0 to 5 are art, 6 to 8 are fillers and 9 is the closing blank, so the math
		/// edition count for that gig must be at least 9.
		/// </summary>
		private void InitGigSymbols()
		{
			int iSymbolIndex = 0;
			int iGigReelIndex = 0;

			HydraSymbol pSymbol;

			PhantomRect rect_GigSymbolCoords = _assetMap_Game.Coords.GetRect( MAP_CoordsEnums.CFG_GIG_SYMBOL_RECT );

			_symbols_Gig = new HydraSymbol[15][];

			for ( iGigReelIndex = 0; iGigReelIndex < _symbols_Gig.Length; iGigReelIndex++ )
			{
				_symbols_Gig[iGigReelIndex] = new HydraSymbol[LightningJackpotsSlotEnums.INTS_GIG_SYMBOL_COUNTS_MATH_EDITION[iGigReelIndex]+1];

				for ( iSymbolIndex = 0; iSymbolIndex < LightningJackpotsSlotEnums.INTS_GIG_SYMBOL_COUNTS[iGigReelIndex]; iSymbolIndex++ )
				{
					pSymbol = new HydraSymbol( iSymbolIndex, _assetMap_Game.animTileMaps_GigSymbols[iGigReelIndex][iSymbolIndex], rect_GigSymbolCoords.w, rect_GigSymbolCoords.h );

                    pSymbol.SetRenderBehavior(true, true);
					_symbols_Gig[iGigReelIndex][iSymbolIndex] = pSymbol;
				}

				// iSymbolIndex carries over from the loop above, so the fillers continue right
				// after the last art symbol.
				if( iGigReelIndex%LightningJackpotsSlotEnums.INT_NUM_GIGS_PER_DENOM == LightningJackpotsSlotEnums.INT_GIG_LEVEL_INDEX_MOD_PERCENT_OF_DIAMOND_PAYLINES ) //every 5th element is of the diamond payline type, here we account for the invis symbols 
				{
					for( int iInvisSymbols = 0; iInvisSymbols < 3 ; iInvisSymbols++ )
					{
						pSymbol = new HydraSymbol( iSymbolIndex, _assetMap_Game.animTileMap_Blank, rect_GigSymbolCoords.w, rect_GigSymbolCoords.h );
					
						_symbols_Gig[iGigReelIndex][iSymbolIndex] = pSymbol;

						iSymbolIndex++;
					}
				}

				// The closing blank always goes into the slot after the last written symbol.
				pSymbol = new HydraSymbol( iSymbolIndex, _assetMap_Game.animTileMap_Blank, rect_GigSymbolCoords.w, rect_GigSymbolCoords.h );
				_symbols_Gig[iGigReelIndex][iSymbolIndex] = pSymbol;
			}
		}

		//unique to lightning due to stacked reels
		protected override void InitReelSet ( int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs )
		{
			// Set ID REEL_SET_ID_BASE_GAME builds the stacked base reels, and every other ID
			// builds a gig reel set.
			int iReelIndex = 0;
			int iSubReelIndex = 0;

			if( iSetID == LightningJackpotsSlotEnums.REEL_SET_ID_BASE_GAME )
			{
				// The base set evaluates pays through the payout evaluator and the game's
				// multiplier delegate.
				HydraStackedReelsReelSet pReelSet_BaseGame = new HydraStackedReelsReelSet( ShowAsCash );
				pReelSet_BaseGame.SetNumberOfReels( LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME );
				pReelSet_BaseGame.AttachGetMultiplierForPayoutDelegate( GetMultiplierForPayout );
				pReelSet_BaseGame.SetReelSetID( iSetID );
				pReelSet_BaseGame.AttachPaylineShapes( paylines );
				pReelSet_BaseGame.AttachPaylineColors( paylineColors );
				pReelSet_BaseGame.SetBetPerLine( betPerLine );
				pReelSet_BaseGame.SetPaylinesBetCount( m_iPaylinesBetCount );
				pReelSet_BaseGame.SetShouldStopAnimationsWhenCyclingPaylines(true);
				pReelSet_BaseGame.UsesPayoutEvaluator = true;
				pReelSet_BaseGame.SetMathModel((HydraPhantomMathModel)mathModel);

				for( iReelIndex = 0; iReelIndex < LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME; iReelIndex++ )
				{
					// Each stacked reel covers the bounding rect of all its sub-reels, computed by
					// CreateRectForStackedReel.
					HydraStackedSlotReel pStackedReel = new HydraStackedSlotReel( iReelIndex, symbols, reelProbs[iReelIndex], LightningJackpotsSlotEnums.INT_NUM_SUBREELS_LIGHTNING, CreateRectForStackedReel( iReelIndex ) );
					pStackedReel.SetNumberOfStackedReels(  LightningJackpotsSlotEnums.INT_NUM_SUBREELS_LIGHTNING );

					for( iSubReelIndex = 0; iSubReelIndex < LightningJackpotsSlotEnums.INT_NUM_SUBREELS_LIGHTNING; iSubReelIndex++ )
					{
						// Sub-reels are numbered row by row across the reels: with five reels,
						// reel 2 on sub-row 1 gets ID 2 + 1*5 = 7, which also selects its
						// probability strip and coordinate rect.
						int iReelID = iReelIndex + iSubReelIndex * LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME;
						HydraSlotReel pBaseGameSubReel = new HydraSlotReel( iReelID , symbols, reelProbs[iReelID], LightningJackpotsSlotEnums.INT_SYMBOLS_PER_REEL_PER_SUBREEL, GetRectForStackedSubReel( iReelIndex, iSubReelIndex ), true);
						// Landing events go to a per-reel handler that receives this combined ID
						// and divides it back into a sub-reel row.
						pBaseGameSubReel.AttachHandleReelLandedEventDelegate( GetHandlerFunctionForStackedReel( iReelIndex ) );

						pBaseGameSubReel.bBounceDisabled = true;
						pBaseGameSubReel.SetDoesReelWindUpBeforeSpinning ( false );
						pBaseGameSubReel.SetStandardReelSpinSpeed( LightningJackpotsSlotEnums.INT_BASE_GAME_REEL_SPIN_SPEED );
						pBaseGameSubReel.SetReelStopSound( _assetMap_Game.sample_reelstop );
						pStackedReel.AttachSlotReel( iSubReelIndex, pBaseGameSubReel );
					}

					// Run only after all sub-reels are attached, so the stacked reel can map them.
					pStackedReel.SetMappingForAttachedReels();
					pReelSet_BaseGame.Add( pStackedReel );
					pReelSet_BaseGame.SetReelIsStacked(iReelIndex);
				}

				pReelSet_BaseGame.AttachPaylineRenderer( CreatePaylineRenderer() );

                // Same gap GetReelSpinDuration uses when it staggers sub-reel stops after a
                // landing.
                pReelSet_BaseGame.SetDelayBetweenStackedReels( _DELAY_BETWEEN_STACKED_REELSETS );

				pReelSet_BaseGame.SetIsActive( true );
				pReelSet_BaseGame.SetIsVisible( true );
				pReelSet_BaseGame.SetDoBroadcastLineInfo( true );
                pReelSet_BaseGame.SetShouldStopAnimationsWhenCyclingPaylines(false);

				// Init comes after all reels and settings are attached.
				pReelSet_BaseGame.Init();

				// The base set is added before any gig set, and gig sets are added in ID order, so
				// each reel set's list position equals its set ID; InitGiGSet and
				// ResetGigSetToStartPositions depend on this.
				pListReelSets.Add( pReelSet_BaseGame );
			}
			else
			{
				// Every set ID other than the base one is a gig reel set.
				InitThreeReelSets( iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs );
			}
		}
		
		/// <summary>
		/// Gig sets start inactive, invisible and silent on line info; UpdateGiGVisibleReel turns
		/// on only the one being shown.
		/// </summary>
		private void InitThreeReelSets( int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs )
		{
			int iReelIndex = 0;
			
			HydraReelSet pReelSet_LightningGig;
			HydraSlotReel pGigReel;

			bool bIshReelSetActive = false;

			PhantomSprite pOverlay = _assetMap_Game.CreateSpriteGIGReelFrame();
			
			pReelSet_LightningGig = new HydraReelSet( ShowAsCash );
			pReelSet_LightningGig.AttachHandleReelLandedEventDelegate( HandleReelLandedEvent );
			pReelSet_LightningGig.SetReelSetID( iSetID );
			pReelSet_LightningGig.AttachPaylineShapes( paylines );
			pReelSet_LightningGig.SetBetPerLine( betPerLine );
			pReelSet_LightningGig.SetPaylinesBetCount( LightningJackpotsSlotEnums.INT_NUM_PAYLINES_PLAYED_ON_GIG );
			pReelSet_LightningGig.AttachOverlaySprite( pOverlay );

			for( iReelIndex = 0; iReelIndex < LightningJackpotsSlotEnums.INT_NUM_REELS_ON_GIG; iReelIndex++ )
			{
				// Each gig reel uses CFG_REEL_5_GIG_RECT plus its index, the same rects the white
				// boxes cover.
				pGigReel = new HydraSlotReel( iReelIndex, symbols, reelProbs[iReelIndex], LightningJackpotsSlotEnums.INT_NUM_SYMBOLS_PER_GIG_REEL, _assetMap_Game.Coords.GetRect( MAP_CoordsEnums.CFG_REEL_5_GIG_RECT + iReelIndex), true );
				pGigReel.SetBounceEnabled( false );
				pGigReel.SetStandardReelSpinSpeed( _GIG_REEL_SPIN_SPEED );

				// Every gig reel gets its own symbol transform; the set-level transform assigned
				// below is the shared control transform.
				RenderTransform pSymbolRenderTransform = new RenderTransform ();

				pGigReel.SetRenderTransformOnSymbols ( pSymbolRenderTransform );
				pGigReel.SetClipRectTiedToGlobalScale( false );

				pGigReel.SetReelStopSound(_assetMap_Game.sample_gigrstop);

				pReelSet_LightningGig.Add( pGigReel );
			}

			// Set ID 1 uses control transform 0, so IDs run 1 to 16 over the 16-entry array.
			pReelSet_LightningGig.SetRenderTransformForSymbols( _renderTransforms_ControlSprite[ iSetID - 1 ] );
			pReelSet_LightningGig.SetIsActive( bIshReelSetActive ); //make base game reel set default
			pReelSet_LightningGig.SetIsVisible( bIshReelSetActive );
			pReelSet_LightningGig.SetDoBroadcastLineInfo( bIshReelSetActive );

			pReelSet_LightningGig.AttachGetMultiplierForPayoutDelegate( GetMultiplierForPayout );
			pReelSet_LightningGig.Init();
			pReelSet_LightningGig.SetMathModel( (LightningJackpotsMathModel)mathModel );

			pReelSet_LightningGig.UsesPayoutEvaluator = true;

			pListReelSets.Add( pReelSet_LightningGig );
		}

		
		/// <summary>
		/// Payline shapes are not drawn; only the particle paybox marks winning positions for
		/// normal paylines.
		/// </summary>
		private HydraPaylineRenderer CreatePaylineRenderer()
		{
			AnimatingPaylineRenderer pRenderer = new AnimatingPaylineRenderer( );
        
			pRenderer.AddPayboxSprite ( PhantomSpriteFactory.CreateParticleSprite ( _assetMap_Game.particle_Payline , new PhantomPoint ( ) , 1 , true , true ) , WinningLineTypes.NORMAL_PAYLINE );

	        pRenderer.SetDisplayPaylines( false );
            	        
        	return pRenderer;
		}

		/// <summary>
		/// Symbol win sounds are faded after the base payout finishes.
		/// </summary>
		public override void AwardRemainingCredits ()
		{
			base.AwardRemainingCredits ();

			FadeOutSymbolWinningSamples();
		}

		/// <summary>
		/// Only samples that are playing get a fade, and each fades over
		/// _NORMAL_GIG_REEL_SPIN_DURATION.
		/// </summary>
		void FadeOutSymbolWinningSamples()
		{
			if( _assetMap_Game.sample_sw.IsPlaying() )
			{
				_assetMap_Game.sample_sw.SetFadeOut( _NORMAL_GIG_REEL_SPIN_DURATION );
			}
			if( _assetMap_Game.sample_jar.IsPlaying() )
			{
				_assetMap_Game.sample_jar.SetFadeOut( _NORMAL_GIG_REEL_SPIN_DURATION );
			}
			if( _assetMap_Game.sample_key.IsPlaying() )
			{
				_assetMap_Game.sample_key.SetFadeOut( _NORMAL_GIG_REEL_SPIN_DURATION );
			}
			if( _assetMap_Game.sample_kite.IsPlaying() )
			{
				_assetMap_Game.sample_kite.SetFadeOut( _NORMAL_GIG_REEL_SPIN_DURATION );
			}
			if( _assetMap_Game.sample_lbug.IsPlaying() )
			{
				_assetMap_Game.sample_lbug.SetFadeOut( _NORMAL_GIG_REEL_SPIN_DURATION );
			}
			if( _assetMap_Game.sample_lightbulb.IsPlaying() )
			{
				_assetMap_Game.sample_lightbulb.SetFadeOut( _NORMAL_GIG_REEL_SPIN_DURATION );
			}
			if( _assetMap_Game.sample_logo_blimp.IsPlaying() )
			{
				_assetMap_Game.sample_logo_blimp.SetFadeOut( _NORMAL_GIG_REEL_SPIN_DURATION );
			}
			if( _assetMap_Game.sample_tower.IsPlaying() )
			{
				_assetMap_Game.sample_tower.SetFadeOut( _NORMAL_GIG_REEL_SPIN_DURATION );
			}
			if( _assetMap_Game.sample_bell_without_lightning.IsPlaying() )
			{
				_assetMap_Game.sample_bell_without_lightning.SetFadeOut( _NORMAL_GIG_REEL_SPIN_DURATION );
			}
		}

		
		/// <summary>
		/// Clears the previous spin's gig paylines, plasma animations, transition and tally
		/// graphics before a new spin. It also zeroes the landed gig symbol count that
		/// StopStackedSubReels reads.
		/// </summary>
		protected override void ResetSpinBasedVariables ()
		{
			base.ResetSpinBasedVariables ();
			gameInGameManager.ClearPaylinesOnAllGameInGames();
			_plasmaWild_Bonus.StopAndClearAnimations();
			_gameInGame_Transiton.ResetSpinBasedGraphics();
			_gameInGame_Tally_Bonus.ResetSpinBasedObjects();

			FadeOutSymbolWinningSamples();

			_iNumberOfGameInGameSymbolsLanded = 0;

			
		}


		/// <summary>
		/// Queue order for two triggered gigs: plasma wild (if it triggers), transition in, then
		/// transition and tally twice, then transition out, for seven entries.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			if( _plasmaWild_Bonus.WillBonusBeTriggered() )
			{
				theQueue.Add( _bonusInformation_PlasmaWild );
			}

			if( _gameInGame_Transiton.HasGameInGameBeenTriggered )
			{
				// Reorders the gig IDs and their symbol positions together before the gig rounds
				// read them through GetNextGigIDToDisplay.
				SortTheGigList();

				theQueue.Add( _bonusInformation_GigLightningTransIn );

				for( int iGigRound = 0; iGigRound < _gameInGame_Transiton.GetGigCount(); iGigRound++ )
				{
					theQueue.Add( _bonusInformation_TransitionIntoGameInGame );
					theQueue.Add( _bonusInformation_GigTally );
				}
		
				theQueue.Add( _bonusInformation_GigLightningTransOut );
			}
		}


		/// <summary>
		/// Registers the collectables only on the base reel set, whose loop runs a single time;
		/// each sub-reel is registered under its stacked reel's index.
		/// </summary>
		protected override void InitCollectables()
		{
			pSlotCollectablesManager.SetClientCollectablesManager( pClientCollectableManager );
			pSlotCollectablesManager.Init();

			int iReelSetIndex;
			int iReelIndex;
			int iSubReelIndex;

			CollectablesSlotInfo collectablesInfo = new CollectablesSlotInfo( pListReelSets.Size() );
			
			for ( iReelSetIndex = LightningJackpotsSlotEnums.BASE_GAME_SET_ID ; iReelSetIndex < LightningJackpotsSlotEnums.BASE_GAME_SET_ID + 1; iReelSetIndex++ )
			{
				HydraReelSet pReelSet = pListReelSets.At( iReelSetIndex );
				HydraSlotReel pReel;
				HydraStackedSlotReel pStackedReel;
				
				for ( iReelIndex = LightningJackpotsSlotEnums.BASE_GAME_REEL_ID; iReelIndex < pReelSet.GetNumberOfReels() ; iReelIndex++ )
				{
					pStackedReel = (HydraStackedSlotReel)pReelSet.GetReel( iReelIndex );

					for( iSubReelIndex = LightningJackpotsSlotEnums.BASE_GAME_SUBREEL_ID; iSubReelIndex < pStackedReel.GetNumberOfStackedReels(); iSubReelIndex++ )
					{
						pReel = pStackedReel.GetSubReel( iSubReelIndex );

						pReel.SetupReelForCollectables( pSlotCollectablesManager, iReelSetIndex, iReelIndex );

						collectablesInfo.SetReelInfo( iReelSetIndex, iReelIndex, pReel.GetNumberOfVisibleRows () );
					}
				}
			}
			
			SetupCollectablesInfo( collectablesInfo );
			pSlotCollectablesManager.SetCollectablesSlotInfoObject( collectablesInfo );
		}


		/// <summary>
		/// At each list position it first tries a swap with the entry
		/// INT_THIRD_REEL_TO_SORT_GIG_IDS_FROM ahead, then one INT_SECOND_REEL_TO_SORT_GIG_IDS_FROM
		/// ahead. A swap moves the position forward to the swapped slot, and the loop then
		/// continues from there.
		/// </summary>
		private void SortTheGigList()
		{
			List<int> pGigList = _gameInGame_Transiton.GetGigIDList();
			int iGigReelModifier = LightningJackpotsSlotEnums.INT_SECOND_REEL_TO_SORT_GIG_IDS_FROM; 
			int iNewGigPosOffset = LightningJackpotsSlotEnums.INT_THIRD_REEL_TO_SORT_GIG_IDS_FROM;
			
			for( int iGigListPos = 0; iGigListPos < pGigList.Count - 1; iGigListPos++ )
			{
				iGigListPos = SortingSpeceficGameInGamePositionsInTheList( iGigListPos, iNewGigPosOffset );
				iGigListPos = SortingSpeceficGameInGamePositionsInTheList( iGigListPos, iGigReelModifier );
			}
		}

		/// <summary>
		/// Swaps the entry at the position with the one iReelModifier ahead when that later ID is
		/// larger and the difference modulo INT_NUM_GIG_REELS equals
		/// INT_GIG_REEL_NUM_ROW_ADJACENT_UNDER. For example, with a modulus of 5 and a target of 0,
		/// IDs 2 and 7 at positions 0 and 1 become 7 and 2, and the method returns 1.
		/// </summary>
		private int SortingSpeceficGameInGamePositionsInTheList( int iGigListPosition, int iReelModifier )
		{
			List<int> pGigList = _gameInGame_Transiton.GetGigIDList();
			int iTemp;

			List<SlotSymbolPosition> pGigSymbolPositions = _gameInGame_Transiton.GetGameInGameSymbolPositions();
			SlotSymbolPosition pTempPos;
			int iAdjacentUnderSymbol = LightningJackpotsSlotEnums.INT_GIG_REEL_NUM_ROW_ADJACENT_UNDER;

			if( (iGigListPosition + iReelModifier < pGigList.Count) && 
			    ((pGigList[iGigListPosition + iReelModifier] - pGigList[iGigListPosition])%LightningJackpotsSlotEnums.INT_NUM_GIG_REELS == iAdjacentUnderSymbol) && 
				(pGigList[iGigListPosition + iReelModifier] > pGigList[iGigListPosition]))
			{
				// The ID list and the symbol position list swap the same two slots so that each ID
				// keeps its position.
				iTemp = pGigList[iGigListPosition + iReelModifier];
				pGigList[iGigListPosition + iReelModifier] = pGigList[iGigListPosition];
				pGigList[iGigListPosition] = iTemp;

				pTempPos = pGigSymbolPositions[iGigListPosition + iReelModifier];
				pGigSymbolPositions[iGigListPosition + iReelModifier] = pGigSymbolPositions[iGigListPosition];
				pGigSymbolPositions[iGigListPosition] = pTempPos;

				iGigListPosition += iReelModifier;
			}

			return iGigListPosition;
		}


        /// <summary>
        /// Starts whichever queued round is current; rounds that need a delay start timers here,
        /// and UpdateBonus does the per-frame work.
        /// </summary>
        public override void InitBonus()
		{
			base.InitBonus();

			int iBonusID = GetCurrentBonusID();

			float firstFrameTime = HydraTime.Time;

			switch( iBonusID )
			{
				case LightningJackpotsSlotEnums.ID_GIG_TRANSITION_IN:
				    _gameInGame_Transiton.StartTransitionBackgroundAnimation( 0.0f, false );
					// Starts the gig background sample one normal spin duration after this frame;
					// the transition out fades the same sample.
					_sprite_DummySFX.QueuePlaySound( firstFrameTime + _NORMAL_GIG_REEL_SPIN_DURATION, _assetMap_Game.sample_gig_background, true );

					// Insta spins cut the transition to a 5-unit timer; otherwise the timer runs
					// for the full lightning background animation.
					HydraTime.StartTimer( bInstaSpinsEnabled ? 5.0f : _gameInGame_Transiton.GetTransitionBackgroundAnimationDuration(), false, _iTimer_EndLightningTransition, null );
				break;
				case LightningJackpotsSlotEnums.ID_PLASMA_WILD_BONUS_ROUND:
					_plasmaWild_Bonus.InitBonus();
				break;
				case LightningJackpotsSlotEnums.ID_GIG_TRANSITION_TO_GAME_IN_GAME:
					// Each gig starts with a fresh top-symbol chain, the TRANS_IN substate and
					// zeroed landing counters, and takes the next ID from the sorted list.
					bHighestPayingSymbolsAreLanding = true;
					_iSubstateForTransIn = _SUBSTATE_TRANS_IN;
					_gameInGame_Transiton.InitBonus();
					SetGameInGameID( _gameInGame_Transiton.GetNextGigIDToDisplay() );
					
					// The gig reels appear 200 units in, and the help pages appear after
					// INT_DELAY_BEFORE_GIG_HELP_PAGES_SHOW.
					HydraTime.StartTimer( bInstaSpinsEnabled ? 5.0f : 200.0f, false, _iTimer_ShowGig, null  );
					HydraTime.StartTimer( bInstaSpinsEnabled ? 5.0f : LightningJackpotsSlotEnums.INT_DELAY_BEFORE_GIG_HELP_PAGES_SHOW, false, _iTimer_ShowGigPaycharts, null );

					_iNumberOfGigReelsLanded = 0;
					_iNumberOfHighestPayingGigSymbolsLanded = 0;

				break;
				case LightningJackpotsSlotEnums.ID_GAME_IN_GAME_TALLY:
					// With a win, the tally counts it up against the total bet and closes the gig
					// through the timer handles it was given.
					if( gameInGameManager.GetWinningsFromSpecificGameInGame( _iGiGIDToDisplay + 1 ) != 0 )
					{
						_bShowPayline = true;
						_gameInGame_Tally_Bonus.InitBonus( gameInGameManager.GetWinningsFromSpecificGameInGame( _iGiGIDToDisplay + 1 ), GetTotalBetAmount( true ) );
					}
					else
					{
						// With no win, the help pages close at once, the gig closes after
						// INT_DEFAULT_GIG_TALLY_DURATION, and the tally starts with zeros.
						HydraTime.StartTimer( 0, false, _iTimer_HideGigPaycharts, null  );
						HydraTime.StartTimer( bInstaSpinsEnabled ? 5.0f : LightningJackpotsSlotEnums.INT_DEFAULT_GIG_TALLY_DURATION, false, _iTimer_HideGig, null );
						_gameInGame_Tally_Bonus.InitBonus( 0, 0 );
					}

				break;
				case LightningJackpotsSlotEnums.ID_GIG_TRANSITION_OUT:
					// Clears the celebration win display before the feature total is rebuilt in
					// EndLightningTransition.
					pSlotCelebrationManager.ResetWinOffset();
					pSlotCelebrationManager.ResetWinAmount();
					_sprite_DummyBonusTimer.QueueFadeOutSound( firstFrameTime + _NORMAL_GIG_REEL_SPIN_DURATION, LightningJackpotsSlotEnums.INT_GIG_TALLY_IDLE_TO_IDLE_DURATION, _assetMap_Game.sample_gig_background, false );
					_gameInGame_Transiton.StartTransitionBackgroundAnimation( 0.0f, true );

					HydraTime.StartTimer( bInstaSpinsEnabled ? 5.0f : _gameInGame_Transiton.GetTransitionBackgroundAnimationDuration(), false, _iTimer_EndLightningTransition, null );

				break;
			}
		}

		/// <summary>
		/// Timer callback scheduled by UpdateBonus in SHORT_PAUSE. If the gig's reel set is being
		/// cheated, its frames are rewritten through the interpreter before the spin, with the
		/// interrupt type set to that reel set's index. It then spins the gig, enters SPINNING and
		/// clears the landed flag.
		/// </summary>
		private void SpinGig()
		{
			if( pListReelSets.At( LightningJackpotsSlotEnums.INT_FIRST_GIG_REEL_SET_INDEX + _iGiGIDToDisplay ).GetIsCheating() )
			{
				InterruptData interruptData = new InterruptData( );
				interruptData.type = LightningJackpotsSlotEnums.INT_FIRST_GIG_REEL_SET_INDEX + _iGiGIDToDisplay;
				((RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter)this.Interpreter).InitializeFrameSequenceModification( interruptData, mathModel);

				List<Frame> list = ((RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter)this.Interpreter).ModifyFrameSequenceForSpin( interruptData, mathModel );
				RENNOTIA.Foundation.Slot.Interpreter.InterpreterSpinData spinData = null;
				InterpretFrames(list, spinData);

				((RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter)this.Interpreter).DeinitializeFrameSequenceModification( interruptData, mathModel);
			}

			// The manager is keyed by set ID, which is the gig index plus one.
			gameInGameManager.SpinSpecificGameInGame( _iGiGIDToDisplay + 1 );
			_assetMap_Game.sample_gigRSpin.Play( );
			_iSubstateForTransIn = _SUBSTATE_SPINNING;
			_bGigHasLanded = false;
		}
		
		public override void UpdateGame ()
		{
			base.UpdateGame ();
			gameInGameManager.Update ();
			
			// Recalculates the jackpot labels only when the total bet changes, not every frame.
			if ( _lPreviousTotalBetAmount != GetTotalBetAmount ( true ) )
			{
				_lPreviousTotalBetAmount = GetTotalBetAmount ( true );
				CalculateJackpotLevels ();
			}
		}
		

		/// <summary>
		/// Each case sets bBonusIsFinished when its round is done, and one CheckPayoutStatus call
		/// at the end moves the queue on.
		/// </summary>
		public override void UpdateBonus ()
		{
			base.UpdateBonus ();
			int iBonusID = GetCurrentBonusID ();
			bool bBonusIsFinished = false;
			
			switch( iBonusID )
			{
                case LightningJackpotsSlotEnums.ID_PLASMA_WILD_BONUS_ROUND:
                    _plasmaWild_Bonus.UpdateBonusStates();
                    
                    if ( _plasmaWild_Bonus.IsFinished() )
                    {
                        _plasmaWild_Bonus.EndBonus();
                        _plasmaWild_Bonus.ResetBonus();
                        bBonusIsFinished = true;
                    }
                    
                    break;
                    
                case LightningJackpotsSlotEnums.ID_GIG_TRANSITION_TO_GAME_IN_GAME:
                    _gameInGame_Transiton.UpdateBonusStates();
                    
                    // UpdateBonus runs every frame, so moving to SHORT_PAUSE makes sure the spin
                    // timer is started only once; it also waits while play is paused between free
                    // spins.
                    if ( _gameInGame_Transiton.IsFinished() || bInstaSpinsEnabled )
                    {
                        if ( _iSubstateForTransIn == _SUBSTATE_TRANS_IN && !IsPausedBetweenFreeSpins())
                        {
                            HydraTime.StartTimer(bInstaSpinsEnabled ? 5.0f : _GIG_DELAY_BEFORE_SPINNING, false, _iTimer_SpinGig, null );
                            _iSubstateForTransIn = _SUBSTATE_SHORT_PAUSE;
                        }
                    }
                    
                    // The round ends only after HandleGigReelLanded reports the last reel (or
                    // right away in insta spins), and the spin loop sample is stopped.
                    if ( _iSubstateForTransIn == _SUBSTATE_SPINNING )
                    {
                        if ( _bGigHasLanded || bInstaSpinsEnabled )
                        {
                            bBonusIsFinished = true;
                            _gameInGame_Transiton.EndBonus();
                            _iSubstateForTransIn = _SUBSTATE_STOPPED;
                            _assetMap_Game.sample_gigRSpin.Stop( );
                        }
                    }
                    
                    break;
                    
                case LightningJackpotsSlotEnums.ID_GAME_IN_GAME_TALLY:
                    // The tally needs the current denomination and bet per line for its count-up.
                    _gameInGame_Tally_Bonus.UpdateBonusStates( m_eCurrentDenomination, m_iBetPerLine );
                    
                    if ( _gameInGame_Tally_Bonus.IsFinished() )
                    {
                        _gameInGame_Tally_Bonus.EndBonus();
                        _gameInGame_Tally_Bonus.ResetBonus();
                        bBonusIsFinished = true;
                    }
                    
                    break;
			}
			
			if ( bBonusIsFinished )
			{
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Builds a feature line from the centre symbol of every base sub-reel whose index is at or
		/// above the first gig symbol, and replaces the bonus entry's line with it. The entry must
		/// already have a line, because its line type is read first.
		/// </summary>
		private void SetWinningLineForGigFeature( BonusInformation bonusInformation , HydraStackedReelsReelSet pSet )
		{
			PhantomArrayList<HydraSymbol> pWinningSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pWinningSymbol = null;
			
			int iReelIndex;
			int iSubReelIndex;
			
			WinningLineInfo pWinningLine = new WinningLineInfo();
			pWinningLine.winningLineType = bonusInformation.line.winningLineType;
			
			for ( iReelIndex = 0; iReelIndex < pSet.GetNumberOfReels( ); iReelIndex++ )
			{
				for ( iSubReelIndex = 0; iSubReelIndex < LightningJackpotsSlotEnums.INT_NUM_SUBREELS_LIGHTNING; iSubReelIndex++ )
				{
					pWinningSymbol = ((HydraStackedSlotReel)pSet.GetReel(iReelIndex)).GetSubReel( iSubReelIndex ).GetReelSymbol( LightningJackpotsSlotEnums.INT_SYMBOL_POSITION_CENTER );
					
					if( pWinningSymbol.GetIndex() >= LightningJackpotsSlotEnums.INT_NUM_SYMBOLS_ANIMATING_OR_FIRST_GIG )
					{
						pWinningLine.AddSymbolOfInterest( iReelIndex, iSubReelIndex );
						pWinningLine.SetWinningHydraSymbol( pWinningSymbol );
						pWinningSymbols.Add( pWinningSymbol );
					}
				}
			}
			
			// The symbol count equals the number of gig symbols found on the base reels.
			pWinningLine.winningSymbolCount = pWinningSymbols.Size ();
			pWinningLine.SetSymbolsInPayline( pWinningSymbols );
			pWinningLine.payboxColor = new PhantomColor( 0.99215686f, 0.54901963f, 0.0f, 1.0f );
			// The line is tagged with the base set's ID and added to that set so it is shown
			// there.
			pWinningLine.iReelSet = pSet.GetReelSetID();
			pSet.AddWinningLine( pWinningLine );
			
			bonusInformation.line = pWinningLine;
		}
		
		
		/// <summary>
		/// Formats the credits as a money string through the same pennies formatter the jackpot
		/// labels use.
		/// </summary>
		public override string GetBonusPaidText ( long credits )
		{
			return "Lightning Bonus Paid: " + HydraUtil.GetFormattedNumberStringFromPennies ( credits , true , m_iBetPerLine >= PhantomUtil.CENT , true , 0 , ShowAsCash );
		}

		/// <summary>
		/// Skips the animation: after spinning, it fires the landing handling for every reel of
		/// each active set at once. Base reels go through the stacked handler for each sub-row, so
		/// wilds, gig symbols and next-reel stops run as they would on a normal landing.
		/// </summary>
		public override void InstaSpinReels (bool bBroadcastSpinStarted)
		{
			if ( bBroadcastSpinStarted )
			{
				SlotEventDispatcher.Broadcast ( new SlotEventSpinStarted ( m_iPaylinesBetCount , m_iNumberOfPaylines , m_iBetPerLine , m_iMaxBetPerLine , GetTotalBetAmount ( true ) , GetMaxTotalBetAmount ( true ) , IsDoingFreeSpins || !PaidForSpin () , GetTotalFeatureBet () , m_iLinesPerBet ) );
			}

			SpinActiveReels();
			
			for ( int iSetIndex = 0; iSetIndex < pListReelSets.Size(); iSetIndex++ )
			{
				if( pListReelSets[iSetIndex].GetIsActive() )
				{
					for ( int iReelIndex = 0; iReelIndex < pListReelSets[iSetIndex].GetNumberOfReels(); iReelIndex++ )
					{
						// Set indexes above the base set are gig sets, whose reels land as whole
						// reels.
						if( iSetIndex > LightningJackpotsSlotEnums.BASE_GAME_SET_ID )
						{
							pListReelSets[iSetIndex].HandleReelLandedEvent ( iReelIndex );
						}
						else
						{
							for ( int iSubReelIndex = LightningJackpotsSlotEnums.BASE_GAME_SUBREEL_ID; iSubReelIndex < LightningJackpotsSlotEnums.INT_NUM_SUBREELS_LIGHTNING; iSubReelIndex++ )
							{
								HandleReelLandedEventForStackedReels( LightningJackpotsSlotEnums.BASE_GAME_SET_ID, iReelIndex, iSubReelIndex );
							}
						}
					}
				}
			}

			SetupPostSpinVariables();
		}

		/// <summary>
		/// Returns one handler per base reel and null for any other reel ID; InitReelSet attaches
		/// the result to every sub-reel of that reel.
		/// </summary>
		public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel( int iReelID )
		{
			HydraSlotReel.DelegateHandleReelLandedEvent iHydraSlotReelFunctionPointer = null ;

			switch ( iReelID )
			{
				case LightningJackpotsSlotEnums.BASE_GAME_REEL_ID:
					iHydraSlotReelFunctionPointer = HandleReelLandedEventForFirstReel;
					break;
				case LightningJackpotsSlotEnums.BASE_GAME_REEL_ID + 1:
					iHydraSlotReelFunctionPointer = HandleReelLandedEventForSecondReel;
					break; 
				case LightningJackpotsSlotEnums.BASE_GAME_REEL_ID + 2:
					iHydraSlotReelFunctionPointer = HandleReelLandedEventForThirdReel;
					break;
				case LightningJackpotsSlotEnums.BASE_GAME_REEL_ID + 3:
					iHydraSlotReelFunctionPointer = HandleReelLandedEventForFourthReel;
					break;
				case LightningJackpotsSlotEnums.BASE_GAME_REEL_ID + 4:
					iHydraSlotReelFunctionPointer = HandleReelLandedEventForFifthReel;
					break;
			}

			return iHydraSlotReelFunctionPointer;
		}
		/// <summary>
		/// Converts the combined sub-reel ID back to a row: ID 7 with five reels gives 7 / 5 = 1.
		/// </summary>
		private void HandleReelLandedEventForFirstReel( int iSubReelID )
		{
			HandleReelLandedEventForStackedReels( LightningJackpotsSlotEnums.BASE_GAME_SET_ID, LightningJackpotsSlotEnums.BASE_GAME_REEL_ID, iSubReelID/LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME );
		}
		
		private void HandleReelLandedEventForSecondReel( int iSubReelID )
		{
			HandleReelLandedEventForStackedReels( LightningJackpotsSlotEnums.BASE_GAME_SET_ID, LightningJackpotsSlotEnums.BASE_GAME_REEL_ID + 1, iSubReelID/LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME );
		}
		
		private void HandleReelLandedEventForThirdReel( int iSubReelID )
		{
			HandleReelLandedEventForStackedReels( LightningJackpotsSlotEnums.BASE_GAME_SET_ID, LightningJackpotsSlotEnums.BASE_GAME_REEL_ID + 2, iSubReelID/LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME );
		}
		
		private void HandleReelLandedEventForFourthReel( int iSubReelID )
		{
			HandleReelLandedEventForStackedReels( LightningJackpotsSlotEnums.BASE_GAME_SET_ID, LightningJackpotsSlotEnums.BASE_GAME_REEL_ID + 3, iSubReelID/LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME );
		}

		private void HandleReelLandedEventForFifthReel( int iSubReelID )
		{
			HandleReelLandedEventForStackedReels( LightningJackpotsSlotEnums.BASE_GAME_SET_ID, LightningJackpotsSlotEnums.BASE_GAME_REEL_ID + 4, iSubReelID/LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME );
		}

		/// <summary>
		/// Called for each landed sub-reel. It plays the wild landing, counts and animates gig
		/// symbols, settles the sounds after the last reel's final row, and then stops the next
		/// reel.
		/// </summary>
		private void HandleReelLandedEventForStackedReels( int iSetID, int iReelID, int iSubReelID )
		{
			int iBaseGameReelIndex = LightningJackpotsSlotEnums.BASE_GAME_SET_ID;

			// Reads from the base set whatever iSetID is, taking the centre row of the landed
			// sub-reel.
			int iSymbolIndex = ( (HydraStackedSlotReel)GetReelSet(iBaseGameReelIndex).GetReel(iReelID) ).GetSubReel(iSubReelID).GetSymbolImageIndex( LightningJackpotsSlotEnums.INT_SYMBOL_POSITION_CENTER );

			if ( iSymbolIndex == LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_WILD )
			{
				HandlePossibilityOfWildSymbolLanding( iReelID , iSubReelID );
			}

			if( _lightningJackpotsTools.IsTargetSymbolAGameInGameSymbol( iReelID, iSubReelID ) )
			{
				HandlePossibilityOfGameInGameSymbolLanding( iReelID, iSubReelID );
			}

			// Only the final-landing row of the last base reel closes the spin's sounds; without a
			// trigger it also removes the payline particles.
			if( iReelID == LightningJackpotsSlotEnums.BASE_GAME_REEL_ID + 4 && 
				iSubReelID == LightningJackpotsSlotEnums.INT_GIG_REEL_NUM_FINAL_LANDING_BASE_GAME_REEL )
			{
				if( !_gameInGame_Transiton.HasGameInGameBeenTriggered )
				{
					_gameInGame_Transiton.KillPaylineParticleAnimation();
				}

				if( _gameInGame_Transiton.HasGameInGameBeenTriggered )
				{
					_assetMap_Game.sample_ant5.Play();
					_assetMap_Game.sample_wind_up.Stop();
				}
			}

			// Landing on one reel is what stops the next reel, so the reels stop from left to
			// right in a chain.
			StopStackedSubReels( iSetID, iReelID, iSubReelID );
		}


		/// <summary>
		/// Skill stop also silences the wind-up sample that slow-down landings start.
		/// </summary>
		public override void DoSkillStop()
		{
			base.DoSkillStop();

			if( _assetMap_Game.sample_wind_up.IsPlaying() )
			{
				_assetMap_Game.sample_wind_up.Stop();
			}
		}

        /// <summary>
        /// Acts only when the landed row is the final-landing row. It starts or stops the wind-up
        /// sound and then stops every sub-reel of the next reel with staggered durations; the last
        /// reel has no next reel, so nothing more is stopped.
        /// </summary>
        private void StopStackedSubReels( int iSetID, int iReelID, int iSubReelID )
        { 
            int iBaseGameReelIndex = LightningJackpotsSlotEnums.BASE_GAME_SET_ID;
            bool bShouldSlowDownReels = _gameInGame_Transiton.ShouldSlowDownReels;

            int iNextReelID = iReelID + 1;

            if ( iSubReelID == LightningJackpotsSlotEnums.INT_GIG_REEL_NUM_FINAL_LANDING_BASE_GAME_REEL )
            {
                if ( bShouldSlowDownReels )
                {
                    _assetMap_Game.sample_wind_up.Play(); //just one!

                    if( iReelID == LightningJackpotsSlotEnums.BASE_GAME_REEL_ID + 4 )
                    {
                       StopWindUpSFXOnBaseGameGigSymbol(); 
                    }
                }

                // With no slow-down and enough gig symbols already landed, the wind-up sound is
                // stopped early.
                if( !bShouldSlowDownReels && _iNumberOfGameInGameSymbolsLanded >= LightningJackpotsSlotEnums.INT_HOW_SYMBLS_NEEDED_TO_LAND_FOR_LAST_REEL_TO_STOP_EARLY )
                {
                    StopWindUpSFXOnBaseGameGigSymbol();
                }

                if ( iNextReelID < GetReelSet( iBaseGameReelIndex ).GetNumberOfReels() )
                {
                    HydraStackedSlotReel pBaseGameReel = (HydraStackedSlotReel)GetReelSet( iBaseGameReelIndex ).GetReel( iNextReelID );

                    for( int iSubReelIndex = LightningJackpotsSlotEnums.BASE_GAME_SUBREEL_ID; iSubReelIndex < LightningJackpotsSlotEnums.INT_NUM_SUBREELS_LIGHTNING; iSubReelIndex++ )
                    {
                        // Each sub-row gets a longer stop duration than the row above it, so the
                        // rows of one reel stop one after another.
                        pBaseGameReel.GetSubReel( iSubReelIndex ).Stop( GetReelSpinDuration( iSubReelIndex, bShouldSlowDownReels ) );
                    }                    
                }
            } 
		}

		private void StopWindUpSFXOnBaseGameGigSymbol()
		{
			if( _assetMap_Game.sample_wind_up.IsPlaying() )
			{
				_assetMap_Game.sample_wind_up.Stop();
			}
		}
		
		/// <summary>
		/// Sub-reel 2 gives (2 + 1) * 70 = 210. When slow-down is on, INT_SLOW_DOWN_REELS_TIME is
		/// added to that.
		/// </summary>
		private float GetReelSpinDuration( int iSubReelID, bool bShouldSlowDownReels )
		{
			float fReelSpinDuration = (iSubReelID + 1) * _DELAY_BETWEEN_STACKED_REELSETS;

			if ( bShouldSlowDownReels )
				fReelSpinDuration = (iSubReelID + 1) * _DELAY_BETWEEN_STACKED_REELSETS + LightningJackpotsSlotEnums.INT_SLOW_DOWN_REELS_TIME;

			return fReelSpinDuration;
		}
		
		private void HandlePossibilityOfWildSymbolLanding( int iReelID, int iSubReelID )
		{
			_plasmaWild_Bonus.PlayLandingAnimationOnWild( iReelID , iSubReelID );
		}

		/// <summary>
		/// The counter raised here is what StopStackedSubReels compares with
		/// INT_HOW_SYMBLS_NEEDED_TO_LAND_FOR_LAST_REEL_TO_STOP_EARLY.
		/// </summary>
		private void HandlePossibilityOfGameInGameSymbolLanding( int iReelID, int iSubReelID )
		{
			_iNumberOfGameInGameSymbolsLanded++;
			_gameInGame_Transiton.PlayLandingAnimationOnGameInGameSymbol( iReelID , iSubReelID );
		}
		
		/// <summary>
		/// Spans from the first sub-reel's top-left corner to the last sub-reel's bottom-right
		/// corner. For example, a first rect at (100, 50, 120, 100) and a last rect at (100, 250,
		/// 120, 100) give (100, 50, 120, 300).
		/// </summary>
		private PhantomRect CreateRectForStackedReel( int iReelID )
		{
			PhantomPoint topLeft = new PhantomPoint( GetRectForStackedSubReel (iReelID, LightningJackpotsSlotEnums.BASE_GAME_SUBREEL_ID).x, GetRectForStackedSubReel (iReelID, LightningJackpotsSlotEnums.BASE_GAME_SUBREEL_ID).y );
			PhantomPoint bottomRight = new PhantomPoint ( GetRectForStackedSubReel ( iReelID, LightningJackpotsSlotEnums.INT_LAST_SUBREEL_ID ).x + GetRectForStackedSubReel(iReelID, LightningJackpotsSlotEnums.INT_LAST_SUBREEL_ID ).w, GetRectForStackedSubReel( iReelID, LightningJackpotsSlotEnums.INT_LAST_SUBREEL_ID ).y + GetRectForStackedSubReel( iReelID, LightningJackpotsSlotEnums.INT_LAST_SUBREEL_ID ).h );
			return new PhantomRect ( topLeft.x, topLeft.y, bottomRight.x - topLeft.x, bottomRight.y - topLeft.y );
		}
		
		/// <summary>
		/// Same numbering as InitReelSet: reel 3 on row 2 with five reels gives 3 + 2*5 = 13.
		/// </summary>
		private int GetSubReelIDFromPosition( int iReel, int iRow )
		{
			return iReel + ( iRow * LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME );
		}

		private PhantomRect GetRectForStackedSubReel( int iReelID, int iSubReelID )
		{
			int iSubReelIndex = 0;
			iSubReelIndex = GetSubReelIDFromPosition( iReelID, iSubReelID );
			
			// Idle rects are consecutive enum values indexed by the combined sub-reel ID.
			PhantomRect pRect = _assetMap_Game.Coords.GetRect( MAP_CoordsEnums.CFG_REEL_0_IDLE_RECT + iSubReelIndex );
				
			return pRect;
		}
		
		/// <summary>
		/// The base set is built first, then gig sets 1 up to INT_NUM_GIG_REELS_PLUS_BASE_GAME
		/// minus one in order, which keeps list positions equal to set IDs; the manager receives
		/// them keyed by those IDs.
		/// </summary>
		protected override void InitReelSets ()
		{
			base.InitReelSets ();
			
			int iGigReelIndex = 0;
			
			Dictionary < int , NewGameInGame > pDictionaryOfGiGSets = new Dictionary< int , NewGameInGame >();
			
			InitReelSet ( LightningJackpotsSlotEnums.REEL_SET_ID_BASE_GAME, m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((LightningJackpotsMathModel)mathModel).GetReelProbsForSet( LightningJackpotsSlotEnums.REEL_SET_ID_BASE_GAME ) );

			for ( iGigReelIndex = 1; iGigReelIndex < LightningJackpotsSlotEnums.INT_NUM_GIG_REELS_PLUS_BASE_GAME; iGigReelIndex++ )
			{
				pDictionaryOfGiGSets.Add( iGigReelIndex, CreateNewGameInGame( iGigReelIndex ) );
			}
			
			gameInGameManager = new GameInGameManager( pDictionaryOfGiGSets );
		}

		private NewGameInGame CreateNewGameInGame( int iGigReelSetID )
		{
			// Each gig wrapper gets its reel set, the bang-up and landing callbacks, the insta
			// spin flag as it is at construction, and the stop delay.
			return new NewGameInGame( InitGiGSet( iGigReelSetID ), mathModel, PlayGigBangup, bInstaSpinsEnabled, _GIG_STOP_DELAY, HandleGigReelLanded );
		}

		/// <summary>
		/// Passed to each NewGameInGame as its bang-up callback; it has no body.
		/// </summary>
		private void PlayGigBangup()
		{
		}

		/// <summary>
		/// Called as each gig reel lands and returns the wait before the next one stops. It extends
		/// the chain of top-symbol landings, plays the matching anticipation sample, and marks the
		/// gig landed on the last reel.
		/// </summary>
		private float HandleGigReelLanded( HydraSlotReel reel_Landed )
		{
			float fDurationBeforeGiGReelStops = _NORMAL_GIG_REEL_SPIN_DURATION;
			_iNumberOfGigReelsLanded++;

			// On a diamond gig at the reel count where the rightmost reel is next, two positions
			// must both show symbol 0; otherwise one position is checked. Either way the result is
			// ANDed with the chain, so one miss ends it for the rest of the gig.
			if ( AreWeInADiamondPaylineGig() && _iNumberOfGigReelsLanded == LightningJackpotsSlotEnums.INT_NUM_ACTIVE_GIG_REELS_BEFORE_MOST_RIGHT_STOPS )
			{
				bHighestPayingSymbolsAreLanding = reel_Landed.GetSymbolImageIndex( LightningJackpotsSlotEnums.INT_DIAMOND_INDEX_POS_FOR_CHECKING_HIGHEST_PAYING_SYMBOLS_LANDING ) == LightningJackpotsSlotEnums.INT_0_SYMBOLS_AS_INDEX_NUMB &&
												   reel_Landed.GetSymbolImageIndex( LightningJackpotsSlotEnums.INT_DIAMOND_INDEX_POS_FOR_CHECKING_HIGHEST_PAYING_SYMBOLS_LANDING_2 ) == LightningJackpotsSlotEnums.INT_0_SYMBOLS_AS_INDEX_NUMB && 
												   bHighestPayingSymbolsAreLanding;
			}
			else
			{
				bHighestPayingSymbolsAreLanding = reel_Landed.GetSymbolImageIndex( LightningJackpotsSlotEnums.INT_STAR_INDEX_POS_FOR_CHECKING_HIGHEST_PAYING_SYMBOLS_LANDING ) == LightningJackpotsSlotEnums.INT_0_SYMBOLS_AS_INDEX_NUMB && bHighestPayingSymbolsAreLanding;
			}

			if ( bHighestPayingSymbolsAreLanding )
			{
				_iNumberOfHighestPayingGigSymbolsLanded++;
				// The first landed reel plays anticipation sample 0, the second plays sample 1,
				// and so on.
				_assetMap_Game.samples_GIG_Anticipations[_iNumberOfGigReelsLanded - 1].Play();
				
				if ( _iNumberOfHighestPayingGigSymbolsLanded == LightningJackpotsSlotEnums.INT_PLAY_GIG_BANGUP_ON_HIGHEST_PAYING_SYMBOL_LAND_NUM )
				{
					_assetMap_Game.sample_progressive_winbell_5.Play();
				}
			}
			
			// Landing the configured reel while the chain still holds plays the wind-up and holds
			// the next stop for the anticipation duration.
			if ( _iNumberOfGigReelsLanded == LightningJackpotsSlotEnums.INT_PLAY_GIG_WINDUP_ON_HIGHEST_PAYING_REEL_LAND_NUM && 
				 bHighestPayingSymbolsAreLanding )
			{
				_assetMap_Game.sample_gigwindup2sec.Play();
				fDurationBeforeGiGReelStops = _DURATION_OF_GIG_ANTICIPATION_SOUND;
			}

			// _bGigHasLanded is what lets UpdateBonus end the gig transition round.
			if ( _iNumberOfGigReelsLanded == LightningJackpotsSlotEnums.INT_END_STOPPING_GIG_TIMER )
			{
				_bGigHasLanded = true;
			}

			return fDurationBeforeGiGReelStops;
		}

		/// <summary>
		/// Builds gig set iGigReelSetID from symbol list iGigReelSetID - 1, resets its stops and
		/// returns it by list position, which equals its set ID.
		/// </summary>
		private HydraReelSet InitGiGSet( int iGigReelSetID )
		{
			InitReelSet ( iGigReelSetID, m_iBetPerLine, _symbols_Gig[iGigReelSetID - 1], GetPaylineConfigForGigSet( iGigReelSetID - 1 ).GetPaylineShapes(), GetPaylineConfigForGigSet( iGigReelSetID - 1 ).GetPaylineColors(), ((LightningJackpotsMathModel)mathModel).GetReelProbsForSet( iGigReelSetID ) );
			ResetGigSetToStartPositions( iGigReelSetID );
			return pListReelSets.At( iGigReelSetID );
		}
		
		private HydraPhantomMathModel GetMathModelForGigSet ( int iSetID )
		{
			return (HydraPhantomMathModel)mathModel;
		}

		/// <summary>
		/// Parses the shared three-reel payline asset on every call, and returns the same table for
		/// every gig set.
		/// </summary>
		private PaylineConfigData GetPaylineConfigForGigSet( int iSetID )
		{
			return new PaylineConfigData ( _assetMap_Game.GetTextAssetData ( "LightningJackpotsThreeReelPayline" ) );
		}
		
		/// <summary>
		/// Looks up start stops by set ID, so INTS_GIG_INITIAL_REEL_STOPS needs a row for each gig
		/// set ID with one entry per reel.
		/// </summary>
		private void ResetGigSetToStartPositions( int iSetID )
		{
			HydraReelSet pReelSet = pListReelSets.At( iSetID );
			
			for ( int iReelIndex = 0; iReelIndex < pReelSet.GetNumberOfReels(); iReelIndex++ )
			{
				pReelSet.GetReel ( iReelIndex ).SetReelPosition( LightningJackpotsSlotEnums.INTS_GIG_INITIAL_REEL_STOPS[iSetID][iReelIndex] );
			}
		}
		
		public override void InitCelebrations ()
		{
			base.InitCelebrations ();
			
			// The two arrays pair by index: minimum 0 with 428, 10 with 945, 100 with 1492, 1000
			// with 2875, and 100000000 with 13083.
			float[] fCountupDurations = {428.0f,945.0f,1492.0f,2875.0f,13083.0f }; 
			int[] iCelebrationMinimumValues = { 0 , 10 , 100 , 1000 , 100000000 };
			
			pSlotCelebrationManager = new HydraSlotCelebrations ( ShowAsCash );
			
			pSlotCelebrationManager.InitBaseSamples ( _assetMap_Game.samples_Bangups , _assetMap_Game.samples_Stingers );
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations ( iCelebrationMinimumValues , fCountupDurations );
		}
		
		
		protected override HydraPaychart GetNewHydraPaychart ()
		{
			return new HydraOnDemandPaychart ( "LightningJackpots" );
		}		

		public override void InitPaycharts ()
		{
			base.InitPaycharts();
			// Paychart opening uses the shared button click, the same sound played on paychart
			// navigation below.
			m_pPaychartObject.SetPaychartOpenSound( assetMap_HydraBase.pSample_ButtonClick );
		}


		//====================================================
		// RENDERING
		//====================================================
		public override void UpdateGameObjects ()
		{
			base.UpdateGameObjects ();
			
			// Control transforms are refreshed before the other graphics so this frame's gig reels
			// draw with the current scaling.
			_gameInGame_Transiton.UpdateControlSprite( _renderTransforms_ControlSprite );
			
			// Updating the dummy sprites is what fires their queued sound plays and fades.
			_sprite_DummyBonusTimer.Update( );			
			_sprite_DummySFX.Update( );
			_sprite_ReelFrame.Update( );
			_sprite_Background_LightningRods.Update();
			
			_plasmaWild_Bonus.UpdateGraphics();
			_gameInGame_Transiton.UpdateGraphics();
			_gameInGame_Tally_Bonus.UpdateGraphics();
		}
		

		public override void RenderBonusRound ()
		{
			base.RenderBonusRound ();
		
			// Bonus rounds draw the same game layers as the base game.
			RenderGameLayers();
		}
		
		
		public override void RenderReelPlateLayer ()
		{
			base.RenderReelPlateLayer ();
		}
		
		
		public override void RenderSymbolOverlayLayer ()
		{
			base.RenderSymbolOverlayLayer ();
			
			int iGigValueCounter;

			_sprite_ReelFrame.Draw( );

			// Labels keep updating during insta spins but are drawn only when insta spins are off.
			for ( iGigValueCounter = 0; iGigValueCounter < 15; iGigValueCounter++ )
			{
				_fonts_GigJackpotValues[iGigValueCounter].Update();
				
				if ( !bInstaSpinsEnabled )
				{
					_fonts_GigJackpotValues[iGigValueCounter].Draw();
				}
			}
			
			if ( !bInstaSpinsEnabled )
			{
				_gameInGame_Transiton.DrawGigSymbolOverlaysAndTransitionBackground();
			}
		}

		/// <summary>
		/// Draw order: transition top layer, gig lightning, plasma and mini tally, then the gig
		/// view, then background rods and the large tally on top.
		/// </summary>
		public override void RenderGameOverlay ()
		{
			base.RenderGameOverlay ();

			if( !bInstaSpinsEnabled )
			{
				_gameInGame_Transiton.DrawTopLayerGraphics();

				if( GetCurrentBonusID() == LightningJackpotsSlotEnums.ID_GIG_TRANSITION_TO_GAME_IN_GAME )
				{
	                _gameInGame_Transiton.DrawWebLightning();
				}

				_gameInGame_Transiton.DrawGigReelLightning();
				_plasmaWild_Bonus.DrawGraphics();
				_gameInGame_Tally_Bonus.DrawMiniTallyGraphics();
			}
			
			if( _bShowingGiG )
			{
				RenderGiGGlow();

				// White boxes show behind the gig reels only while they spin.
				if( _iSubstateForTransIn == _SUBSTATE_SPINNING )
				{
					_sprites_WhiteBoxesForGigReels[0].Update();
					_sprites_WhiteBoxesForGigReels[1].Update();
					_sprites_WhiteBoxesForGigReels[2].Update();

					if( !bInstaSpinsEnabled )
					{
						_sprites_WhiteBoxesForGigReels[0].Draw();
						_sprites_WhiteBoxesForGigReels[1].Draw();
						_sprites_WhiteBoxesForGigReels[2].Draw();
					}
				}

				if( !bInstaSpinsEnabled )
				{
					// Draws the current gig's reels from the manager by set ID.
					gameInGameManager.DrawSpecificGameInGame( _iGiGIDToDisplay + 1 );
				}

				if( _bShowPayline )
				{
					RenderGiGPayline();
				}

				RenderGiGHelpPage();
			}

			if( !bInstaSpinsEnabled )
			{
				if( GetCurrentBonusID() != LightningJackpotsSlotEnums.ID_GIG_TRANSITION_TO_GAME_IN_GAME )
				{  
	                _gameInGame_Transiton.DrawWebLightning();
				}

				_sprite_Background_LightningRods.Draw();

				_gameInGame_Tally_Bonus.DrawLargeTallyGraphics();
			}
		}

		/// <summary>
		/// Swaps the current gig's help page into the frame composition and colours both the frame
		/// and the glow by group. For example, if INT_NUM_GIGS_PER_DENOM is 5, gig 7 uses colour 7
		/// / 5 = 1.
		/// </summary>
		private void UpdateGiGHelpPage()
		{
			AnimatingAEComposition pAEComp = _sprite_GiGHelpPageFrame.GetAEComp ();

			pAEComp.ReplaceLayerWithPhantomSprite( LightningJackpotsSlotEnums.INT_GIG_HELP_PAGE_AECOMP_LAYER_TO_REP_WITH_HELP_PAGE, _sprites_GiGHelpPages[_iGiGIDToDisplay] , false );
			pAEComp.SetColorForLayer( LightningJackpotsSlotEnums.INT_GIG_HELP_PAGE_AECOMP_LAYER_TO_SET_COLOR_OF, _assetMap_Game.colors_ReelFrameGlow[_iGiGIDToDisplay/LightningJackpotsSlotEnums.INT_NUM_GIGS_PER_DENOM] );

			pAEComp = _sprite_GiG_ReelFrameGlow.GetAEComp ();

			pAEComp.SetColorForLayer( 0, _assetMap_Game.colors_ReelFrameGlow[_iGiGIDToDisplay/LightningJackpotsSlotEnums.INT_NUM_GIGS_PER_DENOM] );
		}

		private void RenderGiGHelpPage()
		{
			_sprite_GiGHelpPageFrame.Update ();

			if( !bInstaSpinsEnabled )
			{
				_sprite_GiGHelpPageFrame.Draw();
			}
		}

		private void RenderGiGGlow()
		{
			_sprite_GiG_ReelFrameGlow.Update ();

			if( !bInstaSpinsEnabled )
			{
				_sprite_GiG_ReelFrameGlow.Draw();
			}
		}

		/// <summary>
		/// The diamond payline is used only on a diamond gig whose symbol on the middle reel, at
		/// the diamond position, is above the lowest-valued symbol; otherwise the standard payline
		/// is used.
		/// </summary>
		private void RenderGiGPayline()
		{
			if( AreWeInADiamondPaylineGig() &&
			    gameInGameManager.GetSymbolsFromSpecificGameInGame( _iGiGIDToDisplay + 1 )[1][LightningJackpotsSlotEnums.INT_POSITION_OF_SYMBOL_ON_DIAMOND_PAYLINE].GetIndex() > LightningJackpotsSlotEnums.INT_LOWEST_VALUED_SYMBOL_IN_GIG )
			{
				_sprite_GigDiamondPayline.Update();

				if( !bInstaSpinsEnabled )
				{
					_sprite_GigDiamondPayline.Draw();
				}
			}
			else
			{
				_sprite_GigPayline.Update();

				if( !bInstaSpinsEnabled )
				{
					_sprite_GigPayline.Draw();
				}
			}
		}

		/// <summary>
		/// Timer callback, which the tally can start through the handle it was given.
		/// </summary>
		private void HideGigPayline()
		{
			_bShowPayline = false;
		}

		private void CalculateJackpotLevels( )
		{
			for( int iTextFontIndex = 0; iTextFontIndex < 15; iTextFontIndex++ )
			{
				// Each label shows its multiplier times the total bet, in pennies: a multiplier of
				// 100 with a total bet of 40 gives 4000.
				_fonts_GigJackpotValues[iTextFontIndex].SetText( HydraUtil.GetFormattedNumberStringFromPennies( _GIG_JACKPOT_LEVELS[iTextFontIndex] * GetTotalBetAmount( true ), true, m_iBetPerLine >= PhantomUtil.CENT, false, 1, ShowAsCash ) );
			}
		}

		//====================================================
		// INTERACTION
		//====================================================


		public override void StartStoryboardMusic ( float fFadeInTime )
		{
			// Picks a reel-spin sample through the no-repeat generator and keeps it so
			// StopStoryboardMusic can stop that same sample.
			int sampleIndex = _randomWithoutRepeat_CurrentReelSpinIndex.GetNextIndex();
			
			_sample_CurrentReelSpin = _assetMap_Game.samples_ReelSpin [ sampleIndex ];
			_sample_CurrentReelSpin.Play ();
			
			FadeOutIntro ( LightningJackpotsSlotEnums.INT_INTRO_FADE_OUT_DURATION );
		}

		public override void StopStoryboardMusic ( float fFadeOutTime )
		{
			// Expects StartStoryboardMusic to have set _sample_CurrentReelSpin first.
			if ( _sample_CurrentReelSpin.IsPlaying () )
			{
				_sample_CurrentReelSpin.Stop ();
			}
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			// The base handler runs before the click sound; the same pattern is used for next and
			// previous below.
			base.HandleReturnToGamePaychart(e);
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



		protected override void SetupCollectablesInfo( CollectablesSlotInfo collectableInfo )
		{
			base.SetupCollectablesInfo( collectableInfo );

			// Reports the total symbol count across every reel set for reel set 0.
			collectableInfo.SetReelSetInfo( 0, LightningJackpotsSlotEnums.INT_TOTAL_NUM_SYMBOLS_IN_ALL_REEL_SETS, - 1 );
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			// Adds two debug cheats that force landings on the base reels.
			pCheatWindow.AddCustomCheat( "Place all GiGs on Reels", CheatFindGiGs, true );
			pCheatWindow.AddCustomCheat( "Plasma Generators", CheatPlasmaGenerators, true );
		}

		/// <summary>
		/// For every base sub-reel it picks a random stop that lands the plasma generator symbol,
		/// moves the reel there and marks it cheated. It then applies all positions to the set.
		/// Only the base entry of the stops array is filled.
		/// </summary>
		private void CheatPlasmaGenerators( ButtonEvent e )
		{
			int iReelIndex, iSubReelIndex;

			HydraReelSet reelSet = GetReelSet( LightningJackpotsSlotEnums.INT_BASE_GAME_INDEX );

			int[][][] iReelStops = new int[LightningJackpotsSlotEnums.INT_NUM_GIG_REELS_PLUS_BASE_GAME][][] ;

			iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID] = new int[LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME][];

			for( iReelIndex = LightningJackpotsSlotEnums.BASE_GAME_REEL_ID; iReelIndex < iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID].Length; iReelIndex++ )
			{
				iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID][iReelIndex] = new int[LightningJackpotsSlotEnums.INT_NUM_STACKED_REELS_LIGHTNING];
				HydraStackedSlotReel stackedReel = (HydraStackedSlotReel)reelSet.GetReel( iReelIndex );

				for( iSubReelIndex = LightningJackpotsSlotEnums.BASE_GAME_SUBREEL_ID; iSubReelIndex < LightningJackpotsSlotEnums.INT_NUM_STACKED_REELS_LIGHTNING; iSubReelIndex++ )
				{
					HydraSlotReel reelToCheat = stackedReel.GetSubReel( iSubReelIndex );

					iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID][iReelIndex][iSubReelIndex] = reelToCheat.GetRandomReelStopForDesiredLandingSymbol( LightningJackpotsSlotEnums.INDEX_OF_SYMBOL_PLASMA_GEN );

					reelToCheat.SetReelPosition( iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID][iReelIndex][iSubReelIndex] );
					reelToCheat.SetReelToCheat( iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID][iReelIndex][iSubReelIndex] );
				}
			}
			reelSet.CheatAllReels ( reelSet.GetAllReelPositions() );

			reelSet.SetReelsToCheat();
		}

		/// <summary>
		/// Forces each base sub-reel to land a distinct gig symbol: the target index is the first
		/// gig symbol plus INT_NUM_SYMBOLS_PER_GIG_REEL times the sub-row plus the reel. For
		/// example, reel 2 on row 1 targets first + per-reel count + 2.
		/// </summary>
		private void CheatFindGiGs( ButtonEvent e )
		{
			int iReelIndex, iSubReelIndex;
			
			HydraReelSet reelSet = GetReelSet( LightningJackpotsSlotEnums.INT_BASE_GAME_INDEX );
			
			int[][][] iReelStops = new int[LightningJackpotsSlotEnums.INT_NUM_GIG_REELS_PLUS_BASE_GAME][][] ;
			
			iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID] = new int[LightningJackpotsSlotEnums.INT_NUM_REELS_LIGHTNING_BASE_GAME][];
			
			for( iReelIndex = LightningJackpotsSlotEnums.BASE_GAME_REEL_ID; iReelIndex < iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID].Length; iReelIndex++ )
			{
				iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID][iReelIndex] = new int[LightningJackpotsSlotEnums.INT_NUM_STACKED_REELS_LIGHTNING];
				HydraStackedSlotReel stackedReel = (HydraStackedSlotReel)reelSet.GetReel( iReelIndex );
				
				for( iSubReelIndex = LightningJackpotsSlotEnums.BASE_GAME_SUBREEL_ID; iSubReelIndex < LightningJackpotsSlotEnums.INT_NUM_STACKED_REELS_LIGHTNING; iSubReelIndex++ )
				{
					HydraSlotReel reelToCheat = stackedReel.GetSubReel( iSubReelIndex );
					
					iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID][iReelIndex][iSubReelIndex] = reelToCheat.GetRandomReelStopForDesiredLandingSymbol( LightningJackpotsSlotEnums.INT_NUM_SYMBOLS_ANIMATING_OR_FIRST_GIG + LightningJackpotsSlotEnums.INT_NUM_SYMBOLS_PER_GIG_REEL * iSubReelIndex + iReelIndex );
					
					reelToCheat.SetReelPosition( iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID][iReelIndex][iSubReelIndex] );
					reelToCheat.SetReelToCheat(iReelStops[LightningJackpotsSlotEnums.BASE_GAME_SET_ID][iReelIndex][iSubReelIndex] );
				}
			}
			reelSet.CheatAllReels ( reelSet.GetAllReelPositions() );
			reelSet.SetReelsToCheat();
		}
		
		private void SetGameInGameID( int iGigID )
		{
			// Every later lookup uses this index plus one as the gig's reel set ID.
			_iGiGIDToDisplay = iGigID;
		}

		/// <summary>
		/// Timer callback that fills the help page for the current gig, switches to its reel set
		/// and turns on the gig drawing in RenderGameOverlay.
		/// </summary>
		private void ShowGameInGame()
		{
			UpdateGiGHelpPage();
			UpdateGiGVisibleReel( _iGiGIDToDisplay );
			_bShowingGiG = true;
		}

		private void ShowGameInGamePaycharts()
		{
			ShowGiGHelpPage();
		}

		/// <summary>
		/// Passing -1 makes the base set active again and hides all gig sets. Any other value keeps
		/// the base set visible but inactive and shows only set iGigReelID + 1, reset to its start
		/// stops; for example, gig 6 shows set 7.
		/// </summary>
		private void UpdateGiGVisibleReel( int iGigReelID )
		{
			for( int iReelSetIndex = 0; iReelSetIndex < pListReelSets.Size(); iReelSetIndex++ )
			{
				HydraReelSet pRIGReelSet = pListReelSets.At( iReelSetIndex );
				bool bIsRIGSetActive;
				int iSetIDToDisplay = iGigReelID + 1;
				
				if( pRIGReelSet.GetReelSetID() == LightningJackpotsSlotEnums.BASE_GAME_SET_ID )
				{
					pRIGReelSet.SetIsActive( iGigReelID == -1 );
					pRIGReelSet.SetIsVisible( true );
					pRIGReelSet.SetDoBroadcastLineInfo( true );
				}
				else
				{
					bIsRIGSetActive = pRIGReelSet.GetReelSetID() == iSetIDToDisplay;
					
					pRIGReelSet.SetIsActive( bIsRIGSetActive );
					pRIGReelSet.SetIsVisible( bIsRIGSetActive );
					pRIGReelSet.SetDoBroadcastLineInfo( bIsRIGSetActive );
				}
				
				if( pRIGReelSet.GetReelSetID() == iSetIDToDisplay && iGigReelID != -1 )
				{
					ResetGigSetToStartPositions( iSetIDToDisplay );
				}
			}
		}

		private void ShowGiGHelpPage()
		{	
			// Frame and glow animate forward together; HideGigPaycharts plays them back reversed.
			_sprite_GiGHelpPageFrame.StartAnimation();
			_sprite_GiG_ReelFrameGlow.StartAnimation();
		}

		/// <summary>
		/// Timer callback that restores the base set and stops the gig drawing.
		/// </summary>
		private void HideGiG()
		{
			UpdateGiGVisibleReel( -1 );
			_bShowingGiG = false;
		}

		/// <summary>
		/// Plays the help frame in reverse to close it, then after the animation's duration (5 in
		/// insta spins) a timer returns both sprites to forward playback.
		/// </summary>
		private void HideGigPaycharts()
		{
			ReverseGigAECompPlayback();

			_sprite_GiGHelpPageFrame.StartAnimation();

			HydraTime.StartTimer( bInstaSpinsEnabled ? 5.0f : _sprite_GiGHelpPageFrame.GetAEComp().GetAnimationDuration( ), false, _iTimerResetGigHelpAECompToForwards, null );                
		}
		
		private void ReverseGigAECompPlayback()
		{
			_sprite_GiGHelpPageFrame.SetAnimationFlipped( true );
            _sprite_GiG_ReelFrameGlow.SetAnimationFlipped( true );
		}
		
		/// <summary>
		/// Resets both sprites to forward playback, stopped on tile 0, so the next ShowGiGHelpPage
		/// starts from the beginning.
		/// </summary>
		private void ResetGigHelpAECompToForwards()
		{	
			_sprite_GiGHelpPageFrame.SetAnimationFlipped( false );
            _sprite_GiG_ReelFrameGlow.SetAnimationFlipped( false );
			_sprite_GiGHelpPageFrame.StopAnimation();
			_sprite_GiG_ReelFrameGlow.StopAnimation();
			_sprite_GiGHelpPageFrame.SetCurrentTile( 0 );
			_sprite_GiG_ReelFrameGlow.SetCurrentTile( 0 );
		}
	}
}
