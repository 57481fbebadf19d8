/*
 * Runs a five-reel, twenty-line slot game on top of HydraReelSlotGame. It builds a base reel set
 * and a free-spin reel set from the asset map and math model, plays landing and anticipation
 * sounds as each reel stops, and decides after each spin which bonus rounds to queue. Queued
 * bonuses are run by ID through InitBonus and UpdateBonus. Each round waits on its own feature
 * object or on timed actions queued on a dummy sprite, then calls CheckPayoutStatus. Entering and
 * leaving free spins slides both reel sets and their plates for 2000 ms. Pooled symbol-overlay
 * sprites are shared between win display and bonus triggers and go back to the pool through
 * ClearSymbolAnimationSpriteList.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
/// <summary>
/// These IL2CPP options drop null, array-bounds and divide-by-zero checks from the native code
/// built for this class. Indexes such as reelID into the five-element landing-sound arrays must
/// therefore already be in range.
/// </summary>
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public class MonopolySuperGrandHotelSlotGame : HydraReelSlotGame
{
	private const float _FLOAT0 		= 0.0f;
	private const float _FLOAT1 		= 1.0f;
	private const float _FLOAT_HALF 	= 0.5f;
	/// <summary>
	/// How long, in ms, the free-spin total stays up between the end of the gate animation and the
	/// gate reopening in InitBonusTransOut.
	/// </summary>
	private const float _FS_TALLY		= 3000f;
	/// <summary>
	/// Duration in ms shared by the reel-set movers and the plate and infotext moves, so every part
	/// of the free-spin slide finishes together.
	/// </summary>
	private const float _FS_REEL_MOVE	= 2000f;

	/// <summary>
	/// Base-game symbols, indexed by symbol ID 0 to 10; the free-spin array below uses the same IDs
	/// and pays but different tile maps.
	/// </summary>
	private HydraSymbol[]							_pSymbols_Main;
	private HydraSymbol[]							_pSymbols_Free;
	private MonopolySuperGrandHotelAssetMap			_assetMap_MSGH;
	private MonopolySuperGrandHotelTycoonBonus      _MSGH_TycoonBonus;
	/// <summary>
	/// Pick-em shown during the transition into free spins; its media controller reports how many
	/// free spins were won.
	/// </summary>
	private HydraPickemBonus						_FSElevator_Pickem;
	/// <summary>
	/// Elevator feature run during free spins when UP symbols line up; it is updated and drawn only
	/// while free spins are active.
	/// </summary>
	private MonopolySuperGrandHotelFeature			_FSElevator_Feature;
	private MonopolySuperGrandHotelBuildingLights	_MSGH_Building;
	/// <summary>
	/// Holds the active reel-set slides; UpdateGameObjects advances them and drops the finished
	/// ones every frame.
	/// </summary>
	private ReelsetMoverList 						_reelsetMoverList;
	private PhantomSprite 							_sprite_FS_TallyCount;
	private PhantomSprite 							_sprite_FS_TallyHeaderText;
	private PhantomSprite 							_sprite_FS_TallyElevatorGate;
	private PhantomSprite							_sprite_InfoText_FreeSpinBonus;
	private PhantomSprite							_sprite_InfoText_MoreSpins;
	private PhantomSprite							_sprite_InfoText_MoreSpinsParticle;
	/// <summary>
	/// Anchor points for plates and banners; CENTERTOP and CENTERBOT sit exactly 1.0 above and
	/// below CENTER in y, the same offset MoveReels applies to reel rects.
	/// </summary>
	private PhantomPoint							_CENTER				= new PhantomPoint( 0.5f, 0.5f);
	private PhantomPoint							_CENTERTOP			= new PhantomPoint( 0.5f,-0.5f);
	private PhantomPoint							_CENTERBOT			= new PhantomPoint( 0.5f , 1.5f);
	/// <summary>
	/// Set from the pick-em result when TransIn finishes; TriggerFreeSpins uses it as the starting
	/// count, and each retrigger adds the same number again.
	/// </summary>
	private int										_iNumOfFreeSpinsAwarded;
	/// <summary>
	/// True once a retrigger is queued on the current spin; it stops the TransOut bonus from being
	/// queued on that same spin even if the count reached zero.
	/// </summary>
	private bool									_bHasRetriggered;
	/// <summary>
	/// Never drawn; it serves only as a timeline, so queued sounds and a trailing dummy action tell
	/// the Update methods when a sequence is over through ActionsComplete.
	/// </summary>
	private PhantomSprite							_sprite_DummyTimer  = new PhantomSprite();
	
	/// <summary>
	/// Next index into the reel-spin music list, wrapping to 0 after the last sample.
	/// </summary>
	private int										_iStoryboardSampleTracker;
	private MonopolySuperGrandHotelSymbolAnimPoolManager						_MSGH_SymbolPoolManager;
	/// <summary>
	/// Overlay sprites currently borrowed from the pool; every entry must go back through
	/// ClearSymbolAnimationSpriteList.
	/// </summary>
	private List<MonopolySuperGrandHotelSymbolSprite>	_sprites_SymbolAnimOverlays;
	
	/// <summary>
	/// Anticipation state for the current spin; ResetSpinBasedVariables clears these fields before
	/// each spin.
	/// </summary>
	private bool									_bAnticipatingSymElevator;
    private bool                                    _bAnticipatingSymHotel;
    private bool                                    _bShouldAnticipateTycoon;
	private int 									_iNumBonusSymbolsLanded;
	/// <summary>
	/// Per-reel flags filled by SetupPostSpinVariables and read by HandleReelLandedEvent. An entry
	/// is true when the run of hotel symbols from reel 0 reaches that reel on some payline.
	/// </summary>
	private bool[]									_bPlayHotelLandingSounds;
	private bool[]									_bPlayUpSymLandingSounds;
	/// <summary>
	/// Reel on which an UP run of three or more completes during free spins, or -1 when none does;
	/// that reel plays the final trigger sample.
	/// </summary>
	private int										_iWinningUpSymbolReel;
	private float          							_fAntiDurationPerReelElevator;
    private float                                   _fAntiDurationPerReelHotel;
    /// <summary>
    /// Written by WillWeTriggerTycoonBonus and WillTriggerElevatorBonus and read by the matching
    /// AddXBonusToQueue, so each check must run just before its add.
    /// </summary>
    private WinningLineInfo							_winningLineInfo_TycoonOrElevatorBonus;
	/// <summary>
	/// Timer handles start at -1 and are passed back to HydraTime.StartTimer, which returns the
	/// handle to keep.
	/// </summary>
	private int 									_iTimerID_OpenFSGate 	= -1;
	private int 									_iTimerID_ReelMover		= -1;

	private int										iCheatButtonCrazyTrainID;
	private int										iCheatButtonElevatorFloorID;
	private int										iCheatButtonElevatorRoomID;
	private int										iCheatButtonCommunityChestPickID;
	private int										iCheatButtonChancePropertyPickID;
	private int										iCheatButtonChanceMultiplierPickID;
	/// <summary>
	/// Counter for the dynamically added guest buttons; it grows by 2 per guest, and add or remove
	/// keep it between 2 and 28.
	/// </summary>
	private int										iLastGuestButtonID		= 2;
	/// <summary>
	/// Property IDs from the math model that the property-pick cheat cycles through.
	/// </summary>
	private int[] 									iPickableProperties;
	private int										iCheatChancePropertyIndex;
	/// <summary>
	/// One entry per cheat guest, each holding [destination, guest type]; -1 in either slot means
	/// it is chosen at random on submit.
	/// </summary>
	List<List<int>>									iCheatNewGuestsData		= new List<List<int>>();
	/// <summary>
	/// One entry per property-pick cheat button, each an index into iPickableProperties, or -1
	/// while unset.
	/// </summary>
	List<int>										iCheatPropertyPicks		= new List<int>();

	/// <summary>
	/// Cheat pick-em window indices, matching the order of the AddPickemCheatWindow calls in
	/// InitCheatWindow.
	/// </summary>
	private const int 								CHEAT_WINDOW_TYCOON         = 0;
	private const int 								CHEAT_WINDOW_PROPERTY_PICK  = 1;
	
	public MonopolySuperGrandHotelSlotGame() : base ()
	{
		
	}
	
	public override bool HasPostSpinDataSupport
	{
		get { return true ; }
	}
	
	/// <summary>
	/// Returns the bottom edge (y + h) of coordinate rect 0 in the asset map.
	/// </summary>
	public override float GetYCoordForTheTopOfDashboard()
	{
		float fDashboardTopEndingYCoord = _assetMap_MSGH.Coords.GetRect(0).y;
		fDashboardTopEndingYCoord += _assetMap_MSGH.Coords.GetRect(0).h;
		return fDashboardTopEndingYCoord;
	}

	/// <summary>
	/// Fixes the game at 20 paylines, all of them bet.
	/// </summary>
	public override void InitPreAssetVariables()
	{
		base.InitPreAssetVariables();
		m_iNumberOfPaylines 		= 20;
		m_iPaylinesBetCount 		= 20L;
		m_iBetPerLine				= SlotGame.CONFIG_defaultBetPerLine;
	}

	public override float GetPaylineCycleInterval()
	{
		// Free spins cycle through winning paylines every 1000, the base game every 3300.
		return IsDoingFreeSpins ? 1000f : 3300f;
	}

	public override void InitAssetBundles(Dictionary<string , PhantomAssetBundle> pLoadedBundles , int stageWidth, int stageHeight)
	{
		base.InitAssetBundles(pLoadedBundles , stageWidth, stageHeight);
		// The asset map must exist before InitMathModel, InitPhantomSprites and InitSymbolLists,
		// because each of them reads from it.
		_assetMap_MSGH = new MonopolySuperGrandHotelAssetMap(pLoadedBundles["MonopolySuperGrandHotel.unity3d"  ] , stageWidth, stageHeight);
	}
	
	public override void InitMathModel()
	{
		base.InitMathModel();
		mathModel = new MonopolySuperGrandHotelMathModel();
		// The loader comes from the asset map, so InitAssetBundles has to run first.
		mathModel.SetMathLoader(_assetMap_MSGH.mathLoader_MSGH);
		mathModel.InitMathVars();
	}
	
	public override void InitPhantomSprites()
	{
		base.InitPhantomSprites();
		spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_MSGH.aeComp_PLT_BG , _CENTER ,_FLOAT1);
		// The free-spin plate starts at CENTERTOP with fade 0, off screen above, until
		// MoveReelsDown slides it to CENTER.
		spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_MSGH.aeComp_PLT_FG , _CENTERTOP , _FLOAT0);
		// The gate composition is cloned, so flipping its playback in the transition out does not
		// affect any other user of that asset.
		_sprite_FS_TallyElevatorGate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_MSGH.aeComp_Pick_FS_Gate.Clone(), _CENTER, _FLOAT0);
		_sprite_FS_TallyHeaderText = PhantomSpriteFactory.CreateTextureSprite(_assetMap_MSGH.texture_Pick_FS_ElevBonusWon,_assetMap_MSGH.Coords.GetMidPoint(217),0);
		_sprite_FS_TallyCount = PhantomSpriteFactory.CreateFontSprite(_assetMap_MSGH.font_TycoonFinalTally,_assetMap_MSGH.Coords.GetMidPoint(216), _FLOAT0 , string.Empty , _FLOAT1);
		_sprite_InfoText_FreeSpinBonus = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_MSGH.aeComp_InfoText_FreeSpinBonus , _CENTERTOP , _FLOAT0);
		_sprite_InfoText_MoreSpins = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_MSGH.aeComp_InfoText_MoreSpins , _CENTER , _FLOAT0);
		_sprite_InfoText_MoreSpinsParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_MSGH.part_Info_TextSparkle.Clone() , _CENTER , _FLOAT1 , true , true);
		InitFSElevator();
	}
	
	/// <summary>
	/// Builds five pick buttons whose event IDs 0 to 4 match the index into both the media and area
	/// tables, then creates the building lights shared by the elevator feature. The pick-em and the
	/// free-spin elevator feature are both built here, once for the session.
	/// </summary>
	private void InitFSElevator()
	{
		int[] buttonMedia 	= new int[] {225,226,227,228,229};
		int[] buttonArea 	= new int[]	{219,220,221,222,223};
		HydraPhantomButtonPalette pPalette = new HydraPhantomButtonPalette();
		PhantomRect[] buttonRectArray = new PhantomRect[5];
		for(int x = 0 ; x < buttonRectArray.Length ; x ++)
		{
			buttonRectArray[x] 		= _assetMap_MSGH.Coords.GetRect(buttonArea[x]);		
			HydraPhantomButton btn 	= new HydraPhantomButton(buttonRectArray[x],buttonRectArray[x].Center(), null, null, null, null);
			btn.SetEventID(x);
			pPalette.AddButton(btn,false);
		}
		_MSGH_Building 		= new MonopolySuperGrandHotelBuildingLights(_assetMap_MSGH);
		// The insta-spin setting is copied at creation; later changes to bInstaSpinsEnabled do not
		// reach these objects.
		_FSElevator_Pickem = new HydraPickemBonus(new MonopolySuperGrandHotelMCElevatorButtons(_assetMap_MSGH, buttonMedia, buttonArea), pPalette, bInstaSpinsEnabled, bInstaSpinsEnabled);
		_FSElevator_Feature = new MonopolySuperGrandHotelFeatureHotel(0, _MSGH_Building, _assetMap_MSGH, null, null);
		_FSElevator_Feature.bInstaSpinsEnabled = bInstaSpinsEnabled;
	}

	/// <summary>
	/// Creates 11 symbols per reel set with identical pays from the math model. It then sets wild,
	/// bonus and scatter roles: 0 is wild in both sets; 10 is bonus and scatter; 9 loses wild
	/// behavior in the base set and 8 does so in the free set.
	/// </summary>
	protected override void InitSymbolLists()
	{
		PhantomRect 					symbolRect 	= _assetMap_MSGH.Coords.GetRect(13);
		_pSymbols_Main 								= new HydraSymbol[11];
		_pSymbols_Free 								= new HydraSymbol[11];
		int i 										= 0;
		for(i = 0; i < 11 ; i++)
		{
			HydraSymbol hydsym 						= new HydraSymbol(i, _assetMap_MSGH.animTileMaps_MainSymbols[i], symbolRect.w, symbolRect.h);
			// Both arrays take pays from the same GetHydraSymbolPays(i), so base and free spins
			// pay alike per symbol.
			hydsym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			_pSymbols_Main[i] 						= hydsym;
	
			hydsym 									= new HydraSymbol(i, _assetMap_MSGH.animTileMaps_FreeSymbols[i], symbolRect.w, symbolRect.h);
			hydsym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			_pSymbols_Free[i] 						= hydsym;
		}
		
		_pSymbols_Main[0].SetWildBehavior	(true , true);
		_pSymbols_Main[9].SetWildBehavior	(false , false);		
		
		_pSymbols_Main[10].SetIsBonusSymbol		(true);
		_pSymbols_Main[10].SetWildBehavior		(false , false);
		_pSymbols_Main[10].SetIsScatterSymbol	(true);

		_pSymbols_Free[0].SetWildBehavior		(true , true);

		_pSymbols_Free[10].SetIsBonusSymbol		(true);
		_pSymbols_Free[10].SetWildBehavior		(false , false);
		_pSymbols_Free[10].SetIsScatterSymbol	(true);
		
		_pSymbols_Free[8].SetWildBehavior		(false , false);
		
		// The overlay pool is built after all symbols exist and before any win or bonus can
		// request a sprite.
		SetupSymbolOverlayAnimations(symbolRect);
		
		_pSymbols_Main[4].SetWinningSound		(_assetMap_MSGH.sample_GUEST_SYM);
		_pSymbols_Main[2].SetWinningSound		(_assetMap_MSGH.sample_MONEY_SYM);
		_pSymbols_Main[1].SetWinningSound		(_assetMap_MSGH.sample_MRMONEY_SYM);
		_pSymbols_Main[3].SetWinningSound		(_assetMap_MSGH.sample_RICHCOUPLE_SYM);
		_pSymbols_Main[0].SetWinningSound		(_assetMap_MSGH.sample_WILD_SYM);
	}
	
	/// <summary>
	/// Registers each symbol animation type from the asset map with a new pool manager.
	/// DoesSymbolHaveAnimation then reports true only for IDs registered here.
	/// </summary>
	private void SetupSymbolOverlayAnimations(PhantomRect symbolSize)
	{
		_MSGH_SymbolPoolManager  = new MonopolySuperGrandHotelSymbolAnimPoolManager();
		foreach (MonopolySuperGrandHotelSymbolAnimType symAnimTypes in _assetMap_MSGH.symbolAnimTypes_symbols)
		{
			_MSGH_SymbolPoolManager.AddType(symAnimTypes);
		}
		_sprites_SymbolAnimOverlays = new List<MonopolySuperGrandHotelSymbolSprite>();
	}
	
	public override void InitPaylineRenderer()
	{
		base.InitPaylineRenderer();
		pPaylineConfigData = new PaylineConfigData(_assetMap_MSGH.GetTextAssetData("MonopolySuperGrandHotelPaylineConfig"));
	}
	
	/// <summary>
	/// Reel set 0 (base) and 1 (free) end up at those indexes in pListReelSets, which ToggleReelSet
	/// and GetAppropriateReelSet rely on. Only the base set starts active and visible.
	/// </summary>
	protected override void InitReelSets()
	{		
		InitReelSet(0, m_iBetPerLine, _pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as MonopolySuperGrandHotelMathModel).GetReelProbsForSet(0));
		InitReelSet(1, m_iBetPerLine, _pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as MonopolySuperGrandHotelMathModel).GetReelProbsForSet(1));
		ToggleReelSet(0,true);
	}

	private void ToggleReelSet( int iSetID , bool isEnabled)
	{
		pListReelSets[iSetID].SetIsActive(isEnabled);
		pListReelSets[iSetID].SetIsVisible(isEnabled);
	}

	/// <summary>
	/// Builds one reel set with one reel per row of reelProbs. The set starts inactive and hidden
	/// and is registered in pListReelSets in creation order.
	/// </summary>
	protected override void InitReelSet(int iSetID , long betPerLine , HydraSymbol[] symbols , int[][] paylines , PhantomColor[] paylineColors , int[][] reelProbs)
	{
		int iLength = reelProbs.Length;
		
		HydraReelSet pReelSet = new HydraReelSet(ShowAsCash);
		// Each landed reel calls HandleReelLandedEvent, which stops the next reel; that chain is
		// what spaces out the reel stops.
		pReelSet.AttachHandleReelLandedEventDelegate	(HandleReelLandedEvent);
		pReelSet.AttachGetMultiplierForPayoutDelegate	(GetMultiplierForPayout);
		pReelSet.SetReelSetID							(iSetID);
		pReelSet.AttachPaylineShapes					(paylines);
		pReelSet.AttachPaylineColors					(paylineColors);
		pReelSet.SetBetPerLine							(betPerLine);		
		pReelSet.SetPaylinesBetCount					(m_iPaylinesBetCount);
		pReelSet.AttachPaylineRenderer					(GetPaylineRenderer(iSetID));
		pReelSet.SetIsActive							(false);
		pReelSet.SetIsVisible							(false);
		pReelSet.SetDoBroadcastLineInfo					(true);
		
		float fYOffset 									= 0.0260416666666666666f;
		float fSpeed 									= 0.0040f;		
		
		for(int i = 0 ; i < iLength ; i++)
		{
			// Base reels start at their normal rects; free-spin reels start one unit higher so
			// MoveReelsDown can slide them into place.
			HydraSlotReel pReel 						= new HydraSlotReel(i , symbols, reelProbs[i] , 3 , (iSetID == 0) ? GetRectForReel(i) : GetStartingRectForFreeSpinsReel(i) , true);
			pReel.SetReelStopSound						(_assetMap_MSGH.sample_ReelStop);
			pReel.SetStandardReelSpinSpeed				(fSpeed);
			pReel.SetBounceHeight						(fYOffset , fYOffset , fYOffset);
			pReel.SetUseDirectSymbolSizeOption			(true);
			// Rendering starts at row 1, matching SetWinningLinesForScatterBonus, which scans rows
			// 1 up to the visible row count.
			pReel.FirstRenderedRow = 1;
			pReel.LastRenderedRow = pReel.GetNumberOfVisibleRows(); 
			pReelSet.Add(pReel);
		}
		
		pReelSet.Init();
		pListReelSets.Add(pReelSet);
	}
	
	private HydraPaylineRenderer GetPaylineRenderer(int iReelSetID)
	{
		// The last argument is true only for the free-spin reel set.
		MonopolySuperGrandHotelPaylineRenderer paylineRenderer = new MonopolySuperGrandHotelPaylineRenderer(assetMap_HydraBase.paylineDrawable , assetMap_HydraBase.payboxDrawable , ( iReelSetID == 1 ) );
		paylineRenderer.SetPaylineThickness(8);
		return paylineRenderer;
	}

	/// <summary>
	/// Creates objects that need the math model, the celebration manager, infotext manager and base
	/// reel set, so it must run after those are initialised.
	/// </summary>
	public override void InitPostAssetVariables()
	{
		base.InitPostAssetVariables();
		_MSGH_TycoonBonus = new MonopolySuperGrandHotelTycoonBonus (mathModel as MonopolySuperGrandHotelMathModel, _assetMap_MSGH, _MSGH_Building, pSlotCelebrationManager, GetReelSet(0),  pInfotextManager as MonopolySuperGrandHotelInfoText , spriteReelPlate, assetMap_HydraBase.pTexture_coloredBox , bInstaSpinsEnabled, ShowAsCash);
		_reelsetMoverList = new ReelsetMoverList(bInstaSpinsEnabled);
		// One flag per reel for five reels; HandleReelLandedEvent indexes these arrays by reelID.
		_bPlayHotelLandingSounds = new bool[5];
		_bPlayUpSymLandingSounds = new bool[5];
	}

	protected override HydraPaychart GetNewHydraPaychart()
	{
        return new HydraOnDemandPaychart("MonopolySuperGrandHotel");
	}

	public override void InitPaycharts()
	{
		base.InitPaycharts();
		m_pPaychartObject.SetPayglassDrawRect(_assetMap_MSGH.Coords.GetRect(241));
		m_pPaychartObject.SetPaychartOpenSound(null);
	}
	
	public override void InitCelebrations()
	{
		// Eighteen win amounts passed as the second configuration list to the celebration manager;
		// the first list is null.
		float[] celebConfig_FreeSpinsWin =  {200f, 450f, 900f, 1200f, 1500f, 2400f, 2800f, 3500f, 3700f, 5400f, 6800f, 
			9800f, 15500f, 22250f, 28000f, 34000f, 39500f, 48000f};
		
		pSlotCelebrationManager = new MonopolySuperGrandHotelSlotCelebrations(ShowAsCash);
		pSlotCelebrationManager.InitBaseSamples(_assetMap_MSGH.samples_Bangup , _assetMap_MSGH.samples_Stinger);
		pSlotCelebrationManager.SetDoesBangupLoop(true);
		pSlotCelebrationManager.SetWinAmountsAndCountupDurations(null , celebConfig_FreeSpinsWin);
		pSlotCelebrationManager.InitWinFonts(_assetMap_MSGH.font_BigWin , null , _assetMap_MSGH.Coords.GetRect(236) , _assetMap_MSGH.Coords.GetRect(236));
		pSlotCelebrationManager.SetThreshold(1 , 50);
		(pSlotCelebrationManager as MonopolySuperGrandHotelSlotCelebrations).SetBigWinAssets(_assetMap_MSGH.aeComp_BigWin, _assetMap_MSGH.part_BigWin, _assetMap_MSGH.samples_BigWin, _assetMap_MSGH.samples_BigWinVoice);
		pSlotCelebrationManager.SetWinAmountFadeLevel(0);
		pSlotCelebrationManager.SetFreeSpinsMusic(_assetMap_MSGH.sample_FREESPIN_BONUS);
	}

	public override void InitInfotexts()
	{
		base.InitInfotexts();
		// Landing sounds and other checks are updated when SPIN_ENDED fires.
		pInfotextManager = new MonopolySuperGrandHotelInfoText(3);		
		pInfotextManager.InitAssets(_assetMap_MSGH);
		pInfotextManager.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);
	}

	public override PhantomSample GetIntroMusic()
	{
		return _assetMap_MSGH.sample_Intro;
	}
	
	public override void HandleShowPaycharts(SlotEvent e)
	{
		assetMap_HydraBase.pSample_help.Play();
	}

	public override void HandleNextPaychart(SlotEvent e)
	{
		assetMap_HydraBase.pSample_helpNext[1].Play();
	}

	public override void HandlePreviousPaychart(SlotEvent e)
	{
		assetMap_HydraBase.pSample_helpPrevious[1].Play();
	}

	public override void HandleReturnToGamePaychart(SlotEvent e)
	{
		assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
	}

	/// <summary>
	/// Base-game spins rotate through the reel-spin tracks; with three tracks the sequence is 0, 1,
	/// 2, 0. Free spins leave the storyboard music untouched.
	/// </summary>
	public override void StartStoryboardMusic(float fFadeInTime)
	{
		if(!IsDoingFreeSpins)
		{
			m_pSampleStoryBoardMusic = _assetMap_MSGH.samples_ReelSpin[_iStoryboardSampleTracker];
			_iStoryboardSampleTracker++;
			if(_iStoryboardSampleTracker >= _assetMap_MSGH.samples_ReelSpin.Length)
			{
				_iStoryboardSampleTracker = 0;
			}
			m_pSampleStoryBoardMusic.SetFadeIn(fFadeInTime , 100 , 1);
			// The intro fades out over the same time the spin track fades in.
			FadeOutIntro(fFadeInTime);
		}
	}
	
	public override void StopStoryboardMusic(float fFadeOutTime)
	{
		if(m_pSampleStoryBoardMusic != null && m_pSampleStoryBoardMusic.IsPlaying(0))
		{
			m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime , -1f , 8);
		}
	}

	/// <summary>
	/// Runs as each reel lands: plays hotel, bonus and UP landing sounds and chooses an
	/// anticipation delay. It then stops the next reel after that delay, so every reel stop is
	/// triggered by the previous landing. Hotel anticipation applies only in the base game while a
	/// hotel run from reel 0 still reaches the landed reel. Elevator anticipation starts once two
	/// bonus symbols are down.
	/// </summary>
	public override void HandleReelLandedEvent(int reelSetID, int reelID)
	{
		HydraReelSet pReelSet = GetReelSet(reelSetID);
		float animationSeconds = 0f;
		if(!IsDoingFreeSpins && reelID >= 1 && _bShouldAnticipateTycoon)
		{
			if(!_bAnticipatingSymHotel)
			{
				_bAnticipatingSymHotel = true;
				_assetMap_MSGH.sample_ANTICIPATION_SHORT.Play();
				// The fixed 3200 ms is spread over the reels still to stop; for example, starting
				// on reel 1 gives 3200 / (5 - 2) ≈ 1066.7 ms per reel.
				_fAntiDurationPerReelHotel = 3200f / ( 5 - ( reelID + 1 ) );
			}
			// Anticipation continues only while the landed reel shows a hotel and some payline
			// still holds a leading hotel run as long as reelID + 1.
			_bShouldAnticipateTycoon = (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), reelID, (int)eSYMTYPES.HOTEL) > 0) && DoesAPaylineWithThisNumberOrMoreOfThisSymbolExist((int)eSYMTYPES.HOTEL, reelID + 1, GetReelSet(0), pPaylineConfigData.GetPaylineShapes());
			animationSeconds = _bShouldAnticipateTycoon ? _fAntiDurationPerReelHotel : 0f;
		}

		if(GetNumberOfSymbolsOnReel(reelSetID , reelID, (int)eSYMTYPES.BONUS) > 0)
		{
			// Counts reels, not symbols; a reel showing two bonus symbols adds one.
			_iNumBonusSymbolsLanded ++;
			// The skipped cases are those where three bonus reels can no longer be reached, such
			// as one bonus by reel 3, or one or two by the last reel; the trigger sample plays
			// only while three is still possible.
			if(!(_iNumBonusSymbolsLanded == 1 && reelID == 3
			   || _iNumBonusSymbolsLanded == 2 && reelID == 4
			   ||_iNumBonusSymbolsLanded == 1 && reelID == 4))
			{
				if(_iNumBonusSymbolsLanded <= _assetMap_MSGH.samples_ELEV_BONUS_TRIG.Length)
				{
					_assetMap_MSGH.samples_ELEV_BONUS_TRIG[_iNumBonusSymbolsLanded - 1].Play();
				}
			}
		}
		
		if(GetNumberOfSymbolsOnReel(reelSetID , reelID, (int)eSYMTYPES.HOTEL) > 0 && _bPlayHotelLandingSounds[reelID])
		{
				_assetMap_MSGH.samples_BONUS_TRIG[reelID].Play();
		}
		
		// With two bonus reels down before the last reel, base-game spins wait this long between
		// the next stops, overriding any hotel delay.
		if(!IsDoingFreeSpins && _iNumBonusSymbolsLanded >= 2 && reelID <= 3)
		{
			if(!_bAnticipatingSymElevator)
			{
				_bAnticipatingSymElevator = true;
				_assetMap_MSGH.sample_ANTICIPATION_SHORT.Play();
				// Computed once per spin; for example, two bonuses by reel 2 give 3200 / (5 - 3) =
				// 1600 ms for each remaining reel.
				_fAntiDurationPerReelElevator = 3200f / ( 5 - ( reelID + 1 ) );
			}
			animationSeconds = _fAntiDurationPerReelElevator;
		}
	
		if(IsDoingFreeSpins && GetNumberOfSymbolsOnReel(reelSetID , reelID, (int)eSYMTYPES.UP) > 0 && _bPlayUpSymLandingSounds[reelID])
		{
			// The reel that completes an UP run of three or more plays the last sample; earlier
			// reels play the sample at their own index.
			if(reelID == _iWinningUpSymbolReel)
			{
				_assetMap_MSGH.samples_FREESPIN_BONUSTRIG[_assetMap_MSGH.samples_FREESPIN_BONUSTRIG.Length - 1].Play();
			}
			else
			{
				_assetMap_MSGH.samples_FREESPIN_BONUSTRIG[reelID].Play();
			}
		}

		// The last reel has no successor to stop.
		if(reelID < pReelSet.GetNumberOfReels() - 1)
		{
			pReelSet.StopReel(reelID + 1, animationSeconds);
		}

		// A skill stop cuts any running anticipation sound.
		if(m_bDoingSkillStop)
		{
			if(_assetMap_MSGH.sample_ANTICIPATION_SHORT.IsPlaying()){
				_assetMap_MSGH.sample_ANTICIPATION_SHORT.Stop();
			}
		}
	}
	
	/// <summary>
	/// Only a positive win resets the payout flags, plays the symbol sound and starts payline
	/// cycling on every active reel set.
	/// </summary>
	protected override void HandleWinningSpin(long lWinAmount)
	{
		if(lWinAmount > 0)
		{
			m_bBroadcastedFinishedPayout   = false ;
			m_bShownAllWinningPaylines     = false ;
			PlayWinningSymbolSound      ();
			AdvanceGameToShowingPayouts ();
			for(int i = 0 ; i < pListReelSets.Size() ; i++)
			{
				if(pListReelSets[i].GetIsActive())
				{
					StartPaylineCycling(i);
				}
			}
		}
	}

	/// <summary>
	/// Plays the winning sound of the top-paying line's symbol, plus the paying wild's sound if
	/// there is one. It then passes the longer sample length minus 1200 ms to the celebration
	/// manager as its wait. highestWin restarts at 0 for each set, so the line kept is the one from
	/// the last active set with a positive win.
	/// </summary>
	public override void PlayWinningSymbolSound()
	{
		int i;
		float delayBetweenSyms = 1200;		
		float soundLength = 0;
		WinningLineInfo highestWinningLineInfo = new WinningLineInfo();
		
		for(i = 0 ; i < pListReelSets.Size() ; i++) {
			if(pListReelSets[i].GetIsActive()){
				WinningLineInfo winningPaylines = pListReelSets[i].GetHighestPayingPayline();
				long highestWin = 0;
				if(winningPaylines.creditsWon > highestWin) {
					highestWin = winningPaylines.creditsWon;
					highestWinningLineInfo = winningPaylines;
				}
			}
		}

		if(highestWinningLineInfo.creditsWon > 0 && highestWinningLineInfo.GetWinningHydraSymbol() != null){
			PhantomSample sample = highestWinningLineInfo.GetWinningHydraSymbol().GetWinningSymbolSound();
			if(sample != null) {
				sample.Play();
				// For example, a 2000 ms sample leaves 800 ms; samples shorter than 1200 ms give a
				// negative value.
				soundLength = sample.GetSampleLength()-delayBetweenSyms;	
			}
		}

		HydraSymbol wildSym = highestWinningLineInfo.GetPayingWildSymbol();
		if(wildSym != null){
			PhantomSample sample = wildSym.GetWinningSymbolSound();
			if(sample != null) {
				sample.Play();
				soundLength = Mathf.Max(sample.GetSampleLength()-delayBetweenSyms, soundLength);	
			}
		}
		(pSlotCelebrationManager as MonopolySuperGrandHotelSlotCelebrations).WinningSymbolSampleDuration = soundLength;
	}
	
	/// <summary>
	/// In the base game only, replaces the overlay sprites with one animated overlay per leading
	/// winning symbol on the line now shown, positioned on that symbol.
	/// </summary>
	protected override void HandleShowWinningLine(SlotEvent e)
	{
		if(!IsDoingFreeSpins)
		{
			ClearSymbolAnimationSpriteList();
			SlotEventShowWinningLine pEvent = (e as SlotEventShowWinningLine);
			WinningLineInfo currentLineInfo = pEvent.winningLines.At(pEvent.currentShowingIndex);
			
			// Only the first winningSymbolCount symbols of the payline are part of the win.
			for(int x = 0 ; x < currentLineInfo.winningSymbolCount ; x++)
			{
				HydraSymbol symbolFromPayline = currentLineInfo.GetSymbolsInPayline().At(x);
				int symbolIndex = symbolFromPayline.GetIndex();
				if(_MSGH_SymbolPoolManager.DoesSymbolHaveAnimation(symbolIndex))
				{
					MonopolySuperGrandHotelSymbolSprite symbolAnimSprite = _MSGH_SymbolPoolManager.GetSprite(symbolIndex);
					symbolAnimSprite.Sprite.SetMidPosition(symbolFromPayline.GetMidPosition());
					symbolAnimSprite.Sprite.StartAnimation();
					_sprites_SymbolAnimOverlays.Add(symbolAnimSprite);
				}
			}
		}
	}

	/// <summary>
	/// Stops each borrowed overlay, returns it to the pool and empties the list; skipping this
	/// leaves sprites drawn and out of the pool.
	/// </summary>
	private void ClearSymbolAnimationSpriteList()
	{
		foreach(MonopolySuperGrandHotelSymbolSprite animSprite in _sprites_SymbolAnimOverlays)
		{
			animSprite.Sprite.StopAnimation();
			_MSGH_SymbolPoolManager.ReturnToPool(animSprite);
		}
		_sprites_SymbolAnimOverlays.Clear();
	}
	
	/// <summary>
	/// Sets up per-spin landing-sound data from the final symbols on the reel set. In the base game
	/// it marks which reels extend a payline's leading hotel run. In free spins it does the same
	/// for UP symbols and records the last reel, from index 2 on, where an UP run completes.
	/// </summary>
	public override void SetupPostSpinVariables()
	{
		_bShouldAnticipateTycoon = false;
		if(!IsDoingFreeSpins)
		{
			// Tycoon anticipation begins only if some payline starts with at least two hotels.
			_bShouldAnticipateTycoon = DoesAPaylineWithThisNumberOrMoreOfThisSymbolExist((int)eSYMTYPES.HOTEL , 2 , GetReelSet(0), pPaylineConfigData.GetPaylineShapes());
			_bPlayHotelLandingSounds[0] = true;
			for(int i = 1; i < 5; i++)
			{
				// Entry i is true when a payline starts with i + 1 hotels, so the sound on reel i
				// plays only while the run reaches it; for example, a run of three flags reels 0,
				// 1 and 2.
				_bPlayHotelLandingSounds[i] = DoesAPaylineWithThisNumberOrMoreOfThisSymbolExist((int)eSYMTYPES.HOTEL , i + 1, GetReelSet(0), pPaylineConfigData.GetPaylineShapes());
			}
		}
		else
		{
			_bPlayUpSymLandingSounds[0] = true;
			_iWinningUpSymbolReel = -1;
			for(int i = 1 ; i < 5 ; i++)
			{
				_bPlayUpSymLandingSounds[i] = DoesAPaylineWithThisNumberOrMoreOfThisSymbolExist((int)eSYMTYPES.UP , i + 1, GetReelSet(1), pPaylineConfigData.GetPaylineShapes());
				// Later reels overwrite earlier ones, so this keeps the highest reel where an UP
				// run of at least three completes.
				if(_bPlayUpSymLandingSounds[i] && i >= 2)
				{
					_iWinningUpSymbolReel = i;
				}
			}
		}
	}

	protected override void ResetSpinBasedVariables()
	{
		base.ResetSpinBasedVariables();
		_bHasRetriggered				= false;
	    _iNumBonusSymbolsLanded					= 0;
	    _bAnticipatingSymElevator				= false;
        _bAnticipatingSymHotel                  = false;
		_fAntiDurationPerReelElevator			= 0.0f;
        _fAntiDurationPerReelHotel              = 0.0f;
		(pSlotCelebrationManager as MonopolySuperGrandHotelSlotCelebrations).StopAllBigWinSounds();
	}

	/// <summary>
	/// Ends cycling, frees overlay sprites and, in the base game, fades out over 300 ms the first
	/// playing sample among guest, money, Mr. Money and rich couple, plus the wild sample if it
	/// plays.
	/// </summary>
	protected override void EndPaylineCycling()
	{
		base.EndPaylineCycling();
		ClearSymbolAnimationSpriteList();
		if(!IsDoingFreeSpins)
		{
            if (_assetMap_MSGH.sample_GUEST_SYM.IsPlaying())
            {
                _assetMap_MSGH.sample_GUEST_SYM.SetFadeOut(300f, _assetMap_MSGH.sample_GUEST_SYM.GetVolume(), 8);
            }
            else if (_assetMap_MSGH.sample_MONEY_SYM.IsPlaying())
            {
                _assetMap_MSGH.sample_MONEY_SYM.SetFadeOut(300f, _assetMap_MSGH.sample_MONEY_SYM.GetVolume(), 8);
            }
            else if (_assetMap_MSGH.sample_MRMONEY_SYM.IsPlaying())
            {
                _assetMap_MSGH.sample_MRMONEY_SYM.SetFadeOut(300f, _assetMap_MSGH.sample_MRMONEY_SYM.GetVolume(), 8);
            }
            else if (_assetMap_MSGH.sample_RICHCOUPLE_SYM.IsPlaying())
            {
                _assetMap_MSGH.sample_RICHCOUPLE_SYM.SetFadeOut(300f, _assetMap_MSGH.sample_RICHCOUPLE_SYM.GetVolume(), 8);
            }
            if (_assetMap_MSGH.sample_WILD_SYM.IsPlaying())
            {
                _assetMap_MSGH.sample_WILD_SYM.SetFadeOut(300f, _assetMap_MSGH.sample_WILD_SYM.GetVolume(), 8);
            }
        }
	}

	/// <summary>
	/// Queue order sets play order. In the base game a tycoon bonus (three or more hotels on a
	/// payline) comes first, then trigger, transition and free spins for three or more bonus
	/// scatters. In free spins a retrigger comes first, then trigger and elevator for a run of
	/// three UP symbols.
	/// </summary>
	protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		if(!IsDoingFreeSpins)
		{
			// This call also fills the shared winning-line field that AddTycoonBonusToQueue reads,
			// so the two must stay in this order.
			if(WillWeTriggerTycoonBonus())
			{
				AddTycoonBonusToQueue(theQueue);
			}
			if(WillTriggerFreeSpins())
			{
				AddPrePayTriggerBonusToQueue(theQueue);
				AddTransInBonusToQueue(theQueue);
				AddFreeSpinsBonusToQueue(theQueue);
			}
		}
		else
		{
			if(WillTriggerFreeSpins())
			{
				_bHasRetriggered = true;
				AddRetriggerBonusToQueue(theQueue);
			}
			// As with the tycoon check, this fills the shared line the elevator bonus uses, and
			// may add overlay sprites.
			if(WillTriggerElevatorBonus())
			{
				AddPrePayTriggerBonusToQueue(theQueue);
				AddElevatorBonusToQueue(theQueue);
			}
		}
	}
	
	/// <summary>
	/// The transition out is queued only after the final free spin (count 0) and only when that
	/// spin did not retrigger.
	/// </summary>
	protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		base.AddPostPayBonusRoundsToQueue(theQueue);
		if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !_bHasRetriggered)
		{
			AddTransOutBonusToQueue(theQueue);
		}
	}
	/// <summary>
	/// Builds the free-spins entry with ID 0 and a scatter line over every bonus symbol in view,
	/// and adds that line to the active reel set's winning lines.
	/// </summary>
	private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInfo 					= new BonusInformation();
		bonusInfo.bHideHUDItems 					= false;
		bonusInfo.bNeedsToShowPaylineInfo 			= true;
		bonusInfo.bNeedToShowTriggeredText 			= true;
		bonusInfo.eTaskType 						= BonusRoundTasks.FREE_SPINS;
		bonusInfo.iUniqueID 						= 0;
		bonusInfo.fTimeToShowTriggered 				= GetTimeToShowTriggeredForBonus(bonusInfo.iUniqueID);
		bonusInfo.fTimeToTransitionOutOf 			= GetTimeToTransitionOutOfForBonus(bonusInfo.iUniqueID);
		bonusInfo.m_bUsePayoutTaskQueue 			= true;

		SetWinningLinesForScatterBonus(bonusInfo , GetAppropriateReelSet(), (int)eSYMTYPES.BONUS); 
		GetReelSet(GetAppropriateReelSet()).AddWinningLine(bonusInfo.line); 
		AddBonusToQueue(bonusInfo, theQueue);
	}

	/// <summary>
	/// Shared defaults for the game's custom bonus entries; timing comes from the two GetTime
	/// helpers, so only the base-game prepay trigger gets a non-zero show time.
	/// </summary>
	private BonusInformation CreateNewBonus(int bonusID)
	{
		BonusInformation newBonus 				= new BonusInformation();
		newBonus.eTaskType 						= BonusRoundTasks.BONUS;
		newBonus.iUniqueID 						= bonusID;
		newBonus.fTimeToShowTriggered 			= GetTimeToShowTriggeredForBonus(newBonus.iUniqueID);
		newBonus.fTimeToTransitionOutOf 		= GetTimeToTransitionOutOfForBonus(newBonus.iUniqueID);
		newBonus.bNeedsToShowPaylineInfo 		= true;
		newBonus.m_bUsePayoutTaskQueue 			= true;
		return newBonus;
	}

	/// <summary>
	/// In the base game the trigger gets a scatter line over the bonus symbols, which also adds
	/// hidden overlay sprites that InitBonusPrePayTrigger reveals. In free spins it reuses the
	/// overlays added by the elevator check.
	/// </summary>
	private void AddPrePayTriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInfo_PrePayTrigger = CreateNewBonus((int)MonopolySuperGrandHotelConsts.BonusID.PREPAY_TRIGGER);
		if(!IsDoingFreeSpins)
		{
			SetWinningLinesForScatterBonus(bonusInfo_PrePayTrigger, GetAppropriateReelSet(), (int)eSYMTYPES.BONUS); 
		}
		AddBonusToQueue(bonusInfo_PrePayTrigger, theQueue);
	}

	private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInfo_TransIn = CreateNewBonus((int)MonopolySuperGrandHotelConsts.BonusID.TRANS_IN);
		AddBonusToQueue(bonusInfo_TransIn, theQueue);
	}

	private void AddElevatorBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{			
		// Reuses the line found by WillTriggerElevatorBonus, so the UP run is highlighted on the
		// reel set.
		BonusInformation bonusInfo_Elevator = CreateNewBonus((int)MonopolySuperGrandHotelConsts.BonusID.ELEVATOR);
		bonusInfo_Elevator.line 			= _winningLineInfo_TycoonOrElevatorBonus;
		GetReelSet(GetAppropriateReelSet()).AddWinningLine(bonusInfo_Elevator.line);
		AddBonusToQueue(bonusInfo_Elevator, theQueue);
	}

	private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInfo_Retrigger = CreateNewBonus((int)MonopolySuperGrandHotelConsts.BonusID.RETRIGGER);
		AddBonusToQueue(bonusInfo_Retrigger, theQueue);
	}

	private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInfo_TransOut = CreateNewBonus((int)MonopolySuperGrandHotelConsts.BonusID.TRANS_OUT);
		AddBonusToQueue(bonusInfo_TransOut, theQueue);
	}

	private void AddTycoonBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation bonusInfo_Tycoon   = CreateNewBonus((int)MonopolySuperGrandHotelConsts.BonusID.TYCOON);
		bonusInfo_Tycoon.line 				= _winningLineInfo_TycoonOrElevatorBonus;
		GetReelSet(GetAppropriateReelSet()).AddWinningLine(bonusInfo_Tycoon.line);
		AddBonusToQueue(bonusInfo_Tycoon, theQueue);
	}

	private bool WillWeTriggerTycoonBonus()
	{
		_winningLineInfo_TycoonOrElevatorBonus = GetWinningLinesForPaylineBonus((int)eSYMTYPES.HOTEL , 3 , GetReelSet(GetAppropriateReelSet()) , pPaylineConfigData.GetPaylineShapes());
		return _winningLineInfo_TycoonOrElevatorBonus != null;
	}
	
	private bool WillTriggerFreeSpins()
	{
		return GetNumberOfSymbols(GetAppropriateReelSet(), (int)eSYMTYPES.BONUS, true) >= 3;
	}

	private bool WillTriggerElevatorBonus()
	{
		_winningLineInfo_TycoonOrElevatorBonus = GetWinningLinesForPaylineBonus((int)eSYMTYPES.UP , 3 , GetReelSet(GetAppropriateReelSet()) , pPaylineConfigData.GetPaylineShapes());
		return _winningLineInfo_TycoonOrElevatorBonus != null;
	}

	/// <summary>
	/// Walks each payline from reel 0 and counts consecutive matches, stopping at the first other
	/// symbol. It returns true as soon as any payline reaches iRequiredCount; for example, HOTEL,
	/// HOTEL, other gives 2, which meets 2 but not 3.
	/// </summary>
	private bool DoesAPaylineWithThisNumberOrMoreOfThisSymbolExist(int iSymbolID , int iRequiredCount , HydraReelSet reelset , int[][] paylineShape)
	{
		for(int j = 0; j < paylineShape.Length; j++)
		{
			int i = 0;
			int hydraimageIndex = 0;
			int hits = 0;
			for(i = 0 ; i < paylineShape[j].Length ; i++)
			{
				hydraimageIndex = reelset.GetSymbolImageIndex(i, paylineShape[j][i]);
				if(hydraimageIndex == iSymbolID){
					hits++;
				} else {
					break;
				}
				if(hits >= iRequiredCount)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Starts the bonus at the front of the current stack by its ID; IDs not listed here start
	/// nothing.
	/// </summary>
	public override void InitBonus()
	{
		if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.TYCOON)
		{
			InitBonusTycoon();
		}
		else if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.TRANS_IN)
		{
			InitBonusTransIn();
		}
		else if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.ELEVATOR)
		{
			InitBonusElevator();
		}
		else if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.RETRIGGER)
		{
			InitBonusRetrigger();
		}
		else if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.TRANS_OUT)
		{
			InitBonusTransOut();
		}
		else if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.PREPAY_TRIGGER)
		{
			InitBonusPrePayTrigger();
		}
	}
	
	
	
	/// <summary>
	/// Game layers update first, then the current bonus's own update, which calls CheckPayoutStatus
	/// when that bonus is done.
	/// </summary>
	public override void UpdateBonus()
	{
		UpdateGameLayers();
		if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.TYCOON)
		{
			UpdateBonusTycoon();
		}
		else if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.TRANS_IN)
		{
			UpdateBonusTransIn();
		}
		else if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.ELEVATOR)
		{
			UpdateBonusElevator();
		}
		else if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.RETRIGGER)
		{
			UpdateBonusRetrigger();
		}
		else if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.TRANS_OUT)
		{
			UpdateBonusTransOut();
		}
		else if(GetCurrentBonusID() == (int)MonopolySuperGrandHotelConsts.BonusID.PREPAY_TRIGGER)
		{
			UpdateBonusPrePayTrigger();
		}
	}

	private void InitBonusTycoon()
	{
		SlotEventDispatcher.Broadcast(new SlotEventSetDashText( "BONUS!" ));
		// The hotel positions passed in are those of the line the tycoon queue entry took from
		// GetWinningLinesForPaylineBonus.
		_MSGH_TycoonBonus.InitBonus(m_iBetPerLine , (mathModel as MonopolySuperGrandHotelMathModel).GetTycoonHotelGuestsList() , m_CurrentBonusStack.At(0).line.symbolsOfInterest);
	}
	
	private void UpdateBonusTycoon()
	{
		_MSGH_TycoonBonus.UpdateBonus();
		if(_MSGH_TycoonBonus.IsFinished())
		{
			// The bonus total must be read before DeInit releases the bonus.
			m_i64BonusWinAmount = _MSGH_TycoonBonus.TotalWinAmount;
			_MSGH_TycoonBonus.DeInit();
			CheckPayoutStatus();
		}
	}
	
	/// <summary>
	/// Builds a timeline from now. The hidden overlays are faded in and animated, then a
	/// bonus-symbol trigger adds the elevator sample and a random follow-up line, while an UP
	/// trigger adds the overlay animation length. A trailing dummy action marks the end. With
	/// insta-spins nothing is queued.
	/// </summary>
	private void InitBonusPrePayTrigger()
	{
		float fAnimDuration = PhantomUtil.PhantomGetTimeMS();
		if(!bInstaSpinsEnabled)
		{
			foreach(MonopolySuperGrandHotelSymbolSprite symAnimSprite in _sprites_SymbolAnimOverlays)
			{
				symAnimSprite.Sprite.SetFadeLevel(1f);
				symAnimSprite.Sprite.StartAnimation();
			}

			if(_sprites_SymbolAnimOverlays.Count > 0 )
			{
				// Symbol 10 is the bonus/scatter symbol set up in InitSymbolLists; the first
				// overlay decides which trigger sequence plays.
				if(_sprites_SymbolAnimOverlays[0].SymbolID == 10)
				{
					_assetMap_MSGH.sample_ELAV_SYM.Play();
					int iRandomEB = UnityEngine.Random.Range(0 , _assetMap_MSGH.samples_EB_FREESPINS.Length);
					fAnimDuration += _assetMap_MSGH.sample_ELAV_SYM.GetSampleLength();
					// The follow-up line is queued to start as the elevator sample ends, and its
					// own length is added to the total.
					_sprite_DummyTimer.QueuePlaySound(fAnimDuration , _assetMap_MSGH.samples_EB_FREESPINS[iRandomEB]);
					fAnimDuration += _assetMap_MSGH.samples_EB_FREESPINS[iRandomEB].GetSampleLength();
				}
				else if(_sprites_SymbolAnimOverlays[0].SymbolID == (int)eSYMTYPES.UP)
				{
					_assetMap_MSGH.sample_ELEVBONUS_TRIG_ANIM.Play();
					fAnimDuration += _sprites_SymbolAnimOverlays[0].Sprite.GetAEComp().GetAnimationDuration();
				}
			}
		}

		if(!IsDoingFreeSpins)
		{
			SlotEventDispatcher.Broadcast(new SlotEventSetDashText( "BONUS!" ));
		}

		if(!bInstaSpinsEnabled)
		{
			_sprite_DummyTimer.QueueDummyAction(fAnimDuration , 0f);
		}
	}

	/// <summary>
	/// Waits for the dummy timeline, then clears the base payline drawing, returns all overlays to
	/// the pool and finishes the bonus.
	/// </summary>
	private void UpdateBonusPrePayTrigger()
	{
		if(_sprite_DummyTimer.ActionsComplete())
		{
			if(!IsDoingFreeSpins)
			{
				GetReelSet(0).GetPaylineRenderer().Reset();
			}

			ClearSymbolAnimationSpriteList();
			CheckPayoutStatus();
		}
	}

	/// <summary>
	/// Loads the pick-em prizes, resets it and schedules the slide down after 1000 ms (0 with
	/// insta-spins). Symbols are kept to visible rows while reel sets overlap.
	/// </summary>
	private void InitBonusTransIn()
	{
		(_FSElevator_Pickem.PickemMediaController as MonopolySuperGrandHotelMCElevatorButtons).SetupMath((mathModel as MonopolySuperGrandHotelMathModel).GetFreeSpinsPickemPrizeList());
		_FSElevator_Pickem.ResetState();
		_iTimerID_ReelMover = HydraTime.StartTimer(bInstaSpinsEnabled ? 0 : 1000 , false , _iTimerID_ReelMover,  MoveReelsDown);
		ConstrainSymbolRenderingToVisibleRows(true);
	}

	/// <summary>
	/// When the pick-em ends, its awarded spin count is stored for TriggerFreeSpins before the
	/// controller and pick-em are torn down. Free-spin music then starts with a 200 ms fade-in.
	/// </summary>
	private void UpdateBonusTransIn()
	{
		_FSElevator_Pickem.UpdateBonus();
		if(_FSElevator_Pickem.IsFinished())
		{
			_iNumOfFreeSpinsAwarded = (_FSElevator_Pickem.PickemMediaController as MonopolySuperGrandHotelMCElevatorButtons).iNumFreeSpinsAwarded;
			(_FSElevator_Pickem.PickemMediaController as MonopolySuperGrandHotelMCElevatorButtons).DeInit();
			_FSElevator_Pickem.DeInit();
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(200);
			pSlotCelebrationManager.StartFreeSpinMusic();
			ConstrainSymbolRenderingToVisibleRows(false);
			CheckPayoutStatus();
		}
	}

	/// <summary>
	/// Elevator prizes are loaded for the current bet per line before the feature starts.
	/// </summary>
	private void InitBonusElevator()
	{
		(_FSElevator_Feature as MonopolySuperGrandHotelFeatureHotel).SetupMath(m_iBetPerLine ,  (mathModel as MonopolySuperGrandHotelMathModel).GetElevatorBonusPrizeList(0));
		_FSElevator_Feature.InitBonus();
	}

	private void UpdateBonusElevator()
	{
		_FSElevator_Feature.UpdateBonus();
		if(_FSElevator_Feature.IsFinished())
		{
			m_i64BonusWinAmount = _FSElevator_Feature.lWinAmount;
			_FSElevator_Feature.DeInit();
			CheckPayoutStatus();
		}
	}

	/// <summary>
	/// Plays the retrigger sound and a random voice line, queues the more-spins callout after it,
	/// and swaps the free-spin banner for the more-spins animation. Only the layer for the award
	/// count is shown, and the banner comes back after the animation. The dummy action marks when
	/// UpdateBonusRetrigger may add the spins.
	/// </summary>
	private void InitBonusRetrigger()
	{
		float fAnimDuration = PhantomUtil.PhantomGetTimeMS();
		float fRetriggerBonusTransDuration = 100;
		if(!bInstaSpinsEnabled)
		{
			_assetMap_MSGH.sample_RE_TRIGGER.Play();
			int iRandomIndex = UnityEngine.Random.Range( 0 , _assetMap_MSGH.samples_EB_YOUVEDONEIT.Length);
			_assetMap_MSGH.samples_EB_YOUVEDONEIT[iRandomIndex].Play();
			_sprite_InfoText_MoreSpins.QueuePlaySound(fAnimDuration + _assetMap_MSGH.samples_EB_YOUVEDONEIT[iRandomIndex].GetSampleLength() , _assetMap_MSGH.samples_EB_MORE_FREE_SPINS[GetEnumFromNumberFreeSpins(_iNumOfFreeSpinsAwarded)]);
			_sprite_InfoText_FreeSpinBonus.QueueFade(fAnimDuration , 1f , 0f , fRetriggerBonusTransDuration);
			fAnimDuration += fRetriggerBonusTransDuration;
			// Layers 11 to 15 each hold one award count; all but the matching one are disabled.
			for(int i = 11 ; i <= 15 ; i++)
			{
				if(i == GetRetriggerAwardCountLayer(_iNumOfFreeSpinsAwarded))
				{
					_sprite_InfoText_MoreSpins.GetAEComp().SetLayerDisabled(i, false);
				}
				else
				{
					_sprite_InfoText_MoreSpins.GetAEComp().SetLayerDisabled(i , true);
				}
			}
			_sprite_InfoText_MoreSpins.QueueFade(fAnimDuration , 0f , 1f , 0f);
			_sprite_InfoText_MoreSpins.QueueStartAnimation(fAnimDuration);
			_sprite_InfoText_MoreSpinsParticle.QueueStartAnimation(fAnimDuration);
			// The sparkle is started twice, the second time 1200 ms into the callout.
			_sprite_InfoText_MoreSpinsParticle.QueueStartAnimation(fAnimDuration + 1200);
			fAnimDuration += _sprite_InfoText_MoreSpins.GetAEComp().GetAnimationDuration();
			_sprite_InfoText_MoreSpins.QueueFade(fAnimDuration , 1f , 0f , 0f);
			_sprite_InfoText_FreeSpinBonus.QueueFade(fAnimDuration , 0f , 1f , fRetriggerBonusTransDuration);
			_sprite_DummyTimer.QueueDummyAction(fAnimDuration , 0);
		}
	}

	/// <summary>
	/// Maps the awarded count to its banner layer: 6 gives 15, 7 gives 14, through 10 giving 11.
	/// Any other count returns 0, which matches none of layers 11 to 15, so all stay disabled.
	/// </summary>
	private int GetRetriggerAwardCountLayer(int iNumFSAwarded)
	{
		int iLayerToEnable = 0;
		switch(iNumFSAwarded)
		{
		case(6):
			iLayerToEnable = 15;
			break;
		case(7):
			iLayerToEnable = 14;
			break;
		case(8):
			iLayerToEnable = 13;
			break;
		case(9):
			iLayerToEnable = 12;
			break;
		case(10):
			iLayerToEnable = 11;
			break;
		}
		return iLayerToEnable;
	}

	private void UpdateBonusRetrigger()
	{
		if(_sprite_DummyTimer.ActionsComplete())
		{
			// Adds the originally picked count again, so each retrigger awards as many spins as
			// the first pick.
			AdjustNumberOfFreeSpins(_iNumOfFreeSpinsAwarded, true); 
			CheckPayoutStatus();
		}
	}

	/// <summary>
	/// Ends payline cycling, stops free-spin music and plays the end sound with a random voice,
	/// followed by a second random line. The gate closes, the free-spin total is shown for 3000 ms,
	/// then a timer reopens the gate. With gate length G, the gate opens at now + G + 3000 and the
	/// dummy action ends at now + 2G + 3000. The slide up is scheduled after 1000 ms either way.
	/// </summary>
	private void InitBonusTransOut()
	{
		float fAnimDuration = PhantomUtil.PhantomGetTimeMS();
		EndPaylineCycling();
		if(!bInstaSpinsEnabled)
		{
			pSlotCelebrationManager.StopFreeSpinMusic(0);
			_assetMap_MSGH.sample_FREESPIN_END.Play();
			int iRandomIndex = UnityEngine.Random.Range( 0, _assetMap_MSGH.samples_EB_WHATARIDE.Length);
			_assetMap_MSGH.samples_EB_WHATARIDE[iRandomIndex].Play();
			_sprite_DummyTimer.QueuePlaySound(fAnimDuration + _assetMap_MSGH.samples_EB_WHATARIDE[iRandomIndex].GetSampleLength() , _assetMap_MSGH.samples_EB_SEEYASOON[UnityEngine.Random.Range( 0, _assetMap_MSGH.samples_EB_SEEYASOON.Length )]);

			_sprite_FS_TallyElevatorGate.SetFadeLevel(1f);
			_sprite_FS_TallyElevatorGate.StartAnimation();
			fAnimDuration += _sprite_FS_TallyElevatorGate.GetAEComp().GetAnimationDuration();

			// The amount shows decimal places only for bets per line under 100, and the comma flag
			// is set for bets of 100 or more.
			_sprite_FS_TallyCount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount , true , m_iBetPerLine >= 100 ? true : false , m_iBetPerLine < 100 ? true : false, 0, ShowAsCash));
			_sprite_FS_TallyCount.QueueFade(fAnimDuration , 1f , 0f);
			_sprite_FS_TallyHeaderText.QueueFade(fAnimDuration , 1f , 0f);
			fAnimDuration += _FS_TALLY;
			_sprite_FS_TallyCount.QueueFade(fAnimDuration , 1f , 0f , 0);
			_sprite_FS_TallyHeaderText.QueueFade(fAnimDuration , 1f , 0f , 0);

			// StartTimer takes a delay, so the absolute target time is converted back to an offset
			// from now.
			_iTimerID_OpenFSGate = HydraTime.StartTimer(fAnimDuration - PhantomUtil.PhantomGetTimeMS() , false , _iTimerID_OpenFSGate , OpenFSTallyGate);
			fAnimDuration += _sprite_FS_TallyElevatorGate.GetAEComp().GetAnimationDuration();
			_sprite_DummyTimer.QueueDummyAction(fAnimDuration , 0f);
		}
		_iTimerID_ReelMover = HydraTime.StartTimer(bInstaSpinsEnabled ? 0 : 1000 , false , _iTimerID_ReelMover,  MoveReelsUp);
		ConstrainSymbolRenderingToVisibleRows(true);
	}

	/// <summary>
	/// Once the timeline ends it lifts the row constraint and flips the gate playback back.
	/// OpenFSTallyGate had reversed it, so this leaves the gate ready to close again next time.
	/// </summary>
	private void UpdateBonusTransOut()
	{
		if(_sprite_DummyTimer.ActionsComplete())
		{
			ConstrainSymbolRenderingToVisibleRows(false);
			_sprite_FS_TallyElevatorGate.GetAEComp().FlipPlayback();

			CheckPayoutStatus();
		}
	}

	/// <summary>
	/// Plays the gate in reverse so it reopens, then queues a fade at the end of that animation.
	/// </summary>
	private void OpenFSTallyGate()
	{
		float fGateAnimDuration = PhantomUtil.PhantomGetTimeMS() + _sprite_FS_TallyElevatorGate.GetAEComp().GetAnimationDuration();
		_assetMap_MSGH.sample_FSPIN_TRANS_END.Play();
		_sprite_FS_TallyElevatorGate.GetAEComp().FlipPlayback();
		_sprite_FS_TallyElevatorGate.StartAnimation();
		_sprite_FS_TallyElevatorGate.QueueFade(fGateAnimDuration, _FLOAT1, _FLOAT0, _FLOAT0);
	}

	public override void TriggerFreeSpins()
	{
		base.TriggerFreeSpins();
		// Replaces the base count with the number won in the pick-em, and disables the infotext
		// until MoveReelsUp turns it back on.
		SetNumberOfFreeSpins(_iNumOfFreeSpinsAwarded);
		(pInfotextManager as MonopolySuperGrandHotelInfoText).Disabled = true;
	}

	/// <summary>
	/// Each mode hides the other reel set; MoveReelsDown and MoveReelsUp re-enable the incoming set
	/// before sliding.
	/// </summary>
	public override void CalibrateFreeSpins()
	{
		ToggleReelSet(0, false);
	}

	public override void CalibrateNormalSpins()
	{
		ToggleReelSet(1, false);
	}

	protected override float GetTransitionOutOfFreeSpinsFadeDuration()
	{
		return _FLOAT0;
	}

	protected override float GetTransitionOutOfFreeSpinModeDuration()
	{
		return 10f;
	}

	/// <summary>
	/// Returns the callout index for 6 to 10 spins and 0 for any other count.
	/// </summary>
	private int GetEnumFromNumberFreeSpins(int numFreeSpins)
	{
		int iEnumflag = 0;
		switch(numFreeSpins)
		{
		case (6):
			iEnumflag = (int)MonopolySuperGrandHotelConsts.eFreeSpinsTextToDisplay._6;
			break;
		case (7):
			iEnumflag = (int)MonopolySuperGrandHotelConsts.eFreeSpinsTextToDisplay._7;
			break;
		case (8):
			iEnumflag = (int)MonopolySuperGrandHotelConsts.eFreeSpinsTextToDisplay._8;
			break;
		case (9):
			iEnumflag = (int)MonopolySuperGrandHotelConsts.eFreeSpinsTextToDisplay._9;
			break;
		case (10):
			iEnumflag = (int)MonopolySuperGrandHotelConsts.eFreeSpinsTextToDisplay._10;
			break;
		}
		return iEnumflag;
	}

	/// <summary>
	/// Enables and shuffles the free-spin reels, then slides both reel sets, both plates, the
	/// banner and the infotext together over 2000 ms. The base plate moves off below while the free
	/// plate comes down to centre.
	/// </summary>
	private void MoveReelsDown()
	{
		float fAnimTime = PhantomUtil.PhantomGetTimeMS();
		ToggleReelSet(1 ,true);
		pListReelSets[1].RandomizeReels();
		MoveReels(true);
		spriteReelPlate.QueueMoveFromCurrentPosition		(fAnimTime , _CENTERBOT , _FS_REEL_MOVE);
		spriteFreeSpinReelPlate.SetFadeLevel(1f);
		spriteFreeSpinReelPlate.QueueMoveFromCurrentPosition(fAnimTime , _CENTER , _FS_REEL_MOVE);
		_sprite_InfoText_FreeSpinBonus.SetFadeLevel(1f);
		_sprite_InfoText_FreeSpinBonus.QueueMoveFromCurrentPosition(fAnimTime , _CENTER , _FS_REEL_MOVE);
		(pInfotextManager as MonopolySuperGrandHotelInfoText).QueueMove(fAnimTime , _CENTER , _CENTERBOT , _FS_REEL_MOVE);
	}
	
	/// <summary>
	/// Reverse of MoveReelsDown: ends free payline cycling, clears the base payline drawing and
	/// shows the base reels before sliding. The free plate and banner move back to CENTERTOP and
	/// then fade over a further 2000 ms.
	/// </summary>
	private void MoveReelsUp()
	{
		float fAnimTime = PhantomUtil.PhantomGetTimeMS();
		pListReelSets[1].EndPaylineCycle();
		pListReelSets[0].GetPaylineRenderer().Reset();
		ToggleReelSet(0 ,true);
		MoveReels(false);
		spriteReelPlate.SetFadeLevel(1f);
		spriteReelPlate.QueueMoveFromCurrentPosition(fAnimTime , _CENTER , _FS_REEL_MOVE);
		spriteFreeSpinReelPlate.QueueMoveFromCurrentPosition(fAnimTime , _CENTERTOP , _FS_REEL_MOVE);
		spriteFreeSpinReelPlate.QueueFade(fAnimTime + _FS_REEL_MOVE , 1f , _FLOAT0 , _FS_REEL_MOVE);
		_sprite_InfoText_FreeSpinBonus.QueueMoveFromCurrentPosition(fAnimTime , _CENTERTOP , _FS_REEL_MOVE);
		_sprite_InfoText_FreeSpinBonus.QueueFade(fAnimTime + _FS_REEL_MOVE , 1f , _FLOAT0 , _FS_REEL_MOVE);
		(pInfotextManager as MonopolySuperGrandHotelInfoText).Disabled = false;
		(pInfotextManager as MonopolySuperGrandHotelInfoText).QueueMove(fAnimTime , _CENTERBOT , _CENTER , _FS_REEL_MOVE);
	}
	
	/// <summary>
	/// Builds start and end rects for five reels: the normal rect, one unit below it for the base
	/// set and one unit above it for the free set. Moving down slides base from normal to below and
	/// free from above to normal; moving up reverses both.
	/// </summary>
	private void MoveReels(bool moveDown)
	{
		List<PhantomRect> rectList_fromMain = new List<PhantomRect>();
		List<PhantomRect> rectList_toMain = new List<PhantomRect>();
		List<PhantomRect> rectList_fromFree = new List<PhantomRect>();
		List<PhantomRect> rectList_toFree = new List<PhantomRect>();
		for(int i = 0; i < 5;i++)
		{
			rectList_fromMain.Add(GetRectForReel(i));
			// The free set's normal rects are the same list as the base start rects, not a copy.
			rectList_toFree = rectList_fromMain;
			
			// Cloned so the y shift does not change the rect the asset map returned.
			PhantomRect pr1 = GetRectForReel(i).Clone();
			pr1.y++;
			rectList_toMain.Add(pr1);
			
			pr1 = GetRectForReel(i).Clone();
			pr1.y--;
			rectList_fromFree.Add(pr1);
		}
		ReelsetMover reelsetMover_MAIN = new ReelsetMover(pListReelSets[0] , (moveDown) ? rectList_fromMain : rectList_toMain, (moveDown) ? rectList_toMain : rectList_fromMain);
		ReelsetMover reelsetMover_FREE = new ReelsetMover(pListReelSets[1] , (moveDown) ? rectList_fromFree : rectList_toFree, (moveDown) ? rectList_toFree : rectList_fromFree);
		_reelsetMoverList.AddMover(reelsetMover_MAIN);
		_reelsetMoverList.AddMover(reelsetMover_FREE);
		
		reelsetMover_MAIN.Start(PhantomUtil.PhantomGetTimeMS() , _FS_REEL_MOVE);
		reelsetMover_FREE.Start(PhantomUtil.PhantomGetTimeMS() , _FS_REEL_MOVE);
	}

	/// <summary>
	/// Applies the same setting to every reel of both reel sets, which are always indexes 0 and 1.
	/// </summary>
	private void ConstrainSymbolRenderingToVisibleRows(bool bShouldConstrain)
	{
		for(int setcount = 0 ; setcount < 2 ; setcount++)
		{
			for(int reelCount = 0 ; reelCount < GetReelSet(setcount).GetNumberOfReels() ; reelCount++)
			{
				GetReelSet(setcount).GetReel(reelCount).ConstrainRendering = bShouldConstrain;
			}
		}
	}

	/// <summary>
	/// Reels 0 to 4 take coordinate rects 8 to 12; any other ID gets an empty rect.
	/// </summary>
	private PhantomRect GetRectForReel(int iReelID)
	{
		PhantomRect reel;
		reel = new PhantomRect();
		switch(iReelID)
		{
		case(0):
			reel = _assetMap_MSGH.Coords.GetRect(8);
			break;
		case(1):
			reel = _assetMap_MSGH.Coords.GetRect(9);
			break;
		case(2):
			reel = _assetMap_MSGH.Coords.GetRect(10);
			break;
		case(3):
			reel = _assetMap_MSGH.Coords.GetRect(11);
			break;
		case(4):
			reel = _assetMap_MSGH.Coords.GetRect(12);
			break;
		}
		return reel;
	}
	
	/// <summary>
	/// Shifts the reel's rect one unit up in y, the free set's start position before MoveReelsDown.
	/// </summary>
	private PhantomRect GetStartingRectForFreeSpinsReel(int iReelID)
	{
		PhantomRect reel = GetRectForReel(iReelID);
		reel.y--;
		return reel;
	}

	/// <summary>
	/// Maps the current mode to its reel-set index: 1 during free spins, 0 otherwise.
	/// </summary>
	protected virtual int GetAppropriateReelSet()
	{
		if(IsDoingFreeSpins)
		{
			return 1;
		}
		return 0;
	}

	private float GetTimeToShowTriggeredForBonus(int iBonusID)
	{
		// Only the base-game prepay trigger waits 100; every other bonus shows for 0.
		if(iBonusID == (int)MonopolySuperGrandHotelConsts.BonusID.PREPAY_TRIGGER && !IsDoingFreeSpins)
		{
			return 100f;
		}
		return 0f;
	}
	
	private float GetTimeToTransitionOutOfForBonus(int iBonusID)
	{
		return 0f;
	}

	/// <summary>
	/// Builds a bonus-type line from every visible position (rows 1 to the reel's visible count)
	/// that shows iSymbolID. For animated symbols it also borrows one hidden overlay per position,
	/// which InitBonusPrePayTrigger later fades in. The last match becomes the line's winning
	/// symbol.
	/// </summary>
	private void SetWinningLinesForScatterBonus(BonusInformation pBonusInfo , int iSetIDToQuery , int iSymbolID)
	{
		PhantomArrayList<HydraSymbol> pListWinningSymbols 		= new PhantomArrayList<HydraSymbol>();
		HydraSymbol pHydraSym 									= null;
		int iSetID 												= iSetIDToQuery;
		int i, j												= 0;
		WinningLineInfo pWli 									= new WinningLineInfo();
		pWli.winningLineType 									= WinningLineTypes.BONUS;
		pWli.payboxColor 										= GetBonusPayboxColor();
		
		for(j = 0; j < pListReelSets[iSetID].GetNumberOfReels(); j++)
		{
			for(i = 1; i < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(j) + 1; i++)
			{
				pHydraSym = pListReelSets[iSetID].GetHydraSymbolImage(j , i);
				if(pHydraSym.GetIndex() == iSymbolID)
				{
					pWli.AddSymbolOfInterest(j , i);
					pWli.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(j , i));
					pWli.SetWinningHydraSymbol(pHydraSym);
					pListWinningSymbols.Add(pHydraSym);
					
					if(_MSGH_SymbolPoolManager.DoesSymbolHaveAnimation(iSymbolID))
					{
						MonopolySuperGrandHotelSymbolSprite symbolAnimSprite = _MSGH_SymbolPoolManager.GetSprite(iSymbolID);
						symbolAnimSprite.Sprite.SetMidPosition(pHydraSym.GetMidPosition());
						symbolAnimSprite.Sprite.SetFadeLevel(0f);
						_sprites_SymbolAnimOverlays.Add(symbolAnimSprite);
					}
				}
			}
		}
		
		pWli.winningSymbolCount = pListWinningSymbols.Size();
		pWli.SetSymbolsInPayline(pListWinningSymbols);
		pBonusInfo.line = pWli;
	}
	
	/// <summary>
	/// Returns the first payline, in config order, whose leading run of iSymbolID from reel 0
	/// reaches iRequiredCount, or null. After the run ends a short line is dropped at once, while a
	/// long one keeps collecting all its symbols. A hit also borrows one hidden overlay per
	/// matching symbol, positioned over it.
	/// </summary>
	private WinningLineInfo GetWinningLinesForPaylineBonus(int iSymbolID , int iRequiredCount ,  HydraReelSet reelset , int[][] paylineShape)
	{
		WinningLineInfo winningLine = null;
		PhantomArrayList<HydraSymbol> pSymbolsInPayline 	= new PhantomArrayList<HydraSymbol>();
		PhantomArrayList<SlotSymbolPosition> pListOfInterest = new PhantomArrayList<SlotSymbolPosition>();
		HydraSymbol pHydraSym = null;
		int j = 0;
		int i = 0;
		int hitCount = 0;
		bool isDone = false;
		for(j = 0; j < paylineShape.Length; j++)
		{
			pSymbolsInPayline.Clear();
			pListOfInterest.Clear();
			hitCount = 0;
			isDone = false;
			for(i = 0; i < paylineShape[j].Length; i ++)
			{
				pHydraSym = reelset.GetHydraSymbolImage(i , paylineShape[j][i]);
				pSymbolsInPayline.Add(pHydraSym);
				
				// isDone keeps later matches after a gap out of the count; for example, UP, UP,
				// other, UP counts 2, not 3.
				if(pHydraSym.GetIndex() == iSymbolID && !isDone)
				{
					pListOfInterest.Add(new SlotSymbolPosition(i , paylineShape[j][i]));
					hitCount++;
				}
				else
				{
					isDone = true;
					if(hitCount < iRequiredCount)
					{
						break;
					}
				}
			}
			if(hitCount >= iRequiredCount)
			{
				winningLine = new WinningLineInfo();
				winningLine.SetSymbolsInPayline(pSymbolsInPayline);
				winningLine.symbolsOfInterest = pListOfInterest;
				winningLine.AddWinningSymbol(iSymbolID);
				// The first payline symbol is part of the run, so it stands as the winning symbol.
				winningLine.SetWinningHydraSymbol(pSymbolsInPayline.At(0));
				winningLine.winningSymbolCount = hitCount;
				winningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
				winningLine.payboxColor = GetBonusPayboxColor();
				winningLine.paylineIndex = j;
				if(_MSGH_SymbolPoolManager.DoesSymbolHaveAnimation(iSymbolID))
				{
					for(int x = 0 ; x < hitCount ; x++ )
					{
						MonopolySuperGrandHotelSymbolSprite symbolAnimSprite = _MSGH_SymbolPoolManager.GetSprite(iSymbolID);
						symbolAnimSprite.Sprite.SetMidPosition(pSymbolsInPayline.At(x).GetMidPosition());
						symbolAnimSprite.Sprite.SetFadeLevel(0f);
						_sprites_SymbolAnimOverlays.Add(symbolAnimSprite);
					}
				}
				break;
			}
		}
		return winningLine;
	}
	
	/// <summary>
	/// Advances every timed object each frame: dummy timeline, reel movers (finished ones are
	/// removed), banners, overlays, bonus objects and free-spin tally sprites. The more-spins
	/// sprites and the elevator feature only update during free spins.
	/// </summary>
	public override void UpdateGameObjects()
	{
		base.UpdateGameObjects();
		_sprite_DummyTimer.Update();
		_reelsetMoverList.Update();
		_reelsetMoverList.RemoveFinishedMoves();
		_sprite_InfoText_FreeSpinBonus.Update();
		if(IsDoingFreeSpins)
		{
			_sprite_InfoText_MoreSpins.Update();		
			_sprite_InfoText_MoreSpinsParticle.Update();
		}
		foreach(MonopolySuperGrandHotelSymbolSprite symAnimSprite in _sprites_SymbolAnimOverlays)
		{
			symAnimSprite.Sprite.Update();
		}
		_MSGH_TycoonBonus.Update();
		if(_FSElevator_Pickem != null)
		{
			_FSElevator_Pickem.Update();
		}
		if(_FSElevator_Feature != null && IsDoingFreeSpins)
		{
			_FSElevator_Feature.Update();
		}
		_sprite_FS_TallyElevatorGate.Update();
		_sprite_FS_TallyHeaderText.Update();
		_sprite_FS_TallyCount.Update();
	}

	public override void RenderBonusRound()
	{
		RenderGameLayers();
	}
	
	/// <summary>
	/// Overlays draw in the symbol layer, so hidden ones (fade 0) still take part but do not show.
	/// </summary>
	public override void RenderSymbolOverlayLayer()
	{
		foreach(MonopolySuperGrandHotelSymbolSprite symAnimSprite in _sprites_SymbolAnimOverlays)
		{
			symAnimSprite.Sprite.Draw();
		}
	}

	public override void RenderGameLogoAndInfoBanners()
	{
		base.RenderGameLogoAndInfoBanners();
		_sprite_InfoText_FreeSpinBonus.Draw();
		if(IsDoingFreeSpins)
		{
			_sprite_InfoText_MoreSpins.Draw();
			_sprite_InfoText_MoreSpinsParticle.Draw();
		}
	}
	
	public override void RenderGameOverlay()
	{
		_MSGH_TycoonBonus.Draw();
		if(_FSElevator_Pickem != null)
		{
			_FSElevator_Pickem.Draw();
		}
		if(_FSElevator_Feature != null && IsDoingFreeSpins)
		{
			_FSElevator_Feature.Draw();
		}
		_sprite_FS_TallyElevatorGate.Draw();
		_sprite_FS_TallyHeaderText.Draw();
		_sprite_FS_TallyCount.Draw();
	}
	
	/// <summary>
	/// Presets the free-spin cheat to land bonus symbols on reels 1 to 3, which is three scatters
	/// and enough for WillTriggerFreeSpins. It then adds toggle buttons whose IDs are kept for
	/// later label and colour updates. It also adds two pick-em windows: guests (index 0) and five
	/// property picks (index 1).
	/// </summary>
	protected override void InitCheatWindow()
	{
		base.InitCheatWindow();
		int[][][] preSetReelStops = HydraUtil.CreateActiveReelStops(3 , 5);
		iPickableProperties = (mathModel as MonopolySuperGrandHotelMathModel).GetListOfPickableProperties();
		preSetReelStops[0][0][0] = 0;
		
		preSetReelStops[0][1][0] = GetRandomReelStopForSymbol(1 , (int)eSYMTYPES.BONUS);
		preSetReelStops[0][2][0] = GetRandomReelStopForSymbol(2 , (int)eSYMTYPES.BONUS);
		preSetReelStops[0][3][0] = GetRandomReelStopForSymbol(3 , (int)eSYMTYPES.BONUS);
		preSetReelStops[0][4][0] = 0;
		
		pCheatWindow.ActivateFreeSpinCheat(preSetReelStops);
		pCheatWindow.AddCustomCheat("Kill Free Spins" , new HydraPhantomButton.HandleButtonEvent(Cheat_KillFreeSpins), true);
		pCheatWindow.AddCustomCheat("Kill Bankroll" , new HydraPhantomButton.HandleButtonEvent(CheatKillBankRoll), true);
		pCheatWindow.AddCustomCheat("Trigger Tycoon" , new HydraPhantomButton.HandleButtonEvent(CheatTriggerTycoon), false);
		pCheatWindow.AddCustomCheat("Kill Tycoon" , new HydraPhantomButton.HandleButtonEvent(CheatKillTycoon), true);
		pCheatWindow.AddCustomCheat("Trigger BigWin" , new HydraPhantomButton.HandleButtonEvent(CheatTriggerBigWin), true);
		pCheatWindow.AddCustomCheat("Force Crazy Train" , new HydraPhantomButton.HandleButtonEvent(CheatCrazyTrain) , true);
		iCheatButtonCrazyTrainID = pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.SetCheatTextColor(iCheatButtonCrazyTrainID , false);
		pCheatWindow.AddCustomCheat("Cheat Elevator Floor" , new HydraPhantomButton.HandleButtonEvent(CheatElevatorFloor) , true);
		iCheatButtonElevatorFloorID = pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.SetCheatTextColor(iCheatButtonElevatorFloorID , false);
		pCheatWindow.AddCustomCheat("Cheat Elevator Room" , new HydraPhantomButton.HandleButtonEvent(CheatElevatorRoom) , true);
		iCheatButtonElevatorRoomID = pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.SetCheatTextColor(iCheatButtonElevatorRoomID , false);
		pCheatWindow.AddCustomCheat("Cheat Community Chest" , new HydraPhantomButton.HandleButtonEvent(CheatCommunityChest) , true);
		iCheatButtonCommunityChestPickID = pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.SetCheatTextColor(iCheatButtonCommunityChestPickID , false);
		pCheatWindow.AddCustomCheat("Cheat Chance Pick" , new HydraPhantomButton.HandleButtonEvent(CheatChancePick) , true);
		iCheatButtonChancePropertyPickID = pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.SetCheatTextColor(iCheatButtonChancePropertyPickID , false);

		pCheatWindow.AddCustomCheat("Cheat Chance Multiplier" , new HydraPhantomButton.HandleButtonEvent(CheatChanceMultiplier) , true);
		iCheatButtonChanceMultiplierPickID = pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.SetCheatTextColor(iCheatButtonChanceMultiplierPickID , false);

		pCheatWindow.AddPickemCheatWindow();
		pCheatWindow.AddPickemCheatButton("Add Guest" , new HydraPhantomButton.HandleButtonEvent(CheatAddGuest) , 0 , false);
		pCheatWindow.AddPickemCheatButton("Remove Guest" , new HydraPhantomButton.HandleButtonEvent(CheatRemoveGuest) , 0 , false);
		
		pCheatWindow.AddPickemCheatWindow();
		for(int i = 0 ; i < 5 ; i ++)
		{
			pCheatWindow.AddPickemCheatButton("Cheat Property Pick " + i , new HydraPhantomButton.HandleButtonEvent(CheatPropertyPick) , 1 , false);
			// Each property-pick button starts unset (-1); the list index matches the button's
			// event ID.
			iCheatPropertyPicks.Add(-1);
			
		}
		pCheatWindow.AddPickemCheatButton("Next" , new HydraPhantomButton.HandleButtonEvent(CheatNextWindow) , -1 , true);
		pCheatWindow.AddPickemCheatButton("Submit List" , new HydraPhantomButton.HandleButtonEvent(CheatSubmitList) , -1 , true);
	}

	/// <summary>
	/// Cycles the chance property cheat through owned-property indexes 0 to 4 and back to -1 (off).
	/// Starting from the default 0, the first press selects 1.
	/// </summary>
	private void CheatChancePick(ButtonEvent e)
	{
		iCheatChancePropertyIndex ++;
		if(iCheatChancePropertyIndex == 5)
		{
			iCheatChancePropertyIndex = -1;
			(mathModel as MonopolySuperGrandHotelMathModel).iCheatChancePick = -1;
			pCheatWindow.SetCheatText(iCheatButtonChancePropertyPickID , "Cheat Chance Pick");
			pCheatWindow.SetCheatTextColor(iCheatButtonChancePropertyPickID , false);
		}else
		{
			(mathModel as MonopolySuperGrandHotelMathModel).iCheatChancePick = iCheatChancePropertyIndex;
			pCheatWindow.SetCheatTextColor(iCheatButtonChancePropertyPickID , true);
			pCheatWindow.SetCheatText(iCheatButtonChancePropertyPickID , "Chance Pick " + GetPropertyName((mathModel as MonopolySuperGrandHotelMathModel).GetListOfOwnedProperties()[iCheatChancePropertyIndex]));
		}
	}

	/// <summary>
	/// Cycles the multiplier 2, 3, 4 after the default, then resets to 1 and shows the default
	/// label.
	/// </summary>
	private void CheatChanceMultiplier(ButtonEvent e)
	{
		(mathModel as MonopolySuperGrandHotelMathModel).iCheatChanceMultiplier ++;
		if((mathModel as MonopolySuperGrandHotelMathModel).iCheatChanceMultiplier == 5)
		{
			(mathModel as MonopolySuperGrandHotelMathModel).iCheatChanceMultiplier = 1;
			pCheatWindow.SetCheatText(iCheatButtonChanceMultiplierPickID , "Cheat Chance Multiplier");
			pCheatWindow.SetCheatTextColor(iCheatButtonChanceMultiplierPickID , false);
		}else
		{
			pCheatWindow.SetCheatTextColor(iCheatButtonChanceMultiplierPickID , true);
			pCheatWindow.SetCheatText(iCheatButtonChanceMultiplierPickID , "Chance " + (mathModel as MonopolySuperGrandHotelMathModel).iCheatChanceMultiplier + "X");
		}
	}

	/// <summary>
	/// Cycles the community-chest floor up to 6, then back to -1 (off).
	/// </summary>
	private void CheatCommunityChest(ButtonEvent e)
	{
		(mathModel as MonopolySuperGrandHotelMathModel).iCheatCommunityChestPick ++;
		if((mathModel as MonopolySuperGrandHotelMathModel).iCheatCommunityChestPick == 7)
		{
			(mathModel as MonopolySuperGrandHotelMathModel).iCheatCommunityChestPick = -1;
			pCheatWindow.SetCheatText(iCheatButtonCommunityChestPickID , "Cheat Community Chest");
			pCheatWindow.SetCheatTextColor(iCheatButtonCommunityChestPickID , false);
		}else
		{
			pCheatWindow.SetCheatTextColor(iCheatButtonCommunityChestPickID , true);
			pCheatWindow.SetCheatText(iCheatButtonCommunityChestPickID , "Comm. Floor " + (mathModel as MonopolySuperGrandHotelMathModel).iCheatCommunityChestPick);
		}
	}

	/// <summary>
	/// Cycles the final floor up to 6, then back to 0 with the default label.
	/// </summary>
	private void CheatElevatorFloor(ButtonEvent e)
	{
		(mathModel as MonopolySuperGrandHotelMathModel).iCheatElevatorBonusFinalFloor ++;
		if((mathModel as MonopolySuperGrandHotelMathModel).iCheatElevatorBonusFinalFloor == 7)
		{
			(mathModel as MonopolySuperGrandHotelMathModel).iCheatElevatorBonusFinalFloor = 0;
			pCheatWindow.SetCheatText(iCheatButtonElevatorFloorID , "Cheat Elevator Floor");
			pCheatWindow.SetCheatTextColor(iCheatButtonElevatorFloorID , false);
		}else
		{
			pCheatWindow.SetCheatTextColor(iCheatButtonElevatorFloorID , true);
			pCheatWindow.SetCheatText(iCheatButtonElevatorFloorID , "Floor " + (mathModel as MonopolySuperGrandHotelMathModel).iCheatElevatorBonusFinalFloor);
		}
	}

	/// <summary>
	/// Cycles the final room up to 6, then back to -1 (off).
	/// </summary>
	private void CheatElevatorRoom(ButtonEvent e)
	{
		(mathModel as MonopolySuperGrandHotelMathModel).iCheatElevatorBonusFinalRoom ++;
		if((mathModel as MonopolySuperGrandHotelMathModel).iCheatElevatorBonusFinalRoom == 7)
		{
			(mathModel as MonopolySuperGrandHotelMathModel).iCheatElevatorBonusFinalRoom = -1;
			pCheatWindow.SetCheatText(iCheatButtonElevatorRoomID , "Cheat Elevator Room");
			pCheatWindow.SetCheatTextColor(iCheatButtonElevatorRoomID , false);
		}else
		{
			pCheatWindow.SetCheatTextColor(iCheatButtonElevatorRoomID , true);
			pCheatWindow.SetCheatText(iCheatButtonElevatorRoomID , "Room " + (mathModel as MonopolySuperGrandHotelMathModel).iCheatElevatorBonusFinalRoom);
		}
	}

	/// <summary>
	/// Advances the clicked button's pick, wrapping at the number of pickable properties, and
	/// repeats while the value equals another button's pick. This keeps picks distinct; unset -1
	/// entries never collide, since the advanced value is at least 0.
	/// </summary>
	private void CheatPropertyPick(ButtonEvent e)
	{
		bool bIsDuplicate = false;
		do
		{
			iCheatPropertyPicks[e.eventID] ++;
			if(iCheatPropertyPicks[e.eventID] == iPickableProperties.Length)
			{
				iCheatPropertyPicks[e.eventID] = 0;
			}
			bIsDuplicate = false;
			for(int i = 1 ; i < iCheatPropertyPicks.Count ; i++)
			{
				// Offsets 1 to Count - 1 modulo Count visit every other button once; for example,
				// button 3 of 5 checks 4, 0, 1 and 2.
				bIsDuplicate = bIsDuplicate || iCheatPropertyPicks[(e.eventID + i) % iCheatPropertyPicks.Count] == iCheatPropertyPicks[e.eventID];
			}
		}while(bIsDuplicate);
		pCheatWindow.SetPickemButtonText(CHEAT_WINDOW_PROPERTY_PICK, e.eventID, "Pick " + e.eventID + ": " + GetPropertyName(iPickableProperties[iCheatPropertyPicks[e.eventID]]));
	}
	
	
	private void CheatCrazyTrain(ButtonEvent e)
	{
		(mathModel as MonopolySuperGrandHotelMathModel).bCheatWinCrazyTrain = !(mathModel as MonopolySuperGrandHotelMathModel).bCheatWinCrazyTrain;
		pCheatWindow.SetCheatTextColor(iCheatButtonCrazyTrainID , (mathModel as MonopolySuperGrandHotelMathModel).bCheatWinCrazyTrain);
	}
	
	private void CheatNextWindow(ButtonEvent e)
	{
		pCheatWindow.AdvanceActiveWindow(1);
	}
	
	/// <summary>
	/// Submits the list for whichever cheat window is active. Unset guest fields get a random
	/// destination from 0 to 37 and a type from 0 to 2. Unset property picks are skipped.
	/// </summary>
	private void CheatSubmitList(ButtonEvent e)
	{
		if(pCheatWindow.GetActiveWindow() == CHEAT_WINDOW_TYCOON)
		{
			PhantomPickemPrizeList pickemList = new PhantomPickemPrizeList();
			for(int i = 0 ; i < iCheatNewGuestsData.Count ; i ++)
			{
				if(iCheatNewGuestsData[i][0] == -1)
				{
					iCheatNewGuestsData[i][0] = UnityEngine.Random.Range(0 , 38);
				}
				if(iCheatNewGuestsData[i][1] == -1)
				{
					iCheatNewGuestsData[i][1] = UnityEngine.Random.Range(0 , 3);
				}
				pickemList.AddPrize(iCheatNewGuestsData[i][0] , iCheatNewGuestsData[i][1]);
			}
			(mathModel as MonopolySuperGrandHotelMathModel).prizes_CheatGuests = pickemList;
			pCheatWindow.AddPickemPickedText("Guest List Submitted.");
		}
		else if(pCheatWindow.GetActiveWindow() == CHEAT_WINDOW_PROPERTY_PICK)
		{
			PhantomPickemPrizeList pickemList = new PhantomPickemPrizeList();
			for(int i = 0 ; i < iCheatPropertyPicks.Count ; i ++)
			{
				if(iCheatPropertyPicks[i] != -1)
				{
					pickemList.AddPrize(0 , iPickableProperties[iCheatPropertyPicks[i]]);
				}
			}
			(mathModel as MonopolySuperGrandHotelMathModel).prizes_CheatPropertyPicks = pickemList;
			pCheatWindow.AddPickemPickedText("Property Picks Submitted.");
		}
	}
	
	/// <summary>
	/// Removes the last guest and its two buttons, never going below the starting count of 2.
	/// </summary>
	private void CheatRemoveGuest(ButtonEvent e)
	{
		if(iLastGuestButtonID > 2)
		{
			iCheatNewGuestsData.RemoveAt(iCheatNewGuestsData.Count - 1);
			pCheatWindow.RemovePickemCheatButton(CHEAT_WINDOW_TYCOON , iLastGuestButtonID + 1);
			pCheatWindow.RemovePickemCheatButton(CHEAT_WINDOW_TYCOON , iLastGuestButtonID);
			iLastGuestButtonID -= 2;
		}	
	}
	
	/// <summary>
	/// Adds a guest with both fields unset and a type and a destination button; the cap of 28
	/// allows at most 13 guests.
	/// </summary>
	private void CheatAddGuest(ButtonEvent e)
	{
		if(iLastGuestButtonID < 28)
		{
			iCheatNewGuestsData.Add(new List<int>());
			iCheatNewGuestsData[iCheatNewGuestsData.Count-1].Add(-1);
			iCheatNewGuestsData[iCheatNewGuestsData.Count-1].Add(-1);
			pCheatWindow.AddPickemCheatButton("Hotel Guest Type" , new HydraPhantomButton.HandleButtonEvent(CheatGuestType) , 0 , false);
			pCheatWindow.AddPickemCheatButton("Destination" , new HydraPhantomButton.HandleButtonEvent(CheatGuestDestination) , 0 , false);
			iLastGuestButtonID += 2;
		}
	}
	
	private void CheatGuestType(ButtonEvent e)
	{
		// Each guest owns two consecutive button IDs, so halving the ID and subtracting 2 gives
		// the guest index; for example, IDs 4 and 5 both give guest 0.
		int iGuestIndex = (e.eventID / 2) - 2; 
		// Types cycle 0, 1, 2 (regular, rich couple, billionaire); from unset -1 the first press
		// gives 0.
		iCheatNewGuestsData[iGuestIndex][1] ++;
		if(iCheatNewGuestsData[iGuestIndex][1] >= 3)
		{
			iCheatNewGuestsData[iGuestIndex][1] = 0;
		}
		string guestDest =  iCheatNewGuestsData[iGuestIndex][1] == 0 ? "Regular Guest": iCheatNewGuestsData[iGuestIndex][1] == 1 ? "Rich Couple": iCheatNewGuestsData[iGuestIndex][1] == 2 ? "Billionaire" : string.Empty;
		pCheatWindow.SetPickemButtonText(CHEAT_WINDOW_TYCOON , e.eventID , guestDest);
	}
	
	private void CheatGuestDestination(ButtonEvent e)
	{
		int iGuestIndex = (e.eventID / 2) - 2;
		// Destinations cycle 0 to 37, the same range as the random choice on submit.
		iCheatNewGuestsData[iGuestIndex][0] ++;
		if(iCheatNewGuestsData[iGuestIndex][0] >= 38)
		{
			iCheatNewGuestsData[iGuestIndex][0] = 0;
		}
		string guestDest = GetPropertyName(iCheatNewGuestsData[iGuestIndex][0]);
		pCheatWindow.SetPickemButtonText(CHEAT_WINDOW_TYCOON , e.eventID , guestDest);
	}
	
	/// <summary>
	/// Shows the property as its numeric ID.
	/// </summary>
	private string GetPropertyName(int iPropertyType)
	{
		return iPropertyType.ToString();
	}
	
	private void CheatKillBankRoll(ButtonEvent e)
	{
		// Sets credits to the maximum total bet.
		m_iCredits = GetMaxTotalBetAmount(true);
	}
	
	private void CheatKillTycoon(ButtonEvent e)
	{
		if(_MSGH_TycoonBonus != null)
		{
			_MSGH_TycoonBonus.ClearGuestAndFeatureList();
		}
	}
	
	/// <summary>
	/// Places fixed stops on the active reel set and marks its reels to land on them on the next
	/// spin.
	/// </summary>
	private void CheatTriggerTycoon(ButtonEvent e)
	{
		int j 						= 0;
		int[][] reelStops 			= HydraUtil.CreateReelStops(5);
		HydraReelSet pReelSet 		= pListReelSets.At(GetAppropriateReelSet());
		reelStops[0][0] 	= 21;
		reelStops[1][0] 	= 25;
		reelStops[2][0]     = 28;
		reelStops[3][0]     = 18;
		reelStops[4][0]     = 21;
		for(j = 0; j < pReelSet.GetNumberOfReels(); j++) {
			pReelSet.GetReel(j).SetReelPosition(reelStops[j][0]);
		}
		pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(reelStops);
		pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
	}

	private void CheatTriggerBigWin(ButtonEvent e)
	{
		int j 						= 0;
		int[][] reelStops 			= HydraUtil.CreateReelStops(5);
		HydraReelSet pReelSet 		= pListReelSets.At(GetAppropriateReelSet());
		reelStops[0][0] 	= 5;
		reelStops[1][0] 	= 2;
		reelStops[2][0]     = 38;
		reelStops[3][0]     = 20;
		reelStops[4][0]     = 9;
		for(j = 0; j < pReelSet.GetNumberOfReels(); j++) {
			pReelSet.GetReel(j).SetReelPosition(reelStops[j][0]);
		}
		pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(reelStops);
		pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
	}

	private int GetRandomReelStopForSymbol(int reel , int symbolID)
	{
		int reelStop = pListReelSets.At(GetAppropriateReelSet()).GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(symbolID);
		return reelStop;
	}
	
	private void Cheat_KillFreeSpins(ButtonEvent e)
	{
		// Leaves one free spin, so the next spin is the last.
		SetNumberOfFreeSpins(1);
	}

	public override bool CollectablesEnabled()
	{
		return true;
	}

	protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
	{
		base.SetupCollectablesInfo(collectableInfo);

		collectableInfo.SetReelSetInfo(0, 15, -1);
		collectableInfo.SetReelSetInfo(1, 15, 0);
	}

	/// <summary>
	/// Copies the game-wide cheating flag to the math model whenever cheating is toggled.
	/// </summary>
	public override void HandleToggleCheating(SlotEvent e)
	{
		base.HandleToggleCheating(e);
		if(mathModel != null)
		{
			(mathModel as MonopolySuperGrandHotelMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
		}
	}
}
}
