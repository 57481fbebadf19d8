/*
 * Switches off both render-behaviour flags on the symbol when fired and switches both back on when
 * the action ends, so the change lasts only for the action's span.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	public class HighClassCoinRenderAction : HydraSymbolAction
	{
		public HighClassCoinRenderAction( float fStartTime, float fDuration ):
			base( fStartTime, fDuration )
		{}

		protected override void FireAction( HydraSymbol pParent )
		{
			pParent.SetRenderBehavior( false, false );
		}

		protected override void UpdateAction( HydraSymbol pParent )
		{
		}

		protected override void EndAction( HydraSymbol pParent )
		{
			pParent.SetRenderBehavior( true, true );
		}
	}
}
