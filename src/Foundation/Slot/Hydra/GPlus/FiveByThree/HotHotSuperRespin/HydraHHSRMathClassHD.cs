/*
 * Registers the two reel-probability keys, Main and then Free, on the base model's ReelProbKeys
 * list at construction.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.HotHotSuperRespin
{
	public abstract class HydraHHSRMathClassHD : HydraPhantomMathModel
	{
	    public HydraHHSRMathClassHD ()
	    {
	        ReelProbKeys.Add("Main");
	        ReelProbKeys.Add("Free");
	    }
	}
}
