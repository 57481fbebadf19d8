using System.Collections.Generic;
using System;
using SOMABASA;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Common;
using RENNOTIA.Foundation.Slot.Hydra.Utility;
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn
{
	// only disable these options for dev testing
	// NOTE: If you have anything using delegates be sure to leave this option enabled
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(
		Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(
		Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(
		Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class AztecDawnSlotGame : HydraReelSlotGame
	{
		// ===============================================================================
		// Private Variables
		// ===============================================================================
		
		#region Private Variables
		
		private AztecDawnAssetMap _assetMap_Game;
		private HydraVelranexPortraitAssetMap _assetMap_Velranex;
		private HydraSymbol[] _symbols_Game = null;
		private HydraSymbol[] _symbols_Tall_Game = null;
		
		private PhantomPoint _point_CenterScreen = default(PhantomPoint);
		
		//Game Base Sprites
		private PhantomSprite _sprite_BKG_BG = null;
		private PhantomSprite _sprite_BKG_FG = null;
		private PhantomSprite _sprite_BKG_Idle_Head = null;
		private PhantomSprite _sprite_BKG_Ambient = null;
		private PhantomSprite _sprite_BG_OuterRing = null;
		private PhantomSprite _sprite_BG_InnerRing = null;
		private PhantomSprite _sprite_ReelFrame_BG = null;
		private PhantomSprite _sprite_ReelPlate = null;
		
		// Free Games stuff
		private PhantomSprite _sprite_ReelFrame_OneTall = null;
		private PhantomSprite _sprite_ReelFrame_Grow = null;
		private PhantomSprite _sprite_ReelFrame_Big_Dividers = null;
		private PhantomSprite _sprite_DummyTimer = null;
		private PhantomSprite _sprite_SoundHandler = null;
		private PhantomSprite _sprite_Anticipation_Large = null;
		private PhantomSprite[] _sprite_Anticipation_Small = null;
		private PhantomSprite[] _sprite_Anticipation_Dimmer = null;
		
		private PhantomSprite _sprite_PressToStartEFX = null;
		private PhantomSprite _sprite_PressToStartIntro = null;
		private PhantomSprite _sprite_PressToStartDoors = null;
		private PhantomSprite _sprite_TransitionIntro = null;
		private PhantomSprite _sprite_Transition_IntroDoors = null;
		private PhantomSprite _sprite_TransitionGlow = null;
		private PhantomSprite _sprite_TransitionOutro = null;
		private PhantomSprite _sprite_Transition_OutroDoors = null;
		private PhantomSprite _sprite_Idol = null;
		private PhantomSprite _sprite_Doors = null;
		private HydraPhantomButton _button_PressToStart = null;
		private RenderTransform transform_Base = null;
		// Free Games Reel Variables
		private const float _fStartReelScale = 0.395f;
		private int _iActiveReelSet = 0;
		private int _iBigSymbolRow = 0;
		private int _iAnticipationRect = 0;
		private SequentialCyclingReelSetManager _reelSetManager_FreeGames = null;
		private PhantomArrayList<WinningLineInfo> _winningLines_Current = null;
		private PhantomArrayList<WinningLineInfo> _winningLines_Sorted = null;
		private WinningLineInfo _winningLine_Bonus = null;
		private HydraSlotReel _slotReel_Current = null;
		private PhantomSprite _sprite_ReelSetScale = null;
		private PhantomSprite _sprite_Movie = null;
		private PhantomSprite _sprite_MovieFade = null;
		// Reel Specific
		private RenderTransform _renderTransform_FreeGamesScale = null;
		bool _bFirstPlayThrough = false;
		private RenderTransform _renderTransform_UpdateTransformForAeComps = null;
		
		#endregion // Private Variables
		
		// ===============================================================================
		// Public Methods
		// ===============================================================================
		
		#region Public Methods
		
		/**
		 * AztecDawnSlotGame()
		 * 
		 * Will construct an instance of AztecDawnSlotGame.
		 * @return n/a
		 */
		public AztecDawnSlotGame()
		{
		}
		
		/**
		 * Awake()
		 * 
		 * Called on initialization of the class.
		 * Will Translate information passed from the slot
		 * launcher.
		 * @return No Return Value
		 */
		public override void Awake()
		{
			base.Awake();
			
			_sprite_SoundHandler = new PhantomSprite();
			transform_Base = new RenderTransform();
			_renderTransform_UpdateTransformForAeComps = new RenderTransform();
			_iActiveReelSet = 0;
			_iBigSymbolRow = 0;
			_iAnticipationRect = 0;
			
			_winningLines_Current = new PhantomArrayList<WinningLineInfo>();
			_winningLines_Sorted = new PhantomArrayList<WinningLineInfo>();
			_sprite_DummyTimer = new PhantomSprite();
			_sprite_ReelSetScale = new PhantomSprite();
			_sprite_MovieFade = new PhantomSprite();
			
			_renderTransform_FreeGamesScale = new RenderTransform();
			_renderTransform_FreeGamesScale.xScale = 0.85f;
			_renderTransform_FreeGamesScale.yScale = 0.8165f;
		}
		
		/**
		 * StartStoryboardMusic()
		 * 
		 * Will start the storyboard music.
		 * @e SlotEvent fFadeInTime: The time it takes for the music to fade 
		 * to its full volume level.
		 * 
		 * @return No Return Value
		 */
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// Storyboard music plays only outside free spins. Since GetStoryboardMusicSample
			// returns null, only the intro fade-out runs.
			if (!IsDoingFreeSpins)
			{
				PhantomSample pPhantomSample_Music = GetStoryboardMusicSample();
				if (pPhantomSample_Music != null)
				{
					_sprite_SoundHandler.ClearActionsQueue();
					if (pPhantomSample_Music.IsPlaying())
					{
						// If the music is already playing, it fades from its current volume up to
						// 100 instead of restarting.
						pPhantomSample_Music.SetFade(fFadeInTime, pPhantomSample_Music.GetVolume(), 100);
					}
					else
					{
						_sprite_SoundHandler.QueueFadeInSound(Time, fFadeInTime, pPhantomSample_Music, true, 100);
					}
				}
			}
			FadeOutIntro(fFadeInTime);
		}
		
		/**
		 * StopStoryboardMusic()
		 * 
		 * Will stop the storyboard music during free games.
		 * 
		 * @return No Return Value
		 */
		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			// Base stop runs only during free spins, so base-game music keeps playing.
			if (IsDoingFreeSpins)
			{
				base.StopStoryboardMusic(fFadeOutTime);
			}
		}
		
		/**
		 * GetIntroMusic()
		 * 
		 * Will handle any initialization that needs to be done before any themes are built.
		 * @return PhantomSample theSample: The music that will play while the user views the Game's intro.
		 */
		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_Game.sample_Intro;
		}
		
		/**
		 * GetStoryboardMusicSample()
		 * 
		 * Will return the storyboard music sample.
		 * 
		 * @return PhantomSample: The storyboard music, none for this game.
		 */
		public override PhantomSample GetStoryboardMusicSample()
		{
			return null;
		}
		
		/**
		 * CollectablesEnabled()
		 * 
		 * Will return if slot collectables are enabled.
		 * @return boolean value: Whether or not collectables are enabled.
		 */
		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		/**
		 * SetupCollectablesInfo()
		 * @e CollectablesSlotInfo collectableInfo: The slot collectables info sent from the bank service.
		 * 
		 * Will handle setting up information about the slot game.
		 * @return No Return Value
		 */
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			//A filter value of -1 collectable to have no collectables.
			int iGemFilter = 15;
			// Reel set 0 gets filter 15 and mode -1. Each progressive set gets a filter of its
			// count times 6 and mode 0.
			collectableInfo.SetReelSetInfo(0, iGemFilter, -1); //Non-progressive.
			
			//Progressive Reel Sets
			for (int i = 0; i < AztecDawnSlotEnums.REEL_SET_PAYLINE_ORDER.Length; ++i)
			{
				collectableInfo.SetReelSetInfo(AztecDawnSlotEnums.REEL_SET_PAYLINE_ORDER[i], AztecDawnSlotEnums.REEL_SET_PAYLINE_ORDER.Length * 6, 0);
			}
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(4, 0, 0x3F);
		}
		
		/**
		 * Dispose()
		 * 
		 * Will call cleanup before being destroyed.
		 * @return No Return Value
		 */
		protected override void Dispose()
		{	
			_assetMap_Game = null;
			_sprite_SoundHandler = null;
			_reelSetManager_FreeGames.Clear();
			_reelSetManager_FreeGames = null;
			base.Dispose();
		}
		
		/**
		* GetYCoordForTheTopOfDashboard()
		* 
		* Will return the height of the top dashboard.
		* @return float: The top of the dashboard in coordinate space.
		*/
		public override float GetYCoordForTheTopOfDashboard()
		{
			return _assetMap_Game.Coords.GetRect(0).h;
		}
		
		#endregion // Public Methods
		
		// ===============================================================================
		// Protected Methods
		// ===============================================================================
		
		#region Protected Methods
		
		private HydraPaylineRenderer CreatePaylineRenderer()
		{
			if (paylineRenderer == null)
			{
				HydraPaylineRenderer RebelRidePaylineRenderer = new AztecDawnPaylineRenderer(
					_assetMap_Game.aeComps_Symbols,
					5);
				paylineRenderer = RebelRidePaylineRenderer;
			}
			return paylineRenderer as HydraPaylineRenderer;
		}
		/**
		 * GetNewHydraPaychart()
		 * 
		 * Will create the gchart object for this game.
		 * @return No Return Value
		 */
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("AztecDawn");
		}
		
		/**
		 * HandleShowPaycharts()
		 * 
		 * Will show the paycharts.
		 * @SlotEvent slotEvent: The info about the event.
		 * @return void
		 */
		public override void HandleShowPaycharts(SlotEvent slotEvent)
		{
			base.HandleShowPaycharts(slotEvent);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		/**
		 * HandleNextPaychart()
		 * 
		 * Will go to the next paychart.
		 * @SlotEvent e: The info about the event.
		 * @return void
		 */
		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		/**
		 * HandlePreviousPaychart()
		 * 
		 * Will go to the previous paychart.
		 * @SlotEvent e: The info about the event.
		 * @return void
		 */
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		/**
		 * HandleReturnToGamePaychart()
		 * 
		 * Will return to the game.
		 * @SlotEvent e: The info about the event.
		 * @return void
		 */
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}		
		
		/**
		 * PreSpinCleanUp()
		 * 
		 * Will cleanup things after a spin and before the next spin.
		 * @return No Return Value
		 */
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			if (IsDoingFreeSpins)
			{
				_iBigSymbolRow = 0;
				_iAnticipationRect = 0;
				// At the start of each free spin, all dimmers fade back to 0.65 over 250 ms.
				// StartNextAnticipation then lifts them one rect at a time.
				for (int i = 0; i < _sprite_Anticipation_Dimmer.Length; ++i)
				{
					_sprite_Anticipation_Dimmer[i].QueueFadeFromCurrent(Time, 0.65f, 250f);
				}
			}
		}
		
		/**
		 * SetupPostSpinVariables()
		 * 
		 * Will setup all logic that needs to be called once a spin is completed.
		 * @return No Return Value
		 */
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			
			if (!IsDoingFreeSpins)
			{
				for (int i = 0; i < 5; ++i)
				{
					for (int j = 0; j < 3; ++j)
					{
						// Counts bonus symbols only in strict reel order: the counter advances on
						// reel i only when it already equals i - 1, so a bonus on reel 0 is never
						// counted and a gap stops the count. Several bonuses on the same reel add
						// one at most, because after the first match the counter no longer equals
						// i - 1.
						if (pListReelSets[0].GetHydraSymbolImage(i, j + 1).IsBonusSymbol() &&
						    m_nBonusTriggerSoundsPlayed + 1 == i)
							{
								++m_nBonusTriggerSoundsPlayed;
							}
					}
				}
				
				// With three or more counted bonus reels, the pre-cog movie and sound play on
				// roughly 71 of every 100 spins, since Random.Range(0, 100) returns 0..99 and the
				// test accepts 0..70.
				if (m_nBonusTriggerSoundsPlayed >= 3 && UnityEngine.Random.Range(0, 100) <= 70)
				{
					// If the intro play of the movie is still running, it is cut short so the new
					// play starts from a clean fade and the movie is drawn in the pre-symbol layer
					// rather than the reel plate layer.
					if (_bFirstPlayThrough)
					{
						_sprite_MovieFade.ClearActionsQueue();
						_sprite_MovieFade.StopAnimation();
						_bFirstPlayThrough = false;
					}
					
					PlayMovieClip();
					_sprite_SoundHandler.QueuePlaySound(Time, _assetMap_Game.sample_BG_PreCog);
					// The ring reset timer and the extended stop of reel 0 both use 3500 ms, the
					// same delay after which PlayMovieClip starts fading the movie out, so the
					// rings, the reel and the movie finish together.
					HydraTime.StartTimer(3500f, false, -1, ResetRingRotation);
					pListReelSets[0].StopReel(0, 3500f);
				}
			}
		}
		
			/**
		 * PlayMovieClip()
		 * 
		 * Will preform all necessary functions for showing the movie animation after spin 1.
		 * @return void
		 */
		private void PlayMovieClip()
		{
			// The movie fades in over 450 ms, holds, then fades out over 250 ms starting 3500 ms
			// later. The movie sprite takes its fade level from _sprite_MovieFade every frame in
			// UpdateGameObjects.
			_sprite_MovieFade.QueueFade(Time, 0f, 1f, 450f);
			_sprite_Movie.SetFadeLevel(0f);
			_sprite_Movie.StartAnimation();
			_sprite_MovieFade.QueueFade(Time + 3500f, 1f, 0f, 250f);
		}
		
		/**
		 * PostSpinCleanup()
		 * 
		 * Will cleanup things after a spin.
		 * @return No Return Value
		 */
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			
			// After a spin, the symbol landing in each row of the big reel is copied onto the
			// middle reels of the matching free-game reel set in REEL_SET_PAYLINE_ORDER.
			HydraReelSet pReelSet = pListReelSets[4];
			for (int i = 0; i < AztecDawnSlotEnums.REEL_SET_PAYLINE_ORDER.Length; ++i)
			{
				SetSymbolTypes(pReelSet.GetSymbolImageIndex(0, i + 1), pListReelSets[AztecDawnSlotEnums.REEL_SET_PAYLINE_ORDER[i]]);
			}
		}
		
		/**
		 * SpinActiveReels()
		 * 
		 * Will spin the active reels after the spin request returns.
		 * @return n/a
		 */
		public override void SpinActiveReels()
		{
			bool bIsFirst = true;
			for (int i = 0; i < pListReelSets.Size(); ++i)
			{
				pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
				if (pListReelSets[i].GetIsActive())
				{
					if (bIsFirst)
					{
						if (IsDoingFreeSpins)
						{
							// Starts the 500 ms window that blocks a skill stop in
							// OkayToDoSkillStop.
							_sprite_DummyTimer.QueueDummyAction(Time, 500f);
							_sprite_Anticipation_Large.StartAnimation();
							_sprite_Anticipation_Large.QueueFadeFromCurrent(Time, 1f, 150f);
							_assetMap_Game.sample_FG_BigReelSpin.Play();
							// Reel set 4 is the big reel. It starts the timed spin, or is stopped
							// if it is already spinning, and it is the only set that clears
							// bIsFirst in free spins. Other sets spin untimed until
							// HandleReelLandedEvent stops them.
							if (pListReelSets[i].GetReelSetID() == 4)
							{
								bIsFirst = false;
								if (pListReelSets[i].AnyReelIsSpinning())
								{
									pListReelSets[i].StopReel(0, fFirstReelSpinDuration);
								}
								else
								{
									pListReelSets[i].SpinAllReels(fFirstReelSpinDuration, mathModel);
								}
								_slotReel_Current = pListReelSets[i].GetReel(0);
							}
							else if (!pListReelSets[i].AnyReelIsSpinning())
							{
								pListReelSets[i].SpinAllReels(-1f, mathModel);
							}
						}
						else
						{
							bIsFirst = false;
							pListReelSets[i].SpinAllReels(fFirstReelSpinDuration, mathModel);
							_slotReel_Current = pListReelSets[i].GetReel(0);
						}
					}
					else if (!pListReelSets[i].AnyReelIsSpinning())
					{
						pListReelSets[i].SpinAllReels(-1f, mathModel);
					}
				}
			}			
			RecordSlotAnalyticsThisSpin();
		}

		/**
		 * InitAssetBundles()
		 * 
		 * Will initialize the asset bundles.
		 * @return No Return Value
		 */
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			_assetMap_Game = new AztecDawnAssetMap(pLoadedBundles["AztecDawn.unity3d"], stageWidth, stageHeight);
			_assetMap_Velranex = new HydraVelranexPortraitAssetMap(pLoadedBundles["VelranexPortrait.unity3d"], stageWidth, stageHeight);
		}
		
		/**
		 * InitPreAssetVariables()
		 * 
		 * Will initialize all variables that build reel sets or reel set wins.
		 * Will be called before InitAssetBundles().
		 * @return No Return Value
		 */
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			// Bets are placed on all 40 lines.
			m_iNumberOfPaylines = 40;
			m_iPaylinesBetCount = 1;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
		}
		
		/**
		 * InitMathModel()
		 * 
		 * Wil initialize the math model after the model is retrieved from the amp service.
		 * @return No Return Value
		 */
		public override void InitMathModel()
		{
			base.InitMathModel();
			
			mathModel = _assetMap_Game.mathModel;
		}
		
		/**
		 * InitCelebrations()
		 * 
		 * Wil initialize the celebration manager.
		 * @return No Return Value
		 */
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// Bang-ups/Numbercounts based on multiplers of bet per line
			int[] v_iPointsToBangup = { 0, 25, 97, 161, 281, 520, 800, 1000, 10000000};
			// Count-up durations pair by index with the win multipliers above, so both arrays must
			// stay the same length.
			float[] v_fTimeToCountUp = {959.0f, 2165.0f, 2600.0f, 4381.0f, 9707.0f, 26107.0f, 35000.0f, 80172.0f, 160922.0f };
			HydraSlotCelebrations cslot = new AztecDawnSlotCelebrations(ShowAsCash);
			cslot.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			cslot.SetThreshold(0, 0.0f);
			cslot.SetThreshold(1, 10.0f);
			cslot.SetThreshold(2, 25.0f);
			
			cslot.InitBaseSamples(_assetMap_Game.samples_BG_CR, null);
			cslot.SetWinAmountsAndCountupDurations(v_iPointsToBangup, v_fTimeToCountUp);
			cslot.SetBangupFadeOutDuration(500f);
			cslot.InitFreeSpinSamples(_assetMap_Game.sample_FG_Loop, _assetMap_Game.sample_FG_Bangup, null);
			_assetMap_Velranex.particle_Coins.SetLoops(true);
			_assetMap_Velranex.particle_CoinsAndGems.SetLoops(true);
			
			cslot.AddMainParticleSystem(_assetMap_Velranex.particle_Coins, 1);
			cslot.AddMainParticleSystem(_assetMap_Velranex.particle_CoinsAndGems, 2);
			
			cslot.SetDoesBangupLoop(true);
			cslot.SetBetPerLine(m_iBetPerLine);
			
			pSlotCelebrationManager = cslot;
		}
		
		/**
		 * InitPhantomSprites()
		 * 
		 * Wil initialize all sprites from the Phantom TechSDK.
		 * @return No Return Value
		 */
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			//Background
			_point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(0);
			_sprite_BKG_BG = _assetMap_Game.CreateSprite(_assetMap_Game.string_BKG_BG, 0, _point_CenterScreen, 1f);
			_sprite_BKG_FG = _assetMap_Game.CreateSprite(_assetMap_Game.string_BKG_FG, 0, _point_CenterScreen, 0);
			
			_sprite_BG_InnerRing = _assetMap_Game.CreateSprite(_assetMap_Game.string_BG_InnerRing, 2, _assetMap_Game.Coords.GetMidPoint(8), 1f);
			_sprite_BG_OuterRing = _assetMap_Game.CreateSprite(_assetMap_Game.string_BG_OuterRing, 0, _assetMap_Game.Coords.GetMidPoint(7), 1f);
			
			_sprite_BKG_Ambient = _assetMap_Game.CreateSprite("Bkg_Ambient", 1, _point_CenterScreen, 1f);
			_sprite_ReelFrame_BG = _assetMap_Game.CreateSprite(_assetMap_Game.string_ReelFrame_BG, 0, _point_CenterScreen, 1f);
			_sprite_ReelPlate = _assetMap_Game.CreateSprite(_assetMap_Game.string_ReelPlate, 0, _point_CenterScreen, 1f);
			
			//Reelsets and other stuff
			_sprite_ReelFrame_Grow = _assetMap_Game.CreateSprite(_assetMap_Game.string_ReelFrame_Grow, 0, _point_CenterScreen, 0);
			_sprite_ReelFrame_Big_Dividers = _assetMap_Game.CreateSprite(_assetMap_Game.string_ReelFrame_FG_Big_Dividers, 0, _point_CenterScreen, 0);
			_sprite_ReelFrame_OneTall = _assetMap_Game.CreateSprite("ReelFrame_FG_OneTall", 0, _point_CenterScreen, 0);
			
			// Anticipation Symbols
			_sprite_Anticipation_Large = _assetMap_Game.CreateSprite("Anticipation_Large", 1, _assetMap_Game.Coords.GetMidPoint(9), 0);
			_sprite_Anticipation_Small = new PhantomSprite[2];
			for (int i = 0; i < 2; ++i)
			{
				_sprite_Anticipation_Small[i] = _assetMap_Game.CreateSprite("Anticipation_Small", 1, _assetMap_Game.Coords.GetMidPoint(9), 0);
			}
			_sprite_Anticipation_Dimmer = new PhantomSprite[AztecDawnSlotEnums.iAnticipationRects.Length];
			for (int i = 0; i < _sprite_Anticipation_Dimmer.Length; ++i)
			{
				_sprite_Anticipation_Dimmer[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox,
				                                                                          _assetMap_Game.Coords.GetMidPoint(AztecDawnSlotEnums.iAnticipationRects[i]), 0);
				_sprite_Anticipation_Dimmer[i].XScale = 4.0f;
				_sprite_Anticipation_Dimmer[i].YScale = 8.0f;
			}
			
			_sprite_BKG_Idle_Head = _assetMap_Game.CreateSprite("BG_Bkg_CenterIdol", 2, _assetMap_Game.Coords.GetMidPoint(28), 1.0f);
			AztecDawnPaylineRenderer aztecDawnPaylineRenederer = paylineRenderer as AztecDawnPaylineRenderer;
			// Create Top part of the renderer
			aztecDawnPaylineRenederer.AddRenderLayerSprite(_assetMap_Game.CreateSprite("Payline_Bottom", 1, new PhantomPoint(), 1f), 2);
			
			// Create Payline part of the renderer
			aztecDawnPaylineRenederer.AddRenderLayerSprite(_assetMap_Game.CreateSprite("Payline_Payline", 0, new PhantomPoint(), 1f), 2);
			
			// Create Bottom part of the renderer
			aztecDawnPaylineRenederer.AddRenderLayerSprite(_assetMap_Game.CreateSprite("Payline_Top", 1, new PhantomPoint(), 1f), 2);
			_sprite_BKG_Ambient.StartAnimation();
			
			_sprite_PressToStartEFX = _assetMap_Game.CreateSprite("PressToStart_Intro", 1, _point_CenterScreen, 1);
			_sprite_PressToStartIntro = _assetMap_Game.CreateSprite("PressToStart_Intro", 0, _point_CenterScreen, 1);
			_sprite_PressToStartDoors = _assetMap_Game.CreateSprite("PressToStart_Doors", 0, _point_CenterScreen, 1);
			_sprite_TransitionIntro = _assetMap_Game.CreateSprite("Transition_Intro", 0, _point_CenterScreen, 1);
			_sprite_TransitionIntro.GetAEComp().SetFrameRate(60.0f);
			_sprite_Transition_IntroDoors = _assetMap_Game.CreateSprite("Transition_Doors", 0, _point_CenterScreen, 1);
			_sprite_TransitionGlow = _assetMap_Game.CreateSprite("Transition_DoorsGlow", 0, _point_CenterScreen, 1);
			_sprite_TransitionOutro = _assetMap_Game.CreateSprite("Transition_Outro", 0, _point_CenterScreen, 0);
			// A tiny vertical offset that doesn't change the visible placement.
			_sprite_TransitionOutro.SetMidPositionXY(_sprite_TransitionOutro.GetMidPosition().x, _sprite_TransitionOutro.GetMidPosition().y - 0.001f);
			_sprite_Transition_OutroDoors = _assetMap_Game.CreateSprite("Transition_OutroDoors", 0, _point_CenterScreen, 1);
			
			// Press to Touch
			_button_PressToStart = new HydraPhantomButton(_assetMap_Game.Coords.GetRect(0), _point_CenterScreen, null);
			// The press button stays disabled until the intro doors finish.
			_button_PressToStart.SetEnabled(false);
			_button_PressToStart.onClickEventHandler = HandleUserPress;
			// Precog Rings
			_sprite_Movie = _assetMap_Game.spriteMovie_PreCog;
			// The movie plays once while the game loads, drawn under the reel plate until its
			// fades complete.
			_bFirstPlayThrough = true;
			PlayMovieClip();
		}
		
		/**
		 * InitPostAssetVariables()
		 * 
		 * Wil initialize any variables that need to be instantiated from the asset bundles.
		 * @return No Return Value
		 */
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
		}
		
		/**
		 * InitPaycharts()
		 * 
		 * Wil initialize the paychart prefabs.
		 * @return No Return Value
		 */
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			m_pPaychartObject.SetPaychartOpenSound(null);
			m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(0));
		}
		
		/**
		 * InitSymbolLists()
		 * 
		 * Initializes the symbol lists from the amp service.
		 * @return No Return Value
		 */
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			
			_symbols_Game = _assetMap_Game.CreateSymbolList(0);
			_symbols_Tall_Game = _assetMap_Game.CreateSymbolList(1);
			
			InitSymbols(_symbols_Game, false);
			InitSymbols(_symbols_Tall_Game, false);
		}
		
		/**
		 * InitSymbols()
		 * 
		 * Initialize all symbol related information for the class.
		 * @PhantomSymbol[] symbol_List: The symbol list to initializeo.
		 * @bIsTallAdjustable: whether or not tall symbols are allowed to be adjustable.
		 */
		private void InitSymbols(HydraSymbol[] symbol_List, bool bIsTallAdjustable = true)
		{
			for (int i = 0; i < symbol_List.Length; ++i)
			{
				symbol_List[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			}
			// Bonus symbols act as scatter and bonus triggers. SYMBOL_WILD and SYMBOL_BONUS must
			// index inside every symbol list.
			symbol_List[AztecDawnSlotEnums.SYMBOL_WILD].SetWildBehavior(true, false);
			symbol_List[AztecDawnSlotEnums.SYMBOL_BONUS].SetWildBehavior(false, false);
			symbol_List[AztecDawnSlotEnums.SYMBOL_BONUS].SetIsBonusSymbol(true);
			symbol_List[AztecDawnSlotEnums.SYMBOL_BONUS].SetIsScatterSymbol(true);
			InitTallSymbol(symbol_List, AztecDawnSlotEnums.SYMBOL_TALL_BASKET_START, AztecDawnSlotEnums.SYMBOL_TALL_BASKET_END, bIsTallAdjustable);
			InitTallSymbol(symbol_List, AztecDawnSlotEnums.SYMBOL_TALL_CROWN_START, AztecDawnSlotEnums.SYMBOL_TALL_CROWN_END, bIsTallAdjustable);
			InitTallSymbol(symbol_List, AztecDawnSlotEnums.SYMBOL_TALL_KNIFE_START, AztecDawnSlotEnums.SYMBOL_TALL_KNIFE_END, bIsTallAdjustable);
		}
		
		/**
		 * InitTallSymbol()
		 * 
		 * Tells the class that certain symbols are tall symbols.
		 * @HydraSymbol[] symbol_List: The symbol list to add the tall symboldto
		 * @int iStartingSymbol: The starting symbol to add to the hit list of tall symbol.
		 * @int iEndingSymbol: The ending symbol to add to the hit list of tall symbol.
		 * @bIsTallAdjustable: Whether or not the designed tall symbols should be adjustable.
		 */
		private void InitTallSymbol(HydraSymbol[] symbol_List, int iStartingSymbol, int iLastSymbol, bool bIsTallAdjustable = true)
		{
			// Links every piece of a tall symbol to all the other pieces in the inclusive
			// start..end range.
			for (int i = iStartingSymbol; i <= iLastSymbol; ++i)
			{
				symbol_List[i].SetIsAdjustable(bIsTallAdjustable);
				for (int j = iStartingSymbol; j <= iLastSymbol; ++j)
				{
					if (j != i)
					{
						symbol_List[i].AddTallSymbolPiece(j);
					}
				}
			}
		}

		/**
		 * InitReelSets()
		 * 
		 * Will initialize all reelsets and there related reel information.
		 * @return No Return Value
		 */
		protected override void InitReelSets()
		{
			base.InitReelSets();
			int b = 0;
			int v_iReelID = 0;
			_reelSetManager_FreeGames = new SequentialCyclingReelSetManager();
			CreatePaylineRenderer();
			// Each entry in REEL_SETS lists reel set IDs. The main set, multi reel sets and the
			// big reel each need their own setup, and pListReelSets indices follow this creation
			// order.
			for (; b < AztecDawnSlotEnums.REEL_SETS.Length; ++b)
			{
				for (v_iReelID = 0; v_iReelID < AztecDawnSlotEnums.REEL_SETS[b].Length; ++v_iReelID)
				{
					if (AztecDawnSlotEnums.REEL_SETS[b][v_iReelID] == AztecDawnSlotEnums.REEL_SET_MAIN)
					{
						InitReelSet(AztecDawnSlotEnums.REEL_SETS[b][v_iReelID], 
						            m_iBetPerLine, _symbols_Game, 
						            pPaylineConfigData.GetPaylineShapes(), 
						            pPaylineConfigData.GetPaylineColors(), 
						            (mathModel as HydraPhantomMathModel).GetReelProbsForSet(AztecDawnSlotEnums.REEL_SETS[b][v_iReelID]));
					}
					else if (AztecDawnSlotEnums.REEL_SETS[b][v_iReelID] != AztecDawnSlotEnums.REEL_SET_BIG_REEL)
					{
						InitMultiReelSet(AztecDawnSlotEnums.REEL_SETS[b][v_iReelID], 
						                 m_iBetPerLine, _symbols_Game, 
						                 pPaylineConfigData.GetPaylineShapes(), 
						                 pPaylineConfigData.GetPaylineColors(), 
						                 (mathModel as HydraPhantomMathModel).GetReelProbsForSet(AztecDawnSlotEnums.REEL_SETS[b][v_iReelID]), 0);
					}
					else
					{
						InitReelSet(AztecDawnSlotEnums.REEL_SETS[b][v_iReelID], 
						            m_iBetPerLine, _symbols_Tall_Game, 
						            null, 
						            null, 
						            (mathModel as HydraPhantomMathModel).GetReelProbsForSet(AztecDawnSlotEnums.REEL_SETS[b][v_iReelID]));
					}
				}
			}
			
			// Extra args for changing the scale of the big reelset without changing its size on the screen
			PhantomRect v_rectBigReelset = _assetMap_Game.Coords.GetRect(3);
			// The big reel scales around the bottom centre of rect 3, so it grows upward from the
			// bottom edge.
			PhantomPoint point = v_rectBigReelset.Center();
			point.y = v_rectBigReelset.LowerRight.y;
			pListReelSets[AztecDawnSlotEnums.REEL_SET_BIG_REEL].SetRenderTransformForSymbols(_sprite_ReelSetScale.GetRenderTransform());
			pListReelSets[AztecDawnSlotEnums.REEL_SET_BIG_REEL].GetReel(0).SetMinimumScalePosition(point);
			
			_reelSetManager_FreeGames.SetPaylineRenderer(paylineRenderer as HydraPaylineRenderer);
		}
		
		/**
		 * InitMultiReelSet()
		 * 
		 * Wil initialize a reel set that has multiple reels together.
		 * (i.e. : |X|X|X|X|X|X|  - A multi reel set is an instance of 2 | 1 X| 2 |)
		 * @int reelSetID: The ID of the reel set.
		 * @long betPerLine: The cost of each payline
		 * @HydraSymbol[] symbols: The Symbols that can be used by the reel set.
		 * @int[][] paylines: The generated shape of every payline (Split up into 2 multi reels.)
		 * @PhantomColor[] paylineColors: The shape of the payline, ex as the reel set is cycling. (Split up into 2 multi reels.)
		 * @int[][] reelProbs: The probabilities of each symbol of each reel.
		 * @return No Return Value
		 */
		private void InitMultiReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs, int iPaylineOffset)
		{
			int iReelID = 0;
			HydraSlotReel pSlotReel = null;
			SequentialCyclingReelSet pReelSet = null;
			PhantomRect rect = default(PhantomRect);
			// Bounce height is 35 units on a 720-unit stage, as a fraction of stage height.
			float fMaximumBounceHeight = 35.0f / 720.0f;
			
			pReelSet = new SequentialCyclingReelSet(iPaylineOffset, string.Empty, _reelSetManager_FreeGames, ShowAsCash);
			pReelSet.SetNumberOfReels(5);
			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pReelSet.SetReelSetID(reelSetID);
			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.SetBetPerLine(m_iBetPerLine);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			pReelSet.SetRendersInvisibleRowsOnPaylineCycling(false);
			
			for (iReelID = 0; iReelID < 5; ++iReelID)
			{
				rect = _assetMap_Game.Coords.GetRect(AztecDawnSlotEnums.iReelRects[reelSetID][iReelID]);
				pSlotReel = new AztecDawnSlotReel(iReelID, symbols, reelProbs[iReelID], 3, rect, true);
				RenderTransform pTransform = new RenderTransform();
				// Each reel gets its own copy of the shared free-games scale, so changing one
				// reel's alpha doesn't change the others.
				_renderTransform_FreeGamesScale.CopyTo(pTransform);
				pSlotReel.SetMinimumScalePosition(rect.Center());
				pSlotReel.SetUseDirectSymbolSizeOption(true);
				pSlotReel.SetAlwaysAdjustReelWhenStopping(true);
				pSlotReel.SetBounceHeight(fMaximumBounceHeight, 0f, 0f);
				pSlotReel.SetClipRectTiedToGlobalScale(false);
				pSlotReel.SetFadingControlledByRenderTransform(true);
				// Only the outer reels (first and last) get stop sounds and a spin speed. The
				// middle three reels render with alpha 0, so only the outer reels of a multi reel
				// set are seen.
				if (iReelID + 1 == 5)
				{
					pSlotReel.SetReelStopSound(_assetMap_Game.sample_FG_ReelStopEven);
					pSlotReel.SetStandardReelSpinSpeed(0.00105f);
				}
				else if (iReelID == 0)
				{
					pSlotReel.SetReelStopSound(_assetMap_Game.sample_FG_ReelStopOdd);
					pSlotReel.SetStandardReelSpinSpeed(0.00105f);
				}
				else
				{
					pTransform.color.a = 0.0f;
				}
				pSlotReel.SetRenderTransformOnSymbols(pTransform);
				pReelSet.Add(pSlotReel);
			}
			pReelSet.SetIsActive(false);
			pReelSet.SetIsVisible(false);
			pReelSet.SetDoBroadcastLineInfo(false);
			pReelSet.Init();
			pListReelSets.Add(pReelSet);
			_reelSetManager_FreeGames.AddReelSet(pReelSet);
		}
		
		/**
		 * InitReelSet()
		 * 
		 * Init the constant reel set which will not hvae any multis.
		 * @int reelSetID: The ID of the reel set.
		 * @long betPerLine: The cost of each payline
		 * @HydraSymbol[] symbols: The Symbols that can be used by the reel set.
		 * @int[][] paylines: The generated shape of every payline (Split up into 2 multi reels.)
		 * @PhantomColor[] paylineColors: The shape of the payline, ex as the reel set is cycling. (Split up into 2 multi reels.)
		 * @int[][] reelProbs: The probabilities of each symbol of each reel.
		 * @return No Return Value 
		 */
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, 
											int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			int v_iReelID = 0;
			bool bIsMainReelSet = reelSetID == AztecDawnSlotEnums.REEL_SET_MAIN;
			
			float fMaximumBounceHeight = 35.0f / 720.0f;
			PhantomRect v_rectReel = default(PhantomRect);
			HydraReelSet v_reelset = new AztecDawnReelSet(ShowAsCash);
			v_reelset.SetNumberOfReels(AztecDawnSlotEnums.iReelRects[reelSetID].Length);
			v_reelset.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			v_reelset.AttachPaylineShapes(paylines);
			v_reelset.AttachPaylineColors(paylineColors);
			v_reelset.SetReelSetID(reelSetID);
			v_reelset.SetBetPerLine(betPerLine);
			v_reelset.SetPaylinesBetCount(m_iPaylinesBetCount);
			v_reelset.SetShouldStopAnimationsWhenCyclingPaylines(true);
			v_reelset.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			v_reelset.AttachPaylineRenderer(paylineRenderer as HydraPaylineRenderer);
			
			for (v_iReelID = 0; v_iReelID < AztecDawnSlotEnums.iReelRects[reelSetID].Length; ++v_iReelID)
			{
				v_rectReel = _assetMap_Game.Coords.GetRect(AztecDawnSlotEnums.iReelRects[reelSetID][v_iReelID]);
				HydraSlotReel pReel = new AztecDawnSlotReel(v_iReelID, symbols, reelProbs[v_iReelID], 3, v_rectReel, true);
				// The last reel uses its own stop sound. In the main set the other reels share one
				// stop sound; in other sets only reel 0 gets one.
				if (v_iReelID + 1 == 5)
				{
					pReel.SetReelStopSound(_assetMap_Game.sample_BG_ReelStop5);
				}
				else if (v_iReelID == 0 || bIsMainReelSet)
				{
					pReel.SetReelStopSound(bIsMainReelSet ? _assetMap_Game.sample_BG_ReelStops : _assetMap_Game.sample_FG_BigReelStop);
				}
				pReel.SetMinimumScalePosition(v_rectReel.Center());
				pReel.SetBounceHeight(fMaximumBounceHeight, 0f, 0f);
				pReel.SetBounceEnabled(true);
				pReel.SetDoesReelWindUpBeforeSpinning(false);
				// Main reels spin at 0.0025 and the big reel at 0.00105. SetupFreeGamesReelSets
				// raises the big reel to 0.0025 when free games start.
				pReel.SetStandardReelSpinSpeed(bIsMainReelSet ? 0.0025f : 0.00105f);
				pReel.SetUseDirectSymbolSizeOption(true);
				pReel.SetAlwaysAdjustReelWhenStopping(true);
				v_reelset.Add(pReel);
			}
			v_reelset.SetFadingControlledByRenderTransform(true);
			v_reelset.SetIsActive(bIsMainReelSet);
			v_reelset.SetIsVisible(bIsMainReelSet);
			v_reelset.SetDoBroadcastLineInfo(bIsMainReelSet);
			v_reelset.SetMathModel(mathModel as HydraPhantomMathModel);
			v_reelset.UsesPayoutEvaluator = false;
			v_reelset.Init();
			pListReelSets.Add(v_reelset);
		}

		/**
		 * InitPaylineConfigData()
		 * 
		 * Wil load in all configuration data regarding paylines.
		 * @return No Return Value
		 */
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			pPaylineConfigData = _assetMap_Game.paylineConfigData_Game;
		}
		
		/**
		 * InitCheatWindow()
		 * 
		 * Wil initialize all logic for the inital cheat window, which is used for 
		 * internal company testing.
		 * @return No Return Value
		 */
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			pCheatWindow.AddCustomCheat("TriggerFreeSpins", CheatTriggerFreeSpins, false);
			GenerateFreeSpinsCheatingTrigger();
		}
		
		private void GenerateFreeSpinsCheatingTrigger()
		{
			// Builds a stop for each of the first five reel sets so that every reel lands on a
			// bonus symbol.
			int[][][] cheatVector = new int[5][][];
			
			for (int i = 0; i < 5; ++i)
			{
				HydraReelSet v_reelset = pListReelSets.At(i);
				cheatVector[i] = new int[pListReelSets.At(i).GetNumberOfReels()][];
				for (int j = 0; j < v_reelset.GetNumberOfReels(); ++j)
				{
					cheatVector[i][j] = new int[]{v_reelset.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(AztecDawnSlotEnums.SYMBOL_BONUS)};
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(cheatVector);
		}
		
		/**
		 * CheatTriggerFreeSpins()
		 * 
		 * Will handle the call to the cheating system to trigger free spins on the next spin.
		 * @ButtonEvent e: The info about the event that was called.
		 * @return No Return Value
		 */
		private void CheatTriggerFreeSpins(ButtonEvent e)
		{
			// Does nothing during free spins or while a test free-spin trigger is pending.
			if (IsDoingFreeSpins || bTestFreeSpins)
			{
				return;
			}
			
			int[][] cheatVector = new int[5][];
			cheatVector[0] = new int[1];
			cheatVector[1] = new int[1];
			cheatVector[2] = new int[1];
			cheatVector[3] = new int[1];
			cheatVector[4] = new int[1];
			
			HydraReelSet v_reelset = pListReelSets.At(AztecDawnSlotEnums.REEL_SET_MAIN);
			// Reels 1 to 3 land on bonus symbols. This matches the ordered count in
			// SetupPostSpinVariables, which needs bonuses on reels 1, 2 and 3 to reach three.
			cheatVector[0][0] = v_reelset.GetReel(0).GetRandomReelStop();
			cheatVector[1][0] = v_reelset.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(AztecDawnSlotEnums.SYMBOL_BONUS);
			cheatVector[2][0] = v_reelset.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(AztecDawnSlotEnums.SYMBOL_BONUS);
			cheatVector[3][0] = v_reelset.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(AztecDawnSlotEnums.SYMBOL_BONUS);
			cheatVector[4][0] = v_reelset.GetReel(4).GetRandomReelStop();
			for (int i = 0; i < v_reelset.GetNumberOfReels(); ++i)
			{
				v_reelset.GetReel(i).SetReelPosition(cheatVector[i][0]);
			}
			pListReelSets.At(AztecDawnSlotEnums.REEL_SET_MAIN).CheatAllReels(cheatVector);
			pListReelSets.At(AztecDawnSlotEnums.REEL_SET_MAIN).SetReelsToCheat();
		}
		
		/**
		 * SwitchReelSets()
		 * 
		 * Will alternate between the free games payline renderer and the base renderer.
		 * @int iReelSet: Which of the base renderers to activate.
		 * @return No Return Value.
		 */
		private void SwitchReelSets(int iNextReelSet)
		{
			(paylineRenderer as AztecDawnPaylineRenderer).Reset();
			// Activates the new sets before deactivating the old ones. If iNextReelSet equals
			// _iActiveReelSet, the second loop leaves those sets inactive.
			for (int i = 0; i < AztecDawnSlotEnums.REEL_SETS[iNextReelSet].Length; ++i)
			{
				pListReelSets[AztecDawnSlotEnums.REEL_SETS[iNextReelSet][i]].SetIsActive(true);
				pListReelSets[AztecDawnSlotEnums.REEL_SETS[iNextReelSet][i]].SetIsVisible(true);
				// Only the main reel set broadcasts line info.
				pListReelSets[AztecDawnSlotEnums.REEL_SETS[iNextReelSet][i]].SetDoBroadcastLineInfo(AztecDawnSlotEnums.REEL_SETS[iNextReelSet][i] == AztecDawnSlotEnums.REEL_SET_MAIN);
			}
			
			for (int i = 0; i < AztecDawnSlotEnums.REEL_SETS[_iActiveReelSet].Length; ++i)
			{
				pListReelSets[AztecDawnSlotEnums.REEL_SETS[_iActiveReelSet][i]].SetIsActive(false);
				pListReelSets[AztecDawnSlotEnums.REEL_SETS[_iActiveReelSet][i]].SetIsVisible(false);
				pListReelSets[AztecDawnSlotEnums.REEL_SETS[_iActiveReelSet][i]].SetDoBroadcastLineInfo(false);
			}
			_iActiveReelSet = iNextReelSet;
		}

		/**
		 * ResetRingRotation()
		 * 
		 * Will reset the rotation of the external rings after the pre-cog triggered spin.
		 * @return No Return Value.
		 */
		private void ResetRingRotation()
		{
			_sprite_BG_OuterRing.ClearActionsQueue();
			_sprite_BG_OuterRing.SetRotation(0.0f);
			_sprite_BG_OuterRing.QueueDummyAction(Time, 250f);
		}
		
		/**
		 * SetupFreeGamesReelSets()
		 * 
		 * Will update the reel sets to be free games ready.
		 * @return No Return Value.
		 */
		private void SetupFreeGamesReelSets()
		{
			_sprite_ReelSetScale.SetScale(_fStartReelScale);
			// The big reel restarts at 0.0025. UpdateGameObjects scales this down whenever the
			// reel's scale changes.
			pListReelSets[4].GetReel(0).SetStandardReelSpinSpeed(0.0025f);
			RenderTransform pTransform_Scale = new RenderTransform();
			int v_iReelSetID = 0;
			int v_iVisibleReelID = 4;
			
			for (int i = 0; i < AztecDawnSlotEnums.REEL_SETS_FREE.Length; ++i)
			{
				v_iReelSetID = AztecDawnSlotEnums.REEL_SETS_FREE[i];
				if (pListReelSets[v_iReelSetID].GetReelSetID() != AztecDawnSlotEnums.REEL_SET_BIG_REEL)
				{
					if (v_iReelSetID == AztecDawnSlotEnums.REEL_SET_TALL_REEL)
					{
						// Fade first reel image
						(pListReelSets[v_iReelSetID].GetReel(0) as AztecDawnSlotReel).SetToFadeIn(Time, 0.0f, 1.0f);
						ChangeReelScale(v_iReelSetID, 0, pTransform_Scale, _assetMap_Game.Coords.GetRect(5));
						
						// Fade the last reel image
						(pListReelSets[v_iReelSetID].GetReel(v_iVisibleReelID) as AztecDawnSlotReel).SetToFadeIn(Time, 0.0f, 1.0f);
						ChangeReelScale(v_iReelSetID, v_iVisibleReelID, pTransform_Scale, _assetMap_Game.Coords.GetRect(1));
					}
					else
					{
						(pListReelSets[v_iReelSetID].GetReel(0) as AztecDawnSlotReel).SetToFadeOut(Time, 0.0f, 0.0f);
						(pListReelSets[v_iReelSetID].GetReel(v_iVisibleReelID) as AztecDawnSlotReel).SetToFadeOut(Time, 0.0f, 0.0f);
					}
				}
				else
				{
					(pListReelSets[v_iReelSetID].GetReel(0) as AztecDawnSlotReel).SetToFadeIn(Time, 0.0f, 1.0f);
				}
			}
		}
		
		/**
		 * FadeOutFreeGameReels()
		 * 
		 * Will fade out the outer reels of the tall free games reel set.
		 * @return No Return Value.
		 */
		private void FadeOutFreeGameReels(float fTime, float fFadeDuration)
		{
			(pListReelSets[AztecDawnSlotEnums.REEL_SET_TALL_REEL].GetReel(0) as AztecDawnSlotReel).SetToFadeOut(fTime, fFadeDuration, 1.0f);
			(pListReelSets[AztecDawnSlotEnums.REEL_SET_TALL_REEL].GetReel(4) as AztecDawnSlotReel).SetToFadeOut(fTime, fFadeDuration, 1.0f);
		}
		
		/**
		 * FakeSpinReels()
		 * 
		 * Will force the active reelset to spin without a valid spin request.
		 * @return No Return Value.
		 */
		private void FakeSpinReels()
		{
			for (int i = 0; i < pListReelSets.Size(); ++i)
			{
				if (pListReelSets[i].GetIsActive())
				{
					pListReelSets[i].SpinAllReels(-1, mathModel);
				}
			}
		}
		
		/**
		 * FadeInFreeGameReels()
		 * 
		 * Will fade in all the free game reels.
		 * @return No Return Value.
		 */
		private void FadeInFreeGameReels()
		{
			int v_iReelSetID = 0;
			int v_iVisibleReelID = 4;
			for (int i = 0; i < pListReelSets.Size(); ++i)
			{
				if(pListReelSets[i].GetIsActive())
				{
					v_iReelSetID = pListReelSets[i].GetReelSetID();
					
					if (v_iReelSetID != AztecDawnSlotEnums.REEL_SET_BIG_REEL)
					{
						if (v_iReelSetID == AztecDawnSlotEnums.REEL_SET_TALL_REEL)
						{
							// Indexes iReelRects by list position i rather than by reel set ID,
							// which assumes the two match.
							ChangeReelScale(v_iReelSetID, 0, _renderTransform_FreeGamesScale, _assetMap_Game.Coords.GetRect(AztecDawnSlotEnums.iReelRects[i][0]));
							ChangeReelScale(v_iReelSetID, v_iVisibleReelID, _renderTransform_FreeGamesScale, _assetMap_Game.Coords.GetRect(AztecDawnSlotEnums.iReelRects[i][v_iVisibleReelID]));
						}
						pListReelSets[i].GetReel(0).SetVisible();
						(pListReelSets[i].GetReel(0) as AztecDawnSlotReel).SetToFadeIn(Time, 500f, 0.0f);
						pListReelSets[i].GetReel(v_iVisibleReelID).SetVisible();
						(pListReelSets[i].GetReel(v_iVisibleReelID) as AztecDawnSlotReel).SetToFadeIn(Time, 500f, 0.0f);
					}
				}
			}
			for (int i = 0; i < _sprite_Anticipation_Dimmer.Length; ++i)
			{
				_sprite_Anticipation_Dimmer[i].QueueFadeFromCurrent(Time, 0.65f, 500f);
			}
		}
		
		/**
		 * ChangeReelScale()
		 * 
		 * Will apply a scale and clip rect to a reel.
		 * @int iReelSetID: The ID of the reel set to apply the scale to.
		 * @int iReelID: The ID of the reel with in the reel set to apply the scale to.
		 * @RenderTransform renderTransform_Scale: The render transform that needs to be applied to the reel.
		 * @PhantomRect rect_ClipRect: The clip ZRect that the reel should use for rendering.
		 * @return No Return Value.
		 */
		private void ChangeReelScale(int iReelSetID, int iReelID, RenderTransform renderTransform_Scale, PhantomRect rect_ClipRect)
		{
			pListReelSets[iReelSetID].GetReel(iReelID).SetRenderTransformOnSymbols(renderTransform_Scale);
			pListReelSets[iReelSetID].GetReel(iReelID).SetClipRect(rect_ClipRect);
			pListReelSets[iReelSetID].GetReel(iReelID).SetSecondaryClipRect(rect_ClipRect);
		}
		
		/**
		 * AddPrePayBonusRoundsToQueue()
		 * @PhantomArrayList<BonusInformation> theQueue: The queue to be added to.
		 * 
		 * This method will add pre pay bonus rounds to the bonus queue.
		 * @return No Return Value 
		 */
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// Free Spins
			if (m_nBonusTriggerSoundsPlayed >= 3)
			{
				_sprite_SoundHandler.QueuePlaySound(Time, _assetMap_Game.sample_TriggerAlarm);
				AddFreeSpinsBonusToQueue(theQueue);
				m_nBonusTriggerSoundsPlayed = 0;
				SetBonusFreeSpinWinOffset();
				pSlotCelebrationManager.DoPrePayCountup(iFreeSpinWinOffset, 0.0f, Time);
				// must call this otherwise the pre pay bangup won't be active and the below bonus won't trigger.
				pSlotCelebrationManager.UpdateAccumulator();
			}
		}
		
		/**
		 * SetBonusFreeSpinWinOffset()
		 * 
		 * This method will add up all of the free spin win amounts to use for the main cycler win count
		 * in the freeplays. Our game necessitates having 2 "free spin wins" during 1 set of freeplays.
		 * @return No Return Value 
		 */
		public virtual void SetBonusFreeSpinWinOffset()
		{
			// Sums the credits of specific-symbol (scatter-style) lines across the active reel
			// sets. The result seeds the free-spin countup and the outro threshold.
			iFreeSpinWinOffset = 0;
			int i = 0;
			int j = 0;
			PhantomArrayList<WinningLineInfo> v_WinningLineList = new PhantomArrayList<WinningLineInfo>();
			for (i = 0; i < pListReelSets.Size(); i++)
			{
				if (pListReelSets[i].GetIsActive())
				{
					v_WinningLineList = pListReelSets[i].GetDummyPaylines(GetTotalBetAmount(DoesScatterIncludeFeatureBet()), m_iBetPerLine, IsDoingFreeSpins);
					for (j = 0; j < v_WinningLineList.Size(); j++)
					{
						if (v_WinningLineList[j].winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
						{
							iFreeSpinWinOffset += v_WinningLineList[j].creditsWon;
						}
					}
				}
			}
		}
		
		/**
		 * AddFreeSpinsBonusToQueue()
		 * @PhantomArrayList<BonusInformation> theQueue: The queue to be added to.
		 * 
		 * This method will add free spins to the bonus queue.
		 * @return No Return Value 
		 */
		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// The queue order is intro transition, free spins, then outro transition. InitBonus
			// and UpdateBonus pick the transition handlers by these unique IDs.
			AddFreeSpinTransitionToQueue(theQueue, AztecDawnSlotEnums.FREE_SPIN_ID_INTRO);
			BonusInformation bi = new BonusInformation();
			bi.bHideHUDItems = false;
			bi.bNeedsToShowPaylineInfo = true;
			bi.bNeedToShowTriggeredText = true;
			bi.eTaskType = BonusRoundTasks.FREE_SPINS;
			bi.fTimeToShowTriggered = bInstaSpinsEnabled ? AztecDawnSlotEnums.FREE_SPIN_INSTA_SPIN_TIME : AztecDawnSlotEnums.FREE_SPIN_TIME;
			bi.fTimeToTransitionOutOf = 0;
			bi.m_bUsePayoutTaskQueue = true;
			bi.line.winningLineType = WinningLineTypes.BONUS;
			bi.line.iReelSet = 0;
			bi.iUniqueID = 0;
			// The bonus shows three free spins and uses the bonus symbols landed on reel set 0 as
			// its winning line.
			bi.iFreeSpinCount = 3;
			AddWinningLinesForBonus(bi, GetReelSet(0));
			AddBonusToQueue(bi, theQueue);
			AddFreeSpinTransitionToQueue(theQueue, AztecDawnSlotEnums.FREE_SPIN_ID_OUTRO);
		}
		
		/**
		 * AddFreeSpinTransitionToQueue()
		 * @PhantomArrayList<BonusInformation> theQueue: The queue to be added to.
		 * @int iTransitionID: The ID of the transition.
		 * 
		 * This method will add in the free spin transitions.
		 * @return No Return Value 
		 */
		private BonusInformation AddFreeSpinTransitionToQueue(PhantomArrayList<BonusInformation> theQueue, int iTransitionID)
		{
			BonusInformation bi = new BonusInformation();
			// Force out bonus trigger info
			float v_fFreeSpinDuration = (iTransitionID == AztecDawnSlotEnums.FREE_SPIN_ID_INTRO)
										? AztecDawnSlotEnums.FREE_SPIN_HYPE_DURATION
										: AztecDawnSlotEnums.FREE_SPIN_OUTRO_DURATION;
			bi.bHideHUDItems = false;
			bi.bNeedsToShowPaylineInfo = true;
			bi.bNeedToShowTriggeredText = true;
			bi.eTaskType = BonusRoundTasks.BONUS;
			bi.fTimeToShowTriggered = bInstaSpinsEnabled ? AztecDawnSlotEnums.FREE_SPIN_INSTA_SPIN_TIME : v_fFreeSpinDuration;
			bi.fTimeToTransitionOutOf = 0;
			bi.line.winningLineType = WinningLineTypes.BONUS;
			bi.iUniqueID = iTransitionID;
			AddBonusToQueue(bi, theQueue);
			return bi;
		}
		
		/**
		 * InitBonus()
		 * 
		 * Wil initialize a bonus round.
		 * @return No Return Value
		 */
		public override void InitBonus()
		{
			base.InitBonus();
			switch(GetCurrentBonusID())
			{
				case AztecDawnSlotEnums.FREE_SPIN_ID_INTRO:
					InitFreeSpinsIntro();
					break;
				case AztecDawnSlotEnums.FREE_SPIN_ID_OUTRO:
					InitFreeSpinsOutro();
					break;
				default:
					break;
			}
		}
		
		/**
		 * UpdateBonus()
		 * 
		 * Wil update a bonus round.
		 * @return No Return Value
		 */
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			UpdateGameObjects();
			switch(GetCurrentBonusID())
			{
				case AztecDawnSlotEnums.FREE_SPIN_ID_INTRO:
					UpdateFreeSpinsIntro();
					break;
				case AztecDawnSlotEnums.FREE_SPIN_ID_OUTRO:
					UpdateFreeSpinsOutro();
					break;
				default:
					break;
			}
		}
		
		/**
		 * RenderBonusRound()
		 * 
		 * Wil render a bonus round.
		 * @return No Return Value.
		 */
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}
		
		/**
		 * InitFreeSpinsIntro()
		 * 
		 * Wil initialize the free spins intro.
		 * @return No Return Value.
		 */
		private void InitFreeSpinsIntro()
		{
			_sprite_PressToStartEFX.StartAnimation();
			_sprite_PressToStartIntro.StartAnimation();
			_sprite_PressToStartDoors.StartAnimation();
			_sprite_SoundHandler.QueuePlaySound(Time + _sprite_PressToStartDoors.GetAEComp().GetAnimationDuration() * 0.4f, _assetMap_Game.sample_TransitionToWait);
			_sprite_Doors = _sprite_PressToStartDoors;
			_sprite_Idol = _sprite_PressToStartIntro;
			_sprite_BKG_Ambient.QueueStopAnimation(Time);
		}
		
		/**
		 * UpdateFreeSpinsIntro()
		 * 
		 * Wil update the free spins intro.
		 * @return No Return Value.
		 */
		private void UpdateFreeSpinsIntro()
		{
			// The button is enabled only once, after the door animation has finished. The wait
			// loop sound starts at the same moment.
			if (_sprite_PressToStartDoors.ActionsComplete() && !_button_PressToStart.GetEnabled())
			{
				_sprite_SoundHandler.QueuePlaySound(Time, _assetMap_Game.sample_WaitLoop, true);
				_button_PressToStart.SetEnabled(true);
			}
			else if (bInstaSpinsEnabled)
			{
				HandleUserPress(null);
			}
			_button_PressToStart.Update();
		}
		
		/**
		 * EndFreeSpinsIntro()
		 * 
		 * Wil end the free spins intro.
		 * @return No Return Value.
		 */
		private void EndFreeSpinsIntro()
		{
			// All fades and timers below are laid out on one timeline from the current time. The
			// offsets are fractions of the animation lengths, so changing an animation's length
			// shifts every later step with it.
			float v_fTimer = Time;
			float v_fTimeToLetOutIdol = _sprite_TransitionIntro.GetAEComp().GetAnimationDuration() * 0.75f;
			float v_fTimeToRingFlash = _sprite_TransitionIntro.GetAEComp().GetAnimationDuration() * 0.4f;
			float v_fTimeToOpenDoors = _sprite_Transition_IntroDoors.GetAEComp().GetAnimationDuration() * 0.75f;
			float v_fTimeToIdolGlow = _sprite_ReelFrame_Grow.GetAEComp().GetAnimationDuration() * 0.225f;
			
			// The free-game reel scale and fade states must be set before SwitchReelSets makes the
			// free-game sets active and visible.
			SetupFreeGamesReelSets();
			
			SwitchReelSets(1);
			_sprite_Doors.StopAnimation();
			_sprite_Idol.StopAnimation();
			_sprite_SoundHandler.QueueStopSound(Time, _assetMap_Game.sample_WaitLoop, false);
			_sprite_SoundHandler.QueuePlaySound(Time, _assetMap_Game.sample_TouchStart);
			_sprite_PressToStartEFX.StopAnimation();
			
			_sprite_Doors = _sprite_Transition_IntroDoors;
			_sprite_Idol = _sprite_TransitionIntro;
			_sprite_TransitionIntro.SetFadeLevel(1.0f);
			_sprite_TransitionIntro.StartAnimation();
			_sprite_Transition_IntroDoors.SetFadeLevel(1.0f);
			_sprite_Transition_IntroDoors.StartAnimation();
			_sprite_TransitionGlow.SetFadeLevel(1.0f);
			_sprite_TransitionGlow.StartAnimation();
			
			_sprite_ReelFrame_OneTall.QueueFadeFromCurrent(v_fTimer + v_fTimeToOpenDoors, 1.0f, AztecDawnSlotEnums.I_FADE_DURATION);
			_sprite_ReelFrame_BG.QueueFadeFromCurrent(v_fTimer + v_fTimeToOpenDoors, 0.0f, AztecDawnSlotEnums.I_FADE_DURATION);
			
			//Outer Ring
			v_fTimer += v_fTimeToLetOutIdol;
			_sprite_BKG_FG.QueueFadeFromCurrent(v_fTimer, 1.0f, AztecDawnSlotEnums.I_FADE_DURATION);
			_sprite_BKG_BG.QueueFadeFromCurrent(v_fTimer, 0.0f, AztecDawnSlotEnums.I_FADE_DURATION);
			_sprite_BG_OuterRing.QueueFadeFromCurrent(v_fTimer, 0.0f, AztecDawnSlotEnums.I_FADE_DURATION);
			_sprite_BG_InnerRing.QueueFadeFromCurrent(v_fTimer, 0.0f, AztecDawnSlotEnums.I_FADE_DURATION);
			_sprite_ReelFrame_Grow.GetAEComp().SetCurrentFrame(0);
			_sprite_ReelFrame_Grow.QueueFadeFromCurrent(v_fTimer, 1.0f, 0);
			
			//Spin the Reels
			HydraTime.StartTimer(v_fTimer - Time, false, -1, FakeSpinReels);
			v_fTimer += v_fTimeToRingFlash;
			_sprite_ReelFrame_Grow.QueueStartAnimation(v_fTimer);
			// The big reel's symbols grow from _fStartReelScale to full size over 500 ms.
			// UpdateGameObjects rescales its spin speed to match.
			_sprite_ReelSetScale.QueueScale(v_fTimer, _fStartReelScale, 1f, 500f);
			
			// Fade out Middle Reel
			v_fTimer += v_fTimeToIdolGlow * 2;
			FadeOutFreeGameReels(v_fTimer, AztecDawnSlotEnums.I_FADE_DURATION);
			_sprite_ReelPlate.QueueFadeFromCurrent(v_fTimer, 0.0f, AztecDawnSlotEnums.I_FADE_DURATION);
			
			_sprite_ReelFrame_OneTall.QueueFade(v_fTimer, 1.0f, 0.0f, AztecDawnSlotEnums.I_FADE_DURATION);
			_sprite_ReelFrame_Big_Dividers.QueueFadeFromCurrent(v_fTimer, 1.0f, 0.0f);
			_sprite_ReelFrame_Big_Dividers.QueueStartAnimation(v_fTimer);
			
			//Fade in tall reel
			v_fTimer += 500f;
			// Free-game reels are faded in 500 ms after the outer tall reels began fading out.
			HydraTime.StartTimer(v_fTimer - Time, false, -1, FadeInFreeGameReels);
			v_fTimer += v_fTimeToRingFlash;
			_sprite_TransitionGlow.QueueFadeFromCurrent(v_fTimer, 0.0f, 250f);
			_sprite_TransitionIntro.QueueFadeFromCurrent(v_fTimer, 0.0f, 250f);
			_sprite_Transition_IntroDoors.QueueFadeFromCurrent(v_fTimer, 0.0f, 250f);
		}
		
		
		/**
		 * HandleBonusInput()
		 * 
		 * Will handle the input when a mouse click is done.
		 * @return No Return Value.
		 */
		public override void HandleBonusInput()
		{
			base.HandleBonusInput();
			if (PhantomUtil.IsMouseButtonUp() && _button_PressToStart.GetEnabled())
			{
				HandleUserPress();
			}
		}
		
		/**
		 * HandleUserPress()
		 * 
		 * Will start the game once the user has triggered the input for this bonus round to go.
		 * @ButtonEvent e: The button event that was passed in.
		 * @return No Return Value.
		 */
		private void HandleUserPress(ButtonEvent e = null)
		{
			// The transition must start before the button is disabled and the payout state is
			// checked, so CheckPayoutStatus sees the free-game reel sets already switched.
			EndFreeSpinsIntro();
			_button_PressToStart.SetEnabled(false);
			CheckPayoutStatus();
		}
		private void InitFreeSpinsOutro()
		{
			// The outro sound is picked by the celebration threshold of the whole free-spin win,
			// including the pre-pay offset, so sample_FG_TransOut needs one entry per threshold
			// index.
			int v_iThreshold = (pSlotCelebrationManager as AztecDawnSlotCelebrations).GetCurrentThreshold(m_i64FreeSpinWinAmount + iFreeSpinWinOffset);
			float v_fTimeForBangup = 250f;
			float v_fTimer = Time + v_fTimeForBangup;
			
			_sprite_Doors = _sprite_Transition_OutroDoors;
			_sprite_Idol = _sprite_TransitionOutro;
			
			_sprite_BKG_FG.QueueFadeFromCurrent(v_fTimer, 0.0f, v_fTimeForBangup);
			_sprite_BKG_BG.QueueFadeFromCurrent(v_fTimer, 1.0f, v_fTimeForBangup);
			_sprite_ReelFrame_Grow.QueueFadeFromCurrent(v_fTimer, 0.0f, v_fTimeForBangup);
			_sprite_ReelFrame_Big_Dividers.QueueFadeFromCurrent(v_fTimer, 0.0f, v_fTimeForBangup);
			_sprite_ReelPlate.QueueFadeFromCurrent(v_fTimer, 1.0f, v_fTimeForBangup);
			_sprite_BG_OuterRing.QueueFadeFromCurrent(v_fTimer, 1.0f, v_fTimeForBangup);
			_sprite_BG_InnerRing.QueueFadeFromCurrent(v_fTimer, 1.0f, v_fTimeForBangup);
			_sprite_ReelFrame_BG.QueueFadeFromCurrent(v_fTimer, 1.0f, v_fTimeForBangup);
			_sprite_TransitionOutro.SetFadeLevel(0.0f);
			_sprite_TransitionOutro.QueueFadeFromCurrent(Time, 1.0f, v_fTimeForBangup);
			_sprite_Transition_OutroDoors.SetFadeLevel(1.0f);
			
			for (int i = 0; i < pListReelSets.Size(); ++i)
			{
				for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); ++j)
				{
					if (pListReelSets[i].GetIsActive() && (pListReelSets[i].GetReel(j) as AztecDawnSlotReel).IsVisible())
					{
						(pListReelSets[i].GetReel(j) as AztecDawnSlotReel).SetToFadeOut(Time, v_fTimeForBangup, 1.0f);
					}
				}
			}
			
			_sprite_SoundHandler.QueuePlaySound(Time, _assetMap_Game.sample_FG_TransOut[v_iThreshold]);
			pSlotCelebrationManager.StopFreeSpinMusic(500f);
			// Reel sets switch back to the main game after the 250 ms fade. The outro then ends
			// halfway through the chosen outro sound.
			HydraTime.StartTimer(v_fTimeForBangup, false, -1, ExitFreeSpins);
			HydraTime.StartTimer(_assetMap_Game.sample_FG_TransOut[v_iThreshold].GetSampleLength() * 0.5f, false, -1, EndFreeSpinsOutro);
		}
		
		private void UpdateFreeSpinsOutro()
		{
		}
		
		private void ExitFreeSpins()
		{
			float v_fTimeToSwitch = _sprite_Transition_OutroDoors.GetAEComp().GetAnimationDuration() * 0.75f;
			
			SwitchReelSets(AztecDawnSlotEnums.REEL_SET_MAIN);
			for (int i = 0; i < pListReelSets.Size(); ++i)
			{
				for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); ++j)
				{
					if (pListReelSets[i].GetIsActive())
					{
						(pListReelSets[i].GetReel(j) as AztecDawnSlotReel).SetToFadeIn(Time, 250f, 0.0f);
					}
				}
			}
			
			_sprite_TransitionOutro.StartAnimation();
			_sprite_Transition_OutroDoors.StartAnimation();
			_sprite_TransitionOutro.QueueFadeFromCurrent(Time + v_fTimeToSwitch, 0.0f, 250f);
			_sprite_BKG_Ambient.QueueStartAnimation(Time + v_fTimeToSwitch);
		}
		
		private void EndFreeSpinsOutro()
		{
			(paylineRenderer as AztecDawnPaylineRenderer).SetRenderTransform(new RenderTransform());
			CheckPayoutStatus();
		}
		
		private void AddWinningLinesForBonus(BonusInformation bonusInfo, HydraReelSet reelSet)
		{
			PhantomArrayList<HydraSymbol> symbolPieces = new PhantomArrayList<HydraSymbol>();
			HydraSymbol ri = null;
			_winningLine_Bonus = bonusInfo.line;
			_winningLine_Bonus.winningLineType = WinningLineTypes.BONUS;
			for (int r = 0; r < reelSet.GetNumberOfReels(); r++)
			{
				for (int v = 1; v < reelSet.GetNumberOfVisibleRowsForReel(r) + 1; v++)
				{
					ri = reelSet.GetHydraSymbolImage(r, v);
					if (ri.IsBonusSymbol())
					{
						_winningLine_Bonus.AddSymbolOfInterest (r, v);
						_winningLine_Bonus.SetWinningHydraSymbol (ri);
						symbolPieces.Add (ri);
					}
				}
			}
			_winningLine_Bonus.winningSymbolCount = symbolPieces.Size ();
			_winningLine_Bonus.SetSymbolsInPayline (symbolPieces);
			_winningLine_Bonus.iReelSet = reelSet.GetReelSetID();
			(paylineRenderer as AztecDawnPaylineRenderer).CreatePayline(_winningLine_Bonus);
		}
		
		protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
		{
		}
		
		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// The bonus trigger line is added to the main reel set's paylines only when free spins
			// won something.
			if (m_i64FreeSpinWinAmount > 0)
			{
				base.AddFreeSpinWinInfoToRelevantPaylineList(line);
				GetReelSet(AztecDawnSlotEnums.REEL_SET_MAIN).AddWinningLine(_winningLine_Bonus);
			}
		}
		
		public override void InitFreeSpinsTriggered()
		{
		}
		
		//Sets the beginnings of Free Spins Mode.  Called after InitFreeSpinsTriggered so you can set values that
		//may or may not have been affected by InitFreeSpinsTriggered.
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			
			// Free spins give the first reel 2500 ms, compared with 500 ms in normal spins.
			fFirstReelSpinDuration = 2500f;
			(paylineRenderer as AztecDawnPaylineRenderer).SetRenderTransform(_renderTransform_FreeGamesScale);
			
			// start music
			pSlotCelebrationManager.StartFreeSpinMusic();
		}
		
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			fFirstReelSpinDuration = 500f;
		}
		
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
		}
		
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
		}
		
		/**
		 * DoPaylinePayouts()
		 * 
		 * Will handle the payout animations for each payline of the base game.
		 * @return No Return Value.
		 */
		protected override void DoPaylinePayouts()
		{
			int v_iReelSetID = 0;
			for (v_iReelSetID = 0; v_iReelSetID < pListReelSets.Size(); ++v_iReelSetID)
			{
				if (pListReelSets[v_iReelSetID].GetIsActive() && v_iReelSetID != AztecDawnSlotEnums.REEL_SET_BIG_REEL)
				{
					pListReelSets[v_iReelSetID].DoPaylinePayouts();
				}
			}
		}
		
		/**
		 * HandleWinningSpin()
		 * @long lWinAmount: The total win amount for this spin.
		 * 
		 * Will handle win line logic for the postspin.
		 * @return No Return Value.
		 */
		protected override void HandleWinningSpin(long lWinAmount)
		{
			if (IsDoingFreeSpins)
			{
				_winningLines_Current.Clear();
				for (int i = 0; i < pListReelSets.Count; ++i)
				{
					if (pListReelSets[i].GetIsActive())
					{
						_winningLines_Current.AddRange(pListReelSets[i].GetCurrentWinningLines());
					}
				}
				_reelSetManager_FreeGames.SetPaylineList(SortWinningLines(_winningLines_Current));					
			}
			base.HandleWinningSpin(lWinAmount);
		}
		
		private PhantomArrayList<WinningLineInfo> SortWinningLines(PhantomArrayList<WinningLineInfo> winningLines_Info)
		{
			_winningLines_Sorted.Clear();
			int i = 0;
			WinningLineInfo v_WinningLine = null;
			for (i = 0; i < winningLines_Info.Count; i++)
			{
				//format line index as such because the cycler will use each reelset's paylinelist, and the first index is 0 in each of the lists
				winningLines_Info[i].paylineIndex = winningLines_Info[i].paylineIndex * 3 + winningLines_Info[i].iReelSet;
				// Keeps only the text after the first colon of the existing line text. Text with
				// no colon makes Split return a single element, and indexing [1] throws.
				winningLines_Info[i].text = "Line " + winningLines_Info[i].paylineIndex.ToString() + " Pays: " + winningLines_Info[i].text.Split(':')[1].TrimStart();
			}
			// Selection sort: each pass removes the smallest paylineIndex still in the input list
			// and appends it, so the input list is emptied and _winningLines_Sorted comes out
			// ascending. The returned list is the shared field, so it is overwritten by the next
			// call.
			for (i = winningLines_Info.Count - 1; i >= 0; i--)
			{
				v_WinningLine = winningLines_Info[i];
				for (int j = 0; j < winningLines_Info.Count; j++)
				{
					if (v_WinningLine == null || (v_WinningLine.paylineIndex > winningLines_Info[j].paylineIndex))
					{
						v_WinningLine = winningLines_Info[j];
					}
				}
				winningLines_Info.Remove(v_WinningLine);
				_winningLines_Sorted.Add(v_WinningLine);
			}
			return _winningLines_Sorted;
		}
		
		/**
		 * StartPaylineCycling()
		 * 
		 * Will start cycling the payline sets for each payline win info.
		 * Winnings must be calculated before this is called.
		 * This method is public to cheat for testing.
		 * @int iSetID: The starting id of the reel set to start paylines at.
		 * @return No Return
		 */
		protected override void StartPaylineCycling(int iSetID)
		{
			base.StartPaylineCycling(iSetID);
			if(IsDoingFreeSpins)
			{
				_reelSetManager_FreeGames.SetPaylinesToCycle(GetPaylineCycleInterval());
			}
		}
		
		/**
		 * EndPaylineCycling()
		 * 
		 * Will end the cycle of downpays.
		 * 	show the current cycle based on the passed in time.
		 * @return No Return Value.
		 */
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			if (IsDoingFreeSpins)
			{
				_reelSetManager_FreeGames.EndPaylineCycling();
			}
		}
		
		public override bool OkayToDoSkillStop()
		{
			if (IsDoingFreeSpins)
			{
				// During free spins, a skill stop is allowed only after the 500 ms dummy timer
				// queued at spin start has run. In the base game it is blocked while bonuses are
				// queued.
				return base.OkayToDoSkillStop() && _sprite_DummyTimer.ActionsComplete();
			}
			return base.OkayToDoSkillStop() && m_BonusQueue.Count == 0;
		}
		
		public override void DoSkillStop()
		{
			base.DoSkillStop();
			if (IsDoingFreeSpins)
			{
				_sprite_Anticipation_Large.StopAnimation();
				_sprite_Anticipation_Large.QueueFade(Time, 0f, 3000f);
				for (int i = 0; i < _sprite_Anticipation_Small.Length; ++i)
				{
					if (!_sprite_Anticipation_Small[i].ActionsComplete())
					{
						_sprite_Anticipation_Small[i].StopAnimation();
					}
				}
				// Fades out every dimmer not yet reached this spin, so a skill stop leaves none
				// dimmed.
				while (_iAnticipationRect < AztecDawnSlotEnums.iAnticipationRects.Length)
				{
					_sprite_Anticipation_Dimmer[_iAnticipationRect++].QueueFadeFromCurrent(Time, 0f, 250f);
				}
			}
		}
		
		/**
		 * HandleReelLandedEvent()
		 * @int iSetID: The reel set ID of the reel that landed.
		 * @int iReelID: The reel ID of the reel that landed.
		 * 
		 * This method will fire when a reel has stopped in a reelset.
		 * @return No Return Value.
		 */
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			
			int v_iNextReelID = iReelID + 1;
			HydraReelSet v_reelset = GetReelSet(iSetID);
			// The delay before the next reel stops: 150 ms in the base game, none in free spins.
			float v_fTimeToStop = HandleAnySymbolLanding(v_reelset, iReelID);
			float fCleanUpTime = v_fTimeToStop;
			
			if (v_iNextReelID < v_reelset.GetNumberOfReels())
			{
				_slotReel_Current = v_reelset.GetReel(v_iNextReelID);
				_slotReel_Current.Stop(fCleanUpTime);
				if (IsDoingFreeSpins)
				{
					if (iSetID != AztecDawnSlotEnums.REEL_SET_BIG_REEL && iReelID == 0)
					{
						StartNextAnticipation();
					}
					
					// In free spins, every remaining reel of this set is stopped on the same timer
					// as the next reel, so the rest of a row lands together instead of one by one.
					for (; v_iNextReelID < 5; ++v_iNextReelID)
					{
						v_reelset.StopReel(v_iNextReelID, fCleanUpTime);
					}
				}
			}
			else
			{
				_slotReel_Current = null;
				if (IsDoingFreeSpins)
				{
					if (iSetID == AztecDawnSlotEnums.REEL_SET_BIG_REEL)
					{
						_assetMap_Game.sample_FG_BigReelSpin.Stop();
						_sprite_Anticipation_Large.StopAnimation();
						_sprite_Anticipation_Large.QueueFade(Time, 0.0f, 3000.0f);
					}
					StartNextAnticipation();
					
					// _iBigSymbolRow is used as a pListReelSets index. The test allows it to reach
					// REEL_SETS_FREE.Length, so pListReelSets must hold at least that many + 1
					// entries.
					if (++_iBigSymbolRow <= AztecDawnSlotEnums.REEL_SETS_FREE.Length)
					{
						_slotReel_Current = pListReelSets[_iBigSymbolRow].GetReel(0);
						_slotReel_Current.Stop(fCleanUpTime);
					}
				}
			}
		}
		
		protected override void HandleDraggingReels(PhantomPoint mousePos)
		{
			// Reel dragging is ignored in the base game while bonuses are still queued.
			if (IsDoingFreeSpins || m_BonusQueue.Count <= 0)
			{
				base.HandleDraggingReels(mousePos);
			}
		}
		
		private void StartNextAnticipation()
		{
			// No anticipation during a skill stop; DoSkillStop has already cleared the dimmers.
			if (m_bDoingSkillStop)
			{
				return;
			}
			for (int i = 0; i < _sprite_Anticipation_Small.Length; ++i)
			{
				if (!_sprite_Anticipation_Small[i].ActionsComplete())
				{
					_sprite_Anticipation_Small[i].StopAnimation();
				}
			}
			
			if (_iAnticipationRect < AztecDawnSlotEnums.iAnticipationRects.Length)
			{
				// Alternates between the two small anticipation sprites (even rect uses 0, odd
				// uses 1), so one can fade in while the other is stopped.
				int v_iSmallSprite = _iAnticipationRect & 1;
				_sprite_Anticipation_Dimmer[_iAnticipationRect].QueueFadeFromCurrent(Time, 0f, 250f);
				_sprite_Anticipation_Small[v_iSmallSprite].SetMidPosition(_assetMap_Game.Coords.GetMidPoint(AztecDawnSlotEnums.iAnticipationRects[_iAnticipationRect++]));
				_sprite_Anticipation_Small[v_iSmallSprite].QueueFade(Time, 0f, 0.75f, 250f);
				_sprite_Anticipation_Small[v_iSmallSprite].StartAnimation();
			}
		}
		
		private void SetSymbolTypes(int iSymbolToSet, HydraReelSet reelSet_ToUpdate)
		{
			// Skips the first and last reels and sets only the middle reels of each row, across
			// all visible rows (1-based).
			for (int i = 1; i < reelSet_ToUpdate.GetNumberOfReels() - 1; ++i)
			{
				for(int j = 0; j < reelSet_ToUpdate.GetNumberOfVisibleRowsForReel(i); ++j)
				{
					reelSet_ToUpdate.SetSymbolType(i, j + 1, iSymbolToSet);
				}
			}
		}
		
		private float HandleAnySymbolLanding(HydraReelSet reelSet, int iReelID)
		{
			// Plays the anticipation sound for this reel only while the ordered bonus count from
			// SetupPostSpinVariables covers it, so sounds escalate reel by reel. Reel 0 never
			// plays one, and sample index iReelID - 1 must exist.
			if (iReelID != 0 && m_nBonusTriggerSoundsPlayed >= iReelID)
			{
				_sprite_SoundHandler.QueuePlaySound(Time, _assetMap_Game.samples_Anticipation[iReelID - 1]);
			}
			// The base game adds a 150 ms pause before the next reel stops. Free spins stop the
			// next reel with no delay.
			return IsDoingFreeSpins ? 0.0f : 150.0f;
		}
		
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			// The previous scale is read before Update so a change made by the queued scale action
			// this frame can be detected.
			float v_fPreviousScale = _sprite_ReelSetScale.GetRenderTransform().globalScale;
			_sprite_DummyTimer.Update();
			_sprite_ReelSetScale.Update();
			
			// Fix for reel loop sound pitch changing when scale changes.
			if (v_fPreviousScale != _sprite_ReelSetScale.GetRenderTransform().globalScale)
			{
				(pListReelSets[AztecDawnSlotEnums.REEL_SET_BIG_REEL].GetReel(0) as AztecDawnSlotReel).SetSpinSpeed(0.00105f * _sprite_ReelSetScale.GetRenderTransform().globalScale);
			}
			
			if (IsDoingFreeSpins)
			{
				_reelSetManager_FreeGames.UpdatePaylineCycling(GetPaylineCycleInterval());
			}
			
			_sprite_BKG_FG.Update();
			_sprite_BKG_BG.Update();
			_sprite_BG_InnerRing.Update();
			_sprite_SoundHandler.Update();
			transform_Base = _renderTransform_UpdateTransformForAeComps;
			// Queues a fresh 120 s full turn whenever the previous one ends, so the outer ring
			// keeps rotating. ResetRingRotation clears the queue and holds it for 250 ms before
			// the next turn starts.
			if (_sprite_BG_OuterRing.ActionsComplete())
			{
				_sprite_BG_OuterRing.QueueRotation(Time, 120000f, 0.0f, 360f);
			}
			_sprite_BG_OuterRing.Update();
			_sprite_ReelFrame_Grow.Update();
			_sprite_ReelFrame_Big_Dividers.Update();
			_sprite_BKG_Ambient.Update();
			for (int i = 0; i < _sprite_Anticipation_Small.Length; ++i)
			{
				_sprite_Anticipation_Small[i].Update();
			}
			for (int i = 0; i < _sprite_Anticipation_Dimmer.Length; ++i)
			{
				_sprite_Anticipation_Dimmer[i].Update();
			}
			_sprite_Anticipation_Large.Update();
			_sprite_PressToStartEFX.Update();
			_sprite_PressToStartIntro.Update();
			_sprite_TransitionIntro.Update();
			_sprite_PressToStartDoors.Update();
			_sprite_Transition_IntroDoors.Update();
			_sprite_ReelFrame_OneTall.Update();
			_sprite_TransitionGlow.Update();
			_sprite_TransitionOutro.Update();
			_sprite_Transition_OutroDoors.Update();
			_sprite_ReelPlate.Update();
			_sprite_ReelFrame_BG.Update();
			_sprite_Movie.Update();
			_sprite_MovieFade.Update();
			// Applied every frame after both sprites update, so the movie's alpha always follows
			// the fade sprite's queued fades.
			_sprite_Movie.SetFadeLevel(_sprite_MovieFade.GetFadeLevel());
			// The intro play counts as finished once its fade actions are done. After that the
			// movie is drawn in the pre-symbol layer and only in the base game.
			if (_bFirstPlayThrough && _sprite_MovieFade.ActionsComplete())
			{
				_bFirstPlayThrough = false;
			}
		}
		
		/**
		 * RenderReelPlateLayer()
		 * 
		 * This method will draw the under reel layer
		 * 
		 * @return No Return Value
		 */
		public override void RenderReelPlateLayer()
		{
			// During the intro play the movie is drawn below the reel plate. Afterwards
			// RenderPreSymbolLayer draws it instead.
			if(_bFirstPlayThrough)
			{
				_sprite_Movie.Draw();
			}
			base.RenderReelPlateLayer();
		}
		
		/**
		 * RenderPreSymbolLayer()
		 * 
		 * This method will draw the special feature underneath the symbols.
		 * 
		 * @return No Return Value
		 */
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			_sprite_BKG_BG.Draw();
			_sprite_BKG_FG.Draw();
			if (!IsDoingFreeSpins)
			{
				_sprite_BG_OuterRing.Draw();
				_sprite_BG_InnerRing.Draw();
				_sprite_BKG_Idle_Head.Draw();
				if (!_bFirstPlayThrough)
				{
					_sprite_Movie.Draw();
				}
			}
			if (_sprite_Idol != null)
			{
				_sprite_Idol.Draw();
			}
			_sprite_BKG_Ambient.Draw();
			_sprite_ReelPlate.Draw();
			_sprite_ReelFrame_OneTall.Draw();
			_sprite_ReelFrame_BG.Draw();
			_sprite_ReelFrame_Grow.Draw();
		}
		
		protected override void RenderGameLayers()
		{
			base.RenderGameLayers();
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			_sprite_ReelFrame_Big_Dividers.Draw();
			if (IsDoingFreeSpins)
			{
				_sprite_Anticipation_Large.Draw();
				for (int i = 0; i < _sprite_Anticipation_Small.Length; ++i)
				{
					_sprite_Anticipation_Small[i].Draw();
				}
			}
			// Each dimmer is clipped to its own anticipation rect, so the scaled box (4 x 8)
			// covers only that reel area.
			for (int i = 0; i < _sprite_Anticipation_Dimmer.Length; ++i)
			{
				DrawUtils.AddClipRect(_assetMap_Game.Coords.GetRect(AztecDawnSlotEnums.iAnticipationRects[i]));
				_sprite_Anticipation_Dimmer[i].Draw();
				DrawUtils.RemoveLastClipRectAdded();
			}
			(paylineRenderer as AztecDawnPaylineRenderer).Render();
			(paylineRenderer as AztecDawnPaylineRenderer).RenderPostSymbolsLayers();
			_sprite_TransitionGlow.Draw();
			if (_sprite_Doors != null)
			{
				// The door animations are clipped to coordinate rect 26 so they don't draw past
				// that area.
				DrawUtils.AddClipRect(_assetMap_Game.Coords.GetRect(26));
				_sprite_Doors.Draw();
				DrawUtils.RemoveLastClipRectAdded();
			}
			_sprite_PressToStartEFX.Draw();
		}
		
		private void DrawAEComp(AnimatingAEComposition aeComp_ToDraw, PhantomPoint point_Position)
		{
			aeComp_ToDraw.Draw(point_Position.x, point_Position.y, transform_Base);
		}
		
		#endregion // Protected Methods
	}
}
