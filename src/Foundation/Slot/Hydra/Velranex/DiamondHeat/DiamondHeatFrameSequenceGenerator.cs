/*
 * Before the base builds the spin's frame sequence, sets ActiveSets[0] to set 1 for free spins and
 * set 0 otherwise.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat
{
    public class DiamondHeatFrameSequenceGenerator : ContractedFrameSequenceGenerator
    {
        public DiamondHeatFrameSequenceGenerator(HydraPhantomMathModel mathModel)
            : base(mathModel) {}

        protected override void SetUpFrameSequenceForSpin(bool bDoingFreeSpins, List<Frame> frames_Reference = null)
        {
            // Set before the base call so that the sequence the base builds uses the chosen set.
            MathModel.ActiveSets[0] = bDoingFreeSpins ? 1 : 0;
            base.SetUpFrameSequenceForSpin(bDoingFreeSpins, frames_Reference);
        }
    }
}
