/*
 * Free-spin celebrations for this game. They reuse the base class unchanged, except for a way to
 * supply the free-spin music sample.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LavishLiving
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class LavishLivingCelebrations : HydraBladeSlotCelebrationsHD
	{
		public LavishLivingCelebrations(bool bShowingCash, bool countupFreeSpinsInstantly) : base(bShowingCash, countupFreeSpinsInstantly)
		{
			
		}

		/// <summary>
		/// Write-only: assigning stores the sample in the inherited pSample_FreeSpinsMusic field.
		/// </summary>
		public PhantomSample FreeSpinMusic 
		{ 
			set { pSample_FreeSpinsMusic = value; }
		}
	}
}
