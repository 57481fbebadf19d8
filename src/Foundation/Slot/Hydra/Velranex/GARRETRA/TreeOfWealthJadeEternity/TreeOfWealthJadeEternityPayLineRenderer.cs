/*
 * Draws payline wins. Besides the usual winning symbols, it handles expanding symbols and symbols
 * that sit outside the visible reels. For each payline, CreatePayline builds one overlay sprite
 * per highlighted symbol from the blank tile map and adds it to the inherited overlay list, and
 * BeginSymbolFlashing then queues four alternating fades on each overlay. SetExpandingSymbols must
 * be called before CreatePayline for expanding symbols to get overlays. Reset clears the overlays
 * and outside symbols between wins but leaves the expanding lists, which only
 * ResetExpandingSymbols clears.
 */
using UnityEngine;

using VelranexUtils.Players;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Players;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
	public class TreeOfWealthJadeEternityPayLineRenderer : GARRETRAPaylineRenderer
	{
		TreeOfWealthJadeEternityAssetMap assetMapTOWJE;

		public TreeOfWealthJadeEternityPayLineRenderer (PhantomTileMap pTileMap_SymbolPays,TreeOfWealthJadeEternityAssetMap assetmap,TreeOfWealthJadeEternitySlotGame game) : base (pTileMap_SymbolPays)
		{
			this.assetMapTOWJE = assetmap;
			// Overlay sprites are cut from the same tile map that the base renderer receives.
			this.pTileMap_BlankSymbolPaysOut = pTileMap_SymbolPays;
			this.slotGame = game;
		}

		protected PhantomArrayList<HydraSymbol> pSymbols_OutSideReelSet = new PhantomArrayList<HydraSymbol>();

		public override void Draw()
		{
			// Every outside symbol is updated each frame, but only those on rows 0 and 4 are
			// drawn, each clipped to rect 1 of the loader. The clip is removed right after each
			// draw so it does not affect later drawing.
			base.Draw ();
			if(pSymbols_OutSideReelSet.Count > 0)
			{
				for(int i = 0; i < pSymbols_OutSideReelSet.Size(); i++)
				{
					pSymbols_OutSideReelSet.At(i).Update();
					if(pSymbols_OutSideReelSet.At(i).SymbolPosition.row == 0 || pSymbols_OutSideReelSet.At(i).SymbolPosition.row == 4)
					{
						PhantomRect pRectUnLockedArea = assetMapTOWJE.pCoords_Loader.GetRect (1);						
						DrawUtils.AddClipRect(pRectUnLockedArea);
						pSymbols_OutSideReelSet.At(i).Draw(pSymbols_OutSideReelSet.At(i).GetRenderTransform());
						DrawUtils.RemoveLastClipRectAdded();
					}
				}
			}
		}

		private bool bAddedExpandingSymbols = false;
		private List<HydraSymbol> pList_ExpandingSymbols = new List<HydraSymbol> ();
		private List<SlotSymbolPosition> pList_ExpandingSymbols_Pos = new List<SlotSymbolPosition> ();
	    private TreeOfWealthJadeEternitySlotGame slotGame;
		private int iReelSetID;
		private List<HydraSymbol> _allsym = new List<HydraSymbol> ();
		private List<PhantomSprite> _allsymBG = new List<PhantomSprite> ();
		private List<int> _winnSymbols = new List<int> ();

		public void SetOutSideSymbol(HydraSymbol pSymbol)
		{
			pSymbols_OutSideReelSet.Add (pSymbol);
		}

		/// <summary>
		/// Stores references to the caller's lists, not copies, so ResetExpandingSymbols clears the
		/// caller's lists too. Both lists must be index-aligned.
		/// </summary>
		public void SetExpandingSymbols(List<HydraSymbol> pSymbols, List<SlotSymbolPosition> SymPos, int reelsetID)
		{
			pList_ExpandingSymbols = pSymbols;
			pList_ExpandingSymbols_Pos = SymPos;
			this.iReelSetID = reelsetID;
		}

		public void ResetExpandingSymbols()
		{
			pList_ExpandingSymbols.Clear ();
			pList_ExpandingSymbols_Pos.Clear ();
			this.iReelSetID = 0;
		}
		
		public override void CreatePayline(WinningLineInfo payline)
		{
			pSymbols_SymbolBases = payline.GetSymbolsInPayline ();

			// A payline without a symbol list gets no overlays and starts no flashing.
			if(pSymbols_SymbolBases == null)
			{
				return;
			}
			if (pList_ExpandingSymbols.Count > 0 && !bAddedExpandingSymbols) {
				bAddedExpandingSymbols = true;
			}
			_allsym.Clear ();
			_allsymBG.Clear ();
			for (int i = 0; i < payline.winningSymbolCount; ++i) {
				_winnSymbols.Add(payline.GetWinningSymbol (i));
			}
			// Only expanding symbols above row 1 are considered, and only on paylines won on
			// symbol 10 or on the symbol whose index equals the reel set id. The expanding symbol
			// must also match that winning symbol or have an index of 13 or more.
			for(int i = 0; i < pList_ExpandingSymbols.Count; i++)
			{
				if(pList_ExpandingSymbols_Pos[i].row<1  )
				{
					if (payline.GetWinningSymbol () == 10 || payline.GetWinningSymbol () == this.iReelSetID) {
						if (pList_ExpandingSymbols [i].GetIndex () == payline.GetWinningSymbol () || pList_ExpandingSymbols [i].GetIndex () >= 13) {
							_allsym.Add (pList_ExpandingSymbols [i]);
							PhantomPoint pPoint;
							pPoint = new PhantomPoint ();
							// The overlay position comes from a loader midpoint chosen by reel and
							// row: reel 1 uses 32 for row 0 and 33 for row -1, reel 2 uses 27 and
							// 28, and reel 3 uses 22 and 23. The row -1 points apply only when
							// that reel's shifted count is not 1, and any other reel keeps the
							// default point.
							if (pList_ExpandingSymbols_Pos [i].reel == 1 && pList_ExpandingSymbols_Pos [i].row == 0) {
								pPoint = assetMapTOWJE.pCoords_Loader.GetMidPoint (32);
							} 
							if(this.slotGame.GetReelSet(this.iReelSetID).GetReel((int)pList_ExpandingSymbols_Pos [i].reel).iShiftedCount != 1 && pList_ExpandingSymbols_Pos [i].reel == 1 && pList_ExpandingSymbols_Pos [i].row == -1) {
								pPoint = assetMapTOWJE.pCoords_Loader.GetMidPoint (33);
							}
							if (pList_ExpandingSymbols_Pos [i].reel == 2 && pList_ExpandingSymbols_Pos [i].row == 0) {
								pPoint = assetMapTOWJE.pCoords_Loader.GetMidPoint (27);
							}
							if(this.slotGame.GetReelSet(this.iReelSetID).GetReel((int)pList_ExpandingSymbols_Pos [i].reel).iShiftedCount != 1 && pList_ExpandingSymbols_Pos [i].reel == 2 && pList_ExpandingSymbols_Pos [i].row == -1) {
								pPoint = assetMapTOWJE.pCoords_Loader.GetMidPoint (28);
							}
							if (pList_ExpandingSymbols_Pos [i].reel == 3 && pList_ExpandingSymbols_Pos [i].row == 0) {
								pPoint = assetMapTOWJE.pCoords_Loader.GetMidPoint (22);
							}
							if(this.slotGame.GetReelSet(this.iReelSetID).GetReel((int)pList_ExpandingSymbols_Pos [i].reel).iShiftedCount != 1 && pList_ExpandingSymbols_Pos [i].reel == 3 && pList_ExpandingSymbols_Pos [i].row == -1) {
								pPoint = assetMapTOWJE.pCoords_Loader.GetMidPoint (23);
							}
							PhantomSprite pInnerSprite = new PhantomSprite();
							pInnerSprite.CreateFromTileMap(pTileMap_BlankSymbolPaysOut);
							pInnerSprite.SetFadeLevel(0);
							// A row -1 symbol on a reel shifted exactly once is placed at the
							// point (-1, -1) instead.
							if(this.slotGame.GetReelSet(this.iReelSetID).GetReel((int)pList_ExpandingSymbols_Pos [i].reel).iShiftedCount == 1 && pList_ExpandingSymbols_Pos [i].row == -1) {
								pInnerSprite.SetMidPosition (new PhantomPoint (-1f, -1f));
							} else {
								pInnerSprite.SetMidPosition (pPoint);
							}
							pInnerSprite.SetCurrentTile (pList_ExpandingSymbols[i].GetIndex());
							_allsymBG.Add (pInnerSprite);
							pList_BlankReelOverlays.Add(pInnerSprite); 
						}
					} 
				}
			}  // for(int i = 0; i < pList_ExpandingSymbols.Count; i++)


			// Adds an overlay at each winning symbol's own position, for the first
			// winningSymbolCount entries only. _allsym and _allsymBG grow in pairs, so the same
			// index is valid in both.
			for (int i = 0; i < pSymbols_SymbolBases.Size(); i++)
			{
				if (i < payline.winningSymbolCount) {
					_allsym.Add (pSymbols_SymbolBases [i]);
					PhantomSprite pInnerSprite = new PhantomSprite ();
					pInnerSprite.CreateFromTileMap (pTileMap_BlankSymbolPaysOut);
					pInnerSprite.SetFadeLevel (0);
					pInnerSprite.SetMidPosition (pSymbols_SymbolBases [i].GetMidPosition ());
					pInnerSprite.SetCurrentTile (pSymbols_SymbolBases [i].GetIndex ());
					_allsymBG.Add (pInnerSprite);
					pList_BlankReelOverlays.Add(pInnerSprite); 
					// Checks the entry just added, since expanding symbols may already be in _allsym.
					if (_allsym [_allsym.Count - 1].GetAnimationEnabled ()) {
						_allsymBG [_allsymBG.Count - 1].SetVisible (false); //Set Visible False...!!
					}
				}	
			}
			//Start the symbols Flashing ...
			BeginSymbolFlashing(payline.GetLongestAnimationInPayline(), payline.GetWinningSymbol());
		}

		public override void Reset()
		{
			// CreatePayline rebuilds _allsym and _allsymBG on each call, so this clears only the
			// shared overlay list and the outside symbols.
			pList_BlankReelOverlays.Clear();

			
			ResetOutSideSymbols();

			bAddedExpandingSymbols = false;
		}
		
		public void ResetOutSideSymbols()
		{
			pSymbols_OutSideReelSet.Clear ();
		}

		void BeginSymbolFlashing(float _duration, int iSymIndex)
		{

				float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

				// Splits the animation length into quarters. For a duration of 2000, each
				// overlay's fades start at now plus 500, 1000, 1500 and 2000, so the flashing ends
				// when the longest animation ends.
				float fFlashingStartDelay = _duration / 4.0f;
				float fFlashingAlphaInTime = _duration / 4.0f;
				int i = 0;
				for (i = 0; i < _allsym.Count; ++i) {
						float fNextFlashingAlphaInTime = fCurrentTime;
						fNextFlashingAlphaInTime = fNextFlashingAlphaInTime + fFlashingStartDelay;
						_allsymBG[i].QueueFade(fNextFlashingAlphaInTime    , 0f, 1f, 10f);
						fNextFlashingAlphaInTime = fNextFlashingAlphaInTime + fFlashingAlphaInTime;
						_allsymBG[i].QueueFade(fNextFlashingAlphaInTime	, 0f, 0f, 10f);
						fNextFlashingAlphaInTime = fNextFlashingAlphaInTime + fFlashingAlphaInTime;
						_allsymBG[i].QueueFade(fNextFlashingAlphaInTime    , 0f, 1f, 10f);
						
						float fNextFlashingAlphaOutTime = fNextFlashingAlphaInTime + fFlashingAlphaInTime;
						_allsymBG[i].QueueFade(fNextFlashingAlphaOutTime   , 0f, 0f, 10f);
				}

		}
	}
}
