/*
 * Celebrations for this game, which add to HydraBladeSlotCelebrationsHD only a write-only
 * FreeSpinMusic property that stores its sample in the inherited pSample_FreeSpinsMusic field.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.BullElephantHD
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class BullElephantHDCelebrations : HydraBladeSlotCelebrationsHD
	{
		public PhantomSample FreeSpinMusic
		{
			set { pSample_FreeSpinsMusic = value; }
		}
		public BullElephantHDCelebrations(bool bShowingCash, bool countupFreeSpinsInstantly) : base(bShowingCash, countupFreeSpinsInstantly)
		{

		}
	}
}
