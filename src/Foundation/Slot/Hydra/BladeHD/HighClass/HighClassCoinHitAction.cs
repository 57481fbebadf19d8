/*
 * Plays a hit composition on a coin symbol and then puts back what the symbol had. On fire it
 * keeps the symbol's first animation composition, swaps in the hit and starts it. On end it stops
 * the animation and restores the kept composition, or leaves the list empty if none was kept.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	public class HighClassCoinHitAction : HydraSymbolAction
	{
		private AnimatingAEComposition pAE_Layer;
		private AnimatingAEComposition pAE_Hit;

		public HighClassCoinHitAction( float fStartTime, float fDuration, AnimatingAEComposition aeHit ) :
			base( fStartTime, fDuration )
		{
			this.pAE_Hit = aeHit;
		}

		protected override void FireAction( HydraSymbol pParent ) 
		{
			if ( pParent.GetAECompSymbolAnimations().Count > 0 )
			{
				pAE_Layer = pParent.GetAECompSymbolAnimations().At( 0 ).GetAEComp();
			}
			pParent.ClearListOfAECompsAsSymbolsAnimations();
			pParent.SetAECompAsSymbolAnimation( pAE_Hit );
			pParent.StartAnimation( WinningLineTypes.NORMAL_PAYLINE, false );
		}

		protected override void UpdateAction( HydraSymbol pParent )
		{
		}

		protected override void EndAction( HydraSymbol pParent )
		{
			pParent.StopAnimation();
			pParent.ClearListOfAECompsAsSymbolsAnimations();
			if ( pAE_Layer != null )
			{
				pParent.SetAECompAsSymbolAnimation( pAE_Layer );
			}
		}
	}
}
