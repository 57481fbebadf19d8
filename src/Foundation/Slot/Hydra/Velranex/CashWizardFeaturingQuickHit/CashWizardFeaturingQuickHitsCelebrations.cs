/*
 * Supplies celebration sounds from the two samples given to the constructor. Both overrides ignore
 * the celebration level, so every level plays the same counter loop and the same stinger.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWizardFeaturingQuickHit
{
	public class CashWizardFeaturingQuickHitsCelebrations : HydraSlotCelebrations
	{
		private PhantomSample pSample_BaseGameStinger;

		private PhantomSample pSample_BaseGameCounterLoop;

		public CashWizardFeaturingQuickHitsCelebrations(bool bShowAsCash, PhantomSample baseGameCounterLoop, PhantomSample baseGameStinger) : base(bShowAsCash)
		{
			this.pSample_BaseGameCounterLoop = baseGameCounterLoop;
			this.pSample_BaseGameStinger = baseGameStinger;
		}

		/// <summary>
		/// Ignores iCelebrationLevel. For example, levels 1 and 5 both get the constructor's
		/// counter loop.
		/// </summary>
		protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
		{
			return this.pSample_BaseGameCounterLoop;
		}

		protected override PhantomSample GetStinger(int iCelebrationLevel)
		{
			return this.pSample_BaseGameStinger;
		}
	}
}
