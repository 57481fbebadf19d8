/*
 * Adapts the shared Hydra win-stack for this game. A payline counts as a free-spins payout only
 * when the current payline's winning line type is BONUS, and a payline whose index is -2 is never
 * passed on to the base display, while every other payline is.
 */
using RENNOTIA.Foundation.Slot.Hydra.BladeHD;
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Foundation.Slot.Hydra.BladeHD.TheFearlessBride;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.TheFearlessBride {
    public class TheFearlessBrideWinstack : HydraWinstack {

        /*===============================================================================================
        CONSTRUCTOR
        ---------------------------------------------------------------------------------------------*/

        public TheFearlessBrideWinstack(PhantomTexture backgroundTexture, PhantomRect backgroundCoord, float cellScaleFactor, bool bShowAsCash = true) : base(backgroundTexture, backgroundCoord, cellScaleFactor, bShowAsCash) {

        }

        /// <summary>
        /// The answer comes from this.currentPayline alone; the symbol indices passed in play no
        /// part in it.
        /// </summary>
        protected override bool IsPaylineFreeSpinsPayout(PhantomArrayList<int> symbolIndicesInPayline) {
            if (this.currentPayline.winningLineType == WinningLineTypes.BONUS)
            {
                return true;
            }
            return false;
        }

        public override void SetPaylineToDisplay(WinningLineInfo payline) {
            if (payline.paylineIndex != -2) {
                base.SetPaylineToDisplay(payline);
            }
        }
    }
}
