/*
 * Draws a colored cell behind each reel symbol and an info-box backdrop, and recolors them to
 * match the winning line the payline cycle is showing. SetupBackgroundColorSprites and
 * SetupInfoBoxBackgroundSprite must both run before ColorBackgroundSprites, because its reset step
 * touches both. SetPaylinesToCycle shows the first winning line at once and starts a timer.
 * UpdatePaylineCycle, called repeatedly, moves to the next line each time that timer finishes and
 * recolors the cells through ColorBackgroundSprites.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
	public class HydraRoyalSeriesReelSet : HydraReelSet
	{
		/// <summary>
		/// Indexed [reel][row], with rows counted from 0.
		/// </summary>
		protected PhantomSprite[][] pSprites_BackgroundColors;

		protected PhantomSprite pSprite_InfoBoxBackground;

		protected PhantomColor pColor_ReelplateBackground;

		protected int iReelCount;

		protected int iRowCount;

		protected int iCurrentColor;

		public HydraRoyalSeriesReelSet()
			: base(true)
		{
		}

		/// <summary>
		/// Row j is placed at symbol row j + 1 because GetSymbolMidPosition counts rows from 1.
		/// ColorBackgroundSprites undoes this with row - 1.
		/// </summary>
		public void SetupBackgroundColorSprites(PhantomTexture pTexture_WhiteBox, PhantomColor pColor_BackGroundColor, int iReelInput, int iRowInput, float fSymbolWidth, float fSymbolHeight)
		{
			iReelCount = iReelInput;
			iRowCount = iRowInput;
			pColor_ReelplateBackground = pColor_BackGroundColor;
			pSprites_BackgroundColors = new PhantomSprite[iReelCount][];
			for (int i = 0; i < iReelCount; i++)
			{
				pSprites_BackgroundColors[i] = new PhantomSprite[iRowCount];
				for (int j = 0; j < iRowCount; j++)
				{
					pSprites_BackgroundColors[i][j] = new PhantomSprite();
					pSprites_BackgroundColors[i][j].CreateFromPhantomTexture(pTexture_WhiteBox);
					pSprites_BackgroundColors[i][j].SetColor(pColor_ReelplateBackground);
					pSprites_BackgroundColors[i][j].SetMidPosition(GetSymbolMidPosition(i, j + 1));
					pSprites_BackgroundColors[i][j].SetDesiredDimensions(fSymbolWidth, fSymbolHeight);
				}
			}
		}

		/// <summary>
		/// Skipped while the reel set is hidden. The info-box sprite has its own render method,
		/// which does not check visibility.
		/// </summary>
		public void RenderBackgroundColorSprites()
		{
			if (!bIsVisible)
			{
				return;
			}
			for (int i = 0; i < iReelCount; i++)
			{
				for (int j = 0; j < iRowCount; j++)
				{
					pSprites_BackgroundColors[i][j].Update();
					pSprites_BackgroundColors[i][j].Draw();
				}
			}
		}

		public virtual void ResetBackgroundSprites()
		{
			for (int i = 0; i < iReelCount; i++)
			{
				for (int j = 0; j < iRowCount; j++)
				{
					pSprites_BackgroundColors[i][j].SetColor(pColor_ReelplateBackground);
				}
			}
			pSprite_InfoBoxBackground.SetFadeLevel(0f);
		}

		/// <summary>
		/// A paylineIndex of -1 colors each listed symbol of interest. Any other index colors the
		/// first winningSymbolCount reels from reel 0, along the payline shape. Example: shape rows
		/// 2, 1, 3 with a count of 2 colors [0][1] and [1][0]. All other cells are first reset to
		/// the background color.
		/// </summary>
		public virtual void ColorBackgroundSprites(WinningLineInfo currentWinningLine)
		{
			int iReel = 0;
			int iRow = 0;
			int i = 0;
			ResetBackgroundSprites();
			if (currentWinningLine.paylineIndex == -1)
			{
				for (i = 0; i < currentWinningLine.symbolsOfInterest.Size(); i++)
				{
					iReel = currentWinningLine.symbolsOfInterest.At(i).reel;
					iRow = currentWinningLine.symbolsOfInterest.At(i).row - 1;
					pSprites_BackgroundColors[iReel][iRow].SetColor(currentWinningLine.payboxColor);
				}
			}
			else
			{
				for (i = 0; i < currentWinningLine.winningSymbolCount; i++)
				{
					iReel = i;
					iRow = GetPaylineShape(currentWinningLine.paylineIndex)[iReel] - 1;
					pSprites_BackgroundColors[iReel][iRow].SetColor(currentWinningLine.payboxColor);
				}
			}
			pSprite_InfoBoxBackground.SetColor(currentWinningLine.payboxColor);
			pSprite_InfoBoxBackground.SetFadeLevel(1f);
		}

		public override void SetPaylinesToCycle(float delay)
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			bCyclePaylines = true;
			fPaylineCycleDelay = delay;
			iCurrentWinningLineIndex = 0;
			bShownAllWinningPaylines = false;
			float fDuration = fPaylineCycleDelay;
			if (pCurrentWinningLines.Size() > 0)
			{
				WinningLineInfo winningLineInfo = pCurrentWinningLines.At(iCurrentWinningLineIndex);
				paylineRenderer.Reset();
				paylineRenderer.CreatePayline(winningLineInfo);
				ColorBackgroundSprites(winningLineInfo);
				winningLineInfo.SetAllWinningSymbolsToAnimate();
				SetMessageText(winningLineInfo.text, new PhantomColor(1f, 1f, 1f, 1f));
				if (!bUseConstantPaylineCycleRate)
				{
					fDuration = winningLineInfo.GetLongestAnimationInPayline();
				}
				pSprite_PaylineCycleTimer.ClearActionsQueue();
				pSprite_PaylineCycleTimer.QueueDummyAction(fTimeNow, fDuration);
			}
			if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
			}
		}

		public override void UpdatePaylineCycle()
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			float fDuration = fPaylineCycleDelay;
			// Waits for the current line's timer to finish before moving on.
			if (!bCyclePaylines || !pSprite_PaylineCycleTimer.ActionsComplete())
			{
				return;
			}
			iCurrentWinningLineIndex++;
			// The broadcast comes before the end check, so no event is sent for the index one past
			// the last line.
			if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
			}
			// Once past the last line, nothing more is drawn or timed, and the last line's colors
			// stay in place.
			if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
			{
				bShownAllWinningPaylines = true;
			}
			if (!bShownAllWinningPaylines)
			{
				WinningLineInfo winningLineInfo = pCurrentWinningLines.At(iCurrentWinningLineIndex);
				winningLineInfo.SetAllWinningSymbolsToAnimate();
				paylineRenderer.Reset();
				paylineRenderer.CreatePayline(winningLineInfo);
				ColorBackgroundSprites(winningLineInfo);
				SetMessageText(winningLineInfo.text, new PhantomColor(1f, 1f, 1f, 1f));
				fDuration = fPaylineCycleDelay;
				if (!bUseConstantPaylineCycleRate)
				{
					fDuration = winningLineInfo.GetLongestAnimationInPayline();
				}
				// No queue clear is needed here, because this point is reached only after the
				// previous timer has completed.
				pSprite_PaylineCycleTimer.QueueDummyAction(fTimeNow, fDuration);
			}
		}

		public void SetupInfoBoxBackgroundSprite(PhantomTexture pTexture_WhiteInfoBox, PhantomPoint InfoboxMidPosition)
		{
			pSprite_InfoBoxBackground = new PhantomSprite();
			pSprite_InfoBoxBackground.CreateFromPhantomTexture(pTexture_WhiteInfoBox);
			pSprite_InfoBoxBackground.SetMidPosition(InfoboxMidPosition);
			pSprite_InfoBoxBackground.SetFadeLevel(0f);
		}

		public void RenderInfoBoxBackgroundColorSprites()
		{
			pSprite_InfoBoxBackground.Update();
			pSprite_InfoBoxBackground.Draw();
		}
	}
}
