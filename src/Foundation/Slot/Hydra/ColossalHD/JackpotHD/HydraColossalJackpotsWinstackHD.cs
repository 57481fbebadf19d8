/*
 * Picks, for each winning line shown, which grid layout and winning-symbol scale to use and which
 * pays graphic is visible, then passes the line on to the base class. SetPaylineToDisplay sets the
 * flags bDisplayingScatterPay and bDisplayBonusPaysGraphic. DrawPays reads those flags each frame
 * to choose the sprites to draw, and falls back to the base drawing when neither flag is set.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.JackpotHD
{
	public class HydraColossalJackpotsWinstackHD : RENNOTIA.Foundation.Slot.Hydra.Colossal.Jackpot.HydraColossalJackpotsWinstack
	{
		public HydraColossalJackpotsWinstackHD (PhantomTexture backgroundTexture, PhantomRect backgroundCoord, float fCellScaleFactor, float fColossalCellScaleFactor, bool bShowAsCash = true) : base (backgroundTexture, backgroundCoord, fCellScaleFactor, fColossalCellScaleFactor, bShowAsCash)
		{
		}

		public override void SetPaylineToDisplay (WinningLineInfo payline)
		{
			// Any index not divisible by 4 uses the colossal grid. For example, 5 % 4 is 1, so
			// colossal, and 8 % 4 is 0, so the mini-reel layout. An index of -1 gives -1 in C#,
			// which also picks the colossal grid.
			if (payline.paylineIndex % 4 != 0) {
				bShowColossalGrid = true;
				fWinningSymbolScale = fColossalWinningScale;
				this.pSprite_LineIndexText.SetMidPosition (pRect_ColossalLineText_Coord.Center ());
			} else {
				bShowColossalGrid = false;
				fWinningSymbolScale = fNormalWinningScale;
				this.pSprite_LineIndexText.SetMidPosition (pRect_MiniReelLineTextCoord.Center ());
			}

			if (payline.winningLineType == WinningLineTypes.BONUS && payline.paylineIndex == -1) { // Bonus Pay  (SCATTER SYMBOL ++++++++++++++++++++++++++++++++++++++++++)
				bDisplayBonusPaysGraphic = false;
				bDisplayingScatterPay = true;
				FadeOutBonusPaysGraphics ();
				DisplayScatterPaysGraphic ();

				if (bShouldBonusGuaranteeAppear && bDoesGameHaveBonusGuaranteeAsset) {
					pSprite_BonusGuarantee.SetFadeLevel (1);
				}
			} else if (payline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && payline.paylineIndex == -1) {
				bDisplayingScatterPay = false;
				bDisplayBonusPaysGraphic = true;
				DisplayBonusPaysGraphic ();
				FadeOutScatterPaysGraphics ();
				if (bShouldBonusGuaranteeAppear && bDoesGameHaveBonusGuaranteeAsset) {
					pSprite_BonusGuarantee.SetFadeLevel (0);
				}
			} else {
				// For ordinary lines, each flag is cleared before its graphic is faded, so a fade
				// is requested only when leaving a graphic that was showing.
				if (bDisplayBonusPaysGraphic) {
					bDisplayBonusPaysGraphic = false;
					FadeOutBonusPaysGraphics ();
				}
				if (bDisplayingScatterPay) {
					bDisplayingScatterPay = false;
					FadeOutScatterPaysGraphics ();
				}
			}

			base.SetPaylineToDisplay (payline);
		}

		protected override void DrawPays ()
		{
			// Both pays modes share the winstack pays and pay text sprites, and only the
			// background graphic differs. The bonus guarantee sprite is drawn only when the game
			// has that asset. SetPaylineToDisplay sets its fade to 1 for scatter pays and to 0 for
			// bonus pays while bShouldBonusGuaranteeAppear is on.
			if (bDisplayBonusPaysGraphic) {
				pSprite_BonusPaysGraphics.Update ();
				pSprite_BonusPaysGraphics.Draw ();
				pSprite_WinstackPays.Update ();
				pSprite_WinstackPays.Draw ();
				pSprite_PayText.Update ();
				pSprite_PayText.Draw ();
				if (bDoesGameHaveBonusGuaranteeAsset) {
					pSprite_BonusGuarantee.Update ();
					pSprite_BonusGuarantee.Draw ();
				}
			} else if (bDisplayingScatterPay) {
				pSprite_ScatterPaysGraphic.Update ();
				pSprite_ScatterPaysGraphic.Draw ();
				pSprite_WinstackPays.Update ();
				pSprite_WinstackPays.Draw ();
				pSprite_PayText.Update ();
				pSprite_PayText.Draw ();
				if (bDoesGameHaveBonusGuaranteeAsset) {
					pSprite_BonusGuarantee.Update ();
					pSprite_BonusGuarantee.Draw ();
				}
			} else {
				base.DrawPays ();
			}
		}
	}
}
