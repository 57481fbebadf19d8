/*
 * Draws and sequences a picture-pay overlay on top of the normal winning-payline display, and
 * computes scatter wins. Scene code first hands over reel-frame, movie and paw sprites and their
 * anchor points through the setters, then calls SetIsPicturePay before the wins are shown.
 * SetPaylinesToCycle shows the first winning line and arms a timer sprite, and UpdatePaylineCycle
 * moves to the next line each time that timer's queued wait completes. For each shown line a
 * picture-pay test either fades in frame, movie and multiplier sprites or fades all of them out,
 * and RenderPaylineLayer draws them at a size tied to the payline renderer's symbol scale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra;
using Debug = UnityEngine.Debug;

using Unity.IL2CPP.CompilerServices;



/*--------------|
| REEL SET DEF |
|______________*/
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra
{
	/// <summary>
	/// In IL2CPP builds the generated code for this class omits null, array-bounds and
	/// divide-by-zero checks, so the fixed indices used below must stay within the arrays the
	/// setters supply.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	
	// OMGKittens
	public class OMGKittensHydraReelSet : HydraReelSet	
	{


		// Paw Pays
		private PhantomSprite[] pSprites_PPMovies 		= new PhantomSprite[3];
		/// <summary>
		/// Replaced wholesale by SetPPReelFrames; RenderPaylineLayer reads indices 0 to 3 and
		/// FadeInPicturePayGraphics can pick any of them, so the supplied array needs at least four
		/// entries.
		/// </summary>
		private PhantomSprite[] pSprites_PPReelFrames 	= new PhantomSprite[4];
		private PhantomSprite pSprite_PawBase;
		private PhantomSprite pSprite_PawMultipliers;
		/// <summary>
		/// Every overlay sprite's centre is interpolated between these two anchors, using the
		/// current scale as the weight passed to the interpolation.
		/// </summary>
		private PhantomPoint pPoint_MaxCenter;
		private PhantomPoint pPoint_MinCenter;
		/// <summary>
		/// Each offset is multiplied by the same scale before being added to the interpolated
		/// centre, so the sprites keep their relative layout as the scale changes.
		/// </summary>
		private PhantomPoint pPoint_MovieOffset;
		private PhantomPoint pPoint_BaseOffset;
		private PhantomPoint pPoint_MultiOffset;
		/// <summary>
		/// Both flags are set by SetIsPicturePay; bIsSameCats decides whether a quotient of five
		/// uses the fourth frame and a cat movie.
		/// </summary>
		private bool bIsPicturePay;
		private bool bIsSameCats;
		
		private float fGlobalScale = 1.0f;
		/// <summary>
		/// A value of 1 means no multiplier paw is shown; iMultiplierTile holds the tile-map frame
		/// that SetIsPicturePay picks for the multiplier.
		/// </summary>
		private int iFifthReelMultiplier = 1;
		private int iMultiplierTile;
		
		//

		public OMGKittensHydraReelSet()
			: base( true )
		{
		}

		// OMGKittens Picture Pay

		public void SetPPReelFrames( PhantomSprite[] pSprites_ReelFrameInput, PhantomPoint pPoint_MaxInput, PhantomPoint pPoint_MinInput )
		{
			pSprites_PPReelFrames = pSprites_ReelFrameInput;
			pPoint_MaxCenter = pPoint_MaxInput;
			pPoint_MinCenter = pPoint_MinInput;
		}
		
		public void SetPPMovies( PhantomSprite[] pSprites_MovieInput, PhantomPoint pPoint_MovieOffsetInput )
		{
			// The caller's array is kept and every entry is faded to zero, so none shows until
			// FadeInPicturePayGraphics raises one. Entries are dereferenced here without a null
			// check, although RenderPaylineLayer skips null ones; it reads indices 0 to 2, so at
			// least three are needed.
			pSprites_PPMovies = pSprites_MovieInput;
			
			for( int i = 0; i < pSprites_MovieInput.Length; i++ )
			{
				pSprites_PPMovies[ i ].SetFadeLevel( 0.0f );
				
			}
			
			pPoint_MovieOffset = pPoint_MovieOffsetInput;
		}

		public void SetPawAssets( PhantomTexture pTexture_PawBase, PhantomTileMap pTileMap_MultiPaw, PhantomPoint pPoint_BaseOffsetInput, PhantomPoint pPoint_MultiOffsetInput  )
		{
			// Both sprites start hidden and only FadeInPicturePayGraphics shows them, for a
			// qualifying win whose multiplier is above 1; the multiplier sprite's tile is set
			// there.
			pSprite_PawBase = new PhantomSprite();
			pSprite_PawBase.CreateFromPhantomTexture( pTexture_PawBase );
			
			pSprite_PawMultipliers = new PhantomSprite();
			pSprite_PawMultipliers.CreateFromTileMap( pTileMap_MultiPaw );
			
			pSprite_PawBase.SetFadeLevel( 0.0f );
			pSprite_PawMultipliers.SetFadeLevel( 0.0f );
			
			pPoint_BaseOffset = pPoint_BaseOffsetInput;
			pPoint_MultiOffset = pPoint_MultiOffsetInput;
		}

		// OMGKittens - limit focus to reels
		public override void RenderPaylineLayer()
		{
			// The base paylines are drawn first so the overlay sprites are drawn over them.
			base.RenderPaylineLayer();
			
			// Render the PP Graphics
			
			// Pay Movies
			for( int i = 0; i < 3; i++ )
			{
				if( pSprites_PPMovies[ i ] != null )
				{
					// The as-cast expects paylineRenderer to be an
					// OMGKittensHydraSymbolScalingPaylineRenderer. With fGlobalScale 0.8 and a
					// symbol scale of 1.0 the scale is 0.8, and that same value is the
					// interpolation weight between the two centres.
					float scale	=  fGlobalScale * (paylineRenderer as OMGKittensHydraSymbolScalingPaylineRenderer).GetSymbolScale();
					pSprites_PPMovies[ i ].SetScale( scale );
					
					PhantomPoint pPoint_InterpolatedPoint;
						
					pPoint_InterpolatedPoint = PhantomUtil.InterpolatePointsGlobally( pPoint_MaxCenter, pPoint_MinCenter, scale );
		
					
					// The offset scales with the sprite: an offset x of 50 at scale 0.8 moves the
					// centre 40 units.
					pPoint_InterpolatedPoint.x += pPoint_MovieOffset.x * scale;
					pPoint_InterpolatedPoint.y += pPoint_MovieOffset.y * scale;
					
					pSprites_PPMovies[ i ].SetMidPosition( pPoint_InterpolatedPoint );
					pSprites_PPMovies[ i ].Update();
					pSprites_PPMovies[ i ].Draw();
				}
			}
			
			// Update and Draw run on every render whether or not the sprite is faded out;
			// visibility comes only from its fade level.
			if( pSprite_PawBase != null )
			{
				float scale	=  1.0f * fGlobalScale * (paylineRenderer as OMGKittensHydraSymbolScalingPaylineRenderer).GetSymbolScale();
				pSprite_PawBase.SetScale( scale );
					
				PhantomPoint pPoint_InterpolatedPoint;
					
				pPoint_InterpolatedPoint = PhantomUtil.InterpolatePointsGlobally( pPoint_MaxCenter, pPoint_MinCenter, scale );
		
				
				pPoint_InterpolatedPoint.x += pPoint_BaseOffset.x * scale;
				pPoint_InterpolatedPoint.y += pPoint_BaseOffset.y * scale;
				
				pSprite_PawBase.SetMidPosition( pPoint_InterpolatedPoint );
				pSprite_PawBase.Update();
				pSprite_PawBase.Draw();
			}
			
			if( pSprite_PawMultipliers != null )
			{	
				float scale	=  1.0f * fGlobalScale * (paylineRenderer as OMGKittensHydraSymbolScalingPaylineRenderer).GetSymbolScale();
				pSprite_PawMultipliers.SetScale( scale );
					
				PhantomPoint pPoint_InterpolatedPoint;
					
				pPoint_InterpolatedPoint = PhantomUtil.InterpolatePointsGlobally( pPoint_MaxCenter, pPoint_MinCenter, scale );
		
				
				pPoint_InterpolatedPoint.x += pPoint_MultiOffset.x * scale;
				pPoint_InterpolatedPoint.y += pPoint_MultiOffset.y * scale;
				
				pSprite_PawMultipliers.SetMidPosition( pPoint_InterpolatedPoint );
				pSprite_PawMultipliers.Update();
				pSprite_PawMultipliers.Draw();
			}
			
			// Reel Frames
			for( int i = 0; i < 4; i++ )
			{
				if( pSprites_PPReelFrames[ i ] != null )
				{
					float scale	= fGlobalScale * (paylineRenderer as OMGKittensHydraSymbolScalingPaylineRenderer).GetSymbolScale();
					pSprites_PPReelFrames[ i ].SetScale( scale );
					// Reel frames take no offset and sit exactly on the interpolated centre.
					pSprites_PPReelFrames[ i ].SetMidPosition( PhantomUtil.InterpolatePointsGlobally( pPoint_MaxCenter, pPoint_MinCenter, scale ) );
					pSprites_PPReelFrames[ i ].Update();
					pSprites_PPReelFrames[ i ].Draw();
				}
			}
			
		}

		// OMGKittens Pay Graphics - SS OK
		private void FadeInPicturePayGraphics( int iWinningSymbolCount, int iTriggeringCat )
		{
			// One timestamp starts whichever frame animation is chosen, at the moment the line is
			// shown.
			float time =  PhantomUtil.PhantomGetTimeMS();
			
			// First divide to get which reel
			int iMilkCount = iWinningSymbolCount / 4;

			// Integer division by four groups the counts: 12 to 15 give 3 and frame 0, 16 to 19
			// give 4 and frame 1, and 20 to 23 give 5. Any other quotient shows nothing.
			if( iMilkCount == 3 )
			{
				// ReelFrame 1
				pSprites_PPReelFrames[ 0 ].SetFadeLevel(1.0f);
				pSprites_PPReelFrames[ 0 ].QueueStartAnimation(time);
			}
			else if( iMilkCount == 4 )
			{
				// ReelFrame 2
				pSprites_PPReelFrames[ 1 ].SetFadeLevel(1.0f);
				pSprites_PPReelFrames[ 1 ].QueueStartAnimation(time);
			}
			else if( iMilkCount == 5 )
			{
				// ReelFrame 3
				int iFrameIndex = 2;

				// The symbol at reel index 4, row 1 is checked. When it is not BONUS_A and all
				// cats match, the fourth frame replaces the third and the movie for the triggering
				// cat's A symbol fades in. Any other triggering symbol gets the frame with no
				// movie.
				if( GetSymbolImageIndex( 4 , 1 ) != OMGKittensHydraSlotEnums.OMGK_SYMBOL_BONUS_A && bIsSameCats)
				{
					iFrameIndex = 3; // Use reel frame 4

					if(iTriggeringCat == OMGKittensHydraSlotEnums.OMGK_SYMBOL_OMG_TIGER_A)
					{
						pSprites_PPMovies[0].SetFadeLevel(1.0f);
					}
					
					if(iTriggeringCat == OMGKittensHydraSlotEnums.OMGK_SYMBOL_OMG_BUBBLES_A)
					{
						pSprites_PPMovies[1].SetFadeLevel(1.0f);
					}

					if(iTriggeringCat == OMGKittensHydraSlotEnums.OMGK_SYMBOL_OMG_WHISKERS_A)
					{
						pSprites_PPMovies[2].SetFadeLevel(1.0f);
					}

					// The paw base and multiplier tile appear only for multipliers above 1, and
					// they use the tile chosen in SetIsPicturePay.
					if(iFifthReelMultiplier > 1)
					{	
						// Show multiplier

						pSprite_PawBase.SetFadeLevel(1.0f);
						
						pSprite_PawMultipliers.SetCurrentTile( iMultiplierTile );
						pSprite_PawMultipliers.SetFadeLevel(1.0f);
					}
				}
				
				pSprites_PPReelFrames[ iFrameIndex ].SetFadeLevel(1.0f);
				pSprites_PPReelFrames[ iFrameIndex ].QueueStartAnimation(time);
			}
		}
		
		public void FadeOutPicturePayGraphics()
		{
			// The null checks let this run even if the setters were never called, because the
			// default arrays hold only nulls.
			float time =  PhantomUtil.PhantomGetTimeMS();

			for( int i = 0; i < pSprites_PPReelFrames.Length ; i++ )
			{
				if( pSprites_PPReelFrames[ i ] != null )
				{
					pSprites_PPReelFrames[ i ].QueueStopAnimation(time);
					pSprites_PPReelFrames[ i ].SetFadeLevel(0.0f);

				}
			}

			for( int i = 0; i < pSprites_PPMovies.Length ; i++ )
			{
				if( pSprites_PPMovies[ i ] != null )
				{
					pSprites_PPMovies[ i ].SetFadeLevel(0.0f);
				}
			}

			if( pSprite_PawBase != null )
			{
				pSprite_PawBase.SetFadeLevel(0.0f);
			}

			if( pSprite_PawMultipliers != null )
			{
				pSprite_PawMultipliers.SetFadeLevel(0.0f);
			}
		}


		public void SetIsPicturePay( bool bInput, bool bAllCatsAreSame, int iFifthReelMultiplierInput )
		{
			bIsPicturePay = bInput;
			bIsSameCats = bAllCatsAreSame;
			
			
			iFifthReelMultiplier = iFifthReelMultiplierInput;
			// Multiplier 2 selects tile 0, 3 selects tile 1, 5 selects tile 2, 10 selects tile 3
			// and 100 selects tile 4. Any other value leaves iMultiplierTile unchanged.
			switch( iFifthReelMultiplier )
			{
				case 2:
				{
					iMultiplierTile = 0;
				}break;
				case 3:
				{
					iMultiplierTile = 1;
				}break;
				case 5:
				{
					iMultiplierTile = 2;
				}break;
				case 10:
				{
					iMultiplierTile = 3;
				}break;
				case 100:
				{
					iMultiplierTile = 4;
				}break;
			}
		}
        
		// OMGKittens - SS OK
		protected override void StartAllWinningSymbolAnimations( float fTime )
		{
			int jj			= 0;
			
			for( jj = 0; jj < pCurrentWinningLines.Size(); jj++ )
			{
				WinningLineInfo info	= pCurrentWinningLines.At( jj );
				info.SetAllWinningSymbolsToAnimate();	
			
				// A line qualifies for picture pay when the mode is on, its payline holds at least
				// 12 symbols and it uses payboxes. Each line fades the overlay in or out in turn,
				// so a later line that fails the test hides graphics shown for an earlier one.
				if( bIsPicturePay && info.GetSymbolsInPayline().Size() >= 12 && info.bUsePayboxes )
				{
					FadeInPicturePayGraphics( info.winningSymbolCount, info.GetWinningSymbol() );
				}
				else
					FadeOutPicturePayGraphics();
			}
		}
		
		// OMGKittens
		public override void SetPaylinesToCycle( float delay )
		{

			float time =  PhantomUtil.PhantomGetTimeMS();
			
			// Cycling restarts at the first line, and UpdatePaylineCycle advances from this index
			// each time the timer sprite's queued wait completes.
			bCyclePaylines				= true;
			fPaylineCycleDelay			= delay;
			iCurrentWinningLineIndex	= 0;
			
			bShownAllWinningPaylines 	= false;
			// Queue the first line

			float finalDelay = fPaylineCycleDelay;

            if (  pCurrentWinningLines.Size() > 0 )
            {
				if( bShouldAnimateAllWinningSymbolsAtOnce )
				{
					StartAllWinningSymbolAnimations( time );
				}

				// Setup for the first line mirrors each later step in UpdatePaylineCycle: the
				// renderer is reset and rebuilt with the picture-pay flag, the overlay is faded in
				// or out, and the message text is set.
				WinningLineInfo currentLine = pCurrentWinningLines[ iCurrentWinningLineIndex ];
            	
                if (  paylineRenderer != null )
                {
                    paylineRenderer.Reset();
                    (paylineRenderer as OMGKittensHydraSymbolScalingPaylineRenderer).CreatePayline( currentLine, bIsPicturePay );
				}
				
				currentLine.SetAllWinningSymbolsToAnimate();
				
				// OMGKittens Picture Pay
				if( bIsPicturePay && currentLine.GetSymbolsInPayline().Size() >= 12 && currentLine.bUsePayboxes )
				{
					FadeInPicturePayGraphics( currentLine.winningSymbolCount, currentLine.GetWinningSymbol() );
				}
				else
					FadeOutPicturePayGraphics();
				
				SetMessageText( currentLine.text, currentLine.payboxColor );
			
				if( !bUseConstantPaylineCycleRate )
				{
					finalDelay = currentLine.GetLongestAnimationInPayline();
				}
				
				// Clearing the queue first drops any earlier wait, so the first line is held for
				// exactly finalDelay ms. That is the fixed cycle delay, or the line's longest
				// animation when the rate is not constant.
				pSprite_PaylineCycleTimer.ClearActionsQueue();
				pSprite_PaylineCycleTimer.QueueDummyAction( time, finalDelay );
            }

            // Index 0 is broadcast only when at least one line exists.
            if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
                SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
		}

		// OMGKittens - Global scale for this mode only!
		public void SetGlobalScale( float fScaleInput )
		{
			fGlobalScale = fScaleInput;
		}
		
		// OMGKittens - SS OK
		public override void UpdatePaylineCycle()
		{
			
			float time =  PhantomUtil.PhantomGetTimeMS();
			
			// Cycle every X ms
			if(bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
			{
				// The index advances before the bounds check, so with three lines the call after
				// index 2 sets index 3 and marks all lines shown. No further wait is queued after
				// that, so this method never restarts the lines.
				iCurrentWinningLineIndex++;

				if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
                    SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
				
				if(iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
				{
					bShownAllWinningPaylines = true;
				}

				if( !bShownAllWinningPaylines )
				{
					if( bShouldAnimateAllWinningSymbolsAtOnce )
					{
						StartAllWinningSymbolAnimations( time );
					}

					WinningLineInfo currentLine = pCurrentWinningLines[ iCurrentWinningLineIndex ];

					currentLine.SetAllWinningSymbolsToAnimate();
					
					// OMGKittens Picture Pay
					if( bIsPicturePay && currentLine.GetSymbolsInPayline().Size() >= 12 && currentLine.bUsePayboxes )
					{
						FadeInPicturePayGraphics( currentLine.winningSymbolCount, currentLine.GetWinningSymbol() );
					}
					else
						FadeOutPicturePayGraphics();
					
	                if (  paylineRenderer != null )
	                {
	                    paylineRenderer.Reset();
	                    (paylineRenderer as OMGKittensHydraSymbolScalingPaylineRenderer).CreatePayline( currentLine, bIsPicturePay );
	                }

					SetMessageText( currentLine.text, currentLine.payboxColor );
		
					float delay = fPaylineCycleDelay;
					if( !bUseConstantPaylineCycleRate )
					{
						delay = currentLine.GetLongestAnimationInPayline();
					}

					// Unlike SetPaylinesToCycle, the queue is not cleared here, because this
					// branch runs only after the previous wait has completed.
					pSprite_PaylineCycleTimer.QueueDummyAction( time, delay );
				}
			}
		}
		// OMGKittens - SD OK
		public override void SetScatterPayout( long totalBet, long betPerLine, bool doingFreeSpins )
		{
			int ii = 0;
			
			// The scatter model is the first scatter found in reel 0's symbol list; without one,
			// no scatter win is built.
			HydraSymbol[] pListScatters = pListReels[ 0 ].pListSymbols;
			
			HydraSymbol pScatterModel = null;
			for( ii = 0; ii < pListScatters.Length; ii++ )
			{
				if( pListScatters[ ii ] != null )
				{
					if( pListScatters[ ii ].IsScatterSymbol() == true )
					{
						pScatterModel = pListScatters[ ii ];
						break;
					}
				}
			}
		
			if( pScatterModel == null )
				return;
			
			bool bMustBeAdjacent = pScatterModel.ScatterPayMustBeAdjacent();
			
			
			int kk			= 0;
			int jj 			= 0;
			PhantomArrayList<HydraSymbol> pListSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
			
			HydraSymbol pHydraSymbol;
			int iSymbolCount = 0;
			for(kk=0; kk < GetNumberOfReels(); kk++)
			{
				bool bFoundScatter = false;

				// Rows 1 to iVisibleRowCount are scanned, so row 0 is skipped. When adjacency is
				// required, counting stops at the first reel without a scatter: scatters on reels
				// 0, 1 and 3 count as 2.
				for(jj=1; jj < pListReels[kk].iVisibleRowCount + 1; jj++)
				{
						pHydraSymbol = GetHydraSymbolImage(kk, jj);
					
					if(pHydraSymbol.IsScatterSymbol() )
					{
						bFoundScatter = true;
						pListSymbolsInPayline.Add(pHydraSymbol);
						iSymbolCount += 1;
						// For one-per-reel scatters, the row scan stops at the first hit on that
						// reel.
						if(pHydraSymbol.CountOneScatterPerReel())
						{
							break;
						}
					}
				}

				if(bMustBeAdjacent && !bFoundScatter)
				{
					break;
				}
			}


			WinningLineInfo info			= new WinningLineInfo();
			int iMultiplier = 1;

			if(PaylineUsesMultiplierForPayout(pListSymbolsInPayline, -1))
			{
				iMultiplier = this.GetMultiplierForPayout();
			}

			
			long amount				= pScatterModel.GetSymbolPay(iSymbolCount + nHiddenScatterSymbols) * m_iBetPerLine*iMultiplier;
			
			if(  amount > 0 )
			{
				// Create Payline Information
				info.SetWinningHydraSymbol( pScatterModel );
				info.SetSymbolsInPayline( pListSymbolsInPayline );
				info.winningLineType	= WinningLineTypes.SPECIFIC_SYMBOLS;
				// Index -1 marks this as a scatter win, not a numbered payline, matching the -1
				// passed to the multiplier and text lookups.
				info.paylineIndex		= -1;
				info.payboxColor 		= new PhantomColor( 0.98f, 0.0f, 0.482f, 1.0f );
				info.creditsWon 		= amount;
				info.winningSymbolCount = iSymbolCount;
				
				info.ClearWinningSymbols();
				info.AddWinningSymbol( pScatterModel.GetIndex() );
				info.iPaylineMultiplier = iMultiplier;
			
				// Every visible scatter on every reel becomes a symbol of interest, including any
				// past an adjacency break that were not counted.
				for( int col = 0; col < pListReels.Size(); col++ )
	            {	
	            	for( int row = 1; row <= pListReels[ col ].iVisibleRowCount; row++ )
	            	{
	                	int symbol = GetSymbolImageIndex( col, row );

                		if( symbol == pScatterModel.GetIndex() )
	                	{
	                		info.AddSymbolOfInterest( col, row );
	                	}
	            	}
	            }

			
				info.text = GetLinePayTextForPayline( -1, amount, GetMultiplierForPayout()  );
				AddWinningLine( info );

				// The event is not broadcast while the free-spin win offset is being computed; the
				// line is still added.
				if( bCalculatingFreeSpinWinOffset == false )
				{
					SlotEventDispatcher.Broadcast( new SlotEventScatterPay( iSymbolCount, doingFreeSpins, info.creditsWon ) );
				}
			}
		}
	}
}
