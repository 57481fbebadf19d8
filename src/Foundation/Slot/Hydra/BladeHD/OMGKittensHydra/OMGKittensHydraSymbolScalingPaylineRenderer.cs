/*
 * Draws a winning payline by hiding the winning reel symbols and showing scaled clones of them
 * with shadows, outlines and voids. It also hands the payline to the winstack and can flash a
 * popup sprite over a meter position. Picture pays are shortened before they reach the winstack,
 * while the reels still use every symbol. CreatePayline fills the inherited clone and sprite
 * lists, then starts the inherited scaling. InitPopupFlash and InitMeterPosition must run before a
 * payline that flashes, and RenderPopupFlash advances and draws the flash.
 */
using System;
/*
  OMGKittensHydraSymbolScalingPaylineRenderer.cs

  Class to handle the drawing of the winning payline and all 
  its effects.  This will just handle drawing payline, and NOT handle 
  the display of the payline amounts (i.e. winstack)
*/


namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra
{
    public class OMGKittensHydraSymbolScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
    {
		/// <summary>
		/// Set to fade 0 by InitPopupFlash, so it stays invisible until QueueTopFlash queues fades
		/// on it.
		/// </summary>
		protected PhantomSprite pSprite_WinStackPopupFlash = new PhantomSprite();

		/// <summary>
		/// CreatePayline reads indices 0 and 1. The default slots are null until InitMeterPosition
		/// replaces the whole array.
		/// </summary>
		protected PhantomPoint[] pPoints_MeterPositions = new PhantomPoint[3];


		public OMGKittensHydraSymbolScalingPaylineRenderer(HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset)
            : base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
        {

        }

		/// <summary>
		/// The winstack is updated before the null check on the symbol list, so it still receives
		/// the payline when there are no symbols to draw.
		/// </summary>
		public void CreatePayline(WinningLineInfo payline, bool bIsPicturePay)
		{
			int i;
			float fPhantomTimeStart = PhantomUtil.PhantomGetTimeMS();

			HydraSymbol pSymbol, pSymbolClone;
			PhantomSprite pSprite;
			WinningLineInfo pWinStackPayline;

			PhantomArrayList<HydraSymbol> pSymbols = new PhantomArrayList<HydraSymbol>();


			// Update the winstack
			if(pWinstack != null)
			{
				if(!bIsPicturePay)		// regular line display
				{
					pWinstack.SetPaylineToDisplay(payline);
				}
				else	// collapse picture pays down to 3 symbols
				{
					pWinStackPayline = payline.Clone();

					// Takes every fourth symbol, starting at index 3. With 16 symbols, 16 >> 2 = 4
					// passes pick indices 3, 7, 11 and 15. Any symbols left over past a multiple
					// of four are ignored.
					for(i = 0; i < (payline.GetSymbolsInPayline().Size() >> 2); i++)
					{
						pSymbols.Add(payline.GetSymbolsInPayline().At(3 + (i*4)));
					}
	  
					pWinStackPayline.SetSymbolsInPayline(pSymbols);


					pWinstack.SetPaylineToDisplay(pWinStackPayline);
				}
			}

			pSymbols_SymbolBases = payline.GetSymbolsInPayline();

			if(pSymbols_SymbolBases == null)
				return;

			// Save off cloned symbols and create their shadows and outlines
			for(i = 0; i < pSymbols_SymbolBases.Size(); i++)
			{
				// Only the first winningSymbolCount entries are cloned and hidden. Later entries
				// stay visible and get no effects.
				if(i < payline.winningSymbolCount)
				{
					pSymbol = pSymbols_SymbolBases[i];

					// Clone and save the symbol
					pSymbolClone = pSymbol.Clone(false);

					// Only animated symbols should be animated in the clone
					if(pSymbol.GetAnimatingComposition().IsAnimating() || bShouldAllClonedSymbolsAnimate)
					{
						pSymbolClone.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
					}

					// The clone, shadow and outline lists grow together, one entry per winning
					// symbol, so equal indexes refer to the same symbol. The void list only grows
					// when CreateVoidSprite returns a sprite, so it can be shorter.
					pSymbols_SymbolClones.Add(pSymbolClone);

          
					// Hide the symbol
					pSymbol.SetVisibility(false);

					// Create drop shadow
					pSprite = CreateShadowSprite(pSymbol);
					pSprites_SymbolShadows.Add(pSprite);

					// Create Outline (for transparent only)
					pSprite = CreateOutlineSprite(pSymbol);
					pSprites_SymbolOutlines.Add(pSprite);

					// Create Void Sprite (for minors only)
					pSprite = CreateVoidSprite(pSymbol);

					if(pSprite != null)
					{
						pSprites_SymbolVoids.Add(pSprite);
					}
				}
			}

			// Called only after every winning symbol has its clone and effect sprites.
			BeginWinningSymbolScaling(0.0f);

			// Do FLASH on 3xsp3 
			if(payline.winningLineType == WinningLineTypes.SCATTER_PAYLINE)
			{
				// Both this check and the next can pass for one payline. In that case the sprite
				// ends at meter position 1, and two flash sequences are queued from the same start
				// time.
				pSprite_WinStackPopupFlash.SetMidPosition(pPoints_MeterPositions[0]);
				QueueTopFlash(fPhantomTimeStart);
			}

			if(payline.IsWinningSymbolType(8) == true)
			{
				pSprite_WinStackPopupFlash.SetMidPosition(pPoints_MeterPositions[1]);
				QueueTopFlash(fPhantomTimeStart);
			}
		}

		public void InitPopupFlash(PhantomTexture pTexture_PopupFlash)
		{
			pSprite_WinStackPopupFlash.CreateFromPhantomTexture(pTexture_PopupFlash);
			pSprite_WinStackPopupFlash.SetFadeLevel(0.0f);
		}

		/// <summary>
		/// Stores the caller's array itself rather than a copy.
		/// </summary>
		public void InitMeterPosition(PhantomPoint[] pPoints_MeterPositionInput)
		{
			pPoints_MeterPositions = pPoints_MeterPositionInput;
		}

		/// <summary>
		/// Update runs first so the queued fades apply to the frame being drawn.
		/// </summary>
		public void RenderPopupFlash()
		{
			pSprite_WinStackPopupFlash.Update();

			pSprite_WinStackPopupFlash.Draw();
		}

		/// <summary>
		/// Queues three fade-in/fade-out pairs back to back from fTime. At 200 ms each, the
		/// sequence lasts 6 × 200 = 1200 ms and ends at fade 0, which leaves the sprite hidden.
		/// </summary>
		private void QueueTopFlash(float fTime)
		{
			const float TOP_FLASH_FADE_DURATION = 200;

			pSprite_WinStackPopupFlash.QueueFade(fTime, 0.0f, 1.0f, TOP_FLASH_FADE_DURATION);
			fTime += TOP_FLASH_FADE_DURATION;
			pSprite_WinStackPopupFlash.QueueFade(fTime, 1.0f, 0.0f, TOP_FLASH_FADE_DURATION);
			fTime += TOP_FLASH_FADE_DURATION;
			pSprite_WinStackPopupFlash.QueueFade(fTime, 0.0f, 1.0f, TOP_FLASH_FADE_DURATION);
			fTime += TOP_FLASH_FADE_DURATION;
			pSprite_WinStackPopupFlash.QueueFade(fTime, 1.0f, 0.0f, TOP_FLASH_FADE_DURATION);
			fTime += TOP_FLASH_FADE_DURATION;
			pSprite_WinStackPopupFlash.QueueFade(fTime, 0.0f, 1.0f, TOP_FLASH_FADE_DURATION);
			fTime += TOP_FLASH_FADE_DURATION;
			pSprite_WinStackPopupFlash.QueueFade(fTime, 1.0f, 0.0f, TOP_FLASH_FADE_DURATION);
		}

        /// <summary>
        /// Reads the inherited scale sprite that drives the winning-symbol scaling.
        /// </summary>
        public float GetSymbolScale()
        {
            return pSprite_WinningSymbolScale.GetScale();
        }

		public HydraWinstack GetHydraWinStack()
		{
			return pWinstack;
		}
	}
}
