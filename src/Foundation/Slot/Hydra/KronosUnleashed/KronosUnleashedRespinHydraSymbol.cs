/*
 * A respin reel symbol that draws as usual, then, while visible, copies its overall, X and Y
 * scales onto the render transform from a PhantomSprite tracker it owns. Callers drive the scaling
 * through the tracker returned by GetJackpotSymbolScaleController.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class KronosUnleashedRespinHydraSymbol : HydraSymbol
	{
		protected PhantomSprite _sprite_JackpotSymbolScaleTracker;
		public KronosUnleashedRespinHydraSymbol(int index, AnimatingComposition pAnimation, float width, float height) : base(index, pAnimation, width, height)
		{
			this._sprite_JackpotSymbolScaleTracker = new PhantomSprite();
		}

		public override void Draw(RenderTransform trans)
		{
			base.Draw(trans);
			if (this.bIsSymbolVisible && this._sprite_JackpotSymbolScaleTracker != null)
			{
				// The tracker is updated before its scales are read on each visible draw.
				this._sprite_JackpotSymbolScaleTracker.Update();
				trans.globalScale = this._sprite_JackpotSymbolScaleTracker.GetScale();
				trans.xScale = this._sprite_JackpotSymbolScaleTracker.GetXScale();
				trans.yScale = this._sprite_JackpotSymbolScaleTracker.GetYScale();
			}
		}
		protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			// Cloning goes through the constructor, so the clone gets its own new tracker rather
			// than sharing the original's.
			return new KronosUnleashedRespinHydraSymbol(this.iSymbolIndex, this.pAnimation, this.fSymbolWidth, this.fSymbolHeight);
		}
		public PhantomSprite GetJackpotSymbolScaleController()
		{
			return this._sprite_JackpotSymbolScaleTracker;
		}
		public bool IsJackpotSymbolScaleTrackerSetOnSymbol()
		{
			// Returns true for every instance of this type.
			return true;
		}
	}
}
