/*
 * Runs one five-reel, 50-payline slot game on top of HydraReelSlotGame, with two reel sets: index
 * 0 for the base game and index 1 for free spins. The Init overrides build the asset map, the math
 * model, the symbols, the reel sets and the sprites, and each step reads fields an earlier one
 * set, so they must run in that order. During a spin, HandleReelLandedEvent counts bonus symbols
 * and stops the reels one after another. After the pay is worked out, the two AddPre/PostPay
 * methods queue bonuses tagged with the BK_ ids; InitBonus and UpdateBonus dispatch each id to an
 * init/update pair, and those pairs are paced by the dummy timer sprite. The free-spin counters,
 * the wild-added total and the sub-state fields are shared across these steps, and each
 * Update/Render layer override draws the sprites they switch on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflyFairy
{
    /// <summary>
    /// Under IL2CPP these options leave null, array-bounds and divide-by-zero checks out of this
    /// class's generated code, so a null sprite or an index past an array's end here is not caught
    /// by those checks.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false), Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false), Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class ButterflyFairySlotGame : HydraReelSlotGame
	{
		//bonus ids
		private const int												BK_FREE_SPINS = 100;
		/// <summary>
		/// These ids go into BonusInformation.iUniqueID when a bonus is queued, and
		/// InitBonus/UpdateBonus switch on GetCurrentBonusID to pick the handler; BK_FREE_SPINS has
		/// no case there because it is queued as a FREE_SPINS task.
		/// </summary>
		private const int												BK_FS_RETRIGGER = 101;
		private const int												BK_PAYLINE_COUNT_UP = 102;
		private const int												BK_FREE_GAME_INTRO = 103;
		private const int												BK_FREE_GAME_OUTRO = 104;
		private const int												BK_FREE_GAME_FALLINGWILD = 105;

		//VelranexButterflyFairy_assetMap
		private ButterflyFairyAssetMap									_assetMap_ButterflyFairy;

		//Game Symbols
		private HydraSymbol[][]											_symbols_AllSymbols;

		//Sprites
		private PhantomSprite											_sprite_BaseGameReelFrame;
		private PhantomSprite											_sprite_BaseGameTopBannerLoop;
		private PhantomSprite											_sprite_FreeGameReelFrame;
		/// <summary>
		/// Holds one entry of _sprites_PicturePayAnim while a picture-pay animation plays, or null;
		/// StartPicturePayAnimation sets it, StopPicturePayAnimation clears it, and the reel plate
		/// update and render skip it while it is null.
		/// </summary>
		private PhantomSprite											_sprite_CurrentPicturePayAnim;
		/// <summary>
		/// Set alongside the current picture-pay animation only for the Yellow, Purple and Wild
		/// cases, otherwise null; it is updated, drawn and stopped together with that animation.
		/// </summary>
		private PhantomSprite											_sprite_CurrentPicturePayParticle;

		private PhantomSprite											_sprite_FreeGameIntro;
		private PhantomSprite											_sprite_FreeGameIntroRewardedCount;
		private PhantomSprite											_sprite_FreeGameIntroPressToStartAnimation;

		private PhantomSprite											_sprite_FreeGameOutro;
		private PhantomSprite											_sprite_FreeGameOutroTallyFont;

		private PhantomSprite											_sprite_FreeGameRetriggerBanner;
		
		private PhantomSprite											_sprite_FreeGameRemainingBanner;
		private PhantomSprite											_sprite_FreeGameGoodLuckBanner;
		private PhantomSprite											_sprite_FreeGameRemainingText;
		private PhantomSprite											_sprite_FreeGameWildAddedBanner;

		private PhantomSprite											_sprite_FreeGameFallingWildButterfly;
		private PhantomSprite											_sprite_FreeGameFallingWildBackground;

		private PhantomSprite											_sprite_TopScreenFrame;
		private PhantomSprite											_sprite_PicturePayYellowFairyParticle;
		private PhantomSprite											_sprite_PicturePayPurpleFairyParticle;
		private PhantomSprite											_sprite_PicturePayWildLogoParticle;

		private PhantomSprite											_sprite_FreeGameTopBannerIntro;
		private PhantomSprite											_sprite_FreeGameTopBannerLoop;
		private PhantomSprite											_sprite_FreeGameTopBannerOutro;
		private PhantomSprite											_sprite_FreeGameTopBannerGamePlayedCount;
		private PhantomSprite											_sprite_FreeGameTopBannerWildAddedCount;
		private PhantomSprite											_sprite_FreeGameTopBannerBonusWinText;

		/// <summary>
		/// Draws nothing; its action queue serves as the shared clock for every bonus state machine
		/// here, which wait on ActionsComplete, and UpdateGameObjects advances it each frame.
		/// </summary>
		private PhantomSprite											_sprite_DummyTimer;
		/// <summary>
		/// Eleven animations indexed by ButterflyFairyPicturePayAnims values, built in
		/// InitPhantomSprites and picked through GetPicturePayIndexForHighestWinningSymbol.
		/// </summary>
		private PhantomSprite[]											_sprites_PicturePayAnim;
		/// <summary>
		/// These three arrays hold one sprite per reel (five entries), laid out from the reel
		/// rectangles of set 0 and staggered in time by SetFreeGameFallingWildBonusState.
		/// </summary>
		private PhantomSprite[]											_sprites_FreeGameFallingWildsAnimation;
		private PhantomSprite[]											_sprites_FreeGameFallingWildReelParticles;
		private PhantomSprite[]											_sprites_FreeGameFallingWildLandedParticles;
		/// <summary>
		/// Indexed [reel set id][reel index], 2 by 5, so each reel has its own sprite and the same
		/// symbol can animate on several reels at once during one payline.
		/// </summary>
		private PhantomSprite[][]										_sprites_OrangeFairySymbolAnimation;
		private PhantomSprite[][]										_sprites_YellowFairySymbolAnimation;
		private PhantomSprite[][]										_sprites_GreenFairySymbolAnimation;
		private PhantomSprite[][]										_sprites_BlueFairySymbolAnimation;
		private PhantomSprite[][]										_sprites_PurpleFairySymbolAnimation;
		/// <summary>
		/// Only reels 1 to 3 get a bonus animation; the reel 0 and reel 4 slots stay null, which is
		/// why the update, render and stop loops test for null first.
		/// </summary>
		private PhantomSprite[][]										_sprites_BonusSymbolAnimation;
		private PhantomSprite[][]										_sprites_WildSymbolAnimation;
		/// <summary>
		/// Records the symbol animations PlayPayAnimation started (bonus ones excepted) so
		/// StopAndClearPayAnimations can fade and stop exactly those.
		/// </summary>
		private List<PhantomSprite>										_sprites_PaylineAnimSpritesList;


		//Hydra Symbols
		private List<HydraSymbol>										_hydraSymbols_SymbolInPaylineList;
		/// <summary>
		/// Symbols whose own image was faded to 0 while a bonus animation covers them;
		/// StopAndClearBonusSymbolAnimation fades each back to 1 and empties the list.
		/// </summary>
		private List<HydraSymbol>										_hydraSymbols_BonusSymbolList;

		/// <summary>
		/// Refilled from GetDummyPaylines in PostSpinCleanup; the payline count-up bonus reads it
		/// to draw the lines one at a time.
		/// </summary>
		private PhantomArrayList<WinningLineInfo>						_winningLines_CurrentWinningLinesList;

		//animation rect
		private PhantomRect												_rect_PicturePayAnimation;

		//Accumulators
		private CreditAccumulator										_accum_FreeGameAddedWild;
			
		//variables
		private int														_iNumberOfFreeSpinSymbolsLanded;
		/// <summary>
		/// Index into samples_ReelSpinMusic; StopStoryboardMusic moves it along 0, 1, 2 and back to
		/// 0.
		/// </summary>
		private int														_iCurrentReelSpinTrack;

		//accumulated free spins party
		private int														_iTotalNumberOfFreeSpinsWon;
		/// <summary>
		/// Reset to 0 when free spins are awarded and raised once per free spin in
		/// ResetSpinBasedVariables; with _iTotalNumberOfFreeSpinsWon it gives the remaining-spins
		/// count shown before each free spin.
		/// </summary>
		private int														_iTotalNumberOfFreeSpinsPlayed;
		/// <summary>
		/// Both set by InitPayLineCountUp: the number of lines to draw and how many are drawn so
		/// far.
		/// </summary>
		private int														_iCurrentWinningLineCount;
		private int														_iShownCurrentWinningLineCount;
		/// <summary>
		/// Grows by 30 on each ADD_WILD step; once it reaches 480 the falling-wild bonus skips
		/// straight to CLEAN_UP.
		/// </summary>
		private int														_iTotalWildAdded;

		//prebuilt animation rects
		private PhantomRect												_rect_BonusSymbolAnimation;
		/// <summary>
		/// Clip for the landed-wild particles, built at the end of InitPhantomSprites.
		/// </summary>
		private PhantomRect												_rect_FallingWildParticleAnim;


		//point
		public static PhantomPoint										point_ScreenMidPoint;

		//cheat
		private int														_iCheatFindSymbolType;
		/// <summary>
		/// The cheat type fields are -1 when idle and step through symbol indices on each button
		/// press; the button index fields remember which cheat button to relabel.
		/// </summary>
		private int														_iCheatFindSymbolButtonIndex;
		private int														_iCheatFindMysterySymbolType;
		private int														_iCheatFindMysterySymbolButtonIndex;
		private int[]													_iCheatFindSymbolStops;
		private string[]												_strings_CheatFindSymbolTexts;

		//bonus state variables
		private int														_iRetriggerBonusState;
		/// <summary>
		/// Holds a FreeGameFallingWildBonusState value, written only through
		/// SetFreeGameFallingWildBonusState and also read by RenderGameOverlay to decide whether
		/// the free-game reel frame is drawn again.
		/// </summary>
		private int														_iFreeGameFallingWildBonusSubState;

		/// <summary>
		/// True once the bet per line is 100 or more; passed as the truncate flag when formatting
		/// credit amounts for display.
		/// </summary>
		private bool													bShouldTruncateFont { get { return ( m_iBetPerLine >= 100 ); } }

		//renderer transform
		private RenderTransform											_renderTransform_SymbolsInPayline;

		/// <summary>
		/// All setup happens in the Init overrides below, not in the constructor.
		/// </summary>
		public ButterflyFairySlotGame()
			: base()
		{}

		/// <summary>
		/// Runs before any asset is loaded, so only plain values and empty containers are set here.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			//defaults
			m_iNumberOfPaylines = 50;
			// Every one of the 50 paylines is bet.
			m_iPaylinesBetCount = m_iNumberOfPaylines;

			m_iFeatureBet = 0;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

			//variables
			_iNumberOfFreeSpinSymbolsLanded = 0;
			_iCurrentReelSpinTrack = 0;
            
			_iTotalNumberOfFreeSpinsWon = 0;
			_iTotalNumberOfFreeSpinsPlayed = 0;
			_iTotalWildAdded = 0;

			//screen midpoint
			point_ScreenMidPoint = new PhantomPoint(0.5f, 0.5f);

			//cheat
			_iCheatFindSymbolType = -1;
			_iCheatFindSymbolButtonIndex = -1;
			// Identity map from cheat step to symbol id 0 to 12; the labels on the next line use
			// the same order.
			_iCheatFindSymbolStops = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
			_strings_CheatFindSymbolTexts = new string[] { "Base Game Wild", "Orange Fairy", "Yellow Fairy", "Green Fairy", 
				"Blue Fairy", "Purple Fairy", "Symbol A", "Symbol K", "Symbol Q", "Symbol J", "Symbol 10",
				"Symbol Bonus", "Free Game Wild" };

			_iCheatFindMysterySymbolType = -1;
			_iCheatFindMysterySymbolButtonIndex = -1;

			_winningLines_CurrentWinningLinesList = new PhantomArrayList<WinningLineInfo>();

            //bonus state variables
            _iRetriggerBonusState = 0;
            // The sub-state is 0 until a falling-wild bonus sets it.
            _iFreeGameFallingWildBonusSubState = 0;

            //Accumulators
            _accum_FreeGameAddedWild = new CreditAccumulator(_sprite_FreeGameTopBannerWildAddedCount);

            //single element lists
            _sprites_PaylineAnimSpritesList = new List<PhantomSprite>();
            _hydraSymbols_SymbolInPaylineList = new List<HydraSymbol>();
			_hydraSymbols_BonusSymbolList = new List<HydraSymbol>();

			//renderer transform
			_renderTransform_SymbolsInPayline = new RenderTransform(0, new PhantomColor(1,1,1,1), 1);
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// Dictionary indexer: if the bundle was not loaded under this key, a
			// KeyNotFoundException is thrown and the asset map stays null.
			_assetMap_ButterflyFairy = new ButterflyFairyAssetMap(pLoadedBundles["ButterflyFairy.unity3d"], stageWidth, stageHeight);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();

			// Needs the asset map from InitAssetBundles; InitMathVars is called only after the
			// loader is attached.
			mathModel = new ButterflyFairyMathModel();
			mathModel.SetMathLoader(_assetMap_ButterflyFairy.MathLoader_ButterflyFairy);
			mathModel.InitMathVars();
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			// The payline shapes and colours in this config are what InitReelSets passes to every
			// reel set.
			pPaylineConfigData = _assetMap_ButterflyFairy.pcd_ButterflyFairyPaylineConfigData;
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();

			// The manager is built with the game's asset map and given the bang-up loop, stinger
			// and free-spin music used by later celebrations.
			pSlotCelebrationManager = new ButterflyFairySlotCelebrations(ShowAsCash, _assetMap_ButterflyFairy);
			pSlotCelebrationManager.SetCounterLoopAndStinger(	_assetMap_ButterflyFairy.sample_BangUp,
																_assetMap_ButterflyFairy.sample_BangUpStinger);
			pSlotCelebrationManager.SetUsesCounterloop(true);
			pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_ButterflyFairy.sample_FreeGameBackgroundMusic,
														_assetMap_ButterflyFairy.sample_FreeGameBangup,
														_assetMap_ButterflyFairy.sample_FreeGameStinger);

			// Threshold values are passed as given; GetPayoutThresholdValue on this manager later
			// turns a win into the level that PostSpinCleanup compares with 1.
			pSlotCelebrationManager.SetThreshold(SlotCelebrationLevels.BIG_WIN, 3);
			pSlotCelebrationManager.SetThreshold(SlotCelebrationLevels.HUGE_WIN, 20);

			(pSlotCelebrationManager as ButterflyFairySlotCelebrations).SetFSBonusWinTallySprite(_sprite_FreeGameTopBannerBonusWinText);
		}

		protected override void InitSymbolLists()
		{
			// Builds two sets of 13 symbols, one per reel set, each with its own art but the same
			// pay table entry from the math model.
			base.InitSymbolLists();

			// One symbol rectangle supplies the width and height for every symbol.
			PhantomRect rect_AllSymbols = _assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.GameSymbol);
			HydraSymbol symbol_QueryImage;
			int i_Count_HydraSet = 0;
			int i_Count_Id = 0;

			_symbols_AllSymbols = new HydraSymbol[2][];

			for (i_Count_HydraSet = 0; i_Count_HydraSet < 2; i_Count_HydraSet++)
			{
				_symbols_AllSymbols[i_Count_HydraSet] = new HydraSymbol[13];

				for (i_Count_Id = 0; i_Count_Id < 13; i_Count_Id++ )
				{
					symbol_QueryImage = new HydraSymbol(i_Count_Id, 
														_assetMap_ButterflyFairy.AnimTileMaps_Symbols[i_Count_HydraSet][i_Count_Id],
														rect_AllSymbols.w,
														rect_AllSymbols.h);

					switch (i_Count_Id)
					{
						// Ids 0 and 12 are wild (the cheat labels name them base game wild and
						// free game wild); id 11 is the bonus scatter.
						case 0:
						case 12:
							symbol_QueryImage.SetWildBehavior(true, true);
							break;

						case 11:
							symbol_QueryImage.SetRenderBehavior(true, true);
							symbol_QueryImage.SetIsScatterSymbol(true);
							break;
					}

					// Requires InitMathModel to have run, since mathModel is read here.
					symbol_QueryImage.SetSymbolPay(mathModel.GetHydraSymbolPays(i_Count_Id));
					_symbols_AllSymbols[i_Count_HydraSet][i_Count_Id] = symbol_QueryImage;
				}
			}
		}

		protected override void InitReelSets()
		{
			// Builds one reel set per symbol set, using that set's reel strips from the math
			// model.
			base.InitReelSets();

			Int32 i_Count_ReelSetIndex = 0;

			for (i_Count_ReelSetIndex = 0; i_Count_ReelSetIndex < 2; i_Count_ReelSetIndex++)
			{
				InitReelSet(	i_Count_ReelSetIndex,
								m_iBetPerLine,
								_symbols_AllSymbols[i_Count_ReelSetIndex],
								pPaylineConfigData.GetPaylineShapes(),
								pPaylineConfigData.GetPaylineColors(),
								((mathModel as ButterflyFairyMathModel).GetReelProbsForSet(i_Count_ReelSetIndex)));
			}

			SetFirstReelSpinDuration(1000);
			// The game starts on the base reel set; CalibrateFreeSpins and CalibrateNormalSpins
			// switch sets later.
			SetAppropriateReelSet( 0 );
		}

		protected override void InitReelSet( int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Each call appends to pListReelSets, so the list index equals reelSetID only while
			// InitReelSets calls this in order 0, then 1; GetAppropriateReelSet depends on that.
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			//create the default reel info
			HydraReelSet reelSet_QueryImage = new HydraReelSet( ShowAsCash );

			//Delegate stuff here:
			reelSet_QueryImage.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			// The landed delegate drives the chained reel stops below; the resort delegate
			// reorders wins before they are shown.
			reelSet_QueryImage.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);


			reelSet_QueryImage.SetReelSetID(reelSetID);
			reelSet_QueryImage.AttachPaylineShapes(paylines);
			reelSet_QueryImage.AttachPaylineColors(paylineColors);
			reelSet_QueryImage.SetBetPerLine(betPerLine);
			reelSet_QueryImage.SetPaylinesBetCount(m_iPaylinesBetCount);

			reelSet_QueryImage.SetShouldStopAnimationsWhenCyclingPaylines(true);
			
			//add payline drawable renderer
			HydraPaylineRendererHD paylineRender = new HydraPaylineRendererHD ( assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable );
			// Paylines start hidden; the payline count-up bonus shows them for a moment and then
			// hides them again.
			paylineRender.SetDisplayPaylines(false);
			paylineRender.SetPaylineThickness(2.2f);

			reelSet_QueryImage.AttachPaylineRenderer(paylineRender);

			reelSet_QueryImage.AttachResortWinningLinesDelegate(ResortWinningLines);

			//set the coordinates for the reels...
			int i_Count = 0;

			// Five reels per set, each placed with GetRectForReel, which gives the same rectangle
			// for both sets.
			for (i_Count = 0; i_Count < 5; i_Count++)
			{
				HydraSlotReel reel_QueryReel = new HydraSlotReel(i_Count,
																 symbols, 
																 reelProbs[i_Count],
																 6,
																 GetRectForReel(reelSetID, i_Count),
																 true);

				reel_QueryReel.SetBounceEnabled(false);
				reel_QueryReel.fStandardReelSpinSpeed = 0.0025f;

				reelSet_QueryImage.Add(reel_QueryReel);
			}

			// New sets start inactive and hidden; SetAppropriateReelSet turns one on.
			reelSet_QueryImage.SetIsActive(false);
			reelSet_QueryImage.SetIsVisible(false);
            reelSet_QueryImage.SetDoBroadcastLineInfo(true);

			//lasty, initialize
			reelSet_QueryImage.Init();

			pListReelSets.Add(reelSet_QueryImage);
		}

        /// <summary>
        /// Called at the start of each free spin to reload every reel strip of the current set from
        /// the math model, so strip changes made in the math model between spins take effect.
        /// </summary>
        private void UpdateReelsForFreeSpins()
        {
            int[][] reelProbs = (mathModel as ButterflyFairyMathModel).GetReelProbsForSet(GetAppropraiteReelSetId());

            for(int a = 0; a < 5; a++)
            {
                pListReelSets.At(GetAppropraiteReelSetId()).GetReel(a).InitReelStrip(reelProbs[a], reelProbs[a].Length);
            }
        }

		//////////////////////////////////////
		//	    PHANTOM_ASSIGNMENT_INIT		//
		//////////////////////////////////////
		public override void InitPhantomSprites()
		{
			// The base builds its sprites first; the sprites below rely on the asset map and on
			// reel rectangles.
			base.InitPhantomSprites();

			int i = 0;
			int j = 0;

			PhantomSprite sprite_NewSpriteForAEComp;
			AnimatingAEComposition comp_Query;
			PhantomRect rect_QueryCoord = new PhantomRect();
			PhantomPoint point_Query = new PhantomPoint();

			float f_Query = 0;

			/* Base game stuff */

			//reelframe
			_sprite_BaseGameReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_BaseGameReelFrame, point_ScreenMidPoint, 1);

			//banneranimation
			_sprite_BaseGameTopBannerLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_BaseGameTopBannerLoop, point_ScreenMidPoint, 1);
			comp_Query = _sprite_BaseGameTopBannerLoop.GetAEComp();

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_PicturePayWildLogoParticle,
																					point_ScreenMidPoint,
																					1,
																					true,
																					true);

			// Swaps layer 9 of the banner composition for a live particle sprite, so the particle
			// moves and draws as part of that layer.
			comp_Query.ReplaceLayerWithPhantomSprite(9, sprite_NewSpriteForAEComp, false);
			_sprite_BaseGameTopBannerLoop.StartAnimation();
			// The base-game banner starts visible and animating.
			ToggleTopBannerAnimation(0, true, PhantomUtil.PhantomGetTimeMS());

			/* Free game stuff */

			//free game reel frame
			_sprite_FreeGameReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameReelFrame, point_ScreenMidPoint, 0);

			//Dummy Timer
			_sprite_DummyTimer = new PhantomSprite();

			//free game intro
			_sprite_FreeGameIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameIntroAnimation, point_ScreenMidPoint, 0);
			_sprite_FreeGameIntroRewardedCount = PhantomSpriteFactory.CreateTextureSprite(	_assetMap_ButterflyFairy.texture_FreeGameIntroRewardedCount,
																							_assetMap_ButterflyFairy.Coords.GetMidPoint(12),
																							0);
			_sprite_FreeGameIntroPressToStartAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameIntroPressToStartAnimation,
																			_assetMap_ButterflyFairy.Coords.GetMidPoint(11),
																			0);
			// Each press-to-start layer gets its own clone so the two particle layers run
			// independently.
			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGamePressToStart.Clone(),
																					point_ScreenMidPoint,
																					1,
																					false,
																					false);
			comp_Query = _sprite_FreeGameIntroPressToStartAnimation.GetAEComp();
			comp_Query.ReplaceLayerWithPhantomSprite(0, sprite_NewSpriteForAEComp, false);

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGamePressToStart.Clone(),
				point_ScreenMidPoint,
				1,
				false,
				false);
			comp_Query.ReplaceLayerWithPhantomSprite(1, sprite_NewSpriteForAEComp, false);

			//free game outro
			_sprite_FreeGameOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameOutroAnimation, point_ScreenMidPoint, 0);
			rect_QueryCoord = _assetMap_ButterflyFairy.Coords.GetNewRect((int)VelranexButterflyFairyTaskCoords.FreeGameTallyFont);
			_sprite_FreeGameOutroTallyFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_ButterflyFairy.font_FreeGameTallyFont,
																					rect_QueryCoord.Center(),
																					0f,
																					string.Empty,
																					1);
			// Keeps the tally text within the width of its rectangle.
			_sprite_FreeGameOutroTallyFont.SetDrawWithinWidth(rect_QueryCoord.w);

			//free game retrigger banner
			_sprite_FreeGameRetriggerBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameRetriggerBanner, point_ScreenMidPoint, 0);

			//free game remaining banner
			_sprite_FreeGameRemainingBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameRemaining, point_ScreenMidPoint, 0);
			rect_QueryCoord = _assetMap_ButterflyFairy.Coords.GetNewRect((int)VelranexButterflyFairyTaskCoords.FreeGameRemainingText);
			_sprite_FreeGameRemainingText = PhantomSpriteFactory.CreateFontSprite(_assetMap_ButterflyFairy.font_FreeGameRemainingFont,
				rect_QueryCoord.Center(),
				0f,
				string.Empty,
				1);
			_sprite_FreeGameRemainingText.SetDrawWithinWidth(rect_QueryCoord.w);

			//free game good luck banner
			_sprite_FreeGameGoodLuckBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameGoodLuck, point_ScreenMidPoint, 0);

			//free game wild Added banner
			_sprite_FreeGameWildAddedBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_ButterflyFairy.aeComp_FreeGameWildAdded, point_ScreenMidPoint, 0);
			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGameFallingWildAdded,
																					point_ScreenMidPoint,
																					1,
																					true,
																					true);
			comp_Query = _sprite_FreeGameWildAddedBanner.GetAEComp();
			comp_Query.ReplaceLayerWithPhantomSprite(8, sprite_NewSpriteForAEComp, false);


			//falling wild animation
			_sprites_FreeGameFallingWildsAnimation = new PhantomSprite[5];
			_sprites_FreeGameFallingWildReelParticles = new PhantomSprite[5];
			_sprites_FreeGameFallingWildLandedParticles = new PhantomSprite[5];

			// For each reel: the falling-wild animation is centred on the reel's x and the
			// screen's middle y, the reel particle on the reel's centre, and the landed particle
			// on the reel's centre x at LowerLeft.y minus a sixth of the reel height (for example
			// y 120 and height 600 give 20).
			for (i = 0; i < 5; i++)
			{
				rect_QueryCoord = GetRectForReel(0, i);
				rect_QueryCoord.SetCenter(new PhantomPoint(rect_QueryCoord.Center().x, point_ScreenMidPoint.y));

				// The composition is cloned per reel so the five reels can be started at staggered
				// times.
				_sprites_FreeGameFallingWildsAnimation[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap_ButterflyFairy.aeComp_FreeGameFallingWild.Clone(),
																												rect_QueryCoord.Center(),
																												0);
				rect_QueryCoord = GetRectForReel(0, i);

				_sprites_FreeGameFallingWildReelParticles[i] = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.paticle_FreeGameFallingWildReelParticle.Clone(),
																											rect_QueryCoord.Center(),
																											1,
																											true,
																											true);

				point_Query.x = rect_QueryCoord.Center().x;
				point_Query.y = rect_QueryCoord.LowerLeft.y - rect_QueryCoord.h / 6f;

				_sprites_FreeGameFallingWildLandedParticles[i] = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGameFallingWildLandedParticle.Clone(),
																												point_Query,
																												1,
																												true,
																												true);
			}


			//free game falling wild middle part
			_sprite_FreeGameFallingWildButterfly = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameFallingWildButterfly, point_ScreenMidPoint, 1);
			comp_Query = _sprite_FreeGameFallingWildButterfly.GetAEComp();

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGameFallingWildBlueButterfly_L.Clone(),
				default(PhantomPoint),
				1,
				true,
				true);
			comp_Query.ReplaceLayerWithPhantomSprite(0, sprite_NewSpriteForAEComp, false);

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGameFallingWildBlueButterfly_L.Clone(),
				default(PhantomPoint),
				1,
				true,
				true);
			comp_Query.ReplaceLayerWithPhantomSprite(1, sprite_NewSpriteForAEComp, false);

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGameFallingWildBlueButterfly_R.Clone(),
				default(PhantomPoint),
				1,
				true,
				true);
			comp_Query.ReplaceLayerWithPhantomSprite(7, sprite_NewSpriteForAEComp, false);

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGameFallingWildPurpleButterfly_R.Clone(),
				default(PhantomPoint),
				1,
				true,
				true);
			comp_Query.ReplaceLayerWithPhantomSprite(2, sprite_NewSpriteForAEComp, false);

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGameFallingWildPurpleButterfly_L.Clone(),
				default(PhantomPoint),
				1,
				true,
				true);
			comp_Query.ReplaceLayerWithPhantomSprite(3, sprite_NewSpriteForAEComp, false);

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGameFallingWildYellowButterfly_R.Clone(),
				default(PhantomPoint),
				1,
				true,
				true);
			comp_Query.ReplaceLayerWithPhantomSprite(4, sprite_NewSpriteForAEComp, false);

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGameFallingWildYellowButterfly_L.Clone(),
				default(PhantomPoint),
				1,
				true,
				true);
			comp_Query.ReplaceLayerWithPhantomSprite(5, sprite_NewSpriteForAEComp, false);

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_FreeGameFallingWildYellowButterfly_L.Clone(),
				default(PhantomPoint),
				1,
				true,
				true);
			comp_Query.ReplaceLayerWithPhantomSprite(6, sprite_NewSpriteForAEComp, false);

			// A tinted box the size of all reels of set 0, faded to 0.3 during the falling-wild
			// intro.
			rect_QueryCoord = GetRectForAllReels(0);
			_sprite_FreeGameFallingWildBackground = PhantomSpriteFactory.CreateTextureSprite(	assetMap_HydraBase.pTexture_coloredBox,
																								rect_QueryCoord.Center(),
																								0);
			_sprite_FreeGameFallingWildBackground.SetDesiredDimensions(	rect_QueryCoord.w,
																		rect_QueryCoord.h);


			//picture pay animations
			_sprites_PicturePayAnim = new PhantomSprite[11];

			for (i = 0; i < 11; i++)
			{
				_sprites_PicturePayAnim[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComps_PicturePayAnims[i], point_ScreenMidPoint, 0);
			}

			_sprite_CurrentPicturePayAnim = null;
			_sprite_CurrentPicturePayParticle = null;

			_sprite_PicturePayYellowFairyParticle = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_PicturePayYellowFairyParticle,
																								point_ScreenMidPoint,
																								1,
																								true,
																								true);

			_sprite_PicturePayPurpleFairyParticle = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_PicturePayPurpleFairyParticle,
																								point_ScreenMidPoint,
																								1,
																								true,
																								true);

			_sprite_PicturePayWildLogoParticle = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_PicturePayWildLogoButterflyParticle,
																							point_ScreenMidPoint,
																							1,
																							true,
																							true);

			// The clip used when drawing the top banner and the picture-pay animation.
			_rect_PicturePayAnimation = _assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.PicutrePayAnimation_Clip);


			//top screen frame anim
			_sprite_TopScreenFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_TopScreenFrame,
				point_ScreenMidPoint,
				1);

			//picturepay particles
			//Orange
			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_PicturePayOrangeFairyParticle,
				point_ScreenMidPoint,
				1,
				true,
				true);
			// The layer numbers differ per composition; each picks where the particle is inserted
			// in that animation.
			_sprites_PicturePayAnim[(int)ButterflyFairyPicturePayAnims.Orange].GetAEComp().ReplaceLayerWithPhantomSprite(1, sprite_NewSpriteForAEComp, false);

			//Green
			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_PicturePayGreenFairyParticle,
				point_ScreenMidPoint,
				1,
				true,
				true);
			_sprites_PicturePayAnim[(int)ButterflyFairyPicturePayAnims.Green].GetAEComp().ReplaceLayerWithPhantomSprite(3, sprite_NewSpriteForAEComp, false);

			//Blue
			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_PicturePayBlueFairyBackgroundParticle,
				point_ScreenMidPoint,
				1,
				true,
				true);
			_sprites_PicturePayAnim[(int)ButterflyFairyPicturePayAnims.Blue].GetAEComp().ReplaceLayerWithPhantomSprite(1, sprite_NewSpriteForAEComp, false);

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_PicturePayBlueFairyButterflyParticle,
				point_ScreenMidPoint,
				1,
				true,
				true);
			_sprites_PicturePayAnim[(int)ButterflyFairyPicturePayAnims.Blue].GetAEComp().ReplaceLayerWithPhantomSprite(7, sprite_NewSpriteForAEComp, false);

			//Wild
			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_PicturePayWildLogoParticle,
				point_ScreenMidPoint,
				1,
				true,
				true);
			_sprites_PicturePayAnim[(int)ButterflyFairyPicturePayAnims.Wild].GetAEComp().ReplaceLayerWithPhantomSprite(8, sprite_NewSpriteForAEComp, false);

			//Low Pay Symbols
			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_ButterflyFairy.particle_PicturePayLowPayingSymbolParticle,
				point_ScreenMidPoint,
				1,
				true,
				true);
			// One particle sprite is shared by all five low-pay compositions; only the animation
			// held in _sprite_CurrentPicturePayAnim is updated and drawn, so one copy serves them
			// all.
			_sprites_PicturePayAnim[(int)ButterflyFairyPicturePayAnims.Ace].GetAEComp().ReplaceLayerWithPhantomSprite(2, sprite_NewSpriteForAEComp, false);
			_sprites_PicturePayAnim[(int)ButterflyFairyPicturePayAnims.King].GetAEComp().ReplaceLayerWithPhantomSprite(2, sprite_NewSpriteForAEComp, false);
			_sprites_PicturePayAnim[(int)ButterflyFairyPicturePayAnims.Queen].GetAEComp().ReplaceLayerWithPhantomSprite(2, sprite_NewSpriteForAEComp, false);
			_sprites_PicturePayAnim[(int)ButterflyFairyPicturePayAnims.Jack].GetAEComp().ReplaceLayerWithPhantomSprite(2, sprite_NewSpriteForAEComp, false);
			_sprites_PicturePayAnim[(int)ButterflyFairyPicturePayAnims.Ten].GetAEComp().ReplaceLayerWithPhantomSprite(2, sprite_NewSpriteForAEComp, false);


			//top screen banner animations
			_sprite_FreeGameTopBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameTopBannerIntro, point_ScreenMidPoint, 0);
			comp_Query = _sprite_FreeGameTopBannerIntro.GetAEComp();

			sprite_NewSpriteForAEComp = PhantomSpriteFactory.CreateParticleSprite( _assetMap_ButterflyFairy.particle_FreeGameTopBannerBonusWinParticle,
				default(PhantomPoint),
				1,
				true,
				true);
			comp_Query.ReplaceLayerWithPhantomSprite(13, sprite_NewSpriteForAEComp, false);

			_sprite_FreeGameTopBannerLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameTopBannerLoop, point_ScreenMidPoint, 0);
			_sprite_FreeGameTopBannerOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComp_FreeGameTopBannerOutro, point_ScreenMidPoint, 0);
			_sprite_FreeGameTopBannerGamePlayedCount = PhantomSpriteFactory.CreateFontSprite(	_assetMap_ButterflyFairy.font_FreeGamePlayedCountFont,
				_assetMap_ButterflyFairy.Coords.GetMidPoint((int)VelranexButterflyFairyTaskCoords.TopBGPlayed),
				0,
				string.Empty,
				1);
			_sprite_FreeGameTopBannerWildAddedCount = PhantomSpriteFactory.CreateFontSprite(_assetMap_ButterflyFairy.font_FreeGameBonusWinFont,
				_assetMap_ButterflyFairy.Coords.GetMidPoint((int)VelranexButterflyFairyTaskCoords.TopBGBonus),
				0,
				string.Empty,
				1);
			// Completes the accumulator set up in InitPreAssetVariables with the sprite built just
			// above.
			_accum_FreeGameAddedWild.SetSprite(_sprite_FreeGameTopBannerWildAddedCount);


			_sprite_FreeGameTopBannerBonusWinText = PhantomSpriteFactory.CreateFontSprite(_assetMap_ButterflyFairy.font_FreeGameBonusWinFont,
				_assetMap_ButterflyFairy.Coords.GetMidPoint((int)VelranexButterflyFairyTaskCoords.TopBGCredits),
				0,
				string.Empty,
				1);



			//symbol animations
			_sprites_OrangeFairySymbolAnimation = new PhantomSprite[2][];
			_sprites_YellowFairySymbolAnimation = new PhantomSprite[2][];
			_sprites_GreenFairySymbolAnimation = new PhantomSprite[2][];
			_sprites_BlueFairySymbolAnimation = new PhantomSprite[2][];
			_sprites_PurpleFairySymbolAnimation = new PhantomSprite[2][];
			_sprites_BonusSymbolAnimation = new PhantomSprite[2][];
			_sprites_WildSymbolAnimation = new PhantomSprite[2][];

			for (i = 0; i < 2; i++)
			{
				_sprites_OrangeFairySymbolAnimation[i] = new PhantomSprite[5];
				_sprites_YellowFairySymbolAnimation[i] = new PhantomSprite[5];
				_sprites_GreenFairySymbolAnimation[i] = new PhantomSprite[5];
				_sprites_BlueFairySymbolAnimation[i] = new PhantomSprite[5];
				_sprites_PurpleFairySymbolAnimation[i] = new PhantomSprite[5];
				_sprites_BonusSymbolAnimation[i] = new PhantomSprite[5];
				_sprites_WildSymbolAnimation[i] = new PhantomSprite[5];

				for (j = 0; j < 5; j++)
				{
					_sprites_OrangeFairySymbolAnimation[i][j] = GetSymbolAnimation((int)ButterflyFairySlotSymbols.OrangeFairy, i);
					_sprites_YellowFairySymbolAnimation[i][j] = GetSymbolAnimation((int)ButterflyFairySlotSymbols.YellowFairy, i);
					_sprites_GreenFairySymbolAnimation[i][j] = GetSymbolAnimation((int)ButterflyFairySlotSymbols.GreenFairy, i);
					_sprites_BlueFairySymbolAnimation[i][j] = GetSymbolAnimation((int)ButterflyFairySlotSymbols.BlueFairy, i);
					_sprites_PurpleFairySymbolAnimation[i][j] = GetSymbolAnimation((int)ButterflyFairySlotSymbols.PurpleFairy, i);
					_sprites_WildSymbolAnimation[i][j] = GetSymbolAnimation((int)ButterflyFairySlotSymbols.Wild, i);

					// Bonus animations exist only for reels 1, 2 and 3; reels 0 and 4 stay null.
					if (j != 0 && j != 4)
						_sprites_BonusSymbolAnimation[i][j] = GetSymbolAnimation((int)ButterflyFairySlotSymbols.Bonus, i);
				}
			}

			//prebuilt animation rects
			_rect_BonusSymbolAnimation = GetRectForAllReels(0);
			// The bonus clip spans all reels of set 0 and is a quarter symbol taller; with a 160
			// high symbol it grows by 40.
			f_Query = _assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.GameSymbol).h;
			_rect_BonusSymbolAnimation.h += f_Query / 4.0f;

			_rect_FallingWildParticleAnim = GetRectForAllReels(1);
			// The falling-wild clip takes its x and width from the reels, starts at y 0 and is as
			// tall as the top frame rectangle.
			_rect_FallingWildParticleAnim.y = 0;
			_rect_FallingWildParticleAnim.h = _assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.TopBGFrame).h;
		}

		//////////////////////////////////////
		//		END PHANTOM_ASSIGNMENT		//
		//////////////////////////////////////

		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_ButterflyFairy.sample_GameIntro;
		}

		
		protected override void ResetSpinBasedVariables()
		{
			// Runs at the start of each spin: leftover pay animations are stopped before the new
			// spin.
			base.ResetSpinBasedVariables();

			StopAndClearPayAnimations();

			if (IsDoingFreeSpins)
			{
                // Free spins reload the strips and then raise the played count, which the top
                // banner shows at once.
                UpdateReelsForFreeSpins();
				_iTotalNumberOfFreeSpinsPlayed++;
				_sprite_FreeGameTopBannerGamePlayedCount.SetText(_iTotalNumberOfFreeSpinsPlayed.ToString());
			}

			// The landed-bonus count restarts for every spin and is built up again in
			// HandleReelLandedEvent.
			_iNumberOfFreeSpinSymbolsLanded = 0;
		}


		public override void HandleReelLandedEvent(Int32 reelSetID, Int32 reelID)
		{
			// Called once per reel as it lands; each call adds that reel's bonus count and orders
			// the next reel to stop.
			base.HandleReelLandedEvent(reelSetID, reelID);

			HydraReelSet pSet = GetReelSet(reelSetID);
			Boolean b_LastReelSpinning = ((reelID == (pSet.GetNumberOfReels() - 1))) ? (true) : (false);
			Boolean b_ReelLanded = false;
			float f_Duration = 200;
			int i_Index = -1;
			HydraSymbol symbol_ToStop = null;

			//see if the symbols landed...
			_iNumberOfFreeSpinSymbolsLanded += pSet.GetReel(reelID).GetSymbolCountOnReel((int)ButterflyFairySlotSymbols.Bonus, true);

			// A bonus counts as in a landing run only while the total equals the reel index, so
			// one bonus on each of reels 1, 2 and 3 gives totals 1, 2 and 3 and each one matches;
			// with no bonus on reel 1 the total is 0 at reel 1 and that reel gets no landing
			// effect.
			if (reelID >= 1 && _iNumberOfFreeSpinSymbolsLanded == reelID)
			{
				i_Index = pSet.GetSymbolRowOnReel(reelID, (int)ButterflyFairySlotSymbols.Bonus);

				// When the run reaches reel 2 the next stop is delayed 2000 ms instead of 200,
				// holding reel 3 back.
				if (reelID == 2)
					b_ReelLanded = true;

				// Landing sounds are per reel, and a null entry means that reel has none.
				if (_assetMap_ButterflyFairy.samples_BonusSymbolLandingSound[reelID] != null)
					_assetMap_ButterflyFairy.samples_BonusSymbolLandingSound[reelID].Play();

				// The landed bonus animation plays only in the base game and only where a sprite
				// exists; the symbol's own image is faded out under it and listed so it can be
				// shown again.
				if (!IsDoingFreeSpins && _sprites_BonusSymbolAnimation[GetAppropraiteReelSetId()][reelID] != null)
				{
					symbol_ToStop = pSet.GetHydraSymbolImage(reelID, i_Index);
					symbol_ToStop.pSprite_Controller.SetFadeLevel(0);

					_sprites_BonusSymbolAnimation[GetAppropraiteReelSetId()][reelID].SetMidPosition(pSet.GetSymbolMidPosition(reelID, i_Index));
					_sprites_BonusSymbolAnimation[GetAppropraiteReelSetId()][reelID].SetFadeLevel(1);
					_sprites_BonusSymbolAnimation[GetAppropraiteReelSetId()][reelID].StartAnimation();

					_hydraSymbols_BonusSymbolList.Add(symbol_ToStop);
				}
			}

			//because there will not be a reel stop on the final reel if the previous condition is met for reelStop
			if (!b_LastReelSpinning)
			{
				if (b_ReelLanded)
					f_Duration = 2000;

				// Each reel's landing orders the next one to stop, so the reels stop in order, 200
				// ms apart by default.
				pSet.StopReel((reelID + 1), f_Duration);
			}

			if (reelID > 0)
			{
				// The reel-stop sound is stopped and played again so a repeated landing restarts
				// it; reel 0 just plays.
				_assetMap_ButterflyFairy.samples_ReelStops[reelID].Stop();
			}

			_assetMap_ButterflyFairy.samples_ReelStops[reelID].Play();
		}


		protected override void AddPrePayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			// Retriggers are checked only during free spins, and only while fewer than 38 free
			// spins have been won in this session.
			if (IsDoingFreeSpins)
			{
				if (IsBonusSymbolLandedToTriggerFreeSpin(GetAppropriateReelSet()) && _iTotalNumberOfFreeSpinsWon < 38)
				{
					AddRetriggerBonusToQueue(theQueue);
				}
			}

			// The payline count-up is queued on every spin, before the pay.
			AddPaylineCountUpBonusToQueue(theQueue);
		}

		protected override void AddPostPayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			// In the base game three or more bonus symbols queue, in this order, the intro screen,
			// the first falling-wild step, the free spins and the payout event.
			if ( !IsDoingFreeSpins )
			{
				if (IsBonusSymbolLandedToTriggerFreeSpin(GetAppropriateReelSet()))
				{
					AddFreeGameIntroBonusToQueue(theQueue);
					AddFreeGameFallingWildBonusToQueue(theQueue);

                    AddFreeSpinBonusToQueue( theQueue );
					AddFreeSpinPayoutEventToQueue(theQueue);
				}
			}
			else
			{
				// During free spins, no spins left queues the outro; otherwise the falling-wild
				// step runs before the next free spin.
				if ( m_iNumberOfFreeSpins == 0 )
					AddFreeGameOutroBonusToQueue(theQueue);
				else
					AddFreeGameFallingWildBonusToQueue(theQueue);
			}
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();

			// Free spins use reel set 1 and its frame.
			SetAppropriateReelSet(1);
			SetAppropriateReelFrame(1);
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();

			SetAppropriateReelSet(0);
			// Back on set 0, the won-spins total restarts for the next trigger.
			SetAppropriateReelFrame(0);

			_iTotalNumberOfFreeSpinsWon = 0;
		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			base.AddFreeSpinWinInfoToRelevantPaylineList(line);
			// The base set's winning lines are replaced by one line carrying the free game total
			// as text.
			pListReelSets.At(0).ClearWinningLines();

			line.text = "Free Game Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(line.creditsWon, true, bShouldTruncateFont, false, 1, ShowAsCash);
			pListReelSets.At(0).AddWinningLine(line);
		}

		public override void StartStoryboardMusic(float fFadeInTime)
		{
			base.StartStoryboardMusic(fFadeInTime);

			// Spin music plays only in the base game; FadeOutIntro is given 500 ms.
			if (!IsDoingFreeSpins)
			{
				_assetMap_ButterflyFairy.samples_ReelSpinMusic[_iCurrentReelSpinTrack].Play();

				FadeOutIntro(500f);
			}
		}
		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			base.StopStoryboardMusic(fFadeOutTime);

			// The track moves on only when the current one was playing, so spins with no music
			// keep the same index; after track 2 it wraps to 0.
			if (_assetMap_ButterflyFairy.samples_ReelSpinMusic[_iCurrentReelSpinTrack] != null && 
				_assetMap_ButterflyFairy.samples_ReelSpinMusic[_iCurrentReelSpinTrack].IsPlaying(0))
			{
				_assetMap_ButterflyFairy.samples_ReelSpinMusic[_iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime);
				_iCurrentReelSpinTrack++;

				if (_iCurrentReelSpinTrack == 3)
				{
					_iCurrentReelSpinTrack = 0;
				}
			}
		}


		public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
		{
			// Two passes after the base sort: the first moves bigger wins ahead of each
			// specific-symbol line, and the second orders equal wins by payline index.
			pList_Lines = base.ResortWinningLines(pList_Lines);

			Int32 i_Count_OuterLoop = 0;
			Int32 i_Count_InnerLoop = 0;
			Int64 i_Query_InnerLoop = 0;
			Int64 i_Query_OuterLoop = 0;

			//need to place all scatter types towards the front of the array
			for (i_Count_OuterLoop = 0; i_Count_OuterLoop < pList_Lines.Size(); i_Count_OuterLoop++)
			{
				// Only specific-symbol lines are compared; a later line with more credits is
				// inserted at the outer index and its old copy, now one further on, is removed.
				// For [S 10, A 50] this gives [A 50, S 10, A 50] and then [A 50, S 10].
				if (pList_Lines.At(i_Count_OuterLoop).winningLineType != WinningLineTypes.SPECIFIC_SYMBOLS)
					continue;

				for (i_Count_InnerLoop = (i_Count_OuterLoop + 1); i_Count_InnerLoop < pList_Lines.Size(); i_Count_InnerLoop++)
				{
					if (pList_Lines.At(i_Count_OuterLoop).creditsWon < pList_Lines.At(i_Count_InnerLoop).creditsWon)
					{
						pList_Lines.Insert(i_Count_OuterLoop, pList_Lines[i_Count_InnerLoop]);
						pList_Lines.RemoveAt(i_Count_InnerLoop + 1);
					}
				}
			}

			
			//then do a loop to similarly sort things....
			//bubble sort just makes them lexographically in place
			for (i_Count_OuterLoop = 0; i_Count_OuterLoop < pList_Lines.Size(); i_Count_OuterLoop++)
			{
				i_Query_OuterLoop = pList_Lines.At(i_Count_OuterLoop).creditsWon;

				for (i_Count_InnerLoop = (i_Count_OuterLoop + 1); i_Count_InnerLoop < pList_Lines.Size(); i_Count_InnerLoop++)
				{
					i_Query_InnerLoop = pList_Lines.At(i_Count_InnerLoop).creditsWon;

					//are the credits won amounts the same?
					//Are there winning symbol types?
					//Is the payline index geq
					//then we have two wins in the wrong order.....so swap them
					if( ( i_Query_OuterLoop == i_Query_InnerLoop ) &&
						( pList_Lines.At( i_Count_OuterLoop ).winningSymbolTypes.Count > 0 ) &&
						( pList_Lines.At( i_Count_InnerLoop ).winningSymbolTypes.Count > 0 ) &&
						( pList_Lines.At( i_Count_OuterLoop ).paylineIndex > pList_Lines.At( i_Count_InnerLoop ).paylineIndex ) )
					{
						pList_Lines.Insert(i_Count_OuterLoop, pList_Lines[i_Count_InnerLoop]);
						pList_Lines.RemoveAt(i_Count_InnerLoop + 1);
					}
				}
			}

			return pList_Lines;
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();

			// Bonus animations left from the landing run are cleared before the win display
			// starts.
			StopAndClearBonusSymbolAnimation();

			Int32 i_Count_Index = 0;
			Int64 i64_CurrentLongest = -1;
			Int64 i64_LineBeingChecked = -1;
			Int32 i_PaytableThresholdValue = 0;
			Int32 i_SymbolTypeIndex = -1;

			Int64 i64_TotalCreditWon = 0;

			WinningLineInfo _winningLine_Longest = null;

			// The lines found here are also what the payline count-up bonus draws.
			_winningLines_CurrentWinningLinesList = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

			if (!IsDoingFreeSpins)
			{
				// Finds the line with the most credits (strict less-than, so the first of equal
				// lines wins) and totals all credits.
				for (i_Count_Index = 0; i_Count_Index < _winningLines_CurrentWinningLinesList.Count; i_Count_Index++)
				{
					i64_LineBeingChecked = _winningLines_CurrentWinningLinesList[i_Count_Index].creditsWon;

					if (i64_CurrentLongest < i64_LineBeingChecked)
					{
						i64_CurrentLongest = i64_LineBeingChecked;
						_winningLine_Longest = _winningLines_CurrentWinningLinesList[i_Count_Index];
					}

					i64_TotalCreditWon += i64_LineBeingChecked;
				}

				if (_winningLine_Longest != null)
				{
					// The celebration level comes from the total win against the total bet; the
					// picture pay is for the symbol of the biggest line.
					i_PaytableThresholdValue = (((pSlotCelebrationManager as ButterflyFairySlotCelebrations).GetPayoutThresholdValue(GetTotalBetAmount(false), i64_TotalCreditWon)));
					i_SymbolTypeIndex = GetPicturePayIndexForHighestWinningSymbol(_winningLine_Longest.GetWinningHydraSymbol().GetIndex());

					StartPicturePayAnimation(i_PaytableThresholdValue, i_SymbolTypeIndex);
				}
			}

			//cheat
			_iCheatFindSymbolType = -1;
			_iCheatFindMysterySymbolType = -1;

			CheatRefreshButtons();
			
			// The reel 3 landing sound is faded over 500 ms at the end of every spin.
			_assetMap_ButterflyFairy.samples_BonusSymbolLandingSound[(int)GameReelID.REEL_ID_3].SetFadeOut(500f);
		}


		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);

			SlotEventShowWinningLine event_QueryType = e as SlotEventShowWinningLine;
			WinningLineInfo pWinningLine = event_QueryType.winningLines.At(event_QueryType.currentShowingIndex);

			// Each shown line restarts its symbol animations and flashes the payline renderer's
			// sprite.
			PlayPayAnimation(pWinningLine, GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller);
		}

		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			// The picture pay and all symbol animations stop together when line cycling ends.
			StopPicturePayAnimation();
			StopAndClearPayAnimations();
		}

		/// <summary>
		/// Every bonus and free-spin transition here takes no time; the game's own banners handle
		/// the change.
		/// </summary>
		public override float GetTransitionIntoFreeSpinsFadeDuration()	{ return 0; }
		protected override float GetTransitionOutOfBonusRoundDuration() { return 0; }
		protected override float GetTransitionOutOfFreeSpinModeDuration() { return 0; }
		protected override float GetTransitionOutOfFreeSpinsFadeDuration() { return 0; }

		protected override void HandleDraggingReels(PhantomPoint mousePos)
		{
			base.HandleDraggingReels(mousePos);

			// Dragging the reels cancels any running pay animation.
			StopAndClearPayAnimations();
		}

		private void AddFreeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// The starting free-spin count comes from the math model for the number of bonus
			// symbols landed on this spin.
			int freeSpinsToAdd = (mathModel as ButterflyFairyMathModel).GetNumberOfInitialFreeSpins(_iNumberOfFreeSpinSymbolsLanded);

			BonusInformation bonus_QueryQueue = new BonusInformation();	// note thrashing
			bonus_QueryQueue.bHideHUDItems = false;
			bonus_QueryQueue.bNeedsToShowPaylineInfo = true;
			bonus_QueryQueue.bNeedToShowTriggeredText = true;
			bonus_QueryQueue.eTaskType = BonusRoundTasks.FREE_SPINS;	// add bonus round
			bonus_QueryQueue.iUniqueID = BK_FREE_SPINS;					// add bonus round
			bonus_QueryQueue.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			bonus_QueryQueue.fTimeToShowTriggered = 0;
			bonus_QueryQueue.fTimeToTransitionOutOf = 0;
			bonus_QueryQueue.m_bUsePayoutTaskQueue = true;
			bonus_QueryQueue.iFreeSpinCount = freeSpinsToAdd;

			// The won total adds up across retriggers; the played count restarts so the banner
			// shows 0.
			_iTotalNumberOfFreeSpinsWon += freeSpinsToAdd;
			_iTotalNumberOfFreeSpinsPlayed = 0;
			_sprite_FreeGameTopBannerGamePlayedCount.SetText(_iTotalNumberOfFreeSpinsPlayed.ToString());

			// Replaces the default line with one listing every visible bonus symbol.
			bonus_QueryQueue.line = GetWinningLineForBonus(GetAppropriateReelSet(), (int)ButterflyFairySlotSymbols.Bonus);

			AddBonusToQueue(bonus_QueryQueue, theQueue);
		}

        private void AddFreeSpinPayoutEventToQueue( PhantomArrayList<BonusInformation> theQueue )
        {
            // All three payout flags are off, so this queued payout adds no payline, scatter or
            // bonus-only payout event.
            BonusInformation bonus_QueryQueue = new BonusInformation();	// note thrashing
			bonus_QueryQueue.eTaskType = BonusRoundTasks.PAYOUT;	// add bonus round
			bonus_QueryQueue.bAddPaylinePayoutsEvent = false;
			bonus_QueryQueue.bAddScatterPayoutsEvent = false;
			bonus_QueryQueue.bAddBonusOnlyPayoutEvent = false;
            AddBonusToQueue( bonus_QueryQueue, theQueue );
        }

		private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonus_QueryQueue = new BonusInformation();	// note thrashing
			bonus_QueryQueue.bHideHUDItems = false;
			bonus_QueryQueue.bNeedsToShowPaylineInfo = false;
			bonus_QueryQueue.bNeedToShowTriggeredText = true;
			bonus_QueryQueue.eTaskType = BonusRoundTasks.BONUS;	// add bonus round
			bonus_QueryQueue.iUniqueID = BK_FS_RETRIGGER;					// add bonus round
			bonus_QueryQueue.fTimeToShowTriggered = 500;
			bonus_QueryQueue.fTimeToTransitionOutOf = 0;
			bonus_QueryQueue.m_bUsePayoutTaskQueue = false;
			bonus_QueryQueue.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			// The extra spins are added when the bonus is queued, not when its animation runs, so
			// the counts are already up to date while the banner shows.
			int i_FreeSpinsRetriggered = mathModel.GetNumberOfRetriggerFreeSpins(_iNumberOfFreeSpinSymbolsLanded);

			AdjustNumberOfFreeSpins(i_FreeSpinsRetriggered, true);

			_iTotalNumberOfFreeSpinsWon += i_FreeSpinsRetriggered;
			
			AddBonusToQueue(bonus_QueryQueue, theQueue);
		}



		///////////////////////////////////////////////////////
		//	BONUS_ROUND_INIT								///
		//////////////////////////////////////////////////////
		public override void InitBonus()
		{
			base.InitBonus();

			// BK_FREE_SPINS has no case here and falls through to default.
			switch (GetCurrentBonusID())
			{
				case BK_FS_RETRIGGER:
					InitFreeSpinRetrigger();
					break;

				case BK_PAYLINE_COUNT_UP:
					InitPayLineCountUp();
					break;

				case BK_FREE_GAME_INTRO:
					InitFreeGameIntro();
					break;

				case BK_FREE_GAME_OUTRO:
					InitFreeGameOutro();
					break;

				case BK_FREE_GAME_FALLINGWILD:
					InitFreeGameFallingWild();
					break;
					
				default:
					break;
			}
		}		

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			// Game layers keep updating while a bonus runs so the reels and banners stay live
			// under it.
			UpdateGameLayers();

			switch (GetCurrentBonusID())
			{
				case BK_FS_RETRIGGER:
					UpdateFSRetrigger();
					break;

				case BK_PAYLINE_COUNT_UP:
					UpdatePaylineCountUp();
					break;

				case BK_FREE_GAME_INTRO:
					UpdateFreeGameIntro();
					break;

				case BK_FREE_GAME_OUTRO:
					UpdateFreeGameOutro();
					break;

				case BK_FREE_GAME_FALLINGWILD:
					UpdateFreeGameFallingWild();
					break;

				default:
					break;
			}
		}

		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}

		private void InitFreeSpinRetrigger()
		{
			// The dash text is fixed; the spins actually added come from the math model in
			// AddRetriggerBonusToQueue.
			SlotEventDispatcher.Broadcast(new SlotEventSetDashText("You Won 5 Extra Spins"));
			
			// State 1 starts the retrigger sequence in UpdateFSRetrigger.
			_iRetriggerBonusState = 1;
		}

		private void UpdateFSRetrigger()
		{
			float f_Now = PhantomUtil.PhantomGetTimeMS();

			Int32 i_Count_Reel = 0;
			Int32 i_Count_SymbolIndex = 0;
			HydraSymbol symbol_Query;

			// Steps only when the timer's queued waits are done: state 1 shows the banner for 3000
			// ms, state 2 shows the bonus line and animations for 2000 ms, and state 3 tidies up
			// and hands back through CheckPayoutStatus.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				switch (_iRetriggerBonusState)
				{
					case 1:
						EndPaylineCycling();
						_sprite_FreeGameRetriggerBanner.SetFadeLevel(1);
						_iRetriggerBonusState = 2;
						_sprite_DummyTimer.QueueDummyAction(f_Now, 3000);
						break;

					case 2:
						_sprite_FreeGameRetriggerBanner.SetFadeLevel(0);
						GetAppropriateReelSet().GetPaylineRenderer().CreatePayline(GetWinningLineForBonus(GetAppropriateReelSet(), (int)ButterflyFairySlotSymbols.Bonus));

						for (i_Count_Reel = 0; i_Count_Reel < 5; i_Count_Reel++)
						{
							// Rows are scanned from 1 to the visible count, the same range
							// GetWinningLineForBonus uses; only the first bonus found on each reel
							// is animated.
							for (i_Count_SymbolIndex = 1; i_Count_SymbolIndex <= GetAppropriateReelSet().GetNumberOfVisibleRowsForReel(i_Count_Reel); i_Count_SymbolIndex++)
							{
								symbol_Query = GetAppropriateReelSet().GetHydraSymbolImage(i_Count_Reel, i_Count_SymbolIndex);

								if (symbol_Query.GetIndex() == (int)ButterflyFairySlotSymbols.Bonus)
								{
									symbol_Query.pSprite_Controller.SetFadeLevel(0);
									_sprites_BonusSymbolAnimation[GetAppropraiteReelSetId()][i_Count_Reel].SetMidPosition(symbol_Query.GetMidPosition());
									_sprites_BonusSymbolAnimation[GetAppropraiteReelSetId()][i_Count_Reel].SetFadeLevel(1);
									_sprites_BonusSymbolAnimation[GetAppropraiteReelSetId()][i_Count_Reel].StartAnimation();

									_hydraSymbols_BonusSymbolList.Add(symbol_Query);

									break;
								}
							}
						}

						_iRetriggerBonusState = 3;
						_sprite_DummyTimer.QueueDummyAction(f_Now, 2000);
						break;

					case 3:
						GetAppropriateReelSet().ClearWinningLines();
						// State 0 leaves UpdateFSRetrigger idle until the next retrigger.
						_iRetriggerBonusState = 0;
						CheckPayoutStatus();
						break;

					default:
						break;
				}
			}

		}


		private void AddPaylineCountUpBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonus_QueryQueue = new BonusInformation();	// note thrashing
			bonus_QueryQueue.bHideHUDItems = false;
			bonus_QueryQueue.bNeedsToShowPaylineInfo = false;
			bonus_QueryQueue.bNeedToShowTriggeredText = false;
			bonus_QueryQueue.eTaskType = BonusRoundTasks.BONUS;	// add bonus round
			bonus_QueryQueue.iUniqueID = BK_PAYLINE_COUNT_UP;					// add bonus round
			bonus_QueryQueue.fTimeToShowTriggered = 0;
			bonus_QueryQueue.fTimeToTransitionOutOf = 0;
			bonus_QueryQueue.m_bUsePayoutTaskQueue = false;
			bonus_QueryQueue.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(bonus_QueryQueue, theQueue);
		}

		private void InitPayLineCountUp()
		{
			_iShownCurrentWinningLineCount = 0;

			// With no winning lines no wait is queued, so the first update goes straight to the
			// else branch and finishes the bonus.
			_iCurrentWinningLineCount = _winningLines_CurrentWinningLinesList.Count;

			if (_iCurrentWinningLineCount > 0)
			{
				// Lines are drawn without payboxes while counting up; UpdatePaylineCountUp turns
				// payboxes back on and lines off when done.
				GetAppropriateReelSet().GetPaylineRenderer().SetDisplayPaylines(true);
				GetAppropriateReelSet().GetPaylineRenderer().SetDisplayPayboxes(false);

				_sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 400);
			}
		}

		private void UpdatePaylineCountUp()
		{
			if (_sprite_DummyTimer.ActionsComplete())
			{
				// One line is drawn every 30 ms with a click, and the last one is held for 500 ms;
				// four lines take 400 plus 3 times 30 plus 500, about 990 ms.
				if (_iShownCurrentWinningLineCount < _iCurrentWinningLineCount)
				{
					GetAppropriateReelSet().GetPaylineRenderer().CreatePayline(_winningLines_CurrentWinningLinesList[_iShownCurrentWinningLineCount]);

					_iShownCurrentWinningLineCount++;
					_assetMap_ButterflyFairy.sample_PaylineCountUp.Play();

					if (_iShownCurrentWinningLineCount == _iCurrentWinningLineCount)
					{
						_sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 500);
					}
					else
					{
						_sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 30);
					}
				}
				else
				{
					GetAppropriateReelSet().GetPaylineRenderer().SetDisplayPayboxes(true);
					GetAppropriateReelSet().GetPaylineRenderer().SetDisplayPaylines(false);
					CheckPayoutStatus();
				}
			}
		}


	
		private void AddFreeGameIntroBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonus_QueryQueue = new BonusInformation();	// note thrashing
			bonus_QueryQueue.bHideHUDItems = false;
			bonus_QueryQueue.bNeedsToShowPaylineInfo = false;
			bonus_QueryQueue.bNeedToShowTriggeredText = false;
			bonus_QueryQueue.eTaskType = BonusRoundTasks.BONUS;	// add bonus round
			bonus_QueryQueue.iUniqueID = BK_FREE_GAME_INTRO;					// add bonus round
			bonus_QueryQueue.fTimeToShowTriggered = 500;
			bonus_QueryQueue.fTimeToTransitionOutOf = 0;
			bonus_QueryQueue.m_bUsePayoutTaskQueue = false;
			bonus_QueryQueue.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(bonus_QueryQueue, theQueue);
		}

		private void InitFreeGameIntro()
		{
			float f_QueryTime = PhantomUtil.PhantomGetTimeMS();

			// Any line cycling from the trigger spin stops before the intro shows.
			EndPaylineCycling();

			_sprite_FreeGameTopBannerBonusWinText.SetText(string.Empty);
			// The top banner's win text and wild count are cleared for the new free-spin session.
			_accum_FreeGameAddedWild.Reset();

			// The intro fades in over 500 ms; the count and press-to-start appear at once when
			// that fade ends.
			_sprite_FreeGameIntro.QueueFade(f_QueryTime, 0, 1, 500);
			f_QueryTime += 500;

			_sprite_FreeGameIntroRewardedCount.QueueFade(f_QueryTime, 0, 1, 0);
			_sprite_FreeGameIntroPressToStartAnimation.QueueFade(f_QueryTime, 0, 1, 0);
			_sprite_FreeGameIntroPressToStartAnimation.QueueStartAnimation(f_QueryTime);

			_assetMap_ButterflyFairy.sample_FreeGame_IntroBell.Play();
			pSlotCelebrationManager.StartFreeSpinMusic();

			SlotEventDispatcher.Broadcast(new SlotEventSetDashText("Winner!"));
			pSlotCelebrationManager.ResetWinAmount();

			// A zero-length wait placed at the end of the fade, so a press is only accepted after
			// the intro is fully shown.
			_sprite_DummyTimer.QueueDummyAction(f_QueryTime, 0);
		}

		private void UpdateFreeGameIntro()
		{
			float f_QueryTime = PhantomUtil.PhantomGetTimeMS();

			if (_sprite_DummyTimer.ActionsComplete())
			{
				// A mouse release or insta spins closes the intro; the fades run 500 ms and
				// CheckPayoutStatus moves on straight away.
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					_sprite_FreeGameIntro.QueueFade(f_QueryTime, 0, 0, 500);
					_sprite_FreeGameIntroRewardedCount.QueueFade(f_QueryTime, 0, 0, 500);
					_sprite_FreeGameIntroPressToStartAnimation.QueueFade(f_QueryTime, 0, 0, 500);
					_sprite_FreeGameIntroPressToStartAnimation.QueueStartAnimation(f_QueryTime + 500);

					_assetMap_ButterflyFairy.sample_FreeGame_PressToStartClick.Play();

					CheckPayoutStatus();
				}
			}
		}


		private void AddFreeGameOutroBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonus_QueryQueue = new BonusInformation();	// note thrashing
			bonus_QueryQueue.bHideHUDItems = false;
			bonus_QueryQueue.bNeedsToShowPaylineInfo = false;
			bonus_QueryQueue.bNeedToShowTriggeredText = false;
			bonus_QueryQueue.eTaskType = BonusRoundTasks.BONUS;	// add bonus round
			bonus_QueryQueue.iUniqueID = BK_FREE_GAME_OUTRO;					// add bonus round
			bonus_QueryQueue.fTimeToShowTriggered = 0;
			bonus_QueryQueue.fTimeToTransitionOutOf = 0;
			bonus_QueryQueue.m_bUsePayoutTaskQueue = false;
			bonus_QueryQueue.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(bonus_QueryQueue, theQueue);
		}

		private void InitFreeGameOutro()
		{
			float f_QueryTime = PhantomUtil.PhantomGetTimeMS();
			// The outro stays up for nine tenths of the game intro sample's length.
			float f_Duration = _assetMap_ButterflyFairy.sample_GameIntro.GetAssetDuration() * 0.9f;
			
			GetAppropriateReelSet().ClearWinningLines();
			EndPaylineCycling();

			pSlotCelebrationManager.StopFreeSpinMusic(500);

			// All outro changes start 1000 ms from now, after the free-spin music has begun its
			// 500 ms fade.
			f_QueryTime += 1000;
			_sprite_FreeGameTopBannerLoop.QueueFade(f_QueryTime, 1, 0, 0);
			_sprite_FreeGameTopBannerLoop.QueueStopAnimation(f_QueryTime);

			_sprite_FreeGameTopBannerOutro.QueueFade(f_QueryTime, 0, 1, 0);
			_sprite_FreeGameTopBannerOutro.QueueStartAnimation(f_QueryTime);

			_sprite_FreeGameTopBannerGamePlayedCount.QueueFade(f_QueryTime, 1, 0, 0);
			_sprite_FreeGameTopBannerWildAddedCount.QueueFade(f_QueryTime, 1, 0, 0);
			_sprite_FreeGameTopBannerBonusWinText.QueueFade(f_QueryTime, 1, 0, 0);
			
			_sprite_FreeGameOutro.QueueFade(f_QueryTime, 0, 1, 500);

			// The base-game banner comes back at the same moment the free-game banner's outro
			// starts.
			ToggleTopBannerAnimation(0, true, f_QueryTime);

			_sprite_DummyTimer.QueuePlaySound(f_QueryTime, _assetMap_ButterflyFairy.sample_FreeGameOutroBanner);

			_sprite_FreeGameOutroTallyFont.QueueFade(f_QueryTime + 300, 0, 1, 0);
			// The truncate flag is the same test as bShouldTruncateFont.
			string str_Query = HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			_sprite_FreeGameOutroTallyFont.SetText(str_Query);
			

			// The outro's wait starts at the shifted time, so the screen closes about 1000 ms plus
			// f_Duration after it opened.
			_sprite_DummyTimer.QueueDummyAction(f_QueryTime, f_Duration);
		}

		private void UpdateFreeGameOutro()
		{
			float f_QueryTime = PhantomUtil.PhantomGetTimeMS();

			// Once the wait ends, the outro and its tally fade out and the bonus hands back.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				_sprite_FreeGameOutro.QueueFade(f_QueryTime, 1, 0, 500);
				_sprite_FreeGameOutroTallyFont.QueueFade(f_QueryTime, 1, 0, 0);

				CheckPayoutStatus();
			}
		}


		private void AddFreeGameFallingWildBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonus_QueryQueue = new BonusInformation();	// note thrashing
			bonus_QueryQueue.bHideHUDItems = false;
			bonus_QueryQueue.bNeedsToShowPaylineInfo = false;
			bonus_QueryQueue.bNeedToShowTriggeredText = false;
			bonus_QueryQueue.eTaskType = BonusRoundTasks.BONUS;	// add bonus round
			bonus_QueryQueue.iUniqueID = BK_FREE_GAME_FALLINGWILD;					// add bonus round
			bonus_QueryQueue.fTimeToShowTriggered = 0;
			bonus_QueryQueue.fTimeToTransitionOutOf = 0;
			bonus_QueryQueue.m_bUsePayoutTaskQueue = false;
			bonus_QueryQueue.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(bonus_QueryQueue, theQueue);
		}

		private void InitFreeGameFallingWild()
		{
			float f_QueryTime = PhantomUtil.PhantomGetTimeMS();
			float f_Duration = 0;

			EndPaylineCycling();

			// On the first run, from the base game, the free frame is shown, the wild total is
			// reset, and the top banner intro plays for its full duration before the looping
			// banner and its counts fade in; later runs, between free spins, skip this.
			if (!IsDoingFreeSpins)
			{
				SetAppropriateReelFrame(1);
				_iTotalWildAdded = 0;

				_sprite_FreeGameTopBannerIntro.QueueFade(f_QueryTime, 0, 1, 0);
				_sprite_FreeGameTopBannerIntro.QueueStartAnimation(f_QueryTime);

				f_Duration = _sprite_FreeGameTopBannerIntro.GetAEComp().GetAnimationDuration();
				f_QueryTime += f_Duration;

				_sprite_FreeGameTopBannerIntro.QueueFade(f_QueryTime, 1, 0, 0);
				_sprite_FreeGameTopBannerIntro.QueueStopAnimation(f_QueryTime);

				_sprite_FreeGameTopBannerLoop.QueueFade(f_QueryTime, 0, 1, 0);
				_sprite_FreeGameTopBannerLoop.QueueStartAnimation(f_QueryTime);

				_sprite_FreeGameTopBannerGamePlayedCount.QueueFade(f_QueryTime, 0, 1, 200);
				_sprite_FreeGameTopBannerWildAddedCount.QueueFade(f_QueryTime, 0, 1, 200);
				_sprite_FreeGameTopBannerBonusWinText.QueueFade(f_QueryTime, 0, 1, 200);
				
				ToggleTopBannerAnimation(0, false, f_QueryTime);
			}

			// Every run starts at INTIAL, which shows the remaining-spins or good-luck banner.
			SetFreeGameFallingWildBonusState((int)FreeGameFallingWildBonusState.INTIAL);
		}

		private void UpdateFreeGameFallingWild()
		{

			// Each state waits for the timer and then moves on: INTIAL, ADD_WILD,
			// TURN_SYMBOLS_WILD, ANIMATIONS, CLEAN_UP, and CLEAN_UP hands back. With 30 added per
			// ADD_WILD, the sixteenth one takes the total to 480, and after that INTIAL goes
			// straight to CLEAN_UP.
			if (_sprite_DummyTimer.ActionsComplete())
			{
				switch (_iFreeGameFallingWildBonusSubState)
				{
					//initial state
					case (int)FreeGameFallingWildBonusState.INTIAL:
						//see if we have none left, or if we have more to give....
						if (_iTotalWildAdded >= 480)
						{
							SetFreeGameFallingWildBonusState((int)FreeGameFallingWildBonusState.CLEAN_UP);
						}
						else
							SetFreeGameFallingWildBonusState((int)FreeGameFallingWildBonusState.ADD_WILD);

						break;

					//add wild state
					case (int)FreeGameFallingWildBonusState.ADD_WILD:
						SetFreeGameFallingWildBonusState((int)FreeGameFallingWildBonusState.TURN_SYMBOLS_WILD);
						break;

					//turn symbols wild state
					case (int)FreeGameFallingWildBonusState.TURN_SYMBOLS_WILD:
						SetFreeGameFallingWildBonusState((int)FreeGameFallingWildBonusState.ANIMATIONS);
						break;

					//animation state
					case (int)FreeGameFallingWildBonusState.ANIMATIONS:
						SetFreeGameFallingWildBonusState((int)FreeGameFallingWildBonusState.CLEAN_UP);
						break;

					//clean up state
					case (int)FreeGameFallingWildBonusState.CLEAN_UP:
						CheckPayoutStatus();
						break;
				};
			}
		}



		private PhantomRect GetRectForReel(Int32 iSetID, Int32 iReelID)
		{
			// The set id is not used; both sets share the same reel rectangles, and any reel index
			// outside 0 to 4 gets an empty rectangle.
			switch (iReelID)
			{
				case 0:
					return _assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.Reel1);
				case 1:
					return _assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.Reel2);
				case 2:
					return _assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.Reel3);
				case 3:
					return _assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.Reel4);
				case 4:
					return _assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.Reel5);
				default:
					return new PhantomRect(0,0,0,0);
			}
		}


		private PhantomRect GetRectForAllReels(Int32 iSetID)
		{
			PhantomRect rect_Reel1 = GetRectForReel(iSetID, 0);
			PhantomRect rect_Reel5 = GetRectForReel(iSetID, 4);

			// The result starts at reel 1's corner and reaches reel 5's far edges; with reel 1 at
			// x 100, y 50 and reel 5 at x 500, width 90, y 50, height 300, the result is width 490
			// and height 300.
			PhantomPoint point_UL = new PhantomPoint(rect_Reel5.x + rect_Reel5.w, rect_Reel5.y + rect_Reel5.h);
			PhantomPoint point_LR = new PhantomPoint(rect_Reel1.x, rect_Reel1.y);

			PhantomRect ret_Query = new PhantomRect(rect_Reel1.x, rect_Reel1.y, point_UL.x - point_LR.x, point_UL.y - point_LR.y);

			return ret_Query;
		}

		private void SetAppropriateReelSet( Int32 iSetId )
		{
			Int32 i_Count = 0;

			// Exactly the matching set is active, visible and broadcasting; an id outside the list
			// turns every set off.
			for (i_Count = 0; i_Count < pListReelSets.Count; i_Count++)
			{
				if (i_Count == iSetId)
				{
					pListReelSets.At(i_Count).SetIsActive(true);
					pListReelSets.At(i_Count).SetIsVisible(true);
					pListReelSets.At(i_Count).SetDoBroadcastLineInfo(true);
				}
				else
				{
					pListReelSets.At(i_Count).SetIsActive(false);
					pListReelSets.At(i_Count).SetIsVisible(false);
					pListReelSets.At(i_Count).SetDoBroadcastLineInfo(false);
				}
			}
		}

		private void SetAppropriateReelFrame(Int32 iSetId)
		{
			// Set 0 shows the base frame and any other id shows the free frame.
			if( iSetId == 0 )
			{
				_sprite_BaseGameReelFrame.SetFadeLevel(1);
				_sprite_FreeGameReelFrame.SetFadeLevel(0);
			}
			else
			{
				_sprite_FreeGameReelFrame.SetFadeLevel( 1 );
				_sprite_BaseGameReelFrame.SetFadeLevel( 0 );
			}
		}

		private bool IsBonusSymbolLandedToTriggerFreeSpin(HydraReelSet reelSet_QuerySet)
		{
			int i_Count_W = 0;
			int i_Query_Symbol = 0;

			// Adds the bonus count of all five reels; three or more anywhere on the screen count
			// as a trigger.
			for (i_Count_W = 0; i_Count_W < 5; i_Count_W++)
			{
				i_Query_Symbol += reelSet_QuerySet.GetReel(i_Count_W).GetSymbolCountOnReel((int)ButterflyFairySlotSymbols.Bonus, true);
			}

			return (i_Query_Symbol >= 3);
		}

		private HydraReelSet GetAppropriateReelSet()
		{
			return pListReelSets.At(GetAppropraiteReelSetId());
		}

		private int GetAppropraiteReelSetId()
		{
			// Chosen only by IsDoingFreeSpins, so during the base-game part of the first
			// falling-wild bonus this is still set 0.
			if (IsDoingFreeSpins)
				return 1;
			
			return 0;
		}

		private WinningLineInfo GetWinningLineForBonus(HydraReelSet pSet, int iSymbolType)
		{
			PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			HydraSymbol query_Symbol = null;
			int i_Count_Row;
			int i_Count_Reels;

			WinningLineInfo queryWinningLine = new WinningLineInfo();
			queryWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			for (i_Count_Reels = 0; i_Count_Reels < pSet.GetNumberOfReels(); i_Count_Reels++)
			{
				// Rows 1 to the visible count are read; every symbol of the wanted type is added,
				// and the line's winning symbol ends up being the last one found.
				for (i_Count_Row = 1; i_Count_Row < pSet.GetNumberOfVisibleRowsForReel(i_Count_Reels) + 1; i_Count_Row++)
				{
					query_Symbol = pSet.GetHydraSymbolImage(i_Count_Reels, i_Count_Row);

					if (query_Symbol.GetIndex() == iSymbolType)
					{
						queryWinningLine.SetWinningHydraSymbol(query_Symbol);
						symbolsInPayline.Add(query_Symbol);
					}
				}
			}

			queryWinningLine.winningSymbolCount = symbolsInPayline.Size();
			queryWinningLine.SetSymbolsInPayline(symbolsInPayline);
			queryWinningLine.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.0f, 1.0f);

			return queryWinningLine;
		}


		private int GetPicturePayIndexForHighestWinningSymbol(int highestSymbolIndex)
		{
			Int32 i_PicturePayIndex = -1;

			// Bonus and the falling-wild symbol have no picture pay, so they map to -1, which
			// StartPicturePayAnimation ignores.
			switch(highestSymbolIndex)
			{
				case (Int32)ButterflyFairySlotSymbols.Wild:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.Wild;
					break;

				case (Int32)ButterflyFairySlotSymbols.OrangeFairy:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.Orange;
					break;

				case (Int32)ButterflyFairySlotSymbols.YellowFairy:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.Yellow;
					break;

				case (Int32)ButterflyFairySlotSymbols.GreenFairy:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.Green;
					break;

				case (Int32)ButterflyFairySlotSymbols.BlueFairy:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.Blue;
					break;

				case (Int32)ButterflyFairySlotSymbols.PurpleFairy:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.Purple;
					break;

				case (Int32)ButterflyFairySlotSymbols.SymbolA:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.Ace;
					break;

				case (Int32)ButterflyFairySlotSymbols.SymbolK:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.King;
					break;

				case (Int32)ButterflyFairySlotSymbols.SymbolQ:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.Queen;
					break;

				case (Int32)ButterflyFairySlotSymbols.SymbolJ:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.Jack;
					break;

				case (Int32)ButterflyFairySlotSymbols.SymbolTen:
					i_PicturePayIndex = (int)ButterflyFairyPicturePayAnims.Ten;
					break;
			}

			return i_PicturePayIndex;
		}

		private void StartPicturePayAnimation(int iCelebLevel, int iPicturePayIndex)
		{
			float f_Duration = 0;

			// Plays only at celebration level 1 or higher and for a mapped symbol; the base banner
			// is hidden and the picture pay starts at the time the toggle returns, which is now
			// since its duration is 0.
			if (iCelebLevel >= 1 && iPicturePayIndex != -1)
			{
				f_Duration = ToggleTopBannerAnimation(0, false, PhantomUtil.PhantomGetTimeMS());
				_sprite_CurrentPicturePayAnim = _sprites_PicturePayAnim[iPicturePayIndex];
				_sprite_CurrentPicturePayAnim.QueueFade(f_Duration, 0, 1, 0);
				_sprite_CurrentPicturePayAnim.QueueStartAnimation(f_Duration);

				switch (iPicturePayIndex)
				{
					case (int)ButterflyFairyPicturePayAnims.Yellow:
						_sprite_CurrentPicturePayParticle = _sprite_PicturePayYellowFairyParticle;
						break;

					case (int)ButterflyFairyPicturePayAnims.Purple:
						_sprite_CurrentPicturePayParticle = _sprite_PicturePayPurpleFairyParticle;
						break;

					case (int)ButterflyFairyPicturePayAnims.Wild:
						_sprite_CurrentPicturePayParticle = _sprite_PicturePayWildLogoParticle;
						break;

					default:
						_sprite_CurrentPicturePayParticle = null;
						break;
				}

				if (_sprite_CurrentPicturePayParticle != null)
				{
					_sprite_CurrentPicturePayParticle.SetFadeLevel(1);
					_sprite_CurrentPicturePayParticle.StartAnimation();
				}


				// Wild, the five fairies and the low-pay symbols each have their own sound.
				switch (iPicturePayIndex)
				{
					case (int)ButterflyFairyPicturePayAnims.Wild:
						_assetMap_ButterflyFairy.sample_PicturePay_WildSym.Play();
						break;

					case (int)ButterflyFairyPicturePayAnims.Orange:
					case (int)ButterflyFairyPicturePayAnims.Yellow:
					case (int)ButterflyFairyPicturePayAnims.Green:
					case (int)ButterflyFairyPicturePayAnims.Blue:
					case (int)ButterflyFairyPicturePayAnims.Purple:
						_assetMap_ButterflyFairy.sample_PicturePay_LadySym.Play();
						break;

					default:
						_assetMap_ButterflyFairy.sample_PicturePay_LowPaySym.Play();
						break;
				}
			}
		}

		private void StopPicturePayAnimation()
		{
			// Stopping the picture pay brings the base banner back; both pointers go back to null
			// so the update and render code skip them.
			if (_sprite_CurrentPicturePayAnim != null)
			{
				_sprite_CurrentPicturePayAnim.SetFadeLevel(0);
				_sprite_CurrentPicturePayAnim.StopAnimation();
				ToggleTopBannerAnimation(0, true, PhantomUtil.PhantomGetTimeMS());
				_sprite_CurrentPicturePayAnim = null;
			}

			if ( _sprite_CurrentPicturePayParticle != null )
			{
				_sprite_CurrentPicturePayParticle.SetFadeLevel(0);
				_sprite_CurrentPicturePayParticle.StopAnimation();
				_sprite_CurrentPicturePayParticle = null;
			}
		}

		private void SetFreeGameFallingWildBonusState(int iState)
		{
			float f_Query = PhantomUtil.PhantomGetTimeMS();
			int i_Count_Reel = 0;
			int i_Count_Inner = 0;
			float f_FallTime = 0;

			// The sub-state is stored before the per-state work, so RenderGameOverlay sees the new
			// state on the next frame.
			_iFreeGameFallingWildBonusSubState = iState;

			switch (iState)
			{
				//end case
				case (int)FreeGameFallingWildBonusState.CLEAN_UP:
					break;

				//intial
				case (int)FreeGameFallingWildBonusState.INTIAL:
					// On the last spin (played equals won minus 1) a good-luck banner shows;
					// otherwise the remaining count shows, for example won 10 and played 3 gives
					// 7. Either one shows for 2000 ms, then the backdrop fades over 200 ms and the
					// step waits 500 ms more.
					_sprite_FreeGameFallingWildBackground.SetFadeLevel(0.3f);

					if( _iTotalNumberOfFreeSpinsPlayed == ( _iTotalNumberOfFreeSpinsWon - 1 ) )
					{
						_sprite_FreeGameGoodLuckBanner.SetFadeLevel(1);
						f_Query += 2000;
						_sprite_FreeGameGoodLuckBanner.QueueFade( f_Query, 1, 0, 0 );
					}
					else
					{
						_sprite_FreeGameRemainingBanner.SetFadeLevel(1);
						_sprite_FreeGameRemainingText.SetFadeLevel(1);
						f_Query += 2000;
						_sprite_FreeGameRemainingBanner.QueueFade( f_Query, 1, 0, 0 );
						_sprite_FreeGameRemainingText.SetText((_iTotalNumberOfFreeSpinsWon - _iTotalNumberOfFreeSpinsPlayed).ToString());
						_sprite_FreeGameRemainingText.QueueFade(f_Query, 1, 0, 0);
					}

					_sprite_FreeGameFallingWildBackground.QueueFadeFromCurrent(f_Query, 0, 200);
                    _sprite_DummyTimer.QueueDummyAction(f_Query, 500f);
					break;

				//free game added wilded triggered
				case (int)FreeGameFallingWildBonusState.ADD_WILD:
					// On the first run free spins are not active yet, so reel set 1 and its frame
					// are switched on here, before the wilds fall onto them.
					if (!IsDoingFreeSpins)
					{
						CalibrateFreeSpins();
					}

					f_FallTime = _assetMap_ButterflyFairy.aeComp_FreeGameFallingWild.GetAnimationDuration();

					// The count-up of 30 on the banner starts 500 ms from now and takes 1500 ms.
					_iTotalWildAdded += 30;
					_accum_FreeGameAddedWild.Add(30, 1500f, f_Query + 500);

					_sprite_FreeGameFallingWildButterfly.QueueStartAnimation(f_Query);

					f_Query += 1200;

					_sprite_FreeGameWildAddedBanner.QueueFade(f_Query, 0, 1, 0);
					_sprite_FreeGameWildAddedBanner.QueueStartAnimation(f_Query);

					// Reels are staggered 200 ms apart: reel 0's particles start at +1200, its
					// wild falls at +1700 and lands after the fall duration; reel 4 starts at
					// +2000 and falls at +2500.
					for (i_Count_Reel = 0; i_Count_Reel < 5; i_Count_Reel++)
					{
						_sprites_FreeGameFallingWildReelParticles[i_Count_Reel].QueueStartAnimation(f_Query);
						_sprites_FreeGameFallingWildsAnimation[i_Count_Reel].QueueFade(f_Query + 500, 0, 1, 0);
						_sprites_FreeGameFallingWildsAnimation[i_Count_Reel].QueueStartAnimation(f_Query + 500);
						_sprites_FreeGameFallingWildLandedParticles[i_Count_Reel].QueueStartAnimation(f_Query + 500 + f_FallTime);
						f_Query += 200;
					}

					_assetMap_ButterflyFairy.sample_FreeGame_FallingWild.Play();
					// After the loop the time is now plus 2200, and the step waits there for the
					// wild-added animation's duration.
					_sprite_DummyTimer.QueueDummyAction(f_Query, _assetMap_ButterflyFairy.aeComp_FreeGameWildAdded.GetAnimationDuration());
					break;

				//turn them wild
				case (int)FreeGameFallingWildBonusState.TURN_SYMBOLS_WILD:
					for (i_Count_Reel = 0; i_Count_Reel < 5; i_Count_Reel++)
					{
						// Rows 0 to 7 of all five reels on set 1 become the falling-wild symbol;
						// this state queues no wait, so the next update moves straight to
						// ANIMATIONS.
						for (i_Count_Inner = 0; i_Count_Inner < 8; i_Count_Inner++)
						{
							pListReelSets[1].SetSymbolType(i_Count_Reel, i_Count_Inner, (int)ButterflyFairySlotSymbols.WildOnBonusMorph);
						}
					}

					break;

				//turn off animations
				case (int)FreeGameFallingWildBonusState.ANIMATIONS:
					// The banner and the per-reel falling animations are faded out and stopped at
					// once.
					_sprite_FreeGameWildAddedBanner.QueueFade(f_Query, 1, 0, 0);
					_sprite_FreeGameWildAddedBanner.QueueStopAnimation(f_Query);

					for (i_Count_Reel = 0; i_Count_Reel < _sprites_FreeGameFallingWildsAnimation.Length; i_Count_Reel++)
					{
						_sprites_FreeGameFallingWildsAnimation[i_Count_Reel].QueueFade(f_Query, 1, 0, 0);
						_sprites_FreeGameFallingWildsAnimation[i_Count_Reel].QueueStopAnimation(f_Query);
					}

					break;
			}
		}

		private float ToggleTopBannerAnimation(int iReelSetId, bool bNeedToBeVisible, float fStartTime )
		{
			// Only reel set 0 has a banner to toggle; with duration 0 the fade is instant, and the
			// returned time equals fStartTime.
			float f_NeedVisible = (bNeedToBeVisible) ? (1) : (0);
			float f_Duration = 0;

			if (iReelSetId == 0)
			{
				_sprite_BaseGameTopBannerLoop.QueueFade(fStartTime, (1 - f_NeedVisible), f_NeedVisible, f_Duration);

				if (bNeedToBeVisible)
					_sprite_BaseGameTopBannerLoop.QueueStartAnimation(fStartTime);
				else
					_sprite_BaseGameTopBannerLoop.QueueStopAnimation(fStartTime);
			}

			return fStartTime + f_Duration;
		}


		private void PlayPayAnimation(WinningLineInfo pWinningLineInfo, PhantomSprite pSprite_PaylineRender)
		{
			Int32 i_Query = 0;
			Int32 i_Count = 0;
			Int32 i_Count_Row = -1;
			Int32 i_PayIndex = -1;
			HydraSymbol pHydraSymbol_Winning = null;
			HydraReelSet pSet;
			PhantomSprite pSprite_PayAnim = null;
			float f_FlashDuration = 500;
			// Two flashes, each a show and a hide, so four 500 ms steps.
			int i_PayLineRenderCycles = 2 * 2;

			int i_Counter;

			float f_Start = PhantomUtil.PhantomGetTimeMS();

			// Animations from the previously shown line are cleared first, so only this line's
			// symbols animate.
			StopAndClearPayAnimations();

			for (i_Count = 0; i_Count < pListReelSets.Size(); i_Count++)
			{
				pSet = GetReelSet(i_Count);

				if (pSet.GetIsActive())
				{
					for (i_Query = 0; i_Query < pWinningLineInfo.winningSymbolCount; i_Query++)
					{
						pHydraSymbol_Winning = pWinningLineInfo.GetSymbolsInPayline().At(i_Query);

						// The symbol's reel index is used as the index into the per-reel arrays; a
						// reel of -1 is skipped.
						i_Count_Row = pHydraSymbol_Winning.SymbolPosition.reel;
						i_PayIndex = pHydraSymbol_Winning.GetIndex();

						if (i_Count_Row == -1)
							continue;

					
						switch (i_PayIndex)
						{
							// Base wilds always use set 0's art and the falling-wild symbol always
							// uses set 1's.
							case (Int32)ButterflyFairySlotSymbols.Wild:
								pSprite_PayAnim = _sprites_WildSymbolAnimation[0][i_Count_Row];
								break;

							case (Int32)ButterflyFairySlotSymbols.OrangeFairy:
								pSprite_PayAnim = _sprites_OrangeFairySymbolAnimation[GetAppropraiteReelSetId()][i_Count_Row];
								break;

							case (Int32)ButterflyFairySlotSymbols.YellowFairy:
								pSprite_PayAnim = _sprites_YellowFairySymbolAnimation[GetAppropraiteReelSetId()][i_Count_Row];
								break;

							case (Int32)ButterflyFairySlotSymbols.GreenFairy:
								pSprite_PayAnim = _sprites_GreenFairySymbolAnimation[GetAppropraiteReelSetId()][i_Count_Row];
								break;

							case (Int32)ButterflyFairySlotSymbols.BlueFairy:
								pSprite_PayAnim = _sprites_BlueFairySymbolAnimation[GetAppropraiteReelSetId()][i_Count_Row];
								break;

							case (Int32)ButterflyFairySlotSymbols.PurpleFairy:
								pSprite_PayAnim = _sprites_PurpleFairySymbolAnimation[GetAppropraiteReelSetId()][i_Count_Row];
								break;

							case (Int32)ButterflyFairySlotSymbols.SymbolA:
							case (Int32)ButterflyFairySlotSymbols.SymbolK:
							case (Int32)ButterflyFairySlotSymbols.SymbolQ:
							case (Int32)ButterflyFairySlotSymbols.SymbolJ:
							case (Int32)ButterflyFairySlotSymbols.SymbolTen:
								// Low-pay symbols have no animation; they are listed so
								// RenderSymbolOverlayLayer draws them again above the payline.
								pSprite_PayAnim = null;
								_hydraSymbols_SymbolInPaylineList.Add(pHydraSymbol_Winning);
								break;

							case (Int32)ButterflyFairySlotSymbols.WildOnBonusMorph:
								pSprite_PayAnim = _sprites_WildSymbolAnimation[1][i_Count_Row];
								break;

							case (Int32)ButterflyFairySlotSymbols.Bonus:
								pSprite_PayAnim = _sprites_BonusSymbolAnimation[GetAppropraiteReelSetId()][i_Count_Row];
								// The bonus symbol's own image is hidden under its animation and
								// restored later by StopAndClearBonusSymbolAnimation.
								pHydraSymbol_Winning.pSprite_Controller.SetFadeLevel(0);
								_hydraSymbols_BonusSymbolList.Add(pHydraSymbol_Winning);
								break;
						};

						if (pSprite_PayAnim != null)
						{
							if (i_PayIndex == (Int32)ButterflyFairySlotSymbols.Bonus || i_PayIndex == (Int32)ButterflyFairySlotSymbols.Wild)
							{
								// Bonus and wild animations run at 60 fps on reel set 1 and 30 fps
								// on set 0.
								if (i_Count == 1)
								{
									pSprite_PayAnim.GetAEComp().SetFrameRate(60);
								}
								else
								{
									pSprite_PayAnim.GetAEComp().SetFrameRate(30);
								}
							}

							pSprite_PayAnim.SetMidPosition(pHydraSymbol_Winning.GetMidPosition());
							pSprite_PayAnim.SetFadeLevel(1);
							pSprite_PayAnim.StartAnimation();

							// Bonus animations are not added to the payline list because
							// StopAndClearBonusSymbolAnimation handles them.
							if (i_PayIndex != (Int32)ButterflyFairySlotSymbols.Bonus)
								_sprites_PaylineAnimSpritesList.Add(pSprite_PayAnim);
						}
					}

					// Do flash.

					for ( i_Counter = 0; i_Counter < i_PayLineRenderCycles; i_Counter++ )
					{
						// The renderer is shown at start, hidden at +500, shown at +1000 and
						// hidden at +1500; each fade is instant.
						if ( i_Counter % 2 == 0 )
						{
							pSprite_PaylineRender.QueueFadeFromCurrent( f_Start, 1, 0 );
						}
						else
						{
							pSprite_PaylineRender.QueueFadeFromCurrent( f_Start, 0, 0 );
						}
						 
						f_Start = f_Start + f_FlashDuration;
					}
				}
			}
		}

		private void StopAndClearPayAnimations()
		{
			Int32 i_Count = 0;
			
			// Clears bonus animations too, then the payline ones.
			StopAndClearBonusSymbolAnimation();

			for (i_Count = 0; i_Count < _sprites_PaylineAnimSpritesList.Count; i_Count++)
			{
				_sprites_PaylineAnimSpritesList[i_Count].SetFadeLevel(0);
				_sprites_PaylineAnimSpritesList[i_Count].StopAnimation();
			}

			_sprites_PaylineAnimSpritesList.Clear();
			_hydraSymbols_SymbolInPaylineList.Clear();

			// Drops any flash still queued and shows the payline renderer again.
			GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller.ClearActionsQueue();
			GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller.SetFadeLevel(1);
		}

		private void StopAndClearBonusSymbolAnimation()
		{
			Int32 i_Count_Set = 0;
			Int32 i_Count_Reel = 0;

			// Both sets are cleared because a bonus animation from either set may still be
			// running.
			for ( i_Count_Set = 0; i_Count_Set < 2; i_Count_Set++ )
			{
				for ( i_Count_Reel = 0; i_Count_Reel < 5; i_Count_Reel++)
				{
					if( _sprites_BonusSymbolAnimation[i_Count_Set][i_Count_Reel] != null )
					{
						_sprites_BonusSymbolAnimation[i_Count_Set][i_Count_Reel].SetFadeLevel(0);
						_sprites_BonusSymbolAnimation[i_Count_Set][i_Count_Reel].StopAnimation();
					}
				}
			}

			for (i_Count_Set = 0; i_Count_Set < _hydraSymbols_BonusSymbolList.Count; i_Count_Set++)
			{
				_hydraSymbols_BonusSymbolList[i_Count_Set].pSprite_Controller.SetFadeLevel(1);
			}

			_hydraSymbols_BonusSymbolList.Clear();
		}

		public PhantomSprite GetSymbolAnimation(int iSymbolId, int iSetId = 0)
		{
			PhantomSprite sprite_Query = null;
			PhantomSprite sprite_Particle = null;

			AnimatingAEComposition comp_Query = null;

			switch (iSymbolId)
			{
				// Each fairy and the bonus clone their composition and particles so every returned
				// sprite animates on its own; the two wild cases pass the asset map's composition
				// without a clone.
				case (int)ButterflyFairySlotSymbols.Wild:
					sprite_Query = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComps_WildSymbolAnimation[iSetId], default(PhantomPoint), 1);
					break;

				case (int)ButterflyFairySlotSymbols.OrangeFairy:
					sprite_Query = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComps_OrangeFairySymbolAnimation[iSetId].Clone(), default(PhantomPoint), 1);

					sprite_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ButterflyFairy.particles_OrangeFairySymbolParticle[iSetId].Clone(),
																				default(PhantomPoint),
																				1,
																				true,
																				true);
					sprite_Query.GetAEComp().ReplaceLayerWithPhantomSprite(1, sprite_Particle, false);

					break;

				case (int)ButterflyFairySlotSymbols.YellowFairy:
					sprite_Query = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComps_YellowFairySymbolAnimation[iSetId].Clone(), default(PhantomPoint), 1);

					sprite_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ButterflyFairy.particles_YellowFairySymbolParticle[iSetId].Clone(),
																				default(PhantomPoint),
																				1,
																				true,
																				true);
					sprite_Query.GetAEComp().ReplaceLayerWithPhantomSprite(1, sprite_Particle, false);

					break;

				case (int)ButterflyFairySlotSymbols.GreenFairy:
					sprite_Query = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComps_GreenFairySymbolAnimation[iSetId].Clone(), default(PhantomPoint), 1);

					sprite_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ButterflyFairy.particles_GreenFairySymbolBackgroundParticle[iSetId].Clone(),
																				default(PhantomPoint),
																				1,
																				true,
																				true);
					sprite_Query.GetAEComp().ReplaceLayerWithPhantomSprite(1, sprite_Particle, false);

					sprite_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ButterflyFairy.particles_GreenFairySymbolParticle[iSetId].Clone(),
																				default(PhantomPoint),
																				1,
																				true,
																				true);
					sprite_Query.GetAEComp().ReplaceLayerWithPhantomSprite(6, sprite_Particle, false);

					break;

				case (int)ButterflyFairySlotSymbols.BlueFairy:
					sprite_Query = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComps_BlueFairySymbolAnimation[iSetId].Clone(), default(PhantomPoint), 1);

					sprite_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ButterflyFairy.particles_BlueFairySymbolParticle[iSetId].Clone(),
																				default(PhantomPoint),
																				1,
																				true,
																				true);
					sprite_Query.GetAEComp().ReplaceLayerWithPhantomSprite(1, sprite_Particle, false);

					break;

				case (int)ButterflyFairySlotSymbols.PurpleFairy:
					sprite_Query = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComps_PurpleFairySymbolAnimation[iSetId].Clone(), default(PhantomPoint), 1);

					sprite_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ButterflyFairy.particles_PurpleFairySymbolParticle[iSetId].Clone(),
																				default(PhantomPoint),
																				1,
																				true,
																				true);
					sprite_Query.GetAEComp().ReplaceLayerWithPhantomSprite(7, sprite_Particle, false);

					break;

				case (int)ButterflyFairySlotSymbols.WildOnBonusMorph:
					sprite_Query = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComps_WildSymbolAnimation[1], default(PhantomPoint), 1);
					break;

				case (int)ButterflyFairySlotSymbols.Bonus:
					sprite_Query = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_ButterflyFairy.aeComps_BonusSymbolAnimation[iSetId].Clone(), default(PhantomPoint), 1);

					comp_Query = sprite_Query.GetAEComp();

					sprite_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ButterflyFairy.particles_BaseGameBonusSymbolFlowerParticle[iSetId].Clone(),
						default(PhantomPoint),
						1,
						true,
						true);
					comp_Query.ReplaceLayerWithPhantomSprite(2, sprite_Particle, false);

					sprite_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_ButterflyFairy.particles_BaseGameBonusSymbolButterflyParticle[iSetId].Clone(),
						default(PhantomPoint),
						1,
						true,
						true);
					comp_Query.ReplaceLayerWithPhantomSprite(4, sprite_Particle, false);

					break;
			}


			// Fairy animations are clipped to a symbol rectangle; bonus and both wilds are left
			// unclipped.
			if (iSymbolId != (int)ButterflyFairySlotSymbols.Bonus && iSymbolId != (int)ButterflyFairySlotSymbols.Wild && iSymbolId != (int)ButterflyFairySlotSymbols.WildOnBonusMorph)
			{
				PhantomRect clipRect = _assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.GameSymbol);
				sprite_Query.GetAEComp().CreateRelativeClipRect(clipRect);
			}

			return sprite_Query;
		}

		//////////////////
		//	UPDATE		//
		/////////////////

		public override void UpdateReelPlateLayer()
		{
			// Every reel plate sprite is updated each frame whether or not it is visible; the
			// picture-pay pointers are skipped while null.
			base.UpdateReelPlateLayer();

			_sprite_BaseGameTopBannerLoop.Update();
			_sprite_FreeGameTopBannerLoop.Update();

			if(_sprite_CurrentPicturePayAnim != null)
				_sprite_CurrentPicturePayAnim.Update();

			if (_sprite_CurrentPicturePayParticle != null)
				_sprite_CurrentPicturePayParticle.Update();

			_sprite_FreeGameTopBannerIntro.Update();
			_sprite_FreeGameTopBannerOutro.Update();
			_sprite_FreeGameTopBannerGamePlayedCount.Update();
			_sprite_FreeGameTopBannerWildAddedCount.Update();
			_sprite_FreeGameTopBannerBonusWinText.Update();
			_accum_FreeGameAddedWild.Update();

			_sprite_TopScreenFrame.Update();
			_sprite_FreeGameReelFrame.Update();
			_sprite_BaseGameReelFrame.Update();
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();

			// The dummy timer is advanced here in every frame, so the bonus waits it queues keep
			// running.
			_sprite_DummyTimer.Update();
		}

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();

			Int32 i_Count = 0;

			// All intro, outro, falling-wild and retrigger sprites are updated each frame; hidden
			// ones are simply faded to 0.
			_sprite_FreeGameIntro.Update();
			_sprite_FreeGameIntroRewardedCount.Update();
			_sprite_FreeGameIntroPressToStartAnimation.Update();
			_sprite_FreeGameOutro.Update();
			_sprite_FreeGameOutroTallyFont.Update();

			for (i_Count = 0; i_Count < 5; i_Count++)
			{
				_sprites_FreeGameFallingWildReelParticles[i_Count].Update();
				_sprites_FreeGameFallingWildsAnimation[i_Count].Update();
				_sprites_FreeGameFallingWildLandedParticles[i_Count].Update();
			}

			_sprite_FreeGameFallingWildBackground.Update();
			_sprite_FreeGameRemainingBanner.Update();
			_sprite_FreeGameRemainingText.Update();
			_sprite_FreeGameGoodLuckBanner.Update();
			_sprite_FreeGameFallingWildButterfly.Update();
			_sprite_FreeGameWildAddedBanner.Update();

			_sprite_FreeGameRetriggerBanner.Update();
		}

		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();

			Int32 i_Count_First = 0;
			Int32 i_Count_Second = 0;

			// Only animations started by PlayPayAnimation, plus the non-null bonus slots, need
			// updating here.
			for (i_Count_First = 0; i_Count_First < _sprites_PaylineAnimSpritesList.Count; i_Count_First++)
			{
				_sprites_PaylineAnimSpritesList[i_Count_First].Update();
			}

			for (i_Count_First = 0; i_Count_First < 2; i_Count_First++)
			{
				for (i_Count_Second = 0; i_Count_Second < 5; i_Count_Second++)
				{
					if( _sprites_BonusSymbolAnimation[i_Count_First][i_Count_Second] != null )
						_sprites_BonusSymbolAnimation[i_Count_First][i_Count_Second].Update();
				}
			}
		}

		public override void UpdatePaylineLayer()
		{
			base.UpdatePaylineLayer();

			//transfer the sprite_controller over to the _paylineRenderer...
			GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller.Update();
			GetAppropriateReelSet().GetPaylineRenderer().UpdatePaylines();
		}

		//////////////////
		//	RENDER		//
		/////////////////

		public override void RenderReelPlateLayer()
		{
			// Drawn in this order, so later sprites cover earlier ones; the picture pay is clipped
			// along with the base banner and the free-game banner intro.
			base.RenderReelPlateLayer();
			
			_sprite_FreeGameTopBannerLoop.Draw();
			_sprite_FreeGameTopBannerOutro.Draw();

			//clip this off...
			DrawUtils.AddClipRect(_rect_PicturePayAnimation);
			
			_sprite_BaseGameTopBannerLoop.Draw();
			_sprite_FreeGameTopBannerIntro.Draw();

			if(_sprite_CurrentPicturePayAnim != null)
				_sprite_CurrentPicturePayAnim.Draw();

			if ( _sprite_CurrentPicturePayParticle != null )
				_sprite_CurrentPicturePayParticle.Draw();

			DrawUtils.RemoveLastClipRectAdded();

			_sprite_FreeGameTopBannerGamePlayedCount.Draw();
			_sprite_FreeGameTopBannerWildAddedCount.Draw();
			_sprite_FreeGameTopBannerBonusWinText.Draw();

			_sprite_TopScreenFrame.Draw();
			_sprite_BaseGameReelFrame.Draw();
			_sprite_FreeGameReelFrame.Draw();
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			Int32 i_Count = 0;
			Int32 i_QueryId = GetCurrentBonusID();
			
			// While wilds are being added or turned, the free reel frame is drawn a second time in
			// the overlay so it sits above the reels.
			switch ( i_QueryId )
			{
				case BK_FREE_GAME_FALLINGWILD:

					switch ( _iFreeGameFallingWildBonusSubState )
					{
						case (int) FreeGameFallingWildBonusState.ADD_WILD:
						case (int) FreeGameFallingWildBonusState.TURN_SYMBOLS_WILD:
							_sprite_FreeGameReelFrame.Draw();
							break;
					};
		
					break;

				default:
					break;
			}

			_sprite_FreeGameIntro.Draw();
			_sprite_FreeGameIntroRewardedCount.Draw();
			_sprite_FreeGameIntroPressToStartAnimation.Draw();
			_sprite_FreeGameOutro.Draw();
			_sprite_FreeGameOutroTallyFont.Draw();

			for (i_Count = 0; i_Count < 5; i_Count++)
			{
				_sprites_FreeGameFallingWildReelParticles[i_Count].Draw();
				_sprites_FreeGameFallingWildsAnimation[i_Count].Draw();
			}

			// Landed particles are kept inside the top-frame clip built in InitPhantomSprites.
			DrawUtils.AddClipRect(_rect_FallingWildParticleAnim);

			for (i_Count = 0; i_Count < 5; i_Count++)
			{
				_sprites_FreeGameFallingWildLandedParticles[i_Count].Draw();
			}

			DrawUtils.RemoveLastClipRectAdded();

			_sprite_FreeGameFallingWildBackground.Draw();
			_sprite_FreeGameRemainingBanner.Draw();
			_sprite_FreeGameRemainingText.Draw();
			_sprite_FreeGameGoodLuckBanner.Draw();
			_sprite_FreeGameFallingWildButterfly.Draw();
			_sprite_FreeGameWildAddedBanner.Draw();

			_sprite_FreeGameRetriggerBanner.Draw();
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			Int32 i_Count_PaylineAnims = 0;
			Int32 i_Count_SetId = 0;
			Int32 i_Count_Reel = 0;

			// Bonus animations are clipped to the reels plus a quarter symbol, then symbol
			// animations are drawn and low-pay symbols are redrawn on top.
			DrawUtils.AddClipRect(_rect_BonusSymbolAnimation);

			for (i_Count_SetId = 0; i_Count_SetId < 2; i_Count_SetId++)
			{
				for (i_Count_Reel = 0; i_Count_Reel < 5; i_Count_Reel++)
				{
					if( _sprites_BonusSymbolAnimation[i_Count_SetId][i_Count_Reel] != null )
						_sprites_BonusSymbolAnimation[i_Count_SetId][i_Count_Reel].Draw();
				}
			}

			DrawUtils.RemoveLastClipRectAdded();

			for (i_Count_PaylineAnims = 0; i_Count_PaylineAnims < _sprites_PaylineAnimSpritesList.Count; i_Count_PaylineAnims++)
			{
				_sprites_PaylineAnimSpritesList[i_Count_PaylineAnims].Draw();
			}

			for (i_Count_PaylineAnims = 0; i_Count_PaylineAnims < _hydraSymbols_SymbolInPaylineList.Count; i_Count_PaylineAnims++)
			{
				_hydraSymbols_SymbolInPaylineList[i_Count_PaylineAnims].Draw(_renderTransform_SymbolsInPayline);
			}
		}




		///////////////////////
		//	cheat window	///
		//////////////////////
		protected override void InitCheatWindow()
		{
			// Builds the free-spin cheat stops and adds three custom buttons whose indices are
			// kept for relabelling.
			base.InitCheatWindow();
			
			int i_Count_ReelSet = 0;
			int i_Count_Reel = 0;

			// For each set and reel, a random stop that lands a bonus at position 1, 2 or 3
			// (Random.Range with int bounds excludes the maximum).
			int[][][] stops = HydraUtil.CreateActiveReelStops(2, 5);

			for (i_Count_ReelSet = 0; i_Count_ReelSet < 2; i_Count_ReelSet++)
			{
				for (i_Count_Reel = 0; i_Count_Reel < 5; i_Count_Reel++)
				{
					stops[i_Count_ReelSet][i_Count_Reel][0] = pListReelSets.At(i_Count_ReelSet).GetReel(i_Count_Reel).GetRandomReelStopForDesiredLandingSymbolInPosition((int)ButterflyFairySlotSymbols.Bonus, UnityEngine.Random.Range(1, 4));
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(stops);

			pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins, true);
			pCheatWindow.AddCustomCheat("Find Symbol Stop", CheatFindSymbolStops, true);
			_iCheatFindSymbolButtonIndex = pCheatWindow.GetLastCustomButtonIndex();

			pCheatWindow.AddCustomCheat("Set Mystery Symbol", CheatMysterySymbol, true);
			_iCheatFindMysterySymbolButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
		}

		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			// While reels spin, the remaining spins drop to 0 so this spin is the last; when idle,
			// one spin is kept so the next one is the last.
			if (IsDoingFreeSpins)
			{
				if (AreAnyReelsSpinning())
				{
					SetNumberOfFreeSpins(0);
					_iTotalNumberOfFreeSpinsPlayed = _iTotalNumberOfFreeSpinsWon;
				}
				else
				{
					SetNumberOfFreeSpins(1);
					_iTotalNumberOfFreeSpinsPlayed = _iTotalNumberOfFreeSpinsWon - 1;
				}
			}
		}


		private void CheatFindSymbolStops(ButtonEvent e)
		{
			HydraReelSet pSet = GetAppropriateReelSet();

			Int32 i_Count = 0;
			Int32[][] i_Query = new Int32[pSet.GetNumberOfReels()][];

			// Each press moves to the next symbol 0 to 12 and sets every reel so that symbol lands
			// at position 3; the press after symbol 12 goes back to -1 and leaves the reels alone.
			_iCheatFindSymbolType++;

			if (_iCheatFindSymbolType >= 0 && _iCheatFindSymbolType < 13)
			{
				for (i_Count = 0; i_Count < i_Query.Length; i_Count++)
				{
					i_Query[i_Count] = new Int32[1];
				}

				for (i_Count = 0; i_Count < i_Query.Length; i_Count++)
				{
					i_Query[i_Count][0] = pSet.GetReel(i_Count).GetRandomReelStopForDesiredLandingSymbolInPosition(_iCheatFindSymbolStops[_iCheatFindSymbolType], 3);
					pSet.GetReel(i_Count).SetReelPosition(i_Query[i_Count][0]);
				}

				GetAppropriateReelSet().CheatAllReels(i_Query);
				GetAppropriateReelSet().SetReelsToCheat();
			}
			else
			{
				_iCheatFindSymbolType = -1;
			}

			CheatRefreshButtons();
		}

		private void CheatMysterySymbol(ButtonEvent e)
		{
			// Steps through replacement symbols 0 to 10 in the math model, then goes back to -1;
			// the label reuses the symbol name list.
			_iCheatFindMysterySymbolType++;

			if (_iCheatFindMysterySymbolType >= 0 && _iCheatFindMysterySymbolType < 11)
			{
				(mathModel as ButterflyFairyMathModel).CheatMysteryReplacementSymbol(_iCheatFindMysterySymbolType);
			}
			else
			{
				_iCheatFindMysterySymbolType = -1;
			}
			
			CheatRefreshButtons();
		}

		private void CheatRefreshButtons()
		{
			// An idle cheat (-1) shows its default text; otherwise it names the selected symbol.
			if (_iCheatFindSymbolType == -1)
				pCheatWindow.SetCheatText(_iCheatFindSymbolButtonIndex, "Find Symbol Stop");
			else
				pCheatWindow.SetCheatText(_iCheatFindSymbolButtonIndex, "Symbol: " + _strings_CheatFindSymbolTexts[_iCheatFindSymbolType]);

			if (_iCheatFindMysterySymbolType == -1)
				pCheatWindow.SetCheatText(_iCheatFindMysterySymbolButtonIndex, "Set Mystery Symbol");
			else
				pCheatWindow.SetCheatText(_iCheatFindMysterySymbolButtonIndex, "Mystery: " + _strings_CheatFindSymbolTexts[_iCheatFindMysterySymbolType]);
		}



		public override bool CollectablesEnabled()
		{
			// Collectables are turned on for this game.
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			// Values are passed to the collectables setup as given, one call per reel set.
			collectableInfo.SetReelSetInfo((int)CollectableBonusReelSet.BASE_GAME, 30, -1);
			collectableInfo.SetReelSetInfo((int)CollectableBonusReelSet.FREE_SPINS, 30, 100);
		}



		/**************************************/
		/*         Pay charts				  */
		/**************************************/

		// use the correct type for this slot
		protected override HydraPaychart GetNewHydraPaychart() 
		{
			// The on-demand paychart loads from the slot's paychart folder.
			return new HydraOnDemandPaychart( SlotInfo.PaychartFolderName );
		}
		// any other pay charts specific setup
		public override void InitPaycharts()
		{
			// The paychart draws inside the game's paychart rectangle; a null sound means the
			// default open sound is used.
			base.InitPaycharts();

			// on demand needs a rectangle to draw in
			m_pPaychartObject.SetPayglassDrawRect(_assetMap_ButterflyFairy.Coords.GetRect((int)VelranexButterflyFairyTaskCoords.Paychart));
			// optional audio pass in nulls to use default audio
			m_pPaychartObject.SetPaychartOpenSound( null);
		}

		public override void HandleShowPaycharts(SlotEvent e)
		{
			// Each paychart button plays the shared click after the base handler has run.
			base.HandleShowPaycharts(e);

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

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);

			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

	}
}
