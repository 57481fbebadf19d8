/*
 * Game-specific celebrations type that passes its cash-display and instant free-spin countup flags
 * straight to the HD blade celebrations base and adds nothing of its own.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
    using UnityEngine;

    using RENNOTIA;
    using RENNOTIA.Foundation;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Streamliner.Phantom;

    public class SpiritOfDragonAndHorseCelebrations : HydraBladeSlotCelebrationsHD
    {
        public SpiritOfDragonAndHorseCelebrations(bool showingCash, bool countupFreeSpinsInstantly)
            : base(showingCash, countupFreeSpinsInstantly)
        {
        }
    }
}
