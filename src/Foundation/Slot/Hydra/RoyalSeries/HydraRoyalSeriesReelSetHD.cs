/*
 * Adds a grid of colored backgrounds behind the symbol cells and an info box backing to the base
 * reel set, and tints the cells of the winning line on show. The two Setup methods must run before
 * the render, reset and color methods, which use the sprites without null checks. The overridden
 * payline cycle shows the first winning line when started, then moves on each time the cycle
 * timer's queued action completes. Each step calls ColorBackgroundSprites, which resets every cell
 * to the plate color and then paints the line's cells and the info box in the line's paybox color.
 */
using System.Collections;

using RENNOTIA.Foundation.Token;
using P31RestKit.REST.AmazonAWS;
using P31RestKit.SimpleJSON;
using RENNOTIA.Foundation.Core;
using Hashtable = System.Collections.Hashtable;

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
	public class HydraRoyalSeriesReelSetHD : HydraReelSet
	{		
		/// <summary>
		/// Indexed [reel][row] with 0-based rows. Symbol positions and payline shapes use 1-based
		/// rows, so rows are converted by one in both directions.
		/// </summary>
		protected PhantomSprite[][] pSprites_BackgroundColors;
		protected PhantomSprite pSprite_InfoBoxBackground;
		
		protected PhantomColor pColor_ReelplateBackground;
		
		public HydraRoyalSeriesReelSetHD() : base(true)
		{
			
		}
		
		protected int iReelCount;
		protected int iRowCount;
		protected int iCurrentColor;
		
		/// <summary>
		/// GetSymbolMidPosition takes 1-based rows, hence j + 1. Each cell is sized to one symbol
		/// and starts in the plate color.
		/// </summary>
		public void SetupBackgroundColorSprites(PhantomTexture pTexture_WhiteBox, PhantomColor pColor_BackGroundColor, int iReelInput, int iRowInput, float fSymbolWidth, float fSymbolHeight)//fSymbolHeight is the symbolheight NOT the height of the sprite.
		{
				iReelCount = iReelInput;
				iRowCount = iRowInput;
				pColor_ReelplateBackground = pColor_BackGroundColor;
				pSprites_BackgroundColors = new PhantomSprite[iReelCount][];
				for (int i = 0; i < iReelCount; i++)
				{
					pSprites_BackgroundColors[i] = new PhantomSprite[iRowCount];
					
					for (int j = 0; j < iRowCount; j++ )
					{
						pSprites_BackgroundColors[i][j] = new PhantomSprite();
						pSprites_BackgroundColors[i][j].CreateFromPhantomTexture(pTexture_WhiteBox);
						pSprites_BackgroundColors[i][j].SetColor(pColor_ReelplateBackground);
						PhantomPoint pPoint 	= GetSymbolMidPosition(i,j+1);
						pSprites_BackgroundColors[i][j].SetMidPosition(pPoint);
						pSprites_BackgroundColors[i][j].SetDesiredDimensions(fSymbolWidth, fSymbolHeight);
					}
				}
		}
		
		/// <summary>
		/// Draws nothing while the reel set is hidden. Each cell is clipped to its own reel's clip
		/// rect, and the clip is unset after every draw.
		/// </summary>
		public void RenderBackgroundColorSprites()
		{
			if (bIsVisible)
			{
				for (int i = 0; i < iReelCount; i++)
				{
					for (int j = 0; j < iRowCount; j++)
					{
						PhantomRect pClipRect	= pListReels.At(i).GetClipRect();
                		DrawUtils.SetClipRect(pClipRect);
						pSprites_BackgroundColors[i][j].Update();
						pSprites_BackgroundColors[i][j].Draw();
						DrawUtils.UnSetClipRect();
					}
				}
			}
		}
		
		/// <summary>
		/// Also hides the info box backing, so calling this alone clears any highlight.
		/// </summary>
		public virtual void ResetBackgroundSprites()
		{
			for (int i = 0; i < iReelCount; i++)
				{
					for (int j = 0; j < iRowCount; j++)
					{
						
						pSprites_BackgroundColors[i][j].SetColor(pColor_ReelplateBackground);
						
					}
					
					
				}
				pSprite_InfoBoxBackground.SetFadeLevel(0.0f);
		}
		
		
		/// <summary>
		/// With a paylineIndex of -1, the listed symbolsOfInterest positions are painted. Otherwise
		/// the first winningSymbolCount reels are painted along the payline shape. Example: shape
		/// {2,1,1,1,2} with a count of 3 paints cells [0][1], [1][0] and [2][0].
		/// </summary>
		public virtual void ColorBackgroundSprites(WinningLineInfo currentWinningLine)
		{
			int i = 0;
			int j = 0;
			int k = 0;
			
			ResetBackgroundSprites();
			
			//Color the backgrounds based on the winning line being sent in
			PhantomColor pNextWinningColor = currentWinningLine.payboxColor;
			if (currentWinningLine.paylineIndex == -1)
			{
				PhantomArrayList<SlotSymbolPosition> pArraylist = currentWinningLine.symbolsOfInterest;
				for (k = 0; k < pArraylist.Size(); k++)
				{
					SlotSymbolPosition pSlotSymbolPosition  = currentWinningLine.symbolsOfInterest.At(k);
					
					i 										= pSlotSymbolPosition.reel;
					j 										= pSlotSymbolPosition.row - 1;
					pSprites_BackgroundColors[i][j].SetColor(pNextWinningColor);
				}
			}
			else
			{
				int iWinCount						= currentWinningLine.winningSymbolCount;
				
				for (k = 0; k < iWinCount; k++)
				{
					i = k; 
					int paylineIndex				= currentWinningLine.paylineIndex;
					int[]  icompleteLinearray		= GetPaylineShape(paylineIndex);
					j = icompleteLinearray[i] - 1;

					pSprites_BackgroundColors[i][j].SetColor(pNextWinningColor);
				}
			}
			
			pSprite_InfoBoxBackground.SetColor(pNextWinningColor);
			pSprite_InfoBoxBackground.SetFadeLevel(1.0f);
				
		}
		
		public override void SetPaylinesToCycle(float delay)
		{
			float fNow								= PhantomUtil.PhantomGetTimeMS();

			bCyclePaylines = true;
			fPaylineCycleDelay = delay;
			iCurrentWinningLineIndex = 0;
			bShownAllWinningPaylines = false;
			
			float fAnimationLength = fPaylineCycleDelay;
			if ( pCurrentWinningLines.Size() > 0 )
			{
				WinningLineInfo pInfo 	= pCurrentWinningLines.At(iCurrentWinningLineIndex);

				paylineRenderer.Reset();
				paylineRenderer.CreatePayline( pInfo );
				ColorBackgroundSprites(pInfo);
				pInfo.SetAllWinningSymbolsToAnimate();

				
				SetMessageText(pInfo.text, new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
				
				// The line stays on screen for either the fixed delay or its longest symbol
				// animation.
				if ( !bUseConstantPaylineCycleRate )
				{
					fAnimationLength			= pInfo.GetLongestAnimationInPayline();
				}

				pSprite_PaylineCycleTimer.ClearActionsQueue();
				pSprite_PaylineCycleTimer.QueueDummyAction( fNow, fAnimationLength );	
			}

			if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
			}
		}
		
		
		/// <summary>
		/// Advances only after the timer's dummy action has finished. The broadcast comes before
		/// the end check and is guarded by the index bound. Once the index passes the last line,
		/// bShownAllWinningPaylines is set and no further line is shown.
		/// </summary>
		public override void UpdatePaylineCycle()
		{
			float fNow					= PhantomUtil.PhantomGetTimeMS();
			
			if ( bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete() )
			{
				iCurrentWinningLineIndex++;
				
				if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
				{
					SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
				}
				
				if ( iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1 )
				{
					bShownAllWinningPaylines = true;
				}
				
				if ( !bShownAllWinningPaylines )
				{
					WinningLineInfo pInfo						= pCurrentWinningLines.At(iCurrentWinningLineIndex);
				
					
					pInfo.SetAllWinningSymbolsToAnimate();
	
	
					paylineRenderer.Reset();
				
					paylineRenderer.CreatePayline( pInfo );
					
					ColorBackgroundSprites(pInfo);
					
					SetMessageText( pInfo.text, new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f) );
					
					float fAnimationLength				= fPaylineCycleDelay;
				
					if ( !bUseConstantPaylineCycleRate )
					{
						fAnimationLength			= pInfo.GetLongestAnimationInPayline();
					}
				
					
					pSprite_PaylineCycleTimer.QueueDummyAction( fNow, fAnimationLength );
				}
			}
		}
		
		
		/// <summary>
		/// Starts hidden. ColorBackgroundSprites tints it and fades it in.
		/// </summary>
		public void SetupInfoBoxBackgroundSprite(PhantomTexture pTexture_WhiteInfoBox, PhantomPoint InfoboxMidPosition)
		{
			pSprite_InfoBoxBackground = new PhantomSprite();
			pSprite_InfoBoxBackground.CreateFromPhantomTexture(pTexture_WhiteInfoBox);
			pSprite_InfoBoxBackground.SetMidPosition(InfoboxMidPosition);
			pSprite_InfoBoxBackground.SetFadeLevel(0.0f);
		}

		
		/// <summary>
		/// Drawn regardless of bIsVisible; its fade level alone decides whether it shows.
		/// </summary>
		public void RenderInfoBoxBackgroundColorSprites()
		{
			pSprite_InfoBoxBackground.Update();
			pSprite_InfoBoxBackground.Draw();
		}
	}
}
