/*
 * Drives a slot-game win panel that shows the pay amount, a line-type label, the line number, a
 * grid of cells coloured to mark where winning symbols sit, and a row of mini-symbol sprites for
 * the win being shown. NewWinstack takes its sprites from an IWinstackAssets object when
 * constructed and keeps every sprite it ticks in one update/draw list. It subscribes to three slot
 * events: a spin start fades the logo back in and the win parts out. Each show-winning-line event
 * clears the grid and mini symbols, then rebuilds them for that line's type, and a
 * clear-winning-lines event resets the panel once per spin using a flag set at spin start.
 * WinstackGridCell pairs the front and back sprites of one grid cell so they fade together.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Listeners are registered in the constructor and removed only by Destroy, so an instance
	/// keeps reacting to slot events until Destroy is called.
	/// </summary>
	public class NewWinstack
        : IWinstack
	{
		/// <summary>
		/// These values index pSprite_LineType: DisplayLineType shows the sprite at the chosen
		/// index and hides the rest, so the assets must return the label sprites in this order.
		/// </summary>
		public const int LINE_TYPE_LINE       = 0;
		public const int LINE_TYPE_SCATTER    = 1;
		public const int LINE_TYPE_BONUS      = 2;
		public const int LINE_TYPE_COMBO      = 3;
		public const int LINE_TYPE_AGGREGATE  = 4;

        //
        // Constructor
        //

        public NewWinstack(IWinstackAssets winAssets, bool bShowAsCash = true)
		{
			this.winstackAssets = winAssets;
			this.bEnabled = true;
			this._bShowAsCash = bShowAsCash;

			this.fDict_MiniSymbolScaleOverrides = new Dictionary<int, float>();
			this.fDict_MiniSymbolSpaceFactorOverrides = new Dictionary<int, float>();
			this.sDict_BonusDisplayTexts = new Dictionary<int, string>();
			this.fDict_GridCellNonLineFadeTarget = new Dictionary<int, float>();
			this.bDict_SymbolUsesAECompForMiniSymbol = new Dictionary<int, bool>();
			this.pDict_AssetReplacementsForSymbolIndex = new Dictionary<int, PhantomSprite>();
            this.bDict_SymbolUsesReplacementForCombinations = new Dictionary<int, bool>();
            this.pDict_AssetReplacementForCombinations = new Dictionary<int, PhantomSprite>();
            // The update/draw list must exist before CreateWinstack runs, because CreateWinstack
            // appends to it.
            this.pSpriteList_UpdateDraw = new List<PhantomSprite>();

			this.bonusPaylineSymbolSearch = new WinningSymbolPaylineSearch();
			
			// CreateWinstack scales the mini-symbol sprites with fMiniSymbolScale as it stands
			// here, the field default 0.45, so a later MiniSymbolScale assignment only takes
			// effect when PopulateMiniSymbols rescales each sprite.
			CreateWinstack();
			// Subscribes to the static dispatcher; Destroy undoes this.
			AddSlotEventListeners();
		}

        //
        // Instance Properties
        //

        public IWinstackPaylineSymbolSearch BonusPaylineSymbolSearch {
			// Replaces the default WinningSymbolPaylineSearch, which picks the mini symbols for
			// any line that is not LINE, AGGREGATION or COMBINATION.
			set {this.bonusPaylineSymbolSearch = value;}
		}
		public float NonPaylineSymbolFadeTarget {
			// Fallback value for GetGridCellFadeColor when no per-payline target was added.
			set {fNonPaylineSymbolFadeTarget = value;}
		}
		public float MiniSymbolScale {
			// Fallback mini-symbol scale used by GetScaleForMiniSymbol when a symbol has no scale
			// override.
			set {this.fMiniSymbolScale = value;}
		}
		public float MiniSymbolSpacingFactor {
			// Multiplied by the width of the mini-symbol origin rect to get the gap between
			// neighbouring mini symbols in RespaceMiniSymbolSprites.
			set {this.fMiniSymbolSpacingFactor = value;}
		}
		public bool AnimateSymbolsInWinstack {
			// When true, AE-comp mini symbols share the symbol's own animating comp; when false,
			// they get a stopped clone.
			set {this.bAnimateSymbolsInWinstack = value;}
		}
		public bool ShowDecimalsInWinAmount {
			// Passed straight to HydraUtil.GetFormattedNumberStringFromPennies together with
			// DecimalsInWinAmount when the pay text is built.
			set {this.bShowDecimalsInWinAmount = value;}
		}
		public int DecimalsInWinAmount {
			set {this.iNumberOfDecimalPlaces = value;}
		}
		/// <summary>
		/// When false, Reset and all three event handlers return at once and change nothing.
		/// </summary>
		public bool Enabled {
			get {return bEnabled;}
			set {this.bEnabled = value;}
		}
		/// <summary>
		/// True means the next winning line must swap the logo for the pays text and mini symbols.
		/// The handlers set and clear this flag, so writing it from outside changes whether that
		/// swap happens.
		/// </summary>
		public bool ShouldFadeInPaysAndFadeOutLogo {
			get {return bFadeInPaysAndFadeOutLogo;}
			set {this.bFadeInPaysAndFadeOutLogo = value;}
		}
		public PhantomSprite GetCellGridBackground {
			get {return pSprite_CellGridBackground;}
		}

        //
        // Instance Methods
        //
        public PhantomSprite GetLineType(int iLineType) {
			// No bounds check: iLineType is expected to be one of the LINE_TYPE constants.
			return pSprite_LineType[iLineType];
		}
		public virtual void Update()
		{
			// Ticks sprites in insertion order and skips null entries, which can come from asset
			// getters or grid-cell layers.
			foreach (PhantomSprite phantomSprite in pSpriteList_UpdateDraw) {
                if (phantomSprite != null) {
                    phantomSprite.Update();
                }
			}
		}
		public virtual void Draw()
		{
			// Draw calls follow list order: panel, logo, cell background, pays graphic and font,
			// cell layers, labels, line number, mini symbols, then any sprites added by
			// AddWinningPaysSprites or AddCombinationsSprites.
			foreach (PhantomSprite phantomSprite in pSpriteList_UpdateDraw) {
                if (phantomSprite != null) {
                    phantomSprite.Draw();
                }
			}
		}
		/// <summary>
		/// Replaces the default-constructed winning-pays sprites with the caller's, starts them
		/// hidden and adds them to the draw list. DisplayAggregateLineText shows them later.
		/// </summary>
		public void AddWinningPaysSprites(PhantomSprite pSpriteWinningPay, PhantomSprite pSpriteLetterS, PhantomSprite pSpriteWinningPaysFont) {
			pSprite_WinningPay = pSpriteWinningPay;
			pSprite_LetterS_WinningPays = pSpriteLetterS;
			pSprite_WinningPaysFont = pSpriteWinningPaysFont;
			pSprite_WinningPaysFont.SetFadeLevel(0.0f);
			pSprite_WinningPay.SetFadeLevel(0.0f);
			pSprite_LetterS_WinningPays.SetFadeLevel(0.0f);
			pSpriteList_UpdateDraw.Add(pSprite_WinningPay);
			pSpriteList_UpdateDraw.Add(pSprite_LetterS_WinningPays);
			pSpriteList_UpdateDraw.Add(pSprite_WinningPaysFont);
		}
        /// <summary>
        /// Replaces the default combination text sprites and stores the point on which the
        /// combination mini symbol is centred. It also adds pSprite_MiniSymbol_Combinations, the
        /// class's own sprite, which HandleShowWinningLine rebuilds for each combination win.
        /// </summary>
        public void AddCombinationsSprites(PhantomSprite pSpriteCombination, PhantomSprite pSpriteLetterS, PhantomSprite pSpriteCombintationsFont, PhantomPoint pPointMiniSymbol)
		{
			pSprite_Combination = pSpriteCombination;
			pSprite_LetterS_Combinations = pSpriteLetterS;
			pSprite_Combination_Font = pSpriteCombintationsFont;
			pPoint_CombinationMiniSymbol = pPointMiniSymbol;
			pSprite_Combination.SetFadeLevel(0.0f);
			pSprite_LetterS_Combinations.SetFadeLevel(0.0f);
			pSprite_Combination_Font.SetFadeLevel(0.0f);
			pSpriteList_UpdateDraw.Add(pSprite_Combination);
			pSpriteList_UpdateDraw.Add(pSprite_LetterS_Combinations);
			pSpriteList_UpdateDraw.Add(pSprite_Combination_Font);
			pSpriteList_UpdateDraw.Add(pSprite_MiniSymbol_Combinations);
		}
        public void AddBonusDisplayTextForBonusID(int iBonusId, string sBonusDisplayText)
        {
            // Dictionary.Add throws ArgumentException if the bonus ID is already present, unlike
            // the Add methods below, which overwrite.
            sDict_BonusDisplayTexts.Add(iBonusId, sBonusDisplayText);
        }
        public void AddNonWinningSymbolFadeTargetForPaylineIndex(int iPaylineIndex, float fTarget)
        {
            // Per-payline override of NonPaylineSymbolFadeTarget, read by GetGridCellFadeColor. A
            // duplicate payline index makes Dictionary.Add throw.
            fDict_GridCellNonLineFadeTarget.Add(iPaylineIndex, fTarget);
        }

        public void AddSymbolUsesAECompForMiniSymbol(int iSymbolID, bool bUseAEComp = true)
        {
            // Inserts or overwrites, so the last call for a symbol ID wins.
            if (bDict_SymbolUsesAECompForMiniSymbol.ContainsKey(iSymbolID))
                bDict_SymbolUsesAECompForMiniSymbol[iSymbolID] = bUseAEComp;
            else
                bDict_SymbolUsesAECompForMiniSymbol.Add(iSymbolID, bUseAEComp);
        }

        public void AddSpriteReplacementForMiniSymbol(int iSymbolID, PhantomSprite pSprite)
        {
            // In PopulateMiniSymbols a replacement sprite takes priority over the AE-comp flag and
            // over the symbol's own composition.
            if (pDict_AssetReplacementsForSymbolIndex.ContainsKey(iSymbolID))
                pDict_AssetReplacementsForSymbolIndex[iSymbolID] = pSprite;
            else
                pDict_AssetReplacementsForSymbolIndex.Add(iSymbolID, pSprite);
        }

        public void AddSpacingFactorOverrideForSymbolIndex(int iSymbolID, float fSpaceFactor)
        {
            // Per-symbol gap factor read in RespaceMiniSymbolSprites. It applies to the gap after
            // that symbol.
            if (fDict_MiniSymbolSpaceFactorOverrides.ContainsKey(iSymbolID))
                fDict_MiniSymbolSpaceFactorOverrides[iSymbolID] = fSpaceFactor;
            else
                fDict_MiniSymbolSpaceFactorOverrides.Add(iSymbolID, fSpaceFactor);
        }

        //Functions for combination replacement sprites
        public void AddSymbolUsesReplacementSpriteForCombinations(int iSymbolID, bool bUseReplacement = true)
        {
            // If this flag is true for a symbol, HandleShowWinningLine indexes
            // pDict_AssetReplacementForCombinations with the same ID, so a sprite must also be
            // registered through AddReplacementSpriteForCombinations. Without it the lookup throws
            // KeyNotFoundException.
            if (bDict_SymbolUsesReplacementForCombinations.ContainsKey(iSymbolID))
                bDict_SymbolUsesReplacementForCombinations[iSymbolID] = bUseReplacement;
            else
                bDict_SymbolUsesReplacementForCombinations.Add(iSymbolID, bUseReplacement);
        }
        public void AddReplacementSpriteForCombinations(int iSymbolID, PhantomSprite pSprite)
        {
            // Last registration for a symbol ID wins; its animating composition is used for the
            // combination mini symbol.
            if (pDict_AssetReplacementForCombinations.ContainsKey(iSymbolID))
                pDict_AssetReplacementForCombinations[iSymbolID] = pSprite;
            else
                pDict_AssetReplacementForCombinations.Add(iSymbolID, pSprite);
        }

        //Functions to manipulate Winstack when no wins are present
        public void Reset(bool bFadeInLogo = true)
		{
			// Hides every part except the panel at once, then sets the logo to fully shown or
			// hidden with no animation.
			if (!this.bEnabled)
				return;
			ClearWinstack();
			FadeLogo(bFadeInLogo);
		}

		//
		// Instance Methods
		//

		protected void FadeSprite(PhantomSprite fadingSprite, float fTargetFade, float fFadeDuration)
		{
			// Clears queued actions first so an earlier queued fade cannot finish after this one
			// and overwrite its level.
			fadingSprite.ClearActionsQueue();
			// A zero duration sets the level at once. Any other duration queues a fade from the
			// current level starting now, using the PhantomGetTimeMS clock (HandleSpinStarted
			// passes 50 marked as ms).
			if (fFadeDuration == 0f) {
				fadingSprite.SetFadeLevel(fTargetFade);
			}else {
                float time = PhantomUtil.PhantomGetTimeMS();
                fadingSprite.QueueFade(time, fadingSprite.GetFadeLevel(), fTargetFade, fFadeDuration);
			}
		}
		protected void FadeGridCells(float fTargetFadeLevel, float fFadeDuration)
		{
			// Fades every cell of every reel column; each cell fades its front and back layers
			// together.
			foreach (WinstackGridCell[] pReelCells in pArray_GridCells)
				foreach (WinstackGridCell winstackGridCell in pReelCells)
					winstackGridCell.Fade(fTargetFadeLevel, fFadeDuration);
		}

		public void FadeGridArea(bool bFadeIn, float fFadeDuration = 0f)
		{
			// All line-type labels fade to the same level here. When showing,
			// HandleShowWinningLine relies on DisplayLineText afterwards to leave only one label
			// visible.
			float fTargetFade = bFadeIn ? 1f : 0f;
			FadeSprite(pSprite_CellGridBackground, fTargetFade, fFadeDuration);
			FadeGridCells(fTargetFade, fFadeDuration);
			foreach (PhantomSprite tmp_SPRITE in pSprite_LineType)
				FadeSprite(tmp_SPRITE, fTargetFade, fFadeDuration);
			FadeSprite(pSprite_LineIndex, fTargetFade, fFadeDuration);
		}

		public void FadeMiniSymbolsArea(bool bFadeIn, float fFadeDuration = 0f)
		{
			float fTargetFade = bFadeIn ? 1f : 0f;
			// Fades every mini-symbol slot, including slots that PopulateMiniSymbols did not fill
			// for the current line.
			foreach (PhantomSprite tmp_SPRITE in pSprite_MiniSymbols)
				FadeSprite(tmp_SPRITE, fTargetFade, fFadeDuration);
		}

		public void FadeCombinationsText(bool bFadeIn, float fFadeDuration = 0f)
		{
			float fTargetFade = bFadeIn ? 1f : 0f;
			// The combination mini-symbol sprite is included so it hides and shows with its text.
			FadeSprite(pSprite_Combination, fTargetFade, fFadeDuration);
			FadeSprite(pSprite_Combination_Font, fTargetFade, fFadeDuration);
			FadeSprite(pSprite_LetterS_Combinations, fTargetFade, fFadeDuration);
			FadeSprite(pSprite_MiniSymbol_Combinations, fTargetFade, fFadeDuration);
		}

		public void FadeWinningPaysText(bool bFadeIn, float fFadeDuration = 0f)
		{
			float fTargetFade = bFadeIn ? 1f : 0f;
			FadeSprite(pSprite_WinningPaysFont, fTargetFade, fFadeDuration);
			FadeSprite(pSprite_WinningPay, fTargetFade, fFadeDuration);
			FadeSprite(pSprite_LetterS_WinningPays, fTargetFade, fFadeDuration);
		}

		public void FadePayText(bool bFadeIn, float fFadeDuration = 0f)
		{
			float fTargetFade = bFadeIn ? 1f : 0f;
			
			// The pays graphic and the amount text fade as a pair.
			FadeSprite(pSprite_PaysGraphic, fTargetFade, fFadeDuration);
			FadeSprite(pSprite_PaysFont, fTargetFade, fFadeDuration);
		}

		public void FadeLogo(bool bFadeIn, float fFadeDuration = 0f)
		{
			float fTargetFade = bFadeIn ? 1f : 0f;
			FadeSprite(pSprite_Logo, fTargetFade, fFadeDuration);
		}

		public void FadePanel(bool bFadeIn, float fFadeDuration = 0f)
		{
			float fTargetFade = bFadeIn ? 1f : 0f;
			FadeSprite(pSprite_Panel, fTargetFade, fFadeDuration);
		}

		/// <summary>
		/// Fades everything, panel included. ClearWinstack, by contrast, leaves the panel alone.
		/// </summary>
		public void Fade(bool bFadeIn, float fFadeDuration = 0f)
		{
			FadePanel(bFadeIn, fFadeDuration);
			this.FadeLogo(bFadeIn, fFadeDuration);
			this.FadePayText(bFadeIn, fFadeDuration);
			this.FadeMiniSymbolsArea(bFadeIn, fFadeDuration);
			this.FadeGridArea(bFadeIn, fFadeDuration);
			this.FadeCombinationsText(bFadeIn, fFadeDuration);
			this.FadeWinningPaysText(bFadeIn, fFadeDuration);
		}

		private void ClearWinstack()
		{
			// All fades here use zero duration, so the parts vanish immediately and any queued
			// fades are dropped.
			this.FadeLogo(false);
			this.FadePayText(false);
			this.FadeMiniSymbolsArea(false);
			this.FadeGridArea(false);
			this.FadeWinningPaysText(false);
			this.FadeCombinationsText(false);
		}

		private void CreateWinstack()
		{
			// Every getter is called once. The sprites and cell arrays are stored by reference and
			// reused for the object's life.
			this.pSprite_Panel = winstackAssets.GetWinstackPanel();
			this.pSprite_Logo = winstackAssets.GetWinstackLogo ();
			this.pSprite_CellGridBackground = winstackAssets.GetWinstackCellBackground();
			this.pSprite_PaysGraphic = winstackAssets.GetWinstackPaysGraphic();
			this.pSprite_PaysFont = winstackAssets.GetWinstackPaysFont();
			this.pSprite_LineIndex = winstackAssets.GetWinstackLineIndexFont();
			this.pSprite_LineType = winstackAssets.GetWinstackLineType();
			this.pSprite_MiniSymbols = winstackAssets.GetWinstackMiniSymbols();
			this.pArray_GridCells = winstackAssets.GetWinstackCells();
			this.pRect_MiniSymbolOrigin = winstackAssets.GetWinstackMiniSymbolOriginRect();

			// The add order below sets the Update/Draw order.
			this.pSpriteList_UpdateDraw.Add(this.pSprite_Panel);
			this.pSpriteList_UpdateDraw.Add(this.pSprite_Logo);
			this.pSpriteList_UpdateDraw.Add(this.pSprite_CellGridBackground);
			this.pSpriteList_UpdateDraw.Add(this.pSprite_PaysGraphic);
			this.pSpriteList_UpdateDraw.Add(this.pSprite_PaysFont);
			// Each cell adds its back layer before its front layer and has its front texture alpha
			// set straight to zero.
			foreach (WinstackGridCell[] pReelCells in this.pArray_GridCells)
				foreach (WinstackGridCell tmp_CELL in pReelCells) {
					this.pSpriteList_UpdateDraw.Add(tmp_CELL.GetBackLayer());
					this.pSpriteList_UpdateDraw.Add(tmp_CELL.GetFrontLayer());
					tmp_CELL.GetFrontLayer().GetPhantomTexture().color.a = 0f;
				}
			foreach (PhantomSprite tmp_SPRITE in this.pSprite_LineType)
				this.pSpriteList_UpdateDraw.Add(tmp_SPRITE);
			this.pSpriteList_UpdateDraw.Add(this.pSprite_LineIndex);
			// Mini symbols are scaled with the scale held at construction time; per-symbol scales
			// are applied later when they are populated.
			foreach (PhantomSprite tmp_SPRITE in this.pSprite_MiniSymbols) {
				this.pSpriteList_UpdateDraw.Add(tmp_SPRITE);
				tmp_SPRITE.SetScale(this.fMiniSymbolScale);
			}
		}

		public void Destroy()
		{
			// Only unsubscribes; the sprites stay in the draw list.
			RemoveSlotEventListeners();
		}
        //
        // Event Handlers
        //

        private static readonly PhantomColor pColor_Black = new PhantomColor(0f, 0f, 0f, 1f);
		
		private void AddSlotEventListeners()
		{
			// The same three handlers are removed in RemoveSlotEventListeners.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, new SlotEventDispatcher.EventHandler(this.HandleShowWinningLine));
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, new SlotEventDispatcher.EventHandler(this.HandleSpinStarted));
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, new SlotEventDispatcher.EventHandler(this.HandleClearWinningLines));
		}

		private void RemoveSlotEventListeners()
		{
			// New delegate instances are built for removal; C# delegates compare equal when target
			// and method match.
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, new SlotEventDispatcher.EventHandler(this.HandleShowWinningLine));
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, new SlotEventDispatcher.EventHandler(this.HandleSpinStarted));
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, new SlotEventDispatcher.EventHandler(this.HandleClearWinningLines));
		}

		protected virtual void HandleShowWinningLine(SlotEvent e)
		{
			if (!this.bEnabled)
				return;
			
			// Cast with as: an event of another type yields null and the next line throws.
			SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
			// Only the line at currentShowingIndex is displayed; each event repaints the panel for
			// that one line.
			WinningLineInfo winningLine = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);
			List<SlotSymbolPosition> winningSymbolPositions = winningLine.GetSlotSymbolPositionsForWinningSymbols();
			
			// Only the first line after the flag was set swaps logo for pays and mini symbols.
			// Clearing the flag stops later lines in the series from repeating the swap.
			if (this.bFadeInPaysAndFadeOutLogo)
			{
				this.bFadeInPaysAndFadeOutLogo = false;
				FadeLogo(false, 0f);
				FadePayText(true, 0f);
				FadeMiniSymbolsArea(true, 0f);
			}
			// Both text groups are hidden for every line; only the aggregation and combination
			// branches bring one back.
			FadeCombinationsText(false, 0f);
			FadeWinningPaysText(false, 0f);
			
			// The third argument is true when bet per line is at least 100, e.g. 150 gives true
			// and 50 gives false.
			string formattedNumberStringFromPennies = HydraUtil.GetFormattedNumberStringFromPennies(winningLine.creditsWon, true, this.lBetPerLine >= 100L, this.bShowDecimalsInWinAmount, this.iNumberOfDecimalPlaces, this._bShowAsCash);
			this.pSprite_PaysFont.QueueChangeText(PhantomUtil.PhantomGetTimeMS(), formattedNumberStringFromPennies);
			// Clones keep the line's own payboxColor unchanged; the second copy gets alpha 0.5 for
			// cells outside the winning run.
			PhantomColor active = winningLine.payboxColor.Clone();
			PhantomColor phantomColor = winningLine.payboxColor.Clone();
			phantomColor.a = 0.5f;
			// Grid shows only when the line has winning symbols, e.g. a count of 0 leaves it
			// hidden.
			bool shouldFadeInGridArea = winningLine.winningSymbolCount > 0;
			// Clears colours left from the previous line before new ones are set.
			this.ResetAllGridCells();
			// These types hide the pays text and set the flag again, so the next line fades the
			// pays back in. Aggregation also never shows the grid.
			if (winningLine.winningLineType == WinningLineTypes.AGGREGATION || winningLine.winningLineType == WinningLineTypes.COMBINATION)
			{
				this.FadePayText(false);
				this.bFadeInPaysAndFadeOutLogo = true;
				if (winningLine.winningLineType == WinningLineTypes.AGGREGATION)
				{
					shouldFadeInGridArea = false;
				}
			}
			this.FadeGridArea(shouldFadeInGridArea, 0f);
			if (shouldFadeInGridArea)
			{
				for (int i = 0; i < winningSymbolPositions.Count; i++)
				{
					SlotSymbolPosition slotSymbolPosition = winningSymbolPositions[i];
					// Positions with a negative reel are skipped and colour no cell.
					if (slotSymbolPosition.reel < 0) {
                        continue;
                    }

					PhantomColor colorToUse;
					if (winningLine.winningLineType == WinningLineTypes.LINE)
					{
						// For LINE wins, reels below the winning count get full colour: with count
						// 3, reels 0–2 are full and reels 3–4 get the 0.5-alpha copy.
						colorToUse = (slotSymbolPosition.reel < winningLine.winningSymbolCount) ? active : phantomColor;
					}
					else if (winningLine.winningLineType == WinningLineTypes.COMBINATION)
					{
						// Combination cells are painted with the shared opaque black.
						colorToUse = pColor_Black;
					}
					else
					{
						colorToUse = active;
					}
					
					// Rows are 1-based here, so row 1 maps to array index 0.
					this.pArray_GridCells[slotSymbolPosition.reel][slotSymbolPosition.row - 1].SetColor(colorToUse);
					// Both layers are updated right away after the colour change rather than
					// waiting for the next Update call.
					this.pArray_GridCells[slotSymbolPosition.reel][slotSymbolPosition.row - 1].GetBackLayer().Update();
					this.pArray_GridCells[slotSymbolPosition.reel][slotSymbolPosition.row - 1].GetFrontLayer().Update();
				}
			}
			// Empties every mini-symbol slot before this line's symbols are loaded.
			this.ResetMiniSymbols();
			PhantomArrayList<HydraSymbol> symbolsInPayline = winningLine.GetSymbolsInPayline();
			if (winningLine.winningLineType == WinningLineTypes.LINE)
			{
				// LINE wins show the first winningSymbolCount symbols of the payline.
				this.PopulateMiniSymbols(symbolsInPayline, winningLine.winningSymbolCount);
			}
			else if (winningLine.winningLineType == WinningLineTypes.AGGREGATION)
			{
				this.DisplayAggregateLineText(winningLine);
			}
			else if (winningLine.winningLineType == WinningLineTypes.COMBINATION)
			{
				// Built first from a clone of the winning symbol's composition. If the replacement
				// flag is set for that symbol, it is rebuilt from the registered replacement
				// sprite's composition, which is not cloned.
				this.pSprite_MiniSymbol_Combinations.CreateFromAnimatingComposition(winningLine.GetWinningHydraSymbol().GetAnimatingComposition().Clone());
                if (this.bDict_SymbolUsesReplacementForCombinations.ContainsKey(winningLine.GetWinningHydraSymbol().GetIndex()) && this.bDict_SymbolUsesReplacementForCombinations[winningLine.GetWinningHydraSymbol().GetIndex()])
					this.pSprite_MiniSymbol_Combinations.CreateFromAnimatingComposition(this.pDict_AssetReplacementForCombinations[winningLine.GetWinningHydraSymbol().GetIndex()].GetAnimatingComposition());
				this.pSprite_MiniSymbol_Combinations.SetFadeLevel(1f);
				this.pSprite_MiniSymbol_Combinations.SetMidPosition(this.pPoint_CombinationMiniSymbol);
				this.pSprite_MiniSymbol_Combinations.SetScale(this.GetScaleForMiniSymbol(winningLine.GetWinningHydraSymbol().GetIndex()));
				// The row of mini symbols is hidden because a combination shows its single mini
				// symbol instead.
				this.FadeMiniSymbolsArea(false);
				this.DisplayCombinationLineText(winningLine);
			}
			else{
				// Bonus and scatter-style lines ask the search object which symbols to show, and
				// show as many of them as there are mini-symbol places.
				PhantomArrayList<HydraSymbol> relevantSymbolsForWinstackMiniSymbols = this.bonusPaylineSymbolSearch.GetRelevantSymbolsForWinstackMiniSymbols(winningLine);
				this.PopulateMiniSymbols(relevantSymbolsForWinstackMiniSymbols, System.Math.Min(relevantSymbolsForWinstackMiniSymbols.Size(), this.pSprite_MiniSymbols.Length));
			}
			if (shouldFadeInGridArea)
			{
				// Only lines that showed the grid get a line-type label and line number.
				this.DisplayLineText(winningLine.winningLineType, winningLine.paylineIndex, winningLine.GetWinningHydraSymbol());
			}
		}
		
		private PhantomArrayList<HydraSymbol> GetMiniSymbolsForReels(WinningLineInfo pWinningLine)
		{
			// Walks indexes up to the payline symbol count and adds the winning symbol each time
			// the reel in symbolsOfInterest changes. For example, reels 0,0,1,2,2 give three
			// copies.
			PhantomArrayList<HydraSymbol> list_Symbols = new PhantomArrayList<HydraSymbol>();
			int iPreviousReel = -1;
			int i = 0;
			
			i = 0;
			while (i < pWinningLine.GetSymbolsInPayline().Size())
			{
				if (iPreviousReel != pWinningLine.symbolsOfInterest.At(i).reel)
				{
					iPreviousReel = pWinningLine.symbolsOfInterest.At(i).reel;
					list_Symbols.Add(pWinningLine.GetWinningHydraSymbol());
				}
				i++;
			}
			
			return list_Symbols;
		}
	
		private void HandleSpinStarted(SlotEvent e)
		{
            if (!this.bEnabled) {
                return;
            }

            bHaveBegunNewSpin = true;    // Necessary for winstack to show symbols when only one result line, and it's a bonus

            // Fades at spin start are animated rather than instant.
            float fFadeDuration = 50f;    // ms
			SlotEventSpinStarted slotEventSpinStarted = e as SlotEventSpinStarted;

			// Kept for the amount formatting in HandleShowWinningLine.
			lBetPerLine = slotEventSpinStarted.creditsPerLine;
			// Runs only when a shown line has cleared the flag. With the flag still true the logo
			// is already meant to be up, so nothing fades; setting it again makes the next winning
			// line do the swap.
			if (!bFadeInPaysAndFadeOutLogo)
			{
				bFadeInPaysAndFadeOutLogo = true;
				FadeLogo(true, fFadeDuration);
				FadePayText(false, fFadeDuration);
				FadeMiniSymbolsArea(false, fFadeDuration);
				FadeGridArea(false, fFadeDuration);
				FadeCombinationsText(false, fFadeDuration);
				FadeWinningPaysText(false, fFadeDuration);
			}
		}
		
		private void HandleClearWinningLines(SlotEvent e)
		{
            if (!this.bEnabled) {
                return;
            }

            // Don't reset winstack on subsequent clear winning lines during series of results
            // Can't be sure winning lines will be handled before this event
            // Setting a flag upon spin start and using it upon clear winning lines to detect begin new spin
            // Flag is reset to false the next time clear winning lines occurs
			if (bHaveBegunNewSpin) {
                bHaveBegunNewSpin = false;
                // Uses the default, so the logo is shown immediately.
                this.Reset();
			}
		}

		private void ResetAllGridCells() {
			foreach (WinstackGridCell[] pReelCells in this.pArray_GridCells) {
				foreach (WinstackGridCell pCell in pReelCells) {
					// Sets both layers back to opaque white.
					pCell.ResetColor();
				}
			}
		}

		private float GetGridCellFadeColor(int iPaylineIndex)
		{
			// Uses the per-payline target when one was added, else the shared default (0.5 unless
			// changed).
			if (this.fDict_GridCellNonLineFadeTarget.ContainsKey(iPaylineIndex))
				return this.fDict_GridCellNonLineFadeTarget[iPaylineIndex];
			return this.fNonPaylineSymbolFadeTarget;
		}

		public void AddScaleOverrideForSymbolIndex(int iSymbolIndex, float fScaleOverride)
		{
			// Dictionary.Add throws on a repeated symbol index, unlike the spacing override, which
			// overwrites.
			this.fDict_MiniSymbolScaleOverrides.Add(iSymbolIndex, fScaleOverride);
		}

		/// <summary>
		/// nCount must not exceed either the size of pSymbols or the number of mini-symbol sprites;
		/// callers cap it or pass a winning count.
		/// </summary>
		private void PopulateMiniSymbols(PhantomArrayList<HydraSymbol> pSymbols, int nCount) {
			// Positions are set before content, so the sprite scale set later does not affect
			// spacing.
			this.RespaceMiniSymbolSprites(pSymbols, nCount);
			for (int i = 0; i < nCount; i++) {
				int index = pSymbols.At(i).GetIndex();
				// Queues an immediate fade to fully visible from the current level.
				this.pSprite_MiniSymbols[i].QueueFade(PhantomUtil.PhantomGetTimeMS(), this.pSprite_MiniSymbols[i].GetFadeLevel(), 1f, 0f);
				// Priority: a replacement sprite (its animating composition, or else its texture),
				// then the AE-comp flag, then the symbol's normal composition.
				if (this.pDict_AssetReplacementsForSymbolIndex.ContainsKey(index)) {
					if (this.pDict_AssetReplacementsForSymbolIndex[index].GetAnimatingComposition() != null) {
						this.pSprite_MiniSymbols[i].CreateFromAnimatingComposition(this.pDict_AssetReplacementsForSymbolIndex[index].GetAnimatingComposition());
                    }else {
                        this.pSprite_MiniSymbols[i].CreateFromPhantomTexture(this.pDict_AssetReplacementsForSymbolIndex[index].GetPhantomTexture());
                    }
                }
                else if (this.bDict_SymbolUsesAECompForMiniSymbol.ContainsKey(index) && this.bDict_SymbolUsesAECompForMiniSymbol[index]) {
					if (this.bAnimateSymbolsInWinstack) {
						// The shared AE comp animates the mini symbol with the same comp object;
						// the clone is stopped so it stays still.
						this.pSprite_MiniSymbols[i].CreateFromAnimatingAEComposition(pSymbols.At(i).GetAECompSymbolAnimations().At(0).GetAnimatingAEComp());
                    }else {
                        this.pSprite_MiniSymbols[i].CreateFromAnimatingAEComposition(pSymbols.At(i).GetAECompSymbolAnimations().At(0).GetAnimatingAEComp().Clone());
                        this.pSprite_MiniSymbols[i].StopAnimation();
                    }
                }else {
                    this.pSprite_MiniSymbols[i].CreateFromAnimatingComposition(pSymbols.At(i).GetAnimatingComposition());
                }
                // Per-symbol scale override, or else the shared mini-symbol scale.
                this.pSprite_MiniSymbols[i].SetScale(this.GetScaleForMiniSymbol(pSymbols.At(i).GetIndex()));
			}
		}

		/// <summary>
		/// Sprite 0 keeps its position, and each later sprite is placed to the right of the
		/// previous one by the origin width times that symbol's factor. With width 40, factor 1 and
		/// sprite 0 at x 100, sprites 1 and 2 go to 140 and 180.
		/// </summary>
		private void RespaceMiniSymbolSprites(PhantomArrayList<HydraSymbol> pList_Symbols, int nCount) {
			for (int i = 0; i < nCount - 1; i++) {
				// Inside this loop i+1 is always below nCount, so this is always 1.
				int tmp_SPACE_MOD = i+1 < nCount ? 1 : 0;
				float spacingFactor = this.fMiniSymbolSpacingFactor;
				int tmp_INDEX = pList_Symbols.At(i).GetIndex();
				if (this.fDict_MiniSymbolSpaceFactorOverrides.ContainsKey(tmp_INDEX))
					spacingFactor = this.fDict_MiniSymbolSpaceFactorOverrides[tmp_INDEX];

				// y is copied from the previous sprite, so the whole row shares sprite 0's y.
				pSprite_MiniSymbols[i + tmp_SPACE_MOD].SetMidPosition(pSprite_MiniSymbols[i].GetMidPosition().x + this.pRect_MiniSymbolOrigin.w * spacingFactor, pSprite_MiniSymbols[i].GetMidPosition().y);
			}
		}

		private void ResetMiniSymbols() {
            // Covers every slot, not just the ones filled for the last line.
            for (int index = 0; index < this.pSprite_MiniSymbols.Length; index++)
				this.pSprite_MiniSymbols[index].nullPointers();
		}
		private float GetScaleForMiniSymbol(int iSymbolIndex)
		{
			// Overrides come from AddScaleOverrideForSymbolIndex.
			if (this.fDict_MiniSymbolScaleOverrides.ContainsKey(iSymbolIndex))
				return this.fDict_MiniSymbolScaleOverrides[iSymbolIndex];
			return this.fMiniSymbolScale;
		}

		private void DisplayLineText(WinningLineTypes lineType, int iWinningLineIndex, HydraSymbol pWinningSymbol) {
			float fLineFadeLevel = 0f;
            // The scatter check comes first, so a scatter symbol on a SCATTER or SPECIFIC_SYMBOLS
            // line shows the scatter label. Those types without a scatter symbol fall through to
            // the line label.
            bool isScatter = this.IsScatterPayline(lineType, pWinningSymbol);
			if (isScatter)
			{
				this.DisplayLineType(NewWinstack.LINE_TYPE_SCATTER);
			}
			else if (lineType == WinningLineTypes.BONUS)
			{
				this.DisplayLineType(NewWinstack.LINE_TYPE_BONUS);
			}
			else if (lineType == WinningLineTypes.COMBINATION)
			{
				this.DisplayLineType(NewWinstack.LINE_TYPE_COMBO);
				fLineFadeLevel = 0f;
			}
			else if (lineType == WinningLineTypes.AGGREGATION)
			{
				this.DisplayLineType(NewWinstack.LINE_TYPE_AGGREGATE);
				fLineFadeLevel = 0f;
			}
			else
			{
				this.DisplayLineType(NewWinstack.LINE_TYPE_LINE);
				// Only the fallthrough case shows the line number; every other type hides it.
				fLineFadeLevel = 1f;
			}
			
			this.pSprite_LineIndex.ClearActionsQueue();
			// Shown 1-based: payline index 0 reads "1".
			this.pSprite_LineIndex.SetText((iWinningLineIndex+1).ToString());
			this.pSprite_LineIndex.SetFadeLevel(fLineFadeLevel);
		}

		/// <summary>
		/// Virtual so a subclass can change which lines count as scatter wins.
		/// </summary>
		protected virtual bool IsScatterPayline(WinningLineTypes lineType, HydraSymbol pWinningSymbol)
		{
			return (lineType == WinningLineTypes.SPECIFIC_SYMBOLS 
							|| lineType == WinningLineTypes.SCATTER)
				&& pWinningSymbol.IsScatterSymbol();
		}
		private void DisplayAggregateLineText(WinningLineInfo winningLine)
		{
			int paylineCombinations = winningLine.paylineCombinations;
			// The S sprite shows only for counts above 1, e.g. 1 hides it and 3 shows it.
			float fLetterSFade = (paylineCombinations > 1) ? 1f : 0f;
			this.pSprite_WinningPay.ClearActionsQueue();
			this.pSprite_WinningPaysFont.ClearActionsQueue();
			this.pSprite_LetterS_WinningPays.ClearActionsQueue();
			this.pSprite_WinningPay.SetFadeLevel(1f);
			// Queues are cleared first so older queued fades do not undo these instant levels.
			this.pSprite_WinningPaysFont.SetText(paylineCombinations.ToString());
			this.pSprite_WinningPaysFont.SetFadeLevel(1f);
			this.pSprite_LetterS_WinningPays.SetFadeLevel(fLetterSFade);
		}

		private void DisplayCombinationLineText(WinningLineInfo winningLine)
		{
			int paylineCombinations = winningLine.paylineCombinations;
			float fLetterSFade = (paylineCombinations > 1) ? 1f : 0f;
			this.pSprite_Combination.ClearActionsQueue();
			this.pSprite_Combination_Font.ClearActionsQueue();
			this.pSprite_LetterS_Combinations.ClearActionsQueue();
			this.pSprite_MiniSymbol_Combinations.ClearActionsQueue();
			this.pSprite_Combination.SetFadeLevel(1f);
			this.pSprite_Combination_Font.SetText(paylineCombinations.ToString());
			this.pSprite_Combination_Font.SetFadeLevel(1f);
			this.pSprite_LetterS_Combinations.SetFadeLevel(fLetterSFade);
			this.pSprite_MiniSymbol_Combinations.SetFadeLevel(1f);
			// Re-centres the combination mini symbol on the point from AddCombinationsSprites.
			this.pSprite_MiniSymbol_Combinations.SetMidPosition(this.pPoint_CombinationMiniSymbol);
		}

		private void DisplayLineType(int lineType)
		{
			int tmp_I;
			float fFadeLevel = 0f;
			for (tmp_I = 0; tmp_I < this.pSprite_LineType.Length; tmp_I++)
			{
				// Exactly the matching index is shown. A value outside the array hides every
				// label.
				fFadeLevel = tmp_I == lineType ? 1f : 0f;
				this.pSprite_LineType[tmp_I].ClearActionsQueue();
				this.pSprite_LineType[tmp_I].SetFadeLevel(fFadeLevel);
			}
		}

        private PhantomSprite pSprite_Panel;
        private PhantomSprite pSprite_Logo;
        private PhantomSprite pSprite_CellGridBackground;
        private PhantomSprite pSprite_PaysGraphic;
        private PhantomSprite pSprite_PaysFont;
        /// <summary>
        /// These defaults let the fade methods run before AddWinningPaysSprites or
        /// AddCombinationsSprites; they are not in the draw list until those are called.
        /// </summary>
        private PhantomSprite pSprite_WinningPaysFont = new PhantomSprite();
        private PhantomSprite pSprite_WinningPay = new PhantomSprite();
        private PhantomSprite pSprite_LetterS_WinningPays = new PhantomSprite();
        private PhantomSprite pSprite_Combination = new PhantomSprite();
        private PhantomSprite pSprite_Combination_Font = new PhantomSprite();
        private PhantomSprite pSprite_LetterS_Combinations = new PhantomSprite();
        private PhantomSprite pSprite_LineIndex;
        private PhantomSprite[] pSprite_LineType;
        private PhantomSprite[] pSprite_MiniSymbols;
        /// <summary>
        /// Rebuilt for each combination win in HandleShowWinningLine and drawn only after
        /// AddCombinationsSprites adds it.
        /// </summary>
        private PhantomSprite pSprite_MiniSymbol_Combinations = new PhantomSprite();
        /// <summary>
        /// The default point is used until AddCombinationsSprites stores the real one.
        /// </summary>
        private PhantomPoint pPoint_CombinationMiniSymbol = default(PhantomPoint);
        /// <summary>
        /// Indexed [reel][row − 1], matching the 1-based rows in winning positions.
        /// </summary>
        private WinstackGridCell[][] pArray_GridCells;
        /// <summary>
        /// Holds every sprite ticked by Update and Draw, in insertion order.
        /// </summary>
        private List<PhantomSprite> pSpriteList_UpdateDraw;

        private IWinstackAssets winstackAssets;
        /// <summary>
        /// Credits per line from the last SPIN_STARTED event, compared with 100 when the pay amount
        /// is formatted.
        /// </summary>
        private long lBetPerLine;
        private bool _bShowAsCash;   // Denote whether or not the amounts shown are meant to be as dollars
        private bool bHaveBegunNewSpin; // Tells whether or not a new spin has been created. This musr be set to false after clear winning lines event.

        // Controls
        private bool bFadeInPaysAndFadeOutLogo = true;
		/// <summary>
		/// Defaults used until the matching property setters change them.
		/// </summary>
		private float fNonPaylineSymbolFadeTarget = 0.5f;
		private float fMiniSymbolScale = 0.45f;
		private float fMiniSymbolSpacingFactor = 1f;
        /// <summary>
        /// Passed to the amount formatter along with the show-decimals flag.
        /// </summary>
        private int iNumberOfDecimalPlaces = 1;
		
        // These are used because symbols can show as composition OR AECompositions
        private Dictionary<int, bool> bDict_SymbolUsesReplacementForCombinations;
        private Dictionary<int, float> fDict_MiniSymbolScaleOverrides;
        private Dictionary<int, float> fDict_MiniSymbolSpaceFactorOverrides;
        private Dictionary<int, string> sDict_BonusDisplayTexts;
        private Dictionary<int, float> fDict_GridCellNonLineFadeTarget;
        private Dictionary<int, bool> bDict_SymbolUsesAECompForMiniSymbol;
        private Dictionary<int, PhantomSprite> pDict_AssetReplacementsForSymbolIndex;
        private Dictionary<int, PhantomSprite> pDict_AssetReplacementForCombinations;

		/// <summary>
		/// Picks mini symbols for line types with no dedicated branch in HandleShowWinningLine.
		/// </summary>
		private IWinstackPaylineSymbolSearch bonusPaylineSymbolSearch;
		private bool bAnimateSymbolsInWinstack;
        private bool bShowDecimalsInWinAmount;
        /// <summary>
        /// Its width sets the base gap between mini symbols.
        /// </summary>
        private PhantomRect pRect_MiniSymbolOrigin;
        /// <summary>
        /// Starts true in the constructor; see Enabled.
        /// </summary>
        private bool bEnabled;
    };

    /// <summary>
    /// Only the front layer takes win colours. The back layer changes only on ResetColor and fades.
    /// </summary>
    public class WinstackGridCell
    {
        public WinstackGridCell(PhantomSprite pSprite_FrontLayer, PhantomSprite pSprite_BackLayer)
        {
            pSprite_Front = pSprite_FrontLayer;
            pSprite_Back = pSprite_BackLayer;
        }
        public void SetColor(PhantomColor pColor)
        {
            pSprite_Front.SetColor(pColor);
        }
        public void ResetColor()
        {
            // Opaque white on both layers clears any win colour.
            pSprite_Front.SetColor(new PhantomColor(1f, 1f, 1f, 1f));
            pSprite_Back.SetColor(new PhantomColor(1f, 1f, 1f, 1f));
        }
        public void Fade(float fTargetFadeLevel, float fDuration)
        {
            // Both layers share one start time from HydraTime.Time so their queued fades run in
            // step; a zero duration sets both levels at once.
            float tmp_TIME = HydraTime.Time;
            pSprite_Front.ClearActionsQueue();
            pSprite_Back.ClearActionsQueue();
            if (fDuration == 0f)
            {
                pSprite_Front.SetFadeLevel(fTargetFadeLevel);
                pSprite_Back.SetFadeLevel(fTargetFadeLevel);
            }
            else
            {
                pSprite_Front.QueueFade(tmp_TIME, pSprite_Front.GetFadeLevel(), fTargetFadeLevel, fDuration);
                pSprite_Back.QueueFade(tmp_TIME, pSprite_Back.GetFadeLevel(), fTargetFadeLevel, fDuration);
            }
        }
        public PhantomSprite GetFrontLayer()
        {
            return pSprite_Front;
        }
        public PhantomSprite GetBackLayer()
        {
            return pSprite_Back;
        }
        private PhantomSprite pSprite_Front;
        private PhantomSprite pSprite_Back;
    }
}
