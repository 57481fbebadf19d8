/*
 * Runs a slot game with two linked groups of reels: a set of normal reels followed by a set of
 * colossal reels, all held in one reel set. Reel set 0 is used in the base game and reel set 1 in
 * free spins, and GetAppropriateReelSet picks which one every query reads. After the normal reels
 * stop, UpdateSpinningReelsState can slide wilds down or up a reel (a nudge, only in free spins)
 * and carry a fully wild normal reel across to its colossal counterpart (a transfer). The sprites
 * for these moves play first, and ChangeTransferredSymbols later writes the real symbol types.
 * Bonus symbols counted across reels drive anticipation, landing effects and the free-spin
 * trigger. The bonus queue then steps through tasks keyed by IDs 93 to 99 in InitBonus and
 * UpdateBonus, which include a heat meter that reveals paylines one by one.
 */
using System.Collections.Generic;
using com.phantomEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD
{
	public abstract class HydraColossalSlotGameHD : HydraReelSlotGame
	{
		/// <summary>
		/// Reel and row counts start at -1, so a subclass must set them before
		/// InitPostAssetVariables sizes its arrays from them, because a negative array length
		/// throws. Reel IDs below nNumberOfNormalReels are normal reels and the rest, up to
		/// nNumberOfTotalReels - 1, are colossal.
		/// </summary>
		protected int nNumberOfNormalReels = -1;

		protected int nNumberOfColossalReels = -1;

		protected int nNumberOfNormalRows = -1;

		/// <summary>
		/// Backing value for NumberOfRequiredBonusSymbols. With the default of 3,
		/// RequiredNumberOfSymbolsForAnticipation is 2.
		/// </summary>
		private int iNumberOfBonusSymbol = 3;

		protected int nNumberOfColossalRows = -1;

		protected int nNumberOfTotalReels = -1;

		/// <summary>
		/// Set when a retrigger is queued during free spins. AddPostPayBonusRoundsToQueue reads it
		/// so that the tally and exit tasks are not queued on a spin that just added spins. It is
		/// cleared at the start of every free spin.
		/// </summary>
		protected bool bHasRetriggered;

		protected bool FinishedCountingUpAllPaylines;

		/// <summary>
		/// Index into pList_CurrentWinningLines of the last line the heat meter countup has drawn.
		/// previousWinningLine holds the value from the frame before, so the meter can grow by the
		/// difference.
		/// </summary>
		protected int iCurrentWinningLine;

		protected bool bCreateSymbolHighlighters = true;

		protected bool bTransfersWildSymbols = true;

		protected bool bTransferBorderRendersBelowSymbol;

		/// <summary>
		/// One flag per normal reel, set when UpdateSpinningReelsState first checks that reel for a
		/// transfer. Each reel is therefore checked once per spin, even though the method runs
		/// every frame.
		/// </summary>
		protected bool[] bReelHasBeenCheckedForTransfer;

		/// <summary>
		/// Indexed by total reel ID. Only colossal entries (the normal reel ID plus
		/// nNumberOfNormalReels) are set, and they mark reels whose visible symbols
		/// ChangeTransferredSymbols will overwrite.
		/// </summary>
		protected bool[] bReelIsQueuedToTurnToTransferedSymbol;

		protected PhantomSprite[][] pSprites_TransferSprites;

		protected PhantomSprite[] pSprite_NudgeEffect_Down;

		protected PhantomSprite[] pSprite_NudgeEffect_Up;

		protected PhantomSprite pSprite_TallyScreen;

		protected PhantomSprite pSprite_TallyFont;

		/// <summary>
		/// Filled from GetDummyPaylines when the heat meter bonus (ID 93) starts, then stepped
		/// through by UpdateBonus.
		/// </summary>
		protected PhantomArrayList<WinningLineInfo> pList_CurrentWinningLines = new PhantomArrayList<WinningLineInfo>();

		/// <summary>
		/// One list per reel index holding the sprites that carry a transferred symbol from a
		/// normal reel onto its colossal counterpart. ChangeTransferredSymbols clears each list
		/// once the real symbols have been swapped.
		/// </summary>
		protected PhantomArrayList<PhantomSprite>[] pList_TransferSprites;

		/// <summary>
		/// Shared particle sprite, created only when GetCommonTransferBorderParticles returns one.
		/// When it exists, RenderBorderTransfer draws it once at each border sprite's position
		/// instead of drawing the borders themselves.
		/// </summary>
		protected PhantomSprite sprite_transferBorder;

		protected PhantomArrayList<PhantomSprite>[] pList_TransferSpritesBorders;

		/// <summary>
		/// Indexed by normal reel ID. Holds the symbol that every visible row of the matching
		/// colossal reel turns into.
		/// </summary>
		protected HydraSymbol[] pTransfered_Symbols;

		protected bool bReelsNudge;

		/// <summary>
		/// Milliseconds added to the current time before the first nudge animation starts.
		/// </summary>
		protected float fDelayBeforeNudgingSymbols;

		/// <summary>
		/// One flag per normal reel, set once the reel has been checked for a nudge, so the check
		/// runs only once per spin.
		/// </summary>
		protected bool[] bReelHasBeenCheckedForNudge;

		protected PhantomSprite pSprite_NudgeTimer;

		protected bool[] bIsReelNudging;

		/// <summary>
		/// Marks normal reels that will nudge this spin. A queued reel also counts as meeting the
		/// transfer rule, and ChangeTransferredSymbols fills all its visible rows with
		/// pNudgedSymbols.
		/// </summary>
		protected bool[] bReelIsQueuedToNudge;

		protected HydraSymbol[] pNudgedSymbols;

		/// <summary>
		/// Per normal reel, the copies of the nudged symbol that slide into place. They are drawn
		/// clipped to the normal set's rectangle and cleared once the real symbols change.
		/// </summary>
		protected PhantomArrayList<PhantomSprite>[] pList_NudgingSprites;

		protected bool bUseFSMultiplier;

		/// <summary>
		/// The Main and Free lists are kept apart so that base-game and free-spin bonus sprites are
		/// cleared independently. Each position list is index-matched to its sprite list and holds
		/// the unscaled position that UpdateControlSprite interpolates under reel scaling.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_BonusHighlighterSprites_Main;

		protected PhantomArrayList<PhantomSprite> pList_BonusHighlighterSprites_Free;

		protected PhantomArrayList<PhantomSprite> pList_BonusSymbols_Main;

		protected PhantomArrayList<PhantomSprite> pList_BonusSymbols_Free;

		protected PhantomArrayList<PhantomPoint> pList_BonusSymbolHighlighters_Positions_Main;

		protected PhantomArrayList<PhantomPoint> pList_BonusSymbolHighlighters_Positions_Free;

		protected PhantomArrayList<PhantomPoint> pList_BonusSymbolPositions_Main;

		protected PhantomArrayList<PhantomPoint> pList_BonusSymbolPositions_Free;

		protected bool[] bReelHasBonusSymbol;

		/// <summary>
		/// Number of colossal reels that showed a bonus symbol before a transfer overwrote them.
		/// AddPrePayBonusRoundsToQueue adds it to the live count so that those bonus symbols still
		/// count toward the trigger.
		/// </summary>
		protected int iNumberOfBonusSymbolsBeforeTransfer;

		/// <summary>
		/// True while the heat meter countup is running. AwardRemainingCredits uses it to skip the
		/// base award once.
		/// </summary>
		protected bool bDoingHeatMeterCountup;

		protected PhantomSprite pSprite_NormalReelFrame;

		protected PhantomSprite pSprite_ColossalReelFrame;

		protected HydraColossalGraphicsAssetMapHD assetMap_Colossal_Graphics;

		protected HydraColossalSoundAssetMapHD assetMap_Colossal_Sounds;

		/// <summary>
		/// Supplies storyboard track indices in the range 0 to 9 without immediate repeats.
		/// StopStoryboardMusic fades out the track recorded in iLastStoryboardTrackPlayed.
		/// </summary>
		protected RandomWithoutRepeat rwor_StoryboardSelector;

		protected int iLastStoryboardTrackPlayed;

		/// <summary>
		/// Counts landed reels that ShouldReelNudge approves. When more than one reel will nudge,
		/// ShouldReelsDelayBeforeStoppingColossal lets the colossal reels wait before stopping.
		/// </summary>
		protected int iNumberOfReelsThatWillBeNudged;

		protected int previousWinningLine;

		protected bool bSortWinningLinesNumerically;

		protected bool bDoTouchToStart;

		protected bool bDrawWithinWidthOnMessageBarFont;

		protected bool bPlayCelebrationsDuringFreeSpins;

		/// <summary>
		/// Running sums that GetTotalWinAmount splits by payline index: lines whose index is
		/// divisible by 4 go to the main sum and all others to the colossal sum. Both are zeroed in
		/// ResetSpinBasedVariables.
		/// </summary>
		protected long lTempMainSetWinnings;

		protected long lTempColossalSetWinnings;

		/// <summary>
		/// Sprite with no image, used only as a timer. Dummy actions and sounds are queued on it,
		/// and ActionsComplete gates the retrigger, click-to-continue and exit steps.
		/// </summary>
		protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();

		/// <summary>
		/// Its scale values are copied into rt_ControlSprite every frame and applied to the reel
		/// frames, bonus sprites and heat meter. A scale of 1 leaves things in place, and lower
		/// values pull them toward coordinate rect 171.
		/// </summary>
		protected PhantomSprite pControlSprite_ReelScaling = new PhantomSprite();

		protected PhantomSprite pSprite_HeatMeterTimer = new PhantomSprite();

		protected PhantomSprite pSprite_HeatMeter = new PhantomSprite();

		protected PhantomSprite pSprite_RetriggerScreen = new PhantomSprite();

		protected PhantomSprite pSprite_RetriggerFont = new PhantomSprite();

		protected PhantomSprite pSprite_BlackOverlay = new PhantomSprite();

		protected PhantomSprite pSprite_FreeSpinsWonText = new PhantomSprite();

		protected PhantomSprite pSprite_NormalReel_Anticipation = new PhantomSprite();

		protected PhantomSprite pSprite_ColossalReel_Anticipation = new PhantomSprite();

		protected PhantomSprite pSprite_TouchToStartTop = new PhantomSprite();

		protected PhantomSprite pSprite_TouchToStartBottom = new PhantomSprite();

		protected PhantomSprite pSprite_TouchToStartLeft = new PhantomSprite();

		protected PhantomSprite pSprite_TouchToStartRight = new PhantomSprite();

		protected PhantomSprite pSprite_TouchToStartOverlay = new PhantomSprite();

		protected PhantomSprite pSprite_TouchToStartCenter = new PhantomSprite();

		protected PhantomSprite pSprite_FreeSpinsWonFont = new PhantomSprite();

		/// <summary>
		/// Extra delay passed to StopReel whenever a landed reel stops the next one;
		/// InitPreAssetVariables sets it to 0.
		/// </summary>
		private float fBaseReelStopTime;

		protected RenderTransform rt_ControlSprite = new RenderTransform();

		/// <summary>
		/// Clip rectangle that reveals the heat meter. Its width grows from 0 toward the width of
		/// pRect_HeatMeterClipRect_Full as paylines are counted.
		/// </summary>
		protected PhantomRect pRect_HeatMeterClipRect;

		protected PhantomRect pRect_HeatMeterClipRect_Full;

		protected PhantomRect pRect_HeatMeter_Position;

		/// <summary>
		/// Payout multiplier that GetColossalReelMultiplier returns during free spins when
		/// bUseFSMultiplier is set.
		/// </summary>
		protected int iFSMultiplier = 5;

		/// <summary>
		/// Set by HandleShowWinningLine when the line being shown is a specific-symbols or scatter
		/// line. RenderBonusSpritesAndHighlighters falls back on it to decide whether to draw bonus
		/// sprites.
		/// </summary>
		private bool bShowingScatterOrFSPayline;

		/// <summary>
		/// Holds the last delegate built by GetHandlerFunctionForReelSet. An ID other than 0 or 1
		/// returns whatever it already holds.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler;

		/// <summary>
		/// Number of reels that must show a bonus symbol to trigger free spins, or a retrigger
		/// during free spins. The setter ignores negative values and keeps the old count.
		/// </summary>
		public virtual int NumberOfRequiredBonusSymbols
		{
			get
			{
				return iNumberOfBonusSymbol;
			}
			protected set
			{
				if (value >= 0)
				{
					iNumberOfBonusSymbol = value;
				}
			}
		}

		/// <summary>
		/// One less than the trigger count, so anticipation begins when a single further bonus reel
		/// would trigger (3 gives 2).
		/// </summary>
		public virtual int RequiredNumberOfSymbolsForAnticipation
		{
			get
			{
				return NumberOfRequiredBonusSymbols - 1;
			}
		}

		protected bool ShowingScatterOrFSPayline
		{
			get
			{
				return bShowingScatterOrFSPayline;
			}
			set
			{
				bShowingScatterOrFSPayline = value;
			}
		}

		/// <summary>
		/// Sets defaults before assets load: 2 lines per bet, a payline cycle rate of 250,
		/// touch-to-start enabled, no celebrations during free spins, no base stop delay and a 375
		/// ms wait before nudges. Subclasses can override these after calling base.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// Indices 0 to 9 match the storyboard samples that StartStoryboardMusic plays by
			// index.
			rwor_StoryboardSelector = new RandomWithoutRepeat(0, 9);
			iLastStoryboardTrackPlayed = -1;
			m_iLinesPerBet = 2L;
			iNumberOfReelsThatWillBeNudged = 0;
			previousWinningLine = 0;
			SetBasePaylineCycleRate(250f);
			bSortWinningLinesNumerically = true;
			bDoTouchToStart = true;
			bDrawWithinWidthOnMessageBarFont = false;
			bPlayCelebrationsDuringFreeSpins = false;
			SetBaseReelStopTime(0f);
			fDelayBeforeNudgingSymbols = 375f;
		}

		/// <summary>
		/// Allocates the per-reel state arrays once the reel counts are known, and turns off line
		/// changing.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			bAllowLineChanging = false;
			pList_TransferSprites = new PhantomArrayList<PhantomSprite>[nNumberOfColossalReels];
			pList_TransferSpritesBorders = new PhantomArrayList<PhantomSprite>[nNumberOfColossalReels];
			pList_NudgingSprites = new PhantomArrayList<PhantomSprite>[nNumberOfNormalReels];
			bReelHasBeenCheckedForTransfer = new bool[nNumberOfNormalReels];
			bReelIsQueuedToTurnToTransferedSymbol = new bool[nNumberOfTotalReels];
			pTransfered_Symbols = new HydraSymbol[nNumberOfColossalReels];
			bReelIsQueuedToNudge = new bool[nNumberOfNormalReels];
			pNudgedSymbols = new HydraSymbol[nNumberOfNormalReels];
			bReelHasBeenCheckedForNudge = new bool[nNumberOfNormalReels];
			bReelHasBonusSymbol = new bool[nNumberOfColossalReels];
			iNumberOfBonusSymbolsBeforeTransfer = 0;
			// This loop fills the colossal-sized transfer lists using the normal reel count, so
			// the normal and colossal reel counts are expected to match.
			for (int i = 0; i < nNumberOfNormalReels; i++)
			{
				bReelHasBeenCheckedForTransfer[i] = false;
				bReelHasBeenCheckedForNudge[i] = false;
				pList_TransferSprites[i] = new PhantomArrayList<PhantomSprite>();
				pList_TransferSpritesBorders[i] = new PhantomArrayList<PhantomSprite>();
				pList_NudgingSprites[i] = new PhantomArrayList<PhantomSprite>();
				bReelIsQueuedToNudge[i] = false;
			}
			for (int j = 0; j < nNumberOfColossalReels; j++)
			{
				bReelHasBonusSymbol[j] = false;
			}
			for (int k = 0; k < nNumberOfTotalReels; k++)
			{
				bReelIsQueuedToTurnToTransferedSymbol[k] = false;
			}
		}

		/// <summary>
		/// Picks the asset bundle by stage width: a stage exactly 2496 wide loads the wide bundle
		/// and anything else loads the standard one. Both asset maps read from the same bundle.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			if (base.SlotInfo != null && base.SlotInfo.StageDimensions.x == 2496.0)
			{
				assetMap_Colossal_Graphics = new HydraColossalGraphicsAssetMapHD(pLoadedBundles["HydraColossalHDWide.unity3d"], stageWidth, stageHeight);
				assetMap_Colossal_Sounds = new HydraColossalSoundAssetMapHD(pLoadedBundles["HydraColossalHDWide.unity3d"], stageWidth, stageHeight);
			}
			else
			{
				assetMap_Colossal_Graphics = new HydraColossalGraphicsAssetMapHD(pLoadedBundles["HydraColossalHD.unity3d"], stageWidth, stageHeight);
				assetMap_Colossal_Sounds = new HydraColossalSoundAssetMapHD(pLoadedBundles["HydraColossalHD.unity3d"], stageWidth, stageHeight);
			}
		}

		/// <summary>
		/// Overridable texture and position hooks for the two reel frames. UpdateControlSprite
		/// later moves the frames each frame from coordinate rects 2 and 1.
		/// </summary>
		protected virtual PhantomTexture GetNormalReelFrameTexture()
		{
			return assetMap_Colossal_Graphics.pTexture_NormalReelFrame;
		}

		protected virtual PhantomPoint GetNormalReelFrameMidPosition()
		{
			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(2);
		}

		protected virtual PhantomTexture GetColossalReelFrameTexture()
		{
			return assetMap_Colossal_Graphics.pTexture_ColossalReelFrame;
		}

		protected virtual PhantomPoint GetColossalReelFrameMidPosition()
		{
			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(1);
		}

		/// <summary>
		/// Creates every overlay sprite the game draws. The touch-to-start, free-spins-won,
		/// retrigger and black overlay sprites are all faded to zero, so they stay invisible until
		/// a bonus queues their fades.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			// Nudge timer sprite; RenderGameOverlay updates it every frame.
			pSprite_NudgeTimer = new PhantomSprite();
			// The control sprite's mid position is set to the centre of the screen (0.5, 0.5).
			pControlSprite_ReelScaling.SetMidPosition(0.5f, 0.5f);
			pSprite_NormalReelFrame = new PhantomSprite();
			pSprite_NormalReelFrame.CreateFromPhantomTexture(GetNormalReelFrameTexture());
			pSprite_NormalReelFrame.SetMidPosition(GetNormalReelFrameMidPosition());
			pSprite_ColossalReelFrame = new PhantomSprite();
			pSprite_ColossalReelFrame.CreateFromPhantomTexture(GetColossalReelFrameTexture());
			pSprite_ColossalReelFrame.SetMidPosition(GetColossalReelFrameMidPosition());
			// InitHeatMeter is virtual, so a subclass can replace how the meter sprite and its
			// clip rectangles are built.
			InitHeatMeter();
			pSprite_NormalReel_Anticipation = new PhantomSprite();
			pSprite_NormalReel_Anticipation.CreateFromParticleSystem(assetMap_Colossal_Graphics.pParticle_AnticipationFrameColossal);
			pSprite_NormalReel_Anticipation.SetFadeLevel(0f);
			pSprite_ColossalReel_Anticipation = new PhantomSprite();
			pSprite_ColossalReel_Anticipation.CreateFromParticleSystem(assetMap_Colossal_Graphics.pParticle_AnticipationSmallFrameColossal);
			pSprite_ColossalReel_Anticipation.SetFadeLevel(0f);
			pList_BonusHighlighterSprites_Main = new PhantomArrayList<PhantomSprite>();
			pList_BonusHighlighterSprites_Free = new PhantomArrayList<PhantomSprite>();
			pList_BonusSymbols_Main = new PhantomArrayList<PhantomSprite>();
			pList_BonusSymbols_Free = new PhantomArrayList<PhantomSprite>();
			pList_BonusSymbolPositions_Main = new PhantomArrayList<PhantomPoint>();
			pList_BonusSymbolPositions_Free = new PhantomArrayList<PhantomPoint>();
			pList_BonusSymbolHighlighters_Positions_Main = new PhantomArrayList<PhantomPoint>();
			pList_BonusSymbolHighlighters_Positions_Free = new PhantomArrayList<PhantomPoint>();
			pSprite_TouchToStartTop.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_TouchToStartTop);
			pSprite_TouchToStartTop.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(173));
			pSprite_TouchToStartBottom.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_TouchToStartBottom);
			pSprite_TouchToStartBottom.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(174));
			pSprite_TouchToStartLeft.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_TouchToStartLeft);
			pSprite_TouchToStartLeft.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(176));
			pSprite_TouchToStartRight.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_TouchToStartRight);
			pSprite_TouchToStartRight.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(175));
			pSprite_TouchToStartCenter.CreateFromAnimatingTileMap(assetMap_Colossal_Graphics.pAnimTileMap_TouchToStartCenter);
			pSprite_TouchToStartCenter.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(172));
			pSprite_TouchToStartOverlay.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_TouchToStartOverlay);
			pSprite_TouchToStartOverlay.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(177));
			pSprite_FreeSpinsWonText.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_FreeSpinsWonText);
			pSprite_FreeSpinsWonText.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(178));
			// Both text sprites start empty. The free-spins count is set in
			// InitClickToContinueBonus and the retrigger count in
			// InitRetriggerBonusAndReturnDuration.
			pSprite_FreeSpinsWonFont.CreateFromText(string.Empty, assetMap_Colossal_Graphics.pFont_FreeSpinsFont);
			pSprite_FreeSpinsWonFont.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(179));
			pSprite_RetriggerScreen.CreateFromPhantomTexture(GetRetriggerGraphic());
			pSprite_RetriggerScreen.SetMidPosition(GetRetriggerGraphicLocation());
			pSprite_RetriggerFont.CreateFromText(string.Empty, GetRetriggerFont());
			pSprite_RetriggerFont.SetMidPosition(GetRetriggerTextLocation());
			pSprite_BlackOverlay.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_coloredBox);
			pSprite_BlackOverlay.SetMidPositionXY(0.5f, 0.5f);
			// The coloured box texture is scaled 40 times so the dimming overlay spans a large
			// area around the centre.
			pSprite_BlackOverlay.SetScale(40f);
			PhantomSprite[] hiddenSprites = new PhantomSprite[11]
			{
				pSprite_TouchToStartTop,
				pSprite_TouchToStartBottom,
				pSprite_TouchToStartLeft,
				pSprite_TouchToStartRight,
				pSprite_TouchToStartCenter,
				pSprite_TouchToStartOverlay,
				pSprite_FreeSpinsWonText,
				pSprite_FreeSpinsWonFont,
				pSprite_RetriggerScreen,
				pSprite_RetriggerFont,
				pSprite_BlackOverlay
			};
			for (int i = 0; i < hiddenSprites.Length; i++)
			{
				hiddenSprites[i].SetFadeLevel(0f);
			}
		}

		private PhantomFont GetRetriggerFont()
		{
			return assetMap_Colossal_Graphics.pFont_RetriggerFont;
		}

		/// <summary>
		/// Builds the heat meter from coordinate rect 3. The clip rectangle starts with zero width,
		/// so nothing shows. The full rectangle keeps the complete width that the countup steps
		/// measure against.
		/// </summary>
		protected virtual void InitHeatMeter()
		{
			pSprite_HeatMeter = new PhantomSprite();
			pSprite_HeatMeterTimer = new PhantomSprite();
			pSprite_HeatMeter.CreateFromPhantomTexture(assetMap_Colossal_Graphics.pTexture_HeatMeter);
			pSprite_HeatMeter.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(3).Center());
			PhantomRect rect = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(3);
			pRect_HeatMeter_Position = rect;
			pRect_HeatMeterClipRect = new PhantomRect(rect.x, rect.y, 0f, rect.h);
			pRect_HeatMeterClipRect_Full = new PhantomRect(rect.x, rect.y, rect.w, rect.h);
		}

		/// <summary>
		/// Replaces the first base coordinate with this game's coordinate rect 0.
		/// </summary>
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			base.pList_HydraBaseCoords[0] = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(0);
		}

		protected override void InitPaychartCoords()
		{
			base.InitPaychartCoords();
		}

		/// <summary>
		/// Builds the paychart without calling base; it draws inside the reel plate rectangle and
		/// plays the help sample on opening.
		/// </summary>
		public override void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			// Payline shapes are read from the text asset "PaylineConfiguration_100_Colossal".
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_100_Colossal"));
		}

		/// <summary>
		/// Builds one reel set holding both the normal and the colossal reels, wires its landing,
		/// payout-multiplier and colossal-multiplier delegates, and adds it to pListReelSets.
		/// reelProbs must have one entry per reel, up to nNumberOfTotalReels.
		/// </summary>
		protected virtual void InitColossalReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, HydraSymbol[] colossalSymbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			HydraColossalReelSet reelSet = new HydraColossalReelSet(true);
			reelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.AttachGetColossalReelMultiplierForPayoutDelegate(GetColossalReelMultiplier);
			reelSet.SetReelSetID(iSetID);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			// Reels below nNumberOfNormalReels get nNumberOfNormalRows rows, and the rest get
			// nNumberOfColossalRows. Both kinds shrink toward coordinate point 171 when the reels
			// scale down.
			for (int i = 0; i < nNumberOfTotalReels; i++)
			{
				if (i < nNumberOfNormalReels)
				{
					HydraSlotReel normalReel = new HydraSlotReel(i, symbols, reelProbs[i], nNumberOfNormalRows, GetRectForReel(iSetID, i), true);
					normalReel.SetMinimumScalePosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(171));
					reelSet.Add(normalReel);
				}
				else
				{
					HydraSlotReel colossalReel = new HydraSlotReel(i, symbols, reelProbs[i], nNumberOfColossalRows, GetRectForReel(iSetID, i), true);
					colossalReel.SetMinimumScalePosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(171));
					// Colossal reels take their symbol height from one entry of colossalSymbols.
					// Their bounce heights scale with that height: a height of 200 gives bounces
					// of 184, 76 and 30.
					float symbolHeight = colossalSymbols[GetColossalSymbolHeightIndex()].GetSymbolHeight();
					colossalReel.fSlotSymbolHeight = symbolHeight;
					colossalReel.SetBounceHeight(0.92f * symbolHeight, 0.38f * symbolHeight, 0.15f * symbolHeight);
					// Colossal reels spin at twice the standard speed.
					colossalReel.SetStandardReelSpinSpeed(colossalReel.fStandardReelSpinSpeed * 2f);
					reelSet.Add(colossalReel);
				}
			}
			// All symbols share rt_ControlSprite, so the scaling UpdateControlSprite copies into
			// it applies to every reel.
			reelSet.SetRenderTransformForSymbols(rt_ControlSprite);
			reelSet.AttachPaylineRenderer(GetPaylineRenderer());
			// Set 1 starts hidden and inactive because it is the free-spin set. CalibrateFreeSpins
			// and CalibrateNormalSpins swap which set is active.
			if (iSetID == 1)
			{
				reelSet.SetIsActive(false);
				reelSet.SetIsVisible(false);
				reelSet.SetDoBroadcastLineInfo(false);
			}
			else
			{
				reelSet.SetIsActive(true);
				reelSet.SetIsVisible(true);
				reelSet.SetDoBroadcastLineInfo(true);
			}
			reelSet.Init();
			pListReelSets.Add(reelSet);
		}

		protected virtual int GetColossalSymbolHeightIndex()
		{
			return -1;
		}

		/// <summary>
		/// Marks a tall symbol's pieces. Every position from iStartingSymbol to iLastSymbol except
		/// the symbol's own spot is added as a piece. For example, spot 3 with a range of 2 to 4
		/// adds pieces 2 and 4. SetIsAdjustable(false) is called on every pass before the last, so
		/// a range of more than one position marks the symbol as not adjustable.
		/// </summary>
		protected virtual void SetupTallSymbol(HydraSymbol pSymbol, int iSymbolsSpot, int iStartingSymbol, int iLastSymbol)
		{
			for (int i = iStartingSymbol; i <= iLastSymbol; i++)
			{
				if (i != iSymbolsSpot)
				{
					pSymbol.AddTallSymbolPiece(i);
				}
				if (i != iLastSymbol)
				{
					pSymbol.SetIsAdjustable(false);
				}
			}
		}

		/// <summary>
		/// Creates a new payline renderer for each reel set, sharing the reel-scaling control
		/// sprite so paylines follow the zoom.
		/// </summary>
		protected virtual HydraPaylineRendererHD GetPaylineRenderer()
		{
			HydraPaylineRendererHD hydraPaylineRendererHD = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, null);
			hydraPaylineRendererHD.SetControlSpriteForReelScaling(pControlSprite_ReelScaling);
			return hydraPaylineRendererHD;
		}

		/// <summary>
		/// Swaps in the colossal celebration manager and gives it the tally font, assets, sounds
		/// and big-win particle levels 1 to 3. The free-spin music fade-in is set to 125.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			pSlotCelebrationManager = new HydraColossalSlotCelebrationsHD(ShowAsCash);
			(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).InitCelebrationCountupFont(assetMap_Colossal_Graphics.pFont_TallyFont, assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetNewRect(185));
			(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).SetupAssets(assetMap_Colossal_Graphics, assetMap_Colossal_Sounds, pControlSprite_ReelScaling, HydraReelSlotGame.CONFIG_UsingInGameDashboard);
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_Colossal_Graphics.pParticle_BigWin, 1);
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_Colossal_Graphics.pParticle_SuperBigWin, 2);
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_Colossal_Graphics.pParticle_MegaBigWin, 3);
			(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).SetBigWinSounds(assetMap_Colossal_Sounds.pSample_BigWin, assetMap_Colossal_Sounds.pSample_SuperWin, assetMap_Colossal_Sounds.pSample_MegaWin);
			(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).SetBigWinStingers(assetMap_Colossal_Sounds.pSample_BigWinStinger, assetMap_Colossal_Sounds.pSample_SuperWinStinger, assetMap_Colossal_Sounds.pSample_MegaWinStinger);
			(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).SetBangups(assetMap_Colossal_Sounds.pSamples_Bangup);
			(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).SetStingers(assetMap_Colossal_Sounds.pSamples_Stinger);
			(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).SetFreeSpinMusicFadeInDuration(125f);
		}

		/// <summary>
		/// Set 0 routes landings to the main handler and set 1 to the free-spin handler. Both
		/// currently forward to HandleReelLandedEvent, so subclasses can tell the sets apart by
		/// overriding either one.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			switch (reelSetID)
			{
			case 0:
				handler = HandleReelLandedEventForMainNormalSet;
				break;
			case 1:
				handler = HandleReelLandedEventForFreeNormalSet;
				break;
			}
			return handler;
		}

		/// <summary>
		/// Decides whether a landing reel plays the bonus-landing effect. The reel must show a
		/// bonus symbol, skill stop and insta-spins must be off, and either the reel ID is at most
		/// nNumberOfNormalReels or enough bonus reels have landed. The last reel plays only if the
		/// bonus-reel count reaches the trigger count. For example, with a requirement of 3, the
		/// last reel plays when it is the third bonus reel. Any earlier reel that passes the first
		/// test plays.
		/// </summary>
		public virtual bool CanPlayReelLanding(int iReelID)
		{
			if (ReelHasBonusSymbol(iReelID) && (iReelID <= nNumberOfNormalReels || GetNumberOfBonusSymbolsSoFar(iReelID) >= NumberOfRequiredBonusSymbols - 1) && !m_bDoingSkillStop && !bInstaSpinsEnabled)
			{
				if (iReelID == nNumberOfTotalReels - 1 && GetNumberOfBonusSymbolsSoFar(iReelID) > NumberOfRequiredBonusSymbols - 1)
				{
					return true;
				}
				if (iReelID < nNumberOfTotalReels - 1)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Called for each reel as it stops. It ends any running anticipation, counts nudge
		/// candidates, plays bonus landings, and either starts anticipation on the next reel or
		/// stops the next reel directly. The reels therefore stop one after another, each triggered
		/// by the previous landing.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			float fBaseReelStopTime = GetBaseReelStopTime();
			float nTime = PhantomUtil.PhantomGetTimeMS();
			// Any landing while anticipation is active ends it. The anticipated reel is the next
			// to land, since the anticipation routine issued its delayed stop.
			if (m_bDoingAnticipation)
			{
				m_bDoingAnticipation = false;
				if (!bInstaSpinsEnabled)
				{
					StopAnticipationSample(iReelID);
					FadeOutAnticipations(nTime);
				}
			}
			if (ShouldReelNudge(iReelID))
			{
				iNumberOfReelsThatWillBeNudged++;
			}
			if (CanPlayReelLanding(iReelID))
			{
				PlayBonusLanding(iReelID, nTime);
			}
			// Anticipation starts only on certain reels. Reel 3 starts a normal-frame anticipation
			// on reel 4. Reels 4, 6 and 8 start a colossal-frame anticipation on the next reel.
			// For example, with the default trigger of 3, if two of reels 0 to 3 show bonus
			// symbols, reel 4 spins on with anticipation.
			if (GetNumberOfBonusSymbolsSoFar(iReelID) >= RequiredNumberOfSymbolsForAnticipation && !m_bDoingSkillStop)
			{
				if (iReelID == 3)
				{
					PlayAnticipationSample(iReelID);
					m_bDoingAnticipation = true;
					if (!bInstaSpinsEnabled)
					{
						DoNormalReelAnticipationOnReel(iReelID + 1);
					}
				}
				else if (iReelID == 4 || iReelID == 6 || iReelID == 8)
				{
					PlayAnticipationSample(iReelID);
					m_bDoingAnticipation = true;
					if (!bInstaSpinsEnabled)
					{
						DoColossalReelAnticipationOnReel(iReelID + 1);
					}
				}
			}
			else if (ShouldGameAnticipateFullReelWilds() && GetNumberOfFullReelWildsSoFar(iReelID) >= 2 && iReelID < nNumberOfNormalReels - 1)
			{
				m_bDoingAnticipation = true;
				if (!bInstaSpinsEnabled)
				{
					PlayAnticipationSample(iReelID + 1);
					DoNormalReelAnticipationOnReel(iReelID + 1);
				}
			}
			// Without anticipation, this landing stops the next reel itself. Reel
			// nNumberOfTotalReels - 1 is the last, so nothing follows it. The anticipation
			// routines issue their own delayed stop, which is why this step is skipped while
			// anticipating.
			if (!m_bDoingAnticipation && iReelID < nNumberOfTotalReels - 1)
			{
				// Going from the last normal reel to the first colossal reel can add
				// GetDelayBeforeColossalReelsStop. This applies only when the delay is positive
				// and more than one reel is set to nudge.
				if (iReelID == nNumberOfNormalReels - 1 && GetDelayBeforeColossalReelsStop() > 0f && ShouldReelsDelayBeforeStoppingColossal())
				{
					pListReelSets[iSetID].StopReel(iReelID + 1, fBaseReelStopTime + GetDelayBeforeColossalReelsStop());
				}
				else
				{
					pListReelSets[iSetID].StopReel(iReelID + 1, fBaseReelStopTime);
				}
			}
			// Normal and colossal reels play different stop sounds, and insta-spins plays neither.
			if (iReelID < nNumberOfNormalReels)
			{
				if (!bInstaSpinsEnabled)
				{
					PlayNormalReelLandingSample();
				}
			}
			else if (!bInstaSpinsEnabled)
			{
				PlayColossalReelLandingSample();
			}
		}

		protected virtual bool ShouldReelsDelayBeforeStoppingColossal()
		{
			bool result = false;
			if (iNumberOfReelsThatWillBeNudged > 1)
			{
				result = true;
			}
			return result;
		}

		protected virtual float GetDelayBeforeColossalReelsStop()
		{
			return 0f;
		}

		/// <summary>
		/// Empty hook called from HandleReelLandedEvent when CanPlayReelLanding allows; subclasses
		/// add the effect.
		/// </summary>
		protected virtual void PlayBonusLanding(int iReelID, float fTime)
		{
		}

		protected virtual void PlayNormalReelLandingSample()
		{
			assetMap_HydraBase.pSample_reelstop.Play();
		}

		protected virtual void PlayColossalReelLandingSample()
		{
			assetMap_Colossal_Sounds.pSample_GroupReelStop.Play();
		}

		protected virtual bool ShouldGameAnticipateFullReelWilds()
		{
			return false;
		}

		protected virtual void HandleReelLandedEventForMainNormalSet(int iSetID, int iReelID)
		{
			HandleReelLandedEvent(iSetID, iReelID);
		}

		protected virtual void HandleReelLandedEventForFreeNormalSet(int iSetID, int iReelID)
		{
			HandleReelLandedEvent(iSetID, iReelID);
		}

		/// <summary>
		/// Fades out whichever anticipation frames are still visible, instantly during a skill stop
		/// and over 150 ms otherwise. Clearing the action queues first stops any fade-in still
		/// pending from overriding the fade-out.
		/// </summary>
		protected virtual void FadeOutAnticipations(float fTime)
		{
			float fFadeDuration = m_bDoingSkillStop ? 0f : 150f;
			pSprite_NormalReel_Anticipation.ClearActionsQueue();
			pSprite_ColossalReel_Anticipation.ClearActionsQueue();
			if (pSprite_NormalReel_Anticipation.GetFadeLevel() > 0f)
			{
				pSprite_NormalReel_Anticipation.QueueFade(fTime, pSprite_NormalReel_Anticipation.GetFadeLevel(), 0f, fFadeDuration);
			}
			if (pSprite_ColossalReel_Anticipation.GetFadeLevel() > 0f)
			{
				pSprite_ColossalReel_Anticipation.QueueFade(fTime, pSprite_ColossalReel_Anticipation.GetFadeLevel(), 0f, fFadeDuration);
			}
		}

		/// <summary>
		/// Places the normal anticipation particles on the middle row of the target reel, lowered
		/// by half the height of rect 156, fades them in over 100 ms, and asks the reel set to stop
		/// that reel after GetAnticipationStopDelay. That delayed stop is what makes the reel keep
		/// spinning through the anticipation.
		/// </summary>
		protected virtual void DoNormalReelAnticipationOnReel(int iReelIDToAnticipate)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int appropriateReelSet = GetAppropriateReelSet();
			pSprite_NormalReel_Anticipation.ClearActionsQueue();
			pSprite_NormalReel_Anticipation.QueueKillParticles(fTime);
			PhantomPoint symbolMidPosition = GetSymbolMidPosition(appropriateReelSet, iReelIDToAnticipate, nNumberOfNormalRows / 2);
			symbolMidPosition.y += assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(156).h / 2f;
			pSprite_NormalReel_Anticipation.SetMidPosition(symbolMidPosition);
			pSprite_NormalReel_Anticipation.QueueFade(fTime, 0f, 1f, 100f);
			pSprite_NormalReel_Anticipation.QueueStartAnimation(fTime);
			pListReelSets[appropriateReelSet].StopReel(iReelIDToAnticipate, GetAnticipationStopDelay());
		}

		/// <summary>
		/// Same as the normal version, but uses the colossal particle sprite, the colossal row
		/// count and the height of rect 157.
		/// </summary>
		protected virtual void DoColossalReelAnticipationOnReel(int iReelIDToAnticipate)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int appropriateReelSet = GetAppropriateReelSet();
			pSprite_ColossalReel_Anticipation.ClearActionsQueue();
			pSprite_ColossalReel_Anticipation.QueueKillParticles(fTime);
			PhantomPoint symbolMidPosition = GetSymbolMidPosition(appropriateReelSet, iReelIDToAnticipate, nNumberOfColossalRows / 2);
			symbolMidPosition.y += assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(157).h / 2f;
			pSprite_ColossalReel_Anticipation.SetMidPosition(symbolMidPosition);
			pSprite_ColossalReel_Anticipation.QueueFade(fTime, 0f, 1f, 100f);
			pSprite_ColossalReel_Anticipation.QueueStartAnimation(fTime);
			pListReelSets[appropriateReelSet].StopReel(iReelIDToAnticipate, GetAnticipationStopDelay());
		}

		protected virtual void PlayAnticipationSample(int iReelID)
		{
			assetMap_Colossal_Sounds.pSample_Anticipation.Play();
		}

		protected virtual void StopAnticipationSample(int iReelID)
		{
			assetMap_Colossal_Sounds.pSample_Anticipation.Stop();
		}

		/// <summary>
		/// Milliseconds an anticipated reel keeps spinning before it stops.
		/// </summary>
		protected virtual float GetAnticipationStopDelay()
		{
			return 1500f;
		}

		/// <summary>
		/// Clears per-spin state before a new spin. This includes the heat meter width, the split
		/// win sums, the pending transfer and nudge flags and counters, and the bonus sprite lists
		/// for the current mode only. The other mode's lists stay untouched, so base-game sprites
		/// survive free spins.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			pRect_HeatMeterClipRect.w = 0f;
			(pListReelSets[GetAppropriateReelSet()] as HydraColossalReelSet).SetSortLinesNumerically(true);
			if (pSlotCelebrationManager is HydraColossalSlotCelebrationsHD)
			{
				(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).ResetCelebrationLevel();
			}
			iNumberOfReelsThatWillBeNudged = 0;
			iNumberOfBonusSymbolsBeforeTransfer = 0;
			bDoingHeatMeterCountup = false;
			ShowingScatterOrFSPayline = false;
			previousWinningLine = 0;
			lTempMainSetWinnings = 0L;
			lTempColossalSetWinnings = 0L;
			if (IsDoingFreeSpins)
			{
				bHasRetriggered = false;
				pList_BonusHighlighterSprites_Free.Clear();
				pList_BonusSymbols_Free.Clear();
				pList_BonusSymbolPositions_Free.Clear();
				pList_BonusSymbolHighlighters_Positions_Free.Clear();
			}
			else
			{
				pList_BonusSymbols_Main.Clear();
				pList_BonusHighlighterSprites_Main.Clear();
				pList_BonusSymbolPositions_Main.Clear();
				pList_BonusSymbolHighlighters_Positions_Main.Clear();
				// Celebrations are turned back on only for base-game spins, since the trans-in and
				// trans-out bonuses set them from bPlayCelebrationsDuringFreeSpins.
				pSlotCelebrationManager.SetShowCelebrations(true);
			}
			// Resetting these flags lets UpdateSpinningReelsState check every reel again for
			// nudges and transfers on the new spin.
			for (int i = 0; i < bReelHasBeenCheckedForTransfer.Length; i++)
			{
				bReelHasBeenCheckedForTransfer[i] = false;
			}
			for (int j = 0; j < bReelIsQueuedToTurnToTransferedSymbol.Length; j++)
			{
				bReelIsQueuedToTurnToTransferedSymbol[j] = false;
			}
			for (int k = 0; k < bReelIsQueuedToNudge.Length; k++)
			{
				bReelIsQueuedToNudge[k] = false;
			}
			for (int l = 0; l < bReelHasBeenCheckedForNudge.Length; l++)
			{
				bReelHasBeenCheckedForNudge[l] = false;
			}
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			// Clears any anticipation still flagged when the spin ends, so the next spin's first
			// landing does not try to stop it.
			if (m_bDoingAnticipation)
			{
				m_bDoingAnticipation = false;
			}
		}

		/// <summary>
		/// Every reel query in this class goes through this method, so during free spins all checks
		/// read reel set 1.
		/// </summary>
		protected virtual int GetAppropriateReelSet()
		{
			if (IsDoingFreeSpins)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Counts reels with a bonus symbol across every reel, plus those hidden by transfers.
		/// Reaching the trigger count queues a retrigger during free spins, or the trans-in
		/// followed by free spins otherwise. The heat meter countup is always offered last; its
		/// builder skips it under insta-spins.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			if (GetNumberOfBonusSymbolsSoFar(nNumberOfTotalReels - 1) + iNumberOfBonusSymbolsBeforeTransfer >= NumberOfRequiredBonusSymbols)
			{
				if (IsDoingFreeSpins)
				{
					AddRetriggerBonusToQueue(theQueue);
					bHasRetriggered = true;
				}
				else
				{
					AddTransInBonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue);
				}
			}
			AddPaylineAndHeatMeterCountupBonusToQueue(theQueue);
		}

		/// <summary>
		/// The tally and trans-out are queued only on the free spin that used the last spin and did
		/// not retrigger.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			if (IsDoingFreeSpins && !bHasRetriggered && m_iNumberOfFreeSpins == 0)
			{
				AddTallyBonusToQueue(theQueue);
				AddTransOutBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// Counts reels, not symbols, from reel 0 through iReelID that show at least one bonus
		/// symbol. For example, bonus symbols on reels 1 and 3 give 2 for any iReelID of 3 or more.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsSoFar(int iReelID)
		{
			int iReel = 0;
			int iCount = 0;
			for (iReel = 0; iReel <= iReelID; iReel++)
			{
				if (ReelHasBonusSymbol(iReel))
				{
					iCount++;
				}
			}
			return iCount;
		}

		protected virtual int GetNumberOfFullReelWildsSoFar(int iReelID)
		{
			int iCount = 0;
			for (int i = 0; i <= iReelID; i++)
			{
				if (ReelIsFullWilds(i))
				{
					iCount++;
				}
			}
			return iCount;
		}

		/// <summary>
		/// True only when every normal row of the reel is wild. Rows are numbered from 1, matching
		/// the other symbol queries in this class.
		/// </summary>
		protected virtual bool ReelIsFullWilds(int iReelID)
		{
			int iWildCount = 0;
			bool result = false;
			for (int i = 1; i <= nNumberOfNormalRows; i++)
			{
				if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, i).SymbolIsWild())
				{
					iWildCount++;
				}
			}
			if (iWildCount == nNumberOfNormalRows)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Times are in milliseconds. Under insta-spins every bonus returns 5. Otherwise the
		/// trans-in (95) and unlisted IDs return 2000, and the other listed IDs 93 to 99 return 5.
		/// </summary>
		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			float fTime = 0f;
			switch (iBonusID)
			{
			case 95:
				fTime = 2000f;
				break;
			case 99:
				fTime = 5f;
				break;
			case 94:
				fTime = 5f;
				break;
			case 97:
				fTime = 5f;
				break;
			case 98:
				fTime = 5f;
				break;
			case 96:
				fTime = 5f;
				break;
			case 93:
				fTime = 5f;
				break;
			default:
				fTime = ((!bInstaSpinsEnabled) ? 2000f : 5f);
				break;
			}
			return (!bInstaSpinsEnabled) ? fTime : 5f;
		}

		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			return 5f;
		}

		/// <summary>
		/// Spins granted by the initial trigger; InitClickToContinueBonus shows the resulting
		/// count.
		/// </summary>
		protected virtual int GetNumberOfFreeSpinsAwarded()
		{
			return 3;
		}

		/// <summary>
		/// Spins added on retrigger; InitBonusTriggered adds them to the remaining count.
		/// </summary>
		protected virtual int GetNumberOfRetriggerSpinsAwarded()
		{
			return 2;
		}

		/// <summary>
		/// Each Add*ToQueue method builds a BonusInformation whose iUniqueID selects its branch in
		/// InitBonusTriggered, InitBonus and UpdateBonus. Here 95 is the trans-in, which shows
		/// triggered text and uses no payout task queue.
		/// </summary>
		protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 95;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Free spins bonus (ID 94) that uses its own payout task queue, carries
		/// GetNumberOfFreeSpinsAwarded, and shows the bonus symbols as a payline. When
		/// touch-to-start applies, the click-to-continue task goes inside this bonus's task queue
		/// instead of the main queue.
		/// </summary>
		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInformation.iUniqueID = 94;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = true;
			bonusInformation.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			bonusInformation.line.iReelSet = 0;
			if (!bInstaSpinsEnabled && bDoTouchToStart)
			{
				AddClickToContinueBonusToFreeSpinsQueue(bonusInformation.m_TaskQueue);
			}
			// Gathers every visible bonus symbol from the current reel set into the line that this
			// bonus shows.
			SetWinningLinesForBonus(bonusInformation, GetAppropriateReelSet());
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Click-to-continue task (ID 99). GetPostPayDelayTime shortens the post-pay delay to 10
		/// when this task is next during free spins.
		/// </summary>
		protected virtual void AddClickToContinueBonusToFreeSpinsQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 99;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Retrigger task (ID 97). InitBonusTriggered adds the retrigger spins, and InitBonus shows
		/// the retrigger screen.
		/// </summary>
		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 97;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Tally task (ID 98), queued after the final free spin; InitBonus only plays the tally
		/// sound for it.
		/// </summary>
		protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 98;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Trans-out task (ID 96). UpdateBonusTransOut switches back to the base reel set once the
		/// dummy timer is idle.
		/// </summary>
		protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 96;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Heat meter countup task (ID 93), built every spin but queued only when insta-spins is
		/// off.
		/// </summary>
		protected virtual void AddPaylineAndHeatMeterCountupBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 93;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			if (!bInstaSpinsEnabled)
			{
				AddBonusToQueue(bonusInformation, theQueue);
			}
		}

		/// <summary>
		/// Builds one specific-symbols line from every visible bonus symbol in the set, scanning
		/// rows 1 to the reel's visible row count. The winning symbol ends up as the last bonus
		/// symbol found, and the count is the number found. The line is added to the reel set's
		/// winning lines only when the bonus wants payline info shown; it is always stored on the
		/// bonus.
		/// </summary>
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			HydraSymbol symbol = null;
			int iSetID = iSetIDToQuery;
			WinningLineInfo lineInfo = new WinningLineInfo();
			lineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			for (int i = 0; i < pListReelSets[iSetID].GetNumberOfReels(); i++)
			{
				for (int j = 1; j < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					symbol = pListReelSets.At(iSetID).GetHydraSymbolImage(i, j);
					if (symbol.IsBonusSymbol())
					{
						lineInfo.AddSymbolOfInterest(i, j);
						lineInfo.SetWinningHydraSymbol(symbol);
						symbolsInPayline.Add(symbol);
					}
				}
			}
			lineInfo.winningSymbolCount = symbolsInPayline.Size();
			lineInfo.SetSymbolsInPayline(symbolsInPayline);
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pListReelSets.At(iSetID).AddWinningLine(lineInfo);
			}
			pBonusInfo.line = lineInfo;
		}

		protected virtual void PlayBonusTallySound()
		{
			assetMap_Colossal_Sounds.pSample_BonusTallyScreen.Play();
		}

		/// <summary>
		/// Runs when a bonus's triggered state begins. The trans-in and trans-out set whether
		/// celebrations show from bPlayCelebrationsDuringFreeSpins, and the trans-in and retrigger
		/// ring the bell if a sample exists.
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			if (GetCurrentBonusID() == 95)
			{
				pSlotCelebrationManager.SetShowCelebrations(bPlayCelebrationsDuringFreeSpins);
				if (GetTriggeredBellSample() != null)
				{
					GetTriggeredBellSample().Play();
				}
			}
			else if (GetCurrentBonusID() == 97)
			{
				SetNumberOfFreeSpins(m_iNumberOfFreeSpins + GetNumberOfRetriggerSpinsAwarded());
				if (GetTriggeredBellSample() != null)
				{
					GetTriggeredBellSample().Play();
				}
			}
			else if (GetCurrentBonusID() == 96)
			{
				pSlotCelebrationManager.SetShowCelebrations(bPlayCelebrationsDuringFreeSpins);
			}
		}

		/// <summary>
		/// Starts each bonus task by ID. IDs 95 and 96 need no setup here. 99 shows the
		/// touch-to-start screen. 97 shows the retrigger screen and queues a timer that
		/// UpdateRetriggerBonus waits on. 98 plays the tally sound. 93 starts the heat meter, or
		/// finishes at once when there are no dummy paylines.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			if (GetCurrentBonusID() == 95)
			{
				return;
			}
			if (GetCurrentBonusID() == 99)
			{
				if (!bInstaSpinsEnabled)
				{
					InitClickToContinueBonus(fTimeMS);
				}
				return;
			}
			if (GetCurrentBonusID() == 97)
			{
				if (!bInstaSpinsEnabled)
				{
					float dummyTime = InitRetriggerBonusAndReturnDuration(fTimeMS);
					// A 1 ms dummy action set to start when the retrigger display ends, so
					// ActionsComplete turns true about 2000 ms later.
					pSprite_DummyTimer.QueueDummyAction(dummyTime, 1f);
				}
				return;
			}
			if (GetCurrentBonusID() == 96)
			{
				return;
			}
			if (GetCurrentBonusID() == 98)
			{
				PlayBonusTallySound();
				return;
			}
			if (GetCurrentBonusID() != 93)
			{
				return;
			}
			if (pListReelSets[GetAppropriateReelSet()].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins).Size() > 0)
			{
				pSprite_HeatMeterTimer.ClearActionsQueue();
				pSprite_HeatMeterTimer.SetFadeLevel(0f);
				bDoingHeatMeterCountup = true;
				// Resets the countup to the first dummy payline; UpdateBonus moves
				// iCurrentWinningLine forward from here.
				pList_CurrentWinningLines = pListReelSets[GetAppropriateReelSet()].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
				iCurrentWinningLine = 0;
				// The countup duration scales with the number of lines: 8250 ms is the time for a
				// full set of paylines. For example, 21 dummy lines with 100 paylines gives 20 /
				// 100 × 8250 = 1650 ms. The timer sprite's fade from 0 to 1 over that time serves
				// as the progress value UpdateBonus reads.
				float fFullCountupDuration = 8250f;
				float fCountupFraction = (float)(pList_CurrentWinningLines.Size() - 1) / (float)m_iNumberOfPaylines;
				float fCountupDuration = fCountupFraction * fFullCountupDuration;
				pSprite_HeatMeterTimer.QueueFade(fTimeMS, 0f, 1f, fCountupDuration);
				PlayHeatMeterSample();
			}
			else
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Fades the retrigger screen and its spin count in over 250 ms. It returns the start time
		/// plus 2000, which InitBonus uses as the moment the display may close.
		/// </summary>
		protected virtual float InitRetriggerBonusAndReturnDuration(float fTime)
		{
			pSprite_RetriggerScreen.QueueFade(fTime, 0f, 1f, 250f);
			pSprite_RetriggerFont.QueueFade(fTime, 0f, 1f, 250f);
			pSprite_RetriggerFont.QueueChangeText(fTime, GetNumberOfRetriggerSpinsAwarded().ToString());
			fTime += 2000f;
			return fTime;
		}

		/// <summary>
		/// Dims the screen to 0.4 after 1000 ms, then fades in the touch-to-start pieces and the
		/// free-spins count 100 ms later. UpdateBonus waits for a release to dismiss them.
		/// </summary>
		protected virtual void InitClickToContinueBonus(float fTime)
		{
			pSprite_TouchToStartTop.QueueFade(fTime + 1100f, 0f, 1f, 250f);
			pSprite_TouchToStartBottom.QueueFade(fTime + 1100f, 0f, 1f, 250f);
			pSprite_TouchToStartLeft.QueueFade(fTime + 1100f, 0f, 1f, 250f);
			pSprite_TouchToStartRight.QueueFade(fTime + 1100f, 0f, 1f, 250f);
			pSprite_TouchToStartCenter.QueueFade(fTime + 1100f, 0f, 1f, 250f);
			pSprite_TouchToStartCenter.QueueStartAnimation(fTime + 1100f);
			pSprite_TouchToStartOverlay.QueueFade(fTime + 1100f, 0f, 1f, 250f);
			pSprite_BlackOverlay.QueueFade(fTime + 1000f, 0f, 0.4f, 250f);
			// m_iNumberOfFreeSpins already holds the awarded count when this runs, so the text
			// shows the spins won.
			pSprite_FreeSpinsWonFont.SetText(m_iNumberOfFreeSpins.ToString());
			pSprite_FreeSpinsWonFont.QueueFade(fTime + 1100f, 0f, 1f, 250f);
			pSprite_FreeSpinsWonText.QueueFade(fTime + 1100f, 0f, 1f, 250f);
		}

		/// <summary>
		/// Advances the running bonus task each frame. Each branch calls CheckPayoutStatus when its
		/// task is done, and the bonus queue then moves to the next task.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			if (GetCurrentBonusID() == 95)
			{
				return;
			}
			if (GetCurrentBonusID() == 99)
			{
				// The touch screen closes on a mouse-up once the dummy timer is idle, or at once
				// under insta-spins. Clearing the queues first cancels any fade-in still pending.
				// Under insta-spins the sprites are left as they are, since their fades were never
				// queued.
				if ((pSprite_DummyTimer.ActionsComplete() && PhantomUtil.IsMouseButtonUp()) || bInstaSpinsEnabled)
				{
					pSprite_TouchToStartTop.ClearActionsQueue();
					pSprite_TouchToStartBottom.ClearActionsQueue();
					pSprite_TouchToStartLeft.ClearActionsQueue();
					pSprite_TouchToStartRight.ClearActionsQueue();
					pSprite_TouchToStartCenter.ClearActionsQueue();
					pSprite_TouchToStartOverlay.ClearActionsQueue();
					pSprite_BlackOverlay.ClearActionsQueue();
					pSprite_FreeSpinsWonFont.ClearActionsQueue();
					pSprite_FreeSpinsWonText.ClearActionsQueue();
					if (!bInstaSpinsEnabled)
					{
						pSprite_TouchToStartTop.QueueFade(fTimeMS, 1f, 0f, 100f);
						pSprite_TouchToStartBottom.QueueFade(fTimeMS, 1f, 0f, 100f);
						pSprite_TouchToStartLeft.QueueFade(fTimeMS, 1f, 0f, 100f);
						pSprite_TouchToStartRight.QueueFade(fTimeMS, 1f, 0f, 100f);
						pSprite_TouchToStartCenter.QueueFade(fTimeMS, 1f, 0f, 100f);
						pSprite_TouchToStartOverlay.QueueFade(fTimeMS, 1f, 0f, 100f);
						pSprite_BlackOverlay.QueueFade(fTimeMS, 0.5f, 0f, 100f);
						pSprite_FreeSpinsWonFont.QueueFade(fTimeMS, 1f, 0f, 100f);
						pSprite_FreeSpinsWonText.QueueFade(fTimeMS, 1f, 0f, 100f);
					}
				}
				return;
			}
			if (GetCurrentBonusID() == 97)
			{
				UpdateRetriggerBonus(fTimeMS);
				return;
			}
			if (GetCurrentBonusID() == 96)
			{
				UpdateBonusTransOut();
				return;
			}
			if (GetCurrentBonusID() == 98)
			{
				return;
			}
			if (GetCurrentBonusID() != 93)
			{
				return;
			}
			// The timer sprite must be updated here so that its fade level, the countup progress,
			// advances.
			pSprite_HeatMeterTimer.Update();
			// A release skips the rest of the countup. The meter jumps forward and every win-line
			// payline is drawn at once. Lines whose payline index is divisible by 4 get a 9-pixel
			// stroke and all others 4.5.
			if (PhantomUtil.IsMouseButtonUp())
			{
				EndHeatMeter();
				for (int i = 0; i < pList_CurrentWinningLines.Size(); i++)
				{
					if (pList_CurrentWinningLines.At(i).winningLineType == WinningLineTypes.WIN_LINE)
					{
						if (pList_CurrentWinningLines[i].paylineIndex % 4 == 0)
						{
							(pListReelSets[GetAppropriateReelSet()] as HydraColossalReelSet).SetPaylineThickness(9f);
						}
						else
						{
							(pListReelSets[GetAppropriateReelSet()] as HydraColossalReelSet).SetPaylineThickness(4.5f);
						}
						pListReelSets.At(GetAppropriateReelSet()).CreatePayline(pList_CurrentWinningLines.At(i));
					}
				}
				CheckPayoutStatus();
			}
			else
			{
				float fClipWidthPerLine = pRect_HeatMeterClipRect_Full.w / (float)m_iNumberOfPaylines;
				float fadeLevel = pSprite_HeatMeterTimer.GetFadeLevel();
				// Once the progress index reaches the last line, the countup ends and the payout
				// check runs.
				if (iCurrentWinningLine + 1 < pList_CurrentWinningLines.Size())
				{
					previousWinningLine = iCurrentWinningLine;
					iCurrentWinningLine = (int)(fadeLevel * (float)(pList_CurrentWinningLines.Size() - 1));
					fClipWidthPerLine *= (float)(iCurrentWinningLine - previousWinningLine);
					pRect_HeatMeterClipRect = new PhantomRect(pRect_HeatMeterClipRect.x, pRect_HeatMeterClipRect.y, pRect_HeatMeterClipRect.w + fClipWidthPerLine, pRect_HeatMeterClipRect.h);
					if (pList_CurrentWinningLines[iCurrentWinningLine].paylineIndex % 4 == 0)
					{
						(pListReelSets[GetAppropriateReelSet()] as HydraColossalReelSet).SetPaylineThickness(9f);
					}
					else
					{
						(pListReelSets[GetAppropriateReelSet()] as HydraColossalReelSet).SetPaylineThickness(4.5f);
					}
					pListReelSets[GetAppropriateReelSet()].CreatePayline(pList_CurrentWinningLines[iCurrentWinningLine]);
				}
				else
				{
					bDoingHeatMeterCountup = false;
					EndHeatMeter();
					CheckPayoutStatus();
				}
			}
		}

		/// <summary>
		/// Stops the heat meter sound and widens the clip by one hundredth of the full width for
		/// each line not yet counted. It then restores the game's chosen line sort order for the
		/// payline display that follows.
		/// </summary>
		protected virtual void EndHeatMeter()
		{
			PlayHeatMeterEndSample();
			int iRemainingLines = pList_CurrentWinningLines.Size() - iCurrentWinningLine;
			float fClipWidthToAdd = pRect_HeatMeterClipRect_Full.w / 100f * (float)iRemainingLines;
			pRect_HeatMeterClipRect = new PhantomRect(pRect_HeatMeterClipRect.x, pRect_HeatMeterClipRect.y, pRect_HeatMeterClipRect.w + fClipWidthToAdd, pRect_HeatMeterClipRect.h);
			(pListReelSets[GetAppropriateReelSet()] as HydraColossalReelSet).SetSortLinesNumerically(bSortWinningLinesNumerically);
		}

		/// <summary>
		/// Waits for the dummy timer queued in InitBonus, then fades the retrigger screen out over
		/// 250 ms and lets the queue move on.
		/// </summary>
		protected virtual void UpdateRetriggerBonus(float fTime)
		{
			if (pSprite_DummyTimer.ActionsComplete())
			{
				if (!bInstaSpinsEnabled)
				{
					pSprite_RetriggerScreen.QueueFade(fTime, 1f, 0f, 250f);
					pSprite_RetriggerFont.QueueFade(fTime, 1f, 0f, 250f);
				}
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Waits for the dummy timer to be idle, then restores the base reel set before finishing
		/// the exit task.
		/// </summary>
		protected virtual void UpdateBonusTransOut()
		{
			if (pSprite_DummyTimer.ActionsComplete())
			{
				CalibrateNormalSpins();
				CheckPayoutStatus();
			}
		}

		protected virtual void PlayHeatMeterSample()
		{
			assetMap_Colossal_Sounds.pSample_Heatshield.Play();
		}

		protected virtual void PlayHeatMeterEndSample()
		{
			assetMap_Colossal_Sounds.pSample_Heatshield.Stop();
		}

		/// <summary>
		/// Both free-spin exit durations are cut to 5 ms; the exit animation here comes from the
		/// trans-out task instead.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 5f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 5f;
		}

		/// <summary>
		/// Turns fireworks and celebrations back on after free spins, since the trans-in may have
		/// disabled celebrations.
		/// </summary>
		public override void TransitionOutOfFreeSpins()
		{
			base.TransitionOutOfFreeSpins();
			if (pSlotCelebrationManager is HydraColossalSlotCelebrationsHD)
			{
				(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).EnableFireworks(true);
				(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).SetShowCelebrations(true);
			}
		}

		/// <summary>
		/// Cycles the shown winning line while payouts are displayed. A line with a payline index
		/// of -1 stays up for twice the cycle rate. At the end of the list, the first line's index
		/// is checked instead, because the display wraps back to it.
		/// </summary>
		public override void UpdatePaylineLayer()
		{
			if (!bInstaSpinsEnabled)
			{
				float fCycleRate = m_fPaylineCycleRate;
				PhantomArrayList<WinningLineInfo> currentWinningLines = pListReelSets[GetAppropriateReelSet()].GetCurrentWinningLines();
				if (m_eGameState == GameStates.SHOWING_PAYOUTS)
				{
					if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0)
					{
						if (m_iCurrentWinningLineIndex + 1 < currentWinningLines.Size())
						{
							if (currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex == -1)
							{
								fCycleRate *= 2f;
							}
						}
						else if (currentWinningLines.At(0).paylineIndex <= -1)
						{
							fCycleRate *= 2f;
						}
					}
					if (PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer > fCycleRate || bInstaSpinsEnabled)
					{
						AdvanceWinningLines();
						m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
					}
				}
			}
		}

		/// <summary>
		/// The control sprite is applied after the base update so this frame's scale reaches every
		/// sprite before drawing.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();
			UpdateControlSprite();
		}

		/// <summary>
		/// Applies the reel-scaling control sprite to everything drawn outside the reel symbols.
		/// Each frame or meter rect is interpolated toward rect 171 by 1 minus the scale: a scale
		/// of 1 leaves it in place, and 0.5 puts it halfway. Bonus sprites move toward screen point
		/// (0.5, 0.435) the same way, from their stored unscaled positions.
		/// </summary>
		public virtual void UpdateControlSprite()
		{
			if (pControlSprite_ReelScaling != null)
			{
				pControlSprite_ReelScaling.Update();
				rt_ControlSprite.xScale = pControlSprite_ReelScaling.GetXScale();
				rt_ControlSprite.yScale = pControlSprite_ReelScaling.GetYScale();
				rt_ControlSprite.globalScale = pControlSprite_ReelScaling.GetScale();
			}
			PhantomRect rect = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(2);
			PhantomRect rect2 = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(171);
			PhantomRect interpolatedRectangle = HydraUtil.GetInterpolatedRectangle(rect, rect2, 1f - pControlSprite_ReelScaling.GetScale());
			pSprite_NormalReelFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
			pSprite_NormalReelFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
			pSprite_NormalReelFrame.SetScale(pControlSprite_ReelScaling.GetScale());
			pSprite_NormalReelFrame.SetMidPosition(interpolatedRectangle.Center());
			rect = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(1);
			interpolatedRectangle = HydraUtil.GetInterpolatedRectangle(rect, rect2, 1f - pControlSprite_ReelScaling.GetScale());
			pSprite_ColossalReelFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
			pSprite_ColossalReelFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
			pSprite_ColossalReelFrame.SetScale(pControlSprite_ReelScaling.GetScale());
			pSprite_ColossalReelFrame.SetMidPosition(interpolatedRectangle.Center());
			pSprite_NormalReelFrame.Update();
			pSprite_ColossalReelFrame.Update();
			// Sprite and position lists are read with the same index, so the two lists must grow
			// together, as FinalizeCreateBonusSymbolHighlighters keeps them.
			if (pList_BonusSymbols_Main.Size() > 0)
			{
				for (int i = 0; i < pList_BonusSymbols_Main.Size(); i++)
				{
					pList_BonusSymbols_Main[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
					pList_BonusSymbols_Main[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
					pList_BonusSymbols_Main[i].SetScale(pControlSprite_ReelScaling.GetScale());
					pList_BonusSymbols_Main[i].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pList_BonusSymbolPositions_Main[i], new PhantomPoint(0.5f, 0.435f), pControlSprite_ReelScaling.GetScale()));
				}
			}
			if (pList_BonusSymbols_Free.Size() > 0)
			{
				for (int j = 0; j < pList_BonusSymbols_Free.Size(); j++)
				{
					pList_BonusSymbols_Free[j].SetXScale(pControlSprite_ReelScaling.GetXScale());
					pList_BonusSymbols_Free[j].SetYScale(pControlSprite_ReelScaling.GetYScale());
					pList_BonusSymbols_Free[j].SetScale(pControlSprite_ReelScaling.GetScale());
					pList_BonusSymbols_Free[j].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pList_BonusSymbolPositions_Free[j], new PhantomPoint(0.5f, 0.435f), pControlSprite_ReelScaling.GetScale()));
				}
			}
			if (pList_BonusHighlighterSprites_Main.Size() > 0)
			{
				for (int k = 0; k < pList_BonusHighlighterSprites_Main.Size(); k++)
				{
					pList_BonusHighlighterSprites_Main[k].SetXScale(pControlSprite_ReelScaling.GetXScale());
					pList_BonusHighlighterSprites_Main[k].SetYScale(pControlSprite_ReelScaling.GetYScale());
					pList_BonusHighlighterSprites_Main[k].SetScale(pControlSprite_ReelScaling.GetScale());
					pList_BonusHighlighterSprites_Main[k].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pList_BonusSymbolHighlighters_Positions_Main[k], new PhantomPoint(0.5f, 0.435f), pControlSprite_ReelScaling.GetScale()));
				}
			}
			if (pList_BonusHighlighterSprites_Free.Size() > 0)
			{
				for (int l = 0; l < pList_BonusHighlighterSprites_Free.Size(); l++)
				{
					pList_BonusHighlighterSprites_Free[l].SetXScale(pControlSprite_ReelScaling.GetXScale());
					pList_BonusHighlighterSprites_Free[l].SetYScale(pControlSprite_ReelScaling.GetYScale());
					pList_BonusHighlighterSprites_Free[l].SetScale(pControlSprite_ReelScaling.GetScale());
					pList_BonusHighlighterSprites_Free[l].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pList_BonusSymbolHighlighters_Positions_Free[l], new PhantomPoint(0.5f, 0.435f), pControlSprite_ReelScaling.GetScale()));
				}
			}
			pSprite_HeatMeter.SetXScale(pControlSprite_ReelScaling.GetXScale());
			pSprite_HeatMeter.SetYScale(pControlSprite_ReelScaling.GetYScale());
			pSprite_HeatMeter.SetScale(pControlSprite_ReelScaling.GetScale());
			rect = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(3);
			interpolatedRectangle = HydraUtil.GetInterpolatedRectangle(rect, rect2, 1f - pControlSprite_ReelScaling.GetScale());
			pSprite_HeatMeter.SetMidPosition(interpolatedRectangle.Center());
			// The clip rectangle follows the meter's scaled centre but keeps its current width and
			// height. The countup progress therefore survives zooming, while its origin is set
			// from the full rectangle's size.
			rect = pRect_HeatMeter_Position;
			interpolatedRectangle = HydraUtil.GetInterpolatedRectangle(rect, rect2, 1f - pControlSprite_ReelScaling.GetScale());
			PhantomPoint heatMeterCenter = interpolatedRectangle.Center();
			pRect_HeatMeterClipRect = new PhantomRect(heatMeterCenter.x - pRect_HeatMeterClipRect_Full.w / 2f, heatMeterCenter.y - pRect_HeatMeterClipRect_Full.h / 2f, pRect_HeatMeterClipRect.w, pRect_HeatMeterClipRect.h);
		}

		/// <summary>
		/// Bonus rounds draw the same layers as normal play, but without the change-bet warning and
		/// with celebrations before the movie layer.
		/// </summary>
		public override void RenderBonusRound()
		{
			RenderReelStuff();
		}

		protected virtual void RenderReelStuff()
		{
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
			RenderMovieLayer();
			RenderTouchToStartLayer();
		}

		protected override void RenderGameLayers()
		{
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderMovieLayer();
			RenderCelebrations();
			RenderTouchToStartLayer();
			RenderChangeBetWarningInterface();
		}

		public virtual void RenderMovieLayer()
		{
		}

		/// <summary>
		/// Drawn last among the game layers so the dimming overlay and touch prompts sit above the
		/// reels and celebrations. Each sprite is updated here, so its queued fades advance even
		/// while invisible.
		/// </summary>
		public virtual void RenderTouchToStartLayer()
		{
			pSprite_BlackOverlay.Update();
			pSprite_BlackOverlay.Draw();
			pSprite_FreeSpinsWonFont.Update();
			pSprite_FreeSpinsWonFont.Draw();
			pSprite_FreeSpinsWonText.Update();
			pSprite_FreeSpinsWonText.Draw();
			pSprite_TouchToStartTop.Update();
			pSprite_TouchToStartTop.Draw();
			pSprite_TouchToStartBottom.Update();
			pSprite_TouchToStartBottom.Draw();
			pSprite_TouchToStartLeft.Update();
			pSprite_TouchToStartLeft.Draw();
			pSprite_TouchToStartRight.Update();
			pSprite_TouchToStartRight.Draw();
			pSprite_TouchToStartCenter.Update();
			pSprite_TouchToStartCenter.Draw();
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			if (pSlotCelebrationManager is HydraColossalSlotCelebrationsHD)
			{
				(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).DrawBigWinPreReelFrameLayerObjects();
			}
		}

		/// <summary>
		/// The reel frames and the clipped heat meter draw before the symbols. The clip rectangle
		/// must be unset straight after, or it would clip every later layer.
		/// </summary>
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			pSprite_NormalReelFrame.Update();
			pSprite_NormalReelFrame.Draw();
			pSprite_ColossalReelFrame.Update();
			pSprite_ColossalReelFrame.Draw();
			DrawUtils.SetClipRect(pRect_HeatMeterClipRect);
			pSprite_HeatMeter.Update();
			pSprite_HeatMeter.Draw();
			DrawUtils.UnSetClipRect();
		}

		/// <summary>
		/// Draws transfer borders. With the shared particle sprite, the sprite is moved to each
		/// border's position and given that border's fade before each draw, so one particle system
		/// serves all borders. Without it, each border sprite draws itself.
		/// </summary>
		protected void RenderBorderTransfer()
		{
			if (sprite_transferBorder != null)
			{
				sprite_transferBorder.Update();
			}
			for (int i = 0; i < nNumberOfColossalReels; i++)
			{
				PhantomArrayList<PhantomSprite> borders = pList_TransferSpritesBorders[i];
				for (int j = 0; j < borders.Size(); j++)
				{
					PhantomSprite border = borders.At(j);
					border.Update();
					if (sprite_transferBorder != null)
					{
						sprite_transferBorder.ModifyMidPosition(border.GetMidPosition());
						sprite_transferBorder.SetFadeLevel(border.GetFadeLevel());
						sprite_transferBorder.Draw();
					}
					else
					{
						border.Draw();
					}
				}
			}
		}

		/// <summary>
		/// Updates the timer sprites and draws the overlays above the symbols: anticipation frames,
		/// bonus sprites, retrigger screen, nudging sprites, nudge effects, tally screen, then
		/// transfer sprites. bTransferBorderRendersBelowSymbol puts the borders before or after the
		/// transfer sprites.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			int appropriateReelSet = GetAppropriateReelSet();
			pSprite_DummyTimer.Update();
			pSprite_NudgeTimer.Update();
			pSprite_NormalReel_Anticipation.Update();
			pSprite_NormalReel_Anticipation.Draw();
			pSprite_ColossalReel_Anticipation.Update();
			pSprite_ColossalReel_Anticipation.Draw();
			RenderBonusSpritesAndHighlighters();
			DrawRetriggerGraphics();
			// Nudging sprites start partly outside the visible rows, so they are clipped to the
			// combined normal-reel rectangle.
			for (int i = 0; i < nNumberOfNormalReels; i++)
			{
				for (int j = 0; j < pList_NudgingSprites[i].Size(); j++)
				{
					DrawUtils.SetClipRect(GetRectForNormalSet());
					pList_NudgingSprites[i][j].Update();
					pList_NudgingSprites[i][j].Draw();
					DrawUtils.UnSetClipRect();
				}
			}
			// The nudge effect arrays stay null unless a subclass creates them. Each effect is
			// clipped to its own reel's rectangle, and the up array is assumed to exist alongside
			// the down array.
			if (pSprite_NudgeEffect_Down != null)
			{
				for (int k = 0; k < pSprite_NudgeEffect_Down.Length; k++)
				{
					DrawUtils.SetClipRect(GetRectForReel(appropriateReelSet, k));
					pSprite_NudgeEffect_Down[k].Update();
					pSprite_NudgeEffect_Down[k].Draw();
					DrawUtils.UnSetClipRect();
				}
				for (int l = 0; l < pSprite_NudgeEffect_Up.Length; l++)
				{
					DrawUtils.SetClipRect(GetRectForReel(appropriateReelSet, l));
					pSprite_NudgeEffect_Up[l].Update();
					pSprite_NudgeEffect_Up[l].Draw();
					DrawUtils.UnSetClipRect();
				}
			}
			if (pSprite_TallyScreen != null)
			{
				pSprite_TallyScreen.Update();
				pSprite_TallyScreen.Draw();
				pSprite_TallyFont.Update();
				pSprite_TallyFont.Draw();
			}
			if (bTransferBorderRendersBelowSymbol)
			{
				RenderBorderTransfer();
			}
			for (int m = 0; m < nNumberOfColossalReels; m++)
			{
				for (int n = 0; n < pList_TransferSprites[m].Size(); n++)
				{
					pList_TransferSprites[m].At(n).Update();
					pList_TransferSprites[m].At(n).Draw();
				}
			}
			if (!bTransferBorderRendersBelowSymbol)
			{
				RenderBorderTransfer();
			}
		}

		protected virtual void DrawRetriggerGraphics()
		{
			pSprite_RetriggerScreen.Update();
			pSprite_RetriggerScreen.Draw();
			pSprite_RetriggerFont.Update();
			pSprite_RetriggerFont.Draw();
		}

		/// <summary>
		/// Draws the stored bonus sprites and highlighters for the current mode. They are shown
		/// during the trans-in and retrigger tasks, or when exactly one specific-symbols line is
		/// showing outside the heat meter task. Otherwise they follow the flag set by
		/// HandleShowWinningLine. Symbols are drawn before highlighters so the highlighter frames
		/// sit on top.
		/// </summary>
		protected virtual void RenderBonusSpritesAndHighlighters()
		{
			int iReelSet = GetAppropriateReelSet();
			PhantomArrayList<WinningLineInfo> currentWinningLines = pListReelSets[iReelSet].GetCurrentWinningLines();
			bool bShowBonusSprites = false;
			if (GetCurrentBonusID() == 95 || GetCurrentBonusID() == 97)
			{
				bShowBonusSprites = true;
			}
			else if (currentWinningLines.Size() == 1 && GetCurrentBonusID() != 93)
			{
				if (currentWinningLines[0].winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					bShowBonusSprites = true;
				}
			}
			else if (!bShowBonusSprites)
			{
				bShowBonusSprites = ShowingScatterOrFSPayline;
			}
			if (bShowBonusSprites)
			{
				int iHighlighterCount = (IsDoingFreeSpins ? pList_BonusHighlighterSprites_Free.Size() : pList_BonusHighlighterSprites_Main.Size());
				int iSymbolCount = (IsDoingFreeSpins ? pList_BonusSymbols_Free.Size() : pList_BonusSymbols_Main.Size());
				for (int i = 0; i < iSymbolCount; i++)
				{
					if (IsDoingFreeSpins)
					{
						pList_BonusSymbols_Free[i].Update();
						pList_BonusSymbols_Free[i].Draw();
					}
					else
					{
						pList_BonusSymbols_Main[i].Update();
						pList_BonusSymbols_Main[i].Draw();
					}
				}
				for (int j = 0; j < iHighlighterCount; j++)
				{
					if (IsDoingFreeSpins)
					{
						pList_BonusHighlighterSprites_Free[j].Update();
						pList_BonusHighlighterSprites_Free[j].Draw();
					}
					else
					{
						pList_BonusHighlighterSprites_Main[j].Update();
						pList_BonusHighlighterSprites_Main[j].Draw();
					}
				}
			}
		}

		/// <summary>
		/// Maps normal reels 0 to 4 to coordinate rects 4 to 8. Other IDs fall back to the unit
		/// rectangle at the origin.
		/// </summary>
		protected virtual PhantomRect GetReelRectForNormalSet(int iReelID)
		{
			PhantomRect result = new PhantomRect(0f, 0f, 1f, 1f);
			switch (iReelID)
			{
			case 0:
				result = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(4);
				break;
			case 1:
				result = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(5);
				break;
			case 2:
				result = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(6);
				break;
			case 3:
				result = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(7);
				break;
			case 4:
				result = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(8);
				break;
			}
			return result;
		}

		/// <summary>
		/// Maps colossal reels 5 to 9 to coordinate rects 9 to 13. Other IDs fall back to the unit
		/// rectangle.
		/// </summary>
		protected virtual PhantomRect GetReelRectForColossalSet(int iReelID)
		{
			PhantomRect result = new PhantomRect(0f, 0f, 1f, 1f);
			switch (iReelID)
			{
			case 5:
				result = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(9);
				break;
			case 6:
				result = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(10);
				break;
			case 7:
				result = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(11);
				break;
			case 8:
				result = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(12);
				break;
			case 9:
				result = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(13);
				break;
			}
			return result;
		}

		/// <summary>
		/// Reel IDs below 5 use the normal table and all others the colossal table. The split is
		/// fixed at 5 here rather than read from nNumberOfNormalReels.
		/// </summary>
		protected virtual PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			bool bIsNormalReel = ((iReelID < 5) ? true : false);
			if (bIsNormalReel)
			{
				return GetReelRectForNormalSet(iReelID);
			}
			return GetReelRectForColossalSet(iReelID);
		}

		/// <summary>
		/// Bounding rectangle from the top-left of reel 0 to the bottom-right of the last normal
		/// reel, used to clip nudging sprites.
		/// </summary>
		protected virtual PhantomRect GetRectForNormalSet()
		{
			PhantomPoint topLeft = new PhantomPoint(GetRectForReel(GetAppropriateReelSet(), 0).x, GetRectForReel(GetAppropriateReelSet(), 0).y);
			PhantomPoint bottomRight = new PhantomPoint(GetRectForReel(GetAppropriateReelSet(), nNumberOfNormalReels - 1).x + GetRectForReel(GetAppropriateReelSet(), nNumberOfNormalReels - 1).w, GetRectForReel(GetAppropriateReelSet(), nNumberOfNormalReels - 1).y + GetRectForReel(GetAppropriateReelSet(), nNumberOfNormalReels - 1).h);
			return new PhantomRect(topLeft.x, topLeft.y, bottomRight.x - topLeft.x, bottomRight.y - topLeft.y);
		}

		/// <summary>
		/// Same bounding rectangle for the colossal reels, from the first colossal reel to the last
		/// reel.
		/// </summary>
		protected virtual PhantomRect GetRectForColossalSet()
		{
			PhantomPoint topLeft = new PhantomPoint(GetRectForReel(GetAppropriateReelSet(), nNumberOfNormalReels).x, GetRectForReel(GetAppropriateReelSet(), nNumberOfNormalReels).y);
			PhantomPoint bottomRight = new PhantomPoint(GetRectForReel(GetAppropriateReelSet(), nNumberOfTotalReels - 1).x + GetRectForReel(GetAppropriateReelSet(), nNumberOfTotalReels - 1).w, GetRectForReel(GetAppropriateReelSet(), nNumberOfTotalReels - 1).y + GetRectForReel(GetAppropriateReelSet(), nNumberOfTotalReels - 1).h);
			return new PhantomRect(topLeft.x, topLeft.y, bottomRight.x - topLeft.x, bottomRight.y - topLeft.y);
		}

		/// <summary>
		/// Switches play to reel set 1. It hides and deactivates set 0, and randomizes set 1 before
		/// it becomes visible so it shows fresh symbols.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			pListReelSets[0].SetIsActive(false);
			pListReelSets[0].SetIsVisible(false);
			pListReelSets[0].SetDoBroadcastLineInfo(false);
			pListReelSets[1].RandomizeReels();
			pListReelSets[1].SetIsActive(true);
			pListReelSets[1].SetIsVisible(true);
			pListReelSets[1].SetDoBroadcastLineInfo(true);
		}

		/// <summary>
		/// Returns to reel set 0 and ends any payline cycle still running on the free-spin set
		/// before hiding it.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			pListReelSets[0].SetIsActive(true);
			pListReelSets[0].SetIsVisible(true);
			pListReelSets[0].SetDoBroadcastLineInfo(true);
			pListReelSets[1].EndPaylineCycle(true);
			pListReelSets[1].SetIsActive(false);
			pListReelSets[1].SetIsVisible(false);
			pListReelSets[1].SetDoBroadcastLineInfo(false);
		}

		public override float GetPaylineCycleInterval()
		{
			return 250f;
		}

		/// <summary>
		/// Starts a new random storyboard track on base-game spins only, and records its index for
		/// StopStoryboardMusic.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			if (!IsDoingFreeSpins)
			{
				int nextIndex = rwor_StoryboardSelector.GetNextIndex();
				assetMap_Colossal_Sounds.pSample_ReelSpinSamples[nextIndex].Play();
				iLastStoryboardTrackPlayed = nextIndex;
			}
		}

		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			if (!IsDoingFreeSpins && assetMap_Colossal_Sounds.pSample_ReelSpinSamples[iLastStoryboardTrackPlayed].IsPlaying())
			{
				assetMap_Colossal_Sounds.pSample_ReelSpinSamples[iLastStoryboardTrackPlayed].SetFadeOut(fFadeOutTime);
			}
		}

		/// <summary>
		/// Sums credits won on every active reel set. It also adds each line to the main or
		/// colossal running sum by whether its payline index is divisible by 4. Those sums grow on
		/// every call until ResetSpinBasedVariables zeroes them.
		/// </summary>
		public override long GetTotalWinAmount()
		{
			long lTotalWin = 0L;
			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				if (pListReelSets[i].GetIsActive())
				{
					PhantomArrayList<WinningLineInfo> currentWinningLines = pListReelSets[i].GetCurrentWinningLines();
					for (int j = 0; j < currentWinningLines.Size(); j++)
					{
						WinningLineInfo winningLine = currentWinningLines[j];
						lTotalWin += winningLine.creditsWon;
						if (winningLine.paylineIndex % 4 == 0)
						{
							lTempMainSetWinnings += winningLine.creditsWon;
						}
						else
						{
							lTempColossalSetWinnings += winningLine.creditsWon;
						}
					}
				}
			}
			return lTotalWin;
		}

		protected virtual int GetFirstColossalSymbolImageIndex()
		{
			return 0;
		}

		/// <summary>
		/// Builds highlighters for every bonus symbol on the current set. It scans each reel's
		/// symbols from index 1 to Length - 2, which skips the first and last entries. A tall bonus
		/// symbol is measured and handled once, and the scan jumps past its remaining pieces.
		/// </summary>
		protected virtual PhantomArrayList<PhantomSprite> CreateBonusSymbolHighlighters()
		{
			PhantomArrayList<PhantomSprite> pList_Highlighters = new PhantomArrayList<PhantomSprite>();
			for (int i = 0; i < nNumberOfTotalReels; i++)
			{
				HydraSymbol[] slotSymbols = pListReelSets[GetAppropriateReelSet()].GetReel(i).slotSymbols;
				for (int j = 1; j < slotSymbols.Length - 1; j++)
				{
					HydraSymbol symbol = slotSymbols[j];
					if (symbol.IsBonusSymbol())
					{
						int index = symbol.GetIndex();
						if (symbol.SymbolIsTallSymbol(index))
						{
							int tallSymbolVisableHeight = GetTallSymbolVisableHeight(slotSymbols, j);
							FinalizeCreateBonusSymbolHighlighters(i, j, slotSymbols, pList_Highlighters, tallSymbolVisableHeight);
							j += tallSymbolVisableHeight - 1;
						}
						else
						{
							FinalizeCreateBonusSymbolHighlighters(i, j, slotSymbols, pList_Highlighters, 1);
						}
					}
				}
			}
			return pList_Highlighters;
		}

		/// <summary>
		/// Creates the sprite copies and highlighter for one bonus symbol and records them in the
		/// Main or Free lists. Size 1 copies the single symbol at its own row. Size 2 copies the
		/// symbol and the one below it, and centres the highlighter between them by moving it half
		/// a row down (rect 156 for normal reels, 157 for colossal). Reels from
		/// nNumberOfNormalReels on use the smaller highlighter animations.
		/// </summary>
		protected virtual void FinalizeCreateBonusSymbolHighlighters(int reel, int row, HydraSymbol[] currentSlotSymbols, PhantomArrayList<PhantomSprite> pList_HighlighterBonusSprites, int symbolSize)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			PhantomSprite highlighterSprite = new PhantomSprite();
			PhantomPoint symbolMidPosition = new PhantomPoint();
			if (symbolSize == 1)
			{
				PhantomSprite symbolSprite = new PhantomSprite();
				symbolMidPosition = GetSymbolMidPosition(GetAppropriateReelSet(), reel, row);
				symbolSprite.CreateFromAnimatingComposition(currentSlotSymbols[row].GetAnimatingComposition());
				symbolSprite.SetFadeLevel(1f);
				symbolSprite.SetMidPosition(symbolMidPosition);
				if (IsDoingFreeSpins)
				{
					pList_BonusSymbolPositions_Free.Add(symbolMidPosition);
					pList_BonusSymbols_Free.Add(symbolSprite);
				}
				else
				{
					pList_BonusSymbolPositions_Main.Add(symbolMidPosition);
					pList_BonusSymbols_Main.Add(symbolSprite);
				}
				if (bCreateSymbolHighlighters)
				{
					if (reel >= nNumberOfNormalReels)
					{
						highlighterSprite.CreateFromAnimatingAEComposition(assetMap_Colossal_Graphics.ae_SymbolHighlightsSmall.Clone());
					}
					else
					{
						highlighterSprite.CreateFromAnimatingAEComposition(assetMap_Colossal_Graphics.ae_SymbolHighlights.Clone());
					}
				}
			}
			else if (symbolSize == 2)
			{
				// For a tall symbol the top sprite is placed at the reel's first bonus row, found
				// by GetMidPositionForBonusSymbol, rather than at the passed row. The bottom
				// sprite sits one row height below it.
				symbolMidPosition = GetMidPositionForBonusSymbol(reel);
				PhantomPoint topPosition = new PhantomPoint(0.5f, 0.5f);
				PhantomPoint bottomPosition = new PhantomPoint(0.5f, 0.5f);
				PhantomSprite topSprite = new PhantomSprite();
				PhantomSprite bottomSprite = new PhantomSprite();
				if (reel >= nNumberOfNormalReels)
				{
					topPosition = GetMidPositionForBonusSymbol(reel);
					bottomPosition = new PhantomPoint(topPosition.x, topPosition.y + assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(157).h);
					topSprite.CreateFromAnimatingComposition(currentSlotSymbols[row].GetAnimatingComposition());
					bottomSprite.CreateFromAnimatingComposition(currentSlotSymbols[row + 1].GetAnimatingComposition());
					if (bCreateSymbolHighlighters)
					{
						highlighterSprite.CreateFromAnimatingAEComposition(assetMap_Colossal_Graphics.ae_SymbolHighlightsSmallTall.Clone());
						symbolMidPosition.y += assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(157).h / 2f;
					}
				}
				else
				{
					topPosition = GetMidPositionForBonusSymbol(reel);
					bottomPosition = new PhantomPoint(topPosition.x, topPosition.y + assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(156).h);
					topSprite.CreateFromAnimatingComposition(currentSlotSymbols[row].GetAnimatingComposition());
					bottomSprite.CreateFromAnimatingComposition(currentSlotSymbols[row + 1].GetAnimatingComposition());
					if (bCreateSymbolHighlighters)
					{
						highlighterSprite.CreateFromAnimatingAEComposition(assetMap_Colossal_Graphics.ae_SymbolHighlightsTall.Clone());
						symbolMidPosition.y += assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(156).h / 2f;
					}
				}
				// A sprite is kept only if it got an animating composition, so the position and
				// sprite lists are added in the same step and stay index-matched.
				if (topSprite.GetAnimatingComposition() != null)
				{
					topSprite.SetFadeLevel(1f);
					topSprite.SetMidPosition(topPosition);
					if (IsDoingFreeSpins)
					{
						pList_BonusSymbolPositions_Free.Add(topPosition);
						pList_BonusSymbols_Free.Add(topSprite);
					}
					else
					{
						pList_BonusSymbolPositions_Main.Add(topPosition);
						pList_BonusSymbols_Main.Add(topSprite);
					}
				}
				if (bottomSprite.GetAnimatingComposition() != null)
				{
					bottomSprite.SetFadeLevel(1f);
					bottomSprite.SetMidPosition(bottomPosition);
					if (IsDoingFreeSpins)
					{
						pList_BonusSymbolPositions_Free.Add(bottomPosition);
						pList_BonusSymbols_Free.Add(bottomSprite);
					}
					else
					{
						pList_BonusSymbolPositions_Main.Add(bottomPosition);
						pList_BonusSymbols_Main.Add(bottomSprite);
					}
				}
			}
			else
			{
				PhantomLog.Error("Bonus Symbol Size of 2+ not fully supported.This is due to the current avalaible amount of highlighting graphics.A frame work is inplace to expand this on the base levels");
			}
			// Each highlighter starts its animation at creation. Its position goes into the mode's
			// position list so UpdateControlSprite can rescale it.
			if (bCreateSymbolHighlighters)
			{
				highlighterSprite.SetFadeLevel(1f);
				highlighterSprite.SetMidPosition(symbolMidPosition);
				highlighterSprite.QueueStartAnimation(fTime);
				pList_HighlighterBonusSprites.Add(highlighterSprite);
				if (IsDoingFreeSpins)
				{
					pList_BonusSymbolHighlighters_Positions_Free.Add(symbolMidPosition);
				}
				else
				{
					pList_BonusSymbolHighlighters_Positions_Main.Add(symbolMidPosition);
				}
			}
		}

		/// <summary>
		/// Counts how many positions a tall bonus symbol covers from targetStartLocation. A symbol
		/// at the last visible slot (Length - 2) counts as 1. Otherwise each following symbol that
		/// is a bonus with a different index adds one, until a non-bonus symbol, a repeat of the
		/// first index, or the last visible slot is reached. The caller uses the result as both the
		/// piece count and the number of slots to skip.
		/// </summary>
		protected int GetTallSymbolVisableHeight(HydraSymbol[] targetReelSymbols, int targetStartLocation)
		{
			if (targetStartLocation == targetReelSymbols.Length - 2)
			{
				return 1;
			}
			int iHeight = 1;
			int index = targetReelSymbols[targetStartLocation].GetIndex();
			for (int i = targetStartLocation + 1; i < targetReelSymbols.Length - 1; i++)
			{
				HydraSymbol symbol = targetReelSymbols[i];
				if (!symbol.IsBonusSymbol() || symbol.GetIndex() == index)
				{
					break;
				}
				iHeight++;
			}
			return iHeight;
		}

		/// <summary>
		/// Scans the reel's visible rows from 1 and stops at the first bonus symbol. Colossal reels
		/// scan nNumberOfColossalRows and normal reels nNumberOfNormalRows.
		/// </summary>
		protected virtual bool ReelHasBonusSymbol(int iReelID)
		{
			int iRow = 1;
			bool result = false;
			int iNumberOfRows = ((iReelID > nNumberOfNormalReels - 1) ? nNumberOfColossalRows : nNumberOfNormalRows);
			while (!result && iRow <= iNumberOfRows)
			{
				if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, iRow).IsBonusSymbol())
				{
					result = true;
				}
				iRow++;
			}
			return result;
		}

		/// <summary>
		/// True only when exactly two visible rows of the reel hold bonus symbols.
		/// </summary>
		protected virtual bool IsFullBonusSymbolOnReel(int iReelID)
		{
			bool result = false;
			int iBonusCount = 0;
			int iNumberOfRows = ((iReelID >= nNumberOfNormalReels) ? nNumberOfColossalRows : nNumberOfNormalRows);
			for (int i = 1; i <= iNumberOfRows; i++)
			{
				if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, i).IsBonusSymbol())
				{
					iBonusCount++;
				}
			}
			result = ((iBonusCount == 2) ? true : false);
			return result;
		}

		/// <summary>
		/// Returns the mid position of the first visible bonus symbol on the reel, or (0.5, 0.5)
		/// when the reel has none.
		/// </summary>
		protected virtual PhantomPoint GetMidPositionForBonusSymbol(int iReelID)
		{
			int iRow = 1;
			bool bFound = false;
			PhantomPoint result = new PhantomPoint(0.5f, 0.5f);
			int iNumberOfRows = ((iReelID >= nNumberOfNormalReels) ? nNumberOfColossalRows : nNumberOfNormalRows);
			while (!bFound && iRow <= iNumberOfRows)
			{
				if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, iRow).IsBonusSymbol())
				{
					bFound = true;
					result = GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iRow);
				}
				iRow++;
			}
			return result;
		}

		/// <summary>
		/// Stops checking at the first normal reel still spinning.
		/// </summary>
		public virtual bool AreNormalReelsDoneSpinning()
		{
			bool bAllDone = true;
			for (int i = 0; bAllDone && i < nNumberOfNormalReels; i++)
			{
				if (!pListReelSets[GetAppropriateReelSet()].IsReelDoneSpinning(i))
				{
					bAllDone = false;
				}
			}
			return bAllDone;
		}

		/// <summary>
		/// Runs every frame. Once all normal reels have stopped, it queues nudges and then
		/// transfers, each reel at most once per spin thanks to the checked flags. Nudges run
		/// first, so a reel queued to nudge also counts for transfer. The transfer animations start
		/// at the time the nudge loop advanced to.
		/// </summary>
		public override void UpdateSpinningReelsState()
		{
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			if (AreNormalReelsDoneSpinning())
			{
				if (DoReelsNudge())
				{
					// Sequential nudges start after fDelayBeforeNudgingSymbols and space out by
					// GetTimeBetweenReelNudges. For example, with the defaults and two nudging
					// reels from time t, the nudges start at t+375 and t+875, and the transfers at
					// t+1375.
					fCurrTime += fDelayBeforeNudgingSymbols;
					for (int i = 0; i < nNumberOfNormalReels; i++)
					{
						if (bReelHasBeenCheckedForNudge[i])
						{
							continue;
						}
						bReelHasBeenCheckedForNudge[i] = true;
						if (ShouldReelNudge(i))
						{
							bReelIsQueuedToNudge[i] = true;
							DetermineNudgedSymbolForReel(i);
							// Under skill stop the nudge is recorded but its sprites are never
							// created, so ChangeTransferredSymbols just swaps the symbols.
							if (!m_bDoingSkillStop)
							{
								CreateNudgingSprites(i);
								if (DoReelsNudgeSimultaneously())
								{
									PerformReelNudge(fCurrTime, i);
								}
								else
								{
									fCurrTime = PerformReelNudge(fCurrTime, i);
								}
							}
						}
					}
				}
				if (bTransfersWildSymbols)
				{
					for (int j = 0; j < nNumberOfNormalReels; j++)
					{
						if (!bReelHasBeenCheckedForTransfer[j])
						{
							bReelHasBeenCheckedForTransfer[j] = true;
							// A normal reel that is fully transferable, or about to be filled by a
							// nudge, sends its symbol to the colossal reel at the same position in
							// the second group.
							if (DoesReelMeetTransferRequirements(j) || bReelIsQueuedToNudge[j])
							{
								bReelIsQueuedToTurnToTransferedSymbol[j + nNumberOfNormalReels] = true;
								DetermineTransferedSymbolForReel(j);
								if (!m_bDoingSkillStop)
								{
									CreateTransferSprites(j);
									PerformTransferOnSprites(fCurrTime, j);
								}
							}
						}
					}
				}
			}
			// Base handling runs after the nudge and transfer checks, and still runs on frames
			// where the normal reels are spinning.
			base.UpdateSpinningReelsState();
		}

		protected virtual bool IsSymbolTransferable(HydraSymbol pSymbol)
		{
			bool result = false;
			if (pSymbol.SymbolIsWild())
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// True only when every visible normal row of the reel is transferable; the scan stops at
		/// the first row that is not.
		/// </summary>
		protected virtual bool DoesReelMeetTransferRequirements(int iReelID)
		{
			bool result = false;
			bool bFoundNonTransferable = false;
			HydraReelSet reelSet = pListReelSets[GetAppropriateReelSet()];
			for (int i = 1; !bFoundNonTransferable && i <= nNumberOfNormalRows; i++)
			{
				HydraSymbol hydraSymbolImage = reelSet.GetHydraSymbolImage(iReelID, i);
				if (!IsSymbolTransferable(hydraSymbolImage))
				{
					bFoundNonTransferable = true;
				}
			}
			if (!bFoundNonTransferable)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Finds the first transferable symbol in the reel's symbol list and stores the entry
		/// GetNumberOfNormalSymbols positions after it. With the default offset of 0, that is the
		/// transferable symbol itself. If no entry is transferable, index 0 is used.
		/// </summary>
		protected virtual void DetermineTransferedSymbolForReel(int iReelID)
		{
			HydraSymbol[] pListSymbols = pListReelSets[GetAppropriateReelSet()].GetReel(iReelID).pListSymbols;
			int iSymbolIndex = 0;
			bool bFound = false;
			for (int i = 0; !bFound && i < pListSymbols.Length; i++)
			{
				if (IsSymbolTransferable(pListSymbols[i]))
				{
					bFound = true;
					iSymbolIndex = i;
				}
			}
			pTransfered_Symbols[iReelID] = pListSymbols[iSymbolIndex + GetNumberOfNormalSymbols()];
		}

		protected virtual int GetNumberOfNormalSymbols()
		{
			return 0;
		}

		protected virtual PhantomParticleSystem GetCommonTransferBorderParticles()
		{
			return null;
		}

		protected virtual PhantomParticleSystem GetTransferBorderParticles(int row, int reel)
		{
			return null;
		}

		/// <summary>
		/// A per-position border exists only when GetTransferBorderParticles returns particles for
		/// that row and reel.
		/// </summary>
		protected virtual bool DoWeHaveATransferBorder(int row, int reel)
		{
			bool result = false;
			if (GetTransferBorderParticles(row, reel) != null)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Creates one transfer sprite for each colossal row, laid out over the normal reel's rows.
		/// iPiecesPerRow colossal pieces share each normal row. For example, 6 colossal rows over 3
		/// normal rows put two sprites on each of rows 1, 2 and 3. The composition is found by
		/// undoing the offset that DetermineTransferedSymbolForReel applied.
		/// </summary>
		protected virtual void CreateTransferSprites(int iReelID)
		{
			int iRow = 1;
			int iPiecesInRow = 0;
			int iPiecesPerRow = nNumberOfColossalRows / nNumberOfNormalRows;
			HydraSymbol[] pListSymbols = pListReelSets[GetAppropriateReelSet()].GetReel(iReelID).pListSymbols;
			PhantomParticleSystem commonTransferBorderParticles = GetCommonTransferBorderParticles();
			if (commonTransferBorderParticles != null)
			{
				sprite_transferBorder = new PhantomSprite();
				sprite_transferBorder.CreateFromParticleSystem(commonTransferBorderParticles, true);
				sprite_transferBorder.SetFadeLevel(0f);
			}
			for (int i = 0; i < nNumberOfColossalRows; i++)
			{
				PhantomSprite transferSprite = new PhantomSprite();
				transferSprite.CreateFromAnimatingComposition(pListSymbols[pTransfered_Symbols[iReelID].GetIndex() - GetNumberOfNormalSymbols()].GetAnimatingComposition().Clone());
				transferSprite.SetFadeLevel(0f);
				transferSprite.SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iRow));
				pList_TransferSprites[iReelID].Add(transferSprite);
				if (commonTransferBorderParticles != null || DoWeHaveATransferBorder(i, iReelID))
				{
					PhantomSprite borderSprite = new PhantomSprite();
					// Border sprites get their own particles only when there is no shared border
					// sprite; otherwise they serve only as positions and fades for the shared one.
					if (sprite_transferBorder == null)
					{
						borderSprite.CreateFromParticleSystem(GetTransferBorderParticles(i, iReelID));
					}
					borderSprite.SetFadeLevel(0f);
					borderSprite.SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iRow));
					pList_TransferSpritesBorders[iReelID].Add(borderSprite);
				}
				iPiecesInRow++;
				if (iPiecesInRow >= iPiecesPerRow)
				{
					iPiecesInRow = 0;
					iRow++;
				}
			}
		}

		/// <summary>
		/// Flies every transfer sprite, and its border if present, to the matching row on the
		/// colossal reel over 375 ms. Transfer sprites shrink to 0.68 scale on the way. The
		/// transfer sound is queued on the dummy timer so it plays at fTime. Under insta-spins
		/// nothing moves and the symbol swap happens later without animation.
		/// </summary>
		protected virtual float PerformTransferOnSprites(float fTime, int iReelID)
		{
			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_Colossal_Sounds.pSample_BonusTransfer);
			}
			for (int i = 0; i < pList_TransferSprites[iReelID].Size(); i++)
			{
				PhantomPoint symbolMidPosition = GetSymbolMidPosition(GetAppropriateReelSet(), iReelID + nNumberOfNormalReels, i + 1);
				if (!bInstaSpinsEnabled)
				{
					pList_TransferSprites[iReelID].At(i).QueueFade(fTime, 0f, 1f, 0f);
					pList_TransferSprites[iReelID].At(i).QueueMove(fTime, pList_TransferSprites[iReelID].At(i).GetMidPosition(), symbolMidPosition, 375f);
					pList_TransferSprites[iReelID].At(i).QueueScale(fTime, pList_TransferSprites[iReelID].At(i).GetScale(), 0.68f, 375f);
				}
			}
			if (pList_TransferSpritesBorders[iReelID].Size() > 0)
			{
				for (int j = 0; j < pList_TransferSpritesBorders[iReelID].Size(); j++)
				{
					PhantomPoint symbolMidPosition2 = GetSymbolMidPosition(GetAppropriateReelSet(), iReelID + nNumberOfNormalReels, j + 1);
					if (!bInstaSpinsEnabled)
					{
						pList_TransferSpritesBorders[iReelID].At(j).QueueFade(fTime, 0f, 1f, 0f);
						pList_TransferSpritesBorders[iReelID].At(j).QueueMove(fTime, pList_TransferSpritesBorders[iReelID].At(j).GetMidPosition(), symbolMidPosition2, 375f);
						pList_TransferSpritesBorders[iReelID].At(j).QueueStartAnimation(fTime);
					}
				}
			}
			if (sprite_transferBorder != null)
			{
				sprite_transferBorder.QueueStartAnimation(fTime);
			}
			return fTime;
		}

		/// <summary>
		/// Swaps transferred and nudged symbols in after the base step has reset symbol types.
		/// </summary>
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();
			ChangeTransferredSymbols();
		}

		/// <summary>
		/// Writes the real results of this spin's transfers and nudges into the reel set and clears
		/// their sprites. Highlighters are built first, so bonus symbols that a transfer is about
		/// to overwrite are still highlighted.
		/// </summary>
		protected void ChangeTransferredSymbols()
		{
			int appropriateReelSet = GetAppropriateReelSet();
			bool[] bReelBonusCounted = new bool[nNumberOfTotalReels];
			for (int i = 0; i < bReelBonusCounted.Length; i++)
			{
				bReelBonusCounted[i] = false;
			}
			if (bCreateSymbolHighlighters)
			{
				if (IsDoingFreeSpins)
				{
					pList_BonusHighlighterSprites_Free = CreateBonusSymbolHighlighters();
				}
				else
				{
					pList_BonusHighlighterSprites_Main = CreateBonusSymbolHighlighters();
				}
			}
			// Only colossal reels are ever queued, so j - nNumberOfNormalReels gives the normal
			// reel the symbol came from.
			for (int j = 0; j < nNumberOfTotalReels; j++)
			{
				int iNumberOfRows = ((j < nNumberOfNormalReels) ? nNumberOfNormalRows : nNumberOfColossalRows);
				if (!bReelIsQueuedToTurnToTransferedSymbol[j])
				{
					continue;
				}
				for (int k = 1; k < iNumberOfRows + 1; k++)
				{
					// A queued colossal reel that showed a bonus symbol is counted once in
					// iNumberOfBonusSymbolsBeforeTransfer before it is overwritten. The trigger
					// check and SetNumberHiddenScatterSymbols still see that bonus.
					if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(j, k).IsBonusSymbol() && !bReelBonusCounted[j])
					{
						bReelBonusCounted[j] = true;
						iNumberOfBonusSymbolsBeforeTransfer++;
					}
					if (bTransfersWildSymbols)
					{
						SetTransferredSymbolType(appropriateReelSet, j, k, pTransfered_Symbols[j - nNumberOfNormalReels].GetIndex());
					}
				}
				pList_TransferSprites[j - nNumberOfNormalReels].Clear();
				pList_TransferSpritesBorders[j - nNumberOfNormalReels].Clear();
			}
			// The shared border sprite is dropped once no border lists hold sprites, so
			// RenderBorderTransfer stops updating it.
			bool bNoBorders = true;
			int iNumberOfBorderLists = pList_TransferSpritesBorders.Length;
			for (int l = 0; l < iNumberOfBorderLists; l++)
			{
				if (pList_TransferSpritesBorders[l].Count > 0)
				{
					bNoBorders = false;
					break;
				}
			}
			if (bNoBorders)
			{
				sprite_transferBorder = null;
			}
			(pListReelSets[appropriateReelSet] as HydraColossalReelSet).SetNumberHiddenScatterSymbols(iNumberOfBonusSymbolsBeforeTransfer);
			for (int m = 0; m < nNumberOfNormalReels; m++)
			{
				if (bReelIsQueuedToNudge[m])
				{
					// Every visible row, 1 to nNumberOfNormalRows, of reel m becomes the nudged
					// symbol.
					for (int n = 0; n < nNumberOfNormalRows; n++)
					{
						SetTransferredSymbolType(appropriateReelSet, m, n + 1, pNudgedSymbols[m].GetIndex());
					}
					pList_NudgingSprites[m].Clear();
				}
			}
		}

		/// <summary>
		/// Before a scatter symbol is overwritten, it is handed to the colossal reel set through
		/// SetScatterSymbolImage, then the position takes the new symbol index.
		/// </summary>
		protected virtual void SetTransferredSymbolType(int iSymbolReelSetId, int iSymbolReelId, int iSymbolRowId, int iSymbolIndexToBecome)
		{
			HydraSymbol hydraSymbolImage = pListReelSets.At(iSymbolReelSetId).GetHydraSymbolImage(iSymbolReelId, iSymbolRowId);
			if (hydraSymbolImage.IsScatterSymbol())
			{
				HydraColossalReelSet colossalReelSet = pListReelSets.At(iSymbolReelSetId) as HydraColossalReelSet;
				if (colossalReelSet != null)
				{
					colossalReelSet.SetScatterSymbolImage(hydraSymbolImage);
				}
			}
			SetSymbolType(iSymbolReelSetId, iSymbolReelId, iSymbolRowId, iSymbolIndexToBecome);
		}

		protected virtual bool DoReelsNudge()
		{
			return bReelsNudge;
		}

		protected virtual bool DoReelsNudgeSimultaneously()
		{
			return false;
		}

		/// <summary>
		/// A reel nudges only during free spins and only when some, but not all, of its visible
		/// normal rows are wild. For example, 2 wilds in 4 rows nudges, while 0 or 4 do not.
		/// </summary>
		protected virtual bool ShouldReelNudge(int iReelID)
		{
			bool result = false;
			int iRow = 0;
			int iWildCount = 0;
			HydraReelSet reelSet = pListReelSets[GetAppropriateReelSet()];
			if (IsDoingFreeSpins)
			{
				for (iRow = 1; iRow <= nNumberOfNormalRows; iRow++)
				{
					HydraSymbol hydraSymbolImage = reelSet.GetHydraSymbolImage(iReelID, iRow);
					if (hydraSymbolImage.SymbolIsWild())
					{
						iWildCount++;
					}
				}
				if (iWildCount > 0 && iWildCount < nNumberOfNormalRows)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Direction 0 when row 1 is wild, so the wilds slide down; otherwise direction 1, and they
		/// slide up.
		/// </summary>
		protected virtual int GetNudgeDirection(int iReelID)
		{
			int result = -1;
			if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, 1).SymbolIsWild())
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Finds the row where the nudged block starts. Direction 0 scans down from row 1 and
		/// returns the row above the first non-wild, which is the last wild from the top. Direction
		/// 1 scans up from row 4 and returns the row below the first non-wild. For example, in 4
		/// rows with rows 3 and 4 wild and row 2 not, the result is 3.
		/// </summary>
		protected virtual int GetStartingRowForNudge(int iReelID, int iNudgeDirection)
		{
			int result = 0;
			bool bFound = false;
			int iFirstRow = ((iNudgeDirection == 0) ? 1 : 4);
			int iEndRow = ((iNudgeDirection == 0) ? (nNumberOfNormalRows + 1) : 0);
			int iStep = ((iNudgeDirection == 0) ? 1 : (-1));
			for (int i = iFirstRow; !bFound && i != iEndRow; i += iStep)
			{
				HydraSymbol hydraSymbolImage = pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, i);
				if (!hydraSymbolImage.SymbolIsWild())
				{
					bFound = true;
					result = ((iNudgeDirection == 0) ? (i - 1) : (i + 1));
				}
			}
			return result;
		}

		protected virtual bool IsSymbolNudgeable(HydraSymbol pSymbol)
		{
			bool result = false;
			if (pSymbol.SymbolIsWild())
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Picks the first nudgeable entry in the reel's symbol list as the symbol that fills the
		/// reel. If no entry qualifies, index 0 is used.
		/// </summary>
		protected virtual void DetermineNudgedSymbolForReel(int iReelID)
		{
			HydraSymbol[] pListSymbols = pListReelSets[GetAppropriateReelSet()].GetReel(iReelID).pListSymbols;
			int iSymbolIndex = 0;
			bool bFound = false;
			for (int i = 0; !bFound && i < pListSymbols.Length; i++)
			{
				if (IsSymbolNudgeable(pListSymbols[i]))
				{
					bFound = true;
					iSymbolIndex = i;
				}
			}
			pNudgedSymbols[iReelID] = pListSymbols[iSymbolIndex];
		}

		/// <summary>
		/// Creates one sprite per normal row, stacked outward from the starting row. Direction 0
		/// stacks upward (start, start-1, ...) and direction 1 downward, so part of the stack
		/// begins outside the visible rows and slides in.
		/// </summary>
		protected virtual void CreateNudgingSprites(int iReelID)
		{
			int iNudgeDirection = GetNudgeDirection(iReelID);
			int iStartingRow = GetStartingRowForNudge(iReelID, iNudgeDirection);
			for (int i = 0; i < nNumberOfNormalRows; i++)
			{
				PhantomSprite nudgingSprite = new PhantomSprite();
				nudgingSprite.CreateFromAnimatingComposition(pNudgedSymbols[iReelID].GetAnimatingComposition().Clone());
				if (iNudgeDirection == 0)
				{
					nudgingSprite.SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iStartingRow - i));
				}
				else
				{
					nudgingSprite.SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iStartingRow + i));
				}
				nudgingSprite.SetFadeLevel(0f);
				pList_NudgingSprites[iReelID].Add(nudgingSprite);
			}
		}

		/// <summary>
		/// Counts the non-nudgeable rows from the starting row to the reel edge the nudge moves
		/// toward, which is the distance the stack must travel. For example, with direction 1,
		/// start row 3 and row 2 non-wild among rows 3, 2 and 1, the stack moves 2 rows up.
		/// </summary>
		protected virtual int GetNumberOfSymbolPositionsToMove(int iReelID, int iNudgeDirection)
		{
			int result = 0;
			int iRow = 0;
			int iStep = ((GetNudgeDirection(iReelID) == 0) ? 1 : (-1));
			int iEndRow = ((GetNudgeDirection(iReelID) == 0) ? (nNumberOfNormalRows + 1) : 0);
			iRow = GetStartingRowForNudge(iReelID, iNudgeDirection);
			while (iRow != iEndRow)
			{
				HydraSymbol hydraSymbolImage = pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, iRow);
				if (!IsSymbolNudgeable(hydraSymbolImage))
				{
					result++;
				}
				iRow += iStep;
			}
			return result;
		}

		/// <summary>
		/// Moves a sprite's current position by that count times the row height of rect 156: down
		/// for direction 0 and up for direction 1.
		/// </summary>
		protected virtual PhantomPoint GetNudgingSpritesEndPosition(int iReelID, int iPositionInList, int iNudgeDirection)
		{
			PhantomPoint endPosition = pList_NudgingSprites[iReelID][iPositionInList].GetMidPosition();
			if (iNudgeDirection == 0)
			{
				endPosition.y += assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(156).h * GetNumberOfSymbolPositionsToMove(iReelID, iNudgeDirection);
			}
			else
			{
				endPosition.y -= assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(156).h * GetNumberOfSymbolPositionsToMove(iReelID, iNudgeDirection);
			}
			return endPosition;
		}

		/// <summary>
		/// 500 ms per nudge, or 0 under skill stop.
		/// </summary>
		protected virtual float GetNudgingDuration()
		{
			float result = 500f;
			if (m_bDoingSkillStop)
			{
				result = 0f;
			}
			return result;
		}

		protected virtual float GetTimeBetweenReelNudges()
		{
			return GetNudgingDuration();
		}

		/// <summary>
		/// Shows and slides every nudging sprite of the reel to its end position. Under insta-spins
		/// the sprites jump there at once. Returns the start time plus GetTimeBetweenReelNudges, so
		/// sequential callers chain the next nudge after this one.
		/// </summary>
		protected virtual float PerformReelNudge(float fTime, int iReelID)
		{
			int nudgeDirection = GetNudgeDirection(iReelID);
			for (int i = 0; i < pList_NudgingSprites[iReelID].Size(); i++)
			{
				PhantomPoint nudgingSpritesEndPosition = GetNudgingSpritesEndPosition(iReelID, i, nudgeDirection);
				if (!bInstaSpinsEnabled)
				{
					pList_NudgingSprites[iReelID][i].QueueFade(fTime, 0f, 1f, 0f);
					pList_NudgingSprites[iReelID][i].QueueMove(fTime, pList_NudgingSprites[iReelID][i].GetMidPosition(), nudgingSpritesEndPosition, GetNudgingDuration());
				}
				else
				{
					pList_NudgingSprites[iReelID][i].SetFadeLevel(1f);
					pList_NudgingSprites[iReelID][i].SetMidPosition(nudgingSpritesEndPosition);
				}
			}
			fTime += GetTimeBetweenReelNudges();
			return fTime;
		}

		/// <summary>
		/// Given to the reel set as its colossal payout multiplier. It returns iFSMultiplier only
		/// when the multiplier flag is on, free spins are running and the multiplier exceeds 1, and
		/// returns 1 otherwise.
		/// </summary>
		public virtual int GetColossalReelMultiplier(int iPaylineID)
		{
			int result = 1;
			if (bUseFSMultiplier && IsDoingFreeSpins && iFSMultiplier > 1)
			{
				result = iFSMultiplier;
			}
			return result;
		}

		/// <summary>
		/// While the heat meter countup is running, the first call only clears the flag and awards
		/// nothing. The base award runs on calls when the flag is clear.
		/// </summary>
		public override void AwardRemainingCredits()
		{
			if (!bDoingHeatMeterCountup)
			{
				base.AwardRemainingCredits();
			}
			else
			{
				bDoingHeatMeterCountup = false;
			}
		}

		/// <summary>
		/// The countup and spin count as complete when bets are being placed, or no payout check is
		/// pending, with input enabled and the celebration win amount no longer adjusting.
		/// </summary>
		protected override bool IsCountupAndSpinCompleted()
		{
			if ((m_eGameState == GameStates.PLACING_BETS || !m_bNeedToCheckPayoutStatus) && !bInputDisabled)
			{
				return !pSlotCelebrationManager.IsWinAmountAdjusting();
			}
			return false;
		}

		protected virtual PhantomTexture GetRetriggerGraphic()
		{
			return assetMap_Colossal_Graphics.pTexture_RetriggerScreen;
		}

		protected virtual PhantomPoint GetRetriggerGraphicLocation()
		{
			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(180);
		}

		protected virtual PhantomPoint GetRetriggerTextLocation()
		{
			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(181);
		}

		public override void DoSkillStop()
		{
			base.DoSkillStop();
			FadeOutAnticipations(PhantomUtil.PhantomGetTimeMS());
		}

		protected virtual PhantomSample GetTriggeredBellSample()
		{
			return assetMap_HydraBase.pSAmple_ZBELL_03a2;
		}

		public long GetTempMainSetWinnings()
		{
			return lTempMainSetWinnings;
		}

		public long GetTempColossalSetWinnings()
		{
			return lTempColossalSetWinnings;
		}

		/// <summary>
		/// With the click-to-continue task next in free spins, the post-pay wait drops to 10 so the
		/// touch screen appears quickly.
		/// </summary>
		protected override float GetPostPayDelayTime()
		{
			if (GetRelevantTaskQueue() != null && GetRelevantTaskQueue().Size() > 0 && IsDoingFreeSpins && GetRelevantTaskQueue().First().iUniqueID == 99)
			{
				return 10f;
			}
			return base.GetPostPayDelayTime();
		}

		protected void SetBaseReelStopTime(float fStopTime)
		{
			fBaseReelStopTime = fStopTime;
		}

		protected float GetBaseReelStopTime()
		{
			return fBaseReelStopTime;
		}

		/// <summary>
		/// The paychart navigation handlers only play their sounds, always using entry 1 of each
		/// sample array.
		/// </summary>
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

		public override void HandleShowPaycharts(SlotEvent e)
		{
			assetMap_HydraBase.pSample_help.Play();
		}

		/// <summary>
		/// Sets ShowingScatterOrFSPayline from the line about to be shown before base handling, so
		/// rendering sees the flag for that line.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			SlotEventShowWinningLine showEvent = e as SlotEventShowWinningLine;
			if (showEvent != null)
			{
				WinningLineInfo line = showEvent.winningLines.At(showEvent.currentShowingIndex);
				ShowingScatterOrFSPayline = line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS || line.winningLineType == WinningLineTypes.SCATTER;
			}
			base.HandleShowWinningLine(e);
		}
	}
}
