/*
 * Shared sprite interface plus a bonus-hit effect at a midpoint.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
	public interface IHydraGPlusDeluxeSlotGameSprites : IHydraGPlusDeluxeSprites
	{
		void PlayBonusHit( PhantomPoint pMidPoint, float fTime );
	}
}
