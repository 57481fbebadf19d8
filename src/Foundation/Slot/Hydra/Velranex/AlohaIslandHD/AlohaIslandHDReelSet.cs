/*
 * Steps through the current winning lines one at a time. Each line shown stops the previous line's
 * symbol animations, starts its own, rebuilds the payline renderer and puts payout text on the
 * line's first symbol. A dummy action on pSprite_PaylineCycleTimer sets how long a line stays up,
 * and UpdatePaylineCycle advances once that action completes. The payout text comes from a
 * swappable delegate that defaults to the plain credit number.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
{
	using SGS;
	using UnityEngine;

	using Unity.IL2CPP.CompilerServices;
	
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivisionByZeroChecks, false)]
	
	public class AlohaIslandHDReelSet : HydraReelSet
	{
		/// <summary>
		/// The default formatter is installed here because ShowPayline calls the delegate without a
		/// null check.
		/// </summary>
		public AlohaIslandHDReelSet(AlohaIslandHDAssetMap pAssetMap, float fPaylinePayoutWidthMax) : base(true)
		{
			assetMap_AlohaIsland = pAssetMap;
			fPayoutWidthMax      = fPaylinePayoutWidthMax;
			
			funcWinningLineDisplay = new AlohaIslandHDSlotEnums.PayoutDisplayStringDelegate(WinningLineDisplayDefault);
		}
		
		/// <summary>
		/// Built after base.Init from the asset map's pay number font. It starts empty, is capped
		/// to fPayoutWidthMax wide, and stays hidden until a line is shown.
		/// </summary>
		public override void Init()
		{
			base.Init();
			pSprite_PaylinePayout.CreateFromText(string.Empty, assetMap_AlohaIsland.pFont_PayNumberFont);
			pSprite_PaylinePayout.SetDrawWithinWidth(fPayoutWidthMax);
			pSprite_PaylinePayout.SetVisible(false);			
		}
		
		public void AttachWinningLinePayoutHandler(AlohaIslandHDSlotEnums.PayoutDisplayStringDelegate funcWinningLineDisplayString)
		{
			funcWinningLineDisplay = funcWinningLineDisplayString;
		}
		
		/// <summary>
		/// One flag drives activity, visibility and line-info broadcasting together.
		/// </summary>
		public void SetSpinning(bool spinning)
		{
			SetIsActive(spinning);
			SetIsVisible(spinning);
			
			SetDoBroadcastLineInfo(spinning);
		}
		
		/// <summary>
		/// The first line is shown at once rather than after a delay. With no winning lines,
		/// ShowPayline returns false and bShownAllWinningPaylines stays false.
		/// </summary>
		public override void SetPaylinesToCycle(float delay)
		{
			bCyclePaylines 			= true;
			fPaylineCycleDelay 		= delay;
			
			iCurrentWinningLineIndex		= 0;
			bShownAllWinningPaylines 		= false;
			
			ShowPayline();
		}
		
		/// <summary>
		/// Advances only after the timer's dummy action finishes. Past the last line, ShowPayline
		/// returns false, the last line stays shown and the flag is set; nothing here wraps the
		/// index back to 0.
		/// </summary>
		public override void UpdatePaylineCycle()
		{
			if(bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
			{
				++iCurrentWinningLineIndex;
				if(ShowPayline() == false)
				{
					bShownAllWinningPaylines = true;
				}
			}
		}
		
		public override void EndPaylineCycle(bool bClearWinningLines)
		{
			base.EndPaylineCycle(bClearWinningLines);

			StopCurrentPayline();

			pSprite_PaylinePayout.SetVisible(false);
		}
		
		public virtual void RenderPaylineOverlayLayer()
		{
			if (bIsVisible)
			{
				pSprite_PaylinePayout.Update();
				pSprite_PaylinePayout.Draw();
			}
		}
		
		//-------------------------------------------------------------------
		// Protected Methods
		//-------------------------------------------------------------------
		protected virtual void StopCurrentPayline()
		{
			if (pWinningLine_Current != null)
			{
				StopAnimatingWinningSymbolsImmediately(pWinningLine_Current);
				
				pWinningLine_Current = null;
			}
		}
		
		/// <summary>
		/// Returns true only when iCurrentWinningLineIndex is within pCurrentWinningLines;
		/// otherwise nothing changes.
		/// </summary>
		protected virtual bool ShowPayline()
		{
			bool bResult = false;
			
			if(iCurrentWinningLineIndex < pCurrentWinningLines.Size() )
			{
				float fCurrentTimeInMS = PhantomUtil.PhantomGetTimeMS();
				float fCycleRate = fPaylineCycleDelay;
			
				if(pWinningLine_Current != null)
				{
					StopAnimatingWinningSymbolsImmediately(pWinningLine_Current);
				
					pWinningLine_Current = null;
				}
				
				bResult = true;
				
				pWinningLine_Current = pCurrentWinningLines.At(iCurrentWinningLineIndex);
				
				// start animating the symbols immediately so that any "on" payline actions will play
				StartAnimatingWinningSymbolsImmediately(pWinningLine_Current);
				
				//Update the payline renderer
				if (paylineRenderer != null)
				{
					// Calling Reset before CreatePayline hides the previous line's overlays so
					// none linger on the new line.
					paylineRenderer.Reset();
					paylineRenderer.CreatePayline(pWinningLine_Current);
				}
				
				// show the winning payline
				pSprite_PaylinePayout.SetText(funcWinningLineDisplay(pWinningLine_Current.creditsWon, AlohaIslandHDSlotEnums.PAYOUT_DISPLAY_WINNINGLINE));
				// The text sits on the centre of entry 0 of the line's symbol list.
				pSprite_PaylinePayout.SetMidPosition(pWinningLine_Current.GetSymbolsInPayline().At(0).GetMidPosition());
				pSprite_PaylinePayout.SetVisible(true);
				
				// Show the text message for the winning line
				SetMessageText(pWinningLine_Current.text, pWinningLine_Current.payboxColor);
				
				// if we have not overridden the cycle rate, find the duration of the longest symbol animation.
				// This becomes the cycle rate
				if(bUseConstantPaylineCycleRate == false)
				{
					fCycleRate = pWinningLine_Current.GetLongestAnimationInPayline();
				}
				
				// Clearing first discards the previous line's timing. With a constant rate of
				// 2000, the action is queued from now with a duration of 2000, and
				// UpdatePaylineCycle advances once it completes.
				pSprite_PaylineCycleTimer.ClearActionsQueue();
				pSprite_PaylineCycleTimer.QueueDummyAction(fCurrentTimeInMS, fCycleRate);
				
				if(bBroadcastLineInfo == true)
				{
					// Broadcast that we are currently showing a winning line
					SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false) );
				}
			}
			
			return bResult;
		}

		/// <summary>
		/// The display mode is ignored, so 1250 credits yield "1250".
		/// </summary>
		protected virtual string WinningLineDisplayDefault(long lCredits, int ePayoutDisplay)
		{
			return lCredits.ToString();
		}
			
		/// <summary>
		/// Only the first winningSymbolCount symbols animate, and overlay sprites without a
		/// composition are skipped.
		/// </summary>
		protected virtual void StartAnimatingWinningSymbolsImmediately(WinningLineInfo pLine)
		{
			for(int i = 0; i < pLine.winningSymbolCount; ++i)
			{
				HydraSymbol pSymbol = pLine.GetSymbolsInPayline().At(i);
				
				// Show payline animation
				pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
				
				// Show overlay animation
				int j = 0;
				PhantomArrayList<PhantomSprite> pOverlayAnimationSprites = pSymbol.GetOverlayAnimationSprites();
				for(j = 0; j < pOverlayAnimationSprites.Size(); ++j)
				{
					AnimatingComposition pAEComp = pOverlayAnimationSprites.At(j).GetAnimatingComposition();
					
					if(pAEComp != null)
					{
						pAEComp.StartAnimating();
					}
				}
			}
		}
		
		protected virtual void StopAnimatingWinningSymbolsImmediately(WinningLineInfo pLine)
		{
			for(int i = 0; i < pLine.winningSymbolCount; ++i)
			{
				HydraSymbol pSymbol = pLine.GetSymbolsInPayline().At(i);
				
				// stop payline animation
				pSymbol.StopAnimation();
				
				// stop overlay animation
				int j = 0;
				PhantomArrayList<PhantomSprite> pOverlayAnimationSprites = pSymbol.GetOverlayAnimationSprites();
				for(j = 0; j < pOverlayAnimationSprites.Size(); ++j)
				{
					AnimatingComposition pAEComp = pOverlayAnimationSprites.At(j).GetAnimatingComposition();
					
					if(pAEComp != null)
					{
						pAEComp.StopAnimating();
					}
				}
			}
		}

		//-------------------------------------------------------------------
		// Protected Data members
		//-------------------------------------------------------------------
		protected AlohaIslandHDAssetMap assetMap_AlohaIsland;
		
		/// <summary>
		/// The line now on screen, or null when none has been shown or it was stopped.
		/// </summary>
		protected WinningLineInfo pWinningLine_Current;
		
		//Payline Payout Displayed - Text Sprite
		protected PhantomSprite pSprite_PaylinePayout = new PhantomSprite();
		protected float fPayoutWidthMax;
		
		protected AlohaIslandHDSlotEnums.PayoutDisplayStringDelegate funcWinningLineDisplay;
	}
}
