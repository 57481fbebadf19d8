/*
 * Runs a slot game whose reel set holds normal reels followed by colossal reels, with one set for
 * the base game (ID 0) and one for free spins (ID 1), adding wild transfer, wild nudging,
 * anticipation and a heat-meter payline countup to HydraReelSlotGame. Each landed reel goes
 * through HandleReelLandedEvent, which picks anticipation and stops the next reel. After the
 * normal reels stop, UpdateSpinningReelsState queues nudges and transfers, and
 * ChangeTransferredSymbols later rewrites the real symbols. The bonus queue built in
 * AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue is played by InitBonusTriggered,
 * InitBonus and UpdateBonus, and ResetSpinBasedVariables clears the per-spin flags, lists and
 * counters.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Colossal
{
	/// <summary>
	/// Hydra colossal slot game.
	/// </summary>
	public abstract class HydraColossalSlotGame : HydraReelSlotGame
	{

		/// <summary>
		/// Reel and row counts start at -1 and must hold real values before InitPostAssetVariables
		/// and InitColossalReelSet run, since they size arrays there and a negative array size
		/// throws. Reel indexes 0 to nNumberOfNormalReels-1 are normal reels and the rest up to
		/// nNumberOfTotalReels-1 are colossal reels.
		/// </summary>
		protected int nNumberOfNormalReels = -1;
		protected int nNumberOfColossalReels = -1;
		protected int nNumberOfNormalRows = -1;
		protected int nNumberOfColossalRows = -1;
		/// <summary>
		/// Total reel count across both groups; reel loops in InitColossalReelSet,
		/// ChangeTransferredSymbols and CreateBonusSymbolHighlighters run from 0 to this value, and
		/// the last reel index (this minus one) ends the stop chain in HandleReelLandedEvent.
		/// </summary>
		protected int nNumberOfTotalReels = -1;

		/// <summary>
		/// When false, no highlighter sprites are built: ChangeTransferredSymbols skips
		/// CreateBonusSymbolHighlighters and FinalizeCreateBonusSymbolHighlighters skips the
		/// tile-map setup.
		/// </summary>
		protected bool bCreateSymbolHighlighters = true;

		/// <summary>
		/// Set in AddPrePayBonusRoundsToQueue when a free-spins retrigger is queued;
		/// AddPostPayBonusRoundsToQueue reads it to hold back the tally and exit transition, and
		/// ResetSpinBasedVariables clears it only during free spins.
		/// </summary>
		protected bool bHasRetriggered = false;
		protected bool FinishedCountingUpAllPaylines = false;

		/// <summary>
		/// Index into pList_CurrentWinningLines of the dummy payline currently drawn during the
		/// heat-meter countup; UpdateBonus moves it forward from the heat-meter timer's fade level.
		/// </summary>
		protected int iCurrentWinningLine = 0;

		/// <summary>
		/// One flag per normal reel marking that the reel was already examined for a transfer this
		/// spin, so UpdateSpinningReelsState, which runs every frame, queues each reel at most
		/// once.
		/// </summary>
		protected bool[] bReelHasBeenCheckedForTransfer;
		/// <summary>
		/// Indexed by total reel number: a transfer from normal reel i sets entry i +
		/// nNumberOfNormalReels, which ChangeTransferredSymbols reads to know which colossal reels
		/// to overwrite.
		/// </summary>
		protected bool[] bReelIsQueuedToTurnToTransferedSymbol;

		/// <summary>
		/// Holds the dummy paylines fetched when the heat-meter countup starts in InitBonus;
		/// UpdateBonus walks it to draw lines and grow the meter.
		/// </summary>
		protected PhantomArrayList<WinningLineInfo> pList_CurrentWinningLines = new PhantomArrayList<WinningLineInfo>();

		//Transfer
		protected PhantomSprite[][] pSprites_TransferSprites;
		/// <summary>
		/// One list per reel of sprites that fly from a normal reel onto its colossal counterpart;
		/// filled by CreateTransferSprites and emptied in ChangeTransferredSymbols once the real
		/// symbols are swapped.
		/// </summary>
		protected PhantomArrayList<PhantomSprite>[] pList_TransferSprites;
		/// <summary>
		/// Border sprites that travel with the transfer sprites; stays empty unless
		/// GetTransferBorderAnimatingTileMap returns a tile map.
		/// </summary>
		protected PhantomArrayList<PhantomSprite>[] pList_TransferSpritesBorders;
		protected bool bTransfersWildSymbols = true;
		/// <summary>
		/// Per-reel target symbol for a transfer, looked up by DetermineTransferedSymbolForReel and
		/// read by CreateTransferSprites and ChangeTransferredSymbols using normal-reel index
		/// (colossal reel minus nNumberOfNormalReels).
		/// </summary>
		protected HydraSymbol[] pTransfered_Symbols;

		//NUDGE
		protected bool bReelsNudge = false;
		/// <summary>
		/// Milliseconds added to the current time before the first nudge animation in
		/// UpdateSpinningReelsState; set to 375 in InitPreAssetVariables.
		/// </summary>
		protected float fDelayBeforeNudgingSymbols;
		/// <summary>
		/// Per-normal-reel guard so the nudge check in UpdateSpinningReelsState runs once per spin;
		/// cleared in ResetSpinBasedVariables.
		/// </summary>
		protected bool[] bReelHasBeenCheckedForNudge;
		protected PhantomSprite pSprite_NudgeTimer;
		protected bool[] bIsReelNudging;
		/// <summary>
		/// Per-normal-reel flag meaning the reel will be filled with its nudged symbol; also forces
		/// a transfer for that reel and drives the symbol rewrite in ChangeTransferredSymbols.
		/// </summary>
		protected bool[] bReelIsQueuedToNudge;
		/// <summary>
		/// Symbol each nudged reel becomes, chosen by DetermineNudgedSymbolForReel and used both
		/// for the sliding sprites and for the final SetTransferredSymbolType calls.
		/// </summary>
		protected HydraSymbol[] pNudgedSymbols;
		/// <summary>
		/// Sliding wild sprites per normal reel, drawn inside the normal reels' clip rect in
		/// RenderGameOverlay and cleared by ChangeTransferredSymbols.
		/// </summary>
		protected PhantomArrayList<PhantomSprite>[] pList_NudgingSprites;

		protected bool bUseFSMultiplier = false;
		/// <summary>
		/// Colossal payline multiplier used by GetColossalReelMultiplier only when bUseFSMultiplier
		/// is set, free spins are running and the value is above 1.
		/// </summary>
		protected int iFSMultiplier = 5;

		//variables for showing independent wins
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
		/// Bonus symbols that sat on colossal reels before a transfer overwrote them; counted in
		/// ChangeTransferredSymbols and added back in AddPrePayBonusRoundsToQueue so covered bonus
		/// symbols still count toward a trigger.
		/// </summary>
		protected int iNumberOfBonusSymbolsBeforeTransfer = 0;

		/// <summary>
		/// Delay passed to StopReel for the next reel in HandleReelLandedEvent; read and written
		/// only through SetBaseReelStopTime and GetBaseReelStopTime.
		/// </summary>
		private float fBaseReelStopTime = 0f;

		/// <summary>
		/// True while the payline heat-meter countup runs; AwardRemainingCredits uses it to skip
		/// the base award once and clear it instead.
		/// </summary>
		protected bool bDoingHeatMeterCountup = false;
		protected PhantomRect pRect_HeatMeter_Position;
		protected PhantomRect pRect_HeatMeterUI_Position;

		/// <summary>
		/// Invisible sprite used only as a timer: its queued actions carry sounds and durations,
		/// and ActionsComplete on it tells UpdateRetriggerBonus, UpdateBonusTransOut and the
		/// click-to-continue step when to proceed; RenderGameOverlay updates it every frame.
		/// </summary>
		protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();

		protected PhantomSprite pSprite_NormalReelFrame;
		protected PhantomSprite pSprite_ColossalReelFrame;
		protected PhantomSprite pSprite_HeatMeterTimer;
		protected PhantomSprite pSprite_HeatMeterFrame;
		protected PhantomSprite pSprite_HeatMeter;

		/// <summary>
		/// Clip rect that limits how much of the heat meter is drawn; its width grows from 0 toward
		/// the full width, so it acts as the fill level.
		/// </summary>
		protected PhantomRect pRect_HeatMeterClipRect;
		/// <summary>
		/// Full-size meter rect; only its width and height are read, as the scale for fill steps
		/// and for re-centering the clip rect.
		/// </summary>
		protected PhantomRect pRect_HeatMeterClipRect_Full;

		protected PhantomSprite pSprite_NormalReel_Anticipation;
		protected PhantomSprite pSprite_ColossalReel_Anticipation;
		protected PhantomSprite pSprite_TouchToStart;
		protected PhantomSprite pSprite_RetriggerScreen;
		protected PhantomSprite pSprite_RetriggerFont;
		protected PhantomSprite pSprite_BlackOverlay;
		protected PhantomSprite pSprite_FreeSpinsWonText;
		protected PhantomSprite pSprite_FreeSpinsWonFont;

		protected HydraColossalGraphicsAssetMap assetMap_Colossal_Graphics;
		protected HydraColossalSoundAssetMap assetMap_Colossal_Sounds;

		/// <summary>
		/// Picks the reel-spin music track without repeating, over the range 0 to 9 given in
		/// InitPreAssetVariables; iLastStoryboardTrackPlayed keeps the pick so StopStoryboardMusic
		/// fades the same track.
		/// </summary>
		protected RandomWithoutRepeat rwor_StoryboardSelector;
		protected int iLastStoryboardTrackPlayed;

		/// <summary>
		/// Counts landed reels for which ShouldReelNudge was true; more than one lets
		/// ShouldReelsDelayBeforeStoppingColossal add an extra delay before the colossal reels
		/// stop.
		/// </summary>
		protected int iNumberOfReelsThatWillBeNudged = 0;

		protected int previousWinningLine = 0;

		/// <summary>
		/// Passed to the reel set's SetSortLinesNumerically when the heat-meter countup ends;
		/// ResetSpinBasedVariables forces numeric sorting at the start of every spin.
		/// </summary>
		protected bool bSortWinningLinesNumerically = true;
		protected bool bDoTouchToStart = true;
		protected bool bDrawWithinWidthOnMessageBarFont = false;
		protected bool bPlayCelebrationsDuringFreeSpins = false;

		/// <summary>
		/// Running totals split by payline index in GetTotalWinAmount and read through
		/// GetTempMainSetWinnings and GetTempColossalSetWinnings; zeroed in
		/// ResetSpinBasedVariables.
		/// </summary>
		protected long lTempMainSetWinnings = 0;
		protected long lTempColossalSetWinnings = 0;

		/// <summary>
		/// Shared scale source for the reel display: UpdateControlSprite copies its scale into
		/// rt_ControlSprite, which InitColossalReelSet hands to the reel set for symbol drawing,
		/// and the payline renderer and celebrations also take this sprite.
		/// </summary>
		protected PhantomSprite pControlSprite_ReelScaling = new PhantomSprite();
		protected RenderTransform rt_ControlSprite = new RenderTransform();

		private bool bShowingScatterOrFSPayline = false;

		/// <summary>
		/// Last delegate chosen by GetHandlerFunctionForReelSet; for a reel set ID other than 0 or
		/// 1 that method returns whatever this field held before.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler;

		/// <summary>
		/// Set by HandleShowWinningLine when the line on show is a specific-symbols or scatter
		/// line, and read by RenderBonusSpritesAndHighlighters as a fallback reason to draw bonus
		/// sprites.
		/// </summary>
		protected bool ShowingScatterOrFSPayline
		{
			get { return bShowingScatterOrFSPayline; }
			set { bShowingScatterOrFSPayline = value; }
		}
		/// <summary>
		/// Inits the pre asset variables.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			// Base values are set first so the defaults below override anything the base assigns
			// to the same fields, such as lines per bet and the payline cycle rate.
			base.InitPreAssetVariables();

			// Track pool 0 to 9 for StartStoryboardMusic; -1 marks that no track has been played
			// yet.
			rwor_StoryboardSelector = new RandomWithoutRepeat(0, 9);
			iLastStoryboardTrackPlayed = -1;

			m_iLinesPerBet = 2;

			iNumberOfReelsThatWillBeNudged = 0;

			previousWinningLine = 0;

			SetBasePaylineCycleRate(250f);
			bSortWinningLinesNumerically = true;

			bDoTouchToStart = true;

			bDrawWithinWidthOnMessageBarFont = false;

			bPlayCelebrationsDuringFreeSpins = false;

			// A base stop time of 0 makes each next reel stop with no extra delay unless
			// anticipation or the colossal delay applies.
			SetBaseReelStopTime(0f);
			fDelayBeforeNudgingSymbols = 375f;
		}	

		/// <summary>
		/// Inits the post asset variables.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			// Arrays here are sized from the reel and row counts, so those counts must already be
			// set when this runs.
			base.InitPostAssetVariables();
			bAllowLineChanging = false;

			// Transfer lists are indexed by normal reel in UpdateSpinningReelsState but sized by
			// colossal reel count, so the two reel counts are expected to match; the loop below
			// fills them over nNumberOfNormalReels entries.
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

			for (int i = 0; i < nNumberOfNormalReels; i++)
			{
				bReelHasBeenCheckedForTransfer[i] = false;
				bReelHasBeenCheckedForNudge[i] = false;

				pList_TransferSprites[i] = new PhantomArrayList<PhantomSprite>();
				pList_TransferSpritesBorders[i] = new PhantomArrayList<PhantomSprite>();
				pList_NudgingSprites[i] = new PhantomArrayList<PhantomSprite>();

				bReelIsQueuedToNudge[i] = false;
			}

			for (int i = 0; i < nNumberOfColossalReels; i++)
			{
				bReelHasBonusSymbol[i] = false;
			}

			// The transfer queue flags cover every reel, although UpdateSpinningReelsState only
			// ever sets the colossal half.
			for (int i = 0; i < nNumberOfTotalReels; i++)
			{
				bReelIsQueuedToTurnToTransferedSymbol[i] = false;
			}

		}


		/// <summary>
		/// Inits the asset bundles.
		/// </summary>
		/// <param name="pLoadedBundles">P loaded bundles.</param>
		/// <param name="stageWidth">Stage width.</param>
		/// <param name="stageHeight">Stage height.</param>
		public override void InitAssetBundles (System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			// The graphics and sound maps read from the bundle stored under the
			// "HydraColossal.unity3d" key; a missing key makes the Dictionary indexer throw
			// KeyNotFoundException.
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);

			assetMap_Colossal_Graphics = new HydraColossalGraphicsAssetMap(pLoadedBundles["HydraColossal.unity3d"],stageWidth,stageHeight);
			assetMap_Colossal_Sounds = new HydraColossalSoundAssetMap (pLoadedBundles["HydraColossal.unity3d"],stageWidth,stageHeight);

		}

		/// <summary>
		/// Overridable asset and position lookups for the two reel frames; both frame positions
		/// come from the same coordinate entry, and UpdateControlSprite later moves the normal
		/// frame to the center of the "MainReels" rect every frame.
		/// </summary>
		protected virtual PhantomTexture GetNormalReelFrameTexture(){
			return assetMap_Colossal_Graphics.pTexture_NormalReelFrame;
		}
		protected virtual PhantomPoint GetNormalReelFrameMidPosition(){

			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(1);
		}
		protected virtual PhantomTexture GetColossalReelFrameTexture(){
			return assetMap_Colossal_Graphics.pTexture_ColossalReelFrame;
		}
		protected virtual PhantomPoint GetColossalReelFrameMidPosition(){
			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(1);
		}
		/// <summary>
		/// Inits the phantom sprites.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			pSprite_NudgeTimer = new PhantomSprite();

			//Control Sprite 
			pControlSprite_ReelScaling.SetMidPosition(0.5f, 0.5f);//the scaling for reel plate and what not is based upon the actual reels since they are already scaled and positioned

			//Reel plate
			pSprite_NormalReelFrame = new PhantomSprite ();
			// Both frames are positioned here but are rescaled every frame in UpdateControlSprite
			// from pControlSprite_ReelScaling.
			pSprite_NormalReelFrame.CreateFromPhantomTexture (GetNormalReelFrameTexture());
			pSprite_NormalReelFrame.SetMidPosition (GetNormalReelFrameMidPosition());

			pSprite_ColossalReelFrame = new PhantomSprite ();
			pSprite_ColossalReelFrame.CreateFromPhantomTexture (GetColossalReelFrameTexture());
			pSprite_ColossalReelFrame.SetMidPosition (GetColossalReelFrameMidPosition());

			// Must follow the frame setup only for ordering of draws; InitHeatMeter itself needs
			// only assetMap_Colossal_Graphics to be loaded.
			InitHeatMeter ();

			pSprite_NormalReel_Anticipation = new PhantomSprite ();
			pSprite_NormalReel_Anticipation.CreateFromAnimatingTileMap (GetNormalReelAnticipationAnimation());
			// Anticipation sprites start invisible; DoNormalReelAnticipationOnReel and
			// DoColossalReelAnticipationOnReel fade them in and FadeOutAnticipations fades them
			// out.
			pSprite_NormalReel_Anticipation.SetFadeLevel (0f);

			pSprite_ColossalReel_Anticipation = new PhantomSprite ();
			pSprite_ColossalReel_Anticipation.CreateFromAnimatingTileMap (GetColossalReelAnticipationAnimation());
			pSprite_ColossalReel_Anticipation.SetFadeLevel (0f);

			//Used for keeping track of the bonus symbols post-transfer, and showing them highlighted
			pList_BonusHighlighterSprites_Main = new PhantomArrayList<PhantomSprite>();
			pList_BonusHighlighterSprites_Free = new PhantomArrayList<PhantomSprite>();
			pList_BonusSymbols_Main = new PhantomArrayList<PhantomSprite>();
			pList_BonusSymbols_Free = new PhantomArrayList<PhantomSprite> ();
			pList_BonusSymbolPositions_Main = new PhantomArrayList<PhantomPoint> ();
			pList_BonusSymbolPositions_Free = new PhantomArrayList<PhantomPoint> ();
			pList_BonusSymbolHighlighters_Positions_Main = new PhantomArrayList<PhantomPoint>();
			pList_BonusSymbolHighlighters_Positions_Free = new PhantomArrayList<PhantomPoint>();

			//Touch To Start
			pSprite_TouchToStart = new PhantomSprite ();
			pSprite_TouchToStart.CreateFromAnimatingTileMap (assetMap_Colossal_Graphics.pAnimTileMap_TouchToStart);
			pSprite_TouchToStart.SetFadeLevel (0f);
			pSprite_TouchToStart.SetMidPosition (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint ("TouchToStart"));

			//Retrigger
			pSprite_RetriggerScreen = new PhantomSprite ();
			pSprite_RetriggerScreen.CreateFromPhantomTexture (GetRetriggerGraphic());
			pSprite_RetriggerScreen.SetMidPosition (GetRetriggerGraphicLocation());
			pSprite_RetriggerScreen.SetFadeLevel (0f);

			pSprite_RetriggerFont = new PhantomSprite ();
			// Created with an empty string and fully faded out;
			// InitRetriggerBonusAndReturnDuration sets the spin count text and fades it in.
			pSprite_RetriggerFont.CreateFromText (string.Empty, GetRetriggerFont());
			pSprite_RetriggerFont.SetMidPosition (GetRetriggerTextLocation());
			pSprite_RetriggerFont.SetFadeLevel (0f);

			//FreeSpins
			pSprite_BlackOverlay = new PhantomSprite ();
			pSprite_BlackOverlay.CreateFromPhantomTexture (assetMap_HydraBase.pTexture_coloredBox);
			pSprite_BlackOverlay.SetMidPositionXY (0.5f, 0.5f);
			// A colored box scaled 20 times at the screen center gives a full-screen overlay;
			// InitClickToContinueBonus fades it only up to 0.4.
			pSprite_BlackOverlay.SetScale (20f);
			pSprite_BlackOverlay.SetFadeLevel (0f);

			pSprite_FreeSpinsWonText = new PhantomSprite ();
			pSprite_FreeSpinsWonText.CreateFromPhantomTexture (assetMap_Colossal_Graphics.pTexture_FreeSpinsWon);
			pSprite_FreeSpinsWonText.SetMidPosition (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint ("FreeSpinsWon"));
			pSprite_FreeSpinsWonText.SetFadeLevel (0f);

			pSprite_FreeSpinsWonFont = new PhantomSprite ();
			pSprite_FreeSpinsWonFont.CreateFromText (string.Empty, assetMap_Colossal_Graphics.pFont_RetriggerFont);
			pSprite_FreeSpinsWonFont.SetMidPosition (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint ("FreeSpinsWonText"));
			pSprite_FreeSpinsWonFont.SetFadeLevel (0f);
		}

		protected virtual AnimatingTileMap GetNormalReelAnticipationAnimation(){
			return assetMap_Colossal_Graphics.pAnimTileMap_NormalReel_Anticipation;
		}

		protected virtual AnimatingTileMap GetColossalReelAnticipationAnimation(){
			return assetMap_Colossal_Graphics.pAnimTileMap_ColossalReel_Anticipation;
		}

		/// <summary>
		/// Picks the heat meter's rect from the dashboard or the separated layout. Without the
		/// in-game dashboard a separate frame sprite is made and the meter is rotated 180 degrees
		/// and flipped horizontally, which together mirror it vertically. The clip rect starts with
		/// zero width so nothing of the meter shows until the countup widens it.
		/// </summary>
		protected virtual void InitHeatMeter(){
			PhantomRect heatMeterDashLocation = GetHeatMeterDashLocation ();
			PhantomRect heatMeterFrameSeperatedLocation = GetHeatMeterFrameSeperatedLocation();

			pSprite_HeatMeter = new PhantomSprite ();
			pSprite_HeatMeterTimer = new PhantomSprite ();

			if (!HydraReelSlotGame.CONFIG_UsingInGameDashboard) {
				pSprite_HeatMeterFrame = new PhantomSprite ();
				pSprite_HeatMeterFrame.CreateFromPhantomTexture (assetMap_Colossal_Graphics.pTexture_HeatMeter_DashDisabled);
				pSprite_HeatMeterFrame.SetMidPosition (heatMeterFrameSeperatedLocation.Center ());
				pSprite_HeatMeterFrame.SetFadeLevel (1f);
				pRect_HeatMeterUI_Position = heatMeterFrameSeperatedLocation;
				pSprite_HeatMeter.SetRotation (180f);
				pSprite_HeatMeter.SetHorizontalFlip (true);

				// Replaces the dashboard rect so the meter sprite, pRect_HeatMeter_Position and
				// both clip rects below all use the separated layout.
				heatMeterDashLocation = GetHeatMeterSeperatedLocation ();

			} 
			pSprite_HeatMeter.CreateFromPhantomTexture (GetHeatMeterTexture());
			pSprite_HeatMeter.SetMidPosition (heatMeterDashLocation.Center());
			pRect_HeatMeter_Position = heatMeterDashLocation;

			// Same x, y and height as the full rect but width 0: the meter is drawn empty until
			// UpdateBonus adds width.
			pRect_HeatMeterClipRect = new PhantomRect (heatMeterDashLocation.x, heatMeterDashLocation.y, 0f, heatMeterDashLocation.h);
			pRect_HeatMeterClipRect_Full = new PhantomRect (heatMeterDashLocation.x, heatMeterDashLocation.y, heatMeterDashLocation.w, heatMeterDashLocation.h);
		}

		protected virtual PhantomTexture GetHeatMeterFrameTexture(){
			return assetMap_Colossal_Graphics.pTexture_HeatMeter_DashDisabled;
		}

		protected virtual PhantomTexture GetHeatMeterTexture(){
			return assetMap_Colossal_Graphics.pTexture_HeatMeter;
		}

		protected virtual PhantomRect GetHeatMeterDashLocation(){
			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(3);
		}
		protected virtual PhantomRect GetHeatMeterSeperatedLocation(){
			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(5);
		}
		protected virtual PhantomRect GetHeatMeterFrameSeperatedLocation(){
			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(4);
		}

		/// <summary>
		/// Inits the base game coords.
		/// </summary>
		protected override void InitBaseGameCoords ()
		{
			// Slot 0 holds the winning payline rect and slot 1 the payline message rect, which
			// InitColossalReelSet passes to the reel set as its dashboard message area when the
			// dashboard is in use.
			base.InitBaseGameCoords ();

			pList_HydraBaseCoords [0] = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("WinningPayline"));

			PhantomRect dashRect = HydraReelSlotGame.CONFIG_UsingInGameDashboard ? new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("WinningPaylineMessageDash")) : new PhantomRect(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("WinningPaylineMessageSeperated"));

			pList_HydraBaseCoords [1] = new PhantomRect (dashRect);
		}
		
		/// <summary>
		/// Inits the paychart coords.
		/// </summary>
		protected override void InitPaychartCoords ()
		{
			base.InitPaychartCoords ();
			pList_HydraPaychartCoords [0] = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("HelpPrev"));
			pList_HydraPaychartCoords [1] = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("HelpPlay"));
			pList_HydraPaychartCoords [2] = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("HelpNext"));
			pList_HydraPaychartCoords [3] = new PhantomRect (0.3367187468f, 0.7722222209f, 0.3273437320f, 0.06111111119f);//rect for the screen

		}

		/// <summary>
		/// Inits the paycharts.
		/// </summary>
		public override void InitPaycharts ()
		{
			// Uses pList_HydraPaychartCoords, so InitPaychartCoords must already have run: slot 3
			// is the help interface rect, slots 0 to 2 are the previous, return and next buttons.
			m_pPaychartObject = new HydraPaychart ();
			m_pPaychartObject.SetPayglassDrawRect (GetReelPlateDrawRect());
			m_pPaychartObject.AddElementTexture (assetMap_Colossal_Graphics.pTexture_HelpInterface, pList_HydraPaychartCoords [3], 0, true, 1);
			m_pPaychartObject.ActivateNavigationButton (0, assetMap_Colossal_Graphics.pTexture_HelpInterfaceNavigation_Previous, pList_HydraPaychartCoords[0], pList_HydraPaychartCoords [0].Center (), assetMap_HydraBase.pSample_helpPrevious);
			m_pPaychartObject.ActivateNavigationButton (1, assetMap_Colossal_Graphics.pTexture_HelpInterfaceNavigation_ReturnToGame, pList_HydraPaychartCoords[1], pList_HydraPaychartCoords [1].Center (), assetMap_HydraBase.pSample_helpReturnToGame);
			m_pPaychartObject.ActivateNavigationButton (2, assetMap_Colossal_Graphics.pTexture_HelpInterfaceNavigation_Next, pList_HydraPaychartCoords[2], pList_HydraPaychartCoords [2].Center (), assetMap_HydraBase.pSample_helpNext);
			m_pPaychartObject.SetPaychartOpenSound (assetMap_HydraBase.pSample_help);
		}

		/// <summary>
		/// Inits the payline renderer.
		/// </summary>
		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
			// Replaces whatever payline configuration the base renderer set up with the colossal
			// layout read from the named text asset.
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_100_Colossal"));
		}
			
		/// <summary>
		/// Inits the colossal reel set.
		/// </summary>
		protected virtual void InitColossalReelSet (int iSetID, long betPerLine, HydraSymbol[] symbols, HydraSymbol[] colossalSymbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Builds one reel set: reels below nNumberOfNormalReels get nNumberOfNormalRows rows,
			// the others get nNumberOfColossalRows rows, a colossal symbol height, bounce heights
			// and double spin speed. Set ID 1 starts inactive and hidden until CalibrateFreeSpins
			// swaps it in; any other ID starts active. The finished set is appended to
			// pListReelSets, so sets must be built in ID order for index and ID to agree.
			HydraColossalReelSet pReelSet;
			int i;

			float paylineThickness = 9f;

			pReelSet = new HydraColossalReelSet(true);
			// Landings of this set are routed through the handler for its ID, which in both cases
			// ends in HandleReelLandedEvent.
			pReelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pReelSet.AttachGetColossalReelMultiplierForPayoutDelegate(GetColossalReelMultiplier);

			pReelSet.SetReelSetID(iSetID);
			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.SetBetPerLine(betPerLine);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

			if (HydraReelSlotGame.CONFIG_UsingInGameDashboard)
			{
				pReelSet.SetMessageFont(assetMap_Colossal_Graphics.pFont_MessageFont);
				pReelSet.SetDashboardMessageRect(pList_HydraBaseCoords[1]);
				if(bDrawWithinWidthOnMessageBarFont)
				{
					pReelSet.SetDrawWithinWidthForMessageFont(pList_HydraBaseCoords[1].w);
				}
			}


			//SET SYMBOLS ON REELS
			for (i=0;i<nNumberOfTotalReels;i++)
			{
				HydraSlotReel pReel;

				if(i < nNumberOfNormalReels)
				{
					pReel = new HydraSlotReel(i, symbols, reelProbs[i], nNumberOfNormalRows, GetRectForReel(iSetID,i) ,true);
					pReel.SetMinimumScalePosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(1));
				}
				else
				{
					pReel = new HydraSlotReel(i, symbols, reelProbs[i], nNumberOfColossalRows,GetRectForReel(iSetID,i), true);
					pReel.SetMinimumScalePosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint(1));

					// GetColossalSymbolHeightIndex must return a valid index into colossalSymbols
					// here. Bounce heights are 0.92, 0.38 and 0.15 of that height; for a height of
					// 0.1 they are 0.092, 0.038 and 0.015.
					float symbolHeight = colossalSymbols[GetColossalSymbolHeightIndex()].GetSymbolHeight();
					pReel.fSlotSymbolHeight = symbolHeight;
					pReel.SetBounceHeight(symbolHeight*0.92f, symbolHeight*0.38f, symbolHeight*0.15f);
					pReel.SetStandardReelSpinSpeed(pReel.fStandardReelSpinSpeed * 2);

				}

				pReelSet.Add(pReel);
			}
			// Symbols of this set draw with rt_ControlSprite, which UpdateControlSprite refreshes
			// every frame from the shared scaling sprite.
			pReelSet.SetRenderTransformForSymbols(this.rt_ControlSprite);

			HydraPaylineRenderer pPaylineRenderer = GetPaylineRenderer();
			pPaylineRenderer.SetPaylineThickness(paylineThickness);
			pPaylineRenderer.SetDisplayPayboxes(false);
			pPaylineRenderer.SetHighlighterThickness(paylineThickness);
			pReelSet.AttachPaylineRenderer(pPaylineRenderer);

			//bottom centered vertical
			if(iSetID == 1)
			{
				pReelSet.SetIsActive(false);
				pReelSet.SetIsVisible(false);
				pReelSet.SetDoBroadcastLineInfo(false);
			}
			else
			{
				pReelSet.SetIsActive(true);
				pReelSet.SetIsVisible(true);
				pReelSet.SetDoBroadcastLineInfo(true);
			}

			pReelSet.Init();

			pListReelSets.Add(pReelSet);

		}

		/// <summary>
		/// Gets the index of the colossal symbol height.
		/// </summary>
		/// <returns>The colossal symbol height index.</returns>
		protected virtual int GetColossalSymbolHeightIndex(){
			// Used by InitColossalReelSet as an index into its colossalSymbols array, so a game
			// using that method needs this to return a valid index.
			return -1;
		}

		/// <summary>
		/// Setups the tall symbol.
		/// </summary>
		/// <param name="pSymbol">P symbol.</param>
		/// <param name="iSymbolsSpot">I symbols spot.</param>
		/// <param name="iStartingSymbol">I starting symbol.</param>
		/// <param name="iLastSymbol">I last symbol.</param>
		protected virtual void SetupTallSymbol(HydraSymbol pSymbol, int iSymbolsSpot, int iStartingSymbol, int iLastSymbol)
		{
			// Adds every row from iStartingSymbol to iLastSymbol except the symbol's own spot as a
			// tall-symbol piece, and marks the symbol non-adjustable whenever the range has more
			// than one row. For spot 2 with range 1 to 3, pieces 1 and 3 are added; a range of one
			// row that is the spot itself adds nothing and leaves adjustability unchanged.
			for (int i=iStartingSymbol;i<=iLastSymbol;i++)
			{
				if(i!=iSymbolsSpot)
				{
					pSymbol.AddTallSymbolPiece(i);
				}
				if(i!=iLastSymbol)
				{
					pSymbol.SetIsAdjustable(false);
				}
			}
		}

		/// <summary>
		/// Gets the payline renderer.
		/// </summary>
		/// <returns>The payline renderer.</returns>
		protected virtual HydraPaylineRenderer GetPaylineRenderer()
		{
			// A new renderer is made on each call; InitColossalReelSet sets its thickness and
			// highlighter width and hands it to one reel set.
			return new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable, pControlSprite_ReelScaling);
		}

		/// <summary>
		/// Inits the celebrations.
		/// </summary>
		public override void InitCelebrations ()
		{
			base.InitCelebrations ();
			PhantomRect clipRect = new PhantomRect(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("TotalWinAmount"));
			// Shifts the win meter clip rect up by about 0.0069 of the screen height before it is
			// given to the celebration fonts.
			clipRect.y -= 0.005f + 0.0019444449999999f;//push it up so the delta doesn't pop it down the screen
			pSlotCelebrationManager = new HydraColossalSlotCelebrations(ShowAsCash);
			if (HydraReelSlotGame.CONFIG_UsingInGameDashboard)
				((HydraColossalSlotCelebrations)pSlotCelebrationManager).InitWinFonts (assetMap_Colossal_Graphics.pFont_WinMeterFont, assetMap_Colossal_Graphics.pFont_WinMeterFont, clipRect, clipRect);

			((HydraColossalSlotCelebrations)pSlotCelebrationManager).InitCelebrationCountupFont (assetMap_Colossal_Graphics.pFont_TallyFont, new PhantomRect(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("BonusTallyResult")));
			((HydraColossalSlotCelebrations)pSlotCelebrationManager).SetupAssets (assetMap_Colossal_Graphics, assetMap_Colossal_Sounds, pControlSprite_ReelScaling,HydraReelSlotGame.CONFIG_UsingInGameDashboard);
			// Particle systems are tied to the big, super and mega win thresholds of
			// E_Celebrations.
			pSlotCelebrationManager.AddMainParticleSystem (assetMap_Colossal_Graphics.pParticle_BigWin, (int)E_Celebrations.THRESHOLD_BIG_WIN);
			pSlotCelebrationManager.AddMainParticleSystem (assetMap_Colossal_Graphics.pParticle_SuperBigWin, (int)E_Celebrations.THRESHOLD_SUPER_BIG_WIN);
			pSlotCelebrationManager.AddMainParticleSystem (assetMap_Colossal_Graphics.pParticle_MegaBigWin, (int)E_Celebrations.THRESHOLD_MEGA_BIG_WIN);
			((HydraColossalSlotCelebrations)pSlotCelebrationManager).SetBigWinSounds (assetMap_Colossal_Sounds.pSample_BigWin, assetMap_Colossal_Sounds.pSample_SuperWin, assetMap_Colossal_Sounds.pSample_MegaWin);
			((HydraColossalSlotCelebrations)pSlotCelebrationManager).SetBigWinStingers (assetMap_Colossal_Sounds.pSample_BigWinStinger, assetMap_Colossal_Sounds.pSample_SuperWinStinger, assetMap_Colossal_Sounds.pSample_MegaWinStinger);
			((HydraColossalSlotCelebrations)pSlotCelebrationManager).SetBangups (assetMap_Colossal_Sounds.pSamples_Bangup);
			((HydraColossalSlotCelebrations)pSlotCelebrationManager).SetStingers (assetMap_Colossal_Sounds.pSamples_Stinger);
			((HydraColossalSlotCelebrations)pSlotCelebrationManager).SetFreeSpinMusicFadeInDuration (10f);
		}

		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			// Set 0 maps to the main handler and set 1 to the free-spin handler; both just call
			// HandleReelLandedEvent, but they stay separate so each can be overridden.
			switch (reelSetID)
			{
			case 0:
				this.handler = HandleReelLandedEventForMainNormalSet;
				break;
			case 1:
				this.handler = HandleReelLandedEventForFreeNormalSet;
				break;
			}
			return handler;
		}

		public virtual bool CanPlayReelLanding (int iReelID)
		{
			// A reel plays a bonus landing only if it shows a bonus symbol, is a normal reel or
			// the first colossal reel (iReelID <= nNumberOfNormalReels) or has at least two bonus
			// reels up to it, and no skill stop or insta spins is active. The last reel further
			// needs more than two bonus reels so far. For example, with 5 normal and 10 total
			// reels, reel 9 with bonus symbols on reels 2, 7 and 9 counts 3 and plays.
			if (ReelHasBonusSymbol (iReelID))
			{
				if (iReelID <= nNumberOfNormalReels || GetNumberOfBonusSymbolsSoFar (iReelID) >= 2)
				{
					if (!m_bDoingSkillStop && !bInstaSpinsEnabled)
					{
						if (iReelID == nNumberOfTotalReels - 1 && GetNumberOfBonusSymbolsSoFar (iReelID) > 2 ||
							iReelID < nNumberOfTotalReels - 1)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Runs once per landed reel. It stops any running anticipation, counts reels that will
		/// nudge, plays a bonus landing, may start anticipation on the next reel, and otherwise
		/// stops the next reel itself. This forms a chain: each landing triggers the stop of the
		/// following reel, and an anticipating reel is stopped later by the anticipation methods
		/// instead.
		/// </summary>
		public override void HandleReelLandedEvent (int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent (iSetID, iReelID);

			float fReelStopTime = fBaseReelStopTime;
			float fTime = PhantomUtil.PhantomGetTimeMS ();

			// A landing always ends the previous anticipation; sound and fade only run when insta
			// spins is off.
			if (m_bDoingAnticipation)
			{
				m_bDoingAnticipation = false;
				if (!bInstaSpinsEnabled)
				{
					StopAnticipationSample (iReelID);
					FadeOutAnticipations (fTime);
				}
			}

			if (ShouldReelNudge (iReelID))
			{
				iNumberOfReelsThatWillBeNudged++;
			}

			if (CanPlayReelLanding(iReelID))
			{
				PlayBonusLanding (iReelID, fTime);
			}

			// With two or more bonus reels so far, anticipation is started on a fixed reel list:
			// after reel 3 the next reel gets the normal-reel effect, after reels 4, 6 or 8 the
			// next reel gets the colossal effect. The anticipation methods call StopReel
			// themselves with GetAnticipationStopDelay, which is why the plain stop below is
			// skipped.
			if (GetNumberOfBonusSymbolsSoFar (iReelID) >= 2 && !m_bDoingSkillStop)
			{
				if (iReelID == 3)
				{
					PlayAnticipationSample (iReelID);
					m_bDoingAnticipation = true;
					if (!bInstaSpinsEnabled)
					{
						DoNormalReelAnticipationOnReel (iReelID + 1);
					}
				}
				else if (iReelID == 4 || iReelID == 6 || iReelID == 8)
				{
					PlayAnticipationSample (iReelID);
					m_bDoingAnticipation = true;
					if (!bInstaSpinsEnabled)
					{
						DoColossalReelAnticipationOnReel (iReelID + 1);
					}
				}
			} 
			else if (ShouldGameAnticipateFullReelWilds () &&
					GetNumberOfFullReelWildsSoFar (iReelID) >= 2 &&
					iReelID < nNumberOfNormalReels - 1) 
			{
				m_bDoingAnticipation = true;
				if (!bInstaSpinsEnabled)
				{
					PlayAnticipationSample (iReelID + 1 );
					DoNormalReelAnticipationOnReel (iReelID + 1 );
				}
			}

			// Stops the next reel unless anticipation will stop it; the last reel has no
			// successor. After the last normal reel, the first colossal reel may wait the extra
			// GetDelayBeforeColossalReelsStop when more than one reel will nudge.
			if (!m_bDoingAnticipation && iReelID < nNumberOfTotalReels - 1)
			{
				if(iReelID == nNumberOfNormalReels-1 && GetDelayBeforeColossalReelsStop()>0 && ShouldReelsDelayBeforeStoppingColossal() == true)
				{
					pListReelSets[iSetID].StopReel(iReelID+1, fReelStopTime + GetDelayBeforeColossalReelsStop());

				}else{
					pListReelSets[iSetID].StopReel(iReelID+1, fReelStopTime);

				}
			}

			if (iReelID < nNumberOfNormalReels)
			{
				if (!bInstaSpinsEnabled)
				{
					PlayNormalReelLandingSample ();
				}
			}
			else
			{
				if (!bInstaSpinsEnabled)
				{
					PlayColossalReelLandingSample ();
				}
			}
		}
			
		/// <summary>
		/// True once more than one landed reel is expected to nudge; iNumberOfReelsThatWillBeNudged
		/// is reset per spin.
		/// </summary>
		protected virtual bool ShouldReelsDelayBeforeStoppingColossal(){
			bool shouldDelayReelSTop = false;

			if(iNumberOfReelsThatWillBeNudged > 1){
				shouldDelayReelSTop = true;
			}

			return shouldDelayReelSTop;
		}
		/// <summary>
		/// Returning 0 disables the extra colossal delay, since HandleReelLandedEvent needs a value
		/// above 0 as well as ShouldReelsDelayBeforeStoppingColossal.
		/// </summary>
		protected virtual float GetDelayBeforeColossalReelsStop(){
			return 0;
		}

		protected virtual void PlayBonusLanding (int iReelID, float fTime)
		{
			//do nothing
		}
			
		protected virtual void PlayNormalReelLandingSample ()
		{
			assetMap_HydraBase.pSample_reelstop.Play ();
		}

		protected virtual void PlayColossalReelLandingSample ()
		{
			assetMap_Colossal_Sounds.pSample_GroupReelStop.Play ();
		}

		protected virtual bool ShouldGameAnticipateFullReelWilds ()
		{
			return false;
		}

		protected virtual void HandleReelLandedEventForMainNormalSet (int iSetID, int iReelID)
		{
			HandleReelLandedEvent (iSetID, iReelID);
		}

		protected virtual void HandleReelLandedEventForFreeNormalSet (int iSetID, int iReelID)
		{
			HandleReelLandedEvent (iSetID, iReelID);
		}

		/// <summary>
		/// Fades only anticipation sprites that are visible, from their current level to 0 over 150
		/// ms, or instantly during a skill stop. Clearing the queues first stops a fade-in still in
		/// progress from overriding the fade-out.
		/// </summary>
		protected virtual void FadeOutAnticipations (float fTime)
		{
			float dur = (m_bDoingSkillStop ? 0 : 150);

			pSprite_NormalReel_Anticipation.ClearActionsQueue ();
			pSprite_ColossalReel_Anticipation.ClearActionsQueue ();

			if (pSprite_NormalReel_Anticipation.GetFadeLevel () > 0f)
			{
				pSprite_NormalReel_Anticipation.QueueFade (fTime, pSprite_NormalReel_Anticipation.GetFadeLevel (), 0f, dur);
			}

			if (pSprite_ColossalReel_Anticipation.GetFadeLevel () > 0f)
			{
				pSprite_ColossalReel_Anticipation.QueueFade (fTime, pSprite_ColossalReel_Anticipation.GetFadeLevel (), 0f, dur);
			}
		}

		protected virtual void DoNormalReelAnticipationOnReel (int iReelIDToAnticipate)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			int iReelSetID = GetAppropriateReelSet();

			pSprite_NormalReel_Anticipation.ClearActionsQueue ();

			// Places the effect at the middle row (rows divided by 2, so row 2 for 4 rows) and
			// moves it down half a normal symbol height, centering it between that row and the
			// next. The reel is then told to stop after the anticipation delay, 2000 by default.
			PhantomPoint anticipationPos = GetSymbolMidPosition (iReelSetID, iReelIDToAnticipate, nNumberOfNormalRows / 2);
			anticipationPos.y += assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect("MainSymbol_107x70").h / 2;


			pSprite_NormalReel_Anticipation.SetMidPosition (anticipationPos);

			pSprite_NormalReel_Anticipation.QueueFade (fTime, 0f, 1f, 100f);
			pSprite_NormalReel_Anticipation.QueueStartAnimation (fTime);

			pListReelSets [iReelSetID].StopReel (iReelIDToAnticipate, GetAnticipationStopDelay ());
		}

		protected virtual void DoColossalReelAnticipationOnReel (int iReelIDToAnticipate)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			int iReelSetID = GetAppropriateReelSet();

			// Uses the colossal middle row and a third of a colossal symbol height as the vertical
			// offset, and, unlike the normal version, does not clear the sprite's action queue
			// first.
			PhantomPoint anticipationPos = GetSymbolMidPosition (iReelSetID, iReelIDToAnticipate, nNumberOfColossalRows / 2);
			anticipationPos.y += (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect("ColossalSymbol_72x47").h / 3);

			pSprite_ColossalReel_Anticipation.SetMidPosition (anticipationPos);

			pSprite_ColossalReel_Anticipation.QueueFade (fTime, 0f, 1f, 100f);
			pSprite_ColossalReel_Anticipation.QueueStartAnimation (fTime);

			pListReelSets [iReelSetID].StopReel (iReelIDToAnticipate, GetAnticipationStopDelay ());
		}

		protected virtual void PlayAnticipationSample (int iReelID)
		{
			assetMap_Colossal_Sounds.pSample_Anticipation.Play ();
		}

		protected virtual void StopAnticipationSample (int iReelID)
		{
			assetMap_Colossal_Sounds.pSample_Anticipation.Stop ();
		}

		protected virtual float GetAnticipationStopDelay ()
		{
			return 2000f;
		}

		/// <summary>
		/// Clears everything a spin leaves behind: heat meter fill, numeric line sorting,
		/// celebration level, nudge and bonus counters, flags, temporary win splits and the four
		/// per-reel flag arrays. Only the bonus sprite lists of the current mode are cleared, so
		/// the main-game lists survive into free spins and the other way round; celebrations are
		/// re-enabled only for base-game spins.
		/// </summary>
		protected override void ResetSpinBasedVariables ()
		{
			base.ResetSpinBasedVariables ();
			pRect_HeatMeterClipRect.w = 0f;

			((HydraColossalReelSet)pListReelSets [GetAppropriateReelSet ()]).SetSortLinesNumerically (true);

			if (pSlotCelebrationManager is HydraColossalSlotCelebrations)
			{
				((HydraColossalSlotCelebrations)pSlotCelebrationManager).ResetCelebrationLevel ();
			}

			iNumberOfReelsThatWillBeNudged = 0;

			iNumberOfBonusSymbolsBeforeTransfer = 0;

			bDoingHeatMeterCountup = false;
			bShowingScatterOrFSPayline = false;

			previousWinningLine = 0;

			lTempMainSetWinnings = 0;
			lTempColossalSetWinnings = 0;

			if (IsDoingFreeSpins)
			{
				bHasRetriggered = false;
				pList_BonusHighlighterSprites_Free.Clear ();
				pList_BonusSymbols_Free.Clear ();
				pList_BonusSymbolPositions_Free.Clear ();
				pList_BonusSymbolHighlighters_Positions_Free.Clear ();
			} 
			else
			{
				pList_BonusSymbols_Main.Clear();
				pList_BonusHighlighterSprites_Main.Clear();
				pList_BonusSymbolPositions_Main.Clear();
				pList_BonusSymbolHighlighters_Positions_Main.Clear();

				pSlotCelebrationManager.SetShowCelebrations (true);
			}

			for(int i = 0; i < bReelHasBeenCheckedForTransfer.Length; i++){
				bReelHasBeenCheckedForTransfer [i] = false;
			}

			for(int i = 0; i < bReelIsQueuedToTurnToTransferedSymbol.Length; i++){
				bReelIsQueuedToTurnToTransferedSymbol [i] = false;
			}

			for(int i = 0; i < bReelIsQueuedToNudge.Length; i++){
				bReelIsQueuedToNudge [i] = false;
			}
			for(int i = 0; i < bReelHasBeenCheckedForNudge.Length; i++){
				bReelHasBeenCheckedForNudge [i] = false;
			}

		}

		/// <summary>
		/// Anticipation may still be flagged when a spin ends without another landing to clear it.
		/// </summary>
		protected override void PostSpinCleanup ()
		{
			base.PostSpinCleanup ();
			if (m_bDoingAnticipation)
			{
				m_bDoingAnticipation = false;
			}
		}

		/// <summary>
		/// Free spins always use reel set 1 and the base game set 0, matching the IDs given in
		/// InitColossalReelSet.
		/// </summary>
		protected virtual int GetAppropriateReelSet ()
		{
			if (IsDoingFreeSpins)
			{
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// Three or more bonus reels, counted over all reels plus those hidden by transfers,
		/// trigger either a retrigger during free spins or the transition and free spins bonus in
		/// the base game. Example: bonus symbols visible on 2 reels plus 1 covered by a transfer
		/// gives 3 and triggers. The payline and heat-meter countup is queued after either case,
		/// and is itself skipped with insta spins.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue (theQueue);

			//iNumberOfBonusSymbolsBeforeTransfer is for handling stops that occur before the last reel
			if (GetNumberOfBonusSymbolsSoFar (nNumberOfTotalReels - 1) + iNumberOfBonusSymbolsBeforeTransfer >= 3)
			{
				if (IsDoingFreeSpins)
				{
					AddRetriggerBonusToQueue (theQueue);
					bHasRetriggered = true;
				}
				else
				{
					AddTransInBonusToQueue (theQueue);
					AddFreeSpinsBonusToQueue (theQueue);
				}
			}

			AddPaylineAndHeatMeterCountupBonusToQueue (theQueue);
		}

		protected override void AddPostPayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue (theQueue);

			// The tally and exit transition are queued only on the spin that uses the last free
			// spin and did not retrigger.
			if (IsDoingFreeSpins && !bHasRetriggered && m_iNumberOfFreeSpins == 0 )
			{
				AddTallyBonusToQueue (theQueue);
				AddTransOutBonusToQueue (theQueue);
			}
		}

		/// <summary>
		/// Counts reels 0 through iReelID inclusive that show at least one bonus symbol, so several
		/// bonus symbols on one reel count once.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsSoFar (int iReelID)
		{
			int iCount = 0;
			int i;

			for (i = 0; i <= iReelID; i++)
			{
				if (ReelHasBonusSymbol (i))
				{
					iCount++;
				}
			}

			return iCount;
		}

		protected virtual int GetNumberOfFullReelWildsSoFar (int iReelID)
		{
			int i;
			int iReturn = 0;

			for (i = 0; i <= iReelID; i++)
			{
				if (ReelIsFullWilds (i))
				{
					iReturn++;
				}
			}

			return iReturn;
		}

		/// <summary>
		/// True only when every visible normal row of the reel, rows 1 to nNumberOfNormalRows, is
		/// wild; colossal reels are checked over the same row count.
		/// </summary>
		protected virtual bool ReelIsFullWilds (int iReelID)
		{
			int i;
			int iWildCount = 0;
			bool isFullWildReel = false;

			for (i = 1; i <= nNumberOfNormalRows; i++)
			{
				if (pListReelSets [GetAppropriateReelSet ()].GetHydraSymbolImage (iReelID, i).SymbolIsWild ())
				{
					iWildCount++;
				}
			}

			if (iWildCount == nNumberOfNormalRows)
			{
				isFullWildReel = true;
			}

			return isFullWildReel;
		}

		/// <returns>The time to show triggered for bonus.</returns>
		/// <param name="iBonusID">I bonus I.</param>
		protected virtual float GetTimeToShowTriggeredForBonus (int iBonusID)
		{
			float triggeredDuration = 0;
			switch (iBonusID) {
				case (int)BonusUniqueIds.TRANS_IN : 
					triggeredDuration =  2000; 
					break;									
				case (int)BonusUniqueIds.CLICK_TO_CONTINUE:
					triggeredDuration = 5f; 
					break;
				case (int)BonusUniqueIds.TRIGGERED:
					triggeredDuration = 5f; 
					break;
				case (int)BonusUniqueIds.RETRIGGER:
					triggeredDuration = 5f; 
					break;
				case (int)BonusUniqueIds.TALLY:
					triggeredDuration = 5f; 
					break;
				case (int)BonusUniqueIds.TRANS_OUT:
					triggeredDuration = 5f; 
					break;
				case (int)BonusUniqueIds.PAYLINE_AND_HEATMETER_COUNTUP:
					triggeredDuration =  5f; //skipped
					break;
				default:
					triggeredDuration = (bInstaSpinsEnabled) ? 5f : 2000f;//skip
					break;
					
			}
			return (bInstaSpinsEnabled) ? 5f : triggeredDuration;
		}

		/// <summary>
		/// Gets the time to beging transitioning from triggered.
		/// </summary>
		/// <returns>The time to transition out of for bonus.</returns>
		/// <param name="iBonusID">I bonus I.</param>
		protected virtual float GetTimeToTransitionOutOfForBonus (int iBonusID)
		{
			return 5f;
		}

		protected virtual int GetNumberOfFreeSpinsAwarded()
		{
			return 3;
		}
		protected virtual int GetNumberOfRetriggerSpinsAwarded()
		{
			return 2;
		}

		/// <summary>
		/// Each Add...BonusToQueue method fills a BonusInformation with an ID, display flags and
		/// timings from the two timing getters, then queues it. Only AddFreeSpinsBonusToQueue uses
		/// a payout task queue and attaches a real winning line.
		/// </summary>
		protected virtual void AddTransInBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation ();

			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BonusUniqueIds.TRANS_IN;

			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (pBonusInfo.iUniqueID);

			pBonusInfo.m_bUsePayoutTaskQueue = false;

			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue (pBonusInfo, theQueue);
		}

		protected virtual void AddFreeSpinsBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation ();

			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			pBonusInfo.iUniqueID = (int)BonusUniqueIds.TRIGGERED;

			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (pBonusInfo.iUniqueID);

			pBonusInfo.m_bUsePayoutTaskQueue = true;
			pBonusInfo.iFreeSpinCount = GetNumberOfFreeSpinsAwarded ();

			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			pBonusInfo.line.iReelSet = (int)ReelSetTypes.MAIN;

			// The click-to-continue step goes into the free spins entry's own task queue, so it
			// runs inside that bonus rather than as a separate top-level entry.
			if (!bInstaSpinsEnabled && bDoTouchToStart)
			{
				AddClickToContinueBonusToFreeSpinsQueue (pBonusInfo.m_TaskQueue);
			}

			// Must run after bNeedsToShowPaylineInfo is set above, since SetWinningLinesForBonus
			// reads it to decide whether to add the line to the reel set.
			SetWinningLinesForBonus (pBonusInfo, GetAppropriateReelSet ());

			AddBonusToQueue (pBonusInfo, theQueue);
		}

		protected virtual void AddClickToContinueBonusToFreeSpinsQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation ();

			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BonusUniqueIds.CLICK_TO_CONTINUE;

			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (pBonusInfo.iUniqueID);

			pBonusInfo.m_bUsePayoutTaskQueue = false;

			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue (pBonusInfo, theQueue);
		}

		protected virtual void AddRetriggerBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation ();

			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BonusUniqueIds.RETRIGGER;

			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (pBonusInfo.iUniqueID);

			pBonusInfo.m_bUsePayoutTaskQueue = false;

			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue (pBonusInfo, theQueue);
		}

		protected virtual void AddTallyBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation ();

			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BonusUniqueIds.TALLY;

			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (pBonusInfo.iUniqueID);

			pBonusInfo.m_bUsePayoutTaskQueue = false;

			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue (pBonusInfo, theQueue);
		}

		protected virtual void AddTransOutBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation ();

			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BonusUniqueIds.TRANS_OUT;

			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (pBonusInfo.iUniqueID);

			pBonusInfo.m_bUsePayoutTaskQueue = false;

			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue (pBonusInfo, theQueue);

		}

		protected virtual void AddPaylineAndHeatMeterCountupBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation ();

			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BonusUniqueIds.PAYLINE_AND_HEATMETER_COUNTUP;

			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (pBonusInfo.iUniqueID);

			pBonusInfo.m_bUsePayoutTaskQueue = false;

			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			// With insta spins nothing is queued, so no countup runs and AwardRemainingCredits
			// takes its normal path.
			if (!bInstaSpinsEnabled)
			{
				AddBonusToQueue (pBonusInfo, theQueue);
			}

		}

		/// <summary>
		/// Scans every visible row (1 to the reel's visible count) of every reel in the set and
		/// builds one specific-symbols line holding each bonus symbol position. The winning symbol
		/// ends up as the last bonus symbol found, and the count equals the number of bonus
		/// symbols, not bonus reels. The line replaces pBonusInfo.line in every case but is added
		/// to the reel set only when the bonus shows payline info.
		/// </summary>
		protected virtual void SetWinningLinesForBonus (BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol>pBonusSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pCurrentSlotSymbol = null;
			int iSetID = iSetIDToQuery;

			int i, j;

			WinningLineInfo pWinningLine = new WinningLineInfo ();


			pWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			for (i = 0; i < pListReelSets [iSetID].GetNumberOfReels (); i++)
			{
				for (j = 1; j < pListReelSets [iSetID].GetNumberOfVisibleRowsForReel (i) + 1; j++)
				{
					pCurrentSlotSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage (i, j);

					if (pCurrentSlotSymbol.IsBonusSymbol ())
					{
						pWinningLine.AddSymbolOfInterest (i, j);
						pWinningLine.SetWinningHydraSymbol (pCurrentSlotSymbol);
						pBonusSymbols.Add (pCurrentSlotSymbol);
					}
				}
			}


			pWinningLine.winningSymbolCount = pBonusSymbols.Size ();

			pWinningLine.SetSymbolsInPayline (pBonusSymbols);

			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pListReelSets.At(iSetID).AddWinningLine (pWinningLine);
			}

			pBonusInfo.line = pWinningLine;

		}

		protected virtual void PlayBonusTallySound()
		{
			assetMap_Colossal_Sounds.pSample_BonusTallyScreen.Play ();
		}

		public override void InitBonusTriggered ()
		{
			// Runs once when a queued bonus starts showing its triggered state; the switch picks
			// per-ID setup.
			base.InitBonusTriggered ();

			switch(GetCurrentBonusID())
			{
				case (int)BonusUniqueIds.TRANS_IN : 
					pSlotCelebrationManager.SetShowCelebrations (bPlayCelebrationsDuringFreeSpins);
					if (GetTriggeredBellSample () != null)
					{
						GetTriggeredBellSample ().Play ();
					}

					break;									
				case (int)BonusUniqueIds.CLICK_TO_CONTINUE:
					break;
				//if Retrigger, the number of spins awarded is increased here
				case (int)BonusUniqueIds.RETRIGGER:
					// A retrigger adds GetNumberOfRetriggerSpinsAwarded spins (2 by default) to
					// the current count; with 3 left it becomes 5.
					SetNumberOfFreeSpins(m_iNumberOfFreeSpins + GetNumberOfRetriggerSpinsAwarded());
					
					if (GetTriggeredBellSample () != null)
					{
						GetTriggeredBellSample ().Play ();
					}
					
					break;
				case (int)BonusUniqueIds.TRANS_OUT:
					pSlotCelebrationManager.SetShowCelebrations (bPlayCelebrationsDuringFreeSpins);
					break;

				case (int)BonusUniqueIds.PAYLINE_AND_HEATMETER_COUNTUP:
					break;
                case (int)BonusUniqueIds.TALLY:
					
					break;
					
					
					
			}
		}
			
		/// <summary>
		/// Starts the main part of each bonus. The payline countup only runs when the active set
		/// reports dummy paylines for the current bet; otherwise it ends at once through
		/// CheckPayoutStatus.
		/// </summary>
		public override void InitBonus ()
		{
			base.InitBonus ();
			float fTime = PhantomUtil.PhantomGetTimeMS ();

			switch (GetCurrentBonusID())
			{
				case (int)BonusUniqueIds.TRANS_IN : 
					break;									
				case (int)BonusUniqueIds.CLICK_TO_CONTINUE:
					if (!bInstaSpinsEnabled)
					{
						InitClickToContinueBonus (fTime);
					}
					break;
				case (int)BonusUniqueIds.RETRIGGER:
					if (!bInstaSpinsEnabled)
					{
						// The dummy timer holds the retrigger bonus open; UpdateRetriggerBonus
						// waits for it to finish before fading out and moving on.
						float fDuration = InitRetriggerBonusAndReturnDuration (fTime);
						pSprite_DummyTimer.QueueDummyAction (fDuration, 1f);
					}
					break;
				case (int)BonusUniqueIds.TRANS_OUT:
					break;

                case (int)BonusUniqueIds.TALLY:
					PlayBonusTallySound ();
					break;
				case (int)BonusUniqueIds.PAYLINE_AND_HEATMETER_COUNTUP:
					if (pListReelSets [GetAppropriateReelSet ()].GetDummyPaylines (GetTotalBetAmount (true), m_iBetPerLine, IsDoingFreeSpins).Size () > 0)
					{
						pSprite_HeatMeterTimer.ClearActionsQueue ();
						pSprite_HeatMeterTimer.SetFadeLevel (0f);
						bDoingHeatMeterCountup = true;

						// The countup length scales with the share of paylines that won: with 11
						// dummy lines and 100 paylines, percentCycleTime is 10 / 100 = 0.1, so the
						// timer's fade from 0 to 1 takes 825 ms of the 8250 ms full cycle.
						// UpdateBonus turns that fade level into a line index.
						pList_CurrentWinningLines = pListReelSets [GetAppropriateReelSet ()].GetDummyPaylines (GetTotalBetAmount (true), m_iBetPerLine, IsDoingFreeSpins);
						iCurrentWinningLine = 0;
						float duration = 8250f;
                        float percentCycleTime = ((float)pList_CurrentWinningLines.Size() - 1f) / ((float)m_iNumberOfPaylines);
                        float adjustedDuration = percentCycleTime * duration;


						pSprite_HeatMeterTimer.QueueFade (fTime, 0f, 1f, adjustedDuration);

						PlayHeatMeterSample ();
					
					}
					else 
					{
						CheckPayoutStatus ();
					}
					break;

			}


		}

		/// <summary>
		/// Fades in the retrigger screen and the spin count over 250 ms and returns the given time
		/// plus 2000, which InitBonus passes to the dummy timer.
		/// </summary>
		protected virtual float InitRetriggerBonusAndReturnDuration(float fTime)
		{
			pSprite_RetriggerScreen.QueueFade (fTime, 0f, 1f, 250f);
			pSprite_RetriggerFont.QueueFade (fTime, 0f, 1f, 250f);
			pSprite_RetriggerFont.QueueChangeText (fTime, GetNumberOfRetriggerSpinsAwarded ().ToString ());
			fTime += 2000f;

			return fTime;
		}

		protected virtual void InitClickToContinueBonus(float fTime)
		{
			pSprite_TouchToStart.QueueFade (fTime, 0f, 1f, 250f);
			pSprite_TouchToStart.QueueStartAnimation (fTime);
			pSprite_BlackOverlay.QueueFade (fTime, 0f, 0.4f, 250f);
			// Shows the current free spin count; by this point AddFreeSpinsBonusToQueue has queued
			// the free spins, and the number is read at display time.
			pSprite_FreeSpinsWonFont.SetText (m_iNumberOfFreeSpins.ToString ());
			pSprite_FreeSpinsWonFont.QueueFade (fTime, 0f, 1f, 250f);
			pSprite_FreeSpinsWonText.QueueFade (fTime, 0f, 1f, 250f);
		}

		public override void UpdateBonus ()
		{
			base.UpdateBonus ();

			float fTime = PhantomUtil.PhantomGetTimeMS ();

			switch (GetCurrentBonusID ())
			{
				case (int)BonusUniqueIds.TRANS_IN:
					break;
				case (int)BonusUniqueIds.CLICK_TO_CONTINUE:
					// Continues on a mouse release once the dummy timer has no pending actions, or
					// at once with insta spins. This branch only fades the overlay sprites out
					// over 100 ms; it does not itself advance the bonus queue.
					if (pSprite_DummyTimer.ActionsComplete () && PhantomUtil.IsMouseButtonUp () || bInstaSpinsEnabled)
					{
						pSprite_TouchToStart.ClearActionsQueue ();
						pSprite_BlackOverlay.ClearActionsQueue ();
						pSprite_FreeSpinsWonFont.ClearActionsQueue ();
						pSprite_FreeSpinsWonText.ClearActionsQueue ();

						if (!bInstaSpinsEnabled)
						{
							pSprite_TouchToStart.QueueFade (fTime, 1f, 0f, 100f);
							pSprite_BlackOverlay.QueueFade (fTime, 0.5f, 0f, 100f);
							pSprite_FreeSpinsWonFont.QueueFade (fTime, 1f, 0f, 100f);
							pSprite_FreeSpinsWonText.QueueFade (fTime, 1f, 0f, 100f);
						}
					}
					break;
				case (int)BonusUniqueIds.RETRIGGER:
					UpdateRetriggerBonus (fTime);
					break;
				case (int)BonusUniqueIds.TRANS_OUT:
					UpdateBonusTransOut ();
					break;

				case (int)BonusUniqueIds.TALLY:
					break;
				case (int)BonusUniqueIds.PAYLINE_AND_HEATMETER_COUNTUP:
					
					// The heat-meter timer's fade level, running 0 to 1 over the duration set in
					// InitBonus, is the progress clock for the countup.
					pSprite_HeatMeterTimer.Update();

					// A mouse release skips to the end: the meter is widened by 1/100 of the full
					// width for each line not yet reached and the payout check continues. With 11
					// lines and index 4, 7 steps are added.
					if(PhantomUtil.IsMouseButtonUp()){
						PlayHeatMeterEndSample ();

						int cyclesNeededToCompleteGauge = pList_CurrentWinningLines.Size() - iCurrentWinningLine;
						float widthNeededToCompleteGauge = (pRect_HeatMeterClipRect_Full.w / 100) * cyclesNeededToCompleteGauge;

						pRect_HeatMeterClipRect = new PhantomRect(pRect_HeatMeterClipRect.x,pRect_HeatMeterClipRect.y, pRect_HeatMeterClipRect.w+widthNeededToCompleteGauge, pRect_HeatMeterClipRect.h);
						((HydraColossalReelSet)pListReelSets [GetAppropriateReelSet ()]).SetSortLinesNumerically (bSortWinningLinesNumerically);
						CheckPayoutStatus ();
						
					}else{
						// Maps the timer's fade level to a line index and widens the meter by one
						// payline's share of the full width per line passed. Example: 11 lines,
						// fade 0.55 gives index (int)(0.55 * 10) = 5; moving from 3 to 5 adds 2 *
						// full width / m_iNumberOfPaylines. Lines whose payline index is a
						// multiple of 4 draw at thickness 9, others at 4.5.
						float widthPerLine = pRect_HeatMeterClipRect_Full.w / m_iNumberOfPaylines;
						float fadeLevel = pSprite_HeatMeterTimer.GetFadeLevel();

						if(iCurrentWinningLine+1 < pList_CurrentWinningLines.Size()){
							previousWinningLine = iCurrentWinningLine;
							iCurrentWinningLine = (int)(fadeLevel * (pList_CurrentWinningLines.Size()-1));
							widthPerLine = widthPerLine * (iCurrentWinningLine - previousWinningLine);
							pRect_HeatMeterClipRect = new PhantomRect(pRect_HeatMeterClipRect.x,pRect_HeatMeterClipRect.y,pRect_HeatMeterClipRect.w+widthPerLine, pRect_HeatMeterClipRect.h);


							if(pList_CurrentWinningLines[iCurrentWinningLine].paylineIndex%4 == 0){
								((HydraColossalReelSet)pListReelSets [GetAppropriateReelSet ()]).SetPaylineThickness (9f);
							}else{
								((HydraColossalReelSet)pListReelSets [GetAppropriateReelSet ()]).SetPaylineThickness (4.5f);

							}
							pListReelSets[GetAppropriateReelSet()].CreatePayline(pList_CurrentWinningLines[iCurrentWinningLine]);
						}else{
							// The last line has been reached: the countup flag is cleared, numeric
							// sorting restored and payout checking resumes.
							bDoingHeatMeterCountup = false;
							((HydraColossalReelSet)pListReelSets [GetAppropriateReelSet ()]).SetSortLinesNumerically (bSortWinningLinesNumerically);
							PlayHeatMeterEndSample ();
							CheckPayoutStatus ();
						}
					}


					break;

			}
		}
		/// <summary>
		/// Waits for the dummy timer queued in InitBonus, fades the retrigger graphics out over 250
		/// ms unless insta spins are on, then lets the payout check continue.
		/// </summary>
		protected virtual void UpdateRetriggerBonus(float fTime)
		{
			if (pSprite_DummyTimer.ActionsComplete ())
			{
				if (!bInstaSpinsEnabled)
				{
					pSprite_RetriggerScreen.QueueFade (fTime, 1f, 0f, 250f);
					pSprite_RetriggerFont.QueueFade (fTime, 1f, 0f, 250f);
				}
				CheckPayoutStatus ();
			}
		}
		/// <summary>
		/// Empties the heat meter and switches back to the base reel set once the dummy timer is
		/// idle.
		/// </summary>
		protected virtual void UpdateBonusTransOut()
		{
			if (pSprite_DummyTimer.ActionsComplete ())
			{
				pRect_HeatMeterClipRect.w = 0f;
				CalibrateNormalSpins ();
				CheckPayoutStatus ();
			}
		}
		protected virtual void PlayHeatMeterSample()
		{
			assetMap_Colossal_Sounds.pSample_Heatshield.Play ();
		}
		protected virtual void PlayHeatMeterEndSample()
		{
			assetMap_Colossal_Sounds.pSample_Heatshield.Stop ();
		}
		protected override float GetTransitionOutOfFreeSpinsFadeDuration ()
		{

			return 5f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration ()
		{
			return 5f;
		}

		public override void TransitionOutOfFreeSpins ()
		{
			base.TransitionOutOfFreeSpins ();
			if (pSlotCelebrationManager is HydraColossalSlotCelebrations)
			{
				((HydraColossalSlotCelebrations)pSlotCelebrationManager).EnableFireworks (true);
			}

		}

		/// <summary>
		/// Advances the shown winning line when the cycle interval has passed or all lines were
		/// already shown. The interval doubles when the current line has payline index -1 and is
		/// not the last one; with the 250 ms base it becomes 500.
		/// </summary>
		public override void UpdatePaylineLayer ()
		{
			if (bInstaSpinsEnabled)
				return;

			float fTimeBetweenPaylines = m_fPaylineCycleRate;

			PhantomArrayList<WinningLineInfo> pListOfWinningLines = pListReelSets [GetAppropriateReelSet ()].GetCurrentWinningLines ();

			if (m_eGameState == GameStates.SHOWING_PAYOUTS)
			{
				//delayed for show any win
				if (m_iCurrentWinningLineIndex >= 0 && pListOfWinningLines.Size () > 0 && m_iCurrentWinningLineIndex + 1 < pListOfWinningLines.Size () &&
				    pListOfWinningLines [m_iCurrentWinningLineIndex].paylineIndex == -1)
				{
					fTimeBetweenPaylines *= 2;
				}

				if (( PhantomUtil.PhantomGetTimeMS () - m_fPaylineChangedTimer > fTimeBetweenPaylines) || HasShownAllWinningPaylines () || bInstaSpinsEnabled)
				{
					AdvanceWinningLines ();
					m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS ();
				}
			}
		}

		public override void UpdateGame ()
		{
			base.UpdateGame ();
			UpdateControlSprite ();
		}
		/// <summary>
		/// Copies the scaling sprite's scales into rt_ControlSprite, then rescales frames, bonus
		/// sprites and highlighters and places them by interpolating each stored position toward
		/// (0.5, 0.435) by the current scale. Positions come from the paired position lists, so
		/// each sprite list and its position list must stay the same length.
		/// </summary>
		public virtual void UpdateControlSprite(){
			if(pControlSprite_ReelScaling != null){
				pControlSprite_ReelScaling.Update();
				rt_ControlSprite.xScale = pControlSprite_ReelScaling.GetXScale();
				rt_ControlSprite.yScale = pControlSprite_ReelScaling.GetYScale();
				rt_ControlSprite.globalScale = pControlSprite_ReelScaling.GetScale();
			}
			pSprite_NormalReelFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
			pSprite_NormalReelFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
			pSprite_NormalReelFrame.SetScale(pControlSprite_ReelScaling.GetScale());
			int i;
			pSprite_NormalReelFrame.SetMidPosition(assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect("MainReels").Center());

			pSprite_ColossalReelFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
			pSprite_ColossalReelFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
			pSprite_ColossalReelFrame.SetScale(pControlSprite_ReelScaling.GetScale());


			pSprite_NormalReelFrame.Update();
			pSprite_ColossalReelFrame.Update();

			if(pList_BonusSymbols_Main.Size() > 0)
			{
				for(i=0;i<pList_BonusSymbols_Main.Size();i++){
					pList_BonusSymbols_Main[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
					pList_BonusSymbols_Main[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
					pList_BonusSymbols_Main[i].SetScale(pControlSprite_ReelScaling.GetScale());
					pList_BonusSymbols_Main[i].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pList_BonusSymbolPositions_Main[i],new PhantomPoint(0.5f,0.435f),pControlSprite_ReelScaling.GetScale()));
				}
			}
			if(pList_BonusSymbols_Free.Size() > 0)
			{
				for(i=0;i<pList_BonusSymbols_Free.Size();i++){
					pList_BonusSymbols_Free[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
					pList_BonusSymbols_Free[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
					pList_BonusSymbols_Free[i].SetScale(pControlSprite_ReelScaling.GetScale());
					pList_BonusSymbols_Free[i].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pList_BonusSymbolPositions_Free[i],new PhantomPoint(0.5f,0.435f),pControlSprite_ReelScaling.GetScale()));
				}
			}
			if(pList_BonusHighlighterSprites_Main.Size() > 0){
				for(i=0;i<pList_BonusHighlighterSprites_Main.Size();i++){
					pList_BonusHighlighterSprites_Main[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
					pList_BonusHighlighterSprites_Main[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
					pList_BonusHighlighterSprites_Main[i].SetScale(pControlSprite_ReelScaling.GetScale());
					pList_BonusHighlighterSprites_Main[i].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pList_BonusSymbolHighlighters_Positions_Main[i],new PhantomPoint(0.5f,0.435f),pControlSprite_ReelScaling.GetScale()));

				}
			}
			if(pList_BonusHighlighterSprites_Free.Size() > 0){
				for(i=0;i<pList_BonusHighlighterSprites_Free.Size();i++){
					pList_BonusHighlighterSprites_Free[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
					pList_BonusHighlighterSprites_Free[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
					pList_BonusHighlighterSprites_Free[i].SetScale(pControlSprite_ReelScaling.GetScale());
					pList_BonusHighlighterSprites_Free[i].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pList_BonusSymbolHighlighters_Positions_Free[i],new PhantomPoint(0.5f,0.435f),pControlSprite_ReelScaling.GetScale()));

				}
			}

			// In the separated layout the heat meter and its frame follow the reel scaling, and
			// the clip rect is re-centered on the scaled meter center while keeping its current
			// fill width, so the fill stays where the meter is drawn.
			if (!HydraReelSlotGame.CONFIG_UsingInGameDashboard)
			{
				//hack
				pSprite_HeatMeter.SetXScale(pControlSprite_ReelScaling.GetXScale());
				pSprite_HeatMeter.SetYScale(pControlSprite_ReelScaling.GetYScale());
				pSprite_HeatMeter.SetScale(pControlSprite_ReelScaling.GetScale());
				pSprite_HeatMeter.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(( pRect_HeatMeter_Position.Center ()), new PhantomPoint (0.5f, 0.435f), pControlSprite_ReelScaling.GetScale()));

				//hack
				pSprite_HeatMeterFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
				pSprite_HeatMeterFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
				pSprite_HeatMeterFrame.SetScale(pControlSprite_ReelScaling.GetScale());
				pSprite_HeatMeterFrame.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(( pRect_HeatMeterUI_Position.Center ()), new PhantomPoint (0.5f, 0.435f), pControlSprite_ReelScaling.GetScale()));



					PhantomPoint tempCenter = PhantomUtil.InterpolatePointsGlobally ((pRect_HeatMeter_Position.Center ()), new PhantomPoint (0.5f, 0.435f), pControlSprite_ReelScaling.GetScale ());
					pRect_HeatMeterClipRect = new PhantomRect (tempCenter.x - pRect_HeatMeterClipRect_Full.w / 2f, tempCenter.y - pRect_HeatMeterClipRect_Full.h / 2f, pRect_HeatMeterClipRect.w, pRect_HeatMeterClipRect.h);


			}
		}

		/// <summary>
		/// Bonus rounds draw the same layers as RenderGameLayers except that celebrations come
		/// before the movie layer and the change-bet warning is left out.
		/// </summary>
		public override void RenderBonusRound ()
		{
			RenderReelStuff ();
		}

		protected virtual void RenderReelStuff ()
		{
			RenderReelPlateLayer ();
			RenderCelebrationWinMeters ();
			RenderGameLogoAndInfoBanners ();
			RenderPreSymbolLayer ();
			RenderSymbolsLayer ();
			RenderSymbolOverlayLayer ();
			RenderPaylineLayer ();
			RenderPaylineOverlayLayer ();
			RenderCreditAndBetInformation ();
			RenderDashboardInformationText ();
			RenderGameOverlay ();
			RenderCelebrations ();
			RenderMovieLayer ();
			RenderTouchToStartLayer();
		}

		protected override void RenderGameLayers ()
		{
			RenderReelPlateLayer ();
			RenderCelebrationWinMeters ();
			RenderGameLogoAndInfoBanners ();
			RenderPreSymbolLayer ();
			RenderSymbolsLayer ();
			RenderSymbolOverlayLayer ();
			RenderPaylineLayer ();
			RenderPaylineOverlayLayer ();
			RenderCreditAndBetInformation ();
			RenderDashboardInformationText ();
			RenderGameOverlay ();
			RenderMovieLayer ();
			RenderCelebrations ();
			RenderTouchToStartLayer();
			RenderChangeBetWarningInterface();
		}

		public virtual void RenderMovieLayer()
		{
			//for bigger sized games
		}
		/// <summary>
		/// The overlay, free spins text and touch-to-start sprites are drawn every frame; they are
		/// invisible while their fade level is 0.
		/// </summary>
		public virtual void RenderTouchToStartLayer()
		{
			pSprite_BlackOverlay.Update();
			pSprite_BlackOverlay.Draw();

			pSprite_FreeSpinsWonFont.Update();
			pSprite_FreeSpinsWonFont.Draw();

			pSprite_FreeSpinsWonText.Update();
			pSprite_FreeSpinsWonText.Draw();

			pSprite_TouchToStart.Update();
			pSprite_TouchToStart.Draw();
		}

		public override void RenderReelPlateLayer ()
		{
			base.RenderReelPlateLayer ();

			//Can render celebration bigwin over the whole reel plate, casued by mega colossal win 

			if (pSlotCelebrationManager is HydraColossalSlotCelebrations)
			{
				((HydraColossalSlotCelebrations)pSlotCelebrationManager).DrawBigWinPreReelFrameLayerObjects ();
			}
		}

		public override void RenderGameLogoAndInfoBanners ()
		{
			base.RenderGameLogoAndInfoBanners ();
			if (!HydraReelSlotGame.CONFIG_UsingInGameDashboard)
			{
				pSprite_HeatMeterFrame.Update ();
				pSprite_HeatMeterFrame.Draw ();
			}

			// Drawing the meter through the clip rect shows only the part covered by the current
			// fill width.
			DrawUtils.SetClipRect (pRect_HeatMeterClipRect);
			pSprite_HeatMeter.Update ();
			pSprite_HeatMeter.Draw ();
			DrawUtils.UnSetClipRect ();
		}

		public override void RenderPreSymbolLayer ()
		{
			base.RenderPreSymbolLayer ();
			pSprite_NormalReelFrame.Update ();
			pSprite_NormalReelFrame.Draw ();
			pSprite_ColossalReelFrame.Update ();
			pSprite_ColossalReelFrame.Draw ();


		}

		public override void RenderGameOverlay ()
		{
			base.RenderGameOverlay ();



			// Timer sprites are updated here so their queued actions progress even though they are
			// never drawn.
			pSprite_DummyTimer.Update ();
			pSprite_NudgeTimer.Update ();

			pSprite_NormalReel_Anticipation.Update ();
			pSprite_NormalReel_Anticipation.Draw ();

			pSprite_ColossalReel_Anticipation.Update ();
			pSprite_ColossalReel_Anticipation.Draw ();

			// Bonus sprites go under the retrigger graphics, which go under transfer sprites,
			// borders and nudging sprites, in that draw order.
			RenderBonusSpritesAndHighlighters ();
			DrawRetriggerGraphics ();

			int i, j;

			for (i = 0; i < nNumberOfColossalReels; i++)
			{
				for (j = 0; j < pList_TransferSprites [i].Size (); j++)
				{
					pList_TransferSprites [i] [j].Update ();
					pList_TransferSprites [i] [j].Draw ();
				}
			}

			for (i = 0; i < nNumberOfColossalReels; i++)
			{
				if(pList_TransferSpritesBorders[i].Size() > 0)
				{
					for (j = 0; j < pList_TransferSpritesBorders [i].Size (); j++)
					{
						pList_TransferSpritesBorders [i] [j].Update ();
						pList_TransferSpritesBorders [i] [j].Draw ();
					}
				}
			}

			for (i = 0; i < nNumberOfNormalReels; i++)
			{
				for (j = 0; j < pList_NudgingSprites [i].Size (); j++)
				{
					// Nudging sprites are clipped to the rect spanning all normal reels so wilds
					// sliding in from outside stay hidden until they enter the reels.
					DrawUtils.SetClipRect (GetRectForNormalSet());
					pList_NudgingSprites [i] [j].Update ();
					pList_NudgingSprites [i] [j].Draw ();
					DrawUtils.UnSetClipRect ();

				}
			}
		}

		protected virtual void DrawRetriggerGraphics()
		{
			pSprite_RetriggerScreen.Update();
			pSprite_RetriggerScreen.Draw();
			pSprite_RetriggerFont.Update ();
			pSprite_RetriggerFont.Draw ();
		}

		/// <summary>
		/// Draws the current mode's bonus sprites and highlighters during the transition-in and
		/// retrigger bonuses, or when exactly one specific-symbols line is showing outside the
		/// countup. When exactly one line is showing outside the countup, only its type decides;
		/// the scatter or free-spins flag is consulted only in the remaining cases.
		/// </summary>
		protected virtual void RenderBonusSpritesAndHighlighters()
		{
			int i;

			PhantomArrayList<WinningLineInfo> winningLines = pListReelSets [GetAppropriateReelSet ()].GetCurrentWinningLines ();

			bool bShouldShow = false;

			if (GetCurrentBonusID () == (int)BonusUniqueIds.TRANS_IN || GetCurrentBonusID () == (int)BonusUniqueIds.RETRIGGER)
			{
				bShouldShow = true;
			}

			else if (winningLines.Size () == 1 && 
				GetCurrentBonusID () != (int)BonusUniqueIds.PAYLINE_AND_HEATMETER_COUNTUP)
			{
				if (winningLines [0].winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					bShouldShow = true;
				}
			} 
			else if (!bShouldShow)
			{
				bShouldShow = ShowingScatterOrFSPayline;
			}

			if (bShouldShow)
			{
				int iListBonusSpriteCount = IsDoingFreeSpins ? pList_BonusSymbols_Free.Size () : pList_BonusSymbols_Main.Size ();
				int iListHighlightSpriteCount = IsDoingFreeSpins ? pList_BonusHighlighterSprites_Free.Size () : pList_BonusHighlighterSprites_Main.Size ();

				for (i = 0; i < iListBonusSpriteCount; i++)
				{
					if (IsDoingFreeSpins)
					{ 
						pList_BonusSymbols_Free [i].Update ();
						pList_BonusSymbols_Free [i].Draw (); 
					}
					else 
					{ 
						pList_BonusSymbols_Main [i].Update ();
						pList_BonusSymbols_Main [i].Draw (); 
					}
				}

				for (i = 0; i < iListHighlightSpriteCount; i++)
				{
					if (IsDoingFreeSpins)
					{
						pList_BonusHighlighterSprites_Free [i].Update ();
						pList_BonusHighlighterSprites_Free [i].Draw ();
					}
					else
					{ 
						pList_BonusHighlighterSprites_Main [i].Update ();
						pList_BonusHighlighterSprites_Main [i].Draw (); 
					}
				}
			}

		}

		/// <summary>
		/// Maps reels 0 to 4 to named rects; any other ID gets the full screen rect (0, 0, 1, 1).
		/// </summary>
		protected virtual PhantomRect GetReelRectForNormalSet (int iReelID)
		{
			PhantomRect newRect = new PhantomRect (0f, 0f, 1f, 1f);

			switch (iReelID)
			{
				case 0:
					newRect = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("ReelLeft"));
					break;
				case 1:
					newRect = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("ReelCenterLeft"));
					break;
				case 2:
					newRect = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("ReelCenter"));
					break;
				case 3:
					newRect = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("ReelCenterRight"));
					break;
				case 4:
					newRect = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("ReelRight"));
					break;
			}

			return newRect;
		}

		protected virtual PhantomRect GetReelRectForColossalSet (int iReelID)
		{
			PhantomRect newRect = new PhantomRect (0f, 0f, 1f, 1f);

			switch (iReelID)
			{
				case 5:
					newRect = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("ReelColossalLeft"));
					break;
				case 6:
					newRect = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("ReelColossalCenterLeft"));
					break;
				case 7:
					newRect = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("ReelColossalCenter"));
					break;
				case 8:
					newRect = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("ReelColossalCenterRight"));
					break;
				case 9:
					newRect = new PhantomRect (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("ReelColossalRight"));
					break;
			}

			return newRect;
		}
		/// <summary>
		/// Reels below 5 use the normal rect table and all others the colossal table, which covers
		/// reels 5 to 9; the set ID does not affect the result.
		/// </summary>
		protected virtual PhantomRect GetRectForReel (int iSetID, int iReelID)
		{
			PhantomRect clipRect = new PhantomRect(0f,0f,1f,1f);

			bool bNormalSet = iReelID < 5 ? true : false;

			if(bNormalSet){
				clipRect = GetReelRectForNormalSet (iReelID);

			}else{
				clipRect = GetReelRectForColossalSet(iReelID);

			}

			return clipRect;

		}
		/// <summary>
		/// Spans from the top-left of reel 0 to the bottom-right of the last normal reel. Example:
		/// reel 0 at x 0.1 and last reel at x 0.7 with width 0.1 gives x 0.1, width 0.7.
		/// </summary>
		protected virtual PhantomRect GetRectForNormalSet()
		{
			PhantomPoint firstPoint = new PhantomPoint(GetRectForReel (GetAppropriateReelSet (), 0).x, GetRectForReel (GetAppropriateReelSet (), 0).y);
			PhantomPoint secondPoint = new PhantomPoint(GetRectForReel (GetAppropriateReelSet (), nNumberOfNormalReels - 1).x + GetRectForReel (GetAppropriateReelSet (), (nNumberOfNormalReels-1)).w,
				GetRectForReel (GetAppropriateReelSet (), nNumberOfNormalReels - 1).y + GetRectForReel (GetAppropriateReelSet (), (nNumberOfNormalReels - 1)).h);

			return new PhantomRect(firstPoint.x, firstPoint.y, secondPoint.x-firstPoint.x, secondPoint.y-firstPoint.y);
		}

		protected virtual PhantomRect GetRectForColossalSet()
		{
			PhantomPoint firstPoint = new PhantomPoint(GetRectForReel (GetAppropriateReelSet (), nNumberOfNormalReels).x, GetRectForReel (GetAppropriateReelSet (), nNumberOfNormalReels).y);
			PhantomPoint secondPoint = new PhantomPoint(GetRectForReel (GetAppropriateReelSet (), nNumberOfTotalReels - 1).x + GetRectForReel (GetAppropriateReelSet (), (nNumberOfTotalReels-1)).w,
				GetRectForReel (GetAppropriateReelSet (), nNumberOfTotalReels - 1).y + GetRectForReel (GetAppropriateReelSet (), (nNumberOfTotalReels - 1)).h);


			return new PhantomRect(firstPoint.x, firstPoint.y, secondPoint.x-firstPoint.x, secondPoint.y-firstPoint.y);
		}
		/// <summary>
		/// Hides the base set, randomizes the free set's reels so it does not open on stale
		/// symbols, and makes it the active, visible, broadcasting set.
		/// </summary>
		public override void CalibrateFreeSpins ()
		{

			base.CalibrateFreeSpins ();
			pListReelSets [(int)ReelSetTypes.MAIN].SetIsActive (false);
			pListReelSets [(int)ReelSetTypes.MAIN].SetIsVisible (false);
			pListReelSets [(int)ReelSetTypes.MAIN].SetDoBroadcastLineInfo (false);
			pListReelSets [(int)ReelSetTypes.FREEGAME].RandomizeReels ();
			pListReelSets [(int)ReelSetTypes.FREEGAME].SetIsActive (true);
			pListReelSets [(int)ReelSetTypes.FREEGAME].SetIsVisible (true);
			pListReelSets [(int)ReelSetTypes.FREEGAME].SetDoBroadcastLineInfo (true);
		}

		/// <summary>
		/// Reverses CalibrateFreeSpins, ending the free set's payline cycle before hiding it.
		/// </summary>
		public override void CalibrateNormalSpins ()
		{
			base.CalibrateNormalSpins ();
			pListReelSets [(int)ReelSetTypes.MAIN].SetIsActive (true);
			pListReelSets [(int)ReelSetTypes.MAIN].SetIsVisible (true);
			pListReelSets [(int)ReelSetTypes.MAIN].SetDoBroadcastLineInfo (true);
			pListReelSets [(int)ReelSetTypes.FREEGAME].EndPaylineCycle (true);
			pListReelSets [(int)ReelSetTypes.FREEGAME].SetIsActive (false);
			pListReelSets [(int)ReelSetTypes.FREEGAME].SetIsVisible (false);
			pListReelSets [(int)ReelSetTypes.FREEGAME].SetDoBroadcastLineInfo (false);

		}

		public override float GetPaylineCycleInterval ()
		{
			return 250f;
		}

		/// <summary>
		/// Music only changes in the base game; the picked track is stored so StopStoryboardMusic
		/// fades the same one.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			if (!IsDoingFreeSpins)
			{
				int iTrackIDtoPlay = rwor_StoryboardSelector.GetNextIndex();
				assetMap_Colossal_Sounds.pSample_ReelSpinSamples[iTrackIDtoPlay].Play();
				iLastStoryboardTrackPlayed = iTrackIDtoPlay;
			}
		}
		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			if (!IsDoingFreeSpins&& assetMap_Colossal_Sounds.pSample_ReelSpinSamples[iLastStoryboardTrackPlayed].IsPlaying())
			{
				assetMap_Colossal_Sounds.pSample_ReelSpinSamples[iLastStoryboardTrackPlayed].SetFadeOut(fFadeOutTime);
			}
		}
			
		/// <summary>
		/// Sums credits of all current winning lines on active reel sets. Each line is also added
		/// to a split total by payline index: multiples of 4 go to the main total, others to the
		/// colossal total, so payline 8 counts as main and 9 as colossal. These totals grow with
		/// each call until ResetSpinBasedVariables zeroes them.
		/// </summary>
		public override long GetTotalWinAmount()
		{
			long totalWins = 0;
			WinningLineInfo currentWinningInfo;

			for (int i = 0; i < pListReelSets.Size (); i++)
			{
				if (pListReelSets [i].GetIsActive ())
				{
					PhantomArrayList<WinningLineInfo>currentWinningLines = pListReelSets [i].GetCurrentWinningLines ();

					for (int j = 0; j < currentWinningLines.Size (); j++)
					{
						currentWinningInfo = currentWinningLines [j];

						totalWins += currentWinningInfo.creditsWon;

						if (currentWinningInfo.paylineIndex % 4 == 0)
						{
							lTempMainSetWinnings += currentWinningInfo.creditsWon;
						}
						else
						{
							lTempColossalSetWinnings += currentWinningInfo.creditsWon;
						}
					}
				}
			}
			return totalWins;
		}

		protected virtual int GetFirstColossalSymbolImageIndex()
		{
			return 0;
		}

		/// <summary>
		/// Walks each reel's visible symbol slots, skipping the first and last array entries, and
		/// makes one highlighter per bonus symbol. A tall bonus symbol spanning several consecutive
		/// slots gets one highlighter for its whole height, and the loop skips past its extra
		/// slots.
		/// </summary>
		protected virtual PhantomArrayList<PhantomSprite> CreateBonusSymbolHighlighters()
		{
			PhantomArrayList<PhantomSprite> pList_HighlighterBonusSprites = new PhantomArrayList<PhantomSprite> ();

			for (int i = 0; i < nNumberOfTotalReels; i++)
			{
				HydraSymbol[] currentSlotSymbols = pListReelSets [GetAppropriateReelSet ()].GetReel (i).slotSymbols;

				for (int j = 1; j < currentSlotSymbols.Length - 1; j++)
				{
					HydraSymbol pSGSlotSymbol = currentSlotSymbols [j];
					if (pSGSlotSymbol.IsBonusSymbol ())
					{
						int ind = pSGSlotSymbol.GetIndex ();
						if (pSGSlotSymbol.SymbolIsTallSymbol (ind))
						{
							int symbolRowsToCreate = GetTallSymbolVisableHeight (currentSlotSymbols, j);
							FinalizeCreateBonusSymbolHighlighters(i, j, currentSlotSymbols, pList_HighlighterBonusSprites, symbolRowsToCreate);

							// For a symbol two slots tall starting at j = 2, j jumps to 3 and the
							// loop's increment moves on to 4.
							j += symbolRowsToCreate -1; //-1 to account for increment in  for..loop

						} 
						else
						{
							FinalizeCreateBonusSymbolHighlighters(i, j, currentSlotSymbols, pList_HighlighterBonusSprites, 1);
						}
					}
				}
			}

			return pList_HighlighterBonusSprites;
		}

		/// <summary>
		/// Builds bonus sprites and, if enabled, a highlighter for a symbol one or two rows tall. A
		/// single symbol uses its own row position; a two-row symbol places copies of both pieces,
		/// the bottom one a symbol height lower, and centers the highlighter half its height below
		/// the reel's first bonus row. Every sprite and position is appended to the Free or Main
		/// lists by mode, keeping the pairs aligned.
		/// </summary>
		protected virtual void FinalizeCreateBonusSymbolHighlighters(int reel, int row, HydraSymbol[] currentSlotSymbols, PhantomArrayList<PhantomSprite> pList_HighlighterBonusSprites, int symbolSize)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS ();

			PhantomSprite highlighter = new PhantomSprite ();
			PhantomPoint highlighterPosition;
			highlighterPosition = new PhantomPoint ();

			if (symbolSize == 1)
			{
				PhantomSprite bonusSymbol = new PhantomSprite ();

				highlighterPosition = GetSymbolMidPosition (GetAppropriateReelSet (), reel, row);

				bonusSymbol.CreateFromAnimatingComposition (currentSlotSymbols [row].GetAnimatingComposition ());
				bonusSymbol.SetFadeLevel (1f);
				bonusSymbol.SetMidPosition (highlighterPosition);

				if (IsDoingFreeSpins)
				{
					pList_BonusSymbolPositions_Free.Add (highlighterPosition);
					pList_BonusSymbols_Free.Add (bonusSymbol);
				} else
				{
					pList_BonusSymbolPositions_Main.Add (highlighterPosition);
					pList_BonusSymbols_Main.Add (bonusSymbol);
				}

				if (bCreateSymbolHighlighters)
				{
					if (reel >= nNumberOfNormalReels)
					{
						highlighter.CreateFromAnimatingTileMap (assetMap_Colossal_Graphics.pAnimTileMap_BonusHighlighter_Colossal_Half);
					}
					else
					{
						highlighter.CreateFromAnimatingTileMap (assetMap_Colossal_Graphics.pAnimTileMap_BonusHighlighter_Normal_Half);
					}
				}
			}
			else if (symbolSize == 2)
			{
				highlighterPosition = GetMidPositionForBonusSymbol (reel);
				PhantomPoint topPosition = new PhantomPoint (0.5f, 0.5f);
				PhantomPoint bottomPosition = new PhantomPoint (0.5f, 0.5f);
				PhantomSprite bonusSymbol1 = new PhantomSprite ();
				PhantomSprite bonusSymbol2 = new PhantomSprite ();

				if (reel >= nNumberOfNormalReels)
				{
						topPosition = GetMidPositionForBonusSymbol (reel);
						bottomPosition = new PhantomPoint(topPosition.x,topPosition.y+assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect("ColossalSymbol_72x47").h);

						bonusSymbol1.CreateFromAnimatingComposition (currentSlotSymbols [row].GetAnimatingComposition ());
						bonusSymbol2.CreateFromAnimatingComposition (currentSlotSymbols [row + 1].GetAnimatingComposition ());

					if (bCreateSymbolHighlighters)
					{
						highlighter.CreateFromAnimatingTileMap (assetMap_Colossal_Graphics.pAnimTileMap_BonusHighlighter_Colossal_Full);
						highlighterPosition.y += (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("BonusHighlighterColossal_240x75").h / 2f);
					}
				}
				else
				{
						topPosition = GetMidPositionForBonusSymbol (reel);
						bottomPosition = new PhantomPoint(topPosition.x,topPosition.y+assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect("MainSymbol_107x70").h);

						bonusSymbol1.CreateFromAnimatingComposition (currentSlotSymbols [row].GetAnimatingComposition ());
						bonusSymbol2.CreateFromAnimatingComposition (currentSlotSymbols [row + 1].GetAnimatingComposition ());

					if (bCreateSymbolHighlighters)
					{
						highlighter.CreateFromAnimatingTileMap (assetMap_Colossal_Graphics.pAnimTileMap_BonusHighlighter_Normal_Full);
						highlighterPosition.y += (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("BonusHighlighterMain_160x40").h / 2f);
					}
				}

				// A piece without an animating composition is skipped, and its position is not
				// stored either, so the sprite and position lists stay paired.
				if (bonusSymbol1.GetAnimatingComposition () != null)
				{
					bonusSymbol1.SetFadeLevel (1f);
					bonusSymbol1.SetMidPosition (topPosition);

					if (IsDoingFreeSpins)
					{
						pList_BonusSymbolPositions_Free.Add (topPosition);

						pList_BonusSymbols_Free.Add (bonusSymbol1);
					}
					else
					{
						pList_BonusSymbolPositions_Main.Add (topPosition);

						pList_BonusSymbols_Main.Add (bonusSymbol1);
					}
				}


				if (bonusSymbol2.GetAnimatingComposition () != null)
				{
					bonusSymbol2.SetFadeLevel (1f);
					bonusSymbol2.SetMidPosition (bottomPosition);

					if (IsDoingFreeSpins)
					{
						pList_BonusSymbolPositions_Free.Add (bottomPosition);
						pList_BonusSymbols_Free.Add (bonusSymbol2);
					}
					else
					{
						pList_BonusSymbolPositions_Main.Add (bottomPosition);
						pList_BonusSymbols_Main.Add (bonusSymbol2);
					}


				}
			}
			else
			{
				// Taller symbols get no sprites, but when highlighters are enabled a highlighter
				// with no tile map is still added at the default position below.
				PhantomLog.Error ("Bonus Symbol Size of 2+ not fully supported.This is due to the current avalaible amount of highlighting graphics.A frame work is inplace to expand this on the base levels");
			}

			if (bCreateSymbolHighlighters)
			{
				highlighter.SetFadeLevel (1f);
				highlighter.SetMidPosition (highlighterPosition);
				highlighter.QueueStartAnimation (fTime);
				pList_HighlighterBonusSprites.Add (highlighter);

				if (IsDoingFreeSpins)
				{
					pList_BonusSymbolHighlighters_Positions_Free.Add (highlighterPosition);
				}
				else
				{
					pList_BonusSymbolHighlighters_Positions_Main.Add (highlighterPosition);
				}
			}


		}


		/// <summary>
		/// Counts how many consecutive slots from targetStartLocation form one tall bonus symbol:
		/// each following slot must be a bonus symbol whose index is one higher than the previous.
		/// Start index 20 followed by bonus index 21 and then a non-bonus gives 2. A start in the
		/// last visible slot (Length - 2) returns 1, and the last array entry is never checked.
		/// </summary>
		protected int GetTallSymbolVisableHeight(HydraSymbol[] targetReelSymbols, int targetStartLocation)
		{
			int targetEndLocation = targetReelSymbols.Length -1;
			if(targetStartLocation == targetReelSymbols.Length-2)
			{
				return 1;
			}

			int theResult = 1;
			int testIndex = targetReelSymbols[targetStartLocation].GetIndex();
			for(int i = targetStartLocation+1; i < targetEndLocation; i++)
			{
				HydraSymbol compareSymbol = targetReelSymbols[i];
				if(compareSymbol.IsBonusSymbol())
				{
					testIndex ++;
					if(compareSymbol.GetIndex() == testIndex)
					{
						theResult ++;
						continue;
					}
				}
				break;
			}
			return theResult;
		}
		/// <summary>
		/// Checks the visible rows (colossal row count for colossal reels, normal count otherwise)
		/// and stops at the first bonus symbol.
		/// </summary>
		protected virtual bool ReelHasBonusSymbol (int iReelID)
		{
			int i;
			bool bFoundBonusSymbol = false;
			int iStartingRow;
			int iEndingRow;

			if (iReelID > nNumberOfNormalReels - 1)
			{
				iStartingRow = 1;
				iEndingRow = nNumberOfColossalRows;
			}
			else
			{
				iStartingRow = 1;
				iEndingRow = nNumberOfNormalRows;
			}

			for (i = iStartingRow; !bFoundBonusSymbol && i <= iEndingRow; i++)
			{
				if (pListReelSets [GetAppropriateReelSet ()].GetHydraSymbolImage (iReelID, i).IsBonusSymbol ())
				{
					bFoundBonusSymbol = true;
				}
			}

			return bFoundBonusSymbol;
		}

		/// <summary>
		/// True only when exactly two visible rows of the reel hold bonus symbols; one or three
		/// gives false.
		/// </summary>
		protected virtual bool IsFullBonusSymbolOnReel (int iReelID)
		{
			bool isFullBonusSymbol = false;
			int bonusCount = 0;

			int iStartingRow;
			int iEndingRow;

			if (iReelID >= nNumberOfNormalReels)
			{
				iStartingRow = 1;
				iEndingRow = nNumberOfColossalRows;
			}
			else
			{
				iStartingRow = 1;
				iEndingRow = nNumberOfNormalRows;
			}

			for (int i = iStartingRow; i <= iEndingRow; i++)
			{
				if (pListReelSets [GetAppropriateReelSet ()].GetHydraSymbolImage (iReelID, i).IsBonusSymbol ())
				{
					bonusCount++; 
				}
			}

			isFullBonusSymbol = (bonusCount == 2) ? true : false;

			return isFullBonusSymbol;
		}

		/// <summary>
		/// Returns the position of the first visible bonus row, or the screen center (0.5, 0.5)
		/// when the reel has none.
		/// </summary>
		protected virtual PhantomPoint GetMidPositionForBonusSymbol (int iReelID)
		{
			int i;
			bool isBonusSymbol = false;

			PhantomPoint returnPosition = new PhantomPoint (0.5f, 0.5f);

			int iStartingRow;
			int iEndingRow;

			if (iReelID >= nNumberOfNormalReels)
			{
				iStartingRow = 1;
				iEndingRow = nNumberOfColossalRows;
			}
			else
			{
				iStartingRow = 1;
				iEndingRow = nNumberOfNormalRows;
			}

			for (i = iStartingRow; !isBonusSymbol && i <= iEndingRow; i++)
			{
				if (pListReelSets [GetAppropriateReelSet ()].GetHydraSymbolImage (iReelID, i).IsBonusSymbol ())
				{
					isBonusSymbol = true;
					returnPosition = GetSymbolMidPosition (GetAppropriateReelSet (), iReelID, i);
				}
			}

			return returnPosition;
		}


		public virtual bool AreNormalReelsDoneSpinning ()
		{
			bool bDone = true;
			for (int i = 0; bDone && i < nNumberOfNormalReels; i++)
			{
				if (!pListReelSets [GetAppropriateReelSet ()].IsReelDoneSpinning (i))
				{
					bDone = false;
				}
			}
			return bDone;
		}

		/// <summary>
		/// Runs every frame while reels spin; the nudge and transfer work waits until all normal
		/// reels are stopped and then handles each reel once, guarded by the checked flags. Nudges
		/// are staggered: with the 375 ms start delay and 500 ms per nudge, the first reel moves at
		/// now+375 and the second at now+875, and transfers start at the time left after the last
		/// nudge. During a skill stop the reels are still queued and given target symbols, but no
		/// sprites animate.
		/// </summary>
		public override void UpdateSpinningReelsState ()
		{
			int i;
			float fTime = PhantomUtil.PhantomGetTimeMS ();

			if (AreNormalReelsDoneSpinning ())
			{
				//DO NUDGE
				if (DoReelsNudge ())
				{ 
					fTime += fDelayBeforeNudgingSymbols;
					for (i = 0; i < nNumberOfNormalReels; i++)
					{
						if (!bReelHasBeenCheckedForNudge [i])
						{
							bReelHasBeenCheckedForNudge [i] = true;
							if (ShouldReelNudge (i))
							{
								bReelIsQueuedToNudge [i] = true;
								DetermineNudgedSymbolForReel (i);

								if (!m_bDoingSkillStop)
								{
									CreateNudgingSprites (i);

									if (DoReelsNudgeSimultaneously ())
									{
										PerformReelNudge (fTime, i);
									}
									else
									{
										fTime = PerformReelNudge (fTime, i);
									}
								}
							}
						}
					}
				}

				//HANDLE TRANSFER TO WILDS
				if (bTransfersWildSymbols)
				{
					for (i = 0; i < nNumberOfNormalReels; i++)
					{
						if (!bReelHasBeenCheckedForTransfer [i])
						{
							bReelHasBeenCheckedForTransfer [i] = true;
							// A nudged reel also transfers, since after its nudge the whole reel
							// will be wild; the target is the colossal reel at the same offset.
							if (DoesReelMeetTransferRequirements (i) || bReelIsQueuedToNudge [i])
							{
								bReelIsQueuedToTurnToTransferedSymbol [i + nNumberOfNormalReels] = true;
								DetermineTransferedSymbolForReel (i);

								if (!m_bDoingSkillStop)
								{
									CreateTransferSprites (i);
									PerformTransferOnSprites (fTime, i);
								}
							}
						}
					}
				}

			}
			base.UpdateSpinningReelsState ();
		}

		protected virtual bool IsSymbolTransferable (HydraSymbol pSymbol)
		{
			bool bDoTransfer = false;
			if (pSymbol.SymbolIsWild ())
			{
				bDoTransfer = true;
			}
			return bDoTransfer;
		}

		/// <summary>
		/// True when all visible normal rows hold transferable symbols (wilds by default); the scan
		/// stops at the first non-transferable one.
		/// </summary>
		protected virtual bool DoesReelMeetTransferRequirements (int iReelID)
		{
			int i;
			bool bMeetsTransferReq = false;
			bool bFoundNonWild = false;

			HydraReelSet pReelSet = pListReelSets [GetAppropriateReelSet ()];
			for (i = 1; !bFoundNonWild && i <= nNumberOfNormalRows; i++)
			{
				HydraSymbol pSymbol = pReelSet.GetHydraSymbolImage (iReelID, i);
				if (!IsSymbolTransferable (pSymbol))
				{
					bFoundNonWild = true;
				}
			}

			if (!bFoundNonWild)
			{
				bMeetsTransferReq = true;
			}

			return bMeetsTransferReq;
		}

		/// <summary>
		/// Takes the first transferable symbol in the reel's symbol list, or index 0 if none is
		/// found, and stores the symbol GetNumberOfNormalSymbols further along, its colossal
		/// counterpart. With the base offset of 0 the stored symbol is the same one.
		/// </summary>
		protected virtual void DetermineTransferedSymbolForReel (int iReelID)
		{
			HydraSymbol[] pPossibleTransferSymbols = pListReelSets [GetAppropriateReelSet ()].GetReel (iReelID).pListSymbols;

			int i;
			int iTransferIndex = 0;

			bool bFoundTransferSymbol = false;
			for (i = 0; !bFoundTransferSymbol && i < pPossibleTransferSymbols.Length; i++)
			{
				if (IsSymbolTransferable (pPossibleTransferSymbols [i]))
				{
					bFoundTransferSymbol = true;
					iTransferIndex = i;
				}
			}

			pTransfered_Symbols [iReelID] = pPossibleTransferSymbols [iTransferIndex + GetNumberOfNormalSymbols ()];
		}

		protected virtual int GetNumberOfNormalSymbols ()
		{
			return 0;
		}

		protected virtual AnimatingTileMap GetTransferBorderAnimatingTileMap ()
		{
			return null;
		}

		protected virtual bool DoWeHaveATransferBorder ()
		{
			bool isThereABorder = false;
			if (GetTransferBorderAnimatingTileMap () != null)
			{
				isThereABorder = true;
			}
			return isThereABorder;
		}

		/// <summary>
		/// Makes nNumberOfColossalRows sprites of the normal-reel version of the transferred
		/// symbol, placing loopsPerTallSymbol of them on each normal row. With 8 colossal and 4
		/// normal rows, sprites 0 and 1 start on row 1, sprites 2 and 3 on row 2, and so on.
		/// </summary>
		protected virtual void CreateTransferSprites (int iReelID)
		{
			int i;
			int currentDisplayedRow = 1;
			int iFullSymbolCount = 0;

			int loopsPerTallSymbol = nNumberOfColossalRows / nNumberOfNormalRows;

			HydraSymbol[] pListAllNormalSymbols = pListReelSets [GetAppropriateReelSet ()].GetReel (iReelID).pListSymbols;

			for (i = 0; i < nNumberOfColossalRows; i++)
			{
				PhantomSprite pTransfer_Sprite = new PhantomSprite ();
				// Subtracting GetNumberOfNormalSymbols undoes the offset added in
				// DetermineTransferedSymbolForReel, giving the normal symbol; its composition is
				// cloned so each sprite animates on its own.
				pTransfer_Sprite.CreateFromAnimatingComposition (pListAllNormalSymbols [pTransfered_Symbols [iReelID].GetIndex () - GetNumberOfNormalSymbols ()].GetAnimatingComposition ().Clone ());
				pTransfer_Sprite.SetFadeLevel (0f);
				pTransfer_Sprite.SetMidPosition (GetSymbolMidPosition (GetAppropriateReelSet (), iReelID, currentDisplayedRow));
				pList_TransferSprites [iReelID].Add (pTransfer_Sprite);

				if (DoWeHaveATransferBorder ())
				{
					PhantomSprite pBorder_Sprite = new PhantomSprite ();
					pBorder_Sprite.CreateFromAnimatingTileMap (GetTransferBorderAnimatingTileMap ());
					pBorder_Sprite.SetFadeLevel (0f);
					pBorder_Sprite.SetMidPosition (GetSymbolMidPosition (GetAppropriateReelSet (), iReelID, currentDisplayedRow));
					pList_TransferSpritesBorders [iReelID].Add (pBorder_Sprite);
				}

				iFullSymbolCount++;
				if (iFullSymbolCount >= loopsPerTallSymbol)
				{
					iFullSymbolCount = 0;
					currentDisplayedRow++;
				}
			}
		}

		/// <summary>
		/// Sprite i flies to row i + 1 of the colossal reel nNumberOfNormalReels to the right,
		/// appearing at once and moving and shrinking to scale 0.6744 over 375 ms. With insta spins
		/// nothing is queued and the sprites stay hidden. The returned time is unchanged.
		/// </summary>
		protected virtual float PerformTransferOnSprites (float fTime, int iReelID)
		{
			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyTimer.QueuePlaySound (fTime, assetMap_Colossal_Sounds.pSample_BonusTransfer);
			}
			int i;

			for (i = 0; i < pList_TransferSprites[iReelID].Size(); i++)
			{
				PhantomPoint vDest = GetSymbolMidPosition (GetAppropriateReelSet (), (iReelID + nNumberOfNormalReels), i + 1);

				if (!bInstaSpinsEnabled)
				{
					pList_TransferSprites [iReelID] [i].QueueFade (fTime, 0f, 1f, 0f);

					pList_TransferSprites [iReelID] [i].QueueMove (fTime, pList_TransferSprites [iReelID] [i].GetMidPosition (), vDest, 375f);

					pList_TransferSprites [iReelID] [i].QueueScale (fTime, pList_TransferSprites [iReelID] [i].GetScale (), 0.6744f, 375f);
				}
			}


			if (pList_TransferSpritesBorders [iReelID].Size() > 0)
			{
				for (i = 0; i < pList_TransferSpritesBorders[iReelID].Size(); i++)
				{
					PhantomPoint vDest = GetSymbolMidPosition (GetAppropriateReelSet (), (iReelID + nNumberOfNormalReels), i + 1);

					if (!bInstaSpinsEnabled)
					{
						pList_TransferSpritesBorders [iReelID] [i].QueueFade (fTime, 0f, 1f, 0f);
						pList_TransferSpritesBorders [iReelID] [i].QueueStartAnimation (fTime);
						pList_TransferSpritesBorders [iReelID] [i].QueueMove (fTime, pList_TransferSpritesBorders [iReelID] [i].GetMidPosition (), vDest, 375f);
					}
				}
			}
			return fTime;
		}

		public override void ClearOverlaysAndSetSymbolTypes ()
		{
			base.ClearOverlaysAndSetSymbolTypes ();
			ChangeTransferredSymbols ();
		}

		/// <summary>
		/// Creates the bonus highlighters before any symbols are overwritten, so covered bonus
		/// symbols still get sprites. For each colossal reel queued for transfer it counts the reel
		/// once if it showed a bonus symbol, then sets every row to the transferred symbol and
		/// drops the transfer sprites. The count goes to the reel set as hidden scatters, then each
		/// nudged normal reel is filled with its nudged symbol.
		/// </summary>
		protected void ChangeTransferredSymbols ()
		{
			int i;
			int j;
			int k;

			int iReelSetID = GetAppropriateReelSet ();

			bool[] bReelIsQueuedToTurnToTransferedSymbol_CheckForBonus = new bool[nNumberOfTotalReels];

			for (i = 0; i < bReelIsQueuedToTurnToTransferedSymbol_CheckForBonus.Length; i++)
			{
				bReelIsQueuedToTurnToTransferedSymbol_CheckForBonus [i] = false;
			}

			if (bCreateSymbolHighlighters)
			{
				if (IsDoingFreeSpins)
				{
					pList_BonusHighlighterSprites_Free = CreateBonusSymbolHighlighters ();
				} else
				{
					pList_BonusHighlighterSprites_Main = CreateBonusSymbolHighlighters ();
				}
			}

			for (j = 0; j < nNumberOfTotalReels; j++)
			{
				int iRowCount = ((j < nNumberOfNormalReels) ? nNumberOfNormalRows : nNumberOfColossalRows);
				if (bReelIsQueuedToTurnToTransferedSymbol [j])
				{
					for (k = 1; k < iRowCount + 1; k++)
					{
						if (pListReelSets [GetAppropriateReelSet ()].GetHydraSymbolImage (j, k).IsBonusSymbol () &&
							!bReelIsQueuedToTurnToTransferedSymbol_CheckForBonus [j])
						{
							bReelIsQueuedToTurnToTransferedSymbol_CheckForBonus [j] = true;
							iNumberOfBonusSymbolsBeforeTransfer++;
						}

						if (bTransfersWildSymbols)
						{
							// The colossal reel j maps back to its source normal reel as j -
							// nNumberOfNormalReels, the index pTransfered_Symbols was stored
							// under.
							SetTransferredSymbolType (iReelSetID, j, k, pTransfered_Symbols [j - nNumberOfNormalReels].GetIndex ());
						}
					}
					pList_TransferSprites [j - nNumberOfNormalReels].Clear ();
					pList_TransferSpritesBorders [j - nNumberOfNormalReels].Clear ();
				}
			}

			((HydraColossalReelSet)pListReelSets [iReelSetID]).SetNumberHiddenScatterSymbols (iNumberOfBonusSymbolsBeforeTransfer);


			for (j = 0; j < nNumberOfNormalReels; j++)
			{
				if (bReelIsQueuedToNudge [j])
				{
					for (k = 0; k < nNumberOfNormalRows; k++)
					{
						SetTransferredSymbolType (iReelSetID, j, k + 1, pNudgedSymbols [j].GetIndex ());
					}
					pList_NudgingSprites [j].Clear ();
				}
			}


		}

		/// <summary>
		/// A scatter symbol about to be overwritten is first handed to the colossal reel set, so
		/// that set keeps its image; other set types skip this.
		/// </summary>
		protected virtual void SetTransferredSymbolType (int iSymbolReelSetId, int iSymbolReelId, int iSymbolRowId, int iSymbolIndexToBecome)
		{
			HydraSymbol pSymbol = pListReelSets.At(iSymbolReelSetId).GetHydraSymbolImage (iSymbolReelId, iSymbolRowId);
			if (pSymbol.IsScatterSymbol ())
			{
				HydraColossalReelSet castedSet = pListReelSets.At (iSymbolReelSetId) as HydraColossalReelSet;
				if (castedSet != null)
				{
					castedSet.SetScatterSymbolImage (pSymbol);
				}
			}

			SetSymbolType(iSymbolReelSetId, iSymbolReelId, iSymbolRowId, iSymbolIndexToBecome);
		}

		protected virtual bool DoReelsNudge ()
		{
			return bReelsNudge;
		}

		protected virtual bool DoReelsNudgeSimultaneously ()
		{
			return false;
		}

		/// <summary>
		/// Only during free spins: a reel nudges when it shows some wilds but not all. With 4 rows,
		/// 1 to 3 wilds nudges; 0 or 4 does not.
		/// </summary>
		protected virtual bool ShouldReelNudge (int iReelID)
		{
			bool bShouldNudge = false;
			int i;
			int iCountWild = 0;

			HydraReelSet pReelSet = pListReelSets [GetAppropriateReelSet ()];

			if (IsDoingFreeSpins)
			{
				for (i = 1; i <= nNumberOfNormalRows; i++)
				{
					HydraSymbol pSymbol = pReelSet.GetHydraSymbolImage (iReelID, i);
					if (pSymbol.SymbolIsWild ())
					{
						iCountWild++;
					}
				}

				if (iCountWild > 0 && iCountWild < nNumberOfNormalRows)
				{
					bShouldNudge = true;
				}
			}
			return bShouldNudge;
		}


		/// <summary>
		/// Returns 0 when row 1 is wild, meaning the wilds sit at the top and slide down, and 1
		/// otherwise, meaning they sit at the bottom and slide up.
		/// </summary>
		protected virtual int GetNudgeDirection (int iReelID)
		{
			int iNudgeDirection = -1;
			HydraSymbol pSymbol = pListReelSets [GetAppropriateReelSet ()].GetHydraSymbolImage (iReelID, 1);

			if (pSymbol.SymbolIsWild ())
			{
				iNudgeDirection = 0;
			}
			else
			{
				iNudgeDirection = 1;
			}

			return iNudgeDirection;
		}

		/// <summary>
		/// Finds the edge row of the wild block. Direction 0 scans down from row 1 and returns the
		/// row above the first non-wild: wilds on rows 1 and 2 give 2. Direction 1 scans up from
		/// row 4 and returns the row below the first non-wild. If no non-wild is found it returns
		/// 0.
		/// </summary>
		protected virtual int GetStartingRowForNudge (int iReelID, int iNudgeDirection)
		{
			int iStartingRow = 0;
			bool bFoundNudgeRow = false;

			int iCheckingRow = (iNudgeDirection == 0) ? 1 : 4;
			int iLoopLastCheck = (iNudgeDirection == 0) ? nNumberOfNormalRows + 1 : 0;
			int iIncrementAmount = (iNudgeDirection == 0) ? 1 : -1;

			for (int i = iCheckingRow; !bFoundNudgeRow && i != iLoopLastCheck; i += iIncrementAmount)
			{
				HydraSymbol pSymbol = pListReelSets [GetAppropriateReelSet ()].GetHydraSymbolImage (iReelID, i);
				if (!pSymbol.SymbolIsWild ())
				{
					bFoundNudgeRow = true;
					if (iNudgeDirection == 0)
					{
						iStartingRow = i - 1;
					}
					else
					{
						iStartingRow = i + 1;
					}
				}
			}

			return iStartingRow;
		}

		protected virtual bool IsSymbolNudgeable (HydraSymbol pSymbol)
		{
			bool bIsNudgeable = false;
			if (pSymbol.SymbolIsWild ())
			{
				bIsNudgeable = true;
			}
			return bIsNudgeable;
		}

		/// <summary>
		/// Picks the first nudgeable symbol in the reel's symbol list, or index 0 if none
		/// qualifies.
		/// </summary>
		protected virtual void DetermineNudgedSymbolForReel (int iReelID)
		{
			HydraSymbol[] pPossibleNudgeableSymbols = pListReelSets [GetAppropriateReelSet ()].GetReel (iReelID).pListSymbols;

			int i;
			int iNudgeableIndex = 0;

			bool bFoundNudgeableSymbol = false;
			for (i = 0; !bFoundNudgeableSymbol && i < pPossibleNudgeableSymbols.Length; i++)
			{
				if (IsSymbolNudgeable (pPossibleNudgeableSymbols [i]))
				{
					bFoundNudgeableSymbol = true;
					iNudgeableIndex = i;
				}
			}

			pNudgedSymbols [iReelID] = pPossibleNudgeableSymbols [iNudgeableIndex];
		}

		/// <summary>
		/// Stacks one sprite per normal row outward from the wild block's edge row: for direction 0
		/// at rows start, start-1, start-2 and so on, above the reel; for direction 1 at start,
		/// start+1 and so on, below it. All start invisible until PerformReelNudge fades them in.
		/// </summary>
		protected virtual void CreateNudgingSprites (int iReelID)
		{
			int i;

			int iNudgeDirection = GetNudgeDirection (iReelID);

			int iStartingRow = GetStartingRowForNudge (iReelID, iNudgeDirection);

			for (i = 0; i < nNumberOfNormalRows; i++)
			{
				PhantomSprite pNudge_Sprite = new PhantomSprite ();
				pNudge_Sprite.CreateFromAnimatingComposition (pNudgedSymbols [iReelID].GetAnimatingComposition ().Clone ());

				if (iNudgeDirection == 0)
				{
					pNudge_Sprite.SetMidPosition (GetSymbolMidPosition (GetAppropriateReelSet (), iReelID, iStartingRow - i));
				}
				else
				{
					pNudge_Sprite.SetMidPosition (GetSymbolMidPosition (GetAppropriateReelSet (), iReelID, iStartingRow + i));
				}

				pNudge_Sprite.SetFadeLevel (0f);

				pList_NudgingSprites [iReelID].Add (pNudge_Sprite);
			}
		}

		/// <summary>
		/// Counts non-wild rows from the starting row to the reel's far end in the nudge direction;
		/// this is how many rows the sprites must slide. With 4 rows, wilds on 1 and 2 and
		/// non-wilds on 3 and 4, the count is 2.
		/// </summary>
		protected virtual int GetNumberOfSymbolPositionsToMove (int iReelID, int iNudgeDirection)
		{
			int i;
			int iCountPositionsToMove = 0;
			int iIncrementAmount = (GetNudgeDirection (iReelID) == 0) ? 1 : -1;
			int iLoopLastCheck = (GetNudgeDirection (iReelID) == 0) ? nNumberOfNormalRows + 1 : 0;

			i = GetStartingRowForNudge (iReelID, iNudgeDirection);

			while (i != iLoopLastCheck)
			{
				HydraSymbol pSymbol = pListReelSets [GetAppropriateReelSet ()].GetHydraSymbolImage (iReelID, i);
				if (!IsSymbolNudgeable (pSymbol))
				{
					iCountPositionsToMove++;
				}
				i += iIncrementAmount;
			}

			return iCountPositionsToMove;
		}

		/// <summary>
		/// Moves a sprite's current position by one main-symbol height per row to move, down for
		/// direction 0 and up for direction 1.
		/// </summary>
		protected virtual PhantomPoint GetNudgingSpritesEndPosition (int iReelID, int iPositionInList, int iNudgeDirection)
		{
			PhantomPoint vFinalPosition = pList_NudgingSprites [iReelID] [iPositionInList].GetMidPosition ();
			if (iNudgeDirection == 0)
			{
				vFinalPosition.y += (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("BonusHighlighterMain_160x40").h * GetNumberOfSymbolPositionsToMove (iReelID, iNudgeDirection));
			}
			else
			{
				vFinalPosition.y -= (assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect ("BonusHighlighterMain_160x40").h * GetNumberOfSymbolPositionsToMove (iReelID, iNudgeDirection));
			}
			return vFinalPosition;
		}
			
		protected virtual float GetNudgingDuration ()
		{
			float dur = 500;
			if (m_bDoingSkillStop)
			{
				dur = 0;
			}
			return dur;
		}

		protected virtual float GetTimeBetweenReelNudges ()
		{
			return GetNudgingDuration ();
		}

		/// <summary>
		/// Queues every nudging sprite to appear and slide to its end position over the nudging
		/// duration, or places it there at once with insta spins. Returns the time plus
		/// GetTimeBetweenReelNudges, which UpdateSpinningReelsState uses to stagger reels when they
		/// do not nudge together.
		/// </summary>
		protected virtual float PerformReelNudge (float fTime, int iReelID)
		{
			int j;

			for (j = 0; j < pList_NudgingSprites[iReelID].Size(); j++)
			{
				PhantomPoint vDest = GetNudgingSpritesEndPosition (iReelID, j, GetNudgeDirection (iReelID));

				if (!bInstaSpinsEnabled)
				{
					pList_NudgingSprites [iReelID] [j].QueueFade (fTime, 0f, 1f, 0f);

					pList_NudgingSprites [iReelID] [j].QueueMove (fTime, pList_NudgingSprites [iReelID] [j].GetMidPosition (), vDest, GetNudgingDuration ());
				}
				else
				{
					pList_NudgingSprites[iReelID][j].SetFadeLevel(1);
					pList_NudgingSprites[iReelID][j].SetMidPosition(vDest);
				}
			}

			fTime += GetTimeBetweenReelNudges ();
			return fTime;
		}

		/// <summary>
		/// Returns 1 unless the free-spin multiplier is enabled, free spins are running and the
		/// multiplier exceeds 1; the default of 5 then applies to colossal payouts.
		/// </summary>
		public virtual int GetColossalReelMultiplier (int iPaylineID)
		{
			int multiplier = 1;

			if (bUseFSMultiplier && IsDoingFreeSpins && iFSMultiplier > 1)
			{
				multiplier = iFSMultiplier;
			}
			return multiplier;
		}

		/// <summary>
		/// During the heat-meter countup the base award is skipped once and the countup flag is
		/// cleared instead.
		/// </summary>
		public override void AwardRemainingCredits ()
		{
			if (!bDoingHeatMeterCountup)
			{
				base.AwardRemainingCredits ();
			} else
			{
				bDoingHeatMeterCountup = false;
			}
		}

		/// <summary>
		/// True when the game is placing bets or no payout check is pending, input is enabled, and
		/// the win meter is not moving.
		/// </summary>
		protected override bool IsCountupAndSpinCompleted ()
		{
			return (m_eGameState == GameStates.PLACING_BETS ||
				!m_bNeedToCheckPayoutStatus) &&
				!bInputDisabled && !pSlotCelebrationManager.IsWinAmountAdjusting ();
		}

		protected virtual PhantomTexture GetRetriggerGraphic()
		{
			return assetMap_Colossal_Graphics.pTexture_RetriggerScreen;
		}

		protected virtual PhantomFont GetRetriggerFont()
		{
			return assetMap_Colossal_Graphics.pFont_RetriggerFont;
		}

		protected virtual PhantomPoint GetRetriggerGraphicLocation()
		{
			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint("RetriggerScreen");
		}

		protected virtual PhantomPoint GetRetriggerTextLocation()
		{
			return assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetMidPoint ("RetriggerText");
		}

		public override void DoSkillStop ()
		{
			base.DoSkillStop ();
			FadeOutAnticipations (PhantomUtil.PhantomGetTimeMS ());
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
		/// During free spins, when the next queued task is click-to-continue, the post-pay delay is
		/// cut to 10 ms.
		/// </summary>
		protected override float GetPostPayDelayTime ()
		{
			if (GetRelevantTaskQueue () != null && GetRelevantTaskQueue ().Size () > 0)
			{
				if (IsDoingFreeSpins && GetRelevantTaskQueue ().First ().iUniqueID == (int)BonusUniqueIds.CLICK_TO_CONTINUE)
				{
					return 10f;
				}
			}
			return base.GetPostPayDelayTime ();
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
		/// Records whether the line now on show is a specific-symbols or scatter line before the
		/// base handler runs; a non-matching event type leaves the flag unchanged.
		/// </summary>
		protected override void HandleShowWinningLine (SlotEvent e)
		{
			SlotEventShowWinningLine asWinningLine = e as SlotEventShowWinningLine;
			if (asWinningLine != null)
			{
				
				WinningLineInfo pWinningLine = (WinningLineInfo)asWinningLine.winningLines.At (asWinningLine.currentShowingIndex);
				bShowingScatterOrFSPayline = pWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS || pWinningLine.winningLineType == WinningLineTypes.SCATTER;
			}

			base.HandleShowWinningLine (e);
		}
	}
}
