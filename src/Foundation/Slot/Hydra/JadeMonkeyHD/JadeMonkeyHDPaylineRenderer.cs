/*
 * Draws the winning-payline boxes for this game and adds a blinking copy around each one.
 * CreateBox builds the base box and then a darker copy for the same symbol, kept in a parallel
 * list. Each frame, Draw updates a timer sprite; when its 500 action completes, bBlinkFade flips
 * and every copy gets a fresh fade. Draw then tints each quad by its copy's current fade level and
 * draws all sprite lists, with the copies last. Reset empties every list and sets bBlinkFade back
 * to true.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.JadeMonkeyHD
{
	using UnityEngine;

	public class JadeMonkeyHDPaylineRenderer : HydraPaylineRendererHD
	{
		
		/// <summary>
		/// Acts only as a timer here: it is updated but never drawn, and its queued dummy action
		/// sets the length of one blink half-cycle.
		/// </summary>
		protected PhantomSprite pSprite_BlinkTimer = new PhantomSprite();
		/// <summary>
		/// One sprite per CreateBox call; Draw reads it by quad index, so it must hold at least as
		/// many entries as pListQuads.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pSpriteList_BlinkerBox = new PhantomArrayList<PhantomSprite>();
		
		/// <summary>
		/// Direction of the next fade: true fades the copies from 1 to 0, false from 0 to 1. It
		/// flips before each setup, so the first setup after Reset fades from 0 to 1.
		/// </summary>
		protected bool bBlinkFade = true;
		
		public JadeMonkeyHDPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base(paylineDrawable, payboxDrawable)
		{
			// Update paylines (chains) to use wider lines
			SetPaylineThickness(8.0f);
		}
		
		//===============================
		// UPDATE PAYLINE BLINK SETUP
		//===============================
		private void PaylineBlinkSetup(float fTime)
		{
			// Clearing first keeps a fade that is still running from playing before the new one.
			for (int i = 0; i < pSpriteList_BlinkerBox.Size(); ++i)
			{
				pSpriteList_BlinkerBox[i].ClearActionsQueue();
				
				float fFinalFadeLevel = (bBlinkFade) ? 0.0f : 1.0f;
				float fInitialFadeLevel = (bBlinkFade) ? 1.0f : 0.0f;
				
				// Target level comes before start level; every box starts at the same timestamp
				// the timer was restarted with, so all boxes blink in step.
				pSpriteList_BlinkerBox[i].QueueFade(fTime, fFinalFadeLevel, fInitialFadeLevel, 75);
			}
		}
		
		//===============================
		// PAYLINE BLINK TIMER UPDATE
		//===============================
		private void PaylineBlinkTimerUpdate()
		{
			pSprite_BlinkTimer.Update();
			
			// When the 500 dummy action finishes, the timer restarts from the current time and the
			// direction flips, giving a steady alternation.
			if (pSprite_BlinkTimer.ActionsComplete())
			{
				float time = PhantomUtil.PhantomGetTimeMS();
				bBlinkFade = !bBlinkFade;
				pSprite_BlinkTimer.ClearActionsQueue();
				pSprite_BlinkTimer.QueueDummyAction(time, 500);
				
				PaylineBlinkSetup(time);
			}
		}
		
		/// <summary>
		/// Empties the base lists and this class's blinker list together; leftover blinker boxes
		/// would break Draw's index match with the new quads.
		/// </summary>
		public override void Reset()
		{
			pSpriteList_Paylines.Clear();
			pRectList_Paylines_A.Clear();
			pRectList_Paylines_B.Clear();
			pSpriteList_PayboxesUnder.Clear();
			pSpriteList_Payboxes.Clear();
			pSpriteList_HighlighterCorners.Clear();
			pSpriteList_HighlighterLines.Clear();
			pListQuads.Clear();
			
			// Reset blink variables
			bBlinkFade = true;
			pSprite_BlinkTimer.ClearActionsQueue();
			pSpriteList_BlinkerBox.Clear();
			for (int i = 0; i < pSpriteList_BlinkerBox.Size(); ++i)
			{
				pSpriteList_BlinkerBox[i].ClearActionsQueue();
			}
		}
		
		public override void Draw()
		{
			CheckPaylineForChanges();
			UpdateHydraActionsQueue();
			pSprite_Controller.Update();
			
			// Update payline flash/blink functionality
			PaylineBlinkTimerUpdate();
			
			int i = 0;
			Vector2 v2Offset = Vector2.zero;
			Vector2 v2Scale = Vector2.one;
			
			// Scaling for each quad is taken from the reel-scaling sprite, and the offset moves
			// the quad so it scales about that sprite's mid position rather than about the quad's
			// own centre.
			for (i = 0; i < pListQuads.Size(); ++i)
			{
				v2Offset = Vector2.zero;
				v2Scale = Vector2.one;
				
				if (pControlSprite_ReelScaling != null)
				{
					v2Scale.x = pControlSprite_ReelScaling.GetXScale() * pControlSprite_ReelScaling.GetScale();
					v2Scale.y = pControlSprite_ReelScaling.GetYScale() * pControlSprite_ReelScaling.GetScale();
					
					// Y is negated and the point is multiplied by ScreenSize to bring it into the
					// quad's screen space. For example, at scale 0.8 a quad centre 100 px right of
					// that point gets an offset of -20 px, which leaves it 80 px away.
					Vector2 v2MidPostion = new Vector2((pControlSprite_ReelScaling.GetMidPosition()).x, -1 * (pControlSprite_ReelScaling.GetMidPosition()).y);
					v2MidPostion.Scale(pListQuads[i].ScreenSize);
					
					v2Offset = v2MidPostion - pListQuads[i].Center;
					
					v2Offset.Scale(Vector2.one - v2Scale);
				}
				
				// Added 'blink effect' to payboxes to emphasize round winnings. Factors in Payline Scaling as well.
				PhantomColor tempColor = pSpriteList_Payboxes[i].GetRenderTransform().color;
				// A fade level of 1 darkens RGB to 75 percent, while a level of 0 leaves it
				// unchanged. Alpha is kept, and the 0 to 1 float components are turned into bytes.
				float fBlinkScale = 1.0f - 0.25f * pSpriteList_BlinkerBox[i].GetFadeLevel();
				byte newR = (byte)(tempColor.r * 255.0f * fBlinkScale);
				byte newG = (byte)(tempColor.g * 255.0f * fBlinkScale);
				byte newB = (byte)(tempColor.b * 255.0f * fBlinkScale);
				byte newA = (byte)(tempColor.a * 255.0f);
				pListQuads[i].Color = new Color32(newR, newG, newB, newA);
				
				pListQuads[i].Offset = v2Offset;
				pListQuads[i].Scale = v2Scale;
				
				pListQuads[i].Draw();
			}
			
			// The sprite lists draw in this order, and the blinker boxes go last, so they sit on
			// top of the payboxes and highlighters.
			for (i = 0; i < pSpriteList_PayboxesUnder.Size(); ++i)
			{
				pSpriteList_PayboxesUnder[i].Update();
				pSpriteList_PayboxesUnder[i].Draw();
			}
			
			for (i = 0; i < pSpriteList_Payboxes.Size(); ++i)
			{
				pSpriteList_Payboxes[i].Update();
				pSpriteList_Payboxes[i].Draw();
			}
			
			for (i = 0; i < pSpriteList_HighlighterLines.Size(); ++i)
			{
				pSpriteList_HighlighterLines[i].Update();
				pSpriteList_HighlighterLines[i].Draw();
			}
			
			for (i = 0; i < pSpriteList_HighlighterCorners.Size(); ++i)
			{
				pSpriteList_HighlighterCorners[i].Update();
				pSpriteList_HighlighterCorners[i].Draw();
			}
			
			// Added 'blink effect' to payboxes to emphasize round winnings
			for (i = 0; i < pSpriteList_BlinkerBox.Size(); ++i)
			{
				pSpriteList_BlinkerBox[i].Update();
				pSpriteList_BlinkerBox[i].Draw();
			}
		}
		
		protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
		{
			base.CreateBox(pSymbol, color);
			
			// Multiplying by SCREEN_WIDTH and then by 1280 over SCREEN_WIDTH cancels to width
			// times 1280, a 1280 by 720 reference. For example, a symbol width of 0.2 gives 256
			// px; over a 128 px paybox graphic that is a scale of 2 before the symbol's own scales
			// apply.
			float fxScale = (pSymbol.GetSymbolWidth()  * SCREEN_WIDTH  * (1280.0f / SCREEN_WIDTH)) / fPayboxGraphicWidthPixels  * pSymbol.GetRenderTransform().xScale * pSymbol.GetRenderTransform().globalScale;
			float fyScale = (pSymbol.GetSymbolHeight() * SCREEN_HEIGHT * (720.0f  / SCREEN_HEIGHT)) / fPayboxGraphicHeightPixels * pSymbol.GetRenderTransform().yScale * pSymbol.GetRenderTransform().globalScale;
			
			// Create outer Payboxes for 'blink effect'
			PhantomSprite qBox = new PhantomSprite(pTexture_Paybox);
			// Each blinker box is 75 percent of the payline colour with the same alpha, and it
			// takes the symbol's mid position and computed scales.
			qBox.SetColor(new PhantomColor(color.r * 0.75f, color.g * 0.75f, color.b * 0.75f, color.a));
			qBox.SetMidPosition(pSymbol.GetMidPosition());
			qBox.SetXScale(fxScale);
			qBox.SetYScale(fyScale);
			// Appended after base.CreateBox, so its index follows the order of the calls.
			pSpriteList_BlinkerBox.Add(qBox);
		}
	}
}
