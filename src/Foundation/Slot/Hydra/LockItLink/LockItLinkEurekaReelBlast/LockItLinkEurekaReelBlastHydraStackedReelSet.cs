/*
 * A stacked reel set that stops reels in call order and ignores the requested reel id.
 * SpinAllReels zeroes a counter, and each StopReel call stops the reel the counter names, then
 * advances it. For example, stop requests for ids 3 then 0 stop reel 0 then reel 1.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LockItLinkEurekaReelBlastHydraStackedReelSet : HydraStackedReelsReelSet
	{
		private int _iNumReelsLanded;

		public LockItLinkEurekaReelBlastHydraStackedReelSet(bool bShowAsCash = true)
			: base(bShowAsCash)
		{
		}

		public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
		{
			// The reset must precede the base spin so the first stop of this spin targets reel 0.
			_iNumReelsLanded = 0;
			base.SpinAllReels(firstReelSpinDuration, mathModel);
		}

		public override void StopReel(int iReelID, float delay)
		{
			base.StopReel(_iNumReelsLanded, delay);
			_iNumReelsLanded++;
		}
	}
}
