/*
 * Runs a six-reel, 80-payline slot on the HydraBlade framework, with a main reel set and a
 * free-spins reel set that share symbol art but differ in animation timing. Setup is split across
 * Init overrides; the asset map built in InitAssetBundles supplies the coordinate loader, the math
 * loader and every texture that the later Init methods read. During a spin, each landed reel stops
 * the next one and counts reels that show a bonus symbol. Three or more such reels queue the
 * free-spins trans-in, or a retrigger while free spins are already running. Each bonus phase is a
 * small state machine driven by iBonusSubstate and by pSprite_Timer, whose queued dummy actions
 * set how long each step waits before the next one runs.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.TheFearlessBride {
	using System.Collections.Generic;
	using Unity.IL2CPP.CompilerServices;
	using UnityEngine;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class TheFearlessBrideSlotGame : HydraBladeSlotGameHD {
		// Assets
		TheFearlessBrideAssetMap assetmap_RS;

		// Coords (Copied from Assetmap for convenience)
		CoordLoader cl_RS;

		// Symbols
		HydraSymbol[] pSymbols_Main;
		/// <summary>
		/// Both arrays hold 13 symbols indexed by symbol id, and each is passed to its own reel set
		/// in InitReelSets.
		/// </summary>
		HydraSymbol[] pSymbols_Free;

		// Game variables
		int iNumBonusSymbolsLanded;
		/// <summary>
		/// Set in AddPrePayBonusRoundsToQueue from the math model and returned by the
		/// GetNumberOf...Awarded overrides.
		/// </summary>
		int iNumFreeSpinsAwarded;
		int iNumRetriggerSpinsAwarded;

		// Sprites
		PhantomSprite pSprite_Timer;
		/// <summary>
		/// Has no image; AreAnyReelsSpinning polls its queued actions to tell whether a bonus hit
		/// animation is still playing.
		/// </summary>
		PhantomSprite pSprite_BonusHitAnimTimer;
		PhantomSprite pSprite_PLT_BG_AECompData;
		PhantomSprite pSprite_INF_BG_Text_BonusTrigger;
		PhantomSprite pSprite_INF_FS_Text_FreeSpins;
		PhantomSprite pSprite_INF_FS_Text_Touch2Start;
		PhantomSprite pSprite_FreeSpinsAwardedCountup;
		PhantomSprite[] pSprite_BonusHitAnim;
		PhantomSprite[] pSprite_Info;
		PhantomSprite pSprite_WhiteTexture;
		PhantomSprite pSprite_BonusGuarantee;
		PhantomSprite pSprite_Retrigger_8;
		PhantomSprite pSprite_Retrigger_15;
		/// <summary>
		/// The full reel frame, saved before InitCoords alters its copy, and used to clip the bonus
		/// hit animations.
		/// </summary>
		private PhantomRect reelFrameRect;
		/// <summary>
		/// Index into pSprite_Info of the banner currently shown, from 0 to 3.
		/// </summary>
		private int currentInfoText;

		// Which substate of the bonus we're in (paytable? trans in? etc.).
		private int iBonusSubstate;

		public override bool HasPostSpinDataSupport
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The dashboard top is the bottom edge of coordinate rect 0, so y 0.1 with h 0.15 gives
		/// 0.25.
		/// </summary>
		public override float GetYCoordForTheTopOfDashboard() {
			float returnValue = assetmap_RS.cl_RS.GetRect(0).y;                // Topmost value of uppermost reelframe
			returnValue += assetmap_RS.cl_RS.GetRect(0).h;                     // Increase returnValue by height of uppermost reelframe
			return returnValue;
		}

		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();
			/*----- Paylines ------*/
			m_iNumberOfPaylines = 80;
			m_iPaylinesBetCount = 80;
			m_iLinesPerBet = 2;

			/* default bet configuration */
			m_iBetPerLine = CONFIG_defaultBetPerLine;

			// Reset game variables
			iNumBonusSymbolsLanded = 0;

			bCountupFreeSpinsInstantly = true;

			// Uses the rate for whichever mode IsDoingFreeSpins reports at init time.
			SetBasePaylineCycleRate(GetPaylineCycleInterval());
		}

		public override float GetPaylineCycleInterval() {
			return GetPaylineCycleIntervals(IsDoingFreeSpins);
		}

		/// <summary>
		/// Free spins cycle paylines twice as fast, 700 against 1400 in the base game. These values
		/// also set the symbol animation lengths and the renderer timing in InitReelSet.
		/// </summary>
		private float GetPaylineCycleIntervals(bool isFreeSpin) {
			if (isFreeSpin) {
				return 700;
			}

			return 1400;
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// Needs a bundle under this key in pLoadedBundles. Every later Init method reads
			// assetmap_RS, so they rely on this having run.
			assetmap_RS = new TheFearlessBrideAssetMap(pLoadedBundles["TheFearlessBride.unity3d"], stageWidth, stageHeight);
		}

		protected override void InitCoords() {
			base.InitCoords();
			cl_RS = assetmap_RS.cl_RS;

			// Set various hydrablade coord rects to be the correct values.
			// Reelframe coords
			PhantomRect reelFrame = new PhantomRect(cl_RS.GetRect(2).x, cl_RS.GetRect(2).y, cl_RS.GetRect(7).x + cl_RS.GetRect(7).w - cl_RS.GetRect(2).x, cl_RS.GetRect(2).h);
			// reelFrame spans from the left edge of reel rect 2 to the right edge of reel rect 7:
			// with rect 2 at x 0.1 and rect 7 at x 0.75 and w 0.1, the width is 0.75. It is cloned
			// before the edits below so the clip rect keeps the full frame.
			reelFrameRect = reelFrame.Clone();

			// Set symbol area
			reelFrame.y += reelFrame.h;
			// Moves the rect to its own bottom edge and zeroes its height, so entry 1 of
			// pList_HydraBladeCoords becomes a zero-height line along the bottom of the reels.
			reelFrame.h = 0;
			pList_HydraBladeCoords.ReplaceAt(1, reelFrame);

			InitScalingVariables();
		}

		public override void InitMathModel() {
			base.InitMathModel();
			mathModel = new TheFearlessBrideMathModel();
			// The math loader comes from the asset map and is attached before InitMathVars is
			// called on the new model.
			mathModel.SetMathLoader(assetmap_RS.ml_RS);
			mathModel.InitMathVars();
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			//Timing Engine
			pSprite_Timer = new PhantomSprite();
			// Has no image. UpdateFSTransIn, UpdateFSRetrigger and UpdateFSTransOut wait for
			// pSprite_Timer's queue to finish; this timer instead holds the spin button during
			// bonus hit animations.
			pSprite_BonusHitAnimTimer = new PhantomSprite();

			pSprite_PLT_BG_AECompData = CreateSpriteFromAE (assetmap_RS.PLT_BG_AECompData, 1);
			// The numbers passed are cl_RS coordinate ids used as mid points. These banners start
			// at fade level 0 and are faded in by the bonus code.
			pSprite_INF_BG_Text_BonusTrigger = CreateSpriteFromTexture (assetmap_RS.pTexture_INF_BG_Text_BonusTrigger, 15, 0);
			pSprite_INF_FS_Text_FreeSpins = CreateSpriteFromTexture (assetmap_RS.pTexture_INF_FS_Text_FreeSpins, 17, 0);
			pSprite_INF_FS_Text_Touch2Start = CreateSpriteFromTexture (assetmap_RS.pTexture_INF_FS_Text_Touch2Start, 16, 0);

			pSprite_FreeSpinsAwardedCountup = new PhantomSprite();
			// Starts with empty text; CountupFreeSpinsWon queues the digits.
			pSprite_FreeSpinsAwardedCountup.CreateFromText("", pAssetMap_Blade.pFont_BigWinFont);
			pSprite_FreeSpinsAwardedCountup.SetMidPosition(cl_RS.GetMidPoint(14));
			pSprite_FreeSpinsAwardedCountup.SetFadeLevel(0.0f);

			// One hit animation per reel, indexed by reel id in HandleReelLandedEvent, so the
			// length matches the six reels.
			pSprite_BonusHitAnim = new PhantomSprite[6];
			for (int iDx = 0; iDx < pSprite_BonusHitAnim.Length; iDx++) {
				pSprite_BonusHitAnim[iDx] = CreateSpriteFromAE(assetmap_RS.SYM_XX_Bonus_Hit_AECompData, 0);
			}

			// Info banner
			pSprite_Info = new PhantomSprite[4];
			for (int infoLoop = 0; infoLoop < pSprite_Info.Length; infoLoop++) {
				// Banner i is placed at coordinate 36 + i, so the four banners use ids 36 to 39.
				pSprite_Info [infoLoop] = CreateSpriteFromTexture(assetmap_RS.pTextures_Info[infoLoop], 36 + infoLoop, 0);
			}
			// Only banner 0 starts visible, and currentInfoText follows it so later code can hide
			// it again.
			pSprite_Info [0].SetFadeLevel(1.0f);
			currentInfoText = 0;

			// Transition In and Out
			pSprite_WhiteTexture = new PhantomSprite ();
			pSprite_WhiteTexture.CreateFromPhantomTexture (assetMap_HydraBase.pTexture_whiteBox);
			pSprite_WhiteTexture.SetMidPositionXY (0.5f, 0.5f);
			pSprite_WhiteTexture.SetFadeLevel (0.0f);
			// Scaled up 40 times around the screen centre. Fading it to 1 and back to 0 gives the
			// white flash that hides the reel-set swaps during trans-in and trans-out.
			pSprite_WhiteTexture.SetScale (40);

			// Bonus Guarantee
			pSprite_BonusGuarantee = new PhantomSprite ();
			pSprite_BonusGuarantee.CreateFromPhantomTexture (pAssetMap_Blade.pTexture_BonusGuarantee);
			pSprite_BonusGuarantee.SetMidPosition (cl_RS.GetMidPoint (0));
			pSprite_BonusGuarantee.SetFadeLevel (0);
			pSprite_BonusGuarantee.SetScale (1.9f);

			// Retrigger Text
			pSprite_Retrigger_8 = CreateSpriteFromAE(assetmap_RS.CEL_FS_Over_8_AECompData, 0);
			pSprite_Retrigger_15 = CreateSpriteFromAE(assetmap_RS.CEL_FS_Over_15_AECompData, 0);
		}

		protected override void InitSymbolLists() {
			base.InitSymbolLists();

			// Rect 1 gives the width and height used for every symbol.
			PhantomRect rect = cl_RS.GetRect(1); // Symbol size
			pSymbols_Main = new HydraSymbol[13];
			pSymbols_Free = new HydraSymbol[13];

			HydraSymbol hydraSym = null;
			for (int iDx = 0; iDx < 13; iDx++) {
				hydraSym = new HydraSymbol (iDx, assetmap_RS.pAnim_MainSymbols [iDx], rect.w, rect.h);
				hydraSym.SetSymbolPay (((TheFearlessBrideMathModel)mathModel).GetHydraSymbolPays (iDx));
				// The main and free copies share art and pays; only the animation length differs,
				// 1400 in the base game and 700 in free spins.
				hydraSym.SetAnimationDuration (GetPaylineCycleIntervals(false));
				pSymbols_Main[iDx] = hydraSym;

				hydraSym = new HydraSymbol (iDx, assetmap_RS.pAnim_MainSymbols [iDx], rect.w, rect.h);
				hydraSym.SetSymbolPay (((TheFearlessBrideMathModel)mathModel).GetHydraSymbolPays (iDx));
				hydraSym.SetAnimationDuration (GetPaylineCycleIntervals(true));
				pSymbols_Free[iDx] = hydraSym;
			}

			// Symbol 0 is wild in both sets, but only the main-set copy gets the wild AE
			// composition as its animation.
			pSymbols_Main [0].SetWildBehavior (true, true);
			pSymbols_Main [0].SetRenderBehavior (true, true);
			pSymbols_Main[0].SetAECompAsSymbolAnimation(assetmap_RS.SYM_XX_Wild_AECompData);

			// Symbol 12 is the bonus and scatter symbol. Its animation length comes from the
			// trigger composition, which replaces the cycle-based length set in the loop above.
			pSymbols_Main [12].SetIsBonusSymbol (true);
			pSymbols_Main[12].SetWildBehavior (false, false);
			pSymbols_Main [12].SetRenderBehavior (true, true);
			pSymbols_Main[12].SetAECompAsSymbolAnimation(assetmap_RS.SYM_XX_Bonus_Trigger_AECompData);
			pSymbols_Main[12].SetAnimationDuration(assetmap_RS.SYM_XX_Bonus_Trigger_AECompData.GetAnimationDuration(-1, -1, -1));
			pSymbols_Main [12].SetIsScatterSymbol (true);

			// Symbols 1 and 2 name each other as tall-symbol pieces, and symbol 1 is not
			// adjustable; the free set repeats this setup.
			pSymbols_Main [1].AddTallSymbolPiece (2);
			pSymbols_Main [1].SetIsAdjustable (false);
			pSymbols_Main [2].AddTallSymbolPiece (1);

			pSymbols_Free [12].SetIsBonusSymbol (true);
			pSymbols_Free[12].SetWildBehavior (false, false);
			pSymbols_Free [12].SetRenderBehavior (true, true);
			pSymbols_Free[12].SetAECompAsSymbolAnimation(assetmap_RS.SYM_XX_Bonus_Trigger_AECompData);
			pSymbols_Free[12].SetAnimationDuration(assetmap_RS.SYM_XX_Bonus_Trigger_AECompData.GetAnimationDuration(-1, -1, -1));
			pSymbols_Free [12].SetIsScatterSymbol (true);

			pSymbols_Free [0].SetWildBehavior (true, true);
			pSymbols_Free [0].SetRenderBehavior (true, true);
			pSymbols_Free [1].AddTallSymbolPiece (2);
			pSymbols_Free [1].SetIsAdjustable (false);
			pSymbols_Free [2].AddTallSymbolPiece (1);
		}

		protected override float GetWinningSymbolMaxScale() {
			return 1.05f;
		}

		protected override void InitReelSets() {
			base.InitReelSets();

			// Both reel sets share one payline configuration. Only their reel strips differ, taken
			// from math sets 0 and 1.
			TheFearlessBridePaylineConfiguration config = new TheFearlessBridePaylineConfiguration();
			int[][] reelStripsMain = ((TheFearlessBrideMathModel)mathModel).GetReelProbsForSet(0);
			int[][] reelStripsFree = ((TheFearlessBrideMathModel)mathModel).GetReelProbsForSet(1);

			InitReelSet(0, m_iBetPerLine, pSymbols_Main, config.GetPaylineShapes(), config.GetPaylineColors(), reelStripsMain);
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, config.GetPaylineShapes(), config.GetPaylineColors(), reelStripsFree);

			// Set reelset 0 to be initially active
			pListReelSets.At(0).SetIsActive(true);
			// InitReelSet leaves every set inactive and hidden, so the main set is switched on
			// here once both are built. UpdateFSTransIn later swaps to set 1.
			pListReelSets.At(0).SetIsVisible(true);
		}

		/// <summary>
		/// Builds one reel set and appends it to pListReelSets, so sets are initialised in id order
		/// and At(id) finds them.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
			// Reel landings call back into HandleReelLandedEvent, which chains the reel stops.
			HydraReelSet reelSet = new HydraReelSet(ShowAsCash);
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetReelSetID(reelSetID);
			reelSet.SetBetPerLine(m_iBetPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			reelSet.SetUseConstantPaylineCycleRate(false);

			for (int iDx = 0; iDx < 6; iDx++) {		//loop through and make 6 reels
				// Each reel takes its strip from reelProbs by reel index, the value 4, and the
				// rect at coordinate 2 plus its index, so reels 0 to 5 use rects 2 to 7.
				HydraSlotReel reel = new HydraSlotReel (iDx, symbols, reelProbs [iDx], 4, cl_RS.GetRect (2 + iDx), true);
				reel.SetUseDirectSymbolSizeOption (true);
				reelSet.Add (reel);												//That gets added to the reelset
			}

			// Set up Blade win stack...
			if (reelSetID == 0) { // Only create the stack for the main reel set.
				// The winstack is built only for set 0. Set 1's renderer receives the same
				// pWinstack, which is why InitReelSets builds set 0 first.
				PhantomArrayList<PhantomRect> miniReelAreas = new PhantomArrayList<PhantomRect>();
				PhantomArrayList<PhantomRect> symAreas = new PhantomArrayList<PhantomRect>();
				// Mini reel areas use rects 25 plus the reel index, and winning symbol areas use
				// rects 8 plus the reel index.
				for (int iDx = 0; iDx < reelSet.GetNumberOfReels(); iDx++) {
					miniReelAreas.Add (cl_RS.GetRect(25 + iDx));
					symAreas.Add (cl_RS.GetRect(8 + iDx));
				}
				PhantomRect miniReelRowOneRect = cl_RS.GetRect(25);
				// A strip as wide as the first mini reel and a quarter of its height, so an h of
				// 0.2 gives 0.05.
				PhantomRect ReflectMiniReelRowArea = new PhantomRect {
					x = miniReelRowOneRect.x,
					y = miniReelRowOneRect.y,
					h = miniReelRowOneRect.h / 4,
					w = miniReelRowOneRect.w
				};
				pWinstack = new TheFearlessBrideWinstack (assetmap_RS.pTexture_MiniReelFrame, cl_RS.GetRect (23), 0.9f, this.ShowAsCash);
				pWinstack.InitGrid(assetMap_HydraBase.pTexture_whiteBox, ReflectMiniReelRowArea.Clone(), miniReelAreas, 4, assetmap_RS.pTilemap_miniReelTextTextures, 1f, cl_RS.GetRect(31), 0, 1, 0);
				pWinstack.InitWinningSymbolArea(symAreas, 1f, default(PhantomRect), default(PhantomRect));
				pWinstack.InitPaysArea(pAssetMap_Blade.pFont_Blue, cl_RS.GetRect(14), 0.5f, assetmap_RS.pTexture_INF_FS_Text_Tally_Pays, cl_RS.GetRect(24));
				pWinstack.InitLineText(pAssetMap_Blade.pFont_Blue, cl_RS.GetRect(33), 0.35f);
				pWinstack.InitBonusGuaranteeComponents(pAssetMap_Blade.pTexture_BonusGuarantee, cl_RS.GetRect(41), 0.25f);
				for (int iDx = 0; iDx < 13; iDx++) { // Loop through and fill in all 13 symbols
					// Each symbol's mini animation is passed as its own Clone().
					pWinstack.SetWinstackAnimatingTilemapForSymbol(iDx, assetmap_RS.pAnim_MiniSymbols[iDx].Clone(), iDx);
				}
			}

			float paylineCycleInterval;
			if (reelSetID == 0) {
				paylineCycleInterval = GetPaylineCycleIntervals (false);
			} else {
				paylineCycleInterval = GetPaylineCycleIntervals (true);
			}

			PhantomTexture uvdensityShadow = assetmap_RS.pTexture_SYM_XX_Shadow;
			float scaleToUVShadowSizeOffsetX = 0.0048828125f;
			float scaleToUVShadowSizeOffsetY = 0.008680556f;
			PhantomPoint scaleToUVShadowSizeOffset = new PhantomPoint(scaleToUVShadowSizeOffsetX, scaleToUVShadowSizeOffsetY);
			// The renderer is given 40 percent of the cycle interval, which is 560 in the base
			// game and 280 in free spins.
			HydraSymbolScalingPaylineRenderer paylineRenderer = new TheFearlessBrideScalingPaylineRenderer (this.GetGlobalReelframeScale, pWinstack, GetWinningSymbolMaxScale(), paylineCycleInterval * 0.4f, pPoint_ReelframeMinCenter, uvdensityShadow, null, null, scaleToUVShadowSizeOffset);
			paylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
			paylineRenderer.SetPaylineCycleRate (paylineCycleInterval);
			((TheFearlessBrideScalingPaylineRenderer)paylineRenderer).InitTallGirlSprites(assetmap_RS.pTexture_SYM_XX_Girl_Full);
			((TheFearlessBrideScalingPaylineRenderer)paylineRenderer).AssignReelSet(reelSet);
			reelSet.AttachPaylineRenderer (paylineRenderer);

			// Start this reel set off as invisible
			reelSet.SetIsActive(false);
			reelSet.SetIsVisible(false);
			reelSet.SetDoBroadcastLineInfo(true);
			// Init runs after all reels, the renderer and the flags are attached.
			reelSet.Init();

			// Appended last, so set ids match list positions when sets are built in order 0, 1.
			pListReelSets.Add(reelSet);
		}

		public override void InitPaycharts() {
			// Paycharts load on demand from the slot's paychart folder and draw into the whole
			// unit rect from 0,0 to 1,1.
			m_pPaychartObject = GetNewHydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect( new PhantomRect( 0f, 0f, 1f, 1f ) );
		}

		protected override HydraPaychart GetNewHydraPaychart() {
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}

		protected override PhantomSprite GetGlobalReelframeScalingSprite() {
			return pSprite_PLT_BG_AECompData;
		}

		public override PhantomSample GetIntroMusic() {
			return assetmap_RS.pSample_RubyStar_GameIntro;
		}

		public override void HandleShowPaycharts(SlotEvent e) {
			ClearWinningLines();
			// Shows the current info banner again, since HandleWinningSpin may have faded it out.
			pSprite_Info [currentInfoText].SetFadeLevel(1.0f);
			assetMap_HydraBase.pSample_Click.Play();
		}

		public override void HandleNextPaychart(SlotEvent e) {
			assetMap_HydraBase.pSample_Click.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e) {
			assetMap_HydraBase.pSample_Click.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e) {
			assetMap_HydraBase.pSample_Click.Play();
		}

		public override void StartStoryboardMusic( float fFadeInTime ) {
			// No music in this game.
		}

		public override void StopStoryboardMusic( float fFadeOutTime ) {
			// No music in this game.
		}
		
		/// <summary>
		/// Clears per-spin state. It picks a banner, zeroes the bonus reel count that
		/// HandleReelLandedEvent raises, hides the bonus guarantee, and stops and fades out every
		/// hit animation.
		/// </summary>
		protected override void ResetSpinBasedVariables() {
			base.ResetSpinBasedVariables();
			EnableRandomInfotext();
			iNumBonusSymbolsLanded = 0;
			bUseBonusGuarantee = false;
			pWinstack.SetBonusGuaranteeShouldAppear (bUseBonusGuarantee);
			for (int iDx = 0; iDx < pSprite_BonusHitAnim.Length; iDx++) {
				pSprite_BonusHitAnim[iDx].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
				pSprite_BonusHitAnim[iDx].SetFadeLevel(0);
			}
		}

		/// <summary>
		/// The reel frame scales down when a spin ends and up when one starts; the two begin hooks
		/// below are left empty.
		/// </summary>
		protected override SlotEventTypes GetSlotEventToTriggerReelFrameScaledown() {
			return SlotEventTypes.SPIN_ENDED;
		}

		protected override SlotEventTypes GetSlotEventToTriggerReelFrameScaleup() {
			return SlotEventTypes.SPIN_STARTED;
		}

		protected override void HandleBeginGlobalScaledown(SlotEvent se) {

		}

		protected override void HandleBeginGlobalScaleup(SlotEvent se) {

		}

		/// <summary>
		/// Reels stop one after another. Each landing tells the next reel to stop, with 150 passed
		/// as its delay, and reel 5, the last of six, stops nothing.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID) {
			base.HandleReelLandedEvent(reelSetID, reelID);

			bool isLastReel = reelID == 5;
			if (!isLastReel) {
				pListReelSets.At(reelSetID).StopReel(reelID + 1, 150);
			}
			// iNumBonusSymbolsLanded counts reels with at least one bonus symbol, not symbols, so
			// a reel showing two adds one.
			if (GetNumberOfBonusSymbolsOnReel(reelSetID, reelID) > 0) {
				iNumBonusSymbolsLanded++;

				// The hit effect plays only while three bonus reels can still be reached;
				// otherwise the normal reel-stop sound plays.
				if (ShouldPlayBonusHitAnimation(reelID)) {
					float fTime = PhantomUtil.PhantomGetTimeMS();

					if (!bInstaSpinsEnabled) {
						// The trigger sound is picked by count, so the third bonus reel plays
						// entry 2 of pSamples_BladeBonusTrigs.
						pSprite_Timer.QueuePlaySound(fTime, pAssetMap_Blade.pSamples_BladeBonusTrigs[iNumBonusSymbolsLanded - 1]);
					}
					// The animation starts 350 after the sound. It fades in at that start and
					// fades out once the composition's full duration has passed.
					fTime += 350;

					// Placed on the first bonus symbol found on this reel.
					pSprite_BonusHitAnim[reelID].SetMidPosition(GetBonusSymbolMidPosition(reelSetID, reelID));
					pSprite_BonusHitAnim[reelID].QueueFadeFromCurrent(fTime, 1.0F, 0.0F);
					pSprite_BonusHitAnim[reelID].QueueStartAnimation(fTime);
					pSprite_BonusHitAnim[reelID].QueueFadeFromCurrent(fTime + assetmap_RS.SYM_XX_Bonus_Hit_AECompData.GetAnimationDuration(-1, -1, -1), 0.0F, 0);

					if (!bInstaSpinsEnabled) {
						// Holds the timer until the hit animation ends. With insta spins nothing
						// is queued here, so the spin button is not held back.
						pSprite_BonusHitAnimTimer.QueueDummyAction(fTime + assetmap_RS.SYM_XX_Bonus_Hit_AECompData.GetAnimationDuration(-1, -1, -1), 1F);
					}
				} else {
					pAssetMap_Blade.pSample_ReelStop.Play();
				}
			} else {
				pAssetMap_Blade.pSample_ReelStop.Play();
			}
		}

		/// <summary>
		/// Both conditions are needed. With fewer than three bonus reels, a running hit animation
		/// does not block the next spin.
		/// </summary>
		protected override bool AreAnyReelsSpinning() {

			// Keep spin button disabled while bonus hit is animating
			return base.AreAnyReelsSpinning() || (!IsBonusHitAnimationFinished() && iNumBonusSymbolsLanded >= 3);
		}

		protected override void HandleWinningSpin(long lWinAmount) {
			// Winning base-game spins hide the info banner; during free spins it stays up.
			base.HandleWinningSpin(lWinAmount);

			if (!IsDoingFreeSpins) {
				pSprite_Info [currentInfoText].SetFadeLevel(0);
			}
		}

		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout) {
			// Fills the winstack with every winning line of the active reel set, using the total
			// bet and the bet per line, before the base payout runs.
			PhantomArrayList<WinningLineInfo> winningLines = pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			if (pWinstack != null) {
				for (int iDx = 0; iDx < winningLines.Size(); iDx++) {
					// Lines with a negative payline index get an empty position list, as
					// GetSlotSymbolPositionsForPayline shows.
					PhantomArrayList<SlotSymbolPosition> symPosition = GetSlotSymbolPositionsForPayline(winningLines.At(iDx));
					pWinstack.AddPaylineInformationForPaylineIndex(0, winningLines.At(iDx).paylineIndex, symPosition, winningLines.At(iDx), winningLines.At(iDx).winningSymbolCount, m_iBetPerLine);
				}
			}
			base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
		}

		protected override int GetNumberOfFreeSpinsAwarded() {
			return iNumFreeSpinsAwarded;
		}

		protected override int GetNumberOfRetriggerSpinsAwarded() {
			return iNumRetriggerSpinsAwarded;
		}

		protected override bool GameDoesClickToContinue() {
			return false;
		}

		protected override bool GameDoesRetriggerFreeSpins() {
			return true;
		}

		protected override bool GameDoesDoTransIn() {
			return true;
		}

		protected override bool GameDoesDoTransOut() {
			return true;
		}

		protected override float GetTimeToShowTriggeredForBonus(int iBonusID) {
			// Trans in to Free Spin
			if (iBonusID == 95) {
				// Both bonus ids wait 50, or 0 with insta spins; any other id waits 0.
				return bInstaSpinsEnabled ? 0 : 50f;
			}
			// Retrigger Free Spin
			else if (iBonusID == 93) {
				return bInstaSpinsEnabled ? 0 : 50f;
			}

			return 0;
		}

		protected override float GetTimeToTransitionOutOfForBonus(int iBonusID) {
			return 0;
		}

		protected override bool ShouldTriggerFSBonus() {
			if (IsDoingFreeSpins) {
				// More than two bonus symbols on the active set trigger the bonus in either mode.
				// This counts symbols on the reels, while AddPrePayBonusRoundsToQueue counts reels
				// that landed a bonus.
				return GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) > 2;
			} else {
				return GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) > 2;
			}
		}

		protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddTransInBonusToQueue(theQueue);

			// Marks the trans-in entry as a bonus line with payline index -2, which
			// GetSlotSymbolPositionsForPayline maps to no positions.
			theQueue.Last().line.winningLineType = WinningLineTypes.BONUS;
			theQueue.Last().line.paylineIndex = -2;
		}

		protected override void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddRetriggerBonusToQueue(theQueue);
			// Retrigger lines take their winning lines from the active reel set, and
			// SetWinningLinesForBonus below tags each line with that set id.
			SetWinningLinesForBonus (theQueue.Last(), GetAppropriateReelSet());
		}

		protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery) {
			base.SetWinningLinesForBonus (pBonusInfo, iSetIDToQuery);
			pBonusInfo.line.iReelSet = iSetIDToQuery;
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			
			// The only time we'll potentially trigger the bonus round is if we're not doing free spins.
			if (!IsDoingFreeSpins && iNumBonusSymbolsLanded >= 3) {
				// The spin count comes from the math model by the number of bonus reels, so four
				// bonus reels ask GetNumberOfInitialFreeSpins(4). The trans-in is queued ahead of
				// the free-spins bonus itself.
				iNumFreeSpinsAwarded = ((TheFearlessBrideMathModel)mathModel).GetNumberOfInitialFreeSpins(iNumBonusSymbolsLanded);
				pSprite_Info [currentInfoText].SetFadeLevel(0);
				
				if (GameDoesDoTransIn()) {
					AddTransInBonusToQueue(theQueue);
				}
				AddFreeSpinsBonusToQueue(theQueue);
			}
			
			// Now check for retriggers.
			if (IsDoingFreeSpins && GameDoesRetriggerFreeSpins() && iNumBonusSymbolsLanded >= 3) {
				// Setting bHasRetriggered here stops AddPostPayBonusRoundsToQueue from queuing a
				// trans-out on the same spin. InitFSRetrigger shows a banner only for 8 or 15
				// spins.
				iNumRetriggerSpinsAwarded = ((TheFearlessBrideMathModel)mathModel).GetNumberOfRetriggerFreeSpins(iNumBonusSymbolsLanded);
				bHasRetriggered = true;
				AddRetriggerBonusToQueue(theQueue);
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			
			// We should exit bonus mode IF we have no free spins remaining, we didn't retrigger, and trans out is enabled.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered && GameDoesDoTransOut()) {
				// Trans-out is queued only after the last free spin is used and no retrigger
				// happened.
				AddTransOutBonusToQueue(theQueue);
			}
		}

		public override void InitBonusTriggered() {
			base.InitBonusTriggered();
			MakeWinstackVisible ();
		}

		protected override void InitFSTransIn() {
			base.InitFSTransIn();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float bannerDuration = assetmap_RS.SYM_XX_Bonus_Trigger_AECompData.GetAnimationDuration(-1, -1, -1);
			float freeSpinWinCountupDuration = 0f;

			// Both offsets are set before the banner timeline, because the win offset decides
			// whether a countup of the triggering win runs alongside it.
			SetFreeSpinWinOffset();
			SetBonusGuaranteeOffset (CalculateBonusGuaranteeOffset ());

			if (iFreeSpinWinOffset > 0){
				((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).DoSpoofFreeSpinOffsetCountup(iFreeSpinWinOffset, GetTotalBetAmount(true), fTime);
				freeSpinWinCountupDuration = ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).GetSpoofFreeSpinOffsetCountupDuration(GetTotalBetAmount(true), iFreeSpinWinOffset);
			}
				
			pSprite_INF_BG_Text_BonusTrigger.QueueFadeFromCurrent (fTime, 1, 100);
			// The trigger banner holds for the longer of the trigger animation and the win
			// countup. With 2000 and 3200 it holds for 3200, then swaps to the free spins banner.
			fTime += Mathf.Max (bannerDuration, freeSpinWinCountupDuration);
			pSprite_INF_BG_Text_BonusTrigger.QueueFadeFromCurrent (fTime, 0, 100);
			pSprite_INF_FS_Text_FreeSpins.QueueFadeFromCurrent (fTime, 1, 100);
			pSprite_FreeSpinsAwardedCountup.QueueFadeFromCurrent(fTime, 1, 100);
			// The spin count starts when the trigger banner leaves. pSprite_Timer waits only until
			// this swap time, so the countup can carry on into the tap-to-start substate.
			CountupFreeSpinsWon(fTime);

			if (!bInstaSpinsEnabled) {
				pSprite_Timer.QueueDummyAction(fTime, 0);
			}
			// Substate 1 makes UpdateFSTransIn wait for a tap once pSprite_Timer is done.
			iBonusSubstate = 1;

		}

		/// <summary>
		/// Runs each frame during trans-in. Substate 1 waits for a tap, 2 swaps reel sets behind
		/// the white flash, and 3 plays the intro sound and calls CheckPayoutStatus; each step
		/// starts only after pSprite_Timer finishes its queued wait.
		/// </summary>
		protected override void UpdateFSTransIn() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			pSlotCelebrationManager.UpdateAccumulator();

			// Introduce new Free Spin game and wait for tap
			if (pSprite_Timer.ActionsComplete () && iBonusSubstate == 1) {
				// Insta spins count as a tap, so the prompt is skipped.
				bool isTapped = PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;
				// The prompt pulses on a 1500 cycle: it fades in over 500, fades out from 750, and
				// ends with a dummy at 1500. A new cycle is queued only after the previous one
				// ends.
				if (pSprite_INF_FS_Text_Touch2Start.ActionsComplete () && !isTapped) {
					pSprite_INF_FS_Text_Touch2Start.QueueFade (fTime, 0, 1, 500);
					fTime += 750;
					pSprite_INF_FS_Text_Touch2Start.QueueFade (fTime, 1, 0, 500);
					fTime += 750;
					pSprite_INF_FS_Text_Touch2Start.QueueDummyAction (fTime, 0);
				}

				if (isTapped) {

					// White fades in over 500 and the timer waits for it, so the swap in substate
					// 2 happens behind a fully white screen.
					pSprite_WhiteTexture.QueueFadeFromCurrent (fTime, 1, 500);
					fTime += 500;

					if (!bInstaSpinsEnabled) {
						pSprite_Timer.QueueDummyAction(fTime, 0);
					}
					iBonusSubstate = 2;
				}
			} else if (pSprite_Timer.ActionsComplete () && iBonusSubstate == 2) {

				// Make win stack and banners invisible
				MakeWinstackInvisible ();
				// Pending prompt and countup actions are cleared so they cannot fade these sprites
				// back in after the fade-out queued here.
				pSprite_INF_FS_Text_Touch2Start.ClearActionsQueue ();
				pSprite_INF_FS_Text_Touch2Start.QueueFadeFromCurrent (fTime, 0f, 100);
				pSprite_INF_FS_Text_FreeSpins.QueueFadeFromCurrent (fTime, 0, 100);
				pSprite_FreeSpinsAwardedCountup.ClearActionsQueue ();
				pSprite_FreeSpinsAwardedCountup.QueueFadeFromCurrent (fTime, 0, 100);

				// Switch to the free spins reelset.
				pListReelSets.At(0).SetIsActive(false);
				pListReelSets.At(0).SetIsVisible(false);
				// The free set is randomized before it is shown.
				pListReelSets.At(1).RandomizeReels();
				pListReelSets.At(1).SetIsActive(true);
				pListReelSets.At(1).SetIsVisible(true);

				// Picks a banner again now that free spins mode swaps banner 2 for banner 3.
				EnableRandomInfotext ();

				// The white cover starts fading out 50 after the swap and takes 500.
				fTime += 50;
				pSprite_WhiteTexture.QueueFadeFromCurrent (fTime, 0, 500);
				fTime += 500;

				if (!bInstaSpinsEnabled) {
					pSprite_Timer.QueueDummyAction(fTime, 0);
				}
				iBonusSubstate = 3;

			} else if (pSprite_Timer.ActionsComplete () && iBonusSubstate == 3) {

				if (!bInstaSpinsEnabled) {
					pSprite_Timer.QueuePlaySound(fTime, assetmap_RS.pSample_RS_BONUS_INTRO_V4);
				}
				CheckPayoutStatus();
			}
		}

		// Returns end time of celebration, to determine duration of the animation
		protected float CountupFreeSpinsWon(float fTime) {

			// Indices of the free spin count ranges
			int fsCase10_15 = 1;
			int fsCase16_20 = 2;
			int fsCaseOver20 = 3;

			// Create a bool list 
			bool[] boolList = new bool[4];

			// Time between each countup step
			float speed;

			// Step time shrinks as the count grows, so 10, 15 and 20 spins all take about 1250 (10
			// × 125, 15 × 83.33, 20 × 62.5). Above 50 no flag is set, so the count runs at 25 per
			// step with no sound.
			if (GetNumberOfFreeSpinsAwarded() <= 10) {
				speed = 125f;
				boolList[0] = true;
			} else if (GetNumberOfFreeSpinsAwarded() <= 15) {
				speed = 83.33f;
				boolList[fsCase10_15] = true;
			} else if (GetNumberOfFreeSpinsAwarded() <= 20) {
				speed = 62.5f;
				boolList[fsCase16_20] = true;
			} else if (GetNumberOfFreeSpinsAwarded() <= 50) {
				speed = 25f;
				boolList[fsCaseOver20] = true;
			} else {
				speed = 25f;
			}
			
			// Count up from 1 to total free spins
			for (int i = 1; i <= GetNumberOfFreeSpinsAwarded(); i++) {
				// Step i is queued at the start time plus (i − 1) times speed.
				pSprite_FreeSpinsAwardedCountup.QueueChangeText (fTime, i.ToString());

				// 1. Up to 10 spins: sound on every step
				if (boolList[0]) {
					pSprite_FreeSpinsAwardedCountup.QueuePlaySound (fTime, assetMap_HydraBase.pSample_menuup);
				// 2. 11 to 20 spins: sound on every second step
				} else if (boolList[fsCase10_15] || boolList[fsCase16_20]) {
					// With 12 spins, sounds play at steps 2, 4, 6, 8, 10 and 12, six in all.
					if ((i % 2) == 0) {
						pSprite_FreeSpinsAwardedCountup.QueuePlaySound (fTime, assetMap_HydraBase.pSample_menuup);
					}
				// 3. 21 to 50 spins: sound on every sixth step
				} else if (boolList[fsCaseOver20]) {
					// With 30 spins, sounds play at steps 6, 12, 18, 24 and 30.
					if ((i % 6) == 0) {
						pSprite_FreeSpinsAwardedCountup.QueuePlaySound (fTime, assetMap_HydraBase.pSample_menuup);
					}
				}

				// The returned time is the start plus count times speed, so 12 spins at 83.33 end
				// about 1000 after the start.
				fTime += (speed);
			}
			return fTime;
		}

		protected override void InitFSRetrigger() {
			base.InitFSRetrigger();
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// Only 8 and 15 have a banner. Any other count queues no banner, and the timer wait
			// starts at the current time.
			switch (iNumRetriggerSpinsAwarded) {
			case 8:
				pSprite_Retrigger_8.QueueFadeFromCurrent(fTime, 1, 100);
				// Each banner stays up for the trigger composition's duration, not its own.
				fTime += assetmap_RS.SYM_XX_Bonus_Trigger_AECompData.GetAnimationDuration(-1, -1, -1);
				pSprite_Retrigger_8.QueueFadeFromCurrent(fTime, 0, 100);
				break;
			case 15:
				pSprite_Retrigger_15.QueueFadeFromCurrent(fTime, 1, 100);
				fTime += assetmap_RS.SYM_XX_Bonus_Trigger_AECompData.GetAnimationDuration(-1, -1, -1);
				pSprite_Retrigger_15.QueueFadeFromCurrent(fTime, 0, 100);
				break;
			}

			if (!bInstaSpinsEnabled) {
				pSprite_Timer.QueueDummyAction(fTime, 0);
			}
		}

		protected override void UpdateFSRetrigger() {

			// Payout checking resumes once the retrigger wait has finished.
			if (pSprite_Timer.ActionsComplete()) {
				CheckPayoutStatus();
			}
		}

		protected override void InitFSTransOut() {
			// The guarantee applies when the free-spin win plus the scatter offset is below
			// guarantee credits times bet per line. A guarantee of 50 at 2 per line is 100, so a
			// win of 60 with offset 20 (80) shows it.
			bUseBonusGuarantee = m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < ((TheFearlessBrideMathModel)mathModel).GetBonusGuaranteeCredits() * m_iBetPerLine;
			pWinstack.SetBonusGuaranteeShouldAppear (bUseBonusGuarantee);
			float fTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_WhiteTexture.QueueFadeFromCurrent(fTime, 1, 500);

			if (!bInstaSpinsEnabled) {
				pSprite_Timer.QueuePlaySound(fTime, assetmap_RS.pSample_RS_BONUS_OUTRO_V4);
				fTime += 500;
				pSprite_Timer.QueueDummyAction(fTime, 0);
			}
			// Resets the substate, since UpdateFSTransOut starts from 0.
			iBonusSubstate = 0;	// reset
		}

		protected override void UpdateFSTransOut() {
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// Substate 0 runs once the white fade has finished. It restores normal spins under the
			// white cover, fades the cover out, and shows the guarantee banner for 1800 if it
			// applies; substate 1 then waits for all of that before CheckPayoutStatus.
			if (pSprite_Timer.ActionsComplete() && iBonusSubstate == 0) {
				pSprite_Info [currentInfoText].SetFadeLevel(0F);
				CalibrateNormalSpins();
				fTime += 50;
				pSprite_WhiteTexture.QueueFadeFromCurrent(fTime, 0, 500);
				fTime += 500;
				if (bUseBonusGuarantee) {
					pSprite_BonusGuarantee.QueueFadeFromCurrent (fTime, 1, 100);
					pSprite_BonusGuarantee.QueuePlaySound (fTime, assetmap_RS.pSample_BonusGuarantee);
					fTime += 1800;
					pSprite_BonusGuarantee.QueueFadeFromCurrent (fTime, 0, 100);
				}
				if (!bInstaSpinsEnabled) {
					pSprite_Timer.QueueDummyAction(fTime, 0);
				}

				iBonusSubstate = 1;
			} else if (pSprite_Timer.ActionsComplete() && iBonusSubstate == 1) {
				CheckPayoutStatus();
			}

		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line) {
			// Tops the free-spin win up to the guarantee less the offset. With a 100 guarantee and
			// an offset of 20, a win of 60 becomes 80, so win plus offset reaches 100; the test is
			// the same as in InitFSTransOut.
			if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < ((TheFearlessBrideMathModel)mathModel).GetBonusGuaranteeCredits() * m_iBetPerLine) {
				m_i64FreeSpinWinAmount = ((TheFearlessBrideMathModel)mathModel).GetBonusGuaranteeCredits() * m_iBetPerLine - i64BonusGuaranteeOffset;
			}
			// The win is reported as a bonus line on the main reel set, using that set's bonus
			// symbols and the text from GetFreeSpinsPaidText.
			WinningLineInfo dummyFSTriggeringLine = GetDummyFSTriggeringWinningLine(0);
			dummyFSTriggeringLine.creditsWon = m_i64FreeSpinWinAmount;
			dummyFSTriggeringLine.text = GetFreeSpinsPaidText(m_i64FreeSpinWinAmount);
			dummyFSTriggeringLine.winningLineType = WinningLineTypes.BONUS;
			pListReelSets.At(0).AddWinningLine(dummyFSTriggeringLine);
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration() {
			return 0;
		}

		public override void CalibrateFreeSpins() {
			// Custom behavior, don't calibrate anything.
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			// Shows the winstack again, since trans-in hid it with MakeWinstackInvisible.
			MakeWinstackVisible();

		}

		protected override void UpdateSprites() {
			//Timing engine
			pSprite_Timer.Update();
			pSprite_BonusHitAnimTimer.Update();

			pSprite_PLT_BG_AECompData.Update();

			for (int iDx = 0; iDx < pSprite_Info.Length; iDx++) {
				pSprite_Info [iDx].Update ();
			}

			pSprite_INF_BG_Text_BonusTrigger.Update();
			pSprite_INF_FS_Text_FreeSpins.Update();
			pSprite_INF_FS_Text_Touch2Start.Update();
			pSprite_FreeSpinsAwardedCountup.Update();

			for (int iDx = 0; iDx < pSprite_BonusHitAnim.Length; iDx++) {
				pSprite_BonusHitAnim[iDx].Update();
			}

			pSprite_WhiteTexture.Update();
			pSprite_BonusGuarantee.Update();
			pSprite_Retrigger_8.Update();
			pSprite_Retrigger_15.Update();
		}

		public override void RenderReelPlateLayer() {
			base.RenderReelPlateLayer();
			pSprite_PLT_BG_AECompData.Draw();
		}

		public override void RenderGameLogoAndInfoBanners() {
			base.RenderGameLogoAndInfoBanners();

			for (int iDx = 0; iDx < pSprite_Info.Length; iDx++) {
				pSprite_Info [iDx].Draw ();
			}

			pSprite_INF_BG_Text_BonusTrigger.Draw();
			pSprite_INF_FS_Text_FreeSpins.Draw();
			pSprite_INF_FS_Text_Touch2Start.Draw();
			pSprite_FreeSpinsAwardedCountup.Draw();
			// The winstack is drawn only outside free spins.
			if (!IsDoingFreeSpins) {
				pWinstack.Draw();
			}
		}

		public override void RenderSymbolOverlayLayer() {
			base.RenderSymbolOverlayLayer();

			for (int iDx = 0; iDx < pSprite_BonusHitAnim.Length; iDx++) {
				// Hit animations are clipped to the reel frame saved in InitCoords, so they do not
				// draw past the reels.
				DrawUtils.SetClipRect(reelFrameRect);
				pSprite_BonusHitAnim[iDx].Draw();
				DrawUtils.UnSetClipRect();
			}
		}

		public override void RenderGameOverlay() {
			base.RenderGameOverlay();

			// Drawn in this order, so the white cover comes last and sits over the retrigger and
			// guarantee banners during transitions.
			pSprite_Retrigger_8.Draw();
			pSprite_Retrigger_15.Draw();
			pSprite_BonusGuarantee.Draw();
			pSprite_WhiteTexture.Draw();

		}

		// ---------------- CHEAT WINDOW STUFF -------------
		protected override void InitCheatWindow() {
			base.InitCheatWindow();
			// Adds the free-spin cheat and a button that sets the free-spin count to 1.
			GenerateFreeSpinsCheat();

			pCheatWindow.AddCustomCheat("Reset FS", GenerateResetNumberOfFSCheat, true);
		}

		private void GenerateResetNumberOfFSCheat(ButtonEvent e) {
			SetNumberOfFreeSpins (1);
		}

		private void GenerateFreeSpinsCheat() {
			// Stops are indexed by reel set, then reel, then entry 0, and both sets get the same
			// six stops.
			int[][][] reelStops = HydraUtil.CreateActiveReelStops (2, 6);
			reelStops [0][0][0] = 11;		// This is the "Real spin" that triggers the FS.
			reelStops [0][1][0] = 2;
			reelStops [0][2][0] = 6;
			reelStops [0][3][0] = 5;
			reelStops [0][4][0] = 8;
			reelStops [0][5][0] = 21;
			reelStops [1][0][0] = 11;		// This is the "Real spin" that triggers the FS.
			reelStops [1][1][0] = 2;
			reelStops [1][2][0] = 6;
			reelStops [1][3][0] = 5;
			reelStops [1][4][0] = 8;
			reelStops [1][5][0] = 21;

			pCheatWindow.ActivateFreeSpinCheat (reelStops);
		}

		//------------------------- Helper Functions -------------------
		private PhantomSprite CreateSpriteFromAE(AnimatingAEComposition ae, float fade) {
			PhantomSprite sprite = new PhantomSprite();
			// Each sprite gets its own Clone() of the composition, centred on the screen at 0.5,
			// 0.5.
			sprite.CreateFromAnimatingAEComposition(ae.Clone());
			sprite.SetMidPositionXY(0.5f, 0.5f);
			sprite.SetFadeLevel(fade);
			return sprite;
		}

		/// <summary>
		/// coordEnum is a cl_RS coordinate id whose mid point places the sprite.
		/// </summary>
		private PhantomSprite CreateSpriteFromTexture(PhantomTexture pTexture, int coordEnum, float fadeLevel) {
			PhantomSprite pSprite = new PhantomSprite();
			pSprite.CreateFromPhantomTexture(pTexture);
			pSprite.SetMidPosition(cl_RS.GetMidPoint(coordEnum));
			pSprite.SetFadeLevel(fadeLevel);
			return pSprite;
		}

		private PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(WinningLineInfo payline) {
			PhantomArrayList<SlotSymbolPosition> retVal = new PhantomArrayList<SlotSymbolPosition>();
			// Negative indices, such as -2 on the trans-in line, give an empty list. The shape
			// holds one row per reel, so {1, 2, 1, …} gives (0,1), (1,2), (2,1) and so on.
			if (payline.paylineIndex > -1) {
				int[] reelSet = pListReelSets.At(GetAppropriateReelSet()).GetPaylineShape(payline.paylineIndex);
				for (int iDx = 0; iDx < reelSet.Length; iDx++) {
					int symbolRow = reelSet[iDx];
					retVal.Add(new SlotSymbolPosition(iDx, symbolRow));
				}
			}
			return retVal;
		}

		private PhantomPoint GetBonusSymbolMidPosition(int iSetID, int iReelID) {
			PhantomPoint touchedPoint = new PhantomPoint(0, 0);
			HydraSymbol pSymbol;
			// Rows run from 1 to the visible row count. The first bonus symbol found wins, and (0,
			// 0) is returned when the reel shows none.
			for (int iDx = 1; iDx < pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReelID) + 1; iDx++) {
				pSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, iDx);
				if (pSymbol.IsBonusSymbol()) {
					touchedPoint = pListReelSets.At(iSetID).GetReel(iReelID).GetSymbolMidPosition(iDx);
					break;
				}
			}
			return touchedPoint;
		}

		private WinningLineInfo GetDummyFSTriggeringWinningLine(int reelSetID) {
			PhantomArrayList<HydraSymbol> winningLineSymbolList = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSymbol = null;
			int dummyWinningLineReelSetID = 0;					// This will always be the main reelset ID;

			WinningLineInfo dummyWinningLine = new WinningLineInfo();
			dummyWinningLine.winningLineType = WinningLineTypes.BONUS;

			int iReelID;
			int iRow;
			// Every visible bonus symbol on every reel of the main set is collected, so four
			// symbols on screen give a winningSymbolCount of 4.
			for(iReelID = 0; iReelID < pListReelSets.At(dummyWinningLineReelSetID).GetNumberOfReels(); iReelID++) {
				for(iRow = 1; iRow < pListReelSets.At(dummyWinningLineReelSetID).GetNumberOfVisibleRowsForReel(iReelID) + 1; iRow++) {
					pSymbol = pListReelSets.At(dummyWinningLineReelSetID).GetHydraSymbolImage(iReelID, iRow);
					if(pSymbol.IsBonusSymbol()) {
						dummyWinningLine.AddSymbolOfInterest(iReelID, iRow);
						dummyWinningLine.SetWinningHydraSymbol(pSymbol);
						winningLineSymbolList.Add(pSymbol);
						// do not break;
					}
				}
			}
			dummyWinningLine.winningSymbolCount = winningLineSymbolList.Size();
			dummyWinningLine.SetSymbolsInPayline(winningLineSymbolList);
			dummyWinningLine.payboxColor = this.GetColorForBonusPaybox();

			return dummyWinningLine;
		}

		private long CalculateBonusGuaranteeOffset() {
			int i;
			long offSet = 0;
			// Sums the credits of every scatter-only line on the main set, so lines of 20 and 10
			// give 30. The guarantee checks subtract this sum so the scatter pay counts toward the
			// guarantee.
			PhantomArrayList<WinningLineInfo> scatterWins = pListReelSets.At(0).GetDummyScatterOnlyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			for (i = 0; i < scatterWins.Size(); i++) {
				offSet += scatterWins.At(i).creditsWon;
			}
			return offSet;
		}

		// Shows a randomly chosen info banner
		private void EnableRandomInfotext() {
			// Hides the current banner first, so only one banner shows after the call.
			pSprite_Info [currentInfoText].SetFadeLevel(0);
			// Integer Random.Range excludes its maximum, so IDLE and the new index fall in 0 to 2.
			// One call in three picks a new banner; otherwise the old one is kept.
			int IDLE = UnityEngine.Random.Range(0, 3);
			if (IDLE == 0) {
				currentInfoText = UnityEngine.Random.Range(0, 3);
			}

			// Banner 3 shows only in free spins and banner 2 only outside them, so index 2 and
			// index 3 are swapped to match the mode.
			if (IsDoingFreeSpins && (currentInfoText == 2)) {
				currentInfoText = 3;
			} else if (!IsDoingFreeSpins && (currentInfoText == 3)) {
				currentInfoText = 2;
			}
			pSprite_Info [currentInfoText].SetFadeLevel(1.0f);
		}

		private bool ShouldPlayBonusHitAnimation(int reelID) {
			bool retVal = false;
			// Plays when enough later reels remain for three bonus reels. On reel 3 with one bonus
			// reel landed, 2 are needed, and reels 4 and 5 count if they pass the check below;
			// once three have landed the threshold is 0 or less, so it always plays.
			if (GetNumberOfReelsLeftThatCanLandBonusSymbols(reelID) >= 3 - iNumBonusSymbolsLanded) {
				retVal = true;
			}
			return retVal;
		}

		private int GetNumberOfReelsLeftThatCanLandBonusSymbols(int iCurReelID) {
			int numReels = 0;

			for (int iDx = iCurReelID + 1; iDx < pListReelSets.At(GetAppropriateReelSet()).GetNumberOfReels(); iDx++) {
				// A later reel counts when GetNumberOfSymbolsOnReel for it with 0 returns less
				// than 4.
				if (pListReelSets.At(GetAppropriateReelSet()).GetNumberOfSymbolsOnReel(iDx, 0) < 4) {
					numReels++;
				}
			}
			return numReels;
		}

		private bool IsBonusHitAnimationFinished() {
			return pSprite_BonusHitAnimTimer.ActionsComplete();
		}

		// ------- COLLECTABLES CODE... DON'T MODIFY ---- //
		public override bool CollectablesEnabled() {
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
			base.SetupCollectablesInfo(collectableInfo);

			int numNormalSpins = 24;

			// Both reel sets use 24 normal spins; only the last argument differs between the two
			// sets.
			collectableInfo.SetReelSetInfo(0, numNormalSpins, -1);
			collectableInfo.SetReelSetInfo(1, numNormalSpins, 92);
		}
	}
}
