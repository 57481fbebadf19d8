/*
 * Runs a five-reel slot game with three reel sets in pListReelSets (base, free-spin, and a stacked
 * dynamite set whose cells are separate one-row sub-reels) plus a separate list of one-reel GIG
 * reel sets handed to the nougat jackpot object. Initialization overrides base-class hooks to
 * build the asset map, math model, sprites, symbol arrays and reel sets; InitPostAssetVariables
 * then wraps the dynamite set and GIG sets in the two jackpot objects. While reels land,
 * HandleReelLandedEvent and OnBounceFinished add dynamite and bonus symbols into per-spin counters
 * and lists. AddPrePayBonusRoundsToQueue reads those counters to queue bonus rounds, and
 * InitBonus/UpdateBonus dispatch on the bonus ID until each round calls CheckPayoutStatus.
 * PreSpinCleanUp clears the counters, and the Calibrate methods swap the active reel set and the
 * BG, FG or DG backdrop.
 */
using System.Collections.Generic;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
	/** the main game manager for the LockItLinkEurekaReelBlast game */
	public class LockItLinkEurekaReelBlastSlotGame: HydraReelSlotGame
	{
		/// <summary>
		/// Cached away variables
		/// </summary>
		//AssetMaps
		private LockItLinkEurekaReelBlastAssetMap									_assetMap_LLERB;
		//Celebrations
		private LockItLinkEurekaReelBlastCelebrations								_celebeations_LLERB;
		//Bonus objects
		private LockItLinkEurekaReelBlastDynamiteJackpot							_dynamiteJackpot;
		/// <summary>
		/// Built in InitPostAssetVariables from _reelsets_Nougat, the base reel set and sprite
		/// arrays owned by _dynamiteJackpot, so it has to be created after _dynamiteJackpot and
		/// after InitReelSets has filled _reelsets_Nougat.
		/// </summary>
		private LockItLinkEurekaReelBlastNougatJackpot								_nougatJackpot;
		//Overlay Render object
		private LockItLinkEurekaReelBlastOverlaySymbolRenderer						_overlaySymbolRenderer;

		/** symbols used in base reel sets */
		private HydraSymbol[] 														_symbols_Main;
		/** symbols used in dynamite reel sets */
		private HydraSymbol[] 														_symbols_Dynamite;
		/** 3X5 GIG REEL SYMBOL */
		private HydraSymbol[] 														_symbols_Main_3x5;
		/** 3X4 GIG REEL SYMBOL */
		private HydraSymbol[] 														_symbols_Main_3x4;
		/** 3X3 GIG REEL SYMBOL */
		private HydraSymbol[] 														_symbols_Main_3x3;
		/** 3X2 GIG REEL SYMBOL */
		private HydraSymbol[] 														_symbols_Main_3x2;
		/** 2X5 GIG REEL SYMBOL */
		private HydraSymbol[] 														_symbols_Main_2x5;
		/** 2X4 GIG REEL SYMBOL */
		private HydraSymbol[] 														_symbols_Main_2x4;
		/** 2X3 GIG REEL SYMBOL */
		private HydraSymbol[] 														_symbols_Main_2x3;
		/** 2X2 GIG REEL SYMBOL */
		private HydraSymbol[] 														_symbols_Main_2x2;
		//Array of configured paylines
		private PaylineConfigData[]													_paylineConfigDataArray;

		/// <summary>
		/// Serves only as a timer. Most bonus Init methods clear its action queue and queue a dummy
		/// action for a set duration, and the matching Update methods wait for ActionsComplete
		/// before calling CheckPayoutStatus.
		/// </summary>
		private	 PhantomSprite														_sprite_Dummy;
		/// <summary>
		/// Schedules delayed sounds through QueuePlaySound. It advances in UpdateSymbolsLayer, so a
		/// queued sound fires only while that layer is being updated.
		/// </summary>
		private	 PhantomSprite														_sprite_Dummy_SoundController;
		//USed to store all the symbols to be animated for bonus
		private List<HydraSymbol>													_symbols_BonusLandedList;
		//used to store the info weather sound for dynamite symbol land has been playedr or not
		private bool[]																_bisDynamiteLandedSmaplePLayed;

		/// <summary>
		/// Jagged arrays of static texture overlays indexed [reel][row], with rows 0-based (0–2)
		/// where the reel API uses 1–3. They are filled in InitPhantomSprites and positioned and
		/// faded in by OnBounceFinished.
		/// </summary>
		public PhantomSprite [][]													_sprites_Symbol_Wild;
		public PhantomSprite [][]													_sprites_Symbol_Scatter_A;
		public PhantomSprite [][]													_sprites_Symbol_Scatter_B;
		/// <summary>
		/// The overlay sprites from the three arrays above that are shown right now.
		/// RenderSymbolOverlayLayer updates and draws them, and ResetSpecialSymOverlay fades each
		/// to 0 and empties the list.
		/// </summary>
		private List<PhantomSprite>													_symbols_OverlaySpecial;


		/// <summary>
		/// Reel IDs in the order they landed this spin. UpdateReelPlateLayer removes an entry once
		/// that reel reaches its first bounce and its overlay symbols have been switched on.
		/// PreSpinCleanUp clears it.
		/// </summary>
		private List<int>															_landedReels;
		
		//These variables are used to xcount the number of dynamite symbol and bonus symbol lnaded on the reels
		private	int																	_iNumOfReelWithDynamite;
		
		/// <summary>
		/// Sprites
		/// </summary>
		private PhantomSprite														_sprite_BG_ReelFrame;
		/// <summary>
		/// BG, FG and DG each have a background and a reel frame. The Calibrate methods switch them
		/// by fade level, and the reel-plate update and render pick one pair from IsDoingFreeSpins
		/// and _bIsDynamiteReelSetActive.
		/// </summary>
		private PhantomSprite														_sprite_FG_ReelFrame;
		private PhantomSprite														_sprite_DG_ReelFrame;
		private PhantomSprite														_sprite_BG_Background;
		private PhantomSprite														_sprite_FG_Background;
		private PhantomSprite														_sprite_DG_Background;
		private PhantomSprite														_sprite_ReelBackground;
		private PhantomSprite														_sprite_FSBannerIntro;
		private PhantomSprite														_sprite_FSBannerIntroLoop;
		private PhantomSprite														_sprite_GreyOut;
		/// <summary>
		/// The four meters are separate clones of one composition and differ only in which layers
		/// are enabled. SetJackpotMeters shows either Grand and Major or Minor and Mini, never all
		/// four.
		/// </summary>
		private PhantomSprite														_sprite_Jackpot_Meter_Grand;
		private PhantomSprite														_sprite_Jackpot_Meter_Major;
		private PhantomSprite														_sprite_Jackpot_Meter_Minor;
		private PhantomSprite														_sprite_Jackpot_Meter_Mini;
		private PhantomSprite														_sprite_Jackpot_Meter_FontLeft;
		private PhantomSprite														_sprite_Jackpot_Meter_FontRight;
		private PhantomSprite														_sprite_Logo_GameBanner;

		/// <summary>
		/// Counts base-game spins in ResetSpinBasedVariables. When it reaches 3, the shown meter
		/// pair flips and the counter goes back to 0.
		/// </summary>
		private int																	_iJackpotMeterSwitchCounter;
		/// <summary>
		/// Jackpot prize values copied from the math model by SetJackpotMeters. They are multiplied
		/// by m_iBetPerLine only when the meter text is set in RenderSymbolOverlayLayer.
		/// </summary>
		private long																_lJackpotMeterLeftText;
		private long																_lJackpotMeterRightText;
		private PhantomSprite														_sprite_Banner_FreeGamesWon;
		private PhantomSprite														_sprite_FreeSpinWon_Font;
		private PhantomSprite														_sprite_PressToStart_Font;

		/// <summary>
		/// The spins-remaining banners embed their font sprites as composition layers.
		/// UpdateSpinRemainingBanner toggles their layers each frame from the remaining count.
		/// </summary>
		private PhantomSprite														_sprite_Banner_DynamiteSpinsRemaining;
		private PhantomSprite														_sprite_Banner_FreeGamesRemaining;
		private PhantomSprite														_sprite_FreeSpin_RemainingFont;
		private PhantomSprite														_sprite_DynamiteSpin_RemainingFont;

		/// <summary>
		/// Five pooled bonus-symbol animations, each with an overlay twin at the same index.
		/// DoEurekaAnimation gives slot i to the i-th symbol in its list, so the list must not hold
		/// more than five symbols.
		/// </summary>
		private PhantomSprite[]														_sprites_SymBAnim_Eureka;
		private List<PhantomSprite>													_sprites_ActiveBonusSymBAnimList;
		private PhantomSprite[]														_sprites_SymBAnim_EurekaOverlay;
		private List<PhantomSprite>													_sprites_ActiveBonusSymBAnimListOverlay;
		private PhantomSprite														_sprite_SBNuggetParticle;
		private PhantomSprite														_sprite_SBSprkleParticle;

		/// <summary>
		/// Five pooled wild animations. HandleShowWinningLine picks one by the symbol's position in
		/// the paying line, not by reel.
		/// </summary>
		private PhantomSprite[]														_sprites_WildAnimation;
		private List<PhantomSprite>													_sprites_ActiveWildAnimation;
		private PhantomSprite														_sprite_WildPParticle;

		/// <summary>
		/// Fifteen pooled dynamite animations, one per cell of the 5×3 grid. HandleShowWinningLine
		/// and DoDynamiteAnimation pick one by list position.
		/// </summary>
		private PhantomSprite[]														_sprites_DynamiteAnimation;
		private List<PhantomSprite>													_sprites_ActiveDynamiteAnimation;
		private PhantomSprite														_sprite_DynamiteParticle;

		/// <summary>
		/// Reel symbols faded to 0 while an animation sprite plays on top of them.
		/// ClearDynamiteSymbolAnimation sets each back to fade 1 and empties the list.
		/// </summary>
		private List<HydraSymbol>													_hydraSymbolsList_Payline;

		//Post Pay variable
		private int 																_iPreviousStackedReelID;
		//bonus animation variable
		private long 																_lOffsetAmount;
		//Bonus animation symbol list
		private List<HydraSymbol>													_symbols_DynamiteTriggerSymbols;

		/**used to cheat to dynamite feature */
		private	int																	_iCheatDynamicFeatureButtonID;
		/**used to cheat to Jackpot feature */
		private	int																	_iCheatJackpotButtonID;
		/**used to cheat for the big Win Spin */
		private int				 													_iCheatBigWinButtonID;

		/// <summary>
		/// Spin speed given to every GIG reel in InitGigReelSet. It is set in
		/// InitPreAssetVariables, so it must be assigned before the GIG reel sets are built or
		/// those reels get 0.
		/// </summary>
		private float																_fGIG_ROTATION_SPEED;

		//Nugget Reel set
		public List<HydraReelSet>													_reelsets_Nougat;

		//GameVaraible
		private int 																_iNoOfDynamicSymLanded;
		/// <summary>
		/// True from CalibrateDynamiteReelset until CalibrateNormalSpins or CalibrateFreeSpins.
		/// GetAppropriateReelSet checks it before IsDoingFreeSpins, so it takes priority over
		/// free-spin state.
		/// </summary>
		private bool 																_bIsDynamiteReelSetActive;
		/// <summary>
		/// Holds the reel set (base or free-spin) in use when the dynamite transition began.
		/// UpdateGoldenNougat uses it to return to the same mode afterwards.
		/// </summary>
		private int																	_iPreviousReelSetId;

		private PhantomSprite														_sprite_DynamiteBanner;

		/// <summary>
		/// Both nugget fields are overwritten on every GetaeCompForWheel call. Only the
		/// compositions it returns live on, inside the GIG symbols.
		/// </summary>
		private PhantomSprite														_sprite_Wheel_GoldNugget_Font;
		private PhantomSprite														_sprite_GoldNugget;

		/// <summary>
		/// Bonus scatter symbols counted on the base or free-spin set this spin, summed per landed
		/// reel.
		/// </summary>
		private int 																_ibonusSymbolsLanded;
		/// <summary>
		/// Reels landed this spin. A value of 5 is the test used throughout for "all reels have
		/// landed".
		/// </summary>
		private int 																_inumOfReelLanded;

		/** constructor */
		public LockItLinkEurekaReelBlastSlotGame()
			: base()
		{
			
		}

		/** Load any library specific asset bundles stored within the main SlotLibraryAssets asset bundle */
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			// The game bundle key must be present in pLoadedBundles; otherwise the Dictionary
			// indexer throws KeyNotFoundException.
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			//create an instance of the assetmap specific to this game
			_assetMap_LLERB = new LockItLinkEurekaReelBlastAssetMap(pLoadedBundles["LockItLinkEurekaReelBlast.unity3d"], stageWidth, stageHeight);
		}	 

		/** the game specific mathmodel should be instantiated here */
		public override void InitMathModel()
		{
			base.InitMathModel();
			mathModel = new LockItLinkEurekaReelBlastMathModel();
			// The loader comes from _assetMap_LLERB, so InitAssetBundles must have run first. The
			// loader is attached before InitMathVars so the variables can be read from it.
			mathModel.SetMathLoader(_assetMap_LLERB.mathLoader_LLERB);
			mathModel.InitMathVars();
		}

		/** load the paylines from the AssetMap */
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();

			// InitReelSets uses only entry 0, for both the base and free-spin sets.
			_paylineConfigDataArray = _assetMap_LLERB.paylineConfig;
		}

		/** Hooking into functions that get called pre load of SlotLibraryAsset Symbol Info and PaylineConfig Info*/
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			// SLOT GAME SPECIFIC SETTINGSettings
			m_iNumberOfPaylines				= 50;
			m_iPaylinesBetCount				= 50;
			m_iBetPerLine					= SlotGame.CONFIG_defaultBetPerLine;

			_ibonusSymbolsLanded				= 0;
			_inumOfReelLanded					= 0;

			_iNumOfReelWithDynamite				= 0;
			// -1 means no stacked dynamite reel has stopped yet, so the first sub-reel landing of
			// a dynamite spin takes the 100 ms branch in HandleReelLandedEventForStackedReels.
			_iPreviousStackedReelID				= -1;

			_lOffsetAmount						= 0; 
			//Nugget Reel sets
			_reelsets_Nougat					= new List<HydraReelSet>();
			//Bonus animation symbol list
			_symbols_DynamiteTriggerSymbols		= new List<HydraSymbol>();

			_fGIG_ROTATION_SPEED				= 0.002f;
			//Animation anc Rendering initialization
			_sprites_ActiveBonusSymBAnimList		= new List<PhantomSprite>();
			_sprites_ActiveBonusSymBAnimListOverlay	= new List<PhantomSprite>();
			//Symbol for bonus lands
			_symbols_BonusLandedList				= new List<HydraSymbol>();
			//Dynamite Land list
			_landedReels =new List<int>();

		}

		/** Hooking into functions that get called post asset load */
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// Index 2 is the dynamite stacked set and index 0 the base set, which follows from the
			// order in which InitReelSets appends to pListReelSets. ResetDynamiteSpinVariables is
			// passed in as a callback for the dynamite object.
			_dynamiteJackpot 							= new LockItLinkEurekaReelBlastDynamiteJackpot(pListReelSets[2], ResetDynamiteSpinVariables ,_assetMap_LLERB,(LockItLinkEurekaReelBlastMathModel)(mathModel),pListReelSets[0],bInstaSpinsEnabled);
			// The explicit cast of pSlotCelebrationManager needs InitCelebrations to have created
			// the game-specific celebrations object; any other type throws InvalidCastException
			// here.
			_nougatJackpot 								= new LockItLinkEurekaReelBlastNougatJackpot(_reelsets_Nougat, _assetMap_LLERB, (LockItLinkEurekaReelBlastMathModel)(mathModel), pListReelSets[0], ShowAsCash, pListReelSets, _dynamiteJackpot._sprites_Dynamite_NougatSymbol_Loop, _dynamiteJackpot._sprites_Dynamite_Loop1x1, (LockItLinkEurekaReelBlastCelebrations)(pSlotCelebrationManager), assetMap_HydraBase, bInstaSpinsEnabled,bAutoClickEnabled); 
			_overlaySymbolRenderer						= new LockItLinkEurekaReelBlastOverlaySymbolRenderer(_assetMap_LLERB);
			// Starts with the Grand and Major meters shown.
			SetJackpotMeters(true,true);

		}

		/** Hooking into functions that get called post asset load to init the phantomsprites used in the game*/
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			_sprite_Dummy								= new PhantomSprite();
			_sprite_Dummy_SoundController				= new PhantomSprite();

			PhantomPoint pReelPlateRectMidPoint = _assetMap_LLERB.coordLoader_LLERB.GetMidPoint((int)COORD_KEYS.REELPLATE_RECT);
			
			PhantomPoint pIntroRectMidpoint	=	 _assetMap_LLERB.coordLoader_LLERB.GetMidPoint((int)COORD_KEYS.REEL_RECT);
			
			// Of the three backgrounds, only BG starts at fade 1; FG and DG start hidden until a
			// Calibrate method fades them in.
			_sprite_BG_Background						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_BG_Base, LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT1);				
			_sprite_FG_Background						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_BG_FG, LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);				
			_sprite_DG_Background						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_BG_DG, LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);				

			_sprite_BG_ReelFrame						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_BG_ReelFrame, pIntroRectMidpoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_FG_ReelFrame						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_FG_ReelFrame, pIntroRectMidpoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT1);			
			_sprite_DG_ReelFrame						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_DG_ReelFrame, pIntroRectMidpoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT1);			

			_sprite_ReelBackground						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_ReelBG, pReelPlateRectMidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			//DYNAMIC FEATURE
			PhantomSprite pParticle						= PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_DynamicIntro);
			_sprite_DynamiteBanner						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Miner_Transition, LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			// The intro particle replaces a layer of the transition composition, and attached
			// layers are set to animate together with the composition when it plays.
			_sprite_DynamiteBanner.GetAEComp().ReplaceLayerWithPhantomSprite(13,pParticle);
			_sprite_DynamiteBanner.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

			_sprite_FSBannerIntro						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_FS_BannerIntro, new PhantomPoint(0.5f,0.5f), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			pParticle									= PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_FSIntro);
			_sprite_FSBannerIntro.GetAEComp().ReplaceLayerWithPhantomSprite(16,pParticle);
			_sprite_FSBannerIntro.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

			_sprite_FSBannerIntroLoop					= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_FS_BannerLoop, new PhantomPoint(0.5f,0.5f), LockItLinkEurekaReelBlastSlotEnums.FLOAT0);

			// A full-stage tint sprite, 2048×1152 and centred at (1024, 576). It starts at fade 0;
			// InitFSIntro raises it to 0.65 and UpdateFSIntro drops it back to 0.
			_sprite_GreyOut								= PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox);
			_sprite_GreyOut.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			PhantomRect rStageRect				= new PhantomRect(0f, 0f, 2048f, 1152f);

			_sprite_GreyOut.SetDesiredDimensions(rStageRect.w, rStageRect.h);
			_sprite_GreyOut.SetMidPosition(rStageRect.Center());

			PhantomPoint rJackpotMidpoint			=	new PhantomPoint(0.5f,0.5f);
			PhantomRect rectJP						=	new PhantomRect();
			rJackpotMidpoint						=	_assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.JACKPOT_METER_GRAND_RECT).Center();

			// Each meter clones the shared composition so its layer toggles stay independent.
			// Grand keeps only layer 4 on, Minor keeps 7 and 3, Major keeps 5 and 1, and Mini
			// keeps 6 and 2.
			_sprite_Jackpot_Meter_Grand				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Jackpot_Meter.Clone(), rJackpotMidpoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Jackpot_Meter_Grand.GetAEComp().SetLayerDisabled(4, false);
			_sprite_Jackpot_Meter_Grand.GetAEComp().SetLayerDisabled(5, true);
			_sprite_Jackpot_Meter_Grand.GetAEComp().SetLayerDisabled(1, true);
			_sprite_Jackpot_Meter_Grand.GetAEComp().SetLayerDisabled(6, true);
			_sprite_Jackpot_Meter_Grand.GetAEComp().SetLayerDisabled(2, true);
			_sprite_Jackpot_Meter_Grand.GetAEComp().SetLayerDisabled(7, true);
			_sprite_Jackpot_Meter_Grand.GetAEComp().SetLayerDisabled(3, true);

			// Minor reuses the Grand midpoint. SetJackpotMeters never shows the two together, so
			// they share one spot on screen.
			_sprite_Jackpot_Meter_Minor				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Jackpot_Meter.Clone(), rJackpotMidpoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Jackpot_Meter_Minor.GetAEComp().SetLayerDisabled(4, true);
			_sprite_Jackpot_Meter_Minor.GetAEComp().SetLayerDisabled(5, true);
			_sprite_Jackpot_Meter_Minor.GetAEComp().SetLayerDisabled(1, true);
			_sprite_Jackpot_Meter_Minor.GetAEComp().SetLayerDisabled(6, true);
			_sprite_Jackpot_Meter_Minor.GetAEComp().SetLayerDisabled(2, true);
			_sprite_Jackpot_Meter_Minor.GetAEComp().SetLayerDisabled(7, false);
			_sprite_Jackpot_Meter_Minor.GetAEComp().SetLayerDisabled(3, false);
			
			rJackpotMidpoint						= 	_assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.JACKPOT_METER_MAJOR_RECT).Center();
			_sprite_Jackpot_Meter_Major				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Jackpot_Meter.Clone(), rJackpotMidpoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Jackpot_Meter_Major.GetAEComp().SetLayerDisabled(4, true);
			_sprite_Jackpot_Meter_Major.GetAEComp().SetLayerDisabled(5, false);
			_sprite_Jackpot_Meter_Major.GetAEComp().SetLayerDisabled(1, false);
			_sprite_Jackpot_Meter_Major.GetAEComp().SetLayerDisabled(6, true);
			_sprite_Jackpot_Meter_Major.GetAEComp().SetLayerDisabled(2, true);
			_sprite_Jackpot_Meter_Major.GetAEComp().SetLayerDisabled(7, true);
			_sprite_Jackpot_Meter_Major.GetAEComp().SetLayerDisabled(3, true);
			
			// Mini is placed at the Major midpoint computed just above, as its pair partner in
			// SetJackpotMeters.
			_sprite_Jackpot_Meter_Mini				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Jackpot_Meter.Clone(), rJackpotMidpoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Jackpot_Meter_Mini.GetAEComp().SetLayerDisabled(4, true);
			_sprite_Jackpot_Meter_Mini.GetAEComp().SetLayerDisabled(5, true);
			_sprite_Jackpot_Meter_Mini.GetAEComp().SetLayerDisabled(1, true);
			_sprite_Jackpot_Meter_Mini.GetAEComp().SetLayerDisabled(6, false);
			_sprite_Jackpot_Meter_Mini.GetAEComp().SetLayerDisabled(2, false);
			_sprite_Jackpot_Meter_Mini.GetAEComp().SetLayerDisabled(7, true);
			_sprite_Jackpot_Meter_Mini.GetAEComp().SetLayerDisabled(3, true);
			
			rectJP										=_assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.JACKPOT_PAY_LEFT_RECT);
			rJackpotMidpoint							= new PhantomPoint(rectJP.Center().x, rectJP.Center().y);
			_sprite_Jackpot_Meter_FontLeft				= PhantomSpriteFactory.CreateFontSprite(_assetMap_LLERB.font_Jackpot_Meter, rJackpotMidpoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			// SetDrawWithinWidth keeps the formatted prize inside the width of the pay rect.
			_sprite_Jackpot_Meter_FontLeft.SetDrawWithinWidth(rectJP.w);

			rectJP									=_assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.JACKPOT_PAY_RIGHT_RECT);
			rJackpotMidpoint						= new PhantomPoint(rectJP.Center().x, rectJP.Center().y);			
			_sprite_Jackpot_Meter_FontRight			= PhantomSpriteFactory.CreateFontSprite(_assetMap_LLERB.font_Jackpot_Meter, rJackpotMidpoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Jackpot_Meter_FontRight.SetDrawWithinWidth(rectJP.w);

			_sprite_FreeSpin_RemainingFont		= PhantomSpriteFactory.CreateFontSprite(_assetMap_LLERB.font_FreeSpin_RemainingBanner, new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_DynamiteSpin_RemainingFont	= PhantomSpriteFactory.CreateFontSprite(_assetMap_LLERB.font_DynamiteSpin_RemainingBanner, new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);

			rectJP								= _assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.DYNAMITE_SPINS_REMAINING_BANNER_RECT);
			// Layers 1–11 start disabled and layer 12 is replaced by the dynamite-spins font
			// sprite. UpdateSpinRemainingBanner later switches layer groups on by the remaining
			// spin count.
			_sprite_Banner_DynamiteSpinsRemaining= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Banner_DynamiteSpinsRemaining.Clone(),rectJP.Center(),LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(1, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(2, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(3, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(4, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(5, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(6, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(7, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(8, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(9, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(10, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(11, true);
			_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().ReplaceLayerWithPhantomSprite(12, _sprite_DynamiteSpin_RemainingFont, false);
			
			rectJP								= _assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.FREE_SPINS_REMAINING_BANNER_RECT);
			// Layers 1–7 start disabled and layer 8 carries the free-spins font.
			// UpdateSpinRemainingBanner switches layers 1–3 or 4–7 on by the remaining count.
			_sprite_Banner_FreeGamesRemaining	= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Banner_FreeGamesRemaining.Clone(),rectJP.Center(),LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(1, true);
			_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(2, true);
			_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(3, true);
			_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(4, true);
			_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(5, true);
			_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(6, true);
			_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(7, true);
			_sprite_Banner_FreeGamesRemaining.GetAEComp().ReplaceLayerWithPhantomSprite(8, _sprite_FreeSpin_RemainingFont, false);

			rectJP							= _assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.FREE_SPINS_WON_BANNER_RECT);
			// The free-games-won label reuses the dynamite-spins font asset. RenderGameOverlay
			// sets its text to kiFreeGamesWon every frame.
			_sprite_FreeSpinWon_Font		= PhantomSpriteFactory.CreateFontSprite(_assetMap_LLERB.font_DynamiteSpin_RemainingBanner, new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_Banner_FreeGamesWon		= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Banner_FreeGamesWon.Clone(),rectJP.Center(),LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Banner_FreeGamesWon.GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprite_FreeSpinWon_Font, false);

			_sprite_PressToStart_Font					= PhantomSpriteFactory.CreateFontSprite(_assetMap_LLERB.font_FS_PressToStart, new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_PressToStart_Font.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			// Starts at fade 0. InitFSIntro queues it to fade in when the intro animation ends,
			// and UpdateFSIntro hides it again on input.
			_sprite_PressToStart_Font.SetText("PRESS TO START");
			_sprite_PressToStart_Font.SetMidPosition(0.5f, 0.75f);

            rectJP								= _assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.GAME_LOGO_BANNER_RECT);
			_sprite_Logo_GameBanner				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Banner_GameLogoBranding.Clone(),rectJP.Center(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);

			_sprites_SymBAnim_Eureka			= new PhantomSprite[5];
			_sprites_SymBAnim_EurekaOverlay		= new PhantomSprite[5];

			//Rect to scale down the SymbB Animation to a single symbol size
			PhantomRect pReelSymbolRect			= _assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.SYMBOLS_RECT);

			_sprite_SBNuggetParticle			= PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_SBNugget);
			_sprite_SBSprkleParticle			= PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_SBSparkle);

			_assetMap_LLERB.aeComp_SymB_EurekaAnim.SetAttachedLayersToAnimateSimultaneously(true);
			
			for(int i=0; i < 5; i++)
			{
				// x and y are zeroed so only the symbol's width and height shape the clip rect
				// made relative to each composition.
				PhantomRect pTempRect			= pReelSymbolRect;
				pTempRect.x=pTempRect.y=0;
				
				AnimatingAEComposition aeTemp	= _assetMap_LLERB.aeComp_SymB_EurekaAnim.Clone();
				aeTemp.CreateRelativeClipRect(pTempRect);

				_sprites_SymBAnim_Eureka[i]	= PhantomSpriteFactory.CreateAnimatingAECompSprite(aeTemp,new PhantomPoint(0.5f,0.5f),LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				// Each pooled animation gets its own particle clones on layers 7 and 13, so five
				// animations can run at once without sharing particle state.
				_sprites_SymBAnim_Eureka[i].GetAEComp().ReplaceLayerWithPhantomSprite(7,_sprite_SBNuggetParticle.Clone(),true);
				_sprites_SymBAnim_Eureka[i].GetAEComp().ReplaceLayerWithPhantomSprite(13,_sprite_SBSprkleParticle.Clone(),true);
				// overlay sprite
				_sprites_SymBAnim_EurekaOverlay[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_SymB_EurekaAnim_Overlay.Clone(),new PhantomPoint(0.5f,0.5f),LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			}

			//Wild Animation
			_sprite_WildPParticle				= PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_WildParticle,new PhantomPoint(0.5f,0.5f),LockItLinkEurekaReelBlastSlotEnums.FLOAT1,true,true);
			// Attached layers are set to animate together on the source composition before it is
			// cloned five times, so the clones should pick up that setting.
			_assetMap_LLERB.aeComp_SymWild_EurekaAnim.SetAttachedLayersToAnimateSimultaneously(true);
			_sprites_WildAnimation				= new PhantomSprite[5];
			// Five wild animations, each with its own particle clone on layer 7, matching the
			// five-entry pool indexed by payline position.
			_sprites_WildAnimation[0]			= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_SymWild_EurekaAnim.Clone(),new PhantomPoint(0.5f,0.5f),LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprites_WildAnimation[0].GetAEComp().ReplaceLayerWithPhantomSprite(7,_sprite_WildPParticle.Clone(),true);
			_sprites_WildAnimation[1]			= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_SymWild_EurekaAnim.Clone(),new PhantomPoint(0.5f,0.5f),LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprites_WildAnimation[1].GetAEComp().ReplaceLayerWithPhantomSprite(7,_sprite_WildPParticle.Clone(),true);
			_sprites_WildAnimation[2]			= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_SymWild_EurekaAnim.Clone(),new PhantomPoint(0.5f,0.5f),LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprites_WildAnimation[2].GetAEComp().ReplaceLayerWithPhantomSprite(7,_sprite_WildPParticle.Clone(),true);
			_sprites_WildAnimation[3]			= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_SymWild_EurekaAnim.Clone(),new PhantomPoint(0.5f,0.5f),LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprites_WildAnimation[3].GetAEComp().ReplaceLayerWithPhantomSprite(7,_sprite_WildPParticle.Clone(),true);
			_sprites_WildAnimation[4]			= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_SymWild_EurekaAnim.Clone(),new PhantomPoint(0.5f,0.5f),LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprites_WildAnimation[4].GetAEComp().ReplaceLayerWithPhantomSprite(7,_sprite_WildPParticle.Clone(),true);
			_sprites_ActiveWildAnimation		= new List<PhantomSprite>();

			// Dynamite Animation
			_sprites_DynamiteAnimation			= new PhantomSprite[15];
			_sprite_DynamiteParticle			= PhantomSpriteFactory.CreateParticleSprite(_assetMap_LLERB.particle_WickSpark);
			// Set on the source composition before the 15 clones below are made, so each clone
			// should animate its attached particle layer along with itself.
			_assetMap_LLERB.aeComp_PaylineAnim1x1.SetAttachedLayersToAnimateSimultaneously(true);			
			
			for(int i = 0; i<15; i++)
			{
				_sprites_DynamiteAnimation[i]	= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_PaylineAnim1x1.Clone(), LockItLinkEurekaReelBlastSlotEnums.MidPoint, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				// Each dynamite animation gets its own wick-spark particle clone on layer 22.
				_sprites_DynamiteAnimation[i].GetAEComp().ReplaceLayerWithPhantomSprite(22,_sprite_DynamiteParticle.Clone(),true);
			}

			_sprites_ActiveDynamiteAnimation	= new List<PhantomSprite>();
			_hydraSymbolsList_Payline			= new List<HydraSymbol>();
			
			// Five reels × three visible rows of ready-made overlay sprites, so OnBounceFinished
			// only positions and fades them and never creates sprites.
			_sprites_Symbol_Wild				= new PhantomSprite[5][];
			_sprites_Symbol_Scatter_A			= new PhantomSprite[5][];
			_sprites_Symbol_Scatter_B			= new PhantomSprite[5][];

			for(int i = 0; i < 5; i++)
			{
				_sprites_Symbol_Wild[i]			= new PhantomSprite[3];
				_sprites_Symbol_Scatter_A[i]	= new PhantomSprite[3];
				_sprites_Symbol_Scatter_B[i]	= new PhantomSprite[3];
				
				for(int j = 0; j < 3; j++)
				{
					_sprites_Symbol_Wild[i][j]		= PhantomSpriteFactory.CreateTextureSprite(_assetMap_LLERB.texture_Symbol_Wild, new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
					_sprites_Symbol_Scatter_A[i][j] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_LLERB.texture_Symbol_ScatterA, new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
					_sprites_Symbol_Scatter_B[i][j] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_LLERB.texture_Symbol_ScatterB, new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				}
			}
			_symbols_OverlaySpecial				= new List<PhantomSprite>();
		}

		/** for each symbol in the slot, init it here */
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			
			int i;

			HydraSymbol pSymbolMain				= null;
			HydraSymbol pSymbolDynamite			= null;
			HydraSymbol hydraSymbol3x5			= null;
			HydraSymbol hydraSymbol3x4			= null;
			HydraSymbol hydraSymbol3x3			= null;
			HydraSymbol hydraSymbol3x2			= null;
			HydraSymbol hydraSymbol2x5			= null;
			HydraSymbol hydraSymbol2x4			= null;
			HydraSymbol hydraSymbol2x3			= null;
			HydraSymbol hydraSymbol2x2			= null;

			// Every array has 57 slots and shares index i with the asset tile maps, so symbol ID i
			// means the same artwork in each. The GIG arrays differ only in the symbol size taken
			// from GetSymbolSize.
			_symbols_Main						= new HydraSymbol[57];
			_symbols_Dynamite					= new HydraSymbol[57];
			_symbols_Main_3x5					= new HydraSymbol[57];
			_symbols_Main_3x4					= new HydraSymbol[57];
			_symbols_Main_3x3					= new HydraSymbol[57];
			_symbols_Main_3x2					= new HydraSymbol[57];
			_symbols_Main_2x5					= new HydraSymbol[57];
			_symbols_Main_2x4					= new HydraSymbol[57];
			_symbols_Main_2x3					= new HydraSymbol[57];
			_symbols_Main_2x2					= new HydraSymbol[57];

			PhantomRect pReellSymbolRect		= new PhantomRect();
			PhantomRect rectGIG3X5				= new PhantomRect();
			PhantomRect rectGIG3X4				= new PhantomRect();
			PhantomRect rectGIG3X3				= new PhantomRect();
			PhantomRect rectGIG3X2				= new PhantomRect();
			PhantomRect rectGIG2X5				= new PhantomRect();
			PhantomRect rectGIG2X4				= new PhantomRect();
			PhantomRect rectGIG2X3				= new PhantomRect();
			PhantomRect rectGIG2X2				= new PhantomRect();
			
			
			//Rect to scale down Base Symbol Animation to a single symbol size
			pReellSymbolRect					= _assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.SYMBOLS_RECT);
			// GetSymbolSize type 4 is not read here because it returns the same rect as type 3.
			rectGIG3X5							= GetSymbolSize(0);
			rectGIG3X4							= GetSymbolSize(1);
			rectGIG3X3							= GetSymbolSize(2);
			rectGIG3X2							= GetSymbolSize(3);
			rectGIG2X5							= GetSymbolSize(5);
			rectGIG2X4							= GetSymbolSize(6);
			rectGIG2X3							= GetSymbolSize(7);
			rectGIG2X2							= GetSymbolSize(8);
			
			//Symbol Iteration
			for(i = 0; i < _symbols_Main.Length; i++)
			{
				pSymbolMain						= new HydraSymbol(i, _assetMap_LLERB.animTileMap_BaseSymbols[i], pReellSymbolRect.w,pReellSymbolRect.h);
				pSymbolDynamite					= new HydraSymbol(i, _assetMap_LLERB.animTileMap_DynamiteSymbols[i], pReellSymbolRect.w,pReellSymbolRect.h);
				hydraSymbol3x5					= new HydraSymbol(i, _assetMap_LLERB.animTileMap_BaseSymbols[i], rectGIG3X5.w,rectGIG3X5.h);
				hydraSymbol3x4					= new HydraSymbol(i, _assetMap_LLERB.animTileMap_BaseSymbols[i], rectGIG3X4.w,rectGIG3X4.h);
				hydraSymbol3x3					= new HydraSymbol(i, _assetMap_LLERB.animTileMap_BaseSymbols[i], rectGIG3X3.w,rectGIG3X3.h);
				hydraSymbol3x2					= new HydraSymbol(i, _assetMap_LLERB.animTileMap_BaseSymbols[i], rectGIG3X2.w,rectGIG3X2.h);
				hydraSymbol2x5					= new HydraSymbol(i, _assetMap_LLERB.animTileMap_BaseSymbols[i], rectGIG2X5.w,rectGIG2X5.h);
				hydraSymbol2x4					= new HydraSymbol(i, _assetMap_LLERB.animTileMap_BaseSymbols[i], rectGIG2X4.w,rectGIG2X4.h);
				hydraSymbol2x3					= new HydraSymbol(i, _assetMap_LLERB.animTileMap_BaseSymbols[i], rectGIG2X3.w,rectGIG2X3.h);
				hydraSymbol2x2					= new HydraSymbol(i, _assetMap_LLERB.animTileMap_BaseSymbols[i], rectGIG2X2.w,rectGIG2X2.h);

				// Only the base symbols get pay values from the math model; the dynamite and GIG
				// symbols carry none.
				pSymbolMain.SetSymbolPay(((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetHydraSymbolPays(i));

				_symbols_Main[i]				= pSymbolMain;
				_symbols_Dynamite[i]			= pSymbolDynamite;
				_symbols_Main_3x5[i]			= hydraSymbol3x5;
				_symbols_Main_3x4[i]			= hydraSymbol3x4;
				_symbols_Main_3x3[i]			= hydraSymbol3x3;
				_symbols_Main_3x2[i]			= hydraSymbol3x2;
				_symbols_Main_2x5[i]			= hydraSymbol2x5;
				_symbols_Main_2x4[i]			= hydraSymbol2x4;
				_symbols_Main_2x3[i]			= hydraSymbol2x3;
				_symbols_Main_2x2[i]			= hydraSymbol2x2;

				// GIG reel set specific symbols
				if(i >= (int)LGIGSYMBOLS.iLGEUREKAINDEX && i <= (int)LGIGSYMBOLS.iLGPRESENT5INDEX)
					_symbols_Main_3x5[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(0,i));
				
				else if(i >= (int)LGIGSYMBOLS.iLCMEUREKIINDEX && i <= (int)LGIGSYMBOLS.iLCMPRESENT4INDEX)
					_symbols_Main_3x4[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(1,i));
				
				else if(i >= (int)LGIGSYMBOLS.iLGBRACELETINDEX && i <= (int)LGIGSYMBOLS.iLGPRESENT3INDEX)
					_symbols_Main_2x5[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(4,i));
				
				else if(i >= (int)LGIGSYMBOLS.iLSMEUREKIINDEX && i <= (int)LGIGSYMBOLS.iLSMPRESENT3INDEX)
					_symbols_Main_3x3[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(2,i));
				
				else if(i >= (int)LGIGSYMBOLS.iLGSHAMANINDEX && i <= (int)LGIGSYMBOLS.iLGACHERONINDEX)
					_symbols_Main_2x4[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(5,i));
				
				else if(i >= (int)LGIGSYMBOLS.iLGCONFUNDEDINDEX && i <= (int)LGIGSYMBOLS.iLGOWLINDEX)
				{
					// This range is the only one set up for two sizes, 3x2 and 2x3.
					_symbols_Main_3x2[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(3,i));
					_symbols_Main_2x3[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(6,i));
				}
				
				else if(i >= (int)LGIGSYMBOLS.iLGHIEROGLYPHCONFUNDEDINDEX && i <= (int)LGIGSYMBOLS.iLGHIEROGLYPHOWLINDEX)
					_symbols_Main_2x2[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(7,i));

				else if((LGIGSYMBOLS)(i) == LGIGSYMBOLS.iLGDIAMONDINDEX)
				{
					_symbols_Main_3x3[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(2, i));
					_symbols_Main_3x2[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(3, i));
					_symbols_Main_2x5[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(4, i));
					_symbols_Main_2x4[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(5, i));
					_symbols_Main_2x3[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(6, i));
					_symbols_Main_2x2[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(7, i));
				}
				else if((LGIGSYMBOLS)(i) == LGIGSYMBOLS.iLGNGDIAMONDINDEX)
				{
					_symbols_Main_3x4[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(1, i));
					_symbols_Main_3x3[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(2, i));
					_symbols_Main_3x2[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(3, i));
					_symbols_Main_2x5[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(4, i));
					_symbols_Main_2x4[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(5, i));
					_symbols_Main_2x3[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(6, i));
					_symbols_Main_2x2[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(7, i));
				}
				else if((LGIGSYMBOLS)(i) == LGIGSYMBOLS.iLGNGPULSINGBLUENEBULAINDEX)
				{
					_symbols_Main_3x5[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(0, i));
					_symbols_Main_3x4[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(1, i));
					_symbols_Main_2x5[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(4, i));
				}
				else if((LGIGSYMBOLS)(i) == LGIGSYMBOLS.iLGNGPULSINGGREENNEBULAINDEX)
					_symbols_Main_3x5[i].SetAECompAsSymbolAnimation(GetaeCompForWheel(0, i));
			}

			// Wild gets both render and wild behavior, so it substitutes in line evaluation.
			_symbols_Main[(int)LGREELSYMBOLS.iLGWILDINDEX].SetRenderBehavior(true, true);
			_symbols_Main[(int)LGREELSYMBOLS.iLGWILDINDEX].SetWildBehavior(true, true);

			_symbols_Main[(int)LGREELSYMBOLS.iLGDYNAMITE_INDEX].SetRenderBehavior(true, true);
			// The bonus respin symbol is marked scatter and bonus and explicitly not wild, so it
			// counts by position rather than by payline.
			_symbols_Main[(int)LGREELSYMBOLS.iLGBONUS_RESPIN].SetIsScatterSymbol(true);
			_symbols_Main[(int)LGREELSYMBOLS.iLGBONUS_RESPIN].SetWildBehavior(false, false);
			_symbols_Main[(int)LGREELSYMBOLS.iLGBONUS_RESPIN].SetIsBonusSymbol(true);		
		}

		/** init all reelsets */
		protected override void InitReelSets()
		{
			base.InitReelSets();

			int i;
			// Both arrays are sized to the payline count of config 0. Every payline in a set gets
			// the same RGBA: one colour for the base set and another for the free-spin set.
			PhantomColor[] paylineColors_reelSet1 = new PhantomColor[_paylineConfigDataArray[0].GetPaylineShapes().Length];
			PhantomColor[] paylineColors_reelSet3 = new PhantomColor[_paylineConfigDataArray[0].GetPaylineShapes().Length];
			
			i = 0;
			
			for(; i < paylineColors_reelSet1.Length; i++)
			{
				paylineColors_reelSet1[i]		= new PhantomColor(1f, 0.38431373f, 0f, 1f);
				paylineColors_reelSet3[i]	= new PhantomColor(0.36078432f, 0.09019608f, 0.5511111f, 1f);
			} 
			
			// Append order fixes the indices in pListReelSets: 0 base, 1 free-spin, 2 dynamite.
			// REELSET values used by ToggleReelSet and the fixed indices in InitPostAssetVariables
			// depend on this order. InitNougatReelset adds only to _reelsets_Nougat.
			InitBaseReelSet(0, m_iBetPerLine, _symbols_Main, _paylineConfigDataArray[0].GetPaylineShapes(), paylineColors_reelSet1, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet(0));
			InitBaseReelSet(1, m_iBetPerLine, _symbols_Main, _paylineConfigDataArray[0].GetPaylineShapes(), paylineColors_reelSet3, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet(1));
			InitDynamiteReelSet(2, m_iBetPerLine, _symbols_Dynamite, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet(2));
			InitNougatReelset();

			// Only the base set is left active and visible at start.
			ToggleReelSet((int)REELSET.REELSET_MAIN, true);
			ToggleReelSet((int)REELSET.REELSET_FREESPIN, false);
			ToggleReelSet((int)REELSET.REELSET_DYNAMITE, false);
		}

		//Method to init all nuggest reelsets
		private void InitNougatReelset()
		{
			// Two passes (i = 0 and 1) each call InitGigReelSet ten times, appending 20 reel sets
			// to _reelsets_Nougat in call order. Each pass adds i to the enum set ID and uses that
			// same offset ID to fetch reel probabilities. The last argument follows GetSymbolSize
			// numbering.
			for (int i=0; i<2;i++)
			{
				InitGigReelSet(((int)GIGREELSETS.GIG_REEL_SET_3x5+i),							m_iBetPerLine, _symbols_Main_3x5, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet((int)GIGREELSETS.GIG_REEL_SET_3x5+i),GetSymbolSize(0));
				InitGigReelSet(((int)GIGREELSETS.GIG_REEL_SET_3x4+i),							m_iBetPerLine, _symbols_Main_3x4, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet((int)GIGREELSETS.GIG_REEL_SET_3x4+i),GetSymbolSize(1));
				InitGigReelSet(((int)GIGREELSETS.GIG_REEL_SET_3x3+i),							m_iBetPerLine, _symbols_Main_3x3, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet((int)GIGREELSETS.GIG_REEL_SET_3x3+i),GetSymbolSize(2));
				InitGigReelSet(((int)GIGREELSETS.GIG_REEL_SET_3x2+i),							m_iBetPerLine, _symbols_Main_3x2, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet((int)GIGREELSETS.GIG_REEL_SET_3x2+i),GetSymbolSize(3));
				InitGigReelSet(((int)GIGREELSETS.GIG_REEL_SET_3x2+i),							m_iBetPerLine, _symbols_Main_3x2, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet((int)GIGREELSETS.GIG_REEL_SET_3x2+i),GetSymbolSize(4));
				InitGigReelSet(((int)GIGREELSETS.GIG_REEL_SET_2x5+i),							m_iBetPerLine, _symbols_Main_2x5, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet((int)GIGREELSETS.GIG_REEL_SET_2x5+i),GetSymbolSize(5));
				InitGigReelSet(((int)GIGREELSETS.GIG_REEL_SET_2x4+i),							m_iBetPerLine, _symbols_Main_2x4, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet((int)GIGREELSETS.GIG_REEL_SET_2x4+i),GetSymbolSize(6));
				InitGigReelSet(((int)GIGREELSETS.GIG_REEL_SET_3x2+i),							m_iBetPerLine, _symbols_Main_2x3, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet((int)GIGREELSETS.GIG_REEL_SET_3x2+i),GetSymbolSize(7));
				InitGigReelSet(((int)GIGREELSETS.GIG_REEL_SET_2x2+i),							m_iBetPerLine, _symbols_Main_2x2, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet((int)GIGREELSETS.GIG_REEL_SET_2x2+i),GetSymbolSize(8));
				InitGigReelSet(((int)GIGREELSETS.GIG_REEL_SET_2x2+i),							m_iBetPerLine, _symbols_Main_2x2, null, null, ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetReelProbsForSet((int)GIGREELSETS.GIG_REEL_SET_2x2+i),GetSymbolSize(9));
			}
		}

		//Method to init Reelsets
		protected void InitBaseReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// The base class records the set first; this method then builds its own HydraReelSet.
			// Only set ID 0 starts active and visible.
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			HydraReelSet pReelSet			= new HydraReelSet(ShowAsCash);
			
			bool bReelSetIsActive			= (iSetID == 0);
			HydraSlotReel reeltoSet;
			float speedDivisor;

			for(int i = 0; i < 5; i++)
			{
				// Five reels, each with three visible rows and a rect from GetReelRect.
				reeltoSet                 = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetReelRect(i),true);
				pReelSet.Add(reeltoSet);
				reeltoSet.SetDoesReelWindUpBeforeSpinning(false);
				speedDivisor				= reeltoSet.fBounceDivisor;
				// The three bounce heights are scaled by the reel's own divisor and then halved.
				// With a divisor of 2 they become 15, 6.25 and 2.5.
				reeltoSet.SetBounceHeight((60f /speedDivisor)/2, (25f /speedDivisor)/2, (10f/speedDivisor)/2);
				pReelSet.AttachOnBounceFinishedDelegate(OnBounceFinished);
			}
	
			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pReelSet.SetBetPerLine(m_iBetPerLine);
			pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			pReelSet.SetDoBroadcastLineInfo(true);
			// Payouts on this set are scaled through GetMultiplierForPayout.
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			
			LockItLinkEurekaReelBlastPaylineRenderer pPaylineRenderer = new LockItLinkEurekaReelBlastPaylineRenderer(assetMap_HydraBase.paylineDrawable, null);
			pPaylineRenderer.SetPaylineThickness(8f);
			pReelSet.AttachPaylineRenderer(pPaylineRenderer);
			// Landing events are routed to this class's HandleReelLandedEvent, which drives the
			// symbol counting and the chained reel stops.
			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			
			pReelSet.SetReelSetID(iSetID);
			pReelSet.SetIsActive(bReelSetIsActive);
			pReelSet.SetIsVisible(bReelSetIsActive);
			pReelSet.Init();
			
			// Appended, so the order in which InitReelSets calls this fixes the set's index.
			pListReelSets.Add(pReelSet);
		}
		
		//Method to init Dynamicreelset
		protected void InitDynamiteReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			bool bReelSetIsActive						= (iSetID == 0);
			// The controller holds five stacked reels, and each stacked reel owns three one-row
			// sub-reels that can stop and lock on their own.
			HydraReelSet pReelSetController				=new LockItLinkEurekaReelBlastHydraStackedReelSet(ShowAsCash);
			
			int iNumSubReelsPerStackedReel				= 3;

			pReelSetController.SetNumberOfReels(5);
			for(int i = 0; i < 5; i++)
			{
				HydraStackedSlotReel pReel				= new HydraStackedSlotReel(i, symbols, reelProbs[i],3, GetReelRect(i));
				pReel.SetNumberOfStackedReels(iNumSubReelsPerStackedReel);

				for(int j = 0; j < iNumSubReelsPerStackedReel; j++)
				{
					// Sub-reel j of reel i reads reelProbs[j*5 + i], so the probability table is
					// laid out row by row across the 15 cells. Row 1 of reel 2 reads entry 7,
					// which matches GetSubReelIDFromPosition(2, 1).
					HydraSlotReel subReel				= new HydraSlotReel(j, symbols, reelProbs[(j * 5) + i], 1, GetRectForStackedSubReel(i, j),true);
					// Each sub-reel gets a handler bound to its parent reel, because the sub-reel
					// delegate only reports the sub-reel index.
					subReel.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(i));
					// Sub-reels do not bounce or wind up and spin at a fixed speed.
					subReel.bBounceDisabled				= true;
					subReel.SetDoesReelWindUpBeforeSpinning(false);
					subReel.SetStandardReelSpinSpeed(0.00355f);
					pReel.AttachSlotReel(j,subReel);
				}
				
				pReel.SetMappingForAttachedReels();
				pReelSetController.Add(pReel);
				((HydraStackedReelsReelSet)(pReelSetController)).SetReelIsStacked(i);
			}
	
			((HydraStackedReelsReelSet)(pReelSetController)).SetDelayBetweenStackedReels(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			// An empty payline list, so this set has no paylines.
			int[][] dPaylines							= new int[][] {}; 
			pReelSetController.AttachPaylineShapes(dPaylines);
			pReelSetController.m_bInstaSpinsEnabled		= bInstaSpinsEnabled;
			pReelSetController.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pReelSetController.SetReelSetID(iSetID);
			pReelSetController.SetIsActive(bReelSetIsActive);
			pReelSetController.SetIsVisible(bReelSetIsActive);
			pReelSetController.Init();
			
			pListReelSets.Add(pReelSetController);
		}
		
		//Method to init all GIGReelset
		protected void InitGigReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs, PhantomRect shapeRect)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			bool bReelSetIsActive			= (iSetID == 0);
			HydraReelSet pReelSet			= new HydraReelSet(ShowAsCash);
			
			HydraSlotReel hydraGigReel;
			// The loop runs once: a GIG set has a single reel with one visible row sized to
			// shapeRect.
			for(int i = 0; i < 1; i++)
			{
				hydraGigReel                          = new HydraSlotReel(i, symbols, reelProbs[i], 1, shapeRect,true);
				hydraGigReel.SetDoesReelWindUpBeforeSpinning(false);
				hydraGigReel.SetStandardReelSpinSpeed(_fGIG_ROTATION_SPEED); 
				pReelSet.Add(hydraGigReel);
			}
		
			// An empty payline list, so GIG sets have no paylines.
			int[][] paylineShape			= new int[][] {}; 
			pReelSet.AttachPaylineShapes(paylineShape);
			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pReelSet.SetReelSetID(iSetID);
			pReelSet.SetIsActive(bReelSetIsActive);
			pReelSet.SetIsVisible(bReelSetIsActive);
			pReelSet.Init();
			
			// GIG sets go to _reelsets_Nougat instead of pListReelSets, so the base-class reel set
			// loops never see them.
			_reelsets_Nougat.Add(pReelSet);
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			// Must be created before InitPostAssetVariables, which casts it to the game's
			// celebrations type for the nougat jackpot.
			pSlotCelebrationManager								= new LockItLinkEurekaReelBlastCelebrations(ShowAsCash);
			
			pSlotCelebrationManager.InitBaseSamples(_assetMap_LLERB.samples_BangUps, null);

			((LockItLinkEurekaReelBlastCelebrations)pSlotCelebrationManager).SetBangups(_assetMap_LLERB.samples_BangUps);
			((LockItLinkEurekaReelBlastCelebrations)pSlotCelebrationManager).SetBigWinSample(_assetMap_LLERB.samples_BangUps[(int)LCELEBRATIONSOUNDSINDEX.BANG_UP_18_BIGWIN_STING_1]);
			((LockItLinkEurekaReelBlastCelebrations)pSlotCelebrationManager).SetFreeLoopMusic(_assetMap_LLERB.sample_FreeSpinLoop);
			
			pSlotCelebrationManager.SetThreshold(1, 20f);
			((LockItLinkEurekaReelBlastCelebrations) pSlotCelebrationManager).AddMainParticleSystem(_assetMap_LLERB.particle_BigWinCelebration, 1);
		}

		/** overload for hydra slot game that provides specific paychart for each game */
		override protected HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}

		/** Returns the paychart draw rect (rect of images without margin) */
		public override PhantomRect GetPaychartDrawRect()
		{
			return _assetMap_LLERB.coordLoader_LLERB.GetRect((int)COORD_KEYS.PAYCHART_RECT);
		}

		/** hook into the functions that determine which paychart is opened for which function */
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			// No sound is played on open; HandleOpenPaycharts plays the button click instead.
			m_pPaychartObject.SetPaychartOpenSound(null);
		}

		/** overloaded to fade out the base game banners while the paycharts are open */
		public override void HandleOpenPaycharts()
		{
			base.HandleOpenPaycharts();
			// Hides the logo and meters while the paychart is open; HandleReturnToGamePaychart
			// sets them back to 1.
			SetBaseGameBannersFade(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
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
			SetBaseGameBannersFade(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		/// <summary>
		/// All four meters get the same level. Returning at 1 leaves all four visible until
		/// SetJackpotMeters next picks a pair.
		/// </summary>
		private void SetBaseGameBannersFade(float fadeLevel)
		{
			_sprite_Logo_GameBanner.SetFadeLevel(fadeLevel);
			_sprite_Jackpot_Meter_Grand.SetFadeLevel(fadeLevel);
			_sprite_Jackpot_Meter_Major.SetFadeLevel(fadeLevel);
			_sprite_Jackpot_Meter_Mini.SetFadeLevel(fadeLevel);
			_sprite_Jackpot_Meter_Minor.SetFadeLevel(fadeLevel);
			_sprite_Jackpot_Meter_FontLeft.SetFadeLevel(fadeLevel);
			_sprite_Jackpot_Meter_FontRight.SetFadeLevel(fadeLevel);
		}

		#region Collectables

		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			// SET REEL & REELSET INFO - filters need to know this to  trigger offers
			collectableInfo.SetReelSetInfo(0, 15, -1);
			collectableInfo.SetReelSetInfo(1, 15, 1);
			collectableInfo.SetReelSetInfo(2, 15, 4);//We have no dynamic reel set for collectables. Just logically assigned the values as we were missing dynamicset in case of  collectables
			int reelSetID = (int)REELSET.REELSET_DYNAMITE;
			// Adds a reel filter for each of the 15 cells (five reels × three rows) of the
			// dynamite set.
			for(int iReel = 0; iReel < 5; iReel++)
			{
				for (int iIndex = 0; iIndex < 3; iIndex++ )
				{
					pSlotCollectablesManager.filterTableController.ReelFilterAdd(reelSetID, iReel, iIndex);
				}	
			}
		}
		#endregion
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			// Rounds run in queue order. A base spin that triggers both dynamite and free spins
			// queues dynamite trans-in, dynamite, golden nougat, the dynamite symbol animation,
			// the free-spin intro, then free spins. In free spins, the dynamite symbol animation
			// is skipped and a bonus animation replaces the free-spin pair.
			if(CanTriggerDynamiteFeature())
			{
				AddDynamiteTransInBonusToQueue(theQueue);
				AddDynamiteBonusToQueue(theQueue);
				AddGoldenNougatBonusToQueue(theQueue);
				
				if(IsDoingFreeSpins == false && _symbols_BonusLandedList.Count >= (int)WILDSYM_EUREKAGAMESYM_INDICES.kiNumScatterSymbolsToTriggerFreeGames)
				{
					AddBonusDummyDynamiteSymbolAnimationToQueue(theQueue);
				}
			}
			
			// This list holds bonus symbols from every landed reel, so the count here equals the
			// scatters landed this spin.
			if(_symbols_BonusLandedList.Count >= (int)WILDSYM_EUREKAGAMESYM_INDICES.kiNumScatterSymbolsToTriggerFreeGames)
			{
				if(IsDoingFreeSpins == false)
				{
					AddFSTransInBonusToQueue(theQueue);
					AddFreeSpinBonusToQueue(theQueue);
				}
				else
				{
					AddBonusAnimationToQueue(theQueue);
				}
			}

			// reset cheat settings after each spin so cheat refers to correct values
			ResetCheat();
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			// Queues the outro only on the free spin that leaves zero spins remaining.
			if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
				AddFreeSpinTransOutToQueue(theQueue);
			}
		}

		public override void InitBonus()
		{
			base.InitBonus();
			
			// IDs without a case here, such as iFreeSpins, get only the base-class handling.
			switch (GetCurrentBonusID())
			{
				case (int)BONUSTYPE.iDynamite:
					InitDynamite();
					break;
				case (int)BONUSTYPE.iGoldenNougat:
					InitGoldenNougat();
					break;
				case (int)BONUSTYPE.iFSIntro:
					InitFSIntro();
					break;
				case (int)BONUSTYPE.iFSOutro:
					InitFSOutro();
					break;
				case (int)BONUSTYPE.iDynamiteTransIn:
					InitDynamiteTransIn();
					break;
				case (int)BONUSTYPE.iBonusAnimation:
					InitBonusAnimation();
					break;
				case (int)BONUSTYPE.iBonusDummyDynamiteSymbolAnimation:
					InitBonusDummyDynamiteSymbolAnimation();
					break;
			}
		}

		public override void UpdateBonus()
		{
			// Game layers are updated before the base bonus update, so sprite timers such as
			// _sprite_Dummy advance before the bonus logic checks them.
			UpdateGameLayers();
			base.UpdateBonus();
			
			switch (GetCurrentBonusID())
			{
				case (int)BONUSTYPE.iDynamite:
					UpdateDynamite();
					break;
				case (int)BONUSTYPE.iGoldenNougat:
					UpdateGoldenNougat();
					break;
				case (int)BONUSTYPE.iFSIntro:
					UpdateFSIntro();
					break;
				case (int)BONUSTYPE.iFSOutro:
					UpdateFSOutro();
					break;
				case (int)BONUSTYPE.iDynamiteTransIn:
					UpdateDynamiteTransIn();
					break;
				case (int)BONUSTYPE.iBonusAnimation:
					UpdateBonusAnimation();
					break;
				case (int)BONUSTYPE.iBonusDummyDynamiteSymbolAnimation:
					UpdateBonusDummyDynamiteSymbolAnimation();
					break;
			}
		}
		
		#region Free Spins
		
		private void AddFreeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus				= new BonusInformation();

			pBonus.bHideHUDItems				= false;
			pBonus.bNeedToShowTriggeredText		= true;
			pBonus.eTaskType					= BonusRoundTasks.FREE_SPINS;
			pBonus.iUniqueID					= (int)BONUSTYPE.iFreeSpins;
			// Both triggered-text and transition times are 100 ms.
			pBonus.fTimeToShowTriggered			= 100f;
			pBonus.fTimeToTransitionOutOf		= 100f;	
			pBonus.m_bUsePayoutTaskQueue		= true;
			pBonus.iFreeSpinCount				= (int) WILDSYM_EUREKAGAMESYM_INDICES.kiFreeGamesWon;
			
			pBonus.line.winningLineType			= WinningLineTypes.BONUS;
			pBonus.bNeedsToShowPaylineInfo		= true;
			// Because iUniqueID is iFreeSpins, SetWinningLinesForBonus collects the bonus symbols
			// on the reel set in use.
			SetWinningLinesForBonus(pBonus, GetAppropriateReelSet());
			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void AddFSTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus				= new BonusInformation();
			pBonus.eTaskType					= BonusRoundTasks.BONUS;
			pBonus.iUniqueID					= (int)BONUSTYPE.iFSIntro;
			// When dynamite also triggered, the intro starts at once; otherwise it waits 60% of
			// the dynamite trigger sample, so a 3000 ms sample gives 1800 ms.
			if(CanTriggerDynamiteFeature())
				pBonus.fTimeToShowTriggered			= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			else 
				pBonus.fTimeToShowTriggered			= _assetMap_LLERB.sample_DynamiteTrigger.GetAssetDuration() * 0.6f;
				
			pBonus.fTimeToTransitionOutOf		= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;	
			pBonus.m_bUsePayoutTaskQueue		= true;
			pBonus.bNeedsToShowPaylineInfo		= false;
			pBonus.line.winningLineType			= WinningLineTypes.NONE;
			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void InitFSIntro()
		{
			_assetMap_LLERB.sample_FreeSpinIntro.Play();
			float fTimeNow						= PhantomUtil.PhantomGetTimeMS();
			// Holds an absolute end time (now plus the intro length), not a duration. The intro
			// fades to 0 and stops at that time, while the loop banner and press-to-start text
			// fade in and the loop starts.
			float fIntroOutroAnimDuration		= fTimeNow + _sprite_FSBannerIntro.GetAEComp().GetAnimationDuration();
			_sprite_FSBannerIntro.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_FSBannerIntro.QueueFadeFromCurrent(fIntroOutroAnimDuration, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_FSBannerIntro.GetAEComp().StartAnimating();
			
			_sprite_PressToStart_Font.QueueFade(fIntroOutroAnimDuration, LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			
			_sprite_FSBannerIntro.QueueStopAnimation(fIntroOutroAnimDuration);

			_sprite_FSBannerIntroLoop.QueueFadeFromCurrent(fIntroOutroAnimDuration, LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_FSBannerIntroLoop.GetAEComp().SetLoops(true);
			_sprite_FSBannerIntroLoop.QueueStartAnimation(fIntroOutroAnimDuration);

			_sprite_GreyOut.SetFadeLevel(0.65f);

			_sprite_Dummy.ClearActionsQueue();
			// The timer matches the intro animation length, so UpdateFSIntro waits for input only
			// after the intro has finished.
			_sprite_Dummy.QueueDummyAction(fTimeNow, _sprite_FSBannerIntro.GetAEComp().GetAnimationDuration());

		}
		
		private void UpdateFSIntro()
		{
			float fTimeNow						= PhantomUtil.PhantomGetTimeMS();
			if (_sprite_Dummy.ActionsComplete())
			{
				// Called every frame once the intro is done, while the game waits for input.
				_assetMap_LLERB.sample_FreeSpinLoop.Loop();

				// A mouse release, insta-spin or auto-click ends the wait. The loop banner fades
				// over 800 ms and is told to stop animating 1000 ms later.
				if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled || bAutoClickEnabled)
				{
					ClearDynamiteSymbolAnimation();
					_sprite_PressToStart_Font.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
					CheckPayoutStatus();
					_sprite_GreyOut.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
					_sprite_FSBannerIntroLoop.QueueStopAnimation(fTimeNow + 1000f);
					_sprite_FSBannerIntroLoop.QueueFade(fTimeNow, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, 800f);
				}
			}
		}
		
		private void AddFreeSpinTransOutToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus				= new BonusInformation();
			pBonus.eTaskType					= BonusRoundTasks.BONUS;
			pBonus.iUniqueID					= (int)BONUSTYPE.iFSOutro;
			pBonus.fTimeToShowTriggered			= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			pBonus.fTimeToTransitionOutOf		= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void InitFSOutro()
		{
			float fTimeNow						= PhantomUtil.PhantomGetTimeMS();
			_sprite_Dummy.ClearActionsQueue();
			// Fades the free-spin music over 3000 ms, while the round itself ends after the 100 ms
			// timer.
			_assetMap_LLERB.sample_FreeSpinLoop.SetFadeOut(3000f);
			_sprite_Dummy.QueueDummyAction(fTimeNow, 100);
		}
		
		private void UpdateFSOutro()
		{
			if (_sprite_Dummy.ActionsComplete())
				CheckPayoutStatus();
		}
		#endregion
		
		#region Bonus Animation
		
		private void AddBonusAnimationToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus				= new BonusInformation();
			pBonus.eTaskType					= BonusRoundTasks.BONUS;
			pBonus.iUniqueID					= (int)BONUSTYPE.iBonusAnimation;
			pBonus.fTimeToShowTriggered			= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			pBonus.fTimeToTransitionOutOf		= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			pBonus.line.winningLineType			= WinningLineTypes.SCATTER;
			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void InitBonusAnimation()
		{
			float fCurrrentTime					= PhantomUtil.PhantomGetTimeMS();

			// With fSoundDuration 0, symbols fade right away when dynamite also triggered;
			// otherwise they fade after the animation length plus 100 ms.
			DoEurekaAnimation(_symbols_BonusLandedList, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, false);

			_sprite_Dummy.ClearActionsQueue();
			// The timer runs 50 ms past the later fade time above before UpdateBonusAnimation
			// calls CheckPayoutStatus.
			_sprite_Dummy.QueueDummyAction(fCurrrentTime, _assetMap_LLERB.aeComp_SymB_EurekaAnim.GetAnimationDuration() + 150);
		}
		
		private void UpdateBonusAnimation()
		{
			if (_sprite_Dummy.ActionsComplete())
				CheckPayoutStatus();
		}
		
		#endregion
		
		#region Dynamite
		
		private void AddDynamiteBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus				= new BonusInformation();
			// The dynamite round hides HUD items and runs through the payout task queue.
			pBonus.bHideHUDItems				= true;
			pBonus.bNeedToShowTriggeredText		= true;
			pBonus.eTaskType					= BonusRoundTasks.BONUS;
			pBonus.iUniqueID					= (int)BONUSTYPE.iDynamite;
			pBonus.fTimeToShowTriggered			= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			pBonus.fTimeToTransitionOutOf		= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;	
			pBonus.m_bUsePayoutTaskQueue		= true;
			pBonus.bNeedsToShowPaylineInfo		= true;
			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void InitDynamite()
		{
			// Clears the landing overlays so they do not draw over the dynamite reel set.
			_overlaySymbolRenderer.ResetOverlaySymbolList();
			ResetSpecialSymOverlay();
			float fTimeNow						= PhantomUtil.PhantomGetTimeMS();

			// Music
			_dynamiteJackpot.InitBonus();
			_assetMap_LLERB.sample_DynamiteTrigge_Intro.Play();
			// Queues the loop sample to start when the intro sample ends.
			_sprite_Dummy_SoundController.QueuePlaySound(fTimeNow+_assetMap_LLERB.sample_DynamiteTrigge_Intro.GetAssetDuration(), _assetMap_LLERB.sample_DynamiteTrigge_Loop,true);
			// Switches mode after the jackpot has started: randomizes the dynamite set, swaps to
			// the DG backdrop and hides the base and free-spin sets.
			CalibrateDynamiteReelset();
		}
		
		private void UpdateDynamite()
		{
			//The jackpot handles DynamiteBonusRound information
			_dynamiteJackpot.bPausedBetweenSpin = IsPausedBetweenFreeSpins();
			
			if(_dynamiteJackpot.IsFinished())
			{
				CheckPayoutStatus();
			}
		}
		
		/** Instantly spin reels and disable reel animations */
		public override void InstaSpinReels(bool bBroadcastSpinStarted)
		{
			// Mirrors a normal spin without animation: broadcast, choose outcomes, set up
			// post-spin variables, then fire the landing handlers.
			if(bBroadcastSpinStarted)
			{
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, 
					m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), 
					GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
			}
		
			// calculate final reel landing positions and symbols
			SpinActiveReels();
		
			// immediately set up variables based on final spin outcome
			SetupPostSpinVariables();
			
			// For each active set, each reel is landed in order 0–4. Stacked reels land every
			// sub-reel by its sub-index, and plain reels land by reel index, followed by the set's
			// landing and bounce-finished handling for that reel.
			for(int i = 0; i < pListReelSets.Size(); i++)
			{
				if(pListReelSets[i].GetIsActive()) 
				{
					HydraStackedSlotReel pHydraStackedReel;
					for(int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
					{
						if((pHydraStackedReel=pListReelSets[i].GetReel(j) as HydraStackedSlotReel) != null)
						{
							for(int k = 0; k < pHydraStackedReel.GetNumberOfStackedReels(); k++)
							{
								pHydraStackedReel.GetSubReel(k).InstaSpinHandleReelLandedEvent(k);
							}
						}
						else
						{
							pListReelSets[i].GetReel(j).InstaSpinHandleReelLandedEvent(j);
						}
						
						// handle neccessary functions on reelset
						pListReelSets[i].HandleReelLandedEvent(j);
						pListReelSets[i].OnBounceFinished(j);
					}
				}
			}
		}

		#endregion
		#region Dynamite transIn
		
		private void AddDynamiteTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus				= new BonusInformation();
			pBonus.eTaskType					= BonusRoundTasks.BONUS;
			pBonus.iUniqueID					= (int)BONUSTYPE.iDynamiteTransIn;
			// The delay depends on which triggers this spin hit; see
			// TimeDelayForDynamiteIntroSound.
			pBonus.fTimeToShowTriggered			= TimeDelayForDynamiteIntroSound();
			pBonus.fTimeToTransitionOutOf		= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			// This transition does not go through the payout task queue, unlike the dynamite and
			// nougat rounds.
			pBonus.m_bUsePayoutTaskQueue		= false;
			pBonus.bNeedsToShowPaylineInfo		= false;
			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void InitDynamiteTransIn()
		{
			// Stores the free-spin win so far; UpdateGoldenNougat puts it back on the win meter
			// after the nougat round resets the celebrations.
			_lOffsetAmount						= m_i64FreeSpinWinAmount;
			if (_assetMap_LLERB.sample_FreeSpinLoop.IsPlaying())
			{
				_assetMap_LLERB.sample_FreeSpinLoop.Stop();
			}
			float fTimeNow						= PhantomUtil.PhantomGetTimeMS();
			// Read before CalibrateDynamiteReelset sets the dynamite flag, so it records the base
			// or free-spin set.
			_iPreviousReelSetId					= GetAppropriateReelSet();

			_assetMap_LLERB.sample_DynamiteIntro.Play();
			
			_sprite_DynamiteBanner.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			// The banner animation starts 2350 ms in, and the round ends when the 4200 ms timer
			// completes.
			_sprite_DynamiteBanner.QueueStartAnimation(fTimeNow + 2350f);
			_sprite_Dummy.QueueDummyAction(fTimeNow, 4200f);
		}
		
		private void UpdateDynamiteTransIn()
		{
			if (_sprite_Dummy.ActionsComplete())
				CheckPayoutStatus();
		}
		#endregion
		#region GoldenNougat
		
		private void AddGoldenNougatBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus				= new BonusInformation();
			pBonus.eTaskType					= BonusRoundTasks.BONUS;
			pBonus.iUniqueID					= (int)BONUSTYPE.iGoldenNougat;
			pBonus.fTimeToShowTriggered			= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			pBonus.fTimeToTransitionOutOf		= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			pBonus.m_bUsePayoutTaskQueue		= true;
			pBonus.bNeedsToShowPaylineInfo		= true;
			SetWinningLinesForBonus(pBonus, GetAppropriateReelSet());
			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void InitGoldenNougat()
		{
			// The nougat round receives the dynamite positions and the 1x1 bomb positions gathered
			// during the dynamite round, along with the total bet and free-spin state.
			_nougatJackpot.InitBonus(_dynamiteJackpot.iDynamiteIndexes, _dynamiteJackpot.symbolpositions_1x1Bombpos, GetTotalBetAmount(), IsDoingFreeSpins);
		}
		
		private void UpdateGoldenNougat()
		{
			//TheGoldenNougat handles its own animation, update m_bIsFinished based on this info
			_nougatJackpot.bPausedBetweenSpin = IsPausedBetweenFreeSpins();
			
			// When the nougat round finishes, the bonus win comes from it, both jackpot objects
			// reset, and the celebration win is cleared. The game then returns to the recorded
			// base or free-spin mode and the win meter is reloaded with _lOffsetAmount.
			if(_nougatJackpot.IsFinished())
			{
				//Win Amount done for Bonus
				m_i64BonusWinAmount = _nougatJackpot.lWinAmount;
				
				//Setting DynamiteReelSet Symbols to -1
				_dynamiteJackpot.DisableReelVisibility();
				
				_dynamiteJackpot.Reset();
				
				_nougatJackpot.Reset();
				
				//Reset the win amount and offset
				pSlotCelebrationManager.ResetWinAmount();
				pSlotCelebrationManager.ResetWinOffset();
				
				//Each symbol i.e dynamitesymbol fade should be reset to 1 for the next round
				for(int i=0;i<_symbols_DynamiteTriggerSymbols.Count ; i++)
				{
					// These trigger symbols were faded to 0 in OnBounceFinished when the dynamite
					// feature triggered.
					_symbols_DynamiteTriggerSymbols[i].pSprite_Controller.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				}
				
				//for staying on the same reelset type (Normal/FreeSpin)
				if(_iPreviousReelSetId == (int)REELSET.REELSET_MAIN)
				{
					CalibrateNormalSpins();
				}
				else
				{
					CalibrateFreeSpins();
				}
				
				//Setting meter to starting amount
				pSlotCelebrationManager.ResetWinAmount();
				((LockItLinkEurekaReelBlastCelebrations)(pSlotCelebrationManager)).AddToWinMeter(_lOffsetAmount,LockItLinkEurekaReelBlastSlotEnums.FLOAT0, PhantomUtil.PhantomGetTimeMS());
				CheckPayoutStatus();
			}
		}
		
		#endregion

		#region Animate Dynamite Symbol to simulate the dynamite bonus animation on payline
		private void AddBonusDummyDynamiteSymbolAnimationToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus								= new BonusInformation();
			pBonus.eTaskType									= BonusRoundTasks.BONUS;
			pBonus.iUniqueID									= (int)BONUSTYPE.iBonusDummyDynamiteSymbolAnimation;
			pBonus.fTimeToShowTriggered							= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			pBonus.fTimeToTransitionOutOf						= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			pBonus.line.winningLineType							= WinningLineTypes.SCATTER;
			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void InitBonusDummyDynamiteSymbolAnimation()
		{
			float fCurrrentTime									= PhantomUtil.PhantomGetTimeMS();
			// Plays a dynamite animation over each trigger symbol and fades the symbol itself, and
			// ends after the animation length plus 100 ms.
			DoDynamiteAnimation(_symbols_DynamiteTriggerSymbols);
			_sprite_Dummy.ClearActionsQueue();
			_sprite_Dummy.QueueDummyAction(fCurrrentTime, _assetMap_LLERB.aeComp_PaylineAnim1x1.GetAnimationDuration() + 100);
		}
		
		private void UpdateBonusDummyDynamiteSymbolAnimation()
		{
			if (_sprite_Dummy.ActionsComplete())
				CheckPayoutStatus();
		}

		#endregion

		#region CHEATS

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			SetGameCheat();
		}
		
		private void SetGameCheat()
		{
			// standard Specific Cheat
			HydraReelSet pStandardReelSet = pListReelSets.At(0);
			// Two reel sets × five reels. On the base and free-spin sets, reels 1–3 get a stop
			// that lands the bonus symbol and reels 0 and 4 stop at 0, so the cheat spin lands
			// three bonus symbols.
			int[][][] dActiveReelStops								= HydraUtil.CreateActiveReelStops(2, 5);
			dActiveReelStops[0][0][0]		= 0;
			dActiveReelStops[0][1][0]		= pStandardReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol((int)LGREELSYMBOLS.iLGBONUS_RESPIN);
			dActiveReelStops[0][2][0]		= pStandardReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol((int)LGREELSYMBOLS.iLGBONUS_RESPIN);
			dActiveReelStops[0][3][0]		= pStandardReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol((int)LGREELSYMBOLS.iLGBONUS_RESPIN);
			dActiveReelStops[0][4][0]		= 0;
			
			pStandardReelSet = pListReelSets.At(1);
			dActiveReelStops[1][0][0]		= 0;
			dActiveReelStops[1][1][0]		= pStandardReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol((int)LGREELSYMBOLS.iLGBONUS_RESPIN);
			dActiveReelStops[1][2][0]		= pStandardReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol((int)LGREELSYMBOLS.iLGBONUS_RESPIN);
			dActiveReelStops[1][3][0]		= pStandardReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol((int)LGREELSYMBOLS.iLGBONUS_RESPIN);
			dActiveReelStops[1][4][0]		= 0; 
			pCheatWindow.ActivateFreeSpinCheat(dActiveReelStops);
			
			// Custom Cheat 
			pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins);
			// Each custom button's index is read right after it is added, because
			// GetLastCustomButtonIndex reports only the latest one.
			int buttonIndexToToggle = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(buttonIndexToToggle, false);
			
			// Cheat BigWin
			pCheatWindow.AddCustomCheat("Big Win", Cheat_SetBigWinCheat);
			_iCheatBigWinButtonID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatBigWinButtonID, false);
			
			// Cheat Dynamic feature
			pCheatWindow.AddCustomCheat("Trigger Dynamic Feature", TriggerDynamiteCheat,false);
			_iCheatDynamicFeatureButtonID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatDynamicFeatureButtonID, false);
			
			// Cheat Jackpot feature
			pCheatWindow.AddCustomCheat("Trigger Jackpot Feature", TriggerJackpotFeature,false);
			_iCheatJackpotButtonID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatJackpotButtonID, false);
		}
		
		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			// Leaves one spin, so the next free spin is the last.
			SetNumberOfFreeSpins(1);
		}

		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);
			// Keeps the math model's cheat flag in step with the global cheat setting.
			if(mathModel != null)
			{
				((LockItLinkEurekaReelBlastMathModel)(mathModel)).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}

		private void TriggerDynamiteCheat(ButtonEvent e)
		{
			// Does nothing but reset the button colour while the dynamite set is active.
			if(_bIsDynamiteReelSetActive == false)
			{
				pCheatWindow.SetCheatTextColor(_iCheatDynamicFeatureButtonID, true);
				int i;
				int[][] dReelStops				= HydraUtil.CreateReelStops(5);
				HydraReelSet pDynamiteReelSet	= pListReelSets.At(GetAppropriateReelSet());
				
				if(IsDoingFreeSpins)
				{
					dReelStops[0][0]	= 3;
					dReelStops[1][0]	= 26;
					dReelStops[2][0]	= 0;
					dReelStops[3][0]	= 42;
					dReelStops[4][0]	= 18;
				}
				else
				{
					dReelStops[0][0]	= 27;
					dReelStops[1][0]	= 22;
					dReelStops[2][0]	= 24;
					dReelStops[3][0]	= 78;
					dReelStops[4][0]	= 65;
				}
				
				// The stops are applied both as the reels' current positions and as the set's
				// cheat stops.
				for(i = 0; i < pDynamiteReelSet.GetNumberOfReels(); i++)
				{
					//Do not remove this
					pDynamiteReelSet.GetReel(i).SetReelPosition(dReelStops[i][0]);
				}
				
				// Cheats the set chosen by GetAppropriateReelSet, the same set read above.
				pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(dReelStops);
				pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
			}
			else 
			{
					pCheatWindow.SetCheatTextColor(_iCheatDynamicFeatureButtonID, false);
			}
		}
		
		private void Cheat_SetBigWinCheat(ButtonEvent e)
		{
			// Same flow as the dynamite cheat, with its own stop positions and button.
			if(_bIsDynamiteReelSetActive == false)
			{
				pCheatWindow.SetCheatTextColor(_iCheatBigWinButtonID, true);
				int i;
				int[][] dReelStops				= HydraUtil.CreateReelStops(5);
				HydraReelSet pDynamiteReelSet	= pListReelSets.At(GetAppropriateReelSet());
				
				if(IsDoingFreeSpins)
				{
					dReelStops[0][0]	= 0;
					dReelStops[1][0]	= 5;
					dReelStops[2][0]	= 23;
					dReelStops[3][0]	= 1;
					dReelStops[4][0]	= 28;
				}
				else
				{
					dReelStops[0][0]	= 22;
					dReelStops[1][0]	= 15;
					dReelStops[2][0]	= 40;
					dReelStops[3][0]	= 23;
					dReelStops[4][0]	= 87;
				}
				
				for(i = 0; i <pDynamiteReelSet.GetNumberOfReels(); i++)
				{
					//Do not remove this
					pDynamiteReelSet.GetReel(i).SetReelPosition(dReelStops[i][0]);
				}
				
				pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(dReelStops);
				pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
			}
			else 
			{
				pCheatWindow.SetCheatTextColor(_iCheatBigWinButtonID, false);
			}

		}
		
		/// <summary>
		///   Cheat For the Jackpot
		/// 
		/// </summary>
		/// <param name="e"></param>
		private void TriggerJackpotFeature(ButtonEvent e)
		{
			((LockItLinkEurekaReelBlastMathModel)(mathModel)).CheatJackpotIndex++;
			// Each press adds 1: from -1 the button shows 0, 1, 2 and then 3; the next press
			// reaches 4, which sets the index back to -1 and switches the button off.
			if (((LockItLinkEurekaReelBlastMathModel)(mathModel)).CheatJackpotIndex > -1)
			{
				if ( ((LockItLinkEurekaReelBlastMathModel)(mathModel)).CheatJackpotIndex < 4)
				{
					pCheatWindow.SetCheatTextColor(_iCheatJackpotButtonID, true);
					pCheatWindow.SetCheatText(_iCheatJackpotButtonID, "Trigger Jackpot Feature: " + ((LockItLinkEurekaReelBlastMathModel)(mathModel)).CheatJackpotIndex.ToString());
				}
				else 
				{
					((LockItLinkEurekaReelBlastMathModel)(mathModel)).CheatJackpotIndex = -1;
					pCheatWindow.SetCheatTextColor(_iCheatJackpotButtonID, false);
					pCheatWindow.SetCheatText(_iCheatJackpotButtonID, "Trigger Jackpot Feature: ");
				}
			}
			
		}
		
		/** Reset the cheat flags */
		private void ResetCheat()
		{
			// Clears all three toggle buttons and the jackpot cheat index, so a cheat applies to
			// one queue build only.
			pCheatWindow.SetCheatTextColor(_iCheatDynamicFeatureButtonID, false);
			((LockItLinkEurekaReelBlastMathModel)(mathModel)).CheatJackpotIndex = -1;
			pCheatWindow.SetCheatTextColor(_iCheatJackpotButtonID, false);
			pCheatWindow.SetCheatText(_iCheatJackpotButtonID, "Trigger Jackpot Feature: ");
			pCheatWindow.SetCheatTextColor(_iCheatBigWinButtonID, false);
		}
		#endregion
		
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);
			
			int imageindex,r;
			int count;
			
			SlotSymbolPosition spdynamite;
			HydraSymbol pSymbol = null;

			// The stop sample plays for every reel landing on any set that routes here.
			_assetMap_LLERB.sample_ReelStop.Play();
			_inumOfReelLanded++;
			_landedReels.Add(reelID);
			// Landing reel r asks reel r+1 to stop 100 ms later, so reels stop left to right and
			// reel 4 ends the chain.
			if(reelID<4)
			{
			 pListReelSets.At(reelSetID).StopReel(reelID + 1, 100f);
			}

			// count the dynamite symbols landed in the base game and in the free game
			if( IsDoingFreeSpins )
				count = pListReelSets[1].GetReel(reelID).GetSymbolCountOnReel((int)WILDSYM_EUREKAGAMESYM_INDICES.iDYNAMITE_SYMBOL_ID,false);
			else
				count = pListReelSets[0].GetReel(reelID).GetSymbolCountOnReel((int)WILDSYM_EUREKAGAMESYM_INDICES.iDYNAMITE_SYMBOL_ID,false);
			
			// A running total across all reels landed this spin; CanTriggerDynamiteFeature
			// compares it to iNUMBER_OF_DYNAMITE_REEL.
			_iNoOfDynamicSymLanded	+= count;

			//Collecting the overlay symbols of the visible rows
			for(r=1;r<=3;r++)
			{
				imageindex=pListReelSets[reelSetID].GetReel(reelID).GetSymbolImageIndex(r);
				
				pSymbol = pListReelSets[reelSetID].GetHydraSymbolImage(reelID,r);
				// Image indices 1–9 map to overlay slots with the same number, wild to slot 0,
				// dynamite to 10 and bonus to 11. C# rejects duplicate case labels, so the three
				// enum values differ from 1–9 and from one another.
				switch(imageindex)
				{
				   case (int)LGREELSYMBOLS.iLGWILDINDEX:
						
						_overlaySymbolRenderer.AddOverlaySymbolReference(0, pSymbol);
					    break;
					
					case 1:
						
						_overlaySymbolRenderer.AddOverlaySymbolReference(1, pSymbol);
					    break;
					
				   case 2:
						
						_overlaySymbolRenderer.AddOverlaySymbolReference(2, pSymbol);
					    break;
					
				   case 3:
						
						_overlaySymbolRenderer.AddOverlaySymbolReference(3, pSymbol);
					    break;
					
					case 4:
						
						_overlaySymbolRenderer.AddOverlaySymbolReference(4, pSymbol);
					break;
					
					case 5:
						
						_overlaySymbolRenderer.AddOverlaySymbolReference(5, pSymbol);
					break;
					
					case 6:
						
						_overlaySymbolRenderer.AddOverlaySymbolReference(6, pSymbol);
					    break;
					
					case 7:
						
						_overlaySymbolRenderer.AddOverlaySymbolReference(7, pSymbol);
					break;
					
					case 8:
						
						_overlaySymbolRenderer.AddOverlaySymbolReference(8, pSymbol);
					break;
					
					case 9:
						
						_overlaySymbolRenderer.AddOverlaySymbolReference(9, pSymbol);
					break;
					
					case (int)LGREELSYMBOLS.iLGDYNAMITE_INDEX:
						
						// Rows here are 1-based. Contains is used so a cell already recorded is
						// not added twice.
						spdynamite=new SlotSymbolPosition(reelID,r);
						if(!_dynamiteJackpot.slotSymbolPositions_dynamiteSymLandedList.Contains(spdynamite))
						{
							_dynamiteJackpot.slotSymbolPositions_dynamiteSymLandedList.Add(spdynamite);
						}
						_overlaySymbolRenderer.AddOverlaySymbolReference(10, pSymbol);
					break;

					case (int)LGREELSYMBOLS.iLGBONUS_RESPIN:
					_overlaySymbolRenderer.AddOverlaySymbolReference(11, pSymbol);
					// Bonus symbols are collected in landing order for the Eureka animations and
					// the free-spin trigger checks.
					_symbols_BonusLandedList.Add(pSymbol);
					break;
				}			
			}
						
			if(count > 0)
			{
				// The sample is picked by how many reels have shown dynamite so far: the third
				// such reel plays samples_DynamiteLand[2].
				_iNumOfReelWithDynamite++;
				if(PlayDynamiteLandedSound(reelID))
					_assetMap_LLERB.samples_DynamiteLand[_iNumOfReelWithDynamite-1].Play();
			}
			
			// check the three bonus symbol landed and check rest of the condition if its satisfied play bonus reel land sound and trigger musci
			// if its not sitisfied just play bonus land soound
			// check for standard reel set bonus symbol
			if(reelSetID == (int)REELSET.REELSET_MAIN || reelSetID == (int)REELSET.REELSET_FREESPIN)
			{
				count = pListReelSets[reelSetID].GetReel(reelID).GetSymbolCountOnReel((int)WILDSYM_EUREKAGAMESYM_INDICES.kiEurekaScatterIndex,true);
				_ibonusSymbolsLanded += count;
				// The sample index follows the running total. A bonus plays only while the total
				// keeps pace with the reel index: a first bonus on reel 3 gives total 1, and 3 ≤ 2
				// fails, so it stays silent.
				if(count>0 && reelID <= (_ibonusSymbolsLanded+1))
					_assetMap_LLERB.samples_BonusLand[_ibonusSymbolsLanded-1].Play();
				//play the trigger sound that indicate that trigger is complete
				if(_ibonusSymbolsLanded>=(int)WILDSYM_EUREKAGAMESYM_INDICES.kiNumScatterSymbolsToTriggerFreeGames && _inumOfReelLanded == 5)
				{
					float fCurrrentTime	= PhantomUtil.PhantomGetTimeMS();
					if(_iNoOfDynamicSymLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.iNUMBER_OF_DYNAMITE_REEL)
					{
						//play the free spin trigger music and after that dynamite music need to be played
						_assetMap_LLERB.sample_FreeSpinTrigger.Play();
						_sprite_Dummy_SoundController.QueuePlaySound(fCurrrentTime + _assetMap_LLERB.sample_FreeSpinTrigger.GetAssetDuration()*0.85f, _assetMap_LLERB.sample_DynamiteTrigger);
						
					}
					else
					{
						//just freespin music trigger
						_assetMap_LLERB.sample_FreeSpinTrigger.Play();
					}
					
					{
						// A retrigger during free spins adds kiFreeGamesWon spins here, at landing
						// time; in the base game the logo is hidden for the free-games-won banner.
						if(GetAppropriateReelSet()==(int)REELSET.REELSET_FREESPIN) //added this condition to play trigger music every time freeSpin is triggered.
						{
							m_iNumberOfFreeSpins		+= (int) WILDSYM_EUREKAGAMESYM_INDICES.kiFreeGamesWon;
						}
						else
						{
							_sprite_Logo_GameBanner.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
						}
					}
				}
				else if(_iNoOfDynamicSymLanded >=(int)WILDSYM_EUREKAGAMESYM_INDICES.iNUMBER_OF_DYNAMITE_REEL && _inumOfReelLanded == 5)
				{
					_assetMap_LLERB.sample_DynamiteTrigger.Play();
				}
			}
		}
		
		/* Override on BounceFinished to have specila reel symbol on 3 visible row to play other sound that specify sysbol of interest on reel*/
		public override void OnBounceFinished(int iReelSetID, int iReelID)
		{
			base.OnBounceFinished(iReelSetID,iReelID);
			
			int imageindex;
			PhantomPoint symbolmidpos;

			SlotSymbolPosition sp;
			// How long the dynamite intro sprites play before the loop sprites take over: 4000 ms
			// plus 80% of the dynamite trigger sample, so a 2500 ms sample gives 6000 ms.
			// PostSpinCleanup uses the same value.
			float fTimeOfGIG					= 4000f + _assetMap_LLERB.sample_DynamiteTrigger.GetAssetDuration() * 0.8f;
			
			/* Overlay will contain all the special symbols but it will be reset on every bounce finish*/
			_overlaySymbolRenderer.ResetOverlaySymbolList();
			int imageCounter;
			// Runs on any bounce finish after the fifth reel has landed and dynamite triggered.
			// Each recorded cell gets an intro sprite that plays until fTimeOfGIG and then hands
			// over to a looping sprite.
			if(_inumOfReelLanded == 5)
			{
				if(_iNoOfDynamicSymLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.iNUMBER_OF_DYNAMITE_REEL)
				{
					float fTimeNow						= PhantomUtil.PhantomGetTimeMS();
					if(IsDoingFreeSpins == true)
					{
						//This is required to stop gold dollar got animate
						_assetMap_LLERB.sample_FreeSpinLoop.Stop();
					}

					int iDynamiteSymbolLanded = _dynamiteJackpot.slotSymbolPositions_dynamiteSymLandedList.Count;

					//Animating Each symbols for 4secs but dynamite intro will play only once
					for(int i=0;i<iDynamiteSymbolLanded;i++)
					{
						sp = new SlotSymbolPosition(_dynamiteJackpot.slotSymbolPositions_dynamiteSymLandedList[i].reel, _dynamiteJackpot.slotSymbolPositions_dynamiteSymLandedList[i].row);
						symbolmidpos = GetSymbolMidPosition(iReelSetID, sp.reel, sp.row);
						
						_dynamiteJackpot._sprites_Dynamite_Intro1x1[_dynamiteJackpot.Get1x1Index(sp.reel, sp.row)].SetMidPosition(symbolmidpos);
						_dynamiteJackpot._sprites_Dynamite_Intro1x1[_dynamiteJackpot.Get1x1Index(sp.reel, sp.row)].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_dynamiteJackpot._sprites_Dynamite_Intro1x1[_dynamiteJackpot.Get1x1Index(sp.reel, sp.row)].StartAnimation();
					
						_dynamiteJackpot._sprites_Dynamite_Intro1x1[_dynamiteJackpot.Get1x1Index(sp.reel, sp.row)].QueueFade(fTimeNow + fTimeOfGIG, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
						_dynamiteJackpot._sprites_Dynamite_Intro1x1[_dynamiteJackpot.Get1x1Index(sp.reel, sp.row)].QueueStopAnimation(fTimeNow + fTimeOfGIG);
					
						_dynamiteJackpot._sprites_Dynamite_Loop1x1[_dynamiteJackpot.Get1x1Index(sp.reel, sp.row)].SetMidPosition(symbolmidpos);
						_dynamiteJackpot._sprites_Dynamite_Loop1x1[_dynamiteJackpot.Get1x1Index(sp.reel, sp.row)].QueueFade(fTimeNow + fTimeOfGIG, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
						_dynamiteJackpot._sprites_Dynamite_Loop1x1[_dynamiteJackpot.Get1x1Index(sp.reel, sp.row)].QueueStartAnimation(fTimeNow + fTimeOfGIG);

						//Set Sub Reel Locked here
						((HydraStackedSlotReel)(pListReelSets[2].GetReel(sp.reel))).GetSubReel(sp.row-1).SetReelLocked(true);
						
						//Fade out the dynamite symbols that are landed during countdown bonus round
						pListReelSets[iReelSetID].GetReel(sp.reel).GetReelSymbol(sp.row).pSprite_Controller.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
						
						// The faded symbol is remembered so UpdateGoldenNougat can restore its
						// fade to 1.
						_symbols_DynamiteTriggerSymbols.Add(pListReelSets[iReelSetID].GetReel(sp.reel).GetReelSymbol(sp.row));
					}
				}
				else
				{
				// Without a trigger, recorded dynamite positions are dropped so they do not carry
				// into the next spin.
				_dynamiteJackpot.slotSymbolPositions_dynamiteSymLandedList.Clear();
				}
			}

			// Shows a static overlay above each wild, dynamite or bonus symbol on this reel's
			// three visible rows.
			for(imageCounter = 0; imageCounter < 3; imageCounter++)
			{
				imageindex	= pListReelSets[iReelSetID].GetReel(iReelID).GetSymbolImageIndex(imageCounter + 1);
				switch(imageindex)
				{
				   case (int)LGREELSYMBOLS.iLGWILDINDEX:
						// A wild in the row at ivisibleRowSymbolArrayEnd gets no overlay when the
						// symbol one row further down is also a wild.
						if(imageCounter != (int) WILDSYM_EUREKAGAMESYM_INDICES.ivisibleRowSymbolArrayEnd || pListReelSets[iReelSetID].GetHydraSymbolImage(iReelID, imageCounter + 1 + 1).GetIndex() != (int) LGREELSYMBOLS.iLGWILDINDEX)
						{
							_sprites_Symbol_Wild[iReelID][imageCounter].SetMidPosition(pListReelSets[iReelSetID].GetSymbolMidPosition(iReelID, imageCounter + 1));
							_sprites_Symbol_Wild[iReelID][imageCounter].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
							_symbols_OverlaySpecial.Add(_sprites_Symbol_Wild[iReelID][imageCounter]);
						}
						break;
					case (int)LGREELSYMBOLS.iLGDYNAMITE_INDEX:
						_sprites_Symbol_Scatter_A[iReelID][imageCounter].SetMidPosition(pListReelSets[iReelSetID].GetSymbolMidPosition(iReelID, imageCounter + 1));
						_sprites_Symbol_Scatter_A[iReelID][imageCounter].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_symbols_OverlaySpecial.Add(_sprites_Symbol_Scatter_A[iReelID][imageCounter]);
						break;
					case (int)LGREELSYMBOLS.iLGBONUS_RESPIN:
						_sprites_Symbol_Scatter_B[iReelID][imageCounter].SetMidPosition(pListReelSets[iReelSetID].GetSymbolMidPosition(iReelID, imageCounter + 1));
						_sprites_Symbol_Scatter_B[iReelID][imageCounter].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_symbols_OverlaySpecial.Add(_sprites_Symbol_Scatter_B[iReelID][imageCounter]);
						break;
				 }
			}
			//Clean up after reelLand check for bonus
			//for 1. bonus land and reel >4
			//2. dynamite is available 
			if(_inumOfReelLanded == 5)
			{
				// On a dynamite trigger, the overlays just added are faded out and cleared again,
				// leaving the dynamite intro sprites alone on those cells.
				if(_iNoOfDynamicSymLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.iNUMBER_OF_DYNAMITE_REEL)
				{
					ResetSpecialSymOverlay();
				}
			}
		}
		
		//Reset of the game varible
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			ClearWildOverlayAnimation();
			// Stops the dynamite loop music and hides the dynamite set only when coming out of
			// dynamite mode.
			if (_bIsDynamiteReelSetActive)
			{
				_assetMap_LLERB.sample_DynamiteTrigge_Loop.Stop();
				ToggleReelSet((int)REELSET.REELSET_DYNAMITE,false);
			}
			ToggleReelSet((int)REELSET.REELSET_MAIN,true);
			ToggleReelSet((int)REELSET.REELSET_FREESPIN,false);
			//Remove all the banner and sprite here as needed
			_sprite_Banner_DynamiteSpinsRemaining.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Banner_FreeGamesRemaining.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			// When three or more bonus symbols landed, the free-games-won banner replaces the
			// logo.
			if(_ibonusSymbolsLanded >=3)
			{
				_sprite_Logo_GameBanner.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				_sprite_Banner_FreeGamesWon.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			}
			else
			{
				_sprite_Banner_FreeGamesWon.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				_sprite_Logo_GameBanner.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			}
			// BG pair shown, FG pair hidden.
			_sprite_BG_Background.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_BG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			
			_sprite_FG_Background.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_FG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			
			_sprite_DG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_DG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_bIsDynamiteReelSetActive=false;
			SetJackpotMeters(true, true);
			_overlaySymbolRenderer.ResetOverlaySymbolList();
			ResetSpecialSymOverlay();
			((LockItLinkEurekaReelBlastMathModel)(mathModel)).CheatJackpotIndex = -1;
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			_sprite_Logo_GameBanner.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			if(_bIsDynamiteReelSetActive)
			{
				_assetMap_LLERB.sample_DynamiteTrigge_Loop.Stop();
				ToggleReelSet((int)REELSET.REELSET_DYNAMITE,false);
			}

			// Randomizes the free-spin set only when GetAppropriateReelSet still reports the base
			// set at this point.
			if(GetAppropriateReelSet()==(int)REELSET.REELSET_MAIN)
			{
				pListReelSets[1].RandomizeReels();
			}
			ToggleReelSet((int)REELSET.REELSET_FREESPIN,true);
			ToggleReelSet((int)REELSET.REELSET_MAIN,false);
			//Remove all the banner and sprite here as needed
			_sprite_Banner_DynamiteSpinsRemaining.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Banner_FreeGamesRemaining.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_Banner_FreeGamesWon.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			// FG pair shown, BG pair hidden.
			_sprite_FG_Background.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);

			_sprite_FG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			
			_sprite_BG_Background.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_BG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			
			_sprite_DG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_DG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_bIsDynamiteReelSetActive=false;
			SetJackpotMeters(true, true);
			//Music
			pSlotCelebrationManager.StartFreeSpinMusic();
			_overlaySymbolRenderer.ResetOverlaySymbolList();
			ResetSpecialSymOverlay();
			((LockItLinkEurekaReelBlastMathModel)(mathModel)).CheatJackpotIndex = -1;
		}

		/** this function sets up one or more winning lines for a specified bonus round (or multiple bonus rounds) */
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> symbolsOfInterest			= new PhantomArrayList<HydraSymbol>();
			HydraSymbol symbolToQuery								= null;
			
			int winningReelSetID									= iSetIDToQuery;
			int iCurrentReel;
			int iCurrentRow;
			WinningLineInfo lineInfo								= new WinningLineInfo();
			lineInfo.winningLineType								= pBonusInfo.line.winningLineType;
			
			// Scans every visible row (1 to the row count) of every reel in the given set. Bonus
			// symbols count only for the iFreeSpins round once the landed list reaches the trigger
			// count, and dynamite only for iGoldenNougat while CanTriggerDynamiteFeature holds.
			for(iCurrentReel = 0; iCurrentReel < pListReelSets[winningReelSetID].GetNumberOfReels(); iCurrentReel++)
			{
				for(iCurrentRow = 1; iCurrentRow < pListReelSets[winningReelSetID].GetNumberOfVisibleRowsForReel(iCurrentReel) + 1; iCurrentRow++)
				{
					symbolToQuery											= pListReelSets[winningReelSetID].GetHydraSymbolImage(iCurrentReel, iCurrentRow);
					
					// adding uniqueID 1 based off landed scatter symbols
					if(_symbols_BonusLandedList.Count >= (int)WILDSYM_EUREKAGAMESYM_INDICES.kiNumScatterSymbolsToTriggerFreeGames && symbolToQuery.GetIndex() == (int)LGREELSYMBOLS.iLGBONUS_RESPIN && pBonusInfo.iUniqueID == (int)BONUSTYPE.iFreeSpins)
					{
						lineInfo.AddSymbolOfInterest(iCurrentReel, iCurrentRow);   // primarily used for rendering multikind
						lineInfo.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iCurrentReel, iCurrentRow)); // used for win tracking collectables
						// Overwritten on each match, so the line ends up holding the last matching
						// symbol in reel-then-row order.
						lineInfo.SetWinningHydraSymbol(symbolToQuery);
						lineInfo.AddWinningSymbol(symbolToQuery.GetIndex());
						symbolsOfInterest.Add(symbolToQuery);
					}
					else if(CanTriggerDynamiteFeature() && symbolToQuery.GetIndex() == (int)LGREELSYMBOLS.iLGDYNAMITE_INDEX && pBonusInfo.iUniqueID == (int)BONUSTYPE.iGoldenNougat)
					{
						lineInfo.AddSymbolOfInterest(iCurrentReel, iCurrentRow);   // primarily used for rendering multikind
						lineInfo.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iCurrentReel, iCurrentRow)); // used for win tracking collectables
						lineInfo.SetWinningHydraSymbol(symbolToQuery);
						lineInfo.AddWinningSymbol(symbolToQuery.GetIndex());
						symbolsOfInterest.Add(symbolToQuery);
					}
				}
			}
			
			// set additional info in lineinfo object
			lineInfo.winningSymbolCount			= symbolsOfInterest.Size();
			lineInfo.SetSymbolsInPayline(symbolsOfInterest);
			
			// The line is added to the reel set only when payline info is to be shown, but it is
			// assigned to the bonus in every case.
			if(pBonusInfo.bNeedsToShowPaylineInfo)
				pListReelSets[winningReelSetID].AddWinningLine(lineInfo);
			pBonusInfo.line						= lineInfo;
		}

		/** override to allow game to reset pre-spin sprites, such as bonus outcome info */
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			
			//Resetting all the Sprites and Spin variables here
			_iNumOfReelWithDynamite					= 0;
			_ibonusSymbolsLanded						= 0;
			_inumOfReelLanded						= 0;
			_landedReels.Clear();
			
			_iNoOfDynamicSymLanded					= 0;
			
			// ClearBonusOverlayAnimation empties the overlay list, keeping it the same length as
			// this list. The render and update loops index both lists by the same i.
			_sprites_ActiveBonusSymBAnimList.Clear();
			ClearBonusOverlayAnimation();

			//Clearing all the symbols of interest
			_symbols_BonusLandedList.Clear();
			
			// Clearing the dynamite landed on the all reel info
			_bisDynamiteLandedSmaplePLayed			= new bool[5];
			ClearWildOverlayAnimation();
			ClearDynamiteSymbolAnimation();
			_symbols_DynamiteTriggerSymbols.Clear();
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			// With three or more bonus symbols, the free-games-won banner shows in the base game
			// and the Eureka animation plays. It fades at the same 4000 ms plus 80% mark as the
			// dynamite intro when dynamite also triggered.
			if(_ibonusSymbolsLanded >=3)
			{
				if(!IsDoingFreeSpins)
				{
					_sprite_Banner_FreeGamesWon.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				}
				DoEurekaAnimation(_symbols_BonusLandedList, 4000f + _assetMap_LLERB.sample_DynamiteTrigger.GetAssetDuration() * 0.8f, false);
			}
		}
		

		/** return the music to play for intro screen, or return null for none */
		public override PhantomSample GetIntroMusic()
		{
			return _assetMap_LLERB.sample_GameIntro;
		}

		/** clear any spin based variables, meant to be overloaded */
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			//JACKPOT METER LOGIC
			if(!IsDoingFreeSpins)
			{
				// Only base-game spins count. Every third spin flips the meters: if Grand and
				// Major are both at fade 1 the Minor and Mini pair is shown, otherwise Grand and
				// Major return.
				_iJackpotMeterSwitchCounter++;
				if(_iJackpotMeterSwitchCounter >= 3)
				{
					if(_sprite_Jackpot_Meter_Grand.GetFadeLevel() == LockItLinkEurekaReelBlastSlotEnums.FLOAT1 && _sprite_Jackpot_Meter_Major.GetFadeLevel() == LockItLinkEurekaReelBlastSlotEnums.FLOAT1)
					{
						SetJackpotMeters(true, false);
					}
					else
					{
						SetJackpotMeters(true, true);
					}
					_iJackpotMeterSwitchCounter = 0;
				}
			}
		}
		
		protected override void HandleDraggingReels(PhantomPoint mousePos)
		{
			base.HandleDraggingReels(mousePos);
			// Dragging the reels clears every landing overlay and animation, because symbol
			// positions no longer match.
			_overlaySymbolRenderer.ResetOverlaySymbolList();
			ResetSpecialSymOverlay();
			ClearBonusOverlayAnimation();
			ClearWildOverlayAnimation();
			ClearDynamiteSymbolAnimation();
			_sprites_ActiveBonusSymBAnimList.Clear();
		}

		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			_overlaySymbolRenderer.ResetOverlaySymbolList();
			ResetSpecialSymOverlay();
		}

		public override void AdvanceWinningLines()
		{
			// On the last free spin, once every line has been shown, cycling stops at index 0
			// instead of advancing.
			if(pListReelSets[(int)REELSET.REELSET_FREESPIN].GetIsActive() && m_iNumberOfFreeSpins == 0 && HasShownAllWinningPaylines() == true)
			{
				m_iCurrentWinningLineIndex		= 0;
				m_bShownAllWinningPaylines		= true;
				return;
			}
			base.AdvanceWinningLines();
		}

		public override float GetPaylineCycleInterval()
		{
			// Each winning line is shown for 3500 ms.
			return 3500f;
		}

		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			
			int i;
			
			SlotEventShowWinningLine pEvent		= e as SlotEventShowWinningLine;
			WinningLineInfo winningLine			= pEvent.winningLines.At(pEvent.currentShowingIndex);
			PhantomArrayList<HydraSymbol> symbolsInPayline = winningLine.GetPayingSymbolsInPayline();

			PhantomSprite symbolToBebind;
			
			List<HydraSymbol> symbolForBonus;
			symbolForBonus					= new List<HydraSymbol>();
			
			// Animations from the previous line are cleared and their symbols restored before this
			// line's animations start.
			_overlaySymbolRenderer.ResetOverlaySymbolList();
			ClearDynamiteSymbolAnimation();
			ClearWildOverlayAnimation();
			for(i = 0; i < symbolsInPayline.Count; i++)
			{
				if(symbolsInPayline[i].GetIndex() == (int)LGREELSYMBOLS.iLGBONUS_RESPIN)
				{
					symbolForBonus.Add(symbolsInPayline[i]);
				}
				else
				{
					if(symbolsInPayline[i].GetIndex() == (int)LGREELSYMBOLS.iLGWILDINDEX)
					{
						// Pool slot i matches the symbol's position in the paying line. The wild
						// pool has five entries and the dynamite pool fifteen.
						symbolToBebind				= _sprites_WildAnimation[i];
						symbolToBebind.SetMidPosition(symbolsInPayline[i].GetMidPosition());
						symbolToBebind.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_sprites_ActiveWildAnimation.Add(symbolToBebind);
						symbolToBebind.StartAnimation();
						
						HydraSymbol hSymbol			= symbolsInPayline.At(i);
						// The reel symbol is hidden under its animation and tracked so
						// ClearDynamiteSymbolAnimation can restore it.
						hSymbol.pSprite_Controller.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
						_hydraSymbolsList_Payline.Add(hSymbol);
					}
					else if(symbolsInPayline[i].GetIndex() == (int)LGREELSYMBOLS.iLGDYNAMITE_INDEX)
					{
						symbolToBebind				= _sprites_DynamiteAnimation[i];
						symbolToBebind.SetMidPosition(symbolsInPayline[i].GetMidPosition());
						symbolToBebind.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_sprites_ActiveDynamiteAnimation.Add(symbolToBebind);
						symbolToBebind.StartAnimation();
						
						HydraSymbol hSymbol			= symbolsInPayline.At(i);
						hSymbol.pSprite_Controller.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
						_hydraSymbolsList_Payline.Add(hSymbol);
					}
				}
			}
			if(symbolForBonus.Count > 0)
			{
				// Passing true skips the queued fade, so these animations stay until cleared by
				// the next line, the end of cycling or a skill stop.
				DoEurekaAnimation(symbolForBonus, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, true);
			}
		}

		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			_overlaySymbolRenderer.ResetOverlaySymbolList();
			ResetSpecialSymOverlay();
			ClearBonusOverlayAnimation();
			//This is required
			_sprites_ActiveBonusSymBAnimList.Clear();
			ClearWildOverlayAnimation();
			ClearDynamiteSymbolAnimation();
		}

		public override void DoSkillStop()
		{
			base.DoSkillStop();
			_overlaySymbolRenderer.ResetOverlaySymbolList();
			ResetSpecialSymOverlay();
			ClearBonusOverlayAnimation();
			//This is required
			_sprites_ActiveBonusSymBAnimList.Clear();
			ClearWildOverlayAnimation();
			ClearDynamiteSymbolAnimation();
		}

		public override string GetBonusPaidText (long credits)
		{
			return "Dynamite Bonus Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
		}

		/** our own little render loop that handles rendering all parts of the game (including bonus round) */
		protected override void RenderGameLayers()
		{
			// Layers are drawn in this order, so each call draws over the earlier ones, from reel
			// plate up to border.
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPaylineLayer();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderPaylineOverlayLayer();
			RenderSymbolOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
			RenderCelebrationsOverlayLayer();
			RenderChangeBetWarningInterface();
			RenderBorderLayer();
		}

		/** called by standard render loop */
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			// The bonus render redraws the full game layers, so reels, meters and banners stay
			// visible during bonus rounds.
			RenderGameLayers();
		}

		#region LAYERMANGEMENTS
		
		/** render layer that shows reelplate */
		public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();
			
			_sprite_ReelBackground.Update();
					
			// Uses the same conditions as RenderReelPlateLayer, so only the drawn backdrop pair
			// advances its animation.
			if(IsDoingFreeSpins && _bIsDynamiteReelSetActive == false)
			{
				_sprite_FG_Background.Update();
				_sprite_FG_ReelFrame.Update();
			}
			else if(_bIsDynamiteReelSetActive)
			{
				_sprite_DG_Background.Update();
				_sprite_DG_ReelFrame.Update();
			}
			else
			{
				_sprite_BG_Background.Update();
				_sprite_BG_ReelFrame.Update();
			}
			
			if(_landedReels.Count > 0)
			{
				// Walks backwards so RemoveAt(i) does not shift entries not yet visited.
				for(int i=_landedReels.Count-1;i>=0;i--)
				{
					HydraSlotReel hSlotReel = pListReelSets.At(GetAppropriateReelSet()).GetReel(_landedReels[i]);
					// When a reel hits its first bounce, overlays for its rows 1 and 2 are
					// switched on. The flag makes sure the reel is removed from the list only
					// once.
					if(hSlotReel.iState == ReelStates.BOUNCING && hSlotReel.iCurrentBounce == 1)
					{
						bool isInsertionSet = false;
						for(int s=1; s<=2; s++)
						{
							HydraSymbol hSymbol = hSlotReel.GetReelSymbol(s);
							_overlaySymbolRenderer.SetOverlayActive(hSymbol.SymbolPosition.reel,hSymbol.SymbolPosition.row);
							//activate another special overlay symbols
							if(isInsertionSet == false)
							{
								_landedReels.RemoveAt(i);
								isInsertionSet = true;
							}
						}
					}
				}
			}
			
		}

		/** render layer that shows reelplate */
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			// In every mode, the reel background is drawn between the backdrop and the reel frame.
			if(IsDoingFreeSpins && _bIsDynamiteReelSetActive == false )
			{
				_sprite_FG_Background.Draw();
				_sprite_ReelBackground.Draw();
				_sprite_FG_ReelFrame.Draw();
			}
			else if( _bIsDynamiteReelSetActive == true)
			{
				_sprite_DG_Background.Draw();
				_sprite_ReelBackground.Draw();
				_sprite_DG_ReelFrame.Draw();
			}
			else
			{
				_sprite_BG_Background.Draw();
				_sprite_ReelBackground.Draw();
				_sprite_BG_ReelFrame.Draw();
			}
		}

		/** helper function to register all sprite/datainstances that should be updated whenever Symbols Layer is updated */
		public override void UpdateSymbolsLayer()
		{
			base.UpdateSymbolsLayer();
			// Bonus timers and queued sounds advance only while this layer updates.
			_sprite_Dummy.Update();
			_sprite_Dummy_SoundController.Update();
		}
		
		/** render top layer of game with logo and ways coins */
		public override void RenderSymbolsLayer()
		{
			base.RenderSymbolsLayer();
		}

		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
			_nougatJackpot.Update();
			_dynamiteJackpot.Update();
			_sprite_PressToStart_Font.Update();
			_sprite_Jackpot_Meter_Grand.Update();
			_sprite_Jackpot_Meter_Major.Update();
			_sprite_Jackpot_Meter_Minor.Update();
			_sprite_Jackpot_Meter_Mini.Update();
			_sprite_Jackpot_Meter_FontLeft.Update();
			_sprite_Jackpot_Meter_FontRight.Update();
			_sprite_DynamiteBanner.Update();
			_sprite_Logo_GameBanner.Update();
		}
		
		/*Preview Overlay which contain all the special symbols*/
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			// rendering all the overlay symbols retrived from all the landed like A,K,J,10 etc
			for(int i = 0; i < 5; i++)
			{
				for(int j = 1; j <= 3; j++)
				{
					 _overlaySymbolRenderer.RenderOverlaySymbol(i, j);
				}
			}
		}
		
		/** the layer on which we render symbol overlays */
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			// rendering overlay symbol
			int i = 0;
			// Special overlays are updated here as well as drawn, since no update layer walks this
			// list.
			for(; i < _symbols_OverlaySpecial.Count; i++)
			{
				_symbols_OverlaySpecial[i].Update();
				_symbols_OverlaySpecial[i].Draw();
			}
			
			// BONUS Game
			//GOLDEN NOUGAT
			_nougatJackpot.Draw();
			//DYNAMITE BONUS
			_dynamiteJackpot.Draw();
			_nougatJackpot.DrawOnTop();
			
			//Jackpot Meter
			_sprite_Jackpot_Meter_Grand.Draw();
			_sprite_Jackpot_Meter_Major.Draw();
			_sprite_Jackpot_Meter_Minor.Draw();
			_sprite_Jackpot_Meter_Mini.Draw();
			_sprite_Jackpot_Meter_FontLeft.Draw();
			_sprite_Jackpot_Meter_FontRight.Draw();

			_sprite_Jackpot_Meter_FontLeft.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lJackpotMeterLeftText*m_iBetPerLine,true,m_iBetPerLine >= 100,false,1,ShowAsCash));
			_sprite_Jackpot_Meter_FontRight.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lJackpotMeterRightText*m_iBetPerLine,true,m_iBetPerLine >= 100,false,1,ShowAsCash));

			// The overlay list is read at the same index as the main list, which relies on the two
			// lists being filled and cleared together.
			for ( i = 0; i< _sprites_ActiveBonusSymBAnimList.Count; i++)
			{
				_sprites_ActiveBonusSymBAnimList[i].Draw();
				// overlay anim rendering
				_sprites_ActiveBonusSymBAnimListOverlay[i].Draw();
			}
			
			for ( i=0; i< _sprites_ActiveWildAnimation.Count; i++)
			{
				_sprites_ActiveWildAnimation[i].Draw();
			}
			// The logo is drawn above the wild animations but below the dynamite animations.
			_sprite_Logo_GameBanner.Draw();
			for ( i = 0; i < _sprites_ActiveDynamiteAnimation.Count; i++)
			{
				_sprites_ActiveDynamiteAnimation[i].Draw();
			}
		}

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			// Sets banner visibility and layers from the current reel set and remaining counts
			// each frame.
			UpdateSpinRemainingBanner();
			_sprite_Banner_FreeGamesWon.Update();
			_sprite_GreyOut.Update();
			_sprite_FSBannerIntro.Update();
			_sprite_FSBannerIntroLoop.Update();
			for(int i = 0; i < _sprites_ActiveBonusSymBAnimList.Count; i++)
			{
				_sprites_ActiveBonusSymBAnimList[i].Update();
				_sprites_ActiveBonusSymBAnimListOverlay[i].Update();
			}
			for(int i = 0; i < _sprites_ActiveWildAnimation.Count; i++)
			{
				_sprites_ActiveWildAnimation[i].Update();
			}
			for(int i = 0; i < _sprites_ActiveDynamiteAnimation.Count; i++)
			{
				_sprites_ActiveDynamiteAnimation[i].Update();
			}
		}
		
		/** layer to render again odds banner, etc */
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			// Always drawn; its fade level alone decides whether it shows. The free-games banner
			// is drawn only during free spins.
			_sprite_Banner_DynamiteSpinsRemaining.Draw();
			if(IsDoingFreeSpins)
			{
				_sprite_Banner_FreeGamesRemaining.Draw();
			}
			//Text update here
			_sprite_FreeSpin_RemainingFont.SetText(m_iNumberOfFreeSpins.ToString());
			_sprite_DynamiteSpin_RemainingFont.SetText(_dynamiteJackpot.NoOfDynamiteSpinRemaining.ToString());
			
			
			_sprite_Banner_FreeGamesWon.Draw();
			//If namber symbol lands then after badge comes up show how many game user will win
			_sprite_FreeSpinWon_Font.SetText(((int) WILDSYM_EUREKAGAMESYM_INDICES.kiFreeGamesWon).ToString());
			
			
			//Setting Top grey banner to 0.65 aplha for Freespins Intro banner
			_sprite_GreyOut.Draw();
			
			
			//Draw outro pressToStart and
			_sprite_FSBannerIntro.Draw();
			_sprite_FSBannerIntroLoop.Draw();
			_sprite_PressToStart_Font.Draw();
			
			
			
			//Draw Dynamite Counter
			
			_sprite_DynamiteBanner.Draw();
		}

		public override void UpdatePaylineOverlayLayer()
		{
			base.UpdatePaylineOverlayLayer();
		}
		public override void RenderPaylineOverlayLayer()
		{
			base.RenderPaylineOverlayLayer();
		}
		#endregion
		#region NON BONUS SPECIFIC METHODS
		
		/** Method throws all the veriable to dynamite specific */
		private void CalibrateDynamiteReelset()
		{
			// After randomizing, any sub-reel showing dynamite is switched to the iX1MULT symbol
			// and marked dirty for redraw, so the dynamite set never starts with dynamite showing.
			pListReelSets[(int)REELSET.REELSET_DYNAMITE].RandomizeReels();
			
			for(int i=0;i<5;i++)
			{
				for(int j=0;j<3;j++)
				{       
					
							int symimageindex = ((HydraStackedSlotReel)(pListReelSets[(int)REELSET.REELSET_DYNAMITE].GetReel(i))).GetSubReel(j).GetSymbolImageIndex(1);
							if(symimageindex==(int)LGREELSYMBOLS.iLGDYNAMITE_INDEX)
							{
								((HydraStackedSlotReel)(pListReelSets[(int)REELSET.REELSET_DYNAMITE].GetReel(i))).GetSubReel(j).SetSymbolType(1, (int)MULTIPLIERINDICES.iX1MULT);
								((HydraStackedSlotReel)(pListReelSets[(int)REELSET.REELSET_DYNAMITE].GetReel(i))).GetSubReel(j).GetReelSymbol(1).SetSymbolAsDirty();
							}
				}
			}
			
			// banner sprites the magic is done
			_sprite_Logo_GameBanner.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_FG_Background.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_FG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);

			_sprite_BG_Background.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_BG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			
			_sprite_DG_Background.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_DG_ReelFrame.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			// Set before SetJackpotMeters and the banner changes, and read by
			// GetAppropriateReelSet from now on.
			_bIsDynamiteReelSetActive=true;
			SetJackpotMeters(true,true);
			_sprite_Banner_DynamiteSpinsRemaining.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_Banner_FreeGamesRemaining.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			_sprite_Banner_FreeGamesWon.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			
			_overlaySymbolRenderer.ResetOverlaySymbolList();
			ResetSpecialSymOverlay();
			//Nugget rotate on preformace of two axis - Currently setting betperline here and constantly rotate the gig reel whenever preformance demands
			_nougatJackpot.LBetPerLine=m_iBetPerLine;
			
			((LockItLinkEurekaReelBlastMathModel)(mathModel)).CheatJackpotIndex = -1;

			// Hides the base and free-spin sets; this method does not toggle the dynamite set
			// itself.
			ToggleReelSet((int)REELSET.REELSET_MAIN,false);
			ToggleReelSet((int)REELSET.REELSET_FREESPIN,false);
		}

		//Cached all the Rect for reel and sub reel 
		private PhantomRect GetRectForStackedSubReel(int iReelID, int iSubReelID)
		{
			int iRectID		= -1;
			
			// Coord keys 1–15 run down each reel in turn: reel i, sub-reel j maps to
			// SPINNER_SYMBOLS_(i*3 + j + 1), so reel 2, sub-reel 1 gives 8. Any other input leaves
			// -1 as the key.
			switch(iSubReelID)
			{
			case 0:
				
				switch(iReelID)
				{
				case 0:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_1_RECT;
					break;
				case 1:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_4_RECT;
					break;
				case 2:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_7_RECT;
					break;
				case 3:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_10_RECT;
					break;
				case 4:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_13_RECT;
					break;
				}
				break;
			case 1:
				
				switch(iReelID)
				{
				case 0:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_2_RECT;
					break;
				case 1:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_5_RECT;
					break;
				case 2:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_8_RECT;
					break;
				case 3:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_11_RECT;
					break;
				case 4:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_14_RECT;
					break;
				}
				break;
			case 2:
				
				switch(iReelID)
				{
				case 0:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_3_RECT;
					break;
				case 1:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_6_RECT;
					break;
				case 2:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_9_RECT;
					break;
				case 3:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_12_RECT;
					break;
				case 4:
					iRectID	= (int)COORD_KEYS.SPINNER_SYMBOLS_15_RECT;
					break;
				}
				break;
			}
			
			return _assetMap_LLERB.coordLoader_LLERB.GetRect(iRectID);
		}
		
		//Calculates subreel id for a set of reel id and row based on 5x3
		private int GetSubReelIDFromPosition(int iColumn, int iRow)
		{
			// Row-major cell index on a 5-wide grid: column 3, row 2 gives 13, the same layout as
			// the reelProbs lookup in InitDynamiteReelSet.
			return iColumn  + (iRow * 5);
		}
		
		//Reel landed eventhandler for each reel
		public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
		{
			HydraSlotReel.DelegateHandleReelLandedEvent pReturn	= null;
			
			// Binds a reel index to a sub-reel landing handler; reel IDs outside 0–4 get null.
			switch(iReelID)
			{
			case 0:
				pReturn = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForFirstReel);
				break;
			case 1:
				pReturn = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForSecondReel);
				break;
			case 2:
				pReturn = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForThirdReel);                                                                          
				break;
			case 3:
				pReturn = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForFourthReel);
				break;
			case 4:
				pReturn = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForFifthReel);
				break;
			}
			
			return pReturn;
		}
		
		//Sub reel landed event handler for each sub reel in each reel
		private void HandleReelLandedEventForFirstReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels((int)REELSET.REELSET_DYNAMITE, 0, iSubReelID);
		}
		
		private void HandleReelLandedEventForSecondReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels((int)REELSET.REELSET_DYNAMITE, 1, iSubReelID);
		}
		
		private void HandleReelLandedEventForThirdReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels((int)REELSET.REELSET_DYNAMITE, 2, iSubReelID);
		}
		
		private void HandleReelLandedEventForFourthReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels((int)REELSET.REELSET_DYNAMITE, 3, iSubReelID);
		}
		
		private void HandleReelLandedEventForFifthReel(int iSubReelID)
		{
			HandleReelLandedEventForStackedReels((int)REELSET.REELSET_DYNAMITE, 4, iSubReelID);
		}
		
		//This is another wrapper for each sub reel for Dynamite reel set where all things happen it Dynamite
		private void HandleReelLandedEventForStackedReels(int iSetID, int iReelID, int iSubReelID)
		{
			SlotSymbolPosition spdynamite;
			PhantomPoint symbolmidpos;
			float fTimeNow							= PhantomUtil.PhantomGetTimeMS();
			
			// Plays the stop sample only when every later sub-reel of this reel is already locked.
			PlayReelLandedSoundForStackedReel(iReelID,iSubReelID);
			
			int imageindex							= ((HydraStackedSlotReel) (pListReelSets[(int)REELSET.REELSET_DYNAMITE].GetReel(iReelID))).GetSubReel(iSubReelID).GetSymbolImageIndex(1);
			
			if(imageindex==(int)LGREELSYMBOLS.iLGDYNAMITE_INDEX)
			{
				// Play the dynamite land Sound only one for each reel
				if(!_bisDynamiteLandedSmaplePLayed[iReelID])
				{
					_assetMap_LLERB.samples_Dynamite_DynamiteLand[iReelID].Play();
					_bisDynamiteLandedSmaplePLayed[iReelID]=true;
				}
				
				// Sub-reels are 0-based and symbol positions 1-based, so sub-reel 0 is row 1.
				spdynamite=new SlotSymbolPosition(iReelID,iSubReelID+1);
				
				
				// Only a newly landed cell gets the intro-then-loop sprites and a lock. A locked
				// cell stays in the list, so later landings there are skipped.
				if(!_dynamiteJackpot.slotSymbolPositions_dynamiteSymLandedList.Contains(spdynamite))
				{
					float intoduration					= _assetMap_LLERB.aeComps_Dynamite_Intro[0].GetAnimationDuration();
					// The position comes from reel set 0's symbol grid, which lines up with the
					// stacked cells.
					symbolmidpos						= GetSymbolMidPosition(0, spdynamite.reel, spdynamite.row);
					
					_dynamiteJackpot._sprites_Dynamite_Intro1x1[_dynamiteJackpot.Get1x1Index(spdynamite.reel, spdynamite.row)].SetMidPosition(symbolmidpos);
					_dynamiteJackpot._sprites_Dynamite_Intro1x1[_dynamiteJackpot.Get1x1Index(spdynamite.reel, spdynamite.row)].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					_dynamiteJackpot._sprites_Dynamite_Intro1x1[_dynamiteJackpot.Get1x1Index(spdynamite.reel, spdynamite.row)].StartAnimation();
				
					_dynamiteJackpot._sprites_Dynamite_Intro1x1[_dynamiteJackpot.Get1x1Index(spdynamite.reel, spdynamite.row)].QueueStopAnimation(fTimeNow + intoduration);
					_dynamiteJackpot._sprites_Dynamite_Intro1x1[_dynamiteJackpot.Get1x1Index(spdynamite.reel, spdynamite.row)].QueueFade(fTimeNow + intoduration, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);

					_dynamiteJackpot._sprites_Dynamite_Loop1x1[_dynamiteJackpot.Get1x1Index(spdynamite.reel, spdynamite.row)].SetMidPosition(symbolmidpos);
					_dynamiteJackpot._sprites_Dynamite_Loop1x1[_dynamiteJackpot.Get1x1Index(spdynamite.reel, spdynamite.row)].QueueFade(fTimeNow + intoduration, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT1, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
					_dynamiteJackpot._sprites_Dynamite_Loop1x1[_dynamiteJackpot.Get1x1Index(spdynamite.reel, spdynamite.row)].QueueStartAnimation(fTimeNow + intoduration);
					
					//Set Sub Reel Locked here
					((HydraStackedSlotReel)(pListReelSets[(int)REELSET.REELSET_DYNAMITE].GetReel(iReelID))).GetSubReel(iSubReelID).SetReelLocked(true);
					
					//Collect sybol positions for setting 1x1
					_dynamiteJackpot.slotSymbolPositions_dynamiteSymLandedList.Add(spdynamite);
				}
				
				
			}

			//This is a hack to ensure that only iReel can stop at a time and nothing can help it
			if(iReelID != _iPreviousStackedReelID)
			{
				((HydraStackedSlotReel) (pListReelSets[(int)REELSET.REELSET_DYNAMITE].GetReel(iReelID))).StopStackedReel(iSubReelID,100f);
				// The first landing on a reel other than the previous one calls StopStackedReel
				// with 100; later landings on the same reel use 10.
				_iPreviousStackedReelID = iReelID;
			}
			else
			{
		
				((HydraStackedSlotReel) (pListReelSets[(int)REELSET.REELSET_DYNAMITE].GetReel(iReelID))).StopStackedReel(iSubReelID,10f);
		
			}	
		}
		
		/// Get the reel size with the help of reel id
		private PhantomRect GetReelRect(int reelID)
		{
			int rectId=0;
			switch(reelID)
			{
				case 0:
					rectId =(int)COORD_KEYS.LOCK_IT_LINK_EUREKA_COORD_SPINNER_1_KEY_COORD;
					break;
				case 1:
					rectId =(int)COORD_KEYS.LOCK_IT_LINK_EUREKA_COORD_SPINNER_2_KEY_COORD;
					break;
				case 2:
					rectId =(int)COORD_KEYS.LOCK_IT_LINK_EUREKA_COORD_SPINNER_3_KEY_COORD;
					break;
				case 3:
					rectId =(int)COORD_KEYS.LOCK_IT_LINK_EUREKA_COORD_SPINNER_4_KEY_COORD;
					break;
				case 4:
					rectId =(int)COORD_KEYS.LOCK_IT_LINK_EUREKA_COORD_SPINNER_5_KEY_COORD;
					break;
			}
			// Reel IDs outside 0–4 fall through with key 0.
			return _assetMap_LLERB.coordLoader_LLERB.GetRect(rectId);
		}

		/** Gets the appropriate reelset on the basis of state of the game: Basegame/Freespin/Dynamite */
		private int GetAppropriateReelSet()
		{
			// Dynamite is checked before free spins, so the dynamite set wins even while free
			// spins are in progress.
			if(_bIsDynamiteReelSetActive)
				return (int)REELSET.REELSET_DYNAMITE;
			if(IsDoingFreeSpins)
				return (int)REELSET.REELSET_FREESPIN;

			return (int)REELSET.REELSET_MAIN;
		}

		/**  Turns the reelset on or off as specified for both (VISIBLE , ACTIVE) */
		private void ToggleReelSet(int iSetID, bool isEnabled)
		{
			pListReelSets.At(iSetID).SetIsActive(isEnabled);
			pListReelSets.At(iSetID).SetIsVisible(isEnabled);
			// Line-info broadcasting follows the enabled state, so only the active set reports
			// lines.
			pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
		}

		/** Find outif the dynamite sound should be playedor not */
		private bool PlayDynamiteLandedSound(int reelID)
		{
			bool falg	= false;
			// Reels 0–2 play their sample whenever they show dynamite. Reel 3 needs a running
			// total of at least the integer value of iX3MULT, and reel 4 needs more than 5.
			if(reelID < 3)
			{
				falg	= true;
			}
			/** Play if the Number of Dynamite Symbol Landed */
			else if(reelID == 3 && _iNoOfDynamicSymLanded >= (int)MULTIPLIERINDICES.iX3MULT)
			{
				falg	= true;
			}
			/**Play it for the last one */
			else if(reelID == 4 && _iNoOfDynamicSymLanded > 5)
			{
				falg	= true;	
			}
			return falg;
		}

		/** Condition to trigger dynamite feature */
		private bool CanTriggerDynamiteFeature()
		{
			/** If the Reelset is not GIG reelset check it is trigering or not */
			if(GetAppropriateReelSet() < (int)REELSET.REELSET_DYNAMITE && _iNoOfDynamicSymLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.iNUMBER_OF_DYNAMITE_REEL )
			{
				return true;
			}
			return false;
		}

		/** Returns size of the GigReelSet i.e 3x5, 2x2 etc at cached away */ 
		private PhantomRect GetSymbolSize(int gigType)
		{
			switch (gigType)
			{
			case 0:
				return _assetMap_LLERB.GetRect((int)COORD_KEYS.GIG_SYMBOLS_3_FIVE_RECT);
			case 1:
				return _assetMap_LLERB.GetRect((int)COORD_KEYS.GIG_SYMBOLS_3_FOUR_RECT);
			case 2:
				return _assetMap_LLERB.GetRect((int)COORD_KEYS.GIG_SYMBOLS_3_THREE_RECT);
			case 3:
				return _assetMap_LLERB.GetRect((int)COORD_KEYS.GIG_SYMBOLS_3_TWO_RECT);
			case 4:
				return _assetMap_LLERB.GetRect((int)COORD_KEYS.GIG_SYMBOLS_3_TWO_RECT);
			case 5:
				return _assetMap_LLERB.GetRect(28);
			case 6:
				return _assetMap_LLERB.GetRect(29);
			case 7:
				return _assetMap_LLERB.GetRect(30);
			case 8:
				return _assetMap_LLERB.GetRect(31);
			case 9:
				return _assetMap_LLERB.GetRect(31);
			default:
				// Unknown types get an empty rect.
				return new PhantomRect(0, 0, 0, 0);
			}
		}

		/** Returns the ae comps for the gold nugget present in the wheel on the basis of the gig reel type i.e 3X2,3x3 etc and symbol index */
		private AnimatingAEComposition GetaeCompForWheel(int gigType, int iSymIndex)
		{
			// A new font sprite and composition are created on every call. The returned
			// composition is the only lasting result; the two fields hold just the latest ones.
			_sprite_Wheel_GoldNugget_Font	= PhantomSpriteFactory.CreateFontSprite(_assetMap_LLERB.font_Wheel_GoldNugget, new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);

			if(iSymIndex >= (int)LGIGSYMBOLS.iLGNGOLDNUGGETINDEX && iSymIndex <= (int)LGIGSYMBOLS.iLGNGOLDNUGGETINDEX100)
			{
				_sprite_Wheel_GoldNugget_Font.SetText(((((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetDynamiteCreditPrize(iSymIndex)) / (GetTotalBetAmount() / m_iBetPerLine)).ToString() + "x");
				switch (gigType)
				{
					case 0:
						_sprite_GoldNugget						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_3X5.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_sprite_GoldNugget.GetAEComp().ReplaceLayerWithPhantomSprite(8,_sprite_Wheel_GoldNugget_Font,false);
						return _sprite_GoldNugget.GetAEComp();
					case 1:
						_sprite_GoldNugget						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_3X4.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_sprite_GoldNugget.GetAEComp().ReplaceLayerWithPhantomSprite(8,_sprite_Wheel_GoldNugget_Font,false);
						return _sprite_GoldNugget.GetAEComp();
					case 2:
						_sprite_GoldNugget						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_3X3.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_sprite_GoldNugget.GetAEComp().ReplaceLayerWithPhantomSprite(8,_sprite_Wheel_GoldNugget_Font,false);
						return _sprite_GoldNugget.GetAEComp();
					case 3:
						_sprite_GoldNugget						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_3X2.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_sprite_GoldNugget.GetAEComp().ReplaceLayerWithPhantomSprite(8,_sprite_Wheel_GoldNugget_Font,false);
						return _sprite_GoldNugget.GetAEComp();
					case 4:
						_sprite_GoldNugget						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_2X5.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_sprite_GoldNugget.GetAEComp().ReplaceLayerWithPhantomSprite(8,_sprite_Wheel_GoldNugget_Font,false);
						return _sprite_GoldNugget.GetAEComp();
					case 5:
						_sprite_GoldNugget						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_2X4.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_sprite_GoldNugget.GetAEComp().ReplaceLayerWithPhantomSprite(8,_sprite_Wheel_GoldNugget_Font,false);
						return _sprite_GoldNugget.GetAEComp();
					case 6:
						_sprite_GoldNugget						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_2X3.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_sprite_GoldNugget.GetAEComp().ReplaceLayerWithPhantomSprite(8,_sprite_Wheel_GoldNugget_Font,false);
						return _sprite_GoldNugget.GetAEComp();
					case 7:
						_sprite_GoldNugget						= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_GoldNugget_2X2.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
						_sprite_GoldNugget.GetAEComp().ReplaceLayerWithPhantomSprite(8,_sprite_Wheel_GoldNugget_Font,false);
						return _sprite_GoldNugget.GetAEComp();
				}
			}
			else 
			{
				// Symbols outside the nugget range use the diamond composition of that size, with
				// layers switched on or off by which symbol index is being built.
				switch (gigType)
				{
				case 0:
					_sprite_GoldNugget =PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_Diamond_3X5.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					if(iSymIndex == (int)LGIGSYMBOLS.iLGNGPULSINGGREENNEBULAINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,false);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,true);
					}
					else if(iSymIndex == (int)LGIGSYMBOLS.iLGNGPULSINGBLUENEBULAINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,false);
					}
					return _sprite_GoldNugget.GetAEComp();
				case 1:
					_sprite_GoldNugget =PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_Diamond_3X4.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					if(iSymIndex == (int)LGIGSYMBOLS.iLGNGPULSINGBLUENEBULAINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,false);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,true);
					}
					else if(iSymIndex == (int)LGIGSYMBOLS.iLGNGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,false);
					}
					return _sprite_GoldNugget.GetAEComp();
				case 2:
					_sprite_GoldNugget =PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_Diamond_3X3.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					if(iSymIndex == (int)LGIGSYMBOLS.iLGNGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,false);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,true);
					}
					else if(iSymIndex == (int)LGIGSYMBOLS.iLGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,false);
					}
					return _sprite_GoldNugget.GetAEComp();
				case 3:
					_sprite_GoldNugget =PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_Diamond_3X2.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					if(iSymIndex == (int)LGIGSYMBOLS.iLGNGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,false);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,true);
					}
					else if(iSymIndex == (int)LGIGSYMBOLS.iLGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,false);
					}
					return _sprite_GoldNugget.GetAEComp();
				case 4:
					_sprite_GoldNugget =PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_Diamond_2X5.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					if(iSymIndex == (int)LGIGSYMBOLS.iLGNGPULSINGBLUENEBULAINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.TEN_ENUM_VALUE,false);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,true);
					}
					else if(iSymIndex == (int)LGIGSYMBOLS.iLGNGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.TEN_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,false);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,true);
					}
					else if(iSymIndex == (int)LGIGSYMBOLS.iLGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.TEN_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,false);
					}
					return _sprite_GoldNugget.GetAEComp();
				case 5:
					_sprite_GoldNugget =PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_Diamond_2X4.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					if(iSymIndex == (int)LGIGSYMBOLS.iLGNGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,false);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,true);
					}
					else if(iSymIndex == (int)LGIGSYMBOLS.iLGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,false);
					}
					return _sprite_GoldNugget.GetAEComp();
				case 6:
					_sprite_GoldNugget =PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_Diamond_2X3.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					if(iSymIndex == (int)LGIGSYMBOLS.iLGNGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,false);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,true);
					}
					else if(iSymIndex == (int)LGIGSYMBOLS.iLGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,false);
					}
					return _sprite_GoldNugget.GetAEComp();
				case 7:
					_sprite_GoldNugget =PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_LLERB.aeComp_Wheel_Diamond_2X2.Clone(), new PhantomPoint(), LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					if(iSymIndex == (int)LGIGSYMBOLS.iLGNGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,false);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,true);
					}
					else if(iSymIndex == (int)LGIGSYMBOLS.iLGDIAMONDINDEX)
					{
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.NINE_ENUM_VALUE,true);
						_sprite_GoldNugget.GetAEComp().SetLayerDisabled((int)TILESHEET_TEMP_ENUMS.EIGHT_ENUM_VALUE,false);
					}
					return _sprite_GoldNugget.GetAEComp();
				}
			}
			// Reached for gigType values outside 0–7.
			return null;
		}
		
		//Set all the jackpots based on preformance
		private void SetJackpotMeters(bool bEnable, bool bHighPay)
		{
			// Does nothing when bEnable is false. The local flag is true, so the second check
			// passes whenever the first one has.
			if(bEnable == false)
			{
				return;
			}
			
			bool bEnableJackpotMeters	= true;
			
			if(bEnable != bEnableJackpotMeters)
			{
				return;
			}
			
			_sprite_Jackpot_Meter_FontLeft.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			_sprite_Jackpot_Meter_FontRight.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			
			// The low pair shows Minor and Mini with prize entries 1 (left) and 0 (right); the
			// high pair shows Grand and Major with entries 3 and 2.
			if(bHighPay == false)
			{
				_sprite_Jackpot_Meter_Grand.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				_sprite_Jackpot_Meter_Major.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				_sprite_Jackpot_Meter_Minor.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				_sprite_Jackpot_Meter_Mini.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				
				_lJackpotMeterLeftText	= ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetJackpotPrizesForMeter()[1];
				_lJackpotMeterRightText	= ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetJackpotPrizesForMeter()[0];
			}
			else if(bHighPay == bEnableJackpotMeters)
			{
				
				_sprite_Jackpot_Meter_Grand.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				_sprite_Jackpot_Meter_Major.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				_sprite_Jackpot_Meter_Minor.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				_sprite_Jackpot_Meter_Mini.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				
				_lJackpotMeterLeftText	= ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetJackpotPrizesForMeter()[3];
				_lJackpotMeterRightText	= ((LockItLinkEurekaReelBlastMathModel)(mathModel)).GetJackpotPrizesForMeter()[2];
			}
		}
		
		//Show all the banner on update which inidcates how much dynamite symbols or bonus symbol have been landed
		private void UpdateSpinRemainingBanner()
		{
			_sprite_Banner_DynamiteSpinsRemaining.Update();
			_sprite_Banner_FreeGamesRemaining.Update();

			if(GetAppropriateReelSet() == (int)REELSET.REELSET_DYNAMITE)
			{
				_sprite_Logo_GameBanner.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				_sprite_Banner_DynamiteSpinsRemaining.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				
				// Layer groups are chosen by remaining spins: exactly one, none left, or more.
				if(_dynamiteJackpot.NoOfDynamiteSpinRemaining==1)
				{
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(1, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(2, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(3, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(4, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(5, false);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(6, false);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(7, false);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(8, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(9, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(10, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(11, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(12, false);
				}
				else if(_dynamiteJackpot.NoOfDynamiteSpinRemaining<=0)
				{
					// With no spins left, the layers 1–4 group shows while the nougat object asks
					// for it; otherwise the banner hides and the logo returns.
					if(_nougatJackpot.EnablePressDynamiteBanner)
					{
						//If it is last spin and still dynamite symbol is there for nougat so show the PRESS here
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(1, false);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(2, false);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(3, false);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(4, false);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(5, true);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(6, true);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(7, true);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(8, true);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(9, true);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(10, true);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(11, true);
						_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(12, true);
					}
					else 
					{
						//No dynamite symbol near nougat
						_sprite_Banner_DynamiteSpinsRemaining.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
						_sprite_Logo_GameBanner.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					}
					
				}
				else
				{
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(1, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(2, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(3, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(4, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(5, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(6, true);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(7, true);
					
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(8, false);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(9, false);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(10, false);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(11, false);
					_sprite_Banner_DynamiteSpinsRemaining.GetAEComp().SetLayerDisabled(12, false);
				}
			}
			else if(GetAppropriateReelSet() == (int)REELSET.REELSET_FREESPIN)
			{
				_sprite_Logo_GameBanner.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
				_sprite_Banner_FreeGamesRemaining.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				
				// Free-spin banner: layers 1–3 for exactly one spin, layers 4–7 for more, and
				// hidden with the logo restored at zero.
				if(m_iNumberOfFreeSpins==1)
				{
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(1, false);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(2, false);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(3, false);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(4, true);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(5, true);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(6, true);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(7, true);
				}
				else if(m_iNumberOfFreeSpins<=0)
				{
					_sprite_Banner_FreeGamesRemaining.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
					_sprite_Logo_GameBanner.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				}
				else
				{
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(1, true);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(2, true);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(3, true);
					
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(4, false);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(5, false);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(6, false);
					_sprite_Banner_FreeGamesRemaining.GetAEComp().SetLayerDisabled(7, false);
				}
			}

		}
		
		//Reseting all the varibles when dynamitespin has been completed
		private void ResetDynamiteSpinVariables()
		{
			// Passed to the dynamite jackpot as a callback. It lets each reel's dynamite sample
			// play again and puts the stacked-stop tracking back to -1.
			_bisDynamiteLandedSmaplePLayed			= new bool[5];
			_iPreviousStackedReelID					= -1;
		}

		//Playing the reel stop sound only when all the following sub reels of that reel are locked
		private void PlayReelLandedSoundForStackedReel(int ReelId,int subReel)
		{
			var go=true;
			// Checks only sub-reels after the landed one, so sub-reel 2 always plays the stop
			// sample.
			for(int i=subReel+1;i<3;i++)
			{
				if(!((HydraStackedSlotReel)(pListReelSets[(int)REELSET.REELSET_DYNAMITE].GetReel(ReelId))).GetSubReel(i).GetIsReelLocked())
				{
					go=false;
					break;
				}
			}
			
			if(go)
			{
				_assetMap_LLERB.sample_ReelStop.Play();
			} 
		}

		/** Delay time for dynamite sound at the transIn */
		private float TimeDelayForDynamiteIntroSound()
		{
			float fTimeDelay	= LockItLinkEurekaReelBlastSlotEnums.FLOAT0;
			if(IsDoingFreeSpins)
			{
				// During free spins, the delay applies only when dynamite and the scatter trigger
				// both hit this spin.
				if(_iNoOfDynamicSymLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.iNUMBER_OF_DYNAMITE_REEL && _ibonusSymbolsLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.kiNumScatterSymbolsToTriggerFreeGames)
				{
					fTimeDelay	= _assetMap_LLERB.sample_DynamiteTrigger.GetAssetDuration() * 0.8f;
				}
			}
			else
			{
				// Base game with dynamite trigger D and free-spin trigger F: dynamite only gives
				// 0.8·D, scatters only give 0.8·F, and both give 0.8·D because the last branch
				// replaces the sum. With D = 2500 and F = 2000 that is 2000, 1600 and 2000.
				if(_iNoOfDynamicSymLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.iNUMBER_OF_DYNAMITE_REEL)
				{
					fTimeDelay	= _assetMap_LLERB.sample_DynamiteTrigger.GetAssetDuration() * 0.8f;
				}
				if(_ibonusSymbolsLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.kiNumScatterSymbolsToTriggerFreeGames)
				{
					fTimeDelay	+= _assetMap_LLERB.sample_FreeSpinTrigger.GetAssetDuration() * 0.8f;
				}
				if(_iNoOfDynamicSymLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.iNUMBER_OF_DYNAMITE_REEL && _ibonusSymbolsLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.kiNumScatterSymbolsToTriggerFreeGames)
				{
					fTimeDelay	= _assetMap_LLERB.sample_DynamiteTrigger.GetAssetDuration() * 0.8f;
				}
			}
			return fTimeDelay;
		}
		
		/** Do the eureka reel animation whenever bonus symbol has lannded or trigger the pay line */
		private void DoEurekaAnimation(List<HydraSymbol> bonusSymbolToAnimate, float fSoundDuration, bool bIsFromHandleShowWinningLine)
		{
			float fTimeNow						= PhantomUtil.PhantomGetTimeMS();
			// Both active lists are emptied before refilling, so pool slots and overlay pairs stay
			// aligned.
			_sprites_ActiveBonusSymBAnimList.Clear();
			ClearBonusOverlayAnimation();
			PhantomSprite pSymbolAnimator;
			PhantomSprite pScatterOverlayAnimator;
			for(int i = 0; i < bonusSymbolToAnimate.Count; i++)
			{
				//Main animation sprite
				pSymbolAnimator							= _sprites_SymBAnim_Eureka[i];
				// Stopping and clearing the queue first lets a pooled sprite be restarted while a
				// previous fade is still queued.
				pSymbolAnimator.StopAnimation();
				pSymbolAnimator.ClearActionsQueue();
				
				//overlay animation sprite
				pScatterOverlayAnimator					= _sprites_SymBAnim_EurekaOverlay[i];
				pScatterOverlayAnimator.ClearActionsQueue();
				
				// setting midpoint for the sprite in the middle of the bonus symbol
				pSymbolAnimator.SetMidPosition(bonusSymbolToAnimate[i].GetMidPosition());
				pScatterOverlayAnimator.SetMidPosition(bonusSymbolToAnimate[i].GetMidPosition());
				
				//More cleanup for animation
				pSymbolAnimator.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				pScatterOverlayAnimator.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
				
				// active in the renderer
				_sprites_ActiveBonusSymBAnimList.Add(pSymbolAnimator);
				_sprites_ActiveBonusSymBAnimListOverlay.Add(pScatterOverlayAnimator);
				pSymbolAnimator.StartAnimation();
				
				// queue funes to firer after inutro animation
				if(!bIsFromHandleShowWinningLine)
				{
					// Landing animations fade on their own: at fSoundDuration after now when
					// dynamite triggered, otherwise after the animation length plus 100 ms.
					if(_iNoOfDynamicSymLanded >= (int)WILDSYM_EUREKAGAMESYM_INDICES.iNUMBER_OF_DYNAMITE_REEL)
					{
						pSymbolAnimator.QueueFade(fTimeNow + fSoundDuration , LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
						pScatterOverlayAnimator.QueueFade(fTimeNow + fSoundDuration , LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
					}
					else
					{
						pSymbolAnimator.QueueFade(fTimeNow + _assetMap_LLERB.aeComp_SymB_EurekaAnim.GetAnimationDuration() + 100, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
						pScatterOverlayAnimator.QueueFade(fTimeNow + _assetMap_LLERB.aeComp_SymB_EurekaAnim.GetAnimationDuration() + 100, LockItLinkEurekaReelBlastSlotEnums.FLOAT0, LockItLinkEurekaReelBlastSlotEnums.FLOAT0);

					}
				}
			}
		}

		/** Do the dynamite animation on the entire line */
		private void DoDynamiteAnimation(List<HydraSymbol> _symbols)
		{
			{
				PhantomSprite symbolToBebind;
				for(int i = 0; i < _symbols.Count; i++)
				{
					PhantomPoint mimidpoint	= _symbols[i].GetMidPosition();
					
					// Pool slot i matches position i in the list. The active list is appended
					// without clearing; ClearDynamiteSymbolAnimation empties it.
					symbolToBebind			= _sprites_DynamiteAnimation[i];
					symbolToBebind.SetMidPosition(mimidpoint);
					symbolToBebind.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
					_sprites_ActiveDynamiteAnimation.Add(symbolToBebind);
					symbolToBebind.StartAnimation();
					
					// set fade out here
					_symbols[i].pSprite_Controller.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
					_hydraSymbolsList_Payline.Add(_symbols[i]);
				}
			}
		}

		/** Fade out Dynamite animation */
		private void ClearDynamiteSymbolAnimation()
		{
			//clear dynamite animation
			int i = 0;
			for(; i < _sprites_ActiveDynamiteAnimation.Count; i++)
			{
				_sprites_ActiveDynamiteAnimation[i].StopAnimation();
			}
			
			_sprites_ActiveDynamiteAnimation.Clear();
			
			//clear dynamite symbol fade level, set them back on
			i = 0;
			for(; i < _hydraSymbolsList_Payline.Count; i++)
			{
				// Restores every symbol hidden by a dynamite or wild payline animation or by
				// DoDynamiteAnimation.
				_hydraSymbolsList_Payline[i].pSprite_Controller.SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT1);
			}
			_hydraSymbolsList_Payline.Clear();
		}

		/** Fade out wild animation */
		private void ClearWildOverlayAnimation()
		{
			int i						= 0;
			
			{
				for(i = 0; i < _sprites_ActiveWildAnimation.Count; i++)
				{
					// Stops the wild animations only; the symbols they covered are restored by
					// ClearDynamiteSymbolAnimation through the shared list.
					_sprites_ActiveWildAnimation[i].StopAnimation();
				}
				
				_sprites_ActiveWildAnimation.Clear();
			}
		}

		/** Fade out bonus overlay animation */
		private void ClearBonusOverlayAnimation()
		{
			int i = 0;
			// OVERLAY ANIMATION CLEARING
			{
				// Empties only the overlay list; callers clear _sprites_ActiveBonusSymBAnimList
				// next to it so the two stay the same length.
				for(i = 0; i < _sprites_ActiveBonusSymBAnimListOverlay.Count; i++)
				{
					_sprites_ActiveBonusSymBAnimListOverlay[i].StopAnimation();
				}
				
				_sprites_ActiveBonusSymBAnimListOverlay.Clear();
			}
		}

		/** Fade out special overlay animation */
		private void ResetSpecialSymOverlay()
		{
			int i							= 0;
			
			for(; i < _symbols_OverlaySpecial.Count; i++)
			{
				// Fades each overlay to 0 before dropping it, so a sprite that is shown again
				// later starts hidden until OnBounceFinished fades it back in.
				_symbols_OverlaySpecial[i].SetFadeLevel(LockItLinkEurekaReelBlastSlotEnums.FLOAT0);
			}
			_symbols_OverlaySpecial.Clear();
		}
        #endregion
    }
}
