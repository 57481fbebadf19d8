using UnityEngine;

using RENNOTIA;
using RENNOTIA.Utilities;


/*
 * Payline Renderer
 * This class handles the rendering of paylines around
 * the screen when a payline has been won. Since we don't
 * want to use a generic payline design, we need to customize
 * some of the payline assets to fit this game.
 */

namespace RENNOTIA.Foundation.Slot.Hydra.CatsHatsBats
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class CatsHatsBatsPaylineRenderer : HydraPaylineRendererHD
	{
		#region Constructor
		
		/// <summary>
		/// The textures go to the base constructor and are also stored in the fields that this
		/// game's drawing uses.
		/// </summary>
		public CatsHatsBatsPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base(paylineDrawable, payboxDrawable)
		{
			pTexture_Payline = paylineDrawable;
			pTexture_Paybox = payboxDrawable;
		}
		
		#endregion Constructor
		
		
		#region Public Methods
		
		public override void Draw()
		{
			// Payline geometry is refreshed before the base draw, so that every frame renders the
			// current lines.
			UpdatePaylines();

			base.Draw();
		}
		
		#endregion Public Methods
	}
}
