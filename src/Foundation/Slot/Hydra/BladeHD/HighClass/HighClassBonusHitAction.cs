/*
 * When fired on a symbol, replaces the symbol's animation list with the single hit composition and
 * starts it as a normal-payline animation. It then moves the shared particle sprite to the
 * symbol's middle, makes it fully visible and starts it. Update and end do nothing, so the hit
 * composition stays attached after the action ends.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	public class HighClassBonusHitAction : HydraSymbolAction
	{
		private AnimatingAEComposition pAE_Hit;
		private PhantomSprite pSpriteBonusParticles;

		public HighClassBonusHitAction( float fStartTime, float fDuration, AnimatingAEComposition aeHit, PhantomSprite pSpriteParticleAnimation ) :
			base( fStartTime, fDuration )
		{
			this.pAE_Hit = aeHit;
			this.pSpriteBonusParticles = pSpriteParticleAnimation;
		}

		protected override void FireAction( HydraSymbol pParent ) 
		{
			pParent.ClearListOfAECompsAsSymbolsAnimations();
			pParent.SetAECompAsSymbolAnimation( pAE_Hit );
			pParent.StartAnimation( WinningLineTypes.NORMAL_PAYLINE, false );

			pSpriteBonusParticles.SetMidPosition( pParent.GetMidPosition() );
			pSpriteBonusParticles.SetFadeLevel( 1.0f );
			pSpriteBonusParticles.StartAnimation();
		}

		protected override void UpdateAction( HydraSymbol pParent )
		{
		}

		protected override void EndAction( HydraSymbol pParent )
		{
		}
	}
}
