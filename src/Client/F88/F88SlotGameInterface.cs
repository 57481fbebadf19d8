/*
 * Positions and scales the slot game's draw region to fit the upper and lower dashboards. The
 * method compares the dashboards' combined share of the screen with the baselines for the current
 * orientation. It then offsets the region, and shrinks it only when the dashboards use more than
 * the baselines. It also records the vertical shift, which GetDrawRigionOffset returns later.
 */
using UnityEngine;

using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;

using RENNOTIA.Client;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// This class places the slot game draw region between the upper and lower dashboards.
    /// </summary>
    public class F88SlotGameInterface : SGSlotGameInterface
    {
        private float _slotGamePosition;

        public F88SlotGameInterface():base(null)
        {
            
        }

        /// <summary>
        /// For example, if the baselines summed to 0.2 and the dashboards took 0.15 each, the
        /// difference would be 0.1. The first offset would be 0.05 and the scale would be 0.9.
        /// </summary>
        public override void SetDrawRegionGivenDashboardPercentages(float fUpperDashboardPercentage, float fLowerDashboardPercentage, bool bIsPortrait)
        {
            float fTopDashboardBaseline = bIsPortrait ? PORTRAIT_DASHBOARD_TOP_BASELINE_PERCENTAGE : LANDSCAPE_DASHBOARD_TOP_BASELINE_PERCENTAGE;
            float fBottomDashboardBaseline = bIsPortrait ? PORTRAIT_DASHBOARD_BOTTOM_BASELINE_PERCENTAGE : LANDSCAPE_DASHBOARD_BOTTOM_BASELINE_PERCENTAGE;

            float fDefaultCombinedDashboardPercentages = fTopDashboardBaseline + fBottomDashboardBaseline;
            float fActualCombinedDashboardPercentages = fUpperDashboardPercentage + fLowerDashboardPercentage;

            float fCombinedDashboardDiff = fActualCombinedDashboardPercentages - fDefaultCombinedDashboardPercentages;

            // When the dashboards fit within the baselines, there is no shrink and no first-axis
            // offset. Only the upper dashboard's excess over its baseline shifts the region.
            if (fCombinedDashboardDiff <= 0)
            {
                SetDrawRegionOffset(0f, fUpperDashboardPercentage - fTopDashboardBaseline);
            }
            else
            {
                // Half the overflow goes to the first offset, which keeps the shrunken region
                // centred. The scale then drops by the full overflow.
                SetDrawRegionOffset(fCombinedDashboardDiff * 0.5f, fUpperDashboardPercentage - fTopDashboardBaseline);

                SetDrawRegionScale(1f - fCombinedDashboardDiff);
            }

            // Recorded on both branches, so the getter matches the last call. It stays 0 before
            // any call.
            _slotGamePosition = fUpperDashboardPercentage - fTopDashboardBaseline;
        }
        
        public float GetDrawRigionOffset()
        {
            return _slotGamePosition;
        }
    }
}
