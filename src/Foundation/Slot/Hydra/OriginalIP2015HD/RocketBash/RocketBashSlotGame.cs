/*
 * Runs a slot game with two tiers of reels: a lower reel set where flares can land and an upper
 * reel set where sparklers can land. Each tier has a base-game copy and a free-spins copy. Even
 * set IDs (0, 2) are active in the base game and odd IDs (1, 3) in free spins. After a spin,
 * PopulateFlareAndFireworksSymbolLists records which reels have a sparkler that qualifies as a
 * feature. AddPrePayBonusRoundsToQueue turns those features, sorted by the math model, into queued
 * bonuses, and InitBonusTriggered, InitBonus, UpdateBonus and ExitBonusRound run each one in turn,
 * using up the landed sparklers as they go. UpdateGameObjects advances every sprite each frame,
 * and the layered Render methods draw them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RocketBash {
	using System.Collections.Generic;
	using RENNOTIA.Foundation.Hydra;
	using RENNOTIA.Foundation.Phantom;
	using UnityEngine;

	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class RocketBashSlotGame : OriginalIPSlotGame2015HD {
		/// <summary>
		/// Loaded in InitAssetBundles; later Init methods read coordinates, tile maps, sounds and
		/// math data from it, so InitAssetBundles must run before them.
		/// </summary>
		private RocketBashAssetMap							_assetMap								= null;
		private OriginalIPPortraitAssetMap					_assetMap_OriginalIPPortrait			= null;

		/// <summary>
		/// Created in InitPreAssetVariables. InitMultiReelSet registers every reel set with it, and
		/// it owns payline cycling and payline drawing for all of them.
		/// </summary>
		private SequentialCyclingReelSetManager				_reelSetManager							= null;

		private PhantomPoint								_point_WorldMid							= default(PhantomPoint);
		/// <summary>
		/// One draw rect per reel, used to centre each reel's anticipation particle in
		/// InitPhantomSprites.
		/// </summary>
		private PhantomRect[]								_rects_ReelRects_MainTop				= null;

		/// <summary>
		/// Per reel, the flare that landed on the lower set this spin, or null.
		/// ResetSpinBasedVariables replaces the array and PopulateFlareAndFireworksSymbolLists
		/// fills it.
		/// </summary>
		private HydraSymbol[]								_symbols_FlaresToLaunch					= new HydraSymbol[5];

		/// <summary>
		/// Per reel, a sparkler on the upper set that no bonus has used yet. InitBonusTriggered
		/// nulls each entry as it uses it, so the entries still set are the pending ones.
		/// </summary>
		private HydraSymbol[]								_symbols_FireworksToExplode				= new HydraSymbol[5];

		/// <summary>
		/// Filled only in insta-spin mode. InitBonusTriggered and ExitBonusRound read the row
		/// stored here instead of the live symbol's row.
		/// </summary>
		private HydraSymbol[]								_symbols_FireworksToExplode_Clone		= new HydraSymbol[5];

		/// <summary>
		/// Sparklers already used by InitBonusTriggered, indexed by reel. InitBonus passes the
		/// entry at _iReelThatTriggeredFeature to the wild and multiplier bonuses.
		/// </summary>
		private HydraSymbol[]								_symbols_Fireworks						= new HydraSymbol[5];

		/// <summary>
		/// Symbol templates per reel set. Even set IDs use the base-game tile maps and odd IDs use
		/// the free-spins tile maps.
		/// </summary>
		private HydraSymbol[][]                             _symbols_Game                           = null;

		private BonusInformation							_bonusInformation_FireworksBonusGuarantee		= null;
		/// <summary>
		/// InitBonusInformationObjects creates these once, and the same objects are added to the
		/// queue again on every spin that triggers the feature.
		/// </summary>
		private BonusInformation							_bonusInformation_FireworksPickem				= null;
		private BonusInformation							_bonusInformation_FireworksRainingWild			= null;
		private BonusInformation							_bonusInformation_FireworksFullReelWild			= null;
		private BonusInformation							_bonusInformation_FireworksMultiplier			= null;

		/// <summary>
		/// The free-spins entry and exit transitions are queue entries of their own, so they pass
		/// through the same InitBonus and UpdateBonus dispatch as the features.
		/// </summary>
		private BonusInformation							_bonusInformation_FreeSpinsIntroEnter			= null;
		private BonusInformation							_bonusInformation_FreeSpinsIntroExit			= null;
		private BonusInformation							_bonusInformation_FreeSpinsOutroEnter			= null;
		private BonusInformation							_bonusInformation_FreeSpinsOutroExit			= null;
		private BonusInformation							_bonusInformation_FreeSpins						= null;
		private BonusInformation							_bonusInformation_Retrigger						= null;

		private PhantomSprite								_sprite_Intro									= null;
		private PhantomSprite								_sprite_IntroTimer								= null;
		           
		private PhantomSprite								_sprite_IntroBGBackground						= null;
		private PhantomSprite								_sprite_IntroBGAmbientAnimation					= null;
		private PhantomSprite								_sprite_Sounds									= null;
		private PhantomSprite								_sprite_BGReelFrame								= null;
		private PhantomSprite								_sprite_FGReelFrame								= null;
		private PhantomSprite								_sprite_BGBackground							= null;
		private PhantomSprite								_sprite_FGBackground							= null;
		private PhantomSprite								_sprite_FGBackgroundTransition					= null;
		private PhantomSprite								_sprite_BGAmbientAnimation						= null;
		private PhantomSprite								_sprite_FGAmbientAnimation						= null;
		private PhantomSprite								_sprite_FGAmbientAnimationTransition			= null;
		private PhantomSprite								_sprite_BGShootingStar							= null;
		private PhantomSprite								_sprite_FGReelFire								= null;
		private PhantomSprite								_sprite_FGTransIntroEnter						= null;
		private PhantomSprite								_sprite_FGTransIntroIdle						= null;
		private PhantomSprite								_sprite_FGTransIntroExit						= null;
		private PhantomSprite								_sprite_FGTransOutroEnterParticle				= null;
		private PhantomSprite								_sprite_FGTransOutroEnter						= null;
		private PhantomSprite								_sprite_FGTransOutroIdle						= null;
		private PhantomSprite								_sprite_FGTransOutroExit						= null;
		private PhantomSprite								_sprite_FGTransOutroTallyFont					= null;
		private PhantomSprite								_sprite_FGTransOutroExitParticle				= null;
		private PhantomSprite								_sprite_FGTransIntroEnterTimer					= null;
		private PhantomSprite								_sprite_FGTransIntroExitTimer					= null;
		private PhantomSprite								_sprite_FGTransOutroEnterTimer					= null;
		private PhantomSprite								_sprite_FGTransOutroExitTimer					= null;
		private PhantomSprite								_sprite_FGRetriggerTimer						= null;
		private PhantomSprite								_sprite_FGTriggerFireworkText					= null;
		private PhantomSprite								_sprite_FGTriggerFireworkParticle				= null;

		/// <summary>
		/// Effect sprites indexed by reel, so each reel can run its own copy of an effect at the
		/// same time as the others.
		/// </summary>
		private PhantomSprite[]								_sprites_APayParticle							= null;
		private PhantomSprite[]								_sprites_APayAEComp								= null;
		private PhantomSprite[]								_sprites_WildPay								= null;
		private PhantomSprite[]								_sprites_FlareTrigger							= null;
		private PhantomSprite[]								_sprites_FlarePay								= null;
		private PhantomSprite[]								_sprites_FlareLandFire							= null;
		private PhantomSprite[]								_sprites_FireworkLand							= null;
		private PhantomSprite[]								_sprites_FireworkTrigger						= null;
		private PhantomSprite[]								_sprites_FGTriggerFirework						= null;
		private PhantomSprite[]								_sprites_FireworkPickemTrigger					= null;
		private PhantomSprite[]								_sprites_Anticipation_Reel						= null;
		private PhantomSprite[]								_sprites_Anticipation_Sym						= null;
		
		/// <summary>
		/// Row 0 serves reel sets 0 and 1, and row 1 serves sets 2 and 3. HandleShowWinningLine
		/// picks the row as set ID divided by two.
		/// </summary>
		private PhantomSprite[][]							_sprites_FullReelWildPay						= null;

		/// <summary>
		/// Set when a free-spins spin queues a retrigger. It stops AddPostPayBonusRoundsToQueue
		/// from queuing the outro on that spin.
		/// </summary>
		private bool										_bHasRetriggered								= false;
		/// <summary>
		/// Per reel, whether a flare landed there on the lower set this spin. It drives the
		/// anticipation graphics and decides when the anticipation sound stops.
		/// </summary>
		private bool[]										_bHasLandedSparklerOnReel						= null;
		              
		/// <summary>
		/// LOGO while the logo composition plays, FINALGAME while the intro fades, DONE afterwards.
		/// </summary>
		private int											_iIntroState									= (int)IntroState.NOSETUP;
		/// <summary>
		/// How many sparklers went to free spins or a retrigger. The math model turns this count
		/// into the number of spins awarded.
		/// </summary>
		private int											_iNumberOfFreeSpinsFireworks					= 0;
		/// <summary>
		/// Reel of the last sparkler used by InitBonusTriggered.
		/// </summary>
		private int											_iReelThatTriggeredFeature						= 0;
		/// <summary>
		/// Number of reels whose sparkler qualifies as a feature this spin. When it is zero,
		/// AddPrePayBonusRoundsToQueue queues no sparkler feature.
		/// </summary>
		private int											_iNumberOfFeaturesTriggered						= 0;
		/// <summary>
		/// Index into the sparkler trigger sounds. It goes up by one for each flare landed and is
		/// reset every spin.
		/// </summary>
		private int											_iNumberOfSparklersLanded						= 0;
	
		/// <summary>
		/// Feature types for this spin, in the order the math model returns them.
		/// </summary>
		private List<int>									_iFeatureListSorted								= null;
		           
		private RocketBashRainingWildsBonus					_rainingWildBonus								= null;
		private RocketBashFullReelWild						_fullReelWildBonus								= null;
		private RocketBashMultiplierBonus					_multiplierBonus								= null;

		private IPickemBonusMediaController					_pickemBonusMediaController						= null;
		private HydraPickemBonus							_pickemBonus									= null;

		// temporary state during spins
		private PhantomArrayList<HydraSymbol>				_symbols_FreeSpins						= null;
		/// <summary>
		/// Symbols collected for the pick'em line, one list for the base game and one for free
		/// spins. GetCurrentPickemWinningSymbols picks between them by mode.
		/// </summary>
		private PhantomArrayList<HydraSymbol>				_symbols_BGPickem						= null;
		private PhantomArrayList<HydraSymbol>				_symbols_FGPickem						= null;
		/// <summary>
		/// These lines are rebuilt in AddPrePayBonusRoundsToQueue and filled by the trigger
		/// animations once enough symbols are collected.
		/// </summary>
		private WinningLineInfo								_winningLine_FreeSpins					= null;
		private WinningLineInfo								_winningLine_BGPickem					= null;
		private WinningLineInfo								_winningLine_FGPickem					= null;

		/// <summary>
		/// Cheat window button indices, kept so each handler can relabel its own button.
		/// </summary>
		private int											_iCheatR1Feature						= 0;
		private int											_iCheatR2Feature						= 0;
		private int											_iCheatR3Feature						= 0;
		private int											_iCheatR4Feature						= 0;
		private int											_iCheatR5Feature						= 0;

		private int											_iCheatBotRainingWilds					= 0;
		private int											_iCheatTopRainingWilds					= 0;

		// Overridden Methods
		protected override void HandleDraggingReels( PhantomPoint mousePos ) {
			// Dragging reaches the base class only during free spins or when no bonus is queued.
			// Winning lines are cleared in every case.
			if ( IsDoingFreeSpins || m_BonusQueue.Count <= 0 ) {
				EndPaylineCycling();
				base.HandleDraggingReels( mousePos );
			}
			ClearWinningLines();
		}
		
		public override void InitAssetBundles( Dictionary<string, PhantomAssetBundle> pLoadedBundles , int stageWidth, int stageHeight ) {
			base.InitAssetBundles( pLoadedBundles, stageWidth, stageHeight );
			// The dictionary indexer throws KeyNotFoundException if either bundle key is missing,
			// so both bundles must already be loaded.
			_assetMap = new RocketBashAssetMap( pLoadedBundles["RocketBash.unity3d"], stageWidth, stageHeight );
			_assetMap_OriginalIPPortrait = new OriginalIPPortraitAssetMap( pLoadedBundles["OriginalIPPortrait.unity3d"], stageWidth, stageHeight );
		}

		public override void InitMathModel() {
			base.InitMathModel();
			// The math model reads its data through the game asset map. InitSymbolLists and
			// InitReelSets then read pays and reel strips from it.
			mathModel = new RocketBashMathModel();
			mathModel.SetMathLoader( _assetMap.mathLoader_Game );
			mathModel.InitMathVars();
		}

		protected override void InitSymbolLists() {
			base.InitSymbolLists();

			_symbols_Game = new HydraSymbol[Constants.NUM_REEL_SETS][];
			for ( int setID = 0; setID < Constants.NUM_REEL_SETS; setID++ ) {
				// The even/odd convention here is the same one used by CalibrateFreeSpins,
				// CalibrateNormalSpins and GetAppropriateReelSetIDs.
				bool bIsForBGGame = setID % 2 == 0;
				PhantomRect rectSymbol = _assetMap.Coords.GetRect( AssetCoordKeys.RECTS.SYMBOL );
				_symbols_Game[setID] = new HydraSymbol[Constants.NUM_SYMBOLS];
				for ( int symbolID = 0; symbolID < _symbols_Game[setID].Length; symbolID++ ) {
					AnimatingTileMap symbolTileMap =  (bIsForBGGame ? _assetMap.animTileMaps_Main : _assetMap.animTileMaps_Free)[symbolID];
					
					HydraSymbol newSymbol = new HydraSymbol( symbolID, symbolTileMap, rectSymbol.w, rectSymbol.h );
					newSymbol.SetSymbolPay( mathModel.GetHydraSymbolPays( symbolID ) );
					
					// Wild, flare and sparkler symbols get both render and wild behaviour switched
					// on.
					if ( symbolID == SymbolTypes.WILD || symbolID == SymbolTypes.FLARE || symbolID == SymbolTypes.SPARKLER ) {
						newSymbol.SetRenderBehavior( true, true );
						newSymbol.SetWildBehavior( true, true ); 
					}

					// The three full-reel wild pieces are also flagged wild, but they are marked
					// as not adjustable.
					if ( IsFullReelWildSymbol( symbolID ) ) {
						newSymbol.SetWildBehavior( true, true ); 
						newSymbol.SetIsAdjustable( false );
					}
					
					_symbols_Game[setID][symbolID] = newSymbol;
				}
			}
		}

		/// <summary>
		/// True for any of the three full-reel wild pieces: top, middle or bottom.
		/// </summary>
		private bool IsFullReelWildSymbol(int iSymbolID) {
			return iSymbolID == SymbolTypes.WILD_FULLREEL_TOP || iSymbolID == SymbolTypes.WILD_FULLREEL_MIDDLE || iSymbolID == SymbolTypes.WILD_FULLREEL_BOTTOM;
		}

		public override void InitPaylineRenderer() {
			base.InitPaylineRenderer();
			// Every reel set shares the payline shapes and colours from this 50-line
			// configuration.
			pPaylineConfigData = new PaylineConfigData( assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_GPlusDeluxe_5x3") ); 
		}

		protected override void InitReelSets() {
			base.InitReelSets();
			int iStartingPaylineIndex = 0;
			for ( int i = 0; i < Constants.NUM_REEL_SETS; i++ ) {
				// The offset is increased before the set is built. For i = 0, 1, 2, 3 this gives
				// 0, 0, 50 and 100, so sets 0 and 1 share index 0, set 2 starts at 50 and set 3 at
				// 100.
				iStartingPaylineIndex += i < 2 ? 0 : 50;
 				InitMultiReelSet( i, m_iBetPerLine, _symbols_Game[i], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((RocketBashMathModel)mathModel).GetReelProbsForSet( i ), iStartingPaylineIndex );
			}
			// The manager gets the HD renderer. Each reel set only got a renderer with null
			// drawables in InitMultiReelSet, and RenderPaylineLayer draws through the manager.
			_reelSetManager.SetPaylineRenderer( GetPaylineRenderer() );
		}		

		private PhantomRect GetRectForReel( int iSetID, int iReelID ) {
			// Sets 0 and 1 read rect key 2 + reel, and all other sets read 8 + reel. For example,
			// set 3, reel 4 reads rect 12. Because of this, sets 0 and 1 share reel rects, and so
			// do sets 2 and 3.
			int assetBundleIndex = iSetID < 2 ? 2 + iReelID : 8 + iReelID;
			return _assetMap.Coords.GetRect( assetBundleIndex );
		}

		/// <summary>
		/// Gets the pay line animation speed
		/// </summary>
		/// <returns>The pay line animation speed</returns>
		public override float GetPaylineCycleInterval() {
			// Also stores 1500 into m_fPaylineCycleRate on every call. UpdateGameObjects and
			// StartPaylineCycling both pass this value to the manager.
			return m_fPaylineCycleRate = 1500.0f;
		}

		private void InitMultiReelSet( int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs, int iPaylineOffset ) {
			// Integer division gives sets 0 and 1 the name "1", and sets 2 and 3 the name "2".
			string reelSetName = (reelSetID / 2 + 1).ToString();
			SequentialCyclingReelSet reelSet = new SequentialCyclingReelSet( iPaylineOffset, reelSetName, _reelSetManager, ShowAsCash  );
			HydraSlotReel slotReel;
			// Only even (base-game) sets start active and visible. CalibrateFreeSpins and
			// CalibrateNormalSpins swap this later.
			bool bIsActive = reelSetID % 2 == 0;
			
			// These delegates send landings and bounce ends back to HandleReelLandedEvent and
			// OnBounceFinished, which chain the reel stops and play the flare and sparkler
			// effects.
			reelSet.AttachHandleReelLandedEventDelegate( HandleReelLandedEvent );
			reelSet.AttachOnBounceFinishedDelegate( OnBounceFinished );
			reelSet.AttachGetMultiplierForPayoutDelegate( GetMultiplierForPayout );

			reelSet.SetReelSetID( reelSetID );
			reelSet.AttachPaylineShapes( paylines );
			reelSet.AttachPaylineColors( paylineColors );
			reelSet.SetBetPerLine( betPerLine );
			reelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
			// The reel count comes from the length of the first payline shape.
			reelSet.SetNumberOfReels( paylines[0].Length );
			reelSet.SetUseConstantPaylineCycleRate( true );
			reelSet.SetShouldStopAnimationsWhenCyclingPaylines( true );

			for ( int i = 0; i < Constants.NUM_REELS; i++ ) {
				// Each reel gets its own strip probabilities and the rect that GetRectForReel
				// returns for this set.
				slotReel = new HydraSlotReel( i, symbols, reelProbs[i], Constants.NUM_ROWS, GetRectForReel( reelSetID, i ), true );
				slotReel.SetReelStopSound( assetMap_OIPBase.pSample_ReelStop );
				reelSet.Add( slotReel );
			}

			// The same value is assigned for every set. HandleReelLandedEvent uses it as the delay
			// before stopping the next reel.
			fFirstReelSpinDuration = HydraConstants.ASSUMED_FIRST_REEL_SPIN_TIME_MS;

			reelSet.AttachPaylineRenderer( new HydraPaylineRenderer( null, null ) );
			
			reelSet.SetIsActive( bIsActive );
			reelSet.SetIsVisible( bIsActive );
			reelSet.Init();
			// Draw1DSpriteArray indexes pListReelSets directly by set ID, which depends on the
			// sets being added here in ID order.
			pListReelSets.Add( reelSet );
			_reelSetManager.AddReelSet( reelSet );
		} 

		private HydraPaylineRenderer GetPaylineRenderer() {
			HydraPaylineRendererHD hydraPaylineBaseRenderer = new HydraPaylineRendererHD( assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable );
			hydraPaylineBaseRenderer.SetPaylineThickness( 4.0f );
			return hydraPaylineBaseRenderer;
		}

		public override void InitCelebrations() {
			base.InitCelebrations();
			const int NUM_LINES = 50;
			// The thresholds are derived from 50 lines. For example, 0.125 × 50 − 1 = 5.25 floors
			// to 5, 0.25 × 50 − 1 = 11.5 floors to 11, and the last entry is 6250 × 50 − 1 =
			// 312499. This array and countUpDurations both hold 18 entries and are paired by
			// index.
			int[] winAmountLevels = { // multipliers of total bet that trigger a new level of celebration
				0, // <2s
				Mathf.FloorToInt( 0.125f * NUM_LINES - 1 ), // 2-4s
				Mathf.FloorToInt( 0.25f  * NUM_LINES - 1 ), // 4-7s
				Mathf.FloorToInt( 0.5f   * NUM_LINES - 1 ), // 9-11s
				Mathf.FloorToInt( 0.75f  * NUM_LINES - 1 ), // 13-15s
				Mathf.FloorToInt( 1.0f   * NUM_LINES - 1 ), // 15-17s
				Mathf.FloorToInt( 3.0f   * NUM_LINES - 1 ), // 19s, 12s
				Mathf.FloorToInt( 5.0f   * NUM_LINES - 1 ), // 26s, 20s
				Mathf.FloorToInt( 7.5f   * NUM_LINES - 1 ), // 35s, 25s
				Mathf.FloorToInt( 10.0f  * NUM_LINES - 1 ), // 47s, 40s
				Mathf.FloorToInt( 12.5f  * NUM_LINES - 1 ), // 55s, 65s
				Mathf.FloorToInt( 15.0f  * NUM_LINES - 1 ), // 72s, 80s
				Mathf.FloorToInt( 25.0f  * NUM_LINES - 1 ), // 217s, 195s
				Mathf.FloorToInt( 35.0f  * NUM_LINES - 1 ), // 315s, 245s
				Mathf.FloorToInt( 42.5f  * NUM_LINES - 1 ), // 352s, 245s
				Mathf.FloorToInt( 50.0f  * NUM_LINES - 1 ), // 451s
				Mathf.FloorToInt( 100.0f * NUM_LINES - 1 ), // 1066s
				Mathf.FloorToInt( 6250.0f * NUM_LINES - 1 ) // MEGA WIN!
			};

			// Entry n is the count-up duration used with threshold n of winAmountLevels.
			float[] countUpDurations = {
				450,   // 0: <2s
				450,   // 1: 2-4s
				2000,  // 2: 4-7s
				2000,  // 3: 2-4s
				2000,  // 4: 4-7s
				1714.5f, // 5: 13-15s
				3428.5f, // 6: 15-17s
				6857f, // 7: 19s, 12s
				10285f,// 8: 26s, 20s
				13714f,// 9: 35s, 25s
				13714f,// 10: 47s, 40s
				13748f,// 11: 55s, 65s
				20574f,// 12: 72s, 80s
				30857f,// 13: 217s, 195s
				30857f,// 14: 315s, 245s
				35555f,// 15: 352s, 355s
				49774f,// 16: 451s,
				31110f // 17: MEGA WIN!
			};

			// Each sample group pairs a list of loop samples with an optional list of stinger
			// samples.
			OriginalIPSlotCelebrationsSample celebSampleMicro = new OriginalIPSlotCelebrationsSample( new PhantomSample[] { _assetMap.sample_RBMicroPay }, null, false );
			OriginalIPSlotCelebrationsSample celebSampleSmall = new OriginalIPSlotCelebrationsSample( _assetMap.samples_RBSmallPay, null, false );
			OriginalIPSlotCelebrationsSample celebSampleBig = new OriginalIPSlotCelebrationsSample( _assetMap.samples_RBCounterLoop, new PhantomSample[] { _assetMap.sample_RBStinger }, true );
			OriginalIPSlotCelebrationsSample celebSampleMedJack = new OriginalIPSlotCelebrationsSample( new PhantomSample[] { _assetMap.sample_RBSmallJack }, new PhantomSample[] { _assetMap.sample_RBSmallStinger }, true );
			OriginalIPSlotCelebrationsSample celebSampleBigJack = new OriginalIPSlotCelebrationsSample( new PhantomSample[] { _assetMap.sample_RBLargeJack }, new PhantomSample[] { _assetMap.sample_RBLargeStinger }, true );

			// The as-cast gives null for any other manager type, so the next call needs the
			// manager to be an OriginalIPSlotCelebrations2015HD.
			OriginalIPSlotCelebrations2015HD origSlotCelebs = pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
			origSlotCelebs.InitFreeSpinSamples( _assetMap.sample_RBBonusLoop, _assetMap.sample_RBBonusBangup, _assetMap.sample_RBBonusBangupStinger );

			// Several levels share one sample object: NORM2 to NORM4 use the big set, BIG and MEGA
			// use the medium jackpot set, and SENSATIONAL and EPIC use the large jackpot set.
			origSlotCelebs.AddCelebrationSample( GameActionTypes.CelebrationTypes.MICRO1, celebSampleMicro );
			origSlotCelebs.AddCelebrationSample( GameActionTypes.CelebrationTypes.NORM1, celebSampleSmall );
			origSlotCelebs.AddCelebrationSample( GameActionTypes.CelebrationTypes.NORM2, celebSampleBig );
			origSlotCelebs.AddCelebrationSample( GameActionTypes.CelebrationTypes.NORM3, celebSampleBig );
			origSlotCelebs.AddCelebrationSample( GameActionTypes.CelebrationTypes.NORM4, celebSampleBig );
			origSlotCelebs.AddCelebrationSample( GameActionTypes.CelebrationTypes.BIG, celebSampleMedJack );
			origSlotCelebs.AddCelebrationSample( GameActionTypes.CelebrationTypes.MEGA, celebSampleMedJack );
			origSlotCelebs.AddCelebrationSample( GameActionTypes.CelebrationTypes.SENSATIONAL, celebSampleBigJack );
			origSlotCelebs.AddCelebrationSample( GameActionTypes.CelebrationTypes.EPIC, celebSampleBigJack );

			pSlotCelebrationManager.AddMainParticleSystem( _assetMap_OriginalIPPortrait.particle_Celebration1, GameActionTypes.CelebrationTypes.BIG );
			pSlotCelebrationManager.AddMainParticleSystem( _assetMap_OriginalIPPortrait.particle_Celebration2, GameActionTypes.CelebrationTypes.MEGA );
			pSlotCelebrationManager.AddMainParticleSystem( _assetMap_OriginalIPPortrait.particle_Celebration3, GameActionTypes.CelebrationTypes.SENSATIONAL );
			pSlotCelebrationManager.AddMainParticleSystem( _assetMap_OriginalIPPortrait.particle_Celebration4, GameActionTypes.CelebrationTypes.EPIC );
			
			origSlotCelebs.AddCelebrationVoiceSamples( assetMap_OIPBase.pSample_CelebrationVoice[ GameActionTypes.CelebrationTypes.MICRO1 ] );
			origSlotCelebs.SetWinAmountsAndCountupDurations( winAmountLevels, countUpDurations );
			origSlotCelebs.SetAllowBangUpIndexToChangeBecauseOfBetLevel( false );
			origSlotCelebs.SetWinMeterCelebrationsActive( false );
		}

		protected override HydraPaychart GetNewHydraPaychart() {
			return new HydraOnDemandPaychart( SlotInfo.PaychartFolderName );
		}
		
		public override void InitPaycharts() {
			base.InitPaycharts();
			m_pPaychartObject.SetPayglassDrawRect( _assetMap.Coords.GetRect( AssetCoordKeys.RECTS.BUTTON_PAY ) );
		}

		public override bool CollectablesEnabled() {
			return true;
		}

		protected override void SetupCollectablesInfo( CollectablesSlotInfo collectableInfo ) {
			base.SetupCollectablesInfo ( collectableInfo );
			// Every set gets the same exclusion value of 30. Sets 1 and 3 pass 4 as the last
			// argument, where sets 0 and 2 pass -1.
			int i32LineExclusion = 30;
			collectableInfo.SetReelSetInfo( 2, i32LineExclusion, -1 );
			collectableInfo.SetReelSetInfo( 0, i32LineExclusion, -1 );
			collectableInfo.SetReelSetInfo( 3, i32LineExclusion, 4 );
			collectableInfo.SetReelSetInfo( 1, i32LineExclusion, 4 );
		}

		private bool IsFlareSymbol(int iSymbolType){
			return iSymbolType == SymbolTypes.FLARE;
		}
 
		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();
			// All 50 lines are always bet.
			m_iNumberOfPaylines = 50;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			_reelSetManager = new SequentialCyclingReelSetManager();
			// One flag per reel. FadeOutAnticipationSound scans indices 4 down to 0, so five
			// entries are needed.
			_bHasLandedSparklerOnReel = new bool[5];
		}

		public override void InitPhantomSprites() {
			base.InitPhantomSprites();
			// One coordinate key per reel, read in the loop below for each of NUM_REELS reels.
			int[] iDrawRectIDsForReels = { HydraBaseConstants1.ASSET_COORDS_RECTID_REEL_1, HydraBaseConstants1.ASSET_COORDS_RECTID_REEL_2, HydraBaseConstants1.ASSET_COORDS_RECTID_REEL_3, HydraBaseConstants1.ASSET_COORDS_RECTID_REEL_4, HydraBaseConstants1.ASSET_COORDS_RECTID_REEL_5 };
			_rects_ReelRects_MainTop = new PhantomRect[Constants.NUM_REELS];
	
			// The world midpoint anchors every full-screen composition created below.
			_point_WorldMid = _assetMap.Coords.GetMidPoint( 0 );
			for ( int i = 0; i < Constants.NUM_REELS; i++ )
			{
				_rects_ReelRects_MainTop[i] = _assetMap.Coords.GetRect( iDrawRectIDsForReels[i] );
			}

			_sprite_IntroTimer							= new PhantomSprite();
			_sprite_Sounds								= new PhantomSprite();
			_sprite_FGTransIntroEnterTimer				= new PhantomSprite();
			_sprite_FGTransIntroExitTimer				= new PhantomSprite();
			_sprite_FGTransOutroEnterTimer				= new PhantomSprite();
			_sprite_FGTransOutroExitTimer				= new PhantomSprite();
			_sprite_FGRetriggerTimer						= new PhantomSprite();

			// Sprites created with alpha 1 are visible from the start. Those created with 0.0f
			// start hidden and are faded in by the bonus and transition code.
			_sprite_Intro							= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_IM_RocketBash_AECompData, _point_WorldMid, 1.0f );
			_sprite_BGReelFrame						= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_BG_ReelFrame_AECompData, _point_WorldMid, 1.0f );
			_sprite_FGReelFrame						= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_FG_ReelFrame_AECompData, _point_WorldMid, 1.0f );
			_sprite_FGReelFrame.StartAnimation();
			// The background data is passed through Clone() for the base, intro and free-spins
			// backgrounds, so they can play and fade independently. The free-spins transition
			// sprite uses the uncloned data.
			_sprite_BGBackground					= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_BG_Bkg_AECompData.Clone(), _point_WorldMid, 1.0f );
			_sprite_IntroBGBackground				= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_BG_Bkg_AECompData.Clone(), _point_WorldMid, 1.0f );
			_sprite_FGBackground					= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_FG_Bkg_AECompData.Clone(), _point_WorldMid, 1.0f );
			_sprite_FGBackgroundTransition			= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_FG_Bkg_AECompData, _point_WorldMid, 0.0f );
			// The intro gets its own Clone() of the ambient particle data, which UpdateGameIntro
			// later unloads. The base-game ambient sprite below uses the uncloned data.
			_sprite_IntroBGAmbientAnimation			= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_BG_BKG_Ambient.Clone(), _point_WorldMid, 1.0f, true, true );
			_sprite_IntroBGAmbientAnimation.StartAnimation();
			_sprite_BGAmbientAnimation				= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_BG_BKG_Ambient, _point_WorldMid, 1.0f, true, true );
			_sprite_BGAmbientAnimation.StartAnimation();
			_sprite_FGAmbientAnimation				= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_FG_BKG_Ambient.Clone(), _point_WorldMid, 1.0f, true, true );
			_sprite_FGAmbientAnimation.StartAnimation();
			_sprite_FGAmbientAnimationTransition	= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_FG_BKG_Ambient, _point_WorldMid, 1.0f, true, true );
			_sprite_FGReelFire						= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_FG_Feat_ReelFire, _point_WorldMid, 1.0f, true, true );
			_sprite_FGReelFire.StartAnimation();
			_sprite_BGShootingStar					= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_BG_BKG_ShootingStar_AECompData, _point_WorldMid, 1.0f );
			_sprite_FGTriggerFireworkText			= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_FG_Firework_2_Text_AECompData, _point_WorldMid, 0.0f );
			_sprite_FGTriggerFireworkParticle		= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_FG_Retrigger, default(PhantomPoint), 1.0f, true, true );
			_sprite_FGTransIntroEnter				= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_FG_Intro_Enter_ROOT_AECompData, _point_WorldMid, 0.0f );
			_sprite_FGTransIntroIdle				= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_FG_Intro_Idle_ROOT_AECompData, _point_WorldMid, 0.0f );
			_sprite_FGTransIntroExit				= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_FG_Intro_Exit_ROOT_AECompData, _point_WorldMid, 0.0f );
			// The intro exit composition is set to play flipped, in reverse.
			_sprite_FGTransIntroExit.FlipAnimationPlayback();
			_sprite_FGTransOutroEnterParticle		= PhantomSpriteFactory.CreateParticleSprite( this._assetMap.particle_FG_Outro_Enter, _point_WorldMid, 1.0f, true, true );
			_sprite_FGTransOutroEnter				= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_FG_Outro_Enter_AECompData, _point_WorldMid, 0.0f );
			_sprite_FGTransOutroIdle				= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_FG_Outro_Idle_AECompData, _point_WorldMid, 0.0f );
			_sprite_FGTransOutroExit				= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_FG_Outro_Exit_ROOT_AECompData, _point_WorldMid, 0.0f );
			// The tally text starts empty and transparent. InitFGTransOutroEnter writes the
			// free-spins total into it and fades it in.
			_sprite_FGTransOutroTallyFont			= PhantomSpriteFactory.CreateFontSprite( _assetMap.font_Tally, _assetMap.Coords.GetMidPoint( AssetCoordKeys.POINTS.BANNER_AMOUNT ), 0.0f, string.Empty, 1.0f  ); 
			_sprite_FGTransOutroExitParticle		= PhantomSpriteFactory.CreateParticleSprite( this._assetMap.particle_FG_Outro_Exit, _point_WorldMid, 1.0f, true, true );

			_sprites_APayParticle					= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_APayAEComp						= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_WildPay						= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_FlareTrigger					= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_FlarePay						= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_FlareLandFire					= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_FireworkLand					= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_FireworkTrigger				= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_FGTriggerFirework				= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_Anticipation_Reel				= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_Anticipation_Sym				= new PhantomSprite[ Constants.NUM_REELS ];
			_sprites_FireworkPickemTrigger			= new PhantomSprite[ Constants.NUM_REWARD_TYPES - 1 ]; // need an instance for each pickem prize reward
			// The first index picks the reel-set pair and the second index picks the reel.
			_sprites_FullReelWildPay				= new PhantomSprite[ Constants.NUM_FULLREEL_WILDS ][];
			for ( int fullReelIndex = 0; fullReelIndex < Constants.NUM_FULLREEL_WILDS; fullReelIndex++ ) {
				_sprites_FullReelWildPay[fullReelIndex] = new PhantomSprite[ Constants.NUM_REELS ];
			}

			PhantomRect rectSymbol = _assetMap.Coords.GetRect( AssetCoordKeys.RECTS.SYMBOL );
			// Each per-reel sprite is built from its own Clone() of the asset data. The pay
			// sprites also get a clip component the size of one symbol.
			for ( int i = 0; i < Constants.NUM_REELS; i++ ) {
				_sprites_APayParticle[i]					= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_Sym_A_Pay.Clone(), default(PhantomPoint), 1.0f, true, true );
				_sprites_APayParticle[i].AddComponent( new RelativeClipRectPhantomSpriteComponent( rectSymbol.w, rectSymbol.h ) );
				_sprites_APayAEComp[i]						= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_Sym_A_AECompData.Clone(), _point_WorldMid, 0 );
				_sprites_APayAEComp[i].AddComponent( new RelativeClipRectPhantomSpriteComponent( rectSymbol.w, rectSymbol.h ) );
				_sprites_WildPay[i]							= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_Sym_Feat_Wild_Pay_AECompData.Clone(), _point_WorldMid, 0 );
				_sprites_WildPay[i].AddComponent( new RelativeClipRectPhantomSpriteComponent( rectSymbol.w, rectSymbol.h ) );
				_sprites_FlareTrigger[i]					= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_Sym_Special_Flare_Trigger.Clone(), default(PhantomPoint), 1.0f, true, true );
				_sprites_FlarePay[i]						= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_Sym_Special_Flare_Pay_AECompData.Clone(), _point_WorldMid, 0 );
				_sprites_FlarePay[i].AddComponent( new RelativeClipRectPhantomSpriteComponent( rectSymbol.w, rectSymbol.h ) );
				_sprites_FlareLandFire[i]					= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_Feat_ReelFire.Clone(), default(PhantomPoint), 1.0f, false, true );
				_sprites_FireworkLand[i]					= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_Sym_Special_Firework_Land_AECompData.Clone(), _point_WorldMid, 0 );
				_sprites_FireworkTrigger[i]					= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap.aeComp_Sym_Special_Firework_Trigger_AECompData.Clone(), _point_WorldMid, 0 );
				_sprites_FGTriggerFirework[i]				= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_Feat_Firework2.Clone(), default(PhantomPoint), 1.0f, false, true );
				// Reel anticipation particles stay fixed at their reel's centre. The symbol
				// anticipation particles are moved onto the flare in
				// PopulateFlareAndFireworksSymbolLists.
				_sprites_Anticipation_Reel[i]				= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_Anticipation_Reel.Clone(), _rects_ReelRects_MainTop[i].Center(), 0.0f, true, true );
				_sprites_Anticipation_Sym[i]				= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_Anticipation_Sym.Clone(), default(PhantomPoint), 0.0f, true, true );
				for ( int fullReelIndex = 0; fullReelIndex < Constants.NUM_FULLREEL_WILDS; fullReelIndex++ ) {
					_sprites_FullReelWildPay[fullReelIndex][i]	= PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_Sym_Wild_FullReel_Pay.Clone(), default(PhantomPoint), 1.0f, true, true );
				}
			} // 5 of these in total

			for ( int i = 0; i < _sprites_FireworkPickemTrigger.Length; i++ ) { // needs to be 3
				// PlayPickemTriggered launches one of these toward each pick'em button, so the
				// count matches the buttons made in InitBonusObjects.
				_sprites_FireworkPickemTrigger[i] = PhantomSpriteFactory.CreateParticleSprite( _assetMap.particle_Feat_Firework1.Clone(), default(PhantomPoint), 1.0f, false, true );
			}
		}
 
		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();
			// These calls depend on the math model, the world midpoint and _sprite_Intro, all of
			// which are set up earlier by InitMathModel and InitPhantomSprites.
			InitBonusInformationObjects();
			InitBonusObjects();
			InitGameIntro();
			_symbols_FreeSpins				= new PhantomArrayList<HydraSymbol>();
			_symbols_BGPickem				= new PhantomArrayList<HydraSymbol>();
			_symbols_FGPickem				= new PhantomArrayList<HydraSymbol>();
		}

		/// <summary>
		/// Gets the current multiplier for a payout
		/// </summary>
		/// <returns>The current multiplier</returns>
		public override int GetMultiplierForPayout() {
			// Attached to every reel set as its payout multiplier delegate. The value comes from
			// the multiplier bonus for the current mode.
			return _multiplierBonus.GetMultiplier( IsDoingFreeSpins );
		}

		private void InitBonusInformationObjects() {
			_bonusInformation_FireworksPickem						= new BonusInformation();
			_bonusInformation_FireworksRainingWild					= new BonusInformation();
			_bonusInformation_FireworksFullReelWild					= new BonusInformation();
			_bonusInformation_FireworksMultiplier					= new BonusInformation();
			_bonusInformation_FreeSpinsIntroEnter					= new BonusInformation();
			_bonusInformation_FreeSpinsIntroExit					= new BonusInformation();
			_bonusInformation_FreeSpinsOutroEnter					= new BonusInformation();
			_bonusInformation_FreeSpinsOutroExit					= new BonusInformation();
			_bonusInformation_FreeSpins								= new BonusInformation();
			_bonusInformation_Retrigger								= new BonusInformation();

			BonusInformationFactory.CreateGenericInfo( _bonusInformation_FireworksPickem, BonusTypes.FW_PICKEM, 750.0f, 0.0f );
			BonusInformationFactory.CreateGenericInfo( _bonusInformation_FireworksRainingWild, BonusTypes.FW_RAININGWILD, 750.0f, 0.0f );
			BonusInformationFactory.CreateGenericInfo( _bonusInformation_FireworksFullReelWild, BonusTypes.FW_FULLREELWILD, 250.0f, 0.0f );
			BonusInformationFactory.CreateGenericInfo( _bonusInformation_FireworksMultiplier, BonusTypes.FW_MULTIPLIER, 750.0f, 0.0f ); 
			BonusInformationFactory.CreateGenericInfo( _bonusInformation_FreeSpinsIntroEnter, BonusTypes.FG_INTRO_ENTER, 1000.0f, 0.0f );
			// Transitions hide payline info. Intro exit is also typed as a BONUS line.
			_bonusInformation_FreeSpinsIntroEnter.bNeedsToShowPaylineInfo = false;
			BonusInformationFactory.CreateGenericInfo( _bonusInformation_FreeSpinsIntroExit, BonusTypes.FG_INTRO_EXIT, 0.0f, 0.0f );
			_bonusInformation_FreeSpinsIntroExit.line.winningLineType = WinningLineTypes.BONUS;
			_bonusInformation_FreeSpinsIntroExit.bNeedsToShowPaylineInfo = false;
			BonusInformationFactory.CreateGenericInfo( _bonusInformation_FreeSpinsOutroEnter, BonusTypes.FG_OUTRO_ENTER, 0.0f, 0.0f );
			_bonusInformation_FreeSpinsOutroEnter.bNeedsToShowPaylineInfo = false;
			BonusInformationFactory.CreateGenericInfo( _bonusInformation_FreeSpinsOutroExit, BonusTypes.FG_OUTRO_EXIT, 0.0f, 0.0f );
			_bonusInformation_FreeSpinsOutroExit.bNeedsToShowPaylineInfo = false;
			// Free spins are built with the free-spins factory and use a payout task queue.
			// AddFreeSpinsBonusToQueue puts the intro exit into that queue.
			BonusInformationFactory.CreateGenericFreeSpinsInfo(	_bonusInformation_FreeSpins, BonusTypes.FG_GAME, 0.0f, 0.0f );
			_bonusInformation_FreeSpins.bNeedsToShowPaylineInfo = true;
			_bonusInformation_FreeSpins.bNeedToShowTriggeredText = true;
			_bonusInformation_FreeSpins.m_bUsePayoutTaskQueue = true;
			BonusInformationFactory.CreateGenericInfo( _bonusInformation_Retrigger, BonusTypes.FG_RETRIGGER, 750.0f, 0.0f );
			_bonusInformation_Retrigger.bNeedsToShowPaylineInfo = false;
		}

		private void InitBonusObjects() {
			// Both wild bonuses receive CheckPayoutStatus as a delegate and share the game's
			// action queue. The multiplier bonus gets only the delegate.
			_rainingWildBonus = new RocketBashRainingWildsBonus( _assetMap, ((RocketBashMathModel)mathModel), _point_WorldMid, CheckPayoutStatus, pHydraActionQueue );
			_fullReelWildBonus = new RocketBashFullReelWild( _assetMap, ((RocketBashMathModel)mathModel), _point_WorldMid, CheckPayoutStatus, pHydraActionQueue );
			_multiplierBonus = new RocketBashMultiplierBonus( _assetMap, ((RocketBashMathModel)mathModel), _point_WorldMid, CheckPayoutStatus );
			HydraPhantomButtonPalette buttonPalette = new HydraPhantomButtonPalette();
			// One button for each of NUM_REWARD_TYPES − 1 rewards. Button i reads rect key
			// BUTTON_1 + i and reports event ID i.
			for ( int i = 0; i < Constants.NUM_REWARD_TYPES - 1; i++ ) {
				int button_assetBundleIndex							= AssetCoordKeys.RECTS.BUTTON_1 + i;
				PhantomRect button_drawRect							= _assetMap.Coords.GetRect( button_assetBundleIndex );
				HydraPhantomButton selectableButton					= new HydraPhantomButton( button_drawRect, button_drawRect.Center(), null, null, null, null );
				selectableButton.SetEventID( i );
				buttonPalette.AddButton( selectableButton, false );
			}
			// The controller reads total bet, bet per line and cash display through delegates
			// rather than fixed values.
			_pickemBonusMediaController = new RocketBashPickemBonusMediaController( _assetMap, ((RocketBashMathModel)mathModel), buttonPalette, GetTotalBetAmount, GetBetPerLine, ShowAsCash );
			_pickemBonus = new HydraPickemBonus( _pickemBonusMediaController, buttonPalette, bInstaSpinsEnabled, bAutoClickEnabled );
		}

		private long GetBetPerLine() {
			return m_iBetPerLine;
		}

		public override void UpdateGameObjects() {
			base.UpdateGameObjects();
			// Pick'em and payline cycling are advanced every frame, even outside a bonus.
			_pickemBonus.Update();
			_reelSetManager.UpdatePaylineCycling( GetPaylineCycleInterval() );

			// The intro sprites are updated only until the FINALGAME step of UpdateGameIntro nulls
			// _sprite_Intro. After that, UpdateGameIntro is never called again.
			if ( _sprite_Intro != null ) {
				// update intro assets
				_sprite_IntroBGAmbientAnimation.Update();
				_sprite_IntroBGBackground.Update();
				_sprite_Intro.Update();

				// update intro state
				UpdateGameIntro( );
			}

			// ambient animations
			_sprite_BGReelFrame.Update();
			_sprite_BGBackground.Update();
			_sprite_BGAmbientAnimation.Update();
			_sprite_BGShootingStar.Update();
			// Whenever the shooting star's action queue empties, AnimateShootingStar queues the
			// next run.
			if ( _sprite_BGShootingStar.ActionsComplete() ) {
				AnimateShootingStar();
			}
			_sprite_FGReelFrame.Update();
			_sprite_FGBackground.Update();
			_sprite_FGBackgroundTransition.Update();
			_sprite_FGAmbientAnimation.Update();
			_sprite_FGAmbientAnimationTransition.Update();
			_sprite_FGReelFire.Update();

			// pay animations
			Update1DSpriteArray( _sprites_APayParticle, 0 );
			Update1DSpriteArray( _sprites_APayAEComp, 0 );
			Update1DSpriteArray( _sprites_WildPay, 0 );
			Update1DSpriteArray( _sprites_FullReelWildPay[0], 0 );
			Update1DSpriteArray( _sprites_FullReelWildPay[1], 0 );
			Update1DSpriteArray( _sprites_FlareTrigger, 0 );
			Update1DSpriteArray( _sprites_FlarePay, 0 );
			Update1DSpriteArray( _sprites_FlareLandFire, 0 );
			Update1DSpriteArray( _sprites_FireworkLand, 0 );
			Update1DSpriteArray( _sprites_FireworkTrigger, 0 );
			Update1DSpriteArray( _sprites_FGTriggerFirework, 0 );
			Update1DSpriteArray( _sprites_FireworkPickemTrigger, 0 );
			Update1DSpriteArray( _sprites_Anticipation_Reel, 0 );
			Update1DSpriteArray( _sprites_Anticipation_Sym, 0 );

			// ethereal things
			_sprite_IntroTimer.Update();
			_sprite_Sounds.Update();
			_sprite_FGTriggerFireworkText.Update();
			_sprite_FGTriggerFireworkParticle.Update();
			_sprite_FGRetriggerTimer.Update();
			_sprite_FGTransIntroEnter.Update();
			_sprite_FGTransIntroIdle.Update();
			_sprite_FGTransIntroExit.Update();
			_sprite_FGTransOutroEnterParticle.Update();
			_sprite_FGTransOutroEnter.Update();
			_sprite_FGTransOutroIdle.Update();
			_sprite_FGTransOutroExit.Update();
			_sprite_FGTransOutroTallyFont.Update();
			_sprite_FGTransOutroExitParticle.Update();
			_sprite_FGTransIntroEnterTimer.Update();
			_sprite_FGTransIntroExitTimer.Update();
			_sprite_FGTransOutroEnterTimer.Update();
			_sprite_FGTransOutroExitTimer.Update();

			// bonus game things
			_fullReelWildBonus.UpdateAssets();
			_rainingWildBonus.UpdateAssets();
			_multiplierBonus.UpdateAssets();
		}

		private void AnimateShootingStar() {
			// Queues the next run 10000 to 20000 after the current time. Random.Range(0, 2)
			// returns 0 or 1, so FlipAnimationPlayback is called on about half of the runs.
			float time = PhantomUtil.PhantomGetTimeMS();
			float delay = Random.Range( 10000.0f, 20000.0f );
			bool flip = ( Random.Range( 0, 2 ) == 0 );
			if ( flip ) {
				_sprite_BGShootingStar.FlipAnimationPlayback();
			}
			_sprite_BGShootingStar.QueueStartAnimation( time + delay );
		}

		/// <summary>
		/// Updates every sprite from iStartingIndex to the end of the array. Every caller here
		/// passes 0.
		/// </summary>
		private void Update1DSpriteArray( PhantomSprite[] sprites, int iStartingIndex ) {
			int iSpriteIndex = 0;
			for ( iSpriteIndex = iStartingIndex; iSpriteIndex < sprites.Length; iSpriteIndex++ ) {
				sprites[iSpriteIndex].Update();
			}
		}

		/// <summary>
		/// When a set ID is given, sprite i is drawn inside the clip rect of reel i of that set, so
		/// sprite indices must match reel indices. The clip is pushed and popped around each draw
		/// to keep the clip stack balanced. -1 draws without clipping.
		/// </summary>
		private void Draw1DSpriteArray( PhantomSprite[] sprites, int iStartingIndex, int iSetIDToClipTo = -1 ) {
			int iSpriteIndex = 0;
			bool bNeedSetIDToClip = iSetIDToClipTo != -1;
			for ( iSpriteIndex = iStartingIndex; iSpriteIndex < sprites.Length; iSpriteIndex++ ) {
				if ( bNeedSetIDToClip ) {
					DrawUtils.AddClipRect( pListReelSets[iSetIDToClipTo].GetReel( iSpriteIndex ).GetClipRect() );
				}
				sprites[iSpriteIndex].Draw();
				if ( bNeedSetIDToClip ) {
					DrawUtils.RemoveLastClipRectAdded();
				}
			}
		}

		/// <summary>
		/// Clears queued actions and stops every sprite from iStartingIndex on. Particle sprites
		/// have their particles killed, and the rest are faded to 0 so they vanish even
		/// mid-animation.
		/// </summary>
		private void Kill1DSpriteArrayAnimations( PhantomSprite[] sprites, int iStartingIndex ) {
			int iSpriteIndex = 0;
			for ( iSpriteIndex = iStartingIndex; iSpriteIndex < sprites.Length; iSpriteIndex++ ) {
				sprites[iSpriteIndex].ClearActionsQueue();
				sprites[iSpriteIndex].StopAnimation();
				if ( sprites[iSpriteIndex].GetParticleSystem() != null ) {
					sprites[iSpriteIndex].KillParticles();
				} else {	
					sprites[iSpriteIndex].SetFadeLevel( 0.0f );
				}
			}
		}

		public override void RenderReelPlateLayer() {
			base.RenderReelPlateLayer();
			// The base or free-spins background is chosen by mode.
			if ( !IsDoingFreeSpins ) {
				_sprite_BGBackground.Draw();
			} else {
				_sprite_FGBackground.Draw();
			}
		}

		public override void RenderPreSymbolLayer() {
			base.RenderPreSymbolLayer();
			if ( !IsDoingFreeSpins ) {
				_sprite_BGAmbientAnimation.Draw();			
				_sprite_BGShootingStar.Draw();
			} else {
				_sprite_FGAmbientAnimation.Draw();
			}
			// The base reel frame is drawn under the symbols in both modes. The free-spins frame
			// is drawn over the symbols in RenderSymbolOverlayLayer.
			_sprite_BGReelFrame.Draw();
		}

		public override void RenderSymbolOverlayLayer() {
			base.RenderSymbolOverlayLayer();
			// Clip argument -1 draws without clipping. Clip sets 0 and 2 also fit the free-spins
			// sets 1 and 3, because GetRectForReel gives each tier the same reel rects.
			Draw1DSpriteArray( _sprites_APayAEComp,	   0, -1 );
			Draw1DSpriteArray( _sprites_APayParticle,  0, -1 );
			Draw1DSpriteArray( _sprites_WildPay,       0, -1 );
			Draw1DSpriteArray( _sprites_FullReelWildPay[0], 0, 0  ); 
			Draw1DSpriteArray( _sprites_FullReelWildPay[1], 0, 2 );
			Draw1DSpriteArray( _sprites_FireworkLand,  0, 2 );
			Draw1DSpriteArray( _sprites_FireworkTrigger, 0, 2 );
			Draw1DSpriteArray( _sprites_FlareTrigger,  0, 0 );
			Draw1DSpriteArray( _sprites_FlarePay,      0, -1 );
			Draw1DSpriteArray( _sprites_FlareLandFire, 0, -1 );
			Draw1DSpriteArray( _sprites_Anticipation_Reel, 0, -1 );
			Draw1DSpriteArray( _sprites_Anticipation_Sym, 0, -1 );
			_sprite_FGTriggerFireworkText.Draw();
			_sprite_FGTriggerFireworkParticle.Draw();
			if ( IsDoingFreeSpins ) {
				_sprite_FGReelFrame.Draw();
				_sprite_FGReelFire.Draw();
			}
		}

		public override void RenderPaylineLayer() {
			base.RenderPaylineLayer();
			_reelSetManager.RenderPaylineLayer();
		}

		public override void RenderGameOverlay() {
			base.RenderGameOverlay();
			// The intro covers the game while _sprite_Intro exists. The shooting star is drawn
			// here too, so it shows above the intro background.
			if ( _sprite_Intro != null ) {
				_sprite_IntroBGBackground.Draw();
				_sprite_IntroBGAmbientAnimation.Draw();
				_sprite_BGShootingStar.Draw();
				_sprite_Intro.Draw();
			}
			Draw1DSpriteArray( _sprites_FGTriggerFirework, 0, -1 );

			_fullReelWildBonus.DrawAssets();
			_rainingWildBonus.DrawAssets();
			_multiplierBonus.DrawAssets();

			// The pick'em firework particles are drawn before the pick'em board.
			Draw1DSpriteArray( _sprites_FireworkPickemTrigger, 0, -1 );
			_pickemBonus.Draw();
		}

		protected override void RenderCelebrations() {
			base.RenderCelebrations();
			// In insta-spin mode the transition sprites are not drawn at all, though
			// UpdateGameObjects still advances them.
			if (!bInstaSpinsEnabled) {
				_sprite_FGBackgroundTransition.Draw();
				_sprite_FGAmbientAnimationTransition.Draw();
				_sprite_FGTransIntroEnter.Draw();
				_sprite_FGTransIntroIdle.Draw();
				_sprite_FGTransIntroExit.Draw();
				_sprite_FGTransOutroEnterParticle.Draw();
				_sprite_FGTransOutroEnter.Draw();
				_sprite_FGTransOutroIdle.Draw();
				_sprite_FGTransOutroExit.Draw();
				_sprite_FGTransOutroTallyFont.Draw();
				_sprite_FGTransOutroExitParticle.Draw();
			}
		}

		protected override void InitCheatWindow() {
			base.InitCheatWindow();

			// Each symbol cheat gives two IDs: the first for the lower set and the second for the
			// upper set. "Feature Trigger" therefore puts a flare under a sparkler on every reel.
			pCheatWindow.AddCustomCheat("A Symbol", (ButtonEvent e) => {
				CheatSymbol( new int[] { SymbolTypes.SYMBOL_A, SymbolTypes.SYMBOL_A } );
			}, true);
			pCheatWindow.AddCustomCheat("Feature Trigger", (ButtonEvent e) => {
				CheatSymbol( new int[] { SymbolTypes.FLARE, SymbolTypes.SPARKLER } );
			}, true);
			pCheatWindow.AddCustomCheat("Set Free Spins to 1", CheatSetNumberOfFreeSpinsToOne, true);

			pCheatWindow.AddCustomCheat( "R1 Feature: Not Cheated", CheatR1Feature, true );
			// Each button's index is read right after it is added, so its handler can change its
			// label later.
			_iCheatR1Feature = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat( "R2 Feature: Not Cheated", CheatR2Feature, true );
			_iCheatR2Feature = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat( "R3 Feature: Not Cheated", CheatR3Feature, true );
			_iCheatR3Feature = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat( "R4 Feature: Not Cheated", CheatR4Feature, true );
			_iCheatR4Feature = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat( "R5 Feature: Not Cheated", CheatR5Feature, true );
			_iCheatR5Feature = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat( "Bot Raining Wilds: Random", CheatBotRainingWilds, true );
			_iCheatBotRainingWilds = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat( "Top Raining Wilds: Random", CheatTopRainingWilds, true );
			_iCheatTopRainingWilds = pCheatWindow.GetLastCustomButtonIndex();
		}

		private void CheatSymbol( int[] iSymbolID ) {
			for ( int i = 0; i < 2; i++ ) {
				int[][] preCheatReelStops = new int[Constants.NUM_REELS][];
				// i = 0 picks the lower set (0, or 1 in free spins) and i = 1 picks the upper set
				// (2, or 3). Each reel is moved to a random stop that lands the wanted symbol, and
				// the same stops are passed to CheatAllReels.
				HydraReelSet currentReelSet = GetReelSet( IsDoingFreeSpins ? ( i * 2 ) + 1 : i * 2 );
				for ( int j = 0; j < currentReelSet.GetNumberOfReels(); j++ ) {

					preCheatReelStops[j] = new int[1];
					preCheatReelStops[j][0] = currentReelSet.GetReel( j ).GetRandomReelStopForDesiredLandingSymbol( iSymbolID[i] );

					currentReelSet.GetReel( j ).SetReelPosition( preCheatReelStops[j][0] );
				}
				currentReelSet.CheatAllReels( preCheatReelStops );
				currentReelSet.SetReelsToCheat();
			}
		}

		private void CheatSetNumberOfFreeSpinsToOne(ButtonEvent e) {
			if ( IsDoingFreeSpins ) {
				SetNumberOfFreeSpins( 1 );
			}
		}

		private void CheatR1Feature(ButtonEvent e) {
			((RocketBashMathModel)mathModel).iCheatReelOneFeature++;
			// Each press moves the cheated feature index forward by one. Values 0 to
			// NUM_FIREWORKTYPES − 1 show the feature name. Example: at NUM_FIREWORKTYPES − 1, a
			// press gives NUM_FIREWORKTYPES, which resets to -1 with the "Not Cheated" label.
			if ( ((RocketBashMathModel)mathModel).iCheatReelOneFeature > -1 && ((RocketBashMathModel)mathModel).iCheatReelOneFeature < Constants.NUM_FIREWORKTYPES ) {
				pCheatWindow.SetCheatText( this._iCheatR1Feature, "R1 " + ((RocketBashMathModel)mathModel).listReelFeatures[((RocketBashMathModel)mathModel).iCheatReelOneFeature] );
			}
			if ( ((RocketBashMathModel)mathModel).iCheatReelOneFeature >= Constants.NUM_FIREWORKTYPES ) {
				((RocketBashMathModel)mathModel).iCheatReelOneFeature = -1;
				pCheatWindow.SetCheatText( this._iCheatR1Feature, "R1 Feature: Not Cheated" );
			}
		}

		private void CheatR2Feature(ButtonEvent e) {
			((RocketBashMathModel)mathModel).iCheatReelTwoFeature++;
			// Same cycle as the reel-one handler, applied to reel two.
			if ( ((RocketBashMathModel)mathModel).iCheatReelTwoFeature > -1 && ((RocketBashMathModel)mathModel).iCheatReelTwoFeature < Constants.NUM_FIREWORKTYPES ) {
				pCheatWindow.SetCheatText( this._iCheatR2Feature, "R2 " + ((RocketBashMathModel)mathModel).listReelFeatures[((RocketBashMathModel)mathModel).iCheatReelTwoFeature] );
			}
			if ( ((RocketBashMathModel)mathModel).iCheatReelTwoFeature >= Constants.NUM_FIREWORKTYPES ) {
				((RocketBashMathModel)mathModel).iCheatReelTwoFeature = -1;
				pCheatWindow.SetCheatText( this._iCheatR2Feature, "R2 Feature: Not Cheated" );
			}
		}

		private void CheatR3Feature(ButtonEvent e) {
			((RocketBashMathModel)mathModel).iCheatReelThreeFeature++;
			// Same cycle, applied to reel three.
			if ( ((RocketBashMathModel)mathModel).iCheatReelThreeFeature > -1 && ((RocketBashMathModel)mathModel).iCheatReelThreeFeature < Constants.NUM_FIREWORKTYPES ) {
				pCheatWindow.SetCheatText( this._iCheatR3Feature, "R3 " + ((RocketBashMathModel)mathModel).listReelFeatures[((RocketBashMathModel)mathModel).iCheatReelThreeFeature] );
			}
			if ( ((RocketBashMathModel)mathModel).iCheatReelThreeFeature >= Constants.NUM_FIREWORKTYPES ) {
				((RocketBashMathModel)mathModel).iCheatReelThreeFeature = -1;
				pCheatWindow.SetCheatText( this._iCheatR3Feature, "R3 Feature: Not Cheated" );
			}
		}

		private void CheatR4Feature(ButtonEvent e) {
			((RocketBashMathModel)mathModel).iCheatReelFourFeature++;
			// Same cycle, applied to reel four.
			if ( ((RocketBashMathModel)mathModel).iCheatReelFourFeature > -1 && ((RocketBashMathModel)mathModel).iCheatReelFourFeature < Constants.NUM_FIREWORKTYPES ) {
				pCheatWindow.SetCheatText( this._iCheatR4Feature, "R4 " + ((RocketBashMathModel)mathModel).listReelFeatures[((RocketBashMathModel)mathModel).iCheatReelFourFeature] );
			}
			if ( ((RocketBashMathModel)mathModel).iCheatReelFourFeature >= Constants.NUM_FIREWORKTYPES ) {
				((RocketBashMathModel)mathModel).iCheatReelFourFeature = -1;
				pCheatWindow.SetCheatText( this._iCheatR4Feature, "R4 Feature: Not Cheated" );
			}
		}

		private void CheatR5Feature(ButtonEvent e) {
			((RocketBashMathModel)mathModel).iCheatReelFiveFeature++;
			// Same cycle, applied to reel five.
			if ( ((RocketBashMathModel)mathModel).iCheatReelFiveFeature > -1 && ((RocketBashMathModel)mathModel).iCheatReelFiveFeature < Constants.NUM_FIREWORKTYPES ) {
				pCheatWindow.SetCheatText( this._iCheatR5Feature, "R5 " + ((RocketBashMathModel)mathModel).listReelFeatures[((RocketBashMathModel)mathModel).iCheatReelFiveFeature] );
			}
			if ( ((RocketBashMathModel)mathModel).iCheatReelFiveFeature >= Constants.NUM_FIREWORKTYPES ) {
				((RocketBashMathModel)mathModel).iCheatReelFiveFeature = -1;
				pCheatWindow.SetCheatText( this._iCheatR5Feature, "R5 Feature: Not Cheated" );
			}
		}

		private void DummyCheat(ButtonEvent e) {}

		private void CheatBotRainingWilds(ButtonEvent e) {
			((RocketBashMathModel)mathModel).iCheatBottomReelRainingWilds++;
			// Steps through listWildNumberAdded the same way. One step past the last entry returns
			// the index to -1, labelled "Random".
			if ( ((RocketBashMathModel)mathModel).iCheatBottomReelRainingWilds > -1 && ((RocketBashMathModel)mathModel).iCheatBottomReelRainingWilds < ((RocketBashMathModel)mathModel).listWildNumberAdded.Count ) {
				pCheatWindow.SetCheatText( this._iCheatBotRainingWilds, "Bot Wilds Added: " + ((RocketBashMathModel)mathModel).listWildNumberAdded[((RocketBashMathModel)mathModel).iCheatBottomReelRainingWilds] );
			}
			if ( ((RocketBashMathModel)mathModel).iCheatBottomReelRainingWilds >= ((RocketBashMathModel)mathModel).listWildNumberAdded.Count ) {
				((RocketBashMathModel)mathModel).iCheatBottomReelRainingWilds = -1;
				pCheatWindow.SetCheatText( this._iCheatBotRainingWilds, "Bot Raining Wilds: Random" );
			}
		}

		private void CheatTopRainingWilds(ButtonEvent e) {
			((RocketBashMathModel)mathModel).iCheatTopReelRainingWilds++;
			// Same cycle as the bottom handler, for the top set.
			if ( ((RocketBashMathModel)mathModel).iCheatTopReelRainingWilds > -1 && ((RocketBashMathModel)mathModel).iCheatTopReelRainingWilds < ((RocketBashMathModel)mathModel).listWildNumberAdded.Count ) {
				pCheatWindow.SetCheatText( this._iCheatTopRainingWilds, "Top Wilds Added: " + ((RocketBashMathModel)mathModel).listWildNumberAdded[((RocketBashMathModel)mathModel).iCheatTopReelRainingWilds] );
			}
			if ( ((RocketBashMathModel)mathModel).iCheatTopReelRainingWilds >= ((RocketBashMathModel)mathModel).listWildNumberAdded.Count ) {
				((RocketBashMathModel)mathModel).iCheatTopReelRainingWilds = -1;
				pCheatWindow.SetCheatText( this._iCheatTopRainingWilds, "Top Raining Wilds: Random" );
			}
		}

		/// <summary>
		/// Stops only the pay effects and leaves land and trigger effects running.
		/// ClearWinningLines calls this, so clearing lines also clears their effects.
		/// </summary>
		private void KillPayAnimations() {
			Kill1DSpriteArrayAnimations( _sprites_APayParticle, 0 );
			Kill1DSpriteArrayAnimations( _sprites_APayAEComp, 0 );
			Kill1DSpriteArrayAnimations( _sprites_WildPay, 0 );
			Kill1DSpriteArrayAnimations( _sprites_FlarePay, 0 );
			Kill1DSpriteArrayAnimations( _sprites_FullReelWildPay[0], 0 );
			Kill1DSpriteArrayAnimations( _sprites_FullReelWildPay[1], 0 );
		}

		public override void InstaSpinReels( bool bBroadcastSpinStarted ) {
			if ( bBroadcastSpinStarted )
				SlotEventDispatcher.Broadcast( new SlotEventSpinStarted( m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount( true ), GetMaxTotalBetAmount( true ), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet ) );
			SpinActiveReels();
			// The first landing pass settles every active reel so SetupPostSpinVariables can read
			// the landed flares and sparklers. The second pass calls HandleReelLandedEvent and
			// OnBounceFinished, which read those lists, so they must be filled in between.
			for ( int i = 0; i < pListReelSets.Size(); i++ ) {
				if ( pListReelSets[i].GetIsActive() ) {
					for ( int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++ ) {
						pListReelSets[i].GetReel( j ).InstaSpinHandleReelLandedEvent( j );
					}
				} 
			}
			SetupPostSpinVariables();
			for ( int i = 0; i < pListReelSets.Size(); i++ ) {
				if ( pListReelSets[i].GetIsActive() ) {
					for ( int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++ ) {
						pListReelSets[i].GetReel( j ).InstaSpinHandleReelLandedEvent( j );
						pListReelSets[i].HandleReelLandedEvent( j );
						pListReelSets[i].OnBounceFinished( j );
					}
				}
			}
		}

		protected override void ResetSpinBasedVariables()  {
			base.ResetSpinBasedVariables();

			float time = PhantomUtil.PhantomGetTimeMS();

			// Clears per-spin state. The flare and sparkler arrays are replaced with new
			// null-filled arrays sized NUM_REELS.
			_iNumberOfFeaturesTriggered = 0;
			_iNumberOfSparklersLanded = 0;
			_symbols_FlaresToLaunch = new HydraSymbol[Constants.NUM_REELS];
			_symbols_FireworksToExplode = new HydraSymbol[Constants.NUM_REELS];
			_symbols_Fireworks = new HydraSymbol[Constants.NUM_REELS];

			_multiplierBonus.ResetMultiplier( IsDoingFreeSpins );
			// The multiplier is reset for the current mode and its text fades to 0 over 150.
			_multiplierBonus.FadeMultiplierFontFromCurrent( time, 0.0f, 150 );
			_fullReelWildBonus.ResetGFX();
			_rainingWildBonus.ResetGFX();

			KillPayAnimations();
			Kill1DSpriteArrayAnimations( _sprites_FlareLandFire, 0 );
			Kill1DSpriteArrayAnimations( _sprites_FireworkLand, 0 );
			Kill1DSpriteArrayAnimations( _sprites_FireworkTrigger, 0 );
			Kill1DSpriteArrayAnimations( _sprites_Anticipation_Sym, 0 );
			Kill1DSpriteArrayAnimations( _sprites_Anticipation_Reel, 0 );

			for ( int i = 0; i < Constants.NUM_REELS; i++ ) {
				_symbols_FireworksToExplode_Clone[i] = null;
				_sprites_Anticipation_Sym[i].SetFadeLevel( 0.0f );
				_sprites_Anticipation_Reel[i].SetFadeLevel( 0.0f );
			}

			for ( int i = 0; i < _bHasLandedSparklerOnReel.Length; i++ ) {
				_bHasLandedSparklerOnReel[i] = false;
			}

			// In insta-spin mode every HydraTime timer is destroyed.
			if ( bInstaSpinsEnabled ) {
				HydraTime.DestroyTimers();
			}
		}

		public override void SetupPostSpinVariables() {
			base.SetupPostSpinVariables();
			// Runs after the base setup so the landed symbols can be read.
			PopulateFlareAndFireworksSymbolLists();
		}

		public override void ClearWinningLines() {
			base.ClearWinningLines();
			KillPayAnimations();
		}

		public override void HandleReelLandedEvent( int iReelSetID, int iReelID ) {
			base.HandleReelLandedEvent( iReelSetID, iReelID );
			HydraReelSet reelSet = GetReelSet(iReelSetID);
			// Each landed reel stops the next reel of its set after fFirstReelSpinDuration, unless
			// m_bDoingAnticipation is set. Example: in the base game, set 0 reel 4 landing stops
			// set 2 reel 0, and set 2 reel 4 landing chains nothing further.
			bool bIsLastReel = iReelID + 1 >= reelSet.GetNumberOfReels();
			float fCurrentReelSpinTime = ( fFirstReelSpinDuration );
			if ( !bIsLastReel && !m_bDoingAnticipation ) {
				reelSet.StopReel( iReelID + 1, fCurrentReelSpinTime );
			}
			if ( bIsLastReel && iReelSetID != GetAppropriateReelSetIDs()[1] ) {
				GetReelSet( GetAppropriateReelSetIDs()[1] ).StopReel( 0, fCurrentReelSpinTime );
			}
		}

		public override void OnBounceFinished( int iReelSetID, int iReelID ) {
			base.OnBounceFinished( iReelSetID, iReelID );
			float curTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet bgReelSet = GetReelSet( GetAppropriateReelSetIDs()[0] );
			// Both lookups use this reel's index, and the lists were filled by
			// PopulateFlareAndFireworksSymbolLists.
			HydraSymbol symbolFlare = _symbols_FlaresToLaunch[iReelID];
			HydraSymbol symbolFirework = _symbols_FireworksToExplode[iReelID];
			if ( symbolFlare != null ) { // anticipation start
				// A flare only starts anticipation when the lower set (0 or 1) bounces.
				if ( iReelSetID == 0 || iReelSetID == 1 ) {
					_sprites_Anticipation_Sym[iReelID].QueueFade( curTime, 0, 1, 10 );
					_sprites_Anticipation_Sym[iReelID].QueueStartAnimation( curTime );
					// The sound index is the number of flares already landed this spin, so the nth
					// flare plays sample n.
					_assetMap.samples_RBSparklerTrig[_iNumberOfSparklersLanded].Play();
					_iNumberOfSparklersLanded++;
					// The anticipation loop is not started during a skill stop.
					if ( !m_bDoingSkillStop ) {
						_assetMap.sample_RBAnticipation.Play();
					}
					this._bHasLandedSparklerOnReel[iReelID] = true;
					StartReelAnticipationGraphics( iReelID, 0 );
				}
			}

			if ( IsDoingFreeSpins && GetNumberOfSymbolsOnReel( iReelSetID, iReelID, SymbolTypes.BONUSGAME_TRIGGER ) > 0 ) {
				_sprite_Sounds.QueuePlaySound( curTime, _assetMap.samples_RBBonusTrig[m_nBonusTriggerSoundsPlayed] );
				m_nBonusTriggerSoundsPlayed++;
			}

			if ( symbolFirework != null ) {
				// On the upper set, a sparkler counts here if it has a flare under it, or always
				// during free spins.
				if ( symbolFlare != null || IsDoingFreeSpins ) {
					if ( iReelSetID == 2 || iReelSetID == 3 ) {
						if ( symbolFlare != null ) {
							// The flare image on the lower set becomes an empty-flare tile and is
							// marked dirty so it redraws as its fire moves to the sparkler.
							HydraSymbol symbolLandOnBGReel = bgReelSet.GetHydraSymbolImage( symbolFlare.SymbolPosition.reel, symbolFlare.SymbolPosition.row );
							symbolLandOnBGReel.SetAnimatingComposition( _assetMap.animTileMap_Sym_Special_Flare_Empty );
							symbolLandOnBGReel.SetSymbolAsDirty();
							_sprite_Sounds.QueuePlaySound( curTime, _assetMap.samples_RBBonusTrig[m_nBonusTriggerSoundsPlayed] );
							this.m_nBonusTriggerSoundsPlayed++;
							_sprites_FlareLandFire[iReelID].StartAnimation();
							// The fire travels from the flare to the sparkler in 750. curTime then
							// moves on by 750, so the land animation starts when the fire arrives;
							// with no flare it starts at once.
							_sprites_FlareLandFire[iReelID].QueueMove( curTime, symbolFlare.GetMidPosition(), symbolFirework.GetMidPosition(), 750 );
							curTime += 750;
							_sprites_FlareLandFire[iReelID].QueueStopAnimation( curTime );
						}
						_sprites_FireworkLand[iReelID].ClearActionsQueue();
						_sprites_FireworkLand[iReelID].QueueMoveFromCurrentPosition( curTime, symbolFirework.GetMidPosition(), 0.0f );
						_sprites_FireworkLand[iReelID].QueueFade( curTime, 0, 1, 0 );
						_sprites_FireworkLand[iReelID].QueueStartAnimation( curTime );
						_sprites_FireworkLand[iReelID].QueueFade( curTime + _sprites_FireworkLand[iReelID].GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f ), 1, 0, 0 );
						// The end of the spin is held back until the sparkler land animation
						// finishes.
						DelayEndOfSpin = curTime + _sprites_FireworkLand[iReelID].GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f );
					}
				} 
			}
			if ( iReelSetID == 2 || iReelSetID == 3 ) {
				// On the upper set, a reel with a landed flare but no bonus-trigger symbol has its
				// reel anticipation particles killed and faded out.
				if ( _bHasLandedSparklerOnReel[iReelID] && GetReelSet( iReelSetID ).GetNumberOfSymbolsOnReel( iReelID, SymbolTypes.BONUSGAME_TRIGGER ) == 0 ) {
					_sprites_Anticipation_Reel[iReelID].QueueKillParticles( curTime );
					_sprites_Anticipation_Reel[iReelID].QueueFade( curTime, 1, 0, 10 );
				}
			} 
			if ( iReelSetID == 2 || iReelSetID == 3 ) {
				FadeOutAnticipationSound( iReelID ); 
			}	
		}

		private void StartReelAnticipationGraphics( int iReelID, float fTimeOffset ) {
			float curTime = PhantomUtil.PhantomGetTimeMS();
			// Acts only on reels flagged as having a flare. OnBounceFinished sets that flag just
			// before calling with offset 0.
			if ( this._bHasLandedSparklerOnReel[iReelID] == true ) {
				_sprites_Anticipation_Reel[iReelID].QueueFade( curTime, 0, 1, 10 );
				_sprites_Anticipation_Reel[iReelID].QueueStartAnimation( curTime + fTimeOffset );
			}
		}

		private void FadeOutAnticipationSound( int iReelID ) {
			// Scans reels 4 down to 0 for the highest reel with no landed flare. The sound stops
			// when that upper reel bounces, or on any bounce if that reel is 4. Example: flares on
			// reels 3 and 4 stop the scan at 2, so the sound ends at upper reel 2. If all five
			// reels have flares, the index stays 0.
			int i32LastValidReelChecked = 0;
			int i32ReelOnOrAfterIDToConsider = 4;
			for ( ; i32ReelOnOrAfterIDToConsider >= 0; i32ReelOnOrAfterIDToConsider-- ) {
				if ( _bHasLandedSparklerOnReel[i32ReelOnOrAfterIDToConsider] == false ) {
					i32LastValidReelChecked = i32ReelOnOrAfterIDToConsider;
					break;
				}
			}
			if ( iReelID == i32LastValidReelChecked || i32ReelOnOrAfterIDToConsider == 4 ) {
				_sprite_Sounds.QueueStopSound( HydraTime.Time, _assetMap.sample_RBAnticipation );
			}
		}

		protected override void HandleWinningSpin( long lWinAmount ) {
			// Non-bonus lines come first and bonus lines last, with the lower set read before the
			// upper set. Example: set 0 gives [B1, N1] and set 2 gives [N2], so the final order is
			// N1, N2, B1.
			PhantomArrayList<WinningLineInfo> listNoBonusLines;
			PhantomArrayList<WinningLineInfo> listOnlyBonusLines = new PhantomArrayList<WinningLineInfo>();
			PhantomArrayList<WinningLineInfo> listFinal = new PhantomArrayList<WinningLineInfo>();

			int[] arrReelSetIDs;
			if ( !IsDoingFreeSpins  ) {
				arrReelSetIDs = new int[]{ 0, 2 };
			} else {
				arrReelSetIDs = new int[]{ 1, 3 };
			}
			for ( int i = 0; i < arrReelSetIDs.Length; i++ ) {
				HydraReelSet reelSet = GetReelSet( arrReelSetIDs[i] );
				// Holds every winning line of this set. The two loops below split them by type.
				listNoBonusLines = reelSet.GetCurrentWinningLines();
				for ( int j = 0; j < listNoBonusLines.Count; j++ ) {
					if ( listNoBonusLines.At(j).winningLineType == WinningLineTypes.BONUS ) {
						listOnlyBonusLines.Add( listNoBonusLines.At(j) );
					}
				}
				for ( int j = 0; j < listNoBonusLines.Count; j++ ) {
					if ( listNoBonusLines.At(j).winningLineType != WinningLineTypes.BONUS ) {
						listFinal.Add( listNoBonusLines.At(j) );
					}
				}
			}
			for ( int i = 0; i < listOnlyBonusLines.Count; i++ ) {
				listFinal.Add( listOnlyBonusLines.At( i ) );
			}
			// The manager receives the ordered list before the base class handles the win.
			_reelSetManager.SetPaylineList( listFinal );
			base.HandleWinningSpin( lWinAmount );
		}

		protected override void HandleShowWinningLine(SlotEvent e) {
			base.HandleShowWinningLine(e);
			float currentTime = PhantomUtil.PhantomGetTimeMS();

			SlotEventShowWinningLine _event = e as SlotEventShowWinningLine;
			WinningLineInfo winningLine = _event.winningLines.At( _event.currentShowingIndex );
			HydraReelSet poRS = GetReelSet( winningLine.iReelSet );
			// A line with a multiplier above 1 hides the free-spins trigger text and particle and
			// fades in the multiplier as "<n>x" over 150. Any other line fades that text out.
			if ( winningLine.iPaylineMultiplier > 1 ) {
				_sprite_FGTriggerFireworkText.ClearActionsQueue();
				_sprite_FGTriggerFireworkText.SetFadeLevel( 0.0f );
				_sprite_FGTriggerFireworkParticle.ClearActionsQueue();
				_sprite_FGTriggerFireworkParticle.KillParticles();
				_multiplierBonus.SetMultiplierText( _multiplierBonus.GetMultiplier( IsDoingFreeSpins ) + "x" );
				_multiplierBonus.FadeMultiplierFontFromCurrent( PhantomUtil.PhantomGetTimeMS(), 1.0f, 150 );
			} else {
				_multiplierBonus.FadeMultiplierFontFromCurrent( PhantomUtil.PhantomGetTimeMS(), 0.0f, 150 );
			}
			// show special effect animations for A, Wild Respin, and Sparkler
			if ( winningLine.winningLineType == WinningLineTypes.NORMAL ) {
				// The shape gives one row per reel. Only the first winningSymbolCount reels are
				// walked.
				int[] paylineShape = poRS.GetPaylineShape( winningLine.paylineIndex );
				for ( int iReel = 0; iReel < winningLine.winningSymbolCount; iReel++ ) {
					HydraSymbol symbol = poRS.GetHydraSymbolImage( iReel, paylineShape[iReel] );
					int symbolID = symbol.GetIndex(); 
					if ( symbolID == SymbolTypes.SYMBOL_A ) { // A
						Play1DPayAnimations( currentTime, this._sprites_APayAEComp, symbol );
						Play1DPayAnimations( currentTime, this._sprites_APayParticle, symbol );
					} else if ( symbolID == SymbolTypes.WILD ) { // Wild
						Play1DPayAnimations( currentTime, this._sprites_WildPay, symbol );
					} else if ( symbolID == SymbolTypes.SPARKLER || symbolID == SymbolTypes.FLARE ) { // Sparkler or Flare
						Play1DPayAnimations( currentTime, this._sprites_FlarePay, symbol );
					} else if ( IsFullReelWildSymbol( symbolID ) ) { // Full Reel Wild 
						// The top and bottom pieces are shifted one row toward the middle piece,
						// so the effect is centred there. Example: the top piece at row r plays
						// the effect on row r + 1.
						if ( symbolID == SymbolTypes.WILD_FULLREEL_TOP ) {
							symbol = poRS.GetHydraSymbolImage( iReel, paylineShape[iReel] + 1 );
						} else if ( symbolID == SymbolTypes.WILD_FULLREEL_BOTTOM ) {
							symbol = poRS.GetHydraSymbolImage( iReel, paylineShape[iReel] - 1 );
						} 
						// Sets 0 and 1 use row 0 of the full-reel wild sprites, and sets 2 and 3
						// use row 1.
						Play1DPayAnimations( currentTime, this._sprites_FullReelWildPay[(int)( poRS.GetReelSetID() / 2 )], symbol ); 
					} 
				}
			}
		}

		protected override void StartPaylineCycling( int iSetID ) {
			base.StartPaylineCycling( iSetID );
			// The manager cycles the list it received in HandleWinningSpin.
			_reelSetManager.SetPaylinesToCycle( GetPaylineCycleInterval() );
		}

		protected override void EndPaylineCycling() {
			base.EndPaylineCycling();
			_reelSetManager.EndPaylineCycling();
		}  

		public override void HandleOpenPaycharts() {
			base.HandleOpenPaycharts();
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}

		public override void HandleClosePaycharts( SlotEvent e ) {
			base.HandleClosePaycharts( e );
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}

		public override void HandleNextPaychart( SlotEvent e ) {
			base.HandleNextPaychart( e );
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}

		public override void HandlePreviousPaychart( SlotEvent e ) {
			base.HandlePreviousPaychart( e );
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}

		public override PhantomSample GetIntroMusic() {
			return _assetMap.sample_RBIntro;
		}

		public override PhantomSample GetStoryboardMusicSample() {
			return _assetMap.sample_RBStoryboard;
		}

		public override PhantomSample GetAmbientStoryboardMusicSample() {
			return _assetMap.sample_RBStoryboardAmb;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration() {
			// Both durations are 0. Leaving free spins is animated by the FG_OUTRO entries queued
			// in this class.
			return 0.0f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration() {
			return 0.0f;
		}

		private void Play1DPayAnimations( float fTime, PhantomSprite[] sprites, HydraSymbol symbol ) {
			// Old actions are cleared so a newly shown line restarts the effect on that reel's
			// sprite.
			sprites[symbol.SymbolPosition.reel].ClearActionsQueue();
			sprites[symbol.SymbolPosition.reel].SetMidPosition( symbol.GetMidPosition() );
			sprites[symbol.SymbolPosition.reel].QueueFadeFromCurrent( fTime, 1, 0 );
			sprites[symbol.SymbolPosition.reel].QueueStartAnimation( fTime );
			// The stop is queued after the composition's length, or else the particle system's
			// estimated length. With neither, it is queued at fTime.
			if ( sprites[symbol.SymbolPosition.reel].GetAnimatingComposition() != null ) {
				fTime += sprites[symbol.SymbolPosition.reel].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f);
			} else if ( sprites[symbol.SymbolPosition.reel].GetParticleSystem() != null ) {
				fTime += sprites[symbol.SymbolPosition.reel].GetParticleSystem().GetEstimatedDuration();
			}
			sprites[symbol.SymbolPosition.reel].QueueStopAnimation( fTime );
		}

		protected override void AddPrePayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			base.AddPrePayBonusRoundsToQueue( theQueue );
			// Free spins reset only the free-spins pick'em line. The base game clears the
			// free-spins symbols and rebuilds both base-game lines.
			if ( IsDoingFreeSpins ) {
				_winningLine_FGPickem = new WinningLineInfo();
				_winningLine_FGPickem.winningLineType = WinningLineTypes.BONUS;
				_winningLine_FGPickem.payboxColor = BonusInformation.COLOR_PHANTOM_ORANGE;
			} else {
				_symbols_FreeSpins.Clear();
				_winningLine_FreeSpins	= new WinningLineInfo();
				_winningLine_FreeSpins.winningLineType = WinningLineTypes.BONUS;
				_winningLine_FreeSpins.payboxColor = BonusInformation.COLOR_PHANTOM_ORANGE;
				_winningLine_BGPickem = new WinningLineInfo();
				_winningLine_BGPickem.winningLineType = WinningLineTypes.BONUS;
				_winningLine_BGPickem.payboxColor = BonusInformation.COLOR_PHANTOM_ORANGE;
			}
			this.GetCurrentPickemWinningSymbols().Clear();

			_bHasRetriggered = false;

			_iNumberOfFreeSpinsFireworks = 0;
			if ( this._iNumberOfFeaturesTriggered > 0 ) {
				// The math model sorts the feature types using the pending sparklers and flares,
				// and each entry becomes one queued bonus. Example: [PICKEM, MULTIPLIER, FREE,
				// FREE] queues pick'em and multiplier, then at i = 2 sets the count to 4 − 2 = 2,
				// queues free spins once and leaves the loop.
				this._iFeatureListSorted = ((RocketBashMathModel)mathModel).GetFireworkGameTypesSorted( _symbols_FireworksToExplode, _symbols_FlaresToLaunch, IsDoingFreeSpins );
				for ( int i = 0; i < _iFeatureListSorted.Count; i++ ) {
					switch ( _iFeatureListSorted[i] ) {
						case RocketBashMathModel.FIREWORK_ROUND_PAYS_PICKEM: // Pickem Bonus
							AddFireworksPickemBonusToQueue( theQueue );
							break;
						case RocketBashMathModel.FIREWORK_ROUND_PAYS_RAINING_WILDS: // Raining Wild Bonus
							AddFireworksRainingWildBonusToQueue( theQueue );
							break;
						case RocketBashMathModel.FIREWORK_ROUND_PAYS_FULL_REEL_WILD: // Full Reel Wild Bonus
							AddFireworksFullReelWildBonusToQueue( theQueue );
							break;
						case RocketBashMathModel.FIREWORK_ROUND_PAYS_MULTIPLIER: // Multiplier Bonus
							AddFireworksMultiplierBonusToQueue( theQueue );
							break;
						case RocketBashMathModel.FIREWORK_ROUND_FREE_SPINS: // Free Spins, Always Last
							_iNumberOfFreeSpinsFireworks = _iFeatureListSorted.Count - i;
							AddFireworksFreeSpinsBonusToQueue( theQueue );
							break;
					}
					if ( _iNumberOfFreeSpinsFireworks > 0 ) {
						break;
					}
				}
			}
		}

		private void AddFireworksFreeSpinsBonusToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			// The base game queues intro enter, free spins and outro exit in that order; outro
			// enter is added later by AddPostPayBonusRoundsToQueue. Free spins instead queue a
			// retrigger and set the flag.
			if ( !IsDoingFreeSpins ) {
				AddFGTransIntroEnterToQueue( theQueue );
				AddFreeSpinsBonusToQueue( theQueue );
				AddFGTransOutroExitToQueue( theQueue );
			} else {
				AddRetriggerBonusToQueue( theQueue );
				_bHasRetriggered = true;
			}
		}

		private void PopulateFlareAndFireworksSymbolLists() {
			int iCurrentReel = 0;
			int iFireworkRow;
			int iFlareRow;
			// Index 0 of the reel-set IDs is the lower set holding flares, and index 1 is the
			// upper set holding sparklers.
			HydraReelSet fireworkReelSet = GetReelSet( GetAppropriateReelSetIDs()[1] );
			HydraReelSet flareReelSet = GetReelSet( GetAppropriateReelSetIDs()[0] );
			for ( iCurrentReel = 0; iCurrentReel < Constants.NUM_REELS; iCurrentReel++ ) {
				iFlareRow		= flareReelSet.GetSymbolRowOnReel( iCurrentReel, SymbolTypes.FLARE );
				iFireworkRow	= fireworkReelSet.GetSymbolRowOnReel( iCurrentReel, SymbolTypes.SPARKLER );
				// Only a row greater than zero counts as landed. In free spins, a reel without a
				// flare is set to null explicitly. In the base game it keeps the null that
				// ResetSpinBasedVariables left.
				if ( iFlareRow > 0 || IsDoingFreeSpins ) {
					if ( iFlareRow > 0 ) {
						_symbols_FlaresToLaunch[iCurrentReel]											= flareReelSet.GetHydraSymbolImage( iCurrentReel, iFlareRow );
						// The reel, row and midpoint are stored on the symbol for later effects,
						// and the symbol anticipation sprite is moved onto the flare.
						_symbols_FlaresToLaunch[iCurrentReel].SymbolPosition							= new SlotSymbolPosition( iCurrentReel, iFlareRow );
						_symbols_FlaresToLaunch[iCurrentReel].SetMidPosition( flareReelSet.GetSymbolMidPosition( iCurrentReel, iFlareRow ) );
						_sprites_Anticipation_Sym[iCurrentReel].SetMidPosition( flareReelSet.GetSymbolMidPosition( iCurrentReel, iFlareRow ) ); 
					} else {
						_symbols_FlaresToLaunch[iCurrentReel] = null;
					} 
				} 
				if ( iFireworkRow > 0 ) {
					_symbols_FireworksToExplode[iCurrentReel]										= fireworkReelSet.GetHydraSymbolImage( iCurrentReel, iFireworkRow );
					_symbols_FireworksToExplode[iCurrentReel].SetMidPosition( fireworkReelSet.GetSymbolMidPosition( iCurrentReel, iFireworkRow ) );
					_symbols_FireworksToExplode[iCurrentReel].SymbolPosition						= new SlotSymbolPosition( iCurrentReel, iFireworkRow );
					// In insta-spin mode the copy keeps the sparkler's reel and row for
					// InitBonusTriggered and ExitBonusRound.
					if ( bInstaSpinsEnabled ) {
						_symbols_FireworksToExplode_Clone[iCurrentReel]								= _symbols_FireworksToExplode[iCurrentReel].Clone( false );
						_symbols_FireworksToExplode_Clone[iCurrentReel].SymbolPosition.row			= _symbols_FireworksToExplode[iCurrentReel].SymbolPosition.row;
						_symbols_FireworksToExplode_Clone[iCurrentReel].SymbolPosition.reel			= _symbols_FireworksToExplode[iCurrentReel].SymbolPosition.reel;
					} 
					// A sparkler counts as a feature with a flare on the same reel, or without one
					// during free spins.
					if ( iFlareRow > 0 || IsDoingFreeSpins ) {
						_iNumberOfFeaturesTriggered++;	
					}
				} else {
					_symbols_FireworksToExplode[iCurrentReel] = null;
				}
			}
		}
		
		private void AddFireworksPickemBonusToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			// The pick'em entry carries the current mode's pick'em line, which PlayPickemTriggered
			// fills.
			this._bonusInformation_FireworksPickem.line = GetCurrentPickemWinningLine(); 
			AddBonusToQueue( this._bonusInformation_FireworksPickem, theQueue );
		}

		private void AddFireworksRainingWildBonusToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			AddBonusToQueue( this._bonusInformation_FireworksRainingWild, theQueue );
		}

		private void AddFireworksFullReelWildBonusToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			AddBonusToQueue( this._bonusInformation_FireworksFullReelWild, theQueue );
		}

		private void AddFireworksMultiplierBonusToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			AddBonusToQueue( this._bonusInformation_FireworksMultiplier, theQueue );
		}

		protected override void AddPostPayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			base.AddPostPayBonusRoundsToQueue( theQueue );
			// The outro starts only after the last free spin, and not on a spin that retriggered.
			if ( IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !_bHasRetriggered ) {
				AddFGTransOutroEnterToQueue( theQueue );
			}
		}

		private void AddFGTransIntroEnterToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			_bonusInformation_FreeSpinsIntroEnter.line.winningLineType = WinningLineTypes.BONUS;
			_bonusInformation_FreeSpinsIntroEnter.line = _winningLine_FreeSpins;
			AddBonusToQueue( _bonusInformation_FreeSpinsIntroEnter, theQueue );
		}

		private void AddFGTransIntroExitToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			AddBonusToQueue( _bonusInformation_FreeSpinsIntroExit, theQueue );
		}

		private void AddFGTransOutroEnterToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			AddBonusToQueue( _bonusInformation_FreeSpinsOutroEnter, theQueue );
		}

		private void AddFGTransOutroExitToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			AddBonusToQueue( _bonusInformation_FreeSpinsOutroExit, theQueue );
		}

		private void AddFreeSpinsBonusToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			// The spin count comes from the math model, based on the number of free-spins
			// sparklers. It is written into all three intro fonts.
			_bonusInformation_FreeSpins.iFreeSpinCount = ((RocketBashMathModel)mathModel).GetNumberOfInitialFreeSpins( _iNumberOfFreeSpinsFireworks );
			_bonusInformation_FreeSpins.line.winningLineType = WinningLineTypes.BONUS;
			_bonusInformation_FreeSpins.line = _winningLine_FreeSpins;
			_assetMap.sprite_FGFontIntroEnter.SetText( _bonusInformation_FreeSpins.iFreeSpinCount.ToString() );
			_assetMap.sprite_FGFontIntroExit.SetText( _bonusInformation_FreeSpins.iFreeSpinCount.ToString() );
			_assetMap.sprite_FGFontIntroIdle.SetText( _bonusInformation_FreeSpins.iFreeSpinCount.ToString() );
			// Intro exit goes into the free-spins entry's own task queue, not into the main queue.
			AddFGTransIntroExitToQueue( _bonusInformation_FreeSpins.m_TaskQueue );
			AddBonusToQueue( _bonusInformation_FreeSpins, theQueue );
		}

		private void AddRetriggerBonusToQueue( PhantomArrayList<BonusInformation> theQueue ) {
			AddBonusToQueue( _bonusInformation_Retrigger, theQueue );
		}

		private float PlayFreeSpinsTriggered(float fTime, HydraReelSet reelSet, HydraSymbol symbol) {
			float time = fTime;
			int reel = symbol.SymbolPosition.reel;
			// The reel's particle flies from the symbol to the retrigger banner point in 750.
			_sprites_FGTriggerFirework[reel].QueueStartAnimation( fTime );
			_sprites_FGTriggerFirework[reel].QueueSkewedParabola( fTime, symbol.GetMidPosition(), _assetMap.Coords.GetMidPoint( AssetCoordKeys.POINTS.BANNER_FG_RETRIGGER ), Random.Range( -0.15f, -0.2f ), 750.0f );
			_symbols_FreeSpins.Add( symbol );

			// In the base game, the free-spins line is added to the reel set once
			// iNumberOfFreeSpinRounds symbols are collected.
			if ( !IsDoingFreeSpins && _symbols_FreeSpins.Size() == ((RocketBashMathModel)mathModel).iNumberOfFreeSpinRounds ) {
				_winningLine_FreeSpins.SetSymbolsInPayline( _symbols_FreeSpins );
				_winningLine_FreeSpins.winningSymbolCount = _symbols_FreeSpins.Size();
				reelSet.AddWinningLine( _winningLine_FreeSpins );
			}

			fTime += 750;
			// Free spins show the retrigger art with its particle; the base game shows the plain
			// trigger text.
			if ( IsDoingFreeSpins ) {
				_sprite_FGTriggerFireworkText.SetAnimatingAEComp( _assetMap.aeComp_FG_Firework_2_Retrig_AECompData );
				_sprite_FGTriggerFireworkParticle.QueueStartAnimation( fTime );
			} else {
				_sprite_FGTriggerFireworkText.SetAnimatingAEComp( _assetMap.aeComp_FG_Firework_2_Text_AECompData );
			}
			_sprite_FGTriggerFireworkText.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
			_sprite_FGTriggerFireworkText.QueueStartAnimation( fTime );
			_sprite_Sounds.QueuePlaySound( fTime, _assetMap.sample_RBBonusTriggered );

			// The call returns 750 + text duration + 1500. Example: a 2000 text gives 4250.
			fTime += _sprite_FGTriggerFireworkText.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f ) + 1500;
			_sprite_FGTriggerFireworkText.QueueFade( fTime, 1.0f, 0.0f, fInitialAmbientFadeInTime );
			_sprite_FGTriggerFireworkParticle.QueueStopAnimation( fTime );
			return fTime - time;
		}

		private void PlayPickemTriggered(float fTime, HydraReelSet reelSet, HydraSymbol symbol) {
			// Launches every pick'em particle from the symbol toward point 15 + i over 750. It
			// adds nothing to the trigger time.
			for ( int i = 0; i < _sprites_FireworkPickemTrigger.Length; i++ ) {
				_sprites_FireworkPickemTrigger[i].QueueStartAnimation( fTime );
				_sprites_FireworkPickemTrigger[i].QueueSkewedParabola( fTime, symbol.GetMidPosition(), _assetMap.Coords.GetMidPoint( 15 + i ), Random.Range( -0.15f, -0.2f ), 750.0f );
			}

			GetCurrentPickemWinningSymbols().Add( symbol );
			// The pick'em line is added once iNumberOfPickemRounds symbols are collected.
			if ( GetCurrentPickemWinningSymbols().Size() == ((RocketBashMathModel)mathModel).iNumberOfPickemRounds ) {
				GetCurrentPickemWinningLine().SetSymbolsInPayline( GetCurrentPickemWinningSymbols() );
				GetCurrentPickemWinningLine().winningSymbolCount = GetCurrentPickemWinningSymbols().Size();
				reelSet.AddWinningLine( GetCurrentPickemWinningLine() );
			}
		}

		private float PlayFireworkExplosion( float fTime, HydraSymbol symbol, bool bIsFireworkSymbol ) {
			float time = fTime;
			float fSoundOffset = 600;
			int reel = symbol.SymbolPosition.reel;
			// Starts the trigger, fades it out when its composition ends, plays the launch sound
			// 600 later and fades out the land sprite at 750. The result is always 750.
			_sprites_FireworkTrigger[reel].QueueStartAnimation( fTime );
			_sprites_FireworkTrigger[reel].QueueFade( fTime + _sprites_FireworkTrigger[reel].GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f ), 1, 0, 0 );
			_sprite_Sounds.QueuePlaySound( fTime + fSoundOffset, _assetMap.sample_RBPickemLaunch );
			fTime += 750;
			_sprites_FireworkLand[reel].QueueFade( fTime, 1, 0, 0 );
			return fTime - time;
		}

		public override void InitBonusTriggered() {
			switch ( GetCurrentBonusID() ) {
			case BonusTypes.FW_PICKEM:
			case BonusTypes.FW_RAININGWILD:
			case BonusTypes.FW_FULLREELWILD:
			case BonusTypes.FW_MULTIPLIER:
			case BonusTypes.FG_INTRO_ENTER:
			case BonusTypes.FG_RETRIGGER:
				HydraReelSet bgReelSet = GetReelSet( GetAppropriateReelSetIDs()[1] );
				int iCurrentReel;
				float time = PhantomUtil.PhantomGetTimeMS();
				float originalTime = time;
				int bonusID = GetCurrentBonusID();
				// Both storyboard tracks fade out over 250.
				_sprite_Sounds.QueueFadeOutSound( time, 250, m_pSampleAmbientStoryBoardMusic, false );
				_sprite_Sounds.QueueFadeOutSound( time, 250, m_pSampleStoryBoardMusic, false );
				// Intro enter and retrigger take the free-spins path below.
				if ( bonusID == BonusTypes.FG_INTRO_ENTER || bonusID == BonusTypes.FG_RETRIGGER ) {
					bonusID = BonusTypes.FG_GAME;
				}
				
				// First pass: each pending sparkler reel gets its trigger sprite placed and shown
				// at full. If the upper reel still shows the sparkler at the stored row, that
				// symbol becomes an empty tile.
				for ( iCurrentReel = 0; iCurrentReel < this._symbols_FireworksToExplode.Length; iCurrentReel++ ) {
					if ( this._symbols_FireworksToExplode[iCurrentReel] != null ) {
						HydraSymbol symbolInFirework;
						if ( bInstaSpinsEnabled ) {
							symbolInFirework = bgReelSet.GetHydraSymbolImage( iCurrentReel, this._symbols_FireworksToExplode_Clone[iCurrentReel].SymbolPosition.row ); 
						} else {
							symbolInFirework = bgReelSet.GetHydraSymbolImage( iCurrentReel, this._symbols_FireworksToExplode[iCurrentReel].SymbolPosition.row ); 
						}
						_sprites_FireworkTrigger[iCurrentReel].ClearActionsQueue();
						_sprites_FireworkTrigger[iCurrentReel].SetMidPosition( symbolInFirework.GetMidPosition() );
						_sprites_FireworkTrigger[iCurrentReel].StopAnimation();
						_sprites_FireworkTrigger[iCurrentReel].SetFadeLevel( 1 );
						if ( symbolInFirework.GetIndex() == this._symbols_FireworksToExplode[iCurrentReel].GetIndex() ) {
							symbolInFirework.SetAnimatingComposition( _assetMap.animTileMap_Sym_Special_Firework_Empty );
							symbolInFirework.SetSymbolAsDirty();
						}
					}
				}
				// Second pass: qualifying sparklers are used in reel order, each adding 750, and
				// free spins also add the trigger text time. Each sparkler moves to
				// _symbols_Fireworks and its pending slot is cleared, so the next feature this
				// spin starts from a later reel.
				for ( iCurrentReel = 0; iCurrentReel < _symbols_FireworksToExplode.Length; iCurrentReel++ ) {
					if ( _symbols_FireworksToExplode[iCurrentReel] != null ) {
						if ( _symbols_FlaresToLaunch[iCurrentReel] != null || IsDoingFreeSpins ) {
							HydraSymbol symbolInFirework;
							if ( bInstaSpinsEnabled ) {
								symbolInFirework = bgReelSet.GetHydraSymbolImage( iCurrentReel, this._symbols_FireworksToExplode_Clone[iCurrentReel].SymbolPosition.row ); 
							} else {
								symbolInFirework = bgReelSet.GetHydraSymbolImage( iCurrentReel, this._symbols_FireworksToExplode[iCurrentReel].SymbolPosition.row ); 
							}
							bool bIsFireworkSymbol = symbolInFirework.GetIndex() == _symbols_FireworksToExplode[iCurrentReel].GetIndex();
							time += PlayFireworkExplosion( time, symbolInFirework, bIsFireworkSymbol ); 
							if ( bonusID == BonusTypes.FG_GAME ) { 
								time += PlayFreeSpinsTriggered( time, bgReelSet, symbolInFirework );
							} else if ( bonusID == BonusTypes.FW_PICKEM ) {
								PlayPickemTriggered( time, bgReelSet, symbolInFirework );
							}
							_symbols_Fireworks[iCurrentReel] = symbolInFirework;
							_symbols_FireworksToExplode[iCurrentReel] = null;
							if ( bInstaSpinsEnabled ) {
								_symbols_FireworksToExplode_Clone[iCurrentReel] = null;
							}
							_iReelThatTriggeredFeature = iCurrentReel;
							// A non-free-spins bonus uses one sparkler; free spins use all that
							// remain.
							if ( bonusID != BonusTypes.FG_GAME ) { // Only want the first spark if this is not for free spins
								break;
							}		
						} 
					}
				}
				// The total queued time becomes fTimeToShowTriggered of the current bonus.
				m_CurrentBonusStack.Last().fTimeToShowTriggered = time - originalTime;
				break; 
			} 
			base.InitBonusTriggered();
		}

		public override void InitBonus() {	
			switch ( GetCurrentBonusID() ) {
			case BonusTypes.FG_INTRO_ENTER:
				InitFGTransIntroEnter();
				break;
			case BonusTypes.FG_INTRO_EXIT:
				InitFGTransIntroExit();
				break;
			case BonusTypes.FG_OUTRO_ENTER:
				InitFGTransOutroEnter();
				break;
			case BonusTypes.FG_OUTRO_EXIT:
				InitFGTransOutroExit();
				break;
			case BonusTypes.FG_RETRIGGER:
				InitRetriggerBonus();
				break;
			case BonusTypes.FW_RAININGWILD:
				// The wild helpers get the active sets with the lower set first. They read the
				// sparkler recorded under _iReelThatTriggeredFeature, so InitBonusTriggered must
				// already have run for this bonus.
				_rainingWildBonus.InitBonus( IsDoingFreeSpins ? new HydraReelSet[]{ GetReelSet( 1 ), GetReelSet( 3 ) } : new HydraReelSet[]{ GetReelSet( 0 ), GetReelSet( 2 ) }, _symbols_Fireworks[_iReelThatTriggeredFeature] );
				break;
			case BonusTypes.FW_FULLREELWILD:
				_fullReelWildBonus.InitBonus( IsDoingFreeSpins ? new HydraReelSet[]{ GetReelSet( 1 ), GetReelSet( 3 ) } : new HydraReelSet[]{ GetReelSet( 0 ), GetReelSet( 2 ) }, _symbols_Fireworks[_iReelThatTriggeredFeature] );
				break;
			case BonusTypes.FW_MULTIPLIER:
				_multiplierBonus.InitBonus( IsDoingFreeSpins, _symbols_Fireworks[_iReelThatTriggeredFeature] );
				break;
			case BonusTypes.FW_PICKEM: // Pickem Bonus
				InitPickemBonus();
				break;
			default:
				base.InitBonus();
				break;	
			}
		}

		private void InitPickemBonus() {
			((RocketBashMathModel)mathModel).SetupPickemPrizeList();
			// The prize is fixed when the bonus starts: for example, prize 5 with total bet 100
			// adds 500. The line is rebuilt only in AddPrePayBonusRoundsToQueue, so a second
			// pick'em on the same spin adds to the first.
			GetCurrentPickemWinningLine().creditsWon += ((RocketBashMathModel)mathModel).GetPickemPrizeList().GetNext().iPrizeValue * GetTotalBetAmount(true);
			m_i64BonusWinAmount = GetCurrentPickemWinningLine().creditsWon;
			_pickemBonus.ResetState();
		}

		public override void HandleBonusInput() {
			base.HandleBonusInput();
			switch ( GetCurrentBonusID() ) {
			case BonusTypes.FW_RAININGWILD: // raining wild bonus
				// A mouse-up skips the running wild or multiplier bonus.
				if ( PhantomUtil.IsMouseButtonUp() ) {
					_rainingWildBonus.SkipBonus();
				}
				break;
			case BonusTypes.FW_FULLREELWILD: // full reel wild bonus
				if ( PhantomUtil.IsMouseButtonUp() ) {
					_fullReelWildBonus.SkipBonus();
				}
				break;
			case BonusTypes.FW_MULTIPLIER: // multiplier bonus
				if ( PhantomUtil.IsMouseButtonUp() ) {
					_multiplierBonus.SkipBonus();
				}
				break;
			} 
		}

		public override void UpdateBonus() {
			switch ( GetCurrentBonusID() ) {
			case BonusTypes.FG_INTRO_ENTER:
				UpdateFGTransIntroEnter();
				break;
			case BonusTypes.FG_INTRO_EXIT:
				UpdateFGTransIntroExit();
				break;
			case BonusTypes.FG_OUTRO_ENTER:
				UpdateFGOutroEnter();
				break;
			case BonusTypes.FG_OUTRO_EXIT:
				UpdateFGOutroExit();
				break;
			case BonusTypes.FG_RETRIGGER:
				UpdateRetriggerBonus();
				break;
			case BonusTypes.FW_RAININGWILD:
				_rainingWildBonus.UpdateBonus();
				break;
			case BonusTypes.FW_FULLREELWILD:
				_fullReelWildBonus.UpdateBonus();
				break;
			case BonusTypes.FW_MULTIPLIER:
				_multiplierBonus.UpdateBonus();
				break;
			case BonusTypes.FW_PICKEM: // Pickem Bonus
				_pickemBonus.UpdateBonus();
				// When pick'em reports finished, CheckPayoutStatus is called.
				if ( _pickemBonus.IsFinished() ) {
					CheckPayoutStatus();
				}
				break;
			default:
				base.UpdateBonus();
				break;
			}
		}

		private void InitFGTransIntroEnter() {
			float time = PhantomUtil.PhantomGetTimeMS();
			// Plays the entry composition over the fading-in free-spins background. At its end it
			// shows the idle composition frozen on its last frame. The timer's dummy action marks
			// that end time.
			float fTotalTime = _sprite_FGTransIntroEnter.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f );
			StopAmbientAndStoryboardMusic( 150 );
			_sprite_FGBackgroundTransition.ClearActionsQueue();
			_sprite_FGBackgroundTransition.QueueFadeFromCurrent( time, 1.0f, fInitialAmbientFadeInTime );
			_sprite_FGAmbientAnimationTransition.ClearActionsQueue();
			_sprite_FGAmbientAnimationTransition.QueueStartAnimation( time );
			_sprite_FGTransIntroEnter.QueueFade( time, 0, 1, 0 );
			_sprite_FGTransIntroEnter.QueueStartAnimation( time );
			_sprite_Sounds.QueuePlaySound( time, _assetMap.sample_RBBonusIntro, true );
			time += fTotalTime;
			_sprite_FGTransIntroEnter.QueueFade( time, 1, 0, 0 );
			_sprite_FGTransIntroIdle.ClearActionsQueue();
			_sprite_FGTransIntroIdle.SetCurrentTile( _sprite_FGTransIntroIdle.GetLastFrameToPlay() );
			_sprite_FGTransIntroIdle.QueueFade( time, 0, 1, 0 );
			_sprite_FGTransIntroEnterTimer.QueueDummyAction( time, 0 );
		}

		private void UpdateFGTransIntroEnter() {
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			// After the timer ends, a click (or insta-spins) stops the intro music, plays the
			// click sound and calls CheckPayoutStatus.
			if ( _sprite_FGTransIntroEnterTimer.ActionsComplete() ) {
				if ( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled ) {
					_sprite_Sounds.QueueStopSound( fCurTime, _assetMap.sample_RBBonusIntro );
					_sprite_Sounds.QueuePlaySound( fCurTime, assetMap_OIPBase.pSample_ClickToStart );
					CheckPayoutStatus();
				}
			}  
		}

		private void InitFGTransIntroExit() {
			float time = PhantomUtil.PhantomGetTimeMS();
			// Starts the free-spins music, hides the entry and idle compositions, and plays the
			// reversed exit. The background fades out at 75% of the exit length: a 2000 exit
			// starts the fade at 1500.
			pSlotCelebrationManager.StartFreeSpinMusic();
			_sprite_FGTransIntroIdle.ClearActionsQueue();
			_sprite_FGTransIntroIdle.StopAnimation();
			_sprite_FGTransIntroIdle.SetFadeLevel( 0 );
			_sprite_FGTransIntroEnter.ClearActionsQueue();
			_sprite_FGTransIntroEnter.SetFadeLevel( 0 );
			_sprite_FGTransIntroExit.ClearActionsQueue();
			_sprite_FGTransIntroExit.SetFadeLevel( 1 );
			_sprite_FGTransIntroExit.StartAnimation();
			_sprite_Sounds.QueuePlaySound( time, _assetMap.sample_RBBonusIntroExit );
			_sprite_FGBackgroundTransition.ClearActionsQueue();
			_sprite_FGBackgroundTransition.QueueFadeFromCurrent( time + _sprite_FGTransIntroExit.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f ) * 0.75f, 0.0f, fInitialAmbientFadeInTime ); 
			_sprite_FGAmbientAnimationTransition.ClearActionsQueue();
			_sprite_FGAmbientAnimationTransition.KillParticles();
			// The timer runs for the whole exit before UpdateFGTransIntroExit moves on.
			_sprite_FGTransIntroExitTimer.QueueDummyAction( time, _sprite_FGTransIntroExit.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f ) );
		}

		private void UpdateFGTransIntroExit() {
			if ( _sprite_FGTransIntroExitTimer.ActionsComplete() ) {
				CheckPayoutStatus();
			}
		}

		private void InitFGTransOutroEnter() {
			float time = PhantomUtil.PhantomGetTimeMS();
			int iCurReelSet;
			HydraReelSet[] arrReelSets = GetCurrentReelSets();
			float fTotalTime = _sprite_FGTransOutroEnter.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f );
			// Ends payline cycling on the active sets, shows the outro entry with its particle,
			// and stops the free-spins music.
			for ( iCurReelSet = 0; iCurReelSet < arrReelSets.Length; iCurReelSet++ ) {
				arrReelSets[iCurReelSet].EndPaylineCycle( true );
			}
			_sprite_FGTransOutroEnter.ClearActionsQueue();
			_sprite_FGTransOutroEnter.SetFadeLevel( 1 );
			_sprite_FGTransOutroEnter.StartAnimation();
			_sprite_FGBackgroundTransition.ClearActionsQueue();
			_sprite_FGBackgroundTransition.QueueFadeFromCurrent( time, 1.0f, fInitialAmbientFadeInTime ); 
			_sprite_FGTransOutroEnterParticle.ClearActionsQueue();
			_sprite_FGTransOutroEnterParticle.StartAnimation();
			pSlotCelebrationManager.StopFreeSpinMusic( 0.0f );
			_sprite_Sounds.QueuePlaySound( time, _assetMap.sample_RBBonusOutro );
			_sprite_FGTransOutroTallyFont.SetDrawWithinWidth( _assetMap.Coords.GetRect( AssetCoordKeys.RECTS.BANNER_MAIN ).w ); 
			// The tally shows the free-spins total, limited to the main banner's width.
			_sprite_FGTransOutroTallyFont.SetText( HydraUtil.GetFormattedNumberStringFromPennies( m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash ) );
			// When the entry composition ends, the idle composition and tally fade in, and the
			// timer marks that moment.
			time += fTotalTime;
			_sprite_FGTransOutroEnter.QueueFade( time, 1, 0, 0 );
			_sprite_FGTransOutroIdle.QueueFade( time, 0, 1, 0 );
			_sprite_FGTransOutroIdle.QueueStartAnimation( time );
			_sprite_FGTransOutroTallyFont.QueueFade( time, 0, 1, fInitialAmbientFadeInTime );
			_sprite_FGTransOutroEnterTimer.QueueDummyAction( time, 0 );
		}

		private void UpdateFGOutroEnter() {
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			// Same gate as the intro: wait for the timer, then a click or insta-spins moves on.
			if ( _sprite_FGTransOutroEnterTimer.ActionsComplete() ) {
				if ( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled ) {
					_sprite_Sounds.QueuePlaySound( fCurTime, assetMap_OIPBase.pSample_ClickToStart );
					CheckPayoutStatus();
				}
			}  
		}

		private void InitFGTransOutroExit() {
			// The tally and idle fade out while the exit plays. The background fades out at 75% of
			// the exit length, and the timer covers the whole exit.
			float time = PhantomUtil.PhantomGetTimeMS();
			_sprite_Sounds.QueuePlaySound( time, _assetMap.sample_RBBonusOutroExit, false );
			_sprite_FGTransOutroTallyFont.ClearActionsQueue();
			_sprite_FGTransOutroTallyFont.QueueFade( time, 1, 0, fInitialAmbientFadeInTime );
			_sprite_FGTransOutroIdle.ClearActionsQueue();
			_sprite_FGTransOutroIdle.QueueFade( time, 1, 0, 0 );
			_sprite_FGTransOutroIdle.QueueStopAnimation( time );
			_sprite_FGTransOutroExit.ClearActionsQueue();
			_sprite_FGTransOutroExit.QueueFade( time, 0, 1, 0 );
			_sprite_FGTransOutroExit.QueueStartAnimation( time );
			_sprite_FGTransOutroExitParticle.ClearActionsQueue();
			_sprite_FGTransOutroExitParticle.QueueStartAnimation( time );
			_sprite_FGBackgroundTransition.ClearActionsQueue();
			_sprite_FGBackgroundTransition.QueueFadeFromCurrent( time + _sprite_FGTransOutroExit.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f ) * 0.75f, 0.0f, fInitialAmbientFadeInTime );
			_sprite_FGAmbientAnimationTransition.ClearActionsQueue();
			_sprite_FGAmbientAnimationTransition.KillParticles();
			_sprite_FGTransOutroExitTimer.QueueDummyAction( time, _sprite_FGTransOutroExit.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1.0f ) ); 
		}

		private void UpdateFGOutroExit() {
			// When the exit ends, both outro particles stop, ambient and storyboard music restart,
			// and the game moves on.
			if ( _sprite_FGTransOutroExitTimer.ActionsComplete() ) {
				_sprite_FGTransOutroEnterParticle.ClearActionsQueue();
				_sprite_FGTransOutroEnterParticle.StopAnimation();
				_sprite_FGTransOutroExitParticle.ClearActionsQueue();
				_sprite_FGTransOutroExitParticle.StopAnimation();
				StartAmbientAndStoryboardMusic( fInitialAmbientFadeInTime );
				CheckPayoutStatus();
			}
		}

		private void UpdateRetriggerBonus() {
			// InitRetriggerBonus queued a zero-length timer. The extra spins come from the math
			// model, based on the sparkler count.
			if ( _sprite_FGRetriggerTimer.ActionsComplete() ) {
				int iFreeSpins = ((RocketBashMathModel)mathModel).GetNumberOfRetriggerFreeSpins( _iNumberOfFreeSpinsFireworks );
				AdjustNumberOfFreeSpins( iFreeSpins, true );
				CheckPayoutStatus();
			}
		}

		public override void CalibrateFreeSpins() {
			base.CalibrateFreeSpins();
			// Switches to free spins: base sets are hidden with cycling ended, and free-spins sets
			// are randomized and shown.
			for ( int iCurReelSet = 0; iCurReelSet < Constants.NUM_REEL_SETS; iCurReelSet++ ) {
				HydraReelSet reelSet = GetReelSet( iCurReelSet );
				if ( iCurReelSet % 2 == 0 ) { // BG set
					reelSet.SetIsActive( false );
					reelSet.SetIsVisible( false );
					reelSet.EndPaylineCycle( false );
				} else { // FG set
					reelSet.RandomizeReels();
					reelSet.SetIsActive( true );
					reelSet.SetIsVisible( true );
				}
			}
		}

		public override void CalibrateNormalSpins() {
			base.CalibrateNormalSpins();
			EndPaylineCycling();
			// The reverse of CalibrateFreeSpins: base sets are shown, and free-spins sets are
			// hidden with cycling ended.
			for ( int iCurReelSet = 0; iCurReelSet < Constants.NUM_REEL_SETS; iCurReelSet++ ) {
				HydraReelSet reelSet = GetReelSet( iCurReelSet );
				if ( iCurReelSet % 2 == 0 ) { // BG set
					reelSet.SetIsActive( true );
					reelSet.SetIsVisible( true );
				} else { // FG set
					reelSet.SetIsActive( false );
					reelSet.SetIsVisible( false );	
					reelSet.EndPaylineCycle( true );
				}
			}
		}

		private void InitRetriggerBonus() {
			this._sprite_FGRetriggerTimer.QueueDummyAction( PhantomUtil.PhantomGetTimeMS(), 0 );
		}
		
		private HydraReelSet[] GetCurrentReelSets() {
			int iCurReelSet;
			// A new two-element array is made on every call, lower set first.
			HydraReelSet[] reelSets = new HydraReelSet[2];
			for ( iCurReelSet = 0; iCurReelSet < reelSets.Length; iCurReelSet++ ) {
				reelSets[iCurReelSet] = GetReelSet( GetAppropriateReelSetIDs()[iCurReelSet] ); 
			}
			return reelSets;
		}

		protected int[] GetAppropriateReelSetIDs() {
			// Index 0 is the lower flare set and index 1 the upper sparkler set. A new array is
			// allocated on every call.
			if ( IsDoingFreeSpins ) {
				return new int[]{ 1, 3 }; 
			} else {
				return new int[]{ 0, 2 };
			}
		}

		private void InitGameIntro() {
			float time = PhantomUtil.PhantomGetTimeMS();
			// Input stays off until the FINALGAME step. The timer lasts as long as the logo
			// composition.
			SlotEventDispatcher.Broadcast( new SlotEventDisableInput() );
			_sprite_Intro.QueueStartAnimation( time );
			_sprite_IntroTimer.QueueDummyAction( time,  _sprite_Intro.GetAEComp().GetAnimationDuration( -1, -1, -1.0f ) );
			_iIntroState = (int)IntroState.LOGO; 
		}
		
		private void UpdateGameIntro() {
			// A click or insta-spins advances at once; otherwise the step waits for the timer.
			bool bUpdateGameIntroState = PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;
			if ( _sprite_IntroTimer.ActionsComplete() || bUpdateGameIntroState ) {
				switch ( _iIntroState ) {
				case (int)IntroState.LOGO:
					// Fades out the logo and intro background, stops the intro ambient particles
					// and starts the game music. It then waits fInitialAmbientFadeInTime before
					// FINALGAME.
					float time = PhantomUtil.PhantomGetTimeMS();
					_sprite_IntroBGBackground.ClearActionsQueue();
					_sprite_IntroBGBackground.QueueFadeFromCurrent( time, 0.0f, fInitialAmbientFadeInTime );
					_sprite_IntroBGAmbientAnimation.ClearActionsQueue();
					_sprite_IntroBGAmbientAnimation.QueueStopAnimation( time );
					_sprite_Intro.ClearActionsQueue();
					_sprite_Intro.QueueFadeFromCurrent( time, 0.0f, fInitialAmbientFadeInTime );
					pSprite_SoundFadeInAmbientController.ClearActionsQueue();
					StartAmbientAndStoryboardMusic( fInitialAmbientFadeInTime );
					GetIntroMusic().SetFadeOut( fInitialAmbientFadeInTime );
					_sprite_IntroTimer.ClearActionsQueue();
					_sprite_IntroTimer.QueueDummyAction( time, fInitialAmbientFadeInTime );
					_iIntroState = (int)IntroState.FINALGAME;
					break;
				case (int)IntroState.FINALGAME:
					// Releases and nulls the intro sprites, which stops UpdateGameObjects and
					// RenderGameOverlay from touching them. It then turns input back on.
					_sprite_Intro.ClearActionsQueue();
					_sprite_Intro.SetFadeLevel( 0.0f );
					_sprite_Intro.nullPointers();
					_sprite_Intro = null;
					_sprite_IntroBGBackground.ClearActionsQueue();
					_sprite_IntroBGBackground.SetFadeLevel( 0.0f );
					_sprite_IntroBGBackground.nullPointers();
					_sprite_IntroBGBackground = null;
					_sprite_IntroBGAmbientAnimation.ClearActionsQueue();
					_sprite_IntroBGAmbientAnimation.KillParticles();
					_sprite_IntroBGAmbientAnimation.GetParticleSystem().Unload();
					_sprite_IntroBGAmbientAnimation.nullPointers();
					_sprite_IntroBGAmbientAnimation = null;
					SlotEventDispatcher.Broadcast( new SlotEventEnableInput() );
					_iIntroState = (int)IntroState.DONE;
					// Under insta-spins, a repeat bet is fired once the insta start has happened.
					if ( bInstaSpinsEnabled && PhantomGame.bHasInstaStarted ) {
						FireAction( SlotActions.PLAY_REPEAT_BET );
					}
					break;
				}
			}
		}

		protected override void Dispose() {
			base.Dispose();
			// Clears the manager's reel sets when the game is disposed.
			if ( _reelSetManager != null ) {
				_reelSetManager.Clear(); 
			}
		}

		private string GetPickemPaidText( long lCredits ) {
			return "Pickem Paid: " + HydraUtil.GetFormattedNumberStringFromPennies( lCredits, true, m_iBetPerLine >= 100, false, 1, ShowAsCash );
		}

		private PhantomArrayList<HydraSymbol> GetCurrentPickemWinningSymbols() {
			return IsDoingFreeSpins ? _symbols_FGPickem : _symbols_BGPickem;
		}

		private WinningLineInfo GetCurrentPickemWinningLine() {
			return IsDoingFreeSpins ? _winningLine_FGPickem : _winningLine_BGPickem;
		}

		public override void ExitBonusRound() {
			// The pick'em line gets its paid text before the base class exits the bonus.
			if ( m_CurrentBonusStack.Last().iUniqueID == BonusTypes.FW_PICKEM ) {
				m_CurrentBonusStack.Last().line.text = GetPickemPaidText( m_CurrentBonusStack.Last().line.creditsWon );
			}
			base.ExitBonusRound();
			// After the base exit, if full-reel or raining wilds is the current bonus, each
			// pending sparkler's trigger layers 0 and 1 stay enabled only while its reel still
			// shows the sparkler.
			switch ( GetCurrentBonusID() ) {
				case BonusTypes.FW_FULLREELWILD:
				case BonusTypes.FW_RAININGWILD:
					HydraReelSet bgReelSet = GetReelSet( GetAppropriateReelSetIDs()[1] );
					for ( int i = 0; i < _symbols_FireworksToExplode.Length; i++ ) {
						if ( _symbols_FireworksToExplode[i] != null ) {
							HydraSymbol symbolInFirework = bgReelSet.GetHydraSymbolImage( i, bInstaSpinsEnabled ? _symbols_FireworksToExplode_Clone[i].SymbolPosition.row : _symbols_FireworksToExplode[i].SymbolPosition.row );
							bool bIsFireworkSymbol = symbolInFirework.GetIndex() == _symbols_FireworksToExplode[i].GetIndex();
							_sprites_FireworkTrigger[i].GetAEComp().SetLayerDisabled( 0, !bIsFireworkSymbol );
							_sprites_FireworkTrigger[i].GetAEComp().SetLayerDisabled( 1, !bIsFireworkSymbol );
						}
					}
					break;
			}
		}

		public override void HandleToggleCheating( SlotEvent e ) {
			base.HandleToggleCheating( e );
			// Copies the config flag into the math model whenever cheating is toggled. This is
			// skipped until the model exists.
			if ( mathModel != null  ) {
				((RocketBashMathModel)mathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
	}
}
