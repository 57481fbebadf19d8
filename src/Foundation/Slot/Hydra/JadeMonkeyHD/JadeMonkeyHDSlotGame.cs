/*
 * Configures and runs a 5-reel, 3-row, 20-line slot game on top of HydraReelSlotGame. It loads
 * assets from one bundle, builds two symbol sets and two reel sets (set 0 for the base game, set 1
 * for free spins), picks reel-stop and spin sounds, and plays payline sounds. Three or more
 * index-7 scatter symbols in the base game queue a transition bonus (id 1) and then a pick'em
 * bonus (id 5). The pick'em awards free spins, multiplier, bonus prize, extra picks or wild
 * conversions, then queues the free-spins bonus; retrigger (2), bonus prize (4) and tally (3)
 * bonuses follow during and after free spins. InitBonus and UpdateBonus dispatch on the current
 * bonus id; most update steps poll pSprite_DummyTimer and call CheckPayoutStatus to move on.
 */
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.JadeMonkeyHD
{
    using UnityEngine;
    using RENNOTIA;
    using System.Collections.Generic;
    using UnityEngine.SceneManagement;
    using System.Collections;
    using RENNOTIA.Foundation.Slot.Hydra;

// Sample Slot Configuration

[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class JadeMonkeyHDSlotGame : HydraReelSlotGame
{
	// Local Game Vars
	private bool bIsFirstWinningLine = true; // flag for the first winning line

    /// <summary>
    /// Built in InitAssetBundles from the loaded bundle; nearly every other init method reads
    /// textures, compositions, samples and layout rects (cl_JadeMonkey) from it, so
    /// InitAssetBundles has to run before them.
    /// </summary>
    private JadeMonkeyHDAssetMap assetMap_JadeMonkey;
	
	/// <summary>
	/// Nine symbols per reel set, filled in InitSymbolLists: index 8 gets wild behaviour and index
	/// 7 is the bonus/scatter symbol that triggers the bonus rounds.
	/// </summary>
	private HydraSymbol[] pSymbols_Main;
	/// <summary>
	/// Free-spin symbols; entries 0 to 2 can be turned wild by pick'em picks through
	/// ChangeFreeSpinSymbolToWild and are turned back after the free-spin tally.
	/// </summary>
	private HydraSymbol[] pSymbols_Free;
	
	/// <summary>
	/// Base and bonus reel plates are crossfaded against each other by FadeToFreeSpinBackground and
	/// FadeBackToBaseReelPlate.
	/// </summary>
	private PhantomSprite pSprite_MainReelBG;
	private PhantomSprite pSprite_BonusReelBG;
	private PhantomSprite pSprite_PickemStage;
	private PhantomSprite pSprite_PickemFrame;
	private PhantomSprite pSprite_PickemMouseOver;
	private PhantomSprite pSprite_PickemSparkles;
	
	/// <summary>
	/// HUD counters for the pick'em and free spins; SetFadePickemStage and InitFSTallyBonus move
	/// them between their pick'em rects (74-76) and their free-spin rects (86, 83, 84).
	/// </summary>
	private PhantomSprite pSprite_INF_FreeSpins;
	private PhantomSprite pSprite_INF_Multiplier;
	private PhantomSprite pSprite_INF_BonusPrize;
	private PhantomSprite pSprite_INF_BonusPrize_Message;
	private PhantomSprite pSprite_INF_Wild_Kitty;
	private PhantomSprite pSprite_INF_Wild_Skyline;
	private PhantomSprite pSprite_INF_Wild_Diamond;
	private PhantomSprite pSprite_INF_Text;
	private PhantomSprite pSprite_Retrigger_Text;
	private PhantomSprite pSprite_KittyAnimation;
	
	private HydraInfotext pInfoText_Base;
	/// <summary>
	/// Holds all 20 pick'em buttons in creation order, so index i matches iPickemRects[i] and the
	/// iID passed to HandlePickemBonusSelected.
	/// </summary>
	private PhantomArrayList<HydraPickemObject> pList_PickemObjs;
	/// <summary>
	/// The same button objects minus the ones already picked, kept in the same relative order; the
	/// two-pointer walks in UpdatePickemBonus depend on that shared order.
	/// </summary>
	private PhantomArrayList<HydraPickemObject> pList_UnpickedObjs;
	private PhantomArrayList<PhantomSprite> pList_PickemIdleGraphic;
	private PhantomSprite pSprite_PickemRevealAnimation;
	private PhantomSprite pSprite_PickemRevealGlowAnimation;
	
	private PhantomSprite pSprite_TransInAnim;
	private PhantomSprite pSprite_TallyAnim;
	private PhantomSprite pSprite_TallyCredits;
	private PhantomSprite pSprite_SmallTallyCredits;
	private PhantomSprite pSprite_RetriggerAnim;
	/// <summary>
	/// Invisible sprite used as a timer: QueueDummyAction queues a wait and the bonus update steps
	/// poll ActionsComplete on it before advancing. Under insta-spins most waits are not queued, so
	/// that wait does not hold the poll back.
	/// </summary>
	private PhantomSprite pSprite_DummyTimer;
	/// <summary>
	/// Schedules delayed voice samples through QueuePlaySound; HandlePickemBonusSelected clears it
	/// so a voice still pending from an earlier pick does not play over a new reveal.
	/// </summary>
	private PhantomSprite pSprite_SoundTimer;
	
	/// <summary>
	/// Spin sample now playing, or null; StopReelSpinSample fades it and clears the reference.
	/// </summary>
	private PhantomSample pReelSpinSample;
	private PhantomSample pSample_WaitingForSelection;
	
	private int iNumberOfReels;
	private int iNumberOfRows;
	
	private PhantomPoint pPoint_Center;
	
	// Game Variables for slot
	private bool bHasRetriggered;
	private bool bPickemBonusSelected;
	private bool bAddExtraWildCards;
	
	/// <summary>
	/// Current state of the pick'em state machine in UpdatePickemBonus, from 0 (waiting to unlock
	/// buttons) to 4 (leaving for free spins).
	/// </summary>
	private int iPickemBonusState;
	/// <summary>
	/// Picks still available; set from the math model in InitPickemBonus, decremented per pick and
	/// raised by 2 on an extra-picks prize.
	/// </summary>
	private int iPickemPicksRemaining;
	/// <summary>
	/// Free spins won in the pick'em; also the amount added on every retrigger through
	/// UpdateRetriggerCount.
	/// </summary>
	private int iFreeSpinCount;
	/// <summary>
	/// Payout multiplier during free spins, returned by GetMultiplierForPayout; starts at 1 in each
	/// pick'em.
	/// </summary>
	private int iMultiplierCount;
	/// <summary>
	/// Bonus prize picks won; each free spin then pays total bet times this count through the
	/// bonus-prize bonus.
	/// </summary>
	private int iBonusPrizeCount;
	/// <summary>
	/// Index into pSamples_JMtilepick: each pick plays the next sample and fades out the one before
	/// it.
	/// </summary>
	private int iSamplePickRevealCount;
	/// <summary>
	/// Position in the base-game spin sample rotation; wraps back to 0 at the end of
	/// pSamples_JMReelSpin.
	/// </summary>
	private int iReelSpinSampleIndex;
	/// <summary>
	/// Reels this spin whose stop played the scatter landing sound; reels 3 and 4 only count when
	/// enough earlier reels already did.
	/// </summary>
	private int iNumberOfBonusSymbolLanded;
	
	/// <summary>
	/// Timer created once with no duration or callback; InitFSRetrigger supplies both when it
	/// starts the timer.
	/// </summary>
	private int iRetriggerTimerID;
	/// <summary>
	/// Next slot in iPickemWildRect for a wild-prize thumbnail, so up to three wild picks sit side
	/// by side.
	/// </summary>
	private int iNumOfWildPicked;
	/// <summary>
	/// Midpoints of layout rects 77, 78 and 79, filled in InitPhantomSprites.
	/// </summary>
	private PhantomPoint[] iPickemWildRect;
	
	/// <summary>
	/// Index of the "Show Prizes" cheat button, stored so its text colour can follow
	/// bPickemCheatEnabled.
	/// </summary>
	private int iPickemPrizeCheat;
	private bool bPickemCheatEnabled;
	
	/// <summary>
	/// Time in milliseconds before reel 0 is told to stop; the other reels stop in a cascade from
	/// HandleReelLandedEvent.
	/// </summary>
	private float fFirstReelSpinDurations;
	
	// For Kitty Animations
	private PhantomArrayList<AnimatingAEComposition> KittyAnimationQueue;
	/// <summary>
	/// Absolute time in milliseconds after which the next idle kitty animation is queued during
	/// pick'em selection.
	/// </summary>
	private float fKittyWaitingTimer;
	/// <summary>
	/// Pose state of the kitty, 0 or 1: queuing composition 6 moves it to 1 and composition 7 moves
	/// it back to 0, and the queue helpers add one of these before an animation that needs the
	/// other pose.
	/// </summary>
	private int iKittyState;

	/// <summary>
	/// Layout rect ids for the 20 pick'em buttons, every third id from 14 to 71.
	/// </summary>
	private int[] iPickemRects;

    //Animation Sound Flags
    bool bHasKittyAnimationSoundPlayed;
    /// <summary>
    /// Once-per-spin guards for the kitty and skyline payline sounds; ResetSpinBasedVariables
    /// clears them.
    /// </summary>
    bool bHasSkylineAnimationSoundPlayed;
    /// <summary>
    /// Holds the winning-line indices whose wild sound already played this spin, so that sound is
    /// limited per line rather than per spin.
    /// </summary>
    List<int> bHasWildAnimationSoundPlayed;

	#region EXECUTION FUNCTIONS
	public JadeMonkeyHDSlotGame() : base () {}

	/// <summary>
	/// Attract sample from the game's own asset map, which is why InitAssetBundles has to run
	/// first.
	/// </summary>
	public override PhantomSample GetIntroMusic() { return assetMap_JadeMonkey.pSample_JMAttract1; }
	
	//-----------------------------------------------
	//  InitAssetBundles
	//-----------------------------------------------
	public override void InitAssetBundles( Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight )
	{
		// Base bundles load first; then the game-specific map is built from the bundle under its
		// file-name key, and a missing key makes the Dictionary indexer throw.
		base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
		
		assetMap_JadeMonkey = new JadeMonkeyHDAssetMap( pLoadedBundles[ "JadeMonkeyHD.unity3d" ], stageWidth, stageHeight );
	}
	
	//-----------------------------------------------
	//  InitPreAssetVariables
	//-----------------------------------------------
	public override void InitPreAssetVariables()
	{
		base.InitPreAssetVariables();
		
		// All 20 lines are always bet, and seven paychart pages are declared.
		m_iNumberOfPaylines = 20;
		m_iPaylinesBetCount = 20;
		m_iNumberOfPaycharts = 7;
		m_iBetPerLine = CONFIG_defaultBetPerLine;
		m_iNumberOfReelSpinSamples = 10;
		
		// The 5x3 grid size is used by the spin loop, the reel-stop cascade, scatter counting and
		// the cheat stops.
		iNumberOfReels = 5;
		iNumberOfRows = 3;
		
		// Lists are created here and only cleared later, so the render loops never see null.
		pList_PickemObjs = new PhantomArrayList<HydraPickemObject>();
		pList_UnpickedObjs = new PhantomArrayList<HydraPickemObject>();
		pList_PickemIdleGraphic = new PhantomArrayList<PhantomSprite>();
		KittyAnimationQueue = new PhantomArrayList<AnimatingAEComposition>();
		
		pSymbols_Main = new HydraSymbol[9];
		pSymbols_Free = new HydraSymbol[9];
		pSprite_DummyTimer = new PhantomSprite();
		pSprite_SoundTimer = new PhantomSprite();
		
		bHasRetriggered = false;
		bPickemBonusSelected = false;
		bAddExtraWildCards = false;
		
		iPickemBonusState = 0;
		iPickemPicksRemaining = 0;
		iFreeSpinCount = 0;
		iMultiplierCount = 0;
		iBonusPrizeCount = 0;

        bHasWildAnimationSoundPlayed = new List<int>();

        iReelSpinSampleIndex = 0;
		iNumberOfBonusSymbolLanded = 0;
		
		// Only an id is reserved here; the 2000 ms retrigger delay and its callback are supplied
		// later.
		iRetriggerTimerID = HydraTime.InitializeTimer(-1, null);
		
		iPickemPrizeCheat = 0;
		bPickemCheatEnabled = false;
		
		fFirstReelSpinDurations = 1500;
		
		fKittyWaitingTimer = 0;
		iKittyState = 0;

		// Twenty rect ids, one per pick'em button, in the same order as the prizes read from the
		// math model.
		iPickemRects = new int[]{ 14,17,20,23,26,29,32,35,38,41,44,47,50,53,56,59,62,65,68,71 };
	}
	
	public override bool CollectablesEnabled() { return true; }
	
	protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
	{
		// Both reel sets report 5 × 3 = 15 positions; only the third argument differs, -1 for set
		// 0 and 0 for set 1.
		base.SetupCollectablesInfo(collectableInfo);
		
		// FREE SPINS Reelset is 1 - the target
		collectableInfo.SetReelSetInfo(0, iNumberOfReels*iNumberOfRows, -1);
		collectableInfo.SetReelSetInfo(1, iNumberOfReels*iNumberOfRows, 0);
	}

	protected override void InitPaylineConfigData()
	{
		// Payline shapes and colours come from a text asset; InitReelSets reads them, so this must
		// run first.
		pPaylineConfigData = new PaylineConfigData(assetMap_JadeMonkey.GetTextAssetData("PaylineConfiguration_20_Lines_5x3_JadeMonkey"));
	}
	
	//-----------------------------------------------
	//  InitInfotexts
	//-----------------------------------------------
	public override void InitInfotexts()
	{
		// This first sprite is replaced before use; each infotext below gets its own new sprite.
		PhantomSprite pNewSprite = new PhantomSprite();
			
		base.InitInfotexts();
		
		// INFO TEXT BASE
		pInfoText_Base = new HydraInfotext(1, 3);
		pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
		
		// Player Selects 100 credits to start.
		pNewSprite = new PhantomSprite();
		pNewSprite.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_InfoTexts[0]);
		// All three messages share layout rect 88 and start at fade 0, so they only appear when
		// ShowInfotext fades them in.
		pNewSprite.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(88));
		pNewSprite.SetFadeLevel(0.0f);
		pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pNewSprite, ShowInfotext, HideInfotext);
		
		// Player temporarily ran out of credits.
		pNewSprite = new PhantomSprite();
		pNewSprite.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_InfoTexts[1]);
		pNewSprite.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(88));
		pNewSprite.SetFadeLevel(0.0f);
		pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pNewSprite, ShowInfotext, HideInfotext);
		
		// Player ran out of credits
		pNewSprite = new PhantomSprite();
		pNewSprite.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_InfoTexts[2]);
		pNewSprite.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(88));
		pNewSprite.SetFadeLevel(0.0f);
		pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pNewSprite, ShowInfotext, HideInfotext);

		// Enable InfoText System
		pInfoText_Base.SetEnabled(true);
	}
	
	/// <summary>
	/// Fade delegates for infotexts; each clears pending actions first so a fade still running is
	/// cut off, then queues a 500 ms fade and returns that length to the infotext system.
	/// </summary>
	private float ShowInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
	{
		float fDuration = 500;
		pSprite.ClearActionsQueue();
		pSprite.QueueFade(fStartTime, 0, 1.0f, fDuration);
		return fDuration;
	}
	
	private float HideInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
	{
		float fDuration = 500;
		pSprite.ClearActionsQueue();
		pSprite.QueueFade(fStartTime, 1.0f, 0, fDuration);
		return fDuration;
	}

	/// <summary>
	/// Base listeners are removed first, then the infotext's SPIN_STARTED subscription.
	/// </summary>
	public override void RemoveSlotEventListeners()
	{
		base.RemoveSlotEventListeners();
		
		//Clean up game input listeners
		pInfoText_Base.RemoveSlotEventListeners();
	}
	
	//-----------------------------------------------
	//  InitPaycharts
	//-----------------------------------------------
	protected override HydraPaychart GetNewHydraPaychart() { return new HydraOnDemandPaychart("JadeMonkeyHD"); }
	
	/// <summary>
	/// Paycharts are built on demand under the game's name and drawn inside layout rect 1.
	/// </summary>
	public override void InitPaycharts()
	{
		m_pPaychartObject = GetNewHydraPaychart();
		m_pPaychartObject.SetPayglassDrawRect(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(1));
	}
	
	/// <summary>
	/// These paychart handlers only play the click sound; the base method is not called.
	/// </summary>
	public override void HandleShowPaycharts(SlotEvent e)
	{
		assetMap_HydraBase.pSample_Click.Play();
	}
	
	public override void HandleNextPaychart(SlotEvent e)
	{
		assetMap_HydraBase.pSample_Click.Play();
	}
	
	public override void HandlePreviousPaychart(SlotEvent e)
	{
		assetMap_HydraBase.pSample_Click.Play();
	}
	
	public override void HandleReturnToGamePaychart(SlotEvent e)
	{
		assetMap_HydraBase.pSample_Click.Play();
	}
	
	//-----------------------------------------------
	//  InitPhantomTextures
	//-----------------------------------------------
	public override void InitPhantomTextures()
	{
		base.InitPhantomTextures();
	}
	
	//-----------------------------------------------
	//  InitPhantomSprites
	//-----------------------------------------------
	public override void InitPhantomSprites()
	{
		base.InitPhantomSprites();
			
		// Midpoint of layout rect 0; full-screen layers and animations are centred on it.
		pPoint_Center = assetMap_JadeMonkey.cl_JadeMonkey.GetMidPoint(0);
		
		pSprite_MainReelBG = new PhantomSprite();
		pSprite_MainReelBG.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_MainReelBG);
		pSprite_MainReelBG.SetMidPosition(pPoint_Center);
		// The base plate starts fully shown and the bonus plate hidden; the two fade methods
		// crossfade between them.
		pSprite_MainReelBG.SetFadeLevel(1.0f);
		
		pSprite_BonusReelBG = new PhantomSprite();
		pSprite_BonusReelBG.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_BonusReelBG);
		pSprite_BonusReelBG.SetMidPosition(pPoint_Center);
		pSprite_BonusReelBG.SetFadeLevel(0.0f);
		
		pSprite_PickemStage = new PhantomSprite();
		pSprite_PickemStage.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_PickemStage);
		pSprite_PickemStage.SetMidPosition(pPoint_Center);
		pSprite_PickemStage.SetFadeLevel(0.0f);
		// Started while still invisible, so the stage is already animating when SetFadePickemStage
		// fades it in.
		pSprite_PickemStage.StartAnimation(); // The Animation for the background are both animating and transiting to different FadeLevels
		
		pSprite_PickemFrame = new PhantomSprite();
		pSprite_PickemFrame.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_Pickem_Frame);
		pSprite_PickemFrame.SetMidPosition(pPoint_Center);
		pSprite_PickemFrame.SetFadeLevel(0.0f);
		
		pSprite_INF_FreeSpins = new PhantomSprite();
		// "5", "1" and "0" are placeholder texts; InitPickemBonus overwrites them and
		// InitFSTallyBonus writes them back.
		pSprite_INF_FreeSpins.CreateFromText("5", assetMap_JadeMonkey.pFont_Color_Small);
		pSprite_INF_FreeSpins.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(74));
		pSprite_INF_FreeSpins.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(74).w);
		pSprite_INF_FreeSpins.SetFadeLevel(0.0f);
		
		pSprite_INF_Multiplier = new PhantomSprite();
		pSprite_INF_Multiplier.CreateFromText("1", assetMap_JadeMonkey.pFont_Color_Small);
		pSprite_INF_Multiplier.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(75));
		pSprite_INF_Multiplier.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(75).w);
		pSprite_INF_Multiplier.SetFadeLevel(0.0f);
		
		pSprite_INF_BonusPrize_Message = new PhantomSprite();
		pSprite_INF_BonusPrize_Message.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_BonusPrizeMessages[0]);
		pSprite_INF_BonusPrize_Message.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(87));
		pSprite_INF_BonusPrize_Message.SetFadeLevel(0.0f);
		
		pSprite_INF_BonusPrize = new PhantomSprite();
		pSprite_INF_BonusPrize.CreateFromText("0", assetMap_JadeMonkey.pFont_Color_Small);
		pSprite_INF_BonusPrize.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(76));
		pSprite_INF_BonusPrize.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(76).w);
		pSprite_INF_BonusPrize.SetFadeLevel(0.0f);
		
		pSprite_INF_Wild_Kitty = new PhantomSprite();
		pSprite_INF_Wild_Kitty.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_Pickem_Wild_Kitty);
		pSprite_INF_Wild_Kitty.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(77));
		pSprite_INF_Wild_Kitty.SetFadeLevel(0.0f);
		// Wild thumbnails are drawn at 0.3 scale in rects 77-79 and moved into iPickemWildRect
		// slots as wilds are picked.
		pSprite_INF_Wild_Kitty.SetScale(0.3f);
		
		pSprite_INF_Wild_Skyline = new PhantomSprite();
		pSprite_INF_Wild_Skyline.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_Pickem_Wild_Skyline);
		pSprite_INF_Wild_Skyline.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(78));
		pSprite_INF_Wild_Skyline.SetFadeLevel(0.0f);
		pSprite_INF_Wild_Skyline.SetScale(0.3f);
		
		pSprite_INF_Wild_Diamond = new PhantomSprite();
		pSprite_INF_Wild_Diamond.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_Pickem_Wild_Diamond);
		pSprite_INF_Wild_Diamond.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(79));
		pSprite_INF_Wild_Diamond.SetFadeLevel(0.0f);
		pSprite_INF_Wild_Diamond.SetScale(0.3f);
		
		pSprite_INF_Text = new PhantomSprite();
		pSprite_INF_Text.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_Pickem_Texts[1]);
		pSprite_INF_Text.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(80));
		pSprite_INF_Text.SetFadeLevel(0.0f);
		
		pSprite_TransInAnim = new PhantomSprite();
		pSprite_TransInAnim.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_FS_Intro);
		pSprite_TransInAnim.SetMidPosition(pPoint_Center);
		pSprite_TransInAnim.SetFadeLevel(0.0f);
		
		pSprite_TallyAnim = new PhantomSprite();
		pSprite_TallyAnim.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_FS_Tally);
		pSprite_TallyAnim.SetMidPosition(pPoint_Center);
		pSprite_TallyAnim.SetFadeLevel(0.0f);
		
		pSprite_RetriggerAnim = new PhantomSprite();
		pSprite_RetriggerAnim.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_FS_Retrigger);
		pSprite_RetriggerAnim.SetMidPosition(pPoint_Center);
		pSprite_RetriggerAnim.SetFadeLevel(0.0f);
		
		pSprite_Retrigger_Text = new PhantomSprite();
		pSprite_Retrigger_Text.CreateFromText("0", assetMap_JadeMonkey.pFont_Color);
		pSprite_Retrigger_Text.SetMidPosition(pPoint_Center);
		pSprite_Retrigger_Text.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(82).w);
		pSprite_Retrigger_Text.SetFadeLevel(1.0f);
		pSprite_Retrigger_Text.SetScale(0.6f);
		// The retrigger count text replaces layer 7 of the retrigger composition, so the number
		// renders inside that animation; its text is set when the pick'em ends.
		pSprite_RetriggerAnim.GetAEComp().ReplaceLayerWithPhantomSprite(7, pSprite_Retrigger_Text);
		
		pSprite_SmallTallyCredits = new PhantomSprite();
		pSprite_SmallTallyCredits.CreateFromText("0", assetMap_JadeMonkey.pFont_Color_Small);
		pSprite_SmallTallyCredits.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(85));
		pSprite_SmallTallyCredits.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(85).w);
		pSprite_SmallTallyCredits.SetFadeLevel(0.0f);
		
		pSprite_TallyCredits = new PhantomSprite();
		pSprite_TallyCredits.CreateFromText("0", assetMap_JadeMonkey.pFont_Color);
		// No position yet; InitFSTallyBonus places it in rect 81 when the tally shows.
		pSprite_TallyCredits.SetFadeLevel(0.0f);
		
		pSprite_KittyAnimation = new PhantomSprite();
		// Starts on kitty composition 5, which also closes most queued kitty sequences below.
		pSprite_KittyAnimation.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_KittyAnimations[5]);
		pSprite_KittyAnimation.SetMidPosition(pPoint_Center);
		pSprite_KittyAnimation.SetFadeLevel(0.0f);
		
		// Pickem Stuff
		assetMap_JadeMonkey.pAEComp_Pickem_Reveal.CreateRelativeClipRect(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(iPickemRects[0]));
		pSprite_PickemRevealAnimation = new PhantomSprite();
		pSprite_PickemRevealAnimation.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_Pickem_Reveal);
		pSprite_PickemRevealAnimation.SetFadeLevel(0.0f);
		
		pSprite_PickemRevealGlowAnimation = new PhantomSprite();
		pSprite_PickemRevealGlowAnimation.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_Pickem_RevealGlow);
		pSprite_PickemRevealGlowAnimation.SetFadeLevel(0.0f);
		
		pSprite_PickemSparkles = new PhantomSprite();
		pSprite_PickemSparkles.CreateFromParticleSystem(assetMap_JadeMonkey.pParticle_PickemSparkles);
		pSprite_PickemSparkles.SetFadeLevel(0.0f);
		
		pSprite_PickemMouseOver = new PhantomSprite();
		pSprite_PickemMouseOver.CreateFromAnimatingAEComposition(assetMap_JadeMonkey.pAEComp_Pickem_MouseOver);
		pSprite_PickemMouseOver.SetFadeLevel(0.0f);
		
		iPickemWildRect = new PhantomPoint[]{ assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(77), assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(78), assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(79) };
	}
	
	//-----------------------------------------------
	//  InitCelebrations
	//-----------------------------------------------
	public override void InitCelebrations()
	{
		// Celebrations count up in the small tally credits sprite and use the game's own bangup
		// loop, end stinger and free-spin samples.
		JadeMonkeyHDCelebrations pJadeMonkeyHDCelebrations = new JadeMonkeyHDCelebrations(true, pSprite_SmallTallyCredits);
		pJadeMonkeyHDCelebrations.SetCounterLoopAndStinger(assetMap_JadeMonkey.pSample_JMBangup, null);
		pJadeMonkeyHDCelebrations.SetCustomStinger(assetMap_JadeMonkey.pSample_JMBangupEnd);
		
		pJadeMonkeyHDCelebrations.SetUsesCounterloop(true);
		//FREE SPINS
		pJadeMonkeyHDCelebrations.InitFreeSpinSamples(assetMap_JadeMonkey.pSample_JMSBMusic, assetMap_JadeMonkey.pSample_JMBonusBangup, assetMap_JadeMonkey.pSample_JMBonusBangupEnd);

		// Set Music Fade-in time for providing a small period of overlap between 2 different music clips. 
		// * Sacrificing the Stinger and/or Counter Loop normal behavior of fading in then.
		// * This Can always be put back by setting it back to 0, or negative value.
		// * It can also be set to be as a % of total Stinger time, IE: 50%, by passing -1 *(50f/100.0f), of course, the parentheses are redundant, to illustrate the %
		// * -.5f would do the same as -.75f in the above line
		
		pJadeMonkeyHDCelebrations.SetFreeSpinMusicFadeInDuration(250f);
		// Stored in the base field; other methods cast it back to JadeMonkeyHDCelebrations to mute
		// and unmute the bangup.
		pJadeMonkeyHDCelebrations.SetPlayTrailingAudioForBangups(true);
		
		pSlotCelebrationManager = pJadeMonkeyHDCelebrations;
	}
	
	//-----------------------------------------------
	//  InitMathModel
	//-----------------------------------------------
	public override void InitMathModel()
	{
		base.InitMathModel();
		
		// The loader is attached before InitMathVars so the variables can be read from the asset
		// map's math data.
		mathModel = new JadeMonkeyHDMathModel();
		mathModel.SetMathLoader(assetMap_JadeMonkey.ml_JadeMonkey);
		mathModel.InitMathVars();
	}
	
	protected override void InitSymbolLists()
	{
		int i = 0;
		
		// Layout rect 13 gives the symbol size; the four symbol compositions are clipped to it so
		// their animations stay inside one cell.
		PhantomRect pRect = assetMap_JadeMonkey.cl_JadeMonkey.GetNewRect(13);
		assetMap_JadeMonkey.pAEComp_SYM_Wild.CreateRelativeClipRect(pRect);
		assetMap_JadeMonkey.pAEComp_SYM_Bonus.CreateRelativeClipRect(pRect);
		assetMap_JadeMonkey.pAEComp_SYM_Kitty.CreateRelativeClipRect(pRect);
		assetMap_JadeMonkey.pAEComp_SYM_Skyline.CreateRelativeClipRect(pRect);
		
		for (i = 0; i < 9; i++)
		{
			// Payline cycle interval is read here, so symbol animation length depends on
			// bInstaSpinsEnabled at init time: 1 ms with insta-spins, 2000 ms without.
			pSymbols_Main[i] = new HydraSymbol(i, assetMap_JadeMonkey.pAnims_BaseSymbols[i], pRect.w, pRect.h);
			pSymbols_Main[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			pSymbols_Main[i].SetAnimationDuration(GetPaylineCycleInterval());
		}
		
		for (i = 0; i < 9; i++)
		{
			pSymbols_Free[i] = new HydraSymbol(i, assetMap_JadeMonkey.pAnims_FreeSymbols[i], pRect.w, pRect.h);
			pSymbols_Free[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			pSymbols_Free[i].SetAnimationDuration(GetPaylineCycleInterval());
		}
		
		// MAIN GAME
		pSymbols_Main[8].SetWildBehavior(true, true);
		pSymbols_Main[8].SetAECompAsSymbolAnimation(assetMap_JadeMonkey.pAEComp_SYM_Wild);
		pSymbols_Main[8].SetAnimationDuration(assetMap_JadeMonkey.pAEComp_SYM_Wild.GetAnimationDuration());
		
		pSymbols_Main[7].SetWildBehavior(false, false);
		pSymbols_Main[7].SetIsBonusSymbol(true);
		pSymbols_Main[7].SetIsScatterSymbol(true);
		
		pSymbols_Main[7].SetAECompAsSymbolAnimation(assetMap_JadeMonkey.pAEComp_SYM_Bonus);
		pSymbols_Main[0].SetAECompAsSymbolAnimation(assetMap_JadeMonkey.pAEComp_SYM_Kitty);
		pSymbols_Main[1].SetAECompAsSymbolAnimation(assetMap_JadeMonkey.pAEComp_SYM_Skyline);
		
		// The scatter animation lasts as long as the longer of the logo sample and the bonus
		// composition.
		pSymbols_Main[7].SetAnimationDuration( Mathf.Max( assetMap_JadeMonkey.pSample_JMLogoAnim.GetSampleLength(), assetMap_JadeMonkey.pAEComp_SYM_Bonus.GetAnimationDuration() ) );
		pSymbols_Main[0].SetAnimationDuration(3600);
		pSymbols_Main[1].SetAnimationDuration(5000);
		
		// FREE SPINS
		pSymbols_Free[8].SetWildBehavior(true, true);
		
		pSymbols_Free[7].SetWildBehavior(false, false);
		pSymbols_Free[7].SetIsBonusSymbol(true);
		pSymbols_Free[7].SetIsScatterSymbol(true);
	}
	
	/// <summary>
	/// Used both as symbol animation length and as the payline display time.
	/// </summary>
	public override float GetPaylineCycleInterval() { return bInstaSpinsEnabled ? 1 : 2000; }
	
	protected override void HandleShowWinningLine(SlotEvent e)
	{
		if(!IsDoingFreeSpins)
		{
			int count;
			
			SlotEventShowWinningLine pShowWinningLineEvent = e as SlotEventShowWinningLine;
			WinningLineInfo pWinningLine = pShowWinningLineEvent.winningLines.At(pShowWinningLineEvent.currentShowingIndex);

            bool hasMonkeySymbol = false;
            bool hasCatSymbol = false;
            bool hasSkylineSymbol = false;
            // Only the first winningSymbolCount symbols of the payline are part of the win, so
            // symbols past them are ignored.
            for (count = 0; count < pWinningLine.winningSymbolCount; count++)
            {
                int iSymbolIndex = pWinningLine.GetSymbolsInPayline().At(count).GetIndex();
                
                if (iSymbolIndex == 8)
                {
                    hasMonkeySymbol = true;
                }
                else if(iSymbolIndex == 0)
                {
                    hasCatSymbol = true;
                }
                else if(iSymbolIndex == 1)
                {
                    hasSkylineSymbol = true;
                }
            }

            //if we have a logo symbol, play the jade monkey logo sound
            if (hasMonkeySymbol == true && bHasWildAnimationSoundPlayed.Contains(pShowWinningLineEvent.currentShowingIndex) == false)
            {
                bHasWildAnimationSoundPlayed.Add(pShowWinningLineEvent.currentShowingIndex);
                assetMap_JadeMonkey.pSample_JMLogoAnim.Play();
                (pSlotCelebrationManager as JadeMonkeyHDCelebrations).MuteBangupAndStinger(bIsFirstWinningLine, assetMap_JadeMonkey.pSample_JMLogoAnim.GetSampleLength());
            }   //or if we have a cat symbol, play the "animal hats" intro
            else if (hasCatSymbol == true && bHasKittyAnimationSoundPlayed == false)
            {
                bHasKittyAnimationSoundPlayed = true;
                assetMap_JadeMonkey.pSample_KittyAnim.Play();
                (pSlotCelebrationManager as JadeMonkeyHDCelebrations).MuteBangupAndStinger(bIsFirstWinningLine, assetMap_JadeMonkey.pSample_KittyAnim.GetSampleLength());
            }//or if we have a skyline symbol, play the "pennies to the skyline" intro
            else if(hasSkylineSymbol == true && bHasSkylineAnimationSoundPlayed == false)
            {
                bHasSkylineAnimationSoundPlayed = true;
                assetMap_JadeMonkey.pSample_SkylineAnim.Play();
                (pSlotCelebrationManager as JadeMonkeyHDCelebrations).MuteBangupAndStinger(bIsFirstWinningLine, assetMap_JadeMonkey.pSample_SkylineAnim.GetSampleLength());
            }

			// Cleared after the first base-game line so later lines pass false to
			// MuteBangupAndStinger; ResetSpinBasedVariables sets it back.
			bIsFirstWinningLine = false;
		}		
	}
	
	/// <summary>
	/// Since we animate winning lines with wilds we need kill audio when leaving a winning line that we do so.
	/// </summary>
	protected override void EndPaylineCycling()
	{
		// All three payline samples are stopped and the celebration unmuted before the base ends
		// cycling, so no muting outlives the payline display.
		assetMap_JadeMonkey.pSample_JMLogoAnim.Stop();
        assetMap_JadeMonkey.pSample_KittyAnim.Stop();
        assetMap_JadeMonkey.pSample_SkylineAnim.Stop();
		(pSlotCelebrationManager as JadeMonkeyHDCelebrations).UnmuteBangupAndStinger();
		base.EndPaylineCycling();
	}

	//-----------------------------------------------
	//  InitReelSets
	//-----------------------------------------------
	protected override void InitReelSets()
	{
		base.InitReelSets();
		
		// The base set is added before the free-spin set; later code reaches them as
		// pListReelSets.At(0) and At(1), and GetAppropriateReelSetID returns those same indices.
		InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((JadeMonkeyHDMathModel)mathModel).GetReelProbsForSet(0));
		InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((JadeMonkeyHDMathModel)mathModel).GetReelProbsForSet(1));
		
		pListReelSets.At(0).SetUseConstantPaylineCycleRate(false);
		pListReelSets.At(1).SetUseConstantPaylineCycleRate(false);
	}
	
	/// <summary>
	/// Builds one reel set with one reel per row of reelProbs and appends it to pListReelSets.
	/// Reel-landed and multiplier delegates route back into this class. Only set 0 starts active,
	/// visible and broadcasting line info; the free-spin set waits for ActivateFreeSpinReel.
	/// </summary>
	protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
	{
		HydraReelSet pReelSet;
		int iReelCount = 0;
		int iReelLength = reelProbs.Length; //shouldn't change
		bool isMainReelSet = (iSetID == 0);
		
		pReelSet = new HydraReelSet(true);
		
		pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
		pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
		pReelSet.SetReelSetID(iSetID);
		pReelSet.AttachPaylineShapes(paylines);
		pReelSet.AttachPaylineColors(paylineColors);
		pReelSet.SetBetPerLine(betPerLine);
		pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
		
		for (iReelCount = 0; iReelCount < iReelLength; iReelCount++)
		{
			HydraSlotReel pReel = new HydraSlotReel(iReelCount, symbols, reelProbs[iReelCount], iNumberOfRows, GetRectForReel(iSetID, iReelCount), true);
			pReel.SetUseDirectSymbolSizeOption(true);
			pReelSet.Add(pReel);
		}

		pReelSet.SetUseConstantPaylineCycleRate(false);
		pReelSet.AttachPaylineRenderer(GetPaylineRenderer());
		pReelSet.SetIsActive(isMainReelSet);
		pReelSet.SetIsVisible(isMainReelSet);
		pReelSet.SetDoBroadcastLineInfo(isMainReelSet);
		if(isMainReelSet == false)
			pReelSet.SetEncouragementMessage("Bonus Reels in Play!");
		pReelSet.Init();
		
		pListReelSets.Add(pReelSet);
	}
	
	/// <summary>
	/// Reel 0 maps to layout rect 12 down to reel 4 on rect 8; both reel sets share these rects,
	/// and any other reel id gets a 1x1 rect at the origin.
	/// </summary>
	public PhantomRect GetRectForReel(int iSetID, int iReelID)
	{
		switch(iReelID)
		{
			case 0: return assetMap_JadeMonkey.cl_JadeMonkey.GetRect(12);
			case 1: return assetMap_JadeMonkey.cl_JadeMonkey.GetRect(11);
			case 2: return assetMap_JadeMonkey.cl_JadeMonkey.GetRect(10);
			case 3: return assetMap_JadeMonkey.cl_JadeMonkey.GetRect(9);
			case 4: return assetMap_JadeMonkey.cl_JadeMonkey.GetRect(8);
		}
		
		return new PhantomRect(0,0,1,1);
	}
	
	//-----------------------------------------------
	//  GetMultiplierForPayout
	//   - return the multiplier on the payout line
	//-----------------------------------------------
	public override int GetMultiplierForPayout()
	{
		// Free-spin wins are multiplied by the pick'em multiplier; base-game wins by 1.
		return IsDoingFreeSpins ? iMultiplierCount : 1;
	}
	
	protected HydraPaylineRenderer GetPaylineRenderer()
	{
		JadeMonkeyHDPaylineRenderer pPaylineRenderer = new JadeMonkeyHDPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable );
		return pPaylineRenderer;
	}
	
	public HydraReelSet GetAppropriateReelSet()
	{
		return pListReelSets.At(GetAppropriateReelSetID());
	}

	/// <summary>
	/// Free spins use set 1 and the base game uses set 0; bonus scatter counting and free-game
	/// lines read the set chosen here.
	/// </summary>
	public int GetAppropriateReelSetID()
	{
		if(IsDoingFreeSpins)
			return 1;
		
		return 0;
	}
	
	
	//-----------------------------------------------
	//  UpdateGame
	//-----------------------------------------------
	public override void UpdateGame()
	{
		// The timer sprites are updated every frame here; the bonus states that poll their
		// ActionsComplete depend on this.
		base.UpdateGame();

		pInfoText_Base.Update();
		
		pSprite_DummyTimer.Update();
		pSprite_SoundTimer.Update();
	}
	
	/// <summary>
	/// Fades start from each plate's current level, so an interrupted crossfade continues smoothly.
	/// Callers pass 1.0, which with the millisecond clock makes the switch nearly instant.
	/// </summary>
	private void FadeToFreeSpinBackground( float fDuration )
	{
		float fNow = PhantomUtil.PhantomGetTimeMS();
		
		pSprite_MainReelBG.QueueFade(fNow, pSprite_MainReelBG.GetFadeLevel(), 0.0f, fDuration);
		pSprite_BonusReelBG.QueueFade(fNow, pSprite_BonusReelBG.GetFadeLevel(), 1.0f, fDuration);
	}
	
	public override void FadeBackToBaseReelPlate( float fDuration )
	{
		float fNow = PhantomUtil.PhantomGetTimeMS();
		
		pSprite_MainReelBG.QueueFade(fNow, pSprite_MainReelBG.GetFadeLevel(), 1.0f, fDuration);
		pSprite_BonusReelBG.QueueFade(fNow, pSprite_BonusReelBG.GetFadeLevel(), 0.0f, fDuration);
	}

	protected override float GetTransitionOutOfFreeSpinModeDuration() { return 0f; }

	//-----------------------------------------------
	//  HandleReelLandedEvent
	//-----------------------------------------------
	public override void HandleReelLandedEvent(int iSetID, int iReelID)
	{
		// The free-spin or base stop sound is the default; the scatter cymbal replaces it when
		// IsBonusLandingSoundTriggered allows.
		PhantomSample pStopSoundToPlay = IsDoingFreeSpins ? assetMap_JadeMonkey.pSample_JMSBReelStop : assetMap_JadeMonkey.pSample_ReelStop;
		
		if(IsBonusLandingSoundTriggered(iSetID, iReelID))
		{
			pStopSoundToPlay = assetMap_JadeMonkey.pSample_TibetanCymbal;
			
			iNumberOfBonusSymbolLanded++;
		}
		
		// Each landed reel stops the next one 50 ms later, so after reel 0 stops at 1500 ms the
		// rest follow in a cascade. Insta-spins and skill stops skip this cascade.
		if (iReelID < (iNumberOfReels - 1) && !bInstaSpinsEnabled && !m_bDoingSkillStop)
		{
			pListReelSets[iSetID].StopReel(iReelID + 1, 50/*ms*/);
		}
		
		pStopSoundToPlay.Play();
		
		// Stop Final Reel Spin
		if(iReelID >= (iNumberOfReels-1))
		{
			// The last reel stopping ends the looping spin sample.
			StopReelSpinSample();
		}
	}
	
	/// <summary>
	/// Reels 0-2 play the scatter sound when they show any index-7 symbol; reel 3 also needs one
	/// earlier counted reel, and reel 4 two. Example: scatters on reels 1 and 3 count twice, so a
	/// scatter on reel 4 would also sound; a scatter on reel 4 alone gets the normal stop sound.
	/// </summary>
	private bool IsBonusLandingSoundTriggered(int iSetID, int iReelID)
	{
		// For first 3 reels, just play the 'Bonus Symbol found'
		if( iReelID < 3 && (GetNumberOfSymbolsOnReel(iSetID, iReelID, 7 ) > 0) )
			return true;
		
		if(iReelID == 3 && iNumberOfBonusSymbolLanded >=1 && (GetNumberOfSymbolsOnReel(iSetID, iReelID, 7) > 0) )
			return true;
		
		if(iReelID == 4 && iNumberOfBonusSymbolLanded >=2 && (GetNumberOfSymbolsOnReel(iSetID, iReelID, 7) > 0) )
			return true;
		
		return false;
	}
	
	//-----------------------------------------------
	//  SetAllReelsToSpin
	//-----------------------------------------------
	public override void SetAllReelsToSpin()
	{
		// Spin sounds are skipped entirely under insta-spins.
		base.SetAllReelsToSpin();
		
		if(!bInstaSpinsEnabled)
		{
			StopReelSpinSample();
			
			// Free spins always use the wheel sample; the base game takes the next sample in the
			// rotation, and the index advances in both modes.
			pReelSpinSample = IsDoingFreeSpins ? assetMap_JadeMonkey.pSample_wheel : assetMap_JadeMonkey.pSamples_JMReelSpin[iReelSpinSampleIndex];
			iReelSpinSampleIndex++;
			if(iReelSpinSampleIndex >= assetMap_JadeMonkey.pSamples_JMReelSpin.Length)
			{
				iReelSpinSampleIndex = 0;
			}
			
			if(pReelSpinSample != null)
			{
				pReelSpinSample.Play();
			}
			
			if(IsDoingFreeSpins)
			{
				assetMap_JadeMonkey.pSample_JMBetPerLine1.Play();
			}
		}
	}

	/// <summary>
	/// Fades the spin sample over 500 ms and drops the reference, so later calls do nothing until a
	/// new spin starts one.
	/// </summary>
	private void StopReelSpinSample()
	{
		if(pReelSpinSample != null)
		{
			pReelSpinSample.SetFadeOut(500);
			pReelSpinSample = null;
		}
	}
	
	/// <summary>
	/// Clears per-spin state: retrigger flag, pick'em state and lists, scatter landing count and
	/// payline sound guards.
	/// </summary>
	protected override void ResetSpinBasedVariables()
	{
		base.ResetSpinBasedVariables();
		bHasRetriggered = false; 
		iPickemBonusState = 0;
		
		iNumberOfBonusSymbolLanded = 0;
		
		pList_PickemObjs.Clear();
		pList_UnpickedObjs.Clear();
		pList_PickemIdleGraphic.Clear();
		bIsFirstWinningLine = true;
        bHasKittyAnimationSoundPlayed = false;
        bHasSkylineAnimationSoundPlayed = false;
        if (bHasWildAnimationSoundPlayed.Count > 0)
            bHasWildAnimationSoundPlayed.Clear();

		assetMap_JadeMonkey.pSample_JMLogoAnim.Stop();
		
		// During free spins with a bonus prize, the message is shown fully and the prize text's
		// pulse fade from InitBonusPrizeBonus is ended at level 0.
		if(IsDoingFreeSpins && iBonusPrizeCount > 0)
		{
			pSprite_INF_BonusPrize_Message.ClearActionsQueue();
			pSprite_INF_BonusPrize_Message.SetFadeLevel(1f);
			pSprite_INF_BonusPrize.ClearActionsQueue();
			pSprite_INF_BonusPrize.EndPulseFade(0f);
		}
	}
	
	//-----------------------------------------------
	//  RenderReelPlateLayer
	//-----------------------------------------------
	public override void RenderReelPlateLayer()
	{	
		// Reel plate layers are drawn back to front: base plate, bonus plate, then pick'em stage.
		pSprite_MainReelBG.Update();
		pSprite_MainReelBG.Draw();
		
		pSprite_BonusReelBG.Update();
		pSprite_BonusReelBG.Draw();
		
		pSprite_PickemStage.Update();
		pSprite_PickemStage.Draw();
	}
	
	//-----------------------------------------------
	//  RenderGameOverlay
	//-----------------------------------------------
	public override void RenderGameOverlay()
	{
		base.RenderGameOverlay();

		// Infotexts are hidden while paycharts are shown.
		if(m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
		{
			pInfoText_Base.Draw();
		}
		
		pSprite_TransInAnim.Update();
		pSprite_TransInAnim.Draw();
		
		pSprite_TallyAnim.Update();
		pSprite_TallyAnim.Draw();
		
		pSprite_RetriggerAnim.Update();
		pSprite_RetriggerAnim.Draw();
		
		pSprite_INF_FreeSpins.Update();
		pSprite_INF_FreeSpins.Draw();
		
		pSprite_INF_Multiplier.Update();
		pSprite_INF_Multiplier.Draw();
		
		pSprite_INF_BonusPrize.Update();
		pSprite_INF_BonusPrize.Draw();
		
		pSprite_INF_BonusPrize_Message.Update();
		pSprite_INF_BonusPrize_Message.Draw();
		
		pSprite_SmallTallyCredits.Update();
		pSprite_SmallTallyCredits.Draw();
		
		pSprite_TallyCredits.Update();
		pSprite_TallyCredits.Draw();

		pSprite_INF_Wild_Kitty.Update();
		pSprite_INF_Wild_Kitty.Draw();
		
		pSprite_INF_Wild_Skyline.Update();
		pSprite_INF_Wild_Skyline.Draw();
		
		pSprite_INF_Wild_Diamond.Update();
		pSprite_INF_Wild_Diamond.Draw();
		
		pSprite_INF_Text.Update();
		pSprite_INF_Text.Draw();
		
		// Draws the kitty and starts its next queued animation, between the HUD counters and the
		// pick'em reveal layers.
		UpdateKittyAnimationQueue();

		// PICKEM REVEALS
		pSprite_PickemRevealAnimation.Update();
		pSprite_PickemRevealAnimation.Draw();
		
		pSprite_PickemFrame.Update();
		pSprite_PickemFrame.Draw();
		
		pSprite_PickemRevealGlowAnimation.Update();
		pSprite_PickemRevealGlowAnimation.Draw();
		
		pSprite_PickemSparkles.Update();
		pSprite_PickemSparkles.Draw();
	}
	
	//-----------------------------------------------
	//  RenderSymbolOverlayLayer
	//-----------------------------------------------
	public override void RenderSymbolOverlayLayer()
	{
		// Idle graphics are drawn under the pick'em buttons and the mouse-over highlight on top;
		// the lists are empty outside the pick'em.
		int i = 0;
		for(i = 0; i < pList_PickemIdleGraphic.Size(); i++)
		{
			PhantomSprite pIdleGraphic = pList_PickemIdleGraphic.At(i);
			pIdleGraphic.Update();
			pIdleGraphic.Draw();
		}
		
		// PICKEM
		for(i = 0; i < pList_PickemObjs.Size(); i++)
		{
			HydraPickemObject pPickemObj = pList_PickemObjs.At(i);
			
			pPickemObj.Update();
			pPickemObj.Draw();
		}
		pSprite_PickemMouseOver.Update();
		pSprite_PickemMouseOver.Draw();
	}
	
	//-----------------------------------------------
	//  RenderBonusRound
	//-----------------------------------------------
	public override void RenderBonusRound()
	{
		RenderGameLayers();
	}
	
	/// <summary>
	/// A free spin costs nothing; it decrements the remaining count and updates the label. A base
	/// spin forces max bet in tournament mode, seeds the shared random source from the bet per
	/// line, updates betting state and charges unless in tournament mode.
	/// </summary>
	public override void DoPlayRepeatBet()
	{
		m_eGameState = GameStates.SPINNING_REELS;
		
		if(IsDoingFreeSpins)
		{
			m_iNumberOfFreeSpins--;
			m_iStatsFreeSpinCount++;
			
			pSprite_INF_FreeSpins.SetText(m_iNumberOfFreeSpins.ToString());
		}
		else
		{
			if(m_bTournamentMode)
			{
				m_iPaylinesBetCount = m_iNumberOfPaylines;
				m_iBetPerLine = m_iMaxBetPerLine;
			}
			
			// The seed is taken before any reel spins, so the math model's stop choices for this
			// spin depend on the bet per line.
			SDRandomSingleton.Instance.Seed(SlotMathSeedProvider.GetSeedFromPlayerBet(m_iBetPerLine));
			UpdatePlacingBetsState();
			
			if (!m_bTournamentMode)
			{
				ChargeForSpin();
			}
		}
		
		PreSpinCleanUp();
		
		SetAllReelsToSpin();
	}
	
	//-----------------------------------------------
	//  SpinActiveReels
	//-----------------------------------------------
	public override void SpinActiveReels()
	{
		// Every reel of each active set starts 200 ms after the one before it, so reel 4 starts
		// 800 ms after reel 0. Only reel 0 gets a stop time; HandleReelLandedEvent stops the rest.
		float fNow = PhantomUtil.PhantomGetTimeMS();
		
		for(int i = 0; i < pListReelSets.Size(); i++)
		{
			// Tell the Reelset whether we should instantly 
			pListReelSets[i].m_bInstaSpinsEnabled = this.bInstaSpinsEnabled;
			
			if(pListReelSets[i].GetIsActive())
			{
				for(int iReelCount = 0; iReelCount < iNumberOfReels; iReelCount++)
				{
					pListReelSets[i].SpinReel(iReelCount, fNow + iReelCount * 200, mathModel);
				}
				
				pListReelSets[i].StopReel(0, fFirstReelSpinDurations);//1500ms 
			}
		}
		
		RecordSlotAnalyticsThisSpin();
	}
	
	//-----------------------------------------------
	//  CalibrateNormalSpins
	//-----------------------------------------------
	public override void CalibrateNormalSpins()
	{
		// Returns to the base game: base plate shown, set 0 active and broadcasting, set 1's
		// payline cycle ended and set 1 hidden.
		base.CalibrateNormalSpins();
		
		FadeBackToBaseReelPlate(1.0f);
		
		pListReelSets.At(0).SetIsActive(true);
		pListReelSets.At(0).SetIsVisible(true);
		pListReelSets.At(0).SetDoBroadcastLineInfo(true);
		
		pListReelSets.At(1).EndPaylineCycle();
		pListReelSets.At(1).SetIsActive(false);
		pListReelSets.At(1).SetIsVisible(false);
		pListReelSets.At(1).SetDoBroadcastLineInfo(false);
	}

	/// <summary>
	/// Three or more index-7 symbols across all five reels of the current set trigger bonuses. In
	/// the base game, transition (1) is queued before pick'em (5). In free spins, a retrigger (2)
	/// is queued, and a bonus prize (4) on every free spin while the prize count is above zero.
	/// </summary>
	protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		base.AddPrePayBonusRoundsToQueue(theQueue);
		
		if(!IsDoingFreeSpins && GetNumberOfSymbolsOnReels(iNumberOfReels, 7) > 2)
		{
			AddTransInBonusToQueue(theQueue);
			AddPickemBonusToQueue(theQueue);
		}
		else if(IsDoingFreeSpins)
		{
			if(GetNumberOfSymbolsOnReels(iNumberOfReels, 7) > 2)
			{
				// Set here so AddPostPayBonusRoundsToQueue skips the tally on the spin that
				// retriggers.
				bHasRetriggered = true;
				
				AddRetriggerBonusToQueue(theQueue);
			}
			
			if(iBonusPrizeCount > 0)
			{
				AddBonusPrizeBonusToQueue(theQueue);
			}
		}
	}
	
	/// <summary>
	/// The tally (3) is queued only on the spin that uses up the last free spin without
	/// retriggering.
	/// </summary>
	protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		base.AddPostPayBonusRoundsToQueue(theQueue);
		
		if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
		{
			AddTallyBonusToQueue(theQueue);
		}
	}
	
	/// <summary>
	/// Counts symbolType over reels 0 up to but excluding iReelID in the set chosen by
	/// GetAppropriateReelSetID.
	/// </summary>
	protected int GetNumberOfSymbolsOnReels(int iReelID, int symbolType)
	{
		int iAmount = 0;
		
		for (int iReelCount = 0; iReelCount < iReelID; iReelCount++)
		{
			iAmount += GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), iReelCount, symbolType);
		}
		
		return iAmount;
	}
	
	/// <summary>
	/// The trigger sample plays for the transition (1) and retrigger (2) bonuses, only when the
	/// sample is present.
	/// </summary>
	public override void InitBonusTriggered()
	{
		base.InitBonusTriggered();
		
		// If we have a scatter trigger, play that sound first
		if(GetCurrentBonusID() == 1 || GetCurrentBonusID() == 2)
		{
			if(assetMap_JadeMonkey.pSample_BuddhaTrigger != null)
			{
				assetMap_JadeMonkey.pSample_BuddhaTrigger.Play();
			}
		}
	}
	
	protected override float GetTransitionOutOfFreeSpinsFadeDuration()	{ return 10; }

	public override void CalibrateFreeSpins()
	{
		base.CalibrateFreeSpins();
	}

	/// <summary>
	/// The free-spin set is randomized before it becomes visible, so it does not show leftover
	/// stops. Set 0 has already been hidden by UpdateFSTransIn.
	/// </summary>
	private void ActivateFreeSpinReel()
	{
		FadeToFreeSpinBackground( 1.0f );
		
		pListReelSets.At(1).RandomizeReels();
		
		pListReelSets.At(1).SetIsActive(true);
		pListReelSets.At(1).SetIsVisible(true);
		pListReelSets.At(1).SetDoBroadcastLineInfo(true);
	}
	
	// BONUS
	protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		// Transition bonus: the "triggered" text shows for 3000 ms, or 1 ms with insta-spins, and
		// the scatter line is stored without being added to the reel set for rendering.
		BonusInformation pBonus = new BonusInformation();
		pBonus.bHideHUDItems = false;
		pBonus.bNeedsToShowPaylineInfo = false;
		pBonus.bNeedToShowTriggeredText = true;
		pBonus.eTaskType = BonusRoundTasks.BONUS;
		pBonus.iUniqueID = 1;
		pBonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 1f : 3000f;
		pBonus.fTimeToTransitionOutOf = 1;
		pBonus.m_bUsePayoutTaskQueue = false;

		SetWinningLinesForFreeGamesBonus(pBonus, GetAppropriateReelSetID());

		AddBonusToQueue(pBonus, theQueue);
	}
	
	/// <summary>
	/// Pick'em bonus entry: no triggered text and a BONUS-type line that is not filled in;
	/// InitPickemBonus and UpdatePickemBonus do the work.
	/// </summary>
	private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation pBonus = new BonusInformation();
		pBonus.bHideHUDItems = false;
		pBonus.bNeedsToShowPaylineInfo = true;
		pBonus.bNeedToShowTriggeredText = false;
		pBonus.eTaskType = BonusRoundTasks.BONUS;
		pBonus.iUniqueID = 5;
		pBonus.fTimeToShowTriggered = 1;
		pBonus.fTimeToTransitionOutOf = 1;
		pBonus.m_bUsePayoutTaskQueue = false;
		pBonus.line.winningLineType = WinningLineTypes.BONUS;
		
		AddBonusToQueue(pBonus, theQueue);
	}
	
	/// <summary>
	/// Free-spins entry holding the count won in the pick'em; it goes to the front of the queue so
	/// it runs before any entry already waiting.
	/// </summary>
	protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation pBonus = new BonusInformation();
		pBonus.bHideHUDItems = false;
		pBonus.bNeedsToShowPaylineInfo = true;
		pBonus.bNeedToShowTriggeredText = true;
		pBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
		pBonus.iUniqueID = 0;
		pBonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 1f : 1000f;
		pBonus.fTimeToTransitionOutOf = 1;
		pBonus.m_bUsePayoutTaskQueue = true;
		pBonus.iFreeSpinCount = iFreeSpinCount;

		SetWinningLinesForFreeGamesBonus(pBonus, GetAppropriateReelSetID());
		
		AddBonusToFrontOfQueue(pBonus, theQueue);
	}
	
	private void AddBonusToFrontOfQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
	{
		pQueue.PushFront(bonusInfo);
	}
	
	/// <summary>
	/// Retrigger and tally entries carry a SPECIFIC_SYMBOLS line that is not filled in; their Init
	/// and Update methods run the animations.
	/// </summary>
	protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation pBonus = new BonusInformation();
		pBonus.bHideHUDItems = false;
		pBonus.bNeedsToShowPaylineInfo = false;
		pBonus.bNeedToShowTriggeredText = true;
		pBonus.eTaskType = BonusRoundTasks.BONUS;
		pBonus.iUniqueID = 2;
		pBonus.fTimeToShowTriggered = 1;
		pBonus.fTimeToTransitionOutOf = 1;
		pBonus.m_bUsePayoutTaskQueue = false;
		pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		AddBonusToQueue(pBonus, theQueue);
	}
	
	protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation pBonus = new BonusInformation();
		pBonus.bHideHUDItems = false;
		pBonus.bNeedsToShowPaylineInfo = false;
		pBonus.bNeedToShowTriggeredText = false;
		pBonus.eTaskType = BonusRoundTasks.BONUS;
		pBonus.iUniqueID = 3;
		pBonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 1f : 1000f;
		pBonus.fTimeToTransitionOutOf = 1;
		pBonus.m_bUsePayoutTaskQueue = false;
		pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		AddBonusToQueue(pBonus, theQueue);
	}
	
	/// <summary>
	/// The bonus-prize line is added straight to the free-spin set's winning lines.
	/// </summary>
	protected virtual void AddBonusPrizeBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation pBonus = new BonusInformation();
		pBonus.bHideHUDItems = false;
		pBonus.bNeedsToShowPaylineInfo = false;
		pBonus.bNeedToShowTriggeredText = false;
		pBonus.eTaskType = BonusRoundTasks.BONUS;
		pBonus.iUniqueID = 4;
		pBonus.fTimeToShowTriggered = 1;
		pBonus.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1f : 500;
		pBonus.m_bUsePayoutTaskQueue = false;
		pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		pListReelSets[1].AddWinningLine(pBonus.line);
		
		AddBonusToQueue(pBonus, theQueue);
	}
	
	/// <summary>
	/// Collects every bonus symbol visible in the given set into one SPECIFIC_SYMBOLS line. Rows
	/// are read from index 1 through GetNumberOfVisibleRowsForReel, so with 3 rows it reads 1, 2
	/// and 3. The line's winning symbol is whichever bonus symbol was found last.
	/// </summary>
	protected virtual void SetWinningLinesForFreeGamesBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
	{
		PhantomArrayList<HydraSymbol> bonusSymbolList = new PhantomArrayList<HydraSymbol>();
		HydraSymbol pHydraSymbol = null;
		
		int iSetID = iSetIDToQuery;
		
		int iReelCount, iSymbolCount;
		
		// Create Winning Line to house the winning symbols
		WinningLineInfo line = new WinningLineInfo();
		line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		for(iReelCount = 0; iReelCount < pListReelSets[iSetID].GetNumberOfReels(); iReelCount++)
		{
			for(iSymbolCount = 1; iSymbolCount < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelCount) + 1; iSymbolCount++)
			{
				pHydraSymbol = pListReelSets[iSetID].GetHydraSymbolImage(iReelCount, iSymbolCount);
				
				if(pHydraSymbol.IsBonusSymbol())
				{
					line.AddSymbolOfInterest(iReelCount, iSymbolCount);
					line.SetWinningHydraSymbol(pHydraSymbol);
					bonusSymbolList.Add(pHydraSymbol);
				}
			}
		}
		
		line.winningSymbolCount = bonusSymbolList.Size();
		line.SetSymbolsInPayline(bonusSymbolList);
		line.payboxColor = GetBonusPayboxColor();
		
		// Only bonuses that show payline info have the line rendered by the reel set; the line is
		// stored on the bonus either way.
		if(pBonusInfo.bNeedsToShowPaylineInfo)
		{
			// Add line to queue for reelsets to render
			// This function is part of the Reelsets in that iVisibleReelSetMask pretty much determines what player sees rendered at the given time
			pListReelSets[iSetID].AddWinningLine(line);
		}
		
		pBonusInfo.line = line;
	}

	#region Bonus Initializers

	/// <summary>
	/// Bonus ids: 1 transition, 2 retrigger, 3 tally, 4 bonus prize, 5 pick'em; the free-spins
	/// entry (0) has no case here.
	/// </summary>
	public override void InitBonus()
	{
		base.InitBonus();
		
		if(GetCurrentBonusID() == 1)
		{
			InitFSTransIn();
		}
		else if(GetCurrentBonusID() == 2)
		{
			InitFSRetrigger();
		}
		else if(GetCurrentBonusID() == 3)
		{
			InitFSTallyBonus();
		}
		else if(GetCurrentBonusID() == 4)
		{
			InitBonusPrizeBonus();
		}
		else if(GetCurrentBonusID() == 5)
		{
			InitPickemBonus();
		}
	}
	
	public override void UpdateBonus()
	{
		base.UpdateBonus();
		
		if(GetCurrentBonusID() == 1)
		{
			UpdateFSTransIn();
		}
		else if(GetCurrentBonusID() == 2)
		{
			UpdateFSRetrigger();
		}
		else if(GetCurrentBonusID() == 3)
		{
			UpdateFSTallyBonus();
		}
		else if(GetCurrentBonusID() == 4)
		{
			UpdateBonusPrizeBonus();
		}
		else if(GetCurrentBonusID() == 5)
		{
			UpdatePickemBonus();
		}
	}
	
	/// <summary>
	/// Sets up the pick'em. The opening sample plays and the next one is queued at its end; the
	/// kitty intro sequence starts and the counters load their starting values from the math model.
	/// Twenty buttons are built from the prize list. The buttons stay disabled until the dummy
	/// wait, as long as both samples together, runs out in state 0.
	/// </summary>
	protected virtual void InitPickemBonus()
	{
		// Initial Pickem mode
		
		float fNow = PhantomUtil.PhantomGetTimeMS();
		
		assetMap_JadeMonkey.pSamples_JMSP[0].Play(); // Player Hit an Pickem Bonus
		pSprite_SoundTimer.QueuePlaySound(fNow + assetMap_JadeMonkey.pSamples_JMSP[0].GetSampleLength(), assetMap_JadeMonkey.pSamples_JMSP[1]); // Start stage
		
		AddKittyIntroAnimations();
		pSprite_KittyAnimation.StartAnimation();
		pSprite_KittyAnimation.SetFadeLevel(1f);
		
		pSprite_INF_Text.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_Pickem_Texts[6]);
		pSprite_INF_Text.SetFadeLevel(1f);
		
		iPickemBonusState = 0;
		// Picks and free spins come from the math model; multiplier, prize count, wild slot and
		// pick sample index restart for each pick'em.
		iPickemPicksRemaining = ((JadeMonkeyHDMathModel)mathModel).GetInitialNumberOfPickemPicks();
		iFreeSpinCount = ((JadeMonkeyHDMathModel)mathModel).GetNumberOfInitialFreeSpins(0);
		iMultiplierCount = 1;
		iBonusPrizeCount = 0;
		iNumOfWildPicked = 0;
		iSamplePickRevealCount = 0;
		
		pSprite_INF_FreeSpins.SetText(iFreeSpinCount.ToString());
		pSprite_INF_Multiplier.SetText(iMultiplierCount.ToString() + "X");
		pSprite_INF_BonusPrize.SetText(iBonusPrizeCount.ToString());
		
		pSprite_INF_FreeSpins.SetScale(1.15f);
		pSprite_INF_Multiplier.SetScale(1.15f);
		pSprite_INF_BonusPrize.SetScale(1.15f);
		
		JadeMonkeyHDMathModel pModel = ((JadeMonkeyHDMathModel)mathModel);
		PhantomPickemPrizeList pList = pModel.GetPickemPrizeList();
		
		// Prize i goes to button i; its integer value picks the prize and unpicked textures and
		// comes back as iValue in HandlePickemBonusSelected.
		for(int i = 0; i < 20; i++)
		{
			int iPrize = (int)pList.prizes[i].iPrizeValue;
			
			HydraPickemObject pNewPickemObject = new HydraPickemObject(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(iPickemRects[i]), HandlePickemBonusSelected, iPrize, i);
			pNewPickemObject.InitializePickemObject();
			
			pNewPickemObject.AddRevealAEComp(assetMap_JadeMonkey.pAEComp_Pickem_DummyReveal);
			pNewPickemObject.AddPrizeTexture(assetMap_JadeMonkey.pTexture_Pickem_Prize[iPrize]);
			pNewPickemObject.AddUnpickedTexture(assetMap_JadeMonkey.pTexture_Pickem_Unpicked[iPrize]);

            AnimatingAEComposition idleComp = assetMap_JadeMonkey.pAEComp_Pickem_Overlay.Clone();
			// Unity's integer Random.Range excludes its maximum, so this gives 1 to 4 seconds of
			// loop offset per button.
			float r = Random.Range(1, 5) * 1000f;
			// Offset frames so that we don't have all buttons animate all at the same time
			idleComp.SetPlaybackInfo(idleComp.GetStartFrame(), idleComp.GetEndFrame(), idleComp.GetFrameRate(), true, r, 0, 0);
			// The button is enabled only long enough to start its visual activation and is
			// disabled again until state 0 unlocks it.
			pNewPickemObject.SetButtonEnabled(true);
			pNewPickemObject.AddOverlayAEComp(idleComp);
			// 0 to 4 seconds of offset before the button's visual activation starts.
			r = Random.Range(0, 5) * 1000f; // random offset for mouse over starting frames
			pNewPickemObject.ActivateButtonVisually(fNow + r);
			pNewPickemObject.SetButtonEnabled(false);
		
			pList_PickemObjs.Add(pNewPickemObject);
			pList_UnpickedObjs.Add(pNewPickemObject);
			
			PhantomSprite pSprite = new PhantomSprite();
			pSprite.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_Pickem_Overlay);
			pSprite.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(iPickemRects[i]));
			pSprite.SetFadeLevel(1.0f);
			
			pList_PickemIdleGraphic.Add(pSprite);
		}
		
		float fDuration = assetMap_JadeMonkey.pSamples_JMSP[0].GetSampleLength()+ assetMap_JadeMonkey.pSamples_JMSP[1].GetSampleLength();
		// We do not want to check to unlock Pickem Buttons until this point.
		if(!bInstaSpinsEnabled)
		{
			// Without this wait ActionsComplete is not held back, so under insta-spins state 0
			// unlocks on its next poll.
			pSprite_DummyTimer.QueueDummyAction(fNow, fDuration);
		}
	}
	
	// Pickem should fade out when IntroFreespins begin
	// Pickem should fade in when returning to a base game
	private void SetFadePickemStage(float fTime, float fadeLevel, float fDuration)
	{
		// These Fades are always to the same levels
		pSprite_PickemStage.QueueFade(fTime, fadeLevel, fDuration);
		// SetFadePickemStage: stage and frame fade to fadeLevel while the free-spin and multiplier
		// counters fade to full. Level 0 leaves the pick'em: counters move to their free-spin
		// rects at scale 1, small tally shows, wild thumbnails, text and kitty hide, and the
		// button lists empty. Any other level fades the prize counter in.
		pSprite_PickemFrame.QueueFade(fTime, fadeLevel, fDuration);
		pSprite_INF_FreeSpins.QueueFade(fTime, 1.0f, fDuration);
		pSprite_INF_Multiplier.QueueFade(fTime, 1.0f, fDuration);
		
		// These Rects determine where they will be when they fade out
		if(fadeLevel == 0f)
		{
			pSprite_INF_FreeSpins.SetMidPosition( assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(86) );
			pSprite_INF_FreeSpins.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(86).w);
			
			pSprite_INF_Multiplier.SetMidPosition( assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(83) );
			pSprite_INF_Multiplier.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(83).w);
			
			pSprite_INF_BonusPrize.SetMidPosition( assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(84) );
			pSprite_INF_BonusPrize.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(84).w);
			pSprite_INF_BonusPrize.SetFadeLevel(0.0f);
			
			pSprite_INF_FreeSpins.SetScale(1f);
			pSprite_INF_Multiplier.SetScale(1f);
			pSprite_INF_BonusPrize.SetScale(1f);
			
			pSprite_SmallTallyCredits.SetMidPosition( assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(85) );
			pSprite_SmallTallyCredits.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(85).w);
			pSprite_SmallTallyCredits.SetFadeLevel(1f);
			
			pSprite_INF_Wild_Kitty.SetFadeLevel(0.0f);
			pSprite_INF_Wild_Skyline.SetFadeLevel(0.0f);
			pSprite_INF_Wild_Diamond.SetFadeLevel(0.0f);
			pSprite_INF_Text.SetFadeLevel(0.0f);
			pSprite_KittyAnimation.SetFadeLevel(0.0f);
			
			// Emptying the lists removes the buttons and idle graphics from
			// RenderSymbolOverlayLayer.
			pList_PickemObjs.Clear();
			pList_UnpickedObjs.Clear();
			pList_PickemIdleGraphic.Clear();
		}
		else
		{
			pSprite_INF_BonusPrize.QueueFade(fTime, 1.0f, fDuration);
		}
	}
	
	// Make sure that we have already shown the background fading during BonusInit first.
	// iPickemBonusState is used as a State Machine since we're pseudo driving animations off state frame variable instead of a series of queued events ala old school
	protected virtual void UpdatePickemBonus()
	{
		// Polled each frame while the pick'em runs: 0 unlocks buttons after the intro wait, 1
		// takes a pick, 2 waits out the reveal and either re-enables buttons or finishes, 3
		// reveals what was missed, and 4 hands off to free spins.
		switch(iPickemBonusState)
		{
		case 0: // Wait for Pickem Frame to Full Fade in
			if(pSprite_DummyTimer.ActionsComplete())
			{
				for(int i = 0; i < pList_PickemObjs.Size(); i++)
				{
					pList_PickemObjs.At(i).SetButtonEnabled(true);
				}
				pSprite_INF_Text.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_Pickem_Texts[5]);
				iPickemBonusState = 1;
			}
			break;
		case 1: //Player is picking prizes
			{
				int i;
				bool bIsMouseOver = false;
				
				if(bInstaSpinsEnabled)
				{
					// Under insta-spins a random unpicked button is clicked automatically while in
					// this state.
					pList_UnpickedObjs.At(Random.Range(0, pList_UnpickedObjs.Count)).Handle_AutomatedClick();
				}
				
				// The highlight follows an enabled button under the pointer; if none is hovered it
				// is hidden below.
				for( i = 0; i < pList_PickemObjs.Size(); i++ )
				{
					if(pList_PickemObjs.At(i).IsBeingMousedOver() && pList_PickemObjs.At(i).GetButtonEnabled())
					{
						pSprite_PickemMouseOver.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(iPickemRects[i]));
						pSprite_PickemMouseOver.SetFadeLevel(1f);
						bIsMouseOver = true;
					}
				}
				
				UpdateKittyWaitingAnimations();
				
				if(!bIsMouseOver)
				{
					pSprite_PickemMouseOver.SetFadeLevel(0f);
				}
				
				// Set by HandlePickemBonusSelected when a button reports a pick.
				if(bPickemBonusSelected)
				{
					bPickemBonusSelected = false;
					
					if(!bInstaSpinsEnabled)
					{
						// This delay is to play the contents of whichever of the 10 'Tilt' samples is supposed to play for this prize reveal
						// *After* we have first waited till the intro animation for the 'Tilt" has stopped.
						float fNow = PhantomUtil.PhantomGetTimeMS();
						// Queue Scanning Animations
						float fDuration = assetMap_JadeMonkey.pAEComp_Pickem_Reveal.GetAnimationDuration();
						
						// The reveal wait lasts as long as the reveal composition, and the
						// sparkles fade out over the same time.
						pSprite_DummyTimer.QueueDummyAction(fNow, fDuration);
						pSprite_PickemSparkles.QueueFade(fNow, 0f, fDuration);
						pSprite_PickemMouseOver.SetFadeLevel(0f);
					}
					iPickemBonusState = 2;
				}
			}
			break;
		case 2: //Tilt Effect
			if(pSprite_DummyTimer.ActionsComplete())
			{
				pSprite_PickemRevealAnimation.SetFadeLevel(0f);
				pSprite_PickemRevealGlowAnimation.SetFadeLevel(0f);
				pSprite_PickemSparkles.StopAnimation();
				
				// The instruction text texture is indexed by picks remaining, so 0 picks shows
				// texture 0.
				pSprite_INF_Text.CreateFromPhantomTexture(assetMap_JadeMonkey.pTexture_Pickem_Texts[iPickemPicksRemaining]);
				pSprite_INF_BonusPrize.SetText(iBonusPrizeCount.ToString());
				pSprite_INF_Multiplier.SetText(iMultiplierCount.ToString() + "X");
				pSprite_INF_FreeSpins.SetText(iFreeSpinCount.ToString());
				
				float fNow = PhantomUtil.PhantomGetTimeMS();
				
				if(!bInstaSpinsEnabled)
				{
					pSprite_DummyTimer.QueueDummyAction(fNow, assetMap_JadeMonkey.pAEComp_Pickem_Reveal.GetAnimationDuration());
				}
				
				if(iPickemPicksRemaining == 0)
				{
					iPickemBonusState = 3;
				}
				else
				{
					// Both lists share one order, so one pointer into the unpicked list re-enables
					// exactly the unpicked buttons. Example: after button 3 is picked, buttons 0-2
					// match unpicked entries 0-2, button 3 is skipped, and button 4 matches entry
					// 3.
					int i, count = 0;
					
					for( i = 0; i < pList_PickemObjs.Size(); i++ )
					{
						if(count < pList_UnpickedObjs.Size() && pList_PickemObjs.At(i).Equals(pList_UnpickedObjs.At(count)))
						{
							count++;
							pList_PickemObjs.At(i).SetButtonEnabled(true);
						}
					}
					
					// 3, 4 or 5 seconds before a waiting voice; Random.Range(2, 4) picks sample 2
					// or 3.
					float r = Random.Range(3, 6) * 1000f;
					int iIndex = Random.Range(2, 4); // Returns one of 2 random vox
					
					pSample_WaitingForSelection = assetMap_JadeMonkey.pSamples_JMSP[iIndex];
					
					pSprite_SoundTimer.QueuePlaySound(fNow + r, pSample_WaitingForSelection);
					// The idle kitty timer is re-armed for 5 seconds each time selection resumes.
					InitKittyWaitingAnimations();
					iPickemBonusState = 1;
					
				}
			}
			break;
		// Unpicked prizes are shown one every 250 ms starting at now + 250, so 17 missed buttons
		// finish at now + 4250. The kitty outro and one of voices 10 or 11 then start at that
		// time. The wait ends 250 ms after the longer of that voice and composition 2.
		case 3: //Normal Pickem EndGame
			if(pSprite_DummyTimer.ActionsComplete())
			{
				float fNow = PhantomUtil.PhantomGetTimeMS();
				
				int i, count = 0;
				
				for( i = 0; i < pList_PickemObjs.Size(); i++ )
				{
					if(count < pList_UnpickedObjs.Size() && pList_PickemObjs.At(i).Equals(pList_UnpickedObjs.At(count)))
					{
						count++;
						
						fNow += 250;
						
						pList_PickemObjs.At(i).ShowUnpicked(fNow);
					}
				}
				
				AddKittyOutroAnimations();
				
				pSprite_KittyAnimation.QueueStartAnimation(fNow);
				int iIndex = Random.Range(10, 12); // Returns one of 2 random vox
				
				pSprite_SoundTimer.QueuePlaySound(fNow, assetMap_JadeMonkey.pSamples_JMSP[iIndex]);
				
				float fDuration = Mathf.Max(assetMap_JadeMonkey.pSamples_JMSP[iIndex].GetSampleLength(), assetMap_JadeMonkey.pAEComp_KittyAnimations[2].GetAnimationDuration());
				
				if(!bInstaSpinsEnabled)
				{
					pSprite_DummyTimer.QueueDummyAction(fNow, fDuration + 250f);
				}
				
				iPickemBonusState = 4;
			}
			break;
		// Also waits for the kitty sprite unless insta-spins are on. The prize equals total bet
		// times prize count: a total bet of 200 with 2 prize picks gives 400, shown as pennies.
		case 4:
			if(pSprite_DummyTimer.ActionsComplete())
			{
				if(pSprite_KittyAnimation.ActionsComplete() || bInstaSpinsEnabled)
				{
					float fNow = PhantomUtil.PhantomGetTimeMS();
					
					long totalBetAmount = GetTotalBetAmount(false);
					long pickemPrizeAmount = totalBetAmount * iBonusPrizeCount;
					
					pSprite_INF_BonusPrize.SetText(HydraUtil.GetFormattedNumberStringFromPennies(pickemPrizeAmount, true, m_iBetPerLine >= 100, false, 1, true));
					pSprite_INF_Multiplier.SetText(iMultiplierCount.ToString() + "X");
					
					SetFadePickemStage(fNow, 0f, 1f);
					
					if(iBonusPrizeCount > 0)
					{
						// The message texture is chosen by prize count minus one, so one prize
						// uses message 0.
						pSprite_INF_BonusPrize_Message = PhantomSpriteFactory.CreateTextureSprite(assetMap_JadeMonkey.pTexture_BonusPrizeMessages[iBonusPrizeCount - 1], assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(87), 1.0f);
					}
					else
					{
						pSprite_INF_BonusPrize.SetText(HydraUtil.GetFormattedNumberStringFromPennies(0, true, m_iBetPerLine >= 100, false, 1, true));
						pSprite_INF_BonusPrize.SetFadeLevel(1f);
					}
					
					// The retrigger animation's text layer shows the free spins won here, the
					// amount each retrigger adds.
					pSprite_Retrigger_Text.SetText(iFreeSpinCount.ToString());
					assetMap_JadeMonkey.pSample_JMMusic3.Stop();
					pSlotCelebrationManager.StartFreeSpinMusic();
					ActivateFreeSpinReel();
					
					// Pickem queues the Free Spins bonus can be given as is, and it is FIFO
					AddFreeSpinsBonusToQueue(m_BonusQueue);
					
					CheckPayoutStatus();
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Runs on each free spin while a bonus prize is held: hides the message, starts a pulse fade
	/// on the prize text and sets this bonus's win to total bet times prize count.
	/// </summary>
	protected virtual void InitBonusPrizeBonus()
	{
		float fNow = PhantomUtil.PhantomGetTimeMS();
		
		pSprite_INF_BonusPrize_Message.SetFadeLevel(0f);
		// It is possible for another Pickem Game to fire while still in Free Spins
		// Therefore, we must make sure that our INF_BonusPrize Sprite is in the correct state
		pSprite_INF_BonusPrize.SetPulseFade(fNow, 0f, 1f, 1000f, 1f, 0f); // Piggyback off this DSP's Pulse Fade to add a special screen refresh on the first fade cycle level, while waiting for the Free Spins Tally at end of FreeSpins
		
		m_i64BonusWinAmount = GetTotalBetAmount(false) * iBonusPrizeCount;
	}
	
	protected virtual void UpdateBonusPrizeBonus()
	{
		// Nothing to animate, so it moves to the next bonus at once.
		CheckPayoutStatus();// continue to the next bonus
	}

	/// <summary>
	/// Ends the base payline cycle, starts the pick'em music loop (stopped in pick'em state 4) and
	/// plays the intro over its composition length. With insta-spins nothing is queued and
	/// UpdateFSTransIn continues at once.
	/// </summary>
	protected virtual void InitFSTransIn()
	{
		if(!bInstaSpinsEnabled)
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			
			pListReelSets.At(0).EndPaylineCycle();
			
			assetMap_JadeMonkey.pSample_JMMusic3.Loop();
			
			pSprite_TransInAnim.QueueFade(fNow, 0f, 1f, 500f);
			pSprite_TransInAnim.StartAnimation();
			pSprite_DummyTimer.QueueDummyAction(fNow, pSprite_TransInAnim.GetAnimatingComposition().GetAnimationDuration());
		}
	}
	/// <summary>
	/// Set 0 is hidden here and set 1 is only activated at the end of the pick'em, so neither reel
	/// set shows during the pick'em. The stage fades in with zero duration.
	/// </summary>
	protected virtual void UpdateFSTransIn()
	{
		if(pSprite_DummyTimer.ActionsComplete())
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			
			pListReelSets.At(0).SetIsActive(false);
			pListReelSets.At(0).SetIsVisible(false);
			pListReelSets.At(0).SetDoBroadcastLineInfo(false);
			
			SetFadePickemStage(fNow, 1f, 0f);
			
			pInfoText_Base.SetEnabled(false);
			pSprite_TransInAnim.SetFadeLevel(0f);
			CheckPayoutStatus();
		}
	}

	/// <summary>
	/// Shows the retrigger animation. With normal spins the count is added after 2000 ms through
	/// the HydraTime timer and the retrigger sample plays; with insta-spins it is added at once.
	/// </summary>
	protected virtual void InitFSRetrigger()
	{
		float fNow = PhantomUtil.PhantomGetTimeMS();
		float fDuration = 2000f;

		pSprite_RetriggerAnim.SetFadeLevel(1f);
		pSprite_RetriggerAnim.StartAnimation();

		if (!bInstaSpinsEnabled)
		{
			HydraTime.StartTimer(fDuration, false, iRetriggerTimerID, UpdateRetriggerCount);
		}
		else
		{
			UpdateRetriggerCount();
		}

		if(!bInstaSpinsEnabled)
		{
			assetMap_JadeMonkey.pSample_JMRetrigger.Play();
			pSprite_DummyTimer.QueueDummyAction(fNow, pSprite_RetriggerAnim.GetAnimatingComposition().GetAnimationDuration());
		}
	}

	/// <summary>
	/// The label is queued from the old remaining count plus iFreeSpinCount before the count
	/// changes: 8 left plus 10 shows "18".
	/// </summary>
	private void UpdateRetriggerCount()
	{
		pSprite_INF_FreeSpins.QueueChangeText(PhantomUtil.PhantomGetTimeMS(), (m_iNumberOfFreeSpins+iFreeSpinCount).ToString());
		AdjustNumberOfFreeSpins(iFreeSpinCount, true);
	}

	/// <summary>
	/// Hides the retrigger animation when the dummy wait ends and moves on.
	/// </summary>
	protected virtual void UpdateFSRetrigger()
	{
		if(pSprite_DummyTimer.ActionsComplete())
		{
			pSprite_RetriggerAnim.SetFadeLevel(0f);
			CheckPayoutStatus();
		}
	}

	/// <summary>
	/// Plays the tally sample and queues one of voices 12-19 at its end. HUD counters go back to
	/// their pick'em rects and placeholders, the base game is restored and the celebration total
	/// shows in rect 81 from 1.5 s in. The wait covers both samples.
	/// </summary>
	protected virtual void InitFSTallyBonus()
	{
		float fNow = PhantomUtil.PhantomGetTimeMS();
		
		assetMap_JadeMonkey.pSample_JMBonusTally.Play();
		
		int iIndex = Random.Range(12, 20);
		pSprite_SoundTimer.QueuePlaySound(fNow + assetMap_JadeMonkey.pSample_JMBonusTally.GetSampleLength(), assetMap_JadeMonkey.pSamples_JMSP[iIndex]);
		
		pSprite_INF_FreeSpins.SetText("5");
		pSprite_INF_FreeSpins.SetMidPosition( assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(74) );
		pSprite_INF_FreeSpins.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(74).w);
		pSprite_INF_FreeSpins.SetFadeLevel(0.0f);
		
		pSprite_INF_Multiplier.SetText("1");
		pSprite_INF_Multiplier.SetMidPosition( assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(75) );
		pSprite_INF_Multiplier.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(75).w);
		pSprite_INF_Multiplier.SetFadeLevel(0.0f);
		
		pSprite_INF_BonusPrize.SetText("0");
		pSprite_INF_BonusPrize.SetMidPosition( assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(76) );
		pSprite_INF_BonusPrize.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(76).w);
		pSprite_INF_BonusPrize.ClearActionsQueue();
		pSprite_INF_BonusPrize.EndPulseFade(0f);
		
		pSprite_SmallTallyCredits.SetFadeLevel(0f);
		
		pSprite_TallyAnim.SetFadeLevel(1f);
		pSprite_TallyAnim.StartAnimation();
		
		CalibrateNormalSpins();
		
		// The tally shows the celebration manager's current value, formatted from pennies.
		pSprite_TallyCredits.SetText(HydraUtil.GetFormattedNumberStringFromPennies(pSlotCelebrationManager.GetCurrentValue(), true, m_iBetPerLine >= 100, false, 1, true));
		pSprite_TallyCredits.SetMidPosition( assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(81) );
		pSprite_TallyCredits.SetDrawWithinWidth(assetMap_JadeMonkey.cl_JadeMonkey.GetRect(81).w);		
		pSprite_TallyCredits.SetScale(1f);
		
		pSprite_TallyCredits.QueueFade(fNow + 1500, 0, 1, 1);
		
		DoKittyTallyBonusAnimations();
		
		pSlotCelebrationManager.StopFreeSpinMusic(1f);
		
		if(!bInstaSpinsEnabled)
		{
			float fDuration = assetMap_JadeMonkey.pSample_JMBonusTally.GetSampleLength() + assetMap_JadeMonkey.pSamples_JMSP[iIndex].GetSampleLength();
			pSprite_DummyTimer.QueueDummyAction(fNow, fDuration);
		}
	}

	/// <summary>
	/// When the wait ends, tally layers and kitty hide, infotexts come back and any wild
	/// conversions on free symbols 0-2 are undone.
	/// </summary>
	protected virtual void UpdateFSTallyBonus()
	{
		if(pSprite_DummyTimer.ActionsComplete())
		{
			pSprite_TallyCredits.SetFadeLevel(0f);
			pSprite_TallyAnim.SetFadeLevel(0f);
			pSprite_KittyAnimation.SetFadeLevel(0f);
			
			pInfoText_Base.SetEnabled(true);
			
			if(bAddExtraWildCards)
			{
				bAddExtraWildCards = false;
				
				ChangeFreeSpinSymbolToWild(0, false);
				ChangeFreeSpinSymbolToWild(1, false);
				ChangeFreeSpinSymbolToWild(2, false);
			}
			
			CheckPayoutStatus();
		}
	}
	
	/// <summary>
	/// Turns a free-spin symbol wild by giving it the extra-wild animation and symbol 8's pays, or
	/// restores its own animation and pays; wild behaviour is set to match.
	/// </summary>
	private void ChangeFreeSpinSymbolToWild(int iSymbolType, bool bIsWild)
	{
		if(bIsWild)
		{
			pSymbols_Free[iSymbolType].SetAnimatingComposition(assetMap_JadeMonkey.pAnims_ExtraWildSymbols[iSymbolType]);
			pSymbols_Free[iSymbolType].SetSymbolPay(mathModel.GetHydraSymbolPays(8));
		}
		else
		{
			pSymbols_Free[iSymbolType].SetAnimatingComposition(assetMap_JadeMonkey.pAnims_FreeSymbols[iSymbolType]);
			pSymbols_Free[iSymbolType].SetSymbolPay(mathModel.GetHydraSymbolPays(iSymbolType));
		}
		
		pSymbols_Free[iSymbolType].SetWildBehavior(bIsWild, true);
	}
	#endregion
	
	/// <summary>
	/// Callback from a pick'em button with its creation index and prize value. It locks all
	/// buttons, removes the pick from the unpicked list, sets the flag for UpdatePickemBonus, plays
	/// reveal effects on the button and applies the prize. Voices are delayed 2400 ms, or 1 ms with
	/// insta-spins.
	/// </summary>
	private void HandlePickemBonusSelected(int iID, int iValue, float fRevealDuration)
	{
		// Pickem Reveal Queues
		
		for(int i = 0; i < pList_PickemObjs.Size(); i++)
		{
			pList_PickemObjs.At(i).SetButtonEnabled(false);
		}
		// Do we want to add this object to seen's list
		pList_UnpickedObjs.Remove(pList_PickemObjs.At(iID));
		bPickemBonusSelected = true;
		iPickemPicksRemaining--;
		
		AddKittyCelebrationAnimations();
		// The kitty is started only when idle; otherwise UpdateKittyAnimationQueue picks up the
		// new entries once the current animation ends.
		if(pSprite_KittyAnimation.ActionsComplete())
		{
			pSprite_KittyAnimation.StartAnimation();
		}
		
		pSprite_PickemRevealAnimation.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(iPickemRects[iID]));
		pSprite_PickemRevealAnimation.SetFadeLevel(1f);
		pSprite_PickemRevealAnimation.StartAnimation();
		
		pSprite_PickemRevealGlowAnimation.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(iPickemRects[iID]));
		pSprite_PickemRevealGlowAnimation.SetFadeLevel(1f);
		pSprite_PickemRevealGlowAnimation.StartAnimation();
		
		
		pSprite_PickemSparkles.SetMidPosition(assetMap_JadeMonkey.cl_JadeMonkey.GetNewMidPoint(iPickemRects[iID]));
		pSprite_PickemSparkles.SetFadeLevel(1f);
		pSprite_PickemSparkles.StartAnimation();
		
		
		float fNow = PhantomUtil.PhantomGetTimeMS();
		float fDelayTime = bInstaSpinsEnabled ? 1 : 2400f;
		
		// Pending voices are dropped and any waiting voice stopped so only this pick's sound
		// plays.
		pSprite_SoundTimer.ClearActionsQueue();
		if(pSample_WaitingForSelection != null)
		{
			pSample_WaitingForSelection.Stop();
		}
		
		// Sound for revealing prize
		// Kill last Pickem Prize sound
		if(iSamplePickRevealCount > 0)
		{
			assetMap_JadeMonkey.pSamples_JMtilepick[iSamplePickRevealCount - 1].SetFadeOut(500);
		}
		assetMap_JadeMonkey.pSamples_JMtilepick[iSamplePickRevealCount].Play();
		iSamplePickRevealCount++;
		
		switch(iValue)
		{
		// Values 0-2 turn free symbol 0, 1 or 2 wild and place a thumbnail in the next slot. Voice
		// 5 plays if a wild was already picked, else voice 4.
		case 0:
			if(!bInstaSpinsEnabled)
			{
				if(bAddExtraWildCards) //play a different vo
					pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[5]); //still praise the player's choice
				else
					pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[4]);
			}
			bAddExtraWildCards = true;
			
			pSprite_INF_Wild_Kitty.SetFadeLevel(1f);
			pSprite_INF_Wild_Kitty.SetMidPosition( iPickemWildRect[iNumOfWildPicked++] );
			
			ChangeFreeSpinSymbolToWild(0, true);
			break;
		case 1:
			if(!bInstaSpinsEnabled)
			{
				if(bAddExtraWildCards) //play a different vo
					pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[5]); //still praise the player's choice
				else
					pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[4]);
			}
			bAddExtraWildCards = true;
			
			pSprite_INF_Wild_Skyline.SetFadeLevel(1f);
			pSprite_INF_Wild_Skyline.SetMidPosition( iPickemWildRect[iNumOfWildPicked++] );
			
			ChangeFreeSpinSymbolToWild(1, true);
			break;
		case 2:
			if(!bInstaSpinsEnabled)
			{
				if(bAddExtraWildCards) //play a different vo
					pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[5]); //still praise the player's choice
				else
					pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[4]);
			}
			bAddExtraWildCards = true;
			
			pSprite_INF_Wild_Diamond.SetFadeLevel(1f);
			pSprite_INF_Wild_Diamond.SetMidPosition( iPickemWildRect[iNumOfWildPicked++] );
			
			ChangeFreeSpinSymbolToWild(2, true);
			break;
		case 3:
			// Net gain of one pick after the decrement above: 3 remaining becomes 3 - 1 + 2 = 4.
			iPickemPicksRemaining += 2;
			if(!bInstaSpinsEnabled)
			{
				pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[6]);
			}
			break;
		case 4:
			// Values 4-6 add the math model's extra free spins for that value.
			iFreeSpinCount += ((JadeMonkeyHDMathModel)mathModel).GetAdditionalFreeSpins(iValue);
			if(!bInstaSpinsEnabled)
			{
				pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[8]);
			}
			break;
		case 5:
			iFreeSpinCount += ((JadeMonkeyHDMathModel)mathModel).GetAdditionalFreeSpins(iValue);
			if(!bInstaSpinsEnabled)
			{
				pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[8]);
			}
			break;
		case 6:
			iFreeSpinCount += ((JadeMonkeyHDMathModel)mathModel).GetAdditionalFreeSpins(iValue);
			if(!bInstaSpinsEnabled)
			{
				pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[8]);
			}
			break;
		case 7:
			// Value 7 adds 2 and value 8 adds 1 to the multiplier; from 1, picking both gives 4X.
			iMultiplierCount += 2;
			if(!bInstaSpinsEnabled)
			{
				pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[7]);
			}
			break;
		case 8:
			iMultiplierCount += 1;
			if(!bInstaSpinsEnabled)
			{
				pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[7]);
			}
			break;
		case 9:
			// Each value-9 pick adds one bonus prize, paid as total bet on every free spin.
			iBonusPrizeCount += 1;
			if(!bInstaSpinsEnabled)
			{
				pSprite_SoundTimer.QueuePlaySound(fNow + fDelayTime, assetMap_JadeMonkey.pSamples_JMSP[9]);
			}
			break;
		}
	}
	
	/// <summary>
	/// Appends the animation; if it is one of the compositions listed in
	/// iKittyAnimationIndexThatRequiresPlayback (matched by reference), a reversed clone follows
	/// it, so it plays forward then back.
	/// </summary>
	void AddKittyAnimationToQueue(AnimatingAEComposition pAnimation)
	{
		KittyAnimationQueue.Add(pAnimation);
		var _pAnimation = pAnimation;
		for (var i = 0; i < assetMap_JadeMonkey.iKittyAnimationIndexThatRequiresPlayback.Length; i++) {
			if (_pAnimation == assetMap_JadeMonkey.pAEComp_KittyAnimations[assetMap_JadeMonkey.iKittyAnimationIndexThatRequiresPlayback[i]]) {
				AnimatingAEComposition _pAnimationClone = _pAnimation.Clone();
				_pAnimationClone.FlipPlayback();
				KittyAnimationQueue.Add(_pAnimationClone);
			}
		}
	}
	
	/// <summary>
	/// Called every frame from RenderGameOverlay. When the kitty is idle and entries wait, the
	/// front entry is loaded and started. A reversed clip starts from its end frame 500 ms later,
	/// with no delay if the finished animation was composition 2.
	/// </summary>
	void UpdateKittyAnimationQueue()
	{
		pSprite_KittyAnimation.Update();
		pSprite_KittyAnimation.Draw();
		
		if(pSprite_KittyAnimation.ActionsComplete() && KittyAnimationQueue.Count > 0)
		{
			var startTime = PhantomUtil.PhantomGetTimeMS();
			float playbackTransitionDuration = 500.0f;
			
			if(pSprite_KittyAnimation.GetAEComp() == assetMap_JadeMonkey.pAEComp_KittyAnimations[2]) // KittyOutro is the anim being played
			{
				playbackTransitionDuration = 0.0f; // It's scripted to be starting almost at its last frame, thus speeding up the transition by removing 'playbackTransitionTime'.
			}
			
			pSprite_KittyAnimation.CreateFromAnimatingAEComposition(KittyAnimationQueue.At(0));
			
			if(KittyAnimationQueue.At(0).IsFlippedPlayback())
			{
				startTime += playbackTransitionDuration;
				pSprite_KittyAnimation.GetAEComp().SetCurrentFrame(pSprite_KittyAnimation.GetAEComp().GetEndFrame());
			}
			pSprite_KittyAnimation.QueueStartAnimation(startTime);
			KittyAnimationQueue.RemoveAt(0);
		}
	}
	
	//Wait 5 seconds to check if there is a different animation while waiting
	void InitKittyWaitingAnimations() { fKittyWaitingTimer = PhantomUtil.PhantomGetTimeMS() + 5000f; }
	
	/// <summary>
	/// Queues an idle animation for the current pose once the 5 s timer has passed, then re-arms
	/// it. The timer starts at 0, so the first poll in state 1 of the first pick'em queues one at
	/// once.
	/// </summary>
	void UpdateKittyWaitingAnimations()
	{
		if(PhantomUtil.PhantomGetTimeMS() > fKittyWaitingTimer)
		{
			if(iKittyState == 0)
			{
				ChangeKittyWaitingForwardAnimations();
			}
			else if(iKittyState == 1)
			{
				ChangeKittyWaitingSideAnimations();
			}
			
			InitKittyWaitingAnimations();
		}
	}
	
	/// <summary>
	/// Forward pose: composition 9 or 10 then rest 5, or 6 then 4, which switches to the side pose.
	/// </summary>
	void ChangeKittyWaitingForwardAnimations()
	{
		int iRand = Random.Range(0, 3);
		switch(iRand)
		{
		case 0:
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[9]);
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[5]);
			break;
		case 1:
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[10]);
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[5]);
			break;
		case 2:
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[6]);
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[4]);
			//SWITCH STATE
			iKittyState = 1;
			break;
		}
	}
	
	/// <summary>
	/// Side pose: composition 8 then 4, or 7 then 5, which switches back to the forward pose.
	/// </summary>
	void ChangeKittyWaitingSideAnimations()
	{
		int iRand = Random.Range(0, 2);
		switch(iRand)
		{
		case 0:
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[8]);
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[4]);
			break;
		case 1:
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[7]);
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[5]);
			//SWITCH STATE
			iKittyState = 0;
			break;
		}
	}
	
	/// <summary>
	/// A random celebration, preceded by the pose change it needs: 1 then 5 or 3 then 5 in the
	/// forward pose, 0 then 4 in the side pose.
	/// </summary>
	void AddKittyCelebrationAnimations()
	{
		int iRand = Random.Range(0, 3);
		switch(iRand)
		{
		case 0:
			if(iKittyState != 0)
			{
				AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[7]);
				iKittyState = 0;
			}
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[1]);
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[5]);
			break;
		case 1:
			if(iKittyState != 1)
			{
				AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[6]);
				iKittyState = 1;
			}
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[0]);
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[4]);
			break;
		case 2:
			if(iKittyState != 0)
			{
				AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[7]);
				iKittyState = 0;
			}
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[3]);
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[5]);
			break;
		}
	}
	
	/// <summary>
	/// Returns to the forward pose if needed, then plays composition 2 and rests on 5;
	/// UpdateKittyAnimationQueue skips the reverse delay after composition 2.
	/// </summary>
	void AddKittyOutroAnimations()
	{
		if(iKittyState != 0)
		{
			AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[7]);
			iKittyState = 0;
		}
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[2]);
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[5]);
	}
	
	/// <summary>
	/// Fixed intro sequence; it passes through 6 and then 7, the same pair used to switch poses,
	/// and leaves iKittyState unchanged.
	/// </summary>
	void AddKittyIntroAnimations()
	{
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[2]);
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[6]);
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[0]);
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[7]);
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[3]);
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[5]);
	}
	
	/// <summary>
	/// Shows and restarts the kitty's current composition, then queues 5, 2, 5 behind it.
	/// </summary>
	void DoKittyTallyBonusAnimations()
	{
		pSprite_KittyAnimation.SetFadeLevel(1f);
		pSprite_KittyAnimation.StartAnimation();
		
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[5]);
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[2]);
		AddKittyAnimationToQueue(assetMap_JadeMonkey.pAEComp_KittyAnimations[5]);
	}
	
	/// <summary>
	/// Adds cheats: a free-spin cheat whose stops land symbol 7 on all five reels of both sets,
	/// which is enough to trigger either bonus path. It also adds bankroll and free-spin cheats and
	/// a prize-reveal toggle whose button index is kept for its colour.
	/// </summary>
	protected override void InitCheatWindow()
	{
		base.InitCheatWindow();
		
		//FREE SPINS
		HydraReelSet pReelSet;
		int i, n;
		
		// Stops are indexed [reel set][reel][0], one stop per reel.
		int[][][] stops = new int[2][][];
		for(i = 0; i < 2; i++)
		{
			stops[i] = new int[iNumberOfReels][];
			for(n = 0; n < iNumberOfReels; n++)
			{
				stops[i][n] = new int[1];
			}
		}
		
		pReelSet = pListReelSets.At(0);
		stops[0][0][0] = pReelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(7);
		stops[0][1][0] = pReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(7);
		stops[0][2][0] = pReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(7);
		stops[0][3][0] = pReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(7);
		stops[0][4][0] = pReelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(7);
		
		pReelSet = pListReelSets.At(1);
		stops[1][0][0] = pReelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(7);
		stops[1][1][0] = pReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(7);
		stops[1][2][0] = pReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(7);
		stops[1][3][0] = pReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(7);
		stops[1][4][0] = pReelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(7);
		
		pCheatWindow.ActivateFreeSpinCheat(stops);
		// Kills Bankroll so player can 'cash out' instantly
		pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);
		pCheatWindow.AddCustomCheat("Kill Freespins", KillFreeSpins, true);
		
		pCheatWindow.AddCustomCheat("Show Prizes", HandleShowPrizes, true);
		iPickemPrizeCheat = pCheatWindow.GetLastCustomButtonIndex();
		pCheatWindow.SetCheatTextColor(iPickemPrizeCheat, bPickemCheatEnabled);
	}
	
	private void CheatKillBankRoll(ButtonEvent e)
	{
		// Sets credits equal to the largest total bet.
		m_iCredits = GetMaxTotalBetAmount(true);
	}
	
	private void KillFreeSpins(ButtonEvent e)
	{
		// Sets the remaining count to 1, so the next free spin is the last.
		m_iNumberOfFreeSpins = 1;
	}
	
	/// <summary>
	/// Toggles showing every pick'em button's prize at half visibility, or hiding it; the second
	/// argument is passed as 0.5 either way.
	/// </summary>
	private void HandleShowPrizes(ButtonEvent e)
	{
		bPickemCheatEnabled = !bPickemCheatEnabled;// toggle
		
		pCheatWindow.SetCheatTextColor(iPickemPrizeCheat, bPickemCheatEnabled);
		
		for( int i = 0; i < pList_PickemObjs.Size(); i++ )
		{
			HydraPickemObject pObj = pList_PickemObjs.At(i);
			
			float fVisibility = bPickemCheatEnabled ? 0.5f : 0f;
			
			pObj.SetPrizeVisibility(fVisibility, 0.5f);
		}	
	}
	#endregion EXECUTION FUNCTIONS 
}
}
