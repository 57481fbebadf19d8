/*
 * Draws this game's payline highlights on top of HydraPaylineRendererHD. SetPayboxAssets prebuilds
 * fifteen hidden paybox sprites, and CreateBox hands them out in order, placing each at a winning
 * symbol. CreatePayline also pops the line's dollar amount and a glow over the first symbol for
 * about a second, except on GiG symbol wins, and UpdatePaylineOverlay and DrawPaylineOverlay drive
 * that text each frame. Reset clears text and glow, rewinds the box counter, empties the paybox
 * list and hides the first five boxes.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class HotShotRevolutionFireAndIceHDPaylineRenderer : HydraPaylineRendererHD
    {
		// Payboxes
		public const int
		LAYERS_HSR_SYM__BoxWinline__ATTACH_Winline = 1;

		AnimatingAEComposition aeComp_PayboxAnim;
		PhantomSprite pSprite_WinAmount, pSprite_WinAmountGlow;
		PhantomParticleSystem _pPart_Part_Winline;

		List<PhantomSprite> _pSprites;
		/// <summary>
		/// Index of the last box handed out; -1 means none, so the next CreateBox takes box 0.
		/// </summary>
		int _runningIndex = -1;

		public HotShotRevolutionFireAndIceHDPaylineRenderer (PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base (paylineDrawable, payboxDrawable) {
			_pSprites = new List<PhantomSprite>();
		}

		/// <summary>
		/// Must run before CreatePayline, CreateBox or Reset, which use the sprites it builds; each
		/// call appends fifteen more boxes.
		/// </summary>
		public void SetPayboxAssets(AnimatingAEComposition aePayboxAnim, 
			PhantomParticleSystem winlineParticle,
			PhantomFont fontCreditsWon, PhantomTexture fontGlow,
			float textDrawWidth) {
			this.aeComp_PayboxAnim = aePayboxAnim;
			aeComp_PayboxAnim.SetAttachedLayersToAnimateSimultaneously (true);

			this._pPart_Part_Winline = winlineParticle;

			pSprite_WinAmount = PhantomSpriteFactory.CreateFontSprite (fontCreditsWon, new PhantomPoint (), 1.0f, string.Empty);
			pSprite_WinAmount.SetDrawWithinWidth (textDrawWidth);

			pSprite_WinAmountGlow = PhantomSpriteFactory.CreateTextureSprite (fontGlow, new PhantomPoint (), 1.0f);
			pSprite_WinAmountGlow.SetFadeLevel (0.0f);

			for (int i = 0; i < 15; i ++) {
				// Create Payboxes
				PhantomSprite pSprite_Box = PhantomSpriteFactory.CreateAnimatingAECompSprite (aeComp_PayboxAnim.Clone (),
					new PhantomPoint (0, 0), 1.0f);

				// Create Winlines
				PhantomSprite pSprite_Winline = PhantomSpriteFactory.CreateParticleSprite (_pPart_Part_Winline.Clone(),
					new PhantomPoint (), 1.0f);

				// Each box gets its own cloned winline particle in its winline layer.
				pSprite_Box.GetAEComp ().ReplaceLayerWithPhantomSprite (LAYERS_HSR_SYM__BoxWinline__ATTACH_Winline, pSprite_Winline);

				pSprite_Box.SetVisible (false);
				pSprite_Box.StopAnimation ();

				_pSprites.Add (pSprite_Box);
			}
		}

		public override void CreatePayline(WinningLineInfo payline) {
			base.CreatePayline (payline);

			if (payline.GetSymbolsInPayline ().Count > 0) {
				// GiG symbol wins get no win amount popup.
				if (!IsGIGSymbol(payline.GetWinningSymbol())) {
					float time = PhantomUtil.PhantomGetTimeMS();
					pSprite_WinAmount.SetText(ExtractWinAmountFromString(payline.text));
					pSprite_WinAmount.SetMidPosition(payline.GetSymbolsInPayline().At(0).GetMidPosition());
					// Text and glow fade in at once and are queued to fade out 1000 ms later.
					pSprite_WinAmount.QueueFade(time, 0.0f, 1.0f, 0.0f);
					pSprite_WinAmountGlow.QueueFade(time, 0.0f, 1.0f, 0.0f);

					pSprite_WinAmountGlow.SetMidPosition(payline.GetSymbolsInPayline().At(0).GetMidPosition());

					time += 1000.0f;

					pSprite_WinAmount.QueueFade(time, 1.0f, 0.0f, 0.0f);
					pSprite_WinAmountGlow.QueueFade(time, 1.0f, 0.0f, 0.0f);
				}
			}
		}

		private bool IsGIGSymbol(int symbolID) {
			return symbolID >= 8 && symbolID <= 12;
		}

		/// <summary>
		/// Keeps the text from the first $ onward, e.g. "pays $1.50" gives "$1.50"; text with no $
		/// gives an empty amount.
		/// </summary>
		private string ExtractWinAmountFromString(string winAmount) {
			if (winAmount.Contains("$")) {
				return winAmount.Substring(winAmount.IndexOf("$"));
			} else {
				return "";
			}
		}

		/// <summary>
		/// Takes the next prebuilt box in order, so the boxes built by SetPayboxAssets cap how many
		/// can show between Resets.
		/// </summary>
		protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color) {
			_runningIndex ++;

			_pSprites[_runningIndex].SetVisible (true);
			_pSprites[_runningIndex].SetMidPosition (pSymbol.GetMidPosition ());

			pSpriteList_Payboxes.Add (_pSprites[_runningIndex]);
		}

		public override void Draw () {
			base.Draw ();

			// A box starts animating once its queued actions finish, checked on every draw.
			for (int i = 0; i < pSpriteList_Payboxes.Size (); i ++) {
				if (pSpriteList_Payboxes [i].ActionsComplete ()) {
					pSpriteList_Payboxes [i].StartAnimation ();
				}
			}
		}

		public void UpdatePaylineOverlay () {
			pSprite_WinAmountGlow.Update ();
			pSprite_WinAmount.Update ();
		}

		public void DrawPaylineOverlay () {
			pSprite_WinAmountGlow.Draw ();
			pSprite_WinAmount.Draw ();
		}

		public override void Reset () {
			base.Reset ();

			pSprite_WinAmount.ClearActionsQueue ();
			pSprite_WinAmount.SetText (string.Empty);

			pSprite_WinAmountGlow.ClearActionsQueue ();
			pSprite_WinAmountGlow.SetFadeLevel (0.0f);

			_runningIndex = -1;

			pSpriteList_Payboxes.Clear();

			// hide the payboxes.
			for (int i = 0; i < 5; i++) {
				_pSprites[i].SetVisible (false);
				_pSprites[i].SetPosition (0.0f, 0.0f);
				_pSprites[i].StopAnimation ();
			}
		}
	}
}
