/*
 * Colours the grid cells of winning symbols and hides the grid between spins, driven by slot
 * events registered in the constructor. A shown winning line resets all cells and fades the grid
 * in when there are wins. Winning positions get the line's paybox colour, and non-winning line
 * positions get it at half alpha. A spin start hides the grid, and the first clear-lines event
 * after it resets. Update and Draw must be called every frame, and RemoveSlotEventListeners stops
 * the handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class KronosFatherOfZeusHDWinstack
	{
		public const int LINE_TYPE_LINE = 0;
		public const int LINE_TYPE_SCATTER = 1;
		public const int LINE_TYPE_BONUS = 2;
		
		/// <summary>
		/// Indexed [reel][row - 1].
		/// </summary>
		WinstackGridCell[][] pArray_GridCells;

		PhantomSprite pSprite_GridOverlay = null;

		/// <summary>
		/// Back then front layer of every cell, drawn before the overlay.
		/// </summary>
		List<PhantomSprite> pSpriteList_UpdateDraw;
		
		/// <summary>
		/// Set at spin start, so only the first clear-lines event after a spin resets.
		/// </summary>
		bool bHaveBegunNewSpin;
		/// <summary>
		/// When false, the event handlers and Reset return without doing anything.
		/// </summary>
		bool bEnabled;

        // =========================================== settable fields

        private float fNonPaylineSymbolFadeTarget = 0.5f;

        // =========================================== c'tor section

        public KronosFatherOfZeusHDWinstack(WinstackGridCell[][] winstackGridCells, PhantomTexture texGridOverlay, PhantomPoint pointWinstack)
		{
			bEnabled = true;
			pSpriteList_UpdateDraw = new List<PhantomSprite>();
			
			pArray_GridCells = winstackGridCells;
			foreach (WinstackGridCell[] gridArr in pArray_GridCells)
			{
				foreach (WinstackGridCell cell in gridArr)
				{
					pSpriteList_UpdateDraw.Add(cell.GetBackLayer());
					pSpriteList_UpdateDraw.Add(cell.GetFrontLayer());
					
					
					//make sure always start full transparent, fade in on spin end
					cell.GetFrontLayer().GetPhantomTexture().color.a = 0.0f;
				}
			}
			
			// The overlay is created fully visible; the fades later drive it with the cells.
			pSprite_GridOverlay = PhantomSpriteFactory.CreateTextureSprite(texGridOverlay, pointWinstack,1.0f);
			
			AddSlotEventListeners();
		}

        // =========================================== property section

        public float NonPaylineSymbolFadeTarget
        {
            set { fNonPaylineSymbolFadeTarget = value; }
        }

        public bool Enabled
        {
            get { return bEnabled; }
            set { bEnabled = value; }
        }
        
        // =========================================== method section
        
		void AddSlotEventListeners()
		{
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE , HandleShowWinningLine);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED , HandleSpinStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES , HandleClearWinningLines);
		}
		
		
		public void RemoveSlotEventListeners()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE , HandleShowWinningLine);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED , HandleSpinStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES , HandleClearWinningLines);
		}
		
		
		public void Update()
		{
			foreach (PhantomSprite spr in pSpriteList_UpdateDraw)
			{
				if(spr != null)
				{
					spr.Update();					
				}

			}
			pSprite_GridOverlay.Update();
		}
		
		
		public void Draw()
		{
			foreach (PhantomSprite spr in pSpriteList_UpdateDraw)
			{
				if(spr != null)
				{
					spr.Draw();
				}
			}
			pSprite_GridOverlay.Draw();
		}
		
		
		void HandleShowWinningLine(SlotEvent e)
		{
			if(!bEnabled)
			{
				return;
			}
			
			// Gives each reel's position counted from reel 4, e.g. reel 4 → 0 and reel 0 → 4; it
			// covers five reels.
			int[] reversedPaylines = new int[5] {4,3,2,1,0};
			
			SlotEventShowWinningLine evntShowWinLine = e as SlotEventShowWinningLine;	
			
			WinningLineInfo info = evntShowWinLine.winningLines.At(evntShowWinLine.currentShowingIndex);							

			
			// Lines without payboxes just hide the grid.
			if(!info.bUsePayboxes)
			{
				FadeGridArea(false);
				return;				
			}
			
			List<SlotSymbolPosition> listSSPs = info.GetSlotSymbolPositionsForWinningSymbols();
			
			
			SlotSymbolPosition ssp;
			PhantomColor pColWinningPaybox = info.payboxColor.Clone();

			PhantomColor pColNonWinningPaybox = info.payboxColor.Clone();
			pColNonWinningPaybox.a = 0.5f;
			
			PhantomColor pColTemp;
			bool bHaveWins = info.winningSymbolCount > 0;

			
			// Clears colours first, so cells from a previously shown line don't keep them.
			ResetAllGridCells();
			
			FadeGridArea(bHaveWins);
			

			if (bHaveWins) {

				for (int i = 0, j = listSSPs.Count; i < j; i++) {
					
					ssp = (SlotSymbolPosition)listSSPs[i];
							
					if ((int)info.winningLineType == LINE_TYPE_LINE) {
						// Check if the first line of the backwards pay line doesn't win.


						if (info.isBackwardPayline) {
							
							// With 3 winning symbols, reel 4 maps to 0 < 3 and wins, while reel 1
							// maps to 3 and gets half alpha.
							pColTemp = reversedPaylines[ssp.reel] < info.winningSymbolCount ? pColWinningPaybox : pColNonWinningPaybox;
							
						} else {
							
							pColTemp = ssp.reel < info.winningSymbolCount ? pColWinningPaybox : pColNonWinningPaybox;
							
						}
						
					} else {
						
						// Scatter and bonus lines colour every position as winning.
						pColTemp = pColWinningPaybox;
						

					}
							
					// Rows are 1-based; updating the layers here applies the colour without
					// waiting for the next Update.
					pArray_GridCells[ssp.reel][ssp.row - 1].SetColor(pColTemp);
					pArray_GridCells[ssp.reel][ssp.row - 1].GetBackLayer().Update();
					pArray_GridCells[ssp.reel][ssp.row - 1].GetFrontLayer().Update();
				}

			}
		}
		
		
		void HandleSpinStarted(SlotEvent e)
		{
			if(!bEnabled)
			{
				return;
			}
			
			bHaveBegunNewSpin = true;
			
			FadeGridArea(false);
		}
		
		
		void HandleClearWinningLines(SlotEvent e)
		{
			if(!bEnabled)
			{
				return;
			}
			
			if(bHaveBegunNewSpin)
			{
				bHaveBegunNewSpin = false;
				Reset();
			}
		}
		
		
		void ResetAllGridCells()
		{
			foreach (WinstackGridCell[] gridArr in pArray_GridCells)
			{
				foreach (WinstackGridCell cell in gridArr)
				{
					cell.ResetColor();
				}
			}
		}
		
		
		void FadeGridCells(float fTargetFadeLevel, float fFadeDuration)
		{
			foreach (WinstackGridCell [] gridArr in pArray_GridCells)
			{
				foreach (WinstackGridCell cell in gridArr)
				{
					cell.Fade(fTargetFadeLevel, fFadeDuration);
				}
			}
			
			FadeSprite(pSprite_GridOverlay, fTargetFadeLevel, fFadeDuration);
		}
		
		
		float GetGridCellFadeColor(int iPaylineIndex)
		{
			return fNonPaylineSymbolFadeTarget;
		}
		
		// ====================================================== RESETS
		
		public void Reset(bool bFadeInLogo = true)
		{
			if(!bEnabled)
			{
				return;
			}

            ClearWinstack();
		}
		
		
		/// <summary>
		/// Clears queued actions so an earlier fade doesn't keep running; a duration of 0 sets the
		/// level at once.
		/// </summary>
		void FadeSprite(PhantomSprite fadingSprite, float fTargetFade , float fFadeDuration)
		{
			fadingSprite.ClearActionsQueue();
			
			if(fFadeDuration == 0.0f)
			{
				fadingSprite.SetFadeLevel(fTargetFade);
			}
			else
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				fadingSprite.QueueFade(fTime, fadingSprite.GetFadeLevel(), fTargetFade, fFadeDuration);
			}
		}
		
		public void FadeGridArea(bool bFadeIn , float fFadeDuration = 0.0f)
		{
			// The default duration of 0 makes the fade instant.
			float fTargetFadeLevel = bFadeIn ? 1.0f : 0.0f;
			FadeGridCells(fTargetFadeLevel , fFadeDuration);
		}
		
		/// <summary>
		/// WaysToWin compatibility function
		/// </summary>
		public void Fade(bool bFadeIn , float fFadeDuration = 0.0f)
		{
			FadeGridArea(bFadeIn , fFadeDuration);
		}
		
		
		void ClearWinstack()
		{
			// fade out
			FadeGridArea(false);
		}
	}

}
