/*
 * Runs one six-reel, four-row slot game with 80 paylines on top of the shared blade base class. It
 * loads its asset bundle, builds the symbol set and two reel sets (base and free spins) from the
 * math model, and wires reel landing, payline and bonus callbacks into them. When three or more
 * bonus symbols land, it queues trans-in and free-spin bonuses, or a retrigger during free spins,
 * and after the last spin it queues a trans-out. Those phases run as small state machines: each
 * queues timed sprite actions on `pSprite_Timer`, polls `ActionsComplete` each frame, and then
 * advances `iBonusSubstate` or calls `CheckPayoutStatus`. The win-stack panel exists only when
 * insta-spins are off, so every use of it is guarded by that flag.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.BullElephantHD
{
/// <summary>
/// These IL2CPP options turn off generated null, array-bounds and divide-by-zero checks for the
/// class, so a bad index or a null reference here is not caught as a managed exception on IL2CPP
/// builds.
/// </summary>
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
public class BullElephantHDSlotGame : HydraBladeSlotGameHD
{
	public BullElephantHDSlotGame() : base()
	{
	}

	/// <summary>
	/// Asset map for this game's bundle; set in `InitAssetBundles`, and almost every later init
	/// step reads from it.
	/// </summary>
	protected BullElephantHDAssetMap pAssetMap_BullElephantHD;
	/// <summary>
	/// Twelve symbols, index 0 the wild and index 11 the bonus scatter; both reel sets share this
	/// one array.
	/// </summary>
	protected HydraSymbol[] pSymbols_Main;
	protected HydraSymbol[] pSymbols_Free;
	private PhantomRect pSymbolRect;
	private const float _FLOAT0 = 0.0f;
	private const float _FLOAT1 = 1.0f;
	private const float _FLOAT_HALF = 0.5f;
	private const float _FLOAT_THOUSAND = 1000.0f;
	protected const int iNumberOfReels = 6;
	protected const int iNumberOfRows = 4;
	protected const float fGameWindupRiseDivisor = 1.5f;
	protected const float fGameWindupDurationDivisor = 6.0f;
	private PhantomPoint mPhantomMidPoint = new PhantomPoint(0.5f, 0.5f);
	/// <summary>
	/// Landing animations spawned by `PlayBonusLanding`; drawn each frame in
	/// `DrawBonusLandingSymbols` and emptied by `ClearOverlaysAndSetSymbolTypes`.
	/// </summary>
	protected PhantomArrayList<PhantomSprite> pList_NormalBonusLandingSprites;
	private PhantomSprite pSprite_ReelFrame;
	/// <summary>
	/// Counts the reels whose bonus landing got the trigger animation and sound this spin, not
	/// symbols; it picks which trigger sample plays and whether a later reel still counts.
	/// </summary>
	private int iNumberOfBonusSymbolsLanded = 0;
	/// <summary>
	/// Sum of bonus symbols across every reel landed this spin; feeds the initial and retrigger
	/// free-spin counts. Both counters reset in `ResetSpinBasedVariables`.
	/// </summary>
	private int iTotalNumberOfBonusSymbolsLanded = 0;
	/// <summary>
	/// Holds no image; used only as a timing gate. Phases queue a dummy action or fade on it and
	/// then wait for `ActionsComplete` before moving on.
	/// </summary>
	protected PhantomSprite pSprite_Timer = new PhantomSprite();
	private PhantomSprite pSpriteTouchToStart;
	private PhantomSprite pSpriteFSTransition;
	private PhantomSprite pSprite_WinstackFreeSpinsText;
	private PhantomSprite pSprite_WinstackFreeAwardedText;
	private PhantomSprite[] pSprites_InfoTexts;
	private PhantomSprite pSprite_BonusTriggered;
	private PhantomSprite pSpriteFSRetrigger;
	private PhantomSprite pSpriteBonusGuarantee;
	private PhantomSprite pSpriteBonusGuaranteeWinStack;
	private PhantomSprite pSprite_WinstackFSRetriggerText;
	private PhantomSprite pSprite_FreeSpinIntroSoundController = new PhantomSprite();  // Sound Helper sprite
	/// <summary>
	/// Timer ID passed to `HydraTime.StartTimer` when the free-spin intro sound is scheduled to
	/// hand over to the loop music.
	/// </summary>
	private int iFSLOOPTimerID = -1;

	protected HydraInfotext pInfoText_Base;
	protected NewWinstack pNewWinstack;
	private PhantomSprite pSprite_BonusHitAnimTimer;
	/// <summary>
	/// True between the intro sound starting in `UpdateFSTransIn` and `CallFSSoundLoop`; while
	/// true, `ResetSpinBasedVariables` restores the intro sound's volume after a win muted it.
	/// </summary>
	private bool IsFSIntroPlaying = false;
	private int iCheatShowClumpID;
	/// <summary>
	/// Set when the free-spin trans-in starts and cleared at the end of the trans-out, so
	/// `CalibrateNormalSpins` leaves the free-spin trigger line alone while free spins are under
	/// way.
	/// </summary>
	private bool isCameOutFS;
	/// <summary>
	/// Step counter shared by the trans-in (1, 2, 3) and trans-out (0, 1) state machines; each
	/// `Init` method sets the starting value that its `Update` counterpart checks.
	/// </summary>
	private int iBonusSubstate;

	public override PhantomSample GetIntroMusic()
	{
		return pAssetMap_BullElephantHD.bullElephantSounds[3];
	}

	public override void InitPreAssetVariables()
	{
		base.InitPreAssetVariables();
		// 80 paylines with two lines per bet unit; `m_iPaylinesBetCount` is the line count used by
		// each reel set's `SetPaylinesBetCount`.
		m_iNumberOfPaylines = 80;
		m_iPaylinesBetCount = 80L;
		m_iBetPerLine = CONFIG_defaultBetPerLine;
		m_iLinesPerBet = 2L;
	}

	public override void InitPostAssetVariables()
	{
		base.InitPostAssetVariables();

		// In insta-spin mode `pNewWinstack` is never created and stays null. Render, update and
		// calibration code therefore checks `bInstaSpinsEnabled` before touching it, and `Dispose`
		// checks for null.
		if(!bInstaSpinsEnabled)
		{
			LoadWinstack();
		}
	}

	private void LoadWinstack()
	{
		IWinstackAssets winstackAssets = new BullElephantHDNewWinstackAssets(pAssetMap_BullElephantHD, pAssetMap_Blade.pFont_Blue, assetMap_HydraBase.pTexture_whiteBox);
		pNewWinstack = new NewWinstack(winstackAssets);
		// Symbol 11, the bonus, is drawn in the win stack's mini-symbol area from its AE
		// composition rather than from a tile frame.
		pNewWinstack.AddSymbolUsesAECompForMiniSymbol(11, true);
		pNewWinstack.Reset();
		pNewWinstack.ShowDecimalsInWinAmount = false;

		// Set spacing and scaling for the AE symbols
		for(int x = 0; x < 12; x++)
		{
			// All twelve symbol indices get the same spacing factor of 1.1 and scale of 0.4 in the
			// win stack.
			pNewWinstack.AddSpacingFactorOverrideForSymbolIndex(x, 1.1f);
		}
		for(int x = 0; x < 12; x++)
		{
			pNewWinstack.AddScaleOverrideForSymbolIndex(x, 0.4f);
		}
	}

	public override bool CollectablesEnabled()
	{
		return true;
	}

	protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
	{
		base.SetupCollectablesInfo(collectableInfo);
		// Reel set 0 and reel set 1 are registered with the same second value, 24; only set 1 gets
		// a third value, 92, which equals the free-spins bonus ID used when queuing.
		collectableInfo.SetReelSetInfo(0, 24, -1);
		collectableInfo.SetReelSetInfo(1, 24, 92);
	}

	public override float GetPaylineCycleInterval()
	{
		// The payline renderer reuses this value: `SetupPaylineRenderer` passes 0.4 of it, so 800
		// ms normally and 2 ms with insta-spins.
		return (this.bInstaSpinsEnabled) ? 5.0f : 2000.0f;
	}

	public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
	{
		base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
		pAssetMap_BullElephantHD = new BullElephantHDAssetMap(pLoadedBundles["BullElephantHD.unity3d"], stageWidth, stageHeight);
	}

	protected override void InitCoords()
	{
		base.InitCoords();
		// The second blade coordinate, the dashboard message rect, is replaced by a zero-height
		// line along the bottom edge of the reels. For example, reels spanning y = 0.2 with h =
		// 0.6 give y = 0.8 and h = 0.
		PhantomRect pNewDashRect = GetRectForAllReels(iNumberOfReels);
		pNewDashRect.y += pNewDashRect.h;
		pNewDashRect.h = 0.0f;

		pList_HydraBladeCoords.ReplaceAt(1, pNewDashRect);

		// Runs after the coordinate replacement, so scaling setup sees the new rect.
		InitScalingVariables();
	}

	private PhantomRect GetRectForAllReels(int iNumberOfReels)
	{
		// Bounding box from the top-left of reel 0 to the bottom-right of the last reel. For
		// example, x 0.1 to 0.1 and x 0.8 plus w 0.1 gives w = 0.8.
		PhantomRect pFirstRect = GetRectForReel(0);
		PhantomRect pLastRect = GetRectForReel(iNumberOfReels - 1);

		return new PhantomRect(pFirstRect.x, pFirstRect.y, (pLastRect.x + pLastRect.w) - pFirstRect.x, (pLastRect.y + pLastRect.h) - pFirstRect.y);
	}

	private PhantomRect GetRectForReel(int iReelID)
	{
		PhantomRect pReturnRect = new PhantomRect();
		// Reel IDs map to coordinate rects in reverse: reel 0 reads rect 50 and reel 5 reads rect
		// 45. Any other ID falls through and returns an empty, default `PhantomRect`.
		switch(iReelID)
		{
			case 0:
				pReturnRect = pAssetMap_BullElephantHD.coordLoader.GetRect(50); break;
			case 1:
				pReturnRect = pAssetMap_BullElephantHD.coordLoader.GetRect(49); break;
			case 2:
				pReturnRect = pAssetMap_BullElephantHD.coordLoader.GetRect(48); break;
			case 3:
				pReturnRect = pAssetMap_BullElephantHD.coordLoader.GetRect(47); break;
			case 4:
				pReturnRect = pAssetMap_BullElephantHD.coordLoader.GetRect(46); break;
			case 5:
				pReturnRect = pAssetMap_BullElephantHD.coordLoader.GetRect(45); break;
		}

		return pReturnRect;
	}	

	public override void InitMathModel()
	{
		base.InitMathModel();

		// The math model must exist before `InitSymbolLists` and `InitReelSets`, because symbol
		// pays and reel strips are read from it.
		mathModel = new BullElephantHDMathModel();
		mathModel.SetMathLoader(pAssetMap_BullElephantHD.mathLoader);
		mathModel.InitMathVars();
	}

	public override void InitPhantomSprites()
	{
		base.InitPhantomSprites();
		// Base Sprites
		pList_NormalBonusLandingSprites = new PhantomArrayList<PhantomSprite>();
	

		// The transition sprite and the other overlays start at fade 0 (third argument 0.0f) and
		// are revealed later by queued fades in the bonus phases.
		pSpriteFSTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BullElephantHD.aeCompAnims[10], mPhantomMidPoint, 0.0f);
		pSpriteFSTransition.SetScale(40);

		pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BullElephantHD.aeCompAnims[6], mPhantomMidPoint, 1.0f);

		pSpriteTouchToStart = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BullElephantHD.pTextures[2], pAssetMap_BullElephantHD.coordLoader.GetMidPoint(44), 0.0f);
		pSprite_WinstackFreeSpinsText = PhantomSpriteFactory.CreateFontSprite(pAssetMap_BullElephantHD.pFont_FreeSpins, pAssetMap_BullElephantHD.coordLoader.GetMidPoint(52), 0.0f, "0", 1.0f);
		pSprite_WinstackFSRetriggerText = PhantomSpriteFactory.CreateFontSprite(pAssetMap_BullElephantHD.pFont_FreeSpins, pAssetMap_BullElephantHD.coordLoader.GetMidPoint(59), 0.0f, "0", 1.0f);

		pSprite_WinstackFreeAwardedText = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BullElephantHD.INF_FS_Awarded, pAssetMap_BullElephantHD.coordLoader.GetMidPoint(42), 1.0f);
		// Created with 1.0f and then forced to fade 0, so `ResetSpinBasedVariables` sees it as
		// hidden until the trans-in fades it in.
		pSprite_WinstackFreeAwardedText.SetFadeLevel(0.0f);

		pSprite_BonusTriggered = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BullElephantHD.INF_FS_Bonus_Triggered, pAssetMap_BullElephantHD.coordLoader.GetMidPoint(43), 0.0f);

		pSpriteFSRetrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BullElephantHD.aeCompAnims[12], mPhantomMidPoint, 0.0f);

		// The guarantee animation and its win-stack copy each get their own clone of the same
		// composition, so animating one does not drive the other.
		pSpriteBonusGuarantee = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BullElephantHD.aeCompAnims[13].Clone(), mPhantomMidPoint, 0.0f);
		PhantomPoint pGuranteeStack = pAssetMap_BullElephantHD.coordLoader.GetMidPoint(34);
		// The win-stack copy sits at coordinate 34's midpoint with x scaled by 1.12 and y by 0.97,
		// and is shrunk to 0.2 scale below.
		pGuranteeStack.x = pGuranteeStack.x * 1.12f;
		pGuranteeStack.y = pGuranteeStack.y * 0.97f;

		pSpriteBonusGuaranteeWinStack = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BullElephantHD.aeCompAnims[13].Clone(), pGuranteeStack, 0.0f);
		pSpriteBonusGuaranteeWinStack.SetScale(0.2f);

		pSprite_BonusHitAnimTimer = new PhantomSprite();
	}

	protected override void InitSymbolRanks()
	{
		base.InitSymbolRanks();
	}

	protected override void InitSymbolLists()
	{
		base.InitSymbolLists();

		// Shared cell size for every symbol; all twelve `HydraSymbol` objects are built with this
		// rect's width and height.
		pSymbolRect = pAssetMap_BullElephantHD.coordLoader.GetRect(51);

		pSymbols_Main = new HydraSymbol[12];
		for(int i = 0; i < 12; i++)
		{
			HydraSymbol pCurrentSymbol;
			// Special Case for the bonus symbol...
			if(i == 11)
			{
				// The bonus symbol has no tile frames (an empty `AnimatingTileMap`); its look
				// comes from this composition, switched to relative clipping before it is
				// attached.
				pAssetMap_BullElephantHD.aeCompAnims[7].SetRelativeClipRect(true);

				pCurrentSymbol = new HydraSymbol(i, new AnimatingTileMap(), pSymbolRect.w, pSymbolRect.h);
				pCurrentSymbol.SetAECompAsSymbolAnimation(pAssetMap_BullElephantHD.aeCompAnims[7]);
				pCurrentSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				pCurrentSymbol.SetIsScatterSymbol(true);
			}
			// Special case for lion (Expanding Wild)
			else if(i == 0)
			{
				pCurrentSymbol = new HydraSymbol(i, pAssetMap_BullElephantHD.pAnims_BaseSymbols[i], pSymbolRect.w, pSymbolRect.h);
				pCurrentSymbol.SetAECompAsSymbolAnimation(pAssetMap_BullElephantHD.aeCompAnims[8]);
				pCurrentSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			}
			else
			{
				pCurrentSymbol = new HydraSymbol(i, pAssetMap_BullElephantHD.pAnims_BaseSymbols[i], pSymbolRect.w, pSymbolRect.h);
				pCurrentSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
			}

			pSymbols_Main[i] = pCurrentSymbol;
		}

		// Wilds
		pSymbols_Main[0].SetWildBehavior(true, true);

		// Bonus
		pSymbols_Main[11].SetIsBonusSymbol(true);
		// The bonus symbol does not substitute as a wild, is flagged as both scatter and bonus,
		// and uses its own render behaviour; `ReelHasBonusSymbol` and the bonus counters rely on
		// `IsBonusSymbol`.
		pSymbols_Main[11].SetWildBehavior(false, false);
		pSymbols_Main[11].SetRenderBehavior(true, true);
	}

	protected override void InitReelSets()
	{
		base.InitReelSets();

		// Reel set 0 uses math set 0 and reel set 1 uses math set 1. Both use
		// `pPaylineConfiguration`, so `InitPaylineRenderer` must have run first.
		int[][] pNormalReelProbs = ((BullElephantHDMathModel)mathModel).GetReelProbsForSet(0);
		int[][] pFSReelProbs = ((BullElephantHDMathModel)mathModel).GetReelProbsForSet(1);

		InitReelSet(0, m_iBetPerLine, pSymbols_Main, this.pPaylineConfiguration.GetPaylineShapes(), this.pPaylineConfiguration.GetPaylineColors(), pNormalReelProbs);
		InitReelSet(1, m_iBetPerLine, pSymbols_Main, this.pPaylineConfiguration.GetPaylineShapes(), this.pPaylineConfiguration.GetPaylineColors(), pFSReelProbs);

		// Setup the default reelset to active/visible
		pListReelSets[0].SetIsActive(true);
		// `InitReelSet` creates every set inactive and hidden; only the base set is switched on
		// here.
		pListReelSets[0].SetIsVisible(true);
	}

	public override void InitPaylineRenderer()
	{
		base.InitPaylineRenderer();
		pPaylineConfiguration = new BullElephantHDPaylineConfiguration_80_Lines();
	}

	protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
	{
		// Each reel reports landings to `HandleReelLandedEvent`, which drives the bonus tally and
		// the next reel's stop.
		HydraReelSet pcurrentReelSet = new HydraReelSet(true);
		pcurrentReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
		pcurrentReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
		pcurrentReelSet.AttachPaylineShapes(paylines);
		pcurrentReelSet.AttachPaylineColors(paylineColors);
		pcurrentReelSet.SetReelSetID(reelSetID);
		pcurrentReelSet.SetBetPerLine(m_iBetPerLine);
		pcurrentReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
		pcurrentReelSet.SetUseConstantPaylineCycleRate(true);
		pcurrentReelSet.SetDashboardMessageRect(pList_HydraBaseCoords[1]);

		// Add Rolling Reels
		for(int iRawReelID = 0; iRawReelID < iNumberOfReels; iRawReelID++)
		{
			// `reelProbs` must have one strip per reel, six in all. The clip rect depends only on
			// the reel index, so both sets clip alike.
			HydraSlotReel pReel = new HydraSlotReel(iRawReelID, symbols, reelProbs[iRawReelID], iNumberOfRows, GetClipRectForReelOnSet(reelSetID, iRawReelID), true);
			pReel.SetWindupDurationDivisor(fGameWindupDurationDivisor);
			pReel.SetWindupRiseDivisor(fGameWindupRiseDivisor);
			// Reels start spinning without a windup; the windup divisors set above still apply to
			// the reel.
			pReel.SetDoesReelWindUpBeforeSpinning(false);

			pcurrentReelSet.Add(pReel);
		}

		HydraSymbolScalingPaylineRenderer newPaylineRenderer = SetupPaylineRenderer();
		pcurrentReelSet.AttachPaylineRenderer(newPaylineRenderer);

		pcurrentReelSet.SetIsActive(false);
		pcurrentReelSet.SetIsVisible(false);
		pcurrentReelSet.SetDoBroadcastLineInfo(true);

		pcurrentReelSet.Init();
		
		pListReelSets.Add(pcurrentReelSet);
	}

	private HydraSymbolScalingPaylineRenderer SetupPaylineRenderer()
	{
		PhantomTexture symbolShadowTexture = pAssetMap_BullElephantHD.SYM_Shadow;

		// This is a hack for the offset for the shadows...base art offset
		float fShadowXOffset = 5.0f / 1024.0f;
		// Shadow offset is 5 px over a 1024 x 576 base layout, about 0.0049 by 0.0087 in relative
		// units.
		float fShadowYOffset = 5.0f / 576.0f;
		PhantomPoint pRelativeShadowOffset = new PhantomPoint(fShadowXOffset, fShadowYOffset);

		HydraSymbolScalingPaylineRenderer paylineRenderer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null, GetWinningSymbolMaxScale(), (GetPaylineCycleInterval() * 0.4f), pPoint_ReelframeMinCenter, symbolShadowTexture, null, null, pRelativeShadowOffset);
		// Cloned winning symbols animate while a line is shown; they scale up to
		// `GetWinningSymbolMaxScale`, 1.05.
		paylineRenderer.SetShouldAllClonedSymbolsAnimate(true);

		return paylineRenderer;
	}

	protected override float GetWinningSymbolMaxScale()
	{
		return 1.05f;
	}

	public override void InitInfotexts()
	{
		pSprites_InfoTexts = new PhantomSprite[3];
		pInfoText_Base = new HydraInfotext(1, 3);
		// The first of three rotating info texts is an animation; the other two are textures at
		// coordinate 43's midpoint. All three start at fade 0 and share the same fade in and fade
		// out timing.
		pSprites_InfoTexts[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BullElephantHD.aeCompAnims[11], mPhantomMidPoint, 0f);
		pSprites_InfoTexts[0].SetFadeLevel(0.0f);
		pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprites_InfoTexts[0], TransInInfotext, TransOutInfotext);
		pSprites_InfoTexts[1] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BullElephantHD.INF_FS_Is_Wild, pAssetMap_BullElephantHD.coordLoader.GetMidPoint(43), 0f);

		pSprites_InfoTexts[1].SetFadeLevel(0f);
		pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprites_InfoTexts[1], new HydraInfotext.TransitionDelegate(TransInInfotext), new HydraInfotext.TransitionDelegate(TransOutInfotext));
		pSprites_InfoTexts[2] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BullElephantHD.INF_FS_Random_Wild, pAssetMap_BullElephantHD.coordLoader.GetMidPoint(43), 0f);
		pSprites_InfoTexts[2].SetFadeLevel(0f);
		pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprites_InfoTexts[2], new HydraInfotext.TransitionDelegate(TransInInfotext), new HydraInfotext.TransitionDelegate(TransOutInfotext));
		// We want it to change only when the player actually spins.
		pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);

		// The info text stays enabled between spins; wins and the free-spin trigger disable it,
		// and the reset and bonus-exit paths turn it back on.
		pInfoText_Base.SetEnabled(true);
	}

	protected float TransInInfotext(PhantomSprite pSprite, float fStartTime, int iIndex)
	{
		// Returns the time the transition occupies: it fades in over 150 ms but reserves 200 ms.
		// With insta-spins nothing is queued and 0 is returned.
		float fStartEnd = fStartTime;
		if(!bInstaSpinsEnabled)
		{
			pSprite.QueueFade(fStartEnd, 0.0f, 1.0f, 150.0f);
			fStartEnd += 200.0f;
		}
		return fStartEnd - fStartTime;
	}

	protected float TransOutInfotext(PhantomSprite pSprite, float fStartTime, int iIndex)
	{
		// Fades out over 400 ms and reports 400 ms; returns 0 with insta-spins.
		float fStartEnd = fStartTime;
		if(!bInstaSpinsEnabled)
		{
			pSprite.QueueFade(fStartEnd, 1.0f, 0.0f, 400.0f);
			fStartEnd += 400.0f;
		}
		return fStartEnd - fStartTime;
	}

	public override void HandleReelLandedEvent(int reelSetID, int reelID)
	{
		base.HandleReelLandedEvent(reelSetID, reelID);

		// The tally counts bonus symbols on this reel before the presentation logic below, so it
		// covers every landed reel whether or not its landing is animated.
		iTotalNumberOfBonusSymbolsLanded += GetNumberOfBonusSymbolsOnReel(GetAppropriateReelSet(), reelID);

		bool bIsLastReel = (reelID == (pListReelSets[GetAppropriateReelSet()].GetNumberOfReels() - 1));

		// Each landing asks the next reel to stop in 250 ms, so the reels stop in sequence from
		// left to right.
		if(!bIsLastReel)
		{
			// Speed up the landing of the next reel
			pListReelSets[GetAppropriateReelSet()].StopReel(reelID + 1, 250f);
		}

		// Get the number of bonus symbols landed...also play the appropriate audio & sprites
        if (ReelHasBonusSymbol(reelID))
		{
			// A bonus on reels 0 to 3 always gets the trigger presentation. Reel 4 gets it only if
			// an earlier reel already did, and reel 5 only if two did. For example, bonuses on
			// reels 0 and 5: reel 0 plays trigger sample 0, and reel 5 (count 1) plays the plain
			// stop sound.
			if(iNumberOfBonusSymbolsLanded >= 2 || reelID <= 3 || (reelID == 4 && iNumberOfBonusSymbolsLanded >= 1))
			{
				PlayBonusLanding(GetAppropriateReelSet(), reelID);
				iNumberOfBonusSymbolsLanded++;
				// The counter is incremented first, so the Nth presented reel plays trigger sample
				// N-1.
				pAssetMap_Blade.pSamples_BladeBonusTrigs[iNumberOfBonusSymbolsLanded - 1].Play();
			}
			else
			{
				pAssetMap_Blade.pSample_ReelStop.Play();
			}
		}
		else 
		{
            pAssetMap_Blade.pSample_ReelStop.Play();
        }
    }

	protected virtual bool ReelHasBonusSymbol(int iReelID)
	{
		bool bReelContainsBonusSymbol = false;
		// Rows are numbered 1 to 4 here, as in the other scans in this class. The loop stops at
		// the first bonus symbol found.
		for(int iRow = 1; !bReelContainsBonusSymbol && iRow <= 4; iRow++)
		{
			if(pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, iRow).IsBonusSymbol())
			{
				bReelContainsBonusSymbol = true;
			}
		}

        return (bReelContainsBonusSymbol);
	}

	private void PlayBonusLanding(int reelSetID, int reelID)
	{
		float fTime = PhantomUtil.PhantomGetTimeMS();

		// Finds the row holding symbol 11 on this reel of the active set and places the landing
		// animation at that cell's midpoint.
		int iBonus = GetSymbolRowOnReel(GetAppropriateReelSet(), reelID, 11);
		PhantomPoint pBonusLocation = GetSymbolMidPosition(GetAppropriateReelSet(), reelID, iBonus);

		if(!bInstaSpinsEnabled)
		{
			// With insta-spins only the time and position are computed and nothing is spawned.
			// Otherwise the animation fades in at +350 ms over 500 ms, plays once, and fades out
			// once it finishes.
			fTime += 350f;
			PhantomSprite pBonusAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BullElephantHD.aeCompAnims[9], pBonusLocation, 0f);
			pBonusAnim.QueueFadeFromCurrent(fTime, 1.0f, 500f);
			pBonusAnim.QueueStartAnimation(fTime);
			fTime += pAssetMap_BullElephantHD.aeCompAnims[9].GetAnimationDuration();
			pBonusAnim.QueueFadeFromCurrent(fTime, 0.0f, 500f);
			// The hit timer is kept busy for one more animation length past the fade-out start.
			pSprite_BonusHitAnimTimer.QueueDummyAction(fTime + pAssetMap_BullElephantHD.aeCompAnims[9].GetAnimationDuration(), 1.0f);
			pList_NormalBonusLandingSprites.Add(pBonusAnim);
		}
	}

	public override void InitCelebrations()
	{
		// The celebration manager must be `BullElephantHDCelebrations`; the casts below fail at
		// run time for any other type.
		pSlotCelebrationManager = new BullElephantHDCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);

		(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
		(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);
		// Coin spray and jewels go in as main particle systems with indices 3 and 4.
		pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
		pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);
		(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetUsingWinMeter(true);
		(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
		(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
		(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[17]);
		(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
		(pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);
		// Set Big Win sounds...
		PhantomSample[] pCoinSounds = pAssetMap_Blade.pSample_Coins;
		(pSlotCelebrationManager as BullElephantHDCelebrations).SetBigWinSounds(pCoinSounds[0], pCoinSounds[1], pCoinSounds[2]);
		(pSlotCelebrationManager as BullElephantHDCelebrations).FreeSpinMusic = pAssetMap_BullElephantHD.bullElephantSounds[1];
	}

	protected override void HandleShowWinningLine(SlotEvent e)
	{
		base.HandleShowWinningLine(e);

		// for Bonus guarantee animation
		if(this.bUseBonusGuarantee == true)
		{
			// Only while the guarantee applies: the small guarantee badge in the win stack is
			// visible exactly while the free-spins line is the one being shown.
			SlotEventShowWinningLine nextWinningMessage = e as SlotEventShowWinningLine;
			WinningLineInfo pWinningLine = nextWinningMessage.winningLines.At(nextWinningMessage.currentShowingIndex);

			if(pWinningLine.winningLineType == freeSpinsLineType)
			{
				pSpriteBonusGuaranteeWinStack.SetFadeLevel(1.0f);
			}
			else
			{
				pSpriteBonusGuaranteeWinStack.SetFadeLevel(0.0f);
			}
		}
	}

	protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
	{
		base.SetWinningLinesForBonus(pBonusInfo, iSetIDToQuery);
		// The line records the queried set, but the scatter scan below always reads reel set 0.
		pBonusInfo.line.iReelSet = iSetIDToQuery;

		if(pBonusInfo.line.winningLineType == freeSpinsLineType)
		{
			PhantomArrayList<HydraSymbol> pWinningSymbols = new PhantomArrayList<HydraSymbol>();
			int iBonusSymbolCount = 0;
			for(int x = 0; x < iNumberOfReels; x++)
			{

				for(int y = 1; y <= iNumberOfRows; y++)
				{
					// Every cell holding symbol 11 becomes a winning position, a symbol of
					// interest and part of the line. The last one found is the line's winning
					// symbol, and the count is the number found.
					HydraSymbol pSymbol = pListReelSets[0].GetHydraSymbolImage(x, y);
					if(pSymbol.GetIndex() == 11)
					{
						pBonusInfo.line.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(x, y));
						pBonusInfo.line.AddSymbolOfInterest(x, y);
						pBonusInfo.line.SetWinningHydraSymbol(pSymbol);
						pWinningSymbols.Add(pSymbol);
						iBonusSymbolCount++;
					}
				}
			}
			pBonusInfo.line.SetSymbolsInPayline(pWinningSymbols);
			// Free-spin trigger lines use this fixed paybox colour;
			// `AddFreeSpinWinInfoToRelevantPaylineList` uses the same one.
			pBonusInfo.line.payboxColor = new PhantomColor(199 / 255.0f, 21 / 255.0f, 133 / 255.0f, 1f);
			pBonusInfo.line.winningSymbolCount = iBonusSymbolCount;
		}
	}

	protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
	{
		// IDs 93, 94 and 95 show for 50 ms, or 0 ms with insta-spins; every other ID, including
		// free spins (92), gets 10 ms.
		if(iBonusID == 95)  // Aka "Retrigger ID"...need to reach it in the lowest common ancestor class (Blade HD currently...)
		{
			return (this.bInstaSpinsEnabled ? 0.0f : 50.0f);
		}
		else if(iBonusID == 93)  // Aka "trans in ID"
		{
			return (this.bInstaSpinsEnabled ? 0.0f : 50.0f);
		}
		else if(iBonusID == 94)  // Aka "trans out ID"
		{
			return (this.bInstaSpinsEnabled ? 0.0f : 50.0f);
		}
		else
		{
			return (10.0f);
		}
	}

	protected override float GetTimeToTransitionOutOfForBonus(int iBonusID)
    {
		// Only ID 94 gets the 50 ms (or 0 ms) exit time; all others get 10 ms.
		if(iBonusID == 94)  // Aka "trans out ID"
		{
			return (this.bInstaSpinsEnabled ? 0.0f : 50.0f);
		}
		else
		{
			return (10.0f);
		}
	}

	public override void InitBonusTriggered()
	{
		switch(GetCurrentBonusID())
		{
			case(92):
				PhantomLog.Debug("freespin");
				break;
			case(93):
				PhantomLog.Debug("transin");
				break;
		}
		// Only trans-in (ID 93) does work here; the switch above only logs IDs 92 and 93.
		float fBonusTime = PhantomUtil.PhantomGetTimeMS();

		if(GetCurrentBonusID() == 93)
		{
			pInfoText_Base.SetEnabled(false);
			// The newest entry on the bonus stack is the trans-in being triggered; its scatter
			// line is filled in and payline cycling starts on the active set.
			SetWinningLinesForBonus(m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1], this.GetAppropriateReelSet());
			StartPaylineCycling(this.GetAppropriateReelSet());
			if(!bInstaSpinsEnabled)
			{
				pNewWinstack.FadePayText(false, 0);
				pNewWinstack.FadeMiniSymbolsArea(false, 0);
				pSprite_BonusTriggered.QueueFade(fBonusTime, 0.0f, 1.0f, _FLOAT_THOUSAND);
				pAssetMap_Blade.pSample_Bells.Play();
				// Fade on the timer sprite; `InitFSTransIn` does not wait on it.
				pSprite_Timer.QueueFade(fBonusTime, 0, 2000);
			}
		}
	}

    protected override void HandleWinningSpin(long lWinAmount)
    {
        base.HandleWinningSpin(lWinAmount);

        // Both branches hide the info text; during free spins the intro sound is also muted, and
        // `ResetSpinBasedVariables` restores it on the next spin.
        if (!IsDoingFreeSpins)
        {
            pInfoText_Base.SetEnabled(false);
        }
		else
		{
			pInfoText_Base.SetEnabled(false);
			pAssetMap_BullElephantHD.bullElephantSounds[2].SetVolume(0);
		}
	}

	public override void CalibrateNormalSpins()
	{
		base.CalibrateNormalSpins();

		// Skipped while `isCameOutFS` is set, including when `UpdateFSTransOut` itself calls this,
		// so the trigger line is only removed on ordinary base-game calibration.
		if(!bInstaSpinsEnabled && !isCameOutFS)
		{
			RemoveCurrentFSTriggerWinningLine(0);
			pNewWinstack.FadePayText(true, 0);
			pNewWinstack.Enabled = true;
		}
	}

	public override void CalibrateFreeSpins()
	{
		// The win stack starts empty for free spins.
		base.CalibrateFreeSpins();
		if(!bInstaSpinsEnabled)
		{
			pNewWinstack.Reset();
			pNewWinstack.Enabled = true;
		}
	}

	protected override void InitCheatWindow()
	{
		base.InitCheatWindow();

		// Needs both reel sets, so it relies on `InitReelSets` having run before this.
		GenerateFreeSpinsCheat();
		pCheatWindow.AddCustomCheat("Trigger FreeSpins", TriggerFreeSpinsCheat);
		pCheatWindow.AddCustomCheat("Kill FreeSpin", GenerateResetNumberOfFSCheat);
		pCheatWindow.AddCustomCheat("Trigger BigWin", TriggerBigSpinsCheat);
		pCheatWindow.AddCustomCheat("Cheat Clump Symbol", this.ForceClumpSymbol);
		pCheatWindow.AddCustomCheat(GetClumpName(((BullElephantHDMathModel)mathModel).CheatClumpSymbol), CheatShowReveal);
		// The index of the last added button is kept so `HandleCheatInput` can relabel it with the
		// current clump symbol.
		iCheatShowClumpID = pCheatWindow.GetLastCustomButtonIndex();
	}

	public override void HandleCheatInput()
	{
		base.HandleCheatInput();
		if(CONFIG_IsCheatingEnabled)
		{
			// Each cheat input pass refreshes the button text from the math model's current clump
			// symbol.
			pCheatWindow.SetCheatText(iCheatShowClumpID, GetClumpName(((BullElephantHDMathModel)mathModel).CheatClumpSymbol));
		}
	}

	private void CheatShowReveal(ButtonEvent e)
	{
	}

	/// <summary>
	/// Each press moves the math model's clump cheat on to the next array entry; how that wraps is
	/// handled by the math model.
	/// </summary>
	private void ForceClumpSymbol(ButtonEvent e)
	{
		((BullElephantHDMathModel)mathModel).CheatClumpArrayID++;
	}

	private string GetClumpName(int iSymbolID)
	{
		// Maps symbol IDs 1 to 10 to display names; any other value, including 0 or a negative,
		// reads as random.
		switch(iSymbolID)
		{
			case 1:
				return "LION";
			case 2:
				return "MONKEY";
			case 3:
				return "MASK";
			case 4:
				return "SHEILD";
			case 5:
				return "ACE";
			case 6:
				return "KING";
			case 7:
				return "QUEEN";
			case 8:
				return "JACK";
			case 9:
				return "TEN";
			case 10:
				return "NINE";
			default:
				return "Set to random";
		}
	}

	private void GenerateResetNumberOfFSCheat(ButtonEvent e)
	{
		// Sets the remaining free spins to 1, so the round ends after the next free spin.
		m_iNumberOfFreeSpins = 1;
	}

	private void GenerateFreeSpinsCheat()
	{
		// Builds stops for both reel sets, with six reels each, and one stop per reel chosen so
		// that symbol 11 lands on every reel.
		int[][][] pCheatStopsForFreeSpins = new int[2][][];

		for(int i = 0; i < 2; i++)
		{
			pCheatStopsForFreeSpins[i] = new int[6][];
			HydraReelSet pCurrentReelSet = pListReelSets.At(i);
			for(int k = 0; k < 6; k++)
			{
				pCheatStopsForFreeSpins[i][k] = new int[1];
				pCheatStopsForFreeSpins[i][k][0] = pCurrentReelSet.GetReel(k).GetRandomReelStopForDesiredLandingSymbol(11);
			}
		}

		pCheatWindow.ActivateFreeSpinCheat(pCheatStopsForFreeSpins);
	}

	private void TriggerBigSpinsCheat(ButtonEvent e)
	{
		// Fixed reel stops for the active set, one per reel. The reels are moved there directly
		// and also registered as the cheat result for the next spin.
		int[][] desiredSymbols = new int[6][];
		desiredSymbols[0] = new int[1];
		desiredSymbols[1] = new int[1];
		desiredSymbols[2] = new int[1];
		desiredSymbols[3] = new int[1];
		desiredSymbols[4] = new int[1];
		desiredSymbols[5] = new int[1];

		HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());
		desiredSymbols[0][0] = 5;
		desiredSymbols[1][0] = 54;
		desiredSymbols[2][0] = 25;
		desiredSymbols[3][0] = 34;
		desiredSymbols[4][0] = 38;
		desiredSymbols[5][0] = 14;

		// The loop runs to the set's reel count; `desiredSymbols` has six entries, matching
		// `iNumberOfReels`.
		for(int x = 0; x < pReelSet.GetNumberOfReels(); x++)
		{
			pReelSet.GetReel(x).SetReelPosition(desiredSymbols[x][0]);
		}

		pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(desiredSymbols);
		pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
	}

	private void TriggerFreeSpinsCheat(ButtonEvent e)
	{
		int[][] desiredSymbols = new int[6][];
		desiredSymbols[0] = new int[1];
		desiredSymbols[1] = new int[1];
		desiredSymbols[2] = new int[1];
		desiredSymbols[3] = new int[1];
		desiredSymbols[4] = new int[1];
		desiredSymbols[5] = new int[1];

		HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());
		// Every reel is set to a random stop that lands symbol 11, so all six reels carry a bonus
		// and the three-symbol trigger is met.
		desiredSymbols[0][0] = pReelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(11);
		desiredSymbols[1][0] = pReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(11);
		desiredSymbols[2][0] = pReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(11);
		desiredSymbols[3][0] = pReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(11);
		desiredSymbols[4][0] = pReelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(11);
		desiredSymbols[5][0] = pReelSet.GetReel(5).GetRandomReelStopForDesiredLandingSymbol(11);

		for(int x = 0; x < pReelSet.GetNumberOfReels(); x++)
		{
			pReelSet.GetReel(x).SetReelPosition(desiredSymbols[x][0]);
		}

		pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(desiredSymbols);
		pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
	}

	private PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(int iPaylineIndex)
	{
		PhantomArrayList<SlotSymbolPosition> pPositions = new PhantomArrayList<SlotSymbolPosition>();

		// Returns one position per reel, as (reel, row from the payline shape). Any negative index
		// returns an empty list.
		if(iPaylineIndex > -1)
		{
			int[][] paylines = pPaylineConfiguration.GetPaylineShapes();
			int[] indices = paylines[iPaylineIndex];

			for(int reelIndex = 0; reelIndex < indices.Length; reelIndex++)
			{
				pPositions.Add(new SlotSymbolPosition(reelIndex, indices[reelIndex]));
			}
		}
		return (pPositions);
	}

	protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
	{
		// Bonus guarantee: if the free-spin win plus the offset falls below threshold × total bet,
		// the win is raised to that floor minus the offset. For example, threshold 10, bet 80,
		// offset 0 and win 500 give a win of 800.
		int iFreeSpinJackpot = ((BullElephantHDMathModel)mathModel).GetBonusGuaranteeThreshold();

		if(m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < (iFreeSpinJackpot * GetTotalBetAmount(false)))
		{
			m_i64FreeSpinWinAmount = (iFreeSpinJackpot * GetTotalBetAmount(false)) - i64BonusGuaranteeOffset;
		}

        WinningLineInfo winningLine = new WinningLineInfo();
		PhantomArrayList<HydraSymbol> pWinningSymbols = new PhantomArrayList<HydraSymbol>();
		// The line's credits come from the possibly raised `m_i64FreeSpinWinAmount`.
		winningLine.creditsWon = m_i64FreeSpinWinAmount;
		winningLine.text = GetFreeSpinsPaidText(winningLine.creditsWon);
		winningLine.winningLineType = freeSpinsLineType;

		int iBonusSymbolCount = 0;
		for(int x = 0; x < iNumberOfReels; x++)
		{

			for(int y = 1; y <= iNumberOfRows; y++)
			{
				HydraSymbol pSymbol = pListReelSets[0].GetHydraSymbolImage(x, y);
				if(pSymbol.GetIndex() == 11)
				{
					winningLine.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(x, y));
					winningLine.AddSymbolOfInterest(x, y);
					winningLine.SetWinningHydraSymbol(pSymbol);
					pWinningSymbols.Add(pSymbol);
					iBonusSymbolCount++;
				}
			}
		}

        winningLine.SetSymbolsInPayline(pWinningSymbols);
        winningLine.payboxColor = new PhantomColor(199 / 255.0f, 21 / 255.0f, 133 / 255.0f, 1f);
		winningLine.winningSymbolCount = iBonusSymbolCount;
        // The line is added to reel set 0 even while free spins are running.
        pListReelSets[0].AddWinningLine(winningLine);
    }

	public override void InitBonus()
	{
		base.InitBonus();
	}

	public override void UpdateBonus()
	{
		base.UpdateBonus();
	}

	protected void InitFSIntro()
	{
		float fTime = PhantomUtil.PhantomGetTimeMS();

		// Queues a 1 ms dummy action so `pSprite_Timer` reports busy for that moment.
		pSprite_Timer.QueueDummyAction(fTime, 1.0f);
	}

	public override void TriggerFreeSpins()
	{
		base.TriggerFreeSpins();
	}

	public override void RenderPreSymbolLayer()
	{
		if(!bInstaSpinsEnabled)
		{
			// Win stack is absent in insta-spin mode, so drawing and updating are skipped then.
			pNewWinstack.Draw();
		}
	}

	public override void UpdatePreSymbolLayer()
	{
		if(!bInstaSpinsEnabled)
		{
			pNewWinstack.Update();
		}
	}

	private float GetFreeSpinCountupDuration()
	{
		// Allows 150 ms per awarded spin; for example, 12 spins give 1800 ms.
		int iNumSpins = GetNumberOfFreeSpinsAwarded();
		float fFactor = 150f;

		return iNumSpins * fFactor;
	}

	protected override void InitFSTransOut()
	{
		int iBonusGuaranteeThreshold = ((BullElephantHDMathModel)mathModel).GetBonusGuaranteeThreshold();

		// Determine if we are using the guarantee here
		bUseBonusGuarantee = (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset) < (iBonusGuaranteeThreshold * GetTotalBetAmount(false));
		float fBonusTime = PhantomUtil.PhantomGetTimeMS();
		if(!bInstaSpinsEnabled)
		{
			// Fades the transition in over 500 ms with its sound; the dummy action marks the end
			// so `UpdateFSTransOut` step 0 can start.
			pSpriteFSTransition.QueueFadeFromCurrent(fBonusTime, 1.0f, 500f);
			pSprite_Timer.QueuePlaySound(fBonusTime, pAssetMap_BullElephantHD.bullElephantSounds[0]);
			fBonusTime += 500f;
			pSprite_Timer.QueueDummyAction(fBonusTime, 0.0f);          
		}

		// Step 0 is also set in insta-spin mode, where nothing was queued on the timer.
		iBonusSubstate = 0;
	}

	protected override void InitFSRetrigger()
	{
		float fBonusTime = PhantomUtil.PhantomGetTimeMS();
		base.InitFSRetrigger();

		if(!bInstaSpinsEnabled)
		{
			pSpriteFSRetrigger.QueueFade(fBonusTime, 0.0f, 1.0f, 500f);
			pSprite_WinstackFSRetriggerText.SetText(GetNumberOfRetriggerSpinsAwarded().ToString());
			pSprite_WinstackFSRetriggerText.QueueFade(fBonusTime, 0.0f, 1.0f, 500f);
			pSprite_WinstackFSRetriggerText.QueueStartAnimation(fBonusTime);
			pSprite_WinstackFreeSpinsText.QueueStartAnimation(fBonusTime);
			fBonusTime += 3000f;
			pSprite_WinstackFSRetriggerText.QueueFade(fBonusTime, 1.0f, 0.0f, 0f);
			pSpriteFSRetrigger.QueueFade(fBonusTime, 1.0f, 0.0f, 0f);
			pSprite_Timer.QueueDummyAction(fBonusTime, 0.0f);
		}
	}

	private void CallFSSoundLoop()
    {
        IsFSIntroPlaying = false;
        pSlotCelebrationManager.StartFreeSpinMusic();
    }

    private void CallFSTransOutSoundLoop()
    {
	}

	protected override void InitFSTransIn()
	{
		base.InitFSTransIn();
		// Any running celebration is stopped before the free-spin intro sequence.
		pSlotCelebrationManager.StopCelebrations();
		float fBonusTime = PhantomUtil.PhantomGetTimeMS();
		if(!bInstaSpinsEnabled)
		{
			// From here until the trans-out finishes, `CalibrateNormalSpins` leaves the trigger
			// line in place.
			isCameOutFS = true;
			// Bonus-triggered text shows for 1000 ms, then the awarded text and count fade in at
			// the moment it fades out.
			pSprite_BonusTriggered.QueueFadeFromCurrent(fBonusTime, 1.0f, 100f);
			fBonusTime += _FLOAT_THOUSAND;
			pSprite_BonusTriggered.QueueFadeFromCurrent(fBonusTime, 0.0f, 100f);

			pSprite_WinstackFreeAwardedText.QueueFadeFromCurrent(fBonusTime, 1.0f, 100f);
			pSprite_WinstackFreeSpinsText.QueueFadeFromCurrent(fBonusTime, 1.0f, 100f);

			// Winstack count up logic...
			fBonusTime = CountupFreeSpinsWon(fBonusTime);

			// The timer ends when the count-up ends, so step 1 waits for the full count.
			pSprite_Timer.QueueDummyAction(fBonusTime, 1.0f);
		}
        // Set whether or not insta-spins are on; the insta branch of `UpdateFSTransIn` then jumps
        // straight to step 3.
        iBonusSubstate = 1;
	}

	protected override void UpdateFSTransIn()
	{
		float fBonusTime = PhantomUtil.PhantomGetTimeMS();
		if(!bInstaSpinsEnabled)
		{
			// Step 1 runs each frame after the count-up: it advances the winning lines and, while
			// no mouse-up is seen, keeps a blinking touch-to-start prompt going.
			if(pSprite_Timer.ActionsComplete() && iBonusSubstate == 1)
			{
				AdvanceWinningLines();

				// Advance winning lines...
				bool bIsMouseUp = PhantomUtil.IsMouseButtonUp();
				// A new blink is queued only when the previous one has finished: fade in at +750
				// ms, fade out at +1500 ms, idle until +2250 ms.
				if(pSpriteTouchToStart.ActionsComplete() && !bIsMouseUp)
				{
					fBonusTime += 750f;
					pSpriteTouchToStart.QueueFade(fBonusTime, 0.0f, 1.0f, 500f);
					fBonusTime += 750f;
					pSpriteTouchToStart.QueueFade(fBonusTime, 1.0f, 0.0f, 500f);
					fBonusTime += 750f;
					pSpriteTouchToStart.QueueDummyAction(fBonusTime, 0.0f);
				}

				// Finish countup logic...
				if(bIsMouseUp)
				{
					if(!bInstaSpinsEnabled)
					{
						pNewWinstack.Reset();
						pNewWinstack.Enabled = true;
					}
					pSpriteFSTransition.QueueFadeFromCurrent(fBonusTime, 1.0f, _FLOAT_THOUSAND);
					pSpriteFSTransition.StartAnimation();
					fBonusTime += 1500f;
					pSprite_Timer.QueueDummyAction(fBonusTime, 0.0f);
					iBonusSubstate = 2;
				}
			}
			else if(pSprite_Timer.ActionsComplete() && iBonusSubstate == 2)
			{
				// Step 2 clears the prompt, hides the awarded text and count, re-enables the info
				// text, and fades the transition out starting at +500 ms.
				pSpriteTouchToStart.ClearActionsQueue();
				pSpriteTouchToStart.QueueFadeFromCurrent(fBonusTime, 0.0f, 100f);
				pSprite_WinstackFreeAwardedText.QueueFadeFromCurrent(fBonusTime, 0.0f, 100f);
				pSprite_WinstackFreeSpinsText.ClearActionsQueue();
				pSprite_WinstackFreeSpinsText.QueueFadeFromCurrent(fBonusTime, 0.0f, 100f);
				pInfoText_Base.SetEnabled(true);
				fBonusTime += 500f;
				pSpriteFSTransition.QueueFadeFromCurrent(fBonusTime, 0.0f, _FLOAT_THOUSAND);
				fBonusTime += 500f;
				pSprite_Timer.QueueDummyAction(fBonusTime, 0.0f);
				iBonusSubstate = 3;
			}
			else if(pSprite_Timer.ActionsComplete() && iBonusSubstate == 3)
			{
				// Step 3 plays the intro sound and schedules `CallFSSoundLoop` for when that
				// sample ends, which starts the free-spin music.
				IsFSIntroPlaying = true;
				pAssetMap_BullElephantHD.bullElephantSounds[2].Play();
				HydraTime.StartTimer(pAssetMap_BullElephantHD.bullElephantSounds[2].GetSampleLength(), false, iFSLOOPTimerID, new System.Action(this.CallFSSoundLoop));
				CheckPayoutStatus();
			}
		}
		else
		{
            // In insta-spin mode no animations run: the phase goes to step 3 and hands control
            // back at once.
            iBonusSubstate = 3;
            CheckPayoutStatus();
        }
	}

	protected float CountupFreeSpinsWon(float fTime)
	{
		// These three values are indices into `bCountupID`, one per speed tier.
		int iOneToTen = 0;
		int iEleventyFive = 1;
		int iTwentySixToHundred = 2;

		bool[] bCountupID = new bool[3] {false, false, false};

		float fTimePerCount;
		// Tiers by spins awarded: up to 10 is 125 ms per step, 11 to 25 is 80 ms, 26 to 100 is 50
		// ms, and above 100 is 25 ms with no tier flag set.
		if(GetNumberOfFreeSpinsAwarded() <= 10)
		{
			fTimePerCount = 125;
			bCountupID[iOneToTen] = true;
		}
		else if(GetNumberOfFreeSpinsAwarded() <= 25)
		{
			fTimePerCount = 80;
			bCountupID[iEleventyFive] = true;
		}
		else if(GetNumberOfFreeSpinsAwarded() <= 100)
		{
			fTimePerCount = 50;
			bCountupID[iTwentySixToHundred] = true;
		}
		else
		{
			fTimePerCount = 25;
		}

		// Queues one text change per spin from 1 upward and returns the time after the last step.
		// For example, 15 spins at 80 ms return fTime + 1200, with sounds on even steps, 2 to 14,
		// for 7 in all. With 0 spins fTime comes back unchanged.
		for(int i = 1; i <= GetNumberOfFreeSpinsAwarded(); fTime += fTimePerCount, i++)
		{
			pSprite_WinstackFreeSpinsText.QueueChangeText(fTime, i.ToString());
			if(bCountupID[iOneToTen])
			{
				pSprite_WinstackFreeSpinsText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
			}
			else if(bCountupID[iEleventyFive] || bCountupID[iEleventyFive])
			{
				if(i % 2 == 0)
				{
					pSprite_WinstackFreeSpinsText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
				}
			}
			else if(bCountupID[iTwentySixToHundred] && i % 6 == 0)
			{
				// In the 26 to 100 tier the sound plays only on every sixth step; above 100 no
				// tier matches and the count runs silent.
				pSprite_WinstackFreeSpinsText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
			}
		}
		return (fTime);
	}

	protected override void UpdateFSRetrigger()
	{
		// Waits out the 3000 ms retrigger display queued in `InitFSRetrigger` before handing back.
		if(pSprite_Timer.ActionsComplete())
		{
			CheckPayoutStatus();
		}
	}

	protected override void UpdateFSTransOut()
	{
		float fBonusTime = PhantomUtil.PhantomGetTimeMS();

		// Called on every update of this phase, not once, throughout the trans-out.
		pSlotCelebrationManager.StopFreeSpinMusic(250f);

		if(pSprite_Timer.ActionsComplete() && iBonusSubstate == 0)
		{
			// Step 0 begins once the transition fade-in from `InitFSTransOut` ends: it returns to
			// base-game settings, resets the win stack and fades the transition out 50 ms later
			// over 500 ms.
			this.CalibrateNormalSpins();
			if(!bInstaSpinsEnabled)
			{
				pNewWinstack.Reset();
				pNewWinstack.Enabled = true;
				pInfoText_Base.SetEnabled(true);
				fBonusTime += 50f;
				pSpriteFSTransition.QueueFadeFromCurrent(fBonusTime, 0.0f, 500f);
				fBonusTime += 500f;
				// When the guarantee applies, its animation and sound follow at +550 ms, and the
				// animation fades out 900 ms later.
				if(bUseBonusGuarantee)
				{
					pSpriteBonusGuarantee.QueueFadeFromCurrent(fBonusTime, 1.0f, 100f);
					pSpriteBonusGuarantee.QueuePlaySound(fBonusTime, pAssetMap_BullElephantHD.bullElephantSounds[4]);
					fBonusTime += 900f;
					pSpriteBonusGuarantee.QueueFadeFromCurrent(fBonusTime, 0.0f, 100f);
				}
				pSprite_Timer.QueueDummyAction(fBonusTime, 0.0f);
			}
			else
			{
                pInfoText_Base.SetEnabled(true);
            }

			iBonusSubstate = 1;
		}
		else if(pSprite_Timer.ActionsComplete() && iBonusSubstate == 1)
		{
			// Step 1 hands back to the payout flow and clears `isCameOutFS`, so later base-game
			// calibration removes the trigger line again.
			CheckPayoutStatus();
			isCameOutFS = false;
		}
	}

	private void RemoveCurrentFSTriggerWinningLine(int reelSetID)
	{
		PhantomArrayList<WinningLineInfo> pWinningLines = pListReelSets[reelSetID].GetCurrentWinningLines();
		// Only the first free-spins line found is removed; the loop breaks right after `RemoveAt`,
		// so index shifting is not a concern.
		for(int i = 0; i < pWinningLines.Size(); i++)
		{
			WinningLineInfo pCheckLine = pWinningLines.At(i);
			if(pCheckLine.winningLineType == freeSpinsLineType)
			{
				pWinningLines.RemoveAt(i);
				break;
			}
		}
	}

	protected override bool GameDoesDoTransIn()
	{
		return true;
	}

	protected override bool GameDoesDoTransOut()
	{
		return true;
	}

	protected override bool GameDoesClickToContinue()
	{
		// With this false, `AddFreeSpinsBonusToQueue` adds no click-to-continue task.
		return (false);
	}

	protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
        // DO NOT add retrigger nor firstspin
        if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered && GameDoesDoTransOut())
        {
            // Trans-out is queued only on the last free spin with no pending retrigger; the base
            // version is not called, so no other post-pay rounds are added here.
            AddTransOutBonusToQueue(theQueue);
        }
    }

    protected override void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
        base.AddRetriggerBonusToQueue(theQueue);
        // The retrigger entry added by the base is relabelled as a plain bonus line before its
        // scatter positions are filled in.
        theQueue.Last().line.winningLineType = WinningLineTypes.BONUS;
        SetWinningLinesForBonus(theQueue.Last(), this.GetAppropriateReelSet());
    }

	protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		base.AddPrePayBonusRoundsToQueue(theQueue);
		
		// Three or more bonus symbols in the base game queue the trans-in (ID 93) before the
		// free-spin award (ID 92); `bTestFreeSpins` keeps the trans-in but drops the award.
		if(!IsDoingFreeSpins && (this.GetTotalNumberOfBonusSymbolsOnReels(this.GetAppropriateReelSet()) >= 3) )
        {
            if(this.GameDoesDoTransIn())
            {
                AddTransInBonusToQueue(theQueue);
            }
            if(this.bTestFreeSpins == false)
            {
                AddFreeSpinsBonusToQueue(theQueue);
            }
       }
		 
       if(IsDoingFreeSpins && this.GetTotalNumberOfBonusSymbolsOnReels(this.GetAppropriateReelSet()) >= 3)
       {
			// During free spins the same count triggers a retrigger; `bHasRetriggered` then stops
			// `AddPostPayBonusRoundsToQueue` from queuing the trans-out.
			bHasRetriggered = true;
			AddRetriggerBonusToQueue(theQueue);
        }
	}

	protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation trans = new BonusInformation();
		trans.bHideHUDItems = false;
		trans.bNeedsToShowPaylineInfo = true;
		trans.bNeedToShowTriggeredText = false;

		trans.eTaskType = BonusRoundTasks.BONUS;
		trans.iUniqueID = 93;
		// Insta-spins use a flat 10 ms; otherwise ID 93 resolves to 50 ms for both times.
		trans.fTimeToShowTriggered = (bInstaSpinsEnabled ? 10.0f : GetTimeToShowTriggeredForBonus(trans.iUniqueID));
		trans.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 10.0f : GetTimeToTransitionOutOfForBonus(trans.iUniqueID));
		trans.m_bUsePayoutTaskQueue = false;
		trans.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		AddBonusToQueue(trans, theQueue);
	}

	protected override void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
	{
		// Actual Free Spins trigger goes into the queue here
		BonusInformation freeSpins = new BonusInformation();
		// The spin count is read at queue time from `iTotalNumberOfBonusSymbolsLanded`, so this
		// must run after every reel has landed and before the per-spin reset.
		freeSpins.bHideHUDItems = false;
		freeSpins.bNeedsToShowPaylineInfo = false;
		freeSpins.bNeedToShowTriggeredText = true;

		freeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
		freeSpins.iUniqueID = 92;
		freeSpins.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(freeSpins.iUniqueID);
		freeSpins.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(freeSpins.iUniqueID);
		freeSpins.m_bUsePayoutTaskQueue = true;
		freeSpins.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
		freeSpins.line.winningLineType = freeSpinsLineType;

		if(GameDoesClickToContinue())
		{
			BonusInformation clickAnim = new BonusInformation();
			clickAnim.bHideHUDItems = false;
			clickAnim.bNeedsToShowPaylineInfo = false;
			clickAnim.bNeedToShowTriggeredText = false;

			clickAnim.eTaskType = BonusRoundTasks.BONUS;
			clickAnim.iUniqueID = 97;
			clickAnim.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(clickAnim.iUniqueID);
			clickAnim.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(clickAnim.iUniqueID);
			clickAnim.m_bUsePayoutTaskQueue = false;
			clickAnim.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			freeSpins.m_TaskQueue.Add(clickAnim);
		}

		// Fills the scatter positions on the entry before it is queued.
		SetWinningLinesForBonus(freeSpins, this.GetAppropriateReelSet());
		AddBonusToQueue(freeSpins, theQueue);
	}

	protected override void ResetSpinBasedVariables()
	{
		base.ResetSpinBasedVariables();
		iNumberOfBonusSymbolsLanded = 0;
		iTotalNumberOfBonusSymbolsLanded = 0;
		// The info text comes back only if neither the awarded text nor the bonus-triggered text
		// is still showing.
		if(pSprite_WinstackFreeAwardedText.GetFadeLevel() == 0.0f && pSprite_BonusTriggered.GetFadeLevel() == 0.0f)
		{
			pInfoText_Base.SetEnabled(true);
		}
		// The guarantee flag and badge are cleared each spin; `InitFSTransOut` sets the flag again
		// when a round ends.
		this.bUseBonusGuarantee = false;
		pSpriteBonusGuaranteeWinStack.SetFadeLevel(0.0f);
		if(IsDoingFreeSpins && IsFSIntroPlaying)
		{
			pAssetMap_BullElephantHD.bullElephantSounds[2].SetVolume(100);
		}
	}

	protected override PhantomSprite GetGlobalReelframeScalingSprite()
	{
		return pSprite_ReelFrame;
	}

	protected override void RenderGameLayers()
	{
		// Draw order sets layering: the prompt, free-spin count and awarded text are drawn after
		// the win stack and before the symbols, so symbols cover them.
		RenderReelPlateLayer();
		RenderGameLogoAndInfoBanners();
		RenderPreSymbolLayer();

		pSpriteTouchToStart.Draw();
		pSprite_WinstackFreeSpinsText.Draw();
		pSprite_WinstackFreeAwardedText.Draw();

		RenderSymbolsLayer();
		RenderSymbolOverlayLayer();
		RenderPaylineLayer();
		RenderPaylineOverlayLayer();
		RenderCreditAndBetInformation();
		RenderDashboardInformationText();
		RenderGameOverlay();
		RenderCelebrationWinMeters();
		RenderCelebrations();
		RenderChangeBetWarningInterface();
		RenderBorderLayer();
	}

	protected override void UpdateSprites()
	{
		base.UpdateSprites();

		pSprite_ReelFrame.Update();
		pSprite_Timer.Update();
		pSpriteTouchToStart.Update();
		pSprite_WinstackFreeSpinsText.Update();
		pSprite_WinstackFreeAwardedText.Update();
		pSprite_BonusTriggered.Update();
		pSpriteFSRetrigger.Update();
		pSpriteBonusGuarantee.Update();
		pSpriteBonusGuaranteeWinStack.Update();
		pSprite_WinstackFSRetriggerText.Update();
		pSprite_FreeSpinIntroSoundController.Update();
		pSprite_BonusHitAnimTimer.Update();
		pSpriteFSTransition.Update();
	}

	public override void RenderGameOverlay()
	{
		base.RenderGameOverlay();
		// Landing animations draw after the base overlay and under the retrigger, guarantee and
		// transition sprites.
		DrawBonusLandingSymbols();
		pSpriteFSRetrigger.Draw();
		pSpriteBonusGuarantee.Draw();
		pSprite_WinstackFSRetriggerText.Draw();
		pSprite_FreeSpinIntroSoundController.Draw();
		pSpriteFSTransition.Draw();
		pSpriteBonusGuaranteeWinStack.Draw();
	}

	public override void RenderGameLogoAndInfoBanners()
	{
		base.RenderGameLogoAndInfoBanners();
		pSprite_ReelFrame.Draw();
		// The info text is updated as part of rendering, once per draw.
		pInfoText_Base.Update();
		pInfoText_Base.Draw();
		pSprite_BonusTriggered.Draw();
	}

	private void DrawBonusLandingSymbols()
	{
		base.RenderSymbolOverlayLayer();

		// Draw normal bonus landing aecomps if they exist...
		if(pList_NormalBonusLandingSprites.Size() > 0)
		{
			// Each landing sprite is updated and drawn inside a clip to the bounding box of all
			// six reels, so it cannot spill outside the reel area.
			for(int i = 0; i < pList_NormalBonusLandingSprites.Size(); i++)
			{
				DrawUtils.SetClipRect(GetClipRectForAllReelRect());
				pList_NormalBonusLandingSprites.At(i).Update();
				pList_NormalBonusLandingSprites.At(i).Draw();
				DrawUtils.UnSetClipRect();
			}
		}
	}

	protected override int GetNumberOfFreeSpinsAwarded()
	{
		// Both counts come from the math model, keyed by the total bonus symbols landed on this
		// spin.
		return ((BullElephantHDMathModel)mathModel).GetNumberOfInitialFreeSpins(iTotalNumberOfBonusSymbolsLanded);
	}

    protected override int GetNumberOfRetriggerSpinsAwarded()
    {
        return ((BullElephantHDMathModel)mathModel).GetNumberOfRetriggerFreeSpins(iTotalNumberOfBonusSymbolsLanded);
    }

    protected override float GetTransitionOutOfFreeSpinsFadeDuration()
	{
		return _FLOAT_THOUSAND;
	}

	protected override bool GameDoesRetriggerFreeSpins()
	{
		return true;
	}

	public override void ClearOverlaysAndSetSymbolTypes()
	{
		pList_NormalBonusLandingSprites.Clear();
		base.ClearOverlaysAndSetSymbolTypes();
	}

	public override void InitPaycharts()
	{
		this.m_pPaychartObject = new HydraPaychart();

		// Paychart pages are the first six compositions, indices 0 to 5, in order.
		for(int c = 0; c <= 5; c++)
		{
			m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BullElephantHD.aeCompAnims[c], this.mPhantomMidPoint, 1f));
		}

		m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
	}

	public override void HandleReturnToGamePaychart(SlotEvent e)
	{
		assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
	}

	public override void HandleNextPaychart(SlotEvent e)
	{
		assetMap_HydraBase.pSample_helpNext[1].Play();
	}

	public override void HandlePreviousPaychart(SlotEvent e)
	{
		assetMap_HydraBase.pSample_helpPrevious[1].Play();
	}

	private PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID)
	{
		// The clip rect is looked up by name, for example reel 3 reads "FRM_XX_03". The set ID is
		// not used, so both sets clip alike.
		return pAssetMap_BullElephantHD.coordLoader.GetRect("FRM_XX_0" + iReelID.ToString());
	}

	/// <summary>
	/// Bounding box of all six reel rects, used as the clip for landing animations.
	/// </summary>
	private PhantomRect GetClipRectForAllReelRect()
	{
		return GetRectForAllReels(iNumberOfReels);
	}

	private PhantomRect GetReelFrameDrawRect()
	{
		// Reads coordinate 1 through `GetNewRect` rather than `GetRect`.
		PhantomRect pFinishedRect = pAssetMap_BullElephantHD.coordLoader.GetNewRect(1);		

		return pFinishedRect;
	}

	protected override void Dispose()
	{
		base.Dispose();
		// `pNewWinstack` is null in insta-spin mode, hence the check.
		if(pNewWinstack != null)
		{
			pNewWinstack.Destroy();
		}
	}

	public override void HandleToggleCheating(SlotEvent e)
	{
		base.HandleToggleCheating(e);
		if(mathModel != null)
		{
			((BullElephantHDMathModel)mathModel).IsCheatingEnabled = CONFIG_IsCheatingEnabled;
		}
	}

	/// <summary>
	/// Supplies the win-stack layout: panel and background textures, font sprites, line-type
	/// badges, mini-symbol slots and a grid of cell backgrounds, all placed from the game's
	/// coordinate loader.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    private class BullElephantHDNewWinstackAssets : IWinstackAssets
	{
		private PhantomTexture whiteBox_Texture;
		private BullElephantHDAssetMap pAssetmapBullElephant;

		public BullElephantHDNewWinstackAssets(BullElephantHDAssetMap pAssetmapBullElephant, PhantomFont font, PhantomTexture whiteBox_Texture)
		{
			this.pAssetmapBullElephant = pAssetmapBullElephant;
			this.whiteBox_Texture = whiteBox_Texture;
		}

		/// <summary>
		/// No logo for this game; an empty sprite is returned.
		/// </summary>
		public PhantomSprite GetWinstackLogo()
		{
			// No load
			return (new PhantomSprite());
		}

		public PhantomSprite GetWinstackPanel()
		{
			// Panel and cell background use the same texture and point; they differ only in the
			// third factory argument.
			return(PhantomSpriteFactory.CreateTextureSprite(pAssetmapBullElephant.pTextures[1], pAssetmapBullElephant.coordLoader.GetMidPoint(1), 0.0f));
		}

		public PhantomSprite GetWinstackCellBackground()
		{
			return(PhantomSpriteFactory.CreateTextureSprite(pAssetmapBullElephant.pTextures[1], pAssetmapBullElephant.coordLoader.GetMidPoint(1), 1.0f));
		}

		public PhantomSprite GetWinstackPaysGraphic()
		{
			return(PhantomSpriteFactory.CreateTextureSprite(pAssetmapBullElephant.INF_FS_Pays, pAssetmapBullElephant.coordLoader.GetMidPoint(35), 1.0f));
		}

		public PhantomSprite GetWinstackPaysFont()
		{
			return PhantomSpriteFactory.CreateFontSprite(pAssetmapBullElephant.pFont_pays, pAssetmapBullElephant.coordLoader.GetMidPoint(34), 1.0f, "$0", pAssetmapBullElephant.coordLoader.GetRect(34).w);
		}

		public PhantomSprite GetWinstackLineIndexFont()
		{
			PhantomPoint pOverriddenPlace = pAssetmapBullElephant.coordLoader.GetMidPoint(33);
			pOverriddenPlace.x = pOverriddenPlace.x * 1.02f;
			// The line-index font is nudged to x × 1.02 and scaled to 0.6, with its width taken
			// from rect 34 like the pays font.
			PhantomSprite pReturnSprite = PhantomSpriteFactory.CreateFontSprite(pAssetmapBullElephant.pFont_pays, pOverriddenPlace, 0.0f, "1", pAssetmapBullElephant.coordLoader.GetRect(34).w);			
			pReturnSprite.SetScale(0.6f);

			return pReturnSprite;
		}

		public PhantomSprite[] GetWinstackLineType()
		{
			PhantomPoint pOverriddenPlace = pAssetmapBullElephant.coordLoader.GetMidPoint(32);
			pOverriddenPlace.x = pOverriddenPlace.x * 1.028f;
			// Three line-type badges: the first is the line texture at coordinate 32's midpoint,
			// and the other two are the bonus texture at the same point moved to x × 1.028.
			PhantomSprite[] pReturnSprites = new PhantomSprite[3] {
				PhantomSpriteFactory.CreateTextureSprite(pAssetmapBullElephant.INF_FS_Line, pAssetmapBullElephant.coordLoader.GetMidPoint(32), 0f),
                PhantomSpriteFactory.CreateTextureSprite(pAssetmapBullElephant.INF_FS_Bonus, pOverriddenPlace, 0f), 
                PhantomSpriteFactory.CreateTextureSprite(pAssetmapBullElephant.INF_FS_Bonus, pOverriddenPlace, 0f)
			};

			return pReturnSprites;
		}

		public PhantomSprite[] GetWinstackMiniSymbols()
		{
			// Six empty sprites; only the first gets a position, at coordinate 36's midpoint.
			PhantomSprite[] pReturnSprites = new PhantomSprite[6];

			for(int x = 0; x < pReturnSprites.Length; x++)
			{
				pReturnSprites[x] = new PhantomSprite();
			}

			pReturnSprites[0].SetMidPosition(pAssetmapBullElephant.coordLoader.GetMidPoint(36));

			return (pReturnSprites);
		}

		public WinstackGridCell[][] GetWinstackCells()
		{
			PhantomTexture backgroundCellTexture = whiteBox_Texture;
			// A 6 × 4 grid; the cell in column c and row r reads coordinate 8 + c + 6r. For
			// example, c = 2 and r = 3 gives 28, so IDs 8 to 31 are used.
			WinstackGridCell[][] pReturnCellContainer = new WinstackGridCell[6][];

			PhantomSprite saveBGSprite, origBGSprite;
			int iSpotID = 8;
			for(int reels = 0; reels < pReturnCellContainer.Length; reels++)
			{
				pReturnCellContainer[reels] = new WinstackGridCell[4];
				for(int rows = 0; rows < pReturnCellContainer[reels].Length; rows++)
				{
					// Set inital BGCell texture sprite...
					saveBGSprite = PhantomSpriteFactory.CreateTextureSprite(backgroundCellTexture, pAssetmapBullElephant.coordLoader.GetMidPoint(iSpotID + (rows * 6)), 1.0f);
					// Each cell keeps two separate sprites with the same texture, point and 0.4 ×
					// 0.25 scale.
					origBGSprite = PhantomSpriteFactory.CreateTextureSprite(backgroundCellTexture, pAssetmapBullElephant.coordLoader.GetMidPoint(iSpotID + (rows * 6)), 1.0f);
					saveBGSprite.SetXScale(0.4f);
					saveBGSprite.SetYScale(0.25f);
					origBGSprite.SetXScale(0.4f);
					origBGSprite.SetYScale(0.25f);

					// Set inital cell to be visible...
					pReturnCellContainer[reels][rows] = new WinstackGridCell(saveBGSprite, origBGSprite);
				}
				iSpotID++;
			}

			// Return them...
			return pReturnCellContainer;
		}

		public PhantomRect GetWinstackMiniSymbolOriginRect()
		{
			// Mini-symbol origin is the same coordinate, 36, that positions the first mini-symbol
			// slot.
			return (pAssetmapBullElephant.coordLoader.GetRect(36));
		}
	}
}
}
