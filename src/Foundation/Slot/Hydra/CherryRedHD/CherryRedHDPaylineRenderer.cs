/*
 * Draws winning paylines with two stacked boxes per winning symbol, a tinted base box and an
 * untinted overlay on top, and makes them blink. CreatePayline lets the base class build the
 * sprites and then schedules three on-off fades. Each Draw advances the fade controller before
 * drawing, so the current fade level is applied. Reset stops the fades and hides everything.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD {
	/// <summary>
	/// Class for drawing paylines on HD Phantom Symbols in the CherryRedHD game
	/// </summary>
	// ==================================Il2Cpp OPTIMIZATION attributes=================================
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class CherryRedHDPaylineRenderer : HydraPaylineRendererHD {
		/// <summary>
		/// Overlay texture, kept here because the base constructor only receives the payline and
		/// paybox textures.
		/// </summary>
		private PhantomTexture pTexture_payboxOverlay;
		
		public CherryRedHDPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, PhantomTexture payboxOverlayDrawable):base(paylineDrawable, payboxDrawable) {
			this.pTexture_payboxOverlay = payboxOverlayDrawable;	
		}
		
		
		public override void Draw() {
			// The controller must advance before drawing; otherwise each frame would show the fade
			// level from the previous frame.
			pSprite_Controller.Update();
			UpdatePaylines();
			base.Draw();
		}
		
		
		protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color) {			
			//First create the under box
			PhantomSprite un = new PhantomSprite();
			// The base box takes the payline's color; the overlay below is left untinted, and both
			// are centered on the same symbol.
			un.CreateFromPhantomTexture(this.pTexture_Paybox);	
			un.SetColor(color);		
			un.SetMidPosition(pSymbol.GetMidPosition());
			pSpriteList_PayboxesUnder.Add(un);
			
			//Now create the overbox
			PhantomSprite ov = new PhantomSprite();
			ov.CreateFromPhantomTexture(this.pTexture_payboxOverlay);
			ov.SetMidPosition(pSymbol.GetMidPosition());
			pSpriteList_Payboxes.Add(ov);
		}
		
		
		public override void CreatePayline(WinningLineInfo payline) {
			base.CreatePayline(payline);
			
			// Clearing first keeps the remaining steps of an earlier payline from mixing into this
			// blink sequence.
			pSprite_Controller.ClearActionsQueue();			
			float currTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_Controller.QueueFadeFromCurrent(currTime, 1.0f, 0);			
			// Steps fall at now, +333, +666, +999, +1332 and +1665 ms and alternate 1, 0, 1, 0, 1,
			// 0: three blinks ending hidden after about 1.7 seconds.
			currTime+=333;
			pSprite_Controller.QueueFadeFromCurrent(currTime, 0, 0);			
			currTime+=333;
			pSprite_Controller.QueueFadeFromCurrent(currTime, 1.0f, 0);			
			currTime+=333;
			pSprite_Controller.QueueFadeFromCurrent(currTime, 0, 0);			
			currTime+=333;
			pSprite_Controller.QueueFadeFromCurrent(currTime, 1.0f, 0);			
			currTime+=333;
			pSprite_Controller.QueueFadeFromCurrent(currTime, 0, 0);						
		}
		
		
		public override void Reset() {
			base.Reset();
			// Without clearing, queued steps could raise the fade level again after this reset
			// sets it to 0.
			pSprite_Controller.ClearActionsQueue();
			pSprite_Controller.SetFadeLevel(0.0f);
		}
	}
}
