/*
 * Resets a symbol's animation to one given composition: on fire it clears the symbol's animation
 * list and attaches that composition without starting it. Update and end do nothing, so the
 * composition stays attached afterwards.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	public class HighClassCoinResetAction : HydraSymbolAction
	{
		private AnimatingAEComposition pAeComp;
		
		public HighClassCoinResetAction( float fStartTime, float fDuration, AnimatingAEComposition aeComposition ):
			base( fStartTime, fDuration )
		{
			pAeComp = aeComposition;
		}

		protected override void FireAction( HydraSymbol pParent ) 
		{
			pParent.ClearListOfAECompsAsSymbolsAnimations();
			pParent.SetAECompAsSymbolAnimation( pAeComp );
		}

		protected override void UpdateAction( HydraSymbol pParent )
		{

		}

		protected override void EndAction( HydraSymbol pParent )
		{
		}
	}
}
