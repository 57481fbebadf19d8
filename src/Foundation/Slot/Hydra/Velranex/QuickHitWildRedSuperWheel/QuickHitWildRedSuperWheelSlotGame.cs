/*
 * Runs a five-reel, three-row slot game with three reel sets: set 0 for the base game, set 1 for
 * multiplier free games and set 2 for wild free games. HandleReelLandedEvent counts super-wheel
 * symbols (index 9) and QuickHit symbols (index 8) as each reel stops. AddPrePayBonusRoundsToQueue
 * turns those counts and math-model draws into queued BonusInformation entries, and InitBonus and
 * UpdateBonus dispatch them by unique ID. Most Init methods queue timed actions on
 * _sprite_DummyTimer; the matching Update method polls ActionsComplete and then calls
 * CheckPayoutStatus to move on. _iBonusTriggeredBySuperWheel and _iCurrentRelsetInPlay carry the
 * chosen feature from the super-wheel trigger until InitTallyBonus resets them.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Facebook.Unity;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitWildRedSuperWheel
{
	/// <summary>
	/// Because these IL2CPP options drop null, bounds and divide-by-zero checks for this class,
	/// every index into the fixed-size sprite arrays (3, 4, 5 or 9 entries) has to stay in range.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitWildRedSuperWheelSlotGame : HydraReelSlotGame
	{
		#region contants
		/// <summary>
		/// All times in this class are in milliseconds, on the same clock as
		/// PhantomUtil.PhantomGetTimeMS. This 100 ms value serves as the gap between successive
		/// reel stops, as a fade length and as the free-spin music fade-out.
		/// </summary>
		private const float _REEL_STOP_DELAY = 100;
		private const float _FLOAT0 = 0.0f;
		private const float _FLOAT1 = 1.0f;
		private const float _FLOAT_HALF = 0.5f;
		private const float _HALF_SECOND = 500;
		private const float _ONE_SECOND = 1000;
		private const int _NUM_BONUS_SYM_REQUIRED_FOR_WHEEL_BONUS = 3;
		private const int _NUM_QH_SYM_REQUIRED_FOR_JACKPOT_BONUS = 3;
		/// <summary>
		/// Added to the next reel's stop delay when two super-wheel symbols have landed on reels 1
		/// and 2. It is also the base of the free-game wheel timelines.
		/// </summary>
		private const float _ANTICIPATION_DELAY = 2800f;
		/// <summary>
		/// Used in two ways: as the playback rate given to the super-wheel landing animation, and
		/// as a 30 ms delay before a flashed wheel-pointer layer is switched back on.
		/// </summary>
		private const float _FPS = 30f;
		/// <summary>
		/// The landing animation plays frames 0 to 25 and loops back to frame 10. If the bonus is
		/// not reached, ClearOverlaysAndSetSymbolTypes jumps to frame 25 and plays to frame 59
		/// once. Elsewhere the value 10 also serves as symbol index 10, coordinate rect 10 for reel
		/// 2, and the exclusive upper bound of the cheat wheel stops.
		/// </summary>
		private const int _SYM_SUPER_WHEEL_LANDING_LOOP_START_FRAME = 10;
		private const int _SYM_SUPER_WHEEL_LANDING_LOOP_END_FRAME = 25;
		private const int _SYM_SUPER_WHEEL_LANDING_LAST_FRAME = 59;

		/// <summary>
		/// Symbol indices into _symbols_Main. Index 0 is the plain wild, 8 is the QuickHit scatter,
		/// 9 is the super-wheel bonus symbol, and 10 is the wild-and-bonus symbol that the XPays
		/// bonus swaps in.
		/// </summary>
		private const int SYM_LEMON_NUM = 1;
		private const int SYM_CHERRIES_NUM = 2;
		private const int SYM_PLUM_NUM = 3;
		private const int SYM_GRAPE_NUM = 4;
		private const int SYM_WATERMELON_NUM = 5;
		private const int SYM_QUICKHIT_NUM = 8;
		private const int SYM_SUPER_WHEEL_NUM = 9;

		/// <summary>
		/// Bonus IDs. They serve as BonusInformation.iUniqueID and as the keys of the InitBonus and
		/// UpdateBonus switches. _iBonusTriggeredBySuperWheel holds 4, 6, 7 or 8 while a
		/// super-wheel feature is running, and -1 otherwise.
		/// </summary>
		private const int _BONUS_5_OF_A_KIND_NUM = 2;
		private const int _BONUS_BIG_WIN_NUM = 3;
		private const int _BONUS_QUICKHIT_NUM = 4;
		private const int _BONUS_SUPER_WHEEL_B_NUM = 5;
		private const int _BONUS_X_FREE_GAMES_NUM = 6;
		private const int _BONUS_WILD_FREE_GAMES_NUM = 7;
		private const int _BONUS_XPAYS_NUM = 8;
		private const int _BONUS_SUPER_WHEEL_FREE_GAME_TALLY_NUM = 9;
		#endregion contants



		#region vars

		/// <summary>
		/// Set to 1 by ResetSpinBasedVariables on each spin and replaced by the math model's
		/// multiplier in InitXPaysBonus. GetMultiplierForPayout returns it outside free spins.
		/// </summary>
		int _iBaseGamePayMultiplier;

		/// <summary>
		/// Spans from reel 0's left edge to reel 4's right edge. It serves as the clip rect for
		/// symbol overlays and as the size of the shadow over the reels.
		/// </summary>
		PhantomRect _rect_AllReels;
		PhantomPoint _point_Center;
		/// <summary>
		/// Each off-screen point lies 1.0 further along y than its on-screen partner. The wheel
		/// slide-in and slide-out moves run between these pairs.
		/// </summary>
		PhantomPoint _point_CenterOffScreen;
		PhantomPoint _point_Wheel;
		PhantomPoint _point_WheelOffScreen;

		QuickHitWildRedSuperWheelAssetMap _assetMap_QuickHitWildRedSuperWheel;

		PhantomSprite _sprite_BaseReelFrame;
		PhantomSprite _sprite_FSInfoTextBonus;
		PhantomSprite _sprite_TallyInfoText;
		PhantomSprite _sprite_CELBigWin;
		PhantomSprite _sprite_SuperWheelPressToSpin;
		PhantomSprite _sprite_FGWheelFrame;
		PhantomSprite _sprite_Shadow;
		PhantomSprite _sprite_ShadowOnReels;
		PhantomSprite _sprite_CEL5ofaKind;
		PhantomSprite _sprite_DummyTimer;
		PhantomSprite _sprite_Precog;

		/// <summary>
		/// Per-spin tallies built up by HandleReelLandedEvent and cleared in
		/// ResetSpinBasedVariables. The bonus-symbol tally minus one indexes the three super-wheel
		/// landing sprites. The QuickHit tally is replaced by the wheel's count in
		/// InitQuickHitBonus.
		/// </summary>
		int _iTotalNumBonusSymbolsLanded;
		int _iTotalNumQuickHitSymbolsLanded;

		// Bonus items
		HydraWheelv2 _hydraWheel_Inner;
		HydraWheelv2 _hydraWheel_Outer;
		PhantomSprite _sprite_InnerBonusPaysWheel;
		PhantomSprite _sprite_FG_WFGWheel1;
		PhantomSprite _sprite_InnerBonusFreeGameXWheel;
		PhantomSprite _sprite_InnerBonusQuickHitXWheel;
		PhantomSprite _sprite_OuterBonusWheel;
		PhantomSprite _sprite_FGWheelFramePointer;
		PhantomSprite _sprite_FGWheelFrameWedge;
		PhantomSprite _sprite_FGWheelShadowOuter;
		PhantomSprite _sprite_FGWheelShadowInner;
		PhantomSprite _sprite_FGFGXMultiplierWheel;
		PhantomSprite _sprite_FG_WFGWheelTwo;

		// free game wins
		PhantomSprite _sprite_X_FG_Continue;
		PhantomSprite _sprite_Wild_FG_Continue;
		PhantomSprite _sprite_Font_FGAwarded;

		PhantomSprite _sprite_QuickHitReelBackground;

		/// <summary>
		/// Four wild banners. DoPlayRepeatBet shows iWildsAdded / 5 of them, so awards of 5, 10, 15
		/// and 20 wilds use one to four banners.
		/// </summary>
		PhantomSprite[] _sprite_WildFGAwardedWilds; 
		PhantomSprite _sprite_FGTally;
		PhantomSprite _sprite_BonusAwardedInfoText;

		PhantomSprite[] _sprites_QHFeature_BlueParticle;
		PhantomSprite[] _sprites_QHFeature_Symbol_Landing;
		PhantomSprite[] _sprites_QHFeature_Symbol_Win;

		PhantomSprite _sprite_ParticleReelAnticipation;
		PhantomSprite _sprite_ReelAnticipationDimmer;
		PhantomSprite _sprite_QH_Jackpot;
		PhantomSprite _sprite_QH_Jackpot_Font;
		PhantomSprite _sprite_QH_Jackpot_NumberOfQH;

		PhantomSprite _sprite_INFOTXT_WFG_Tally;
		PhantomSprite _sprite_INFOTXT_WFG_TallyFont;

		PhantomSprite _sprite_INFOTXT_XFG_Tally;
		PhantomSprite _sprite_INFOTXT_XFG_TallyMultiplier;

		PhantomSprite _sprite_INFOTXT_QuickHit;
		PhantomSprite _sprite_INFOTXT_AllPays;

		PhantomSprite _sprite_WFGPreCongratsParticle;
		PhantomSprite _sprite_XFGPreCongratsParticle;

		PhantomSprite _sprite_OuterWheelLandingBurst;
		PhantomSprite _sprite_QH_InnerReelLandingFireWorks;
		PhantomSprite _sprite_OuterWheelPayoutBurst;
		PhantomSprite _sprite_BehindWheelParticles;
		PhantomSprite _sprite_FG_InnerWheel_Hit;
		PhantomSprite _sprite_WFG_WildsSparkleSplash;

		/// <summary>
		/// Rebuilt on each wild free spin in DoPlayRepeatBet. UpdateGameObjects updates it and
		/// RenderGameOverlay draws it, both in list order.
		/// </summary>
		List<PhantomSprite> _sprite_AwardedWildsList;

		CreditAccumulator _creditAccumulator_Tally;

		PhantomSprite[] _sprites_SuperWheelSymbolLandingAnim;
		PhantomSprite[] _sprites_SuperWheelSymbolTriggerAnim;
		PhantomSprite _sprite_WFGLandingWildsParticleAttaches;

		/// <summary>
		/// Set to 1 for multiplier free games or 2 for wild free games when the wheel picks a
		/// free-game feature. GetAppropriateReelSetID reads it only while free spins run.
		/// </summary>
		int _iCurrentRelsetInPlay;

		/// <summary>
		/// While this is true during free spins, UpdateGameObjects forces the inner wheel sprite to
		/// fade 0 on every frame. ShowAndSlideWheelsIn sets it to the opposite of its
		/// bShowInnerWheel argument, and HandleReelLandedEvent sets it to true.
		/// </summary>
		bool _bShouldHideInnerWheel;

		/// <summary>
		/// Running total of wilds added across one wild free-games session, reset in
		/// InitTallyBonus. The total divided by 5 selects which reel-strip table
		/// SetupUpgradedReelSet loads.
		/// </summary>
		int _iTotalAwardedWildsCount;
		float _fWildFGSpindelay;
		/// <summary>
		/// Holds back UpdateSpinningReelsState during wild free games until the delayed
		/// SpinActiveReelsWithTimer callback sets it.
		/// </summary>
		bool _bShouldStartSpin;
		bool _bIsStillShowingQHFeatureSprites;
		bool _bIsStillShowingQHCelebration;
		bool _bIsDoingXPayOuts;
		bool _bIsDoingPrecog;
		bool _bIsDoingQHCelebrations;

		float _fWFGAddedReelStartDelay;
		/// <summary>
		/// Step of whichever wheel bonus is running. The super wheel uses 0 to 5, wild free games
		/// use 0 and 1, and multiplier free games use 8 and 7.
		/// </summary>
		int _iCurrentWheelBonusState = -1;
		/// <summary>
		/// Target wedges drawn from the math model in AddPrePayBonusRoundsToQueue. They are used
		/// later, when UpdateSuperWheelBonus spins the outer wheel and SetupAndSpinInnerWheel picks
		/// and spins the inner wheel.
		/// </summary>
		int _iOuterWheelWedgeStop = -1;
		int _iInnerWheelWedgeStop = -1;
		/// <summary>
		/// Last wedge under the pointer. A change in value triggers a one-frame flash of the
		/// pointer layer.
		/// </summary>
		int _iCurrentOuterWheelEdgeID = -1;
		int _iCurrentInnerWheelEdgeID = -1;
		int _iBonusTriggeredBySuperWheel = -1;

		/// <summary>
		/// HydraTime timer handles. Each restart passes the previous handle back to StartTimer, and
		/// HandleFinishedPayout passes the two QuickHit handles to StopTimer.
		/// </summary>
		int _iTimerIDWildFSSpinReels = -1;
		int _iTimerIDFadeOutQHSprites = -1;
		int _iTimerIDFadeOutQHCelebrationSprites = -1;

		/// <summary>
		/// Reel-plate tints indexed by reel set ID: 0 base, 1 multiplier free games, 2 wild free
		/// games.
		/// </summary>
		PhantomColor[] colors_ReelsBackGround = new PhantomColor[3] 
		{
			new PhantomColor (1, 0, 0, 1),
			new PhantomColor (146f / 255f, 94f / 255f, 240f / 255f, 1),
			new PhantomColor (0, 114f / 255f, 188f / 255f, 1)
		};

		HydraInfotext _infoTexts_BaseGame;

		PaylineConfigData _paylineConfigData;
		HydraSymbol[] _symbols_Main;

		private const string _STR_OUTER_STOP_GAME1 = "QuickHit";
		private const string _STR_OUTER_STOP_GAME2 = "XPays";
		private const string STR_OUTER_STOP_GAME3 = "FreeGames";
		private const string _STR_OUTER_STOP_GAME4 = "WildGames";

		/// <summary>
		/// Cheat-window button indices, stored so the cheat handlers can relabel their own buttons.
		/// </summary>
		int _iCHEAT_OuterWheel;
		int _iCHEAT_InnerWheel;
		int _iCHEAT_FreeGamesMultiplier;
		int _iCHEAT_WildsAdded;

		/// <summary>
		/// Labels indexed by cheat wheel stop 0 to 9. They are used only for cheat button text.
		/// </summary>
		string[] _STR_FG_MULTIPLIER = new string[10] {"5x", "2x", "3x","2x", "3x", "5x", "3x","2x", "3x", "2x"};
		string[] _STR_WILDS_ADDED = new string[10] {"20 wilds", "5 wilds", "10 wilds","5 wilds", "15 wilds", "5 wilds", "10 wilds","5 wilds", "15 wilds", "5 wilds"};

		#endregion vars



		#region Monobehavior Functions
		public override void Awake ()
		{
			base.Awake ();
		}
		#endregion Monobehavior Functions
		#region iMachineGame methods
		/// <summary>
		/// Builds the game's asset map from the bundle under this exact key. A missing key makes
		/// the Dictionary indexer throw KeyNotFoundException, and every later Init method depends
		/// on this asset map.
		/// </summary>
		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);
			_assetMap_QuickHitWildRedSuperWheel = new QuickHitWildRedSuperWheelAssetMap (pLoadedBundles["QuickHitWildRedSuperWheel.unity3d"], stageWidth, stageHeight);
		}


		/// <summary>
		/// Width runs from reel 0's x to reel 4's right edge. For example, reel 0 at x 100 and reel
		/// 4 at x 900 with width 150 give a width of 950. Height is taken from reel 0 alone. This
		/// needs the asset map, so InitAssetBundles must run first.
		/// </summary>
		protected override void InitCoords ()
		{
			base.InitCoords ();
			PhantomRect rectA = GetRectForReel(0);
			PhantomRect rectB = GetRectForReel (4);
			_rect_AllReels = new PhantomRect (rectA.x, rectA.y, 
				rectB.x + rectB.w - rectA.x, rectA.h);
		}

		/// <summary>
		/// The dashboard top is the bottom edge (y + h) of coordinate rect 0.
		/// </summary>
		public override float GetYCoordForTheTopOfDashboard ()
		{
			float fResult = _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect(0).y;
			fResult += _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect(0).h;
			return fResult;
		}


		public override void InitPaycharts ()
		{
			base.InitPaycharts ();
			m_pPaychartObject.SetPayglassDrawRect (_assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (2));
			m_pPaychartObject.SetPaychartOpenSound (null);
		}

		/// <summary>
		/// Undoes HandleShowPaycharts: brings back the rotating info texts and reel-plate layers 8
		/// and 9.
		/// </summary>
		public override void HandleReturnToGamePaychart (SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play ();
			_infoTexts_BaseGame.SetEnabled (true);
			spriteReelPlate.GetAEComp ().SetLayerDisabled (8, false);
			spriteReelPlate.GetAEComp ().SetLayerDisabled (9, false);
		}

		public override void HandleNextPaychart (SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play ();
		}

		public override void HandlePreviousPaychart (SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play ();
		}

		public override void HandleShowPaycharts (SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play ();
			// Clear Info text.
			_infoTexts_BaseGame.SetEnabled (false);
			// Exclude unnecessary display stuff.
			spriteReelPlate.GetAEComp ().SetLayerDisabled (8, true);
			spriteReelPlate.GetAEComp ().SetLayerDisabled (9, true);
			// Closing the paychart does not bring back a QuickHit banner that was showing. Its
			// particles and layers are cleared here and the flag is dropped, matching what
			// ResetSpinBasedVariables does at the next spin.
			if (_bIsDoingQHCelebrations) {
				_sprite_INFOTXT_QuickHit.SetFadeLevel (0);
				_sprite_INFOTXT_QuickHit.GetAEComp ().GetLayer (0).GetReplacementSprite ().KillParticles ();
				DisableQuickHitInfoTextLayers ();
				_bIsDoingQHCelebrations = false;
			}
		}

		protected override HydraPaychart GetNewHydraPaychart ()
		{
			return new HydraOnDemandPaychart ("QuickHitWildRedSuperWheel");
		}


		/// <summary>
		/// Depends on InitAssetBundles and InitCoords having run, because it reads the asset map
		/// and _rect_AllReels. Most feature sprites are created at fade 0 or off screen and are
		/// only revealed by queued actions later.
		/// </summary>
		public override void InitPhantomSprites ()
		{
			
			base.InitPhantomSprites ();

			_sprite_DummyTimer = new PhantomSprite ();

			int i;
			_point_Center = _assetMap_QuickHitWildRedSuperWheel.Coords.GetNewRect (0).Center ();
			_point_CenterOffScreen = new PhantomPoint (_point_Center.x, _point_Center.y + 1.0f);
			_point_Wheel = _assetMap_QuickHitWildRedSuperWheel.Coords.GetNewRect (14).Center ();
			_point_WheelOffScreen = new PhantomPoint (_point_Wheel.x, _point_Wheel.y + 1.0f);

			// Layer 1 of the big-win composition becomes a particle sprite, and
			// UpdateBigWinCelebrationBonus later kills those particles through that layer.
			// Attached layers are set to animate together with the composition.
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_BigWin.ReplaceLayerWithPhantomSprite(1,
				PhantomSpriteFactory.CreateParticleSprite(_assetMap_QuickHitWildRedSuperWheel.part_BigWin_Initiate),
				false);
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_BigWin.SetAttachedLayersToAnimateSimultaneously (true);
			_sprite_CELBigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_BigWin, _point_Center);

			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_5ofaKind.SetAttachedLayersToAnimateSimultaneously (true);
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_5ofaKind.ReplaceLayerWithPhantomSprite(8,
				PhantomSpriteFactory.CreateParticleSprite(_assetMap_QuickHitWildRedSuperWheel.part_5ofaKind_Attach1),
				false);
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_5ofaKind.ReplaceLayerWithPhantomSprite(1,
				PhantomSpriteFactory.CreateParticleSprite(_assetMap_QuickHitWildRedSuperWheel.part_5ofaKind_Attach2),
				false);
			_sprite_CEL5ofaKind = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_5ofaKind, _point_Center);

			// The wheel frame, pointer and shadows start at the off-screen point, and
			// ShowAndSlideWheelsIn moves them to _point_Center. The wedge highlight starts centred
			// and is hidden by fade in InitSuperWheelBonus.
			_sprite_FGWheelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_WheelFrame, _point_CenterOffScreen);
			_sprite_FGWheelFramePointer = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_WheelFrame_Pointer, _point_CenterOffScreen);
			_sprite_FGWheelFrameWedge = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_WheelFrame_Wedge, _point_Center);
			_sprite_FGWheelShadowOuter = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_Wheel_Shadow, _point_CenterOffScreen);
			_sprite_FGWheelShadowInner = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_Wheel_ShadowInner, _point_CenterOffScreen);
			_sprite_SuperWheelPressToSpin = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_SuperWheel, _point_Center);
			_sprite_Shadow = PhantomSpriteFactory.CreateTextureSprite (assetMap_HydraBase.pTexture_coloredBox, _point_Center);
			_sprite_Shadow.SetDesiredDimensions (1, 1);
			// Centred on reel 2, the middle of five, and sized to all reels, so it dims the whole
			// reel area during QuickHit and precog sequences.
			_sprite_ShadowOnReels = PhantomSpriteFactory.CreateTextureSprite (assetMap_HydraBase.pTexture_coloredBox, GetRectForReel (2).Center ());
			_sprite_ShadowOnReels.SetDesiredDimensions (_rect_AllReels.w, _rect_AllReels.h);

			// The five inner-wheel faces all start off screen at the wheel point.
			// SetupAndSpinInnerWheel, SpinWheelToGetWilds or SpinWheelToGetPaylineMultiplier
			// attaches one of them to _hydraWheel_Inner as needed.
			_sprite_InnerBonusPaysWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_FGXPaysWheel, _point_WheelOffScreen);
			_sprite_FG_WFGWheel1 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_WFGWheel1, _point_WheelOffScreen);
			_sprite_InnerBonusFreeGameXWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_FGXWheel, _point_WheelOffScreen);
			_sprite_FGFGXMultiplierWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_FGXMultiplierWheel, _point_WheelOffScreen);
			_sprite_FG_WFGWheelTwo = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_WFGWheel2, _point_WheelOffScreen);
			_sprite_InnerBonusQuickHitXWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_QHWheel, _point_WheelOffScreen);
			_sprite_OuterBonusWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_OuterWheel, _point_WheelOffScreen);

			// The reel plate starts with the base-game colour group. Free-game bonuses switch it
			// to groups 1 and 2, and UpdateTallyBonus switches it back to 0.
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_BKG_ReelScreen, _point_Center, 1.0f);
			SetBackGroundAndReelsBackColors (spriteReelPlate, 0);
			_sprite_QuickHitReelBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_BKG_ReelScreen_FadeIn, _point_Center,0.0f);

			SetupAwardedWildsAEComps ();
			// This one font sprite is shared. It shows the awarded free-spin count at trigger time
			// (coordinate point 16) and the tally amount at the end (point 17) through
			// _creditAccumulator_Tally. The Init methods move it between the two points.
			_sprite_Font_FGAwarded = PhantomSpriteFactory.CreateFontSprite (_assetMap_QuickHitWildRedSuperWheel.font_TallyFont, 
				_assetMap_QuickHitWildRedSuperWheel.Coords.GetMidPoint (16), 0, string.Empty, _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (17).w);
			_creditAccumulator_Tally = new CreditAccumulator (_sprite_Font_FGAwarded);
			_creditAccumulator_Tally.ShowAsCash = ShowAsCash;
			_creditAccumulator_Tally.SetUsesAbbreviatedMoneyString (true);

			_sprite_BonusAwardedInfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_INFOTXT_SW_BonusAwarded, _point_Center);
			_sprite_BonusAwardedInfoText.GetAEComp ().ReplaceLayerWithPhantomSprite (0, PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_INFOTXT_Spray, _point_Center), false);
			_sprite_BonusAwardedInfoText.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);
			_sprite_FGTally = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_Congrats, _point_Center);
			_sprite_FGTally.GetAEComp ().ReplaceLayerWithPhantomSprite (0, PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_CEL_Congrats_Attach3, _point_Center), false);
			_sprite_FGTally.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);

			_sprite_X_FG_Continue = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_Congrats_FGX, _point_Center);
			_sprite_Wild_FG_Continue = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_Congrats_WFG, _point_Center);

			// Five blue particle sprites, one per reel column. MoveAndAnimateQuickHitSymbols sends
			// sprite i down reel i.
			_sprites_QHFeature_BlueParticle = new PhantomSprite[5];

			for (i=0; i<_sprites_QHFeature_BlueParticle.Length; i++) {
				_sprites_QHFeature_BlueParticle[i] = PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_QuickHitSymbol_Spray.Clone(), default(PhantomPoint), 0.0f);
			}

			// Nine landing and nine win sprites, one for each cell of the 3 by 3 block on reels 1
			// to 3. Each is cloned, so each can animate on its own.
			_sprites_QHFeature_Symbol_Landing = new PhantomSprite[9];
			_sprites_QHFeature_Symbol_Win = new PhantomSprite[_sprites_QHFeature_Symbol_Landing.Length];
			for (i=0; i<_sprites_QHFeature_Symbol_Win.Length; i++) {
				_sprites_QHFeature_Symbol_Landing[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_QuickHit_Land.Clone());
				_sprites_QHFeature_Symbol_Win[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aecomps_AnimationForBaseGameSymbols[SYM_QUICKHIT_NUM].Clone());
				_sprites_QHFeature_Symbol_Win [i].GetAEComp ().SetLoopFlag (true);
				_sprites_QHFeature_Symbol_Win[i].GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);

				// Each win sprite gets its own cloned, looping burst particle on layer 0, so
				// bursts on different cells do not share state.
				PhantomParticleSystem symWinBurstPaticle = _assetMap_QuickHitWildRedSuperWheel.part_QuickhitSymbol_Burst.Clone ();
				symWinBurstPaticle.SetLoopFlag (true);
				_sprites_QHFeature_Symbol_Win [i].GetAEComp ().ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateParticleSprite (symWinBurstPaticle), true);

			}

			_sprite_ParticleReelAnticipation = PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_Reel_Anticipation,
				GetRectForReel(3).Center(), 0.0f);
			_sprite_ReelAnticipationDimmer = PhantomSpriteFactory.CreateTextureSprite (assetMap_HydraBase.pTexture_coloredBox,
				GetRectForReel(3).Center ());
			_sprite_ReelAnticipationDimmer.SetDesiredDimensions (GetRectForReel(3).w, GetRectForReel(3).h);
			PhantomRect jackpotFontRect = _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect(18);
			_sprite_QH_Jackpot_Font = PhantomSpriteFactory.CreateFontSprite (_assetMap_QuickHitWildRedSuperWheel.font_JackpotFont,
				jackpotFontRect.Center(), 0.0f, string.Empty, jackpotFontRect.w);
			_sprite_QH_Jackpot_NumberOfQH = PhantomSpriteFactory.CreateFontSprite (_assetMap_QuickHitWildRedSuperWheel.font_TallyFont,
				new PhantomPoint(), 1.0f, string.Empty, 1.0f);
			// The jackpot composition reuses a clone of the first QuickHit win sprite on layer 3
			// and the count font on layer 4. HandleStartPayout writes the QuickHit count into that
			// font.
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_QuickHit_Jackpot.ReplaceLayerWithPhantomSprite (3, _sprites_QHFeature_Symbol_Win[0].Clone (), false);
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_QuickHit_Jackpot.ReplaceLayerWithPhantomSprite (0,
				PhantomSpriteFactory.CreateParticleSprite(_assetMap_QuickHitWildRedSuperWheel.part_CEL_QHJackpotTally), false);
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_QuickHit_Jackpot.ReplaceLayerWithPhantomSprite (4, _sprite_QH_Jackpot_NumberOfQH, false);
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_QuickHit_Jackpot.SetAttachedLayersToAnimateSimultaneously (true);

			_sprite_QH_Jackpot = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_QuickHit_Jackpot,
				_point_Center);

			_sprite_INFOTXT_WFG_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_INFOTXT_WFG_Tally,
				_point_Center);
			// The wild-tally font starts at "0" at half scale. SpinActiveReelsWithTimer updates it
			// with the running wild total.
			_sprite_INFOTXT_WFG_TallyFont = PhantomSpriteFactory.CreateFontSprite (_assetMap_QuickHitWildRedSuperWheel.font_TallyFont,
				_assetMap_QuickHitWildRedSuperWheel.Coords.GetMidPoint(19), 0.0f, "0");
			_sprite_INFOTXT_WFG_TallyFont.SetScale (.5f);
			_sprite_INFOTXT_XFG_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_INFOTXT_FGX_Tally,
				_point_Center);
			_sprite_INFOTXT_XFG_TallyMultiplier = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_INFOTXT_FGX_Numbers,
				_point_Center);

			// Three landing and three alarm sprites, one per super-wheel symbol needed for the
			// bonus. HandleReelLandedEvent indexes them by landed count minus one.
			_sprites_SuperWheelSymbolLandingAnim = new PhantomSprite[3];
			for (i = 0; i < _sprites_SuperWheelSymbolLandingAnim.Length; i++) {
				_sprites_SuperWheelSymbolLandingAnim [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_SuperWheel_Antic.Clone ());
			}
			_sprites_SuperWheelSymbolTriggerAnim = new PhantomSprite[3];
			for (i = 0; i < _sprites_SuperWheelSymbolTriggerAnim.Length; i++) {
				_sprites_SuperWheelSymbolTriggerAnim [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_SuperWheel_Alarm.Clone ());
			}

			_sprite_INFOTXT_QuickHit = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_INFOTXT_QuickHit, _point_Center);
			_sprite_INFOTXT_QuickHit.GetAEComp ().ReplaceLayerWithPhantomSprite (0, PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_INFOTXT_Spray, _point_Center), false);
			_sprite_INFOTXT_QuickHit.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);
			// No count layer is visible until SetQuickInfoTextWithAwarded enables the pair for the
			// awarded count. DisableXPaysInfotextsLayers does the same for the multiplier pairs
			// below.
			DisableQuickHitInfoTextLayers ();

			_sprite_INFOTXT_AllPays = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_INFOTXT_AllPays, _point_Center);
			_sprite_INFOTXT_AllPays.GetAEComp ().ReplaceLayerWithPhantomSprite (0, PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_INFOTXT_Spray, _point_Center), false);
			_sprite_INFOTXT_AllPays.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);
			DisableXPaysInfotextsLayers ();

			_sprite_Precog = PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_CEL_PreCog,
				_point_Center);

			_sprite_WFGPreCongratsParticle = PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_PreCongrats,
				_point_Center, 0.0f);
			_sprite_XFGPreCongratsParticle = PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_PreCongrats_Pink,
				_point_Center, 0.0f);
			_sprite_OuterWheelLandingBurst = PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_InitialWheelBurst,
				_point_Center);
			_sprite_QH_InnerReelLandingFireWorks = PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_MiniFireworks,
				_point_Center);
			_sprite_OuterWheelPayoutBurst = PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_SecondaryWheelBurst,
				_point_Center);
			_sprite_BehindWheelParticles = PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_BehindWheelParticles,
				_point_Center);
			_sprite_FG_InnerWheel_Hit = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_FG_InnerWheel_Hit,
				_point_Center);

			_sprite_WFG_WildsSparkleSplash = PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_SparkleSplash, _point_Center);
		}

		/// <summary>
		/// Called at setup, when the paychart opens, and in ResetSpinBasedVariables, so each
		/// QuickHit banner starts with no count layer showing.
		/// </summary>
		void DisableQuickHitInfoTextLayers ()
		{
			// Layers 3 to 12 are switched off, covering every layer SetQuickInfoTextWithAwarded
			// switches on.
			for (int i = 3; i <= 12; i++) {
				_sprite_INFOTXT_QuickHit.GetAEComp().SetLayerDisabled (i, true);
			}
		}

		/// <summary>
		/// Layers 0 and 1 of the shared template are disabled before it is cloned, so the four
		/// banner clones inherit that. The separate attachment clone then gets particles on layers
		/// 0 and 1 and has every other layer disabled, so it shows only the particles. Each banner
		/// is raised by a fifth of coordinate rect 13's y per index; for y 0.5 that puts them at
		/// the centre y, then 0.1, 0.2 and 0.3 less.
		/// </summary>
		void SetupAwardedWildsAEComps()
		{
			_sprite_AwardedWildsList = new List<PhantomSprite> ();
			_sprite_WildFGAwardedWilds = new PhantomSprite[4];
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_WildRed_5.SetAttachedLayersToAnimateSimultaneously (true);
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_WildRed_5.SetLayerDisabled (0, true);
			_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_WildRed_5.SetLayerDisabled (1, true);
			float yOffset = _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (13).y * .2f;
			for (int i = 0; i < 4; i++) {
				_sprite_WildFGAwardedWilds [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_WildRed_5.Clone(),
					new PhantomPoint (_point_Center.x, _point_Center.y - (yOffset * i)));
			}

			_sprite_WFGLandingWildsParticleAttaches = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComp_CEL_WildRed_5.Clone(),
				_point_Center);
			_sprite_WFGLandingWildsParticleAttaches.GetAEComp ().ReplaceLayerWithPhantomSprite (0,
				PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_WildRed5_Attach1), false);
			_sprite_WFGLandingWildsParticleAttaches.GetAEComp ().ReplaceLayerWithPhantomSprite (1,
				PhantomSpriteFactory.CreateParticleSprite (_assetMap_QuickHitWildRedSuperWheel.part_WildRed5_Attach2), false);
			for (int i = 0; i < _sprite_WFGLandingWildsParticleAttaches.GetAEComp().GetLayers().Length; i++) {
				if (i != 0 && i != 1) {
					_sprite_WFGLandingWildsParticleAttaches.GetAEComp ().SetLayerDisabled (i, true);
				}
			}
		}

		/// <summary>
		/// Valid IDs are 0 to 2, matching colors_ReelsBackGround. Case 0 shows layer group 12–24
		/// and hides groups 11–23 and 10–22. Case 1 shows group 11–23 and case 2 shows group 10–22,
		/// and both hide group 12–24. Layers 0 to 7 are then tinted with the colour for that set.
		/// </summary>
		void SetBackGroundAndReelsBackColors (PhantomSprite sprite_ReelPlate, int iReelID)
		{
			AnimatingAEComposition aeComp = sprite_ReelPlate.GetAEComp ();
			switch (iReelID) {
			case 0:
				aeComp.SetLayerDisabled (12, false);
				aeComp.SetLayerDisabled (15, false);
				aeComp.SetLayerDisabled (18, false);
				aeComp.SetLayerDisabled (21, false);
				aeComp.SetLayerDisabled (24, false);
				aeComp.SetLayerDisabled (11, true);
				aeComp.SetLayerDisabled (14, true);
				aeComp.SetLayerDisabled (17, true);
				aeComp.SetLayerDisabled (20, true);
				aeComp.SetLayerDisabled (23, true);
				aeComp.SetLayerDisabled (10, true);
				aeComp.SetLayerDisabled (13, true);
				aeComp.SetLayerDisabled (16, true);
				aeComp.SetLayerDisabled (19, true);
				aeComp.SetLayerDisabled (22, true);
				break;
			case 1:
				aeComp.SetLayerDisabled (12, true);
				aeComp.SetLayerDisabled (15, true);
				aeComp.SetLayerDisabled (18, true);
				aeComp.SetLayerDisabled (21, true);
				aeComp.SetLayerDisabled (24, true);
				aeComp.SetLayerDisabled (11, false);
				aeComp.SetLayerDisabled (14, false);
				aeComp.SetLayerDisabled (17, false);
				aeComp.SetLayerDisabled (20, false);
				aeComp.SetLayerDisabled (23, false);
				break;
			case 2:
				aeComp.SetLayerDisabled (12, true);
				aeComp.SetLayerDisabled (15, true);
				aeComp.SetLayerDisabled (18, true);
				aeComp.SetLayerDisabled (21, true);
				aeComp.SetLayerDisabled (24, true);
				aeComp.SetLayerDisabled (10, false);
				aeComp.SetLayerDisabled (13, false);
				aeComp.SetLayerDisabled (16, false);
				aeComp.SetLayerDisabled (19, false);
				aeComp.SetLayerDisabled (22, false);
				break;
			}
			aeComp.GetLayer (5).SetColorForLayer (colors_ReelsBackGround [iReelID]);
			aeComp.GetLayer (0).SetColorForLayer (colors_ReelsBackGround [iReelID]);
			aeComp.GetLayer (1).SetColorForLayer (colors_ReelsBackGround [iReelID]);
			aeComp.GetLayer (6).SetColorForLayer (colors_ReelsBackGround [iReelID]);
			aeComp.GetLayer (2).SetColorForLayer (colors_ReelsBackGround [iReelID]);
			aeComp.GetLayer (7).SetColorForLayer (colors_ReelsBackGround [iReelID]);
			aeComp.GetLayer (3).SetColorForLayer (colors_ReelsBackGround [iReelID]);
			aeComp.GetLayer (4).SetColorForLayer (colors_ReelsBackGround [iReelID]);
		}




		/// <summary>
		/// Builds symbols 0 to 10 at coordinate rect 13's size, with pays from the math model.
		/// Symbols 9 and 10 are unclipped within _rect_AllReels and get the stars animation before
		/// their base animation. QuickHit then gets a scatter pay table in place of its line pays.
		/// </summary>
		protected override void InitSymbolLists ()
		{
			base.InitSymbolLists ();

			int i;
			PhantomRect symRect = _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (13);
			_symbols_Main = new HydraSymbol[11];
			HydraSymbol sym;
			for (i = 0; i < 11; i++) {
				if (i == SYM_SUPER_WHEEL_NUM || i == _SYM_SUPER_WHEEL_LANDING_LOOP_START_FRAME) {
					sym = new HydraSymbolUnclipped (i, null, symRect.w, symRect.h, true, _rect_AllReels);
					sym.SetAECompAsSymbolAnimation (_assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_SuperWheel_Stars);
				} else {
					sym = new HydraSymbol (i, null, symRect.w, symRect.h);
				}
				sym.SetSymbolPay (mathModel.GetHydraSymbolPays(i));
				sym.SetAECompAsSymbolAnimation (_assetMap_QuickHitWildRedSuperWheel.aecomps_AnimationForBaseGameSymbols [i]);
				_symbols_Main [i] = sym;
			}
			// Entry i is the scatter pay for i + 1 QuickHits, so entry 4 holds
			// GetQuickHitScatterPay(5) and the table covers counts 1 to 9.
			int[] quickHitPayTable = new int[9];
			for (i = 0; i < quickHitPayTable.Length; i++) {
				quickHitPayTable [i] = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetQuickHitScatterPay (i + 1);
			}
			_symbols_Main[SYM_QUICKHIT_NUM].SetSymbolPay (quickHitPayTable);

			// Both methods index _symbols_Main, so they must run after it is filled.
			SetWildAndBonusSymbols ();
			SetAnyPaySymbols ();
		}

		public override bool DoesScatterIncludeFeatureBet (){
			return true;
		}

		/// <summary>
		/// Symbol 0 is wild only, symbol 9 is bonus only, symbol 10 is both bonus and wild, and
		/// symbol 8 is the scatter. SetWinningLinesForBonus and ShouldDoPrecog depend on these
		/// flags and indices.
		/// </summary>
		public void SetWildAndBonusSymbols()
		{
			_symbols_Main [0].SetWildBehavior (true);
			_symbols_Main [0].SetIsBonusSymbol (false);
			_symbols_Main [9].SetIsBonusSymbol (true);
			_symbols_Main [_SYM_SUPER_WHEEL_LANDING_LOOP_START_FRAME].SetIsBonusSymbol (true);
			_symbols_Main [_SYM_SUPER_WHEEL_LANDING_LOOP_START_FRAME].SetWildBehavior (true);
			_symbols_Main [SYM_QUICKHIT_NUM].SetIsScatterSymbol (true);
		}

		/// <summary>
		/// Two mixed-pay groups. Plum, cherries and lemon pay 10, 50 or 100 for mixed lines, and
		/// grape with watermelon pay 2, 5 or 25. Each table has five entries with the first two
		/// zero, so a mix only pays at three or more.
		/// </summary>
		public void SetAnyPaySymbols()
		{
			_symbols_Main [SYM_PLUM_NUM].SetAnySymbolPay (new int[] { 0,0,10,50,100});
			_symbols_Main [SYM_PLUM_NUM].AddAnyPaySymbol (SYM_CHERRIES_NUM);
			_symbols_Main [SYM_PLUM_NUM].AddAnyPaySymbol (SYM_LEMON_NUM);
			_symbols_Main [SYM_CHERRIES_NUM].SetAnySymbolPay (new int[] { 0,0,10,50,100});
			_symbols_Main [SYM_CHERRIES_NUM].AddAnyPaySymbol (SYM_PLUM_NUM);
			_symbols_Main [SYM_CHERRIES_NUM].AddAnyPaySymbol (SYM_LEMON_NUM);
			_symbols_Main [SYM_LEMON_NUM].SetAnySymbolPay (new int[] { 0,0,10,50,100});
			_symbols_Main [SYM_LEMON_NUM].AddAnyPaySymbol (SYM_PLUM_NUM);
			_symbols_Main [SYM_LEMON_NUM].AddAnyPaySymbol (SYM_CHERRIES_NUM);

			_symbols_Main [SYM_GRAPE_NUM].SetAnySymbolPay (new int[] { 0,0,2,5,25});
			_symbols_Main [SYM_GRAPE_NUM].AddAnyPaySymbol (SYM_WATERMELON_NUM);
			_symbols_Main [SYM_WATERMELON_NUM].SetAnySymbolPay (new int[] { 0,0,2,5,25});
			_symbols_Main [SYM_WATERMELON_NUM].AddAnyPaySymbol (SYM_GRAPE_NUM);
		}

		public override void InitPaylineRenderer ()
		{
			// Only the payline config is loaded here. GetPaylineRenderer builds a renderer for
			// each reel set when InitReelSet runs.
			_paylineConfigData = new PaylineConfigData (_assetMap_QuickHitWildRedSuperWheel.GetTextAssetData ("QuickHitWRSWPaylineConfig"));
		}

		/// <summary>
		/// The three reel sets differ only in the probabilities the math model gives for sets 0, 1
		/// and 2. InitReelSet picks the class and the stop behaviour.
		/// </summary>
		protected override void InitReelSets ()
		{
			base.InitReelSets ();
			InitReelSet (0, m_iBetPerLine, 
				_symbols_Main, 
				_paylineConfigData.GetPaylineShapes (),
				_paylineConfigData.GetPaylineColors (), 
				((QuickHitWildRedSuperWheelMathModel)mathModel).GetReelProbsForSet(0));
			InitReelSet (1, m_iBetPerLine, 
				_symbols_Main, 
				_paylineConfigData.GetPaylineShapes (),
				_paylineConfigData.GetPaylineColors (), 
				((QuickHitWildRedSuperWheelMathModel)mathModel).GetReelProbsForSet(1));
			InitReelSet (2, m_iBetPerLine, 
				_symbols_Main, 
				_paylineConfigData.GetPaylineShapes (),
				_paylineConfigData.GetPaylineColors (), 
				((QuickHitWildRedSuperWheelMathModel)mathModel).GetReelProbsForSet(2));
		}

		/// <summary>
		/// Reel sets are appended in ID order, so pListReelSets[n] is set n; SetupUpgradedReelSet
		/// relies on this when it casts entry 2. Set 2 uses the game's own reel-set class and reels
		/// that do not wind up. Each reel has 3 visible rows, and only set 0 starts active and
		/// visible.
		/// </summary>
		protected override void InitReelSet (int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			HydraReelSet reelSet;
			if (reelSetID == 2) {
				reelSet = new QuickHitWildRedSuperWheelReelSet (ShowAsCash);
			}
			else {
				reelSet = new HydraReelSet (ShowAsCash);
			}

			reelSet.AttachHandleReelLandedEventDelegate (HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.AttachPaylineShapes (paylines);
			reelSet.AttachPaylineColors (paylineColors);
			reelSet.AttachPaylineRenderer (GetPaylineRenderer ());
			reelSet.SetReelSetID (reelSetID);
			reelSet.SetBetPerLine (betPerLine);
			reelSet.SetPaylinesBetCount (m_iPaylinesBetCount);
			reelSet.SetUseConstantPaylineCycleRate (false);
			reelSet.SetDoBroadcastLineInfo(true);
			for (int i = 0; i < 5; i++) {
				HydraSlotReel reel = new HydraSlotReel (i, symbols, reelProbs [i], 3, GetRectForReel(i), true);
				if (reelSetID == 2) {
					reel.SetDoesReelWindUpBeforeSpinning (false);
				}
				reel.SetUseDirectSymbolSizeOption (true);
				reelSet.Add (reel);
			}

			reelSet.Init ();
			reelSet.SetIsActive (reelSetID == 0);
			reelSet.SetIsVisible (reelSetID == 0);
			pListReelSets.Add (reelSet);
		}

		#region game-specific helper functions

		/// <summary>
		/// Payline and paybox drawing are both switched off for every reel set.
		/// </summary>
		HydraPaylineRendererHD GetPaylineRenderer ()
		{
			HydraPaylineRendererHD pRenderer = new HydraPaylineRendererHD (assetMap_HydraBase.paylineDrawable,
				assetMap_HydraBase.payboxDrawable);
			pRenderer.SetDisplayPayboxes (false);
			pRenderer.SetDisplayPaylines (false);
			return pRenderer;
		}

		/// <summary>
		/// Reels map to coordinate rects in reverse order: reel 0 to 12, 1 to 11, 2 to 10, 3 to 9
		/// and 4 to 8. Any other ID gets a unit rect at the origin.
		/// </summary>
		PhantomRect GetRectForReel(int iReelID)
		{
			switch (iReelID) {
			case 0:
				return _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (12);
			case 1:
				return _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (11);
			case 2:
				return _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (_SYM_SUPER_WHEEL_LANDING_LOOP_START_FRAME);
			case 3:
				return _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (9);
			case 4:
				return _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (8);
			default:
				return new PhantomRect (0, 0, 1, 1);
			}
		}

		public override void InitAllOtherAssets ()
		{
			InitWheels ();
		}



		/// <summary>
		/// Looks at the dummy paylines for the current reel set. A line qualifies only if its
		/// winning symbol is plum, cherries, lemon or wild, it has five symbols, and every symbol
		/// is that winner or a wild. So a mixed cherries-and-lemon line does not count, and grape
		/// and watermelon never trigger this.
		/// </summary>
		bool DoWinningLinesHave5OfAKindWins()
		{
			HydraReelSet reelSet = GetAppropriateReelSet ();
			PhantomArrayList<WinningLineInfo> plist_Winner = reelSet.GetDummyPaylines (GetTotalBetAmount(true),
				m_iBetPerLine,
				IsDoingFreeSpins);
			for (int i = 0; i < plist_Winner.Size (); i++) {
				WinningLineInfo lineInfo = plist_Winner.At (i);
				int iWinningSymbol = lineInfo.GetWinningSymbol ();
				HydraSymbol pTestSymbol;
				if (iWinningSymbol == SYM_PLUM_NUM ||
					iWinningSymbol == SYM_CHERRIES_NUM ||
					iWinningSymbol == SYM_LEMON_NUM ||
					iWinningSymbol == 0) {
					if (lineInfo.winningSymbolCount == 5) {
						bool bSymbolsAreCorrect = true;
						for (int j = 0; j < lineInfo.GetSymbolsInPayline ().Size (); j++) {
							pTestSymbol = lineInfo.GetSymbolsInPayline () [j];
							if (pTestSymbol.GetIndex () != iWinningSymbol && !pTestSymbol.SymbolIsWild ()) {
								bSymbolsAreCorrect = false;
								break;
							}
						}
						if (bSymbolsAreCorrect) {
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A big win needs fewer than five QuickHits landed and a total win of at least 50 times
		/// the total bet. For example, a bet of 300 needs 15000.
		/// </summary>
		bool IsaBigWinTriggered(){
			if(_iTotalNumQuickHitSymbolsLanded < 5 &&
				GetDummyTotalWinAmount() >= 50 * GetTotalBetAmount(true))
				return true;

			return false;
		}

		/// <summary>
		/// Adds the credits of every current winning line of the first active reel set to the base
		/// amount. The break stops after that set, so inactive sets add nothing.
		/// </summary>
		public override long GetDummyTotalWinAmount ()
		{
			long iDummyTotalWin = base.GetDummyTotalWinAmount ();
			for (int j = 0; j < pListReelSets.Size (); j++) {
				if (pListReelSets [j].GetIsActive ()) {
					WinningLineInfo lineInfo;
					PhantomArrayList<WinningLineInfo> plist_Winner = pListReelSets [j].GetCurrentWinningLines ();
					for (int i = 0; i < plist_Winner.Size (); i++) {
						lineInfo = plist_Winner.At (i);
						iDummyTotalWin += lineInfo.creditsWon;
					}
					break;
				}
			}
			return iDummyTotalWin;
		}

		/// <summary>
		/// Order matters here: the 5-of-a-kind and big-win celebrations are queued before the
		/// super-wheel entries. Both wheel stops are drawn now and used later in
		/// UpdateSuperWheelBonus and SetupAndSpinInnerWheel.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			if (DoWinningLinesHave5OfAKindWins()) {
				Add5OfAKindBonusToQueue (theQueue);
			}
			if (IsaBigWinTriggered ()) {
				AddBigWinCelebrationBonusToQueue (theQueue);
			}

			// Guarded by !IsDoingFreeSpins, so super-wheel symbols landing during free games do
			// not queue another wheel.
			if (!IsDoingFreeSpins && _iTotalNumBonusSymbolsLanded >= _NUM_BONUS_SYM_REQUIRED_FOR_WHEEL_BONUS) {
				AddSuperWheelBonusToQueue (theQueue);
				_iOuterWheelWedgeStop = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetWedgeStopForOuterWheel ();
				_iInnerWheelWedgeStop = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetWedgeStopForInnerWheel ();
				int iBonusSymbolType = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetSuperWheelGameType ();
				// The math model's game type chooses the feature: -1 QuickHit, -2 XPays, -3
				// multiplier free games on reel set 1, -4 wild free games on reel set 2. The
				// free-game cases queue their intro bonus before the free-spins task and write the
				// spin count into the shared font ahead of time.
				if (iBonusSymbolType == -1) {
					_iBonusTriggeredBySuperWheel = _BONUS_QUICKHIT_NUM;
					AddQuickHitBonusToQueue (theQueue);
				}
				else if (iBonusSymbolType == -2) {
					_iBonusTriggeredBySuperWheel = _BONUS_XPAYS_NUM;
					AddXPaysBonusToQueue (theQueue);
				}
				else if (iBonusSymbolType == -3) {
					int iFreeSpins = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetNumberOfFreeSpins ();
					if (!bInstaSpinsEnabled) {
						_sprite_Font_FGAwarded.SetText (iFreeSpins.ToString ());
					}
					_iCurrentRelsetInPlay = 1;
					_iBonusTriggeredBySuperWheel = _BONUS_X_FREE_GAMES_NUM;
					AddXFreeGameBonusToQueue (theQueue);
					AddFreeSpinsBonusToQueue (theQueue, iFreeSpins);
				}
				else if (iBonusSymbolType == -4) {
					int iWildFreeSpins = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetNumberOfWildFreeSpins ();
					if (!bInstaSpinsEnabled) {
						_sprite_Font_FGAwarded.SetText (iWildFreeSpins.ToString ());
					}
					_iCurrentRelsetInPlay = 2;
					_iBonusTriggeredBySuperWheel = _BONUS_WILD_FREE_GAMES_NUM;
					AddWildFreeGameBonusToQueue (theQueue);
					AddFreeSpinsBonusToQueue (theQueue, iWildFreeSpins);
				}
			}
		}

		/// <summary>
		/// The tally closes free games once the spin counter reaches 0 while still in free-spin
		/// mode.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue (theQueue);
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0) {
				AddTallyBonusToQueue (theQueue);
			}
		}

		/// <summary>
		/// Clears the QuickHit tally left from free games and rechecks the big win. It also puts
		/// the inner wheel back to the timing from InitWheels, undoing the faster settings from
		/// InitFreeSpinsTriggered.
		/// </summary>
		public override void TransitionOutOfFreeSpins ()
		{
			base.TransitionOutOfFreeSpins ();
			_iTotalNumQuickHitSymbolsLanded = 0;
			if (IsaBigWinTriggered ()) {
				AddBigWinCelebrationBonusToQueue (m_BonusQueue,true);
			}
			_hydraWheel_Inner.SetControlVariables (500, 1000, 3500, 270);
		}

		/// <summary>
		/// Runs while the super-wheel trigger is shown. Each looping landing sprite is swapped for
		/// an alarm sprite at the same position, and the alarm stops and fades after one alarm
		/// animation length.
		/// </summary>
		public override void InitBonusTriggered ()
		{
			if (GetCurrentBonusID () == _BONUS_SUPER_WHEEL_B_NUM) {
				int i;
				float triggerBonusDelay = PhantomUtil.PhantomGetTimeMS();
				float triggerLengthOffset = _assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_SuperWheel_Alarm.GetAnimationDuration ();
				_infoTexts_BaseGame.SetEnabled (false);
				if (!bInstaSpinsEnabled) {
					_sprite_BonusAwardedInfoText.QueueFade (triggerBonusDelay, 0, 1);
					_sprite_BonusAwardedInfoText.QueueStartAnimation (triggerBonusDelay);
				}

				_assetMap_QuickHitWildRedSuperWheel.sample_Set4_AlarmBell.Play ();
				for (i = 0; i < _sprites_SuperWheelSymbolLandingAnim.Length; i++) {
					_sprites_SuperWheelSymbolLandingAnim [i].StopAnimation ();
					_sprites_SuperWheelSymbolLandingAnim [i].SetFadeLevel (0);
					_sprites_SuperWheelSymbolTriggerAnim [i].SetMidPosition (_sprites_SuperWheelSymbolLandingAnim [i].GetMidPosition ());
					_sprites_SuperWheelSymbolTriggerAnim [i].StartAnimation ();
					_sprites_SuperWheelSymbolTriggerAnim [i].SetFadeLevel (1);
					if (!bInstaSpinsEnabled) {
						_sprites_SuperWheelSymbolTriggerAnim [i].QueueStopAnimation (triggerBonusDelay + triggerLengthOffset);
						_sprites_SuperWheelSymbolTriggerAnim [i].QueueFade (triggerBonusDelay + triggerLengthOffset, 1, 0);
					}
				}
			}
		}

		/// <summary>
		/// Gives the inner wheel faster control values for free-game wheel spins.
		/// TransitionOutOfFreeSpins restores the base values.
		/// </summary>
		public override void InitFreeSpinsTriggered ()
		{
			base.InitFreeSpinsTriggered ();
			_hydraWheel_Inner.SetControlVariables (250, 250, 2300, 350);
		}

		public override void InitBonus ()
		{
			switch (GetCurrentBonusID ()) {
			case _BONUS_SUPER_WHEEL_B_NUM:
				InitSuperWheelBonus ();
				break;
			case _BONUS_WILD_FREE_GAMES_NUM:
				InitWildFreeGamesBonus ();
				break;
			case _BONUS_XPAYS_NUM:
				InitXPaysBonus ();
				break;
			case _BONUS_X_FREE_GAMES_NUM:
				InitXFreeGameBonus ();
				break;
			case _BONUS_5_OF_A_KIND_NUM:
				InitFOAKindBonus ();
				break;
			case _BONUS_BIG_WIN_NUM:
				InitBigWinCelebrationBonus ();
				break;
			case _BONUS_SUPER_WHEEL_FREE_GAME_TALLY_NUM:
				InitTallyBonus ();
				break;
			case _BONUS_QUICKHIT_NUM:
				InitQuickHitBonus ();
				break;
			}
		}

		public override void UpdateBonus ()
		{
			base.UpdateBonus ();
			switch (GetCurrentBonusID ()) {
			case _BONUS_5_OF_A_KIND_NUM:
				UpdateFOAKindBonus ();
				break;
			case _BONUS_BIG_WIN_NUM:
				UpdateBigWinCelebrationBonus ();
				break;
			case _BONUS_WILD_FREE_GAMES_NUM:
				UpdateWildFreeGamesBonus ();
				break;
			case _BONUS_XPAYS_NUM:
				UpdateXPaysBonus ();
				break;
			case _BONUS_SUPER_WHEEL_B_NUM:
				UpdateSuperWheelBonus ();
				break;
			case _BONUS_X_FREE_GAMES_NUM:
				UpdateXFreeGameBonus ();
				break;
			case _BONUS_SUPER_WHEEL_FREE_GAME_TALLY_NUM:
				UpdateTallyBonus ();
				break;
			case _BONUS_QUICKHIT_NUM:
				UpdateQuickHitBonus ();
				break;
			}
		}

		/// <summary>
		/// Multipliers 3, 4, 5, 7, 10, 12, 15 and 25 each enable one pair of AllPays layers, from
		/// 17/18 down to 3/4. Any other value enables none. DisableXPaysInfotextsLayers clears
		/// layers 3 to 18 again.
		/// </summary>
		void EnableXPayInfoTextMultiplierLayer(){
			switch (_iBaseGamePayMultiplier) {
			case 3:
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (17, false);
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (18, false);
				break;
			case 4:
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (15, false);
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (16, false);
				break;
			case 5:
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (13, false);
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (14, false);
				break;
			case 7:
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (11, false);
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (12, false);
				break;
			case 10:
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (9, false);
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (10, false);
				break;
			case 12:
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (7, false);
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (8, false);
				break;
			case 15:
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (5, false);
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (6, false);
				break;
			case 25:
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (4, false);
				_sprite_INFOTXT_AllPays.GetAEComp ().SetLayerDisabled (3, false);
				break;
			}
		}

		/// <summary>
		/// The timeline starts after the banner sample. Super-wheel symbols on reels 1, 2 and 3
		/// then play the wild animation at 600, 1700 and 2700 ms. The dummy timer ends at banner
		/// length + 2700 + wild duration; for a 1500 ms banner and a 1000 ms animation that is 5200
		/// ms from now.
		/// </summary>
		void InitXPaysBonus(){
			int i;
			float startAnticipationTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet hydraReelSet = GetAppropriateReelSet ();
			float symAniDuration = _assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_SuperWheel_Wild.GetAnimationDuration ();
			_iBaseGamePayMultiplier = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetXPaysMultiplier ();
			EnableXPayInfoTextMultiplierLayer ();
			// _sprite_BonusAwardedInfoText is hidden outright here, in case the player skips ahead
			// while it is still showing.
			_sprite_BonusAwardedInfoText.SetFadeLevel (0); // In case the player is spamming to skip, we can make sure this is not on...may cause problems with displaying too.
			_sprite_BonusAwardedInfoText.GetAEComp ().GetLayer (0).GetReplacementSprite ().KillParticles ();
			_sprite_INFOTXT_AllPays.SetFadeLevel (1);
			_sprite_INFOTXT_AllPays.StartAnimation ();
			_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_MultiplierBanner.Play ();
			startAnticipationTime += _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_MultiplierBanner.GetSampleLength ();
			if (!bInstaSpinsEnabled) {
				_sprite_DummyTimer.QueuePlaySound (startAnticipationTime, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_TransOutCreditWin);
			}
			float[] ReelDelayTimes = new float[3] {600, 1700, 2700};
			for (i = 1; i <= 3; i++) {
				int symRow = hydraReelSet.GetSymbolRowOnReel (i, SYM_SUPER_WHEEL_NUM);
				HydraSymbol sym = hydraReelSet.GetHydraSymbolImage (i, symRow);
				sym.ClearListOfAECompsAsSymbolsAnimations ();
				sym.SetAECompAsSymbolAnimation (_assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_SuperWheel_Stars);
				sym.SetAECompAsSymbolAnimation (_assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_SuperWheel_Wild);
				sym.SetSymbolAsDirty ();
				sym.AddHydraActionToQueue(new HydraSymbolActionPlayAnimation (startAnticipationTime + ReelDelayTimes[i - 1],
					_assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_SuperWheel_Wild.GetAnimationDuration()));
			}
			startAnticipationTime += ReelDelayTimes[ReelDelayTimes.Length - 1] + symAniDuration;
			if (!bInstaSpinsEnabled) {
				_sprite_DummyTimer.QueueDummyAction (startAnticipationTime);
			}
			_bIsDoingXPayOuts = true;
		}

		/// <summary>
		/// Once the timeline ends, the super-wheel symbols on reels 1 to 3 become symbol 10, which
		/// is wild and bonus. Big win and 5 of a kind are checked again after the swap, and any
		/// hits go to the front of the queue so they play before the payout moves on.
		/// </summary>
		void UpdateXPaysBonus(){
			if (_sprite_DummyTimer.ActionsComplete ()) {
				int i;
				HydraReelSet hydraReelSet = GetAppropriateReelSet ();
				for (i = 1; i <= 3; i++) {
					int symRow = hydraReelSet.GetSymbolRowOnReel (i, SYM_SUPER_WHEEL_NUM);
					hydraReelSet.SetSymbolType (i, symRow, _SYM_SUPER_WHEEL_LANDING_LOOP_START_FRAME);
				}
				if (IsaBigWinTriggered ()) {
					AddBigWinCelebrationBonusToQueue (m_BonusQueue, true);
				}
				if (DoWinningLinesHave5OfAKindWins ()) {
					Add5OfAKindBonusToQueue (m_BonusQueue, true);
				}
				CheckPayoutStatus ();
			}
		}

		/// <summary>
		/// The wheel decides the QuickHit count. The bonus win is the scatter pay for that count
		/// times the total bet; a pay of 50 at a bet of 300 gives 15000. The banner appears now,
		/// the reels dim 2000 ms later, and then the symbol drop runs.
		/// </summary>
		void InitQuickHitBonus(){
			float startAnticipationTime = PhantomUtil.PhantomGetTimeMS();
			_bIsDoingQHCelebrations = true;
			_iTotalNumQuickHitSymbolsLanded = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetNumberOfQHSymbolsFromWheel ();
			m_i64BonusWinAmount = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetQuickHitScatterPay(_iTotalNumQuickHitSymbolsLanded) * GetTotalBetAmount(true);
			SetQuickInfoTextWithAwarded ();
			if (!bInstaSpinsEnabled) {
				_sprite_BonusAwardedInfoText.QueueFade (startAnticipationTime, 1, 0, 250);
			}
			_sprite_BonusAwardedInfoText.GetAEComp ().GetLayer (0).GetReplacementSprite ().KillParticles ();
			if (!bInstaSpinsEnabled) {
				_sprite_INFOTXT_QuickHit.QueueFade (startAnticipationTime,0, 1, 250);
				_sprite_INFOTXT_QuickHit.QueueStartAnimation (startAnticipationTime);
			}
			startAnticipationTime += 2000;
			if (!bInstaSpinsEnabled) {
				_sprite_ShadowOnReels.QueueFadeFromCurrent (startAnticipationTime, .7f, 300);
				_sprite_QuickHitReelBackground.QueueFadeFromCurrent (startAnticipationTime, 1, 0);
				_sprite_QuickHitReelBackground.QueueStartAnimation (startAnticipationTime);
			}
			// The returned time marks when the win sprites start. The dummy timer ends there, and
			// UpdateQuickHitBonus then starts the payout.
			startAnticipationTime = MoveAndAnimateQuickHitSymbols (startAnticipationTime, _iTotalNumQuickHitSymbolsLanded);
			_bIsStillShowingQHFeatureSprites = true;
			if (!bInstaSpinsEnabled) {
				_sprite_DummyTimer.QueueDummyAction (startAnticipationTime);
			}

		}

		/// <summary>
		/// Counts 5 to 9 enable the layer pairs 11/12, 9/10, 7/8, 5/6 and 3/4. Any other count
		/// leaves every count layer off.
		/// </summary>
		void SetQuickInfoTextWithAwarded(){
			switch (_iTotalNumQuickHitSymbolsLanded) {
			case 5:
				_sprite_INFOTXT_QuickHit.GetAEComp ().SetLayerDisabled (11, false);
				_sprite_INFOTXT_QuickHit.GetAEComp ().SetLayerDisabled (12, false);
				break;
			case 6:
				_sprite_INFOTXT_QuickHit.GetAEComp ().SetLayerDisabled (10, false);
				_sprite_INFOTXT_QuickHit.GetAEComp ().SetLayerDisabled (9, false);
				break;
			case 7:
				_sprite_INFOTXT_QuickHit.GetAEComp ().SetLayerDisabled (7, false);
				_sprite_INFOTXT_QuickHit.GetAEComp ().SetLayerDisabled (8, false);
				break;
			case 8:
				_sprite_INFOTXT_QuickHit.GetAEComp ().SetLayerDisabled (5, false);
				_sprite_INFOTXT_QuickHit.GetAEComp ().SetLayerDisabled (6, false);
				break;
			case 9:
				_sprite_INFOTXT_QuickHit.GetAEComp ().SetLayerDisabled (3, false);
				_sprite_INFOTXT_QuickHit.GetAEComp ().SetLayerDisabled (4, false);
				break;
			}
		}

		/// <summary>
		/// Cells 0–2 are reel 1 rows 1–3, cells 3–5 are reel 2 rows 1–3, and cells 6–8 are reel 3
		/// rows 3 to 1. The reversed last column makes any begin-to-end range a continuous snake
		/// through the block.
		/// </summary>
		float MoveAndAnimateQuickHitSymbols(float fTime, int iTotalNumQHSymbolsToLand){
			int i;
			HydraReelSet hydraReelSet = GetAppropriateReelSet ();
			PhantomPoint[] symbolLandingPositions = new PhantomPoint[_sprites_QHFeature_Symbol_Landing.Length];
			symbolLandingPositions[0] = hydraReelSet.GetSymbolMidPosition (1, 1);
			symbolLandingPositions[1] = hydraReelSet.GetSymbolMidPosition (1, 2);
			symbolLandingPositions [2] = hydraReelSet.GetSymbolMidPosition (1, 3);
			symbolLandingPositions [3] = hydraReelSet.GetSymbolMidPosition (2, 1);
			symbolLandingPositions [4] = hydraReelSet.GetSymbolMidPosition (2, 2);
			symbolLandingPositions [5] = hydraReelSet.GetSymbolMidPosition (2, 3);
			symbolLandingPositions [6] = hydraReelSet.GetSymbolMidPosition (3, 3);
			symbolLandingPositions [7] = hydraReelSet.GetSymbolMidPosition (3, 2);
			symbolLandingPositions [8] = hydraReelSet.GetSymbolMidPosition (3, 1);

			// Landing sprites start two symbol heights less in y than their target cell.
			float yOffset = _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (13).h * 2f;

			for (i = 0; i < _sprites_QHFeature_Symbol_Landing.Length; i++) {
				_sprites_QHFeature_Symbol_Landing [i].SetMidPositionXY (symbolLandingPositions [i].x, symbolLandingPositions [i].y - yOffset);
			}

			// Count to cell range: 5 gives 2–6, 6 gives 1–6, 7 gives 1–7, 8 gives 0–7, 9 gives
			// 0–8. Each range has exactly that many cells. Any other count leaves both at 0, so
			// only cell 0 animates.
			int quickHitLandingBegin = 0;
			int quickHitLandingEnd = 0;

			switch (iTotalNumQHSymbolsToLand) {
			case 5:
				quickHitLandingBegin = 2;
				quickHitLandingEnd = 6;
				break;
			case 6:
				quickHitLandingBegin = 1;
				quickHitLandingEnd = 6;
				break;
			case 7:
				quickHitLandingBegin = 1;
				quickHitLandingEnd = 7;
				break;
			case 8:
				quickHitLandingBegin = 0;
				quickHitLandingEnd = 7;
				break;
			case 9:
				quickHitLandingBegin = 0;
				quickHitLandingEnd = 8;
				break;
			}

			// Each sprite eases in 500 ms to a point one fifth of a symbol height past its cell,
			// then settles onto the cell in 150 ms. Columns start 220 ms apart.
			float moveUpYOffset = _assetMap_QuickHitWildRedSuperWheel.Coords.GetRect (13).h / 5;
			float landingTime = 150;
			float precongratTime = _HALF_SECOND;
			float precongratVel = 666.6667f;
			float interColumnDelay = 220;

			// Every blue particle fades in at the same moment, but particle i starts its sweep
			// down reel i 220·i ms later. The sweep runs from row 0 to one row past the last
			// visible row.
			for (i = 0; i < _sprites_QHFeature_BlueParticle.Length; i++) {
				if (!bInstaSpinsEnabled) {
					_sprites_QHFeature_BlueParticle [i].QueueFade (fTime, 0, 1, 0);
					_sprites_QHFeature_BlueParticle [i].QueueStartAnimation (fTime);
					_sprites_QHFeature_BlueParticle [i].QueueMove (fTime + (interColumnDelay * i), hydraReelSet.GetSymbolMidPosition (i, 0),
						hydraReelSet.GetSymbolMidPosition (i, hydraReelSet.GetNumberOfVisibleRowsForReel (i) + 1), precongratVel);
				}
			}
			fTime += interColumnDelay;
			if (!bInstaSpinsEnabled) {
				_sprites_QHFeature_Symbol_Landing [0].QueuePlaySound (fTime, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_QuickHits_Multiple);
			}
			for (i = 0; i < _sprites_QHFeature_Symbol_Landing.Length; i++) {
				if (quickHitLandingBegin <= i && i <= quickHitLandingEnd) {
					PhantomPoint endUsherPos = new PhantomPoint (symbolLandingPositions [i].x, symbolLandingPositions [i].y + moveUpYOffset);
					if (!bInstaSpinsEnabled) {
						_sprites_QHFeature_Symbol_Landing [i].QueueFade (fTime, 0, 1, _REEL_STOP_DELAY);
						_sprites_QHFeature_Symbol_Landing [i].QueueMoveFromCurrentPosition (fTime, endUsherPos, precongratTime);
						_sprites_QHFeature_Symbol_Landing [i].QueueStartAnimation (fTime + precongratTime + landingTime);
						_sprites_QHFeature_Symbol_Landing [i].QueueMove (fTime + precongratTime, endUsherPos, symbolLandingPositions [i], landingTime);
					}
				}
				// The extra 220 ms after cells 2 and 5 staggers the columns. Starting at t, column
				// 1 drops at t+220, column 2 at t+440 and column 3 at t+660.
				if (i == 2 || i == 5) {
					
					fTime += interColumnDelay;
				}
			}
			// One landing-animation length after the last column, the landing sprites fade out and
			// the looping win sprites take their place on the same cells.
			fTime += _sprites_QHFeature_Symbol_Landing [0].GetAEComp ().GetAnimationDuration ();
			for (i = 0; i < _sprites_QHFeature_Symbol_Landing.Length; i++) {
				if (quickHitLandingBegin <= i && i <= quickHitLandingEnd) {
					if (!bInstaSpinsEnabled) {
						_sprites_QHFeature_Symbol_Landing [i].QueueStopAnimation (fTime);
						_sprites_QHFeature_Symbol_Landing [i].QueueFade (fTime, 1, 0);
					}
					_sprites_QHFeature_Symbol_Win [i].SetMidPosition (symbolLandingPositions [i]);
					if (!bInstaSpinsEnabled) {
						_sprites_QHFeature_Symbol_Win [i].QueueFade (fTime, 0, 1, 0);
						_sprites_QHFeature_Symbol_Win [i].QueueStartAnimation (fTime);
					}
				}
			}
			return fTime;
		}

		/// <summary>
		/// The feature sprites stay on for twice the win animation length, or 5 ms with insta
		/// spins. HandleFinishedPayout can end that timer early.
		/// </summary>
		void UpdateQuickHitBonus(){
			if (_sprite_DummyTimer.ActionsComplete ()) {
				_iTimerIDFadeOutQHSprites = HydraTime.StartTimer ((bInstaSpinsEnabled) ? 5 
					: _sprites_QHFeature_Symbol_Win [0].GetAEComp ().GetAnimationDuration () * 2
					, false, _iTimerIDFadeOutQHSprites, FadeOutQHFeatureSprites);
				_assetMap_QuickHitWildRedSuperWheel.sample_Set4_AlarmBell.Play ();
				CheckPayoutStatus ();
			}
		}

		/// <summary>
		/// Clears every queued action as well as the visuals, so nothing from this drop can
		/// reappear after the fade.
		/// </summary>
		void FadeOutQHFeatureSprites(){
			int i;
			_bIsStillShowingQHFeatureSprites = false;
			_sprite_ShadowOnReels.SetFadeLevel (0);
			for (i = 0; i < _sprites_QHFeature_BlueParticle.Length; i++) {
				_sprites_QHFeature_BlueParticle[i].KillParticles ();
				_sprites_QHFeature_BlueParticle[i].SetFadeLevel (0);
			}
			_sprite_QuickHitReelBackground.SetFadeLevel (0);
			_sprite_QuickHitReelBackground.StopAnimation ();
			for (i = 0; i < _sprites_QHFeature_Symbol_Landing.Length; i++) {
				_sprites_QHFeature_Symbol_Landing [i].ClearActionsQueue ();
				_sprites_QHFeature_Symbol_Landing [i].StopAnimation ();
				_sprites_QHFeature_Symbol_Landing [i].SetFadeLevel (0);
				_sprites_QHFeature_Symbol_Win [i].ClearActionsQueue ();
				_sprites_QHFeature_Symbol_Win [i].StopAnimation ();
				_sprites_QHFeature_Symbol_Win [i].SetFadeLevel (0);
			}
		}

		void InitFOAKindBonus(){
			_sprite_CEL5ofaKind.SetFadeLevel (1);
			_sprite_CEL5ofaKind.StartAnimation ();
			_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_5aK.Play ();
		}

		/// <summary>
		/// Layers 8 and 1 hold the particle sprites set up in InitPhantomSprites, and their
		/// particles are killed before the celebration is hidden.
		/// </summary>
		void UpdateFOAKindBonus(){
			if (_sprite_CEL5ofaKind.ActionsComplete ()) {
				_sprite_CEL5ofaKind.StopAnimation ();
				_sprite_CEL5ofaKind.GetAEComp ().GetLayer (8).GetReplacementSprite ().KillParticles ();
				_sprite_CEL5ofaKind.GetAEComp ().GetLayer (1).GetReplacementSprite ().KillParticles ();
				_sprite_CEL5ofaKind.SetFadeLevel (0);
				CheckPayoutStatus ();
			}
		}


		/// <summary>
		/// Both wheels get ten 36° wedges with the same geometry. Wedge 0 spans 342° to 18°,
		/// centred on 0°, wedge 1 spans 18° to 54°, and so on. Wedge IDs 0 to 9 are the values the
		/// math model and the cheats use as stops.
		/// </summary>
		void InitWheels()
		{
			int i;
			int iNumStops = 10;
			float stopWidth = 360.0f / iNumStops;
			float startOffsetFromTop = stopWidth / 2;
			float currentWedgeStart = 360.0f - startOffsetFromTop;

			_hydraWheel_Inner = new HydraWheelv2 ();
			_hydraWheel_Inner.AttachControlSprite (_sprite_InnerBonusFreeGameXWheel);
			_hydraWheel_Inner.SetSpinStartedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_InnerWheelSpin);
			_hydraWheel_Inner.SetControlVariables (500, 1000, 3500, 270);
			_hydraWheel_Inner.SlowDownInterpParam = 1.5f;
			_hydraWheel_Outer = new HydraWheelv2 ();
			_hydraWheel_Outer.AttachControlSprite (_sprite_OuterBonusWheel);
			_hydraWheel_Outer.SetControlVariables (2000, 2000, 6437, 270);
			_hydraWheel_Outer.SlowDownInterpParam = 1.5f;
			for (i = 0; i < iNumStops; i++) {
				float wedgeEnd = GetWheelWedgeEnd (currentWedgeStart, stopWidth);
				_hydraWheel_Inner.AddWedge (new HydraWheelWedge (currentWedgeStart, wedgeEnd, i, 0));
				_hydraWheel_Inner.SetSpinStoppedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_InnerWheelHit);
				_hydraWheel_Outer.AddWedge (new HydraWheelWedge (currentWedgeStart, wedgeEnd, i, 0));
				_hydraWheel_Outer.SetSpinStoppedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_OuterWheelHit);
				currentWedgeStart = wedgeEnd;
			}
			// Only the outer wheel gets a random starting wedge. The inner wheel's face is
			// attached later by the bonus that spins it.
			_hydraWheel_Outer.RandomizeToWedgeCenter ();
		}

		/// <summary>
		/// Wraps past a full turn, so 342 + 36 = 378 becomes 18.
		/// </summary>
		float GetWheelWedgeEnd (float fStart, float fWidth)
		{
			float fend = fStart + fWidth;
			if (fend >= 360.0f) {
				fend -= 360.0f;
			}
			return fend;
		}

		/// <summary>
		/// In multiplier free games the multiplier wheel spins first and reel 0 waits the 4800 ms
		/// it returns. Precog then adds, after the current delay, 1000 ms of sound lead-in, 3200 ms
		/// of shadow and particles, and 400 ms of tail before reel 0 stops. Stop takes a delay
		/// relative to now, hence the subtraction.
		/// </summary>
		public override void SetupPostSpinVariables(){
			base.SetupPostSpinVariables ();
			float currentDelay = PhantomUtil.PhantomGetTimeMS();
			if (IsDoingFreeSpins && _iBonusTriggeredBySuperWheel == _BONUS_X_FREE_GAMES_NUM) {
				float fSpinToWheeldelay = SpinWheelToGetPaylineMultiplier (currentDelay);
				GetReelSet (1).GetReel (0).Stop (fSpinToWheeldelay);
				currentDelay += fSpinToWheeldelay;
			}
			if (ShouldDoPrecog ()) {
				_bIsDoingPrecog = true;
				if (!bInstaSpinsEnabled) {
					_sprite_Precog.QueuePlaySound (currentDelay, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_PreCog);
					currentDelay += 1000;
					_sprite_ShadowOnReels.QueueFade (currentDelay, 0, .7f, 300);
					_sprite_Precog.QueueStartAnimation (currentDelay);
					currentDelay += 3200;
					_sprite_ShadowOnReels.QueueFade (currentDelay, .7f, 0, 300);
					_sprite_Precog.QueueStopAnimation (currentDelay);
					currentDelay += 400;
				}
				GetAppropriateReelSet ().GetReel (0).Stop (currentDelay - PhantomUtil.PhantomGetTimeMS());
			}
		}

		/// <summary>
		/// Not used in wild free games. Otherwise it needs a draw of 0 from IntRange(0, 3), plus
		/// either super-wheel symbols in the outcome on reels 1 to 3 or a big-win outcome.
		/// </summary>
		bool ShouldDoPrecog ()
		{
			if (!IsDoingFreeSpins || _iBonusTriggeredBySuperWheel != _BONUS_WILD_FREE_GAMES_NUM) {
				if (SDRandomSingleton.Instance.IntRange (0, 3) == 0) {
					if (CheckIfBonusSymbolsWillLandOnAllMiddleReelsBeforeFinishingReelSpin () ||
						CheckBigWinBeforeFinishingReelSpin ()) {
						return true;
					}
				} 
			}
			return false;
		}

		/// <summary>
		/// Reads the outcome before the reels stop. Each of reels 1, 2 and 3 must show symbol 9 in
		/// a visible row (rows 1 to visible count). The loop stops at the first reel without one.
		/// </summary>
		bool CheckIfBonusSymbolsWillLandOnAllMiddleReelsBeforeFinishingReelSpin ()
		{
			HydraReelSet currentReelset = GetAppropriateReelSet ();
			HydraSlotReel currentReel;
			bool bResult = false;
			for (int i = 1; i <= 3; i++) {
				bResult = false;
				currentReel = currentReelset.GetReel (i);
				for (int j = 1; j <= currentReel.GetNumberOfVisibleRows (); j++) {
					if (currentReel.GetSymbolImageIndex (j) == SYM_SUPER_WHEEL_NUM) {
						bResult = true;
						break;
					}
				}
				if (!bResult) {
					break;
				}
			}

			return bResult;
		}

		/// <summary>
		/// Uses the same rule as IsaBigWinTriggered, but counts QuickHits over every visible cell
		/// of the outcome instead of using the landed tally, which is not complete before the reels
		/// stop.
		/// </summary>
		bool CheckBigWinBeforeFinishingReelSpin(){
			HydraReelSet currentReelset = GetAppropriateReelSet ();
			HydraSlotReel currentReel;
			int iQuickHitCount = 0;

			for (int i = 0; i < currentReelset.GetNumberOfReels (); i++) {
				currentReel = currentReelset.GetReel (i);
				for (int j = 1; j <= currentReel.GetNumberOfVisibleRows (); j++) {
					if (currentReel.GetSymbolImageIndex (j) == SYM_QUICKHIT_NUM) {
						iQuickHitCount++;
					}
				}
			}

			if (iQuickHitCount < 5 &&
				GetDummyTotalWinAmount() >= 50 * GetTotalBetAmount(true)) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Skill stop is blocked during precog. It is also blocked from the moment multiplier free
		/// games are chosen until InitTallyBonus resets _iBonusTriggeredBySuperWheel.
		/// </summary>
		public override bool OkayToDoSkillStop ()
		{
			return base.OkayToDoSkillStop () && !_bIsDoingPrecog && _iBonusTriggeredBySuperWheel != _BONUS_X_FREE_GAMES_NUM;
		}

		public override void DoSkillStop ()
		{
			base.DoSkillStop ();
			_sprite_ParticleReelAnticipation.KillParticles ();
			_sprite_ReelAnticipationDimmer.SetFadeLevel (0);
		}

		/// <summary>
		/// Each wild free spin first spins the wilds wheel. The award is added to the running
		/// total, and reel set 2 is reloaded with the strip table for total / 5 wilds; a total of
		/// 35 loads table 2 + 7 = 9.
		/// </summary>
		public override void DoPlayRepeatBet ()
		{
			if (IsDoingFreeSpins && _iBonusTriggeredBySuperWheel == _BONUS_WILD_FREE_GAMES_NUM) {
				_sprite_WFG_WildsSparkleSplash.KillParticles ();
				_fWFGAddedReelStartDelay = 0;
				_sprite_AwardedWildsList.Clear ();
				_fWildFGSpindelay = 0;
				_bShouldStartSpin = false;
				int i;
				float delayTime = PhantomUtil.PhantomGetTimeMS ();
				int iReelStopToWinWilds = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetWildsAddedLandingIndex ();
				int iWildsAdded = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetNumberOfWildsAdded ();
				_iTotalAwardedWildsCount += iWildsAdded;
				_fWildFGSpindelay = SpinWheelToGetWilds (PhantomUtil.PhantomGetTimeMS(), iReelStopToWinWilds, iWildsAdded);
				SetupUpgradedReelSet (_iTotalAwardedWildsCount / 5, false);
				delayTime += _fWildFGSpindelay;
				// The award tier (wilds / 5, so 5, 10, 15 and 20 give 1 to 4) picks the drop
				// sound. Tiers outside 1 to 4 play none.
				switch (iWildsAdded / 5) {
				case 1:
					if (!bInstaSpinsEnabled) {
						_sprite_DummyTimer.QueuePlaySound (delayTime, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_WildDrop);
					}
					break;
				case 2:
					if (!bInstaSpinsEnabled) {
						_sprite_DummyTimer.QueuePlaySound (delayTime, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_WildDrop_Plus10);
					}
					break;
				case 3:
					if (!bInstaSpinsEnabled) {
						_sprite_DummyTimer.QueuePlaySound (delayTime, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_WildDrop_Plus15);
					}
					break;
				case 4:
					if (!bInstaSpinsEnabled) {
						_sprite_DummyTimer.QueuePlaySound (delayTime, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_WildDrop_Plus20);
					}
					break;
				}
				float spriteAnimationDur = _sprite_WildFGAwardedWilds [0].GetAEComp ().GetAnimationDuration();
				if (!bInstaSpinsEnabled) {
					_sprite_WFG_WildsSparkleSplash.QueueStartAnimation (delayTime + spriteAnimationDur);
				}
				// Banners appear 100 ms apart and each fades one animation length plus 250 ms
				// after its own slot.
				for (i = 0; i < iWildsAdded / 5; i++) {
					if (!bInstaSpinsEnabled) {
						_sprite_WildFGAwardedWilds [i].QueueFade (delayTime, 0, 1, 0);
						_sprite_WildFGAwardedWilds [i].QueueStartAnimation (delayTime);
					}
					_sprite_AwardedWildsList.Add (_sprite_WildFGAwardedWilds [i]);
					delayTime += _REEL_STOP_DELAY;
					_fWFGAddedReelStartDelay += 120;
					if (!bInstaSpinsEnabled) {
						_sprite_WildFGAwardedWilds [i].QueueFade (delayTime + spriteAnimationDur + 250, 1, 0, 0);
						_sprite_WildFGAwardedWilds [i].QueueStopAnimation (delayTime + spriteAnimationDur + 250);
					}
				}
				if (!bInstaSpinsEnabled) {
					_sprite_WFGLandingWildsParticleAttaches.QueueFade (delayTime, 0, 1, 0);
					_sprite_WFGLandingWildsParticleAttaches.QueueStartAnimation (delayTime);
					_sprite_WFGLandingWildsParticleAttaches.QueueStopAnimation (delayTime + spriteAnimationDur + 250);
				}
				_sprite_AwardedWildsList.Add (_sprite_WFGLandingWildsParticleAttaches);
				// The list is reversed, so the particle attachment comes first and the banners
				// follow from the highest index down. Both update and draw use list order.
				if (_sprite_AwardedWildsList.Count > 1) {
					_sprite_AwardedWildsList.Reverse ();
				}

				// Larger wild totals lengthen the first reel's spin: 1500 ms above 100, 2000 ms
				// above 150 and 2500 ms above 250.
				if (_iTotalAwardedWildsCount > 100 && _iTotalAwardedWildsCount < 150) {
					SetFirstReelSpinDuration (1500);
				}else if (_iTotalAwardedWildsCount > 150 && _iTotalAwardedWildsCount < 250) {
					SetFirstReelSpinDuration (2000);
				}else if (_iTotalAwardedWildsCount > 250) {
					SetFirstReelSpinDuration (2500);
				}
			}
			base.DoPlayRepeatBet ();
		}

		/// <summary>
		/// Timer callback fired by SpinActiveReels in wild free games. It starts the reels, shows
		/// the new wild total, and opens the gate checked in UpdateSpinningReelsState.
		/// </summary>
		void SpinActiveReelsWithTimer(){
			base.SpinActiveReels ();
			if (!bInstaSpinsEnabled) {
				_sprite_INFOTXT_WFG_TallyFont.SetText (_iTotalAwardedWildsCount.ToString ());
			}
			_bShouldStartSpin = true;
		}

		/// <summary>
		/// In wild free games the reels start only after the wheel time plus 0.89 of a wild banner
		/// animation. For 4800 ms and a 1000 ms banner that is 5690 ms, or 5 ms with insta spins.
		/// The else-if covers every other case.
		/// </summary>
		public override void SpinActiveReels ()
		{
			if (IsDoingFreeSpins && _iBonusTriggeredBySuperWheel == _BONUS_WILD_FREE_GAMES_NUM) {
				_iTimerIDWildFSSpinReels = HydraTime.StartTimer ((bInstaSpinsEnabled) ? 5
					: _fWildFGSpindelay + (_sprite_WildFGAwardedWilds [0].GetAEComp ().GetAnimationDuration () * 0.89f)
					, false, _iTimerIDWildFSSpinReels, SpinActiveReelsWithTimer);
			} else if (!IsDoingFreeSpins || _iBonusTriggeredBySuperWheel != _BONUS_WILD_FREE_GAMES_NUM) {
				base.SpinActiveReels ();
			}
		}

		/// <summary>
		/// While the wild free-games reels wait for their delayed start, the base update is skipped
		/// so spin timing does not run ahead.
		/// </summary>
		public override void UpdateSpinningReelsState ()
		{
			if (IsDoingFreeSpins && _iBonusTriggeredBySuperWheel == _BONUS_WILD_FREE_GAMES_NUM) {
				if (_bShouldStartSpin) {
					base.UpdateSpinningReelsState ();
				}
			} else if (!IsDoingFreeSpins || _iBonusTriggeredBySuperWheel != _BONUS_WILD_FREE_GAMES_NUM) {
				base.UpdateSpinningReelsState ();
			}
		}

		/// <summary>
		/// Each normal spin resets reel set 2 to its zero-wild strip table with a random next stop.
		/// </summary>
		public override void CalibrateNormalSpins ()
		{
			base.CalibrateNormalSpins ();
			SetupUpgradedReelSet (0,true);
		}

		/// <summary>
		/// Loads strip table 2 + wildsCount for all five reels of set 2, so the math model must
		/// have a table for each reachable wild level. The next stop is random for normal spins and
		/// 0 for wild free spins. The final stop is drawn at random over the strip length.
		/// </summary>
		void SetupUpgradedReelSet(int wildsCount,bool bIsNextStopRandom)
		{
			((QuickHitWildRedSuperWheelReelSet)pListReelSets [2]).WildsAdded = wildsCount;
			for (int i = 0; i < 5; i++) {
				HydraSlotReel wfgReel = pListReelSets [2].GetReel (i);
				int[][] allReelProbs = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetReelProbsForSet (2 + wildsCount);
				wfgReel.InitReelStrip (allReelProbs [i], allReelProbs [i].Length);
				if (bIsNextStopRandom) {
					wfgReel.iNextReelStop = SDRandomSingleton.Instance.IntRange (0, wfgReel.iMaxReelStop);
				} else {
					wfgReel.iNextReelStop = 0;
				}
				wfgReel.iFinalReelStop = SDRandomSingleton.Instance.IntRange(0,allReelProbs[i].Length);
			}
		}

		/// <summary>
		/// Free spins use m_iFreeSpinMultiplier, which the multiplier wheel sets and
		/// UpdateTallyBonus resets to 1. The base game uses _iBaseGamePayMultiplier from XPays.
		/// </summary>
		public override int GetMultiplierForPayout ()
		{
			if (IsDoingFreeSpins) {
				return m_iFreeSpinMultiplier;
			} else {
				return _iBaseGamePayMultiplier;
			}
		}

		/// <summary>
		/// Step 8 waits 500 ms. UpdateXFreeGameBonus then moves to step 7, which waits for a click.
		/// The continue banner and the awarded-spins font come in 1800 ms after the transition
		/// sound starts.
		/// </summary>
		void InitXFreeGameBonus()
		{
			float startAnticipationTime = PhantomUtil.PhantomGetTimeMS();
			// background stuff
			SetBackGroundAndReelsBackColors (spriteReelPlate, 1);
			_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_TransIn.Play ();
			_sprite_XFGPreCongratsParticle.SetFadeLevel (1);
			_sprite_XFGPreCongratsParticle.StartAnimation ();
			float bufferAnimationStartWithWheelTransIn = 1800;
			if (!bInstaSpinsEnabled) {
				_sprite_Shadow.QueueFade (startAnticipationTime + bufferAnimationStartWithWheelTransIn, 0, .7f, 250);
				_sprite_Font_FGAwarded.QueueFade (startAnticipationTime + 500 + bufferAnimationStartWithWheelTransIn, 0, 1, 250);
				_sprite_X_FG_Continue.QueueFade (startAnticipationTime + bufferAnimationStartWithWheelTransIn, 0, 1, 250);
				_sprite_X_FG_Continue.QueueStartAnimation (startAnticipationTime + bufferAnimationStartWithWheelTransIn);
				_sprite_DummyTimer.QueuePlaySound (startAnticipationTime, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_WaitLoop, true);
			}
			_hydraWheel_Inner.SetSpinStartedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_InnerWheelSpin);
			_iCurrentWheelBonusState = 8;
			if (!bInstaSpinsEnabled) {
				_sprite_DummyTimer.QueueDummyAction (startAnticipationTime, 500);
			}
		}

		/// <summary>
		/// In step 8 one total bet is added to iFreeSpinWinOffset and counted up, and a dummy
		/// action runs for one continue-banner length. Step 7 then waits for the timer and a mouse
		/// press.
		/// </summary>
		void UpdateXFreeGameBonus()
		{
			float thenTime = PhantomUtil.PhantomGetTimeMS();
			pSlotCelebrationManager.UpdateAccumulator ();
			if (_sprite_DummyTimer.ActionsComplete () && _iCurrentWheelBonusState == 8) {
				iFreeSpinWinOffset += GetTotalBetAmount (true);
				pSlotCelebrationManager.DoPrePayCountup (iFreeSpinWinOffset, 0, PhantomUtil.PhantomGetTimeMS());
				thenTime += _sprite_X_FG_Continue.GetAEComp ().GetAnimationDuration ();
				if (!bInstaSpinsEnabled) {
					_sprite_DummyTimer.QueueDummyAction (thenTime, 1);
				}
				_iCurrentWheelBonusState = 7;
			} else if (bInstaSpinsEnabled || _sprite_DummyTimer.ActionsComplete () && PhantomUtil.IsMouseButtonDown ()) {
				if (_iCurrentWheelBonusState == 7) {
					_sprite_XFGPreCongratsParticle.KillParticles ();
					_sprite_XFGPreCongratsParticle.SetFadeLevel (0);
					if (!bInstaSpinsEnabled) {
						_sprite_Font_FGAwarded.QueueFade (thenTime, 1, 0, 250);
						_sprite_X_FG_Continue.QueueFade (thenTime, 1, 0, 250);
						_sprite_X_FG_Continue.QueueStopAnimation (thenTime + 250);
						_sprite_BonusAwardedInfoText.QueueFade (thenTime, 1, 0, 250);
					}
					_sprite_BonusAwardedInfoText.GetAEComp ().GetLayer (0).GetReplacementSprite ().KillParticles ();
					if (!bInstaSpinsEnabled) {
						_sprite_INFOTXT_XFG_Tally.QueueFade (thenTime, 0, 1, 250);
						_sprite_INFOTXT_XFG_Tally.QueueStartAnimation (thenTime);
					}
					// Reel set 1 becomes the only active and visible set before free spins start.
					SwitchActiveReelSetTo (1);
					if (!bInstaSpinsEnabled) {
						_sprite_Shadow.QueueFade (thenTime, .7f, 0, 250);
						_sprite_DummyTimer.QueueStopSound (thenTime + 3800, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_WaitLoop);
					}
					pSlotCelebrationManager.StartFreeSpinMusic ();
					pSlotCelebrationManager.ResetWinAmount ();
					pSlotCelebrationManager.ResetWinOffset ();
					CheckPayoutStatus ();
				}
			}
		}

		/// <summary>
		/// Same flow as the multiplier intro, using steps 0 and 1. It also resets the wild tally
		/// text, sets a 1000 ms first-reel spin and randomises reel set 2.
		/// </summary>
		void InitWildFreeGamesBonus()
		{
			float startAnticipationTime = PhantomUtil.PhantomGetTimeMS();
			SetBackGroundAndReelsBackColors (spriteReelPlate, 2);
			_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_TransIn.Play ();
			_sprite_WFGPreCongratsParticle.SetFadeLevel (1);
			_sprite_WFGPreCongratsParticle.StartAnimation ();
			float bufferAnimationStartWithWheelTransIn = 1800;
			if (!bInstaSpinsEnabled) {
				_sprite_Shadow.QueueFade (startAnticipationTime + bufferAnimationStartWithWheelTransIn, 0, .7f, 250);
				_sprite_Font_FGAwarded.QueueFade (startAnticipationTime + bufferAnimationStartWithWheelTransIn + 500, 0, 1, 250);
				_sprite_Wild_FG_Continue.QueueFade (startAnticipationTime + bufferAnimationStartWithWheelTransIn, 0, 1, 250);
				_sprite_Wild_FG_Continue.QueueStartAnimation (startAnticipationTime + bufferAnimationStartWithWheelTransIn);
				_sprite_DummyTimer.QueuePlaySound (startAnticipationTime, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_WaitLoop, true);
			}
			_hydraWheel_Inner.SetSpinStartedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_InnerWheelSpin);
			_iCurrentWheelBonusState = 0;
			if (!bInstaSpinsEnabled) {
				_sprite_DummyTimer.QueueDummyAction (startAnticipationTime, 500);
				_sprite_INFOTXT_WFG_TallyFont.SetText ("0");
			}
			SetFirstReelSpinDuration (1000);
			pListReelSets [2].RandomizeReels ();
		}

		void UpdateWildFreeGamesBonus()
		{
			float thenTime = PhantomUtil.PhantomGetTimeMS();
			pSlotCelebrationManager.UpdateAccumulator ();
			// Step 0 ends after the 500 ms wait. Step 1 waits for a click, or passes at once with
			// insta spins, because && binds tighter than ||.
			if (_sprite_DummyTimer.ActionsComplete () && _iCurrentWheelBonusState == 0) {
				iFreeSpinWinOffset += GetTotalBetAmount (true);
				pSlotCelebrationManager.DoPrePayCountup (iFreeSpinWinOffset, 0, PhantomUtil.PhantomGetTimeMS());
				thenTime += _sprite_Wild_FG_Continue.GetAEComp ().GetAnimationDuration ();
				if (!bInstaSpinsEnabled) {
					_sprite_DummyTimer.QueueDummyAction (thenTime, 1);
				}
				_iCurrentWheelBonusState = 1;
			} else if (bInstaSpinsEnabled || _sprite_DummyTimer.ActionsComplete () && PhantomUtil.IsMouseButtonDown ()) {
				if (_iCurrentWheelBonusState == 1) {
					_sprite_WFGPreCongratsParticle.KillParticles ();
					_sprite_WFGPreCongratsParticle.SetFadeLevel (0);
					if (!bInstaSpinsEnabled) {
						_sprite_Font_FGAwarded.QueueFade (thenTime, 1, 0, 250);
						_sprite_Wild_FG_Continue.QueueFade (thenTime, 1, 0, 250);
						_sprite_Wild_FG_Continue.QueueStopAnimation (thenTime + 250);
						_sprite_BonusAwardedInfoText.QueueFade (thenTime, 1, 0, 250);
						_sprite_INFOTXT_WFG_Tally.QueueFade (thenTime, 0, 1, 250);
						_sprite_INFOTXT_WFG_TallyFont.QueueFade (thenTime, 0, 1, 250);
						_sprite_INFOTXT_WFG_Tally.QueueStartAnimation (thenTime);
					}
					SwitchActiveReelSetTo (2);
					if (!bInstaSpinsEnabled) {
						_sprite_Shadow.QueueFade (thenTime, .7f, 0, 250);
						_sprite_DummyTimer.QueueStopSound (thenTime + 3800, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_WaitLoop);
					}
					pSlotCelebrationManager.StartFreeSpinMusic ();
					pSlotCelebrationManager.ResetWinAmount ();
					pSlotCelebrationManager.ResetWinOffset ();
					CheckPayoutStatus ();
				}
			}
		}
			
		#region SuperWheelBonus Functions

		/// <summary>
		/// Timeline: at once the sound, shadow and press-to-spin prompt start; the wheels slide in
		/// from +1400 ms for 1000 ms; particles start at +1500; the wait loop and the click gate
		/// open at +3900. Pointer layer 1 is switched off.
		/// </summary>
		private void InitSuperWheelBonus ()
		{
			float fShowWheelDelay = PhantomUtil.PhantomGetTimeMS();
			fShowWheelDelay += 1400.0f;
			float fPostSlideDelay = fShowWheelDelay + 2500.0f;
			if (!bInstaSpinsEnabled) {
				_sprite_DummyTimer.QueuePlaySound (fShowWheelDelay - 1400, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_TransIn, false);
				_sprite_Shadow.QueueFade (fShowWheelDelay - 1400, 0, .7f, 250);
			}
			_hydraWheel_Inner.SetSpinStartedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_InnerWheelSpin);
			_hydraWheel_Inner.SetSpinStoppedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_InnerWheelHit);
			_sprite_BehindWheelParticles.QueueStartAnimation (fShowWheelDelay + 100);
			ShowAndSlideWheelsIn (fShowWheelDelay);
			if (!bInstaSpinsEnabled) {
				_sprite_SuperWheelPressToSpin.QueueFade (fShowWheelDelay - 1400, 0, 1, 0);
				_sprite_SuperWheelPressToSpin.QueueStartAnimation (fShowWheelDelay - 1400);
				_sprite_DummyTimer.QueuePlaySound (fPostSlideDelay, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_WaitLoop, true);
			}
			_sprite_FGWheelFramePointer.GetAEComp ().GetLayer (1).SetDisabled (true);
			_iCurrentWheelBonusState = 0;
			if (!bInstaSpinsEnabled) {
				_sprite_DummyTimer.QueueDummyAction (fPostSlideDelay, 0); // now we can wait for a click.
			}

			// The shared font is moved back to point 16 because InitTallyBonus leaves it at point
			// 17.
			_sprite_Font_FGAwarded.SetMidPosition (_assetMap_QuickHitWildRedSuperWheel.Coords.GetMidPoint (16));
			_sprite_OuterWheelLandingBurst.KillParticles ();
			_sprite_QH_InnerReelLandingFireWorks.KillParticles ();
			_sprite_OuterWheelPayoutBurst.KillParticles ();
			_sprite_FGWheelFrameWedge.SetMidPosition (_point_Center);
			_sprite_FGWheelFrameWedge.SetFadeLevel (0);
		}

		/// <summary>
		/// State machine run on every frame. 0 waits for a click and spins the outer wheel; 1 waits
		/// for it to stop; 2 spins the inner wheel; 3 waits for it; 4 fades the shadow and
		/// schedules the slide-out; 5 waits for the dummy timer, then pays out.
		/// </summary>
		private void UpdateSuperWheelBonus ()
		{
			float fThenTime = PhantomUtil.PhantomGetTimeMS();

			// With insta spins the click gate passes at once. In normal play it needs both a mouse
			// press and a finished dummy timer.
			if (bInstaSpinsEnabled || PhantomUtil.IsMouseButtonDown () && _sprite_DummyTimer.ActionsComplete ()) {
				if (_iCurrentWheelBonusState == 0) {
					if (!bInstaSpinsEnabled) {
						_sprite_SuperWheelPressToSpin.QueueFade (fThenTime, 1, 0, 250);
						_sprite_SuperWheelPressToSpin.QueueStopAnimation (fThenTime + 250);
					}
					_sprite_FGWheelFramePointer.SetFadeLevel (1);
					_sprite_FGWheelFramePointer.SetMidPosition (_point_Center);
					_sprite_BehindWheelParticles.StopAnimation ();
					_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_WaitLoop.Stop ();
					_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_PlayerTouch.Play ();
					_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_Loop.Loop ();
					_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_OuterWheelSpin.Play ();
					_hydraWheel_Outer.SpinToWedgeID (_iOuterWheelWedgeStop);
					_iCurrentWheelBonusState = 1;
					return;
				}
			}

			// Wheel 1
			if (_iCurrentWheelBonusState == 1) {
				// Insta spins move on without waiting for the wheel to stop. Payout bursts play
				// only when the feature is QuickHit or XPays.
				if (_hydraWheel_Outer.IsStopped () || bInstaSpinsEnabled) {
					_iCurrentWheelBonusState = 2;
					if (!bInstaSpinsEnabled) {
						_sprite_OuterWheelLandingBurst.QueueStartAnimation (fThenTime);
						_sprite_FGWheelFrameWedge.QueueFade (fThenTime, 0, 1, 250);
					}
					if (_iBonusTriggeredBySuperWheel == _BONUS_QUICKHIT_NUM ||
						_iBonusTriggeredBySuperWheel == _BONUS_XPAYS_NUM) {
						if (!bInstaSpinsEnabled) {
							_sprite_OuterWheelPayoutBurst.QueueStartAnimation (fThenTime);
						}
					}
				} else {
					// Each change of wedge turns pointer layer 2 off and queues it back on 30 ms
					// later, so the pointer flickers once per wedge.
					if (_iCurrentOuterWheelEdgeID != _hydraWheel_Outer.GetCurrentWedgeID ()) {
						_iCurrentOuterWheelEdgeID = _hydraWheel_Outer.GetCurrentWedgeID ();
						_sprite_FGWheelFramePointer.GetAEComp ().GetLayer (2).SetDisabled (true);
						if (!bInstaSpinsEnabled) {
							_sprite_FGWheelFramePointer.QueueDisableAECompLayer (fThenTime + _FPS, 2, false);
						}
					}
				}
			} else if (_iCurrentWheelBonusState == 2) {
				// Step 2 lasts a single frame: it starts the inner spin and moves straight to step
				// 3.
				_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_OuterWheelSpin.Stop ();
				_sprite_FGWheelShadowOuter.SetMidPosition (_point_Center);
				if (!bInstaSpinsEnabled) {
					_sprite_FGWheelShadowOuter.QueueFade (fThenTime, 0, 1, _REEL_STOP_DELAY);
				}
				SetupAndSpinInnerWheel ();
				_iCurrentWheelBonusState = 3;
			} else if (_iCurrentWheelBonusState == 3) {
				// QuickHit gets fireworks, while the free-game and XPays features get the
				// inner-wheel hit animation, faded out after one animation length.
				if (_hydraWheel_Inner.IsStopped () || bInstaSpinsEnabled) {
					_iCurrentWheelBonusState = 4; 
					if (_iBonusTriggeredBySuperWheel == _BONUS_QUICKHIT_NUM) {
						if (!bInstaSpinsEnabled) {
							_sprite_QH_InnerReelLandingFireWorks.QueueStartAnimation (fThenTime);
						}
					} else if (_iBonusTriggeredBySuperWheel == _BONUS_WILD_FREE_GAMES_NUM ||
					           _iBonusTriggeredBySuperWheel == _BONUS_X_FREE_GAMES_NUM ||
					           _iBonusTriggeredBySuperWheel == _BONUS_XPAYS_NUM) {
						if (!bInstaSpinsEnabled) {
							_sprite_FG_InnerWheel_Hit.QueueFade (fThenTime, 0, 1);
							_sprite_FG_InnerWheel_Hit.QueueStartAnimation (fThenTime);
						}
						float fInnerWheelStopAnimeDuration = _sprite_FG_InnerWheel_Hit.GetAEComp ().GetAnimationDuration ();
						if (!bInstaSpinsEnabled) {
							_sprite_FG_InnerWheel_Hit.QueueFade (fThenTime + fInnerWheelStopAnimeDuration, 1, 0);
						}
					}
				} else {
					if (_iCurrentInnerWheelEdgeID != _hydraWheel_Inner.GetCurrentWedgeID ()) {
						_iCurrentInnerWheelEdgeID = _hydraWheel_Inner.GetCurrentWedgeID ();
						_sprite_FGWheelFramePointer.GetAEComp ().GetLayer (1).SetDisabled (true);
						if (!bInstaSpinsEnabled) {
							_sprite_FGWheelFramePointer.QueueDisableAECompLayer (fThenTime + _FPS, 1, false);
						}
					}
				}
			} else if (_iCurrentWheelBonusState == 4) {
				// The wheels slide out 1500 ms from now, and the dummy timer that step 5 waits on
				// ends at 1000 ms.
				_sprite_FGWheelShadowInner.SetMidPosition (_point_Center);
				if (!bInstaSpinsEnabled) {
					_sprite_FGWheelShadowInner.QueueFade (fThenTime, 0, 1, 300);
				}
				_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_Loop.Stop ();
				_iCurrentWheelBonusState = 5;
				fThenTime += 1000;
				if (!bInstaSpinsEnabled) {
					_sprite_OuterWheelPayoutBurst.QueueKillParticles (fThenTime + _HALF_SECOND);
				}
				HideAndSlideWheelsOut (fThenTime + _HALF_SECOND);
				if (!bInstaSpinsEnabled) {
					_sprite_DummyTimer.QueueDummyAction (fThenTime, 0);
				}
			} else if (_iCurrentWheelBonusState == 5) {
				if (_sprite_DummyTimer.ActionsComplete ()) {
					CheckPayoutStatus ();
				}
			}
		}

		/// <summary>
		/// In free spins the inner wheel sprite is not moved here, because UpdateGameObjects pins
		/// it to the outer wheel's position every frame. With insta spins nothing is queued.
		/// </summary>
		private void HideAndSlideWheelsOut (float fTime, float fSlideDuration = 1000)
		{
			if (!bInstaSpinsEnabled) {
				_sprite_Shadow.QueueFade (fTime, 0.7f, 0, 250);
				_sprite_FGWheelFrame.QueueMove (fTime, _point_Center, _point_CenterOffScreen, fSlideDuration);
				_sprite_FGWheelFrame.QueueFade (fTime + fSlideDuration, 1, 0, 0);
				_sprite_FGWheelFramePointer.QueueMove (fTime, _point_Center, _point_CenterOffScreen, fSlideDuration);
				_sprite_FGWheelFramePointer.QueueFade (fTime + fSlideDuration, 1, 0, 0);
				_sprite_FGWheelShadowOuter.QueueMove (fTime, _point_Center, _point_CenterOffScreen, fSlideDuration);
				_sprite_FGWheelShadowOuter.QueueFade (fTime + fSlideDuration, 1, 0, 0);
				_sprite_FGWheelShadowInner.QueueMove (fTime, _point_Center, _point_CenterOffScreen, fSlideDuration);
				_sprite_FGWheelShadowInner.QueueFade (fTime + fSlideDuration, 1, 0, 0);
				_sprite_FGWheelFramePointer.QueueMove (fTime, _point_Center, _point_CenterOffScreen, fSlideDuration);
				_sprite_FGWheelFramePointer.QueueFade (fTime + fSlideDuration, 1, 0, 0);
				_sprite_FGWheelFrameWedge.QueueMove (fTime, _point_Center, _point_CenterOffScreen, fSlideDuration);
				_sprite_OuterBonusWheel.QueueMove (fTime, _point_Wheel, _point_WheelOffScreen, fSlideDuration);
				_sprite_OuterBonusWheel.QueueFade (fTime + fSlideDuration, 1, 0, 0);
			}

			if (!IsDoingFreeSpins && !bInstaSpinsEnabled) {
				_hydraWheel_Inner.GetControlSprite ().QueueMove (fTime, _point_Wheel, _point_WheelOffScreen, fSlideDuration);
				_hydraWheel_Inner.GetControlSprite ().QueueFade (fTime + fSlideDuration, 1, 0, 0);
			}
		}

		/// <summary>
		/// Outer-wheel parts always slide in. The outer shadow, the inner wheel, the shadow and the
		/// wedge slide in only when asked.
		/// </summary>
		private void ShowAndSlideWheelsIn (float fTime, float fSlideDuration = 1000, bool bShowInnerWheel = false, bool bShowOuterShadow = false)
		{
			if (!bInstaSpinsEnabled) {
				_sprite_FGWheelFrame.QueueMove (fTime, _point_CenterOffScreen, _point_Center, fSlideDuration);
				_sprite_FGWheelFrame.QueueFade (fTime, 0, 1, 0);
				_sprite_FGWheelFramePointer.QueueMove (fTime, _point_CenterOffScreen, _point_Center, fSlideDuration);
				_sprite_FGWheelFramePointer.QueueFade (fTime, 0, 1, 0);
				_sprite_OuterBonusWheel.QueueFade (fTime, 0, 1, 0);
				_sprite_OuterBonusWheel.QueueMove (fTime, _point_WheelOffScreen, _point_Wheel, fSlideDuration);
			}
			if (bShowOuterShadow && !bInstaSpinsEnabled) {
				_sprite_FGWheelShadowOuter.QueueMove (fTime, _point_CenterOffScreen, _point_Center, fSlideDuration);
				_sprite_FGWheelShadowOuter.QueueFade (fTime, 0, 1, 0);
			}
			if (bShowInnerWheel && !bInstaSpinsEnabled) {
				_hydraWheel_Inner.GetControlSprite ().QueueFade (fTime, 0, 1, 0);
				_sprite_Shadow.QueueFade (fTime, 0, .7f, 250);
				_sprite_FGWheelFrameWedge.QueueMove (fTime, _point_CenterOffScreen, _point_Center, fSlideDuration);
				_sprite_FGWheelFrameWedge.QueueFade (fTime, 0, 1, 0);
			}
			_bShouldHideInnerWheel = !bShowInnerWheel;
		}

		/// <summary>
		/// Hides every inner face and puts the second wild wheel face on _hydraWheel_Inner. The hit
		/// sound follows the award tier, the hit animation runs at +2850 ms, the inner shadow comes
		/// at +2800 ms and the slide-out at +4300 ms. The fixed 4800 ms return value is the spin
		/// delay used by DoPlayRepeatBet and SpinActiveReels.
		/// </summary>
		private float SpinWheelToGetWilds (float fTime, int landedIndex, int wildsAwarded)
		{
			SetInnerWheelsVisibility (0);
			_hydraWheel_Inner.AttachControlSprite (_sprite_FG_WFGWheelTwo);
			ShowAndSlideWheelsIn (fTime, _HALF_SECOND, true, true);
			switch (wildsAwarded/5) {
			case 1:
			case 2:
				_hydraWheel_Inner.SetSpinStoppedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_WheelHit_Level_01);
				break;
			case 3:
				_hydraWheel_Inner.SetSpinStoppedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_WheelHit_Level_02);
				break;
			case 4:
				_hydraWheel_Inner.SetSpinStoppedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_WheelHit_Level_03);
				break;
			}
			if (!bInstaSpinsEnabled) {
				_sprite_FG_InnerWheel_Hit.QueueFade (fTime + 2850, 0, 1, 0);
				_sprite_FG_InnerWheel_Hit.QueueStartAnimation (fTime + 2850);
			}
			float fInnerWheelStopAnimeDuration = _sprite_FG_InnerWheel_Hit.GetAEComp ().GetAnimationDuration ();
			if (!bInstaSpinsEnabled) {
				_sprite_FG_InnerWheel_Hit.QueueFade (fTime + 2850 + fInnerWheelStopAnimeDuration, 1, 0, 0);
			}
			_hydraWheel_Inner.SpinToWedgeID (landedIndex);
			// 2500 + (2800 − 2500) comes to _ANTICIPATION_DELAY, 2800 ms.
			fTime += 2500 + (_ANTICIPATION_DELAY - 2500);
			_sprite_FGWheelShadowInner.SetMidPosition (_point_Center);
			if (!bInstaSpinsEnabled) {
				_sprite_FGWheelShadowInner.QueueFade (fTime, 0, 1, 300);
			}
			HideAndSlideWheelsOut (fTime + 1500);
			return 4800;
		}

		/// <summary>
		/// Hides the old multiplier digits 250 ms in, draws the wedge and the multiplier, and spins
		/// the multiplier face. The new digits show at +3000 ms. m_iFreeSpinMultiplier is set at
		/// once, so this spin's payout uses it. Returns 4800 ms to delay reel 0.
		/// </summary>
		private float SpinWheelToGetPaylineMultiplier (float fTime)
		{
			if (!bInstaSpinsEnabled) {
				_sprite_INFOTXT_XFG_TallyMultiplier.QueueFade (fTime, 1, 0, 250);
			}
			DisableXFGMultiplerNumbers (fTime + 250);
			int landedIndex = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetFreeSpinsMultiplierLandingIndex ();
			m_iFreeSpinMultiplier = ((QuickHitWildRedSuperWheelMathModel)mathModel).GetFreeSpinWinMultiplier ();
			SetInnerWheelsVisibility (0);
			_hydraWheel_Inner.AttachControlSprite (_sprite_FGFGXMultiplierWheel);
			ShowAndSlideWheelsIn (fTime, _HALF_SECOND, true, true);
			// Multipliers 2, 3 and 5 enable digit layer pairs 0/1, 2/3 and 4/5. Any other value
			// leaves the digits off.
			switch (m_iFreeSpinMultiplier) {
			case 2:
				_hydraWheel_Inner.SetSpinStoppedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_WheelHit_Level_01);
				if (!bInstaSpinsEnabled) {
					_sprite_INFOTXT_XFG_TallyMultiplier.QueueDisableAECompLayer (fTime + 250, 0, false);
					_sprite_INFOTXT_XFG_TallyMultiplier.QueueDisableAECompLayer (fTime + 250, 1, false);
				}
				break;
			case 3:
				_hydraWheel_Inner.SetSpinStoppedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_WheelHit_Level_02);
				if (!bInstaSpinsEnabled) {
					_sprite_INFOTXT_XFG_TallyMultiplier.QueueDisableAECompLayer (fTime + 250, 2, false);
					_sprite_INFOTXT_XFG_TallyMultiplier.QueueDisableAECompLayer (fTime + 250, 3, false);
				}
				break;
			case 5:
				_hydraWheel_Inner.SetSpinStoppedSound (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_WheelHit_Level_03);
				if (!bInstaSpinsEnabled) {
					_sprite_INFOTXT_XFG_TallyMultiplier.QueueDisableAECompLayer (fTime + 250, 4, false);
					_sprite_INFOTXT_XFG_TallyMultiplier.QueueDisableAECompLayer (fTime + 250, 5, false);
				}
				break;
			}
			if (!bInstaSpinsEnabled) {
				_sprite_FG_InnerWheel_Hit.QueueFade (fTime + 2850, 0, 1, 0);
				_sprite_FG_InnerWheel_Hit.QueueStartAnimation (fTime + 2850);
			}
			float fInnerWheelStopAnimeDuration = _sprite_FG_InnerWheel_Hit.GetAEComp ().GetAnimationDuration ();
			if (!bInstaSpinsEnabled) {
				_sprite_FG_InnerWheel_Hit.QueueFade (fTime + 2850 + fInnerWheelStopAnimeDuration, 1, 0, 0);
			}
			_hydraWheel_Inner.SpinToWedgeID (landedIndex);
			if (!bInstaSpinsEnabled) {
				_sprite_INFOTXT_XFG_TallyMultiplier.QueueFade (fTime + 3000, 0, 1, 250);
				_sprite_INFOTXT_XFG_TallyMultiplier.QueueStartAnimation (fTime + 3000);
			}
			fTime += _ANTICIPATION_DELAY;
			_sprite_FGWheelShadowInner.SetMidPosition (_point_Center);
			if (!bInstaSpinsEnabled) {
				_sprite_FGWheelShadowInner.QueueFade (fTime, 0, 1, 300);
			}
			HideAndSlideWheelsOut (fTime + 1500);
			return 4800;
		}

		/// <summary>
		/// Turns off digit layers 0 to 5, which covers every pair SpinWheelToGetPaylineMultiplier
		/// can enable.
		/// </summary>
		private void DisableXFGMultiplerNumbers (float fTime)
		{
			for (int i = 0; i <= 5; i++) {
				if (!bInstaSpinsEnabled) {
					_sprite_INFOTXT_XFG_TallyMultiplier.QueueDisableAECompLayer (fTime, i, true);
				}
			}
		}

		/// <summary>
		/// Leaves exactly one of reel sets 0 to 2 active and visible.
		/// </summary>
		void SwitchActiveReelSetTo (int iReelSetID)
		{
			for (int i = 0; i <= 2; i++) {
				HydraReelSet reelSet = GetReelSet (i);
				if (i == iReelSetID) {
					reelSet.SetIsActive (true);
					reelSet.SetIsVisible (true);
				} else {
					reelSet.SetIsActive (false);
					reelSet.SetIsVisible (false);
				}
			}
		}

		#endregion SuperWheelBonus Functions

		/// <summary>
		/// Adds one total bet to the free-spin win, then counts it up over 5660 ms from +500 ms. It
		/// clears the wild total and sets _iBonusTriggeredBySuperWheel to -1, which ends the
		/// free-game branches in the spin, skill-stop and precog code.
		/// </summary>
		private void InitTallyBonus()
		{
			EndPaylineCycling ();
			HideFreeGamesInfoText ();
			m_i64FreeSpinWinAmount += GetTotalBetAmount (true);
			_creditAccumulator_Tally.Reset ();
			float fAccumulatorDelay = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled) {
				_sprite_Shadow.QueueFade (fAccumulatorDelay, 0, .7f, 250);
				_sprite_FGTally.QueueFade (fAccumulatorDelay, 0, 1, 250);
				_sprite_FGTally.QueueStartAnimation (fAccumulatorDelay);
			}
			_creditAccumulator_Tally.Add (m_i64FreeSpinWinAmount, 5660, fAccumulatorDelay + 500);
			_sprite_Font_FGAwarded.SetMidPosition (_assetMap_QuickHitWildRedSuperWheel.Coords.GetMidPoint (17));
			if (!bInstaSpinsEnabled) {
				_sprite_Font_FGAwarded.QueueFade (fAccumulatorDelay + 500, 0, 1, 250);
			}
			_iTotalAwardedWildsCount = 0;
			if (!bInstaSpinsEnabled) {
				_sprite_DummyTimer.QueuePlaySound (fAccumulatorDelay, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_TransOut);
			}
			_iBonusTriggeredBySuperWheel = -1;
			pSlotCelebrationManager.StopFreeSpinMusic (_REEL_STOP_DELAY);
			if (!bInstaSpinsEnabled) {
				_sprite_DummyTimer.QueueDummyAction (fAccumulatorDelay, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_TransOut.GetSampleLength ());
			}
			SetFirstReelSpinDuration (500);
		}

		/// <summary>
		/// After the transition sound, restores the base plate colours, reel set 0, the info texts
		/// and a multiplier of 1.
		/// </summary>
		private void UpdateTallyBonus()
		{
			if (_sprite_DummyTimer.ActionsComplete ()) {
				SetBackGroundAndReelsBackColors (spriteReelPlate, 0);
				SwitchActiveReelSetTo (0);
				_infoTexts_BaseGame.SetEnabled (true);
				m_iFreeSpinMultiplier = 1;
				float thenTime = PhantomUtil.PhantomGetTimeMS();
				if (!bInstaSpinsEnabled) {
					_sprite_Shadow.QueueFade (thenTime, .7f, 0, 250);
					_sprite_Font_FGAwarded.QueueFade (thenTime, 1, 0, 250);
					_sprite_FGTally.QueueFade (thenTime, 1, 0, 250);
				}
				_sprite_FGTally.GetAEComp ().GetLayer (0).GetReplacementSprite ().KillParticles ();
				CheckPayoutStatus ();
			}
		}

		/// <summary>
		/// Fades only the tally banner that is still visible. Its digits are cleared whether or not
		/// insta spins are on.
		/// </summary>
		void HideFreeGamesInfoText()
		{
			float thenTime = PhantomUtil.PhantomGetTimeMS();
			if (_sprite_INFOTXT_WFG_Tally.GetFadeLevel () > 0) {
				if (!bInstaSpinsEnabled) {
					_sprite_INFOTXT_WFG_Tally.QueueFade (thenTime, 1, 0, 250);
					_sprite_INFOTXT_WFG_TallyFont.QueueFade (thenTime, 1, 0, 250);
				}
			}
			if (_sprite_INFOTXT_XFG_Tally.GetFadeLevel () > 0) {
				if (!bInstaSpinsEnabled) {
					_sprite_INFOTXT_XFG_Tally.QueueFade (thenTime, 1, 0, 250);
					_sprite_INFOTXT_XFG_TallyMultiplier.QueueFade (thenTime, 1, 0, 250);
				}
				DisableXFGMultiplerNumbers (thenTime);
			}
		}

		/// <summary>
		/// The outer stop picks the inner face: 0 is QuickHit, 2 and 6 are free-game multiplier, 4
		/// and 8 are wild free games, and odd stops are the pays wheel. The face is placed on the
		/// outer wheel's current position before the inner spin.
		/// </summary>
		void SetupAndSpinInnerWheel()
		{
			float midWheelX = _sprite_OuterBonusWheel.GetPosition ().x;
			float midWheelY = _sprite_OuterBonusWheel.GetPosition ().y;

			switch (_iOuterWheelWedgeStop) {
			case 0:
				_sprite_InnerBonusQuickHitXWheel.SetFadeLevel (1);
				_sprite_InnerBonusQuickHitXWheel.SetMidPositionXY (midWheelX, midWheelY);
				_hydraWheel_Inner.AttachControlSprite (_sprite_InnerBonusQuickHitXWheel);
				break;
			case 2:
			case 6:
				_sprite_InnerBonusFreeGameXWheel.SetFadeLevel (1);
				_sprite_InnerBonusFreeGameXWheel.SetMidPositionXY (midWheelX, midWheelY);
				_hydraWheel_Inner.AttachControlSprite (_sprite_InnerBonusFreeGameXWheel);
				break;
			case 1:
			case 3:
			case 5:
			case 7:
			case 9:
				_sprite_InnerBonusPaysWheel.SetFadeLevel (1);
				_sprite_InnerBonusPaysWheel.SetMidPositionXY (midWheelX, midWheelY);
				_hydraWheel_Inner.AttachControlSprite (_sprite_InnerBonusPaysWheel);
				break;
			case 4:
			case 8:
				_sprite_FG_WFGWheel1.SetFadeLevel (1);
				_sprite_FG_WFGWheel1.SetMidPositionXY (midWheelX, midWheelY);
				_hydraWheel_Inner.AttachControlSprite (_sprite_FG_WFGWheel1);
				break;
			}
			_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_Wheel_Loop.Play ();
			_hydraWheel_Inner.SpinToWedgeID (_iInnerWheelWedgeStop);
		}

		/// <summary>
		/// Called before a free-game wheel attaches its face, so faces from earlier spins do not
		/// stay visible.
		/// </summary>
		void SetInnerWheelsVisibility(float fFadeLevel)
		{
			_sprite_InnerBonusPaysWheel.SetFadeLevel (fFadeLevel);
			_sprite_FG_WFGWheel1.SetFadeLevel (fFadeLevel);
			_sprite_InnerBonusFreeGameXWheel.SetFadeLevel (fFadeLevel);
			_sprite_InnerBonusQuickHitXWheel.SetFadeLevel (fFadeLevel);
			_sprite_FGFGXMultiplierWheel.SetFadeLevel (fFadeLevel);
		}

		private void InitBigWinCelebrationBonus()
		{
			float fOffset = PhantomUtil.PhantomGetTimeMS();
			_sprite_CELBigWin.SetFadeLevel (1);
			_sprite_CELBigWin.StartAnimation ();
			_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_BigWin.Play ();
			if (!bInstaSpinsEnabled) {
				_sprite_DummyTimer.QueueDummyAction (fOffset, _sprite_CELBigWin.GetAEComp ().GetAnimationDuration ());
			}
		}

		private void UpdateBigWinCelebrationBonus()
		{
			if (_sprite_DummyTimer.ActionsComplete ()) {
				_sprite_CELBigWin.StopAnimation ();
				_sprite_CELBigWin.GetAEComp ().GetLayer (1).GetReplacementSprite ().KillParticles ();
				_sprite_CELBigWin.SetFadeLevel (0);
				CheckPayoutStatus ();
			}
		}

		/// <summary>
		/// A payout task is shown for 1500 ms and transitions out in 3000 ms; with insta spins both
		/// are 5 ms.
		/// </summary>
		void AddPayoutBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation payoutInfo = new BonusInformation ();
			payoutInfo.eTaskType = BonusRoundTasks.PAYOUT;
			payoutInfo.fTimeToShowTriggered = (bInstaSpinsEnabled) ? 5 : 1500;
			payoutInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled) ? 5 : 3000;
			AddBonusToQueue (payoutInfo, theQueue);
		}

		/// <summary>
		/// Uses the payout task queue. The triggering bonus symbols are attached as its winning
		/// line.
		/// </summary>
		private void AddFreeSpinsBonusToQueue (PhantomArrayList<BonusInformation> theQueue, int iFreeSpinCount)
		{
			BonusInformation info = new BonusInformation ();
			info.m_bUsePayoutTaskQueue = true;
			info.eTaskType = BonusRoundTasks.FREE_SPINS;
			info.fTimeToShowTriggered = (bInstaSpinsEnabled) ? 5 : 0;
			info.fTimeToTransitionOutOf = (bInstaSpinsEnabled) ? 5 : 0;
			info.iFreeSpinCount = iFreeSpinCount;
			SetWinningLinesForBonus (info);
			AddBonusToQueue (info, theQueue);
		}

		/// <summary>
		/// Shown for 3600 ms as triggered; InitBonusTriggered plays the alarm sprites during that
		/// time.
		/// </summary>
		private void AddSuperWheelBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation info = new BonusInformation ();
			info.bNeedsToShowPaylineInfo = true;
			info.bNeedToShowTriggeredText = false;
			info.eTaskType = BonusRoundTasks.BONUS;
			info.iUniqueID = _BONUS_SUPER_WHEEL_B_NUM;
			info.m_bUsePayoutTaskQueue = false;
			info.line.winningLineType = WinningLineTypes.BONUS;
			info.fTimeToShowTriggered = (bInstaSpinsEnabled) ? 5 : 3600;
			info.fTimeToTransitionOutOf = (bInstaSpinsEnabled) ? 5 : 3000;
			AddBonusToQueue (info, theQueue);
		}

		private void AddTallyBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation info = new BonusInformation ();
			info.bNeedsToShowPaylineInfo = false;
			info.bNeedToShowTriggeredText = false;
			info.eTaskType = BonusRoundTasks.BONUS;
			info.iUniqueID = _BONUS_SUPER_WHEEL_FREE_GAME_TALLY_NUM;
			info.fTimeToShowTriggered = 0;
			info.fTimeToTransitionOutOf = (bInstaSpinsEnabled) ? 5 : 3000;
			AddBonusToQueue (info, theQueue);
		}

		private void AddXFreeGameBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation freeSpinsBonusInfo = new BonusInformation ();
			freeSpinsBonusInfo.bNeedsToShowPaylineInfo = true;
			freeSpinsBonusInfo.bNeedToShowTriggeredText = false;
			freeSpinsBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			freeSpinsBonusInfo.iUniqueID = _BONUS_X_FREE_GAMES_NUM;
			freeSpinsBonusInfo.m_bUsePayoutTaskQueue = false;
			freeSpinsBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			freeSpinsBonusInfo.fTimeToShowTriggered = 0;
			freeSpinsBonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled) ? 5 : 3000;
			AddBonusToQueue (freeSpinsBonusInfo, theQueue);
		}

		void AddQuickHitBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation info = new BonusInformation ();
			info.bNeedsToShowPaylineInfo = true;
			info.bNeedToShowTriggeredText = false;
			info.eTaskType = BonusRoundTasks.BONUS;
			info.iUniqueID = _BONUS_QUICKHIT_NUM;
			info.m_bUsePayoutTaskQueue = false;
			info.line.winningLineType = WinningLineTypes.BONUS;
			info.fTimeToShowTriggered = 0;
			info.fTimeToTransitionOutOf = (bInstaSpinsEnabled) ? 5 : 3000;
			SetWinningLinesForBonus (info);
			AddBonusToQueue (info, theQueue);
		}

		void AddXPaysBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation freeSpinsBonusInfo = new BonusInformation ();
			freeSpinsBonusInfo.bNeedsToShowPaylineInfo = true;
			freeSpinsBonusInfo.bNeedToShowTriggeredText = false;
			freeSpinsBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			freeSpinsBonusInfo.iUniqueID = _BONUS_XPAYS_NUM;
			freeSpinsBonusInfo.m_bUsePayoutTaskQueue = false;
			freeSpinsBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			freeSpinsBonusInfo.fTimeToShowTriggered = 0;
			freeSpinsBonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled) ? 5 : 3000;
			AddBonusToQueue (freeSpinsBonusInfo, theQueue);
		}

		private void AddWildFreeGameBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation freeSpinsBonusInfo = new BonusInformation ();
			freeSpinsBonusInfo.bNeedsToShowPaylineInfo = true;
			freeSpinsBonusInfo.bNeedToShowTriggeredText = false;
			freeSpinsBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			freeSpinsBonusInfo.iUniqueID = _BONUS_WILD_FREE_GAMES_NUM;
			freeSpinsBonusInfo.m_bUsePayoutTaskQueue = false;
			freeSpinsBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
			freeSpinsBonusInfo.fTimeToShowTriggered = 0;
			freeSpinsBonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled) ? 5 : 3000;
			AddBonusToQueue (freeSpinsBonusInfo, theQueue);
		}

		/// <summary>
		/// When bAddToFrontOfQueue is set, the entry is pushed ahead of everything queued, so it
		/// plays next. UpdateXPaysBonus uses this.
		/// </summary>
		private void Add5OfAKindBonusToQueue (PhantomArrayList<BonusInformation> theQueue, bool bAddToFrontOfQueue = false)
		{
			BonusInformation info = new BonusInformation ();
			info.bNeedsToShowPaylineInfo = true;
			info.bNeedToShowTriggeredText = false;
			info.eTaskType = BonusRoundTasks.BONUS;
			info.iUniqueID = _BONUS_5_OF_A_KIND_NUM;
			info.m_bUsePayoutTaskQueue = false;
			info.line.winningLineType = WinningLineTypes.BONUS;
			info.fTimeToShowTriggered = 0;
			info.fTimeToTransitionOutOf = (bInstaSpinsEnabled) ? 5 : 3000;
			if (bAddToFrontOfQueue) {
				AddBonusToFrontOfQueue (info, theQueue);
			} else {
				AddBonusToQueue (info, theQueue);
			}
		}

		private void AddBigWinCelebrationBonusToQueue (PhantomArrayList<BonusInformation> theQueue, bool bAddToFrontOfQueue = false)
		{
			BonusInformation info = new BonusInformation ();
			info.bNeedsToShowPaylineInfo = true;
			info.bNeedToShowTriggeredText = false;
			info.eTaskType = BonusRoundTasks.BONUS;
			info.iUniqueID = _BONUS_BIG_WIN_NUM;
			info.m_bUsePayoutTaskQueue = false;
			info.line.winningLineType = WinningLineTypes.BONUS;
			info.fTimeToShowTriggered = 0;
			info.fTimeToTransitionOutOf = (bInstaSpinsEnabled) ? 5 : 3000;
			if (bAddToFrontOfQueue) {
				AddBonusToFrontOfQueue (info, theQueue);
			} else {
				AddBonusToQueue (info, theQueue);
			}
		}

		private void AddBonusToFrontOfQueue (BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
		{
			pQueue.PushFront (bonusInfo);
		}

		/// <summary>
		/// Returns zero, so there is no wait leaving free-spin mode.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinModeDuration ()
		{
			return 0;
		}

		/// <summary>
		/// Clears the per-spin tallies and multipliers, and takes down any QuickHit banner still up
		/// from the last spin before the info texts return.
		/// </summary>
		protected override void ResetSpinBasedVariables ()
		{
			base.ResetSpinBasedVariables ();
			_bIsDoingPrecog = false;
			_iBaseGamePayMultiplier = 1;
			_iTotalNumBonusSymbolsLanded = 0;
			_iTotalNumQuickHitSymbolsLanded = 0;
			_bIsDoingXPayOuts = false;
			if (_bIsDoingQHCelebrations) {
				_sprite_INFOTXT_QuickHit.SetFadeLevel (0);
				_sprite_INFOTXT_QuickHit.GetAEComp ().GetLayer (0).GetReplacementSprite ().KillParticles ();
				DisableQuickHitInfoTextLayers ();
				_infoTexts_BaseGame.SetEnabled (true);
				_bIsDoingQHCelebrations = false;
			}
		}

		/// <summary>
		/// In the base game, any super-wheel landing sprite still visible or still running actions
		/// is stopped and hidden when payline cycling ends.
		/// </summary>
		protected override void EndPaylineCycling ()
		{
			base.EndPaylineCycling ();
			if (!IsDoingFreeSpins) {
				for (int i = 0; i < _sprites_SuperWheelSymbolLandingAnim.Length; i++) {
					if (_sprites_SuperWheelSymbolLandingAnim [i].GetFadeLevel () == 1 ||
					    !_sprites_SuperWheelSymbolLandingAnim [i].ActionsComplete ()) {
						_sprites_SuperWheelSymbolLandingAnim [i].ClearActionsQueue ();
						_sprites_SuperWheelSymbolLandingAnim [i].StopAnimation ();
						_sprites_SuperWheelSymbolLandingAnim [i].SetFadeLevel (0);
					}
				}
			}
		}

		/// <summary>
		/// Each landed reel stops the next one 100 ms later, or 2900 ms later with anticipation, so
		/// the reels stop in a chain from 0 to 4. A reel's symbols take either the super-wheel path
		/// or the QuickHit path, not both.
		/// </summary>
		public override void HandleReelLandedEvent (int iReelSetID, int iReelID)
		{
			float eventRelativeTime = PhantomUtil.PhantomGetTimeMS();
			float timeOffset = 0;
			float animationTimeOffset = 300;
			_bShouldHideInnerWheel = true;
			int iNumSuperWheelLandedOnReel = GetNumberOfSymbolsOnReel (iReelSetID, iReelID, SYM_SUPER_WHEEL_NUM);
			_iTotalNumBonusSymbolsLanded += iNumSuperWheelLandedOnReel;
			// IsWheelBonusPossible allows only tallies of 1, 2 and 3, so the landing-sprite index
			// tally − 1 stays between 0 and 2. Symbols on reels 1, 2 and 3 use sprites 0, 1 and 2.
			if (iNumSuperWheelLandedOnReel > 0 && IsWheelBonusPossible (iReelID)) {
				_sprites_SuperWheelSymbolLandingAnim [_iTotalNumBonusSymbolsLanded - 1].GetAEComp ().SetPlaybackInfo (
					0, _SYM_SUPER_WHEEL_LANDING_LOOP_END_FRAME, _FPS, true, 0,
					_SYM_SUPER_WHEEL_LANDING_LOOP_END_FRAME, _SYM_SUPER_WHEEL_LANDING_LOOP_START_FRAME);
				_sprites_SuperWheelSymbolLandingAnim [_iTotalNumBonusSymbolsLanded - 1].SetMidPosition (GetReelSet (iReelSetID).GetSymbolMidPosition(iReelID, GetReelSet(iReelSetID).GetSymbolRowOnReel(iReelID,SYM_SUPER_WHEEL_NUM)));
				if (!bInstaSpinsEnabled) {
					_sprites_SuperWheelSymbolLandingAnim [_iTotalNumBonusSymbolsLanded - 1].QueueFade (eventRelativeTime + animationTimeOffset, 0, 1, 1);
					_sprites_SuperWheelSymbolLandingAnim [_iTotalNumBonusSymbolsLanded - 1].QueueStartAnimation (eventRelativeTime + animationTimeOffset);
				}
				// Holds the spin open until the landing animation has started, 300 + 333.3 ms from
				// now.
				DelayEndOfSpin = eventRelativeTime + animationTimeOffset + 333.3333f;
				_assetMap_QuickHitWildRedSuperWheel.samples_QHWRWR_Ant [_iTotalNumBonusSymbolsLanded - 1].Play();
				// Anticipation is skipped on a skill stop. Otherwise, for the second symbol on
				// reel 2 with no precog, it dims reel 3 and runs its particles for 2800 ms.
				if (!m_bDoingSkillStop) {
					if (ShouldDoWheelBonusAnticipation (iReelID)) {
						timeOffset = _ANTICIPATION_DELAY;
						_assetMap_QuickHitWildRedSuperWheel.sample_QHWRWR_Ant_02_Windup.Play ();
						if (!bInstaSpinsEnabled) {
							_sprite_ReelAnticipationDimmer.QueueFade (eventRelativeTime, 0, 0.4f, 0);
							_sprite_ParticleReelAnticipation.QueueFade (eventRelativeTime, 0, 1, 0);
							_sprite_ParticleReelAnticipation.QueueStartAnimation (eventRelativeTime);
							eventRelativeTime += timeOffset;
							_sprite_ParticleReelAnticipation.QueueKillParticles (eventRelativeTime);
							_sprite_ParticleReelAnticipation.QueueFade (eventRelativeTime, 1, 0, 0);
							_sprite_ReelAnticipationDimmer.QueueFade (eventRelativeTime, .4f, 0, 0);
						}
					}
				}
			} else {
				// Also reached when a super-wheel symbol lands off the bonus path; the QuickHits
				// on that reel are still counted.
				int iNumQuickHitSymbolsLand = GetNumberOfSymbolsOnReel (iReelSetID, iReelID, SYM_QUICKHIT_NUM);
				_iTotalNumQuickHitSymbolsLanded += iNumQuickHitSymbolsLand;
				// Every QuickHit in a visible row gets a hit action at +300 ms, and the spin end
				// moves past that animation plus 100 ms. Reels with nothing to show play their
				// plain stop sound.
				if (iNumQuickHitSymbolsLand > 0 && IsQuickHitPayoutPossible (iReelID)) {
					// we want QuickHit symbols to anticipate so no need to queue AnticipationTime here
					for (int rowID = 1; rowID <= GetReelSet(iReelSetID).GetNumberOfVisibleRowsForReel(iReelID); rowID++) {
						if (GetReelSet (iReelSetID).GetSymbolImageIndex (iReelID, rowID) == SYM_QUICKHIT_NUM) {
							HydraSymbol sym = GetReelSet (iReelSetID).GetHydraSymbolImage (iReelID, rowID);
							sym.AddHydraActionToQueue (new QuickHitWildRedSuperWheelSymbolHitAction (eventRelativeTime + animationTimeOffset, _assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_QuickHit_Land.GetAnimationDuration (), 
								_assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_QuickHit_Land, _assetMap_QuickHitWildRedSuperWheel.aecomps_AnimationForBaseGameSymbols [SYM_QUICKHIT_NUM]));
						}
					}
					DelayEndOfSpin = eventRelativeTime + animationTimeOffset + _assetMap_QuickHitWildRedSuperWheel.aeComp_SYM_QuickHit_Land.GetAnimationDuration() + _REEL_STOP_DELAY;
					_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_QuickHitAnt.Play ();
				} else {
					_assetMap_QuickHitWildRedSuperWheel.samples_Block_ReelStop [iReelID].Play ();
				}
			}
			// Reel 4 is the last of the chain, so it starts no further stop.
			if (iReelID < 4) {
				GetReelSet (iReelSetID).StopReel (iReelID + 1, _REEL_STOP_DELAY + timeOffset);
			}
			// Fades out the wind-up sound that anticipation started once reel 3 has landed.
			if(iReelID == 3 && _assetMap_QuickHitWildRedSuperWheel.sample_QHWRWR_Ant_02_Windup.IsPlaying ()){
				_assetMap_QuickHitWildRedSuperWheel.sample_QHWRWR_Ant_02_Windup.SetFadeOut (200);
			}
		}

		/// <summary>
		/// Only a continuing run counts: one symbol by reel 1, two by reel 2, three by reel 3 or
		/// later. A symbol on reel 0 makes the tally run ahead, so later symbols on reels 1 and 2
		/// also fail these checks.
		/// </summary>
		bool IsWheelBonusPossible (int iReelID)
		{
			if ((iReelID == 1 && _iTotalNumBonusSymbolsLanded == 1)
			    || (iReelID == 2 && _iTotalNumBonusSymbolsLanded == 2)
			    || (iReelID >= 3 && _iTotalNumBonusSymbolsLanded == 3) ) {
				return true;
			}
			return false;
		}

		bool ShouldDoWheelBonusAnticipation (int iReelID)
		{
			return (iReelID == 2 && _iTotalNumBonusSymbolsLanded == 2 && !_bIsDoingPrecog);
		}

		/// <summary>
		/// The tally already includes this reel. For example, one QuickHit on reel 0 gives 1, so it
		/// animates; reel 3 needs 2 or more and reel 4 needs 3 or more.
		/// </summary>
		bool IsQuickHitPayoutPossible (int iReelID)
		{
			if ((iReelID <= 2 && _iTotalNumQuickHitSymbolsLanded > 0)
				|| (iReelID == 3 && _iTotalNumQuickHitSymbolsLanded >= 2)
				|| (iReelID == 4 && _iTotalNumQuickHitSymbolsLanded >= 3)){
				return true;
			} 
			return false;
		}

		/// <summary>
		/// When fewer than three super-wheel symbols landed, each landing sprite still running
		/// jumps to frame 25 and plays once to frame 59 instead of looping.
		/// </summary>
		public override void ClearOverlaysAndSetSymbolTypes ()
		{
			base.ClearOverlaysAndSetSymbolTypes ();
			if (_iTotalNumBonusSymbolsLanded < _NUM_BONUS_SYM_REQUIRED_FOR_WHEEL_BONUS) {
				for (int i = 0; i < _sprites_SuperWheelSymbolLandingAnim.Length; i++) {
					if (!_sprites_SuperWheelSymbolLandingAnim [i].ActionsComplete ()) {
						_sprites_SuperWheelSymbolLandingAnim [i].GetAEComp ().SetCurrentFrame (_SYM_SUPER_WHEEL_LANDING_LOOP_END_FRAME);
						_sprites_SuperWheelSymbolLandingAnim [i].GetAEComp ().SetEndFrame (_SYM_SUPER_WHEEL_LANDING_LAST_FRAME);
						_sprites_SuperWheelSymbolLandingAnim [i].GetAEComp ().SetLoopFlag (false);
					}
				}
			}
		}

		public override void InitInfotexts ()
		{
			base.InitInfotexts ();

			// Five base-game banner sprites are rotated by HydraInfotext. Its update is keyed to
			// SPIN_STARTED.
			_infoTexts_BaseGame = new HydraInfotext (1, 3);

			for (int i = 0; i < 5; i++) {
				PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap_QuickHitWildRedSuperWheel.aeComps_InfoTexts [i],
					_point_Center);
				_infoTexts_BaseGame.AddInfotextSpriteAndTransitionDelegates (sprite, 
					new HydraInfotext.TransitionDelegate (TransInInfotext), 
					new HydraInfotext.TransitionDelegate (TransOutInfotext));

			}

			_infoTexts_BaseGame.SetUpdateCheckSlotEvent (SlotEventTypes.SPIN_STARTED);
			_infoTexts_BaseGame.SetEnabled (true);

		}

		/// <summary>
		/// Returns the 500 ms transition length. The length stays the same with insta spins even
		/// though no fade is queued.
		/// </summary>
		float TransInInfotext (PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			float fCurrentTimeOffset = fStartTime;
			if (!bInstaSpinsEnabled) {
				pSprite.QueueFade (fCurrentTimeOffset, 0, 1, _HALF_SECOND);
				pSprite.QueueStartAnimation (fCurrentTimeOffset);
			}
			return (fCurrentTimeOffset + _HALF_SECOND ) - fStartTime;
		}

		float TransOutInfotext (PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			float fCurrentTimeOffset = fStartTime;
			if (!bInstaSpinsEnabled) {
				pSprite.QueueFade (fCurrentTimeOffset, 1, 0, _HALF_SECOND);
			}
			return (fCurrentTimeOffset + _HALF_SECOND) - fStartTime;
		}

		public override void InitCelebrations ()
		{
			pSlotCelebrationManager = new HydraSlotCelebrations (ShowAsCash);
			pSlotCelebrationManager.InitBaseSamples (_assetMap_QuickHitWildRedSuperWheel.samples_QHB_CreditRack);
			pSlotCelebrationManager.SetPlayTrailingAudioForBangups (true);
			pSlotCelebrationManager.InitFreeSpinSamples (_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_Loop,
				_assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_CreditSync, _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_FG_CreditStop);
			pSlotCelebrationManager.SetThreshold (1, 50);
			pSlotCelebrationManager.AddMainParticleSystem (_assetMap_QuickHitWildRedSuperWheel.part_CoinsAndGems, 1);
			pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel (false);
			// base bangup
			float[] flist_CountUpDurations = new float[] {1255, 2100, 3250, 5050, 10070, 26858, 33565, 80563, 161123};
			// Thresholds and count-up durations are paired by index; for example, threshold 161
			// uses 5050 ms and threshold 3000 uses 161123 ms.
			int[] ilist_WinAmountThresholds = new int[] { 0, 33, 65, 161, 241, 520, 800, 1800, 3000 };
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations (ilist_WinAmountThresholds, flist_CountUpDurations);
		}

		public override void InitMathModel ()
		{
			base.InitMathModel ();
			mathModel = new QuickHitWildRedSuperWheelMathModel ();
			mathModel.SetMathLoader (_assetMap_QuickHitWildRedSuperWheel.mathLoader);
			mathModel.InitMathVars ();
		}

		/// <summary>
		/// 30 paylines, all bet. The feature bet of 10 is included in scatter pays because
		/// DoesScatterIncludeFeatureBet returns true.
		/// </summary>
		public override void InitPreAssetVariables ()
		{
			base.InitPreAssetVariables ();
			m_iNumberOfPaylines = 30;
			m_iPaylinesBetCount = 30;
			m_iFeatureBet = 10;
		}

		// ---- EventTracking ---- //

		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// Registers reel sets 0, 1 and 2 with the collectables info. Sets 1 and 2 also pass 6 and
		/// 7, the multiplier and wild free-game bonus IDs.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo (0, 15);
			collectableInfo.SetReelSetInfo (1, 15, 6);
			collectableInfo.SetReelSetInfo (2, 15, 7);
		}
		#endregion game-specific helper functions
		#endregion iMachineGame methods



		#region cheats


		/// <summary>
		/// The free-spin cheat stops every reel of set 0 on a super-wheel symbol. Wheel cheats
		/// store their button indices so their labels can change later.
		/// </summary>
		protected override void InitCheatWindow ()
		{
			base.InitCheatWindow ();
			int[][][] iSetupFsReels = HydraUtil.CreateActiveReelStops(3, 5);
			iSetupFsReels [0] [0][0] = GetRandomReelStopForSymbol (0, 0, SYM_SUPER_WHEEL_NUM);
			iSetupFsReels [0] [1][0] = GetRandomReelStopForSymbol (0, 1, SYM_SUPER_WHEEL_NUM);
			iSetupFsReels [0] [2][0] = GetRandomReelStopForSymbol (0, 2, SYM_SUPER_WHEEL_NUM);
			iSetupFsReels [0] [3][0] = GetRandomReelStopForSymbol (0, 3, SYM_SUPER_WHEEL_NUM);
			iSetupFsReels [0] [4][0] = GetRandomReelStopForSymbol (0, 4, SYM_SUPER_WHEEL_NUM);
			pCheatWindow.ActivateFreeSpinCheat (iSetupFsReels);
			pCheatWindow.AddCustomCheat ("Bonus Symbols", CheatTriggerBonus, true);
			pCheatWindow.AddCustomCheat ("Quick Hit Symbols", CheatTriggerQuickHit, true);
			pCheatWindow.AddCustomCheat ("Kill Bankroll", CheatKillBankRoll, false);
			pCheatWindow.AddCustomCheat ("Kill Free Spins", CheatKillFreeSpins, true);
			pCheatWindow.AddCustomCheat ("Cheat Outer Wheel - Inactive", CheatOuterWheel, true);
			_iCHEAT_OuterWheel = pCheatWindow.GetLastCustomButtonIndex ();
			pCheatWindow.AddCustomCheat ("Cheat Inner Wheel - Inactive", CheatInnerWheel, true);
			_iCHEAT_InnerWheel = pCheatWindow.GetLastCustomButtonIndex ();
			pCheatWindow.AddCustomCheat ("Cheat FG Multiplier - Inactive", CheatFreeGamesMultiplier, true);
			_iCHEAT_FreeGamesMultiplier = pCheatWindow.GetLastCustomButtonIndex ();
			pCheatWindow.AddCustomCheat ("Fake Cheat", CheatDummyLocation, false);
			pCheatWindow.AddCustomCheat ("Cheat WFG Wilds Added - Inactive", CheatWildFreeGamesWildsAdded, true);
			_iCHEAT_WildsAdded = pCheatWindow.GetLastCustomButtonIndex ();
		}

		int GetRandomReelStopForSymbol (int reelset, int reel, int symbolID)
		{
			int val = pListReelSets.At(reelset).GetReel (reel).GetRandomReelStopForDesiredLandingSymbol (symbolID);
			return val;
		}

		void CheatTriggerBonus (ButtonEvent e)
		{
			CheatTriggeSpecificSymbol (GetAppropriateReelSetID (), SYM_SUPER_WHEEL_NUM);
		}

		void CheatTriggerQuickHit (ButtonEvent e)
		{
			CheatTriggeSpecificSymbol (GetAppropriateReelSetID (), SYM_QUICKHIT_NUM);
		}

		/// <summary>
		/// Places every reel of the given set on a random stop that lands the symbol, then marks
		/// the set to use those cheat stops.
		/// </summary>
		void CheatTriggeSpecificSymbol (int iReelSet, int iSymbolType)
		{
			HydraReelSet reelSet = GetReelSet (iReelSet);
			int[][] iaCheatReels = new int[reelSet.GetNumberOfReels ()][];
			for (int j = 0; j < reelSet.GetNumberOfReels (); j++) {
				iaCheatReels [j] = new int[1];
				iaCheatReels [j] [0] = GetRandomReelStopForSymbol (iReelSet, j, iSymbolType);
				reelSet.GetReel (j).SetReelPosition (iaCheatReels [j] [0]);
			}
			reelSet.CheatAllReels (iaCheatReels);
			reelSet.SetReelsToCheat ();
		}

		/// <summary>
		/// Sets credits to exactly the maximum total bet.
		/// </summary>
		void CheatKillBankRoll (ButtonEvent e)
		{
			m_iCredits = GetMaxTotalBetAmount(true);
		}

		/// <summary>
		/// Leaves a single free spin, so the next spin ends free games.
		/// </summary>
		void CheatKillFreeSpins (ButtonEvent e)
		{
			if (IsDoingFreeSpins) {
				m_iNumberOfFreeSpins = 1;
			}
		}

		/// <summary>
		/// Each press moves the forced outer stop up by one from -1 through 0 to 9. The labels
		/// follow the same stop-to-feature mapping as SetupAndSpinInnerWheel, and any value past 9
		/// wraps back to -1, which means inactive.
		/// </summary>
		void CheatOuterWheel (ButtonEvent e)
		{
			((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatOuterWheel += 1;
			int iTest = ((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatOuterWheel;
			if (iTest == 0) {
				pCheatWindow.SetCheatText (_iCHEAT_OuterWheel, iTest.ToString () + " - QuickHit");
				pCheatWindow.SetCheatTextColor (_iCHEAT_OuterWheel, true);
			} else if (iTest == 1 || iTest == 3 || iTest == 5 || iTest == 7 || iTest == 9) {
				pCheatWindow.SetCheatText (_iCHEAT_OuterWheel, iTest.ToString () + " - XPays");
				pCheatWindow.SetCheatTextColor (_iCHEAT_OuterWheel, true);
			} else if (iTest == 2 || iTest == 6) {
				pCheatWindow.SetCheatText (_iCHEAT_OuterWheel, iTest.ToString () + " - FreeGames");
				pCheatWindow.SetCheatTextColor (_iCHEAT_OuterWheel, true);
			} else if (iTest == 4 || iTest == 8) {
				pCheatWindow.SetCheatText (_iCHEAT_OuterWheel, iTest.ToString () + " - WildGames");
				pCheatWindow.SetCheatTextColor (_iCHEAT_OuterWheel, true);
			} else {
				((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatOuterWheel = -1;
				pCheatWindow.SetCheatText (_iCHEAT_OuterWheel, "Cheat Outer Wheel - Inactive");
				pCheatWindow.SetCheatTextColor (_iCHEAT_OuterWheel, false);
			}
		}

		/// <summary>
		/// Cycles the forced inner stop through 0 to 9 and then back to -1, which means inactive.
		/// </summary>
		void CheatInnerWheel (ButtonEvent e)
		{
			((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatInnerWheel += 1;
			if (((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatInnerWheel > -1 && ((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatInnerWheel < _SYM_SUPER_WHEEL_LANDING_LOOP_START_FRAME) {
				pCheatWindow.SetCheatText (_iCHEAT_InnerWheel, "Inner Wheel Index - " + ((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatInnerWheel.ToString ());
				pCheatWindow.SetCheatTextColor (_iCHEAT_InnerWheel, true);
			} else {
				((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatInnerWheel = -1;
				pCheatWindow.SetCheatText (_iCHEAT_InnerWheel, "Cheat Inner Wheel - Inactive");
				pCheatWindow.SetCheatTextColor (_iCHEAT_InnerWheel, false);
			}
		}

		/// <summary>
		/// Cycles 0 to 9 and back to -1. The label reads _STR_FG_MULTIPLIER at the same stop.
		/// </summary>
		void CheatFreeGamesMultiplier (ButtonEvent e)
		{
			((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatFreeGamesMultiplier += 1;
			int iTest = ((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatFreeGamesMultiplier;
			if (iTest > -1 && iTest < _SYM_SUPER_WHEEL_LANDING_LOOP_START_FRAME) {
				pCheatWindow.SetCheatText (_iCHEAT_FreeGamesMultiplier, "Wheel Stop " + iTest + " - " + _STR_FG_MULTIPLIER [iTest]);
				pCheatWindow.SetCheatTextColor (_iCHEAT_FreeGamesMultiplier, true);
			} else {
				((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatFreeGamesMultiplier = -1;
				pCheatWindow.SetCheatText (_iCHEAT_FreeGamesMultiplier, "Cheat FG Multiplier - Inactive");
				pCheatWindow.SetCheatTextColor (_iCHEAT_FreeGamesMultiplier, false);
			}
		}

		void CheatDummyLocation (ButtonEvent e)
		{
			
		}

		/// <summary>
		/// Cycles 0 to 9 and back to -1, labelled from _STR_WILDS_ADDED.
		/// </summary>
		void CheatWildFreeGamesWildsAdded (ButtonEvent e)
		{
			((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatWildFreeGamesWildsAdded += 1;
			int iTest = ((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatWildFreeGamesWildsAdded;
			if (iTest > -1 && iTest < _SYM_SUPER_WHEEL_LANDING_LOOP_START_FRAME) {
				pCheatWindow.SetCheatText (_iCHEAT_WildsAdded, "Wheel Stop " + iTest + " - " + _STR_WILDS_ADDED [iTest]);
				pCheatWindow.SetCheatTextColor (_iCHEAT_WildsAdded, true);
			} else {
				((QuickHitWildRedSuperWheelMathModel)mathModel).iCheatWildFreeGamesWildsAdded = -1;
				pCheatWindow.SetCheatText (_iCHEAT_WildsAdded, "Cheat WFG Wilds Added - Inactive");
				pCheatWindow.SetCheatTextColor (_iCHEAT_WildsAdded, false);
			}
		}

		#endregion cheats

		public override void RenderBonusRound ()
		{
			base.RenderBonusRound ();
			RenderGameLayers ();
		}


		#region game-specific render functions
		////////////////////////////////////////////////////////////////////////////
		// Update and Render Stuff methods.
		////////////////////////////////////////////////////////////////////////////
		public override void UpdateGameObjects ()
		{
			// In free spins the inner wheel sprite is pinned each frame to the outer wheel's
			// position and hidden while _bShouldHideInnerWheel is set. Its pointer flash is driven
			// here because UpdateSuperWheelBonus does not run during free spins.
			base.UpdateGameObjects ();
			_sprite_Shadow.Update ();
			_sprite_ShadowOnReels.Update ();
			_sprite_QuickHitReelBackground.Update ();
			_sprite_CEL5ofaKind.Update ();
			_sprite_CELBigWin.Update ();
			_sprite_BehindWheelParticles.Update ();
			_sprite_FGWheelFrame.Update ();
			_hydraWheel_Outer.Update ();
			if (IsDoingFreeSpins) {
				_hydraWheel_Inner.GetControlSprite ().SetMidPosition (_hydraWheel_Outer.GetControlSprite ().GetMidPosition ());
				if (_bShouldHideInnerWheel) {
					_hydraWheel_Inner.GetControlSprite ().SetFadeLevel (0);
				}
				if (!_hydraWheel_Inner.IsStopped ()) {
					if (_iCurrentInnerWheelEdgeID != _hydraWheel_Inner.GetCurrentWedgeID ()) {
						_iCurrentInnerWheelEdgeID = _hydraWheel_Inner.GetCurrentWedgeID ();
						_sprite_FGWheelFramePointer.GetAEComp ().GetLayer (1).SetDisabled (true);
						if (!bInstaSpinsEnabled) {
							_sprite_FGWheelFramePointer.QueueDisableAECompLayer (PhantomUtil.PhantomGetTimeMS () + _FPS, 1, false);
						}
					}
				}
			}
			_hydraWheel_Inner.Update ();
			_sprite_FG_InnerWheel_Hit.Update ();
			_sprite_SuperWheelPressToSpin.Update ();
			_sprite_FGWheelFramePointer.Update ();
			_sprite_FGWheelFrameWedge.Update ();
			_sprite_FGWheelShadowOuter.Update ();
			_sprite_FGWheelShadowInner.Update ();
			_sprite_DummyTimer.Update ();
			_sprite_Wild_FG_Continue.Update ();
			_sprite_WFGPreCongratsParticle.Update ();
			_sprite_X_FG_Continue.Update ();
			_sprite_XFGPreCongratsParticle.Update ();
			_sprite_Font_FGAwarded.Update ();
			_sprite_FGTally.Update ();
			_creditAccumulator_Tally.Update (SlotMachineDenominations.PENNY, ShowAsCash, m_iBetPerLine);
			_sprite_INFOTXT_WFG_Tally.Update ();
			_sprite_INFOTXT_WFG_TallyFont.Update ();
			_sprite_INFOTXT_XFG_Tally.Update ();
			_sprite_INFOTXT_XFG_TallyMultiplier.Update ();
			_sprite_INFOTXT_QuickHit.Update ();
			_sprite_BonusAwardedInfoText.Update ();
			_sprite_INFOTXT_AllPays.Update ();
			for (int i = 0; i < _sprites_QHFeature_Symbol_Landing.Length; i++) {
				_sprites_QHFeature_Symbol_Landing[i].Update ();
				_sprites_QHFeature_Symbol_Win[i].Update ();

			}
			for (int i = 0; i < _sprites_QHFeature_BlueParticle.Length; i++) {
				_sprites_QHFeature_BlueParticle[i].Update ();
			}
			_sprite_ParticleReelAnticipation.Update ();
			_sprite_QH_Jackpot.Update ();
			_sprite_QH_Jackpot_Font.Update ();
			for (int i = 0; i < _sprites_SuperWheelSymbolLandingAnim.Length; i++) {
				_sprites_SuperWheelSymbolLandingAnim [i].Update ();
			}
			for (int i = 0; i < _sprites_SuperWheelSymbolTriggerAnim.Length; i++) {
				_sprites_SuperWheelSymbolTriggerAnim [i].Update ();
			}
			UpdateListSprites (_sprite_AwardedWildsList);
			_sprite_Precog.Update ();
			_sprite_OuterWheelLandingBurst.Update ();
			_sprite_QH_InnerReelLandingFireWorks.Update ();
			_sprite_OuterWheelPayoutBurst.Update ();
			_sprite_WFG_WildsSparkleSplash.Update ();
		}

		protected override void RenderCelebrations ()
		{
			base.RenderCelebrations ();
			_sprite_CEL5ofaKind.Draw ();
			_sprite_CELBigWin.Draw ();
			_sprite_QH_Jackpot.Draw ();
			_sprite_QH_Jackpot_Font.Draw ();
			_sprite_Precog.Draw ();
		}

		public override void RenderSymbolsLayer ()
		{
			base.RenderSymbolsLayer ();

			// The super-wheel landing and alarm sprites are clipped to the reel area.
			DrawUtils.AddClipRect(_rect_AllReels);
			for (int i = 0; i < _sprites_SuperWheelSymbolLandingAnim.Length; i++) {
				_sprites_SuperWheelSymbolLandingAnim [i].Draw ();
			}
			for (int i = 0; i < _sprites_SuperWheelSymbolTriggerAnim.Length; i++) {
				_sprites_SuperWheelSymbolTriggerAnim [i].Draw ();
			}
			DrawUtils.RemoveLastClipRectAdded ();
		}

		public override void RenderPaylineOverlayLayer ()
		{
			base.RenderPaylineOverlayLayer ();
			// Draw order sets stacking: the shadows and the QuickHit backdrop go under the
			// QuickHit sprites, which are clipped to the reels.
			_sprite_BonusAwardedInfoText.Draw ();
			_sprite_WFGPreCongratsParticle.Draw ();
			_sprite_XFGPreCongratsParticle.Draw ();
			_sprite_Shadow.Draw (); // Shadow
			_sprite_ShadowOnReels.Draw ();
			_sprite_QuickHitReelBackground.Draw ();
			DrawUtils.AddClipRect(_rect_AllReels);
			for (int i = 0; i < _sprites_QHFeature_Symbol_Landing.Length; i++) {
				_sprites_QHFeature_Symbol_Landing [i].Draw ();
				_sprites_QHFeature_Symbol_Win [i].Draw ();
			}
			for (int i = 0; i < _sprites_QHFeature_BlueParticle.Length; i++) {
				_sprites_QHFeature_BlueParticle [i].Draw ();
			}
			DrawUtils.RemoveLastClipRectAdded ();
		}

		public override void RenderReelPlateLayer ()
		{
			base.RenderReelPlateLayer ();
			_sprite_ReelAnticipationDimmer.Draw ();
		}

		public override void UpdateReelPlateLayer ()
		{
			base.UpdateReelPlateLayer ();
			_sprite_ReelAnticipationDimmer.Update ();
		}

		void UpdateListSprites (List<PhantomSprite> listSprites)
		{
			for (int i = 0; i < listSprites.Count; i++) {
				listSprites [i].Update ();
			}
		}

		void RenderListSprites (List<PhantomSprite> listSprites)
		{
			for (int i = 0; i < listSprites.Count; i++) {
				listSprites [i].Draw ();
			}
		}
		// game overlay contains main info texts and other stuffs that stays on top of reelframe
		public override void RenderGameOverlay ()
		{
			// Order sets stacking: tally banners, then the wheel frame, wheels, shadows, wedge,
			// pointer and hit effect, then celebrations and wild banners on top.
			_sprite_INFOTXT_WFG_Tally.Draw ();
			_sprite_INFOTXT_WFG_TallyFont.Draw ();
			_sprite_INFOTXT_XFG_Tally.Draw ();
			_sprite_INFOTXT_XFG_TallyMultiplier.Draw ();
			_sprite_INFOTXT_QuickHit.Draw ();
			_sprite_INFOTXT_AllPays.Draw ();
			_sprite_BehindWheelParticles.Draw ();
			_sprite_FGWheelFrame.Draw ();
			_hydraWheel_Outer.Draw ();
			_hydraWheel_Inner.Draw ();
			_sprite_FGWheelShadowOuter.Draw ();
			_sprite_FGWheelShadowInner.Draw ();
			_sprite_FGWheelFrameWedge.Draw ();
			_sprite_FGWheelFramePointer.Draw ();
			_sprite_FG_InnerWheel_Hit.Draw ();
			_sprite_SuperWheelPressToSpin.Draw ();
			_sprite_FGTally.Draw ();
			_sprite_Font_FGAwarded.Draw ();
			_sprite_Wild_FG_Continue.Draw ();
			_sprite_X_FG_Continue.Draw ();
			_sprite_ParticleReelAnticipation.Draw ();
			_sprite_OuterWheelLandingBurst.Draw ();
			_sprite_QH_InnerReelLandingFireWorks.Draw ();
			_sprite_OuterWheelPayoutBurst.Draw ();
			RenderListSprites (_sprite_AwardedWildsList);
			_sprite_WFG_WildsSparkleSplash.Draw ();
		}

		public override void RenderGameLogoAndInfoBanners ()
		{
			base.RenderGameLogoAndInfoBanners ();
			_infoTexts_BaseGame.Draw ();
		}

		public override void UpdateGameLogoAndInfoBanners ()
		{
			base.UpdateGameLogoAndInfoBanners ();
			_infoTexts_BaseGame.Update ();
		}
		#endregion game-specific render functions
		#region events

		/// <summary>
		/// RemoveSlotEventListeners must detach the same two handlers added here.
		/// </summary>
		public override void AddSlotEventListeners ()
		{
			base.AddSlotEventListeners ();
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.START_PAYOUTS, HandleStartPayout);
			SlotEventDispatcher.AddSlotEventListener (SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
		}

		public override void RemoveSlotEventListeners ()
		{
			base.RemoveSlotEventListeners ();
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.START_PAYOUTS, HandleStartPayout);
			SlotEventDispatcher.RemoveSlotEventListener (SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
		}

		/// <summary>
		/// From three QuickHits up, the jackpot shows the scatter pay times the total bet times the
		/// current multiplier; a pay of 50 at bet 300 with 2× gives 30000. The text colour moves
		/// from yellow toward red as the count rises from 5 to 9.
		/// </summary>
		void HandleStartPayout (SlotEvent e)
		{
			if (_iTotalNumQuickHitSymbolsLanded >= _NUM_QH_SYM_REQUIRED_FOR_JACKPOT_BONUS) {
				_bIsStillShowingQHCelebration = true;
				_sprite_QH_Jackpot.SetFadeLevel (1);
				_sprite_QH_Jackpot.StartAnimation ();
				if (_iTotalNumQuickHitSymbolsLanded == 9 && !_assetMap_QuickHitWildRedSuperWheel.sample_Set4_AlarmBell.IsPlaying ()) {
					_assetMap_QuickHitWildRedSuperWheel.sample_Set4_AlarmBell.Play ();
				}
				switch (_iTotalNumQuickHitSymbolsLanded) {
				case 5:
					_sprite_QH_Jackpot_Font.SetColor (new PhantomColor (250f / 255f, 240f / 255f, 0));
					break;
				case 6:
					_sprite_QH_Jackpot_Font.SetColor (new PhantomColor (250f / 255f, 200f / 255f, 0));
					break;
				case 7:
					_sprite_QH_Jackpot_Font.SetColor (new PhantomColor (250f / 255f, 150f / 255f, 0));
					break;
				case 8:
					_sprite_QH_Jackpot_Font.SetColor (new PhantomColor (250f / 255f, 70f / 255f, 0));
					break;
				case 9:
					_sprite_QH_Jackpot_Font.SetColor (new PhantomColor (250f / 255f, 0, 0));
					break;
				}
				if (!bInstaSpinsEnabled) {
					_sprite_QH_Jackpot_Font.SetText (HydraUtil.GetFormattedNumberStringFromPennies (
						((QuickHitWildRedSuperWheelMathModel)mathModel).GetQuickHitScatterPay (_iTotalNumQuickHitSymbolsLanded) * GetTotalBetAmount (true) * GetMultiplierForPayout(),
						true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
				}
				_sprite_QH_Jackpot_Font.SetFadeLevel (0);
				if (!bInstaSpinsEnabled) {
					_sprite_QH_Jackpot_Font.QueueFadeFromCurrent (PhantomUtil.PhantomGetTimeMS () + 400, 1, _REEL_STOP_DELAY);
				}
				_sprite_QH_Jackpot_NumberOfQH.SetFadeLevel (1);
				if (!bInstaSpinsEnabled) {
					_sprite_QH_Jackpot_NumberOfQH.SetText (_iTotalNumQuickHitSymbolsLanded.ToString ());
				}
				// The celebration fades after three win-animation lengths, or 5 ms with insta
				// spins. HandleFinishedPayout can end it sooner.
				_iTimerIDFadeOutQHCelebrationSprites = HydraTime.StartTimer ((bInstaSpinsEnabled) ? 5 
					: _sprites_QHFeature_Symbol_Win [0].GetAEComp ().GetAnimationDuration () * 3, false, _iTimerIDFadeOutQHCelebrationSprites,
					FadeOutQHCelebrationSprites);
			}


		}

		void FadeOutQHCelebrationSprites ()
		{
			_bIsStillShowingQHCelebration = false;
			if (_assetMap_QuickHitWildRedSuperWheel.sample_Set4_AlarmBell.IsPlaying ()) {
				_assetMap_QuickHitWildRedSuperWheel.sample_Set4_AlarmBell.Stop ();
			}
			_sprite_QH_Jackpot.SetFadeLevel (0);
			_sprite_QH_Jackpot.StopAnimation ();
			_sprite_QH_Jackpot_Font.ClearActionsQueue ();
			_sprite_QH_Jackpot_Font.SetFadeLevel (0);
			_sprite_QH_Jackpot_NumberOfQH.SetFadeLevel (0);
		}

		void HandleFinishedPayout (SlotEvent e)
		{
			// Speed up logic
			if (_bIsStillShowingQHFeatureSprites) {
				HydraTime.StopTimer (_iTimerIDFadeOutQHSprites, true);
			}
			if (_bIsStillShowingQHCelebration) {
				HydraTime.StopTimer (_iTimerIDFadeOutQHCelebrationSprites, true);
			}
			// Instant logic.
			if (!IsDoingFreeSpins && _bIsDoingXPayOuts) {
				_sprite_INFOTXT_AllPays.GetAEComp ().GetLayer (0).GetReplacementSprite ().KillParticles ();
				_sprite_INFOTXT_AllPays.SetFadeLevel (0);
				DisableXPaysInfotextsLayers ();
				_infoTexts_BaseGame.SetEnabled (true);
			}
		}

		void DisableXPaysInfotextsLayers ()
		{
			for (int i = 3; i <= 18; i++) {
				_sprite_INFOTXT_AllPays.GetAEComp().SetLayerDisabled (i, true);
			}
		}

		public override PhantomSample GetIntroMusic ()
		{
			return _assetMap_QuickHitWildRedSuperWheel.sample_QHSWWR_GameIntro;
		}
		#endregion events

		public HydraReelSet GetAppropriateReelSet ()
		{
			int id = GetAppropriateReelSetID ();
			return GetReelSet (id);
		}

		/// <summary>
		/// Outside free spins this is 0. In free spins it is 1 when multiplier games were chosen,
		/// and 2 otherwise.
		/// </summary>
		private int GetAppropriateReelSetID ()
		{
			if (IsDoingFreeSpins) {
				if (_iCurrentRelsetInPlay == 1) // X free games
					return 1;
				else
					return 2; // Wild games
			}
			return 0;
		}

		/// <summary>
		/// Called while queuing, before free spins start, so it reads the base reel set. It
		/// collects every bonus-flagged symbol (9 or 10) in the visible rows. The last one found
		/// becomes the line's winning symbol, and the line is added to that reel set.
		/// </summary>
		void SetWinningLinesForBonus (BonusInformation pBonusInfo)
		{
			PhantomArrayList<HydraSymbol> list = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSym = null;
			HydraReelSet reelSet = GetAppropriateReelSet ();
			int r, c;
			WinningLineInfo line = pBonusInfo.line;
			for (r = 0; r < reelSet.GetNumberOfReels (); r++) {
				for (c = 1; c < reelSet.GetNumberOfVisibleRowsForReel (r) + 1; c++) {
					pSym = reelSet.GetHydraSymbolImage (r, c);
					if (pSym.IsBonusSymbol ()) {
						line.AddSymbolOfInterest (r, c);
						line.SetWinningHydraSymbol (pSym);
						list.Add (pSym);
					}
				}
			}
			line.winningSymbolCount = list.Size ();
			line.SetSymbolsInPayline (list);
			GetAppropriateReelSet ().AddWinningLine (line);

		}

		/// <summary>
		/// Passes the current cheating flag to the math model once it exists.
		/// </summary>
		public override void HandleToggleCheating (SlotEvent e)
		{
			base.HandleToggleCheating (e);
			if (mathModel != null) {
				((QuickHitWildRedSuperWheelMathModel)mathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
	}
}
