/*
 * Adjusts the base celebrations in two ways. A celebration sample that is already playing is
 * stopped before the base decides whether to play it. Starting free spin music only loops the
 * counter sample at zero volume.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuYang
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class FuYangCelebration : HydraSlotCelebrations
	{
		public FuYangCelebration(bool bShowingCash)
			: base(bShowingCash)
		{
		}

		protected override bool ShouldPlayCelebrationSample(PhantomSample sample_Celebration)
		{
			// The sample is stopped even when the base then returns false.
			if (sample_Celebration.IsPlaying())
			{
				sample_Celebration.Stop();
			}
			return base.ShouldPlayCelebrationSample(sample_Celebration);
		}

		public override void StartFreeSpinMusic()
		{
			// Does nothing when no counter sample is set.
			if (pSample_FreeSpinsCounter != null)
			{
				pSample_FreeSpinsCounter.Loop(0f);
				pSample_FreeSpinsCounter.SetVolume(0f);
			}
		}
	}
}
