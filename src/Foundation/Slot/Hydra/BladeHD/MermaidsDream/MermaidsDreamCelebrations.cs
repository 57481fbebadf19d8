/*
 * Uses the HD celebrations unchanged; the constructor only forwards the cash-display and instant
 * free-spin countup flags to the base.
 */
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MermaidsDream
{
	/// <summary>
	/// Mermaids dream celebrations.
	/// </summary>
	public class MermaidsDreamCelebrations : HydraBladeSlotCelebrationsHD
	{
		public MermaidsDreamCelebrations (bool showingCash, bool countupFreeSpinsInstantly) : base(showingCash, countupFreeSpinsInstantly) { }

    } // class
} // namespace
