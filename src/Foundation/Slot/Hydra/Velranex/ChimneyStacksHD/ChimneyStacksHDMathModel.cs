/*
 * Math model that appends the Main and Free reel probability keys and the free-spin count keys to
 * the base model's key lists in that order.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
    using RENNOTIA.Commons;

    public class ChimneyStacksHDMathModel : HydraPhantomMathModel
    {
        public ChimneyStacksHDMathModel()
            : base()
        {
            this.ReelProbKeys.Add("Main");
            this.ReelProbKeys.Add("Free");

            this.FreeSpinKeys.Add("FSCount");
            this.FreeSpinKeys.Add("FSCount");
        }
    }
}
