/*
 * The constructor adds the main and free reel probability keys and the free-spin count key to the
 * inherited key lists.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using Raf.Foundation.MathModel;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LakotaHD
{
	public class LakotaHDMathModel : HydraPhantomMathModel
	{
		public LakotaHDMathModel() : base()
		{
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");

			FreeSpinKeys.Add("FSCount");
			FreeSpinKeys.Add("FSCount");
		}
	}
}
