/*
 * Changes how the shared winstack base shows a payline win. It counts BONUS-type lines as
 * free-spins payouts and never passes paylines with index -2 to the base display. It adds a pair
 * of methods that hide or show the pays sprite, the pay text and every winning-symbol sprite, and
 * these are meant to be called in alternation.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsOverNanjingHD
{
    /// <summary>
    /// Handle visualizing the payline win.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class DragonsOverNanjingHDWinstack : HydraWinstack
    {
        /// <summary>
        /// Forwards the background texture, rect and cell scale to the base, always passing true as
        /// the fourth argument.
        /// </summary>
        public DragonsOverNanjingHDWinstack(
            PhantomTexture backgroundTexture,
            PhantomRect backgroundCoord,
            float cellScaleFactor)
            : base(
              backgroundTexture,
              backgroundCoord,
              cellScaleFactor,
              true)
        {
        }

        protected override bool IsPaylineFreeSpinsPayout(PhantomArrayList<int> symbolIndicesInPayline)
        {
            // The decision reads the line type of currentPayline, and only BONUS returns true.
            if (currentPayline.winningLineType == WinningLineTypes.BONUS)
            {
                return true;
            }

            return false;
        }

        public override void SetPaylineToDisplay(WinningLineInfo payline)
        {
            // A payline with index -2 returns here, so the base method never receives it.
            if (payline.paylineIndex != -2)
            {
                //do not handle Feature win
                base.SetPaylineToDisplay(payline);
            }
        }

        // Hide pay sprite and Minisymbols during Won amount looping
        public void MakePayAeraAndMiniSymbolsInvisible()
        {
            pSprite_WinstackPays.SetVisible(false);
            pSprite_PayText.SetVisible(false);
            // Goes over the current list, so with no winning-symbol sprites only the two pay
            // sprites are hidden.
            for (int t = 0; t < pList_WinningSymbolSprites.Count; t++)
            {
                pList_WinningSymbolSprites[t].SetVisible(false);
            }
        }
        // Show pay sprite and Minisymbols during Won amount looping
        public void MakePayAeraAndMiniSymbolsVisible()
        {
            pSprite_WinstackPays.SetVisible(true);
            pSprite_PayText.SetVisible(true);
            for (int t = 0; t < pList_WinningSymbolSprites.Count; t++)
            {
                pList_WinningSymbolSprites[t].SetVisible(true);
            }
        }
    }
}
