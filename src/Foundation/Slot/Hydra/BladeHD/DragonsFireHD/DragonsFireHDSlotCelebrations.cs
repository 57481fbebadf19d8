/*
 * Keeps its own copies of the free-spin bang-up and stinger samples passed to InitFreeSpinSamples.
 * On each payout during free spins, it hands them to the base class only at celebration level zero
 * and passes null above that level.
 */
using UnityEngine;
using IL2CPP = Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
	[IL2CPP.Il2CppSetOptionAttribute(IL2CPP.Option.NullChecks, false)]
	[IL2CPP.Il2CppSetOptionAttribute(IL2CPP.Option.ArrayBoundsChecks, false)]
	[IL2CPP.Il2CppSetOptionAttribute(IL2CPP.Option.DivideByZeroChecks, false)]
	public partial class DragonsFireHDSlotCelebrations : HydraBladeSlotCelebrationsHD
	{
		private PhantomSample pSample_DragonsFire_FSBangup;
		private PhantomSample pSample_DragonsFire_FreeSpinStingers;

		public DragonsFireHDSlotCelebrations(bool showingCash, bool countupFreeSpinsInstantly) : base(showingCash, countupFreeSpinsInstantly)
		{

		}

		public override void InitFreeSpinSamples (PhantomSample pSample_FSMusic, PhantomSample pSample_Bangup, PhantomSample pSample_Stinger)
		{
			// InitFreeSpinSamples has to run before PlayPayingOutSound, or these fields are still
			// null and level zero passes null too.
			pSample_DragonsFire_FSBangup = pSample_Bangup;
			pSample_DragonsFire_FreeSpinStingers = pSample_Stinger;

			base.InitFreeSpinSamples (pSample_FSMusic, pSample_Bangup, pSample_Stinger);
		}

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if(m_bDoingFreeSpins)
			{
				// Level zero gets the stored samples; any higher level passes null for both before
				// the base call.
				if (iCurrentCelebrationLevel == 0)
				{
					SetFreeSpinsCounter(pSample_DragonsFire_FSBangup);
					SetFreeSpinStinger(pSample_DragonsFire_FreeSpinStingers);
				}
				else
				{
					SetFreeSpinsCounter(null);
					SetFreeSpinStinger(null);
				}
			}

			base.PlayPayingOutSound(m_bDoingFreeSpins);
		}
	}
}
